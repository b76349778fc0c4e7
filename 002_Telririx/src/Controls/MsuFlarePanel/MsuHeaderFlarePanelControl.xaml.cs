/*
 * Shows one flare-off button for whichever camera the bound MsuCameraNo property selects, and
 * sends the flare command when it is used. Initialize must run first: it creates a 10 ms
 * dispatcher timer, then binds MsuCameraNo. The change callback parks the new number in the
 * timer's Tag and starts the timer. The tick stops the timer and calls SetCameraNo, which rebinds
 * the button's Style and IsEnabled to that camera's entry in m_cna.CnaValueArray. A click or a
 * mouse-down, whichever the App's ButtonTrigger selects, leads to SendFlare, which reads the
 * stored camera number and that camera's state.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.CnaClassLibrary;
using Telririx.CommonControls;
using Telririx.Common.MsuConverter;

using Telririx.Common.MsuResources;
using Telririx.Msupc1;

namespace Telririx.Controls.MsuFlarePanel
{
	/// <summary>
	/// MsuHeaderFlarePanelControl.xaml の相互作用ロジック
	/// </summary>
	public partial class MsuHeaderFlarePanelControl : UserControl, ICommandPanel
	{
		/// <summary>
		/// Supplies per-camera state through CnaValueArray, the AllOn flag and the command sender.
		/// It is set only by Initialize, so every other member needs Initialize to have run.
		/// </summary>
		private Cnalib m_cna;				// クラス内参照用
		/// <summary>
		/// Used only as the binding source for MsuCameraNo; any object that exposes that property
		/// works here.
		/// </summary>
		private object m_msu;

		//--- Private Variables

		private int m_cameraNo = -1;
		/// <summary>
		/// Delays applying a camera change by one 10 ms interval; its Tag carries the pending
		/// camera number from OnCameraNoChanged to the tick handler.
		/// </summary>
		private System.Windows.Threading.DispatcherTimer m_cameraChangeTimer;

		//=========================================================================
		/// <summary>
		/// Constructer
		/// </summary>
		//=========================================================================
		public MsuHeaderFlarePanelControl()
		{
			InitializeComponent();
		}

		//=========================================================================
		/// <summary>
		/// 初期化処理
		/// </summary>
		//=========================================================================
		public void Initialize(Cnalib cna, object msu)
		{
			m_cna = cna;
			m_msu = msu;

			// タイマの生成初期設定
			m_cameraChangeTimer = new System.Windows.Threading.DispatcherTimer();
			m_cameraChangeTimer.Tick += new EventHandler(CameraChangeTimer_Tick);
			m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

			// カメラNOとのバインド
			Binding bind = new Binding("MsuCameraNo");
			bind.Source = m_msu;
			bind.Mode = BindingMode.OneWay;
			// The timer is created above before this binding is set, because setting the binding
			// can raise OnCameraNoChanged at once, and that callback uses m_cameraChangeTimer.
			BindingOperations.SetBinding(this, CameraNoProperty, bind);

			// Starts disabled; it gets a live IsEnabled binding only once a camera number of 0 or
			// more arrives.
			btnFlareOff.IsEnabled = false;
		}

		//=========================================================================
		/// <summary>
		/// Cnaクラス取得
		/// </summary>
		//=========================================================================
		public Cnalib GetCna()
		{
			return m_cna;
		}

		//=========================================================================
		/// <summary>
		/// パネル名称取得
		/// </summary>
		/// <returns>パネル名称</returns>
		//=========================================================================
		public string GetPanelName()
		{
			return "Flare";
		}

		//=========================================================================
		/// <summary>
		/// パネルID取得
		/// </summary>
		/// <returns>パネルID</returns>
		//=========================================================================
		public PanelId GetPanelId()
		{
			return PanelId.PI_FLARE;
		}

		//=========================================================================
		/// <summary>
		/// カメラ番号取得
		/// </summary>
		//=========================================================================
		public int GetCameraNo()
		{
			// Stays -1 until the timer has applied a camera, so it can trail MsuCameraNo by one
			// interval.
			return m_cameraNo;
		}

		#region カメラNO用DependnecyProperty

		/// <summary>
		/// カメラ番号(無呼出し:-1)
		/// </summary>
		public static readonly DependencyProperty CameraNoProperty
			= DependencyProperty.Register("MsuCameraNo",
					typeof(int),
					typeof(MsuHeaderFlarePanelControl),
					new PropertyMetadata(-1, new PropertyChangedCallback(OnCameraNoChanged)));
		
		/// <summary>
		/// 値の変更が発生したときにバインディング情報を切り替える
		/// </summary>
		private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{
			MsuHeaderFlarePanelControl ctrl = (MsuHeaderFlarePanelControl)obj;
			int cameraNo = (int)obj.GetValue(CameraNoProperty);

			// If the number changes again before the tick, Tag is overwritten, so only the latest
			// number is applied; for example, 2 and then 5 within 10 ms applies only 5.
			ctrl.m_cameraChangeTimer.Tag = cameraNo;
			ctrl.m_cameraChangeTimer.Start();
		}

		/// <summary>
		/// カメラ切替完了遅延用のタイマーInterval満了
		/// </summary>
		private void CameraChangeTimer_Tick(object sender, EventArgs e)
		{
			// タイマーを止めてカメラ切替
			System.Windows.Threading.DispatcherTimer timer = sender as System.Windows.Threading.DispatcherTimer;
			// Stopping makes each Start a single delayed call rather than a repeating one.
			timer.Stop();

			int cameraNo = (int)timer.Tag;
			SetCameraNo(cameraNo);
		}

		#endregion

		//=========================================================================
		/// <summary>
		/// カメラ番号を設定しバインディング情報を切り替える
		/// </summary>
		private void SetCameraNo(int cameraNo)
		{
			m_cameraNo = cameraNo;

			#region バインディング情報クリア

			// Bindings to the previous camera are removed first so that the button stops following
			// it; for a negative number nothing is rebound.
			if (BindingOperations.IsDataBound(btnFlareOff, FrameworkElement.StyleProperty))
			{ BindingOperations.ClearBinding(btnFlareOff, FrameworkElement.StyleProperty); }

			if (BindingOperations.IsDataBound(btnFlareOff, UIElement.IsEnabledProperty))
			{ BindingOperations.ClearBinding(btnFlareOff, UIElement.IsEnabledProperty); }

			#endregion

			#region 新規バインディング情報の設定

			// A negative number means no camera; otherwise it indexes CnaValueArray directly and
			// must be inside its bounds.
			if (m_cameraNo >= 0)
			{
				//--- FlareOnプロパティをStyleにバインド

				Binding style = new Binding("FlareOn");
				style.Source = m_cna.CnaValueArray[m_cameraNo];
				style.Mode = BindingMode.OneWay;
				style.Converter = new CnaBoolValueToBlueCustomButtonStyleConverter();
				style.ConverterParameter = false;	// Style用コンバータに指定
				BindingOperations.SetBinding(btnFlareOff, FrameworkElement.StyleProperty, style);

				//--- 次のプロパティをIsEnableにバインド

				MultiBinding iemb = new MultiBinding();
				System.Collections.ObjectModel.Collection<BindingBase> Bindings = iemb.Bindings;

				// Connectプロパティ
				Binding connect = new Binding("Connect");
				connect.Source = m_cna.CnaValueArray[m_cameraNo];
				connect.Mode = BindingMode.OneWay;
				Bindings.Add(connect);

				// CameraPowerプロパティ
				Binding power = new Binding("CameraPower");
				power.Source = m_cna.CnaValueArray[m_cameraNo];
				power.Mode = BindingMode.OneWay;
				Bindings.Add(power);

				// ReservePanelActiveプロパティ
				Binding reserve = new Binding("ReservePanelActive");
				reserve.Source = m_cna.CnaValueArray[m_cameraNo];
				reserve.Mode = BindingMode.OneWay;
				Bindings.Add(reserve);

				// Parallelプロパティ
				Binding parallel = new Binding("Parallel");
				parallel.Source = m_cna.CnaValueArray[m_cameraNo];
				parallel.Mode = BindingMode.OneWay;
				Bindings.Add(parallel);

				// ReserveIrisMbActiveプロパティ
				Binding reserveIrisMb = new Binding("ReserveIrisMbActive");
				reserveIrisMb.Source = m_cna.CnaValueArray[m_cameraNo];
				reserveIrisMb.Mode = BindingMode.OneWay;
				Bindings.Add(reserveIrisMb);

				// FlareOnプロパティ
				Binding flare = new Binding("FlareOn");
				flare.Source = m_cna.CnaValueArray[m_cameraNo];
				flare.Mode = BindingMode.OneWay;
				Bindings.Add(flare);

				// コンバータ設定
				iemb.Converter = new EnableMultiValueConverter();
				iemb.Mode = BindingMode.OneWay;

				// IsEnableプロパティにバインド
				BindingOperations.SetBinding(btnFlareOff, UIElement.IsEnabledProperty, iemb);
			}

			#endregion
		}

		#region FlareOFFボタン

		private void btnFlareOff_Click(object sender, RoutedEventArgs e)
		{
			// ButtonTrigger picks which of the two handlers sends, so one press sends once rather
			// than from both the mouse-down and the click.
			if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
			{
				SendFlare();
			}
		}

		private void btnFlareOff_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
			{
				SendFlare();
			}
		}

		/// <summary>
		/// フレア打ち消し送信
		/// </summary>
		private void SendFlare()
		{
			// AllOn
			if (m_cna.AllOn)
			{
				// In AllOn mode the command is an absolute toggle of the selected camera's current
				// FlareOn: a stored true sends false, and a stored false sends true. Nothing is
				// sent when no camera is selected or when the value is not marked valid.
				if ((m_cameraNo >= 0) && m_cna.CnaValueArray[m_cameraNo].FlareOn.m_valid)
				{
					// フレア打ち消し送信
					m_cna.SendFlareOnCom(true, CommandModifier.CM_ABS, !m_cna.CnaValueArray[m_cameraNo].FlareOn.m_value);
				}
			}

			// AllOn以外
			else
			{
				// 常にフレア打ち消し送信
				m_cna.SendFlareOnCom(false, CommandModifier.CM_REL, false);
			}
		}

		#endregion
	}
}
