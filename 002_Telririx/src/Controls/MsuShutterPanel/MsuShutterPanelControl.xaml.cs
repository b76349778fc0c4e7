/*
 * Shows one camera's shutter, extended clear scan and slow-shutter state and sends mode and value
 * commands for them. Initialize must run before anything else: it stores the Cnalib and the source
 * object, creates the camera-change timer and binds MsuCameraNo to that source. Each change of the
 * number is parked in the timer's Tag and applied on the next tick by SetCameraNo, which drops
 * every binding on the three buttons and three items and rebuilds them against the selected entry
 * of CnaValueArray. Button and item events never read the selected camera; every command goes to
 * m_cna.AllOn, so the panel shows one camera but commands reach every camera in that set.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Threading;
using Telririx.Common.MsuResources;
using Telririx.Msupc1;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using Telririx.Common.CommandPanelIF;

namespace Telririx.Controls.MsuShutterPanel
{
    public partial class MsuShutterPanelControl : UserControl, ICommandPanel
    {
        /// <summary>
        /// The property is registered as "MsuCameraNo", the name Initialize binds from. Its default
        /// of -1 matches m_cameraNo's starting value, so OnCameraNoChanged runs only once the bound
        /// source reports a different number.
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty
            = DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuShutterPanelControl),
            new PropertyMetadata(-1, OnCameraNoChanged));

        /// <summary>
        /// Shared with the whole panel: every binding source and every command goes through it, so
        /// it must be set by Initialize before any camera change or user event.
        /// </summary>
        Cnalib m_cna = null;
        /// <summary>
        /// Only used as the source of the MsuCameraNo binding; any object exposing that property
        /// works.
        /// </summary>
        object m_msu = null;
        /// <summary>
        /// The camera the bindings currently point at; -1 means none, and every binding helper adds
        /// nothing while it is negative.
        /// </summary>
        int m_cameraNo = -1;
        /// <summary>
        /// Defers applying a new camera number to a later dispatcher tick instead of rebinding
        /// inside the property-change callback.
        /// </summary>
        DispatcherTimer m_cameraChangeTimer;

        #region Initialization

        public MsuShutterPanelControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Call once after construction; calling it again would create a second timer and rebind
        /// the property.
        /// </summary>
        public void Initialize(Cnalib cna, object msu)
        {
            m_cna = cna;
            m_msu = msu;

            // The timer is created before the binding is set because setting the binding can raise
            // OnCameraNoChanged at once, and that callback dereferences m_cameraChangeTimer.
            m_cameraChangeTimer = new DispatcherTimer();
            m_cameraChangeTimer.Tick += CameraChangeTimer_Tick;
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            Binding binding;
            binding = new Binding("MsuCameraNo");
            binding.Source = m_msu;
            binding.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(this, CameraNoProperty, binding);

            // These local values keep the panel inert until a camera is selected; SetBinding later
            // replaces them with the converted state.
            buttonSlowShutter.IsEnabled = false;
            buttonShutter.IsEnabled = false;
            buttonECS.IsEnabled = false;
            SlowShutter.Enable = false;
            Shutter.Enable = false;
            ECS.Enable = false;

            // Each row shows only its text box and button; the item's own label is hidden.
            Shutter.LabelControl.Visibility    = Visibility.Collapsed;
            ECS.LabelControl.Visibility        = Visibility.Collapsed;
            SlowShutter.LabelControl.Visibility       = Visibility.Collapsed;
        }

        public Cnalib GetCna()
        {
            return m_cna;
        }

        #endregion

        #region ICommandPanel

        public string GetPanelName()
        {
            return "Shutter";
        }

        public PanelId GetPanelId()
        {
            return PanelId.PI_SHUTTER;
        }

        /// <summary>
        /// Returns the number last applied by the timer tick, so it can trail the dependency
        /// property by one timer interval.
        /// </summary>
        public int GetCameraNo()
        {
            return m_cameraNo;
        }
        #endregion // ICommandPanel

        #region Camera Change Event

        /// <summary>
        /// Runs on every change of the bound number. It only records the new value and starts the
        /// timer; the rebinding itself happens in CameraChangeTimer_Tick.
        /// </summary>
        static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var myObj = (MsuShutterPanelControl) obj;
            int value = (int) obj.GetValue(CameraNoProperty);
            // The Tag always holds the latest value, so if several changes arrive before the tick,
            // only the last one is applied.
            myObj.m_cameraChangeTimer.Tag = value;
            myObj.m_cameraChangeTimer.Start();
        }

        /// <summary>
        /// Stopping first makes the timer one-shot: it fires once per burst of changes.
        /// </summary>
        void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            DispatcherTimer dispatcherTimer = sender as DispatcherTimer;
            dispatcherTimer.Stop();
            int newCameraNo = (int) dispatcherTimer.Tag;

            SetCameraNo(newCameraNo);
        }

        /// <summary>
        /// Rebuilds all twelve bindings for the given camera. Calling it again with the current
        /// number does nothing.
        /// </summary>
        void SetCameraNo(int cameraNo)
        {
            if (m_cameraNo != cameraNo)
            {
                // Stored before rebinding because AddBindingCollection and
                // AddShutterBindingCollection read m_cameraNo to choose the source entry.
                m_cameraNo = cameraNo;

                // Shutter
                if (BindingOperations.IsDataBound(buttonShutter, CustomButton.CheckmarkIsVisibleProperty))
                {
                    // All old bindings are cleared first so values from the previously selected
                    // camera stop driving these controls.
                    BindingOperations.ClearBinding(buttonShutter, CustomButton.CheckmarkIsVisibleProperty);
                }
                if (BindingOperations.IsDataBound(buttonShutter, Button.IsEnabledProperty))
                {
                    BindingOperations.ClearBinding(buttonShutter, Button.IsEnabledProperty);
                }
                // ECS
                if (BindingOperations.IsDataBound(buttonECS, CustomButton.CheckmarkIsVisibleProperty))
                {
                    BindingOperations.ClearBinding(buttonECS, CustomButton.CheckmarkIsVisibleProperty);
                }
                if (BindingOperations.IsDataBound(buttonECS, Button.IsEnabledProperty))
                {
                    BindingOperations.ClearBinding(buttonECS, Button.IsEnabledProperty);
                }
                // Slow Shutter
                if (BindingOperations.IsDataBound(buttonSlowShutter, CustomButton.CheckmarkIsVisibleProperty))
                {
                    BindingOperations.ClearBinding(buttonSlowShutter, CustomButton.CheckmarkIsVisibleProperty);
                }
                if (BindingOperations.IsDataBound(buttonSlowShutter, Button.IsEnabledProperty))
                {
                    BindingOperations.ClearBinding(buttonSlowShutter, Button.IsEnabledProperty);
                }

                if (BindingOperations.IsDataBound(Shutter.TextBoxControl, TextBox.TextProperty))
                {
                    BindingOperations.ClearBinding(Shutter.TextBoxControl, TextBox.TextProperty);
                }
                if (BindingOperations.IsDataBound(Shutter, MsuNormalItem.MsuNormalItemControl.EnableProperty))
                {
                    BindingOperations.ClearBinding(Shutter, MsuNormalItem.MsuNormalItemControl.EnableProperty);
                }

                if (BindingOperations.IsDataBound(ECS.TextBoxControl, TextBox.TextProperty))
                {
                    BindingOperations.ClearBinding(ECS.TextBoxControl, TextBox.TextProperty);
                }
                if (BindingOperations.IsDataBound(ECS, MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
                {
                    BindingOperations.ClearBinding(ECS, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
                }

                if (BindingOperations.IsDataBound(SlowShutter.TextBoxControl, TextBox.TextProperty))
                {
                    BindingOperations.ClearBinding(SlowShutter.TextBoxControl, TextBox.TextProperty);
                }
                if (BindingOperations.IsDataBound(SlowShutter, MsuNormalItem.MsuNormalItemControl.EnableProperty))
                {
                    BindingOperations.ClearBinding(SlowShutter, MsuNormalItem.MsuNormalItemControl.EnableProperty);
                }

                // With a negative number the controls are left unbound; nothing indexes
                // CnaValueArray.
                if (m_cameraNo >= 0)
                {
                    // Shutter
                    MultiBinding multiBinding1 = new MultiBinding();
                    // All three checkmarks take the same three mode flags in the same order; only
                    // the ConverterParameter differs, telling ShutterModeMultiValueConverter which
                    // mode this button stands for.
                    multiBinding1.Bindings.Add(new Binding("ShutterOn") {Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay});
                    multiBinding1.Bindings.Add(new Binding("ShutterEcsOn") {Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay});
                    multiBinding1.Bindings.Add(new Binding("ShutterSlsOn") {Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay});
                    multiBinding1.Converter = new ShutterModeMultiValueConverter() ;
                    multiBinding1.ConverterParameter = ShutterModeType.SHUTTER ;
                    multiBinding1.Mode = BindingMode.OneWay;
                    BindingOperations.SetBinding(buttonShutter, CustomButton.CheckmarkIsVisibleProperty, multiBinding1);

                    MultiBinding multiBinding2 = new MultiBinding();
                    // Gives five values in this order: ReservePanelActive, Parallel, ShutterOn,
                    // ShutterOn, Shutter. ShutterOn appears twice because the helper always adds
                    // it and it is also passed as this button's own flag.
                    AddShutterBindingCollection(multiBinding2.Bindings, "ShutterOn", "Shutter");
                    multiBinding2.Converter = new ShutterModeEnableMultiValueConverter();
                    multiBinding2.Mode = BindingMode.OneWay;
                    BindingOperations.SetBinding(buttonShutter, UIElement.IsEnabledProperty, multiBinding2);
                    // ECS
                    MultiBinding multiBinding3 = new MultiBinding();
                    multiBinding3.Bindings.Add(new Binding("ShutterOn") {Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay});
                    multiBinding3.Bindings.Add(new Binding("ShutterEcsOn") {Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay});
                    multiBinding3.Bindings.Add(new Binding("ShutterSlsOn") {Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay});
                    multiBinding3.Converter = new ShutterModeMultiValueConverter() ;
                    multiBinding3.ConverterParameter = ShutterModeType.ECS ;
                    multiBinding3.Mode = BindingMode.OneWay;
                    BindingOperations.SetBinding(buttonECS, CustomButton.CheckmarkIsVisibleProperty, multiBinding3);

                    MultiBinding multiBinding4 = new MultiBinding();
                    // Here the values are ReservePanelActive, Parallel, ShutterOn, ShutterEcsOn,
                    // ShutterEcs; the slow-shutter button below follows the same pattern with
                    // ShutterSlsOn and ShutterSls.
                    AddShutterBindingCollection(multiBinding4.Bindings, "ShutterEcsOn", "ShutterEcs");
                    multiBinding4.Converter = new ShutterModeEnableMultiValueConverter();
                    multiBinding4.Mode = BindingMode.OneWay;
                    BindingOperations.SetBinding(buttonECS, UIElement.IsEnabledProperty, multiBinding4);
                    // Slow Shutter
                    MultiBinding multiBinding5 = new MultiBinding();
                    multiBinding5.Bindings.Add(new Binding("ShutterOn") {Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay});
                    multiBinding5.Bindings.Add(new Binding("ShutterEcsOn") {Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay});
                    multiBinding5.Bindings.Add(new Binding("ShutterSlsOn") {Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay});
                    multiBinding5.Converter = new ShutterModeMultiValueConverter() ;
                    multiBinding5.ConverterParameter = ShutterModeType.SLS ;
                    multiBinding5.Mode = BindingMode.OneWay;
                    BindingOperations.SetBinding(buttonSlowShutter, CustomButton.CheckmarkIsVisibleProperty, multiBinding5);

                    MultiBinding multiBinding6 = new MultiBinding();
                    AddShutterBindingCollection(multiBinding6.Bindings, "ShutterSlsOn", "ShutterSls");
                    multiBinding6.Converter = new ShutterModeEnableMultiValueConverter();
                    multiBinding6.Mode = BindingMode.OneWay;
                    BindingOperations.SetBinding(buttonSlowShutter, UIElement.IsEnabledProperty, multiBinding6);

                    MultiBinding multiBinding7 = new MultiBinding();
                    multiBinding7.Bindings.Add(new Binding("Shutter") {Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay});
                    // ShutterAngleOn is read from m_cna itself, not from the camera entry, so it
                    // is one setting for all cameras; Shutter and BroadcastFormat come from the
                    // selected camera.
                    multiBinding7.Bindings.Add(new Binding("ShutterAngleOn"){Source = m_cna, Mode = BindingMode.OneWay});
                    multiBinding7.Bindings.Add(new Binding("BroadcastFormat"){Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay});
                    multiBinding7.Converter = new ShutterMultiValueConverter();
                    multiBinding7.Mode = BindingMode.OneWay;
                    BindingOperations.SetBinding(Shutter.TextBoxControl, TextBox.TextProperty, multiBinding7);

                    MultiBinding multiBinding8 = new MultiBinding();
                    // Gives six values: Connect, CameraPower, ReservePanelActive, Parallel,
                    // ReserveIrisMbActive, then Shutter.
                    AddBindingCollection(multiBinding8.Bindings, "Shutter");
                    multiBinding8.Converter = new EnableMultiValueConverter();
                    multiBinding8.Mode = BindingMode.OneWay;
                    BindingOperations.SetBinding(Shutter, MsuNormalItem.MsuNormalItemControl.EnableProperty, multiBinding8);
                    // ECS
                    MultiBinding multiBinding9 = new MultiBinding();
                    multiBinding9.Bindings.Add(new Binding("ShutterEcs") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                    multiBinding9.Bindings.Add(new Binding("BroadcastFormat") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                    multiBinding9.Converter = new EcsMultiValueConverter();
                    multiBinding9.Mode = BindingMode.OneWay;
                    BindingOperations.SetBinding(ECS.TextBoxControl, TextBox.TextProperty, multiBinding9);

                    MultiBinding multiBinding10 = new MultiBinding();
                    AddBindingCollection(multiBinding10.Bindings, "ShutterEcs");
                    multiBinding10.Converter = new EnableMultiValueConverter();
                    multiBinding10.Mode = BindingMode.OneWay;
                    BindingOperations.SetBinding(ECS, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, multiBinding10);
                    // Slow Shutter
                    var bindingSlowShutter = new Binding("ShutterSls");
                    bindingSlowShutter.Source = m_cna.CnaValueArray[m_cameraNo];
                    bindingSlowShutter.Mode = BindingMode.OneWay;
                    bindingSlowShutter.Converter = new CnaByteValueToSlowShutterConverter();
                    BindingOperations.SetBinding(SlowShutter.TextBoxControl, TextBox.TextProperty, bindingSlowShutter);

                    MultiBinding multiBinding11 = new MultiBinding();
                    AddBindingCollection(multiBinding11.Bindings, "ShutterSls");
                    multiBinding11.Converter = new EnableMultiValueConverter();
                    multiBinding11.Mode = BindingMode.OneWay;
                    BindingOperations.SetBinding(SlowShutter, MsuNormalItem.MsuNormalItemControl.EnableProperty, multiBinding11);
                }
            }
        }

        /// <summary>
        /// Appends the five common camera-state bindings and then the optional value binding. A
        /// multi-value converter receives values in the order they were added, so changing this
        /// order changes what any converter reading by position sees. Nothing is added when no
        /// camera is selected, and a null or empty name skips the last binding.
        /// </summary>
        private void AddBindingCollection(System.Collections.ObjectModel.Collection<BindingBase> bindings, string propertyName)
        {
            if (m_cameraNo >= 0)
            {
                bindings.Add(new Binding("Connect") {Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay});
                bindings.Add(new Binding("CameraPower") {Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay});
                bindings.Add(new Binding("ReservePanelActive") {Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay});
                bindings.Add(new Binding("Parallel") {Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay});
                bindings.Add(new Binding("ReserveIrisMbActive") {Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay});

                if (!string.IsNullOrEmpty(propertyName))
                {
                    bindings.Add(new Binding(propertyName) {Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay});
                }
            }
        }

        /// <summary>
        /// Appends ReservePanelActive, Parallel and ShutterOn, then the two named bindings in that
        /// order, skipping either if null or empty. Nothing is added while m_cameraNo is negative.
        /// </summary>
        private void AddShutterBindingCollection(System.Collections.ObjectModel.Collection<BindingBase> bindings, string propertyName1, string propertyName2)
        {
            if (m_cameraNo >= 0)
            {
                bindings.Add(new Binding("ReservePanelActive") {Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay});
                bindings.Add(new Binding("Parallel") {Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay});
                bindings.Add(new Binding("ShutterOn") {Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay});
                if (!string.IsNullOrEmpty(propertyName1))
                {
                    bindings.Add(new Binding(propertyName1) {Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay});
                }
                if (!string.IsNullOrEmpty(propertyName2))
                {
                    bindings.Add(new Binding(propertyName2) {Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay});
                }
            }
        }

        #endregion // Camera Change Event

        #region SlowShutter

        /// <summary>
        /// Both this handler and the mouse-down handler are wired to the button; App.ButtonTrigger
        /// decides which one sends, so one press sends the command once.
        /// </summary>
        private void buttonSlowShutter_Click(object sender, RoutedEventArgs e)
        {
            if (((App)App.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                this.SendSlowShutter();
            }
        }

        private void buttonSlowShutter_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)App.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                this.SendSlowShutter();
            }
        }

        /// <summary>
        /// Selects slow-shutter mode on every camera in m_cna.AllOn, not only the displayed one.
        /// </summary>
        void SendSlowShutter()
        {
            m_cna.SendShutterModeCom(m_cna.AllOn, ShutterModeType.SLS, true);
        }
        #endregion

        #region Shutter

        /// <summary>
        /// Same Click/MouseDown split as the slow-shutter button.
        /// </summary>
        private void buttonShutter_Click(object sender, RoutedEventArgs e)
        {
            if (((App)App.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                this.SendShutter();
            }
        }

        private void buttonShutter_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)App.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                this.SendShutter();
            }
        }

        /// <summary>
        /// Selects normal shutter mode on every camera in m_cna.AllOn.
        /// </summary>
        void SendShutter()
        {
            m_cna.SendShutterModeCom(m_cna.AllOn, ShutterModeType.SHUTTER, true);
        }
        #endregion

        #region Ecs

        /// <summary>
        /// Same Click/MouseDown split as the other two buttons.
        /// </summary>
        private void buttonECS_Click(object sender, RoutedEventArgs e)
        {
            if (((App)App.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                this.SendECS();
            }
        }

        private void buttonECS_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)App.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                this.SendECS();
            }
        }

        /// <summary>
        /// Selects extended clear scan mode on every camera in m_cna.AllOn.
        /// </summary>
        void SendECS()
        {
            m_cna.SendShutterModeCom(m_cna.AllOn, ShutterModeType.ECS, true);
        }
        #endregion

        #region Ref Item

        /// <summary>
        /// Only the sign of the step is used: any positive value sends 0x80 and zero or a negative
        /// value sends 0x40, so a step of 3 and a step of 1 both send 0x80, and -2 sends 0x40.
        /// </summary>
        private void SlowShutter_ChangeRel(short value)
        {
            if (value > 0)
            {
                m_cna.SendShutterSlsSelectCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.INC_COM_DATA, null, false);
            }
            else
            {
                m_cna.SendShutterSlsSelectCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.DEC_COM_DATA, null, false);
            }
        }

        /// <summary>
        /// Same sign-only rule as the slow shutter: for example, value 1 sends 0x80 and value -1
        /// sends 0x40.
        /// </summary>
        private void Shutter_ChangeRel(short value)
        {
            if (value > 0)
            {
                m_cna.SendShutterSelectCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.INC_COM_DATA, null, false);
            }
            else
            {
                m_cna.SendShutterSelectCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.DEC_COM_DATA, null, false);
            }
        }

        /// <summary>
        /// Unlike the shutter rows, the step is passed on as it is with the Increment modifier, so
        /// a step of -2 asks for a change of -2.
        /// </summary>
        private void ECS_ChangeRel(short value)
        {
            m_cna.SendShutterEcsFrequencyCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        /// <summary>
        /// Sends the entered value as an absolute setting using the Value modifier.
        /// </summary>
        private void ECS_ChangeAbs(short value)
        {
            m_cna.SendShutterEcsFrequencyCom(m_cna.AllOn, CommandModifier.CM_ABS, value,null,  false);
        }

        /// <summary>
        /// Sends the Clear modifier; the value 0 is only a filler for the parameter.
        /// </summary>
        private void ECS_Clear()
        {
            m_cna.SendShutterEcsFrequencyCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }
        #endregion
    }
}
