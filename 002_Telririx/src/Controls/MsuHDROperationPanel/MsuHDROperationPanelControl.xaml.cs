/*
 * Shows the HDR picture values of one camera from the shared Cnalib data and sends operator
 * changes back through it. Initialize stores the Cnalib and the MSU object, creates a 10 ms
 * DispatcherTimer, binds MsuCameraNo from the MSU object to the panel and disables every control.
 * Each camera number change goes through OnCameraNoChanged, which parks the number in the timer's
 * Tag; CameraChangeTimer_Tick then calls SetCameraNo, which drops the old bindings and binds the
 * text, style and enable state to CnaValueArray[cameraNo]. Button presses toggle a flag through
 * the Send methods, and ClearPanel resets five levels in a row after the operator confirms.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Telririx.Common.MsuConverter;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Controls.MsuHDROperationPanel
{
    /// <summary>
    /// MsuHDROperationPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuHDROperationPanelControl : UserControl, Telririx.Common.CommandPanelIF.ICommandPanel
    {
        #region 公開変数

        /// <summary>
        /// カメラ番号 CnaValueArrayの配列位置
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty =
            DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuHDROperationPanelControl), new PropertyMetadata(-1, OnCameraNoChanged));

        #endregion

        #region 非公開変数

        /// <summary>
        /// 通信データ参照用
        /// </summary>
        private Cnalib m_cna = null;

        /// <summary>
        /// MSU的な情報へのアクセス専用
        /// </summary>
        private object m_msu;

        /// <summary>
        /// カメラ番号切り替え処理用DispatcherTimer
        /// </summary>
        private System.Windows.Threading.DispatcherTimer m_cameraChangeTimer;

        /// <summary>
        /// 動作パネルが保持するカメラ番号
        /// </summary>
        private int m_cameraNo = -1;

        #endregion

        #region 公開メソッド

        /// <summary>
        ///  コンストラクタ
        /// </summary>
        public MsuHDROperationPanelControl()
        {
            // Only builds the named elements from the XAML. m_cna and the camera-change timer stay
            // null until Initialize runs, so the host must call Initialize before the camera
            // number can change or any button can act.
            InitializeComponent();
        }

        /// <summary>
        /// パネル初期化(ツールによるカスタマイズ向け)
        /// </summary>
        /// <param name="cna">Cnalib</param>
        /// <param name="msu">object</param>
        public void Initialize(Cnalib cna, object msu)
        {
            // Every binding reads CnaValueArray[m_cameraNo] from this object, and every Send call
            // goes through it, so it is shared by all the panel's paths.
            m_cna = cna;
            // Used only as the source of the MsuCameraNo binding below. Because it is typed
            // object, the property is looked up by name when the binding is resolved.
            m_msu = msu;

            //カメラ番号切り替え時のみ再バインド処理を実行するDispatcherTimer生成、イベントハンドラ登録
            m_cameraChangeTimer = new System.Windows.Threading.DispatcherTimer();
            // The timer is created and hooked before the binding is set, because SetBinding can
            // run OnCameraNoChanged at once when the source value differs from the default of -1,
            // and that callback uses this timer.
            m_cameraChangeTimer.Tick += CameraChangeTimer_Tick;
            // The rebinding is moved out of the property-change callback into the next tick. If
            // several changes arrive before it fires, Tag only holds the last number, so only the
            // latest camera gets bound.
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            //カメラ番号の設定とデータバインド
            Binding bindCameraNo = new Binding("MsuCameraNo");
            bindCameraNo.Source = m_msu;
            bindCameraNo.Mode = BindingMode.OneWay;
            // OneWay, so the panel never writes a camera number back to the MSU object; the only
            // way to change cameras is for the source to change.
            BindingOperations.SetBinding(this, CameraNoProperty, bindCameraNo);

            //コントロールを無効にする
            buttonHDRBlackCompression.IsEnabled = false;
            buttonHDRKnee.IsEnabled = false;
            buttonHDRWhiteClip.IsEnabled = false;
            buttonHDRBlackClip.IsEnabled = false;
            HDRBlackOffset.Enable = false;
            HDRSDRGain.Enable = false;
            HDRKneePoint.Enable = false;
            HDRKneeSlope.Enable = false;
            HDRWhiteClipLevel.Enable = false;
            HDRTargetWhite.Enable = false;
            HDRContrast.Enable = false;
        }

        /// <summary>
        /// Cnalib取得
        /// </summary>
        /// <returns>Cnalib</returns>
        public Cnalib GetCna()
        {
            // Returns the object passed to Initialize, or null if Initialize has not been called
            // yet.
            return this.m_cna;
        }

        /// <summary>
        /// パネル名取得
        /// </summary>
        /// <returns>パネル名</returns>
        public string GetPanelName()
        {
            return "HDR Operation";
        }

        /// <summary>
        /// パネルID取得
        /// </summary>
        /// <returns>パネルID</returns>
        public PanelId GetPanelId()
        {
            return PanelId.PI_HDR_OPERATION;
        }

        /// <summary>
        /// カメラ番号取得
        /// </summary>
        /// <returns>カメラ番号</returns>
        public int GetCameraNo()
        {
            // m_cameraNo only changes when the timer ticks. Right after a switch, this can still
            // return the previous camera for up to one timer interval, even though the dependency
            // property already holds the new one.
            return m_cameraNo;
        }
        #endregion

        #region 非公開メソッド

        /// <summary>
        ///CameraNoDependencyProperty変更コールバック
        /// </summary>
        /// <param name="obj">Dependency target</param>
        /// <param name="args">eventhandler args</param>
        static private void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // The property is registered with this owner type, so the callback receives a panel
            // here.
            MsuHDROperationPanelControl control = (MsuHDROperationPanelControl)obj;
            // Reading the property again gives the same number as args.NewValue, since the
            // callback runs after the new value is stored.
            int value = (int)obj.GetValue(MsuHDROperationPanelControl.CameraNoProperty);
            // Tag carries the number to CameraChangeTimer_Tick. A second change before the tick
            // simply overwrites it.
            control.m_cameraChangeTimer.Tag = value;
            // Nothing is rebound here. The work happens on the dispatcher when the tick fires.
            control.m_cameraChangeTimer.Start();
        }

        /// <summary>
        /// カメラ番号切り替え時のみデータバインド処理を実行する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            // Only the camera-change timer is wired to this handler, so the cast gives that timer.
            System.Windows.Threading.DispatcherTimer timer = sender as System.Windows.Threading.DispatcherTimer;
            // Stopping first makes each change rebind once instead of every 10 ms.
            timer.Stop();
            // Unboxes the int stored by OnCameraNoChanged. The tick only happens after Start, so
            // Tag has always been set by then.
            int cameraNo = (int)timer.Tag;
            // Rebinding runs on the dispatcher thread, which WPF needs for changing bindings on
            // these elements.
            SetCameraNo(cameraNo);
        }

        /// <summary>
        /// カメラ番号の設定とデータバインド
        /// </summary>
        /// <param name="cameraNo"></param>
        private void SetCameraNo(int cameraNo)
        {
            // Stored before anything else because AddBindingCollection reads the field rather than
            // a parameter. If the two orders were swapped, the enable bindings would point at the
            // previous camera.
            m_cameraNo = cameraNo;

            //バインディングのクリア
            if (BindingOperations.IsDataBound(HDRBlackOffset.TextBoxControl, TextBox.TextProperty))
            {
                // Each target is checked with IsDataBound and then cleared, so the previous
                // camera's entry stops updating these controls. With a negative number the method
                // ends after clearing, and nothing is bound again.
                BindingOperations.ClearBinding(HDRBlackOffset.TextBoxControl, TextBox.TextProperty);
            }
            // The enable state of an analog item is a separate binding on the item itself, while
            // its value is bound on the inner TextBoxControl. Both have to be cleared.
            if (BindingOperations.IsDataBound(HDRBlackOffset, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(HDRBlackOffset, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(HDRSDRGain.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(HDRSDRGain.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(HDRSDRGain, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(HDRSDRGain, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(HDRKneePoint.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(HDRKneePoint.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(HDRKneePoint, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(HDRKneePoint, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(HDRKneeSlope.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(HDRKneeSlope.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(HDRKneeSlope, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(HDRKneeSlope, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(HDRWhiteClipLevel.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(HDRWhiteClipLevel.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(HDRWhiteClipLevel, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(HDRWhiteClipLevel, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(HDRTargetWhite.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(HDRTargetWhite.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(HDRTargetWhite, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(HDRTargetWhite, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            }
            // For each toggle button both the Style, which shows the on/off state, and IsEnabled
            // were bound, so both are removed.
            if (BindingOperations.IsDataBound(buttonHDRBlackCompression, Telririx.Common.MsuResources.CustomButton.StyleProperty))
            {
                BindingOperations.ClearBinding(buttonHDRBlackCompression, Telririx.Common.MsuResources.CustomButton.StyleProperty);
            }
            if (BindingOperations.IsDataBound(buttonHDRBlackCompression, Button.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(buttonHDRBlackCompression, Button.IsEnabledProperty);
            }
            if (BindingOperations.IsDataBound(buttonHDRKnee, Telririx.Common.MsuResources.CustomButton.StyleProperty))
            {
                BindingOperations.ClearBinding(buttonHDRKnee, Telririx.Common.MsuResources.CustomButton.StyleProperty);
            }
            if (BindingOperations.IsDataBound(buttonHDRKnee, Button.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(buttonHDRKnee, Button.IsEnabledProperty);
            }
            if (BindingOperations.IsDataBound(buttonHDRWhiteClip, Telririx.Common.MsuResources.CustomButton.StyleProperty))
            {
                BindingOperations.ClearBinding(buttonHDRWhiteClip, Telririx.Common.MsuResources.CustomButton.StyleProperty);
            }
            if (BindingOperations.IsDataBound(buttonHDRWhiteClip, Button.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(buttonHDRWhiteClip, Button.IsEnabledProperty);
            }
            if (BindingOperations.IsDataBound(buttonHDRBlackClip, Telririx.Common.MsuResources.CustomButton.StyleProperty))
            {
                BindingOperations.ClearBinding(buttonHDRBlackClip, Telririx.Common.MsuResources.CustomButton.StyleProperty);
            }
            if (BindingOperations.IsDataBound(buttonHDRBlackClip, Button.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(buttonHDRBlackClip, Button.IsEnabledProperty);
            }
            // The contrast item is handled like the other analog items: its text binding and its
            // own enable binding are cleared.
            if (BindingOperations.IsDataBound(HDRContrast.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(HDRContrast.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(HDRContrast, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(HDRContrast, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            }

            //バインディングの設定
            if (m_cameraNo >= 0)
            {
                //HDR BLACK OFFSET
                Binding bindHdrBlackOffset = new Binding("HdrBlackOffset");
                // The source is this camera's entry in CnaValueArray. The binding watches the
                // HdrBlackOffset property of that entry.
                bindHdrBlackOffset.Source = m_cna.CnaValueArray[m_cameraNo];
                // OneWay: whatever is typed into the text box never changes the source. Values
                // only reach the camera through the Send calls in the change handlers.
                bindHdrBlackOffset.Mode = BindingMode.OneWay;
                // The converter turns the stored value into the text shown. Each item picks its
                // own converter: black offset, SDR gain and target white each have a dedicated
                // one, while knee point, knee slope and white clip level share
                // ShortToNormalPaintDataConverter.
                bindHdrBlackOffset.Converter = new ShortToBlackOffsetPaintDataConverter();
                BindingOperations.SetBinding(this.HDRBlackOffset.TextBoxControl, TextBox.TextProperty, bindHdrBlackOffset);

                // The enable state depends on several source values at once, so it needs a
                // MultiBinding rather than a single Binding.
                MultiBinding bindHdrBlackOffsetEnable = new MultiBinding();
                Collection<BindingBase> bindHdrBlackOffsetCollection = bindHdrBlackOffsetEnable.Bindings;
                // Adds six bindings in a fixed order: Connect, CameraPower, ReservePanelActive,
                // Parallel, ReserveIrisMbActive, then HdrBlackOffset. EnableMultiValueConverter
                // receives the values in that order, so that order must not change.
                AddBindingCollection(bindHdrBlackOffsetCollection, "HdrBlackOffset");
                // A new converter instance is created for each MultiBinding, so no converter state
                // is shared between controls.
                bindHdrBlackOffsetEnable.Converter = new EnableMultiValueConverter();
                bindHdrBlackOffsetEnable.Mode = BindingMode.OneWay;
                // Unlike the text binding, this one targets the item itself rather than its
                // TextBoxControl, because Enable is a property of MsuAnalogItemControl.
                BindingOperations.SetBinding(this.HDRBlackOffset, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty, bindHdrBlackOffsetEnable);

                //HDR SDR GAIN
                Binding bindSdrGain = new Binding("HdrSdrGain");
                bindSdrGain.Source = m_cna.CnaValueArray[m_cameraNo];
                bindSdrGain.Mode = BindingMode.OneWay;
                bindSdrGain.Converter = new CnaShortValueToSdrGainPaintDataConverter();
                BindingOperations.SetBinding(this.HDRSDRGain.TextBoxControl, TextBox.TextProperty, bindSdrGain);

                MultiBinding bindHdrSdrGainEnable = new MultiBinding();
                Collection<BindingBase> bindHdrSdrGainCollection = bindHdrSdrGainEnable.Bindings;
                // The same five shared flags are used for every control. Only the last entry,
                // HdrSdrGain here, depends on the item.
                AddBindingCollection(bindHdrSdrGainCollection, "HdrSdrGain");
                bindHdrSdrGainEnable.Converter = new EnableMultiValueConverter();
                bindHdrSdrGainEnable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.HDRSDRGain, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty, bindHdrSdrGainEnable);

                //HDR KNEEPOINT
                Binding bindKneePoint = new Binding("HdrKneePoint");
                bindKneePoint.Source = m_cna.CnaValueArray[m_cameraNo];
                bindKneePoint.Mode = BindingMode.OneWay;
                // Knee point text comes from HdrKneePoint through the shared normal converter;
                // knee slope and white clip level below use the same one.
                bindKneePoint.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(this.HDRKneePoint.TextBoxControl, TextBox.TextProperty, bindKneePoint);

                MultiBinding bindHdrKneePointEnable = new MultiBinding();
                Collection<BindingBase> bindHdrKneePointCollection = bindHdrKneePointEnable.Bindings;
                AddBindingCollection(bindHdrKneePointCollection, "HdrKneePoint");
                bindHdrKneePointEnable.Converter = new EnableMultiValueConverter();
                bindHdrKneePointEnable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.HDRKneePoint, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty, bindHdrKneePointEnable);

                //HDR KNEESLOPE
                Binding bindKneeSlope = new Binding("HdrKneeSlope");
                bindKneeSlope.Source = m_cna.CnaValueArray[m_cameraNo];
                bindKneeSlope.Mode = BindingMode.OneWay;
                bindKneeSlope.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(this.HDRKneeSlope.TextBoxControl, TextBox.TextProperty, bindKneeSlope);

                MultiBinding bindHdrKneeSlopeEnable = new MultiBinding();
                Collection<BindingBase> bindHdrKneeSlopeCollection = bindHdrKneeSlopeEnable.Bindings;
                AddBindingCollection(bindHdrKneeSlopeCollection, "HdrKneeSlope");
                bindHdrKneeSlopeEnable.Converter = new EnableMultiValueConverter();
                bindHdrKneeSlopeEnable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.HDRKneeSlope, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty, bindHdrKneeSlopeEnable);

                //HDR WHITECLIPLEVEL
                Binding bindWhiteClipLevel = new Binding("HdrWhiteClipLevel");
                bindWhiteClipLevel.Source = m_cna.CnaValueArray[m_cameraNo];
                bindWhiteClipLevel.Mode = BindingMode.OneWay;
                bindWhiteClipLevel.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(this.HDRWhiteClipLevel.TextBoxControl, TextBox.TextProperty, bindWhiteClipLevel);

                //HDR TARGETWHITE
                Binding bindTargetWhite = new Binding("HdrTargetWhite");
                // Target white text is bound from HdrTargetWhite through its own converter,
                // ShortToHdrTargetWhiteDataConverter.
                bindTargetWhite.Source = m_cna.CnaValueArray[m_cameraNo];
                bindTargetWhite.Mode = BindingMode.OneWay;
                bindTargetWhite.Converter = new ShortToHdrTargetWhiteDataConverter();
                BindingOperations.SetBinding(this.HDRTargetWhite.TextBoxControl, TextBox.TextProperty, bindTargetWhite);

                MultiBinding bindHdrTargetWhiteEnable = new MultiBinding();
                Collection<BindingBase> bindHdrTargetWhiteCollection = bindHdrTargetWhiteEnable.Bindings;
                AddBindingCollection(bindHdrTargetWhiteCollection, "HdrTargetWhite");
                bindHdrTargetWhiteEnable.Converter = new EnableMultiValueConverter();
                bindHdrTargetWhiteEnable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.HDRTargetWhite, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty, bindHdrTargetWhiteEnable);

                //HDR CONTRAST
                Binding bindContrast = new Binding("HdrSdrGain");
                bindContrast.Source = m_cna.CnaValueArray[m_cameraNo];
                bindContrast.Mode = BindingMode.OneWay;
                bindContrast.Converter = new CnaShortValueToHdrContrastPaintDataConverter();
                BindingOperations.SetBinding(this.HDRContrast.TextBoxControl, TextBox.TextProperty, bindContrast);

                MultiBinding bindHdrContrastEnable = new MultiBinding();
                Collection<BindingBase> bindHdrContrastCollection = bindHdrContrastEnable.Bindings;
                AddBindingCollection(bindHdrContrastCollection, "HdrWhiteClipLevel");
                bindHdrContrastEnable.Converter = new EnableMultiValueConverter();
                bindHdrContrastEnable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.HDRWhiteClipLevel, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty, bindHdrContrastEnable);

                //HDR BLACK COMPRESSION ON
                Binding bindHdrBlackCompressionOn = new Binding("HdrBlackCompressionOn");
                bindHdrBlackCompressionOn.Source = m_cna.CnaValueArray[m_cameraNo];
                bindHdrBlackCompressionOn.Mode = BindingMode.OneWay;
                // Maps the camera's boolean to a CustomButton style. The button's look therefore
                // follows the state the camera reports, not the click itself.
                bindHdrBlackCompressionOn.Converter = new CnaBoolValueToBlueCustomButtonStyleConverter();
                BindingOperations.SetBinding(this.buttonHDRBlackCompression, Telririx.Common.MsuResources.CustomButton.StyleProperty, bindHdrBlackCompressionOn);

                MultiBinding bindHdrBlackCompressionOnEnable = new MultiBinding();
                Collection<BindingBase> bindHdrBlackCompressionOnCollection = bindHdrBlackCompressionOnEnable.Bindings;
                // The last value is the toggle's own state, so the button reacts both to that
                // state and to the five shared flags.
                AddBindingCollection(bindHdrBlackCompressionOnCollection, "HdrBlackCompressionOn");
                bindHdrBlackCompressionOnEnable.Converter = new EnableMultiValueConverter();
                bindHdrBlackCompressionOnEnable.Mode = BindingMode.OneWay;
                // This binding replaces the IsEnabled = false set in Initialize.
                BindingOperations.SetBinding(this.buttonHDRBlackCompression, Button.IsEnabledProperty, bindHdrBlackCompressionOnEnable);

                //HDR KNEE ON
                Binding bindHdrKneeOn = new Binding("HdrKneeOn");
                bindHdrKneeOn.Source = m_cna.CnaValueArray[m_cameraNo];
                bindHdrKneeOn.Mode = BindingMode.OneWay;
                bindHdrKneeOn.Converter = new CnaBoolValueToBlueCustomButtonStyleConverter();
                BindingOperations.SetBinding(this.buttonHDRKnee, Telririx.Common.MsuResources.CustomButton.StyleProperty, bindHdrKneeOn);

                MultiBinding bindHdrKneeOnEnable = new MultiBinding();
                Collection<BindingBase> bindHdrKneeOnCollection = bindHdrKneeOnEnable.Bindings;
                AddBindingCollection(bindHdrKneeOnCollection, "HdrKneeOn");
                bindHdrKneeOnEnable.Converter = new EnableMultiValueConverter();
                bindHdrKneeOnEnable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.buttonHDRKnee, Button.IsEnabledProperty, bindHdrKneeOnEnable);

                //HDR WHITECLIP ON
                Binding bindHdrWhiteClipOn = new Binding("HdrWhiteClipOn");
                bindHdrWhiteClipOn.Source = m_cna.CnaValueArray[m_cameraNo];
                bindHdrWhiteClipOn.Mode = BindingMode.OneWay;
                bindHdrWhiteClipOn.Converter = new CnaBoolValueToBlueCustomButtonStyleConverter();
                BindingOperations.SetBinding(this.buttonHDRWhiteClip, Telririx.Common.MsuResources.CustomButton.StyleProperty, bindHdrWhiteClipOn);

                MultiBinding bindHdrWhiteClipOnEnable = new MultiBinding();
                Collection<BindingBase> bindHdrWhiteClipOnCollection = bindHdrWhiteClipOnEnable.Bindings;
                AddBindingCollection(bindHdrWhiteClipOnCollection, "HdrWhiteClipOn");
                bindHdrWhiteClipOnEnable.Converter = new EnableMultiValueConverter();
                bindHdrWhiteClipOnEnable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.buttonHDRWhiteClip, Button.IsEnabledProperty, bindHdrWhiteClipOnEnable);

                //HDR BLACKCLIP ON
                Binding bindHdrBlackClipOn = new Binding("HdrBlackClipOn");
                bindHdrBlackClipOn.Source = m_cna.CnaValueArray[m_cameraNo];
                bindHdrBlackClipOn.Mode = BindingMode.OneWay;
                bindHdrBlackClipOn.Converter = new CnaBoolValueToBlueCustomButtonStyleConverter();
                BindingOperations.SetBinding(this.buttonHDRBlackClip, Telririx.Common.MsuResources.CustomButton.StyleProperty, bindHdrBlackClipOn);

                MultiBinding bindHdrBlackClipOnEnable = new MultiBinding();
                Collection<BindingBase> bindHdrBlackClipOnCollection = bindHdrBlackClipOnEnable.Bindings;
                AddBindingCollection(bindHdrBlackClipOnCollection, "HdrBlackClipOn");
                bindHdrBlackClipOnEnable.Converter = new EnableMultiValueConverter();
                bindHdrBlackClipOnEnable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.buttonHDRBlackClip, Button.IsEnabledProperty, bindHdrBlackClipOnEnable);

            }
        }

        /// <summary>
        /// バインディングコレクションに複数のバインディングを設定する。
        /// </summary>
        /// <param name="bindings">バインディングコレクション</param>
        private void AddBindingCollection(Collection<BindingBase> bindings, string propertyName)
        {
            // With a negative index nothing is added. The MultiBinding is then left with no child
            // bindings.
            if (m_cameraNo >= 0)
            {
                // Each child binding reads the same camera entry as the control's own value
                // binding, so the enable state and the shown value always come from one camera.
                Binding bindConnect = new Binding("Connect");
                bindConnect.Source = m_cna.CnaValueArray[m_cameraNo];
                bindConnect.Mode = BindingMode.OneWay;
                bindings.Add(bindConnect);

                Binding bindCameraPower = new Binding("CameraPower");
                bindCameraPower.Source = m_cna.CnaValueArray[m_cameraNo];
                bindCameraPower.Mode = BindingMode.OneWay;
                bindings.Add(bindCameraPower);

                Binding bindReservePanelActive = new Binding("ReservePanelActive");
                bindReservePanelActive.Source = m_cna.CnaValueArray[m_cameraNo];
                bindReservePanelActive.Mode = BindingMode.OneWay;
                bindings.Add(bindReservePanelActive);

                Binding bindParallel = new Binding("Parallel");
                bindParallel.Source = m_cna.CnaValueArray[m_cameraNo];
                bindParallel.Mode = BindingMode.OneWay;
                bindings.Add(bindParallel);

                Binding bindReserveIrisMbActive = new Binding("ReserveIrisMbActive");
                bindReserveIrisMbActive.Source = m_cna.CnaValueArray[m_cameraNo];
                bindReserveIrisMbActive.Mode = BindingMode.OneWay;
                bindings.Add(bindReserveIrisMbActive);

                // If propertyName is null or empty, only the five shared flags are added.
                if (!string.IsNullOrEmpty(propertyName))
                {
                    Binding bindPropertyName = new Binding(propertyName);
                    bindPropertyName.Source = m_cna.CnaValueArray[m_cameraNo];
                    bindPropertyName.Mode = BindingMode.OneWay;
                    bindings.Add(bindPropertyName);
                }
            }
        }

        #region HDR BLACK OFFSET

        /// <summary>
        /// HDR BLACK OFFSET 相対変更
        /// </summary>
        /// <param name="value">変更値</param>
        private void HDRBlackOffset_ChangeRel(short value)
        {
            // The three black offset handlers differ only in the modifier: REL passes value as
            // given, ABS passes it as the new value, and Clear sends SET with 0. None of them
            // reads m_cameraNo; they all pass m_cna.AllOn as the first argument.
            m_cna.SendHdrBlackOffsetCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        /// <summary>
        /// HDR BLACK OFFSET 絶対値変更
        /// </summary>
        /// <param name="value">変更値</param>
        private void HDRBlackOffset_ChangeAbs(short value)
        {
            m_cna.SendHdrBlackOffsetCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        /// <summary>
        /// HDR BLACK OFFSET クリア
        /// </summary>
        private void HDRBlackOffset_Clear()
        {
            // ClearPanel calls this. It sends SET with a value of 0, whatever the current level
            // is.
            m_cna.SendHdrBlackOffsetCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        #endregion HDR BLACK OFFSET

        #region HDR SDR GAIN

        /// <summary>
        /// HDR SDR GAIN  相対変更
        /// </summary>
        /// <param name="value">変更値</param>
        private void HDRSDRGain_ChangeRel(short value)
        {
            // SDR gain follows the same REL/ABS/SET pattern as black offset, sent through
            // SendHdrSdrGainCom.
            m_cna.SendHdrSdrGainCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        /// <summary>
        /// HDR SDR GAIN 絶対値変更
        /// </summary>
        /// <param name="value">変更値</param>
        private void HDRSDRGain_ChangeAbs(short value)
        {
            m_cna.SendHdrSdrGainCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        /// <summary>
        /// HDR SDR GAIN クリア
        /// </summary>
        private void HDRSDRGain_Clear()
        {
            // Sends SET with 0. This is the second step in ClearPanel.
            m_cna.SendHdrSdrGainCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        #endregion HDR SDR GAIN

        #region HDR KNEEPOINT

        /// <summary>
        /// HDR KNEEPOINT 相対変更
        /// </summary>
        /// <param name="value">変更値</param>
        private void HDRKneePoint_ChangeRel(short value)
        {
            // Knee point follows the same three-modifier pattern, sent through
            // SendHdrKneePointCom.
            m_cna.SendHdrKneePointCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        /// <summary>
        /// HDR KNEEPOINT 絶対値変更
        /// </summary>
        /// <param name="value">変更値</param>
        private void HDRKneePoint_ChangeAbs(short value)
        {
            m_cna.SendHdrKneePointCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        /// <summary>
        /// HDR KNEEPOINT クリア
        /// </summary>
        private void HDRKneePoint_Clear()
        {
            m_cna.SendHdrKneePointCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        #endregion HDR KNEEPOINT

        #region HDR KNEESLOPE

        /// <summary>
        /// HDR KNEESLOPE 相対変更
        /// </summary>
        /// <param name="value">変更値</param>
        private void HDRKneeSlope_ChangeRel(short value)
        {
            // Knee slope follows the same pattern, sent through SendHdrKneeSlopeCom.
            m_cna.SendHdrKneeSlopeCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        /// <summary>
        /// HDR KNEESLOPE 絶対値変更
        /// </summary>
        /// <param name="value">変更値</param>
        private void HDRKneeSlope_ChangeAbs(short value)
        {
            m_cna.SendHdrKneeSlopeCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        /// <summary>
        /// HDR KNEESLOPE クリア
        /// </summary>
        private void HDRKneeSlope_Clear()
        {
            m_cna.SendHdrKneeSlopeCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        #endregion HDR KNEESLOPE

        #region HDR WHITECLIPLEVEL

        /// <summary>
        /// HDR WHITECLIPLEVEL 相対変更
        /// </summary>
        /// <param name="value">変更値</param>
        private void HDRWhiteClipLevel_ChangeRel(short value)
        {
            // White clip level follows the same pattern, sent through SendHdrWhiteClipLevelCom.
            m_cna.SendHdrWhiteClipLevelCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        /// <summary>
        /// HDR WHITECLIPLEVEL 絶対値変更
        /// </summary>
        /// <param name="value">変更値</param>
        private void HDRWhiteClipLevel_ChangeAbs(short value)
        {
            m_cna.SendHdrWhiteClipLevelCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        /// <summary>
        /// HDR WHITECLIPLEVEL クリア
        /// </summary>
        private void HDRWhiteClipLevel_Clear()
        {
            // Sends SET with 0. This is the last step in ClearPanel.
            m_cna.SendHdrWhiteClipLevelCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        #endregion HDR WHITECLIPLEVEL

        #region HDR TARGET WHITE

        /// <summary>
        /// HDR TARGET WHITE 相対変更
        /// </summary>
        /// <param name="value">変更値</param>
        private void HDRTargetWhite_ChangeRel(short value)
        {
            // Target white follows the same pattern, sent through SendHdrTargetWhiteCom.
            m_cna.SendHdrTargetWhiteCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        /// <summary>
        /// HDR TARGET WHITE 絶対値変更
        /// </summary>
        /// <param name="value">変更値</param>
        private void HDRTargetWhite_ChangeAbs(short value)
        {
            m_cna.SendHdrTargetWhiteCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        /// <summary>
        /// HDR TARGET WHITE クリア
        /// </summary>
        private void HDRTargetWhite_Clear()
        {
            m_cna.SendHdrTargetWhiteCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        #endregion HDR TARGET WHITE

        #region HDR KNEEON

        /// <summary>
        /// HDR KNEEON
        /// </summary>
        private void buttonHDRKnee_Click(object sender, RoutedEventArgs e)
        {
            // The app-wide ButtonTrigger decides whether a press acts on Click or on mouse-down.
            // This handler and the one below check opposite values, so one press sends the command
            // only once.
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Click)
            {
                SendHdrKnee();
            }
        }

        /// <summary>
        /// HDR KNEEON
        /// </summary>
        private void buttonHDRKnee_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A preview event on mouse-down acts as soon as the left button goes down, before the
            // button raises Click.
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Down)
            {
                SendHdrKnee();
            }
        }

        /// <summary>
        /// HDR KNEEON
        /// </summary>
        private void SendHdrKnee()
        {
            // With AllOn set, the new state is worked out here from the cached value. For example,
            // if HdrKneeOn.m_value is true, ABS is sent with false. If no camera is selected or
            // the cached value is not marked valid, nothing is sent at all.
            if (m_cna.AllOn)
            {
                if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].HdrKneeOn.m_valid)
                {
                    m_cna.SendHdrKneeOnCom(true, CommandModifier.CM_ABS, !m_cna.CnaValueArray[m_cameraNo].HdrKneeOn.m_value, false);
                }
            }
            else
            {
                // Without AllOn, a REL command with false is sent and the cached state is not
                // read, so this path works even with no camera number and with an invalid value.
                m_cna.SendHdrKneeOnCom(false, CommandModifier.CM_REL, false, false);
            }
        }

        #endregion HDR KNEEON

        #region HDR WHITE CLIP

        /// <summary>
        /// HDR WHITECLIPON
        /// </summary>
        private void buttonHDRWhiteClip_Click(object sender, RoutedEventArgs e)
        {
            // Same Click or mouse-down selection as the knee button.
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Click)
            {
                SendHdrWhiteClip();
            }
        }

        /// <summary>
        /// HDR WHITECLIPON
        /// </summary>
        private void buttonHDRWhiteClip_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Down)
            {
                SendHdrWhiteClip();
            }
        }

        /// <summary>
        /// HDR WHITECLIPON
        /// </summary>
        private void SendHdrWhiteClip()
        {
            // Same toggle rule as SendHdrKnee, using HdrWhiteClipOn as the state that is inverted.
            if (m_cna.AllOn)
            {
                if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].HdrWhiteClipOn.m_valid)
                {
                    m_cna.SendHdrWhiteClipCom(true, CommandModifier.CM_ABS, !m_cna.CnaValueArray[m_cameraNo].HdrWhiteClipOn.m_value, false);
                }
            }
            else
            {
                // Relative path again: no camera index or validity check is needed here.
                m_cna.SendHdrWhiteClipCom(false, CommandModifier.CM_REL, false, false);
            }
        }
        #endregion HDR WHITE CLIP

        #region HDR BLACK COMPRESSION

        /// <summary>
        /// HDR BLACKCOMPRESSIONON
        /// </summary>
        private void buttonHDRBlackCompression_Click(object sender, RoutedEventArgs e)
        {
            // Same Click or mouse-down selection as the other toggle buttons.
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Click)
            {
                SendHdrBlackCompression();
            }
        }

        /// <summary>
        /// HDR BLACKCOMPRESSIONON
        /// </summary>
        private void buttonHDRBlackCompression_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Down)
            {
                SendHdrBlackCompression();
            }
        }

        /// <summary>
        /// HDR BLACKCOMPRESSIONON
        /// </summary>
        private void SendHdrBlackCompression()
        {
            // Same toggle rule, using HdrBlackCompressionOn.
            if (m_cna.AllOn)
            {
                if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].HdrBlackCompressionOn.m_valid)
                {
                    m_cna.SendHdrBlackCompressionCom(true, CommandModifier.CM_ABS, !m_cna.CnaValueArray[m_cameraNo].HdrBlackCompressionOn.m_value, false);
                }
            }
            else
            {
                m_cna.SendHdrBlackCompressionCom(false, CommandModifier.CM_REL, false, false);
            }
        }
        #endregion HDR BLACK COMPRESSION

        #region HDR BLACKCLIP

        /// <summary>
        /// HDR BLACKCLIPON
        /// </summary>
        private void buttonHDRBlackClip_Click(object sender, RoutedEventArgs e)
        {
            // Same Click or mouse-down selection as the other toggle buttons.
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Click)
            {
                SendHdrBlackClip();
            }
        }

        /// <summary>
        /// HDR BLACKCLIPON
        /// </summary>
        private void buttonHDRBlackClip_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Down)
            {
                SendHdrBlackClip();
            }
        }

        /// <summary>
        /// HDR BLACKCLIPON
        /// </summary>
        private void SendHdrBlackClip()
        {
            // Same toggle rule, using HdrBlackClipOn. If HdrBlackClipOn.m_value is false, ABS is
            // sent with true.
            if (m_cna.AllOn)
            {
                if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].HdrBlackClipOn.m_valid)
                {
                    m_cna.SendHdrBlackClipCom(true, CommandModifier.CM_ABS, !m_cna.CnaValueArray[m_cameraNo].HdrBlackClipOn.m_value, false);
                }
            }
            else
            {
                m_cna.SendHdrBlackClipCom(false, CommandModifier.CM_REL, false, false);
            }
        }
        #endregion HDR BLACKCLIP

        /// <summary>
        /// 一括クリア処理
        /// </summary>
        private void ClearPanel()
        {
            // Both texts come from application resources. FindResource throws if a key is missing,
            // and then no clear command is sent.
            string caption = (string)Application.Current.FindResource("AllClearCaption");
            MessageBoxResult result = Telririx.CommonControls.MessageBoxBlackWindow.Show((string)Application.Current.FindResource("AnalogClearPanelInquireMessage"), caption, MessageBoxButton.OKCancel);

            // Cancel, or closing the dialog without OK, leaves every value untouched.
            if (result == MessageBoxResult.OK)
            {
                // The five SET-to-0 commands go out one after another in this fixed order. Target
                // white and the toggles are not part of the reset.
                HDRBlackOffset_Clear();
                // Waits 18 ms before the next command so the commands do not go out back to back.
                // The four pauses add up to at least 72 ms, during which the calling thread is
                // blocked.
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                HDRSDRGain_Clear();
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                HDRKneePoint_Clear();
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                HDRKneeSlope_Clear();
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                // White clip level is cleared last, after the fourth pause.
                HDRWhiteClipLevel_Clear();
            }
        }

        #endregion
    }
}
