/*
 * Builds one auto-iris snapshot control per camera seat from a snapshot group, and drives the
 * basis and variant checks across those controls. Initialize must run before SniValue is assigned,
 * because SetSnapGroupFile uses the camera count and connection mode that Initialize stores.
 * m_controls is the shared state: in online mode slot i is seat i+1, and otherwise it has one
 * slot. GetControl, SetBasis, CheckVariant and GetExportSnapData all read it. SetBasis and
 * CheckVariant repeat calls on the children with a growing retry count and a sleep, and they stop
 * when a child returns false or the BackgroundWorker is cancelled.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Telririx.Common;
using Telririx.Common.CameraFile;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MiniSnapIF;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

namespace Telririx.Controls.MsuSnapFile
{
    public partial class MsuSnapAutoIrisFilePanelControl : UserControl, INotifyPropertyChanged, IMiniSnapPanel
    {
        #region Member variables

        /// <summary>
        /// カメラ側設定コントロール群。
        /// </summary>
        private IMiniSnap[] m_controls;

        /// <summary>
        /// このパネルが対応するスキャンコマンド群。
        /// </summary>
        private CommandId[] m_scan_commands = new CommandId[]
        {
            CommandId.CMDID_AUTOIRISLEVEL,
            CommandId.CMDID_AUTOIRISAPLRATIO,
            CommandId.CMDID_AUTOIRISGAINP,
            CommandId.CMDID_AUTOIRISWINDOWPATTERN,
            CommandId.CMDID_CHUFUNC03,
        };

        /// <summary>スナップ比較基準位置。</summary>
        private int m_basisIndex = -1;

        /// <summary>
        /// カメラ制御マネージャとの接続情報。
        /// </summary>
        private CnsConnectionSetting m_cns_mode;

        /// <summary>
        /// カメラ接続台数。
        /// </summary>
        private int m_cam_count;

        /// <summary>
        /// スナッププロパティ
        /// </summary>
        private SnapGroupFile m_sniValue;

        /// <summary>
        /// 初期設定済みかどうか。
        /// </summary>
        private bool m_isInitializedPanel;

        #endregion

        public MsuSnapAutoIrisFilePanelControl()
        {
            // This creates spSnapFile, which SetSnapGroupFile fills, so it has to run before any
            // snapshot group is assigned.
            InitializeComponent();
        }

        #region INotifyPropertyChanged メンバ

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyChanged(string property)
        {
            // The event is null when nobody has subscribed, and raising it then would throw.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
        #endregion
        #region IMiniSnapPanel メンバー

        /// <summary>パネル識別子。</summary>
        public MiniSnapId PanelId
        {
            get { return MiniSnapId.PI_SNAP_AUTO_IRIS; }
        }

        /// <summary>
        /// このパネルが対応するスキャンコマンド群。
        /// </summary>
        public CommandId[] ScanCommands
        {
            get { return m_scan_commands; }
        }

        /// <summary>
        /// このパネルが管理するスナッププロパティを取得 \n
        /// @note スナップ情報の詳細にはSnapFileがある。
        /// </summary>
        public SnapGroupFile SniValue
        {
            get { return this.m_sniValue; }
            set {
                this.m_sniValue = value;
                // Assigning rebuilds the child controls at once, using the camera count and mode
                // that Initialize stored.
                SetSnapGroupFile(value);
            }
        }

        /// <summary>
        /// スナップ比較基準位置を指定する。 \n
        /// スナップ比較基準位置。 @n
        /// @li 0:スナップ登録位置を基準位置 @n
        /// @li 1 以上:カメラ座席位置1からカメラ台数までのスナップ画像を比較基準画像 @n
        /// </summary>
        public int BasisIndex
        {
            get
            {
                return this.m_basisIndex;
            }
            set
            {
                // The value is not range-checked here, and SetBasis uses it directly as an index
                // into m_controls.
                this.m_basisIndex = value;
            }
        }

        /// <summary>
        /// このパネルが初期設定済みかどうか。
        /// </summary>
        public bool IsInitializedPanel
        {
            get { return this.m_isInitializedPanel; }
        }

        /// <summary>
        /// 初期設定を行う。
        /// </summary>
        /// <param name="cam_count">カメラ接続台数。</param>
        /// <param name="cns_mode">カメラ制御マネージャとの接続情報。</param>
        public void Initialize(int cam_count, CnsConnectionSetting cns_mode)
        {
            // Only the first call takes effect, so any later count or mode is ignored and the
            // panel keeps its first layout parameters.
            if (!m_isInitializedPanel)
            {
                // カメラ接続台数をセットする。
                this.m_cam_count = cam_count;

                this.m_cns_mode = cns_mode;

                m_isInitializedPanel = true;
            }
        }

        /// <summary>
        /// カメラ座席番号に対する一括調整コントロールを返す
        /// </summary>
        /// <param name="index">カメラ座席番号</param>
        public IMiniSnap GetControl(int index)
        {
            // Null comes back for a missing array, an out-of-range seat or a seat without a
            // snapshot, so callers must check for it.
            if (this.m_controls != null &&
                0 <= index &&
                index < this.m_controls.Count() &&
                this.m_controls[index] != null)
            {
                return this.m_controls[index];
            }
            return null;
        }

        /// <summary>スナッププロパティを画面状態にして表示する。</summary>
        /// <param name="sni">スナッププロパティ</param>
        public void SetSnapGroupFile(SnapGroupFile sni)
        {
            if (sni == null)
            {
                // The array and the visual children are dropped together, so GetControl and the
                // loops cannot reach controls that are no longer shown.
                this.m_controls = null;
                this.spSnapFile.Children.Clear();
                return;
            }

            // Online mode walks the seats with i and the snap files with a second cursor j. j
            // advances only when its file's camera number equals the current seat (i+1), so files
            // are matched in ascending camera-number order.
            if (this.m_cns_mode == CnsConnectionSetting.CNS_MCS)
            {
                // 座席番号は配列の添え字に等しい
                this.m_controls = new IMiniSnap[this.m_cam_count];
                int j = 0;
                // This counts the consecutive seats without a snapshot since the last control was
                // placed.
                int prev_index = 0;
                for (int i = 0; i < m_controls.Count(); i++)
                {
                    if (sni.SnapFiles != null &&
                        j < sni.SnapFiles.Count() &&
                        sni.SnapFiles[j] != null &&
                        sni.SnapFiles[j].m_header.m_camNo == i + 1)
                    {
                        MsuSnapAutoIrisFileControl c = new MsuSnapAutoIrisFileControl();
                        c.Index = i;
                        c.Visibility = Visibility.Visible;
                        c.SnfValue = sni.SnapFiles[j++];

                        if (prev_index != 0)
                        {
                            // Example: files exist for seats 1 and 4. At i=3, prev_index is 2, so
                            // the seat-4 control gets a left margin of two control widths. This
                            // keeps it in its seat column inside the horizontal StackPanel. A file
                            // for seat 2 alone gets one width.
                            c.Margin = new Thickness() { Left = c.Width * prev_index };
                        }

                        this.m_controls[i] = c;
                        this.spSnapFile.Children.Add(c);

                        prev_index = 0;
                    }
                    else
                    {
                        prev_index++;
                    }
                }
            }
            else
            {
                // Offline, there is a single slot, and it is filled only when the first file has
                // camera number 0; otherwise slot 0 stays null.
                m_controls = new IMiniSnap[1];
                if (sni.SnapFiles != null &&
                    0 < sni.SnapFiles.Count() &&
                    sni.SnapFiles[0] != null &&
                    sni.SnapFiles[0].m_header.m_camNo == 0)
                {
                    MsuSnapAutoIrisFileControl c = new MsuSnapAutoIrisFileControl();
                    c.Index = 0;
                    c.Visibility = Visibility.Visible;
                    c.SnfValue = sni.SnapFiles[0];

                    this.m_controls[0] = c;
                    this.spSnapFile.Children.Add(c);
                }
            }
        }

        /// <summary>
        /// スナップ比較基準位置を設定する。
        /// </summary>
        /// <param name="index">スナップ比較基準位置。-1 は比較を行わない。</param>
        /// <param name="bw">バックグラウンド処理</param>
        /// <param name="interval">カメラI/F間インタバール[ms]</param>
        public void SetBasis(int index, BackgroundWorker bw, int interval)
        {
            // Passing the current basis again does nothing, and no child is called.
            if (index != this.BasisIndex)
            {
                // c1 is the previous basis and c2 the new one, and -1 on either side means no
                // control. An index at or past the array length throws here.
                IMiniSnap c1 = null;
                if (this.BasisIndex >= 0)
                {
                    c1 = this.m_controls[this.BasisIndex];
                }

                IMiniSnap c2 = null;
                if (index >= 0)
                {
                    c2 = this.m_controls[index];
                }

                int retry = 0;
                // Each pass hands the retry count to both children. The loop ends only when a
                // child returns false or the worker is cancelled, so it keeps running while both
                // children return true.
                while (true)
                {
                    if (bw != null && bw.CancellationPending)
                    {
                        break;
                    }

                    bool isC1Rrsult = true;
                    bool isC2Rrsult = true;

                    // 直列で待機
                    if (c1 != null)
                    {
                        // The old basis is told false before the new one is told true within each
                        // pass.
                        isC1Rrsult = c1.SetBasis(false, retry);
                    }
                    if (c2 != null)
                    {
                        isC2Rrsult = c2.SetBasis(true, retry);
                    }

                    if ((bw != null && bw.CancellationPending) || !isC1Rrsult || !isC2Rrsult)
                    {
                        break;
                    }

                    Thread.Sleep(interval);
                    retry++;
                }

                // This is stored even when the loop ended through cancellation.
                this.BasisIndex = index;
            }
        }

        /// <summary>
        /// 全てのスナップ情報でベースとの差分があるかどうかを確認する \n
        /// スナップ情報が表示されていないときは無条件で全てのスナップ情報が差分を持っているとみなされる
        /// </summary>
        /// <param name="index">ベースのスナップ情報</param>
        /// <param name="bw">処理を中断するためのオブジェクト</param>
        /// <param name="interval">スナップファイル取得の間隔</param>
        public void CheckVariant(int index, BackgroundWorker bw, int interval)
        {
            // cc stays null when index is outside the array, for example -1, and each child then
            // receives a null basis.
            IMiniSnap cc = null;

            if (this.m_controls != null && this.m_controls.Any(m => m != null))
            {
                if (0 <= index && index < this.m_controls.Length)
                {
                    cc = this.m_controls[index];
                }

                int retry = 0;
                while (true)
                {

                    if (bw != null && bw.CancellationPending == true)
                        break;

                    bool result = true;
                    // result keeps only the last non-null control's return value, because each
                    // call overwrites it. If three controls return false, true and true, result is
                    // true and another pass runs.
                    foreach (IMiniSnap m in this.m_controls)
                    {
                        // This break leaves only the foreach, and the check after the loop ends
                        // the outer loop.
                        if (bw != null && bw.CancellationPending == true)
                            break;

                        if (m != null)
                        {
                            result = m.CheckVariant(cc, retry);
                            // The pause follows every child call, so one pass takes roughly
                            // interval times the number of shown controls.
                            Thread.Sleep(interval);
                        }
                    }

                    if ((bw != null && bw.CancellationPending) || result == false)
                        break;

                    retry++;
                }
            }
        }

        /// <summary>
        /// 一括調整スナップ情報を「スナップコントローラ」出力用に調整して返す。　
        /// </summary>
        public string[] GetExportSnapData()
        {
            // There are five rows, in the same order as m_scan_commands, and each starts with its
            // quoted label.
            string[] retArray = new string[] { 
                "\"Auto Iris Settings Auto Iris\"" ,
                "\"Auto Iris Settings Level\"" ,
                "\"Auto Iris Settings APL\"" ,
                "\"Auto Iris Settings Gain\"" ,
                "\"Auto Iris Settings Detect Pattern\""
            };

            // Each shown control appends one quoted field to every row, and seats without a
            // control are skipped. With two controls, row 0 becomes the label followed by two
            // quoted values, in seat order and with no blank columns.
            for (int i = 0; i < this.m_controls.Count(); i++)
            {
                if (this.m_controls[i] != null)
                {
                    // The cast relies on every slot holding the control type that SetSnapGroupFile
                    // creates.
                    MsuSnapAutoIrisFileControl ctrl = (MsuSnapAutoIrisFileControl)this.m_controls[i];
                    retArray[0] += string.Format(",\"{0}\"", ctrl.AutoIris.Content);
                    retArray[1] += string.Format(",\"{0}\"", ctrl.Level.Content);
                    retArray[2] += string.Format(",\"{0}\"", ctrl.Apl.Content);
                    retArray[3] += string.Format(",\"{0}\"", ctrl.Gain.Content);
                    // The detect-pattern row takes Tag, while the other rows take Content.
                    retArray[4] += string.Format(",\"{0}\"", ctrl.Pattern.Tag);
                }
            }

            return retArray;
        }

        #endregion
    }
}
