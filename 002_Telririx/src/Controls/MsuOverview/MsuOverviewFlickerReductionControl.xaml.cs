/*
 * Shows the flicker-reduction settings of one camera as nine labels and colours each label against
 * the same setting of a basis camera chosen by the parent panel. Initialize stores the
 * communication object and the panel, and binds BasisCameraNo to the panel. It gives each label a
 * Foreground MultiBinding over the label's own Content, the panel's matching BasisValue property
 * and the panel's basis camera, and mirrors each label's Content into a string dependency
 * property. SetBindingToData then binds each label's Content to one property of this camera's
 * entry in CnaValueArray. When a mirrored value or the basis camera changes, SetBasisValue copies
 * this row's texts into the panel, but only while this control's camera is the basis camera.
 * CameraNo has to be set before Initialize, because both the converter parameters and the data
 * bindings read it there.
 */
namespace Telririx.Controls.MsuOverview {
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using Telririx.Common;
    using Telririx.Common.CnaClassLibrary;
    using Telririx.Common.MsuConverter;
    using Telririx.Common.OverviewIF;

    /// <summary>
    /// 一括表示画面「フリッカーリダクション」コントロール
    /// </summary>
    public partial class MsuOverviewFlickerReductionControl : UserControl, IOverviewCtrl {
        #region DependencyProperty

        /// <summary>
        /// BasisCameraNoのDependencyProperty登録
        /// </summary>
        public static readonly DependencyProperty BasisCameraNoProperty = DependencyProperty.Register(
            "BasisCameraNo",
            typeof(int),
            typeof(MsuOverviewFlickerReductionControl),
            new PropertyMetadata(-1, OnBasisCameraNoChanged)
        );

        /// <summary>
        /// Contentの値にBindingされたDependencyProperty登録
        /// </summary>
        public static readonly DependencyProperty FlickerReductionValueProperty = DependencyProperty.Register(
            "FlickerReductionValue",
            typeof(string),
            typeof(MsuOverviewFlickerReductionControl),
            new PropertyMetadata(string.Empty, (obj, args) =>
            {
                ((MsuOverviewFlickerReductionControl)obj).SetBasisValue(args.Property.GlobalIndex);
            })
        );

        /// <summary>
        /// Contentの値にBindingされたDependencyProperty登録
        /// </summary>
        public static readonly DependencyProperty PowerLineFreqValueProperty = DependencyProperty.Register(
            "PowerLineFreqValue",
            typeof(string),
            typeof(MsuOverviewFlickerReductionControl),
            new PropertyMetadata(string.Empty, (obj, args) =>
            {
                ((MsuOverviewFlickerReductionControl)obj).SetBasisValue(args.Property.GlobalIndex);
            })
        );

        /// <summary>
        /// Contentの値にBindingされたDependencyProperty登録
        /// </summary>
        public static readonly DependencyProperty ModeValueProperty = DependencyProperty.Register(
            "ModeValue",
            typeof(string),
            typeof(MsuOverviewFlickerReductionControl),
            new PropertyMetadata(string.Empty, (obj, args) =>
            {
                ((MsuOverviewFlickerReductionControl)obj).SetBasisValue(args.Property.GlobalIndex);
            })
        );

        /// <summary>
        /// Contentの値にBindingされたDependencyProperty登録
        /// </summary>
        public static readonly DependencyProperty AreaValueProperty = DependencyProperty.Register(
            "AreaValue",
            typeof(string),
            typeof(MsuOverviewFlickerReductionControl),
            new PropertyMetadata(string.Empty, (obj, args) =>
            {
                ((MsuOverviewFlickerReductionControl)obj).SetBasisValue(args.Property.GlobalIndex);
            })
        );

        /// <summary>
        /// Contentの値にBindingされたDependencyProperty登録
        /// </summary>
        public static readonly DependencyProperty AverageTimeValueProperty = DependencyProperty.Register(
            "AverageTimeValue",
            typeof(string),
            typeof(MsuOverviewFlickerReductionControl),
            new PropertyMetadata(string.Empty, (obj, args) =>
            {
                ((MsuOverviewFlickerReductionControl)obj).SetBasisValue(args.Property.GlobalIndex);
            })
        );

