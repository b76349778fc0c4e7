/*
 * Shows one skin-detail header control per camera in a horizontal stack panel, sorted by camera
 * number. Controls live in an array where camera N sits in slot N-1. Initialize must run before
 * SetupControl, which may be called again and again: it only fills empty slots for connected
 * cameras and drops controls for disconnected ones, then re-initializes every live control.
 * Uninitialize empties the panel and releases each control. The reference and selected camera
 * numbers and the reference value text raise PropertyChanged, so bound views update.
 */
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using Telririx.Msupc1;
using Telririx.Common.OverviewIF;
using Telririx.Common.CnaClassLibrary;
using System.Collections.Generic;
using System.Linq;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// SkinDetail表示ヘッダークラス
    /// </summary>
    public partial class MsuOverviewSkinDetailHeaderPanelControl : UserControl,
        INotifyPropertyChanged, IOverviewPanel
    {
        /// <summary>
        /// プロパティ変更時に発生するイベント
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// プロパティ変更通知
        /// </summary>
        /// <param name="property">プロパティ名</param>
        private void NotifyChanged(string property)
        {
            // With no subscribers the event is null and nothing is raised.
            if (PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }

        /// <summary>
        /// OverviewID 取り出し
        /// </summary>
        /// <value>概観パネル固有OverviewID</value>
        /// <returns>OverviewID</returns>
        public OverviewId PanelId {
            get { return OverviewId.PI_OVERVIEW_SKIN_DETAIL; }
        }

        /// <summary>
        /// スキャン指令 取り出し
        /// </summary>
        /// <value>概観パネル固有スキャン指令</value>
        /// <returns>スキャン指令</returns>
        public CommandId[] ScanCommands {
            get { return m_scan_commands; }
        }

        /// <summary>
        /// 元画面カメラ番号 セット、取り出し
        /// </summary>
        /// <value>元画面カメラ番号</value>
        /// <returns>元画面カメラ番号</returns>
        public int BasisCameraNo { 
            set {
                m_basisCameraNo = value;
                NotifyChanged("BasisCameraNo");
            }
            get { return m_basisCameraNo; } 
        }

        /// <summary>
        /// 選択カメラ番号 セット、取り出し
        /// </summary>
        /// <value>選択カメラ番号</value>
        /// <returns>選択カメラ番号</returns>
        public int SelectCameraNo { 
            set {
                m_selectCameraNo = value;
                NotifyChanged("SelectCameraNo");
            }
            get { return m_selectCameraNo;}
        }


        /// <summary>
        /// 初期化状態の確認
        /// </summary>
        /// <value>初期化状態</value>
        /// <returns>初期化状態確認結果</returns>
        public bool IsInitializedPanel { get; internal set; }

        /// <summary>
        /// コンスタラクタ
        /// </summary>
        public MsuOverviewSkinDetailHeaderPanelControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// パネル初期化処理
        /// </summary>
        /// <param name="cna">リモート操作クラスインスタンス</param>
        public void Initialize (Cnalib cna, ClickDelegate clicked)
        {
            // Repeated calls are ignored, so the slot array keeps the camera count from the first
            // call until Uninitialize and Initialize run again.
            if (!IsInitializedPanel) {
                m_cna = cna;
                m_clicked = clicked;
                m_controls = new IOverviewCtrl[m_cna.CameraCount];
                IsInitializedPanel = true;
            }
        }

        /// <summary>
        /// パネル終了処理
        /// </summary>
        public void Uninitialize() {
            if (IsInitializedPanel) {
                m_cna = null;
                m_clicked = null;
                // Children are removed from the panel before each control is uninitialized, so
                // nothing released stays on screen.
                spOvw.Children.Clear();
                if (m_controls != null) {
                    foreach (IOverviewCtrl ctrl in m_controls) {
                        if (ctrl != null) {
                            ctrl.Uninitialize();
                        }
                    }
                    m_controls = null;
                }
                IsInitializedPanel = false;
            }
        }

        /// <summary>
        /// スキンディテール表示コントロール生成
        /// </summary>
        public void SetupControl()
        {
            // Before Initialize both m_cna and m_controls are null, so the method does nothing.
            if ( !IsInitializedPanel ) {
                return;
            }

            App app = (App)Application.Current;

            // Slots are zero-based but the camera values are read by camera number. For example, i
            // = 0 gives camera_no = 1, which reads CnaValueArray[1] and fills m_controls[0].
            for (int i = 0 ; i < m_cna.CameraCount ; i++) {
                int camera_no = i + 1 ;
                if ( m_cna.CnaValueArray[camera_no].Connect ) {
                    // カメラが接続されている
                    if ( !app.OverviewSelect ) {
                        //-- オートスキャンカメラ時
                        if ( m_controls[i] == null ) {
                            //-- Controlが表示されていない場合
                            IOverviewCtrl tempCtrl = new MsuOverviewSkinDetailHeaderControl();
                            m_controls[i] = tempCtrl;
                            m_controls[i].CameraNo = camera_no;
                            m_controls[i].SetClickCallback(m_clicked);

                            //-- 追加順は映像接続インデックス昇順にすること
                            InsertControl(tempCtrl);
                        }
                    }
                    else {
                        //-- ユーザーカメラセレクト時
                        if ( m_controls[i] == null ) {
                            //-- Controlが表示されていない場合
                            if ( app.OverviewCameraVisiblity[i].m_visible ) {
                                IOverviewCtrl tempCtrl = new MsuOverviewSkinDetailHeaderControl();
                            m_controls[i] = tempCtrl;
                                m_controls[i].CameraNo = camera_no;
                                m_controls[i].SetClickCallback(m_clicked);

                                //-- 追加順は映像接続インデックス昇順にすること
                                InsertControl(tempCtrl);
                            }
                        }
                    }

                }
                else {
                    // カメラが接続されていない
                    if ( m_controls[i] != null ) {
                        // Controlが表示されている場合
                        spOvw.Children.Remove((UIElement)m_controls[i]);
                        // Clearing the slot means a camera that reconnects gets a new control, not
                        // the released one.
                        m_controls[i].Uninitialize();
                        m_controls[i] = null;
                    }
                }
            }

            // 表示コントロールを初期化
            foreach ( IOverviewCtrl control in m_controls ) {
                // Every live control is initialized on each call, including controls created by
                // earlier calls. Each one receives the remote-operation instance and this panel.
                if ( control != null ) {
                    control.Initialize(m_cna, this);
                }
            }
        }

        /// <summary>
        /// Keeps the panel ordered by camera number by inserting before the first child with a
        /// higher number, or appending if there is none. For example, with children 1, 3 and 5,
        /// adding 4 stops at index 2 and gives 1, 3, 4, 5. Children that are not IOverviewCtrl are
        /// skipped during the search.
        /// </summary>
        private void InsertControl( IOverviewCtrl ctrl )
        {
            bool IsInserted = false;
            for (int i = 0;i < spOvw.Children.Count;i++) {
                IOverviewCtrl tmpCtrl = spOvw.Children[i] as IOverviewCtrl;
                if(tmpCtrl != null) {
                    if(tmpCtrl.CameraNo > ctrl.CameraNo) {
                        spOvw.Children.Insert(i, (UIElement)ctrl);
                        IsInserted = true;
                        break;
                    }
                }
            }
            if (!IsInserted) {
                spOvw.Children.Add((UIElement)ctrl);
            }
        }

        /// <summary>
        /// パネルのControlを取得
        /// </summary>
        /// <param name="cam_no">カメラ番号</param>
        /// <returns> IOverviewCtrlインスタンス </returns>
        public IOverviewCtrl GetControl(int cam_no) {
            // A camera number must be in 1..96 and also fit the slot array, or null is returned.
            // For example, cam_no 5 with four slots gives index 4, which is not below 4, so the
            // result is null. An empty slot also returns null.
            if ((1 <= cam_no) && (cam_no <= (int)SettingLimit.SL_MAX_CAMERA_COUNT)) {
                if ((cam_no - 1) < m_controls.Count())
                {
                    return m_controls[cam_no - 1];
                } else {
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// パネルが保有する情報のエクスポート用の文字列を取得
        /// </summary>
        /// <returns>エクスポート用の文字列</returns>
        public string[] GetExportOverviewData() {
            return null;
        }

        // 基準値表示文字列
        /// <summary>
        /// 基準値表示文字列 セット、取り出し用プロパティ
        /// </summary>
        public string BasisValueSkinDetail {
            set {
                m_basisValueSkinDetail = value;
                NotifyChanged("BasisValueSkinDetail");
            }
            get { return m_basisValueSkinDetail; }
        }

        // フィールド
        IOverviewCtrl[] m_controls;
        /// <summary>
        /// This panel asks for a single scan command, the skin-detail one.
        /// </summary>
        CommandId[] m_scan_commands = {
            CommandId.CMDID_CHUFUNC03,
        };
        Cnalib m_cna;
        /// <summary>
        /// Both camera numbers stay -1 until a caller sets them.
        /// </summary>
        int m_basisCameraNo = -1;
        int m_selectCameraNo = -1;
        ClickDelegate m_clicked;
        string m_basisValueSkinDetail;
    }
}
