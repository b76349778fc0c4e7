/*
 * Builds the saturation value row of the overview: one MsuOverviewSaturationControl per connected
 * camera, in a stack panel sorted by camera number, plus one shared
 * MsuOverviewSaturationParameterControl editor placed just under the selected camera. Initialize
 * creates the per-camera array and the editor. SetupControl is called repeatedly to add and remove
 * camera controls as connections change, move the editor to SelectCameraNo and reinitialize every
 * survivor with this panel. Uninitialize releases the editor and all controls, and
 * GetExportOverviewData turns the shown texts into two quoted comma-separated rows.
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
	/// MsuOverviewSaturationPanelControl.xaml の相互作用ロジック
	/// </summary>
	public partial class MsuOverviewSaturationPanelControl : UserControl, INotifyPropertyChanged, IOverviewPanel
	{
        public new event PropertyChangedEventHandler PropertyChanged;
        private void NotifyChanged(string property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }

        private IOverviewCtrl[] m_controls = null;
        private Cnalib m_cna = null;
        private ClickDelegate m_clicked = null;
        /// <summary>
        /// The single editor shared by all cameras; it is set to camera number 0 whenever it is
        /// taken off the panel.
        /// </summary>
        private MsuOverviewSaturationParameterControl m_ctrl = null;

        public OverviewId PanelId { get { return OverviewId.PI_OVERVIEW_SATURATION; } }

        /// <summary>
        /// The header panel's list extended with CMD_GET_SATURATION and
        /// CMD_GET_SATURATION_ONOFF_ALL; ScanCommands returns this array itself, not a copy.
        /// </summary>
        private CommandId[] m_scan_commands =
        {
            CommandId.CMDID_CHU_SATURATION,//149
            CommandId.CMDID_CCU_SATURATION,
            CommandId.CMDID_CCUFUNC01,
            CommandId.CMDID_CHUFUNC08,
            CommandId.CMDID_CHUSYSTEMMODE00,
        };
        public CommandId[] ScanCommands { get { return m_scan_commands; } }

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

        /// <summary>
        /// SetupControl compares this against each connected camera to place the editor; the
        /// default of -1 matches no camera, so no editor is placed.
        /// </summary>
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
        /// Runs once until Uninitialize, creating and initializing the editor before any
        /// SetupControl call can place it.
        /// </summary>
        public void Initialize(Cnalib cna, ClickDelegate clicked)
        {
            if (!IsInitializedPanel)
            {
                m_cna = cna;
                m_clicked = clicked;

                m_controls = new IOverviewCtrl[m_cna.CameraCount];
                m_ctrl = new MsuOverviewSaturationParameterControl();
                m_ctrl.Initialize(cna);

                IsInitializedPanel = true;
            }
        }

        public void Uninitialize()
        {
            if (IsInitializedPanel)
            {
                m_cna = null;
                m_clicked = null;

                spOvw.Children.Clear();
                // The editor is uninitialized only if it reports itself initialized, then dropped;
                // the next Initialize creates a new one.
                if (m_ctrl != null)
                {
                    if (m_ctrl.IsInitializedPrmCtrl)
                    {
                        m_ctrl.Uninitialize();
                    }
                    m_ctrl = null;
                }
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
            // Does nothing before Initialize. i indexes m_controls from 0, while cam_no indexes
            // CnaValueArray from 1.
            if (IsInitializedPanel)
            {
                var app = (App)Application.Current;
                for (int i = 0; i < m_cna.CameraCount; i++)
                {
                    var cam_no = i + 1;
                    if (m_cna.CnaValueArray[cam_no].Connect)
                    {
                        // Without overview selection every connected camera gets a control; with
                        // it, only cameras flagged visible. An existing control stays while its
                        // camera is connected.
                        if (!app.OverviewSelect)
                        {
                            if (m_controls[i] == null)
                            {
                                var ctrl = new MsuOverviewSaturationControl();
                                m_controls[i] = ctrl;
                                m_controls[i].CameraNo = cam_no;
                                m_controls[i].SetClickCallback(m_clicked);
                                InsertControl(ctrl);
                            }
                        }
                        else if (m_controls[i] == null && app.OverviewCameraVisiblity[i].m_visible)
                        {
                            var ctrl = new MsuOverviewSaturationControl();
                            m_controls[i] = ctrl;
                            m_controls[i].CameraNo = cam_no;
                            m_controls[i].SetClickCallback(m_clicked);
                            InsertControl(ctrl);
                        }
                        // Runs after the selected camera's control has been built, so the editor
                        // can go beneath it.
                        if (cam_no == SelectCameraNo) { SetOverviewParameterControl(cam_no); }
                    }
                    else
                    {
                        // When the selected camera disconnects, the editor is taken off the panel
                        // and reset to camera 0, so later checks see it as not shown.
                        if (cam_no == SelectCameraNo && m_ctrl.GetCameraNo() > 0)
                        {
                            spOvw.Children.Remove(m_ctrl);
                            m_ctrl.SetCameraNo(0);
                            foreach (UIElement child in spOvw.Children)
                            {
                                IOverviewCtrl other = child as IOverviewCtrl;
                                if (other != null && !other.Visible)
                                {
                                    other.Visible = true;
                                }
                            }
                        }
                        if (m_controls[i] != null)
                        {
                            spOvw.Children.Remove((UIElement)m_controls[i]);
                            m_controls[i].Uninitialize();
                            m_controls[i] = null;
                        }
                    }
                }
                // All surviving controls, including those built in earlier calls, are
                // reinitialized on every call.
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
        /// Inserts before the first child with a larger camera number, or appends otherwise. For
        /// example, children for cameras 2 and 6 plus camera 4 give index 1. Children that are not
        /// IOverviewCtrl are passed over.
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
        /// Returns null outside 1 to 96, past the array end, or when the camera has no control.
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
        /// Row 0 holds the on/off texts and row 1 the level texts; each starts with a quoted label,
        /// followed by one quoted cell per existing control in camera-number order. Example:
        /// cameras 1 and 3 showing ON/50 and OFF/30 give "Saturation","ON","OFF" and
        /// "Saturation","50","30". The cast holds because SetupControl builds only
        /// MsuOverviewSaturationControl.
        /// </summary>
        public string[] GetExportOverviewData()
        {
            string[] str = new string[2];
            str[0] = "\"Saturation\"";
            str[1] = "\"Saturation\"";
            for (int i = 0; i < m_controls.Count(); i++)
            {
                if (m_controls[i] != null)
                {
                    var ctrl = (MsuOverviewSaturationControl)m_controls[i];
                    str[0] += string.Format(",\"{0}\"", ctrl.SatOnOff.Content);
                    str[1] += string.Format(",\"{0}\"", ctrl.Sat.Content);
                }
            }
            return str;
        }

        /// <summary>
        /// Hides the selected camera's control, shows all others, and sets index to just after the
        /// hidden control. If that control was already hidden, index stays -1 and the editor is not
        /// moved.
        /// </summary>
        private void SetOverviewParameterControl(int cam_no)
        {
            int index = -1;
            for (int i = 0; i < spOvw.Children.Count; i++)
            {
                var ctrl = spOvw.Children[i] as IOverviewCtrl;
                if (ctrl != null)
                {
                    if (ctrl.CameraNo == cam_no)
                    {
                        if (ctrl.Visible)
                        {
                            ctrl.Visible = false;
                            index = i + 1;
                            // 選択したコントロールの下
                        }
                    }
                    else
                    {
                        if (!ctrl.Visible)
                        {
                            ctrl.Visible = true;
                        }
                    }
                }
            }
            if (index >= 0)
            {
                int curr_index = spOvw.Children.IndexOf(m_ctrl);
                if (curr_index >= 0)
                {
                    // Removing the editor from an earlier position shifts the later children up by
                    // one. Example: with the editor at 2 and camera 4's control at 4, index 5
                    // drops to 4, so the editor lands right after that control.
                    if (curr_index < index) { index--; }
                    spOvw.Children.RemoveAt(curr_index);
                }
                m_ctrl.SetCameraNo(cam_no);
                spOvw.Children.Insert(index, m_ctrl);
            }
        }

        public MsuOverviewSaturationPanelControl()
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
        private string m_basisValueSat;
        public string BasisValueSat
        {
            get { return m_basisValueSat; }
            set
            {
                m_basisValueSat = value;
                NotifyChanged(nameof(BasisValueSat));
            }
        }
	}
}
