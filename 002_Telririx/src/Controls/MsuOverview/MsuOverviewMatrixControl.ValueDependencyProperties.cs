/*
 * Registers the dependency properties through which bound values reach MsuOverviewMatrixControl:
 * an int BasisCameraNo that defaults to -1 and is handled by OnBasisCameraNoChanged, and a set of
 * string properties for matrix, multi-matrix hue/saturation and adaptive values. Every string
 * property here uses the same metadata: an empty-string default and a change callback that hands
 * the changed property's GlobalIndex to SetBasisValue. SetBasisValue is therefore the single entry
 * point for all of them, and it tells them apart only by that index. The callback does not pass
 * args.NewValue, so SetBasisValue has to read the current value itself.
 */
using System.Windows;
using System.Windows.Controls;
using Telririx.Common.OverviewIF;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// MsuOverviewMatrixControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuOverviewMatrixControl : UserControl, IOverviewCtrl
    {
        #region プロパティ

        #region 参照先カメラ番号(BasisCameraNo)プロパティ

        /// <summary>
        /// 値の参照先カメラ番号依存関係プロパティ
        /// </summary>
        public static readonly DependencyProperty BasisCameraNoProperty =
            DependencyProperty.Register("BasisCameraNo", typeof(int), typeof(MsuOverviewMatrixControl), new PropertyMetadata(-1, OnBasisCameraNoChanged));

        #endregion
        #region MATRIXプロパティ

        /// <summary>
        /// The lambda casts obj to MsuOverviewMatrixControl without a check. This works because the
        /// property is registered with this class as its owner. args.Property is the property that
        /// changed, here MatrixValueProperty, so its GlobalIndex identifies it to SetBasisValue.
        /// </summary>
        public static readonly DependencyProperty MatrixValueProperty
            = DependencyProperty.Register("MatrixValue", typeof(string), typeof(MsuOverviewMatrixControl), new PropertyMetadata(string.Empty, (obj, args) =>
                        ((MsuOverviewMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex)));

        /// <summary>
        /// WPF runs the change callback only when the effective value really changes. Setting
        /// PresetMatrixValue to the same string twice therefore calls SetBasisValue only once, and
        /// setting it to "" on a fresh control does not call it at all, because "" is the default.
        /// </summary>
        public static readonly DependencyProperty PresetMatrixValueProperty
            = DependencyProperty.Register("PresetMatrixValue", typeof(string), typeof(MsuOverviewMatrixControl), new PropertyMetadata(string.Empty, (obj, args) =>
                        ((MsuOverviewMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex)));

        /// <summary>
        /// No validate or coerce callback is registered. Any string, including null, is accepted,
        /// and a change to null still reaches SetBasisValue.
        /// </summary>
        public static readonly DependencyProperty PresetMatrixTypeValueProperty
            = DependencyProperty.Register("PresetMatrixTypeValue", typeof(string), typeof(MsuOverviewMatrixControl), new PropertyMetadata(string.Empty, (obj, args) =>
                        ((MsuOverviewMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex)));

        /// <summary>
        /// The name passed to Register ("UserMatrixValue") is the name XAML and bindings use.
        /// Registering the same name twice on this owner makes WPF throw ArgumentException when the
        /// type is initialized.
        /// </summary>
        public static readonly DependencyProperty UserMatrixValueProperty
            = DependencyProperty.Register("UserMatrixValue", typeof(string), typeof(MsuOverviewMatrixControl), new PropertyMetadata(string.Empty, (obj, args) =>
                        ((MsuOverviewMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex)));

        /// <summary>ユーザー調整用マトリックス制御</summary>
        public static readonly DependencyProperty RGValueProperty
            = DependencyProperty.Register("RGValue", typeof(string), typeof(MsuOverviewMatrixControl), new PropertyMetadata(string.Empty, (obj, args) =>
                        ((MsuOverviewMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex)));

        /// <summary>ユーザー調整用マトリックス制御</summary>
        public static readonly DependencyProperty GBValueProperty
            = DependencyProperty.Register("GBValue", typeof(string), typeof(MsuOverviewMatrixControl), new PropertyMetadata(string.Empty, (obj, args) =>
                        ((MsuOverviewMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex)));

        /// <summary>ユーザー調整用マトリックス制御</summary>
        public static readonly DependencyProperty BRValueProperty
            = DependencyProperty.Register("BRValue", typeof(string), typeof(MsuOverviewMatrixControl), new PropertyMetadata(string.Empty, (obj, args) =>
                        ((MsuOverviewMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex)));

        /// <summary>ユーザー調整用マトリックス制御</summary>
        public static readonly DependencyProperty RBValueProperty
            = DependencyProperty.Register("RBValue", typeof(string), typeof(MsuOverviewMatrixControl), new PropertyMetadata(string.Empty, (obj, args) =>
                        ((MsuOverviewMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex)));

        /// <summary>ユーザー調整用マトリックス制御</summary>
        public static readonly DependencyProperty GRValueProperty
            = DependencyProperty.Register("GRValue", typeof(string), typeof(MsuOverviewMatrixControl), new PropertyMetadata(string.Empty, (obj, args) =>
                        ((MsuOverviewMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex)));

        /// <summary>ユーザー調整用マトリックス制御</summary>
        public static readonly DependencyProperty BGValueProperty
            = DependencyProperty.Register("BGValue", typeof(string), typeof(MsuOverviewMatrixControl), new PropertyMetadata(string.Empty, (obj, args) =>
                        ((MsuOverviewMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex)));

        /// <summary>オートマトリクス オートマトリクス用マルチマトリクス制御</summary>
        public static readonly DependencyProperty MultiMatrixValueProperty
            = DependencyProperty.Register("MultiMatrixValue", typeof(string), typeof(MsuOverviewMatrixControl), new PropertyMetadata(string.Empty, (obj, args) =>
                        ((MsuOverviewMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex)));

        /// <summary>ユーザー調整用マルチマトリックス制御</summary>
        public static readonly DependencyProperty Hue1ValueProperty
            = DependencyProperty.Register("Hue1Value", typeof(string), typeof(MsuOverviewMatrixControl), new PropertyMetadata(string.Empty, (obj, args) =>
                        ((MsuOverviewMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex)));

        /// <summary>ユーザー調整用マルチマトリックス制御</summary>
        public static readonly DependencyProperty Saturation1ValueProperty
            = DependencyProperty.Register("Saturation1Value", typeof(string), typeof(MsuOverviewMatrixControl), new PropertyMetadata(string.Empty, (obj, args) =>
                        ((MsuOverviewMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex)));

        /// <summary>
        /// GlobalIndex is a process-wide number that WPF gives out in registration order. Compare
        /// it against Hue2ValueProperty.GlobalIndex and never against a fixed number, because
        /// adding or reordering registrations shifts the values.
        /// </summary>
        public static readonly DependencyProperty Hue2ValueProperty
            = DependencyProperty.Register("Hue2Value", typeof(string), typeof(MsuOverviewMatrixControl), new PropertyMetadata(string.Empty, (obj, args) =>
                        ((MsuOverviewMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex)));

        /// <summary>
        /// Static field initializers run in textual order within one file, but their order across
        /// partial-class files is not fixed. This is another reason GlobalIndex values for
        /// Saturation2Value must not be treated as constants.
        /// </summary>
        public static readonly DependencyProperty Saturation2ValueProperty
            = DependencyProperty.Register("Saturation2Value", typeof(string), typeof(MsuOverviewMatrixControl), new PropertyMetadata(string.Empty, (obj, args) =>
                        ((MsuOverviewMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex)));

        /// <summary>
        /// The DependencyProperty object is static and shared, but each control instance stores its
        /// own Hue3Value. The callback's obj is the instance whose value changed, so SetBasisValue
        /// runs on that instance only.
        /// </summary>
        public static readonly DependencyProperty Hue3ValueProperty
            = DependencyProperty.Register("Hue3Value", typeof(string), typeof(MsuOverviewMatrixControl), new PropertyMetadata(string.Empty, (obj, args) =>
                        ((MsuOverviewMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex)));

        /// <summary>
        /// Saturation3Value follows the same pattern as its Hue3Value partner: a string default of
        /// empty, with changes forwarded by index.
        /// </summary>
        public static readonly DependencyProperty Saturation3ValueProperty
            = DependencyProperty.Register("Saturation3Value", typeof(string), typeof(MsuOverviewMatrixControl), new PropertyMetadata(string.Empty, (obj, args) =>
                        ((MsuOverviewMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex)));

        /// <summary>
        /// Setting Hue4Value from a thread other than the control's dispatcher thread throws
        /// InvalidOperationException before the callback runs, because DependencyObject enforces
        /// thread affinity.
        /// </summary>
        public static readonly DependencyProperty Hue4ValueProperty
            = DependencyProperty.Register("Hue4Value", typeof(string), typeof(MsuOverviewMatrixControl), new PropertyMetadata(string.Empty, (obj, args) =>
                        ((MsuOverviewMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex)));

        /// <summary>
        /// Calling ClearValue on Saturation4Value reverts it to the empty-string default. This
        /// fires the callback only if the value before clearing was not already empty.
        /// </summary>
        public static readonly DependencyProperty Saturation4ValueProperty
            = DependencyProperty.Register("Saturation4Value", typeof(string), typeof(MsuOverviewMatrixControl), new PropertyMetadata(string.Empty, (obj, args) =>
                        ((MsuOverviewMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex)));

        /// <summary>
        /// Hue5Value is stored as a string, not a number, so any parsing or range handling happens
        /// after SetBasisValue reads it.
        /// </summary>
        public static readonly DependencyProperty Hue5ValueProperty
            = DependencyProperty.Register("Hue5Value", typeof(string), typeof(MsuOverviewMatrixControl), new PropertyMetadata(string.Empty, (obj, args) =>
                        ((MsuOverviewMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex)));

        /// <summary>
        /// Saturation5Value changes arrive through the same lambda shape as every other string
        /// property here. Only args.Property differs between them.
        /// </summary>
        public static readonly DependencyProperty Saturation5ValueProperty
            = DependencyProperty.Register("Saturation5Value", typeof(string), typeof(MsuOverviewMatrixControl), new PropertyMetadata(string.Empty, (obj, args) =>
                        ((MsuOverviewMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex)));

        /// <summary>
        /// A binding update to Hue6Value goes through the same change check as a direct set. An
        /// unchanged source value does not reach SetBasisValue.
        /// </summary>
        public static readonly DependencyProperty Hue6ValueProperty
            = DependencyProperty.Register("Hue6Value", typeof(string), typeof(MsuOverviewMatrixControl), new PropertyMetadata(string.Empty, (obj, args) =>
                        ((MsuOverviewMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex)));

        /// <summary>
        /// Saturation6Value has no coercion. A local value set here stays as written until it is
        /// changed again or cleared.
        /// </summary>
        public static readonly DependencyProperty Saturation6ValueProperty
            = DependencyProperty.Register("Saturation6Value", typeof(string), typeof(MsuOverviewMatrixControl), new PropertyMetadata(string.Empty, (obj, args) =>
                        ((MsuOverviewMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex)));

        /// <summary>
        /// The Hue7Value registration runs when the class's static fields are initialized, before
        /// any instance exists. Its GlobalIndex is fixed from then on for the process.
        /// </summary>
        public static readonly DependencyProperty Hue7ValueProperty
            = DependencyProperty.Register("Hue7Value", typeof(string), typeof(MsuOverviewMatrixControl), new PropertyMetadata(string.Empty, (obj, args) =>
                        ((MsuOverviewMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex)));

        /// <summary>
        /// Saturation7Value uses an empty string as its default, so a control that never receives a
        /// value still reads "" and not null.
        /// </summary>
        public static readonly DependencyProperty Saturation7ValueProperty
            = DependencyProperty.Register("Saturation7Value", typeof(string), typeof(MsuOverviewMatrixControl), new PropertyMetadata(string.Empty, (obj, args) =>
                        ((MsuOverviewMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex)));

        /// <summary>
        /// Hue8Value, like every hue entry from 1 to 16, is paired with a SaturationN property of
        /// the same number. Both members of a pair use identical metadata.
        /// </summary>
        public static readonly DependencyProperty Hue8ValueProperty
            = DependencyProperty.Register("Hue8Value", typeof(string), typeof(MsuOverviewMatrixControl), new PropertyMetadata(string.Empty, (obj, args) =>
                        ((MsuOverviewMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex)));

        /// <summary>
        /// For a change to Saturation8Value, the callback receives args.Property equal to
        /// Saturation8ValueProperty. SetBasisValue gets Saturation8ValueProperty.GlobalIndex.
        /// </summary>
        public static readonly DependencyProperty Saturation8ValueProperty
            = DependencyProperty.Register("Saturation8Value", typeof(string), typeof(MsuOverviewMatrixControl), new PropertyMetadata(string.Empty, (obj, args) =>
                        ((MsuOverviewMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex)));

        /// <summary>
        /// Hue9Value shares the same callback shape. If a new hue slot is added, its registration
        /// must also call SetBasisValue, or its changes will never be handled.
        /// </summary>
        public static readonly DependencyProperty Hue9ValueProperty
            = DependencyProperty.Register("Hue9Value", typeof(string), typeof(MsuOverviewMatrixControl), new PropertyMetadata(string.Empty, (obj, args) =>
                        ((MsuOverviewMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex)));

        /// <summary>
        /// Saturation9Value is copied from the neighbouring registrations. When copying one, change
        /// both the field name and the Register name string together, or a binding will target the
        /// wrong property.
        /// </summary>
        public static readonly DependencyProperty Saturation9ValueProperty
            = DependencyProperty.Register("Saturation9Value", typeof(string), typeof(MsuOverviewMatrixControl), new PropertyMetadata(string.Empty, (obj, args) =>
                        ((MsuOverviewMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex)));

        /// <summary>
        /// Hue10Value is forwarded by index only. A handler that needs the old value cannot get it,
        /// because args.OldValue is discarded by the lambda.
        /// </summary>
        public static readonly DependencyProperty Hue10ValueProperty
            = DependencyProperty.Register("Hue10Value", typeof(string), typeof(MsuOverviewMatrixControl), new PropertyMetadata(string.Empty, (obj, args) =>
                        ((MsuOverviewMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex)));

        /// <summary>
        /// Saturation10Value accepts null as well as strings. Code reading it after SetBasisValue
        /// is called should allow for null.
        /// </summary>
        public static readonly DependencyProperty Saturation10ValueProperty
            = DependencyProperty.Register("Saturation10Value", typeof(string), typeof(MsuOverviewMatrixControl), new PropertyMetadata(string.Empty, (obj, args) =>
                        ((MsuOverviewMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex)));

        /// <summary>
        /// Hue11Value changes run synchronously inside the setter. Any exception thrown by
        /// SetBasisValue surfaces to whoever set the property or updated the binding.
        /// </summary>
        public static readonly DependencyProperty Hue11ValueProperty
            = DependencyProperty.Register("Hue11Value", typeof(string), typeof(MsuOverviewMatrixControl), new PropertyMetadata(string.Empty, (obj, args) =>
                        ((MsuOverviewMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex)));

        /// <summary>
        /// The callback for Saturation11Value fires only on an actual change. Two sources writing
        /// the same string in turn cause a single call.
        /// </summary>
        public static readonly DependencyProperty Saturation11ValueProperty
            = DependencyProperty.Register("Saturation11Value", typeof(string), typeof(MsuOverviewMatrixControl), new PropertyMetadata(string.Empty, (obj, args) =>
                        ((MsuOverviewMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex)));

        /// <summary>
        /// Hue12Value follows the common pattern: string type, empty default, and the change index
        /// handed to SetBasisValue.
        /// </summary>
        public static readonly DependencyProperty Hue12ValueProperty
            = DependencyProperty.Register("Hue12Value", typeof(string), typeof(MsuOverviewMatrixControl), new PropertyMetadata(string.Empty, (obj, args) =>
                        ((MsuOverviewMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex)));

        /// <summary>
        /// Saturation12Value is registered on this class only. The unchecked cast in its callback
        /// depends on that owner type.
        /// </summary>
        public static readonly DependencyProperty Saturation12ValueProperty
            = DependencyProperty.Register("Saturation12Value", typeof(string), typeof(MsuOverviewMatrixControl), new PropertyMetadata(string.Empty, (obj, args) =>
                        ((MsuOverviewMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex)));

        /// <summary>
        /// Hue13Value has no per-property handler. All per-property behaviour must be selected
        /// inside SetBasisValue from the GlobalIndex it receives.
        /// </summary>
        public static readonly DependencyProperty Hue13ValueProperty
            = DependencyProperty.Register("Hue13Value", typeof(string), typeof(MsuOverviewMatrixControl), new PropertyMetadata(string.Empty, (obj, args) =>
                        ((MsuOverviewMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex)));

        /// <summary>
        /// Saturation13Value has the same metadata as Hue13Value. The two are told apart only by
        /// their DependencyProperty instances.
        /// </summary>
        public static readonly DependencyProperty Saturation13ValueProperty
            = DependencyProperty.Register("Saturation13Value", typeof(string), typeof(MsuOverviewMatrixControl), new PropertyMetadata(string.Empty, (obj, args) =>
                        ((MsuOverviewMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex)));

        /// <summary>
        /// Hue14Value gets its index assigned once at registration. Reading
        /// Hue14ValueProperty.GlobalIndex always returns the same number for the life of the
        /// process.
        /// </summary>
        public static readonly DependencyProperty Hue14ValueProperty
            = DependencyProperty.Register("Hue14Value", typeof(string), typeof(MsuOverviewMatrixControl), new PropertyMetadata(string.Empty, (obj, args) =>
                        ((MsuOverviewMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex)));

        /// <summary>
        /// Saturation14Value changes from XAML, bindings, styles or code all pass through the one
        /// callback to SetBasisValue.
        /// </summary>
        public static readonly DependencyProperty Saturation14ValueProperty
            = DependencyProperty.Register("Saturation14Value", typeof(string), typeof(MsuOverviewMatrixControl), new PropertyMetadata(string.Empty, (obj, args) =>
                        ((MsuOverviewMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex)));

        /// <summary>
        /// Hue15Value, like the other hue properties, starts as "". A control with no source bound
        /// leaves it there and never calls SetBasisValue for it.
        /// </summary>
        public static readonly DependencyProperty Hue15ValueProperty
            = DependencyProperty.Register("Hue15Value", typeof(string), typeof(MsuOverviewMatrixControl), new PropertyMetadata(string.Empty, (obj, args) =>
                        ((MsuOverviewMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex)));

        /// <summary>
        /// Saturation15Value is a plain string property without validation. Malformed text is
        /// stored as given and passed on by index.
        /// </summary>
        public static readonly DependencyProperty Saturation15ValueProperty
            = DependencyProperty.Register("Saturation15Value", typeof(string), typeof(MsuOverviewMatrixControl), new PropertyMetadata(string.Empty, (obj, args) =>
                        ((MsuOverviewMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex)));

        /// <summary>
        /// Hue16Value is the last hue slot. Hue1Value through Hue16Value, with their saturation
        /// partners, give sixteen registered pairs.
        /// </summary>
        public static readonly DependencyProperty Hue16ValueProperty
            = DependencyProperty.Register("Hue16Value", typeof(string), typeof(MsuOverviewMatrixControl), new PropertyMetadata(string.Empty, (obj, args) =>
                        ((MsuOverviewMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex)));

        /// <summary>
        /// Saturation16Value closes the pairs. AdaptiveMatrixValue follows with the same metadata,
        /// so its changes also reach SetBasisValue by GlobalIndex.
        /// </summary>
        public static readonly DependencyProperty Saturation16ValueProperty
            = DependencyProperty.Register("Saturation16Value", typeof(string), typeof(MsuOverviewMatrixControl), new PropertyMetadata(string.Empty, (obj, args) =>
                        ((MsuOverviewMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex)));

        /// <summary>アダプティブ制御</summary>
        public static readonly DependencyProperty AdaptiveMatrixValueProperty
            = DependencyProperty.Register("AdaptiveMatrixValue", typeof(string), typeof(MsuOverviewMatrixControl), new PropertyMetadata(string.Empty, (obj, args) =>
                ((MsuOverviewMatrixControl)obj).SetBasisValue(args.Property.GlobalIndex)));

        #endregion

        #endregion
    }
}
