/*
 * Keeps one stack panel of per-camera configuration controls in step with which cameras are
 * connected, plus one shared detail control placed directly below the selected camera's entry.
 * Initialize stores the Cnalib and click callback, sizes the slot array to the camera count and
 * creates the detail control. SetupControl is then called repeatedly: it creates controls for
 * newly connected cameras and removes those of disconnected ones, keeps the stack sorted by camera
 * number and moves the detail control under the selected camera. Uninitialize tears everything
 * down so that Initialize can run again. GetControl and GetExportOverviewData read the same slot
 * array, so they need Initialize to have run first.
 */
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.OverviewIF;
using Telririx.Msupc1;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Telririx.Controls.MsuOverview
{
    public partial class MsuOverviewCameraConfigPanelControl : UserControl, INotifyPropertyChanged, IOverviewPanel
    {
        #region INotifyPropertyChanged
        /// <summary>
        /// Raised by every setter in this class on each assignment, even when the new value equals
        /// the old one.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyChanged(String property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
        #endregion
        /// <summary>
        /// Slot i holds the control for camera number i + 1, or null while that camera is
        /// disconnected or filtered out; the length is fixed at CameraCount when Initialize runs.
        /// </summary>
        private IOverviewCtrl[] m_controls;
        /// <summary>
        /// CnaValueArray is indexed by camera number starting at 1, so it must hold at least
        /// CameraCount + 1 entries for SetupControl's loop.
        /// </summary>
        private Cnalib m_cna;
        /// <summary>
        /// Passed to each camera control as it is created.
        /// </summary>
        private ClickDelegate m_clicked;
        /// <summary>
        /// The single detail control, moved within spOvw rather than recreated; camera number 0
        /// marks it as detached from any camera.
        /// </summary>
        private MsuOverviewCameraConfigParameterControl m_ctrl;

        /// <summary>
        /// ScanCommands returns this same array instance, so a caller that changes its elements
        /// changes this panel's list.
        /// </summary>
        private CommandId[] m_scan_commands = { CommandId.CMDID_VDETAILCREATIONMODE, CommandId.CMDID_CHUMODE00, CommandId.CMDID_CHUMODE02, CommandId.CMDID_CHUASSIGNABLE, CommandId.CMDID_CAMERAFANMODE, CommandId.CMDID_CHROMABWMNG };
        #region IOverviewPanel
        public OverviewId PanelId
        {
            get { return OverviewId.PI_OVERVIEW_CAMERA_CONFIG; }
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
        /// <summary>
        /// Starts at -1, which matches no camera, because camera numbers start at 1.
        /// </summary>
        private int m_basisCameraNo = -1;

        /// <summary>
        /// Assigning a value here only raises the change notification; the detail control moves
        /// only on the next SetupControl call.
        /// </summary>
        public int SelectCameraNo
        {
            get { return m_selectCameraNo; }
            set
            {
                m_selectCameraNo = value;
                NotifyChanged("SelectCameraNo");
            }
        }
        private int m_selectCameraNo = -1;

        /// <summary>
        /// Guards Initialize, Uninitialize and SetupControl, so repeated calls without the matching
        /// counterpart do nothing.
        /// </summary>
        public bool IsInitializedPanel { get; internal set; }

        public void Initialize(Cnalib cna, ClickDelegate clicked)
        {
            if (IsInitializedPanel == false)
            {
                m_cna = cna;
                m_clicked = clicked;
                // The slot count is fixed here; a later change in CameraCount only takes effect
                // after Uninitialize followed by Initialize.
                m_controls = new IOverviewCtrl[m_cna.CameraCount];
                m_ctrl = new MsuOverviewCameraConfigParameterControl();    // Camera Configuration Parameterコントロール
                m_ctrl.Initialize(cna);

                IsInitializedPanel = true;
            }
        }
        public void Uninitialize()
        {
            if (IsInitializedPanel == true)
            {
                m_cna = null;
                m_clicked = null;
                // Children are detached from the panel first, then each control is uninitialized.
                spOvw.Children.Clear();
                if (m_ctrl != null)
                {
                    // The detail control keeps its own initialized flag, so it is uninitialized
                    // only if it reports being set up.
                    if (m_ctrl.IsInitializedPrmCtrl == true)
                    {
                        m_ctrl.Uninitialize();
                    }
                    m_ctrl = null;
                }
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
        public void SetupControl()
        {
            if (IsInitializedPanel == true)
            {
                App app = App.Current as App;
                // Loop index i is the slot and cam_no the camera number; with CameraCount 4,
                // cameras 1 to 4 map to slots 0 to 3.
                for (int i = 0; i < m_cna.CameraCount; i++)
                {
                    int cam_no = i + 1;
                    if (m_cna.CnaValueArray[cam_no].Connect == true)
                    {
                        // When OverviewSelect is false every connected camera gets a control;
                        // otherwise only cameras whose visibility entry, indexed from 0 like the
                        // slots, is set.
                        if (app.OverviewSelect == false)
                        {
                            // Existing controls are kept, so calling this method again never
                            // duplicates an entry.
                            if (m_controls[i] == null)
                            {
                                MsuOverviewCameraConfigControl ctrl = new MsuOverviewCameraConfigControl();    // Camera Configuration コントロール
                                m_controls[i] = ctrl;
                                m_controls[i].CameraNo = cam_no;
                                m_controls[i].SetClickCallback(m_clicked);

                                InsertControl(ctrl);
                            }
                        }
                        else
                        {
                            if (m_controls[i] == null && app.OverviewCameraVisiblity[i].m_visible == true)
                            {
                                MsuOverviewCameraConfigControl ctrl = new MsuOverviewCameraConfigControl();    // Camera Configuration コントロール
                                m_controls[i] = ctrl;
                                m_controls[i].CameraNo = cam_no;
                                m_controls[i].SetClickCallback(m_clicked);

                                InsertControl(ctrl);
                            }
                        }
                        // Runs on every pass for the selected camera, but the detail control only
                        // moves when that camera's control is still visible.
                        if (cam_no == SelectCameraNo)
                        {
                            SetOverviewParameterControl(cam_no);
                        }
                    }
                    else
                    {
                        // When the selected camera drops, the detail control is detached and reset
                        // to 0, so later passes skip this branch.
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
                            // The control is removed from the visual tree before it is
                            // uninitialized and its slot is cleared, so a reconnect later creates
                            // a new control.
                            spOvw.Children.Remove(m_controls[i] as UIElement);
                            m_controls[i].Uninitialize();
                            m_controls[i] = null;
                        }
                    }
                }
                // Every live control, whether new or kept from earlier, is initialized again on
                // each pass, with this panel as the second argument.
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
        /// Inserts before the first child with a higher camera number, or appends. With children
        /// for cameras 1, 3 and 5, camera 4 goes to index 2 and camera 6 goes at the end; children
        /// that are not IOverviewCtrl are stepped over.
        /// </summary>
        private void InsertControl(IOverviewCtrl ctrl)
        {
            Boolean isInsert = false;
            for (int i = 0; i < spOvw.Children.Count; i++)
            {
                IOverviewCtrl ct = spOvw.Children[i] as IOverviewCtrl;
                if (ct != null && ct.CameraNo > ctrl.CameraNo)
                {
                    spOvw.Children.Insert(i, ctrl as UserControl);
                    isInsert = true;
                    break;
                }
            }
            if (isInsert == false)
            {
                spOvw.Children.Add(ctrl as UserControl);
            }
        }

        public IOverviewCtrl GetControl(int cam_no)
        {
            // Accepts camera numbers 1 to 96 that also fall inside the slot array; with
            // CameraCount 8, camera 9 returns null, as does a camera whose slot is empty.
            if (1 <= cam_no && cam_no <= (int)SettingLimit.SL_MAX_CAMERA_COUNT && cam_no - 1 < m_controls.Count())
            {
                return m_controls[cam_no - 1];
            }
            return null;
        }

        /// <summary>
        /// Builds nine rows, each a quoted label followed by one quoted cell for each occupied
        /// slot, in camera-number order. Empty slots add no cell, so with cameras 1 and 3 connected
        /// a row reads "label","x","y" and the columns do not line up with camera numbers.
        /// </summary>
        public string[] GetExportOverviewData()
        {
            string[] lines = new string[] { @"""Camera Configuration White Setup Mode""",
                                            @"""Camera Configuration White Gamma RGB""",
                                            @"""Camera Configuration Auto White Shading Mode""",
                                            @"""Camera Configuration Camera Fan Mode""",
                                            @"""Camera Configuration V Detail Creation Mode""",
                                            @"""Camera Configuration V Detail Control Mode""",
                                            @"""Camera Configuration Test2 Mode""",
                                            @"""Camera Configuration Chroma Filter""",
                                            @"""Camera Configuration 720P Acquisition"""};

            // Walks the slot array rather than spOvw, so the detail control and the on-screen
            // order play no part.
            for (int i = 0; i < m_controls.Count(); i++)
            {
                if (m_controls[i] != null)
                {
                    // Slots are only ever filled with MsuOverviewCameraConfigControl instances by
                    // SetupControl, which is what this cast relies on.
                    MsuOverviewCameraConfigControl ctrl = m_controls[i] as MsuOverviewCameraConfigControl;
                    lines[0] += $@",""{ctrl.WhiteSetupMode.Content}""";           // Camera Configuration WhiteSetupMode
                    lines[1] += $@",""{ctrl.WhiteGammaRGB.Content}""";            // Camera Configuration WhiteGammaRGB
                    lines[2] += $@",""{ctrl.AutoWhiteShadingMode.Content}""";     // Camera Configuration AutoWhiteShadingMode
                    lines[3] += $@",""{ctrl.CameraFanMode.Content}""";            // Camera Configuration CameraFanMode
                    lines[4] += $@",""{ctrl.VDetailCreationMode.Content}""";      // Camera Configuration VDetailCreationMode
                    lines[5] += $@",""{ctrl.VDetailControlMode.Content}""";       // Camera Configuration VDetailControlMode
                    lines[6] += $@",""{ctrl.Test2Mode.Content}""";                // Camera Configuration Test2Mode
                    lines[7] += $@",""{ctrl.ChromaFilter.Content}""";             // Camera Configuration ChromaFilter
                    lines[8] += $@",""{ctrl.bdlbl720PAcquisition.Content}""";     // Camera Configuration 720PAcquisition
                }
            }
            return lines;
        }
        #endregion
        /// <summary>
        /// Each of the Basis values below starts as null and raises PropertyChanged under its own
        /// name whenever it is set.
        /// </summary>
        public string BasisValueWhiteSetupMode
        {
            get { return m_basisValueWhiteSetupMode; }
            set
            {
                m_basisValueWhiteSetupMode = value;
                NotifyChanged("BasisValueWhiteSetupMode");
            }
        }
        private String m_basisValueWhiteSetupMode = null;

        public string BasisValueWhiteGammaRGB
        {
            get { return m_basisValueWhiteGammaRGB; }
            set
            {
                m_basisValueWhiteGammaRGB = value;
                NotifyChanged("BasisValueWhiteGammaRGB");
            }
        }
        private String m_basisValueWhiteGammaRGB = null;

        public string BasisValueAutoWhiteShadingMode
        {
            get { return m_basisValueAutoWhiteShadingMode; }
            set
            {
                m_basisValueAutoWhiteShadingMode = value;
                NotifyChanged("BasisValueAutoWhiteShadingMode");
            }
        }
        private String m_basisValueAutoWhiteShadingMode = null;

        public string BasisValueCameraFanMode
        {
            get { return m_basisValueCameraFanMode; }
            set
            {
                m_basisValueCameraFanMode = value;
                NotifyChanged("BasisValueCameraFanMode");
            }
        }
        private String m_basisValueCameraFanMode = null;

        public string BasisValueVDetailCreationMode
        {
            get { return m_basisValueVDetailCreationMode; }
            set
            {
                m_basisValueVDetailCreationMode = value;
                NotifyChanged("BasisValueVDetailCreationMode");
            }
        }
        private String m_basisValueVDetailCreationMode = null;

        public string BasisValueVDetailControlMode
        {
            get { return m_basisValueVDetailControlMode; }
            set
            {
                m_basisValueVDetailControlMode = value;
                NotifyChanged("BasisValueVDetailControlMode");
            }
        }
        private String m_basisValueVDetailControlMode = null;

        public string BasisValueTest2Mode
        {
            get { return m_basisValueTest2Mode; }
            set
            {
                m_basisValueTest2Mode = value;
                NotifyChanged("BasisValueTest2Mode");
            }
        }
        private String m_basisValueTest2Mode = null;

        public string BasisValueChromaFilter
        {
            get { return m_basisValueChromaFilter; }
            set
            {
                m_basisValueChromaFilter = value;
                NotifyChanged("BasisValueChromaFilter");
            }
        }
        private String m_basisValueChromaFilter = null;

        public string BasisValuebdlbl720PAcquisition
        {
            get { return m_basisValuebdlbl720PAcquisition; }
            set
            {
                m_basisValuebdlbl720PAcquisition = value;
                NotifyChanged("BasisValuebdlbl720PAcquisition");
            }
        }
        private String m_basisValuebdlbl720PAcquisition = null;

        public MsuOverviewCameraConfigPanelControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hides the selected camera's entry, shows all the others, and inserts the detail control
        /// where that entry stood. With [1, 2, 3] and camera 2 selected, the result is [1, 2
        /// hidden, detail, 3]. If the entry is already hidden, index stays -1 and nothing moves.
        /// </summary>
        private void SetOverviewParameterControl(int cam_no)
        {
            int index = -1;
            for (int i = 0; i < spOvw.Children.Count; i++)
            {
                IOverviewCtrl ctrl = spOvw.Children[i] as IOverviewCtrl;
                if (ctrl != null)
                {
                    if (ctrl.CameraNo == cam_no)
                    {
                        if (ctrl.Visible == true)
                        {
                            ctrl.Visible = false;
                            index = i + 1;
                        }
                    }
                    else
                    {
                        if (ctrl.Visible == false)
                        {
                            ctrl.Visible = true;
                        }
                    }
                }
            }
            if (index >= 0)
            {
                // Selecting camera 3 next in [1, 2, detail, 3] gives index 4 and idx 2; after the
                // decrement and removal, the insert at 3 yields [1, 2, 3, detail].
                int idx = spOvw.Children.IndexOf(m_ctrl);
                if (idx >= 0)
                {
                    // Removing an earlier child shifts every later child left by one, so the
                    // target position shifts too.
                    if (idx < index)
                        index--;
                    spOvw.Children.RemoveAt(idx);
                }

                // The camera number is set before the control goes back into the panel.
                m_ctrl.SetCameraNo(cam_no);
                spOvw.Children.Insert(index, m_ctrl);
            }
        }
    }
}
