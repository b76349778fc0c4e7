/*
 * Builds and keeps up a row of per-camera gamma table header controls inside the spOvw stack
 * panel, and gives the overview framework its panel id and gamma read commands. Initialize stores
 * the camera library and the click callback, and sizes one slot per camera. SetupControl does
 * nothing before that. It fills empty slots for connected cameras (all of them, or only those
 * marked visible in selection mode), empties slots whose camera is no longer connected, and then
 * calls Initialize on every remaining control. InsertControl keeps the stack in camera-number
 * order, GetControl maps a 1-based camera number back to its slot, and Uninitialize undoes all of
 * this so Initialize can run again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telririx.Msupc1;

using Telririx.Common.OverviewIF;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// MsuOverviewGammaTableHeaderPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuOverviewGammaTableHeaderPanelControl : UserControl, INotifyPropertyChanged, IOverviewPanel
    {
        #region Variable

        /// <summary>
        /// Holds one slot per camera: slot i holds camera i+1's control, or null. It is created by
        /// Initialize and dropped by Uninitialize.
        /// </summary>
        private IOverviewCtrl[] m_controls;
        private Cnalib m_cna;

        private ClickDelegate m_clicked;

        /// <summary>
        /// These are the gamma read commands handed out through ScanCommands, in this order.
        /// </summary>
        CommandId[] m_scan_commands = new CommandId[]
        {
            CommandId.CMDID_GAMMATABLETYPE,
            CommandId.CMDID_GAMMATABLESTANDARD,
            CommandId.CMDID_GAMMATABLEHYPER,
            CommandId.CMDID_GAMMATABLESPECIAL,
            CommandId.CMDID_GAMMATABLEUSER,
        };

        /// <summary>
        /// Both camera numbers are -1 until set, and their setters raise PropertyChanged.
        /// </summary>
        private int m_basisCameraNo = -1;
        private int m_selectCameraNo = -1;
        private string m_basisValueGammaType;
        #endregion

        public event PropertyChangedEventHandler PropertyChanged;
        // INotifyPropertyChanged member.
        private void NotifyChanged(string property)
        {
            // With no subscribers the event is null, so raising it without this check would throw
            // NullReferenceException.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(
                                      this,
                                      new PropertyChangedEventArgs(property));
            }
        }

        #region IOverviewPanel member

        public MsuOverviewGammaTableHeaderPanelControl()
        {
            InitializeComponent();
        }


        public OverviewId PanelId { get { return OverviewId.PI_OVERVIEW_GAMMA_TABLE; } }

        /// <summary>
        /// Returns the field's own array, so a caller that writes into it changes what later scans
        /// use.
        /// </summary>
        public CommandId[] ScanCommands { get{ return m_scan_commands; } }

        public int BasisCameraNo
        {
            get { return m_basisCameraNo; }
            set
            {
                m_basisCameraNo = value;
                this.NotifyChanged("BasisCameraNo");
            }
        }
        public int SelectCameraNo
        {
            get { return m_selectCameraNo; }
            set
            {
                m_selectCameraNo = value;
                this.NotifyChanged("SelectCameraNo");
            }
        }

        public bool IsInitializedPanel { get; internal set; }

        public void Initialize(Cnalib cna, ClickDelegate clicked)
        {
            // A second call before Uninitialize is ignored, so the first cna and callback stay in
            // effect.
            if (this.IsInitializedPanel == false)
            {
                m_cna = cna;
                m_clicked = clicked;
                // The array is sized from CameraCount at this moment, and SetupControl and
                // GetControl rely on this length.
                m_controls = new IOverviewCtrl[m_cna.CameraCount];
                this.IsInitializedPanel = true;
            }
        }

        public void Uninitialize()
        {
            if (this.IsInitializedPanel == true)
            {
                m_cna = null;
                m_clicked = null;
                // Children leave the stack before each control is uninitialized.
                spOvw.Children.Clear();
                if (m_controls != null)
                {
                    foreach (IOverviewCtrl ctrl in m_controls)
                    {
                        if (ctrl != null) { ctrl.Uninitialize(); }
                    }
                    m_controls = null;
                }
                this.IsInitializedPanel = false;
            }
        }

        public void SetupControl()
        {
            // Before Initialize, m_cna and m_controls are null, so this guard keeps the loop from
            // dereferencing them.
            if (this.IsInitializedPanel == true)
            {
                App app = (App)System.Windows.Application.Current;

                for (int i = 0; i < m_cna.CameraCount; i++)
                {
                    // Slots are 0-based, but camera numbers and CnaValueArray indices are 1-based:
                    // slot 0 is camera 1.
                    int cam_no = i + 1;

                    // カメラが使用されている場合
                    if (m_cna.CnaValueArray[cam_no].Connect == true)
                    {
                        // 全カメラ表示の場合
                        if (app.OverviewSelect == false)
                        {
                            // コントロールがnull、つまり1回だけ処理する
                            if (m_controls[i] == null)
                            {
                                IOverviewCtrl view_bean = new MsuOverviewGammaTableHeaderControl() as IOverviewCtrl;
                                m_controls[i] = view_bean;

                                m_controls[i].CameraNo = cam_no;

                                // クリックイベントを呼び出すために呼び出し先のコールバック関数を保持
                                m_controls[i].SetClickCallback(m_clicked);
                                // The control is placed by camera number, so a camera that
                                // connects later lands between its neighbours rather than at the
                                // end.
                                this.InsertControl(view_bean);
                            }
                        }
                        // カメラ指定表示の場合
                        else
                        {
                            // 表示指定があるカメラのみ表示させる
                            if ((m_controls[i] == null) &&
                                (app.OverviewCameraVisiblity[i].m_visible == true))
                            {
                                // In selection mode a slot is filled only when
                                // OverviewCameraVisiblity[i] is true, and a slot that is already
                                // filled is left as it is.
                                IOverviewCtrl view_bean = new MsuOverviewGammaTableHeaderControl() as IOverviewCtrl;
                                m_controls[i] = view_bean;

                                m_controls[i].CameraNo = cam_no;

                                // クリックイベントを呼び出すために呼び出し先のコールバック関数を保持
                                m_controls[i].SetClickCallback(m_clicked);
                                this.InsertControl(view_bean);
                            }
                        }
                    }
                    // カメラが使用されていない場合
                    else
                    {
                        // カメラが存在している場合
                        if (m_controls[i] != null)
                        {
                            // The control leaves the visual tree first; then it is uninitialized
                            // and the slot is cleared, so a reconnect creates a new control.
                            spOvw.Children.Remove((UIElement)m_controls[i]);
                            m_controls[i].Uninitialize();
                            m_controls[i] = null;
                        }
                    }
                }

                // 全てのカメラコントロールを初期化する
                foreach (IOverviewCtrl ctrl in m_controls)
                {
                    // This runs on every SetupControl call, including for controls built in
                    // earlier calls, and passes this panel to each of them.
                    if (ctrl != null) { ctrl.Initialize(m_cna, this); }
                }
            }
        }

        private void InsertControl(IOverviewCtrl ctrl)
        {
            // Example: with children for cameras 1, 3 and 5 and a new camera 4, the scan stops at
            // index 2 (camera 5) and inserts there, giving 1, 3, 4, 5. A number larger than all of
            // them falls through to Add.
            bool is_added = false;
            for (int i = 0; i < spOvw.Children.Count; i++)
            {
                // Children that are not IOverviewCtrl are skipped and never count as a position.
                IOverviewCtrl exist_ctrl = spOvw.Children[i] as IOverviewCtrl;
                if (exist_ctrl != null)
                {
                    if(exist_ctrl.CameraNo > ctrl.CameraNo)
                    {
                        spOvw.Children.Insert(i, (UIElement)ctrl);
                        is_added = true;
                        break;
                    }
                }
            }
            if (is_added == false)
            {
                spOvw.Children.Add((UIElement)ctrl);
            }

        }

        public IOverviewCtrl GetControl(int cam_no)
        {
            // Only camera numbers from 1 to 96 that also fall within the slot array are accepted;
            // any other number, or an empty slot, yields null. Initialize must run first, because
            // Count() on a null m_controls throws.
            if ((1 <= cam_no) &&
                (cam_no <= (int)SettingLimit.SL_MAX_CAMERA_COUNT) &&
                (cam_no - 1) < this.m_controls.Count())
            {
                return m_controls[cam_no - 1];
            }
            return null;
        }

        public string[] GetExportOverviewData()
        {
            return null;
        }
        #endregion

        /// <summary>
        /// PropertyChanged is raised on every set, even when the value is unchanged.
        /// </summary>
        public string BasisValueGammaType
        {
            get { return m_basisValueGammaType; }
            set
            {
                m_basisValueGammaType = value;
                this.NotifyChanged("BasisValueGammaType");
            }

        }
    }
}
