/*
 * Keeps the OHB Matrix button in step with whichever camera the MSU object currently selects, and
 * sends the on/off command when it is pressed. Initialize binds the MSU's MsuCameraNo to a
 * dependency property. Each change is handed to a short timer, whose tick calls SetCameraNo.
 * SetCameraNo rebinds the button's style and enabled state to that camera's entry in the CNA value
 * array. The click and mouse-down handlers both call SendOHBMatrix, and that method reads the same
 * camera number and CNA object.
 */
using Telririx.Common.MsuConverter;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Telririx.Common.MsuResources;
using Telririx.Msupc1;

namespace Telririx.Controls.MsuOHBMatrixPanel
{
	/// <summary>
	/// MsuHeaderOHBMatrixPanelControl.xaml の相互作用ロジック
	/// </summary>
	public partial class MsuHeaderOHBMatrixPanelControl : UserControl, Common.CommandPanelIF.ICommandPanel
	{
		/// <summary>
		/// The property is registered under the name "MsuCameraNo" with a default of -1. Only the
		/// binding made in Initialize sets it.
		/// </summary>
		public static readonly DependencyProperty CameraNoProperty =
			DependencyProperty.Register( "MsuCameraNo", typeof( int ), typeof( MsuHeaderOHBMatrixPanelControl ),
										new PropertyMetadata( -1, new PropertyChangedCallback( OnCameraNoChanged ) ) );

		/// <summary>
		/// A value of -1 means no camera is selected. Otherwise the value is used as an index into
		/// m_cna.CnaValueArray, so the bindings and the per-camera send only run when it is 0 or
		/// more.
		/// </summary>
		private int m_cameraNo = -1;
		private Common.CnaClassLibrary.Cnalib m_cna;
		private object m_msu;
		private System.Windows.Threading.DispatcherTimer m_cameraChangeTimer;

		public MsuHeaderOHBMatrixPanelControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Call this before any camera number can arrive, because OnCameraNoChanged uses
		/// m_cameraChangeTimer. The binding set here may fire that callback straight away.
		/// </summary>
		public void Initialize( Common.CnaClassLibrary.Cnalib cna, object msu )
		{
			// CNAオブジェクトの取得
			m_cna = cna;
			// MSUオブジェクトの取得
			m_msu = msu;

			// カメラ番号更新タイマの作成と初期化
			m_cameraChangeTimer = new System.Windows.Threading.DispatcherTimer();
			m_cameraChangeTimer.Tick += new EventHandler( CameraChangeTimer_Tick );
			// The 10 ms delay means the camera number is applied on a later dispatcher pass
			// instead of inside the property-change callback.
			m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds( 10 );

			// カメラ番号更新通知
			Binding b = new Binding();
			b.Path = new PropertyPath( "MsuCameraNo" );
			b.Source = m_msu;
			b.Mode = BindingMode.OneWay;
			BindingOperations.SetBinding( this, CameraNoProperty, b );

			// The button stays disabled until SetCameraNo binds IsEnabled for a real camera.
			btnOhbMatrixOn.IsEnabled = false;
		}

		/// <summary>
		/// CNAオブジェクトの取得
		/// </summary>
		public Common.CnaClassLibrary.Cnalib GetCna()
		{
			return m_cna;
		}

		/// <summary>
		/// コマンドパネル名の取得
		/// </summary>
		public String GetPanelName()
		{
			return "OHB Matrix";
		}

		/// <summary>
		/// コマンドパネルIDの取得
		/// </summary>
		public Common.CommandPanelIF.PanelId GetPanelId()
		{
			return Common.CommandPanelIF.PanelId.PI_OHB_MATRIX;
		}

		/// <summary>
		/// カメラ番号の取得
		/// </summary>
		public int GetCameraNo()
		{
			return this.m_cameraNo;
		}

		private static void OnCameraNoChanged( DependencyObject obj,
												DependencyPropertyChangedEventArgs args )
		{
			MsuHeaderOHBMatrixPanelControl control = (MsuHeaderOHBMatrixPanelControl)obj;
			int value = (int)obj.GetValue( CameraNoProperty );
			// Tag holds the newest value, so if several changes arrive before a tick, the tick
			// applies only the last one.
			control.m_cameraChangeTimer.Tag = value;
			control.m_cameraChangeTimer.Start();
		}

