/*
 * Lays out one detail-settings control per connected camera in a vertical stack, and hides the
 * selected camera's control so that a single shared parameter editor takes its place. Initialize
 * must run first: it sizes the per-camera slot array and builds the editor, and the other entry
 * points either return early without it or rely on that state. SetupControl is called repeatedly
 * to add controls for newly connected cameras (in selective mode, only visible ones), drop those
 * of disconnected cameras, and re-run every control's Initialize against this panel. InsertControl
 * keeps the stack sorted by camera number, which is also the column order GetExportOverviewData
 * writes. Uninitialize tears all of this down so that Initialize can run again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.OverviewIF;
using System.Windows;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// Interaction logic for MsuOverviewDetailPanelControl.xaml
    /// </summary>
    public partial class MsuOverviewDetailPanelControl : UserControl, INotifyPropertyChanged, IOverviewPanel
    {
        /// <summary>
        /// The ScanCommands property hands out this list; nothing in this class sends the commands
        /// itself.
        /// </summary>
        CommandId[] m_scan_commands = new[]
        {
	        CommandId.CMDID_DETAILLEVEL,
	        CommandId.CMDID_DETAILLIMITER,
	        CommandId.CMDID_DETAILWLIMITER,
	        CommandId.CMDID_DETAILBLIMITER,
	        CommandId.CMDID_DETAILCRISPENING,
	        CommandId.CMDID_DETAILHVRATIO,
	        CommandId.CMDID_DETAILFREQUENCY,
	        CommandId.CMDID_CHUFUNC02,
	        CommandId.CMDID_DETAILKNEEAPERTURE,
	        CommandId.CMDID_DETAILLEVELDEP,
	        CommandId.CMDID_DETAILMIXRATIO,
        };
        /// <summary>
        /// Holds one slot per camera, where slot i belongs to camera number i + 1; a slot is null
        /// while that camera has no control on the panel.
        /// </summary>
        IOverviewCtrl[] m_controls = null;
        Cnalib m_cna;
        ClickDelegate m_clicked;
        /// <summary>
        /// This single editor is reused for whichever camera is selected, and it lives in spOvw
        /// only while it is attached to one.
        /// </summary>
        MsuOverviewDetailParameterControl m_ctrl;

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyChanged(string property)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(property));
        }

        public OverviewId PanelId { get { return OverviewId.PI_OVERVIEW_DETAIL; } }
        public CommandId[] ScanCommands { get { return m_scan_commands; } }

        /// <summary>
        /// The default of -1 matches no camera number, because camera numbers start at 1.
        /// </summary>
        int m_basisCameraNo = -1;
        public int BasisCameraNo
        {
            get { return m_basisCameraNo; }
            set
            {
                m_basisCameraNo = value;
                NotifyChanged("BasisCameraNo");
            }
        }

        /// <summary>
        /// While this is -1, SetupControl never places the parameter editor, since no cam_no can
        /// equal it.
        /// </summary>
        int m_selectCameraNo = -1;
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
        /// Initialize sets this flag and Uninitialize clears it, and both methods use it to turn a
        /// repeated call into a no-op.
        /// </summary>
        public bool IsInitializedPanel { get; internal set; }

        public MsuOverviewDetailPanelControl()
        {
            this.InitializeComponent();
        }

        public void Initialize(Cnalib cna, ClickDelegate clicked)
        {
            // A second call returns here, so a different cna or callback passed on that call is
            // ignored until Uninitialize runs.
            if (IsInitializedPanel) return;

            m_cna = cna;
            m_clicked = clicked;
            // Every slot starts null, and SetupControl fills the slots for connected cameras.
            m_controls = new IOverviewCtrl[m_cna.CameraCount];

            m_ctrl = new MsuOverviewDetailParameterControl();
            m_ctrl.Initialize(cna);

            IsInitializedPanel = true;
        }

        /// <summary>
        /// The selection and basis numbers are left as they are, so a later Initialize and
        /// SetupControl will place the editor again for the same camera.
        /// </summary>
        public void Uninitialize()
        {
            if (!IsInitializedPanel) return;

            m_cna = null;
            m_clicked = null;

            // Clearing the stack first detaches both the camera controls and the editor before
            // each one is uninitialized.
            this.spOvw.Children.Clear();
            if (m_ctrl != null)
            {
                // The editor is uninitialized only when it reports that its own initialization
                // ran, and it is dropped in either case.
                if (m_ctrl.IsInitializedPrmCtrl) m_ctrl.Uninitialize();
                m_ctrl = null;
            }
            if (m_controls != null)
            {
                foreach (IOverviewCtrl control in m_controls)
                {
                    if (control != null) control.Uninitialize();
                }
                m_controls = null;
            }

            IsInitializedPanel = false;
        }

        /// <summary>
        /// This is safe to call repeatedly: existing controls are kept, missing ones are created,
        /// and controls of disconnected cameras are removed and uninitialized.
        /// </summary>
        public void SetupControl()
        {
            if (!IsInitializedPanel) return;

            Telririx.Msupc1.App curApp = (Telririx.Msupc1.App)Application.Current;
            for (int i = 0; i < m_cna.CameraCount; i++)
            {
                // CnaValueArray is indexed by the 1-based camera number, while m_controls and
                // OverviewCameraVisiblity use the 0-based i.
                int cam_no = i + 1;
                if (m_cna.CnaValueArray[cam_no].Connect)
                {
                    if (!curApp.OverviewSelect)     /* all display */
                    {
                        if (m_controls[i] == null)
                        {
                            IOverviewCtrl ctrl = new MsuOverviewDetailControl();
                            m_controls[i] = ctrl;
                            m_controls[i].CameraNo = cam_no;
                            m_controls[i].SetClickCallback(m_clicked);
                            InsertControl(ctrl);
                        }
                    }
                    else
                    {
                        // In selective mode a connected camera gets a control only when its
                        // visibility flag is set; a control that already exists is left in place
                        // here either way.
                        if ((m_controls[i] == null) &&
                            (curApp.OverviewCameraVisiblity[i].m_visible))
                        {
                            IOverviewCtrl ctrl = new MsuOverviewDetailControl();
                            m_controls[i] = ctrl;
                            m_controls[i].CameraNo = cam_no;
                            m_controls[i].SetClickCallback(m_clicked);
                            InsertControl(ctrl);
                        }
                    }
                    // This runs on every pass for the selected camera, but
                    // SetOverviewParameterControl moves the editor only when that camera's control
                    // is still visible, so a repeated call leaves the layout unchanged.
                    if (cam_no == SelectCameraNo) SetOverviewParameterControl(cam_no);
                }
                else
                {
                    // The editor is taken off the stack only while it is attached to a camera
                    // (camera number above 0), and SetCameraNo(0) marks it as detached.
                    if (cam_no == SelectCameraNo)
                    {
                        if (m_ctrl.GetCameraNo() > 0)
                        {
                            this.spOvw.Children.Remove(m_ctrl);
                            m_ctrl.SetCameraNo(0);
                            foreach (UIElement child in this.spOvw.Children)
                            {
                                IOverviewCtrl other = child as IOverviewCtrl;
                                if (other != null && !other.Visible)
                                {
                                    other.Visible = true;
                                }
                            }
                        }
                    }
                    // Removing the control from the stack before Uninitialize and clearing the
                    // slot lets a later reconnect create a fresh control.
                    if (m_controls[i] != null)
                    {
                        this.spOvw.Children.Remove((UIElement)m_controls[i]);
                        m_controls[i].Uninitialize();
                        m_controls[i] = null;
                    }
                }
            }
            // Every surviving control is initialized again on each call, not just the ones created
            // in this pass.
            foreach (IOverviewCtrl control in m_controls)
            {
                if (control != null) control.Initialize(m_cna, this);
            }
        }

        /// <summary>
        /// Keeps the stack sorted by ascending camera number, and passes over any child that is not
        /// an IOverviewCtrl. Example: with children for cameras 1, 3 and 5, inserting camera 4 puts
        /// it at the index of camera 5, giving 1, 3, 4, 5.
        /// </summary>
        private void InsertControl(IOverviewCtrl ctrl)
        {
            bool first = false;
            for (int i = 0; i < this.spOvw.Children.Count; i++)
            {
                IOverviewCtrl _ctrl = spOvw.Children[i] as IOverviewCtrl;
                if (_ctrl != null)
                {
                    if (_ctrl.CameraNo > ctrl.CameraNo)
                    {
                        spOvw.Children.Insert(i, (UIElement)ctrl);
                        first = true;
                        break;
                    }
                }
            }
            // No child had a higher camera number, so the new control goes to the end.
            if (!first)
            {
                this.spOvw.Children.Add((UIElement)ctrl);
            }
        }

        /// <summary>
        /// Returns null for numbers outside 1 to 96, for numbers beyond the slot array, and for
        /// cameras whose slot is empty.
        /// </summary>
        public IOverviewCtrl GetControl(int cam_no)
        {
            if (cam_no < 1 || cam_no > (int)SettingLimit.SL_MAX_CAMERA_COUNT ||
                cam_no - 1 >= this.m_controls.Count()) return null;
            return m_controls[cam_no - 1];
        }

        /// <summary>
        /// Hides the control of cam_no, shows all the others again, and inserts the editor right
        /// after the hidden control.
        /// </summary>
        private void SetOverviewParameterControl(int cam_no)
        {
            int index = -1;
            for (int i = 0; i < spOvw.Children.Count; i++)
            {
                IOverviewCtrl _ctrl = spOvw.Children[i] as IOverviewCtrl;
                if (_ctrl != null)
                {
                    if (_ctrl.CameraNo == cam_no)
                    {
                        // index is set only when the control was visible, so if the camera is
                        // already showing the editor, index stays -1 and nothing moves.
                        if (_ctrl.Visible)
                        {
                            _ctrl.Visible = false;
                            index = i + 1;
                        }
                    }
                    else
                    {
                        // This restores the control of a previously selected camera that had been
                        // hidden.
                        if (!_ctrl.Visible) _ctrl.Visible = true;
                    }
                }
            }
            // When cam_no has no control in the stack, index stays -1 and the editor remains where
            // it is.
            if (index >= 0)
            {
                int n = spOvw.Children.IndexOf(m_ctrl);
                if (n >= 0)
                {
                    // Removing the editor from in front of the target shifts everything after it
                    // down by one. Example: in the stack c1, editor, c2, c3, selecting camera 3
                    // gives index 4, and with n = 1 it drops to 3, so the result is c1, c2, c3,
                    // editor.
                    if (n < index) index--;
                    spOvw.Children.RemoveAt(n);
                }
                m_ctrl.SetCameraNo(cam_no);
                spOvw.Children.Insert(index, m_ctrl);
            }
        }

        #region Export CSV Data

        /// <summary>
        /// Returns one CSV line per setting: a quoted label, then one quoted value per camera
        /// control in camera order. Example: two cameras showing ON and OFF give
        /// "Detail","ON","OFF". Cameras without a control add no column.
        /// </summary>
        public string[] GetExportOverviewData()
        {
            // Rows 6 and 7 share a label, as do rows 11 and 12; in each pair the first row holds
            // the on/off state and the second holds the value, matching the appends below.
            string[] contents =
            {
                "\"Detail\"",
                "\"Detail Level\"",
                "\"Detail Limiter\"",
                "\"Detail White Limiter\"",
                "\"Detail Black Limiter\"",
                "\"Detail Crispening\"",
                "\"Detail Level Depend\"",
                "\"Detail Level Depend\"",
                "\"Detail H/V Ratio\"",
                "\"Detail Frequency\"",
                "\"Detail Mix Ratio\"",
                "\"Detail Knee Aperture\"",
                "\"Detail Knee Aperture\"",
            };
            for (int i = 0; i < m_controls.Count(); i++)
            {
                if (m_controls[i] != null)
                {
                    // The cast holds because SetupControl only ever fills slots with
                    // MsuOverviewDetailControl instances.
                    MsuOverviewDetailControl ctrl = (MsuOverviewDetailControl)m_controls[i];
                    contents[0] += string.Format(",\"{0}\"", ctrl.DetailOnOff.Content);
                    contents[1] += string.Format(",\"{0}\"", ctrl.Level.Content);
                    contents[2] += string.Format(",\"{0}\"", ctrl.Limiter.Content);
                    contents[3] += string.Format(",\"{0}\"", ctrl.WLimiter.Content);
                    contents[4] += string.Format(",\"{0}\"", ctrl.BLimiter.Content);
                    contents[5] += string.Format(",\"{0}\"", ctrl.Crispening.Content);
                    contents[6] += string.Format(",\"{0}\"", ctrl.LevelDepOnOff.Content);
                    contents[7] += string.Format(",\"{0}\"", ctrl.LevelDep.Content);
                    contents[8] += string.Format(",\"{0}\"", ctrl.HvRatio.Content);
                    contents[9] += string.Format(",\"{0}\"", ctrl.Frequency.Content);
                    contents[10] += string.Format(",\"{0}\"", ctrl.MixRatio.Content);
                    contents[11] += string.Format(",\"{0}\"", ctrl.KneeAptOnOff.Content);
                    contents[12] += string.Format(",\"{0}\"", ctrl.KneeApt.Content);
                }
            }
            return contents;
        }

        #endregion

        /// <summary>
        /// These basis value properties only store a string and raise PropertyChanged under their
        /// own name; nothing in this class reads them.
        /// </summary>
        string m_basisValueDetailOnOff;
        public string BasisValueDetailOnOff
        {
            get { return m_basisValueDetailOnOff; }
            set
            {
                m_basisValueDetailOnOff = value;
                NotifyChanged("BasisValueDetailOnOff");
            }
        }

        string m_basisValueLevel;
        public string BasisValueLevel
        {
            get { return m_basisValueLevel; }
            set
            {
                m_basisValueLevel = value;
                NotifyChanged("BasisValueLevel");
            }
        }

        string m_basisValueLimiter;
        public string BasisValueLimiter
        {
            get { return m_basisValueLimiter; }
            set
            {
                m_basisValueLimiter = value;
                NotifyChanged("BasisValueLimiter");
            }
        }

        string m_basisValueWLimiter;
        public string BasisValueWLimiter
        {
            get { return m_basisValueWLimiter; }
            set
            {
                m_basisValueWLimiter = value;
                NotifyChanged("BasisValueWLimiter");
            }
        }

        string m_basisValueBLimiter;
        public string BasisValueBLimiter
        {
            get { return m_basisValueBLimiter; }
            set
            {
                m_basisValueBLimiter = value;
                NotifyChanged("BasisValueBLimiter");
            }
        }

        string m_basisValueCrispening;
        public string BasisValueCrispening
        {
            get { return m_basisValueCrispening; }
            set
            {
                m_basisValueCrispening = value;
                NotifyChanged("BasisValueCrispening");
            }
        }

        string m_basisValueLevelDepOnOff;
        public string BasisValueLevelDepOnOff
        {
            get { return m_basisValueLevelDepOnOff; }
            set
            {
                m_basisValueLevelDepOnOff = value;
                NotifyChanged("BasisValueLevelDepOnOff");
            }
        }

        string m_basisValueLevelDep;
        public string BasisValueLevelDep
        {
            get { return m_basisValueLevelDep; }
            set
            {
                m_basisValueLevelDep = value;
                NotifyChanged("BasisValueLevelDep");
            }
        }

        string m_basisValueHvRatio;
        public string BasisValueHvRatio
        {
            get { return m_basisValueHvRatio; }
            set
            {
                m_basisValueHvRatio = value;
                NotifyChanged("BasisValueHvRatio");
            }
        }

        string m_basisValueFrequency;
        public string BasisValueFrequency
        {
            get { return m_basisValueFrequency; }
            set
            {
                m_basisValueFrequency = value;
                NotifyChanged("BasisValueFrequency");
            }
        }

        string m_basisValueMixRatio;
        public string BasisValueMixRatio
        {
            get { return m_basisValueMixRatio; }
            set
            {
                m_basisValueMixRatio = value;
                NotifyChanged("BasisValueMixRatio");
            }
        }

        string m_basisValueKneeAptOnOff;
        public string BasisValueKneeAptOnOff
        {
            get { return m_basisValueKneeAptOnOff; }
            set
            {
                m_basisValueKneeAptOnOff = value;
                NotifyChanged("BasisValueKneeAptOnOff");
            }
        }

        /// <summary>
        /// Like the other basis values, this takes any string, including null, and always raises
        /// the notification, even when the value is unchanged.
        /// </summary>
        string m_basisValueKneeApt;
        public string BasisValueKneeApt
        {
            get { return m_basisValueKneeApt; }
            set
            {
                m_basisValueKneeApt = value;
                NotifyChanged("BasisValueKneeApt");
            }
        }
    }
}
