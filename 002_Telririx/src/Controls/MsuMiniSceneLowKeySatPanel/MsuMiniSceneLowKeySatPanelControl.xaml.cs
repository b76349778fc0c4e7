/*
 * Holds 32 scene controls from the markup in an array whose order matches the StackPanel's child
 * order, and gives each control a 1-based SceneNo matching its position. SceneCount shows the
 * first N array entries and hides the rest. MoveControl reorders the array and the visual children
 * the same way and renumbers the affected slots. CheckVariant passes one chosen slot to every slot
 * for comparison, and GetExportSceneData builds three quoted rows from the visible slots' button
 * contents.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telririx.Common.MiniSceneIF;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Controls.MsuMiniSceneLowKeySatPanel
{
    /// <summary>
    /// MsuMiniSceneLowKeySatPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuMiniSceneLowKeySatPanelControl : UserControl, IMiniScenePanel
    {
        public MiniSceneId PanelId
        {
            get { return MiniSceneId.PI_SCENE_LOW_KEY_SATURATION; }
        }

        /// <summary>
        /// Number of slots in use; only values from 0 to 32 are stored.
        /// </summary>
        private int m_sceneCount = 0;


        public int SceneCount
        {
            get { return m_sceneCount; }
            set
            {
                // Out-of-range values are ignored, leaving the count and visibility unchanged.
                if( 0<= value && value <= (int)SettingLimit.SL_MAX_SCENE_COUNT )
                {
                    m_sceneCount = value;
                    // Visibility follows array position, not SceneNo; after moves these stay in
                    // step because MoveControl renumbers by position.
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

        /// <summary>
        /// Position i holds the control currently numbered i + 1; the constructor fills every
        /// entry.
        /// </summary>
        IMiniScene[] m_controls = new IMiniScene[(int)SettingLimit.SL_MAX_SCENE_COUNT];

        public MsuMiniSceneLowKeySatPanelControl()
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

            // Numbers start at 1, so Scene1 gets SceneNo 1.
            for (int i = 0; i < m_controls.Count(); i++)
            {
                // シーンNoをセット
                m_controls[i].SceneNo = i + 1;
            }


        }


        /// <summary>
        /// Returns three rows, each a quoted label followed by one quoted value per visible slot.
        /// For example, with SceneCount 2, row 1 is the quoted range label, then a comma and the
        /// first slot's quoted Range content, then a comma and the second slot's.
        /// </summary>
        public string[] GetExportSceneData()
        {
            string[] ret = new string[3];

            ret[0] = "\"Low Key Satuartion\"";
            ret[1] = "\"Low Key Satuartion Range\"";
            ret[2] = "\"Low Key Satuartion\"";
            // Only the first SceneCount slots in current order are exported, so hidden slots never
            // appear.
            for( int i=0;i<SceneCount;i++)
            {
                ret[0] += string.Format(",\"{0}\"", ((MsuMiniSceneLowKeySat.MsuMiniSceneLowKeySatControl)m_controls[i]).LowKeySatbtn.Content);
                ret[1] += string.Format(",\"{0}\"", ((MsuMiniSceneLowKeySat.MsuMiniSceneLowKeySatControl)m_controls[i]).Range.Content);
                ret[2] += string.Format(",\"{0}\"", ((MsuMiniSceneLowKeySat.MsuMiniSceneLowKeySatControl)m_controls[i]).LowKeySat.Content);
            }


            return ret;
        }


        #region IMiniScenePanel メンバ

        /// <summary>
        /// scn_no is 1-based; anything outside 1..32 yields null.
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
        /// Unlike GetControl, from and to are 0-based positions; returns false for out-of-range or
        /// equal positions.
        /// </summary>
        public bool MoveControl(int from, int to)
        {
            if (0 <= from && from < m_controls.Length && 0 <= to && to < m_controls.Length && from != to)
            {
                if (from < to)
                {
                    IMiniScene sceneTmp = m_controls[from];
                    // Moving forward, for example from 1 to 3, shifts entries 2 and 3 down to 1
                    // and 2, and the saved control goes to 3. Array.Copy handles the overlapping
                    // ranges correctly.
                    Array.Copy(m_controls, from + 1, m_controls, from, to - from);
                    m_controls[to] = sceneTmp;
                    // Only positions between from and to change, so only those get new numbers,
                    // here 2 through 4.
                    for (int i = from; i <= to; i++)
                    {
                        m_controls[i].SceneNo = i + 1;
                    }
                }
                else
                {
                    IMiniScene sceneTmp = m_controls[from];
                    // Moving backward shifts entries to..from-1 up by one before placing the saved
                    // control at to.
                    Array.Copy(m_controls, to, m_controls, to + 1, from - to);
                    m_controls[to] = sceneTmp;
                    for (int i = to; i <= from; i++)
                    {
                        m_controls[i].SceneNo = i + 1;
                    }
                }

                // The visual children get the same move, so the on-screen order matches the array
                // and SceneCount hides the right controls.
                UIElementCollection childs = this.spScn.Children;
                UIElement element = childs[from];
                childs.RemoveAt(from);
                childs.Insert(to, element);

                return true;
            }
            return false;

        }


        #endregion

        #region IMiniScenePanel メンバ


        /// <summary>
        /// scn_no is 1-based; outside 1..Length, null is passed to every slot as the reference.
        /// </summary>
        public void CheckVariant(int scn_no)
        {
            IMiniScene varientControl = null;
            if (0 < scn_no && scn_no <= m_controls.Length)
            {
                varientControl = m_controls[scn_no - 1];
            }
            foreach (IMiniScene scene in m_controls)
            {
                if (scene != null)
                {
                    scene.CheckVariant(varientControl);
                }
            }
        }
        #endregion


    }


}
