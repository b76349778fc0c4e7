/*
 * Holds 32 black-level scene editors in a fixed array whose order mirrors the stack panel's
 * children, and keeps each slot's scene number equal to its index plus one. The constructor fills
 * the array from the controls named in markup and numbers them. After that, SceneCount shows the
 * first N slots and hides the rest. MoveControl reorders the array and the panel together and
 * renumbers only the slots it touched. CheckVariant hands one chosen scene to every slot for
 * comparison, and GetExportSceneData reads the visible slots in their current order to build four
 * quoted comma-separated rows.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Telririx.Common.MiniSceneIF;
using Telririx.Controls.MsuMiniSceneBlack;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Controls.MsuMiniSceneBlackPanel
{
    public partial class MsuMiniSceneBlackPanelControl : UserControl, IMiniScenePanel
    {
        /// <summary>
        /// Stays 0 until the setter runs, so an export made before then gives rows that hold only
        /// their labels.
        /// </summary>
        private int m_sceneCount;

        public MiniSceneId PanelId
        {
            get
            {
                return MiniSceneId.PI_SCENE_BLACK;
            }
        }

        public int SceneCount
        {
            get { return m_sceneCount; }
            set
            {
                // Values outside 0 to 32 are ignored and leave both the count and the visibility
                // as they were; for example, 5 shows slots 0 to 4 and hides the other 27.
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
        /// Takes a 1-based scene number, unlike the 0-based slots of MoveControl, and returns null
        /// for anything outside 1 to 32.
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
        /// Both indexes are 0-based slots; returns false, with nothing changed, when either is out
        /// of range or both are equal.
        /// </summary>
        public Boolean MoveControl(int from, int to)
        {
            if ((0 <= from) && (from < m_controls.Length) &&
                (0 <= to) && (to < m_controls.Length) && (from != to))
            {
                if (from < to)
                {
                    IMiniScene ctl = m_controls[from];
                    // Array.Copy handles the overlap as if through a temporary copy; for example,
                    // from 1 to 4 shifts slots 2..4 down to 1..3, puts the saved control in 4, and
                    // renumbers slots 1..4 as scenes 2..5.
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
                    // Moving toward the front shifts the slots between to and from - 1 up by one
                    // to free slot to.
                    Array.Copy(m_controls, to, m_controls, to + 1, from - to);
                    m_controls[to] = ctl;
                    for (int i = to; i <= from; i++)
                    {
                        m_controls[i].SceneNo = i + 1;
                    }
                }
                // Repeats the same move on the panel children so the screen order keeps matching
                // the array; the constructor starts both in the same order.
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
            // scn_no is 1-based; when it is out of range the target stays null and is still passed
            // to every slot.
            if ((0 < scn_no) && (scn_no <= m_controls.Length))
            {
                tgt = m_controls[scn_no -1];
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
        /// Each row starts with its quoted label and gets one quoted cell per visible slot; for
        /// example, two scenes whose Master shows 10 and 12 give "Black Master","10","12". The cast
        /// needs every slot to hold a black-level scene control.
        /// </summary>
        public String[] GetExportSceneData()
        {
            String[] result = new String[4];
            result[0] = "\"Black Master\"";
            result[1] = "\"Black R\"";
            result[2] = "\"Black G\"";
            result[3] = "\"Black B\"";
            for (int i = 0; i < this.SceneCount; i++)
            {
                result[0] += String.Format(",\"{0}\"", ((MsuMiniSceneBlackControl)m_controls[i]).Master.Content);
                result[1] += String.Format(",\"{0}\"", ((MsuMiniSceneBlackControl)m_controls[i]).Red.Content);
                result[2] += String.Format(",\"{0}\"", ((MsuMiniSceneBlackControl)m_controls[i]).Green.Content);
                result[3] += String.Format(",\"{0}\"", ((MsuMiniSceneBlackControl)m_controls[i]).Blue.Content);
            }
            return result;
        }

        /// <summary>
        /// Slot order is the display order, and a slot's index plus one is its scene number.
        /// </summary>
        private IMiniScene[] m_controls = new IMiniScene[(int)SettingLimit.SL_MAX_SCENE_COUNT];
        public MsuMiniSceneBlackPanelControl()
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

            // Numbers the slots 1 to 32 by position, so a later MoveControl only has to renumber
            // the range it shifts.
            for (int scn_no = 0; scn_no < m_controls.Count(); scn_no++)
            {
                m_controls[scn_no].SceneNo = scn_no + 1;
            }
        }
    }
}
