/*
 * Shows a snapshot group's shutter values as a horizontal row of per-camera controls, built when
 * SniValue is set after Initialize has fixed the camera count and connection mode. In
 * multi-connection mode each snapshot file goes into the slot matching its camera number, and
 * skipped cameras become a left margin on the next shown control; otherwise there is a single
 * slot. SetBasis and CheckVariant drive numbered passes over the child controls, sleeping between
 * calls, until a child returns false or the BackgroundWorker is cancelled. GetExportSnapData turns
 * the displayed labels into six quoted CSV rows, one column per shown camera.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;

using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CameraFile;
using Telririx.Common.MiniSnapIF;
using System.Threading;

namespace Telririx.Controls.MsuSnapFile
{
    /// <summary>
    /// MsuSnapShutterFilePanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuSnapShutterFilePanelControl : UserControl, System.ComponentModel.INotifyPropertyChanged, IMiniSnapPanel
    {
        /// <summary>
        /// Command ids that this class only hands out through ScanCommands.
        /// </summary>
        private CommandId[] m_scan_commands = new CommandId[]
        {
            CommandId.CMDID_SHUTTERSLSSELECT, 
            CommandId.CMDID_SHUTTERSELECT, 
            CommandId.CMDID_SHUTTERECSFREQUENCY, 
            CommandId.CMDID_CHUFUNC01, 
            CommandId.CMDID_CHUFUNC06, 
        };

        /// <summary>
        /// One slot per camera position, in camera order; a null slot means that camera had no
        /// snapshot file. The whole array is null before the first build and after SniValue is set
        /// to null.
        /// </summary>
        private IMiniSnap[] m_controls;

        private CnsConnectionSetting m_cns_mode;
        private int m_cam_count;
        private SnapGroupFile m_sniValue;

        /// <summary>
        /// Index into m_controls of the reference camera; -1 means none, which SetBasis treats as
        /// nothing to reset or nothing to set.
        /// </summary>
        private int m_basisIndex = -1;

        private bool m_isInitializedPanel = false;

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyChanged(string property)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }

        #region IMiniSnapPanel メンバー

        public MiniSnapId PanelId
        {
            get { return MiniSnapId.PI_SNAP_SHUTTER; }
        }

        public CommandId[] ScanCommands
        {
            get { return this.m_scan_commands; }
        }

        public SnapGroupFile SniValue
        {
            get { return this.m_sniValue; }
            set
            {
                this.m_sniValue = value;
                this.SetSnapGroupFile(value);
            }
        }

        public int BasisIndex
        {
            get { return this.m_basisIndex; }
            set { this.m_basisIndex = value; }
        }
        #endregion

        #region IMiniSnapPanel メンバー


        public bool IsInitializedPanel
        {
            get { return this.m_isInitializedPanel; }
        }


        /// <summary>
        /// Only the first call takes effect, so later calls cannot change the camera count or mode.
        /// It must run before SniValue is set, because with m_cam_count still 0 the multi-mode
        /// build makes an empty array and shows nothing.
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
        /// Returns null for an out-of-range index, before any build, or for a blank camera slot.
        /// </summary>
        public IMiniSnap GetControl(int index)
        {
            if (this.m_controls != null && 0 <= index && index < this.m_controls.Count() && this.m_controls[index] != null)
            {
                return this.m_controls[index];
            }
            else
            {
                return null;
            }
        }

        public void SetSnapGroupFile(SnapGroupFile sni)
        {
            if (sni == null)
            {
                this.m_controls = null;
                this.spSnapFile.Children.Clear();
                return;
            }

            // コントロールの作成
            if (this.m_cns_mode == CnsConnectionSetting.CNS_MCS)
            {
                this.m_controls = new IMiniSnap[this.m_cam_count];
                // Files must be ordered by ascending camera number starting at 1. Example with 4
                // cameras and files for cameras 1 and 3: position 0 gets a control, position 1 is
                // blank, position 2 gets a control with margin Width*1, and position 3 is blank.
                // Trailing blanks add no margin.
                int file_pos = 0;	// sni.snapfileのポジション
                int blank_count = 0;
                for (int cam_pos = 0; cam_pos < this.m_controls.Count(); cam_pos++)
                {
                    // カメラ番号が違うなら次のカメラ番号へ
                    if (sni.SnapFiles != null && file_pos < sni.SnapFiles.Count() && sni.SnapFiles[file_pos] != null && sni.SnapFiles[file_pos].m_header.m_camNo == cam_pos + 1)
                    {
                        MsuSnapShutterFileControl ctrl = new MsuSnapShutterFileControl(this.Cna);
                        ctrl.Index = cam_pos;
                        ctrl.Visibility = Visibility.Visible;
                        ctrl.SnfValue = sni.SnapFiles[file_pos++];
                        if (blank_count != 0)
                        {
                            // The gap is the width of one control per skipped camera, so the
                            // columns stay aligned with camera positions.
                            ctrl.Margin = new Thickness() { Left = ctrl.Width * blank_count };
                        }
                        this.m_controls[cam_pos] = ctrl;
                        this.spSnapFile.Children.Add(ctrl);
                        blank_count = 0;
                    }
                    else
                    {
                        // 空白を表示
                        blank_count++;
                    }
                }
            }
            else
            {
                // Single mode keeps one slot, filled only when the first file's camera number is
                // 0.
                this.m_controls = new IMiniSnap[1];
                if (sni.SnapFiles != null && 0 < sni.SnapFiles.Count() && sni.SnapFiles[0] != null && sni.SnapFiles[0].m_header.m_camNo == 0)
                { 
                    MsuSnapShutterFileControl ctrl = new MsuSnapShutterFileControl(this.Cna);
                    ctrl.Index = 0;
                    ctrl.Visibility = Visibility.Visible;
                    ctrl.SnfValue = sni.SnapFiles[0];
                    this.m_controls[0] = ctrl;
                    this.spSnapFile.Children.Add(ctrl);
                }
            }
        }

        /// <summary>
        /// Does nothing if index is already the reference. Otherwise each pass i sends step i to
        /// clear the old reference and to mark the new one. It stops on cancel or when either call
        /// returns false. BasisIndex is updated even after a cancel.
        /// </summary>
        public void SetBasis(int index, BackgroundWorker bw, int interval)
        {
            if (index != this.BasisIndex)
            {
                // 以前のコントロールのリセット
                IMiniSnap prevControl = null;
                if (this.BasisIndex >= 0)
                {
                    prevControl = this.m_controls[this.BasisIndex];
                }

                // 新しいコントロールのセット
                IMiniSnap newControl = null;
                if (index >= 0)
                {
                    newControl = this.m_controls[index];
                }

                // コマンドの送信
                for (int i = 0; ; i++)
                {
                    // Cancel is checked before the calls and again after them, so a cancelled
                    // worker neither sends the next step nor sleeps.
                    if (bw != null && bw.CancellationPending)
                    {
                        break;
                    }

                    bool result1 = true;
                    bool result2 = true;
                    if (prevControl != null)
                    {
                        result1 = prevControl.SetBasis(false, i);
                    }
                    if (newControl != null)
                    {
                        result2 = newControl.SetBasis(true, i);
                    }

                    if ((bw != null && bw.CancellationPending) || !result1 || !result2)
                    {
                        break;
                    }

                    Thread.Sleep(interval);
                }

                this.BasisIndex = index;
            }
        }

        /// <summary>
        /// When index is out of range, each control is compared against a null base.
        /// </summary>
        public void CheckVariant(int index, BackgroundWorker bw, int interval)
        {
            // 比較基準となるコントロール
            IMiniSnap baseControl = null;

            if (this.m_controls != null)
            {
                if (0 <= index && index < this.m_controls.Length)
                {
                    baseControl = this.m_controls[index];
                }

                for (int i = 0; ; i++)
                {
                    if (bw != null && bw.CancellationPending)
                    {
                        break;
                    }

                    bool iResult = false;

                    // Every non-null control gets step i, with an interval-millisecond sleep after
                    // each call. The pass result is whatever the last control called returned.
                    foreach (IMiniSnap irptr in this.m_controls)
                    {
                        if (bw != null && bw.CancellationPending)
                        {
                            break;
                        }

                        if (irptr != null)
                        {
                            iResult = irptr.CheckVariant(baseControl, i);

                            Thread.Sleep(interval);
                        }
                    }

                    if ((bw != null && bw.CancellationPending) || !iResult)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Each row starts with its caption, then adds one quoted cell per non-null slot in camera
        /// order, so blank cameras add no cell. The cast holds because SetSnapGroupFile only stores
        /// MsuSnapShutterFileControl. Example: two cameras showing On and Off give
        /// "Shutter","On","Off".
        /// </summary>
        public string[] GetExportSnapData()
        {
            string[] list = new string[6];

            list[0] = "\"Shutter\"";
            list[1] = "\"Shutter Speed\"";
            list[2] = "\"Shutter ECS\"";
            list[3] = "\"Shutter ECS Frequency\"";
            list[4] = "\"Shutter Slow Shutter\"";
            list[5] = "\"Shutter Slow Shutter Frame\"";

            for (int i = 0; i < this.m_controls.Count(); i++)
            {
                if (this.m_controls[i] != null)
                {
                    MsuSnapShutterFileControl ctl = (MsuSnapShutterFileControl)this.m_controls[i];
                    list[0] += string.Format(",\"{0}\"", ctl.Shutter.Content);
                    list[1] += string.Format(",\"{0}\"", ctl.ShutterSpeed.Content);
                    list[2] += string.Format(",\"{0}\"", ctl.Ecs.Content);
                    list[3] += string.Format(",\"{0}\"", ctl.EcsFreq.Content);
                    list[4] += string.Format(",\"{0}\"", ctl.Sls.Content);
                    list[5] += string.Format(",\"{0}\"", ctl.SlsFlame.Content);
                }
            }

            return list;
        }

        #endregion


        public MsuSnapShutterFilePanelControl()
        {
            InitializeComponent();
        }

        #region IMiniSnapPanel メンバー


        /// <summary>
        /// Passed to every child control's constructor, so it must be set before SniValue.
        /// </summary>
        public Cnalib Cna { get; set; }

        #endregion
    }
}
