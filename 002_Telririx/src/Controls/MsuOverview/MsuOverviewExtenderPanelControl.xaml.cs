/*
 * Lists an extender control for each connected camera in ascending camera order, following the
 * same add, remove and reinitialize pass as the header panel. It also owns one parameter control
 * that stands in for the selected camera's row. While SelectCameraNo is connected, that camera's
 * own control is hidden and the parameter control sits directly after it. Initialize creates the
 * parameter control, and Uninitialize tears it down together with the per-camera controls. The
 * export builds two text rows of quoted values, one for the LENS extender and one for the Digital
 * extender.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telririx.Common;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.OverviewIF;

namespace Telririx.Controls.MsuOverview {
	/// <summary>
	/// MsuOverviewExtenderPanelControl.xaml の相互作用ロジック
	/// </summary>
	public partial class MsuOverviewExtenderPanelControl: UserControl, INotifyPropertyChanged, IOverviewPanel {
		private IOverviewCtrl[]					m_controls = null;
		private Cnalib							m_cna = null;
		private ClickDelegate					m_clicked = null;
		/// <summary>
		/// The one parameter control shared by all cameras. It sits in spOvw only next to the
		/// selected camera, and its camera number is set to 0 when that camera disconnects.
		/// </summary>
		private MsuOverviewExtenderParameterControl m_ctrl = null;

		public event PropertyChangedEventHandler	PropertyChanged;
		void NotifyChanged( string property ){
			if( PropertyChanged != null )
				PropertyChanged(this, new PropertyChangedEventArgs(property));
		}

		private CommandId[] m_scan_commands = new CommandId[]{
			CommandId.CMDID_LENSEXTENDER,
			CommandId.CMDID_DIGITALEXTENDER,
		};

		#region // IOverviewPanel property
		public OverviewId		PanelId
		{ get { return OverviewId.PI_OVERVIEW_EXTENDER; } }
		public CommandId[]		ScanCommands
		{ get { return m_scan_commands; } }

		private int				m_basisCameraNo = -1;
		public int				BasisCameraNo{
			get{ return m_basisCameraNo; }
			set{
				m_basisCameraNo = value;
				NotifyChanged("BasisCameraNo");
			}
		}

		private int				m_selectCameraNo = -1;
		public int				SelectCameraNo{
			get{ return m_selectCameraNo; }
			set{
				m_selectCameraNo = value;
				NotifyChanged("SelectCameraNo");
			}
		}

		public bool				IsInitializedPanel{ get; internal set; }

		public void				Initialize( Cnalib cna, ClickDelegate clicked ){
			if( IsInitializedPanel == false ){
				m_cna = cna;
				m_clicked = clicked;

				m_controls = new IOverviewCtrl[m_cna.CameraCount];
				// The parameter control is created and initialized here, because SetupControl
				// relies on it in both the connected and the disconnected branches.
				m_ctrl = new MsuOverviewExtenderParameterControl();
				m_ctrl.Initialize(cna);

				IsInitializedPanel = true;
			}
		}
		public void				Uninitialize(){
			if( IsInitializedPanel ){
				m_cna = null;
				m_clicked = null;

				spOvw.Children.Clear();
				if( m_ctrl != null ){
					// The control is uninitialized only if its own initialization flag is still
					// set.
					if( m_ctrl.IsInitializedPrmCtrl )
						m_ctrl.Uninitialize();
					m_ctrl = null;
				}
				if( m_controls != null ){
					foreach( IOverviewCtrl c in m_controls ){
						if( c != null ) c.Uninitialize();
					}
					m_controls = null;
				}
				IsInitializedPanel = false;
			}
		}

		public void				SetupControl(){
			if( IsInitializedPanel ){
				Telririx.Msupc1.App app = (Telririx.Msupc1.App)Application.Current;

				for(int i=0;i<m_cna.CameraCount;++i){
					int cno = i + 1;
					if( m_cna.CnaValueArray[cno].Connect ){
						// 選択表示なし
						if( app.OverviewSelect == false ){
							if( m_controls[i] == null ){
								IOverviewCtrl ctrl = new MsuOverviewExtenderControl();
								m_controls[i] = ctrl;
								m_controls[i].CameraNo  = cno;
								m_controls[i].SetClickCallback( m_clicked );
								InsertControl( ctrl );
							}
						}
						// 選択表示あり
						else {
							if( ( m_controls[i] == null )&&( app.OverviewCameraVisiblity[i].m_visible )){
								IOverviewCtrl ctrl = new MsuOverviewExtenderControl();
								m_controls[i] = ctrl;
								m_controls[i].CameraNo = cno;
								m_controls[i].SetClickCallback( m_clicked );
								InsertControl( ctrl );
							}
						}
						// Placement runs on every pass while the selected camera is connected. It
						// also makes any other hidden camera control visible again.
						if( cno == SelectCameraNo ){
							SetOverviewParameterControl(cno);
						}
					}
					// 未接続
					else{
						// When the selected camera drops out, the parameter control is taken off
						// the stack and set to camera 0. The GetCameraNo() > 0 test then stops
						// this removal from repeating on later passes.
						if(cno == SelectCameraNo && m_ctrl.GetCameraNo()>0){
							spOvw.Children.Remove( m_ctrl );
							m_ctrl.SetCameraNo(0);
							foreach( UIElement child in spOvw.Children ){
								IOverviewCtrl other = child as IOverviewCtrl;
								if( other != null && !other.Visible ) other.Visible = true;
							}
						}
						if( m_controls[i] != null ){
							spOvw.Children.Remove( m_controls[i] as UserControl );
							m_controls[i].Uninitialize();
							m_controls[i] = null;
						}
					}
				}
				foreach( IOverviewCtrl c in m_controls ){
					if( c != null ) c.Initialize( m_cna, this );
				}
			}
		}
		private void					InsertControl( IOverviewCtrl ctrl ){

			bool	is_add = false;
			for(int i=0;i<spOvw.Children.Count;++i){
				IOverviewCtrl c = spOvw.Children[i] as IOverviewCtrl;
				if( c != null  &&  c.CameraNo > ctrl.CameraNo ){
					spOvw.Children.Insert( i, ctrl as UserControl );
					is_add = true;
					break;
				}
			}
			if( is_add == false ){
				spOvw.Children.Add( ctrl as UserControl );
			}
		}

		public IOverviewCtrl			GetControl( int cam_no ){
			if( 1 <= cam_no  &&  cam_no <= (int)SettingLimit.SL_MAX_CAMERA_COUNT ){
				if( (cam_no - 1) < m_controls.Count() ){
					return	m_controls[ cam_no - 1 ];
				}
			}
			return null;
		}

		/// <summary>
		/// Row 0 starts with "EXTENDER LENS" and row 1 with "EXTENDER Digital". Each existing
		/// control, in slot order, then appends ,"value". Cameras 1 and 3 with LENS contents A and
		/// B give "EXTENDER LENS","A","B". Empty slots are skipped. The cast works because
		/// SetupControl puts only MsuOverviewExtenderControl into the slots.
		/// </summary>
		public string[]					GetExportOverviewData()
		{
			String[] exportstr = new String[2];

			exportstr[0] = "\"EXTENDER LENS\"";
			exportstr[1] = "\"EXTENDER Digital\"";

			for (int i = 0; i < m_controls.Count(); i++)
			{
				if (m_controls[i] != null)
				{
					MsuOverviewExtenderControl exCtl = (MsuOverviewExtenderControl)(m_controls[i]);
					exportstr[0] = exportstr[0] + String.Format( ",\"{0}\"", exCtl.LENS.Content);
					exportstr[1] = exportstr[1] + String.Format(",\"{0}\"", exCtl.Digital.Content);
				}
			}

			return exportstr;
		}
		#endregion
		// public	property
		#region // MsuOverviewExtenderPanelControl property
		public string			BasisValueLENS{
			get{ return m_basisValueLENS; }
			set{
				m_basisValueLENS = value;
				NotifyChanged("BasisValueLENS");
			}
		}

		public string			BasisValueDigital{
			get{ return m_basisValueDigital; }
			set{
				m_basisValueDigital = value;
				NotifyChanged("BasisValueDigital");
			}
		}
		#endregion
		// private property
		#region // local value
		private string			m_basisValueLENS = null;
		private string			m_basisValueDigital = null;

		#endregion
		#region // local method

		public MsuOverviewExtenderPanelControl(){
			InitializeComponent();
		}

		/// <summary>
		/// Hides cam_no's control if it is visible, records the index after it in pos, and shows
		/// every other camera control. The parameter control is not an IOverviewCtrl, so the loop
		/// skips it. If the target was already hidden, pos stays -1 and nothing moves. Otherwise
		/// the parameter control is taken out first, and pos drops by one when it sat earlier. With
		/// [c1, c2, param, c3], selecting camera 3 gives pos 4, then 3, so param is inserted right
		/// after c3.
		/// </summary>
		private void					SetOverviewParameterControl( int cam_no ){
			int pos = -1;
			for(int i=0;i<spOvw.Children.Count;++i){
				IOverviewCtrl ctrl = spOvw.Children[i] as IOverviewCtrl;
				if( ctrl != null ){
					if( ctrl.CameraNo == cam_no ){
						if( ctrl.Visible ){
							ctrl.Visible = false;
							pos = i + 1;
						}
					}
					else{
						if( ctrl.Visible == false ){
							ctrl.Visible = true;
						}
					}
				}
			}
			if( pos >= 0 ){
				int ind = spOvw.Children.IndexOf( m_ctrl );
				if( ind >= 0 ){
					if( ind < pos ) --pos;
					spOvw.Children.RemoveAt( ind );
				}
				m_ctrl.SetCameraNo( cam_no );
				spOvw.Children.Insert( pos, m_ctrl );
			}
		}

		#endregion
	}
}
