/*
 * Keeps a stack of detail header controls, one per connected camera, in ascending camera order.
 * Initialize sizes a slot array from the camera count. SetupControl, which does nothing until
 * Initialize has run, then adds or removes controls as connection state changes and hands every
 * live control the library and this panel. Uninitialize tears everything down so that Initialize
 * can run again. BasisCameraNo, SelectCameraNo and BasisValueDetailOnOff raise change
 * notifications for binding.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Linq;
using System.Collections.Generic;

using Telririx.Common.CnaClassLibrary;
using Telririx.Common.OverviewIF;
using Telririx.Msupc1;

namespace Telririx.Controls.MsuOverview
{
	public partial class MsuOverviewDetailHeaderPanelControl : UserControl, INotifyPropertyChanged, IOverviewPanel
	{
		/// <summary>
		/// Slot i holds the control for camera i + 1, or null when no control is shown for it.
		/// </summary>
		private IOverviewCtrl[] m_controls;
		private Cnalib m_cna;
		private ClickDelegate m_clicked;

		private CommandId[] m_scan_commands = { CommandId.CMDID_CHUFUNC02 };
		private string m_basisValueDetailOnOff;

		private int m_basisCameraNo = -1;
		private int m_selectCameraNo = -1;

		public event PropertyChangedEventHandler PropertyChanged;
		private void NotifyChanged(string property)
		{
			if (PropertyChanged != null) {
				PropertyChanged( this, new PropertyChangedEventArgs( property ) );
			}
		}

		public MsuOverviewDetailHeaderPanelControl()
		{
			this.InitializeComponent();
		}

		#region IOverviewPanel メンバ

		public OverviewId PanelId {
			get { return OverviewId.PI_OVERVIEW_DETAIL; }
		}

		public CommandId[] ScanCommands
		{
			get { return m_scan_commands; }
		}

		public int BasisCameraNo
		{
			get { return m_basisCameraNo; }
			set
			{
				m_basisCameraNo = value;
				NotifyChanged( "BasisCameraNo" );
			}
		}

		public int SelectCameraNo
		{
			get { return m_selectCameraNo; }
			set
			{
				m_selectCameraNo = value;
				NotifyChanged( "SelectCameraNo" );
			}
		}

		public bool IsInitializedPanel { get; internal set; }

		/// <summary>
		/// Ignored while already initialized, so Uninitialize must run first to bind to another
		/// library.
		/// </summary>
		public void Initialize( Cnalib cna, ClickDelegate clicked )
		{
			if ( ! IsInitializedPanel ) {
				m_cna = cna;
				m_clicked = clicked;

				m_controls = new IOverviewCtrl[ m_cna.CameraCount ];

				IsInitializedPanel = true;
			}
		}

		public void Uninitialize()
		{
			if ( IsInitializedPanel ) {
				m_cna = null;
				m_clicked = null;
				spOvw.Children.Clear();
				if ( m_controls != null ) {
					foreach ( IOverviewCtrl ctrl in m_controls ) {
						if ( ctrl != null ) {
							ctrl.Uninitialize();
						}
					}
					m_controls = null;
				}
				IsInitializedPanel = false;
			}
		}

		public void SetupControl()
		{
			if ( IsInitializedPanel ) {
				App app = ( App )App.Current;
				for ( int i = 0; i < m_cna.CameraCount; ++i ) {
					var camera_no = i + 1;

					// The camera value array is indexed by camera number rather than by slot, so
					// camera_no is used here.
					if ( m_cna.CnaValueArray[ camera_no ].Connect ) {
						if ( ! app.OverviewSelect ) {
							if ( m_controls[ i ] == null ) {
								var ctrl = new MsuOverviewDetailHeaderControl();
								m_controls[ i ] = ctrl;
								m_controls[ i ].CameraNo = camera_no;
								m_controls[ i ].SetClickCallback( m_clicked );
								this.InsertControl( ctrl );
							}
						} else {
							// With overview selection on, a connected camera gets a control only
							// if its visibility entry is set.
							if ( m_controls[ i ] == null && app.OverviewCameraVisiblity[ i ].m_visible ) {
								var ctrl = new MsuOverviewDetailHeaderControl();
								m_controls[ i ] = ctrl;
								m_controls[ i ].CameraNo = camera_no;
								m_controls[ i ].SetClickCallback( m_clicked );
								this.InsertControl( ctrl );
							}
						}
					} else {
						if ( m_controls[ i ] != null ) {
							this.spOvw.Children.Remove( ( UIElement )m_controls[ i ] );
							m_controls[ i ].Uninitialize();
							m_controls[ i ] = null;
						}
					}
				}
				// Runs for every control present, including ones created on earlier calls.
				foreach ( IOverviewCtrl ctrl in m_controls ) {
					if ( ctrl != null ) {
						ctrl.Initialize( m_cna, this );
					}
				}
			}
		}

		/// <summary>
		/// Inserts before the first child with a higher camera number, which keeps the stack in
		/// ascending order. For example, with cameras 2 and 5 shown, camera 3 goes in at index 1
		/// and camera 7 is appended. Children that are not overview controls are skipped.
		/// </summary>
		private void InsertControl( IOverviewCtrl ctrl )
		{
			bool inserted = false;
			for ( int i = 0; i < this.spOvw.Children.Count; ++i ) {
				var item = this.spOvw.Children[ i ] as IOverviewCtrl;
				if ( item != null ) {
					if ( item.CameraNo > ctrl.CameraNo ) {
						this.spOvw.Children.Insert( i, ( UIElement )ctrl );
						inserted = true;
						break;
					}
				}
			}
			if ( ! inserted ) {
				this.spOvw.Children.Add( ( UIElement )ctrl );
			}
		}

		public IOverviewCtrl GetControl( int cam_no )
		{
			// Returns null for numbers outside 1 to 96, numbers beyond the slot array, or a slot
			// with no control.
			if ( ( 1 <= cam_no && cam_no <= (int)SettingLimit.SL_MAX_CAMERA_COUNT ) && ( cam_no - 1 < m_controls.Count() ) ) {
				return m_controls[ cam_no - 1 ];
			}
			return null;
		}

		public string[] GetExportOverviewData()
		{
			return null;
		}
		#endregion // IOverviewPanel メンバ
		#region DetailOnOff binding Property

		public string BasisValueDetailOnOff
		{
			get { return m_basisValueDetailOnOff; }
			set
			{
				m_basisValueDetailOnOff = value;
				NotifyChanged( "BasisValueDetailOnOff" );
			}
		}
		#endregion
	}
}
