/*
 * Keeps one shutter header control per camera slot in an array indexed by camera number minus one,
 * and mirrors the created headers as children of the spOvw stack panel sorted by camera number.
 * Initialize must run first: it stores the CNA library and click callback and sizes the array from
 * the camera count. SetupControl then creates headers for connected cameras, removes those of
 * disconnected cameras, and initializes every existing header with the library and this panel.
 * Uninitialize detaches the children, uninitializes each header and drops all references.
 * GetControl reads the same array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using Telririx.Common.OverviewIF;
using Telririx.Common.CnaClassLibrary;
using Telririx.Msupc1;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// シャッタヘッダパネルのオーバビューパネル
    /// </summary>
    public partial class MsuOverviewShutterHeaderPanelControl : UserControl, INotifyPropertyChanged, IOverviewPanel
    {
        /// <summary>オーバビューコントロールの配列</summary>
        private IOverviewCtrl[] m_controls;

        /// <summary>CNAライブラリへの参照</summary>
        private Cnalib m_cna;

        /// <summary>クリック時のコールバック</summary>
        private ClickDelegate m_clicked;

        /// <summary>プロパティが変化したときに呼ばれます</summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// プロパティ変化をビュー（画面）に通知する
        /// </summary>
        /// <param name="property"></param>
        private void NotifyChanged(string property)
        {
            // The event is raised only when a handler is attached, because invoking an event with
            // no subscribers would throw a NullReferenceException.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }

        #region IOverviewPanelメンバ

        /// <summary>　
        /// パネルのIDを応答する。（PnlId）
        /// </summary>
        public OverviewId PanelId
        {
            get { return OverviewId.PI_OVERVIEW_SHUTTER; }
        }

        // スキャン待機状態で送信するコマンド配列
        CommandId[] m_scan_commands = { CommandId.CMDID_SHUTTERSELECT, CommandId.CMDID_CHUSYSTEMMODE00, CommandId.CMDID_CHUBCFORMATMODE, CommandId.CMDID_CHUMODE04 };
        /// <summary>
        /// スキャン待機状態で送信するコマンド配列を返す。
        /// </summary>
        public CommandId[] ScanCommands
        {
            // The same array instance is returned on every call, so a caller that changes an
            // element changes it for all later callers.
            get { return m_scan_commands; }
        }

        #endregion

        #region プロパティ
        /// <summary>基準カメラ番号</summary>
        int m_basisCameraNo = -1;
        /// <summary>基準カメラ番号</summary>
        public int BasisCameraNo
        {
            get { return m_basisCameraNo; }
            set 
            {
                // The notification is raised on every assignment, even when the value is
                // unchanged, so listeners hear each set.
                m_basisCameraNo = value;
                NotifyChanged("BasisCameraNo");
            }
        }

        /// <summary>選択時のカメラ番号</summary>
        int m_selectCameraNo = -1;
        /// <summary>選択時のカメラ番号</summary>
        public int SelectCameraNo
        {
            get { return m_selectCameraNo;}
            set 
            {
                m_selectCameraNo = value;
                NotifyChanged("SelectCameraNo");
            }
        }

        /// <summary>基準シャッタ値</summary>
        private string m_basisValueShutter;
        /// <summary>基準シャッタ値</summary>
        public string BasisValueShutter
        {
            get { return m_basisValueShutter; }
            set
            {
                m_basisValueShutter = value;
                NotifyChanged("BasisValueShutter");
            }
        }
        #endregion

        /// <summary>
        /// オーバビューパネル構築フラグ
        /// </summary>
        public bool IsInitializedPanel { get; internal set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MsuOverviewShutterHeaderPanelControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// オーバビューパネルの初期化を行う。
        /// 初期化完了後　IsInitializedPanel プロパティがTrueになる。
        /// </summary>
        /// <param name="cna"></param>
        /// <param name="clicked"></param>
        public void Initialize(Cnalib cna, ClickDelegate clicked)
        {
            // The guard turns a second Initialize into a no-op; the library and callback from the
            // first call are kept, and the array is not resized until Uninitialize has run.
            if (!IsInitializedPanel)
            {
                m_cna = cna;
                m_clicked = clicked;

                // オーバビューコントロールの配列メモリ確保
                m_controls = new IOverviewCtrl[m_cna.CameraCount];
                
                // 初期化完了
                IsInitializedPanel = true;
            }
        }

        /// <summary>
        /// オーバビューパネルの無効化を行う。
        /// IsInitializedPanel プロパティがFalseになる。
        /// </summary>
        public void Uninitialize()
        {
            // Without a prior Initialize nothing happens, so calling this twice is harmless.
            if (IsInitializedPanel)
            {
                // 参照の切断
                m_cna = null;
                m_clicked = null;

                // 自分の子供を切り離す。
                spOvw.Children.Clear();

                // IOverviewCtrlの無効化メソッド呼び出し
                // オーバビューコントロールの配列がNULLでない場合のみ実行
                if (m_controls != null)
                {
                    // The headers are uninitialized after being detached from spOvw; null slots
                    // for cameras that never got a header or were disconnected are skipped.
                    foreach (IOverviewCtrl ctrl in m_controls)
                    {
                        if (ctrl != null)
                        {
                            ctrl.Uninitialize();
                        }
                    }

                    // オーバビューコントロール配列メモリ開放
                    m_controls = null;
                }

                // 初期化解除完了
                IsInitializedPanel = false;
            }
        }

        /// <summary>
        /// オーバービューコントロールをセットアップする。
        /// </summary>
        public void SetupControl()
        {
            // Before Initialize the array and library are unset, so the whole setup is skipped.
            if (IsInitializedPanel)
            {
                // グローバルリソースの取得
                App app = Application.Current as App;

                // The slot index is zero-based but camera numbers start at one, so slot 0 holds
                // camera 1; CnaValueArray is read at camera_no, not at i.
                for (int i = 0; i < m_cna.CameraCount; i++)
                {
                    // カメラ番号を１度だけ計算して以下使い回し
                    int camera_no = i + 1;

                    // 通信中のカメラかどうかで処理分岐
                    if (m_cna.CnaValueArray[camera_no].Connect)
                    {
                        // 任意カメラ選択が指定されていない場合
                        if (!app.OverviewSelect)
                        {
                            // Only empty slots get a new header, so repeated SetupControl calls
                            // never add a second header for a camera already shown. In the
                            // selection branch a header that already exists is likewise kept, even
                            // when its visibility flag is off.
                            if (m_controls[i] == null)
                            {
                                // 新規生成
                                IOverviewCtrl ctrl = new MsuOverviewShutterHeaderControl();

                                // 配列へ格納
                                m_controls[i] = ctrl;

                                // カメラ番号の指定
                                m_controls[i].CameraNo = camera_no;

                                // 親の関数ポインタを引き渡し
                                m_controls[i].SetClickCallback(m_clicked);

                                // 対応表示順に従ってコントロールをspOvwに挿入する。
                                this.InsertControl(ctrl);
                            }
                        }
                        else
                        {
                            // 配列がNULLでかつビジビリティがONなら生成
                            if (m_controls[i] == null &&
                                app.OverviewCameraVisiblity[i].m_visible)
                            {
                                // 新規生成
                                IOverviewCtrl ctrl = new MsuOverviewShutterHeaderControl();

                                // 配列へ格納
                                m_controls[i] = ctrl;

                                // カメラ番号の指定
                                m_controls[i].CameraNo = camera_no;

                                // 親の関数ポインタを引き渡し
                                m_controls[i].SetClickCallback(m_clicked);

                                // 対応表示順に従ってコントロールをspOvwに挿入する。
                                this.InsertControl(ctrl);
                            }
                        }
                    }
                    // 通信中のカメラでない場合
                    else
                    {
                        // The header is removed from spOvw before it is uninitialized, and its
                        // slot is cleared so a later reconnect creates a fresh header in the
                        // branch above.
                        if (m_controls[i] != null)
                        {
                            // 子から削除
                            this.spOvw.Children.Remove(m_controls[i] as UIElement);

                            // 無効化メソッド呼び出し
                            m_controls[i].Uninitialize();

                            // NULLを設定
                            m_controls[i] = null;
                        }
                    }
                }

                // 生成済みコントロールの初期化
                foreach (IOverviewCtrl ctrl in m_controls)
                {
                    // Every existing header is initialized on each SetupControl call, including
                    // headers created by earlier calls, and each gets this panel as its owner.
                    if (ctrl != null)
                    {
                        ctrl.Initialize(m_cna, this);
                    }
                }
            }
        }
        
        /// <summary>
        /// 対応表示順に従ってコントロールをspOvwに挿入する。
        /// </summary>
        /// <param name="ctrl"></param>
        private void InsertControl(IOverviewCtrl ctrl)
        {
            // A linear scan inserts the new header before the first child whose camera number is
            // larger. For example, with children for cameras 1, 3 and 4, adding camera 2 stops at
            // index 1 and gives 1, 2, 3, 4. Children that are not IOverviewCtrl are skipped. Equal
            // numbers go after the existing child, and a number larger than all others is
            // appended.
            bool insert = false;

            // 現在オーバビューパネルに追加されているコントロール数分ループを回す
            for (int i = 0; i < this.spOvw.Children.Count; i++)
            {
                // spOvwの子をIOverviewCtrlにキャスト
                IOverviewCtrl parent = this.spOvw.Children[i] as IOverviewCtrl;

                // 親子プロパティの状態を確認しながら挿入する。
                if (parent != null && parent.CameraNo > ctrl.CameraNo)
                {
                    this.spOvw.Children.Insert(i, ctrl as UIElement);
                    insert = true;
                    break;
                }
            }

            // コントロールを挿入できていない場合は末尾に追加して終わる。
            if (!insert)
            {
                this.spOvw.Children.Add(ctrl as UIElement);
            }
        }

        /// <summary>
        /// カメラ番号に対応したオーバビューパネルを応答する。
        /// </summary>
        /// <param name="cam_no"></param>
        public IOverviewCtrl GetControl(int cam_no)
        {
            // Both bounds must hold. With a camera count of 8, cam_no 9 passes the 1 to 96 check
            // but fails the array-length check and gets null. A valid slot can still be null when
            // no header exists for that camera. The method reads m_controls, so it needs
            // Initialize to have run first.
            if (1 <= cam_no && cam_no <= (int)SettingLimit.SL_MAX_CAMERA_COUNT && cam_no - 1 < m_controls.Count())
            {
                return m_controls[cam_no - 1];
            }
            else
            {
                // カメラ # のコントロールができていない場合
                return null;
            }
        }

        /// <summary>
        /// オーバービューを配列として応答する。
        /// </summary>
        public string[] GetExportOverviewData()
        {
            // ヘッダ情報はCSV出力しない
            return null;
        }
    }
}