		private void CameraChangeTimer_Tick( object sender, EventArgs e )
		{
			System.Windows.Threading.DispatcherTimer timer = sender as System.Windows.Threading.DispatcherTimer;
			// Stopping here makes the timer act once per start instead of repeating every 10 ms.
			timer.Stop();

			int value = (int)timer.Tag;
			SetCameraNo( value );
		}

		private void SetCameraNo( int cameraNo )
		{
			this.m_cameraNo = cameraNo;

			// Old bindings are cleared first so the button stops following the previous camera.
			// For a negative number, clearing is all that happens.
			if ( BindingOperations.IsDataBound( btnOhbMatrixOn, CustomButton.StyleProperty ) )
			{
				BindingOperations.ClearBinding( btnOhbMatrixOn, CustomButton.StyleProperty );
			}
			if ( BindingOperations.IsDataBound( btnOhbMatrixOn, CustomButton.IsEnabledProperty ) )
			{
				BindingOperations.ClearBinding( btnOhbMatrixOn, CustomButton.IsEnabledProperty );
			}

			if ( this.m_cameraNo >= 0 )
			{
				// C.Ohb Matrix On
				Binding binding = new Binding();
				binding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
				binding.Path = new PropertyPath( "OHB_MatrixOn" );
				binding.Mode = BindingMode.OneWay;
				binding.Converter = new CnaBoolValueToBlueCustomButtonStyleConverter();
				BindingOperations.SetBinding( btnOhbMatrixOn, CustomButton.StyleProperty, binding );

				MultiBinding mb = new MultiBinding();
				mb.Bindings.Add( new Binding( "Connect" ) { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay } );
				mb.Bindings.Add( new Binding( "CameraPower" ) { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay } );
				mb.Bindings.Add( new Binding( "ReservePanelActive" ) { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay } );
				mb.Bindings.Add( new Binding( "Parallel" ) { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay } );
				mb.Bindings.Add( new Binding( "ReserveIrisMbActive" ) { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay } );
				mb.Bindings.Add( new Binding( "OHB_MatrixOn" ) { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay } );
				// The converter combines these six values of the selected camera into one enabled
				// state. The list includes OHB_MatrixOn, so the state is recomputed whenever that
				// value changes.
				mb.Converter = new EnableMultiValueConverter();
				mb.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding( btnOhbMatrixOn, CustomButton.IsEnabledProperty, mb );
			}
		}

		private void btnOhbMatrixOn_Click( object sender, RoutedEventArgs e )
		{
			// The app-wide ButtonTrigger chooses which event sends the command. Each handler acts
			// only in its own mode, so one press sends once.
			if ( ((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click )
			{
				SendOHBMatrix();
			}
		}

		private void btnOhbMatrixOn_PreviewMouseLeftButtonDown( object sender, MouseButtonEventArgs e )
		{
			if ( ((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down )
			{
				SendOHBMatrix();
			}
		}

		private void SendOHBMatrix()
		{
			// When AllOn is true, only the selected camera is toggled, and only if its current
			// value is valid. A valid true is sent as false with CM_SwitchMode. When AllOn is
			// false, the all-camera command is sent with CM_OFF and fixed false values, whatever
			// camera is selected.
			if ( this.m_cna.AllOn )
			{
				if ( this.m_cameraNo >= 0 )
				{
					if ( this.m_cna.CnaValueArray[this.m_cameraNo].OHB_MatrixOn.m_valid )
					{
						// 選択カメラのコマンドを送信
						this.m_cna.SendOHBMatrixOnCom( true, Common.CnaClassLibrary.CommandModifier.CM_ABS,
														!this.m_cna.CnaValueArray[this.m_cameraNo].OHB_MatrixOn.m_value, false );
					}
				}
			}
			else
			{
				// ALLカメラのコマンドを送信
				this.m_cna.SendOHBMatrixOnCom( false, Common.CnaClassLibrary.CommandModifier.CM_REL, false, false );
			}
		}
	}
}
