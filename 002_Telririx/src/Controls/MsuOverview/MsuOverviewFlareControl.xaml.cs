/*
 * Displays one camera's flare settings (on/off, master, red, green, blue) in five labels whose
 * Content is bound live to that camera's entry in the Cnalib value array. Initialize binds each
 * label's Foreground through OverviewContentForegroundConverter to compare it with the panel's
 * basis value and basis camera number. It also mirrors each label's Content into a string
 * dependency property on this control. When this control's camera is the panel's basis camera, any
 * change to those mirrored values is written back into the panel's BasisValue properties, which
 * the foreground bindings read. CameraNo must be set before Initialize, and Uninitialize undoes
 * everything Initialize wired.
 */
namespace Telririx.Controls.MsuOverview
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;

    using Telririx.Common.CnaClassLibrary;
    using Telririx.Common.MsuConverter;
    using Telririx.Common.OverviewIF;

    public partial class MsuOverviewFlareControl : UserControl, IOverviewCtrl
    {
        #region Fields

        /// <summary>
        /// Bound one-way to the panel's BasisCameraNo in Initialize; the default of -1 matches the
        /// cached field, so the change callback only fires on a real camera number.
        /// </summary>
        public static readonly DependencyProperty BasisCameraNoProperty =
            DependencyProperty.Register(
                "BasisCameraNo",
                typeof(int),
                typeof(MsuOverviewFlareControl),
                new PropertyMetadata(
                    -1,
                    new PropertyChangedCallback(OnBasisCameraNoChanged)));

        /// <summary>
        /// Mirrors Flare.Content so that a change raises this callback, which passes the property's
        /// GlobalIndex to SetBasisValue so only the flare basis value is republished.
        /// </summary>
        public static readonly DependencyProperty FlareValueProperty =
            DependencyProperty.Register(
                "FlareValue",
                typeof(string),
                typeof(MsuOverviewFlareControl),
                new PropertyMetadata(
                    string.Empty,
                    (obj, args) =>
                        ((MsuOverviewFlareControl)obj).SetBasisValue(args.Property.GlobalIndex)));

        /// <summary>
        /// Same pattern as FlareValue, for the Master label and the panel's BasisValueMaster.
        /// </summary>
        public static readonly DependencyProperty MasterValueProperty =
            DependencyProperty.Register(
                "MasterValue",
                typeof(string),
                typeof(MsuOverviewFlareControl),
                new PropertyMetadata(
                    string.Empty,
                    (obj, args) =>
                        ((MsuOverviewFlareControl)obj).SetBasisValue(args.Property.GlobalIndex)));

        /// <summary>
        /// Same pattern as FlareValue, for the Red label and the panel's BasisValueRed.
        /// </summary>
        public static readonly DependencyProperty RedValueProperty =
            DependencyProperty.Register(
                "RedValue",
                typeof(string),
                typeof(MsuOverviewFlareControl),
                new PropertyMetadata(
                    string.Empty,
                    (obj, args) =>
                        ((MsuOverviewFlareControl)obj).SetBasisValue(args.Property.GlobalIndex)));

        /// <summary>
        /// Same pattern as FlareValue, for the Green label and the panel's BasisValueGreen.
        /// </summary>
        public static readonly DependencyProperty GreenValueProperty =
            DependencyProperty.Register(
                "GreenValue",
                typeof(string),
                typeof(MsuOverviewFlareControl),
                new PropertyMetadata(
                    string.Empty,
                    (obj, args) =>
                        ((MsuOverviewFlareControl)obj).SetBasisValue(args.Property.GlobalIndex)));

        /// <summary>
        /// Same pattern as FlareValue, for the Blue label and the panel's BasisValueBlue.
        /// </summary>
        public static readonly DependencyProperty BlueValueProperty =
            DependencyProperty.Register(
                "BlueValue",
                typeof(string),
                typeof(MsuOverviewFlareControl),
                new PropertyMetadata(
                    string.Empty,
                    (obj, args) =>
                        ((MsuOverviewFlareControl)obj).SetBasisValue(args.Property.GlobalIndex)));

        /// <summary>
        /// Holds the CnaValueArray that SetBindingToData indexes; while it is null, no content
        /// bindings are made.
        /// </summary>
        private Cnalib m_cna;

        /// <summary>
        /// Index into CnaValueArray for this cell; -1 means no camera, and SetBindingToData then
        /// leaves the labels unbound.
        /// </summary>
        private int m_cameraNo = -1;

        /// <summary>
        /// Cached copy of BasisCameraNoProperty; SetBasisValue compares it with m_cameraNo to
        /// decide whether this cell is the basis.
        /// </summary>
        private int m_basisCameraNo = -1;

        /// <summary>
        /// Must be a MsuOverviewFlarePanelControl at run time, because SetBasisValue casts it to
        /// that type to write the basis values.
        /// </summary>
        private IOverviewPanel m_panel;

        /// <summary>
        /// Holds a single callback; SetClickCallback replaces it rather than adding a handler.
        /// </summary>
        private event ClickDelegate m_clicked;

        #endregion

        #region Constructors

        public MsuOverviewFlareControl()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Fixed identifier reported to the overview infrastructure for this kind of cell.
        /// </summary>
        public OverviewId PanelId
        {
            get
            {
                return OverviewId.PI_OVERVIEW_FLARE;
            }
        }

        /// <summary>
        /// The setter only stores the number and does not rebind. Initialize captures it as the
        /// converter parameter and as the data index, so changing it afterwards leaves the old
        /// bindings in place.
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
        /// Returns the cached field that OnBasisCameraNoChanged keeps in step with the bound
        /// dependency property.
        /// </summary>
        public int BasisCameraNo
        {
            get
            {
                return this.m_basisCameraNo;
            }
        }

        /// <summary>
        /// Guards Initialize and Uninitialize so that repeated calls to either one do nothing.
        /// </summary>
        public bool IsInitializedControl { get; internal set; }

        /// <summary>
        /// A false value maps to Hidden rather than Collapsed, so the cell keeps its place in the
        /// layout.
        /// </summary>
        public bool Visible
        {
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
                    this.Visibility = Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// A second call made while already initialized is ignored, even if it passes a different
        /// cna or panel.
        /// </summary>
        public void Initialize(Cnalib cna, IOverviewPanel panel)
        {
            if (!this.IsInitializedControl)
            {
                this.m_cna = cna;
                this.m_panel = panel;

                // 基準カメラNo.
                var basisCameraNoBind = new Binding("BasisCameraNo");
                // Binding the basis camera first means m_basisCameraNo is known before any label
                // value arrives and triggers SetBasisValue.
                basisCameraNoBind.Source = this.m_panel;
                basisCameraNoBind.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, BasisCameraNoProperty, basisCameraNoBind);

                // Flare Foreground
                var flareForegroundMultiBind = new MultiBinding();
                // The converter receives three values in this order: this label's own Content, the
                // panel's basis value for the same item, and the panel's basis camera. The label's
                // Foreground is re-evaluated when any of the three changes.
                flareForegroundMultiBind.Bindings.Add(new Binding("Content") { Source = this.Flare, Mode = BindingMode.OneWay });
                flareForegroundMultiBind.Bindings.Add(new Binding("BasisValueFlare") { Source = this.m_panel, Mode = BindingMode.OneWay });
                flareForegroundMultiBind.Bindings.Add(new Binding("BasisCameraNo") { Source = this.m_panel, Mode = BindingMode.OneWay });
                // The camera number is copied into the binding now, so it must already be set; a
                // later CameraNo assignment does not reach the converter.
                flareForegroundMultiBind.ConverterParameter = this.CameraNo;
                flareForegroundMultiBind.Converter = new OverviewContentForegroundConverter();
                flareForegroundMultiBind.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.Flare, ForegroundProperty, flareForegroundMultiBind);

                // FlareコントロールのValue
                var flareValueBind = new Binding("Content");
                // Feeds FlareValueProperty from the label, so the property-changed callback runs
                // whenever the displayed flare text changes.
                flareValueBind.Source = this.Flare;
                flareValueBind.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, FlareValueProperty, flareValueBind);

                // Master Foreground
                var masterForegroundMultiBind = new MultiBinding();
                masterForegroundMultiBind.Bindings.Add(new Binding("Content") { Source = this.Master, Mode = BindingMode.OneWay });
                masterForegroundMultiBind.Bindings.Add(new Binding("BasisValueMaster") { Source = this.m_panel, Mode = BindingMode.OneWay });
                masterForegroundMultiBind.Bindings.Add(new Binding("BasisCameraNo") { Source = this.m_panel, Mode = BindingMode.OneWay });
                masterForegroundMultiBind.ConverterParameter = this.CameraNo;
                masterForegroundMultiBind.Converter = new OverviewContentForegroundConverter();
                masterForegroundMultiBind.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.Master, ForegroundProperty, masterForegroundMultiBind);

                var masterValueBind = new Binding("Content");
                masterValueBind.Source = this.Master;
                masterValueBind.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, MasterValueProperty, masterValueBind);

                // Red Foreground
                var redForegroundMultiBind = new MultiBinding();
                redForegroundMultiBind.Bindings.Add(new Binding("Content") { Source = this.Red, Mode = BindingMode.OneWay });
                redForegroundMultiBind.Bindings.Add(new Binding("BasisValueRed") { Source = this.m_panel, Mode = BindingMode.OneWay });
                redForegroundMultiBind.Bindings.Add(new Binding("BasisCameraNo") { Source = this.m_panel, Mode = BindingMode.OneWay });
                redForegroundMultiBind.ConverterParameter = this.CameraNo;
                redForegroundMultiBind.Converter = new OverviewContentForegroundConverter();
                redForegroundMultiBind.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.Red, ForegroundProperty, redForegroundMultiBind);

                var redValueBind = new Binding("Content");
                redValueBind.Source = this.Red;
                redValueBind.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, RedValueProperty, redValueBind);

                // Green Foreground
                var greenForegroundMultiBind = new MultiBinding();
                greenForegroundMultiBind.Bindings.Add(new Binding("Content") { Source = this.Green, Mode = BindingMode.OneWay });
                greenForegroundMultiBind.Bindings.Add(new Binding("BasisValueGreen") { Source = this.m_panel, Mode = BindingMode.OneWay });
                greenForegroundMultiBind.Bindings.Add(new Binding("BasisCameraNo") { Source = this.m_panel, Mode = BindingMode.OneWay });
                greenForegroundMultiBind.ConverterParameter = this.CameraNo;
                greenForegroundMultiBind.Converter = new OverviewContentForegroundConverter();
                greenForegroundMultiBind.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.Green, ForegroundProperty, greenForegroundMultiBind);

                var greenValueBind = new Binding("Content");
                greenValueBind.Source = this.Green;
                greenValueBind.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, GreenValueProperty, greenValueBind);

                // Blue Foreground
                var blueForegroundMultiBind = new MultiBinding();
                blueForegroundMultiBind.Bindings.Add(new Binding("Content") { Source = this.Blue, Mode = BindingMode.OneWay });
                blueForegroundMultiBind.Bindings.Add(new Binding("BasisValueBlue") { Source = this.m_panel, Mode = BindingMode.OneWay });
                blueForegroundMultiBind.Bindings.Add(new Binding("BasisCameraNo") { Source = this.m_panel, Mode = BindingMode.OneWay });
                blueForegroundMultiBind.ConverterParameter = this.CameraNo;
                blueForegroundMultiBind.Converter = new OverviewContentForegroundConverter();
                blueForegroundMultiBind.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.Blue, ForegroundProperty, blueForegroundMultiBind);

                var blueValueBind = new Binding("Content");
                blueValueBind.Source = this.Blue;
                blueValueBind.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, BlueValueProperty, blueValueBind);

                // Content bindings are attached only after the value mirrors exist, so the first
                // data that reaches each label already raises the callbacks and publishes basis
                // values when this is the basis camera.
                this.SetBindingToData();
                // The flag is set last, after all bindings are in place.
                this.IsInitializedControl = true;
            }
        }

        /// <summary>
        /// Fields are reset before the bindings are cleared. When a cleared property falls back to
        /// its default and raises its callback, m_panel is already null, so SetBasisValue does not
        /// push empty strings into the panel. Clearing BasisCameraNo reverts it to -1, which equals
        /// the already reset cache, so its callback does nothing.
        /// </summary>
        public void Uninitialize()
        {
            if (this.IsInitializedControl)
            {
                this.m_clicked = null;
                this.m_cna = null;
                this.m_panel = null;

                this.m_cameraNo = -1;
                this.m_basisCameraNo = -1;

                if (BindingOperations.IsDataBound(this, BasisCameraNoProperty))
                {
                    BindingOperations.ClearBinding(this, BasisCameraNoProperty);
                }

                if (BindingOperations.IsDataBound(this.Flare, ForegroundProperty))
                {
                    BindingOperations.ClearBinding(this.Flare, ForegroundProperty);
                }

                if (BindingOperations.IsDataBound(this, FlareValueProperty))
                {
                    BindingOperations.ClearBinding(this, FlareValueProperty);
                }

                if (BindingOperations.IsDataBound(this.Master, ForegroundProperty))
                {
                    BindingOperations.ClearBinding(this.Master, ForegroundProperty);
                }

                if (BindingOperations.IsDataBound(this, MasterValueProperty))
                {
                    BindingOperations.ClearBinding(this, MasterValueProperty);
                }

                if (BindingOperations.IsDataBound(this.Red, ForegroundProperty))
                {
                    BindingOperations.ClearBinding(this.Red, ForegroundProperty);
                }

                if (BindingOperations.IsDataBound(this, RedValueProperty))
                {
                    BindingOperations.ClearBinding(this, RedValueProperty);
                }

                if (BindingOperations.IsDataBound(this.Green, ForegroundProperty))
                {
                    BindingOperations.ClearBinding(this.Green, ForegroundProperty);
                }

                if (BindingOperations.IsDataBound(this, GreenValueProperty))
                {
                    BindingOperations.ClearBinding(this, GreenValueProperty);
                }

                if (BindingOperations.IsDataBound(this.Blue, ForegroundProperty))
                {
                    BindingOperations.ClearBinding(this.Blue, ForegroundProperty);
                }

                if (BindingOperations.IsDataBound(this, BlueValueProperty))
                {
                    BindingOperations.ClearBinding(this, BlueValueProperty);
                }

                // With m_cameraNo at -1 and m_cna null, this call only removes the content
                // bindings and binds nothing new.
                this.SetBindingToData();
                this.IsInitializedControl = false;
            }
        }

        /// <summary>
        /// Passing null disables click notification.
        /// </summary>
        public void SetClickCallback(ClickDelegate clicked)
        {
            this.m_clicked = clicked;
        }

        #endregion

        /// <summary>
        /// Passes this control to the callback so the receiver can tell which cell was clicked.
        /// </summary>
        private void FireClicked()
        {
            if (this.m_clicked != null)
            {
                this.m_clicked(this);
            }
        }

        /// <summary>
        /// Always removes any existing content bindings first, so calling this again rebinds to the
        /// current camera instead of keeping another camera's data. It binds new content only when
        /// both a camera number and a Cnalib are present.
        /// </summary>
        private void SetBindingToData()
        {
            // 他カメラのインスタンスをBINDしていたら除去
            if (BindingOperations.IsDataBound(this.Flare, ContentProperty))
            {
                BindingOperations.ClearBinding(this.Flare, ContentProperty);
            }

            if (BindingOperations.IsDataBound(this.Master, ContentProperty))
            {
                BindingOperations.ClearBinding(this.Master, ContentProperty);
            }

            if (BindingOperations.IsDataBound(this.Red, ContentProperty))
            {
                BindingOperations.ClearBinding(this.Red, ContentProperty);
            }

            if (BindingOperations.IsDataBound(this.Green, ContentProperty))
            {
                BindingOperations.ClearBinding(this.Green, ContentProperty);
            }

            if (BindingOperations.IsDataBound(this.Blue, ContentProperty))
            {
                BindingOperations.ClearBinding(this.Blue, ContentProperty);
            }

            // データのCNA生値を参照して、Contentを結びつける
            if ((this.m_cameraNo >= 0) && (this.m_cna != null))
            {
                // All five labels bind to properties of the same CnaValueArray element. FlareOn
                // goes through the bool-to-string converter, and the four level values go through
                // ShortToNormalPaintDataConverter.
                var flareBinding = new Binding("FlareOn");
                flareBinding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                flareBinding.Mode = BindingMode.OneWay;
                flareBinding.Converter = new CnaBoolValueToStringConverter();
                BindingOperations.SetBinding(this.Flare, ContentProperty, flareBinding);

                var masterBinding = new Binding("FlareMaster");
                masterBinding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                masterBinding.Mode = BindingMode.OneWay;
                masterBinding.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(this.Master, ContentProperty, masterBinding);

                var redBinding = new Binding("FlareR");
                redBinding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                redBinding.Mode = BindingMode.OneWay;
                redBinding.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(this.Red, ContentProperty, redBinding);

                var greenBinding = new Binding("FlareG");
                greenBinding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                greenBinding.Mode = BindingMode.OneWay;
                greenBinding.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(this.Green, ContentProperty, greenBinding);

                var blueBinding = new Binding("FlareB");
                blueBinding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                blueBinding.Mode = BindingMode.OneWay;
                blueBinding.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(this.Blue, ContentProperty, blueBinding);
            }
        }

        /// <summary>
        /// Reads the current value from the object instead of args and acts only when it differs
        /// from the cache. Calling SetBasisValue with no argument republishes all five values. For
        /// example, if the basis moves from camera 2 to camera 3, the cell with CameraNo 3 writes
        /// its five texts into the panel, and cell 2 writes nothing.
        /// </summary>
        private static void OnBasisCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var src = (MsuOverviewFlareControl)obj;
            var newValue = (int)obj.GetValue(BasisCameraNoProperty);
            if (src.m_basisCameraNo != newValue)
            {
                src.m_basisCameraNo = newValue;
                src.SetBasisValue();
            }
        }

        /// <summary>
        /// Does nothing unless a panel is attached and this cell's camera is the basis camera. A
        /// null prop means every item is copied. Otherwise only the item whose dependency property
        /// GlobalIndex matches is copied: a change in RedValue passes RedValueProperty.GlobalIndex,
        /// so only BasisValueRed is written. Values are read from the label Content and cast to
        /// string.
        /// </summary>
        private void SetBasisValue(int? prop = null)
        {
            if ((this.m_panel != null) && (this.m_basisCameraNo == this.m_cameraNo))
            {
                if (!prop.HasValue || prop == MsuOverviewFlareControl.FlareValueProperty.GlobalIndex)
                {
                    ((MsuOverviewFlarePanelControl)this.m_panel).BasisValueFlare = (string)this.Flare.Content;
                }

                if (!prop.HasValue || prop == MsuOverviewFlareControl.MasterValueProperty.GlobalIndex)
                {
                    ((MsuOverviewFlarePanelControl)this.m_panel).BasisValueMaster = (string)this.Master.Content;
                }

                if (!prop.HasValue || prop == MsuOverviewFlareControl.RedValueProperty.GlobalIndex)
                {
                    ((MsuOverviewFlarePanelControl)this.m_panel).BasisValueRed = (string)this.Red.Content;
                }

                if (!prop.HasValue || prop == MsuOverviewFlareControl.GreenValueProperty.GlobalIndex)
                {
                    ((MsuOverviewFlarePanelControl)this.m_panel).BasisValueGreen = (string)this.Green.Content;
                }

                if (!prop.HasValue || prop == MsuOverviewFlareControl.BlueValueProperty.GlobalIndex)
                {
                    ((MsuOverviewFlarePanelControl)this.m_panel).BasisValueBlue = (string)this.Blue.Content;
                }
            }
        }

        #region イベント通知メソッド

        /// <summary>
        /// Runs on the tunnelling preview of the left-button release, so a click anywhere over the
        /// cell, including on a child label, raises the callback. Marking it handled stops the
        /// event from reaching the children.
        /// </summary>
        private void UserControl_PreviewMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.FireClicked();
            e.Handled = true;
        }

        #endregion
    }
}
