/*
 * Shows and drives the mode toggles of one camera, chosen by the MsuCameraNo value of the source
 * object. Initialize stores the Cnalib and that source, creates a one-shot timer and binds
 * MsuCameraNo to a dependency property. Each change of that property passes through the timer to
 * SetCameraNo, which removes the bindings of the six buttons and the label. For a number of zero
 * or more, it then binds their style, enabled state and foreground to that camera's entry in
 * CnaValueArray. A button sends its command on click or on left mouse down, as the application's
 * ButtonTrigger selects, and the command asks for the opposite of the cached value.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.MsuConverter;
using Telririx.Common.MsuResources;
using Telririx.Msupc1;

namespace Telririx.Controls.MsuModePanel
{
	/// <summary>
	/// MsuModePanelControl.xaml の相互作用ロジック
	/// </summary>
	public partial class MsuModePanelControl : UserControl, ICommandPanel
	{
		/// <summary>
		/// Registered under the name MsuCameraNo with default -1, so until the binding supplies a
		/// value no camera counts as selected; every change of the value runs OnCameraNoChanged.
		/// </summary>
		public static readonly DependencyProperty CameraNoProperty =
			DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuModePanelControl),
										new PropertyMetadata(-1, new PropertyChangedCallback(OnCameraNoChanged)));

		/// <summary>
		/// Holds the per-camera values and sends every command; SetCameraNo, AddBindingCollection
		/// and all send methods read it, so Initialize must run before any of them.
		/// </summary>
		private Cnalib m_cna;
		/// <summary>
		/// Used only as the source of the MsuCameraNo binding.
		/// </summary>
		private object m_msu;

		/// <summary>
		/// One-shot timer whose Tag carries the latest camera number from the property callback to
		/// SetCameraNo.
		/// </summary>
		private DispatcherTimer m_cameraChangeTimer;

		/// <summary>
		/// Camera number the bindings and send methods use; a negative value leaves the buttons
		/// unbound and makes the absolute sends do nothing.
		/// </summary>
		private int m_cameraNo = -1;

		public MsuModePanelControl()
		{
			InitializeComponent();
		}

		public void Initialize(Cnalib cna, object msu)
		{
			m_cna = cna;
			m_msu = msu;

			// The timer is created before the binding is set, because setting the binding can
			// raise OnCameraNoChanged at once, and that callback starts the timer.
			m_cameraChangeTimer = new System.Windows.Threading.DispatcherTimer();
			m_cameraChangeTimer.Tick += new EventHandler(CameraChangeTimer_Tick);
			// With a 10 ms interval, the tick comes after the current dispatcher work, so
			// SetCameraNo runs outside the property change callback.
			m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

			Binding binding = new Binding("MsuCameraNo")
			{
				Source = m_msu,
				Mode = BindingMode.OneWay
			};
			// OneWay, because the panel only reads the camera number and never writes it back to
			// the source.
			BindingOperations.SetBinding(this, CameraNoProperty, binding);

			// グレーアウト
			buttonCameraPower.IsEnabled = false;
			// These stay disabled until SetCameraNo binds IsEnabled for a camera number of zero or
			// more.
			buttonVFPower.IsEnabled = false;
			buttonTest1.IsEnabled = false;
			buttonTest2.IsEnabled = false;
			buttonBars.IsEnabled = false;
			buttonClose.IsEnabled = false;
		}

		public Cnalib GetCna()
		{
			return m_cna;
		}

		public string GetPanelName()
		{
			// Fixed name and id by which the panel identifies itself through ICommandPanel.
			return "Mode";
		}

		public PanelId GetPanelId()
		{
			return PanelId.PI_MODE;
		}

		public int GetCameraNo()
		{
			// Returns the number that SetCameraNo applied, which follows the bound property only
			// after the timer has ticked.
			return m_cameraNo;
		}

		// プロパティが変更された
		private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{
			MsuModePanelControl control = obj as MsuModePanelControl;

			int cameraNo = (int)obj.GetValue(CameraNoProperty);

			// 値取得を遅らせるためにDispatcherTimer使用
			control.m_cameraChangeTimer.Tag = cameraNo;
			control.m_cameraChangeTimer.Start();
		}

		private void CameraChangeTimer_Tick(object sender, EventArgs e)
		{
			DispatcherTimer timer = sender as DispatcherTimer;

			// Stopped first so that the timer fires once per change rather than every 10 ms.
			timer.Stop();

			int cameraNo = (int)timer.Tag;
			SetCameraNo(cameraNo);
		}

		// カメラ番号を設定
		private void SetCameraNo(int cameraNo)
		{
			// Stored before the bindings are built, because AddBindingCollection reads m_cameraNo
			// and does not take it as a parameter.
			m_cameraNo = cameraNo;

			// Every binding of the previous camera is removed before new ones are set, so no
			// control keeps following the old camera's values; with a negative number the controls
			// are left unbound.
			if (BindingOperations.IsDataBound(buttonCameraPower, CustomButton.StyleProperty))
			{
				BindingOperations.ClearBinding(buttonCameraPower, CustomButton.StyleProperty);
			}

			if (BindingOperations.IsDataBound(buttonCameraPower, CustomButton.IsEnabledProperty))
			{
				BindingOperations.ClearBinding(buttonCameraPower, CustomButton.IsEnabledProperty);
			}

			if (BindingOperations.IsDataBound(lblCamPw, CustomButton.ForegroundProperty))
			{
				BindingOperations.ClearBinding(lblCamPw, CustomButton.ForegroundProperty);
			}

			if (BindingOperations.IsDataBound(buttonVFPower, CustomButton.StyleProperty))
			{
				BindingOperations.ClearBinding(buttonVFPower, CustomButton.StyleProperty);
			}

			if (BindingOperations.IsDataBound(buttonVFPower, CustomButton.IsEnabledProperty))
			{
				BindingOperations.ClearBinding(buttonVFPower, CustomButton.IsEnabledProperty);
			}

			if (BindingOperations.IsDataBound(buttonTest1, CustomButton.StyleProperty))
			{
				BindingOperations.ClearBinding(buttonTest1, CustomButton.StyleProperty);
			}

			if (BindingOperations.IsDataBound(buttonTest1, CustomButton.IsEnabledProperty))
			{
				BindingOperations.ClearBinding(buttonTest1, CustomButton.IsEnabledProperty);
			}

			if (BindingOperations.IsDataBound(buttonTest2, CustomButton.StyleProperty))
			{
				BindingOperations.ClearBinding(buttonTest2, CustomButton.StyleProperty);
			}

			if (BindingOperations.IsDataBound(buttonTest2, CustomButton.IsEnabledProperty))
			{
				BindingOperations.ClearBinding(buttonTest2, CustomButton.IsEnabledProperty);
			}

			if (BindingOperations.IsDataBound(buttonBars, CustomButton.StyleProperty))
			{
				BindingOperations.ClearBinding(buttonBars, CustomButton.StyleProperty);
			}

			if (BindingOperations.IsDataBound(buttonBars, CustomButton.IsEnabledProperty))
			{
				BindingOperations.ClearBinding(buttonBars, CustomButton.IsEnabledProperty);
			}

			if (BindingOperations.IsDataBound(buttonClose, CustomButton.StyleProperty))
			{
				BindingOperations.ClearBinding(buttonClose, CustomButton.StyleProperty);
			}

			if (BindingOperations.IsDataBound(buttonClose, CustomButton.IsEnabledProperty))
			{
				BindingOperations.ClearBinding(buttonClose, CustomButton.IsEnabledProperty);
			}

			// Only numbers of zero or more are used as an index into CnaValueArray.
			if (m_cameraNo >= 0)
			{
				// The camera power button's style follows OriginCameraPower through a power-status
				// converter, while its enabled state comes from the multi-binding below.
				Binding binding1 = new Binding("OriginCameraPower")
				{
					Source = m_cna.CnaValueArray[m_cameraNo],
					Mode = BindingMode.OneWay,
					Converter = new CnaCameraPowerStatusValueToCustomButtonStyleConverter()
				};
				BindingOperations.SetBinding(buttonCameraPower, CustomButton.StyleProperty, binding1);

				// EnableMultiValueConverter receives six values: Connect, CameraPower,
				// ReservePanelActive, Parallel, ReserveIrisMbActive and the button's own property.
				// A change to any of them recomputes the enabled state.
				MultiBinding mb1 = new MultiBinding();
				Collection<BindingBase> bindings1 = mb1.Bindings;
				AddBindingCollection(bindings1, "OriginCameraPower");
				mb1.Converter = new EnableMultiValueConverter();
				mb1.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(buttonCameraPower, CustomButton.IsEnabledProperty, mb1);

				Binding binding2 = new Binding("OriginCameraPower")
				{
					Source = m_cna.CnaValueArray[m_cameraNo],
					Mode = BindingMode.OneWay,
					Converter = new CnaCameraPowerStatusValueToPowerUpBrushConverter()
				};
				// The label's colour follows the same OriginCameraPower value as the camera power
				// button, through a power-up brush converter.
				BindingOperations.SetBinding(lblCamPw, CustomButton.ForegroundProperty, binding2);

				// VF power uses a green style, while Test1, Test2, Bars and Close use a blue one;
				// each reads its own boolean property.
				Binding binding3 = new Binding("ModeVfpwOn")
				{
					Source = m_cna.CnaValueArray[m_cameraNo],
					Mode = BindingMode.OneWay,
					Converter = new CnaBoolValueToGreenCustomButtonStyleConverter()
				};
				BindingOperations.SetBinding(buttonVFPower, CustomButton.StyleProperty, binding3);

				MultiBinding mb2 = new MultiBinding();
				Collection<BindingBase> bindings2 = mb2.Bindings;
				AddBindingCollection(bindings2, "ModeVfpwOn");
				mb2.Converter = new EnableMultiValueConverter();
				mb2.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(buttonVFPower, CustomButton.IsEnabledProperty, mb2);

				Binding binding4 = new Binding("ModeTest1On")
				{
					Source = m_cna.CnaValueArray[m_cameraNo],
					Mode = BindingMode.OneWay,
					Converter = new CnaBoolValueToBlueCustomButtonStyleConverter()
				};
				BindingOperations.SetBinding(buttonTest1, CustomButton.StyleProperty, binding4);

				MultiBinding mb3 = new MultiBinding();
				Collection<BindingBase> bindings3 = mb3.Bindings;
				AddBindingCollection(bindings3, "ModeTest1On");
				mb3.Converter = new EnableMultiValueConverter();
				mb3.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(buttonTest1, CustomButton.IsEnabledProperty, mb3);

				Binding binding5 = new Binding("ModeTest2On")
				{
					Source = m_cna.CnaValueArray[m_cameraNo],
					Mode = BindingMode.OneWay,
					Converter = new CnaBoolValueToBlueCustomButtonStyleConverter()
				};
				BindingOperations.SetBinding(buttonTest2, CustomButton.StyleProperty, binding5);

				MultiBinding mb4 = new MultiBinding();
				Collection<BindingBase> bindings4 = mb4.Bindings;
				AddBindingCollection(bindings4, "ModeTest2On");
				mb4.Converter = new EnableMultiValueConverter();
				mb4.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(buttonTest2, CustomButton.IsEnabledProperty, mb4);

				Binding binding6 = new Binding("ModeBarsOn")
				{
					Source = m_cna.CnaValueArray[m_cameraNo],
					Mode = BindingMode.OneWay,
					Converter = new CnaBoolValueToBlueCustomButtonStyleConverter()
				};
				BindingOperations.SetBinding(buttonBars, CustomButton.StyleProperty, binding6);

				MultiBinding mb5 = new MultiBinding();
				Collection<BindingBase> bindings5 = mb5.Bindings;
				AddBindingCollection(bindings5, "ModeBarsOn");
				mb5.Converter = new EnableMultiValueConverter();
				mb5.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(buttonBars, CustomButton.IsEnabledProperty, mb5);

				Binding binding7 = new Binding("ModeCloseOn")
				{
					Source = m_cna.CnaValueArray[m_cameraNo],
					Mode = BindingMode.OneWay,
					Converter = new CnaBoolValueToBlueCustomButtonStyleConverter()
				};
				BindingOperations.SetBinding(buttonClose, CustomButton.StyleProperty, binding7);

				MultiBinding mb6 = new MultiBinding();
				Collection<BindingBase> bindings6 = mb6.Bindings;
				AddBindingCollection(bindings6, "ModeCloseOn");
				mb6.Converter = new EnableMultiValueConverter();
				mb6.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(buttonClose, CustomButton.IsEnabledProperty, mb6);
			}
		}

		// MultiBinding用のbindings登録
		private void AddBindingCollection(Collection<BindingBase> bindings, string propertyName)
		{
			// For a negative camera number nothing is added. Bindings are appended in a fixed
			// order, and a MultiBinding passes its values to the converter in that order, so
			// reordering them changes which value the converter sees at each position.
			if (m_cameraNo >= 0)
			{
				Binding binding1 = new Binding("Connect")
				{
					Source = m_cna.CnaValueArray[m_cameraNo],
					Mode = BindingMode.OneWay
				};
				bindings.Add(binding1);

				Binding binding2 = new Binding("CameraPower")
				{
					Source = m_cna.CnaValueArray[m_cameraNo],
					Mode = BindingMode.OneWay
				};
				bindings.Add(binding2);

				Binding binding3 = new Binding("ReservePanelActive")
				{
					Source = m_cna.CnaValueArray[m_cameraNo],
					Mode = BindingMode.OneWay
				};
				bindings.Add(binding3);

				Binding binding4 = new Binding("Parallel")
				{
					Source = m_cna.CnaValueArray[m_cameraNo],
					Mode = BindingMode.OneWay
				};
				bindings.Add(binding4);

				Binding binding5 = new Binding("ReserveIrisMbActive")
				{
					Source = m_cna.CnaValueArray[m_cameraNo],
					Mode = BindingMode.OneWay
				};
				bindings.Add(binding5);

				// The button's own property goes last; for a null or empty name it is skipped, and
				// the converter then gets five values instead of six.
				if (!String.IsNullOrEmpty(propertyName))
				{
					Binding binding6 = new Binding(propertyName)
					{
						Source = m_cna.CnaValueArray[m_cameraNo],
						Mode = BindingMode.OneWay
					};
					bindings.Add(binding6);
				}
			}
		}

		/// <summary>
		/// Both this handler and the mouse-down handler call SendCameraPower; ButtonTrigger lets
		/// only one of them act, so one press sends once.
		/// </summary>
		private void buttonCameraPower_Click(object sender, RoutedEventArgs e)
		{
			// コントロールがクリックできればいいので、ViewModel側での判定不要
			if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
			{
				SendCameraPower();
			}
		}

		private void buttonCameraPower_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			// コントロールがクリックできればいいので、ViewModel側での判定不要
			if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
			{
				SendCameraPower();
			}
		}

		private void SendCameraPower()
		{
			// With AllOn true, an absolute command is sent for the selected camera; otherwise the
			// command goes out with false and CM_NULL, and no camera state is read.
			if (m_cna.AllOn)
			{
				// Nothing is sent when no camera is selected or the cached power value is not
				// valid.
				if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].CameraPower.m_valid)
				{
					// Power on is requested unless the camera reports PowerOn: PowerOn gives false
					// and so turns it off, and any other status gives true.
					var powerStatus = (m_cna.CnaValueArray[m_cameraNo].CameraPower.m_value == CameraPowerStatus.CAMPW_ON) ? false : true;

					m_cna.SendModeCampwOnCom(true, CommandModifier.CM_ABS, powerStatus, false);
				}
			}
			else
			{
				m_cna.SendModeCampwOnCom(false, CommandModifier.CM_REL, false, false);
			}
		}

		private void buttonVFPower_Click(object sender, RoutedEventArgs e)
		{
			if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
			{
				SendVFPower();
			}
		}

		private void buttonVFPower_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
			{
				SendVFPower();
			}
		}

		private void SendVFPower()
		{
			if (m_cna.AllOn)
			{
				// Same pattern as SendCameraPower: the send is skipped without a camera or without
				// a valid cached value.
				if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].ModeVfpwOn.m_valid)
				{
					// Sends the inverse of the cached ModeVfpwOn, so a button showing on sends
					// off; the result depends on how current the cached value is.
					m_cna.SendModeVfpwOnCom(true, CommandModifier.CM_ABS, !m_cna.CnaValueArray[m_cameraNo].ModeVfpwOn.m_value, false);
				}
			}
			else
			{
				m_cna.SendModeVfpwOnCom(false, CommandModifier.CM_REL, false, false);
			}
		}

		private void buttonTest1_Click(object sender, RoutedEventArgs e)
		{
			if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
			{
				SendTest1();
			}
		}

		private void buttonTest1_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
			{
				SendTest1();
			}
		}

		private void SendTest1()
		{
			if (m_cna.AllOn)
			{
				if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].ModeTest1On.m_valid)
				{
					// Inverts the cached ModeTest1On, in the same way as the VF power toggle.
					m_cna.SendModeTest1OnCom(true, CommandModifier.CM_ABS, !m_cna.CnaValueArray[m_cameraNo].ModeTest1On.m_value, false);
				}
			}
			else
			{
				m_cna.SendModeTest1OnCom(false, CommandModifier.CM_REL, false, false);
			}
		}

		private void buttonTest2_Click(object sender, RoutedEventArgs e)
		{
			if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
			{
				SendTest2();
			}
		}

		private void buttonTest2_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
			{
				SendTest2();
			}
		}

		private void SendTest2()
		{
			if (m_cna.AllOn)
			{
				if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].ModeTest2On.m_valid)
				{
					// Inverts the cached ModeTest2On; the AllOn and validity checks are the same
					// as for Test1.
					m_cna.SendModeTest2OnCom(true, CommandModifier.CM_ABS, !m_cna.CnaValueArray[m_cameraNo].ModeTest2On.m_value, false);
				}
			}
			else
			{
				m_cna.SendModeTest2OnCom(false, CommandModifier.CM_REL, false, false);
			}
		}

		private void buttonBars_Click(object sender, RoutedEventArgs e)
		{
			if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
			{
				SendBars();
			}
		}

		private void buttonBars_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
			{
				SendBars();
			}
		}

		private void SendBars()
		{
			if (m_cna.AllOn)
			{
				if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].ModeBarsOn.m_valid)
				{
					// Inverts the cached ModeBarsOn; with AllOn false, the branch below sends
					// without looking at the camera number.
					m_cna.SendModeBarsOnCom(true, CommandModifier.CM_ABS, !m_cna.CnaValueArray[m_cameraNo].ModeBarsOn.m_value, false);
				}
			}
			else
			{
				m_cna.SendModeBarsOnCom(false, CommandModifier.CM_REL, false, false);
			}
		}

		private void buttonClose_Click(object sender, RoutedEventArgs e)
		{
			if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
			{
				SendClose();
			}
		}

		private void buttonClose_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
			{
				SendClose();
			}
		}

		private void SendClose()
		{
			if (m_cna.AllOn)
			{
				if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].ModeCloseOn.m_valid)
				{
					// Inverts the cached ModeCloseOn; every send method follows this same shape,
					// so a change to one usually belongs in all six.
					m_cna.SendModeCloseOnCom(true, CommandModifier.CM_ABS, !m_cna.CnaValueArray[m_cameraNo].ModeCloseOn.m_value, false);
				}
			}
			else
			{
				m_cna.SendModeCloseOnCom(false, CommandModifier.CM_REL, false, false);
			}
		}
	}
}
