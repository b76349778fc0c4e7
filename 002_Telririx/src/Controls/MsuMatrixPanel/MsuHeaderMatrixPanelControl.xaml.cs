/*
 * Drives a single button, btnMatrixOff, for the camera the MSU object reports. Its style and
 * enabled state follow that camera's MatrixMatrixOn and state values, and pressing it sends a
 * MatrixMatrixOn command through the Cnalib instance. Initialize stores the two objects, creates a
 * one-shot 10 ms timer and binds MsuCameraNo. Each camera change is kept in the timer's Tag and
 * applied on the next tick by SetCameraNo. The press reaches SendMatrix from either Click or
 * PreviewMouseLeftButtonDown, chosen by the application's ButtonTrigger setting.
 */
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.MsuConverter;
using Telririx.Msupc1;

namespace Telririx.Controls.MsuMatrixPanel
{
    /// <summary>
    /// MsuHeaderMatrixPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuHeaderMatrixPanelControl : System.Windows.Controls.UserControl, ICommandPanel
    {
        public MsuHeaderMatrixPanelControl()
        {
            InitializeComponent();
        }

        private Cnalib m_cna = null;	///< CNA通信ライブラリ

        private object m_msu = null;    ///< MSUコントロールへのインターフェース
        /// <summary>
        /// Set only by SetCameraNo from the timer tick. SendMatrix reads it, so a press handled
        /// before that tick still uses the previous camera.
        /// </summary>
        private int m_cameraNo = -1;    ///< カメラ番号

        public static readonly DependencyProperty CameraNoProperty =
            DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuHeaderMatrixPanelControl),
                                                new PropertyMetadata(-1, OnCameraNoChanged));

        /// <summary>
        /// Must exist before the camera-number binding is set in Initialize, since that binding can
        /// raise OnCameraNoChanged, which starts this timer.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer m_cameraChangeTimer;    ///< カメラ変更時にカメラ番号を取得するに必要なタイマ

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="cna">アプリケーションのCNA通信ライブラリ</param>
        /// <param name="msu">アプリケーションのMSUコントロール</param>
        public void Initialize(Cnalib cna, object msu)
        {
            m_cna = cna;
            m_msu = msu;

            // カメラ変更時にカメラ番号を取得するに必要なタイマの初期化
            m_cameraChangeTimer = new System.Windows.Threading.DispatcherTimer();
            m_cameraChangeTimer.Tick += CameraChangeTimer_Tick;
            m_cameraChangeTimer.Interval = System.TimeSpan.FromMilliseconds(10);	// タイマの実行間隔を0.01sに設定

            // カメラ番号のバインディングの設定
            Binding cameraNoBinding = new Binding("MsuCameraNo");
            cameraNoBinding.Source = m_msu;
            cameraNoBinding.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(this, CameraNoProperty, cameraNoBinding);

            // The button stays disabled until SetCameraNo binds IsEnabled for a selected camera.
            // Setting that binding replaces this local false, so clearing it later does not bring
            // the false back.
            btnMatrixOff.IsEnabled = false;
        }

        /// <summary>
        ///  アプリケーションのCNA通信ライブラリを返す
        /// </summary>
        /// <returns>アプリケーションのCNA通信ライブラリ</returns>
        public Cnalib GetCna()
        {
            return m_cna;
        }

        /// <summary>
        /// パネル名を返す
        /// </summary>
        /// <returns>パネル名</returns>
        public string GetPanelName()
        {
            return "Matrix";
        }

        /// <summary>
        /// パネルのIDを返す
        /// </summary>
        /// <returns>パネルのID</returns>
        public PanelId GetPanelId()
        {
            return PanelId.PI_MATRIX;
        }

        /// <summary>
        /// カメラ番号を返す
        /// </summary>
        /// <returns>カメラ番号(システム上の表記) / -1:未選択</returns>
        public int GetCameraNo()
        {
            return m_cameraNo;
        }

        /// <summary>
        /// カメラ番号変更時処理
        /// </summary>
        /// <param name="obj">変更通知のあったオブジェクト</param>
        /// <param name="args">変更イベントの情報</param>
        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuHeaderMatrixPanelControl control = (MsuHeaderMatrixPanelControl)obj;
            int cameraNo = (int)obj.GetValue(CameraNoProperty);

            // Only the latest number is kept, so several changes before the tick collapse into one
            // SetCameraNo call with the last value.
            control.m_cameraChangeTimer.Tag = cameraNo;
            control.m_cameraChangeTimer.Start();	// インターバルごとにTickイベントを発生させ、指定のイベントを実行するタイマを起動
        }

        /// <summary>
        /// カメラ番号変更時処理タイマ
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void CameraChangeTimer_Tick(object sender, System.EventArgs e)
        {
            System.Windows.Threading.DispatcherTimer timer = sender as System.Windows.Threading.DispatcherTimer;
            timer.Stop();	// タイマを停止

            int cameraNo = (int)timer.Tag;
            SetCameraNo(cameraNo);
        }

        /// <summary>
        /// カメラ番号に応じてデータをセットを実行する
        /// </summary>
        /// <param name="cameraNo">カメラ番号(システム上表記) / -1:未選択</param>
        private void SetCameraNo(int cameraNo)
        {
            m_cameraNo = cameraNo;

            // Both bindings are cleared before rebinding so the button stops following the
            // previous camera; with -1 they are not rebuilt.
            if (BindingOperations.IsDataBound(btnMatrixOff, StyleProperty))
            {
                BindingOperations.ClearBinding(btnMatrixOff, StyleProperty);
            }
            if (BindingOperations.IsDataBound(btnMatrixOff, IsEnabledProperty))
            {
                BindingOperations.ClearBinding(btnMatrixOff, IsEnabledProperty);
            }

            if (m_cameraNo >= 0)
            {
                Binding binding = new Binding(nameof(CnaValue.MatrixMatrixOn));
                // m_cameraNo indexes CnaValueArray directly, so it must be below the array's
                // length; only the lower bound is checked.
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                binding.Converter = new CnaBoolValueToBlueCustomButtonStyleConverter();
                // The converter turns MatrixMatrixOn into the button's Style, with false as its
                // parameter. OneWay keeps the button from writing back.
                binding.ConverterParameter = false;
                BindingOperations.SetBinding(btnMatrixOff, StyleProperty, binding);

                // Six inputs in fixed order, the five state values then MatrixMatrixOn itself. The
                // converter therefore gets the matrix setting last, and the enabled state can
                // depend on it too.
                MultiBinding multiBinding = new MultiBinding();

                binding = new Binding(nameof(CnaValue.Connect));
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                multiBinding.Bindings.Add(binding);

                binding = new Binding(nameof(CnaValue.CameraPower));
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                multiBinding.Bindings.Add(binding);

                binding = new Binding(nameof(CnaValue.ReservePanelActive));
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                multiBinding.Bindings.Add(binding);

                binding = new Binding(nameof(CnaValue.Parallel));
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                multiBinding.Bindings.Add(binding);

                binding = new Binding(nameof(CnaValue.ReserveIrisMbActive));
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                multiBinding.Bindings.Add(binding);

                binding = new Binding(nameof(CnaValue.MatrixMatrixOn));
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                multiBinding.Bindings.Add(binding);

                multiBinding.Converter = new EnableMultiValueConverter();
                multiBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(btnMatrixOff, IsEnabledProperty, multiBinding);
            }
        }

        /// <summary>
        /// MATRIX OFF
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnMatrixOff_Click(object sender, RoutedEventArgs e)
        {
            // Only one of the two handlers sends, chosen by ButtonTrigger, so a single press sends
            // once rather than from both handlers.
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendMatrix();
            }
        }

        /// <summary>
        /// MATRIX OFF
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnMatrixOff_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendMatrix();
            }
        }

        /// <summary>
        /// Matrix・あみかけバルーンOFF送信
        /// </summary>
        private void SendMatrix()
        {
            // The first argument of each send equals m_cna.AllOn in its branch. When AllOn is
            // false, the else branch makes no camera or validity check and sends RELATIVE with
            // false, even when m_cameraNo is -1.
            if (m_cna.AllOn)
            {
                if (m_cameraNo >= 0)
                {
                    // Skipped when the stored value is not marked valid, since the value to send
                    // is derived from it.
                    if (m_cna.CnaValueArray[m_cameraNo].MatrixMatrixOn.m_valid == true)
                    {
                        // Sends the inverse of the stored value as an absolute setting, so the
                        // press toggles: a stored m_value of true sends false, and false sends
                        // true.
                        m_cna.SendMatrixMatrixOnCom(
                            true,
                            CommandModifier.CM_ABS,
                            !m_cna.CnaValueArray[m_cameraNo].MatrixMatrixOn.m_value,
                            false);
                    }
                }
            }
            else
            {
                // Matrix（あみかけバルーン、GAMMA(IAD))画面リセット
                m_cna.SendMatrixMatrixOnCom(
                    false,
                    CommandModifier.CM_REL,
                    false,
                    false);
            }
        }
    }
}
