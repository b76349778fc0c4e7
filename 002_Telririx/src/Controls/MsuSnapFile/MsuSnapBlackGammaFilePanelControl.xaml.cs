/*
 * Builds one black gamma child control for each camera that has stored data in a snap group file,
 * and keeps them in m_controls by camera position, with null in slots that have no data.
 * Initialize must run before SniValue is set, because SetSnapGroupFile reads the camera count and
 * CNS mode that Initialize records. SetBasis and CheckVariant both run stepped loops: they pass a
 * growing step count to the children, sleep between steps, and stop when a child returns false or
 * the BackgroundWorker requests cancellation. GetExportSnapData reads each child's displayed label
 * contents into six CSV rows, one row per setting.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telririx.Common.CameraFile;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MiniSnapIF;

namespace Telririx.Controls.MsuSnapFile
{
    /// <summary>
    /// Interaction logic for MsuSnapBlackGammaFilePanelControl.xaml
    /// </summary>
    public partial class MsuSnapBlackGammaFilePanelControl : UserControl, INotifyPropertyChanged, IMiniSnapPanel
    {

        #region List Box Row Item Change

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged only when at least one handler is attached; with no subscribers
        /// it does nothing.
        /// </summary>
        private void NotifyChanged(string property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }

        #endregion

        #region private Member

        /// <summary>
        /// Scan の CommandDefinition 群
        /// </summary>
        private CommandId[] m_scan_commands = {
                                               CommandId.CMDID_BLACKGAMMAMASTER,  // Black Gamma 調整
                                               CommandId.CMDID_BLACKGAMMARGBRANGE,  // Black Gamma RGB調整
                                               CommandId.CMDID_CHUFUNC02,  // Black Gamma ON/OFF
                                           };

        /// <summary>
        /// Control の入った array
        /// </summary>
        private IMiniSnap[] m_controls;

        /// <summary>
        /// CNS mode
        /// </summary>
        private CnsConnectionSetting m_cns_mode;

        /// <summary>
        /// Camera の台数
        /// </summary>
        private int m_cam_count;

        /// <summary>
        /// Snap の Basis Index
        /// </summary>
        private int m_basisIndex = -1;

        /// <summary>
        /// Snap 設定 Data. Loop setting に入って
        /// </summary>
        private SnapGroupFile m_sniValue;

        /// <summary>
        /// 初期化かかんりょう
        /// </summary>
        private bool m_isInitializedPanel = false;
        #endregion

        public MsuSnapBlackGammaFilePanelControl()
        {
            InitializeComponent();
        }

        #region public Property

        /// <summary>
        /// Gets MiniSnap の ID
        /// </summary>
        public MiniSnapId PanelId
        {
            get { return MiniSnapId.PI_SNAP_BLACK_GAMMA; }
        }

        /// <summary>
        /// Gets MiniSnap の scan command
        /// </summary>
        public CommandId[] ScanCommands
        {
            // Returns the same array instance on every call, so a caller that changes its entries
            // changes the panel's scan commands too.
            get { return m_scan_commands; }
        }

        /// <summary>
        /// Snap 設定 Data. Loop setting に入って scan の start を押された時の setting
        /// </summary>
        public SnapGroupFile SniValue
        {
            get
            {
                return m_sniValue;
            }
            set
            {
                // The value is stored before the rebuild, so the getter returns the new file even
                // while its controls are being built; assigning null clears all children.
                m_sniValue = value;

                SetSnapGroupFile(value);
            }
        }

        /// <summary>
        /// Gets or sets Snap の Basis Index
        /// </summary>
        public int BasisIndex
        {
            get
            {
                return m_basisIndex;
            }
            set
            {
                // Only stores the index; unlike SetBasis, it runs no stepped transition on the
                // controls.
                m_basisIndex = value;
            }
        }

        /// <summary>
        /// Gets 初期化が終わっている時 True
        /// </summary>
        public bool IsInitializedPanel
        {
            get
            {
                return m_isInitializedPanel;
            }
        }

        #endregion

        #region public Method

        /// <summary>
        /// The 初期化
        /// </summary>
        /// <param name="cam_count">Camera の台数</param>
        /// <param name="cns_mode">CNS mode</param>
        public void Initialize(int cam_count, CnsConnectionSetting cns_mode)
        {
            // Only the first call takes effect; later calls with another count or mode are
            // ignored, and every later rebuild uses the first values.
            if (!m_isInitializedPanel)
            {
                m_cam_count = cam_count;
                m_cns_mode = cns_mode;

                m_isInitializedPanel = true;
            }
        }

        /// <summary>
        /// Camera 用の control を取得する
        /// </summary>
        /// <param name="index">Camera の INDEX</param>
        /// <returns>Camera 用 Control</returns>
        public IMiniSnap GetControl(int index)
        {
            // Returns null, rather than throwing, for an unbuilt array, an out-of-range index or a
            // camera slot without data.
            if (m_controls != null &&
                0 <= index && index < m_controls.Count() &&
                m_controls[index] != null)
            {
                return m_controls[index];
            }

            return null;
        }

        /// <summary>
        /// SnapGroupFile の値を設する
        /// </summary>
        /// <param name="sni"></param>
        public void SetSnapGroupFile(SnapGroupFile sni)
        {
            // Null input empties both the control array and the visible children.
            if (sni == null)
            {
                m_controls = null;

                this.spSnapFile.Children.Clear();

                return;
            }

            // In CORPORATE mode there is one slot per camera, so m_cam_count from Initialize sets
            // the array length.
            if (m_cns_mode == CnsConnectionSetting.CNS_MCS) // CORPORATE の時は配列で管理する
            {
                m_controls = new IMiniSnap[m_cam_count];

                // Snap data の Arrya
                int snap_index = 0;
                int no = 0;
                // SnapFiles must be in ascending camera order: snap_index advances only on a
                // match, and camera numbers are 1-based while i is 0-based. With 4 cameras and
                // files for cameras 1 and 3: i=0 matches file 0; at i=1 file 1 is camera 3, so no
                // becomes 1; i=2 matches; at i=3 snap_index is 2, past the end, so slot 3 stays
                // null.
                for (int i = 0; i < m_controls.Count(); i++)
                {
                    if (sni.SnapFiles != null &&
                        snap_index < sni.SnapFiles.Count() &&
                        sni.SnapFiles[snap_index] != null &&
                        sni.SnapFiles[snap_index].m_header.m_camNo == i + 1)
                    {
                        // Snap data の中が空ではない && CN 番号が現在の行番号に一致する
                        MsuSnapBlackGammaFileControl blackcontrol = new MsuSnapBlackGammaFileControl();
                        blackcontrol.Index = i;
                        blackcontrol.Visibility = Visibility.Visible;
                        blackcontrol.SnfValue = sni.SnapFiles[snap_index++];

                        // no counts the cameras skipped since the last placed control, and the
                        // left margin leaves one control width of gap for each of them; in the
                        // example above, camera 3 gets a margin of one width.
                        if (no != 0)
                        {
                            blackcontrol.Margin = new Thickness()
                            {
                                Left = blackcontrol.Width * no,
                            };
                        }

                        m_controls[i] = blackcontrol;
                        this.spSnapFile.Children.Add(blackcontrol);
                        // Resets the gap count so that the next control is offset only by the
                        // cameras skipped after this one.
                        no = 0;
                    }
                    else
                    {
                        no++;
                    }
                }
            }
            else // CORPORATE 以外の場合
            {
                // Outside CORPORATE mode there is a single slot. It is filled only when the first
                // file's camera number is 0; any other files are ignored.
                m_controls = new IMiniSnap[1];

                if (sni.SnapFiles != null && 0 < sni.SnapFiles.Count() &&
                    sni.SnapFiles[0] != null &&
                    sni.SnapFiles[0].m_header.m_camNo == 0)
                {
                    MsuSnapBlackGammaFileControl control = new MsuSnapBlackGammaFileControl();
                    control.Index = 0;
                    control.Visibility = Visibility.Visible;
                    control.SnfValue = sni.SnapFiles[0];
                    m_controls[0] = control;
                    this.spSnapFile.Children.Add(control);
                }
            }
        }

        /// <summary>
        /// Basis の値になるまで順次足したり引いたりする
        /// </summary>
        /// <param name="index">index</param>
        /// <param name="bw">BackgroundWorker</param>
        /// <param name="interval">ループの delay</param>
        public void SetBasis(int index, BackgroundWorker bw, int interval)
        {
            // Does nothing when index is already the basis, so repeated calls with the same index
            // run no loop.
            if (index != BasisIndex)
            {
                IMiniSnap befCnData = null;
                // The initial -1 means there is no previous basis to step back; a negative index
                // likewise means no new basis.
                if (BasisIndex >= 0)
                {
                    befCnData = m_controls[BasisIndex];
                }
                IMiniSnap currentCnData = null;
                if (index >= 0)
                {
                    currentCnData = m_controls[index];
                }



                // cnt is the step number. Each pass steps the old basis control with false and the
                // new one with true, and the loop ends as soon as either returns false.
                int cnt = 0;
                while (true)
                {
                    if (bw != null)
                    {
                        if (bw.CancellationPending == true)
                        {
                            break;
                        }
                    }

                    bool isBef = true;
                    bool isCur = true;

                    if (befCnData != null)
                    {
                        isBef = befCnData.SetBasis(false, cnt);
                    }

                    if (currentCnData != null)
                    {
                        isCur = currentCnData.SetBasis(true, cnt);
                    }
                    // Cancellation is checked again after the calls so that a cancel raised during
                    // a step ends the loop before the sleep.
                    if ((bw != null && bw.CancellationPending == true) || isBef == false || isCur == false)
                    {
                        break;
                    }

                    System.Threading.Thread.Sleep(interval);

                    cnt++;
                }



                // The basis is recorded even when the loop ended through cancellation.
                this.BasisIndex = index;
            }
        }

        /// <summary>
        /// Snap の比較
        /// </summary>
        /// <param name="index">比較表示する基準画面index</param>
        /// <param name="bw">BackgroundWorker</param>
        /// <param name="interval">ループの delay</param>
        public void CheckVariant(int index, BackgroundWorker bw, int interval)
        {
            // An out-of-range index leaves baseControl null, and that null is then passed to every
            // child as its comparison base.
            IMiniSnap baseControl = null;
            if (m_controls != null)
            {
                if (0 <= index && index < m_controls.Length)
                {
                    baseControl = m_controls[index];
                }

                int cnt = 0;
                while (true)
                {
                    if (bw != null)
                    {
                        if (bw.CancellationPending == true)
                        {
                            break;
                        }
                    }

                    bool isCheck = false;

                    // Every non-null child receives the same base and step count, and the panel
                    // sleeps after each one, so one pass takes about interval times the number of
                    // filled slots.
                    foreach (var control in m_controls)
                    {
                        if (bw != null)
                        {
                            if (bw.CancellationPending == true)
                            {
                                // This break leaves only the foreach; the check after the foreach
                                // then ends the outer loop.
                                break;
                            }
                        }
                        if (control != null)
                        {
                            isCheck = control.CheckVariant(baseControl, cnt);

                            System.Threading.Thread.Sleep(interval);
                        }
                    }

                    if ((bw != null && bw.CancellationPending == true) || isCheck == false)
                    {
                        break;
                    }

                    cnt++;
                }
            }
        }

        /// <summary>
        /// Export する際の Snap data を取得する
        /// </summary>
        /// <returns>Csv する row data</returns>
        public string[] GetExportSnapData()
        {
            // Each row starts with its quoted label, and every non-null control appends one quoted
            // cell. Null slots are skipped, so columns follow the order of filled slots, not
            // camera numbers: with data only for cameras 1 and 3, row 0 reads "Black Gamma", then
            // the values of cameras 1 and 3.
            string[] rows = new string[6];
            rows[0] = "\"Black Gamma\"";
            rows[1] = "\"Black Gamma Range\"";
            rows[2] = "\"Black Gamma Master\"";
            rows[3] = "\"Black Gamma R\"";
            rows[4] = "\"Black Gamma G\"";
            rows[5] = "\"Black Gamma B\"";

            for (int i = 0; i < m_controls.Count(); i++)
            {
                if (m_controls[i] != null)
                {
                    // The cast depends on SetSnapGroupFile having filled every non-null slot with
                    // MsuSnapBlackGammaFileControl.
                    MsuSnapBlackGammaFileControl control = (MsuSnapBlackGammaFileControl)m_controls[i];

                    // Each cell holds the string form of the label's Content, copied as-is between
                    // double quotes.
                    rows[0] += string.Format(",\"{0}\"", control.BlackGamma.Content);
                    rows[1] += string.Format(",\"{0}\"", control.Range.Content);
                    rows[2] += string.Format(",\"{0}\"", control.Master.Content);
                    rows[3] += string.Format(",\"{0}\"", control.Red.Content);
                    rows[4] += string.Format(",\"{0}\"", control.Green.Content);
                    rows[5] += string.Format(",\"{0}\"", control.Blue.Content);
                }
            }

            return rows;
        }
        #endregion
    }
}
