/*
 * Keeps one black overview row per connected camera in a stack ordered by camera number, and
 * one shared parameter editor that takes the place of the selected camera's row. Initialize
 * sizes the row array from the camera count and creates the editor. SetupControl adds rows for
 * connected (with OverviewSelect: visible) cameras, removes rows of disconnected ones, moves the
 * editor below the selected camera and re-initializes every row. The Basis* properties hold the
 * basis camera's values that the rows compare against.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using Telririx.Msupc1;
using Telririx.Common.OverviewIF;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// MsuOverviewBlackPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuOverviewBlackPanelControl : UserControl, INotifyPropertyChanged, IOverviewPanel
    {
        /// <summary>
        /// Delegate shape for IrisMbActived: it takes no arguments and returns nothing, so a
        /// listener learns only that the event happened, not which camera or value it concerns.
        /// </summary>
        public delegate void IrisMbActiveDelegate();
        /// <summary>
        /// Raised each time the parameter editor raises its own IrisMbActived. Initialize wires
        /// this forwarding once per initialize cycle, and the forwarder checks for null, so the
        /// panel works when nobody listens.
        /// </summary>
        public event IrisMbActiveDelegate IrisMbActived;

        #region PropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged only when someone has subscribed. The names passed in are literal
        /// strings, so they must match the property names exactly for bindings to update.
        /// </summary>
        void NotifyChanged(string property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
        #endregion

        /// <summary>
        /// A fixed identifier that does not depend on any state, so it can be read before
        /// Initialize.
        /// </summary>
        public OverviewId PanelId
        {
            get { return OverviewId.PI_OVERVIEW_BLACK; }
        }
        /// <summary>
        /// Scanned commands for the black master, R, G and B values, listed in the same order as
        /// the four lines GetExportOverviewData builds.
        /// </summary>
        private CommandId[] m_scan_commands = new CommandId[]
        {
            CommandId.CMDID_BLACKMASTER,
            CommandId.CMDID_BLACKR,
            CommandId.CMDID_BLACKG,
            CommandId.CMDID_BLACKB,
        };
        /// <summary>
        /// Returns the field itself, not a copy, so a caller that writes into the array changes
        /// what every later caller sees.
        /// </summary>
        public CommandId[] ScanCommands
        {
            get { return m_scan_commands; }
        }

        /// <summary>
        /// カメラ毎のOverview画面のCtrl (カメラ番号-1 で参照)
        /// </summary>
        private IOverviewCtrl[] m_controls;
        /// <summary>
        /// Camera library passed to Initialize. SetupControl reads CameraCount and CnaValueArray
        /// from it, and Uninitialize sets it back to null.
        /// </summary>
        private Cnalib m_cna;
        /// <summary>
        /// Click callback handed to each row when SetupControl creates that row.
        /// </summary>
        private ClickDelegate m_clicked;
        /// <summary>
        /// カメラ毎の調整値Ctrl (選択カメラの行の位置に置く。0 は未配置)
        /// </summary>
        private MsuOverviewBlackParameterControl m_ctrl = null;

        /// <summary>
        /// -1 lies outside the 1-based camera numbers, so it means no basis camera has been chosen
        /// yet.
        /// </summary>
        private int m_basisCameraNo = -1;
        public int BasisCameraNo
        {
            get { return m_basisCameraNo; }
            set { m_basisCameraNo = value; NotifyChanged("BasisCameraNo"); }
        }
        /// <summary>
        /// The camera whose row the parameter editor replaces. With -1 no camera number matches, so
        /// SetupControl places no editor. The setter only notifies; the editor moves the next time
        /// SetupControl runs.
        /// </summary>
        private int m_selectCameraNo = -1;
        public int SelectCameraNo
        {
            get { return m_selectCameraNo; }
            set { m_selectCameraNo = value; NotifyChanged("SelectCameraNo"); }
        }

        public MsuOverviewBlackPanelControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Guards Initialize and Uninitialize so each runs once per cycle, and SetupControl does
        /// nothing while it is false. Only this assembly can set it.
        /// </summary>
        public bool IsInitializedPanel { get; internal set; }
        /// <summary>
        /// A call while already initialized is ignored, so a second call with a different library
        /// keeps the first library. Rows are not created here; the array starts all null and
        /// SetupControl fills it.
        /// </summary>
        public void Initialize(Cnalib cna, ClickDelegate clicked)
        {
            if (IsInitializedPanel == false)
            {
                m_cna = cna;
                m_clicked = clicked;
                // Slot cam_no - 1 holds camera cam_no's row. For example, a CameraCount of 4 gives
                // slots 0 to 3 for cameras 1 to 4.
                m_controls = new IOverviewCtrl[cna.CameraCount];

                // The editor is created here but not yet added to the stack.
                // SetOverviewParameterControl inserts it once a selected camera is connected and
                // has a visible row.
                m_ctrl = new MsuOverviewBlackParameterControl();
                m_ctrl.Initialize(cna);
                // 調整値CtrlのMB Active押下を、このパネルの通知先 (IrisMbActived) へ渡す
                m_ctrl.IrisMbActived += () => { if (IrisMbActived != null) { IrisMbActived(); } };

                IsInitializedPanel = true;
            }
        }
        /// <summary>
        /// Clears the stack before uninitializing the controls, then resets the flag so that a
        /// later Initialize builds a fresh set. A call while not initialized does nothing.
        /// </summary>
        public void Uninitialize()
        {
            if (IsInitializedPanel == true)
            {
                m_cna = null;
                m_clicked = null;

                spOvw.Children.Clear();

                if (m_ctrl != null)
                {
                    // The editor's Uninitialize runs only while the editor still reports that it
                    // is initialized.
                    if (m_ctrl.IsInitializedPrmCtrl == true) { m_ctrl.Uninitialize(); }
                    m_ctrl = null;
                }

                if (m_controls != null)
                {
                    foreach (IOverviewCtrl ctrl in m_controls)
                    {
                        if (ctrl != null) { ctrl.Uninitialize(); }
                    }
                    m_controls = null;
                }

                IsInitializedPanel = false;
            }
        }
        /// <summary>
        /// Goes through cameras 1 to CameraCount in order. It can be called repeatedly: a row is
        /// created only when its slot is empty, so a camera never gets a second row.
        /// </summary>
        public void SetupControl()
        {
            if (IsInitializedPanel == true)
            {
                // The cast requires the running application object to be App. App supplies
                // OverviewSelect and the per-camera visibility flags, which are indexed like the
                // row array (i = cam_no - 1).
                App app = (App)Application.Current;

                for (int i = 0; i < m_cna.CameraCount; i++)
                {
                    int cam_no = i + 1;
                    // CnaValueArray is indexed by camera number, not by i, so entries 1 through
                    // CameraCount are read.
                    if (m_cna.CnaValueArray[cam_no].Connect == true)
                    {
                        // A row is created only when the slot is empty and either overview
                        // selection is off or this camera is flagged visible. A connected camera
                        // that already has a row keeps it, whatever its flag says now.
                        if (m_controls[i] == null
                        && (app.OverviewSelect == false || app.OverviewCameraVisiblity[i].m_visible))
                        {
                            IOverviewCtrl ctrl = new MsuOverviewBlackControl();
                            m_controls[i] = ctrl;
                            // The camera number must be set before InsertControl, because
                            // InsertControl orders the rows by it.
                            m_controls[i].CameraNo = cam_no;
                            m_controls[i].SetClickCallback(m_clicked);
                            InsertControl(ctrl);
                        }
                        // This runs for the selected camera even when no row was created in this
                        // call. SetOverviewParameterControl leaves the editor alone if that row is
                        // already hidden.
                        if (cam_no == SelectCameraNo)
                        {
                            SetOverviewParameterControl(cam_no);
                        }
                    }
                    else
                    {
                        // A selected camera that has disconnected loses the editor. GetCameraNo()
                        // > 0 means the editor is currently placed, and resetting it to 0 makes
                        // this block run only once.
                        if (cam_no == SelectCameraNo && m_ctrl.GetCameraNo() > 0)
                        {
                            spOvw.Children.Remove(m_ctrl);
                            m_ctrl.SetCameraNo(0);
                            // Every hidden row is shown again, so no row stays hidden behind an
                            // editor that has been removed.
                            foreach (UIElement child in spOvw.Children)
                            {
                                IOverviewCtrl other = child as IOverviewCtrl;
                                if (other != null && !other.Visible)
                                {
                                    other.Visible = true;
                                }
                            }
                        }
                        // The disconnected camera's row is taken off the stack and uninitialized.
                        // Its slot is cleared so that a reconnect creates a new row.
                        if (m_controls[i] != null)
                        {
                            spOvw.Children.Remove((UIElement)m_controls[i]);
                            m_controls[i].Uninitialize();
                            m_controls[i] = null;
                        }
                    }
                }
                // This runs after all additions and removals, so on every call each row present,
                // whether old or new, is initialized again with the current library and this
                // panel.
                foreach (IOverviewCtrl ctrl in m_controls)
                {
                    if (ctrl != null) { ctrl.Initialize(m_cna, this); }
                }
            }
        }
        /// <summary>
        /// カメラ番号の昇順になる位置に挿入する (番号の大きい行の前、無ければ末尾)
        /// </summary>
        private void InsertControl(IOverviewCtrl ctrl)
        {
            // A linear scan that inserts before the first row with a larger camera number. With
            // rows 1, 3 and 4, a new row 2 finds row 3 at index 1 and goes in at index 1. Children
            // that are not IOverviewCtrl are skipped.
            for (int i = 0; i < spOvw.Children.Count; i++)
            {
                IOverviewCtrl ovw_ctrl = spOvw.Children[i] as IOverviewCtrl;
                if (ovw_ctrl != null && ovw_ctrl.CameraNo > ctrl.CameraNo)
                {
                    spOvw.Children.Insert(i, (UIElement)ctrl);
                    return;
                }
            }
            spOvw.Children.Add((UIElement)ctrl);
        }
        /// <summary>
        /// Returns the row for a 1-based camera number. It returns null when the number is below 1,
        /// above SL_MAX_CAMERA_COUNT or past the array, or when the camera has no row. Initialize
        /// must have run first, because m_controls is counted.
        /// </summary>
        public IOverviewCtrl GetControl(int cam_no)
        {
            if (1 <= cam_no && cam_no <= (int)SettingLimit.SL_MAX_CAMERA_COUNT && cam_no - 1 < m_controls.Count())
            {
                return m_controls[cam_no - 1];
            }
            return null;
        }
        public string[] GetExportOverviewData()
        {
            string[] strs = new string[4];
            strs[0] = "\"Black Master\"";
            strs[1] = "\"Black R\"";
            strs[2] = "\"Black G\"";
            strs[3] = "\"Black B\"";

            for (int i = 0; i < m_controls.Count(); i++)
            {
                if (m_controls[i] != null)
                {
                    // This cast holds because SetupControl fills the slots only with
                    // MsuOverviewBlackControl. The values are the text the row currently displays.
                    MsuOverviewBlackControl ctrl = (MsuOverviewBlackControl)m_controls[i];
                    strs[0] += String.Format(",\"{0}\"", ctrl.Master.Content);
                    strs[1] += String.Format(",\"{0}\"", ctrl.Red.Content);
                    strs[2] += String.Format(",\"{0}\"", ctrl.Green.Content);
                    strs[3] += String.Format(",\"{0}\"", ctrl.Blue.Content);
                }
            }
            return strs;
        }

        /// <summary>
        /// 選択カメラの行を隠し、その直後に調整値Ctrlを置く (他の行は表示に戻す)
        /// </summary>
        private void SetOverviewParameterControl(int cam_no)
        {
            // index ends as the position just below the selected row. It stays -1 when that row is
            // missing or already hidden, and then the editor is not moved.
            int index = -1;
            for (int i = 0; i < spOvw.Children.Count; i++)
            {
                IOverviewCtrl ctrl = spOvw.Children[i] as IOverviewCtrl;
                if (ctrl != null)
                {
                    if (ctrl.CameraNo == cam_no)
                    {
                        // Only a visible row is hidden and counted, so a repeat call for the same
                        // camera finds it hidden and leaves the editor where it is.
                        if (ctrl.Visible == true)
                        {
                            ctrl.Visible = false;
                            index = i + 1;
                        }
                    }
                    else if (ctrl.Visible == false)
                    {
                        ctrl.Visible = true;
                    }
                }
            }
            if (index >= 0)
            {
                // If the editor already sits above the target, removing it shifts the target up by
                // one. For example, with cam1 (hidden), editor, cam2, cam3 and cam3 selected,
                // index is 4 and the editor is at 1, so index becomes 3. After the removal,
                // inserting at 3 puts the editor right after cam3.
                int exIndex = spOvw.Children.IndexOf(m_ctrl);
                if (exIndex >= 0)
                {
                    if (exIndex < index) { index--; }
                    spOvw.Children.RemoveAt(exIndex);
                }
                // The editor is told which camera it edits before it is inserted under that
                // camera's row.
                m_ctrl.SetCameraNo(cam_no);
                spOvw.Children.Insert(index, m_ctrl);
            }
        }

        /// <summary>
        /// The basis values are strings set from outside; the panel only stores them and raises
        /// PropertyChanged under the matching name.
        /// </summary>
        private string m_basisValueMaster;
        public string BasisValueMaster
        {
            get { return m_basisValueMaster; }
            set { m_basisValueMaster = value; NotifyChanged("BasisValueMaster"); }
        }
        private string m_basisValueRed;
        public string BasisValueRed
        {
            get { return m_basisValueRed; }
            set { m_basisValueRed = value; NotifyChanged("BasisValueRed"); }
        }
        private string m_basisValueGreen;
        public string BasisValueGreen
        {
            get { return m_basisValueGreen; }
            set { m_basisValueGreen = value; NotifyChanged("BasisValueGreen"); }
        }
        private string m_basisValueBlue;
        public string BasisValueBlue
        {
            get { return m_basisValueBlue; }
            set { m_basisValueBlue = value; NotifyChanged("BasisValueBlue"); }
        }
    }
}
