/*
 * Mirrors the camera number published by the msu object into a dependency property, then after a
 * short dispatcher-timer delay rebinds the single button's style and enabled state to that
 * camera's entry in the Cnalib value array. The property callback only stores the number and
 * starts the timer. The tick applies it through SetCameraNo, so m_cameraNo and the button bindings
 * change together. A press goes through whichever input handler matches the application's trigger
 * setting and reaches SendFDrop, which builds the command from Cnalib state. Initialize creates
 * the timer that the callback starts, so it has to run first.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Telririx.Msupc1;                   // App
using Telririx.Common.CommandPanelIF;    // PanelId
using Telririx.Common.CnaClassLibrary;   // Cnalib, CommandModifier
using Telririx.Common.MsuConverter;

namespace Telririx.Controls.MsuFDropPanel
{
    public partial class MsuHeaderFDropPanelControl : UserControl, ICommandPanel
    {
        /// <summary>
        /// Registered under the name MsuCameraNo to match the source property bound in Initialize.
        /// The default of -1 means no camera, and SetCameraNo then binds nothing.
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty =
            DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuHeaderFDropPanelControl),
            new PropertyMetadata(-1, new PropertyChangedCallback(OnCameraNoChanged)));

        Cnalib m_cna;
        object m_msu;
        System.Windows.Threading.DispatcherTimer m_cameraChangeTimer;
        /// <summary>
        /// This is the camera applied by the last tick. It can lag the dependency property by one
        /// timer interval, and GetCameraNo reports this copy.
        /// </summary>
        int m_cameraNo = -1;

        public MsuHeaderFDropPanelControl()
        {
            InitializeComponent();
        }

        public void Initialize(Cnalib cna, object msu)
        {
            m_cna = cna;
            m_msu = msu;
            m_cameraChangeTimer = new System.Windows.Threading.DispatcherTimer();
            m_cameraChangeTimer.Tick += new EventHandler(CameraChangeTimer_Tick);
            m_cameraChangeTimer.Interval = System.TimeSpan.FromMilliseconds(10.0);
            Binding bindingx;

            bindingx = new Binding("MsuCameraNo");
            bindingx.Source = m_msu;
            bindingx.Mode = BindingMode.OneWay;
            // The binding is OneWay, so the panel follows the source's camera number and never
            // writes back to it.
            BindingOperations.SetBinding(this, CameraNoProperty, bindingx);

            // The button stays disabled until SetCameraNo installs the enable binding for a camera
            // number of zero or more.
            btnFDropOn.IsEnabled = false;
        }

        public Cnalib GetCna()
        {
            return m_cna;
        }

        public string GetPanelName()
        {
            return "F Drop";
        }

        public PanelId GetPanelId()
        {
            return PanelId.PI_F_DROP_COMP;
        }

        public int GetCameraNo()
        {
            return m_cameraNo;
        }

        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuHeaderFDropPanelControl control = (MsuHeaderFDropPanelControl)obj;
            int cameraNo = (int)obj.GetValue(CameraNoProperty);
            // Each change overwrites the Tag, so when changes arrive faster than the 10 ms
            // interval, the tick applies whichever number was stored last. The rebinding runs
            // later on the dispatcher, not inside this callback.
            control.m_cameraChangeTimer.Tag = cameraNo;
            control.m_cameraChangeTimer.Start();
        }

        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            System.Windows.Threading.DispatcherTimer timer = sender as System.Windows.Threading.DispatcherTimer;
            // The timer is stopped first, so one change leads to exactly one SetCameraNo call.
            timer.Stop();
            int cameraNo = (int)timer.Tag;
            SetCameraNo(cameraNo);
        }

        private void SetCameraNo(int cameraNo)
        {
            m_cameraNo = cameraNo;
            // The old bindings point at the previous camera's entry and are removed before new
            // ones are made. A negative number leaves the button with neither binding.
            if (BindingOperations.IsDataBound(btnFDropOn, FrameworkElement.StyleProperty))
            {
                BindingOperations.ClearBinding(btnFDropOn, FrameworkElement.StyleProperty);
            }
            if (BindingOperations.IsDataBound(btnFDropOn, FrameworkElement.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(btnFDropOn, FrameworkElement.IsEnabledProperty);
            }
            if (m_cameraNo >= 0)
            {
                Binding bindingx;
                bindingx = new Binding("FDropOn");
                bindingx.Source = m_cna.CnaValueArray[m_cameraNo];
                bindingx.Mode = BindingMode.OneWay;
                // The converter maps the camera's FDropOn reading to a button style, so the
                // button's look follows the live state.
                bindingx.Converter = new CnaBoolValueToBlueCustomButtonStyleConverter();
                BindingOperations.SetBinding(btnFDropOn, FrameworkElement.StyleProperty, bindingx);

                MultiBinding mbinding;
                mbinding = new MultiBinding();
                // EnableMultiValueConverter receives these six values in this order, so adding,
                // removing or reordering bindings changes what it sees.
                mbinding.Bindings.Add(new Binding("Connect") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                mbinding.Bindings.Add(new Binding("CameraPower") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                mbinding.Bindings.Add(new Binding("ReservePanelActive") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                mbinding.Bindings.Add(new Binding("Parallel") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                mbinding.Bindings.Add(new Binding("ReserveIrisMbActive") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                mbinding.Bindings.Add(new Binding("FDropOn") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                mbinding.Converter = new EnableMultiValueConverter();
                mbinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(btnFDropOn, IsEnabledProperty, mbinding);
            }
        }

        private void btnFDropOn_Click(object sender, RoutedEventArgs e)
        {
            // For any trigger setting, only one of this handler and the mouse-down handler sends,
            // so a press is not sent twice.
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendFDrop();
            }
        }

        private void btnFDropOn_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendFDrop();
            }
        }

        private void SendFDrop()
        {
            if (m_cna.AllOn)
            {
                // Nothing is sent without a camera or while its FDropOn reading is not valid.
                // Otherwise the command asks for the opposite of the current value; for example,
                // m_value true sends false.
                if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].FDropOn.m_valid)
                {
                    m_cna.SendFDropModeCom(true, CommandModifier.CM_ABS, !m_cna.CnaValueArray[m_cameraNo].FDropOn.m_value, false);
                }
            }
            else
            {
                // This branch ignores m_cameraNo and FDropOn entirely, so it still sends with no
                // camera selected.
                m_cna.SendFDropModeCom(false, CommandModifier.CM_REL, false, false);
            }
        }
    }
}
