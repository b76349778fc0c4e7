/*
 * Wraps thirty-two mini scene controls declared in markup in an array whose order mirrors the
 * stack panel's children, so array index i is always the control shown at position i and carries
 * scene number i + 1. The constructor fills and numbers the array. SceneCount hides every entry
 * past the first n, and MoveControl reorders the array and the panel together, renumbering the
 * span it touches. CheckVariant hands one chosen control to every scene, and the export reads
 * labels from the first SceneCount entries in their current order.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Telririx.Common.MiniSceneIF;
using Telririx.Controls.MsuMiniSceneNoiseSup;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Controls.MsuMiniSceneNoiseSupPanel
{
    /// <summary>
    /// MsuMiniSceneNoiseSupPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuMiniSceneNoiseSupPanelControl : UserControl, IMiniScenePanel
    {
        /// <summary>
        ///　シーンコントロールコレクション
        /// </summary>
        private IMiniScene[] m_controls = new IMiniScene[(int)SettingLimit.SL_MAX_SCENE_COUNT];

        /// <summary>
        /// パネルID
        /// </summary>
        public MiniSceneId PanelId { get { return MiniSceneId.PI_SCENE_NOISE_SUPPRESSION; } }
 
        /// <summary>
        /// シーン数
        /// </summary>
        private int m_sceneCount;
        /// <summary>
        /// Values outside 0 to 32 are ignored and the old count stays; for example 5 shows indices
        /// 0 to 4 and hides 5 to 31, while 0 hides all.
        /// </summary>
        public int SceneCount
        {
            get { return m_sceneCount; }
            set
            {
                if (0 <= value && value <= (int)SettingLimit.SL_MAX_SCENE_COUNT)
                {
                    m_sceneCount = value;
                    for (int i = 0; i < (int)SettingLimit.SL_MAX_SCENE_COUNT; i++)
                        m_controls[i].Visible = i < m_sceneCount ? true : false;
                }
            }
        }

        /// <summary>
        /// ミニシーンコントロールの取得
        /// </summary>
        public IMiniScene GetControl(int scn_no)
        {
            // シーン番号は1-32
            if (1 <= scn_no && scn_no <= (int)SettingLimit.SL_MAX_SCENE_COUNT)
                return m_controls[scn_no - 1];
            else
                return null;
        }

        /// <summary>
        /// コントロールの移動
        /// </summary>
        /// <param name="from">移動元（0～）</param>
        /// <param name="to">移動先（0～）</param>
        /// <remarks>
        /// (例)   A,B,C,D,E
        ///      1,2,3,4,5
        ///  (1) Dを2に移動したい
        ///  from = 3(D), to = 1(2)
        ///  ⇒　A,D,B,C,E
        ///      1,2,3,4,5
        ///  (2) Bを4に移動したい
        ///  from = 1(B), to = 3(4)
        ///  ⇒　A,C,D,B,E
        ///      
        /// from, to　は配列のインデックスとして利用するが、
        /// スクリーンNoはコントロールの配列位置に紐づくため、
        /// スクリーンNoは+1する
        /// </remarks>
        public bool MoveControl(int from, int to)
        {
            // Out-of-range or equal indices return false and change nothing.
            if (0 <= from && from < m_controls.Length
            && 0 <= to && to < m_controls.Length
            && from != to)
            {
                // move part
                if (from < to)
                {
                    // Moving forward: Array.Copy behaves as if the source were copied first, so
                    // the overlapping shift is sound; with from 1 and to 3 on A,B,C,D,E, C and D
                    // slide into indices 1 and 2, then B lands at 3, giving A,C,D,B,E.
                    IMiniScene tmp = m_controls[from];
                    Array.Copy(m_controls, from + 1, m_controls, from, to - from);
                    m_controls[to] = tmp;
                    // 移動中のコントロールのスクリーンNoを+1する
                    for (int i = from; i <= to; i++)
                        m_controls[i].SceneNo = i + 1;
                }
                else
                {
                    // Moving backward: with from 3 and to 1, B and C slide into indices 2 and 3
                    // and D lands at 1, giving A,D,B,C,E; only the span from to through from is
                    // renumbered, since nothing outside it changes place.
                    IMiniScene tmp = m_controls[from];
                    Array.Copy(m_controls, to, m_controls, to + 1, from - to);
                    m_controls[to] = tmp;
                    // 相手先のコントロールのスクリーンNoを+1する
                    for (int i = to; i <= from; i++)
                        m_controls[i].SceneNo = i + 1;
                }

                // move visual element
                var list = spScn.Children;
                // get UIElement from list
                UIElement component = list[from];
                // Removing at from and inserting at to reproduces the array's new order, because
                // removal shifts later children exactly as the copy did; this keeps panel position
                // i and array entry i in step, which SceneCount's visibility depends on.
                list.RemoveAt(from);
                list.Insert(to, component);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 指定されたシーン番号以外のシーンのチェックを外す
        /// </summary>
        public void CheckVariant(int scn_no)
        {
            // An out-of-range scene number leaves cmp null, and null is still passed to every
            // scene.
            IMiniScene cmp = null;
            if (0 < scn_no && scn_no <= m_controls.Length)
                cmp = m_controls[scn_no-1];
            foreach (var control in m_controls)
                if (control != null)
                    control.CheckVariant(cmp);
        }

        public MsuMiniSceneNoiseSupPanelControl()
        {
            // Must run first so the named Scene fields exist before they are stored.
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
            // Numbering starts at 1, so Scene1 gets 1.
            for (int i = 0; i < m_controls.Count(); i++)
                m_controls[i].SceneNo = i + 1;
        }

        /// <summary>
        /// 保存シーンデータ取得
        /// </summary>
        public string[] GetExportSceneData()
        {
            // index0:Noise Suppression/index1:Noise Suppression
            string[] s = new string[2];
            // Both rows start with the same quoted label, then each visible scene appends a comma
            // and its quoted text; with SceneCount 2 a row reads "Noise Suppression","x","y".
            s[0] = @"""Noise Suppression""";
            s[1] = @"""Noise Suppression""";

            // ミニシーンの文字列取得
            for (int i = 0; i < this.SceneCount; i++)
            {
                // The cast holds because the constructor only stores MsuMiniSceneNoiseSupControl
                // instances; row 0 takes NoiseSupbtn content and row 1 takes NoiseSup content.
                s[0] += string.Format(@",""{0}""", ((MsuMiniSceneNoiseSupControl)m_controls[i]).NoiseSupbtn.Content);
                s[1] += string.Format(@",""{0}""", ((MsuMiniSceneNoiseSupControl)m_controls[i]).NoiseSup.Content);
            }
            return s;
        }
    }
}
