/*
 * Manages 32 fixed SD gamma scene controls declared in the markup, keeping them in an array whose
 * index order mirrors the order of the horizontal stack panel's children. The constructor fills
 * the array in markup order and numbers each slot 1 to 32, after which SceneCount flags the first
 * N slots visible and the rest hidden. MoveControl shifts the array entries and the panel children
 * together and renumbers the affected range, so the two orderings stay in step. CheckVariant hands
 * one chosen scene to every slot, and GetExportSceneData reads the visible slots' labels into two
 * quoted rows.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Telririx.Controls.MsuMiniSceneSDGamma;
using Telririx.Common.MiniSceneIF;
using System.Windows.Media.Animation;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Controls.MsuMiniSceneSDGammaPanel
{
    /// <summary>
    /// MsuMiniSceneSDGammaPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuMiniSceneSDGammaPanelControl : UserControl,
                                                        IMiniScenePanel
    {
        /// <summary>
        /// Fixed at 32 entries; after any move, index i holds the slot numbered i + 1.
        /// </summary>
        private IMiniScene[] m_controls = new IMiniScene[(int)SettingLimit.SL_MAX_SCENE_COUNT];
        private int m_sceneCount;
        
        public MiniSceneId PanelId
        {
            get { return MiniSceneId.PI_SCENE_SD_GAMMA; }
        }
        public int SceneCount
        {
            get
            {
                return m_sceneCount;
            }
            set
            {
                // Values outside 0 to 32 are ignored, leaving both the count and every slot's
                // visibility unchanged.
                if (0 <= value && value <= (int)SettingLimit.SL_MAX_SCENE_COUNT)
                {
                    m_sceneCount = value;

                    // SDGammaパネル数を制御する
                    for (int ii = 0; ii < (int)SettingLimit.SL_MAX_SCENE_COUNT; ++ii)
                    {
                        if (ii < m_sceneCount)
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
        /// Takes a one-based scene number, so 0 or anything above 32 returns null.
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
        /// Unlike GetControl, this takes zero-based positions; out-of-range or equal positions
        /// return false and change nothing.
        /// </summary>
        public bool MoveControl(int from, int to)
        {
            if (0 <= from && from < m_controls.Length
             && 0 <= to && to < m_controls.Length
             && from != to)
            {
                UIElement to_remove;

                if (from < to)
                {
                    var from_control = m_controls[from];
                    // Moving forward, e.g. from 1 to 3, shifts entries 2 and 3 down to 1 and 2,
                    // puts the moved control at 3, and renumbers positions 1 to 3 as scenes 2 to
                    // 4.
                    Array.Copy(m_controls, from + 1, m_controls, from, to - from);
                    m_controls[to] = from_control;
                
                    for (int ii = from; ii <= to; ++ii)
                    {
                        m_controls[ii].SceneNo = ii + 1;
                    }
                }
                else
                {
                    var to_control = m_controls[from];
                    // Moving back, e.g. from 3 to 1, shifts entries 1 and 2 up to 2 and 3 and puts
                    // the moved control at 1.
                    Array.Copy(m_controls, to, m_controls, to + 1, from - to);
                    m_controls[to] = to_control;
                
                    for (int ii = to; ii <= from; ++ii)
                    {
                        m_controls[ii].SceneNo = ii + 1;
                    }
                }

                // Removing at from and inserting at to leaves the moved child at index to in both
                // directions, matching the array order.
                var children = spScn.Children;
                to_remove = children[from];
                children.RemoveAt(from);
                children.Insert(to, to_remove);
                
                return true;
            }
            return false;
        }

        public void CheckVariant(int scn_no)
        {
            IMiniScene target = null;

            // A number outside 1 to 32 leaves target null, and that null is still passed to every
            // slot.
            if (0 < scn_no && scn_no <= m_controls.Length)
            {
                target = m_controls[scn_no - 1];
            }

            foreach (var ctrl in m_controls)
            {
                if (ctrl != null)
                {
                    ctrl.CheckVariant(target);
                }
            }
        }

        public MsuMiniSceneSDGammaPanelControl()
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
            // シーン番号を付加
            for (int ii = 0; ii < m_controls.Count<IMiniScene>(); ++ii)
            {
                m_controls[ii].SceneNo = ii + 1;
            }
        }

        /// <summary>
        /// Row 0 collects each visible slot's SDGammaOff label and row 1 its SDGamma label, each
        /// after the quoted panel name; with SceneCount 2 a row reads "SD Gamma","a","b".
        /// </summary>
        public string[] GetExportSceneData()
        {
            string[] names = new string[2];
            names[0] = "\"SD Gamma\"";          // パネル名(OFFON)
            names[1] = "\"SD Gamma\"";          // パネル名(ONOFF)

            for (int ii = 0; ii < SceneCount; ++ii)
            {
                names[0] += string.Format(",\"{0}\"", (m_controls[ii] as MsuMiniSceneSDGammaControl).SDGammaOff.Content);
                names[1] += string.Format(",\"{0}\"", (m_controls[ii] as MsuMiniSceneSDGammaControl).SDGamma.Content);
            }
            return names;
        }
    }
}
