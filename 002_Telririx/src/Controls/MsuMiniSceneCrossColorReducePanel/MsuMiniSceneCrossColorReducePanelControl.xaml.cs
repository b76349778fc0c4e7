/*
 * Holds 32 cross color reduction scene controls in one stack panel and keeps an array of them in
 * the same order as the panel's children, so that array index i is the scene numbered i + 1.
 * SceneCount decides how many leading scenes are shown and exported. MoveControl reorders the
 * array and the panel together and renumbers the scenes it shifted. CheckVariant hands one chosen
 * scene to every scene so they can compare against it. GetExportSceneData builds three quoted
 * comma-separated rows from the shown scenes.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using Telririx.Common.MiniSceneIF;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Controls.MsuMiniSceneCrossColorReducePanel
{
    /// <summary>
    /// MsuMiniSceneCrossColorReducePanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuMiniSceneCrossColorReducePanelControl : UserControl, IMiniScenePanel
    {
        /// <summary>
        /// Starts at 0 because the constructor never sets SceneCount, so until it is set no scene
        /// is treated as shown and the export rows hold only their labels.
        /// </summary>
        private int m_sceneCount;
        /// <summary>
        /// Filled in the constructor from the named XAML controls, so no entry is null afterwards.
        /// </summary>
        private IMiniScene[] m_controls = new IMiniScene[(int)SettingLimit.SL_MAX_SCENE_COUNT];

        public MiniSceneId PanelId
        {
            get { return MiniSceneId.PI_SCENE_SD_CROSS_COLOR_REDUCE; }
        }

        public int SceneCount
        {
            get { return m_sceneCount; }
            set
            {
                // A value outside 0..32 is ignored, leaving the previous count and visibility
                // unchanged.
                if (value >= 0 && value <= (int)SettingLimit.SL_MAX_SCENE_COUNT)
                {
                    m_sceneCount = value;
                    for (int ii = 0; ii < System.Linq.Enumerable.Count(m_controls); ii++)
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
        /// Takes a 1-based scene number and returns null for anything outside 1..32.
        /// </summary>
        public IMiniScene GetControl(int scn_no)
        {
            if (scn_no >= 1 && scn_no <= (int)SettingLimit.SL_MAX_SCENE_COUNT)
                return m_controls[scn_no - 1];
            else
                return null;
        }

        public bool MoveControl(int from, int to)
        {
            // Unlike GetControl, from and to are 0-based array positions; returns false when they
            // are equal or out of range.
            if (from >= 0 && from < m_controls.Length &&
                to >= 0 && to < m_controls.Length &&
                from != to)
            {
                UIElement ui;
                if (from < to)
                {
                    IMiniScene ms = m_controls[from];
                    // Moving down, for example from 1 to 3: the entries at 2 and 3 shift up into 1
                    // and 2, the moved scene lands at 3, and positions 1..3 are renumbered as
                    // scenes 2..4.
                    Array.Copy(m_controls, from + 1, m_controls, from, to - from);
                    m_controls[to] = ms;
                    for (int ii = from; ii <= to; ii++)
                    {
                        m_controls[ii].SceneNo = ii + 1;
                    }
                }
                else
                {
                    IMiniScene ms = m_controls[from];
                    // Moving up, for example from 3 to 1: the entries at 1 and 2 shift down into 2
                    // and 3, the moved scene lands at 1, and only positions 1..3 are renumbered.
                    Array.Copy(m_controls, to, m_controls, to + 1, from - to);
                    m_controls[to] = ms;
                    for (int ii = to; ii <= from; ii++)
                    {
                        m_controls[ii].SceneNo = ii + 1;
                    }
                }

                UIElementCollection col = spScn.Children;
                // The panel children are moved with the same remove-then-insert shape, so their
                // order stays equal to the array order that export and numbering rely on.
                ui = col[from];
                col.RemoveAt(from);
                col.Insert(to, ui);
                return true;
            }
            return false;
        }

        public void CheckVariant(int scn_no)
        {
            IMiniScene mse_scn = null;
            // A scene number outside the array leaves the reference null, and null is then passed
            // to every scene.
            if (scn_no > 0 && scn_no <= m_controls.Length)
            {
                mse_scn = m_controls[scn_no - 1];
            }
            foreach (IMiniScene mse in m_controls)
            {
                if (mse != null)
                {
                    mse.CheckVariant(mse_scn);
                }
            }
        }

        public MsuMiniSceneCrossColorReducePanelControl()
        {
            // The named scene fields are assigned only inside InitializeComponent, so the array
            // must be filled after this call.
            InitializeComponent();
            // 生成した個々のコントロールを配列にも設定しておく
            this.m_controls[0] = this.Scene1;
            this.m_controls[1] = this.Scene2;
            this.m_controls[2] = this.Scene3;
            this.m_controls[3] = this.Scene4;
            this.m_controls[4] = this.Scene5;
            this.m_controls[5] = this.Scene6;
            this.m_controls[6] = this.Scene7;
            this.m_controls[7] = this.Scene8;
            this.m_controls[8] = this.Scene9;
            this.m_controls[9] = this.Scene10;
            this.m_controls[10] = this.Scene11;
            this.m_controls[11] = this.Scene12;
            this.m_controls[12] = this.Scene13;
            this.m_controls[13] = this.Scene14;
            this.m_controls[14] = this.Scene15;
            this.m_controls[15] = this.Scene16;
            this.m_controls[16] = this.Scene17;
            this.m_controls[17] = this.Scene18;
            this.m_controls[18] = this.Scene19;
            this.m_controls[19] = this.Scene20;
            this.m_controls[20] = this.Scene21;
            this.m_controls[21] = this.Scene22;
            this.m_controls[22] = this.Scene23;
            this.m_controls[23] = this.Scene24;
            this.m_controls[24] = this.Scene25;
            this.m_controls[25] = this.Scene26;
            this.m_controls[26] = this.Scene27;
            this.m_controls[27] = this.Scene28;
            this.m_controls[28] = this.Scene29;
            this.m_controls[29] = this.Scene30;
            this.m_controls[30] = this.Scene31;
            this.m_controls[31] = this.Scene32;

            // Initial scene numbers follow array position, so the first child is scene 1.
            for (int ii = 0; ii < System.Linq.Enumerable.Count(m_controls); ii++)
            {
                this.m_controls[ii].SceneNo = ii + 1;
            }
        }

        public string[] GetExportSceneData()
        {
            // Row 0 holds the reduction value, row 1 the level and row 2 the coring, each starting
            // with its quoted label. With SceneCount 2, row 0 becomes the label followed by two
            // quoted cells, one per scene in current array order.
            string[] ret_val = new string[3];

            ret_val[0] = "\"Cross Color Reduction\"";
            ret_val[1] = "\"Cross Color Reduction Level\"";
            ret_val[2] = "\"Cross Color Reduction Coring\"";
            for (int ii = 0; ii < this.SceneCount; ii++)
            {
                // Cross Color Reduction
                ret_val[0] += string.Format(",\"{0}\"", (m_controls[ii] as MsuMiniSceneCrossColorReduce.MsuMiniSceneCrossColorReduceControl).CCReduce.Content);

                // Level
                ret_val[1] += string.Format(",\"{0}\"", (m_controls[ii] as MsuMiniSceneCrossColorReduce.MsuMiniSceneCrossColorReduceControl).Level.Content);

                // Coring
                ret_val[2] += string.Format(",\"{0}\"", (m_controls[ii] as MsuMiniSceneCrossColorReduce.MsuMiniSceneCrossColorReduceControl).Coring.Content);
            }
            return ret_val;
        }
    }
}
