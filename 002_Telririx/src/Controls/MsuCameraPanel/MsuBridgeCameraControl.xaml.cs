/*
 * Shows three status indicators for one camera: a tally lamp row, an auto-setup lamp with a text
 * label, and a cable lamp. The constructor ties three dependency properties (Tally, Auto, Cable)
 * to properties of one element of the Cnalib's CnaValueArray through MultiBindings, and each
 * binding has a converter that folds its source values into a single value. When that converted
 * value changes, WPF runs the property's static callback, which repaints the named XAML borders
 * and labels with brushes looked up from the application resources. If the constructor gets a
 * negative camera number, no bindings are made and the indicators keep their XAML appearance.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;

namespace Telririx.Controls.MsuCameraPanel
{
    /// <summary>
    /// MsuBridgeCameraControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuBridgeCameraControl : UserControl
    {
        /// <summary>
        /// Holds the Cnalib passed to the constructor; it is assigned only when cameraNo is
        /// non-negative, so it stays null otherwise.
        /// </summary>
        private Cnalib m_cna = null;

        #region プロパティ用DependencyProperty

        /// <summary>
        /// Plain read-only property, not a dependency property; it returns the index passed to the
        /// constructor, or -1 when the constructor received a negative number.
        /// </summary>
        public int CameraButtonNo
        {
            get { return m_cameraButtonNo; }
        }

        /// <summary>
        /// Tally状態 プロパティ用DependencyProperty
        /// </summary>
        public static readonly DependencyProperty TallyProperty =
            DependencyProperty.Register("Tally", typeof(byte), typeof(MsuBridgeCameraControl), new PropertyMetadata(OnTallyChanged));

        /// <summary>
        /// Auto状態 プロパティ用DependencyProperty
        /// </summary>
        public static readonly DependencyProperty AutoProperty =
            DependencyProperty.Register("Auto", typeof(AutoStatus), typeof(MsuBridgeCameraControl), new PropertyMetadata(OnAutoChanged));

        /// <summary>
        /// ケーブル状態 プロパティ用DependencyProperty
        /// </summary>
        public static readonly DependencyProperty CableProperty =
            DependencyProperty.Register("Cable", typeof(DiagnosisStatus), typeof(MsuBridgeCameraControl), new PropertyMetadata(DiagnosisStatus.DIAG_UNDEF, OnCableChanged));

        #endregion

        #region フィールド変数
        /// <summary>
        /// Set only by SetCameraNo and separate from m_cameraButtonNo; the bindings never read it.
        /// </summary>
        private int m_cameraNo = -1;
        /// <summary>
        /// Index into CnaValueArray that selects the bound camera element; -1 means the constructor
        /// made no bindings.
        /// </summary>
        private int m_cameraButtonNo = -1;
        #endregion

        #region publicメソッド

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="cna">Cnalibのインスタンス</param>
        /// <param name="cameraNo">カメラのボタン番号</param>
        public MsuBridgeCameraControl(Cnalib cna, int cameraNo)
        {
            // Must run before any SetBinding, because evaluating a binding can raise a change
            // callback that writes to bdrTally*, lblMulti* and bdrCable/lblCable, and those fields
            // are only filled by InitializeComponent.
            InitializeComponent();

            // A negative cameraNo skips every binding and leaves m_cna null, so the three
            // indicators show whatever the XAML defines.
            if (cameraNo >= 0)
            {
                m_cna = cna;
                m_cameraButtonNo = cameraNo;
                // Tally
                if (BindingOperations.IsDataBound(this, TallyProperty))
                {
                    // Removes any binding already on Tally, for example one set in XAML, so the
                    // MultiBinding below becomes its only value source.
                    BindingOperations.ClearBinding(this, TallyProperty);
                }

                // All four sources are the same CnaValueArray element, and the converter receives
                // their values in this order (Connect, TallyR, TallyG, TallyY). Reordering the Add
                // calls changes what the converter sees at each position.
                MultiBinding bindingTally = new MultiBinding();
                bindingTally.Bindings.Add(new Binding("Connect") { Source = m_cna.CnaValueArray[m_cameraButtonNo], Mode = BindingMode.OneWay });
                bindingTally.Bindings.Add(new Binding("TallyR") { Source = m_cna.CnaValueArray[m_cameraButtonNo], Mode = BindingMode.OneWay });
                bindingTally.Bindings.Add(new Binding("TallyG") { Source = m_cna.CnaValueArray[m_cameraButtonNo], Mode = BindingMode.OneWay });
                bindingTally.Bindings.Add(new Binding("TallyY") { Source = m_cna.CnaValueArray[m_cameraButtonNo], Mode = BindingMode.OneWay });
                // The converter's result must be a byte, because Tally is registered as byte and
                // OnTallyChanged unboxes it with a byte cast.
                bindingTally.Converter = new TallyMultiValueConverter();
                bindingTally.Mode = BindingMode.OneWay;
                // Tally has no explicit default, so it starts at byte 0. If the first converted
                // value is also 0, no change occurs and OnTallyChanged does not run; the lamps
                // keep their XAML look until the value first differs.
                BindingOperations.SetBinding(this, TallyProperty, bindingTally);

                // Auto
                if (BindingOperations.IsDataBound(this, AutoProperty))
                {
                    // Clears a prior binding on Auto for the same reason as Tally, so the
                    // MultiBinding below is its only source.
                    BindingOperations.ClearBinding(this, AutoProperty);
                }

                // Ten values from the same camera element, in this order: Connect, then the
                // auto-function states. The converter receives them in this order.
                MultiBinding bindingAuto = new MultiBinding();
                bindingAuto.Bindings.Add(new Binding("Connect") { Source = m_cna.CnaValueArray[m_cameraButtonNo], Mode = BindingMode.OneWay });
                bindingAuto.Bindings.Add(new Binding("BlackABB") { Source = m_cna.CnaValueArray[m_cameraButtonNo], Mode = BindingMode.OneWay });
                bindingAuto.Bindings.Add(new Binding("WhiteAWB") { Source = m_cna.CnaValueArray[m_cameraButtonNo], Mode = BindingMode.OneWay });
                bindingAuto.Bindings.Add(new Binding("Skindetail1AutoHueCh") { Source = m_cna.CnaValueArray[m_cameraButtonNo], Mode = BindingMode.OneWay });
                bindingAuto.Bindings.Add(new Binding("Skindetail2AutoHueCh") { Source = m_cna.CnaValueArray[m_cameraButtonNo], Mode = BindingMode.OneWay });
                bindingAuto.Bindings.Add(new Binding("Skindetail3AutoHueCh") { Source = m_cna.CnaValueArray[m_cameraButtonNo], Mode = BindingMode.OneWay });
                bindingAuto.Bindings.Add(new Binding("ModeLevel") { Source = m_cna.CnaValueArray[m_cameraButtonNo], Mode = BindingMode.OneWay });
                bindingAuto.Bindings.Add(new Binding("WhiteShadingAutoWhiteShading") { Source = m_cna.CnaValueArray[m_cameraButtonNo], Mode = BindingMode.OneWay });
                bindingAuto.Bindings.Add(new Binding("BlackShadingAutoBlackShading") { Source = m_cna.CnaValueArray[m_cameraButtonNo], Mode = BindingMode.OneWay });
                bindingAuto.Bindings.Add(new Binding("ReferenceStore") { Source = m_cna.CnaValueArray[m_cameraButtonNo], Mode = BindingMode.OneWay });
                // The converter must produce an AutoStatus that carries m_connect, m_valid, m_stat
                // and m_label, because OnAutoChanged reads all four fields.
                bindingAuto.Converter = new MultiIndicatorMultiValueConverter();
                bindingAuto.Mode = BindingMode.OneWay;
                // Once set, any change in one of the ten source values re-runs the converter.
                // OnAutoChanged runs only when the resulting AutoStatus differs from the current
                // value.
                BindingOperations.SetBinding(this, AutoProperty, bindingAuto);

                // キャブル
                if (BindingOperations.IsDataBound(this, CableProperty))
                {
                    // Clears a prior binding on Cable so the MultiBinding below is its only
                    // source.
                    BindingOperations.ClearBinding(this, CableProperty);
                }

                // Fourteen values from the same camera element, in this order: Connect, CcuFiber,
                // then the cable diagnosis and cable LED states for the Chu, Ccu and Bpu sides,
                // and finally ChuDiagnosisStatus and CcuDiagnosisStatus. The converter receives
                // them in this order.
                MultiBinding bindingCable = new MultiBinding();
                bindingCable.Bindings.Add(new Binding("Connect") { Source = m_cna.CnaValueArray[m_cameraButtonNo], Mode = BindingMode.OneWay });
                bindingCable.Bindings.Add(new Binding("CcuFiber") { Source = m_cna.CnaValueArray[m_cameraButtonNo], Mode = BindingMode.OneWay });
                bindingCable.Bindings.Add(new Binding("ChuCableDiagnosisStatus") { Source = m_cna.CnaValueArray[m_cameraButtonNo], Mode = BindingMode.OneWay });
                bindingCable.Bindings.Add(new Binding("CcuCableLedStatusSdi") { Source = m_cna.CnaValueArray[m_cameraButtonNo], Mode = BindingMode.OneWay });
                bindingCable.Bindings.Add(new Binding("ChuCableLedStatusCamLevel") { Source = m_cna.CnaValueArray[m_cameraButtonNo], Mode = BindingMode.OneWay });
                bindingCable.Bindings.Add(new Binding("ChuCableLedStatusCamReflection") { Source = m_cna.CnaValueArray[m_cameraButtonNo], Mode = BindingMode.OneWay });
                bindingCable.Bindings.Add(new Binding("BpuCableLedStatusCamLevel") { Source = m_cna.CnaValueArray[m_cameraButtonNo], Mode = BindingMode.OneWay });
                bindingCable.Bindings.Add(new Binding("BpuCableLedStatusCcuLevel") { Source = m_cna.CnaValueArray[m_cameraButtonNo], Mode = BindingMode.OneWay });
                bindingCable.Bindings.Add(new Binding("BpuCableLedStatusCamReflection") { Source = m_cna.CnaValueArray[m_cameraButtonNo], Mode = BindingMode.OneWay });
                bindingCable.Bindings.Add(new Binding("BpuCableLedStatusCcuReflection") { Source = m_cna.CnaValueArray[m_cameraButtonNo], Mode = BindingMode.OneWay });
                bindingCable.Bindings.Add(new Binding("CcuCableLedStatusCcuReflection") { Source = m_cna.CnaValueArray[m_cameraButtonNo], Mode = BindingMode.OneWay });
                bindingCable.Bindings.Add(new Binding("CcuCableLedStatusRx") { Source = m_cna.CnaValueArray[m_cameraButtonNo], Mode = BindingMode.OneWay });
                bindingCable.Bindings.Add(new Binding("ChuDiagnosisStatus") { Source = m_cna.CnaValueArray[m_cameraButtonNo], Mode = BindingMode.OneWay });
                bindingCable.Bindings.Add(new Binding("CcuDiagnosisStatus") { Source = m_cna.CnaValueArray[m_cameraButtonNo], Mode = BindingMode.OneWay });
                // The converter must return a DiagnosisStatus, because OnCableChanged casts the
                // property value to that enum.
                bindingCable.Converter = new CableLedMultiValueConverter();
                bindingCable.Mode = BindingMode.OneWay;
                // Cable's registered default is DIAG_UNDEF. A first converted value of DIAG_UNDEF
                // therefore raises no change and leaves the XAML look in place.
                BindingOperations.SetBinding(this, CableProperty, bindingCable);

            }
        }

        /// <summary>
        /// Only stores the number. The bindings stay on the element chosen by the constructor's
        /// cameraNo, and CameraButtonNo is not affected.
        /// </summary>
        public void SetCameraNo(int cam_no)
        {
            m_cameraNo = cam_no;
        }

        #endregion
        #region ステートの変更

        /// <summary>
        /// Tally プロパティ変更のイベントハンドラ
        /// 状態によってTallyの色を変える
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="args"></param>
        private static void OnTallyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // Reads the value through GetValue rather than args.NewValue; inside a change callback
            // both hold the same value.
            MsuBridgeCameraControl control = (MsuBridgeCameraControl)obj;
            // Each case listed below sets all three lamps and their borders to a fixed pattern, so
            // every change repaints all six elements. Values not listed, for example 3 or 16, fall
            // to default and show the same off look as 0. As traced: 6 gives red, red, green from
            // left to right, and 14 gives red, yellow, green.
            switch ((byte)obj.GetValue(TallyProperty))
            {
                // Off look: off-shadow borders and off backgrounds, the same as the default
                // branch.
                case 0:
                    // Brushes are looked up on every change. Application.Current.FindResource
                    // throws if a key is missing from the resources, so every brush key used here
                    // must be defined.
                    control.bdrTallyLeft.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorOffShadow");
                    control.bdrTallyCenter.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorOffShadow");
                    control.bdrTallyRight.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorOffShadow");
                    control.lblTallyLeft.Background = (Brush)Application.Current.FindResource("brushIndicatorOff");
                    control.lblTallyCenter.Background = (Brush)Application.Current.FindResource("brushIndicatorOff");
                    control.lblTallyRight.Background = (Brush)Application.Current.FindResource("brushIndicatorOff");
                    break;
                // Value 1 keeps the lit border shadow but paints all three lamps with the normal
                // brush rather than a colour.
                case 1:
                    control.bdrTallyLeft.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
                    control.bdrTallyCenter.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
                    control.bdrTallyRight.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
                    control.lblTallyLeft.Background = (Brush)Application.Current.FindResource("brushIndicatorNormal");
                    control.lblTallyCenter.Background = (Brush)Application.Current.FindResource("brushIndicatorNormal");
                    control.lblTallyRight.Background = (Brush)Application.Current.FindResource("brushIndicatorNormal");
                    break;
                // From 2 upward, each case uses the lit border shadow and differs only in the
                // three lamp backgrounds: 2 is all red, 4 all green, 8 all yellow.
                case 2:
                    control.bdrTallyLeft.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
                    control.bdrTallyCenter.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
                    control.bdrTallyRight.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
                    control.lblTallyLeft.Background = (Brush)Application.Current.FindResource("brushIndicatorRed");
                    control.lblTallyCenter.Background = (Brush)Application.Current.FindResource("brushIndicatorRed");
                    control.lblTallyRight.Background = (Brush)Application.Current.FindResource("brushIndicatorRed");
                    break;
                case 4:
                    control.bdrTallyLeft.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
                    control.bdrTallyCenter.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
                    control.bdrTallyRight.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
                    control.lblTallyLeft.Background = (Brush)Application.Current.FindResource("brushIndicatorGreen");
                    control.lblTallyCenter.Background = (Brush)Application.Current.FindResource("brushIndicatorGreen");
                    control.lblTallyRight.Background = (Brush)Application.Current.FindResource("brushIndicatorGreen");
                    break;
                // In the mixed cases the three labels get different brushes: 6 is red, red, green;
                // 10 is red, yellow, red; 12 is green, yellow, green.
                case 6:
                    control.bdrTallyLeft.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
                    control.bdrTallyCenter.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
                    control.bdrTallyRight.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
                    control.lblTallyLeft.Background = (Brush)Application.Current.FindResource("brushIndicatorRed");
                    control.lblTallyCenter.Background = (Brush)Application.Current.FindResource("brushIndicatorRed");
                    control.lblTallyRight.Background = (Brush)Application.Current.FindResource("brushIndicatorGreen");
                    break;
                case 8:
                    control.bdrTallyLeft.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
                    control.bdrTallyCenter.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
                    control.bdrTallyRight.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
                    control.lblTallyLeft.Background = (Brush)Application.Current.FindResource("brushIndicatorYellow");
                    control.lblTallyCenter.Background = (Brush)Application.Current.FindResource("brushIndicatorYellow");
                    control.lblTallyRight.Background = (Brush)Application.Current.FindResource("brushIndicatorYellow");
                    break;
                case 10:
                    control.bdrTallyLeft.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
                    control.bdrTallyCenter.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
                    control.bdrTallyRight.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
                    control.lblTallyLeft.Background = (Brush)Application.Current.FindResource("brushIndicatorRed");
                    control.lblTallyCenter.Background = (Brush)Application.Current.FindResource("brushIndicatorYellow");
                    control.lblTallyRight.Background = (Brush)Application.Current.FindResource("brushIndicatorRed");
                    break;
                case 12:
                    control.bdrTallyLeft.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
                    control.bdrTallyCenter.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
                    control.bdrTallyRight.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
                    control.lblTallyLeft.Background = (Brush)Application.Current.FindResource("brushIndicatorGreen");
                    control.lblTallyCenter.Background = (Brush)Application.Current.FindResource("brushIndicatorYellow");
                    control.lblTallyRight.Background = (Brush)Application.Current.FindResource("brushIndicatorGreen");
                    break;
                case 14:
                    control.bdrTallyLeft.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
                    control.bdrTallyCenter.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
                    control.bdrTallyRight.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
                    control.lblTallyLeft.Background = (Brush)Application.Current.FindResource("brushIndicatorRed");
                    control.lblTallyCenter.Background = (Brush)Application.Current.FindResource("brushIndicatorYellow");
                    control.lblTallyRight.Background = (Brush)Application.Current.FindResource("brushIndicatorGreen");
                    break;
                // Any other byte value shows the same off look as 0.
                default:
                    control.bdrTallyLeft.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorOffShadow");
                    control.bdrTallyCenter.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorOffShadow");
                    control.bdrTallyRight.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorOffShadow");
                    control.lblTallyLeft.Background = (Brush)Application.Current.FindResource("brushIndicatorOff");
                    control.lblTallyCenter.Background = (Brush)Application.Current.FindResource("brushIndicatorOff");
                    control.lblTallyRight.Background = (Brush)Application.Current.FindResource("brushIndicatorOff");
                    break;
            }
        }

        /// <summary>
        /// Auto プロパティ変更のイベントハンドラ
        /// 状態によってAuto表示の色を変える
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="args"></param>
        private static void OnAutoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuBridgeCameraControl control = (MsuBridgeCameraControl)obj;
            // Unboxes the AutoStatus that the converter produced. The code reads its fields in
            // this order: connection first, then validity, then the status value.
            AutoStatus auto = (AutoStatus)obj.GetValue(AutoProperty);

            // 接続
            if (auto.m_connect)
            {
                // While connected, the border always gets the lit shadow. m_valid and m_stat then
                // decide only the label text and the background colour.
                control.bdrMulti.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
                if(auto.m_valid)
                {
                    // The three running states show m_label on a red background. AUTO_NG shows the
                    // same red with " NG" appended, so a label L appears as "L NG".
                    switch (auto.m_stat)
                    {
                        case AutoSetupStatus.AUTO_START:        // 動作中
                        case AutoSetupStatus.AUTO_EXECUTE:      // 動作中
                        case AutoSetupStatus.AUTO_BUSY:  // 動作中
                            control.lblMultiContent.Content = auto.m_label;
                            control.lblMulti.Background = (Brush)Application.Current.FindResource("brushIndicatorRed");
                            break;
                        case AutoSetupStatus.AUTO_NG:           // 終了(NG)
                            control.lblMultiContent.Content = auto.m_label + " NG";
                            control.lblMulti.Background = (Brush)Application.Current.FindResource("brushIndicatorRed");
                            break;
                        // The finished, reset and request states, and any other value, clear the
                        // text and show the normal background. After a run completes, the lamp
                        // therefore looks the same as one that never ran.
                        case AutoSetupStatus.AUTO_OK:           // 終了
                        case AutoSetupStatus.AUTO_RESET_STATUS:           // 初期値
                        case AutoSetupStatus.AUTO_STATUS_REQUEST:         // 結果未確認
                        default:
                            control.lblMultiContent.Content = string.Empty;
                            control.lblMulti.Background = (Brush)Application.Current.FindResource("brushIndicatorNormal");
                            break;
                    }
                }
                else
                {
                    // An invalid status while connected looks the same as a finished one: empty
                    // text and the normal background on a lit border.
                    control.lblMultiContent.Content = string.Empty;
                    control.lblMulti.Background = (Brush)Application.Current.FindResource("brushIndicatorNormal");
                }
            }
            else
            {
                // Disconnection takes precedence over m_valid and m_stat: the text is cleared and
                // both the border and the background switch to the off brushes.
                control.lblMultiContent.Content = string.Empty;
                control.bdrMulti.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorOffShadow");
                control.lblMulti.Background = (Brush)Application.Current.FindResource("brushIndicatorOff");
            }
        }

        /// <summary>
        /// Maps the converted cable diagnosis to one lamp. Only the label background colour and the
        /// border shadow change; no text is set.
        /// </summary>
        private static void OnCableChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuBridgeCameraControl control = (MsuBridgeCameraControl)obj;
            // Unboxes the enum. Because the property defaults to DIAG_UNDEF, this callback runs
            // for DIAG_UNDEF only when the value returns to it from another state.
            DiagnosisStatus diagnosis = (DiagnosisStatus)obj.GetValue(CableProperty);

            switch (diagnosis)
            {
                // Undetermined shows the off look, the same as the default branch.
                case DiagnosisStatus.DIAG_UNDEF: // 結果未確認
                    control.bdrCable.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorOffShadow");
                    control.lblCable.Background = (Brush)Application.Current.FindResource("brushIndicatorOff");
                    break;
                // Normal result: lit border and green lamp.
                case DiagnosisStatus.DIAG_OK: // 正常
                    control.bdrCable.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
                    control.lblCable.Background = (Brush)Application.Current.FindResource("brushIndicatorGreen");
                    break;
                // Warning and error share one look, lit border and red lamp, so they cannot be
                // told apart on this lamp.
                case DiagnosisStatus.DIAG_WARNING: // 異常
                case DiagnosisStatus.DIAG_NG: // エラー
                    control.bdrCable.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
                    control.lblCable.Background = (Brush)Application.Current.FindResource("brushIndicatorRed");
                    break;
                // DIAG_UNKNOWN keeps the lit border but uses the normal brush, which is distinct
                // from both the off look and the coloured states.
                case DiagnosisStatus.DIAG_UNKNOWN: // 準備中
                    control.bdrCable.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
                    control.lblCable.Background = (Brush)Application.Current.FindResource("brushIndicatorNormal");
                    break;
                // DIAG_CARE is the only state shown in yellow.
                case DiagnosisStatus.DIAG_CARE: // 受光
                    control.bdrCable.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
                    control.lblCable.Background = (Brush)Application.Current.FindResource("brushIndicatorYellow");
                    break;
                // Any DiagnosisStatus value not listed above falls back to the off look, the same
                // as DIAG_UNDEF.
                default:
                    control.bdrCable.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorOffShadow");
                    control.lblCable.Background = (Brush)Application.Current.FindResource("brushIndicatorOff");
                    break;
            }
        }
        #endregion
    }
}
