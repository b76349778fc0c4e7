/*
 * Shows and edits the standard-definition colour matrix of one camera. Its controls are bound to
 * the per-camera value object m_cna.CnaValueArray[m_cameraNo], and changes are sent as commands
 * through m_cna. Initialize must run first: it stores m_cna and the msu object, creates the
 * debounce timer and binds the incoming camera number, which OnCameraNoChanged hands to the timer
 * so that SetCameraNo runs only once the number has stopped changing. SetCameraNo clears every
 * binding and rebinds values, button styles and enable states for the new camera. The selected
 * phase, read from m_cna itself, drives BindingMatrixHueAndSaturationByPhase, which points the Hue
 * and Saturation fields at one of sixteen per-phase properties. Buttons act on press or on release
 * depending on the application's ButtonTrigger setting, and dragging on the phase dial turns the
 * pointer angle into a phase and sends it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Linq;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.MsuConverter;
using Telririx.CommonControls;
using Telririx.Controls.MsuAnalogItem;
using Telririx.Controls.MsuNormalItem;
using System.Windows.Data;
using System.Windows.Threading;
using Telririx.Msupc1;
using System.Threading;

namespace Telririx.Controls.MsuSDMatrixPanel
{
    /// <summary>
    /// MsuSDMatrixPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuSDMatrixPanelControl : UserControl, ICommandPanel
    {
        /// <summary>
        /// Library instance set in Initialize. It is both the source of every bound value and the
        /// target of every Send call, and it is null until Initialize runs.
        /// </summary>
        Cnalib m_cna;
        /// <summary>
        /// Camera whose values are bound and edited; -1 means none. Every binding and toggle path
        /// checks for a non-negative number. Only SetCameraNo changes it, after the debounce timer
        /// fires.
        /// </summary>
        int m_cameraNo = -1;
        

        /// <summary>
        /// Registered under the name MsuCameraNo and bound in Initialize to the msu object's
        /// property of that name, so each change arrives in OnCameraNoChanged.
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty =
            DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuSDMatrixPanelControl), new PropertyMetadata(-1, OnCameraNoChanged));


        /// <summary>
        /// Mirror of m_cna.SD_MatrixPhase, bound in SetCameraNo; its callback rebinds Hue and
        /// Saturation. The default is 0, and the callback runs only when the value actually
        /// changes.
        /// </summary>
        public static readonly DependencyProperty SD_MatrixPhaseProperty =
            DependencyProperty.Register("SD_MatrixPhase", typeof(byte), typeof(MsuSDMatrixPanelControl), new FrameworkPropertyMetadata(defaultValue: (byte)0, propertyChangedCallback: new PropertyChangedCallback(OnSdMatrixPhaseChanged)));

        /// <summary>
        /// Debounce timer created in Initialize. Its Tag carries the latest camera number from
        /// OnCameraNoChanged to CameraChangeTimer_Tick.
        /// </summary>
        private DispatcherTimer m_cameraChangeTimer;
        /// <summary>
        /// Binding source for the camera number. It is held as object, so only the MsuCameraNo path
        /// string ties it to this panel.
        /// </summary>
        private object m_msu;

        /// <summary>
        /// Per-phase Hue property names on the camera value object, indexed by phase: index 0 is
        /// phase 0, so the 16 entries cover phases 0 to 15, the same range PtToPhase returns.
        /// </summary>
        public static string[] m_matrixHuePropName = new string[] {
            "SD_Matrix1Hue",
            "SD_Matrix2Hue",
            "SD_Matrix3Hue",
            "SD_Matrix4Hue",
            "SD_Matrix5Hue",
            "SD_Matrix6Hue",
            "SD_Matrix7Hue",
            "SD_Matrix8Hue",
            "SD_Matrix9Hue",
            "SD_Matrix10Hue",
            "SD_Matrix11Hue",
            "SD_Matrix12Hue",
            "SD_Matrix13Hue",
            "SD_Matrix14Hue",
            "SD_Matrix15Hue",
            "SD_Matrix16Hue"
        };
        /// <summary>
        /// Saturation counterpart of m_matrixHuePropName, indexed the same way, so a given phase
        /// always selects a Hue and a Saturation property with the same number.
        /// </summary>
        public static string[] m_matrixSaturationPropName = new string[] {
            "SD_Matrix1Saturation",
            "SD_Matrix2Saturation",
            "SD_Matrix3Saturation",
            "SD_Matrix4Saturation",
            "SD_Matrix5Saturation",
            "SD_Matrix6Saturation",
            "SD_Matrix7Saturation",
            "SD_Matrix8Saturation",
            "SD_Matrix9Saturation",
            "SD_Matrix10Saturation",
            "SD_Matrix11Saturation",
            "SD_Matrix12Saturation",
            "SD_Matrix13Saturation",
            "SD_Matrix14Saturation",
            "SD_Matrix15Saturation",
            "SD_Matrix16Saturation"
        };


        // コンストラクタ
        public MsuSDMatrixPanelControl()
        {
            // Only builds the XAML tree; the panel cannot bind or send until Initialize supplies
            // m_cna and the msu object.
            InitializeComponent();
        }

        /// <summary>
        /// 生成した CommandPanelControl の初期化処理を行います。
        /// </summary>
        /// <param name="cna">Cna クラスライブラリのインスタンス</param>
        /// <param name="msu">Msu の参照</param>
        public void Initialize(Cnalib cna, object msu)
        {
            // Both references are stored before any binding is made, because SetCameraNo and every
            // Send method read m_cna.
            m_cna = cna;
            m_msu = msu;

            // The timer must exist before the camera-number binding below is set, because setting
            // that binding can already raise OnCameraNoChanged, which uses the timer.
            m_cameraChangeTimer = new DispatcherTimer();
            m_cameraChangeTimer.Tick += CameraChangeTimer_Tick;

            // When several camera changes arrive before the Tick, the Tick applies only the number
            // last stored in the Tag, so a burst of changes ends in a single rebind.
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            // View からデータバインディングのために使用するプロパティを作る
            // （カメラ番号の変更通知ができる所）

            // カメラ番号の変更通知ができる仕組みが無いので、
            // 親から受け取ってデータバインディングさせる
            var b = new Binding();
            b.Source = m_msu;
            b.Path = new PropertyPath("MsuCameraNo");
            b.Mode = BindingMode.OneWay;
            // OneWay, so the panel reads the camera number but never writes it back to the msu
            // object.
            BindingOperations.SetBinding(this, CameraNoProperty, b);

            // MatrixPhase と　v_MatrixHue か v_MatrixSaturation の設定は
            // MatrixPhase が変更された時に行う

            btnSdPresetMatrix.IsEnabled = false;
            // Every control starts disabled, including the preset button above. They become
            // enabled only through the enable bindings that SetCameraNo creates once a camera
            // number is applied.
            btnSdUserMatrix.IsEnabled = false;
            RG.Enable = false
                ;
            GB.Enable = false;
            BR.Enable = false;
            RB.Enable = false;
            GR.Enable = false;
            BG.Enable = false;

            btnSdMultiMatrix.IsEnabled = false;

            btnAllClear.IsEnabled = false;

            Phase.Enable = false;
            Hue.Enable = false;
            Saturation.Enable = false;
        }

        /// <summary>
        /// Cna クラスライブラリのインスタンスを返す
        /// </summary>
        /// <returns>Cna クラスライブラリのインスタンス</returns>
        public Cnalib GetCna()
        {
            return m_cna;
        }

        /// <summary>
        /// コントロールパネル名を返す
        /// </summary>
        /// <returns>コントロールパネル名</returns>
        public string GetPanelName()
        {
            return "SD Matrix";
        }

        /// <summary>
        /// コントロールパネルのＩＤを返す
        /// </summary>
        /// <returns>コントロールパネルＩＤ</returns>
        public PanelId GetPanelId()
        {
            return PanelId.PI_SD_MATRIX;
        }

        /// <summary>
        /// カメラ番号を返す
        /// </summary>
        /// <returns>カメラ番号</returns>
        public int GetCameraNo()
        {
            // Returns the number last applied by SetCameraNo, which can lag behind MsuCameraNo
            // until the debounce timer fires.
            return m_cameraNo;
        }


        /// <summary>
        /// Does not rebind directly. It stores the new number in the timer's Tag and starts the
        /// timer, so rapid changes end in one SetCameraNo call carrying the last number.
        /// </summary>
        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var panel = (MsuSDMatrixPanelControl)obj;
            // 頻繁にカメラ番号が変更されるので
            // 変更が一定時間なくなってから実行する

            var cameraNo = (int)(obj.GetValue(CameraNoProperty));
            // Read back from the dependency property rather than from args, so the Tag always
            // holds the value currently in effect.
            panel.m_cameraChangeTimer.Tag = cameraNo;

            panel.m_cameraChangeTimer.Start();
        }

        /// <summary>
        /// カメラ番号の変更処理
        /// </summary>
        /// <param name="sender">事象発生元のオブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            var t = sender as DispatcherTimer;
            // Stopped first so that one change produces one SetCameraNo call rather than a call
            // every 10 ms.
            t.Stop();

            var cameraNo = (int)t.Tag;
            // OnCameraNoChanged boxed the Tag as an int, so the cast back to int is exact.
            SetCameraNo(cameraNo);
        }

        /// <summary>
        /// カメラ番号を変更する
        /// </summary>
        /// <param name="cameraNo">カメラ番号</param>
        private void SetCameraNo(int cameraNo)
        {
            // Set before rebinding, because AddBindingCollection and
            // BindingMatrixHueAndSaturationByPhase read m_cameraNo to choose the source object.
            m_cameraNo = cameraNo;

            // 普通のボタンではカメラ番号が変更されたときに
            // 値をクリアして再設定してくれるのだが
            // このカスタムボタンではクリアされず、例外が発生した。
            // そのため手動でクリアする必要があるらしい

            // プロパティバインディングをクリアする
            if (BindingOperations.IsDataBound(btnSdPresetMatrix, Button.StyleProperty)) { BindingOperations.ClearBinding(btnSdPresetMatrix, Button.StyleProperty); }
            if (BindingOperations.IsDataBound(btnSdPresetMatrix, Button.IsEnabledProperty)) { BindingOperations.ClearBinding(btnSdPresetMatrix, Button.IsEnabledProperty); }

            if (BindingOperations.IsDataBound(btnSdUserMatrix, Button.StyleProperty)) { BindingOperations.ClearBinding(btnSdUserMatrix, Button.StyleProperty); }
            if (BindingOperations.IsDataBound(btnSdUserMatrix, Button.IsEnabledProperty)) { BindingOperations.ClearBinding(btnSdUserMatrix, Button.IsEnabledProperty); }

            // The analog items are cleared in two places: their inner TextBoxControl, where the
            // value text is bound, and their own EnableProperty.
            if (BindingOperations.IsDataBound(RG.TextBoxControl, TextBox.TextProperty)) { BindingOperations.ClearBinding(RG.TextBoxControl, TextBox.TextProperty); }
            if (BindingOperations.IsDataBound(RG, MsuAnalogItemControl.EnableProperty)) { BindingOperations.ClearBinding(RG, MsuAnalogItemControl.EnableProperty); }

            if (BindingOperations.IsDataBound(GB.TextBoxControl, TextBox.TextProperty)) { BindingOperations.ClearBinding(GB.TextBoxControl, TextBox.TextProperty); }
            if (BindingOperations.IsDataBound(GB, MsuAnalogItemControl.EnableProperty)) { BindingOperations.ClearBinding(GB, MsuAnalogItemControl.EnableProperty); }

            if (BindingOperations.IsDataBound(BR.TextBoxControl, TextBox.TextProperty)) { BindingOperations.ClearBinding(BR.TextBoxControl, TextBox.TextProperty); }
            if (BindingOperations.IsDataBound(BR, MsuAnalogItemControl.EnableProperty)) { BindingOperations.ClearBinding(BR, MsuAnalogItemControl.EnableProperty); }

            if (BindingOperations.IsDataBound(GR.TextBoxControl, TextBox.TextProperty)) { BindingOperations.ClearBinding(GR.TextBoxControl, TextBox.TextProperty); }
            if (BindingOperations.IsDataBound(GR, MsuAnalogItemControl.EnableProperty)) { BindingOperations.ClearBinding(GR, MsuAnalogItemControl.EnableProperty); }

            if (BindingOperations.IsDataBound(BG.TextBoxControl, TextBox.TextProperty)) { BindingOperations.ClearBinding(BG.TextBoxControl, TextBox.TextProperty); }
            if (BindingOperations.IsDataBound(BG, MsuAnalogItemControl.EnableProperty)) { BindingOperations.ClearBinding(BG, MsuAnalogItemControl.EnableProperty); }

            if (BindingOperations.IsDataBound(RB.TextBoxControl, TextBox.TextProperty)) { BindingOperations.ClearBinding(RB.TextBoxControl, TextBox.TextProperty); }
            if (BindingOperations.IsDataBound(RB, MsuAnalogItemControl.EnableProperty)) { BindingOperations.ClearBinding(RB, MsuAnalogItemControl.EnableProperty); }

            if (BindingOperations.IsDataBound(btnSdMultiMatrix, Button.StyleProperty)) { BindingOperations.ClearBinding(btnSdMultiMatrix, Button.StyleProperty); }
            if (BindingOperations.IsDataBound(btnSdMultiMatrix, Button.IsEnabledProperty)) { BindingOperations.ClearBinding(btnSdMultiMatrix, Button.IsEnabledProperty); }

            if (BindingOperations.IsDataBound(btnAllClear, Button.IsEnabledProperty)) { BindingOperations.ClearBinding(btnAllClear, Button.IsEnabledProperty); }

            if (BindingOperations.IsDataBound(Phase.TextBoxControl, TextBox.TextProperty)) { BindingOperations.ClearBinding(Phase.TextBoxControl, TextBox.TextProperty); }
            if (BindingOperations.IsDataBound(Phase, MsuNormalItemControl.EnableProperty)) { BindingOperations.ClearBinding(Phase, MsuNormalItemControl.EnableProperty); }

            if (BindingOperations.IsDataBound(Hue.TextBoxControl, TextBox.TextProperty)) { BindingOperations.ClearBinding(Hue.TextBoxControl, TextBox.TextProperty); }
            if (BindingOperations.IsDataBound(Hue, MsuAnalogItemControl.EnableProperty)) { BindingOperations.ClearBinding(Hue, MsuAnalogItemControl.EnableProperty); }

            if (BindingOperations.IsDataBound(Saturation.TextBoxControl, TextBox.TextProperty)) { BindingOperations.ClearBinding(Saturation.TextBoxControl, TextBox.TextProperty); }
            if (BindingOperations.IsDataBound(Saturation, MsuAnalogItemControl.EnableProperty)) { BindingOperations.ClearBinding(Saturation, MsuAnalogItemControl.EnableProperty); }

            // A negative number stops after the clearing, so no control stays bound to any camera.
            if (m_cameraNo >= 0)
            {
                // プロパティのバインディングをする

                // Preset Matrix
                {
                    var b = new Binding();
                    // Every per-camera source is CnaValueArray[m_cameraNo]. The index is not
                    // range-checked here, so m_cameraNo must lie within that array.
                    b.Source = m_cna.CnaValueArray[m_cameraNo];
                    b.Path = new PropertyPath("SD_PresetMatrixOn");
                    b.Mode = BindingMode.OneWay;
                    // The button's look follows SD_PresetMatrixOn through
                    // CnaBoolValueToBlueCustomButtonStyleConverter.
                    b.Converter = new CnaBoolValueToBlueCustomButtonStyleConverter();
                    BindingOperations.SetBinding(btnSdPresetMatrix, Button.StyleProperty, b);
                }
                {
                    // IsEnabled is computed by EnableMultiValueConverter from the five shared
                    // camera states plus SD_PresetMatrixOn.
                    var mb = new MultiBinding();
                    AddBindingCollection(mb.Bindings, "SD_PresetMatrixOn");
                    mb.Converter = new EnableMultiValueConverter();
                    mb.Mode = BindingMode.OneWay;
                    BindingOperations.SetBinding(btnSdPresetMatrix, IsEnabledProperty, mb);
                }

                // User Matrix
                {
                    var b = new Binding();
                    b.Source = m_cna.CnaValueArray[m_cameraNo];
                    b.Path = new PropertyPath("SD_UserMatrixOn");
                    b.Mode = BindingMode.OneWay;
                    b.Converter = new CnaBoolValueToBlueCustomButtonStyleConverter();
                    BindingOperations.SetBinding(btnSdUserMatrix, Button.StyleProperty, b);
                }
                {
                    var mb = new MultiBinding();
                    AddBindingCollection(mb.Bindings, "SD_UserMatrixOn");
                    mb.Converter = new EnableMultiValueConverter();
                    mb.Mode = BindingMode.OneWay;
                    BindingOperations.SetBinding(btnSdUserMatrix, IsEnabledProperty, mb);
                }

                // R-G
                {
                    // The value passes through ShortToNormalPaintDataConverter into the text box.
                    // The binding is OneWay, so typing in the box does not write back to the value
                    // object.
                    var b = new Binding();
                    b.Source = m_cna.CnaValueArray[m_cameraNo];
                    b.Path = new PropertyPath("SD_MatrixRG");
                    b.Mode = BindingMode.OneWay;
                    b.Converter = new ShortToNormalPaintDataConverter();
                    BindingOperations.SetBinding(RG.TextBoxControl, TextBox.TextProperty, b);
                }
                {
                    // Each axis item's Enable uses the shared states plus its own value property,
                    // so each axis can be enabled on its own.
                    var mb = new MultiBinding();
                    AddBindingCollection(mb.Bindings, "SD_MatrixRG");
                    mb.Converter = new EnableMultiValueConverter();
                    mb.Mode = BindingMode.OneWay;
                    BindingOperations.SetBinding(RG, MsuAnalogItemControl.EnableProperty, mb);
                }

                // G-B
                {
                    var b = new Binding();
                    b.Source = m_cna.CnaValueArray[m_cameraNo];
                    b.Path = new PropertyPath("SD_MatrixGB");
                    b.Mode = BindingMode.OneWay;
                    b.Converter = new ShortToNormalPaintDataConverter();
                    BindingOperations.SetBinding(GB.TextBoxControl, TextBox.TextProperty, b);
                }
                {
                    var mb = new MultiBinding();
                    AddBindingCollection(mb.Bindings, "SD_MatrixGB");
                    mb.Converter = new EnableMultiValueConverter();
                    mb.Mode = BindingMode.OneWay;
                    BindingOperations.SetBinding(GB, MsuAnalogItemControl.EnableProperty, mb);
                }

                // B-R
                {
                    var b = new Binding();
                    b.Source = m_cna.CnaValueArray[m_cameraNo];
                    b.Path = new PropertyPath("SD_MatrixBR");
                    b.Mode = BindingMode.OneWay;
                    b.Converter = new ShortToNormalPaintDataConverter();
                    BindingOperations.SetBinding(BR.TextBoxControl, TextBox.TextProperty, b);
                }
                {
                    var mb = new MultiBinding();
                    AddBindingCollection(mb.Bindings, "SD_MatrixBR");
                    mb.Converter = new EnableMultiValueConverter();
                    mb.Mode = BindingMode.OneWay;
                    BindingOperations.SetBinding(BR, MsuAnalogItemControl.EnableProperty, mb);
                }

                // G-R
                {
                    var b = new Binding();
                    b.Source = m_cna.CnaValueArray[m_cameraNo];
                    b.Path = new PropertyPath("SD_MatrixGR");
                    b.Mode = BindingMode.OneWay;
                    b.Converter = new ShortToNormalPaintDataConverter();
                    BindingOperations.SetBinding(GR.TextBoxControl, TextBox.TextProperty, b);
                }
                {
                    var mb = new MultiBinding();
                    AddBindingCollection(mb.Bindings, "SD_MatrixGR");
                    mb.Converter = new EnableMultiValueConverter();
                    mb.Mode = BindingMode.OneWay;
                    BindingOperations.SetBinding(GR, MsuAnalogItemControl.EnableProperty, mb);
                }

                // B-G
                {
                    var b = new Binding();
                    b.Source = m_cna.CnaValueArray[m_cameraNo];
                    b.Path = new PropertyPath("SD_MatrixBG");
                    b.Mode = BindingMode.OneWay;
                    b.Converter = new ShortToNormalPaintDataConverter();
                    BindingOperations.SetBinding(BG.TextBoxControl, TextBox.TextProperty, b);
                }
                {
                    var mb = new MultiBinding();
                    AddBindingCollection(mb.Bindings, "SD_MatrixBG");
                    mb.Converter = new EnableMultiValueConverter();
                    mb.Mode = BindingMode.OneWay;
                    BindingOperations.SetBinding(BG, MsuAnalogItemControl.EnableProperty, mb);
                }

                // R-B
                {
                    var b = new Binding();
                    b.Source = m_cna.CnaValueArray[m_cameraNo];
                    b.Path = new PropertyPath("SD_MatrixRB");
                    b.Mode = BindingMode.OneWay;
                    b.Converter = new ShortToNormalPaintDataConverter();
                    BindingOperations.SetBinding(RB.TextBoxControl, TextBox.TextProperty, b);
                }
                {
                    var mb = new MultiBinding();
                    AddBindingCollection(mb.Bindings, "SD_MatrixRB");
                    mb.Converter = new EnableMultiValueConverter();
                    mb.Mode = BindingMode.OneWay;
                    BindingOperations.SetBinding(RB, MsuAnalogItemControl.EnableProperty, mb);
                }

                // Multi-Matrix
                {
                    // Same style and enable pair as the preset and user switches, here for
                    // SD_MultiMatrixOn.
                    Binding b = new Binding();
                    b.Source = m_cna.CnaValueArray[m_cameraNo];
                    b.Path = new PropertyPath("SD_MultiMatrixOn");
                    b.Mode = BindingMode.OneWay;
                    b.Converter = new CnaBoolValueToBlueCustomButtonStyleConverter();
                    BindingOperations.SetBinding(btnSdMultiMatrix, Button.StyleProperty, b);
                }
                {
                    var mb = new MultiBinding();
                    AddBindingCollection(mb.Bindings, "SD_MultiMatrixOn");
                    mb.Converter = new EnableMultiValueConverter();
                    mb.Mode = BindingMode.OneWay;
                    BindingOperations.SetBinding(btnSdMultiMatrix, IsEnabledProperty, mb);
                }

                // AllClear
                {
                    var mb = new MultiBinding();
                    // Passing null adds no value-specific binding, so only the five shared states
                    // reach the converter.
                    AddBindingCollection(mb.Bindings, null);
                    mb.Converter = new EnableMultiValueConverter();
                    mb.Mode = BindingMode.OneWay;
                    mb.ConverterParameter = (byte)5;//ALLCLEAR ON時以外有効データ
                    BindingOperations.SetBinding(btnAllClear, Button.IsEnabledProperty, mb);
                }

                // 階調位相
                {
                    // Setting this binding raises OnSdMatrixPhaseChanged only when the phase
                    // actually changes. When a camera switch keeps the same phase, the explicit
                    // call at the end of this method is what rebinds Hue and Saturation.
                    DependencyProperty d = SD_MatrixPhaseProperty;
                    var b = new Binding();
                    // The phase comes from m_cna itself, not from the per-camera entry like the
                    // other values.
                    b.Source = m_cna;
                    b.Path = new PropertyPath("SD_MatrixPhase");
                    b.Mode = BindingMode.OneWay;
                    BindingOperations.SetBinding(this, d, b);
                }

                {
                    var b = new Binding();
                    b.Source = m_cna;
                    b.Path = new PropertyPath("SD_MatrixPhase");
                    b.Mode = BindingMode.OneWay;
                    // The Phase field shows the byte as text through
                    // ByteToMatrixMultiPhaseConverter, the class whose m_steps table
                    // Phase_ChangeRel steps through.
                    b.Converter = new ByteToMatrixMultiPhaseConverter();
                    BindingOperations.SetBinding(Phase.TextBoxControl, TextBox.TextProperty, b);
                }

                {
                    var mb = new MultiBinding();
                    AddBindingCollection(mb.Bindings, null);
                    mb.Converter = new EnableMultiValueConverter();
                    mb.Mode = BindingMode.OneWay;
                    // Like All Clear, the Phase item has no value-specific binding, but it passes
                    // (byte)1 as the converter parameter.
                    mb.ConverterParameter = (byte)1;
                    BindingOperations.SetBinding(Phase, MsuNormalItemControl.EnableProperty, mb);
                }

                // 階調位相
                {
                    var b = new Binding();
                    b.Source = m_cna;
                    b.Path = new PropertyPath("SD_MatrixPhase");
                    b.Mode = BindingMode.OneWay;
                    b.Converter = new ByteToMatrixMultiPhaseGraphicConverter();
                    // The dial's Content is built from the same phase byte by
                    // ByteToMatrixMultiPhaseGraphicConverter.
                    BindingOperations.SetBinding(PhaseGraphic, ContentProperty, b);
                }

                // 階調位相の値が存在するなら、Hue と　Saturation に値が存在する
                BindingMatrixHueAndSaturationByPhase(m_cna.SD_MatrixPhase);
            }
        }

        /// <summary>
        /// Bindings に Binding のコレクションを追加する
        /// </summary>
        /// <param name="bindings">Binding のコレクション</param>
        /// <param name="propertyName">プロパティ名</param>
        private void AddBindingCollection(System.Collections.ObjectModel.Collection<BindingBase> bindings, string propertyName)
        {
            // Appends OneWay bindings for the current camera's Connect, CameraPower,
            // ReservePanelActive, Parallel and ReserveIrisMbActive, in that fixed order, then
            // propertyName if it is not null or empty. MultiBinding hands the converter the values
            // in this order, so reordering changes what it receives at each position. With no
            // camera selected it adds nothing.
            if (m_cameraNo >= 0)
            {
                {
                    var b = new Binding();
                    b.Source = m_cna.CnaValueArray[m_cameraNo];
                    b.Path = new PropertyPath("Connect");
                    b.Mode = BindingMode.OneWay;
                    bindings.Add(b);
                }
                {
                    var b = new Binding();
                    b.Source = m_cna.CnaValueArray[m_cameraNo];
                    b.Path = new PropertyPath("CameraPower");
                    b.Mode = BindingMode.OneWay;
                    bindings.Add(b);
                }
                {
                    var b = new Binding();
                    b.Source = m_cna.CnaValueArray[m_cameraNo];
                    b.Path = new PropertyPath("ReservePanelActive");
                    b.Mode = BindingMode.OneWay;
                    bindings.Add(b);
                }
                {
                    var b = new Binding();
                    b.Source = m_cna.CnaValueArray[m_cameraNo];
                    b.Path = new PropertyPath("Parallel");
                    b.Mode = BindingMode.OneWay;
                    bindings.Add(b);
                }
                {
                    var b = new Binding();
                    b.Source = m_cna.CnaValueArray[m_cameraNo];
                    b.Path = new PropertyPath("ReserveIrisMbActive");
                    b.Mode = BindingMode.OneWay;
                    bindings.Add(b);
                }
                // An optional last entry makes the control's enable state also follow its own
                // value property.
                if (!string.IsNullOrEmpty(propertyName))
                {
                    var b = new Binding();
                    b.Source = m_cna.CnaValueArray[m_cameraNo];
                    b.Path = new PropertyPath(propertyName);
                    b.Mode = BindingMode.OneWay;
                    bindings.Add(b);
                }
            }
        }


        /// <summary>
        /// Runs whenever the bound phase changes, whether the change came from the dial, the Phase
        /// field or the camera side, and moves the Hue and Saturation bindings to the new phase.
        /// </summary>
        private static void OnSdMatrixPhaseChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var panel = (MsuSDMatrixPanelControl)obj;

            var phase = (byte)obj.GetValue(SD_MatrixPhaseProperty);
            panel.BindingMatrixHueAndSaturationByPhase(phase);
        }

        /// <summary>
        /// 階調位相の値に対処する、色相と彩度にプロパティバインディングする
        /// </summary>
        /// <param name="phase">階調位相</param>
        private void BindingMatrixHueAndSaturationByPhase(byte phase)
        {
            // 色相のプロパティバインディングをクリアする
            if (BindingOperations.IsDataBound(Hue.TextBoxControl, TextBox.TextProperty)) { BindingOperations.ClearBinding(Hue.TextBoxControl, TextBox.TextProperty); }
            // Both fields are cleared first, so a phase above 15 or a negative camera number
            // leaves them unbound instead of still showing the previous phase.
            if (BindingOperations.IsDataBound(Hue, MsuAnalogItemControl.EnableProperty)) { BindingOperations.ClearBinding(Hue, MsuAnalogItemControl.EnableProperty); }

            // 彩度のプロパティバインディングをクリアする
            if (BindingOperations.IsDataBound(Saturation.TextBoxControl, TextBox.TextProperty)) { BindingOperations.ClearBinding(Saturation.TextBoxControl, TextBox.TextProperty); }
            if (BindingOperations.IsDataBound(Saturation, MsuAnalogItemControl.EnableProperty)) { BindingOperations.ClearBinding(Saturation, MsuAnalogItemControl.EnableProperty); }

            // The camera check comes after the clearing, so calling this with no camera selected
            // still empties both fields.
            if (m_cameraNo >= 0)
            {
                // 色相のプロパティバインディングをする
                if (0 <= phase && phase < m_matrixHuePropName.Count())
                {
                    {
                        // The phase indexes the name table directly: phase 0 binds SD_Matrix1Hue
                        // and phase 15 binds SD_Matrix16Hue.
                        var b = new Binding();
                        b.Source = m_cna.CnaValueArray[m_cameraNo];
                        b.Path = new PropertyPath(m_matrixHuePropName[phase]);
                        b.Mode = BindingMode.OneWay;
                        b.Converter = new ShortToNormalPaintDataConverter();
                        BindingOperations.SetBinding(Hue.TextBoxControl, TextBox.TextProperty, b);
                    }
                    {
                        var mb = new MultiBinding();
                        // The Hue item's enable also includes the same per-phase property, so it
                        // follows that phase's value.
                        AddBindingCollection(mb.Bindings, m_matrixHuePropName[phase]);
                        mb.Converter = new EnableMultiValueConverter();
                        mb.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(Hue, MsuAnalogItemControl.EnableProperty, mb);
                    }
                }

                // 彩度のプロパティバインディングをする
                if (0 <= phase && phase < m_matrixSaturationPropName.Count())
                {
                    {
                        var b = new Binding();
                        b.Source = m_cna.CnaValueArray[m_cameraNo];
                        b.Path = new PropertyPath(m_matrixSaturationPropName[phase]);
                        b.Mode = BindingMode.OneWay;
                        b.Converter = new ShortToNormalPaintDataConverter();
                        BindingOperations.SetBinding(Saturation.TextBoxControl, TextBox.TextProperty, b);
                    }
                    {
                        var mb = new MultiBinding();
                        // Same rule for Saturation: for phase 3 the text and the enable state both
                        // use SD_Matrix4Saturation.
                        AddBindingCollection(mb.Bindings, m_matrixSaturationPropName[phase]);
                        mb.Converter = new EnableMultiValueConverter();
                        mb.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(Saturation, MsuAnalogItemControl.EnableProperty, mb);
                    }
                }
            }
        }


        // プリセットマトリクスボタンのクリックイベント
        // プリセットマトリクスボタンを押した
        private void btnSdPresetMatrix_Click(object sender, RoutedEventArgs e)
        {
            //クリック解放時起動設定の場合、PreviewMouseLeftButtonDownで処理しない
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                // With ButtonTrigger set to Click, this handler sends and the preview handler does
                // nothing. With ClickDown it is the other way round, so one press sends once
                // either way.
                SendPresetMatrix();
            }
        }

        private void btnSdPresetMatrix_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            //クリック押下時起動設定の場合、PreviewMouseLeftButtonDownで処理する
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Msupc1.App.ButtonExecType.Down)
            {
                // The preview event fires on press, before Click, which fires on release over the
                // button.
                SendPresetMatrix();
            }
        }

        /// <summary>
        /// With m_cna.AllOn set, reads the camera's current SD_PresetMatrixOn and sends its inverse
        /// as an absolute value; for example, an m_value of true sends false. Nothing is sent if no
        /// camera is selected or the value is not m_valid.
        /// </summary>
        private void SendPresetMatrix()
        {
            if (m_cna.AllOn)
            {
                if (m_cameraNo >= 0)
                {
                    // Without a valid current value there is nothing to invert, so the press is
                    // ignored.
                    if (m_cna.CnaValueArray[m_cameraNo].SD_PresetMatrixOn.m_valid)
                    {
                        bool flag = !m_cna.CnaValueArray[m_cameraNo].SD_PresetMatrixOn.m_value;
                        // The first argument is true here and false in the other branch, matching
                        // m_cna.AllOn in each.
                        m_cna.SendSDMatrixPresetMatrixOnCom(
                            true,
                            CommandModifier.CM_ABS,
                            flag, false);
                    }
                }
            }
            else
            {
                // Without AllOn the command is relative and its flag argument is false, so the
                // result does not depend on this panel's copy of the value or on m_cameraNo.
                m_cna.SendSDMatrixPresetMatrixOnCom(
                    false,
                    CommandModifier.CM_REL,
                    false,
                    false
                );
            }
        }


        // ユーザマトリクスボタンのクリックイベント
        // ユーザマトリクスボタンを押した
        private void btnSdUserMatrix_Click(object sender, RoutedEventArgs e)
        {
            //クリック解放時起動設定の場合、PreviewMouseLeftButtonDownで処理しない
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendUserMatrix();
            }
        }

        private void btnSdUserMatrix_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            //クリック押下時起動設定の場合、PreviewMouseLeftButtonDownで処理する
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Msupc1.App.ButtonExecType.Down)
            {
                SendUserMatrix();
            }
        }

        /// <summary>
        /// Same toggle rule as SendPresetMatrix, applied to SD_UserMatrixOn through
        /// SendSDMatrixUserMatrixOnCom.
        /// </summary>
        private void SendUserMatrix()
        {
            if (m_cna.AllOn)
            {
                if (m_cameraNo >= 0)
                {
                    if (m_cna.CnaValueArray[m_cameraNo].SD_UserMatrixOn.m_valid)
                    {
                        // For example, an m_value of false sends true with CM_ABS.
                        bool flag = !m_cna.CnaValueArray[m_cameraNo].SD_UserMatrixOn.m_value;
                        m_cna.SendSDMatrixUserMatrixOnCom(
                            true,
                            CommandModifier.CM_ABS,
                            flag, false);
                    }
                }
            }
            else
            {
                m_cna.SendSDMatrixUserMatrixOnCom(
                    false,
                    CommandModifier.CM_REL,
                    false,
                    false
                );
            }
        }


        // SDマルチマトリクスボタンのクリックイベント
        // マルチマトリクスボタンを押した
        private void btnSdMultiMatrix_Click(object sender, RoutedEventArgs e)
        {
            //クリック解放時起動設定の場合、PreviewMouseLeftButtonDownで処理しない
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendMultiMatrix();
            }
        }

        private void btnSdMultiMatrix_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            //クリック押下時起動設定の場合、PreviewMouseLeftButtonDownで処理する
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Msupc1.App.ButtonExecType.Down)
            {
                SendMultiMatrix();
            }
        }

        /// <summary>
        /// Same toggle rule again, for SD_MultiMatrixOn and SendSDMatrixMultiMatrixOnCom.
        /// </summary>
        private void SendMultiMatrix()
        {
            if (m_cna.AllOn)
            {
                if (m_cameraNo >= 0)
                {
                    if (m_cna.CnaValueArray[m_cameraNo].SD_MultiMatrixOn.m_valid)
                    {
                        bool flag = !m_cna.CnaValueArray[m_cameraNo].SD_MultiMatrixOn.m_value;
                        m_cna.SendSDMatrixMultiMatrixOnCom(
                            true,
                            CommandModifier.CM_ABS,
                            flag, false);
                    }
                }
            }
            else
            {
                m_cna.SendSDMatrixMultiMatrixOnCom(
                    false,
                    CommandModifier.CM_REL,
                    false,
                    false
                );
            }
        }


        // AllClearボタンのクリックイベント
        // AllClearボタンを押した
        private void btnAllClear_Click(object sender, RoutedEventArgs e)
        {
            //クリック解放時起動設定の場合、PreviewMouseLeftButtonDownで処理しない
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendAllClear();
            }
        }

        private void btnAllClear_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            //クリック押下時起動設定の場合、PreviewMouseLeftButtonDownで処理する
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Msupc1.App.ButtonExecType.Down)
            {
                SendAllClear();
            }
        }

        /// <summary>
        /// AllClear
        /// </summary>
        private void SendAllClear()
        {
            // 「取り消し」か「OK」かの問い合わせダイアログを出す
            string caption = (string)Application.Current.FindResource("InquireCaption");

            // Sends only after the user confirms with OK; any other dialog result sends nothing.
            // Unlike the switch toggles, it checks neither m_cameraNo nor a valid flag, and it
            // passes m_cna.AllOn through.
            if (MessageBoxBlackWindow.Show(
                    (string)Application.Current.FindResource("MatrixAllClearInquireMessage"),
                    caption,
                    MessageBoxButton.OKCancel
                )
                == MessageBoxResult.OK
            )
            {
                // 「AllClear」を行う
                m_cna.SendSDMatrixAllClearCom(m_cna.AllOn, false);
            }
        }

        /// <summary>
        /// For each axis, the ChangeRel, ChangeAbs and Clear methods differ only in the
        /// CommandModifier. CM_REL and CM_ABS send value unchanged, CM_CLR sends 0, and all of them
        /// pass m_cna.AllOn through without checking m_cameraNo.
        /// </summary>
        private void RG_ChangeRel(short value)
        {
            m_cna.SendSDMatrixRGCom(
                m_cna.AllOn,
                CommandModifier.CM_REL,
                value,
                null,
                false
            );
        }

        /// <summary>
        /// The absolute form sends value itself with CM_ABS; for example, 10 is sent as 10,
        /// whatever the current R-G value is.
        /// </summary>
        private void RG_ChangeAbs(short value)
        {
            m_cna.SendSDMatrixRGCom(
                m_cna.AllOn,
                CommandModifier.CM_ABS,
                value,
                null,
                false
            );
        }

        /// <summary>
        /// Clear sends CM_CLR with 0 as the value. UserMatrixClearPanel calls it first in its
        /// sequence.
        /// </summary>
        private void RG_Clear()
        {
            m_cna.SendSDMatrixRGCom(
                m_cna.AllOn,
                CommandModifier.CM_CLEAR,
                (short)0,
                null,
                false
            );
        }


        /// <summary>
        /// Same three-method pattern as R-G, for the G-B axis through SendSDMatrixGBCom.
        /// </summary>
        private void GB_ChangeRel(short value)
        {
            m_cna.SendSDMatrixGBCom(
                m_cna.AllOn,
                CommandModifier.CM_REL,
                value,
                null,
                false
            );
        }

        private void GB_ChangeAbs(short value)
        {
            m_cna.SendSDMatrixGBCom(
                m_cna.AllOn,
                CommandModifier.CM_ABS,
                value,
                null,
                false
            );
        }

        private void GB_Clear()
        {
            m_cna.SendSDMatrixGBCom(
                m_cna.AllOn,
                CommandModifier.CM_CLEAR,
                (short)0,
                null,
                false
            );
        }


        /// <summary>
        /// Same pattern for the B-R axis through SendSDMatrixBRCom.
        /// </summary>
        private void BR_ChangeRel(short value)
        {
            m_cna.SendSDMatrixBRCom(
                m_cna.AllOn,
                CommandModifier.CM_REL,
                value,
                null,
                false
            );
        }

        private void BR_ChangeAbs(short value)
        {
            m_cna.SendSDMatrixBRCom(
                m_cna.AllOn,
                CommandModifier.CM_ABS,
                value,
                null,
                false
            );
        }

        private void BR_Clear()
        {
            m_cna.SendSDMatrixBRCom(
                m_cna.AllOn,
                CommandModifier.CM_CLEAR,
                (short)0,
                null,
                false
            );
        }


        /// <summary>
        /// Same pattern for the G-R axis through SendSDMatrixGRCom.
        /// </summary>
        private void GR_ChangeRel(short value)
        {
            m_cna.SendSDMatrixGRCom(
                m_cna.AllOn,
                CommandModifier.CM_REL,
                value,
                null,
                false
            );
        }

        private void GR_ChangeAbs(short value)
        {
            m_cna.SendSDMatrixGRCom(
                m_cna.AllOn,
                CommandModifier.CM_ABS,
                value,
                null,
                false
            );
        }

        private void GR_Clear()
        {
            m_cna.SendSDMatrixGRCom(
                m_cna.AllOn,
                CommandModifier.CM_CLEAR,
                (short)0,
                null,
                false
            );
        }


        /// <summary>
        /// Same pattern for the B-G axis through SendSDMatrixBGCom.
        /// </summary>
        private void BG_ChangeRel(short value)
        {
            m_cna.SendSDMatrixBGCom(
                m_cna.AllOn,
                CommandModifier.CM_REL,
                value,
                null,
                false
            );
        }

        private void BG_ChangeAbs(short value)
        {
            m_cna.SendSDMatrixBGCom(
                m_cna.AllOn,
                CommandModifier.CM_ABS,
                value,
                null,
                false
            );
        }

        private void BG_Clear()
        {
            m_cna.SendSDMatrixBGCom(m_cna.AllOn,
                CommandModifier.CM_CLEAR,
                (short)0,
                null,
                false
            );
        }


        /// <summary>
        /// Same pattern for the R-B axis through SendSDMatrixRBCom, which UserMatrixClearPanel
        /// clears last.
        /// </summary>
        private void RB_ChangeRel(short value)
        {
            m_cna.SendSDMatrixRBCom(
                m_cna.AllOn,
                CommandModifier.CM_REL,
                value,
                null,
                false
            );
        }

        private void RB_ChangeAbs(short value)
        {
            m_cna.SendSDMatrixRBCom(
                m_cna.AllOn,
                CommandModifier.CM_ABS,
                value,
                null,
                false
            );
        }

        private void RB_Clear()
        {
            m_cna.SendSDMatrixRBCom(
                m_cna.AllOn,
                CommandModifier.CM_CLEAR,
                (short)0,
                null,
                false
            );
        }

        /// <summary>
        /// Instead of sending a relative command, steps one entry through
        /// ByteToMatrixMultiPhaseConverter.m_steps and sends the new value absolutely. Only the
        /// sign of value counts, so +3 moves one step just as +1 does.
        /// </summary>
        private void Phase_ChangeRel(short value)
        {
            if (m_cameraNo >= 0)
            {
                // A zero delta sends nothing.
                if (value != 0)
                {
                    // 現在の階調位相を取得する
                    byte v = m_cna.SD_MatrixPhase;

                    // 現在の階調位相の位置を取得する
                    int index = -1;
                    // Linear search for the entry whose m_value equals the current phase. If none
                    // matches, index stays -1 and nothing is sent.
                    for (int i = 0; i < ByteToMatrixMultiPhaseConverter.m_steps.Count(); i++)
                    {
                        if (v == ByteToMatrixMultiPhaseConverter.m_steps[i].m_value)
                        {
                            index = i;
                            break;
                        }
                    }

                    // 位置が存在した場合
                    if (index >= 0)
                    {
                        // 位置を変更する
                        if (value > 0)
                        {
                            // index を増やす
                            index++;
                            // Stepping past the last entry wraps to the first: with n entries,
                            // index n-1 plus one becomes 0.
                            if (index >= ByteToMatrixMultiPhaseConverter.m_steps.Count())
                            {
                                index = 0;
                            }
                        }
                        else
                        {
                            // index を減らす
                            index--;
                            // Stepping below the first entry wraps to the last: index 0 minus one
                            // becomes n-1.
                            if (index < 0)
                            {
                                index = ByteToMatrixMultiPhaseConverter.m_steps.Count() - 1;
                            }
                        }

                        // 現在の階調位相を目的の値に変更する
                        v = ByteToMatrixMultiPhaseConverter.m_steps[index].m_value;

                        // 絶対変更する
                        m_cna.SendSDMatrixPhaseCom(
                            m_cna.AllOn,
                            CommandModifier.CM_ABS,
                            v, false
                        );
                    }
                }
            }
        }


        /// <summary>
        /// Hue commands carry m_cna.SD_MatrixPhase, so they act on the currently selected phase,
        /// the same one the Hue field is bound to.
        /// </summary>
        private void Hue_ChangeRel(short value)
        {
            m_cna.SendSDMatrixHueCom(
                m_cna.AllOn,
                CommandModifier.CM_REL,
                m_cna.SD_MatrixPhase,
                value,
                null,
                false
            );
        }

        /// <summary>
        /// The absolute form sends value for the current phase only; the other phases' hue values
        /// are not touched.
        /// </summary>
        private void Hue_ChangeAbs(short value)
        {
            m_cna.SendSDMatrixHueCom(
                m_cna.AllOn,
                CommandModifier.CM_ABS,
                m_cna.SD_MatrixPhase,
                value,
                null,
                false
            );
        }

        /// <summary>
        /// Clears only the current phase's hue, with 0 as the value.
        /// </summary>
        private void Hue_Clear()
        {
            m_cna.SendSDMatrixHueCom(
                m_cna.AllOn,
                CommandModifier.CM_CLEAR,
                m_cna.SD_MatrixPhase,
                (short)0,
                null,
                false
            );
        }


        /// <summary>
        /// Saturation follows the same rule as Hue: every command names the current phase.
        /// </summary>
        private void Saturation_ChangeRel(short value)
        {
            m_cna.SendSDMatrixSaturationCom(
                m_cna.AllOn,
                CommandModifier.CM_REL,
                m_cna.SD_MatrixPhase,
                value,
                null,
                false
            );
        }

        private void Saturation_ChangeAbs(short value)
        {
            m_cna.SendSDMatrixSaturationCom(
                m_cna.AllOn,
                CommandModifier.CM_ABS,
                m_cna.SD_MatrixPhase,
                value,
                null,
                false
            );
        }

        /// <summary>
        /// Clears only the current phase's saturation; MultiMatrixClearPanel pairs it with
        /// Hue_Clear.
        /// </summary>
        private void Saturation_Clear()
        {
            m_cna.SendSDMatrixSaturationCom(m_cna.AllOn,
                CommandModifier.CM_CLEAR,
                m_cna.SD_MatrixPhase,
                (short)0,
                null,
                false
            );
        }

        /// <summary>
        /// After OK, clears the six axis values in a fixed order; after any other result nothing is
        /// sent.
        /// </summary>
        private void UserMatrixClearPanel()
        {
            // 「取り消し」か「OK」かの問い合わせダイアログを出す
            string caption = (string)Application.Current.FindResource("AllClearCaption");

            if (MessageBoxBlackWindow.Show(
                    (string)Application.Current.FindResource("AnalogClearPanelInquireMessage"),
                    caption,
                    MessageBoxButton.OKCancel
                )
                == MessageBoxResult.OK
            )
            {
                RG_Clear();
                // Each Thread.Sleep blocks the calling thread, so the five pauses hold it for
                // about 5 × 18 = 90 ms in total.
                Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);   	//送受信処理完了待ち
                GB_Clear();
                Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                BR_Clear();
                Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                GR_Clear();
                Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                BG_Clear();
                Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                RB_Clear();
            }
        }

        /// <summary>
        /// Clears only the Hue and Saturation of the current phase, with one 18 ms pause between
        /// them, and only after OK.
        /// </summary>
        private void MultiMatrixClearPanel()
        {
            // 「取り消し」か「OK」かの問い合わせダイアログを出す
            string caption = (string)Application.Current.FindResource("AllClearCaption");

            if (MessageBoxBlackWindow.Show(
                    (string)Application.Current.FindResource("AnalogClearPanelInquireMessage"),
                    caption,
                    MessageBoxButton.OKCancel
                )
                == MessageBoxResult.OK
            )
            {
                Hue_Clear();
                Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                Saturation_Clear();
            }
        }

        /// <summary>
        /// Starts a drag on the dial only when Phase is enabled and the left button is down.
        /// Capture keeps MouseMove events coming even after the pointer leaves the 50 × 50 label.
        /// </summary>
        private void PhaseGraphic_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (Phase.Enable)
            {
                if (e.LeftButton == MouseButtonState.Pressed)
                {
                    // マウスキャプチャーする前にフォーカスを当てなけばならない
                    PhaseGraphic.Focus();
                    // Marking the event handled keeps the press from reaching other handlers once
                    // the drag has begun.
                    PhaseGraphic.CaptureMouse();
                    e.Handled = true;
                    return;
                }
            }
            // Otherwise the event is left unhandled and is also passed to this control's
            // OnPreviewMouseDown.
            base.OnPreviewMouseDown(e);
        }

        private void PhaseGraphic_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            // Checking IsMouseCaptured first means only a release that ends a drag is handled
            // here.
            if (PhaseGraphic.IsMouseCaptured)
            {
                PhaseGraphic.ReleaseMouseCapture();
                e.Handled = true;
                return;
            }
            base.OnPreviewMouseUp(e);
        }

        /// <summary>
        /// Sends a phase only during a drag, with a camera selected and Phase enabled. The position
        /// is taken relative to the label itself.
        /// </summary>
        private void PhaseGraphic_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (m_cameraNo >= 0)
            {
                if (Phase.Enable)
                {
                    if (PhaseGraphic.IsMouseCaptured)
                    {
                        // タッチパネル画面上の座標を取得
                        Point pt = e.GetPosition(PhaseGraphic);

                        // (25, 25) is the centre of the 50 × 50 PhaseGraphic label, so the angle
                        // is measured around the middle of the dial.
                        byte phase = PtToPhase(pt, new Point(25,25));
                        // Comparing with the current phase means a drag that stays within one
                        // sector sends nothing after the first change.
                        if (phase != m_cna.SD_MatrixPhase)
                        {
                            // 絶対指定
                            m_cna.SendSDMatrixPhaseCom(
                                m_cna.AllOn,
                                CommandModifier.CM_ABS,
                                phase, false
                            );
                        }

                        // While captured, the move is marked handled even when no command was
                        // sent.
                        e.Handled = true;
                        return;
                    }
                }
            }

            base.OnMouseMove(e);
        }

        /// <summary>
        /// Maps a point to one of sixteen 22.5° sectors around center and returns 0 to 15. Only the
        /// direction counts, not the distance from the centre.
        /// </summary>
        private byte PtToPhase(Point pt, Point center)
        {
            // アークタンジェント
            double r = Math.Atan2(pt.Y - center.Y, pt.X - center.X);

            // a ends up as the angle anticlockwise from the right as seen on screen, in the range
            // above 0 up to 360.
            double a = 0;
            if (r < 0)
            {
                // Above the centre Atan2 is negative, because screen Y grows downward, and its
                // size in degrees is the anticlockwise angle: straight up gives r = -π/2 and a =
                // 90.
                a = Math.Abs(r) * 180 / Math.PI;
            }
            else
            {
                // At or below the centre the angle continues past 180: r = π/2 (straight down)
                // gives 270, r = π (straight left) gives 180, and r = 0 gives 360.
                a = 180 + (Math.PI - r) * 180 / Math.PI;
            }

            byte phase = 0;
            // Each phase k from 1 to 15 covers a sector centred on k × 22.5°, from 11.25 × (2k −
            // 1) up to 11.25 × (2k + 1). Straight up (90°) falls in [78.75, 101.25) and gives 4,
            // straight left gives 8 and straight down gives 12.
            if (((22.5 / 2) * 1) <= a && a < ((22.5 / 2) * 3))
            {
                phase = 1;
            }
            else if (((22.5 / 2) * 3) <= a && a < ((22.5 / 2) * 5))
            {
                phase = 2;
            }
            else if (((22.5 / 2) * 5) <= a && a < ((22.5 / 2) * 7))
            {
                phase = 3;
            }
            else if (((22.5 / 2) * 7) <= a && a < ((22.5 / 2) * 9))
            {
                phase = 4;
            }
            else if (((22.5 / 2) * 9) <= a && a < ((22.5 / 2) * 11))
            {
                phase = 5;
            }
            else if (((22.5 / 2) * 11) <= a && a < ((22.5 / 2) * 13))
            {
                phase = 6;
            }
            else if (((22.5 / 2) * 13) <= a && a < ((22.5 / 2) * 15))
            {
                phase = 7;
            }
            else if (((22.5 / 2) * 15) <= a && a < ((22.5 / 2) * 17))
            {
                phase = 8;
            }
            else if (((22.5 / 2) * 17) <= a && a < ((22.5 / 2) * 19))
            {
                phase = 9;
            }
            else if (((22.5 / 2) * 19) <= a && a < ((22.5 / 2) * 21))
            {
                phase = 10;
            }
            else if (((22.5 / 2) * 21) <= a && a < ((22.5 / 2) * 23))
            {
                phase = 11;
            }
            else if (((22.5 / 2) * 23) <= a && a < ((22.5 / 2) * 25))
            {
                phase = 12;
            }
            else if (((22.5 / 2) * 25) <= a && a < ((22.5 / 2) * 27))
            {
                phase = 13;
            }
            else if (((22.5 / 2) * 27) <= a && a < ((22.5 / 2) * 29))
            {
                phase = 14;
            }
            else if (((22.5 / 2) * 29) <= a && a < ((22.5 / 2) * 31))
            {
                phase = 15;
            }
            else
            {
                // Anything below 11.25° or from 348.75° up to 360° lands here. So the sector
                // pointing right is phase 0, and so is a point exactly on the centre, where
                // Atan2(0, 0) returns 0 and a becomes 360.
                phase = 0;
            }

            return phase;
        }
    }
}
