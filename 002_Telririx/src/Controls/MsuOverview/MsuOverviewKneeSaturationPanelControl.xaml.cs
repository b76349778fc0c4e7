/*
 * Builds the knee saturation overview list: one row per connected camera, kept in camera-number
 * order, plus one shared editor that takes the place of the selected camera's row. Initialize
 * sizes the slot array and creates and initializes the editor. SetupControl, called after it and
 * again on each refresh, adds or removes rows by connection and selection, moves the editor to the
 * selected camera, then initializes every row with this panel. Uninitialize tears down editor and
 * rows. GetExportOverviewData turns the rows' displayed switch and level texts into two
 * comma-separated lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.OverviewIF;
using System.ComponentModel;


namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// MsuOverviewKneeSaturationPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuOverviewKneeSaturationPanelControl : UserControl, INotifyPropertyChanged, IOverviewPanel
    {
        /// <summary>
        /// The level and the switch byte that holds the switch state (CHUFUNC01) are requested for
        /// scanning.
        /// </summary>
        private CommandId[] m_scan_commands = new CommandId[2]
        {
            CommandId.CMDID_KNEESAT,
            CommandId.CMDID_CHUFUNC01
        };

        /// <summary>
        /// One row slot per camera, indexed by camera number minus one; null means that camera has
        /// no row. Sized in Initialize.
        /// </summary>
        private IOverviewCtrl[] m_controls = null;

        private Cnalib m_cna = null;
        private ClickDelegate m_clicked = null;

        /// <summary>
        /// The single editor shared by all rows; it is created in Initialize and moved next to
        /// whichever camera is selected.
        /// </summary>
        private MsuOverviewKneeSaturationParameterControl m_ctrl = null;

        private int m_basisCameraNo = -1;
        private int m_selectCameraNo = -1;

        private string m_basisValueKneeSatOnOff = null;
        private string m_basisValueKneeSat = null;

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyChanged(string property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }

        public MsuOverviewKneeSaturationPanelControl()
        {
            InitializeComponent();
        }

        #region IOverviewPanel メンバー

        /// <summary>
        /// パネルIDを返します
        /// </summary>
        public OverviewId PanelId
        {
            get { return OverviewId.PI_OVERVIEW_KNEE_SATURATION; }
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
        /// Setting the selected camera only notifies; the editor moves on the next SetupControl.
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

        /// <summary>
        /// 初期化済みならTrue
        /// </summary>
        public bool IsInitializedPanel { get; internal set; }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="cna">cna</param>
        /// <param name="clicked">クリック通知関数</param>
        public void Initialize(Cnalib cna, ClickDelegate clicked)
        {
            if (IsInitializedPanel == false)
            {
                m_cna = cna;
                m_clicked = clicked;

                m_controls = new IOverviewCtrl[m_cna.CameraCount];

                m_ctrl = new MsuOverviewKneeSaturationParameterControl();
                m_ctrl.Initialize(cna);

                IsInitializedPanel = true;
            }
        }

        /// <summary>
        /// 初期化解除
        /// </summary>
        public void Uninitialize()
        {
            if (IsInitializedPanel == true)
            {
                m_cna = null;
                m_clicked = null;
                
                spOvw.Children.Clear();

                // The editor is uninitialized only if its own flag says it was set up, which also
                // drops its bindings by moving it to camera -1.
                if (m_ctrl != null)
                {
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

        /// <summary>
        /// コントロールのセットアップ
        /// </summary>
        public void SetupControl()
        {
            if (IsInitializedPanel == true)
            {
                Telririx.Msupc1.App app = (Telririx.Msupc1.App)Application.Current;

                for (int i = 0; i < m_cna.CameraCount; i++)
                {
                    int camera_no = i + 1;

                    if (m_cna.CnaValueArray[camera_no].Connect == true)
                    {
                        // Rows are created as in the header panel: for every connected camera, or
                        // only for visible ones when OverviewSelect is on; an existing row is
                        // kept.
                        if (app.OverviewSelect == false)
                        {
                            if (m_controls[i] == null)
                            {
                                MsuOverviewKneeSaturationControl ctrl = new MsuOverviewKneeSaturationControl();
                                m_controls[i] = ctrl;

                                m_controls[i].CameraNo = camera_no;
                                m_controls[i].SetClickCallback(m_clicked);

                                InsertControl(ctrl);
                            }
                        }
                        else
                        {
                            if (m_controls[i] == null && app.OverviewCameraVisiblity[i].m_visible == true)
                            {
                                MsuOverviewKneeSaturationControl ctrl = new MsuOverviewKneeSaturationControl();
                                m_controls[i] = ctrl;

                                m_controls[i].CameraNo = camera_no;
                                m_controls[i].SetClickCallback(m_clicked);

                                InsertControl(ctrl);
                            }
                        }
                        
                        // Runs after any row creation, so the selected camera's row is already in
                        // the stack when the editor is placed next to it.
                        if (camera_no == SelectCameraNo)
                        {
                            SetOverviewParameterControl(camera_no);
                        }
                    }
                    else
                    {
                        // When the selected camera disconnects, the editor is taken out and
                        // pointed at camera 0, so GetCameraNo() > 0 fails on later passes and this
                        // removal happens only once.
                        if (camera_no == SelectCameraNo && m_ctrl.GetCameraNo() > 0)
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
        /// Keeps rows sorted by camera number by inserting before the first row with a higher
        /// number, e.g. rows 2 and 6 with 4 inserted give 2, 4, 6; children that are not overview
        /// rows are skipped.
        /// </summary>
        private void InsertControl(IOverviewCtrl ctrl)
        {
            bool is_inserted = false;
            for (int i = 0; i < spOvw.Children.Count; i++)
            {
                IOverviewCtrl target = spOvw.Children[i] as IOverviewCtrl;
                if (target != null)
                {
                    if (target.CameraNo > ctrl.CameraNo)
                    {
                        spOvw.Children.Insert(i, (UIElement)ctrl);
                        is_inserted = true;
                        break;
                    }
                }
            }
            if (is_inserted == false)
            {
                spOvw.Children.Add((UIElement)ctrl);
            }
        }

        public IOverviewCtrl GetControl(int cam_no)
        {
            // Returns a row only for camera numbers 1 to 96 that fall inside the slot array,
            // otherwise null.
            if (1 <= cam_no && cam_no <= (int)SettingLimit.SL_MAX_CAMERA_COUNT && cam_no - 1 < m_controls.Count())
            {
                return m_controls[cam_no - 1];
            }
            return null;
        }

        /// <summary>
        /// Builds two CSV lines, first the switch texts and then the level texts, each led by a
        /// quoted title. Cells follow slot order, so they are in camera order, and a camera without
        /// a row adds no cell: with rows for cameras 1 and 3, each line holds the title and two
        /// quoted cells.
        /// </summary>
        public string[] GetExportOverviewData()
        {
            string[] exports = new string[2];
            exports[0] = "\"Knee Saturation\"";
            exports[1] = "\"Knee Saturation\"";

            for (int i = 0; i < m_controls.Count(); i++)
            {
                if (m_controls[i] != null)
                {
                    MsuOverviewKneeSaturationControl ctrl = (MsuOverviewKneeSaturationControl)m_controls[i];
                    exports[0] += string.Format(",\"{0}\"", ctrl.KneeSatOnOff.Content);
                    exports[1] += string.Format(",\"{0}\"", ctrl.KneeSat.Content);
                }
            }

            return exports;
        }

        #endregion

        public string BasisValueKneeSatOnOff
        {
            get { return m_basisValueKneeSatOnOff; }
            set
            {
                m_basisValueKneeSatOnOff = value;
                NotifyChanged("BasisValueKneeSatOnOff");
            }
        }

        public string BasisValueKneeSat
        {
            get { return m_basisValueKneeSat; }
            set
            {
                m_basisValueKneeSat = value;
                NotifyChanged("BasisValueKneeSat");
            }
        }

        /// <summary>
        /// Hides the chosen camera's row, shows every other row and inserts the editor right after
        /// the hidden row. Example: children are row 1, row 2 (hidden), the editor and row 3;
        /// choosing camera 3 shows row 2, hides row 3 and sets the target to 4, then the editor at
        /// index 2 is removed first, so the target drops to 3 and the editor lands after row 3.
        /// </summary>
        private void SetOverviewParameterControl(int cam_no)
        {
            int iInsertTarget = -1;
            for (int i = 0; i < spOvw.Children.Count; i++)
            {
                IOverviewCtrl ctrl = spOvw.Children[i] as IOverviewCtrl;
                if (ctrl != null)
                {
                    if (ctrl.CameraNo == cam_no)
                    {
                        // If the chosen row is already hidden, or has no row, the target stays -1
                        // and the editor is not moved, so repeated SetupControl calls leave the
                        // layout as it is.
                        if (ctrl.Visible == true)
                        {
                            ctrl.Visible = false;
                            iInsertTarget = i + 1;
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

            if (iInsertTarget >= 0)
            {
                int remove_index = spOvw.Children.IndexOf(m_ctrl);
                if (remove_index >= 0)
                {
                    // Removing the editor from in front of the target shifts later children down
                    // by one, so the index is corrected before inserting.
                    if (remove_index < iInsertTarget)
                    {
                        iInsertTarget--;
                    }
                    spOvw.Children.RemoveAt(remove_index);
                }

                m_ctrl.SetCameraNo(cam_no);
                spOvw.Children.Insert(iInsertTarget, m_ctrl);
            }
        }

    }
}
