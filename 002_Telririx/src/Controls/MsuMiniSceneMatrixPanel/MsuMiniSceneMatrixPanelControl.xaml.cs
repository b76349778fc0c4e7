/*
 * Keeps the 32 scene controls declared in the markup in an array whose order always matches the
 * children of the stack panel, with each control's SceneNo set to its position plus one.
 * SceneCount shows the first N controls in that order and hides the rest. MoveControl moves one
 * control to a new position in both the array and the panel, then renumbers the slots it shifted.
 * GetExportSceneData builds one comma-separated row per setting, with one column for each shown
 * scene, and CheckVariant gives every control one chosen scene to compare itself against. The
 * constructor fills the array, and every other member indexes into it.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Telririx.Common.MiniSceneIF;
using Telririx.Controls.MsuMiniSceneMatrix;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Controls.MsuMiniSceneMatrixPanel
{
    public partial class MsuMiniSceneMatrixPanelControl : UserControl, IMiniScenePanel
    {
        /// <summary>
        /// Always returns the same identifier, whatever the panel's state.
        /// </summary>
        public MiniSceneId PanelId
        {
            get { return MiniSceneId.PI_SCENE_MATRIX; }
        }

        /// <summary>
        /// Starts at zero, and the constructor never sets it, so until SceneCount is assigned the
        /// export rows hold only their headings.
        /// </summary>
        int m_sceneCount;
        public int SceneCount
        {
            get { return m_sceneCount; }
            set
            {
                // A value outside 0 to 32 is ignored without notice, and the previous count and
                // visibility stay as they were. Setting 5 shows slots 0 to 4 (scenes 1 to 5) and
                // hides slots 5 to 31. Visibility follows array position, so after a move the
                // shown scenes are the first N in the current order.
                if (0 <= value && value <= (int)SettingLimit.SL_MAX_SCENE_COUNT)
                {
                    m_sceneCount = value;
                    for (int i = 0; i < (int)SettingLimit.SL_MAX_SCENE_COUNT; ++i)
                    {
                        if (i < m_sceneCount)
                        {
                            m_controls[i].Visible = true;
                        }
                        else
                        {
                            m_controls[i].Visible = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Slot i holds the control at child index i of spScn, and that control's SceneNo is i + 1.
        /// MoveControl keeps the array, the children and the numbers in step.
        /// </summary>
        IMiniScene[] m_controls = new IMiniScene[(int)SettingLimit.SL_MAX_SCENE_COUNT];
        /// <summary>
        /// scn_no counts from 1. Zero, a negative number or anything above 32 returns null instead
        /// of throwing.
        /// </summary>
        public IMiniScene GetControl(int scn_no)
        {
            if (1 <= scn_no && scn_no <= (int)SettingLimit.SL_MAX_SCENE_COUNT)
            {
                return m_controls[scn_no - 1];
            }
            return null;
        }

        /// <summary>
        /// from and to are zero-based positions, unlike the one-based numbers that GetControl and
        /// CheckVariant take. The method returns false and changes nothing when either position is
        /// out of range or the two are equal.
        /// </summary>
        public bool MoveControl(int from, int to)
        {
            if (
                0 <= from && from < m_controls.Length &&
                0 <= to && to < m_controls.Length &&
                from != to
            )
            {
                // Moving down, for example from 1 to 4: Array.Copy shifts slots 2 to 4 into slots
                // 1 to 3 (to - from = 3 elements). Array.Copy handles this overlap correctly. The
                // saved control then goes into slot 4, and slots 1 to 4 are renumbered 2 to 5.
                if (from < to)
                {
                    IMiniScene c = m_controls[from];
                    System.Array.Copy(m_controls, from + 1, m_controls, from, to - from);
                    m_controls[to] = c;
                    for (int i = from; i <= to; ++i)
                    {
                        m_controls[i].SceneNo = i + 1;
                    }
                }
                else
                {
                    // Moving up, for example from 4 to 1: slots 1 to 3 shift into slots 2 to 4,
                    // the saved control goes into slot 1, and only slots 1 to 4 are renumbered.
                    IMiniScene c = m_controls[from];
                    System.Array.Copy(m_controls, to, m_controls, to + 1, from - to);
                    m_controls[to] = c;
                    for (int i = to; i <= from; ++i)
                    {
                        m_controls[i].SceneNo = i + 1;
                    }
                }
                // The panel children are rearranged the same way so that display order keeps
                // matching array order. With from 1 and to 4, removing index 1 first moves the old
                // index 4 down to 3, and inserting at 4 puts the moved control just after it,
                // which is the same order as the array.
                var children = spScn.Children;
                var ui = children[from];
                children.RemoveAt(from);
                children.Insert(to, ui);
                return true;
            }
            return false;
        }

        public MsuMiniSceneMatrixPanelControl()
        {
            InitializeComponent();

            // The slots are filled in the order the controls appear in the markup, so slot i
            // matches child i of spScn. MoveControl depends on this.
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
            // Gives the initial numbers 1 to 32 in markup order.
            for (int i = 0; i < m_controls.Count(); ++i)
            {
                m_controls[i].SceneNo = i + 1;
            }
        }

        /// <summary>
        /// Returns 43 rows. Each row starts with a quoted heading, and one quoted field is added
        /// per shown scene, in current display order. With SceneCount 2, row 0 reads
        /// "Matrix","x","y", where x and y are the two scenes' MatrixOff contents. Pairs of Hue n
        /// and Saturation n go under the headings for angle (n - 1) × 22.5, so Hue1 goes under 0.0
        /// and Hue16 under 337.5.
        /// </summary>
        public string[] GetExportSceneData()
        {
            string[] result =
            {
                "\"Matrix\""
                , "\"Matrix Preset Matrix\""
                , "\"Matrix Preset Matrix Type\""
                , "\"Matrix User Matrix\""
                , "\"Matrix User Matrix R-G\""
                , "\"Matrix User Matrix G-B\""
                , "\"Matrix User Matrix B-R\""
                , "\"Matrix User Matrix R-B\""
                , "\"Matrix User Matrix G-R\""
                , "\"Matrix User Matrix B-G\""
                , "\"Matrix Multi Matrix\""
                , "\"Matrix Multi Matrix Hue 0.0\""
                , "\"Matrix Multi Matrix Saturation 0.0\""
                , "\"Matrix Multi Matrix Hue 22.5\""
                , "\"Matrix Multi Matrix Saturation 22.5\""
                , "\"Matrix Multi Matrix Hue 45.0\""
                , "\"Matrix Multi Matrix Saturation 45.0\""
                , "\"Matrix Multi Matrix Hue 67.5\""
                , "\"Matrix Multi Matrix Saturation 67.5\""
                , "\"Matrix Multi Matrix Hue 90.0\""
                , "\"Matrix Multi Matrix Saturation 90.0\""
                , "\"Matrix Multi Matrix Hue 112.5\""
                , "\"Matrix Multi Matrix Saturation 112.5\""
                , "\"Matrix Multi Matrix Hue 135.0\""
                , "\"Matrix Multi Matrix Saturation 135.0\""
                , "\"Matrix Multi Matrix Hue 157.5\""
                , "\"Matrix Multi Matrix Saturation 157.5\""
                , "\"Matrix Multi Matrix Hue 180.0\""
                , "\"Matrix Multi Matrix Saturation 180.0\""
                , "\"Matrix Multi Matrix Hue 202.5\""
                , "\"Matrix Multi Matrix Saturation 202.5\""
                , "\"Matrix Multi Matrix Hue 225.0\""
                , "\"Matrix Multi Matrix Saturation 225.0\""
                , "\"Matrix Multi Matrix Hue 247.5\""
                , "\"Matrix Multi Matrix Saturation 247.5\""
                , "\"Matrix Multi Matrix Hue 270.0\""
                , "\"Matrix Multi Matrix Saturation 270.0\""
                , "\"Matrix Multi Matrix Hue 292.5\""
                , "\"Matrix Multi Matrix Saturation 292.5\""
                , "\"Matrix Multi Matrix Hue 315.0\""
                , "\"Matrix Multi Matrix Saturation 315.0\""
                , "\"Matrix Multi Matrix Hue 337.5\""
                , "\"Matrix Multi Matrix Saturation 337.5\""
            };

            // Only the first SceneCount slots are exported, so hidden scenes are left out. The
            // cast holds because the constructor fills every slot from markup elements of this
            // control type.
            for (int i = 0; i < SceneCount; ++i)
            {
                result[0] += string.Format(",\"{0}\"", ((MsuMiniSceneMatrixControl)m_controls[i]).MatrixOff.Content);
                result[1] += string.Format(",\"{0}\"", ((MsuMiniSceneMatrixControl)m_controls[i]).PresetMatrix.Content);
                result[2] += string.Format(",\"{0}\"", ((MsuMiniSceneMatrixControl)m_controls[i]).PresetMatrixType.Content);
                result[3] += string.Format(",\"{0}\"", ((MsuMiniSceneMatrixControl)m_controls[i]).UserMatrix.Content);
                result[4] += string.Format(",\"{0}\"", ((MsuMiniSceneMatrixControl)m_controls[i]).RG.Content);
                result[5] += string.Format(",\"{0}\"", ((MsuMiniSceneMatrixControl)m_controls[i]).GB.Content);
                result[6] += string.Format(",\"{0}\"", ((MsuMiniSceneMatrixControl)m_controls[i]).BR.Content);
                result[7] += string.Format(",\"{0}\"", ((MsuMiniSceneMatrixControl)m_controls[i]).RB.Content);
                result[8] += string.Format(",\"{0}\"", ((MsuMiniSceneMatrixControl)m_controls[i]).GR.Content);
                result[9] += string.Format(",\"{0}\"", ((MsuMiniSceneMatrixControl)m_controls[i]).BG.Content);
                result[10] += string.Format(",\"{0}\"", ((MsuMiniSceneMatrixControl)m_controls[i]).MultiMatrix.Content);
                result[11] += string.Format(",\"{0}\"", ((MsuMiniSceneMatrixControl)m_controls[i]).Hue1.Content);
                result[12] += string.Format(",\"{0}\"", ((MsuMiniSceneMatrixControl)m_controls[i]).Saturation1.Content);
                result[13] += string.Format(",\"{0}\"", ((MsuMiniSceneMatrixControl)m_controls[i]).Hue2.Content);
                result[14] += string.Format(",\"{0}\"", ((MsuMiniSceneMatrixControl)m_controls[i]).Saturation2.Content);
                result[15] += string.Format(",\"{0}\"", ((MsuMiniSceneMatrixControl)m_controls[i]).Hue3.Content);
                result[16] += string.Format(",\"{0}\"", ((MsuMiniSceneMatrixControl)m_controls[i]).Saturation3.Content);
                result[17] += string.Format(",\"{0}\"", ((MsuMiniSceneMatrixControl)m_controls[i]).Hue4.Content);
                result[18] += string.Format(",\"{0}\"", ((MsuMiniSceneMatrixControl)m_controls[i]).Saturation4.Content);
                result[19] += string.Format(",\"{0}\"", ((MsuMiniSceneMatrixControl)m_controls[i]).Hue5.Content);
                result[20] += string.Format(",\"{0}\"", ((MsuMiniSceneMatrixControl)m_controls[i]).Saturation5.Content);
                result[21] += string.Format(",\"{0}\"", ((MsuMiniSceneMatrixControl)m_controls[i]).Hue6.Content);
                result[22] += string.Format(",\"{0}\"", ((MsuMiniSceneMatrixControl)m_controls[i]).Saturation6.Content);
                result[23] += string.Format(",\"{0}\"", ((MsuMiniSceneMatrixControl)m_controls[i]).Hue7.Content);
                result[24] += string.Format(",\"{0}\"", ((MsuMiniSceneMatrixControl)m_controls[i]).Saturation7.Content);
                result[25] += string.Format(",\"{0}\"", ((MsuMiniSceneMatrixControl)m_controls[i]).Hue8.Content);
                result[26] += string.Format(",\"{0}\"", ((MsuMiniSceneMatrixControl)m_controls[i]).Saturation8.Content);
                result[27] += string.Format(",\"{0}\"", ((MsuMiniSceneMatrixControl)m_controls[i]).Hue9.Content);
                result[28] += string.Format(",\"{0}\"", ((MsuMiniSceneMatrixControl)m_controls[i]).Saturation9.Content);
                result[29] += string.Format(",\"{0}\"", ((MsuMiniSceneMatrixControl)m_controls[i]).Hue10.Content);
                result[30] += string.Format(",\"{0}\"", ((MsuMiniSceneMatrixControl)m_controls[i]).Saturation10.Content);
                result[31] += string.Format(",\"{0}\"", ((MsuMiniSceneMatrixControl)m_controls[i]).Hue11.Content);
                result[32] += string.Format(",\"{0}\"", ((MsuMiniSceneMatrixControl)m_controls[i]).Saturation11.Content);
                result[33] += string.Format(",\"{0}\"", ((MsuMiniSceneMatrixControl)m_controls[i]).Hue12.Content);
                result[34] += string.Format(",\"{0}\"", ((MsuMiniSceneMatrixControl)m_controls[i]).Saturation12.Content);
                result[35] += string.Format(",\"{0}\"", ((MsuMiniSceneMatrixControl)m_controls[i]).Hue13.Content);
                result[36] += string.Format(",\"{0}\"", ((MsuMiniSceneMatrixControl)m_controls[i]).Saturation13.Content);
                result[37] += string.Format(",\"{0}\"", ((MsuMiniSceneMatrixControl)m_controls[i]).Hue14.Content);
                result[38] += string.Format(",\"{0}\"", ((MsuMiniSceneMatrixControl)m_controls[i]).Saturation14.Content);
                result[39] += string.Format(",\"{0}\"", ((MsuMiniSceneMatrixControl)m_controls[i]).Hue15.Content);
                result[40] += string.Format(",\"{0}\"", ((MsuMiniSceneMatrixControl)m_controls[i]).Saturation15.Content);
                result[41] += string.Format(",\"{0}\"", ((MsuMiniSceneMatrixControl)m_controls[i]).Hue16.Content);
                result[42] += string.Format(",\"{0}\"", ((MsuMiniSceneMatrixControl)m_controls[i]).Saturation16.Content);
            }

            return result;
        }

        /// <summary>
        /// scn_no counts from 1. A number out of range leaves target null, and that null is still
        /// passed to every control.
        /// </summary>
        public void CheckVariant(int scn_no)
        {
            IMiniScene target = null;
            if (0 < scn_no && scn_no <= m_controls.Length)
            {
                target = m_controls[scn_no - 1];
            }

            // All 32 controls are told, hidden ones included. The null check skips any slot that
            // has not been filled.
            foreach (var c in m_controls)
            {
                if (c != null)
                {
                    c.CheckVariant(target);
                }
            }
        }
    }
}
