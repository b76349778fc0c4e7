/*
 * Gives the panel's 32 scene controls one shared, position-based order, keeping the array and the
 * StackPanel's children at the same index for the same control. SceneCount shows the first N
 * controls and hides the rest. MoveControl shifts a control to a new slot in both the array and
 * the visual list, then renumbers the shifted range. CheckVariant hands the chosen scene to every
 * control, and the export reads the visible controls in their current order into five quoted
 * comma-separated rows.
 */
namespace Telririx.Controls.MsuMiniSceneGammaTablePanel
{
    using System;
    using System.Linq;

    using System.Windows;
    using System.Windows.Controls;

    using Telririx.Common.MiniSceneIF;
    using Telririx.Common.CnaClassLibrary;

    /// <summary>
    /// MsuMiniSceneGammaTablePanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuMiniSceneGammaTablePanelControl : UserControl, IMiniScenePanel
    {
        public MsuMiniSceneGammaTablePanelControl()
        {
            InitializeComponent();

            // Array order must match the XAML child order, because MoveControl uses the same index
            // for both.
            this.m_controls[0] = Scene1;
            this.m_controls[1] = Scene2;
            this.m_controls[2] = Scene3;
            this.m_controls[3] = Scene4;
            this.m_controls[4] = Scene5;
            this.m_controls[5] = Scene6;
            this.m_controls[6] = Scene7;
            this.m_controls[7] = Scene8;
            this.m_controls[8] = Scene9;
            this.m_controls[9] = Scene10;
            this.m_controls[10] = Scene11;
            this.m_controls[11] = Scene12;
            this.m_controls[12] = Scene13;
            this.m_controls[13] = Scene14;
            this.m_controls[14] = Scene15;
            this.m_controls[15] = Scene16;
            this.m_controls[16] = Scene17;
            this.m_controls[17] = Scene18;
            this.m_controls[18] = Scene19;
            this.m_controls[19] = Scene20;
            this.m_controls[20] = Scene21;
            this.m_controls[21] = Scene22;
            this.m_controls[22] = Scene23;
            this.m_controls[23] = Scene24;
            this.m_controls[24] = Scene25;
            this.m_controls[25] = Scene26;
            this.m_controls[26] = Scene27;
            this.m_controls[27] = Scene28;
            this.m_controls[28] = Scene29;
            this.m_controls[29] = Scene30;
            this.m_controls[30] = Scene31;
            this.m_controls[31] = Scene32;

            // SceneNo is 1-based, so array slot i holds scene i + 1.
            for (int i = 0; i < this.m_controls.Count(); i++)
            {
                this.m_controls[i].SceneNo = i + 1;
            }
        }

        /// <summary>
        /// Index i is always scene i + 1 and the i-th child of spScn; MoveControl keeps this in
        /// step.
        /// </summary>
        private IMiniScene[] m_controls = new IMiniScene[(int)SettingLimit.SL_MAX_SCENE_COUNT];

        #region public Properites

        public MiniSceneId PanelId
        {
            get { return MiniSceneId.PI_SCENE_GAMMA_TABLE; }
        }

        private int m_sceneCount;
        public int SceneCount
        {
            get { return m_sceneCount; }
            set
            {
                // Values outside 0..32 are ignored and the count stays as it was; 0 hides every
                // scene.
                if (0 <= value && value <= (int)SettingLimit.SL_MAX_SCENE_COUNT)
                {
                    m_sceneCount = value;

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

        #endregion

        #region public Methods

        /// <summary>
        /// scn_no is 1-based here; anything outside 1..32 returns null.
        /// </summary>
        public IMiniScene GetControl(int scn_no)
        {
            if (1 <= scn_no && scn_no <= (int)SettingLimit.SL_MAX_SCENE_COUNT)
            {
                return m_controls[scn_no - 1];
            }

            return null;
        }

        /// <summary>
        /// from and to are 0-based array indexes, unlike GetControl; if either is out of range or
        /// they are equal, it returns false and nothing moves.
        /// </summary>
        public bool MoveControl(int from, int to)
        {
            if ((0 <= from && from < m_controls.Length) &&
                (0 <= to && to < m_controls.Length) &&
                (from != to))
            {
                if (from < to)
                {
                    IMiniScene scene = m_controls[from];
                    // For from=1, to=4, slots 2..4 shift down into 1..3 and the moved scene lands
                    // in 4; only slots 1..4 change, so only their SceneNo values (2..5) are
                    // rewritten.
                    Array.Copy(m_controls, from + 1, m_controls, from, to - from);
                    m_controls[to] = scene;

                    for (int i = from; i <= to; i++)
                    {
                        m_controls[i].SceneNo = i + 1;
                    }
                }
                else
                {
                    IMiniScene scene = m_controls[from];
                    // For from=4, to=1, slots 1..3 shift up into 2..4; Array.Copy handles the
                    // overlapping source and target within one array correctly.
                    Array.Copy(m_controls, to, m_controls, to + 1, from - to);
                    m_controls[to] = scene;

                    for (int i = to; i <= from; i++)
                    {
                        m_controls[i].SceneNo = i + 1;
                    }
                }

                // The same move is applied to the visual children, so the display order keeps
                // matching the array.
                UIElementCollection col = this.spScn.Children;
                UIElement element = col[from];
                col.RemoveAt(from);
                col.Insert(to, element);

                return true;
            }

            return false;
        }

        public void CheckVariant(int scn_no)
        {
            IMiniScene vari = null;

            // scn_no is 1-based; out of range leaves vari null, and that null is still passed to
            // every scene.
            if (0 < scn_no && scn_no <= m_controls.Length)
            {
                vari = m_controls[scn_no - 1];
            }

            foreach (IMiniScene scene in m_controls)
            {
                if (scene != null)
                {
                    scene.CheckVariant(vari);
                }
            }
        }

        public String[] GetExportSceneData()
        {
            // Each row starts with a quoted label, and every visible scene adds one quoted column;
            // with SceneCount 2, row 1 becomes the Standard label followed by two quoted Standard
            // values.
            String[] sceneData = new String[5];

            sceneData[0] = "\"Gamma Table Gamma Type\"";
            sceneData[1] = "\"Gamma Table Standard\"";
            sceneData[2] = "\"Gamma Table Hyper\"";
            sceneData[3] = "\"Gamma Table Special\"";
            sceneData[4] = "\"Gamma Table User\"";

            // Only the first SceneCount slots are exported, in their current moved order, so
            // hidden scenes are left out.
            for (int i = 0; i < this.SceneCount; i++)
            {
                // The cast holds because the constructor fills every slot with one of the XAML
                // gamma-table controls.
                var control = (Controls.MsuMiniSceneGammaTable.MsuMiniSceneGammaTableControl)this.m_controls[i];

                sceneData[0] += String.Format(",\"{0}\"", control.GammaType.Content);
                sceneData[1] += String.Format(",\"{0}\"", control.Standard.Content);
                sceneData[2] += String.Format(",\"{0}\"", control.Hyper.Content);
                sceneData[3] += String.Format(",\"{0}\"", control.Special.Content);
                sceneData[4] += String.Format(",\"{0}\"", control.User.Content);
            }

            return sceneData;
        }
        #endregion
    }
}
