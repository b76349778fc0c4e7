/*
 * Keeps 32 auto iris scene columns in a fixed array whose order always matches the child order of
 * the stack panel, so array index i is scene number i + 1 and the i-th column on screen. The
 * constructor fills the array from the named markup elements and numbers them, and SceneCount then
 * shows the first N columns and hides the rest. MoveControl shifts the array entries and the panel
 * children together and renumbers the span that moved. CheckVariant compares every column with one
 * chosen scene, and GetExportSceneData reads the visible columns into five CSV rows.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Telririx.Common.MiniSceneIF;

namespace Telririx.Controls.MsuMiniSceneAutoIrisPanel
{
    using Telririx.Common.CnaClassLibrary;
    using Telririx.Common.MsuConverter;

    /// <summary>
    /// MsuMiniSceneAutoIrisPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuMiniSceneAutoIrisPanelControl : UserControl, IMiniScenePanel
    {
        /// <summary>
        /// ミニ・シーン・パネルID
        /// </summary>
        public MiniSceneId PanelId
        {
            get { return MiniSceneId.PI_SCENE_AUTO_IRIS; }
        }

        /// <summary>
        /// シーン数
        /// </summary>
        private int m_sceneCount;

        /// <summary>
        /// シーン数
        /// </summary>
        public int SceneCount 
        { 
            get { return m_sceneCount; }
            set 
            {
                // Values outside 0 to 32 are ignored, so the count and visibility stay unchanged;
                // 0 hides every column.
                if (0 <= value && value <= (int)SettingLimit.SL_MAX_SCENE_COUNT)
                {
                    m_sceneCount = value;

                    // All 32 are visited, not just the count, so shrinking the count also hides
                    // columns that were shown before; for example, a value of 5 shows indices 0 to
                    // 4 and hides 5 to 31.
                    for (int i = 0; i < (int)SettingLimit.SL_MAX_SCENE_COUNT; i++)
                    {
                        // シーン数文のコントロールを表示する。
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
        /// ミニ・シーン・パネルが保持しているコントロール
        /// </summary>
                private IMiniScene[] m_controls = new IMiniScene[(int)SettingLimit.SL_MAX_SCENE_COUNT];

        /// <summary>
        /// コントロールを引き抜く(1～32)
        /// </summary>
        public IMiniScene GetControl(int scn_no)
        {
            // scn_no is one-based here, so scene 1 is array index 0.
            if (1 <= scn_no && scn_no <= (int)SettingLimit.SL_MAX_SCENE_COUNT)
            {
                return m_controls[scn_no - 1];
            }

            return null;
        }

        /// <summary>
        /// コントロールを移動する
        /// </summary>
        public bool MoveControl(int from, int to)
        {
            // Unlike GetControl, from and to are zero-based indices; out-of-range or equal values
            // return false and change nothing.
            if (0 <= from && from < m_controls.Length &&
                0 <= to && to < m_controls.Length &&
                from != to)
            {
                // コントロールを入れ替える。
                if (from < to)
                {
                    // Moving forward, with from = 1 and to = 4: keep [1], shift [2..4] down to
                    // [1..3], and put the kept control at [4].
                    IMiniScene scn = m_controls[from];
                    Array.Copy(m_controls, from + 1, m_controls, from, to - from);
                    m_controls[to] = scn;

                    // シーン番号を書き換えて整合を取る。
                    for (int i = from; i <= to; i++)
                    {
                        m_controls[i].SceneNo = i + 1;
                    }
                }
                else
                {
                    // Moving backward, with from = 4 and to = 1: keep [4], shift [1..3] up to
                    // [2..4] (Array.Copy handles the overlapping ranges), and put the kept control
                    // at [1].
                    IMiniScene scn = m_controls[from];
                    Array.Copy(m_controls, to, m_controls, to + 1, from - to);
                    m_controls[to] = scn;

                    // シーン番号を書き換えて整合を取る。
                    for (int i = to; i <= from; i++)
                    {
                        m_controls[i].SceneNo = i + 1;
                    }
                }

                // コントロールの表示順を変更する。
                UIElementCollection uic = this.spScn.Children;
                UIElement elem = uic[from];
                uic.RemoveAt(from);
                uic.Insert(to, elem);
            
                return true;
            }

            return false;
        }

        /// <summary>
        /// のバリアント状態をチェック
        /// </summary>
        public void CheckVariant(int scn_no)
        {
            // An out-of-range scn_no leaves ctrl null, and that null is passed to every scene.
            IMiniScene ctrl = null;
            if (0 < scn_no && scn_no <= m_controls.Length)
            {
                ctrl = m_controls[scn_no - 1];
            }

            // シーンの内容が異なればバリアント状態にする
            foreach (IMiniScene scene in m_controls)
            {
                if (scene != null)
                {
                    scene.CheckVariant(ctrl);
                }
            }
        }

        public MsuMiniSceneAutoIrisPanelControl()
        {
            // InitializeComponent must run first, so that the fields Scene1 to Scene32 exist
            // before the array reads them.
            InitializeComponent();

            //配列中のアドレス順序をツリー上のスタック順序と対応づける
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

            // Scene numbers start at 1 in the initial stack order.
            for (int i = 0; i < m_controls.Count(); i++)
            {
                m_controls[i].SceneNo = i + 1;
            }
        }

        /// <summary>
        /// シーンデータをCSV形式に変換する
        /// </summary>
        public string[] GetExportSceneData()
        {
            // Each row starts with its quoted label, and each scene appends ,"value"; for example,
            // with two scenes the Level row becomes the label followed by ,"a","b".
            string[] sResults = { "\"Auto Iris Settings Auto Iris\"", "\"Auto Iris Settings Level\"", "\"Auto Iris Settings APL\"", "\"Auto Iris Settings Gain\"",
                                   "\"Auto Iris Settings Detect Pattern\""};

            // Only the first SceneCount entries are exported, which are the visible columns in
            // their current order.
            for (int i = 0; i < this.SceneCount; i++)
            {
                sResults[0] += string.Format(",\"{0}\"", ((MsuMiniSceneAutoIris.MsuMiniSceneAutoIrisControl)this.m_controls[i]).AutoIris.Content);
                sResults[1] += string.Format(",\"{0}\"", ((MsuMiniSceneAutoIris.MsuMiniSceneAutoIrisControl)this.m_controls[i]).Level.Content);
                sResults[2] += string.Format(",\"{0}\"", ((MsuMiniSceneAutoIris.MsuMiniSceneAutoIrisControl)this.m_controls[i]).APL.Content);
                sResults[3] += string.Format(",\"{0}\"", ((MsuMiniSceneAutoIris.MsuMiniSceneAutoIrisControl)this.m_controls[i]).Gain.Content);
                // DetectPattern text is used as it is when it is a string. Otherwise the byte
                // stored in its Tag is converted to pattern text.
                if(((MsuMiniSceneAutoIris.MsuMiniSceneAutoIrisControl)this.m_controls[i]).DetectPattern.Content.GetType() == (typeof(string))){
                    sResults[4] += string.Format(",\"{0}\"", ((MsuMiniSceneAutoIris.MsuMiniSceneAutoIrisControl)this.m_controls[i]).DetectPattern.Content);
                }
                else{
                    // The cast from Tag succeeds only if Tag holds a boxed byte.
                    CnaByteValueToAutoIrisWindowPatternConverter pwc = new CnaByteValueToAutoIrisWindowPatternConverter();
                    sResults[4] += string.Format(",\"{0}\"", pwc.Convert(
                        new CnaByteValue { m_valid = true, m_value = (byte)((MsuMiniSceneAutoIris.MsuMiniSceneAutoIrisControl)this.m_controls[i]).DetectPattern.Tag },
                        null, null, null));
                }
            }

            return sResults;
        }
    }
}
