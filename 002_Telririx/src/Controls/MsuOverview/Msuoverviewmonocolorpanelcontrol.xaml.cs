/*
 * Shows one mono-color column per connected camera, with saturation and hue, plus a single detail
 * editor that sits directly after the selected camera's column. Initialize sizes the per-camera
 * slot array and creates the editor. SetupControl then adds or removes columns as cameras connect
 * or disconnect, keeps them sorted by camera number and moves the editor to the selected camera.
 * GetExportOverviewData reads the shown label contents back out as three CSV rows. Uninitialize
 * releases the editor and the columns so that Initialize can run again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.ComponentModel;

using Telririx.Common.CnaClassLibrary;
using Telririx.Common.OverviewIF;
using Telririx.Msupc1;
using Telririx.Common;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// MsuOverviewMonoColorPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuOverviewMonoColorPanelControl : UserControl, INotifyPropertyChanged, IOverviewPanel
    {
        #region メンバ変数

        /// <summary>
        /// One slot per camera, indexed by camera number minus one; null means no column for that
        /// camera.
        /// </summary>
        private IOverviewCtrl[] m_controls = null;
        private Cnalib m_cna = null;
        private ClickDelegate m_clicked = null;
        /// <summary>
        /// The single detail editor shared by all cameras; a camera number of 0 marks it as
        /// detached from the panel.
        /// </summary>
        private MsuOverviewMonoColorParameterControl m_ctrl = null;

        /// <summary>
        /// This panel requests saturation and hue, and the switch byte that holds the mono-color
        /// on/off row (CCUFUNC01).
        /// </summary>
        private CommandId[] m_scan_commands = { CommandId.CMDID_MONOCOLORSATURATION
                                              , CommandId.CMDID_MONOCOLORHUE
                                              , CommandId.CMDID_CCUFUNC01
                                              };

        /// <summary>
        /// Camera numbers start at 1, so -1 means unset.
        /// </summary>
        private int m_basisCameraNo = -1;

        private int m_selectCameraNo = -1;

        private string m_basisValueMonoColor;
        private string m_basisValueSaturation;
        private string m_basisValueHue;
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
            // Runs only once until Uninitialize; repeated calls keep the first library, callback
            // and editor.
            if (!IsInitializedPanel)
            {
                m_cna = cna;
                m_clicked = clicked;
                m_controls = new IOverviewCtrl[m_cna.CameraCount];
                m_ctrl = new MsuOverviewMonoColorParameterControl();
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
                spOvw.Children.Clear();
                // The editor is uninitialized only when it reports itself initialized; after that,
                // it is dropped along with the columns.
                if (m_ctrl != null)
                {
                    if (m_ctrl.IsInitializedPrmCtrl)
                        m_ctrl.Uninitialize();
                    m_ctrl = null;
                }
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
                // The camera value array is indexed by the 1-based camera number, while m_controls
                // uses the 0-based loop index.
                for (int i = 0; i < m_cna.CameraCount; i++)
                {
                    int no = i + 1;
                    if (cna[no].Connect)
                    {
                        // A column is created only when its slot is empty; with overview selection
                        // on, its camera's visibility flag must also be set.
                        if (!(Application.Current as App).OverviewSelect)
                        {
                            if (m_controls[i] == null)
                            {
                                var obj = new MsuOverviewMonoColorControl();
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
                                var obj = new MsuOverviewMonoColorControl();
                                m_controls[i] = obj;
                                m_controls[i].CameraNo = no;
                                m_controls[i].SetClickCallback(m_clicked);
                                InsertControl(obj);
                            }
                        }
                        // Repeated on every pass, so the editor follows the selected camera's
                        // column even after columns were inserted before it.
                        if (no == SelectCameraNo)
                        {
                            SetOverviewParameterControl(no);
                        }
                    }
                    else
                    {
                        // When the selected camera disconnects, the editor is taken out and reset
                        // to camera 0 before the column goes; m_ctrl exists here because this
                        // branch runs only after Initialize.
                        if (no == SelectCameraNo && m_ctrl.GetCameraNo() > 0)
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

                // After the create/remove pass, every live column is initialized again with this
                // panel.
                foreach (var control in m_controls)
                {
                    if (control != null)
                        control.Initialize(m_cna, this);
                }
            }
        }

        /// <summary>
        /// Places the column before the first child with a higher camera number, or at the end.
        /// Children that are not IOverviewCtrl are skipped when comparing.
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
            // Valid range is 1 to 96 and within the slot array; camera 2 returns slot 1, and
            // anything else returns null.
            if (cam_no >= 1 && cam_no <= (int)SettingLimit.SL_MAX_CAMERA_COUNT && (cam_no - 1 < m_controls.Count()))
                return m_controls[cam_no - 1];
            return null;
        }
        /// <summary>
        /// SetOverviewParameterControl
        /// 詳細パネル表示カメラ設定
        /// </summary>
        /// <param name="cam_no"></param>
        private void SetOverviewParameterControl(int cam_no)
        {
            // Hides the selected camera's column and shows all others, then puts the editor
            // directly after the hidden column. If the column was already hidden, index stays -1
            // and nothing moves, so repeated calls for the same camera do nothing.
            int index = -1;

            for (int i = 0; i < spOvw.Children.Count; i++)
            {
                IOverviewCtrl control = spOvw.Children[i] as IOverviewCtrl;
                if (control != null)
                {
                    if (control.CameraNo == cam_no)
                    {
                        if (control.Visible)
                        {
                            control.Visible = false;
                            // The editor's target position is the slot just after the selected
                            // column.
                            index = i + 1;
                        }
                    }
                    else
                    {
                        if (control.Visible == false)
                            control.Visible = true;
                    }
                }
            }
            if (index >= 0)
            {
                var index2 = spOvw.Children.IndexOf(m_ctrl);
                if (index2 >= 0)
                {
                    // Removing the editor from a position before the target shifts the target left
                    // by one. Example: children 1, editor, 3, 5 with camera 3 selected gives index
                    // 3, then 2, then the order 1, 3, editor, 5.
                    if (index2 < index)
                        index--;
                    spOvw.Children.RemoveAt(index2);
                }
                // The camera number is set before the editor is reinserted, and any nonzero value
                // marks it as attached.
                m_ctrl.SetCameraNo(cam_no);
                spOvw.Children.Insert(index, m_ctrl);
            }
        }
        public string BasisValueMonoColor
        {
            // Each setter raises PropertyChanged on every assignment.
            set { m_basisValueMonoColor = value; NotifyChanged("BasisValueMonoColor"); }
            get { return m_basisValueMonoColor; }
        }
        public string BasisValueSaturation
        {
            set { m_basisValueSaturation = value; NotifyChanged("BasisValueSaturation"); }
            get { return m_basisValueSaturation; }
        }
        public string BasisValueHue
        {
            set { m_basisValueHue = value; NotifyChanged("BasisValueHue"); }
            get { return m_basisValueHue; }
        }
        public string[] GetExportOverviewData()
        {
            // Each of the three rows starts with a quoted label, and one quoted field per existing
            // column is appended to it.
            string[] data = new string[3];

            data[0] = "\"Mono Color\"";
            data[1] = "\"Mono Color Saturation\"";
            data[2] = "\"Mono Color Hue\"";
            // Slots are walked in array order, so the fields follow camera numbers and
            // disconnected cameras leave no field. Example: cameras 1 and 3 showing A and B give
            // the row "Mono Color","A","B".
            for (int i = 0; i < m_controls.Count(); i++)
            {
                if (m_controls[i] != null)
                {
                    // The cast holds because SetupControl fills slots only with
                    // MsuOverviewMonoColorControl.
                    MsuOverviewMonoColorControl ovw = (MsuOverviewMonoColorControl)(m_controls[i]);
                    data[0] += string.Format(",\"{0}\"", ovw.MonoColor.Content);
                    data[1] += string.Format(",\"{0}\"", ovw.Saturation.Content);
                    data[2] += string.Format(",\"{0}\"", ovw.Hue.Content);
                }
            }

            return data;
        }

        public MsuOverviewMonoColorPanelControl()
        {
            InitializeComponent();
        }
    }
}
