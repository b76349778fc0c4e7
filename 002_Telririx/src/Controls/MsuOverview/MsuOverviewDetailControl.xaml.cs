/*
 * Shows thirteen detail readings of one camera as labels and colours each one against a shared
 * basis camera held by the parent panel. Initialize, which needs CameraNo set first, binds each
 * label's Foreground through OverviewContentForegroundConverter to three inputs: the label's
 * Content, the panel's matching BasisValue property and the panel's BasisCameraNo. It also copies
 * each label's Content into a string dependency property on this control, then binds the Content
 * itself to the camera's entry in the Cnalib value array. When one of those copied values changes,
 * or the panel's BasisCameraNo changes, SetBasisValue writes the label text into the panel's
 * BasisValue properties, but only while this control's camera is the basis camera. Uninitialize
 * drops the panel, Cnalib, callback and camera numbers and removes the bindings so that Initialize
 * can run again. The preview left-button-up handler passes this control to the registered click
 * callback.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

using Telririx.Common;
using Telririx.Common.MsuConverter;
using Telririx.Common.OverviewIF;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// MsuOverviewDetailControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuOverviewDetailControl
        : UserControl, IOverviewCtrl
    {
        #region メンバー変数

        /// <summary>
        /// カメラ番号（パネル＿カメラ別用）
        /// </summary>
        private int m_cameraNo = -1;
        /// <summary>
        /// 基準カメラ番号（パネル＿全体共通）
        /// </summary>
        private int m_basisCameraNo = -1;

        /// <summary>
        /// CNA
        /// </summary>
        private Cnalib m_cna = null;
        /// <summary>
        /// 親パネル
        /// </summary>
        private IOverviewPanel m_panel = null;

        /// <summary>
        /// クリック時のコールバック
        /// </summary>
        private ClickDelegate m_clicked = null;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MsuOverviewDetailControl()
        {
            // Builds the labels declared in the markup. No binding exists until Initialize runs,
            // so a new instance shows only what the markup sets.
            InitializeComponent();
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// パネルＩＤ
        /// </summary>
        public OverviewId PanelId
        {
            // Fixed identifier: every instance reports the same value, whatever camera it shows.
            get { return OverviewId.PI_OVERVIEW_DETAIL; }
        }
        /// <summary>
        /// カメラ番号
        /// </summary>
        public int CameraNo
        {
            // Returns the field that SetBindingToData and SetBasisValue read. -1 means no camera,
            // and in that case no data binding is made.
            get { return m_cameraNo; }
            // Only stores the number. Initialize copies it into each converter parameter and picks
            // the data source from it, so a change after Initialize has no effect there until
            // Uninitialize and Initialize run again. For example, set 2, initialize, then set 3:
            // the labels still show camera 2 and the converters still get 2, while SetBasisValue
            // now compares the basis camera against 3.
            set{this.m_cameraNo = value;}
        }
        /// <summary>
        /// 基準カメラ番号
        /// </summary>
        public int BasisCameraNo
        {
            // Returns the field, not the dependency property. OnBasisCameraNoChanged keeps the two
            // equal while bound, and Uninitialize resets the field to -1.
            get { return m_basisCameraNo; }
        }

        /// <summary>
        /// 初期化済みか
        /// </summary>
        public bool IsInitializedControl { get; internal set;}

        /// <summary>
        /// 表示
        /// </summary>
        public bool Visible
        {
            // True only for Visible, so a control that is hidden or collapsed by other code
            // reports false.
            get { return (Visibility == System.Windows.Visibility.Visible); }
            set
            {
                if (value == true)
                {
                    Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    // Hidden rather than Collapsed keeps the control's layout slot, so
                    // neighbouring elements do not move when it is hidden.
                    Visibility = System.Windows.Visibility.Hidden;
                }
            }
        }

        #endregion
		#region 依存関係プロパティ

        /// <summary>
		/// 基準カメラ番号
		/// </summary>
		public static readonly DependencyProperty BasisCameraNoProperty
			= DependencyProperty.Register(
				"BasisCameraNo",
				typeof(int),
				typeof(MsuOverviewDetailControl),
				new PropertyMetadata(-1, new PropertyChangedCallback(OnBasisCameraNoChanged)));
        /// <summary>
        /// detail on/off
        /// </summary>
        public static readonly DependencyProperty DetailOnOffValueProperty
            = DependencyProperty.Register(
                "DetailOnOffValue",
                typeof(string),
                typeof(MsuOverviewDetailControl),
                new PropertyMetadata(string.Empty, ((DependencyObject obj, DependencyPropertyChangedEventArgs args)
                        =>
                {
                    ((MsuOverviewDetailControl)obj).SetBasisValue(args.Property.GlobalIndex);
                })));
        /// <summary>
        /// Level
        /// </summary>
        public static readonly DependencyProperty LevelValueProperty
            = DependencyProperty.Register(
                "LevelValue",
                typeof(string),
                typeof(MsuOverviewDetailControl),
                new PropertyMetadata(string.Empty, ((DependencyObject obj, DependencyPropertyChangedEventArgs args)
                        =>
                {
                    ((MsuOverviewDetailControl)obj).SetBasisValue(args.Property.GlobalIndex);
                })));
        /// <summary>
        /// Limiter
        /// </summary>
        public static readonly DependencyProperty LimiterValueProperty
            = DependencyProperty.Register(
                "LimiterValue",
                typeof(string),
                typeof(MsuOverviewDetailControl),
                new PropertyMetadata(string.Empty, ((DependencyObject obj, DependencyPropertyChangedEventArgs args)
                        =>
                {
                    ((MsuOverviewDetailControl)obj).SetBasisValue(args.Property.GlobalIndex);
                })));
        /// <summary>
        /// WLimiter
        /// </summary>
        public static readonly DependencyProperty WLimiterValueProperty
            = DependencyProperty.Register(
                "WLimiterValue",
                typeof(string),
                typeof(MsuOverviewDetailControl),
                new PropertyMetadata(string.Empty, ((DependencyObject obj, DependencyPropertyChangedEventArgs args)
                        =>
                {
                    ((MsuOverviewDetailControl)obj).SetBasisValue(args.Property.GlobalIndex);
                })));
        /// <summary>
        /// BLimiter
        /// </summary>
        public static readonly DependencyProperty BLimiterValueProperty
            = DependencyProperty.Register(
                "BLimiterValue",
                typeof(string),
                typeof(MsuOverviewDetailControl),
                new PropertyMetadata(string.Empty, ((DependencyObject obj, DependencyPropertyChangedEventArgs args)
                        =>
                {
                    ((MsuOverviewDetailControl)obj).SetBasisValue(args.Property.GlobalIndex);
                })));
        /// <summary>
        /// Crispening
        /// </summary>
        public static readonly DependencyProperty CrispeningValueProperty
            = DependencyProperty.Register(
                "CrispeningValue",
                typeof(string),
                typeof(MsuOverviewDetailControl),
                new PropertyMetadata(string.Empty, ((DependencyObject obj, DependencyPropertyChangedEventArgs args)
                        =>
                {
                    ((MsuOverviewDetailControl)obj).SetBasisValue(args.Property.GlobalIndex);
                })));
        /// <summary>
        /// Level Dep on off
        /// </summary>
        public static readonly DependencyProperty LevelDepOnOffValueProperty
            = DependencyProperty.Register(
                "LevelDepOnOffValue",
                typeof(string),
                typeof(MsuOverviewDetailControl),
                new PropertyMetadata(string.Empty, ((DependencyObject obj, DependencyPropertyChangedEventArgs args)
                        =>
                {
                    ((MsuOverviewDetailControl)obj).SetBasisValue(args.Property.GlobalIndex);
                })));
        /// <summary>
        /// Level Dep
        /// </summary>
        public static readonly DependencyProperty LevelDepValueProperty
            = DependencyProperty.Register(
                "LevelDepValue",
                typeof(string),
                typeof(MsuOverviewDetailControl),
                new PropertyMetadata(string.Empty, ((DependencyObject obj, DependencyPropertyChangedEventArgs args)
                        =>
                {
                    ((MsuOverviewDetailControl)obj).SetBasisValue(args.Property.GlobalIndex);
                })));
        /// <summary>
        /// Hv Ratio
        /// </summary>
        public static readonly DependencyProperty HvRatioValueProperty
            = DependencyProperty.Register(
                "HvRatioValue",
                typeof(string),
                typeof(MsuOverviewDetailControl),
                new PropertyMetadata(string.Empty, ((DependencyObject obj, DependencyPropertyChangedEventArgs args)
                        =>
                {
                    ((MsuOverviewDetailControl)obj).SetBasisValue(args.Property.GlobalIndex);
                })));
        /// <summary>
        /// Frequency
        /// </summary>
        public static readonly DependencyProperty FrequencyValueProperty
            = DependencyProperty.Register(
                "FrequencyValue",
                typeof(string),
                typeof(MsuOverviewDetailControl),
                new PropertyMetadata(string.Empty, ((DependencyObject obj, DependencyPropertyChangedEventArgs args)
                        =>
                {
                    ((MsuOverviewDetailControl)obj).SetBasisValue(args.Property.GlobalIndex);
                })));
        /// <summary>
        /// Mix Ratio
        /// </summary>
        public static readonly DependencyProperty MixRatioValueProperty
            = DependencyProperty.Register(
                "MixRatioValue",
                typeof(string),
                typeof(MsuOverviewDetailControl),
                new PropertyMetadata(string.Empty, ((DependencyObject obj, DependencyPropertyChangedEventArgs args)
                        =>
                {
                    ((MsuOverviewDetailControl)obj).SetBasisValue(args.Property.GlobalIndex);
                })));
        /// <summary>
        /// Knee Apt
        /// </summary>
        public static readonly DependencyProperty KneeAptOnOffValueProperty
            = DependencyProperty.Register(
                "KneeAptOnOffValue",
                typeof(string),
                typeof(MsuOverviewDetailControl),
                new PropertyMetadata(string.Empty, ((DependencyObject obj, DependencyPropertyChangedEventArgs args)
                        =>
                {
                    ((MsuOverviewDetailControl)obj).SetBasisValue(args.Property.GlobalIndex);
                })));
        /// <summary>
        /// Knee Apt
        /// </summary>
        public static readonly DependencyProperty KneeAptValueProperty
            = DependencyProperty.Register(
                "KneeAptValue",
                typeof(string),
                typeof(MsuOverviewDetailControl),
                new PropertyMetadata(string.Empty, ((DependencyObject obj, DependencyPropertyChangedEventArgs args)
                        =>
                {
                    ((MsuOverviewDetailControl)obj).SetBasisValue(args.Property.GlobalIndex);
                })));

		#endregion
        
        #region publicメソッド

        /// <summary>
		/// 初期化
		/// </summary>
		/// <param name="cna"></param>
        /// <param name="panel"></param>
		public void Initialize(Cnalib cna, IOverviewPanel panel)
		{
            // The guard makes a second call do nothing. To attach a different Cnalib or panel, or
            // to apply a new CameraNo, call Uninitialize first. The panel must be an
            // MsuOverviewDetailPanelControl, because SetBasisValue casts it to that type. It must
            // also have BasisCameraNo and the thirteen BasisValue properties that the bindings
            // below name.
            if (IsInitializedControl == false)
            {
                // The fields are stored before any binding is made. The BasisCameraNo binding just
                // below can run OnBasisCameraNoChanged at once, and SetBasisValue does nothing
                // while m_panel is null.
                this.m_cna = cna;
                this.m_panel = panel;

                // Copies the panel's BasisCameraNo into this control's dependency property. Its
                // change callback updates m_basisCameraNo and pushes this control's values to the
                // panel when this camera is the basis. The property defaults to -1, so a panel
                // value of 0 or more changes it as soon as the binding is set, and the callback
                // runs.
                Binding bindingBasisCameraNo = new Binding("BasisCameraNo");
                bindingBasisCameraNo.Source = this.m_panel;
                bindingBasisCameraNo.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, MsuOverviewDetailControl.BasisCameraNoProperty, bindingBasisCameraNo);

                // コントロール、表示色変換
                MultiBinding mbindingDo = new MultiBinding();
                // The first input of each foreground MultiBinding is the label's own Content, so
                // the colour is worked out again whenever the shown value changes.
                mbindingDo.Bindings.Add(new Binding("Content")
                {
                    Source = this.DetailOnOff,
                    Mode = BindingMode.OneWay,
                });
                // Second input: the panel's stored basis value for this same reading, which
                // SetBasisValue writes from whichever control shows the basis camera.
                mbindingDo.Bindings.Add(new Binding("BasisValueDetailOnOff")
                {
                    Source = this.m_panel,
                    Mode = BindingMode.OneWay,
                });
                // Third input: the basis camera number. With it the colour is worked out again
                // when the basis camera moves to another camera, even if neither text value
                // changes.
                mbindingDo.Bindings.Add(new Binding("BasisCameraNo")
                {
                    Source = this.m_panel,
                    Mode = BindingMode.OneWay,
                });
                // The int is boxed at this point, so the converter keeps receiving this camera
                // number even if CameraNo is changed later.
                mbindingDo.ConverterParameter = this.CameraNo;
                // Each MultiBinding gets its own converter instance. The converter receives the
                // values in the order they were added: Content, basis value, basis camera number.
                mbindingDo.Converter = new OverviewContentForegroundConverter();
                mbindingDo.Mode = BindingMode.OneWay;
                // The result becomes the label's Foreground and replaces any Foreground set
                // locally on the label. Uninitialize removes this binding, and the label then
                // falls back to its inherited or styled value.
                BindingOperations.SetBinding(DetailOnOff, Label.ForegroundProperty, mbindingDo);

                // Copies the label's Content into DetailOnOffValue. This binding exists only to
                // get a change notice. Its callback calls SetBasisValue with that property's
                // GlobalIndex, so only the DetailOnOff basis value is refreshed.
                Binding bindingDoValue = new Binding("Content");
                bindingDoValue.Source = this.DetailOnOff;
                bindingDoValue.Mode = BindingMode.OneWay;
                // This is set before SetBindingToData runs at the end of Initialize, so the first
                // data value that reaches the label already passes through this copy.
                BindingOperations.SetBinding(this, MsuOverviewDetailControl.DetailOnOffValueProperty, bindingDoValue);

                // The same two steps, a three-input foreground binding and a Content copy, repeat
                // for each remaining label. Each uses the panel property named BasisValue followed
                // by the reading's name, and that name must match a panel property or that input
                // has nothing to read.
                MultiBinding mbindingL = new MultiBinding();
                mbindingL.Bindings.Add(new Binding("Content")
                {
                    Source = this.Level,
                    Mode = BindingMode.OneWay,
                });
                mbindingL.Bindings.Add(new Binding("BasisValueLevel")
                {
                    Source = this.m_panel,
                    Mode = BindingMode.OneWay,
                });
                mbindingL.Bindings.Add(new Binding("BasisCameraNo")
                {
                    Source = this.m_panel,
                    Mode = BindingMode.OneWay,
                });
                mbindingL.ConverterParameter = this.CameraNo;
                mbindingL.Converter = new OverviewContentForegroundConverter();
                mbindingL.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.Level, Label.ForegroundProperty, mbindingL);

                // Copying Content into LevelValue means a Level change reaches SetBasisValue with
                // LevelValueProperty's GlobalIndex, which matches only the Level branch. New Level
                // text on the basis camera updates BasisValueLevel and leaves the other twelve
                // panel values alone.
                Binding bindingLValue = new Binding("Content");
                bindingLValue.Source = this.Level;
                bindingLValue.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, MsuOverviewDetailControl.LevelValueProperty, bindingLValue);

                // From here on, each label repeats the pattern above. Adding a reading needs all
                // of these: a string dependency property whose callback calls SetBasisValue, the
                // foreground MultiBinding, the Content copy, the matching clears in Uninitialize,
                // the data binding and its clear in SetBindingToData, and a branch in
                // SetBasisValue.
                MultiBinding mbindingLim = new MultiBinding();
                mbindingLim.Bindings.Add(new Binding("Content")
                {
                    Source = this.Limiter,
                    Mode = BindingMode.OneWay,
                });
                mbindingLim.Bindings.Add(new Binding("BasisValueLimiter")
                {
                    Source = this.m_panel,
                    Mode = BindingMode.OneWay,
                });
                mbindingLim.Bindings.Add(new Binding("BasisCameraNo")
                {
                    Source = this.m_panel,
                    Mode = BindingMode.OneWay,
                });
                mbindingLim.ConverterParameter = this.CameraNo;
                mbindingLim.Converter = new OverviewContentForegroundConverter();
                mbindingLim.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.Limiter, Label.ForegroundProperty, mbindingLim);

                Binding bindingLimValue = new Binding("Content");
                bindingLimValue.Source = this.Limiter;
                bindingLimValue.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, MsuOverviewDetailControl.LimiterValueProperty, bindingLimValue);

                // Both the foreground binding and the copy read the same Content. One new value
                // therefore starts the colour update and the basis update as two separate
                // notifications.
                MultiBinding mbindingWL = new MultiBinding();
                mbindingWL.Bindings.Add(new Binding("Content")
                {
                    Source = this.WLimiter,
                    Mode = BindingMode.OneWay,
                });
                mbindingWL.Bindings.Add(new Binding("BasisValueWLimiter")
                {
                    Source = this.m_panel,
                    Mode = BindingMode.OneWay,
                });
                mbindingWL.Bindings.Add(new Binding("BasisCameraNo")
                {
                    Source = this.m_panel,
                    Mode = BindingMode.OneWay,
                });
                mbindingWL.ConverterParameter = this.CameraNo;
                mbindingWL.Converter = new OverviewContentForegroundConverter();
                mbindingWL.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.WLimiter, Label.ForegroundProperty, mbindingWL);

                Binding bindingWLValue = new Binding("Content");
                bindingWLValue.Source = this.WLimiter;
                bindingWLValue.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, MsuOverviewDetailControl.WLimiterValueProperty, bindingWLValue);

                // Binding paths are strings resolved at run time. A mistyped BasisValue name still
                // compiles and raises no exception; that input simply stays without a value.
                MultiBinding mbindingBL = new MultiBinding();
                mbindingBL.Bindings.Add(new Binding("Content")
                {
                    Source = this.BLimiter,
                    Mode = BindingMode.OneWay,
                });
                mbindingBL.Bindings.Add(new Binding("BasisValueBLimiter")
                {
                    Source = this.m_panel,
                    Mode = BindingMode.OneWay,
                });
                mbindingBL.Bindings.Add(new Binding("BasisCameraNo")
                {
                    Source = this.m_panel,
                    Mode = BindingMode.OneWay,
                });
                mbindingBL.ConverterParameter = this.CameraNo;
                mbindingBL.Converter = new OverviewContentForegroundConverter();
                mbindingBL.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.BLimiter, Label.ForegroundProperty, mbindingBL);

                Binding bindingBLValue = new Binding("Content");
                bindingBLValue.Source = this.BLimiter;
                bindingBLValue.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, MsuOverviewDetailControl.BLimiterValueProperty, bindingBLValue);

                // Crispening follows the same shape. Its panel value is BasisValueCrispening,
                // written by the Crispening branch of SetBasisValue.
                MultiBinding mbindingCr = new MultiBinding();
                mbindingCr.Bindings.Add(new Binding("Content")
                {
                    Source = this.Crispening,
                    Mode = BindingMode.OneWay,
                });
                mbindingCr.Bindings.Add(new Binding("BasisValueCrispening")
                {
                    Source = this.m_panel,
                    Mode = BindingMode.OneWay,
                });
                mbindingCr.Bindings.Add(new Binding("BasisCameraNo")
                {
                    Source = this.m_panel,
                    Mode = BindingMode.OneWay,
                });
                mbindingCr.ConverterParameter = this.CameraNo;
                mbindingCr.Converter = new OverviewContentForegroundConverter();
                mbindingCr.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.Crispening, Label.ForegroundProperty, mbindingCr);

                Binding bindingCrValue = new Binding("Content");
                bindingCrValue.Source = this.Crispening;
                bindingCrValue.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, MsuOverviewDetailControl.CrispeningValueProperty, bindingCrValue);

                // On/off readings use the same foreground pattern as the others. Their Content
                // text comes from CnaBoolValueToStringConverter in SetBindingToData.
                MultiBinding mbindingLOO = new MultiBinding();
                mbindingLOO.Bindings.Add(new Binding("Content")
                {
                    Source = this.LevelDepOnOff,
                    Mode = BindingMode.OneWay,
                });
                mbindingLOO.Bindings.Add(new Binding("BasisValueLevelDepOnOff")
                {
                    Source = this.m_panel,
                    Mode = BindingMode.OneWay,
                });
                mbindingLOO.Bindings.Add(new Binding("BasisCameraNo")
                {
                    Source = this.m_panel,
                    Mode = BindingMode.OneWay,
                });
                mbindingLOO.ConverterParameter = this.CameraNo;
                mbindingLOO.Converter = new OverviewContentForegroundConverter();
                mbindingLOO.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.LevelDepOnOff, Label.ForegroundProperty, mbindingLOO);

                Binding bindingLOOValue = new Binding("Content");
                bindingLOOValue.Source = this.LevelDepOnOff;
                bindingLOOValue.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, MsuOverviewDetailControl.LevelDepOnOffValueProperty, bindingLOOValue);

                MultiBinding mbindingLD = new MultiBinding();
                mbindingLD.Bindings.Add(new Binding("Content")
                {
                    Source = this.LevelDep,
                    Mode = BindingMode.OneWay,
                });
                mbindingLD.Bindings.Add(new Binding("BasisValueLevelDep")
                {
                    Source = this.m_panel,
                    Mode = BindingMode.OneWay,
                });
                mbindingLD.Bindings.Add(new Binding("BasisCameraNo")
                {
                    Source = this.m_panel,
                    Mode = BindingMode.OneWay,
                });
                mbindingLD.ConverterParameter = this.CameraNo;
                mbindingLD.Converter = new OverviewContentForegroundConverter();
                mbindingLD.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.LevelDep, Label.ForegroundProperty, mbindingLD);

                Binding bindingLDValue = new Binding("Content");
                bindingLDValue.Source = this.LevelDep;
                bindingLDValue.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, MsuOverviewDetailControl.LevelDepValueProperty, bindingLDValue);

                // Every input is OneWay and so is the MultiBinding, so the converter only turns
                // the three values into a Foreground and never writes back.
                MultiBinding mbindingHv = new MultiBinding();
                mbindingHv.Bindings.Add(new Binding("Content")
                {
                    Source = this.HvRatio,
                    Mode = BindingMode.OneWay,
                });
                mbindingHv.Bindings.Add(new Binding("BasisValueHvRatio")
                {
                    Source = this.m_panel,
                    Mode = BindingMode.OneWay,
                });
                mbindingHv.Bindings.Add(new Binding("BasisCameraNo")
                {
                    Source = this.m_panel,
                    Mode = BindingMode.OneWay,
                });
                mbindingHv.ConverterParameter = this.CameraNo;
                mbindingHv.Converter = new OverviewContentForegroundConverter();
                mbindingHv.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.HvRatio, Label.ForegroundProperty, mbindingHv);

                Binding bindingHvValue = new Binding("Content");
                bindingHvValue.Source = this.HvRatio;
                bindingHvValue.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, MsuOverviewDetailControl.HvRatioValueProperty, bindingHvValue);

                MultiBinding mbindingFre = new MultiBinding();
                mbindingFre.Bindings.Add(new Binding("Content")
                {
                    Source = this.Frequency,
                    Mode = BindingMode.OneWay,
                });
                mbindingFre.Bindings.Add(new Binding("BasisValueFrequency")
                {
                    Source = this.m_panel,
                    Mode = BindingMode.OneWay,
                });
                mbindingFre.Bindings.Add(new Binding("BasisCameraNo")
                {
                    Source = this.m_panel,
                    Mode = BindingMode.OneWay,
                });
                mbindingFre.ConverterParameter = this.CameraNo;
                mbindingFre.Converter = new OverviewContentForegroundConverter();
                mbindingFre.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.Frequency, Label.ForegroundProperty, mbindingFre);

                Binding bindingFreValue = new Binding("Content");
                bindingFreValue.Source = this.Frequency;
                bindingFreValue.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, MsuOverviewDetailControl.FrequencyValueProperty, bindingFreValue);

                MultiBinding mbindingMi = new MultiBinding();
                mbindingMi.Bindings.Add(new Binding("Content")
                {
                    Source = this.MixRatio,
                    Mode = BindingMode.OneWay,
                });
                mbindingMi.Bindings.Add(new Binding("BasisValueMixRatio")
                {
                    Source = this.m_panel,
                    Mode = BindingMode.OneWay,
                });
                mbindingMi.Bindings.Add(new Binding("BasisCameraNo")
                {
                    Source = this.m_panel,
                    Mode = BindingMode.OneWay,
                });
                mbindingMi.ConverterParameter = this.CameraNo;
                mbindingMi.Converter = new OverviewContentForegroundConverter();
                mbindingMi.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.MixRatio, Label.ForegroundProperty, mbindingMi);

                Binding bindingMiValue = new Binding("Content");
                bindingMiValue.Source = this.MixRatio;
                bindingMiValue.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, MsuOverviewDetailControl.MixRatioValueProperty, bindingMiValue);

                // The knee aperture flag and value get separate panel values,
                // BasisValueKneeAptOnOff and BasisValueKneeApt, so each is compared on its own.
                MultiBinding mbindingKnOO = new MultiBinding();
                mbindingKnOO.Bindings.Add(new Binding("Content")
                {
                    Source = this.KneeAptOnOff,
                    Mode = BindingMode.OneWay,
                });
                mbindingKnOO.Bindings.Add(new Binding("BasisValueKneeAptOnOff")
                {
                    Source = this.m_panel,
                    Mode = BindingMode.OneWay,
                });
                mbindingKnOO.Bindings.Add(new Binding("BasisCameraNo")
                {
                    Source = this.m_panel,
                    Mode = BindingMode.OneWay,
                });
                mbindingKnOO.ConverterParameter = this.CameraNo;
                mbindingKnOO.Converter = new OverviewContentForegroundConverter();
                mbindingKnOO.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.KneeAptOnOff, Label.ForegroundProperty, mbindingKnOO);

                Binding bindingKnOOValue = new Binding("Content");
                bindingKnOOValue.Source = this.KneeAptOnOff;
                bindingKnOOValue.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, MsuOverviewDetailControl.KneeAptOnOffValueProperty, bindingKnOOValue);

                MultiBinding mbindingKn = new MultiBinding();
                mbindingKn.Bindings.Add(new Binding("Content")
                {
                    Source = this.KneeApt,
                    Mode = BindingMode.OneWay,
                });
                mbindingKn.Bindings.Add(new Binding("BasisValueKneeApt")
                {
                    Source = this.m_panel,
                    Mode = BindingMode.OneWay,
                });
                mbindingKn.Bindings.Add(new Binding("BasisCameraNo")
                {
                    Source = this.m_panel,
                    Mode = BindingMode.OneWay,
                });
                mbindingKn.ConverterParameter = this.CameraNo;
                mbindingKn.Converter = new OverviewContentForegroundConverter();
                mbindingKn.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.KneeApt, Label.ForegroundProperty, mbindingKn);

                Binding bindingKnValue = new Binding("Content");
                bindingKnValue.Source = this.KneeApt;
                bindingKnValue.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, MsuOverviewDetailControl.KneeAptValueProperty, bindingKnValue);

                // The data bindings come last, so the Content copies and foreground bindings
                // already exist when real values arrive. SetBindingToData first clears any Content
                // bindings, then binds to CnaValueArray at CameraNo, but only when CameraNo is 0
                // or more and a Cnalib was given.
                this.SetBindingToData();
                // Marked only after every binding is in place. Uninitialize checks this flag, so
                // it does nothing for a control that was never initialized.
                this.IsInitializedControl = true;
            }
		}
        /// <summary>
        /// 初期化解除
        /// </summary>
        public void Uninitialize()
        {
            // Does nothing unless Initialize completed, so a second call in a row has no effect.
            if (IsInitializedControl)
            {
                // With the callback dropped, clicks do nothing until SetClickCallback is called
                // again. Initialize does not restore it.
                this.m_clicked = null;

                // Clearing m_panel before the bindings matters. Removing a Content copy sets that
                // property back to its empty-string default, and its callback calls SetBasisValue.
                // That call returns at once while m_panel is null, instead of writing this
                // control's values into the panel.
                this.m_cna = null;
                this.m_panel = null;
                // Both numbers go to -1 before BasisCameraNo's binding is removed. The property
                // then falls back to its default -1, which equals the field, so
                // OnBasisCameraNoChanged makes no change. m_cameraNo at -1 also stops
                // SetBindingToData below from binding again.
                this.m_cameraNo = -1;
                this.m_basisCameraNo = -1;
                // IsDataBound is checked before each ClearBinding so that properties with no
                // binding are passed over.
                if (BindingOperations.IsDataBound(this, MsuOverviewDetailControl.BasisCameraNoProperty))
                {
                    BindingOperations.ClearBinding(this, MsuOverviewDetailControl.BasisCameraNoProperty);
                }
                // Each label has two bindings to remove, its Foreground MultiBinding and the copy
                // of its Content. They are removed in that pair order for all thirteen labels,
                // matching Initialize.
                if (BindingOperations.IsDataBound(this.DetailOnOff, Label.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(this.DetailOnOff, Label.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, MsuOverviewDetailControl.DetailOnOffValueProperty))
                {
                    BindingOperations.ClearBinding(this, MsuOverviewDetailControl.DetailOnOffValueProperty);
                }
                if (BindingOperations.IsDataBound(this.Level, Label.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(this.Level, Label.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, MsuOverviewDetailControl.LevelValueProperty))
                {
                    BindingOperations.ClearBinding(this, MsuOverviewDetailControl.LevelValueProperty);
                }
                if (BindingOperations.IsDataBound(this.Limiter, Label.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(this.Limiter, Label.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, MsuOverviewDetailControl.LimiterValueProperty))
                {
                    BindingOperations.ClearBinding(this, MsuOverviewDetailControl.LimiterValueProperty);
                }
                if (BindingOperations.IsDataBound(this.WLimiter, Label.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(this.WLimiter, Label.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, MsuOverviewDetailControl.WLimiterValueProperty))
                {
                    BindingOperations.ClearBinding(this, MsuOverviewDetailControl.WLimiterValueProperty);
                }
                if (BindingOperations.IsDataBound(this.BLimiter, Label.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(this.BLimiter, Label.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, MsuOverviewDetailControl.BLimiterValueProperty))
                {
                    BindingOperations.ClearBinding(this, MsuOverviewDetailControl.BLimiterValueProperty);
                }
                if (BindingOperations.IsDataBound(this.Crispening, Label.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(this.Crispening, Label.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, MsuOverviewDetailControl.CrispeningValueProperty))
                {
                    BindingOperations.ClearBinding(this, MsuOverviewDetailControl.CrispeningValueProperty);
                }
                if (BindingOperations.IsDataBound(this.LevelDepOnOff, Label.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(this.LevelDepOnOff, Label.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, MsuOverviewDetailControl.LevelDepOnOffValueProperty))
                {
                    BindingOperations.ClearBinding(this, MsuOverviewDetailControl.LevelDepOnOffValueProperty);
                }
                if (BindingOperations.IsDataBound(this.LevelDep, Label.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(this.LevelDep, Label.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, MsuOverviewDetailControl.LevelDepValueProperty))
                {
                    BindingOperations.ClearBinding(this, MsuOverviewDetailControl.LevelDepValueProperty);
                }
                if (BindingOperations.IsDataBound(this.HvRatio, Label.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(this.HvRatio, Label.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, MsuOverviewDetailControl.HvRatioValueProperty))
                {
                    BindingOperations.ClearBinding(this, MsuOverviewDetailControl.HvRatioValueProperty);
                }
                if (BindingOperations.IsDataBound(this.Frequency, Label.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(this.Frequency, Label.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, MsuOverviewDetailControl.FrequencyValueProperty))
                {
                    BindingOperations.ClearBinding(this, MsuOverviewDetailControl.FrequencyValueProperty);
                }
                if (BindingOperations.IsDataBound(this.MixRatio, Label.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(this.MixRatio, Label.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, MsuOverviewDetailControl.MixRatioValueProperty))
                {
                    BindingOperations.ClearBinding(this, MsuOverviewDetailControl.MixRatioValueProperty);
                }
                if (BindingOperations.IsDataBound(this.KneeAptOnOff, Label.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(this.KneeAptOnOff, Label.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, MsuOverviewDetailControl.KneeAptOnOffValueProperty))
                {
                    BindingOperations.ClearBinding(this, MsuOverviewDetailControl.KneeAptOnOffValueProperty);
                }
                if (BindingOperations.IsDataBound(this.KneeApt, Label.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(this.KneeApt, Label.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, MsuOverviewDetailControl.KneeAptValueProperty))
                {
                    BindingOperations.ClearBinding(this, MsuOverviewDetailControl.KneeAptValueProperty);
                }
                // With m_cna null and m_cameraNo -1, this call only removes the Content bindings
                // and creates none, so the labels stop following camera data.
                this.SetBindingToData();
                // Resetting the flag lets a later Initialize build everything again, possibly with
                // a different camera, Cnalib or panel.
                this.IsInitializedControl = false;
            }
        }
        /// <summary>
        /// クリックルーチンを設定する
        /// </summary>
        /// <param name="clicked"></param>
        public void SetClickCallback(ClickDelegate clicked)
        {
            // Replaces any earlier callback, and null turns clicks into no-ops. It may be called
            // before or after Initialize, but Uninitialize clears it.
            this.m_clicked = clicked;
        }

        #endregion
        #region privateメソッド

        /// <summary>
        /// クリックルーチン呼び出し
        /// </summary>
        private void FireClicked()
        {
            if (m_clicked != null)
            {
                // The control itself is the argument, so one callback shared by several controls
                // can read which one was clicked, for example from its CameraNo.
                m_clicked(this);
            }
        }

        /// <summary>
		/// データへバインディング
		/// </summary>
		private void SetBindingToData()
		{
			// Every Content binding is cleared first, so calling this again does not keep bindings
			// to an earlier camera or Cnalib. After clearing, a label's Content no longer follows
			// any data.
			if (BindingOperations.IsDataBound(this.DetailOnOff, Label.ContentProperty))
			{
				BindingOperations.ClearBinding(this.DetailOnOff, Label.ContentProperty);
            }
            if (BindingOperations.IsDataBound(this.Level, Label.ContentProperty))
            {
                BindingOperations.ClearBinding(this.Level, Label.ContentProperty);
            }
            if (BindingOperations.IsDataBound(this.Limiter, Label.ContentProperty))
            {
                BindingOperations.ClearBinding(this.Limiter, Label.ContentProperty);
            }
            if (BindingOperations.IsDataBound(this.WLimiter, Label.ContentProperty))
            {
                BindingOperations.ClearBinding(this.WLimiter, Label.ContentProperty);
            }
            if (BindingOperations.IsDataBound(this.BLimiter, Label.ContentProperty))
            {
                BindingOperations.ClearBinding(this.BLimiter, Label.ContentProperty);
            }
            if (BindingOperations.IsDataBound(this.Crispening, Label.ContentProperty))
            {
                BindingOperations.ClearBinding(this.Crispening, Label.ContentProperty);
            }
            if (BindingOperations.IsDataBound(this.LevelDepOnOff, Label.ContentProperty))
            {
                BindingOperations.ClearBinding(this.LevelDepOnOff, Label.ContentProperty);
            }
            if (BindingOperations.IsDataBound(this.LevelDep, Label.ContentProperty))
            {
                BindingOperations.ClearBinding(this.LevelDep, Label.ContentProperty);
            }
            if (BindingOperations.IsDataBound(this.HvRatio, Label.ContentProperty))
            {
                BindingOperations.ClearBinding(this.HvRatio, Label.ContentProperty);
            }
            if (BindingOperations.IsDataBound(this.Frequency, Label.ContentProperty))
            {
                BindingOperations.ClearBinding(this.Frequency, Label.ContentProperty);
            }
            if (BindingOperations.IsDataBound(this.MixRatio, Label.ContentProperty))
            {
                BindingOperations.ClearBinding(this.MixRatio, Label.ContentProperty);
            }
            if (BindingOperations.IsDataBound(this.KneeAptOnOff, Label.ContentProperty))
            {
                BindingOperations.ClearBinding(this.KneeAptOnOff, Label.ContentProperty);
            }
            if (BindingOperations.IsDataBound(this.KneeApt, Label.ContentProperty))
            {
                BindingOperations.ClearBinding(this.KneeApt, Label.ContentProperty);
            }
            // Binds only when a camera is chosen and a Cnalib exists. CameraNo must also be a
            // valid index into CnaValueArray. With CameraNo -1 or m_cna null, all thirteen labels
            // are left unbound.
            if ((this.m_cameraNo >= 0) && (this.m_cna != null))
			{
				// The three on/off readings, DetailOn, DetailLevelDepOn and DetailKneeApertureOn,
				// go through CnaBoolValueToStringConverter. The other ten go through
				// ShortToNormalPaintDataConverter.
				Binding bindingDetailOnOff = new Binding("DetailOn");
                // The array element is fetched here and stored as the source. If CnaValueArray
                // later holds a different object at this index, the label keeps following the
                // object it got now.
                bindingDetailOnOff.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
				// One-way: values flow from the camera data to the label only.
				bindingDetailOnOff.Mode = BindingMode.OneWay;
				bindingDetailOnOff.Converter = new CnaBoolValueToStringConverter();
				BindingOperations.SetBinding(this.DetailOnOff, Label.ContentProperty, bindingDetailOnOff);

				Binding bindingDetailLevel = new Binding("DetailLevel");
                bindingDetailLevel.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
				bindingDetailLevel.Mode = BindingMode.OneWay;
                // A new converter instance for each binding; no converter is shared between
                // labels.
                bindingDetailLevel.Converter = new ShortToNormalPaintDataConverter();
				BindingOperations.SetBinding(this.Level, Label.ContentProperty, bindingDetailLevel);

				Binding bindingDetailLimiter = new Binding("DetailLimiter");
                bindingDetailLimiter.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
				bindingDetailLimiter.Mode = BindingMode.OneWay;
                bindingDetailLimiter.Converter = new ShortToNormalPaintDataConverter();
				BindingOperations.SetBinding(this.Limiter, Label.ContentProperty, bindingDetailLimiter);

				Binding bindingDetailWLimiter = new Binding("DetailWLimiter");
                bindingDetailWLimiter.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
				bindingDetailWLimiter.Mode = BindingMode.OneWay;
                bindingDetailWLimiter.Converter = new ShortToNormalPaintDataConverter();
				BindingOperations.SetBinding(this.WLimiter, Label.ContentProperty, bindingDetailWLimiter);

				Binding bindingDetailBLimiter = new Binding("DetailBLimiter");
                bindingDetailBLimiter.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
				bindingDetailBLimiter.Mode = BindingMode.OneWay;
                bindingDetailBLimiter.Converter = new ShortToNormalPaintDataConverter();
				BindingOperations.SetBinding(this.BLimiter, Label.ContentProperty, bindingDetailBLimiter);
                
				Binding bindingDetailCrispening = new Binding("DetailCrispening");
                bindingDetailCrispening.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
				bindingDetailCrispening.Mode = BindingMode.OneWay;
                bindingDetailCrispening.Converter = new ShortToNormalPaintDataConverter();
				BindingOperations.SetBinding(this.Crispening, Label.ContentProperty, bindingDetailCrispening);

                // The Level Dep flag binds to DetailLevelDepOn and uses the flag converter, like
                // DetailOn above.
                Binding bindingDetailLevelDepOnOff = new Binding("DetailLevelDepOn");
                bindingDetailLevelDepOnOff.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                bindingDetailLevelDepOnOff.Mode = BindingMode.OneWay;
                bindingDetailLevelDepOnOff.Converter = new CnaBoolValueToStringConverter();
                BindingOperations.SetBinding(this.LevelDepOnOff, Label.ContentProperty, bindingDetailLevelDepOnOff);

                Binding bindingDetailLevelDep = new Binding("DetailLevelDep");
                bindingDetailLevelDep.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                bindingDetailLevelDep.Mode = BindingMode.OneWay;
                bindingDetailLevelDep.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(this.LevelDep, Label.ContentProperty, bindingDetailLevelDep);

                Binding bindingDetailHvRatio = new Binding("DetailHvRatio");
                bindingDetailHvRatio.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                bindingDetailHvRatio.Mode = BindingMode.OneWay;
                bindingDetailHvRatio.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(this.HvRatio, Label.ContentProperty, bindingDetailHvRatio);

                Binding bindingDetailFrequency = new Binding("DetailFrequency");
                bindingDetailFrequency.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                bindingDetailFrequency.Mode = BindingMode.OneWay;
                bindingDetailFrequency.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(this.Frequency, Label.ContentProperty, bindingDetailFrequency);

                Binding bindingDetailMixRatio = new Binding("DetailMixRatio");
                bindingDetailMixRatio.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                bindingDetailMixRatio.Mode = BindingMode.OneWay;
                bindingDetailMixRatio.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(this.MixRatio, Label.ContentProperty, bindingDetailMixRatio);

                // The knee aperture readings bind to DetailKneeApertureOn and DetailKneeAperture,
                // while the labels are named KneeAptOnOff and KneeApt.
                Binding bindingDetailKneeAptOnOff = new Binding("DetailKneeApertureOn");
                bindingDetailKneeAptOnOff.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                bindingDetailKneeAptOnOff.Mode = BindingMode.OneWay;
                bindingDetailKneeAptOnOff.Converter = new CnaBoolValueToStringConverter();
                BindingOperations.SetBinding(this.KneeAptOnOff, Label.ContentProperty, bindingDetailKneeAptOnOff);

                // Last data binding. When it sets KneeApt's Content, the KneeAptValue copy's
                // callback runs and, on the basis camera, updates BasisValueKneeApt.
                Binding bindingDetailKneeApt = new Binding("DetailKneeAperture");
                bindingDetailKneeApt.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                bindingDetailKneeApt.Mode = BindingMode.OneWay;
                bindingDetailKneeApt.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(this.KneeApt, Label.ContentProperty, bindingDetailKneeApt);
            }
		}

        #endregion
        #region SetBasisValueメソッド

        /// <summary>
        /// 基準カメラ番号変更時
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="args"></param>
        private static void OnBasisCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // Static callback registered with BasisCameraNoProperty. The cast holds because that
            // property is registered for this control type.
            MsuOverviewDetailControl impl = (MsuOverviewDetailControl)obj;
            // Reads the current value from the property; here that equals the new value in args.
            int basisCameraNo = (int)obj.GetValue(MsuOverviewDetailControl.BasisCameraNoProperty);
            // Example: the panel's basis camera moves from 1 to 3. On the control with CameraNo 3
            // the field becomes 3, SetBasisValue passes its equality test and copies all thirteen
            // label texts to the panel. On the control with CameraNo 1 the field also becomes 3,
            // but SetBasisValue skips because 3 differs from 1.
            if (impl.m_basisCameraNo != basisCameraNo)
            {
                impl.m_basisCameraNo = basisCameraNo;
                // null asks for all readings, unlike the per-property callbacks, which each pass
                // one GlobalIndex.
                impl.SetBasisValue(null);
            }
        }
        /// <summary>
        /// 依存関係プロパティの基準項目設定
        /// </summary>
        /// <param name="globalIndex"></param>
        private void SetBasisValue(int? globalIndex)
        {
            // Writes only when a panel is attached and this control's camera is the basis camera;
            // any other control returns without touching the panel. The casts below need m_panel
            // to be an MsuOverviewDetailPanelControl, and each label's Content must be a string or
            // null for the string cast.
            if ((m_panel != null)
                && (this.m_basisCameraNo == this.m_cameraNo))
            {
                // Each branch runs when globalIndex is null, meaning refresh all, or equals its
                // own property's GlobalIndex. That index is different for each registered
                // dependency property, so one changed reading updates one panel value.
                if ((globalIndex == null) || (globalIndex == DetailOnOffValueProperty.GlobalIndex))
                {
                    ((MsuOverviewDetailPanelControl)this.m_panel).BasisValueDetailOnOff = (string)this.DetailOnOff.Content;
                }
                // Example: Level text changes on the basis camera. LevelValueProperty's callback
                // passes its GlobalIndex, this branch matches, and every other branch compares
                // unequal and is skipped.
                if ((globalIndex == null) || (globalIndex == LevelValueProperty.GlobalIndex))
                {
                    ((MsuOverviewDetailPanelControl)this.m_panel).BasisValueLevel = (string)this.Level.Content;
                }
                if ((globalIndex == null) || (globalIndex == LimiterValueProperty.GlobalIndex))
                {
                    ((MsuOverviewDetailPanelControl)this.m_panel).BasisValueLimiter = (string)this.Limiter.Content;
                }
                if ((globalIndex == null) || (globalIndex == WLimiterValueProperty.GlobalIndex))
                {
                    ((MsuOverviewDetailPanelControl)this.m_panel).BasisValueWLimiter = (string)this.WLimiter.Content;
                }
                if ((globalIndex == null) || (globalIndex == BLimiterValueProperty.GlobalIndex))
                {
                    ((MsuOverviewDetailPanelControl)this.m_panel).BasisValueBLimiter = (string)this.BLimiter.Content;
                }
                if ((globalIndex == null) || (globalIndex == CrispeningValueProperty.GlobalIndex))
                {
                    ((MsuOverviewDetailPanelControl)this.m_panel).BasisValueCrispening = (string)this.Crispening.Content;
                }
                if ((globalIndex == null) || (globalIndex == LevelDepOnOffValueProperty.GlobalIndex))
                {
                    ((MsuOverviewDetailPanelControl)this.m_panel).BasisValueLevelDepOnOff = (string)this.LevelDepOnOff.Content;
                }
                if ((globalIndex == null) || (globalIndex == LevelDepValueProperty.GlobalIndex))
                {
                    ((MsuOverviewDetailPanelControl)this.m_panel).BasisValueLevelDep = (string)this.LevelDep.Content;
                }
                if ((globalIndex == null) || (globalIndex == HvRatioValueProperty.GlobalIndex))
                {
                    ((MsuOverviewDetailPanelControl)this.m_panel).BasisValueHvRatio = (string)this.HvRatio.Content;
                }
                if ((globalIndex == null) || (globalIndex == FrequencyValueProperty.GlobalIndex))
                {
                    ((MsuOverviewDetailPanelControl)this.m_panel).BasisValueFrequency = (string)this.Frequency.Content;
                }
                if ((globalIndex == null) || (globalIndex == MixRatioValueProperty.GlobalIndex))
                {
                    ((MsuOverviewDetailPanelControl)this.m_panel).BasisValueMixRatio = (string)this.MixRatio.Content;
                }
                if ((globalIndex == null) || (globalIndex == KneeAptOnOffValueProperty.GlobalIndex))
                {
                    ((MsuOverviewDetailPanelControl)this.m_panel).BasisValueKneeAptOnOff = (string)this.KneeAptOnOff.Content;
                }
                // The panel property written here is the second input of the KneeApt foreground
                // binding that Initialize sets on this control.
                if ((globalIndex == null) || (globalIndex == KneeAptValueProperty.GlobalIndex))
                {
                    ((MsuOverviewDetailPanelControl)this.m_panel).BasisValueKneeApt = (string)this.KneeApt.Content;
                }
            }
        }

        #endregion
        #region イベントハンドラー

        /// <summary>
        /// マウスクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // This preview handler also sees releases aimed at the child labels, because preview
            // events travel from the outer element toward the element under the pointer.
            this.FireClicked();
            // Marking the event handled stops the matching bubbling MouseLeftButtonUp from
            // reaching ordinary handlers. It is set even when no callback is registered.
            e.Handled = true;
        }

        #endregion
    }
}