        /// <summary>
        /// Contentの値にBindingされたDependencyProperty登録
        /// </summary>
        public static readonly DependencyProperty GainValueProperty = DependencyProperty.Register(
            "GainValue",
            typeof(string),
            typeof(MsuOverviewFlickerReductionControl),
            new PropertyMetadata(string.Empty, (obj, args) =>
            {
                ((MsuOverviewFlickerReductionControl)obj).SetBasisValue(args.Property.GlobalIndex);
            })
        );

        /// <summary>
        /// Contentの値にBindingされたDependencyProperty登録
        /// </summary>
        public static readonly DependencyProperty OffsetValueProperty = DependencyProperty.Register(
            "OffsetValue",
            typeof(string),
            typeof(MsuOverviewFlickerReductionControl),
            new PropertyMetadata(string.Empty, (obj, args) =>
            {
                ((MsuOverviewFlickerReductionControl)obj).SetBasisValue(args.Property.GlobalIndex);
            })
        );

        /// <summary>
        /// Contentの値にBindingされたDependencyProperty登録
        /// </summary>
        public static readonly DependencyProperty ACMValueProperty = DependencyProperty.Register(
            "ACMValue",
            typeof(string),
            typeof(MsuOverviewFlickerReductionControl),
            new PropertyMetadata(string.Empty, (obj, args) =>
            {
                ((MsuOverviewFlickerReductionControl)obj).SetBasisValue(args.Property.GlobalIndex);
            })
        );

        /// <summary>
        /// Contentの値にBindingされたDependencyProperty登録
        /// </summary>
        public static readonly DependencyProperty LightValueProperty = DependencyProperty.Register(
            "LightValue",
            typeof(string),
            typeof(MsuOverviewFlickerReductionControl),
            new PropertyMetadata(string.Empty, (obj, args) =>
            {
                ((MsuOverviewFlickerReductionControl)obj).SetBasisValue(args.Property.GlobalIndex);
            })
        );

        #endregion

        /// <summary>
        /// Communication object set by Initialize and nulled by Uninitialize. SetBindingToData
        /// creates label bindings only while it is non-null.
        /// </summary>
        private Cnalib m_cna;
        /// <summary>
        /// Parent panel: the source of the basis camera number and basis values, and the target of
        /// SetBasisValue, which casts it to MsuOverviewFlickerReductionPanelControl.
        /// </summary>
        private IOverviewPanel m_panel;
        /// <summary>
        /// Holds a single click handler. SetClickCallback assigns it rather than adding to it, so
        /// registering again replaces the earlier handler.
        /// </summary>
        private event ClickDelegate m_clicked;
        /// <summary>
        /// Camera whose entry in CnaValueArray feeds the labels. A value of -1 means unassigned and
        /// stops SetBindingToData from creating any bindings.
        /// </summary>
        private int m_cameraNo = -1;
        /// <summary>
        /// Copy of the BasisCameraNo dependency property, kept by OnBasisCameraNoChanged. It starts
        /// at -1 to match the property's default, and the public BasisCameraNo getter returns this
        /// field, not the dependency property.
        /// </summary>
        private int m_basisCameraNo = -1;

        /// <summary>
        /// パネルID取得
        /// </summary>
        public OverviewId PanelId { get { return OverviewId.PI_OVERVIEW_FLICKER_REDUCTION; } }

        /// <summary>
        /// カメラ番号プロパティ
        /// </summary>
        public int CameraNo { get { return m_cameraNo; } set { m_cameraNo = value; } }

        /// <summary>
        /// 基準カメラ番号プロパティ
        /// </summary>
        public int BasisCameraNo { get { return m_basisCameraNo; } }

        /// <summary>
        /// 初期化済かどうかプロパティ
        /// </summary>
        public bool IsInitializedControl { get; internal set; }

