/*
 * Shows one button that sends an SD gamma on/off command, and keeps the button's style and enabled
 * state tied to the selected camera's entry in the Cnalib value array. Initialize stores the
 * Cnalib and the msu object, then binds the MsuCameraNo dependency property to the msu's
 * MsuCameraNo. Each change of that number is held in a 10 ms DispatcherTimer, and its tick records
 * the number and rebuilds the button's bindings. A press sends the command through the Click
 * handler or the PreviewMouseLeftButtonDown handler, whichever App.ButtonTrigger selects.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;

//----------------------------------
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.MsuConverter;
using Telririx.Common.MsuResources;
using Telririx.Msupc1;

namespace Telririx.Controls.MsuSDGammaPanel {

    /// <summary>
    /// HeaderSDGammaPanel.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuHeaderSDGammaPanelControl : UserControl, ICommandPanel {

        //プロパティ
        public static readonly DependencyProperty CameraNoProperty = DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuHeaderSDGammaPanelControl), new PropertyMetadata(-1, OnCameraNoChanged));

        //フィールド
        private Cnalib m_cna;

        /// <summary>
        /// Index into CnaValueArray used by the bindings and by SendSDGamma. It starts at -1, and a
        /// negative value leaves the button unbound and blocks the broadcast send.
        /// </summary>
        private int m_cameraNo = -1;
        /// <summary>
        /// Held only as the source of the MsuCameraNo binding set in Initialize.
        /// </summary>
        private object m_msu;
        /// <summary>
        /// Delays applying a new camera number, and its Tag keeps the most recent number until the
        /// tick reads it.
        /// </summary>
        private DispatcherTimer m_cameraChangeTimer;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MsuHeaderSDGammaPanelControl() {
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
            // The timer must exist before the binding below is set, because setting that binding
            // can push the first camera number at once and OnCameraNoChanged starts this timer.
            m_cameraChangeTimer.Tick += new EventHandler(CameraChangeTimer_Tick);
            // Each change overwrites Tag and calls Start again, so when several numbers arrive
            // before a tick, only the last one stored in Tag is applied.
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            //カメラNo.束縛
            var camBinding = new Binding { Source = m_msu, Path = new PropertyPath("MsuCameraNo"), Mode = BindingMode.OneWay };
            BindingOperations.SetBinding(this, MsuHeaderSDGammaPanelControl.CameraNoProperty, camBinding);

            //初期化
            btnSdGammaOff.IsEnabled = false;

        }

        #region ICommandPanel メンバ

        /// <summary>
        /// CnalibGetCna()
        /// </summary>
        public Cnalib GetCna() {
            return m_cna;
        }

        /// <summary>
        /// パネルの名前を返す
        /// </summary>
        public string GetPanelName() {
            return "SD Gamma";
        }

        /// <summary>
        /// パネルのIDを返す
        /// </summary>
        public PanelId GetPanelId() {
            return PanelId.PI_SD_GAMMA;
        }

        /// <summary>
        /// カメラNo.を返す
        /// </summary>
        public int GetCameraNo() {
            // Reports the number last applied by the timer tick, not the bound value, so it trails
            // a change by the timer interval.
            return m_cameraNo;
        }

        #endregion ICommandPanel メンバ

        #region メンバ変数

        /// <summary>
        /// カメラNo.が変わったとき
        /// </summary>
        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args) {

            // The callback is registered only on this type, so the cast always holds.
            MsuHeaderSDGammaPanelControl comp = (MsuHeaderSDGammaPanelControl)obj;
            int newNo = (int)obj.GetValue(MsuHeaderSDGammaPanelControl.CameraNoProperty);

            comp.m_cameraChangeTimer.Tag = newNo;
            comp.m_cameraChangeTimer.Start();

        }


        /// <summary>
        /// カメラチェンジタイマー
        /// </summary>
        private void CameraChangeTimer_Tick(object sender, EventArgs e) {

            DispatcherTimer timer = sender as DispatcherTimer;
            // Stopping first makes each burst of changes produce a single tick.
            timer.Stop();

            // OnCameraNoChanged only ever stores an int in Tag, so the unboxing cast holds.
            int no = (int)timer.Tag;

            SetCameraNo(no);

        }

        /// <summary>
        /// SetCameraNo
        /// </summary>
        private void SetCameraNo(int cameraNo) {

            // Stored first so that SendSDGamma uses the same camera the new bindings follow.
            m_cameraNo = cameraNo;

            //束縛を解除する

            //スタイル
            if (BindingOperations.IsDataBound(this.btnSdGammaOff, FrameworkElement.StyleProperty)) {
                // Old bindings are removed even when the new number is negative, so the button
                // stops following the previous camera's values.
                BindingOperations.ClearBinding(this.btnSdGammaOff, FrameworkElement.StyleProperty);
            }

            //Enable
            if (BindingOperations.IsDataBound(this.btnSdGammaOff, UIElement.IsEnabledProperty)) {
                BindingOperations.ClearBinding(this.btnSdGammaOff, UIElement.IsEnabledProperty);
            }

            //カメラNo.が負の場合は束縛しない
            if (this.m_cameraNo >= 0) {

                //ボタンの色を束縛
                Binding binding = new Binding();
                // m_cameraNo must be a valid index into CnaValueArray here, because the check
                // above screens out only negative values.
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Path = new PropertyPath("SD_GammaOn");
                binding.Mode = BindingMode.OneWay;
                binding.Converter = new CnaBoolValueToBlueCustomButtonStyleConverter();
                binding.ConverterParameter = false;
                BindingOperations.SetBinding(this.btnSdGammaOff, FrameworkElement.StyleProperty, binding);

                //Enableを束縛（マルチ）
                MultiBinding multiBinding = new MultiBinding();
                // The converter receives the values in the order they are added: Connect,
                // CameraPower, ReservePanelActive, Parallel, ReserveIrisMbActive, then SD_GammaOn.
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
                binding.Path = new PropertyPath("SD_GammaOn");
                binding.Mode = BindingMode.OneWay;
                bindings.Add(binding);

                multiBinding.Converter = new EnableMultiValueConverter();
                multiBinding.Mode = BindingMode.OneWay;

                // Replaces the local false set in Initialize with a value recomputed whenever any
                // of the six sources reports a change.
                BindingOperations.SetBinding(this.btnSdGammaOff, UIElement.IsEnabledProperty, multiBinding);

            }


        }

        #endregion メンバ変数

        #region イベントハンドラ

        /// <summary>
        /// Clickボタン
        /// </summary>
        private void btnSdGammaOff_Click(object sender, RoutedEventArgs e) {

            // Both press handlers call SendSDGamma, but ButtonTrigger lets only one of them act,
            // so a single press sends once.
            if (((App.Current as App).ButtonTrigger == App.ButtonExecType.Click)) {
                SendSDGamma();
            }

        }

        /// <summary>
        /// PreviewMouseLeftButtonDownボタン
        /// </summary>
        private void btnSdGammaOff_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {

            if (((App.Current as App).ButtonTrigger == App.ButtonExecType.Down)) {
                SendSDGamma();
            }

        }

        /// <summary>
        /// コマンドの送信
        /// </summary>
        private void SendSDGamma() {

            //ブロードキャストの場合
            if (m_cna.AllOn) {

                //存在するべきカメラNo.の場合
                if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].SD_GammaOn.m_valid) {
                    //送信
                    m_cna.SendSDGammaOnCom(true, CommandModifier.CM_ABS, !m_cna.CnaValueArray[m_cameraNo].SD_GammaOn.m_value, false);
                }

            } else { //カメラ指定送信
                // Without AllOn, the command goes out with CMOD_INCREMENT and a false value,
                // whatever m_cameraNo holds. With AllOn, the branch above sends CMOD_EQUAL with
                // the negation of this camera's SD_GammaOn value, so a current true sends false.
                // That branch sends nothing when m_cameraNo is negative or the value is not marked
                // valid.
                m_cna.SendSDGammaOnCom(false, CommandModifier.CM_REL, false, false);
            }


        }


        #endregion イベントハンドラ
    }
}
