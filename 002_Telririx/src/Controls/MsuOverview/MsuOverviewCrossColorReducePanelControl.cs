/*
 * Keeps a vertical list of per-camera rows showing cross-color reduction on/off, level and coring,
 * ordered by camera number, plus one shared editor placed directly below the selected camera's
 * row. Initialize must run first and sizes the row array from the camera count. SetupControl then
 * adds rows for connected cameras, removes rows for disconnected ones and reinitializes every
 * remaining row. Row slots are zero-based, while camera numbers and the camera value array are
 * one-based, so slot i belongs to camera i + 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Telririx;
using Telririx.Common;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.OverviewIF;
using Telririx.Msupc1;
namespace Telririx.Controls.MsuOverview
{
   /// MsuOverviewCrossColorReducePanelControl.xaml の相互作用ロジック
   public partial class MsuOverviewCrossColorReducePanelControl : UserControl, INotifyPropertyChanged, IOverviewPanel
   {
      public event PropertyChangedEventHandler PropertyChanged;

      private void NotifyChanged(string property)
      {
         if (PropertyChanged != null)
            PropertyChanged(this, new PropertyChangedEventArgs(property));
      }
      public OverviewId PanelId
      {
         get { return OverviewId.PI_OVERVIEW_CROSS_COLOR_REDUCE; }
      }
      /// <summary>
      /// One command per displayed level: level and coring, and the switch byte of the on/off (CCUSDFUNC07).
      /// </summary>
      private CommandId[] m_scan_commands = new CommandId[] {
            CommandId.CMDID_CROSSCOLORREDUCELEVEL, 
			CommandId.CMDID_CROSSCOLORREDUCECORING,
			CommandId.CMDID_CCUSDFUNC07};
      public CommandId[] ScanCommands
      {
         get { 
			return m_scan_commands; 
		 }
      }
     
      /// <summary>
      /// Indexed by camera number minus one; a null slot means that camera has no row.
      /// </summary>
      private IOverviewCtrl[] m_controls;
      private Cnalib m_cna;
      private ClickDelegate m_clicked;

		/// <summary>
		/// Shared editor that shows one camera at a time and is moved below that camera's row.
		/// </summary>
		private MsuOverviewCrossColorReduceParameterControl m_ctrl;

		private int m_basisCameraNo = -1;
		public int BasisCameraNo
		{
			get { return m_basisCameraNo; }
			set
			{
				m_basisCameraNo = value;
				NotifyChanged("BasisCameraNo");
			}
		}
		private int m_selectCameraNo = -1;
		public int SelectCameraNo
		{
			get { return m_selectCameraNo; }
			set { 
				m_selectCameraNo = value;
				NotifyChanged("SelectCameraNo");
			}
		}

		public bool IsInitializedPanel { get; internal set; }
		/// <summary>
		/// Runs once: later calls are ignored until Uninitialize, so the row array keeps the camera
		/// count from the first call.
		/// </summary>
		public void Initialize(Cnalib cna, ClickDelegate clicked)
		{
			if (IsInitializedPanel == false)
			{
				this.m_cna = cna;
				this.m_clicked = clicked;
				m_controls = new IOverviewCtrl[m_cna.CameraCount];
				m_ctrl = new MsuOverviewCrossColorReduceParameterControl();
				m_ctrl.Initialize(cna);
				IsInitializedPanel = true;
			}
		}

		/// <summary>
		/// Detaches all children first, then uninitializes the editor and each row, leaving the
		/// panel ready for another Initialize.
		/// </summary>
		public void Uninitialize()
		{
			if (IsInitializedPanel == true)
			{
				m_cna = null;
				this.m_clicked = null;
				spOvw.Children.Clear();
				if (m_ctrl != null)
				{
					if (m_ctrl.IsInitializedPrmCtrl == true)
						m_ctrl.Uninitialize();
					m_ctrl = null;
				}


				if (m_controls != null)
				{
					foreach (IOverviewCtrl c in m_controls)
					{
						if (c != null) c.Uninitialize();
					}
					m_controls = null;
				}
				IsInitializedPanel = false;
			}
		}

		public void SetupControl()
		{
			if (IsInitializedPanel == true)
			{
				App app = (App)(App.Current);
				for (int i = 0; i < m_cna.CameraCount; i++)
				{
					int cam_no = i + 1;
					if (m_cna.CnaValueArray[cam_no].Connect == true)
					{
						// Without overview selection every connected camera gets a row; with it,
						// only cameras whose visibility flag is set get one. Existing rows are
						// kept, not recreated.
						if (app.OverviewSelect == false)
						{
							if (m_controls[i] == null)
							{
								IOverviewCtrl ctrl = new MsuOverviewCrossColorReduceControl();
								m_controls[i] = ctrl;
								m_controls[i].CameraNo = cam_no;
								m_controls[i].SetClickCallback(m_clicked);
								InsertControl(ctrl);
							}
						}
						else if ((m_controls[i] == null) && (app.OverviewCameraVisiblity[i].m_visible == true))
						{
							IOverviewCtrl ctrl = new MsuOverviewCrossColorReduceControl();
							m_controls[i] = ctrl;
							m_controls[i].CameraNo = cam_no;
							m_controls[i].SetClickCallback(m_clicked);
							InsertControl(ctrl);
						}
						if (cam_no == SelectCameraNo)
						{
							SetOverviewParameterControl(cam_no);
						}
					}
					else
					{
						// If the disconnected camera is the selected one and the editor shows a
						// positive camera number, the editor is removed and set to camera 0.
						if (cam_no == SelectCameraNo)
						{
							if (m_ctrl.GetCameraNo() > 0)
							{
								spOvw.Children.Remove(m_ctrl);
								m_ctrl.SetCameraNo(0);
								foreach (UIElement child in spOvw.Children)
								{
									IOverviewCtrl other = child as IOverviewCtrl;
									if (other != null && !other.Visible)
									{
										other.Visible = true;
									}
								}
							}
						}
						if (m_controls[i] != null)
						{
							spOvw.Children.Remove((UIElement)m_controls[i]);
							m_controls[i].Uninitialize();
							m_controls[i] = null;
						}
					}
				}

				// Every row, old or new, is initialized again with the library and this panel on
				// each call.
				foreach (IOverviewCtrl c in m_controls)
				{
					if (c != null)
						c.Initialize(m_cna, this);
				}
			}
		}

		/// <summary>
		/// Keeps rows sorted: the new row goes before the first row with a higher camera number,
		/// else at the end. With cameras 1, 3 and 5 shown, camera 4 goes to index 2, before 5.
		/// </summary>
		private void InsertControl(IOverviewCtrl ctrl)
		{
			bool inserted = false;
			for (int i = 0; i < spOvw.Children.Count; i++)
			{
				IOverviewCtrl cmp = spOvw.Children[i] as IOverviewCtrl;
				if (cmp != null && cmp.CameraNo > ctrl.CameraNo)
				{
					spOvw.Children.Insert(i, (UIElement)ctrl);
					inserted = true;
					break;
				}
			}
			if (inserted == false)
			{
				spOvw.Children.Add((UIElement)ctrl);
			}
		}
		/// <summary>
		/// Returns null for numbers outside 1 to 96, past the row array, or for cameras without a
		/// row.
		/// </summary>
		public IOverviewCtrl GetControl(int cam_no)
		{
			if ((1 <= cam_no) &&
				(cam_no <= (int)SettingLimit.SL_MAX_CAMERA_COUNT) &&
				((cam_no - 1) < m_controls.Count()))
			{
				return m_controls[cam_no - 1];
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Builds three lines, one per value: a quoted heading, then one quoted cell per shown row
		/// in camera order, taken from the row's displayed text. With rows for cameras 1 and 3, the
		/// level line reads "Cross Color Reduction Level","a","b". The cast holds because
		/// SetupControl only creates that row type.
		/// </summary>
		public string[] GetExportOverviewData()
		{
			string[] ret = new string[3];
			ret[0] = "\"Cross Color Reduction\"";
			ret[1] = "\"Cross Color Reduction Level\"";
			ret[2] = "\"Cross Color Reduction Coring\"";

			for (int i = 0; i < m_controls.Count(); i++)
			{
				if (m_controls[i] != null)
				{
					MsuOverviewCrossColorReduceControl crosscolorreduceControl = (MsuOverviewCrossColorReduceControl)m_controls[i];
					ret[0] += string.Format(",\"{0}\"", crosscolorreduceControl.CrossColorReduce.Content);
					ret[1] += string.Format(",\"{0}\"", crosscolorreduceControl.Level.Content);
					ret[2] += string.Format(",\"{0}\"", crosscolorreduceControl.Coring.Content);
				}
			}
			return ret;
		}

		private string m_basisValueCrossColorReduce;
		public string BasisValueCrossColorReduce
		{
			get { return m_basisValueCrossColorReduce; }
			set
			{
				m_basisValueCrossColorReduce = value;
				NotifyChanged("BasisValueCrossColorReduce");
			}
		}
		private string m_basisValueLevel;
		public string BasisValueLevel
		{
			get { return m_basisValueLevel; }
			set
			{
				m_basisValueLevel = value;
				NotifyChanged("BasisValueLevel");
			}
		}
		private string m_basisValueCoring;
		public string BasisValueCoring
		{
			get { return m_basisValueCoring; }
			set
			{
				m_basisValueCoring = value;
				NotifyChanged("BasisValueCoring");
			}
		}

		public MsuOverviewCrossColorReducePanelControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Hides the selected camera's row, shows all others, and puts the editor just below the
		/// hidden row. If the editor sat above it, removing the editor shifts later children up, so
		/// idx drops by one. From [1 hidden, editor, 2, 3], selecting 3 gives idx 4, then 3, ending
		/// as [1, 2, 3 hidden, editor]. If the row is already hidden, idx stays -1 and nothing
		/// moves.
		/// </summary>
		private void SetOverviewParameterControl(int cam_no)
		{
			int idx = -1;
			for (int i = 0; i < spOvw.Children.Count; i++)
			{
				IOverviewCtrl ctrl = spOvw.Children[i] as IOverviewCtrl;
				if (ctrl != null)
				{
					if (ctrl.CameraNo == cam_no)
					{
						if (ctrl.Visible == true)
						{
							ctrl.Visible = false;
							idx = i + 1;
						}
					}
					else
					{
						if (ctrl.Visible == false)
						{
							ctrl.Visible = true;
						}
					}
				}
			}
			if (idx >= 0)
			{
				int cnt = spOvw.Children.IndexOf(m_ctrl);
				if (0 <= cnt)
				{
					if (cnt < idx) idx--;
					spOvw.Children.RemoveAt(cnt);
				}
				m_ctrl.SetCameraNo(cam_no);
				spOvw.Children.Insert(idx, m_ctrl);
			}
		}
	}
}
