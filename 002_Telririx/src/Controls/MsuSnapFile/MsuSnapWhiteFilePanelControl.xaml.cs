/*
 * Holds one white-balance snapshot control per camera, laid out in a horizontal strip and built
 * from a snapshot group file. Initialize must run before SniValue is set, because the camera count
 * and connection mode it stores decide how many slots exist and which snapshot fills each.
 * SetBasis and CheckVariant repeat calls on the child controls with a sleep between them. They
 * stop when an optional BackgroundWorker requests cancellation or a child returns false.
 * GetExportSnapData reads the displayed labels back out as four quoted comma-separated rows.
 */
using System;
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
    /// MsuSnapWhiteFilePanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuSnapWhiteFilePanelControl : UserControl, INotifyPropertyChanged, IMiniSnapPanel
    {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged for the given name only when a handler is attached.
        /// </summary>
        void NotifyChanged(string property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }

        public MiniSnapId PanelId { get { return MiniSnapId.PI_SNAP_WHITE; } }

        /// <summary>スキャンコマンド</summary>
        private CommandId[] m_scan_commands = { CommandId.CMDID_WHITER, CommandId.CMDID_WHITEG, CommandId.CMDID_WHITEB, CommandId.CMDID_CHUFUNC04 };
        /// <summary>スキャンコマンド</summary>
        public CommandId[] ScanCommands { get { return m_scan_commands; } }

        /// <summary>
        /// Holds one slot per camera in the second-camera mode, or a single slot otherwise. A slot
        /// stays null when no snapshot matched it.
        /// </summary>
        IMiniSnap[] m_controls;

        /// <summary>接続設定</summary>
        private CnsConnectionSetting m_cns_mode;

        /// <summary>測定機数</summary>
        private int m_cam_count;

        /// <summary>snファイルインスタンス</summary>
        private SnapGroupFile m_sniValue;

        /// <summary>snファイルインスタンス</summary>
        public SnapGroupFile SniValue { get { return m_sniValue; } set { m_sniValue = value; SetSnapGroupFile(value); } }

        /// <summary>ベースコンポーネントのインデックス番号</summary>
        private int m_basisIndex = -1;

        /// <summary>ベースコンポーネントのインデックス番号</summary>
        public int BasisIndex { get { return m_basisIndex; } set { m_basisIndex = value; } }

        /// <summary>初期化状態</summary>
        private bool m_isInitializedPanel;

        /// <summary>初期化状態</summary>
        public bool IsInitializedPanel { get { return m_isInitializedPanel; } }
        
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MsuSnapWhiteFilePanelControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// SNAPパネルを初期化
        /// </summary>
        /// <param name="cam_count">測定機数</param>
        /// <param name="cns_mode">接続設定</param>
        public void Initialize(int cam_count, CnsConnectionSetting cns_mode)
        {
            // Only the first call takes effect. Later calls with another count or mode are
            // ignored.
            if (!m_isInitializedPanel)
            {
                m_cam_count = cam_count;
                m_cns_mode = cns_mode;
                m_isInitializedPanel = true;
            }
        }

        /// <summary>
        /// 設定した値とインデックス番号よりコントロールを返します
        /// </summary>
        /// <param name="index">インデックス番号</param>
        /// <returns>コントロール</returns>
        public IMiniSnap GetControl(int index)
        {
            // Returns null for a missing array, an index out of range, or a slot left empty.
            if (m_controls != null && 0 <= index && index < m_controls.Count() && m_controls[index] != null)
            {
                return m_controls[index];
            }

            return null;
        }

        /// <summary>
        /// SNAPパネルに設定した値を表示
        /// </summary>
        /// <param name="sni"></param>
        public void SetSnapGroupFile(SnapGroupFile sni)
        {
            // A null file clears both the strip and the slots, so GetControl then returns null for
            // every index.
            if (sni == null)
            {
                m_controls = null;
                this.spSnapFile.Children.Clear();
                return;
            }   

            if(m_cns_mode == CnsConnectionSetting.CNS_MCS)
            {
                m_controls = new IMiniSnap[m_cam_count];
                int snfCount = 0;
                // hiddenCnt counts the consecutive slots left empty since the last control was
                // placed.
                int hiddenCnt = 0;

                for (int i = 0; i < m_controls.Count(); i++)
                {
                    // Snapshots are consumed in order and must be sorted by camera number starting
                    // at 1. When one doesn't match camera i+1, slot i stays empty and the same
                    // snapshot is tried against the next slot. Example: three cameras with
                    // snapshots for cameras 1 and 3 fill slot 0, leave slot 1 empty, and fill slot
                    // 2.
                    if (sni.SnapFiles != null && snfCount < sni.SnapFiles.Count() && sni.SnapFiles[snfCount] != null && sni.SnapFiles[snfCount].m_header.m_camNo == i + 1)
                    {
                        MsuSnapWhiteFileControl ctrl = new MsuSnapWhiteFileControl();
                        ctrl.Index = i;
                        ctrl.Visibility = System.Windows.Visibility.Visible;
                        ctrl.SnfValue = sni.SnapFiles[snfCount++];

                        if (hiddenCnt > 0)
                        {
                            // Empty slots add no child, so the next control gets a left margin of
                            // its own width per skipped camera. This keeps it at its camera's
                            // position: one skipped camera gives one control width.
                            ctrl.Margin = new Thickness(ctrl.Width * hiddenCnt, 0, 0, 0);
                        }

                        m_controls[i] = ctrl;
                        this.spSnapFile.Children.Add(ctrl);
                        hiddenCnt = 0;
                    }
                    else
                    {
                        hiddenCnt++;
                    }
                }
            }
            else
            {
                // In any other mode there is a single slot, filled only when the first snapshot
                // has camera number 0.
                m_controls = new IMiniSnap[1];

                if (sni.SnapFiles != null && 0 < sni.SnapFiles.Count() && sni.SnapFiles[0] != null && sni.SnapFiles[0].m_header.m_camNo == 0)
                {
                    MsuSnapWhiteFileControl ctrl = new MsuSnapWhiteFileControl();
                    ctrl.Index = 0;
                    ctrl.Visibility = System.Windows.Visibility.Visible;
                    ctrl.SnfValue = sni.SnapFiles[0];
                    m_controls[0] = ctrl;
                    this.spSnapFile.Children.Add(ctrl);
                }
            }
        }

        /// <summary>
        /// ベースコンポーネントの設定
        /// </summary>
        /// <param name="index"></param>
        public void SetBasis(int index, BackgroundWorker bw, int interval)
        {
            // Does nothing when the index is already the basis. An index of -1 means there is no
            // control on that side.
            if (index != BasisIndex)
            {
                IMiniSnap ctrlOld = null;
                if (BasisIndex >= 0)
                {
                    // Unlike GetControl, these indexes are not range-checked, so they must be
                    // valid slots of the current array.
                    ctrlOld = m_controls[BasisIndex];
                }

                IMiniSnap ctrlNew = null;
                if (index >= 0)
                {
                    ctrlNew = m_controls[index];
                }

                int cnt = 0;

                // Repeats the unmark and mark calls with a rising step count, sleeping interval
                // milliseconds between rounds. The children decide when the sequence ends by
                // returning false.
                while (true)
                {
                    if (bw != null && bw.CancellationPending)
                    {
                        break;
                    }

                    bool isCall1 = true;
                    bool isCall2 = true;

                    if (ctrlOld != null)
                    {
                        // 設定解除
                        isCall1 = ctrlOld.SetBasis(false, cnt);
                    }
                    if (ctrlNew != null)
                    {
                        // 設定
                        isCall2 = ctrlNew.SetBasis(true, cnt);
                    }

                    // Both calls run before this check, so in the round where one control
                    // finishes, the other still gets its call.
                    if ((bw != null && bw.CancellationPending) || !isCall1 || !isCall2)
                    {
                        break;
                    }
                    System.Threading.Thread.Sleep(interval);
                    cnt++;
                }

                // The new basis is recorded even when the loop ended by cancellation.
                BasisIndex = index;
            }
        }

        /// <summary>
        /// コンポーネント間の分散をチェック
        /// </summary>
        /// <param name="index"></param>
        public void CheckVariant(int index, BackgroundWorker bw, int interval)
        {
            // ctrlOther stays null for an out-of-range index, and each child then receives null as
            // the reference.
            IMiniSnap ctrlOther = null;
            if (m_controls != null)
            {
                // インデックス値のチェック
                if (0 <= index && index < m_controls.Length)
                {
                    ctrlOther = m_controls[index];
                }
                int cnt = 0;

                while (true)
                {
                    // キャンセルボタンが押された時点でbreak
                    if (bw != null && bw.CancellationPending)
                    {
                        break;
                    }

                    bool isCall = false;
                    // Every placed control is compared against the reference, the reference itself
                    // included, with a sleep after each call.
                    foreach (IMiniSnap ctrl in m_controls)
                    {
                        if (bw != null && bw.CancellationPending)
                        {
                            break;
                        }

                        if (ctrl != null)
                        {
                            // isCall is overwritten for each control, so only the last placed
                            // control's result decides whether another round runs.
                            isCall = ctrl.CheckVariant(ctrlOther, cnt);
                            System.Threading.Thread.Sleep(interval);
                        }
                    }

                    if ((bw != null && bw.CancellationPending) || !isCall)
                    {
                        break;
                    }
                    // cnt is the round number passed to every control.
                    cnt++;
                }
            }
        }

        public string[] GetExportSnapData()
        {
            // Each row starts with its quoted label, and each placed camera appends ,"value". Two
            // cameras with ATW 1 and 2 give "White ATW","1","2".
            string[] sortId = { "\"White ATW\"", "\"White R\"", "\"White G\"", "\"White B\"" };

            for (int i = 0; i < m_controls.Count(); i++)
            {
                // Empty slots add no column, so columns follow the placed controls rather than
                // camera numbers.
                if (m_controls[i] == null)
                {
                    continue;
                }
                // SetSnapGroupFile only ever places MsuSnapWhiteFileControl instances, which is
                // what this cast relies on.
                MsuSnapWhiteFileControl ctrl = (MsuSnapWhiteFileControl)m_controls[i];
                sortId[0] += string.Format(",\"{0}\"", ctrl.Atw.Content);
                sortId[1] += string.Format(",\"{0}\"", ctrl.Red.Content);
                sortId[2] += string.Format(",\"{0}\"", ctrl.Green.Content);
                sortId[3] += string.Format(",\"{0}\"", ctrl.Blue.Content);
            }

            return sortId;
        }
    }
}
