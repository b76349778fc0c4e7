/*
 * Keeps one knee-overview control per camera slot, in an array sized by the camera count, and
 * mirrors those controls into a stack panel ordered by camera number. Initialize must run first.
 * Each SetupControl pass then adds controls for connected cameras, drops controls for disconnected
 * ones, and moves one shared parameter editor directly below the selected camera's row, hiding
 * that row. GetExportOverviewData reads the same controls to build fifteen comma-separated rows.
 * The Basis* properties only store strings and raise change notifications for bindings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.OverviewIF;
using Telririx.Msupc1;

namespace Telririx.Controls.MsuOverview
{
	/// <summary>
	/// MsuOverviewKneePanelControl.xaml の相互作用ロジック
	/// </summary>
	public partial class MsuOverviewKneePanelControl : UserControl, INotifyPropertyChanged, IOverviewPanel
	{
		#region Constructors.
		public MsuOverviewKneePanelControl()
		{
			this.InitializeComponent();
		}
		#endregion

		#region Inplement for INotifyPropertyChanged.
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Raises PropertyChanged with the given name and does nothing when there are no
		/// subscribers.
		/// </summary>
		private void NotifyChanged(string property)
		{
			if (this.PropertyChanged != null) {
				this.PropertyChanged(this, new PropertyChangedEventArgs(property));
			}
		}
		#endregion

		#region Implementation for IOverviewPanel.
		/// <summary>
		/// Overview画面ID.
		/// </summary>
		public OverviewId PanelId
		{
			get { return OverviewId.PI_OVERVIEW_KNEE; }
		}
		/// <summary>
		/// Scan時に取得するコマンド一覧.
		/// </summary>
		public CommandId[] ScanCommands
		{
			// Returns the field's array itself, so a caller that changes an element changes the
			// list for every later reader.
			get { return this.m_scan_commands; }
		}
		/// <summary>
		/// ユーザーが基準とするカメラ番号.
		/// </summary>
		public int BasisCameraNo
		{
			get { return this.m_basisCameraNo; }
			set
			{
				// The value is stored and the notification is raised even when it equals the
				// current value.
				this.m_basisCameraNo = value;
				this.NotifyChanged("BasisCameraNo");
			}
		}
		/// <summary>
		/// 値が選択されたカメラ番号.
		/// </summary>
		public int SelectCameraNo
		{
			get { return this.m_selectCameraNo; }
			set
			{
				this.m_selectCameraNo = value;
				this.NotifyChanged("SelectCameraNo");
			}
		}
		/// <summary>
		/// 初期化済みのFlag.
		/// </summary>
		public bool IsInitializedPanel { get; internal set; }
		/// <summary>
		/// 初期化処理.
		/// </summary>
		/// <param name="cna">CnaClassLibrary.</param>
		public void Initialize(Cnalib cna, ClickDelegate clicked)
		{
			// Runs once; further calls are ignored until Uninitialize resets the flag. Slot index
			// is camera number minus one. The shared editor is created and initialized only here
			// and then reused for whichever camera is selected.
			if (this.IsInitializedPanel == false)
			{
				this.m_cna = cna;
				this.m_clicked = clicked;
				this.m_controls = new IOverviewCtrl[this.m_cna.CameraCount];
				this.m_ctrl = new MsuOverviewKneeParameterControl();
				this.m_ctrl.Initialize(cna);
				this.IsInitializedPanel = true;
			}
		}
		/// <summary>
		/// 後処理.
		/// </summary>
		public void Uninitialize()
		{
			if (this.IsInitializedPanel == true)
			{
				// The library and callback are released first, then the panel children are cleared
				// before each control is uninitialized. Clearing the flag at the end lets
				// Initialize run again.
				this.m_cna = null;
				this.m_clicked = null;
				this.spOvw.Children.Clear();
				if (this.m_ctrl != null)
				{
					// The editor is only uninitialized when its own flag says it was initialized,
					// then dropped either way.
					if (this.m_ctrl.IsInitializedPrmCtrl == true) { this.m_ctrl.Uninitialize(); }
					this.m_ctrl = null;
				}
				if (this.m_controls != null)
				{
					foreach (IOverviewCtrl ctrl in this.m_controls)
					{
						if (ctrl != null) { ctrl.Uninitialize(); }
					}
					this.m_controls = null;
				}
				this.IsInitializedPanel = false;
			}
		}
		/// <summary>
		/// Overview画面の設定を行う
		/// </summary>
		public void SetupControl()
		{
			// Does nothing before Initialize, since the slot array and the library exist only
			// after it.
			if (this.IsInitializedPanel == true)
			{
				App app = (App) System.Windows.Application.Current;
				for (int index = 0; index < this.m_cna.CameraCount; index++)
				{ 
					// Camera numbers are one-based, so CnaValueArray is indexed by camera number
					// and its entry 0 is not read here.
					int cam_no = index + 1;
					if (this.m_cna.CnaValueArray[cam_no].Connect == true)
					{
						bool isCreated = false;
						// With OverviewSelect off, every connected camera without a control gets
						// one; with it on, only cameras marked visible in OverviewCameraVisiblity
						// do. An existing control is kept in both modes, because only
						// disconnection removes it.
						if (app.OverviewSelect == false)
						{
							if (this.m_controls[index] == null)
							{
								isCreated = true;
							}
						}
						else if (this.m_controls[index] == null)
						{
							if ((app.OverviewCameraVisiblity[index]).m_visible == true)
							{
								isCreated = true;
							}
						}
						if (isCreated == true)
						{ 
							// CameraNo and the click callback are set before InsertControl, which
							// places the control by its CameraNo.
							IOverviewCtrl ctrl = new MsuOverviewKneeControl();
							this.m_controls[index] = ctrl;
							this.m_controls[index].CameraNo = cam_no;
							this.m_controls[index].SetClickCallback(this.m_clicked);
							this.InsertControl(ctrl);
						}
						// Runs on every pass for the selected camera while it stays connected, so
						// the editor is re-placed whenever the panel is rebuilt.
						if (cam_no == this.SelectCameraNo)
						{
							this.SetOverviewParameterControl(cam_no);
						}
					}
					else
					{
						if (cam_no == this.SelectCameraNo)
						{
							// A camera number of 0 marks the editor as detached; resetting it here
							// stops a later pass from removing it again.
							if (this.m_ctrl.GetCameraNo() > 0)
							{
								this.spOvw.Children.Remove(this.m_ctrl);
								this.m_ctrl.SetCameraNo(0);
								foreach (UIElement child in this.spOvw.Children)
								{
									IOverviewCtrl other = child as IOverviewCtrl;
									if (other != null && !other.Visible)
									{
										other.Visible = true;
									}
								}
							}
						}
						if (this.m_controls[index] != null)
						{
							// The slot is cleared after removal and uninitialize, so a reconnect
							// creates a fresh control instead of reusing this one.
							this.spOvw.Children.Remove((UIElement)this.m_controls[index]);
							this.m_controls[index].Uninitialize();
							this.m_controls[index] = null;
						}
					}
				}
				foreach (IOverviewCtrl ctrl in this.m_controls)
				{
					// Every surviving control, old or new, gets Initialize with the library and
					// this panel on each pass, not only the newly created ones.
					if (ctrl != null) { ctrl.Initialize(this.m_cna, this); }
				}
			}
		}
		/// <summary>
		/// Controlを表示する位置を判定し配置する.
		/// </summary>
		/// <param name="ctrl">IOverviewCtrl.</param>
		private void InsertControl(IOverviewCtrl ctrl)
		{
			// Inserts before the first child whose camera number is larger and appends when there
			// is none. Children that are not IOverviewCtrl are skipped. Example: with rows for
			// cameras 1, 3 and 5, camera 4 goes in at index 2 before camera 5, and camera 6 is
			// appended.
			bool isInserted = false;
			for (int index = 0; index < this.spOvw.Children.Count; index++)
			{
				IOverviewCtrl item = this.spOvw.Children[index] as Telririx.Common.OverviewIF.IOverviewCtrl;
				if (item != null)
				{
					if (item.CameraNo > ctrl.CameraNo)
					{
						this.spOvw.Children.Insert(index, (UIElement)ctrl);
						isInserted = true;
						break;
					}
				}
			}
			if (isInserted == false)
			{
				this.spOvw.Children.Add((UIElement)ctrl);
			}
		}
		/// <summary>
		/// カメラNoに対応するOverview画面のCtrlを取得する.
		/// </summary>
		/// <param name="cam_no">カメラNo.</param>
		/// <returns>カメラNoに対応するOverview画面のCtrl.</returns>
		public IOverviewCtrl GetControl(int cam_no)
		{
			// Accepts 1 to 96 and also bounds the number by the slot array length. Example: with a
			// camera count of 8, camera 10 gives index 9, which is not below 8, so the result is
			// null. An empty slot also yields null.
			if ((1 <= cam_no) && cam_no <= (int)SettingLimit.SL_MAX_CAMERA_COUNT)
			{
				if (cam_no - 1 < this.m_controls.Count())
				{
					return this.m_controls[cam_no - 1];
				}
			}
			return null;
		}
		/// <summary>
		/// ファイルに出力するOverview情報を取得する.
		/// </summary>
		/// <returns>Overview情報.</returns>
		public string[] GetExportOverviewData()
		{
			// Each row starts with a quoted label. One quoted value per existing control is then
			// appended in slot order. Slots without a control add no column, so a column matches a
			// camera only by order. Example: controls for cameras 1 and 3 give each row the label
			// plus two values.
			string[] data = new string[15];
			data[0] = "\"Knee\"";
			data[1] = "\"Knee Point Master\"";
			data[2] = "\"Knee Point R\"";
			data[3] = "\"Knee Point G\"";
			data[4] = "\"Knee Point B\"";
			data[5] = "\"Knee Max\"";
			data[6] = "\"Knee Slope Master\"";
			data[7] = "\"Knee Slope R\"";
			data[8] = "\"Knee Slope G\"";
			data[9] = "\"Knee Slope B\"";
			data[10] = "\"Knee Auto Knee\"";
			data[11] = "\"Knee Auto Knee Point Limit\"";
			data[12] = "\"Knee Auto Knee Auto Slope\"";
			data[13] = "\"Knee Soft Knee\"";
			data[14] = "\"Knee Soft Knee Radius\"";

			for (int index = 0; index < this.m_controls.Count(); index++)
			{
				if (this.m_controls[index] != null)
				{
					// The cast holds because SetupControl only ever stores MsuOverviewKneeControl
					// instances in the slots.
					MsuOverviewKneeControl ctrl = (MsuOverviewKneeControl)this.m_controls[index];
					// The values are the displayed label contents, and string.Format turns a null
					// content into an empty value.
					data[0] += string.Format(",\"{0}\"", ctrl.Knee.Content);
					data[1] += string.Format(",\"{0}\"", ctrl.PointMaster.Content);
					data[2] += string.Format(",\"{0}\"", ctrl.PointR.Content);
					data[3] += string.Format(",\"{0}\"", ctrl.PointG.Content);
					data[4] += string.Format(",\"{0}\"", ctrl.PointB.Content);
					data[5] += string.Format(",\"{0}\"", ctrl.KneeMax.Content);
					data[6] += string.Format(",\"{0}\"", ctrl.SlopeMaster.Content);
					data[7] += string.Format(",\"{0}\"", ctrl.SlopeR.Content);
					data[8] += string.Format(",\"{0}\"", ctrl.SlopeG.Content);
					data[9] += string.Format(",\"{0}\"", ctrl.SlopeB.Content);
					data[10] += string.Format(",\"{0}\"", ctrl.AutoKnee.Content);
					data[11] += string.Format(",\"{0}\"", ctrl.PointLimit.Content);
					data[12] += string.Format(",\"{0}\"", ctrl.AutoSlope.Content);
					data[13] += string.Format(",\"{0}\"", ctrl.SoftKnee.Content);
					data[14] += string.Format(",\"{0}\"", ctrl.SoftKneeRadius.Content);
				}
			}
			return data;
		}
		#endregion

		#region Implement Data bind.
		/// <summary>
		/// Knee調整値の基準値.
		/// </summary>
		public string BasisValueKnee
		{
			get { return this.m_basisValueKnee; }
			set
			{
				// Each Basis* setter stores the string and raises a notification named by a
				// literal. The literal must match the property name or bound views will not
				// refresh.
				this.m_basisValueKnee = value;
				this.NotifyChanged("BasisValueKnee");
			}
		}
		/// <summary>
		/// Knee設定点(Master)の基準値.
		/// </summary>
		public string BasisValuePointMaster
		{
			get { return this.m_basisValuePointMaster; }
			set
			{
				this.m_basisValuePointMaster = value;
				this.NotifyChanged("BasisValuePointMaster");
			}
		}
		/// <summary>
		/// R設定点の基準値.
		/// </summary>
		public string BasisValuePointR
		{
			get { return this.m_basisValuePointR; }
			set
			{
				this.m_basisValuePointR = value;
				this.NotifyChanged("BasisValuePointR");
			}
		}
		/// <summary>
		/// G設定点の基準値.
		/// </summary>
		public string BasisValuePointG
		{
			get { return this.m_basisValuePointG; }
			set
			{
				this.m_basisValuePointG = value;
				this.NotifyChanged("BasisValuePointG");
			}
		}
		/// <summary>
		/// B設定点の基準値.
		/// </summary>
		public string BasisValuePointB
		{
			get { return this.m_basisValuePointB; }
			set
			{
				this.m_basisValuePointB = value;
				this.NotifyChanged("BasisValuePointB");
			}
		}
		/// <summary>
		/// Knee設定レベル(MAX255)の基準値.
		/// </summary>
		public string BasisValueKneeMax
		{
			get { return this.m_basisValueKneeMax; }
			set
			{
				this.m_basisValueKneeMax = value;
				this.NotifyChanged("BasisValueKneeMax");
			}
		}
		/// <summary>
		/// Kneeスロープ(Master)の基準値.
		/// </summary>
		public string BasisValueSlopeMaster
		{
			get { return this.m_basisValueSlopeMaster; }
			set
			{
				this.m_basisValueSlopeMaster = value;
				this.NotifyChanged("BasisValueSlopeMaster");
			}
		}
		/// <summary>
		/// Rスロープの基準値.
		/// </summary>
		public string BasisValueSlopeR
		{
			get { return this.m_basisValueSlopeR; }
			set
			{
				this.m_basisValueSlopeR = value;
				this.NotifyChanged("BasisValueSlopeR");
			}
		}
		/// <summary>
		/// Gスロープの基準値.
		/// </summary>
		public string BasisValueSlopeG
		{
			get { return this.m_basisValueSlopeG; }
			set
			{
				this.m_basisValueSlopeG = value;
				this.NotifyChanged("BasisValueSlopeG");
			}
		}
		/// <summary>
		/// Bスロープの基準値.
		/// </summary>
		public string BasisValueSlopeB
		{
			get { return this.m_basisValueSlopeB; }
			set
			{
				this.m_basisValueSlopeB = value;
				this.NotifyChanged("BasisValueSlopeB");
			}
		}
		/// <summary>
		/// Auto Knee機能のオン/オフの基準値.
		/// </summary>
		public string BasisValueAutoKnee
		{
			get { return this.m_basisValueAutoKnee; }
			set
			{
				this.m_basisValueAutoKnee = value;
				this.NotifyChanged("BasisValueAutoKnee");
			}
		}
		/// <summary>
		/// ポイントリミットの基準値.
		/// </summary>
		public string BasisValuePointLimit
		{
			get { return this.m_basisValuePointLimit; }
			set
			{
				this.m_basisValuePointLimit = value;
				this.NotifyChanged("BasisValuePointLimit");
			}
		}
		/// <summary>
		/// AutoSlopの基準値.
		/// </summary>
		public string BasisValueAutoSlope
		{
			get { return this.m_basisValueAutoSlope; }
			set
			{
				this.m_basisValueAutoSlope = value;
				this.NotifyChanged("BasisValueAutoSlope");
			}
		}
		/// <summary>
		/// Soft Knee機能のオン/オフの基準値.
		/// </summary>
		public string BasisValueSoftKnee
		{
			get { return this.m_basisValueSoftKnee; }
			set
			{
				this.m_basisValueSoftKnee = value;
				this.NotifyChanged("BasisValueSoftKnee");
			}
		}
		/// <summary>
		/// Soft Knee半径の基準値.
		/// </summary>
		public string BasisValueSoftKneeRadius
		{
			get { return this.m_basisValueSoftKneeRadius; }
			set
			{
				this.m_basisValueSoftKneeRadius = value;
				this.NotifyChanged("BasisValueSoftKneeRadius");
			}
		}
		#endregion

		#region Fields.
		/// <summary>
		/// Scan時に取得するコマンド一覧.
		/// </summary>
		private CommandId[] m_scan_commands =
			new CommandId[]
			{
				CommandId.CMDID_KNEEPOINTMASTER,
				CommandId.CMDID_KNEEPOINTR,
				CommandId.CMDID_KNEEPOINTG,
				CommandId.CMDID_KNEEPOINTB,
				CommandId.CMDID_AUTOKNEEPOINTLIMIT,
				CommandId.CMDID_AUTOKNEESLOPE,
				CommandId.CMDID_SOFTKNEERADIUS,
				CommandId.CMDID_KNEESLOPEMASTER,
				CommandId.CMDID_KNEESLOPER,
				CommandId.CMDID_KNEESLOPEG,
				CommandId.CMDID_KNEESLOPEB,
				CommandId.CMDID_CHUFUNC01,
				CommandId.CMDID_CHUFUNC05,
				CommandId.CMDID_CHUMODE05,
			};
		/// <summary>
		/// ユーザーが基準とするカメラ番号.
		/// </summary>
		private int m_basisCameraNo = -1;
		/// <summary>
		/// 値が選択されたカメラ番号.
		/// </summary>
		private int m_selectCameraNo = -1;
		#region Overview画面のCtrl.
		/// <summary>
		/// カメラ毎のOverview画面のCtrl.
		/// </summary>
		private IOverviewCtrl[] m_controls;
		/// <summary>
		/// CnaClassLibrary.
		/// </summary>
		private Cnalib m_cna;
		#endregion
		/// <summary>
		/// Callback: 変更指令.
		/// </summary>
		private ClickDelegate m_clicked;
		/// <summary>
		/// カメラ毎の調整値Ctrl.
		/// </summary>
		private MsuOverviewKneeParameterControl m_ctrl;
		#endregion
		#region Fields for Data bind.
		/// <summary>
		/// Knee調整値の基準値.
		/// </summary>
		private string m_basisValueKnee;
		/// <summary>
		/// Knee設定点(Master)の基準値.
		/// </summary>
		private string m_basisValuePointMaster;
		/// <summary>
		/// R設定点の基準値.
		/// </summary>
		private string m_basisValuePointR;
		/// <summary>
		/// G設定点の基準値.
		/// </summary>
		private string m_basisValuePointG;
		/// <summary>
		/// B設定点の基準値.
		/// </summary>
		private string m_basisValuePointB;
		/// <summary>
		/// Knee設定レベル(MAX255)の基準値.
		/// </summary>
		private string m_basisValueKneeMax;
		/// <summary>
		/// スロープ(Kneeスロープ)(Master)の基準値.
		/// </summary>
		private string m_basisValueSlopeMaster;
		/// <summary>
		/// Rスロープの基準値.
		/// </summary>
		private string m_basisValueSlopeR;
		/// <summary>
		/// Gスロープの基準値.
		/// </summary>
		private string m_basisValueSlopeG;
		/// <summary>
		/// Bスロープの基準値.
		/// </summary>
		private string m_basisValueSlopeB;
		/// <summary>
		/// Auto Knee機能のオン/オフの基準値.
		/// </summary>
		private string m_basisValueAutoKnee;
		/// <summary>
		/// ポイントリミットの基準値.
		/// </summary>
		private string m_basisValuePointLimit;
		/// <summary>
		/// AutoSlopの基準値.
		/// </summary>
		private string m_basisValueAutoSlope;
		/// <summary>
		/// Soft Knee機能のオン/オフの基準値.
		/// </summary>
		private string m_basisValueSoftKnee;
		/// <summary>
		/// Soft Knee半径の基準値.
		/// </summary>
		private string m_basisValueSoftKneeRadius;
		#endregion

		#region Methods
		/// <summary>
		/// Overview画面の調整値ControlにCameraNoを設定して表示する
		/// </summary>
		/// <param name="cam_no">CameraNumber</param>
		private void SetOverviewParameterControl(int cam_no)
		{
			// Walks the children once. The selected camera's row is hidden, and index is set to
			// the position just after it. Every other row is made visible again, so at most one
			// row stays hidden.
			int index = -1;
			for (int i = 0; i < this.spOvw.Children.Count; i++)
			{
				IOverviewCtrl ctrl = this.spOvw.Children[i] as Telririx.Common.OverviewIF.IOverviewCtrl;
				if (ctrl != null)
				{
					if (ctrl.CameraNo == cam_no)
					{
						// If the row is already hidden, index stays -1 and the editor is not
						// moved. This makes repeated SetupControl passes for the same selection
						// leave the layout unchanged.
						if (ctrl.Visible == true)
						{
							ctrl.Visible = false;
							index = i + 1;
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
			if (index >= 0)
			{
				int tmp_index = this.spOvw.Children.IndexOf(this.m_ctrl);
				if (tmp_index >= 0)
				{
					// Removing the editor from a position before the target shifts the target left
					// by one. Example: with [cam1, editor, cam2, cam3] and cam3 selected, index
					// becomes 4 and then 3, and after removal the editor lands at index 3, just
					// after cam3.
					if (tmp_index < index) { index--; }
					this.spOvw.Children.RemoveAt(tmp_index);
				}
				// The editor is given the camera number before insertion, which is the value
				// SetupControl checks through GetCameraNo when that camera disconnects.
				this.m_ctrl.SetCameraNo(cam_no);
				this.spOvw.Children.Insert(index, this.m_ctrl);
			}
		}
		#endregion
	}
}
