/*
 * Drives the gamma OFF button for the selected camera. Initialize creates a short timer and binds
 * the page's MsuCameraNo to this control. A camera number change stores the number and starts the
 * timer, and the tick rebinds the button's style and enabled state to that camera's GammaOn and
 * state flags. A press runs SendGamma from either Click or PreviewMouseLeftButtonDown, depending
 * on the application's ButtonTrigger setting.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.Msupc1;

namespace Telririx.Controls.MsuGammaPanel
{
    /// <summary>
    /// MsuHeaderGammaPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuHeaderGammaPanelControl : UserControl, ICommandPanel
    {
        /// <summary>
        /// Same registration as in the gamma panel: default -1, and each change runs
        /// OnCameraNoChanged.
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty =
            DependencyProperty.Register(@"MsuCameraNo", typeof(int), typeof(MsuHeaderGammaPanelControl), new PropertyMetadata(-1, OnCameraNoChanged));

        private Cnalib m_cna;
        private object m_msu;
        /// <summary>
        /// -1 means no camera; SetCameraNo binds and SendGamma sends per camera only when it is 0
        /// or more.
        /// </summary>
        private int m_cameraNo = -1;
        private DispatcherTimer m_cameraChangeTimer;

        /// <summary>
        ///  コンストラクタ
        /// </summary>
        public MsuHeaderGammaPanelControl()
        {
            InitializeComponent();
        }

        /// <summary>
        ///  初期化
        /// </summary>
        /// <param name="cna">CNAライブラリ</param>
        /// <param name="msu">MsuPage(VMsuPage)</param>
        public void Initialize(Cnalib cna, object msu)
        {
            m_cna = cna;
            m_msu = msu;
            // Created here, so Initialize has to run before the first camera number change reaches
            // OnCameraNoChanged.
            m_cameraChangeTimer = new DispatcherTimer ();
            m_cameraChangeTimer.Tick += new System.EventHandler(CameraChangeTimer_Tick);
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);
            //
            // CameraNoのバインド            // カメラ番号の切替え報は突発的に送信されるパケットがあるため、
            // それを受信した場合、処理に時間がかかるとパネル毎の処理が入り
            // 次のメッセージに影響が出る可能性がある。
            //
            Binding cameraNoBinding = new Binding(@"MsuCameraNo");
            cameraNoBinding.Source = m_msu;
            cameraNoBinding.Mode = BindingMode.OneWay;
            // Can fire OnCameraNoChanged at once if the page's number is not -1, so the timer
            // above has to exist already.
            this.SetBinding( CameraNoProperty, cameraNoBinding );

            // Stays disabled until SetCameraNo binds IsEnabled for a real camera.
            btnGammaOff.IsEnabled = false;
        }

        /// <summary>
        ///  CNAライブラリを返す
        /// </summary>
        /// <returns>CNAライブラリ</returns>
        public Cnalib GetCna()
        {
            return m_cna;
        }

        /// <summary>
        ///  パネル名を返す(Align,Setup,MEMO/PTZ,ColorTemperature等)
        /// </summary>
        /// <returns>パネル名</returns>
        public string GetPanelName()
        {
            return @"Gamma";
        }

        /// <summary>
        /// パネルIdを返す(Align,Setup,MEMO_PTZ,ColorTemperature等)
        /// </summary>
        /// <returns>パネルId</returns>
        public PanelId GetPanelId()
        {
            return PanelId.PI_GAMMA;
        }

        /// <summary>
        ///  カメラ番号の取得
        /// </summary>
        /// <returns>カメラ番号(0〜)</returns>
        public int GetCameraNo()
        {
            return m_cameraNo;
        }

        /// <summary>
        ///  CameraNoプロパティ変更を通知する内部処理
        /// </summary>
        /// <remarks>
        /// カメラ番号の変化をキャプチャーする。
        /// </remarks>
        /// <param name="obj"></param>
        /// <param name="args"></param>
        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuHeaderGammaPanelControl panelControl = (MsuHeaderGammaPanelControl)obj;
            int cameraNo = (int)obj.GetValue(CameraNoProperty);
            // Later changes overwrite Tag before the tick, so the tick applies the most recent
            // number.
            panelControl.m_cameraChangeTimer.Tag = cameraNo;
            panelControl.m_cameraChangeTimer.Start();
        }

        /// <summary>
        /// カメラ番号切替え確定処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            DispatcherTimer dt = sender as DispatcherTimer;
            // Stopping makes each start a single tick.
            dt.Stop();
            int newCameraNo = (int)dt.Tag;
            SetCameraNo(newCameraNo);
        }

        /// <summary>
        ///  カメラ番号の設定
        /// </summary>
        /// <param name="cameraNo">カメラ番号(0〜)</param>
        private void SetCameraNo(int cameraNo)
        {
            // Stored first because SendGamma indexes CnaValueArray with m_cameraNo.
            m_cameraNo = cameraNo;
            // Both old bindings are removed so the button never reflects the previous camera; the
            // checks let the first call run when nothing is bound.
            if (BindingOperations.IsDataBound(btnGammaOff, Button.StyleProperty))
            {
                BindingOperations.ClearBinding(btnGammaOff, Button.StyleProperty);
            }
            if (BindingOperations.IsDataBound(btnGammaOff, Button.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(btnGammaOff, Button.IsEnabledProperty);
            }

            // With a negative number the button keeps no style or enable binding.
            if (m_cameraNo >= 0)
            {
                //
                // OFFボタンのデータ同期設定
                //
                Binding Binding = new Binding("GammaOn");
                Binding.Source = m_cna.CnaValueArray[m_cameraNo];
                Binding.Mode = BindingMode.OneWay;
                // The button's style follows GammaOn through this converter, with false as the
                // converter parameter.
                Binding.Converter = new Telririx.Common.MsuConverter.CnaBoolValueToBlueCustomButtonStyleConverter();
                Binding.ConverterParameter = false;             // OFFボタンは反転させる
                BindingOperations.SetBinding(btnGammaOff, Button.StyleProperty, Binding);
                //
                // OFFボタンのEnableプロパティのデータ同期設定
                //
                MultiBinding enableBinding = new MultiBinding();
                // The five state flags are followed by GammaOn, and EnableMultiValueConverter
                // receives them in that order.
                Collection<BindingBase> collection = enableBinding.Bindings;
                //
                // Connect
                //
                Binding connectBinding = new Binding("Connect");
                connectBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                connectBinding.Mode = BindingMode.OneWay;
                collection.Add(connectBinding);
                //
                // CameraPower
                //
                Binding cameraPowerBinding = new Binding("CameraPower");
                cameraPowerBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                cameraPowerBinding.Mode = BindingMode.OneWay;
                collection.Add(cameraPowerBinding);
                //
                // ReservePanelActive
                //
                Binding reservePanelActiveBinding = new Binding("ReservePanelActive");
                reservePanelActiveBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                reservePanelActiveBinding.Mode = BindingMode.OneWay;
                collection.Add(reservePanelActiveBinding);
                //
                // Parallel
                //
                Binding parallelBinding = new Binding("Parallel");
                parallelBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                parallelBinding.Mode = BindingMode.OneWay;
                collection.Add(parallelBinding);
                //
                // ReserveIrisMbActive
                //
                Binding reserveIrisMbActiveBinding = new Binding("ReserveIrisMbActive");
                reserveIrisMbActiveBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                reserveIrisMbActiveBinding.Mode = BindingMode.OneWay;
                collection.Add(reserveIrisMbActiveBinding);
                //
                // GammaOn
                //
                Binding gammaOnBinding = new Binding("GammaOn");
                gammaOnBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                gammaOnBinding.Mode = BindingMode.OneWay;
                collection.Add(gammaOnBinding);
                enableBinding.Converter = new Telririx.Common.MsuConverter.EnableMultiValueConverter();
                enableBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(btnGammaOff, Button.IsEnabledProperty, enableBinding);
            }
        }

        private void btnGammaOff_Click(object sender, RoutedEventArgs e)
        {
            // ButtonTrigger decides which of the two handlers sends, so a single press sends once,
            // either on mouse down or on click.
            if( ((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click )
            {
                SendGamma();
            }
        }

        private void btnGammaOff_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if( ((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down )
            {
                SendGamma();
            }
        }

        private void SendGamma()
        {
            // When AllOn is true, the command goes only to the selected camera and needs a valid
            // GammaOn value from it.
            if (m_cna.AllOn == true)
            {
                if (m_cameraNo >= 0)
                {
                    if (m_cna.CnaValueArray[m_cameraNo].GammaOn.m_valid == true)
                    {
                        // Sends the inverse of the camera's current GammaOn value as an absolute
                        // setting: true sends false, and false sends true.
                        m_cna.SendGammaOnCom(true, CommandModifier.CM_ABS, !m_cna.CnaValueArray[m_cameraNo].GammaOn.m_value, false);
                    }
                }
            }
            else
            {
                // When AllOn is false, it sends a Relative command with false and checks neither
                // the camera number nor the validity of GammaOn.
                m_cna.SendGammaOnCom(false, CommandModifier.CM_REL, false, false);
            }
        }
    }
}
