/*
 * Shows and toggles the selected camera's vertical modulation saw switch with a single button
 * whose style and enabled state follow that camera's values in Cnalib. Initialize stores the
 * Cnalib and the MSU, creates a short one-shot timer, then binds MsuCameraNo to the MSU. Each
 * camera number change is parked in the timer's Tag and applied on the next tick, where
 * SetCameraNo swaps the button's bindings to the new camera's entry in CnaValueArray. The Click
 * and Press handlers both route to SendVModulationSaw, and App.ButtonTrigger decides which of them
 * actually sends.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Data;
using System.Windows.Threading;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.MsuConverter;
using Telririx.Common.MsuResources;
using Telririx.Msupc1;

namespace Telririx.Controls.MsuVModulationSawPanel
{
	/// <summary>
	/// Logica di interazione per MsuHeaderVModulationSawPanelControl.xaml
	/// </summary>
	public partial class MsuHeaderVModulationSawPanelControl : UserControl, ICommandPanel
	{
		private Cnalib m_cna;
		private int m_cameraNo = -1;
		private object m_msu;
		/// <summary>
		/// One-shot timer that applies camera changes after a 10 ms delay; its Tag carries the
		/// pending camera number.
		/// </summary>
		private DispatcherTimer m_cameraChangeTimer;

		/// <summary>
		/// Identifies the MsuCameraNo dependency property, the number of the camera the panel follows.
		/// </summary>
		public static readonly DependencyProperty CameraNoProperty = DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuHeaderVModulationSawPanelControl), new PropertyMetadata(-1, new PropertyChangedCallback(OnCameraNoChanged)));

		public MsuHeaderVModulationSawPanelControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Connects the panel to Cna and binds the camera number to the MSU.
		/// </summary>
		/// <param name="cna">Used to communicate with Cna.</param>
		public void Initialize(Cnalib cna, object msu)
		{
			m_cna = cna;
			m_msu = msu;

            // The timer must exist before the binding below is set, because setting it can raise
            // OnCameraNoChanged at once, and that callback starts this timer.
            m_cameraChangeTimer = new DispatcherTimer();
            m_cameraChangeTimer.Tick += CameraChangeTimer_Tick;
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

			Binding binding = new Binding("MsuCameraNo") { Source = m_msu, Mode = BindingMode.OneWay };
			BindingOperations.SetBinding(this, CameraNoProperty, binding);

			// Stays disabled until a camera number has been applied and the enable binding takes
			// over.
			btnVModSawOff.IsEnabled = false;
		}

		public Cnalib GetCna()
		{
			return m_cna;
		}

		public string GetPanelName()
		{
			return "V Modulation Saw";
		}

		public PanelId GetPanelId()
		{
			return PanelId.PI_V_MODULATION_SAW;
		}

		public int GetCameraNo()
		{
			return m_cameraNo;
		}

		private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{
			MsuHeaderVModulationSawPanelControl control = (MsuHeaderVModulationSawPanelControl)obj;
			int cameraNo = (int)obj.GetValue(CameraNoProperty);

            // Only the latest number is kept in Tag, so several changes before the tick result in
            // one SetCameraNo call with the last value.
            control.m_cameraChangeTimer.Tag = cameraNo;
            control.m_cameraChangeTimer.Start();
		}

        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            DispatcherTimer timer = sender as DispatcherTimer;
            // Stopping first makes each Start produce a single tick.
            timer.Stop();
            int cameraNo = (int)timer.Tag;

            SetCameraNo(cameraNo);
        }
		private void SetCameraNo(int cameraNo)
		{
			// Old bindings are cleared before rebinding, so the button never follows two cameras;
			// for a negative number it is left unbound.
			m_cameraNo = cameraNo;

			//unbind values
			if (BindingOperations.IsDataBound(btnVModSawOff, StyleProperty))
			{
				BindingOperations.ClearBinding(btnVModSawOff, StyleProperty);
			}
			if (BindingOperations.IsDataBound(btnVModSawOff, Button.IsEnabledProperty))
			{
				BindingOperations.ClearBinding(btnVModSawOff, Button.IsEnabledProperty);
			}

			if (m_cameraNo >= 0)
			{
				Binding bindingVModSaw = new Binding("VModSawOn");
				bindingVModSaw.Source = m_cna.CnaValueArray[m_cameraNo];
				bindingVModSaw.Mode = BindingMode.OneWay;
				// Maps the VModSawOn value to a button style, with false as the converter
				// parameter.
				bindingVModSaw.Converter = new CnaBoolValueToBlueCustomButtonStyleConverter();
				bindingVModSaw.ConverterParameter = false;
				BindingOperations.SetBinding(btnVModSawOff, StyleProperty, bindingVModSaw);

				// EnableMultiValueConverter gets the six values in the order they are added here
				// and recomputes the enabled state whenever any of them changes.
				MultiBinding multiBindingEnable = new MultiBinding();
				multiBindingEnable.Bindings.Add(new Binding("Connect") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
				multiBindingEnable.Bindings.Add(new Binding("CameraPower") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
				multiBindingEnable.Bindings.Add(new Binding("ReservePanelActive") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
				multiBindingEnable.Bindings.Add(new Binding("Parallel") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                multiBindingEnable.Bindings.Add(new Binding("ReserveIrisMbActive") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
				multiBindingEnable.Bindings.Add(new Binding("VModSawOn") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
				multiBindingEnable.Converter = new EnableMultiValueConverter();
				multiBindingEnable.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(btnVModSawOff, Button.IsEnabledProperty, multiBindingEnable);
			}
		}

		private void btnVModSawOff_Click(object sender, RoutedEventArgs e)
		{
			App app = (App)Application.Current;
			// Click and PreviewMouseLeftButtonDown both reach the command, but each handler checks
			// a different ButtonTrigger value, so one press sends at most once.
			if (app.ButtonTrigger == App.ButtonExecType.Click)
			{
				SendVModulationSaw();
			}
		}

		private void btnVModSawOff_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			App app = (App)Application.Current;
			if (app.ButtonTrigger == App.ButtonExecType.Down)
			{
				SendVModulationSaw();
			}
		}

		private void SendVModulationSaw()
		{
			// ha minden kűld, akkor a kijelőlt kamerára küldünk, egyébként vagy a forcedre, vagy az összesre.
			if (m_cna.AllOn)
			{
				// Sends nothing when no camera is selected or its VModSawOn reading is not valid;
				// otherwise sends the inverse of the current value as a SETPOINT, which toggles
				// the switch.
				if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].VModSawOn.m_valid)
				{		
					m_cna.SendVmodsawOnCom(true, CommandModifier.CM_ABS, !m_cna.CnaValueArray[m_cameraNo].VModSawOn.m_value, false);
				}
			}
			else
			{
				// This branch sends a MUTATE with false and does not check the selected camera.
				m_cna.SendVmodsawOnCom(false, CommandModifier.CM_REL, false, false);
			}
		}
	}
}
