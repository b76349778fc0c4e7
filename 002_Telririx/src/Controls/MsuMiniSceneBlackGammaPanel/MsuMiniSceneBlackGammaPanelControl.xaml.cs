/*
 * Manages 32 black-gamma scene editors held in a fixed array kept in step with the stack panel's
 * children, where the slot at index i always carries scene number i + 1. Construction wires the
 * markup-named controls into the array and numbers them. SceneCount then decides how many leading
 * slots are visible. MoveControl shifts the array and the panel in the same way and renumbers the
 * slots it moved. CheckVariant gives every slot the same chosen scene to compare against, and
 * GetExportSceneData turns the visible slots, in their current order, into six quoted
 * comma-separated rows.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Telririx.Common.MiniSceneIF;
using Telririx.Controls.MsuMiniSceneBlackGamma;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Controls.MsuMiniSceneBlackGammaPanel
{
    public partial class MsuMiniSceneBlackGammaPanelControl : UserControl, IMiniScenePanel
    {
        /// <summary>
        /// Zero until first set; GetExportSceneData loops over exactly this many slots.
        /// </summary>
        private int m_sceneCount;

        public MiniSceneId PanelId
        {
            get
            {
                return MiniSceneId.PI_SCENE_BLACK_GAMMA;
            }
        }

        public int SceneCount
        {
            get { return m_sceneCount; }
            set
            {
                // A value above 32 or below 0 is dropped silently; for example, 32 shows all slots
                // and 0 hides every one.
                if ((value >= 0) && (value <= (int)SettingLimit.SL_MAX_SCENE_COUNT))
                {
                    m_sceneCount = value;
                    for (int scn_no = 0; scn_no < (int)SettingLimit.SL_MAX_SCENE_COUNT; scn_no++)
                    {
                        if (scn_no < m_sceneCount)
                        {
                            m_controls[scn_no].Visible = true;
                        }
                        else
                        {
                            m_controls[scn_no].Visible = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Scene numbers here count from 1, so 1 maps to slot 0; any other value gives null.
        /// </summary>
        public IMiniScene GetControl(int scn_no)
        {
            if ((1 <= scn_no) && (scn_no <= (int)SettingLimit.SL_MAX_SCENE_COUNT))
            {
                return m_controls[scn_no - 1];
            }
            return null;
        }

        /// <summary>
        /// Works on 0-based slots and refuses, returning false, an equal pair or an index outside
        /// the array.
        /// </summary>
        public Boolean MoveControl(int from, int to)
        {
            if ((0 <= from) && (from < m_controls.Length) &&
                (0 <= to) && (to < m_controls.Length) && (from != to))
            {
                if (from < to)
                {
                    IMiniScene ctl = m_controls[from];
                    // Moving toward the back, for example from 0 to 2, copies slots 1..2 to 0..1,
                    // puts the saved control in 2, and renumbers slots 0..2 as scenes 1..3.
                    Array.Copy(m_controls, from + 1, m_controls, from, to - from);
                    m_controls[to] = ctl;
                    for (int i = from; i <= to; i++)
                    {
                        m_controls[i].SceneNo = i + 1;
                    }
                }
                else
                {
                    IMiniScene ctl = m_controls[from];
                    // Moving toward the front, for example from 3 to 1, copies slots 1..2 to 2..3,
                    // puts the saved control in 1, and renumbers slots 1..3 as scenes 2..4.
                    Array.Copy(m_controls, to, m_controls, to + 1, from - to);
                    m_controls[to] = ctl;
                    for (int i = to; i <= from; i++)
                    {
                        m_controls[i].SceneNo = i + 1;
                    }
                }
                // The panel children must follow the same remove-and-insert, or the screen order
                // would drift from the array order that GetControl and the export use.
                UIElementCollection ctls = spScn.Children;
                UIElement ele = ctls[from];
                ctls.RemoveAt(from);
                ctls.Insert(to, ele);
                return true;
            }
            return false;
        }

        public void CheckVariant(int scn_no)
        {
            IMiniScene tgt = null;
            // An out-of-range number leaves the target null, and the loop below still calls every
            // slot with it.
            if ((0 < scn_no) && (scn_no <= m_controls.Length))
            {
                tgt = m_controls[scn_no - 1];
            }
            foreach (IMiniScene ctl in m_controls)
            {
                if (ctl != null)
                {
                    ctl.CheckVariant(tgt);
                }
            }
        }

        /// <summary>
        /// Indexed by slot; the constructor below fills every entry, so later code assumes no null
        /// slot.
        /// </summary>
        private IMiniScene[] m_controls = new IMiniScene[(int)SettingLimit.SL_MAX_SCENE_COUNT];
        public MsuMiniSceneBlackGammaPanelControl()
        {
            InitializeComponent();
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

            // Gives each slot its position-based number, 1 to 32, as the starting order.
            for (int scn_no = 0; scn_no < m_controls.Count(); scn_no++)
            {
                m_controls[scn_no].SceneNo = scn_no + 1;
            }
        }

        /// <summary>
        /// Builds six rows: each holds a quoted label followed by one quoted cell per visible slot;
        /// for example, one visible scene whose Range shows 2 makes the second row "Black Gamma
        /// Range","2". Every slot is cast to the black-gamma scene control to read its six fields.
        /// </summary>
        public String[] GetExportSceneData()
        {
            String[] result = new String[6];
            result[0] = "\"Black Gamma\"";
            result[1] = "\"Black Gamma Range\"";
            result[2] = "\"Black Gamma Master\"";
            result[3] = "\"Black Gamma R\"";
            result[4] = "\"Black Gamma G\"";
            result[5] = "\"Black Gamma B\"";
            for (int i = 0; i < this.SceneCount; i++)
            {
                result[0] += String.Format(",\"{0}\"", ((MsuMiniSceneBlackGammaControl)m_controls[i]).BlackGamma.Content);
                result[1] += String.Format(",\"{0}\"", ((MsuMiniSceneBlackGammaControl)m_controls[i]).Range.Content);
                result[2] += String.Format(",\"{0}\"", ((MsuMiniSceneBlackGammaControl)m_controls[i]).Master.Content);
                result[3] += String.Format(",\"{0}\"", ((MsuMiniSceneBlackGammaControl)m_controls[i]).Red.Content);
                result[4] += String.Format(",\"{0}\"", ((MsuMiniSceneBlackGammaControl)m_controls[i]).Green.Content);
                result[5] += String.Format(",\"{0}\"", ((MsuMiniSceneBlackGammaControl)m_controls[i]).Blue.Content);
            }
            return result;
        }
    }
}
