/*
 * Shows and adjusts the selected camera's vertical modulation saw levels for red, green, blue and
 * master through four analog items. Each item's text and Enable state are bound to that camera's
 * entry in Cnalib.CnaValueArray. The same deferred camera-change path as the header panel is used:
 * MsuCameraNo is bound to the MSU, the timer carries the new number in its Tag, and SetCameraNo
 * rebuilds every binding. Relative, absolute and clear requests from each item become MUTATE,
 * SETPOINT and RESET commands. ClearPanel asks for confirmation and then resets all four channels
 * in turn.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.MsuConverter;
using Telririx.CommonControls;

namespace Telririx.Controls.MsuVModulationSawPanel
{
	/// <summary>
	/// Logica di interazione per MsuVModulationSawPanelControl.xaml
	/// </summary>
	public partial class MsuVModulationSawPanelControl : UserControl, ICommandPanel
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
		public static readonly DependencyProperty CameraNoProperty = DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuVModulationSawPanelControl), new PropertyMetadata(-1, new PropertyChangedCallback(OnCameraNoChanged)));

		public MsuVModulationSawPanelControl()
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

            // Created before the MsuCameraNo binding, because setting that binding can call
            // OnCameraNoChanged, which starts this timer.
            m_cameraChangeTimer = new DispatcherTimer();
            m_cameraChangeTimer.Tick += CameraChangeTimer_Tick;
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

			Binding binding = new Binding("MsuCameraNo") { Source = m_msu, Mode = BindingMode.OneWay };
			BindingOperations.SetBinding(this, CameraNoProperty, binding);

			// All four items stay disabled until the first camera number is applied and their
			// Enable bindings are set.
			Red.Enable = false;
			Green.Enable = false;
			Blue.Enable = false;
			Master.Enable = false;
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
			MsuVModulationSawPanelControl control = (MsuVModulationSawPanelControl)obj;
			int cameraNo = (int)obj.GetValue(CameraNoProperty);

            // Overwriting Tag keeps only the newest number, so rapid changes collapse into one
            // SetCameraNo call with the last value.
            control.m_cameraChangeTimer.Tag = cameraNo;
            control.m_cameraChangeTimer.Start();
		}

        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            DispatcherTimer timer = sender as DispatcherTimer;
            // Stopping here makes the timer fire once per Start.
            timer.Stop();
            int cameraNo = (int)timer.Tag;

            SetCameraNo(cameraNo);
        }

		private void SetCameraNo(int cameraNo)
		{
			// Every text and Enable binding is cleared first so no item keeps following the
			// previous camera; a negative number leaves all items unbound.
			m_cameraNo = cameraNo;

			//unbind values
			if (BindingOperations.IsDataBound(Red.TextBoxControl, TextBox.TextProperty))
			{
				BindingOperations.ClearBinding(Red.TextBoxControl, TextBox.TextProperty);
			}
			if (BindingOperations.IsDataBound(Red, MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
			{
				BindingOperations.ClearBinding(Red, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
			}

			if (BindingOperations.IsDataBound(Green.TextBoxControl, TextBox.TextProperty))
			{
				BindingOperations.ClearBinding(Green.TextBoxControl, TextBox.TextProperty);
			}
			if (BindingOperations.IsDataBound(Green, MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
			{
				BindingOperations.ClearBinding(Green, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
			}

			if (BindingOperations.IsDataBound(Blue.TextBoxControl, TextBox.TextProperty))
			{
				BindingOperations.ClearBinding(Blue.TextBoxControl, TextBox.TextProperty);
			}
			if (BindingOperations.IsDataBound(Blue, MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
			{
				BindingOperations.ClearBinding(Blue, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
			}

			if (BindingOperations.IsDataBound(Master.TextBoxControl, TextBox.TextProperty))
			{
				BindingOperations.ClearBinding(Master.TextBoxControl, TextBox.TextProperty);
			}
			if (BindingOperations.IsDataBound(Master, MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
			{
				BindingOperations.ClearBinding(Master, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
			}

			if (m_cameraNo >= 0)
			{
				Binding bindingR = new Binding("VModSawR");
				bindingR.Source = m_cna.CnaValueArray[m_cameraNo];
				bindingR.Mode = BindingMode.OneWay;
				// ShortToNormalPaintDataConverter turns the camera's stored value into the text
				// shown in the item.
				bindingR.Converter = new ShortToNormalPaintDataConverter();
				BindingOperations.SetBinding(Red.TextBoxControl, TextBox.TextProperty, bindingR);

				MultiBinding multiBindingREnable = new MultiBinding();
				// The Enable state combines the five shared camera state values with this
				// channel's own value, in the order AddBindingCollection adds them.
				AddBindingCollection(multiBindingREnable.Bindings, "VModSawR");
				multiBindingREnable.Converter = new EnableMultiValueConverter();
				multiBindingREnable.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(Red, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, multiBindingREnable);

				Binding bindingG = new Binding("VModSawG");
				bindingG.Source = m_cna.CnaValueArray[m_cameraNo];
				bindingG.Mode = BindingMode.OneWay;
				bindingG.Converter = new ShortToNormalPaintDataConverter();
				BindingOperations.SetBinding(Green.TextBoxControl, TextBox.TextProperty, bindingG);

				MultiBinding multiBindingGEnable = new MultiBinding();
				AddBindingCollection(multiBindingGEnable.Bindings, "VModSawG");
				multiBindingGEnable.Converter = new EnableMultiValueConverter();
				multiBindingGEnable.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(Green, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, multiBindingGEnable);

				Binding bindingB = new Binding("VModSawB");
				bindingB.Source = m_cna.CnaValueArray[m_cameraNo];
				bindingB.Mode = BindingMode.OneWay;
				bindingB.Converter = new ShortToNormalPaintDataConverter();
				BindingOperations.SetBinding(Blue.TextBoxControl, TextBox.TextProperty, bindingB);

				MultiBinding multiBindingBEnable = new MultiBinding();
				AddBindingCollection(multiBindingBEnable.Bindings, "VModSawB");
				multiBindingBEnable.Converter = new EnableMultiValueConverter();
				multiBindingBEnable.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(Blue, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, multiBindingBEnable);

				Binding bindingMaster = new Binding("VModSawMaster");
				bindingMaster.Source = m_cna.CnaValueArray[m_cameraNo];
				bindingMaster.Mode = BindingMode.OneWay;
				bindingMaster.Converter = new ShortToNormalPaintDataConverter();
				BindingOperations.SetBinding(Master.TextBoxControl, TextBox.TextProperty, bindingMaster);

				MultiBinding multiBindingMasterEnable = new MultiBinding();
				AddBindingCollection(multiBindingMasterEnable.Bindings, "VModSawMaster");
				multiBindingMasterEnable.Converter = new EnableMultiValueConverter();
				multiBindingMasterEnable.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(Master, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, multiBindingMasterEnable);
			}
		}

		/// <summary>
		/// Builds the source list for an Enable multi-binding: Connect, CameraPower,
		/// ReservePanelActive, Parallel and ReserveIrisMbActive, then the named channel value. The
		/// converter receives the values in this order, which is the same order the header panel
		/// uses with VModSawOn in sixth place. It adds nothing when no camera is selected, and it
		/// skips the channel value when the name is null or empty.
		/// </summary>
		private void AddBindingCollection(System.Collections.ObjectModel.Collection<BindingBase> bindings, string propertyName)
		{
			if (m_cameraNo >= 0)
			{
				bindings.Add(new Binding("Connect") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
				bindings.Add(new Binding("CameraPower") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
				bindings.Add(new Binding("ReservePanelActive") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
				bindings.Add(new Binding("Parallel") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                bindings.Add(new Binding("ReserveIrisMbActive") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
				if (!string.IsNullOrEmpty(propertyName))
				{
					bindings.Add(new Binding(propertyName) { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
				}
			}
		}

		/// <summary>
		/// Each channel has three handlers: ChangeRel sends MUTATE with the step value, ChangeAbs
		/// sends SETPOINT with the new value, and Clear sends RESET with 0. The AllOn flag is
		/// passed through unchanged, so Cnalib decides which cameras receive the command.
		/// </summary>
		private void Red_ChangeRel(short value)
		{
            m_cna.SendVmodsawRCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
		}

		private void Red_ChangeAbs(short value)
		{
            m_cna.SendVmodsawRCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
		}

		private void Red_Clear()
		{
            m_cna.SendVmodsawRCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
		}

		private void Green_ChangeRel(short value)
		{
            m_cna.SendVmodsawGCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
		}

		private void Green_ChangeAbs(short value)
		{
            m_cna.SendVmodsawGCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
		}

		private void Green_Clear()
		{
            m_cna.SendVmodsawGCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
		}

		private void Blue_ChangeRel(short value)
		{
            m_cna.SendVmodsawBCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
		}

		private void Blue_ChangeAbs(short value)
		{
            m_cna.SendVmodsawBCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
		}

		private void Blue_Clear()
		{
            m_cna.SendVmodsawBCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
		}

		private void Master_ChangeRel(short value)
		{
            m_cna.SendVmodsawMasterCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
		}

		private void Master_ChangeAbs(short value)
		{
			m_cna.SendVmodsawMasterCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
		}

		private void Master_Clear()
		{
			m_cna.SendVmodsawMasterCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
		}

		private void ClearPanel()
		{
			// Both strings are looked up from application resources; FindResource throws if a key
			// is missing.
			string caption = (string)Application.Current.FindResource("AllClearCaption");
			if (MessageBoxBlackWindow.Show((string)Application.Current.FindResource("AnalogClearPanelInquireMessage"), caption, MessageBoxButton.OKCancel) == MessageBoxResult.OK)
			{
				// Channels are reset in the order red, green, blue, master, with an 18 ms pause
				// between commands. The pauses run on the UI thread and block it for about 54 ms
				// in total.
				Red_Clear();
				Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
				Green_Clear();
				Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
				Blue_Clear();
				Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
				Master_Clear();
			}
		}
	}
}
