/*
 * Builds the row of per-camera SD gamma display controls in camera-number order, plus one shared
 * parameter control that takes the place of whichever camera is selected. Initialize creates the
 * slot array and the single parameter control. SetupControl runs on each rescan for connection or
 * camera power: it adds and removes display controls the same way the header panel does, and for
 * the selected camera it hides that camera's display control and puts the parameter control in its
 * position. GetExportOverviewData turns the labels of the display controls into two
 * comma-separated rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telririx.Common;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using Telririx.Common.OverviewIF;
using Telririx.Common.CommandPanelIF;
using Ch = Telririx.Common.CnaClassLibrary;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// MsuOverviewSDGammaPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuOverviewSDGammaPanelControl :
        UserControl, INotifyPropertyChanged, IOverviewPanel
    {
        private void NotifyChanged(string property)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }

        #region IOverviewPanel メンバ
        public OverviewId PanelId
        {
            get { return OverviewId.PI_OVERVIEW_SD_GAMMA; }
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
                this.NotifyChanged("BasisCameraNo");
            }
        }

        public int SelectCameraNo
        {
            get { return m_selectCameraNo; }
            set
            {
                m_selectCameraNo = value;
                this.NotifyChanged("SelectCameraNo");
            }
        }

        public bool IsInitializedPanel { get; internal set; }

        public void Initialize(Cnalib cna, ClickDelegate clicked)
        {
            if (!IsInitializedPanel)
            {
                m_cna = cna;
                m_clicked = clicked;
                m_controls = new IOverviewCtrl[m_cna.CameraCount];
                // Created once per Initialize and reused for whichever camera becomes selected. It
                // starts with no camera bound.
                this.m_ctrl = new MsuOverviewSDGammaParameterControl();
                this.m_ctrl.Initialize(m_cna);
                this.IsInitializedPanel = true;
            }
        }

        public void Uninitialize()
        {
            if (this.IsInitializedPanel)
            {
                m_cna = null;
                m_clicked = null;
                this.spOvw.Children.Clear();

                // The parameter control is only uninitialized if its own flag says it is
                // initialized. It is then dropped, so the next Initialize creates a new one.
                if (this.m_ctrl != null)
                {
                    if (this.m_ctrl.IsInitializedPrmCtrl)
                    {
                        this.m_ctrl.Uninitialize();
                    }
                    this.m_ctrl = null;
                }
                if (m_controls != null)
                {
                    foreach (var o in m_controls)
                    {
                        if (o != null) o.Uninitialize();
                    }
                    m_controls = null;
                }

                this.IsInitializedPanel = false;
            }
        }

        public void SetupControl()
        {
            if (this.IsInitializedPanel)
            {
                Msupc1.App app = (Msupc1.App)Application.Current;

                for (int no = 0; no < m_cna.CameraCount; ++no)
                {
                    int cam_no = no + 1;
                    // Same slot and visibility rules as the header panel, except that display
                    // controls are created here instead of headers.
                    if (m_cna.CnaValueArray[cam_no].Connect)
                    {
                        if (!app.OverviewSelect)
                        {
                            if (m_controls[no] == null)
                            {
                                //** ビデオ部を作成
                                IOverviewCtrl oc1 = new MsuOverviewSDGammaControl();
                                m_controls[no] = oc1;
                                m_controls[no].CameraNo = cam_no;
                                m_controls[no].SetClickCallback(m_clicked);
                                this.InsertControl(oc1);
                            }
                        }
                        else
                        {
                            if (m_controls[no] == null
                            && app.OverviewCameraVisiblity[no].m_visible)
                            {
                                //** ビデオ部を作成
                                IOverviewCtrl oc1 = new MsuOverviewSDGammaControl();
                                m_controls[no] = oc1;
                                m_controls[no].CameraNo = cam_no;
                                m_controls[no].SetClickCallback(m_clicked);
                                this.InsertControl(oc1);
                            }
                        }

                        // Runs on every pass for the selected camera. SetOverviewParameterControl
                        // moves nothing when that camera's display control is already hidden, so
                        // repeated passes keep the layout stable.
                        if (cam_no == this.SelectCameraNo)
                        {
                            SetOverviewParameterControl(cam_no);
                        }
                    }
                    else
                    {
                        // When the selected camera disconnects, the parameter control is taken out
                        // and set to camera 0. The `> 0` test then treats it as not shown, so
                        // later passes skip this removal.
                        if (cam_no == this.SelectCameraNo)
                        {
                            if (this.m_ctrl.GetCameraNo() > 0)
                            {
                                //** コントロール非表示
                                this.spOvw.Children.Remove((UIElement)this.m_ctrl);
                                this.m_ctrl.SetCameraNo(0);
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

                        if (m_controls[no] != null)
                        {
                            //** コントロール削除
                            this.spOvw.Children.Remove((UIElement)m_controls[no]);
                            m_controls[no].Uninitialize();
                            m_controls[no] = null;
                        }
                    }
                }

                // Every live display control is initialized again with this panel on every pass.
                foreach (var o in m_controls)
                {
                    if (o != null) o.Initialize(m_cna, this);
                }
            }
        }

        /// <summary>
        /// Keeps ascending camera order. The parameter control is not an IOverviewCtrl, so the
        /// search skips over it.
        /// </summary>
        private void InsertControl(IOverviewCtrl ctrl)
        {
            bool isset = false;
            for (int i = 0; i < spOvw.Children.Count; ++i)
            {
                IOverviewCtrl oc = spOvw.Children[i] as IOverviewCtrl;
                if (oc != null && oc.CameraNo > ctrl.CameraNo)
                {
                    spOvw.Children.Insert(i, (UIElement)ctrl);
                    isset = true;
                    break;
                }
            }
            if (!isset) spOvw.Children.Add((UIElement)ctrl);
        }

        /// <summary>
        /// Range 1 to 96 and within the array. Example: with 4 cameras, 5 returns null.
        /// </summary>
        public IOverviewCtrl GetControl(int cam_no)
        {
            if (1 <= cam_no && cam_no <= (int)SettingLimit.SL_MAX_CAMERA_COUNT
            && ((cam_no - 1) < this.m_controls.Count()))
            {
                return this.m_controls[cam_no - 1];
            }
            return null;
        }

        /// <summary>
        /// Row 0 collects the on/off captions and row 1 the Master captions, one quoted column per
        /// camera that has a control. Example: cameras 1 and 3 showing On/12 and Off/0 give row 0
        /// as "SD Gamma","On","Off" and row 1 as "SD Gamma","12","0". The selected camera's hidden
        /// display control is still in the array, so its labels are exported too. The cast holds
        /// because SetupControl only ever stores MsuOverviewSDGammaControl here.
        /// </summary>
        public string[] GetExportOverviewData()
        {
            string[] data = new string[2];
            data[0] = "\"SD Gamma\"";
            data[1] = "\"SD Gamma\"";
            for (int i = 0; i < m_controls.Count(); ++i )
            {
                if(m_controls[i] != null)
                {
                    var ctrl = (MsuOverviewSDGammaControl)m_controls[i];
                    data[0] += string.Format(",\"{0}\"", ctrl.SdGammaOnOff.Content);
                    data[1] += string.Format(",\"{0}\"", ctrl.Master.Content);
                }
            }

            return data;
       }
        #endregion

        #region Members
        private IOverviewCtrl[] m_controls = null;
        private Cnalib m_cna = null;
        private ClickDelegate m_clicked = null;
        private MsuOverviewSDGammaParameterControl m_ctrl = null;

        /// <summary>
        /// The master gamma and the switch byte of the on/off (CCUSDFUNC01); connection and power
        /// states have no CommandId of their own.
        /// </summary>
        private CommandId[] m_scan_commands = { CommandId.CMDID_SDGAMMAMASTER, CommandId.CMDID_CCUSDFUNC01 };

        private int m_basisCameraNo = -1;
        private int m_selectCameraNo = -1;

        private string m_basisValueSdGammaOnOff;
        public string BasisValueSdGammaOnOff
        {
            get
            {
                return m_basisValueSdGammaOnOff;
            }
            set
            {
                this.m_basisValueSdGammaOnOff = value;
                this.NotifyChanged("BasisValueSdGammaOnOff");
            }
        }

        /// <summary>
        /// Stored and announced only. Nothing in this panel reads it.
        /// </summary>
        private string m_basisValueMaster;
        public string BasisValueMaster
        {
            get
            {
                return m_basisValueMaster;
            }
            set
            {
                this.m_basisValueMaster = value;
                this.NotifyChanged("BasisValueMaster");
            }
        }
        #endregion

        public event PropertyChangedEventHandler PropertyChanged;
        public MsuOverviewSDGammaPanelControl()
        {
            InitializeComponent();
        }

        #region Member Functions
        /// <summary>
        /// Walks the children, hiding the target camera's display control and remembering the
        /// position just after it (i = j + 1). Every other camera's control is made visible again,
        /// which restores the previously selected one. If the target control is already hidden or
        /// absent, i stays -1 and nothing moves. Example: children [c1 hidden, P, c2, c3] with
        /// camera 3 selected: c1 is shown again and c3 hidden with i = 4. P sits at index 1, which
        /// is before i, so i becomes 3 and P is removed. P is then inserted at index 3, giving [c1,
        /// c2, c3 hidden, P].
        /// </summary>
        private void SetOverviewParameterControl(int cam_no)
        {
            int i = -1;
            for (int j = 0; j < this.spOvw.Children.Count; ++j)
            {
                var ctrl = this.spOvw.Children[j] as IOverviewCtrl;
                if (ctrl != null)
                {
                    if (ctrl.CameraNo == cam_no)
                    {
                        if (ctrl.Visible)
                        {
                            ctrl.Visible = false;
                            i = j + 1;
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
            if (i >= 0)
            {
                //** 元々あったパラメータコントロールを削除し、指定カメラ番号のパラメータコントロールを挿入する
                int j = this.spOvw.Children.IndexOf((UIElement)this.m_ctrl);
                if (j >= 0)
                {
                    if (j < i) --i;
                    this.spOvw.Children.RemoveAt(j);
                }
                this.m_ctrl.SetCameraNo(cam_no);
                this.spOvw.Children.Insert(i, (UIElement)this.m_ctrl);
            }
        }
        #endregion
    }
}
