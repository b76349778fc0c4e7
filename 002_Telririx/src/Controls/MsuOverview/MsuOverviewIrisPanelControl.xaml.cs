/*
 * Shows the iris overview as a vertical stack of row controls, one per connected camera and
 * ordered by camera number. A single shared parameter editor sits just below the selected camera's
 * row, and that row is hidden while the editor is there. Initialize must run first: it sizes the
 * row array from the camera count and creates the editor. SetupControl is then called repeatedly
 * to add rows, drop disconnected ones and place the editor, and Uninitialize tears everything
 * down. Slot i of the row array always holds camera i + 1, while CnaValueArray is indexed by
 * camera number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.ComponentModel;

using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.OverviewIF;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// 【同期】パネルコントロールクラス
    /// </summary>
    public partial class MsuOverviewIrisPanelControl : UserControl, INotifyPropertyChanged, IOverviewPanel
    {
        /// <summary>
        /// Returned as is by ScanCommands, so callers get this same array instance.
        /// </summary>
        CommandId[] m_scan_commands = {
                                          CommandId.CMDID_IRIS,
                                          CommandId.CMDID_CHUFUNC03,
                                      };

        /// <summary>
        /// Both start at -1, which matches no camera because numbers start at 1. SetupControl reads
        /// m_selectCameraNo to decide where the editor goes, so a new SelectCameraNo takes effect
        /// on the next SetupControl call, not in the setter.
        /// </summary>
        int m_basisCameraNo = -1;
        int m_selectCameraNo = -1;

        /// <summary>
        /// One slot per camera, with index equal to camera number minus 1; a null slot means no row
        /// is shown for that camera. The array is null before Initialize and after Uninitialize,
        /// and the methods that read it assume it exists.
        /// </summary>
        IOverviewCtrl[] m_controls = null;
        Cnalib m_cna = null;
        ClickDelegate m_clicked = null;

        /// <summary>
        /// One editor shared by all cameras; SetCameraNo rebinds it to whichever camera is
        /// selected.
        /// </summary>
        MsuOverviewIrisParameterControl m_ctrl = null;

        public MsuOverviewIrisPanelControl()
        {
            InitializeComponent();
        }

        #region パネル未通知メッソッド追加
        //iris:モード
        string m_basisValueIris = null;
        string m_basisValueClose = null;
        string m_basisValueAutoIris = null;
        //iris

        public delegate void IrisMbActiveDelegate();
        /// <summary>
        /// Raised through the editor's MB button, which Initialize forwards to the handlers
        /// attached here at that moment.
        /// </summary>
        public event IrisMbActiveDelegate IrisMbActived = null;

        public event PropertyChangedEventHandler PropertyChanged;

        //プロパティ変更通知
        private void NotifyChanged(string property)
        {
            // Raised only when someone listens; the name passed must match the public property for
            // bindings to refresh.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
        #endregion

        #region パネルコントローラーからコールされるメソッド
        /// <summary>
        /// このパネルのIDを取得。IOverviewPanel.PanelIdの実装
        /// </summary>
        public OverviewId PanelId
        {
            get { return OverviewId.PI_OVERVIEW_IRIS; }
        }

        /// <summary>
        /// このパネルがスキャン対象とするコマンド群を取得。IOverviewPanel.SanCommandsの実装
        /// </summary>
        public CommandId[] ScanCommands
        {
            get { return m_scan_commands; }
        }

        /// <summary>
        /// 比較カメラ番号を取得・設定
        /// </summary>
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
        /// <summary>
        ///  選択カメラ番号を取得・設定
        /// </summary>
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
        /// Guards Initialize and Uninitialize so repeated calls do nothing.
        /// </summary>
        public bool IsInitializedPanel { get; internal set; }
        /// <summary>
        /// パネルの初期化。IOverviewPanel.Initializeの実装
        /// </summary>
        /// <param name="cna"></param>
        /// <param name="clicked"></param>
        public void Initialize(Cnalib cna, ClickDelegate clicked)
        {
            // A second Initialize keeps the first Cnalib and callback; Uninitialize must run
            // before the panel can take new ones.
            if (!IsInitializedPanel)
            {
                m_cna = cna;
                m_clicked = clicked;

                // カメラコントロール配列作成
                m_controls = new IOverviewCtrl[m_cna.CameraCount];

                // The row array length is fixed from CameraCount above, so cameras beyond it never
                // get a row. The editor is created once and reused, and it is added to spOvw only
                // when a selected camera is connected.
                m_ctrl = new MsuOverviewIrisParameterControl();
                m_ctrl.Initialize(cna);
                // The editor raises this panel's IrisMbActived event at the time it fires, so
                // handlers subscribed later are reached too.
                m_ctrl.IrisMbActived += () => { if (IrisMbActived != null) IrisMbActived(); };

                IsInitializedPanel = true;
            }
        }

        /// <summary>
        /// パネルの終了処理。IOverviewPanel.Uninitializeの実装
        /// </summary>
        public void Uninitialize()
        {
            if (IsInitializedPanel)
            {
                m_cna = null;
                m_clicked = null;

                // The stack is emptied before the editor and rows are torn down. The editor's
                // Uninitialize also drops its IrisMbActived handlers and its bindings through
                // SetCameraNo(-1).
                spOvw.Children.Clear();

                if (m_ctrl != null)
                {
                    if (m_ctrl.IsInitializedPrmCtrl)
                    {
                        m_ctrl.Uninitialize();
                    }
                    m_ctrl = null;
                }

                if (m_controls != null)
                {
                    foreach (IOverviewCtrl ctr in m_controls)
                    {
                        if (ctr != null) ctr.Uninitialize();
                    }
                    m_controls = null;
                }

                IsInitializedPanel = false;
            }
        }

        /// <summary>
        /// メインウィンドウからコールされ共通のUIを表示する
        /// 結果、このパネルからのIOverviewCtrl.Initialize()が呼ばれることがある
        /// </summary>
        public void SetupControl()
        {
            if (IsInitializedPanel)
            {
                // With OverviewSelect set, only cameras flagged in OverviewCameraVisiblity,
                // indexed by slot like m_controls, get a row; otherwise every connected camera
                // does.
                Telririx.Msupc1.App app = (Telririx.Msupc1.App)Application.Current;

                for (int i = 0; i < m_cna.CameraCount; i++)
                {
                    int cam = i + 1;

                    if (m_cna.CnaValueArray[cam].Connect)
                    {
                        if (!app.OverviewSelect)
                        {
                            // Rows are created only for empty slots, so repeated calls don't
                            // duplicate them; a row that already exists stays even if its camera
                            // is later flagged invisible.
                            if (m_controls[i] == null)
                            {
                                IOverviewCtrl ctr = new MsuOverviewIrisControl();
                                m_controls[i] = ctr;
                                m_controls[i].CameraNo = cam;
                                m_controls[i].SetClickCallback(m_clicked);
                                InsertControl(ctr);
                            }
                        }
                        else
                        {
                            if (m_controls[i] == null && app.OverviewCameraVisiblity[i].m_visible)
                            {
                                IOverviewCtrl ctr = new MsuOverviewIrisControl();
                                m_controls[i] = ctr;
                                m_controls[i].CameraNo = cam;
                                m_controls[i].SetClickCallback(m_clicked);
                                InsertControl(ctr);
                            }
                        }
                        // This runs on every pass for the selected connected camera. The editor is
                        // moved only while that camera's row is still visible, so later passes
                        // leave it where it is.
                        if (cam == m_selectCameraNo)
                        {
                            SetOverviewParameterControl(cam);
                        }
                    }
                    else
                    {
                        // A camera number above 0 means the editor is showing a camera; after
                        // removing the editor, SetCameraNo(0) detaches it.
                        if (cam == m_selectCameraNo && m_ctrl.GetCameraNo() > 0)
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
                            // The row is removed from the stack, uninitialized and its slot
                            // cleared, so a later reconnect builds a fresh row.
                            spOvw.Children.Remove((UIElement)m_controls[i]);
                            m_controls[i].Uninitialize();
                            m_controls[i] = null;
                        }
                    }
                }

                // Every live row, new or old, gets Initialize with this panel on each pass, not
                // only when it is created.
                foreach (IOverviewCtrl ctr in m_controls)
                {
                    if (ctr != null) ctr.Initialize(m_cna, this);
                }
            }
        }

        /// <summary>
        /// Keeps spOvw sorted by camera number: the new row goes before the first row with a larger
        /// number, or at the end. Example: with rows 1 and 4 shown, adding 3 inserts at index 1,
        /// giving 1, 3, 4. Children that aren't IOverviewCtrl are skipped in the search.
        /// </summary>
        private void InsertControl(IOverviewCtrl ctrl)
        {
            bool added = false;
            for (int i = 0; i < spOvw.Children.Count; i++)
            {
                IOverviewCtrl c = spOvw.Children[i] as IOverviewCtrl;
                if (c != null && c.CameraNo > ctrl.CameraNo)
                {
                    spOvw.Children.Insert(i, (UIElement)ctrl);
                    added = true;
                    break;
                }
            }
            if (!added)
            {
                spOvw.Children.Add((UIElement)ctrl);
            }
        }

        /// <summary>
        /// 選択カメラのコントロールを隠し、その位置にパラメータコントロールを表示する
        /// </summary>
        /// <param name="cam_no">選択カメラ番号</param>
        private void SetOverviewParameterControl(int cam_no)
        {
            // insertIndex stays -1 unless the selected row was visible, so if it is already hidden
            // the editor stays put. Every other row is made visible, which restores the row of the
            // previously selected camera.
            int insertIndex = -1;
            for (int i = 0; i < spOvw.Children.Count; i++)
            {
                IOverviewCtrl c = spOvw.Children[i] as IOverviewCtrl;
                if (c != null)
                {
                    if (c.CameraNo == cam_no)
                    {
                        if (c.Visible)
                        {
                            c.Visible = false;
                            insertIndex = i + 1;
                        }
                    }
                    else if (!c.Visible)
                    {
                        c.Visible = true;
                    }
                }
            }
            if (insertIndex >= 0)
            {
                // Removing the editor from before the target shifts the later children down by
                // one. Example: editor at 1 and selected row at 3 give insertIndex 4; after
                // RemoveAt(1) the row is at 2, so the editor goes in at 3, right after it.
                int current = spOvw.Children.IndexOf(m_ctrl);
                if (current >= 0)
                {
                    if (current < insertIndex)
                    {
                        insertIndex--;
                    }
                    spOvw.Children.RemoveAt(current);
                }
                // The editor is rebound to the camera before it is inserted at its new position.
                m_ctrl.SetCameraNo(cam_no);
                spOvw.Children.Insert(insertIndex, m_ctrl);
            }
        }

        /// <summary>
        /// スキャン対象カメラ番号を指定してIOverviewCtrlを取得。
        /// </summary>
        /// <param name="cam_no">対象カメラ番号</param>
        /// <returns>ターゲットとなるIOverviewCtrl、ターゲットがない場合は null </returns>
        public IOverviewCtrl GetControl(int cam_no)
        {
            // Accepts only 1 to 96 and only numbers that have a slot, so camera 5 with three slots
            // gives null, and so does an empty slot. m_controls must exist, so the panel must be
            // initialized.
            if (1 <= cam_no && cam_no <= (int)SettingLimit.SL_MAX_CAMERA_COUNT && (cam_no - 1) < m_controls.Count())
            {
                return m_controls[cam_no - 1];
            }
            return null;
        }

        /// <summary>
        /// Builds three CSV lines, one per setting. Each starts with a quoted label and gets one
        /// quoted field per existing row, in camera order. Cameras without a row are skipped rather
        /// than left blank, so rows for cameras 1 and 3 give two fields. The cast holds because
        /// SetupControl only stores MsuOverviewIrisControl rows.
        /// </summary>
        public string[] GetExportOverviewData()
        {
            string[] strData = new string[3]
            {
                "\"Iris\"", "\"Iris Close\"", "\"Iris Auto Iris\""
            };
            for (int n = 0; n < m_controls.Count(); n++)
            {
                if (m_controls[n] != null)
                {
                    MsuOverviewIrisControl c = (MsuOverviewIrisControl)m_controls[n];
                    strData[0] += string.Format(",\"{0}\"", c.Iris.Content);
                    strData[1] += string.Format(",\"{0}\"", c.Close.Content);
                    strData[2] += string.Format(",\"{0}\"", c.AutoIris.Content);
                }
            }
            return strData;
        }

        #region パネル未通知メッソッド追加
        //iris:モード
        public string BasisValueIris
        {
            get
            {
                return m_basisValueIris;
            }
            set
            {
                m_basisValueIris = value;
                NotifyChanged("BasisValueIris");
            }
        }

        /// <summary>
        /// The three basis values are plain stored strings; setting one raises PropertyChanged
        /// under its own name and has no other effect in this class.
        /// </summary>
        public string BasisValueClose
        {
            get
            {
                return m_basisValueClose;
            }
            set
            {
                m_basisValueClose = value;
                NotifyChanged("BasisValueClose");
            }
        }

        public string BasisValueAutoIris
        {
            get
            {
                return m_basisValueAutoIris;
            }
            set
            {
                m_basisValueAutoIris = value;
                NotifyChanged("BasisValueAutoIris");
            }
        }
        //iris

        #endregion
        #endregion
    }
}
