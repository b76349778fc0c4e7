/*
 * Shows one camera's six colour-axis values, a phase selector and that phase's hue and saturation,
 * and turns user actions into commands sent through the Cnalib object. Initialize stores the
 * Cnalib and the source object, creates a 10 ms timer and binds the camera-number property. Each
 * change of that number goes through the timer to SetCameraNo, which clears every display and
 * enable binding and rebuilds them against the chosen camera's value object. The phase is mirrored
 * into a second dependency property, and each phase change rebinds Hue and Saturation to names
 * picked from the two 16-entry tables. Dragging on the phase dial maps the pointer angle to one of
 * 16 phases and sends it as an absolute value.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.MsuConverter;
using Telririx.Common.MsuResources;
using Telririx.Controls.MsuAnalogItem;
using Telririx.Controls.MsuNormalItem;

namespace Telririx.Controls.MsuOHBMatrixPanel
{
    /// <summary>
    /// MsuOHBMatrixPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuOHBMatrixPanelControl : UserControl, ICommandPanel
    {
        /// <summary>
        /// Registered under the name MsuCameraNo with a default of -1, which SetCameraNo treats as
        /// no camera. Its value comes only from the one-way binding made in Initialize, and every
        /// change is routed to OnCameraNoChanged.
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty = DependencyProperty.Register(
             "MsuCameraNo", typeof(int), typeof(MsuOHBMatrixPanelControl), new PropertyMetadata(-1, OnCameraNoChanged));

        /// <summary>
        /// Mirrors the Cnalib OHB_MatrixPhase value through a binding made in SetCameraNo. A phase
        /// change therefore raises OnOhbMatrixPhaseChanged, and the Hue and Saturation rows are
        /// rebound to that phase's properties.
        /// </summary>
        public static readonly DependencyProperty OHB_MatrixPhaseProperty = DependencyProperty.Register(
            "OHB_MatrixPhase", typeof(byte), typeof(MsuOHBMatrixPanelControl), new FrameworkPropertyMetadata((byte)0, OnOhbMatrixPhaseChanged));

        /// <summary>
        /// Indexed by phase: entry n is the per-camera property bound to the Hue row when the phase
        /// is n, so phase 0 uses OHB_Matrix1Hue and phase 15 uses OHB_Matrix16Hue. A phase of 16 or
        /// more matches no entry and leaves Hue unbound.
        /// </summary>
        public static string[] m_matrixHuePropName =
        {
            "OHB_Matrix1Hue",
            "OHB_Matrix2Hue",
            "OHB_Matrix3Hue",
            "OHB_Matrix4Hue",
            "OHB_Matrix5Hue",
            "OHB_Matrix6Hue",
            "OHB_Matrix7Hue",
            "OHB_Matrix8Hue",
            "OHB_Matrix9Hue",
            "OHB_Matrix10Hue",
            "OHB_Matrix11Hue",
            "OHB_Matrix12Hue",
            "OHB_Matrix13Hue",
            "OHB_Matrix14Hue",
            "OHB_Matrix15Hue",
            "OHB_Matrix16Hue"
        };

        /// <summary>
        /// Uses the same indexing as the hue table, one saturation property per phase from 0 to 15.
        /// Each table is bounds-checked on its own, so keeping both at the same length and order is
        /// what makes Hue and Saturation always show the same phase.
        /// </summary>
        public static string[] m_matrixSaturationPropName =
{
            "OHB_Matrix1Saturation",
            "OHB_Matrix2Saturation",
            "OHB_Matrix3Saturation",
            "OHB_Matrix4Saturation",
            "OHB_Matrix5Saturation",
            "OHB_Matrix6Saturation",
            "OHB_Matrix7Saturation",
            "OHB_Matrix8Saturation",
            "OHB_Matrix9Saturation",
            "OHB_Matrix10Saturation",
            "OHB_Matrix11Saturation",
            "OHB_Matrix12Saturation",
            "OHB_Matrix13Saturation",
            "OHB_Matrix14Saturation",
            "OHB_Matrix15Saturation",
            "OHB_Matrix16Saturation"
        };

        /// <summary>
        /// Supplies the camera state for every binding and sends every command. It is set once in
        /// Initialize, and every handler below assumes it is already set.
        /// </summary>
        private Cnalib m_cna;

        /// <summary>
        /// Read only as the binding source for the camera number.
        /// </summary>
        private object m_msu;

        /// <summary>
        /// Defers camera-number changes. OnCameraNoChanged stores the new number in Tag and starts
        /// the timer, and the tick stops it and applies the number. The timer is created in
        /// Initialize, so that method must run before the camera number can change.
        /// </summary>
        private DispatcherTimer m_cameraChangeTimer;

        /// <summary>
        /// Holds the camera number actually applied to the bindings; any negative value means no
        /// camera. It changes only on a timer tick, so it can lag the bound property briefly.
        /// </summary>
        private int m_cameraNo = -1;

        public MsuOHBMatrixPanelControl()
        {
            // Creates the named elements from the markup. No binding or timer exists until
            // Initialize is called.
            this.InitializeComponent();
        }

        /// <summary>
        /// Must be called once before the panel is used. The timer is created before the
        /// camera-number binding is set, because setting that binding can raise OnCameraNoChanged
        /// at once, and that callback starts the timer.
        /// </summary>
        public void Initialize(Cnalib cna, object msu)
        {
            this.m_cna = cna;
            this.m_msu = msu;
            m_cameraChangeTimer = new DispatcherTimer();
            m_cameraChangeTimer.Tick += CameraChangeTimer_Tick;
            // The 10 ms delay moves the rebinding work out of the property-change callback and
            // onto a later dispatcher pass.
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            Binding cameraNoBinding = new Binding("MsuCameraNo");
            cameraNoBinding.Source = m_msu;
            cameraNoBinding.Mode = BindingMode.OneWay;
            // From here on, each change of MsuCameraNo on the source object reaches
            // OnCameraNoChanged.
            this.SetBinding(CameraNoProperty, cameraNoBinding);

            // Every control starts disabled. The enable bindings made in SetCameraNo replace these
            // values once a camera number of zero or more is applied; until then the rows stay
            // disabled.
            this.RG.Enable = false;
            this.GB.Enable = false;
            this.BR.Enable = false;
            this.GR.Enable = false;
            this.BG.Enable = false;
            this.RB.Enable = false;
            this.btnAllClear.IsEnabled = false;
            this.Phase.Enable = false;
            this.Hue.Enable = false;
            this.Saturation.Enable = false;
        }

        public Cnalib GetCna()
        {
            return m_cna;
        }

        /// <summary>
        /// The fixed name and id below identify this panel to ICommandPanel callers.
        /// </summary>
        public string GetPanelName()
        {
            return "OHB Matrix";
        }

        public PanelId GetPanelId()
        {
            return PanelId.PI_OHB_MATRIX;
        }

        public int GetCameraNo()
        {
            // Returns the number applied by the last timer tick, not the latest bound value, so it
            // stays -1 until a tick applies a number.
            return m_cameraNo;
        }

        // CameraNo の値が変更されたときに、呼ばれる static なメソッド
        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuOHBMatrixPanelControl me = (MsuOHBMatrixPanelControl)obj;
            // Reads the new value back from the property instead of args; both hold the same
            // number inside this callback.
            int cameraNo = (int)obj.GetValue(CameraNoProperty);
            // CameraChanged は、Timer で設定する
            me.m_cameraChangeTimer.Tag = cameraNo;
            // The tick reads Tag when it fires, so if the number changes again before then, only
            // the latest number is applied.
            me.m_cameraChangeTimer.Start();
        }

        // Timer 経過時の処理
        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            DispatcherTimer timer = sender as DispatcherTimer;
            // Stopped first so the timer fires once per change instead of repeating every 10 ms.
            timer.Stop();
            int cameraNo = (int)timer.Tag;
            // DispatcherTimer raises Tick on its dispatcher's thread, so all rebinding happens on
            // the UI thread.
            SetCameraNo(cameraNo);
        }

        // カメラNOが変わった時の設定
        private void SetCameraNo(int cameraNo)
        {
            // CameraNOをセット
            this.m_cameraNo = cameraNo;

            // バインド解除
            if (BindingOperations.IsDataBound(this.RG.TextBoxControl, TextBox.TextProperty) == true)
            {
                // Text bindings sit on each row's inner TextBoxControl, while enable bindings sit
                // on the row control itself, so both are cleared separately. After clearing, the
                // properties fall back to their other value sources until they are rebound below.
                BindingOperations.ClearBinding(this.RG.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.RG, MsuAnalogItemControl.EnableProperty) == true)
            {
                BindingOperations.ClearBinding(this.RG, MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(this.GB.TextBoxControl, TextBox.TextProperty) == true)
            {
                BindingOperations.ClearBinding(this.GB.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.GB, MsuAnalogItemControl.EnableProperty) == true)
            {
                BindingOperations.ClearBinding(this.GB, MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(this.BR.TextBoxControl, TextBox.TextProperty) == true)
            {
                BindingOperations.ClearBinding(this.BR.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.BR, MsuAnalogItemControl.EnableProperty) == true)
            {
                BindingOperations.ClearBinding(this.BR, MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(this.RB.TextBoxControl, TextBox.TextProperty) == true)
            {
                BindingOperations.ClearBinding(this.RB.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.RB, MsuAnalogItemControl.EnableProperty) == true)
            {
                BindingOperations.ClearBinding(this.RB, MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(this.GR.TextBoxControl, TextBox.TextProperty) == true)
            {
                BindingOperations.ClearBinding(this.GR.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.GR, MsuAnalogItemControl.EnableProperty) == true)
            {
                BindingOperations.ClearBinding(this.GR, MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(this.BG.TextBoxControl, TextBox.TextProperty) == true)
            {
                BindingOperations.ClearBinding(this.BG.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.BG, MsuAnalogItemControl.EnableProperty) == true)
            {
                BindingOperations.ClearBinding(this.BG, MsuAnalogItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(this.btnAllClear, Button.IsEnabledProperty) == true)
            {
                BindingOperations.ClearBinding(this.btnAllClear, Button.IsEnabledProperty);
            }

            if (BindingOperations.IsDataBound(this.Phase.TextBoxControl, TextBox.TextProperty) == true)
            {
                BindingOperations.ClearBinding(this.Phase.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.Phase, MsuNormalItemControl.EnableProperty) == true)
            {
                BindingOperations.ClearBinding(this.Phase, MsuNormalItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(this.PhaseGraphic, Label.ContentProperty) == true)
            {
                BindingOperations.ClearBinding(this.PhaseGraphic, Label.ContentProperty);
            }

            if (BindingOperations.IsDataBound(this.Hue.TextBoxControl, TextBox.TextProperty) == true)
            {
                BindingOperations.ClearBinding(this.Hue.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.Hue, MsuAnalogItemControl.EnableProperty) == true)
            {
                BindingOperations.ClearBinding(this.Hue, MsuAnalogItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(this.Saturation.TextBoxControl, TextBox.TextProperty) == true)
            {
                BindingOperations.ClearBinding(this.Saturation.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.Saturation, MsuAnalogItemControl.EnableProperty) == true)
            {
                BindingOperations.ClearBinding(this.Saturation, MsuAnalogItemControl.EnableProperty);
            }

            // Everything was unbound above, so a negative number leaves every row and the All
            // Clear button without bindings. Otherwise each binding is rebuilt against
            // CnaValueArray at this index, which must be within that array's range.
            if (this.m_cameraNo >= 0)
            {
                // The value text is one-way through ShortToNormalPaintDataConverter, so typing in
                // the text box never writes to the value object through this binding.
                Binding valueBinding = new Binding("OHB_MatrixRG");
                valueBinding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                valueBinding.Mode = BindingMode.OneWay;
                valueBinding.Converter = new ShortToNormalPaintDataConverter();
                this.RG.TextBoxControl.SetBinding(TextBox.TextProperty, valueBinding);

                // Enable is computed by EnableMultiValueConverter from the five camera-state
                // inputs that AddBindingCollection adds, with OHB_MatrixRG as a sixth. The row
                // re-evaluates whenever any of these six changes.
                MultiBinding multiBind = new MultiBinding();
                var bindings = multiBind.Bindings;
                AddBindingCollection(bindings, "OHB_MatrixRG");
                multiBind.Converter = new EnableMultiValueConverter();
                multiBind.Mode = BindingMode.OneWay;
                this.RG.SetBinding(MsuAnalogItemControl.EnableProperty, multiBind);

                // GB, BR, RB, GR and BG repeat the RG pattern, each with its own value property as
                // both the displayed text and the last enable input.
                valueBinding = new Binding("OHB_MatrixGB");
                valueBinding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                valueBinding.Mode = BindingMode.OneWay;
                valueBinding.Converter = new ShortToNormalPaintDataConverter();
                this.GB.TextBoxControl.SetBinding(TextBox.TextProperty, valueBinding);

                multiBind = new MultiBinding();
                bindings = multiBind.Bindings;
                AddBindingCollection(bindings, "OHB_MatrixGB");
                multiBind.Converter = new EnableMultiValueConverter();
                multiBind.Mode = BindingMode.OneWay;
                this.GB.SetBinding(MsuAnalogItemControl.EnableProperty, multiBind);

                valueBinding = new Binding("OHB_MatrixBR");
                valueBinding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                valueBinding.Mode = BindingMode.OneWay;
                valueBinding.Converter = new ShortToNormalPaintDataConverter();
                this.BR.TextBoxControl.SetBinding(TextBox.TextProperty, valueBinding);

                multiBind = new MultiBinding();
                bindings = multiBind.Bindings;
                AddBindingCollection(bindings, "OHB_MatrixBR");
                multiBind.Converter = new EnableMultiValueConverter();
                multiBind.Mode = BindingMode.OneWay;
                this.BR.SetBinding(MsuAnalogItemControl.EnableProperty, multiBind);

                valueBinding = new Binding("OHB_MatrixRB");
                valueBinding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                valueBinding.Mode = BindingMode.OneWay;
                valueBinding.Converter = new ShortToNormalPaintDataConverter();
                this.RB.TextBoxControl.SetBinding(TextBox.TextProperty, valueBinding);

                multiBind = new MultiBinding();
                bindings = multiBind.Bindings;
                AddBindingCollection(bindings, "OHB_MatrixRB");
                multiBind.Converter = new EnableMultiValueConverter();
                multiBind.Mode = BindingMode.OneWay;
                this.RB.SetBinding(MsuAnalogItemControl.EnableProperty, multiBind);

                valueBinding = new Binding("OHB_MatrixGR");
                valueBinding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                valueBinding.Mode = BindingMode.OneWay;
                valueBinding.Converter = new ShortToNormalPaintDataConverter();
                this.GR.TextBoxControl.SetBinding(TextBox.TextProperty, valueBinding);

                multiBind = new MultiBinding();
                bindings = multiBind.Bindings;
                AddBindingCollection(bindings, "OHB_MatrixGR");
                multiBind.Converter = new EnableMultiValueConverter();
                multiBind.Mode = BindingMode.OneWay;
                this.GR.SetBinding(MsuAnalogItemControl.EnableProperty, multiBind);

                valueBinding = new Binding("OHB_MatrixBG");
                valueBinding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                valueBinding.Mode = BindingMode.OneWay;
                valueBinding.Converter = new ShortToNormalPaintDataConverter();
                this.BG.TextBoxControl.SetBinding(TextBox.TextProperty, valueBinding);

                multiBind = new MultiBinding();
                bindings = multiBind.Bindings;
                AddBindingCollection(bindings, "OHB_MatrixBG");
                multiBind.Converter = new EnableMultiValueConverter();
                multiBind.Mode = BindingMode.OneWay;
                this.BG.SetBinding(MsuAnalogItemControl.EnableProperty, multiBind);

                // All Clear gets only the five camera-state inputs, with no value property, and
                // passes 6 to the converter as ConverterParameter. The Phase row below does the
                // same with 2.
                multiBind = new MultiBinding();
                bindings = multiBind.Bindings;
                AddBindingCollection(bindings, null);
                multiBind.Converter = new EnableMultiValueConverter();
                multiBind.Mode = BindingMode.OneWay;
                multiBind.ConverterParameter = (byte)6;
                this.btnAllClear.SetBinding(Button.IsEnabledProperty, multiBind);

                // The phase is read from the Cnalib object itself, not from the per-camera entry.
                // Binding it to OHB_MatrixPhaseProperty makes OnOhbMatrixPhaseChanged rebind Hue
                // and Saturation whenever it changes.
                DependencyProperty dp = OHB_MatrixPhaseProperty;
                valueBinding = new Binding("OHB_MatrixPhase");
                valueBinding.Source = this.m_cna;
                valueBinding.Mode = BindingMode.OneWay;
                this.SetBinding(dp, valueBinding);

                valueBinding = new Binding("OHB_MatrixPhase");
                valueBinding.Source = this.m_cna;
                valueBinding.Mode = BindingMode.OneWay;
                // ByteToMatrixMultiPhaseConverter formats the phase for display; its m_steps table
                // also drives stepping in Phase_ChangeRel.
                valueBinding.Converter = new ByteToMatrixMultiPhaseConverter();
                this.Phase.TextBoxControl.SetBinding(TextBox.TextProperty, valueBinding);

                multiBind = new MultiBinding();
                bindings = multiBind.Bindings;
                AddBindingCollection(bindings, null);
                multiBind.Converter = new EnableMultiValueConverter();
                multiBind.Mode = BindingMode.OneWay;
                multiBind.ConverterParameter = (byte)2;
                this.Phase.SetBinding(MsuNormalItemControl.EnableProperty, multiBind);

                valueBinding = new Binding("OHB_MatrixPhase");
                valueBinding.Source = this.m_cna;
                valueBinding.Mode = BindingMode.OneWay;
                // The dial label's content is produced from the same phase byte by
                // ByteToMatrixMultiPhaseGraphicConverter.
                valueBinding.Converter = new ByteToMatrixMultiPhaseGraphicConverter();
                this.PhaseGraphic.SetBinding(Label.ContentProperty, valueBinding);

                // Called directly because the property callback fires only when the phase value
                // changes. After a camera switch with the same phase, Hue and Saturation were
                // cleared above and would otherwise stay unbound.
                this.BindingMatrixHueAndSaturationByPhase(this.m_cna.OHB_MatrixPhase);
            }
        }

        // バインドコレクションに追加
        private void AddBindingCollection(Collection<BindingBase> bindings, string propertyName)
        {
            // Callers reach here only with a camera applied; with no camera the check leaves the
            // input list empty.
            if (this.m_cameraNo >= 0)
            {
                // MultiBinding passes the converter its values in the order added: Connect,
                // CameraPower, ReservePanelActive, Parallel, ReserveIrisMbActive, then the
                // optional value property. Every row therefore sees each state at the same
                // position, and reordering these lines changes what each position holds.
                Binding cameraModeBinding = new Binding("Connect");
                cameraModeBinding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                cameraModeBinding.Mode = BindingMode.OneWay;
                bindings.Add(cameraModeBinding);

                Binding paralleBinding = new Binding("CameraPower");
                paralleBinding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                paralleBinding.Mode = BindingMode.OneWay;
                bindings.Add(paralleBinding);

                Binding reserveBinding = new Binding("ReservePanelActive");
                reserveBinding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                reserveBinding.Mode = BindingMode.OneWay;
                bindings.Add(reserveBinding);

                paralleBinding = new Binding("Parallel");
                paralleBinding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                paralleBinding.Mode = BindingMode.OneWay;
                bindings.Add(paralleBinding);

                reserveBinding = new Binding("ReserveIrisMbActive");
                reserveBinding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                reserveBinding.Mode = BindingMode.OneWay;
                bindings.Add(reserveBinding);

                // A null or empty name adds no sixth input, as for All Clear and the Phase row.
                if (string.IsNullOrEmpty(propertyName) == false)
                {
                    Binding myBinding = new Binding(propertyName);
                    myBinding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                    myBinding.Mode = BindingMode.OneWay;
                    bindings.Add(myBinding);
                }
            }
        }

        // OHB_MatrixPhase の値が変更されたときに、呼ばれる static なメソッド
        private static void OnOhbMatrixPhaseChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            ((MsuOHBMatrixPanelControl)obj).BindingMatrixHueAndSaturationByPhase((byte)obj.GetValue(OHB_MatrixPhaseProperty));
        }

        // Phase によるマトリックスHue、Saturation の再結合
        private void BindingMatrixHueAndSaturationByPhase(byte phase)
        {
            // Both rows are cleared first, so a missing camera or a phase outside the tables
            // leaves them unbound instead of showing the previous phase's values.
            if (BindingOperations.IsDataBound(this.Hue.TextBoxControl, TextBox.TextProperty) == true)
            {
                BindingOperations.ClearBinding(this.Hue.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.Hue, MsuAnalogItemControl.EnableProperty) == true)
            {
                BindingOperations.ClearBinding(this.Hue, MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(this.Saturation.TextBoxControl, TextBox.TextProperty) == true)
            {
                BindingOperations.ClearBinding(this.Saturation.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.Saturation, MsuAnalogItemControl.EnableProperty) == true)
            {
                BindingOperations.ClearBinding(this.Saturation, MsuAnalogItemControl.EnableProperty);
            }

            if (this.m_cameraNo >= 0)
            {
                // Hue

                if (0 <= phase && phase < m_matrixHuePropName.Count())
                {
                    // The phase byte indexes the name table directly; for example, phase 3 binds
                    // OHB_Matrix4Hue from the current camera's value object.
                    Binding valueBinding = new Binding(m_matrixHuePropName[phase]);
                    valueBinding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                    valueBinding.Mode = BindingMode.OneWay;
                    valueBinding.Converter = new ShortToNormalPaintDataConverter();
                    this.Hue.TextBoxControl.SetBinding(TextBox.TextProperty, valueBinding);

                    MultiBinding multiBind = new MultiBinding();
                    var bindings = multiBind.Bindings;
                    // The enable inputs end with the same phase-specific property, so enabling
                    // follows that phase's value as well as the camera state.
                    AddBindingCollection(bindings, m_matrixHuePropName[phase]);
                    multiBind.Converter = new EnableMultiValueConverter();
                    multiBind.Mode = BindingMode.OneWay;
                    this.Hue.SetBinding(MsuAnalogItemControl.EnableProperty, multiBind);
                }

                if (0 <= phase && phase < m_matrixSaturationPropName.Count())
                {
                    Binding valueBinding;
                    // Checked apart from Hue. With equal-length tables, both rows bind or neither
                    // does.
                    valueBinding = new Binding(m_matrixSaturationPropName[phase]);
                    valueBinding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                    valueBinding.Mode = BindingMode.OneWay;
                    valueBinding.Converter = new ShortToNormalPaintDataConverter();
                    this.Saturation.TextBoxControl.SetBinding(TextBox.TextProperty, valueBinding);

                    MultiBinding multiBind = new MultiBinding();
                    var bindings = multiBind.Bindings;
                    AddBindingCollection(bindings, m_matrixSaturationPropName[phase]);
                    multiBind.Converter = new EnableMultiValueConverter();
                    multiBind.Mode = BindingMode.OneWay;
                    this.Saturation.SetBinding(MsuAnalogItemControl.EnableProperty, multiBind);
                }
            }
        }

        private void RG_ChangeRel(short value)
        {
            // Passes value unchanged as a relative step to the AllOn target. The Abs form sends it
            // as the new value, and Clear sends the Reset modifier with 0.
            m_cna.SendOHBMatrixRGCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        private void RG_ChangeAbs(short value)
        {
            m_cna.SendOHBMatrixRGCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        private void RG_Clear()
        {
            m_cna.SendOHBMatrixRGCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }
        /// <summary>
        /// The GB, BR, RB, GR and BG handlers follow the same three forms, each with its own send
        /// method.
        /// </summary>
        private void GB_ChangeRel(short value)
        {
            m_cna.SendOHBMatrixGBCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        private void GB_ChangeAbs(short value)
        {
            m_cna.SendOHBMatrixGBCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        private void GB_Clear()
        {
            m_cna.SendOHBMatrixGBCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        private void BR_ChangeRel(short value)
        {
            m_cna.SendOHBMatrixBRCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        private void BR_ChangeAbs(short value)
        {
            m_cna.SendOHBMatrixBRCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        private void BR_Clear()
        {
            m_cna.SendOHBMatrixBRCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        private void RB_ChangeRel(short value)
        {
            m_cna.SendOHBMatrixRBCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        private void RB_ChangeAbs(short value)
        {
            m_cna.SendOHBMatrixRBCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        private void RB_Clear()
        {
            m_cna.SendOHBMatrixRBCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        private void GR_ChangeRel(short value)
        {
            m_cna.SendOHBMatrixGRCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        private void GR_ChangeAbs(short value)
        {
            m_cna.SendOHBMatrixGRCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        private void GR_Clear()
        {
            m_cna.SendOHBMatrixGRCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        private void BG_ChangeRel(short value)
        {
            m_cna.SendOHBMatrixBGCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        private void BG_ChangeAbs(short value)
        {
            m_cna.SendOHBMatrixBGCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        private void BG_Clear()
        {
            m_cna.SendOHBMatrixBGCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        private void Phase_ChangeRel(short value)
        {
            // Nothing is sent without a camera, for a zero step, or when the current phase is not
            // found in m_steps.
            if (this.m_cameraNo >= 0)
            {
                if (value != 0)
                {
                    // Starts from the live Cnalib phase rather than OHB_MatrixPhaseProperty, which
                    // only mirrors it through the binding.
                    byte newValue = m_cna.OHB_MatrixPhase;
                    int pos = -1;

                    // Finds the current phase's index in the converter's step table; the first
                    // matching entry wins.
                    for (int i = 0; i < ByteToMatrixMultiPhaseConverter.m_steps.Count(); ++i)
                    {
                        if (newValue == ByteToMatrixMultiPhaseConverter.m_steps[i].m_value)
                        {
                            pos = i;
                            break;
                        }
                    }

                    if (pos >= 0)
                    {
                        // Only the sign of value matters. Any positive value moves one entry
                        // forward and any negative value one entry back, wrapping at the ends.
                        // With n entries, a step forward from index n-1 goes to index 0, and a
                        // step back from index 0 goes to index n-1.
                        if (value > 0)
                        {
                            ++pos;
                            if (pos >= ByteToMatrixMultiPhaseConverter.m_steps.Count())
                            {
                                pos = 0;
                            }
                        }
                        else
                        {
                            --pos;
                            if (pos < 0)
                            {
                                pos = ByteToMatrixMultiPhaseConverter.m_steps.Count() - 1;
                            }
                        }
                        newValue = ByteToMatrixMultiPhaseConverter.m_steps[pos].m_value;

                        // The neighbouring table entry is sent as an absolute phase, not as a
                        // relative step, so phases missing from m_steps are skipped over.
                        m_cna.SendOHBMatrixPhaseCom(m_cna.AllOn, CommandModifier.CM_ABS, newValue, false);
                    }
                }
            }
        }

        private void Hue_ChangeRel(short value)
        {
            // Hue and Saturation commands carry the live phase, so they act on the phase whose
            // properties the rows were last bound to.
            m_cna.SendOHBMatrixHueCom(m_cna.AllOn, CommandModifier.CM_REL, m_cna.OHB_MatrixPhase, value, null, false);
        }

        private void Hue_ChangeAbs(short value)
        {
            m_cna.SendOHBMatrixHueCom(m_cna.AllOn, CommandModifier.CM_ABS, m_cna.OHB_MatrixPhase, value, null, false);
        }

        private void Hue_Clear()
        {
            m_cna.SendOHBMatrixHueCom(m_cna.AllOn, CommandModifier.CM_CLEAR, m_cna.OHB_MatrixPhase, 0, null, false);
        }

        private void Saturation_ChangeRel(short value)
        {
            m_cna.SendOHBMatrixSaturationCom(m_cna.AllOn, CommandModifier.CM_REL, m_cna.OHB_MatrixPhase, value, null, false);
        }

        private void Saturation_ChangeAbs(short value)
        {
            m_cna.SendOHBMatrixSaturationCom(m_cna.AllOn, CommandModifier.CM_ABS, m_cna.OHB_MatrixPhase, value, null, false);
        }

        private void Saturation_Clear()
        {
            m_cna.SendOHBMatrixSaturationCom(m_cna.AllOn, CommandModifier.CM_CLEAR, m_cna.OHB_MatrixPhase, 0, null, false);
        }

        private void btnAllClear_Click(object sender, RoutedEventArgs e)
        {
            // Acts only when the application's ButtonTrigger is Click. In Single mode the
            // mouse-down handler below sends instead, so one press cannot send twice.
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Msupc1.App.ButtonExecType.Click)
            {
                SendAllClaer();
            }
        }

        private void btnAllClear_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Fires on the press itself rather than on release, for the Single trigger mode.
            if (((Msupc1.App)Application.Current).ButtonTrigger == Msupc1.App.ButtonExecType.Down)
            {
                SendAllClaer();
            }
        }

        private void SendAllClaer()
        {
            // Caption and message are looked up as application resources, so both keys must exist
            // there.
            string caption = (string)Application.Current.FindResource("InquireCaption");
            MessageBoxResult msgBoxResult = Telririx.CommonControls.MessageBoxBlackWindow.Show( (string)Application.Current.FindResource("MatrixAllClearInquireMessage"), caption, MessageBoxButton.OKCancel);
            // Only OK sends the all-clear command; Cancel or closing the dialog sends nothing.
            if (msgBoxResult == MessageBoxResult.OK)
            {
                this.m_cna.SendOHBMatrixAllClearCom(this.m_cna.AllOn, false);
            }
        }

        /// <summary>
        /// Resets the six user-matrix axes in the order RG, GB, BR, GR, BG, RB after a single
        /// confirmation. The five 18 ms sleeps run on the calling thread, keeping the commands at
        /// least 18 ms apart and blocking that thread for about 90 ms in total.
        /// </summary>
        private void UserMatrixClearPanel()
        {
            string messageCaption = (string)Application.Current.FindResource("AllClearCaption");
            MessageBoxResult msgBoxResult = Telririx.CommonControls.MessageBoxBlackWindow.Show((string)Application.Current.FindResource("AnalogClearPanelInquireMessage"), messageCaption, MessageBoxButton.OKCancel);
            if (msgBoxResult == MessageBoxResult.OK)
            {
                this.RG_Clear();
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                this.GB_Clear();
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                this.BR_Clear();
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                this.GR_Clear();
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                this.BG_Clear();
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                this.RB_Clear();
            }
        }
        /// <summary>
        /// After one confirmation, resets hue and then saturation 18 ms apart, each for the phase
        /// current when its command is sent.
        /// </summary>
        private void MultiMatrixClearPanel()
        {
            string messageCaption = (string)Application.Current.FindResource("AllClearCaption");
            MessageBoxResult msgBoxResult = Telririx.CommonControls.MessageBoxBlackWindow.Show((string)Application.Current.FindResource("AnalogClearPanelInquireMessage"), messageCaption, MessageBoxButton.OKCancel);
            if (msgBoxResult == MessageBoxResult.OK)
            {
                this.Hue_Clear();
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                this.Saturation_Clear();
            }
        }

        private void PhaseGraphic_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // A left press while the Phase row is enabled focuses the dial and captures the mouse,
            // so MouseMove keeps reporting positions even after the pointer leaves the 50 by 50
            // label. Marking the event handled means later handlers skip it.
            if (this.Phase.Enable && e.LeftButton == MouseButtonState.Pressed)
            {
                this.PhaseGraphic.Focus();
                this.PhaseGraphic.CaptureMouse();
                e.Handled = true;
            }
            else
            {
                base.OnPreviewMouseDown(e);
            }
        }

        private void PhaseGraphic_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            // A drag ends only if this label holds the capture. Without this release, later moves
            // would keep changing the phase.
            if (this.PhaseGraphic.IsMouseCaptured)
            {
                this.PhaseGraphic.ReleaseMouseCapture();
                e.Handled = true;
            }
            else
            {
                base.OnPreviewMouseUp(e);
            }
        }

        private void PhaseGraphic_MouseMove(object sender, MouseEventArgs e)
        {
            // A phase is sent only while dragging, with a camera applied and the Phase row
            // enabled.
            if (this.m_cameraNo >= 0 && this.Phase.Enable)
            {
                if (this.PhaseGraphic.IsMouseCaptured == true)
                {
                    Point pt = e.GetPosition(this.PhaseGraphic);
                    // The centre (25, 25) is the middle of the 50 by 50 label, so angles are
                    // measured around the dial's middle.
                    byte newValue = this.PtToPhase(pt, new Point(25, 25));
                    // Compared with the live phase, so moving inside one sector does not send the
                    // same value again.
                    if (newValue != this.m_cna.OHB_MatrixPhase)
                    {
                        m_cna.SendOHBMatrixPhaseCom(m_cna.AllOn, CommandModifier.CM_ABS, newValue, false);
                    }
                    e.Handled = true;
                }
                else
                {
                    base.OnMouseMove(e);
                }
            }
            else
            {
                base.OnMouseMove(e);
            }
        }

        private byte PtToPhase(Point pt, Point center)
        {
            // Atan2 returns radians from -π to π. WPF's y axis grows downward, so points above the
            // centre give negative angles.
            double th = Math.Atan2(pt.Y - center.Y, pt.X - center.X);
            double deg = 0.0;
            // The two signs are scaled by separate formulas into one angle in degrees that grows
            // counter-clockwise on screen. Traced: straight up gives th = -π/2 and deg = 90;
            // straight left gives th = π and deg = 180, or just under 180 just above the axis;
            // straight down gives th = π/2 and deg = 270; straight right gives th = 0 and deg
            // = 360.
            if (th < 0.0)
            {
                deg = Math.Abs(th) * 180.0 / Math.PI;
            }
            else
            {
                deg = 180.0 + ((Math.PI - th) * 180.0 / Math.PI);
            }

            // Sectors 22.5 wide with edges offset by 11.25 give phases 1 to 15. The else branch
            // takes values below 11.25 and from 348.75 up, so the right-hand side gives 0. Traced:
            // up at 90 gives 4, left at 180 gives 8, and down at 270 gives 12. A
            // pointer exactly at the centre gives Atan2(0, 0) = 0, deg 360, and phase 0.
            byte no = 0;
            if (11.25 <= deg && deg < 33.75)
            {
                no = 001;
            }
            else if (33.75 <= deg && deg < 56.25)
            {
                no = 002;
            }
            else if (56.25 <= deg && deg < 78.75)
            {
                no = 003;
            }
            else if (78.75 <= deg && deg < 101.25)
            {
                no = 004;
            }
            else if (101.25 <= deg && deg < 123.75)
            {
                no = 005;
            }
            else if (123.75 <= deg && deg < 146.25)
            {
                no = 006;
            }
            else if (146.25 <= deg && deg < 168.75)
            {
                no = 007;
            }
            else if (168.75 <= deg && deg < 191.25)
            {
                no = 008;
            }
            else if (191.25 <= deg && deg < 213.75)
            {
                no = 009; 
            }
            else if (213.75 <= deg && deg < 236.25)
            {
                no = 010;
            }
            else if (236.25 <= deg && deg < 258.75)
            {
                no = 011;
            }
            else if (258.75 <= deg && deg < 281.25)
            {
                no = 012;
            }
            else if (281.25 <= deg && deg < 303.75)
            {
                no = 013;
            }
            else if (303.75 <= deg && deg < 326.25)
            {
                no = 014;
            }
            else if (326.25 <= deg && deg < 348.75)
            {
                no = 015;
            }
            else
            {
                no = 000;
            }

            // Always between 0 and 15, matching the indices of the two property-name tables.
            return no;
        }
    }
}
