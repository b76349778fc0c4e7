/*
 * Keeps a horizontal row of per-camera header controls, one for each connected camera, in
 * ascending camera-number order. Initialize sizes a slot array from the camera count. SetupControl
 * runs again on each rescan: it creates controls for newly connected cameras, removes controls for
 * disconnected ones, and then initializes every live control with this panel as owner. When the
 * application's overview selection is on, only cameras marked visible get a new control.
 * Uninitialize tears all of it down, and the IsInitializedPanel flag turns any of these calls into
 * a no-op when it comes out of order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telririx.Common;
using Telririx.Common.CnaClassLibrary;
using System.ComponentModel;
using Telririx.Common.OverviewIF;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// MsuOverviewSDGammaHeaderPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuOverviewSDGammaHeaderPanelControl :
        UserControl, INotifyPropertyChanged, IOverviewPanel
    {
        /// <summary>
        /// Used by the property setters below so that bound views pick up the new value. It does
        /// nothing while there are no subscribers.
        /// </summary>
        private void NotifyChanged(string property)
        {
            if(this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }

        #region IOverviewPanel メンバ
        public OverviewId PanelId
        {
            get { return OverviewId.PI_OVERVIEW_SD_GAMMA; }
        }

        /// <summary>
        /// Only CNA_CONNECT is listed, which matches SetupControl here: it reacts to each camera's
        /// Connect flag and nothing else.
        /// </summary>
        public CommandId[] ScanCommands
        {
            get { return m_scan_commands; }
        }

        /// <summary>
        /// Starts at -1, and only this setter changes it. Every assignment raises a change
        /// notification, even when the value is the same.
        /// </summary>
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

        /// <summary>
        /// Repeat calls are ignored until Uninitialize runs. The array has one slot per camera,
        /// where slot index equals camera number minus one, and every slot stays null until
        /// SetupControl fills it.
        /// </summary>
        public void Initialize(Cnalib cna, ClickDelegate clicked)
        {
            if (!this.IsInitializedPanel)
            {
                m_cna = cna;
                m_clicked = clicked;
                m_controls = new IOverviewCtrl[m_cna.CameraCount];
                this.IsInitializedPanel = true;
            }
        }

        /// <summary>
        /// Children are removed from the stack panel first, then each control is uninitialized.
        /// Dropping the array means the next Initialize builds a fresh one.
        /// </summary>
        public void Uninitialize()
        {
            if (this.IsInitializedPanel)
            {
                m_cna = null;
                m_clicked = null;
                this.spOvw.Children.Clear();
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

                // Slot `no` belongs to camera no+1. CnaValueArray is indexed by the camera number
                // itself, so camera 1 reads entry 1 and entry 0 is never read here.
                for (int no = 0; no < m_cna.CameraCount; ++no)
                {
                    int cam_no = no + 1;
                    if (m_cna.CnaValueArray[cam_no].Connect)
                    {
                        // With OverviewSelect off, every connected camera gets a header. With it
                        // on, only cameras whose OverviewCameraVisiblity entry is visible get one.
                        // A control that already exists is kept in both cases.
                        if (!app.OverviewSelect)
                        {
                            if (m_controls[no] == null)
                            {
                                //** ヘッダー情報部を作成
                                IOverviewCtrl oc1 = new MsuOverviewSDGammaHeaderControl();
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
                                //** ヘッダー情報部を作成
                                IOverviewCtrl oc1 = new MsuOverviewSDGammaHeaderControl();
                                m_controls[no] = oc1;
                                m_controls[no].CameraNo = cam_no;
                                m_controls[no].SetClickCallback(m_clicked);
                                this.InsertControl(oc1);
                            }
                        }
                    }
                    else
                    {
                        // A disconnected camera's control leaves the panel before it is
                        // uninitialized. Its slot is then cleared, so a later reconnect builds a
                        // fresh control.
                        if (m_controls[no] != null)
                        {
                            //** コントロール削除
                            this.spOvw.Children.Remove((UIElement)m_controls[no]);
                            m_controls[no].Uninitialize();
                            m_controls[no] = null;
                        }
                    }
                }

                // Every live control is initialized on every pass, including controls created on
                // earlier passes.
                foreach (var o in m_controls)
                {
                    if (o != null) o.Initialize(m_cna, this);
                }
            }
        }

        /// <summary>
        /// Inserts before the first child that has a higher camera number, and appends if there is
        /// none. Example: children for cameras 1, 3 and 5, inserting camera 4, goes in at index 2,
        /// ahead of 5. Children that are not IOverviewCtrl are skipped during the search.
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
        /// Accepts camera numbers 1 to 96 that also fall within the array. With 8 cameras, 9
        /// returns null and 3 returns slot 2, which is itself null if camera 3 has no control.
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
        /// The header contributes no export rows, so null is returned.
        /// </summary>
        public string[] GetExportOverviewData()
        {
           return null;
        }
        #endregion

        #region Members
        private IOverviewCtrl[] m_controls = null;
        private Cnalib m_cna = null;
        private ClickDelegate m_clicked = null;

        private CommandId[] m_scan_commands =
        {
            CommandId.CMDID_CCUSDFUNC01,
        };

        private int m_basisCameraNo = -1;
        private int m_selectCameraNo = -1;

        /// <summary>
        /// Stored and announced through PropertyChanged only. Nothing in this panel reads it.
        /// </summary>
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
        #endregion

        public event PropertyChangedEventHandler PropertyChanged;
        public MsuOverviewSDGammaHeaderPanelControl()
        {
            InitializeComponent();
        }
    }
}