        /// <summary>
        /// 表示状態プロパティ
        /// </summary>
        public bool Visible
        {
            // Reports true only for Visible, so both Hidden and Collapsed read as false.
            get
            {
                return this.Visibility == Visibility.Visible;
            }
            set
            {
                if (value)
                {
                    this.Visibility = Visibility.Visible;
                }
                else
                {
                    // Uses Collapsed rather than Hidden, so a hidden control also gives up its
                    // space in the layout.
                    this.Visibility = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MsuOverviewFlickerReductionControl() {
            // Loads the XAML that creates the nine labels used by name below. No data is shown
            // until Initialize has run.
            this.InitializeComponent();
        }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="cna">CNA通信クラス</param>
        /// <param name="panel">親パネルクラス</param>
        public void Initialize(Cnalib cna, IOverviewPanel panel)
        {
            // A second call is ignored. To switch to another communication object, panel or camera
            // number, call Uninitialize first.
            if (!IsInitializedControl)
            {
                m_cna = cna;
                m_panel = panel;

                // Follows the panel's basis camera number. Setting this binding can fire
                // OnBasisCameraNoChanged at once, and m_panel is already assigned. So if the
                // panel's basis camera already equals CameraNo, the labels' current, not yet
                // data-bound contents are pushed into the panel's basis values straight away.
                Binding bind_cameraNo = new Binding(BasisCameraNoProperty.Name);
                bind_cameraNo.Source = m_panel;
                bind_cameraNo.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, BasisCameraNoProperty, bind_cameraNo);

                // The on/off label's Foreground is computed from three inputs: this label's text,
                // the panel's basis text for the same setting, and the panel's basis camera
                // number. The colour is recomputed whenever any of the three changes. The same
                // pattern repeats for the other eight labels below, each with its own BasisValue
                // property.
                MultiBinding mbind_fr_fore = new MultiBinding();
                mbind_fr_fore.Bindings.Add(new Binding("Content") { Source = FlickerReduction, Mode = BindingMode.OneWay });
                mbind_fr_fore.Bindings.Add(new Binding("BasisValueFlickerReduction") { Source = m_panel, Mode = BindingMode.OneWay });
                mbind_fr_fore.Bindings.Add(new Binding(BasisCameraNoProperty.Name) { Source = m_panel, Mode = BindingMode.OneWay });
                // CameraNo is read once here and stored in the parameter. Setting CameraNo later
                // does not reach this binding until Uninitialize and Initialize run again.
                mbind_fr_fore.ConverterParameter = this.CameraNo;
                // Each MultiBinding gets its own converter instance. The converter receives the
                // three inputs in the order added above, plus the camera number as the parameter.
                mbind_fr_fore.Converter = new OverviewContentForegroundConverter();
                mbind_fr_fore.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.FlickerReduction, ForegroundProperty, mbind_fr_fore);
                // Mirrors the label's Content into FlickerReductionValue. That property's change
                // callback passes its GlobalIndex to SetBasisValue, so only this one setting is
                // pushed to the panel.
                BindingOperations.SetBinding(this, FlickerReductionValueProperty, new Binding("Content") { Source = this.FlickerReduction, Mode = BindingMode.OneWay });

                // Same three-input colouring for the power-line frequency label, compared against
                // the panel's BasisValuePowerLineFreq.
                MultiBinding mbind_plf_fore = new MultiBinding();
                mbind_plf_fore.Bindings.Add(new Binding("Content") { Source = PowerLineFreq, Mode = BindingMode.OneWay });
                mbind_plf_fore.Bindings.Add(new Binding("BasisValuePowerLineFreq") { Source = m_panel, Mode = BindingMode.OneWay });
                mbind_plf_fore.Bindings.Add(new Binding(BasisCameraNoProperty.Name) { Source = m_panel, Mode = BindingMode.OneWay });
                mbind_plf_fore.ConverterParameter = this.CameraNo;
                mbind_plf_fore.Converter = new OverviewContentForegroundConverter();
                mbind_plf_fore.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.PowerLineFreq, ForegroundProperty, mbind_plf_fore);
                // The mirror is bound to the label, not to the camera data. So the panel receives
                // the converted display text, not the raw value.
                BindingOperations.SetBinding(this, PowerLineFreqValueProperty, new Binding("Content") { Source = this.PowerLineFreq, Mode = BindingMode.OneWay });

                // Here Mode on the right of Source is the label field named Mode, while Mode on
                // the left in each initializer is the Binding's direction.
                MultiBinding mbind_mode_fore = new MultiBinding();
                mbind_mode_fore.Bindings.Add(new Binding("Content") { Source = Mode, Mode = BindingMode.OneWay });
                mbind_mode_fore.Bindings.Add(new Binding("BasisValueMode") { Source = m_panel, Mode = BindingMode.OneWay });
                mbind_mode_fore.Bindings.Add(new Binding(BasisCameraNoProperty.Name) { Source = m_panel, Mode = BindingMode.OneWay });
                mbind_mode_fore.ConverterParameter = this.CameraNo;
                mbind_mode_fore.Converter = new OverviewContentForegroundConverter();
                mbind_mode_fore.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.Mode, ForegroundProperty, mbind_mode_fore);
                BindingOperations.SetBinding(this, ModeValueProperty, new Binding("Content") { Source = this.Mode, Mode = BindingMode.OneWay });

                // Area label, compared against BasisValueArea.
                MultiBinding mbind_area_fore = new MultiBinding();
                mbind_area_fore.Bindings.Add(new Binding("Content") { Source = Area, Mode = BindingMode.OneWay });
                mbind_area_fore.Bindings.Add(new Binding("BasisValueArea") { Source = m_panel, Mode = BindingMode.OneWay });
                mbind_area_fore.Bindings.Add(new Binding(BasisCameraNoProperty.Name) { Source = m_panel, Mode = BindingMode.OneWay });
                mbind_area_fore.ConverterParameter = this.CameraNo;
                mbind_area_fore.Converter = new OverviewContentForegroundConverter();
                mbind_area_fore.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.Area, ForegroundProperty, mbind_area_fore);
                BindingOperations.SetBinding(this, AreaValueProperty, new Binding("Content") { Source = this.Area, Mode = BindingMode.OneWay });

