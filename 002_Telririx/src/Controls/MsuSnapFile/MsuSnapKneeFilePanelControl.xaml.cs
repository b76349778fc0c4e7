/*
 * Shows the knee values of a SnapGroupFile as a row of MsuSnapKneeFileControl columns in
 * spSnapFile, one per camera, and keeps them in m_controls indexed by camera slot. Initialize must
 * run before SniValue is set, because SetSnapGroupFile reads the camera count and connection mode
 * it stores. SetBasis and CheckVariant then talk to those controls in repeated rounds, numbered by
 * tryCount and separated by sleeps, until a control returns false or the BackgroundWorker asks to
 * cancel. GetExportSnapData reads the labels of the same controls into quoted comma-separated
 * rows.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using System.Threading;
using Telririx;
using Telririx.Common.CameraFile;
using Telririx.Common.MiniSnapIF;
using CnaClassLibrary = Telririx.Common.CnaClassLibrary;

namespace Telririx.Controls.MsuSnapFile
{
    /// <summary>
    /// MsuSnapKneeFilePanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuSnapKneeFilePanelControl : UserControl, INotifyPropertyChanged, IMiniSnapPanel
    {
        /// <summary>
        /// カメラ別のコントロール
        /// </summary>
        private IMiniSnap[] m_controls = null;

        /// <summary>
        /// 接続モード
        /// </summary>
        private CnaClassLibrary.CnsConnectionSetting m_cns_mode;

        /// <summary>
        /// カメラ台数
        /// </summary>
        private int m_cam_count;

        /// <summary>
        /// コントロールプロパティ変更通知イベント
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// コントロールプロパティ変更通知
        /// </summary>
        /// <param name="property">プロパティ名</param>
        private void NotifyChanged(string property)
        {
            // With no subscribers the event is null, so nothing is raised.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(property));
        }

        /// <summary>
        /// パネルID
        /// </summary>
        public MiniSnapId PanelId
        {
            get { return MiniSnapId.PI_SNAP_KNEE; }
        }

        /// <summary>
        /// スキャン可能なコマンドID
        /// </summary>
        private CnaClassLibrary.CommandId[] m_scan_commands =
        {
            CnaClassLibrary.CommandId.CMDID_KNEEPOINTMASTER,
            CnaClassLibrary.CommandId.CMDID_KNEESLOPEMASTER,
            CnaClassLibrary.CommandId.CMDID_AUTOKNEEPOINTLIMIT,
            CnaClassLibrary.CommandId.CMDID_AUTOKNEESLOPE,
            CnaClassLibrary.CommandId.CMDID_SOFTKNEERADIUS,
            CnaClassLibrary.CommandId.CMDID_CHUFUNC01,
            CnaClassLibrary.CommandId.CMDID_CHUFUNC05,
            CnaClassLibrary.CommandId.CMDID_CHUMODE05
        };

        /// <summary>
        /// スキャンコマンドリ取得
        /// </summary>
        public CnaClassLibrary.CommandId[] ScanCommands
        {
            // Returns the field's own array, not a copy, so every caller shares the same instance.
            get { return m_scan_commands; }
        }

        /// <summary>
        /// SnapFile値
        /// </summary>
        private SnapGroupFile m_sniValue = null;

        /// <summary>
        /// SnapFile値取得/設定処理
        /// </summary>
        public SnapGroupFile SniValue
        {
            get { return m_sniValue; }
            set
            {
                // The field is stored before the rebuild, so the getter returns the new file even
                // while its controls are being created.
                m_sniValue = value;
                // Assigning null clears the panel and drops all camera controls.
                SetSnapGroupFile(value);
            }
        }

        /// <summary>
        /// ベースIndex
        /// </summary>
        private int m_basisIndex = -1;

        /// <summary>
        /// ベースIndex取得/設定処理
        /// </summary>
        public int BasisIndex
        {
            get { return m_basisIndex; }
            // Only records the index and sends nothing to the controls; SetBasis reads it to find
            // the control to switch off.
            set { m_basisIndex = value; }
        }

        /// <summary>
        /// パネル初期化処理済フラグ
        /// </summary>
        private bool m_isInitializedPanel = false;

        /// <summary>
        /// パネル初期化処理済フラグ取得処理
        /// </summary>
        public bool IsInitializedPanel
        {
            get { return m_isInitializedPanel; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MsuSnapKneeFilePanelControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public void Initialize(int cam_count, CnaClassLibrary.CnsConnectionSetting cns_mode)
        {
            // Only the first call takes effect, so the camera count and mode stay fixed for the
            // life of the panel.
            if (!m_isInitializedPanel)
            {
                m_cam_count = cam_count;
                m_cns_mode = cns_mode;
                m_isInitializedPanel = true;
            }
        }

        /// <summary>
        /// カメラ別のコントロールを取得する
        /// </summary>
        /// <param name="index">カメラのインデックス</param>
        /// <returns></returns>
        public IMiniSnap GetControl(int index)
        {
            // Returns null before any file is set, for an index outside the array, and for a
            // camera slot that had no snap file.
            if ((m_controls != null) && (0 <= index && index < m_controls.Count()) && m_controls[index] != null)
                return m_controls[index];
            else
                return null;
        }

        /// <summary>
        /// スナップファイル情報を設定する
        /// </summary>
        /// <param name="sni"></param>
        public void SetSnapGroupFile(SnapGroupFile sni)
        {
            if (sni == null)
            {
                m_controls = null;
                // Removing the children clears the display as well as the index.
                spSnapFile.Children.Clear();
            }
            else if (m_cns_mode == CnaClassLibrary.CnsConnectionSetting.CNS_MCS)
            {
                MsuSnapKneeFileControl control;
                int count = 0;
                int space = 0;

                // The array is sized by camera count, not by file count; slot i stands for camera
                // number i + 1, and it stays null when that camera has no file.
                m_controls = new IMiniSnap[m_cam_count];
                for (int i = 0; i < m_controls.Count(); i++)
                {
                    // The files are matched in order, and count moves on only after a match, so
                    // they must be sorted by camera number. Example with 4 cameras and files for
                    // cameras 1 and 3: i=0 takes file 0; i=1 finds camNo 3 ≠ 2, so space becomes
                    // 1; i=2 takes file 1; i=3 has no file left, so that slot stays null.
                    if ((sni.SnapFiles != null) && (count < sni.SnapFiles.Count()) && (sni.SnapFiles[count] != null) && (sni.SnapFiles[count].m_header.m_camNo == i + 1))
                    {
                        control = new MsuSnapKneeFileControl();
                        control.Index = i;
                        control.Visibility = System.Windows.Visibility.Visible;
                        control.SnfValue = sni.SnapFiles[count++];

                        // Each skipped camera adds one control width of left margin, so a column
                        // stays under its camera position even though the StackPanel holds only
                        // the controls that exist.
                        if (space != 0)
                        {
                            control.Margin = new System.Windows.Thickness()
                            {
                                Left = control.Width * space,
                            };
                        }

                        m_controls[i] = control;
                        spSnapFile.Children.Add(control);
                        // The gap is reset after it is used, so it counts only the cameras skipped
                        // since the previous control.
                        space = 0;
                    }
                    else
                    {
                        space++;
                    }
                }
            }
            else
            {
                MsuSnapKneeFileControl control;

                // In any mode other than MultiCam there is a single slot, filled only when the
                // first file carries camera number 0; otherwise GetControl(0) returns null.
                m_controls = new IMiniSnap[1];
                if ((sni.SnapFiles != null) && (0 < sni.SnapFiles.Count()) && (sni.SnapFiles[0] != null) && (sni.SnapFiles[0].m_header.m_camNo == 0))
                {
                    control = new MsuSnapKneeFileControl();
                    control.Index = 0;
                    control.Visibility = System.Windows.Visibility.Visible;
                    control.SnfValue = sni.SnapFiles[0];

                    m_controls[0] = control;
                    spSnapFile.Children.Add(control);
                }
            }
        }

        /// <summary>
        /// ベースを設定する
        /// </summary>
        /// <param name="index">インデックス</param>
        /// <param name="bw">処理スレッドオブジェクト</param>
        /// <param name="interval">スリープ挿入時間(msec)</param>
        public void SetBasis(int index, BackgroundWorker bw, int interval)
        {
            // Choosing the current basis again does nothing and sends nothing.
            if (index != BasisIndex)
            {
                // 今まで表示していたコントロールを無効にする
                IMiniSnap control_off = null;
                if (BasisIndex >= 0)
                {
                    control_off = m_controls[BasisIndex];
                }

                // 表示するコントロールを有効にする
                IMiniSnap control_on = null;
                if (index >= 0)
                {
                    control_on = m_controls[index];
                }

                // コントロールの有効/無効の通信を行う
                int tryCount = 0;
                // Each round passes the round number to both controls and goes on while both
                // return true; only a false result or cancellation ends the loop.
                for (; ; )
                {
                    if ((bw != null) && bw.CancellationPending)
                    {
                        break;
                    }

                    // A missing control counts as success, so the loop depends only on the
                    // controls that exist.
                    bool status_off = true;
                    bool status_on = true;
                    if (control_off != null)
                    {
                        status_off = control_off.SetBasis(false, tryCount);
                    }
                    if (control_on != null)
                    {
                        status_on = control_on.SetBasis(true, tryCount);
                    }

                    // Cancellation is checked again after the calls, so a cancel raised during
                    // them stops the loop before the sleep.
                    if (((bw != null) && bw.CancellationPending) || !status_off || !status_on)
                    {
                        break;
                    }

                    Thread.Sleep(interval);
                    tryCount++;
                }

                // The new index is stored however the loop ended, including after a cancel.
                BasisIndex = index;
            }
        }

        /// <summary>
        /// カメラ別のベースからの差分値を確認する
        /// </summary>
        /// <param name="index">比較対象カメラのインデックス</param>
        /// <param name="bw">処理スレッドオブジェクト</param>
        /// <param name="interval">スリープ挿入時間(msec)</param>
        public void CheckVariant(int index, BackgroundWorker bw, int interval)
        {
            // If the index is out of range or no files are loaded, basis stays null and null is
            // passed to every control as the reference.
            IMiniSnap basis = null;

            if (m_controls != null)
            {
                if ((0 <= index) && (index < m_controls.Length))
                {
                    basis = m_controls[index];
                }

                int tryCount = 0;
                for (; ; )
                {
                    if ((bw != null) && bw.CancellationPending)
                    {
                        break;
                    }

                    bool status = false;
                    // Every non-null control is checked each round, including the basis control
                    // itself.
                    foreach (IMiniSnap control in m_controls)
                    {
                        if ((bw != null) && bw.CancellationPending)
                        {
                            // This break leaves only the foreach loop; the check after it then
                            // ends the outer loop.
                            break;
                        }

                        if (control != null)
                        {
                            // The status is overwritten for each control, so only the last
                            // non-null control's result decides whether another round runs.
                            status = control.CheckVariant(basis, tryCount);
                            // The sleep follows each control, so a round over N controls takes at
                            // least N × interval ms.
                            Thread.Sleep(interval);
                        }
                    }

                    if (((bw != null) && bw.CancellationPending) || !status)
                    {
                        break;
                    }

                    tryCount++;
                }
            }
        }

        /// <summary>
        /// エクスポート用パラメータデータを取得する
        /// </summary>
        /// <returns></returns>
        public string[] GetExportSnapData()
        {
            // Fifteen quoted row headers; each camera column is appended to them in the same
            // order.
            string[] dataBuf =
            {
                "\"Knee\"",
                "\"Knee Point Master\"",
                "\"Knee Point R\"",
                "\"Knee Point G\"",
                "\"Knee Point B\"",
                "\"Knee Max\"",
                "\"Knee Slope Master\"",
                "\"Knee Slope R\"",
                "\"Knee Slope G\"",
                "\"Knee Slope B\"",
                "\"Knee Auto Knee\"",
                "\"Knee Auto Knee Point Limit\"",
                "\"Knee Auto Knee Auto Slope\"",
                "\"Knee Soft Knee\"",
                "\"Knee Soft Knee Radius\""
            };

            // Null slots add nothing, so the columns list only cameras that have files, in order,
            // with no empty fields for gaps. Example: with files for cameras 1 and 3, row 0
            // becomes "Knee","<cam1>","<cam3>".
            for (int i = 0; i < m_controls.Count(); i++)
            {
                if (m_controls[i] != null)
                {
                    // The cast holds because SetSnapGroupFile stores only MsuSnapKneeFileControl
                    // instances.
                    MsuSnapKneeFileControl control = (MsuSnapKneeFileControl)m_controls[i];
                    // String.Format writes null Content as an empty string, which gives an empty
                    // quoted field "".
                    dataBuf[0] += String.Format(",\"{0}\"", control.Knee.Content);
                    dataBuf[1] += String.Format(",\"{0}\"", control.PointMaster.Content);
                    dataBuf[2] += String.Format(",\"{0}\"", control.PointR.Content);
                    dataBuf[3] += String.Format(",\"{0}\"", control.PointG.Content);
                    dataBuf[4] += String.Format(",\"{0}\"", control.PointB.Content);
                    dataBuf[5] += String.Format(",\"{0}\"", control.KneeMax.Content);
                    dataBuf[6] += String.Format(",\"{0}\"", control.SlopeMaster.Content);
                    dataBuf[7] += String.Format(",\"{0}\"", control.SlopeR.Content);
                    dataBuf[8] += String.Format(",\"{0}\"", control.SlopeG.Content);
                    dataBuf[9] += String.Format(",\"{0}\"", control.SlopeB.Content);
                    dataBuf[10] += String.Format(",\"{0}\"", control.AutoKnee.Content);
                    dataBuf[11] += String.Format(",\"{0}\"", control.PointLimit.Content);
                    dataBuf[12] += String.Format(",\"{0}\"", control.AutoSlope.Content);
                    dataBuf[13] += String.Format(",\"{0}\"", control.SoftKnee.Content);
                    dataBuf[14] += String.Format(",\"{0}\"", control.SoftKneeRadius.Content);
                }
            }

            // Each array entry is one complete row: its header followed by one value per shown
            // camera.
            return dataBuf;
        }
    }
}
