/*
 * Drives the ATW panel, which has a toggle button for automatic white tracking and a two-step
 * speed control, both tied to one entry of m_cna.CnaValueArray. Initialize stores the library and
 * binds the msu object's MsuCameraNo to CameraNoProperty. Each camera change passes through a 10
 * ms DispatcherTimer to SetCameraNo, which rebinds the button style, the speed text and both
 * enable states to the chosen camera's entry. Button presses and speed steps go back out as
 * commands through m_cna, and the toggle reads the camera's current state to decide what to send.
 */
using System;
using System.Collections.ObjectModel;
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

namespace Telririx.Controls.MsuATWPanel
{
    /// <summary>
    /// MsuATWPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuATWPanelControl : UserControl, ICommandPanel
    {
        /// <summary>
        /// The default of -1 means no camera. The callback runs only when the value changes, so a
        /// source that stays at -1 never reaches SetCameraNo, and the controls keep the disabled
        /// state set in Initialize.
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty = DependencyProperty.Register("MsuCameraNo", typeof (int), typeof (MsuATWPanelControl), new PropertyMetadata(-1, OnCameraNoChanged));

        /// <summary>
        /// Defers camera switches; its Tag carries the camera number waiting to be applied.
        /// </summary>
        private DispatcherTimer m_cameraChangeTimer;
        /// <summary>
        /// This is the camera that bindings and commands target, and any negative value means none.
        /// It lags behind CameraNoProperty until the timer ticks.
        /// </summary>
        private int m_cameraNo = -1;
        private Cnalib m_cna;
        private object m_msu;

        public MsuATWPanelControl()
        {
            InitializeComponent();
        }

        #region ICommandPanelメンバ

        public void Initialize(Cnalib cna, object msu)
        {
            m_cna = cna;
            m_msu = msu;

            // The timer must exist before the binding below is set, because setting that binding
            // can raise OnCameraNoChanged at once, and that callback starts this timer.
            m_cameraChangeTimer = new DispatcherTimer();
            m_cameraChangeTimer.Tick += CameraChangeTimer_Tick;
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            // The binding resolves by path name, so the msu object only needs a readable
            // MsuCameraNo property.
            var binding = new Binding("MsuCameraNo");
            binding.Source = m_msu;
            binding.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(this, CameraNoProperty, binding);

            // Both controls start disabled until SetCameraNo binds their enable states to a
            // camera.
            btnATW.IsEnabled = false;
            Speed.Enable = false;
        }

        public Cnalib GetCna()
        {
            return m_cna;
        }

        public string GetPanelName()
        {
            return "ATW";
        }

        public PanelId GetPanelId()
        {
            return PanelId.PI_ATW;
        }

        #endregion

        public int GetCameraNo()
        {
            return m_cameraNo;
        }

        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var control = (MsuATWPanelControl) obj;
            var cameraNo = (int) obj.GetValue(CameraNoProperty);
            // Tag is overwritten on every change, so the tick applies whichever number was set
            // last. A quick series of changes therefore ends in one SetCameraNo call with the
            // final value.
            control.m_cameraChangeTimer.Tag = cameraNo;
            control.m_cameraChangeTimer.Start();
        }

        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            var timer = sender as DispatcherTimer;
            // The timer is stopped first so the switch is applied once instead of every 10 ms.
            timer.Stop();
            var cameraNo = (int) timer.Tag;
            SetCameraNo(cameraNo);
        }

        /// <summary>
        /// Clears every binding left from the previous camera before building new ones, so no
        /// control keeps following the old entry. A negative number stops after the clearing and
        /// leaves the controls unbound. For camera 2, the style, text and enable states all bind to
        /// m_cna.CnaValueArray[2].
        /// </summary>
        private void SetCameraNo(int cameraNo)
        {
            m_cameraNo = cameraNo;

            if (BindingOperations.IsDataBound(btnATW, FrameworkElement.StyleProperty)) {
                BindingOperations.ClearBinding(btnATW, FrameworkElement.StyleProperty);
            }
            if (BindingOperations.IsDataBound(btnATW, IsEnabledProperty)) {
                BindingOperations.ClearBinding(btnATW, IsEnabledProperty);
            }

            if (BindingOperations.IsDataBound(Speed.TextBoxControl, TextBox.TextProperty)) {
                BindingOperations.ClearBinding(Speed.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(Speed, MsuNormalItemControl.EnableProperty)) {
                BindingOperations.ClearBinding(Speed, MsuNormalItemControl.EnableProperty);
            }

            if (m_cameraNo >= 0) {
                var binding = new Binding("WhiteATWOn");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                binding.Converter = new CnaBoolValueToBlueCustomButtonStyleConverter();
                BindingOperations.SetBinding(btnATW, FrameworkElement.StyleProperty, binding);

                var multiBinding = new MultiBinding();
                Collection<BindingBase> bindings = multiBinding.Bindings;
                AddBindingCollection(bindings, "WhiteATWOn");
                multiBinding.Converter = new EnableMultiValueConverter();
                multiBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(btnATW, IsEnabledProperty, multiBinding);

                var binding1 = new Binding("ATWSpeed");
                binding1.Source = m_cna.CnaValueArray[m_cameraNo];
                binding1.Mode = BindingMode.OneWay;
                binding1.Converter = new CnaByteValueToAtwSpeedConverter();
                BindingOperations.SetBinding(Speed.TextBoxControl, TextBox.TextProperty, binding1);

                var multiBinding1 = new MultiBinding();
                Collection<BindingBase> bindings1 = multiBinding1.Bindings;
                AddBindingCollection(bindings1, "ATWSpeed");
                multiBinding1.Converter = new EnableMultiValueConverter();
                multiBinding1.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(Speed, MsuNormalItemControl.EnableProperty, multiBinding1);
            }
        }

        /// <summary>
        /// Adds the shared enable inputs in a fixed order: Connect, CameraPower,
        /// ReservePanelActive, Parallel, ReserveIrisMbActive, then the named property if one is
        /// given. A multi-value converter receives values in this order, so reordering them changes
        /// what EnableMultiValueConverter sees.
        /// </summary>
        private void AddBindingCollection(Collection<BindingBase> bindings, string propertyName)
        {
            if (m_cameraNo >= 0) {
                var binding0 = new Binding("Connect");
                binding0.Source = m_cna.CnaValueArray[m_cameraNo];
                binding0.Mode = BindingMode.OneWay;
                bindings.Add(binding0);

                var binding1 = new Binding("CameraPower");
                binding1.Source = m_cna.CnaValueArray[m_cameraNo];
                binding1.Mode = BindingMode.OneWay;
                bindings.Add(binding1);

                var binding2 = new Binding("ReservePanelActive");
                binding2.Source = m_cna.CnaValueArray[m_cameraNo];
                binding2.Mode = BindingMode.OneWay;
                bindings.Add(binding2);

                var binding3 = new Binding("Parallel");
                binding3.Source = m_cna.CnaValueArray[m_cameraNo];
                binding3.Mode = BindingMode.OneWay;
                bindings.Add(binding3);

                var binding4 = new Binding("ReserveIrisMbActive");
                binding4.Source = m_cna.CnaValueArray[m_cameraNo];
                binding4.Mode = BindingMode.OneWay;
                bindings.Add(binding4);

                if (!string.IsNullOrEmpty(propertyName)) {
                    var binding = new Binding(propertyName);
                    binding.Source = m_cna.CnaValueArray[m_cameraNo];
                    binding.Mode = BindingMode.OneWay;
                    bindings.Add(binding);
                }
            }
        }

        #region オートエンド

        /// <summary>
        /// Both handlers are wired, and App.ButtonTrigger picks the one that acts, so one press
        /// sends one command.
        /// </summary>
        private void btnATW_Click(object sender, RoutedEventArgs e)
        {
            if (((App) Application.Current).ButtonTrigger == App.ButtonExecType.Click) {
                SendAtw();
            }
        }

        private void btnATW_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App) Application.Current).ButtonTrigger == App.ButtonExecType.Down) {
                SendAtw();
            }
        }

        /// <summary>
        /// With AllOn set, it sends an absolute value: the inverse of the selected camera's
        /// WhiteATWOn, so true becomes false. It sends nothing if no camera is selected or the
        /// value is not valid. Without AllOn, it sends a relative toggle with no value and does not
        /// read the current state.
        /// </summary>
        private void SendAtw()
        {
            if (m_cna.AllOn) {
                if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].WhiteATWOn.m_valid) {
                    m_cna.SendWhiteATWOnCom(true, CommandModifier.CM_ABS, !m_cna.CnaValueArray[m_cameraNo].WhiteATWOn.m_value);
                }
            }
            else {
                m_cna.SendWhiteATWOnCom(false, CommandModifier.CM_REL, false);
            }
        }

        #endregion

        #region オートスピード

        /// <summary>
        /// オートスピード
        /// </summary>
        /// <param name="value"></param>
        private void Speed_ChangeRel(Int16 value)
        {
            // Only the sign counts: +1 and +5 both send 0x80, while zero and any negative step
            // send 0x40, always as an absolute command.
            if (value > 0) {
                m_cna.SendAtwSpeedCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.INC_COM_DATA, null);
            }
            else {
                m_cna.SendAtwSpeedCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.DEC_COM_DATA, null);
            }
        }

        #endregion
    }
}
