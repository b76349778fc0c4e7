/*
 * Keeps a vertical stack of per-camera model-name controls in step with camera connection state
 * and the application's overview selection. Initialize sizes a slot array to the camera count and
 * must run before SetupControl, which does nothing until the panel is initialized. SetupControl
 * walks cameras 1 through CameraCount, creating and inserting a control for each connected camera
 * that should be shown and removing the control of each disconnected camera. It then initializes
 * every held control with the library and this panel. Slot i holds camera i+1, and the stack stays
 * ordered by camera number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Telririx.Common.OverviewIF;
using Telririx.Common.CnaClassLibrary;
using Telririx.Msupc1;

namespace Telririx.Controls.MsuOverview
{
    #region IOverviewPanel
    public partial class MsuOverviewModelNamePanelControl : UserControl,
        INotifyPropertyChanged,
        IOverviewPanel
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged for the named property, and does nothing when no handler is
        /// attached.
        /// </summary>
        void NotifyChanged(String property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }

        public OverviewId PanelId
        {
            get { return OverviewId.PI_OVERVIEW_MODEL_NAME; }
        }

        public CommandId[] ScanCommands
        {
            get { return m_scan_commands; }
        }

        /// <summary>
        /// ScanCommands returns this same array instance on every read, so a caller that changes
        /// its contents changes what later reads see.
        /// </summary>
        CommandId[] m_scan_commands = 
		{
			CommandId.CMDID_MODELNAMEREQ,
		};

        /// <summary>
        /// Both camera numbers start at -1, outside the 1-based camera range, and their setters
        /// raise a change notification even when the value is unchanged.
        /// </summary>
        int m_basisCameraNo = -1;
        public int BasisCameraNo
        {
            get { return m_basisCameraNo; }
            set { m_basisCameraNo = value; NotifyChanged("BasisCameraNo"); }
        }
        
        int m_selectCameraNo = -1;
        public int SelectCameraNo
        {
            get { return m_selectCameraNo; }
            set { m_selectCameraNo = value; NotifyChanged("SelectCameraNo"); }
        }

        public bool IsInitializedPanel { get; internal set; }

        IOverviewCtrl[] m_controls;
        Cnalib m_cna;
        ClickDelegate m_clicked;

        /// <summary>
        /// A second call while initialized is ignored, so the library and callback from the first
        /// call stay in place; every slot starts null.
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

        /// <summary>
        /// Detaches the library and callback, empties the stack, then uninitializes each held
        /// control, after which Initialize may run again.
        /// </summary>
        public void Uninitialize()
        {
            if (IsInitializedPanel)
            {
                m_cna = null;
                m_clicked = null;
                spOvw.Children.Clear();
                if (m_controls != null)
                {
                    foreach (IOverviewCtrl control in m_controls)
                    {
                        if (control != null)
                        {
                            control.Uninitialize();
                        }
                    }
                    m_controls = null;
                }

                IsInitializedPanel = false;
            }
        }

        public void SetupControl()
        {
            if (IsInitializedPanel)
            {
                var app = (App)Application.Current;

                // Camera numbers are 1-based while slots are 0-based, so CnaValueArray is indexed
                // by cam_no and m_controls by i.
                for (int i = 0; i < m_cna.CameraCount; i++)
                {
                    int cam_no = i + 1;

                    if (m_cna.CnaValueArray[cam_no].Connect)
                    {
                        // Without overview selection every connected camera gets a control; with
                        // it, only cameras whose visibility flag is set do. Clearing a visibility
                        // flag never removes a control that already exists; only a disconnect
                        // does.
                        if (!app.OverviewSelect)
                        {
                            // 表示

                            if (m_controls[i] == null)
                            {
                                var ctrl = new MsuOverviewModelNameControl();

                                // 新規に生成
                                m_controls[i] = ctrl;
                                m_controls[i].CameraNo = cam_no;
                                m_controls[i].SetClickCallback(m_clicked);

                                // 挿入
                                InsertControl(ctrl);
                            }
                        }
                        else
                        {
                            // 表示選択
                            if (m_controls[i] == null && app.OverviewCameraVisiblity[i].m_visible)
                            {
                                var ctrl = new MsuOverviewModelNameControl();

                                // 新規に生成
                                m_controls[i] = ctrl;
                                m_controls[i].CameraNo = cam_no;
                                m_controls[i].SetClickCallback(m_clicked);

                                // 挿入
                                InsertControl(ctrl);
                            }
                        }
                    }
                    else
                    {
                        // A disconnected camera's control leaves the stack, is uninitialized and
                        // has its slot cleared, so a reconnect builds a new control.
                        if (m_controls[i] != null)
                        {
                            spOvw.Children.Remove((UIElement)m_controls[i]);
                            m_controls[i].Uninitialize();
                            m_controls[i] = null;
                        }
                    }
                }

                // Controls created on earlier calls are initialized again here, not only the new
                // ones.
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
        /// The new control goes in before the first child with a higher camera number, which keeps
        /// the stack ascending. For children for cameras 1, 3 and 5, camera 4 goes in at index 2,
        /// and camera 6 finds no higher number and is appended.
        /// </summary>
        private void InsertControl(IOverviewCtrl ctrl)
        {
            bool inserted = false;

            for (int i = 0; i < spOvw.Children.Count; i++)
            {
                IOverviewCtrl ov = spOvw.Children[i] as IOverviewCtrl;
                if (ov != null && ov.CameraNo > ctrl.CameraNo)
                {
                    spOvw.Children.Insert(i, (UIElement)ctrl);
                    inserted = true;
                    break;
                }
            }

            if (!inserted)
            {
                spOvw.Children.Add((UIElement)ctrl);
            }
        }

        /// <summary>
        /// Camera 3 reads slot 2. The result is null outside 1 to 96, beyond the slot array, or for
        /// a camera that has no control.
        /// </summary>
        public IOverviewCtrl GetControl(int cam_no)
        {
            if (1 <= cam_no && cam_no <= (int)SettingLimit.SL_MAX_CAMERA_COUNT && cam_no - 1 < Enumerable.Count(m_controls))
            {
                return m_controls[cam_no - 1];
            }
            return null;
        }

        /// <summary>
        /// Each row starts with a quoted header, and each held control then adds one quoted field
        /// per row in camera order. Empty slots add nothing, so the three rows keep the same column
        /// count. The cast works because SetupControl only stores this control type.
        /// </summary>
        public string[] GetExportOverviewData()
        {
            string[] values = new string[3];
            values[0] = "\"Camera Name\"";
            values[1] = "\"BPU Name\"";
            values[2] = "\"CCU Name\"";

            for (int i = 0; i < Enumerable.Count(m_controls); i++)
            {
                if (m_controls[i] != null)
                {
                    var ctrl = (MsuOverviewModelNameControl)m_controls[i];
                    values[0] += String.Format(",\"{0}\"", ctrl.CamName.Content);
                    values[1] += String.Format(",\"{0}\"", ctrl.BpuName.Content);
                    values[2] += String.Format(",\"{0}\"", ctrl.CcuName.Content);
                }
            }

            return values;
        }

        #endregion

        public MsuOverviewModelNamePanelControl()
        {
            InitializeComponent();
        }


        /// <summary>
        /// These three properties only store a value and raise PropertyChanged; this class never
        /// reads them.
        /// </summary>
        String m_basisValueCamName;
        public String BasisValueCamName
        {
            get { return m_basisValueCamName; }
            set { m_basisValueCamName = value; NotifyChanged("BasisValueCamName"); }
        }

        String m_basisValueBpuName;
        public String BasisValueBpuName
        {
            get { return m_basisValueBpuName; }
            set { m_basisValueBpuName = value; NotifyChanged("BasisValueBpuName"); }
        }

        String m_basisValueCcuName;
        public String BasisValueCcuName
        {
            get { return m_basisValueCcuName; }
            set { m_basisValueCcuName = value; NotifyChanged("BasisValueCcuName"); }
        }
    }
}
