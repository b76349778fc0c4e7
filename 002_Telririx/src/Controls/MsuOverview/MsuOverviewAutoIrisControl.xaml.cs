/*
 * Shows the auto-iris state of one camera in five elements (AutoIris, Level, Apl, Gain, Pattern),
 * reading it from the Cnalib value array entry for CameraNo, and colours each element against the
 * reference values held by the owning overview panel. Callers set CameraNo and then call
 * Initialize with the Cnalib and the panel; Initialize binds each element's foreground to a
 * converter that compares its content with the panel's matching BasisValue property, and
 * SetBindingToData binds the element contents to the camera data. Each element's content is
 * mirrored into a string dependency property whose change callback runs SetBasisValue, which
 * copies the values into the panel only while this control's camera equals the panel's
 * BasisCameraNo. The Pattern colour arrives through the Pattern brush property and is applied by
 * SetPatternColor, and a left-button release is forwarded to the registered click callback.
 * Uninitialize clears the bindings and the state so the control can be initialised again.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using Telririx.Common.OverviewIF;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// MsuOverviewAutoIrisControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuOverviewAutoIrisControl : UserControl, IOverviewCtrl
    {
        // Member Variable

        /// <summary>Cnaクラスインスタンス</summary>
        private Cnalib m_cna = null;

        /// <summary>オーバービューパネルインスタンス</summary>
        private IOverviewPanel m_panel = null;

        /// <summary>カメラNo値</summary>
        private int m_cameraNo = -1;

        /// <summary>下地カメラNo値</summary>
        private int m_basisCameraNo = -1;


        /// <summary>Click通知デリゲート</summary>
        private event ClickDelegate m_clicked;

        // Public Property

        /// <summary>パネルID</summary>
        public OverviewId PanelId
        {
            // Fixed identifier that the panel uses to tell this control type apart; it does not
            // depend on any instance state.
            get { return OverviewId.PI_OVERVIEW_AUTO_IRIS; }
        }

        /// <summary>カメラNo値</summary>
        public int CameraNo
        {
            // Index into Cnalib.CnaValueArray that selects which camera this control shows; -1
            // means no camera, and SetBindingToData then binds nothing.
            get { return this.m_cameraNo; }
            // Only stores the value and rebuilds no bindings, so it must be set before Initialize,
            // which captures it as the converter parameter and uses it as the data source index.
            set { this.m_cameraNo = value; }
        }

        /// <summary>下地カメラNo値</summary>
        public int BasisCameraNo
        {
            // Returns the cached copy that OnBasisCameraNoChanged keeps in step with
            // BasisCameraNoProperty, not a fresh GetValue read; it stays -1 until the panel
            // binding delivers a value.
            get { return this.m_basisCameraNo; }
        }

        // Dependency Property

        /// <summary>
        /// 下地カメラNoの値
        /// </summary>
        public static readonly DependencyProperty BasisCameraNoProperty =
            DependencyProperty.Register("BasisCameraNo",
                                        typeof(int),
                                        typeof(MsuOverviewAutoIrisControl),
                                        new PropertyMetadata(-1,
                                                             new PropertyChangedCallback(OnBasisCameraNoChanged)));

        /// <summary>
        /// AutoIris項目表示値
        /// </summary>
        public static readonly DependencyProperty AutoIrisValueProperty =
            DependencyProperty.Register("AutoIrisValue",
                                        typeof(string),
                                        typeof(MsuOverviewAutoIrisControl),
                                        new PropertyMetadata(string.Empty,
                                                             new PropertyChangedCallback((obj, args) => {
                                                                    ((MsuOverviewAutoIrisControl)obj).SetBasisValue(args.Property.GlobalIndex);
                                                             })));

        /// <summary>
        /// AutoIris Level項目表示値
        /// </summary>
        public static readonly DependencyProperty LevelValueProperty =
            DependencyProperty.Register("LevelValue",
                                        typeof(string),
                                        typeof(MsuOverviewAutoIrisControl),
                                        new PropertyMetadata(string.Empty,
                                                             new PropertyChangedCallback((obj, args) => {
                                                                 ((MsuOverviewAutoIrisControl)obj).SetBasisValue(args.Property.GlobalIndex);
                                                             })));

        /// <summary>
        /// AutoIris APL項目表示値
        /// </summary>
        public static readonly DependencyProperty AplValueProperty =
            DependencyProperty.Register("AplValue",
                                        typeof(string),
                                        typeof(MsuOverviewAutoIrisControl),
                                        new PropertyMetadata(string.Empty,
                                                             new PropertyChangedCallback((obj, args) => {
                                                                 ((MsuOverviewAutoIrisControl)obj).SetBasisValue(args.Property.GlobalIndex);
                                                             })));

        /// <summary>
        /// AutoIris Gain項目表示値
        /// </summary>
        public static readonly DependencyProperty GainValueProperty =
            DependencyProperty.Register("GainValue",
                                        typeof(string),
                                        typeof(MsuOverviewAutoIrisControl),
                                        new PropertyMetadata(string.Empty,
                                                             new PropertyChangedCallback((obj, args) => {
                                                                 ((MsuOverviewAutoIrisControl)obj).SetBasisValue(args.Property.GlobalIndex);
                                                             })));

        /// <summary>
        /// AutoIris Pattern項目表示値
        /// </summary>
        public static readonly DependencyProperty PatternValueProperty =
            DependencyProperty.Register("PatternValue",
                                        typeof(string),
                                        typeof(MsuOverviewAutoIrisControl),
                                        new PropertyMetadata(string.Empty,
                                                             new PropertyChangedCallback((obj, args) => {
                                                                    ((MsuOverviewAutoIrisControl)obj).SetBasisValue(args.Property.GlobalIndex);
                                                             })));

        /// <summary>
        /// AutoIris Pattern項目表示カラー
        /// </summary>
        public static readonly DependencyProperty PatternProperty =
            DependencyProperty.Register("Pattern",
                                        typeof(Brush),
                                        typeof(MsuOverviewAutoIrisControl),
                                        new PropertyMetadata(new PropertyChangedCallback(OnPatternChanged)));

        // Public Function

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MsuOverviewAutoIrisControl()
        {
            // Builds the XAML-defined elements that Initialize later binds to; no data binding
            // exists until Initialize runs.
            InitializeComponent();
        }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="cna">Cnaクラスインスタンスオブジェクト参照</param>
        /// <param name="panel">オーバービューパネルインスタンスオブジェクト参照</param>
        public void Initialize(Cnalib cna, IOverviewPanel panel)
        {
            // Makes repeated calls do nothing, so bindings are never created twice; Uninitialize
            // clears the flag to allow a fresh Initialize.
            if (this.IsInitializedControl == false)
            {
                // Both references must be stored before any binding below is created, because the
                // binding callbacks read m_panel and m_cna.
                this.m_cna = cna;
                this.m_panel = panel;

                #region 下地カメラNo値Bind
                //------------------------
                // 下地カメラNo値Bind
                //------------------------
                Binding bindBasisCameraNo = new Binding("BasisCameraNo");
                // The panel is the source for its own BasisCameraNo, so each change of the
                // reference camera on the panel reaches OnBasisCameraNoChanged on this control.
                bindBasisCameraNo.Source = this.m_panel;
                bindBasisCameraNo.Mode = BindingMode.OneWay;
                // Attaching this binding can raise OnBasisCameraNoChanged at once; SetBasisValue
                // then runs against whatever the labels hold at that moment, because their
                // contents are only bound at the end of Initialize.
                BindingOperations.SetBinding(this,
                                             BasisCameraNoProperty,
                                             bindBasisCameraNo);
                #endregion

                #region AutoIris
                //------------------------
                // AutoIris
                //------------------------
                {
                    // Foreground of the AutoIris element is worked out from three inputs in this
                    // order: its own displayed content, the panel's reference value for the same
                    // item and the panel's reference camera number. The converter therefore gets
                    // all three whenever any one of them changes.
                    MultiBinding mbind = new MultiBinding();
                    mbind.Bindings.Add(new Binding("Content")
                    {
                        Source = this.AutoIris,
                        Mode = BindingMode.OneWay,
                    });
                    // Reference value that the displayed content is compared with.
                    mbind.Bindings.Add(new Binding("BasisValueAutoIris")
                    {
                        Source = this.m_panel,
                        Mode = BindingMode.OneWay
                    });
                    // Included so the colour is recomputed when the reference camera changes, even
                    // if neither value text changes.
                    mbind.Bindings.Add(new Binding("BasisCameraNo")
                    {
                        Source = this.m_panel,
                        Mode = BindingMode.OneWay
                    });
                    //
                    mbind.ConverterParameter = this.CameraNo;
                    // CameraNo was passed as ConverterParameter just above, so the converter can
                    // also tell whether this control is itself the reference camera.
                    mbind.Converter = new OverviewContentForegroundConverter();
                    mbind.Mode = BindingMode.OneWay;
                    // The colour is bound straight onto the element, while the second binding
                    // below mirrors the element's Content into AutoIrisValue; that mirror exists
                    // only so a content change raises the callback that pushes the value to the
                    // panel.
                    BindingOperations.SetBinding(this.AutoIris,
                                                 Label.ForegroundProperty,
                                                 mbind);
                    //
                    BindingOperations.SetBinding(this,
                                                 AutoIrisValueProperty,
                                                 new Binding("Content")
                                                 {
                                                     Source = this.AutoIris,
                                                     Mode = System.Windows.Data.BindingMode.OneWay
                                                 });
                }
                #endregion

                #region Level
                //------------------------
                // Level
                //------------------------
                {
                    // Same three-input foreground scheme as AutoIris, compared against the panel's
                    // BasisValueLevel.
                    MultiBinding mbind = new MultiBinding();
                    mbind.Bindings.Add(new Binding("Content")
                    {
                        Source = this.Level,
                        Mode = BindingMode.OneWay
                    });
                    mbind.Bindings.Add(new Binding("BasisValueLevel")
                    {
                        Source = this.m_panel,
                        Mode = BindingMode.OneWay
                    });
                    mbind.Bindings.Add(new Binding("BasisCameraNo")
                    {
                        Source = this.m_panel,
                        Mode = BindingMode.OneWay
                    });
                    //
                    mbind.ConverterParameter = this.CameraNo;
                    // Same converter type as the other value items; each element gets its own
                    // instance.
                    mbind.Converter = new OverviewContentForegroundConverter();
                    mbind.Mode = BindingMode.OneWay;
                    // Level content is mirrored into LevelValue so a change of the displayed level
                    // is pushed to the panel through SetBasisValue.
                    BindingOperations.SetBinding(this.Level,
                                                 Label.ForegroundProperty,
                                                 mbind);
                    //
                    BindingOperations.SetBinding(this,
                                                 LevelValueProperty,
                                                 new Binding("Content")
                                                 {
                                                     Source = this.Level,
                                                     Mode = System.Windows.Data.BindingMode.OneWay
                                                 });
                }
                #endregion

                #region APL
                //------------------------
                // APL
                //------------------------
                {
                    // Same three-input foreground scheme as AutoIris, compared against the panel's
                    // BasisValueApl.
                    MultiBinding mbind = new MultiBinding();
                    mbind.Bindings.Add(new Binding("Content")
                    {
                        Source = this.Apl,
                        Mode = BindingMode.OneWay
                    });
                    mbind.Bindings.Add(new Binding("BasisValueApl")
                    {
                        Source = this.m_panel,
                        Mode = BindingMode.OneWay
                    });
                    mbind.Bindings.Add(new Binding("BasisCameraNo")
                    {
                        Source = this.m_panel,
                        Mode = BindingMode.OneWay
                    });
                    //
                    mbind.ConverterParameter = this.CameraNo;
                    mbind.Converter = new OverviewContentForegroundConverter();
                    mbind.Mode = BindingMode.OneWay;
                    // Apl content is mirrored into AplValue so a change is pushed to the panel
                    // through SetBasisValue.
                    BindingOperations.SetBinding(this.Apl,
                                                 Label.ForegroundProperty,
                                                 mbind);
                    //
                    BindingOperations.SetBinding(this,
                                                 AplValueProperty,
                                                 new Binding("Content")
                                                 {
                                                     Source = this.Apl,
                                                     Mode = System.Windows.Data.BindingMode.OneWay
                                                 });
                }
                #endregion

                #region GAIN
                //------------------------
                // GAIN
                //------------------------
                {
                    // Same three-input foreground scheme as AutoIris, compared against the panel's
                    // BasisValueGain.
                    MultiBinding mbind = new MultiBinding();
                    mbind.Bindings.Add(new Binding("Content")
                    {
                        Source = this.Gain,
                        Mode = BindingMode.OneWay
                    });
                    mbind.Bindings.Add(new Binding("BasisValueGain")
                    {
                        Source = this.m_panel,
                        Mode = BindingMode.OneWay
                    });
                    mbind.Bindings.Add(new Binding("BasisCameraNo")
                    {
                        Source = this.m_panel,
                        Mode = BindingMode.OneWay
                    });
                    //
                    mbind.ConverterParameter = this.CameraNo;
                    mbind.Converter = new OverviewContentForegroundConverter();
                    mbind.Mode = BindingMode.OneWay;
                    // Gain content is mirrored into GainValue so a change is pushed to the panel
                    // through SetBasisValue.
                    BindingOperations.SetBinding(this.Gain,
                                                 Label.ForegroundProperty,
                                                 mbind);
                    //
                    BindingOperations.SetBinding(this,
                                                 GainValueProperty,
                                                 new Binding("Content")
                                                 {
                                                     Source = this.Gain,
                                                     Mode = System.Windows.Data.BindingMode.OneWay
                                                 });
                }
                #endregion

                #region Pattnen
                //------------------------
                // Pattnen (前景色)
                //------------------------
                {
                    // Unlike the text items, the Pattern colour takes the raw
                    // AutoIrisWindowPattern value from the camera data as its first input, then
                    // the panel's reference pattern, the reference camera and the Pattern
                    // element's content, in that order.
                    MultiBinding mbind = new MultiBinding();
                    // CnaValueArray is indexed directly here with m_cameraNo, so a valid CameraNo
                    // (0 or more) is a precondition of Initialize; SetBindingToData instead checks
                    // the index before using it.
                    mbind.Bindings.Add(new Binding("AutoIrisWindowPattern")
                    {
                        Source = this.m_cna.CnaValueArray[this.m_cameraNo],
                        Mode = BindingMode.OneWay,
                    });
                    // The panel stores this reference as the hex text that SetBasisValue writes.
                    mbind.Bindings.Add(new Binding("BasisValuePattern")
                    {
                        Source = this.m_panel,
                        Mode = BindingMode.OneWay,
                    });
                    mbind.Bindings.Add(new Binding("BasisCameraNo")
                    {
                        Source = this.m_panel,
                        Mode = BindingMode.OneWay,
                    });
                    //--
                    mbind.Bindings.Add(new Binding("Content")
                    {
                        Source = this.Pattern,
                        Mode = BindingMode.OneWay,
                    });                   
                    //
                    mbind.ConverterParameter = this.CameraNo;
                    // A different converter from the text items, because the comparison starts
                    // from the raw pattern value and not from the displayed text.
                    mbind.Converter = new OverviewAutoIrisWindowPatternForegroundConverter();
                    mbind.Mode = BindingMode.OneWay;
                    // The result goes to this control's Pattern brush property, not to an
                    // element's Foreground, because OnPatternChanged has to decide whether to
                    // colour a border or text.
                    BindingOperations.SetBinding(this,
                                                 PatternProperty,
                                                 mbind);
                    //
                    BindingOperations.SetBinding(this,
                                                 PatternValueProperty,
                                                 new Binding("AutoIrisWindowPattern")
                                                 {
                                                     Source = this.m_cna.CnaValueArray[this.m_cameraNo],
                                                     Mode = BindingMode.OneWay,
                                                     Converter = new CnaByteValueToHexStringConverter()
                                                 });
                }
                #endregion

                // 値表示ラベルへのバインド
                SetBindingToData();

                // Set only after every binding is in place, so a partly built control is not
                // treated as initialised.
                this.IsInitializedControl = true;
            }
            // Finishes without action when the control was already initialised.
            return;
        }

        /// <summary>
        /// 初期化解除
        /// </summary>
        public void Uninitialize()
        {
            // Without the flag there are no bindings to remove, and the method does nothing.
            if (this.IsInitializedControl == true)
            {
                // Dropped first so no click is forwarded while the control is being torn down.
                this.m_clicked = null;

                // The panel reference is nulled before any binding is cleared; clearing a value
                // binding returns the property to its empty default and raises SetBasisValue,
                // which then stops at its m_panel check and writes nothing to the panel.
                this.m_cna = null;
                this.m_panel = null;
                // Resetting the camera to -1 makes the SetBindingToData call at the end only
                // remove the content bindings and skip rebuilding them.
                this.m_cameraNo = -1;
                // Set to the dependency property default, so clearing the BasisCameraNo binding
                // that follows finds no change against the cache.
                this.m_basisCameraNo = -1;

                // 下地カメラNoのDataBind解除
                if (BindingOperations.IsDataBound(this, BasisCameraNoProperty) == true)
                {
                    // From here the control no longer follows the panel's reference camera.
                    BindingOperations.ClearBinding(this, BasisCameraNoProperty);
                }

                //---------------------
                // AutoIris
                //---------------------
                if (BindingOperations.IsDataBound(this.AutoIris, Label.ForegroundProperty) == true)
                {
                    // Removes the colour MultiBinding built in Initialize; each clear is guarded
                    // by IsDataBound, so a binding that was never made is skipped.
                    BindingOperations.ClearBinding(this.AutoIris, Label.ForegroundProperty);
                }

                if (BindingOperations.IsDataBound(this, AutoIrisValueProperty) == true)
                {
                    // Stops mirroring AutoIris content into AutoIrisValue.
                    BindingOperations.ClearBinding(this, AutoIrisValueProperty);
                }

                //---------------------
                // Level
                //---------------------
                if (BindingOperations.IsDataBound(this.Level, Label.ForegroundProperty) == true)
                {
                    // Removes the Level colour binding.
                    BindingOperations.ClearBinding(this.Level, Label.ForegroundProperty);
                }

                if (BindingOperations.IsDataBound(this, LevelValueProperty) == true)
                {
                    // Stops mirroring Level content into LevelValue.
                    BindingOperations.ClearBinding(this, LevelValueProperty);
                }

                //---------------------
                // APL
                //---------------------
                if (BindingOperations.IsDataBound(this.Apl, Label.ForegroundProperty) == true)
                {
                    // Removes the Apl colour binding.
                    BindingOperations.ClearBinding(this.Apl, Label.ForegroundProperty);
                }

                if (BindingOperations.IsDataBound(this, AplValueProperty) == true)
                {
                    // Stops mirroring Apl content into AplValue.
                    BindingOperations.ClearBinding(this, AplValueProperty);
                }

                //---------------------
                // GAIN
                //---------------------
                if (BindingOperations.IsDataBound(this.Gain, Label.ForegroundProperty) == true)
                {
                    // Removes the Gain colour binding.
                    BindingOperations.ClearBinding(this.Gain, Label.ForegroundProperty);
                }

                if (BindingOperations.IsDataBound(this, GainValueProperty) == true)
                {
                    // Stops mirroring Gain content into GainValue.
                    BindingOperations.ClearBinding(this, GainValueProperty);
                }

                //---------------------
                // PATTERN
                //---------------------
                if (BindingOperations.IsDataBound(this.Pattern, Label.ForegroundProperty) == true)
                {
                    // Checked for completeness; Initialize does not bind the Pattern element's
                    // Foreground, so the IsDataBound guard normally skips this.
                    BindingOperations.ClearBinding(this.Pattern, Label.ForegroundProperty);
                }

                if (BindingOperations.IsDataBound(this, PatternProperty) == true)
                {
                    // Removes the four-input brush binding, so OnPatternChanged no longer receives
                    // colours.
                    BindingOperations.ClearBinding(this, PatternProperty);
                }

                if (BindingOperations.IsDataBound(this, PatternValueProperty) == true)
                {
                    // Removes the hex text mirror of the pattern value.
                    BindingOperations.ClearBinding(this, PatternValueProperty);
                }

                // 値表示ラベルへのバインド解除
                SetBindingToData();

                // Allows a later Initialize to rebuild everything.
                this.IsInitializedControl = false;
            }
            // Finishes without action when the control was not initialised.
            return;
        }

        /// <summary>
        /// Click通知コールバック設定
        /// </summary>
        /// <param name="clicked">通知先デリゲートオブジェクト参照</param>
        public void SetClickCallback(ClickDelegate clicked)
        {
            // Replaces any earlier callback instead of adding to it, so only one receiver gets
            // clicks; passing null turns notification off.
            this.m_clicked = clicked;
            return;
        }

        /// <summary>
        /// 初期化中フラグ
        /// </summary>
        public bool IsInitializedControl { get; internal set; }

        /// <summary>
        /// Visibility状態
        /// </summary>
        public bool Visible
        {
            // Hidden also counts as not visible, because only Visible gives true.
            get { return this.Visibility == Visibility.Visible; }
            // False collapses the control, so it takes no layout space, rather than hiding it.
            set { this.Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }

        // Privater Function

        /// <summary>
        /// 値(Text)表示Label紐付け
        /// </summary>
        private void SetBindingToData()
        {
            #region Uninitialize
            //---------------------
            // バインド解除
            //---------------------
            // AutoIris
            if (BindingOperations.IsDataBound(this.AutoIris, ContentControl.ContentProperty) == true)
            {
                // Every content binding is removed first, so the method can be called again
                // without stacking bindings and, with no camera, leaves the elements unbound.
                BindingOperations.ClearBinding(this.AutoIris, ContentControl.ContentProperty);
            }

            // Level
            if (BindingOperations.IsDataBound(this.Level, ContentControl.ContentProperty) == true)
            {
                BindingOperations.ClearBinding(this.Level, ContentControl.ContentProperty);
            }

            // APL
            if (BindingOperations.IsDataBound(this.Apl, ContentControl.ContentProperty) == true)
            {
                BindingOperations.ClearBinding(this.Apl, ContentControl.ContentProperty);
            }

            // GAIN
            if (BindingOperations.IsDataBound(this.Gain, ContentControl.ContentProperty) == true)
            {
                BindingOperations.ClearBinding(this.Gain, ContentControl.ContentProperty);
            }

            // Pattern
            if (BindingOperations.IsDataBound(this.Pattern, ContentControl.ContentProperty) == true)
            {
                BindingOperations.ClearBinding(this.Pattern, ContentControl.ContentProperty);
            }
            // The Pattern element also has its Tag bound, so that binding is cleared here too.
            if (BindingOperations.IsDataBound(this.Pattern, FrameworkElement.TagProperty) == true)
            {
                BindingOperations.ClearBinding(this.Pattern, FrameworkElement.TagProperty);
            }
            #endregion

            // Bindings are rebuilt only with a camera index of 0 or more and a Cnalib; after
            // Uninitialize both fail, so the method just clears.
            if ((this.m_cameraNo >= 0) && (this.m_cna != null))
            {
                #region Initialize
                //---------------------
                // バインド設定
                //---------------------
                // AutoIris
                {
                    // AutoIrisOn is converted to display text, so AutoIris.Content is a string
                    // that SetBasisValue can pass on.
                    Binding bind = new Binding("AutoIrisOn");
                    bind.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                    bind.Mode = BindingMode.OneWay;
                    bind.Converter = new CnaBoolValueToStringConverter();
                    BindingOperations.SetBinding(this.AutoIris, ContentControl.ContentProperty, bind);
                }

                // Level
                {
                    // The numeric auto-iris level is turned into display text by the converter
                    // before it reaches the element.
                    Binding bind = new Binding("AutoIrisLevel");
                    bind.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                    bind.Mode = BindingMode.OneWay;
                    bind.Converter = new ShortToNormalPaintDataConverter();
                    BindingOperations.SetBinding(this.Level, ContentControl.ContentProperty, bind);
                }

                // APL
                {
                    // APL ratio is shown through the same number-to-text converter as Level.
                    Binding bind = new Binding("AutoIrisAplRatio");
                    bind.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                    bind.Mode = BindingMode.OneWay;
                    bind.Converter = new ShortToNormalPaintDataConverter();
                    BindingOperations.SetBinding(this.Apl, ContentControl.ContentProperty, bind);
                }

                // GAIN
                {
                    // Gain is shown through the same number-to-text converter as Level.
                    Binding bind = new Binding("AutoIrisGainP");
                    bind.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                    bind.Mode = BindingMode.OneWay;
                    bind.Converter = new ShortToNormalPaintDataConverter();
                    BindingOperations.SetBinding(this.Gain, ContentControl.ContentProperty, bind);
                }

                // Pattern
                {
                    // Content receives a graphic built from the pattern value; SetPatternColor
                    // expects this to be a Border, or a string in other cases.
                    Binding bind = new Binding("AutoIrisWindowPattern");
                    bind.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                    bind.Mode = BindingMode.OneWay;
                    bind.Converter = new CnaByteValueToAutoIrisWindowPatternGraphicConverter();
                    // Content(表示用) にバインド
                    BindingOperations.SetBinding(this.Pattern, ContentControl.ContentProperty, bind);

                    // The same source value is also kept in Tag through a second converter,
                    // alongside the graphic in Content.
                    Binding bind2 = new Binding("AutoIrisWindowPattern");
                    bind2.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                    bind2.Mode = BindingMode.OneWay;
                    bind2.Converter = new CnaByteValueToAutoIrisWindowPatternConverter();
                    // Tag(退避用) にバインド
                    BindingOperations.SetBinding(this.Pattern, FrameworkElement.TagProperty, bind2);
                }
                #endregion
            }
            // Finishes after the clear step alone when no camera or Cnalib is set.
            return;
        }

        /// <summary>
        /// 下地カメラNo値 変更ハンドラ
        /// </summary>
        /// <param name="obj">対象DependencyObjectオブジェクト参照</param>
        /// <param name="args">イベントパラメータ</param>
        private static void OnBasisCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // The callback is registered only on this control type, so the cast matches the owner.
            MsuOverviewAutoIrisControl cnt = (MsuOverviewAutoIrisControl)obj;

            // Reads the value now in effect, which equals args.NewValue, from the dependency
            // property.
            int basisCameraNo = (int)obj.GetValue(BasisCameraNoProperty);
            // Compared with the cache so a repeated notification with the same camera does
            // nothing.
            if (cnt.m_basisCameraNo != basisCameraNo)
            {
                // The cache has to be updated before SetBasisValue, which compares it with
                // m_cameraNo.
                cnt.m_basisCameraNo = basisCameraNo;

                // Null pushes all five values, because the control that has just become the
                // reference must hand the panel its full set at once.
                cnt.SetBasisValue(null);
            }
            return;
        }

        /// <summary>
        /// ソース値 ⇒ Overviewパネルの下地カメラ値設定
        /// </summary>
        /// <param name="globalIndex">DependencyPropertyの識別ID 指定ない場合はnull</param>
        private void SetBasisValue(int? globalIndex = null)
        {
            // Only the control whose camera is the panel's reference camera writes. For example,
            // with BasisCameraNo 2, the control for camera 2 writes and the control for camera 3
            // skips everything.
            if ((this.m_panel != null) && (this.m_basisCameraNo == this.m_cameraNo))
            {
                // Each block runs either for the property that changed (its GlobalIndex matches)
                // or for every property when null is passed. A LevelValue change, for example,
                // updates only BasisValueLevel.
                if ((globalIndex == AutoIrisValueProperty.GlobalIndex) || (globalIndex == null))
                {
                    // AutoIris値
                    ((MsuOverviewAutoIrisPanelControl)this.m_panel).BasisValueAutoIris = (string)this.AutoIris.Content;
                }
                if ((globalIndex == LevelValueProperty.GlobalIndex) || (globalIndex == null))
                {
                    // Level値
                    ((MsuOverviewAutoIrisPanelControl)this.m_panel).BasisValueLevel = (string)this.Level.Content;
                }
                if ((globalIndex == AplValueProperty.GlobalIndex) || (globalIndex == null))
                {
                    // Apl値
                    ((MsuOverviewAutoIrisPanelControl)this.m_panel).BasisValueApl = (string)this.Apl.Content;
                }
                if ((globalIndex == GainValueProperty.GlobalIndex) || (globalIndex == null))
                {
                    // Gain値
                    ((MsuOverviewAutoIrisPanelControl)this.m_panel).BasisValueGain = (string)this.Gain.Content;
                }
                // Unlike the other items, the pattern reference is built from the raw camera
                // value, not from the element content, which holds a graphic.
                if ((globalIndex == PatternValueProperty.GlobalIndex) || (globalIndex == null))
                {
                    // Pattern値
                    ((MsuOverviewAutoIrisPanelControl)this.m_panel).BasisValuePattern = 
                        this.m_cna.CnaValueArray[this.m_cameraNo].AutoIrisWindowPattern.m_valid 
                            ? this.m_cna.CnaValueArray[this.m_cameraNo].AutoIrisWindowPattern.m_value.ToString("x2")
                            : string.Empty;
                }
            }

            return;
        }

        /// <summary>
        /// 枠表示色 変更ハンドラ
        /// </summary>
        /// <param name="obj">対象DependencyObjectオブジェクト参照</param>
        /// <param name="args">イベントパラメータ</param>
        private static void OnPatternChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // Static callback, so the instance is recovered from the sender.
            MsuOverviewAutoIrisControl ctrl = (MsuOverviewAutoIrisControl)obj;

            // Read back from the property, so a cleared binding passes the default value, which
            // may be null.
            Brush setBrush = (Brush)obj.GetValue(PatternProperty);

            // The colour is applied by hand because the Pattern content may be a Border or text,
            // and each needs a different property.
            ctrl.SetPatternColor(setBrush);

            return;
        }

        /// <summary>
        /// AutoIris ブラインドボックス枠 BorderBrushプロパティ値 設定
        /// </summary>
        /// <param name="br">設定BorderBrush値</param>
        protected void SetPatternColor(Brush br)
        {
            // With no content yet, for example before SetBindingToData has run, the brush is
            // dropped and applied again only on the next brush change.
            if (this.Pattern.Content != null)
            {
                // Exact type comparison, so a class derived from Border would fall through to the
                // string check and be left uncoloured.
                if (this.Pattern.Content.GetType() == typeof(Border))
                { // 枠Border
                    ((Border)this.Pattern.Content).BorderBrush = br;
                }
                else if (this.Pattern.Content.GetType() == typeof(string))
                { // 文字列(Null、ERRORなど)
                    // A null brush falls back to the application resource "brushForeground", so
                    // the text keeps a visible default colour.
                    this.Pattern.Foreground = br != null 
                        ? br 
                        : (SolidColorBrush)Application.Current.FindResource("brushForeground");
                }
            }
            return;
        }

        /// <summary>
        /// マウスクリック(左)ハンドラ
        /// </summary>
        /// <param name="sender">対象オブジェクト参照</param>
        /// <param name="e">イベントパラメータ</param>
        private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // クリック通知
            FireClicked();

            // Marking the preview event handled stops child elements and the paired bubbling
            // MouseLeftButtonUp from acting on the same click.
            e.Handled = true;
        }

        /// <summary>
        /// 親へのクリック通知
        /// </summary>
        private void FireClicked()
        {
            // The callback is null until SetClickCallback is called and again after Uninitialize,
            // so clicks in that time are dropped.
            if (m_clicked != null)
            {
                // The control passes itself, so the receiver can tell which camera's control was
                // clicked.
                m_clicked(this);
            }
            return;
        }
    }
}
