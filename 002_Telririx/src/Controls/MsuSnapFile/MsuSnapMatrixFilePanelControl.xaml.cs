/*
 * Builds one matrix view per camera from a snapshot group, keeps them in m_controls by camera
 * slot, and lays them out side by side in spSnapFile. Initialize must run first, because
 * SetSnapGroupFile reads the camera count and connection mode it stores. SetBasis and CheckVariant
 * step through their views with a counter, pausing between steps, until a view returns false or
 * the BackgroundWorker is cancelled. GetExportSnapData reads the labels of every built view into
 * 44 comma-separated rows.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Threading;

using Telririx;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CameraFile;
using Telririx.Common.MiniSnapIF;

namespace Telririx.Controls.MsuSnapFile
{
    /// <summary>
    /// MsuSnapMatrixFilePanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuSnapMatrixFilePanelControl : System.Windows.Controls.UserControl, INotifyPropertyChanged, Telririx.Common.MiniSnapIF.IMiniSnapPanel
    {
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyChanged(string property)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }

        /// <summary>
        /// Has one slot per camera in multi mode (slot = camera number minus one) and a single slot
        /// otherwise. A slot stays null when its camera has no snapshot, and the whole array is
        /// null until a group is set and again after it is cleared.
        /// </summary>
        private Telririx.Common.MiniSnapIF.IMiniSnap[] m_controls = null;
        private Telririx.Common.CnaClassLibrary.CnsConnectionSetting m_cns_mode;
        private int m_cam_count = 0;
        private SnapGroupFile m_sniValue = null;
        /// <summary>
        /// Set by the first Initialize call and never reset, so later Initialize calls change
        /// nothing.
        /// </summary>
        private bool m_isInitializedPanel = false;

        /// <summary>
        /// ScanCommands returns this array itself, so every caller shares the same instance and any
        /// change to it.
        /// </summary>
        private CommandId[] m_scan_commands = new CommandId[] {
			CommandId.CMDID_MATRIXPRESETMATRIX,
			CommandId.CMDID_MATRIXRG,
			CommandId.CMDID_MATRIXGB,
			CommandId.CMDID_MATRIXBR,
			CommandId.CMDID_MATRIXRB,
			CommandId.CMDID_MATRIXGR,
			CommandId.CMDID_MATRIXBG,
			CommandId.CMDID_MATRIXHUE1,
			CommandId.CMDID_MATRIXSATURATION1,
			CommandId.CMDID_MATRIXHUE2,
			CommandId.CMDID_MATRIXSATURATION2,
			CommandId.CMDID_MATRIXHUE3,
			CommandId.CMDID_MATRIXSATURATION3,
			CommandId.CMDID_MATRIXHUE4,
			CommandId.CMDID_MATRIXSATURATION4,
			CommandId.CMDID_MATRIXHUE5,
			CommandId.CMDID_MATRIXSATURATION5,
			CommandId.CMDID_MATRIXHUE6,
			CommandId.CMDID_MATRIXSATURATION6,
			CommandId.CMDID_MATRIXHUE7,
			CommandId.CMDID_MATRIXSATURATION7,
			CommandId.CMDID_MATRIXHUE8,
			CommandId.CMDID_MATRIXSATURATION8,
			CommandId.CMDID_MATRIXHUE9,
			CommandId.CMDID_MATRIXSATURATION9,
			CommandId.CMDID_MATRIXHUE10,
			CommandId.CMDID_MATRIXSATURATION10,
			CommandId.CMDID_MATRIXHUE11,
			CommandId.CMDID_MATRIXSATURATION11,
			CommandId.CMDID_MATRIXHUE12,
			CommandId.CMDID_MATRIXSATURATION12,
			CommandId.CMDID_MATRIXHUE13,
			CommandId.CMDID_MATRIXSATURATION13,
			CommandId.CMDID_MATRIXHUE14,
			CommandId.CMDID_MATRIXSATURATION14,
			CommandId.CMDID_MATRIXHUE15,
			CommandId.CMDID_MATRIXSATURATION15,
			CommandId.CMDID_ADAPTIVEMATRIXLEVEL,
            CommandId.CMDID_MATRIXHUE0,
			CommandId.CMDID_MATRIXSATURATION0,
			CommandId.CMDID_CHUFUNC02,
			CommandId.CMDID_CHUFUNC03,
			CommandId.CMDID_CHUMODE00
        };

        public MiniSnapId PanelId { get { return MiniSnapId.PI_SNAP_MATRIX; } }
        public CommandId[] ScanCommands { get { return m_scan_commands; } }

        public SnapGroupFile SniValue
        {
            get { return m_sniValue; }
            // Storing a group also rebuilds the views, and storing null removes them all.
            set
            { 
                m_sniValue = value;
                this.SetSnapGroupFile(value);
            }
        }

        /// <summary>
        /// -1 means no reference camera is marked. SetBasis compares against this value and updates
        /// it only after its step loop has finished.
        /// </summary>
        private int m_basisIndex = -1;
        /// <summary>
        /// Setting this only stores the number and does not restyle any view; SetBasis then treats
        /// the stored index as the already-marked one.
        /// </summary>
        public int BasisIndex 
        { 
            get { return m_basisIndex; }
            set { m_basisIndex = value; }
        }
        public bool IsInitializedPanel
        {
            get { return m_isInitializedPanel; }

        }

        public MsuSnapMatrixFilePanelControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Only the first call takes effect. Before it runs, m_cam_count is 0, so a group set in
        /// multi mode would build no views.
        /// </summary>
        public void Initialize(int cam_count, CnsConnectionSetting cns_mode)
        {
            if (!m_isInitializedPanel)
            {
                m_cam_count = cam_count;
                m_cns_mode = cns_mode;
                m_isInitializedPanel = true;
            }
        }

        /// <summary>
        /// Returns null for a negative or too-large index, an empty slot, or when no group is set,
        /// so callers must check the result.
        /// </summary>
        public IMiniSnap GetControl(int index)
        {
            if (m_controls != null && 0 <= index && index < m_controls.Count() && m_controls[index] != null)
            {
                return m_controls[index];
            }
            return null;
        }

        /// <summary>
        /// Either clears every view or builds views from the group; the layout depends on the mode
        /// stored by Initialize.
        /// </summary>
        public void SetSnapGroupFile(SnapGroupFile sni)
        {
            if (sni == null)
            {
                m_controls = null;
                spSnapFile.Children.Clear();
            }
            else 
            {
                // Walks camera slots in order while consuming SnapFiles in order. A file is used
                // only when its header camera number equals slot + 1, so the files must be sorted
                // by camera number. Example: 4 cameras and files for cameras 1 and 3: slot 0 takes
                // file 0, slot 1 finds no match (cnt = 1), slot 2 takes file 1 with a left margin
                // of one view width, and slot 3 finds no file left.
                if (m_cns_mode == CnsConnectionSetting.CNS_MCS)
                {
                    m_controls = new IMiniSnap[m_cam_count];
                    int index = 0;
                    int cnt = 0;
                    for (int cam_index = 0; cam_index < m_controls.Count(); cam_index++)
                    {
                        // index advances only on a match, so a file whose camera number fits no
                        // later slot stops all files after it from being shown. Example: with
                        // files for cameras 2 then 1, camera 2 is shown and camera 1 is not.
                        if (sni.SnapFiles != null && index < sni.SnapFiles.Count() && sni.SnapFiles[index] != null && sni.SnapFiles[index].m_header.m_camNo == cam_index + 1)
                        {
                            MsuSnapMatrixFileControl control = new MsuSnapMatrixFileControl();
                            control.Index = cam_index;
                            control.Visibility = System.Windows.Visibility.Visible;
                            control.SnfValue = sni.SnapFiles[index++];

                            // The left margin is one view width for each skipped camera, which
                            // keeps every view in its camera's column position inside the
                            // horizontal StackPanel.
                            if (cnt > 0) control.Margin = new Thickness() { Left = control.Width * cnt };

                            m_controls[cam_index] = control;
                            spSnapFile.Children.Add(control);
                            // Resets the gap count, so each margin covers only the cameras skipped
                            // since the previous view.
                            cnt = 0;
                        }
                        else
                        {
                            cnt++;
                        }
                    }
                }

                else
                {
                    // In single mode the one view is built only when the first file's header
                    // camera number is 0; otherwise the slot stays null and nothing is shown.
                    m_controls = new IMiniSnap[1];
                    if (sni.SnapFiles != null && 0 < sni.SnapFiles.Count() && sni.SnapFiles[0] != null && sni.SnapFiles[0].m_header.m_camNo == 0)
                    {
                        MsuSnapMatrixFileControl control = new MsuSnapMatrixFileControl();
                        control.Index = 0;
                        control.Visibility = System.Windows.Visibility.Visible;
                        control.SnfValue = sni.SnapFiles[0];
                        m_controls[0] = control;
                        spSnapFile.Children.Add(control);
                    }
                }
            }
        }

        /// <summary>
        /// Unmarks the old reference view and marks the new one, in steps. index must be -1 or a
        /// valid slot of m_controls, and m_controls must be set when either index or BasisIndex is
        /// 0 or more, because both are used without bounds checks.
        /// </summary>
        public void SetBasis(int index, System.ComponentModel.BackgroundWorker bw, int interval)
        {
            if (index != BasisIndex)
            {
                IMiniSnap before = null;
                if (BasisIndex >= 0)
                {
                    before = m_controls[BasisIndex];
                }

                IMiniSnap after = null;
                if (index >= 0)
                {
                    after = m_controls[index];
                }

                // Both views receive the same step number i on each pass. The loop ends only when
                // a view returns false or the worker is cancelled; a null view counts as true.
                for (int i = 0; ; i++)
                {
                    if (bw != null && bw.CancellationPending)
                    {
                        break;
                    }

                    bool ret1 = true;
                    bool ret2 = true;

                    if (before != null)
                    {
                        ret1 = before.SetBasis(false, i);
                    }

                    if (after != null)
                    {
                        ret2 = after.SetBasis(true, i);
                    }

                    // Checked again after the calls, so a cancellation that arrives during a step
                    // stops the loop before the pause.
                    if ((bw != null && bw.CancellationPending) || !(ret1 && ret2))
                    {
                        break;
                    }

                    // Blocks the calling thread for interval milliseconds between steps.
                    Thread.Sleep(interval);
                }
                // Recorded even when the loop stopped on cancellation, so BasisIndex may name a
                // view whose marking was not completed.
                BasisIndex = index;
            }
        }

        /// <summary>
        /// On each step i, passes the reference view to every built view for comparison. The
        /// reference is null when index is outside m_controls. Nothing happens when no group is
        /// set.
        /// </summary>
        public void CheckVariant(int index, BackgroundWorker bw, int interval)
        {
            IMiniSnap basis_snap = null;
            if (m_controls != null)
            {
                if (0 <= index && index < m_controls.Count())
                {
                    basis_snap = m_controls[index];
                }

                for (int i = 0; ; i++)
                {
                    if (bw != null && bw.CancellationPending)
                    {
                        break;
                    }
                
                    // ret is overwritten by each view in turn, so only the result of the last
                    // non-null view decides whether another step runs. Example: with views A, B
                    // and C, if A returns false and C returns true, the loop continues.
                    bool ret = false;
                    foreach (IMiniSnap msv in m_controls)
                    {
                        if (bw != null && bw.CancellationPending)
                        {
                            // This break leaves only the foreach; the check after it then ends the
                            // outer loop.
                            break;
                        }

                        if (msv != null)
                        {
                            ret = msv.CheckVariant(basis_snap, i);
                            // The pause comes after every view, so one step takes about interval
                            // times the number of built views.
                            System.Threading.Thread.Sleep(interval);
                        }
                   }
                    if ((bw != null && bw.CancellationPending) || !ret)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Builds 44 rows. Each row is a quoted label followed by one quoted value per built view,
        /// in camera order. Cameras without a view add no column. Example: two views with R-G
        /// labels 10 and 12 give "Matrix User Matrix R-G","10","12", with every field in quotes.
        /// m_controls must be set, because it is read here without a null check.
        /// </summary>
        public string[] GetExportSnapData()
        {
            string[] ret = new string[44];
            // Each label below is paired with the view field that is appended at the same array
            // index in the loop further down, so a row added or moved here must be matched there.
            ret[0] = "\"Matrix\"";
            ret[1] = "\"Matrix Preset Matrix\"";
            ret[2] = "\"Matrix Preset Matrix Type\"";
            ret[3] = "\"Matrix User Matrix\"";
            ret[4] = "\"Matrix User Matrix R-G\"";
            ret[5] = "\"Matrix User Matrix G-B\"";
            ret[6] = "\"Matrix User Matrix B-R\"";
            ret[7] = "\"Matrix User Matrix R-B\"";
            ret[8] = "\"Matrix User Matrix G-R\"";
            ret[9] = "\"Matrix User Matrix B-G\"";
            ret[10] = "\"Matrix Multi Matrix\"";
            ret[11] = "\"Matrix Multi Matrix Hue 0.0\"";
            ret[12] = "\"Matrix Multi Matrix Saturation 0.0\"";
            ret[13] = "\"Matrix Multi Matrix Hue 22.5\"";
            ret[14] = "\"Matrix Multi Matrix Saturation 22.5\"";
            ret[15] = "\"Matrix Multi Matrix Hue 45.0\"";
            ret[16] = "\"Matrix Multi Matrix Saturation 45.0\"";
            ret[17] = "\"Matrix Multi Matrix Hue 67.5\"";
            ret[18] = "\"Matrix Multi Matrix Saturation 67.5\"";
            ret[19] = "\"Matrix Multi Matrix Hue 90.0\"";
            ret[20] = "\"Matrix Multi Matrix Saturation 90.0\"";
            ret[21] = "\"Matrix Multi Matrix Hue 112.5\"";
            ret[22] = "\"Matrix Multi Matrix Saturation 112.5\"";
            ret[23] = "\"Matrix Multi Matrix Hue 135.0\"";
            ret[24] = "\"Matrix Multi Matrix Saturation 135.0\"";
            ret[25] = "\"Matrix Multi Matrix Hue 157.5\"";
            ret[26] = "\"Matrix Multi Matrix Saturation 157.5\"";
            ret[27] = "\"Matrix Multi Matrix Hue 180.0\"";
            ret[28] = "\"Matrix Multi Matrix Saturation 180.0\"";
            ret[29] = "\"Matrix Multi Matrix Hue 202.5\"";
            ret[30] = "\"Matrix Multi Matrix Saturation 202.5\"";
            ret[31] = "\"Matrix Multi Matrix Hue 225.0\"";
            ret[32] = "\"Matrix Multi Matrix Saturation 225.0\"";
            ret[33] = "\"Matrix Multi Matrix Hue 247.5\"";
            ret[34] = "\"Matrix Multi Matrix Saturation 247.5\"";
            ret[35] = "\"Matrix Multi Matrix Hue 270.0\"";
            ret[36] = "\"Matrix Multi Matrix Saturation 270.0\"";
            ret[37] = "\"Matrix Multi Matrix Hue 292.5\"";
            ret[38] = "\"Matrix Multi Matrix Saturation 292.5\"";
            ret[39] = "\"Matrix Multi Matrix Hue 315.0\"";
            ret[40] = "\"Matrix Multi Matrix Saturation 315.0\"";
            ret[41] = "\"Matrix Multi Matrix Hue 337.5\"";
            ret[42] = "\"Matrix Multi Matrix Saturation 337.5\"";
            ret[43] = "\"Matrix Adaptive Matrix\"";

            for (int cam_index = 0; cam_index < m_controls.Count(); cam_index++)
            {
                if (m_controls[cam_index] != null)
                {
                    // The cast holds because SetSnapGroupFile puts only MsuSnapMatrixFileControl
                    // instances in m_controls.
                    MsuSnapMatrixFileControl control = (MsuSnapMatrixFileControl)m_controls[cam_index];
                    // string.Format writes a null Content as an empty string, so an empty label
                    // exports as an empty quoted field.
                    ret[0] += string.Format(",\"{0}\"", control.Matrix.Content);
                    ret[1] += string.Format(",\"{0}\"", control.PresetMatrix.Content);
                    ret[2] += string.Format(",\"{0}\"", control.PresetMatrixType.Content);
                    ret[3] += string.Format(",\"{0}\"", control.UserMatrix.Content);
                    ret[4] += string.Format(",\"{0}\"", control.RG.Content);
                    ret[5] += string.Format(",\"{0}\"", control.GB.Content);
                    ret[6] += string.Format(",\"{0}\"", control.BR.Content);
                    ret[7] += string.Format(",\"{0}\"", control.RB.Content);
                    ret[8] += string.Format(",\"{0}\"", control.GR.Content);
                    ret[9] += string.Format(",\"{0}\"", control.BG.Content);
                    ret[10] += string.Format(",\"{0}\"", control.MultiMatrix.Content);
                    ret[11] += string.Format(",\"{0}\"", control.Hue1.Content);
                    ret[12] += string.Format(",\"{0}\"", control.Saturation1.Content);
                    ret[13] += string.Format(",\"{0}\"", control.Hue2.Content);
                    ret[14] += string.Format(",\"{0}\"", control.Saturation2.Content);
                    ret[15] += string.Format(",\"{0}\"", control.Hue3.Content);
                    ret[16] += string.Format(",\"{0}\"", control.Saturation3.Content);
                    ret[17] += string.Format(",\"{0}\"", control.Hue4.Content);
                    ret[18] += string.Format(",\"{0}\"", control.Saturation4.Content);
                    ret[19] += string.Format(",\"{0}\"", control.Hue5.Content);
                    ret[20] += string.Format(",\"{0}\"", control.Saturation5.Content);
                    ret[21] += string.Format(",\"{0}\"", control.Hue6.Content);
                    ret[22] += string.Format(",\"{0}\"", control.Saturation6.Content);
                    ret[23] += string.Format(",\"{0}\"", control.Hue7.Content);
                    ret[24] += string.Format(",\"{0}\"", control.Saturation7.Content);
                    ret[25] += string.Format(",\"{0}\"", control.Hue8.Content);
                    ret[26] += string.Format(",\"{0}\"", control.Saturation8.Content);
                    ret[27] += string.Format(",\"{0}\"", control.Hue9.Content);
                    ret[28] += string.Format(",\"{0}\"", control.Saturation9.Content);
                    ret[29] += string.Format(",\"{0}\"", control.Hue10.Content);
                    ret[30] += string.Format(",\"{0}\"", control.Saturation10.Content);
                    ret[31] += string.Format(",\"{0}\"", control.Hue11.Content);
                    ret[32] += string.Format(",\"{0}\"", control.Saturation11.Content);
                    ret[33] += string.Format(",\"{0}\"", control.Hue12.Content);
                    ret[34] += string.Format(",\"{0}\"", control.Saturation12.Content);
                    ret[35] += string.Format(",\"{0}\"", control.Hue13.Content);
                    ret[36] += string.Format(",\"{0}\"", control.Saturation13.Content);
                    ret[37] += string.Format(",\"{0}\"", control.Hue14.Content);
                    ret[38] += string.Format(",\"{0}\"", control.Saturation14.Content);
                    ret[39] += string.Format(",\"{0}\"", control.Hue15.Content);
                    ret[40] += string.Format(",\"{0}\"", control.Saturation15.Content);
                    ret[41] += string.Format(",\"{0}\"", control.Hue16.Content);
                    ret[42] += string.Format(",\"{0}\"", control.Saturation16.Content);
                    ret[43] += string.Format(",\"{0}\"", control.AdaptiveMatrix.Content);
                }
            }
            return ret;
        }
    }
}
