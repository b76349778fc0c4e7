/*
 * Keeps one flicker-reduction header control per connected camera in the spOvw stack panel, sorted
 * by camera number. Initialize must run first: it stores the camera library and click callback and
 * sizes the slot array to the camera count. SetupControl then walks cameras 1 to CameraCount. It
 * creates a header for each newly connected camera (only visible ones when OverviewSelect is on),
 * removes headers of disconnected cameras, and finally initializes every live header with this
 * panel as owner. Uninitialize clears the panel and releases all headers, and GetControl maps a
 * camera number back to its slot.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.OverviewIF;
using Telririx.Msupc1;
using System;

namespace Telririx.Controls.MsuOverview
{
	/// <summary>
	/// MsuOverviewFlickerReductionHeaderPanelControl.xaml の相互作用ロジック
	/// </summary>
	public partial class MsuOverviewFlickerReductionHeaderPanelControl
		: UserControl, INotifyPropertyChanged, IOverviewPanel
	{
        #region MVVM

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyChanged(string property)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(property));
        }

        #endregion

        #region IOverviewPanelCtrlMemberId

        public OverviewId PanelId
        {
            get { return (OverviewId.PI_OVERVIEW_FLICKER_REDUCTION); }
        }

        #endregion

        /// <summary>
        /// This panel requests the switch byte that holds the on/off state (CHUFUNC07).
        /// </summary>
        private CommandId[] m_scan_commands = { CommandId.CMDID_CHUFUNC07 };
        public CommandId[] ScanCommands { get { return (m_scan_commands); } }

        /// <summary>
        /// Slot i holds the header for camera i + 1, or null when that camera has no header; the
        /// length equals CameraCount at Initialize time.
        /// </summary>
        private IOverviewCtrl[] m_controls;

        private int m_basisCameraNo = -1;
        public int BasisCameraNo
        {
            get { return (m_basisCameraNo); }
            set { m_basisCameraNo = value; NotifyChanged("BasisCameraNo"); }
        }
        private int m_selectCameraNo = -1;
        public int SelectCameraNo
        {
            get { return (m_selectCameraNo); }
            set { m_selectCameraNo = value; NotifyChanged("SelectCameraNo"); }
        }

        public bool IsInitializedPanel { get; internal set; }

        private Cnalib m_cna;
        private ClickDelegate m_clicked;

        public MsuOverviewFlickerReductionHeaderPanelControl()
        {
            InitializeComponent();
        }

        #region IOverviewPanel

        /// <summary>
        /// Takes effect once per initialized state, and repeated calls are ignored until
        /// Uninitialize resets the flag. Only empty slots are made here; headers come from
        /// SetupControl.
        /// </summary>
        public void Initialize(Cnalib cna, ClickDelegate clicked)
        {
            if (IsInitializedPanel == false)
            {
                m_cna = cna;
                m_clicked = clicked;
                
                //  Create overview panel controls.

                m_controls = new IOverviewCtrl[m_cna.CameraCount];

                IsInitializedPanel = true;
            }
        }

        /// <summary>
        /// Clears the stack panel before releasing the headers, and resets the flag so Initialize
        /// can run again.
        /// </summary>
        public void Uninitialize()
        {
            if (IsInitializedPanel == true)
            {
                m_cna = null;
                m_clicked = null;

                //  Remove overview panel controls.

                this.spOvw.Children.Clear();
                if (m_controls != null)
                {
                    foreach (var ctrl in m_controls)
                    {
                        if (ctrl != null)
                            ctrl.Uninitialize();
                    }
                    m_controls = null;
                }

                IsInitializedPanel = false;
            }
        }

        /// <summary>
        /// Does nothing before Initialize. Existing headers are kept, so repeated calls only add
        /// newly connected cameras and drop disconnected ones.
        /// </summary>
        public void SetupControl()
        {
            if (IsInitializedPanel == true)
            {
                //  Update overview panel controls.
                var app = (App)Application.Current;

                for (int i = 0; i < m_cna.CameraCount; i++)
                {
                    // Camera values are indexed from 1 while slots are indexed from 0, so slot 0
                    // belongs to camera 1.
                    int cam_no = i + 1;

                    if (m_cna.CnaValueArray[cam_no].Connect == true)
                    {
                        if (app.OverviewSelect == false)
                        {
                            //  全て表示
                            if (m_controls[i] == null)
                            {
                                var ctrl = new MsuOverviewFlickerReductionHeaderControl();

                                m_controls[i] = ctrl;
                                m_controls[i].CameraNo = cam_no;
                                m_controls[i].SetClickCallback(m_clicked);

                                InsertControl(ctrl);
                            }
                        }
                        else
                        {
                            //  VISIBLEのみ
                            if ((m_controls[i] == null) && (app.OverviewCameraVisiblity[i].m_visible == true))
                            {
                                var ctrl = new MsuOverviewFlickerReductionHeaderControl();

                                m_controls[i] = ctrl;
                                m_controls[i].CameraNo = cam_no;
                                m_controls[i].SetClickCallback(m_clicked);

                                InsertControl(ctrl);
                            }
                        }
                    }
                    else
                    {
                        // A disconnected camera loses its header: it is taken off the panel,
                        // released and its slot cleared, so a later reconnect builds a fresh one.
                        if (m_controls[i] != null)
                        {
                            this.spOvw.Children.Remove(m_controls[i] as UIElement);
                            m_controls[i].Uninitialize();
                            m_controls[i] = null;
                        }
                    }
                }


                // Every live header is initialized on each pass, including headers created in
                // earlier passes.
                foreach (var ctrl in m_controls)
                {
                    if (ctrl != null)
                    {
                        ctrl.Initialize(m_cna, this);
                    }
                }
            }
        }

        /// <summary>
        /// Inserts before the first child with a higher camera number, keeping the panel sorted;
        /// e.g. with cameras 1, 3, 5 shown, camera 4 goes to index 2. If no child has a higher
        /// number, the header is appended.
        /// </summary>
        private void InsertControl(IOverviewCtrl ctrl)
        {
            bool done = false;
            for (int i = 0; i < this.spOvw.Children.Count; i++)
            {
                var overview_control = this.spOvw.Children[i] as IOverviewCtrl;
                if ((overview_control != null) && (overview_control.CameraNo > ctrl.CameraNo))
                {
                    this.spOvw.Children.Insert(i, ctrl as UIElement);
                    done = true;
                    break;
                }
            }
            if (done == false)
                this.spOvw.Children.Add(ctrl as UIElement);
        }

        /// <summary>
        /// Returns null for numbers outside 1 to 96, for numbers beyond the slot array, and for a
        /// camera without a header.
        /// </summary>
        public IOverviewCtrl GetControl(int cam_no)
        {
            if ((1 <= cam_no) && (cam_no <= (int)SettingLimit.SL_MAX_CAMERA_COUNT) && ((cam_no - 1) < m_controls.Count()))
                return (m_controls[cam_no - 1]);

            return (null);
        }

        /// <summary>
        /// This panel produces no export data; callers always get null.
        /// </summary>
        public string[] GetExportOverviewData()
        {
            return (null);
        }

        #endregion

        private string m_basisValueFlickerReduction;
        public string BasisValueFlickerReduction
        {
            get { return (m_basisValueFlickerReduction); }
            set { m_basisValueFlickerReduction = value; NotifyChanged("BasisValueFlickerReduction"); }
        }
    }
}
