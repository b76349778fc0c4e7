/*
 * Holds the 32 flare scene entries declared in the XAML stack panel and keeps an array of them in
 * the same order, so array index i is the entry shown at position i, numbered i + 1. SceneCount
 * shows the first entries and hides the rest. MoveControl reorders the array and the panel
 * children together and renumbers the entries that shifted. CheckVariant passes one entry to every
 * entry, and GetExportSceneData reads the five flare labels of the shown entries into CSV rows.
 */
namespace Telririx.Controls.MsuMiniSceneFlarePanel {
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using Telririx.Common.MiniSceneIF;
    using Telririx.Common.CnaClassLibrary;

    /// <summary>
    /// MsuMiniSceneFlarePanelControl.xaml に対する相互作用ロジック
    /// </summary>
    public partial class MsuMiniSceneFlarePanelControl : UserControl, IMiniScenePanel {
        #region インスタンス変数
        /// <summary>
        /// Indexed by display position, not by the XAML name, so after MoveControl m_controls[0]
        /// may hold Scene5. Must stay in the same order as spScn.Children, because MoveControl
        /// moves both by the same indices.
        /// </summary>
        private IMiniScene[] m_controls = new IMiniScene[(int)SettingLimit.SL_MAX_SCENE_COUNT];
        private int m_sceneCount = 0;
        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MsuMiniSceneFlarePanelControl() {
            InitializeComponent();

            m_controls[0] = this.Scene1;
            m_controls[1] = this.Scene2;
            m_controls[2] = this.Scene3;
            m_controls[3] = this.Scene4;
            m_controls[4] = this.Scene5;
            m_controls[5] = this.Scene6;
            m_controls[6] = this.Scene7;
            m_controls[7] = this.Scene8;
            m_controls[8] = this.Scene9;
            m_controls[9] = this.Scene10;
            m_controls[10] = this.Scene11;
            m_controls[11] = this.Scene12;
            m_controls[12] = this.Scene13;
            m_controls[13] = this.Scene14;
            m_controls[14] = this.Scene15;
            m_controls[15] = this.Scene16;
            m_controls[16] = this.Scene17;
            m_controls[17] = this.Scene18;
            m_controls[18] = this.Scene19;
            m_controls[19] = this.Scene20;
            m_controls[20] = this.Scene21;
            m_controls[21] = this.Scene22;
            m_controls[22] = this.Scene23;
            m_controls[23] = this.Scene24;
            m_controls[24] = this.Scene25;
            m_controls[25] = this.Scene26;
            m_controls[26] = this.Scene27;
            m_controls[27] = this.Scene28;
            m_controls[28] = this.Scene29;
            m_controls[29] = this.Scene30;
            m_controls[30] = this.Scene31;
            m_controls[31] = this.Scene32;
            // Numbering is 1-based: index 0 gets SceneNo 1 and index 31 gets SceneNo 32.
            for (int scn = 0; scn < m_controls.Count(); scn++) {
                m_controls[scn].SceneNo = scn + 1;
            }
        }
        #endregion

        #region IMiniScenePanel メンバ
        public MiniSceneId PanelId {
            get { return MiniSceneId.PI_SCENE_FLARE; }
        }

        public int SceneCount {
            get { return m_sceneCount; }
            set {
                // Values outside 0..32 are ignored and leave both the count and the visibility
                // unchanged. A value of 0 hides every entry.
                if ((0 <= value) && (value <= (int)SettingLimit.SL_MAX_SCENE_COUNT)) {
                    m_sceneCount = value;

                    for (int scn = 0; scn < (int)SettingLimit.SL_MAX_SCENE_COUNT; scn++) {
                        if (scn < m_sceneCount) {
                            m_controls[scn].Visible = true;
                        } else {
                            m_controls[scn].Visible = false;
                        }
                    }
                }
            }
        }

