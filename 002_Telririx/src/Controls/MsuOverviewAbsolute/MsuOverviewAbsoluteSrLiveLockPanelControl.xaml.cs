/*
 * Builds and maintains a vertical list of per-camera SR Live Lock rows, plus one shared parameter
 * control that sits directly beneath the selected camera's row. Initialize must run first.
 * SetupControl is then called repeatedly: it adds rows for newly connected cameras, drops rows for
 * disconnected ones and repositions the parameter control. Uninitialize tears everything down.
 * Each row is held twice: in m_controls, indexed by camera number minus one, and as a child of
 * spOvw in ascending camera order. GetControl and GetExportOverviewData read only the array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.ComponentModel;

using Telririx.Common.OverviewIF;
using Telririx.Common.CnaClassLibrary;
using Telririx.Msupc1;

namespace Telririx.Controls.MsuOverviewAbsolute
{
    /// <summary>
    /// SR Live Lock
    /// </summary>
    public partial class MsuOverviewAbsoluteSrLiveLockPanelControl : System.Windows.Controls.UserControl, INotifyPropertyChanged, IOverviewPanel, IOverviewAbsoluteParameter
    {
        /// <summary>
        /// The only command this panel exposes; ScanCommands returns this array itself rather than
        /// a copy.
        /// </summary>
        private CommandId[] m_scan_commands =
        {
            CommandId.CMDID_CHUMODE01
        };

        /// <summary>
        /// One slot per camera, where the index is the camera number minus one; a null slot means
        /// that camera has no row.
        /// </summary>
        private IOverviewCtrl[] m_controls = null;
        private Cnalib m_cna = null;
        private ClickDelegate m_clicked = null;

        /// <summary>
        /// A single parameter control shared by all cameras; SetOverviewParameterControl moves it
        /// under whichever camera is selected.
        /// </summary>
        private MsuOverviewAbsoluteSrLiveLockParameterControl m_ctrl = null;

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyChanged(string property)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }

        public OverviewId PanelId
        {
            get
            {
                return OverviewId.PI_OVERVIEW_SR_LIVE_LOCK;
            }
        }

        public CommandId[] ScanCommands
        {
            get
            {
                return m_scan_commands;
            }
        }

        private int m_basisCameraNo = -1;
        public int BasisCameraNo
        {
            get
            {
                return m_basisCameraNo;
            }
            set
            {
                m_basisCameraNo = value;
                NotifyChanged("BasisCameraNo");
            }
        }

        private string m_basisValueSrLiveLock;
        public string BasisValueSrLiveLock
        {
            get
            {
                return m_basisValueSrLiveLock;
            }
            set
            {
                m_basisValueSrLiveLock = value;
                NotifyChanged("BasisValueSrLiveLock");
            }
        }


        /// <summary>
        /// Defaults to -1, which never equals a camera number because those start at 1, so
        /// SetupControl places no parameter control until a camera is selected; the setter raises
        /// PropertyChanged even when the value is unchanged.
        /// </summary>
        private int m_selectCameraNo = -1;
        public int SelectCameraNo
        {
            get
            {
                return m_selectCameraNo;
            }
            set
            {
                m_selectCameraNo = value;
                NotifyChanged("SelectCameraNo");
            }
        }

        /// <summary>
        /// Gates Initialize and Uninitialize so each acts once per cycle; SetupControl does nothing
        /// while this is false.
        /// </summary>
        public bool IsInitializedPanel { get; internal set; }

        /// <summary>
        /// IOverviewPanel Method
        /// </summary>
        /// <param name="cna"></param>
        /// <param name="clicked"></param>
        public void Initialize(Cnalib cna, ClickDelegate clicked)
        {
            // A second Initialize call is ignored, so the cna and clicked values from the first
            // call stay in effect until Uninitialize.
            if (!IsInitializedPanel)
            {
                m_cna = cna;
                m_clicked = clicked;
                // Sized once from CameraCount at this moment; every later SetupControl pass loops
                // to m_cna.CameraCount and indexes this array with it.
                m_controls = new IOverviewCtrl[m_cna.CameraCount];
                m_ctrl = new MsuOverviewAbsoluteSrLiveLockParameterControl();
                m_ctrl.Initialize(cna);

                IsInitializedPanel = true;
            }
        }

        /// <summary>
        /// IOverviewPanel Method
        /// </summary>
        public void Uninitialize()
        {
            if (IsInitializedPanel)
            {
                m_cna = null;
                m_clicked = null;
                // Rows and the parameter control are removed from the visual tree before they are
                // uninitialized and dropped.
                spOvw.Children.Clear();

                if (m_ctrl != null)
                {
                    // The parameter control is uninitialized only if its own Initialize ran; that
                    // call unbinds its button through SetCameraNo(-1).
                    if (m_ctrl.IsInitializedPrmCtrl)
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
        /// IOverviewPanel Method
        /// </summary>
        public void SetupControl()
        {
            if (IsInitializedPanel)
            {
                App app = (App)App.Current;
                // Camera numbers are 1-based: slot i of m_controls holds camera i+1, while
                // CnaValueArray is indexed by the camera number itself.
                for (int i = 0; i < m_cna.CameraCount; i++)
                {
                    int cam_no = i + 1;
                    if (m_cna.CnaValueArray[cam_no].Connect)
                    {
                        // Without absolute selection every connected camera gets a row. With it, a
                        // row is created only when the camera's entry in
                        // HdrSdrRelationItemsCameraVisiblity is visible; that list is indexed by
                        // slot, not by camera number.
                        if (!app.OverviewAbsoluteSelect)
                        {
                            // Rows are created once and reused, so a connected camera that already
                            // has a row is left as it is.
                            if (m_controls[i] == null)
                            {
                                IOverviewCtrl ctrl = new MsuOverviewAbsoluteSrLiveLockControl();
                                m_controls[i] = ctrl;

                                m_controls[i].CameraNo = cam_no;
                                m_controls[i].SetClickCallback(m_clicked);
                                InsertControl(ctrl);
                            }
                        }
                        else
                        {
                            if (m_controls[i] == null)
                            {
                                if (app.HdrSdrRelationItemsCameraVisiblity[i].m_visible == true)
                                {
                                    IOverviewCtrl ctrl = new MsuOverviewAbsoluteSrLiveLockControl();
                                    m_controls[i] = ctrl;

                                    m_controls[i].CameraNo = cam_no;
                                    m_controls[i].SetClickCallback(m_clicked);
                                    InsertControl(ctrl);
                                }
                            }
                        }

                        // Runs on every pass, so the parameter control follows the selected camera
                        // even when that camera's row was just created.
                        if (cam_no == SelectCameraNo)
                        {
                            SetOverviewParameterControl(cam_no);
                        }
                    }
                    else
                    {
                        if (cam_no == SelectCameraNo)
                        {
                            // The parameter control is removed only while it is assigned to a
                            // camera; SetCameraNo(0) marks it unassigned, so later passes skip the
                            // removal.
                            if (m_ctrl.GetCameraNo() > 0)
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
                        }

                        // A disconnected camera loses its row completely, and reconnecting creates
                        // a new one.
                        if (m_controls[i] != null)
                        {
                            spOvw.Children.Remove((UIElement)m_controls[i]);
                            m_controls[i].Uninitialize();
                            m_controls[i] = null;
                        }
                    }
                }

                // Every remaining row, old or new, is initialized again on each call with the
                // current library and this panel.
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
        /// Keeps spOvw in ascending camera order by inserting before the first row with a higher
        /// camera number, or appending if there is none. Children that are not rows are skipped.
        /// Example: rows for cameras 1, 4 and 7 sit at indices 0 to 2; inserting camera 5 finds 7
        /// at index 2 and inserts there, giving 1, 4, 5, 7.
        /// </summary>
        private void InsertControl(IOverviewCtrl ctrl)
        {
            bool insert = false;
            for (int i = 0; i < spOvw.Children.Count; i++)
            {
                IOverviewCtrl item = spOvw.Children[i] as IOverviewCtrl;
                if (item != null)
                {
                    if (item.CameraNo > ctrl.CameraNo)
                    {
                        spOvw.Children.Insert(i, (UIElement)ctrl);
                        insert = true;
                        break;
                    }
                }
            }

            if (!insert)
            {
                spOvw.Children.Add((UIElement)ctrl);
            }
        }

        /// <summary>
        /// IOverviewPanel Method
        /// </summary>
        /// <param name="cam_no"></param>
        /// <returns></returns>
        public IOverviewCtrl GetControl(int cam_no)
        {
            // Accepts camera numbers 1 to 96 that also fall inside the array; any other number, or
            // a camera without a row, returns null.
            if (1 <= cam_no && cam_no <= (int)SettingLimit.SL_MAX_CAMERA_COUNT)
            {
                if ((cam_no - 1) < m_controls.Count())
                {
                    return m_controls[cam_no - 1];
                }
            }

            return null;
        }

        /// <summary>
        /// IOverviewPanel Method
        /// </summary>
        /// <returns></returns>
        public String[] GetExportOverviewData()
        {
            // Builds one quoted, comma-separated line: the caption, then the displayed SrLiveLock
            // content of each existing row in camera order. Cameras without a row add no field, so
            // with rows only for cameras 1 and 3 showing A and B the line is "SR Live
            // Lock","A","B".
            String[] datas = new String[1];
            datas[0] = "\"SR Live Lock\"";

            for (int i = 0; i < m_controls.Count(); i++)
            {
                if (m_controls[i] != null)
                {
                    // The cast holds because SetupControl stores only this row type in m_controls.
                    MsuOverviewAbsoluteSrLiveLockControl ctrl = (MsuOverviewAbsoluteSrLiveLockControl)m_controls[i];
                    datas[0] += String.Format(",\"{0}\"", ctrl.SrLiveLock.Content);
                }
            }

            return datas;
        }

        public MsuOverviewAbsoluteSrLiveLockPanelControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// 選択カメラの設定値の設定を行う
        /// </summary>
        /// <param name="cam_no"></param>
        private void SetOverviewParameterControl(int cam_no)
        {
            // Hides the selected camera's row, shows all the others, and inserts the shared
            // parameter control directly after the hidden row.
            int index = -1;
            for (int i = 0; i < spOvw.Children.Count; i++)
            {
                IOverviewCtrl ctrl = spOvw.Children[i] as IOverviewCtrl;
                if (ctrl != null)
                {
                    if (ctrl.CameraNo == cam_no)
                    {
                        // index is set only when the row was still visible. If the row is already
                        // hidden, index stays -1 and the parameter control stays where it is, so
                        // repeated SetupControl calls do not move it.
                        if (ctrl.Visible)
                        {
                            ctrl.Visible = false;
                            index = i + 1;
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

            // index is also -1 when the selected camera has no row, and then nothing is moved.
            if (index >= 0)
            {
                int rmidx = spOvw.Children.IndexOf(m_ctrl);
                if (rmidx >= 0)
                {
                    // Removing the control from a position before the target shifts later children
                    // down by one. Example: with [r1, P, r2, r3] and camera 3 selected, index is
                    // 4; P at index 1 is removed, index becomes 3, and P lands after r3, giving
                    // [r1, r2, r3, P].
                    if (rmidx < index)
                    {
                        index--;
                    }
                    spOvw.Children.RemoveAt(rmidx);
                }

                // The parameter control is rebound to the new camera before it is reinserted.
                m_ctrl.SetCameraNo(cam_no);
                spOvw.Children.Insert(index, m_ctrl);
            }
        }

        /// <summary>
        /// オーバビュー絶対値で使用する、カメラコモンを作成する。
        /// ダミーメソッドです。
        /// </summary>
        /// <param name="cam_no"></param>
        /// <param name="coms"></param>
        public void CreateDistributeCurrentSettingsCommand(int cam_no, List<byte[]> coms, ref byte[] com)
        {
            // 何もしない
        }
    }
}
