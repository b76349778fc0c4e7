/*
 * Drives a single button that turns black gamma of the selected camera on or off through the
 * Cnalib object given to Initialize. Initialize creates a 10 ms timer and binds MsuCameraNo. Each
 * change of that number is stored in the timer's Tag and applied on the tick by SetCameraNo, which
 * rebinds the button's style and enabled state to that camera's entry. A press sends a command
 * from either the click handler or the mouse-down handler, depending on the application's
 * ButtonTrigger setting.
 */
#region using

using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Interop;
using System.Windows.Input;
using System.Windows.Threading;
using Telririx.Common.MsuConverter;
using Telririx.Msupc1;
using Telririx.Controls.MsuStepItem;
using Telririx.Controls.MsuAnalogItem;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.MsuResources;
using Telririx.Common.CnaClassLibrary;

#endregion

namespace Telririx.Controls.MsuBlackGammaPanel
{
    public partial class MsuHeaderBlackGammaPanelControl : UserControl, ICommandPanel
    {
        #region < Variables >

        private Cnalib m_cna = null;
        private object m_msu = null;

        /// <summary>
        /// -1 means no camera; SendBlackGamma checks this before it indexes CnaValueArray.
        /// </summary>
        private int m_cameraNo = -1;
        private DispatcherTimer m_cameraChangeTimer;

        #endregion

        #region < Constructor > 

        public MsuHeaderBlackGammaPanelControl()
        {
            InitializeComponent();
        }

        #endregion

        #region < ICommandPanel >

        public void Initialize(Cnalib cna, object msu)
        {
            m_cna = cna;
            m_msu = msu;

            // カメラ切換えタイマーを作る
            m_cameraChangeTimer = new DispatcherTimer();
            m_cameraChangeTimer.Tick += new EventHandler(CameraChangeTimer_Tick);
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            // カメラ番号をバインドする
            Binding b = new Binding("MsuCameraNo");
            {
                b.Source = m_msu;
                b.Mode = BindingMode.OneWay;
            }
            // The timer is created before this binding because the binding can raise
            // OnCameraNoChanged at once. The button then stays disabled until SetCameraNo binds
            // IsEnabled for a selected camera.
            BindingOperations.SetBinding(this, CameraNoProperty, b);

            // blackgamma
            btnBlackGammaOn.IsEnabled = false;
        }

        public Cnalib GetCna()
        {
            return m_cna;
        }

        public string GetPanelName()
        {
            return "Black Gamma";
        }

        public PanelId GetPanelId()
        {
            return PanelId.PI_BLACK_GAMMA;
        }

        /// <summary>
        /// Returns the number applied by the last tick, so it can lag MsuCameraNo by one timer
        /// interval.
        /// </summary>
        public int GetCameraNo()
        {
            return m_cameraNo;
        }

        #endregion

        #region <Dependency Property>

        // CameraNo
        public static readonly DependencyProperty CameraNoProperty = DependencyProperty.Register(
            "MsuCameraNo",
            typeof(int),
            typeof(MsuHeaderBlackGammaPanelControl),
            new PropertyMetadata(-1, OnCameraNoChanged));
        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuHeaderBlackGammaPanelControl ctrl = (MsuHeaderBlackGammaPanelControl)obj;

            int cameraNo = (int)obj.GetValue(CameraNoProperty);

            // カメラ切換え時はカメラ切換えタイマーを起動して時間差で切換える（ここでタイマーを起動する）
            ctrl.m_cameraChangeTimer.Tag = cameraNo;
            // A later change before the tick overwrites the Tag, so only the newest number is
            // applied.
            ctrl.m_cameraChangeTimer.Start();
        }
        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            // カメラ切換えタイマー
            DispatcherTimer timer = sender as DispatcherTimer;
            // Stopped before switching, so one start leads to one SetCameraNo call.
            timer.Stop();

