/*
 * Drives back focus and zoom for the one camera whose number comes from the bound msu object.
 * Initialize stores the Cnalib and msu objects, disables every control and binds the panel's
 * camera number. Each change of that number is applied only after a 10 ms timer tick, and that
 * tick rebuilds the bindings. SetCameraNo then ties the button styles, the back-focus text and the
 * enabled states to the camera's entry in CnaValueArray. Button and analog-item handlers read that
 * same entry to decide which command to send through Cnalib. The zoom speed is held app-wide on
 * App rather than per camera.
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

namespace Telririx.Controls.MsuBackFocusPanel
{
    /// <summary>
    /// MsuBackFocusPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuBackFocusPanelControl : UserControl, ICommandPanel
    {
        /// <summary>
        /// Registered under the name "MsuCameraNo" with a default of -1, where -1 means no camera.
        /// Initialize binds it one-way to the msu object's MsuCameraNo, so it is never set from
        /// this panel. Every change goes through OnCameraNoChanged.
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty =
            DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuBackFocusPanelControl),
            new PropertyMetadata(-1, OnCameraNoChanged));

        /// <summary>
        /// The Cnalib instance and msu source both stay null until Initialize runs. Every handler
        /// that dereferences m_cna relies on Initialize having been called first.
        /// </summary>
        private Cnalib m_cna = null;
        private object m_msu = null;
        /// <summary>
        /// This is the camera whose bindings are currently applied. It is updated only by
        /// SetCameraNo, so it can lag CameraNoProperty by one timer tick.
        /// </summary>
        private int m_cameraNo = -1;
        /// <summary>
        /// This is a one-shot delay used to defer camera switches. OnCameraNoChanged writes the
        /// pending camera number into its Tag.
        /// </summary>
        private DispatcherTimer m_cameraChangeTimer = null;

        public MsuBackFocusPanelControl()
        {
            InitializeComponent();
        }

        public void Initialize(Cnalib cna, object msu)
        {
            m_cna = cna;
            m_msu = msu;

            // The timer must exist before the binding below is set. Setting that binding can raise
            // OnCameraNoChanged at once, and that handler dereferences m_cameraChangeTimer.
            m_cameraChangeTimer = new DispatcherTimer();
            m_cameraChangeTimer.Tick += new EventHandler(CameraChangeTimer_Tick);
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            Binding msuCameraNoBinding = new Binding("MsuCameraNo");
            msuCameraNoBinding.Source = m_msu;
            msuCameraNoBinding.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(this, CameraNoProperty, msuCameraNoBinding);
            
            // Controls start disabled because no per-camera enable bindings exist until
            // SetCameraNo runs with a non-negative number.
            btnBackFocusActive.IsEnabled = false;
            btnWideEnd.IsEnabled = false;
            btnTeleEnd.IsEnabled = false;
            BackFocus.Enable = false;
            ZoomSpeed.Enable = false;

            App app = (App)Application.Current;

            // The zoom speed text follows the app-wide App.ZoomSpeed instead of any camera value.
            // For that reason SetCameraNo never clears or rebinds it.
            Binding zoomSpeedBinding = new Binding("ZoomSpeed");
            zoomSpeedBinding.Source = app;
            zoomSpeedBinding.Mode = BindingMode.OneWay;
            zoomSpeedBinding.Converter = new ZoomSpeedValueConverter();
            BindingOperations.SetBinding(ZoomSpeed.TextBoxControl, TextBox.TextProperty, zoomSpeedBinding);
        }

        public Telririx.Common.CnaClassLibrary.Cnalib GetCna()
        {
            return m_cna;
        }

        public string GetPanelName()
        {
            return "Back Focus";
        }

        public PanelId GetPanelId()
        {
            return PanelId.PI_BACK_FOCUS;
        }

        public int GetCameraNo()
        {
            return m_cameraNo;
        }

        /// <summary>
        /// The new value is not applied here. It is parked in the timer's Tag and the timer is
        /// started. Several changes in quick succession simply overwrite the Tag, so the tick
        /// applies the latest number.
        /// </summary>
        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuBackFocusPanelControl thisObj = (MsuBackFocusPanelControl)obj;
            int cameraNo = (int)(obj.GetValue(CameraNoProperty));
            // 切り替え中に表示更新が入ると途中で止まることがあるので、ちょっとだけ遅らせる
            thisObj.m_cameraChangeTimer.Tag = cameraNo;
            thisObj.m_cameraChangeTimer.Start();
        }

        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            // Stopping the timer first makes each deferred switch run only once per start instead
            // of repeating every 10 ms.
            DispatcherTimer timer = sender as DispatcherTimer;
            timer.Stop();
            int cameraNo = (int)timer.Tag;
            SetCameraNo(cameraNo);
        }

        /// <summary>
        /// Rebuilds every per-camera binding for the given camera. All existing bindings are
        /// cleared first so that no control stays tied to the previous camera's CnaValueArray
        /// entry. With a negative number the method stops after clearing, and the controls are left
        /// unbound.
        /// </summary>
        private void SetCameraNo(int cameraNo)
        {
            m_cameraNo = cameraNo;
            if (BindingOperations.IsDataBound(btnBackFocusActive, Button.StyleProperty))
            {
                BindingOperations.ClearBinding(btnBackFocusActive, Button.StyleProperty);
            }
            if (BindingOperations.IsDataBound(btnBackFocusActive, Button.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(btnBackFocusActive, Button.IsEnabledProperty);
            }
            if (BindingOperations.IsDataBound(btnWideEnd, Button.StyleProperty))
            {
                BindingOperations.ClearBinding(btnWideEnd, Button.StyleProperty);
            }
            if (BindingOperations.IsDataBound(btnWideEnd, Button.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(btnWideEnd, Button.IsEnabledProperty);
            }
            if (BindingOperations.IsDataBound(btnTeleEnd, Button.StyleProperty))
            {
                BindingOperations.ClearBinding(btnTeleEnd, Button.StyleProperty);
            }
            if (BindingOperations.IsDataBound(btnTeleEnd, Button.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(btnTeleEnd, Button.IsEnabledProperty);
            }
            if (BindingOperations.IsDataBound(BackFocus.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(BackFocus.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(BackFocus, MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(BackFocus, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(ZoomSpeed, MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(ZoomSpeed, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            }

            // CnaValueArray is indexed directly with m_cameraNo, so a non-negative number must
            // fall within that array's bounds.
            if(m_cameraNo >= 0)
            {
                Binding backFocusActive = new Binding("BackFocusActive");
                backFocusActive.Source = m_cna.CnaValueArray[m_cameraNo];
                backFocusActive.Mode = BindingMode.OneWay;
                backFocusActive.Converter = new CnaBoolValueToBlueCustomButtonStyleConverter();
                BindingOperations.SetBinding(btnBackFocusActive, Button.StyleProperty, backFocusActive);

                // The enabled state combines the five status values from AddBindingCollection with
                // BackFocusActive, in that order, through EnableMultiValueConverter.
                MultiBinding backFocusActiveEnable = new MultiBinding();
                Collection<BindingBase> backFocusActiveBindings = backFocusActiveEnable.Bindings;
                AddBindingCollection(backFocusActiveBindings, "BackFocusActive");
                backFocusActiveEnable.Converter = new EnableMultiValueConverter();
                backFocusActiveEnable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(btnBackFocusActive, Button.IsEnabledProperty, backFocusActiveEnable);

                // These two single bindings are shared by the style multibindings of both the Wide
                // End and Tele End buttons. Each style is therefore computed from the same
                // zoom-speed-control and zoom/focus-active values.
                Binding zoomSpeedControl = new Binding("ZoomSpeedControl");
                zoomSpeedControl.Source = m_cna.CnaValueArray[m_cameraNo];
                zoomSpeedControl.Mode = BindingMode.OneWay;
                Binding zoomFocusActive = new Binding("ZoomFocusActive");
                zoomFocusActive.Source = m_cna.CnaValueArray[m_cameraNo];
                zoomFocusActive.Mode = BindingMode.OneWay;

                MultiBinding teleWideZoom = new MultiBinding();
                Collection<BindingBase> teleBindings = teleWideZoom.Bindings;
                teleBindings.Add(zoomSpeedControl);
                teleBindings.Add(zoomFocusActive);
                teleWideZoom.Converter = new ZoomSpeedControlValueToBlueCustomButtonStyleConverter();
                // A ConverterParameter of false is the one used on btnWideEnd. It matches the
                // false that the Wide End handlers pass to SendTeleWideEndOn.
                teleWideZoom.ConverterParameter = false;
                teleWideZoom.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(btnWideEnd, Button.StyleProperty, teleWideZoom);
                MultiBinding teleWideZoomEnable = new MultiBinding();
                Collection<BindingBase> teleWideZoomBindings = teleWideZoomEnable.Bindings;
                AddBindingCollection(teleWideZoomBindings, "ZoomSpeedControl");
                teleWideZoomEnable.Converter = new EnableMultiValueConverter();
                teleWideZoomEnable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(btnWideEnd, Button.IsEnabledProperty, teleWideZoomEnable);

                MultiBinding wideZoom = new MultiBinding();
                Collection<BindingBase> wideBindings = wideZoom.Bindings;
                wideBindings.Add(zoomSpeedControl);
                wideBindings.Add(zoomFocusActive);
                wideZoom.Converter = new ZoomSpeedControlValueToBlueCustomButtonStyleConverter();
                // A ConverterParameter of true is the one used on btnTeleEnd. It matches the true
                // that the Tele End handlers pass to SendTeleWideEndOn.
                wideZoom.ConverterParameter = true;
                wideZoom.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(btnTeleEnd, Button.StyleProperty, wideZoom);
                MultiBinding wideZoomEnable = new MultiBinding();
                Collection<BindingBase> wideZoomBindings = wideZoomEnable.Bindings;
                AddBindingCollection(wideZoomBindings, "ZoomSpeedControl");
                wideZoomEnable.Converter = new EnableMultiValueConverter();
                wideZoomEnable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(btnTeleEnd, Button.IsEnabledProperty, wideZoomEnable);

                // The back-focus text box shows the camera's BackFocus value as formatted by
                // ShortToNormalPaintDataConverter. Only its displayed value is bound here;
                // adjustments go out through BackFocus_ChangeRel.
                Binding backFocus = new Binding("BackFocus");
                backFocus.Source = m_cna.CnaValueArray[m_cameraNo];
                backFocus.Mode = BindingMode.OneWay;
                backFocus.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(BackFocus.TextBoxControl, TextBox.TextProperty, backFocus);
                MultiBinding backFocusEnable = new MultiBinding();
                Collection<BindingBase> backFocusEnableBindings = backFocusEnable.Bindings;
                AddBindingCollection(backFocusEnableBindings, "BackFocus");
                backFocusEnable.Converter = new EnableMultiValueConverter();
                backFocusEnable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(BackFocus, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, backFocusEnable);
                MultiBinding zoomSpeedEnable = new MultiBinding();
                Collection<BindingBase> zoomSpeedEnableBindings = zoomSpeedEnable.Bindings;
                // Passing null adds only the five shared status bindings. The zoom speed control
                // has no per-camera value of its own to include.
                AddBindingCollection(zoomSpeedEnableBindings, null);
                zoomSpeedEnable.Converter = new EnableMultiValueConverter();
                zoomSpeedEnable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(ZoomSpeed, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, zoomSpeedEnable);
            }
        }

        /// <summary>
        /// Appends Connect, CameraPower, ReservePanelActive, Parallel and ReserveIrisMbActive in
        /// that fixed order, then propertyName if it is not empty. A MultiBinding converter
        /// receives its values by position, so this order must match what EnableMultiValueConverter
        /// expects. Nothing is added when m_cameraNo is negative.
        /// </summary>
        private void AddBindingCollection(Collection<BindingBase> bindings, string propertyName)
        {
            if (m_cameraNo >= 0)
            {
                Binding connectBinding = new Binding("Connect");
                connectBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                connectBinding.Mode = BindingMode.OneWay;
                bindings.Add(connectBinding);
                Binding cameraPowerBinding = new Binding("CameraPower");
                cameraPowerBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                cameraPowerBinding.Mode = BindingMode.OneWay;
                bindings.Add(cameraPowerBinding);
                Binding rpActiveBinding = new Binding("ReservePanelActive");
                rpActiveBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                rpActiveBinding.Mode = BindingMode.OneWay;
                bindings.Add(rpActiveBinding);
                Binding parallelBinding = new Binding("Parallel");
                parallelBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                parallelBinding.Mode = BindingMode.OneWay;
                bindings.Add(parallelBinding);
                Binding mbActiveBinding = new Binding("ReserveIrisMbActive");
                mbActiveBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                mbActiveBinding.Mode = BindingMode.OneWay;
                bindings.Add(mbActiveBinding);
                if (!string.IsNullOrEmpty(propertyName))
                {
                    Binding apertureActiveBinding = new Binding(propertyName);
                    apertureActiveBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                    apertureActiveBinding.Mode = BindingMode.OneWay;
                    bindings.Add(apertureActiveBinding);
                }
            }
        }

        /// <summary>
        /// Back Focus Activeボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBackFocusActive_Click(object sender, RoutedEventArgs e)
        {
            // Each button is wired to both Click and PreviewMouseLeftButtonDown. App.ButtonTrigger
            // lets only one of the two send, so one press produces a single command on either
            // press or release.
            App app = (App)Application.Current;
            if (app.ButtonTrigger == App.ButtonExecType.Click)
            {
                SendBackFocusActive();
            }
        }

        private void btnBackFocusActive_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            App app = (App)Application.Current;
            if (app.ButtonTrigger == App.ButtonExecType.Down)
            {
                SendBackFocusActive();
            }
        }

        /// <summary>
        /// Back Focus ON/OFF
        /// </summary>
        private void SendBackFocusActive()
        {
            // When AllOn is set, the command toggles the camera's current BackFocusActive value as
            // a Temporary change. Nothing is sent if no camera is selected or that value is not
            // yet valid. Otherwise the fixed arguments false, Parmanent and false are sent.
            if (m_cna.AllOn)
            {   // All Onの場合は状態をトグルする
                // 現在の状態を判定
                if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].BackFocusActive.m_valid)
                {
                    // トグル
                    m_cna.SendBackFocusActiveCom(true, CommandModifier.CM_ABS, !m_cna.CnaValueArray[m_cameraNo].BackFocusActive.m_value);
                }
            }
            else
            {   // All Onでない場合は常にOn
                // 送信
                m_cna.SendBackFocusActiveCom(false, CommandModifier.CM_REL, false);
            }
        }

        private void btnWideEnd_Click(object sender, RoutedEventArgs e)
        {
            App app = (App)Application.Current;
            if (app.ButtonTrigger == App.ButtonExecType.Click)
            {
                SendTeleWideEndOn(false);
            }
        }

        private void btnWideEnd_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            App app = (App)Application.Current;
            if (app.ButtonTrigger == App.ButtonExecType.Down)
            {
                SendTeleWideEndOn(false);
            }
        }

        private void btnTeleEnd_Click(object sender, RoutedEventArgs e)
        {
            App app = (App)Application.Current;
            if (app.ButtonTrigger == App.ButtonExecType.Click)
            {
                SendTeleWideEndOn(true);
            }
        }

        private void btnTeleEnd_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            App app = (App)Application.Current;
            if (app.ButtonTrigger == App.ButtonExecType.Down)
            {
                SendTeleWideEndOn(true);
            }
        }

        /// <summary>
        /// Here tele_wide is true for Tele End and false for Wide End. Nothing is sent unless
        /// ZoomFocusActive is valid and true and ZoomSpeedControl is valid. The sign of
        /// ZoomSpeedControl gives the current direction. Positive means tele and negative means
        /// wide, as the comments below state.
        /// </summary>
        private void SendTeleWideEndOn(bool tele_wide)
        {
            // ボタンが押下されたタイミングの現在値を取得
            if (m_cameraNo >= 0 &&
                m_cna.CnaValueArray[m_cameraNo].ZoomFocusActive.m_valid &&
                m_cna.CnaValueArray[m_cameraNo].ZoomFocusActive.m_value &&
                m_cna.CnaValueArray[m_cameraNo].ZoomSpeedControl.m_valid)
            {
                int current_value = m_cna.CnaValueArray[m_cameraNo].ZoomSpeedControl.m_value;
                short new_value;
                // Worked example with App.ZoomSpeed at 1000. When the zoom is stopped (current 0),
                // Tele End sends 1000. Pressing Tele End again while the current value is 1000
                // sends 0 to stop. Pressing Wide End while the current value is 1000 sends -1000
                // directly, with no stop in between.
                if (tele_wide)
                {
                    if (current_value > 0)
                    {   // すでに正の値でTele方向へ動作していれば停止信号を送信
                        new_value = 0;
                    }
                    else
                    {   // TeleEndボタンに設定したZoom速度をTele方向（＋）で送信
                        new_value = (short)((App)Application.Current).ZoomSpeed;
                    }
                    m_cna.SendZoomSpeedControlCom(m_cna.AllOn, CommandModifier.CM_ABS, new_value);
                }
                else
                {
                    if (current_value < 0)
                    {   // すでに負の値でWide方向へ動作していれば停止信号を送信
                        new_value = 0;
                    }
                    else
                    {   // WideEndボタンに設定したZoom速度をWide方向（－）で送信
                        // ZoomSpeed_ChangeRel keeps the speed between 384 and 32767. A speed set
                        // through that path therefore negates to a value from -32767 to -384,
                        // which fits in a short.
                        new_value = (short)(-((App)Application.Current).ZoomSpeed);
                    }
                    m_cna.SendZoomSpeedControlCom(m_cna.AllOn, CommandModifier.CM_ABS, new_value);
                }
            }
        }

        /// <summary>
        /// The relative step from the analog item is forwarded unchanged as a Parmanent back-focus
        /// command. When AllOn is set it applies to all cameras.
        /// </summary>
        private void BackFocus_ChangeRel(short value)
        {
            m_cna.SendBackFocusCom(m_cna.AllOn, CommandModifier.CM_REL, value);
        }

        private void ZoomSpeed_ChangeRel(short value)
        {
            // The sum is held in an int so that it is clamped before the short cast instead of
            // wrapping. For example, 32700 + 200 = 32900 becomes 32767, and 400 - 100 = 300 is
            // raised to the floor of 0x180 (384).
            int newValue = ((App)Application.Current).ZoomSpeed + value;

            if (newValue > 32767)
            {
                newValue = 32767;
            }
            else if (newValue < 0x00000180)
            {
                newValue = 0x00000180;
            }
            ZoomSpeed_ChangeAbs((short)newValue);
        }

        /// <summary>
        /// Stores the new speed app-wide, which also refreshes the ZoomSpeed text through its
        /// binding. If the zoom is currently moving, the new speed is resent with the same
        /// direction. For example, with a current value of -500 and a value of 800, -800 is sent.
        /// When the current value is 0, nothing is sent and the speed is used only on the next Wide
        /// End or Tele End press.
        /// </summary>
        private void ZoomSpeed_ChangeAbs(short value)
        {
            ((App)Application.Current).ZoomSpeed = value;

            if (m_cameraNo >= 0 &&
                m_cna.CnaValueArray[m_cameraNo].ZoomFocusActive.m_valid &&
                m_cna.CnaValueArray[m_cameraNo].ZoomFocusActive.m_value &&
                m_cna.CnaValueArray[m_cameraNo].ZoomSpeedControl.m_valid)
            {
                int current_value = m_cna.CnaValueArray[m_cameraNo].ZoomSpeedControl.m_value;
                if (current_value > 0)
                {
                    short new_value = value;
                    m_cna.SendZoomSpeedControlCom(m_cna.AllOn, CommandModifier.CM_ABS, new_value);
                }
                else if (current_value < 0)
                {
                    short new_value = (short)(-value);
                    m_cna.SendZoomSpeedControlCom(m_cna.AllOn, CommandModifier.CM_ABS, new_value);
                }
            }
        }
    }
}