        public IMiniScene GetControl(int scn_no) {
            // Takes a 1-based scene number, unlike the 0-based indices of MoveControl.
            // Out-of-range numbers give null.
            if ((1 <= scn_no) && (scn_no <= (int)SettingLimit.SL_MAX_SCENE_COUNT)) {
                return m_controls[scn_no - 1];
            } else {
                return null;
            }
        }

        public bool MoveControl(int from, int to) {
            if (0 <= from && from < m_controls.Length &&
                0 <= to && to < m_controls.Length && from != to) {
                IMiniScene work_conrol;

                if (from < to) {
                    work_conrol = m_controls[from];
                    // Example, moving from 1 to 3: the entries at 2 and 3 shift to 1 and 2, the
                    // moved entry lands at 3, and SceneNo for indices 1..3 becomes 2, 3, 4. Only
                    // this span is renumbered, because entries outside it keep their positions.
                    Array.Copy(m_controls, from + 1, m_controls, from, to - from);
                    m_controls[to] = work_conrol;
                    for (int i = from; i <= to; ++i) {
                        m_controls[i].SceneNo = i + 1;
                    }
                }
                else {
                    work_conrol = m_controls[from];
                    // Shifts the entries at to..from-1 up by one, which frees slot to for the
                    // moved entry.
                    Array.Copy(m_controls, to, m_controls, to + 1, from - to);
                    m_controls[to] = work_conrol;
                    for (int i = to; i <= from; ++i) {
                        m_controls[i].SceneNo = i + 1;
                    }
                }

                var work_StackPanel = this.spScn.Children;
                var work_childControl = work_StackPanel[from];
                // Removing first shifts the later children down by one, so inserting at to puts
                // the child at final position to, matching the array move.
                work_StackPanel.RemoveAt(from);
                work_StackPanel.Insert(to, work_childControl);

                return true;
            }
            return false;
        }

        public void CheckVariant(int scn_no) {
            IMiniScene target_control = null;

            // シーン番号から、コントロールを取得
            if ((0 < scn_no) && (scn_no <= m_controls.Length)) {
                // An out-of-range number leaves target_control null, and that null is still passed
                // to every entry.
                target_control = m_controls[scn_no - 1];
            }

            // リストにあるコントロールすべてに対して、呼び出し元からのシーン変更を通知する
            foreach (IMiniScene control in m_controls) {
                if (null != control) {
                    control.CheckVariant(target_control);
                }
            }
        }
        #endregion

        /// <summary>
        /// CSV出力用の文字列
        /// </summary>
        public string[] GetExportSceneData() {
            // csvのデータ
            var str = new string[5];

            str[0] = "\"Flare\"";
            str[1] = "\"Flare Master\"";
            str[2] = "\"Flare R\"";
            str[3] = "\"Flare G\"";
            str[4] = "\"Flare B\"";

            // Only the first SceneCount entries are exported, in display order. Example: with
            // SceneCount 2 and master labels 10 and 20, str[1] becomes "Flare Master","10","20",
            // with each field in quotes.
            for (int i = 0; i < this.SceneCount; ++i)
            {
                str[0] += String.Format(",\"{0}\"", (m_controls[i] as MsuMiniSceneFlare.MsuMiniSceneFlareControl).FlareOff.Content);
                str[1] += String.Format(",\"{0}\"", (m_controls[i] as MsuMiniSceneFlare.MsuMiniSceneFlareControl).Master.Content);
                str[2] += String.Format(",\"{0}\"", (m_controls[i] as MsuMiniSceneFlare.MsuMiniSceneFlareControl).Red.Content);
                str[3] += String.Format(",\"{0}\"", (m_controls[i] as MsuMiniSceneFlare.MsuMiniSceneFlareControl).Green.Content);
                str[4] += String.Format(",\"{0}\"", (m_controls[i] as MsuMiniSceneFlare.MsuMiniSceneFlareControl).Blue.Content);
            }

            return str;
        }
    }
}
