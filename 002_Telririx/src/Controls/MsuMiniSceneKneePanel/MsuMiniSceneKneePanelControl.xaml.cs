/*
 * Manages a fixed set of 32 knee-scene entries declared in the XAML and kept in an array in
 * display order, so that array index i is always the entry at position i in the StackPanel.
 * SceneCount shows the first N entries and hides the rest. MoveControl reorders the array and the
 * panel's children in step and renumbers the entries it shifted. CheckVariant hands one chosen
 * entry to every entry for comparison. GetExportSceneData builds one comma-separated row per knee
 * field from the visible entries, in their current order.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Telririx.Common.MiniSceneIF;
using Telririx.Controls.MsuMiniSceneKnee;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Controls.MsuMiniSceneKneePanel
{
    /// <summary>
    /// MsuMiniSceneKneePanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuMiniSceneKneePanelControl : UserControl, IMiniScenePanel
    {
        public MsuMiniSceneKneePanelControl()
        {
            // The named Scene fields are only set by InitializeComponent, so this call must come
            // before they are copied into the array.
            InitializeComponent();

            // The array is filled in the same order as the XAML children, which MoveControl relies
            // on to map an array index to a child of spScn.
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

            for (int i = 0; i < m_controls.Count(); ++i )
            {
                // SceneNo is 1-based, so index 0 gets 1 and index 31 gets 32.
                m_controls[i].SceneNo = i+1;
            }
        }

        /// <summary>
        /// Holds the entries in display order, where SceneNo is always index + 1.
        /// </summary>
        IMiniScene[] m_controls = new IMiniScene[(int)SettingLimit.SL_MAX_SCENE_COUNT];

        public MiniSceneId PanelId
        {
            get { return MiniSceneId.PI_SCENE_KNEE; }
        }

        public int SceneCount
        {
            get { return m_sceneCount; }
            set
            {
                // A value outside 0..32 is ignored, leaving the count and the visibility
                // unchanged. A value of 0 hides every entry.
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
        int m_sceneCount;


        public IMiniScene GetControl(int scn_no)
        {
            // scn_no is 1-based and is not checked against SceneCount, so hidden entries are
            // returned too.
            if (1 <= scn_no && scn_no <= (int)SettingLimit.SL_MAX_SCENE_COUNT)
            {
                return m_controls[scn_no - 1];
            }
            else
            {
                return null;
            }
        }


        public bool MoveControl(int from, int to)
        {
            // from and to are 0-based indices, unlike the 1-based numbers in GetControl. Equal or
            // out-of-range indices return false and change nothing.
            if (0 <= from && from < m_controls.Length && 0 <= to && to < m_controls.Length && from != to)
            {
                if (from < to)
                {
                    IMiniScene control_from = m_controls[from];
                    // This shifts the entries after from down by one. For example, with from=1 and
                    // to=3, the entries at 2 and 3 move to 1 and 2, and the saved entry goes to 3.
                    // The loop below then renumbers indices 1..3 as SceneNo 2..4.
                    Array.Copy(m_controls, from + 1, m_controls, from, to - from);
                    m_controls[to] = control_from;

                    for (int i = from; i <= to; ++i)
                    {
                        m_controls[i].SceneNo = i + 1;
                    }
                }
                else
                {
                    IMiniScene control_from = m_controls[from];
                    // This shifts the block from to through from-1 up by one. Array.Copy handles
                    // the overlapping ranges as if the source had been copied first, so no entry
                    // is overwritten before it is moved.
                    Array.Copy(m_controls, to, m_controls, to + 1, from - to);
                    m_controls[to] = control_from;

                    for (int i = to; i <= from; ++i)
                    {
                        m_controls[i].SceneNo = i + 1;
                    }
                }

                UIElementCollection col = spScn.Children;
                // The panel's children get the same move. Removing at from and inserting at to
                // leaves the child at index to, which keeps the visual order in line with
                // m_controls.
                UIElement ui_from = col[from];
                col.RemoveAt(from);
                col.Insert(to, ui_from);
                return true;
            }
            else
            {
                return false;
            }
        }


        public void CheckVariant(int scn_no)
        {
            IMiniScene variant_control = null;
            // scn_no is 1-based. A number out of range leaves variant_control null, and that null
            // is still passed to every entry.
            if (0 < scn_no && scn_no <= m_controls.Length)
            {
                variant_control = m_controls[scn_no - 1];
            }

            foreach(IMiniScene control in m_controls)
            {
                if (control != null)
                {
                    control.CheckVariant(variant_control);
                }
            }
        }

        public string[] GetExportSceneData()
        {
            // Each row starts with a quoted header cell and gets one quoted cell per entry.
            var col = new string[14];
            col[0] = @"""Knee""";
            col[1] = @"""Knee Point Master""";
            col[2] = @"""Knee Point R""";
            col[3] = @"""Knee Point G""";
            col[4] = @"""Knee Point B""";
            col[5] = @"""Knee Slope Master""";
            col[6] = @"""Knee Slope R""";
            col[7] = @"""Knee Slope G""";
            col[8] = @"""Knee Slope B""";
            col[9] = @"""Knee Auto Knee""";
            col[10] = @"""Knee Auto Knee Point Limit""";
            col[11] = @"""Knee Auto Knee Auto Slope""";
            col[12] = @"""Knee Soft Knee""";
            col[13] = @"""Knee Soft Knee Radius""";

            // Only the first SceneCount entries are exported, in display order, and each is cast
            // to MsuMiniSceneKneeControl. With SceneCount 2, a row reads "Knee","x","y". With
            // SceneCount 0, each row holds only its header.
            for (int i = 0; i < this.SceneCount; ++i)
            {
                    col[0] += string.Format(@",""{0}""", ((MsuMiniSceneKneeControl)m_controls[i]).KneeOff.Content);
                    col[1] += string.Format(@",""{0}""", ((MsuMiniSceneKneeControl)m_controls[i]).MasterPoint.Content);
                    col[2] += string.Format(@",""{0}""", ((MsuMiniSceneKneeControl)m_controls[i]).RPoint.Content);
                    col[3] += string.Format(@",""{0}""", ((MsuMiniSceneKneeControl)m_controls[i]).GPoint.Content);
                    col[4] += string.Format(@",""{0}""", ((MsuMiniSceneKneeControl)m_controls[i]).BPoint.Content);
                    col[5] += string.Format(@",""{0}""", ((MsuMiniSceneKneeControl)m_controls[i]).MasterSlope.Content);
                    col[6] += string.Format(@",""{0}""", ((MsuMiniSceneKneeControl)m_controls[i]).RSlope.Content);
                    col[7] += string.Format(@",""{0}""", ((MsuMiniSceneKneeControl)m_controls[i]).GSlope.Content);
                    col[8] += string.Format(@",""{0}""", ((MsuMiniSceneKneeControl)m_controls[i]).BSlope.Content);
                    col[9] += string.Format(@",""{0}""", ((MsuMiniSceneKneeControl)m_controls[i]).AutoKnee.Content);
                    col[10] += string.Format(@",""{0}""", ((MsuMiniSceneKneeControl)m_controls[i]).PointLimit.Content);
                    col[11] += string.Format(@",""{0}""", ((MsuMiniSceneKneeControl)m_controls[i]).AutoSlope.Content);
                    col[12] += string.Format(@",""{0}""", ((MsuMiniSceneKneeControl)m_controls[i]).SoftKnee.Content);
                    col[13] += string.Format(@",""{0}""", ((MsuMiniSceneKneeControl)m_controls[i]).SoftKneeRadius.Content);
            }
            return col;
        }
    }
}
