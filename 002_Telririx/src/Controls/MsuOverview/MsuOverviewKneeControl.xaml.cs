/*
 * Shows the knee settings of one camera as a set of labels and keeps them in step with a shared
 * overview panel that holds the values of a chosen basis camera. Initialize binds each label's
 * Content to a property of this camera's entry in Cnalib.CnaValueArray. It mirrors that Content
 * into a string dependency property of this control. It also binds the label's Foreground to the
 * Content, the panel's matching BasisValue property and the panel's BasisCameraNo. When this
 * control's camera number equals the panel's basis camera number, each change to a mirrored value
 * is copied into the panel. CameraNo has to be set before Initialize, and Uninitialize undoes the
 * bindings and resets both camera numbers to -1.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Threading;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using Telririx.Common.OverviewIF;


namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// MsuOverviewKneeControl.xaml の相互作用ロジック
    /// </summary>
	public partial class MsuOverviewKneeControl : UserControl, IOverviewCtrl, IComponentConnector
	{
		#region 固定値

		/// <summary>
		/// Bound in Initialize to the panel's BasisCameraNo. The default -1 matches the initial
		/// m_basisCameraNo, so the callback does nothing until the panel reports another number.
		/// Each string property below mirrors one label's Content. On every change it passes its
		/// own GlobalIndex to SetBasisValue, so only the matching panel value is rewritten.
		/// </summary>
		public static readonly DependencyProperty BasisCameraNoProperty = DependencyProperty.Register("BasisCameraNo", typeof(int), typeof(MsuOverviewKneeControl),
			new PropertyMetadata(-1, OnBasisCameraNoChanged));

		/// <summary>ニー</summary>
		public static readonly DependencyProperty KneeValueProperty = DependencyProperty.Register("KneeValue", typeof(string), typeof(MsuOverviewKneeControl),
			new PropertyMetadata(string.Empty, (obj, args) => {
				((MsuOverviewKneeControl)(obj)).SetBasisValue(args.Property.GlobalIndex);
			}));

		/// <summary>ニー:ポイント(マスター)</summary>
		public static readonly DependencyProperty PointMasterValueProperty = DependencyProperty.Register("PointMasterValue", typeof(string), typeof(MsuOverviewKneeControl),
			new PropertyMetadata(string.Empty, (obj, args) => {
				((MsuOverviewKneeControl)(obj)).SetBasisValue(args.Property.GlobalIndex);
			}));

		/// <summary>ニー:ポイント(R)</summary>
		public static readonly DependencyProperty PointRValueProperty = DependencyProperty.Register("PointRValue", typeof(string), typeof(MsuOverviewKneeControl),
			new PropertyMetadata(string.Empty, (obj, args) => {
				((MsuOverviewKneeControl)(obj)).SetBasisValue(args.Property.GlobalIndex);
			}));

		/// <summary>ニー:ポイント(G)</summary>
		public static readonly DependencyProperty PointGValueProperty = DependencyProperty.Register("PointGValue", typeof(string), typeof(MsuOverviewKneeControl),
			new PropertyMetadata(string.Empty, (obj, args) => {
				((MsuOverviewKneeControl)(obj)).SetBasisValue(args.Property.GlobalIndex);
			}));

		/// <summary>ニー:ポイント(B)</summary>
		public static readonly DependencyProperty PointBValueProperty = DependencyProperty.Register("PointBValue", typeof(string), typeof(MsuOverviewKneeControl),
			new PropertyMetadata(string.Empty, (obj, args) => {
				((MsuOverviewKneeControl)(obj)).SetBasisValue(args.Property.GlobalIndex);
			}));

		/// <summary>ニー:マキシマムポジション</summary>
		public static readonly DependencyProperty KneeMaxValueProperty = DependencyProperty.Register("KneeMaxValue", typeof(string), typeof(MsuOverviewKneeControl),
			new PropertyMetadata(string.Empty, (obj, args) => {
				((MsuOverviewKneeControl)(obj)).SetBasisValue(args.Property.GlobalIndex);
			}));

		/// <summary>ニー:スロープ(マスター)</summary>
		public static readonly DependencyProperty SlopeMasterValueProperty = DependencyProperty.Register("SlopeMasterValue", typeof(string), typeof(MsuOverviewKneeControl),
			new PropertyMetadata(string.Empty, (obj, args) => {
				((MsuOverviewKneeControl)(obj)).SetBasisValue(args.Property.GlobalIndex);
			}));

		/// <summary>ニー:スロープ(R)</summary>
		public static readonly DependencyProperty SlopeRValueProperty = DependencyProperty.Register("SlopeRValue", typeof(string), typeof(MsuOverviewKneeControl),
			new PropertyMetadata(string.Empty, (obj, args) => {
				((MsuOverviewKneeControl)(obj)).SetBasisValue(args.Property.GlobalIndex);
			}));

		/// <summary>ニー:スロープ(G)</summary>
		public static readonly DependencyProperty SlopeGValueProperty = DependencyProperty.Register("SlopeGValue", typeof(string), typeof(MsuOverviewKneeControl),
			new PropertyMetadata(string.Empty, (obj, args) => {
				((MsuOverviewKneeControl)(obj)).SetBasisValue(args.Property.GlobalIndex);
			}));

		/// <summary>ニー:スロープ(B)</summary>
		public static readonly DependencyProperty SlopeBValueProperty = DependencyProperty.Register("SlopeBValue", typeof(string), typeof(MsuOverviewKneeControl),
			new PropertyMetadata(string.Empty, (obj, args) => {
				((MsuOverviewKneeControl)(obj)).SetBasisValue(args.Property.GlobalIndex);
			}));

		/// <summary>ニー:オートニー</summary>
		public static readonly DependencyProperty AutoKneeValueProperty = DependencyProperty.Register("AutoKneeValue", typeof(string), typeof(MsuOverviewKneeControl),
			new PropertyMetadata(string.Empty, (obj, args) => {
				((MsuOverviewKneeControl)(obj)).SetBasisValue(args.Property.GlobalIndex);
			}));

		/// <summary>ニー:ポイントリミット自動計算リミット値</summary>
		public static readonly DependencyProperty PointLimitValueProperty = DependencyProperty.Register("PointLimitValue", typeof(string), typeof(MsuOverviewKneeControl),
			new PropertyMetadata(string.Empty, (obj, args) => {
				((MsuOverviewKneeControl)(obj)).SetBasisValue(args.Property.GlobalIndex);
			}));

		/// <summary>ニー:オートスロープ</summary>
		public static readonly DependencyProperty AutoSlopeValueProperty = DependencyProperty.Register("AutoSlopeValue", typeof(string), typeof(MsuOverviewKneeControl),
			new PropertyMetadata(string.Empty, (obj, args) => {
				((MsuOverviewKneeControl)(obj)).SetBasisValue(args.Property.GlobalIndex);
			}));

		/// <summary>ニー:ソフトニー</summary>
		public static readonly DependencyProperty SoftKneeValueProperty = DependencyProperty.Register("SoftKneeValue", typeof(string), typeof(MsuOverviewKneeControl),
			new PropertyMetadata(string.Empty, (obj, args) => {
				((MsuOverviewKneeControl)(obj)).SetBasisValue(args.Property.GlobalIndex);
			}));

		/// <summary>ニー:ソフトニーレンジ</summary>
		public static readonly DependencyProperty SoftKneeRadiusValueProperty = DependencyProperty.Register("SoftKneeRadiusValue", typeof(string), typeof(MsuOverviewKneeControl),
			new PropertyMetadata(string.Empty, (obj, args) => {
				((MsuOverviewKneeControl)(obj)).SetBasisValue(args.Property.GlobalIndex);
			}));
		#endregion

		/// <summary>
		/// Camera data source set by Initialize and cleared by Uninitialize. SetBindingToData binds
		/// against m_cna.CnaValueArray[m_cameraNo] and binds nothing while this is null.
		/// </summary>
		private Cnalib m_cna;
        /// <summary>
        /// Index of the camera shown here, where -1 means none. SetBindingToData binds data only
        /// when it is 0 or more, and it must also be a valid index into CnaValueArray.
        /// </summary>
        private int m_cameraNo = -1;
		/// <summary>
		/// Local copy of the panel's basis camera number, changed only by OnBasisCameraNoChanged
		/// and Uninitialize. SetBasisValue writes to the panel only while it equals m_cameraNo.
		/// </summary>
		private int m_basisCameraNo = -1;
		/// <summary>
		/// Shared overview panel that supplies BasisCameraNo and the BasisValue properties.
		/// SetBasisValue casts it to MsuOverviewKneePanelControl, so the panel passed to Initialize
		/// must be of that type for values to be copied into it.
		/// </summary>
		private IOverviewPanel m_panel;

		/// <summary>
		/// Fixed identifier of this kind of overview, the same for every instance.
		/// </summary>
		public OverviewId PanelId
		{
			get
			{
				return OverviewId.PI_OVERVIEW_KNEE;
			}
		}

		/// <summary>
		/// The setter only stores the number. Initialize copies it into the converter parameter of
		/// every Foreground binding, and SetBindingToData uses it to pick the data entry. A change
		/// made after Initialize therefore does not rebind the labels until Uninitialize and
		/// Initialize run again.
		/// </summary>
		public int CameraNo
		{
			get
			{
				return this.m_cameraNo;
			}
			set
			{
				this.m_cameraNo = value;
			}
		}
		/// <summary>
		/// Read-only view of m_basisCameraNo, which follows the panel through the bound
		/// BasisCameraNo dependency property.
		/// </summary>
		public int BasisCameraNo
		{
			get
			{
				return this.m_basisCameraNo;
			}
		}

		/// <summary>
		/// Initializeメソッドが実行されたか否かを取得、設定します。
		/// </summary>
		public bool IsInitializedControl { get; internal set; }

		/// <summary>
		/// Reads true only for Visible, so Hidden also reads back as false.
		/// </summary>
		public bool Visible
		{
			get
			{
				return (Visibility == System.Windows.Visibility.Visible);
			}
			set
			{
				if (value) {
					// Setting true makes the control visible.
					Visibility = System.Windows.Visibility.Visible;
				} else {
					// Collapsed rather than Hidden, so a hidden control also gives up its layout
					// space.
					Visibility = System.Windows.Visibility.Collapsed;
				}
			}
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public MsuOverviewKneeControl()
		{
			// Loads the labels declared in XAML (Knee, PointMaster and the others) that the
			// binding code refers to. No camera data is bound until Initialize.
			InitializeComponent();
		}

        #region アクセサリ

        //UserControl_PreviewMouseLeftButtonUpイベント発生時に発生するイベント
        private event ClickDelegate m_clicked;

		#endregion

		/// <summary>
		/// Change callback of BasisCameraNoProperty, raised when the bound panel's basis camera
		/// number changes and when that binding is set or cleared.
		/// </summary>
		private static void OnBasisCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{
			// The property is registered with this type as owner, so the object handed in is this
			// control.
			MsuOverviewKneeControl basePanel = (MsuOverviewKneeControl)(obj);

			// Reads the new effective value rather than args.NewValue; both hold the same number
			// inside the callback.
			int basisCameraNo = (int)obj.GetValue(BasisCameraNoProperty);
			// Acts only on a real change. SetBasisValue(null) then pushes all fifteen values at
			// once. For example, when the basis moves from camera 2 to this control's camera 3,
			// the panel gets all of camera 3's values at once.
			if (basePanel.m_basisCameraNo != basisCameraNo) {
				// Stored before SetBasisValue runs, so its equality test sees the new basis
				// number.
				basePanel.m_basisCameraNo = basisCameraNo;
				basePanel.SetBasisValue(null);
			}
		}

		/// <summary>
		/// Copies label contents into the panel's BasisValue properties. gi picks one value by the
		/// GlobalIndex of its mirrored dependency property, while null copies all fifteen.
		/// </summary>
		private void SetBasisValue(int? gi)
		{
			// Nothing is written unless Initialize has supplied a panel and this control shows the
			// basis camera. For example, with m_cameraNo 3 and basis 1, changes here stay local.
			// Since m_panel is null before Initialize and after Uninitialize, changes fired while
			// bindings are set or cleared reach the panel only while one is attached.
			if ((m_panel != null) && (m_basisCameraNo == m_cameraNo)) {
				// GlobalIndex is unique for each registered dependency property, so a change to
				// KneeValue updates only BasisValueKnee. The value is read from the label's
				// Content rather than from the dependency property; both hold the same text,
				// because the property is bound one-way to that Content.
				if ((gi == null) || (gi == KneeValueProperty.GlobalIndex)) {
					((MsuOverviewKneePanelControl)(m_panel)).BasisValueKnee = (string)Knee.Content;
				}
				// Same test for the master knee point; each following branch pairs one mirrored
				// property with one panel property and one label.
				if ((gi == null) || (gi == PointMasterValueProperty.GlobalIndex)) {
					((MsuOverviewKneePanelControl)(m_panel)).BasisValuePointMaster = (string)PointMaster.Content;
				}
				if ((gi == null) || (gi == PointRValueProperty.GlobalIndex)) {
					((MsuOverviewKneePanelControl)(m_panel)).BasisValuePointR = (string)PointR.Content;
				}
				if ((gi == null) || (gi == PointGValueProperty.GlobalIndex)) {
					((MsuOverviewKneePanelControl)(m_panel)).BasisValuePointG = (string)PointG.Content;
				}
				if ((gi == null) || (gi == PointBValueProperty.GlobalIndex)) {
					((MsuOverviewKneePanelControl)(m_panel)).BasisValuePointB = (string)PointB.Content;
				}
				if ((gi == null) || (gi == KneeMaxValueProperty.GlobalIndex)) {
					((MsuOverviewKneePanelControl)(m_panel)).BasisValueKneeMax = (string)KneeMax.Content;
				}
				if ((gi == null) || (gi == SlopeMasterValueProperty.GlobalIndex)) {
					((MsuOverviewKneePanelControl)(m_panel)).BasisValueSlopeMaster = (string)SlopeMaster.Content;
				}
				if ((gi == null) || (gi == SlopeRValueProperty.GlobalIndex)) {
					((MsuOverviewKneePanelControl)(m_panel)).BasisValueSlopeR = (string)SlopeR.Content;
				}
				if ((gi == null) || (gi == SlopeGValueProperty.GlobalIndex)) {
					((MsuOverviewKneePanelControl)(m_panel)).BasisValueSlopeG = (string)SlopeG.Content;
				}
				if ((gi == null) || (gi == SlopeBValueProperty.GlobalIndex)) {
					((MsuOverviewKneePanelControl)(m_panel)).BasisValueSlopeB = (string)SlopeB.Content;
				}
				if ((gi == null) || (gi == AutoKneeValueProperty.GlobalIndex)) {
					((MsuOverviewKneePanelControl)(m_panel)).BasisValueAutoKnee = (string)AutoKnee.Content;
				}
				if ((gi == null) || (gi == PointLimitValueProperty.GlobalIndex)) {
					((MsuOverviewKneePanelControl)(m_panel)).BasisValuePointLimit = (string)PointLimit.Content;
				}
				if ((gi == null) || (gi == AutoSlopeValueProperty.GlobalIndex)) {
					((MsuOverviewKneePanelControl)(m_panel)).BasisValueAutoSlope = (string)AutoSlope.Content;
				}
				if ((gi == null) || (gi == SoftKneeValueProperty.GlobalIndex)) {
					((MsuOverviewKneePanelControl)(m_panel)).BasisValueSoftKnee = (string)SoftKnee.Content;
				}
				// Last of the fifteen values. Adding a value means adding a dependency property, a
				// branch here, a Foreground and mirror binding pair in Initialize, two clears in
				// Uninitialize, and a data binding and clear in SetBindingToData.
				if ((gi == null) || (gi == SoftKneeRadiusValueProperty.GlobalIndex)) {
					((MsuOverviewKneePanelControl)(m_panel)).BasisValueSoftKneeRadius = (string)SoftKneeRadius.Content;
				}
			}
		}

		/// <summary>
		/// 各コントロールのバインディングを設定し、初期化します。
		/// </summary>
		/// <param name="cna"></param>
		/// <param name="panel"></param>
		public void Initialize(Cnalib cna, IOverviewPanel panel)
		{
            // Runs only once, and a second call while initialized is ignored. The data source and
            // panel therefore cannot be swapped without calling Uninitialize first.
            if (IsInitializedControl == false) {
				// Both references are stored before any binding is made, because the change
				// callbacks and SetBindingToData read them.
				m_cna = cna;
				m_panel = panel;
				// The basis camera number is bound first, so OnBasisCameraNoChanged can fire here
				// with the panel's current value. The labels are not yet bound to camera data at
				// that point, and each later data value reaches the panel through its mirrored
				// property.
				BindingOperations.SetBinding(this, BasisCameraNoProperty, new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
				{
					// A new converter instance is made for every label. CameraNo is copied into
					// the binding now, which is why it must be set before Initialize.
					MultiBinding binding = new MultiBinding() { ConverterParameter = CameraNo, Converter=new OverviewContentForegroundConverter(),Mode=BindingMode.OneWay };
					// First input is the label's own Content, so its colour is recomputed whenever
					// the shown value changes.
					binding.Bindings.Add(new Binding("Content") { Source = Knee, Mode = BindingMode.OneWay });
					// Second input is the panel's value for the basis camera, so the colour is
					// also recomputed when the basis value changes.
					binding.Bindings.Add(new Binding("BasisValueKnee") { Source = m_panel, Mode = BindingMode.OneWay });
					// Third input is the panel's basis camera number, so switching the basis
					// camera recomputes every label's colour.
					binding.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
					// The multi-binding drives only the label's Foreground; its Content comes from
					// SetBindingToData.
					BindingOperations.SetBinding(Knee, ContentControl.ForegroundProperty, binding);
				}
				// Mirrors the label's Content into KneeValue, whose change callback forwards each
				// new value to the panel. Being OneWay, it never writes back into the label.
				BindingOperations.SetBinding(this, KneeValueProperty, new Binding("Content") { Source = Knee, Mode = BindingMode.OneWay });
				{
					// Same Foreground pattern for the master knee point, fed by the panel's
					// BasisValuePointMaster.
					MultiBinding binding = new MultiBinding() { ConverterParameter = CameraNo, Converter=new OverviewContentForegroundConverter(),Mode=BindingMode.OneWay };
					binding.Bindings.Add(new Binding("Content") { Source = PointMaster, Mode = BindingMode.OneWay });
					binding.Bindings.Add(new Binding("BasisValuePointMaster") { Source = m_panel, Mode = BindingMode.OneWay });
					binding.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
					BindingOperations.SetBinding(PointMaster, ContentControl.ForegroundProperty, binding);
				}
				BindingOperations.SetBinding(this, PointMasterValueProperty, new Binding("Content") { Source = PointMaster, Mode = BindingMode.OneWay });
				{
					MultiBinding binding = new MultiBinding() { ConverterParameter = CameraNo, Converter=new OverviewContentForegroundConverter(),Mode=BindingMode.OneWay };
					binding.Bindings.Add(new Binding("Content") { Source = PointR, Mode = BindingMode.OneWay });
					binding.Bindings.Add(new Binding("BasisValuePointR") { Source = m_panel, Mode = BindingMode.OneWay });
					binding.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
					BindingOperations.SetBinding(PointR, ContentControl.ForegroundProperty, binding);
				}
				BindingOperations.SetBinding(this, PointRValueProperty, new Binding("Content") { Source = PointR, Mode = BindingMode.OneWay });
				{
					MultiBinding binding = new MultiBinding() { ConverterParameter = CameraNo, Converter=new OverviewContentForegroundConverter(),Mode=BindingMode.OneWay };
					binding.Bindings.Add(new Binding("Content") { Source = PointG, Mode = BindingMode.OneWay });
					binding.Bindings.Add(new Binding("BasisValuePointG") { Source = m_panel, Mode = BindingMode.OneWay });
					binding.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
					BindingOperations.SetBinding(PointG, ContentControl.ForegroundProperty, binding);
				}
				BindingOperations.SetBinding(this, PointGValueProperty, new Binding("Content") { Source = PointG, Mode = BindingMode.OneWay });
				{
					MultiBinding binding = new MultiBinding() { ConverterParameter = CameraNo, Converter=new OverviewContentForegroundConverter(),Mode=BindingMode.OneWay };
					binding.Bindings.Add(new Binding("Content") { Source = PointB, Mode = BindingMode.OneWay });
					binding.Bindings.Add(new Binding("BasisValuePointB") { Source = m_panel, Mode = BindingMode.OneWay });
					binding.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
					BindingOperations.SetBinding(PointB, ContentControl.ForegroundProperty, binding);
				}
				BindingOperations.SetBinding(this, PointBValueProperty, new Binding("Content") { Source = PointB, Mode = BindingMode.OneWay });
				{
					MultiBinding binding = new MultiBinding() { ConverterParameter = CameraNo, Converter=new OverviewContentForegroundConverter(),Mode=BindingMode.OneWay };
					binding.Bindings.Add(new Binding("Content") { Source = KneeMax, Mode = BindingMode.OneWay });
					binding.Bindings.Add(new Binding("BasisValueKneeMax") { Source = m_panel, Mode = BindingMode.OneWay });
					binding.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
					BindingOperations.SetBinding(KneeMax, ContentControl.ForegroundProperty, binding);
				}
				BindingOperations.SetBinding(this, KneeMaxValueProperty, new Binding("Content") { Source = KneeMax, Mode = BindingMode.OneWay });
				{
					MultiBinding binding = new MultiBinding() { ConverterParameter = CameraNo, Converter=new OverviewContentForegroundConverter(),Mode=BindingMode.OneWay };
					binding.Bindings.Add(new Binding("Content") { Source = SlopeMaster, Mode = BindingMode.OneWay });
					binding.Bindings.Add(new Binding("BasisValueSlopeMaster") { Source = m_panel, Mode = BindingMode.OneWay });
					binding.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
					BindingOperations.SetBinding(SlopeMaster, ContentControl.ForegroundProperty, binding);
				}
				BindingOperations.SetBinding(this, SlopeMasterValueProperty, new Binding("Content") { Source = SlopeMaster, Mode = BindingMode.OneWay });
				{
					MultiBinding binding = new MultiBinding() { ConverterParameter = CameraNo, Converter=new OverviewContentForegroundConverter(),Mode=BindingMode.OneWay };
					binding.Bindings.Add(new Binding("Content") { Source = SlopeR, Mode = BindingMode.OneWay });
					binding.Bindings.Add(new Binding("BasisValueSlopeR") { Source = m_panel, Mode = BindingMode.OneWay });
					binding.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
					BindingOperations.SetBinding(SlopeR, ContentControl.ForegroundProperty, binding);
				}
				BindingOperations.SetBinding(this, SlopeRValueProperty, new Binding("Content") { Source = SlopeR, Mode = BindingMode.OneWay });
				{
					MultiBinding binding = new MultiBinding() { ConverterParameter = CameraNo, Converter=new OverviewContentForegroundConverter(),Mode=BindingMode.OneWay };
					binding.Bindings.Add(new Binding("Content") { Source = SlopeG, Mode = BindingMode.OneWay });
					binding.Bindings.Add(new Binding("BasisValueSlopeG") { Source = m_panel, Mode = BindingMode.OneWay });
					binding.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
					BindingOperations.SetBinding(SlopeG, ContentControl.ForegroundProperty, binding);
				}
				BindingOperations.SetBinding(this, SlopeGValueProperty, new Binding("Content") { Source = SlopeG, Mode = BindingMode.OneWay });
				{
					MultiBinding binding = new MultiBinding() { ConverterParameter = CameraNo, Converter=new OverviewContentForegroundConverter(),Mode=BindingMode.OneWay };
					binding.Bindings.Add(new Binding("Content") { Source = SlopeB, Mode = BindingMode.OneWay });
					binding.Bindings.Add(new Binding("BasisValueSlopeB") { Source = m_panel, Mode = BindingMode.OneWay });
					binding.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
					BindingOperations.SetBinding(SlopeB, ContentControl.ForegroundProperty, binding);
				}
				BindingOperations.SetBinding(this, SlopeBValueProperty, new Binding("Content") { Source = SlopeB, Mode = BindingMode.OneWay });
				{
					// From here on the panel properties are BasisValueAutoKnee,
					// BasisValuePointLimit, BasisValueAutoSlope, BasisValueSoftKnee and
					// BasisValueSoftKneeRadius. Each must exist on the panel with these names,
					// because binding paths are resolved by string.
					MultiBinding binding = new MultiBinding() { ConverterParameter = CameraNo, Converter = new OverviewContentForegroundConverter(), Mode = BindingMode.OneWay };
					binding.Bindings.Add(new Binding("Content") { Source = AutoKnee, Mode = BindingMode.OneWay });
					binding.Bindings.Add(new Binding("BasisValueAutoKnee") { Source = m_panel, Mode = BindingMode.OneWay });
					binding.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
					BindingOperations.SetBinding(AutoKnee, ContentControl.ForegroundProperty, binding);
				}
				BindingOperations.SetBinding(this, AutoKneeValueProperty, new Binding("Content") { Source = AutoKnee, Mode = BindingMode.OneWay });
				{
					MultiBinding binding = new MultiBinding() { ConverterParameter = CameraNo, Converter = new OverviewContentForegroundConverter(), Mode = BindingMode.OneWay };
					binding.Bindings.Add(new Binding("Content") { Source = PointLimit, Mode = BindingMode.OneWay });
					binding.Bindings.Add(new Binding("BasisValuePointLimit") { Source = m_panel, Mode = BindingMode.OneWay });
					binding.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
					BindingOperations.SetBinding(PointLimit, ContentControl.ForegroundProperty, binding);
				}
				BindingOperations.SetBinding(this, PointLimitValueProperty, new Binding("Content") { Source = PointLimit, Mode = BindingMode.OneWay });
				{
					MultiBinding binding = new MultiBinding() { ConverterParameter = CameraNo, Converter = new OverviewContentForegroundConverter(), Mode = BindingMode.OneWay };
					binding.Bindings.Add(new Binding("Content") { Source = AutoSlope, Mode = BindingMode.OneWay });
					binding.Bindings.Add(new Binding("BasisValueAutoSlope") { Source = m_panel, Mode = BindingMode.OneWay });
					binding.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
					BindingOperations.SetBinding(AutoSlope, ContentControl.ForegroundProperty, binding);
				}
				BindingOperations.SetBinding(this, AutoSlopeValueProperty, new Binding("Content") { Source = AutoSlope, Mode = BindingMode.OneWay });
				{
					MultiBinding binding = new MultiBinding() { ConverterParameter = CameraNo, Converter = new OverviewContentForegroundConverter(), Mode = BindingMode.OneWay };
					binding.Bindings.Add(new Binding("Content") { Source = SoftKnee, Mode = BindingMode.OneWay });
					binding.Bindings.Add(new Binding("BasisValueSoftKnee") { Source = m_panel, Mode = BindingMode.OneWay });
					binding.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
					BindingOperations.SetBinding(SoftKnee, ContentControl.ForegroundProperty, binding);
				}
				BindingOperations.SetBinding(this, SoftKneeValueProperty, new Binding("Content") { Source = SoftKnee, Mode = BindingMode.OneWay });
				{
					MultiBinding binding = new MultiBinding() { ConverterParameter = CameraNo, Converter = new OverviewContentForegroundConverter(), Mode = BindingMode.OneWay };
					binding.Bindings.Add(new Binding("Content") { Source = SoftKneeRadius, Mode = BindingMode.OneWay });
					binding.Bindings.Add(new Binding("BasisValueSoftKneeRadius") { Source = m_panel, Mode = BindingMode.OneWay });
					binding.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
					BindingOperations.SetBinding(SoftKneeRadius, ContentControl.ForegroundProperty, binding);
				}
				BindingOperations.SetBinding(this, SoftKneeRadiusValueProperty, new Binding("Content") { Source = SoftKneeRadius, Mode = BindingMode.OneWay });

				// Data bindings are set last, after every mirror binding exists, so the first
				// values read from the camera entry already flow through the mirrored properties
				// to the panel.
				SetBindingToData();

                // Set only after every binding is in place.
                IsInitializedControl = true;
            }
        }

        /// <summary>
        /// Initializeメソッドで行なった設定を解除し、利用したリソースを解放します。
        /// Initializeメソッドが実行されていない場合は、何も行いません。
        /// </summary>
        public void Uninitialize()
        {
            // Does nothing unless Initialize completed, so a second call is ignored.
            if (IsInitializedControl == true) {
				// Fields are reset before any binding is cleared. Clearing a binding returns a
				// dependency property to its default and fires its change callback. With m_panel
				// null and m_basisCameraNo already -1, those callbacks leave the panel untouched.
				m_clicked = null;
                m_cna = null;
                m_panel = null;
                // With m_cameraNo at -1, the SetBindingToData call below only removes Content
                // bindings and makes no new ones.
                m_cameraNo = -1;
				m_basisCameraNo = -1;
				// Each IsDataBound check skips a binding that is not set. The clears follow the
				// same label order as Initialize, first the Foreground binding and then the
				// mirror.
				if (BindingOperations.IsDataBound(this, BasisCameraNoProperty)) {
					BindingOperations.ClearBinding(this, BasisCameraNoProperty);
				}
				// Clearing the Foreground multi-binding returns the label to the Foreground it
				// would otherwise have, so it no longer reacts to the panel.
				if (BindingOperations.IsDataBound(Knee, ContentControl.ForegroundProperty)) {
					BindingOperations.ClearBinding(Knee, ContentControl.ForegroundProperty);
				}
				if (BindingOperations.IsDataBound(this, KneeValueProperty)) {
					BindingOperations.ClearBinding(this, KneeValueProperty);
				}
				if (BindingOperations.IsDataBound(PointMaster, ContentControl.ForegroundProperty)) {
					BindingOperations.ClearBinding(PointMaster, ContentControl.ForegroundProperty);
				}
				if (BindingOperations.IsDataBound(this, PointMasterValueProperty)) {
					BindingOperations.ClearBinding(this, PointMasterValueProperty);
				}
				if (BindingOperations.IsDataBound(PointR, ContentControl.ForegroundProperty)) {
					BindingOperations.ClearBinding(PointR, ContentControl.ForegroundProperty);
				}
				if (BindingOperations.IsDataBound(this, PointRValueProperty)) {
					BindingOperations.ClearBinding(this, PointRValueProperty);
				}
				if (BindingOperations.IsDataBound(PointG, ContentControl.ForegroundProperty)) {
					BindingOperations.ClearBinding(PointG, ContentControl.ForegroundProperty);
				}
				if (BindingOperations.IsDataBound(this, PointGValueProperty)) {
					BindingOperations.ClearBinding(this, PointGValueProperty);
				}
				if (BindingOperations.IsDataBound(PointB, ContentControl.ForegroundProperty)) {
					BindingOperations.ClearBinding(PointB, ContentControl.ForegroundProperty);
				}
				if (BindingOperations.IsDataBound(this, PointBValueProperty)) {
					BindingOperations.ClearBinding(this, PointBValueProperty);
				}
				if (BindingOperations.IsDataBound(KneeMax, ContentControl.ForegroundProperty)) {
					BindingOperations.ClearBinding(KneeMax, ContentControl.ForegroundProperty);
				}
				if (BindingOperations.IsDataBound(this, KneeMaxValueProperty)) {
					BindingOperations.ClearBinding(this, KneeMaxValueProperty);
				}
				if (BindingOperations.IsDataBound(SlopeMaster, ContentControl.ForegroundProperty)) {
					BindingOperations.ClearBinding(SlopeMaster, ContentControl.ForegroundProperty);
				}
				if (BindingOperations.IsDataBound(this, SlopeMasterValueProperty)) {
					BindingOperations.ClearBinding(this, SlopeMasterValueProperty);
				}
				if (BindingOperations.IsDataBound(SlopeR, ContentControl.ForegroundProperty)) {
					BindingOperations.ClearBinding(SlopeR, ContentControl.ForegroundProperty);
				}
				if (BindingOperations.IsDataBound(this, SlopeRValueProperty)) {
					BindingOperations.ClearBinding(this, SlopeRValueProperty);
				}
				if (BindingOperations.IsDataBound(SlopeG, ContentControl.ForegroundProperty)) {
					BindingOperations.ClearBinding(SlopeG, ContentControl.ForegroundProperty);
				}
				if (BindingOperations.IsDataBound(this, SlopeGValueProperty)) {
					BindingOperations.ClearBinding(this, SlopeGValueProperty);
				}
				if (BindingOperations.IsDataBound(SlopeB, ContentControl.ForegroundProperty)) {
					BindingOperations.ClearBinding(SlopeB, ContentControl.ForegroundProperty);
				}
				if (BindingOperations.IsDataBound(this, SlopeBValueProperty)) {
					BindingOperations.ClearBinding(this, SlopeBValueProperty);
				}
				if (BindingOperations.IsDataBound(AutoKnee, ContentControl.ForegroundProperty)) {
					BindingOperations.ClearBinding(AutoKnee, ContentControl.ForegroundProperty);
				}
				if (BindingOperations.IsDataBound(this, AutoKneeValueProperty)) {
					BindingOperations.ClearBinding(this, AutoKneeValueProperty);
				}
				if (BindingOperations.IsDataBound(PointLimit, ContentControl.ForegroundProperty)) {
					BindingOperations.ClearBinding(PointLimit, ContentControl.ForegroundProperty);
				}
				if (BindingOperations.IsDataBound(this, PointLimitValueProperty)) {
					BindingOperations.ClearBinding(this, PointLimitValueProperty);
				}
				if (BindingOperations.IsDataBound(AutoSlope, ContentControl.ForegroundProperty)) {
					BindingOperations.ClearBinding(AutoSlope, ContentControl.ForegroundProperty);
				}
				if (BindingOperations.IsDataBound(this, AutoSlopeValueProperty)) {
					BindingOperations.ClearBinding(this, AutoSlopeValueProperty);
				}
				if (BindingOperations.IsDataBound(SoftKnee, ContentControl.ForegroundProperty)) {
					BindingOperations.ClearBinding(SoftKnee, ContentControl.ForegroundProperty);
				}
				if (BindingOperations.IsDataBound(this, SoftKneeValueProperty)) {
					BindingOperations.ClearBinding(this, SoftKneeValueProperty);
				}
				if (BindingOperations.IsDataBound(SoftKneeRadius, ContentControl.ForegroundProperty)) {
					BindingOperations.ClearBinding(SoftKneeRadius, ContentControl.ForegroundProperty);
				}
				if (BindingOperations.IsDataBound(this, SoftKneeRadiusValueProperty)) {
					BindingOperations.ClearBinding(this, SoftKneeRadiusValueProperty);
				}
				// Removes the label Content bindings to the camera data. Because m_cameraNo is -1
				// and m_cna is null, no new ones are made.
				SetBindingToData();

				// Cleared last, so Initialize can be called again afterwards, with a new CameraNo
				// if needed.
				IsInitializedControl = false;
            }
        }

		/// <summary>
		/// Clickedイベントが発生したときに呼び出されるコールバック関数を設定します。
		/// </summary>
		/// <param name="clicked"></param>
		public void SetClickCallback(ClickDelegate clicked)
		{
			// Replaces any earlier callback rather than adding to it, and passing null stops click
			// notification. Uninitialize also clears it.
			m_clicked = clicked;
		}

        /// <summary>
        /// UserControl_PreviewMouseLeftButtonUpイベント発生時に発生するイベント
        /// </summary>
        private void FireClicked()
        {
            // No callback set means the click is consumed without notifying anyone.
            if (m_clicked != null) {
                // The control itself is passed to the callback, so the receiver can tell which
                // overview control was clicked.
                m_clicked(this);
            }
        }

		/// <summary>
		/// Points every label's Content at the current camera's data. It first removes any existing
		/// Content binding, so each call starts from unbound labels. Initialize relies on the
		/// binding half, and Uninitialize relies on the clearing half.
		/// </summary>
		private void SetBindingToData()
		{
			// 各コントロール設定をクリアする
			if (BindingOperations.IsDataBound(Knee, ContentProperty)) {
				// Only Content bindings are cleared here; the Foreground and mirror bindings are
				// owned by Initialize and Uninitialize.
				BindingOperations.ClearBinding(Knee, ContentProperty);
			}
			if (BindingOperations.IsDataBound(PointMaster, ContentProperty)) {
				BindingOperations.ClearBinding(PointMaster, ContentProperty);
			}
			if (BindingOperations.IsDataBound(PointR, ContentProperty)) {
				BindingOperations.ClearBinding(PointR, ContentProperty);
			}
			if (BindingOperations.IsDataBound(PointG, ContentProperty)) {
				BindingOperations.ClearBinding(PointG, ContentProperty);
			}
			if (BindingOperations.IsDataBound(PointB, ContentProperty)) {
				BindingOperations.ClearBinding(PointB, ContentProperty);
			}
			if (BindingOperations.IsDataBound(KneeMax, ContentProperty)) {
				BindingOperations.ClearBinding(KneeMax, ContentProperty);
			}
			if (BindingOperations.IsDataBound(SlopeMaster, ContentProperty)) {
				BindingOperations.ClearBinding(SlopeMaster, ContentProperty);
			}
			if (BindingOperations.IsDataBound(SlopeR, ContentProperty)) {
				BindingOperations.ClearBinding(SlopeR, ContentProperty);
			}
			if (BindingOperations.IsDataBound(SlopeG, ContentProperty)) {
				BindingOperations.ClearBinding(SlopeG, ContentProperty);
			}
			if (BindingOperations.IsDataBound(SlopeB, ContentProperty)) {
				BindingOperations.ClearBinding(SlopeB, ContentProperty);
			}
			if (BindingOperations.IsDataBound(AutoKnee, ContentProperty)) {
				BindingOperations.ClearBinding(AutoKnee, ContentProperty);
			}
			if (BindingOperations.IsDataBound(PointLimit, ContentProperty)) {
				BindingOperations.ClearBinding(PointLimit, ContentProperty);
			}
			if (BindingOperations.IsDataBound(AutoSlope, ContentProperty)) {
				BindingOperations.ClearBinding(AutoSlope, ContentProperty);
			}
			if (BindingOperations.IsDataBound(SoftKnee, ContentProperty)) {
				BindingOperations.ClearBinding(SoftKnee, ContentProperty);
			}
			if (BindingOperations.IsDataBound(SoftKneeRadius, ContentProperty)) {
				BindingOperations.ClearBinding(SoftKneeRadius, ContentProperty);
			}

			// Both a camera number and a data source are needed, otherwise the labels stay
			// unbound, which is the state Uninitialize relies on. All fifteen bindings read from
			// the same entry m_cna.CnaValueArray[m_cameraNo].
			if ((m_cameraNo >= 0) && (m_cna != null)) {
				// 各コントロールを設定する
				{// ニー
					// Properties whose names end in On go through CnaBoolValueToStringConverter,
					// and the other settings go through ShortToNormalPaintDataConverter. Every
					// binding is OneWay, so the labels only show the camera data and never write
					// to it.
					Binding binding = new Binding("KneeOn") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay, Converter = new CnaBoolValueToStringConverter() };
					BindingOperations.SetBinding(Knee, ContentProperty, binding);
				}
				{// ニー:ポイント(マスター)
					// Each binding gets its own converter instance and names its source property
					// by string. A renamed property on the data entry would leave the label
					// without a value rather than fail to compile.
					Binding binding = new Binding("KneepointMaster") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay, Converter = new ShortToNormalPaintDataConverter() };
					BindingOperations.SetBinding(PointMaster, ContentProperty, binding);
				}
				{// ニー:ポイント(R)
					Binding binding = new Binding("KneepointR") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay, Converter = new ShortToNormalPaintDataConverter() };
					BindingOperations.SetBinding(PointR, ContentProperty, binding);
				}
				{// ニー:ポイント(G)
					Binding binding = new Binding("KneepointG") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay, Converter = new ShortToNormalPaintDataConverter() };
					BindingOperations.SetBinding(PointG, ContentProperty, binding);
				}
				{// ニー:ポイント(B)
					Binding binding = new Binding("KneepointB") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay, Converter = new ShortToNormalPaintDataConverter() };
					BindingOperations.SetBinding(PointB, ContentProperty, binding);
				}
				{// ニー:マキシマムポジション
					Binding binding = new Binding("KneeMaxOn") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay, Converter = new CnaBoolValueToStringConverter() };
					BindingOperations.SetBinding(KneeMax, ContentProperty, binding);
				}
				{// ニー:スロープ(マスター)
					Binding binding = new Binding("KneeslopeMaster") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay, Converter = new ShortToNormalPaintDataConverter() };
					BindingOperations.SetBinding(SlopeMaster, ContentProperty, binding);
				}
				{// ニー:スロープ(R)
					Binding binding = new Binding("KneeslopeR") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay, Converter = new ShortToNormalPaintDataConverter() };
					BindingOperations.SetBinding(SlopeR, ContentProperty, binding);
				}
				{// ニー:スロープ(G)
					Binding binding = new Binding("KneeslopeG") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay, Converter = new ShortToNormalPaintDataConverter() };
					BindingOperations.SetBinding(SlopeG, ContentProperty, binding);
				}
				{// ニー:スロープ(B)
					Binding binding = new Binding("KneeslopeB") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay, Converter = new ShortToNormalPaintDataConverter() };
					BindingOperations.SetBinding(SlopeB, ContentProperty, binding);
				}
				{// ニー:オートニー
					Binding binding = new Binding("AutoKneeOn") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay, Converter = new CnaBoolValueToStringConverter() };
					BindingOperations.SetBinding(AutoKnee, ContentProperty, binding);
				}
				{// ニー:ポイントリミット自動計算リミット値
					// The source property name differs from the label it feeds (AutoKneePointLimit
					// goes to PointLimit, AutoKneeSlope to AutoSlope), so both names must be kept
					// in step by hand.
					Binding binding = new Binding("AutoKneePointLimit") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay, Converter = new ShortToNormalPaintDataConverter() };
					BindingOperations.SetBinding(PointLimit, ContentProperty, binding);
				}
				{// ニー:オートスロープ
					Binding binding = new Binding("AutoKneeSlope") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay, Converter = new ShortToNormalPaintDataConverter() };
					BindingOperations.SetBinding(AutoSlope, ContentProperty, binding);
				}
				{// ニー:ソフトニー
					Binding binding = new Binding("SoftKneeOn") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay, Converter = new CnaBoolValueToStringConverter() };
					BindingOperations.SetBinding(SoftKnee, ContentProperty, binding);
				}
				{// ニー:ソフトニーレンジ
					// The source property shares its name with the SoftKneeRadius label, but the
					// path refers to the data entry, not to the control.
					Binding binding = new Binding("SoftKneeRadius") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay, Converter = new ShortToNormalPaintDataConverter() };
					BindingOperations.SetBinding(SoftKneeRadius, ContentProperty, binding);
				}
			}
		}

		#region イベント

		/// <summary>
		/// MouseLeftButtonUpイベント
		/// マウスが有効のときにマウス左ボタンが放されると発生します。
		/// FireClicked()メソッドを利用して、Clickedイベントを発生させます。
		/// Handled = true を設定することで、イベントの伝達が処理されたことにします。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			// The callback is called first, on release of the left button.
			FireClicked();
            // Marking the preview event handled also marks the matching bubbling MouseLeftButtonUp
            // as handled. Handlers that do not ask for handled events then never see this release.
            e.Handled = true;
		}

		#endregion
	}
}
