/*
 * Shows and switches one camera's optical filters. The panel follows a camera number read from the
 * object passed to Initialize. It rebinds each button's style and enabled state to that camera's
 * entry in m_cna.CnaValueArray, and it turns button presses into filter commands sent through
 * m_cna. Initialize must run first, because it stores the Cnalib and the source object and creates
 * the timer that OnCameraNoChanged needs, and only then binds the camera number. A camera change
 * is parked on that timer and applied on the next tick by SetCameraNo, which clears all old
 * bindings and builds new ones for a number of zero or more. Every button has both a Click and a
 * PreviewMouseLeftButtonDown handler, and the application's ButtonTrigger setting decides which of
 * the two actually sends.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;

using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuResources;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.MsuConverter;
using Telririx.Msupc1;

namespace Telririx.Controls.MsuOpticalFilterPanel
{
    /// <summary>
    /// MsuOpticalFilterPanelControl.xaml 
    /// </summary>
    public partial class MsuOpticalFilterPanelControl : UserControl, ICommandPanel
    {

        /// <summary>
        /// Registered under the name MsuCameraNo with a default of -1; Initialize binds it one way
        /// to the source object's MsuCameraNo property, and every change runs OnCameraNoChanged.
        /// Because the default is -1, no callback runs until the bound value first differs from -1.
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty =
            DependencyProperty.Register("MsuCameraNo",
                typeof(int), typeof(MsuOpticalFilterPanelControl),
                new PropertyMetadata(-1,
                                     new PropertyChangedCallback(OnCameraNoChanged)));

        /// <summary>
        /// Both the value store and the command sender: every binding source in this panel is
        /// CnaValueArray indexed by the camera number, and every Send method goes through it. It is
        /// null until Initialize stores it.
        /// </summary>
        Cnalib m_cna;
        /// <summary>
        /// Used only as the source of the MsuCameraNo binding.
        /// </summary>
        object m_msu;
        /// <summary>
        /// Camera number actually applied to the bindings. It stays -1 until the first timer tick
        /// and lags the dependency property by one tick; a negative value means no camera's values
        /// are bound.
        /// </summary>
        int m_cameraNo = -1;
        /// <summary>
        /// Carries a pending camera number in its Tag from OnCameraNoChanged to
        /// CameraChangeTimer_Tick; it has to exist before the camera number binding is set.
        /// </summary>
        DispatcherTimer m_cameraChangeTimer;

        public MsuOpticalFilterPanelControl()
        {
            // Only builds the XAML tree; the filter controls stay unbound until Initialize and a
            // later camera change.
            InitializeComponent();
        }

        #region ICommandPanel Member

        /// <summary>
        /// Call once before the panel is used. It stores the collaborators, prepares a 10 ms timer
        /// for camera changes, binds the camera number and disables every filter control, so
        /// nothing can be pressed before enabled bindings exist for a camera.
        /// </summary>
        public void Initialize(Cnalib cna, object msu)
        {
            m_cna = cna;
            m_msu = msu;
            // The timer is created before the binding below because setting that binding can raise
            // OnCameraNoChanged at once, and that callback starts this timer.
            m_cameraChangeTimer = new DispatcherTimer();
            m_cameraChangeTimer.Tick += new EventHandler(CameraChangeTimer_Tick);
            // The delay moves the rebinding out of the property-changed callback and onto a later
            // dispatcher tick.
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            Binding binding;
            // Camera No
            binding = new Binding("MsuCameraNo");
            // One way only: the panel reads the camera number from the source object and never
            // writes it back.
            binding.Source = m_msu;
            binding.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(this, MsuOpticalFilterPanelControl.CameraNoProperty, binding);
                        
            // These local false values hold only until SetCameraNo replaces them with IsEnabled
            // bindings for a camera number of zero or more.
            btnFilterCtrl.IsEnabled = false;
            lblNdFilter.IsEnabled = false;
            buttonNDFilter1.IsEnabled = false;
            buttonNDFilter2.IsEnabled = false;
            buttonNDFilter3.IsEnabled = false;
            buttonNDFilter4.IsEnabled = false;
            buttonNDFilter5.IsEnabled = false;
            lblCcFilter.IsEnabled = false;
            buttonCCFilter1.IsEnabled = false;
            buttonCCFilter2.IsEnabled = false;
            buttonCCFilter3.IsEnabled = false;
            buttonCCFilter4.IsEnabled = false;
            buttonCCFilter5.IsEnabled = false;
            btn5600k.IsEnabled = false;
        }

        /// <summary>
        /// Returns the Cnalib given to Initialize, or null before Initialize.
        /// </summary>
        public Cnalib GetCna()
        {
            return m_cna;
        }

        public string GetPanelName()
        {
            // Fixed display name; it does not depend on the camera.
            return ("Optical Filter");
        }

        public PanelId GetPanelId()
        {
            // Fixed identifier for this panel type.
            return PanelId.PI_OPTICAL_FILTER;
        }

        public int GetCameraNo()
        {
            // Returns the applied number, which can briefly differ from the bound MsuCameraNo
            // until the timer ticks.
            return m_cameraNo;
        }


        #endregion

        /// <summary>
        /// Does not rebind here; it stores the new number in the timer's Tag and starts the timer.
        /// If several changes arrive before a tick, each one overwrites Tag, so only the latest is
        /// applied; for example, changes to 2 and then 3 before the tick lead to a single
        /// SetCameraNo(3).
        /// </summary>
        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var control = (MsuOpticalFilterPanelControl)obj;
            int newCameraNo = (int)obj.GetValue(CameraNoProperty);
            control.m_cameraChangeTimer.Tag = newCameraNo;
            control.m_cameraChangeTimer.Start();
        }

        /// <summary>
        /// Runs on the dispatcher thread. The timer is stopped first so that each start leads to
        /// only one SetCameraNo call.
        /// </summary>
        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            var timer = sender as DispatcherTimer;
            timer.Stop();
            // Tag is unboxed as an int; in this panel only OnCameraNoChanged sets it.
            int camNo = (int)timer.Tag;
            SetCameraNo(camNo);
        }

        /// <summary>
        /// Moves all bindings to the given camera. It first clears every existing Style and
        /// IsEnabled binding on the buttons and the IsEnabled bindings on the two labels, then, for
        /// a number of zero or more, binds each element to properties of
        /// m_cna.CnaValueArray[cameraNo]. Clearing first means no element keeps following the
        /// previous camera's value object.
        /// </summary>
        private void SetCameraNo(int cameraNo)
        {
            // Set before any binding is built, because AddBindingCollection reads m_cameraNo to
            // pick its source.
            m_cameraNo = cameraNo;

            // Each ClearBinding is guarded by IsDataBound, so only properties that are bound get
            // cleared. The label checks use Label.IsEnabledProperty, which is the inherited
            // UIElement.IsEnabledProperty.
            if (BindingOperations.IsDataBound(btnFilterCtrl, CustomButton.StyleProperty))
            {
                BindingOperations.ClearBinding(btnFilterCtrl, CustomButton.StyleProperty);
            }
            if (BindingOperations.IsDataBound(btnFilterCtrl, UIElement.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(btnFilterCtrl, UIElement.IsEnabledProperty);
            }
            if (BindingOperations.IsDataBound(lblNdFilter, Label.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(lblNdFilter, Label.IsEnabledProperty);
            }
            if (BindingOperations.IsDataBound(buttonNDFilter1, CustomButton.StyleProperty))
            {
                BindingOperations.ClearBinding(buttonNDFilter1, CustomButton.StyleProperty);
            }
            if (BindingOperations.IsDataBound(buttonNDFilter1, UIElement.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(buttonNDFilter1, UIElement.IsEnabledProperty);
            }
            if (BindingOperations.IsDataBound(buttonNDFilter2, CustomButton.StyleProperty))
            {
                BindingOperations.ClearBinding(buttonNDFilter2, CustomButton.StyleProperty);
            }
            if (BindingOperations.IsDataBound(buttonNDFilter2, UIElement.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(buttonNDFilter2, UIElement.IsEnabledProperty);
            }
            if (BindingOperations.IsDataBound(buttonNDFilter3, CustomButton.StyleProperty))
            {
                BindingOperations.ClearBinding(buttonNDFilter3, CustomButton.StyleProperty);
            }
            if (BindingOperations.IsDataBound(buttonNDFilter3, UIElement.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(buttonNDFilter3, UIElement.IsEnabledProperty);
            }
            if (BindingOperations.IsDataBound(buttonNDFilter4, CustomButton.StyleProperty))
            {
                BindingOperations.ClearBinding(buttonNDFilter4, CustomButton.StyleProperty);
            }
            if (BindingOperations.IsDataBound(buttonNDFilter4, UIElement.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(buttonNDFilter4, UIElement.IsEnabledProperty);
            }
            if (BindingOperations.IsDataBound(buttonNDFilter5, CustomButton.StyleProperty))
            {
                BindingOperations.ClearBinding(buttonNDFilter5, CustomButton.StyleProperty);
            }
            if (BindingOperations.IsDataBound(buttonNDFilter5, UIElement.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(buttonNDFilter5, UIElement.IsEnabledProperty);
            }
            if (BindingOperations.IsDataBound(lblCcFilter, Label.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(lblCcFilter, Label.IsEnabledProperty);
            }
            if (BindingOperations.IsDataBound(buttonCCFilter1, CustomButton.StyleProperty))
            {
                BindingOperations.ClearBinding(buttonCCFilter1, CustomButton.StyleProperty);
            }
            if (BindingOperations.IsDataBound(buttonCCFilter1, UIElement.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(buttonCCFilter1, UIElement.IsEnabledProperty);
            }
            if (BindingOperations.IsDataBound(buttonCCFilter2, CustomButton.StyleProperty))
            {
                BindingOperations.ClearBinding(buttonCCFilter2, CustomButton.StyleProperty);
            }
            if (BindingOperations.IsDataBound(buttonCCFilter2, UIElement.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(buttonCCFilter2, UIElement.IsEnabledProperty);
            }
            if (BindingOperations.IsDataBound(buttonCCFilter3, CustomButton.StyleProperty))
            {
                BindingOperations.ClearBinding(buttonCCFilter3, CustomButton.StyleProperty);
            }
            if (BindingOperations.IsDataBound(buttonCCFilter3, UIElement.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(buttonCCFilter3, UIElement.IsEnabledProperty);
            }
            if (BindingOperations.IsDataBound(buttonCCFilter4, CustomButton.StyleProperty))
            {
                BindingOperations.ClearBinding(buttonCCFilter4, CustomButton.StyleProperty);
            }
            if (BindingOperations.IsDataBound(buttonCCFilter4, UIElement.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(buttonCCFilter4, UIElement.IsEnabledProperty);
            }
            if (BindingOperations.IsDataBound(buttonCCFilter5, CustomButton.StyleProperty))
            {
                BindingOperations.ClearBinding(buttonCCFilter5, CustomButton.StyleProperty);
            }
            if (BindingOperations.IsDataBound(buttonCCFilter5, UIElement.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(buttonCCFilter5, UIElement.IsEnabledProperty);
            }
            if (BindingOperations.IsDataBound(btn5600k, CustomButton.StyleProperty))
            {
                BindingOperations.ClearBinding(btn5600k, CustomButton.StyleProperty);
            }
            if (BindingOperations.IsDataBound(btn5600k, UIElement.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(btn5600k, UIElement.IsEnabledProperty);
            }

            // A negative number stops here, leaving the panel without bindings to any camera's
            // values.
            if (m_cameraNo >= 0)
            {
                Binding binding;

                #region filter ctrl
                // On
                binding = new Binding("FilterCtrlOn");
                // Style follows the selected camera's FilterCtrlOn. The converter gets
                // ConverterParameter false, where the ND and CC style bindings pass a position
                // index instead.
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                binding.Converter = new CnaBoolValueToGreenCustomButtonStyleConverter();
                binding.ConverterParameter = false;

                BindingOperations.SetBinding(btnFilterCtrl, CustomButton.StyleProperty, binding);

                // Enabled state comes from six values, the five shared state properties added by
                // AddBindingCollection followed by FilterCtrlOn, combined by
                // EnableMultiValueConverter.
                var multiBinding1 = new MultiBinding();
                AddBindingCollection(multiBinding1.Bindings, "FilterCtrlOn");
                multiBinding1.Converter = new EnableMultiValueConverter();
                multiBinding1.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(btnFilterCtrl, CustomButton.IsEnabledProperty, multiBinding1); // button enable binding
                #endregion
                #region filter ND
                //label
                var multiBinding2 = new MultiBinding();
                // The ND label is given the same six inputs as the ND buttons, with FilterND last,
                // so the label and buttons are fed identical values.
                AddBindingCollection(multiBinding2.Bindings, "FilterND");
                multiBinding2.Converter = new EnableMultiValueConverter();
                multiBinding2.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(lblNdFilter, System.Windows.Controls.Label.IsEnabledProperty, multiBinding2); // label enable binding

                //btn 1
                binding = new Binding("FilterND");
                // Each ND button binds FilterND with its own index, 0 to 4, as ConverterParameter.
                // That is the same index its handlers send through SendFilterND; for example,
                // button 1 uses parameter 0 and sends 0x00.
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.ConverterParameter = 0;
                binding.Mode = BindingMode.OneWay;
                binding.Converter = new CnaByteValueToBlueCustomButtonStyleConverter();

                BindingOperations.SetBinding(buttonNDFilter1, CustomButton.StyleProperty, binding); // btn 1 style binding

                // Each element gets a new MultiBinding with its own child bindings from
                // AddBindingCollection.
                var multiBinding3 = new MultiBinding();
                AddBindingCollection(multiBinding3.Bindings, "FilterND");
                multiBinding3.Converter = new EnableMultiValueConverter();
                multiBinding3.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(buttonNDFilter1, CustomButton.IsEnabledProperty, multiBinding3); // btn 1 enable binding

                //btn 2
                binding = new Binding("FilterND");
                // Button 2: parameter 1, matching the 0x01 its handlers send.
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.ConverterParameter = 1;
                binding.Mode = BindingMode.OneWay;
                binding.Converter = new CnaByteValueToBlueCustomButtonStyleConverter();

                BindingOperations.SetBinding(buttonNDFilter2, CustomButton.StyleProperty, binding); // btn 2 style binding

                var multiBinding4 = new MultiBinding();
                AddBindingCollection(multiBinding4.Bindings, "FilterND");
                multiBinding4.Converter = new EnableMultiValueConverter();
                multiBinding4.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(buttonNDFilter2, CustomButton.IsEnabledProperty, multiBinding4); // btn 2 enable binding

                //btn 3
                binding = new Binding("FilterND");
                // Button 3: parameter 2, matching 0x02.
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.ConverterParameter = 2;
                binding.Mode = BindingMode.OneWay;
                binding.Converter = new CnaByteValueToBlueCustomButtonStyleConverter();

                BindingOperations.SetBinding(buttonNDFilter3, CustomButton.StyleProperty, binding); // btn 3 style binding

                var multiBinding5 = new MultiBinding();
                AddBindingCollection(multiBinding5.Bindings, "FilterND");
                multiBinding5.Converter = new EnableMultiValueConverter();
                multiBinding5.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(buttonNDFilter3, CustomButton.IsEnabledProperty, multiBinding5); // btn 3 enable binding

                //btn 4
                binding = new Binding("FilterND");
                // Button 4: parameter 3, matching 0x03.
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.ConverterParameter = 3;
                binding.Mode = BindingMode.OneWay;
                binding.Converter = new CnaByteValueToBlueCustomButtonStyleConverter();

                BindingOperations.SetBinding(buttonNDFilter4, CustomButton.StyleProperty, binding); // btn 4 style binding

                var multiBinding6 = new MultiBinding();
                AddBindingCollection(multiBinding6.Bindings, "FilterND");
                multiBinding6.Converter = new EnableMultiValueConverter();
                multiBinding6.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(buttonNDFilter4, CustomButton.IsEnabledProperty, multiBinding6); // btn 4 enable binding

                //btn 5
                binding = new Binding("FilterND");
                // Button 5: parameter 4, matching 0x04.
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.ConverterParameter = 4;
                binding.Mode = BindingMode.OneWay;
                binding.Converter = new CnaByteValueToBlueCustomButtonStyleConverter();

                BindingOperations.SetBinding(buttonNDFilter5, CustomButton.StyleProperty, binding); // btn 5 style binding

                var multiBinding7 = new MultiBinding();
                AddBindingCollection(multiBinding7.Bindings, "FilterND");
                multiBinding7.Converter = new EnableMultiValueConverter();
                multiBinding7.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(buttonNDFilter5, CustomButton.IsEnabledProperty, multiBinding7); // btn 5 enable binding
                #endregion
                #region filter CC
                //label
                var multiBinding8 = new MultiBinding();
                // The CC label follows the same pattern as the ND label, with FilterCC as the last
                // enable input.
                AddBindingCollection(multiBinding8.Bindings, "FilterCC");
                multiBinding8.Converter = new EnableMultiValueConverter();
                multiBinding8.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(lblCcFilter, System.Windows.Controls.Label.IsEnabledProperty, multiBinding8); // label enable binding

                //btn 1
                binding = new Binding("FilterCC");
                // CC buttons use the same index scheme as the ND buttons, bound to FilterCC; for
                // example, buttonCCFilter4 has parameter 3 and its handlers send 0x3.
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.ConverterParameter = 0;
                binding.Mode = BindingMode.OneWay;
                binding.Converter = new CnaByteValueToBlueCustomButtonStyleConverter();

                BindingOperations.SetBinding(buttonCCFilter1, CustomButton.StyleProperty, binding); // btn 1 style binding

                var multiBinding9 = new MultiBinding();
                AddBindingCollection(multiBinding9.Bindings, "FilterCC");
                multiBinding9.Converter = new EnableMultiValueConverter();
                multiBinding9.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(buttonCCFilter1, CustomButton.IsEnabledProperty, multiBinding9); // btn 1 enable binding

                //btn 2
                binding = new Binding("FilterCC");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.ConverterParameter = 1;
                binding.Mode = BindingMode.OneWay;
                binding.Converter = new CnaByteValueToBlueCustomButtonStyleConverter();

                BindingOperations.SetBinding(buttonCCFilter2, CustomButton.StyleProperty, binding); // btn 2 style binding

                var multiBinding10 = new MultiBinding();
                AddBindingCollection(multiBinding10.Bindings, "FilterCC");
                multiBinding10.Converter = new EnableMultiValueConverter();
                multiBinding10.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(buttonCCFilter2, CustomButton.IsEnabledProperty, multiBinding10); // btn 2 enable binding

                //btn 3
                binding = new Binding("FilterCC");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.ConverterParameter = 2;
                binding.Mode = BindingMode.OneWay;
                binding.Converter = new CnaByteValueToBlueCustomButtonStyleConverter();

                BindingOperations.SetBinding(buttonCCFilter3, CustomButton.StyleProperty, binding); // btn 3 style binding

                var multiBinding11 = new MultiBinding();
                AddBindingCollection(multiBinding11.Bindings, "FilterCC");
                multiBinding11.Converter = new EnableMultiValueConverter();
                multiBinding11.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(buttonCCFilter3, CustomButton.IsEnabledProperty, multiBinding11); // btn 3 enable binding

                //btn 4
                binding = new Binding("FilterCC");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.ConverterParameter = 3;
                binding.Mode = BindingMode.OneWay;
                binding.Converter = new CnaByteValueToBlueCustomButtonStyleConverter();

                BindingOperations.SetBinding(buttonCCFilter4, CustomButton.StyleProperty, binding); // btn 4 style binding

                var multiBinding12 = new MultiBinding();
                AddBindingCollection(multiBinding12.Bindings, "FilterCC");
                multiBinding12.Converter = new EnableMultiValueConverter();
                multiBinding12.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(buttonCCFilter4, CustomButton.IsEnabledProperty, multiBinding12); // btn 4 enable binding

                //btn 5
                binding = new Binding("FilterCC");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.ConverterParameter = 4;
                binding.Mode = BindingMode.OneWay;
                binding.Converter = new CnaByteValueToBlueCustomButtonStyleConverter();

                BindingOperations.SetBinding(buttonCCFilter5, CustomButton.StyleProperty, binding); // btn 5 style binding

                var multiBinding13 = new MultiBinding();
                AddBindingCollection(multiBinding13.Bindings, "FilterCC");
                multiBinding13.Converter = new EnableMultiValueConverter();
                multiBinding13.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(buttonCCFilter5, CustomButton.IsEnabledProperty, multiBinding13); // btn 5 enable binding
                #endregion
                #region Filter 5600Kfilter 
                // 5600k filter
                binding = new Binding("Filter5600KOn");
                // The 5600K style follows Filter5600KOn through a bool converter and is given no
                // ConverterParameter.
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                binding.Converter = new CnaBoolValueToBlueCustomButtonStyleConverter();

                BindingOperations.SetBinding(btn5600k, CustomButton.StyleProperty, binding);

                var multiBinding14 = new MultiBinding();
                // The enable inputs end with Filter5600KOn.
                AddBindingCollection(multiBinding14.Bindings, "Filter5600KOn");
                multiBinding14.Converter = new EnableMultiValueConverter();
                multiBinding14.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(btn5600k, CustomButton.IsEnabledProperty, multiBinding14); // button enable binding 
                #endregion

            }
        }

        /// <summary>
        /// Appends the enable inputs to a MultiBinding in a fixed order: Connect, CameraPower,
        /// ReservePanelActive, Parallel, ReserveIrisMbActive, then propertyName. A MultiBinding
        /// passes values to its converter in the order its bindings were added, so
        /// EnableMultiValueConverter receives them by position; changing the order or the count
        /// changes what it is given.
        /// </summary>
        private void AddBindingCollection(System.Collections.ObjectModel.Collection<BindingBase> bindings, string propertyName)
        {
            // With a negative camera number nothing is added. The method is called only from
            // inside SetCameraNo's branch for zero or more.
            if (m_cameraNo >= 0)
            {
                var binding = new Binding("Connect");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                bindings.Add(binding);

                binding = new Binding("CameraPower");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                bindings.Add(binding);

                binding = new Binding("ReservePanelActive");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                bindings.Add(binding);

                binding = new Binding("Parallel");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                bindings.Add(binding);

                binding = new Binding("ReserveIrisMbActive");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                bindings.Add(binding);

                // A null or empty name yields five values instead of six; every call in this panel
                // passes a name.
                if (!string.IsNullOrEmpty(propertyName))
                {
                    binding = new Binding(propertyName);
                    binding.Source = m_cna.CnaValueArray[m_cameraNo];
                    binding.Mode = BindingMode.OneWay;
                    bindings.Add(binding);
                }
            }
        }
        private void btnFilterCtrl_Click(object sender, RoutedEventArgs e)
        {
            // Application.Current is cast to App, so the running application must be App. Only the
            // handler matching ButtonTrigger acts, so one press sends one command.
            if (((App)System.Windows.Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendFilterControl();
            }
        }

        private void btnFilterCtrl_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The mirror of the Click handler: this one acts only when ButtonTrigger selects the
            // mouse-down moment.
            if (((App)System.Windows.Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendFilterControl();
            }
        }

        /// <summary>
        /// Sends only when a camera is selected and either its FilterCtrlOn is valid and on, or its
        /// FilterToggleOn is set.
        /// </summary>
        private void SendFilterControl()
        {
            if (m_cameraNo >= 0)
            {
                if ((m_cna.CnaValueArray[m_cameraNo].FilterCtrlOn.m_valid && m_cna.CnaValueArray[m_cameraNo].FilterCtrlOn.m_value) ||
                    m_cna.CnaValueArray[m_cameraNo].FilterToggleOn)
                {
                    // With AllOn, the first argument is true, CM_WITHOUT_RES is used and the value
                    // sent is the inverse of the camera's FilterCtrlOn. For example, when
                    // FilterCtrlOn is on, false is sent; when only FilterToggleOn passes the check
                    // and FilterCtrlOn is off, true is sent.
                    if (m_cna.AllOn)
                    {
                        m_cna.SendFilterCtrlOnCom(true, CommandModifier.CM_ABS, !m_cna.CnaValueArray[m_cameraNo].FilterCtrlOn.m_value, false);
                    }
                    else
                    {
                        // Without AllOn, false is sent for both the first argument and the value,
                        // with CM_NORMAL, and the camera's current value is not used.
                        m_cna.SendFilterCtrlOnCom(false, CommandModifier.CM_REL, false, false);
                    }
                }
            }
        }

        /// <summary>
        /// The ND handlers come in pairs, one pair per button; button n sends n minus one, from
        /// 0x00 for button 1 to 0x04 for button 5.
        /// </summary>
        private void buttonNDFilter1_Click(object sender, RoutedEventArgs e)
        {
            if (((App)System.Windows.Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendFilterND(0x00);
            }
        }

        private void buttonNDFilter1_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)System.Windows.Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendFilterND(0x00);
            }
        }

        private void buttonNDFilter2_Click(object sender, RoutedEventArgs e)
        {
            if (((App)System.Windows.Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendFilterND(0x01);
            }
        }

        private void buttonNDFilter2_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)System.Windows.Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendFilterND(0x01);
            }
        }

        private void buttonNDFilter3_Click(object sender, RoutedEventArgs e)
        {
            if (((App)System.Windows.Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendFilterND(0x02);
            }
        }

        private void buttonNDFilter3_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)System.Windows.Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendFilterND(0x02);
            }
        }

        private void buttonNDFilter4_Click(object sender, RoutedEventArgs e)
        {
            if (((App)System.Windows.Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendFilterND(0x03);
            }
        }

        private void buttonNDFilter4_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)System.Windows.Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendFilterND(0x03);
            }
        }

        private void buttonNDFilter5_Click(object sender, RoutedEventArgs e)
        {
            if (((App)System.Windows.Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendFilterND(0x04);
            }
        }

        private void buttonNDFilter5_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)System.Windows.Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendFilterND(0x04);
            }
        }

        /// <summary>
        /// Sends at once, with m_cna.AllOn as the first argument, CM_WITHOUT_RES and null as the
        /// fourth argument. When the button can be reached is limited by its enabled binding or by
        /// the disabled state set in Initialize.
        /// </summary>
        private void SendFilterND(byte data)
        {
            m_cna.SendFilterNdCom(m_cna.AllOn, CommandModifier.CM_ABS, data, null, false);
        }

        /// <summary>
        /// The CC handlers use the same pairing and numbering as the ND handlers: button n sends n
        /// minus one, from 0x0 to 0x4.
        /// </summary>
        private void buttonCCFilter1_Click(object sender, RoutedEventArgs e)
        {
            if (((App)System.Windows.Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendFilterCC(0x0);
            }
        }

        private void buttonCCFilter1_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)System.Windows.Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendFilterCC(0x0);
            }
        }

        private void buttonCCFilter2_Click(object sender, RoutedEventArgs e)
        {
            if (((App)System.Windows.Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendFilterCC(0x1);
            }
        }

        private void buttonCCFilter2_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)System.Windows.Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendFilterCC(0x1);
            }
        }

        private void buttonCCFilter3_Click(object sender, RoutedEventArgs e)
        {
            if (((App)System.Windows.Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendFilterCC(0x2);
            }
        }

        private void buttonCCFilter3_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)System.Windows.Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendFilterCC(0x2);
            }
        }

        private void buttonCCFilter4_Click(object sender, RoutedEventArgs e)
        {
            if (((App)System.Windows.Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendFilterCC(0x3);
            }
        }

        private void buttonCCFilter4_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)System.Windows.Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendFilterCC(0x3);
            }
        }

        private void buttonCCFilter5_Click(object sender, RoutedEventArgs e)
        {
            if (((App)System.Windows.Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendFilterCC(0x4);
            }
        }

        private void buttonCCFilter5_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)System.Windows.Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendFilterCC(0x4);
            }
        }

        private void SendFilterCC(byte data)
        {
            // Mirrors SendFilterND and passes the same arguments, but sends the CC command.
            m_cna.SendFilterCcCom(m_cna.AllOn, CommandModifier.CM_ABS, data, null, false);
        }

        /// <summary>
        /// The 5600K button uses the same ButtonTrigger choice as the other buttons.
        /// </summary>
        private void btn5600k_Click(object sender, RoutedEventArgs e)
        {
            if (((App)System.Windows.Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                Send5600k();
            }
        }

        private void btn5600k_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)System.Windows.Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                Send5600k();
            }
        }

        /// <summary>
        /// With AllOn, it sends only when a camera is selected and its Filter5600KOn is valid, and
        /// it sends the inverse of the current value; for example, a current value of true sends
        /// false. Without AllOn, it sends false with CM_NORMAL and reads no camera value.
        /// </summary>
        private void Send5600k()
        {
            if (m_cna.AllOn)
            {
                if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].Filter5600KOn.m_valid)
                {
                    m_cna.SendFilter5600kOnCom(true, CommandModifier.CM_ABS, !m_cna.CnaValueArray[m_cameraNo].Filter5600KOn.m_value, false);
                }
            }
            else
            {
                m_cna.SendFilter5600kOnCom(false, CommandModifier.CM_REL, false, false);
            }
        }
    }
}
