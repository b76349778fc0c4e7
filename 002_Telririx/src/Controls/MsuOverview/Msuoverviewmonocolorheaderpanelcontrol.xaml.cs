/*
 * Builds and maintains a row of mono-color header columns, one per connected camera, inside the
 * stack panel. Initialize sizes a per-camera slot array from the camera library and stores the
 * click callback. SetupControl is then called to create columns for newly connected cameras and
 * drop those of disconnected ones, keep them sorted by camera number, and re-initialize every live
 * column with this panel. Uninitialize tears everything down and allows Initialize to run again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;

using Telririx.Common.CnaClassLibrary;
using Telririx.Common.OverviewIF;
using Telririx.Msupc1;
using Telririx.Common;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// MsuOverviewMonoColorHeaderPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuOverviewMonoColorHeaderPanelControl : UserControl, INotifyPropertyChanged, IOverviewPanel
    {
        #region メンバ変数

        /// <summary>
        /// One slot per camera, indexed by camera number minus one; a null slot means no header
        /// column exists for that camera. Sized in Initialize from the camera count.
        /// </summary>
        private IOverviewCtrl[] m_controls = null;
        private Cnalib m_cna = null;
        private ClickDelegate m_clicked = null;

        /// <summary>
        /// Returned through ScanCommands; the header panel requests only the mono-color scan.
        /// </summary>
        private CommandId[] m_scan_commands = { CommandId.CMDID_CCUFUNC01 };

        /// <summary>
        /// Camera numbers are 1-based, so -1 marks that none has been set yet.
        /// </summary>
        private int m_basisCameraNo = -1;

        private int m_selectCameraNo = -1;

        private string m_basisValueMonoColor;
        #endregion

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// プロパティの変更通知
        /// </summary>
        /// <param name="property"></param>
        private void NotifyChanged(string property)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(property));
        }

        public OverviewId PanelId
        {
            get { return OverviewId.PI_OVERVIEW_MONO_COLOR; }
        }
        public CommandId[] ScanCommands
        {
            get { return m_scan_commands; }
        }
        /// <summary>
        /// The setter raises PropertyChanged on every assignment, even when the value is unchanged.
        /// </summary>
        public int BasisCameraNo
        {
            set { m_basisCameraNo = value; NotifyChanged("BasisCameraNo"); }
            get { return m_basisCameraNo; }
        }
        public int SelectCameraNo
        {
            set { m_selectCameraNo = value; NotifyChanged("SelectCameraNo"); }
            get { return m_selectCameraNo; }
        }
        public bool IsInitializedPanel
        {
            get;
            internal set;
        }
        public void Initialize(Cnalib cna, ClickDelegate clicked)
        {
            // Runs only once until Uninitialize; a second call is ignored and keeps the first
            // library and click callback.
            if (!IsInitializedPanel)
            {
                m_cna = cna;
                m_clicked = clicked;
                m_controls = new IOverviewCtrl[m_cna.CameraCount];
                IsInitializedPanel = true;
            }
        }
        public void Uninitialize()
        {
            if (IsInitializedPanel)
            {
                m_cna = null;
                m_clicked = null;
                // Children are detached from the stack panel before each column is uninitialized
                // and the array is dropped; clearing IsInitializedPanel afterwards lets Initialize
                // run again.
                spOvw.Children.Clear();
                if (m_controls != null)
                {
                    foreach (var control in m_controls)
                    {
                        if (control != null)
                            control.Uninitialize();
                    }
                    m_controls = null;
                }
                IsInitializedPanel = false;
            }
        }
        public void SetupControl()
        {
            if (IsInitializedPanel)
            {
                var cna = m_cna.CnaValueArray;
                // The camera value array is read with the 1-based camera number, while m_controls
                // uses the 0-based loop index.
                for (int i = 0; i < m_cna.CameraCount; i++)
                {
                    var no = i + 1;
                    if (cna[no].Connect)
                    {
                        // Existing columns are kept, so a column is created only on the first pass
                        // that finds its camera connected; with overview selection on, a new
                        // column also needs its camera's visibility flag to be set.
                        if (!(Application.Current as App).OverviewSelect)
                        {
                            if (m_controls[i] == null)
                            {
                                var obj = new MsuOverviewMonoColorHeaderControl();
                                m_controls[i] = obj;
                                m_controls[i].CameraNo = no;
                                m_controls[i].SetClickCallback(m_clicked);
                                InsertControl(obj);
                            }
                        }
                        else
                        {
                            if (m_controls[i] == null
                                && (Application.Current as App).OverviewCameraVisiblity[i].m_visible == true)
                            {
                                var obj = new MsuOverviewMonoColorHeaderControl();
                                m_controls[i] = obj;
                                m_controls[i].CameraNo = no;
                                m_controls[i].SetClickCallback(m_clicked);
                                InsertControl(obj);
                            }
                        }
                    }
                    else
                    {
                        // A disconnected camera loses its column from both the stack panel and the
                        // array, so a later reconnect builds a fresh one.
                        if (m_controls[i] != null)
                        {
                            spOvw.Children.Remove(m_controls[i] as UserControl);
                            m_controls[i].Uninitialize();
                            m_controls[i] = null;
                        }
                    }
                }

                // Every live column, new or old, is initialized again with this panel after the
                // create/remove pass.
                foreach (var control in m_controls)
                {
                    if (control != null)
                        control.Initialize(m_cna, this);
                }
            }
        }

        /// <summary>
        /// Keeps columns in ascending camera order: the new control goes before the first child
        /// with a higher camera number, or at the end. Example: children for cameras 1, 4, 7 plus
        /// new camera 5 gives 1, 4, 5, 7.
        /// </summary>
        private void InsertControl(IOverviewCtrl ctrl)
        {
            bool inserted = false;
            for (int i = 0; i < spOvw.Children.Count; i++)
            {
                IOverviewCtrl control = spOvw.Children[i] as IOverviewCtrl;
                if (control != null && control.CameraNo > ctrl.CameraNo)
                {
                    spOvw.Children.Insert(i, ctrl as UserControl);
                    inserted = true;
                    break;
                }
            }

            if (!inserted)
            {
                spOvw.Children.Add(ctrl as UserControl);
            }
        }

        public IOverviewCtrl GetControl(int cam_no)
        {
            // Accepts camera numbers 1 to 96 that also fall inside the slot array; camera 3
            // returns slot 2, while 0 or a number past the camera count returns null.
            if (cam_no >= 1 && cam_no <= (int)SettingLimit.SL_MAX_CAMERA_COUNT && (cam_no - 1 < m_controls.Count()))
                return m_controls[cam_no - 1];
            return null;
        }
        public string BasisValueMonoColor
        {
            set { m_basisValueMonoColor = value; NotifyChanged("BasisValueMonoColor"); }
            get { return m_basisValueMonoColor; }
        }

        /// <summary>
        /// Always returns null, so the header panel contributes no export rows.
        /// </summary>
        public string[] GetExportOverviewData()
        {
            return null;
        }

        public MsuOverviewMonoColorHeaderPanelControl()
        {
            InitializeComponent();
        }
    }
}
