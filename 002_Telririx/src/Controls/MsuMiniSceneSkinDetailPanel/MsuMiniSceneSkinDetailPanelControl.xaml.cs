/*
 * Keeps the 32 scene editors declared in the stack in an array whose order always matches the
 * stack's children, so index i is scene number i+1 and the i-th child on screen. SceneCount shows
 * the first N editors and hides the rest, and GetControl maps a 1-based scene number to its
 * editor. MoveControl shifts the array, renumbers the range it touched and moves the same child in
 * the stack, keeping both orders aligned. CheckVariant hands one chosen scene to every editor, and
 * GetExportSceneData builds one CSV row per setting with a column for each visible scene. The
 * constructor fills the array, so it must run before any of these.
 */
using System;
using System.Linq;
using Telririx.Common.MiniSceneIF;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Controls.MsuMiniSceneSkinDetailPanel
{
    /// <summary>
    /// MiniSkinDetail mini画面パネルControl
    /// </summary>
    public partial class MsuMiniSceneSkinDetailPanelControl : System.Windows.Controls.UserControl, IMiniScenePanel
    {
        /// <summary>
        /// The constructor fills all 32 slots; SceneCount, MoveControl and the export read entries
        /// without a null check, while CheckVariant skips null ones.
        /// </summary>
        private IMiniScene[] m_controls = new IMiniScene[(int)SettingLimit.SL_MAX_SCENE_COUNT];
        /// <summary>
        /// Number of leading scenes that are shown and exported; it is changed only through
        /// SceneCount, so it stays within 0..32.
        /// </summary>
        private int m_sceneCount;

        /// <summary>
        /// 画面IDを返す
        /// </summary>
        public MiniSceneId PanelId { get { return MiniSceneId.PI_SCENE_SKIN_DETAIL; } }

        /// <summary>
        /// シーン数を返す
        /// </summary>
        public int SceneCount
        {
            get { return m_sceneCount; }
            set
            {
                // A value outside 0..32 is ignored, and the count and visibility stay as they
                // were.
                if (value < 0 || (int)SettingLimit.SL_MAX_SCENE_COUNT < value)
                    return;
                m_sceneCount = value;
                // Every slot is visited, so scenes shown by an earlier, larger count are hidden
                // again; for example, a count of 3 shows indices 0-2 and hides 3-31.
                for (int i = 0; i < (int)SettingLimit.SL_MAX_SCENE_COUNT; i++)
                {
                    if (i < m_sceneCount)
                        m_controls[i].Visible = true;
                    else
                        m_controls[i].Visible = false;
                }
            }
        }

        /// <summary>
        /// シーンのIMiniSceneインターフェースを返す
        /// </summary>
        public IMiniScene GetControl(int scn_no)
        {
            // Scene numbers are 1-based here, so 0 or 33 returns null instead of reading outside
            // the array.
            if (scn_no < 1 || (int)SettingLimit.SL_MAX_SCENE_COUNT < scn_no)
                return null;
            return m_controls[scn_no - 1];
        }

        /// <summary>
        /// シーンの移動
        /// </summary>
        /// <param name="from">移動前シーンインデックス(0～31)</param>
        /// <param name="to">移動後シーンインデックス(0～31)</param>
        /// <returns>指定が正しくなければfalseを返す</returns>
        public bool MoveControl(int from, int to)
        {
            // from and to are 0-based array indices, unlike the 1-based scene numbers used by
            // GetControl.
            if (from < 0 || m_controls.Length <= from)
                return false;

            if (to < 0 || m_controls.Length <= to)
                return false;

            // A move to the same index changes nothing and returns false, as an out-of-range index
            // does.
            if (from == to)
                return false;

            if (from < to)
            {
                // 下に移動
                var move_ctrl = m_controls[from];
                // With from=1 and to=4, entries 2..4 slide up to 1..3, and the saved editor then
                // goes to index 4.
                Array.Copy(m_controls, from + 1, m_controls, from, (to - from));
                m_controls[to] = move_ctrl;
                // シーン番号の再指定
                for (int i = from; i <= to; i++)
                {
                    // Only indices from..to changed places, so only those scenes get new numbers.
                    m_controls[i].SceneNo = i + 1;
                }
            }
            else
            {
                // 上に移動
                var move_ctrl = m_controls[from];
                // With from=4 and to=1, entries 1..3 slide down to 2..4, and the saved editor then
                // goes to index 1.
                Array.Copy(m_controls, to, m_controls, to + 1, (from - to));
                m_controls[to] = move_ctrl;
                // シーン番号の再指定
                for (int i = to; i <= from; i++)
                {
                    m_controls[i].SceneNo = i + 1;
                }
            }

            // The stack is reordered the same way so the display keeps matching the array: with
            // children a,b,c,d,e, from=1 and to=4, removing b gives a,c,d,e, and inserting it at 4
            // gives a,c,d,e,b, which is the array's new order.
            var control_array = spScn.Children;
            var mv_ctrl = control_array[from];
            control_array.RemoveAt(from);

            // 追加する
            control_array.Insert(to, mv_ctrl);

            return true; ;
        }

        /// <summary>
        /// 自分自身の設定からバリアントが一致するかを返す
        /// </summary>
        /// <param name="scn_no"></param>
        public void CheckVariant(int scn_no)
        {
            IMiniScene ctrl = null;
            // A number outside 1..32 leaves the reference null, and that null is still passed to
            // every editor.
            if (0 < scn_no && scn_no <= m_controls.Length)
                ctrl = m_controls[scn_no - 1];
            // Every filled slot is checked, hidden scenes included, and the chosen scene is also
            // given itself.
            foreach (var ctl in m_controls)
            {
                if (ctl != null)
                    ctl.CheckVariant(ctrl);
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MsuMiniSceneSkinDetailPanelControl()
        {
            // InitializeComponent must run first so that the named Scene fields are set.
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

            // Numbering follows array position, so scene n starts as the n-th child in the stack.
            for (int i = 0; i < m_controls.Count(); i++)
            {
                m_controls[i].SceneNo = i + 1;
            }
        }

        /// <summary>
        /// Returns 16 rows, each made of its quoted header followed by one quoted value per visible
        /// scene in current order; with SceneCount 0 only the headers remain.
        /// </summary>
        public string[] GetExportSceneData()
        {
            // The order of these headers decides which setting each row index receives in the loop
            // below.
            string[] result = new string[16] {
                "\"Skin Detail\"", "\"Skin Detail 1\"", "\"Skin Detail 1 Level\"",
                "\"Skin Detail 1 Phase\"", "\"Skin Detail 1 Width\"", "\"Skin Detail 1 Saturation\"",
                "\"Skin Detail 2\"", "\"Skin Detail 2 Level\"", "\"Skin Detail 2 Phase\"",
                "\"Skin Detail 2 Width\"", "\"Skin Detail 2 Saturation\"",
                "\"Skin Detail 3\"", "\"Skin Detail 3 Level\"", "\"Skin Detail 3 Phase\"",
                "\"Skin Detail 3 Width\"", "\"Skin Detail 3 Saturation\"",};
            // Only the first SceneCount entries, which are the visible ones, are exported, so a
            // moved scene is written at its new position.
            for (int i = 0; i < this.SceneCount; i++)
            {
                // The cast requires every exported slot to be a MsuMiniSceneSkinDetailControl, and
                // each value is the string form of a named element's Content, wrapped in quotes.
                result[0] += string.Format(",\"{0}\"", ((MsuMiniSceneSkinDetail.MsuMiniSceneSkinDetailControl)this.m_controls[i]).SkinDetail.Content);
                result[1] += string.Format(",\"{0}\"", ((MsuMiniSceneSkinDetail.MsuMiniSceneSkinDetailControl)this.m_controls[i]).SkinDetail1.Content);
                result[2] += string.Format(",\"{0}\"", ((MsuMiniSceneSkinDetail.MsuMiniSceneSkinDetailControl)this.m_controls[i]).Level1.Content);
                result[3] += string.Format(",\"{0}\"", ((MsuMiniSceneSkinDetail.MsuMiniSceneSkinDetailControl)this.m_controls[i]).Phase1.Content);
                result[4] += string.Format(",\"{0}\"", ((MsuMiniSceneSkinDetail.MsuMiniSceneSkinDetailControl)this.m_controls[i]).Width1.Content);
                result[5] += string.Format(",\"{0}\"", ((MsuMiniSceneSkinDetail.MsuMiniSceneSkinDetailControl)this.m_controls[i]).Saturation1.Content);
                result[6] += string.Format(",\"{0}\"", ((MsuMiniSceneSkinDetail.MsuMiniSceneSkinDetailControl)this.m_controls[i]).SkinDetail2.Content);
                result[7] += string.Format(",\"{0}\"", ((MsuMiniSceneSkinDetail.MsuMiniSceneSkinDetailControl)this.m_controls[i]).Level2.Content);
                result[8] += string.Format(",\"{0}\"", ((MsuMiniSceneSkinDetail.MsuMiniSceneSkinDetailControl)this.m_controls[i]).Phase2.Content);
                result[9] += string.Format(",\"{0}\"", ((MsuMiniSceneSkinDetail.MsuMiniSceneSkinDetailControl)this.m_controls[i]).Width2.Content);
                result[10] += string.Format(",\"{0}\"", ((MsuMiniSceneSkinDetail.MsuMiniSceneSkinDetailControl)this.m_controls[i]).Saturation2.Content);
                result[11] += string.Format(",\"{0}\"", ((MsuMiniSceneSkinDetail.MsuMiniSceneSkinDetailControl)this.m_controls[i]).SkinDetail3.Content);
                result[12] += string.Format(",\"{0}\"", ((MsuMiniSceneSkinDetail.MsuMiniSceneSkinDetailControl)this.m_controls[i]).Level3.Content);
                result[13] += string.Format(",\"{0}\"", ((MsuMiniSceneSkinDetail.MsuMiniSceneSkinDetailControl)this.m_controls[i]).Phase3.Content);
                result[14] += string.Format(",\"{0}\"", ((MsuMiniSceneSkinDetail.MsuMiniSceneSkinDetailControl)this.m_controls[i]).Width3.Content);
                result[15] += string.Format(",\"{0}\"", ((MsuMiniSceneSkinDetail.MsuMiniSceneSkinDetailControl)this.m_controls[i]).Saturation3.Content);
            }
            return result;
        }
    }
}
