/*
 * Shows one camera's white clip on/off state and its master, red, green and blue levels in five
 * labels, read from the CNA value array entry chosen by CameraNo. Each label's colour is also set
 * against the matching values of a basis camera held by the owning panel. CameraNo must be set
 * before Initialize. Initialize stores the CNA and panel, then binds this control's BasisCameraNo
 * to the panel. It gives each label a foreground multi-binding fed by the label text, the panel's
 * matching basis value and the panel's basis camera, mirrors each label's text into a string
 * dependency property, and only then binds the label texts to the CNA data. When a mirrored value
 * or the basis camera changes and this control's camera is the basis camera, SetBasisValue writes
 * the label texts to the panel, whose values feed every such foreground binding. Uninitialize
 * drops the callback, data and bindings; a left-button release anywhere on the control is reported
 * through the registered click callback.
 */
namespace Telririx.Controls.MsuOverview
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using Telririx.Common.CnaClassLibrary;
    using Telririx.Common.MsuConverter;
    using Telririx.Common.OverviewIF;

    /// <summary>
    /// Telririx.Controls.MsuOverview.MsuOverviewWhiteClipControl クラス
    /// </summary>
    public partial class MsuOverviewWhiteClipControl : UserControl, IOverviewCtrl
    {
        /// <summary>
        /// BasisCameraNo 依存プロパティ
        /// </summary>
        public static readonly DependencyProperty BasisCameraNoProperty
            = DependencyProperty.Register(
                "BasisCameraNo",
                typeof(int),
                typeof(MsuOverviewWhiteClipControl),
                new PropertyMetadata(-1, new PropertyChangedCallback(OnBasisCameraNoChanged)));

        /// <summary>
        /// WhiteClipValue 依存プロパティ
        /// </summary>
        public static readonly DependencyProperty WhiteClipValueProperty
            = DependencyProperty.Register(
                "WhiteClipValue",
                typeof(string),
                typeof(MsuOverviewWhiteClipControl),
                new PropertyMetadata(string.Empty, (obj, args) => { ((MsuOverviewWhiteClipControl)obj).SetBasisValue(args.Property.GlobalIndex); }));

        /// <summary>
        /// MasterValue 依存プロパティ
        /// </summary>
        public static readonly DependencyProperty MasterValueProperty
            = DependencyProperty.Register(
                "MasterValue",
                typeof(string),
                typeof(MsuOverviewWhiteClipControl),
                new PropertyMetadata(string.Empty, (obj, args) => { ((MsuOverviewWhiteClipControl)obj).SetBasisValue(args.Property.GlobalIndex); }));

        /// <summary>
        /// RedValue 依存プロパティ
        /// </summary>
        public static readonly DependencyProperty RedValueProperty
            = DependencyProperty.Register(
                "RedValue",
                typeof(string),
                typeof(MsuOverviewWhiteClipControl),
                new PropertyMetadata(string.Empty, (obj, args) => { ((MsuOverviewWhiteClipControl)obj).SetBasisValue(args.Property.GlobalIndex); }));

        /// <summary>
        /// GreenValue 依存プロパティ
        /// </summary>
        public static readonly DependencyProperty GreenValueProperty
            = DependencyProperty.Register(
                "GreenValue",
                typeof(string),
                typeof(MsuOverviewWhiteClipControl),
                new PropertyMetadata(string.Empty, (obj, args) => { ((MsuOverviewWhiteClipControl)obj).SetBasisValue(args.Property.GlobalIndex); }));

        /// <summary>
        /// BlueValue 依存プロパティ
        /// </summary>
        public static readonly DependencyProperty BlueValueProperty
            = DependencyProperty.Register(
                "BlueValue",
                typeof(string),
                typeof(MsuOverviewWhiteClipControl),
                new PropertyMetadata(string.Empty, (obj, args) => { ((MsuOverviewWhiteClipControl)obj).SetBasisValue(args.Property.GlobalIndex); }));

        /// <summary>
        /// 状態値
        /// </summary>
        private int m_cameraNo = -1;

        /// <summary>
        /// 状態値
        /// </summary>
        private int m_basisCameraNo = -1;

        /// <summary>
        /// CNA
        /// </summary>
        private Cnalib m_cna;

        /// <summary>
        /// パネル
        /// </summary>
        private IOverviewPanel m_panel;

        /// <summary>
        /// 選択イベント
        /// </summary>
        private event ClickDelegate m_clicked;

        /// <summary>
        /// Initializes a new instance of the MsuOverviewWhiteClipControl class
        /// </summary>
        public MsuOverviewWhiteClipControl()
        {
            // Loads the markup that defines WhiteClip, Master, Red, Green and Blue; until
            // Initialize runs they carry no bindings at all.
            InitializeComponent();
        }

        /// <summary>
        /// コンポーネントのID
        /// </summary>
        public OverviewId PanelId
        {
            get
            {
                // Constant for every instance, whatever the camera number or initialization state.
                return OverviewId.PI_OVERVIEW_WHITE_CLIP;
            }
        }

        /// <summary>
        /// カメラの出力
        /// </summary>
        public int CameraNo
        {
            get { return m_cameraNo; }
            // Only stores the number and rebinds nothing. It must be set before Initialize,
            // because Initialize copies it into each foreground converter parameter and
            // SetBindingToData uses it as the index into CnaValueArray.
            set { m_cameraNo = value; }
        }

        /// <summary>
        /// 基準カメラの出力
        /// </summary>
        public int BasisCameraNo
        {
            // Returns the cached copy kept by OnBasisCameraNoChanged rather than the dependency
            // property itself, so it reads -1 until a differing panel value arrives and goes back
            // to -1 on Uninitialize.
            get { return m_basisCameraNo; }
        }

        /// <summary>
        /// 初期化済みコントロールの取得
        /// </summary>
        public bool IsInitializedControl { get; internal set; }

        /// <summary>
        /// 表示状態
        /// </summary>
        public bool Visible
        {
            get
            {
                // Hidden counts as not visible, the same as Collapsed.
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
                    // Collapsed rather than Hidden, so a hidden control also gives up its layout
                    // space.
                    this.Visibility = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Initialize
        /// </summary>
        /// <param name="cna">CNA</param>
        /// <param name="panel">コントロールのオーナーとなるパネル</param>
        public void Initialize(Cnalib cna, IOverviewPanel panel)
        {
            // A second call is ignored without replacing the CNA, the panel or any binding, so
            // Uninitialize must run before the control can be attached to another panel.
            if (!IsInitializedControl)
            {
                m_cna = cna;
                // The panel is stored before any binding is made, because SetBasisValue does
                // nothing while m_panel is null, and the mirrored value properties call it as soon
                // as label text arrives.
                m_panel = panel;

                //// Binding BasisCameraNo properties.
                var setBasisCameraNoProp = new System.Windows.Data.Binding();
                setBasisCameraNoProp.Source = m_panel;
                setBasisCameraNoProp.Path = new PropertyPath("BasisCameraNo");
                setBasisCameraNoProp.Mode = System.Windows.Data.BindingMode.OneWay;
                // One-way from the panel: each change there runs OnBasisCameraNoChanged, which
                // records the new basis camera and pushes this control's values if it is now the
                // basis.
                BindingOperations.SetBinding(this, MsuOverviewWhiteClipControl.BasisCameraNoProperty, setBasisCameraNoProp);

                // The converter receives three inputs in this order: the label's text, the panel's
                // basis white clip text and the panel's basis camera number. This control's camera
                // number is the parameter, so the colour is recomputed whenever any of the three
                // inputs changes.
                var setWhiteClipForeground = new System.Windows.Data.MultiBinding();

                // First input: the label's own text, so every change of the CNA value for this
                // camera re-evaluates its colour.
                var multiBindWhiteClipForegroundStringValue = new System.Windows.Data.Binding();
                multiBindWhiteClipForegroundStringValue.Source = this.WhiteClip;
                multiBindWhiteClipForegroundStringValue.Path = new PropertyPath("Content");
                multiBindWhiteClipForegroundStringValue.Mode = System.Windows.Data.BindingMode.OneWay;
                setWhiteClipForeground.Bindings.Add(multiBindWhiteClipForegroundStringValue);
                var multiBindWhiteClipForegroundMin = new System.Windows.Data.Binding();
                multiBindWhiteClipForegroundMin.Source = m_panel;
                multiBindWhiteClipForegroundMin.Path = new PropertyPath("BasisValueWhiteClip");
                multiBindWhiteClipForegroundMin.Mode = System.Windows.Data.BindingMode.OneWay;
                setWhiteClipForeground.Bindings.Add(multiBindWhiteClipForegroundMin);
                // Third input: the panel's basis camera, so moving the basis to another camera
                // recolours the label even when no text changes.
                var multiBindWhiteClipForegroundCameraNo = new System.Windows.Data.Binding();
                multiBindWhiteClipForegroundCameraNo.Source = m_panel;
                multiBindWhiteClipForegroundCameraNo.Path = new PropertyPath("BasisCameraNo");
                multiBindWhiteClipForegroundCameraNo.Mode = System.Windows.Data.BindingMode.OneWay;
                setWhiteClipForeground.Bindings.Add(multiBindWhiteClipForegroundCameraNo);

                // Captured by value at this moment; a later CameraNo change never reaches the
                // converter.
                setWhiteClipForeground.ConverterParameter = this.CameraNo;
                setWhiteClipForeground.Converter = new OverviewContentForegroundConverter();
                setWhiteClipForeground.Mode = System.Windows.Data.BindingMode.OneWay;
                BindingOperations.SetBinding(this.WhiteClip, Control.ForegroundProperty, setWhiteClipForeground);

                // Mirrors the label text into WhiteClipValue, so every text change raises that
                // property's callback. The callback passes its GlobalIndex to SetBasisValue, which
                // updates only the matching basis value on the panel.
                var setWhiteClipValueProp = new System.Windows.Data.Binding();
                setWhiteClipValueProp.Source = this.WhiteClip;
                setWhiteClipValueProp.Path = new PropertyPath("Content");
                setWhiteClipValueProp.Mode = System.Windows.Data.BindingMode.OneWay;
                BindingOperations.SetBinding(this, MsuOverviewWhiteClipControl.WhiteClipValueProperty, setWhiteClipValueProp);

                // Same three-input foreground binding and text mirror as for WhiteClip, paired
                // with the panel's BasisValueMaster.
                var setMasterForeground = new System.Windows.Data.MultiBinding();

                var multiBindMasterForegroundStringValue = new System.Windows.Data.Binding();
                multiBindMasterForegroundStringValue.Source = this.Master;
                multiBindMasterForegroundStringValue.Path = new PropertyPath("Content");
                multiBindMasterForegroundStringValue.Mode = System.Windows.Data.BindingMode.OneWay;
                setMasterForeground.Bindings.Add(multiBindMasterForegroundStringValue);
                var multiBindMasterForegroundMin = new System.Windows.Data.Binding();
                multiBindMasterForegroundMin.Source = m_panel;
                multiBindMasterForegroundMin.Path = new PropertyPath("BasisValueMaster");
                multiBindMasterForegroundMin.Mode = System.Windows.Data.BindingMode.OneWay;
                setMasterForeground.Bindings.Add(multiBindMasterForegroundMin);
                var multiBindMasterForegroundCameraNo = new System.Windows.Data.Binding();
                multiBindMasterForegroundCameraNo.Source = m_panel;
                multiBindMasterForegroundCameraNo.Path = new PropertyPath("BasisCameraNo");
                multiBindMasterForegroundCameraNo.Mode = System.Windows.Data.BindingMode.OneWay;
                setMasterForeground.Bindings.Add(multiBindMasterForegroundCameraNo);

                setMasterForeground.ConverterParameter = this.CameraNo;
                setMasterForeground.Converter = new OverviewContentForegroundConverter();
                setMasterForeground.Mode = System.Windows.Data.BindingMode.OneWay;
                BindingOperations.SetBinding(this.Master, Control.ForegroundProperty, setMasterForeground);

                var setMasterValueProp = new System.Windows.Data.Binding();
                setMasterValueProp.Source = this.Master;
                setMasterValueProp.Path = new PropertyPath("Content");
                setMasterValueProp.Mode = System.Windows.Data.BindingMode.OneWay;
                BindingOperations.SetBinding(this, MsuOverviewWhiteClipControl.MasterValueProperty, setMasterValueProp);

                // Same pattern for the red level, paired with the panel's BasisValueRed.
                var setRedForeground = new System.Windows.Data.MultiBinding();

                var multiBindRedForegroundStringValue = new System.Windows.Data.Binding();
                multiBindRedForegroundStringValue.Source = this.Red;
                multiBindRedForegroundStringValue.Path = new PropertyPath("Content");
                multiBindRedForegroundStringValue.Mode = System.Windows.Data.BindingMode.OneWay;
                setRedForeground.Bindings.Add(multiBindRedForegroundStringValue);
                var multiBindRedForegroundMin = new System.Windows.Data.Binding();
                multiBindRedForegroundMin.Source = m_panel;
                multiBindRedForegroundMin.Path = new PropertyPath("BasisValueRed");
                multiBindRedForegroundMin.Mode = System.Windows.Data.BindingMode.OneWay;
                setRedForeground.Bindings.Add(multiBindRedForegroundMin);
                var multiBindRedForegroundCameraNo = new System.Windows.Data.Binding();
                multiBindRedForegroundCameraNo.Source = m_panel;
                multiBindRedForegroundCameraNo.Path = new PropertyPath("BasisCameraNo");
                multiBindRedForegroundCameraNo.Mode = System.Windows.Data.BindingMode.OneWay;
                setRedForeground.Bindings.Add(multiBindRedForegroundCameraNo);

                setRedForeground.ConverterParameter = this.CameraNo;
                setRedForeground.Converter = new OverviewContentForegroundConverter();
                setRedForeground.Mode = System.Windows.Data.BindingMode.OneWay;
                BindingOperations.SetBinding(this.Red, Control.ForegroundProperty, setRedForeground);

                var setRedValueProp = new System.Windows.Data.Binding();
                setRedValueProp.Source = this.Red;
                setRedValueProp.Path = new PropertyPath("Content");
                setRedValueProp.Mode = System.Windows.Data.BindingMode.OneWay;
                BindingOperations.SetBinding(this, MsuOverviewWhiteClipControl.RedValueProperty, setRedValueProp);

                // Same pattern for the green level, paired with the panel's BasisValueGreen.
                var setGreenForeground = new System.Windows.Data.MultiBinding();

                var multiBindGreenForegroundStringValue = new System.Windows.Data.Binding();
                multiBindGreenForegroundStringValue.Source = this.Green;
                multiBindGreenForegroundStringValue.Path = new PropertyPath("Content");
                multiBindGreenForegroundStringValue.Mode = System.Windows.Data.BindingMode.OneWay;
                setGreenForeground.Bindings.Add(multiBindGreenForegroundStringValue);
                var multiBindGreenForegroundMin = new System.Windows.Data.Binding();
                multiBindGreenForegroundMin.Source = m_panel;
                multiBindGreenForegroundMin.Path = new PropertyPath("BasisValueGreen");
                multiBindGreenForegroundMin.Mode = System.Windows.Data.BindingMode.OneWay;
                setGreenForeground.Bindings.Add(multiBindGreenForegroundMin);
                var multiBindGreenForegroundCameraNo = new System.Windows.Data.Binding();
                multiBindGreenForegroundCameraNo.Source = m_panel;
                multiBindGreenForegroundCameraNo.Path = new PropertyPath("BasisCameraNo");
                multiBindGreenForegroundCameraNo.Mode = System.Windows.Data.BindingMode.OneWay;
                setGreenForeground.Bindings.Add(multiBindGreenForegroundCameraNo);

                setGreenForeground.ConverterParameter = this.CameraNo;
                setGreenForeground.Converter = new OverviewContentForegroundConverter();
                setGreenForeground.Mode = System.Windows.Data.BindingMode.OneWay;
                BindingOperations.SetBinding(this.Green, Control.ForegroundProperty, setGreenForeground);

                var setGreenValueProp = new System.Windows.Data.Binding();
                setGreenValueProp.Source = this.Green;
                setGreenValueProp.Path = new PropertyPath("Content");
                setGreenValueProp.Mode = System.Windows.Data.BindingMode.OneWay;
                BindingOperations.SetBinding(this, MsuOverviewWhiteClipControl.GreenValueProperty, setGreenValueProp);

                // Same pattern for the blue level, paired with the panel's BasisValueBlue.
                var setBlueForeground = new System.Windows.Data.MultiBinding();

                var multiBindBlueForegroundStringValue = new System.Windows.Data.Binding();
                multiBindBlueForegroundStringValue.Source = this.Blue;
                multiBindBlueForegroundStringValue.Path = new PropertyPath("Content");
                multiBindBlueForegroundStringValue.Mode = System.Windows.Data.BindingMode.OneWay;
                setBlueForeground.Bindings.Add(multiBindBlueForegroundStringValue);
                var multiBindBlueForegroundMin = new System.Windows.Data.Binding();
                multiBindBlueForegroundMin.Source = m_panel;
                multiBindBlueForegroundMin.Path = new PropertyPath("BasisValueBlue");
                multiBindBlueForegroundMin.Mode = System.Windows.Data.BindingMode.OneWay;
                setBlueForeground.Bindings.Add(multiBindBlueForegroundMin);
                var multiBindBlueForegroundCameraNo = new System.Windows.Data.Binding();
                multiBindBlueForegroundCameraNo.Source = m_panel;
                multiBindBlueForegroundCameraNo.Path = new PropertyPath("BasisCameraNo");
                multiBindBlueForegroundCameraNo.Mode = System.Windows.Data.BindingMode.OneWay;
                setBlueForeground.Bindings.Add(multiBindBlueForegroundCameraNo);

                setBlueForeground.ConverterParameter = this.CameraNo;
                setBlueForeground.Converter = new OverviewContentForegroundConverter();
                setBlueForeground.Mode = System.Windows.Data.BindingMode.OneWay;
                BindingOperations.SetBinding(this.Blue, Control.ForegroundProperty, setBlueForeground);

                var setBlueValueProp = new System.Windows.Data.Binding();
                setBlueValueProp.Source = this.Blue;
                setBlueValueProp.Path = new PropertyPath("Content");
                setBlueValueProp.Mode = System.Windows.Data.BindingMode.OneWay;
                BindingOperations.SetBinding(this, MsuOverviewWhiteClipControl.BlueValueProperty, setBlueValueProp);

                // Done last, after all mirrors exist, so the first values read from the CNA
                // already pass through the value callbacks and, for the basis camera, into the
                // panel.
                SetBindingToData();

                // Set only after every step above has run; if one of them throws, the flag stays
                // false and a later call repeats the whole setup.
                IsInitializedControl = true;
            }
        }

        /// <summary>
        /// Uninitialize
        /// </summary>
        public void Uninitialize()
        {
            // Does nothing unless Initialize completed, so a repeated call is ignored.
            if (IsInitializedControl)
            {
                // Callback
                this.m_clicked = null;

                // Data
                this.m_cna = null;
                // The panel is dropped before the bindings are cleared. When the mirrored
                // properties then fall back to empty strings, the value callbacks reach
                // SetBasisValue with m_panel null and write nothing to the panel.
                this.m_panel = null;
                m_cameraNo = -1;
                // Reset before the BasisCameraNo binding is removed: removal drops that property
                // back to its -1 default, and OnBasisCameraNoChanged then finds it equal to the
                // cached -1 and skips SetBasisValue.
                m_basisCameraNo = -1;

                // Clear bindings
                // Property
                if (System.Windows.Data.BindingOperations.IsDataBound(this, MsuOverviewWhiteClipControl.BasisCameraNoProperty))
                {
                    System.Windows.Data.BindingOperations.ClearBinding(this, MsuOverviewWhiteClipControl.BasisCameraNoProperty);
                }

                // Each label's foreground multi-binding and text mirror are removed as a pair; the
                // IsDataBound checks skip any binding that was never set.
                if (System.Windows.Data.BindingOperations.IsDataBound(this.WhiteClip, Control.ForegroundProperty))
                {
                    System.Windows.Data.BindingOperations.ClearBinding(this.WhiteClip, Control.ForegroundProperty);
                }
                if (System.Windows.Data.BindingOperations.IsDataBound(this, MsuOverviewWhiteClipControl.WhiteClipValueProperty))
                {
                    System.Windows.Data.BindingOperations.ClearBinding(this, MsuOverviewWhiteClipControl.WhiteClipValueProperty);
                }

                if (System.Windows.Data.BindingOperations.IsDataBound(this.Master, Control.ForegroundProperty))
                {
                    System.Windows.Data.BindingOperations.ClearBinding(this.Master, Control.ForegroundProperty);
                }
                if (System.Windows.Data.BindingOperations.IsDataBound(this, MsuOverviewWhiteClipControl.MasterValueProperty))
                {
                    System.Windows.Data.BindingOperations.ClearBinding(this, MsuOverviewWhiteClipControl.MasterValueProperty);
                }

                if (System.Windows.Data.BindingOperations.IsDataBound(this.Red, Control.ForegroundProperty))
                {
                    System.Windows.Data.BindingOperations.ClearBinding(this.Red, Control.ForegroundProperty);
                }
                if (System.Windows.Data.BindingOperations.IsDataBound(this, MsuOverviewWhiteClipControl.RedValueProperty))
                {
                    System.Windows.Data.BindingOperations.ClearBinding(this, MsuOverviewWhiteClipControl.RedValueProperty);
                }

                if (System.Windows.Data.BindingOperations.IsDataBound(this.Green, Control.ForegroundProperty))
                {
                    System.Windows.Data.BindingOperations.ClearBinding(this.Green, Control.ForegroundProperty);
                }
                if (System.Windows.Data.BindingOperations.IsDataBound(this, MsuOverviewWhiteClipControl.GreenValueProperty))
                {
                    System.Windows.Data.BindingOperations.ClearBinding(this, MsuOverviewWhiteClipControl.GreenValueProperty);
                }

                if (System.Windows.Data.BindingOperations.IsDataBound(this.Blue, Control.ForegroundProperty))
                {
                    System.Windows.Data.BindingOperations.ClearBinding(this.Blue, Control.ForegroundProperty);
                }
                if (System.Windows.Data.BindingOperations.IsDataBound(this, MsuOverviewWhiteClipControl.BlueValueProperty))
                {
                    System.Windows.Data.BindingOperations.ClearBinding(this, MsuOverviewWhiteClipControl.BlueValueProperty);
                }

                // With m_cna null and m_cameraNo reset to -1, this call only removes the five
                // label content bindings and creates none.
                SetBindingToData();

                // Cleared last, so that Initialize can attach the control again to the same panel
                // or another one.
                IsInitializedControl = false;
            }
        }

        /// <summary>
        /// Set select event call back
        /// </summary>
        /// <param name="clicked">コールバックメソッド</param>
        public void SetClickCallback(ClickDelegate clicked)
        {
            // Replaces any earlier callback instead of adding to it; passing null stops click
            // reporting.
            this.m_clicked = clicked;
        }

        /// <summary>
        /// 登録コールバックメソッドの実行指示
        /// </summary>
        private void FireClicked()
        {
            // With no callback registered, the mouse handler still marks the click handled, but
            // nothing is notified.
            if (this.m_clicked != null)
            {
                // Passes this control as the argument, so the receiver knows which camera's
                // control was clicked.
                this.m_clicked(this);
            }
        }

        /// <summary>
        /// バインディング情報の更新
        /// </summary>
        private void SetBindingToData()
        {
            // Clear Bindings
            if (System.Windows.Data.BindingOperations.IsDataBound(this.WhiteClip, Label.ContentProperty))
            {
                // Old content bindings are dropped first, so a call with no camera or no CNA
                // leaves the labels unbound instead of still following an earlier camera's entry.
                System.Windows.Data.BindingOperations.ClearBinding(this.WhiteClip, Label.ContentProperty);
            }

            if (System.Windows.Data.BindingOperations.IsDataBound(this.Master, Label.ContentProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.Master, Label.ContentProperty);
            }

            if (System.Windows.Data.BindingOperations.IsDataBound(this.Red, Label.ContentProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.Red, Label.ContentProperty);
            }

            if (System.Windows.Data.BindingOperations.IsDataBound(this.Green, Label.ContentProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.Green, Label.ContentProperty);
            }

            if (System.Windows.Data.BindingOperations.IsDataBound(this.Blue, Label.ContentProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.Blue, Label.ContentProperty);
            }

            // Needs both a non-negative camera number and a CNA. With CameraNo still -1, as before
            // Initialize or after Uninitialize, no label is bound. CameraNo must also be a valid
            // index into CnaValueArray.
            if (this.m_cameraNo >= 0 && this.m_cna != null)
            {
                var whiteclipOn = new System.Windows.Data.Binding();
                // All five bindings read from this same per-camera entry, each through its own
                // property path.
                whiteclipOn.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                whiteclipOn.Path = new PropertyPath("WhiteclipOn");
                whiteclipOn.Mode = System.Windows.Data.BindingMode.OneWay;
                // The on/off flag goes through a bool-to-string converter; the four level values
                // below share a short-to-paint-data converter instead.
                whiteclipOn.Converter = new CnaBoolValueToStringConverter();
                // Bind Status
                BindingOperations.SetBinding(this.WhiteClip, Label.ContentProperty, whiteclipOn);

                var whiteclipMaster = new System.Windows.Data.Binding();
                whiteclipMaster.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                whiteclipMaster.Path = new PropertyPath("WhiteclipMaster");
                whiteclipMaster.Mode = System.Windows.Data.BindingMode.OneWay;
                // SetBasisValue casts each label's content to string, so for the basis camera
                // these converters must return a string or null.
                whiteclipMaster.Converter = new ShortToNormalPaintDataConverter();
                // Bind Master
                BindingOperations.SetBinding(this.Master, Label.ContentProperty, whiteclipMaster);

                var whiteclipR = new System.Windows.Data.Binding();
                whiteclipR.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                whiteclipR.Path = new PropertyPath("WhiteclipR");
                whiteclipR.Mode = System.Windows.Data.BindingMode.OneWay;
                whiteclipR.Converter = new ShortToNormalPaintDataConverter();
                // Bind R
                BindingOperations.SetBinding(this.Red, Label.ContentProperty, whiteclipR);

                var whiteclipG = new System.Windows.Data.Binding();
                whiteclipG.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                whiteclipG.Path = new PropertyPath("WhiteclipG");
                whiteclipG.Mode = System.Windows.Data.BindingMode.OneWay;
                whiteclipG.Converter = new ShortToNormalPaintDataConverter();
                // Bind G
                BindingOperations.SetBinding(this.Green, Label.ContentProperty, whiteclipG);

                var whiteclipB = new System.Windows.Data.Binding();
                whiteclipB.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                whiteclipB.Path = new PropertyPath("WhiteclipB");
                whiteclipB.Mode = System.Windows.Data.BindingMode.OneWay;
                whiteclipB.Converter = new ShortToNormalPaintDataConverter();
                // Bind B
                BindingOperations.SetBinding(this.Blue, Label.ContentProperty, whiteclipB);
            }
        }

        /// <summary>
        /// 基準カメラ出力変更コールバック
        /// </summary>
        /// <param name="obj">依存オブジェクト</param>
        /// <param name="args">プロパティ変更イベントパラメータ</param>
        private static void OnBasisCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // The callback is static, so the instance is recovered from the sender; the property
            // is registered only on this type, which makes the cast hold.
            var myObj = (MsuOverviewWhiteClipControl)obj;

            // Read back from the property rather than from args.NewValue; inside the callback both
            // hold the new value.
            int basisCameraNo = (int)obj.GetValue(MsuOverviewWhiteClipControl.BasisCameraNoProperty);

            // Update data
            if (myObj.m_basisCameraNo != basisCameraNo)
            {
                // The cached copy is compared first, so a notification that brings back the value
                // already cached, such as the -1 default after Uninitialize, changes nothing.
                myObj.m_basisCameraNo = basisCameraNo;

                // Null asks SetBasisValue to copy all five values, since a new basis camera leaves
                // every basis value stale. Example: the panel's basis goes from 2 to 3; the
                // control with CameraNo 3 pushes its five label texts, while the one with CameraNo
                // 2 no longer matches and pushes nothing.
                myObj.SetBasisValue(null);
            }
        }

        /// <summary>
        /// 基準値反映処理
        /// </summary>
        private void SetBasisValue(int? gi)
        {
            // Skipped before Initialize and after Uninitialize, when no panel is held.
            if (this.m_panel != null)
            {
                // Only the basis camera's control writes to the panel; every other control just
                // reads the panel values through its foreground bindings. The casts below require
                // the panel given to Initialize to be an MsuOverviewWhiteClipPanelControl, or they
                // throw InvalidCastException here.
                if (this.m_basisCameraNo == this.m_cameraNo)
                {
                    // gi selects the value to copy: a mirrored property's callback passes its own
                    // GlobalIndex, so a change in the Red text updates only BasisValueRed, while
                    // null from OnBasisCameraNoChanged copies all five. Content is read directly;
                    // it holds the same text as the one-way mirror.
                    if (gi == null || gi == MsuOverviewWhiteClipControl.WhiteClipValueProperty.GlobalIndex)
                    {
                        // Call panel.
                        ((MsuOverviewWhiteClipPanelControl)this.m_panel).BasisValueWhiteClip = (string)this.WhiteClip.Content;
                    }

                    if (gi == null || gi == MsuOverviewWhiteClipControl.MasterValueProperty.GlobalIndex)
                    {
                        // Call panel.
                        ((MsuOverviewWhiteClipPanelControl)this.m_panel).BasisValueMaster = (string)this.Master.Content;
                    }

                    if (gi == null || gi == MsuOverviewWhiteClipControl.RedValueProperty.GlobalIndex)
                    {
                        // Call panel.
                        ((MsuOverviewWhiteClipPanelControl)this.m_panel).BasisValueRed = (string)this.Red.Content;
                    }

                    if (gi == null || gi == MsuOverviewWhiteClipControl.GreenValueProperty.GlobalIndex)
                    {
                        // Call panel.
                        ((MsuOverviewWhiteClipPanelControl)this.m_panel).BasisValueGreen = (string)this.Green.Content;
                    }

                    if (gi == null || gi == MsuOverviewWhiteClipControl.BlueValueProperty.GlobalIndex)
                    {
                        // Call panel.
                        ((MsuOverviewWhiteClipPanelControl)this.m_panel).BasisValueBlue = (string)this.Blue.Content;
                    }
                }
            }
        }

        /// <summary>
        /// PreviewMouseLeftButtonUp イベントのハンドラ
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void UserControl_PreviewMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Preview events tunnel from the root down, so a left-button release over any part of
            // the control, labels included, reaches this handler first.
            this.FireClicked();

            // Marking it handled keeps the release from the elements inside and from the bubbling
            // MouseLeftButtonUp, so the click counts once, for the whole control.
            e.Handled = true;
        }
    }
}
