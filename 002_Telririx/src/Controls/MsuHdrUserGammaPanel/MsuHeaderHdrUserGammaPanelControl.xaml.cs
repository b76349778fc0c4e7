/*
 * Drives the HDR user gamma on/off button for the selected camera. Initialize stores Cnalib and
 * the shared object, creates a 10 ms timer, binds MsuCameraNo and disables the button. Camera
 * changes reach SetCameraNo through the timer tick, which rebinds the button's style and enabled
 * state to that camera's entry in CnaValueArray. A press sends a command through Cnalib, and
 * App.ButtonTrigger decides whether Click or left-button-down sends it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Data;
using System.Windows.Threading;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.MsuResources;
using Telririx.Common.MsuConverter;
using Telririx.Msupc1;

namespace Telririx.Controls.MsuHdrUserGammaPanel
{
	public partial class MsuHeaderHdrUserGammaPanelControl : UserControl, ICommandPanel
	{
		private Cnalib m_cna;
		private object m_msu;
		private int m_cameraNo = -1;
		private DispatcherTimer m_cameraChangeTimer;

		public static readonly DependencyProperty CameraNoProperty =
			DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuHeaderHdrUserGammaPanelControl),
			new PropertyMetadata(-1, new PropertyChangedCallback(OnCameraNoChanged)));

		public MsuHeaderHdrUserGammaPanelControl()
		{
			InitializeComponent();
		}

		public void Initialize(Cnalib cna, object msu)
		{
			m_cna = cna;
			m_msu = msu;

			// Created before the binding below, because setting that binding can raise
			// OnCameraNoChanged, and that callback starts this timer.
			m_cameraChangeTimer = new DispatcherTimer();
			m_cameraChangeTimer.Tick += new EventHandler(CameraChangeTimer_Tick);
			m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

			//カメラ番号バインド用の共通カメラ番号と結合
			Binding cameraNoBinding = new Binding("MsuCameraNo");
			cameraNoBinding.Source = m_msu;
			cameraNoBinding.Mode = System.Windows.Data.BindingMode.OneWay;
			BindingOperations.SetBinding(this, CameraNoProperty, cameraNoBinding);

			//HDRユーザガンマ登録ONボタン
			this.btnHdrUserGamma.IsEnabled = false;
		}

		public Cnalib GetCna()
		{
			return m_cna;
		}

		public string GetPanelName()
		{
			return "HDR User Gamma";
		}

		public PanelId GetPanelId()
		{
			return PanelId.PI_HDR_USER_GAMMA;
		}

		public int GetCameraNo()
		{
			return m_cameraNo;
		}

		//カメラ番号が更新された時の処理
		private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{
			MsuHeaderHdrUserGammaPanelControl hdrUserGammaPanelControl = (MsuHeaderHdrUserGammaPanelControl)obj;
			int cameraNo = (int)obj.GetValue(CameraNoProperty);

			// Each change overwrites Tag, so the tick uses the number stored last.
			hdrUserGammaPanelControl.m_cameraChangeTimer.Tag = cameraNo;
			hdrUserGammaPanelControl.m_cameraChangeTimer.Start();
		}

		private void CameraChangeTimer_Tick(object sender, EventArgs e)
		{
			DispatcherTimer timer = sender as DispatcherTimer;
			// Stopped first so that each start yields a single SetCameraNo call.
			timer.Stop();

			int cameraNo = (int)timer.Tag;
			SetCameraNo(cameraNo);
		}

		private void SetCameraNo(int cameraNo)
		{
			this.m_cameraNo = cameraNo;

			// The old style and enabled bindings are removed first; for a negative camera the
			// button stays unbound.
			if (BindingOperations.IsDataBound(this.btnHdrUserGamma, CustomButton.StyleProperty))
			{
				BindingOperations.ClearBinding(this.btnHdrUserGamma, CustomButton.StyleProperty);
			}
			if (BindingOperations.IsDataBound(this.btnHdrUserGamma, CustomButton.IsEnabledProperty))
			{
				BindingOperations.ClearBinding(this.btnHdrUserGamma, CustomButton.IsEnabledProperty);
			}

			// Only the lower bound is checked, so m_cameraNo must also be a valid index into
			// CnaValueArray.
			if (this.m_cameraNo >= 0)
			{
				//HDRユーザガンマ登録ON
				Binding blackGammaMarkBinding = new Binding("HdrUserGammaOn");
				blackGammaMarkBinding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
				blackGammaMarkBinding.Mode = BindingMode.OneWay;
				// The style follows HdrUserGammaOn through the converter, so the button's look
				// tracks the camera's state without any code here.
				blackGammaMarkBinding.Converter = new CnaBoolValueToBlueCustomButtonStyleConverter();
				BindingOperations.SetBinding(this.btnHdrUserGamma, CustomButton.StyleProperty, blackGammaMarkBinding);

				// Enable conditions are the five shared ones plus HdrUserGammaOn, in the order
				// EnableMultiValueConverter receives them.
				MultiBinding multiBinding = new MultiBinding();
				var bindingCollection = multiBinding.Bindings;

				// 接続状態
				bindingCollection.Add(new Binding("Connect")
				{
					Source = this.m_cna.CnaValueArray[this.m_cameraNo],
					Mode = BindingMode.OneWay
				});
				// CAM電源
				bindingCollection.Add(new Binding("CameraPower")
				{
					Source = this.m_cna.CnaValueArray[this.m_cameraNo],
					Mode = BindingMode.OneWay
				});


				// Reserveパネルアクティブ
				bindingCollection.Add(new Binding("ReservePanelActive")
				{
					Source = this.m_cna.CnaValueArray[this.m_cameraNo],
					Mode = BindingMode.OneWay
				});

				// 並行マスタースレーブ設定
				bindingCollection.Add(new Binding("Parallel")
				{
					Source = this.m_cna.CnaValueArray[this.m_cameraNo],
					Mode = BindingMode.OneWay
				});

				// Reserve:IRIS/MB表示
				bindingCollection.Add(new Binding("ReserveIrisMbActive")
				{
					Source = this.m_cna.CnaValueArray[this.m_cameraNo],
					Mode = BindingMode.OneWay
				});

				// HDRユーザガンマON
				bindingCollection.Add(new Binding("HdrUserGammaOn")
				{
					Source = this.m_cna.CnaValueArray[this.m_cameraNo],
					Mode = BindingMode.OneWay
				});

				multiBinding.Converter = new EnableMultiValueConverter();
                multiBinding.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(this.btnHdrUserGamma, CustomButton.IsEnabledProperty, multiBinding);
			}
		}

		private void btnHdrUserGamma_Click(object sender, RoutedEventArgs e)
		{
			// Click and PreviewMouseLeftButtonDown each send only under their own ButtonTrigger
			// value, so one press sends once; any other trigger value sends nothing.
			if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
			{
				this.SendHdrUserGamma();
			}
		}

		private void btnHdrUserGamma_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
			{
				this.SendHdrUserGamma();
			}
		}

		//HDRユーザガンマON
		private void SendHdrUserGamma()
		{
			// With AllOn, the command carries the negation of this camera's last known
			// HdrUserGammaOn; for example, a valid true sends false. Nothing is sent if no camera
			// is selected or that value is not valid.
			if(m_cna.AllOn)
			{
				if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].HdrUserGammaOn.m_valid)
				{
					m_cna.SendHdrUserGammaOnCom(true, CommandModifier.CM_ABS,
						!m_cna.CnaValueArray[m_cameraNo].HdrUserGammaOn.m_value, false);
				}
			}
			else
			{
				// Without AllOn, a CM_REL command inverts the selected camera's switch, whatever
				// its last known value.
				m_cna.SendHdrUserGammaOnCom(false, CommandModifier.CM_REL, false, false);
			}
		}
	}
}
