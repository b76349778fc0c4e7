/*
 * Keeps one gamma-table header cell for each connected camera in a vertical stack, kept in camera
 * order, and removes the cell when its camera disconnects. Initialize stores the Cnalib and the
 * click callback and sizes one slot per camera. SetupControl must come after it: it walks cameras
 * 1..CameraCount, creating, placing or releasing cells. It then hands every live cell the Cnalib
 * and this panel. Uninitialize empties the stack and releases every cell.
 */
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.OverviewIF;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Telririx.Controls.MsuOverviewAbsolute
{
    /// <summary>
    /// MsuOverviewAbsoluteGammaTableHeaderPanelControl.xaml 邨らｴ蠎ｦ縺ｨ譎る俣縺ｮ隧ｳ邏ｰ繝・・繧ｿ霆ｸ蛟､蛻励ヱ繝阪Ν
    /// </summary>
    public partial class MsuOverviewAbsoluteGammaTableHeaderPanelControl : UserControl, INotifyPropertyChanged, IOverviewPanel
    {
        /// <summary>
        /// Slot i holds the cell for camera i+1, or null when that camera has none; the length is
        /// fixed by CameraCount at Initialize time.
        /// </summary>
        private Telririx.Common.OverviewIF.IOverviewCtrl[] m_controls;
        private Telririx.Common.CnaClassLibrary.Cnalib m_cna;

        /// <summary>
        /// Returned as this same array instance by ScanCommands.
        /// </summary>
        private CommandId[] m_scan_commands = {
            CommandId.CMDID_GAMMATABLETYPE,
            CommandId.CMDID_GAMMATABLESTANDARD,
            CommandId.CMDID_GAMMATABLEHYPER,
            CommandId.CMDID_GAMMATABLESPECIAL,
            CommandId.CMDID_GAMMATABLEUSER,
        };

        private ClickDelegate m_clicked;

        /// <summary>
        /// Both camera numbers start at -1 until a caller sets them; setters only store and notify.
        /// </summary>
        private int m_basisCameraNo = -1;
        private int m_selectCameraNo = -1;
        private string m_basisValueGammaType = null;

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyChanged(string property)
        {
            // The null-conditional call makes raising with no subscribers a no-op.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property));
        }

        public MsuOverviewAbsoluteGammaTableHeaderPanelControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 繝代ロ繝ｫID
        /// </summary>
        public OverviewId PanelId
        {
            get
            {
                return OverviewId.PI_OVERVIEW_GAMMA_TABLE;
            }
        }

        /// <summary>
        /// 讀懈渊繧ｳ繝槭Φ繝・
        /// </summary>
        public CommandId[] ScanCommands
        {
            get
            {
                return m_scan_commands;
            }
        }

        /// <summary>
        /// 謫堺ｽ应ｸｭ逕ｻ髱｢縺ｫ陦ｨ遉ｺ縺吝・逅・ｴ譁ｹ諡ｬ蠓ｧ縺ｮ蜈･蜉帙き繝｡繝腕o
        /// </summary>
        public int BasisCameraNo
        {
            get
            {
                return m_basisCameraNo;
            }
            set
            {
                m_basisCameraNo = value;
                NotifyChanged("BasisCameraNo");
            }
        }

        /// <summary>
        /// 謫堺ｽ应ｸｭ逕ｻ髱｢縺ｫ陦ｨ遉ｺ縺輔ｌ縺ｦ縺・ｋ隧ｳ邏ｰ謇句兇蜉帙き繝｡繝腕o
        /// </summary>
        public int SelectCameraNo
        {
            get
            {
                return m_selectCameraNo;
            }
            set
            {
                m_selectCameraNo = value;
                NotifyChanged("SelectCameraNo");
            }
        }

        /// <summary>
        /// 譛ｬ繝代ロ繝ｫ縺ｮ蛻晄悄險ｭ螳壽ｸ医∩
        /// </summary>
        public bool IsInitializedPanel { get; internal set; }

        /// <summary>
        /// 譛ｬ繝代ロ繝ｫ蛻晄悄險ｭ螳・
        /// </summary>
        /// <param name="cna">Cnalib繧､繝ｳ繧ｹ繧ｿ繝ｳ繧ｹ</param>
        /// <param name="clicked">繧ｯ繝ｪ繝・け蜃ｦ逅・ｱっｼ・俾OverviewAbsolutePanel繝ｩ繧､繝悶Λ繝ｪ縲托ｼ・/param>
        public void Initialize(Cnalib cna, ClickDelegate clicked)
        {
            // A repeat call is ignored, so a different Cnalib or callback takes effect only after
            // Uninitialize.
            if (!this.IsInitializedPanel)
            {
                m_cna = cna;
                m_clicked = clicked;
                // SetupControl later loops over m_cna.CameraCount again, so that count must not
                // exceed this array's length or indexing throws.
                m_controls = new IOverviewCtrl[m_cna.CameraCount];

                IsInitializedPanel = true;
            }
        }

        /// <summary>
        /// 譛ｬ繝代ロ繝ｫ蛻晄悄險ｭ螳喟ｮ・ｻと腸蠎・
        /// </summary>
        public void Uninitialize()
        {
            if (this.IsInitializedPanel)
            {
                m_cna = null;
                m_clicked = null;

                // Cells leave the visual tree before each is uninitialized; afterwards m_controls
                // is null, so GetControl needs a fresh Initialize.
                this.spOvw.Children.Clear();
                if (m_controls != null)
                {
                    foreach (var ctrl in m_controls)
                    {
                        if (ctrl != null)
                        {
                            ctrl.Uninitialize();
                        }
                    }
                    m_controls = null;
                }

                IsInitializedPanel = false;
            }
        }

        /// <summary>
        /// 謗･邯夂憾諷九↓蠢懊§縺ｦ譫邱夲ｼ域枚蟄暦ｼ芽｡ｨ遉ｺ縺ｮ隕丞叉蛟､蛻励ヱ繝阪Ν繧貞・諢・
        /// </summary>
        public void SetupControl()
        {
            // Before Initialize this does nothing, since m_cna and m_controls are still unset.
            if (this.IsInitializedPanel)
            {
                // The cast throws InvalidCastException unless the running application is
                // Telririx.Msupc1.App.
                var app = (Telririx.Msupc1.App)System.Windows.Application.Current;

                for (int i = 0; i < m_cna.CameraCount; i++)
                {
                    // Camera numbers are 1-based while slots are 0-based: with CameraCount 3, i
                    // runs 0..2 and cam_no 1..3, and CnaValueArray is read at cam_no.
                    int cam_no = i + 1;

                    if (m_cna.CnaValueArray[cam_no].Connect)
                    {
                        // With OverviewAbsoluteSelect off, every connected camera gets a cell.
                        // With it on, only cameras whose zero-based visibility entry is set get
                        // one.
                        if (!app.OverviewAbsoluteSelect)
                        {
                            // 繝ｪ繧ｹ繝域誠謌舌・謚ｼ荳区凾
                            // 譛ｪ謗･邯壹せ繧ｳ繝ｼ繝怜・蜉帙→縺励※霑ｽ蜉縺吶ｉ縺励※縺ｪ縺・ｺ匁・ｽｮ
                            if (m_controls[i] == null)
                            {
                                var ctrl = new MsuOverviewAbsoluteGammaTableHeaderControl();
                                m_controls[i] = ctrl;
                                m_controls[i].CameraNo = cam_no;
                                m_controls[i].SetClickCallback(this.m_clicked);
                                InsertControl(ctrl);
                            }
                        }
                        else
                        {
                            // 繝ｪ繧ｹ繝域誠謌千函謌先凾
                            // 譛ｪ謗･邯壹せ繧ｳ繝ｼ繝上ｒ蜈･蜉帙↓霑ｽ蜉縺吶ｋ邱ｨ髮・→縺吶ｋ
                            if (m_controls[i] == null && app.HdrSdrRelationItemsCameraVisiblity[i].m_visible)
                            {
                                var ctrl = new MsuOverviewAbsoluteGammaTableHeaderControl();
                                m_controls[i] = ctrl;
                                m_controls[i].CameraNo = cam_no;
                                m_controls[i].SetClickCallback(this.m_clicked);
                                InsertControl(ctrl);
                            }
                        }
                    }
                    else
                    {
                        // A disconnected camera's cell leaves the stack, is released, and its slot
                        // is cleared so a reconnect builds a fresh one.
                        if (m_controls[i] != null)
                        {
                            this.spOvw.Children.Remove((UIElement)this.m_controls[i]);
                            m_controls[i].Uninitialize();
                            m_controls[i] = null;
                        }
                    }
                }

                // Every live cell, new or kept, is initialized on each call, with this panel as
                // its second argument.
                foreach (var t in m_controls)
                {
                    if (t != null)
                    {
                        t.Initialize(m_cna, this);
                    }
                }
            }
        }

        /// <summary>
        /// 驕ｩ蛬・■菴咲ｽｮ縺ｸ蜈･蜉帛・蜉帙・霑ｽ蜉
        /// </summary>
        /// <param name="ctrl"></param>
        private void InsertControl(IOverviewCtrl ctrl)
        {
            // Inserts before the first child with a larger CameraNo, else appends; with children
            // for cameras 1 and 4, camera 3 lands at index 1. Children that aren't IOverviewCtrl
            // are skipped.
            bool isAdd = false;
            for (int i = 0; i < this.spOvw.Children.Count; i++)
            {
                if (this.spOvw.Children[i] is IOverviewCtrl ovw && ovw.CameraNo > ctrl.CameraNo)
                {
                    this.spOvw.Children.Insert(i, (UIElement)ctrl);
                    isAdd = true;
                    break;
                }
            }

            if (!isAdd)
            {
                this.spOvw.Children.Add((UIElement)ctrl);
            }
        }

        /// <summary>
        /// 謖・そせ繝ｩ逡ｪ蜿ｷ縺ｮ蜈･蜉帙ヱ繝阪Ν縺ｮ蜿門ｾ・
        /// </summary>
        /// <param name="cam_no">繧ｫ繝｡繝ｩ逡ｪ蜿ｷ</param>
        /// <returns>謖・そせ繝ｩ逡ｪ蜿ｷ縺ｮ蜈･蜉帙ヱ繝阪Ν・医せ繧ｳ繝ｼ繝揺・000・峨↑縺ｩ・・/returns>
        public IOverviewCtrl GetControl(int cam_no)
        {
            // Returns null when cam_no is outside 1..96, past the slot array (CameraCount 4,
            // cam_no 5: 4 < 4 fails), or the slot is empty.
            if (1 <= cam_no &&
                cam_no <= (int)SettingLimit.SL_MAX_CAMERA_COUNT &&
                (cam_no - 1) < this.m_controls.Count())
            {
                return this.m_controls[cam_no - 1];
            }

            return null;
        }

        /// <summary>
        /// 謚慕黄螻･豁ｴ逕ｨ縺ｮ譎る俣test縺ｮCSV蜃ｺ蜉帙ョ繝ｼ繧ｿ繧貞叙蠕・
        /// 蟆丈ｻ｣VOreview縺ｮ荳崎ｦ∵ｩ溯・縺ｫ縺､縺醍･槭ｊ驕ｿ縺代↑縺鴻ｨｭ險
        /// </summary>
        /// <returns></returns>
        public string[] GetExportOverviewData()
        {
            // Always null, so callers get no export rows from this panel.
            return null;
        }

        /// <summary>
        /// 遽ｩ蠖｢閨壼興隍・焚Ctrl・亥ｴｩ譛ｽ閠・'蝓ｺ貅門､閨壼興蛟､Gamma譁磯°Type'Ctrl・峨・謖・｢ｺ螳夊｡後↓縺翫¢繧倶ｽ咲ｽｮ
        /// </summary>
        public string BasisValueGammaType
        {
            get
            {
                return m_basisValueGammaType;
            }
            set
            {
                // Only stores and notifies; nothing in this panel reads the value.
                m_basisValueGammaType = value;
                NotifyChanged("BasisValueGammaType");
            }
        }
    }
}
