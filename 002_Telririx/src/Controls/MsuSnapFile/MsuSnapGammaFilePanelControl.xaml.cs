/*
 * Builds one gamma column per camera from a snap group file inside the horizontal stack panel,
 * then drives those columns to mark a reference camera, flag differing values and export CSV rows.
 * Initialize has to run before SniValue is set, because SetSnapGroupFile reads the camera count
 * and connection mode stored there. m_controls is the shared state: it is rebuilt on every set, is
 * null after a null set, and holds one slot per camera position, with empty slots left null.
 * SetBasis and CheckVariant are blocking polling loops that sleep between passes and stop on
 * BackgroundWorker cancellation.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using Telririx.Common.CameraFile;
using Telririx.Common.MiniSnapIF;
using Telririx.Common.CnaClassLibrary;
using System.Threading;

namespace Telririx.Controls.MsuSnapFile
{
    /// <summary>
    /// MsuSnapGammaFilePanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuSnapGammaFilePanelControl : UserControl, INotifyPropertyChanged, IMiniSnapPanel
    {
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyChanged(string property)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(property));
        }
        private IMiniSnap[] m_controls;
        /// <summary>
        /// Index 0 holds CMD_NULL for the master entry, followed by one reset command for each of
        /// camera slots 1 to 5. Callers read the array through ScanCommands.
        /// </summary>
        private CommandId[] m_scan_commands = new CommandId[]
        {
            CommandId.CMDID_GAMMAMASTER,                     // Master
            CommandId.CMDID_CHUFUNC01,                       // ON/OFF
        };
        public MiniSnapId PanelId
        {
            get { return MiniSnapId.PI_SNAP_GAMMA; }
        }
        public CommandId[] ScanCommands
        {
            get { return m_scan_commands; }
        }
        private CnsConnectionSetting m_cns_mode;
        private int m_cam_count;

        private SnapGroupFile m_sniValue;
        /// <summary>
        /// Assigning the value rebuilds the columns right away, and assigning null removes them
        /// all.
        /// </summary>
        public SnapGroupFile SniValue
        {
            get { return m_sniValue; }
            set
            {
                m_sniValue = value;
                this.SetSnapGroupFile(value);
            }
        }
        /// <summary>
        /// -1 means no reference column is set. SetBasis writes this value after its loop finishes.
        /// </summary>
        private int m_basisIndex = -1;
        public int BasisIndex
        {
            get { return m_basisIndex; }
            set { m_basisIndex = value; }
        }

        private bool m_isInitializedPanel = false;
        public bool IsInitializedPanel
        {
            get { return m_isInitializedPanel; }
        }

        public MsuSnapGammaFilePanelControl()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Only the first call has any effect, so the camera count and mode stay fixed for the life
        /// of the panel.
        /// </summary>
        public void Initialize(int cam_count, CnsConnectionSetting cns_mode)
        {
            if (!this.m_isInitializedPanel)
            {
                this.m_cam_count = cam_count;
                this.m_cns_mode = cns_mode;

                this.m_isInitializedPanel = true;
            }
        }
        /// <summary>
        /// Returns null when no columns are built, when the index is out of range, or when the
        /// slot's camera had no file.
        /// </summary>
        public IMiniSnap GetControl(int index)
        {
            if (this.m_controls != null &&
                0 <= index &&
                index < this.m_controls.Count() &&
                this.m_controls[index] != null)
            {
                return this.m_controls[index];
            }
            return null;
        }
        public void SetSnapGroupFile(SnapGroupFile sni)
        {
            MsuSnapGammaFileControl con;

            if (sni == null)
            {
                this.m_controls = null;
                spSnapFile.Children.Clear();
                return;
            }

            // Separate mode gives one slot per camera. SnapFiles are matched in order by m_camNo
            // == i + 1, so they must be sorted by ascending camera number.
            if (this.m_cns_mode == CnsConnectionSetting.CNS_MCS)
            {
                this.m_controls = new IMiniSnap[this.m_cam_count];
                // GetSnfCnt moves forward only on a match. videoNGCnt counts the consecutive slots
                // that had no matching file.
                int GetSnfCnt = 0;
                int videoNGCnt = 0;

                for (int i = 0; i < this.m_controls.Count(); i++)
                {
                    if (sni.SnapFiles != null &&
                        GetSnfCnt < sni.SnapFiles.Count() &&
                        sni.SnapFiles[GetSnfCnt] != null &&
                        sni.SnapFiles[GetSnfCnt].m_header.m_camNo == (i + 1))
                    {
                        con = new MsuSnapGammaFileControl();
                        con.Index = i;
                        con.Visibility = System.Windows.Visibility.Visible;
                        con.SnfValue = sni.SnapFiles[GetSnfCnt++];

                        // Example: files exist for cameras 1 and 3 only. Slot 1 finds camera 3
                        // instead of 2, so videoNGCnt becomes 1. Camera 3's column then gets a
                        // left margin of one column width and stays lined up under its camera
                        // position.
                        if (videoNGCnt > 0)
                        {
                            var leftMargin = con.Width * videoNGCnt;
                            con.Margin = new System.Windows.Thickness()
                            {
                                Left = leftMargin
                            };
                        }

                        this.m_controls[i] = con;
                        this.spSnapFile.Children.Add(con);

                        videoNGCnt = 0;
                    }
                    else
                    {
                        // NGカメラ対策
                        videoNGCnt++;
                    }
                }
            }
            else
            {
                // Any other mode uses a single slot. It is filled only when the first file carries
                // camera number 0.
                this.m_controls = new IMiniSnap[1];

                if (sni.SnapFiles != null &&
                    0 < sni.SnapFiles.Count() &&
                    sni.SnapFiles[0] != null &&
                    sni.SnapFiles[0].m_header.m_camNo == 0)
                {
                    con = new MsuSnapGammaFileControl();
                    con.Index = 0;
                    con.Visibility = System.Windows.Visibility.Visible;
                    con.SnfValue = sni.SnapFiles[0];

                    this.m_controls[0] = con;
                    this.spSnapFile.Children.Add(con);
                }
            }
        }
        /// <summary>
        /// Does nothing when the index is already the reference. Each pass calls SetBasis(false,
        /// count) on the old column and SetBasis(true, count) on the new one, then sleeps interval
        /// ms. The loop stops when either call returns false or cancellation is requested. A
        /// missing column counts as finished.
        /// </summary>
        public void SetBasis(int index, BackgroundWorker bw, int interval)
        {
            if (index != this.BasisIndex)
            {
                IMiniSnap prevCtrl = null;
                if (this.BasisIndex >= 0) prevCtrl = this.m_controls[this.BasisIndex];

                IMiniSnap currCtrl = null;
                if (index >= 0) currCtrl = this.m_controls[index];

                int count = 0;
                while (true)
                {
                    if (bw != null && bw.CancellationPending)
                    {
                        break;
                    }

                    bool b1 = true;
                    bool b2 = true;

                    if (prevCtrl != null)
                        b1 = prevCtrl.SetBasis(false, count);

                    if (currCtrl != null)
                        b2 = currCtrl.SetBasis(true, count);

                    if ((bw != null && bw.CancellationPending) || !b1 || !b2)
                    {
                        break;
                    }

                    Thread.Sleep(interval);
                    count++;
                }

                // This is updated even when the loop ended because of cancellation.
                this.BasisIndex = index;
            }
        }
        /// <summary>
        /// An out-of-range index passes null as the reference to every column. Each pass calls
        /// CheckVariant on every non-null column, sleeping after each call, and repeats with an
        /// increasing count.
        /// </summary>
        public void CheckVariant(int index, BackgroundWorker bw, int interval)
        {
            IMiniSnap currCtrl = null;

            // Nothing happens when no columns are built.
            if (this.m_controls != null)
            {
                if (0 <= index && index < this.m_controls.Length)
                {
                    currCtrl = this.m_controls[index];
                }

                int count = 0;
                while (true)
                {
                    if (bw != null && bw.CancellationPending)
                    {
                        break;
                    }

                    bool b = this.m_controls.Any(c => c != null);

                    foreach (var ctrl in this.m_controls)
                    {
                        if (bw != null && bw.CancellationPending)
                        {
                            break;
                        }

                        if (ctrl != null)
                        {
                            // b is overwritten on each call, so the pass result comes from the
                            // last non-null column visited.
                            b = ctrl.CheckVariant(currCtrl, count);
                            Thread.Sleep(interval);
                        }
                    }

                    if ((bw != null && bw.CancellationPending) || !b)
                        break;

                    count++;
                }
            }
        }

        /// <summary>
        /// Returns six rows. Each row starts with its quoted label and adds one quoted field per
        /// non-null column, in slot order. Example: columns showing 1 and 2 give "Gamma","1","2".
        /// </summary>
        public string[] GetExportSnapData()
        {
            var csvString = new string[6];

            // ヘッダー出力
            csvString[0] = "\"Gamma\"";
            csvString[1] = "\"Gamma Step\"";
            csvString[2] = "\"Gamma Master\"";
            csvString[3] = "\"Gamma R\"";
            csvString[4] = "\"Gamma G\"";
            csvString[5] = "\"Gamma B\"";

            for (int i = 0; i < this.m_controls.Count(); i++)
            {
                if (m_controls[i] != null)
                {
                    MsuSnapGammaFileControl control;
                    // The cast holds because SetSnapGroupFile stores only MsuSnapGammaFileControl
                    // instances.
                    control = (MsuSnapGammaFileControl)this.m_controls[i];

                    csvString[0] += string.Format(",\"{0}\"", control.Gamma.Content);
                    csvString[1] += string.Format(",\"{0}\"", control.Step.Content);
                    csvString[2] += string.Format(",\"{0}\"", control.Master.Content);
                    csvString[3] += string.Format(",\"{0}\"", control.Red.Content);
                    csvString[4] += string.Format(",\"{0}\"", control.Green.Content);
                    csvString[5] += string.Format(",\"{0}\"", control.Blue.Content);
                }
            }
            return csvString;
        }
    }
}
