/*
 * Keeps the 32 scene controls from the markup in an array whose order is the scene order, and
 * numbers each control from its position. SceneCount shows the first N controls and hides the
 * rest. GetControl looks a control up by its 1-based scene number. MoveControl moves a control to
 * another 0-based position in both the array and the panel's children, so the two stay in step,
 * and renumbers every scene in between. CheckVariant gives the control of a chosen scene to every
 * control as the reference to check against.
 */
using Telririx.Common.MiniSceneIF;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Controls.MsuMiniSceneWhiteClipPanel
{
    /// <summary>
    /// MsuMiniSceneWhiteClipPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuMiniSceneWhiteClipPanelControl : UserControl, IMiniScenePanel
    {
        /// <summary>
        /// Index i holds the control for scene i + 1, and MoveControl keeps this order equal to the
        /// order of spScn's children.
        /// </summary>
        private IMiniScene[] m_controls = new IMiniScene[(int)SettingLimit.SL_MAX_SCENE_COUNT];

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MsuMiniSceneWhiteClipPanelControl()
        {
            InitializeComponent();

            // Lists the named controls in markup order, so each array position matches its
            // position in the stack.
            IMiniScene[] scenes = new IMiniScene[]
            {
                Scene1, Scene2, Scene3, Scene4, Scene5, Scene6, Scene7, Scene8,
                Scene9, Scene10, Scene11, Scene12, Scene13, Scene14, Scene15, Scene16,
                Scene17, Scene18, Scene19, Scene20, Scene21, Scene22, Scene23, Scene24,
                Scene25, Scene26, Scene27, Scene28, Scene29, Scene30, Scene31, Scene32,
            };
            scenes.CopyTo(m_controls, 0);

            // Gives the scenes their starting numbers 1 to 32 from their positions.
            for (int i = 0; i < m_controls.Count(); i++)
            {
                m_controls[i].SceneNo = i + 1;
            }
        }

        /// <summary>PanelId</summary>
        public MiniSceneId PanelId
        {
            get { return MiniSceneId.PI_SCENE_WHITE_CLIP; }
        }
        private int m_sceneCount;
        /// <summary>シーン数</summary>
        public int SceneCount
        {
            get { return m_sceneCount; }
            set
            {
                // A value outside 0..32 is ignored and leaves the count and visibility as they
                // were; 0 hides every scene.
                if (value < 0 || value > (int)SettingLimit.SL_MAX_SCENE_COUNT) return;
                m_sceneCount = value;
                for (int i = 0; i < (int)SettingLimit.SL_MAX_SCENE_COUNT; i++)
                {
                    m_controls[i].Visible =
                        (i < m_sceneCount) ? true : false;
                }
            }
        }

        /// <summary>
        /// ミニシーンコントロール取得
        /// </summary>
        /// <param name="scn_no">シーンNo</param>
        /// <returns>ミニシーンコントロール</returns>
        public IMiniScene GetControl(int scn_no)
        {
            // Scene numbers here are 1-based, and any number outside 1..32 returns null.
            if (scn_no < 1 || scn_no > (int)SettingLimit.SL_MAX_SCENE_COUNT) { return null; }
            return m_controls[scn_no - 1];
        }

        /// <summary>
        /// シーン移動
        /// </summary>
        /// <param name="from">移動元</param>
        /// <param name="to">移動先</param>
        /// <returns>true;正常/false;エラー</returns>
        public bool MoveControl(int from, int to)
        {
            // Unlike GetControl, from and to are 0-based positions. An out-of-range position or
            // from equal to to returns false and changes nothing.
            if (from < 0 || from >= m_controls.Length ||
                to < 0 || to >= m_controls.Length ||
                from == to) return false;

            // For example, with from = 1 and to = 3, positions 2..3 slide down to 1..2, the moved
            // control lands at 3, and positions 1..3 are renumbered as scenes 2..4.
            if (from < to)
            {
                IMiniScene tmp = m_controls[from];
                Array.Copy(m_controls,
                            from + 1,
                            m_controls,
                            from,
                            to - from);
                m_controls[to] = tmp;
                for (int i = from; i <= to; i++)
                {
                    m_controls[i].SceneNo = i + 1;
                }
            }
            else
            {
                // For example, with from = 3 and to = 1, positions 1..2 slide up to 2..3, the
                // moved control goes to 1, and positions 1..3 are renumbered as scenes 2..4.
                IMiniScene tmp = m_controls[from];
                Array.Copy(m_controls,
                            to,
                            m_controls,
                            to + 1,
                            from - to);
                m_controls[to] = tmp;
                for (int i = to; i <= from; i++)
                {
                    m_controls[i].SceneNo = i + 1;
                }
            }

            // Makes the same move on the displayed children. This needs spScn to hold only the
            // scene controls, in array order; otherwise the display and the numbering drift apart.
            UIElementCollection col = this.spScn.Children;
            UIElement element = col[from];
            col.RemoveAt(from);
            col.Insert(to, element);

            return true;
        }

        /// <summary>
        /// バリアント更新チェック
        /// </summary>
        /// <param name="scn_no">シーンNo</param>
        public void CheckVariant(int scn_no)
        {
            // A number outside 1..32 leaves scene null, so every control runs its check with no
            // reference scene.
            IMiniScene scene = null;
            if (0 < scn_no && scn_no <= m_controls.Length)
            {
                scene = m_controls[scn_no - 1];
            }
            foreach (var item in m_controls)
            {
                if (item != null) { item.CheckVariant(scene); }
            }
            return;
        }
    }
}
