/*
 * Holds the thirty-two scene controls declared in the XAML in an array whose order always matches
 * the horizontal StackPanel, so array index i is both the on-screen position and scene number i +
 * 1. SceneCount shows the first N slots and hides the rest. MoveControl reorders the array and the
 * visual children in step. CheckVariant passes one chosen scene to every control for comparison,
 * and GetExportSceneData reads the visible scenes in their current order into comma-separated
 * rows. The constructor must fill the array before any other member is used, and Initialize hands
 * the same cna and msu to every scene.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MiniSceneIF;
using Telririx.Controls.MsuMiniSceneShutter;

namespace Telririx.Controls.MsuMiniSceneShutterPanel {
    /// <summary>
    /// MsuMiniSceneShutterPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuMiniSceneShutterPanelControl : UserControl, IMiniScenePanel {

        /// <summary>
        /// Slot i holds the control shown at position i in spScn; every reordering must update this
        /// array and spScn.Children together, or export order and scene numbers drift from what is
        /// displayed.
        /// </summary>
        private IMiniScene[] m_controls = new IMiniScene[(int)SettingLimit.SL_MAX_SCENE_COUNT];

        public MsuMiniSceneShutterPanelControl() {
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


            // Numbers follow array position, so the scenes start as 1 to 32 in XAML order.
            for (int i = 0; i < m_controls.Count(); i++) {
                m_controls[i].SceneNo = i + 1;
            }
        }

        public MiniSceneId PanelId { get { return MiniSceneId.PI_SCENE_SHUTTER; } }
        private int m_sceneCount = 0;
        public int SceneCount {
            get { return m_sceneCount; }
            set {
                // Values outside 0 to 32 are ignored and the previous count stays. For example,
                // setting 5 makes slots 0 to 4 visible and hides slots 5 to 31.
                if (0 <= value && value <= (int)SettingLimit.SL_MAX_SCENE_COUNT) {
                    m_sceneCount = value;
                    for (int i = 0; i < (int)SettingLimit.SL_MAX_SCENE_COUNT; i++) {
                        if (i < m_sceneCount) {
                            m_controls[i].Visible = true;
                        } else {
                            m_controls[i].Visible = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Takes a 1-based scene number, i.e. the current display position, not the control's
        /// original XAML name; returns null outside 1 to 32.
        /// </summary>
        public IMiniScene GetControl(int scn_no) {
            if (1 <= scn_no && scn_no <= (int)SettingLimit.SL_MAX_SCENE_COUNT) {
                return m_controls[scn_no - 1];
            };
            return null;
        }

        /// <summary>
        /// Indices are 0-based. For example, with from = 1 and to = 4, the control at 1 is held
        /// aside, slots 2 to 4 shift down to 1 to 3, the held control lands in 4, and slots 1 to 4
        /// are renumbered 2 to 5. Array.Copy gives the correct result even though source and
        /// destination overlap. Out-of-range or equal indices change nothing and return false.
        /// </summary>
        public bool MoveControl(int from, int to) {
            if (0 <= from && from < m_controls.Length &&
                0 <= to && to < m_controls.Length && from != to) {

                if (from < to) {
                    IMiniScene temp = m_controls[from];
                    Array.Copy(m_controls, from + 1, m_controls, from, to - from);
                    m_controls[to] = temp;
                    for (int i = from; i <= to; i++) {
                        m_controls[i].SceneNo = (i + 1);
                    }

                } else {
                    IMiniScene temp = m_controls[from];
                    Array.Copy(m_controls, to, m_controls, to + 1, from - to);
                    m_controls[to] = temp;
                    for (int i = to; i <= from; i++) {
                        m_controls[i].SceneNo = (i + 1);
                    }

                }

                // Removing at from and inserting at to shifts the visual children exactly as the
                // array was shifted, which keeps display order equal to array order.
                UIElementCollection children = spScn.Children;
                UIElement tmp = children[from];
                children.RemoveAt(from);
                children.Insert(to, tmp);

                return true;
            }
            return false;
        }

        public void CheckVariant(int scn_no) {
            IMiniScene target_ctrl = null;
            // A scene number outside 1 to 32, such as 0, leaves the target null, and that null is
            // still passed to every control.
            if (0 < scn_no && scn_no <= m_controls.Length) {
                target_ctrl = m_controls[scn_no - 1];
            }
            foreach (IMiniScene ctrl in m_controls) {
                if (ctrl != null) {
                    ctrl.CheckVariant(target_ctrl);
                }
            }
        }
        public void Initialize(Cnalib cna, object msu) {

            // Goes through the named fields rather than m_controls, so every control is
            // initialised whatever reordering has happened.
            this.Scene1.Initialize(cna, msu);
            this.Scene2.Initialize(cna, msu);
            this.Scene3.Initialize(cna, msu);
            this.Scene4.Initialize(cna, msu);
            this.Scene5.Initialize(cna, msu);
            this.Scene6.Initialize(cna, msu);
            this.Scene7.Initialize(cna, msu);
            this.Scene8.Initialize(cna, msu);
            this.Scene9.Initialize(cna, msu);
            this.Scene10.Initialize(cna, msu);
            this.Scene11.Initialize(cna, msu);
            this.Scene12.Initialize(cna, msu);
            this.Scene13.Initialize(cna, msu);
            this.Scene14.Initialize(cna, msu);
            this.Scene15.Initialize(cna, msu);
            this.Scene16.Initialize(cna, msu);
            this.Scene17.Initialize(cna, msu);
            this.Scene18.Initialize(cna, msu);
            this.Scene19.Initialize(cna, msu);
            this.Scene20.Initialize(cna, msu);
            this.Scene21.Initialize(cna, msu);
            this.Scene22.Initialize(cna, msu);
            this.Scene23.Initialize(cna, msu);
            this.Scene24.Initialize(cna, msu);
            this.Scene25.Initialize(cna, msu);
            this.Scene26.Initialize(cna, msu);
            this.Scene27.Initialize(cna, msu);
            this.Scene28.Initialize(cna, msu);
            this.Scene29.Initialize(cna, msu);
            this.Scene30.Initialize(cna, msu);
            this.Scene31.Initialize(cna, msu);
            this.Scene32.Initialize(cna, msu);

        }

        /// <summary>
        /// Builds six rows, one per shutter setting. Each row starts with its quoted label,
        /// followed by one quoted value per visible scene in display order. For example, with
        /// SceneCount 2, row 0 becomes "Shutter","x","y", where x and y are the Shutter contents of
        /// the first two slots.
        /// </summary>
        public string[] GetExportSceneData() {
            string[] tmpStr = new string[6];
            tmpStr[0] = "\"Shutter\"";
            tmpStr[1] = "\"Shutter Speed\"";
            tmpStr[2] = "\"Shutter ECS\"";
            tmpStr[3] = "\"Shutter ECS Frequency\"";
            tmpStr[4] = "\"Shutter Slow Shutter\"";
            tmpStr[5] = "\"Shutter Slow Shutter Frame\"";

            for (int i = 0; i < this.SceneCount; i++)
            {
                // The cast holds because every slot is filled from the XAML with this control
                // type.
                var uc = (MsuMiniSceneShutterControl)m_controls[i];
                tmpStr[0] += string.Format(",\"{0}\"", uc.Shutter.Content);
                tmpStr[1] += string.Format(",\"{0}\"", uc.ShutterSpeed.Content);
                tmpStr[2] += string.Format(",\"{0}\"", uc.ECS.Content);
                tmpStr[3] += string.Format(",\"{0}\"", uc.ECSFreq.Content);
                tmpStr[4] += string.Format(",\"{0}\"", uc.Sls.Content);
                tmpStr[5] += string.Format(",\"{0}\"", uc.SlsFlame.Content);
            }

            return tmpStr;
        }
    }
}
