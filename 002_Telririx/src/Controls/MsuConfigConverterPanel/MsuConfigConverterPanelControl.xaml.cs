/*
 * A WPF panel with three toggle buttons (air matching, through mode, HDR black compression) that
 * follows a camera number published by an external object. It re-points each button's style and
 * enabled state at that camera's entry in the Cnalib value array. Initialize stores the Cnalib and
 * source object, creates a 10 ms timer and binds MsuCameraNo one-way. Each change of that property
 * is handed to the timer, whose tick calls SetCameraNo to drop the old bindings and, for a
 * non-negative number, build new ones. Button presses send commands through Cnalib, choosing click
 * or press from the application's ButtonTrigger and the command form from Cnalib's AllOn flag.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuResources;
using System.Windows.Threading;
using Telririx.Common.CommandPanelIF;
using System.Windows.Input;
using Telririx.Msupc1;
using MsuConverter = Telririx.Common.MsuConverter;

namespace Telririx.Controls.MsuConfigConverterPanel
{
    public partial class MsuConfigConverterPanelControl : UserControl, ICommandPanel
    {
        /// <summary>
        /// Supplies the per-camera value sets that the bindings read and the Send...Com methods
        /// that the buttons call; it is set only by Initialize.
        /// </summary>
        private Cnalib m_cna;
        /// <summary>
        /// Used only as the source of the MsuCameraNo binding.
        /// </summary>
        private object m_msu;

        /*------------*/
        /*- property -*/
        /*------------*/
        public static readonly DependencyProperty CameraNoProperty = DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuConfigConverterPanelControl), new PropertyMetadata(-1, OnCameraNoChanged));

        /// <summary>
        /// The camera number the buttons are bound to, with -1 meaning none. It is set only in
        /// SetCameraNo, so it trails the dependency property by one timer tick.
        /// </summary>
        private int m_cameraNo = -1;
        /// <summary>
        /// Its Tag carries the pending camera number from the property-change callback to the tick
        /// handler.
        /// </summary>
        private DispatcherTimer m_cameraChangeTimer;

        /****************/
        /* Constructor */
        /**************/
        public MsuConfigConverterPanelControl()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// Must run before MsuCameraNo can change, because OnCameraNoChanged uses
        /// m_cameraChangeTimer, which is created here.
        /// </summary>
        public void Initialize(Cnalib cna, object msu)
        {
            m_cna = cna;
            m_msu = msu;

            //Camera 変更Timerの作成
            m_cameraChangeTimer = new DispatcherTimer();
            m_cameraChangeTimer.Tick += new EventHandler(CameraChangeTimer_Tick);
            // The camera change is applied on a later dispatcher tick, not inside the
            // property-change callback.
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            //Binding設定
            Binding cameraNo = new Binding("MsuCameraNo");
            cameraNo.Source = m_msu;
            cameraNo.Mode = BindingMode.OneWay;
            // The binding is set after the timer exists. If the source already holds a value other
            // than the default -1, OnCameraNoChanged fires here and starts the timer.
            BindingOperations.SetBinding(this, MsuConfigConverterPanelControl.CameraNoProperty, cameraNo);

            //カメラNo未確定時の初期化
            btnAirMatching.IsEnabled = false;
            btnThroughMode.IsEnabled = false;
            btnHDRBlackCompression.IsEnabled = false;
        }
        /// <summary>
        /// The remaining getters implement ICommandPanel.
        /// </summary>
        public Cnalib GetCna()
        {
            return this.m_cna;
        }
        public string GetPanelName()
        {
            return "Converter";
        }
        public PanelId GetPanelId()
        {
            return PanelId.PI_CONFIG_CONVERTER;
        }
        /// <summary>
        /// Returns the applied number, which stays -1 until the first tick after a change.
        /// </summary>
        public int GetCameraNo()
        {
            return m_cameraNo;
        }
        #region CameraNoプロパティ
        /// <summary>
        /// Stores the new value in the timer's Tag and starts the timer. For example, a source
        /// change from 0 to 3 sets Tag to 3, and the next tick calls SetCameraNo(3). Tag is
        /// overwritten on each change, so the tick reads the latest value.
        /// </summary>
        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuConfigConverterPanelControl msuConfigConverterControl = (MsuConfigConverterPanelControl)obj;
            // Reads the property's current value, which here is the same as args.NewValue.
            int cameraNo = (int)obj.GetValue(CameraNoProperty);
            msuConfigConverterControl.m_cameraChangeTimer.Tag = cameraNo;
            msuConfigConverterControl.m_cameraChangeTimer.Start();
        }

        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            DispatcherTimer timer = sender as DispatcherTimer;
            // Stopping first makes the timer fire once per scheduled change instead of repeating
            // every 10 ms.
            timer.Stop();
            int cameraNo = (int)timer.Tag;
            SetCameraNo(cameraNo);
        }

        private void SetCameraNo(int cameraNo)
        {
            // Assigned before any binding is built, because the indexing below and
            // AddBindingCollection both read m_cameraNo.
            m_cameraNo = cameraNo;
            //生成時に追加されたバインディングを解除する
            if (BindingOperations.IsDataBound(btnAirMatching, Button.StyleProperty)) { BindingOperations.ClearBinding(btnAirMatching, Button.StyleProperty); }
            // Each style and enabled binding is cleared only if present. A negative camera number
            // then leaves the buttons without these bindings, so they stop tracking the previous
            // camera.
            if (BindingOperations.IsDataBound(btnAirMatching, Button.IsEnabledProperty)) { BindingOperations.ClearBinding(btnAirMatching, Button.IsEnabledProperty); }
            if (BindingOperations.IsDataBound(btnThroughMode, Button.StyleProperty)) { BindingOperations.ClearBinding(btnThroughMode, Button.StyleProperty); }
            if (BindingOperations.IsDataBound(btnThroughMode, Button.IsEnabledProperty)) { BindingOperations.ClearBinding(btnThroughMode, Button.IsEnabledProperty); }
            if (BindingOperations.IsDataBound(btnHDRBlackCompression, Button.StyleProperty)) { BindingOperations.ClearBinding(btnHDRBlackCompression, Button.StyleProperty); }
            if (BindingOperations.IsDataBound(btnHDRBlackCompression, Button.IsEnabledProperty)) { BindingOperations.ClearBinding(btnHDRBlackCompression, Button.IsEnabledProperty); }

            //コンフィグバインディング
            if (m_cameraNo >= 0)
            {
                #region ボタン
                //AirMatchingボタン 色付け
                Binding airMatchingStyle = new Binding("AirMatchingOn");
                // m_cameraNo is used directly as an index, so it must be within CnaValueArray's
                // bounds.
                airMatchingStyle.Source = m_cna.CnaValueArray[m_cameraNo];
                airMatchingStyle.Mode = BindingMode.OneWay;
                // Colours the button from the bound AirMatchingOn value.
                airMatchingStyle.Converter = new MsuConverter.CnaBoolValueToBlueCustomButtonStyleConverter();
                BindingOperations.SetBinding(btnAirMatching, Button.StyleProperty, airMatchingStyle);

                //AirMatchingボタン 押下可不可
                MultiBinding airMatchingEnable = new MultiBinding();
                ICollection<BindingBase> bindingCollectionAir = airMatchingEnable.Bindings;
                // Enabled state comes from a multi-binding: five shared camera flags plus the
                // button's own property, combined by EnableMultiValueConverter.
                AddBindingCollection(bindingCollectionAir, "AirMatchingOn");
                airMatchingEnable.Converter = new MsuConverter.EnableMultiValueConverter();
                airMatchingEnable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(btnAirMatching, Button.IsEnabledProperty, airMatchingEnable);

                //ThroughModeボタン 色付け
                Binding throughModeStyle = new Binding("ThroughModeOn");
                throughModeStyle.Source = m_cna.CnaValueArray[m_cameraNo];
                throughModeStyle.Mode = BindingMode.OneWay;
                throughModeStyle.Converter = new MsuConverter.CnaBoolValueToBlueCustomButtonStyleConverter();
                BindingOperations.SetBinding(btnThroughMode, Button.StyleProperty, throughModeStyle);

                //ThroughModeボタン 押下可不可
                MultiBinding throughModeEnable = new MultiBinding();
                ICollection<BindingBase> bindingCollectionThru = throughModeEnable.Bindings;
                AddBindingCollection(bindingCollectionThru, "ThroughModeOn");
                throughModeEnable.Converter = new MsuConverter.EnableMultiValueConverter();
                throughModeEnable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(btnThroughMode, Button.IsEnabledProperty, throughModeEnable);

                //HDR Black CompressionModeボタン 色付け
                Binding hdrBlackCompressionModeStyle = new Binding("HdrBlackCompressionOn");
                hdrBlackCompressionModeStyle.Source = m_cna.CnaValueArray[m_cameraNo];
                hdrBlackCompressionModeStyle.Mode = BindingMode.OneWay;
                hdrBlackCompressionModeStyle.Converter = new MsuConverter.CnaBoolValueToBlueCustomButtonStyleConverter();
                BindingOperations.SetBinding(btnHDRBlackCompression, Button.StyleProperty, hdrBlackCompressionModeStyle);

                //HDR Black CompressionModeボタン 押下可不可
                MultiBinding hdrBlackCompressionModeEnable = new MultiBinding();
                ICollection<BindingBase> bindingCollectionHBC = hdrBlackCompressionModeEnable.Bindings;
                AddBindingCollection(bindingCollectionHBC, "HdrBlackCompressionOn");
                hdrBlackCompressionModeEnable.Converter = new MsuConverter.EnableMultiValueConverter();
                hdrBlackCompressionModeEnable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(btnHDRBlackCompression, Button.IsEnabledProperty, hdrBlackCompressionModeEnable);
                #endregion
            }
        }
        /// <summary>
        /// Adds one-way bindings to the current camera's value set in a fixed order: Connect,
        /// CameraPower, ReservePanelActive, Parallel, ReserveIrisMbActive, then propertyName. A
        /// multi-value converter receives values in this order, so reordering changes what each
        /// position means. With a null or empty propertyName only five are added, and with a
        /// negative camera number nothing is added.
        /// </summary>
        void AddBindingCollection(ICollection<BindingBase> bindings, string propertyName)
        {
            if (m_cameraNo >= 0)
            {
                Binding connectBinding = new Binding("Connect");
                connectBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                connectBinding.Mode = BindingMode.OneWay;
                bindings.Add(connectBinding);

                Binding cameraPower = new Binding("CameraPower");
                cameraPower.Source = m_cna.CnaValueArray[m_cameraNo];
                cameraPower.Mode = BindingMode.OneWay;
                bindings.Add(cameraPower);

                Binding reservePanelActibveBinding = new Binding("ReservePanelActive");
                reservePanelActibveBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                reservePanelActibveBinding.Mode = BindingMode.OneWay;
                bindings.Add(reservePanelActibveBinding);

                Binding parallelBinding = new Binding("Parallel");
                parallelBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                parallelBinding.Mode = BindingMode.OneWay;
                bindings.Add(parallelBinding);

                Binding irisMbMaintenanceModeBinding = new Binding("ReserveIrisMbActive");
                irisMbMaintenanceModeBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                irisMbMaintenanceModeBinding.Mode = BindingMode.OneWay;
                bindings.Add(irisMbMaintenanceModeBinding);

                if (!string.IsNullOrEmpty(propertyName))
                {
                    Binding propertyNameBinding = new Binding(propertyName);
                    propertyNameBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                    propertyNameBinding.Mode = BindingMode.OneWay;
                    bindings.Add(propertyNameBinding);
                }
            }
        }
        #endregion
        /*--------------------*/
        /* Event Handler      */
        /*--------------------*/
        private void btnAirMatching_Click(object sender, RoutedEventArgs e)
        {
            // The application's ButtonTrigger selects whether the click or the earlier mouse-down
            // sends the command, so one gesture sends once.
            App app = (App)Application.Current;
            if (app.ButtonTrigger == App.ButtonExecType.Click)
            {
                SendAirMatching();
            }
        }

        /// <summary>
        /// Preview mouse-down runs before the click, for ButtonTrigger set to Down.
        /// </summary>
        private void btnAirMatching_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            App app = (App)Application.Current;
            if (app.ButtonTrigger == App.ButtonExecType.Down)
            {
                SendAirMatching();
            }
        }

        /// <summary>
        /// With AllOn set, a command is sent only for a bound camera whose AirMatchingOn is valid.
        /// It requests the opposite of the current value, so a current true sends false. Without
        /// AllOn, fixed arguments are sent without reading any camera value, so this path also runs
        /// when m_cameraNo is -1.
        /// </summary>
        private void SendAirMatching()
        {
            if (m_cna.AllOn)
            {
                //カメラ番号が有効であるとき
                if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].AirMatchingOn.m_valid)
                {
                    //AllOn時のAirMatchingは場合コネクターユニットへ命令を送り、ASM、そのほかを制御する。
                    m_cna.SendAirMatchingOnCom(true, CommandModifier.Execute, (!m_cna.CnaValueArray[m_cameraNo].AirMatchingOn.m_value), false);
                }
            }
            else
            {
                //単発実行
                m_cna.SendAirMatchingOnCom(false, CommandModifier.None, false, false);
            }
        }

        /// <summary>
        /// Same click/press split as for air matching.
        /// </summary>
        private void btnThroughMode_Click(object sender, RoutedEventArgs e)
        {
            App app = (App)Application.Current;
            if (app.ButtonTrigger == App.ButtonExecType.Click)
            {
                SendThroughMode();
            }
        }

        private void btnThroughMode_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            App app = (App)Application.Current;
            if (app.ButtonTrigger == App.ButtonExecType.Down)
            {
                SendThroughMode();
            }
        }

        /// <summary>
        /// Same AllOn rule as SendAirMatching, applied to ThroughModeOn and SendThroughModeCom.
        /// </summary>
        private void SendThroughMode()
        {
            if (m_cna.AllOn)
            {
                //カメラ番号が有効であるとき
                if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].ThroughModeOn.m_valid)
                {
                    //AllOn時のThroughModeは場合コネクターユニットへ命令を送り、ASM、そのほかを制御する。
                    m_cna.SendThroughModeCom(true, CommandModifier.Execute, (!m_cna.CnaValueArray[m_cameraNo].ThroughModeOn.m_value), false);
                }
            }
            else
            {
                //単発実行
                m_cna.SendThroughModeCom(false, CommandModifier.None, false, false);
            }
        }

        /// <summary>
        /// Same click/press split as for air matching.
        /// </summary>
        private void btnHDRBlackCompression_Click(object sender, RoutedEventArgs e)
        {
            App app = (App)Application.Current;
            if (app.ButtonTrigger == App.ButtonExecType.Click)
            {
                SendHdrBlackCompression();
            }
        }

        private void btnHDRBlackCompression_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            App app = (App)Application.Current;
            if (app.ButtonTrigger == App.ButtonExecType.Down)
            {
                SendHdrBlackCompression();
            }
        }

        /// <summary>
        /// Same AllOn rule as SendAirMatching, applied to HdrBlackCompressionOn and
        /// SendHdrBlackCompressionCom.
        /// </summary>
        private void SendHdrBlackCompression()
        {
            if (m_cna.AllOn)
            {
                //カメラ番号が有効であるとき
                if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].HdrBlackCompressionOn.m_valid)
                {
                    //AllOn時のHdrBlackCompressionは場合コネクターユニットへ命令を送り、ASM、そのほかを制御する。
                    m_cna.SendHdrBlackCompressionCom(true, CommandModifier.Execute, (!m_cna.CnaValueArray[m_cameraNo].HdrBlackCompressionOn.m_value), false);
                }
            }
            else
            {
                //単発実行
                m_cna.SendHdrBlackCompressionCom(false, CommandModifier.None, false, false);
            }
        }
    }
}
