/*
 * Keeps the 32 scene controls from the XAML in an array whose order always mirrors the StackPanel
 * children, with each control's SceneNo equal to its array index plus one. SceneCount shows the
 * first N scenes and hides the rest. MoveControl reorders the array and the visual children in the
 * same way, so both stay aligned. CheckVariant sends one chosen control to every scene. Export
 * reads only the first SceneCount scenes in their current order.
 */
using Telririx.Common.MiniSceneIF;
using Telririx.Controls.MsuMiniSceneKneeSat;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Controls.MsuMiniSceneKneeSatPanel
{
    /// <summary>
    /// MsuMiniSceneKneeSatPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuMiniSceneKneeSatPanelControl : UserControl, IMiniScenePanel
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MsuMiniSceneKneeSatPanelControl()
        {
            InitializeComponent();
            // Slots are filled in XAML order, so index i matches spScn.Children[i], which
            // MoveControl relies on.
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
            for (int i = 0; i < m_controls.Count(); i++)
            {
                m_controls[i].SceneNo = i + 1;
            }
        }

        /// <summary>
        /// シーン数取得/設定
        /// </summary>
        public int SceneCount
        {
            get
            {
                return m_sceneCount;
            }
            set
            {
                // Values outside 0 to 32 are ignored, so the previous count and visibility stay as
                // they were.
                if (0 <= value && value <= (int)SettingLimit.SL_MAX_SCENE_COUNT)
                {
                    m_sceneCount = value;
                    // For example, with the value 3, indices 0 to 2 are shown and 3 to 31 are
                    // hidden.
                    for (int i = 0; i < (int)SettingLimit.SL_MAX_SCENE_COUNT; i++)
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

        /// <summary>
        /// シーン数
        /// </summary>
        int m_sceneCount;

        /// <summary>
        /// 保持シーンパネル
        /// </summary>
        IMiniScene[] m_controls = new IMiniScene[(int)SettingLimit.SL_MAX_SCENE_COUNT];

        /// <summary>
        /// シーン番号に対応した制御取得
        /// </summary>
        /// <param name="scn_no"></param>
        /// <returns></returns>
        public IMiniScene GetControl(int scn_no)
        {
            // scn_no is 1-based here, so 0 or 33 returns null.
            if (1 <= scn_no && scn_no <= (int)SettingLimit.SL_MAX_SCENE_COUNT)
            {
                return m_controls[scn_no - 1];
            }
            return null;
        }

        /// <summary>
        /// シーン順番入替
        /// </summary>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <returns></returns>
        public bool MoveControl(int from, int to)
        {
            bool isUpdate = false;
            // from and to are 0-based indices, unlike the scene numbers GetControl takes. Equal or
            // out-of-range indices return false and change nothing.
            if (0 <= from && from < m_controls.Length
                && 0 <= to && to < m_controls.Length
                && from != to)
            {
                //制御配列変更
                if (from < to)
                {
                    // Moving down shifts the scenes in between up by one. With from=1 and to=3,
                    // [A,B,C,D] becomes [A,C,D,B], and SceneNo is renumbered to 2, 3 and 4 for
                    // slots 1 to 3.
                    IMiniScene control = m_controls[from];
                    Array.Copy(m_controls, from + 1, m_controls, from, to - from);
                    m_controls[to] = control;
                    for (int i = from; i <= to; i++)
                    {
                        m_controls[i].SceneNo = i + 1;
                    }
                }
                else
                {
                    IMiniScene control = m_controls[from];
                    // Moving up shifts the scenes in between down by one. With from=3 and to=1,
                    // [A,B,C,D] becomes [A,D,B,C]. Array.Copy copes with the overlapping source
                    // and target.
                    Array.Copy(m_controls, to, m_controls, to + 1, from - to);
                    m_controls[to] = control;
                    for (int i = to; i <= from; i++)
                    {
                        m_controls[i].SceneNo = i + 1;
                    }
                }
                //シーンパネル変更
                UIElementCollection RowPanels = spScn.Children;
                // Removing at from and then inserting at to gives the same shift as the array, so
                // the visual order keeps matching m_controls.
                UIElement control2 = RowPanels[from];
                RowPanels.RemoveAt(from);
                RowPanels.Insert(to, control2);
                isUpdate = true;
            }
            return isUpdate;
        }

        /// <summary>
        /// Variantチェック
        /// </summary>
        /// <param name="scn_no"></param>
        public void CheckVariant(int scn_no)
        {
            IMiniScene selectControl = null;
            // A scene number out of range leaves selectControl null, and null is then passed to
            // every scene.
            if (0 < scn_no && scn_no <= m_controls.Length)
            {
                selectControl = m_controls[scn_no - 1];
            }
            foreach (IMiniScene control in m_controls)
            {
                if (control != null)
                {
                    control.CheckVariant(selectControl);
                }
            }
        }

        /// <summary>
        /// 出力用操作データ取得
        /// </summary>
        /// <returns></returns>
        public string[] GetExportSceneData()
        {
            // Row 0 collects the KneeSatbtn contents and row 1 the KneeSat contents. Each row
            // starts with the label, then has one quoted field per visible scene. With SceneCount
            // 2, a row reads "Knee Saturation","x","y".
            string[] contents = new string[2];
            contents[0] = "\"Knee Saturation\"";
            contents[1] = "\"Knee Saturation\"";

            for (int i = 0; i < this.SceneCount; i++)
            {
                // The cast holds because every slot is filled from the XAML controls, and moves
                // only reorder those same objects.
                contents[0] += string.Format(",\"{0}\"", ((MsuMiniSceneKneeSatControl)m_controls[i]).KneeSatbtn.Content);
                contents[1] += string.Format(",\"{0}\"", ((MsuMiniSceneKneeSatControl)m_controls[i]).KneeSat.Content);
            }
            return contents;
        }
        /// <summary>
        /// A fixed identifier for the knee saturation panel, whatever the scene count or order.
        /// </summary>
        public MiniSceneId PanelId
        {
            get { return MiniSceneId.PI_SCENE_KNEE_SATURATION; }
        }
    }
}
