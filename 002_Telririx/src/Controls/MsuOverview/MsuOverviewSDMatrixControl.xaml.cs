/*
 * Shows one camera's SD matrix settings in 42 labels and sets each label's Foreground from how its
 * value relates to the basis camera's value. Initialize binds each label's Content to a property
 * of m_cna.CnaValueArray[CameraNo] through SetBindingToData. It copies each Content one way into a
 * string dependency property on this control, and binds each label's Foreground to a converter fed
 * by the label's Content, the panel's matching BasisValue property and the panel's BasisCameraNo.
 * While this control's camera is the basis camera, each change of a copied value is written by
 * SetBasisValue into the panel's matching BasisValue property. CameraNo must be set before
 * Initialize, and Uninitialize removes every binding that Initialize made.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

using Telririx.Common.CnaClassLibrary;
using Telririx.Common.OverviewIF;

namespace Telririx.Controls.MsuOverview {
    public partial class MsuOverviewSDMatrixControl : UserControl, IOverviewCtrl {
        /// <summary>
        /// Source of the camera data. SetBindingToData binds the labels to
        /// m_cna.CnaValueArray[m_cameraNo]. Only the first Initialize call sets it and Uninitialize
        /// sets it back to null, so data bindings are built only while it is non-null.
        /// </summary>
        Cnalib m_cna;
        /// <summary>
        /// Owning overview panel. It supplies BasisCameraNo and the BasisValue properties that the
        /// Foreground MultiBindings read. SetBasisValue casts it to MsuOverviewSDMatrixPanelControl
        /// to write those values, so the panel passed to Initialize must be of that type whenever
        /// this control's camera is the basis camera. It is null before Initialize and after
        /// Uninitialize, and while it is null SetBasisValue does nothing.
        /// </summary>
        IOverviewPanel m_panel;

        /// <summary>
        /// Camera shown by this control. It is used both as the CnaValueArray index and as the
        /// ConverterParameter of every Foreground MultiBinding. A value of -1 means unset, and with
        /// -1 SetBindingToData builds no data bindings.
        /// </summary>
        int m_cameraNo = -1;
        /// <summary>
        /// Local copy of the BasisCameraNo dependency property, kept in step by
        /// OnBasisCameraNoChanged. SetBasisValue compares it with m_cameraNo to decide whether this
        /// control writes the panel's basis values.
        /// </summary>
        int m_basisCameraNo = -1;

        #region Properties
        /// <summary>
        /// Constant: every instance reports the same overview id through IOverviewCtrl.
        /// </summary>
        public OverviewId PanelId => OverviewId.PI_OVERVIEW_SD_MATRIX;

        /// <summary>
        /// Plain field accessor with no side effects. Initialize copies the current value into each
        /// MultiBinding's ConverterParameter, and SetBindingToData reads it when building bindings.
        /// Setting it after Initialize therefore does not move existing bindings to another camera.
        /// To change cameras, call Uninitialize, set CameraNo, then call Initialize again. Example:
        /// CameraNo = 3 before Initialize binds every label to CnaValueArray[3] and passes 3 to all
        /// 42 converters.
        /// </summary>
        public int CameraNo {
            set => m_cameraNo = value;
            get => m_cameraNo;
        }

        /// <summary>
        /// Read-only CLR view of m_basisCameraNo, not of the dependency property registered under
        /// the same name. It shows the panel's basis camera only after OnBasisCameraNoChanged has
        /// copied the value into the field.
        /// </summary>
        public int BasisCameraNo {
            get { return m_basisCameraNo; }
        }

        /// <summary>
        /// Receives the panel's BasisCameraNo through the one-way binding made in Initialize. Its
        /// default of -1 matches the start value of m_basisCameraNo. OnBasisCameraNoChanged runs on
        /// each effective change of the value.
        /// </summary>
        public static readonly DependencyProperty BasisCameraNoProperty = DependencyProperty.Register("BasisCameraNo", typeof(int), typeof(MsuOverviewSDMatrixControl), new PropertyMetadata(-1, OnBasisCameraNoChanged));
        /// <summary>
        /// Copy of SdMatrix.Content, bound one way in Initialize. The change callback passes this
        /// property's GlobalIndex, which is unique among registered dependency properties, so
        /// SetBasisValue updates only BasisValueSdMatrix instead of all 42 panel values. WPF runs
        /// the callback only when the string actually changes. Clearing the binding resets the
        /// value to string.Empty, which raises the callback if the old value was not empty. Every
        /// value property below follows the same pattern.
        /// </summary>
        public static readonly DependencyProperty SdMatrixValueProperty = DependencyProperty.Register("SdMatrixValue", typeof(string), typeof(MsuOverviewSDMatrixControl), new PropertyMetadata(string.Empty,
            (obj, args) => {
                ((MsuOverviewSDMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex);
            }));
        /// <summary>
        /// Copy of PresetMatrix.Content. A change writes PresetMatrix.Content into the panel's
        /// BasisValuePresetMatrix, but only while this control's camera is the basis camera.
        /// </summary>
        public static readonly DependencyProperty PresetMatrixValueProperty = DependencyProperty.Register("PresetMatrixValue", typeof(string), typeof(MsuOverviewSDMatrixControl), new PropertyMetadata(string.Empty,
            (obj, args) => {
                ((MsuOverviewSDMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex);
            }));
        /// <summary>
        /// Copy of UserMatrix.Content. It is passed on to BasisValueUserMatrix under the same
        /// basis-camera condition as the other value properties.
        /// </summary>
        public static readonly DependencyProperty UserMatrixValueProperty = DependencyProperty.Register("UserMatrixValue", typeof(string), typeof(MsuOverviewSDMatrixControl), new PropertyMetadata(string.Empty,
            (obj, args) => {
                ((MsuOverviewSDMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex);
            }));
        /// <summary>
        /// Copy of RG.Content. Example: with CameraNo 2 and basis camera 2, a new RG.Content string
        /// fires this callback. SetBasisValue then matches only the RG branch and assigns that
        /// string to BasisValueRG. With basis camera 5, nothing is written.
        /// </summary>
        public static readonly DependencyProperty RGValueProperty = DependencyProperty.Register("RGValue", typeof(string), typeof(MsuOverviewSDMatrixControl), new PropertyMetadata(string.Empty,
            (obj, args) => {
                ((MsuOverviewSDMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex);
            }));
        /// <summary>
        /// Copy of GB.Content, whose source is SD_MatrixGB. A change updates only BasisValueGB on
        /// the panel, and only when this control is the basis camera's control.
        /// </summary>
        public static readonly DependencyProperty GBValueProperty = DependencyProperty.Register("GBValue", typeof(string), typeof(MsuOverviewSDMatrixControl), new PropertyMetadata(string.Empty,
            (obj, args) => {
                ((MsuOverviewSDMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex);
            }));
        /// <summary>
        /// Copy of BR.Content, whose source is SD_MatrixBR. The callback passes BRValueProperty's
        /// GlobalIndex, so only the BR branch of SetBasisValue runs.
        /// </summary>
        public static readonly DependencyProperty BRValueProperty = DependencyProperty.Register("BRValue", typeof(string), typeof(MsuOverviewSDMatrixControl), new PropertyMetadata(string.Empty,
            (obj, args) => {
                ((MsuOverviewSDMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex);
            }));
        /// <summary>
        /// Copy of RB.Content, whose source is SD_MatrixRB. It updates BasisValueRB when this
        /// control's camera is the basis camera.
        /// </summary>
        public static readonly DependencyProperty RBValueProperty = DependencyProperty.Register("RBValue", typeof(string), typeof(MsuOverviewSDMatrixControl), new PropertyMetadata(string.Empty,
            (obj, args) => {
                ((MsuOverviewSDMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex);
            }));
        /// <summary>
        /// Copy of GR.Content, whose source is SD_MatrixGR. It updates BasisValueGR under the
        /// basis-camera condition.
        /// </summary>
        public static readonly DependencyProperty GRValueProperty = DependencyProperty.Register("GRValue", typeof(string), typeof(MsuOverviewSDMatrixControl), new PropertyMetadata(string.Empty,
            (obj, args) => {
                ((MsuOverviewSDMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex);
            }));
        /// <summary>
        /// Copy of BG.Content, whose source is SD_MatrixBG. It is the last of the six coefficient
        /// copies whose labels go through ShortToNormalPaintDataConverter.
        /// </summary>
        public static readonly DependencyProperty BGValueProperty = DependencyProperty.Register("BGValue", typeof(string), typeof(MsuOverviewSDMatrixControl), new PropertyMetadata(string.Empty,
            (obj, args) => {
                ((MsuOverviewSDMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex);
            }));
        /// <summary>
        /// Copy of MultiMatrix.Content, whose source is SD_MultiMatrixOn through
        /// CnaBoolValueToStringConverter. It updates BasisValueMultiMatrix.
        /// </summary>
        public static readonly DependencyProperty MultiMatrixValueProperty = DependencyProperty.Register("MultiMatrixValue", typeof(string), typeof(MsuOverviewSDMatrixControl), new PropertyMetadata(string.Empty,
            (obj, args) => {
                ((MsuOverviewSDMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex);
            }));
        /// <summary>
        /// Copy of Hue1.Content, whose source is SD_Matrix1Hue. It updates the panel's
        /// BasisValueHue1. The 32 hue and saturation copies that follow differ only in their index.
        /// </summary>
        public static readonly DependencyProperty Hue1ValueProperty = DependencyProperty.Register("Hue1Value", typeof(string), typeof(MsuOverviewSDMatrixControl), new PropertyMetadata(string.Empty,
            (obj, args) => {
                ((MsuOverviewSDMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex);
            }));
        /// <summary>
        /// Copy of Saturation1.Content, whose source is SD_Matrix1Saturation. It updates
        /// BasisValueSaturation1.
        /// </summary>
        public static readonly DependencyProperty Saturation1ValueProperty = DependencyProperty.Register("Saturation1Value", typeof(string), typeof(MsuOverviewSDMatrixControl), new PropertyMetadata(string.Empty,
            (obj, args) => {
                ((MsuOverviewSDMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex);
            }));
        /// <summary>
        /// Copy of Hue2.Content, whose source is SD_Matrix2Hue. It updates BasisValueHue2.
        /// </summary>
        public static readonly DependencyProperty Hue2ValueProperty = DependencyProperty.Register("Hue2Value", typeof(string), typeof(MsuOverviewSDMatrixControl), new PropertyMetadata(string.Empty,
            (obj, args) => {
                ((MsuOverviewSDMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex);
            }));
        /// <summary>
        /// Copy of Saturation2.Content, whose source is SD_Matrix2Saturation. It updates
        /// BasisValueSaturation2.
        /// </summary>
        public static readonly DependencyProperty Saturation2ValueProperty = DependencyProperty.Register("Saturation2Value", typeof(string), typeof(MsuOverviewSDMatrixControl), new PropertyMetadata(string.Empty,
            (obj, args) => {
                ((MsuOverviewSDMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex);
            }));
        /// <summary>
        /// Copy of Hue3.Content, whose source is SD_Matrix3Hue. It updates BasisValueHue3.
        /// </summary>
        public static readonly DependencyProperty Hue3ValueProperty = DependencyProperty.Register("Hue3Value", typeof(string), typeof(MsuOverviewSDMatrixControl), new PropertyMetadata(string.Empty,
            (obj, args) => {
                ((MsuOverviewSDMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex);
            }));
        /// <summary>
        /// Copy of Saturation3.Content, whose source is SD_Matrix3Saturation. It updates
        /// BasisValueSaturation3.
        /// </summary>
        public static readonly DependencyProperty Saturation3ValueProperty = DependencyProperty.Register("Saturation3Value", typeof(string), typeof(MsuOverviewSDMatrixControl), new PropertyMetadata(string.Empty,
            (obj, args) => {
                ((MsuOverviewSDMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex);
            }));
        /// <summary>
        /// Copy of Hue4.Content, whose source is SD_Matrix4Hue. It updates BasisValueHue4.
        /// </summary>
        public static readonly DependencyProperty Hue4ValueProperty = DependencyProperty.Register("Hue4Value", typeof(string), typeof(MsuOverviewSDMatrixControl), new PropertyMetadata(string.Empty,
            (obj, args) => {
                ((MsuOverviewSDMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex);
            }));
        /// <summary>
        /// Copy of Saturation4.Content, whose source is SD_Matrix4Saturation. It updates
        /// BasisValueSaturation4.
        /// </summary>
        public static readonly DependencyProperty Saturation4ValueProperty = DependencyProperty.Register("Saturation4Value", typeof(string), typeof(MsuOverviewSDMatrixControl), new PropertyMetadata(string.Empty,
            (obj, args) => {
                ((MsuOverviewSDMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex);
            }));
        /// <summary>
        /// Copy of Hue5.Content, whose source is SD_Matrix5Hue. It updates BasisValueHue5.
        /// </summary>
        public static readonly DependencyProperty Hue5ValueProperty = DependencyProperty.Register("Hue5Value", typeof(string), typeof(MsuOverviewSDMatrixControl), new PropertyMetadata(string.Empty,
            (obj, args) => {
                ((MsuOverviewSDMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex);
            }));
        /// <summary>
        /// Copy of Saturation5.Content, whose source is SD_Matrix5Saturation. It updates
        /// BasisValueSaturation5.
        /// </summary>
        public static readonly DependencyProperty Saturation5ValueProperty = DependencyProperty.Register("Saturation5Value", typeof(string), typeof(MsuOverviewSDMatrixControl), new PropertyMetadata(string.Empty,
            (obj, args) => {
                ((MsuOverviewSDMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex);
            }));
        /// <summary>
        /// Copy of Hue6.Content, whose source is SD_Matrix6Hue. It updates BasisValueHue6.
        /// </summary>
        public static readonly DependencyProperty Hue6ValueProperty = DependencyProperty.Register("Hue6Value", typeof(string), typeof(MsuOverviewSDMatrixControl), new PropertyMetadata(string.Empty,
            (obj, args) => {
                ((MsuOverviewSDMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex);
            }));
        /// <summary>
        /// Copy of Saturation6.Content, whose source is SD_Matrix6Saturation. It updates
        /// BasisValueSaturation6.
        /// </summary>
        public static readonly DependencyProperty Saturation6ValueProperty = DependencyProperty.Register("Saturation6Value", typeof(string), typeof(MsuOverviewSDMatrixControl), new PropertyMetadata(string.Empty,
            (obj, args) => {
                ((MsuOverviewSDMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex);
            }));
        /// <summary>
        /// Copy of Hue7.Content, whose source is SD_Matrix7Hue. It updates BasisValueHue7.
        /// </summary>
        public static readonly DependencyProperty Hue7ValueProperty = DependencyProperty.Register("Hue7Value", typeof(string), typeof(MsuOverviewSDMatrixControl), new PropertyMetadata(string.Empty,
            (obj, args) => {
                ((MsuOverviewSDMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex);
            }));
        /// <summary>
        /// Copy of Saturation7.Content, whose source is SD_Matrix7Saturation. It updates
        /// BasisValueSaturation7.
        /// </summary>
        public static readonly DependencyProperty Saturation7ValueProperty = DependencyProperty.Register("Saturation7Value", typeof(string), typeof(MsuOverviewSDMatrixControl), new PropertyMetadata(string.Empty,
            (obj, args) => {
                ((MsuOverviewSDMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex);
            }));
        /// <summary>
        /// Copy of Hue8.Content, whose source is SD_Matrix8Hue. It updates BasisValueHue8.
        /// </summary>
        public static readonly DependencyProperty Hue8ValueProperty = DependencyProperty.Register("Hue8Value", typeof(string), typeof(MsuOverviewSDMatrixControl), new PropertyMetadata(string.Empty,
            (obj, args) => {
                ((MsuOverviewSDMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex);
            }));
        /// <summary>
        /// Copy of Saturation8.Content, whose source is SD_Matrix8Saturation. It updates
        /// BasisValueSaturation8.
        /// </summary>
        public static readonly DependencyProperty Saturation8ValueProperty = DependencyProperty.Register("Saturation8Value", typeof(string), typeof(MsuOverviewSDMatrixControl), new PropertyMetadata(string.Empty,
            (obj, args) => {
                ((MsuOverviewSDMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex);
            }));
        /// <summary>
        /// Copy of Hue9.Content, whose source is SD_Matrix9Hue. It updates BasisValueHue9.
        /// </summary>
        public static readonly DependencyProperty Hue9ValueProperty = DependencyProperty.Register("Hue9Value", typeof(string), typeof(MsuOverviewSDMatrixControl), new PropertyMetadata(string.Empty,
            (obj, args) => {
                ((MsuOverviewSDMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex);
            }));
        /// <summary>
        /// Copy of Saturation9.Content, whose source is SD_Matrix9Saturation. It updates
        /// BasisValueSaturation9.
        /// </summary>
        public static readonly DependencyProperty Saturation9ValueProperty = DependencyProperty.Register("Saturation9Value", typeof(string), typeof(MsuOverviewSDMatrixControl), new PropertyMetadata(string.Empty,
            (obj, args) => {
                ((MsuOverviewSDMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex);
            }));
        /// <summary>
        /// Copy of Hue10.Content, whose source is SD_Matrix10Hue. It updates BasisValueHue10.
        /// </summary>
        public static readonly DependencyProperty Hue10ValueProperty = DependencyProperty.Register("Hue10Value", typeof(string), typeof(MsuOverviewSDMatrixControl), new PropertyMetadata(string.Empty,
            (obj, args) => {
                ((MsuOverviewSDMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex);
            }));
        /// <summary>
        /// Copy of Saturation10.Content, whose source is SD_Matrix10Saturation. It updates
        /// BasisValueSaturation10.
        /// </summary>
        public static readonly DependencyProperty Saturation10ValueProperty = DependencyProperty.Register("Saturation10Value", typeof(string), typeof(MsuOverviewSDMatrixControl), new PropertyMetadata(string.Empty,
            (obj, args) => {
                ((MsuOverviewSDMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex);
            }));
        /// <summary>
        /// Copy of Hue11.Content, whose source is SD_Matrix11Hue. It updates BasisValueHue11.
        /// </summary>
        public static readonly DependencyProperty Hue11ValueProperty = DependencyProperty.Register("Hue11Value", typeof(string), typeof(MsuOverviewSDMatrixControl), new PropertyMetadata(string.Empty,
            (obj, args) => {
                ((MsuOverviewSDMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex);
            }));
        /// <summary>
        /// Copy of Saturation11.Content, whose source is SD_Matrix11Saturation. It updates
        /// BasisValueSaturation11.
        /// </summary>
        public static readonly DependencyProperty Saturation11ValueProperty = DependencyProperty.Register("Saturation11Value", typeof(string), typeof(MsuOverviewSDMatrixControl), new PropertyMetadata(string.Empty,
            (obj, args) => {
                ((MsuOverviewSDMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex);
            }));
        /// <summary>
        /// Copy of Hue12.Content, whose source is SD_Matrix12Hue. It updates BasisValueHue12.
        /// </summary>
        public static readonly DependencyProperty Hue12ValueProperty = DependencyProperty.Register("Hue12Value", typeof(string), typeof(MsuOverviewSDMatrixControl), new PropertyMetadata(string.Empty,
            (obj, args) => {
                ((MsuOverviewSDMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex);
            }));
        /// <summary>
        /// Copy of Saturation12.Content, whose source is SD_Matrix12Saturation. It updates
        /// BasisValueSaturation12.
        /// </summary>
        public static readonly DependencyProperty Saturation12ValueProperty = DependencyProperty.Register("Saturation12Value", typeof(string), typeof(MsuOverviewSDMatrixControl), new PropertyMetadata(string.Empty,
            (obj, args) => {
                ((MsuOverviewSDMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex);
            }));
        /// <summary>
        /// Copy of Hue13.Content, whose source is SD_Matrix13Hue. It updates BasisValueHue13.
        /// </summary>
        public static readonly DependencyProperty Hue13ValueProperty = DependencyProperty.Register("Hue13Value", typeof(string), typeof(MsuOverviewSDMatrixControl), new PropertyMetadata(string.Empty,
            (obj, args) => {
                ((MsuOverviewSDMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex);
            }));
        /// <summary>
        /// Copy of Saturation13.Content, whose source is SD_Matrix13Saturation. It updates
        /// BasisValueSaturation13.
        /// </summary>
        public static readonly DependencyProperty Saturation13ValueProperty = DependencyProperty.Register("Saturation13Value", typeof(string), typeof(MsuOverviewSDMatrixControl), new PropertyMetadata(string.Empty,
            (obj, args) => {
                ((MsuOverviewSDMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex);
            }));
        /// <summary>
        /// Copy of Hue14.Content, whose source is SD_Matrix14Hue. It updates BasisValueHue14.
        /// </summary>
        public static readonly DependencyProperty Hue14ValueProperty = DependencyProperty.Register("Hue14Value", typeof(string), typeof(MsuOverviewSDMatrixControl), new PropertyMetadata(string.Empty,
            (obj, args) => {
                ((MsuOverviewSDMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex);
            }));
        /// <summary>
        /// Copy of Saturation14.Content, whose source is SD_Matrix14Saturation. It updates
        /// BasisValueSaturation14.
        /// </summary>
        public static readonly DependencyProperty Saturation14ValueProperty = DependencyProperty.Register("Saturation14Value", typeof(string), typeof(MsuOverviewSDMatrixControl), new PropertyMetadata(string.Empty,
            (obj, args) => {
                ((MsuOverviewSDMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex);
            }));
        /// <summary>
        /// Copy of Hue15.Content, whose source is SD_Matrix15Hue. It updates BasisValueHue15.
        /// </summary>
        public static readonly DependencyProperty Hue15ValueProperty = DependencyProperty.Register("Hue15Value", typeof(string), typeof(MsuOverviewSDMatrixControl), new PropertyMetadata(string.Empty,
            (obj, args) => {
                ((MsuOverviewSDMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex);
            }));
        /// <summary>
        /// Copy of Saturation15.Content, whose source is SD_Matrix15Saturation. It updates
        /// BasisValueSaturation15.
        /// </summary>
        public static readonly DependencyProperty Saturation15ValueProperty = DependencyProperty.Register("Saturation15Value", typeof(string), typeof(MsuOverviewSDMatrixControl), new PropertyMetadata(string.Empty,
            (obj, args) => {
                ((MsuOverviewSDMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex);
            }));
        /// <summary>
        /// Copy of Hue16.Content, whose source is SD_Matrix16Hue. It updates BasisValueHue16.
        /// </summary>
        public static readonly DependencyProperty Hue16ValueProperty = DependencyProperty.Register("Hue16Value", typeof(string), typeof(MsuOverviewSDMatrixControl), new PropertyMetadata(string.Empty,
            (obj, args) => {
                ((MsuOverviewSDMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex);
            }));
        /// <summary>
        /// Copy of Saturation16.Content, whose source is SD_Matrix16Saturation. It is the last of
        /// the 42 copies, and a change updates BasisValueSaturation16.
        /// </summary>
        public static readonly DependencyProperty Saturation16ValueProperty = DependencyProperty.Register("Saturation16Value", typeof(string), typeof(MsuOverviewSDMatrixControl), new PropertyMetadata(string.Empty,
            (obj, args) => {
                ((MsuOverviewSDMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex);
            }));
        #endregion

        /// <summary>
        /// Only builds the named labels. Until Initialize runs, this class has made no data, copy
        /// or Foreground bindings on them.
        /// </summary>
        public MsuOverviewSDMatrixControl() {
            InitializeComponent();
        }

        /// <summary>
        /// True between a completed Initialize and the next Uninitialize. Both methods check it, so
        /// repeated calls of either one do nothing. Only code in the same assembly can set it.
        /// </summary>
        public bool IsInitializedControl { get; internal set; }

        /// <summary>
        /// Maps true to Visibility.Visible and false to Collapsed, so a hidden control takes no
        /// layout space. The getter also returns false when Visibility is Hidden.
        /// </summary>
        public bool Visible {
            get => Visibility == Visibility.Visible;
            set {
                // Any value other than true, including false, takes the Collapsed branch.
                if (value == true) {
                    Visibility = Visibility.Visible;
                }
                else {
                    Visibility = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Initialize user control
        /// </summary>
        /// <param name="cna">Cna CLASS</param>
        /// <param name="panel">Overview panel</param>
        public void Initialize(Cnalib cna, IOverviewPanel panel) {
            // This guard makes a second Initialize do nothing. The first cna and panel stay in
            // place, and the arguments of later calls are ignored until Uninitialize clears the
            // flag.
            if (!IsInitializedControl) {
                // The fields are set before any binding is created. The BasisCameraNo binding
                // below can call OnBasisCameraNoChanged straight away, and SetBasisValue writes
                // nothing while m_panel is null.
                m_cna = cna;
                m_panel = panel;

                // Create biningd information
                // for setting foreground

                // Binding between m_basisCameraNo and m_panel.BasisCameraNo
                BindingOperations.SetBinding(this, BasisCameraNoProperty, new Binding("BasisCameraNo") {
                    Source = m_panel,
                    Mode = BindingMode.OneWay,
                });

                // Bindeings for setting foreground to E-SDMatrix
                MultiBinding mlSdMatrix = new MultiBinding();
                // First input of the SD matrix on/off Foreground: the label's own displayed
                // Content. The converter therefore sees the same text that the label shows.
                mlSdMatrix.Bindings.Add(new Binding("Content") { Source = SdMatrix, Mode = BindingMode.OneWay });
                // Second input: the basis camera's string for this item, read from the panel's
                // BasisValueSdMatrix. The basis camera's control writes that property in
                // SetBasisValue.
                mlSdMatrix.Bindings.Add(new Binding("BasisValueSdMatrix") { Source = m_panel, Mode = BindingMode.OneWay });
                // Third input: the basis camera number. Because it is a binding, the Foreground is
                // worked out again when the basis camera changes, even if neither string changes.
                mlSdMatrix.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                // ConverterParameter is a plain value copied now, not a binding. If CameraNo is
                // still -1 at this point, -1 is passed to the converter for the whole lifetime of
                // these bindings.
                mlSdMatrix.ConverterParameter = CameraNo;
                // Each item gets its own converter instance. The converter receives the values in
                // the order they were added: label Content, basis value, basis camera number.
                mlSdMatrix.Converter = new Telririx.Common.MsuConverter.OverviewContentForegroundConverter();
                // One-way only: Foreground never flows back into the three sources.
                mlSdMatrix.Mode = BindingMode.OneWay;

                // Label.ForegroundProperty resolves to the inherited Control.ForegroundProperty.
                // It is the same field that Uninitialize clears through
                // ContentControl.ForegroundProperty.
                BindingOperations.SetBinding(SdMatrix, Label.ForegroundProperty, mlSdMatrix);

                // Binding between SdMatrixValue and SdMatrix.Content
                BindingOperations.SetBinding(this, SdMatrixValueProperty, new Binding("Content") {
                    Source = SdMatrix,
                    Mode = BindingMode.OneWay,
                });

                // Bindeings for setting foreground to E-PresetMatrix
                MultiBinding mlPresetMatrix = new MultiBinding();
                // Preset matrix on/off Foreground. Its inputs are PresetMatrix.Content, then
                // BasisValuePresetMatrix, then the basis camera number.
                mlPresetMatrix.Bindings.Add(new Binding("Content") { Source = PresetMatrix, Mode = BindingMode.OneWay });
                mlPresetMatrix.Bindings.Add(new Binding("BasisValuePresetMatrix") { Source = m_panel, Mode = BindingMode.OneWay });
                mlPresetMatrix.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                // The camera number is fixed here for PresetMatrix, in the same way as for
                // SdMatrix.
                mlPresetMatrix.ConverterParameter = CameraNo;
                mlPresetMatrix.Converter = new Telririx.Common.MsuConverter.OverviewContentForegroundConverter();
                mlPresetMatrix.Mode = BindingMode.OneWay;

                // This Foreground binding is set before the PresetMatrixValue copy binding, but
                // both exist before SetBindingToData gives PresetMatrix any camera data.
                BindingOperations.SetBinding(PresetMatrix, Label.ForegroundProperty, mlPresetMatrix);

                // Binding between PresetMatrixValue and PresetMatrix.Content
                BindingOperations.SetBinding(this, PresetMatrixValueProperty, new Binding("Content") {
                    Source = PresetMatrix,
                    Mode = BindingMode.OneWay,
                });

                // Bindeings for setting foreground to UserMatrix
                MultiBinding mlUserMatrix = new MultiBinding();
                // User matrix on/off Foreground. It uses UserMatrix.Content and the panel's
                // BasisValueUserMatrix.
                mlUserMatrix.Bindings.Add(new Binding("Content") { Source = UserMatrix, Mode = BindingMode.OneWay });
                mlUserMatrix.Bindings.Add(new Binding("BasisValueUserMatrix") { Source = m_panel, Mode = BindingMode.OneWay });
                mlUserMatrix.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                // The parameter is the camera number captured now. A later CameraNo change does
                // not reach this MultiBinding.
                mlUserMatrix.ConverterParameter = CameraNo;
                mlUserMatrix.Converter = new Telririx.Common.MsuConverter.OverviewContentForegroundConverter();
                mlUserMatrix.Mode = BindingMode.OneWay;

                // Replaces any Foreground set on UserMatrix in XAML for as long as the binding
                // lives.
                BindingOperations.SetBinding(UserMatrix, Label.ForegroundProperty, mlUserMatrix);

                // Binding between UserMatrixValue and UserMatrix.Content
                BindingOperations.SetBinding(this, UserMatrixValueProperty, new Binding("Content") {
                    Source = UserMatrix,
                    Mode = BindingMode.OneWay,
                });

                // Bindeings for setting foreground to RG
                MultiBinding mlRG = new MultiBinding();
                // Foreground of the RG coefficient, from RG.Content and BasisValueRG. Example: if
                // the panel's BasisCameraNo changes from 1 to 4, the third input changes, so the
                // converter runs again for RG even though both strings stay the same.
                mlRG.Bindings.Add(new Binding("Content") { Source = RG, Mode = BindingMode.OneWay });
                mlRG.Bindings.Add(new Binding("BasisValueRG") { Source = m_panel, Mode = BindingMode.OneWay });
                mlRG.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                // The camera number passed to the converter for RG.
                mlRG.ConverterParameter = CameraNo;
                mlRG.Converter = new Telririx.Common.MsuConverter.OverviewContentForegroundConverter();
                mlRG.Mode = BindingMode.OneWay;

                // RG Foreground is bound. The RGValue copy binding follows, and that copy is what
                // feeds BasisValueRG when this is the basis camera.
                BindingOperations.SetBinding(RG, Label.ForegroundProperty, mlRG);

                // Binding between RGValue and RG.Content
                BindingOperations.SetBinding(this, RGValueProperty, new Binding("Content") {
                    Source = RG,
                    Mode = BindingMode.OneWay,
                });

                // Bindeings for setting foreground to GB
                MultiBinding mlGB = new MultiBinding();
                // GB coefficient Foreground: GB.Content is compared against the panel's
                // BasisValueGB.
                mlGB.Bindings.Add(new Binding("Content") { Source = GB, Mode = BindingMode.OneWay });
                mlGB.Bindings.Add(new Binding("BasisValueGB") { Source = m_panel, Mode = BindingMode.OneWay });
                mlGB.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                // Captures CameraNo for GB at Initialize time.
                mlGB.ConverterParameter = CameraNo;
                mlGB.Converter = new Telririx.Common.MsuConverter.OverviewContentForegroundConverter();
                mlGB.Mode = BindingMode.OneWay;

                // Binds GB's Foreground. Uninitialize clears it again through
                // ContentControl.ForegroundProperty.
                BindingOperations.SetBinding(GB, Label.ForegroundProperty, mlGB);

                // Binding between GBValue and GB.Content
                BindingOperations.SetBinding(this, GBValueProperty, new Binding("Content") {
                    Source = GB,
                    Mode = BindingMode.OneWay,
                });

                // Bindeings for setting foreground to BR
                MultiBinding mlBR = new MultiBinding();
                // BR coefficient Foreground. Its inputs are BR.Content, BasisValueBR and
                // BasisCameraNo, in that order.
                mlBR.Bindings.Add(new Binding("Content") { Source = BR, Mode = BindingMode.OneWay });
                mlBR.Bindings.Add(new Binding("BasisValueBR") { Source = m_panel, Mode = BindingMode.OneWay });
                mlBR.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                // Fixed camera number for BR's converter.
                mlBR.ConverterParameter = CameraNo;
                mlBR.Converter = new Telririx.Common.MsuConverter.OverviewContentForegroundConverter();
                mlBR.Mode = BindingMode.OneWay;

                // Binds BR's Foreground to the three-input MultiBinding.
                BindingOperations.SetBinding(BR, Label.ForegroundProperty, mlBR);

                // Binding between BRValue and BR.Content
                BindingOperations.SetBinding(this, BRValueProperty, new Binding("Content") {
                    Source = BR,
                    Mode = BindingMode.OneWay,
                });

                // Bindeings for setting foreground to RB
                MultiBinding mlRB = new MultiBinding();
                // RB coefficient Foreground. Its inputs are RB.Content, BasisValueRB and
                // BasisCameraNo.
                mlRB.Bindings.Add(new Binding("Content") { Source = RB, Mode = BindingMode.OneWay });
                mlRB.Bindings.Add(new Binding("BasisValueRB") { Source = m_panel, Mode = BindingMode.OneWay });
                mlRB.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                // Fixed camera number for RB's converter.
                mlRB.ConverterParameter = CameraNo;
                mlRB.Converter = new Telririx.Common.MsuConverter.OverviewContentForegroundConverter();
                mlRB.Mode = BindingMode.OneWay;

                // Binds RB's Foreground.
                BindingOperations.SetBinding(RB, Label.ForegroundProperty, mlRB);

                // Binding between RBValue and RB.Content
                BindingOperations.SetBinding(this, RBValueProperty, new Binding("Content") {
                    Source = RB,
                    Mode = BindingMode.OneWay,
                });

                // Bindeings for setting foreground to GR
                MultiBinding mlGR = new MultiBinding();
                // GR coefficient Foreground. Its inputs are GR.Content, BasisValueGR and
                // BasisCameraNo.
                mlGR.Bindings.Add(new Binding("Content") { Source = GR, Mode = BindingMode.OneWay });
                mlGR.Bindings.Add(new Binding("BasisValueGR") { Source = m_panel, Mode = BindingMode.OneWay });
                mlGR.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                // Fixed camera number for GR's converter.
                mlGR.ConverterParameter = CameraNo;
                mlGR.Converter = new Telririx.Common.MsuConverter.OverviewContentForegroundConverter();
                mlGR.Mode = BindingMode.OneWay;

                // Binds GR's Foreground.
                BindingOperations.SetBinding(GR, Label.ForegroundProperty, mlGR);

                // Binding between GRValue and GR.Content
                BindingOperations.SetBinding(this, GRValueProperty, new Binding("Content") {
                    Source = GR,
                    Mode = BindingMode.OneWay,
                });

                // Bindeings for setting foreground to BG
                MultiBinding mlBG = new MultiBinding();
                // BG coefficient Foreground. Its inputs are BG.Content, BasisValueBG and
                // BasisCameraNo.
                mlBG.Bindings.Add(new Binding("Content") { Source = BG, Mode = BindingMode.OneWay });
                mlBG.Bindings.Add(new Binding("BasisValueBG") { Source = m_panel, Mode = BindingMode.OneWay });
                mlBG.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                // Fixed camera number for BG's converter.
                mlBG.ConverterParameter = CameraNo;
                mlBG.Converter = new Telririx.Common.MsuConverter.OverviewContentForegroundConverter();
                mlBG.Mode = BindingMode.OneWay;

                // Binds BG's Foreground. This completes the six coefficient labels.
                BindingOperations.SetBinding(BG, Label.ForegroundProperty, mlBG);

                // Binding between BGValue and BG.Content
                BindingOperations.SetBinding(this, BGValueProperty, new Binding("Content") {
                    Source = BG,
                    Mode = BindingMode.OneWay,
                });

                // Bindeings for setting foreground to MultiMatrix
                MultiBinding mlMulti = new MultiBinding();
                // Multi matrix on/off Foreground. The variable is named mlMulti, but the panel
                // path is BasisValueMultiMatrix.
                mlMulti.Bindings.Add(new Binding("Content") { Source = MultiMatrix, Mode = BindingMode.OneWay });
                mlMulti.Bindings.Add(new Binding("BasisValueMultiMatrix") { Source = m_panel, Mode = BindingMode.OneWay });
                mlMulti.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                // Fixed camera number for MultiMatrix's converter.
                mlMulti.ConverterParameter = CameraNo;
                mlMulti.Converter = new Telririx.Common.MsuConverter.OverviewContentForegroundConverter();
                mlMulti.Mode = BindingMode.OneWay;

                // Binds MultiMatrix's Foreground. The remaining 32 blocks repeat this pattern for
                // Hue1 to Hue16 and Saturation1 to Saturation16.
                BindingOperations.SetBinding(MultiMatrix, Label.ForegroundProperty, mlMulti);

                // Binding between MultiMatrixValue and MultiMatrix.Content
                BindingOperations.SetBinding(this, MultiMatrixValueProperty, new Binding("Content") {
                    Source = MultiMatrix,
                    Mode = BindingMode.OneWay,
                });

                // Bindeings for setting foreground to Hue1
                MultiBinding mlHue1 = new MultiBinding();
                // Hue1 Foreground. Its inputs are Hue1.Content, the panel's BasisValueHue1 and
                // BasisCameraNo. Each Hue or Saturation index has its own panel property, so the
                // 16 pairs are compared independently.
                mlHue1.Bindings.Add(new Binding("Content") { Source = Hue1, Mode = BindingMode.OneWay });
                mlHue1.Bindings.Add(new Binding("BasisValueHue1") { Source = m_panel, Mode = BindingMode.OneWay });
                mlHue1.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                // Fixed camera number for Hue1's converter.
                mlHue1.ConverterParameter = CameraNo;
                mlHue1.Converter = new Telririx.Common.MsuConverter.OverviewContentForegroundConverter();
                mlHue1.Mode = BindingMode.OneWay;

                // Binds Hue1's Foreground.
                BindingOperations.SetBinding(Hue1, Label.ForegroundProperty, mlHue1);

                // Binding between Hue1Value and Hue1.Content
                BindingOperations.SetBinding(this, Hue1ValueProperty, new Binding("Content") {
                    Source = Hue1,
                    Mode = BindingMode.OneWay,
                });

                // Bindeings for setting foreground to Saturation1
                MultiBinding mlSaturation1 = new MultiBinding();
                // Saturation1 Foreground. Its inputs are Saturation1.Content and
                // BasisValueSaturation1.
                mlSaturation1.Bindings.Add(new Binding("Content") { Source = Saturation1, Mode = BindingMode.OneWay });
                mlSaturation1.Bindings.Add(new Binding("BasisValueSaturation1") { Source = m_panel, Mode = BindingMode.OneWay });
                mlSaturation1.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                // Fixed camera number for Saturation1's converter.
                mlSaturation1.ConverterParameter = CameraNo;
                mlSaturation1.Converter = new Telririx.Common.MsuConverter.OverviewContentForegroundConverter();
                mlSaturation1.Mode = BindingMode.OneWay;

                // Binds Saturation1's Foreground.
                BindingOperations.SetBinding(Saturation1, Label.ForegroundProperty, mlSaturation1);

                // Binding between Saturation1Value and Saturation1.Content
                BindingOperations.SetBinding(this, Saturation1ValueProperty, new Binding("Content") {
                    Source = Saturation1,
                    Mode = BindingMode.OneWay,
                });

                // Bindeings for setting foreground to Hue2
                MultiBinding mlHue2 = new MultiBinding();
                // Hue2 Foreground. Its inputs are Hue2.Content and BasisValueHue2.
                mlHue2.Bindings.Add(new Binding("Content") { Source = Hue2, Mode = BindingMode.OneWay });
                mlHue2.Bindings.Add(new Binding("BasisValueHue2") { Source = m_panel, Mode = BindingMode.OneWay });
                mlHue2.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                mlHue2.ConverterParameter = CameraNo;
                mlHue2.Converter = new Telririx.Common.MsuConverter.OverviewContentForegroundConverter();
                mlHue2.Mode = BindingMode.OneWay;

                // Binds Hue2's Foreground.
                BindingOperations.SetBinding(Hue2, Label.ForegroundProperty, mlHue2);

                // Binding between Hue2Value and Hue2.Content
                BindingOperations.SetBinding(this, Hue2ValueProperty, new Binding("Content") {
                    Source = Hue2,
                    Mode = BindingMode.OneWay,
                });

                // Bindeings for setting foreground to Saturation2
                MultiBinding mlSaturation2 = new MultiBinding();
                // Saturation2 Foreground. Its inputs are Saturation2.Content and
                // BasisValueSaturation2.
                mlSaturation2.Bindings.Add(new Binding("Content") { Source = Saturation2, Mode = BindingMode.OneWay });
                mlSaturation2.Bindings.Add(new Binding("BasisValueSaturation2") { Source = m_panel, Mode = BindingMode.OneWay });
                mlSaturation2.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                mlSaturation2.ConverterParameter = CameraNo;
                mlSaturation2.Converter = new Telririx.Common.MsuConverter.OverviewContentForegroundConverter();
                mlSaturation2.Mode = BindingMode.OneWay;

                // Binds Saturation2's Foreground.
                BindingOperations.SetBinding(Saturation2, Label.ForegroundProperty, mlSaturation2);

                // Binding between Saturation2Value and Saturation2.Content
                BindingOperations.SetBinding(this, Saturation2ValueProperty, new Binding("Content") {
                    Source = Saturation2,
                    Mode = BindingMode.OneWay,
                });

                // Bindeings for setting foreground to Hue3
                MultiBinding mlHue3 = new MultiBinding();
                // Hue3 Foreground. Its inputs are Hue3.Content and BasisValueHue3.
                mlHue3.Bindings.Add(new Binding("Content") { Source = Hue3, Mode = BindingMode.OneWay });
                mlHue3.Bindings.Add(new Binding("BasisValueHue3") { Source = m_panel, Mode = BindingMode.OneWay });
                mlHue3.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                mlHue3.ConverterParameter = CameraNo;
                mlHue3.Converter = new Telririx.Common.MsuConverter.OverviewContentForegroundConverter();
                mlHue3.Mode = BindingMode.OneWay;

                // Binds Hue3's Foreground.
                BindingOperations.SetBinding(Hue3, Label.ForegroundProperty, mlHue3);

                // Binding between Hue3Value and Hue3.Content
                BindingOperations.SetBinding(this, Hue3ValueProperty, new Binding("Content") {
                    Source = Hue3,
                    Mode = BindingMode.OneWay,
                });

                // Bindeings for setting foreground to Saturation3
                MultiBinding mlSaturation3 = new MultiBinding();
                // Saturation3 Foreground. Its inputs are Saturation3.Content and
                // BasisValueSaturation3.
                mlSaturation3.Bindings.Add(new Binding("Content") { Source = Saturation3, Mode = BindingMode.OneWay });
                mlSaturation3.Bindings.Add(new Binding("BasisValueSaturation3") { Source = m_panel, Mode = BindingMode.OneWay });
                mlSaturation3.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                mlSaturation3.ConverterParameter = CameraNo;
                mlSaturation3.Converter = new Telririx.Common.MsuConverter.OverviewContentForegroundConverter();
                mlSaturation3.Mode = BindingMode.OneWay;

                // Binds Saturation3's Foreground.
                BindingOperations.SetBinding(Saturation3, Label.ForegroundProperty, mlSaturation3);

                // Binding between Saturation3Value and Saturation3.Content
                BindingOperations.SetBinding(this, Saturation3ValueProperty, new Binding("Content") {
                    Source = Saturation3,
                    Mode = BindingMode.OneWay,
                });

                // Bindeings for setting foreground to Hue4
                MultiBinding mlHue4 = new MultiBinding();
                // Hue4 Foreground. Its inputs are Hue4.Content and BasisValueHue4.
                mlHue4.Bindings.Add(new Binding("Content") { Source = Hue4, Mode = BindingMode.OneWay });
                mlHue4.Bindings.Add(new Binding("BasisValueHue4") { Source = m_panel, Mode = BindingMode.OneWay });
                mlHue4.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                mlHue4.ConverterParameter = CameraNo;
                mlHue4.Converter = new Telririx.Common.MsuConverter.OverviewContentForegroundConverter();
                mlHue4.Mode = BindingMode.OneWay;

                // Binds Hue4's Foreground.
                BindingOperations.SetBinding(Hue4, Label.ForegroundProperty, mlHue4);

                // Binding between Hue4Value and Hue4.Content
                BindingOperations.SetBinding(this, Hue4ValueProperty, new Binding("Content") {
                    Source = Hue4,
                    Mode = BindingMode.OneWay,
                });

                // Bindeings for setting foreground to Saturation4
                MultiBinding mlSaturation4 = new MultiBinding();
                // Saturation4 Foreground. Its inputs are Saturation4.Content and
                // BasisValueSaturation4.
                mlSaturation4.Bindings.Add(new Binding("Content") { Source = Saturation4, Mode = BindingMode.OneWay });
                mlSaturation4.Bindings.Add(new Binding("BasisValueSaturation4") { Source = m_panel, Mode = BindingMode.OneWay });
                mlSaturation4.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                mlSaturation4.ConverterParameter = CameraNo;
                mlSaturation4.Converter = new Telririx.Common.MsuConverter.OverviewContentForegroundConverter();
                mlSaturation4.Mode = BindingMode.OneWay;

                // Binds Saturation4's Foreground.
                BindingOperations.SetBinding(Saturation4, Label.ForegroundProperty, mlSaturation4);

                // Binding between Saturation4Value and Saturation4.Content
                BindingOperations.SetBinding(this, Saturation4ValueProperty, new Binding("Content") {
                    Source = Saturation4,
                    Mode = BindingMode.OneWay,
                });

                // Bindeings for setting foreground to Hue5
                MultiBinding mlHue5 = new MultiBinding();
                // Hue5 Foreground. Its inputs are Hue5.Content and BasisValueHue5.
                mlHue5.Bindings.Add(new Binding("Content") { Source = Hue5, Mode = BindingMode.OneWay });
                mlHue5.Bindings.Add(new Binding("BasisValueHue5") { Source = m_panel, Mode = BindingMode.OneWay });
                mlHue5.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                mlHue5.ConverterParameter = CameraNo;
                mlHue5.Converter = new Telririx.Common.MsuConverter.OverviewContentForegroundConverter();
                mlHue5.Mode = BindingMode.OneWay;

                // Binds Hue5's Foreground.
                BindingOperations.SetBinding(Hue5, Label.ForegroundProperty, mlHue5);

                // Binding between Hue5Value and Hue5.Content
                BindingOperations.SetBinding(this, Hue5ValueProperty, new Binding("Content") {
                    Source = Hue5,
                    Mode = BindingMode.OneWay,
                });

                // Bindeings for setting foreground to Saturation5
                MultiBinding mlSaturation5 = new MultiBinding();
                // Saturation5 Foreground. Its inputs are Saturation5.Content and
                // BasisValueSaturation5.
                mlSaturation5.Bindings.Add(new Binding("Content") { Source = Saturation5, Mode = BindingMode.OneWay });
                mlSaturation5.Bindings.Add(new Binding("BasisValueSaturation5") { Source = m_panel, Mode = BindingMode.OneWay });
                mlSaturation5.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                mlSaturation5.ConverterParameter = CameraNo;
                mlSaturation5.Converter = new Telririx.Common.MsuConverter.OverviewContentForegroundConverter();
                mlSaturation5.Mode = BindingMode.OneWay;

                // Binds Saturation5's Foreground.
                BindingOperations.SetBinding(Saturation5, Label.ForegroundProperty, mlSaturation5);

                // Binding between Saturation5Value and Saturation5.Content
                BindingOperations.SetBinding(this, Saturation5ValueProperty, new Binding("Content") {
                    Source = Saturation5,
                    Mode = BindingMode.OneWay,
                });

                // Bindeings for setting foreground to Hue6
                MultiBinding mlHue6 = new MultiBinding();
                // Hue6 Foreground. Its inputs are Hue6.Content and BasisValueHue6.
                mlHue6.Bindings.Add(new Binding("Content") { Source = Hue6, Mode = BindingMode.OneWay });
                mlHue6.Bindings.Add(new Binding("BasisValueHue6") { Source = m_panel, Mode = BindingMode.OneWay });
                mlHue6.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                mlHue6.ConverterParameter = CameraNo;
                mlHue6.Converter = new Telririx.Common.MsuConverter.OverviewContentForegroundConverter();
                mlHue6.Mode = BindingMode.OneWay;

                // Binds Hue6's Foreground.
                BindingOperations.SetBinding(Hue6, Label.ForegroundProperty, mlHue6);

                // Binding between Hue6Value and Hue6.Content
                BindingOperations.SetBinding(this, Hue6ValueProperty, new Binding("Content") {
                    Source = Hue6,
                    Mode = BindingMode.OneWay,
                });

                // Bindeings for setting foreground to Saturation6
                MultiBinding mlSaturation6 = new MultiBinding();
                // Saturation6 Foreground. Its inputs are Saturation6.Content and
                // BasisValueSaturation6.
                mlSaturation6.Bindings.Add(new Binding("Content") { Source = Saturation6, Mode = BindingMode.OneWay });
                mlSaturation6.Bindings.Add(new Binding("BasisValueSaturation6") { Source = m_panel, Mode = BindingMode.OneWay });
                mlSaturation6.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                mlSaturation6.ConverterParameter = CameraNo;
                mlSaturation6.Converter = new Telririx.Common.MsuConverter.OverviewContentForegroundConverter();
                mlSaturation6.Mode = BindingMode.OneWay;

                // Binds Saturation6's Foreground.
                BindingOperations.SetBinding(Saturation6, Label.ForegroundProperty, mlSaturation6);

                // Binding between Saturation6Value and Saturation6.Content
                BindingOperations.SetBinding(this, Saturation6ValueProperty, new Binding("Content") {
                    Source = Saturation6,
                    Mode = BindingMode.OneWay,
                });

                // Bindeings for setting foreground to Hue7
                MultiBinding mlHue7 = new MultiBinding();
                // Hue7 Foreground. Its inputs are Hue7.Content and BasisValueHue7.
                mlHue7.Bindings.Add(new Binding("Content") { Source = Hue7, Mode = BindingMode.OneWay });
                mlHue7.Bindings.Add(new Binding("BasisValueHue7") { Source = m_panel, Mode = BindingMode.OneWay });
                mlHue7.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                mlHue7.ConverterParameter = CameraNo;
                mlHue7.Converter = new Telririx.Common.MsuConverter.OverviewContentForegroundConverter();
                mlHue7.Mode = BindingMode.OneWay;

                // Binds Hue7's Foreground.
                BindingOperations.SetBinding(Hue7, Label.ForegroundProperty, mlHue7);

                // Binding between Hue7Value and Hue7.Content
                BindingOperations.SetBinding(this, Hue7ValueProperty, new Binding("Content") {
                    Source = Hue7,
                    Mode = BindingMode.OneWay,
                });

                // Bindeings for setting foreground to Saturation7
                MultiBinding mlSaturation7 = new MultiBinding();
                // Saturation7 Foreground. Its inputs are Saturation7.Content and
                // BasisValueSaturation7.
                mlSaturation7.Bindings.Add(new Binding("Content") { Source = Saturation7, Mode = BindingMode.OneWay });
                mlSaturation7.Bindings.Add(new Binding("BasisValueSaturation7") { Source = m_panel, Mode = BindingMode.OneWay });
                mlSaturation7.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                mlSaturation7.ConverterParameter = CameraNo;
                mlSaturation7.Converter = new Telririx.Common.MsuConverter.OverviewContentForegroundConverter();
                mlSaturation7.Mode = BindingMode.OneWay;

                // Binds Saturation7's Foreground.
                BindingOperations.SetBinding(Saturation7, Label.ForegroundProperty, mlSaturation7);

                // Binding between Saturation7Value and Saturation7.Content
                BindingOperations.SetBinding(this, Saturation7ValueProperty, new Binding("Content") {
                    Source = Saturation7,
                    Mode = BindingMode.OneWay,
                });

                // Bindeings for setting foreground to Hue8
                MultiBinding mlHue8 = new MultiBinding();
                // Hue8 Foreground. Its inputs are Hue8.Content and BasisValueHue8.
                mlHue8.Bindings.Add(new Binding("Content") { Source = Hue8, Mode = BindingMode.OneWay });
                mlHue8.Bindings.Add(new Binding("BasisValueHue8") { Source = m_panel, Mode = BindingMode.OneWay });
                mlHue8.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                mlHue8.ConverterParameter = CameraNo;
                mlHue8.Converter = new Telririx.Common.MsuConverter.OverviewContentForegroundConverter();
                mlHue8.Mode = BindingMode.OneWay;

                // Binds Hue8's Foreground.
                BindingOperations.SetBinding(Hue8, Label.ForegroundProperty, mlHue8);

                // Binding between Hue8Value and Hue8.Content
                BindingOperations.SetBinding(this, Hue8ValueProperty, new Binding("Content") {
                    Source = Hue8,
                    Mode = BindingMode.OneWay,
                });

                // Bindeings for setting foreground to Saturation8
                MultiBinding mlSaturation8 = new MultiBinding();
                // Saturation8 Foreground. Its inputs are Saturation8.Content and
                // BasisValueSaturation8.
                mlSaturation8.Bindings.Add(new Binding("Content") { Source = Saturation8, Mode = BindingMode.OneWay });
                mlSaturation8.Bindings.Add(new Binding("BasisValueSaturation8") { Source = m_panel, Mode = BindingMode.OneWay });
                mlSaturation8.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                mlSaturation8.ConverterParameter = CameraNo;
                mlSaturation8.Converter = new Telririx.Common.MsuConverter.OverviewContentForegroundConverter();
                mlSaturation8.Mode = BindingMode.OneWay;

                // Binds Saturation8's Foreground.
                BindingOperations.SetBinding(Saturation8, Label.ForegroundProperty, mlSaturation8);

                // Binding between Saturation8Value and Saturation8.Content
                BindingOperations.SetBinding(this, Saturation8ValueProperty, new Binding("Content") {
                    Source = Saturation8,
                    Mode = BindingMode.OneWay,
                });

                // Bindeings for setting foreground to Hue9
                MultiBinding mlHue9 = new MultiBinding();
                // Hue9 Foreground. Its inputs are Hue9.Content and BasisValueHue9.
                mlHue9.Bindings.Add(new Binding("Content") { Source = Hue9, Mode = BindingMode.OneWay });
                mlHue9.Bindings.Add(new Binding("BasisValueHue9") { Source = m_panel, Mode = BindingMode.OneWay });
                mlHue9.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                mlHue9.ConverterParameter = CameraNo;
                mlHue9.Converter = new Telririx.Common.MsuConverter.OverviewContentForegroundConverter();
                mlHue9.Mode = BindingMode.OneWay;

                // Binds Hue9's Foreground.
                BindingOperations.SetBinding(Hue9, Label.ForegroundProperty, mlHue9);

                // Binding between Hue9Value and Hue9.Content
                BindingOperations.SetBinding(this, Hue9ValueProperty, new Binding("Content") {
                    Source = Hue9,
                    Mode = BindingMode.OneWay,
                });

                // Bindeings for setting foreground to Saturation9
                MultiBinding mlSaturation9 = new MultiBinding();
                // Saturation9 Foreground. Its inputs are Saturation9.Content and
                // BasisValueSaturation9.
                mlSaturation9.Bindings.Add(new Binding("Content") { Source = Saturation9, Mode = BindingMode.OneWay });
                mlSaturation9.Bindings.Add(new Binding("BasisValueSaturation9") { Source = m_panel, Mode = BindingMode.OneWay });
                mlSaturation9.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                mlSaturation9.ConverterParameter = CameraNo;
                mlSaturation9.Converter = new Telririx.Common.MsuConverter.OverviewContentForegroundConverter();
                mlSaturation9.Mode = BindingMode.OneWay;

                // Binds Saturation9's Foreground.
                BindingOperations.SetBinding(Saturation9, Label.ForegroundProperty, mlSaturation9);

                // Binding between Saturation9Value and Saturation9.Content
                BindingOperations.SetBinding(this, Saturation9ValueProperty, new Binding("Content") {
                    Source = Saturation9,
                    Mode = BindingMode.OneWay,
                });

                // Bindeings for setting foreground to Hue10
                MultiBinding mlHue10 = new MultiBinding();
                // Hue10 Foreground. Its inputs are Hue10.Content and BasisValueHue10.
                mlHue10.Bindings.Add(new Binding("Content") { Source = Hue10, Mode = BindingMode.OneWay });
                mlHue10.Bindings.Add(new Binding("BasisValueHue10") { Source = m_panel, Mode = BindingMode.OneWay });
                mlHue10.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                mlHue10.ConverterParameter = CameraNo;
                mlHue10.Converter = new Telririx.Common.MsuConverter.OverviewContentForegroundConverter();
                mlHue10.Mode = BindingMode.OneWay;

                // Binds Hue10's Foreground.
                BindingOperations.SetBinding(Hue10, Label.ForegroundProperty, mlHue10);

                // Binding between Hue10Value and Hue10.Content
                BindingOperations.SetBinding(this, Hue10ValueProperty, new Binding("Content") {
                    Source = Hue10,
                    Mode = BindingMode.OneWay,
                });

                // Bindeings for setting foreground to Saturation10
                MultiBinding mlSaturation10 = new MultiBinding();
                // Saturation10 Foreground. Its inputs are Saturation10.Content and
                // BasisValueSaturation10.
                mlSaturation10.Bindings.Add(new Binding("Content") { Source = Saturation10, Mode = BindingMode.OneWay });
                mlSaturation10.Bindings.Add(new Binding("BasisValueSaturation10") { Source = m_panel, Mode = BindingMode.OneWay });
                mlSaturation10.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                mlSaturation10.ConverterParameter = CameraNo;
                mlSaturation10.Converter = new Telririx.Common.MsuConverter.OverviewContentForegroundConverter();
                mlSaturation10.Mode = BindingMode.OneWay;

                // Binds Saturation10's Foreground.
                BindingOperations.SetBinding(Saturation10, Label.ForegroundProperty, mlSaturation10);

                // Binding between Saturation10Value and Saturation10.Content
                BindingOperations.SetBinding(this, Saturation10ValueProperty, new Binding("Content") {
                    Source = Saturation10,
                    Mode = BindingMode.OneWay,
                });

                // Bindeings for setting foreground to Hue11
                MultiBinding mlHue11 = new MultiBinding();
                // Hue11 Foreground. Its inputs are Hue11.Content and BasisValueHue11.
                mlHue11.Bindings.Add(new Binding("Content") { Source = Hue11, Mode = BindingMode.OneWay });
                mlHue11.Bindings.Add(new Binding("BasisValueHue11") { Source = m_panel, Mode = BindingMode.OneWay });
                mlHue11.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                mlHue11.ConverterParameter = CameraNo;
                mlHue11.Converter = new Telririx.Common.MsuConverter.OverviewContentForegroundConverter();
                mlHue11.Mode = BindingMode.OneWay;

                // Binds Hue11's Foreground.
                BindingOperations.SetBinding(Hue11, Label.ForegroundProperty, mlHue11);

                // Binding between Hue11Value and Hue11.Content
                BindingOperations.SetBinding(this, Hue11ValueProperty, new Binding("Content") {
                    Source = Hue11,
                    Mode = BindingMode.OneWay,
                });

                // Bindeings for setting foreground to Saturation11
                MultiBinding mlSaturation11 = new MultiBinding();
                // Saturation11 Foreground. Its inputs are Saturation11.Content and
                // BasisValueSaturation11.
                mlSaturation11.Bindings.Add(new Binding("Content") { Source = Saturation11, Mode = BindingMode.OneWay });
                mlSaturation11.Bindings.Add(new Binding("BasisValueSaturation11") { Source = m_panel, Mode = BindingMode.OneWay });
                mlSaturation11.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                mlSaturation11.ConverterParameter = CameraNo;
                mlSaturation11.Converter = new Telririx.Common.MsuConverter.OverviewContentForegroundConverter();
                mlSaturation11.Mode = BindingMode.OneWay;

                // Binds Saturation11's Foreground.
                BindingOperations.SetBinding(Saturation11, Label.ForegroundProperty, mlSaturation11);

                // Binding between Saturation11Value and Saturation11.Content
                BindingOperations.SetBinding(this, Saturation11ValueProperty, new Binding("Content") {
                    Source = Saturation11,
                    Mode = BindingMode.OneWay,
                });

                // Bindeings for setting foreground to Hue12
                MultiBinding mlHue12 = new MultiBinding();
                // Hue12 Foreground. Its inputs are Hue12.Content and BasisValueHue12.
                mlHue12.Bindings.Add(new Binding("Content") { Source = Hue12, Mode = BindingMode.OneWay });
                mlHue12.Bindings.Add(new Binding("BasisValueHue12") { Source = m_panel, Mode = BindingMode.OneWay });
                mlHue12.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                mlHue12.ConverterParameter = CameraNo;
                mlHue12.Converter = new Telririx.Common.MsuConverter.OverviewContentForegroundConverter();
                mlHue12.Mode = BindingMode.OneWay;

                // Binds Hue12's Foreground.
                BindingOperations.SetBinding(Hue12, Label.ForegroundProperty, mlHue12);

                // Binding between Hue12Value and Hue12.Content
                BindingOperations.SetBinding(this, Hue12ValueProperty, new Binding("Content") {
                    Source = Hue12,
                    Mode = BindingMode.OneWay,
                });

                // Bindeings for setting foreground to Saturation12
                MultiBinding mlSaturation12 = new MultiBinding();
                // Saturation12 Foreground. Its inputs are Saturation12.Content and
                // BasisValueSaturation12.
                mlSaturation12.Bindings.Add(new Binding("Content") { Source = Saturation12, Mode = BindingMode.OneWay });
                mlSaturation12.Bindings.Add(new Binding("BasisValueSaturation12") { Source = m_panel, Mode = BindingMode.OneWay });
                mlSaturation12.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                mlSaturation12.ConverterParameter = CameraNo;
                mlSaturation12.Converter = new Telririx.Common.MsuConverter.OverviewContentForegroundConverter();
                mlSaturation12.Mode = BindingMode.OneWay;

                // Binds Saturation12's Foreground.
                BindingOperations.SetBinding(Saturation12, Label.ForegroundProperty, mlSaturation12);

                // Binding between Saturation12Value and Saturation12.Content
                BindingOperations.SetBinding(this, Saturation12ValueProperty, new Binding("Content") {
                    Source = Saturation12,
                    Mode = BindingMode.OneWay,
                });

                // Bindeings for setting foreground to Hue13
                MultiBinding mlHue13 = new MultiBinding();
                // Hue13 Foreground. Its inputs are Hue13.Content and BasisValueHue13.
                mlHue13.Bindings.Add(new Binding("Content") { Source = Hue13, Mode = BindingMode.OneWay });
                mlHue13.Bindings.Add(new Binding("BasisValueHue13") { Source = m_panel, Mode = BindingMode.OneWay });
                mlHue13.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                mlHue13.ConverterParameter = CameraNo;
                mlHue13.Converter = new Telririx.Common.MsuConverter.OverviewContentForegroundConverter();
                mlHue13.Mode = BindingMode.OneWay;

                // Binds Hue13's Foreground.
                BindingOperations.SetBinding(Hue13, Label.ForegroundProperty, mlHue13);

                // Binding between Hue13Value and Hue13.Content
                BindingOperations.SetBinding(this, Hue13ValueProperty, new Binding("Content") {
                    Source = Hue13,
                    Mode = BindingMode.OneWay,
                });

                // Bindeings for setting foreground to Saturation13
                MultiBinding mlSaturation13 = new MultiBinding();
                // Saturation13 Foreground. Its inputs are Saturation13.Content and
                // BasisValueSaturation13.
                mlSaturation13.Bindings.Add(new Binding("Content") { Source = Saturation13, Mode = BindingMode.OneWay });
                mlSaturation13.Bindings.Add(new Binding("BasisValueSaturation13") { Source = m_panel, Mode = BindingMode.OneWay });
                mlSaturation13.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                mlSaturation13.ConverterParameter = CameraNo;
                mlSaturation13.Converter = new Telririx.Common.MsuConverter.OverviewContentForegroundConverter();
                mlSaturation13.Mode = BindingMode.OneWay;

                // Binds Saturation13's Foreground.
                BindingOperations.SetBinding(Saturation13, Label.ForegroundProperty, mlSaturation13);

                // Binding between Saturation13Value and Saturation13.Content
                BindingOperations.SetBinding(this, Saturation13ValueProperty, new Binding("Content") {
                    Source = Saturation13,
                    Mode = BindingMode.OneWay,
                });

                // Bindeings for setting foreground to Hue14
                MultiBinding mlHue14 = new MultiBinding();
                // Hue14 Foreground. Its inputs are Hue14.Content and BasisValueHue14.
                mlHue14.Bindings.Add(new Binding("Content") { Source = Hue14, Mode = BindingMode.OneWay });
                mlHue14.Bindings.Add(new Binding("BasisValueHue14") { Source = m_panel, Mode = BindingMode.OneWay });
                mlHue14.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                mlHue14.ConverterParameter = CameraNo;
                mlHue14.Converter = new Telririx.Common.MsuConverter.OverviewContentForegroundConverter();
                mlHue14.Mode = BindingMode.OneWay;

                // Binds Hue14's Foreground.
                BindingOperations.SetBinding(Hue14, Label.ForegroundProperty, mlHue14);

                // Binding between Hue14Value and Hue14.Content
                BindingOperations.SetBinding(this, Hue14ValueProperty, new Binding("Content") {
                    Source = Hue14,
                    Mode = BindingMode.OneWay,
                });

                // Bindeings for setting foreground to Saturation14
                MultiBinding mlSaturation14 = new MultiBinding();
                // Saturation14 Foreground. Its inputs are Saturation14.Content and
                // BasisValueSaturation14.
                mlSaturation14.Bindings.Add(new Binding("Content") { Source = Saturation14, Mode = BindingMode.OneWay });
                mlSaturation14.Bindings.Add(new Binding("BasisValueSaturation14") { Source = m_panel, Mode = BindingMode.OneWay });
                mlSaturation14.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                mlSaturation14.ConverterParameter = CameraNo;
                mlSaturation14.Converter = new Telririx.Common.MsuConverter.OverviewContentForegroundConverter();
                mlSaturation14.Mode = BindingMode.OneWay;

                // Binds Saturation14's Foreground.
                BindingOperations.SetBinding(Saturation14, Label.ForegroundProperty, mlSaturation14);

                // Binding between Saturation14Value and Saturation14.Content
                BindingOperations.SetBinding(this, Saturation14ValueProperty, new Binding("Content") {
                    Source = Saturation14,
                    Mode = BindingMode.OneWay,
                });

                // Bindeings for setting foreground to Hue15
                MultiBinding mlHue15 = new MultiBinding();
                // Hue15 Foreground. Its inputs are Hue15.Content and BasisValueHue15.
                mlHue15.Bindings.Add(new Binding("Content") { Source = Hue15, Mode = BindingMode.OneWay });
                mlHue15.Bindings.Add(new Binding("BasisValueHue15") { Source = m_panel, Mode = BindingMode.OneWay });
                mlHue15.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                mlHue15.ConverterParameter = CameraNo;
                mlHue15.Converter = new Telririx.Common.MsuConverter.OverviewContentForegroundConverter();
                mlHue15.Mode = BindingMode.OneWay;

                // Binds Hue15's Foreground.
                BindingOperations.SetBinding(Hue15, Label.ForegroundProperty, mlHue15);

                // Binding between Hue15Value and Hue15.Content
                BindingOperations.SetBinding(this, Hue15ValueProperty, new Binding("Content") {
                    Source = Hue15,
                    Mode = BindingMode.OneWay,
                });

                // Bindeings for setting foreground to Saturation15
                MultiBinding mlSaturation15 = new MultiBinding();
                // Saturation15 Foreground. Its inputs are Saturation15.Content and
                // BasisValueSaturation15.
                mlSaturation15.Bindings.Add(new Binding("Content") { Source = Saturation15, Mode = BindingMode.OneWay });
                mlSaturation15.Bindings.Add(new Binding("BasisValueSaturation15") { Source = m_panel, Mode = BindingMode.OneWay });
                mlSaturation15.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                mlSaturation15.ConverterParameter = CameraNo;
                mlSaturation15.Converter = new Telririx.Common.MsuConverter.OverviewContentForegroundConverter();
                mlSaturation15.Mode = BindingMode.OneWay;

                // Binds Saturation15's Foreground.
                BindingOperations.SetBinding(Saturation15, Label.ForegroundProperty, mlSaturation15);

                // Binding between Saturation15Value and Saturation15.Content
                BindingOperations.SetBinding(this, Saturation15ValueProperty, new Binding("Content") {
                    Source = Saturation15,
                    Mode = BindingMode.OneWay,
                });

                // Bindeings for setting foreground to Hue16
                MultiBinding mlHue16 = new MultiBinding();
                // Hue16 Foreground. Its inputs are Hue16.Content and BasisValueHue16.
                mlHue16.Bindings.Add(new Binding("Content") { Source = Hue16, Mode = BindingMode.OneWay });
                mlHue16.Bindings.Add(new Binding("BasisValueHue16") { Source = m_panel, Mode = BindingMode.OneWay });
                mlHue16.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                mlHue16.ConverterParameter = CameraNo;
                mlHue16.Converter = new Telririx.Common.MsuConverter.OverviewContentForegroundConverter();
                mlHue16.Mode = BindingMode.OneWay;

                // Binds Hue16's Foreground.
                BindingOperations.SetBinding(Hue16, Label.ForegroundProperty, mlHue16);

                // Binding between Hue16Value and Hue16.Content
                BindingOperations.SetBinding(this, Hue16ValueProperty, new Binding("Content") {
                    Source = Hue16,
                    Mode = BindingMode.OneWay,
                });

                // Bindeings for setting foreground to Saturation16
                MultiBinding mlSaturation16 = new MultiBinding();
                // Saturation16 Foreground. It is the last of the 42 MultiBindings, using
                // Saturation16.Content and BasisValueSaturation16.
                mlSaturation16.Bindings.Add(new Binding("Content") { Source = Saturation16, Mode = BindingMode.OneWay });
                mlSaturation16.Bindings.Add(new Binding("BasisValueSaturation16") { Source = m_panel, Mode = BindingMode.OneWay });
                mlSaturation16.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                mlSaturation16.ConverterParameter = CameraNo;
                mlSaturation16.Converter = new Telririx.Common.MsuConverter.OverviewContentForegroundConverter();
                mlSaturation16.Mode = BindingMode.OneWay;

                // Binds Saturation16's Foreground. The Saturation16Value copy binding below is the
                // last binding made before the data bindings.
                BindingOperations.SetBinding(Saturation16, Label.ForegroundProperty, mlSaturation16);

                // Binding between Saturation16Value and Saturation16.Content
                BindingOperations.SetBinding(this, Saturation16ValueProperty, new Binding("Content") {
                    Source = Saturation16,
                    Mode = BindingMode.OneWay,
                });

                // Data bindings come last, after every copy binding exists. As each label receives
                // its first camera value, its copy changes and, for the basis camera, the value is
                // written to the panel at once. This happens only if CameraNo was set beforehand.
                SetBindingToData();

                // Set only after all bindings exist, so a later Initialize call is skipped and
                // Uninitialize knows there is something to clear.
                IsInitializedControl = true;
            }
        }

        /// <summary>
        /// Uninitialize user control
        /// </summary>
        public void Uninitialize() {
            // Does nothing if Initialize never completed, so calling Uninitialize twice is
            // harmless.
            if (IsInitializedControl) {
                // The click callback is dropped first, so clicks after Uninitialize call nothing
                // until SetClickCallback is called again.
                m_clicked = null;
                m_cna = null;
                // m_panel becomes null before any binding is cleared. Clearing a copy binding
                // resets that property to string.Empty and raises its callback. With m_panel null,
                // SetBasisValue writes nothing, so the panel's basis values are not overwritten
                // with empty strings.
                m_panel = null;

                // Reset to -1 so that the SetBindingToData call at the end builds no new data
                // bindings.
                m_cameraNo = -1;
                // Reset before the BasisCameraNo binding is cleared. Clearing it returns the
                // dependency property to its default of -1, so OnBasisCameraNoChanged sees no
                // difference and does not call SetBasisValue.
                m_basisCameraNo = -1;

                // Each clear is guarded by IsDataBound, so only bindings that exist are removed.
                if (BindingOperations.IsDataBound(this, BasisCameraNoProperty)) {
                    BindingOperations.ClearBinding(this, BasisCameraNoProperty);
                }

                // ContentControl.ForegroundProperty is the same inherited field as
                // Label.ForegroundProperty in Initialize, so this removes the SdMatrix
                // MultiBinding. The label's Foreground then falls back to its own local, style or
                // inherited value.
                if (BindingOperations.IsDataBound(SdMatrix, ContentControl.ForegroundProperty)) {
                    BindingOperations.ClearBinding(SdMatrix, ContentControl.ForegroundProperty);
                }

                // Removing the copy binding resets SdMatrixValue to string.Empty. Its callback
                // reaches SetBasisValue, which returns at once because m_panel is null.
                if (BindingOperations.IsDataBound(this, SdMatrixValueProperty)) {
                    BindingOperations.ClearBinding(this, SdMatrixValueProperty);
                }

                // Each label is handled in the same order as in Initialize: first its Foreground
                // MultiBinding, then its copy binding.
                if (BindingOperations.IsDataBound(PresetMatrix, ContentControl.ForegroundProperty)) {
                    BindingOperations.ClearBinding(PresetMatrix, ContentControl.ForegroundProperty);
                }

                // Clearing PresetMatrixValue can raise its callback, but nothing reaches the
                // panel.
                if (BindingOperations.IsDataBound(this, PresetMatrixValueProperty)) {
                    BindingOperations.ClearBinding(this, PresetMatrixValueProperty);
                }

                if (BindingOperations.IsDataBound(UserMatrix, ContentControl.ForegroundProperty)) {
                    BindingOperations.ClearBinding(UserMatrix, ContentControl.ForegroundProperty);
                }

                if (BindingOperations.IsDataBound(this, UserMatrixValueProperty)) {
                    BindingOperations.ClearBinding(this, UserMatrixValueProperty);
                }

                // The six coefficient labels RG, GB, BR, RB, GR and BG follow, each with a
                // Foreground clear and a copy clear.
                if (BindingOperations.IsDataBound(RG, ContentControl.ForegroundProperty)) {
                    BindingOperations.ClearBinding(RG, ContentControl.ForegroundProperty);
                }

                if (BindingOperations.IsDataBound(this, RGValueProperty)) {
                    BindingOperations.ClearBinding(this, RGValueProperty);
                }

                if (BindingOperations.IsDataBound(GB, ContentControl.ForegroundProperty)) {
                    BindingOperations.ClearBinding(GB, ContentControl.ForegroundProperty);
                }

                if (BindingOperations.IsDataBound(this, GBValueProperty)) {
                    BindingOperations.ClearBinding(this, GBValueProperty);
                }

                if (BindingOperations.IsDataBound(BR, ContentControl.ForegroundProperty)) {
                    BindingOperations.ClearBinding(BR, ContentControl.ForegroundProperty);
                }

                if (BindingOperations.IsDataBound(this, BRValueProperty)) {
                    BindingOperations.ClearBinding(this, BRValueProperty);
                }

                if (BindingOperations.IsDataBound(RB, ContentControl.ForegroundProperty)) {
                    BindingOperations.ClearBinding(RB, ContentControl.ForegroundProperty);
                }

                if (BindingOperations.IsDataBound(this, RBValueProperty)) {
                    BindingOperations.ClearBinding(this, RBValueProperty);
                }

                if (BindingOperations.IsDataBound(GR, ContentControl.ForegroundProperty)) {
                    BindingOperations.ClearBinding(GR, ContentControl.ForegroundProperty);
                }

                if (BindingOperations.IsDataBound(this, GRValueProperty)) {
                    BindingOperations.ClearBinding(this, GRValueProperty);
                }

                if (BindingOperations.IsDataBound(BG, ContentControl.ForegroundProperty)) {
                    BindingOperations.ClearBinding(BG, ContentControl.ForegroundProperty);
                }

                if (BindingOperations.IsDataBound(this, BGValueProperty)) {
                    BindingOperations.ClearBinding(this, BGValueProperty);
                }

                // MultiMatrix Foreground is cleared here. Its Content binding stays until
                // SetBindingToData at the end.
                if (BindingOperations.IsDataBound(MultiMatrix, ContentControl.ForegroundProperty)) {
                    BindingOperations.ClearBinding(MultiMatrix, ContentControl.ForegroundProperty);
                }

                if (BindingOperations.IsDataBound(this, MultiMatrixValueProperty)) {
                    BindingOperations.ClearBinding(this, MultiMatrixValueProperty);
                }

                // The 16 Hue/Saturation pairs follow in index order, two clears per label.
                if (BindingOperations.IsDataBound(Hue1, ContentControl.ForegroundProperty)) {
                    BindingOperations.ClearBinding(Hue1, ContentControl.ForegroundProperty);
                }

                if (BindingOperations.IsDataBound(this, Hue1ValueProperty)) {
                    BindingOperations.ClearBinding(this, Hue1ValueProperty);
                }

                if (BindingOperations.IsDataBound(Saturation1, ContentControl.ForegroundProperty)) {
                    BindingOperations.ClearBinding(Saturation1, ContentControl.ForegroundProperty);
                }

                if (BindingOperations.IsDataBound(this, Saturation1ValueProperty)) {
                    BindingOperations.ClearBinding(this, Saturation1ValueProperty);
                }

                if (BindingOperations.IsDataBound(Hue2, ContentControl.ForegroundProperty)) {
                    BindingOperations.ClearBinding(Hue2, ContentControl.ForegroundProperty);
                }

                if (BindingOperations.IsDataBound(this, Hue2ValueProperty)) {
                    BindingOperations.ClearBinding(this, Hue2ValueProperty);
                }

                if (BindingOperations.IsDataBound(Saturation2, ContentControl.ForegroundProperty)) {
                    BindingOperations.ClearBinding(Saturation2, ContentControl.ForegroundProperty);
                }

                if (BindingOperations.IsDataBound(this, Saturation2ValueProperty)) {
                    BindingOperations.ClearBinding(this, Saturation2ValueProperty);
                }

                if (BindingOperations.IsDataBound(Hue3, ContentControl.ForegroundProperty)) {
                    BindingOperations.ClearBinding(Hue3, ContentControl.ForegroundProperty);
                }

                if (BindingOperations.IsDataBound(this, Hue3ValueProperty)) {
                    BindingOperations.ClearBinding(this, Hue3ValueProperty);
                }

                if (BindingOperations.IsDataBound(Saturation3, ContentControl.ForegroundProperty)) {
                    BindingOperations.ClearBinding(Saturation3, ContentControl.ForegroundProperty);
                }

                if (BindingOperations.IsDataBound(this, Saturation3ValueProperty)) {
                    BindingOperations.ClearBinding(this, Saturation3ValueProperty);
                }

                if (BindingOperations.IsDataBound(Hue4, ContentControl.ForegroundProperty)) {
                    BindingOperations.ClearBinding(Hue4, ContentControl.ForegroundProperty);
                }

                if (BindingOperations.IsDataBound(this, Hue4ValueProperty)) {
                    BindingOperations.ClearBinding(this, Hue4ValueProperty);
                }

                if (BindingOperations.IsDataBound(Saturation4, ContentControl.ForegroundProperty)) {
                    BindingOperations.ClearBinding(Saturation4, ContentControl.ForegroundProperty);
                }

                if (BindingOperations.IsDataBound(this, Saturation4ValueProperty)) {
                    BindingOperations.ClearBinding(this, Saturation4ValueProperty);
                }

                if (BindingOperations.IsDataBound(Hue5, ContentControl.ForegroundProperty)) {
                    BindingOperations.ClearBinding(Hue5, ContentControl.ForegroundProperty);
                }

                if (BindingOperations.IsDataBound(this, Hue5ValueProperty)) {
                    BindingOperations.ClearBinding(this, Hue5ValueProperty);
                }

                if (BindingOperations.IsDataBound(Saturation5, ContentControl.ForegroundProperty)) {
                    BindingOperations.ClearBinding(Saturation5, ContentControl.ForegroundProperty);
                }

                if (BindingOperations.IsDataBound(this, Saturation5ValueProperty)) {
                    BindingOperations.ClearBinding(this, Saturation5ValueProperty);
                }

                if (BindingOperations.IsDataBound(Hue6, ContentControl.ForegroundProperty)) {
                    BindingOperations.ClearBinding(Hue6, ContentControl.ForegroundProperty);
                }

                if (BindingOperations.IsDataBound(this, Hue6ValueProperty)) {
                    BindingOperations.ClearBinding(this, Hue6ValueProperty);
                }

                if (BindingOperations.IsDataBound(Saturation6, ContentControl.ForegroundProperty)) {
                    BindingOperations.ClearBinding(Saturation6, ContentControl.ForegroundProperty);
                }

                if (BindingOperations.IsDataBound(this, Saturation6ValueProperty)) {
                    BindingOperations.ClearBinding(this, Saturation6ValueProperty);
                }

                if (BindingOperations.IsDataBound(Hue7, ContentControl.ForegroundProperty)) {
                    BindingOperations.ClearBinding(Hue7, ContentControl.ForegroundProperty);
                }

                if (BindingOperations.IsDataBound(this, Hue7ValueProperty)) {
                    BindingOperations.ClearBinding(this, Hue7ValueProperty);
                }

                if (BindingOperations.IsDataBound(Saturation7, ContentControl.ForegroundProperty)) {
                    BindingOperations.ClearBinding(Saturation7, ContentControl.ForegroundProperty);
                }

                if (BindingOperations.IsDataBound(this, Saturation7ValueProperty)) {
                    BindingOperations.ClearBinding(this, Saturation7ValueProperty);
                }

                if (BindingOperations.IsDataBound(Hue8, ContentControl.ForegroundProperty)) {
                    BindingOperations.ClearBinding(Hue8, ContentControl.ForegroundProperty);
                }

                if (BindingOperations.IsDataBound(this, Hue8ValueProperty)) {
                    BindingOperations.ClearBinding(this, Hue8ValueProperty);
                }

                if (BindingOperations.IsDataBound(Saturation8, ContentControl.ForegroundProperty)) {
                    BindingOperations.ClearBinding(Saturation8, ContentControl.ForegroundProperty);
                }

                if (BindingOperations.IsDataBound(this, Saturation8ValueProperty)) {
                    BindingOperations.ClearBinding(this, Saturation8ValueProperty);
                }

                if (BindingOperations.IsDataBound(Hue9, ContentControl.ForegroundProperty)) {
                    BindingOperations.ClearBinding(Hue9, ContentControl.ForegroundProperty);
                }

                if (BindingOperations.IsDataBound(this, Hue9ValueProperty)) {
                    BindingOperations.ClearBinding(this, Hue9ValueProperty);
                }

                if (BindingOperations.IsDataBound(Saturation9, ContentControl.ForegroundProperty)) {
                    BindingOperations.ClearBinding(Saturation9, ContentControl.ForegroundProperty);
                }

                if (BindingOperations.IsDataBound(this, Saturation9ValueProperty)) {
                    BindingOperations.ClearBinding(this, Saturation9ValueProperty);
                }

                if (BindingOperations.IsDataBound(Hue10, ContentControl.ForegroundProperty)) {
                    BindingOperations.ClearBinding(Hue10, ContentControl.ForegroundProperty);
                }

                if (BindingOperations.IsDataBound(this, Hue10ValueProperty)) {
                    BindingOperations.ClearBinding(this, Hue10ValueProperty);
                }

                if (BindingOperations.IsDataBound(Saturation10, ContentControl.ForegroundProperty)) {
                    BindingOperations.ClearBinding(Saturation10, ContentControl.ForegroundProperty);
                }

                if (BindingOperations.IsDataBound(this, Saturation10ValueProperty)) {
                    BindingOperations.ClearBinding(this, Saturation10ValueProperty);
                }

                if (BindingOperations.IsDataBound(Hue11, ContentControl.ForegroundProperty)) {
                    BindingOperations.ClearBinding(Hue11, ContentControl.ForegroundProperty);
                }

                if (BindingOperations.IsDataBound(this, Hue11ValueProperty)) {
                    BindingOperations.ClearBinding(this, Hue11ValueProperty);
                }

                if (BindingOperations.IsDataBound(Saturation11, ContentControl.ForegroundProperty)) {
                    BindingOperations.ClearBinding(Saturation11, ContentControl.ForegroundProperty);
                }

                if (BindingOperations.IsDataBound(this, Saturation11ValueProperty)) {
                    BindingOperations.ClearBinding(this, Saturation11ValueProperty);
                }

                if (BindingOperations.IsDataBound(Hue12, ContentControl.ForegroundProperty)) {
                    BindingOperations.ClearBinding(Hue12, ContentControl.ForegroundProperty);
                }

                if (BindingOperations.IsDataBound(this, Hue12ValueProperty)) {
                    BindingOperations.ClearBinding(this, Hue12ValueProperty);
                }

                if (BindingOperations.IsDataBound(Saturation12, ContentControl.ForegroundProperty)) {
                    BindingOperations.ClearBinding(Saturation12, ContentControl.ForegroundProperty);
                }

                if (BindingOperations.IsDataBound(this, Saturation12ValueProperty)) {
                    BindingOperations.ClearBinding(this, Saturation12ValueProperty);
                }

                if (BindingOperations.IsDataBound(Hue13, ContentControl.ForegroundProperty)) {
                    BindingOperations.ClearBinding(Hue13, ContentControl.ForegroundProperty);
                }

                if (BindingOperations.IsDataBound(this, Hue13ValueProperty)) {
                    BindingOperations.ClearBinding(this, Hue13ValueProperty);
                }

                if (BindingOperations.IsDataBound(Saturation13, ContentControl.ForegroundProperty)) {
                    BindingOperations.ClearBinding(Saturation13, ContentControl.ForegroundProperty);
                }

                if (BindingOperations.IsDataBound(this, Saturation13ValueProperty)) {
                    BindingOperations.ClearBinding(this, Saturation13ValueProperty);
                }

                if (BindingOperations.IsDataBound(Hue14, ContentControl.ForegroundProperty)) {
                    BindingOperations.ClearBinding(Hue14, ContentControl.ForegroundProperty);
                }

                if (BindingOperations.IsDataBound(this, Hue14ValueProperty)) {
                    BindingOperations.ClearBinding(this, Hue14ValueProperty);
                }

                if (BindingOperations.IsDataBound(Saturation14, ContentControl.ForegroundProperty)) {
                    BindingOperations.ClearBinding(Saturation14, ContentControl.ForegroundProperty);
                }

                if (BindingOperations.IsDataBound(this, Saturation14ValueProperty)) {
                    BindingOperations.ClearBinding(this, Saturation14ValueProperty);
                }

                if (BindingOperations.IsDataBound(Hue15, ContentControl.ForegroundProperty)) {
                    BindingOperations.ClearBinding(Hue15, ContentControl.ForegroundProperty);
                }

                if (BindingOperations.IsDataBound(this, Hue15ValueProperty)) {
                    BindingOperations.ClearBinding(this, Hue15ValueProperty);
                }

                if (BindingOperations.IsDataBound(Saturation15, ContentControl.ForegroundProperty)) {
                    BindingOperations.ClearBinding(Saturation15, ContentControl.ForegroundProperty);
                }

                if (BindingOperations.IsDataBound(this, Saturation15ValueProperty)) {
                    BindingOperations.ClearBinding(this, Saturation15ValueProperty);
                }

                if (BindingOperations.IsDataBound(Hue16, ContentControl.ForegroundProperty)) {
                    BindingOperations.ClearBinding(Hue16, ContentControl.ForegroundProperty);
                }

                if (BindingOperations.IsDataBound(this, Hue16ValueProperty)) {
                    BindingOperations.ClearBinding(this, Hue16ValueProperty);
                }

                if (BindingOperations.IsDataBound(Saturation16, ContentControl.ForegroundProperty)) {
                    BindingOperations.ClearBinding(Saturation16, ContentControl.ForegroundProperty);
                }

                // Last copy binding removed. Every label still holds its data Content binding
                // until the next call.
                if (BindingOperations.IsDataBound(this, Saturation16ValueProperty)) {
                    BindingOperations.ClearBinding(this, Saturation16ValueProperty);
                }

                // With m_cameraNo at -1 and m_cna null, SetBindingToData only clears every label's
                // Content binding and adds none back.
                SetBindingToData();

                // Cleared last, so a later Initialize call rebuilds every binding, using whatever
                // CameraNo is set by then.
                IsInitializedControl = false;
            }
        }

        /// <summary>
        /// Single callback slot. SetClickCallback assigns rather than adds, so each call replaces
        /// the previous handler. Being a private event field, it can be invoked only by this class.
        /// </summary>
        event ClickDelegate m_clicked;

        /// <summary>
        /// Set callback function when clicked
        /// </summary>
        /// <param name="clicked">Callback function for clicked</param>
        public void SetClickCallback(ClickDelegate clicked) {
            // Passing null removes the callback, and FireClicked then does nothing.
            m_clicked = clicked;
        }

        /// <summary>
        /// Fire clicked
        /// </summary>
        void FireClicked() {
            // The null check covers the time before SetClickCallback and after Uninitialize.
            if (m_clicked != null) {
                // Passes this control instance as the argument, so one callback can serve several
                // overview controls.
                m_clicked(this);
            }
        }

        /// <summary>
        /// Set binding to data
        /// </summary>
        void SetBindingToData() {
            // Clear setting
            if (BindingOperations.IsDataBound(SdMatrix, ContentProperty)) {
                // ContentProperty resolves to ContentControl.ContentProperty, which the labels
                // inherit. Existing Content bindings are removed first, so a repeated call never
                // leaves a label bound to an earlier camera. Clearing also returns Content to its
                // unbound value, which then flows into the matching copy property.
                BindingOperations.ClearBinding(SdMatrix, ContentProperty);
            }

            if (BindingOperations.IsDataBound(PresetMatrix, ContentProperty)) {
                // Same clear for PresetMatrix. Each of the 42 labels is checked on its own, so a
                // label that was never bound is skipped.
                BindingOperations.ClearBinding(PresetMatrix, ContentProperty);
            }

            if (BindingOperations.IsDataBound(UserMatrix, ContentProperty)) {
                BindingOperations.ClearBinding(UserMatrix, ContentProperty);
            }

            if (BindingOperations.IsDataBound(RG, ContentProperty)) {
                BindingOperations.ClearBinding(RG, ContentProperty);
            }

            if (BindingOperations.IsDataBound(GB, ContentProperty)) {
                BindingOperations.ClearBinding(GB, ContentProperty);
            }

            if (BindingOperations.IsDataBound(BR, ContentProperty)) {
                BindingOperations.ClearBinding(BR, ContentProperty);
            }

            if (BindingOperations.IsDataBound(RB, ContentProperty)) {
                BindingOperations.ClearBinding(RB, ContentProperty);
            }

            if (BindingOperations.IsDataBound(GR, ContentProperty)) {
                BindingOperations.ClearBinding(GR, ContentProperty);
            }

            if (BindingOperations.IsDataBound(BG, ContentProperty)) {
                BindingOperations.ClearBinding(BG, ContentProperty);
            }

            if (BindingOperations.IsDataBound(MultiMatrix, ContentProperty)) {
                // MultiMatrix is cleared before the Hue/Saturation labels, in the same order in
                // which bindings are created below.
                BindingOperations.ClearBinding(MultiMatrix, ContentProperty);
            }

            if (BindingOperations.IsDataBound(Hue1, ContentProperty)) {
                BindingOperations.ClearBinding(Hue1, ContentProperty);
            }

            if (BindingOperations.IsDataBound(Saturation1, ContentProperty)) {
                BindingOperations.ClearBinding(Saturation1, ContentProperty);
            }

            if (BindingOperations.IsDataBound(Hue2, ContentProperty)) {
                BindingOperations.ClearBinding(Hue2, ContentProperty);
            }

            if (BindingOperations.IsDataBound(Saturation2, ContentProperty)) {
                BindingOperations.ClearBinding(Saturation2, ContentProperty);
            }

            if (BindingOperations.IsDataBound(Hue3, ContentProperty)) {
                BindingOperations.ClearBinding(Hue3, ContentProperty);
            }

            if (BindingOperations.IsDataBound(Saturation3, ContentProperty)) {
                BindingOperations.ClearBinding(Saturation3, ContentProperty);
            }

            if (BindingOperations.IsDataBound(Hue4, ContentProperty)) {
                BindingOperations.ClearBinding(Hue4, ContentProperty);
            }

            if (BindingOperations.IsDataBound(Saturation4, ContentProperty)) {
                BindingOperations.ClearBinding(Saturation4, ContentProperty);
            }

            if (BindingOperations.IsDataBound(Hue5, ContentProperty)) {
                BindingOperations.ClearBinding(Hue5, ContentProperty);
            }

            if (BindingOperations.IsDataBound(Saturation5, ContentProperty)) {
                BindingOperations.ClearBinding(Saturation5, ContentProperty);
            }

            if (BindingOperations.IsDataBound(Hue6, ContentProperty)) {
                BindingOperations.ClearBinding(Hue6, ContentProperty);
            }

            if (BindingOperations.IsDataBound(Saturation6, ContentProperty)) {
                BindingOperations.ClearBinding(Saturation6, ContentProperty);
            }

            if (BindingOperations.IsDataBound(Hue7, ContentProperty)) {
                BindingOperations.ClearBinding(Hue7, ContentProperty);
            }

            if (BindingOperations.IsDataBound(Saturation7, ContentProperty)) {
                BindingOperations.ClearBinding(Saturation7, ContentProperty);
            }

            if (BindingOperations.IsDataBound(Hue8, ContentProperty)) {
                BindingOperations.ClearBinding(Hue8, ContentProperty);
            }

            if (BindingOperations.IsDataBound(Saturation8, ContentProperty)) {
                BindingOperations.ClearBinding(Saturation8, ContentProperty);
            }

            if (BindingOperations.IsDataBound(Hue9, ContentProperty)) {
                BindingOperations.ClearBinding(Hue9, ContentProperty);
            }

            if (BindingOperations.IsDataBound(Saturation9, ContentProperty)) {
                BindingOperations.ClearBinding(Saturation9, ContentProperty);
            }

            if (BindingOperations.IsDataBound(Hue10, ContentProperty)) {
                BindingOperations.ClearBinding(Hue10, ContentProperty);
            }

            if (BindingOperations.IsDataBound(Saturation10, ContentProperty)) {
                BindingOperations.ClearBinding(Saturation10, ContentProperty);
            }

            if (BindingOperations.IsDataBound(Hue11, ContentProperty)) {
                BindingOperations.ClearBinding(Hue11, ContentProperty);
            }

            if (BindingOperations.IsDataBound(Saturation11, ContentProperty)) {
                BindingOperations.ClearBinding(Saturation11, ContentProperty);
            }

            if (BindingOperations.IsDataBound(Hue12, ContentProperty)) {
                BindingOperations.ClearBinding(Hue12, ContentProperty);
            }

            if (BindingOperations.IsDataBound(Saturation12, ContentProperty)) {
                BindingOperations.ClearBinding(Saturation12, ContentProperty);
            }

            if (BindingOperations.IsDataBound(Hue13, ContentProperty)) {
                BindingOperations.ClearBinding(Hue13, ContentProperty);
            }

            if (BindingOperations.IsDataBound(Saturation13, ContentProperty)) {
                BindingOperations.ClearBinding(Saturation13, ContentProperty);
            }

            if (BindingOperations.IsDataBound(Hue14, ContentProperty)) {
                BindingOperations.ClearBinding(Hue14, ContentProperty);
            }

            if (BindingOperations.IsDataBound(Saturation14, ContentProperty)) {
                BindingOperations.ClearBinding(Saturation14, ContentProperty);
            }

            if (BindingOperations.IsDataBound(Hue15, ContentProperty)) {
                BindingOperations.ClearBinding(Hue15, ContentProperty);
            }

            if (BindingOperations.IsDataBound(Saturation15, ContentProperty)) {
                BindingOperations.ClearBinding(Saturation15, ContentProperty);
            }

            if (BindingOperations.IsDataBound(Hue16, ContentProperty)) {
                BindingOperations.ClearBinding(Hue16, ContentProperty);
            }

            if (BindingOperations.IsDataBound(Saturation16, ContentProperty)) {
                // Last clear. If the condition below fails, every label is left unbound.
                BindingOperations.ClearBinding(Saturation16, ContentProperty);
            }

            // Set binding to data
            if (m_cameraNo >= 0 && m_cna != null) {
                // The condition holds only between an Initialize with CameraNo set and the next
                // Uninitialize. Only the lower bound is checked, so CameraNo must be a valid
                // CnaValueArray index. The $ prefix has no placeholders, so each path is a fixed
                // property name. SdMatrix shows SD_MatrixOn through CnaBoolValueToStringConverter.
                BindingOperations.SetBinding(SdMatrix, ContentProperty, new Binding($"SD_MatrixOn") {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new Telririx.Common.MsuConverter.CnaBoolValueToStringConverter(),
                });

                // PresetMatrix shows SD_PresetMatrixOn. It uses the same converter type as
                // SdMatrix, with a new instance per binding.
                BindingOperations.SetBinding(PresetMatrix, ContentProperty, new Binding($"SD_PresetMatrixOn") {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new Telririx.Common.MsuConverter.CnaBoolValueToStringConverter(),
                });

                // UserMatrix shows SD_UserMatrixOn through CnaBoolValueToStringConverter.
                BindingOperations.SetBinding(UserMatrix, ContentProperty, new Binding($"SD_UserMatrixOn") {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new Telririx.Common.MsuConverter.CnaBoolValueToStringConverter(),
                });

                // RG shows SD_MatrixRG through ShortToNormalPaintDataConverter, which is the
                // converter type for all six coefficients and all 32 Hue/Saturation labels.
                BindingOperations.SetBinding(RG, ContentProperty, new Binding($"SD_MatrixRG") {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter(),
                });

                // GB shows SD_MatrixGB.
                BindingOperations.SetBinding(GB, ContentProperty, new Binding($"SD_MatrixGB") {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter(),
                });

                // BR shows SD_MatrixBR.
                BindingOperations.SetBinding(BR, ContentProperty, new Binding($"SD_MatrixBR") {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter(),
                });

                // RB shows SD_MatrixRB.
                BindingOperations.SetBinding(RB, ContentProperty, new Binding($"SD_MatrixRB") {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter(),
                });

                // GR shows SD_MatrixGR.
                BindingOperations.SetBinding(GR, ContentProperty, new Binding($"SD_MatrixGR") {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter(),
                });

                // BG shows SD_MatrixBG.
                BindingOperations.SetBinding(BG, ContentProperty, new Binding($"SD_MatrixBG") {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter(),
                });

                // MultiMatrix shows SD_MultiMatrixOn, the fourth and last label bound through
                // CnaBoolValueToStringConverter.
                BindingOperations.SetBinding(MultiMatrix, ContentProperty, new Binding($"SD_MultiMatrixOn") {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new Telririx.Common.MsuConverter.CnaBoolValueToStringConverter(),
                });

                // Hue1 shows SD_Matrix1Hue. Every Hue/Saturation path puts the index between
                // SD_Matrix and Hue or Saturation.
                BindingOperations.SetBinding(Hue1, ContentProperty, new Binding($"SD_Matrix1Hue") {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter(),
                });

                // Saturation1 shows SD_Matrix1Saturation.
                BindingOperations.SetBinding(Saturation1, ContentProperty, new Binding($"SD_Matrix1Saturation") {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter(),
                });

                // Hue2 shows SD_Matrix2Hue.
                BindingOperations.SetBinding(Hue2, ContentProperty, new Binding($"SD_Matrix2Hue") {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter(),
                });

                // Saturation2 shows SD_Matrix2Saturation.
                BindingOperations.SetBinding(Saturation2, ContentProperty, new Binding($"SD_Matrix2Saturation") {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter(),
                });

                // Hue3 shows SD_Matrix3Hue.
                BindingOperations.SetBinding(Hue3, ContentProperty, new Binding($"SD_Matrix3Hue") {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter(),
                });

                // Saturation3 shows SD_Matrix3Saturation.
                BindingOperations.SetBinding(Saturation3, ContentProperty, new Binding($"SD_Matrix3Saturation") {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter(),
                });

                // Hue4 shows SD_Matrix4Hue.
                BindingOperations.SetBinding(Hue4, ContentProperty, new Binding($"SD_Matrix4Hue") {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter(),
                });

                // Saturation4 shows SD_Matrix4Saturation.
                BindingOperations.SetBinding(Saturation4, ContentProperty, new Binding($"SD_Matrix4Saturation") {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter(),
                });

                // Hue5 shows SD_Matrix5Hue.
                BindingOperations.SetBinding(Hue5, ContentProperty, new Binding($"SD_Matrix5Hue") {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter(),
                });

                // Saturation5 shows SD_Matrix5Saturation.
                BindingOperations.SetBinding(Saturation5, ContentProperty, new Binding($"SD_Matrix5Saturation") {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter(),
                });

                // Hue6 shows SD_Matrix6Hue.
                BindingOperations.SetBinding(Hue6, ContentProperty, new Binding($"SD_Matrix6Hue") {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter(),
                });

                // Saturation6 shows SD_Matrix6Saturation.
                BindingOperations.SetBinding(Saturation6, ContentProperty, new Binding($"SD_Matrix6Saturation") {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter(),
                });

                // Hue7 shows SD_Matrix7Hue.
                BindingOperations.SetBinding(Hue7, ContentProperty, new Binding($"SD_Matrix7Hue") {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter(),
                });

                // Saturation7 shows SD_Matrix7Saturation.
                BindingOperations.SetBinding(Saturation7, ContentProperty, new Binding($"SD_Matrix7Saturation") {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter(),
                });

                // Hue8 shows SD_Matrix8Hue.
                BindingOperations.SetBinding(Hue8, ContentProperty, new Binding($"SD_Matrix8Hue") {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter(),
                });

                // Saturation8 shows SD_Matrix8Saturation.
                BindingOperations.SetBinding(Saturation8, ContentProperty, new Binding($"SD_Matrix8Saturation") {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter(),
                });

                // Hue9 shows SD_Matrix9Hue.
                BindingOperations.SetBinding(Hue9, ContentProperty, new Binding($"SD_Matrix9Hue") {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter(),
                });

                // Saturation9 shows SD_Matrix9Saturation.
                BindingOperations.SetBinding(Saturation9, ContentProperty, new Binding($"SD_Matrix9Saturation") {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter(),
                });

                // Hue10 shows SD_Matrix10Hue.
                BindingOperations.SetBinding(Hue10, ContentProperty, new Binding($"SD_Matrix10Hue") {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter(),
                });

                // Saturation10 shows SD_Matrix10Saturation.
                BindingOperations.SetBinding(Saturation10, ContentProperty, new Binding($"SD_Matrix10Saturation") {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter(),
                });

                // Hue11 shows SD_Matrix11Hue.
                BindingOperations.SetBinding(Hue11, ContentProperty, new Binding($"SD_Matrix11Hue") {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter(),
                });

                // Saturation11 shows SD_Matrix11Saturation.
                BindingOperations.SetBinding(Saturation11, ContentProperty, new Binding($"SD_Matrix11Saturation") {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter(),
                });

                // Hue12 shows SD_Matrix12Hue.
                BindingOperations.SetBinding(Hue12, ContentProperty, new Binding($"SD_Matrix12Hue") {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter(),
                });

                // Saturation12 shows SD_Matrix12Saturation.
                BindingOperations.SetBinding(Saturation12, ContentProperty, new Binding($"SD_Matrix12Saturation") {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter(),
                });

                // Hue13 shows SD_Matrix13Hue.
                BindingOperations.SetBinding(Hue13, ContentProperty, new Binding($"SD_Matrix13Hue") {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter(),
                });

                // Saturation13 shows SD_Matrix13Saturation.
                BindingOperations.SetBinding(Saturation13, ContentProperty, new Binding($"SD_Matrix13Saturation") {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter(),
                });

                // Hue14 shows SD_Matrix14Hue.
                BindingOperations.SetBinding(Hue14, ContentProperty, new Binding($"SD_Matrix14Hue") {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter(),
                });

                // Saturation14 shows SD_Matrix14Saturation.
                BindingOperations.SetBinding(Saturation14, ContentProperty, new Binding($"SD_Matrix14Saturation") {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter(),
                });

                // Hue15 shows SD_Matrix15Hue.
                BindingOperations.SetBinding(Hue15, ContentProperty, new Binding($"SD_Matrix15Hue") {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter(),
                });

                // Saturation15 shows SD_Matrix15Saturation.
                BindingOperations.SetBinding(Saturation15, ContentProperty, new Binding($"SD_Matrix15Saturation") {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter(),
                });

                // Hue16 shows SD_Matrix16Hue.
                BindingOperations.SetBinding(Hue16, ContentProperty, new Binding($"SD_Matrix16Hue") {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter(),
                });

                // Saturation16 shows SD_Matrix16Saturation, the last of the 42 data bindings. All
                // of them read the same CnaValueArray element.
                BindingOperations.SetBinding(Saturation16, ContentProperty, new Binding($"SD_Matrix16Saturation") {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter(),
                });
            }
        }

        /// <summary>
        /// Callback of Setting BasisValue binding of BasisCameraNo Property changed
        /// </summary>
        /// <param name="obj">Dependency object</param>
        /// <param name="args">Argument of Property changed</param>
        private static void OnBasisCameraNoChanged(DependencyObject obj, System.Windows.DependencyPropertyChangedEventArgs args) {
            // The callback is registered only on this class's BasisCameraNoProperty, so the cast
            // always matches.
            var matrix = (MsuOverviewSDMatrixControl)obj;
            // Reads the new effective value from the object. This equals args.NewValue when the
            // callback runs.
            var basisCameraNo = (int)obj.GetValue(BasisCameraNoProperty);
            // Skips work when the field already holds the value. This happens when Uninitialize
            // has reset the field to -1 before clearing the binding.
            if (matrix.m_basisCameraNo != basisCameraNo) {
                matrix.m_basisCameraNo = basisCameraNo;
                // A null index makes SetBasisValue write all 42 values. Example: when the panel's
                // BasisCameraNo changes from 1 to this control's camera 3, this control writes
                // every current label string into the panel's BasisValue properties. When it
                // changes to 4, nothing is written.
                matrix.SetBasisValue();
            }
        }

        /// <summary>
        /// Set BasisValue binding
        /// </summary>
        private void SetBasisValue(int? gi = null) {
            // Writes only from the control whose camera is the basis camera. The test is plain
            // equality, so -1 on both sides also passes. A null m_panel, before Initialize or
            // after Uninitialize, stops everything. Each (string) cast requires the label's
            // Content to be a string or null, and any other type throws.
            if (m_panel != null && m_basisCameraNo == m_cameraNo) {
                // A null gi writes every item. A GlobalIndex writes only the matching item, so a
                // single changed label costs one panel write instead of 42.
                if (gi == null || gi == SdMatrixValueProperty.GlobalIndex) {
                    ((MsuOverviewSDMatrixPanelControl)m_panel).BasisValueSdMatrix = (string)SdMatrix.Content;
                }

                // PresetMatrix branch: its copy callback passes
                // PresetMatrixValueProperty.GlobalIndex and lands here alone.
                if (gi == null || gi == PresetMatrixValueProperty.GlobalIndex) {
                    ((MsuOverviewSDMatrixPanelControl)m_panel).BasisValuePresetMatrix = (string)PresetMatrix.Content;
                }

                // UserMatrix branch.
                if (gi == null || gi == UserMatrixValueProperty.GlobalIndex) {
                    ((MsuOverviewSDMatrixPanelControl)m_panel).BasisValueUserMatrix = (string)UserMatrix.Content;
                }

                // RG branch. Example: a change of RG text on the basis camera's control sets
                // BasisValueRG. The RG MultiBinding of each control bound to that panel then
                // receives the new basis input.
                if (gi == null || gi == RGValueProperty.GlobalIndex) {
                    ((MsuOverviewSDMatrixPanelControl)m_panel).BasisValueRG = (string)RG.Content;
                }

                // GB branch.
                if (gi == null || gi == GBValueProperty.GlobalIndex) {
                    ((MsuOverviewSDMatrixPanelControl)m_panel).BasisValueGB = (string)GB.Content;
                }

                // BR branch.
                if (gi == null || gi == BRValueProperty.GlobalIndex) {
                    ((MsuOverviewSDMatrixPanelControl)m_panel).BasisValueBR = (string)BR.Content;
                }

                // RB branch.
                if (gi == null || gi == RBValueProperty.GlobalIndex) {
                    ((MsuOverviewSDMatrixPanelControl)m_panel).BasisValueRB = (string)RB.Content;
                }

                // GR branch.
                if (gi == null || gi == GRValueProperty.GlobalIndex) {
                    ((MsuOverviewSDMatrixPanelControl)m_panel).BasisValueGR = (string)GR.Content;
                }

                // BG branch.
                if (gi == null || gi == BGValueProperty.GlobalIndex) {
                    ((MsuOverviewSDMatrixPanelControl)m_panel).BasisValueBG = (string)BG.Content;
                }

                // MultiMatrix branch: it writes MultiMatrix.Content into BasisValueMultiMatrix.
                if (gi == null || gi == MultiMatrixValueProperty.GlobalIndex) {
                    ((MsuOverviewSDMatrixPanelControl)m_panel).BasisValueMultiMatrix = (string)MultiMatrix.Content;
                }

                // Hue1 branch. The 32 Hue/Saturation branches each pair a label with the panel
                // property of the same index.
                if (gi == null || gi == Hue1ValueProperty.GlobalIndex) {
                    ((MsuOverviewSDMatrixPanelControl)m_panel).BasisValueHue1 = (string)Hue1.Content;
                }

                // Saturation1 branch.
                if (gi == null || gi == Saturation1ValueProperty.GlobalIndex) {
                    ((MsuOverviewSDMatrixPanelControl)m_panel).BasisValueSaturation1 = (string)Saturation1.Content;
                }

                // Hue2 branch.
                if (gi == null || gi == Hue2ValueProperty.GlobalIndex) {
                    ((MsuOverviewSDMatrixPanelControl)m_panel).BasisValueHue2 = (string)Hue2.Content;
                }

                // Saturation2 branch.
                if (gi == null || gi == Saturation2ValueProperty.GlobalIndex) {
                    ((MsuOverviewSDMatrixPanelControl)m_panel).BasisValueSaturation2 = (string)Saturation2.Content;
                }

                // Hue3 branch.
                if (gi == null || gi == Hue3ValueProperty.GlobalIndex) {
                    ((MsuOverviewSDMatrixPanelControl)m_panel).BasisValueHue3 = (string)Hue3.Content;
                }

                // Saturation3 branch.
                if (gi == null || gi == Saturation3ValueProperty.GlobalIndex) {
                    ((MsuOverviewSDMatrixPanelControl)m_panel).BasisValueSaturation3 = (string)Saturation3.Content;
                }

                // Hue4 branch.
                if (gi == null || gi == Hue4ValueProperty.GlobalIndex) {
                    ((MsuOverviewSDMatrixPanelControl)m_panel).BasisValueHue4 = (string)Hue4.Content;
                }

                // Saturation4 branch.
                if (gi == null || gi == Saturation4ValueProperty.GlobalIndex) {
                    ((MsuOverviewSDMatrixPanelControl)m_panel).BasisValueSaturation4 = (string)Saturation4.Content;
                }

                // Hue5 branch.
                if (gi == null || gi == Hue5ValueProperty.GlobalIndex) {
                    ((MsuOverviewSDMatrixPanelControl)m_panel).BasisValueHue5 = (string)Hue5.Content;
                }

                // Saturation5 branch.
                if (gi == null || gi == Saturation5ValueProperty.GlobalIndex) {
                    ((MsuOverviewSDMatrixPanelControl)m_panel).BasisValueSaturation5 = (string)Saturation5.Content;
                }

                // Hue6 branch.
                if (gi == null || gi == Hue6ValueProperty.GlobalIndex) {
                    ((MsuOverviewSDMatrixPanelControl)m_panel).BasisValueHue6 = (string)Hue6.Content;
                }

                // Saturation6 branch.
                if (gi == null || gi == Saturation6ValueProperty.GlobalIndex) {
                    ((MsuOverviewSDMatrixPanelControl)m_panel).BasisValueSaturation6 = (string)Saturation6.Content;
                }

                // Hue7 branch.
                if (gi == null || gi == Hue7ValueProperty.GlobalIndex) {
                    ((MsuOverviewSDMatrixPanelControl)m_panel).BasisValueHue7 = (string)Hue7.Content;
                }

                // Saturation7 branch.
                if (gi == null || gi == Saturation7ValueProperty.GlobalIndex) {
                    ((MsuOverviewSDMatrixPanelControl)m_panel).BasisValueSaturation7 = (string)Saturation7.Content;
                }

                // Hue8 branch.
                if (gi == null || gi == Hue8ValueProperty.GlobalIndex) {
                    ((MsuOverviewSDMatrixPanelControl)m_panel).BasisValueHue8 = (string)Hue8.Content;
                }

                // Saturation8 branch.
                if (gi == null || gi == Saturation8ValueProperty.GlobalIndex) {
                    ((MsuOverviewSDMatrixPanelControl)m_panel).BasisValueSaturation8 = (string)Saturation8.Content;
                }

                // Hue9 branch.
                if (gi == null || gi == Hue9ValueProperty.GlobalIndex) {
                    ((MsuOverviewSDMatrixPanelControl)m_panel).BasisValueHue9 = (string)Hue9.Content;
                }

                // Saturation9 branch.
                if (gi == null || gi == Saturation9ValueProperty.GlobalIndex) {
                    ((MsuOverviewSDMatrixPanelControl)m_panel).BasisValueSaturation9 = (string)Saturation9.Content;
                }

                // Hue10 branch.
                if (gi == null || gi == Hue10ValueProperty.GlobalIndex) {
                    ((MsuOverviewSDMatrixPanelControl)m_panel).BasisValueHue10 = (string)Hue10.Content;
                }

                // Saturation10 branch.
                if (gi == null || gi == Saturation10ValueProperty.GlobalIndex) {
                    ((MsuOverviewSDMatrixPanelControl)m_panel).BasisValueSaturation10 = (string)Saturation10.Content;
                }

                // Hue11 branch.
                if (gi == null || gi == Hue11ValueProperty.GlobalIndex) {
                    ((MsuOverviewSDMatrixPanelControl)m_panel).BasisValueHue11 = (string)Hue11.Content;
                }

                // Saturation11 branch.
                if (gi == null || gi == Saturation11ValueProperty.GlobalIndex) {
                    ((MsuOverviewSDMatrixPanelControl)m_panel).BasisValueSaturation11 = (string)Saturation11.Content;
                }

                // Hue12 branch.
                if (gi == null || gi == Hue12ValueProperty.GlobalIndex) {
                    ((MsuOverviewSDMatrixPanelControl)m_panel).BasisValueHue12 = (string)Hue12.Content;
                }

                // Saturation12 branch.
                if (gi == null || gi == Saturation12ValueProperty.GlobalIndex) {
                    ((MsuOverviewSDMatrixPanelControl)m_panel).BasisValueSaturation12 = (string)Saturation12.Content;
                }

                // Hue13 branch.
                if (gi == null || gi == Hue13ValueProperty.GlobalIndex) {
                    ((MsuOverviewSDMatrixPanelControl)m_panel).BasisValueHue13 = (string)Hue13.Content;
                }

                // Saturation13 branch.
                if (gi == null || gi == Saturation13ValueProperty.GlobalIndex) {
                    ((MsuOverviewSDMatrixPanelControl)m_panel).BasisValueSaturation13 = (string)Saturation13.Content;
                }

                // Hue14 branch.
                if (gi == null || gi == Hue14ValueProperty.GlobalIndex) {
                    ((MsuOverviewSDMatrixPanelControl)m_panel).BasisValueHue14 = (string)Hue14.Content;
                }

                // Saturation14 branch.
                if (gi == null || gi == Saturation14ValueProperty.GlobalIndex) {
                    ((MsuOverviewSDMatrixPanelControl)m_panel).BasisValueSaturation14 = (string)Saturation14.Content;
                }

                // Hue15 branch.
                if (gi == null || gi == Hue15ValueProperty.GlobalIndex) {
                    ((MsuOverviewSDMatrixPanelControl)m_panel).BasisValueHue15 = (string)Hue15.Content;
                }

                // Saturation15 branch.
                if (gi == null || gi == Saturation15ValueProperty.GlobalIndex) {
                    ((MsuOverviewSDMatrixPanelControl)m_panel).BasisValueSaturation15 = (string)Saturation15.Content;
                }

                // Hue16 branch.
                if (gi == null || gi == Hue16ValueProperty.GlobalIndex) {
                    ((MsuOverviewSDMatrixPanelControl)m_panel).BasisValueHue16 = (string)Hue16.Content;
                }

                // Saturation16 branch, the last of 42. A GlobalIndex that matches no value
                // property writes nothing.
                if (gi == null || gi == Saturation16ValueProperty.GlobalIndex) {
                    ((MsuOverviewSDMatrixPanelControl)m_panel).BasisValueSaturation16 = (string)Saturation16.Content;
                }
            }
        }

        /// <summary>
        /// Preview left mouse button up handler
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Mouse button event argument</param>
        private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e) {
            // A left-button release anywhere over the control, including over any label, counts as
            // a click, because the preview event tunnels down from this control first.
            FireClicked();
            // Marking the preview event handled also marks the bubbling MouseLeftButtonUp that
            // follows it, so child elements' normal handlers for that event do not run.
            e.Handled = true;
        }
    }
}