                // Average-time label, compared against BasisValueAverageTime. Its content comes
                // from FlickerReductionAverageMode in SetBindingToData.
                MultiBinding mbind_at_fore = new MultiBinding();
                mbind_at_fore.Bindings.Add(new Binding("Content") { Source = AverageTime, Mode = BindingMode.OneWay });
                mbind_at_fore.Bindings.Add(new Binding("BasisValueAverageTime") { Source = m_panel, Mode = BindingMode.OneWay });
                mbind_at_fore.Bindings.Add(new Binding(BasisCameraNoProperty.Name) { Source = m_panel, Mode = BindingMode.OneWay });
                mbind_at_fore.ConverterParameter = this.CameraNo;
                mbind_at_fore.Converter = new OverviewContentForegroundConverter();
                mbind_at_fore.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.AverageTime, ForegroundProperty, mbind_at_fore);
                BindingOperations.SetBinding(this, AverageTimeValueProperty, new Binding("Content") { Source = this.AverageTime, Mode = BindingMode.OneWay });

                // Gain label, compared against BasisValueGain.
                MultiBinding mbind_gain_fore = new MultiBinding();
                mbind_gain_fore.Bindings.Add(new Binding("Content") { Source = Gain, Mode = BindingMode.OneWay });
                mbind_gain_fore.Bindings.Add(new Binding("BasisValueGain") { Source = m_panel, Mode = BindingMode.OneWay });
                mbind_gain_fore.Bindings.Add(new Binding(BasisCameraNoProperty.Name) { Source = m_panel, Mode = BindingMode.OneWay });
                mbind_gain_fore.ConverterParameter = this.CameraNo;
                mbind_gain_fore.Converter = new OverviewContentForegroundConverter();
                mbind_gain_fore.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.Gain, ForegroundProperty, mbind_gain_fore);
                BindingOperations.SetBinding(this, GainValueProperty, new Binding("Content") { Source = this.Gain, Mode = BindingMode.OneWay });
                
                // Offset label, compared against BasisValueOffset.
                MultiBinding mbind_offset_fore = new MultiBinding();
                mbind_offset_fore.Bindings.Add(new Binding("Content") { Source = Offset, Mode = BindingMode.OneWay });
                mbind_offset_fore.Bindings.Add(new Binding("BasisValueOffset") { Source = m_panel, Mode = BindingMode.OneWay });
                mbind_offset_fore.Bindings.Add(new Binding(BasisCameraNoProperty.Name) { Source = m_panel, Mode = BindingMode.OneWay });
                mbind_offset_fore.ConverterParameter = this.CameraNo;
                mbind_offset_fore.Converter = new OverviewContentForegroundConverter();
                mbind_offset_fore.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.Offset, ForegroundProperty, mbind_offset_fore);
                BindingOperations.SetBinding(this, OffsetValueProperty, new Binding("Content") { Source = this.Offset, Mode = BindingMode.OneWay });

                // ACM label, compared against BasisValueACM.
                MultiBinding mbind_acm_fore = new MultiBinding();
                mbind_acm_fore.Bindings.Add(new Binding("Content") { Source = ACM, Mode = BindingMode.OneWay });
                mbind_acm_fore.Bindings.Add(new Binding("BasisValueACM") { Source = m_panel, Mode = BindingMode.OneWay });
                mbind_acm_fore.Bindings.Add(new Binding(BasisCameraNoProperty.Name) { Source = m_panel, Mode = BindingMode.OneWay });
                mbind_acm_fore.ConverterParameter = this.CameraNo;
                mbind_acm_fore.Converter = new OverviewContentForegroundConverter();
                mbind_acm_fore.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.ACM, ForegroundProperty, mbind_acm_fore);
                BindingOperations.SetBinding(this, ACMValueProperty, new Binding("Content") { Source = this.ACM, Mode = BindingMode.OneWay });

                // Light label, compared against BasisValueLight.
                MultiBinding mbind_light_fore = new MultiBinding();
                mbind_light_fore.Bindings.Add(new Binding("Content") { Source = Light, Mode = BindingMode.OneWay });
                mbind_light_fore.Bindings.Add(new Binding("BasisValueLight") { Source = m_panel, Mode = BindingMode.OneWay });
                mbind_light_fore.Bindings.Add(new Binding(BasisCameraNoProperty.Name) { Source = m_panel, Mode = BindingMode.OneWay });
                mbind_light_fore.ConverterParameter = this.CameraNo;
                mbind_light_fore.Converter = new OverviewContentForegroundConverter();
                mbind_light_fore.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.Light, ForegroundProperty, mbind_light_fore);
                // All mirrors exist before SetBindingToData runs next. So the first data values
                // reaching the labels also pass through the mirror callbacks toward the panel.
                BindingOperations.SetBinding(this, LightValueProperty, new Binding("Content") { Source = this.Light, Mode = BindingMode.OneWay });

                // バインド設定
                this.SetBindingToData();

                // 初期化済みに設定
                this.IsInitializedControl = true;
            }
        }

        /// <summary>
        /// 初期化解除
        /// </summary>
        public void Uninitialize()
        {
            // Does nothing unless Initialize has run, so a second call returns at once.
            if (this.IsInitializedControl)
            {
                // クリックコールバックの破棄
                m_clicked = null;

                // 通信系の参照を破棄
                m_cna = null;
                // With m_panel null, any SetBasisValue call triggered while bindings are removed
                // below returns without touching the panel.
                m_panel = null;

                // 取得インデックスをリセット
                this.m_cameraNo = -1;
                // The field is reset before the BasisCameraNo binding is cleared. Clearing returns
                // the property to its default of -1. Example: with basis camera 2, the field is
                // set to -1 here, clearing moves the property from 2 to -1, and the callback
                // compares -1 with -1, so it skips SetBasisValue.
                this.m_basisCameraNo = -1;

                // バインド解除
                if (BindingOperations.IsDataBound(this, BasisCameraNoProperty))
                {
                    BindingOperations.ClearBinding(this, BasisCameraNoProperty);
                }
                // Each label's Foreground MultiBinding and its mirror binding are removed in
                // pairs, in the order Initialize created them. The IsDataBound checks let this
                // proceed even for a binding that is not present.
                if (BindingOperations.IsDataBound(this.FlickerReduction, ForegroundProperty))
                {
                    BindingOperations.ClearBinding(this.FlickerReduction, ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, FlickerReductionValueProperty))
                {
                    BindingOperations.ClearBinding(this, FlickerReductionValueProperty);
                }
                if (BindingOperations.IsDataBound(this.PowerLineFreq, ForegroundProperty))
                {
                    BindingOperations.ClearBinding(this.PowerLineFreq, ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, PowerLineFreqValueProperty))
                {
                    BindingOperations.ClearBinding(this, PowerLineFreqValueProperty);
                }
                if (BindingOperations.IsDataBound(this.Mode, ForegroundProperty))
                {
                    BindingOperations.ClearBinding(this.Mode, ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, ModeValueProperty))
                {
                    BindingOperations.ClearBinding(this, ModeValueProperty);
                }
                if (BindingOperations.IsDataBound(this.Area, ForegroundProperty))
                {
                    BindingOperations.ClearBinding(this.Area, ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, AreaValueProperty))
                {
                    BindingOperations.ClearBinding(this, AreaValueProperty);
                }
                if (BindingOperations.IsDataBound(this.AverageTime, ForegroundProperty))
                {
                    BindingOperations.ClearBinding(this.AverageTime, ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, AverageTimeValueProperty))
                {
                    BindingOperations.ClearBinding(this, AverageTimeValueProperty);
                }
                if (BindingOperations.IsDataBound(this.Gain, ForegroundProperty))
                {
                    BindingOperations.ClearBinding(this.Gain, ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, GainValueProperty))
                {
                    BindingOperations.ClearBinding(this, GainValueProperty);
                }
                if (BindingOperations.IsDataBound(this.Offset, ForegroundProperty))
                {
                    BindingOperations.ClearBinding(this.Offset, ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, OffsetValueProperty))
                {
                    BindingOperations.ClearBinding(this, OffsetValueProperty);
                }
                if (BindingOperations.IsDataBound(this.ACM, ForegroundProperty))
                {
                    BindingOperations.ClearBinding(this.ACM, ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, ACMValueProperty))
                {
                    BindingOperations.ClearBinding(this, ACMValueProperty);
                }
                if (BindingOperations.IsDataBound(this.Light, ForegroundProperty))
                {
                    BindingOperations.ClearBinding(this.Light, ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, LightValueProperty))
                {
                    // After the last mirror is removed, the following SetBindingToData call clears
                    // the labels' Content bindings. Because m_cameraNo is now -1 and m_cna is
                    // null, it creates no new ones.
                    BindingOperations.ClearBinding(this, LightValueProperty);
                }

                // バインド設定
                this.SetBindingToData();

                // 未初期化に設定
                this.IsInitializedControl = false;
            }
        }

        /// <summary>
        /// クリック時コールバック登録
        /// </summary>
        /// <param name="clicked"></param>
        public void SetClickCallback(ClickDelegate clicked)
        {
            // Plain assignment: it replaces any earlier callback, and passing null stops
            // notifications. Uninitialize also clears it.
            m_clicked = clicked;
        }

        /// <summary>
        /// クリック通知
        /// </summary>
        private void FireClicked()
        {
            // No click is reported before a callback is registered or after Uninitialize.
            if (m_clicked != null)
            {
                // Passes the control itself, so a handler shared by several rows receives the
                // clicked one and can read its CameraNo.
                m_clicked(this);
            }
        }

        /// <summary>
        /// Content参照先クラスのバインド設定
        /// </summary>
        private void SetBindingToData()
        {
            // コントロール
            if (BindingOperations.IsDataBound(this.FlickerReduction, ContentProperty))
            {
                // Existing Content bindings are removed first, so repeated calls never leave a
                // label bound to an earlier camera entry. When the guard below fails, the labels
                // end up with no data source at all.
                BindingOperations.ClearBinding(this.FlickerReduction, ContentProperty);
            }
            if (BindingOperations.IsDataBound(this.PowerLineFreq, ContentProperty))
            {
                BindingOperations.ClearBinding(this.PowerLineFreq, ContentProperty);
            }
            if (BindingOperations.IsDataBound(this.Mode, ContentProperty))
            {
                BindingOperations.ClearBinding(this.Mode, ContentProperty);
            }
            if (BindingOperations.IsDataBound(this.Area, ContentProperty))
            {
                BindingOperations.ClearBinding(this.Area, ContentProperty);
            }
            if (BindingOperations.IsDataBound(this.AverageTime, ContentProperty))
            {
                BindingOperations.ClearBinding(this.AverageTime, ContentProperty);
            }
            if (BindingOperations.IsDataBound(this.Gain, ContentProperty))
            {
                BindingOperations.ClearBinding(this.Gain, ContentProperty);
            }
            if (BindingOperations.IsDataBound(this.Offset, ContentProperty))
            {
                BindingOperations.ClearBinding(this.Offset, ContentProperty);
            }
            if (BindingOperations.IsDataBound(this.ACM, ContentProperty))
            {
                BindingOperations.ClearBinding(this.ACM, ContentProperty);
            }
            if (BindingOperations.IsDataBound(this.Light, ContentProperty))
            {
                BindingOperations.ClearBinding(this.Light, ContentProperty);
            }

            // Binds only when there is a camera number and a communication object. Uninitialize
            // relies on this to make the method unbind only. The camera number must also be a
            // valid index into CnaValueArray, or the lookups below throw.
            if ((m_cameraNo >= 0) && (m_cna != null))
            {
                // コントロール
                Binding bind_fr = new Binding("FlickerReductionOn") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay };
                // Each label binds OneWay to one property of the same camera entry. A converter
                // turns the raw value into the displayed text. That text then feeds both the
                // Foreground comparison and the mirror property set up in Initialize.
                bind_fr.Converter = new CnaBoolValueToStringConverter();
                BindingOperations.SetBinding(FlickerReduction, ContentProperty, bind_fr);
                
                Binding bind_plf = new Binding("FlickerReductionPowerFrequency") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay };
                bind_plf.Converter = new CnaBoolValueToFlickerReductionPowerLineFreqStringConverter();
                BindingOperations.SetBinding(PowerLineFreq, ContentProperty, bind_plf);
                
                Binding bind_mode = new Binding("FlickerReductionMode") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay };
                bind_mode.Converter = new CnaBoolValueToFlickerReductionModeStringConverter();
                BindingOperations.SetBinding(Mode, ContentProperty, bind_mode);
                
                Binding bind_area = new Binding("FlickerReductionArea") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay };
                bind_area.Converter = new CnaByteValueToFlickerReduceAreaConverter();
                BindingOperations.SetBinding(Area, ContentProperty, bind_area);
                
                // The average-time label reads the FlickerReductionAverageMode property of the
                // entry.
                Binding bind_at = new Binding("FlickerReductionAverageMode") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay };
                bind_at.Converter = new CnaByteValueToFlickerReduceAverageModeConverter();
                BindingOperations.SetBinding(AverageTime, ContentProperty, bind_at);
                
                Binding bind_gain = new Binding("FlickerReductionGainMaster") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay };
                // Gain and offset use the same converter type, each with its own instance.
                bind_gain.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(Gain, ContentProperty, bind_gain);
                
                Binding bind_offset = new Binding("FlickerReductionOffsetMaster") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay };
                bind_offset.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(Offset, ContentProperty, bind_offset);
                
                Binding bind_acm = new Binding("FlickerReductionACM") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay };
                // ACM and Light both use the same converter type on their byte values, each with
                // its own instance.
                bind_acm.Converter = new CnaByteValueToDecStringConverter();
                BindingOperations.SetBinding(ACM, ContentProperty, bind_acm);
                
                Binding bind_light = new Binding("FlickerReductionLight") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay };
                bind_light.Converter = new CnaByteValueToDecStringConverter();
                BindingOperations.SetBinding(Light, ContentProperty, bind_light);
            }
        }

        /// <summary>
        /// 基準カメラ番号変更
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="args"></param>
        private static void OnBasisCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuOverviewFlickerReductionControl control = (MsuOverviewFlickerReductionControl)obj;
            // Reads the new value from the object rather than from args. At callback time both
            // hold the same value.
            int no = (int)obj.GetValue(BasisCameraNoProperty);
            // Skips the update when the field already holds the value, which happens in
            // Uninitialize, where the field is reset before this binding is cleared.
            if (control.m_basisCameraNo != no)
            {
                control.m_basisCameraNo = no;
                // Calls without an index, so all nine settings are pushed. The basis values now
                // have to come from the new basis camera, and they reach the panel only if that
                // camera is this one.
                control.SetBasisValue();
            }

            return;
        }

        /// <summary>
        /// 基準値設定
        /// </summary>
        /// <param name="gi"></param>
        private void SetBasisValue(int? gi = null)
        {
            // Pushes only while a panel is attached and this control's camera is the basis camera.
            // Example: with basis camera 1 and this camera 3, nothing happens; with basis camera
            // 3, the texts are copied. The panel must be a MsuOverviewFlickerReductionPanelControl
            // and each Content a string or null, or the casts below throw.
            if ((m_panel != null) && (this.m_basisCameraNo == this.m_cameraNo))
            {
                // A null index selects every setting. A GlobalIndex, as passed by the mirror
                // properties' change callbacks, selects only the setting whose label text changed.
                if ((gi == null) || (gi == FlickerReductionValueProperty.GlobalIndex))
                {
                    ((MsuOverviewFlickerReductionPanelControl)m_panel).BasisValueFlickerReduction = (string)this.FlickerReduction.Content;
                }
                if ((gi == null) || (gi == PowerLineFreqValueProperty.GlobalIndex))
                {
                    ((MsuOverviewFlickerReductionPanelControl)m_panel).BasisValuePowerLineFreq = (string)this.PowerLineFreq.Content;
                }
                if ((gi == null) || (gi == ModeValueProperty.GlobalIndex))
                {
                    ((MsuOverviewFlickerReductionPanelControl)m_panel).BasisValueMode = (string)this.Mode.Content;
                }
                if ((gi == null) || (gi == AreaValueProperty.GlobalIndex))
                {
                    ((MsuOverviewFlickerReductionPanelControl)m_panel).BasisValueArea = (string)this.Area.Content;
                }
                if ((gi == null) || (gi == AverageTimeValueProperty.GlobalIndex))
                {
                    ((MsuOverviewFlickerReductionPanelControl)m_panel).BasisValueAverageTime = (string)this.AverageTime.Content;
                }
                if ((gi == null) || (gi == GainValueProperty.GlobalIndex))
                {
                    ((MsuOverviewFlickerReductionPanelControl)m_panel).BasisValueGain = (string)this.Gain.Content;
                }
                if ((gi == null) || (gi == OffsetValueProperty.GlobalIndex))
                {
                    ((MsuOverviewFlickerReductionPanelControl)m_panel).BasisValueOffset = (string)this.Offset.Content;
                }
                if ((gi == null) || (gi == ACMValueProperty.GlobalIndex))
                {
                    ((MsuOverviewFlickerReductionPanelControl)m_panel).BasisValueACM = (string)this.ACM.Content;
                }
                // Last setting. The panel's BasisValue properties written here are the second
                // input of every row's Foreground MultiBinding.
                if ((gi == null) || (gi == LightValueProperty.GlobalIndex))
                {
                    ((MsuOverviewFlickerReductionPanelControl)m_panel).BasisValueLight = (string)this.Light.Content;
                }
            }
        }

        /// <summary>
        /// UserControlマウスクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // マウスクリック通知
            this.FireClicked();

            // ハンドル済みに設定
            e.Handled = true;
        }
    }
}
