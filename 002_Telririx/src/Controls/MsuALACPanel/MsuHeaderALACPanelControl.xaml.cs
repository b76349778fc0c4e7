/*
 * Shows one button whose style and enabled state follow whichever camera the parent object reports
 * through its MsuCameraNo property. Initialize must run first: it stores the Cnalib and parent
 * objects, creates the timer and binds MsuCameraNo. Each camera-number change is stored on the
 * timer and applied on its next tick, which rebinds the button to that camera's entry in
 * CnaValueArray. A press sends the mode command through Cnalib.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;

using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.MsuConverter;
using Telririx.Common.MsuResources;
using Telririx.Msupc1;

namespace Telririx.Controls.MsuALACPanel
{
	public partial class MsuHeaderALACPanelControl : UserControl, ICommandPanel
	{
		// カメラNo Dependency Property
		public static readonly DependencyProperty CameraNoProperty =
			DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuHeaderALACPanelControl), new PropertyMetadata(-1, OnCameraNoChanged));

		/// <summary>
		/// m_cna is shared with the parent and supplies both the per-camera values and the command
		/// sender.
		/// </summary>
		Cnalib m_cna;
		object m_msu;
		DispatcherTimer m_cameraChangeTimer;
		/// <summary>
		/// Stays -1 until the first timer tick applies a camera number.
		/// </summary>
		int m_cameraNo = -1;

		public MsuHeaderALACPanelControl()
		{
			InitializeComponent();
		}

		/// <summary>イニシャライズ</summary>
		/// <param name="cna">CnaClassLibraryオブジェクト</param>
		/// <param name="msu">親オブジェクト</param>
		/// <returns>なし</returns>
		public void Initialize(Cnalib cna, object msu)
		{
			m_cna = cna;
			m_msu = msu;

			// カメラ切替タイマー初期化
			m_cameraChangeTimer = new DispatcherTimer();
			m_cameraChangeTimer.Tick += CameraChangeTimer_Tick;
			// Each change overwrites the timer's Tag before Start, so only the latest number is
			// applied when the tick fires.
			m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

			// カメラNoをバインド
			Binding binding = new Binding("MsuCameraNo");
			binding.Source = m_msu;
			binding.Mode = BindingMode.OneWay;
			// The timer is created before this binding because setting it can call
			// OnCameraNoChanged, which uses the timer.
			BindingOperations.SetBinding(this, MsuHeaderALACPanelControl.CameraNoProperty, binding);

			// UIを操作不能に
			btnAlacOn.IsEnabled = false;
		}

		/// <summary>CNAオブジェクトゲッター</summary>
		/// <returns>CNAオブジェクト</returns>
		public Cnalib GetCna()
		{
			return m_cna;
		}

		/// <summary>パネル名称を取得する</summary>
		/// <returns>パネル名称</returns>
		public string GetPanelName()
		{
			return "ALAC";
		}
		/// <summary>パネルIdを取得する</summary>
		/// <returns>パネルId</returns>
		public PanelId GetPanelId()
		{
			return PanelId.PI_ALAC;
		}
		/// <summary>カメラNoゲッター</summary>
		/// <returns>カメラNo</returns>
		public int GetCameraNo()
		{
			return m_cameraNo;
		}

		private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{
			MsuHeaderALACPanelControl control = (MsuHeaderALACPanelControl)obj;
			// This reads the value being changed to, the same as args.NewValue.
			int cameraNo = (int)obj.GetValue(CameraNoProperty);

			// カメラ切替を遅延実行する
			control.m_cameraChangeTimer.Tag = cameraNo;
			control.m_cameraChangeTimer.Start();
		}

		// カメラ切替実行
		private void CameraChangeTimer_Tick(object sender, EventArgs e)
		{
			DispatcherTimer timer = sender as DispatcherTimer;
			// Stopping makes each change apply only once.
			timer.Stop();
			int cameraNo = (int)timer.Tag;
			SetCameraNo(cameraNo);
		}

		/// <summary>
		/// カメラ番号を設定する
		/// </summary>
		/// <param name="cameraNo">カメラ番号</param>
		private void SetCameraNo(int cameraNo)
		{
			// This is updated before the check below, so GetCameraNo returns -1 when no camera is
			// selected.
			m_cameraNo = cameraNo;

			// The old bindings are cleared first so the previous camera's values stop driving the
			// button.
			if(BindingOperations.IsDataBound(btnAlacOn, Button.StyleProperty))
			{
				// 他カメラからのバインディングをクリア
				BindingOperations.ClearBinding(btnAlacOn, Button.StyleProperty);
			}
			if(BindingOperations.IsDataBound(btnAlacOn, Button.IsEnabledProperty))
			{
				// 他カメラからのバインディングをクリア
				BindingOperations.ClearBinding(btnAlacOn, Button.IsEnabledProperty);
			}

			// 実カメラのALACモードに応じたカスタムボタンスタイルバインディング
			if(m_cameraNo >= 0)
			{
				// カメラ切替が発生した場合はバインディング更新
				Binding binding = new Binding("ALACModeOn");
				// The camera number must be a valid index into CnaValueArray.
				binding.Source = m_cna.CnaValueArray[m_cameraNo];
				binding.Mode = BindingMode.OneWay;
				binding.Converter = new Telririx.Common.MsuConverter.CnaBoolValueToBlueCustomButtonStyleConverter();
				BindingOperations.SetBinding(btnAlacOn, Button.StyleProperty, binding);

				// MultiBinding passes values to the converter in the order they are added, so
				// EnableMultiValueConverter depends on this order.
				MultiBinding multibinding = new MultiBinding();
				multibinding.Bindings.Add(new Binding("Connect") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
				multibinding.Bindings.Add(new Binding("CameraPower") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
				multibinding.Bindings.Add(new Binding("ReservePanelActive") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
				multibinding.Bindings.Add(new Binding("Parallel") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
				multibinding.Bindings.Add(new Binding("ReserveIrisMbActive") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
				multibinding.Bindings.Add(new  Binding("ALACModeOn") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay});
				multibinding.Converter = new EnableMultiValueConverter();
				multibinding.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(btnAlacOn, Button.IsEnabledProperty, multibinding);
			}
		}

		/// <summary>
		/// (I/O)ALACボタンクリック
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnAlacOn_Click(object sender, RoutedEventArgs e)
		{
			// ButtonTrigger picks either this handler or the mouse-down handler, so one press
			// sends only once.
			if(((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
			{
				// ボタン押下通知クリック時実行
				SendAlac();
			}
		}

		/// <summary>
		/// (I/O)ALACボタン：左クリックダウン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnAlacOn_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			if(((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
			{
				// ボタン押下通知クリックダウン時実行
				SendAlac();
			}
		}

		private void SendAlac()
		{
			// AllOn時、ALACモード切替
			if(m_cna.AllOn)
			{
				// When AllOn is set, nothing is sent unless a camera is selected and its
				// ALACModeOn is valid; for example, a valid m_value of true sends false.
				if(m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].ALACModeOn.m_valid)
				{
					m_cna.SendAlacModeCom(true, CommandModifier.CM_ABS, !m_cna.CnaValueArray[m_cameraNo].ALACModeOn.m_value, false);
				}
			}
			else
			{
				// When AllOn is not set, fixed arguments are sent, whatever the camera's state.
				m_cna.SendAlacModeCom(false, CommandModifier.CM_REL, false, false);
			}
		}
	}
}
