/*
 * Shows one gamma-table control per camera from a snap group file, then marks a reference camera,
 * flags controls that differ from it, and builds quoted comma-separated rows for export.
 * Initialize must run first, because assigning SniValue calls SetSnapGroupFile, which uses the
 * stored camera count and connection mode. That method fills m_controls, one slot per camera
 * position. SetBasis, CheckVariant, GetControl and GetExportSnapData then read those slots. The
 * two marking methods repeat in numbered steps with a pause between them, and stop early when the
 * BackgroundWorker requests cancellation.
 */
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MiniSnapIF;
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Telririx.Controls.MsuSnapFile
{
    /// <summary>
    /// MsuSnapGammaTableFilePanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuSnapGammaTableFilePanelControl : UserControl, INotifyPropertyChanged, IMiniSnapPanel
    {
        /// <summary>
        /// Commands reported through ScanCommands as the full refresh list for this panel.
        /// </summary>
        private CommandId[] m_scan_commands = new CommandId[]
        {
            CommandId.CMDID_GAMMATABLETYPE,
            CommandId.CMDID_GAMMATABLESTANDARD,
            CommandId.CMDID_GAMMATABLEHYPER,
            CommandId.CMDID_GAMMATABLESPECIAL,
        };

        /// <summary>
        /// Slot k holds the control for camera k+1 in MULTI mode, or the only camera in other
        /// modes; an empty slot means that camera has no snap file.
        /// </summary>
        private IMiniSnap[] m_controls = null;
        private CnsConnectionSetting m_cns_mode;
        private int m_cam_count = 0;
        private Telririx.Common.CameraFile.SnapGroupFile m_sniValue = null;
        /// <summary>
        /// -1 means no reference camera is marked yet.
        /// </summary>
        private int m_basisIndex = -1;
        private bool m_isInitializedPanel = false;

        #region PropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        void NotifyChanged(string property)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(property));
        }
        #endregion PropertyChanged

        /// <summary>
        /// ミニスナップ種別取得
        /// </summary>
        public MiniSnapId PanelId
        {
            get { return MiniSnapId.PI_SNAP_GAMMA_TABLE; }
        }

        /// <summary>
        /// 全部更新のコマンドリスト取得
        /// </summary>
        public CommandId[] ScanCommands
        {
            get { return m_scan_commands; }
        }
        /// <summary>
        /// ミニスナップファイルを取得設定
        /// </summary>
        public Telririx.Common.CameraFile.SnapGroupFile SniValue
        {
            get { return m_sniValue; }
            // Assigning the value also rebuilds the child controls, so setting null empties the
            // panel.
            set
            {
                m_sniValue = value;
                SetSnapGroupFile(value);
            }
        }
        /// <summary>
        /// 基準値のインデックス取得
        /// </summary>
        public int BasisIndex
        {
            get { return m_basisIndex; }
            set { m_basisIndex = value; }
        }
        /// <summary>
        /// パネル初期化済みフラグ取得
        /// </summary>
        public bool IsInitializedPanel
        {
            get { return m_isInitializedPanel; }
        }

        /// <summary>
        /// パネル初期化
        /// </summary>
        /// <param name="cam_count">カメラ台数</param>
        /// <param name="cns_mode">CNS接続モード取得設定</param>
        public void Initialize(int cam_count, CnsConnectionSetting cns_mode)
        {
            // Only the first call takes effect, so the camera count and mode stay fixed once set.
            if (m_isInitializedPanel)
                return;

            m_cam_count = cam_count;
            m_cns_mode = cns_mode;
            m_isInitializedPanel = true;
        }
        /// <summary>
        /// ミニスナップコントロール取得
        /// </summary>
        /// <param name="index">カメラ番号</param>
        /// <returns>ミニスナップコントロール</returns>
        public IMiniSnap GetControl(int index)
        {
            if (m_controls != null && 0 <= index && index < m_controls.Count() && m_controls[index] != null)
                return m_controls[index];
            return null;
        }

        /// <summary>
        /// ミニスナップファイルを設定
        /// </summary>
        /// <param name="sni">ミニスナップファイル</param>
        public void SetSnapGroupFile(Telririx.Common.CameraFile.SnapGroupFile sni)
        {
            if (sni == null)
            {
                m_controls = null;
                spSnapFile.Children.Clear();
                return;
            }
            // In MULTI mode the snap files must be ordered by ascending camera number, because one
            // cursor i is walked through them. For example, with 4 cameras and files for cameras 1
            // and 3: slot 0 gets camera 1. Slot 1 stays empty and offset_left becomes 1. Slot 2
            // gets camera 3 with a left margin of one control width, so the empty position stays
            // visible. A file that arrives out of order never matches, and neither do the files
            // after it.
            if (m_cns_mode == CnsConnectionSetting.CNS_MCS)
            {
                m_controls = new IMiniSnap[m_cam_count];
                int i = 0;
                int offset_left = 0;
                for (int offset = 0; offset < m_controls.Count(); ++offset)
                {
                    if (sni.SnapFiles != null && i < sni.SnapFiles.Count()
                        && sni.SnapFiles[i] != null && sni.SnapFiles[i].m_header.m_camNo == offset + 1)
                    {
                        MsuSnapGammaTableFileControl control = new MsuSnapGammaTableFileControl();
                        control.Index = offset;
                        control.Visibility = Visibility.Visible;
                        control.SnfValue = sni.SnapFiles[i++];
                        // The margin is set only when positions were skipped; the counter resets
                        // after each placed control.
                        if (offset_left != 0)
                            control.Margin = new Thickness { Left = control.Width * offset_left, };
                        m_controls[offset] = control;
                        spSnapFile.Children.Add(control);
                        offset_left = 0;
                    }
                    else
                        offset_left++;
                }
            }
            else
            {
                // Outside MULTI mode there is a single slot, filled only when the first file's
                // camera number is 0.
                m_controls = new IMiniSnap[1];
                if (sni.SnapFiles != null && 0 < sni.SnapFiles.Count()
                    && sni.SnapFiles[0] != null && sni.SnapFiles[0].m_header.m_camNo == 0)
                {
                    MsuSnapGammaTableFileControl control = new MsuSnapGammaTableFileControl();
                    control.Index = 0;
                    control.Visibility = Visibility.Visible;
                    control.SnfValue = sni.SnapFiles[0];
                    m_controls[0] = control;
                    spSnapFile.Children.Add(control);
                }
            }
        }
        /// <summary>
        /// 基準値の設定
        /// </summary>
        /// <param name="index">基準値のインデックス</param>
        /// <param name="bw">BackgroundWorker</param>
        /// <param name="interval">設定する時間間隔</param>
        public void SetBasis(int index, BackgroundWorker bw, int interval)
        {
            // Marking the index that is already the reference is a no-op.
            if (index != BasisIndex)
            {
                IMiniSnap pre = null;
                if (BasisIndex >= 0)
                    pre = m_controls[BasisIndex];
                IMiniSnap set = null;
                if (index >= 0)
                    set = m_controls[index];
                // Each pass i advances both controls one step, clearing the old reference and
                // marking the new one. The loop ends when either call returns false or
                // cancellation is requested. BasisIndex is updated even after a cancelled run.
                for (int i = 0; ; ++i)
                {
                    if ((bw != null && bw.CancellationPending))
                        break;

                    bool setPre = true;
                    bool setIndex = true;
                    if (pre != null)
                        setPre = pre.SetBasis(false, i);
                    if (set != null)
                        setIndex = set.SetBasis(true, i);

                    if ((bw != null && bw.CancellationPending) || !setPre || !setIndex)
                        break;
                    Thread.Sleep(interval);
                }
                BasisIndex = index;
            }
        }
        /// <summary>
        /// 異常値の設定
        /// </summary>
        /// <param name="index">基準値のインデックス</param>
        /// <param name="bw">BackgroundWorker</param>
        /// <param name="interval">設定する時間間隔</param>
        public void CheckVariant(int index, BackgroundWorker bw, int interval)
        {
            IMiniSnap basis = null;
            if (m_controls != null)
            {
                // An out-of-range index leaves basis null, and each control is then compared
                // against null.
                if (0 <= index && index < m_controls.Length)
                    basis = m_controls[index];
                // Pass i steps every non-null control with the same step number and pauses after
                // each one. ret keeps only the result of the last non-null control visited. The
                // passes repeat until that result is false or cancellation is requested.
                for (int i = 0; ; ++i)
                {
                    if ((bw != null && bw.CancellationPending))
                        break;
                    bool ret = true;
                    foreach(var crl in m_controls)
                    {
                        if ((bw != null && bw.CancellationPending))
                            break;
                        if (crl != null)
                        {
                            ret = crl.CheckVariant(basis, i);
                            Thread.Sleep(interval);
                        }
                    }
                    if ((bw != null && bw.CancellationPending) || !ret || m_controls.All(c => c == null))
                        break;
                }
            }
        }

        public string[] GetExportSnapData()
        {
            // Each row starts with its quoted label. For each present camera, the matching
            // displayed value is appended as ,"value". With two cameras the second row becomes
            // "Gamma Table Standard","a","b".
            string[] data = new string[5] {
                "\"Gamma Table Gamma Type\"",
                "\"Gamma Table Standard\"",
                "\"Gamma Table Hyper\"",
                "\"Gamma Table Special\"",
                "\"Gamma Table User\"",
            };
            for (int i = 0;i < m_controls.Count(); ++i)
            {
                // Empty camera positions add no column, so columns follow the cameras that have
                // files, not the camera numbers.
                if (m_controls[i] == null)
                    continue;
                // The cast matches SetSnapGroupFile, which only ever stores this control type in
                // m_controls.
                MsuSnapGammaTableFileControl crl = (MsuSnapGammaTableFileControl)m_controls[i];
                data[0] += string.Format(",\"{0}\"", crl.GammaType.Content);
                data[1] += string.Format(",\"{0}\"", crl.Standard.Content);
                data[2] += string.Format(",\"{0}\"", crl.Hyper.Content);
                data[3] += string.Format(",\"{0}\"", crl.Special.Content);
                data[4] += string.Format(",\"{0}\"", crl.User.Content);
            }
            return data;
        }

        public MsuSnapGammaTableFilePanelControl()
        {
            // Builds the XAML tree so spSnapFile exists before SetSnapGroupFile adds children to
            // it.
            InitializeComponent();
        }
    }
}
