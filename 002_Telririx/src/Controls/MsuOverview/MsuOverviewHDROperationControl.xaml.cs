/*
 * Shows one camera's HDR operation settings as a row of labels and colours each label by comparing
 * it with the same setting on a basis camera chosen by the owning panel. Initialize binds the
 * panel's basis camera number and per-item basis values into a Foreground multibinding for each
 * label. It also mirrors each label's Content into a string dependency property. SetBindingToData
 * then binds each Content to the camera's entry in the CNA value array. When this control is the
 * basis camera, SetBasisValue copies the label text back to the panel. CameraNo must be set before
 * Initialize, and Uninitialize undoes all of this wiring.
 */
using Telririx.Common;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Data;
using OverviewIF=Telririx.Common.OverviewIF;
using System;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// 表示用コントロール(HDR操作設定)。
    /// </summary>
    public partial class MsuOverviewHDROperationControl : System.Windows.Controls.UserControl, OverviewIF.IOverviewCtrl
    {
        #region メンバ変数
        /// <summary>
        /// Set by Initialize and set back to null by Uninitialize. SetBindingToData binds data only
        /// while this is non-null.
        /// </summary>
        private Cnalib m_cna = null;										// CNAライブラリ
        /// <summary>
        /// Supplies BasisCameraNo and the BasisValue* properties used as binding sources.
        /// SetBasisValue casts it to MsuOverviewHDROperationPanelControl before writing. While it
        /// is null, nothing is written back to the panel.
        /// </summary>
        private OverviewIF.IOverviewPanel m_panel = null;					// Overviewパネル参照
        /// <summary>
        /// Holds a single callback. SetClickCallback overwrites it rather than adding to it, and
        /// Uninitialize sets it back to null.
        /// </summary>
        private event OverviewIF.ClickDelegate m_clicked = null;			// クリックイベント
        /// <summary>
        /// Index into the CNA value array. The value -1 means no camera, and SetBindingToData then
        /// leaves every label without a data binding.
        /// </summary>
        private int m_cameraNo = -1;										// 対象カメラ番号
        /// <summary>
        /// Cached copy of the BasisCameraNo dependency property, kept up to date by
        /// OnBasisCameraNoChanged. SetBasisValue compares it with m_cameraNo. Uninitialize resets
        /// it to -1.
        /// </summary>
        private int m_basisCameraNo = -1;									// 基準カメラ番号
        #endregion

        #region 依存プロパティ定義
        /// <summary>
        /// Bound one-way to the panel's BasisCameraNo in Initialize. Its change callback updates
        /// m_basisCameraNo and refreshes all basis values. The CLR property BasisCameraNo returns
        /// the cached field, not GetValue of this property.
        /// </summary>
        public static readonly DependencyProperty BasisCameraNoProperty =					// 基準カメラ番号
            DependencyProperty.Register("BasisCameraNo", typeof(int), typeof(MsuOverviewHDROperationControl), new PropertyMetadata(-1, OnBasisCameraNoChanged));

        #region HDR操作用設定値プロパティ(表示値用)
        /// <summary>
        /// Each string property in this region mirrors one label's Content through a one-way
        /// binding set in Initialize. It is not displayed; it acts as a change relay. Whenever the
        /// mirrored Content changes, the callback passes the property's GlobalIndex to
        /// SetBasisValue, so only the matching basis value on the panel is rewritten. The default
        /// is String.Empty, so a Content that becomes an empty string from the default raises no
        /// callback.
        /// </summary>
        public static readonly DependencyProperty HDRBlackOffsetValueProperty =		 		// HDRBlackOfset(表示値)
            DependencyProperty.Register("HDRBlackOffsetValue", typeof(string), typeof(MsuOverviewHDROperationControl),
                new PropertyMetadata(String.Empty, ((obj, args) => { ((MsuOverviewHDROperationControl)obj).SetBasisValue(args.Property.GlobalIndex); })));
        public static readonly DependencyProperty HDRSDRGainValueProperty =					// HDRSDRGain(表示値)
            DependencyProperty.Register("HDRSDRGainValue", typeof(string), typeof(MsuOverviewHDROperationControl),														// 基準値変更通知
                new PropertyMetadata(String.Empty, ((obj, args) => { ((MsuOverviewHDROperationControl)obj).SetBasisValue(args.Property.GlobalIndex); })));
        public static readonly DependencyProperty HDRTargetWhiteValueProperty =				// HDRTargetWhite(表示値)
            DependencyProperty.Register("HDRTargetWhiteValue", typeof(string), typeof(MsuOverviewHDROperationControl),														// 基準値変更通知
                new PropertyMetadata(String.Empty, ((obj, args) => { ((MsuOverviewHDROperationControl)obj).SetBasisValue(args.Property.GlobalIndex); })));
        /// <summary>
        /// Registered under the name HDRKneeOn, without the Value suffix the field carries. The
        /// remaining properties below follow the same naming. String-based references such as XAML
        /// or property paths must use the registered name.
        /// </summary>
        public static readonly DependencyProperty HDRKneeOnValueProperty =					// HDRKneeOn(表示値)
            DependencyProperty.Register("HDRKneeOn", typeof(string), typeof(MsuOverviewHDROperationControl),														// 基準値変更通知
                new PropertyMetadata(String.Empty, ((obj, args) => { ((MsuOverviewHDROperationControl)obj).SetBasisValue(args.Property.GlobalIndex); })));
        public static readonly DependencyProperty HDRKneePointValueProperty =				// HDRKneePoint(表示値)
            DependencyProperty.Register("HDRKneePoint", typeof(string), typeof(MsuOverviewHDROperationControl),														// 基準値変更通知
                new PropertyMetadata(String.Empty, ((obj, args) => { ((MsuOverviewHDROperationControl)obj).SetBasisValue(args.Property.GlobalIndex); })));
        public static readonly DependencyProperty HDRKneeSlopeValueProperty =				// HDRKneeSlope(表示値)
            DependencyProperty.Register("HDRKneeSlope", typeof(string), typeof(MsuOverviewHDROperationControl),														// 基準値変更通知
                new PropertyMetadata(String.Empty, ((obj, args) => { ((MsuOverviewHDROperationControl)obj).SetBasisValue(args.Property.GlobalIndex); })));
        public static readonly DependencyProperty HDRWhiteClipOnValueProperty =				// HDRWhiteClipOn(表示値)
            DependencyProperty.Register("HDRWhiteClipOn", typeof(string), typeof(MsuOverviewHDROperationControl),														// 基準値変更通知
                new PropertyMetadata(String.Empty, ((obj, args) => { ((MsuOverviewHDROperationControl)obj).SetBasisValue(args.Property.GlobalIndex); })));
        public static readonly DependencyProperty HDRWhiteClipLevelValueProperty =			// HDRWhiteClipLevel(表示値)
            DependencyProperty.Register("HDRWhiteClipLevel", typeof(string), typeof(MsuOverviewHDROperationControl),														// 基準値変更通知
                new PropertyMetadata(String.Empty, ((obj, args) => { ((MsuOverviewHDROperationControl)obj).SetBasisValue(args.Property.GlobalIndex); })));
        public static readonly DependencyProperty HDRBlackCompressionOnValueProperty =		// HDRBlackCompressionOn(表示値)
            DependencyProperty.Register("HDRBlackCompressionOn", typeof(string), typeof(MsuOverviewHDROperationControl),														// 基準値変更通知
                new PropertyMetadata(String.Empty, ((obj, args) => { ((MsuOverviewHDROperationControl)obj).SetBasisValue(args.Property.GlobalIndex); })));
        public static readonly DependencyProperty HDRBlackClipOnValueProperty =				// HDRBlackClipOn(表示値)
            DependencyProperty.Register("HDRBlackClipOn", typeof(string), typeof(MsuOverviewHDROperationControl),														// 基準値変更通知
                new PropertyMetadata(String.Empty, ((obj, args) => { ((MsuOverviewHDROperationControl)obj).SetBasisValue(args.Property.GlobalIndex); })));
        #endregion
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MsuOverviewHDROperationControl()
        {
            // Creates the named labels declared in XAML. None of them is bound until Initialize
            // runs.
            InitializeComponent();
        }
        #endregion

        #region プロパティアクセサ

        /// <summary>
        /// オーバービュー表示一覧にある自コントロールの種別を取得する。
        /// </summary>
        /// <returns>OverviewId</returns>
        public OverviewIF.OverviewId PanelId
        {
            // Fixed identifier that the overview list uses to recognise this kind of control. It
            // does not depend on camera or state.
            get { return OverviewIF.OverviewId.PI_OVERVIEW_HDR_OPERATION; }
        }
        /// <summary>
        /// 対象カメラ番号を設定または取得する。
        /// </summary>
        public int CameraNo
        {
            // The value is only stored here. The converter parameters and data bindings created by
            // Initialize keep the number seen at that time. Uninitialize resets it to -1, so it
            // must be set again before the next Initialize.
            set { m_cameraNo = value; }
            get { return m_cameraNo; }
        }
        /// <summary>
        /// 基準比較対象のカメラ番号を取得する。
        /// </summary>
        public int BasisCameraNo
        {
            // Returns the cached field, not the bound dependency property. It stays -1 until the
            // panel's binding delivers a different number.
            get { return m_basisCameraNo; }
        }
        /// <summary>
        /// コントロールが初期化済みかを取得する。
        /// </summary>
        public bool IsInitializedControl
        {
            // Initialize and Uninitialize set this flag, so each runs its body once per cycle and
            // a repeated call does nothing. Only this assembly can set it.
            get;
            internal set;
        }
        /// <summary>
        /// フレームが表示状態かを取得または設定する。
        /// </summary>
        /// <value>true:表示 / false:非表示</value>
        public bool Visible
        {
            // Only Visibility.Visible counts as shown, so a control set to Hidden elsewhere reads
            // as false, the same as Collapsed.
            get { return (Visibility == Visibility.Visible); }
            set
            {
                if (value == true)
                {
                    Visibility = Visibility.Visible;
                }
                else
                {
                    // Uses Collapsed rather than Hidden, so the control gives up its layout space
                    // as well as being hidden.
                    Visibility = Visibility.Collapsed;
                }
            }
        }

        #endregion

        #region IOverviewCtrlインターフェイスの実装

        /// <summary>
        /// コントロールを初期化する。
        /// </summary>
        /// <param name="cna">CNAライブラリ参照</param>
        /// <param name="panel">パネル参照</param>
        public void Initialize(Cnalib cna, OverviewIF.IOverviewPanel panel)
        {
            // A second Initialize without an Uninitialize in between is ignored, including any new
            // cna or panel passed in that call.
            if (IsInitializedControl == false)
            {
                // パラメータ設定
                m_cna = cna;
                // Both references must be stored before the bindings below are created. The
                // bindings use the panel as their Source, and the change callbacks they trigger
                // check m_panel.
                m_panel = panel;

                // 基準カメラ番号のバインド
                Binding bind;
                bind = new Binding();
                bind.Source = m_panel;
                bind.Path = new PropertyPath("BasisCameraNo");
                bind.Mode = BindingMode.OneWay;
                // Setting this binding fires OnBasisCameraNoChanged as soon as the panel's number
                // differs from -1. At that moment no label has data yet, so a basis-camera control
                // pushes whatever the labels currently hold.
                BindingOperations.SetBinding(this, BasisCameraNoProperty, bind);

                // HDRブラックオフセット
                MultiBinding multiBind = new MultiBinding();
                // The converter receives its inputs in this order: the label's own text, the
                // panel's basis text for the same item, and the panel's basis camera number.
                // CameraNo is passed as the parameter. For example, camera 2 with basis camera 5
                // sees its own text, camera 5's text, 5, and then parameter 2. Any change to one
                // of the three inputs re-evaluates the colour.
                multiBind.Bindings.Add(new Binding() { Source = HDRBlackOffset, Path = new PropertyPath("Content"), Mode = BindingMode.OneWay });
                multiBind.Bindings.Add(new Binding() { Source = m_panel, Path = new PropertyPath("BasisValueHDRBlackOffset"), Mode = BindingMode.OneWay });
                multiBind.Bindings.Add(new Binding() { Source = m_panel, Path = new PropertyPath("BasisCameraNo"), Mode = BindingMode.OneWay });
                // This parameter is a copy of CameraNo taken now, so changing CameraNo later does
                // not reach this converter.
                multiBind.ConverterParameter = CameraNo;
                multiBind.Converter = new OverviewContentForegroundConverter();
                multiBind.Mode = BindingMode.OneWay;
                // The target is the label's Foreground, so the converter's result becomes the
                // label's text colour.
                BindingOperations.SetBinding(HDRBlackOffset, ForegroundProperty, multiBind);

                bind = new Binding();
                bind.Source = HDRBlackOffset;
                bind.Path = new PropertyPath("Content");
                bind.Mode = BindingMode.OneWay;
                // Mirroring Content into the Value property makes every Content change reach
                // SetBasisValue. It is set before SetBindingToData, so the first data value that
                // arrives is already relayed to the panel.
                BindingOperations.SetBinding(this, HDRBlackOffsetValueProperty, bind);

                // HDRSDRゲイン
                multiBind = new MultiBinding();
                // This block follows the same pattern as the black offset block, and every block
                // below does the same with its own label. The label and the panel's BasisValue
                // property name are the only differences. A mistyped path does not throw in WPF
                // binding; the value simply stays unset.
                multiBind.Bindings.Add(new Binding() { Source = HDRSDRGain, Path = new PropertyPath("Content"), Mode = BindingMode.OneWay });
                multiBind.Bindings.Add(new Binding() { Source = m_panel, Path = new PropertyPath("BasisValueHDRSDRGain"), Mode = BindingMode.OneWay });
                multiBind.Bindings.Add(new Binding() { Source = m_panel, Path = new PropertyPath("BasisCameraNo"), Mode = BindingMode.OneWay });
                multiBind.ConverterParameter = CameraNo;
                multiBind.Converter = new OverviewContentForegroundConverter();
                multiBind.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(HDRSDRGain, ForegroundProperty, multiBind);

                bind = new Binding();
                bind.Source = HDRSDRGain;
                bind.Path = new PropertyPath("Content");
                bind.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, HDRSDRGainValueProperty, bind);

                // HDRターゲットホワイト
                multiBind = new MultiBinding();
                multiBind.Bindings.Add(new Binding() { Source = HDRTargetWhite, Path = new PropertyPath("Content"), Mode = BindingMode.OneWay });
                multiBind.Bindings.Add(new Binding() { Source = m_panel, Path = new PropertyPath("BasisValueHDRTargetWhite"), Mode = BindingMode.OneWay });
                multiBind.Bindings.Add(new Binding() { Source = m_panel, Path = new PropertyPath("BasisCameraNo"), Mode = BindingMode.OneWay });
                multiBind.ConverterParameter = CameraNo;
                multiBind.Converter = new OverviewContentForegroundConverter();
                multiBind.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(HDRTargetWhite, ForegroundProperty, multiBind);

                bind = new Binding();
                bind.Source = HDRTargetWhite;
                bind.Path = new PropertyPath("Content");
                bind.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, HDRTargetWhiteValueProperty, bind);

                // HDRキールオン
                multiBind = new MultiBinding();
                multiBind.Bindings.Add(new Binding() { Source = HDRKneeOn, Path = new PropertyPath("Content"), Mode = BindingMode.OneWay });
                multiBind.Bindings.Add(new Binding() { Source = m_panel, Path = new PropertyPath("BasisValueHDRKneeOn"), Mode = BindingMode.OneWay });
                multiBind.Bindings.Add(new Binding() { Source = m_panel, Path = new PropertyPath("BasisCameraNo"), Mode = BindingMode.OneWay });
                multiBind.ConverterParameter = CameraNo;
                multiBind.Converter = new OverviewContentForegroundConverter();
                multiBind.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(HDRKneeOn, ForegroundProperty, multiBind);

                bind = new Binding();
                bind.Source = HDRKneeOn;
                bind.Path = new PropertyPath("Content");
                bind.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, HDRKneeOnValueProperty, bind);

                // HDRキールポイント
                multiBind = new MultiBinding();
                multiBind.Bindings.Add(new Binding() { Source = HDRKneePoint, Path = new PropertyPath("Content"), Mode = BindingMode.OneWay });
                multiBind.Bindings.Add(new Binding() { Source = m_panel, Path = new PropertyPath("BasisValueHDRKneePoint"), Mode = BindingMode.OneWay });
                multiBind.Bindings.Add(new Binding() { Source = m_panel, Path = new PropertyPath("BasisCameraNo"), Mode = BindingMode.OneWay });
                multiBind.ConverterParameter = CameraNo;
                multiBind.Converter = new OverviewContentForegroundConverter();
                multiBind.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(HDRKneePoint, ForegroundProperty, multiBind);

                bind = new Binding();
                bind.Source = HDRKneePoint;
                bind.Path = new PropertyPath("Content");
                bind.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, HDRKneePointValueProperty, bind);

                // HDRキールスロープ
                multiBind = new MultiBinding();
                multiBind.Bindings.Add(new Binding() { Source = HDRKneeSlope, Path = new PropertyPath("Content"), Mode = BindingMode.OneWay });
                multiBind.Bindings.Add(new Binding() { Source = m_panel, Path = new PropertyPath("BasisValueHDRKneeSlope"), Mode = BindingMode.OneWay });
                multiBind.Bindings.Add(new Binding() { Source = m_panel, Path = new PropertyPath("BasisCameraNo"), Mode = BindingMode.OneWay });
                multiBind.ConverterParameter = CameraNo;
                multiBind.Converter = new OverviewContentForegroundConverter();
                multiBind.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(HDRKneeSlope, ForegroundProperty, multiBind);

                bind = new Binding();
                bind.Source = HDRKneeSlope;
                bind.Path = new PropertyPath("Content");
                bind.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, HDRKneeSlopeValueProperty, bind);

                // HDRホワイトクリップ有効
                multiBind = new MultiBinding();
                multiBind.Bindings.Add(new Binding() { Source = HDRWhiteClipOn, Path = new PropertyPath("Content"), Mode = BindingMode.OneWay });
                multiBind.Bindings.Add(new Binding() { Source = m_panel, Path = new PropertyPath("BasisValueHDRWhiteClipOn"), Mode = BindingMode.OneWay });
                multiBind.Bindings.Add(new Binding() { Source = m_panel, Path = new PropertyPath("BasisCameraNo"), Mode = BindingMode.OneWay });
                multiBind.ConverterParameter = CameraNo;
                multiBind.Converter = new OverviewContentForegroundConverter();
                multiBind.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(HDRWhiteClipOn, ForegroundProperty, multiBind);

                bind = new Binding();
                bind.Source = HDRWhiteClipOn;
                bind.Path = new PropertyPath("Content");
                bind.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, HDRWhiteClipOnValueProperty, bind);

                // HDRホワイトクリップレベル
                multiBind = new MultiBinding();
                multiBind.Bindings.Add(new Binding() { Source = HDRWhiteClipLevel, Path = new PropertyPath("Content"), Mode = BindingMode.OneWay });
                multiBind.Bindings.Add(new Binding() { Source = m_panel, Path = new PropertyPath("BasisValueHDRWhiteClipLevel"), Mode = BindingMode.OneWay });
                multiBind.Bindings.Add(new Binding() { Source = m_panel, Path = new PropertyPath("BasisCameraNo"), Mode = BindingMode.OneWay });
                multiBind.ConverterParameter = CameraNo;
                multiBind.Converter = new OverviewContentForegroundConverter();
                multiBind.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(HDRWhiteClipLevel, ForegroundProperty, multiBind);

                bind = new Binding();
                bind.Source = HDRWhiteClipLevel;
                bind.Path = new PropertyPath("Content");
                bind.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, HDRWhiteClipLevelValueProperty, bind);

                // HDRブラックコンプレッション有効
                multiBind = new MultiBinding();
                multiBind.Bindings.Add(new Binding() { Source = HDRBlackCompressionOn, Path = new PropertyPath("Content"), Mode = BindingMode.OneWay });
                multiBind.Bindings.Add(new Binding() { Source = m_panel, Path = new PropertyPath("BasisValueHDRBlackCompressionOn"), Mode = BindingMode.OneWay });
                multiBind.Bindings.Add(new Binding() { Source = m_panel, Path = new PropertyPath("BasisCameraNo"), Mode = BindingMode.OneWay });
                multiBind.ConverterParameter = CameraNo;
                multiBind.Converter = new OverviewContentForegroundConverter();
                multiBind.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(HDRBlackCompressionOn, ForegroundProperty, multiBind);

                bind = new Binding();
                bind.Source = HDRBlackCompressionOn;
                bind.Path = new PropertyPath("Content");
                bind.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, HDRBlackCompressionOnValueProperty, bind);

                // HDRブラッククリップ有効
                multiBind = new MultiBinding();
                // HDRContrast has no block here. It receives content in SetBindingToData but gets
                // no Foreground comparison and no mirrored basis value.
                multiBind.Bindings.Add(new Binding() { Source = HDRBlackClipOn, Path = new PropertyPath("Content"), Mode = BindingMode.OneWay });
                multiBind.Bindings.Add(new Binding() { Source = m_panel, Path = new PropertyPath("BasisValueHDRBlackClipOn"), Mode = BindingMode.OneWay });
                multiBind.Bindings.Add(new Binding() { Source = m_panel, Path = new PropertyPath("BasisCameraNo"), Mode = BindingMode.OneWay });
                multiBind.ConverterParameter = CameraNo;
                multiBind.Converter = new OverviewContentForegroundConverter();
                multiBind.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(HDRBlackClipOn, ForegroundProperty, multiBind);

                bind = new Binding();
                bind.Source = HDRBlackClipOn;
                bind.Path = new PropertyPath("Content");
                bind.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, HDRBlackClipOnValueProperty, bind);

                // バインドの設定
                SetBindingToData();

                // The flag is set only after all bindings and SetBindingToData have completed. An
                // exception part-way through therefore leaves it false, and a later Initialize
                // runs the whole body again.
                IsInitializedControl = true;
            }
        }

        /// <summary>
        /// コントロールの初期化を解除する。
        /// </summary>
        public void Uninitialize()
        {
            // Does nothing unless Initialize has completed, so calling it twice is harmless.
            if (IsInitializedControl == true)
            {
                // クリックイベントの解除
                m_clicked = null;

                // パラメータ解除
                m_cna = null;
                // The panel is dropped before any binding is cleared. Clearing a Value binding
                // returns that property to String.Empty and raises its callback. With m_panel
                // null, SetBasisValue then writes nothing to the panel.
                m_panel = null;
                m_cameraNo = -1;
                // Both numbers end at -1, so SetBindingToData at the end only removes the Content
                // bindings and creates none.
                m_basisCameraNo = -1;

                // 基準カメラ番号のバインド解除
                if (BindingOperations.IsDataBound(this, BasisCameraNoProperty) == true)
                {
                    // Clearing this binding returns the property to its default of -1. Because
                    // m_basisCameraNo is already -1, the callback finds no change and does no
                    // refresh. The IsDataBound checks here and below let teardown skip properties
                    // that have no binding.
                    BindingOperations.ClearBinding(this, BasisCameraNoProperty);
                }
                // HDRブラックオフセット
                if (BindingOperations.IsDataBound(HDRBlackOffset, ForegroundProperty) == true)
                {
                    // Removing the Foreground binding lets the label's colour fall back to its
                    // style or inherited value.
                    BindingOperations.ClearBinding(HDRBlackOffset, ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, HDRBlackOffsetValueProperty) == true)
                {
                    BindingOperations.ClearBinding(this, HDRBlackOffsetValueProperty);
                }
                // HDRSDRゲイン
                if (BindingOperations.IsDataBound(HDRSDRGain, ForegroundProperty) == true)
                {
                    BindingOperations.ClearBinding(HDRSDRGain, ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, HDRSDRGainValueProperty) == true)
                {
                    BindingOperations.ClearBinding(this, HDRSDRGainValueProperty);
                }
                // HDRターゲットホワイト
                if (BindingOperations.IsDataBound(HDRTargetWhite, ForegroundProperty) == true)
                {
                    BindingOperations.ClearBinding(HDRTargetWhite, ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, HDRTargetWhiteValueProperty) == true)
                {
                    BindingOperations.ClearBinding(this, HDRTargetWhiteValueProperty);
                }
                // HDRキールオン
                if (BindingOperations.IsDataBound(HDRKneeOn, ForegroundProperty) == true)
                {
                    BindingOperations.ClearBinding(HDRKneeOn, ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, HDRKneeOnValueProperty) == true)
                {
                    BindingOperations.ClearBinding(this, HDRKneeOnValueProperty);
                }
                // HDRキールポイント
                if (BindingOperations.IsDataBound(HDRKneePoint, ForegroundProperty) == true)
                {
                    BindingOperations.ClearBinding(HDRKneePoint, ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, HDRKneePointValueProperty) == true)
                {
                    BindingOperations.ClearBinding(this, HDRKneePointValueProperty);
                }
                // HDRキールスロープ
                if (BindingOperations.IsDataBound(HDRKneeSlope, ForegroundProperty) == true)
                {
                    BindingOperations.ClearBinding(HDRKneeSlope, ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, HDRKneeSlopeValueProperty) == true)
                {
                    BindingOperations.ClearBinding(this, HDRKneeSlopeValueProperty);
                }
                // HDRホワイトクリップ有効
                if (BindingOperations.IsDataBound(HDRWhiteClipOn, ForegroundProperty) == true)
                {
                    BindingOperations.ClearBinding(HDRWhiteClipOn, ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, HDRWhiteClipOnValueProperty) == true)
                {
                    BindingOperations.ClearBinding(this, HDRWhiteClipOnValueProperty);
                }
                // HDRホワイトクリップレベル
                if (BindingOperations.IsDataBound(HDRWhiteClipLevel, ForegroundProperty) == true)
                {
                    BindingOperations.ClearBinding(HDRWhiteClipLevel, ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, HDRWhiteClipLevelValueProperty) == true)
                {
                    BindingOperations.ClearBinding(this, HDRWhiteClipLevelValueProperty);
                }
                // HDRブラックコンプレッション有効
                if (BindingOperations.IsDataBound(HDRBlackCompressionOn, ForegroundProperty) == true)
                {
                    BindingOperations.ClearBinding(HDRBlackCompressionOn, ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, HDRBlackCompressionOnValueProperty) == true)
                {
                    BindingOperations.ClearBinding(this, HDRBlackCompressionOnValueProperty);
                }
                // HDRブラッククリップ有効
                if (BindingOperations.IsDataBound(HDRBlackClipOn, ForegroundProperty) == true)
                {
                    BindingOperations.ClearBinding(HDRBlackClipOn, ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, HDRBlackClipOnValueProperty) == true)
                {
                    BindingOperations.ClearBinding(this, HDRBlackClipOnValueProperty);
                }

                // バインドの設定
                SetBindingToData();

                // Once this flag is cleared, a new Initialize with fresh cna, panel and CameraNo
                // can rebuild everything.
                IsInitializedControl = false;
            }
        }

        /// <summary>
        /// クリック時のコールバックを設定する。
        /// </summary>
        /// <param name="clicked">クリックイベント</param>
        public void SetClickCallback(OverviewIF.ClickDelegate clicked)
        {
            // Replaces any earlier callback. Passing null is allowed; FireClicked then does
            // nothing.
            m_clicked = clicked;
        }

        /// <summary>
        /// クリックイベントを発行する
        /// </summary>
        private void FireClicked()
        {
            if (m_clicked != null)
            {
                // Passes this control as the argument, so the receiver can tell which camera's
                // control was clicked.
                m_clicked.Invoke(this);
            }
        }

        #endregion

        #region イベントハンドラメソッド

        /// <summary>
        /// バインド情報の設定
        /// </summary>
        private void SetBindingToData()
        {
            // Always clears first and then binds only when a camera and a CNA library are present.
            // The same method therefore serves both setup (Initialize) and teardown
            // (Uninitialize).
            Binding bind;

            #region 一旦バインド情報をクリアする
            // HDRブラックオフセット
            if (BindingOperations.IsDataBound(HDRBlackOffset, ContentControl.ContentProperty) == true)
            {
                BindingOperations.ClearBinding(HDRBlackOffset, ContentControl.ContentProperty);
            }
            // HDRSDRゲイン
            if (BindingOperations.IsDataBound(HDRSDRGain, ContentControl.ContentProperty) == true)
            {
                BindingOperations.ClearBinding(HDRSDRGain, ContentControl.ContentProperty);
            }
            // HDRコントラスト
            if (BindingOperations.IsDataBound(HDRContrast, ContentControl.ContentProperty) == true)
            {
                // HDRContrast is cleared and bound together with the others, although it has no
                // Foreground or Value binding.
                BindingOperations.ClearBinding(HDRContrast, ContentControl.ContentProperty);
            }
            // HDRターゲットホワイト
            if (BindingOperations.IsDataBound(HDRTargetWhite, ContentControl.ContentProperty) == true)
            {
                BindingOperations.ClearBinding(HDRTargetWhite, ContentControl.ContentProperty);
            }
            // HDRキールオン
            if (BindingOperations.IsDataBound(HDRKneeOn, ContentControl.ContentProperty) == true)
            {
                BindingOperations.ClearBinding(HDRKneeOn, ContentControl.ContentProperty);
            }
            // HDRキールポイント
            if (BindingOperations.IsDataBound(HDRKneePoint, ContentControl.ContentProperty) == true)
            {
                BindingOperations.ClearBinding(HDRKneePoint, ContentControl.ContentProperty);
            }
            // HDRキールスロープ
            if (BindingOperations.IsDataBound(HDRKneeSlope, ContentControl.ContentProperty) == true)
            {
                BindingOperations.ClearBinding(HDRKneeSlope, ContentControl.ContentProperty);
            }
            // HDRホワイトクリップ有効
            if (BindingOperations.IsDataBound(HDRWhiteClipOn, ContentControl.ContentProperty) == true)
            {
                BindingOperations.ClearBinding(HDRWhiteClipOn, ContentControl.ContentProperty);
            }
            // HDRホワイトクリップレベル
            if (BindingOperations.IsDataBound(HDRWhiteClipLevel, ContentControl.ContentProperty) == true)
            {
                BindingOperations.ClearBinding(HDRWhiteClipLevel, ContentControl.ContentProperty);
            }
            // HDRブラックコンプレッション有効
            if (BindingOperations.IsDataBound(HDRBlackCompressionOn, ContentControl.ContentProperty) == true)
            {
                BindingOperations.ClearBinding(HDRBlackCompressionOn, ContentControl.ContentProperty);
            }
            // HDRブラッククリップ有効
            if (BindingOperations.IsDataBound(HDRBlackClipOn, ContentControl.ContentProperty) == true)
            {
                BindingOperations.ClearBinding(HDRBlackClipOn, ContentControl.ContentProperty);
            }
            #endregion

            // 対象カメラ番号あり
            if (m_cameraNo >= 0 && m_cna != null)
            {
                // HDRブラックオフセット
                bind = new Binding();
                // CnaValueArray is indexed directly by camera number. The check above rules out
                // only negative numbers, so an index outside the array fails at this line. Each
                // binding below reads one property of this same camera entry.
                bind.Source = m_cna.CnaValueArray[m_cameraNo];
                bind.Path = new PropertyPath("HdrBlackOffset");
                bind.Mode = BindingMode.OneWay;
                // Each label gets its own converter instance. SetBasisValue later casts Content to
                // string, so the converters' output is the text that gets compared across cameras.
                bind.Converter = new ShortToBlackOffsetPaintDataConverter();
                BindingOperations.SetBinding(HDRBlackOffset, ContentControl.ContentProperty, bind);

                // HDRSDRゲイン
                bind = new Binding();
                bind.Source = m_cna.CnaValueArray[m_cameraNo];
                bind.Path = new PropertyPath("HdrSdrGain");
                bind.Mode = BindingMode.OneWay;
                bind.Converter = new CnaShortValueToSdrGainPaintDataConverter();
                BindingOperations.SetBinding(HDRSDRGain, ContentControl.ContentProperty, bind);

                // HDRコントラスト
                bind = new Binding();
                bind.Source = m_cna.CnaValueArray[m_cameraNo];
                // Reads the same HdrSdrGain source property as the SDR gain label but through a
                // different converter. Both labels therefore update together whenever that one
                // value changes.
                bind.Path = new PropertyPath("HdrSdrGain");
                bind.Mode = BindingMode.OneWay;
                bind.Converter = new CnaShortValueToHdrContrastPaintDataConverter();
                BindingOperations.SetBinding(HDRContrast, ContentControl.ContentProperty, bind);

                // HDRターゲットホワイト
                bind = new Binding();
                bind.Source = m_cna.CnaValueArray[m_cameraNo];
                bind.Path = new PropertyPath("HdrTargetWhite");
                bind.Mode = BindingMode.OneWay;
                bind.Converter = new ShortToHdrTargetWhiteDataConverter();
                BindingOperations.SetBinding(HDRTargetWhite, ContentControl.ContentProperty, bind);

                // HDRキールオン
                bind = new Binding();
                bind.Source = m_cna.CnaValueArray[m_cameraNo];
                bind.Path = new PropertyPath("HdrKneeOn");
                bind.Mode = BindingMode.OneWay;
                // HdrKneeOn, HdrWhiteClipOn, HdrBlackCompressionOn and HdrBlackClipOn all use this
                // converter type, each with a separate instance.
                bind.Converter = new CnaBoolValueToStringConverter();
                BindingOperations.SetBinding(HDRKneeOn, ContentControl.ContentProperty, bind);

                // HDRキールポイント
                bind = new Binding();
                bind.Source = m_cna.CnaValueArray[m_cameraNo];
                bind.Path = new PropertyPath("HdrKneePoint");
                bind.Mode = BindingMode.OneWay;
                // HdrKneePoint, HdrKneeSlope and HdrWhiteClipLevel share this converter type, each
                // with a separate instance.
                bind.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(HDRKneePoint, ContentControl.ContentProperty, bind);

                // HDRキールスロープ
                bind = new Binding();
                bind.Source = m_cna.CnaValueArray[m_cameraNo];
                bind.Path = new PropertyPath("HdrKneeSlope");
                bind.Mode = BindingMode.OneWay;
                bind.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(HDRKneeSlope, ContentControl.ContentProperty, bind);

                // HDRホワイトクリップ有効
                bind = new Binding();
                bind.Source = m_cna.CnaValueArray[m_cameraNo];
                bind.Path = new PropertyPath("HdrWhiteClipOn");
                bind.Mode = BindingMode.OneWay;
                bind.Converter = new CnaBoolValueToStringConverter();
                BindingOperations.SetBinding(HDRWhiteClipOn, ContentControl.ContentProperty, bind);

                // HDRホワイトクリップレベル
                bind = new Binding();
                bind.Source = m_cna.CnaValueArray[m_cameraNo];
                bind.Path = new PropertyPath("HdrWhiteClipLevel");
                bind.Mode = BindingMode.OneWay;
                bind.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(HDRWhiteClipLevel, ContentControl.ContentProperty, bind);

                // HDRブラックコンプレッション有効
                bind = new Binding();
                bind.Source = m_cna.CnaValueArray[m_cameraNo];
                bind.Path = new PropertyPath("HdrBlackCompressionOn");
                bind.Mode = BindingMode.OneWay;
                bind.Converter = new CnaBoolValueToStringConverter();
                BindingOperations.SetBinding(HDRBlackCompressionOn, ContentControl.ContentProperty, bind);

                // HDRブラッククリップ有効
                bind = new Binding();
                bind.Source = m_cna.CnaValueArray[m_cameraNo];
                bind.Path = new PropertyPath("HdrBlackClipOn");
                bind.Mode = BindingMode.OneWay;
                bind.Converter = new CnaBoolValueToStringConverter();
                BindingOperations.SetBinding(HDRBlackClipOn, ContentControl.ContentProperty, bind);
            }
        }

        /// <summary>
        /// 基準カメラ番号の変更通知
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="args"></param>
        private static void OnBasisCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // The cast holds because this callback is registered only for this control type.
            var panelCtrl = (MsuOverviewHDROperationControl)obj;
            // Reads the effective value, which at this point equals args.NewValue.
            int newValue = (int)obj.GetValue(BasisCameraNoProperty);
            // Comparing with the cached field skips a refresh when the number is unchanged. On a
            // real change, SetBasisValue receives null, which rewrites all ten basis values at
            // once.
            if (panelCtrl.m_basisCameraNo != newValue)
            {
                // 基準カメラ番号の更新
                panelCtrl.m_basisCameraNo = newValue;

                // 基準カメラ番号が変わったら、基準値を比較する
                panelCtrl.SetBasisValue(null);
            }
        }

        /// <summary>
        /// 基準比較値の設定
        /// </summary>
        private void SetBasisValue(int? globalIndex)
        {
            // Only the control whose camera is the basis camera writes, and only while a panel is
            // attached. For example, with camera 2 and basis 2 it writes; with basis 3 it writes
            // nothing. A null index rewrites all ten items. A specific GlobalIndex rewrites only
            // its own item: a change in knee point text updates only BasisValueHDRKneePoint. Each
            // write to the panel then re-evaluates the matching Foreground multibinding in every
            // control bound to it.
            if ( m_panel != null && m_basisCameraNo == m_cameraNo )
            {
                // HDRブラックオフセット(表示値)
                if (globalIndex == null || globalIndex == HDRBlackOffsetValueProperty.GlobalIndex)
                    ((MsuOverviewHDROperationPanelControl)m_panel).BasisValueHDRBlackOffset = (string)(HDRBlackOffset.Content);
                // HDRSDRゲイン(表示値)
                if (globalIndex == null || globalIndex == HDRSDRGainValueProperty.GlobalIndex)
                    ((MsuOverviewHDROperationPanelControl)m_panel).BasisValueHDRSDRGain = (string)(HDRSDRGain.Content);
                // HDRターゲットホワイト(表示値)
                if (globalIndex == null || globalIndex == HDRTargetWhiteValueProperty.GlobalIndex)
                    ((MsuOverviewHDROperationPanelControl)m_panel).BasisValueHDRTargetWhite = (string)(HDRTargetWhite.Content);
                // HDRキールオン(表示値)
                if (globalIndex == null || globalIndex == HDRKneeOnValueProperty.GlobalIndex)
                    ((MsuOverviewHDROperationPanelControl)m_panel).BasisValueHDRKneeOn = (string)(HDRKneeOn.Content);
                // HDRキールポイント(表示値)
                if (globalIndex == null || globalIndex == HDRKneePointValueProperty.GlobalIndex)
                    ((MsuOverviewHDROperationPanelControl)m_panel).BasisValueHDRKneePoint = (string)(HDRKneePoint.Content);
                // HDRキールスロープ(表示値)
                if (globalIndex == null || globalIndex == HDRKneeSlopeValueProperty.GlobalIndex)
                    ((MsuOverviewHDROperationPanelControl)m_panel).BasisValueHDRKneeSlope = (string)(HDRKneeSlope.Content);
                // HDRホワイトクリップ有効(表示値)
                if (globalIndex == null || globalIndex == HDRWhiteClipOnValueProperty.GlobalIndex)
                    ((MsuOverviewHDROperationPanelControl)m_panel).BasisValueHDRWhiteClipOn = (string)(HDRWhiteClipOn.Content);
                // HDRホワイトクリップレベル(表示値)
                if (globalIndex == null || globalIndex == HDRWhiteClipLevelValueProperty.GlobalIndex)
                    ((MsuOverviewHDROperationPanelControl)m_panel).BasisValueHDRWhiteClipLevel = (string)(HDRWhiteClipLevel.Content);
                // HDRブラックコンプレッション有効(表示値)
                if (globalIndex == null || globalIndex == HDRBlackCompressionOnValueProperty.GlobalIndex)
                    ((MsuOverviewHDROperationPanelControl)m_panel).BasisValueHDRBlackCompressionOn = (string)(HDRBlackCompressionOn.Content);
                // HDRブラッククリップ有効(表示値)
                if (globalIndex == null || globalIndex == HDRBlackClipOnValueProperty.GlobalIndex)
                    ((MsuOverviewHDROperationPanelControl)m_panel).BasisValueHDRBlackClipOn = (string)(HDRBlackClipOn.Content);
            }
        }

        /// <summary>
        /// パネルクリック時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The control reports a click only when the left button is released anywhere over it.
            FireClicked();
            // Marking the tunnelling event handled stops it from reaching child elements. The
            // paired bubbling MouseLeftButtonUp is then treated as handled as well.
            e.Handled = true;
        }

        #endregion
    }
}
