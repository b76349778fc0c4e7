/*
 * Builds and maintains the header row of the saturation overview, with one
 * MsuOverviewSaturationHeaderControl per connected camera in a stack panel sorted by camera
 * number. Initialize must run first: it stores the Cnalib and the click callback and sizes the
 * per-camera array. SetupControl is then called again and again to add controls for newly
 * connected cameras, drop those for disconnected ones and reinitialize every survivor with this
 * panel. Uninitialize tears everything down so that Initialize can run again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Telririx.Common.CnaClassLibrary;
using Telririx.Common.OverviewIF;
using Telririx.Msupc1;

namespace Telririx.Controls.MsuOverview
{
	/// <summary>
	/// MsuOverviewSaturationHeaderPanelControl.xaml の相互作用ロジック
	/// </summary>
	public partial class MsuOverviewSaturationHeaderPanelControl : UserControl, INotifyPropertyChanged, IOverviewPanel
	{
        /// <summary>
        /// Raised by every property setter below with the property's name, even when the value is
        /// unchanged.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged;
        private void NotifyChanged(string property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }

        /// <summary>
        /// One slot per camera, where slot i holds camera number i + 1; a slot stays null while
        /// that camera has no control.
        /// </summary>
        private IOverviewCtrl[] m_controls = null;
        private Cnalib m_cna = null;
        private ClickDelegate m_clicked = null;

        public OverviewId PanelId { get { return OverviewId.PI_OVERVIEW_SATURATION; } }

        /// <summary>
        /// ScanCommands returns this array itself rather than a copy, so a caller that edits it
        /// changes this panel's list.
        /// </summary>
        private CommandId[] m_scan_commands =
        {
            CommandId.CMDID_CCUFUNC01,
            CommandId.CMDID_CHUFUNC08,
            CommandId.CMDID_CHUSYSTEMMODE00,
        };
        public CommandId[] ScanCommands { get { return m_scan_commands; } }

        /// <summary>
        /// The default of -1 matches no camera, since camera numbers start at 1.
        /// </summary>
        private int m_basisCameraNo = -1;
        public int BasisCameraNo
        {
            get { return m_basisCameraNo; }
            set
            {
                m_basisCameraNo = value;
                NotifyChanged("BasisCameraNo");
            }
        }

        private int m_selectCameraNo = -1;
        public int SelectCameraNo
        {
            get { return m_selectCameraNo; }
            set
            {
                m_selectCameraNo = value;
                NotifyChanged("SelectCameraNo");
            }
        }
        public bool IsInitializedPanel { get; internal set; } = false;

        /// <summary>
        /// Runs only once until Uninitialize, so a second call keeps the first Cnalib and callback.
        /// The array size taken from CameraCount fixes how many cameras SetupControl walks.
        /// </summary>
        public void Initialize(Cnalib cna, ClickDelegate clicked)
        {
            if (!IsInitializedPanel)
            {
                m_cna = cna;
                m_clicked = clicked;

                m_controls = new IOverviewCtrl[m_cna.CameraCount];

                IsInitializedPanel = true;
            }
        }

        public void Uninitialize()
        {
            if (IsInitializedPanel)
            {
                m_cna = null;
                m_clicked = null;

                // Children are detached before the controls are uninitialized, and the flag is
                // reset last so Initialize can run again.
                spOvw.Children.Clear();
                if (m_controls != null)
                {
                    foreach (IOverviewCtrl ctrl in m_controls) { if (ctrl != null) { ctrl.Uninitialize(); } }
                    m_controls = null;
                }

                IsInitializedPanel = false;
            }
        }

        // パネルコントロールのセットアップ
        public void SetupControl()
        {
            // Does nothing before Initialize. Camera numbers index CnaValueArray from 1, while i
            // indexes m_controls from 0.
            if (IsInitializedPanel)
            {
                var app = (App)Application.Current;
                for (int i = 0; i < m_cna.CameraCount; i++)
                {
                    var cam_no = i + 1;
                    if (m_cna.CnaValueArray[cam_no].Connect)
                    {
                        // Without overview selection every connected camera gets a control; with
                        // it, only cameras whose visibility entry is set. A control that already
                        // exists is kept while its camera stays connected, even if its visibility
                        // entry is cleared.
                        if (!app.OverviewSelect)
                        {
                            if (m_controls[i] == null)
                            {
                                var ctrl = new MsuOverviewSaturationHeaderControl();
                                m_controls[i] = ctrl;
                                m_controls[i].CameraNo = cam_no;
                                m_controls[i].SetClickCallback(m_clicked);
                                InsertControl(ctrl);
                            }
                        }
                        else if (m_controls[i] == null && app.OverviewCameraVisiblity[i].m_visible)
                        {
                            var ctrl = new MsuOverviewSaturationHeaderControl();
                            m_controls[i] = ctrl;
                            m_controls[i].CameraNo = cam_no;
                            m_controls[i].SetClickCallback(m_clicked);
                            InsertControl(ctrl);
                        }
                    }
                    else
                    {
                        // A disconnected camera loses its control, and the slot is cleared so that
                        // a reconnect builds a fresh one.
                        if (m_controls[i] != null)
                        {
                            spOvw.Children.Remove((UIElement)m_controls[i]);
                            m_controls[i].Uninitialize();
                            m_controls[i] = null;
                        }
                    }
                }
                // Every surviving control, whether built in this call or an earlier one, is
                // initialized again with the current Cnalib and this panel.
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
        /// Keeps children sorted by camera number by inserting before the first child with a larger
        /// number, or appending if there is none. Example: children for cameras 1, 3 and 5 plus a
        /// new camera 4 give an insert at index 2. Children that are not IOverviewCtrl are passed
        /// over.
        /// </summary>
        private void InsertControl(IOverviewCtrl ctrl)
        {
            bool is_found = false;
            for (int i = 0; i < spOvw.Children.Count; i++)
            {
                var ctrl_i = spOvw.Children[i] as IOverviewCtrl;
                if (ctrl_i != null && ctrl_i.CameraNo > ctrl.CameraNo)
                {
                    spOvw.Children.Insert(i, (UIElement)ctrl);
                    is_found = true;
                    break;
                }
            }
            if (!is_found) { spOvw.Children.Add((UIElement)ctrl); }
        }

        /// <summary>
        /// Returns null for numbers outside 1 to 96, for numbers past the array end, and for a
        /// camera that has no control yet.
        /// </summary>
        public IOverviewCtrl GetControl(int cam_no)
        {
            if ((1 <= cam_no && cam_no <= (int)SettingLimit.SL_MAX_CAMERA_COUNT) && (cam_no - 1) < m_controls.Count())
            {
                return m_controls[cam_no - 1];
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// The header row adds no rows to the export.
        /// </summary>
        public string[] GetExportOverviewData()
        {
            return null;
        }

        public MsuOverviewSaturationHeaderPanelControl()
        {
            InitializeComponent();
        }

        private string m_basisValueSatOnOff;
        public string BasisValueSatOnOff
        {
            get { return m_basisValueSatOnOff; }
            set
            {
                m_basisValueSatOnOff = value;
                NotifyChanged(nameof(BasisValueSatOnOff));
            }
        }
	}
}
