/*
 * Builds one per-camera row control for each connected camera, or only for cameras marked visible
 * when the application's overview selection is on. The rows are kept in camera-number order inside
 * spOvw. One shared parameter editor is moved into the selected camera's slot, and that camera's
 * row is hidden while the editor sits there. Initialize must run before SetupControl and
 * GetExportOverviewData, and Uninitialize detaches and tears everything down so Initialize can run
 * again. The BasisValue properties are string holders that raise PropertyChanged for binding, and
 * the export turns every row's displayed values into comma-separated lines.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.OverviewIF;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// MsuOverviewSkinDetailPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuOverviewSkinDetailPanelControl : UserControl, INotifyPropertyChanged, IOverviewPanel
    {
        /// <summary>
        /// カメラ毎のコントロール
        /// </summary>
        private IOverviewCtrl[] m_controls;

        /// <summary>
        /// CNAコントロール
        /// </summary>
        private Cnalib m_cna;

        /// <summary>
        /// クリック時処理
        /// </summary>
        private ClickDelegate m_clicked;

        /// <summary>
        /// パラメータ設定コントロール
        /// </summary>
        private MsuOverviewSkinDetailParameterControl m_ctrl;

        /// <summary>
        /// プロパティが変更されたことを通知するイベント
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// プロパティ名を指定してイベントを発生させる
        /// </summary>
        /// <param name="property"></param>
        private void NotifyChanged(string property)
        {
            // With no subscriber the notification is skipped; every setter below passes its own
            // property name through here so bound views refresh.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }

        /// <summary>
        /// パネルIDを取得する
        /// </summary>
        public OverviewId PanelId
        {
            get
            {
                return OverviewId.PI_OVERVIEW_SKIN_DETAIL;
            }
        }

        /// <summary>
        /// スキャンコマンド配列
        /// </summary>
        public CommandId[] ScanCommands
        {
            get
            {
                return m_scan_commands;
            }
        }
        /// <summary>
        /// ScanCommands returns this same array instance, not a copy, so a caller that changes an
        /// element changes the panel's list.
        /// </summary>
        private CommandId[] m_scan_commands = new CommandId[] {
            CommandId.CMDID_SKINDETAIL3LEVEL,
            CommandId.CMDID_SKINDETAIL3PHASE,
            CommandId.CMDID_SKINDETAIL3WIDTH,
            CommandId.CMDID_SKINDETAIL3SATURATION,
            CommandId.CMDID_SKINDETAIL1LEVEL,
            CommandId.CMDID_SKINDETAIL1PHASE,
            CommandId.CMDID_SKINDETAIL1WIDTH,
            CommandId.CMDID_SKINDETAIL1SATURATION,
            CommandId.CMDID_SKINDETAIL2LEVEL,
            CommandId.CMDID_SKINDETAIL2PHASE,
            CommandId.CMDID_SKINDETAIL2WIDTH,
            CommandId.CMDID_SKINDETAIL2SATURATION,
            CommandId.CMDID_SKINDETAIL_ZOOMLINK_TELE,
            CommandId.CMDID_SKINDETAIL_ZOOMLINK_WIDE,
            CommandId.CMDID_CHUFUNC03,
            CommandId.CMDID_SKINDETAILCH,
        };

        /// <summary>
        /// 基準カメラNoを取得／設定する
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
        /// -1 means no basis camera is set yet, since camera numbers start at 1.
        /// </summary>
        private int m_basisCameraNo = -1;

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
        /// -1 matches no camera, so SetupControl places no editor until a real number is assigned;
        /// setting this alone does not move the editor, SetupControl has to run afterwards.
        /// </summary>
        private int m_selectCameraNo = -1;

        /// <summary>
        /// パネルの初期化完了フラグを取得する
        /// </summary>
        public bool IsInitializedPanel { get; internal set; }

        /// <summary>
        /// パネルを初期化する
        /// </summary>
        /// <param name="cna">CNAコントロール</param>
        /// <param name="clicked">クリック時処理</param>
        public void Initialize(Cnalib cna, ClickDelegate clicked)
        {
            // A second call before Uninitialize is ignored and keeps the first Cnalib and
            // callback. m_controls is sized once from CameraCount, and slot i holds the row for
            // camera i+1.
            if (!IsInitializedPanel)
            {
                m_cna = cna;
                m_clicked = clicked;
                m_controls = new IOverviewCtrl[m_cna.CameraCount];

                // A single editor is created here and reused for whichever camera is selected,
                // rather than one per camera.
                m_ctrl = new MsuOverviewSkinDetailParameterControl();
                m_ctrl.Initialize(cna);
                IsInitializedPanel = true;
            }
        }

        /// <summary>
        /// パネルを終了する
        /// </summary>
        public void Uninitialize()
        {
            // Children are cleared before the editor and the rows are uninitialized, so nothing
            // torn down is still attached to the panel; the editor is uninitialized only if it
            // reports being initialized.
            if (IsInitializedPanel)
            {
                m_cna = null;
                m_clicked = null;

                this.spOvw.Children.Clear();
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
                    foreach (var item in m_controls)
                    {
                        if (item != null)
                        {
                            item.Uninitialize();
                        }
                    }
                    m_controls = null;
                }
                IsInitializedPanel = false;
            }
        }

        /// <summary>
        /// コントロールを構築する
        /// </summary>
        public void SetupControl()
        {
            // Does nothing before Initialize, because it needs m_cna and m_controls.
            if (IsInitializedPanel)
            {
                Telririx.Msupc1.App app = ((Telririx.Msupc1.App)Application.Current);
                // コントロールの作成
                for (int i = 0; i < m_cna.CameraCount; i++)
                {
                    // CnaValueArray is read by camera number (1-based), while m_controls and
                    // OverviewCameraVisiblity are read by the zero-based i.
                    int cam_no = i + 1;
                    // A connected camera gets a row if it lacks one, and if it is the selected
                    // camera the editor is placed again; a disconnected camera loses its row and,
                    // if selected, the editor.
                    if (m_cna.CnaValueArray[cam_no].Connect)
                    {
                        // With selection off every connected camera gets a row; with it on only
                        // cameras whose visibility entry is set do. Existing rows are left
                        // untouched, so repeated calls only add missing ones.
                        if (!app.OverviewSelect)
                        {
                            // 全台表示
                            if (m_controls[i] == null)
                            {
                                var ctrl = new MsuOverviewSkinDetailControl();
                                m_controls[i] = ctrl;
                                m_controls[i].CameraNo = cam_no;
                                m_controls[i].SetClickCallback(m_clicked);
                                // カメラ台数順に要素を挿入する
                                InsertControl(ctrl);
                            }
                        }
                        else
                        {
                            // カメラ選択時
                            if (m_controls[i] == null && app.OverviewCameraVisiblity[i].m_visible)
                            {
                                var ctrl = new MsuOverviewSkinDetailControl();
                                m_controls[i] = ctrl;
                                m_controls[i].CameraNo = cam_no;
                                m_controls[i].SetClickCallback(m_clicked);
                                // カメラ台数順に要素を挿入する
                                InsertControl(ctrl);
                            }
                        }
                        // 選択中のカメラならパラメータ設定コントロールを再配置する。
                        if (cam_no == SelectCameraNo)
                        {
                            // パラメータ設定コントロールを表示する。
                            SetOverviewParameterControl(cam_no);
                        }
                    }
                    else
                    {
                        // The GetCameraNo() > 0 test keeps repeated calls from removing the editor
                        // twice. Resetting it to camera 0 marks it as placed nowhere.
                        if (cam_no == SelectCameraNo)
                        {
                            // 選択中のカメラコントロールの配置を解除する。
                            if (m_ctrl.GetCameraNo() > 0)
                            {
                                this.spOvw.Children.Remove(m_ctrl);
                                m_ctrl.SetCameraNo(0);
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
                        // カメラ台数変更時
                        if (m_controls[i] != null)
                        {
                            // The row is detached before Uninitialize and its slot cleared, so a
                            // later reconnect builds a fresh control through the null check above.
                            this.spOvw.Children.Remove((UIElement)m_controls[i]);
                            m_controls[i].Uninitialize();
                            m_controls[i] = null;
                        }
                    }
                }
                // パネルの初期化
                foreach (var item in m_controls)
                {
                    // Every live row is initialized on each call, including rows built in earlier
                    // calls, with this panel passed as the second argument.
                    if (item != null)
                    {
                        item.Initialize(m_cna, this);
                    }
                }
            }
        }
        /// <summary>
        /// Inserts before the first child whose CameraNo is larger, skipping children that are not
        /// IOverviewCtrl, and appends when none is larger. Example: rows for cameras 1, 3 and 5 at
        /// indexes 0–2; inserting camera 4 stops at index 2 and lands before camera 5.
        /// </summary>
        private void InsertControl(IOverviewCtrl ctrl)
        {
            bool inserted = false;
            for (int i = 0; i < spOvw.Children.Count; i++)
            {
                var ctrl_item = spOvw.Children[i] as IOverviewCtrl;
                if (ctrl_item != null && ctrl_item.CameraNo > ctrl.CameraNo)
                {
                    spOvw.Children.Insert(i, (UIElement)ctrl);
                    inserted = true;
                    break;
                }
            }
            if (!inserted)
            {
                spOvw.Children.Add((UIElement)ctrl);
            }
        }

        /// <summary>
        /// コントロールを取得する
        /// </summary>
        /// <returns>コントロール</returns>
        public IOverviewCtrl GetControl(int cam_no)
        {
            // カメラNoに対応したコントロールを返す
            if (1 <= cam_no && cam_no <= (int)SettingLimit.SL_MAX_CAMERA_COUNT)
            {
                // Numbers outside 1..96 or beyond the array length return null, as do cameras
                // whose slot is empty because they are disconnected or hidden. m_controls must
                // already exist, so this needs Initialize first.
                if (cam_no - 1 < m_controls.Count())
                {
                    return m_controls[cam_no - 1];
                }
            }
            return null;
        }

        /// <summary>
        /// エクスポート用パネルオーバービューデータを取得する
        /// </summary>
        /// <returns></returns>
        public string[] GetExportOverviewData()
        {
            string[] items = new string[]
            {
                "\"Natural Skin Detail\"",
                "\"Skin Detail\"",
                "\"Skin Detail 1\"", "\"Skin Detail 1 Level\"", "\"Skin Detail 1 Phase\"", "\"Skin Detail 1 Width\"", "\"Skin Detail 1 Saturation\"",
                "\"Skin Detail 2\"", "\"Skin Detail 2 Level\"", "\"Skin Detail 2 Phase\"", "\"Skin Detail 2 Width\"", "\"Skin Detail 2 Saturation\"",
                "\"Skin Detail 3\"", "\"Skin Detail 3 Level\"", "\"Skin Detail 3 Phase\"", "\"Skin Detail 3 Width\"", "\"Skin Detail 3 Saturation\"",
                "\"Skin Detail Zoom/Link On\"", "\"Skin Detail Zoom/Link Tele\"", "\"Skin Detail Zoom/Link Wide\"",
            };
            // カメラ毎のデータを取得する
            for (int i = 0; i < m_controls.Count(); i++)
            {
                if (m_controls[i] != null)
                {
                    // The cast holds because SetupControl only ever stores
                    // MsuOverviewSkinDetailControl in m_controls.
                    MsuOverviewSkinDetailControl ctrl = (MsuOverviewSkinDetailControl)m_controls[i];

                    // The values are the labels' current displayed Content, so the export shows
                    // what the rows show.
                    items[0] += string.Format(",\"{0}\"", ctrl.NaturalSkinDetail.Content);
                    items[1] += string.Format(",\"{0}\"", ctrl.SkinDetail.Content);
                    items[2] += string.Format(",\"{0}\"", ctrl.SkinDetail1.Content);
                    items[3] += string.Format(",\"{0}\"", ctrl.Level1.Content);
                    items[4] += string.Format(",\"{0}\"", ctrl.Phase1.Content);
                    items[5] += string.Format(",\"{0}\"", ctrl.Width1.Content);
                    items[6] += string.Format(",\"{0}\"", ctrl.Saturation1.Content);
                    items[7] += string.Format(",\"{0}\"", ctrl.SkinDetail2.Content);
                    items[8] += string.Format(",\"{0}\"", ctrl.Level2.Content);
                    items[9] += string.Format(",\"{0}\"", ctrl.Phase2.Content);
                    items[10] += string.Format(",\"{0}\"", ctrl.Width2.Content);
                    items[11] += string.Format(",\"{0}\"", ctrl.Saturation2.Content);
                    items[12] += string.Format(",\"{0}\"", ctrl.SkinDetail3.Content);
                    items[13] += string.Format(",\"{0}\"", ctrl.Level3.Content);
                    items[14] += string.Format(",\"{0}\"", ctrl.Phase3.Content);
                    items[15] += string.Format(",\"{0}\"", ctrl.Width3.Content);
                    items[16] += string.Format(",\"{0}\"", ctrl.Saturation3.Content);

                    items[17] += string.Format(",\"{0}\"", ctrl.ZoomLinkOn.Content);
                    items[18] += string.Format(",\"{0}\"", ctrl.ZoomLinkTele.Content);
                    items[19] += string.Format(",\"{0}\"", ctrl.ZoomLinkWide.Content);
                }
            }
            return items;
        }

        /// <summary>
        /// Nothing in this class reads or writes the BasisValue properties; each setter raises
        /// PropertyChanged with its own name even when the new value equals the old one.
        /// </summary>
        public string BasisValueNaturalSkinDetail
        {
            get { return m_basisValueNaturalSkinDetail; }
            set
            {
                m_basisValueNaturalSkinDetail = value;
                NotifyChanged("BasisValueNaturalSkinDetail");
            }
        }
        private string m_basisValueNaturalSkinDetail;

        public string BasisValueSkinDetail
        {
            get { return m_basisValueSkinDetail; }
            set
            {
                m_basisValueSkinDetail = value;
                NotifyChanged("BasisValueSkinDetail");
            }
        }
        private string m_basisValueSkinDetail;

        public string BasisValueSkinDetail1
        {
            get { return m_basisValueSkinDetail1; }
            set
            {
                m_basisValueSkinDetail1 = value;
                NotifyChanged("BasisValueSkinDetail1");
            }
        }
        private string m_basisValueSkinDetail1;

        public string BasisValueLevel1
        {
            get { return m_basisValueLevel1; }
            set
            {
                m_basisValueLevel1 = value;
                NotifyChanged("BasisValueLevel1");
            }
        }
        private string m_basisValueLevel1;

        public string BasisValuePhase1
        {
            get { return m_basisValuePhase1; }
            set
            {
                m_basisValuePhase1 = value;
                NotifyChanged("BasisValuePhase1");
            }
        }
        private string m_basisValuePhase1;

        public string BasisValueWidth1
        {
            get { return m_basisValueWidth1; }
            set
            {
                m_basisValueWidth1 = value;
                NotifyChanged("BasisValueWidth1");
            }
        }
        private string m_basisValueWidth1;

        public string BasisValueSaturation1
        {
            get { return m_basisValueSaturation1; }
            set
            {
                m_basisValueSaturation1 = value;
                NotifyChanged("BasisValueSaturation1");
            }
        }
        private string m_basisValueSaturation1;

        public string BasisValueSkinDetail2
        {
            get { return m_basisValueSkinDetail2; }
            set
            {
                m_basisValueSkinDetail2 = value;
                NotifyChanged("BasisValueSkinDetail2");
            }
        }
        private string m_basisValueSkinDetail2;

        public string BasisValueLevel2
        {
            get { return m_basisValueLevel2; }
            set
            {
                m_basisValueLevel2 = value;
                NotifyChanged("BasisValueLevel2");
            }
        }
        private string m_basisValueLevel2;

        public string BasisValuePhase2
        {
            get { return m_basisValuePhase2; }
            set
            {
                m_basisValuePhase2 = value;
                NotifyChanged("BasisValuePhase2");
            }
        }
        private string m_basisValuePhase2;

        public string BasisValueWidth2
        {
            get { return m_basisValueWidth2; }
            set
            {
                m_basisValueWidth2 = value;
                NotifyChanged("BasisValueWidth2");
            }
        }
        private string m_basisValueWidth2;

        public string BasisValueSaturation2
        {
            get { return m_basisValueSaturation2; }
            set
            {
                m_basisValueSaturation2 = value;
                NotifyChanged("BasisValueSaturation2");
            }
        }
        private string m_basisValueSaturation2;

        public string BasisValueSkinDetail3
        {
            get { return m_basisValueSkinDetail3; }
            set
            {
                m_basisValueSkinDetail3 = value;
                NotifyChanged("BasisValueSkinDetail3");
            }
        }
        private string m_basisValueSkinDetail3;

        public string BasisValueLevel3
        {
            get { return m_basisValueLevel3; }
            set
            {
                m_basisValueLevel3 = value;
                NotifyChanged("BasisValueLevel3");
            }
        }
        private string m_basisValueLevel3;

        public string BasisValuePhase3
        {
            get { return m_basisValuePhase3; }
            set
            {
                m_basisValuePhase3 = value;
                NotifyChanged("BasisValuePhase3");
            }
        }
        private string m_basisValuePhase3;

        public string BasisValueWidth3
        {
            get { return m_basisValueWidth3; }
            set
            {
                m_basisValueWidth3 = value;
                NotifyChanged("BasisValueWidth3");
            }
        }
        private string m_basisValueWidth3;

        public string BasisValueSaturation3
        {
            get { return m_basisValueSaturation3; }
            set
            {
                m_basisValueSaturation3 = value;
                NotifyChanged("BasisValueSaturation3");
            }
        }
        private string m_basisValueSaturation3;

        public string BasisValueZoomLinkOn
        {
            get { return m_basisValueZoomLinkOn; }
            set
            {
                m_basisValueZoomLinkOn = value;
                NotifyChanged("BasisValueZoomLinkOn");
            }
        }
        private string m_basisValueZoomLinkOn;

        public string BasisValueZoomLinkTele
        {
            get { return m_basisValueZoomLinkTele; }
            set
            {
                m_basisValueZoomLinkTele = value;
                NotifyChanged("BasisValueZoomLinkTele");
            }
        }
        private string m_basisValueZoomLinkTele;

        public string BasisValueZoomLinkWide
        {
            get { return m_basisValueZoomLinkWide; }
            set
            {
                m_basisValueZoomLinkWide = value;
                NotifyChanged("BasisValueZoomLinkWide");
            }
        }
        private string m_basisValueZoomLinkWide;

        /// <summary>
        /// Only builds the XAML tree containing spOvw; the panel holds no cameras until Initialize
        /// and SetupControl are called.
        /// </summary>
        public MsuOverviewSkinDetailPanelControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// パラメータ設定コントロールを配置する
        /// </summary>
        /// <param name="cam_no">カメラ番号</param>
        private void SetOverviewParameterControl(int cam_no)
        {
            // One pass hides the selected camera's row and makes every other row visible again, so
            // a row hidden for an earlier selection reappears when the selection moves.
            int idx = -1;
            for (int i = 0; i < spOvw.Children.Count; i++)
            {
                var item = spOvw.Children[i] as IOverviewCtrl;
                if (item != null)
                {
                    if (item.CameraNo == cam_no)
                    {
                        if (item.Visible)
                        {
                            item.Visible = false;
                            // idx is set only when the row was still visible. If it is already
                            // hidden because the editor already sits there, idx stays -1 and the
                            // editor is not moved again.
                            idx = i + 1;
                        }
                    }
                    else
                    {
                        if (!item.Visible)
                        {
                            item.Visible = true;
                        }
                    }
                }
            }
            if (idx >= 0)
            {
                // Removing the editor first shifts later children down by one, so idx is
                // decremented when the editor sat before it. Example: editor at 1 and the selected
                // row at 4 gives idx 5. After removing index 1 the row is at 3, and the editor
                // goes in at 4, right after it.
                int old_idx = spOvw.Children.IndexOf(m_ctrl);
                if (old_idx >= 0)
                {
                    if (old_idx < idx)
                    {
                        idx--;
                    }
                    spOvw.Children.RemoveAt(old_idx);
                }
                // The editor is told its camera before being inserted, so its camera number is set
                // when it enters the panel.
                m_ctrl.SetCameraNo(cam_no);
                spOvw.Children.Insert(idx, m_ctrl);
            }
        }
    }
}
