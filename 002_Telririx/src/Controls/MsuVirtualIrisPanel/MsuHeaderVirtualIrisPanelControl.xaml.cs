/*
 * Shows and toggles the virtual iris state of the camera chosen in the other panels. Initialize
 * binds the MsuCameraNo dependency property to the shared m_msu object. Each change is held on a
 * 10 ms DispatcherTimer, and the tick calls SetCameraNo, which rebinds the button's style and
 * enabled state to that camera's entry in m_cna.CnaValueArray. A press reaches SendVirtualIris
 * through the click or the preview mouse-down handler, whichever App.ButtonTrigger selects.
 * Initialize must run before the camera number can change, because it creates the timer that the
 * change callback starts.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;

using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.MsuConverter;
using Telririx.Msupc1;

namespace Telririx.Controls.MsuVirtualIrisPanel
{
	/// <summary>
	/// CommandPanel (VirtualIris Panel) の user control の実装
	/// </summary>
	public partial class MsuHeaderVirtualIrisPanelControl : UserControl, ICommandPanel
	{
		#region フィールド
		/// <summary>
		/// プロトコルを扱うクラスのコレクション
		/// </summary>
		private Cnalib m_cna;
		/// <summary>
		/// 他パネルからの操作を受ける object 
		/// </summary>
		private object m_msu;
		/// <summary>
		/// カメラ番号変更時のタイマ
		/// </summary>
		private DispatcherTimer	m_cameraChangeTimer;
		/// <summary>
		/// パネルが扱っているカメラ番号
		/// </summary>
		private int m_cameraNo = -1;
		#endregion

		#region プロパティ
		/// <summary>
		/// 連動するカメラ番号をバインディングするための依存性プロパティ
		/// </summary>
		public static readonly DependencyProperty CameraNoProperty =
			DependencyProperty.Register
				( "MsuCameraNo", typeof(int), typeof(MsuHeaderVirtualIrisPanelControl)
				, new PropertyMetadata(-1, OnCameraNoChanged));
		#endregion

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public MsuHeaderVirtualIrisPanelControl()
		{
			InitializeComponent();
		}
		/// <summary>
		/// 初期化処理
		/// </summary>
		/// <param name="cna">Cnalib</param>
		/// <param name="msu"> 他パネルからの操作を受ける object </param>
		public void Initialize(Cnalib cna, object msu)
		{
			// cnalib インスタンスの保存
			m_cna = cna;
			m_msu = msu;
			// The timer is created before the binding below is set, because setting that binding
			// can deliver a first value and run OnCameraNoChanged, which starts this timer.
			m_cameraChangeTimer = new DispatcherTimer();
			m_cameraChangeTimer.Tick += CameraChangeTimer_Tick;
			m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

			// 他のパネルと連動するためにバインドする
			Binding b = new Binding("MsuCameraNo");
			b.Source = m_msu;
			b.Mode = BindingMode.OneWay;
			BindingOperations.SetBinding( this, CameraNoProperty, b);
			// The button stays disabled until SetCameraNo binds IsEnabled for a camera number of 0
			// or more.
			btnVirtualIrisOn.IsEnabled = false;
		}
		#endregion

		/// <summary>
		/// Cnalib を返す
		/// </summary>
		/// <returns>Cnalib</returns>
		public Cnalib GetCna()
		{
			return m_cna;
		}

		#region ICommandPanel メソッド
		/// <summary>
		/// タブ表示用に Panel 名を返す
		/// </summary>
		/// <returns> Panel 名 </returns>
		public string GetPanelName()
		{
			return "Virtual Iris";
		}
		/// <summary>
		/// 識別用の Id
		/// </summary>
		/// <returns> Id </returns>
		public PanelId GetPanelId()
		{
			return PanelId.PI_VIRTUAL_IRIS;
		}
		/// <summary>
		/// パネルが扱っているカメラ番号を返す
		/// </summary>
		/// <returns>カメラ番号( 0～ Cnalib.CAMERA_MAX )</returns>
		public int GetCameraNo()
		{
			// Holds -1 until the first timer tick applies a camera number, and afterwards the last
			// number applied, which may itself be negative.
			return m_cameraNo;
		}
		#endregion

		#region ヘッダ部分のコントロール用処理
		/// <summary>
		/// カレントカメラ切り替え時処理
		/// </summary>
		/// <param name="obj"></param>
		/// <param name="args"></param>
		private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{
			MsuHeaderVirtualIrisPanelControl panel = (MsuHeaderVirtualIrisPanelControl)obj;
			// The new value is kept in the timer's Tag and not applied at once, so if several
			// changes arrive before the tick, only the latest one is applied.
			int cameraNo = (int)obj.GetValue( CameraNoProperty);
			panel.m_cameraChangeTimer.Tag = cameraNo;
			panel.m_cameraChangeTimer.Start();
		}
		/// <summary>
		/// タイマのイベント処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CameraChangeTimer_Tick(object sender, EventArgs e)
		{
			DispatcherTimer timer = sender as DispatcherTimer;
			// Stopping first makes each Start lead to a single SetCameraNo call rather than one
			// every 10 ms.
			timer.Stop();
			int cameraNo = (int)timer.Tag;
			SetCameraNo(cameraNo);
		}
		/// <summary>
		/// カメラ切り替え時処理（実処理）
		/// </summary>
		/// <param name="cameraNo"></param>
		private void SetCameraNo(int cameraNo)
		{
			// Old bindings are removed before new ones are made, so the button never stays tied to
			// the previous camera's CnaValueArray entry.
			m_cameraNo = cameraNo;

			// バインド解除(操作パネル)
			if(BindingOperations.IsDataBound( btnVirtualIrisOn, StyleProperty))
				BindingOperations.ClearBinding( btnVirtualIrisOn, StyleProperty);
			if(BindingOperations.IsDataBound( btnVirtualIrisOn, IsEnabledProperty))
				BindingOperations.ClearBinding( btnVirtualIrisOn, IsEnabledProperty);

			// 指定されたカメラに bind して表示する
			if( 0 <= m_cameraNo)
			{
				// 各コントロールの style を生成するための Binding
				Binding styleBinding = new Binding("VirtualIrisOn");
				// The style follows this camera's VirtualIrisOn value through the converter, so
				// the button's look also updates when that value changes, not only on a camera
				// switch.
				styleBinding.Source = m_cna.CnaValueArray[m_cameraNo];
				styleBinding.Mode = BindingMode.OneWay;
				styleBinding.Converter = new CnaBoolValueToBlueCustomButtonStyleConverter();
				BindingOperations.SetBinding( btnVirtualIrisOn, StyleProperty, styleBinding);

				// 各コントロールの IsEnabled を生成するための MultiBinding
				MultiBinding enableBinding = new MultiBinding();
				// Six values of the same camera entry feed EnableMultiValueConverter, and the
				// order of the Add calls below is the order in which the converter receives them.
				Collection<BindingBase> bindings = enableBinding.Bindings;

				Binding connectBinding = new Binding("Connect");
				connectBinding.Source = m_cna.CnaValueArray[m_cameraNo];
				connectBinding.Mode = BindingMode.OneWay;
				bindings.Add( connectBinding );

				Binding cameraPowerBinding = new Binding("CameraPower");
				cameraPowerBinding.Source = m_cna.CnaValueArray[m_cameraNo];
				cameraPowerBinding.Mode = BindingMode.OneWay;
				bindings.Add( cameraPowerBinding );

				Binding reservePanelActiveBinding = new Binding("ReservePanelActive");
				reservePanelActiveBinding.Source = m_cna.CnaValueArray[m_cameraNo];
				reservePanelActiveBinding.Mode = BindingMode.OneWay;
				bindings.Add( reservePanelActiveBinding );

				Binding parallelBinding = new Binding("Parallel");
				parallelBinding.Source = m_cna.CnaValueArray[m_cameraNo];
				parallelBinding.Mode = BindingMode.OneWay;
				bindings.Add( parallelBinding );

				Binding reserveIrisMbActiveBinding = new Binding("ReserveIrisMbActive");
				reserveIrisMbActiveBinding.Source = m_cna.CnaValueArray[m_cameraNo];
				reserveIrisMbActiveBinding.Mode = BindingMode.OneWay;
				bindings.Add( reserveIrisMbActiveBinding );

				Binding irisMbModeBinding = new Binding("VirtualIrisOn");
				irisMbModeBinding.Source = m_cna.CnaValueArray[m_cameraNo];
				irisMbModeBinding.Mode = BindingMode.OneWay;
				bindings.Add( irisMbModeBinding );

				enableBinding.Converter = new EnableMultiValueConverter();
				enableBinding.Mode = BindingMode.OneWay;

				BindingOperations.SetBinding( btnVirtualIrisOn, IsEnabledProperty, enableBinding);
			}
		}
		#endregion

		// ✕--------------------------✕--------------------------✕ //
		#region 操作パネル部分
		/// <summary>
		/// VirtualIris On ボタン処理
		///		ボタンクリック時
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnVirtualIrisOn_Click(object sender, RoutedEventArgs e)
		{
			// Only one of this handler and the mouse-down handler sends, depending on
			// App.ButtonTrigger, so one press gives one command.
			if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
			{
				SendVirtualIris();
			}
		}
		/// <summary>
		/// VirtualIris On ボタン処理
		///		ボタン押下時
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnVirtualIrisOn_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
			{
				SendVirtualIris();
			}
		}
		/// <summary>
		/// VirtualIris On ボタン送信
		/// </summary>
		private void SendVirtualIris()
		{
			// With AllOn set, the command is absolute and carries the inverse of the current
			// camera's VirtualIrisOn value, so a value of true sends false; nothing is sent when
			// no camera is selected or that value is not valid.
			if (m_cna.AllOn)
			{
				if (0 <= m_cameraNo)
				{
					if ( m_cna.CnaValueArray[m_cameraNo].VirtualIrisOn.m_valid )
					{
						m_cna.SendVirtualIrisOnCom(
							true,
							CommandModifier.CM_ABS,
							!m_cna.CnaValueArray[m_cameraNo].VirtualIrisOn.m_value,
							false);
					}
				}
			}
			else
			{
				// Without AllOn, a relative command is sent that takes no value from this panel,
				// so neither the camera number nor validity is checked.
				m_cna.SendVirtualIrisOnCom(
					false,
					CommandModifier.CM_REL,
					false,
					false);
			}
		}
		#endregion
	}
}
