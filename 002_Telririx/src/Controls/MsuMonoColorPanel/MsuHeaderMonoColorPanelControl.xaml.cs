/*
 * Shows and toggles monochrome mode for the camera that the msu object selects, using one button.
 * Initialize keeps the Cnalib and msu references and binds MsuCameraNo from msu. Every number
 * change is queued on a short DispatcherTimer, and on its tick SetCameraNo points the button's
 * style and enabled state at that camera's entry in CnaValueArray. Button presses pass through the
 * app-wide trigger setting to SendMonoColor, which uses the AllOn flag and the camera's
 * MonocolorOn value to pick the command. Initialize must come before any camera change or press.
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

namespace Telririx.Controls.MsuMonoColorPanel
{
    /// <summary>
    /// MsuHeaderMonoColorPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuHeaderMonoColorPanelControl : UserControl, ICommandPanel
    {
        /// <summary>
        /// The value starts at -1, meaning no camera. Every change, including the first one from
        /// the binding, goes through OnCameraNoChanged.
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty = DependencyProperty.Register("MsuCameraNo", typeof(int),
            typeof(MsuHeaderMonoColorPanelControl), new PropertyMetadata(-1, OnCameraNoChanged));

        private Cnalib m_cna = null;
        private object m_msu = null;

        private int m_cameraNo = -1;
        /// <summary>
        /// The pending camera number rides in this timer's Tag. Only the last number written before
        /// a tick is applied.
        /// </summary>
        private DispatcherTimer m_cameraChangeTimer = null;

        public MsuHeaderMonoColorPanelControl()
        {
            InitializeComponent();
        }

        public void Initialize(Cnalib cna, object msu)
        {
            m_cna = cna;
            m_msu = msu;
            // The timer is built ahead of the binding, since binding can raise OnCameraNoChanged
            // immediately and that callback starts the timer.
            m_cameraChangeTimer = new DispatcherTimer();
            m_cameraChangeTimer.Tick += CameraChangeTimer_Tick;
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);
            Binding bind = new Binding("MsuCameraNo")
            {
                Source = m_msu
                ,
                Mode = BindingMode.OneWay
            };
            BindingOperations.SetBinding(this, MsuHeaderMonoColorPanelControl.CameraNoProperty, bind);

            // The button stays off until a camera's state is bound to it.
            btnMonoColorOn.IsEnabled = false;
        }

        public Cnalib GetCna()
        {
            return m_cna;
        }

        public string GetPanelName()
        {
            return "Mono Color";
        }

        public PanelId GetPanelId()
        {
            return PanelId.PI_MONO_COLOR;
        }

        public int GetCameraNo()
        {
            return m_cameraNo;
        }

        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuHeaderMonoColorPanelControl control = (MsuHeaderMonoColorPanelControl)obj;

            int cameraNo = (int)obj.GetValue(MsuHeaderMonoColorPanelControl.CameraNoProperty);
            control.m_cameraChangeTimer.Tag = cameraNo;
            control.m_cameraChangeTimer.Start();
        }

        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            DispatcherTimer timer = sender as DispatcherTimer;
            // Stopping the timer makes each change apply once, instead of repeating every 10 ms.
            timer.Stop();

            int cameraNo = (int)timer.Tag;
            SetCameraNo(cameraNo);
        }

        private void SetCameraNo(int cameraNo)
        {
            m_cameraNo = cameraNo;

            // The bindings to the previous camera are dropped before new ones are made. For a
            // negative number, the button is then left unbound.
            if (BindingOperations.IsDataBound(btnMonoColorOn, CustomButton.StyleProperty))
            {
                BindingOperations.ClearBinding(btnMonoColorOn, CustomButton.StyleProperty);
            }

            if (BindingOperations.IsDataBound(btnMonoColorOn, CustomButton.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(btnMonoColorOn, CustomButton.IsEnabledProperty);
            }

            // Negative numbers are skipped, but there is no upper check, so the number must index
            // an existing CnaValueArray entry.
            if (m_cameraNo >= 0)
            {
                // The style tracks MonocolorOn through the converter, so it updates by itself when
                // the camera reports a change.
                Binding bindingMonoColorOn = new Binding("MonocolorOn")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo]
                    ,
                    Mode = BindingMode.OneWay
                    ,
                    Converter = new CnaBoolValueToBlueCustomButtonStyleConverter()
                };
                BindingOperations.SetBinding(btnMonoColorOn, CustomButton.StyleProperty, bindingMonoColorOn);

                // The converter receives these six values positionally in the order they are
                // added. MonocolorOn comes last, so toggling it also re-evaluates the enabled
                // state.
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
                Binding binding6 = new Binding("MonocolorOn")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo]
                    , Mode = BindingMode.OneWay
                };
                bindings.Add(binding6);

                mbind.Converter = new EnableMultiValueConverter();
                mbind.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(btnMonoColorOn, CustomButton.IsEnabledProperty, mbind);
            }
        }

        private void btnMonoColorOn_Click(object sender, RoutedEventArgs e)
        {
            // ButtonTrigger chooses between sending on click and sending on button-down. The two
            // handlers check for different values, so a single press sends one command.
            var exectype = ((App)App.Current).ButtonTrigger;
            if (exectype == App.ButtonExecType.Click)
            {
                SendMonoColor();
            }
        }

        private void btnMonoColorOn_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var exectype = ((App)App.Current).ButtonTrigger;
            if (exectype == App.ButtonExecType.Down)
            {
                SendMonoColor();
            }
        }

        private void SendMonoColor()
        {
            // With AllOn set, a relative command sends the opposite of the stored MonocolorOn,
            // e.g. stored false sends true. It is sent only when a camera is selected and its
            // stored value is valid. With AllOn clear, an absolute false is sent and the camera
            // number is not read.
            if (m_cna.AllOn)
            {
                if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].MonocolorOn.m_valid)
                {
                    m_cna.SendMonocolorOnCom(true, CommandModifier.CM_ABS, !m_cna.CnaValueArray[m_cameraNo].MonocolorOn.m_value, false);
                }
            }
            else
            {
                m_cna.SendMonocolorOnCom(false, CommandModifier.CM_REL, false, false);
            }
        }
    }
}
