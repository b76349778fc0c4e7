/*
 * Builds the value cells of the noise suppression overview, one per connected camera in
 * camera-number order. A single shared parameter editor is placed right after the selected
 * camera's cell, and that cell is hidden. The lifecycle matches the header panel: Initialize once,
 * call SetupControl on each refresh to add or drop cells by connection state, and call
 * Uninitialize to tear everything down. The editor is created in Initialize and afterwards is only
 * moved; SetupControl treats an editor camera number of 0 as not placed. GetExportOverviewData
 * turns the values shown in the cells into two CSV rows.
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
    /// 画質Overview(Body)
    /// </summary>
    public partial class MsuOverviewNoiseSuppressionPanelControl : UserControl, INotifyPropertyChanged, IOverviewPanel
    {
        private IOverviewCtrl[] m_controls;
        private Common.CnaClassLibrary.Cnalib m_cna;
        private ClickDelegate m_clicked;
        /// <summary>
        /// A single editor shared by all cameras; it sits in the strip at most once, beside the
        /// selected camera's cell.
        /// </summary>
        private MsuOverviewNoiseSuppressionParameterControl m_ctrl;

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
            get { return OverviewId.PI_OVERVIEW_NOISE_SUPPRESSION; }
        }
        #endregion

        #region ScanCommands プロパティ
        /// <summary>
        /// Parameter data is scanned in addition to the noise suppression query that the header
        /// panel also uses.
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
        /// <summary>
        /// SetupControl compares each camera against this value. Changing it does not move the
        /// editor until the next SetupControl call, and -1 selects no camera.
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
        /// The editor is created and initialized together with the slot array, and both exist until
        /// Uninitialize.
        /// </summary>
        public void Initialize(Common.CnaClassLibrary.Cnalib cna, ClickDelegate clicked)
        {
            if ( ! this.IsInitializedPanel )
            {
                m_cna = cna;
                m_clicked = clicked;

                m_controls = new IOverviewCtrl[m_cna.CameraCount];
                m_ctrl = new MsuOverviewNoiseSuppressionParameterControl();
                m_ctrl.Initialize(cna);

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
                this.spOvw.Children.Clear();

                // The editor is uninitialized only if it reports itself initialized, then dropped;
                // the next Initialize creates a new one.
                if ( this.m_ctrl != null )
                {
                    if ( m_ctrl.IsInitializedPrmCtrl )
                    {
                        m_ctrl.Uninitialize();
                    }
                    m_ctrl = null;
                }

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
        /// Runs the same add and remove pass as the header panel, plus editor placement. A
        /// connected selected camera gets the editor after its cell. For a disconnected selected
        /// camera, the editor is pulled out first and then the cell is removed.
        /// </summary>
        public void SetupControl()
        {
            if ( this.IsInitializedPanel )
            {
                Telririx.Msupc1.App app = System.Windows.Application.Current as Telririx.Msupc1.App;

                for ( int i = 0; i < m_cna.CameraCount; i++ )
                {
                    int cam_no = i + 1;

                    if ( m_cna.CnaValueArray[cam_no].Connect )
                    {
                        if ( ! app.OverviewSelect )
                        {
                            if ( m_controls[i] == null )
                            {
                                IOverviewCtrl ctrl = new MsuOverviewNoiseSuppressionControl();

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
                                    IOverviewCtrl ctrl = new MsuOverviewNoiseSuppressionControl();

                                    m_controls[i] = ctrl;
                                    m_controls[i].CameraNo = cam_no;
                                    m_controls[i].SetClickCallback(m_clicked);
                                    InsertControl(ctrl);
                                }
                            }
                        }
                        // Runs on every call for the selected camera, even when its cell already
                        // existed.
                        if ( cam_no == this.SelectCameraNo )
                        {
                            SetOverviewParameterControl(cam_no);
                        }
                    }
                    else
                    {
                        if ( cam_no == this.SelectCameraNo )
                        {
                            // A camera number above 0 means the editor is in the strip; resetting
                            // it to 0 makes later calls skip this removal.
                            if ( this.m_ctrl.GetCameraNo() > 0 )
                            {
                                this.spOvw.Children.Remove((UIElement)this.m_ctrl);
                                this.m_ctrl.SetCameraNo(0);
                                foreach ( UIElement child in this.spOvw.Children )
                                {
                                    IOverviewCtrl other = child as IOverviewCtrl;
                                    if ( other != null && ! other.Visible )
                                    {
                                        other.Visible = true;
                                    }
                                }
                            }
                        }

                        if ( m_controls[i] != null )
                        {
                            this.spOvw.Children.Remove((UIElement)m_controls[i]);
                            m_controls[i].Uninitialize();
                            m_controls[i] = null;
                        }
                    }
                }

                // All live cells are initialized again on each call, with this panel passed in.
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
        /// Sorted insert by camera number, as in the header panel; children that are not
        /// IOverviewCtrl, such as the editor if it is not one, are skipped.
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
        /// Returns null outside 1 to 96, beyond the slot array, or for a camera without a cell.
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
        /// CSVエクスポートのために内容をarray的に返す（とりあえず
        /// [0] 「カメラ番号,」.Join
        /// [n] [n]のカメラNo.の画質Overviewの値を「カメラ番号」で
        /// </summary>
        /// <returns></returns>
        public string[] GetExportOverviewData()
        {
            // Both rows start with the same quoted label; row 0 collects the ON/OFF values and row
            // 1 the level values.
            string[] str_arr = new string[2] { "\"Noise Suppression\"", "\"Noise Suppression\"" };

            // Empty slots are skipped, so columns appear only for cameras that have a cell, in
            // camera order. For example, cells for cameras 1 and 3 showing ON and OFF make row 0
            // read "Noise Suppression","ON","OFF".
            for ( int i = 0; i < this.m_controls.Count(); i++ )
            {
                if ( this.m_controls[i] != null )
                {
                    // The cast holds because SetupControl puts only
                    // MsuOverviewNoiseSuppressionControl cells into the slots.
                    MsuOverviewNoiseSuppressionControl ctrl = (MsuOverviewNoiseSuppressionControl)this.m_controls[i];

                    str_arr[ 0 ] += String.Format( ",\"{0}\"", ctrl.NoiseSupOnOff  .Content );
                    str_arr[ 1 ] += String.Format( ",\"{0}\"", ctrl.NoiseSup       .Content );
                }
            }
            return str_arr;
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

        #region BasisValueNoiseSup プロパティ
        private string m_basisValueNoiseSup = null;
        public string BasisValueNoiseSup
        {
            get { return m_basisValueNoiseSup; }
            set
            {
                m_basisValueNoiseSup = value;
                NotifyChanged("BasisValueNoiseSup");
            }
        }
        #endregion

        #region コンストラクタ
        public MsuOverviewNoiseSuppressionPanelControl()
        {
            InitializeComponent();
        }
        #endregion

        #region SetOverviewParameterControl
        /// <summary>
        /// Hides the cell of cam_no, makes every other cell visible again and moves the editor to
        /// just after the hidden cell. index is set only if that cell was visible, so a repeat call
        /// for the same camera leaves the editor in place. If cam_no has no cell in the strip,
        /// index stays -1 and the editor is not moved.
        /// </summary>
        private void SetOverviewParameterControl(int cam_no)
        {
            int index = -1;

            for ( int i = 0; i < this.spOvw.Children.Count; i++ )
            {
                IOverviewCtrl ctrl = this.spOvw.Children[i] as IOverviewCtrl;
                if ( ctrl != null )
                {
                    if ( ctrl.CameraNo == cam_no )
                    {
                        if ( ctrl.Visible )
                        {
                            ctrl.Visible = false;
                            // The editor goes one position after the hidden cell.
                            index = i + 1;
                          }
                    }
                    else
                    {
                        if ( ! ctrl.Visible )
                        {
                            ctrl.Visible = true;
                        }
                    }
                }
            }
            if ( index >= 0 )
            {
                int index2 = this.spOvw.Children.IndexOf((UIElement)this.m_ctrl);
                if ( index2 >= 0 )
                {
                    // Removing the editor from a position before the target shifts the target left
                    // by one. For example, with a strip of cam1, editor, cam2, cam3 and cam3
                    // selected: index is 4 and the editor is at 1, so index becomes 3. After the
                    // removal the strip is cam1, cam2, cam3, and the editor is inserted at 3,
                    // after cam3.
                    if ( index2 < index )
                    {
                        index--;
                    }
                    this.spOvw.Children.RemoveAt(index2);
                }
                // The editor's camera number is set before insertion, which also marks it as
                // placed for SetupControl.
                this.m_ctrl.SetCameraNo(cam_no);
                this.spOvw.Children.Insert(index, (UIElement)this.m_ctrl);
            }
        }
        #endregion
    }
}
