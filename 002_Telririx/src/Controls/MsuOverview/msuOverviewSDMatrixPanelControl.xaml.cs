/*
 * Keeps one matrix display control per connected camera in the StackPanel spOvw, always ordered by
 * camera number, and places a single shared parameter editor directly under the selected camera.
 * Initialize must run first: it stores the Cnalib and click callback, sizes the control array to
 * the camera count, and prepares the editor. SetupControl is then called, and can be called again,
 * to create controls for connected cameras, tear down those of disconnected ones, and move the
 * editor to the selected camera while hiding that camera's own control. Uninitialize undoes all of
 * this so Initialize can run again. GetExportOverviewData reads the label contents of every
 * existing control into 42 comma-joined text rows, one column per camera.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.OverviewIF;
using System.ComponentModel;
using Telririx.Msupc1;

namespace Telririx.Controls.MsuOverview
{
    public partial class MsuOverviewSDMatrixPanelControl : System.Windows.Controls.UserControl, INotifyPropertyChanged, IOverviewPanel
    {
        /// <summary>
        /// パネルが持つカメラ情報コントロール
        /// </summary>
        private IOverviewCtrl[] m_controls;

        /// <summary>
        /// CNA操作クラス
        /// </summary>
        private Cnalib m_cna = null;

        /// <summary>
        /// クリックコールバック
        /// </summary>
        private ClickDelegate m_clicked = null;

        /// <summary>
        /// SD Matrix パラメータコントロール
        /// </summary>
        private MsuOverviewSDMatrixParameterControl m_ctrl = null;

        /// <summary>
        /// PropertyChangedイベントハンドラ
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// その他のプロパティがViewに変更を通知するメソッド
        /// </summary>
        private void NotifyChanged(String property)
        {
            // With no subscribers the event field is null and nothing is raised, so a property can
            // be set before any view has bound to this panel.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }


        /// <summary>
        /// オーバービューパネルID.
        /// </summary>
        public OverviewId PanelId
        {
            get
            {
                // The same fixed identifier is returned whether or not the panel has been
                // initialized.
                return OverviewId.PI_OVERVIEW_SD_MATRIX;
            }
        }

        /// <summary>
        /// スキャン要求コマンドリスト.
        /// </summary>
        public CommandId[] ScanCommands
        {
            get
            {
                // Returns the field's own array rather than a copy, so a caller that writes into
                // it changes the list every later caller sees.
                return this.m_scan_commands;
            }
        }

        /// <summary>
        /// 基準カメラ番号.
        /// </summary>
        public int BasisCameraNo
        {
            get { return this.m_basisCameraNo; }
            // Raises PropertyChanged on every assignment, even when the value does not change. The
            // backing field starts at -1 until set.
            set { this.m_basisCameraNo = value; NotifyChanged("BasisCameraNo"); }
        }

        /// <summary>
        /// 選択カメラ番号.
        /// </summary>
        public int SelectCameraNo
        {
            get { return this.m_selectCameraNo; }
            // SetupControl compares this with each 1-based camera number. The default of -1
            // matches no camera, so the parameter editor is not placed until a real camera number
            // is assigned.
            set { this.m_selectCameraNo = value; NotifyChanged("SelectCameraNo"); }
        }

        /// <summary>
        /// パネルの初期化済み状態かを返します
        /// </summary>
        public bool IsInitializedPanel
        {
            // Initialize sets this to true and Uninitialize sets it back to false. Initialize,
            // Uninitialize and SetupControl use it as a guard.
            get;
            internal set;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MsuOverviewSDMatrixPanelControl()
        {
            // Builds spOvw from the markup. No camera controls exist until Initialize and then
            // SetupControl have run.
            InitializeComponent();
        }

        /// <summary>
        /// パネルの初期化処理を行います
        /// </summary>
        /// <param name="cna">cnaクラス</param>
        /// <param name="clicked">クリックコールバック関数</param>
        public void Initialize(Cnalib cna, ClickDelegate clicked)
        {
            // A second call before Uninitialize does nothing, so the first Cnalib and callback
            // stay in effect.
            if (!this.IsInitializedPanel)
            {
                this.m_cna = cna;
                this.m_clicked = clicked;
                // Slot ix belongs to camera ix + 1. The length is fixed by the camera count read
                // here. Every slot stays null until SetupControl creates a control for a connected
                // camera.
                this.m_controls = new IOverviewCtrl[this.m_cna.CameraCount];

                // All cameras share this one editor. SetOverviewParameterControl moves it within
                // spOvw to sit under whichever camera is selected.
                m_ctrl = new MsuOverviewSDMatrixParameterControl();
                m_ctrl.Initialize(cna);

                // Set only after the array and editor exist, so SetupControl never sees the flag
                // without them.
                this.IsInitializedPanel = true;
            }
        }

        /// <summary>
        /// パネルの後処理を行います
        /// </summary>
        public void Uninitialize()
        {
            // Does nothing unless the panel was initialized, so repeated calls are harmless.
            if (this.IsInitializedPanel)
            {
                // The stored Cnalib and callback are dropped first. A later Initialize supplies
                // new ones.
                this.m_cna = null;
                this.m_clicked = null;

                // 各コントロールからGrid配下のコントロールを削除
                spOvw.Children.Clear();

                // SDMatrixパラメータコントロール後処理
                if (m_ctrl != null)
                {
                    // The editor's own teardown runs only when it reports itself initialized, so
                    // it is not uninitialized twice.
                    if (m_ctrl.IsInitializedPrmCtrl)
                    {
                        m_ctrl.Uninitialize();
                    }
                    m_ctrl = null;
                }

                // コントロールの破棄処理
                if (m_controls != null)
                {
                    // Camera controls are uninitialized after spOvw has been cleared. Null slots
                    // are cameras that were never shown or were removed earlier.
                    foreach (var ctrl in this.m_controls)
                    {
                        if (ctrl != null)
                        {
                            ctrl.Uninitialize();
                        }
                    }
                    // A later Initialize allocates a fresh array sized to the camera count at that
                    // time.
                    m_controls = null;
                }
                // Cleared last, so Initialize can rebuild the panel from scratch.
                this.IsInitializedPanel = false;
            }
        }

        /// <summary>
        /// ページのコントロール作成処理を行います
        /// </summary>
        public void SetupControl()
        {
            // Before Initialize, or after Uninitialize, this call does nothing.
            if (this.IsInitializedPanel)
            {
                // The application object supplies OverviewSelect and the per-camera
                // OverviewCameraVisiblity list, which decide which connected cameras get a
                // control.
                Telririx.Msupc1.App app = (Telririx.Msupc1.App)System.Windows.Application.Current;

                // Each slot is visited once per call. A control is added, removed or left alone,
                // so repeated calls bring the panel in line with the current connection state
                // without making duplicates.
                for (int ix = 0; ix < this.m_cna.CameraCount; ix++)
                {
                    // Camera numbers start at 1. Example: ix 0 gives cam_no 1, which reads
                    // CnaValueArray[1] but m_controls[0].
                    int cam_no = ix + 1;
                    // Connection state is read fresh on every call. A camera that has dropped
                    // since the last pass takes the else branch below and loses its control.
                    if (this.m_cna.CnaValueArray[cam_no].Connect)
                    // カメラが繋がっているならば
                    {
                        // カメラ情報を表示させるならば
                        if (!app.OverviewSelect)
                        {
                            // カメラ数分毎コントロールを作成
                            // 2重に作らないようにNULLのもののみ作成
                            if (this.m_controls[ix] == null)
                            {
                                // コントロールを作成
                                // カメラ情報を１つ表示するように設定

                                MsuOverviewSDMatrixControl ctrl = new MsuOverviewSDMatrixControl();
                                // The slot is filled before the control is inserted, so a later
                                // pass finds it non-null and does not create a second control for
                                // this camera.
                                m_controls[ix] = ctrl;
                                // カメラ番号を設定
                                this.m_controls[ix].CameraNo = cam_no;

                                // The click callback given to Initialize is handed on to each
                                // camera control as it is created.
                                this.m_controls[ix].SetClickCallback(this.m_clicked);

                                // ソートしてStackPanelにインサートする
                                this.InsertControl(ctrl);
                            }
                        }
                        // 個別表示で可視状態で可視状態のカメラ番号を解決する
                        else if (this.m_controls[ix] == null && app.OverviewCameraVisiblity[ix].m_visible)
                        {// 2重に作らないようにNULLのもののみ作成
                            // コントロールを作成
                            // カメラ情報を１つ表示するように設定

                            MsuOverviewSDMatrixControl ctrl = new MsuOverviewSDMatrixControl();
                            // When OverviewSelect is true, a control is created only if the
                            // camera's OverviewCameraVisiblity entry (indexed by ix, camera number
                            // minus one) is visible. A control that already exists is left in
                            // place even if its entry has since become invisible.
                            m_controls[ix] = ctrl;

                            // カメラ番号を設定
                            this.m_controls[ix].CameraNo = cam_no;

                            // Same creation steps as the branch above: store in the slot, set the
                            // camera number, pass the callback, then insert in sorted position.
                            this.m_controls[ix].SetClickCallback(this.m_clicked);

                            // ソートしてStackPanelにインサートする
                            this.InsertControl(ctrl);
                        }

                        // Runs for the selected camera on every pass, whether its control was just
                        // created or already existed. If no control exists for it (for example,
                        // when it is marked invisible), SetOverviewParameterControl finds no match
                        // and leaves the editor where it is.
                        if (cam_no == this.SelectCameraNo)
                        {
                            // 選択カメラのSD Matrixパラメータコントロール表示処理
                            SetOverviewParameterControl(cam_no);
                        }
                    }
                    // カメラが繋がっていないならば
                    else
                    {
                        // The editor is taken out only when it currently holds a camera. Because
                        // the camera number is then reset to 0, a later pass with the same
                        // disconnected camera skips this step.
                        if (cam_no == this.SelectCameraNo && m_ctrl.GetCameraNo() > 0)
                        {
                            // 選択カメラのSD Matrixパラメータコントロールを非表示に
                            spOvw.Children.Remove(m_ctrl);
                            // Camera number 0 marks the editor as unassigned, matching the "below
                            // 1 means invalid" rule of SetOverviewParameterControl.
                            this.m_ctrl.SetCameraNo(0);
                            foreach (System.Windows.UIElement child in spOvw.Children)
                            {
                                IOverviewCtrl other = child as IOverviewCtrl;
                                if (other != null && !other.Visible)
                                {
                                    other.Visible = true;
                                }
                            }
                        }

                        // 要素がNULLではないならば
                        if (this.m_controls[ix] != null)
                        {
                            // グリッドコントロールから配下のコントロールを削除
                            spOvw.Children.Remove((System.Windows.UIElement)this.m_controls[ix]);

                            // 内容をクリアする
                            this.m_controls[ix].Uninitialize();

                            // Null代入
                            this.m_controls[ix] = null;
                        }
                    }
                }

                // カメラコントロールを初期化する
                foreach (var ctrl in m_controls)
                {
                    // Every existing control is re-initialized with the Cnalib and this panel on
                    // each call, not only the ones created in this pass.
                    if (ctrl != null)
                    {
                        ctrl.Initialize(m_cna, this);
                    }
                }
            }
        }

        /// <summary>
        /// ソートされたStackPanelにインサートする処理
        /// </summary>
        /// <param name="ctrl">挿入するコントロール</param>
        private void InsertControl(IOverviewCtrl ctrl)
        {
            // Does a linear scan for the first camera control with a larger camera number and
            // inserts before it, or appends when none is larger. Example: children for cameras 1,
            // 3, 5 and a new control for 4 stop at 5 (index 2), giving 1, 3, 4, 5.
            bool inserted = false;
            for (int ix = 0; ix < this.spOvw.Children.Count; ix++)
            {
                // Children that are not camera controls are skipped. Example: with children 1,
                // editor, 3, inserting 2 lands at index 2, giving 1, editor, 2, 3, so the editor
                // stays directly under camera 1.
                if (this.spOvw.Children[ix] is IOverviewCtrl)
                {
                    IOverviewCtrl child = this.spOvw.Children[ix] as IOverviewCtrl;
                    // The test is strictly greater, so a control with the same camera number as an
                    // existing one would go after it. SetupControl only inserts into empty slots,
                    // so each camera appears once.
                    if (child.CameraNo > ctrl.CameraNo)
                    {
                        this.spOvw.Children.Insert(ix, (System.Windows.UIElement)ctrl);
                        inserted = true;
                        break;
                    }
                }
            }
            if (!inserted)
            {
                // Reached when spOvw is empty or every camera control already there has a smaller
                // number.
                this.spOvw.Children.Add((System.Windows.UIElement)ctrl);
            }
        }

        /// <summary>
        /// 指定カメラ番号のコントロールを返します
        /// </summary>
        /// <param name="cam_no">カメラ番号</param>
        /// <returns>指定カメラ番号のコントロール</returns>
        public IOverviewCtrl GetControl(int cam_no)
        {
            // The number must be in 1..96 and also fall inside the array. Example: with 8 cameras,
            // cam_no 9 passes the first test but fails 8 < 8, so null is returned. Null is also
            // returned for an in-range camera whose slot is empty.
            if ((1 <= cam_no && cam_no <= (int)SettingLimit.SL_MAX_CAMERA_COUNT) && cam_no - 1 < this.m_controls.Count())
            {
                return this.m_controls[cam_no - 1];
            }
            return null;
        }

        /// <summary>
        /// エクスポートしたいデータを文字列にて返します.
        /// </summary>
        /// <returns>データ文字列.</returns>
        public string[] GetExportOverviewData()
        {
            // Each row begins with its quoted label, and the row index must match the append
            // below: rows 0-9 are the single settings, then HueN goes to row 8 + 2N and
            // SaturationN to row 9 + 2N, with labels stepping through 0.0 to 337.5 in 22.5
            // increments.
            string[] datatext = new string[]
            {
                "\"SD Matrix\"",
                "\"SD Matrix Preset Matrix\"",
                "\"SD Matrix User Matrix\"",
                "\"SD Matrix User Matrix R-G\"",
                "\"SD Matrix User Matrix G-B\"",
                "\"SD Matrix User Matrix B-R\"",
                "\"SD Matrix User Matrix R-B\"",
                "\"SD Matrix User Matrix G-R\"",
                "\"SD Matrix User Matrix B-G\"",
                "\"SD Matrix Multi Matrix\"",
                "\"SD Matrix Multi Matrix Hue 0.0\"",
                "\"SD Matrix Multi Matrix Saturation 0.0\"",
                "\"SD Matrix Multi Matrix Hue 22.5\"",
                "\"SD Matrix Multi Matrix Saturation 22.5\"",
                "\"SD Matrix Multi Matrix Hue 45.0\"",
                "\"SD Matrix Multi Matrix Saturation 45.0\"",
                "\"SD Matrix Multi Matrix Hue 67.5\"",
                "\"SD Matrix Multi Matrix Saturation 67.5\"",
                "\"SD Matrix Multi Matrix Hue 90.0\"",
                "\"SD Matrix Multi Matrix Saturation 90.0\"",
                "\"SD Matrix Multi Matrix Hue 112.5\"",
                "\"SD Matrix Multi Matrix Saturation 112.5\"",
                "\"SD Matrix Multi Matrix Hue 135.0\"",
                "\"SD Matrix Multi Matrix Saturation 135.0\"",
                "\"SD Matrix Multi Matrix Hue 157.5\"",
                "\"SD Matrix Multi Matrix Saturation 157.5\"",
                "\"SD Matrix Multi Matrix Hue 180.0\"",
                "\"SD Matrix Multi Matrix Saturation 180.0\"",
                "\"SD Matrix Multi Matrix Hue 202.5\"",
                "\"SD Matrix Multi Matrix Saturation 202.5\"",
                "\"SD Matrix Multi Matrix Hue 225.0\"",
                "\"SD Matrix Multi Matrix Saturation 225.0\"",
                "\"SD Matrix Multi Matrix Hue 247.5\"",
                "\"SD Matrix Multi Matrix Saturation 247.5\"",
                "\"SD Matrix Multi Matrix Hue 270.0\"",
                "\"SD Matrix Multi Matrix Saturation 270.0\"",
                "\"SD Matrix Multi Matrix Hue 292.5\"",
                "\"SD Matrix Multi Matrix Saturation 292.5\"",
                "\"SD Matrix Multi Matrix Hue 315.0\"",
                "\"SD Matrix Multi Matrix Saturation 315.0\"",
                "\"SD Matrix Multi Matrix Hue 337.5\"",
                "\"SD Matrix Multi Matrix Saturation 337.5\"",
            };

            // Slots are walked in array order, which is ascending camera number. Empty slots add
            // nothing, so columns appear only for cameras with a control, without gaps. Example:
            // controls for cameras 1 and 3 give row 0 as the label followed by two quoted values.
            for (int ix = 0; ix < m_controls.Count(); ix++)
            {
                if (m_controls[ix] != null)
                {
                    // The cast holds because SetupControl only ever stores
                    // MsuOverviewSDMatrixControl instances in m_controls.
                    MsuOverviewSDMatrixControl ctrl = (MsuOverviewSDMatrixControl)m_controls[ix];

                    // Each value is the label's Content wrapped in quotes and preceded by a comma.
                    // A null Content is formatted as an empty string, giving an empty quoted
                    // field.
                    datatext[0] += String.Format(",\"{0}\"", ctrl.SdMatrix.Content);
                    datatext[1] += String.Format(",\"{0}\"", ctrl.PresetMatrix.Content);
                    datatext[2] += String.Format(",\"{0}\"", ctrl.UserMatrix.Content);
                    datatext[3] += String.Format(",\"{0}\"", ctrl.RG.Content);
                    datatext[4] += String.Format(",\"{0}\"", ctrl.GB.Content);
                    datatext[5] += String.Format(",\"{0}\"", ctrl.BR.Content);
                    datatext[6] += String.Format(",\"{0}\"", ctrl.RB.Content);
                    datatext[7] += String.Format(",\"{0}\"", ctrl.GR.Content);
                    datatext[8] += String.Format(",\"{0}\"", ctrl.BG.Content);
                    datatext[9] += String.Format(",\"{0}\"", ctrl.MultiMatrix.Content);
                    // The multi-matrix pairs start here. Example: Hue1 and Saturation1 fill rows
                    // 10 and 11, and Hue16 and Saturation16 fill rows 40 and 41.
                    datatext[10] += String.Format(",\"{0}\"", ctrl.Hue1.Content);
                    datatext[11] += String.Format(",\"{0}\"", ctrl.Saturation1.Content);
                    datatext[12] += String.Format(",\"{0}\"", ctrl.Hue2.Content);
                    datatext[13] += String.Format(",\"{0}\"", ctrl.Saturation2.Content);
                    datatext[14] += String.Format(",\"{0}\"", ctrl.Hue3.Content);
                    datatext[15] += String.Format(",\"{0}\"", ctrl.Saturation3.Content);
                    datatext[16] += String.Format(",\"{0}\"", ctrl.Hue4.Content);
                    datatext[17] += String.Format(",\"{0}\"", ctrl.Saturation4.Content);
                    datatext[18] += String.Format(",\"{0}\"", ctrl.Hue5.Content);
                    datatext[19] += String.Format(",\"{0}\"", ctrl.Saturation5.Content);
                    datatext[20] += String.Format(",\"{0}\"", ctrl.Hue6.Content);
                    datatext[21] += String.Format(",\"{0}\"", ctrl.Saturation6.Content);
                    datatext[22] += String.Format(",\"{0}\"", ctrl.Hue7.Content);
                    datatext[23] += String.Format(",\"{0}\"", ctrl.Saturation7.Content);
                    datatext[24] += String.Format(",\"{0}\"", ctrl.Hue8.Content);
                    datatext[25] += String.Format(",\"{0}\"", ctrl.Saturation8.Content);
                    datatext[26] += String.Format(",\"{0}\"", ctrl.Hue9.Content);
                    datatext[27] += String.Format(",\"{0}\"", ctrl.Saturation9.Content);
                    datatext[28] += String.Format(",\"{0}\"", ctrl.Hue10.Content);
                    datatext[29] += String.Format(",\"{0}\"", ctrl.Saturation10.Content);
                    datatext[30] += String.Format(",\"{0}\"", ctrl.Hue11.Content);
                    datatext[31] += String.Format(",\"{0}\"", ctrl.Saturation11.Content);
                    datatext[32] += String.Format(",\"{0}\"", ctrl.Hue12.Content);
                    datatext[33] += String.Format(",\"{0}\"", ctrl.Saturation12.Content);
                    datatext[34] += String.Format(",\"{0}\"", ctrl.Hue13.Content);
                    datatext[35] += String.Format(",\"{0}\"", ctrl.Saturation13.Content);
                    datatext[36] += String.Format(",\"{0}\"", ctrl.Hue14.Content);
                    datatext[37] += String.Format(",\"{0}\"", ctrl.Saturation14.Content);
                    datatext[38] += String.Format(",\"{0}\"", ctrl.Hue15.Content);
                    datatext[39] += String.Format(",\"{0}\"", ctrl.Saturation15.Content);
                    datatext[40] += String.Format(",\"{0}\"", ctrl.Hue16.Content);
                    datatext[41] += String.Format(",\"{0}\"", ctrl.Saturation16.Content);
                }
            }

            // Always 42 rows. With no camera controls, each row holds only its label.
            return datatext;
        }

        #region プロパティ定義

        /// <summary>
        /// SD Matrixの基準値
        /// </summary>
        public string BasisValueSdMatrix
        {
            // Each basis-value setter stores the string and raises PropertyChanged with the
            // property's exact name, which is the name WPF bindings must use. All of these values
            // start null.
            get { return this.m_basisValueSdMatrix; }
            set { this.m_basisValueSdMatrix = value; NotifyChanged("BasisValueSdMatrix"); }
        }
        /// <summary>
        /// Preset Matrixの基準値
        /// </summary>
        public string BasisValuePresetMatrix
        {
            get { return this.m_basisValuePresetMatrix; }
            set { this.m_basisValuePresetMatrix = value; NotifyChanged("BasisValuePresetMatrix"); }
        }
        /// <summary>
        /// User Matrixの基準値
        /// </summary>
        public string BasisValueUserMatrix
        {
            get { return this.m_basisValueUserMatrix; }
            set { this.m_basisValueUserMatrix = value; NotifyChanged("BasisValueUserMatrix"); }
        }
        /// <summary>
        /// R-Gの基準値
        /// </summary>
        public string BasisValueRG
        {
            get { return this.m_basisValueRG; }
            set { this.m_basisValueRG = value; NotifyChanged("BasisValueRG"); }
        }
        /// <summary>
        /// G-Bの基準値
        /// </summary>
        public string BasisValueGB
        {
            get { return this.m_basisValueGB; }
            set { this.m_basisValueGB = value; NotifyChanged("BasisValueGB"); }
        }
        /// <summary>
        /// B-Rの基準値
        /// </summary>
        public string BasisValueBR
        {
            get { return this.m_basisValueBR; }
            set { this.m_basisValueBR = value; NotifyChanged("BasisValueBR"); }
        }
        /// <summary>
        /// R-Bの基準値
        /// </summary>
        public string BasisValueRB
        {
            get { return this.m_basisValueRB; }
            set { this.m_basisValueRB = value; NotifyChanged("BasisValueRB"); }
        }
        /// <summary>
        /// G-Rの基準値
        /// </summary>
        public string BasisValueGR
        {
            get { return this.m_basisValueGR; }
            set { this.m_basisValueGR = value; NotifyChanged("BasisValueGR"); }
        }
        /// <summary>
        /// B-Gの基準値
        /// </summary>
        public string BasisValueBG
        {
            get { return this.m_basisValueBG; }
            set { this.m_basisValueBG = value; NotifyChanged("BasisValueBG"); }
        }
        /// <summary>
        /// Multi Matrixの基準値
        /// </summary>
        public string BasisValueMultiMatrix
        {
            get { return this.m_basisValueMultiMatrix; }
            set { this.m_basisValueMultiMatrix = value; NotifyChanged("BasisValueMultiMatrix"); }
        }
        /// <summary>
        /// Hue1の基準値
        /// </summary>
        public string BasisValueHue1
        {
            // Hue1 to Hue16 and Saturation1 to Saturation16 follow the same pattern. Their number
            // N matches the HueN and SaturationN labels that GetExportOverviewData reads from each
            // camera control.
            get { return this.m_basisValueHue1; }
            set { this.m_basisValueHue1 = value; NotifyChanged("BasisValueHue1"); }
        }
        /// <summary>
        /// Saturation1の基準値
        /// </summary>
        public string BasisValueSaturation1
        {
            get { return this.m_basisValueSaturation1; }
            set { this.m_basisValueSaturation1 = value; NotifyChanged("BasisValueSaturation1"); }
        }
        /// <summary>
        /// Hue2の基準値
        /// </summary>
        public string BasisValueHue2
        {
            get { return this.m_basisValueHue2; }
            set { this.m_basisValueHue2 = value; NotifyChanged("BasisValueHue2"); }
        }
        /// <summary>
        /// Saturation2の基準値
        /// </summary>
        public string BasisValueSaturation2
        {
            get { return this.m_basisValueSaturation2; }
            set { this.m_basisValueSaturation2 = value; NotifyChanged("BasisValueSaturation2"); }
        }
        /// <summary>
        /// Hue3の基準値
        /// </summary>
        public string BasisValueHue3
        {
            get { return this.m_basisValueHue3; }
            set { this.m_basisValueHue3 = value; NotifyChanged("BasisValueHue3"); }
        }
        /// <summary>
        /// Saturation3の基準値
        /// </summary>
        public string BasisValueSaturation3
        {
            get { return this.m_basisValueSaturation3; }
            set { this.m_basisValueSaturation3 = value; NotifyChanged("BasisValueSaturation3"); }
        }
        /// <summary>
        /// Hue4の基準値
        /// </summary>
        public string BasisValueHue4
        {
            get { return this.m_basisValueHue4; }
            set { this.m_basisValueHue4 = value; NotifyChanged("BasisValueHue4"); }
        }
        /// <summary>
        /// Saturation4の基準値
        /// </summary>
        public string BasisValueSaturation4
        {
            get { return this.m_basisValueSaturation4; }
            set { this.m_basisValueSaturation4 = value; NotifyChanged("BasisValueSaturation4"); }
        }
        /// <summary>
        /// Hue5の基準値
        /// </summary>
        public string BasisValueHue5
        {
            get { return this.m_basisValueHue5; }
            set { this.m_basisValueHue5 = value; NotifyChanged("BasisValueHue5"); }
        }
        /// <summary>
        /// Saturation5の基準値
        /// </summary>
        public string BasisValueSaturation5
        {
            get { return this.m_basisValueSaturation5; }
            set { this.m_basisValueSaturation5 = value; NotifyChanged("BasisValueSaturation5"); }
        }
        /// <summary>
        /// Hue6の基準値
        /// </summary>
        public string BasisValueHue6
        {
            get { return this.m_basisValueHue6; }
            set { this.m_basisValueHue6 = value; NotifyChanged("BasisValueHue6"); }
        }
        /// <summary>
        /// Saturation6の基準値
        /// </summary>
        public string BasisValueSaturation6
        {
            get { return this.m_basisValueSaturation6; }
            set { this.m_basisValueSaturation6 = value; NotifyChanged("BasisValueSaturation6"); }
        }
        /// <summary>
        /// Hue7の基準値
        /// </summary>
        public string BasisValueHue7
        {
            get { return this.m_basisValueHue7; }
            set { this.m_basisValueHue7 = value; NotifyChanged("BasisValueHue7"); }
        }
        /// <summary>
        /// Saturation7の基準値
        /// </summary>
        public string BasisValueSaturation7
        {
            get { return this.m_basisValueSaturation7; }
            set { this.m_basisValueSaturation7 = value; NotifyChanged("BasisValueSaturation7"); }
        }
        /// <summary>
        /// Hue8の基準値
        /// </summary>
        public string BasisValueHue8
        {
            get { return this.m_basisValueHue8; }
            set { this.m_basisValueHue8 = value; NotifyChanged("BasisValueHue8"); }
        }
        /// <summary>
        /// Saturation8の基準値
        /// </summary>
        public string BasisValueSaturation8
        {
            get { return this.m_basisValueSaturation8; }
            set { this.m_basisValueSaturation8 = value; NotifyChanged("BasisValueSaturation8"); }
        }
        /// <summary>
        /// Hue9の基準値
        /// </summary>
        public string BasisValueHue9
        {
            get { return this.m_basisValueHue9; }
            set { this.m_basisValueHue9 = value; NotifyChanged("BasisValueHue9"); }
        }
        /// <summary>
        /// Saturation9の基準値
        /// </summary>
        public string BasisValueSaturation9
        {
            get { return this.m_basisValueSaturation9; }
            set { this.m_basisValueSaturation9 = value; NotifyChanged("BasisValueSaturation9"); }
        }
        /// <summary>
        /// Hue10の基準値
        /// </summary>
        public string BasisValueHue10
        {
            get { return this.m_basisValueHue10; }
            set { this.m_basisValueHue10 = value; NotifyChanged("BasisValueHue10"); }
        }
        /// <summary>
        /// Saturation10の基準値
        /// </summary>
        public string BasisValueSaturation10
        {
            get { return this.m_basisValueSaturation10; }
            set { this.m_basisValueSaturation10 = value; NotifyChanged("BasisValueSaturation10"); }
        }
        /// <summary>
        /// Hue11の基準値
        /// </summary>
        public string BasisValueHue11
        {
            get { return this.m_basisValueHue11; }
            set { this.m_basisValueHue11 = value; NotifyChanged("BasisValueHue11"); }
        }
        /// <summary>
        /// Saturation11の基準値
        /// </summary>
        public string BasisValueSaturation11
        {
            get { return this.m_basisValueSaturation11; }
            set { this.m_basisValueSaturation11 = value; NotifyChanged("BasisValueSaturation11"); }
        }
        /// <summary>
        /// Hue12の基準値
        /// </summary>
        public string BasisValueHue12
        {
            get { return this.m_basisValueHue12; }
            set { this.m_basisValueHue12 = value; NotifyChanged("BasisValueHue12"); }
        }
        /// <summary>
        /// Saturation12の基準値
        /// </summary>
        public string BasisValueSaturation12
        {
            get { return this.m_basisValueSaturation12; }
            set { this.m_basisValueSaturation12 = value; NotifyChanged("BasisValueSaturation12"); }
        }
        /// <summary>
        /// Hue13の基準値
        /// </summary>
        public string BasisValueHue13
        {
            get { return this.m_basisValueHue13; }
            set { this.m_basisValueHue13 = value; NotifyChanged("BasisValueHue13"); }
        }
        /// <summary>
        /// Saturation13の基準値
        /// </summary>
        public string BasisValueSaturation13
        {
            get { return this.m_basisValueSaturation13; }
            set { this.m_basisValueSaturation13 = value; NotifyChanged("BasisValueSaturation13"); }
        }
        /// <summary>
        /// Hue14の基準値
        /// </summary>
        public string BasisValueHue14
        {
            get { return this.m_basisValueHue14; }
            set { this.m_basisValueHue14 = value; NotifyChanged("BasisValueHue14"); }
        }
        /// <summary>
        /// Saturation14の基準値
        /// </summary>
        public string BasisValueSaturation14
        {
            get { return this.m_basisValueSaturation14; }
            set { this.m_basisValueSaturation14 = value; NotifyChanged("BasisValueSaturation14"); }
        }
        /// <summary>
        /// Hue15の基準値
        /// </summary>
        public string BasisValueHue15
        {
            get { return this.m_basisValueHue15; }
            set { this.m_basisValueHue15 = value; NotifyChanged("BasisValueHue15"); }
        }
        /// <summary>
        /// Saturation15の基準値
        /// </summary>
        public string BasisValueSaturation15
        {
            get { return this.m_basisValueSaturation15; }
            set { this.m_basisValueSaturation15 = value; NotifyChanged("BasisValueSaturation15"); }
        }
        /// <summary>
        /// Hue16の基準値
        /// </summary>
        public string BasisValueHue16
        {
            get { return this.m_basisValueHue16; }
            set { this.m_basisValueHue16 = value; NotifyChanged("BasisValueHue16"); }
        }
        /// <summary>
        /// Saturation16の基準値
        /// </summary>
        public string BasisValueSaturation16
        {
            get { return this.m_basisValueSaturation16; }
            // Last of the 42 basis values. Together they mirror, one for one, the 42 export rows.
            set { this.m_basisValueSaturation16 = value; NotifyChanged("BasisValueSaturation16"); }
        }

        #endregion

        #region 変数

        /// <summary>
        /// ScanCommand.
        /// </summary>
        private CommandId[] m_scan_commands = new CommandId[]{
            CommandId.CMDID_SDMATRIXRG,
            CommandId.CMDID_SDMATRIXGB,
            CommandId.CMDID_SDMATRIXBR,
            CommandId.CMDID_SDMATRIXRB,
            CommandId.CMDID_SDMATRIXGR,
            CommandId.CMDID_SDMATRIXBG,
            CommandId.CMDID_SDMATRIXHUE0,
            CommandId.CMDID_SDMATRIXSATURATION0,
            CommandId.CMDID_SDMATRIXHUE1,
            CommandId.CMDID_SDMATRIXSATURATION1,
            CommandId.CMDID_SDMATRIXHUE2,
            CommandId.CMDID_SDMATRIXSATURATION2,
            CommandId.CMDID_SDMATRIXHUE3,
            CommandId.CMDID_SDMATRIXSATURATION3,
            CommandId.CMDID_SDMATRIXHUE4,
            CommandId.CMDID_SDMATRIXSATURATION4,
            CommandId.CMDID_SDMATRIXHUE5,
            CommandId.CMDID_SDMATRIXSATURATION5,
            CommandId.CMDID_SDMATRIXHUE6,
            CommandId.CMDID_SDMATRIXSATURATION6,
            CommandId.CMDID_SDMATRIXHUE7,
            CommandId.CMDID_SDMATRIXSATURATION7,
            CommandId.CMDID_SDMATRIXHUE8,
            CommandId.CMDID_SDMATRIXSATURATION8,
            CommandId.CMDID_SDMATRIXHUE9,
            CommandId.CMDID_SDMATRIXSATURATION9,
            CommandId.CMDID_SDMATRIXHUE10,
            CommandId.CMDID_SDMATRIXSATURATION10,
            CommandId.CMDID_SDMATRIXHUE11,
            CommandId.CMDID_SDMATRIXSATURATION11,
            CommandId.CMDID_SDMATRIXHUE12,
            CommandId.CMDID_SDMATRIXSATURATION12,
            CommandId.CMDID_SDMATRIXHUE13,
            CommandId.CMDID_SDMATRIXSATURATION13,
            CommandId.CMDID_SDMATRIXHUE14,
            CommandId.CMDID_SDMATRIXSATURATION14,
            CommandId.CMDID_SDMATRIXHUE15,
            CommandId.CMDID_SDMATRIXSATURATION15,
            CommandId.CMDID_CCUSDFUNC02,
            CommandId.CMDID_CCUSDFUNC03,
        };

        /// <summary>
        /// 基準カメラ番号.
        /// </summary>
        private int m_basisCameraNo = -1;

        /// <summary>
        /// 選択カメラ番号.
        /// </summary>
        private int m_selectCameraNo = -1;

        /// <summary>
        /// SD Matrixの基準値
        /// </summary>
        private string m_basisValueSdMatrix = null;
        /// <summary>
        /// Preset Matrixの基準値
        /// </summary>
        private string m_basisValuePresetMatrix = null;
        /// <summary>
        /// User Matrixの基準値
        /// </summary>
        private string m_basisValueUserMatrix = null;
        /// <summary>
        /// R-Gの基準値
        /// </summary>
        private string m_basisValueRG = null;
        /// <summary>
        /// G-Bの基準値
        /// </summary>
        private string m_basisValueGB = null;
        /// <summary>
        /// B-Rの基準値
        /// </summary>
        private string m_basisValueBR = null;
        /// <summary>
        /// R-Bの基準値
        /// </summary>
        private string m_basisValueRB = null;
        /// <summary>
        /// G-Rの基準値
        /// </summary>
        private string m_basisValueGR = null;
        /// <summary>
        /// B-Gの基準値
        /// </summary>
        private string m_basisValueBG = null;
        /// <summary>
        /// Multi Matrixの基準値
        /// </summary>
        private string m_basisValueMultiMatrix = null;
        /// <summary>
        /// Hue1の基準値
        /// </summary>
        private string m_basisValueHue1 = null;
        /// <summary>
        /// Saturation1の基準値
        /// </summary>
        private string m_basisValueSaturation1 = null;
        /// <summary>
        /// Hue2の基準値
        /// </summary>
        private string m_basisValueHue2 = null;
        /// <summary>
        /// Saturation2の基準値
        /// </summary>
        private string m_basisValueSaturation2 = null;
        /// <summary>
        /// Hue3の基準値
        /// </summary>
        private string m_basisValueHue3 = null;
        /// <summary>
        /// Saturation3の基準値
        /// </summary>
        private string m_basisValueSaturation3 = null;
        /// <summary>
        /// Hue4の基準値
        /// </summary>
        private string m_basisValueHue4 = null;
        /// <summary>
        /// Saturation4の基準値
        /// </summary>
        private string m_basisValueSaturation4 = null;
        /// <summary>
        /// Hue5の基準値
        /// </summary>
        private string m_basisValueHue5 = null;
        /// <summary>
        /// Saturation5の基準値
        /// </summary>
        private string m_basisValueSaturation5 = null;
        /// <summary>
        /// Hue6の基準値
        /// </summary>
        private string m_basisValueHue6 = null;
        /// <summary>
        /// Saturation6の基準値
        /// </summary>
        private string m_basisValueSaturation6 = null;
        /// <summary>
        /// Hue7の基準値
        /// </summary>
        private string m_basisValueHue7 = null;
        /// <summary>
        /// Saturation7の基準値
        /// </summary>
        private string m_basisValueSaturation7 = null;
        /// <summary>
        /// Hue8の基準値
        /// </summary>
        private string m_basisValueHue8 = null;
        /// <summary>
        /// Saturation8の基準値
        /// </summary>
        private string m_basisValueSaturation8 = null;
        /// <summary>
        /// Hue9の基準値
        /// </summary>
        private string m_basisValueHue9 = null;
        /// <summary>
        /// Saturation9の基準値
        /// </summary>
        private string m_basisValueSaturation9 = null;
        /// <summary>
        /// Hue10の基準値
        /// </summary>
        private string m_basisValueHue10 = null;
        /// <summary>
        /// Saturation10の基準値
        /// </summary>
        private string m_basisValueSaturation10 = null;
        /// <summary>
        /// Hue11の基準値
        /// </summary>
        private string m_basisValueHue11 = null;
        /// <summary>
        /// Saturation11の基準値
        /// </summary>
        private string m_basisValueSaturation11 = null;
        /// <summary>
        /// Hue12の基準値
        /// </summary>
        private string m_basisValueHue12 = null;
        /// <summary>
        /// Saturation12の基準値
        /// </summary>
        private string m_basisValueSaturation12 = null;
        /// <summary>
        /// Hue13の基準値
        /// </summary>
        private string m_basisValueHue13 = null;
        /// <summary>
        /// Saturation13の基準値
        /// </summary>
        private string m_basisValueSaturation13 = null;
        /// <summary>
        /// Hue14の基準値
        /// </summary>
        private string m_basisValueHue14 = null;
        /// <summary>
        /// Saturation14の基準値
        /// </summary>
        private string m_basisValueSaturation14 = null;
        /// <summary>
        /// Hue15の基準値
        /// </summary>
        private string m_basisValueHue15 = null;
        /// <summary>
        /// Saturation15の基準値
        /// </summary>
        private string m_basisValueSaturation15 = null;
        /// <summary>
        /// Hue16の基準値
        /// </summary>
        private string m_basisValueHue16 = null;
        /// <summary>
        /// Saturation16の基準値
        /// </summary>
        private string m_basisValueSaturation16 = null;
  
        #endregion

        /// <summary>
        /// SD Matrix パラメータコントロールの制御
        /// </summary>
        /// <param name="cam_no">選択なら>0、無効なら<1</param>
        private void SetOverviewParameterControl(int cam_no)
        {
            // Stays -1 unless the selected camera's control is found still visible. In that case
            // the editor is not moved.
            int insertIdx = -1;

            // 選択カメラのコントロール以外を表示状態に
            for (int ix = 0; ix < this.spOvw.Children.Count; ix++)
            {
                // Only camera controls are examined. The editor and any other children are left
                // untouched by this loop.
                if (this.spOvw.Children[ix] is IOverviewCtrl)
                {
                    IOverviewCtrl child = this.spOvw.Children[ix] as IOverviewCtrl;
                    if (child.CameraNo == cam_no)
                    {
                        // Only a still-visible selected control is hidden, and the slot right
                        // after it is recorded. Example: children 1, 2, 3 with camera 2 selected
                        // hides index 1 and sets insertIdx to 2. On a later call the control is
                        // already hidden, so the editor stays where it is.
                        if (child.Visible)
                        {
                            child.Visible = false;
                            insertIdx = ix + 1;
                        }
                        // Skipping the rest of the loop body keeps the selected control from being
                        // made visible again just below.
                        continue;
                    }
                    // Visible→falseにするとFocus設定してしまうため必要なときのみ設定する
                    if (!child.Visible)
                    {
                        // A control hidden while its camera was selected becomes visible again
                        // once another camera is selected.
                        child.Visible = true;
                    }
                }
            }

            if (insertIdx >= 0)
            {
                // The editor's current index, or -1 when it is not in spOvw yet.
                int idx = spOvw.Children.IndexOf(m_ctrl);
                if (idx >= 0)
                {
                    if (idx < insertIdx)
                    {
                        // Removing the editor from above the target shifts later children up by
                        // one. Example: children 1, editor, 2, 3 with camera 3 selected give
                        // insertIdx 4. After the decrement to 3 and the removal, the list is 1, 2,
                        // 3, and the insert gives 1, 2, 3, editor. Index 4 would lie past the end
                        // of that list.
                        insertIdx--;
                    }
                    spOvw.Children.RemoveAt(idx);
                }
                // The editor is pointed at the selected camera before it is inserted, so it shows
                // that camera when it appears.
                m_ctrl.SetCameraNo(cam_no);

                spOvw.Children.Insert(insertIdx, m_ctrl);
            }
        }
    }
}
