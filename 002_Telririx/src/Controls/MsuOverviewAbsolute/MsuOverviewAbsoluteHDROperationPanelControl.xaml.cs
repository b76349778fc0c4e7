/*
 * Lays out one HDR summary control per connected camera in a horizontal stack ordered by camera
 * number. It places a single shared parameter editor right after the selected camera and hides
 * that camera's summary. Initialize must run first: it stores the Cnalib and click callback and
 * sizes the per-camera slot array. SetupControl then creates or drops controls as connections
 * change and re-initializes every live control with this panel; Uninitialize tears all of that
 * down. The same slot array feeds the comma-separated export, while the distribute method packs
 * one camera's values into 61-byte command buffers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;

using Telririx.Msupc1;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.OverviewIF;

namespace Telririx.Controls.MsuOverviewAbsolute
{
    /// <summary>
    /// MsuOverviewAbsoluteHDROperationPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuOverviewAbsoluteHDROperationPanelControl : UserControl, System.ComponentModel.INotifyPropertyChanged, IOverviewPanel, IOverviewAbsoluteParameter
    {
        #region INotifyPropertyChangedの実装
        //汎用的なプロパティー変更通知ハンドラ
        public event PropertyChangedEventHandler PropertyChanged;
        //汎用的なプロパティー変更通知メソッド
        private void NotifyChanged(string property)
        {
            // Skips raising the event when nothing is subscribed.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(property));
        }
        #endregion

        #region IOverviewPanel メンバ

        public OverviewId PanelId
        {
            get
            {
                return OverviewId.PI_OVERVIEW_HDR_OPERATION;
            }
        }

        /// <summary>
        /// Commands this panel reports through ScanCommands; the getter hands out this same array
        /// instance on every call.
        /// </summary>
        private CommandId[] m_scan_commands = new CommandId[] {
            CommandId.CMDID_HDRBLACKOFFSET,
            CommandId.CMDID_HDRSDRGAIN,
            CommandId.CMDID_HDRKNEEPOINT,
            CommandId.CMDID_HDRKNEESLOPE,
            CommandId.CMDID_HDRTARGETWHITE,
            CommandId.CMDID_CHUSWITCH9D };
        public CommandId[] ScanCommands { get { return m_scan_commands; } }
        public bool IsInitializedPanel {get; internal set;}

        // BasisCameraNo
        int m_basisCameraNo = -1;
        /// <summary>
        /// Starts at -1, which matches no camera because camera numbers begin at 1; the setter
        /// raises a change notification even when the value is unchanged.
        /// </summary>
        public int BasisCameraNo
        {
            get { return m_basisCameraNo; }
            set { m_basisCameraNo = value; NotifyChanged("BasisCameraNo"); }
        }

        // SelectCameraNo
        int m_selectCameraNo = -1;
        /// <summary>
        /// Also starts at -1; SetupControl only attaches the parameter editor when a connected
        /// camera's number equals this value.
        /// </summary>
        public int SelectCameraNo
        {
            get { return m_selectCameraNo; }
            set { m_selectCameraNo = value; NotifyChanged("SelectCameraNo"); }
        }
        /// <summary>
        /// Runs once until Uninitialize: a second call is ignored, even with a different Cnalib.
        /// Slot i of m_controls holds camera i+1, and one parameter editor is created here and
        /// shared by all cameras.
        /// </summary>
        public void Initialize(Cnalib cna, ClickDelegate clicked)
        {
            if (!IsInitializedPanel)
            {
                m_cna = cna;
                m_clicked = clicked;
                m_controls = new IOverviewCtrl[m_cna.CameraCount];
                m_ctrl = new MsuOverviewAbsoluteHDROperationParameterControl();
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
                // Every child, the editor included, leaves the stack before the controls are
                // uninitialized and dropped.
                spOvw.Children.Clear();
                if (m_ctrl != null)
                {
                    // The editor is only uninitialized if its own flag says it is still
                    // initialized.
                    if (m_ctrl.IsInitializedPrmCtrl)
                        m_ctrl.Uninitialize();
                    m_ctrl = null;
                }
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
        /// Does nothing before Initialize. Existing controls are kept, so repeated calls only add
        /// controls for newly connected cameras and remove those of disconnected ones.
        /// </summary>
        public void SetupControl()
        {
            if (IsInitializedPanel)
            {
                App app_cur = (App)App.Current;

                for (int i = 0; i < m_cna.CameraCount; i++)
                {
                    int cam_no = i + 1;

                    // CnaValueArray is indexed by camera number, while m_controls is indexed by
                    // slot, hence cam_no here and i below.
                    if (m_cna.CnaValueArray[cam_no].Connect)
                    {
                        // Outside the absolute-select mode every connected camera gets a control;
                        // inside it, only cameras whose visibility entry at index i is set.
                        if (!app_cur.OverviewAbsoluteSelect)
                        {
                            if (m_controls[i] == null)
                            {
                                IOverviewCtrl ctrl = new MsuOverviewAbsoluteHDROperationControl();
                                m_controls[i] = ctrl;
                                m_controls[i].CameraNo = cam_no;
                                m_controls[i].SetClickCallback(m_clicked);
                                // setting
                                InsertControl(ctrl);
                            }
                        }
                        else
                        {
                            if (m_controls[i] == null && app_cur.HdrSdrRelationItemsCameraVisiblity[i].m_visible)
                            {
                                IOverviewCtrl ctrl = new MsuOverviewAbsoluteHDROperationControl();
                                m_controls[i] = ctrl;
                                m_controls[i].CameraNo = cam_no;
                                m_controls[i].SetClickCallback(m_clicked);
                                // setting
                                InsertControl(ctrl);
                            }
                        }
                        // Re-places the editor after the selected camera on each pass;
                        // SetOverviewParameterControl decides whether it actually moves.
                        if (cam_no == SelectCameraNo)
                            SetOverviewParameterControl(cam_no);
                    }
                    else
                    {
                        // A camera number above 0 means the editor is attached; when the selected
                        // camera is disconnected the editor leaves the stack and is reset to 0.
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
                            spOvw.Children.Remove(m_controls[i] as UserControl);
                            m_controls[i].Uninitialize();
                            m_controls[i] = null;
                        }
                    }
                }
                // Every remaining control, new or existing, is initialized again on each call with
                // the Cnalib and this panel.
                foreach (var ctrl in m_controls)
                {
                    if (ctrl != null)
                        ctrl.Initialize(m_cna, this);
                }
            }
        }

        /// <summary>
        /// Keeps the stack sorted by camera number: the control goes before the first child with a
        /// higher number, otherwise at the end. With children for cameras 1, 3 and 5, camera 4
        /// lands at index 2. Children that are not IOverviewCtrl are passed over in the comparison.
        /// </summary>
        private void InsertControl(IOverviewCtrl ctrl)
        {
            bool inserted = false;
            for (int i = 0; i < spOvw.Children.Count; i++)
            {
                var child = spOvw.Children[i] as IOverviewCtrl;
                if (child != null && child.CameraNo > ctrl.CameraNo)
                {
                    spOvw.Children.Insert(i, ctrl as UserControl);
                    inserted = true;
                    break;
                }
            }
            if (!inserted)
                spOvw.Children.Add(ctrl as UserControl);
        }

        /// <summary>
        /// Maps a camera number to slot cam_no - 1, so 5 gives m_controls[4]. Numbers outside 1..96
        /// or past the slot array give null, as does an empty slot.
        /// </summary>
        public IOverviewCtrl GetControl(int cam_no)
        {
            if (1 <= cam_no && cam_no <= (int)SettingLimit.SL_MAX_CAMERA_COUNT)
            {
                if (cam_no - 1 < m_controls.Count())
                    return m_controls[cam_no - 1];
            }
            return null;
        }

        #region IOverviewPanel メンバ


        /// <summary>
        /// Builds six rows, each a quoted label followed by one quoted column per camera that has a
        /// control, in camera order. Cameras without a control add no column, so with controls for
        /// cameras 1 and 3 a row reads the label, then the value for camera 1, then the value for
        /// camera 3. Values are the displayed Content of the control's labels.
        /// </summary>
        public string[] GetExportOverviewData()
        {
            string[] vs = new string[6]
            {
                "\"HDR Black Compression\"",
                "\"HDR Setup HDR Black Offset\"",
                "\"HDR Setup SDR Gain\"",
                "\"HDR Knee\"",
                "\"HDR Knee Knee Point\"",
                "\"HDR Knee Knee Slope\""
            };

            for (int i = 0; i < m_controls.Count(); i++)
            {
                if (m_controls[i] != null)
                {
                    // Slots are only ever filled by SetupControl with this concrete type, so the
                    // cast matches.
                    MsuOverviewAbsoluteHDROperationControl ctrl = (MsuOverviewAbsoluteHDROperationControl)m_controls[i];
                    vs[0] += String.Format(",\"{0}\"", ctrl.HDRBlackCompressionOn.Content);
                    vs[1] += String.Format(",\"{0}\"", ctrl.HDRBlackOffset.Content);
                    vs[2] += String.Format(",\"{0}\"", ctrl.HDRSDRGain.Content);
                    vs[3] += String.Format(",\"{0}\"", ctrl.HDRKneeOn.Content);
                    vs[4] += String.Format(",\"{0}\"", ctrl.HDRKneePoint.Content);
                    vs[5] += String.Format(",\"{0}\"", ctrl.HDRKneeSlope.Content);
                }
            }
            return vs;
        }

        #endregion

        #region BasisValue
        /// <summary>
        /// Each basis value setter raises PropertyChanged with its own property name so bound views
        /// refresh.
        /// </summary>
        string m_basisValueHDRBlackOffset;
        public string BasisValueHDRBlackOffset
        {
            get { return m_basisValueHDRBlackOffset; }
            set { m_basisValueHDRBlackOffset = value; NotifyChanged("BasisValueHDRBlackOffset"); }
        }
        string m_basisValueHDRSDRGain;
        public string BasisValueHDRSDRGain
        {
            get { return m_basisValueHDRSDRGain; }
            set { m_basisValueHDRSDRGain = value; NotifyChanged("BasisValueHDRSDRGain"); }
        }
        //HDR_TARGET_WHITE
        string m_basisValueHDRTargetWhite;
        public string BasisValueHDRTargetWhite
        {
            get { return m_basisValueHDRTargetWhite; }
            set { m_basisValueHDRTargetWhite = value; NotifyChanged("BasisValueHDRTargetWhite"); }
        }
        string m_basisValueHDRKneeOn;
        public string BasisValueHDRKneeOn
        {
            get { return m_basisValueHDRKneeOn; }
            set { m_basisValueHDRKneeOn = value; NotifyChanged("BasisValueHDRKneeOn"); }
        }
        string m_basisValueHDRKneePoint;
        public string BasisValueHDRKneePoint
        {
            get { return m_basisValueHDRKneePoint; }
            set { m_basisValueHDRKneePoint = value; NotifyChanged("BasisValueHDRKneePoint"); }
        }
        string m_basisValueHDRKneeSlope;
        public string BasisValueHDRKneeSlope
        {
            get { return m_basisValueHDRKneeSlope; }
            set { m_basisValueHDRKneeSlope = value; NotifyChanged("BasisValueHDRKneeSlope"); }
        }
        string m_basisValueHDRBlackCompressionOn;
        public string BasisValueHDRBlackCompressionOn
        {
            get { return m_basisValueHDRBlackCompressionOn; }
            set { m_basisValueHDRBlackCompressionOn = value; NotifyChanged("BasisValueHDRBlackCompressionOn"); }
        }

        #endregion

        #endregion

        IOverviewCtrl[] m_controls;
        Cnalib m_cna;
        ClickDelegate m_clicked;
        MsuOverviewAbsoluteHDROperationParameterControl m_ctrl;

        public MsuOverviewAbsoluteHDROperationPanelControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hides the summary control of cam_no, puts the editor directly after it and shows every
        /// other summary again. The editor only moves when that camera's control was still visible;
        /// if it was already hidden, insertIdx stays -1 and nothing moves.
        /// </summary>
        private void SetOverviewParameterControl(int cam_no)
        {
            int insertIdx = -1;

            for (int i = 0; i < spOvw.Children.Count; i++)
            {
                var child = spOvw.Children[i] as IOverviewCtrl;
                if (child != null)
                {
                    if (child.CameraNo == cam_no)
                    {
                        if (child.Visible)
                        {
                            child.Visible = false;
                            insertIdx = i + 1;
                        }
                    }
                    else
                    {
                        if (!child.Visible)
                            child.Visible = true;
                    }
                }
            }

            if (insertIdx >= 0)
            {
                var idx = spOvw.Children.IndexOf(m_ctrl);
                if (idx >= 0)
                {
                    // Removing the editor from a position before the target shifts later children
                    // left by one. Example: with [cam1, editor, cam2, cam3] and cam3 selected,
                    // insertIdx is 4; the editor at 1 lowers it to 3, and after removal inserting
                    // at 3 puts the editor after cam3.
                    if (idx < insertIdx)
                        insertIdx--;
                    spOvw.Children.RemoveAt(idx);
                }
                m_ctrl.SetCameraNo(cam_no);
                spOvw.Children.Insert(insertIdx, m_ctrl);
            }
        }

        /// <summary>
        /// Writes one command per valid HDR value of cam_no into com, in a fixed order: black
        /// compression, black offset, SDR gain, knee on, knee point, knee slope. The values come
        /// from the application's Cnalib rather than m_cna, so this works without Initialize. Each
        /// send uses the MSU address modifier and RAM command modifier. When a send returns false,
        /// the current buffer is moved into coms and the send is retried on a fresh one. The last,
        /// partly filled buffer stays in com for the caller and is not added to coms here.
        /// </summary>
        public void CreateDistributeCurrentSettingsCommand(int cam_no, List<byte[]> coms, ref byte[] com)
        {
            App app_cur = (App)App.Current;


                if (app_cur.Cna.CnaValueArray[cam_no].HdrBlackCompressionOn.m_valid)
                {
                    while (!app_cur.Cna.SendHdrBlackCompressionCom(AddressModifier.ADR_SEL_BROADCAST, CommandModifier.CM_ABS, app_cur.Cna.CnaValueArray[cam_no].HdrBlackCompressionOn.m_value, com, true))
                    {
                        // A fresh buffer from AddComsAndNewCom starts with com[0] at 0. If a send
                        // fails while com[0] is still 0, the value is dropped instead of looping
                        // on ever-new empty buffers.
                        if (com[0] <= 0)
                            break;
                        AddComsAndNewCom(coms, ref com);
                    }
                }
                if (app_cur.Cna.CnaValueArray[cam_no].HdrBlackOffset.m_valid)
                {
                    while (!app_cur.Cna.SendHdrBlackOffsetCom(AddressModifier.ADR_SEL_BROADCAST, CommandModifier.CM_ABS, app_cur.Cna.CnaValueArray[cam_no].HdrBlackOffset.m_value, com, true))
                    {
                        if (com[0] <= 0)
                            break;
                        AddComsAndNewCom(coms, ref com);
                    }
                }
                if (app_cur.Cna.CnaValueArray[cam_no].HdrSdrGain.m_valid)
                {
                    while (!app_cur.Cna.SendHdrSdrGainCom(AddressModifier.ADR_SEL_BROADCAST, CommandModifier.CM_ABS, app_cur.Cna.CnaValueArray[cam_no].HdrSdrGain.m_value, com, true))
                    {
                        if (com[0] <= 0)
                            break;
                        AddComsAndNewCom(coms, ref com);
                    }
                }
                if (app_cur.Cna.CnaValueArray[cam_no].HdrKneeOn.m_valid)
                {
                    while (!app_cur.Cna.SendHdrKneeOnCom(AddressModifier.ADR_SEL_BROADCAST, CommandModifier.CM_ABS, app_cur.Cna.CnaValueArray[cam_no].HdrKneeOn.m_value, com, true))
                    {
                        if (com[0] <= 0)
                            break;
                        AddComsAndNewCom(coms, ref com);
                    }
                }
                if (app_cur.Cna.CnaValueArray[cam_no].HdrKneePoint.m_valid)
                {
                    while (!app_cur.Cna.SendHdrKneePointCom(AddressModifier.ADR_SEL_BROADCAST, CommandModifier.CM_ABS, app_cur.Cna.CnaValueArray[cam_no].HdrKneePoint.m_value, com, true))
                    {
                        if (com[0] <= 0)
                            break;
                        AddComsAndNewCom(coms, ref com);
                    }
                }
                if (app_cur.Cna.CnaValueArray[cam_no].HdrKneeSlope.m_valid)
                {
                    while (!app_cur.Cna.SendHdrKneeSlopeCom(AddressModifier.ADR_SEL_BROADCAST, CommandModifier.CM_ABS, app_cur.Cna.CnaValueArray[cam_no].HdrKneeSlope.m_value, com, true))
                    {
                        if (com[0] <= 0)
                            break;
                        AddComsAndNewCom(coms, ref com);
                    }
                }

        }
        /// <summary>
        /// Stores the current buffer in coms by reference and gives the caller a new 61-byte buffer
        /// whose first byte is 0, the byte the send loops test.
        /// </summary>
        void AddComsAndNewCom(List<byte[]> coms, ref byte[] com)
        {
            coms.Add(com);
            com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
            com[0] = 0;
        }
    }
}
