/*
 * Manages a fixed set of 32 scene editor controls declared in the XAML stack panel and exposes
 * them through the IMiniScenePanel members. The constructor copies the named controls into
 * m_controls and numbers them 1 to 32. From then on, m_controls index i and spScn.Children index i
 * refer to the same control, and MoveControl keeps this true by shifting both in step. SceneCount
 * shows the first N array entries and hides the rest, and GetExportSceneData walks those same
 * first N entries, so export follows the current, possibly reordered, order. CheckVariant hands
 * one chosen scene to every control for comparison.
 */
using Telririx.Common.MiniSceneIF;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Telririx.Common.CnaClassLibrary;


namespace Telririx.Controls.MsuMiniSceneSDMatrixPanel
{
    /// <summary>
    /// MsuMiniSceneSDMatrixPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuMiniSceneSDMatrixPanelControl : UserControl, IMiniScenePanel
    {
        /// <summary>
        /// Fixed identifier that reports which kind of scene panel this is; it never changes.
        /// </summary>
        public MiniSceneId PanelId { get { return MiniSceneId.PI_SCENE_SD_MATRIX; } }
        /// <summary>
        /// Number of leading entries in m_controls that are shown and exported; the SceneCount
        /// setter keeps it within 0 to 32.
        /// </summary>
        private int m_sceneCount = 0;
        /// <summary>
        /// Scene controls in display order, with index 0 holding scene 1. The constructor fills
        /// every slot, and afterwards the array is only permuted, so every entry is non-null after
        /// construction.
        /// </summary>
        private IMiniScene[] m_controls = new IMiniScene[(int)SettingLimit.SL_MAX_SCENE_COUNT];

        public int SceneCount
        {
            get { return m_sceneCount; }
            set
            {
                // Values outside 0 to 32 are ignored and leave both the count and the visibility
                // unchanged; a value of 0 hides every scene.
                if( value >= 0 && value <= (int)SettingLimit.SL_MAX_SCENE_COUNT)
                {
                    m_sceneCount = value;
                    // Walks all 32 slots rather than only the range that changed, so visibility
                    // always matches the count afterwards. For example, a count of 3 shows indices
                    // 0 to 2 and hides 3 to 31.
                    for( int ii = 0; ii < (int)SettingLimit.SL_MAX_SCENE_COUNT; ii++ )
                    {
                        if( ii < m_sceneCount )
                        {
                            m_controls[ii].Visible = true;
                        }
                        else
                        {
                            m_controls[ii].Visible = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Takes a one-based scene number and returns the control currently at that position. After
        /// MoveControl this may not be the control declared under the same number in XAML. Returns
        /// null for numbers outside 1 to 32.
        /// </summary>
        public IMiniScene GetControl(int scn_no)
        {
            if (scn_no >= 1 && scn_no <= (int)SettingLimit.SL_MAX_SCENE_COUNT)
            {
                return m_controls[scn_no - 1];
            }
            return null;
        }

        /// <summary>
        /// Moves the control at zero-based index from to index to, shifts the controls in between
        /// by one, and renumbers every shifted control. Returns false without changing anything
        /// when either index is outside the array or both are equal.
        /// </summary>
        public bool MoveControl(int from, int to)
        {
            int len = m_controls.Length;

            if (from >= 0 && from < len &&
                to >= 0 && to < len &&
                from != to)
            {
                UIElement element = null;

                // シーンのwidgetの入れ替え
                {
                    // Forward move, for example from 1 to 4: the control at 1 is held, entries 2
                    // to 4 are copied down to 1 to 3, and the held control lands at 4. Indices 1
                    // to 4 then get scene numbers 2 to 5. Array.Copy preserves overlapping ranges,
                    // so no entry is lost.
                    if (from < to)
                    {
                        IMiniScene tmp = m_controls[from];
                        System.Array.Copy(m_controls, from + 1, m_controls, from, to - from);
                        m_controls[to] = tmp;

                        for (int ii = from; ii <= to; ii++)
                        {
                            m_controls[ii].SceneNo = ii + 1;
                        }
                    }
                    else
                    {
                        // Backward move, for example from 4 to 1: the control at 4 is held,
                        // entries 1 to 3 are copied up to 2 to 4, and the held control lands at 1.
                        // Only indices 1 to 4 need new scene numbers, because the rest keep their
                        // positions.
                        IMiniScene tmp = m_controls[from];
                        System.Array.Copy(m_controls, to, m_controls, to +1, from - to);
                        m_controls[to] = tmp;

                        for (int ii = to; ii <= from; ii++)
                        {
                            m_controls[ii].SceneNo = ii + 1;
                        }
                    }
                }

                // シーンのUIエレメントの入れ替え
                {
                    // The visual children are moved the same way so that screen order matches the
                    // array. Removing first and then inserting at to puts the element at final
                    // index to in both directions. For example, removing index 1 shortens the
                    // list, and inserting at 4 then places the element after what were indices 2
                    // to 4. This relies on spScn holding exactly the scene controls in array
                    // order.
                    UIElementCollection ch = spScn.Children;
                    element = ch[from];
                    ch.RemoveAt(from);
                    ch.Insert(to, element);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Compares every scene against the one at one-based number scn_no. A number outside 1 to
        /// 32 leaves target null. That null is still passed to each control, whose own CheckVariant
        /// decides what a null target means.
        /// </summary>
        public void CheckVariant(int scn_no)
        {
            IMiniScene target = null;

            if (scn_no > 0 && scn_no <= m_controls.Length)
            {
                target = m_controls[scn_no - 1];
            }

            // All 32 controls are checked, including hidden ones beyond SceneCount.
            foreach (IMiniScene con in m_controls)
            {
                if (con != null)
                {
                    con.CheckVariant(target);
                }
            }
        }

        public MsuMiniSceneSDMatrixPanelControl()
        {
            // Must run first, because it creates the Scene1 to Scene32 fields read below.
            InitializeComponent();

            // Array positions follow the XAML declaration order, which is also the order of
            // spScn.Children; this sets up the index alignment that MoveControl depends on.
            m_controls[0] = Scene1;
            m_controls[1] = Scene2;
            m_controls[2] = Scene3;
            m_controls[3] = Scene4;
            m_controls[4] = Scene5;
            m_controls[5] = Scene6;
            m_controls[6] = Scene7;
            m_controls[7] = Scene8;
            m_controls[8] = Scene9;
            m_controls[9] = Scene10;
            m_controls[10] = Scene11;
            m_controls[11] = Scene12;
            m_controls[12] = Scene13;
            m_controls[13] = Scene14;
            m_controls[14] = Scene15;
            m_controls[15] = Scene16;
            m_controls[16] = Scene17;
            m_controls[17] = Scene18;
            m_controls[18] = Scene19;
            m_controls[19] = Scene20;
            m_controls[20] = Scene21;
            m_controls[21] = Scene22;
            m_controls[22] = Scene23;
            m_controls[23] = Scene24;
            m_controls[24] = Scene25;
            m_controls[25] = Scene26;
            m_controls[26] = Scene27;
            m_controls[27] = Scene28;
            m_controls[28] = Scene29;
            m_controls[29] = Scene30;
            m_controls[30] = Scene31;
            m_controls[31] = Scene32;

            // Initial scene numbers are one-based, so index 0 becomes scene 1 and index 31 becomes
            // scene 32.
            for( int ii = 0; ii < m_controls.Count(); ii++ )
            {
                m_controls[ii].SceneNo = ii + 1;
            }

            return;
        }

        /// <summary>
        /// シーン情報エクスポート
        /// </summary>
        /// <returns>
        /// シーン情報を返します。
        /// </returns>
        public string[] GetExportSceneData()
        {
            // Builds 42 comma-separated rows, one per setting. Each row starts with a quoted label
            // and gets one quoted value appended per shown scene.
            string[] result = new string[42];

            result[0] = "\"SD Matrix\"";
            result[1] = "\"SD Matrix Preset Matrix\"";
            result[2] = "\"SD Matrix User Matrix\"";
            result[3] = "\"SD Matrix User Matrix R-G\"";
            result[4] = "\"SD Matrix User Matrix G-B\"";
            result[5] = "\"SD Matrix User Matrix B-R\"";
            result[6] = "\"SD Matrix User Matrix R-B\"";
            result[7] = "\"SD Matrix User Matrix G-R\"";
            result[8] = "\"SD Matrix User Matrix B-G\"";
            result[9] = "\"SD Matrix Multi Matrix\"";
            // The sixteen Multi Matrix axes step by 22.5 degrees from 0.0 to 337.5, covering the
            // full 360 degrees. Each axis has a Hue row followed by a Saturation row, so axis k
            // uses rows 8+2k and 9+2k and reads Huek and Saturationk; axis 1 uses rows 10 and 11,
            // and axis 16 uses rows 40 and 41.
            result[10] = "\"SD Matrix Multi Matrix Hue 0.0\"";
            result[11] = "\"SD Matrix Multi Matrix Saturation 0.0\"";
            result[12] = "\"SD Matrix Multi Matrix Hue 22.5\"";
            result[13] = "\"SD Matrix Multi Matrix Saturation 22.5\"";
            result[14] = "\"SD Matrix Multi Matrix Hue 45.0\"";
            result[15] = "\"SD Matrix Multi Matrix Saturation 45.0\"";
            result[16] = "\"SD Matrix Multi Matrix Hue 67.5\"";
            result[17] = "\"SD Matrix Multi Matrix Saturation 67.5\"";
            result[18] = "\"SD Matrix Multi Matrix Hue 90.0\"";
            result[19] = "\"SD Matrix Multi Matrix Saturation 90.0\"";
            result[20] = "\"SD Matrix Multi Matrix Hue 112.5\"";
            result[21] = "\"SD Matrix Multi Matrix Saturation 112.5\"";
            result[22] = "\"SD Matrix Multi Matrix Hue 135.0\"";
            result[23] = "\"SD Matrix Multi Matrix Saturation 135.0\"";
            result[24] = "\"SD Matrix Multi Matrix Hue 157.5\"";
            result[25] = "\"SD Matrix Multi Matrix Saturation 157.5\"";
            result[26] = "\"SD Matrix Multi Matrix Hue 180.0\"";
            result[27] = "\"SD Matrix Multi Matrix Saturation 180.0\"";
            result[28] = "\"SD Matrix Multi Matrix Hue 202.5\"";
            result[29] = "\"SD Matrix Multi Matrix Saturation 202.5\"";
            result[30] = "\"SD Matrix Multi Matrix Hue 225.0\"";
            result[31] = "\"SD Matrix Multi Matrix Saturation 225.0\"";
            result[32] = "\"SD Matrix Multi Matrix Hue 247.5\"";
            result[33] = "\"SD Matrix Multi Matrix Saturation 247.5\"";
            result[34] = "\"SD Matrix Multi Matrix Hue 270.0\"";
            result[35] = "\"SD Matrix Multi Matrix Saturation 270.0\"";
            result[36] = "\"SD Matrix Multi Matrix Hue 292.5\"";
            result[37] = "\"SD Matrix Multi Matrix Saturation 292.5\"";
            result[38] = "\"SD Matrix Multi Matrix Hue 315.0\"";
            result[39] = "\"SD Matrix Multi Matrix Saturation 315.0\"";
            result[40] = "\"SD Matrix Multi Matrix Hue 337.5\"";
            result[41] = "\"SD Matrix Multi Matrix Saturation 337.5\"";

            // Only the first SceneCount entries, in current array order, are exported, so a
            // reordered panel exports in its displayed order. A count of 0 yields rows that hold
            // only labels. Each entry must be an MsuMiniSceneSDMatrixControl for the cast to
            // succeed.
            for (int ii = 0; ii < SceneCount; ii++)
            {
                // With SceneCount 2, for example, row 0 ends up as its label followed by two more
                // quoted fields taken from the SDMatrixOff Content of the first two controls. A
                // null Content is formatted as an empty string, which gives a pair of empty
                // quotes.
                result[0] += string.Format(",\"{0}\"", ((Telririx.Controls.MsuMiniSceneSDMatrix.MsuMiniSceneSDMatrixControl)m_controls[ii]).SDMatrixOff.Content);
                result[1] += string.Format(",\"{0}\"", ((Telririx.Controls.MsuMiniSceneSDMatrix.MsuMiniSceneSDMatrixControl)m_controls[ii]).PresetMatrix.Content);
                result[2] += string.Format(",\"{0}\"", ((Telririx.Controls.MsuMiniSceneSDMatrix.MsuMiniSceneSDMatrixControl)m_controls[ii]).UserMatrix.Content);
                result[3] += string.Format(",\"{0}\"", ((Telririx.Controls.MsuMiniSceneSDMatrix.MsuMiniSceneSDMatrixControl)m_controls[ii]).RG.Content);
                result[4] += string.Format(",\"{0}\"", ((Telririx.Controls.MsuMiniSceneSDMatrix.MsuMiniSceneSDMatrixControl)m_controls[ii]).GB.Content);
                result[5] += string.Format(",\"{0}\"", ((Telririx.Controls.MsuMiniSceneSDMatrix.MsuMiniSceneSDMatrixControl)m_controls[ii]).BR.Content);
                result[6] += string.Format(",\"{0}\"", ((Telririx.Controls.MsuMiniSceneSDMatrix.MsuMiniSceneSDMatrixControl)m_controls[ii]).RB.Content);
                result[7] += string.Format(",\"{0}\"", ((Telririx.Controls.MsuMiniSceneSDMatrix.MsuMiniSceneSDMatrixControl)m_controls[ii]).GR.Content);
                result[8] += string.Format(",\"{0}\"", ((Telririx.Controls.MsuMiniSceneSDMatrix.MsuMiniSceneSDMatrixControl)m_controls[ii]).BG.Content);
                result[9] += string.Format(",\"{0}\"", ((Telririx.Controls.MsuMiniSceneSDMatrix.MsuMiniSceneSDMatrixControl)m_controls[ii]).MultiMatrix.Content);
                result[10] += string.Format(",\"{0}\"", ((Telririx.Controls.MsuMiniSceneSDMatrix.MsuMiniSceneSDMatrixControl)m_controls[ii]).Hue1.Content);
                result[11] += string.Format(",\"{0}\"", ((Telririx.Controls.MsuMiniSceneSDMatrix.MsuMiniSceneSDMatrixControl)m_controls[ii]).Saturation1.Content);
                result[12] += string.Format(",\"{0}\"", ((Telririx.Controls.MsuMiniSceneSDMatrix.MsuMiniSceneSDMatrixControl)m_controls[ii]).Hue2.Content);
                result[13] += string.Format(",\"{0}\"", ((Telririx.Controls.MsuMiniSceneSDMatrix.MsuMiniSceneSDMatrixControl)m_controls[ii]).Saturation2.Content);
                result[14] += string.Format(",\"{0}\"", ((Telririx.Controls.MsuMiniSceneSDMatrix.MsuMiniSceneSDMatrixControl)m_controls[ii]).Hue3.Content);
                result[15] += string.Format(",\"{0}\"", ((Telririx.Controls.MsuMiniSceneSDMatrix.MsuMiniSceneSDMatrixControl)m_controls[ii]).Saturation3.Content);
                result[16] += string.Format(",\"{0}\"", ((Telririx.Controls.MsuMiniSceneSDMatrix.MsuMiniSceneSDMatrixControl)m_controls[ii]).Hue4.Content);
                result[17] += string.Format(",\"{0}\"", ((Telririx.Controls.MsuMiniSceneSDMatrix.MsuMiniSceneSDMatrixControl)m_controls[ii]).Saturation4.Content);
                result[18] += string.Format(",\"{0}\"", ((Telririx.Controls.MsuMiniSceneSDMatrix.MsuMiniSceneSDMatrixControl)m_controls[ii]).Hue5.Content);
                result[19] += string.Format(",\"{0}\"", ((Telririx.Controls.MsuMiniSceneSDMatrix.MsuMiniSceneSDMatrixControl)m_controls[ii]).Saturation5.Content);
                result[20] += string.Format(",\"{0}\"", ((Telririx.Controls.MsuMiniSceneSDMatrix.MsuMiniSceneSDMatrixControl)m_controls[ii]).Hue6.Content);
                result[21] += string.Format(",\"{0}\"", ((Telririx.Controls.MsuMiniSceneSDMatrix.MsuMiniSceneSDMatrixControl)m_controls[ii]).Saturation6.Content);
                result[22] += string.Format(",\"{0}\"", ((Telririx.Controls.MsuMiniSceneSDMatrix.MsuMiniSceneSDMatrixControl)m_controls[ii]).Hue7.Content);
                result[23] += string.Format(",\"{0}\"", ((Telririx.Controls.MsuMiniSceneSDMatrix.MsuMiniSceneSDMatrixControl)m_controls[ii]).Saturation7.Content);
                result[24] += string.Format(",\"{0}\"", ((Telririx.Controls.MsuMiniSceneSDMatrix.MsuMiniSceneSDMatrixControl)m_controls[ii]).Hue8.Content);
                result[25] += string.Format(",\"{0}\"", ((Telririx.Controls.MsuMiniSceneSDMatrix.MsuMiniSceneSDMatrixControl)m_controls[ii]).Saturation8.Content);
                result[26] += string.Format(",\"{0}\"", ((Telririx.Controls.MsuMiniSceneSDMatrix.MsuMiniSceneSDMatrixControl)m_controls[ii]).Hue9.Content);
                result[27] += string.Format(",\"{0}\"", ((Telririx.Controls.MsuMiniSceneSDMatrix.MsuMiniSceneSDMatrixControl)m_controls[ii]).Saturation9.Content);
                result[28] += string.Format(",\"{0}\"", ((Telririx.Controls.MsuMiniSceneSDMatrix.MsuMiniSceneSDMatrixControl)m_controls[ii]).Hue10.Content);
                result[29] += string.Format(",\"{0}\"", ((Telririx.Controls.MsuMiniSceneSDMatrix.MsuMiniSceneSDMatrixControl)m_controls[ii]).Saturation10.Content);
                result[30] += string.Format(",\"{0}\"", ((Telririx.Controls.MsuMiniSceneSDMatrix.MsuMiniSceneSDMatrixControl)m_controls[ii]).Hue11.Content);
                result[31] += string.Format(",\"{0}\"", ((Telririx.Controls.MsuMiniSceneSDMatrix.MsuMiniSceneSDMatrixControl)m_controls[ii]).Saturation11.Content);
                result[32] += string.Format(",\"{0}\"", ((Telririx.Controls.MsuMiniSceneSDMatrix.MsuMiniSceneSDMatrixControl)m_controls[ii]).Hue12.Content);
                result[33] += string.Format(",\"{0}\"", ((Telririx.Controls.MsuMiniSceneSDMatrix.MsuMiniSceneSDMatrixControl)m_controls[ii]).Saturation12.Content);
                result[34] += string.Format(",\"{0}\"", ((Telririx.Controls.MsuMiniSceneSDMatrix.MsuMiniSceneSDMatrixControl)m_controls[ii]).Hue13.Content);
                result[35] += string.Format(",\"{0}\"", ((Telririx.Controls.MsuMiniSceneSDMatrix.MsuMiniSceneSDMatrixControl)m_controls[ii]).Saturation13.Content);
                result[36] += string.Format(",\"{0}\"", ((Telririx.Controls.MsuMiniSceneSDMatrix.MsuMiniSceneSDMatrixControl)m_controls[ii]).Hue14.Content);
                result[37] += string.Format(",\"{0}\"", ((Telririx.Controls.MsuMiniSceneSDMatrix.MsuMiniSceneSDMatrixControl)m_controls[ii]).Saturation14.Content);
                result[38] += string.Format(",\"{0}\"", ((Telririx.Controls.MsuMiniSceneSDMatrix.MsuMiniSceneSDMatrixControl)m_controls[ii]).Hue15.Content);
                result[39] += string.Format(",\"{0}\"", ((Telririx.Controls.MsuMiniSceneSDMatrix.MsuMiniSceneSDMatrixControl)m_controls[ii]).Saturation15.Content);
                result[40] += string.Format(",\"{0}\"", ((Telririx.Controls.MsuMiniSceneSDMatrix.MsuMiniSceneSDMatrixControl)m_controls[ii]).Hue16.Content);
                result[41] += string.Format(",\"{0}\"", ((Telririx.Controls.MsuMiniSceneSDMatrix.MsuMiniSceneSDMatrixControl)m_controls[ii]).Saturation16.Content);
            }

            // The array always has 42 rows regardless of SceneCount, one per setting, in the same
            // order as the labels above.
            return result;
        }

    }
}