            // 対象のカメラを切り換える
            int cameraNo = (int)timer.Tag;
            SetCameraNo(cameraNo);
        }

        #endregion

        #region < Internals >

        // カメラNo設定
        private void SetCameraNo(int cameraNo)
        {
            // Set first, because SendBlackGamma reads it whenever a press arrives.
            m_cameraNo = cameraNo;

            // バインド済みの情報をクリア
            if (BindingOperations.IsDataBound(btnBlackGammaOn, Button.StyleProperty))
            {
                // Both bindings are cleared before rebinding so the button stops following the
                // previous camera. With camera -1 nothing is rebound, and both properties fall
                // back to their defaults.
                BindingOperations.ClearBinding(btnBlackGammaOn, Button.StyleProperty);

            }
            if (BindingOperations.IsDataBound(btnBlackGammaOn, Button.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(btnBlackGammaOn, Button.IsEnabledProperty);

            }

            // カメラが選択されていたら情報をバインドする
            if (m_cameraNo >= 0)
            {
                Binding b1 = new Binding("BlackgammaOn");
                {
                    b1.Source = m_cna.CnaValueArray[m_cameraNo];
                    b1.Mode = BindingMode.OneWay;
                    // The style follows BlackgammaOn of the selected camera through the converter,
                    // so the button's look changes with the camera's on or off state.
                    b1.Converter = new CnaBoolValueToBlueCustomButtonStyleConverter();
                }
                BindingOperations.SetBinding(btnBlackGammaOn, Button.StyleProperty, b1);

                MultiBinding mb1 = new MultiBinding();
                {
                    Collection<BindingBase> bindings = mb1.Bindings;

                    // camera_connect
                    Binding b2 = new Binding("Connect");
                    {
                        b2.Source = m_cna.CnaValueArray[m_cameraNo];
                        b2.Mode = BindingMode.OneWay;
                    }
                    bindings.Add(b2);

                    // led_on
                    Binding b3 = new Binding("CameraPower");
                    {
                        b3.Source = m_cna.CnaValueArray[m_cameraNo];
                        b3.Mode = BindingMode.OneWay;
                    }
                    bindings.Add(b3);

                    // main_battle_active
                    Binding b4 = new Binding("ReservePanelActive");
                    {
                        b4.Source = m_cna.CnaValueArray[m_cameraNo];
                        b4.Mode = BindingMode.OneWay;
                    }
                    bindings.Add(b4);

                    // parallel_active
                    Binding b5 = new Binding("Parallel");
                    {
                        b5.Source = m_cna.CnaValueArray[m_cameraNo];
                        b5.Mode = BindingMode.OneWay;
                    }
                    bindings.Add(b5);

                    // servo_active
                    Binding b6 = new Binding("ReserveIrisMbActive");
                    {
                        b6.Source = m_cna.CnaValueArray[m_cameraNo];
                        b6.Mode = BindingMode.OneWay;
                    }
                    bindings.Add(b6);


                    // test_active
                    Binding b7 = new Binding("BlackgammaOn");
                    {
                        b7.Source = m_cna.CnaValueArray[m_cameraNo];
                        b7.Mode = BindingMode.OneWay;
                    }
                    bindings.Add(b7);

                    // The same five state flags as the level items, in the same order, with
                    // BlackgammaOn last; the converter reads them by position.
                    mb1.Converter = new EnableMultiValueConverter();
                    mb1.Mode = BindingMode.OneWay;
                }
                BindingOperations.SetBinding(btnBlackGammaOn, Button.IsEnabledProperty, mb1);
            }
        }

        #endregion

        #region < Control Event >

        // コントロールイベント

        // Black GammaのON/OFFボタン処理
        private void btnBlackGammaOn_Click(object sender, RoutedEventArgs e)
        {
            // Both handlers are wired, but ButtonTrigger decides which one sends, so one press
            // sends one command.
            if (((App)App.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendBlackGamma();
            }
        }

        // Black GammaのON/OFFボタン処理
        private void btnBlackGammaOn_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)App.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendBlackGamma();
            }
        }

        // Black GammaのON/OFFボタン処理
        private void SendBlackGamma()
        {
            // With AllOn set, the new state is the inverse of the stored value: for example, a
            // stored value of true that is valid sends ABS false. Nothing is sent when no camera
            // is selected or the stored value is not valid, because there is no value to invert.
            if (m_cna.AllOn)
            {
            	// 現在値がValidな場合に逆転値を送信する
            	if ((m_cameraNo >= 0) && (m_cna.CnaValueArray[m_cameraNo].BlackgammaOn.m_valid) )
                {
                    m_cna.SendBlackgammaOnCom(true, CommandModifier.CM_ABS, !m_cna.CnaValueArray[m_cameraNo].BlackgammaOn.m_value, false);
                }
            }
            else
            {
                // Without AllOn, a REL command with false is sent instead, and no camera check is
                // made. In both branches the first argument equals AllOn.
                m_cna.SendBlackgammaOnCom(false, CommandModifier.CM_REL, false, false);
            }
        }

        #endregion
    }
}
