/*
 * Shows and adjusts the white balance of whichever camera number the owning window publishes, by
 * binding buttons, a status label and five analog items to that camera's entry in the value array.
 * Initialize must run first: it stores the value source and the owner, creates the rebind timer
 * and binds MsuCameraNo. Each camera change goes through the timer into SetCameraNo, which drops
 * every old binding and builds new ones for the new camera's values. Operator actions flow the
 * other way, from button and analog-item events into Send calls on the shared value source, with
 * AllOn choosing whether one camera or all are targeted.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Telririx.Common.CnaClassLibrary;
using System.Collections.ObjectModel;
using System.Threading;
using Telririx.Msupc1;

namespace Telririx.Controls.MsuWhitePanel
{
	/// <summary>
	/// MsuWhitePanelControl.xaml の相互作用ロジック
	/// </summary>
	public partial class MsuWhitePanelControl : System.Windows.Controls.UserControl, Telririx.Common.CommandPanelIF.ICommandPanel
	{
		/// <summary>
		/// Shared value source: CnaValueArray, indexed by camera number, feeds every binding, and
		/// its Send methods carry every command this panel issues.
		/// </summary>
		private Cnalib m_cna;
		/// <summary>
		/// Provides the MsuCameraNo binding source and is cast to Window to own the auto setup
		/// dialog, so it must be a Window for that path to work.
		/// </summary>
		private object m_msu;
		/// <summary>
		/// The camera the current bindings point at; -1 means none, and every binding and
		/// camera-dependent send is guarded by 0 &lt;= m_cameraNo.
		/// </summary>
		private int m_cameraNo = -1;
        /// <summary>
        /// Defers rebinding after a camera number change; the pending number travels in its Tag.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer m_cameraChangeTimer;

		/// <summary>
		/// Registered under the name "MsuCameraNo" with default -1, so the callback fires only once
		/// the bound value differs from -1 or changes later.
		/// </summary>
		public static readonly System.Windows.DependencyProperty CameraNoProperty =
			System.Windows.DependencyProperty.Register("MsuCameraNo",
				 typeof(int),
				 typeof(MsuWhitePanelControl),
				 new System.Windows.PropertyMetadata(-1, new System.Windows.PropertyChangedCallback(OnCameraNoChanged)));

		/// <summary>
		/// Only loads the XAML; the panel stays inert until Initialize supplies the value source
		/// and the owner.
		/// </summary>
		public MsuWhitePanelControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Called once before use; the timer is created before the binding is set because a bound
		/// value other than -1 raises OnCameraNoChanged at once, and that callback starts the
		/// timer.
		/// </summary>
		public void Initialize(Cnalib cna, object msu)
		{
			m_cna = cna;
			m_msu = msu;
            m_cameraChangeTimer = new System.Windows.Threading.DispatcherTimer();
            m_cameraChangeTimer.Tick += CameraChangeTimer_Tick;
            // A 10 ms delay; since the tick reads whatever Tag holds then, several number changes
            // within the delay end in one rebind with the latest number.
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            // OneWay, so the panel follows the owner's camera number but never writes it back.
            System.Windows.Data.Binding bind = new System.Windows.Data.Binding("MsuCameraNo");
			bind.Source = m_msu;
			bind.Mode = System.Windows.Data.BindingMode.OneWay;
			System.Windows.Data.BindingOperations.SetBinding(this, CameraNoProperty, bind);

			// Every control starts disabled; SetCameraNo later binds IsEnabled and Enable, and
			// those bindings take over from these local values.
			this.buttonATW.IsEnabled = false;
			this.buttonAWB.IsEnabled = false;

			this.Red.Enable = false;
			this.Green.Enable = false;
			this.Blue.Enable = false;

			this.ColorTemp.Enable = false;
			this.TempBalance.Enable = false;
		}

		/// <summary>
		/// Returns the value source given to Initialize, or null before it runs.
		/// </summary>
		public Cnalib GetCna()
		{
			return m_cna;
		}

		public string GetPanelName()
		{
			// Fixed name this panel reports through the command panel interface.
			return "White";
		}

		public Telririx.Common.CommandPanelIF.PanelId GetPanelId()
		{
			return Telririx.Common.CommandPanelIF.PanelId.PI_WHITE;
		}

		/// <summary>
		/// Returns the camera the bindings use, which trails the dependency property until the
		/// timer has ticked.
		/// </summary>
		public int GetCameraNo()
		{
			return this.m_cameraNo;
		}

		/// <summary>
		/// Static callback for every change of MsuCameraNo; it only records the number and starts
		/// the timer, and it needs Initialize to have created that timer.
		/// </summary>
		private static void OnCameraNoChanged(System.Windows.DependencyObject obj, System.Windows.DependencyPropertyChangedEventArgs args)
		{
            MsuWhitePanelControl p = obj as MsuWhitePanelControl;

			// Reads the new value back from the property, so Tag holds the latest number even if
			// several changes arrive before a tick.
			int cameraNo = (int)obj.GetValue(CameraNoProperty);
            p.m_cameraChangeTimer.Tag = cameraNo;
            p.m_cameraChangeTimer.Start();
            // バインドしている内容が少ないため、高速で変更要求が来ると、何のバインディングも設定されていない
            // 状態が長くなってしまう。そのための保険
            // タイマーで勝手に設定しなおせるように
        }

        /// <summary>
        /// Runs once per start: stopping first keeps the timer from ticking again on the same Tag.
        /// </summary>
        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            System.Windows.Threading.DispatcherTimer t = sender as System.Windows.Threading.DispatcherTimer;
            t.Stop();
            // Tag was set to a boxed int in OnCameraNoChanged, so the unboxing cast matches.
            int cameraNo = (int)t.Tag;
            SetCameraNo(cameraNo);
        }
        /// <summary>
        /// Rebuilds all bindings for a camera: each bound property is cleared first, so the
        /// controls stop following the previous camera even when the new number is negative and
        /// nothing is rebound.
        /// </summary>
        private void SetCameraNo(int cameraNo)
        {
            this.m_cameraNo = cameraNo;
            // StyleProperty here is the one inherited from FrameworkElement, the same one the new
            // style bindings set.
            if (System.Windows.Data.BindingOperations.IsDataBound(this.buttonATW, StyleProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.buttonATW, StyleProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(this.buttonATW, IsEnabledProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.buttonATW, System.Windows.UIElement.IsEnabledProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(this.buttonAWB, StyleProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.buttonAWB, StyleProperty);
            }

            if (System.Windows.Data.BindingOperations.IsDataBound(this.buttonAWB, IsEnabledProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.buttonAWB, System.Windows.UIElement.IsEnabledProperty);
            }

            if (System.Windows.Data.BindingOperations.IsDataBound(this.lblAwb, System.Windows.Controls.Label.ContentProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.lblAwb, System.Windows.Controls.ContentControl.ContentProperty);
            }

            // For each analog item both the text box value and the item's Enable are cleared,
            // matching the two bindings set for it below.
            if (System.Windows.Data.BindingOperations.IsDataBound(this.Red.TextBoxControl, System.Windows.Controls.TextBox.TextProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.Red.TextBoxControl, System.Windows.Controls.TextBox.TextProperty);
            }

            if (System.Windows.Data.BindingOperations.IsDataBound(this.Red, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.Red, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(this.Green.TextBoxControl, System.Windows.Controls.TextBox.TextProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.Green.TextBoxControl, System.Windows.Controls.TextBox.TextProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(this.Green, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.Green, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(this.Blue.TextBoxControl, System.Windows.Controls.TextBox.TextProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.Blue.TextBoxControl, System.Windows.Controls.TextBox.TextProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(this.Blue, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.Blue, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            }

            if (System.Windows.Data.BindingOperations.IsDataBound(this.ColorTemp.TextBoxControl, System.Windows.Controls.TextBox.TextProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.ColorTemp.TextBoxControl, System.Windows.Controls.TextBox.TextProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(this.ColorTemp, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.ColorTemp, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            }

            if (System.Windows.Data.BindingOperations.IsDataBound(this.TempBalance.TextBoxControl, System.Windows.Controls.TextBox.TextProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.TempBalance.TextBoxControl, System.Windows.Controls.TextBox.TextProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(this.TempBalance, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.TempBalance, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            }


            // Rebinds only for a real camera number; with -1 the controls are left with no
            // bindings at all.
            if (0 <= this.m_cameraNo)
			{
				{
					// The ATW button's look follows the camera's WhiteATWOn flag through a
					// converter from the boolean value to a button style.
					System.Windows.Data.Binding bind = new System.Windows.Data.Binding("WhiteATWOn");
					bind.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
					bind.Mode = System.Windows.Data.BindingMode.OneWay;
					bind.Converter = new Telririx.Common.MsuConverter.CnaBoolValueToBlueCustomButtonStyleConverter();
					System.Windows.Data.BindingOperations.SetBinding(this.buttonATW, StyleProperty, bind);
				}
				{
					// Enabled state combines connection, power, reserve-panel, parallel,
					// reserve-iris and the WhiteATWOn value itself; the multi-value converter
					// decides from all of them.
					System.Windows.Data.MultiBinding bind = new System.Windows.Data.MultiBinding();
					Collection<System.Windows.Data.BindingBase> bindings = bind.Bindings;
					AddBindingCollection(bindings, "WhiteATWOn");
					bind.Converter = new Telririx.Common.MsuConverter.EnableMultiValueConverter();
					bind.Mode = System.Windows.Data.BindingMode.OneWay;
					System.Windows.Data.BindingOperations.SetBinding(this.buttonATW, System.Windows.UIElement.IsEnabledProperty, bind);
				}
				{
                    // The AWB button's style follows the auto setup status instead of a boolean,
                    // so it shows the setup phase.
                    System.Windows.Data.Binding bind = new System.Windows.Data.Binding("WhiteAWB");
					bind.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
					bind.Mode = System.Windows.Data.BindingMode.OneWay;
					bind.Converter = new Telririx.Common.MsuConverter.CnaAutoSetupStatusValueToCustomButtonStyleConverter();
                    System.Windows.Data.BindingOperations.SetBinding(this.buttonAWB, StyleProperty, bind);
				}
				{
					// AWB enablement uses the auto setup set, which leaves out
					// ReserveIrisMbActive, with its own converter.
					System.Windows.Data.MultiBinding bind = new System.Windows.Data.MultiBinding();
					Collection<System.Windows.Data.BindingBase> bindings = bind.Bindings;
					AddAutoSetupBindingCollection(bindings, "WhiteAWB");
					bind.Converter = new Telririx.Common.MsuConverter.AutoSetupEnableMultiValueConverter();
					bind.Mode = System.Windows.Data.BindingMode.OneWay;
					System.Windows.Data.BindingOperations.SetBinding(this.buttonAWB, System.Windows.UIElement.IsEnabledProperty, bind);
				}
				{
                    // The label next to AWB shows the same status as text.
                    System.Windows.Data.Binding bind = new System.Windows.Data.Binding("WhiteAWB");
					bind.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
					bind.Mode = System.Windows.Data.BindingMode.OneWay;
					bind.Converter = new Telririx.Common.MsuConverter.CnaAutoSetupStatusValueToStringConverter();
                    System.Windows.Data.BindingOperations.SetBinding(this.lblAwb, System.Windows.Controls.ContentControl.ContentProperty, bind);
				}

                {
                    // The red value appears as text through the normal paint converter; green,
                    // blue and balance use the same one.
                    System.Windows.Data.Binding bind = new System.Windows.Data.Binding("WhiteR");
					bind.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
					bind.Mode = System.Windows.Data.BindingMode.OneWay;
					bind.Converter = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter();
                    System.Windows.Data.BindingOperations.SetBinding(this.Red.TextBoxControl, System.Windows.Controls.TextBox.TextProperty, bind);
                }
                {
                    // Enable for each analog item is built like the ATW button's, with the item's
                    // own property as the last value.
                    System.Windows.Data.MultiBinding bind = new System.Windows.Data.MultiBinding();
                    Collection<System.Windows.Data.BindingBase> bindings = bind.Bindings;
                    AddBindingCollection(bindings, "WhiteR");
                    bind.Converter = new Telririx.Common.MsuConverter.EnableMultiValueConverter();
                    bind.Mode = System.Windows.Data.BindingMode.OneWay;
                    System.Windows.Data.BindingOperations.SetBinding(this.Red, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty, bind);
                }

                {
                    System.Windows.Data.Binding bind = new System.Windows.Data.Binding("WhiteG");
					bind.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
					bind.Mode = System.Windows.Data.BindingMode.OneWay;
					bind.Converter = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter();
                    System.Windows.Data.BindingOperations.SetBinding(this.Green.TextBoxControl, System.Windows.Controls.TextBox.TextProperty, bind);
                }
                {
                    System.Windows.Data.MultiBinding bind = new System.Windows.Data.MultiBinding();
                    Collection<System.Windows.Data.BindingBase> bindings = bind.Bindings;
                    AddBindingCollection(bindings, "WhiteG");
                    bind.Converter = new Telririx.Common.MsuConverter.EnableMultiValueConverter();
                    bind.Mode = System.Windows.Data.BindingMode.OneWay;
                    System.Windows.Data.BindingOperations.SetBinding(this.Green, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty, bind);
                }

                {
                    System.Windows.Data.Binding bind = new System.Windows.Data.Binding("WhiteB");
					bind.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
					bind.Mode = System.Windows.Data.BindingMode.OneWay;
					bind.Converter = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter();
                    System.Windows.Data.BindingOperations.SetBinding(this.Blue.TextBoxControl, System.Windows.Controls.TextBox.TextProperty, bind);
                }
                {
                    System.Windows.Data.MultiBinding bind = new System.Windows.Data.MultiBinding();
                    Collection<System.Windows.Data.BindingBase> bindings = bind.Bindings;
                    AddBindingCollection(bindings, "WhiteB");
                    bind.Converter = new Telririx.Common.MsuConverter.EnableMultiValueConverter();
                    bind.Mode = System.Windows.Data.BindingMode.OneWay;
                    System.Windows.Data.BindingOperations.SetBinding(this.Blue, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty, bind);
                }

                {
                    // Colour temperature alone uses the colour-temperature paint converter for its
                    // text.
                    System.Windows.Data.Binding bind = new System.Windows.Data.Binding("WhiteColortempCTemp");
					bind.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
					bind.Mode = System.Windows.Data.BindingMode.OneWay;
                    bind.Converter = new Telririx.Common.MsuConverter.ShortToColorTempPaintDataConverter();
                    System.Windows.Data.BindingOperations.SetBinding(this.ColorTemp.TextBoxControl, System.Windows.Controls.TextBox.TextProperty, bind);
                }
                {
                    System.Windows.Data.MultiBinding bind = new System.Windows.Data.MultiBinding();
                    Collection<System.Windows.Data.BindingBase> bindings = bind.Bindings;
                    AddBindingCollection(bindings, "WhiteColortempCTemp");
                    bind.Converter = new Telririx.Common.MsuConverter.EnableMultiValueConverter();
                    bind.Mode = System.Windows.Data.BindingMode.OneWay;
                    System.Windows.Data.BindingOperations.SetBinding(this.ColorTemp, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty, bind);
                }

                {
                    System.Windows.Data.Binding bind = new System.Windows.Data.Binding("WhiteColortempBalance");
					bind.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
					bind.Mode = System.Windows.Data.BindingMode.OneWay;
                    bind.Converter = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter();
                    System.Windows.Data.BindingOperations.SetBinding(this.TempBalance.TextBoxControl, System.Windows.Controls.TextBox.TextProperty, bind);
                }
                {
                    System.Windows.Data.MultiBinding bind = new System.Windows.Data.MultiBinding();
                    Collection<System.Windows.Data.BindingBase> bindings = bind.Bindings;
                    AddBindingCollection(bindings, "WhiteColortempBalance");
                    bind.Converter = new Telririx.Common.MsuConverter.EnableMultiValueConverter();
                    bind.Mode = System.Windows.Data.BindingMode.OneWay;
                    System.Windows.Data.BindingOperations.SetBinding(this.TempBalance, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty, bind);
                }
			}
		}

		/// <summary>
		/// Adds, in fixed order, Connect, CameraPower, ReservePanelActive, Parallel and then the
		/// named property; the converter reads values by position, so this order must match it. An
		/// empty or null name adds nothing, and with no camera the collection stays empty.
		/// </summary>
		private void AddAutoSetupBindingCollection(Collection<System.Windows.Data.BindingBase> bindings, string propertyName)
		{
			if (0 <= this.m_cameraNo)
			{
				{
					System.Windows.Data.Binding bind = new System.Windows.Data.Binding("Connect");
					bind.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
					bind.Mode = System.Windows.Data.BindingMode.OneWay;
					bindings.Add(bind);
				}

				{
					System.Windows.Data.Binding bind = new System.Windows.Data.Binding("CameraPower");
					bind.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
					bind.Mode = System.Windows.Data.BindingMode.OneWay;
					bindings.Add(bind);
				}

				{
					System.Windows.Data.Binding bind = new System.Windows.Data.Binding("ReservePanelActive");
					bind.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
					bind.Mode = System.Windows.Data.BindingMode.OneWay;
					bindings.Add(bind);
				}

				{
					System.Windows.Data.Binding bind = new System.Windows.Data.Binding("Parallel");
					bind.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
					bind.Mode = System.Windows.Data.BindingMode.OneWay;
					bindings.Add(bind);
				}

				if (false == string.IsNullOrEmpty(propertyName))
				{
					System.Windows.Data.Binding bind = new System.Windows.Data.Binding(propertyName);
					bind.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
					bind.Mode = System.Windows.Data.BindingMode.OneWay;
					bindings.Add(bind);
				}
			}
		}
		/// <summary>
		/// Same as the auto setup set but with ReserveIrisMbActive at index 4, putting the named
		/// property at index 5 when given.
		/// </summary>
		private void AddBindingCollection(Collection<System.Windows.Data.BindingBase> bindings, string propertyName)
		{
			if (0 <= this.m_cameraNo)
			{
				{
					System.Windows.Data.Binding bind = new System.Windows.Data.Binding("Connect");
					bind.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
					bind.Mode = System.Windows.Data.BindingMode.OneWay;
					bindings.Add(bind);
				}

				{
					System.Windows.Data.Binding bind = new System.Windows.Data.Binding("CameraPower");
					bind.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
					bind.Mode = System.Windows.Data.BindingMode.OneWay;
					bindings.Add(bind);
				}

				{
					System.Windows.Data.Binding bind = new System.Windows.Data.Binding("ReservePanelActive");
					bind.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
					bind.Mode = System.Windows.Data.BindingMode.OneWay;
					bindings.Add(bind);
				}

				{
					System.Windows.Data.Binding bind = new System.Windows.Data.Binding("Parallel");
					bind.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
					bind.Mode = System.Windows.Data.BindingMode.OneWay;
					bindings.Add(bind);
				}

				{
					System.Windows.Data.Binding bind = new System.Windows.Data.Binding("ReserveIrisMbActive");
					bind.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
					bind.Mode = System.Windows.Data.BindingMode.OneWay;
					bindings.Add(bind);
				}

				if (false == string.IsNullOrEmpty(propertyName))
				{
					System.Windows.Data.Binding bind = new System.Windows.Data.Binding(propertyName);
					bind.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
					bind.Mode = System.Windows.Data.BindingMode.OneWay;
					bindings.Add(bind);
				}
			}
		}

		/// <summary>
		/// Both Click and PreviewMouseLeftButtonDown are wired; app.ButtonTrigger picks which one
		/// sends, so a single press acts only once.
		/// </summary>
		private void buttonATW_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			App app = (App)System.Windows.Application.Current;
			if (Telririx.Msupc1.App.ButtonExecType.Click == app.ButtonTrigger)
			{
				SendAtw();
			}
		}

		private void buttonATW_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			App app = (App)System.Windows.Application.Current;
			if (Telririx.Msupc1.App.ButtonExecType.Down == app.ButtonTrigger)
			{
                SendAtw();
            }
		}
		/// <summary>
		/// With AllOn, sends the inverse of the camera's current ATW state to all cameras, e.g.
		/// m_value true sends false; an invalid value or no camera sends nothing. Without AllOn,
		/// sends false with the ONE modifier without checking the camera.
		/// </summary>
		private void SendAtw()
		{
            if (m_cna.AllOn)
            {
				if (0 <= this.m_cameraNo && m_cna.CnaValueArray[m_cameraNo].WhiteATWOn.m_valid)
				{
					m_cna.SendWhiteATWOnCom(true, CommandModifier.CM_ABS, !m_cna.CnaValueArray[m_cameraNo].WhiteATWOn.m_value);
				}
			}else{
				m_cna.SendWhiteATWOnCom(false, CommandModifier.CM_REL, false);
			}
        }

		private void buttonAWB_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			App app = (App)System.Windows.Application.Current;
			if (Telririx.Msupc1.App.ButtonExecType.Click == app.ButtonTrigger)
			{
				this.SendAwb();
			}
		}

		private void buttonAWB_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			App app = (App)System.Windows.Application.Current;
			if (Telririx.Msupc1.App.ButtonExecType.Down == app.ButtonTrigger)
			{
				this.SendAwb();
			}
		}
		/// <summary>
		/// Chooses the auto white command from the camera's current status: STOP or ERROR sends a
		/// soft reset, ACTIVE or WAIT sends stop, any other status queries and then starts. Nothing
		/// is sent without a camera or with an invalid status.
		/// </summary>
		private void SendAwb()
		{
			App app = (App)System.Windows.Application.Current;
			if (0 <= m_cameraNo)
			{
				if (this.m_cna.CnaValueArray[m_cameraNo].WhiteAWB.m_valid)
				{
					switch (this.m_cna.CnaValueArray[m_cameraNo].WhiteAWB.m_value)
					{
					case AutoSetupStatus.AUTO_EXECUTE:
					case AutoSetupStatus.AUTO_START:
						{
                            // AllOn is passed through, so the command reaches all cameras when
                            // that mode is on.
                            this.m_cna.SendWhiteAWBCom(this.m_cna.AllOn, AutoSetupStatus.AUTO_BREAK, null);
						}
						break;
					case AutoSetupStatus.AUTO_STANDBY:
					case AutoSetupStatus.AUTO_BREAK:
						{
							this.m_cna.SendWhiteAWBCom(this.m_cna.AllOn, AutoSetupStatus.AUTO_EXECUTE, null);
						}
						break;
					default:
						{
							// The query goes out before any confirmation, so it is sent even when
							// the operator then cancels.
							this.m_cna.SendWhiteAWBCom(this.m_cna.AllOn, AutoSetupStatus.AUTO_START, null);
							// With the confirmation setting on, a modal dialog asks before
							// starting; with it off, start is sent at once.
							if (app.AutoSetupDialogShowing)
							{
								Telririx.CommonControls.CheckWindow dialog = new Telririx.CommonControls.CheckWindow();
								// The dialog is owned by m_msu and centred on it, which is why
								// m_msu must be a Window.
								dialog.Owner = (System.Windows.Window)this.m_msu;
								dialog.ShowInTaskbar = false;
								dialog.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
								dialog.MessageText = (string)System.Windows.Application.Current.FindResource("AutoSetupInquireMessage");
								dialog.CheckBoxMessage = (string)System.Windows.Application.Current.FindResource("AutoSetupCheckBoxMessage");
								// The "do not ask again" box always starts unchecked.
								dialog.CheckBoxIsChecked = false;
								// Blocks until closed; only true counts as confirmation, so false
								// or null both take the cancel path.
								bool? result = dialog.ShowDialog();
								if (true == result)
								{
									// Ticking the box turns the confirmation off for later
									// presses, as this flag is read on the next AWB press.
									app.AutoSetupDialogShowing = (!dialog.CheckBoxIsChecked);
									this.m_cna.SendWhiteAWBCom(this.m_cna.AllOn, AutoSetupStatus.AUTO_STANDBY, null);
								}
								else
								{
									// Cancel sends a soft reset through the application's value
									// source rather than m_cna.
									app.Cna.SendWhiteAWBCom(app.Cna.AllOn, AutoSetupStatus.AUTO_BREAK, null);
								}
							}
							else
							{
								this.m_cna.SendWhiteAWBCom(this.m_cna.AllOn, AutoSetupStatus.AUTO_STANDBY, null);
							}
						}
						break;
					}
				}
			}

		}
		/// <summary>
		/// Relative change: the analog item's short value is sent as a delta to the current red
		/// value.
		/// </summary>
		private void Red_ChangeRel(short value)
		{
			this.m_cna.SendWhiteRCom(this.m_cna.AllOn, CommandModifier.CM_REL, value, null);
		}
		/// <summary>
		/// Absolute change: the value replaces the current red value.
		/// </summary>
		private void Red_ChangeAbs(short value)
		{
			this.m_cna.SendWhiteRCom(this.m_cna.AllOn, CommandModifier.CM_ABS, value, null);
		}
		/// <summary>
		/// Clear sends only the default modifier with no value.
		/// </summary>
		private void Red_Clear()
		{
			this.m_cna.SendWhiteRCom(this.m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null);
		}
		/// <summary>
		/// The green, blue, colour temperature and balance handlers repeat the red pattern with
		/// their own Send calls; none checks the camera number, and each follows AllOn.
		/// </summary>
		private void Green_ChangeRel(short value)
		{
			this.m_cna.SendWhiteGCom(this.m_cna.AllOn, CommandModifier.CM_REL, value, null);
		}
		private void Green_ChangeAbs(short value)
		{
			this.m_cna.SendWhiteGCom(this.m_cna.AllOn, CommandModifier.CM_ABS, value, null);
		}
		private void Green_Clear()
		{
			this.m_cna.SendWhiteGCom(this.m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null);
		}
		private void Blue_ChangeRel(short value)
		{
			this.m_cna.SendWhiteBCom(this.m_cna.AllOn, CommandModifier.CM_REL, value, null);
		}
		private void Blue_ChangeAbs(short value)
		{
			this.m_cna.SendWhiteBCom(this.m_cna.AllOn, CommandModifier.CM_ABS, value, null);
		}
		private void Blue_Clear()
		{
			this.m_cna.SendWhiteBCom(this.m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null);
		}
		/// <summary>
		/// Colour temperature takes the same relative, absolute and default modifiers as the RGB
		/// values.
		/// </summary>
		private void ColorTemp_ChangeRel(short value)
		{
			this.m_cna.SendWhiteColortempCTempCom(this.m_cna.AllOn, CommandModifier.CM_REL, value, null);
		}
		private void ColorTemp_ChangeAbs(short value)
		{
			this.m_cna.SendWhiteColortempCTempCom(this.m_cna.AllOn, CommandModifier.CM_ABS, value, null);
		}
		private void ColorTemp_Clear()
		{
			this.m_cna.SendWhiteColortempCTempCom(this.m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null);
		}
		/// <summary>
		/// Balance is adjusted with the same three modifiers through its own command.
		/// </summary>
		private void TempBalance_ChangeRel(short value)
		{
			this.m_cna.SendWhiteColortempBalanceCom(this.m_cna.AllOn, CommandModifier.CM_REL, value, null);
		}
		private void TempBalance_ChangeAbs(short value)
		{
			this.m_cna.SendWhiteColortempBalanceCom(this.m_cna.AllOn, CommandModifier.CM_ABS, value, null);
		}
		private void TempBalance_Clear()
		{
			this.m_cna.SendWhiteColortempBalanceCom(this.m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null);
		}

		/// <summary>
		/// After the operator confirms, clears red, green and blue in that order; colour
		/// temperature and balance are left unchanged.
		/// </summary>
		private void ClearPanel()
		{
            // クリアすると急に真っ黒になるとき怖いので確認する為OKCancelボタン付けた
            string caption = (string)System.Windows.Application.Current.FindResource("AllClearCaption");
            string message = (string)System.Windows.Application.Current.FindResource("AnalogClearPanelInquireMessage");

			// Only OK clears; Cancel or closing the box sends nothing.
			if (Telririx.CommonControls.MessageBoxBlackWindow.Show(
				message,
				caption,
				System.Windows.MessageBoxButton.OKCancel) == System.Windows.MessageBoxResult.OK)
			{
				this.Red_Clear();
				// Waits 18 ms between the three clear commands so they go out spaced apart; the
				// wait blocks the calling thread, about 36 ms in all.
				System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
				this.Green_Clear();
				System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
				this.Blue_Clear();
			}
		}
    }
}
