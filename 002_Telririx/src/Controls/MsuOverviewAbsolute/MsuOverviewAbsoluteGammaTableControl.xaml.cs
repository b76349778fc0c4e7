/*
 * Shows one camera's five gamma-table values (type, standard, hyper, special, user) in five
 * labels, each bound one way to the camera's entry in m_cna.CnaValueArray through a converter.
 * CameraNo must be set before Initialize, which binds BasisCameraNo to the panel, colours each
 * label from its content compared with the panel's matching basis value, and mirrors each label's
 * Content into a string dependency property. When this control's camera is the basis camera, a
 * change in any mirrored property writes that label's text back into the panel's BasisValue
 * properties, which the foreground bindings read. Uninitialize resets the state and clears every
 * binding, and a left-click is forwarded to the callback set by SetClickCallback.
 */
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using Telririx.Common.OverviewIF; //< use with ClickDelegate, OverviewId, IOverviewCtrl
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace Telririx.Controls.MsuOverviewAbsolute {

    /// <summary>
    /// Interaction logic for MsuOverviewAbsoluteGammaTableControl.xaml
    /// </summary>
    public partial class MsuOverviewAbsoluteGammaTableControl : UserControl, IOverviewCtrl {

        /// <summary>
        /// Source of the per-camera value objects; null until Initialize and after Uninitialize,
        /// and SetBindingToData binds nothing while it is null.
        /// </summary>
        private Cnalib m_cna;
        /// <summary>
        /// Owning panel, used as the binding source for BasisCameraNo and the BasisValue properties
        /// and cast to MsuOverviewAbsoluteGammaTablePanelControl in SetBasisValue, so a panel of
        /// another type would throw there; while null, SetBasisValue does nothing.
        /// </summary>
        private IOverviewPanel m_panel;

        /// <summary>
        /// -1 means no camera; any value of 0 or more is used directly as an index into
        /// CnaValueArray.
        /// </summary>
        private int m_cameraNo = -1;
        /// <summary>
        /// Cached copy of BasisCameraNoProperty, kept by OnBasisCameraNoChanged; its -1 start
        /// matches the property's metadata default.
        /// </summary>
        private int m_basisCameraNo = -1;
        /// <summary>
        /// Holds a single callback: SetClickCallback assigns it, replacing any earlier one rather
        /// than adding to it.
        /// </summary>
        private event ClickDelegate m_clicked;

        #region DependencyProperty

        /// <summary>
        /// 差分対象のカメラナンバーを取得、設定します。
        /// </summary>
        public static readonly DependencyProperty BasisCameraNoProperty =
            DependencyProperty.Register(
                "BasisCameraNo",
                typeof(int),
                typeof(MsuOverviewAbsoluteGammaTableControl),
                new PropertyMetadata(-1, new PropertyChangedCallback(OnBasisCameraNoChanged))
            );

        /// <summary>
        /// OnBasisCameraNoChanged
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="args"></param>
        private static void OnBasisCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args) {
            // The callback is registered only for this type, so the cast always holds.
            MsuOverviewAbsoluteGammaTableControl ctrl = (MsuOverviewAbsoluteGammaTableControl)obj;
            int basisCameraNo = (int)obj.GetValue(BasisCameraNoProperty);
            // Skips the push when the bound value equals the cached one, e.g. when the binding
            // reverts to -1 after Uninitialize has already reset the field.
            if (ctrl.m_basisCameraNo != basisCameraNo) {
                ctrl.m_basisCameraNo = basisCameraNo;
                // No index is passed, so all five label values are copied, as this control may
                // have just become the basis camera.
                ctrl.SetBasisValue();
            }
        }


        /// <summary>
        /// GammaTypeValueプロパティ
        /// </summary>
        public static readonly DependencyProperty GammaTypeValueProperty =
            DependencyProperty.Register(
                "GammaTypeValue",
                typeof(string),
                typeof(MsuOverviewAbsoluteGammaTableControl),
                new PropertyMetadata(string.Empty, new PropertyChangedCallback((obj, args) => {
                    ((MsuOverviewAbsoluteGammaTableControl)obj).SetBasisValue(args.Property.GlobalIndex);
                }))
            );

        /// <summary>
        /// StandardValueプロパティ
        /// </summary>
        public static readonly DependencyProperty StandardValueProperty =
            DependencyProperty.Register(
                "StandardValue",
                typeof(string),
                typeof(MsuOverviewAbsoluteGammaTableControl),
                new PropertyMetadata(string.Empty, new PropertyChangedCallback((obj, args) => {
                    ((MsuOverviewAbsoluteGammaTableControl)obj).SetBasisValue(args.Property.GlobalIndex);
                }))
            );

        /// <summary>
        /// HyperValueプロパティ
        /// </summary>
        public static readonly DependencyProperty HyperValueProperty =
            DependencyProperty.Register(
                "HyperValue",
                typeof(string),
                typeof(MsuOverviewAbsoluteGammaTableControl),
                new PropertyMetadata(string.Empty, new PropertyChangedCallback((obj, args) => {
                    ((MsuOverviewAbsoluteGammaTableControl)obj).SetBasisValue(args.Property.GlobalIndex);
                }))
            );

        /// <summary>
        /// SpecialValueプロパティ
        /// </summary>
        public static readonly DependencyProperty SpecialValueProperty =
            DependencyProperty.Register(
                "SpecialValue",
                typeof(string),
                typeof(MsuOverviewAbsoluteGammaTableControl),
                new PropertyMetadata(string.Empty, new PropertyChangedCallback((obj, args) => {
                    ((MsuOverviewAbsoluteGammaTableControl)obj).SetBasisValue(args.Property.GlobalIndex);
                }))
            );

        /// <summary>
        /// UserValueプロパティ
        /// </summary>
        public static readonly DependencyProperty UserValueProperty =
            DependencyProperty.Register(
                "UserValue",
                typeof(string),
                typeof(MsuOverviewAbsoluteGammaTableControl),
                new PropertyMetadata(string.Empty, new PropertyChangedCallback((obj, args) => {
                    ((MsuOverviewAbsoluteGammaTableControl)obj).SetBasisValue(args.Property.GlobalIndex);
                }))
            );

        #endregion

        /// <summary>
        /// InitializeComponent creates the GammaType, Standard, Hyper, Special and User labels from
        /// XAML; no data is bound until Initialize.
        /// </summary>
        public MsuOverviewAbsoluteGammaTableControl() {
            InitializeComponent();
        }

        /// <summary>
        /// Constant identifier the overview uses for this panel kind.
        /// </summary>
        public OverviewId PanelId {
            get {
                return OverviewId.PI_OVERVIEW_GAMMA_TABLE;
            }
        }

        /// <summary>
        /// The setter only stores the number; the data bindings and converter parameters take the
        /// value at Initialize, so changing it afterwards does not rebind.
        /// </summary>
        public int CameraNo {
            get {
                return m_cameraNo;
            }
            set {
                m_cameraNo = value;
            }
        }

        /// <summary>
        /// Read-only wrapper that returns the cached field, not GetValue; the value only changes
        /// through the binding to the panel.
        /// </summary>
        public int BasisCameraNo {
            get {
                return m_basisCameraNo;
            }
        }

        /// <summary>
        /// Guards Initialize and Uninitialize so that repeated calls of either do nothing.
        /// </summary>
        public bool IsInitializedControl {
            get;
            internal set;
        }

        public bool Visible {
            //< プロパティ 表の制御 10/06
            get {
                // Hidden reads as false as well as Collapsed.
                return Visibility == Visibility.Visible;
            }
            set {
                if (value) {
                    Visibility = Visibility.Visible;
                } else {
                    Visibility = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Does nothing when already initialized; m_cna and m_panel are stored first because the
        /// bindings and SetBasisValue read them.
        /// </summary>
        public void Initialize(Cnalib cna, IOverviewPanel panel) {
            if (!IsInitializedControl) {
                m_cna = cna;
                m_panel = panel;

                // As soon as the panel's BasisCameraNo differs from -1 this binding triggers
                // OnBasisCameraNoChanged.
                Binding basisInfo = new Binding("BasisCameraNo");
                basisInfo.Source = m_panel;
                basisInfo.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, BasisCameraNoProperty, basisInfo);

                // The converter receives the label's own text, the panel's basis text and the
                // basis camera number, and chooses the label's foreground from them.
                MultiBinding fg01 = new MultiBinding();
                fg01.Bindings.Add(new Binding() { Source = GammaType, Path = new PropertyPath(Label.ContentProperty), Mode = BindingMode.OneWay });
                fg01.Bindings.Add(new Binding() { Source = m_panel, Path = new PropertyPath("BasisValueGammaType"), Mode = BindingMode.OneWay });
                fg01.Bindings.Add(new Binding() { Source = m_panel, Path = new PropertyPath("BasisCameraNo"), Mode = BindingMode.OneWay });
                // The current CameraNo is stored as a fixed parameter, which is why CameraNo has
                // to be set before Initialize.
                fg01.ConverterParameter = this.CameraNo;
                fg01.Converter = new OverviewAbsoluteContentForegroundConverter();
                fg01.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.GammaType, Label.ForegroundProperty, fg01);

                // Mirrors the label text into GammaTypeValue, whose change callback passes that
                // property's GlobalIndex to SetBasisValue so only the gamma type is written back
                // to the panel.
                Binding bi01 = new Binding("Content");
                bi01.Source = this.GammaType;
                bi01.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, GammaTypeValueProperty, bi01);

                // Same foreground and mirror pair for the Standard label against the panel's
                // BasisValueStandard.
                MultiBinding fg02 = new MultiBinding();
                fg02.Bindings.Add(new Binding() { Source = Standard, Path = new PropertyPath(Label.ContentProperty), Mode = BindingMode.OneWay });
                fg02.Bindings.Add(new Binding() { Source = m_panel, Path = new PropertyPath("BasisValueStandard"), Mode = BindingMode.OneWay });
                fg02.Bindings.Add(new Binding() { Source = m_panel, Path = new PropertyPath("BasisCameraNo"), Mode = BindingMode.OneWay });
                fg02.ConverterParameter = this.CameraNo;
                fg02.Converter = new OverviewAbsoluteContentForegroundConverter();
                fg02.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.Standard, Label.ForegroundProperty, fg02);

                Binding bi02 = new Binding("Content");
                bi02.Source = this.Standard;
                bi02.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, StandardValueProperty, bi02);

                // Same pair for the Hyper label against BasisValueHyper.
                MultiBinding fg03 = new MultiBinding();
                fg03.Bindings.Add(new Binding() { Source = Hyper, Path = new PropertyPath(Label.ContentProperty), Mode = BindingMode.OneWay });
                fg03.Bindings.Add(new Binding() { Source = m_panel, Path = new PropertyPath("BasisValueHyper"), Mode = BindingMode.OneWay });
                fg03.Bindings.Add(new Binding() { Source = m_panel, Path = new PropertyPath("BasisCameraNo"), Mode = BindingMode.OneWay });
                fg03.ConverterParameter = this.CameraNo;
                fg03.Converter = new OverviewAbsoluteContentForegroundConverter();
                fg03.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.Hyper, Label.ForegroundProperty, fg03);

                Binding bi03 = new Binding("Content");
                bi03.Source = this.Hyper;
                bi03.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, HyperValueProperty, bi03);

                // Same pair for the Special label against BasisValueSpecial.
                MultiBinding fg04 = new MultiBinding();
                fg04.Bindings.Add(new Binding() { Source = Special, Path = new PropertyPath(Label.ContentProperty), Mode = BindingMode.OneWay });
                fg04.Bindings.Add(new Binding() { Source = m_panel, Path = new PropertyPath("BasisValueSpecial"), Mode = BindingMode.OneWay });
                fg04.Bindings.Add(new Binding() { Source = m_panel, Path = new PropertyPath("BasisCameraNo"), Mode = BindingMode.OneWay });
                fg04.ConverterParameter = this.CameraNo;
                fg04.Converter = new OverviewAbsoluteContentForegroundConverter();
                fg04.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.Special, Label.ForegroundProperty, fg04);

                Binding bi04 = new Binding("Content");
                bi04.Source = this.Special;
                bi04.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, SpecialValueProperty, bi04);

                // Same pair for the User label against BasisValueUser.
                MultiBinding fg05 = new MultiBinding();
                fg05.Bindings.Add(new Binding() { Source = User, Path = new PropertyPath(Label.ContentProperty), Mode = BindingMode.OneWay });
                fg05.Bindings.Add(new Binding() { Source = m_panel, Path = new PropertyPath("BasisValueUser"), Mode = BindingMode.OneWay });
                fg05.Bindings.Add(new Binding() { Source = m_panel, Path = new PropertyPath("BasisCameraNo"), Mode = BindingMode.OneWay });
                fg05.ConverterParameter = this.CameraNo;
                fg05.Converter = new OverviewAbsoluteContentForegroundConverter();
                fg05.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.User, Label.ForegroundProperty, fg05);

                Binding bi05 = new Binding("Content");
                bi05.Source = this.User;
                bi05.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, UserValueProperty, bi05);

                // Binds the labels to the camera's data; each loaded value then travels through
                // the mirror properties to SetBasisValue.
                SetBindingToData();
                IsInitializedControl = true;
            }
        }

        /// <summary>
        /// Fields are reset before any binding is cleared: clearing a mirror binding reverts it to
        /// an empty string and fires its callback, but with m_panel already null SetBasisValue
        /// writes nothing, and BasisCameraNo reverting to -1 matches the reset field, so no push
        /// occurs.
        /// </summary>
        public void Uninitialize() {
            if (IsInitializedControl) {
                m_clicked = null;
                m_cna = null;
                m_panel = null;

                m_cameraNo = -1;
                m_basisCameraNo = -1;

                // Each binding is cleared only if present, so this also works after a partial
                // setup.
                if (BindingOperations.IsDataBound(this, BasisCameraNoProperty)) {
                    BindingOperations.ClearBinding(this, BasisCameraNoProperty);
                }
                if (BindingOperations.IsDataBound(this.GammaType, Label.ForegroundProperty)) {
                    BindingOperations.ClearBinding(this.GammaType, Label.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, GammaTypeValueProperty)) {
                    BindingOperations.ClearBinding(this, GammaTypeValueProperty);
                }

                if (BindingOperations.IsDataBound(this.Standard, Label.ForegroundProperty)) {
                    BindingOperations.ClearBinding(this.Standard, Label.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, StandardValueProperty)) {
                    BindingOperations.ClearBinding(this, StandardValueProperty);
                }

                if (BindingOperations.IsDataBound(this.Hyper, Label.ForegroundProperty)) {
                    BindingOperations.ClearBinding(this.Hyper, Label.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, HyperValueProperty)) {
                    BindingOperations.ClearBinding(this, HyperValueProperty);
                }

                if (BindingOperations.IsDataBound(this.Special, Label.ForegroundProperty)) {
                    BindingOperations.ClearBinding(this.Special, Label.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, SpecialValueProperty)) {
                    BindingOperations.ClearBinding(this, SpecialValueProperty);
                }

                if (BindingOperations.IsDataBound(this.User, Label.ForegroundProperty)) {
                    BindingOperations.ClearBinding(this.User, Label.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, UserValueProperty)) {
                    BindingOperations.ClearBinding(this, UserValueProperty);
                }

                // With m_cameraNo at -1 and m_cna null, this only removes the five content
                // bindings.
                SetBindingToData();
                IsInitializedControl = false;
            }
        }

        /// <summary>
        /// Passing null turns off click forwarding.
        /// </summary>
        public void SetClickCallback(ClickDelegate clicked) {
            m_clicked = clicked;
        }

        /// <summary>
        /// Passes this control as the argument, so the receiver can tell which camera's table was
        /// clicked.
        /// </summary>
        private void FireClicked() {
            if (m_clicked != null) {
                m_clicked(this);
            }
        }


        /// <summary>
        /// Existing content bindings are removed first so the method can run more than once without
        /// stacking bindings.
        /// </summary>
        private void SetBindingToData() {
            if (BindingOperations.IsDataBound(GammaType, ContentProperty)) {
                BindingOperations.ClearBinding(GammaType, ContentProperty);
            }
            if (BindingOperations.IsDataBound(Standard, ContentProperty)) {
                BindingOperations.ClearBinding(Standard, ContentProperty);
            }
            if (BindingOperations.IsDataBound(Hyper, ContentProperty)) {
                BindingOperations.ClearBinding(Hyper, ContentProperty);
            }
            if (BindingOperations.IsDataBound(Special, ContentProperty)) {
                BindingOperations.ClearBinding(Special, ContentProperty);
            }
            if (BindingOperations.IsDataBound(User, ContentProperty)) {
                BindingOperations.ClearBinding(User, ContentProperty);
            }

            // Binds only with a camera number of 0 or more and a data source; m_cameraNo is not
            // checked against the length of CnaValueArray.
            if ((0 <= this.m_cameraNo) && (m_cna != null)) {
                // The gamma type goes through its own table-type converter, while the other four
                // values use the decimal-string converter.
                Binding bGammaType = new Binding("GammatableType");
                bGammaType.Source = m_cna.CnaValueArray[this.m_cameraNo];
                bGammaType.Mode = BindingMode.OneWay;
                bGammaType.Converter = new CnaByteValueToGammaTableTypeConverter(); //< プロパティ ガンマテーブルタイプの表示対応 10/14
                BindingOperations.SetBinding(GammaType, ContentProperty, bGammaType);

                Binding bStandard = new Binding("GammatableStandard");
                bStandard.Source = m_cna.CnaValueArray[this.m_cameraNo];
                bStandard.Mode = BindingMode.OneWay;
                bStandard.Converter = new CnaByteValueToDecStringConverter();
                BindingOperations.SetBinding(this.Standard, ContentProperty, bStandard);

                Binding bHyper = new Binding("GammatableHyper");
                bHyper.Source = m_cna.CnaValueArray[this.m_cameraNo];
                bHyper.Mode = BindingMode.OneWay;
                bHyper.Converter = new CnaByteValueToDecStringConverter();
                BindingOperations.SetBinding(this.Hyper, ContentProperty, bHyper);

                Binding bSpecial = new Binding("GammatableSpecial");
                bSpecial.Source = m_cna.CnaValueArray[this.m_cameraNo];
                bSpecial.Mode = BindingMode.OneWay;
                bSpecial.Converter = new CnaByteValueToDecStringConverter();
                BindingOperations.SetBinding(this.Special, ContentProperty, bSpecial);

                Binding bUser = new Binding("GammatableUser");
                bUser.Source = m_cna.CnaValueArray[this.m_cameraNo];
                bUser.Mode = BindingMode.OneWay;
                bUser.Converter = new CnaByteValueToDecStringConverter();
                BindingOperations.SetBinding(this.User, ContentProperty, bUser);
            }
        }


        /// <summary>
        /// Acts only when a panel is set and this control's camera is the basis camera. A null
        /// index copies all five label texts; otherwise only the value whose property GlobalIndex
        /// matches is written. Example: a new Hyper text passes HyperValueProperty.GlobalIndex,
        /// which matches only hyperIndex, so only BasisValueHyper changes.
        /// </summary>
        private void SetBasisValue(int? index = null) {
            if ((m_panel != null) && (this.m_basisCameraNo == this.m_cameraNo)) {
                // Each label's Content is cast to string, so null content writes null and content
                // of another type would throw.
                int gammaTypeIndex = MsuOverviewAbsoluteGammaTableControl.GammaTypeValueProperty.GlobalIndex;
                if ((index == null) || (index == gammaTypeIndex)) {
                    ((MsuOverviewAbsoluteGammaTablePanelControl)m_panel).BasisValueGammaType = (string)this.GammaType.Content;
                }

                int stdIndex = MsuOverviewAbsoluteGammaTableControl.StandardValueProperty.GlobalIndex;
                if ((index == null) || (index == stdIndex)) {
                    ((MsuOverviewAbsoluteGammaTablePanelControl)m_panel).BasisValueStandard = (string)this.Standard.Content;
                }

                int hyperIndex = MsuOverviewAbsoluteGammaTableControl.HyperValueProperty.GlobalIndex;
                if ((index == null) || (index == hyperIndex)) {
                    ((MsuOverviewAbsoluteGammaTablePanelControl)m_panel).BasisValueHyper = (string)this.Hyper.Content;
                }

                int specialIndex = MsuOverviewAbsoluteGammaTableControl.SpecialValueProperty.GlobalIndex;
                if ((index == null) || (index == specialIndex)) {
                    ((MsuOverviewAbsoluteGammaTablePanelControl)m_panel).BasisValueSpecial = (string)this.Special.Content;
                }

                int userIndex = MsuOverviewAbsoluteGammaTableControl.UserValueProperty.GlobalIndex;
                if ((index == null) || (index == userIndex)) {
                    ((MsuOverviewAbsoluteGammaTablePanelControl)m_panel).BasisValueUser = (string)this.User.Content;
                }
            }
        }


        /// <summary>
        /// Wired from XAML on the tunnelling left-button-up event; marking it handled stops the
        /// child labels and the bubbling MouseLeftButtonUp from receiving it, so the click is
        /// reported once.
        /// </summary>
        private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e) {
            FireClicked();
            e.Handled = true;
        }
    }
}
