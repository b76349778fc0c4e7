/*
 * Shows one extender header control per connected camera, stacked in ascending camera order.
 * Initialize sizes a slot array to the camera count, and it must run before SetupControl does
 * anything. Each SetupControl call adds controls for newly connected cameras. When the app's
 * OverviewSelect is on, it adds them only for cameras flagged visible. It also removes and
 * uninitializes controls for disconnected cameras, then initializes every remaining control with
 * the shared Cnalib and this panel. Uninitialize empties the stack and releases every control.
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
	/// MsuOverviewExtenderHeaderPanelControl.xaml の相互作用ロジック
	/// </summary>
	public partial class MsuOverviewExtenderHeaderPanelControl: UserControl, INotifyPropertyChanged, IOverviewPanel {
		/// <summary>
		/// Slot i belongs to camera number i + 1; a null slot means that camera has no header
		/// control on screen.
		/// </summary>
		private IOverviewCtrl[] m_controls = null;
		private Cnalib m_cna = null;
		private ClickDelegate m_clicked = null;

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
			{ get{ return OverviewId.PI_OVERVIEW_EXTENDER; } }
		public CommandId[]		ScanCommands
			{ get{ return m_scan_commands; } }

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

				// A second Initialize call does nothing until Uninitialize has reset
				// IsInitializedPanel.
				m_controls = new IOverviewCtrl[m_cna.CameraCount];

				IsInitializedPanel = true;
			}
		}
		public void				Uninitialize(){
			if( IsInitializedPanel ){
				m_cna = null;
				m_clicked = null;

				spOvw.Children.Clear();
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

				// Cameras are numbered from 1, and CnaValueArray is read with the camera number
				// cno, not the slot index i.
				for(int i=0;i<m_cna.CameraCount;++i){
					int cno = i + 1;
					if( m_cna.CnaValueArray[cno].Connect ){
						// 選択表示なし
						if( app.OverviewSelect == false ){
							if( m_controls[i] == null ){
								IOverviewCtrl ctrl = new MsuOverviewExtenderHeaderControl();
								m_controls[i] = ctrl;
								m_controls[i].CameraNo = cno;
								m_controls[i].SetClickCallback( m_clicked );
								InsertControl( ctrl );
							}
						}
						// 選択表示あり
						else{
							// In selected-display mode, a connected camera whose visibility flag
							// is off gets no control. A control that already exists is left in
							// place.
							if( ( m_controls[i] == null )&&( app.OverviewCameraVisiblity[i].m_visible )){
								IOverviewCtrl ctrl = new MsuOverviewExtenderHeaderControl();
								m_controls[i] = ctrl;
								m_controls[i].CameraNo = cno;
								m_controls[i].SetClickCallback( m_clicked );
								InsertControl( ctrl );
							}
						}
					}
					// 未接続
					else{
						if( m_controls[i] != null ){
							spOvw.Children.Remove( m_controls[i] as UserControl );
							m_controls[i].Uninitialize();
							m_controls[i] = null;
						}
					}
				}
				// Every surviving control is initialized again on each SetupControl call, not only
				// the ones created just now.
				foreach( IOverviewCtrl c in m_controls ){
					if( c != null ) c.Initialize( m_cna, this );
				}
			}
		}
		/// <summary>
		/// Inserts the control before the first child with a higher camera number, or appends it.
		/// For example, with children for cameras 1, 3 and 5, camera 4 goes in at index 2. This
		/// keeps the stack in ascending order.
		/// </summary>
		private void		InsertControl( IOverviewCtrl ctrl ){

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

		/// <summary>
		/// Returns the control for camera numbers 1 to 96 that fall within the slot array, so
		/// camera 5 maps to slot 4. Any other number, or an empty slot, gives null.
		/// </summary>
		public IOverviewCtrl	GetControl( int cam_no ){
			if( 1 <= cam_no  &&  cam_no <= (int)SettingLimit.SL_MAX_CAMERA_COUNT ){
				if( (cam_no - 1) < m_controls.Count() ){
					return	m_controls[cam_no - 1];
				}
			}
			return null;
		}

		/// <summary>
		/// The header panel exports nothing and always returns null.
		/// </summary>
		public string[]			GetExportOverviewData()
		{
			return 	null;
		}

		#endregion
		// public	property
		#region // MsuOverviewExtenderHeaderPanelControl property
		public string		BasisValueFilter{
			get{ return m_basisValueFilter; }
			set{
				m_basisValueFilter = value;
				NotifyChanged("BasisValueFilter");
			}
		}
		#endregion
		// private property
		#region // local value
		private string	m_basisValueFilter = null;

		#endregion

		public MsuOverviewExtenderHeaderPanelControl(){
			InitializeComponent();
		}
	}
}
