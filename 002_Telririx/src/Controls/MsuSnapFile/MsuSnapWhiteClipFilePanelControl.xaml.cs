/*
 * Builds and drives a horizontal row of white clip display controls, one per camera, from a snap
 * group file. Initialize records the camera count and connection mode once, and it must run before
 * SniValue is set, because SetSnapGroupFile reads both to choose between a per-camera layout and a
 * single control. The resulting m_controls array is shared by GetControl, SetBasis, CheckVariant
 * and GetExportSnapData. Its slot index is the camera number minus one, and slots for cameras
 * without a file stay null. SetBasis and CheckVariant repeat their per-control calls with a
 * growing round counter, sleeping between rounds, until a call reports failure or the worker is
 * cancelled.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telririx.Common.MiniSnapIF;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CameraFile;
using System.ComponentModel;
using System.Threading;

namespace Telririx.Controls.MsuSnapFile
{
    /// <summary>
    /// MsuSnapWhiteClipFilePanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuSnapWhiteClipFilePanelControl : UserControl, INotifyPropertyChanged, IMiniSnapPanel
    {
        public event PropertyChangedEventHandler PropertyChanged;

        // Notifies property changes
        private void NotifyChanged(string property)
        {
            if (PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(property));
        }

        // パネルID取得
        public MiniSnapId PanelId { get { return MiniSnapId.PI_SNAP_WHITE_CLIP; } }

        // スキャンコマンド取得
        public CommandId[] ScanCommands { get { return this.m_scan_commands; } }

        private CommandId[] m_scan_commands = new CommandId[]
        {
            CommandId.CMDID_WHITECLIPMASTER,
            CommandId.CMDID_WHITECLIPR,
            CommandId.CMDID_WHITECLIPG,
            CommandId.CMDID_WHITECLIPB,
            CommandId.CMDID_CHUFUNC02,
        };

        /// <summary>
        /// Holds one slot per camera in multi mode, or a single slot otherwise; it is null until a
        /// snap file has been set, and becomes null again after a null file clears the panel.
        /// </summary>
        private IMiniSnap[] m_controls = null;

        private CnsConnectionSetting m_cns_mode;

        private int m_cam_count = 0;

        // インスタンスコンストラクタ
        public MsuSnapWhiteClipFilePanelControl()
        {
            InitializeComponent();
        }

        // SNAPファイルプロパティ
        public SnapGroupFile SniValue
        {
            get { return this.m_sniValue; }
            // Assigning rebuilds the child controls at once, so Initialize must already have run.
            set
            {
                this.m_sniValue = value;
                this.SetSnapGroupFile(value);
            }
        }
        private SnapGroupFile m_sniValue = null;

        // Basisのインデックス
        private int m_basisIndex = -1;
        /// <summary>
        /// -1 means no control is the basis; SetBasis compares against this value and does nothing
        /// when the basis is unchanged.
        /// </summary>
        public int BasisIndex
        {
            get { return this.m_basisIndex; }
            set { this.m_basisIndex = value; }
        }

        // パネルの初期化済み状態
        private bool m_isInitializedPanel = false;
        public bool IsInitializedPanel { get { return this.m_isInitializedPanel; } }

        /// <summary>
        /// パネルの初期化を行います。
        /// </summary>
        /// <param name="cam_count">カメラ台数</param>
        /// <param name="cns_mode">CnS接続の動作モード</param>
        public void Initialize(int cam_count, CnsConnectionSetting cns_mode)
        {
            // Later calls are ignored, so the camera count and mode are fixed after the first
            // call.
            if (!this.m_isInitializedPanel)
            {
                this.m_cam_count = cam_count;
                this.m_cns_mode = cns_mode;
                this.m_isInitializedPanel = true;
            }
        }

        /// <summary>
        /// インデックスのコントロールを取得します。
        /// </summary>
        /// <param name="index">camera 識別No.-1 で指定します。</param>
        /// <returns></returns>
        public IMiniSnap GetControl(int index)
        {
            if (this.m_controls != null)
            {
                // Slots of cameras that had no file are null, so callers get null for those as
                // well as for out-of-range indexes.
                if ((0 <= index && index < this.m_controls.Count()) && (this.m_controls[index] != null))
                {
                    return this.m_controls[index];
                }
            }
            return null;
        }

        /// <summary>
        /// SNAPファイルをセットします。
        /// </summary>
        /// <param name="sni">SNAPファイル</param>
        public void SetSnapGroupFile(SnapGroupFile sni)
        {
            // 入力のSNAPファイルがnullの場合
            if (sni == null)
            {
                // With m_controls null, GetControl returns null and CheckVariant does nothing.
                this.m_controls = null;

                // コントロールを除去する
                this.spSnapFile.Children.Clear();

                return;
            }

            // CA410マルチ接続の場合（カメラの台数分のインスタンスを準備する）
            if (this.m_cns_mode == CnsConnectionSetting.CNS_MCS)
            {
                this.m_controls = new IMiniSnap[this.m_cam_count];

                // skip counts the consecutive camera slots without a file since the last placed
                // control. n walks sni.SnapFiles, which must be in ascending camera order, because
                // a file is consumed only when its camNo equals the current slot number plus one.
                int skip = 0;
                for (int n = 0, i = 0; i < this.m_controls.Count(); i++)
                {
                    // コントロールを生成して、設定して出力する
                    if ((sni.SnapFiles != null) && (n < sni.SnapFiles.Count())
                       && (sni.SnapFiles[n] != null) && (sni.SnapFiles[n].m_header.m_camNo == (i + 1)))
                    {
                        MsuSnapWhiteClipFileControl ctrl = new MsuSnapWhiteClipFileControl();
                        ctrl.Index = i;
                        ctrl.Visibility = Visibility.Visible;
                        ctrl.SnfValue = sni.SnapFiles[n++];

                        // 欠番のカメラ分の余白を空ける
                        if (skip != 0)
                        {
                            Thickness margin = new Thickness();
                            // Example: with four cameras and files for cameras 1 and 3, slot 0
                            // gets a control, slot 1 stays empty, and slot 2 gets a control whose
                            // left margin is one control width, which keeps the columns aligned
                            // with camera numbers.
                            margin.Left = ctrl.Width * skip;
                            ctrl.Margin = margin;
                        }

                        this.m_controls[i] = ctrl;

                        // コントロールを追加する
                        this.spSnapFile.Children.Add(ctrl);

                        skip = 0;
                    }
                    else
                    {
                        skip++;
                    }
                }
            }
            // CA410シングル接続の場合（カメラの単一のインスタンスを生成する）
            else
            {
                // Only the first file is shown, and only when its camera number is 0; otherwise
                // the single slot stays null.
                this.m_controls = new IMiniSnap[1];

                // コントロールを生成して、設定して出力する
                if ((sni.SnapFiles != null) && (0 < sni.SnapFiles.Count())
                   && (sni.SnapFiles[0] != null) && (sni.SnapFiles[0].m_header.m_camNo == 0))
                {
                    MsuSnapWhiteClipFileControl ctrl = new MsuSnapWhiteClipFileControl();
                    ctrl.Index = 0;
                    ctrl.Visibility = Visibility.Visible;
                    ctrl.SnfValue = sni.SnapFiles[0];

                    this.m_controls[0] = ctrl;

                    // コントロールを追加する
                    this.spSnapFile.Children.Add(ctrl);
                }
            }
        }

        /// <summary>
        /// Basisを設定します。
        /// </summary>
        /// <param name="index">コントロールのインデックス</param>
        /// <param name="bw">バックグラウンドワーカー</param>
        /// <param name="interval">sleep間隔（ミリ秒）。ロック時は0、0以外はループが発生。</param>
        public void SetBasis(int index, BackgroundWorker bw, int interval)
        {
            // Basisが異なる場合
            if (index != this.BasisIndex)
            {
                IMiniSnap ctrlA = null;
                // A negative index means there is no old or no new basis, and that side is
                // skipped.
                if (this.BasisIndex >= 0)
                {
                    ctrlA = this.m_controls[this.BasisIndex]; // 旧Basisのコントロールを取得
                }
                IMiniSnap ctrlB = null;
                if (index >= 0)
                {
                    ctrlB = this.m_controls[index]; // 新Basisのコントロールを取得
                }

                // cnt is passed to each control as the round number. The loop ends only on
                // cancellation or when either control returns false, and it sleeps interval
                // milliseconds between rounds. BasisIndex is updated afterwards even when the loop
                // ended through cancellation.
                for (int cnt = 0; ; cnt++)
                {
                    // ユーザキャンセルの場合は、ループから抜ける
                    if ((bw != null) && (bw.CancellationPending))
                    {
                        break;
                    }

                    bool isSuccessA = true;
                    bool isSuccessB = true;
                    // 旧Basisをリセットする
                    if (ctrlA != null)
                    {
                        isSuccessA = ctrlA.SetBasis(false, cnt);
                    }
                    // 新Basisを設定する
                    if (ctrlB != null)
                    {
                        isSuccessB = ctrlB.SetBasis(true, cnt);
                    }

                    // ユーザキャンセル　または　両方のBasis設定に失敗した場合は、ループから抜ける
                    if (((bw != null) && bw.CancellationPending) || !isSuccessA || !isSuccessB)
                    {
                        break;
                    }

                    Thread.Sleep(interval);
                }

                // Basisのインデックスを保存する
                this.BasisIndex = index;
            }
        }

        /// <summary>
        /// 分散値をチェックします。
        /// </summary>
        /// <param name="index">コントロールのインデックス</param>
        /// <param name="bw">バックグラウンドワーカー</param>
        /// <param name="interval">sleep間隔（ミリ秒）。ロック時は0、0以外はループが発生。</param>
        public void CheckVariant(int index, BackgroundWorker bw, int interval)
        {
            IMiniSnap basis_ctrl = null;
            if (null != this.m_controls)
            {
				// An out-of-range index leaves basis_ctrl null, and that null is still passed to
				// every control.
				if ((0 <= index) && (index < this.m_controls.Length))
				{
					basis_ctrl = this.m_controls[index]; // 指定されたBasisのコントロールを取得
				}

                for (int cnt = 0; ; cnt++)
                {
                    if ((null != bw) && (bw.CancellationPending))
                    {
                        // ユーザキャンセルの場合は、ループから抜ける
                        break;
                    }

                    bool isSuccess = false;
                    // Each round passes basis_ctrl and the round number to every non-null control
                    // and sleeps interval milliseconds after each one; isSuccess keeps the result
                    // of the last control called.
                    foreach (var ctrl in this.m_controls)
                    {
                        if ((null != bw) && (bw.CancellationPending))
                        {
                            // ユーザキャンセルの場合は、ループから抜ける
                            break;
                        }

                        if (null != ctrl)
                        {
                            isSuccess = ctrl.CheckVariant(basis_ctrl, cnt);
                            Thread.Sleep(interval);
                        }
                    }

                    // ユーザキャンセル　または　分散値チェックに失敗した場合は、ループから抜ける
                    if (((null != bw) && bw.CancellationPending) || !isSuccess)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Export機能において吸い出す文字列の配列を返します。
        /// </summary>
        /// <returns>
        /// 吸い出した文字列
        /// </returns>
        public string[] GetExportSnapData()
        {
            // Each of the five rows starts with its quoted label and gets one quoted value per
            // non-null control, in camera order, so empty slots add no column. For example, two
            // controls showing 100 and 105 give a first row of "White Clip","100","105".
            string[] ret = new string[5];

            // WhiteClip,WhiteClip master,WhiteClip R,WhiteClip G,WhiteClip B
            ret[0] = "\"White Clip\"";
            ret[1] = "\"White Clip Master\"";
            ret[2] = "\"White Clip R\"";
            ret[3] = "\"White Clip G\"";
            ret[4] = "\"White Clip B\"";

            for (int n = 0; n < this.m_controls.Count(); n++)
            {
                if (this.m_controls[n] != null)
                {
                    // The cast holds because SetSnapGroupFile stores only
                    // MsuSnapWhiteClipFileControl instances.
                    MsuSnapWhiteClipFileControl ctrl = (MsuSnapWhiteClipFileControl)this.m_controls[n];
                    ret[0] += string.Format(",\"{0}\"", ctrl.WhiteClip.Content);
                    ret[1] += string.Format(",\"{0}\"", ctrl.Master.Content);
                    ret[2] += string.Format(",\"{0}\"", ctrl.Red.Content);
                    ret[3] += string.Format(",\"{0}\"", ctrl.Green.Content);
                    ret[4] += string.Format(",\"{0}\"", ctrl.Blue.Content);
                }
            }

            return ret;
        }
    }
}
