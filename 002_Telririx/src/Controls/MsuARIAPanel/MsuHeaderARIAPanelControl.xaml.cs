/*
 * Drives one header button that switches the automatic gain mode. The button is styled and enabled
 * from the selected camera's element in the Cnalib value array. Initialize creates the timer and
 * binds the camera number to the item panel's MsuCameraNo. A change arms the timer, and its tick
 * calls SetCameraNo, which clears the button's Style and IsEnabled bindings and rebinds them for a
 * camera number of zero or more. A press reaches SendAria through either the click handler or the
 * preview mouse-down handler, depending on the application's ButtonTrigger setting.
 */
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.MsuConverter;
using Telririx.Msupc1;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;

namespace Telririx.Controls.MsuARIAPanel
{
    /// <summary>
    /// MsuHeaderARIAPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuHeaderARIAPanelControl : UserControl, ICommandPanel
    {
        #region DependencyProperty
        /// <summary>
        /// カメラ番号依存プロパティ
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty =
            DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuHeaderARIAPanelControl),
                                        new PropertyMetadata(-1, new PropertyChangedCallback(OnCameraNoChanged)));
        #endregion

        private Cnalib m_cna = null; /// CNA
        private object m_msu = null; /// MSUItemパネル
        /// <summary>
        /// -1 until a camera is set. A negative value leaves the button unbound and makes SendAria
        /// skip the per-camera send.
        /// </summary>
        private int m_cameraNo = -1; /// カメラ番号
        private DispatcherTimer m_cameraChangeTimer = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MsuHeaderARIAPanelControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 初期設定
        /// CNAの設定、バインデイングの設定、ほか
        /// </summary>
        /// <param name="cna">CNA</param>
        /// <param name="msu">MSUGammaInfoパネル</param>
        public void Initialize(Cnalib cna, object msu)
        {
            /// CNA
            m_cna = cna;
            /// MSUItemパネル
            m_msu = msu;

            /// カメラ番号変更タイマーの初期化
            m_cameraChangeTimer = new DispatcherTimer();
            // The timer must exist before the binding below is set, because setting the binding
            // can raise OnCameraNoChanged immediately.
            m_cameraChangeTimer.Tick += new EventHandler(CameraChangeTimer_Tick);
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            // カメラ番号バインド
            /// ソースはMSUItemUserControl.MsuCameraNo
            Binding bindMsu = new Binding("MsuCameraNo");
            bindMsu.Source = m_msu;
            bindMsu.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(this, MsuHeaderARIAPanelControl.CameraNoProperty, bindMsu);

            // The button stays disabled until SetCameraNo binds IsEnabled for a camera.
            btnAriaOn.IsEnabled = false;
        }

        #region Implementation of ICommandPanel

        /// <summary>
        /// CNA取得
        /// </summary>
        /// <returns>Cnalib</returns>
        public Cnalib GetCna()
        {
            return m_cna;
        }

        /// <summary>
        /// パネル名取得
        /// </summary>
        /// <returns>ARIA</returns>
        public string GetPanelName()
        {
            return "ARIA";
        }

        /// <summary>
        /// 整備モードパネル識別子取得
        /// </summary>
        /// <returns>PanelId.ARIA</returns>
        public PanelId GetPanelId()
        {
            return PanelId.PI_ARIA;
        }

        /// <summary>
        /// 配置されたカメラ番号
        /// </summary>
        /// <returns>カメラ番号</returns>
        public int GetCameraNo()
        {
            return m_cameraNo;
        }

        #endregion

        /// <summary>
        /// カメラ番号変更イベント
        /// </summary>
        /// <param name="obj">DependencyObject</param>
        /// <param name="args">DependencyPropertyChangedEventArgs</param>
        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuHeaderARIAPanelControl control = (MsuHeaderARIAPanelControl)obj;
            int CameraNo = (int)obj.GetValue(MsuHeaderARIAPanelControl.CameraNoProperty);
            control.m_cameraChangeTimer.Tag = CameraNo;
            // Changes that arrive before the tick only overwrite Tag, so one SetCameraNo call
            // applies the last number.
            control.m_cameraChangeTimer.Start();
        }

        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            DispatcherTimer timer = sender as DispatcherTimer;
            // The timer is stopped so that each arming leads to exactly one rebind.
            timer.Stop();
            int CameraNo = (int)timer.Tag;
            SetCameraNo(CameraNo);
        }

        /// <summary>
        /// カメラ番号設定
        /// </summary>
        /// <param name="cameraNo">カメラ番号</param>
        private void SetCameraNo(int cameraNo)
        {
            /// カメラ番号とバインドの解除
            m_cameraNo = cameraNo;

            /// Style、IsEnabledのバインド解除
            if (BindingOperations.IsDataBound(btnAriaOn, Button.StyleProperty))
            {
                // Both bindings are cleared first so that the previous camera's mode no longer
                // drives the button.
                BindingOperations.ClearBinding(btnAriaOn, Button.StyleProperty);
            }
            if (BindingOperations.IsDataBound(btnAriaOn, Button.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(btnAriaOn, Button.IsEnabledProperty);
            }

            /// バインドの作成
            if (m_cameraNo >= 0)
            {
                // ARIA ON のバインド
                Binding bindNm = new Binding("ARIAModeOn");
                // Style follows ARIAModeOn through the converter, so the button's look changes
                // whenever the camera's mode changes.
                bindNm.Source = m_cna.CnaValueArray[m_cameraNo];
                bindNm.Mode = BindingMode.OneWay;
                bindNm.Converter = new CnaBoolValueToBlueCustomButtonStyleConverter();
                BindingOperations.SetBinding(btnAriaOn, Button.StyleProperty, bindNm);

                MultiBinding multiBind = new MultiBinding();
                Collection<BindingBase> multibindings = multiBind.Bindings;

                // Connect のバインド
                Binding bind0 = new Binding("Connect");
                // The six values reach EnableMultiValueConverter in the order they are added:
                // Connect, CameraPower, ReservePanelActive, Parallel, ReserveIrisMbActive, then
                // ARIAModeOn.
                bind0.Source = m_cna.CnaValueArray[m_cameraNo];
                bind0.Mode = BindingMode.OneWay;
                multibindings.Add(bind0);

                // CameraPower のバインド
                Binding bind1 = new Binding("CameraPower");
                bind1.Source = m_cna.CnaValueArray[m_cameraNo];
                bind1.Mode = BindingMode.OneWay;
                multibindings.Add(bind1);

                // ReservePanelActive のバインド
                Binding bind2 = new Binding("ReservePanelActive");
                bind2.Source = m_cna.CnaValueArray[m_cameraNo];
                bind2.Mode = BindingMode.OneWay;
                multibindings.Add(bind2);

                // Parallel のバインド
                Binding bind3 = new Binding("Parallel");
                bind3.Source = m_cna.CnaValueArray[m_cameraNo];
                bind3.Mode = BindingMode.OneWay;
                multibindings.Add(bind3);

                // ReserveIrisMbActive のバインド
                Binding bind4 = new Binding("ReserveIrisMbActive");
                bind4.Source = m_cna.CnaValueArray[m_cameraNo];
                bind4.Mode = BindingMode.OneWay;
                multibindings.Add(bind4);

                // ARIAModeOn のバインド
                Binding bind5 = new Binding("ARIAModeOn");
                bind5.Source = m_cna.CnaValueArray[m_cameraNo];
                bind5.Mode = BindingMode.OneWay;
                multibindings.Add(bind5);

                multiBind.Converter = new EnableMultiValueConverter();
                multiBind.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(btnAriaOn, Button.IsEnabledProperty, multiBind);
            }
        }

        private void btnAriaOn_Click(object sender, RoutedEventArgs e)
        {
            // PushButtonModeの取得
            App app = System.Windows.Application.Current as App;

            // Only the handler that matches ButtonTrigger sends, so a single press never sends
            // twice.
            if (app.ButtonTrigger == App.ButtonExecType.Click)
            {
                SendAria();
            }
        }

        private void btnAriaOn_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // PushButtonModeの取得
            App app = System.Windows.Application.Current as App;

            if (app.ButtonTrigger == App.ButtonExecType.Down)
            {
                SendAria();
            }
        }

        private void SendAria()
        {
            // With AllOn set, the command inverts the selected camera's current mode, and it is
            // sent only when a camera is selected and its ARIAModeOn value is valid. For example,
            // an m_value of true sends false.
            if (m_cna.AllOn)
            {
                if (m_cameraNo >= 0 &&
                    m_cna.CnaValueArray[m_cameraNo].ARIAModeOn.m_valid == true)
                {
                    m_cna.SendAriaModeCom(true, CommandModifier.CM_ABS,
                                          !m_cna.CnaValueArray[m_cameraNo].ARIAModeOn.m_value, false);
                }
            }
            else
            {
                // Without AllOn, a fixed command with CM_OFF is sent, whatever the camera number
                // or the current mode value.
                m_cna.SendAriaModeCom(false, CommandModifier.CM_REL, false, false);
            }
        }
    }
}
