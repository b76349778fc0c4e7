/*
 * Keeps a vertical stack of per-camera header rows for the knee saturation overview, one row per
 * connected camera, always ordered by camera number. Initialize stores the camera library and
 * click callback and sizes a slot array to the camera count. SetupControl must follow it, and each
 * call brings the rows in line with connection state and the camera selection, then initializes
 * every row with this panel. Uninitialize empties the stack and uninitializes the rows, after
 * which Initialize must run again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telririx.Common.OverviewIF;
using Telririx.Common.CnaClassLibrary;
using System.ComponentModel;
using Telririx.Common.CommandPanelIF;
using Telririx.CommonControls;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// MsuOverviewKneeSaturationHeaderPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuOverviewKneeSaturationHeaderPanelControl : UserControl, INotifyPropertyChanged, IOverviewPanel
    {
        /// <summary>
        /// The switch byte that holds the switch state (CHUFUNC01) is requested for scanning here,
        /// while the full knee saturation panel requests the level.
        /// </summary>
        private CommandId[] m_scan_commands = new CommandId[] { CommandId.CMDID_CHUFUNC01 };

        /// <summary>
        /// One slot per camera, indexed by camera number minus one, so slot 0 belongs to camera 1;
        /// null means that camera has no row. It is sized in Initialize and is null before it and
        /// after Uninitialize.
        /// </summary>
        private IOverviewCtrl[] m_controls = null;

        private Cnalib m_cna = null;
        private ClickDelegate m_clicked = null;

        /// <summary>
        /// Both camera numbers start at -1 and are only stored and announced here; setting them
        /// does not change which rows exist.
        /// </summary>
        private int m_basisCameraNo = -1;
        private int m_selectCameraNo = -1;

        private string m_basisValueKneeSatOnOff = null;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged with the given name on every setter call, with no check whether
        /// the value changed, so bound targets refresh even when the same value is assigned again.
        /// </summary>
        private void NotifyChanged(string property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }

        public MsuOverviewKneeSaturationHeaderPanelControl()
        {
            InitializeComponent();
        }

        #region IOverviewPanel メンバー

        /// <summary>
        /// パネルIDを返します
        /// </summary>
        public OverviewId PanelId
        {
            get { return OverviewId.PI_OVERVIEW_KNEE_SATURATION; }
        }

        public CommandId[] ScanCommands
        {
            get { return m_scan_commands; }
        }

        public int BasisCameraNo
        {
            get { return m_basisCameraNo; }
            set
            {
                m_basisCameraNo = value;
                NotifyChanged("BasisCameraNo");
            }
        }

        public int SelectCameraNo
        {
            get { return m_selectCameraNo; }
            set
            {
                m_selectCameraNo = value;
                NotifyChanged("SelectCameraNo");
            }
        }

        /// <summary>
        /// 初期化済みならTrue
        /// </summary>
        public bool IsInitializedPanel { get; internal set; }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="cna">cna</param>
        /// <param name="clicked">クリック通知関数</param>
        public void Initialize(Cnalib cna, ClickDelegate clicked)
        {
            // The flag makes a second Initialize a no-op, keeping the first library and callback
            // until Uninitialize resets it.
            if (IsInitializedPanel == false)
            {
                m_cna = cna;
                m_clicked = clicked;

                m_controls = new IOverviewCtrl[m_cna.CameraCount];

                IsInitializedPanel = true;
            }
        }

        /// <summary>
        /// 初期化解除
        /// </summary>
        public void Uninitialize()
        {
            if (IsInitializedPanel == true)
            {
                m_cna = null;
                m_clicked = null;

                spOvw.Children.Clear();

                if (m_controls != null)
                {
                    foreach (IOverviewCtrl ctrl in m_controls)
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
        /// コントロールのセットアップ
        /// </summary>
        public void SetupControl()
        {
            if (IsInitializedPanel == true)
            {
                Telririx.Msupc1.App app = (Telririx.Msupc1.App)Application.Current;

                for (int i = 0; i < m_cna.CameraCount; i++)
                {
                    // Camera numbers are 1-based: slot i maps to camera i + 1, and the library's
                    // value array is read at that camera number, so i = 0 reads entry 1.
                    int camera_no = i + 1;

                    if (m_cna.CnaValueArray[camera_no].Connect == true)
                    {
                        // With OverviewSelect off every connected camera gets a row; with it on, a
                        // row is created only when that camera's visibility flag is set. An
                        // existing row is left in place either way, so repeated calls add no
                        // duplicates.
                        if (app.OverviewSelect == false)
                        {
                            if (m_controls[i] == null)
                            {
                                MsuOverviewKneeSaturationHeaderControl ctrl = new MsuOverviewKneeSaturationHeaderControl();
                                m_controls[i] = ctrl;

                                m_controls[i].CameraNo = camera_no;
                                m_controls[i].SetClickCallback(m_clicked);

                                InsertControl(ctrl);
                            }
                        }
                        else
                        {
                            if (m_controls[i] == null && app.OverviewCameraVisiblity[i].m_visible == true)
                            {
                                MsuOverviewKneeSaturationHeaderControl ctrl = new MsuOverviewKneeSaturationHeaderControl();
                                m_controls[i] = ctrl;

                                m_controls[i].CameraNo = camera_no;
                                m_controls[i].SetClickCallback(m_clicked);

                                InsertControl(ctrl);
                            }
                        }
                    }
                    else
                    {
                        // A disconnected camera's row is removed from the stack, uninitialized and
                        // its slot cleared, so a new row is built if the camera reconnects.
                        if (m_controls[i] != null)
                        {
                            spOvw.Children.Remove((UIElement)m_controls[i]);
                            m_controls[i].Uninitialize();
                            m_controls[i] = null;
                        }
                    }
                }

                foreach (IOverviewCtrl ctrl in m_controls)
                {
                    if (ctrl != null)
                    {
                        ctrl.Initialize(m_cna, this);
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the stack sorted by camera number: the new row goes before the first row with a
        /// higher number, or at the end. Example: with rows for cameras 1, 3 and 5, inserting 4
        /// stops at index 2, giving 1, 3, 4, 5. Children that are not overview rows are skipped.
        /// </summary>
        private void InsertControl(IOverviewCtrl ctrl)
        {
            bool is_inserted = false;
            for (int i = 0; i < spOvw.Children.Count; i++)
            {
                IOverviewCtrl target = spOvw.Children[i] as IOverviewCtrl;
                if (target != null)
                {
                    if (target.CameraNo > ctrl.CameraNo)
                    {
                        spOvw.Children.Insert(i, (UIElement)ctrl);
                        is_inserted = true;
                        break;
                    }
                }
            }
            if (is_inserted == false)
            {
                spOvw.Children.Add((UIElement)ctrl);
            }
        }

        public IOverviewCtrl GetControl(int cam_no)
        {
            // Accepts camera numbers 1 to 96 that also fit the slot array: with eight slots, 8
            // returns slot 7, while 0, 9 or 97 return null. A camera without a row also gives
            // null.
            if (1 <= cam_no && cam_no <= (int)SettingLimit.SL_MAX_CAMERA_COUNT && cam_no - 1 < m_controls.Count())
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

        public string BasisValueKneeSatOnOff
        {
            get { return m_basisValueKneeSatOnOff; }
            set
            {
                m_basisValueKneeSatOnOff = value;
                NotifyChanged("BasisValueKneeSatOnOff");
            }
        }
    }
}
