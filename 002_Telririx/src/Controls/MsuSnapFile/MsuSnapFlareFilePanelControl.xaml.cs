/*
 * Builds one flare view per camera from a snap group file and drives those views as a set.
 * Initialize fixes the camera count and connection mode, and SetSnapGroupFile reads both when
 * SniValue is assigned, so Initialize must come first. The m_controls array is indexed by camera
 * slot, holds null for cameras without a file, and is read by GetControl, SetBasis, CheckVariant
 * and GetExportSnapData. SetBasis and CheckVariant step through variant indexes, sleeping between
 * steps, and stop early when the worker asks to cancel.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Threading;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CameraFile;
using Telririx.Common.MiniSnapIF;


namespace Telririx.Controls.MsuSnapFile
{
	/// <summary>MsuSnapFlare用ファイルパネルクラス</summary>
	public partial class MsuSnapFlareFilePanelControl : UserControl, INotifyPropertyChanged, IMiniSnapPanel
	{
		public event PropertyChangedEventHandler PropertyChanged;
		private void NotifyChanged(string property)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(property));
		}

		readonly CommandId[] m_scan_commands
			= { CommandId.CMDID_FLAREMASTER, CommandId.CMDID_FLARER, CommandId.CMDID_FLAREG, CommandId.CMDID_FLAREB, CommandId.CMDID_CHUFUNC01 };

		#region プロパティ

		/// <summary>パネルID</summary>
		public MiniSnapId PanelId
		{
			get { return MiniSnapId.PI_SNAP_FLARE; }
		}

		/// <summary>スキャンコマンド</summary>
		public CommandId[] ScanCommands
		{
			get { return m_scan_commands; }
		}

		/// <summary>コントローラ</summary>
		IMiniSnap[] m_controls;

		/// <summary>接続設定</summary>
		CnsConnectionSetting m_cns_mode;

		/// <summary>カメラ台数設定</summary>
		int m_cam_count;

		/// <summary>SNIファイル値</summary>
		SnapGroupFile m_sniValue;
		/// <summary>SNIファイル値を取得/設定する</summary>
		/// <remarks>すべてのデジカメのSNFファイル数が同じであることも実行者が保証する</remarks>
		public SnapGroupFile SniValue
		{
			get { return m_sniValue; }
			set
			{
				m_sniValue = value;
				SetSnapGroupFile(value);
			}
		}

		/// <summary>
		/// -1 means no basis camera is marked, so SetBasis has nothing to unmark the first time.
		/// </summary>
		int m_basisIndex = -1;
		/// <summary>基準デジカメのインデックスを取得/設定する</summary>
		public int BasisIndex
		{
			get { return m_basisIndex; }
			set { m_basisIndex = value; }
		}
		#endregion

		#region コンストラクタ

		/// <summary>コンストラクタ</summary>
		public MsuSnapFlareFilePanelControl()
		{
			InitializeComponent();
		}
		#endregion

		bool m_isInitializedPanel = false;
		public bool IsInitializedPanel
		{
			get { return m_isInitializedPanel; }
		}

		/// <summary>
		/// Only the first call takes effect; later calls keep the original camera count and mode.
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

		/// <summary>指定したインデックスのコントロールのインスタンスを取得する</summary>
		/// <remarks>nullの場合もある</remarks>
		public IMiniSnap GetControl(int index)
		{
			if ((m_controls != null)
				&& (0 <= index) && (index < m_controls.Count())
				&& (m_controls[index] != null))
				return m_controls[index];

			return null;
		}
	
		#region メソッド

		/// <summary>SNIファイルの内容を設定する</summary>
		public void SetSnapGroupFile(SnapGroupFile sni)
		{
			// A null file empties both the slot array and the visible panel.
			if (sni == null)
			{
				m_controls = null;
				spSnapFile.Children.Clear();
				return;
			}

			if (m_cns_mode == CnsConnectionSetting.CNS_MCS)
			{
				m_controls = new IMiniSnap[m_cam_count];
				int s_idx = 0;	//SNIファイル配列用インデックス(返却しない)
				int index = 0;
				// Example with three cameras and files for cameras 1 and 3: slot 0 gets file 1
				// with no margin, slot 1 stays null and index becomes 1, and slot 2 gets file 3
				// with a left margin of one view width.
				for (int idx = 0; idx < m_controls.Count(); idx++)
				{
					// Files are taken strictly in order through s_idx. They must therefore be
					// sorted by ascending camera number, because a file whose number does not
					// match the current slot stays unconsumed and blocks every later file.
					if ((sni.SnapFiles != null) && (s_idx < sni.SnapFiles.Count()) && (sni.SnapFiles[s_idx] != null) && (sni.SnapFiles[s_idx].m_header.m_camNo == (idx + 1)))
					{
						MsuSnapFlareFileControl control = new MsuSnapFlareFileControl();
						control.Index = idx;
						control.Visibility = System.Windows.Visibility.Visible;
						control.SnfValue = sni.SnapFiles[s_idx++];
						// index counts the slots skipped since the last placed view, and the
						// margin leaves that many view widths blank so each view lines up with its
						// camera position.
						if (index != 0)
							control.Margin = new Thickness() { Left = control.Width * index };

						m_controls[idx] = control;
						spSnapFile.Children.Add(control);
						index = 0;
					}
					else
					{
						index++;
						continue;
					}
				}
			}
			else
			{
				// Other modes have a single slot, which is filled only when the first file carries
				// camera number 0.
				m_controls = new IMiniSnap[1];
				if ((sni.SnapFiles != null) && (0 < sni.SnapFiles.Count()) && (sni.SnapFiles[0] != null) && (sni.SnapFiles[0].m_header.m_camNo == 0))
				{
					MsuSnapFlareFileControl control = new MsuSnapFlareFileControl();
					control.Index = 0;
					control.Visibility = System.Windows.Visibility.Visible;
					control.SnfValue = sni.SnapFiles[0];

					m_controls[0] = control;
					spSnapFile.Children.Add(control);
				}
			}
		}

		public void SetBasis(int index, BackgroundWorker bw, int interval)
		{
			// Choosing the camera that is already the basis does nothing.
			if (index != BasisIndex)
			{
				IMiniSnap before = null;
				if (BasisIndex >= 0)
					before = m_controls[BasisIndex];

				IMiniSnap after = null;
				if (index >= 0)
					after = m_controls[index];

				int variant_idx = 0;
				// The old basis is unmarked and the new one marked in lockstep, one variant per
				// pass. The loop ends when either view reports no further variant or the worker is
				// cancelled.
				while (true)
				{
					if (bw != null && bw.CancellationPending)
						break;

					bool hasNext = true;
					bool hasNext2 = true;

					if (before != null)
						hasNext = before.SetBasis(false, variant_idx);

					if (after != null)
						hasNext2 = after.SetBasis(true, variant_idx);

					if ((bw != null && bw.CancellationPending) || (!hasNext || !hasNext2))
						break;

					Thread.Sleep(interval);

					++variant_idx;
				}
				// Recorded even when the loop stopped on cancellation.
				BasisIndex = index;
			}
		}

		public void CheckVariant(int index, BackgroundWorker bw, int interval)
		{
			if (m_controls != null)
			{
				IMiniSnap basis = null;
				if (0 <= index && index < m_controls.Length)
					basis = m_controls[index];

				int variant_idx = 0;
				while (true)
				{
					if (bw != null && bw.CancellationPending)
						break;

					bool hasNext = false;

					// Every view is compared with the basis, which is null when index is out of
					// range, and there is a pause after each view.
					foreach (IMiniSnap target in m_controls)
					{
						if (bw != null && bw.CancellationPending)
							break;

						if (target != null)
						{
							hasNext = target.CheckVariant(basis, variant_idx);
							Thread.Sleep(interval);
						}
					}

					// hasNext holds only the answer of the last non-null view checked.
					if ((bw != null && bw.CancellationPending) || !hasNext)
						break;

					++variant_idx;
				}
			}
		}

		public string[] GetExportSnapData()
		{
			string[] exportSnapData = new string[]
			{ 
				String.Format("\"{0}\"", "Flare"), 
				String.Format("\"{0}\"", "Flare Master"), 
				String.Format("\"{0}\"", "Flare R"), 
				String.Format("\"{0}\"", "Flare G"), 
				String.Format("\"{0}\"", "Flare B")
			};

			// Each non-null slot adds one quoted column to all five rows in slot order, and empty
			// slots add none. With cameras 1 and 3, the first row reads "Flare" followed by their
			// two values.
			for (int index = 0; index < m_controls.Count(); index++)
			{
				if (m_controls[index] != null)
				{
					MsuSnapFlareFileControl c = (MsuSnapFlareFileControl)m_controls[index];
					exportSnapData[0] += String.Format(",\"{0}\"", c.Flare.Content);
					exportSnapData[1] += String.Format(",\"{0}\"", c.Master.Content);
					exportSnapData[2] += String.Format(",\"{0}\"", c.Red.Content);
					exportSnapData[3] += String.Format(",\"{0}\"", c.Green.Content);
					exportSnapData[4] += String.Format(",\"{0}\"", c.Blue.Content);
				}
			}
			return exportSnapData;
		}


		#endregion
	}
}
