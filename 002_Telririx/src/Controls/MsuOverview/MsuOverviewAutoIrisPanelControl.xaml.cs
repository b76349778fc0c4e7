/*
 * Keeps a vertical stack with one auto-iris row control for each connected camera, ordered by
 * camera number, plus one shared parameter editor that takes the place of the selected camera's
 * row. Initialize must run first: it sizes the row array once from the camera count and creates
 * the editor. SetupControl can be called repeatedly. Each time it adds rows for newly connected
 * cameras, removes rows for disconnected ones, moves the editor to the selected camera and
 * re-initializes every row. Export reads the values shown by the rows. The basis properties raise
 * change notifications for bindings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using Telririx.Msupc1;
using Telririx.Common.OverviewIF;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Controls.MsuOverview
{
    public partial class MsuOverviewAutoIrisPanelControl : UserControl, INotifyPropertyChanged, IOverviewPanel
    {
        public delegate void IrisMbActiveDelegate();
        public event IrisMbActiveDelegate IrisMbActived;

        #region PropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        void NotifyChanged(string property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
        #endregion

        public OverviewId PanelId
        {
            get { return OverviewId.PI_OVERVIEW_AUTO_IRIS; }
        }
        /// <summary>
        /// Command ids exposed through ScanCommands for the auto-iris overview.
        /// </summary>
        private CommandId[] m_scan_commands = new CommandId[]
        {
            CommandId.CMDID_AUTOIRISLEVEL,
            CommandId.CMDID_AUTOIRISAPLRATIO,
            CommandId.CMDID_AUTOIRISGAINP,
            CommandId.CMDID_AUTOIRISWINDOWPATTERN,
            CommandId.CMDID_CHUFUNC03,
        };
        public CommandId[] ScanCommands
        {
            get { return m_scan_commands; }
        }

        /// <summary>
        /// Indexed by camera number minus one, and sized to the camera count. An entry is null
        /// while that camera has no row in the stack.
        /// </summary>
        private IOverviewCtrl[] m_controls;
        private Cnalib m_cna;
        private ClickDelegate m_clicked;
        /// <summary>
        /// One editor serves all cameras. SetCameraNo retargets it, and 0 marks it as detached.
        /// </summary>
        private MsuOverviewAutoIrisParameterControl m_ctrl = null;

        /// <summary>
        /// -1 means no basis camera; camera numbers start at 1.
        /// </summary>
        private int m_basisCameraNo = -1;
        public int BasisCameraNo 
        {
            get{
                return m_basisCameraNo;
            }
            set{
                m_basisCameraNo = value;
                NotifyChanged("BasisCameraNo");
            }
        }
        /// <summary>
        /// Camera whose row is replaced by the editor on the next SetupControl. The default -1
        /// matches no camera.
        /// </summary>
        private int m_selectCameraNo = -1;
        public int SelectCameraNo
        {
            get{
                return m_selectCameraNo;
            }
            set{
                m_selectCameraNo = value;
                NotifyChanged("SelectCameraNo");
            }
        }

        public MsuOverviewAutoIrisPanelControl()
        {
            InitializeComponent();
        }

        public bool IsInitializedPanel { get; internal set; }
        /// <summary>
        /// Runs only once until Uninitialize. A change in camera count takes effect only after
        /// Uninitialize and Initialize.
        /// </summary>
        public void Initialize(Cnalib cna, ClickDelegate clicked)
        {
            if( IsInitializedPanel == false )
            {
                m_cna = cna;
                m_clicked = clicked;
                m_controls = new IOverviewCtrl[cna.CameraCount];

                m_ctrl = new MsuOverviewAutoIrisParameterControl();
                m_ctrl.Initialize(cna);
                m_ctrl.IrisMbActived += new MsuOverviewAutoIrisParameterControl.IrisMbActiveDelegate(() => { IrisMbActiveDelegate handler = IrisMbActived; if( handler != null ) { handler(); } });

                IsInitializedPanel = true;
            }
        }
        /// <summary>
        /// Clears the stack before uninitializing the editor and rows, so no torn-down control
        /// stays displayed.
        /// </summary>
        public void Uninitialize()
        {
            if( IsInitializedPanel == true )
            {
                m_cna = null;
                m_clicked = null;

                spOvw.Children.Clear();

                if( m_ctrl != null ) {
                    if( m_ctrl.IsInitializedPrmCtrl == true )
                    {
                        m_ctrl.Uninitialize();
                    }
                    m_ctrl = null;
                }
                if( m_controls != null )
                {
                    foreach( IOverviewCtrl ctrl in m_controls ) {
                        if( ctrl != null ) {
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
            if( IsInitializedPanel == true )
            {
                // OverviewSelect and OverviewCameraVisiblity come from the application object and
                // decide which connected cameras get rows.
                App app = (App)Application.Current;

                for( int i=0; i<m_cna.CameraCount; i++ )
                {
                    // CnaValueArray is indexed by camera number, so index i of m_controls maps to
                    // entry i+1.
                    int cam_no = i + 1;
                    if( m_cna.CnaValueArray[cam_no].Connect == true )
                    {
                        // Without a selection every connected camera gets a row. With one, only
                        // visible cameras do. An existing row is kept even if its camera becomes
                        // hidden.
                        if( app.OverviewSelect == false ) {
                            if( m_controls[i] == null ) {
                                IOverviewCtrl ctrl = new MsuOverviewAutoIrisControl();
                                m_controls[i] = ctrl;
                                m_controls[i].CameraNo = cam_no;
                                m_controls[i].SetClickCallback(m_clicked);
                                InsertControl(ctrl);
                            }
                        }
                        else {
                            if( m_controls[i] == null
                            &&  app.OverviewCameraVisiblity[i].m_visible ) {
                                IOverviewCtrl ctrl = new MsuOverviewAutoIrisControl();
                                m_controls[i] = ctrl;
                                m_controls[i].CameraNo = cam_no;
                                m_controls[i].SetClickCallback(m_clicked);
                                InsertControl(ctrl);
                            }
                        }
                        // Runs on every call, so the editor follows the selected camera after rows
                        // are added.
                        if( cam_no == SelectCameraNo ) {
                            SetOverviewParameterControl( cam_no );
                        }
                    }
                    else {
                        // If the selected camera disconnects, the editor is detached and marked
                        // with camera 0. That stops later calls from removing it again.
                        if( cam_no == SelectCameraNo && m_ctrl.GetCameraNo() > 0 ) {
                            spOvw.Children.Remove( m_ctrl );
                            m_ctrl.SetCameraNo(0);
                            foreach( UIElement child in spOvw.Children ){
                                IOverviewCtrl other = child as IOverviewCtrl;
                                if( other != null && !other.Visible ) other.Visible = true;
                            }
                        }
                        if( m_controls[i] != null ) {
                            spOvw.Children.Remove( m_controls[i] as MsuOverviewAutoIrisControl );
                            m_controls[i].Uninitialize();
                            m_controls[i] = null;
                        }
                    }
                }
                // Every row is initialized again on each call, existing ones included, so all rows
                // pick up the current camera data.
                foreach( IOverviewCtrl ctrl in m_controls ) {
                    if( ctrl != null ) {
                        ctrl.Initialize(m_cna, this);
                    }
                }
            }
        }
        /// <summary>
        /// Inserts before the first row with a higher camera number, skipping non-row children such
        /// as the editor. Example: with rows 1, 3 and 5, row 4 goes to index 2. If no row is
        /// higher, the new row is appended.
        /// </summary>
        private void InsertControl( IOverviewCtrl ctrl )
        {
            bool done = false;
            for( int i=0; i<spOvw.Children.Count; i++ )
            {
                IOverviewCtrl ovw_ctrl = spOvw.Children[i] as IOverviewCtrl;
                if( ovw_ctrl != null && ovw_ctrl.CameraNo > ctrl.CameraNo )
                {
                    spOvw.Children.Insert(i, ctrl as MsuOverviewAutoIrisControl);
                    done = true;
                    break;
                }
            }
            if( done == false ) {
                spOvw.Children.Add(ctrl as MsuOverviewAutoIrisControl);
            }
        }
        public IOverviewCtrl GetControl( int cam_no )
        {
            // Accepts camera numbers 1 to 96 that also fit the array. Any other number, or a
            // camera without a row, gives null.
            if( 1 <= cam_no && cam_no <= (int)SettingLimit.SL_MAX_CAMERA_COUNT && cam_no-1 < m_controls.Count() ) {
                return m_controls[cam_no-1];
            }
            else {
                return null;
            }
        }
        /// <summary>
        /// Builds five comma-separated lines. Each line is a quoted header followed by one quoted
        /// value per existing row, in camera number order. Example: rows for cameras 1 and 3 give
        /// header,"a","b". The pattern value comes from Tag and not Content.
        /// </summary>
        public string[] GetExportOverviewData()
        {
            string[] strs = new string[5];
            strs[0] = "\"Auto Iris Settings Auto Iris\"";
            strs[1] = "\"Auto Iris Settings Level\"";
            strs[2] = "\"Auto Iris Settings APL\"";
            strs[3] = "\"Auto Iris Settings Gain\"";
            strs[4] = "\"Auto Iris Settings Detect Pattern\"";

            for( int i=0;i<m_controls.Count();i++ )
            {
                if( m_controls[i] != null ) {
                    MsuOverviewAutoIrisControl ctrl = (MsuOverviewAutoIrisControl)m_controls[i];
                    strs[0] += String.Format( ",\"{0}\"", ctrl.AutoIris.Content );
                    strs[1] += String.Format( ",\"{0}\"", ctrl.Level.Content );
                    strs[2] += String.Format( ",\"{0}\"", ctrl.Apl.Content );
                    strs[3] += String.Format( ",\"{0}\"", ctrl.Gain.Content );
                    strs[4] += String.Format( ",\"{0}\"", ctrl.Pattern.Tag );
                }
            }

            return strs;
        }

        /// <summary>
        /// Hides the selected row and shows all others. It then places the editor right after the
        /// hidden row. If that row was already hidden, index stays -1 and nothing moves.
        /// </summary>
        private void SetOverviewParameterControl( int cam_no )
        {
            int       index  = -1;
            for( int i=0;i<spOvw.Children.Count;i++ )
            {
                IOverviewCtrl ctrl = spOvw.Children[i] as IOverviewCtrl;
                if( ctrl != null )
                {
                    if( ctrl.CameraNo == cam_no )
                    {
                        if( ctrl.Visible == true ) {
                            ctrl.Visible = false;
                            index = i + 1;
                        }
                    }
                    else {
                        if( ctrl.Visible == false ) {
                            ctrl.Visible = true;
                        }
                    }
                }
            }
            if( index >= 0 )
            {
                // Removing the editor from before the target shifts the target down by one.
                // Example: stack [r1, r2, editor, r3] with camera 3 selected gives index 4. The
                // editor sits at 2, so index becomes 3, and the result is [r1, r2, r3, editor].
                int exIndex = spOvw.Children.IndexOf(m_ctrl);
                if( exIndex >= 0 )
                {
                    if( exIndex < index ) {
                        index--;
                    }
                    spOvw.Children.RemoveAt(exIndex);
                }
                m_ctrl.SetCameraNo( cam_no );
                spOvw.Children.Insert(index, m_ctrl);
            }
        }

        /// <summary>
        /// Basis values are plain strings set from outside. Each setter raises PropertyChanged
        /// under its own property name.
        /// </summary>
        private string m_basisValueAutoIris;
        public string BasisValueAutoIris
        {
            get{
                return m_basisValueAutoIris;
            }
            set{
                m_basisValueAutoIris = value;
                NotifyChanged("BasisValueAutoIris");
            }
        }
        private string m_basisValueLevel;
        public string BasisValueLevel
        {
            get{
                return m_basisValueLevel;
            }
            set{
                m_basisValueLevel = value;
                NotifyChanged("BasisValueLevel");
            }
        }
        private string m_basisValueApl;
        public string BasisValueApl
        {
            get{
                return m_basisValueApl;
            }
            set{
                m_basisValueApl = value;
                NotifyChanged("BasisValueApl");
            }
        }
        private string m_basisValueGain;
        public string BasisValueGain
        {
            get{
                return m_basisValueGain;
            }
            set{
                m_basisValueGain = value;
                NotifyChanged("BasisValueGain");
            }
        }
        private string m_basisValuePattern;
        public string BasisValuePattern
        {
            get{
                return m_basisValuePattern;
            }
            set{
                m_basisValuePattern = value;
                NotifyChanged("BasisValuePattern");
            }
        }
    }
}
