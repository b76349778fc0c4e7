/*
 * Keeps 32 scene entry controls, declared in order in the markup inside one stack panel, and an
 * array that mirrors the panel's order. The constructor fills the array from the named entries and
 * numbers them from 1. Initialize hands every entry the same Cnalib object and controller object,
 * and SceneCount shows only the leading entries of the array. MoveControl reorders the array and
 * the panel together and renumbers the entries that shifted, so the array index, the panel
 * position and SceneNo minus one stay in step.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telririx.Common.CnaClassLibrary;
using Telririx.Controls.MsuSceneChildrenPanel;

namespace Telririx.Controls.MsuScenePanel
{
    /// <summary>
    /// MsuScenePanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuScenePanelControl : UserControl
    {
        /// <summary>
        /// CnaClassLibrary.cna インスタンスを保持します。
        /// </summary>
        private Cnalib m_cna;

        /// <summary>
        /// CnaClassLibrary.msu インスタンスを保持します。
        /// </summary>
        private Object m_msu;

        /// <summary>
        /// シーン数を保持します。
        /// </summary>
        private int m_sceneCount;

        /// <summary>
        /// 各シーンのコントロールを保持します。
        /// </summary>
        public MsuSceneChildrenPanelControl[] m_controls = new MsuSceneChildrenPanelControl[32];

        /// <summary>
        /// シーン数
        /// </summary>
        public int SceneCount
        {
            get
            {
                return m_sceneCount;
            }
            set
            {
                // Values outside 0 to 32 are dropped without error, leaving the old count and
                // visibility unchanged; 0 sets Visible false on every entry.
                if (0 <= value && value <= m_controls.Count())
                {
                    m_sceneCount = value;
                    // The count applies to array positions, so after a MoveControl it shows
                    // whichever entries now sit first; for example, a count of 3 shows indexes 0
                    // to 2.
                    for (int c = 0; c < m_controls.Count(); c++)
                    {
                        if (c < m_sceneCount)
                        {
                            m_controls[c].Visible = true;
                        }
                        else
                        {
                            m_controls[c].Visible = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 指定したシーンのコントロールを返します。
        /// </summary>
        /// <param name="scn_no">シーン番号</param>
        public MsuSceneChildrenPanelControl GetControl(int scn_no)
        {
            // Scene numbers are 1-based here, unlike the 0-based indexes of MoveControl: scn_no 1
            // returns index 0, and 0 or 33 returns null.
            if (1 <= scn_no && scn_no <= m_controls.Count())
            {
                return m_controls[scn_no - 1];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// コントロールを移動します。
        /// </summary>
        /// <param name="from">変更前</param>
        /// <param name="to">変更後</param>
        /// <returns>実行結果</returns>
        public bool MoveControl(int from, int to)
        {
            // from and to are 0-based array indexes; values out of range, or equal to each other,
            // return false and change nothing.
            if (0 <= from && from < m_controls.Length)
            {
                if (0 <= to && to < m_controls.Length)
                {
                    if (from != to)
                    {
                        if (from < to)
                        {
                            MsuSceneChildrenPanelControl buf = m_controls[from];
                            // Shifts the entries after from down one slot; for from 1 and to 3,
                            // indexes 2 and 3 move to 1 and 2, and the saved entry goes to 3.
                            // Array.Copy handles the overlapping source and destination.
                            Array.Copy(m_controls, from + 1, m_controls, from, to - from );
                            m_controls[to] = buf;
                            // Only indexes from from to to have changed, so only they are
                            // renumbered; in the example they get SceneNo 2 to 4.
                            for (int c = from; c <= to; c++)
                            {
                                m_controls[c].SceneNo = c + 1;
                            }
                        }
                        else //(from > to)
                        {
                            MsuSceneChildrenPanelControl buf = m_controls[from];
                            // Shifts entries up one slot; for from 3 and to 1, indexes 1 and 2
                            // move to 2 and 3, and the saved entry lands at 1.
                            Array.Copy(m_controls, to, m_controls, to + 1, from - to);
                            m_controls[to] = buf;
                            for (int c = to; c <= from; c++)
                            {
                                m_controls[c].SceneNo = c + 1;
                            }
                        }

                        // The panel children are moved the same way so the shown order keeps
                        // matching the array; after RemoveAt, inserting at to puts the element
                        // exactly at index to.
                        UIElementCollection uis = this.spScn.Children;
                        UIElement buf2 = uis[from];
                        uis.RemoveAt(from);
                        uis.Insert(to, buf2);
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// MsuScenePanelControl クラスのインスタンスを初期化します。
        /// </summary>
        public MsuScenePanelControl()
        {
            // Must run first, because it is what sets the Scene1 to Scene32 fields read below.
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

            // Numbering starts at 1 to match GetControl; the constructor sets no visibility, which
            // changes only when SceneCount is assigned.
            for (int c = 0; c < m_controls.Count(); c++)
            {
                m_controls[c].SceneNo = c + 1;
            }
        }

        /// <summary>
        /// 指定したプロパティとグループを作成し、cna および msu との関連付けを行います。
        /// </summary>
        /// <param name="cna">Cnalib オブジェクト</param>
        /// <param name="msu">msuControlクラスあるいはmsuBlyClassｸﾗｽﾚｲﾔ</param>
        public void Initialize(Cnalib cna, Object msu)
        {
            m_cna = cna;
            m_msu = msu;
 
            // Reordering keeps the same entry objects, so these references need not be passed
            // again after a MoveControl.
            foreach ( MsuSceneChildrenPanelControl control in m_controls )
            {
                if (control != null)
                {
                    control.Cna = m_cna;
                    control.Msu = m_msu;
                }
            }
        }
    }
}
