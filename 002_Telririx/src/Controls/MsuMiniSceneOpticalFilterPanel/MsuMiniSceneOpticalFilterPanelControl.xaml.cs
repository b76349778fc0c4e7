/*
 * Keeps a fixed table of 32 scene controls, in the same order as the children of the stack panel,
 * and shows only the first SceneCount of them. Each slot's SceneNo is kept equal to its index plus
 * one: the constructor sets it, and a move renumbers the slots it shifts. A move reorders the
 * table and the panel's children the same way, so what is on screen matches the table. A
 * comparison hands one chosen scene, or null, to every slot, and the export reads the three filter
 * labels of each visible slot into three rows.
 */
using Telririx.Common.MiniSceneIF;
using System;
using System.Linq;
using System.Windows.Controls;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Controls.MsuMiniSceneOpticalFilterPanel
{
    /// <summary>
    /// Interaction logic for MsuMiniSceneOpticalFilterPanelControl.xaml
    /// </summary>
    public partial class MsuMiniSceneOpticalFilterPanelControl : UserControl, IMiniScenePanel
    {
        /// <summary>
        /// The table size, the visibility loop and every range check depend on this count.
        /// </summary>
        private const int MAX_SCENE = (int)SettingLimit.SL_MAX_SCENE_COUNT;

        private int m_sceneCount = 0;
        /// <summary>
        /// Slot i holds the control shown at position i of spScn, and its SceneNo is i + 1.
        /// </summary>
        private IMiniScene[] m_controls = new IMiniScene[MAX_SCENE];
        public MiniSceneId PanelId { get { return MiniSceneId.PI_SCENE_OPTICAL_FILTER; } }

        public int SceneCount
        {
            get { return m_sceneCount; }
            set
            {
                // A value outside 0 to 32 is ignored, so the count and visibility stay as they
                // were. For example, 5 shows slots 0 to 4 and hides slots 5 to 31.
                if ( (0 <= value) && (value <= MAX_SCENE) )
                {
                    m_sceneCount = value;

                    for ( int i = 0; i < MAX_SCENE; i++ )
                    {
                        if ( i < m_sceneCount )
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
        /// scn_no is one-based, so 1 returns slot 0 and 32 returns slot 31. Any other number
        /// returns null.
        /// </summary>
        public IMiniScene GetControl(int scn_no)
        {
            if ( (1 <= scn_no) && (scn_no <= MAX_SCENE) )
            {
                return m_controls[scn_no - 1];
            }

            return null;
        }

        /// <summary>
        /// from and to are zero-based indices, unlike the scene numbers used by GetControl and
        /// CheckVariant.
        /// </summary>
        public bool MoveControl(int from, int to)
        {
            if ( (0 <= from) && (from < m_controls.Length) && (0 <= to) && (to < m_controls.Length) && (from != to) )
            {
                if ( from < to )
                    {
                        var temp_control = m_controls[from];
                        // Moving forward with from=2 and to=5 copies slots 3 to 5 down into 2 to
                        // 4, and the saved control then goes to slot 5.
                        Array.Copy(m_controls, from + 1, m_controls, from, to - from);
                        m_controls[to] = temp_control;
                        
                        // Only the slots between from and to change position, so only they are
                        // renumbered.
                        for ( int i = from; i <= to; i++ )
                        {
                            m_controls[i].SceneNo = i + 1;
                        }
                    }
                    else
                    {
                        var temp_control = m_controls[from];
                        // Moving backward with from=5 and to=2 shifts slots 2 to 4 up into 3 to 5.
                        // Array.Copy handles the overlapping ranges, and the saved control then
                        // goes to slot 2.
                        Array.Copy(m_controls, to, m_controls, to + 1, from - to);
                        m_controls[to] = temp_control;
                        
                        for ( int i = to; i <= from; i++ )
                        {
                            m_controls[i].SceneNo = i + 1;
                        }
                    }

                    // The panel's children are moved the same way, so the on-screen order keeps
                    // matching the table indices.
                    UIElementCollection children = this.spScn.Children;
                    var target = children[from];
                    children.RemoveAt(from);
                    children.Insert(to, target);
                
                    return true;
            }

            return false;
        }

        public void CheckVariant(int scn_no)
        {
            IMiniScene chk_scene = null;
            // An out-of-range number leaves chk_scene null, and null is still passed to every
            // slot.
            if ( (0 < scn_no) && (scn_no <= m_controls.Length) )
            {
                chk_scene = m_controls[scn_no - 1];
            }

            foreach ( var item in m_controls )
            {
                if ( item != null )
                {
                    item.CheckVariant(chk_scene);
                }
            }
        }

        public MsuMiniSceneOpticalFilterPanelControl()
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


            // Numbering starts at 1 so it matches the one-based scn_no used by GetControl.
            for ( int i = 0; i < m_controls.Count(); i++ )
            {
                m_controls[i].SceneNo = i + 1;
            }
        }

        public string[] GetExportSceneData()
        {
            // Builds one row per filter: a quoted label, then one quoted value for each visible
            // slot. With two scenes, the ND row looks like "Optical Filter ND","a","b".
            string[] result = new string[3];

            result[0] = "\"Optical Filter ND\"";
            result[1] = "\"Optical Filter CC\"";
            result[2] = "\"Optical Filter 5600K\"";

            for (int i = 0 ; i < SceneCount; i++)
            {
                // The cast to the concrete control holds because the constructor fills every slot
                // from the XAML controls of that type, and moves only reorder those same objects.
                result[0] += string.Format(",\"{0}\"", ((Telririx.Controls.MsuMiniSceneOpticalFilter.MsuMiniSceneOpticalFilterControl)m_controls[i]).FilterND.Content);
                result[1] += string.Format(",\"{0}\"", ((Telririx.Controls.MsuMiniSceneOpticalFilter.MsuMiniSceneOpticalFilterControl)m_controls[i]).FilterCC.Content);
                result[2] += string.Format(",\"{0}\"", ((Telririx.Controls.MsuMiniSceneOpticalFilter.MsuMiniSceneOpticalFilterControl)m_controls[i]).Filter5600k.Content);
            }

            return result;
        }
    }
}
