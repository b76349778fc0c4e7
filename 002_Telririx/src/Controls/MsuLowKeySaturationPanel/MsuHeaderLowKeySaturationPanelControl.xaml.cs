/*
 * Shows and toggles the selected camera's low-key saturation on/off state through one button.
 * Initialize binds the MsuCameraNo dependency property to the supplied msu object. Each change of
 * that number is deferred through a short dispatcher timer to SetCameraNo, which drops the
 * button's old bindings and rebinds its style and enabled state to the chosen camera's entry in
 * the Cnalib value array. A press reaches either the click or the mouse-down handler, chosen by
 * the application's trigger setting, and ends in one Low Key Saturation command sent through the
 * shared Cnalib.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.MsuConverter;
using Telririx.Common.MsuResources;
using Telririx.Msupc1;

namespace Telririx.Controls.MsuLowKeySaturationPanel
{
    /// <summary>
    /// MsuHeaderLowKeySaturationPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuHeaderLowKeySaturationPanelControl : UserControl, ICommandPanel
    {
        /// <summary>
        /// Defaults to -1, meaning no camera. The change callback fires only when the value
        /// differs, so a source that stays at -1 never causes a rebind.
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty = DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuHeaderLowKeySaturationPanelControl), new PropertyMetadata(-1, OnCameraNoChanged));
        private Cnalib m_cna;
        private int m_cameraNo = -1;
        private object m_msu;
        /// <summary>
        /// Delays the rebind after a camera number change; its Tag carries the number still to be
        /// applied.
        /// </summary>
        private DispatcherTimer m_cameraChangeTimer;

        public MsuHeaderLowKeySaturationPanelControl()
        {
            InitializeComponent();
        }

        public void Initialize(Cnalib cna, object msu)
        {
            m_cna = cna;
            m_msu = msu;

            // The timer must exist before the binding below is set, because setting that binding
            // can raise OnCameraNoChanged at once and the callback starts this timer.
            m_cameraChangeTimer = new DispatcherTimer();
            m_cameraChangeTimer.Tick += CameraChangeTimer_Tick;
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            System.Windows.Data.Binding binding = new System.Windows.Data.Binding("MsuCameraNo");
            binding.Source = m_msu;
            binding.Mode = System.Windows.Data.BindingMode.OneWay;
            BindingOperations.SetBinding(this, CameraNoProperty, binding);

            // The button stays disabled until a camera number of 0 or more has been applied and
            // the enabled binding takes over.
            this.btnLowKeySatOn.IsEnabled = false;
        }

        public Telririx.Common.CnaClassLibrary.Cnalib GetCna()
        {
            return m_cna;
        }

        public string GetPanelName()
        {
            return "Low Key Saturation";
        }

        public PanelId GetPanelId()
        {
            return PanelId.PI_LOW_KEY_SATURATION;
        }

        public int GetCameraNo()
        {
            return m_cameraNo;
        }

        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuHeaderLowKeySaturationPanelControl self = (MsuHeaderLowKeySaturationPanelControl)obj;
            int newValue = (int)obj.GetValue(CameraNoProperty);
            // Only the latest number is kept in Tag, so several changes inside the 10 ms interval
            // are applied as the last one only; for example, 2 then 5 ends with SetCameraNo(5).
            self.m_cameraChangeTimer.Tag = newValue;
            self.m_cameraChangeTimer.Start();
        }

        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            DispatcherTimer timer = sender as DispatcherTimer;
            // Stopped first so that the rebind runs once per pending change instead of every 10
            // ms.
            timer.Stop();
            int newValue = (int)timer.Tag;
            SetCameraNo(newValue);
        }

        private void SetCameraNo(int cameraNo)
        {
            m_cameraNo = cameraNo;
            // Old bindings are removed first so that the button no longer follows the previously
            // selected camera. With a negative number the method stops after this and sets no new
            // bindings.
            if (BindingOperations.IsDataBound(this.btnLowKeySatOn, FrameworkElement.StyleProperty) == true)
            {
                BindingOperations.ClearBinding(this.btnLowKeySatOn, FrameworkElement.StyleProperty);
            }
            if (BindingOperations.IsDataBound(this.btnLowKeySatOn, IsEnabledProperty) == true)
            {
                BindingOperations.ClearBinding(this.btnLowKeySatOn, IsEnabledProperty);
            }

            if (m_cameraNo >= 0)
            {
                // The style follows the camera's LowkeysatOn value through the converter, so the
                // button's look shows the camera's reported state, not the last press.
                System.Windows.Data.Binding styleBinding = new System.Windows.Data.Binding("LowkeysatOn");
                styleBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                styleBinding.Mode = System.Windows.Data.BindingMode.OneWay;
                styleBinding.Converter = new CnaBoolValueToBlueCustomButtonStyleConverter();
                BindingOperations.SetBinding(this.btnLowKeySatOn, FrameworkElement.StyleProperty, styleBinding);

                // The converter receives the values in the order they are added: Connect,
                // CameraPower, ReservePanelActive, Parallel, ReserveIrisMbActive, then
                // LowkeysatOn.
                System.Windows.Data.MultiBinding mb = new System.Windows.Data.MultiBinding();
                mb.Bindings.Add(new System.Windows.Data.Binding("Connect")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = System.Windows.Data.BindingMode.OneWay,
                });
                mb.Bindings.Add(new System.Windows.Data.Binding("CameraPower")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = System.Windows.Data.BindingMode.OneWay,
                });
                mb.Bindings.Add(new System.Windows.Data.Binding("ReservePanelActive")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = System.Windows.Data.BindingMode.OneWay,
                });
                mb.Bindings.Add(new System.Windows.Data.Binding("Parallel")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = System.Windows.Data.BindingMode.OneWay,
                });
                mb.Bindings.Add(new System.Windows.Data.Binding("ReserveIrisMbActive")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = System.Windows.Data.BindingMode.OneWay,
                });
                // Low Key Saturation On に対する bind
                mb.Bindings.Add(new System.Windows.Data.Binding("LowkeysatOn")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = System.Windows.Data.BindingMode.OneWay,
                });
                mb.Converter = new EnableMultiValueConverter();
                mb.Mode = System.Windows.Data.BindingMode.OneWay;
                BindingOperations.SetBinding(this.btnLowKeySatOn, IsEnabledProperty, mb);
            }
        }

        /// <summary>
        /// With AllOn set, a selected camera whose LowkeysatOn is marked valid gets an absolute
        /// command carrying the inverse of its current value; for example, a current value of true
        /// sends false. An invalid value sends nothing. Without AllOn, a relative command with
        /// false is sent, and the camera's value is not read.
        /// </summary>
        private void LowkeysatOn_Clicked()
        {
            if (m_cna.AllOn == true)
            {
                if (m_cameraNo >= 0)
                {
                    // カメラが選択されている場合
                    if (m_cna.CnaValueArray[m_cameraNo].LowkeysatOn.m_valid == true)
                    {
                        m_cna.SendLowkeysatOnCom(true, CommandModifier.CM_ABS, !m_cna.CnaValueArray[m_cameraNo].LowkeysatOn.m_value);
                    }
                }
            }
            else
            {
                m_cna.SendLowkeysatOnCom(false, CommandModifier.CM_REL, false);
            }
        }

        private void btnLowKeySatOn_Click(object sender, RoutedEventArgs e)
        {
            // Only one of this handler and the mouse-down handler acts, depending on
            // ButtonTrigger, so one press sends one command.
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                LowkeysatOn_Clicked();
            }
        }

        private void btnLowKeySatOn_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                LowkeysatOn_Clicked();
            }
        }
    }
}
