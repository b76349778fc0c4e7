/*
 * Shows one camera's gamma settings (on/off state, step selection, master level and red, green and
 * blue absolute gamma) as six labels, and colours them against a basis camera chosen by the owning
 * panel. Initialize binds each label's Content to this camera's entry in the CNA value array
 * through a converter. It binds each label's Foreground through a converter that receives the
 * label text, the panel's matching basis value and the panel's basis camera number. Each label's
 * Content is also mirrored into a string dependency property; when this control's camera is the
 * basis camera, that property's callback copies the text into the panel's matching BasisValue
 * property, which the Foreground bindings read. The panel's BasisCameraNo flows one way into this
 * control, CameraNo must be set before Initialize, and Uninitialize clears every binding so the
 * control can be initialized again.
 */
namespace Telririx.Controls.MsuOverviewAbsolute
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;

    using Telririx.Common.CnaClassLibrary;
    using Telririx.Common.OverviewIF;
    using Telririx.Common.MsuConverter;

    /// <summary>
    /// MSU絶対値調整ガンマコントロールクラス
    /// </summary>
    public partial class MsuOverviewAbsoluteGammaControl : System.Windows.Controls.UserControl, IOverviewCtrl
    {
        // CNA情報
        Cnalib m_cna;

        // 呼び出し元パネルクラス
        IOverviewPanel m_panel;

        // カメラ番号
        int m_cameraNo = -1;

        // 比較元カメラ番号
        int m_basisCameraNo = -1;

        /// <summary>コントロールクリック時 デリゲート</summary>
        event ClickDelegate m_clicked;

        /// <summary>
        /// 比較元カメラ番号 依存プロパティ
        /// </summary>
        public static readonly DependencyProperty BasisCameraNoProperty = DependencyProperty.Register(
            "BasisCameraNo",            // 依存プロパティ名称
            typeof(int),                // プロパティ値型情報
            typeof(MsuOverviewAbsoluteGammaControl),            // プロパティ等保有クラスの型情報
            new PropertyMetadata(
                -1,                     // 既定値
                new PropertyChangedCallback(OnBasisCameraNoChanged)     // プロパティ値変更時コールバック
            )
        );

        /// <summary>
        /// ガンマoffset setting 依存プロパティ
        /// </summary>
        public static readonly DependencyProperty GammaValueProperty = DependencyProperty.Register(
            "GammaValue",               // 依存プロパティ名称
            typeof(string),             // プロパティ値型情報
            typeof(MsuOverviewAbsoluteGammaControl),            // プロパティ等保有クラスの型情報
            new PropertyMetadata(
                string.Empty,           // 既定値
                new PropertyChangedCallback(
                    delegate(DependencyObject obj, DependencyPropertyChangedEventArgs args)
                        {
                            (obj as MsuOverviewAbsoluteGammaControl).SetBasisValue(args.Property.GlobalIndex);
                        }
                )           // プロパティ値変更時コールバック
            )
        );

        /// <summary>
        /// Like GammaValueProperty, this property only mirrors a label's Content (here Step)
        /// through a one-way binding set in Initialize. Its callback passes the property's
        /// GlobalIndex to SetBasisValue, so a change in one label updates only the panel's matching
        /// basis value, not all six. Without this mirror, label text changes coming from the CNA
        /// data would never reach the panel.
        /// </summary>
        public static readonly DependencyProperty StepValueProperty = DependencyProperty.Register(
            "StepValue",                // 依存プロパティ名称
            typeof(string),             // プロパティ値型情報
            typeof(MsuOverviewAbsoluteGammaControl),            // プロパティ等保有クラスの型情報
            new PropertyMetadata(
                string.Empty,           // 既定値
                new PropertyChangedCallback(
                    delegate(DependencyObject obj, DependencyPropertyChangedEventArgs args)
                        {
                            (obj as MsuOverviewAbsoluteGammaControl).SetBasisValue(args.Property.GlobalIndex);
                        }
                )           // プロパティ値変更時コールバック
            )
        );

        /// <summary>
        /// Mirror of the Master label's Content. Its change callback forwards the
        /// MasterValueProperty GlobalIndex, so SetBasisValue updates only the panel's
        /// BasisValueMaster.
        /// </summary>
        public static readonly DependencyProperty MasterValueProperty = DependencyProperty.Register(
            "MasterValue",              // 依存プロパティ名称
            typeof(string),             // プロパティ値型情報
            typeof(MsuOverviewAbsoluteGammaControl),            // プロパティ等保有クラスの型情報
            new PropertyMetadata(
                string.Empty,           // 既定値
                new PropertyChangedCallback(
                    delegate(DependencyObject obj, DependencyPropertyChangedEventArgs args)
                        {
                            (obj as MsuOverviewAbsoluteGammaControl).SetBasisValue(args.Property.GlobalIndex);
                        }
                )           // プロパティ値変更時コールバック
            )
        );

        /// <summary>
        /// Mirror of the Red label's Content. Its change callback forwards only the
        /// RedValueProperty GlobalIndex, which limits the panel update to BasisValueRed.
        /// </summary>
        public static readonly DependencyProperty RedValueProperty = DependencyProperty.Register(
            "RedValue",                 // 依存プロパティ名称
            typeof(string),             // プロパティ値型情報
            typeof(MsuOverviewAbsoluteGammaControl),            // プロパティ等保有クラスの型情報
            new PropertyMetadata(
                string.Empty,           // 既定値
                new PropertyChangedCallback(
                    delegate(DependencyObject obj, DependencyPropertyChangedEventArgs args)
                        {
                            (obj as MsuOverviewAbsoluteGammaControl).SetBasisValue(args.Property.GlobalIndex);
                        }
                )           // プロパティ値変更時コールバック
            )
        );

        /// <summary>
        /// Mirror of the Green label's Content. Its change callback forwards only the
        /// GreenValueProperty GlobalIndex, which limits the panel update to BasisValueGreen.
        /// </summary>
        public static readonly DependencyProperty GreenValueProperty = DependencyProperty.Register(
            "GreenValue",               // 依存プロパティ名称
            typeof(string),             // プロパティ値型情報
            typeof(MsuOverviewAbsoluteGammaControl),            // プロパティ等保有クラスの型情報
            new PropertyMetadata(
                string.Empty,           // 既定値
                new PropertyChangedCallback(
                    delegate(DependencyObject obj, DependencyPropertyChangedEventArgs args)
                        {
                            (obj as MsuOverviewAbsoluteGammaControl).SetBasisValue(args.Property.GlobalIndex);
                        }
                )           // プロパティ値変更時コールバック
            )
        );

        /// <summary>
        /// Mirror of the Blue label's Content. Its change callback forwards only the
        /// BlueValueProperty GlobalIndex, which limits the panel update to BasisValueBlue.
        /// </summary>
        public static readonly DependencyProperty BlueValueProperty = DependencyProperty.Register(
            "BlueValue",                // 依存プロパティ名称
            typeof(string),             // プロパティ値型情報
            typeof(MsuOverviewAbsoluteGammaControl),            // プロパティ等保有クラスの型情報
            new PropertyMetadata(
                string.Empty,           // 既定値
                new PropertyChangedCallback(
                    delegate(DependencyObject obj, DependencyPropertyChangedEventArgs args)
                        {
                            (obj as MsuOverviewAbsoluteGammaControl).SetBasisValue(args.Property.GlobalIndex);
                        }
                )           // プロパティ値変更時コールバック
            )
        );

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MsuOverviewAbsoluteGammaControl()
        {
            // Builds the XAML tree that holds the Gamma, Step, Master, Red, Green and Blue labels
            // used by every binding below. No bindings exist until Initialize is called, so a
            // freshly constructed control shows only what the XAML itself sets.
            InitializeComponent();
        }

        #region プロパティ

        /// <summary>
        /// パネルID
        /// </summary>
        public OverviewId PanelId
        {
            get
            {
                // The identifier is fixed, so every instance of this control reports the gamma
                // overview panel ID whatever camera it shows.
                return OverviewId.PI_OVERVIEW_GAMMA;
            }
        }

        /// <summary>
        /// カメラ番号
        /// </summary>
        public int CameraNo
        {
            get
            {
                return this.m_cameraNo;
            }
            // The setter only stores the number and does not rebind anything. Initialize copies it
            // into each Foreground converter parameter, and SetBindingToData uses it as the array
            // index. Changing it after Initialize therefore has no effect until the control is
            // uninitialized and initialized again.
            set
            {
                this.m_cameraNo = value;
            }
        }

        /// <summary>
        /// 比較元カメラ番号
        /// </summary>
        public int BasisCameraNo
        {
            // Read-only cache of the BasisCameraNo dependency property. The cache is kept by
            // OnBasisCameraNoChanged and compared against CameraNo in SetBasisValue.
            get
            {
                return this.m_basisCameraNo;
            }
        }

        /// <summary>
        /// 初期化済みフラグ
        /// </summary>
        public bool IsInitializedControl
        {
            get;
            // Set only inside this assembly. Initialize sets it to true and Uninitialize sets it
            // back to false, so each call is guarded from running twice in a row.
            internal set;
        }

        /// <summary>
        /// 表示 or 非表示
        /// </summary>
        public bool Visible
        {
            get
            {
                return this.Visibility == System.Windows.Visibility.Visible;
            }

            set
            {
                // False maps to Collapsed rather than Hidden, so a hidden control gives up its
                // layout space. The getter also reports false for a Hidden visibility set by other
                // code.
                if (value == true)
                {
                    this.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    this.Visibility = System.Windows.Visibility.Collapsed;
                }
            }
        }
        #endregion

        #region メソッド群

        /// <summary>
        /// コントロール初期化
        /// </summary>
        /// <param name="cna">CNA情報</param>
        /// <param name="panel">呼び出し元パネルクラス</param>
        public void Initialize(Cnalib cna, IOverviewPanel panel)
        {
            // A second call while already initialized is ignored entirely, including new cna or
            // panel arguments. To switch data source, panel or camera, call Uninitialize first.
            if (this.IsInitializedControl == false)
            {
                this.m_cna = cna;
                this.m_panel = panel;

                // 比較元カメラ番号←→Panel.BasisCameraNo
                Binding basisCameraNoBinding = new Binding();
                // One-way binding from the panel's BasisCameraNo. It keeps this control's
                // BasisCameraNo dependency property current, and every panel change fires
                // OnBasisCameraNoChanged.
                basisCameraNoBinding.Path = new PropertyPath("BasisCameraNo");
                basisCameraNoBinding.Source = this.m_panel;
                basisCameraNoBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, BasisCameraNoProperty, basisCameraNoBinding);

                //  ガンマOFFSET Control
                MultiBinding gfBinding = new MultiBinding();
                // First input to the Foreground converter is the label's own displayed text.
                gfBinding.Bindings.Add(
                    new Binding
                        {
                            Source = this.Gamma,
                            Path = new PropertyPath("Content"),
                            Mode = BindingMode.OneWay,
                        }
                );
                // Second input is the panel's basis value for the same item, so the converter can
                // compare this camera's text with the basis camera's text.
                gfBinding.Bindings.Add(
                    new Binding
                        {
                            Path = new PropertyPath("BasisValueGamma"),
                            Source = this.m_panel,
                            Mode = BindingMode.OneWay
                        }
                );
                // Third input is the basis camera number. A change of basis camera re-runs the
                // converter even before the basis value itself changes.
                gfBinding.Bindings.Add(
                    new Binding
                        {
                            Path = new PropertyPath("BasisCameraNo"),
                            Source = this.m_panel,
                            Mode = BindingMode.OneWay
                        }
                );
                // The camera number is copied into the parameter here, at Initialize time, as a
                // boxed int. A later CameraNo change does not reach this converter, which is why
                // CameraNo must be set before Initialize.
                gfBinding.ConverterParameter = this.CameraNo;
                gfBinding.Converter = new OverviewAbsoluteContentForegroundConverter();
                gfBinding.Mode = BindingMode.OneWay;
                // The MultiBinding targets the Gamma label's Foreground. The same three-input
                // pattern repeats below for Step, Master, Red, Green and Blue, each with its own
                // panel BasisValue property.
                BindingOperations.SetBinding(this.Gamma, Label.ForegroundProperty, gfBinding);

                // ガンマOFFSETセットBinding
                Binding gooBinding = new Binding();
                gooBinding.Path = new PropertyPath("Content");
                gooBinding.Source = this.Gamma;
                gooBinding.Mode = BindingMode.OneWay;
                // Mirrors the Gamma label's Content into GammaValue. Its change callback is what
                // pushes this camera's text to the panel when this camera is the basis.
                BindingOperations.SetBinding(this, MsuOverviewAbsoluteGammaControl.GammaValueProperty, gooBinding);

                //  調整SEL
                MultiBinding sfBinding = new MultiBinding();
                sfBinding.Bindings.Add(
                    new Binding
                        {
                            Source = this.Step,
                            Path = new PropertyPath("Content"),
                            Mode = BindingMode.OneWay,
                        }
                );
                sfBinding.Bindings.Add(
                    new Binding
                        {
                            Path = new PropertyPath("BasisValueStep"),
                            Source = this.m_panel,
                            Mode = BindingMode.OneWay
                        }
                );
                sfBinding.Bindings.Add(
                    new Binding
                        {
                            Path = new PropertyPath("BasisCameraNo"),
                            Source = this.m_panel,
                            Mode = BindingMode.OneWay
                        }
                );
                // Same converter parameter rule as for Gamma: the camera number is captured now,
                // not read live.
                sfBinding.ConverterParameter = this.CameraNo;
                sfBinding.Converter = new OverviewAbsoluteContentForegroundConverter();
                sfBinding.Mode = BindingMode.OneWay;
                // Foreground of the Step label compares its text with the panel's BasisValueStep.
                BindingOperations.SetBinding(this.Step, Label.ForegroundProperty, sfBinding);

                // 調整SELセットBinding
                Binding soBinding = new Binding();
                soBinding.Path = new PropertyPath("Content");
                soBinding.Source = this.Step;
                soBinding.Mode = BindingMode.OneWay;
                // Mirrors the Step label's Content into StepValue so that step changes reach the
                // panel's BasisValueStep.
                BindingOperations.SetBinding(this, MsuOverviewAbsoluteGammaControl.StepValueProperty, soBinding);

                //  マスター
                MultiBinding mmBinding = new MultiBinding();
                mmBinding.Bindings.Add(
                    new Binding
                        {
                            Source = this.Master,
                            Path = new PropertyPath("Content"),
                            Mode = BindingMode.OneWay,
                        }
                );
                mmBinding.Bindings.Add(
                    new Binding
                        {
                            Path = new PropertyPath("BasisValueMaster"),
                            Source = this.m_panel,
                            Mode = BindingMode.OneWay
                        }
                );
                mmBinding.Bindings.Add(
                    new Binding
                        {
                            Path = new PropertyPath("BasisCameraNo"),
                            Source = this.m_panel,
                            Mode = BindingMode.OneWay
                        }
                );
                // The camera number is captured here for the Master comparison.
                mmBinding.ConverterParameter = this.CameraNo;
                mmBinding.Converter = new OverviewAbsoluteContentForegroundConverter();
                mmBinding.Mode = BindingMode.OneWay;
                // Foreground of the Master label compares its text with the panel's
                // BasisValueMaster.
                BindingOperations.SetBinding(this.Master, Label.ForegroundProperty, mmBinding);

                // マスター
                Binding moBinding = new Binding();
                moBinding.Path = new PropertyPath("Content");
                moBinding.Source = this.Master;
                moBinding.Mode = BindingMode.OneWay;
                // Mirrors the Master label's Content into MasterValue so that master changes reach
                // the panel's BasisValueMaster.
                BindingOperations.SetBinding(this, MsuOverviewAbsoluteGammaControl.MasterValueProperty, moBinding);

                //  ガンマPattern:Red
                MultiBinding rrBinding = new MultiBinding();
                rrBinding.Bindings.Add(
                    new Binding
                        {
                            Source = this.Red,
                            Path = new PropertyPath("Content"),
                            Mode = BindingMode.OneWay,
                        }
                );
                rrBinding.Bindings.Add(
                    new Binding
                        {
                            Path = new PropertyPath("BasisValueRed"),
                            Source = this.m_panel,
                            Mode = BindingMode.OneWay
                        }
                );
                rrBinding.Bindings.Add(
                    new Binding
                        {
                            Path = new PropertyPath("BasisCameraNo"),
                            Source = this.m_panel,
                            Mode = BindingMode.OneWay
                        }
                );
                // The camera number is captured here for the Red comparison.
                rrBinding.ConverterParameter = this.CameraNo;
                rrBinding.Converter = new OverviewAbsoluteContentForegroundConverter();
                rrBinding.Mode = BindingMode.OneWay;
                // Foreground of the Red label compares its text with the panel's BasisValueRed.
                BindingOperations.SetBinding(this.Red, Label.ForegroundProperty, rrBinding);

                // ガンマPattern:Red
                Binding roBinding = new Binding();
                roBinding.Path = new PropertyPath("Content");
                roBinding.Source = this.Red;
                roBinding.Mode = BindingMode.OneWay;
                // Mirrors the Red label's Content into RedValue so that red changes reach the
                // panel's BasisValueRed.
                BindingOperations.SetBinding(this, MsuOverviewAbsoluteGammaControl.RedValueProperty, roBinding);

                //  ガンマPattern:Green
                MultiBinding ppBinding = new MultiBinding();
                ppBinding.Bindings.Add(
                    new Binding
                        {
                            Source = this.Green,
                            Path = new PropertyPath("Content"),
                            Mode = BindingMode.OneWay,
                        }
                );
                ppBinding.Bindings.Add(
                    new Binding
                        {
                            Path = new PropertyPath("BasisValueGreen"),
                            Source = this.m_panel,
                            Mode = BindingMode.OneWay
                        }
                );
                ppBinding.Bindings.Add(
                    new Binding
                        {
                            Path = new PropertyPath("BasisCameraNo"),
                            Source = this.m_panel,
                            Mode = BindingMode.OneWay
                        }
                );
                // The camera number is captured here for the Green comparison.
                ppBinding.ConverterParameter = this.CameraNo;
                ppBinding.Converter = new OverviewAbsoluteContentForegroundConverter();
                ppBinding.Mode = BindingMode.OneWay;
                // Foreground of the Green label compares its text with the panel's
                // BasisValueGreen.
                BindingOperations.SetBinding(this.Green, Label.ForegroundProperty, ppBinding);

                // ガンマPattern:Green
                Binding poBinding = new Binding();
                poBinding.Path = new PropertyPath("Content");
                poBinding.Source = this.Green;
                poBinding.Mode = BindingMode.OneWay;
                // Mirrors the Green label's Content into GreenValue so that green changes reach
                // the panel's BasisValueGreen.
                BindingOperations.SetBinding(this, MsuOverviewAbsoluteGammaControl.GreenValueProperty, poBinding);

                //  ガンマPattern:Blue
                MultiBinding bbBinding = new MultiBinding();
                bbBinding.Bindings.Add(
                    new Binding
                        {
                            Source = this.Blue,
                            Path = new PropertyPath("Content"),
                            Mode = BindingMode.OneWay,
                        }
                );
                bbBinding.Bindings.Add(
                    new Binding
                        {
                            Path = new PropertyPath("BasisValueBlue"),
                            Source = this.m_panel,
                            Mode = BindingMode.OneWay
                        }
                );
                bbBinding.Bindings.Add(
                    new Binding
                        {
                            Path = new PropertyPath("BasisCameraNo"),
                            Source = this.m_panel,
                            Mode = BindingMode.OneWay
                        }
                );
                // The camera number is captured here for the Blue comparison.
                bbBinding.ConverterParameter = this.CameraNo;
                bbBinding.Converter = new OverviewAbsoluteContentForegroundConverter();
                bbBinding.Mode = BindingMode.OneWay;
                // Foreground of the Blue label compares its text with the panel's BasisValueBlue.
                BindingOperations.SetBinding(this.Blue, Label.ForegroundProperty, bbBinding);

                // ガンマPattern:Blue
                Binding boBinding = new Binding();
                boBinding.Path = new PropertyPath("Content");
                boBinding.Source = this.Blue;
                boBinding.Mode = BindingMode.OneWay;
                // Mirrors the Blue label's Content into BlueValue so that blue changes reach the
                // panel's BasisValueBlue.
                BindingOperations.SetBinding(this, MsuOverviewAbsoluteGammaControl.BlueValueProperty, boBinding);

                // The data bindings are attached last, after the mirror bindings exist. Each
                // label's first real Content therefore passes through the value-property
                // callbacks, and the basis camera's control seeds the panel's basis values. This
                // only happens when CameraNo is non-negative and cna is not null.
                this.SetBindingToData();

                // The flag is set only after all bindings are in place. Uninitialize relies on it
                // to decide whether there is anything to tear down.
                this.IsInitializedControl = true;
            }
        }

        /// <summary>
        /// 初期化解放
        /// </summary>
        public void Uninitialize()
        {
            // Does nothing unless Initialize completed, so calling it twice is harmless.
            if (this.IsInitializedControl == true)
            {
                // Fields are reset before the bindings are cleared. With m_panel already null, the
                // value-property callbacks that fire as each mirror reverts to its empty default
                // return without touching the panel. Clearing the BasisCameraNo binding reverts it
                // to -1, which matches the reset cache, so no push is attempted.
                this.m_clicked = null;
                this.m_cna = null;
                this.m_panel = null;
                this.m_cameraNo = -1;
                this.m_basisCameraNo = -1;

                // 比較元カメラ番号
                if (BindingOperations.IsDataBound(this, MsuOverviewAbsoluteGammaControl.BasisCameraNoProperty) == true)
                {
                    // Detaches the control from the panel's BasisCameraNo so later panel changes
                    // no longer reach it.
                    BindingOperations.ClearBinding(this, MsuOverviewAbsoluteGammaControl.BasisCameraNoProperty);
                }

                if (BindingOperations.IsDataBound(this.Gamma, Label.ForegroundProperty) == true)
                {
                    // Each Foreground MultiBinding holds the panel as a source, so it is cleared
                    // along with the value mirrors below.
                    BindingOperations.ClearBinding(this.Gamma, Label.ForegroundProperty);
                }

                if (BindingOperations.IsDataBound(this, MsuOverviewAbsoluteGammaControl.GammaValueProperty) == true)
                {
                    BindingOperations.ClearBinding(this, MsuOverviewAbsoluteGammaControl.GammaValueProperty);
                }

                if (BindingOperations.IsDataBound(this.Step, Label.ForegroundProperty) == true)
                {
                    BindingOperations.ClearBinding(this.Step, Label.ForegroundProperty);
                }

                if (BindingOperations.IsDataBound(this, MsuOverviewAbsoluteGammaControl.StepValueProperty) == true)
                {
                    BindingOperations.ClearBinding(this, MsuOverviewAbsoluteGammaControl.StepValueProperty);
                }

                if (BindingOperations.IsDataBound(this.Master, Label.ForegroundProperty) == true)
                {
                    BindingOperations.ClearBinding(this.Master, Label.ForegroundProperty);
                }

                if (BindingOperations.IsDataBound(this, MsuOverviewAbsoluteGammaControl.MasterValueProperty) == true)
                {
                    BindingOperations.ClearBinding(this, MsuOverviewAbsoluteGammaControl.MasterValueProperty);
                }

                if (BindingOperations.IsDataBound(this.Red, Label.ForegroundProperty) == true)
                {
                    BindingOperations.ClearBinding(this.Red, Label.ForegroundProperty);
                }

                if (BindingOperations.IsDataBound(this, MsuOverviewAbsoluteGammaControl.RedValueProperty) == true)
                {
                    BindingOperations.ClearBinding(this, MsuOverviewAbsoluteGammaControl.RedValueProperty);
                }

                if (BindingOperations.IsDataBound(this.Green, Label.ForegroundProperty) == true)
                {
                    BindingOperations.ClearBinding(this.Green, Label.ForegroundProperty);
                }

                if (BindingOperations.IsDataBound(this, MsuOverviewAbsoluteGammaControl.GreenValueProperty) == true)
                {
                    BindingOperations.ClearBinding(this, MsuOverviewAbsoluteGammaControl.GreenValueProperty);
                }

                if (BindingOperations.IsDataBound(this.Blue, Label.ForegroundProperty) == true)
                {
                    BindingOperations.ClearBinding(this.Blue, Label.ForegroundProperty);
                }

                if (BindingOperations.IsDataBound(this, MsuOverviewAbsoluteGammaControl.BlueValueProperty) == true)
                {
                    BindingOperations.ClearBinding(this, MsuOverviewAbsoluteGammaControl.BlueValueProperty);
                }

                // Because m_cna is now null and m_cameraNo is -1, this call only removes the six
                // Content bindings to the CNA data and does not rebind them.
                this.SetBindingToData();

                // Clearing the flag lets a later Initialize call run again with a new panel, data
                // source or camera number.
                this.IsInitializedControl = false;
            }
        }

        /// <summary>
        /// クリック時コールバック設定
        /// </summary>
        /// <param name="clicked">コールバック デリゲート</param>
        public void SetClickCallback(ClickDelegate clicked)
        {
            // Holds a single delegate and replaces any earlier one. Passing null turns click
            // notification off, and Uninitialize also clears it.
            this.m_clicked = clicked;
        }

        /// <summary>
        /// クリック時について通知
        /// </summary>
        void FireClicked()
        {
            // Without a registered callback a click is silently ignored. The control passes itself
            // so the receiver can tell which camera's control was clicked.
            if (this.m_clicked != null)
            {
                this.m_clicked(this);
            }
        }

        /// <summary>
        /// 値更新時 強制見反映
        /// </summary>
        void SetBindingToData()
        {
            // ラベル
            if (BindingOperations.IsDataBound(Gamma, ContentProperty) == true)
            {
                // Existing Content bindings are removed first so that repeated calls never stack
                // bindings and so the labels stop following a previous camera's data.
                BindingOperations.ClearBinding(Gamma, ContentProperty);
            }

            if (BindingOperations.IsDataBound(Step, ContentProperty) == true)
            {
                BindingOperations.ClearBinding(Step, ContentProperty);
            }

            if (BindingOperations.IsDataBound(Master, ContentProperty) == true)
            {
                BindingOperations.ClearBinding(Master, ContentProperty);
            }

            if (BindingOperations.IsDataBound(Red, ContentProperty) == true)
            {
                BindingOperations.ClearBinding(Red, ContentProperty);
            }

            if (BindingOperations.IsDataBound(Green, ContentProperty) == true)
            {
                BindingOperations.ClearBinding(Green, ContentProperty);
            }

            if (BindingOperations.IsDataBound(Blue, ContentProperty) == true)
            {
                BindingOperations.ClearBinding(Blue, ContentProperty);
            }

            // Rebinding happens only with a valid camera number and data source; otherwise the
            // labels keep whatever content is left after the clears. m_cameraNo is used directly
            // as the index into CnaValueArray, so it must fall within that array's range.
            if (this.m_cameraNo >= 0 && this.m_cna != null)
            {
                // Each label binds to a different property of the same per-camera CNA entry, each
                // with its own converter. Gamma shows the GammaOn flag converted to text.
                Binding gammaOnBinding = new Binding();
                gammaOnBinding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                gammaOnBinding.Path = new PropertyPath("GammaOn");
                gammaOnBinding.Mode = BindingMode.OneWay;
                gammaOnBinding.Converter = new CnaBoolValueToStringConverter();
                BindingOperations.SetBinding(Gamma, ContentProperty, gammaOnBinding);

                // Step shows the GammaStep byte converted into a master-gamma selection text.
                Binding stepBinding = new Binding();
                stepBinding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                stepBinding.Path = new PropertyPath("GammaStep");
                stepBinding.Mode = BindingMode.OneWay;
                stepBinding.Converter = new ByteToMasterGammaSelectConverter();
                BindingOperations.SetBinding(Step, ContentProperty, stepBinding);

                // Master, Red, Green and Blue all use the same short-to-paint-data converter on
                // their respective values.
                Binding gammaMasterBinding = new Binding();
                gammaMasterBinding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                gammaMasterBinding.Path = new PropertyPath("GammaMaster");
                gammaMasterBinding.Mode = BindingMode.OneWay;
                gammaMasterBinding.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(Master, ContentProperty, gammaMasterBinding);

                Binding gammaRedBinding = new Binding();
                gammaRedBinding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                gammaRedBinding.Path = new PropertyPath("AbsoluteGammaR");
                gammaRedBinding.Mode = BindingMode.OneWay;
                gammaRedBinding.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(Red, ContentProperty, gammaRedBinding);

                Binding gammaGreenBinding = new Binding();
                gammaGreenBinding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                gammaGreenBinding.Path = new PropertyPath("AbsoluteGammaG");
                gammaGreenBinding.Mode = BindingMode.OneWay;
                gammaGreenBinding.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(Green, ContentProperty, gammaGreenBinding);

                Binding gammaBlueBinding = new Binding();
                gammaBlueBinding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                gammaBlueBinding.Path = new PropertyPath("AbsoluteGammaB");
                gammaBlueBinding.Mode = BindingMode.OneWay;
                gammaBlueBinding.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(Blue, ContentProperty, gammaBlueBinding);
            }
        }

        /// <summary>
        /// 比較元カメラ番号プロパティ変更時コールバック
        /// </summary>
        /// <param name="obj">イベント発火元オブジェクト</param>
        /// <param name="args">イベント引数</param>
        static void OnBasisCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // The new value is read back from the property instead of args.NewValue, and the cache
            // comparison skips work when the number did not really change.
            MsuOverviewAbsoluteGammaControl target = obj as MsuOverviewAbsoluteGammaControl;
            int n = (int)obj.GetValue(MsuOverviewAbsoluteGammaControl.BasisCameraNoProperty);
            if (target.m_basisCameraNo != n)
            {
                // Example: the panel changes BasisCameraNo from 0 to 2. Every control updates its
                // cache, but only the control whose CameraNo is 2 then passes the equality test in
                // SetBasisValue and pushes its six texts to the panel.
                target.m_basisCameraNo = n;

                // 全体反映
                target.SetBasisValue(null);
            }
        }

        /// <summary>
        /// 基準値を更新
        /// </summary>
        /// <param name="gi">変更対象の基準値UIControlのDependencyProperty（null時は全体）</param>
        void SetBasisValue(int? gi)
        {
            // Without a panel, which is the case before Initialize and after Uninitialize, no
            // basis value is written.
            if (this.m_panel != null)
            {
                //  調整特定?
                if (this.m_basisCameraNo == this.m_cameraNo)
                {
                    //  調整結果
                    if (gi == null || gi == MsuOverviewAbsoluteGammaControl.GammaValueProperty.GlobalIndex)
                    {
                        (this.m_panel as MsuOverviewAbsoluteGammaPanelControl).BasisValueGamma = (this.Gamma.Content as string);
                    }
                    // gi selects which basis value to write. null writes all six, as after a basis
                    // camera change; otherwise only the item whose mirror property's GlobalIndex
                    // matches is written. The panel is cast to
                    // MsuOverviewAbsoluteGammaPanelControl to reach its BasisValue setters, and
                    // 'as string' yields null when Content is not a string.
                    if (gi == null || gi == MsuOverviewAbsoluteGammaControl.StepValueProperty.GlobalIndex)
                    {
                        (this.m_panel as MsuOverviewAbsoluteGammaPanelControl).BasisValueStep = (this.Step.Content as string);
                    }
                    // Writes the Master label's text to the panel's BasisValueMaster for a full
                    // push or a Master-only change.
                    if (gi == null || gi == MsuOverviewAbsoluteGammaControl.MasterValueProperty.GlobalIndex)
                    {
                        (this.m_panel as MsuOverviewAbsoluteGammaPanelControl).BasisValueMaster = (this.Master.Content as string);
                    }
                    // Writes the Red label's text to the panel's BasisValueRed for a full push or
                    // a Red-only change.
                    if (gi == null || gi == MsuOverviewAbsoluteGammaControl.RedValueProperty.GlobalIndex)
                    {
                        (this.m_panel as MsuOverviewAbsoluteGammaPanelControl).BasisValueRed = (this.Red.Content as string);
                    }
                    // Writes the Green label's text to the panel's BasisValueGreen for a full push
                    // or a Green-only change.
                    if (gi == null || gi == MsuOverviewAbsoluteGammaControl.GreenValueProperty.GlobalIndex)
                    {
                        (this.m_panel as MsuOverviewAbsoluteGammaPanelControl).BasisValueGreen = (this.Green.Content as string);
                    }
                    // Writes the Blue label's text to the panel's BasisValueBlue for a full push
                    // or a Blue-only change.
                    if (gi == null || gi == MsuOverviewAbsoluteGammaControl.BlueValueProperty.GlobalIndex)
                    {
                        (this.m_panel as MsuOverviewAbsoluteGammaPanelControl).BasisValueBlue = (this.Blue.Content as string);
                    }
                }
            }
        }

        #endregion

        #region EventHandler

        private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The preview (tunnelling) release is used, so a click anywhere inside the control,
            // including on a child label, reports this control.
            this.FireClicked();
            // Marking the preview event handled also marks the matching bubbling MouseLeftButtonUp
            // as handled, so the inner elements' ordinary handlers do not react to the same
            // release.
            e.Handled = true;
        }

        #endregion
    }
}
