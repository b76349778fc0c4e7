/*
 * Drives a single knee saturation button for the camera chosen in the msu object. Initialize
 * stores the Cnalib and msu objects, creates a short timer and binds the MsuCameraNo property.
 * Each change of that number is handed to the timer, and its tick rebinds the button's style and
 * enabled state to that camera's entry in CnaValueArray. Pressing the button sends a knee
 * saturation command through Cnalib, either on mouse-down or on click, as the application's
 * ButtonTrigger setting decides. Initialize must run before the camera number changes, because the
 * change callback uses the timer that Initialize creates.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;

using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.MsuConverter;
using Telririx.Common.MsuResources;
using Telririx.Msupc1;

namespace Telririx.Controls.MsuKneeSaturationPanel
{
    public partial class MsuHeaderKneeSaturationPanelControl : UserControl, ICommandPanel
    {
        /// <summary>
        /// Registered under the name "MsuCameraNo" with a default of -1, and every change runs
        /// OnCameraNoChanged. A negative number leaves the button without bindings and makes
        /// presses send nothing for a single camera.
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty =
            DependencyProperty.Register("MsuCameraNo", typeof(Int32), typeof(MsuHeaderKneeSaturationPanelControl), new PropertyMetadata(-1, new PropertyChangedCallback(OnCameraNoChanged)));

        private Cnalib m_cna = null;
        private object m_msu = null;
        /// <summary>
        /// The camera currently bound. It stays -1 until the first timer tick applies a number, and
        /// SetCameraNo and SendKneeSaturation use it to index CnaValueArray.
        /// </summary>
        private int m_cameraNo = -1;
        /// <summary>
        /// Created in Initialize. It carries the pending camera number in its Tag so that the
        /// rebinding runs on a later tick rather than inside the property change callback.
        /// </summary>
        private DispatcherTimer m_cameraChangeTimer;

        public MsuHeaderKneeSaturationPanelControl()
        {
            InitializeComponent();
            return;
        }

        public void Initialize(Cnalib cna, object msu)
        {
            m_cna = cna;
            m_msu = msu;

            m_cameraChangeTimer = new DispatcherTimer();
            m_cameraChangeTimer.Tick += new EventHandler(CameraChangeTimer_Tick);
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            // A one-way binding, so the panel only follows the msu object's camera number and
            // never writes it back.
            Binding cameraNoBinding = new Binding("MsuCameraNo");
            cameraNoBinding.Source = m_msu;
            cameraNoBinding.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(this, MsuHeaderKneeSaturationPanelControl.CameraNoProperty, cameraNoBinding);

            // The button starts disabled and stays so until SetCameraNo replaces this value with a
            // binding to a camera's state.
            this.btnKneeSatOn.IsEnabled = false;
            return;
        }

        public Cnalib GetCna()
        {
            return m_cna;
        }
        public string GetPanelName()
        {
            return "Knee Saturation";
        }
        public PanelId GetPanelId()
        {
            return PanelId.PI_KNEE_SATURATION;
        }
        public int GetCameraNo()
        {
            return m_cameraNo;
        }

        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuHeaderKneeSaturationPanelControl control = (MsuHeaderKneeSaturationPanelControl)obj;
            int cameraNo = (Int32)obj.GetValue(MsuHeaderKneeSaturationPanelControl.CameraNoProperty);

            // The Tag is overwritten on each change, so a tick always applies the most recently
            // stored number.
            control.m_cameraChangeTimer.Tag = cameraNo;
            control.m_cameraChangeTimer.Start();
            return;
        }

        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            DispatcherTimer timer = sender as DispatcherTimer;
            // The timer is stopped first so that each start rebinds once, rather than every 10 ms.
            timer.Stop();

            int cameraNo = (int)timer.Tag;
            SetCameraNo(cameraNo);

            return;
        }

        private void SetCameraNo(int cameraNo)
        {
            m_cameraNo = cameraNo;

            // The old bindings are removed first so that the button stops following the previous
            // camera. With a negative number they are only removed and nothing is bound again.
            if (BindingOperations.IsDataBound(this.btnKneeSatOn, CustomButton.StyleProperty))
            {
                BindingOperations.ClearBinding(this.btnKneeSatOn, CustomButton.StyleProperty);
            }
            if (BindingOperations.IsDataBound(this.btnKneeSatOn, CustomButton.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(this.btnKneeSatOn, CustomButton.IsEnabledProperty);
            }

            if (m_cameraNo >= 0)
            {
                // The style follows the camera's KneeSatOn value through the converter, so the
                // button's look tracks the live value.
                Binding kneeSatOnBinding = new Binding("KneeSatOn");
                kneeSatOnBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                kneeSatOnBinding.Mode = BindingMode.OneWay;
                kneeSatOnBinding.Converter = new CnaBoolValueToBlueCustomButtonStyleConverter();
                BindingOperations.SetBinding(this.btnKneeSatOn, CustomButton.StyleProperty, kneeSatOnBinding);

                // EnableMultiValueConverter recomputes the enabled state whenever any of the six
                // bound values on this camera's entry changes: Connect, CameraPower,
                // ReservePanelActive, Parallel, ReserveIrisMbActive and KneeSatOn.
                MultiBinding enableBinding = new MultiBinding();
                System.Collections.ObjectModel.Collection<BindingBase> bindings = enableBinding.Bindings;

                Binding connectBinding = new Binding("Connect");
                connectBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                connectBinding.Mode = BindingMode.OneWay;
                bindings.Add(connectBinding);

                Binding cameraPowerBinding = new Binding("CameraPower");
                cameraPowerBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                cameraPowerBinding.Mode = BindingMode.OneWay;
                bindings.Add(cameraPowerBinding);

                Binding reservePanelActiveBinding = new Binding("ReservePanelActive");
                reservePanelActiveBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                reservePanelActiveBinding.Mode = BindingMode.OneWay;
                bindings.Add(reservePanelActiveBinding);

                Binding parallelBinding = new Binding("Parallel");
                parallelBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                parallelBinding.Mode = BindingMode.OneWay;
                bindings.Add(parallelBinding);

                Binding reserveIrisMbActiveBinding = new Binding("ReserveIrisMbActive");
                reserveIrisMbActiveBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                reserveIrisMbActiveBinding.Mode = BindingMode.OneWay;
                bindings.Add(reserveIrisMbActiveBinding);

                Binding onBinding = new Binding("KneeSatOn");
                onBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                onBinding.Mode = BindingMode.OneWay;
                bindings.Add(onBinding);

                enableBinding.Converter = new EnableMultiValueConverter();
                enableBinding.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(this.btnKneeSatOn, CustomButton.IsEnabledProperty, enableBinding);
            }

            return;
        }

        private void btnKneeSatOn_Click(object sender, RoutedEventArgs e)
        {
            // Only the handler that matches ButtonTrigger sends, so one press does not send from
            // both the click and the preview mouse-down event.
            if (((App)App.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendKneeSaturation();
            }
            return;
        }

        private void btnKneeSatOn_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)App.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendKneeSaturation();
            }
            return;
        }

        private void SendKneeSaturation()
        {
            // When AllOn is true, the press toggles. If the selected camera's KneeSatOn is valid,
            // it sends true, ON and the inverse of the current value, so a current value of true
            // sends false. With no camera selected, or an invalid value, nothing is sent.
            if (m_cna.AllOn == true)
            {
                if (m_cameraNo >= 0)
                {
                    if (m_cna.CnaValueArray[m_cameraNo].KneeSatOn.m_valid == true)
                    {
                        m_cna.SendKneesatOnCom(true, CommandModifier.CM_ABS, !m_cna.CnaValueArray[m_cameraNo].KneeSatOn.m_value, false);
                    }
                }
            }
            else
            {
                // When AllOn is false, the command goes out as false, OFF, false, false, whatever
                // the camera number or its current value.
                m_cna.SendKneesatOnCom(false, CommandModifier.CM_REL, false, false);
            }
            return;
        }
    }
}
