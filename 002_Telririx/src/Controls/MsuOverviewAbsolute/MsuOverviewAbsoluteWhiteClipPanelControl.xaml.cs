/*
 * Shows one bar per connected camera with its white clip switch and absolute white clip master,
 * kept in camera-number order in a stack panel. Each call to SetupControl creates bars for newly
 * connected cameras (with OverviewAbsoluteSelect: only the visible ones), removes bars for
 * disconnected ones and re-initializes every bar. Initialize must run first. The same bars feed
 * the text export, and the Basis* properties hold the basis camera's values.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Telririx.Common.CnaClassLibrary;
using Telririx.Common.OverviewIF;

namespace Telririx.Controls.MsuOverviewAbsolute
{
    /// <summary>
    /// MsuOverviewAbsoluteWhiteClipPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuOverviewAbsoluteWhiteClipPanelControl : UserControl, INotifyPropertyChanged, IOverviewPanel
    {
        // 絶対値表示用固有定義
        private IOverviewCtrl[] m_controls;

        // コマンドID
        private CommandId[] m_scan_commands = new CommandId[] {
            CommandId.CMDID_ABS_WHITECLIPMASTER,
            CommandId.CMDID_CHUFUNC02,
        };
        /// <summary>
        /// Returns the field itself, not a copy, so a caller that changes an element changes what
        /// this panel reports as its scan commands.
        /// </summary>
        public CommandId[] ScanCommands { get { return m_scan_commands; } }

        // カメラ NO.
        private int m_basisCameraNo = -1;
        /// <summary>
        /// Stays -1 until set, and every set raises PropertyChanged, even when the new value equals
        /// the old one.
        /// </summary>
        public int BasisCameraNo
        {
            get { return m_basisCameraNo; }
            set
            {
                m_basisCameraNo = value;
                NotifyChanged("BasisCameraNo");
            }
        }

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

        // 処理系
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Does nothing when no handler is attached; otherwise it raises the event on the calling
        /// thread with the given property name.
        /// </summary>
        private void NotifyChanged(string property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }

        #region  --- IOverviewPanel パネルインターフェース実装

        public OverviewId PanelId { get { return OverviewId.PI_OVERVIEW_WHITE_CLIP; } }

        /// <summary>
        /// Initialize sets this to true and Uninitialize sets it back to false, and SetupControl
        /// does nothing while it is false; the internal setter also lets other code in this
        /// assembly change it.
        /// </summary>
        public bool IsInitializedPanel { get; internal set; }

        private Cnalib m_cna;

        private ClickDelegate m_clicked;

        /// <summary>
        /// Only the first call after construction or after Uninitialize takes effect. m_controls is
        /// sized to CameraCount with every slot null, and slot idx stands for camera number idx +
        /// 1.
        /// </summary>
        public void Initialize(Cnalib cna, ClickDelegate clicked)
        {
            if (IsInitializedPanel == false)
            {
                m_cna = cna;
                m_clicked = clicked;

                // カメラ数カウンタ(初期化時の型は IOverviewCtrl型 & null)
                m_controls = new IOverviewCtrl[m_cna.CameraCount];

                IsInitializedPanel = true;
            }
        }

        /// <summary>
        /// The bars are removed from the stack panel before each one is uninitialized. Afterwards
        /// m_controls is null until Initialize runs again, possibly with another Cnalib and camera
        /// count.
        /// </summary>
        public void Uninitialize()
        {
            if (IsInitializedPanel == true)
            {
                m_cna = null;
                m_clicked = null;

                // 全子要素(コントローラを)削除
                spOvw.Children.Clear();

                if (m_controls != null)
                {
                    foreach (var ctrl in m_controls)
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

        // 構成取得時、見え消し変更時(ただし、処理内での判定)
        public void SetupControl()
        {
            if (IsInitializedPanel == true)
            {
                // A direct cast, so it throws InvalidCastException if the running application is
                // not this App type.
                Telririx.Msupc1.App app = (Telririx.Msupc1.App)Application.Current;
                for (int idx = 0; idx < m_cna.CameraCount; idx++)
                {
                    int cam_no = idx + 1;

                    // CnaValueArray is indexed by the 1-based camera number, while m_controls uses
                    // the 0-based slot.
                    if (m_cna.CnaValueArray[cam_no].Connect)
                    {
                        // A bar that already exists is kept even if its camera is now hidden,
                        // because only disconnection removes it. A connected camera that is hidden
                        // while OverviewAbsoluteSelect is true gets no bar, and a later
                        // SetupControl creates one once it is visible.
                        if (m_controls[idx] == null
                        && (app.OverviewAbsoluteSelect == false || app.HdrSdrRelationItemsCameraVisiblity[idx].m_visible == true))
                        {
                            m_controls[idx] = new MsuOverviewAbsoluteWhiteClipControl();
                            m_controls[idx].CameraNo = cam_no;
                            m_controls[idx].SetClickCallback(m_clicked);

                            // 挿入
                            InsertControl(m_controls[idx]);
                        }
                    }
                    else
                    {
                        if (m_controls[idx] != null)
                        {
                            // The bar is taken out of the panel before it is uninitialized, and
                            // its slot is cleared so that a reconnection creates a new bar.
                            spOvw.Children.Remove((FrameworkElement)m_controls[idx]);
                            m_controls[idx].Uninitialize();
                            m_controls[idx] = null;
                        }
                    }
                }

                // カメラ接続時初期化
                foreach (var ctrl in m_controls)
                {
                    if (ctrl != null)
                    {
                        // Every bar, new or already present, is initialized again with the current
                        // Cnalib and with this panel as its parent.
                        ctrl.Initialize(m_cna, this);
                    }
                }
            }
        }

        // 表示されているバーを残すため、挿入位置を探してから挿入を行う
        private void InsertControl(IOverviewCtrl ctrl)
        {
            // The new bar goes in front of the first child with a higher camera number. For
            // example, with children for cameras 1 and 4, camera 3 is inserted at position 1, and
            // camera 5 finds no higher number and is appended. Children that are not IOverviewCtrl
            // are skipped in the search.
            bool inserted = false;
            for (int i = 0; i < spOvw.Children.Count; i++)
            {
                var child = spOvw.Children[i] as IOverviewCtrl;
                if (child != null && child.CameraNo > ctrl.CameraNo)
                {
                    spOvw.Children.Insert(i, (FrameworkElement)ctrl);
                    inserted = true;
                    break;
                }
            }
            if (inserted == false)
            {
                spOvw.Children.Add((FrameworkElement)ctrl);
            }
        }

        public IOverviewCtrl GetControl(int cam_no)		// 1から始まる
        {
            // cam_no must lie between 1 and the maximum camera limit and also within the array.
            // For example, with a CameraCount of 4, cam_no 6 returns null even if the limit allows
            // it, and an empty slot also returns null.
            if ((1 <= cam_no) && (cam_no <= (int)SettingLimit.SL_MAX_CAMERA_COUNT))
            {
                if ((cam_no - 1) < m_controls.Count())
                {
                    return m_controls[cam_no - 1];
                }
            }
            return null;
        }

        public string[] GetExportOverviewData()
        {
            // Returns two rows, each starting with its quoted label and followed by one quoted
            // cell for each present bar in slot order. For example, bars for cameras 1 and 3 give
            // each row two extra cells, and connected cameras without a bar add nothing.
            string[] sDataParameter = new string[2];

            sDataParameter[0] = "\"White Clip\"";
            sDataParameter[1] = "\"White Clip Master\"";

            for (int no = 0; no < m_controls.Count(); no++)
            {
                if (m_controls[no] != null)
                {
                    // The cast assumes that every slot holds a bar created by SetupControl.
                    var ctrl = (MsuOverviewAbsoluteWhiteClipControl)m_controls[no];

                    sDataParameter[0] += string.Format(",\"{0}\"", ctrl.WhiteClip.Content);
                    sDataParameter[1] += string.Format(",\"{0}\"", ctrl.Master.Content);
                }
            }
            return sDataParameter;
        }

        // 基準値を更新する際の通知を行う
        private string m_basisValueWhiteClip;
        /// <summary>
        /// Like the camera numbers, this raises a change notification on every set, and it is null
        /// until a value is assigned.
        /// </summary>
        public string BasisValueWhiteClip
        {
            get { return m_basisValueWhiteClip; }
            set
            {
                m_basisValueWhiteClip = value;
                NotifyChanged("BasisValueWhiteClip");
            }
        }

        private string m_basisValueMaster;
        public string BasisValueMaster
        {
            get { return m_basisValueMaster; }
            set
            {
                m_basisValueMaster = value;
                NotifyChanged("BasisValueMaster");
            }
        }

        #endregion

        /// <summary>
        /// m_controls stays null until Initialize runs.
        /// </summary>
        public MsuOverviewAbsoluteWhiteClipPanelControl()
        {
            InitializeComponent();
        }
    }
}
