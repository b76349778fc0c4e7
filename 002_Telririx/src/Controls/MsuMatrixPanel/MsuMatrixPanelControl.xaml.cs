/*
 * Drives the matrix panel: it follows one selected camera, binds each button and value box to that
 * camera's live values held by the Cna object, and turns operator input into Cna send calls. A
 * camera-number change arrives through a binding on the MSU object and is held for one 10 ms timer
 * tick. SetCameraNo then removes every binding and rebuilds them for the new camera. Hue and
 * Saturation are rebound whenever the panel-wide matrix phase changes, so they always show the
 * phase chosen with the dial, the Phase box or relative steps. Every send passes AllOn. Initialize
 * must run before the camera number can change, because the change callback uses the timer that
 * Initialize creates.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Telririx.Controls.MsuNormalItem;
using Telririx.Controls.MsuAnalogItem;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.CommonControls;
using Telririx.Common.MsuConverter;


namespace Telririx.Controls.MsuMatrixPanel
{
	/// <summary>
	/// MatrixPanelControl.xaml の相互作用ロジック
	/// </summary>
    public partial class MsuMatrixPanelControl : UserControl, ICommandPanel
    {
        // CameraNo 依存プロパティ
        public static readonly DependencyProperty CameraNoProperty = DependencyProperty.Register(
                                                                                    "MsuCameraNo",
															                            typeof(int),
															                            typeof(MsuMatrixPanelControl),
															                            new PropertyMetadata(-1,
															                                                 new PropertyChangedCallback(OnCameraNoChanged)));
        // マトリクス位相依存プロパティ
        public static readonly DependencyProperty MatrixPhaseProperty = DependencyProperty.Register(
                                                                                            "MatrixPhase",
															                                typeof(byte),
															                                typeof(MsuMatrixPanelControl),
                                                                                            new FrameworkPropertyMetadata(
                                                                                                    (byte)0,
															                                        new PropertyChangedCallback(OnMatrixPhaseChanged)));

        /// <summary>
        /// Property names on a camera's value object for the hue of each of the 16 phases, indexed
        /// by phase number: phase 0 selects "Matrix1Hue" and phase 15 selects "Matrix16Hue". The
        /// array length decides which phases get a Hue binding, and it matches the 0 to 15 range
        /// that PtToPhase can return.
        /// </summary>
        static public string[] m_matrixHuePropName = {
            "Matrix1Hue", "Matrix2Hue", "Matrix3Hue", "Matrix4Hue", "Matrix5Hue", "Matrix6Hue", "Matrix7Hue", "Matrix8Hue",
            "Matrix9Hue", "Matrix10Hue", "Matrix11Hue", "Matrix12Hue", "Matrix13Hue", "Matrix14Hue", "Matrix15Hue", "Matrix16Hue",
        };
        /// <summary>
        /// Same layout for saturation, with the index equal to the phase. The two arrays must keep
        /// the same length and order, or the Hue and Saturation boxes would show different phases.
        /// </summary>
        static public string[] m_matrixSaturationPropName = {
            "Matrix1Saturation", "Matrix2Saturation", "Matrix3Saturation", "Matrix4Saturation", "Matrix5Saturation", "Matrix6Saturation", "Matrix7Saturation", "Matrix8Saturation",
            "Matrix9Saturation", "Matrix10Saturation", "Matrix11Saturation", "Matrix12Saturation", "Matrix13Saturation", "Matrix14Saturation", "Matrix15Saturation", "Matrix16Saturation",
        };

        /// <summary>
        /// Shared camera library object. It holds every per-camera value in CnaValueArray, indexed
        /// by camera number, and the panel-wide MatrixPhase and AllOn. Every send call goes through
        /// it.
        /// </summary>
        private Cnalib m_cna;
        /// <summary>
        /// Its MsuCameraNo property is bound one way to this panel's camera-number property; the
        /// panel reads nothing else from it.
        /// </summary>
        private object m_msu;
        /// <summary>
        /// Delays the rebinding after a camera-number change by one 10 ms tick; its Tag carries the
        /// camera number to apply.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer m_cameraChangeTimer;
        /// <summary>
        /// Camera whose values are currently bound; -1, or any negative number, means no camera.
        /// Every method checks for a value of 0 or more before indexing CnaValueArray with it.
        /// </summary>
        private int m_cameraNo = -1;

        // コンストラクタ
        public MsuMatrixPanelControl()
        {
            // Only builds the named child controls from XAML; no timer, source or binding exists
            // until Initialize is called.
            this.InitializeComponent();
        }
        //--------------------------------------------------------------------------------------------------
        // 初期化
        //--------------------------------------------------------------------------------------------------
        public void Initialize(Cnalib cna, object msu)
        {
            // Both references are kept for the panel's lifetime. Handlers dereference m_cna
            // without a null check, so no handler may run before this point.
            m_cna = cna;
            m_msu = msu;

            // The timer is created before the binding below is set, because setting that binding
            // can raise OnCameraNoChanged at once, and the callback starts this timer.
            m_cameraChangeTimer = new System.Windows.Threading.DispatcherTimer();
            m_cameraChangeTimer.Tick += new EventHandler(CameraChangeTimer_Tick);
            // With 10 ms, a camera change is applied on the next tick rather than inside the
            // property-change callback. The tick reads the Tag when it fires, so the last value
            // stored is the one applied.
            m_cameraChangeTimer.Interval = System.TimeSpan.FromMilliseconds(10.0);

            // バインディングをセットする
            Binding bindMain = new Binding("MsuCameraNo");
            // One way: the panel follows the MSU's camera selection and never writes a number back
            // to it.
            bindMain.Source = m_msu;
            bindMain.Mode = BindingMode.OneWay;
            // This binding starts the chain OnCameraNoChanged, then the timer, then SetCameraNo.
            // Because the metadata default is -1, no change fires while the source also reports
            // -1.
            BindingOperations.SetBinding(this, CameraNoProperty, bindMain);

            //MatrixPreset
            this.buttonPresetMatrix.IsEnabled = false;
            // All controls start disabled here. They become data-driven only when SetCameraNo
            // binds their enable properties for a camera number of 0 or more.
            PresetMatrix.Enable = false;

            //MatrixUser
            this.buttonUserMatrix.IsEnabled = false;
            // The six user-matrix boxes are disabled in a different order from the XAML, but each
            // of them is covered.
            RG.Enable = false;
            GB.Enable = false;
            BR.Enable = false;
            GR.Enable = false;
            BG.Enable = false;
            RB.Enable = false;

            //MatrixMulti
            buttonMultiMatrix.IsEnabled = false;
            // The gate and All Clear buttons are disabled together with the multi-matrix button
            // and the Adaptive Matrix button.
            buttonMatrixGate.IsEnabled = false;
            buttonAllClear.IsEnabled = false;
            buttonAdaptiveMatrix.IsEnabled = false;
            // Phase must be disabled as well, because the dial's mouse handlers check Phase.Enable
            // before they capture the mouse or send anything.
            Phase.Enable = false;
            Hue.Enable = false;
            Saturation.Enable = false;
        }

        /// <summary>
        /// Returns the Cna object given to Initialize; this is null until Initialize has run.
        /// </summary>
        public Cnalib GetCna()
        {
            return m_cna;
        }

        //--------------------------------------------------------------------------------------------------
        // パネル情報取得
        //--------------------------------------------------------------------------------------------------
        public string GetPanelName()
        {
            // Fixed name reported through ICommandPanel; it does not depend on the selected
            // camera.
            return "Matrix";
        }

        public Telririx.Common.CommandPanelIF.PanelId GetPanelId()
        {
            return Telririx.Common.CommandPanelIF.PanelId.PI_MATRIX;
        }

        //--------------------------------------------------------------------------------------------------
        // CameraNo取得
        //--------------------------------------------------------------------------------------------------
		public int GetCameraNo() {
			// Returns the camera applied by the last timer tick, not the bound property value
			// itself, so the two can differ during the 10 ms after a change.
			return this.m_cameraNo;
		}

        //-------------------------------------------------------------------------
        // CameraNoが変更されたときの処理
        // タイマを起動して、CameraNoの処理に移行する
        //-------------------------------------------------------------------------
        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // WPF calls this static callback only when the value actually changes, so selecting
            // the same camera again does not rebind.
            var thisCtrl = (MsuMatrixPanelControl)obj;
            int value = (int)obj.GetValue(CameraNoProperty);

            // The new number is stored in Tag rather than applied here, so the bindings are
            // rebuilt outside the property-change notification.
            thisCtrl.m_cameraChangeTimer.Tag = value;
            // Repeated changes overwrite the Tag before the tick, so a quick series of selections
            // ends with the last one.
            thisCtrl.m_cameraChangeTimer.Start();
        }
        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            var timer = sender as System.Windows.Threading.DispatcherTimer;
            // Stopped first, so the rebinding runs once per change instead of every 10 ms.
            timer.Stop();

            // Tag holds the boxed int stored by OnCameraNoChanged; this cast relies on that
            // callback being the only writer.
            int value = (int)timer.Tag;

            this.SetCameraNo(value);
        }

        //-------------------------------------------------------------------------
        // 各コントロールのバインディング
        //-------------------------------------------------------------------------
        private void SetCameraNo(int cameraNo)
        {
            // Stored before any binding work, because AddBindingCollection and the phase rebinding
            // read m_cameraNo rather than the parameter.
            this.m_cameraNo = cameraNo;
            // This first half removes every binding the method sets, whichever camera it pointed
            // at. Each IsDataBound check skips properties that were never bound. A control bound
            // below needs a matching clear here, or it would go on following the previous camera.
            if (BindingOperations.IsDataBound(this.buttonPresetMatrix, FrameworkElement.StyleProperty)) { BindingOperations.ClearBinding(this.buttonPresetMatrix, FrameworkElement.StyleProperty); }
            if (BindingOperations.IsDataBound(this.buttonPresetMatrix, UIElement.IsEnabledProperty)) { BindingOperations.ClearBinding(this.buttonPresetMatrix, UIElement.IsEnabledProperty); }
            if (BindingOperations.IsDataBound(this.PresetMatrix.TextBoxControl, TextBox.TextProperty)) { BindingOperations.ClearBinding(this.PresetMatrix.TextBoxControl, TextBox.TextProperty); }
            if (BindingOperations.IsDataBound(this.PresetMatrix, MsuNormalItemControl.EnableProperty)) { BindingOperations.ClearBinding(this.PresetMatrix, MsuNormalItemControl.EnableProperty); }

            if (BindingOperations.IsDataBound(this.buttonUserMatrix, FrameworkElement.StyleProperty)) { BindingOperations.ClearBinding(this.buttonUserMatrix, FrameworkElement.StyleProperty); }
            if (BindingOperations.IsDataBound(this.buttonUserMatrix, UIElement.IsEnabledProperty)) { BindingOperations.ClearBinding(this.buttonUserMatrix, UIElement.IsEnabledProperty); }
            // For each user-matrix item, the value shown in the inner text box and the item's own
            // Enable property are two separate bindings, and both must be removed.
            if (BindingOperations.IsDataBound(this.RG.TextBoxControl, TextBox.TextProperty)) { BindingOperations.ClearBinding(this.RG.TextBoxControl, TextBox.TextProperty); }
            if (BindingOperations.IsDataBound(this.RG, MsuAnalogItemControl.EnableProperty)) { BindingOperations.ClearBinding(this.RG, MsuAnalogItemControl.EnableProperty); }
            if (BindingOperations.IsDataBound(this.GB.TextBoxControl, TextBox.TextProperty)) { BindingOperations.ClearBinding(this.GB.TextBoxControl, TextBox.TextProperty); }
            if (BindingOperations.IsDataBound(this.GB, MsuAnalogItemControl.EnableProperty)) { BindingOperations.ClearBinding(this.GB, MsuAnalogItemControl.EnableProperty); }
            if (BindingOperations.IsDataBound(this.BR.TextBoxControl, TextBox.TextProperty)) { BindingOperations.ClearBinding(this.BR.TextBoxControl, TextBox.TextProperty); }
            if (BindingOperations.IsDataBound(this.BR, MsuAnalogItemControl.EnableProperty)) { BindingOperations.ClearBinding(this.BR, MsuAnalogItemControl.EnableProperty); }
            if (BindingOperations.IsDataBound(this.GR.TextBoxControl, TextBox.TextProperty)) { BindingOperations.ClearBinding(this.GR.TextBoxControl, TextBox.TextProperty); }
            if (BindingOperations.IsDataBound(this.GR, MsuAnalogItemControl.EnableProperty)) { BindingOperations.ClearBinding(this.GR, MsuAnalogItemControl.EnableProperty); }
            if (BindingOperations.IsDataBound(this.BG.TextBoxControl, TextBox.TextProperty)) { BindingOperations.ClearBinding(this.BG.TextBoxControl, TextBox.TextProperty); }
            if (BindingOperations.IsDataBound(this.BG, MsuAnalogItemControl.EnableProperty)) { BindingOperations.ClearBinding(this.BG, MsuAnalogItemControl.EnableProperty); }
            if (BindingOperations.IsDataBound(this.RB.TextBoxControl, TextBox.TextProperty)) { BindingOperations.ClearBinding(this.RB.TextBoxControl, TextBox.TextProperty); }
            if (BindingOperations.IsDataBound(this.RB, MsuAnalogItemControl.EnableProperty)) { BindingOperations.ClearBinding(this.RB, MsuAnalogItemControl.EnableProperty); }

            if (BindingOperations.IsDataBound(this.buttonMultiMatrix, FrameworkElement.StyleProperty)) { BindingOperations.ClearBinding(this.buttonMultiMatrix, FrameworkElement.StyleProperty); }
            if (BindingOperations.IsDataBound(this.buttonMultiMatrix, UIElement.IsEnabledProperty)) { BindingOperations.ClearBinding(this.buttonMultiMatrix, UIElement.IsEnabledProperty); }
            if (BindingOperations.IsDataBound(this.buttonMatrixGate, FrameworkElement.StyleProperty)) { BindingOperations.ClearBinding(this.buttonMatrixGate, FrameworkElement.StyleProperty); }
            if (BindingOperations.IsDataBound(this.buttonMatrixGate, UIElement.IsEnabledProperty)) { BindingOperations.ClearBinding(this.buttonMatrixGate, UIElement.IsEnabledProperty); }
            // The gate label is bound only through its Foreground, so that is the single property
            // cleared for it.
            if (BindingOperations.IsDataBound(this.lblGate, Control.ForegroundProperty)) { BindingOperations.ClearBinding(this.lblGate, Control.ForegroundProperty); }
            if (BindingOperations.IsDataBound(this.buttonAllClear, UIElement.IsEnabledProperty)) { BindingOperations.ClearBinding(this.buttonAllClear, UIElement.IsEnabledProperty); }
            if (BindingOperations.IsDataBound(this.Phase.TextBoxControl, TextBox.TextProperty)) { BindingOperations.ClearBinding(this.Phase.TextBoxControl, TextBox.TextProperty); }
            if (BindingOperations.IsDataBound(this.Phase, MsuNormalItemControl.EnableProperty)) { BindingOperations.ClearBinding(this.Phase, MsuNormalItemControl.EnableProperty); }
            // The dial's Content is the graphic produced from MatrixPhase; it is cleared here like
            // the text boxes.
            if (BindingOperations.IsDataBound(this.PhaseGraphic, ContentControl.ContentProperty)) { BindingOperations.ClearBinding(this.PhaseGraphic, ContentControl.ContentProperty); }
            // Hue and Saturation are cleared here and again in
            // BindingMatrixHueAndSaturationByPhase; a second clear is harmless because of the
            // IsDataBound checks.
            if (BindingOperations.IsDataBound(this.Hue.TextBoxControl, TextBox.TextProperty)) { BindingOperations.ClearBinding(this.Hue.TextBoxControl, TextBox.TextProperty); }
            if (BindingOperations.IsDataBound(this.Hue, MsuAnalogItemControl.EnableProperty)) { BindingOperations.ClearBinding(this.Hue, MsuAnalogItemControl.EnableProperty); }
            if (BindingOperations.IsDataBound(this.Saturation.TextBoxControl, TextBox.TextProperty)) { BindingOperations.ClearBinding(this.Saturation.TextBoxControl, TextBox.TextProperty); }
            if (BindingOperations.IsDataBound(this.Saturation, MsuAnalogItemControl.EnableProperty)) { BindingOperations.ClearBinding(this.Saturation, MsuAnalogItemControl.EnableProperty); }
            if (BindingOperations.IsDataBound(this.buttonAdaptiveMatrix, FrameworkElement.StyleProperty)) { BindingOperations.ClearBinding(this.buttonAdaptiveMatrix, FrameworkElement.StyleProperty); }
            if (BindingOperations.IsDataBound(this.buttonAdaptiveMatrix, UIElement.IsEnabledProperty)) { BindingOperations.ClearBinding(this.buttonAdaptiveMatrix, UIElement.IsEnabledProperty); }

            // For a negative number, the method ends with every control unbound. Otherwise each
            // control is bound one way to CnaValueArray[m_cameraNo], so controls only display
            // camera state, and changes go out through the send methods.
            if (this.m_cameraNo >= 0)
            {
                //MatrixPreset
                Binding bindPresetMatrixStyle = new Binding("MatrixPresetMatrixOn");
                // The converter turns the MatrixPresetMatrixOn value into a button style, so the
                // on or off state shows in the button's look rather than in a checked property.
                bindPresetMatrixStyle.Source = m_cna.CnaValueArray[m_cameraNo];
                bindPresetMatrixStyle.Mode = BindingMode.OneWay;
                bindPresetMatrixStyle.Converter = new CnaBoolValueToBlueCustomButtonStyleConverter();
                BindingOperations.SetBinding(this.buttonPresetMatrix, FrameworkElement.StyleProperty, bindPresetMatrixStyle);

                // Enable multi-binding: the five common conditions from AddBindingCollection plus
                // the controlled value itself, combined by EnableMultiValueConverter. Every button
                // and value box below repeats this pattern, apart from the gate button.
                MultiBinding mbPresetMatrixEnable = new MultiBinding();
                Collection<BindingBase> cbindPresetMatrixEnable = mbPresetMatrixEnable.Bindings;
                AddBindingCollection(cbindPresetMatrixEnable, "MatrixPresetMatrixOn");
                mbPresetMatrixEnable.Converter = new EnableMultiValueConverter();
                mbPresetMatrixEnable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.buttonPresetMatrix, UIElement.IsEnabledProperty, mbPresetMatrixEnable);

                // The displayed preset text comes from the camera's MatrixPresetMatrix byte,
                // through ByteToPresetMatrixConverter.
                Binding bindPresetMatrixText = new Binding("MatrixPresetMatrix");
                bindPresetMatrixText.Source = m_cna.CnaValueArray[m_cameraNo];
                bindPresetMatrixText.Mode = BindingMode.OneWay;
                bindPresetMatrixText.Converter = new ByteToPresetMatrixConverter();
                BindingOperations.SetBinding(this.PresetMatrix.TextBoxControl, TextBox.TextProperty, bindPresetMatrixText);

                MultiBinding mbPresetMatrixItemEnable = new MultiBinding();
                Collection<BindingBase> cbindPresetMatrixItemEnable = mbPresetMatrixItemEnable.Bindings;
                AddBindingCollection(cbindPresetMatrixItemEnable, "MatrixPresetMatrix");
                mbPresetMatrixItemEnable.Converter = new EnableMultiValueConverter();
                mbPresetMatrixItemEnable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.PresetMatrix, MsuNormalItemControl.EnableProperty, mbPresetMatrixItemEnable);

                //MatrixUser
                Binding bindUserMatrixStyle = new Binding("MatrixUserMatrixOn");
                // The User Matrix button repeats the preset pattern, using MatrixUserMatrixOn for
                // both its style and its enable conditions.
                bindUserMatrixStyle.Source = m_cna.CnaValueArray[m_cameraNo];
                bindUserMatrixStyle.Mode = BindingMode.OneWay;
                bindUserMatrixStyle.Converter = new CnaBoolValueToBlueCustomButtonStyleConverter();
                BindingOperations.SetBinding(this.buttonUserMatrix, FrameworkElement.StyleProperty, bindUserMatrixStyle);

                MultiBinding mbUserMatrixEnable = new MultiBinding();
                Collection<BindingBase> cbindUserMatrixEnable = mbUserMatrixEnable.Bindings;
                AddBindingCollection(cbindUserMatrixEnable, "MatrixUserMatrixOn");
                mbUserMatrixEnable.Converter = new EnableMultiValueConverter();
                mbUserMatrixEnable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.buttonUserMatrix, UIElement.IsEnabledProperty, mbUserMatrixEnable);

                // The six user-matrix boxes share one pattern: the text comes from the camera's
                // MatrixXX value through ShortToNormalPaintDataConverter, and Enable comes from
                // the common conditions plus that same value.
                Binding bindUserMatrixRGText = new Binding("MatrixRG");
                bindUserMatrixRGText.Source = m_cna.CnaValueArray[m_cameraNo];
                bindUserMatrixRGText.Mode = BindingMode.OneWay;
                bindUserMatrixRGText.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(this.RG.TextBoxControl, TextBox.TextProperty, bindUserMatrixRGText);

                MultiBinding mbMatrixRGItemEnable = new MultiBinding();
                Collection<BindingBase> cbindMatrixRGItemEnable = mbMatrixRGItemEnable.Bindings;
                AddBindingCollection(cbindMatrixRGItemEnable, "MatrixRG");
                mbMatrixRGItemEnable.Converter = new EnableMultiValueConverter();
                mbMatrixRGItemEnable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.RG, MsuAnalogItemControl.EnableProperty, mbMatrixRGItemEnable);

                Binding bindUserMatrixGBText = new Binding("MatrixGB");
                bindUserMatrixGBText.Source = m_cna.CnaValueArray[m_cameraNo];
                bindUserMatrixGBText.Mode = BindingMode.OneWay;
                bindUserMatrixGBText.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(this.GB.TextBoxControl, TextBox.TextProperty, bindUserMatrixGBText);

                MultiBinding mbMatrixGBItemEnable = new MultiBinding();
                Collection<BindingBase> cbindMatrixGBItemEnable = mbMatrixGBItemEnable.Bindings;
                AddBindingCollection(cbindMatrixGBItemEnable, "MatrixGB");
                mbMatrixGBItemEnable.Converter = new EnableMultiValueConverter();
                mbMatrixGBItemEnable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.GB, MsuAnalogItemControl.EnableProperty, mbMatrixGBItemEnable);

                Binding bindUserMatrixBRText = new Binding("MatrixBR");
                bindUserMatrixBRText.Source = m_cna.CnaValueArray[m_cameraNo];
                bindUserMatrixBRText.Mode = BindingMode.OneWay;
                bindUserMatrixBRText.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(this.BR.TextBoxControl, TextBox.TextProperty, bindUserMatrixBRText);

                MultiBinding mbMatrixBRItemEnable = new MultiBinding();
                Collection<BindingBase> cbindMatrixBRItemEnable = mbMatrixBRItemEnable.Bindings;
                AddBindingCollection(cbindMatrixBRItemEnable, "MatrixBR");
                mbMatrixBRItemEnable.Converter = new EnableMultiValueConverter();
                mbMatrixBRItemEnable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.BR, MsuAnalogItemControl.EnableProperty, mbMatrixBRItemEnable);

                Binding bindUserMatrixGRText = new Binding("MatrixGR");
                bindUserMatrixGRText.Source = m_cna.CnaValueArray[m_cameraNo];
                bindUserMatrixGRText.Mode = BindingMode.OneWay;
                bindUserMatrixGRText.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(this.GR.TextBoxControl, TextBox.TextProperty, bindUserMatrixGRText);

                MultiBinding mbMatrixGRItemEnable = new MultiBinding();
                Collection<BindingBase> cbindMatrixGRItemEnable = mbMatrixGRItemEnable.Bindings;
                AddBindingCollection(cbindMatrixGRItemEnable, "MatrixGR");
                mbMatrixGRItemEnable.Converter = new EnableMultiValueConverter();
                mbMatrixGRItemEnable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.GR, MsuAnalogItemControl.EnableProperty, mbMatrixGRItemEnable);

                Binding bindUserMatrixBGText = new Binding("MatrixBG");
                bindUserMatrixBGText.Source = m_cna.CnaValueArray[m_cameraNo];
                bindUserMatrixBGText.Mode = BindingMode.OneWay;
                bindUserMatrixBGText.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(this.BG.TextBoxControl, TextBox.TextProperty, bindUserMatrixBGText);

                MultiBinding mbMatrixBGItemEnable = new MultiBinding();
                Collection<BindingBase> cbindMatrixBGItemEnable = mbMatrixBGItemEnable.Bindings;
                AddBindingCollection(cbindMatrixBGItemEnable, "MatrixBG");
                mbMatrixBGItemEnable.Converter = new EnableMultiValueConverter();
                mbMatrixBGItemEnable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.BG, MsuAnalogItemControl.EnableProperty, mbMatrixBGItemEnable);

                Binding bindUserMatrixRBText = new Binding("MatrixRB");
                bindUserMatrixRBText.Source = m_cna.CnaValueArray[m_cameraNo];
                bindUserMatrixRBText.Mode = BindingMode.OneWay;
                bindUserMatrixRBText.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(this.RB.TextBoxControl, TextBox.TextProperty, bindUserMatrixRBText);

                MultiBinding mbMatrixRBItemEnable = new MultiBinding();
                Collection<BindingBase> cbindMatrixRBItemEnable = mbMatrixRBItemEnable.Bindings;
                AddBindingCollection(cbindMatrixRBItemEnable, "MatrixRB");
                mbMatrixRBItemEnable.Converter = new EnableMultiValueConverter();
                mbMatrixRBItemEnable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.RB, MsuAnalogItemControl.EnableProperty, mbMatrixRBItemEnable);

                //MatrixMulti
                Binding bindMultiMatrixStyle = new Binding("MatrixMltMatrixOn");
                // The Multi Matrix button follows the same style and enable pattern, using
                // MatrixMltMatrixOn.
                bindMultiMatrixStyle.Source = m_cna.CnaValueArray[m_cameraNo];
                bindMultiMatrixStyle.Mode = BindingMode.OneWay;
                bindMultiMatrixStyle.Converter = new CnaBoolValueToBlueCustomButtonStyleConverter();
                BindingOperations.SetBinding(this.buttonMultiMatrix, FrameworkElement.StyleProperty, bindMultiMatrixStyle);

                MultiBinding mbMultiMatrixEnable = new MultiBinding();
                Collection<BindingBase> cbindMultiMatrixEnable = mbMultiMatrixEnable.Bindings;
                AddBindingCollection(cbindMultiMatrixEnable, "MatrixMltMatrixOn");
                mbMultiMatrixEnable.Converter = new EnableMultiValueConverter();
                mbMultiMatrixEnable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.buttonMultiMatrix, UIElement.IsEnabledProperty, mbMultiMatrixEnable);

                // The gate button's style depends on two values, MatrixGateOn and then
                // CcuSkinGateOn, so its look can reflect both gates at once.
                MultiBinding mbMatrixGateStyle = new MultiBinding();
                Collection<BindingBase> cbindMatrixGateStyle = mbMatrixGateStyle.Bindings;

                Binding bindMatrixGateStyle1 = new Binding("MatrixGateOn");
                bindMatrixGateStyle1.Source = m_cna.CnaValueArray[m_cameraNo];
                bindMatrixGateStyle1.Mode = BindingMode.OneWay;
                cbindMatrixGateStyle.Add(bindMatrixGateStyle1);

                Binding bindMatrixGateStyle2 = new Binding("CcuSkinGateOn");
                bindMatrixGateStyle2.Source = m_cna.CnaValueArray[m_cameraNo];
                bindMatrixGateStyle2.Mode = BindingMode.OneWay;
                cbindMatrixGateStyle.Add(bindMatrixGateStyle2);

                // SkinGateBlueCustomButtonStyleMultiValueConverter receives the two values by
                // position, matrix gate first, so the order of the Add calls above matters.
                mbMatrixGateStyle.Converter = new SkinGateBlueCustomButtonStyleMultiValueConverter();
                mbMatrixGateStyle.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.buttonMatrixGate, FrameworkElement.StyleProperty, mbMatrixGateStyle);

                // Gate enable uses its own four inputs, ReservePanelActive, Parallel, MatrixGateOn
                // and CcuSkinGateOn, instead of AddBindingCollection. Connect, CameraPower and
                // ReserveIrisMbActive are therefore not among its conditions.
                MultiBinding mbMatrixGateEnable = new MultiBinding();
                Collection<BindingBase> cbindMatrixGateEnable = mbMatrixGateEnable.Bindings;

                Binding bindMatrixGateEnable1 = new Binding("ReservePanelActive");
                bindMatrixGateEnable1.Source = m_cna.CnaValueArray[m_cameraNo];
                bindMatrixGateEnable1.Mode = BindingMode.OneWay;
                cbindMatrixGateEnable.Add(bindMatrixGateEnable1);

                Binding bindMatrixGateEnable2 = new Binding("Parallel");
                bindMatrixGateEnable2.Source = m_cna.CnaValueArray[m_cameraNo];
                bindMatrixGateEnable2.Mode = BindingMode.OneWay;
                cbindMatrixGateEnable.Add(bindMatrixGateEnable2);

                Binding bindMatrixGateEnable3 = new Binding("MatrixGateOn");
                bindMatrixGateEnable3.Source = m_cna.CnaValueArray[m_cameraNo];
                bindMatrixGateEnable3.Mode = BindingMode.OneWay;
                cbindMatrixGateEnable.Add(bindMatrixGateEnable3);

                Binding bindMatrixGateEnable4 = new Binding("CcuSkinGateOn");
                bindMatrixGateEnable4.Source = m_cna.CnaValueArray[m_cameraNo];
                bindMatrixGateEnable4.Mode = BindingMode.OneWay;
                cbindMatrixGateEnable.Add(bindMatrixGateEnable4);

                // SkinGateEnableMultiValueConverter reads the four values in the order they were
                // added above.
                mbMatrixGateEnable.Converter = new SkinGateEnableMultiValueConverter();
                mbMatrixGateEnable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.buttonMatrixGate, UIElement.IsEnabledProperty, mbMatrixGateEnable);

                // The gate label's colour comes from seven positional inputs: Connect,
                // PanelActive, Parallel, both gate flags, the camera's MatrixGatePhase and the
                // panel-wide MatrixPhase.
                MultiBinding mbGateForeground = new MultiBinding();
                Collection<BindingBase> cbindGateForeground = mbGateForeground.Bindings;

                Binding bindGateForeground1 = new Binding("Connect");
                bindGateForeground1.Source = m_cna.CnaValueArray[m_cameraNo];
                bindGateForeground1.Mode = BindingMode.OneWay;
                cbindGateForeground.Add(bindGateForeground1);

                Binding bindGateForeground2 = new Binding("PanelActive");
                bindGateForeground2.Source = m_cna.CnaValueArray[m_cameraNo];
                bindGateForeground2.Mode = BindingMode.OneWay;
                cbindGateForeground.Add(bindGateForeground2);

                Binding bindGateForeground3 = new Binding("Parallel");
                bindGateForeground3.Source = m_cna.CnaValueArray[m_cameraNo];
                bindGateForeground3.Mode = BindingMode.OneWay;
                cbindGateForeground.Add(bindGateForeground3);

                Binding bindGateForeground4 = new Binding("MatrixGateOn");
                bindGateForeground4.Source = m_cna.CnaValueArray[m_cameraNo];
                bindGateForeground4.Mode = BindingMode.OneWay;
                cbindGateForeground.Add(bindGateForeground4);

                Binding bindGateForeground5 = new Binding("CcuSkinGateOn");
                bindGateForeground5.Source = m_cna.CnaValueArray[m_cameraNo];
                bindGateForeground5.Mode = BindingMode.OneWay;
                cbindGateForeground.Add(bindGateForeground5);

                Binding bindGateForeground6 = new Binding("MatrixGatePhase");
                bindGateForeground6.Source = m_cna.CnaValueArray[m_cameraNo];
                bindGateForeground6.Mode = BindingMode.OneWay;
                cbindGateForeground.Add(bindGateForeground6);

                Binding bindGateForeground7 = new Binding("MatrixPhase");
                // Unlike the six inputs before it, this MatrixPhase is read from m_cna itself,
                // because the selected phase belongs to the panel and not to the camera.
                bindGateForeground7.Source = m_cna;
                bindGateForeground7.Mode = BindingMode.OneWay;
                cbindGateForeground.Add(bindGateForeground7);

                // CollisionMultiConverter sees both the camera's gate phase and the selected
                // phase, and a change in either one reevaluates the colour.
                mbGateForeground.Converter = new CollisionMultiConverter();
                mbGateForeground.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.lblGate, Control.ForegroundProperty, mbGateForeground);

                // All Clear has no value of its own, so only the five common conditions are added.
                // The converter gets the byte 6 as its parameter instead of a sixth value.
                MultiBinding mbMatrixAllClearItemEnable = new MultiBinding();
                Collection<BindingBase> cbindMatrixAllClearItemEnable = mbMatrixAllClearItemEnable.Bindings;
                AddBindingCollection(cbindMatrixAllClearItemEnable, null);
                mbMatrixAllClearItemEnable.Converter = new EnableMultiValueConverter();
                mbMatrixAllClearItemEnable.Mode = BindingMode.OneWay;
                mbMatrixAllClearItemEnable.ConverterParameter = (byte)6;
                BindingOperations.SetBinding(this.buttonAllClear, UIElement.IsEnabledProperty, mbMatrixAllClearItemEnable);

                // Binding the panel's own MatrixPhaseProperty to m_cna.MatrixPhase is what makes
                // OnMatrixPhaseChanged run. This binding is not in the clear list; SetBinding
                // replaces it on each call.
                DependencyProperty matrixPhaseProp = MatrixPhaseProperty;
                Binding bindMatrixPhaseDP = new Binding("MatrixPhase");
                bindMatrixPhaseDP.Source = m_cna;
                bindMatrixPhaseDP.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, matrixPhaseProp, bindMatrixPhaseDP);

                Binding bindMatrixPhaseText = new Binding("MatrixPhase");
                bindMatrixPhaseText.Source = m_cna;
                bindMatrixPhaseText.Mode = BindingMode.OneWay;
                // The Phase box text comes from the same panel-wide byte, through
                // ByteToMatrixMultiPhaseConverter, whose step table also drives Phase_ChangeRel.
                bindMatrixPhaseText.Converter = new ByteToMatrixMultiPhaseConverter();
                BindingOperations.SetBinding(this.Phase.TextBoxControl, TextBox.TextProperty, bindMatrixPhaseText);

                // Like All Clear, Phase uses only the common conditions, with the byte 2 as its
                // converter parameter.
                MultiBinding mbMatrixPhaseItemEnable = new MultiBinding();
                Collection<BindingBase> cbindMatrixPhaseItemEnable = mbMatrixPhaseItemEnable.Bindings;
                AddBindingCollection(cbindMatrixPhaseItemEnable, null);
                mbMatrixPhaseItemEnable.Converter = new EnableMultiValueConverter();
                mbMatrixPhaseItemEnable.Mode = BindingMode.OneWay;
                mbMatrixPhaseItemEnable.ConverterParameter = (byte)2;
                BindingOperations.SetBinding(this.Phase, MsuNormalItemControl.EnableProperty, mbMatrixPhaseItemEnable);

                Binding bindMatrixPhaseGraphic = new Binding("MatrixPhase");
                bindMatrixPhaseGraphic.Source = m_cna;
                bindMatrixPhaseGraphic.Mode = BindingMode.OneWay;
                // The dial graphic is drawn from the same MatrixPhase, so the dial, the Phase box
                // and the Hue and Saturation boxes all follow one value.
                bindMatrixPhaseGraphic.Converter = new ByteToMatrixMultiPhaseGraphicConverter();
                BindingOperations.SetBinding(this.PhaseGraphic, ContentControl.ContentProperty, bindMatrixPhaseGraphic);

                // Called directly because the property-changed callback fires only when
                // MatrixPhase changes. After a camera switch with the phase unchanged, nothing
                // else would point Hue and Saturation at the new camera.
                BindingMatrixHueAndSaturationByPhase(m_cna.MatrixPhase);

                //MatrixAdaptive
                Binding bindAdaptiveMatrixStyle = new Binding("MatrixAdaptiveMatrixOn");
                // The Adaptive Matrix button follows the same style and enable pattern, using
                // MatrixAdaptiveMatrixOn.
                bindAdaptiveMatrixStyle.Source = m_cna.CnaValueArray[m_cameraNo];
                bindAdaptiveMatrixStyle.Mode = BindingMode.OneWay;
                bindAdaptiveMatrixStyle.Converter = new CnaBoolValueToBlueCustomButtonStyleConverter();
                BindingOperations.SetBinding(this.buttonAdaptiveMatrix, FrameworkElement.StyleProperty, bindAdaptiveMatrixStyle);

                MultiBinding mbAdaptiveMatrixEnable = new MultiBinding();
                Collection<BindingBase> cbindAdaptiveMatrixEnable = mbAdaptiveMatrixEnable.Bindings;
                AddBindingCollection(cbindAdaptiveMatrixEnable, "MatrixAdaptiveMatrixOn");
                mbAdaptiveMatrixEnable.Converter = new EnableMultiValueConverter();
                mbAdaptiveMatrixEnable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.buttonAdaptiveMatrix, UIElement.IsEnabledProperty, mbAdaptiveMatrixEnable);
            }
        }

        //-------------------------------------------------------------------------
        // CameraNo別の条件バインディングコレクションを作成
        //-------------------------------------------------------------------------
        private void AddBindingCollection(Collection<BindingBase> bindings, string propertyName)
        {
            // Adds nothing when no camera is selected, which would leave the multi-binding empty;
            // all callers make the same check before calling.
            if (this.m_cameraNo >= 0)
            {
                // The order Connect, CameraPower, ReservePanelActive, Parallel,
                // ReserveIrisMbActive, then the optional value, is a positional contract with
                // EnableMultiValueConverter. Inserting or reordering entries here changes the
                // meaning of every enable binding on the panel.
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

                // Null or empty adds no sixth binding. For example, "MatrixRG" gives six bindings
                // and null gives five; All Clear and Phase use the null form.
                if (!string.IsNullOrEmpty(propertyName))
                {
                    Binding bindUser = new Binding(propertyName);
                    bindUser.Source = m_cna.CnaValueArray[m_cameraNo];
                    bindUser.Mode = BindingMode.OneWay;
                    bindings.Add(bindUser);
                }
            }
        }

        //-------------------------------------------------------------------------
        // 各コントロールのバインディング(マトリクス位相毎に変化)
        //-------------------------------------------------------------------------

        // MatrixPhaseが変更されたときの処理
        static private void OnMatrixPhaseChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // Reads the new phase from the property itself; it carries the same value as
            // args.NewValue.
            byte value = (byte)obj.GetValue(MatrixPhaseProperty);
            var thisCtrl = ((MsuMatrixPanelControl)obj);
            // Hue and Saturation are rebound on every phase change, whether it came from the dial,
            // from a relative step, or from another source updating m_cna.
            thisCtrl.BindingMatrixHueAndSaturationByPhase(value);
        }
        private void BindingMatrixHueAndSaturationByPhase(byte phase)
        {
            // Old bindings are removed first, so with an out-of-range phase or no camera the boxes
            // end up unbound instead of showing the previous phase.
            if (BindingOperations.IsDataBound(this.Hue.TextBoxControl, TextBox.TextProperty)) { BindingOperations.ClearBinding(this.Hue.TextBoxControl, TextBox.TextProperty); }
            if (BindingOperations.IsDataBound(this.Hue, MsuAnalogItemControl.EnableProperty)) { BindingOperations.ClearBinding(this.Hue, MsuAnalogItemControl.EnableProperty); }
            if (BindingOperations.IsDataBound(this.Saturation.TextBoxControl, TextBox.TextProperty)) { BindingOperations.ClearBinding(this.Saturation.TextBoxControl, TextBox.TextProperty); }
            if (BindingOperations.IsDataBound(this.Saturation, MsuAnalogItemControl.EnableProperty)) { BindingOperations.ClearBinding(this.Saturation, MsuAnalogItemControl.EnableProperty); }

            if (this.m_cameraNo >= 0)
            {
                // Only phases 0 to 15 have a name. For example, phase 3 binds "Matrix4Hue" as the
                // text and adds it as the sixth enable condition, while phase 16 or higher binds
                // nothing.
                if ((0 <= phase) && (phase < m_matrixHuePropName.Count()))
                {
                    Binding bindMatrixHueText = new Binding(m_matrixHuePropName[phase]);
                    // The source is the selected camera's value object, indexed by m_cameraNo,
                    // which was already set when this runs from SetCameraNo.
                    bindMatrixHueText.Source = m_cna.CnaValueArray[m_cameraNo];
                    bindMatrixHueText.Mode = BindingMode.OneWay;
                    bindMatrixHueText.Converter = new ShortToNormalPaintDataConverter();
                    BindingOperations.SetBinding(this.Hue.TextBoxControl, TextBox.TextProperty, bindMatrixHueText);

                    MultiBinding mbMatrixHueItemEnable = new MultiBinding();
                    Collection<BindingBase> cbindMatrixHueItemEnable = mbMatrixHueItemEnable.Bindings;
                    AddBindingCollection(cbindMatrixHueItemEnable, m_matrixHuePropName[phase]);
                    mbMatrixHueItemEnable.Converter = new EnableMultiValueConverter();
                    mbMatrixHueItemEnable.Mode = BindingMode.OneWay;
                    BindingOperations.SetBinding(this.Hue, MsuAnalogItemControl.EnableProperty, mbMatrixHueItemEnable);
                }

                // Saturation gets the same range check and binding pattern, using the saturation
                // name at the same index.
                if ((0 <= phase) && (phase < m_matrixSaturationPropName.Count()))
                {
                    Binding bindMatrixSaturationText = new Binding(m_matrixSaturationPropName[phase]);
                    bindMatrixSaturationText.Source = m_cna.CnaValueArray[m_cameraNo];
                    bindMatrixSaturationText.Mode = BindingMode.OneWay;
                    bindMatrixSaturationText.Converter = new ShortToNormalPaintDataConverter();
                    BindingOperations.SetBinding(this.Saturation.TextBoxControl, TextBox.TextProperty, bindMatrixSaturationText);

                    MultiBinding mbMatrixSaturationItemEnable = new MultiBinding();
                    Collection<BindingBase> cbindMatrixSaturationItemEnable = mbMatrixSaturationItemEnable.Bindings;
                    AddBindingCollection(cbindMatrixSaturationItemEnable, m_matrixSaturationPropName[phase]);
                    mbMatrixSaturationItemEnable.Converter = new EnableMultiValueConverter();
                    mbMatrixSaturationItemEnable.Mode = BindingMode.OneWay;
                    BindingOperations.SetBinding(this.Saturation, MsuAnalogItemControl.EnableProperty, mbMatrixSaturationItemEnable);
                }
            }
        }

        private void buttonPresetMatrix_Click(object sender, RoutedEventArgs e)
        {
			// App.ButtonTrigger chooses whether buttons act on Click or on the preview left
			// mouse-down. Each action is wired to both events and only one of the pair calls
			// through, so a single press never sends twice.
			if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Click)
			{
                this.SendPresetMatrix();
			}
        }

        private void buttonPresetMatrix_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
			// This is the mouse-down half of the pair; the same check recurs in every button
			// handler below.
			if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Down)
			{
                this.SendPresetMatrix();
			}
        }

        private void SendPresetMatrix()
        {
            // With AllOn, the command is absolute: the inverse of the selected camera's current
            // Preset Matrix state, so every camera ends in the same state. Nothing is sent when no
            // camera is selected or its value is not valid yet.
            if (this.m_cna.AllOn)
            {
                if ((this.m_cameraNo >= 0) && (this.m_cna.CnaValueArray[this.m_cameraNo].MatrixPresetMatrixOn.m_valid))
                {
                    this.m_cna.SendMatrixPresetMatrixOnCom(true, Telririx.Common.CnaClassLibrary.CommandModifier.CM_ABS, !this.m_cna.CnaValueArray[this.m_cameraNo].MatrixPresetMatrixOn.m_value, false);
                }
            }
            else
            {
                // Without AllOn, the cached state is not consulted: a relative command with the
                // value false is sent, with no camera or validity check.
                this.m_cna.SendMatrixPresetMatrixOnCom(false, Telririx.Common.CnaClassLibrary.CommandModifier.CM_REL, false, false);
            }
		}

        private void PresetMatrix_ChangeRel(Int16 value)
        {
            // Only the direction counts. Any positive step sends the constant 0x80 and zero or a
            // negative step sends 0x40, both as absolute values, so steps of +5 and +1 send the
            // same command.
            if (value > 0)
            {
                this.m_cna.SendMatrixPresetMatrixCom(this.m_cna.AllOn, Telririx.Common.CnaClassLibrary.CommandModifier.CM_ABS, (byte)CommandBitMask.INC_COM_DATA, null, false);
            }
            else
            {
                this.m_cna.SendMatrixPresetMatrixCom(this.m_cna.AllOn, Telririx.Common.CnaClassLibrary.CommandModifier.CM_ABS, (byte)CommandBitMask.DEC_COM_DATA, null, false);
            }
        }

        private void buttonUserMatrix_Click(object sender, RoutedEventArgs e)
        {
			if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Click)
			{
                this.SendUserMatrix();
			}
        }

        private void buttonUserMatrix_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
			if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Down)
			{
                this.SendUserMatrix();
			}
        }

        /// <summary>
        /// Same toggle rules as SendPresetMatrix, reading MatrixUserMatrixOn.
        /// </summary>
        private void SendUserMatrix()
        {
            if (this.m_cna.AllOn)
            {
                if ((this.m_cameraNo >= 0) && (this.m_cna.CnaValueArray[this.m_cameraNo].MatrixUserMatrixOn.m_valid))
                {
                    this.m_cna.SendMatrixUserMatrixOnCom(true, Telririx.Common.CnaClassLibrary.CommandModifier.CM_ABS, !this.m_cna.CnaValueArray[this.m_cameraNo].MatrixUserMatrixOn.m_value, false);
                }
            }
            else
            {
                this.m_cna.SendMatrixUserMatrixOnCom(false, Telririx.Common.CnaClassLibrary.CommandModifier.CM_REL, false, false);
            }
        }

        private void buttonMultiMatrix_Click(object sender, RoutedEventArgs e)
        {
			if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Click)
			{
                this.SendMultiMatrix();
			}
        }

        private void buttonMultiMatrix_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
			if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Down)
			{
                this.SendMultiMatrix();
			}
        }

        /// <summary>
        /// Same toggle rules as SendPresetMatrix, reading MatrixMltMatrixOn.
        /// </summary>
        private void SendMultiMatrix()
        {
            if (this.m_cna.AllOn)
            {
                if ((this.m_cameraNo >= 0) && (this.m_cna.CnaValueArray[this.m_cameraNo].MatrixMltMatrixOn.m_valid))
                {
                    this.m_cna.SendMatrixMultiMatrixOnCom(true, Telririx.Common.CnaClassLibrary.CommandModifier.CM_ABS, !this.m_cna.CnaValueArray[this.m_cameraNo].MatrixMltMatrixOn.m_value, false);
                }
            }
            else
            {
                this.m_cna.SendMatrixMultiMatrixOnCom(false, Telririx.Common.CnaClassLibrary.CommandModifier.CM_REL, false, false);
            }
        }

        private void buttonMatrixGate_Click(object sender, RoutedEventArgs e)
        {
			if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Click)
			{
                this.SendMatrixGate();
			}
        }

        private void buttonMatrixGate_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
			if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Down)
			{
                this.SendMatrixGate();
			}
        }

        private void SendMatrixGate()
        {
            // Nothing is sent without a selected camera, even with AllOn, because the choice
            // between on and off reads that camera's gate flags.
            if (this.m_cameraNo >= 0)
            {
                // The gate is turned on when either flag is valid and off. For example, a valid
                // skin gate that is off, together with a matrix gate that is on, still sends on.
                // Off is sent only when neither flag is a valid off, meaning both are on or
                // unknown.
                if (((this.m_cna.CnaValueArray[this.m_cameraNo].CcuSkinGateOn.m_valid == true) &&
		             (this.m_cna.CnaValueArray[this.m_cameraNo].CcuSkinGateOn.m_value == false)) ||
		            ((this.m_cna.CnaValueArray[this.m_cameraNo].MatrixGateOn.m_valid == true) &&
		             (this.m_cna.CnaValueArray[this.m_cameraNo].MatrixGateOn.m_value == false)))
                {
                    // The on command carries the current panel phase, so the gate starts at the
                    // phase being edited.
                    this.m_cna.SendMatrixGateOnCom(this.m_cna.AllOn, this.m_cna.MatrixPhase, true, false);
                }
                else
                {
                    // The off command sends phase 0 and ignores the current phase.
                    this.m_cna.SendMatrixGateOnCom(this.m_cna.AllOn, 0, false, false);
                }
            }
        }

        private void buttonAllClear_Click(object sender, RoutedEventArgs e)
        {
			if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Click)
			{
                this.SendAllClear();
			}
        }

        private void buttonAllClear_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
			if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Down)
			{
                this.SendAllClear();
			}
        }

        private void SendAllClear()
        {
            // Caption and message both come from application resources. Only OK sends; Cancel or
            // closing the box sends nothing.
            string caption = (string)Application.Current.FindResource("InquireCaption");
            if (MessageBoxBlackWindow.Show((string)Application.Current.FindResource("MatrixAllClearInquireMessage"), caption, MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                // All Clear carries AllOn like every other send, so with AllOn set it applies to
                // every camera.
                this.m_cna.SendMatrixAllClearCom(m_cna.AllOn, false);
            }
        }

        private void RG_ChangeRel(Int16 value)
        {
            // Each user-matrix item has three senders: a relative step, an absolute value, and a
            // clear that sends 0 with CM_CLEAR. GB, BR, GR, BG and RB below repeat this with their
            // own send call.
            this.m_cna.SendMatrixRGCom(m_cna.AllOn, Telririx.Common.CnaClassLibrary.CommandModifier.CM_REL, value, null, false);
        }
        private void RG_ChangeAbs(Int16 value)
        {
            this.m_cna.SendMatrixRGCom(m_cna.AllOn, Telririx.Common.CnaClassLibrary.CommandModifier.CM_ABS, value, null, false);
        }
        private void RG_Clear()
        {
			this.m_cna.SendMatrixRGCom(m_cna.AllOn, Telririx.Common.CnaClassLibrary.CommandModifier.CM_CLEAR, 0, null, false);
        }
        private void GB_ChangeRel(Int16 value)
        {
            this.m_cna.SendMatrixGBCom(m_cna.AllOn, Telririx.Common.CnaClassLibrary.CommandModifier.CM_REL, value, null, false);
        }
        private void GB_ChangeAbs(Int16 value)
        {
            this.m_cna.SendMatrixGBCom(m_cna.AllOn, Telririx.Common.CnaClassLibrary.CommandModifier.CM_ABS, value, null, false);
        }
        private void GB_Clear()
        {
			this.m_cna.SendMatrixGBCom(m_cna.AllOn, Telririx.Common.CnaClassLibrary.CommandModifier.CM_CLEAR, 0, null, false);
        }
        private void BR_ChangeRel(Int16 value)
        {
            this.m_cna.SendMatrixBRCom(m_cna.AllOn, Telririx.Common.CnaClassLibrary.CommandModifier.CM_REL, value, null, false);
        }
        private void BR_ChangeAbs(Int16 value)
        {
            this.m_cna.SendMatrixBRCom(m_cna.AllOn, Telririx.Common.CnaClassLibrary.CommandModifier.CM_ABS, value, null, false);
        }
        private void BR_Clear()
        {
			this.m_cna.SendMatrixBRCom(m_cna.AllOn, Telririx.Common.CnaClassLibrary.CommandModifier.CM_CLEAR, 0, null, false);
        }
        private void GR_ChangeRel(Int16 value)
        {
            this.m_cna.SendMatrixGRCom(m_cna.AllOn, Telririx.Common.CnaClassLibrary.CommandModifier.CM_REL, value, null, false);
        }
        private void GR_ChangeAbs(Int16 value)
        {
            this.m_cna.SendMatrixGRCom(m_cna.AllOn, Telririx.Common.CnaClassLibrary.CommandModifier.CM_ABS, value, null, false);
        }
        private void GR_Clear()
        {
			this.m_cna.SendMatrixGRCom(m_cna.AllOn, Telririx.Common.CnaClassLibrary.CommandModifier.CM_CLEAR, 0, null, false);
        }
        private void BG_ChangeRel(Int16 value)
        {
            this.m_cna.SendMatrixBGCom(m_cna.AllOn, Telririx.Common.CnaClassLibrary.CommandModifier.CM_REL, value, null, false);
        }
        private void BG_ChangeAbs(Int16 value)
        {
            this.m_cna.SendMatrixBGCom(m_cna.AllOn, Telririx.Common.CnaClassLibrary.CommandModifier.CM_ABS, value, null, false);
        }
        private void BG_Clear()
        {
			this.m_cna.SendMatrixBGCom(m_cna.AllOn, Telririx.Common.CnaClassLibrary.CommandModifier.CM_CLEAR, 0, null, false);
        }
        private void RB_ChangeRel(Int16 value)
        {
            this.m_cna.SendMatrixRBCom(m_cna.AllOn, Telririx.Common.CnaClassLibrary.CommandModifier.CM_REL, value, null, false);
        }
        private void RB_ChangeAbs(Int16 value)
        {
            this.m_cna.SendMatrixRBCom(m_cna.AllOn, Telririx.Common.CnaClassLibrary.CommandModifier.CM_ABS, value, null, false);
        }
        private void RB_Clear()
        {
			this.m_cna.SendMatrixRBCom(m_cna.AllOn, Telririx.Common.CnaClassLibrary.CommandModifier.CM_CLEAR, 0, null, false);
        }
        private void Phase_ChangeRel(Int16 value)
        {
            // Steps follow the order of ByteToMatrixMultiPhaseConverter.m_steps rather than adding
            // to the byte, so the sequence matches what the Phase box can display.
            if (this.m_cameraNo >= 0)
            {
                // A zero step sends nothing.
                if (value != 0)
                {
                    byte valueByte = this.m_cna.MatrixPhase;
                    // -1 marks the current phase as not found; if m_cna.MatrixPhase is not one of
                    // the steps, no command is sent.
                    int index = -1;
                    for (int i = 0; i < ByteToMatrixMultiPhaseConverter.m_steps.Count(); i++)
                    {
                        if (valueByte == ByteToMatrixMultiPhaseConverter.m_steps[i].m_value)
                        {
                            index = i;
                            break;
                        }
                    }
                    if (index >= 0)
                    {
                        // Only the sign counts: the phase moves one entry forward or back, with
                        // wrap-around. For example, a positive step from the last entry goes to
                        // index 0, and a negative step from index 0 goes to the last entry.
                        if (value > 0)
                        {
                            index++;
                            if (index >= ByteToMatrixMultiPhaseConverter.m_steps.Count())
                            {
                                index = 0;
                            }
                        }
                        else
                        {
                            index--;
                            if (index < 0)
                            {
                                index = ByteToMatrixMultiPhaseConverter.m_steps.Count() - 1;
                            }
                        }
                        valueByte = ByteToMatrixMultiPhaseConverter.m_steps[index].m_value;

                        // The new phase is always sent as an absolute value, so the panel decides
                        // the next phase itself.
                        this.m_cna.SendMatrixPhaseCom(m_cna.AllOn, Telririx.Common.CnaClassLibrary.CommandModifier.CM_ABS, valueByte, false);

                        // The gate phase follows the new phase only when both gates are valid and
                        // on, and the camera's panel is active or in parallel; otherwise only the
                        // phase changes.
                        if ((this.m_cna.CnaValueArray[this.m_cameraNo].CcuSkinGateOn.m_valid == true) &&
                            (this.m_cna.CnaValueArray[this.m_cameraNo].CcuSkinGateOn.m_value == true) &&
                            (this.m_cna.CnaValueArray[this.m_cameraNo].MatrixGateOn.m_valid == true) &&
                            (this.m_cna.CnaValueArray[this.m_cameraNo].MatrixGateOn.m_value == true))
                        {
                            if ((this.m_cna.CnaValueArray[this.m_cameraNo].PanelActive == true) ||
                                (this.m_cna.CnaValueArray[this.m_cameraNo].Parallel == true))
                            {
                                this.m_cna.SendMatrixGatePhaseCom(m_cna.AllOn, Telririx.Common.CnaClassLibrary.CommandModifier.CM_ABS, valueByte, null, false);
                            }
                        }
                    }
                }
            }
        }
        private void Hue_ChangeRel(Int16 value)
        {
            // Hue and saturation commands carry the panel-wide phase, the same one the Hue and
            // Saturation boxes are bound to, so an edit reaches the phase shown on screen.
            this.m_cna.SendMatrixHueCom(m_cna.AllOn, Telririx.Common.CnaClassLibrary.CommandModifier.CM_REL, this.m_cna.MatrixPhase, value, null, false);
        }
        private void Hue_ChangeAbs(Int16 value)
        {
            this.m_cna.SendMatrixHueCom(m_cna.AllOn, Telririx.Common.CnaClassLibrary.CommandModifier.CM_ABS, this.m_cna.MatrixPhase, value, null, false);
        }
        private void Hue_Clear()
        {
			// The clear sends 0 with CM_CLEAR for the current phase only; other phases keep their
			// hue.
			this.m_cna.SendMatrixHueCom(m_cna.AllOn, Telririx.Common.CnaClassLibrary.CommandModifier.CM_CLEAR, this.m_cna.MatrixPhase, 0, null, false);
        }
        private void Saturation_ChangeRel(Int16 value)
        {
            this.m_cna.SendMatrixSaturationCom(m_cna.AllOn, Telririx.Common.CnaClassLibrary.CommandModifier.CM_REL, this.m_cna.MatrixPhase, value, null, false);
        }
        private void Saturation_ChangeAbs(Int16 value)
        {
            this.m_cna.SendMatrixSaturationCom(m_cna.AllOn, Telririx.Common.CnaClassLibrary.CommandModifier.CM_ABS, this.m_cna.MatrixPhase, value, null, false);
        }
        private void Saturation_Clear()
        {
			// As with hue, the clear touches only the saturation of the current phase.
			this.m_cna.SendMatrixSaturationCom(m_cna.AllOn, Telririx.Common.CnaClassLibrary.CommandModifier.CM_CLEAR, this.m_cna.MatrixPhase, 0, null, false);
        }

        /// <summary>
        /// Asks once, then clears the six user-matrix items in the order RG, GB, BR, GR, BG, RB.
        /// Cancel sends nothing.
        /// </summary>
        private void UserMatrixClearPanel()
		{
			string caption = (string)Application.Current.FindResource("AllClearCaption");
			if (MessageBoxBlackWindow.Show((string)Application.Current.FindResource("AnalogClearPanelInquireMessage"), caption, MessageBoxButton.OKCancel) == MessageBoxResult.OK)
			{
				this.RG_Clear();
				// Each clear is separated from the next by an 18 ms Sleep on the calling thread;
				// five pauses make about 90 ms for the whole sequence.
				System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
				this.GB_Clear();
				System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
				this.BR_Clear();
				System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
				this.GR_Clear();
				System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
				this.BG_Clear();
				System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
				this.RB_Clear();
			}
		}

		/// <summary>
		/// Same confirmation texts as the user-matrix clear, but only Hue and Saturation of the
		/// current phase are cleared, with one 18 ms pause between them.
		/// </summary>
		private void MultiMatrixClearPanel()
		{
			string caption = (string)Application.Current.FindResource("AllClearCaption");
			if (MessageBoxBlackWindow.Show((string)Application.Current.FindResource("AnalogClearPanelInquireMessage"), caption, MessageBoxButton.OKCancel) == MessageBoxResult.OK)
			{
                this.Hue_Clear();
				System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
				this.Saturation_Clear();
			}
		}

        private void PhaseGraphic_PreviewMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // A left press takes focus and mouse capture only while Phase is enabled, so MouseMove
            // keeps receiving positions after the pointer leaves the dial.
            if ((this.Phase.Enable) && (e.LeftButton == MouseButtonState.Pressed))
            {
			    this.PhaseGraphic.Focus();
                this.PhaseGraphic.CaptureMouse();
                // Marked handled so the press goes no further once the dial has captured the
                // mouse.
                e.Handled = true;
            }
            else
            {
                // Otherwise the event is passed to the panel's own OnPreviewMouseDown, and no
                // capture is taken.
                base.OnPreviewMouseDown(e);
            }
        }

        private void PhaseGraphic_PreviewMouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Releasing the capture ends the drag; MouseMove checks IsMouseCaptured, so later
            // moves send nothing.
            if (this.PhaseGraphic.IsMouseCaptured)
            {
                this.PhaseGraphic.ReleaseMouseCapture();
                e.Handled = true;
            }
            else
            {
                base.OnPreviewMouseUp(e);
            }
        }

        private void PhaseGraphic_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // A drag sends only when a camera is selected, Phase is enabled and the dial holds the
            // capture.
            if ((this.m_cameraNo >= 0) &&
                (this.Phase.Enable) &&
                (this.PhaseGraphic.IsMouseCaptured))
            {
                Point point = e.GetPosition(this.PhaseGraphic);
                // Positions are measured from (25, 25) in the dial's own coordinates, which serves
                // as the dial centre.
                byte phase = this.PtToPhase(point, new Point(25d, 25d));

                // Compared with the current phase, so moving within one sector sends nothing; a
                // command goes out only when the pointer crosses into another sector.
                if (phase != this.m_cna.MatrixPhase)
                {
                    this.m_cna.SendMatrixPhaseCom(m_cna.AllOn, Telririx.Common.CnaClassLibrary.CommandModifier.CM_ABS, phase, false);

                    // Same gate-phase rule as in Phase_ChangeRel: both gates valid and on, and the
                    // panel active or in parallel.
                    if ((this.m_cna.CnaValueArray[this.m_cameraNo].CcuSkinGateOn.m_valid == true) &&
                        (this.m_cna.CnaValueArray[this.m_cameraNo].CcuSkinGateOn.m_value == true) &&
                        (this.m_cna.CnaValueArray[this.m_cameraNo].MatrixGateOn.m_valid == true) &&
                        (this.m_cna.CnaValueArray[this.m_cameraNo].MatrixGateOn.m_value == true))
                    {
                        if ((this.m_cna.CnaValueArray[this.m_cameraNo].PanelActive == true) ||
                            (this.m_cna.CnaValueArray[this.m_cameraNo].Parallel == true))
                        {
                            this.m_cna.SendMatrixGatePhaseCom(m_cna.AllOn, Telririx.Common.CnaClassLibrary.CommandModifier.CM_ABS, phase, null, false);
                        }
                    }
                }

                // Captured moves are marked handled; any other move goes to the panel's own
                // OnMouseMove.
                e.Handled = true;
            }
            else
            {
                base.OnMouseMove(e);
            }
        }

        private byte PtToPhase(Point pt, Point center)
        {
            // Angle of the pointer around the centre. WPF's Y axis points down, so points above
            // the centre give negative Atan2 results.
            double radian = Math.Atan2(pt.Y - center.Y, pt.X - center.X);

            // Negative and non-negative angles are mapped by separate formulas onto one scale of
            // degrees read by the sector table. Pointer above at (25, 0): Atan2 is -π/2, giving
            // 90, which is phase 4. Pointer right at (50, 25): Atan2 is 0, giving 180 + 180 = 360,
            // which is phase 0. Pointer below at (25, 50): 180 + (π - π/2) × 180/π = 270, which is
            // phase 12. The exact centre also gives 360, which is phase 0.
            double digital = 0;
            if (radian < 0.0)
            {
                digital = Math.Abs(radian) * (180.0/Math.PI);
            }
            else
            {
                digital = 180.0 + ((Math.PI - radian) * (180.0/Math.PI));
            }

            byte phase = 0;
            // Sixteen sectors, each 22.5 wide and centred on a multiple of 22.5: from 11.25 up to
            // 33.75 is phase 1, and so on up to phase 15. Each lower bound is inclusive and each
            // upper bound exclusive.
            if ((11.25 <= digital) && (digital < 33.75)) {
                phase = 1;
            }
            else if ((33.75 <= digital) && (digital < 56.25)) {
                phase = 2;
            }
            else if ((56.25 <= digital) && (digital < 78.75)) {
                phase = 3;
            }
            else if ((78.75 <= digital) && (digital < 101.25)) {
                phase = 4;
            }
            else if ((101.25 <= digital) && (digital < 123.75)) {
                phase = 5;
            }
            else if ((123.75 <= digital) && (digital < 146.25)) {
                phase = 6;
            }
            else if ((146.25 <= digital) && (digital < 168.75)) {
                phase = 7;
            }
            else if ((168.75 <= digital) && (digital < 191.25)) {
                phase = 8;
            }
            else if ((191.25 <= digital) && (digital < 213.75)) {
                phase = 9;
            }
            else if ((213.75 <= digital) && (digital < 236.25)) {
                phase = 10;
            }
            else if ((236.25 <= digital) && (digital < 258.75)) {
                phase = 11;
            }
            else if ((258.75 <= digital) && (digital < 281.25)) {
                phase = 12;
            }
            else if ((281.25 <= digital) && (digital < 303.75)) {
                phase = 13;
            }
            else if ((303.75 <= digital) && (digital < 326.25)) {
                phase = 14;
            }
            else if ((326.25 <= digital) && (digital < 348.75)) {
                phase = 15;
            }
            else {
                // Anything below 11.25, or at 348.75 and above, becomes phase 0, so phase 0 wraps
                // across the start of the scale.
                phase = 0;
            }

            // The result is always between 0 and 15, which matches the index range of the hue and
            // saturation name arrays.
            return phase;
        }

        private void buttonAdaptiveMatrix_Click(object sender, RoutedEventArgs e)
        {
			if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Click)
			{
                this.SendAdaptiveMatrix();
			}
        }

        private void buttonAdaptiveMatrix_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
			if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Down)
			{
                this.SendAdaptiveMatrix();
			}
        }

        private void SendAdaptiveMatrix()
        {
            // Same toggle rules as SendPresetMatrix, reading MatrixAdaptiveMatrixOn.
            if (this.m_cna.AllOn)
            {
                if ((this.m_cameraNo >= 0) && (this.m_cna.CnaValueArray[this.m_cameraNo].MatrixAdaptiveMatrixOn.m_valid))
                {
                    this.m_cna.SendMatrixAdaptiveMatrixOnCom(true, Telririx.Common.CnaClassLibrary.CommandModifier.CM_ABS, !this.m_cna.CnaValueArray[this.m_cameraNo].MatrixAdaptiveMatrixOn.m_value, false);
                }
            }
            else
            {
                this.m_cna.SendMatrixAdaptiveMatrixOnCom(false, Telririx.Common.CnaClassLibrary.CommandModifier.CM_REL, false, false);
            }
        }
    }
}
