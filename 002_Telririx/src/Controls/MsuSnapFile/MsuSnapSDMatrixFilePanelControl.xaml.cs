/*
 * Shows one camera's stored SD matrix snapshot per column in a horizontal stack panel, compares
 * those snapshots against a chosen reference camera, and exports every setting as CSV rows.
 * Loading a snapshot group through SniValue or SetSnapGroupFile builds the per-camera child
 * controls into m_controls, which GetControl, SetBasis, CheckVariant and GetExportSnapData all
 * read afterwards. Initialize must run first, because the camera count and connection mode it
 * stores decide how many slots are built and which cameras are accepted. SetBasis and CheckVariant
 * loop with sleeps and take a BackgroundWorker so that a caller can stop them through
 * cancellation.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CameraFile;
using Telririx.Common.MiniSnapIF;

namespace Telririx.Controls.MsuSnapFile
{
    /// <summary>
    /// MsuSnapSDMatrixFilePanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuSnapSDMatrixFilePanelControl : UserControl, INotifyPropertyChanged, IMiniSnapPanel
    {
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyChanged(string property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
        #region メンバ変数

        public MiniSnapId PanelId
        {
            // The identifier is fixed, so every instance of this panel reports the same panel
            // kind.
            get { return MiniSnapId.PI_SNAP_SD_MATRIX; }
        }

        public CommandId[] ScanCommands
        {
            get { return m_scan_commands; }
        }
        /// <summary>
        /// Command ids published through ScanCommands; the panel never reads this list itself.
        /// </summary>
        private CommandId[] m_scan_commands =
        {
            CommandId.CMDID_SDMATRIXRG,
            CommandId.CMDID_SDMATRIXRB,
            CommandId.CMDID_SDMATRIXGR,
            CommandId.CMDID_SDMATRIXGB,
            CommandId.CMDID_SDMATRIXBR,
            CommandId.CMDID_SDMATRIXBG,
        };

        public SnapGroupFile SniValue
        {
            get { return m_sniValue; }
            // Assigning a group rebuilds the child controls at once, and assigning null clears
            // them.
            set
            {
                m_sniValue = value;
                SetSnapGroupFile(value);
            }
        }
        /// <summary>
        /// A value of -1 means that no camera is currently marked as the reference.
        /// </summary>
        private int m_basisIndex = -1;
        public int BasisIndex
        {
            get { return m_basisIndex; }
            set { m_basisIndex = value; }
        }

        public bool IsInitializedPanel
        {
            get { return m_isInitializedPanel; }
        }

        private IMiniSnap[] m_controls;
        private CnsConnectionSetting m_cns_mode;
        private int m_cam_count;
        private SnapGroupFile m_sniValue;
        private bool m_isInitializedPanel;

        #endregion

        #region インスタンス

        public MsuSnapSDMatrixFilePanelControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only the first call has any effect, so the camera count and connection mode cannot
        /// change after they are set, even if a later call passes different values.
        /// </summary>
        public void Initialize(int cam_count, CnsConnectionSetting cns_mode)
        {
            if (m_isInitializedPanel == false)
            {
                m_cam_count = cam_count;
                m_cns_mode = cns_mode;
                m_isInitializedPanel = true;
            }
        }

        /// <summary>
        /// Returns null instead of throwing when no group is loaded, when the index is outside the
        /// slot array, or when that camera's slot is empty.
        /// </summary>
        public IMiniSnap GetControl(int index)
        {
            if (m_controls != null &&
                0 <= index && index < m_controls.Count() &&
                m_controls[index] != null)
            {
                return m_controls[index];
            }
            else {
                return null;
            }
        }

        /// <summary>
        /// Fills m_controls so that slot i always belongs to camera i + 1 in multi-camera mode, or
        /// to the single camera 0 otherwise; slots without a matching snapshot stay null.
        /// </summary>
        public void SetSnapGroupFile(SnapGroupFile sni)
        {
            if (sni != null)
            {
                if (m_cns_mode == CnsConnectionSetting.CNS_MCS) {
                    // One slot is made per configured camera, whether or not a snapshot exists for
                    // it.
                    m_controls = new IMiniSnap[m_cam_count];
                    // init_count is the next unconsumed entry in SnapFiles, and empty_count is how
                    // many slots have been skipped since the last control was placed.
                    int init_count = 0;
                    int empty_count = 0;
                    for (int i = 0; i < m_controls.Count(); ++i)
                    {
                        // Snapshots are consumed in order and must be sorted by ascending camera
                        // number: an entry is used only when its camNo equals the current slot's
                        // camera number, and a non-matching entry is not skipped, so it blocks
                        // every entry after it.
                        if (sni.SnapFiles != null &&
                            init_count < sni.SnapFiles.Count() && 
                            sni.SnapFiles[init_count] != null && 
                            sni.SnapFiles[init_count].m_header.m_camNo == i + 1)
                        {
                            MsuSnapSDMatrixFileControl control = new MsuSnapSDMatrixFileControl();
                            control.Index = i;
                            control.Visibility = System.Windows.Visibility.Visible;
                            control.SnfValue = sni.SnapFiles[init_count++];
                            if (0 < empty_count)
                            {
                                // Empty slots add no child to the stack panel, so the next control
                                // is pushed right by one control width per skipped slot to keep it
                                // under its own camera's column. For example, with four cameras
                                // and snapshots for cameras 1 and 3, slot 0 is placed, slot 1 is
                                // skipped, slot 2 gets a left margin of one width, and slot 3
                                // stays empty.
                                control.Margin = new Thickness { Left = control.Width * empty_count };
                            }
                            m_controls[i] = control;
                            spSnapFile.Children.Add(control);
                            empty_count = 0;
                        }
                        else
                        {
                            empty_count++;
                        }
                    }
                }
                else {
                    // Outside multi mode there is exactly one slot, filled only when the first
                    // snapshot carries camera number 0.
                    m_controls = new IMiniSnap[1];
                    if (sni.SnapFiles != null && 
                        0 < sni.SnapFiles.Count() && 
                        sni.SnapFiles[0] != null && 
                        sni.SnapFiles[0].m_header.m_camNo == 0)
                    {
                        MsuSnapSDMatrixFileControl control = new MsuSnapSDMatrixFileControl();
                        control.Index = 0;
                        control.Visibility = System.Windows.Visibility.Visible;
                        control.SnfValue = sni.SnapFiles[0];
                        m_controls[0] = control;
                        spSnapFile.Children.Add(control);
                    }
                }
            }
            else {
                // Dropping the array makes GetControl return null and turns CheckVariant into a
                // no-op.
                m_controls = null;
                spSnapFile.Children.Clear();
            }
        }

        /// <summary>
        /// Moves the reference mark from BasisIndex to index, stepping both controls until one
        /// reports that it is finished. The index must be -1 or a valid slot, because m_controls is
        /// indexed without a bounds check; nothing happens when the index is already the reference.
        /// </summary>
        public void SetBasis(int index, BackgroundWorker bw, int interval)
        {
            if (index != BasisIndex)
            {
                IMiniSnap old_control = null, new_control = null;
                if (BasisIndex >= 0) {
                    old_control = m_controls[BasisIndex];
                }
                if (index >= 0) {
                    new_control = m_controls[index];
                }

                // msecCount counts loop passes, not milliseconds; each pass adds one and sleeps
                // interval milliseconds, so the real elapsed time is roughly msecCount × interval.
                int msecCount = 0;
                while (true)
                {
                    if (bw != null && bw.CancellationPending)
                    {
                        break;
                    }
                    bool is_ok_old = true;
                    bool is_ok_new = true;
                    if (old_control != null)
                    {
                        // The old reference is told to drop its mark and the new one to take it,
                        // both with the same step count, so the two move in step.
                        is_ok_old = old_control.SetBasis(false, msecCount);
                    }
                    if (new_control != null)
                    {
                        is_ok_new = new_control.SetBasis(true, msecCount);
                    }
                    // Cancellation is checked again after the calls because each call can take
                    // time; the loop also stops as soon as either control returns false.
                    if ((bw != null && bw.CancellationPending) || is_ok_old == false || is_ok_new == false)
                    {
                        break;
                    }
                    System.Threading.Thread.Sleep(interval);
                    ++msecCount;
                }
                // The new index is recorded even when the loop ended through cancellation.
                BasisIndex = index;
            }
        }

        /// <summary>
        /// Repeatedly asks every loaded control to compare itself with the control at index, one
        /// control at a time, until cancellation or a false result ends the loop. An index outside
        /// the slots passes null as the reference, and an unloaded panel returns at once.
        /// </summary>
        public void CheckVariant(int index, BackgroundWorker bw, int interval)
        {
            IMiniSnap ctrl_basis = null;
            if (m_controls != null)
            {
                if (0 <= index && index < m_controls.Length) {
                    ctrl_basis = m_controls[index];
                }
                int work_msec = 0;
                while (true)
                {
                    if (bw != null && bw.CancellationPending)
                    {
                        break;
                    }
                    bool is_ok = false;
                    // The inner break only leaves the current pass; the check after this loop then
                    // ends the outer loop.
                    foreach (var ctrl in m_controls)
                    {
                        if (bw != null && bw.CancellationPending)
                        {
                            break;
                        }
                        if (ctrl != null)
                        {
                            is_ok = ctrl.CheckVariant(ctrl_basis, work_msec);
                            // The sleep follows each control rather than each pass, so one pass
                            // over n loaded cameras takes at least n × interval milliseconds.
                            System.Threading.Thread.Sleep(interval);
                        }
                    }
                    if ((bw != null && bw.CancellationPending) || is_ok == false)
                    {
                        break;
                    }
                    // work_msec counts completed passes and is passed to every control, so all
                    // controls in one pass receive the same value.
                    ++work_msec;
                }
            }
        }

        /// <summary>
        /// Builds 42 CSV rows, one per SD matrix setting, each starting with a quoted label. A
        /// snapshot group must already be loaded, because m_controls is read without a null check.
        /// </summary>
        public string[] GetExportSnapData()
        {
            string[] values = new string[42];
            values[0] = "\"SD Matrix\"";
            values[1] = "\"SD Matrix Preset Matrix\"";
            values[2] = "\"SD Matrix User Matrix\"";
            values[3] = "\"SD Matrix User Matrix R-G\"";
            values[4] = "\"SD Matrix User Matrix G-B\"";
            values[5] = "\"SD Matrix User Matrix B-R\"";
            values[6] = "\"SD Matrix User Matrix R-B\"";
            values[7] = "\"SD Matrix User Matrix G-R\"";
            values[8] = "\"SD Matrix User Matrix B-G\"";
            values[9] = "\"SD Matrix Multi Matrix\"";
            // The 16 multi-matrix points are 22.5 degrees apart, from 0.0 to 337.5, and each has a
            // hue row followed by a saturation row, so point k (1 to 16) uses rows 8 + 2k and 9 +
            // 2k.
            values[10] = "\"SD Matrix Multi Matrix Hue 0.0\"";
            values[11] = "\"SD Matrix Multi Matrix Saturation 0.0\"";
            values[12] = "\"SD Matrix Multi Matrix Hue 22.5\"";
            values[13] = "\"SD Matrix Multi Matrix Saturation 22.5\"";
            values[14] = "\"SD Matrix Multi Matrix Hue 45.0\"";
            values[15] = "\"SD Matrix Multi Matrix Saturation 45.0\"";
            values[16] = "\"SD Matrix Multi Matrix Hue 67.5\"";
            values[17] = "\"SD Matrix Multi Matrix Saturation 67.5\"";
            values[18] = "\"SD Matrix Multi Matrix Hue 90.0\"";
            values[19] = "\"SD Matrix Multi Matrix Saturation 90.0\"";
            values[20] = "\"SD Matrix Multi Matrix Hue 112.5\"";
            values[21] = "\"SD Matrix Multi Matrix Saturation 112.5\"";
            values[22] = "\"SD Matrix Multi Matrix Hue 135.0\"";
            values[23] = "\"SD Matrix Multi Matrix Saturation 135.0\"";
            values[24] = "\"SD Matrix Multi Matrix Hue 157.5\"";
            values[25] = "\"SD Matrix Multi Matrix Saturation 157.5\"";
            values[26] = "\"SD Matrix Multi Matrix Hue 180.0\"";
            values[27] = "\"SD Matrix Multi Matrix Saturation 180.0\"";
            values[28] = "\"SD Matrix Multi Matrix Hue 202.5\"";
            values[29] = "\"SD Matrix Multi Matrix Saturation 202.5\"";
            values[30] = "\"SD Matrix Multi Matrix Hue 225.0\"";
            values[31] = "\"SD Matrix Multi Matrix Saturation 225.0\"";
            values[32] = "\"SD Matrix Multi Matrix Hue 247.5\"";
            values[33] = "\"SD Matrix Multi Matrix Saturation 247.5\"";
            values[34] = "\"SD Matrix Multi Matrix Hue 270.0\"";
            values[35] = "\"SD Matrix Multi Matrix Saturation 270.0\"";
            values[36] = "\"SD Matrix Multi Matrix Hue 292.5\"";
            values[37] = "\"SD Matrix Multi Matrix Saturation 292.5\"";
            values[38] = "\"SD Matrix Multi Matrix Hue 315.0\"";
            values[39] = "\"SD Matrix Multi Matrix Saturation 315.0\"";
            values[40] = "\"SD Matrix Multi Matrix Hue 337.5\"";
            values[41] = "\"SD Matrix Multi Matrix Saturation 337.5\"";

            for (int i = 0; i < m_controls.Count(); i++)
            {
                // Empty slots add no column, so the columns are the loaded cameras in slot order.
                // With controls in slots 0 and 2, row 0 becomes the label followed by two quoted
                // values, with no gap column for camera 2.
                if (m_controls[i] != null)
                {
                    // The cast always holds, because SetSnapGroupFile only ever stores
                    // MsuSnapSDMatrixFileControl instances in m_controls.
                    MsuSnapSDMatrixFileControl ctrl = (MsuSnapSDMatrixFileControl)m_controls[i];
                    // Each value is the displayed Content of the matching label on the child
                    // control, wrapped in double quotes and appended after a comma.
                    values[0] += string.Format(",\"{0}\"", ctrl.SdMatrix.Content);
                    values[1] += string.Format(",\"{0}\"", ctrl.PresetMatrix.Content);
                    values[2] += string.Format(",\"{0}\"", ctrl.UserMatrix.Content);
                    values[3] += string.Format(",\"{0}\"", ctrl.RG.Content);
                    values[4] += string.Format(",\"{0}\"", ctrl.GB.Content);
                    values[5] += string.Format(",\"{0}\"", ctrl.BR.Content);
                    values[6] += string.Format(",\"{0}\"", ctrl.RB.Content);
                    values[7] += string.Format(",\"{0}\"", ctrl.GR.Content);
                    values[8] += string.Format(",\"{0}\"", ctrl.BG.Content);
                    values[9] += string.Format(",\"{0}\"", ctrl.MultiMatrix.Content);
                    values[10] += string.Format(",\"{0}\"", ctrl.Hue1.Content);
                    values[11] += string.Format(",\"{0}\"", ctrl.Saturation1.Content);
                    values[12] += string.Format(",\"{0}\"", ctrl.Hue2.Content);
                    values[13] += string.Format(",\"{0}\"", ctrl.Saturation2.Content);
                    values[14] += string.Format(",\"{0}\"", ctrl.Hue3.Content);
                    values[15] += string.Format(",\"{0}\"", ctrl.Saturation3.Content);
                    values[16] += string.Format(",\"{0}\"", ctrl.Hue4.Content);
                    values[17] += string.Format(",\"{0}\"", ctrl.Saturation4.Content);
                    values[18] += string.Format(",\"{0}\"", ctrl.Hue5.Content);
                    values[19] += string.Format(",\"{0}\"", ctrl.Saturation5.Content);
                    values[20] += string.Format(",\"{0}\"", ctrl.Hue6.Content);
                    values[21] += string.Format(",\"{0}\"", ctrl.Saturation6.Content);
                    values[22] += string.Format(",\"{0}\"", ctrl.Hue7.Content);
                    values[23] += string.Format(",\"{0}\"", ctrl.Saturation7.Content);
                    values[24] += string.Format(",\"{0}\"", ctrl.Hue8.Content);
                    values[25] += string.Format(",\"{0}\"", ctrl.Saturation8.Content);
                    values[26] += string.Format(",\"{0}\"", ctrl.Hue9.Content);
                    values[27] += string.Format(",\"{0}\"", ctrl.Saturation9.Content);
                    values[28] += string.Format(",\"{0}\"", ctrl.Hue10.Content);
                    values[29] += string.Format(",\"{0}\"", ctrl.Saturation10.Content);
                    values[30] += string.Format(",\"{0}\"", ctrl.Hue11.Content);
                    values[31] += string.Format(",\"{0}\"", ctrl.Saturation11.Content);
                    values[32] += string.Format(",\"{0}\"", ctrl.Hue12.Content);
                    values[33] += string.Format(",\"{0}\"", ctrl.Saturation12.Content);
                    values[34] += string.Format(",\"{0}\"", ctrl.Hue13.Content);
                    values[35] += string.Format(",\"{0}\"", ctrl.Saturation13.Content);
                    values[36] += string.Format(",\"{0}\"", ctrl.Hue14.Content);
                    values[37] += string.Format(",\"{0}\"", ctrl.Saturation14.Content);
                    values[38] += string.Format(",\"{0}\"", ctrl.Hue15.Content);
                    values[39] += string.Format(",\"{0}\"", ctrl.Saturation15.Content);
                    values[40] += string.Format(",\"{0}\"", ctrl.Hue16.Content);
                    values[41] += string.Format(",\"{0}\"", ctrl.Saturation16.Content);
                }
            }
            return values;
        }
        #endregion

    }
}
