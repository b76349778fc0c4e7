/*
 * Toggles flicker reduction on the selected camera from a single button. Initialize binds the
 * panel's MsuCameraNo property to the msu object. Each change of that number is held in a 10 ms
 * DispatcherTimer, and the tick calls SetCameraNo, which rebinds the button's style and enabled
 * state to that camera's entry in the Cna's CnaValueArray. A press sends the command through
 * SendFlickerReduction, from either Click or PreviewMouseLeftButtonDown depending on the
 * application-wide trigger setting. Initialize must run before the camera number can change,
 * because the change callback uses the timer that Initialize creates.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Telririx.Msupc1;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.MsuConverter;
using Telririx.Common.MsuResources;
using System.Windows.Threading;

namespace Telririx.Controls.MsuFlickerReductionPanel
{
    /// <summary>
    /// MsuHeaderFlickerReductionPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuHeaderFlickerReductionPanelControl : UserControl, ICommandPanel
    {
        /// <summary>
        /// The default of -1 means no camera. The callback runs only when the value actually
        /// changes, so a source that stays at -1 never triggers a rebind.
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty =
                DependencyProperty.Register("MsuCameraNo",
                                            typeof(int),
                                            typeof(MsuHeaderFlickerReductionPanelControl),
                                            new PropertyMetadata(-1, OnCameraNoChanged));
        private Cnalib m_cna;
        private object m_msu;
        private DispatcherTimer m_cameraChangeTimer;

        /// <summary>
        /// This is the camera number that the bindings and commands use. Only SetCameraNo sets it,
        /// so it lags the MsuCameraNo property by the timer wait.
        /// </summary>
        private int m_cameraNo = -1;
        public MsuHeaderFlickerReductionPanelControl()
        {
            InitializeComponent();
        }

        public void Initialize(Cnalib cna, object msu)
        {
            this.m_cna = cna;
            this.m_msu = msu;

            // The timer is created before the binding below because setting that binding can raise
            // OnCameraNoChanged at once, and that callback starts this timer.
            this.m_cameraChangeTimer = new DispatcherTimer();
            this.m_cameraChangeTimer.Tick += this.CameraChangeTimer_Tick;
            this.m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            Binding bind;

            bind = new Binding("MsuCameraNo");
            bind.Source = msu;
            bind.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(this,
                    CameraNoProperty, bind);

            // The button starts disabled. The enabled binding set in SetCameraNo replaces this
            // value once a camera is selected.
            btnFlickerReductionOn.IsEnabled = false;
        }

        #region インターフェースの実装
        public Cnalib GetCna()
        {
            return (this.m_cna);
        }


        public string GetPanelName()
        {
            return ("Flicker Reduction");
        }

        public PanelId GetPanelId()
        {
            return (PanelId.PI_FLICKER_REDUCTION);
        }
        #endregion

        public int GetCameraNo()
        {
            return (this.m_cameraNo);
        }

        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // カメラNoが変更されたら、処理を行う
            MsuHeaderFlickerReductionPanelControl self = (MsuHeaderFlickerReductionPanelControl)obj;
            // The current property value goes into Tag, so the tick always sees the latest number.
            // For example, if the camera changes from 2 to 5 within 10 ms, Tag ends as 5 and the
            // single tick applies only 5.
            int cameraNo = (int)obj.GetValue(CameraNoProperty);

            // 10msの待ちタイマーを起動する。
            self.m_cameraChangeTimer.Tag = cameraNo;
            self.m_cameraChangeTimer.Start();
        }

        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            //待ちタイマーが経過したら、処理を行う
            DispatcherTimer timer = sender as DispatcherTimer;
            // Stopping the timer first makes the wait one-shot, and the next camera change starts
            // it again.
            timer.Stop();
            int cameraNo = (int)timer.Tag;
            SetCameraNo(cameraNo); //パラメータ設定

        }

        private void SetCameraNo(int cameraNo)
        {
            Binding bind;

            // 対象カメラ情報を設定する

            this.m_cameraNo = cameraNo;

            // The old bindings are removed first so the button stops following the previous
            // camera. This also holds when the new number is negative and nothing is rebound.
            if (BindingOperations.IsDataBound(btnFlickerReductionOn, CustomButton.StyleProperty))
            {
                BindingOperations.ClearBinding(btnFlickerReductionOn, CustomButton.StyleProperty);
            }
            if (BindingOperations.IsDataBound(btnFlickerReductionOn, CustomButton.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(btnFlickerReductionOn, CustomButton.IsEnabledProperty);
            }

            // A negative number leaves the button unbound. Any other number must be a valid index
            // into CnaValueArray.
            if (this.m_cameraNo >= 0)
            {
                bind = new Binding("FlickerReductionOn");
                bind.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                bind.Mode = BindingMode.OneWay;
                // The converter turns the camera's FlickerReductionOn value into the button style,
                // so the button's look tracks the current state.
                bind.Converter = new CnaBoolValueToBlueCustomButtonStyleConverter();
                BindingOperations.SetBinding(btnFlickerReductionOn, CustomButton.StyleProperty, bind);

                // The enabled state comes from six values of the same camera, which
                // EnableMultiValueConverter receives in the order they are added here.
                MultiBinding enablemb;
                enablemb = new MultiBinding();
                Collection<System.Windows.Data.BindingBase> enablebindings = enablemb.Bindings;

                bind = new Binding("Connect");
                bind.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                bind.Mode = BindingMode.OneWay;
                enablebindings.Add(bind);

                bind = new Binding("CameraPower");
                bind.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                bind.Mode = BindingMode.OneWay;
                enablebindings.Add(bind);

                bind = new Binding("ReservePanelActive");
                bind.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                bind.Mode = BindingMode.OneWay;
                enablebindings.Add(bind);

                bind = new Binding("Parallel");
                bind.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                bind.Mode = BindingMode.OneWay;
                enablebindings.Add(bind);

                bind = new Binding("ReserveIrisMbActive");
                bind.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                bind.Mode = BindingMode.OneWay;
                enablebindings.Add(bind);

                bind = new Binding("FlickerReductionOn");
                bind.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                bind.Mode = BindingMode.OneWay;
                enablebindings.Add(bind);

                enablemb.Converter = new EnableMultiValueConverter();
                enablemb.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(btnFlickerReductionOn, CustomButton.IsEnabledProperty, enablemb);
            }
        }

        private void btnFlickerReductionOn_Click(object sender, RoutedEventArgs e)
        {

            // ButtonTrigger decides which of the two handlers sends the command, so one press
            // sends it only once.
            if (((App)App.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendFlickerReduction();
            }
        }

        private void btnFlickerReductionOn_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)App.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendFlickerReduction();
            }
        }

        private void SendFlickerReduction()
        {
            // With AllOn set, the command toggles by sending the inverse of the camera's current
            // value as an absolute setting; for example, a current true sends false. This needs a
            // selected camera and a valid reading, otherwise nothing is sent.
            if (this.m_cna.AllOn)
            {
                if (m_cameraNo >= 0)
                {
                    if (this.m_cna.CnaValueArray[this.m_cameraNo].FlickerReductionOn.m_valid)
                    {
                        this.m_cna.SendFlickerReductionOnCom(true, CommandModifier.CM_ABS,
                            !(this.m_cna.CnaValueArray[this.m_cameraNo].FlickerReductionOn.m_value), false);
                    }
                }
            }
            else
            {
                // Without AllOn, a CM_REL command is sent that does not depend on the selected
                // camera or its current value.
                this.m_cna.SendFlickerReductionOnCom(false, CommandModifier.CM_REL, false, false);
            }
        }
    }
}
