/*
 * Shows one button that sends an SD detail on/off command, and keeps the button's style and
 * enabled state tied to the selected camera's entry in the Cnalib value array. Initialize stores
 * the Cnalib and the msu object and binds MsuCameraNo to the msu. Every change of that number is
 * held in a 10 ms DispatcherTimer, and its tick applies the number and rebuilds both button
 * bindings. Whether a press is acted on in Click or in PreviewMouseLeftButtonDown depends on
 * App.ButtonTrigger.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;

//-------------------------------------
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.MsuConverter;
using Telririx.Common.MsuResources;
using Telririx.Msupc1;

namespace Telririx.Controls.MsuSDDetailPanel {

    /// <summary>
    /// HeaderSDDetailPanel.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuHeaderSDDetailPanelControl : UserControl, ICommandPanel {

        //プロパティ
        public static readonly DependencyProperty CameraNoProperty = DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuHeaderSDDetailPanelControl), new PropertyMetadata(-1, OnCameraNoChanged));

        //フィールド
        private Cnalib m_cna;

        /// <summary>
        /// Camera index shared by the bindings and SendSDDetail. It starts at -1, and any negative
        /// value means no camera is bound and no broadcast is sent.
        /// </summary>
        private int m_cameraNo = -1;
        /// <summary>
        /// Used only as the source of the MsuCameraNo binding.
        /// </summary>
        private object m_msu;
        /// <summary>
        /// Defers a camera change, and its Tag carries the newest number to the tick.
        /// </summary>
        private DispatcherTimer m_cameraChangeTimer;

        /// <summary>
        /// 初期化
        /// </summary>
        public MsuHeaderSDDetailPanelControl() {
            InitializeComponent();
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public void Initialize(Cnalib cna, object msu) {

            m_cna = cna;
            m_msu = msu;

            //カメラNo.変化監視タイマ
            m_cameraChangeTimer = new DispatcherTimer();
            // Wired before the binding below is set, because that binding may push a number
            // immediately and OnCameraNoChanged needs this timer.
            m_cameraChangeTimer.Tick += new EventHandler(CameraChangeTimer_Tick);
            // Every change rewrites Tag and restarts the timer, so a quick run of numbers ends in
            // a single rebind to the last one.
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            //カメラNo.束縛
            var camBinding = new Binding { Source = m_msu, Path = new PropertyPath("MsuCameraNo"), Mode = BindingMode.OneWay };
            // OneWay: the camera number flows from msu into this panel only.
            BindingOperations.SetBinding(this, MsuHeaderSDDetailPanelControl.CameraNoProperty, camBinding);

            //初期化
            btnSdDetailOff.IsEnabled = false;

        }

        #region ICommandPanel メンバ

        /// <summary>
        /// CnalibGetCna()
        /// </summary>
        public Cnalib GetCna() {
            // Gives back the Cnalib stored by Initialize, or null before Initialize.
            return m_cna;
        }

        /// <summary>
        /// パネルの名前を返す
        /// </summary>
        public string GetPanelName() {
            return "SD Detail";
        }

        /// <summary>
        /// パネルのIDを返す
        /// </summary>
        public PanelId GetPanelId() {
            return PanelId.PI_SD_DETAIL;
        }

        /// <summary>
        /// カメラNo.を返す
        /// </summary>
        public int GetCameraNo() {
            // Returns the number applied at the last tick, which can lag the bound value by one
            // interval.
            return m_cameraNo;
        }

        #endregion ICommandPanel メンバ

        #region メンバ変数

        /// <summary>
        /// カメラNo.が変わったとき
        /// </summary>
        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args) {

            // This callback belongs only to this type's property, so obj is always this control.
            MsuHeaderSDDetailPanelControl comp = (MsuHeaderSDDetailPanelControl)obj;
            int newNo = (int)obj.GetValue(MsuHeaderSDDetailPanelControl.CameraNoProperty);

            comp.m_cameraChangeTimer.Tag = newNo;
            // Fails if Initialize has not created the timer yet.
            comp.m_cameraChangeTimer.Start();

        }


        /// <summary>
        /// カメラチェンジタイマー
        /// </summary>
        private void CameraChangeTimer_Tick(object sender, EventArgs e) {

            DispatcherTimer timer = sender as DispatcherTimer;
            // Stopped before use so the timer fires once per change.
            timer.Stop();

            // Tag only ever receives an int from OnCameraNoChanged, so unboxing is sound.
            int no = (int)timer.Tag;

            SetCameraNo(no);

        }

        /// <summary>
        /// SetCameraNo
        /// </summary>
        private void SetCameraNo(int cameraNo) {

            // Set first so SendSDDetail targets the same camera the new bindings follow.
            m_cameraNo = cameraNo;

            //束縛を解除する

            //スタイル
            if (BindingOperations.IsDataBound(this.btnSdDetailOff, FrameworkElement.StyleProperty)) {
                // Cleared whatever the new number is, so a negative number leaves the button
                // following no camera.
                BindingOperations.ClearBinding(this.btnSdDetailOff, FrameworkElement.StyleProperty);
            }

            //Enable
            if (BindingOperations.IsDataBound(this.btnSdDetailOff, UIElement.IsEnabledProperty)) {
                BindingOperations.ClearBinding(this.btnSdDetailOff, UIElement.IsEnabledProperty);
            }
            
            //カメラNo.が負の場合は束縛しない
            if (this.m_cameraNo >= 0) {

                //ボタンの色を束縛
                Binding binding = new Binding();
                // m_cameraNo must be within CnaValueArray's range, because only negative numbers
                // are rejected above.
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Path = new PropertyPath("SD_DetailOn");
                binding.Mode = BindingMode.OneWay;
                binding.Converter = new CnaBoolValueToBlueCustomButtonStyleConverter();
                binding.ConverterParameter = false;
                BindingOperations.SetBinding(this.btnSdDetailOff, FrameworkElement.StyleProperty, binding);

                //Enableを束縛（マルチ）
                MultiBinding multiBinding = new MultiBinding();
                // The converter sees the values in the order they are added: Connect, CameraPower,
                // ReservePanelActive, Parallel, ReserveIrisMbActive, SD_DetailOn.
                Collection<BindingBase> bindings = multiBinding.Bindings;

                binding = new Binding();
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Path = new PropertyPath("Connect");
                binding.Mode = BindingMode.OneWay;
                bindings.Add(binding);

                binding = new Binding();
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Path = new PropertyPath("CameraPower");
                binding.Mode = BindingMode.OneWay;
                bindings.Add(binding);

                binding = new Binding();
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Path = new PropertyPath("ReservePanelActive");
                binding.Mode = BindingMode.OneWay;
                bindings.Add(binding);

                binding = new Binding();
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Path = new PropertyPath("Parallel");
                binding.Mode = BindingMode.OneWay;
                bindings.Add(binding);

                binding = new Binding();
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Path = new PropertyPath("ReserveIrisMbActive");
                binding.Mode = BindingMode.OneWay;
                bindings.Add(binding);

                binding = new Binding();
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Path = new PropertyPath("SD_DetailOn");
                binding.Mode = BindingMode.OneWay;
                bindings.Add(binding);

                multiBinding.Converter = new EnableMultiValueConverter();
                multiBinding.Mode = BindingMode.OneWay;

                // Takes over from the local false set in Initialize and is recomputed whenever one
                // of the six sources reports a change.
                BindingOperations.SetBinding(this.btnSdDetailOff, UIElement.IsEnabledProperty, multiBinding);

            }


        }

        #endregion メンバ変数

        #region イベントハンドラ

        /// <summary>
        /// ボタンClick
        /// </summary>
        private void btnSdDetailOff_Click(object sender, RoutedEventArgs e) {

            // ButtonTrigger lets only one of the two press handlers send, so one press gives one
            // command.
            if (((App.Current as App).ButtonTrigger == App.ButtonExecType.Click)) {
                SendSDDetail();
            }

        }

        /// <summary>
        /// ボタンPreviewMouseLeftButtonDown
        /// </summary>
        private void btnSdDetailOff_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {

            if (((App.Current as App).ButtonTrigger == App.ButtonExecType.Down)) {
                SendSDDetail();
            }

        }

        /// <summary>
        /// コマンドの送信
        /// </summary>
        private void SendSDDetail() {

            //ブロードキャストの場合
            if (m_cna.AllOn) {

                //存在するべきカメラNo.の場合
                if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].SD_DetailOn.m_valid) {
                    //送信
                    m_cna.SendSDDetailOnCom(true, CommandModifier.CM_ABS, !m_cna.CnaValueArray[m_cameraNo].SD_DetailOn.m_value, false);
                }

            } else { //カメラ指定送信
                // Without AllOn, the command is sent with CMOD_INCREMENT and false, independent of
                // m_cameraNo. With AllOn, the branch above sends CMOD_EQUAL with the inverse of
                // this camera's SD_DetailOn value, so a current false sends true. That branch
                // skips sending when m_cameraNo is negative or the value is not marked valid.
                m_cna.SendSDDetailOnCom(false, CommandModifier.CM_REL, false, false);
            }


        }


        #endregion イベントハンドラ
    }
}
