/*
 * Builds one skin-detail snapshot control per camera from a SnapGroupFile, lays them side by side
 * in a horizontal stack panel, and then highlights the reference control, checks differences and
 * exports CSV over them. Initialize must run before SniValue is set, because the layout uses the
 * stored camera count and connection mode. All later operations share the m_controls array, which
 * is indexed by display slot, can hold nulls for slots without a file, and is null until a group
 * file is set. SetBasis and CheckVariant run stepwise loops with sleeps and stop when the given
 * BackgroundWorker asks to cancel, so they block the caller for the whole loop.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MiniSnapIF;
using Telririx.Common.CameraFile;

namespace Telririx.Controls.MsuSnapFile
{
    /// <summary>
    /// MsuSnapSkinDetailFilePanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuSnapSkinDetailFilePanelControl : UserControl, INotifyPropertyChanged, IMiniSnapPanel
    {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged for the given property name only when a handler is attached.
        /// </summary>
        private void NotifyChanged(string property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }

        /// <summary>
        /// One entry per display slot: m_cam_count slots in dual mode and one slot otherwise; a
        /// slot stays null when no snap file matched it.
        /// </summary>
        private IMiniSnap[] m_controls;
        private CnsConnectionSetting m_cns_mode;
        private int m_cam_count;
        private SnapGroupFile m_sniValue;
        private bool m_isInitializedPanel = false;
        /// <summary>
        /// The read commands this panel reports through ScanCommands.
        /// </summary>
        private CommandId[] m_scan_commands = 
            {
                CommandId.CMDID_SKINDETAIL1LEVEL, 
                CommandId.CMDID_SKINDETAIL1PHASE, 
                CommandId.CMDID_SKINDETAIL1WIDTH, 
                CommandId.CMDID_SKINDETAIL1SATURATION, 
                CommandId.CMDID_SKINDETAIL2LEVEL, 
                CommandId.CMDID_SKINDETAIL2PHASE, 
                CommandId.CMDID_SKINDETAIL2WIDTH, 
                CommandId.CMDID_SKINDETAIL2SATURATION, 
                CommandId.CMDID_CHUFUNC03, 
                CommandId.CMDID_SKINDETAILCH, 
            };

        /// <summary>
        /// -1 means no control is marked as reference; SetBasis updates this after its loop ends,
        /// even when the loop was cancelled.
        /// </summary>
        private int m_basisIndex = -1;
        
        public MsuSnapSkinDetailFilePanelControl()
        {
            InitializeComponent();
        }


        public MiniSnapId PanelId
        {
            get { return MiniSnapId.PI_SNAP_SKIN_DETAIL; }
        }

        public CommandId[] ScanCommands
        {
            get { return this.m_scan_commands; }
        }

        public SnapGroupFile SniValue 
        {
            get { return m_sniValue; }
            // Assigning rebuilds the child controls at once; null empties both the array and the
            // stack panel.
            set
            {
                m_sniValue = value;
                SetSnapGroupFile(value);
            }
        }
        public int BasisIndex
        {
            get { return m_basisIndex; }
            // Only stores the index and changes no highlight, unlike SetBasis.
            set { m_basisIndex = value; }
        }
        public bool IsInitializedPanel { get { return m_isInitializedPanel; } }

        public void Initialize(int cam_count, CnsConnectionSetting cns_mode)
        {
            // Only the first call takes effect, so later calls with another count or mode are
            // ignored and every later layout keeps the first values.
            if (!IsInitializedPanel)
            {
                m_cam_count = cam_count;
                m_cns_mode = cns_mode;

                m_isInitializedPanel = true;
            }
        }

        public IMiniSnap GetControl(int index)
        {
            // Returns null instead of throwing for an out-of-range index, an empty slot, or when
            // no group file is set.
            if (m_controls != null && 0 <= index && index < m_controls.Count() && m_controls[index] != null)
            {
                return m_controls[index];
            }
            return null;
        }

        public void SetSnapGroupFile(SnapGroupFile sni)
        {
            if (sni == null)
            {
                m_controls = null;
                spSnapFile.Children.Clear();
            }
            else
            {
                // Dual mode walks camera numbers 1 to m_cam_count and consumes SnapFiles in order;
                // j advances only on a match, so files must be sorted by camera number or later
                // ones are never shown.
                if (m_cns_mode == CnsConnectionSetting.CNS_MCS)
                {
                    m_controls = new IMiniSnap[m_cam_count];

                    int j = 0;
                    int codec_no = 0;
                    for (int i = 0; i < m_controls.Count(); i++)
                    {
                        // Example: m_cam_count 4 with files for cameras 1 and 3: i=0 matches file
                        // 0, i=1 has no match so codec_no becomes 1, i=2 matches file 1 and gets a
                        // left margin of one control width, then codec_no resets to 0.
                        if ((sni.SnapFiles != null) && (j < sni.SnapFiles.Count()) && (sni.SnapFiles[j] != null) && (sni.SnapFiles[j].m_header.m_camNo == i + 1))
                        {
                            MsuSnapSkinDetailFileControl s = new MsuSnapSkinDetailFileControl();
                            s.Index = i;
                            s.Visibility = Visibility.Visible;
                            s.SnfValue = sni.SnapFiles[j];

                            // 同じコーデックの場合
                            if (codec_no > 0)
                            {
                                // The margin leaves a gap of one control width per camera skipped
                                // just before, so each control stays in its camera's column.
                                Thickness s_margin = new Thickness();
                                s_margin.Left = s.Width * codec_no;
                                s.Margin = s_margin;
                            }

                            m_controls[i] = s;
                            spSnapFile.Children.Add(s);

                            j++;
                            codec_no = 0;
                        }
                        else
                        {
                            // Counts consecutive cameras that have no file.
                            codec_no++;
                        }
                    }
                }
                else
                {
                    // Other modes use a single slot, filled only when the first file carries
                    // camera number 0.
                    m_controls = new IMiniSnap[1];

                    if ((sni.SnapFiles != null) && 0 < sni.SnapFiles.Count() && (sni.SnapFiles[0] != null) && (sni.SnapFiles[0].m_header.m_camNo == 0))
                    {
                        MsuSnapSkinDetailFileControl s = new MsuSnapSkinDetailFileControl();
                        s.Index = 0;
                        s.Visibility = Visibility.Visible;
                        s.SnfValue = sni.SnapFiles[0];

                        m_controls[0] = s;
                        spSnapFile.Children.Add(s);
                    }
                }
            }
        }

        /**
        * @brief   基準となるControlのBasis_ボタンチェックを行います
        * @param   [in] index 画像Indexを指定 0:A 1:B,
        *          [in] BackgroundWorker
        * @return  無し
        */
        public void SetBasis(int index, BackgroundWorker bw, int interval)
        {
            // When index already is the basis, no loop runs and nothing changes.
            if (index != BasisIndex)
            {
                // 除外するControl
                IMiniSnap prev_ctl = null;
                if (BasisIndex >= 0)
                {
                    // BasisIndex and index are used as array indexes without checks, so each must
                    // be -1 or a valid slot and m_controls must be set.
                    prev_ctl = m_controls[BasisIndex];
                }

                // 設定するコントロール
                IMiniSnap next_ctl = null;
                if (index >= 0)
                {
                    next_ctl = m_controls[index];
                }

                int i = 0;
                // Each pass i goes to both the old and the new basis control; the loop goes on
                // until cancellation or until either control's SetBasis returns false, pausing
                // interval milliseconds between passes.
                while (true)
                {
                    if (bw != null && bw.CancellationPending)
                        break;

                    bool ret_prev = true;
                    bool ret_next = true;

                    if (prev_ctl != null)
                    {
                        ret_prev = prev_ctl.SetBasis(false, i);
                    }
                    if (next_ctl != null)
                    {
                        ret_next = next_ctl.SetBasis(true, i);
                    }

                    if ((bw != null && bw.CancellationPending) || (!ret_prev) || (!ret_next))
                    {
                        break;
                    }

                    System.Threading.Thread.Sleep(interval);

                    i++;
                }
                // Recorded even when the loop stopped through cancellation.
                BasisIndex = index;
            }
        }

        /**
        * @brief   基準となるControlと各Controlの差異をチェックする
        * @param   [in] index 画像Indexを指定 0:A 1:B
        *          [in] BackgroundWorker
        * @return  無し
        */
        public void CheckVariant(int index, BackgroundWorker bw, int interval)
        {
            IMiniSnap basis = null;
            if (m_controls != null)
            {
                // An out-of-range index leaves basis null, and null is still passed to every
                // control.
                if (0 <= index && index < m_controls.Length)
                    basis = m_controls[index];

                int i = 0;
                // Each pass i calls CheckVariant on every non-null control with a sleep after each
                // call; ret is overwritten per control, so only the last non-null control's result
                // decides whether another pass runs.
                while (true)
                {
                    if (bw != null && bw.CancellationPending)
                        break;

                    bool ret = false;
                    foreach (IMiniSnap snp in m_controls)
                    {
                        // This break leaves only the foreach; the check after it then ends the
                        // outer loop.
                        if (bw != null && bw.CancellationPending)
                            break;

                        if (snp != null)
                        {
                            ret = snp.CheckVariant(basis, i);
                            System.Threading.Thread.Sleep(interval);
                        }
                    }
                    if ((bw != null && bw.CancellationPending) || (!ret))
                    {
                        break;
                    }
                    i++;
                }
            }
        }

        /**
        * @brief    CSVエクスポート用データ取得処理
        * @param    なし
        * @return   CSV行の配列
        */
        public string[] GetExportSnapData()
        {
            // Each entry starts as a quoted row label and becomes one CSV row, with every
            // control's value appended as a further quoted column.
            string[] csv_header = { "\"Natural Skin Detail\"",
                                    "\"Skin Detail\"",
                                    "\"Skin Detail 1\"",
                                    "\"Skin Detail 1 Level\"",
                                    "\"Skin Detail 1 Phase\"",
                                    "\"Skin Detail 1 Width\"",
                                    "\"Skin Detail 1 Saturation\"",
                                    "\"Skin Detail 2\"",
                                    "\"Skin Detail 2 Level\"",
                                    "\"Skin Detail 2 Phase\"",
                                    "\"Skin Detail 2 Width\"",
                                    "\"Skin Detail 2 Saturation\"",
                                    "\"Skin Detail 3\"",
                                    "\"Skin Detail 3 Level\"",
                                    "\"Skin Detail 3 Phase\"",
                                    "\"Skin Detail 3 Width\"",
                                    "\"Skin Detail 3 Saturation\"", };

            // m_controls is not null-checked, so export requires a group file to be set. Empty
            // slots are skipped and give no column; two controls with Level1 values 10 and 12 give
            // the row "Skin Detail 1 Level","10","12".
            for (int i = 0; i < m_controls.Count(); i++)
            {
                if (m_controls[i] != null)
                {
                    // The cast holds because SetSnapGroupFile stores only
                    // MsuSnapSkinDetailFileControl instances.
                    MsuSnapSkinDetailFileControl snp = (MsuSnapSkinDetailFileControl)m_controls[i];
                    csv_header[0] += string.Format(",\"{0}\"", snp.NaturalSkinDetail.Content);
                    csv_header[1] += string.Format(",\"{0}\"", snp.SkinDetail.Content);
                    csv_header[2] += string.Format(",\"{0}\"", snp.SkinDetail1.Content);
                    csv_header[3] += string.Format(",\"{0}\"", snp.Level1.Content);
                    csv_header[4] += string.Format(",\"{0}\"", snp.Phase1.Content);
                    csv_header[5] += string.Format(",\"{0}\"", snp.Width1.Content);
                    csv_header[6] += string.Format(",\"{0}\"", snp.Saturation1.Content);
                    csv_header[7] += string.Format(",\"{0}\"", snp.SkinDetail2.Content);
                    csv_header[8] += string.Format(",\"{0}\"", snp.Level2.Content);
                    csv_header[9] += string.Format(",\"{0}\"", snp.Phase2.Content);
                    csv_header[10] += string.Format(",\"{0}\"", snp.Width2.Content);
                    csv_header[11] += string.Format(",\"{0}\"", snp.Saturation2.Content);
                    csv_header[12] += string.Format(",\"{0}\"", snp.SkinDetail3.Content);
                    csv_header[13] += string.Format(",\"{0}\"", snp.Level3.Content);
                    csv_header[14] += string.Format(",\"{0}\"", snp.Phase3.Content);
                    csv_header[15] += string.Format(",\"{0}\"", snp.Width3.Content);
                    csv_header[16] += string.Format(",\"{0}\"", snp.Saturation3.Content);
                }
            }

            return csv_header;
        }
    }
}
