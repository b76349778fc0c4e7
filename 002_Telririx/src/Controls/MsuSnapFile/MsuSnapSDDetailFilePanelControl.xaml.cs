/*
 * Shows the stored SD detail settings of one or more cameras as a row of detail-file controls, one
 * per camera, built from a snap group file. Initialize must run before SniValue is set, because
 * the camera count and CNS mode it records decide how many slots SetSnapGroupFile creates and how
 * it matches files to them. The shared m_controls array is what GetControl, SetBasis, CheckVariant
 * and GetExportSnapData all index into, and it is null while no file is set. SetBasis and
 * CheckVariant are blocking loops that sleep between blink steps and stop on cancellation of the
 * given BackgroundWorker.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using Telririx.Common.CameraFile;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MiniSnapIF;

namespace Telririx.Controls.MsuSnapFile {

    public partial class MsuSnapSDDetailFilePanelControl : UserControl, INotifyPropertyChanged, IMiniSnapPanel {

        // 各項目のコマンドID
        private CommandId[] m_scan_commands = {
            CommandId.CMDID_SDDETAILLEVEL,
            CommandId.CMDID_SDDETAILLIMITER,
            CommandId.CMDID_SDDETAILWLIMITER,
            CommandId.CMDID_SDDETAILBLIMITER,
            CommandId.CMDID_SDDETAILCRISPENING,
            CommandId.CMDID_SDDETAILLEVELDEPEND,
            CommandId.CMDID_SDDETAILHVRATIO,
            CommandId.CMDID_SDDETAILHFREQUENCY,
            CommandId.CMDID_SDDETAILCOMB,
            CommandId.CMDID_CCUSDFUNC02
        };

        /// <summary>
        /// One slot per camera in CNS mode, where slot i holds camera number i + 1, or a single
        /// slot otherwise; a slot stays null when no snap file matched that camera.
        /// </summary>
        IMiniSnap[] m_controls;

        // CNS接続形態
        CnsConnectionSetting m_cns_mode;

        // 当該機種のカメラの台数
        int m_cam_count;

        #region Attributes

        // スナップファイル情報
        SnapGroupFile m_sniValue;

        // 基準の項番
        int m_basisIndex = -1;

        // パネルの初期化がされたら true
        bool m_isInitializedPanel = false;

        // プロパティ変更通知イベント
        public event PropertyChangedEventHandler PropertyChanged;

        // プロパティの変更を通知する
        private void NotifyChanged(string property) {
            if (PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MsuSnapSDDetailFilePanelControl() {
            InitializeComponent();
        }

        #region IMiniSnapPanel メンバ

        /// <summary>
        /// パネルID
        /// </summary>
        public MiniSnapId PanelId {
            get { return MiniSnapId.PI_SNAP_SD_DETAIL; }
        }

        /// <summary>
        /// パネル内のControlから取得したいスキャンデータに対応するコマンドID
        /// </summary>
        /// <remarks>
        /// このControl(パネル)から取得したいスキャンデータに対応するコマンドIDを指定
        /// </remarks>
        public CommandId[] ScanCommands {
            get { return m_scan_commands; }
        }

        /// <summary>
        /// スナップファイル情報のデータセット用プロパティ
        /// </summary>
        public SnapGroupFile SniValue {
            get { return m_sniValue; }
            // Setting this rebuilds the child controls at once, so Initialize has to be called
            // first or the default camera count of zero and default mode are used.
            set { m_sniValue = value; SetSnapGroupFile(value); }
        }

        /// <summary>
        /// 基準の項番
        /// </summary>
        public int BasisIndex {
            get { return m_basisIndex; }
            // Only stores the index; SetBasis compares against it to find the previous basis
            // control and updates it after blinking.
            set { m_basisIndex = value; }
        }

        /// <summary>
        /// 初期化済みフラグ
        /// </summary>
        public bool IsInitializedPanel {
            get { return m_isInitializedPanel; }
        }

        #endregion

        #region 初期化処理

        /// <summary>
        /// パネルの初期化
        /// </summary>
        /// <param name="cam_count">カメラ台数</param>
        /// <param name="cns_mode">CNS接続形態</param>
        public void Initialize(int cam_count, CnsConnectionSetting cns_mode) {
            // Only the first call takes effect; later calls with a different camera count or mode
            // are ignored for the life of the panel.
            if (!m_isInitializedPanel) {
                m_cam_count = cam_count;
                m_cns_mode = cns_mode;

                m_isInitializedPanel = true;
            }
        }

        #endregion

        #region IMiniSnapPanel メンバ

        /// <summary>
        /// パネル内のControlを取得
        /// </summary>
        /// <param name="index">パネル内の項番</param>
        /// <returns>パネル内のControl</returns>
        /// <remarks>
        /// indexで指定したControlが存在しない時は
        /// Nullを返す
        /// </remarks>
        public IMiniSnap GetControl(int index) {
            // Count(p => true) equals the array length here, so this is an ordinary bounds check;
            // empty slots also return null.
            if ((m_controls != null) &&
                (0 <= index) && (index < m_controls.Count(p => true)) &&
                (m_controls[index] != null)
                ) {
                return m_controls[index];
            }
            else {
                return null;
            }
        }

        /// <summary>
        /// パネル内Controlのスキャンデータ設定
        /// </summary>
        /// <param name="sni">スナップグループ情報</param>
        /// <remarks>
        /// 各コントロールへスキャンデータ設定
        /// </remarks>
        public void SetSnapGroupFile(SnapGroupFile sni) {
            // 未設定なら終了
            if (sni == null) {
                // A null file clears both the slot array and the displayed children, so later
                // GetControl calls return null.
                m_controls = null;
                spSnapFile.Children.Clear();
                return;
            }

            // CNS接続の機種であれば、動的にControlを生成
            if (m_cns_mode == CnsConnectionSetting.CNS_MCS) {
                // コントロール再作成
                m_controls = new IMiniSnap[m_cam_count];

                // 各コントロールへ内部変数設定
                int ctl_no = 0;
                int cnt = 0;
                // ctl_no walks SnapFiles in order and advances only when its camera number equals
                // i + 1, so files must be sorted by ascending camera number. A file whose number
                // is never reached, or is out of order, stops every file after it from being
                // placed.
                for (int i = 0; i < m_controls.Count(p => true); i++) {
                    if ((sni.SnapFiles != null) &&
                        (ctl_no < sni.SnapFiles.Count(p => true)) &&
                        (sni.SnapFiles[ctl_no] != null) &&
                        (sni.SnapFiles[ctl_no].m_header.m_camNo == i + 1)
                        ) {
                        // コントロール生成
                        MsuSnapSDDetailFileControl control = new MsuSnapSDDetailFileControl();
                        control.Index = i;
                        control.Visibility = Visibility.Visible;
                        control.SnfValue = sni.SnapFiles[ctl_no];
                        // cnt counts cameras skipped since the last placed control. With three
                        // cameras and files for cameras 1 and 3: i = 0 places camera 1, i = 1
                        // raises cnt to 1, and i = 2 places camera 3 with Left = Width × 1,
                        // leaving a gap where camera 2 would be.
                        if (cnt != 0) {
                            control.Margin = new Thickness {
                                Left = control.Width * cnt
                            };
                        }
                        m_controls[i] = control;

                        // メインSPに追加
                        spSnapFile.Children.Add(control);

                        ctl_no++;
                        cnt = 0;
                    }
                    else {
                        cnt++;
                    }
                }
            }
            // 従来の機種であれば、カメラ1個固定でControlを生成
            else {
                // コントロール単数作成
                m_controls = new IMiniSnap[1];

                // The fixed single-camera path uses only the first file, and only when its camera
                // number is 0; otherwise the slot stays null and nothing is added.
                if ((sni.SnapFiles != null) &&
                    (0 < sni.SnapFiles.Count(p => true)) &&
                    (sni.SnapFiles[0] != null) &&
                    (sni.SnapFiles[0].m_header.m_camNo == 0)
                    ) {
                    // コントロール生成
                    MsuSnapSDDetailFileControl control = new MsuSnapSDDetailFileControl();
                    control.Index = 0;
                    control.Visibility = Visibility.Visible;
                    control.SnfValue = sni.SnapFiles[0];
                    m_controls[0] = control;

                    // メインSPに追加
                    spSnapFile.Children.Add(control);
                }
            }
        }

        /// <summary>
        /// パネル内の基準スキャンデータ設定
        /// </summary>
        /// <param name="index">パネル内の項番</param>
        /// <param name="bw">バックグラウンドワーカー</param>
        /// <param name="interval">ボタン点滅間隔(ミリ秒)</param>
        public void SetBasis(int index, BackgroundWorker bw, int interval) {
            // Nothing happens if the basis is unchanged. Both index and BasisIndex are used to
            // index m_controls without a range check, so they must be -1 or a valid slot of a
            // built panel.
            if (index != BasisIndex) {
                IMiniSnap prevControl = null;
                if (BasisIndex >= 0) {
                    prevControl = m_controls[BasisIndex];
                }
                IMiniSnap nextControl = null;
                if (index >= 0) {
                    nextControl = m_controls[index];
                }

                int cnt = 0;
                // Each round passes the round number to both controls, the old basis with false
                // and the new one with true; the loop ends once either reports false or
                // cancellation is requested. Round 0 is the first call.
                while (true) {
                    // バックグラウンド処理のキャンセル
                    if ((bw != null) && (bw.CancellationPending)) {
                        break;
                    }
                    bool b1 = true;
                    bool b2 = true;

                    if (prevControl != null) {
                        // ボタン点滅(1回目は常時表示)
                        b1 = prevControl.SetBasis(false, cnt);
                    }
                    if (nextControl != null) {
                        // ボタン点滅(1回目は常時表示)
                        b2 = nextControl.SetBasis(true, cnt);
                    }

                    // 終了チェック
                    if ((bw != null && bw.CancellationPending) || !b1 || !b2) {
                        break;
                    }

                    // ボタン点滅間隔
                    Thread.Sleep(interval);

                    cnt++;
                }

                // The new basis is recorded even when the loop ended through cancellation.
                BasisIndex = index;
            }
        }

        /// <summary>
        /// 実運用中のデータであるか確認
        /// </summary>
        /// <param name="index">パネル内の項番</param>
        /// <param name="bw">バックグラウンドワーカー</param>
        /// <param name="interval">ボタン点滅間隔(ミリ秒)</param>
        public void CheckVariant(int index, BackgroundWorker bw, int interval) {
            // An out-of-range index leaves checkedControl null, and the loop still runs, passing
            // null to every control.
            IMiniSnap checkedControl = null;
            if (m_controls != null) {
                if ((0 <= index) && (index < m_controls.Length)) {
                    checkedControl = m_controls[index];
                }

                int cnt = 0;
                while (true) {
                    // バックグラウンド処理のキャンセル
                    if ((bw != null) && (bw.CancellationPending)) {
                        break;
                    }
                    bool b = false;

                    // Every non-null control is checked against checkedControl in each round, with
                    // a sleep after each one, so a round lasts about interval × the number of
                    // placed controls.
                    foreach (IMiniSnap control in m_controls) {
                        // バックグラウンド処理のキャンセル
                        if ((bw != null) && (bw.CancellationPending)) {
                            // This leaves only the inner loop; the check after it then ends the
                            // outer loop.
                            break;
                        }

                        if (control != null) {
                            // ボタン点滅(1回目は常時表示)
                            b = control.CheckVariant(checkedControl, cnt);

                            // ボタン点滅間隔
                            Thread.Sleep(interval);
                        }
                    }

                    // 終了チェック
                    if ((bw != null && bw.CancellationPending) || !b) {
                        break;
                    }
                    cnt++;
                }
            }
        }

        #endregion

        /// <summary>
        /// エクスポート用スナップデータ取得
        /// </summary>
        /// <returns>スナップデータ(CSV形式)</returns>
        public string[] GetExportSnapData() {
            // Row captions in the same order as m_scan_commands and the label rows; values are
            // appended to them as further quoted columns.
            string[] exportSnap = {
                "\"SD Detail\"",
                "\"SD Detail Level\"",
                "\"SD Detail Limiter\"",
                "\"SD Detail White Limiter\"",
                "\"SD Detail Black Limiter\"",
                "\"SD Detail Crispening\"",
                "\"SD Detail Level Depend\"",
                "\"SD Detail H/V Ratio\"",
                "\"SD Detail Frequency\"",
                "\"SD Detail Detail Comb\""
            };

            // Each non-null slot adds one column to every row, and empty slots are skipped. With
            // cameras 1 and 3 placed, row 0 becomes "SD Detail" followed by camera 1's value and
            // then camera 3's, with no empty column for camera 2. m_controls must already be
            // built.
            for (int camNo = 0; camNo < m_controls.Count(p => true); camNo++) {
                if (m_controls[camNo] != null) {
                    // Every slot is filled only with MsuSnapSDDetailFileControl by
                    // SetSnapGroupFile, so this cast holds for any non-null entry.
                    MsuSnapSDDetailFileControl control =
                                (MsuSnapSDDetailFileControl)m_controls[camNo];

                    exportSnap[0] += string.Format(",\"{0}\"", control.SdDetailOn.Content);
                    exportSnap[1] += string.Format(",\"{0}\"", control.Level.Content);
                    exportSnap[2] += string.Format(",\"{0}\"", control.Limiter.Content);
                    exportSnap[3] += string.Format(",\"{0}\"", control.WLimiter.Content);
                    exportSnap[4] += string.Format(",\"{0}\"", control.BLimiter.Content);
                    exportSnap[5] += string.Format(",\"{0}\"", control.Crispening.Content);
                    exportSnap[6] += string.Format(",\"{0}\"", control.LevelDep.Content);
                    exportSnap[7] += string.Format(",\"{0}\"", control.HvRatio.Content);
                    exportSnap[8] += string.Format(",\"{0}\"", control.Frequency.Content);
                    exportSnap[9] += string.Format(",\"{0}\"", control.DtlComb.Content);
                }
            }

            return exportSnap;
        }
    }
}
