/*
 * Drives a single knee off button for the camera chosen in the msu object. Initialize stores the
 * Cnalib and msu objects, creates a 10 ms timer and binds MsuCameraNo. A change of the number is
 * parked in the timer's Tag, and the tick binds the button's style and enabled state to that
 * camera's KneeOn and state values in CnaValueArray. A press sends a knee on/off command through
 * Cnalib, either from the click or from the preview mouse-down, as App's ButtonTrigger chooses.
 * The timer must exist before the camera number changes, so Initialize has to run first.
 */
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


namespace Telririx.Controls.MsuKneePanel
{
#region  コントローラ

    public partial class MsuHeaderKneePanelControl : UserControl, ICommandPanel
    {
        /// <summary>
        /// Registered as "MsuCameraNo" with a default of -1. A negative number leaves the button
        /// unbound, and single-camera presses do nothing.
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty =
            DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuHeaderKneePanelControl), new PropertyMetadata(-1, new PropertyChangedCallback(OnCameraNoChanged)));

        private Cnalib m_cna = null;
        private object m_msu = null;
        /// <summary>
        /// The camera currently bound. It is set only by SetCameraNo and indexes CnaValueArray
        /// there and in SendKnee.
        /// </summary>
        private int m_cameraNo = -1;
        /// <summary>
        /// Holds the pending camera number in its Tag until the next tick, which moves the
        /// rebinding out of the property change callback.
        /// </summary>
        private DispatcherTimer m_cameraChangeTimer;

        //---------------------------
        // コンストラクタ
        //---------------------------
        public MsuHeaderKneePanelControl()
        {
            InitializeComponent();
            return;
        }

        //---------------------------
        // 初期化
        //---------------------------
        public void Initialize(Cnalib cna, object msu)
        {
            m_cna = cna;
            m_msu = msu;

            m_cameraChangeTimer = new DispatcherTimer();
            m_cameraChangeTimer.Tick += new System.EventHandler(CameraChangeTimer_Tick);
            m_cameraChangeTimer.Interval = System.TimeSpan.FromMilliseconds(10);

            // Bound one way, so the panel reads the msu object's camera number and never sets it.
            Binding cameraNoBinding = new Binding("MsuCameraNo");
            cameraNoBinding.Source = m_msu;
            cameraNoBinding.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(this, MsuHeaderKneePanelControl.CameraNoProperty, cameraNoBinding);

            // The button is disabled until a camera is applied and its IsEnabled binding replaces
            // this local value.
            this.btnKneeOff.IsEnabled = false;
            return;
        }

        public Cnalib GetCna()
        {
            return m_cna;
        }
        public string GetPanelName()
        {
            return "Knee";
        }
        public PanelId GetPanelId()
        {
            return PanelId.PI_KNEE;
        }
        public int GetCameraNo()
        {
            return m_cameraNo;
        }

        //---------------------------
        // カメラ通信設定
        //---------------------------
        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuHeaderKneePanelControl control = (MsuHeaderKneePanelControl)obj;
            int cameraNo = (int)obj.GetValue(MsuHeaderKneePanelControl.CameraNoProperty);

            // Each change overwrites the Tag, so the tick applies the latest stored number.
            control.m_cameraChangeTimer.Tag = cameraNo;
            control.m_cameraChangeTimer.Start();
            return;
        }

        private void CameraChangeTimer_Tick(object sender, System.EventArgs e)
        {
            DispatcherTimer timer = sender as DispatcherTimer;
            // Stopping the timer first makes each change rebind once rather than repeat every 10
            // ms.
            timer.Stop();

            int cameraNo = (int)timer.Tag;
            SetCameraNo(cameraNo);

            return;
        }

        private void SetCameraNo(int cameraNo)
        {
            m_cameraNo = cameraNo;

            // The previous camera's bindings are cleared first. For a negative number nothing
            // replaces them.
            if (BindingOperations.IsDataBound(this.btnKneeOff, CustomButton.StyleProperty))
            {
                BindingOperations.ClearBinding(this.btnKneeOff, CustomButton.StyleProperty);
            }
            if (BindingOperations.IsDataBound(this.btnKneeOff, CustomButton.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(this.btnKneeOff, CustomButton.IsEnabledProperty);
            }

            if (m_cameraNo >= 0)
            {
                // The style tracks the camera's KneeOn value through the converter.
                Binding kneeOnBinding = new Binding("KneeOn");
                kneeOnBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                kneeOnBinding.Mode = BindingMode.OneWay;
                kneeOnBinding.Converter = new CnaBoolValueToBlueCustomButtonStyleConverter();
                // The false parameter is passed to the converter here, while the knee saturation
                // button passes none, so the same converter can render these two buttons
                // differently.
                kneeOnBinding.ConverterParameter = false;
                BindingOperations.SetBinding(this.btnKneeOff, CustomButton.StyleProperty, kneeOnBinding);

                // The enabled state is recomputed by EnableMultiValueConverter from six values on
                // the camera's entry: Connect, CameraPower, ReservePanelActive, Parallel,
                // ReserveIrisMbActive and KneeOn.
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

                Binding onBinding = new Binding("KneeOn");
                onBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                onBinding.Mode = BindingMode.OneWay;
                bindings.Add(onBinding);

                enableBinding.Converter = new EnableMultiValueConverter();
                enableBinding.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(this.btnKneeOff, CustomButton.IsEnabledProperty, enableBinding);
            }

            return;
        }

        //---------------------------
        // ニー off
        //---------------------------
        private void btnKneeOff_Click(object sender, RoutedEventArgs e)
        {
            // Only the event that matches ButtonTrigger sends, so a single press is not sent from
            // both handlers.
            if (((App)App.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendKnee();
            }
            return;
        }

        private void btnKneeOff_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)App.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendKnee();
            }
            return;
        }

        private void SendKnee()
        {
            // When AllOn is true, the press toggles the selected camera. If KneeOn is valid, it
            // sends true, ON and the inverse of the current value, so a current value of false
            // sends true. Nothing is sent with no camera selected or an invalid value.
            if (m_cna.AllOn == true)
            {
                if (m_cameraNo >= 0)
                {
                    if (m_cna.CnaValueArray[m_cameraNo].KneeOn.m_valid == true)
                    {
                        m_cna.SendKneeOnCom(true, CommandModifier.CM_ABS, !m_cna.CnaValueArray[m_cameraNo].KneeOn.m_value, false);
                    }
                }
            }
            else
            {
                // When AllOn is false, the call always passes false, OFF, false, false, without
                // reading the camera number or KneeOn.
                m_cna.SendKneeOnCom(false, CommandModifier.CM_REL, false, false);
            }
            return;
        }
    }
}


#endregion
