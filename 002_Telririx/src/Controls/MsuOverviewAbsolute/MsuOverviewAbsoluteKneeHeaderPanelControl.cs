/*
 * Keeps one knee header control per connected camera in the spOvw stack, sorted by camera number.
 * Initialize sizes a slot array to the camera count and must run before SetupControl. SetupControl
 * adds headers for newly connected cameras, either all of them or only the ones marked visible
 * when the app's select mode is on. It also drops headers for disconnected cameras, then
 * initializes every remaining header again with this panel. Uninitialize empties the stack and
 * tears down each header, and GetControl finds a header by its 1-based camera number.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telririx.Common.OverviewIF;
using Telririx.Common.CnaClassLibrary;
using Telririx.Msupc1;
using System.ComponentModel;

namespace Telririx.Controls.MsuOverviewAbsolute
{
	/// <summary>
	/// Interaktionslogik für MsuOverviewAbsoluteKneeHeaderPanelControl.xaml
	/// </summary>
	public partial class MsuOverviewAbsoluteKneeHeaderPanelControl : UserControl, INotifyPropertyChanged, IOverviewPanel
	{
		/// <summary>
		/// Slot i holds the header for camera i+1, or null when none is shown; its length is the
		/// CameraCount at Initialize.
		/// </summary>
		private IOverviewCtrl[] m_controls;
		private Cnalib m_cna;
		private ClickDelegate m_clicked;
		private CommandId[] m_scan_commands = new CommandId[1];

		public event PropertyChangedEventHandler PropertyChanged;
		private void NotifyChanged(string property)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(property));
		}

		int m_basisCameraNo = -1;
		public int BasisCameraNo
		{
			get { return m_basisCameraNo; }
			set
			{
				m_basisCameraNo = value;
				NotifyChanged("BasisCameraNo");
			}
		}

		int m_selectCameraNo = -1;
		public int SelectCameraNo
		{
			get { return m_selectCameraNo; }
			set
			{
				m_selectCameraNo = value;
				NotifyChanged("SelectCameraNo");
			}
		}

		public OverviewId PanelId
		{
			get { return OverviewId.PI_OVERVIEW_KNEE; }
		}

		public CommandId[] ScanCommands
		{
			get { return m_scan_commands; }
		}

		public MsuOverviewAbsoluteKneeHeaderPanelControl()
		{
			InitializeComponent();
		}

		public bool IsInitializedPanel { get; internal set; }

		/// <summary>
		/// Takes effect only once until Uninitialize; a second call keeps the first cna, callback
		/// and slot array.
		/// </summary>
		public void Initialize(Cnalib cna, ClickDelegate clicked)
		{
			if (IsInitializedPanel == false)
			{
				m_cna = cna;
				m_clicked = clicked;
				m_controls = new IOverviewCtrl[m_cna.CameraCount];
				IsInitializedPanel = true;
			}
		}

		public void Uninitialize()
		{
			if (IsInitializedPanel)
			{
				m_cna = null;
				m_clicked = null;
				spOvw.Children.Clear();
				if (m_controls != null)
				{
					foreach (var move in m_controls)
					{
						if (move != null)
							move.Uninitialize();
					}
					m_controls = null;
				}
				IsInitializedPanel = false;
			}
		}

		public void SetupControl()
		{
			if (IsInitializedPanel)
			{
				App app = (App)Application.Current;

				for (int i = 0; i < m_cna.CameraCount; i++)
				{

					// CnaValueArray is indexed by the 1-based camera number, so slot 0 maps to
					// camera 1.
					int camNo = i + 1;

					if (m_cna.CnaValueArray[camNo].Connect == true)
					{
						// Only empty slots are filled, so a header already shown stays even if its
						// camera is later unchecked in the visibility list.
						if (app.OverviewAbsoluteSelect)
						{
							// 初期設定でチェックを入れたカメラだけを表示
							if(m_controls[i] == null && app.HdrSdrRelationItemsCameraVisiblity[i].m_visible)
							{
								IOverviewCtrl ctrl = new MsuOverviewAbsoluteKneeHeaderControl();
								m_controls[i] = ctrl;
								m_controls[i].CameraNo = camNo;
								m_controls[i].SetClickCallback(m_clicked);

								InsertControl(ctrl);
							}
						}
						else
						{
							// 全部表示
							if(m_controls[i] == null)
							{

								IOverviewCtrl ctrl = new MsuOverviewAbsoluteKneeHeaderControl();
								m_controls[i] = ctrl;
								m_controls[i].CameraNo = camNo;
								m_controls[i].SetClickCallback(m_clicked);

								InsertControl(ctrl);
							}
						}
					}
					else
					{
						// The slot is cleared so that a reconnected camera gets a freshly built
						// header.
						if (m_controls[i] != null)
						{
							spOvw.Children.Remove((UIElement)m_controls[i]);
							m_controls[i].Uninitialize();
							m_controls[i] = null;
						}
					}
				}

				// Runs on every call for every header, new or old, with the current cna.
				foreach (var move in m_controls)
				{
					if (move != null)
						move.Initialize(m_cna, this);
				}
			}
		}

		private void InsertControl(IOverviewCtrl ctrl)
		{
			// Inserts before the first child with a higher camera number, which keeps ascending
			// order; with children 1, 3, 5, camera 4 goes in at index 2, and camera 6 is appended.
			bool isInserted = false;
			for (int i = 0; i < spOvw.Children.Count; i++)
			{
				IOverviewCtrl tmpCtrl = spOvw.Children[i] as IOverviewCtrl;
				if (tmpCtrl != null && tmpCtrl.CameraNo > ctrl.CameraNo)
				{
					spOvw.Children.Insert(i, (UIElement)ctrl);
					isInserted = true;
					break;
				}
			}
			if (isInserted == false)
			{
				spOvw.Children.Add((UIElement)ctrl);
			}
		}

		public IOverviewCtrl GetControl(int cam_no)
		{
			// Needs the slot array from Initialize; camera 5 returns slot 4, while 0, above 96 or
			// past the array returns null.
			if (1 <= cam_no && cam_no <= (int)SettingLimit.SL_MAX_CAMERA_COUNT && cam_no - 1 < m_controls.Count())
				return m_controls[cam_no - 1];
			else
				return null;
		}

		public string[] GetExportOverviewData()
		{
			return null;
		}

        string m_basisValueKnee;
        public string BasisValueKnee
        {
            get { return m_basisValueKnee; }
            set
            {
                m_basisValueKnee = value;
                NotifyChanged("BasisValueKnee");
            }
        }
    }
}
