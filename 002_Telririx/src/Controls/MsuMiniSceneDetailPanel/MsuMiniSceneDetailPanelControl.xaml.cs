/*
 * Holds the 32 scene detail controls declared in the XAML stack panel in an array whose order
 * always matches the panel's children, so the entry at index i is shown at position i and carries
 * scene number i + 1. SceneCount shows the first that many entries and hides the rest. MoveControl
 * shifts one entry in both the array and the panel, then renumbers the span it crossed.
 * CheckVariant hands every entry the chosen scene to compare against, and GetExportSceneData reads
 * the visible scenes in their current order into one quoted, comma-separated row per setting.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telririx.Controls.MsuMiniSceneDetail;
using Telririx.Common.MiniSceneIF;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Controls.MsuMiniSceneDetailPanel
{
    /// <summary>
    /// MsuMiniSceneDetailPanelControl
    /// </summary>
    public partial class MsuMiniSceneDetailPanelControl : UserControl, IMiniScenePanel
    {
        public MiniSceneId PanelId { get { return MiniSceneId.PI_SCENE_DETAIL; } }

        public int SceneCount
        {
            set
            {
                // Values outside 0 to 32 are ignored, so the count and every visibility flag stay
                // as they were.
                if (0 <= value && value <= (int)SettingLimit.SL_MAX_SCENE_COUNT)
                {
                    m_sceneCount = value;

                    // Every slot is rewritten, so shrinking the count from 10 to 4 hides positions
                    // 5 through 10 and keeps 1 through 4 shown.
                    for (var i = 0; i < (int)SettingLimit.SL_MAX_SCENE_COUNT; ++i)
                    {
                        if (i < m_sceneCount)
                            m_controls[i].Visible = true;
                        else
                            m_controls[i].Visible = false;
                    }
                }
            }
            get { return m_sceneCount; }
        }

        public IMiniScene GetControl(int scn_no)
        {
            // Scene numbers are 1-based here, so 1 maps to index 0 and 32 to index 31; any other
            // number yields null.
            if ((1 <= scn_no) && (scn_no <= (int)SettingLimit.SL_MAX_SCENE_COUNT))
                return m_controls[scn_no - 1];
            return null;
        }

        /// <summary>
        /// Unlike GetControl, from and to are 0-based positions. Equal or out-of-range positions
        /// return false and leave both the array and the panel untouched.
        /// </summary>
        public bool MoveControl(int from, int to)
        {
            if (0 <= from && from < m_controls.Length && 0 <= to && to < m_controls.Length && from != to)
            {
                if (from < to)
                {
                    var orgItem = m_controls[from];
                    // Moving down, for example from 1 to 3: the entries at 2 and 3 shift to 1 and
                    // 2, the moved entry lands at 3, and scene numbers 2 to 4 are rewritten.
                    // Array.Copy handles the overlapping source and destination ranges correctly.
                    Array.Copy(m_controls, from + 1, m_controls, from, to - from);
                    m_controls[to] = orgItem;

                    for (int i = from; i <= to; ++i)
                        m_controls[i].SceneNo = i + 1;
                }
                else
                {
                    var orgItem = m_controls[from];
                    // Moving up, for example from 3 to 1: the entries at 1 and 2 shift to 2 and 3
                    // before the moved entry lands at 1.
                    Array.Copy(m_controls, to, m_controls, to + 1, from - to);
                    m_controls[to] = orgItem;

                    for (int i = to; i <= from; ++i)
                        m_controls[i].SceneNo = i + 1;
                }

                // The panel children are moved the same way, so the on-screen order stays equal to
                // the array order that renumbering and export depend on.
                var orgUi = spScn.Children[from];
                spScn.Children.RemoveAt(from);
                spScn.Children.Insert(to, orgUi);

                return true;
            }
            return false;
        }

        public void CheckVariant(int scn_no)
        {
            // An out-of-range scene number leaves this null, and null is still passed to every
            // control.
            IMiniScene chk_ctrl = null;
            if (0 < scn_no && scn_no <= m_controls.Length)
                chk_ctrl = m_controls[scn_no - 1];

            foreach (var ctrl in m_controls)
                if (ctrl != null)
                    ctrl.CheckVariant(chk_ctrl);
        }

        #region ---- private ----
        int m_sceneCount;
        IMiniScene[] m_controls = new IMiniScene[(int)SettingLimit.SL_MAX_SCENE_COUNT];
        #endregion

        /// <summary>
        /// 初期化
        /// </summary>
        public MsuMiniSceneDetailPanelControl()
        {
            // This must run before the array is filled, because it creates Scene1 to Scene32 from
            // the XAML.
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

            // Scene numbers start as position + 1. SceneCount stays 0 until it is set.
            for (var i = 0; i < m_controls.Count(); ++i)
                m_controls[i].SceneNo = i + 1;
        }

        #region ---- public ----
        public string[] GetExportSceneData()
        {
            // Each row starts with a quoted label and gains one quoted field per visible scene.
            // For example, two scenes give "Detail Level","a","b".
            var scene_value = new String[13];
            scene_value[ 0] = "\"Detail\"";
            scene_value[ 1] = "\"Detail Level\"";
            scene_value[ 2] = "\"Detail Limiter\"";
            scene_value[ 3] = "\"Detail White Limiter\"";
            scene_value[ 4] = "\"Detail Black Limiter\"";
            scene_value[ 5] = "\"Detail Crispening\"";
            scene_value[ 6] = "\"Detail Level Depend\"";
            scene_value[ 7] = "\"Detail Level Depend\"";
            scene_value[ 8] = "\"Detail H/V Ratio\"";
            scene_value[ 9] = "\"Detail Frequency\"";
            scene_value[10] = "\"Detail Mix Ratio\"";
            scene_value[11] = "\"Detail Knee Aperture\"";
            scene_value[12] = "\"Detail Knee Aperture\"";

            // Only the first SceneCount entries are read, in their current order, so a count of 0
            // leaves each row holding just its label.
            for (int s = 0; s < SceneCount; s++)
            {
                // The cast holds because every slot is filled with a MsuMiniSceneDetailControl
                // from the XAML. Each field is the Content of one of that control's elements.
                var ctrl = (MsuMiniSceneDetailControl)m_controls[s];
                scene_value[0] += String.Format(",\"{0}\""  , ctrl.DetailOff      .Content);
                scene_value[1] += String.Format(",\"{0}\""  , ctrl.Level          .Content) ;
                scene_value[2] += String.Format(",\"{0}\""  , ctrl.Limiter        .Content) ;
                scene_value[3] += String.Format(",\"{0}\""  , ctrl.WLimiter       .Content) ;
                scene_value[4] += String.Format(",\"{0}\""  , ctrl.BLimiter       .Content) ;
                scene_value[5] += String.Format(",\"{0}\""  , ctrl.Crispening     .Content) ;
                scene_value[6] += String.Format(",\"{0}\""  , ctrl.LevelDepOff    .Content) ;
                scene_value[7] += String.Format(",\"{0}\""  , ctrl.LevelDep       .Content) ;
                scene_value[8] += String.Format(",\"{0}\""  , ctrl.HVRatio        .Content) ;
                scene_value[9] += String.Format(",\"{0}\""  , ctrl.Frequency      .Content) ;
                scene_value[10] += String.Format(",\"{0}\"" , ctrl.MixRatio       .Content) ;
                scene_value[11] += String.Format(",\"{0}\"" , ctrl.KneeApt        .Content) ;
                scene_value[12] += String.Format(",\"{0}\"" , ctrl.KneeAperture   .Content) ;
            }
            return scene_value;
        }
        #endregion
    }
}
