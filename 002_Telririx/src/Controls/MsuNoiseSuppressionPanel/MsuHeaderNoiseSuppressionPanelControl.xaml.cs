/*
 * Shows and toggles noise suppression for the camera that the msu object selects, using a single
 * button. Initialize stores the Cnalib and msu objects and binds MsuCameraNo from msu. Each change
 * of that number waits in a short DispatcherTimer, and on its tick SetCameraNo rebinds the
 * button's style and enabled state to that camera's entry in CnaValueArray. Presses go to
 * SendNoiseSuppression, which reads the same entry and the AllOn flag to choose the command.
 * Initialize must run first, because the change callback and the sends use the fields it sets.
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
using Telririx.Controls.MsuNormalItem;
using Telririx.Msupc1;

namespace Telririx.Controls.MsuNoiseSuppressionPanel
{
    /// <summary>
    /// MsuHeaderNoiseSuppressionPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuHeaderNoiseSuppressionPanelControl : UserControl, ICommandPanel
    {
        /// <summary>
        /// The default is -1, so the panel has no camera until the binding from msu delivers a
        /// number.
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty = DependencyProperty.Register("MsuCameraNo", typeof(int),
            typeof(MsuHeaderNoiseSuppressionPanelControl), new PropertyMetadata(-1, OnCameraNoChanged));

        private Cnalib m_cna = null;
        private object m_msu = null;

        private int m_cameraNo = -1;
        /// <summary>
        /// There is a single timer, and its Tag holds the pending camera number. A later change
        /// overwrites Tag before the tick, so the tick applies the newest number.
        /// </summary>
        private DispatcherTimer m_cameraChangeTimer = null;

        public MsuHeaderNoiseSuppressionPanelControl()
        {
            InitializeComponent();
        }

        public void Initialize(Cnalib cna, object msu)
        {
            m_cna = cna;
            m_msu = msu;
            // The timer is created before the binding below, because setting that binding can
            // raise OnCameraNoChanged at once, and that callback starts this timer.
            m_cameraChangeTimer = new DispatcherTimer();
            m_cameraChangeTimer.Tick += CameraChangeTimer_Tick;
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);
            Binding bind = new Binding("MsuCameraNo")
            {
                Source = m_msu
                ,
                Mode = BindingMode.OneWay
            };
            BindingOperations.SetBinding(this, MsuHeaderNoiseSuppressionPanelControl.CameraNoProperty, bind);

            // The button stays disabled until SetCameraNo binds IsEnabled to a real camera.
            btnNoiseSupOn.IsEnabled = false;
        }

        public Cnalib GetCna()
        {
            return m_cna;
        }

        public string GetPanelName()
        {
            return "Noise Suppression";
        }

        public PanelId GetPanelId()
        {
            return PanelId.PI_NOISE_SUPPRESSION;
        }

        public int GetCameraNo()
        {
            return m_cameraNo;
        }

        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuHeaderNoiseSuppressionPanelControl control = (MsuHeaderNoiseSuppressionPanelControl)obj;

            int cameraNo = (int)obj.GetValue(MsuHeaderNoiseSuppressionPanelControl.CameraNoProperty);
            control.m_cameraChangeTimer.Tag = cameraNo;
            control.m_cameraChangeTimer.Start();
        }

        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            DispatcherTimer timer = sender as DispatcherTimer;
            // The timer is stopped first so that one change gives one SetCameraNo call, not one
            // call every 10 ms.
            timer.Stop();

            int cameraNo = (int)timer.Tag;
            SetCameraNo(cameraNo);
        }

        private void SetCameraNo(int cameraNo)
        {
            m_cameraNo = cameraNo;

            // The previous camera's bindings are removed first. Without this, a negative number
            // would leave the button following the old camera.
            if (BindingOperations.IsDataBound(btnNoiseSupOn, CustomButton.StyleProperty))
            {
                BindingOperations.ClearBinding(btnNoiseSupOn, CustomButton.StyleProperty);
            }

            if (BindingOperations.IsDataBound(btnNoiseSupOn, CustomButton.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(btnNoiseSupOn, CustomButton.IsEnabledProperty);
            }

            // Only the lower bound is checked here, so any non-negative number must index an
            // existing CnaValueArray entry. For -1 nothing is rebound.
            if (m_cameraNo >= 0)
            {
                Binding bindingNoiseSupOn = new Binding("NsOn")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo]
                    ,
                    Mode = BindingMode.OneWay
                    ,
                    Converter = new CnaBoolValueToBlueCustomButtonStyleConverter()
                };
                BindingOperations.SetBinding(btnNoiseSupOn, CustomButton.StyleProperty, bindingNoiseSupOn);

                // The converter receives the six values by position in the order they are added,
                // so inserting or reordering bindings changes what it reads at each index.
                // Including NsOn also recomputes the state whenever NsOn changes.
                MultiBinding mbind = new MultiBinding();
                var bindings = mbind.Bindings;

                Binding binding1 = new Binding("Connect")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo]
                    , Mode = BindingMode.OneWay
                };
                bindings.Add(binding1);
                Binding binding2 = new Binding("CameraPower")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo]
                    ,
                    Mode = BindingMode.OneWay
                };
                bindings.Add(binding2);
                Binding binding3 = new Binding("ReservePanelActive")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo]
                    ,
                    Mode = BindingMode.OneWay
                };
                bindings.Add(binding3);
                Binding binding4 = new Binding("Parallel")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo]
                    ,
                    Mode = BindingMode.OneWay
                };
                bindings.Add(binding4);
                Binding binding5 = new Binding("ReserveIrisMbActive")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo]
                    ,
                    Mode = BindingMode.OneWay
                };
                bindings.Add(binding5);
                Binding binding6 = new Binding("NsOn")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo]
                    , Mode = BindingMode.OneWay
                };
                bindings.Add(binding6);

                mbind.Converter = new EnableMultiValueConverter();
                mbind.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(btnNoiseSupOn, CustomButton.IsEnabledProperty, mbind);
            }
        }

        private void btnNoiseSupOn_Click(object sender, RoutedEventArgs e)
        {
            // The app-wide ButtonTrigger selects whether the command goes out on click or on
            // button-down. The two handlers test for different values, so each setting sends once
            // per press.
            var exectype = ((App)App.Current).ButtonTrigger;
            if (exectype == App.ButtonExecType.Click)
            {
                SendNoiseSuppression();
            }
        }

        private void btnNoiseSupOn_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var exectype = ((App)App.Current).ButtonTrigger;
            if (exectype == App.ButtonExecType.Down)
            {
                SendNoiseSuppression();
            }
        }

        private void SendNoiseSuppression()
        {
            // With AllOn set, an absolute command carries the inverse of the camera's stored NsOn,
            // e.g. stored true sends false. Nothing is sent while no camera is selected or the
            // stored value is not valid. With AllOn clear, a CM_REL command inverts the selected
            // camera's switch without reading NsOn.
            if (m_cna.AllOn)
            {
                if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].NsOn.m_valid)
                {
                    m_cna.SendNsOnCom(true, CommandModifier.CM_ABS, !m_cna.CnaValueArray[m_cameraNo].NsOn.m_value, false);
                }
            }
            else
            {
                m_cna.SendNsOnCom(false, CommandModifier.CM_REL, false, false);
            }
        }
    }
}
