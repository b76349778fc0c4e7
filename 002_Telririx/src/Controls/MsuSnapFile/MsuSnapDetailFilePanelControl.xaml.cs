/*
 * Shows the detail settings of a snapshot group file as a horizontal row of per-camera columns and
 * runs scan-mode work on those columns. Initialize fixes the camera count and connection mode
 * once, and assigning SniValue then rebuilds m_controls and the stack panel from the file, so
 * Initialize has to run first. SetBasis and CheckVariant poll the built columns in blocking loops
 * that sleep between rounds and stop when a column returns false or the BackgroundWorker asks to
 * cancel. GetExportSnapData reads the same columns back as quoted, comma-separated rows.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Threading;
using Telririx.Common.MiniSnapIF;
using Telririx.Common.CameraFile;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Controls.MsuSnapFile
{
    /// <summary>
    /// Interaction logic for MsuSnapDetailFilePanelControl.xaml
    /// </summary>
    public partial class MsuSnapDetailFilePanelControl : UserControl, INotifyPropertyChanged, IMiniSnapPanel
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyChanged(string property)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
        #region privete field

        /// <summary>
        /// One slot per column; in Series3 mode slot i holds camera i + 1, and a slot stays null
        /// when the file has no data for that camera.
        /// </summary>
        private IMiniSnap[] m_controls;
        /// <summary>
        /// Set once by Initialize; before that both keep their default values, so a file assigned
        /// early is laid out with zero cameras or in the single-column mode.
        /// </summary>
        private CnsConnectionSetting m_cns_mode;
        private int m_cam_count;
        #endregion

        #region PanelID

        /// <summary>
        /// 制御対象コマンドの縦列
        /// </summary>
        private CommandId[] m_scan_commands = new CommandId[] {
			CommandId.CMDID_DETAILLEVEL,             
            CommandId.CMDID_DETAILLEVELDEP,     
            CommandId.CMDID_DETAILHVRATIO,          
            CommandId.CMDID_DETAILFREQUENCY,         
            CommandId.CMDID_DETAILMIXRATIO,       
            CommandId.CMDID_DETAILKNEEAPERTURE,   
            CommandId.CMDID_CHUFUNC02,
        };

        /// <summary>
        /// ミニスナップのIDを返します。
        /// </summary>
        public MiniSnapId PanelId
        {
            get { return MiniSnapId.PI_SNAP_DETAIL; }
        }

        /// <summary>
        /// ミニスナップのスキャンモード時に対象とするコマンド一覧を返します。
        /// </summary>
        public CommandId[] ScanCommands
        {
            get { return this.m_scan_commands; }
        }

        #endregion

        /// <summary>
        /// Sni-Fileの値
        /// </summary>
        private SnapGroupFile m_sniValue;
        public SnapGroupFile SniValue
        {
            get
            {
                return m_sniValue;
            }
            set
            {
                m_sniValue = value;
                // Setting the value always rebuilds the columns, so assigning null clears the
                // panel.
                SetSnapGroupFile(value);
            }
        }

        /// <summary>
        /// 調整対象のインデックスを返します。
        /// </summary>
        private int m_basisIndex = -1;
        /// <summary>
        /// -1 means no column is being adjusted; SetBasis reads this to find the column to release
        /// and writes it when done.
        /// </summary>
        public int BasisIndex
        {
            set { m_basisIndex = value; }
            get { return m_basisIndex; }
        }

        /// <summary>
        /// 初期化済み状態を返します
        /// </summary>
        private bool m_isInitializedPanel = false;
        public bool IsInitializedPanel
        {
            get { return m_isInitializedPanel; }
        }

        /// <summary>
        /// 画像調整状態を初期化します
        /// </summary>
        public void Initialize(int cam_count, CnsConnectionSetting cns_mode)
        {
            // Only the first call takes effect; later calls keep the first camera count and mode.
            if (!m_isInitializedPanel)
            {
                this.m_cam_count = cam_count;
                this.m_cns_mode = cns_mode;
                m_isInitializedPanel = true;
            }
        }

        /// <summary>
        /// パネルを返します
        /// </summary>
        public IMiniSnap GetControl(int index)
        {
            // Returns null when no file is loaded, the index is out of range, or that camera has
            // no column.
            if (m_controls != null)
            {
                if ((0 <= index) && (index < m_controls.Count()))
                {
                    if (m_controls[index] != null)
                    {
                        return m_controls[index];
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// SnapGroupFileを設定します
        /// </summary>
        public void SetSnapGroupFile(SnapGroupFile sni)
        {
            if (sni == null)
            {
                m_controls = null;
                this.spSnapFile.Children.Clear();
            }
            else
            {
                // In Series3 mode the files are matched to cameras in order and must be sorted by
                // ascending camera number, because j only moves forward after a match. A missing
                // camera leaves a null slot and adds its width as a left margin on the next placed
                // column, keeping each column at its camera's position. Example: 4 cameras with
                // files for cameras 1, 3 and 4 fill slots 0, 2 and 3, and the column for camera 3
                // gets Left = Width × 1.
                if (this.m_cns_mode == CnsConnectionSetting.CNS_MCS)
                {
                    this.m_controls = new IMiniSnap[this.m_cam_count];
                    int j = 0;
                    int nextPos = 0;
                    for (int i = 0; i < this.m_controls.Count(); i++)
                    {
                        if ((sni.SnapFiles != null) && (j < sni.SnapFiles.Count()) && (sni.SnapFiles[j] != null) && (sni.SnapFiles[j].m_header.m_camNo == i + 1))
                        {
                            MsuSnapDetailFileControl ctrl = new MsuSnapDetailFileControl();
                            ctrl.Index = i;
                            ctrl.Visibility = System.Windows.Visibility.Visible;
                            ctrl.SnfValue = sni.SnapFiles[j++];
                            if (nextPos != 0)
                            {
                                ctrl.Margin = new Thickness() { Left = ctrl.Width * nextPos };
                            }
                            this.m_controls[i] = ctrl;
                            this.spSnapFile.Children.Add(ctrl);
                            nextPos = 0;
                        }
                        else
                        {
                            nextPos++;
                        }
                    }
                }
                else
                {
                    // In any other mode there is a single slot, filled only when the first file
                    // carries camera number 0.
                    this.m_controls = new IMiniSnap[1];
                    if ((sni.SnapFiles != null) && (0 < sni.SnapFiles.Count()))
                    {
                        if ((sni.SnapFiles[0] != null) && (sni.SnapFiles[0].m_header.m_camNo == 0))
                        {
                            MsuSnapDetailFileControl ctrl = new MsuSnapDetailFileControl();
                            ctrl.Index = 0;
                            ctrl.Visibility = System.Windows.Visibility.Visible;
                            ctrl.SnfValue = sni.SnapFiles[0];
                            this.m_controls[0] = ctrl;
                            this.spSnapFile.Children.Add(ctrl);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// バリアントを設定します
        /// </summary>
        /// <param name="index">調整対象のパネルのインデックス</param>
        public void SetBasis(int index, BackgroundWorker bw, int interval)
        {
            // Selecting the current index again does nothing.
            if (index != BasisIndex)
            {
                // 旧パネルのインスタンス
                IMiniSnap old_ms = null;
                if (BasisIndex >= 0)
                {
                    old_ms = this.m_controls[BasisIndex];
                }
                // 新パネルのインスタンス
                IMiniSnap new_ms = null;
                if (index >= 0)
                {
                    new_ms = this.m_controls[index];
                }
                // wait counts the rounds done and is passed to each column on every call.
                int wait = 0;
                // Each round releases the old column and marks the new one, then sleeps for
                // interval milliseconds; the calling thread is blocked until a column returns
                // false or cancellation is requested.
                while (true)
                {
                    if (bw != null)
                    {
                        if (bw.CancellationPending)
                        {
                            break;
                        }
                    }
                    bool result = true;
                    bool result2 = true;
                    if (old_ms != null)
                    {
                        result = old_ms.SetBasis(false, wait);
                    }
                    if (new_ms != null)
                    {
                        result2 = new_ms.SetBasis(true, wait);
                    }
                    if ((bw != null && bw.CancellationPending) || !result || !result2)
                    {
                        break;
                    }
                    Thread.Sleep(interval);
                    wait++;
                }
                // Recorded even when the loop ended by cancellation.
                BasisIndex = index;
            }
        }

        /// <summary>
        /// コマンドのバリアントを確認します
        /// </summary>
        /// <param name="index">確認したいパネルのインデックス</param>
        public void CheckVariant(int index, BackgroundWorker bw, int interval)
        {
            IMiniSnap listen_ms = null;

            if (m_controls != null)
            {
                if ((0 <= index) && (index < m_controls.Length))
                {
                    // An out-of-range index leaves listen_ms null, and every column is still
                    // checked against it.
                    listen_ms = m_controls[index];
                }
                int wait = 0;
                while (true)
                {
                    if (bw != null)
                    {
                        if (bw.CancellationPending)
                        {
                            break;
                        }
                    }

                    bool result = false;
                    // One round passes the listened column and the round count to every filled
                    // column, sleeping interval milliseconds after each one. A cancellation seen
                    // here only ends this round; the check after the loop then ends the whole
                    // loop.
                    foreach (IMiniSnap ms in m_controls)
                    {
                        if (bw != null)
                        {
                            if (bw.CancellationPending)
                            {
                                break;
                            }
                        }

                        if (ms != null)
                        {
                            result = ms.CheckVariant(listen_ms, wait);
                            Thread.Sleep(interval);
                        }
                    }
                    if ((bw != null && bw.CancellationPending) || !result)
                    {
                        break;
                    }
                    wait++;
                }
            }
        }

        /// <summary>
        /// 出力するSNAPデータを取得します。
        /// </summary>
        public String[] GetExportSnapData()
        {
            // Thirteen rows, each starting with a quoted label; each filled column then appends
            // one quoted value to every row, in column order. Example: two columns whose Level
            // labels show 10 and 12 give "Detail Level","10","12". Empty slots add nothing, and
            // null content is written as "".
            string[] info = new string[13];
            info[0] = "\"Detail\"";
            info[1] = "\"Detail Level\"";
            info[2] = "\"Detail Limiter\"";
            info[3] = "\"Detail White Limiter\"";
            info[4] = "\"Detail Black Limiter\"";
            info[5] = "\"Detail Crispening\"";
            info[6] = "\"Detail Level Depend\"";
            info[7] = "\"Detail Level Depend\"";
            info[8] = "\"Detail H/V Ratio\"";
            info[9] = "\"Detail Frequency\"";
            info[10] = "\"Detail Mix Ratio\"";
            info[11] = "\"Detail Knee Aperture\"";
            info[12] = "\"Detail Knee Aperture\"";
            for (int i = 0; i < this.m_controls.Count(); i++)
            {
                if (this.m_controls[i] != null)
                {
                    // The cast holds because SetSnapGroupFile fills slots only with
                    // MsuSnapDetailFileControl.
                    MsuSnapDetailFileControl ctrl = (MsuSnapDetailFileControl)this.m_controls[i];
                    info[0] += string.Format(",\"{0}\"", ctrl.DetailOn.Content);
                    info[1] += string.Format(",\"{0}\"", ctrl.Level.Content);
                    info[2] += string.Format(",\"{0}\"", ctrl.Limiter.Content);
                    info[3] += string.Format(",\"{0}\"", ctrl.WLimiter.Content);
                    info[4] += string.Format(",\"{0}\"", ctrl.BLimiter.Content);
                    info[5] += string.Format(",\"{0}\"", ctrl.Crispening.Content);
                    info[6] += string.Format(",\"{0}\"", ctrl.LevelDepOn.Content);
                    info[7] += string.Format(",\"{0}\"", ctrl.LevelDep.Content);
                    info[8] += string.Format(",\"{0}\"", ctrl.HvRatio.Content);
                    info[9] += string.Format(",\"{0}\"", ctrl.Frequency.Content);
                    info[10] += string.Format(",\"{0}\"", ctrl.MixRatio.Content);
                    info[11] += string.Format(",\"{0}\"", ctrl.KneeAptOn.Content);
                    info[12] += string.Format(",\"{0}\"", ctrl.KneeApt.Content);
                }
            }
            return info;
        }

        #region コンストラクタ

        /// <summary>
        /// 初期化するコンストラクタ
        /// </summary>
        public MsuSnapDetailFilePanelControl()
            : base()
        {
            // Loads the XAML, which creates spSnapFile, the stack panel that SetSnapGroupFile
            // fills.
            InitializeComponent();
        }

        #endregion
    }
}
