/*
 * A command panel for monitor output. It binds two toggle buttons (4:3 marker and 4:3 mod) and two
 * analog items (gate marker and mod level) to the selected camera's entry in the Cnalib value
 * array, and turns user actions into Cnalib send calls. Initialize must run first: it stores the
 * Cnalib and the binding source, creates a 10 ms timer and binds MsuCameraNo from the source. A
 * camera-number change only records the number on the timer and starts it. The tick stops the
 * timer, and SetCameraNo drops the old bindings and, for a number of 0 or more, builds new ones.
 * Each control's enable state comes from a multi-binding over shared connection and mode flags
 * plus the control's own value.
 */
namespace Telririx.Controls.MsuMonitorOutputPanel {
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;
    using System.Windows.Ink;
    using System.Windows.Input;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    using System.Windows.Media.Effects;
    using System.Windows.Media.TextFormatting;
    using System.Windows.Shell;
    using System.Windows.Markup.Primitives;
    
    
    /// <summary>
    /// MsuMonitorOutputPanelControl
    /// </summary>
    public partial class MsuMonitorOutputPanelControl : System.Windows.Controls.UserControl, Telririx.Common.CommandPanelIF.ICommandPanel {
        /// <summary>
        /// Mirrors the source's MsuCameraNo through a one-way binding; the default -1 stands for no
        /// camera, and every change is routed through OnCameraNoChanged.
        /// </summary>
        public static readonly System.Windows.DependencyProperty CameraNoProperty = System.Windows.DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuMonitorOutputPanelControl), new PropertyMetadata(-1, OnCameraNoChanged));
        private Telririx.Common.CnaClassLibrary.Cnalib m_cna;
        /// <summary>
        /// Only used as the binding source for MsuCameraNo, read by property name, so its static
        /// type is not needed here.
        /// </summary>
        private object m_msu;
        /// <summary>
        /// Camera number that the bindings and send methods use; it trails the dependency property
        /// until the timer ticks and stays -1 until the first tick.
        /// </summary>
        private int m_cameraNo = -1;
        /// <summary>
        /// Defers camera switches to a later dispatcher pass; its Tag holds the pending camera
        /// number as a boxed int.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer m_cameraChangeTimer;
        
        /// <summary>
        /// MsuMonitorOutputPanelControl
        /// </summary>
        public MsuMonitorOutputPanelControl() {
            this.InitializeComponent();
        }
        
        /// <summary>
        /// Must run before the camera number can change, because OnCameraNoChanged uses the timer
        /// created here. The timer is set up before the binding because setting the binding can
        /// raise OnCameraNoChanged at once when the source already holds a number other than -1.
        /// </summary>
        public void Initialize(Telririx.Common.CnaClassLibrary.Cnalib cna, object msu) {
            this.m_cna = cna;
            this.m_msu = msu;
            this.m_cameraChangeTimer = new System.Windows.Threading.DispatcherTimer();
            this.m_cameraChangeTimer.Tick += this.CameraChangeTimer_Tick;
            this.m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);
            System.Windows.Data.Binding b = new System.Windows.Data.Binding("MsuCameraNo");
            b.Source = this.m_msu;
            b.Mode = System.Windows.Data.BindingMode.OneWay;
            System.Windows.Data.BindingOperations.SetBinding(this, MsuMonitorOutputPanelControl.CameraNoProperty, b);
            // The buttons and analog items start disabled, and keep that state until SetCameraNo
            // attaches enable bindings for a camera.
            this.btnMarker.IsEnabled = false;
            this.btnMod.IsEnabled = false;
            this.GateMarker.Enable = false;
            this.ModLevel.Enable = false;
        }
        
        public Telririx.Common.CnaClassLibrary.Cnalib GetCna() {
            return this.m_cna;
        }
        
        public string GetPanelName() {
            return "Monitor Output";
        }
        
        public Telririx.Common.CommandPanelIF.PanelId GetPanelId() {
            return Telririx.Common.CommandPanelIF.PanelId.PI_MONITOR_OUTPUT;
        }
        
        /// <summary>
        /// Returns the applied number, which can lag the bound property by one timer tick.
        /// </summary>
        public int GetCameraNo() {
            return this.m_cameraNo;
        }
        
        /// <summary>
        /// Called for each change of the property, including the one raised by the binding in
        /// Initialize. If the timer is already running, only Tag is replaced, so changes that
        /// arrive before a tick are applied once, with the latest number.
        /// </summary>
        private static void OnCameraNoChanged(System.Windows.DependencyObject obj, DependencyPropertyChangedEventArgs args) {
            MsuMonitorOutputPanelControl control = ((MsuMonitorOutputPanelControl)(obj));
            int cameraNo = ((int)(obj.GetValue(MsuMonitorOutputPanelControl.CameraNoProperty)));
            control.m_cameraChangeTimer.Tag = cameraNo;
            control.m_cameraChangeTimer.Start();
        }
        
        /// <summary>
        /// Stopping first makes each start of the timer lead to a single SetCameraNo call.
        /// </summary>
        private void CameraChangeTimer_Tick(object sender, EventArgs e) {
            System.Windows.Threading.DispatcherTimer timer = (sender as System.Windows.Threading.DispatcherTimer);
            timer.Stop();
            // The unboxing cast matches because OnCameraNoChanged stored an int in Tag.
            int cameraNo = ((int)(timer.Tag));
            this.SetCameraNo(cameraNo);
        }
        
        /// <summary>
        /// Rebinds all four controls to a new camera. Every existing binding is removed first, so
        /// no control stays bound to the previous camera's values. For a negative number the
        /// controls are left without bindings.
        /// </summary>
        private void SetCameraNo(int cameraNo) {
            this.m_cameraNo = cameraNo;
            // The IsDataBound checks make clearing harmless when nothing is bound yet, as on the
            // first call.
            if (System.Windows.Data.BindingOperations.IsDataBound(this.btnMarker, System.Windows.FrameworkElement.StyleProperty)) {
                System.Windows.Data.BindingOperations.ClearBinding(this.btnMarker, System.Windows.FrameworkElement.StyleProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(this.btnMarker, System.Windows.UIElement.IsEnabledProperty)) {
                System.Windows.Data.BindingOperations.ClearBinding(this.btnMarker, System.Windows.UIElement.IsEnabledProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(this.btnMod, System.Windows.FrameworkElement.StyleProperty)) {
                System.Windows.Data.BindingOperations.ClearBinding(this.btnMod, System.Windows.FrameworkElement.StyleProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(this.btnMod, System.Windows.UIElement.IsEnabledProperty)) {
                System.Windows.Data.BindingOperations.ClearBinding(this.btnMod, System.Windows.UIElement.IsEnabledProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(this.GateMarker.TextBoxControl, System.Windows.Controls.TextBox.TextProperty)) {
                System.Windows.Data.BindingOperations.ClearBinding(this.GateMarker.TextBoxControl, System.Windows.Controls.TextBox.TextProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(this.GateMarker, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty)) {
                System.Windows.Data.BindingOperations.ClearBinding(this.GateMarker, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(this.ModLevel.TextBoxControl, System.Windows.Controls.TextBox.TextProperty)) {
                System.Windows.Data.BindingOperations.ClearBinding(this.ModLevel.TextBoxControl, System.Windows.Controls.TextBox.TextProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(this.ModLevel, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty)) {
                System.Windows.Data.BindingOperations.ClearBinding(this.ModLevel, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            }
            // Negative numbers such as the -1 default skip binding; m_cameraNo is used directly as
            // an index, so it must be a valid index into CnaValueArray.
            if ((this.m_cameraNo >= 0)) {
                // The marker button's style follows the camera's MonitorOutput43MarkerOn through
                // the blue button style converter.
                System.Windows.Data.Binding binding1 = new System.Windows.Data.Binding("MonitorOutput43MarkerOn");
                binding1.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                binding1.Mode = System.Windows.Data.BindingMode.OneWay;
                binding1.Converter = new Telririx.Common.MsuConverter.CnaBoolValueToBlueCustomButtonStyleConverter();
                System.Windows.Data.BindingOperations.SetBinding(this.btnMarker, System.Windows.FrameworkElement.StyleProperty, binding1);
                // Enable state comes from EnableMultiValueConverter, which gets the five shared
                // status values and then the button's own value, in the order that
                // AddBindingCollection adds them.
                System.Windows.Data.MultiBinding multiCommonBinding1 = new System.Windows.Data.MultiBinding();
                System.Collections.ObjectModel.Collection<BindingBase> multiBindings1 = multiCommonBinding1.Bindings;
                this.AddBindingCollection(multiBindings1, "MonitorOutput43MarkerOn");
                multiCommonBinding1.Converter = new Telririx.Common.MsuConverter.EnableMultiValueConverter();
                multiCommonBinding1.Mode = System.Windows.Data.BindingMode.OneWay;
                System.Windows.Data.BindingOperations.SetBinding(this.btnMarker, System.Windows.UIElement.IsEnabledProperty, multiCommonBinding1);
                // The mod button is wired the same way as the marker button, with
                // MonitorOutput43ModOn.
                System.Windows.Data.Binding binding2 = new System.Windows.Data.Binding("MonitorOutput43ModOn");
                binding2.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                binding2.Mode = System.Windows.Data.BindingMode.OneWay;
                binding2.Converter = new Telririx.Common.MsuConverter.CnaBoolValueToBlueCustomButtonStyleConverter();
                System.Windows.Data.BindingOperations.SetBinding(this.btnMod, System.Windows.FrameworkElement.StyleProperty, binding2);
                System.Windows.Data.MultiBinding multiCommonBinding2 = new System.Windows.Data.MultiBinding();
                System.Collections.ObjectModel.Collection<BindingBase> multiBindings2 = multiCommonBinding2.Bindings;
                this.AddBindingCollection(multiBindings2, "MonitorOutput43ModOn");
                multiCommonBinding2.Converter = new Telririx.Common.MsuConverter.EnableMultiValueConverter();
                multiCommonBinding2.Mode = System.Windows.Data.BindingMode.OneWay;
                System.Windows.Data.BindingOperations.SetBinding(this.btnMod, System.Windows.UIElement.IsEnabledProperty, multiCommonBinding2);
                // The analog items show their value through the inner TextBox, while their enable
                // binding targets the item itself.
                System.Windows.Data.Binding binding3 = new System.Windows.Data.Binding("MonitorOutputGateMarker");
                binding3.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                binding3.Mode = System.Windows.Data.BindingMode.OneWay;
                binding3.Converter = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter();
                System.Windows.Data.BindingOperations.SetBinding(this.GateMarker.TextBoxControl, System.Windows.Controls.TextBox.TextProperty, binding3);
                System.Windows.Data.MultiBinding multiCommonBinding3 = new System.Windows.Data.MultiBinding();
                System.Collections.ObjectModel.Collection<BindingBase> multiBindings3 = multiCommonBinding3.Bindings;
                this.AddBindingCollection(multiBindings3, "MonitorOutputGateMarker");
                multiCommonBinding3.Converter = new Telririx.Common.MsuConverter.EnableMultiValueConverter();
                multiCommonBinding3.Mode = System.Windows.Data.BindingMode.OneWay;
                System.Windows.Data.BindingOperations.SetBinding(this.GateMarker, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty, multiCommonBinding3);
                System.Windows.Data.Binding binding4 = new System.Windows.Data.Binding("MonitorOutputModLevel");
                binding4.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                binding4.Mode = System.Windows.Data.BindingMode.OneWay;
                binding4.Converter = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter();
                System.Windows.Data.BindingOperations.SetBinding(this.ModLevel.TextBoxControl, System.Windows.Controls.TextBox.TextProperty, binding4);
                System.Windows.Data.MultiBinding multiCommonBinding4 = new System.Windows.Data.MultiBinding();
                System.Collections.ObjectModel.Collection<BindingBase> multiBindings4 = multiCommonBinding4.Bindings;
                this.AddBindingCollection(multiBindings4, "MonitorOutputModLevel");
                multiCommonBinding4.Converter = new Telririx.Common.MsuConverter.EnableMultiValueConverter();
                multiCommonBinding4.Mode = System.Windows.Data.BindingMode.OneWay;
                System.Windows.Data.BindingOperations.SetBinding(this.ModLevel, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty, multiCommonBinding4);
            }
        }
        
        /// <summary>
        /// Appends bindings in a fixed order to Connect, CameraPower, ReservePanelActive, Parallel
        /// and ReserveIrisMbActive of the current camera, then to propertyName when it is not null
        /// or empty. A multi-value converter receives values by position, so changing this order
        /// changes what the converter reads. With a negative camera number nothing is added.
        /// </summary>
        private void AddBindingCollection(System.Collections.ObjectModel.Collection<BindingBase> bindings, string propertyName) {
            if ((this.m_cameraNo >= 0)) {
                System.Windows.Data.Binding binding1 = new System.Windows.Data.Binding("Connect");
                binding1.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                binding1.Mode = System.Windows.Data.BindingMode.OneWay;
                bindings.Add(binding1);
                System.Windows.Data.Binding binding2 = new System.Windows.Data.Binding("CameraPower");
                binding2.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                binding2.Mode = System.Windows.Data.BindingMode.OneWay;
                bindings.Add(binding2);
                System.Windows.Data.Binding binding3 = new System.Windows.Data.Binding("ReservePanelActive");
                binding3.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                binding3.Mode = System.Windows.Data.BindingMode.OneWay;
                bindings.Add(binding3);
                System.Windows.Data.Binding binding4 = new System.Windows.Data.Binding("Parallel");
                binding4.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                binding4.Mode = System.Windows.Data.BindingMode.OneWay;
                bindings.Add(binding4);
                System.Windows.Data.Binding binding5 = new System.Windows.Data.Binding("ReserveIrisMbActive");
                binding5.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                binding5.Mode = System.Windows.Data.BindingMode.OneWay;
                bindings.Add(binding5);
                if ((string.IsNullOrEmpty(propertyName) != true)) {
                    System.Windows.Data.Binding binding6 = new System.Windows.Data.Binding(propertyName);
                    binding6.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                    binding6.Mode = System.Windows.Data.BindingMode.OneWay;
                    bindings.Add(binding6);
                }
            }
        }
        
        /// <summary>
        /// Click and PreviewMouseLeftButtonDown both lead to Send43Marker, and the app's
        /// ButtonTrigger setting picks which one acts, so a single press sends once.
        /// </summary>
        private void btnMarker_Click(object sender, System.Windows.RoutedEventArgs e) {
            if ((((Telririx.Msupc1.App)(System.Windows.Application.Current)).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Click)) {
                this.Send43Marker();
            }
        }
        
        private void btnMarker_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            if ((((Telririx.Msupc1.App)(System.Windows.Application.Current)).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Down)) {
                this.Send43Marker();
            }
        }
        
        /// <summary>
        /// With AllOn set, sends an absolute command with the inverse of the camera's current
        /// MonitorOutput43MarkerOn, as a toggle: a value reading ON sends false. This happens only
        /// when a camera is selected and the value is valid. Without AllOn, sends a relative
        /// command with false arguments and no camera check.
        /// </summary>
        private void Send43Marker() {
            if (this.m_cna.AllOn) {
                if (((this.m_cameraNo >= 0) 
                            && this.m_cna.CnaValueArray[this.m_cameraNo].MonitorOutput43MarkerOn.m_valid)) {
                    this.m_cna.SendMonitorOutput43MarkerOnCom(true, Telririx.Common.CnaClassLibrary.CommandModifier.CM_ABS, !this.m_cna.CnaValueArray[this.m_cameraNo].MonitorOutput43MarkerOn.m_value, false);
                }
            }
            else {
                this.m_cna.SendMonitorOutput43MarkerOnCom(false, Telririx.Common.CnaClassLibrary.CommandModifier.CM_REL, false, false);
            }
        }
        
        /// <summary>
        /// Same trigger choice as for the marker button, leading to Send43Mod.
        /// </summary>
        private void btnMod_Click(object sender, System.Windows.RoutedEventArgs e) {
            if ((((Telririx.Msupc1.App)(System.Windows.Application.Current)).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Click)) {
                this.Send43Mod();
            }
        }
        
        private void btnMod_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            if ((((Telririx.Msupc1.App)(System.Windows.Application.Current)).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Down)) {
                this.Send43Mod();
            }
        }
        
        /// <summary>
        /// Same toggle logic as Send43Marker, applied to MonitorOutput43ModOn and its send method.
        /// </summary>
        private void Send43Mod() {
            if (this.m_cna.AllOn) {
                if (((this.m_cameraNo >= 0) 
                            && this.m_cna.CnaValueArray[this.m_cameraNo].MonitorOutput43ModOn.m_valid)) {
                    this.m_cna.SendMonitorOutput43ModOnCom(true, Telririx.Common.CnaClassLibrary.CommandModifier.CM_ABS, !this.m_cna.CnaValueArray[this.m_cameraNo].MonitorOutput43ModOn.m_value, false);
                }
            }
            else {
                this.m_cna.SendMonitorOutput43ModOnCom(false, Telririx.Common.CnaClassLibrary.CommandModifier.CM_REL, false, false);
            }
        }
        
        /// <summary>
        /// The analog handlers forward AllOn as the first argument instead of branching on it as
        /// the button senders do; each analog item has relative, absolute and clear forms.
        /// </summary>
        private void GateMarker_ChangeRel(short value) {
            this.m_cna.SendMonitorOutputGateMarkerCom(this.m_cna.AllOn, Telririx.Common.CnaClassLibrary.CommandModifier.CM_REL, value, null, false);
        }
        
        private void GateMarker_ChangeAbs(short value) {
            this.m_cna.SendMonitorOutputGateMarkerCom(this.m_cna.AllOn, Telririx.Common.CnaClassLibrary.CommandModifier.CM_ABS, value, null, false);
        }
        
        private void GateMarker_Clear() {
            this.m_cna.SendMonitorOutputGateMarkerCom(this.m_cna.AllOn, Telririx.Common.CnaClassLibrary.CommandModifier.CM_CLEAR, ((short)(0)), null, false);
        }
        
        /// <summary>
        /// Mod level uses the same three modes, sent through the 4:3 mod level command.
        /// </summary>
        private void ModLevel_ChangeRel(short value) {
            this.m_cna.SendMonitorOutput43ModLevelCom(this.m_cna.AllOn, Telririx.Common.CnaClassLibrary.CommandModifier.CM_REL, value, null, false);
        }
        
        private void ModLevel_ChangeAbs(short value) {
            this.m_cna.SendMonitorOutput43ModLevelCom(this.m_cna.AllOn, Telririx.Common.CnaClassLibrary.CommandModifier.CM_ABS, value, null, false);
        }
        
        private void ModLevel_Clear() {
            this.m_cna.SendMonitorOutput43ModLevelCom(this.m_cna.AllOn, Telririx.Common.CnaClassLibrary.CommandModifier.CM_CLEAR, ((short)(0)), null, false);
        }
        
        /// <summary>
        /// Asks for confirmation with the AllClearCaption and AnalogClearPanelInquireMessage
        /// resources; only OK clears gate marker and then mod level, in that order.
        /// </summary>
        private void ClearPanel() {
            string title = ((string)(Application.Current.FindResource("AllClearCaption")));
            if ((Telririx.CommonControls.MessageBoxBlackWindow.Show(((string)(Application.Current.FindResource("AnalogClearPanelInquireMessage"))), title, System.Windows.MessageBoxButton.OKCancel) == System.Windows.MessageBoxResult.OK)) {
                this.GateMarker_Clear();
                // Blocks the UI thread for SEND_COMMAND_WAIT_TIME between the two sends to space
                // the commands apart, and the panel does not repaint during the wait.
                System.Threading.Thread.Sleep(Telririx.Common.CnaClassLibrary.Cnalib.SEND_COMMAND_WAIT_TIME);
                this.ModLevel_Clear();
            }
        }
    }
}
