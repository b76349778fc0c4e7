/*
 * Shows one camera's LENS extender value as a label and its digital extender as a radio item. Both
 * are bound one-way to that camera's entry in CnaValueArray, and their Enable states come from a
 * multi-value converter. Initialize must come first, because SetCameraNo's bindings read m_cna.
 * SetCameraNo clears the old bindings at once and builds the new ones later on the UI thread. A
 * radio click sends a digital extender command. CopyPanel resends the current camera's digital
 * extender setting to the cameras picked in a dialog.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Threading;
using Telririx.Common;
using Telririx.Common.MsuConverter;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.Controls.MsuLabelItem;
using Telririx.Controls.MsuRadioItem;

namespace Telririx.Controls.MsuOverview {
	/// <summary>
	/// MsuOverviewExtenderParameterControl.xaml の相互作用ロジック
	/// </summary>
	public partial class MsuOverviewExtenderParameterControl: UserControl, ICommandPanel {
		#region // ICommandPanel property

		public bool					IsInitializedPrmCtrl{ get; internal set; }

		/// <summary>
		/// Both items start disabled until SetCameraNo binds their Enable properties.
		/// </summary>
		public void					Initialize( Cnalib cna ){
			if( IsInitializedPrmCtrl == false ){
				m_cna = cna;
				lblLENS.Enable = false;
				btnDigital.Enable = false;

				IsInitializedPrmCtrl = true;
			}
		}
		public void					Uninitialize(){
			if( IsInitializedPrmCtrl ){
				m_cna = null;

				// Setting -1 clears every binding, and the queued rebind then finds no camera. So
				// it never touches m_cna, which is already null at this point.
				SetCameraNo( -1 );
				
				IsInitializedPrmCtrl = false;
			}
		}

		public Cnalib				GetCna(){ return m_cna; }
		public string				GetPanelName(){ return "EXTENDER"; }
		public PanelId				GetPanelId(){ return PanelId.PI_OVERVIEW_EXTENDER; }
		public int					GetCameraNo(){ return m_cameraNo; }
		/// <summary>
		/// Disables the radio at once and drops the four old bindings. The new ones are queued to a
		/// pool thread, which marshals them back to the dispatcher, so this method returns before
		/// they exist. Because m_cameraNo is read when the queued work runs, quick successive calls
		/// all bind to the last number set. Any number of 0 or more gets bindings; -1 leaves both
		/// items unbound.
		/// </summary>
		public void					SetCameraNo( int cameraNo ){
			m_cameraNo = cameraNo;
			// 電源OFFの時にNGを出さないようにする
			btnDigital.Enable = false;
			// 表示数値クリア
			if( BindingOperations.IsDataBound( lblLENS.ValueControl, ContentControl.ContentProperty ))				BindingOperations.ClearBinding( lblLENS.ValueControl, ContentControl.ContentProperty );
			if (BindingOperations.IsDataBound(lblLENS, MsuLabelItemControl.EnableProperty))				BindingOperations.ClearBinding(lblLENS, MsuLabelItemControl.EnableProperty);
			if (BindingOperations.IsDataBound(btnDigital, MsuRadioItemControl.StateProperty))		BindingOperations.ClearBinding(btnDigital, MsuRadioItemControl.StateProperty);
			if (BindingOperations.IsDataBound(btnDigital, MsuRadioItemControl.EnableProperty))			BindingOperations.ClearBinding(btnDigital, MsuRadioItemControl.EnableProperty);
			// 新しい数値設定
			ThreadPool.QueueUserWorkItem((obj)=>{
				// Bindings on these elements must be set on the UI thread, so the pool thread
				// waits on Dispatcher.Invoke for each block.
				this.Dispatcher.Invoke(new Action(()=>{
					if( m_cameraNo >= 0 ){
						Binding bLENS = new Binding("LensExtender");
						bLENS.Source = m_cna.CnaValueArray[m_cameraNo];
						bLENS.Mode = BindingMode.OneWay;
						bLENS.Converter = new CnaByteValueToDecStringConverter();
						BindingOperations.SetBinding( lblLENS.ValueControl, ContentControl.ContentProperty, bLENS );
						MultiBinding mLENS = new MultiBinding();
						Collection<BindingBase> cLENS = mLENS.Bindings;
						AddBindingCollection(cLENS, "LensExtender");
						// The converter gets, in order, Connect, CameraPower, ReservePanelActive,
						// Parallel, ReserveIrisMbActive and then LensExtender.
						mLENS.Converter = new EnableMultiValueConverter();
						mLENS.Mode = BindingMode.OneWay;
						BindingOperations.SetBinding(lblLENS, MsuLabelItemControl.EnableProperty, mLENS);
					}
				}));

				this.Dispatcher.Invoke(new Action(()=>{
					if( m_cameraNo >= 0 ){
						Binding bDigital = new Binding("DigitalExtender");
						bDigital.Source = m_cna.CnaValueArray[m_cameraNo];
						bDigital.Mode = BindingMode.OneWay;
						bDigital.Converter = new CnaByteValueToRadioStateConverter();
						BindingOperations.SetBinding( btnDigital, MsuRadioItemControl.StateProperty, bDigital );
						MultiBinding mDigital = new MultiBinding();
						Collection<BindingBase> cDigital = mDigital.Bindings;
						AddBindingCollection(cDigital, "DigitalExtender");
						mDigital.Converter = new EnableMultiValueConverter();
						mDigital.Mode = BindingMode.OneWay;
						BindingOperations.SetBinding(btnDigital, MsuRadioItemControl.EnableProperty, mDigital);
					}
				}));
			});
		}
		/// <summary>
		/// Adds five one-way bindings to the current camera's entry in a fixed order, then
		/// propertyName if it is not empty. A MultiBinding hands values to its converter by
		/// position, so this order must not change. It adds nothing while m_cameraNo is below 0.
		/// </summary>
		private void					AddBindingCollection( Collection<BindingBase> bindings, string propertyName )
		{
			if( m_cameraNo >= 0 ){
				Binding b01 = new Binding("Connect");
				b01.Source = m_cna.CnaValueArray[m_cameraNo];
				b01.Mode = BindingMode.OneWay;
				bindings.Add(b01);
				Binding b02 = new Binding("CameraPower");
				b02.Source = m_cna.CnaValueArray[m_cameraNo];
				b02.Mode = BindingMode.OneWay;
				bindings.Add(b02);
				Binding b03 = new Binding("ReservePanelActive");
				b03.Source = m_cna.CnaValueArray[m_cameraNo];
				b03.Mode = BindingMode.OneWay;
				bindings.Add(b03);
				Binding b04 = new Binding("Parallel");
				b04.Source = m_cna.CnaValueArray[m_cameraNo];
				b04.Mode = BindingMode.OneWay;
				bindings.Add(b04);
				Binding b05 = new Binding("ReserveIrisMbActive");
				b05.Source = m_cna.CnaValueArray[m_cameraNo];
				b05.Mode = BindingMode.OneWay;
				bindings.Add(b05);
				if( string.IsNullOrEmpty(propertyName)==false ){
					Binding b06 = new Binding(propertyName);
					b06.Source = m_cna.CnaValueArray[m_cameraNo];
					b06.Mode = BindingMode.OneWay;
					bindings.Add(b06);
				}
			}
		}
		#endregion

		#region // Event Listener

		/// <summary>
		/// The command goes to m_cna.AllOn rather than to m_cameraNo, with value 2 for on and 0 for
		/// off, and it passes no buffer.
		/// </summary>
		private void	btnDigital_RadioButtonClick( bool on_off ){
			m_cna.SendDigitalExtenderCom(
					m_cna.AllOn,
					CommandModifier.CM_ABS,
					(byte)( on_off ? 2 : 0 ),
					null,
					false );
		}

		#endregion

		// private
		#region // local value
		private Cnalib			m_cna = null;
		/// <summary>
		/// -1 means no camera is bound; only SetCameraNo changes it.
		/// </summary>
		private int				m_cameraNo = -1;
		#endregion
		#region // local method
		public MsuOverviewExtenderParameterControl(){
			InitializeComponent();
		}

		/// <summary>
		/// Opens the copy dialog modally over the main window. It stops if there is no camera, if
		/// the dialog is cancelled, or if no target camera was checked. The commands are then built
		/// and sent on a pool thread.
		/// </summary>
		private void	CopyPanel(){

			Telririx.Msupc1.App app = (Telririx.Msupc1.App)System.Windows.Application.Current;

			if( m_cameraNo >= 0 ){
				Telririx.Msupc1.OverviewCopyToWindow dlg = new Telririx.Msupc1.OverviewCopyToWindow( m_cameraNo, m_cna );
				dlg.Owner = app.MainWindow;
				dlg.ShowInTaskbar = false;
				dlg.WindowStartupLocation = WindowStartupLocation.CenterOwner;
				if( dlg.ShowDialog()==true ){
					int[]	cams = dlg.OverviewCopyToCheckOn;

					if( cams == null  ||  cams.Count() <= 0 ) return;
	
					Cnalib srcCna = m_cna;
					int srcCameraNo = m_cameraNo;
					ThreadPool.QueueUserWorkItem((obj)=>{
						Cnalib m_cna = srcCna;
						int m_cameraNo = srcCameraNo;
						// Each command buffer holds 61 bytes. Byte 0 starts at 0 and is tested for
						// being greater than 0 to tell whether the buffer has content.
						const int	MAX_COM_BUFF = 61;
						System.Collections.Generic.List<byte[]>	coms = new System.Collections.Generic.List<byte[]>();

						if (m_cna.CnaValueArray[m_cameraNo].Connect)
						{
							byte[] com = new byte[MAX_COM_BUFF];
							com[0] = 0;

							// デジタルエキステンダー
							if (m_cna.CnaValueArray[m_cameraNo].DigitalExtender.m_valid)
							{
								// Builds the command addressed to the source camera into com.
								// While the call returns false and com already has content, the
								// full buffer is stored, a fresh one replaces it, and the call is
								// retried.
								while ((m_cna.SendDigitalExtenderCom( (AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].DigitalExtender.m_value,com) == false) && (com[0] > 0))
								{
									AddComsAndNewCom(coms, ref com);
								}
							}

							// The last buffer is kept only if something was written to it.
							if( com[0] > 0 ){
								coms.Add( com );
							}
						}

						if( coms.Count() <= 0 ) return;

						// 対象カメラに転送
						foreach( int cam in cams ){
							// The source camera is skipped, and both cameras must still be
							// connected. Byte 3 of the same buffers is overwritten with each
							// target's number before sending, with a 50 ms pause after each send.
							if( cam != m_cameraNo  &&  m_cna.CnaValueArray[m_cameraNo].Connect  &&  m_cna.CnaValueArray[cam].Connect ){
								foreach( byte[] com in coms ){
									if( com != null ){
										com[3] = (byte)cam;
										m_cna.SendCom(com);
										Thread.Sleep(50);
									}
								}
							}
						}
					});
				}
			}
		}
		/// <summary>
		/// Stores the current buffer and, through ref, gives the caller a new zeroed 61-byte
		/// buffer. The size must match MAX_COM_BUFF in CopyPanel.
		/// </summary>
		private void AddComsAndNewCom(System.Collections.Generic.List<byte[]> coms,ref byte[] com)
		{
			const int MAX_COM_BUFF = 61;
			coms.Add(com);
			com = new byte[MAX_COM_BUFF];
			com[0] = 0;
		}
		#endregion
	}
}
