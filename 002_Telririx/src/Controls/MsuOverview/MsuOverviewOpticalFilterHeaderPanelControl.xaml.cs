/*
 * Shows one optical filter header per camera in a horizontal row, ordered by camera number.
 * Initialize must run first: it stores the CNA data and click callback and sizes a slot array to
 * the camera count, one slot per camera. Until then, SetupControl does nothing. Each SetupControl
 * call adds a header for each newly connected camera, or only for visible cameras in selection
 * mode, removes headers for disconnected cameras, and then re-initializes every live header.
 * Uninitialize empties the row and releases every header.
 */
namespace Telririx.Controls.MsuOverview
{
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.ComponentModel;
    using System.Collections.Generic;

    using Telririx.Common.OverviewIF;
    using Telririx.Common.CnaClassLibrary;


    /// <summary>
    /// MsuOverviewOpticalFilterHeaderPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuOverviewOpticalFilterHeaderPanelControl : UserControl, INotifyPropertyChanged, IOverviewPanel
    {
        #region INotifyPropertyChanged メンバ

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged for the named property and does nothing when no handler is
        /// attached.
        /// </summary>
        private void NotifyChanged(string property)
        {
            if (PropertyChanged != null) { PropertyChanged(this, new PropertyChangedEventArgs(property)); }
        }
        #endregion

        /// <summary>
        /// 本パネル識別子
        /// </summary>
        public OverviewId PanelId { get { return OverviewId.PI_OVERVIEW_OPTICAL_FILTER; } }

        /// <summary>
        /// 起動時再取得コマンド
        /// </summary>
        public CommandId[] ScanCommands { get { return m_scan_commands; } }

        /// <summary>
        /// カメラ毎のOverviewコントロール
        /// </summary>
        private IOverviewCtrl[] m_controls;

        /// <summary>
        /// CNAデータ
        /// </summary>
        private Cnalib m_cna;

        /// <summary>
        /// clickイベント処理メソッド
        /// </summary>
        private ClickDelegate m_clicked;

        /// <summary>
        /// 起動時再取得コマンド
        /// </summary>
        private CommandId[] m_scan_commands =
        {
            CommandId.CMDID_FILTERND,
            CommandId.CMDID_FILTERCC,
        };

        /// <summary>
        /// ヘッダ枠色 代替カメラ時に使用する
        /// </summary>
        public int BasisCameraNo { get { return m_basisCameraNo; } set { m_basisCameraNo = value; NotifyChanged("BasisCameraNo"); } }
        private int m_basisCameraNo = -1;

        /// <summary>
        /// ヘッダ枠色 撮影中の被写体
        /// 撮影対象被写体
        /// </summary>
        public int SelectCameraNo { get { return m_selectCameraNo; } set { m_selectCameraNo = value; NotifyChanged("SelectCameraNo"); } }
        private int m_selectCameraNo = -1;

        /// <summary>
        /// 本パネルの初期化が完了している時true
        /// </summary>
        public bool IsInitializedPanel { get; internal set; }

        public MsuOverviewOpticalFilterHeaderPanelControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 本パネルの生成、メンバ変数の初期化を行う
        /// </summary>
        /// <param name="cna">CNAデータへのリファレンス</param>
        /// <param name="clicked">clickイベント発生時に呼び出されるメソッド</param>
        public void Initialize(Cnalib cna, ClickDelegate clicked)
        {
            // Later calls are ignored until Uninitialize runs, so the first CNA data, the first
            // callback and the array length all stay fixed.
            if (!IsInitializedPanel) {
                m_cna = cna;
                m_clicked = clicked;
                // Slot index is the camera number minus one; camera 3 is held at index 2.
                m_controls = new IOverviewCtrl[m_cna.CameraCount];
                IsInitializedPanel = true;
            }
        }

        /// <summary>
        /// 本パネルの終端化処理
        /// </summary>
        public void Uninitialize()
        {
            if (IsInitializedPanel) {
                m_cna = null;
                m_clicked = null;
                // The row is emptied first, so each header is already detached when it is
                // uninitialized below.
                this.spOvw.Children.Clear();
                if (m_controls != null) {
                    foreach (var control in m_controls)
                    {
                        if (control != null) control.Uninitialize();
                    }
                    m_controls = null;
                }
                IsInitializedPanel = false;
            }
        }

        /// <summary>
        /// 表示対象カメラが変更になった時に呼ばれ
        /// 表示要素の追加/削除を行う
        /// </summary>
        public void SetupControl()
        {
            // Before Initialize, m_cna and m_controls are null, so this guard keeps the loop from
            // running.
            if (IsInitializedPanel) {
                Telririx.Msupc1.App app = (Telririx.Msupc1.App)System.Windows.Application.Current;

                for (int ii = 0; ii < m_cna.CameraCount; ii++)
                {
                    // CnaValueArray is indexed by camera number starting at 1, not by slot index.
                    int camera_no = ii + 1;
                    if (m_cna.CnaValueArray[camera_no].Connect) {
                        // 通常表示状態
                        if (!app.OverviewSelect) {
                            // A header that already exists is kept, so repeated calls never add a
                            // duplicate to the row.
                            if (m_controls[ii] == null) {
                                IOverviewCtrl control = new MsuOverviewOpticalFilterHeaderControl();
                                m_controls[ii] = control;   // Overviewコントロール作成/初期化
                                m_controls[ii].CameraNo = camera_no;
                                m_controls[ii].SetClickCallback(m_clicked); // Overview click callback登録
                                InsertControl(control); // 子要素として連結
                            }
                        // カメラ選択使用時
                        } else {
                            // In selection mode, only cameras flagged visible get a new header;
                            // this branch never removes an existing header.
                            if (m_controls[ii] == null && app.OverviewCameraVisiblity[ii].m_visible) {
                                IOverviewCtrl control = new MsuOverviewOpticalFilterHeaderControl();
                                m_controls[ii] = control;   // Overviewコントロール作成/初期化
                                m_controls[ii].CameraNo = camera_no;
                                m_controls[ii].SetClickCallback(m_clicked); // Overview click callback登録
                                InsertControl(control); // 子要素として連結
                            }
                        }
                    } else {
                        // カメラ登録解除
                        if (m_controls[ii] != null) {
                            spOvw.Children.Remove((UIElement)m_controls[ii]);
                            m_controls[ii].Uninitialize();
                            m_controls[ii] = null;
                        }
                    }
                }
                // サイズ再設定コールバック
                foreach (IOverviewCtrl control in m_controls)
                {
                    // Every live header is initialized again on each call, including headers built
                    // in earlier calls.
                    if (control != null) control.Initialize(m_cna, this);
                }
            }
        }

        /// <summary>
        /// 子要素の登録
        /// </summary>
        /// <param name="ctrl">登録要素</param>
        private void InsertControl(IOverviewCtrl ctrl)
        {
            // Keeps the row in ascending camera order: with headers 1, 2, 5 and a new header 3,
            // the scan stops at 5 (index 2) and inserts there, giving 1, 2, 3, 5.
            bool inserted = false;
            for (int ii = 0; ii < this.spOvw.Children.Count; ii++)
            {
                // 自身より大きいカメラ番号が登録されてたらそこに挿入
                IOverviewCtrl child = this.spOvw.Children[ii] as IOverviewCtrl;
                // Children that are not IOverviewCtrl are skipped and never stop the scan.
                if (child != null && child.CameraNo > ctrl.CameraNo) {
                    spOvw.Children.Insert(ii, (UIElement)ctrl);
                    inserted = true;
                    break;
                }
            }
            // 挿入位置がなかったら末尾に追加
            if (!inserted) {
                // Reached when no higher camera number exists, including when the row is empty.
                this.spOvw.Children.Add((UIElement)ctrl);
            }
        }

        /// <summary>
        /// カメラ番号に対応するコントロールを返却
        /// 生成前にはnull
        /// </summary>
        /// <param name="cam_no">コントロール要求カメラ番号</param>
        /// <returns>生成済のコントロール</returns>
        public IOverviewCtrl GetControl(int cam_no)
        {
            // The number must be 1 to 96 and fit the array. With 3 cameras, cam_no 4 fails the
            // check (3 > 3 is false) and returns null. An empty slot also returns null.
            if (1 <= cam_no && cam_no <= (int)SettingLimit.SL_MAX_CAMERA_COUNT && m_controls.Count() > cam_no - 1) {
                return m_controls[cam_no - 1];
            }
            return null;
        }

        /// <summary>
        /// ヘッダ部のエクスポートデータを返す
        /// </summary>
        /// <returns></returns>
        public string[] GetExportOverviewData()
        {
            // Always returns null.
            return null;
        }

        /// <summary>
        /// 基準フィルタ： ND
        /// </summary>
        public string BasisValueFilter { get { return m_basisValueFilter; } set { m_basisValueFilter = value; NotifyChanged("BasisValueFilter"); } }
        private string m_basisValueFilter;
    }
}
