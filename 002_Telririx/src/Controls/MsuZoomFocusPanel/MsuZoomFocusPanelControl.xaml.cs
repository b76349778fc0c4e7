/*
 * Shows and operates the lens controls of one camera, chosen by the MsuCameraNo property of the
 * object passed to Initialize. A change of that number is deferred through a short
 * DispatcherTimer, then SetCameraNo drops every binding made for the previous camera and, for a
 * camera number of zero or more, rebinds each control to that camera's entry in the Cnalib value
 * array. Every control's enable state is a multi-binding over the camera's connection, power,
 * reservation and parallel flags. The Percent and Distance buttons flip ZoomSelect or FocusSelect,
 * which feed the zoom and focus text converters. Initialize must run before the camera number
 * changes, because the change callback uses the timer it creates.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Collections.ObjectModel;

using Telririx.Common.CommandPanelIF;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using Telririx.Common.MsuResources;
using Telririx.Controls.MsuNormalItem;
using Telririx.Controls.MsuAnalogItem;

using System.Windows.Threading;

namespace Telririx.Controls.MsuZoomFocusPanel
{
    /// <summary>
    /// MsuZoomFocusPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuZoomFocusPanelControl : UserControl, ICommandPanel,INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raised for ZoomSelect and FocusSelect, which SetBindingForAlgZoom and
        /// SetBindingForAlgFocus bind with this control as source; without the event their text
        /// would not switch after a button press.
        /// </summary>
        private void NotifyChanged(string property)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(property));
        }

        /// <summary>
        /// Holds the per-camera value array that every binding reads, and sends the lens, zoom and
        /// focus commands.
        /// </summary>
        private Cnalib m_cna;
        /// <summary>
        /// Used only as the binding source of MsuCameraNo; it is typed as object, so nothing else
        /// is read from it.
        /// </summary>
        private object m_msu;

        /// <summary>
        /// The camera currently bound; -1 means none, and every step that indexes CnaValueArray
        /// first checks for zero or more.
        /// </summary>
        private int m_cameraNo = -1;
        /// <summary>
        /// True while zoom is in percent mode, matching the Percent checkmark that Initialize
        /// shows.
        /// </summary>
        private bool m_ZoomSelect = true;
        private bool m_FocusSelect = true;
        /// <summary>
        /// Defers rebinding after a camera change; its Tag carries the camera number to apply.
        /// </summary>
        private DispatcherTimer m_cameraChangeTimer;

        public MsuZoomFocusPanelControl()
        {
            InitializeComponent();
        }

        public void Initialize(Cnalib cna, object msu)
        {
            m_cna = cna;
            m_msu = msu;

            m_cameraChangeTimer = new DispatcherTimer();
            m_cameraChangeTimer.Tick += new EventHandler(CameraChangeTimer_Tick);
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            // Binds the dependency property one way, so only changes on m_msu reach
            // OnCameraNoChanged.
            Binding bindng = new Binding("MsuCameraNo");
            bindng.Source = m_msu;
            bindng.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(this, CameraNoProperty, bindng);

            // Starts the controls disabled until a camera's enable bindings take over.
            this.ControlMode.Enable = false;
            this.algZoom.Enable = false;
            this.algFocus.Enable = false;

            // Shows the Percent checkmarks to match ZoomSelect and FocusSelect both starting as
            // true.
            this.rdoZoomPercent.CheckmarkIsVisible = true;
            this.rdoFocusPercent.CheckmarkIsVisible = true;
        }

        public Cnalib GetCna()
        {
            return m_cna;
        }

        public string GetPanelName()
        {
            return "Zoom/Focus";
        }

        public PanelId GetPanelId()
        {
            return PanelId.PI_ZOOM_FOCUS;
        }

        /// <summary>
        /// Returns the applied number, which may lag MsuCameraNo by up to one timer interval.
        /// </summary>
        public int GetCameraNo()
        {
            return m_cameraNo;
        }

        public bool ZoomSelect
        {
            set
            {
                // Sets and notifies only on an actual change, so a repeated press causes no
                // rebinding work.
                if (m_ZoomSelect != value)
                {
                    m_ZoomSelect = value;
                    NotifyChanged("ZoomSelect");
                }
            }
            get { return m_ZoomSelect; }
        }

        public bool FocusSelect
        {
            set
            {
                if (m_FocusSelect != value)
                {
                    m_FocusSelect = value;
                    NotifyChanged("FocusSelect");
                }
            }
            get { return m_FocusSelect; }
        }

        /// <summary>
        /// Registered under the name MsuCameraNo with -1 as default, the same value m_cameraNo
        /// starts with, so the default itself never triggers a rebind.
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty = DependencyProperty.Register(
            "MsuCameraNo",
            typeof(int),
            typeof(MsuZoomFocusPanelControl),
            new PropertyMetadata(-1, new PropertyChangedCallback(OnCameraNoChanged)));
        /// <summary>
        /// Rebinds in a later timer tick instead of directly. Tag is overwritten on each change, so
        /// the tick uses whatever number arrived last.
        /// </summary>
        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuZoomFocusPanelControl ctrl = (MsuZoomFocusPanelControl)obj;
            int cameraNo = (int)obj.GetValue(CameraNoProperty);
            ctrl.m_cameraChangeTimer.Tag = cameraNo;
            ctrl.m_cameraChangeTimer.Start();
        }

        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            DispatcherTimer dt = sender as DispatcherTimer;
            // Stops first so the timer acts as a one-shot and each change rebinds only once.
            dt.Stop();
            int cameraNo = (int)dt.Tag;
            SetCameraNo(cameraNo);
        }

        /// <summary>
        /// Clears the old bindings before applying new ones so that no control keeps reading the
        /// previous camera's values. For a camera number below zero the controls are left with no
        /// bindings at all.
        /// </summary>
        private void SetCameraNo(int cameraNo)
        {
            m_cameraNo = cameraNo;
            ClearControlBinding();

            if (m_cameraNo >= 0)
            {
                SetBindingForControlMode();
                SetBindingForRdoZoomDistance();
                SetBindingForRdoZoomPercent();
                SetBindingForAlgZoom();
                SetBindingForRdoFocusDistance();
                SetBindingForRdoFocusPercent();
                SetBindingForAlgFocus();
            }
        }

        /// <summary>
        /// Must cover every property that the SetBindingFor methods bind; a binding added there
        /// needs a matching line here, or it would keep reading the previous camera.
        /// </summary>
        private void ClearControlBinding()
        {
            ClearBindingIfBound(ControlMode.TextBoxControl, TextBox.TextProperty);
            ClearBindingIfBound(ControlMode, MsuNormalItemControl.EnableProperty);
            ClearBindingIfBound(rdoZoomDistance, CustomButton.CheckmarkIsVisibleProperty);
            ClearBindingIfBound(rdoZoomDistance, UIElement.IsEnabledProperty);
            ClearBindingIfBound(rdoZoomPercent, CustomButton.CheckmarkIsVisibleProperty);
            ClearBindingIfBound(rdoZoomPercent, UIElement.IsEnabledProperty);
            ClearBindingIfBound(algZoom.TextBoxControl, TextBox.TextProperty);
            ClearBindingIfBound(algZoom, MsuAnalogItemControl.EnableProperty);
            ClearBindingIfBound(rdoFocusDistance, CustomButton.CheckmarkIsVisibleProperty);
            ClearBindingIfBound(rdoFocusDistance, UIElement.IsEnabledProperty);
            ClearBindingIfBound(rdoFocusPercent, CustomButton.CheckmarkIsVisibleProperty);
            ClearBindingIfBound(rdoFocusPercent, UIElement.IsEnabledProperty);
            ClearBindingIfBound(algFocus.TextBoxControl, TextBox.TextProperty);
            ClearBindingIfBound(algFocus, MsuAnalogItemControl.EnableProperty);
        }

        /// <summary>
        /// Skips properties that have no binding, so it also works on the first call and after a
        /// camera number below zero.
        /// </summary>
        private static void ClearBindingIfBound(DependencyObject target, DependencyProperty property)
        {
            if (BindingOperations.IsDataBound(target, property))
            {
                BindingOperations.ClearBinding(target, property);
            }
        }

        /// <summary>
        /// Builds a one-way multi-binding whose converter receives, in order, Connect, CameraPower,
        /// ReservePanelActive, Parallel, ReserveIrisMbActive and then propertyName if one is given.
        /// The converter relies on that order, and the parameter is set only when it is not null.
        /// With a camera number below zero the binding has no sources.
        /// </summary>
        private void SetEnableBinding(DependencyObject target, DependencyProperty property, string propertyName, object converterParameter)
        {
            MultiBinding multi = new MultiBinding();
            AddBindingCollection(multi.Bindings, propertyName);
            multi.Converter = new EnableMultiValueConverter();
            multi.Mode = BindingMode.OneWay;
            if (converterParameter != null)
            {
                multi.ConverterParameter = converterParameter;
            }
            BindingOperations.SetBinding(target, property, multi);
        }

        private void SetBindingForControlMode()
        {
            // Shows the camera's LensRemoteControl byte as text through its converter.
            Binding bind = new Binding("LensRemoteControl");
            bind.Source = m_cna.CnaValueArray[m_cameraNo];
            bind.Mode = BindingMode.OneWay;
            bind.Converter = new ByteToLensRemoteControlConverter();
            BindingOperations.SetBinding(ControlMode.TextBoxControl, TextBox.TextProperty, bind);

            // Adds LensRemoteControl as a sixth value to the enable inputs, with no converter
            // parameter.
            SetEnableBinding(ControlMode, MsuNormalItemControl.EnableProperty, "LensRemoteControl", null);
        }

        private void SetBindingForRdoZoomDistance()
        {
            // Both zoom mode buttons and the zoom and focus value controls use the same five
            // enable inputs and the same byte parameter, 6.
            SetEnableBinding(rdoZoomDistance, UIElement.IsEnabledProperty, null, (byte)6);
        }

        private void SetBindingForRdoZoomPercent()
        {
            SetEnableBinding(rdoZoomPercent, UIElement.IsEnabledProperty, null, (byte)6);
        }

        private void SetBindingForAlgZoom()
        {
            // The converter receives ZoomSelect first, then the percent value and then the
            // millimetre value, so it is re-run whenever the mode or either reading changes.
            MultiBinding multi = new MultiBinding();

            Binding bind = new Binding("ZoomSelect");
            bind.Source = this;
            bind.Mode = BindingMode.OneWay;
            multi.Bindings.Add(bind);

            bind = new Binding("ZoomValuePercent");
            bind.Source = m_cna.CnaValueArray[m_cameraNo];
            bind.Mode = BindingMode.OneWay;
            multi.Bindings.Add(bind);

            bind = new Binding("ZoomValueMilliMeter");
            bind.Source = m_cna.CnaValueArray[m_cameraNo];
            bind.Mode = BindingMode.OneWay;
            multi.Bindings.Add(bind);

            multi.Converter = new ZoomMultiValueConverter();
            multi.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(algZoom.TextBoxControl, TextBox.TextProperty, multi);

            SetEnableBinding(algZoom, MsuAnalogItemControl.EnableProperty, null, (byte)6);
        }

        private void SetBindingForRdoFocusDistance()
        {
            SetEnableBinding(rdoFocusDistance, UIElement.IsEnabledProperty, null, (byte)6);
        }

        private void SetBindingForRdoFocusPercent()
        {
            SetEnableBinding(rdoFocusPercent, UIElement.IsEnabledProperty, null, (byte)6);
        }

        private void SetBindingForAlgFocus()
        {
            // Same layout as the zoom binding, with FocusSelect followed by the percent value and
            // the metre value.
            MultiBinding multi = new MultiBinding();

            Binding bind = new Binding("FocusSelect");
            bind.Source = this;
            bind.Mode = BindingMode.OneWay;
            multi.Bindings.Add(bind);

            bind = new Binding("FocusValuePercent");
            bind.Source = m_cna.CnaValueArray[m_cameraNo];
            bind.Mode = BindingMode.OneWay;
            multi.Bindings.Add(bind);

            bind = new Binding("FocusValueMeter");
            bind.Source = m_cna.CnaValueArray[m_cameraNo];
            bind.Mode = BindingMode.OneWay;
            multi.Bindings.Add(bind);

            multi.Converter = new FocusMultiValueConverter();
            multi.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(algFocus.TextBoxControl, TextBox.TextProperty, multi);

            SetEnableBinding(algFocus, MsuAnalogItemControl.EnableProperty, null, (byte)6);
        }

        /// <summary>
        /// Every binding reads the camera's entry in CnaValueArray one way; the array index is
        /// m_cameraNo.
        /// </summary>
        private void AddBindingCollection(Collection<BindingBase> bindings, string propertyName)
        {
            if (m_cameraNo >= 0)
            {
                Binding bind = new Binding("Connect");
                bind.Source = m_cna.CnaValueArray[m_cameraNo];
                bind.Mode = BindingMode.OneWay;
                bindings.Add(bind);

                bind = new Binding("CameraPower");
                bind.Source = m_cna.CnaValueArray[m_cameraNo];
                bind.Mode = BindingMode.OneWay;
                bindings.Add(bind);

                bind = new Binding("ReservePanelActive");
                bind.Source = m_cna.CnaValueArray[m_cameraNo];
                bind.Mode = BindingMode.OneWay;
                bindings.Add(bind);

                bind = new Binding("Parallel");
                bind.Source = m_cna.CnaValueArray[m_cameraNo];
                bind.Mode = BindingMode.OneWay;
                bindings.Add(bind);

                bind = new Binding("ReserveIrisMbActive");
                bind.Source = m_cna.CnaValueArray[m_cameraNo];
                bind.Mode = BindingMode.OneWay;
                bindings.Add(bind);

                // A null or empty name adds nothing, which is how the buttons and value controls
                // get only the five shared inputs.
                if (!string.IsNullOrEmpty(propertyName))
                {
                    bind = new Binding(propertyName);
                    bind.Source = m_cna.CnaValueArray[m_cameraNo];
                    bind.Mode = BindingMode.OneWay;
                    bindings.Add(bind);
                }
            }
        }

        /// <summary>
        /// A positive value sends absolute 128 and anything else sends 64; for example 3 sends 128,
        /// while 0 and -2 both send 64. This handler does not check m_cameraNo or ZoomFocusActive.
        /// </summary>
        private void ControlMode_ChangeRel(System.Int16 value)
        {
            if (value > 0)
            {
                m_cna.SendLensRemoteControlCom(
                    m_cna.AllOn,
                    CommandModifier.CM_ABS,
                    (byte)CommandBitMask.INC_COM_DATA,
                    null,
                    false);
            }
            else
            {
                m_cna.SendLensRemoteControlCom(
                    m_cna.AllOn,
                    CommandModifier.CM_ABS,
                    (byte)CommandBitMask.DEC_COM_DATA,
                    null,
                    false);
            }
        }

        private void rdoZoomDistance_Click(object sender, RoutedEventArgs e)
        {
            Telririx.Msupc1.App app = (Telririx.Msupc1.App)Application.Current;
            // App.ButtonTrigger selects whether Click or PreviewMouseLeftButtonDown does the work,
            // so each press takes effect in only one of the paired handlers.
            if (app.ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Click)
            {
                // Acts only when leaving percent mode; pressing the already selected button
                // changes nothing.
                if (this.ZoomSelect == true)
                {
                    this.ZoomSelect = false;
                    // The checkmarks are set directly, so they and ZoomSelect must be changed
                    // together to stay in step.
                    this.rdoZoomDistance.CheckmarkIsVisible = true;
                    this.rdoZoomPercent.CheckmarkIsVisible = false;
                }
            }
        }
        private void rdoZoomDistance_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Telririx.Msupc1.App app = (Telririx.Msupc1.App)Application.Current;
            // This PreviewMouseLeftButtonDown handler repeats the Click handler above and acts
            // only when the trigger is PreviewMouseDown.
            if (app.ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Down)
            {
                if (this.ZoomSelect == true)
                {
                    this.ZoomSelect = false;
                    this.rdoZoomDistance.CheckmarkIsVisible = true;
                    this.rdoZoomPercent.CheckmarkIsVisible = false;
                }
            }
        }
        private void rdoZoomPercent_Click(object sender, RoutedEventArgs e)
        {
            Telririx.Msupc1.App app = (Telririx.Msupc1.App)Application.Current;
            if (app.ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Click)
            {
                // Returns zoom to percent mode; the Distance checkmark is cleared as the Percent
                // one is set.
                if (this.ZoomSelect == false)
                {
                    this.ZoomSelect = true;
                    this.rdoZoomDistance.CheckmarkIsVisible = false;
                    this.rdoZoomPercent.CheckmarkIsVisible = true;
                }
            }
        }
        private void rdoZoomPercent_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Telririx.Msupc1.App app = (Telririx.Msupc1.App)Application.Current;
            if (app.ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Down)
            {
                if (this.ZoomSelect == false)
                {
                    this.ZoomSelect = true;
                    this.rdoZoomDistance.CheckmarkIsVisible = false;
                    this.rdoZoomPercent.CheckmarkIsVisible = true;
                }
            }
        }
        /// <summary>
        /// The four focus handlers mirror the zoom ones but use FocusSelect and the focus buttons.
        /// </summary>
        private void rdoFocusDistance_Click(object sender, RoutedEventArgs e)
        {
            Telririx.Msupc1.App app = (Telririx.Msupc1.App)Application.Current;
            if (app.ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Click)
            {
                if (this.FocusSelect == true)
                {
                    this.FocusSelect = false;
                    this.rdoFocusDistance.CheckmarkIsVisible = true;
                    this.rdoFocusPercent.CheckmarkIsVisible = false;
                }
            }
        }
        private void rdoFocusDistance_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Telririx.Msupc1.App app = (Telririx.Msupc1.App)Application.Current;
            if (app.ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Down)
            {
                if (this.FocusSelect == true)
                {
                    this.FocusSelect = false;
                    this.rdoFocusDistance.CheckmarkIsVisible = true;
                    this.rdoFocusPercent.CheckmarkIsVisible = false;
                }
            }
        }
        private void rdoFocusPercent_Click(object sender, RoutedEventArgs e)
        {
            Telririx.Msupc1.App app = (Telririx.Msupc1.App)Application.Current;
            if (app.ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Click)
            {
                if (this.FocusSelect == false)
                {
                    this.FocusSelect = true;
                    this.rdoFocusDistance.CheckmarkIsVisible = false;
                    this.rdoFocusPercent.CheckmarkIsVisible = true;
                }
            }
        }
        private void rdoFocusPercent_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Telririx.Msupc1.App app = (Telririx.Msupc1.App)Application.Current;
            if (app.ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Down)
            {
                if (this.FocusSelect == false)
                {
                    this.FocusSelect = true;
                    this.rdoFocusDistance.CheckmarkIsVisible = false;
                    this.rdoFocusPercent.CheckmarkIsVisible = true;
                }
            }
        }

        /// <summary>
        /// Sends a relative zoom step of the given size only when a camera is selected and its
        /// ZoomFocusActive value is both valid and true; in every other case the step is dropped
        /// without notice.
        /// </summary>
        private void Zoom_ChangeRel(System.Int16 value)
        {
            if (m_cameraNo >= 0)
            {
                if (m_cna.CnaValueArray[m_cameraNo].ZoomFocusActive.m_valid == true &&
                    m_cna.CnaValueArray[m_cameraNo].ZoomFocusActive.m_value == true)
                {
                    m_cna.SendZoomControlCom(m_cna.AllOn, CommandModifier.CM_REL, value, null,
                            true);
                }
            }
        }

        /// <summary>
        /// Follows the same rule as Zoom_ChangeRel and sends a relative focus step of the given
        /// size.
        /// </summary>
        private void Focus_ChangeRel(System.Int16 value)
        {
            if (m_cameraNo >= 0)
            {
                if (m_cna.CnaValueArray[m_cameraNo].ZoomFocusActive.m_valid == true &&
                    m_cna.CnaValueArray[m_cameraNo].ZoomFocusActive.m_value == true)
                {
                    m_cna.SendFocusControlCom(m_cna.AllOn, CommandModifier.CM_REL, value, null,
                            true);
                }
            }
        }

    }
}
