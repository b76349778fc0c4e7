/*
 * Keeps one row control per connected camera in the spOvw stack, ordered by camera number, and
 * removes a camera's row when that camera disconnects. One shared parameter editor takes the place
 * of the selected camera's row: that row is hidden and the editor is inserted directly after it.
 * Initialize must run before SetupControl, which is called repeatedly to resync rows with
 * connection state. Uninitialize tears everything down. Slot i of m_controls belongs to camera
 * number i+1. GetExportOverviewData reads the labels shown by each existing row.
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
    /// MsuOverviewModeSwitchPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuOverviewModeSwitchPanelControl : UserControl, INotifyPropertyChanged,
                                                             IOverviewPanel
    {
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyChanged( string property )
        {
            if( PropertyChanged != null )
                PropertyChanged( this, new PropertyChangedEventArgs( property ) );
        }

        public OverviewId PanelId { get { return OverviewId.PI_OVERVIEW_MODE_SWITCH; } }

        /// <summary>
        /// Returned by ScanCommands as this same array instance, so changes made by a caller to its
        /// elements affect this panel.
        /// </summary>
        private CommandId[] m_scan_commands = new CommandId[] {
            CommandId.CMDID_CHUFUNC05,
            CommandId.CMDID_CHUTESTSIGNAL,
        };
        public CommandId[] ScanCommands { get { return m_scan_commands; } }

        /// <summary>
        /// -1 means no basis camera has been set; this class only stores the value and raises
        /// PropertyChanged.
        /// </summary>
        private int m_basisCameraNo = -1;
        public int BasisCameraNo
        {
            set
            {
                m_basisCameraNo = value;
                NotifyChanged( "BasisCameraNo" );
            }
            get { return m_basisCameraNo; }
        }

        private int m_selectCameraNo = -1;
        public int SelectCameraNo
        {
            get { return m_selectCameraNo; }
            set
            {
                m_selectCameraNo = value;
                NotifyChanged( "SelectCameraNo" );
            }
        }

        /// <summary>
        /// Slot i holds camera i+1's row or null; the array is sized to CameraCount once in
        /// Initialize and is null after Uninitialize.
        /// </summary>
        private IOverviewCtrl[] m_controls;
        private Cnalib m_cna;
        private ClickDelegate m_clicked;
        /// <summary>
        /// A single editor instance that SetupControl and SetOverviewParameterControl move between
        /// positions in spOvw instead of creating a new one per selection.
        /// </summary>
        private MsuOverviewModeSwitchParameterControl m_ctrl;

        public bool IsInitializedPanel { get; internal set; }
        /// <summary>
        /// Runs only once until Uninitialize; later calls are ignored, so a different cna or
        /// callback passed then is not applied.
        /// </summary>
        public void Initialize( Cnalib cna, ClickDelegate clicked )
        {
            if( !IsInitializedPanel )
            {
                m_cna = cna;
                m_clicked = clicked;

                m_controls = new IOverviewCtrl[m_cna.CameraCount];

                m_ctrl = new MsuOverviewModeSwitchParameterControl();
                m_ctrl.Initialize( cna );

                IsInitializedPanel = true;
            }
        }
        public void Uninitialize()
        {
            if( IsInitializedPanel )
            {
                m_cna = null;
                m_clicked = null;

                // The stack is cleared first, so no row or editor stays displayed while being
                // uninitialized below.
                this.spOvw.Children.Clear();

                if( m_ctrl != null )
                {
                    if( m_ctrl.IsInitializedPrmCtrl )
                        m_ctrl.Uninitialize();

                    m_ctrl = null;
                }
                if( m_controls != null )
                {
                    foreach( var ctrl in m_controls )
                    {
                        if( ctrl != null )
                            ctrl.Uninitialize();
                    }
                    m_controls = null;
                }

                IsInitializedPanel = false;
            }
        }
        /// <summary>
        /// Does nothing before Initialize. CnaValueArray is read by camera number, not by index, so
        /// with CameraCount 3 it reads entries 1 to 3 while filling m_controls[0..2].
        /// </summary>
        public void SetupControl()
        {
            if( IsInitializedPanel )
            {
                var app = (App)(Application.Current);

                for( int i=0; i<m_cna.CameraCount; i++ )
                {
                    int camera_no = i + 1;
                    if( m_cna.CnaValueArray[camera_no].Connect )
                    {
                        // With OverviewSelect off, every connected camera gets a row. With it on,
                        // only cameras whose visibility flag is set get one. An existing row is
                        // never removed here for a cleared flag; only a disconnect removes it.
                        if( !app.OverviewSelect )
                        {
                            if( m_controls[i] == null )
                            {
                                var ctrl = new MsuOverviewModeSwitchControl();

                                m_controls[i] = ctrl;
                                m_controls[i].CameraNo = camera_no;
                                m_controls[i].SetClickCallback( m_clicked );

                                InsertControl( ctrl );
                            }
                        }
                        else if( m_controls[i] == null && app.OverviewCameraVisiblity[i].m_visible )
                        {
                            var ctrl = new MsuOverviewModeSwitchControl();

                            m_controls[i] = ctrl;
                            m_controls[i].CameraNo = camera_no;
                            m_controls[i].SetClickCallback( m_clicked );

                            InsertControl( ctrl );
                        }

                        // Runs on every call, so the editor is re-placed after the selected
                        // camera's row each time SetupControl runs.
                        if( camera_no == this.SelectCameraNo )
                        {
                            SetOverviewParameterControl( camera_no );
                        }
                    }
                    else
                    {
                        // GetCameraNo() > 0 means the editor is currently attached to a camera.
                        // Resetting it to 0 marks it detached, so a later pass does not remove it
                        // again.
                        if( camera_no == this.SelectCameraNo &&
                            m_ctrl.GetCameraNo() > 0 )
                        {
                            spOvw.Children.Remove( m_ctrl );
                            m_ctrl.SetCameraNo( 0 );
                            foreach (UIElement child in spOvw.Children)
                            {
                                IOverviewCtrl other = child as IOverviewCtrl;
                                if (other != null && !other.Visible)
                                {
                                    other.Visible = true;
                                }
                            }
                        }
                        if( m_controls[i] != null )
                        {
                            spOvw.Children.Remove( (UserControl)m_controls[i] );

                            m_controls[i].Uninitialize();
                            m_controls[i] = null;
                        }
                    }
                }

                // Initialize runs on every existing row on each call, not only on rows created in
                // this pass, and receives this panel.
                foreach( var ctrl in m_controls )
                {
                    if( ctrl != null )
                        ctrl.Initialize( m_cna, this );
                }
            }
        }
        /// <summary>
        /// Inserts before the first child whose CameraNo is greater, keeping rows sorted; children
        /// that are not IOverviewCtrl are skipped. Example: children for cameras 1 and 4, inserting
        /// camera 3 places it at index 1. If no larger number is found, the row is appended.
        /// </summary>
        private void InsertControl( IOverviewCtrl ctrl )
        {
            bool inserted = false;

            for( int i=0; i<spOvw.Children.Count; i++ )
            {
                IOverviewCtrl ovw = spOvw.Children[i] as IOverviewCtrl;
                if( ovw != null )
                {
                    if( ovw.CameraNo > ctrl.CameraNo )
                    {
                        spOvw.Children.Insert( i, (UIElement)ctrl );
                        inserted = true;
                        break;
                    }
                }
            }

            if( !inserted )
                spOvw.Children.Add( (UIElement)ctrl );
        }

        /// <summary>
        /// Returns null when cam_no is outside 1..96, beyond the array, or when that camera has no
        /// row; m_controls must be non-null, i.e. the panel initialized.
        /// </summary>
        public IOverviewCtrl GetControl( int cam_no )
        {
            if( 1 <= cam_no && cam_no <= (int)SettingLimit.SL_MAX_CAMERA_COUNT &&
                cam_no-1 < m_controls.Count<IOverviewCtrl>() )
            {
                return m_controls[cam_no-1];
            }

            return null;
        }
        /// <summary>
        /// Builds five rows, each starting with a quoted label followed by one quoted value per
        /// existing row in camera order. Cameras without a row add no column, so a column's
        /// position need not match a camera number. Example: cameras 1 and 3 showing ON and OFF
        /// give "Mode Switch Camera Power","ON","OFF".
        /// </summary>
        public string[] GetExportOverviewData()
        {
            string[] data = new string[5];

            data[0] = "\"Mode Switch Camera Power\"";
            data[1] = "\"Mode Switch VF Power\"";
            data[2] = "\"Mode Switch Bars\"";
            data[3] = "\"Mode Switch Test 1\"";
            data[4] = "\"Mode Switch Test 2\"";

            for( int i=0; i<m_controls.Count<IOverviewCtrl>(); i++ )
            {
                if( m_controls[i] != null )
                {
                    // The cast holds because SetupControl only stores MsuOverviewModeSwitchControl
                    // instances in m_controls.
                    var ctrl = (MsuOverviewModeSwitchControl)m_controls[i];

                    data[0] += string.Format( ",\"{0}\"", ctrl.CameraPower.Content );
                    data[1] += string.Format( ",\"{0}\"", ctrl.VFPower.Content );
                    data[2] += string.Format( ",\"{0}\"", ctrl.Bars.Content );
                    data[3] += string.Format( ",\"{0}\"", ctrl.Test1.Content );
                    data[4] += string.Format( ",\"{0}\"", ctrl.Test2.Content );
                }
            }

            return data;
        }

        /// <summary>
        /// The five BasisValue properties are only stored and announced through PropertyChanged
        /// here; nothing in this class reads them.
        /// </summary>
        private string m_basisValueCameraPower;
        public string BasisValueCameraPower
        {
            get { return m_basisValueCameraPower; }
            set
            {
                m_basisValueCameraPower = value;
                NotifyChanged( "BasisValueCameraPower" );
            }
        }
        private string m_basisValueVFPower;
        public string BasisValueVFPower
        {
            get { return m_basisValueVFPower; }
            set
            {
                m_basisValueVFPower = value;
                NotifyChanged( "BasisValueVFPower" );
            }
        }
        private string m_basisValueBars;
        public string BasisValueBars
        {
            get { return m_basisValueBars; }
            set
            {
                m_basisValueBars = value;
                NotifyChanged( "BasisValueBars" );
            }
        }
        private string m_basisValueTest1;
        public string BasisValueTest1
        {
            get { return m_basisValueTest1; }
            set
            {
                m_basisValueTest1 = value;
                NotifyChanged( "BasisValueTest1" );
            }
        }
        private string m_basisValueTest2;
        public string BasisValueTest2
        {
            get { return m_basisValueTest2; }
            set
            {
                m_basisValueTest2 = value;
                NotifyChanged( "BasisValueTest2" );
            }
        }


        public MsuOverviewModeSwitchPanelControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hides the row for cam_no, makes every other row visible, and sets index to the position
        /// just after the hidden row. If that row was already hidden, index stays -1 and the editor
        /// is not moved.
        /// </summary>
        private void SetOverviewParameterControl( int cam_no )
        {
            int index = -1;
            for( int i=0; i<spOvw.Children.Count; i++ )
            {
                IOverviewCtrl ctrl = spOvw.Children[i] as IOverviewCtrl;
                if( ctrl != null )
                {
                    if( ctrl.CameraNo == cam_no )
                    {
                        if( ctrl.Visible )
                        {
                            ctrl.Visible = false;
                            index = i+1;
                        }
                    }
                    else
                    {
                        if( !ctrl.Visible )
                            ctrl.Visible = true;
                    }
                }
            }

            if( 0 <= index )
            {
                int x = spOvw.Children.IndexOf( m_ctrl );
                if( 0 <= x )
                {
                    // Removing the editor from a position before index shifts later children left
                    // by one. Example: [cam1, editor, cam3, cam5] and cam5 selected gives index 4;
                    // the editor is at 1, so index becomes 3, and after removal the editor is
                    // inserted after cam5.
                    if( x < index )
                        index--;
                    spOvw.Children.RemoveAt( x );
                }

                // The editor is given its camera before it is inserted, so it is never displayed
                // with the previous camera's number.
                m_ctrl.SetCameraNo( cam_no );

                spOvw.Children.Insert( index, m_ctrl );
            }
        }
    }
}
