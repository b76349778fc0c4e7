/*
 * Shows one shutter button whose look and enabled state follow the camera currently selected in
 * the MSU object, and sends shutter commands through the Cnalib object when the button is pressed.
 * Initialize must run first: it stores both objects, creates a 10 ms timer and binds the
 * MsuCameraNo dependency property to the MSU object, so selection changes reach OnCameraNoChanged.
 * That handler only records the new number on the timer and starts it, and the tick then calls
 * SetCameraNo, which rebinds the button's Style and IsEnabled to that camera's entry in
 * CnaValueArray. Click or PreviewMouseLeftButtonDown calls SendShutter, depending on the
 * application's ButtonTrigger, and SendShutter picks the ECS, SLS or normal command from the
 * camera's current values.
 */
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.MsuConverter;
using Telririx.Msupc1;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;


namespace Telririx.Controls.MsuShutterPanel
{
    /// <summary>
    /// MsuHeaderShutterPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuHeaderShutterPanelControl : UserControl, ICommandPanel
    {
        /// <summary>
        /// The registered name "MsuCameraNo" is the same path that Initialize binds to on the MSU
        /// object; the default of -1 means no camera is selected.
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty =
            DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuHeaderShutterPanelControl),
                    new PropertyMetadata(-1, new PropertyChangedCallback(OnCameraNoChanged)));

        private Cnalib m_cna = null;                                            // CNAクラス
        /// <summary>
        /// Written only by SetCameraNo after the timer fires, so it lags the dependency property by
        /// about 10 ms; it stays -1 until then, and it is used directly as the index into
        /// CnaValueArray.
        /// </summary>
        private int m_cameraNo = -1;                                            // カメラ番号
        private object m_msu = null;                                            // MSUオブジェクト
        /// <summary>
        /// The Tag carries the pending camera number from OnCameraNoChanged to
        /// CameraChangeTimer_Tick.
        /// </summary>
        private DispatcherTimer m_cameraChangeTimer = null;                     // カメラ切替用タイマー

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MsuHeaderShutterPanelControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="cna">Cnaオブジェクト</param>
        /// <param name="msu">MSUオブジェクト(MsuMainWindowViewModel型で渡される)</param>
        public void Initialize(Cnalib cna, object msu)
        {
            m_cna = cna;
            m_msu = msu;

            // The timer is created before the binding below, because setting that binding can
            // raise OnCameraNoChanged at once, and that handler uses the timer.
            m_cameraChangeTimer = new DispatcherTimer();
            m_cameraChangeTimer.Tick += new EventHandler(CameraChangeTimer_Tick);
            // This interval is the debounce window: camera changes closer together than 10 ms are
            // collapsed into one rebind.
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            // MSUの選択カメラ変更後、DependencyPropertyが更新され、プロパティ変更ハンドラが呼ばれるように設定
            Binding CameraNobinding = new Binding("MsuCameraNo");
            CameraNobinding.Source = m_msu;
            CameraNobinding.Mode = BindingMode.OneWay;
            // OneWay means the panel only reads the selected camera and never writes it back to
            // the MSU object.
            BindingOperations.SetBinding(this, CameraNoProperty, CameraNobinding);

            // The button starts disabled and stays that way until the first tick binds IsEnabled
            // to a real camera.
            btnShutterOn.IsEnabled = false;
        }

        /// <summary>
        /// Cnaオブジェクト取得
        /// </summary>
        public Cnalib GetCna()
        {
            return m_cna;
        }

        /// <summary>
        /// パネル名取得
        /// </summary>
        public string GetPanelName()
        {
            return "Shutter";
        }

        /// <summary>
        /// パネルID取得
        /// </summary>
        public PanelId GetPanelId()
        {
            return PanelId.PI_SHUTTER;
        }

        /// <summary>
        /// カメラ番号取得
        /// </summary>
        /// <returns>0:AorLeft、1:BorRight、2:Single、-1:None</returns>
        public int GetCameraNo()
        {
            return m_cameraNo;
        }

        /// <summary>
        /// DependencyProperty値変更ハンドラ
        /// </summary>
        /// <param name="obj">依存オブジェクト</param>
        /// <param name="args">依存プロパティの変更引数</param>
        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // カメラ切替時、不要な処理が行われるのを防止するため
            // カメラ切替後、10ms未満で次の切替が行われた場合は、最後の切替のみ処理を行う
            // (カメラ番号をタグに入れて切替完了を確認する方式より高速に動作するため)
            MsuHeaderShutterPanelControl thisContoller = (MsuHeaderShutterPanelControl)obj;
            int cameraNo = (int)obj.GetValue(CameraNoProperty);
            // Each change overwrites the Tag, so the tick reads only the latest number. For
            // example, a switch to 0 and then to 1 within 10 ms leads to a single SetCameraNo(1).
            thisContoller.m_cameraChangeTimer.Tag = cameraNo;
            thisContoller.m_cameraChangeTimer.Start();
        }

        /// <summary>
        /// カメラ切替タイマーイベント
        /// </summary>
        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            DispatcherTimer timer = sender as DispatcherTimer;
            // Stopping first makes the timer fire only once per burst of changes instead of
            // repeating every 10 ms.
            timer.Stop();

            int cameraNo = (int)timer.Tag;
            SetCameraNo(cameraNo);
        }

        /// <summary>
        /// カメラ変更時の処理
        /// </summary>
        /// <param name="cameraNo">カメラ番号</param>
        private void SetCameraNo(int cameraNo)
        {
            // Styleのバインド解除
            m_cameraNo = cameraNo;
            // The previous camera's bindings are removed before any new ones are added, so the
            // button never mixes two cameras' values. When the new number is negative, no new
            // bindings are added and the button is left without either binding.
            if (BindingOperations.IsDataBound(btnShutterOn, StyleProperty))
            {
                BindingOperations.ClearBinding(btnShutterOn, StyleProperty);
            }
            if (BindingOperations.IsDataBound(btnShutterOn, IsEnabledProperty))
            {
                BindingOperations.ClearBinding(btnShutterOn, IsEnabledProperty);
            }

            if (m_cameraNo >= 0)
            {
                // ボタン表示設定
                MultiBinding multiBinding1 = new MultiBinding();
                // All three mode values come from the selected camera's entry, and any change to
                // one of them runs ShutterModeOnMultiValueConverter again to pick the button's
                // Style.
                multiBinding1.Bindings.Add(new Binding("ShutterSSMode")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay
                });
                multiBinding1.Bindings.Add(new Binding("ShutterSlsMode")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay
                });
                multiBinding1.Bindings.Add(new Binding("ShutterEcsMode")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay
                });
                multiBinding1.Converter = new ShutterModeOnMultiValueConverter();
                multiBinding1.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(btnShutterOn, StyleProperty, multiBinding1);

                // ボタンの使用可否情報設定
                MultiBinding multiBinding2 = new MultiBinding();
                // EnableMultiValueConverter turns these six values from the same entry into
                // IsEnabled, and it is run again whenever any one of them changes.
                multiBinding2.Bindings.Add(new Binding("Connect")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay
                });
                multiBinding2.Bindings.Add(new Binding("CameraPower")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay
                });
                multiBinding2.Bindings.Add(new Binding("ReservePanelActive")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay
                });
                multiBinding2.Bindings.Add(new Binding("Parallel")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay
                });
                multiBinding2.Bindings.Add(new Binding("ReserveIrisMbActive")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay
                });
                multiBinding2.Bindings.Add(new Binding("ShutterOn")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    ConverterParameter = true,
                    Mode = BindingMode.OneWay
                });
                multiBinding2.Converter = new EnableMultiValueConverter();
                multiBinding2.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(btnShutterOn, IsEnabledProperty, multiBinding2);
            }
        }

        /// <summary>
        /// シャッターボタンクリック時
        /// </summary>
        private void btnShutterOn_Click(object sender, RoutedEventArgs e)
        {
            // 動作モード[ボタン配置の管理考理人-パネルボタン動作-ボタンクリック]はシャッターボタンのClickイベントで処理する
            if ((Application.Current as App).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Click)
            {
                SendShutter();
            }
        }

        /// <summary>
        /// シャッターボタンマウスダウン時
        /// </summary>
        private void btnShutterOn_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // 動作モード[ボタン配置の管理考理人-パネルボタン動作-ボタンタッチ]はシャッターボタンのPreviewMouseLeftButtonDownイベントで処理する
            if ((Application.Current as App).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Down)
            {
                SendShutter();
            }
        }

        /// <summary>
        /// シャッター制御送信
        /// </summary>
        private void SendShutter()
        {
            // There is no camera until the first tick sets m_cameraNo, so a press before then does
            // nothing.
            if (m_cameraNo < 0)
            {
                return;
            }
            // When the current ShutterOn state is not valid, no command is sent, because the
            // toggle direction cannot be known.
            if (m_cna.CnaValueArray[m_cameraNo].ShutterOn.m_valid)
            {
                // The press toggles the shutter. If it is on, the command is sent with false;
                // otherwise it is sent with true. The mode is chosen in the order ECS, SLS,
                // normal, and each mode counts only when its value is both valid and on. For
                // example, with ShutterOn on, ShutterEcsOn invalid and ShutterSlsOn valid and on,
                // SendShutterSlsOnCom(AllOn, false) is sent.
                if (m_cna.CnaValueArray[m_cameraNo].ShutterOn.m_value)
                {
                    // ECS指定
                    if ((m_cna.CnaValueArray[m_cameraNo].ShutterEcsOn.m_valid == true && m_cna.CnaValueArray[m_cameraNo].ShutterEcsOn.m_value == true))
                    {
                        m_cna.SendShutterEcsOnCom(m_cna.AllOn, false);
                    }
                    // SLS指定
                    else if (m_cna.CnaValueArray[m_cameraNo].ShutterSlsOn.m_valid == true && m_cna.CnaValueArray[m_cameraNo].ShutterSlsOn.m_value == true)
                    {
                        m_cna.SendShutterSlsOnCom(m_cna.AllOn, false);
                    }
                    // 通常指定
                    else
                    {
                        // Normal mode is also the fallback when the ECS and SLS values are invalid
                        // or off.
                        m_cna.SendShutterOnCom(m_cna.AllOn, false);
                    }
                }
                else
                {
                    // ECS指定
                    if (m_cna.CnaValueArray[m_cameraNo].ShutterEcsOn.m_valid == true && m_cna.CnaValueArray[m_cameraNo].ShutterEcsOn.m_value == true)
                    {
                        // This branch mirrors the one above but turns the shutter on, using the
                        // same ECS-before-SLS order.
                        m_cna.SendShutterEcsOnCom(m_cna.AllOn, true);
                    }
                    // SLS指定
                    else if (m_cna.CnaValueArray[m_cameraNo].ShutterSlsOn.m_valid == true && m_cna.CnaValueArray[m_cameraNo].ShutterSlsOn.m_value == true)
                    {
                        m_cna.SendShutterSlsOnCom(m_cna.AllOn, true);
                    }
                    // 通常指定
                    else
                    {
                        m_cna.SendShutterOnCom(m_cna.AllOn, true);
                    }
                }
            }
        }
    }
}
