/*
 * Builds a horizontal row of flicker-reduction columns from a snapshot group, one column per
 * camera or a single column, depending on the connection mode. Initialize must run first, because
 * assigning SniValue rebuilds the columns from the stored camera count and mode. The array
 * m_controls links the later calls. SetBasis and CheckVariant step its columns over repeated
 * passes, pausing between steps, until a column returns false or the optional BackgroundWorker
 * asks to cancel. GetExportSnapData reads the displayed values back out as CSV rows.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;

using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CameraFile;
using Telririx.Common.MiniSnapIF;

namespace Telririx.Controls.MsuSnapFile
{
    public partial class MsuSnapFlickerReductionFilePanelControl : UserControl, INotifyPropertyChanged, IMiniSnapPanel
    {
        public event PropertyChangedEventHandler PropertyChanged = null;
        private void NotifyChanged(string property)
        {
            if (this.PropertyChanged != null) this.PropertyChanged(this, new PropertyChangedEventArgs(property));
        }

        public MiniSnapId PanelId
        {
            get
            {
                return MiniSnapId.PI_SNAP_FLICKER_REDUCTION;
            }
        } 
        
        public CommandId[] ScanCommands
        {
            get
            {
                return (m_scan_commands);
            }
        }

        /// <summary>
        /// Setting this stores the group and rebuilds the columns at once, so Initialize must
        /// already have supplied the camera count and mode.
        /// </summary>
        public SnapGroupFile SniValue
        {
            get
            {
                return (m_sniValue);
            }
            set
            {
                m_sniValue = value;
                SetSnapGroupFile(value);
            }
        }

        /// <summary>
        /// Index of the reference column, or -1 when there is none. SetBasis compares against it
        /// and updates it.
        /// </summary>
        public int BasisIndex 
        {
            get 
            {
                return (m_basisIndex); 
            }
            set 
            { 
                m_basisIndex = value; 
            } 
        }

        public bool IsInitializedPanel { get { return ( m_isInitializedPanel ); } }
        /// <summary>
        /// Only the first call takes effect. Later calls are ignored, even with a different camera
        /// count or mode.
        /// </summary>
        public void Initialize( int cam_count, CnsConnectionSetting cns_mode)
        {
            if (m_isInitializedPanel == false)
            {
                m_cam_count = cam_count;
                m_cns_mode = cns_mode;
                m_isInitializedPanel = true;
            }
        }

        /// <summary>
        /// Returns null for an unset array, an out-of-range index, or a camera slot that has no
        /// snap file.
        /// </summary>
        public IMiniSnap GetControl(int index)
        {
            if ((m_controls != null) && (0 <= index) && (index < m_controls.Count()) && (m_controls[index] != null))
                return (m_controls[index]);
            else
                return (null);
        }

        public void SetSnapGroupFile(SnapGroupFile sni)
        {
            // A null group drops every column and empties the panel.
            if (sni == null)
            {
                m_controls = null;
                this.spSnapFile.Children.Clear();
                return;
            }

            // 設定Panel
            if (m_cns_mode == CnsConnectionSetting.CNS_MCS)
            {
                // CPS指定.
                m_controls = new IMiniSnap[m_cam_count];

                // si walks SnapFiles and advances only on a match, so the files must be in
                // ascending camera order starting at 1. offset counts consecutive cameras that
                // have no file.
                int si = 0;
                int offset = 0;
                for (int i = 0; i < m_controls.Count(); i++)
                {
                    if ((sni.SnapFiles != null) &&
                        (si < sni.SnapFiles.Count()) &&
                        (sni.SnapFiles[si] != null) &&
                        (sni.SnapFiles[si].m_header.m_camNo == i + 1))
                    {
                        // 該当するSNI尻ファイル詳細存在したら

                        // 設定Panel生成
                        var control = new MsuSnapFlickerReductionFileControl();
                        control.Index = i;
                        control.Visibility = Visibility.Visible;
                        control.SnfValue = sni.SnapFiles[si++];
                        // Each missing camera leaves a gap one column wide before the next shown
                        // column. For example, with 4 cameras and files for cameras 1 and 3,
                        // camera 1 gets no margin. Camera 2 raises offset to 1, so camera 3 gets a
                        // left margin of one Width. Camera 4 stays an empty slot with no gap drawn
                        // after it.
                        if (offset != 0)
                        {
                            Thickness margin = new Thickness();
                            margin.Left = control.Width * offset;
                            control.Margin = margin;
                        }
                        // Slots for missing cameras stay null, which keeps each array index equal
                        // to the camera number minus one.
                        m_controls[i] = control;
                        this.spSnapFile.Children.Add(control);
                        offset = 0;
                    }
                    else
                    {
                        // 該当しないSNI尻ファイル詳細は空白.
                        offset++;
                    }
                }
            }
            else
            {
                // その他
                m_controls = new IMiniSnap[1];
                // Outside this mode there is one column, and it is filled only when the first snap
                // file has camera number 0.
                if ((sni.SnapFiles != null) &&
                    (0 < sni.SnapFiles.Count()) &&
                    (sni.SnapFiles[0] != null) &&
                    (sni.SnapFiles[0].m_header.m_camNo == 0))
                {
                    // 該当するSNI尻ファイル詳細存在したら

                    // 設定Panel生成
                    var control = new MsuSnapFlickerReductionFileControl();
                    control.Index = 0;
                    control.Visibility = Visibility.Visible;
                    control.SnfValue = sni.SnapFiles[0];
                    m_controls[0] = control;
                    this.spSnapFile.Children.Add(control);
                }
            }
        }

        public void SetBasis(int index, System.ComponentModel.BackgroundWorker bw, int interval)
        {
            // Selecting the current basis again does nothing.
            if (index != BasisIndex)
            {
                IMiniSnap oldControl = null;
                if (BasisIndex >= 0)
                {
                    oldControl = m_controls[BasisIndex];
                }
                IMiniSnap newControl = null;
                if (index >= 0)
                {
                    newControl = m_controls[index];
                }

                // count is the step number passed to both columns on each pass. The loop stops
                // when either column returns false or cancellation is requested.
                int count = 0;
                while (true)
                {
                    if ((bw != null) && (bw.CancellationPending == true))
                        break;
                    bool isSetBasisOldResult = true;
                    bool isSetBasisNewResult = true;
                    if (oldControl != null)
                    {
                        isSetBasisOldResult = oldControl.SetBasis(false, count);
                    }
                    if (newControl != null)
                    {
                        isSetBasisNewResult = newControl.SetBasis(true, count);
                    }
                    if (((bw != null) && (bw.CancellationPending == true)) ||
                        (isSetBasisOldResult == false) ||
                        (isSetBasisNewResult == false))
                    {
                        break;
                    }

                    Thread.Sleep(interval);
                    count++;
                }
                
                // The new index is recorded even when the loop ended because of cancellation.
                BasisIndex = index;
            }
        }

        public void CheckVariant(int index, System.ComponentModel.BackgroundWorker bw, int interval)
        {
            if (m_controls != null)
            {
                IMiniSnap target = null;
                // An out-of-range index gives a null target, which is still passed to every
                // column.
                if ((0 <= index) && (index < m_controls.Length))
                {
                    target = m_controls[index];
                }

                int count = 0;
                while (true)
                {
                    if ((bw != null) && (bw.CancellationPending == true))
                        break;

                    bool result = false;
                    // result keeps only the value returned by the last non-null column visited, so
                    // that column decides whether another pass runs.
                    foreach (IMiniSnap control in m_controls)
                    {
                        if ((bw != null) && (bw.CancellationPending == true))
                            break;

                        if (control != null)
                        {
                            result = control.CheckVariant(target, count);
                            // The pause follows every column, so one pass takes about interval
                            // times the number of filled columns.
                            Thread.Sleep(interval);
                        }
                    }

                    if (((bw != null) && (bw.CancellationPending == true)) || (result == false))
                        break;

                    count++;
                }
            }
        }

        public string[] GetExportSnapData()
        {
            // One row per setting, in the same order as m_scan_commands, and each row starts with
            // its quoted caption.
            string[] export = new string[]
            {
                "\"Flicker Reduction\"",
                "\"Flicker Reduction Power Line Freq\"",
                "\"Flicker Reduction Mode\"",
                "\"Flicker Reduction Area\"",
                "\"Flicker Reduction Average Time\"",
                "\"Flicker Reduction Gain\"",
                "\"Flicker Reduction Offset\"",
                "\"Flicker Reduction ACM\"",
                "\"Flicker Reduction Light\"",
            };

            for (int i = 0; i < m_controls.Count(); i++ )
            {
                // Empty slots add no field, so each row has one quoted value per shown column.
                // With two columns, row 0 becomes the caption followed by ,"v1","v2".
                if (m_controls[i] != null)
                {
                    // The cast holds because SetSnapGroupFile stores only this control type.
                    MsuSnapFlickerReductionFileControl control = (MsuSnapFlickerReductionFileControl)m_controls[i];
                    export[0] += string.Format(",\"{0}\"", control.Flicker.Content);
                    export[1] += string.Format(",\"{0}\"", control.PwLineFreq.Content);
                    export[2] += string.Format(",\"{0}\"", control.Mode.Content);
                    export[3] += string.Format(",\"{0}\"", control.Area.Content);
                    export[4] += string.Format(",\"{0}\"", control.AverageTime.Content);
                    export[5] += string.Format(",\"{0}\"", control.Gain.Content);
                    export[6] += string.Format(",\"{0}\"", control.Offset.Content);
                    export[7] += string.Format(",\"{0}\"", control.ACM.Content);
                    export[8] += string.Format(",\"{0}\"", control.Light.Content);
                }
            }
            
            return (export);
        }

        /// <summary>
        /// One slot per camera, or a single slot outside camera mode. It is null before a group is
        /// set and after a null group clears it.
        /// </summary>
        private IMiniSnap[] m_controls = null;

        private int m_basisIndex = -1;

        /// <summary>
        /// The settings this panel scans, in the same order as the export rows and the caption
        /// labels.
        /// </summary>
        private CommandId[] m_scan_commands = new CommandId[]
        {
            CommandId.CMDID_CHUFUNC07,
            CommandId.CMDID_CHUFLICKERREDUCE,
            CommandId.CMDID_FLICKERREDUCTIONMODE,
            CommandId.CMDID_FLICKERREDUCTIONAREA,
            CommandId.CMDID_FLICKERREDUCTIONAVERAGEMODE,
            CommandId.CMDID_FLICKERREDUCTIONGAINMASTER,
            CommandId.CMDID_FLICKERREDUCTIONOFFSETMASTER,
            CommandId.CMDID_FLICKERREDUCTIONACM,
            CommandId.CMDID_FLICKERREDUCTIONLIGHT,
        };

        CnsConnectionSetting m_cns_mode;
        int m_cam_count;
        SnapGroupFile m_sniValue;
        bool m_isInitializedPanel;

        public MsuSnapFlickerReductionFilePanelControl()
        {
            InitializeComponent();
        }

    }
}
