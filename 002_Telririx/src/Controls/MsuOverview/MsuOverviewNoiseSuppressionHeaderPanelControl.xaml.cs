/*
 * Keeps one header cell per connected camera in a horizontal strip, sorted by camera number, for
 * the noise suppression overview. Initialize sizes a slot array from the camera count once. Each
 * SetupControl call then creates cells for newly connected cameras (in selection mode, only
 * visible ones), tears down the cells of disconnected cameras and re-initializes every live cell.
 * A cell sits in slot camera number minus one exactly when it is also in the strip, since every
 * add and remove touches both. Uninitialize empties both and lets Initialize run again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telririx.Common.OverviewIF;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// 画質Overview(Header)
    /// </summary>
    public partial class MsuOverviewNoiseSuppressionHeaderPanelControl : UserControl, INotifyPropertyChanged, IOverviewPanel
    {
        /// <summary>
        /// One slot per camera at index camera number minus one; null means no cell is shown for
        /// that camera.
        /// </summary>
        private IOverviewCtrl[] m_controls;
        /// <summary>
        /// Camera state given to Initialize; it supplies CameraCount and the connection flags in
        /// CnaValueArray, which is indexed by camera number from 1.
        /// </summary>
        private Common.CnaClassLibrary.Cnalib m_cna;
        /// <summary>
        /// Click callback handed to every cell that SetupControl creates.
        /// </summary>
        private ClickDelegate m_clicked;

        //===========================
        #region INotifyPropertyChanged メンバ
        //===========================

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyChanged(string property)
        {
            if ( PropertyChanged != null )
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
        #endregion


        //==========================================
        #region IOverviewPanel メンバ
        //==========================================

        #region PanelId プロパティ
        public OverviewId PanelId
        {
            // The body panel reports the same id, so header and body belong to one overview.
            get { return OverviewId.PI_OVERVIEW_NOISE_SUPPRESSION; }
        }
        #endregion

        #region ScanCommands プロパティ
        /// <summary>
        /// Header cells need only the noise suppression query; the body panel also scans parameter
        /// data.
        /// </summary>
        private Common.CnaClassLibrary.CommandId[] m_scan_commands = 
        { 
            Common.CnaClassLibrary.CommandId.CMDID_NSLEVELMODE,
            Common.CnaClassLibrary.CommandId.CMDID_CHUMODE03
        };
        public Common.CnaClassLibrary.CommandId[] ScanCommands
        {
            get { return m_scan_commands; }
        }
        #endregion

        #region BasisCameraNo プロパティ
        /// <summary>
        /// -1 matches no camera, because camera numbers start at 1.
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
        #endregion

        #region SelectCameraNo プロパティ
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
        #endregion

        //==========================================
        // Overview用
        #region IsInitializedPanel プロパティ
        public bool IsInitializedPanel
        {
            get;
            internal set;
        }
        #endregion

        #region Initialize
        /// <summary>
        /// Runs once; a repeated call is ignored until Uninitialize. The slot array length is fixed
        /// here from CameraCount, so SetupControl never looks past that count.
        /// </summary>
        public void Initialize(Common.CnaClassLibrary.Cnalib cna, ClickDelegate clicked)
        {
            if ( ! this.IsInitializedPanel )
            {
                m_cna = cna;
                m_clicked = clicked;
                m_controls = new IOverviewCtrl[m_cna.CameraCount];

                this.IsInitializedPanel = true;
            }
        }
        #endregion

        #region Uninitialize
        public void Uninitialize()
        {
            if ( this.IsInitializedPanel )
            {
                m_cna = null;
                m_clicked = null;
                // The strip is emptied in one step, so the loop below only has to uninitialize the
                // cells.
                this.spOvw.Children.Clear();

                if ( m_controls != null )
                {
                    foreach ( var control in m_controls )
                    {
                        if ( control != null )
                        {
                            control.Uninitialize();
                        }
                    }
                    m_controls = null;
                }
                this.IsInitializedPanel = false;
            }
        }
        #endregion

        #region SetupControl
        /// <summary>
        /// Does nothing before Initialize. A cell is kept only while its camera is connected. For
        /// example, with 4 cameras where camera 2 drops out, cell 2 is removed from the strip,
        /// uninitialized and its slot cleared, while cells 1, 3 and 4 stay where they are.
        /// </summary>
        public void SetupControl()
        {
            if ( this.IsInitializedPanel )
            {
                Telririx.Msupc1.App app = System.Windows.Application.Current as Telririx.Msupc1.App;

                for ( int i = 0; i < m_cna.CameraCount; i++ )
                {
                    int cam_no = i + 1;

                    // CnaValueArray is indexed by camera number and m_controls by camera number
                    // minus one.
                    if ( m_cna.CnaValueArray[cam_no].Connect )
                    {
                        // Outside selection mode every connected camera gets a cell; in selection
                        // mode a new cell is made only if the camera's visibility flag is set. A
                        // cell that already exists is left as it is in both modes.
                        if ( !app.OverviewSelect )
                        {
                            if ( m_controls[i] == null )
                            {
                                IOverviewCtrl ctrl = new MsuOverviewNoiseSuppressionHeaderControl();

                                m_controls[i] = ctrl;
                                m_controls[i].CameraNo = cam_no;
                                m_controls[i].SetClickCallback(m_clicked);
                                InsertControl(ctrl);
                            }
                        }
                        else
                        {
                            if ( m_controls[i] == null )
                            {
                                if ( app.OverviewCameraVisiblity[i].m_visible )
                                {
                                    IOverviewCtrl ctrl = new MsuOverviewNoiseSuppressionHeaderControl();

                                    m_controls[i] = ctrl;
                                    m_controls[i].CameraNo = cam_no;
                                    m_controls[i].SetClickCallback(m_clicked);
                                    InsertControl(ctrl);
                                }
                            }
                        }
                    }
                    else
                    {
                        if ( m_controls[i] != null )
                        {
                            this.spOvw.Children.Remove((UIElement)m_controls[i]);
                            m_controls[i].Uninitialize();
                            m_controls[i] = null;
                        }
                    }
                }

                // Every live cell is initialized again on each call, not just new ones, with this
                // panel passed in.
                foreach ( var control in m_controls )
                {
                    if ( control != null )
                    {
                        control.Initialize(m_cna, this);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Keeps the strip sorted by camera number by inserting before the first child with a
        /// larger number, or appending if there is none. For example, with cameras 1 and 3 shown,
        /// adding camera 2 inserts it at index 1. Children that are not IOverviewCtrl are skipped
        /// in the comparison.
        /// </summary>
        private void InsertControl(IOverviewCtrl ctrl)
        {
            bool insert_flag = false;

            for ( int i = 0; i < this.spOvw.Children.Count; i++ )
            {
                IOverviewCtrl ctrl2 = this.spOvw.Children[i] as IOverviewCtrl;

                if ( ctrl2 != null && ctrl2.CameraNo > ctrl.CameraNo )
                {
                    this.spOvw.Children.Insert(i, (UIElement)ctrl);
                    insert_flag = true;
                    break;
                }
            }
            if ( !insert_flag )
            {
                this.spOvw.Children.Add((UIElement)ctrl);
            }
        }

        #region GetControl
        /// <summary>
        /// Returns null for numbers outside 1 to 96 or beyond the slot array, and for a camera that
        /// has no cell.
        /// </summary>
        public IOverviewCtrl GetControl( int cam_no )
        {
            if ( 1 <= cam_no && cam_no <= (int)Common.CnaClassLibrary.SettingLimit.SL_MAX_CAMERA_COUNT && ( (cam_no - 1) < m_controls.Count() ) )
            {
                return m_controls[cam_no - 1];
            }
            return null;
        }
        #endregion

        #region GetExportOverviewData
        /// <summary>
        /// Returns null, so the header panel adds no rows to the CSV export.
        /// </summary>
        public string[] GetExportOverviewData()
        {
            return null;
        }
        #endregion

        #endregion

        #region BasisValueNoiseSupOnOff プロパティ
        private string m_basisValueNoiseSupOnOff = null;
        public string BasisValueNoiseSupOnOff
        {
            get { return m_basisValueNoiseSupOnOff; }
            set
            {
                m_basisValueNoiseSupOnOff = value;
                NotifyChanged("BasisValueNoiseSupOnOff");
            }
        }
        #endregion

        #region コンストラクタ
        public MsuOverviewNoiseSuppressionHeaderPanelControl()
        {
            InitializeComponent();
        }
        #endregion
    }
}
