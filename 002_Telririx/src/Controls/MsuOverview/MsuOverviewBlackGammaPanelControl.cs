/*
 * Keeps one black-gamma block per connected camera in a horizontal strip, in camera-number order,
 * and places a single shared edit panel beside the selected camera. Initialize must run first: it
 * sizes the block array to the camera count and creates the edit panel. SetupControl then adds
 * blocks for connected cameras, removes blocks for disconnected ones, and re-initializes every
 * block that remains. The array slot for camera N is index N-1, and a null slot means that camera
 * has no block. GetExportOverviewData reads the shown values back from the blocks, and
 * Uninitialize releases the blocks and the edit panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using System.ComponentModel;

using Telririx.Common.CnaClassLibrary;
using Telririx.Common.OverviewIF;
using Telririx.Msupc1;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// MsuOverviewBlackGammaPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuOverviewBlackGammaPanelControl : UserControl,INotifyPropertyChanged, IOverviewPanel
    {
        /// <summary>
        /// Fixed list that ScanCommands returns as it is.
        /// </summary>
        private CommandId[] m_scan_commands = {
            CommandId.CMDID_BLACKGAMMARGBRANGE,
            CommandId.CMDID_BLACKGAMMAMASTER,
            CommandId.CMDID_BLACKGAMMAR,
            CommandId.CMDID_BLACKGAMMAG,
            CommandId.CMDID_BLACKGAMMAB,
            CommandId.CMDID_CHUFUNC02,
        };
        /// <summary>
        /// Slot N-1 holds the block for camera N and stays null while that camera has no block; the
        /// array is created once per Initialize with the camera count.
        /// </summary>
        private IOverviewCtrl[] m_controls = null;
        private Telririx.Common.CnaClassLibrary.Cnalib m_cna = null;
        private ClickDelegate m_clicked = null;
        /// <summary>
        /// The one edit panel, moved within spOvw to sit right after the selected camera's block.
        /// </summary>
        private MsuOverviewBlackGammaParameterControl m_ctrl = null;

        /// <summary>
        /// The Basis* properties below store and announce these values; nothing else in this class
        /// reads them.
        /// </summary>
        private String m_basisValueBlackGamma = "";
        private String m_basisValueRange      = "";
        private String m_basisValueMaster     = "";
        private String m_basisValueRed        = "";
        private String m_basisValueGreen      = "";
        private String m_basisValueBlue       = "";

        // 基準カメラNo.
        private int m_basisCameraNo = -1;
        // 選択カメラNo.
        private int m_selectCameraNo = -1;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MsuOverviewBlackGammaPanelControl()
        {
            InitializeComponent();
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyChanged(String property) {
            if (this.PropertyChanged != null) {
                this.PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }


        /// <summary>
        /// Panel ID
        /// </summary>
        public OverviewId PanelId {
            get { return OverviewId.PI_OVERVIEW_BLACK_GAMMA; }
        }

        /// <summary>
        /// Scan Commands
        /// </summary>
        public CommandId[] ScanCommands {
            get{ return this.m_scan_commands; }
        }

        /// <summary>
        /// 基準カメラ番号
        /// </summary>
        public int BasisCameraNo
        {
            get
            {
                return this.m_basisCameraNo;
            }
            set
            {
                this.m_basisCameraNo = value;
                this.NotifyChanged("BasisCameraNo");
            }
        }

        /// <summary>
        /// 選択カメラ番号
        /// </summary>
        public int SelectCameraNo
        {
            get
            {
                return this.m_selectCameraNo;
            }
            set
            {
                this.m_selectCameraNo = value;
                this.NotifyChanged("SelectCameraNo");
            }
        }

        /// <summary>
        /// Panelを初期化しましたか。
        /// </summary>
        public bool IsInitializedPanel { get; internal set; }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="cna">CNA CLASS</param>
        /// <param name="clicked">CameraブロックをClick時に呼ぶメソッドデリゲート</param>
        public void Initialize(Cnalib cna, ClickDelegate clicked)
        {
            // Repeat calls before Uninitialize do nothing, so the array and edit panel are built
            // only once.
            if (!this.IsInitializedPanel) {
                this.m_cna = cna;
                this.m_clicked = clicked;
                this.m_controls = new IOverviewCtrl[this.m_cna.CameraCount];

                this.m_ctrl = new MsuOverviewBlackGammaParameterControl();
                this.m_ctrl.Initialize(this.m_cna);

                // 初期化された
                this.IsInitializedPanel = true;
            }
        }
        /// <summary>
        /// 終了
        /// </summary>
        public void Uninitialize()
        {
            if (this.IsInitializedPanel) {
                this.m_cna = null;
                this.m_clicked = null;
                // Children are cleared first so no released block or edit panel stays in the
                // strip.
                this.spOvw.Children.Clear();

                if (this.m_ctrl != null) {
                    // The edit panel is released only if it reports itself as initialized.
                    if (this.m_ctrl.IsInitializedPrmCtrl) {
                        this.m_ctrl.Uninitialize();
                    }
                    this.m_ctrl = null;
                }

                if (this.m_controls != null) {
                    foreach (var ctrl in this.m_controls) {
                        if (ctrl != null) {
                            ctrl.Uninitialize();
                        }
                    }
                    this.m_controls = null;
                }

                // 初期化解除された
                this.IsInitializedPanel = false;
            }
        }

        /// <summary>
        /// 実際に見えるカメラブロックを制御する
        /// </summary>
        public void SetupControl()
        {
            // Before Initialize, m_cna and m_controls are null, and the guard keeps the loop from
            // touching them.
            if (this.IsInitializedPanel) {
                Telririx.Msupc1.App app = System.Windows.Application.Current as Telririx.Msupc1.App;
                for (int i = 0; i < this.m_cna.CameraCount; i++) {
                    int cam_no = i + 1;
                    // CnaValueArray is indexed by camera number, which starts at 1, while
                    // m_controls uses i.
                    if (this.m_cna.CnaValueArray[cam_no].Connect) {
                        // In default mode every connected camera gets a block; in selection mode
                        // only cameras whose visibility entry at the same index is set get one.
                        if (!app.OverviewSelect) {
                            // デフォルトの表示状態を使用した場合
                            if (this.m_controls[i] == null) {
                                IOverviewCtrl ctrl = new MsuOverviewBlackGammaControl();
                                this.m_controls[i] = ctrl;
                                this.m_controls[i].CameraNo = cam_no;
                                this.m_controls[i].SetClickCallback(this.m_clicked);

                                this.InsertControl(ctrl);
                            }
                        } else {
                            // 選択表示状態を使用した場合
                            if (this.m_controls[i] == null && app.OverviewCameraVisiblity[i].m_visible) {
                                IOverviewCtrl ctrl = new MsuOverviewBlackGammaControl();
                                this.m_controls[i] = ctrl;
                                this.m_controls[i].CameraNo = cam_no;
                                this.m_controls[i].SetClickCallback(this.m_clicked);

                                this.InsertControl(ctrl);
                            }
                        }

                        // Runs on every pass for a connected selected camera, so the edit panel
                        // follows that camera's block.
                        if (cam_no == this.SelectCameraNo) {
                            // 選択されたカメラの場合
                            this.SetOverviewParameterControl(cam_no);
                        }
                    } else {
                        // A disconnected selected camera takes the edit panel out of the strip,
                        // and camera number 0 marks the panel as unassigned.
                        if (cam_no == this.SelectCameraNo && this.m_ctrl.GetCameraNo() > 0) {
                            // 選択カメラなので、OverviewParameterControlを表から消して、カメラ番号を無しにしておく
                            spOvw.Children.Remove(this.m_ctrl);
                            this.m_ctrl.SetCameraNo(0);
                            foreach( UIElement child in spOvw.Children ){
                                IOverviewCtrl other = child as IOverviewCtrl;
                                if( other != null && !other.Visible ) other.Visible = true;
                            }
                        }

                        if (this.m_controls[i] != null) {
                            // 制御を解除して表から消しておく
                            this.spOvw.Children.Remove((UIElement)this.m_controls[i]);
                            this.m_controls[i].Uninitialize();
                            this.m_controls[i] = null;
                        }
                    }
                }
                // Every block that remains is initialized again on each call, not only the new
                // ones, and gets this panel as a second argument.
                foreach (var ctrl in this.m_controls) {
                    if (ctrl != null) {
                        ctrl.Initialize(this.m_cna, this);
                    }
                }
            }
        }
        /// <summary>
        /// CameraブロックをカメラNo.の順になるように並び変えて表に登録する
        /// </summary>
        /// <param name="ctrl">CameraブロックのControl</param>
        private void InsertControl(IOverviewCtrl ctrl)
        {
            // Inserts before the first block with a higher camera number, so the strip stays
            // sorted; for example, with blocks 1, 3 and 5, block 4 goes in at index 2, just before
            // block 5.
            bool isInserted = false;
            for (int i = 0; i < this.spOvw.Children.Count; i++) {
                IOverviewCtrl tmp = this.spOvw.Children[i] as IOverviewCtrl;
                // Children that are not IOverviewCtrl fail the cast and are skipped.
                if (tmp != null && tmp.CameraNo > ctrl.CameraNo) {
                    this.spOvw.Children.Insert(i, (UIElement)ctrl);
                    isInserted = true;
                    break;
                }
            }
            // No higher-numbered block was found, so this one belongs at the end.
            if (!isInserted) {
                this.spOvw.Children.Add((UIElement)ctrl);
            }
        }

        /// <summary>
        /// Control を取得する
        /// </summary>
        /// <param name="cam_no">カメラ番号(1-96)</param>
        /// <returns>Control または null</returns>
        public IOverviewCtrl GetControl(int cam_no)
        {
            // Returns null for numbers outside 1 to 96, for numbers past the array length (camera
            // 10 with 8 cameras), and for cameras without a block.
            if (0 < cam_no && cam_no <= (int)SettingLimit.SL_MAX_CAMERA_COUNT) {
                if (cam_no - 1 < this.m_controls.Count()) {
                    return this.m_controls[cam_no - 1];
                }
            }
            return null;
        }

        /// <summary>
        /// Returns six rows, each a quoted label followed by one quoted value per block in camera
        /// order; with blocks for cameras 1 and 3 the first row is "Black Gamma","v1","v3" with
        /// every part in quotes.
        /// </summary>
        public String[] GetExportOverviewData() {
            String[] data = new String[6];

            data[0] = "\"Black Gamma\"";
            data[1] = "\"Black Gamma Range\"";
            data[2] = "\"Black Gamma Master\"";
            data[3] = "\"Black Gamma R\"";
            data[4] = "\"Black Gamma G\"";
            data[5] = "\"Black Gamma B\"";

            // Cameras without a block add no column, so a column's position does not always match
            // its camera number.
            for (int i = 0; i < this.m_controls.Count(); i++) {
                if (this.m_controls[i] != null) {
                    // The values come from the Content of the block's display labels, so they
                    // match what is shown on screen.
                    MsuOverviewBlackGammaControl tmp = (MsuOverviewBlackGammaControl)this.m_controls[i];
                    data[0] += String.Format(",\"{0}\"", tmp.BlackGamma.Content);
                    data[1] += String.Format(",\"{0}\"", tmp.Range.Content);
                    data[2] += String.Format(",\"{0}\"", tmp.Master.Content);
                    data[3] += String.Format(",\"{0}\"", tmp.Red.Content);
                    data[4] += String.Format(",\"{0}\"", tmp.Green.Content);
                    data[5] += String.Format(",\"{0}\"", tmp.Blue.Content);
                }
            }
            return data;
        }

        public String BasisValueBlackGamma {
            get{ return this.m_basisValueBlackGamma; }
            set{
                this.m_basisValueBlackGamma = value;
                this.NotifyChanged("BasisValueBlackGamma");
            }
        }
        public String BasisValueRange {
            get{ return this.m_basisValueRange; }
            set {
                this.m_basisValueRange = value;
                this.NotifyChanged("BasisValueRange");
            }
        }
        public String BasisValueMaster {
            get{ return this.m_basisValueMaster; }
            set {
                this.m_basisValueMaster = value;
                this.NotifyChanged("BasisValueMaster");
            }
        }
        public String BasisValueRed {
            get{ return this.m_basisValueRed; }
            set {
                this.m_basisValueRed = value;
                this.NotifyChanged("BasisValueRed");
            }
        }
        public String BasisValueGreen {
            get{ return this.m_basisValueGreen; }
            set {
                this.m_basisValueGreen = value;
                this.NotifyChanged("BasisValueGreen");
            }
        }
        public String BasisValueBlue {
            get{ return this.m_basisValueBlue; }
            set {
                this.m_basisValueBlue = value;
                this.NotifyChanged("BasisValueBlue");
            }
        }
        /// <summary>
        /// OverviewParameterControlをボタンが押されたCameraブロックと並ぶように移動させて
        /// そのカメラブロックを非表示にする
        /// </summary>
        /// <param name="cam_no">カメラ番号</param>
        private void SetOverviewParameterControl(int cam_no)
        {
            // Stays -1 unless a visible block for cam_no is found, and in that case the edit panel
            // is not moved.
            int select_pos = -1;
            for (int i = 0; i < this.spOvw.Children.Count; i++) {
                IOverviewCtrl ctrl = this.spOvw.Children[i] as IOverviewCtrl;
                if (ctrl != null) {
                    if (ctrl.CameraNo == cam_no) {
                        // 選択ブロックの場合
                        if (ctrl.Visible) {
                            ctrl.Visible = false; // 消しておく
                            // i + 1 places the edit panel directly to the right of the hidden
                            // block.
                            select_pos = i + 1; // 自ブロックの左側は表示モードなので、
                        }
                    } else {
                        // 他のブロックの場合
                        if (!ctrl.Visible) {
                            // Shows again any block hidden by an earlier selection.
                            ctrl.Visible = true;  // 表示状態にしておく
                        }
                    }
                }
            }
            if (select_pos >= 0) {
                // にParameterControlを選択ブロックの位置に表示する。
                int prm_pos = this.spOvw.Children.IndexOf((UIElement)this.m_ctrl);
                if (prm_pos >= 0) {
                    // Removing the panel from in front of the target position shifts the later
                    // children left by one; with cam1, panel, cam2 and cam3, choosing cam3 gives
                    // 4, which becomes 3 and lands the panel after cam3.
                    if (prm_pos < select_pos) {
                        select_pos--;
                    }
                    // The panel is taken out before it is inserted again, so it never appears
                    // twice in the strip.
                    this.spOvw.Children.RemoveAt(prm_pos); // 一度消しておく
                }
                this.m_ctrl.SetCameraNo(cam_no);
                this.spOvw.Children.Insert(select_pos, (UIElement)this.m_ctrl);
                
            }
        }  
    }
}
