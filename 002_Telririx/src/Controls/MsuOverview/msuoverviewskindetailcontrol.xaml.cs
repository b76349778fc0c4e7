/*
 * Displays one camera's skin-detail settings in twenty labels and colors each label against a
 * chosen basis camera. Initialize takes the data library and the owning panel. It binds every
 * label's Foreground to three inputs: the label's own text, the panel's matching basis value and
 * the panel's basis camera number. It mirrors each text into a string dependency property, then
 * SetBindingToData binds each label's Content to the camera's library entry through a converter.
 * When this control's camera is the basis camera, the mirror properties' callbacks copy changed
 * texts into the panel's basis values, which the Foreground bindings read back. CameraNo must be
 * set before Initialize, and Uninitialize removes every binding.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.OverviewIF;
using Telririx.Common.MsuConverter;
using System.Windows.Markup;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// MsuOverviewSkinDetailControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuOverviewSkinDetailControl : UserControl, IOverviewCtrl, IComponentConnector
    {
        /// <summary>
        /// Receives the panel's BasisCameraNo through the one-way binding set in Initialize. Its
        /// default of -1 matches the initial m_basisCameraNo, so OnBasisCameraNoChanged refreshes
        /// only once the panel reports a different camera.
        /// </summary>
        static public readonly DependencyProperty BasisCameraNoProperty = DependencyProperty.Register("BasisCameraNo", typeof(int), typeof(MsuOverviewSkinDetailControl), new PropertyMetadata(-1, new PropertyChangedCallback(OnBasisCameraNoChanged)));
        /// <summary>
        /// This and the nineteen string properties after it are bound one-way to a label's Content
        /// and serve here as change hooks. Each callback passes the property's own GlobalIndex to
        /// SetBasisValue, so only the matching panel basis value is rewritten. The callback runs
        /// only on a real change, so a label whose text stays at the default string.Empty does not
        /// push anything through this path.
        /// </summary>
        static public readonly DependencyProperty NaturalSkinDetailValueProperty = DependencyProperty.Register("NaturalSkinDetailValue", typeof(string), typeof(MsuOverviewSkinDetailControl), new PropertyMetadata(string.Empty, new PropertyChangedCallback((DependencyObject obj, DependencyPropertyChangedEventArgs args) => { ((MsuOverviewSkinDetailControl)obj).SetBasisValue(args.Property.GlobalIndex); })));
        /// <summary>
        /// Mirror of the SkinDetail label; its callback targets BasisValueSkinDetail through the
        /// GlobalIndex check in SetBasisValue.
        /// </summary>
        static public readonly DependencyProperty SkinDetailValueProperty = DependencyProperty.Register("SkinDetailValue", typeof(string), typeof(MsuOverviewSkinDetailControl), new PropertyMetadata(string.Empty, new PropertyChangedCallback((DependencyObject obj, DependencyPropertyChangedEventArgs args) => { ((MsuOverviewSkinDetailControl)obj).SetBasisValue(args.Property.GlobalIndex); })));
        /// <summary>
        /// Channel 1 group: SkinDetail1, Level1, Phase1, Width1 and Saturation1 mirror the labels
        /// of the same names. Channels 2 and 3 below repeat the pattern with their own labels and
        /// basis properties.
        /// </summary>
        static public readonly DependencyProperty SkinDetail1ValueProperty = DependencyProperty.Register("SkinDetail1Value", typeof(string), typeof(MsuOverviewSkinDetailControl), new PropertyMetadata(string.Empty, new PropertyChangedCallback((DependencyObject obj, DependencyPropertyChangedEventArgs args) => { ((MsuOverviewSkinDetailControl)obj).SetBasisValue(args.Property.GlobalIndex); })));
        static public readonly DependencyProperty Level1ValueProperty = DependencyProperty.Register("Level1Value", typeof(string), typeof(MsuOverviewSkinDetailControl), new PropertyMetadata(string.Empty, new PropertyChangedCallback((DependencyObject obj, DependencyPropertyChangedEventArgs args) => { ((MsuOverviewSkinDetailControl)obj).SetBasisValue(args.Property.GlobalIndex); })));
        static public readonly DependencyProperty Phase1ValueProperty = DependencyProperty.Register("Phase1Value", typeof(string), typeof(MsuOverviewSkinDetailControl), new PropertyMetadata(string.Empty, new PropertyChangedCallback((DependencyObject obj, DependencyPropertyChangedEventArgs args) => { ((MsuOverviewSkinDetailControl)obj).SetBasisValue(args.Property.GlobalIndex); })));
        static public readonly DependencyProperty Width1ValueProperty = DependencyProperty.Register("Width1Value", typeof(string), typeof(MsuOverviewSkinDetailControl), new PropertyMetadata(string.Empty, new PropertyChangedCallback((DependencyObject obj, DependencyPropertyChangedEventArgs args) => { ((MsuOverviewSkinDetailControl)obj).SetBasisValue(args.Property.GlobalIndex); })));
        static public readonly DependencyProperty Saturation1ValueProperty = DependencyProperty.Register("Saturation1Value", typeof(string), typeof(MsuOverviewSkinDetailControl), new PropertyMetadata(string.Empty, new PropertyChangedCallback((DependencyObject obj, DependencyPropertyChangedEventArgs args) => { ((MsuOverviewSkinDetailControl)obj).SetBasisValue(args.Property.GlobalIndex); })));
        /// <summary>
        /// Channel 2 group, five properties in the same order as channel 1.
        /// </summary>
        static public readonly DependencyProperty SkinDetail2ValueProperty = DependencyProperty.Register("SkinDetail2Value", typeof(string), typeof(MsuOverviewSkinDetailControl), new PropertyMetadata(string.Empty, new PropertyChangedCallback((DependencyObject obj, DependencyPropertyChangedEventArgs args) => { ((MsuOverviewSkinDetailControl)obj).SetBasisValue(args.Property.GlobalIndex); })));
        static public readonly DependencyProperty Level2ValueProperty = DependencyProperty.Register("Level2Value", typeof(string), typeof(MsuOverviewSkinDetailControl), new PropertyMetadata(string.Empty, new PropertyChangedCallback((DependencyObject obj, DependencyPropertyChangedEventArgs args) => { ((MsuOverviewSkinDetailControl)obj).SetBasisValue(args.Property.GlobalIndex); })));
        static public readonly DependencyProperty Phase2ValueProperty = DependencyProperty.Register("Phase2Value", typeof(string), typeof(MsuOverviewSkinDetailControl), new PropertyMetadata(string.Empty, new PropertyChangedCallback((DependencyObject obj, DependencyPropertyChangedEventArgs args) => { ((MsuOverviewSkinDetailControl)obj).SetBasisValue(args.Property.GlobalIndex); })));
        static public readonly DependencyProperty Width2ValueProperty = DependencyProperty.Register("Width2Value", typeof(string), typeof(MsuOverviewSkinDetailControl), new PropertyMetadata(string.Empty, new PropertyChangedCallback((DependencyObject obj, DependencyPropertyChangedEventArgs args) => { ((MsuOverviewSkinDetailControl)obj).SetBasisValue(args.Property.GlobalIndex); })));
        static public readonly DependencyProperty Saturation2ValueProperty = DependencyProperty.Register("Saturation2Value", typeof(string), typeof(MsuOverviewSkinDetailControl), new PropertyMetadata(string.Empty, new PropertyChangedCallback((DependencyObject obj, DependencyPropertyChangedEventArgs args) => { ((MsuOverviewSkinDetailControl)obj).SetBasisValue(args.Property.GlobalIndex); })));
        /// <summary>
        /// Channel 3 group, five properties in the same order as channel 1.
        /// </summary>
        static public readonly DependencyProperty SkinDetail3ValueProperty = DependencyProperty.Register("SkinDetail3Value", typeof(string), typeof(MsuOverviewSkinDetailControl), new PropertyMetadata(string.Empty, new PropertyChangedCallback((DependencyObject obj, DependencyPropertyChangedEventArgs args) => { ((MsuOverviewSkinDetailControl)obj).SetBasisValue(args.Property.GlobalIndex); })));
        static public readonly DependencyProperty Level3ValueProperty = DependencyProperty.Register("Level3Value", typeof(string), typeof(MsuOverviewSkinDetailControl), new PropertyMetadata(string.Empty, new PropertyChangedCallback((DependencyObject obj, DependencyPropertyChangedEventArgs args) => { ((MsuOverviewSkinDetailControl)obj).SetBasisValue(args.Property.GlobalIndex); })));
        static public readonly DependencyProperty Phase3ValueProperty = DependencyProperty.Register("Phase3Value", typeof(string), typeof(MsuOverviewSkinDetailControl), new PropertyMetadata(string.Empty, new PropertyChangedCallback((DependencyObject obj, DependencyPropertyChangedEventArgs args) => { ((MsuOverviewSkinDetailControl)obj).SetBasisValue(args.Property.GlobalIndex); })));
        static public readonly DependencyProperty Width3ValueProperty = DependencyProperty.Register("Width3Value", typeof(string), typeof(MsuOverviewSkinDetailControl), new PropertyMetadata(string.Empty, new PropertyChangedCallback((DependencyObject obj, DependencyPropertyChangedEventArgs args) => { ((MsuOverviewSkinDetailControl)obj).SetBasisValue(args.Property.GlobalIndex); })));
        static public readonly DependencyProperty Saturation3ValueProperty = DependencyProperty.Register("Saturation3Value", typeof(string), typeof(MsuOverviewSkinDetailControl), new PropertyMetadata(string.Empty, new PropertyChangedCallback((DependencyObject obj, DependencyPropertyChangedEventArgs args) => { ((MsuOverviewSkinDetailControl)obj).SetBasisValue(args.Property.GlobalIndex); })));
        /// <summary>
        /// The three zoom-link mirrors close the list; they use the same callback as every other
        /// value property.
        /// </summary>
        static public readonly DependencyProperty ZoomLinkOnValueProperty = DependencyProperty.Register("ZoomLinkOnValue", typeof(string), typeof(MsuOverviewSkinDetailControl), new PropertyMetadata(string.Empty, new PropertyChangedCallback((DependencyObject obj, DependencyPropertyChangedEventArgs args) => { ((MsuOverviewSkinDetailControl)obj).SetBasisValue(args.Property.GlobalIndex); })));
        static public readonly DependencyProperty ZoomLinkTeleValueProperty = DependencyProperty.Register("ZoomLinkTeleValue", typeof(string), typeof(MsuOverviewSkinDetailControl), new PropertyMetadata(string.Empty, new PropertyChangedCallback((DependencyObject obj, DependencyPropertyChangedEventArgs args) => { ((MsuOverviewSkinDetailControl)obj).SetBasisValue(args.Property.GlobalIndex); })));
        /// <summary>
        /// Mirror for the ZoomLinkWide label; code here refers to it only through this field
        /// object, both when binding and when clearing.
        /// </summary>
        static public readonly DependencyProperty ZoomLinkWideValueProperty = DependencyProperty.Register("ZoomLinkTeleWide", typeof(string), typeof(MsuOverviewSkinDetailControl), new PropertyMetadata(string.Empty, new PropertyChangedCallback((DependencyObject obj, DependencyPropertyChangedEventArgs args) => { ((MsuOverviewSkinDetailControl)obj).SetBasisValue(args.Property.GlobalIndex); })));

        /// <summary>
        /// Data library whose CnaValueArray is indexed by camera number. SetBindingToData uses the
        /// selected element as the source of every Content binding and binds nothing while this is
        /// null.
        /// </summary>
        private Cnalib m_cna;
        /// <summary>
        /// Owning panel. It is the source of the basis bindings and, cast in SetBasisValue, the
        /// target of pushed basis values. It is null before Initialize and after Uninitialize,
        /// which turns SetBasisValue into a no-op.
        /// </summary>
        private IOverviewPanel m_panel;
        /// <summary>
        /// Camera shown by this control; -1 means none, and then SetBindingToData binds no data.
        /// Initialize reads it for every converter parameter, so it has to be set beforehand.
        /// </summary>
        private int m_cameraNo = -1;
        /// <summary>
        /// Local copy of the panel's basis camera, changed only by OnBasisCameraNoChanged.
        /// SetBasisValue compares it with m_cameraNo to decide whether this control supplies the
        /// basis values.
        /// </summary>
        private int m_basisCameraNo = -1;
        /// <summary>
        /// Holds at most the one callback assigned by SetClickCallback, because assignment replaces
        /// rather than adds. Uninitialize drops it.
        /// </summary>
        private event ClickDelegate m_clicked;

        #region プロパティ

        /// <summary>パネルobId</summary>
        public OverviewId PanelId { get { return OverviewId.PI_OVERVIEW_SKIN_DETAIL; } }
        /// <summary>カメラ番号</summary>
        public int CameraNo
        {
            get { return m_cameraNo; }
            // Only stores the number. The data bindings and converter parameters take it when
            // Initialize runs, so a change on an initialized control alters nothing shown.
            // Uninitialize resets it to -1, so it must be set again before the next Initialize.
            set { m_cameraNo = value; }
        }
        /// <summary>比較元のカメラ番号</summary>
        public int BasisCameraNo { get { return m_basisCameraNo; } }
        /// <summary>コントロール初期化済みフラグ</summary>
        public bool IsInitializedControl { get; internal set; }
        /// <summary>表示非表示状態取得・設定</summary>
        public bool Visible
        {
            // True only for Visibility.Visible; Hidden and Collapsed both read as false.
            get { return (Visibility == Visibility.Visible); }
            set
            {
                // False maps to Collapsed rather than Hidden, so a hidden control gives up its
                // layout space.
                Visibility = value == true ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        #endregion

        #region コンストラクタ

        public MsuOverviewSkinDetailControl()
        {
            // Builds the control's content, including the named labels that Initialize,
            // SetBindingToData and SetBasisValue use. No binding work happens here; it waits for
            // Initialize.
            InitializeComponent();
        }

        #endregion

        #region メソッド

        /// <summary>初期化</summary>
        public void Initialize(Cnalib cna, IOverviewPanel panel)
        {
            // Repeated calls are ignored while the control is initialized: a different library or
            // panel takes effect only after Uninitialize.
            if (!IsInitializedControl)
            {
                m_cna = cna;
                // Both references must be stored before any binding below. The foreground
                // multibindings use the panel as a source, and SetBindingToData reads the library.
                m_panel = panel;

                // 共通

                // 比較元情報のバインド
                Binding b_baBasisCameraNo = new Binding("BasisCameraNo");
                // Binding this control's BasisCameraNo to the panel makes OnBasisCameraNoChanged
                // run whenever the panel changes its basis camera. If the panel already reports a
                // camera other than -1, the callback can run right here, before any label has
                // data, and then pushes whatever texts the labels hold.
                b_baBasisCameraNo.Source = m_panel;
                b_baBasisCameraNo.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, BasisCameraNoProperty, b_baBasisCameraNo);

                // NaturalSkinDetail
                // パネルの比較元の値が変更された場合のバインド
                MultiBinding mb_NaturalSkinDetailOnForegroundBasisValue = new MultiBinding();
                // The first input is this label's own text, so the foreground is re-evaluated
                // whenever new data reaches the label, not only when the basis changes.
                mb_NaturalSkinDetailOnForegroundBasisValue.Bindings.Add(new Binding("Content") { Source = NaturalSkinDetail, Mode = BindingMode.OneWay });
                // Second input: the panel's basis value for this same field, written through
                // SetBasisValue by the instance that shows the basis camera.
                mb_NaturalSkinDetailOnForegroundBasisValue.Bindings.Add(new Binding("BasisValueNaturalSkinDetail") { Source = m_panel, Mode = BindingMode.OneWay });
                // Third input: the basis camera number, so the color is recomputed when the basis
                // switches to another camera even if no text changes.
                mb_NaturalSkinDetailOnForegroundBasisValue.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                // Snapshot of CameraNo at this moment. The boxed int does not follow later changes
                // to CameraNo, which is why the number must be set before Initialize. It gives the
                // converter this control's own camera number alongside the panel's basis camera
                // number.
                mb_NaturalSkinDetailOnForegroundBasisValue.ConverterParameter = CameraNo; // 自分のカメラ番号
                // OverviewContentForegroundConverter turns the three inputs and the parameter into
                // the label's Foreground. Each label gets its own converter instance.
                mb_NaturalSkinDetailOnForegroundBasisValue.Converter = new OverviewContentForegroundConverter();
                mb_NaturalSkinDetailOnForegroundBasisValue.Mode = BindingMode.OneWay;
                // Label.ForegroundProperty resolves to Control.ForegroundProperty, the key that
                // Uninitialize checks when it removes this binding.
                BindingOperations.SetBinding(NaturalSkinDetail, Label.ForegroundProperty, mb_NaturalSkinDetailOnForegroundBasisValue);
                // 文字列取得
                Binding b_Content = new Binding("Content");
                b_Content.Source = NaturalSkinDetail;
                b_Content.Mode = BindingMode.OneWay;
                // Set before SetBindingToData, so the first data value that reaches the label
                // already flows through the callback.
                BindingOperations.SetBinding(this, NaturalSkinDetailValueProperty, b_Content);

                // SkinDetail
                // パネルの比較元の値が変更された場合のバインド
                MultiBinding mb_SkinDetailOnForegroundBasisValue = new MultiBinding();
                // SkinDetail group, built like the one above. Its Foreground reads the panel's
                // BasisValueSkinDetail, the property SetBasisValue fills from this same label, so
                // the two names must stay paired.
                mb_SkinDetailOnForegroundBasisValue.Bindings.Add(new Binding("Content") { Source = SkinDetail, Mode = BindingMode.OneWay });
                mb_SkinDetailOnForegroundBasisValue.Bindings.Add(new Binding("BasisValueSkinDetail") { Source = m_panel, Mode = BindingMode.OneWay });
                mb_SkinDetailOnForegroundBasisValue.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                mb_SkinDetailOnForegroundBasisValue.ConverterParameter = CameraNo; // 自分のカメラ番号
                mb_SkinDetailOnForegroundBasisValue.Converter = new OverviewContentForegroundConverter();
                mb_SkinDetailOnForegroundBasisValue.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(SkinDetail, Label.ForegroundProperty, mb_SkinDetailOnForegroundBasisValue);
                // 文字列取得
                Binding b_SkinDetailContent = new Binding("Content");
                b_SkinDetailContent.Source = SkinDetail;
                b_SkinDetailContent.Mode = BindingMode.OneWay;
                // Each change of the SkinDetail text fires the SkinDetailValue callback, which
                // updates only BasisValueSkinDetail.
                BindingOperations.SetBinding(this, SkinDetailValueProperty, b_SkinDetailContent);

                // SkinDetail1
                // パネルの比較元の値が変更された場合のバインド
                MultiBinding mb_SkinDetail1OnForegroundBasisValue = new MultiBinding();
                // SkinDetail1 starts channel 1. Its foreground input BasisValueSkinDetail1 is the
                // property written from SkinDetail1.Content when this camera is the basis.
                mb_SkinDetail1OnForegroundBasisValue.Bindings.Add(new Binding("Content") { Source = SkinDetail1, Mode = BindingMode.OneWay });
                mb_SkinDetail1OnForegroundBasisValue.Bindings.Add(new Binding("BasisValueSkinDetail1") { Source = m_panel, Mode = BindingMode.OneWay });
                mb_SkinDetail1OnForegroundBasisValue.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                mb_SkinDetail1OnForegroundBasisValue.ConverterParameter = CameraNo; // 自分のカメラ番号
                mb_SkinDetail1OnForegroundBasisValue.Converter = new OverviewContentForegroundConverter();
                mb_SkinDetail1OnForegroundBasisValue.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(SkinDetail1, Label.ForegroundProperty, mb_SkinDetail1OnForegroundBasisValue);
                // 文字列取得
                Binding b_SkinDetail1Content = new Binding("Content");
                b_SkinDetail1Content.Source = SkinDetail1;
                b_SkinDetail1Content.Mode = BindingMode.OneWay;
                // Without this mirror, changes to the SkinDetail1 text would reach the panel only
                // through the full refresh that a basis camera change triggers.
                BindingOperations.SetBinding(this, SkinDetail1ValueProperty, b_SkinDetail1Content);

                // Level1
                // パネルの比較元の値が変更された場合のバインド
                MultiBinding mb_Level1OnForegroundBasisValue = new MultiBinding();
                // Level1 compares against BasisValueLevel1. Adding a field means repeating several
                // parts in step: a foreground multibinding and a mirror binding here, a value
                // property with its callback, a data binding in SetBindingToData, and matching
                // branches in Uninitialize and SetBasisValue.
                mb_Level1OnForegroundBasisValue.Bindings.Add(new Binding("Content") { Source = Level1, Mode = BindingMode.OneWay });
                mb_Level1OnForegroundBasisValue.Bindings.Add(new Binding("BasisValueLevel1") { Source = m_panel, Mode = BindingMode.OneWay });
                mb_Level1OnForegroundBasisValue.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                mb_Level1OnForegroundBasisValue.ConverterParameter = CameraNo; // 自分のカメラ番号
                mb_Level1OnForegroundBasisValue.Converter = new OverviewContentForegroundConverter();
                mb_Level1OnForegroundBasisValue.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(Level1, Label.ForegroundProperty, mb_Level1OnForegroundBasisValue);
                // 文字列取得
                Binding b_Level1Content = new Binding("Content");
                b_Level1Content.Source = Level1;
                b_Level1Content.Mode = BindingMode.OneWay;
                // Keeps the panel's BasisValueLevel1 current while this control is the basis
                // camera.
                BindingOperations.SetBinding(this, Level1ValueProperty, b_Level1Content);

                // Phase1
                // パネルの比較元の値が変更された場合のバインド
                MultiBinding mb_Phase1OnForegroundBasisValue = new MultiBinding();
                // Phase1 compares against BasisValuePhase1; the panel property name in the path is
                // resolved by string at run time.
                mb_Phase1OnForegroundBasisValue.Bindings.Add(new Binding("Content") { Source = Phase1, Mode = BindingMode.OneWay });
                mb_Phase1OnForegroundBasisValue.Bindings.Add(new Binding("BasisValuePhase1") { Source = m_panel, Mode = BindingMode.OneWay });
                mb_Phase1OnForegroundBasisValue.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                mb_Phase1OnForegroundBasisValue.ConverterParameter = CameraNo; // 自分のカメラ番号
                mb_Phase1OnForegroundBasisValue.Converter = new OverviewContentForegroundConverter();
                mb_Phase1OnForegroundBasisValue.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(Phase1, Label.ForegroundProperty, mb_Phase1OnForegroundBasisValue);
                // 文字列取得
                Binding b_Phase1Content = new Binding("Content");
                b_Phase1Content.Source = Phase1;
                b_Phase1Content.Mode = BindingMode.OneWay;
                // A misspelled property name in any of these paths fails silently, leaving that
                // label's input without a value instead of causing a compile error.
                BindingOperations.SetBinding(this, Phase1ValueProperty, b_Phase1Content);

                // Width1
                // パネルの比較元の値が変更された場合のバインド
                MultiBinding mb_Width1OnForegroundBasisValue = new MultiBinding();
                // Width1 compares against BasisValueWidth1.
                mb_Width1OnForegroundBasisValue.Bindings.Add(new Binding("Content") { Source = Width1, Mode = BindingMode.OneWay });
                mb_Width1OnForegroundBasisValue.Bindings.Add(new Binding("BasisValueWidth1") { Source = m_panel, Mode = BindingMode.OneWay });
                mb_Width1OnForegroundBasisValue.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                mb_Width1OnForegroundBasisValue.ConverterParameter = CameraNo; // 自分のカメラ番号
                mb_Width1OnForegroundBasisValue.Converter = new OverviewContentForegroundConverter();
                mb_Width1OnForegroundBasisValue.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(Width1, Label.ForegroundProperty, mb_Width1OnForegroundBasisValue);
                // 文字列取得
                Binding b_Width1Content = new Binding("Content");
                b_Width1Content.Source = Width1;
                b_Width1Content.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, Width1ValueProperty, b_Width1Content);

                // Saturation1
                // パネルの比較元の値が変更された場合のバインド
                MultiBinding mb_Saturation1OnForegroundBasisValue = new MultiBinding();
                // Saturation1 compares against BasisValueSaturation1 and closes channel 1.
                mb_Saturation1OnForegroundBasisValue.Bindings.Add(new Binding("Content") { Source = Saturation1, Mode = BindingMode.OneWay });
                mb_Saturation1OnForegroundBasisValue.Bindings.Add(new Binding("BasisValueSaturation1") { Source = m_panel, Mode = BindingMode.OneWay });
                mb_Saturation1OnForegroundBasisValue.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                mb_Saturation1OnForegroundBasisValue.ConverterParameter = CameraNo; // 自分のカメラ番号
                mb_Saturation1OnForegroundBasisValue.Converter = new OverviewContentForegroundConverter();
                mb_Saturation1OnForegroundBasisValue.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(Saturation1, Label.ForegroundProperty, mb_Saturation1OnForegroundBasisValue);
                // 文字列取得
                Binding b_Saturation1Content = new Binding("Content");
                b_Saturation1Content.Source = Saturation1;
                b_Saturation1Content.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, Saturation1ValueProperty, b_Saturation1Content);

                // SkinDetail2
                // パネルの比較元の値が変更された場合のバインド
                MultiBinding mb_SkinDetail2OnForegroundBasisValue = new MultiBinding();
                // Channel 2 begins: the same five fields as channel 1 with the 2-suffixed basis
                // properties.
                mb_SkinDetail2OnForegroundBasisValue.Bindings.Add(new Binding("Content") { Source = SkinDetail2, Mode = BindingMode.OneWay });
                mb_SkinDetail2OnForegroundBasisValue.Bindings.Add(new Binding("BasisValueSkinDetail2") { Source = m_panel, Mode = BindingMode.OneWay });
                mb_SkinDetail2OnForegroundBasisValue.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                mb_SkinDetail2OnForegroundBasisValue.ConverterParameter = CameraNo; // 自分のカメラ番号
                mb_SkinDetail2OnForegroundBasisValue.Converter = new OverviewContentForegroundConverter();
                mb_SkinDetail2OnForegroundBasisValue.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(SkinDetail2, Label.ForegroundProperty, mb_SkinDetail2OnForegroundBasisValue);
                // 文字列取得
                Binding b_SkinDetail2Content = new Binding("Content");
                b_SkinDetail2Content.Source = SkinDetail2;
                b_SkinDetail2Content.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, SkinDetail2ValueProperty, b_SkinDetail2Content);

                // Level2
                // パネルの比較元の値が変更された場合のバインド
                MultiBinding mb_Level2OnForegroundBasisValue = new MultiBinding();
                // Level2 compares against BasisValueLevel2.
                mb_Level2OnForegroundBasisValue.Bindings.Add(new Binding("Content") { Source = Level2, Mode = BindingMode.OneWay });
                mb_Level2OnForegroundBasisValue.Bindings.Add(new Binding("BasisValueLevel2") { Source = m_panel, Mode = BindingMode.OneWay });
                mb_Level2OnForegroundBasisValue.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                mb_Level2OnForegroundBasisValue.ConverterParameter = CameraNo; // 自分のカメラ番号
                mb_Level2OnForegroundBasisValue.Converter = new OverviewContentForegroundConverter();
                mb_Level2OnForegroundBasisValue.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(Level2, Label.ForegroundProperty, mb_Level2OnForegroundBasisValue);
                // 文字列取得
                Binding b_Level2Content = new Binding("Content");
                b_Level2Content.Source = Level2;
                b_Level2Content.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, Level2ValueProperty, b_Level2Content);

                // Phase2
                // パネルの比較元の値が変更された場合のバインド
                MultiBinding mb_Phase2OnForegroundBasisValue = new MultiBinding();
                // Phase2 compares against BasisValuePhase2.
                mb_Phase2OnForegroundBasisValue.Bindings.Add(new Binding("Content") { Source = Phase2, Mode = BindingMode.OneWay });
                mb_Phase2OnForegroundBasisValue.Bindings.Add(new Binding("BasisValuePhase2") { Source = m_panel, Mode = BindingMode.OneWay });
                mb_Phase2OnForegroundBasisValue.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                mb_Phase2OnForegroundBasisValue.ConverterParameter = CameraNo; // 自分のカメラ番号
                mb_Phase2OnForegroundBasisValue.Converter = new OverviewContentForegroundConverter();
                mb_Phase2OnForegroundBasisValue.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(Phase2, Label.ForegroundProperty, mb_Phase2OnForegroundBasisValue);
                // 文字列取得
                Binding b_Phase2Content = new Binding("Content");
                b_Phase2Content.Source = Phase2;
                b_Phase2Content.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, Phase2ValueProperty, b_Phase2Content);

                // Width2
                // パネルの比較元の値が変更された場合のバインド
                MultiBinding mb_Width2OnForegroundBasisValue = new MultiBinding();
                // Width2 compares against BasisValueWidth2.
                mb_Width2OnForegroundBasisValue.Bindings.Add(new Binding("Content") { Source = Width2, Mode = BindingMode.OneWay });
                mb_Width2OnForegroundBasisValue.Bindings.Add(new Binding("BasisValueWidth2") { Source = m_panel, Mode = BindingMode.OneWay });
                mb_Width2OnForegroundBasisValue.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                mb_Width2OnForegroundBasisValue.ConverterParameter = CameraNo; // 自分のカメラ番号
                mb_Width2OnForegroundBasisValue.Converter = new OverviewContentForegroundConverter();
                mb_Width2OnForegroundBasisValue.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(Width2, Label.ForegroundProperty, mb_Width2OnForegroundBasisValue);
                // 文字列取得
                Binding b_Width2Content = new Binding("Content");
                b_Width2Content.Source = Width2;
                b_Width2Content.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, Width2ValueProperty, b_Width2Content);

                // Saturation2
                // パネルの比較元の値が変更された場合のバインド
                MultiBinding mb_Saturation2OnForegroundBasisValue = new MultiBinding();
                // Saturation2 compares against BasisValueSaturation2 and closes channel 2.
                mb_Saturation2OnForegroundBasisValue.Bindings.Add(new Binding("Content") { Source = Saturation2, Mode = BindingMode.OneWay });
                mb_Saturation2OnForegroundBasisValue.Bindings.Add(new Binding("BasisValueSaturation2") { Source = m_panel, Mode = BindingMode.OneWay });
                mb_Saturation2OnForegroundBasisValue.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                mb_Saturation2OnForegroundBasisValue.ConverterParameter = CameraNo; // 自分のカメラ番号
                mb_Saturation2OnForegroundBasisValue.Converter = new OverviewContentForegroundConverter();
                mb_Saturation2OnForegroundBasisValue.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(Saturation2, Label.ForegroundProperty, mb_Saturation2OnForegroundBasisValue);
                // 文字列取得
                Binding b_Saturation2Content = new Binding("Content");
                b_Saturation2Content.Source = Saturation2;
                b_Saturation2Content.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, Saturation2ValueProperty, b_Saturation2Content);

                // SkinDetail3
                // パネルの比較元の値が変更された場合のバインド
                MultiBinding mb_SkinDetail3OnForegroundBasisValue = new MultiBinding();
                // Channel 3 begins, with the 3-suffixed basis properties.
                mb_SkinDetail3OnForegroundBasisValue.Bindings.Add(new Binding("Content") { Source = SkinDetail3, Mode = BindingMode.OneWay });
                mb_SkinDetail3OnForegroundBasisValue.Bindings.Add(new Binding("BasisValueSkinDetail3") { Source = m_panel, Mode = BindingMode.OneWay });
                mb_SkinDetail3OnForegroundBasisValue.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                mb_SkinDetail3OnForegroundBasisValue.ConverterParameter = CameraNo; // 自分のカメラ番号
                mb_SkinDetail3OnForegroundBasisValue.Converter = new OverviewContentForegroundConverter();
                mb_SkinDetail3OnForegroundBasisValue.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(SkinDetail3, Label.ForegroundProperty, mb_SkinDetail3OnForegroundBasisValue);
                // 文字列取得
                Binding b_SkinDetail3Content = new Binding("Content");
                b_SkinDetail3Content.Source = SkinDetail3;
                b_SkinDetail3Content.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, SkinDetail3ValueProperty, b_SkinDetail3Content);

                // Level3
                // パネルの比較元の値が変更された場合のバインド
                MultiBinding mb_Level3OnForegroundBasisValue = new MultiBinding();
                // Level3 compares against BasisValueLevel3.
                mb_Level3OnForegroundBasisValue.Bindings.Add(new Binding("Content") { Source = Level3, Mode = BindingMode.OneWay });
                mb_Level3OnForegroundBasisValue.Bindings.Add(new Binding("BasisValueLevel3") { Source = m_panel, Mode = BindingMode.OneWay });
                mb_Level3OnForegroundBasisValue.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                mb_Level3OnForegroundBasisValue.ConverterParameter = CameraNo; // 自分のカメラ番号
                mb_Level3OnForegroundBasisValue.Converter = new OverviewContentForegroundConverter();
                mb_Level3OnForegroundBasisValue.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(Level3, Label.ForegroundProperty, mb_Level3OnForegroundBasisValue);
                // 文字列取得
                Binding b_Level3Content = new Binding("Content");
                b_Level3Content.Source = Level3;
                b_Level3Content.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, Level3ValueProperty, b_Level3Content);

                // Phase3
                // パネルの比較元の値が変更された場合のバインド
                MultiBinding mb_Phase3OnForegroundBasisValue = new MultiBinding();
                // Phase3 compares against BasisValuePhase3.
                mb_Phase3OnForegroundBasisValue.Bindings.Add(new Binding("Content") { Source = Phase3, Mode = BindingMode.OneWay });
                mb_Phase3OnForegroundBasisValue.Bindings.Add(new Binding("BasisValuePhase3") { Source = m_panel, Mode = BindingMode.OneWay });
                mb_Phase3OnForegroundBasisValue.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                mb_Phase3OnForegroundBasisValue.ConverterParameter = CameraNo; // 自分のカメラ番号
                mb_Phase3OnForegroundBasisValue.Converter = new OverviewContentForegroundConverter();
                mb_Phase3OnForegroundBasisValue.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(Phase3, Label.ForegroundProperty, mb_Phase3OnForegroundBasisValue);
                // 文字列取得
                Binding b_Phase3Content = new Binding("Content");
                b_Phase3Content.Source = Phase3;
                b_Phase3Content.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, Phase3ValueProperty, b_Phase3Content);

                // Width3
                // パネルの比較元の値が変更された場合のバインド
                MultiBinding mb_Width3OnForegroundBasisValue = new MultiBinding();
                // Width3 compares against BasisValueWidth3.
                mb_Width3OnForegroundBasisValue.Bindings.Add(new Binding("Content") { Source = Width3, Mode = BindingMode.OneWay });
                mb_Width3OnForegroundBasisValue.Bindings.Add(new Binding("BasisValueWidth3") { Source = m_panel, Mode = BindingMode.OneWay });
                mb_Width3OnForegroundBasisValue.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                mb_Width3OnForegroundBasisValue.ConverterParameter = CameraNo; // 自分のカメラ番号
                mb_Width3OnForegroundBasisValue.Converter = new OverviewContentForegroundConverter();
                mb_Width3OnForegroundBasisValue.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(Width3, Label.ForegroundProperty, mb_Width3OnForegroundBasisValue);
                // 文字列取得
                Binding b_Width3Content = new Binding("Content");
                b_Width3Content.Source = Width3;
                b_Width3Content.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, Width3ValueProperty, b_Width3Content);

                // Saturation3
                // パネルの比較元の値が変更された場合のバインド
                MultiBinding mb_Saturation3OnForegroundBasisValue = new MultiBinding();
                // Saturation3 compares against BasisValueSaturation3 and closes channel 3.
                mb_Saturation3OnForegroundBasisValue.Bindings.Add(new Binding("Content") { Source = Saturation3, Mode = BindingMode.OneWay });
                mb_Saturation3OnForegroundBasisValue.Bindings.Add(new Binding("BasisValueSaturation3") { Source = m_panel, Mode = BindingMode.OneWay });
                mb_Saturation3OnForegroundBasisValue.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                mb_Saturation3OnForegroundBasisValue.ConverterParameter = CameraNo; // 自分のカメラ番号
                mb_Saturation3OnForegroundBasisValue.Converter = new OverviewContentForegroundConverter();
                mb_Saturation3OnForegroundBasisValue.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(Saturation3, Label.ForegroundProperty, mb_Saturation3OnForegroundBasisValue);
                // 文字列取得
                Binding b_Saturation3Content = new Binding("Content");
                b_Saturation3Content.Source = Saturation3;
                b_Saturation3Content.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, Saturation3ValueProperty, b_Saturation3Content);

                // ZoomLinkOn
                // パネルの比較元の値が変更された場合のバインド
                MultiBinding mb_ZoomLinkOnForegroundBasisValue = new MultiBinding();
                // The zoom-link on/off label compares against BasisValueZoomLinkOn.
                mb_ZoomLinkOnForegroundBasisValue.Bindings.Add(new Binding("Content") { Source = ZoomLinkOn, Mode = BindingMode.OneWay });
                mb_ZoomLinkOnForegroundBasisValue.Bindings.Add(new Binding("BasisValueZoomLinkOn") { Source = m_panel, Mode = BindingMode.OneWay });
                mb_ZoomLinkOnForegroundBasisValue.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                mb_ZoomLinkOnForegroundBasisValue.ConverterParameter = CameraNo; // 自分のカメラ番号
                mb_ZoomLinkOnForegroundBasisValue.Converter = new OverviewContentForegroundConverter();
                mb_ZoomLinkOnForegroundBasisValue.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(ZoomLinkOn, Label.ForegroundProperty, mb_ZoomLinkOnForegroundBasisValue);
                // 文字列取得
                Binding b_ZoomLinkOnContent = new Binding("Content");
                b_ZoomLinkOnContent.Source = ZoomLinkOn;
                b_ZoomLinkOnContent.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, ZoomLinkOnValueProperty, b_ZoomLinkOnContent);

                // ZoomLinkTele
                // パネルの比較元の値が変更された場合のバインド
                MultiBinding mb_ZoomLinkTeleForegroundBasisValue = new MultiBinding();
                // The tele zoom-link label compares against BasisValueZoomLinkTele.
                mb_ZoomLinkTeleForegroundBasisValue.Bindings.Add(new Binding("Content") { Source = ZoomLinkTele, Mode = BindingMode.OneWay });
                mb_ZoomLinkTeleForegroundBasisValue.Bindings.Add(new Binding("BasisValueZoomLinkTele") { Source = m_panel, Mode = BindingMode.OneWay });
                mb_ZoomLinkTeleForegroundBasisValue.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                mb_ZoomLinkTeleForegroundBasisValue.ConverterParameter = CameraNo; // 自分のカメラ番号
                mb_ZoomLinkTeleForegroundBasisValue.Converter = new OverviewContentForegroundConverter();
                mb_ZoomLinkTeleForegroundBasisValue.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(ZoomLinkTele, Label.ForegroundProperty, mb_ZoomLinkTeleForegroundBasisValue);
                // 文字列取得
                Binding b_ZoomLinkTeleContent = new Binding("Content");
                b_ZoomLinkTeleContent.Source = ZoomLinkTele;
                b_ZoomLinkTeleContent.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, ZoomLinkTeleValueProperty, b_ZoomLinkTeleContent);

                // ZoomLinkWide
                // パネルの比較元の値が変更された場合のバインド
                MultiBinding mb_ZoomLinkWideForegroundBasisValue = new MultiBinding();
                // The wide zoom-link label compares against BasisValueZoomLinkWide. This is the
                // twentieth and last foreground multibinding.
                mb_ZoomLinkWideForegroundBasisValue.Bindings.Add(new Binding("Content") { Source = ZoomLinkWide, Mode = BindingMode.OneWay });
                mb_ZoomLinkWideForegroundBasisValue.Bindings.Add(new Binding("BasisValueZoomLinkWide") { Source = m_panel, Mode = BindingMode.OneWay });
                mb_ZoomLinkWideForegroundBasisValue.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                mb_ZoomLinkWideForegroundBasisValue.ConverterParameter = CameraNo; // 自分のカメラ番号
                mb_ZoomLinkWideForegroundBasisValue.Converter = new OverviewContentForegroundConverter();
                mb_ZoomLinkWideForegroundBasisValue.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(ZoomLinkWide, Label.ForegroundProperty, mb_ZoomLinkWideForegroundBasisValue);
                // 文字列取得
                Binding b_ZoomLinkWideContent = new Binding("Content");
                b_ZoomLinkWideContent.Source = ZoomLinkWide;
                b_ZoomLinkWideContent.Mode = BindingMode.OneWay;
                // Last mirror binding. After it, SetBindingToData attaches the library data, and
                // each label's first value passes through its mirror callback.
                BindingOperations.SetBinding(this, ZoomLinkWideValueProperty, b_ZoomLinkWideContent);

                // データのバインド
                SetBindingToData();

                // Set only after every binding, including the data bindings, is in place. Until
                // then Uninitialize would do nothing.
                IsInitializedControl = true;
            }
        }

        /// <summary>初期化解除</summary>
        public void Uninitialize()
        {
            // Does nothing unless Initialize completed, so extra calls are harmless.
            if (IsInitializedControl)
            {
                // The click callback is dropped, so it has to be registered again after the next
                // Initialize.
                m_clicked = null;

                m_cna = null;
                // Nulling the panel before clearing bindings matters. Clearing each value binding
                // returns its property to string.Empty, whose changed callback calls
                // SetBasisValue. With m_panel null that call returns without writing empty texts
                // into the panel's basis values.
                m_panel = null;
                m_cameraNo = -1;
                // Reset before BasisCameraNo's binding is cleared, so that property's fall back to
                // -1 matches the stored value and OnBasisCameraNoChanged skips its refresh.
                // Together with m_cameraNo at -1, this also makes the SetBindingToData call below
                // unbind without rebinding.
                m_basisCameraNo = -1;

                // プロパティのバインドをclear

                // 共通
                if (BindingOperations.IsDataBound(this, BasisCameraNoProperty))
                {
                    // Removes the link to the panel; the property falls back to its default -1.
                    BindingOperations.ClearBinding(this, BasisCameraNoProperty);
                }

                // NaturalSkinDetail
                if (BindingOperations.IsDataBound(NaturalSkinDetail, Control.ForegroundProperty))
                {
                    // Removes the three-input multibinding set with Label.ForegroundProperty, the
                    // same property object as the one checked here.
                    BindingOperations.ClearBinding(NaturalSkinDetail, Control.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, NaturalSkinDetailValueProperty))
                {
                    // NaturalSkinDetailValue drops back to string.Empty. Its callback still runs,
                    // but it stops at the null panel check.
                    BindingOperations.ClearBinding(this, NaturalSkinDetailValueProperty);
                }

                // SkinDetail
                if (BindingOperations.IsDataBound(SkinDetail, Control.ForegroundProperty))
                {
                    // Each remaining field gets the same two-step teardown: first the label's
                    // Foreground multibinding, then the mirror binding on this control.
                    BindingOperations.ClearBinding(SkinDetail, Control.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, SkinDetailValueProperty))
                {
                    BindingOperations.ClearBinding(this, SkinDetailValueProperty);
                }

                // SkinDetail1
                if (BindingOperations.IsDataBound(SkinDetail1, Control.ForegroundProperty))
                {
                    // Channel 1 fields start here, in the same order as in Initialize.
                    BindingOperations.ClearBinding(SkinDetail1, Control.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, SkinDetail1ValueProperty))
                {
                    BindingOperations.ClearBinding(this, SkinDetail1ValueProperty);
                }

                // Level1
                if (BindingOperations.IsDataBound(Level1, Control.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(Level1, Control.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, Level1ValueProperty))
                {
                    // Clearing Level1Value fires its callback with Level1's GlobalIndex, which is
                    // ignored now that the panel reference is gone.
                    BindingOperations.ClearBinding(this, Level1ValueProperty);
                }

                // Phase1
                if (BindingOperations.IsDataBound(Phase1, Control.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(Phase1, Control.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, Phase1ValueProperty))
                {
                    BindingOperations.ClearBinding(this, Phase1ValueProperty);
                }

                // Width1
                if (BindingOperations.IsDataBound(Width1, Control.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(Width1, Control.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, Width1ValueProperty))
                {
                    BindingOperations.ClearBinding(this, Width1ValueProperty);
                }

                // Saturation1
                if (BindingOperations.IsDataBound(Saturation1, Control.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(Saturation1, Control.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, Saturation1ValueProperty))
                {
                    BindingOperations.ClearBinding(this, Saturation1ValueProperty);
                }

                // SkinDetail2
                if (BindingOperations.IsDataBound(SkinDetail2, Control.ForegroundProperty))
                {
                    // Channel 2 fields.
                    BindingOperations.ClearBinding(SkinDetail2, Control.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, SkinDetail2ValueProperty))
                {
                    BindingOperations.ClearBinding(this, SkinDetail2ValueProperty);
                }

                // Level2
                if (BindingOperations.IsDataBound(Level2, Control.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(Level2, Control.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, Level2ValueProperty))
                {
                    BindingOperations.ClearBinding(this, Level2ValueProperty);
                }

                // Phase2
                if (BindingOperations.IsDataBound(Phase2, Control.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(Phase2, Control.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, Phase2ValueProperty))
                {
                    BindingOperations.ClearBinding(this, Phase2ValueProperty);
                }

                // Width2
                if (BindingOperations.IsDataBound(Width2, Control.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(Width2, Control.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, Width2ValueProperty))
                {
                    BindingOperations.ClearBinding(this, Width2ValueProperty);
                }

                // Saturation2
                if (BindingOperations.IsDataBound(Saturation2, Control.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(Saturation2, Control.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, Saturation2ValueProperty))
                {
                    BindingOperations.ClearBinding(this, Saturation2ValueProperty);
                }

                // SkinDetail3
                if (BindingOperations.IsDataBound(SkinDetail3, Control.ForegroundProperty))
                {
                    // Channel 3 fields.
                    BindingOperations.ClearBinding(SkinDetail3, Control.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, SkinDetail3ValueProperty))
                {
                    BindingOperations.ClearBinding(this, SkinDetail3ValueProperty);
                }

                // Level3
                if (BindingOperations.IsDataBound(Level3, Control.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(Level3, Control.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, Level3ValueProperty))
                {
                    BindingOperations.ClearBinding(this, Level3ValueProperty);
                }

                // Phase3
                if (BindingOperations.IsDataBound(Phase3, Control.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(Phase3, Control.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, Phase3ValueProperty))
                {
                    BindingOperations.ClearBinding(this, Phase3ValueProperty);
                }

                // Width3
                if (BindingOperations.IsDataBound(Width3, Control.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(Width3, Control.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, Width3ValueProperty))
                {
                    BindingOperations.ClearBinding(this, Width3ValueProperty);
                }

                // Saturation3
                if (BindingOperations.IsDataBound(Saturation3, Control.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(Saturation3, Control.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, Saturation3ValueProperty))
                {
                    BindingOperations.ClearBinding(this, Saturation3ValueProperty);
                }

                // ZoomLinkOn
                if (BindingOperations.IsDataBound(ZoomLinkOn, Control.ForegroundProperty))
                {
                    // Zoom-link fields: the last three of the twenty.
                    BindingOperations.ClearBinding(ZoomLinkOn, Control.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, ZoomLinkOnValueProperty))
                {
                    BindingOperations.ClearBinding(this, ZoomLinkOnValueProperty);
                }

                // ZoomLinkTele
                if (BindingOperations.IsDataBound(ZoomLinkTele, Control.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(ZoomLinkTele, Control.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, ZoomLinkTeleValueProperty))
                {
                    BindingOperations.ClearBinding(this, ZoomLinkTeleValueProperty);
                }

                // ZoomLinkWide
                if (BindingOperations.IsDataBound(ZoomLinkWide, Control.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(ZoomLinkWide, Control.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, ZoomLinkWideValueProperty))
                {
                    // After this, no binding of this control refers to the panel.
                    BindingOperations.ClearBinding(this, ZoomLinkWideValueProperty);
                }

                // Called with m_cameraNo at -1 and m_cna null, it only removes the twenty Content
                // bindings and binds nothing back, which detaches the labels from the library
                // data.
                SetBindingToData();

                // Cleared last; Initialize may then run again with a new library, panel and camera
                // number.
                IsInitializedControl = false;
            }
        }

        /// <summary>クリック時に呼ばれるメソッド登録</summary>
        public void SetClickCallback(ClickDelegate clicked)
        {
            // Plain assignment to the event field: any earlier callback is replaced, and passing
            // null turns click reporting off.
            m_clicked = clicked;
        }

        /// <summary>クリック時に呼ばれるメソッドを呼ぶ</summary>
        private void FireClicked()
        {
            // Covers both a callback that was never registered and one dropped by Uninitialize.
            if (m_clicked != null)
            {
                // Passes the control itself, so the receiver can read members such as CameraNo or
                // PanelId from it.
                m_clicked(this);
            }
        }

        /// <summary>データのバインド</summary>
        private void SetBindingToData()
        {
            // バインドの解除
            if (BindingOperations.IsDataBound(NaturalSkinDetail, Label.ContentProperty))
            {
                // Every Content binding is removed first, whether or not new ones follow. A call
                // from Uninitialize therefore leaves no label tied to the old camera's data, and a
                // call from Initialize starts from a clean state.
                BindingOperations.ClearBinding(NaturalSkinDetail, Label.ContentProperty);
            }
            if (BindingOperations.IsDataBound(SkinDetail, Label.ContentProperty))
            {
                BindingOperations.ClearBinding(SkinDetail, Label.ContentProperty);
            }
            if (BindingOperations.IsDataBound(SkinDetail1, Label.ContentProperty))
            {
                BindingOperations.ClearBinding(SkinDetail1, Label.ContentProperty);
            }
            if (BindingOperations.IsDataBound(Level1, Label.ContentProperty))
            {
                BindingOperations.ClearBinding(Level1, Label.ContentProperty);
            }
            if (BindingOperations.IsDataBound(Phase1, Label.ContentProperty))
            {
                BindingOperations.ClearBinding(Phase1, Label.ContentProperty);
            }
            if (BindingOperations.IsDataBound(Width1, Label.ContentProperty))
            {
                BindingOperations.ClearBinding(Width1, Label.ContentProperty);
            }
            if (BindingOperations.IsDataBound(Saturation1, Label.ContentProperty))
            {
                BindingOperations.ClearBinding(Saturation1, Label.ContentProperty);
            }
            // Channel 2 labels.
            if (BindingOperations.IsDataBound(SkinDetail2, Label.ContentProperty))
            {
                BindingOperations.ClearBinding(SkinDetail2, Label.ContentProperty);
            }
            if (BindingOperations.IsDataBound(Level2, Label.ContentProperty))
            {
                BindingOperations.ClearBinding(Level2, Label.ContentProperty);
            }
            if (BindingOperations.IsDataBound(Phase2, Label.ContentProperty))
            {
                BindingOperations.ClearBinding(Phase2, Label.ContentProperty);
            }
            if (BindingOperations.IsDataBound(Width2, Label.ContentProperty))
            {
                BindingOperations.ClearBinding(Width2, Label.ContentProperty);
            }
            if (BindingOperations.IsDataBound(Saturation2, Label.ContentProperty))
            {
                BindingOperations.ClearBinding(Saturation2, Label.ContentProperty);
            }
            // Channel 3 labels.
            if (BindingOperations.IsDataBound(SkinDetail3, Label.ContentProperty))
            {
                BindingOperations.ClearBinding(SkinDetail3, Label.ContentProperty);
            }
            if (BindingOperations.IsDataBound(Level3, Label.ContentProperty))
            {
                BindingOperations.ClearBinding(Level3, Label.ContentProperty);
            }
            if (BindingOperations.IsDataBound(Phase3, Label.ContentProperty))
            {
                BindingOperations.ClearBinding(Phase3, Label.ContentProperty);
            }
            if (BindingOperations.IsDataBound(Width3, Label.ContentProperty))
            {
                BindingOperations.ClearBinding(Width3, Label.ContentProperty);
            }
            if (BindingOperations.IsDataBound(Saturation3, Label.ContentProperty))
            {
                BindingOperations.ClearBinding(Saturation3, Label.ContentProperty);
            }
            // Zoom-link labels.
            if (BindingOperations.IsDataBound(ZoomLinkOn, Label.ContentProperty))
            {
                BindingOperations.ClearBinding(ZoomLinkOn, Label.ContentProperty);
            }
            if (BindingOperations.IsDataBound(ZoomLinkTele, Label.ContentProperty))
            {
                BindingOperations.ClearBinding(ZoomLinkTele, Label.ContentProperty);
            }
            if (BindingOperations.IsDataBound(ZoomLinkWide, Label.ContentProperty))
            {
                BindingOperations.ClearBinding(ZoomLinkWide, Label.ContentProperty);
            }

            // バインド
            if (m_cameraNo >= 0 && m_cna != null)
            {
                // SkindetailNaturalSkinDetailOn
                Binding b_Na1Content = new Binding("SkindetailNaturalSkinDetailOn");
                // New bindings are made only with a camera number and a library, so the -1 left by
                // Uninitialize or a never-set CameraNo skips all twenty. Only the lower bound is
                // checked here; CameraNo must also be a valid index into CnaValueArray. Every
                // binding uses the same array element as its source and names one of its
                // properties by string.
                b_Na1Content.Source = m_cna.CnaValueArray[m_cameraNo];
                b_Na1Content.Mode = BindingMode.OneWay;
                // On/off settings go through CnaBoolValueToStringConverter. The label therefore
                // holds a converted string, which the mirror property and SetBasisValue then
                // handle as text.
                b_Na1Content.Converter = new CnaBoolValueToStringConverter();
                // Setting Content updates the NaturalSkinDetailValue mirror and re-evaluates this
                // label's foreground. When this is the basis camera, it also pushes the text to
                // the panel.
                BindingOperations.SetBinding(NaturalSkinDetail, Label.ContentProperty, b_Na1Content);

                // SkindetailSkinDetailOn
                Binding b_Sk1Content = new Binding("SkindetailSkinDetailOn");
                b_Sk1Content.Source = m_cna.CnaValueArray[m_cameraNo];
                b_Sk1Content.Mode = BindingMode.OneWay;
                b_Sk1Content.Converter = new CnaBoolValueToStringConverter();
                // The master SkinDetail switch, shown with the same on/off converter.
                BindingOperations.SetBinding(SkinDetail, Label.ContentProperty, b_Sk1Content);

                // Skindetail1SkinDetailChOn
                Binding b_Sk2Content = new Binding("Skindetail1SkinDetailChOn");
                b_Sk2Content.Source = m_cna.CnaValueArray[m_cameraNo];
                b_Sk2Content.Mode = BindingMode.OneWay;
                b_Sk2Content.Converter = new CnaBoolValueToStringConverter();
                // The channel 1 switch, also converted from an on/off value.
                BindingOperations.SetBinding(SkinDetail1, Label.ContentProperty, b_Sk2Content);

                // Skindetail1Level
                Binding b_Sk1Level = new Binding("Skindetail1Level");
                b_Sk1Level.Source = m_cna.CnaValueArray[m_cameraNo];
                b_Sk1Level.Mode = BindingMode.OneWay;
                // Level and saturation fields use ShortToNormalPaintDataConverter. The converter
                // picked for a field decides the text that is both shown and compared with the
                // basis, so changing it changes the comparison too.
                b_Sk1Level.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(Level1, Label.ContentProperty, b_Sk1Level);

                // Skindetail1Phase
                Binding b_Sk1Phase = new Binding("Skindetail1Phase");
                b_Sk1Phase.Source = m_cna.CnaValueArray[m_cameraNo];
                b_Sk1Phase.Mode = BindingMode.OneWay;
                b_Sk1Phase.Converter = new ShortToAbsPPhasePaintDataConverter();
                // Phase fields use ShortToAbsPPhasePaintDataConverter.
                BindingOperations.SetBinding(Phase1, Label.ContentProperty, b_Sk1Phase);

                // Skindetail1Width
                Binding b_Sk1Width = new Binding("Skindetail1Width");
                b_Sk1Width.Source = m_cna.CnaValueArray[m_cameraNo];
                b_Sk1Width.Mode = BindingMode.OneWay;
                b_Sk1Width.Converter = new ShortToRelPPhasePaintDataConverter();
                // Width fields use ShortToRelPPhasePaintDataConverter rather than the phase
                // converter.
                BindingOperations.SetBinding(Width1, Label.ContentProperty, b_Sk1Width);

                // Skindetail1Saturation
                Binding b_Sk1Saturation = new Binding("Skindetail1Saturation");
                b_Sk1Saturation.Source = m_cna.CnaValueArray[m_cameraNo];
                b_Sk1Saturation.Mode = BindingMode.OneWay;
                b_Sk1Saturation.Converter = new ShortToNormalPaintDataConverter();
                // Saturation uses the same converter as level.
                BindingOperations.SetBinding(Saturation1, Label.ContentProperty, b_Sk1Saturation);

                // Skindetail2SkinDetailChOn
                Binding b_Sk3Content = new Binding("Skindetail2SkinDetailChOn");
                b_Sk3Content.Source = m_cna.CnaValueArray[m_cameraNo];
                b_Sk3Content.Mode = BindingMode.OneWay;
                b_Sk3Content.Converter = new CnaBoolValueToStringConverter();
                // Channel 2 repeats channel 1's property-to-converter pairing with the Skindetail2
                // properties.
                BindingOperations.SetBinding(SkinDetail2, Label.ContentProperty, b_Sk3Content);

                // Skindetail2Level
                Binding b_Sk2Level = new Binding("Skindetail2Level");
                b_Sk2Level.Source = m_cna.CnaValueArray[m_cameraNo];
                b_Sk2Level.Mode = BindingMode.OneWay;
                b_Sk2Level.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(Level2, Label.ContentProperty, b_Sk2Level);

                // Skindetail2Phase
                Binding b_Sk2Phase = new Binding("Skindetail2Phase");
                b_Sk2Phase.Source = m_cna.CnaValueArray[m_cameraNo];
                b_Sk2Phase.Mode = BindingMode.OneWay;
                b_Sk2Phase.Converter = new ShortToAbsPPhasePaintDataConverter();
                BindingOperations.SetBinding(Phase2, Label.ContentProperty, b_Sk2Phase);

                // Skindetail2Width
                Binding b_Sk2Width = new Binding("Skindetail2Width");
                b_Sk2Width.Source = m_cna.CnaValueArray[m_cameraNo];
                b_Sk2Width.Mode = BindingMode.OneWay;
                b_Sk2Width.Converter = new ShortToRelPPhasePaintDataConverter();
                BindingOperations.SetBinding(Width2, Label.ContentProperty, b_Sk2Width);

                // Skindetail2Saturation
                Binding b_Sk2Saturation = new Binding("Skindetail2Saturation");
                b_Sk2Saturation.Source = m_cna.CnaValueArray[m_cameraNo];
                b_Sk2Saturation.Mode = BindingMode.OneWay;
                b_Sk2Saturation.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(Saturation2, Label.ContentProperty, b_Sk2Saturation);

                // Skindetail3SkinDetailChOn
                Binding b_Sk4Content = new Binding("Skindetail3SkinDetailChOn");
                b_Sk4Content.Source = m_cna.CnaValueArray[m_cameraNo];
                b_Sk4Content.Mode = BindingMode.OneWay;
                b_Sk4Content.Converter = new CnaBoolValueToStringConverter();
                // Channel 3 repeats the pairing with the Skindetail3 properties.
                BindingOperations.SetBinding(SkinDetail3, Label.ContentProperty, b_Sk4Content);

                // Skindetail3Level
                Binding b_Sk3Level = new Binding("Skindetail3Level");
                b_Sk3Level.Source = m_cna.CnaValueArray[m_cameraNo];
                b_Sk3Level.Mode = BindingMode.OneWay;
                b_Sk3Level.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(Level3, Label.ContentProperty, b_Sk3Level);

                // Skindetail3Phase
                Binding b_Sk3Phase = new Binding("Skindetail3Phase");
                b_Sk3Phase.Source = m_cna.CnaValueArray[m_cameraNo];
                b_Sk3Phase.Mode = BindingMode.OneWay;
                b_Sk3Phase.Converter = new ShortToAbsPPhasePaintDataConverter();
                BindingOperations.SetBinding(Phase3, Label.ContentProperty, b_Sk3Phase);

                // Skindetail3Width
                Binding b_Sk3Width = new Binding("Skindetail3Width");
                b_Sk3Width.Source = m_cna.CnaValueArray[m_cameraNo];
                b_Sk3Width.Mode = BindingMode.OneWay;
                b_Sk3Width.Converter = new ShortToRelPPhasePaintDataConverter();
                BindingOperations.SetBinding(Width3, Label.ContentProperty, b_Sk3Width);

                // Skindetail3Saturation
                Binding b_Sk3Saturation = new Binding("Skindetail3Saturation");
                b_Sk3Saturation.Source = m_cna.CnaValueArray[m_cameraNo];
                b_Sk3Saturation.Mode = BindingMode.OneWay;
                b_Sk3Saturation.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(Saturation3, Label.ContentProperty, b_Sk3Saturation);

                // SkindetailZoomLinkOn
                Binding b_ZoomLinkOnContent = new Binding("SkindetailZoomLinkOn");
                b_ZoomLinkOnContent.Source = m_cna.CnaValueArray[m_cameraNo];
                b_ZoomLinkOnContent.Mode = BindingMode.OneWay;
                b_ZoomLinkOnContent.Converter = new CnaBoolValueToStringConverter();
                // The zoom-link switch is converted like the other on/off settings.
                BindingOperations.SetBinding(ZoomLinkOn, Label.ContentProperty, b_ZoomLinkOnContent);

                // SkindetailZoomLinkTele
                Binding b_ZoomLinkTeleContent = new Binding("SkindetailZoomLinkTele");
                b_ZoomLinkTeleContent.Source = m_cna.CnaValueArray[m_cameraNo];
                b_ZoomLinkTeleContent.Mode = BindingMode.OneWay;
                b_ZoomLinkTeleContent.Converter = new ShortToRelPlusPaintDataConverter();
                // Tele and wide zoom-link values use ShortToRelPlusPaintDataConverter.
                BindingOperations.SetBinding(ZoomLinkTele, Label.ContentProperty, b_ZoomLinkTeleContent);

                // SkindetailZoomLinkWide
                Binding b_ZoomLinkWideContent = new Binding("SkindetailZoomLinkWide");
                b_ZoomLinkWideContent.Source = m_cna.CnaValueArray[m_cameraNo];
                b_ZoomLinkWideContent.Mode = BindingMode.OneWay;
                b_ZoomLinkWideContent.Converter = new ShortToRelPlusPaintDataConverter();
                // Last of the twenty data bindings; each label now follows its library property
                // one-way.
                BindingOperations.SetBinding(ZoomLinkWide, Label.ContentProperty, b_ZoomLinkWideContent);
            }
        }

        /// <summary>パネルの比較元の値が変更された場合</summary>
        static private void OnBasisCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // The cast holds because this callback is registered only through
            // BasisCameraNoProperty, whose owner is this control type.
            var p = (MsuOverviewSkinDetailControl)obj;
            // Reads the current effective value, which equals args.NewValue here.
            var newValue = (int)obj.GetValue(BasisCameraNoProperty);

            // Skips the refresh when the stored copy already matches. That happens when
            // Uninitialize clears the binding after resetting m_basisCameraNo to -1.
            if (p.m_basisCameraNo != newValue)
            {
                p.m_basisCameraNo = newValue;
                // With no index, SetBasisValue considers all twenty fields. Example: the control
                // for camera 2 sees the panel's basis change from 0 to 2. m_basisCameraNo becomes
                // 2 and equals m_cameraNo 2, so all twenty basis values of the panel take this
                // control's texts. A control for camera 5 stores 2 and writes nothing.
                p.SetBasisValue();
            }
        }

        /// <summary>パネルの比較元の値が変更された場合の処理</summary>
        private void SetBasisValue(int? gi = null)
        {
            // A null gi means every field is refreshed, as after a basis camera change. Otherwise
            // gi is one value property's GlobalIndex, and only that field's branch runs. Without a
            // panel the method has no effect, which covers calls before Initialize and during
            // Uninitialize.
            if (m_panel != null)
            {
                // Only the instance showing the basis camera writes basis values; any other
                // instance only reads them through its foreground bindings. Example: with basis
                // camera 3, the control for camera 1 writes nothing even though its callback ran.
                if (m_basisCameraNo == m_cameraNo)
                {
                    // Each branch compares gi with one property's GlobalIndex, a number distinct
                    // for every registered dependency property. A callback from Level1Value
                    // therefore reaches only the BasisValueLevel1 branch.
                    if (gi == null || gi == NaturalSkinDetailValueProperty.GlobalIndex)
                    {
                        ((MsuOverviewSkinDetailPanelControl)m_panel).BasisValueNaturalSkinDetail = (string)NaturalSkinDetail.Content;
                    }
                    // The cast below requires the panel given to Initialize to be a
                    // MsuOverviewSkinDetailPanelControl; any other IOverviewPanel raises
                    // InvalidCastException here.
                    if (gi == null || gi == SkinDetailValueProperty.GlobalIndex)
                    {
                        ((MsuOverviewSkinDetailPanelControl)m_panel).BasisValueSkinDetail = (string)SkinDetail.Content;
                    }
                    // The label's Content is read directly; it is the same text the mirror
                    // property just received through its one-way binding.
                    if (gi == null || gi == SkinDetail1ValueProperty.GlobalIndex)
                    {
                        ((MsuOverviewSkinDetailPanelControl)m_panel).BasisValueSkinDetail1 = (string)SkinDetail1.Content;
                    }
                    // Content is cast to string. The converters in SetBindingToData supply it as
                    // text, and a null Content passes through the cast as null.
                    if (gi == null || gi == Level1ValueProperty.GlobalIndex)
                    {
                        ((MsuOverviewSkinDetailPanelControl)m_panel).BasisValueLevel1 = (string)Level1.Content;
                    }
                    if (gi == null || gi == Phase1ValueProperty.GlobalIndex)
                    {
                        ((MsuOverviewSkinDetailPanelControl)m_panel).BasisValuePhase1 = (string)Phase1.Content;
                    }
                    if (gi == null || gi == Width1ValueProperty.GlobalIndex)
                    {
                        ((MsuOverviewSkinDetailPanelControl)m_panel).BasisValueWidth1 = (string)Width1.Content;
                    }
                    if (gi == null || gi == Saturation1ValueProperty.GlobalIndex)
                    {
                        ((MsuOverviewSkinDetailPanelControl)m_panel).BasisValueSaturation1 = (string)Saturation1.Content;
                    }
                    // Channel 2 branches follow, one per field, in the same order as the value
                    // properties.
                    if (gi == null || gi == SkinDetail2ValueProperty.GlobalIndex)
                    {
                        ((MsuOverviewSkinDetailPanelControl)m_panel).BasisValueSkinDetail2 = (string)SkinDetail2.Content;
                    }
                    if (gi == null || gi == Level2ValueProperty.GlobalIndex)
                    {
                        ((MsuOverviewSkinDetailPanelControl)m_panel).BasisValueLevel2 = (string)Level2.Content;
                    }
                    if (gi == null || gi == Phase2ValueProperty.GlobalIndex)
                    {
                        ((MsuOverviewSkinDetailPanelControl)m_panel).BasisValuePhase2 = (string)Phase2.Content;
                    }
                    if (gi == null || gi == Width2ValueProperty.GlobalIndex)
                    {
                        ((MsuOverviewSkinDetailPanelControl)m_panel).BasisValueWidth2 = (string)Width2.Content;
                    }
                    if (gi == null || gi == Saturation2ValueProperty.GlobalIndex)
                    {
                        ((MsuOverviewSkinDetailPanelControl)m_panel).BasisValueSaturation2 = (string)Saturation2.Content;
                    }
                    // Channel 3 branches.
                    if (gi == null || gi == SkinDetail3ValueProperty.GlobalIndex)
                    {
                        ((MsuOverviewSkinDetailPanelControl)m_panel).BasisValueSkinDetail3 = (string)SkinDetail3.Content;
                    }
                    if (gi == null || gi == Level3ValueProperty.GlobalIndex)
                    {
                        ((MsuOverviewSkinDetailPanelControl)m_panel).BasisValueLevel3 = (string)Level3.Content;
                    }
                    if (gi == null || gi == Phase3ValueProperty.GlobalIndex)
                    {
                        ((MsuOverviewSkinDetailPanelControl)m_panel).BasisValuePhase3 = (string)Phase3.Content;
                    }
                    if (gi == null || gi == Width3ValueProperty.GlobalIndex)
                    {
                        ((MsuOverviewSkinDetailPanelControl)m_panel).BasisValueWidth3 = (string)Width3.Content;
                    }
                    if (gi == null || gi == Saturation3ValueProperty.GlobalIndex)
                    {
                        ((MsuOverviewSkinDetailPanelControl)m_panel).BasisValueSaturation3 = (string)Saturation3.Content;
                    }
                    // Zoom-link branches; the wide one ends the list of twenty.
                    if (gi == null || gi == ZoomLinkOnValueProperty.GlobalIndex)
                    {
                        ((MsuOverviewSkinDetailPanelControl)m_panel).BasisValueZoomLinkOn = (string)ZoomLinkOn.Content;
                    }
                    if (gi == null || gi == ZoomLinkTeleValueProperty.GlobalIndex)
                    {
                        ((MsuOverviewSkinDetailPanelControl)m_panel).BasisValueZoomLinkTele = (string)ZoomLinkTele.Content;
                    }
                    // Pushing a changed basis value makes each foreground multibinding that reads
                    // it re-evaluate its color.
                    if (gi == null || gi == ZoomLinkWideValueProperty.GlobalIndex)
                    {
                        ((MsuOverviewSkinDetailPanelControl)m_panel).BasisValueZoomLinkWide = (string)ZoomLinkWide.Content;
                    }
                }
            }
        }

        #endregion

        #region イベントハンドラ

        /// <summary>リリース</summary>
        private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Any left-button release over the control counts as a click. Because this handles the
            // tunneling Preview event at control level, releases over the child labels count too.
            FireClicked();

            // Marking the preview event handled also marks the paired bubbling MouseLeftButtonUp,
            // so ordinary handlers above this control do not see the release.
            e.Handled = true;
        }

        #endregion
    }
}
