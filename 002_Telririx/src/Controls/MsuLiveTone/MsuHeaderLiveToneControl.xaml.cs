/*
 * Shows and toggles the selected camera's live tone control state through one button. Initialize
 * binds MsuCameraNo to the msu object, and every camera number change is held briefly by a
 * dispatcher timer before SetCameraNo runs. SetCameraNo clears the button's style and enabled
 * bindings and, for a camera number of 0 or more, rebinds them to that camera's entry in the
 * Cnalib value array. The click and mouse-down handlers both lead to one send routine, but only
 * the one matching the application's trigger setting acts.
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

namespace Telririx.Controls.MsuLiveTone
{
    /// <summary>
    /// MsuHeaderLiveToneControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuHeaderLiveToneControl : UserControl, ICommandPanel
    {
        /// <summary>
        /// Defaults to -1, meaning no camera; the callback runs only when the bound value differs.
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty = DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuHeaderLiveToneControl), new PropertyMetadata(-1, OnCameraNoChanged));
        private Cnalib m_cna;
        private int m_cameraNo = -1;
        private object m_msu;
        /// <summary>
        /// Defers the rebind; Tag holds the camera number to apply when it ticks.
        /// </summary>
        private DispatcherTimer m_cameraChangeTimer;

        public MsuHeaderLiveToneControl()
        {
            InitializeComponent();
        }

        public void Initialize(Cnalib cna, object msu)
        {
            m_cna = cna;
            m_msu = msu;

            // Created before the binding below, because setting that binding can raise
            // OnCameraNoChanged immediately and the callback starts this timer.
            m_cameraChangeTimer = new DispatcherTimer();
            m_cameraChangeTimer.Tick += CameraChangeTimer_Tick;
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            System.Windows.Data.Binding binding = new System.Windows.Data.Binding("MsuCameraNo");
            binding.Source = m_msu;
            binding.Mode = System.Windows.Data.BindingMode.OneWay;
            BindingOperations.SetBinding(this, CameraNoProperty, binding);

            // Disabled until a camera of 0 or more is bound and the enabled binding replaces this
            // value.
            this.btnLiveToneControlOn.IsEnabled = false;
        }

        public Telririx.Common.CnaClassLibrary.Cnalib GetCna()
        {
            return m_cna;
        }

        public string GetPanelName()
        {
            return "Live Tone Control";
        }

        public PanelId GetPanelId()
        {
            return PanelId.PI_LIVE_TONE_CONTROL;
        }

        public int GetCameraNo()
        {
            return m_cameraNo;
        }

        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuHeaderLiveToneControl self = (MsuHeaderLiveToneControl)obj;
            int newValue = (int)obj.GetValue(CameraNoProperty);
            // Each change overwrites Tag, so for a quick sequence such as 1, 3, 4 only 4 is
            // applied.
            self.m_cameraChangeTimer.Tag = newValue;
            self.m_cameraChangeTimer.Start();
        }

        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            DispatcherTimer timer = sender as DispatcherTimer;
            // Stopped so that one pending change causes one rebind.
            timer.Stop();
            int newValue = (int)timer.Tag;
            SetCameraNo(newValue);
        }

        private void SetCameraNo(int cameraNo)
        {
            m_cameraNo = cameraNo;
            // Old bindings go first so that the button stops tracking the previous camera. A
            // negative number leaves the button with no bindings.
            if (BindingOperations.IsDataBound(this.btnLiveToneControlOn, FrameworkElement.StyleProperty) == true)
            {
                BindingOperations.ClearBinding(this.btnLiveToneControlOn, FrameworkElement.StyleProperty);
            }
            if (BindingOperations.IsDataBound(this.btnLiveToneControlOn, IsEnabledProperty) == true)
            {
                BindingOperations.ClearBinding(this.btnLiveToneControlOn, IsEnabledProperty);
            }

            if (m_cameraNo >= 0)
            {
                // The button style follows the camera's LiveToneControlOn value, not the last
                // press.
                System.Windows.Data.Binding styleBinding = new System.Windows.Data.Binding("LiveToneControlOn");
                styleBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                styleBinding.Mode = System.Windows.Data.BindingMode.OneWay;
                styleBinding.Converter = new CnaBoolValueToBlueCustomButtonStyleConverter();
                BindingOperations.SetBinding(this.btnLiveToneControlOn, FrameworkElement.StyleProperty, styleBinding);

                // The converter receives Connect, CameraPower, ReservePanelActive, Parallel,
                // ReserveIrisMbActive and LiveToneControlOn, in that order.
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
                // Live Tone Control On に対する bind
                mb.Bindings.Add(new System.Windows.Data.Binding("LiveToneControlOn")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = System.Windows.Data.BindingMode.OneWay,
                });
                mb.Converter = new EnableMultiValueConverter();
                mb.Mode = System.Windows.Data.BindingMode.OneWay;
                BindingOperations.SetBinding(this.btnLiveToneControlOn, IsEnabledProperty, mb);
            }
        }

        /// <summary>
        /// With AllOn set and a camera selected, a valid LiveToneControlOn value is inverted and
        /// sent as an absolute command; for example, a current value of false sends true. An
        /// invalid value sends nothing. Without AllOn, a relative command with false is sent
        /// without reading the camera's value.
        /// </summary>
        private void LiveToneControlOn_Clicked()
        {
            if (m_cna.AllOn == true)
            {
                if (m_cameraNo >= 0)
                {
                    // カメラが選択されている場合
                    if (m_cna.CnaValueArray[m_cameraNo].LiveToneControlOn.m_valid == true)
                    {
                        m_cna.SendLiveToneControlCom(true, CommandModifier.CM_ABS, !m_cna.CnaValueArray[m_cameraNo].LiveToneControlOn.m_value);
                    }
                }
            }
            else
            {
                m_cna.SendLiveToneControlCom(false, CommandModifier.CM_REL, false);
            }
        }

        private void btnLiveToneControlOn_Click(object sender, RoutedEventArgs e)
        {
            // Acts only when ButtonTrigger is Click, so a press is not sent a second time by the
            // mouse-down handler.
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                LiveToneControlOn_Clicked();
            }
        }

        private void btnLiveToneControlOn_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Acts only when ButtonTrigger is Down, so the command goes out on the press instead
            // of on release.
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                LiveToneControlOn_Clicked();
            }
        }
    }
}
