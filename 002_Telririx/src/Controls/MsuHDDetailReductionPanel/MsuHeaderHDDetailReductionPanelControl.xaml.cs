/*
 * Drives a single on/off button for HD detail reduction on the selected camera. Camera selection
 * takes the same path as in the level and frequency panel: Initialize binds MsuCameraNo to the
 * source object, each change waits 10 ms in a DispatcherTimer, and SetCameraNo rebinds the
 * button's Style to HdDetailReductionOn and its IsEnabled to a multi-binding over the camera's
 * state. A press reaches SendHDDetailReduction through either Click or PreviewMouseLeftButtonDown,
 * whichever the application's ButtonTrigger selects.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using Telririx.Common.MsuResources;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using Telririx.Common.CommandPanelIF;
using Telririx.Msupc1;

namespace Telririx.Controls.MsuHDDetailReductionPanel
{
    /// <summary>
    /// Header for MsuHDDetailReductionPanelControl
    /// </summary>
    public partial class MsuHeaderHDDetailReductionPanelControl : UserControl, ICommandPanel
    {
        /// <summary>
        /// Defaults to -1, meaning no camera; each change is deferred through m_cameraChangeTimer.
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty =
            DependencyProperty.Register("MsuCameraNo", typeof(int),
                typeof(MsuHeaderHDDetailReductionPanelControl),
                new PropertyMetadata(-1, OnCameraNoChanged));

        #region privateMemberVariables
        private Cnalib m_cna = null;
        private object m_msu = null;
        /// <summary>
        /// Index into CnaValueArray; a negative value leaves the button unbound, and
        /// SendHDDetailReduction checks it before reading a camera value.
        /// </summary>
        private int m_cameraNo = -1;
        private DispatcherTimer m_cameraChangeTimer;
        #endregion

        public MsuHeaderHDDetailReductionPanelControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The timer is created before the binding is set, because setting the binding may raise
        /// OnCameraNoChanged at once, and that handler uses the timer.
        /// </summary>
        public void Initialize(Cnalib cna, object msu)
        {
            this.m_cna = cna;
            this.m_msu = msu;

            this.m_cameraChangeTimer = new DispatcherTimer();
            this.m_cameraChangeTimer.Tick += CameraChangeTimer_Tick;
            this.m_cameraChangeTimer.Interval = System.TimeSpan.FromMilliseconds(10);

            Binding c = new Binding("MsuCameraNo");
            c.Source = this.m_msu;
            c.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(this, MsuHeaderHDDetailReductionPanelControl.CameraNoProperty, c);

            // Disabled until a number of 0 or more replaces this local value with the IsEnabled
            // multi-binding.
            this.btnHDDetailReduction.IsEnabled = false;
        }

        public Cnalib GetCna()
        {
            return this.m_cna;
        }

        public string GetPanelName()
        {
            return "HD Detail Reduction";
        }

        public PanelId GetPanelId()
        {
            return PanelId.PI_HD_DETAIL_REDUCTION;
        }

        public int GetCameraNo()
        {
            return this.m_cameraNo;
        }

        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuHeaderHDDetailReductionPanelControl control = (MsuHeaderHDDetailReductionPanelControl)obj;
            // Only the value in Tag at tick time is applied, so rapid changes collapse to the last
            // one.
            int item = (int)obj.GetValue(MsuHeaderHDDetailReductionPanelControl.CameraNoProperty);
            control.m_cameraChangeTimer.Tag = item;
            control.m_cameraChangeTimer.Start();
        }

        private void CameraChangeTimer_Tick(object sender, System.EventArgs e)
        {
            DispatcherTimer timer = sender as DispatcherTimer;
            timer.Stop();
            int cameraNo = (int)timer.Tag;
            SetCameraNo(cameraNo);
        }

        /// <summary>
        /// Both bindings are cleared first, so the button stops following the previous camera; once
        /// a camera has been bound, a negative number leaves Style and IsEnabled at their defaults.
        /// </summary>
        private void SetCameraNo(int cameraNo)
        {
            this.m_cameraNo = cameraNo;

            if (BindingOperations.IsDataBound(this.btnHDDetailReduction, CustomButton.StyleProperty))
            {
                BindingOperations.ClearBinding(this.btnHDDetailReduction, CustomButton.StyleProperty);
            }

            if (BindingOperations.IsDataBound(this.btnHDDetailReduction, CustomButton.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(this.btnHDDetailReduction, CustomButton.IsEnabledProperty);
            }

            if (this.m_cameraNo >= 0)
            {
                Binding l_onBinding = new Binding("HdDetailReductionOn");
                l_onBinding.Source = this.m_cna.CnaValueArray[cameraNo];
                l_onBinding.Mode = BindingMode.OneWay;
                // Style follows the camera's reported HdDetailReductionOn through the converter,
                // not the last press, so the button shows the camera's state.
                l_onBinding.Converter = new CnaBoolValueToBlueCustomButtonStyleConverter();
                BindingOperations.SetBinding(this.btnHDDetailReduction, CustomButton.StyleProperty, l_onBinding);

                // Inputs follow the same order as AddBindingCollection in the level and frequency
                // panel: the five state values and then HdDetailReductionOn, six values in all.
                MultiBinding l_multiBinding = new MultiBinding();
                Collection<BindingBase> l_bindings = l_multiBinding.Bindings;

                Binding l_connectionBinding = new Binding("Connect");
                l_connectionBinding.Source = this.m_cna.CnaValueArray[cameraNo];
                l_connectionBinding.Mode = BindingMode.OneWay;
                l_bindings.Add(l_connectionBinding);

                Binding l_powerBinding = new Binding("CameraPower");
                l_powerBinding.Source = this.m_cna.CnaValueArray[cameraNo];
                l_powerBinding.Mode = BindingMode.OneWay;
                l_bindings.Add(l_powerBinding);

                Binding l_reservePanelActiveBinding = new Binding("ReservePanelActive");
                l_reservePanelActiveBinding.Source = this.m_cna.CnaValueArray[cameraNo];
                l_reservePanelActiveBinding.Mode = BindingMode.OneWay;
                l_bindings.Add(l_reservePanelActiveBinding);

                Binding l_parallelBinding = new Binding("Parallel");
                l_parallelBinding.Source = this.m_cna.CnaValueArray[cameraNo];
                l_parallelBinding.Mode = BindingMode.OneWay;
                l_bindings.Add(l_parallelBinding);

                Binding l_reserveIrisMeteringBinding = new Binding("ReserveIrisMbActive");
                l_reserveIrisMeteringBinding.Source = this.m_cna.CnaValueArray[cameraNo];
                l_reserveIrisMeteringBinding.Mode = BindingMode.OneWay;
                l_bindings.Add(l_reserveIrisMeteringBinding);

                Binding l_cnavalueBinding = new Binding("HdDetailReductionOn");
                l_cnavalueBinding.Source = this.m_cna.CnaValueArray[cameraNo];
                l_cnavalueBinding.Mode = BindingMode.OneWay;
                l_bindings.Add(l_cnavalueBinding);

                l_multiBinding.Converter = new EnableMultiValueConverter();
                l_multiBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.btnHDDetailReduction, CustomButton.IsEnabledProperty, l_multiBinding);
            }
        }

        /// <summary>
        /// Switch button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHDDetailReduction_Click(object sender, RoutedEventArgs e)
        {
            // For any given ButtonTrigger only one of the two handlers sends, so a single press
            // never sends twice.
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendHDDetailReduction();
            }
        }

        private void btnHDDetailReduction_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendHDDetailReduction();
            }
        }

        /// <summary>
        /// With AllOn set, sends an absolute command carrying the inverse of the camera's current
        /// on value: a current true sends false, and a current false sends true. Without AllOn,
        /// sends a relative command with false.
        /// </summary>
        private void SendHDDetailReduction()
        {
            if (this.m_cna.AllOn)
            {
                // The camera number is checked before the array is indexed, so -1 is never used as
                // an index; an invalid value sends nothing.
                if (this.m_cameraNo >= 0 && this.m_cna.CnaValueArray[this.m_cameraNo].HdDetailReductionOn.m_valid)
                {
                    this.m_cna.SendHdReductionOnCom(true, CommandModifier.CM_ABS, !this.m_cna.CnaValueArray[this.m_cameraNo].HdDetailReductionOn.m_value, false);
                }
            }
            else
            {
                // This branch reads no camera value, so it sends even when m_cameraNo is negative.
                this.m_cna.SendHdReductionOnCom(false, CommandModifier.CM_REL, false, false);
            }
        }
    }
}
