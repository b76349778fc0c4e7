/*
 * Shows one knee-settings row per connected camera in a vertical stack. It also slots a single
 * shared editor directly under the selected camera's row, exports the rows' values as CSV lines,
 * and packs one camera's knee values into command buffers. Initialize must run first: it sizes the
 * per-camera slot array and builds the editor, and every other method depends on that state.
 * SetupControl is then called repeatedly; each call adds rows for newly connected cameras, removes
 * rows for disconnected ones and repositions the editor. Slot index is camera number minus one,
 * while the camera value array is indexed by the camera number itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.OverviewIF;
using System.ComponentModel;

using Telririx.Msupc1;

namespace Telririx.Controls.MsuOverviewAbsolute
{
	/// <summary>
	/// MsuOverviewAbsoluteKneePanelControl.xaml の相互作用ロジック
	/// </summary>
	public partial class MsuOverviewAbsoluteKneePanelControl : UserControl, INotifyPropertyChanged, IOverviewPanel, IOverviewAbsoluteParameter
	{
		/// <summary>プロパティ通知</summary>
		public event PropertyChangedEventHandler PropertyChanged;
		// 更新通知
		private void NotifyChanged(string property)
		{
			// Raising the event with no subscribers would throw, so it is skipped when nobody
			// listens.
			if (PropertyChanged != null)
				PropertyChanged.Invoke(this, new PropertyChangedEventArgs(property));
		}

		// ================================================================
		// IOverviewPanel
		// ================================================================
		/// <summary>パネルID</summary>
		public OverviewId	PanelId		{ get { return OverviewId.PI_OVERVIEW_KNEE;		} }

		// ================================================================
		// contructor
		// ================================================================
		/// <summary>コンストラクタ</summary>
		public MsuOverviewAbsoluteKneePanelControl()
		{
			InitializeComponent();
		}
	
		// ================================================================
		// IPanel
		// ================================================================
		private IOverviewCtrl[]	m_controls;
		private Cnalib			m_cna;
		private ClickDelegate		m_clicked;
		private MsuOverviewAbsoluteKneeParameterControl	m_ctrl;

		/// <summary>初期化済み</summary>
		public bool IsInitializedPanel { get; internal set; }

		/// <summary>初期化設定</summary>
		public void Initialize(Cnalib cna, ClickDelegate clicked)
		{
			// A second call is ignored until Uninitialize has run, so the camera count and
			// callback are fixed for the panel's lifetime in between.
			if (IsInitializedPanel == false)
			{
				m_cna = cna;
				m_clicked = clicked;
				// One slot per camera, all null at first. A slot is filled only while its camera
				// is connected and shown.
				m_controls = new IOverviewCtrl[m_cna.CameraCount];

				// ctrl
				m_ctrl = new MsuOverviewAbsoluteKneeParameterControl();
				// The editor is built once here and reused for whichever camera is selected. It
				// enters the stack only through SetOverviewParameterControl.
				m_ctrl.Initialize(cna);

				IsInitializedPanel = true;
			}
		}
		/// <summary>開放要求</summary>
		public void Uninitialize()
		{
			if (IsInitializedPanel == true)
			{
				m_cna = null;
				m_clicked = null;
				// The stack is emptied first, so no row or editor stays on screen while it is
				// being torn down.
				spOvw.Children.Clear();

				// ctrl
				if (m_ctrl != null)
				{
					// The editor is only uninitialized if it reports being initialized, and the
					// reference is dropped either way.
					if (m_ctrl.IsInitializedPrmCtrl == true)
						m_ctrl.Uninitialize();
					m_ctrl = null;
				}

				if (m_controls != null)
				{
					// Empty slots are skipped. Only created rows are uninitialized before the
					// whole array is released.
					foreach (var ctrl in m_controls)
						if (ctrl != null) ctrl.Uninitialize();
					m_controls = null;
				}

				IsInitializedPanel = false;
			}
		}
		/// <summary>Control作成</summary>
		public void SetupControl()
		{
			// Before Initialize, m_cna and m_controls are unset, so the call does nothing.
			if (IsInitializedPanel == false) return;

			// The application object supplies the grouping mode and per-camera visibility flags
			// used below.
			var app = (App)Application.Current;
			// 各カメラ毎に作成
			for (int no = 0; no < m_cna.CameraCount; no++)
			{
				// Slot 0 maps to camera 1, and the connection state is looked up with the 1-based
				// number.
				int cno = no + 1;
				if (m_cna.CnaValueArray[cno].Connect)
				{
					// Without grouping, every connected camera gets a row. With grouping, a row is
					// created only when that camera's visibility flag is set. An existing row is
					// kept in both modes; only disconnection removes it.
					if (app.OverviewAbsoluteSelect == false)
					{
						// 未作成
						if (m_controls[no] == null)
						{
							var ctrl = new MsuOverviewAbsoluteKneeControl();
							m_controls[no] = ctrl;
							m_controls[no].CameraNo = cno;
							m_controls[no].SetClickCallback(m_clicked);
							// Rows are added in camera-number order whatever order cameras connect
							// in.
							InsertControl(ctrl);
						}
					}
					else
					{
						// Hdr-SDR連動グループ表示作成			2017/12/01
						if ((m_controls[no] == null) && (app.HdrSdrRelationItemsCameraVisiblity[no].m_visible == true))
						{
							var ctrl = new MsuOverviewAbsoluteKneeControl();
							m_controls[no] = ctrl;
							m_controls[no].CameraNo = cno;
							m_controls[no].SetClickCallback(m_clicked);
							InsertControl(ctrl);
						}
					}

					// Re-placing the editor on every call keeps it under the selected row after
					// other rows have been inserted or removed.
					if (cno == SelectCameraNo)
						SetOverviewParameterControl(cno);

				}
				else
				{
					// 未接続時
					// 接続解除
					if (cno == SelectCameraNo)
					{
						// Camera number 0 marks the editor as unassigned, so this check avoids
						// removing it twice when the selected camera stays disconnected.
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
					// 作成済み
					if (m_controls[no] != null)
					{
						// The slot is cleared so that a later reconnection builds a fresh row.
						spOvw.Children.Remove((UIElement)m_controls[no]);
						m_controls[no].Uninitialize();
						m_controls[no] = null;
					}
				}
			}
			// Every live row, new or old, is initialized again on each call with the current data
			// source and this panel.
			foreach (var ctrl in m_controls)
				if (ctrl != null) ctrl.Initialize(m_cna, this);
		}
		/// <summary>
		/// Keeps the stack sorted by camera number. The new row goes before the first row with a
		/// higher number, and the editor and other children that are not rows are skipped. Example:
		/// rows for cameras 1, 3 and 5 at indexes 0 to 2; inserting camera 4 finds 5 at index 2 and
		/// inserts there.
		/// </summary>
		private void InsertControl(IOverviewCtrl ctrl)
		{
			bool ins = false;
			for (int no = 0; no < spOvw.Children.Count; no++)
			{
				var ctrl2 = spOvw.Children[no] as IOverviewCtrl;
				if (ctrl2 != null)
				{
					if (ctrl2.CameraNo > ctrl.CameraNo)
					{
						spOvw.Children.Insert(no, (UIElement)ctrl);
						ins = true;
						break;
					}
				}
			}
			// No higher-numbered row exists, including when the stack is empty, so the row goes at
			// the end.
			if (ins == false)
				spOvw.Children.Add((UIElement)ctrl);
		}
		/// <summary>IOverviewCtrl取得</summary>
		/// <param name="cam_no">カメラ番号</param>
		/// <returns>IF</returns>
		public IOverviewCtrl GetControl(int cam_no)
		{
			// Accepts camera numbers 1 to 96 that fall within the slot array. Example: cam_no 5
			// returns slot 4. It returns null when the number is out of range or that camera has
			// no row.
			if ((1 <= cam_no) && (cam_no <= (int)SettingLimit.SL_MAX_CAMERA_COUNT) && (cam_no - 1 < m_controls.Count()))
				return m_controls[cam_no - 1];
			return null;
		}
		/// <summary>Export用Dataを取得</summary>
		public string[] GetExportOverviewData()
		{
			// Builds 15 CSV lines, each starting with a quoted label. One quoted field per created
			// row is then appended in camera order. Example: with rows for cameras 2 and 4, each
			// line becomes label, camera 2 value, camera 4 value. Cameras without a row add no
			// field.
			var strs = new string[15];
			strs[0] = "\"Knee\"";
			strs[1] = "\"Knee Point Master\"";
			strs[2] = "\"Knee Point R\"";
			strs[3] = "\"Knee Point G\"";
			strs[4] = "\"Knee Point B\"";
			strs[5] = "\"Knee Max\"";
			strs[6] = "\"Knee Slope Master\"";
			strs[7] = "\"Knee Slope R\"";
			strs[8] = "\"Knee Slope G\"";
			strs[9] = "\"Knee Slope B\"";
			strs[10] = "\"Knee Auto Knee\"";
			strs[11] = "\"Knee Auto Knee Point Limit\"";
			strs[12] = "\"Knee Auto Knee Auto Slope\"";
			strs[13] = "\"Knee Soft Knee\"";
			strs[14] = "\"Knee Soft Knee Radius\"";
			// 各カメラ毎に項目を作成
			for (int no = 0; no < m_controls.Count(); no++)
			{
				if (m_controls[no] != null)
				{
					// The cast holds because SetupControl fills slots only with this knee row
					// type.
					MsuOverviewAbsoluteKneeControl ctrl = (MsuOverviewAbsoluteKneeControl)m_controls[no];
					strs[0] += String.Format(",\"{0}\""		, ctrl.Knee.Content);
					strs[1] += String.Format(",\"{0}\""		, ctrl.PointMaster.Content);
					strs[2] += String.Format(",\"{0}\""		, ctrl.PointR.Content);
					strs[3] += String.Format(",\"{0}\""		, ctrl.PointG.Content);
					strs[4] += String.Format(",\"{0}\""		, ctrl.PointB.Content);
					strs[5] += String.Format(",\"{0}\""		, ctrl.KneeMax.Content);
					strs[6] += String.Format(",\"{0}\""		, ctrl.SlopeMaster.Content);
					strs[7] += String.Format(",\"{0}\""		, ctrl.SlopeR.Content);
					strs[8] += String.Format(",\"{0}\""		, ctrl.SlopeG.Content);
					strs[9] += String.Format(",\"{0}\""		, ctrl.SlopeB.Content);
					strs[10] += String.Format(",\"{0}\""	, ctrl.AutoKnee.Content);
					strs[11] += String.Format(",\"{0}\""	, ctrl.PointLimit.Content);
					strs[12] += String.Format(",\"{0}\""	, ctrl.AutoSlope.Content);
					strs[13] += String.Format(",\"{0}\""	, ctrl.SoftKnee.Content);
					strs[14] += String.Format(",\"{0}\""	, ctrl.SoftKneeRadius.Content);
				}
			}
			return strs;
		}

		// ================================================================
		// property
		// ================================================================
		/// <summary>Scan用カメラ</summary>
		public int BasisCameraNo
		{
			// Starts at -1. The setter always raises the change notification, even when the value
			// is unchanged.
			get { return m_basisCameraNo; }
			set { m_basisCameraNo = value; NotifyChanged("BasisCameraNo"); }
		}
		/// <summary>IOverviewAbsoluteParameter動作用制御カメラ番号</summary>
		public int SelectCameraNo
		{
			// Starts at -1, which matches no camera because camera numbers start at 1. Setting it
			// does not move the editor; the next SetupControl call does.
			get { return m_selectCameraNo; }
			set { m_selectCameraNo = value; NotifyChanged("SelectCameraNo"); }
		}
		/// <summary>Scan コマンドリスト</summary>
		private CommandId[] m_scan_commands =
		{
		/* 00 */	CommandId.CMDID_KNEEPOINTMASTER,
		/* 01 */	CommandId.CMDID_KNEEPOINTR,
		/* 02 */	CommandId.CMDID_KNEEPOINTG,
		/* 03 */	CommandId.CMDID_KNEEPOINTB,
		/* 04 */	CommandId.CMDID_KNEESLOPEMASTER,
		/* 05 */	CommandId.CMDID_KNEESLOPER,
		/* 06 */	CommandId.CMDID_KNEESLOPEG,
		/* 07 */	CommandId.CMDID_KNEESLOPEB,
		/* 08 */	CommandId.CMDID_SOFTKNEERADIUS,
		/* 09 */	CommandId.CMDID_ABS_KNEEPOINTR,
		/* 10 */	CommandId.CMDID_ABS_KNEEPOINTG,
		/* 11 */	CommandId.CMDID_ABS_KNEEPOINTB,
		/* 12 */	CommandId.CMDID_ABS_KNEESLOPER,
		/* 13 */	CommandId.CMDID_ABS_KNEESLOPEG,
		/* 14 */	CommandId.CMDID_ABS_KNEESLOPEB,
		/* 15 */	CommandId.CMDID_AUTOKNEEPOINTLIMIT,
		/* 16 */	CommandId.CMDID_AUTOKNEESLOPE,
		/* 17 */	CommandId.CMDID_ABS_AUTOKNEEPOINTLIMIT,
		/* 18 */	CommandId.CMDID_ABS_AUTOKNEESLOPE,
		/* 19 */	CommandId.CMDID_CHUFUNC01,
		/* 20 */	CommandId.CMDID_CHUFUNC05,
		/* 21 */	CommandId.CMDID_CHUMODE05,
		};
		/// <summary>Scan コマンドリストを取得</summary>
		public CommandId[] ScanCommands { get { return m_scan_commands; } }
		/// <summary>Scan用カメラ</summary>
		private int m_basisCameraNo = -1;
		/// <summary>
		/// -1 is the "nothing selected" value checked against 1-based camera numbers in
		/// SetupControl.
		/// </summary>
		private int m_selectCameraNo = -1;

		/// <summary>IOverviewAbsoluteParameter制御</summary>
		/// <param name="cam_no"></param>
		private void SetOverviewParameterControl(int cam_no)
		{
			// Hides the selected camera's row and shows every other row. The editor then takes the
			// place just after the hidden row. pos stays -1 if the row was already hidden, so a
			// repeated call leaves the editor where it is.
			int pos = -1;
			for (int no = 0; no < spOvw.Children.Count; no++)
			{
				var ctrl = spOvw.Children[no] as IOverviewCtrl;
				if (ctrl != null)
				{
					if (ctrl.CameraNo == cam_no)
					{
						if (ctrl.Visible == true)
						{
							ctrl.Visible = false;
							pos = no + 1;
						}
					}
					else
					{
						if (ctrl.Visible == false)
							ctrl.Visible = true;
					}
				}
			}
			if (0 <= pos)
			{
				// When the editor sits above the target, removing it shifts later children up one
				// index. Example: [A, editor, B, C, D] with C selected gives pos 4. Removing the
				// editor at index 1 drops pos to 3, and the editor is reinserted right after C.
				int no = spOvw.Children.IndexOf(m_ctrl);
				if (0 <= no)
				{
					if (no < pos) pos--;
					spOvw.Children.RemoveAt(no);
				}
				// The editor is retargeted before being inserted, so it appears already bound to
				// the new camera.
				m_ctrl.SetCameraNo(cam_no);
				spOvw.Children.Insert(pos, m_ctrl);
			}
		}

		/* ---------------------------------------------------------------- */
		public void CreateDistributeCurrentSettingsCommand(int cam_no, List<byte[]> coms, ref byte[] com)
		{
			// Values come from the application-wide data object rather than m_cna. cam_no indexes
			// the value array directly. Items are appended in a fixed order, and each is included
			// only when its m_valid flag is set.
			var mcna = ((App)Application.Current).Cna;

			// Knee
			if (mcna.CnaValueArray[cam_no].KneeOn.m_valid)
			{
				// With the final argument true, the send call appends into com and returns false
				// when the item did not fit. The full buffer is then queued in coms, and the call
				// is retried on a fresh one. The last, partly filled buffer is never queued here;
				// it stays in com for the caller.
				while (mcna.SendKneeOnCom(AddressModifier.ADR_SEL_BROADCAST, CommandModifier.CM_ABS,
					mcna.CnaValueArray[cam_no].KneeOn.m_value, com, true) == false)
				{
					// A zero first byte is the state AddComsAndNewCom leaves a new buffer in. If
					// the item does not fit even then, another new buffer would not help, so the
					// item is dropped instead of looping forever.
					if (com[0] <= 0) break;
					AddComsAndNewCom(coms, ref com);
				}
			}

			// Each following item repeats the same append, queue and retry pattern with the same
			// address and modifier, so items spill across as many buffers as needed.
			if (mcna.CnaValueArray[cam_no].KneepointMaster.m_valid)
			{
				while (mcna.SendKneepointMasterCom(AddressModifier.ADR_SEL_BROADCAST, CommandModifier.CM_ABS,
					mcna.CnaValueArray[cam_no].KneepointMaster.m_value, com, true) == false)
				{
					if (com[0] <= 0) break;
					AddComsAndNewCom(coms, ref com);
				}
			}

			if (mcna.CnaValueArray[cam_no].KneepointR.m_valid)
			{
				while (mcna.SendKneepointRCom(AddressModifier.ADR_SEL_BROADCAST, CommandModifier.CM_ABS,
					mcna.CnaValueArray[cam_no].KneepointR.m_value, com, true) == false)
				{
					if (com[0] <= 0) break;
					AddComsAndNewCom(coms, ref com);
				}
			}

			if (mcna.CnaValueArray[cam_no].KneepointG.m_valid)
			{
				while (mcna.SendKneepointGCom(AddressModifier.ADR_SEL_BROADCAST, CommandModifier.CM_ABS,
					mcna.CnaValueArray[cam_no].KneepointG.m_value, com, true) == false)
				{
					if (com[0] <= 0) break;
					AddComsAndNewCom(coms, ref com);
				}
			}

			if (mcna.CnaValueArray[cam_no].KneepointB.m_valid)
			{
				while (mcna.SendKneepointBCom(AddressModifier.ADR_SEL_BROADCAST, CommandModifier.CM_ABS,
					mcna.CnaValueArray[cam_no].KneepointB.m_value, com, true) == false)
				{
					if (com[0] <= 0) break;
					AddComsAndNewCom(coms, ref com);
				}
			}

			// Items only ever go forward into the current buffer, so an earlier buffer in coms
			// never receives a later item.
			if (mcna.CnaValueArray[cam_no].KneeMaxOn.m_valid)
			{
				while (mcna.SendKneeMaxOnCom(AddressModifier.ADR_SEL_BROADCAST, CommandModifier.CM_ABS,
					mcna.CnaValueArray[cam_no].KneeMaxOn.m_value, com, true) == false)
				{
					if (com[0] <= 0) break;
					AddComsAndNewCom(coms, ref com);
				}
			}

			if (mcna.CnaValueArray[cam_no].KneeslopeMaster.m_valid)
			{
				while (mcna.SendKneeslopeMasterCom(AddressModifier.ADR_SEL_BROADCAST, CommandModifier.CM_ABS,
					mcna.CnaValueArray[cam_no].KneeslopeMaster.m_value, com, true) == false)
				{
					if (com[0] <= 0) break;
					AddComsAndNewCom(coms, ref com);
				}
			}

			if (mcna.CnaValueArray[cam_no].KneeslopeR.m_valid)
			{
				while (mcna.SendKneeslopeRCom(AddressModifier.ADR_SEL_BROADCAST, CommandModifier.CM_ABS,
					mcna.CnaValueArray[cam_no].KneeslopeR.m_value, com, true) == false)
				{
					if (com[0] <= 0) break;
					AddComsAndNewCom(coms, ref com);
				}
			}

			if (mcna.CnaValueArray[cam_no].KneeslopeG.m_valid)
			{
				while (mcna.SendKneeslopeGCom(AddressModifier.ADR_SEL_BROADCAST, CommandModifier.CM_ABS,
					mcna.CnaValueArray[cam_no].KneeslopeG.m_value, com, true) == false)
				{
					if (com[0] <= 0) break;
					AddComsAndNewCom(coms, ref com);
				}
			}

			if (mcna.CnaValueArray[cam_no].KneeslopeB.m_valid)
			{
				while (mcna.SendKneeslopeBCom(AddressModifier.ADR_SEL_BROADCAST, CommandModifier.CM_ABS,
					mcna.CnaValueArray[cam_no].KneeslopeB.m_value, com, true) == false)
				{
					if (com[0] <= 0) break;
					AddComsAndNewCom(coms, ref com);
				}
			}

			// The auto-knee values are taken from the same source camera, independent of the
			// manual point and slope items above.
			if (mcna.CnaValueArray[cam_no].AutoKneeOn.m_valid)
			{
				while (mcna.SendAutoKneeOnCom(AddressModifier.ADR_SEL_BROADCAST, CommandModifier.CM_ABS,
					mcna.CnaValueArray[cam_no].AutoKneeOn.m_value, com, true) == false)
				{
					if (com[0] <= 0) break;
					AddComsAndNewCom(coms, ref com);
				}
			}

			if (mcna.CnaValueArray[cam_no].AutoKneePointLimit.m_valid)
			{
				while (mcna.SendAutokneePointLimitCom(AddressModifier.ADR_SEL_BROADCAST, CommandModifier.CM_ABS,
					mcna.CnaValueArray[cam_no].AutoKneePointLimit.m_value, com, true) == false)
				{
					if (com[0] <= 0) break;
					AddComsAndNewCom(coms, ref com);
				}
			}

			if (mcna.CnaValueArray[cam_no].AutoKneeSlope.m_valid)
			{
				while (mcna.SendAutokneeSlopeCom(AddressModifier.ADR_SEL_BROADCAST, CommandModifier.CM_ABS,
					mcna.CnaValueArray[cam_no].AutoKneeSlope.m_value, com, true) == false)
				{
					if (com[0] <= 0) break;
					AddComsAndNewCom(coms, ref com);
				}
			}

			if (mcna.CnaValueArray[cam_no].SoftKneeOn.m_valid)
			{
				while (mcna.SendSoftKneeOnCom(AddressModifier.ADR_SEL_BROADCAST, CommandModifier.CM_ABS,
					mcna.CnaValueArray[cam_no].SoftKneeOn.m_value, com, true) == false)
				{
					if (com[0] <= 0) break;
					AddComsAndNewCom(coms, ref com);
				}
			}

			// This is the last item, and its buffer may be left partly filled in com.
			if (mcna.CnaValueArray[cam_no].SoftKneeRadius.m_valid)
			{
				while (mcna.SendSoftKneeRadiusCom(AddressModifier.ADR_SEL_BROADCAST, CommandModifier.CM_ABS,
					mcna.CnaValueArray[cam_no].SoftKneeRadius.m_value, com, true) == false)
				{
					if (com[0] <= 0) break;
					AddComsAndNewCom(coms, ref com);
				}
			}
		}
		/* ---------------------------------------------------------------- */
		private void AddComsAndNewCom(List<byte[]> coms, ref byte[] com)
		{
			// The full buffer goes into the list by reference. com is then pointed at a new array
			// rather than cleared, so the queued buffer keeps its contents.
			coms.Add(com);
			// The fresh buffer is always 61 bytes long. Its first byte being zero is what the
			// callers' com[0] test relies on.
			com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
			com[0] = 0;
		}

		// ===================================================================
		// property
		// ===================================================================
		/// <summary>app基準値：Knee</summary>
		private string m_basisValueKnee;
		/// <summary>app基準値：Knee</summary>
		public string BasisValueKnee { get { return m_basisValueKnee; } set { m_basisValueKnee = value; NotifyChanged("BasisValueKnee"); } }
		/// <summary>app基準値：Knee Point Master</summary>
		private string m_basisValuePointMaster;
		/// <summary>app基準値：Knee Point Master</summary>
		public string BasisValuePointMaster { get { return m_basisValuePointMaster; } set { m_basisValuePointMaster = value; NotifyChanged("BasisValuePointMaster"); } }
		/// <summary>app基準値：Knee Point R</summary>
		private string m_basisValuePointR;
		/// <summary>app基準値：Knee Point R</summary>
		public string BasisValuePointR { get { return m_basisValuePointR; } set { m_basisValuePointR = value; NotifyChanged("BasisValuePointR"); } }
		/// <summary>app基準値：Knee Point G</summary>
		private string m_basisValuePointG;
		/// <summary>app基準値：Knee Point G</summary>
		public string BasisValuePointG { get { return m_basisValuePointG; } set { m_basisValuePointG = value; NotifyChanged("BasisValuePointG"); } }
		/// <summary>app基準値：Knee Point B</summary>
		private string m_basisValuePointB;
		/// <summary>app基準値：Knee Point B</summary>
		public string BasisValuePointB { get { return m_basisValuePointB; } set { m_basisValuePointB = value; NotifyChanged("BasisValuePointB"); } }
		/// <summary>app基準値：Knee Max</summary>
		private string m_basisValueKneeMax;
		/// <summary>app基準値：Knee Max</summary>
		public string BasisValueKneeMax { get { return m_basisValueKneeMax; } set { m_basisValueKneeMax = value; NotifyChanged("BasisValueKneeMax"); } }
		/// <summary>app基準値：Knee Slope Master</summary>
		private string m_basisValueSlopeMaster;
		/// <summary>app基準値：Knee Slope Master</summary>
		public string BasisValueSlopeMaster { get { return m_basisValueSlopeMaster; } set { m_basisValueSlopeMaster = value; NotifyChanged("BasisValueSlopeMaster"); } }
		/// <summary>app基準値：Knee Slope R</summary>
		private string m_basisValueSlopeR;
		/// <summary>app基準値：Knee Slope R</summary>
		public string BasisValueSlopeR { get { return m_basisValueSlopeR; } set { m_basisValueSlopeR = value; NotifyChanged("BasisValueSlopeR"); } }
		/// <summary>app基準値：Knee Slope G</summary>
		private string m_basisValueSlopeG;
		/// <summary>app基準値：Knee Slope G</summary>
		public string BasisValueSlopeG { get { return m_basisValueSlopeG; } set { m_basisValueSlopeG = value; NotifyChanged("BasisValueSlopeG"); } }
		/// <summary>app基準値：Knee Slope B</summary>
		private string m_basisValueSlopeB;
		/// <summary>app基準値：Knee Slope B</summary>
		public string BasisValueSlopeB { get { return m_basisValueSlopeB; } set { m_basisValueSlopeB = value; NotifyChanged("BasisValueSlopeB"); } }
		/// <summary>app基準値：Auto Knee</summary>
		private string m_basisValueAutoKnee;
		/// <summary>app基準値：Auto Knee</summary>
		public string BasisValueAutoKnee { get { return m_basisValueAutoKnee; } set { m_basisValueAutoKnee = value; NotifyChanged("BasisValueAutoKnee"); } }
		/// <summary>app基準値：Auto Knee Point Limit</summary>
		private string m_basisValuePointLimit;
		/// <summary>app基準値：Auto Knee Point Limit</summary>
		public string BasisValuePointLimit { get { return m_basisValuePointLimit; } set { m_basisValuePointLimit = value; NotifyChanged("BasisValuePointLimit"); } }
		/// <summary>app基準値：Auto Knee Auto Slope</summary>
		private string m_basisValueAutoSlope;
		/// <summary>app基準値：Auto Knee Auto Slope</summary>
		public string BasisValueAutoSlope { get { return m_basisValueAutoSlope; } set { m_basisValueAutoSlope = value; NotifyChanged("BasisValueAutoSlope"); } }
		/// <summary>app基準値：Soft Knee</summary>
		private string m_basisValueSoftKnee;
		/// <summary>app基準値：Soft Knee</summary>
		public string BasisValueSoftKnee { get { return m_basisValueSoftKnee; } set { m_basisValueSoftKnee = value; NotifyChanged("BasisValueSoftKnee"); } }
		/// <summary>app基準値：Soft Knee Radius</summary>
		private string m_basisValueSoftKneeRadius;
		/// <summary>app基準値：Soft Knee Radius</summary>
		public string BasisValueSoftKneeRadius { get { return m_basisValueSoftKneeRadius; } set { m_basisValueSoftKneeRadius = value; NotifyChanged("BasisValueSoftKneeRadius"); } }
	}
}
