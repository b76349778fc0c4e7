/*
 * Keeps one gamma-table overview control per connected camera in the stack panel, ordered by
 * camera number, plus one shared parameter control placed right after the selected camera's
 * control. Initialize must run first: it sizes the per-camera array from the camera count and
 * creates the parameter control. SetupControl is then called repeatedly to sync the panel with
 * connection state. It adds controls for newly connected cameras, removes those of disconnected
 * ones, re-places the parameter control and initializes every remaining control with this panel as
 * owner. GetExportOverviewData turns the labels of the live controls into CSV rows, and
 * Uninitialize tears everything down.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using Telririx.Msupc1;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.OverviewIF;

namespace Telririx.Controls.MsuOverview
{
	/// <summary>
	/// MSU用ガンマテーブルモニター(パネル)
	/// </summary>
	public partial class MsuOverviewGammaTablePanelControl : UserControl, INotifyPropertyChanged, IOverviewPanel
	{
		#region INotifyPropertyChanged の実装
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// With no subscribers nothing is raised.
		/// </summary>
		private void NotifyChanged(string property)
		{
			if(PropertyChanged != null) {
				PropertyChanged(this, new PropertyChangedEventArgs(property));
			}
		}
		#endregion
		#region IOverviewPanel の実装
		public OverviewId PanelId {
			get { return Telririx.Common.OverviewIF.OverviewId.PI_OVERVIEW_GAMMA_TABLE; }
		}
		public CommandId[] ScanCommands {
			get { return m_scan_commands; }
		}
		/// <summary>
		/// The getter returns this same array instance, so a caller that changes it changes the
		/// panel's scan list.
		/// </summary>
		private CommandId[] m_scan_commands = new CommandId[] {
				CommandId.CMDID_GAMMATABLETYPE,		// GammaType, カメラごとのガンマテーブル種類
				CommandId.CMDID_GAMMATABLESTANDARD,	// ガンマテーブル（標準）
				CommandId.CMDID_GAMMATABLEHYPER,	// ガンマテーブル（ハイパー）
				CommandId.CMDID_GAMMATABLESPECIAL,	// ガンマテーブル（特殊）
				CommandId.CMDID_GAMMATABLEUSER	// ガンマテーブル（ユーザー）
			};
		#endregion

		#region プロパティ
		//--------------------------------------
		// プロパティ
		//--------------------------------------
		public int BasisCameraNo {
			get { return m_basisCameraNo; }
			set { m_basisCameraNo = value; NotifyChanged("BasisCameraNo"); }
		}
		/// <summary>
		/// Starts at -1, which never equals a camera number because cameras here are counted from
		/// 1.
		/// </summary>
		private int m_basisCameraNo = -1;
		public int SelectCameraNo {
			get { return m_selectCameraNo; }
			set { m_selectCameraNo = value; NotifyChanged("SelectCameraNo"); }
		}
		private int m_selectCameraNo = -1;
		public bool IsInitializedPanel { get; internal set; }

		#endregion
		#region public 関数
		/// <summary>
		/// MsuOverviewGammaTablePanelControl の初期化処理
		/// </summary>
		/// <param name="cna">CNA通信コントロールのアドレス</param>
		public void Initialize(Cnalib cna, ClickDelegate clicked)
		{
			// A second call is ignored until Uninitialize resets the flag.
			if(IsInitializedPanel == false) {
				m_cna = cna;
				m_clicked = clicked;
				
				// Slot i belongs to camera i + 1; all slots start null and are filled by
				// SetupControl.
				m_controls = new IOverviewCtrl[m_cna.CameraCount];
				m_ctrl = new MsuOverviewGammaTableParameterControl();
				m_ctrl.Initialize(cna);
				
				IsInitializedPanel = true;
			}
		}
		/// <summary>
		/// MsuOverviewGammaTablePanelControl の終了処理
		/// </summary>
		public void Uninitialize()
		{
			if(IsInitializedPanel) {
				//----------------------
				// 参照渡し情報クリア
				//----------------------
				m_cna = null;
				m_clicked = null;
				//----------------------
				// 配置済みのコントロールクリア
				//----------------------
				spOvw.Children.Clear();
				//----------------------
				// 生成したコントロールの終了処理
				//----------------------
				if (m_ctrl != null) {
					// The parameter control is only uninitialized if it reports that it was
					// initialized.
					if (m_ctrl.IsInitializedPrmCtrl) {
						m_ctrl.Uninitialize();
					}
					m_ctrl = null;
				}
				if (m_controls != null) {
					foreach(var ctrl in m_controls) {
						if(ctrl != null) {
							ctrl.Uninitialize();
						}
					}
					m_controls = null;
				}

				// Clearing the flag lets Initialize build a fresh set of controls next time.
				IsInitializedPanel = false;
			}
		}
		/// <summary>
		/// MsuOverviewGammaTablePanelControl の配置確定前の再セットアップ処理
		/// </summary>
		public void SetupControl()
		{
			if (IsInitializedPanel) {
				//----------------------
				// カメラ用コントロールの生成
				// →ただし、接続済みカメラのみ
				//----------------------
				App app = (App)(Application.Current);
				// CnaValueArray is indexed by camera number, so cameras 1..CameraCount are read.
				for (int i = 0; i < m_cna.CameraCount; i++) {
					int cam_no = i + 1;
					if (m_cna.CnaValueArray[cam_no].Connect) {
						// With overview selection off, every connected camera gets a control; with
						// it on, only cameras whose visibility flag is set. An existing control is
						// kept, never recreated.
						if(app.OverviewSelect != true) {
							// ガンマテーブル概観―――　基準の背景色用
							if(m_controls[i] == null) {
								IOverviewCtrl ctrl = new MsuOverviewGammaTableControl();	// ※メモリを使用しています
								m_controls[i] = ctrl;
								m_controls[i].CameraNo = cam_no;
								m_controls[i].SetClickCallback(m_clicked);
								InsertControl(ctrl);
							}
						}
						else {
							// ガンマテーブル概観――― 指定カメラ概観用
							if(m_controls[i] == null && app.OverviewCameraVisiblity[i].m_visible == true) {
								IOverviewCtrl ctrl = new MsuOverviewGammaTableControl();	// ※メモリを使用しています
								m_controls[i] = ctrl;
								m_controls[i].CameraNo = cam_no;
								m_controls[i].SetClickCallback(m_clicked);
								InsertControl(ctrl);
							}
						}
						//----------------------
						// パラメータ用コントロールの生成
						//----------------------
						if (cam_no == SelectCameraNo) {
							SetOverviewParameterControl(cam_no);
						}
					}
					else {
						//----------------------
						// 接続しなかったカメラのコントロール削除
						//----------------------
						if (cam_no == SelectCameraNo && m_ctrl.GetCameraNo() > 0) {
							spOvw.Children.Remove(m_ctrl);
							m_ctrl.SetCameraNo(0);
							foreach( UIElement child in spOvw.Children ){
								IOverviewCtrl other = child as IOverviewCtrl;
								if( other != null && !other.Visible ) other.Visible = true;
							}
						}
						//----------------------
						// カメラ用コントロールの削除
						//----------------------
						if (m_controls[i] != null) {
							// Removal from the panel comes before Uninitialize, so the control is
							// detached before it is shut down.
							spOvw.Children.Remove((UserControl)(m_controls[i]));
							m_controls[i].Uninitialize();
							m_controls[i] = null;
						}
					}
				}
				//----------------------
				// カメラ用コントロールの初期化
				//----------------------
				foreach (var ctrl in m_controls) {
					if (ctrl != null) {
						// Every present control is initialized on each setup, not only the ones
						// created in this call.
						ctrl.Initialize(m_cna, this);
					}
				}
			}
		}
		/// <summary>
		/// カメラ概観コントロールを整列順を維持しながら配置する
		/// </summary>
		private void InsertControl(IOverviewCtrl ctrl)
		{
			// Finds the first camera control with a higher number and inserts before it, else
			// appends. Example: children for cameras 1, 3 and 5, inserting 4: camera 5 at index 2
			// is first above 4, so 4 goes to index 2. Children that are not camera controls are
			// skipped.
			bool insert = false;
			for (int i = 0; i < spOvw.Children.Count; i++) {
				IOverviewCtrl current = spOvw.Children[i] as IOverviewCtrl;	// カルーセルとパラメータが含まれている可能性がある
				if (current != null && current.CameraNo > ctrl.CameraNo) {
					spOvw.Children.Insert(i, (UIElement)ctrl);
					insert = true;
					break;
				}
			}
			if (insert == false) {
				spOvw.Children.Add((UIElement)ctrl);
			}
		}
		/// <summary>
		/// 指定したカメラ概観コントロールを取得する
		/// </summary>
		public IOverviewCtrl GetControl(int cam_no)
		{
			// Outside 1..96 or beyond the array this returns null, as it also does for a camera
			// that has no control.
			if ((1 <= cam_no && cam_no <= (int)SettingLimit.SL_MAX_CAMERA_COUNT) && (cam_no - 1) < m_controls.Count()) {
				return m_controls[cam_no - 1];
			}
			return null;
		}
		
		/// <summary>
		/// CSV形式で書き出すテーブル情報を生成する
		/// </summary>
		/// <returns>テーブル情報</returns>
		public string[] GetExportOverviewData()
		{
			// Each row is a quoted header followed by one quoted cell per camera that has a
			// control, in camera order. Example: controls for cameras 1 and 3 give "\"Gamma Table
			// User\",\"a\",\"b\"". Cameras without a control add no cell.
			string[] table = new string[5];
			table[0] = "\"Gamma Table Gamma Type\"";
			table[1] = "\"Gamma Table Standard\"";
			table[2] = "\"Gamma Table Hyper\"";
			table[3] = "\"Gamma Table Special\"";
			table[4] = "\"Gamma Table User\"";
			for(int i = 0; i < m_controls.Count(); i++) {
				if(m_controls[i] != null) {
					MsuOverviewGammaTableControl ctrl = m_controls[i] as MsuOverviewGammaTableControl;
					table[0] += String.Format(",\"{0}\"", ctrl.GammaType.Content);
					table[1] += String.Format(",\"{0}\"", ctrl.Standard.Content);
					table[2] += String.Format(",\"{0}\"", ctrl.Hyper.Content);
					table[3] += String.Format(",\"{0}\"", ctrl.Special.Content);
					table[4] += String.Format(",\"{0}\"", ctrl.User.Content);
				}
			}
			return table;
		}
		#endregion

		#region private 関数

		/// <summary>
		/// MsuOverviewGammaTablePanelControl の初期化処理
		/// </summary>
		public MsuOverviewGammaTablePanelControl()
		{
			InitializeComponent();
		}
		/// <summary>
		/// 指定したカメラ番号のコントロールを管轄エリアから取り出して、専用配置場所にパラメータコントロールと一緒に配置する
		/// </summary>
		private void SetOverviewParameterControl(int cam_no)
		{
			// The selected camera's control is hidden and posNo points just after it; every other
			// hidden camera control is shown again. If the selected control was already hidden,
			// posNo stays -1 and nothing moves.
			int posNo = -1;
			for (int i = 0; i < spOvw.Children.Count; i++) {
				IOverviewCtrl ctrl = spOvw.Children[i] as IOverviewCtrl;	// カルーセルとパラメータが含まれている可能性がある
				if (ctrl != null) {
					if (ctrl.CameraNo == cam_no) {
						if (ctrl.Visible) {
							ctrl.Visible = false;
							posNo = i + 1;
						}
					}
					else {
						if (ctrl.Visible == false) {
							ctrl.Visible = true;
						}
					}
				}
			}
			if (posNo >= 0) {
				// Removing the old copy first shifts later indexes down by one. Example: children
				// [c1, param, c2, c3] with camera 3 selected give posNo 4. The old index 1 is
				// below 4, so posNo becomes 3. After removal the list is [c1, c2, c3], and the
				// insert at 3 puts the parameter control after c3.
				int last = spOvw.Children.IndexOf(m_ctrl);
				if (last >= 0) {
					if (last < posNo) {
						posNo--;
					}
					spOvw.Children.RemoveAt(last);
				}
				m_ctrl.SetCameraNo(cam_no);
				spOvw.Children.Insert(posNo, m_ctrl);
			}
		}
		#endregion
		/// <summary>
		/// Null slots mean that camera has no control in the panel.
		/// </summary>
		private Telririx.Common.OverviewIF.IOverviewCtrl[] m_controls;
		private Cnalib m_cna;
		private ClickDelegate m_clicked;
		/// <summary>
		/// A single instance that is moved between cameras rather than created per camera.
		/// </summary>
		private MsuOverviewGammaTableParameterControl m_ctrl;

		#region プロパティ
		/// <summary>
		/// These basis values are only stored and change-notified in this file.
		/// </summary>
		public string BasisValueGammaType {
			get { return m_basisValueGammaType; }
			set { m_basisValueGammaType = value; NotifyChanged("BasisValueGammaType"); }
		}
		public string BasisValueStandard {
			get { return m_basisValueStandard; }
			set { m_basisValueStandard = value; NotifyChanged("BasisValueStandard"); }
		}
		public string BasisValueHyper {
			get { return m_basisValueHyper; }
			set { m_basisValueHyper = value; NotifyChanged("BasisValueHyper"); }
		}
		public string BasisValueSpecial {
			get { return m_basisValueSpecial; }
			set { m_basisValueSpecial = value; NotifyChanged("BasisValueSpecial"); }
		}
		public string BasisValueUser {
			get { return m_basisValueUser; }
			set { m_basisValueUser = value; NotifyChanged("BasisValueUser"); }
		}
		private string m_basisValueGammaType;
		private string m_basisValueStandard;
		private string m_basisValueHyper;
		private string m_basisValueSpecial;
		private string m_basisValueUser;
		#endregion
	}

}
