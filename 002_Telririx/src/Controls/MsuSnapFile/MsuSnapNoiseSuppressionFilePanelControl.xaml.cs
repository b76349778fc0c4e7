/*
 * Shows one noise suppression column per camera from a snap group file, and runs timed,
 * cancellable highlight and comparison passes over those columns. Initialize must run first,
 * because the camera count and connection mode it stores decide how SniValue lays the columns out
 * in m_controls and the horizontal stack panel. SetBasis and CheckVariant step the column controls
 * in loops paced by a sleep, polling a BackgroundWorker for cancellation, until a control reports
 * false. GetExportSnapData reads the shown values back as quoted comma-separated rows.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

using Telririx.Common.CameraFile;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MiniSnapIF;

namespace Telririx.Controls.MsuSnapFile
{
    /// <summary>
    /// MsuSnapNoiseSuppressionFilePanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuSnapNoiseSuppressionFilePanelControl : UserControl, INotifyPropertyChanged, IMiniSnapPanel
    {
        /// <summary>
        /// Column controls indexed by camera slot, which is the camera number minus one; slots
        /// without a snap file stay null.
        /// </summary>
        private IMiniSnap[] m_controls = null;
		private CnsConnectionSetting m_cns_mode;

		private int m_cam_count = 0;
        private SnapGroupFile m_sniValue = null;
		private bool m_isInitializedPanel = false;

        /// <summary>
        /// Commands read back for the values of these columns, exposed as ScanCommands.
        /// </summary>
        private readonly CommandId[] m_scan_commands =
                        { CommandId.CMDID_NSLEVELMODE, CommandId.CMDID_CHUMODE03 };
        /// <summary>
        /// Slot of the current reference camera; -1 means no camera is highlighted.
        /// </summary>
        private int m_basisIndex = -1;

        #region 実装部分

        public MsuSnapNoiseSuppressionFilePanelControl()
        {
            InitializeComponent();
        }

		private void NotifyChanged(string property)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(property));
			}
		}
		#endregion

		public event PropertyChangedEventHandler PropertyChanged;

        #region プロパティ

        #region IMiniSnapPanelの実装

        public MiniSnapId PanelId { get { return MiniSnapId.PI_SNAP_NOISE_SUPPRESSION; } }

        public CommandId[] ScanCommands { get { return m_scan_commands; } }

        public SnapGroupFile SniValue
        {
            get
            {
                return m_sniValue;
            }
            set
            {
                m_sniValue = value;
                // Setting the value rebuilds the columns at once, so Initialize must have been
                // called before.
                SetSnapGroupFile(value);
            }
        }

        public int BasisIndex
        {
            get { return m_basisIndex; }
            set { m_basisIndex = value; }
        }

		public bool IsInitializedPanel { get { return m_isInitializedPanel; } }

        #endregion

		#endregion

        #region IMiniSnapPanelの実装

		public void Initialize(int cam_count, CnsConnectionSetting cns_mode)
		{
			// Only the first call takes effect; later calls keep the original camera count and
			// mode.
			if (!m_isInitializedPanel)
			{
				m_cam_count = cam_count;
				m_cns_mode = cns_mode;

				m_isInitializedPanel = true;
			}
		}

		public IMiniSnap GetControl(int index)
		{
			if (m_controls != null
				&& 0 <= index && index < m_controls.Count()
				&& m_controls[index] != null)
			{
				return m_controls[index];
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
                m_controls = null;
                spSnapFile.Children.Clear();
            }
            else
            {
				// In 4CNA mode one slot is allocated per camera, and files are matched to slots by
				// camera number; files must come in ascending camera order, because index only
				// advances after a match.
				if (m_cns_mode == CnsConnectionSetting.CNS_MCS)
				{
					//MSUがある時
					m_controls = new IMiniSnap[m_cam_count];
					int index = 0;
					int idx = 0;
					for (int ii = 0; ii < m_controls.Count(); ii++)
					{
						if (sni.SnapFiles != null
							&& index < sni.SnapFiles.Count()
							&& sni.SnapFiles[index] != null
							&& sni.SnapFiles[index].m_header.m_camNo == (ii + 1))
						{
							var item = new MsuSnapNoiseSuppressionFileControl();
							item.Index = ii;
							item.Visibility = Visibility.Visible;
							item.SnfValue = sni.SnapFiles[index++];
							// idx counts the slots skipped since the last shown column, and the
							// left margin leaves that many column widths of gap. For example, with
							// three cameras and files for cameras 1 and 3, camera 2 finds no
							// match, so idx becomes 1, and camera 3's column gets Left = Width *
							// 1.
							if (idx > 0)
							{
								item.Margin = new Thickness()
								{
									Left = item.Width * idx,
								};
							}

							m_controls[ii] = item;
							spSnapFile.Children.Add(item);

							idx = 0;
						}
						else
						{
							idx++;
						}
					}
				}
				else
				{
					// Other modes hold a single slot, filled only when the first file carries
					// camera number 0.
					m_controls = new IMiniSnap[1];
					if (sni.SnapFiles != null
							&& 0 < sni.SnapFiles.Count()
							&& sni.SnapFiles[0] != null
							&& sni.SnapFiles[0].m_header.m_camNo == 0)
					{
						var item = new MsuSnapNoiseSuppressionFileControl();
						item.Index = 0;
						item.Visibility = Visibility.Visible;
						item.SnfValue = sni.SnapFiles[0];

						m_controls[0] = item;
						spSnapFile.Children.Add(item);
					}
				}
			}
        }

        public void SetBasis(int index, BackgroundWorker bw, int interval)
        {
            // Re-selecting the current basis does nothing.
            if (index != BasisIndex)
            {
                IMiniSnap pre_control = null;
                if (BasisIndex >= 0)
                {
                    pre_control = m_controls[BasisIndex];
                }
                IMiniSnap now_control = null;
                if (index >= 0)
                {
                    now_control = m_controls[index];
                }
                int prev_count = 0;

                // Each pass advances both controls by one step, the old basis with false and the
                // new one with true, passing the step count. The loop ends when either control
                // reports false or the worker is cancelled, and it waits interval milliseconds
                // between steps.
                while (true)
                {
                    //キャンセル要求チェック
                    if (bw != null && bw.CancellationPending)
                    {
                        //キャンセル指示があったら抜ける
                        break;
                    }

                    bool res_prev = true;
                    if (pre_control != null)
                    {
                        res_prev = pre_control.SetBasis(false, prev_count);
                    }
                    bool res_now = true;
                    if (now_control != null)
                    {
                        res_now = now_control.SetBasis(true, prev_count);
                    }
                    //キャンセル要求チェック
                    if ((bw != null && bw.CancellationPending) || !res_prev || !res_now)
                    {
                        //キャンセル指示があったら抜ける
                        break;
                    }
                    Thread.Sleep(interval);
                    prev_count++;
                }
                // The index is stored even when the loop stops on cancellation.
                m_basisIndex = index;
            }
        }

        /// <summary>
        /// An out-of-range index leaves the basis null, and that null is passed to every control as
        /// the reference.
        /// </summary>
        public void CheckVariant(int index, BackgroundWorker bw, int interval)
        {
            IMiniSnap basis_control = null;
            if (m_controls != null)
            {
                if (0 <= index && index < m_controls.Length)
                {
                    basis_control = m_controls[index];
                }

                int count = 0;

                while (true)
                {
                    //キャンセル要求チェック
                    if (bw != null && bw.CancellationPending)
                    {
                        //キャンセル指示があったら抜ける
                        break;
                    }

                    bool res = false;
                    // Each pass compares every present column with the basis at the same step
                    // count and sleeps interval milliseconds after each one; the result of the
                    // last column checked in the pass decides whether another pass runs.
                    foreach (var mini in m_controls)
                    {
                        //キャンセル要求チェック
                        if (bw != null && bw.CancellationPending)
                        {
                            //キャンセル指示があったら抜ける
                            break;
                        }

                        if (mini != null)
                        {
                            res = mini.CheckVariant(basis_control, count);
                            Thread.Sleep(interval);
                        }
                    }
                    //キャンセル要求チェック
                    if ((bw != null && bw.CancellationPending) || !res)
                    {
                        //キャンセル指示があったら抜ける
                        break;
                    }
                    count++;
                }
            }
        }

        public string[] GetExportSnapData()
        {
            string[] export_data = new string[2];

            export_data[0] = "\"Noise Suppression\"";
            export_data[1] = "\"Noise Suppression Level\"";

            // Columns are appended in slot order and empty slots are skipped.
            for (int index = 0; index < m_controls.Count(); index++)
            {
                if (m_controls[index] != null)
                {
                    var temp = (MsuSnapNoiseSuppressionFileControl)m_controls[index];
                    export_data[0] += string.Format(",\"{0}\"", temp.NoiseSupOn.Content);
                    export_data[1] += string.Format(",\"{0}\"", temp.NoiseSup.Content);
                }
            }
            return export_data;
        }

        #endregion
    }
}
