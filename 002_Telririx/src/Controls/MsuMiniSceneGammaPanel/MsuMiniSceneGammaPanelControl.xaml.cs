/*
 * Manages a fixed set of 32 gamma scene controls declared in the stack panel and keeps them in an
 * array in the same order as the panel's children. The constructor fills that array from the named
 * controls and numbers them 1 to 32. Every other member depends on the array being filled.
 * SceneCount shows the first N entries and hides the rest. MoveControl reorders the array and the
 * panel together and renumbers the shifted range, CheckVariant passes one reference scene to every
 * control, and GetExportSceneData reads the visible scenes into six comma-separated rows.
 */
using System.Linq;

namespace Telririx.Controls.MsuMiniSceneGammaPanel
{
    using Telririx.Common.MiniSceneIF;
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using Telririx.Common.CnaClassLibrary;

    /// <summary>
    /// MsuMiniSceneGammaPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuMiniSceneGammaPanelControl : UserControl, IMiniScenePanel
    {
        #region member valiables
        /// <summary>
        /// Scene controls in display order; index i holds the control whose SceneNo is i + 1.
        /// </summary>
        private IMiniScene[] m_controls = new IMiniScene[(int)SettingLimit.SL_MAX_SCENE_COUNT];
        private int m_sceneCount;
        #endregion
        #region public methods
        public MiniSceneId PanelId { get; } = MiniSceneId.PI_SCENE_GAMMA;

        public int SceneCount
        {
            get
            {
                return m_sceneCount;
            }
            set
            {
                // Values outside 0..32 are ignored and leave count and visibility unchanged; 0
                // hides every entry.
                if (0 <= value && value <= (int)SettingLimit.SL_MAX_SCENE_COUNT)
                {
                    m_sceneCount = value;

                    for (int i = 0; i < (int)SettingLimit.SL_MAX_SCENE_COUNT; i++)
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

        public IMiniScene GetControl(int scn_no)
        {
            // Scene numbers are 1-based, so scene 1 maps to index 0; anything outside 1..32 yields
            // null.
            if (1 <= scn_no && scn_no <= (int)SettingLimit.SL_MAX_SCENE_COUNT)
            {
                return m_controls[scn_no - 1];
            }

            return null;
        }

        /// <summary>
        /// Takes 0-based positions, unlike GetControl, and returns false with nothing changed when
        /// either position is out of range or both are equal.
        /// </summary>
        public bool MoveControl(int from, int to)
        {
            if (0 <= from && from < m_controls.Length &&
                0 <= to && to < m_controls.Length &&
                from != to)
            {
                UIElement src;
                if (from < to)
                {
                    IMiniScene ret = m_controls[from];
                    // Moving later, e.g. from 1 to 3: the control at index 1 is saved, indices
                    // 2..3 shift to 1..2, and the saved control goes to 3; the loop then sets
                    // SceneNo for indices 1..3 to 2..4.
                    Array.Copy(m_controls, from + 1, m_controls, from, to - from);
                    m_controls[to] = ret;

                    for (int i = from; i <= to; i++)
                    {
                        m_controls[i].SceneNo = i + 1;
                    }

                }
                else
                {

                    IMiniScene ret = m_controls[from];
                    // Moving earlier: the entries from to through from - 1 shift one slot later,
                    // which opens index to for the saved control.
                    Array.Copy(m_controls, to, m_controls, to + 1, from - to);
                    m_controls[to] = ret;

                    for (int i = to; i <= from; i++)
                    {
                        m_controls[i].SceneNo = i + 1;
                    }

                }
                // The panel's children are shifted the same way, so the on-screen order stays
                // equal to the array order; removing at from and then inserting at to matches the
                // array shift in both directions.
                UIElementCollection childs = spScn.Children;

                src = childs[from];
                childs.RemoveAt(from);
                childs.Insert(to, src);

                return true;
            }

            return false;
        }

        public void CheckVariant(int scn_no)
        {
            // An out-of-range scn_no leaves comp null, and that null is still passed to every
            // control.
            IMiniScene comp = null;
            if (0 < scn_no && scn_no <= m_controls.Length)
            {
                comp = m_controls[scn_no - 1];
            }

            foreach (var ctl in m_controls)
            {
                if (ctl != null)
                {
                    ctl.CheckVariant(comp);
                }
            }
        }

        public string[] GetExportSceneData()
        {
            // Each row starts with a quoted label and gets one quoted, comma-prefixed value per
            // visible scene; with SceneCount 2, row 0 becomes the label followed by two values.
            var ret = new string[6];
            ret[0] = "\"Gamma\"";
            ret[1] = "\"Gamma Step\"";
            ret[2] = "\"Gamma Master\"";
            ret[3] = "\"Gamma R\"";
            ret[4] = "\"Gamma G\"";
            ret[5] = "\"Gamma B\"";

            for (int SceneNum = 0; SceneNum < this.SceneCount; SceneNum++)
            {
                // The cast relies on every array entry being a MsuMiniSceneGammaControl, which the
                // constructor sets up.
                ret[0] += string.Format(",\"{0}\"", ((Controls.MsuMiniSceneGamma.MsuMiniSceneGammaControl)m_controls[SceneNum]).GammaOff.Content);
                ret[1] += string.Format(",\"{0}\"", ((Controls.MsuMiniSceneGamma.MsuMiniSceneGammaControl)m_controls[SceneNum]).GammaStep.Content);
                ret[2] += string.Format(",\"{0}\"", ((Controls.MsuMiniSceneGamma.MsuMiniSceneGammaControl)m_controls[SceneNum]).Master.Content);
                ret[3] += string.Format(",\"{0}\"", ((Controls.MsuMiniSceneGamma.MsuMiniSceneGammaControl)m_controls[SceneNum]).Red.Content);
                ret[4] += string.Format(",\"{0}\"", ((Controls.MsuMiniSceneGamma.MsuMiniSceneGammaControl)m_controls[SceneNum]).Green.Content);
                ret[5] += string.Format(",\"{0}\"", ((Controls.MsuMiniSceneGamma.MsuMiniSceneGammaControl)m_controls[SceneNum]).Blue.Content);
            }

            return ret;
        }
        #endregion

        #region constructor
        public MsuMiniSceneGammaPanelControl()
        {
            InitializeComponent();

            // Index i gets the control named Scene(i + 1), matching its position in the stack
            // panel.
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

            // Numbering starts at 1 to 32 in array order, and MoveControl keeps that rule after
            // each move.
            for (int i = 0; i < m_controls.Count(); i++)
            {
                m_controls[i].SceneNo = i + 1;
            }
        }
        #endregion
    }
}
