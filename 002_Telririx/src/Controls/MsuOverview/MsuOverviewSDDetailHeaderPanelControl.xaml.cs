/*
 * Keeps a horizontal row of per-camera SD detail header controls, one slot per camera that the CNA
 * instance reports, and always orders the shown controls by ascending camera number. Initialize
 * stores the CNA instance and click handler and sizes the slot array. It must run first, because
 * SetupControl and Uninitialize return at once on a panel that is not initialized. SetupControl
 * creates controls for connected cameras (all of them, or only those the application marks visible
 * when its overview selection is on), drops controls of disconnected cameras, and initializes
 * every live control with the CNA instance and this panel. Uninitialize tears everything down so
 * Initialize can run again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telririx.Common.OverviewIF;
using Telririx.Common.CnaClassLibrary;
using Telririx.Msupc1;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// MsuOverviewSDDetailHeaderPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuOverviewSDDetailHeaderPanelControl : UserControl, INotifyPropertyChanged, IOverviewPanel
    {
        /// <summary>
        /// カメラ部品配列
        /// </summary>
        private IOverviewCtrl[] m_controls;

        /// <summary>
        /// ＣＮＡインスタンス
        /// </summary>
        private Cnalib m_cna;

        /// <summary>
        /// クリックハンドラ
        /// </summary>
        private ClickDelegate m_clicked;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MsuOverviewSDDetailHeaderPanelControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// プロパティ変更通知ハンドラ
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = null;

        /// <summary>
        /// プロパティ変更を通知する
        /// </summary>
        /// <param name="property">プロパティ名</param>
        private void NotifyChanged(string property)
        {
            // Raising the event with no subscribers would throw, so it is fired only when a
            // handler is attached.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(property));
        }

        /// <summary>
        /// パネルＩＤを取得する
        /// </summary>
        public OverviewId PanelId
        {
            get { return OverviewId.PI_OVERVIEW_SD_DETAIL; }
        }

        /// <summary>
        /// スキャンコマンド
        /// </summary>
        private CommandId[] m_scan_commands = { CommandId.CMDID_CCUSDFUNC02 };

        /// <summary>
        /// スキャンコマンド取得
        /// </summary>
        public CommandId[] ScanCommands { get { return m_scan_commands; } }

        /// <summary>
        /// 表示変化元のカメラ番号
        /// １～９６
        /// </summary>
        private int m_basisCameraNo = -1;
        /// <summary>
        /// Starts at -1, outside the 1-96 camera range, and the setter notifies on every
        /// assignment, even when the value is unchanged.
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

        /// <summary>
        /// このパネルが現在選択しているカメラ番号
        /// １～９６
        /// </summary>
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

        /// <summary>
        /// 初期化済みフラグ
        /// </summary>
        public bool IsInitializedPanel { get; internal set; }

        /// <summary>
        /// 初期化を行う
        /// </summary>
        /// <param name="cna">ＣＮＡインスタンス</param>
        /// <param name="clicked">クリックハンドラ</param>
        public void Initialize(Cnalib cna, ClickDelegate clicked)
        {
            // A repeated call is ignored, so the CNA instance and handler from the first call stay
            // in effect until Uninitialize.
            if (IsInitializedPanel)
                return;

            // The slot array below is sized from this instance's CameraCount, and SetupControl
            // walks it with the same bound, so slot iX always belongs to camera iX + 1.
            m_cna = cna;
            m_clicked = clicked;

            // 部品配列の初期化　カメラの台数分確保しておく
            m_controls = new IOverviewCtrl[m_cna.CameraCount];

            IsInitializedPanel = true;
        }

        /// <summary>
        /// 終了処理を行う
        /// </summary>
        public void Uninitialize()
        {
            if (!IsInitializedPanel) return;

            m_cna = null;
            m_clicked = null;

            // Children are detached from the stack panel first, then each control is uninitialized
            // and the array is released; resetting the flag afterwards lets Initialize run again.
            spOvw.Children.Clear();

            if (m_controls != null)
            {
                foreach (var ctrl in m_controls)
                {
                    if (ctrl != null) ctrl.Uninitialize();
                }
                m_controls = null;
            }

            IsInitializedPanel = false;
        }

        /// <summary>
        /// コントロールをカメラ有無にあわせて設定する
        /// </summary>
        public void SetupControl()
        {
            if (!IsInitializedPanel) return;

            // アプリケーションにカメラ表示状態をアクセスする
            App app = Application.Current as App;

            // カメラＣＯＮＴをカメラ数分チェックする
            for (int iX = 0; iX < m_cna.CameraCount; iX++)
            {
                // Camera number and slot index differ by one: for iX = 0 the camera is number 1,
                // and CnaValueArray is read with the camera number while m_controls uses iX.
                int cam_no = iX + 1;

                if (m_cna.CnaValueArray[cam_no].Connect != false) // 設置している場合
                {
                    // アプリケーションのカメラ選択が無効状態の場合：全てのカメラが表示される
                    if (app.OverviewSelect == false)
                    {
                        // An existing control is kept as it is, so calling SetupControl again
                        // never creates duplicates.
                        if (m_controls[iX] == null)
                        {
                            IOverviewCtrl ctrl = new MsuOverviewSDDetailHeaderControl();

                            m_controls[iX] = ctrl;
                            m_controls[iX].CameraNo = cam_no;
                            m_controls[iX].SetClickCallback(m_clicked);
                            // スタックパネルに追加
                            InsertControl(ctrl);
                        }
                    }
                    else // 選択されているカメラのみ表示する場合
                    {
                        // 選択されているカメラの場合
                        if (m_controls[iX] == null && app.OverviewCameraVisiblity[iX].m_visible)
                        {
                            // In selection mode a control is created only for a camera marked
                            // visible; a control created earlier is not removed here when its
                            // camera is later deselected, only when the camera disconnects.
                            IOverviewCtrl ctrl = new MsuOverviewSDDetailHeaderControl();

                            // そのカメラのコントロールを作って初期化し、スタックパネルに追加する
                            m_controls[iX] = ctrl;
                            m_controls[iX].CameraNo = cam_no;
                            m_controls[iX].SetClickCallback(m_clicked);
                            // スタックパネルに追加
                            InsertControl(ctrl);
                        }
                    }
                }
                else // カメラを設置していない場合
                {
                    // すでにカメラが作成されていたら削除する
                    if (m_controls[iX] != null)
                    {
                        // Detaching the control, uninitializing it and clearing its slot means a
                        // later reconnection creates a fresh control.
                        spOvw.Children.Remove((UIElement)m_controls[iX]);

                        m_controls[iX].Uninitialize();
                        m_controls[iX] = null;
                    }
                }
            }

            // This runs on every call, so controls kept from earlier calls are initialized again
            // along with new ones, and this panel is passed to each.
            foreach (IOverviewCtrl ctrl in m_controls)
            {
                if (ctrl != null)
                    ctrl.Initialize(m_cna, this);
            }
        }

        /// <summary>
        /// Inserts before the first child with a larger camera number, or appends if there is none,
        /// and skips children that are not IOverviewCtrl. Example: with cameras 1, 3 and 5 shown,
        /// camera 4 goes in at index 2, before camera 5.
        /// </summary>
        void InsertControl(IOverviewCtrl ctrl)
        {
            bool inserted = false;
            for (int iOvwIdx = 0; iOvwIdx < spOvw.Children.Count; ++iOvwIdx)
            {
                IOverviewCtrl elem = spOvw.Children[iOvwIdx] as IOverviewCtrl;
                if (elem != null && elem.CameraNo > ctrl.CameraNo)
                {
                    spOvw.Children.Insert(iOvwIdx, (UIElement)ctrl);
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
        /// 所定の番号のカメラコントロールを取得する
        /// </summary>
        /// <param name="cam_no">カメラ番号</param>
        /// <returns>対象のカメラ部品(IOverviewCtrl)</returns>
        public IOverviewCtrl GetControl(int cam_no)
        {
            // Returns the slot only for numbers 1-96 that also fall inside the array. For example,
            // with 16 cameras, camera 17 gives null, and so does a valid number whose camera has
            // no control.
            if (1 <= cam_no && cam_no <= (int)SettingLimit.SL_MAX_CAMERA_COUNT && (cam_no - 1) < m_controls.Count())
                return m_controls[cam_no - 1];
            else
                return null;
        }

        /// <summary>
        /// エクスポートデータを取得する
        /// </summary>
        /// <returns>文字配列</returns>
        public string[] GetExportOverviewData()
        {
            // Always returns null, so this panel provides no export data.
            return null;
        }

        /// <summary>
        /// 表示変化元のSD detail On/Off
        /// </summary>
        private string m_basisValueSdDetailOnOff = null;
        /// <summary>
        /// Like the camera number properties, this notifies on every assignment; the value is null
        /// until it is first set.
        /// </summary>
        public string BasisValueSdDetailOnOff
        {
            get { return m_basisValueSdDetailOnOff; }
            set
            {
                m_basisValueSdDetailOnOff = value;
                NotifyChanged("BasisValueSdDetailOnOff");
            }
        }
    }
}
