/*
 * Keeps one gain header overview control per connected camera in a stack ordered by camera number.
 * Initialize sizes the control array from the camera count. SetupControl adds controls for
 * connected (with OverviewSelect: visible) cameras, removes those of disconnected ones and
 * re-initializes every control. The Basis* properties hold the basis camera's values that the
 * controls compare against.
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
    /// MsuOverviewGainHeaderPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuOverviewGainHeaderPanelControl : UserControl, INotifyPropertyChanged, IOverviewPanel
    {
        #region PropertyChanged
        /// <summary>
        /// Raised via NotifyChanged when BasisCameraNo, SelectCameraNo or BasisValueMaster is set.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Fires only when there are subscribers. The literal name has to equal the property name
        /// for bindings to update.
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
        /// A fixed identifier that is readable even before Initialize.
        /// </summary>
        public OverviewId PanelId
        {
            get { return OverviewId.PI_OVERVIEW_GAIN; }
        }
        /// <summary>
        /// Two scanned commands, held in a shared array.
        /// </summary>
        private CommandId[] m_scan_commands = new CommandId[]
        {
            CommandId.CMDID_GAINMASTER,
            CommandId.CMDID_GAINMASTERDB,
        };
        /// <summary>
        /// Returns the field itself, not a copy, so writing into it affects all later callers.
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
        /// Provided by Initialize and cleared by Uninitialize. SetupControl gets CameraCount and
        /// the connection states from it.
        /// </summary>
        private Cnalib m_cna;
        /// <summary>
        /// Passed to each row when the row is created.
        /// </summary>
        private ClickDelegate m_clicked;

        /// <summary>
        /// -1 is below the first camera number, 1, so no basis camera is set.
        /// </summary>
        private int m_basisCameraNo = -1;
        public int BasisCameraNo
        {
            get { return m_basisCameraNo; }
            set { m_basisCameraNo = value; NotifyChanged("BasisCameraNo"); }
        }
        /// <summary>
        /// Only stored and announced; this panel has no editor that depends on it.
        /// </summary>
        private int m_selectCameraNo = -1;
        public int SelectCameraNo
        {
            get { return m_selectCameraNo; }
            set { m_selectCameraNo = value; NotifyChanged("SelectCameraNo"); }
        }

        public MsuOverviewGainHeaderPanelControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// SetupControl and the two lifecycle methods check it, so calls made in the wrong state do
        /// nothing. Its setter is internal.
        /// </summary>
        public bool IsInitializedPanel { get; internal set; }
        /// <summary>
        /// A repeated call while initialized is ignored. The array gets one null slot per camera,
        /// indexed by camera number minus one.
        /// </summary>
        public void Initialize(Cnalib cna, ClickDelegate clicked)
        {
            if (IsInitializedPanel == false)
            {
                m_cna = cna;
                m_clicked = clicked;
                m_controls = new IOverviewCtrl[cna.CameraCount];

                IsInitializedPanel = true;
            }
        }
        /// <summary>
        /// Clears the stack, uninitializes the rows that exist and drops the array, then resets the
        /// flag.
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
                        if (ctrl != null) { ctrl.Uninitialize(); }
                    }
                    m_controls = null;
                }

                IsInitializedPanel = false;
            }
        }
        public void SetupControl()
        {
            if (IsInitializedPanel == true)
            {
                // Requires Application.Current to be App. It gives OverviewSelect and the
                // visibility flags indexed by i.
                App app = (App)Application.Current;

                for (int i = 0; i < m_cna.CameraCount; i++)
                {
                    int cam_no = i + 1;
                    // Connection is read by 1-based camera number, from entries 1 through
                    // CameraCount.
                    if (m_cna.CnaValueArray[cam_no].Connect == true)
                    {
                        // A new row is built only for an empty slot, and only with selection off
                        // or the camera marked visible. An existing row is never removed for a
                        // cleared flag.
                        if (m_controls[i] == null
                        && (app.OverviewSelect == false || app.OverviewCameraVisiblity[i].m_visible))
                        {
                            IOverviewCtrl ctrl = new MsuOverviewGainHeaderControl();
                            m_controls[i] = ctrl;
                            // Must be set before InsertControl, which compares camera numbers.
                            m_controls[i].CameraNo = cam_no;
                            m_controls[i].SetClickCallback(m_clicked);
                            InsertControl(ctrl);
                        }
                    }
                    else
                    {
                        // On disconnect, the row leaves the stack, is uninitialized and its slot
                        // is nulled, so a reconnect creates a new one.
                        if (m_controls[i] != null)
                        {
                            spOvw.Children.Remove((UIElement)m_controls[i]);
                            m_controls[i].Uninitialize();
                            m_controls[i] = null;
                        }
                    }
                }
                // Runs once the loop is done, so every row present is initialized again on each
                // call, new and old alike.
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
            // Puts the row before the first one with a bigger camera number, or at the end if
            // there is none. With rows 1 and 2, a new row 4 is appended.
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
        public IOverviewCtrl GetControl(int cam_no)
        {
            // Null for numbers out of range or cameras without a row. m_controls must already
            // exist.
            if (1 <= cam_no && cam_no <= (int)SettingLimit.SL_MAX_CAMERA_COUNT && cam_no - 1 < m_controls.Count())
            {
                return m_controls[cam_no - 1];
            }
            return null;
        }
        /// <summary>
        /// No export lines for this panel; the result is null, not an empty array.
        /// </summary>
        public string[] GetExportOverviewData()
        {
            return null;
        }

        /// <summary>
        /// A string set from outside. It is stored and announced with PropertyChanged, and nothing
        /// else.
        /// </summary>
        private string m_basisValueMaster;
        public string BasisValueMaster
        {
            get { return m_basisValueMaster; }
            set { m_basisValueMaster = value; NotifyChanged("BasisValueMaster"); }
        }
    }
}
