/*
 * Builds one camera tile whose look is driven entirely by WPF bindings set up in the constructor,
 * and turns mouse and menu input into selection events for whoever subscribes. Per-camera state in
 * cna.CnaValueArray[cameraNo], the msu object and the App feed converters that set the background,
 * enabled state, button style and call border directly. Tally and connection state go through
 * converters into two byte dependency properties, whose static change callbacks repaint the
 * indicator labels and borders. Clicks, double-clicks, presses and the three routed commands all
 * end in FireCameraSelected or FireCameraSelectWithCall, which pass the camera number and flags to
 * the subscribers.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Input;

using Telririx.Msupc1;
using Telririx.Common.MsuResources;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;

namespace Telririx.Controls.MsuMiniCameraPanel
{
    /// <summary>
    /// Interaction logic for MsuMiniCameraPanelControl.xaml
    /// </summary>
    public partial class MsuMiniCameraPanelControl : UserControl
    {
        //--- コマンド定義
        public static RoutedCommand CamselWithActiveCommand = new RoutedCommand();
        /// <summary>
        /// Static, so one command instance is shared by every tile; routing from each MenuItem
        /// reaches the CommandBindings of the tile that owns the menu, so the handlers always act
        /// on that tile's camera number.
        /// </summary>
        public static RoutedCommand CamselWithParallelCommand = new RoutedCommand();
        public static RoutedCommand CamselWithCallCommand = new RoutedCommand();

        //--- デリゲート定義
        public delegate void CameraSelectDelegate(int cam_no, bool with_active, bool with_parallel);
        /// <summary>
        /// Signature of CameraSelectWithCall, which carries only the camera number; the call action
        /// has no active or parallel flags.
        /// </summary>
        public delegate void CameraSelectWithCallDelegate(int cam_no);

        /// <summary>
        /// Holds the byte that TallyMultiValueConverter derives from Connect, TallyR, TallyG and
        /// TallyY; OnTallyChanged turns it into indicator brushes. The default is 0 and the
        /// callback runs only when the value changes, so a first value of 0 leaves the XAML brushes
        /// as they are instead of the off brushes.
        /// </summary>
        public static readonly DependencyProperty TallyProperty
               = DependencyProperty.Register("Tally", typeof(byte), typeof(MsuMiniCameraPanelControl),
               new PropertyMetadata(OnTallyChanged));

        /// <summary>
        /// Holds the byte that ConnectionIndicatorMultiValueConverter derives from Connect,
        /// PanelActive, ReservePanelActive and Parallel; OnConnectionChanged paints lblActive and
        /// bdrActive from it.
        /// </summary>
        public static readonly DependencyProperty ConnectionProperty
            = DependencyProperty.Register("Connection", typeof(byte), typeof(MsuMiniCameraPanelControl),
            new PropertyMetadata(OnConnectionChanged));

        //--- 本体のプロパティ定義
        private Cnalib m_cna = null;
        /// <summary>
        /// Used only as a binding source for its MsuCameraNo property, so an object of any type
        /// works as long as it exposes that property for binding.
        /// </summary>
        private object m_msu = null;
        /// <summary>
        /// Stays -1 when the constructor receives a negative camera number; in that case no
        /// bindings are made.
        /// </summary>
        private int m_cameraButtonNo = -1;
        public int CameraButtonNo { get { return m_cameraButtonNo; } }
        /// <summary>
        /// Exposes the numbered button as a Button, so the element declared in XAML as CustomButton
        /// is assignable to Button.
        /// </summary>
        public System.Windows.Controls.Button CameraSelectButton { get { return btnCamNo; } }

        public MsuMiniCameraPanelControl(Cnalib cna, object msu, int cameraNo)
        {
            // Runs before the camera number check, so the named elements exist even when the tile
            // is left unbound.
            InitializeComponent();

            // カメラNoは0以上を想定
            if (cameraNo >= 0)
            {
                // Needed only as the source of AllTargetVisiblity in the button style
                // multibinding.
                App app = (App)Application.Current;
                m_cna = cna;
                m_msu = msu;
                m_cameraButtonNo = cameraNo;

                // カメラNo
                btnCamNo.Content = m_cameraButtonNo.ToString();

                // ボタンの背景色はカメラNoに紐づきパラレル制御に反映される背景色
                Binding bindCamselButtonBg = new Binding("MsuCameraNo");
                // The converter gets the msu's MsuCameraNo together with this tile's number as the
                // parameter, so each tile works out its own background from the single shared
                // MsuCameraNo.
                bindCamselButtonBg.Source = m_msu;
                bindCamselButtonBg.Converter = new CameraSelectPanelBackgroundConverter();
                bindCamselButtonBg.ConverterParameter = m_cameraButtonNo;
                bindCamselButtonBg.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(bdrMain, Border.BackgroundProperty, bindCamselButtonBg);

                // カメラ接続状態でボタンの有効/無効を切り替え（未接続であればグレーアウト）
                Binding bindCnButtonState = new Binding("Connect");
                // The same cameraNo is both the label on the button and the index into
                // CnaValueArray, so the tile numbered 3 binds to CnaValueArray[3].
                bindCnButtonState.Source = m_cna.CnaValueArray[m_cameraButtonNo];
                bindCnButtonState.Mode = BindingMode.OneWay;
                // IsEnabled follows Connect, so the mouse handlers and the context menu on the
                // button work only while the camera is connected.
                BindingOperations.SetBinding(btnCamNo, Button.IsEnabledProperty, bindCnButtonState);

                // ボタンスタイルをコードにバインディング（App.xamlからスタイルを参照する場合にデータバインディングは機能しないため）
                if (BindingOperations.IsDataBound(btnCamNo, FrameworkElement.StyleProperty))
                {
                    // Drops any binding already on Style so that the multibinding built below is
                    // the only thing that sets it.
                    BindingOperations.ClearBinding(btnCamNo, FrameworkElement.StyleProperty);
                }

                // The four inputs reach CameraNoButtonStyleAllTargetMultiValueConverter in the
                // order they are added here, with the camera number as the parameter, so
                // reordering the Add calls changes which value the converter sees at each index.
                MultiBinding multiBindCamselButtonStall = new MultiBinding();
                multiBindCamselButtonStall.Bindings.Add(new Binding("Connect") { Source = m_cna.CnaValueArray[m_cameraButtonNo], Mode = BindingMode.OneWay });
                multiBindCamselButtonStall.Bindings.Add(new Binding("AllOn") { Source = m_cna, Mode = BindingMode.OneWay });
                multiBindCamselButtonStall.Bindings.Add(new Binding("MsuCameraNo") { Source = m_msu, Mode = BindingMode.OneWay });
                multiBindCamselButtonStall.Bindings.Add(new Binding("AllTargetVisiblity") { Source = app, Mode = BindingMode.OneWay });

                multiBindCamselButtonStall.Converter = new CameraNoButtonStyleAllTargetMultiValueConverter();
                multiBindCamselButtonStall.ConverterParameter = m_cameraButtonNo;
                multiBindCamselButtonStall.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(btnCamNo, FrameworkElement.StyleProperty, multiBindCamselButtonStall);

                // コールインジケータ（接続が確立 and コールソースならコールインジケータが点灯）
                if (BindingOperations.IsDataBound(lblCall, Border.BorderBrushProperty))
                {
                    BindingOperations.ClearBinding(lblCall, Border.BorderBrushProperty);
                }

                // Connect and Call feed CallIndicatorBgMultiValueConverter, which sets the brush
                // of the outer 3-pixel border lblCall directly, with no dependency property in
                // between.
                MultiBinding multiBindCall = new MultiBinding();
                multiBindCall.Bindings.Add(new Binding("Connect") { Source = m_cna.CnaValueArray[m_cameraButtonNo], Mode = BindingMode.OneWay });
                multiBindCall.Bindings.Add(new Binding("Call") { Source = m_cna.CnaValueArray[m_cameraButtonNo], Mode = BindingMode.OneWay });

                multiBindCall.Converter = new CallIndicatorBgMultiValueConverter();
                multiBindCall.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(lblCall, Border.BorderBrushProperty, multiBindCall);

                // タリーインジケータ
                if (BindingOperations.IsDataBound(this, TallyProperty))
                {
                    BindingOperations.ClearBinding(this, TallyProperty);
                }

                // The result goes to TallyProperty rather than to a brush, because OnTallyChanged
                // must set six brushes on three labels and three borders from one value.
                MultiBinding multiBindTallyIndicatorBg = new MultiBinding();
                multiBindTallyIndicatorBg.Bindings.Add(new Binding("Connect") { Source = m_cna.CnaValueArray[m_cameraButtonNo], Mode = BindingMode.OneWay });
                multiBindTallyIndicatorBg.Bindings.Add(new Binding("TallyR") { Source = m_cna.CnaValueArray[m_cameraButtonNo], Mode = BindingMode.OneWay });
                multiBindTallyIndicatorBg.Bindings.Add(new Binding("TallyG") { Source = m_cna.CnaValueArray[m_cameraButtonNo], Mode = BindingMode.OneWay });
                multiBindTallyIndicatorBg.Bindings.Add(new Binding("TallyY") { Source = m_cna.CnaValueArray[m_cameraButtonNo], Mode = BindingMode.OneWay });

                multiBindTallyIndicatorBg.Converter = new TallyMultiValueConverter();
                multiBindTallyIndicatorBg.Mode = BindingMode.OneWay;

                // Setting this binding pushes the first converted value into TallyProperty, which
                // calls OnTallyChanged if that value is not 0.
                BindingOperations.SetBinding(this, TallyProperty, multiBindTallyIndicatorBg);

                // 接続確立インジケータ
                if (BindingOperations.IsDataBound(this, ConnectionProperty))
                {
                    BindingOperations.ClearBinding(this, ConnectionProperty);
                }

                // Order matters as in the style binding: the converter sees Connect, PanelActive,
                // ReservePanelActive and Parallel at indices 0 to 3.
                MultiBinding multiBindConnectionIndicatorBg = new MultiBinding();
                multiBindConnectionIndicatorBg.Bindings.Add(new Binding("Connect") { Source = m_cna.CnaValueArray[m_cameraButtonNo], Mode = BindingMode.OneWay });
                multiBindConnectionIndicatorBg.Bindings.Add(new Binding("PanelActive") { Source = m_cna.CnaValueArray[m_cameraButtonNo], Mode = BindingMode.OneWay });
                multiBindConnectionIndicatorBg.Bindings.Add(new Binding("ReservePanelActive") { Source = m_cna.CnaValueArray[m_cameraButtonNo], Mode = BindingMode.OneWay });
                multiBindConnectionIndicatorBg.Bindings.Add(new Binding("Parallel") { Source = m_cna.CnaValueArray[m_cameraButtonNo], Mode = BindingMode.OneWay });

                multiBindConnectionIndicatorBg.Converter = new ConnectionIndicatorMultiValueConverter();
                multiBindConnectionIndicatorBg.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(this, ConnectionProperty, multiBindConnectionIndicatorBg);
            }
        }

        #region << XAML added codes >>

        #region Command event

        /// <summary>
        /// Selects the camera with no extra action, and only while App.ButtonTrigger is Click; with
        /// the MouseDown trigger PreviewMouseDown does this instead, so a press never selects
        /// twice.
        /// </summary>
        private void btnCamNo_Click(object sender, RoutedEventArgs e)
        {
            // カメラ選択パネルのアサインボタン
            // 左クリックが有効な場合のみカメラを選択
            App app = (App)Application.Current;
            if (app.ButtonTrigger == App.ButtonExecType.Click)
            {
                FireCameraSelected(m_cameraButtonNo, false, false);
            }
        }

        /// <summary>
        /// A double-click always selects with the active flag set, whatever the trigger mode; with
        /// the MouseDown trigger the first press has already raised a plain selection before this
        /// runs.
        /// </summary>
        private void btnCamNo_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            FireCameraSelected(m_cameraButtonNo, true, false);
        }

        private void btnCamNo_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            App app = (App)Application.Current;
            // Only the left button selects, so a right press that opens the context menu never
            // fires a selection on its own.
            if (e.ChangedButton == MouseButton.Left && app.ButtonTrigger == App.ButtonExecType.Down)
            {
                // マウスダウン
                FireCameraSelected(m_cameraButtonNo, false, false);
            }

            // Active及びParallelのContextMenuを呼び出した際、ContextMenu.
            // Activeを引数としてイベントが起動する場合はContextMenu可視化前にフォーカスを設定しただけではフォーカスを受け取らないが、
            // 受け取るコントロールがContextMenu可視化中も受け渡しを行っていると回避できるのでとりあえず保持しておく。
            btnCamNo.Focus();

        }

        /// <summary>
        /// Headers are rewritten every time the menu opens, so they show the current
        /// ReservePanelActive and Parallel values rather than those at start-up. Items are read by
        /// position: index 0 is the Active entry and index 1 the Parallel entry, so reordering the
        /// MenuItems in XAML changes which header gets which text.
        /// </summary>
        private void btnCamNo_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // ContextMenuのボタンは同システム内の制御ボタンと対になるので
            // データ通信を状態変化に応じて文言を変更
            MenuItem mi = btnCamNo.ContextMenu.Items[0] as MenuItem;
            // The as-cast yields null if the item at that position is not a MenuItem, and the
            // header update is then skipped.
            if (mi != null)
            {
                // The Active header follows ReservePanelActive, not PanelActive, which is what the
                // Parallel command's CanExecute reads.
                if (m_cna.CnaValueArray[this.CameraButtonNo].ReservePanelActive == true)
                {
                    mi.Header = "Active OFF";
                }
                else
                {
                    mi.Header = "Active";
                }
            }

            MenuItem mi2 = btnCamNo.ContextMenu.Items[1] as MenuItem;
            if (mi2 != null)
            {
                if (m_cna.CnaValueArray[this.CameraButtonNo].Parallel == true)
                {
                    mi2.Header = "Parallel OFF";
                }
                else
                {
                    mi2.Header = "Parallel";
                }
            }
        }

        private void CamselWithActiveCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // with Active状態に基づき、選局以外にActive操作も実施する
            FireCameraSelected(m_cameraButtonNo, true, false);
        }

        private void CamselWithActiveCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Always executable, so the Active menu item stays enabled even when the camera is not
            // connected.
            e.CanExecute = true;
        }

        private void CamselWithParallelCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // with Parallel状態に基づき、選局以外にParallel操作も実施する
            FireCameraSelected(m_cameraButtonNo, false, true);
        }

        /// <summary>
        /// Worked cases: Connect true, PanelActive true, Parallel false gives false; Connect true,
        /// PanelActive true, Parallel true gives true; Connect false gives false in every case.
        /// </summary>
        private void CamselWithParallelCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // 以下の全ての条件を満たす場合にのみ実行可能
            // カメラ接続確立
            // パネル制御ActiveがOFF         or  変更しようとする対象がパラレル切り時（ON→OFF）

            bool cn = m_cna.CnaValueArray[this.CameraButtonNo].Connect;
            bool panelctl = m_cna.CnaValueArray[this.CameraButtonNo].PanelActive;
            bool parallel = m_cna.CnaValueArray[this.CameraButtonNo].Parallel;

            // Parallel being true lets the command run even while panel control is active, so
            // parallel can still be switched off.
            e.CanExecute = (cn == true) && (parallel == true || panelctl != true);
        }
        private void CamselWithCallCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // カメラ選択及びコール実行
            FireCameraSelectWithCall(m_cameraButtonNo);
        }

        /// <summary>
        /// WPF queries this to enable or grey out the Call menu item; the result is just Connect
        /// for this camera.
        /// </summary>
        private void CamselWithCallCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // カメラ接続確立の場合にのみ実行可能
            e.CanExecute = m_cna.CnaValueArray[this.CameraButtonNo].Connect;
        }

        #endregion

        #region Fire events

        /// <summary>
        /// カメラ選択イベント
        /// </summary>
        public event CameraSelectDelegate CameraSelected;
        /// <summary>
        /// Raises CameraSelected only when someone subscribes; with no subscriber every selection
        /// input is silently dropped.
        /// </summary>
        protected void FireCameraSelected(int cam_no, bool with_active, bool with_parallel)
        {
            if (CameraSelected != null)
            {
                CameraSelected(cam_no, with_active, with_parallel);
            }
        }

        /// <summary>
        /// カメラ選択イベント（コール発信付き）
        /// </summary>
        public event CameraSelectWithCallDelegate CameraSelectWithCall;
        /// <summary>
        /// Raises CameraSelectWithCall with the camera number only when a handler is attached.
        /// </summary>
        protected void FireCameraSelectWithCall(int cam_no)
        {
            if (CameraSelectWithCall != null)
            {
                CameraSelectWithCall(cam_no);
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// DependencyProperty最小限イベント処理実装
        /// 何かに反応したい場合はこっちではなくコントロール側で実装する。
        /// </summary>
        private static void OnTallyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // The callback is static and shared by all tiles, so the instance whose property
            // changed is taken from obj.
            MsuMiniCameraPanelControl cmpCont = (MsuMiniCameraPanelControl)obj;

            // The current value is read back from the property, so it matches args.NewValue. Every
            // case sets all six brushes, so nothing from the previous state stays on screen.
            // FindResource throws if a brush key is missing from the application resources.
            switch ((byte)obj.GetValue(TallyProperty))
            {
                // Value 1 shows the normal brush on all three segments with shadow borders.
                case 0b0001:
                    cmpCont.bdrTallyLeft.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
                    cmpCont.bdrTallyCenter.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
                    cmpCont.bdrTallyRight.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
                    cmpCont.lblTallyLeft.Background = (Brush)Application.Current.FindResource("brushIndicatorNormal");
                    cmpCont.lblTallyCenter.Background = (Brush)Application.Current.FindResource("brushIndicatorNormal");
                    cmpCont.lblTallyRight.Background = (Brush)Application.Current.FindResource("brushIndicatorNormal");
                    break;
                case 0b0010: //--- タリーR
                    cmpCont.bdrTallyLeft.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
                    cmpCont.bdrTallyCenter.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
                    cmpCont.bdrTallyRight.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
                    cmpCont.lblTallyLeft.Background = (Brush)Application.Current.FindResource("brushCloseIndicatorRed");
                    cmpCont.lblTallyCenter.Background = (Brush)Application.Current.FindResource("brushCloseIndicatorRed");
                    cmpCont.lblTallyRight.Background = (Brush)Application.Current.FindResource("brushCloseIndicatorRed");
                    break;
                case 0b0100: //--- タリーG
                    cmpCont.bdrTallyLeft.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
                    cmpCont.bdrTallyCenter.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
                    cmpCont.bdrTallyRight.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
                    cmpCont.lblTallyLeft.Background = (Brush)Application.Current.FindResource("brushCloseIndicatorGreen");
                    cmpCont.lblTallyCenter.Background = (Brush)Application.Current.FindResource("brushCloseIndicatorGreen");
                    cmpCont.lblTallyRight.Background = (Brush)Application.Current.FindResource("brushCloseIndicatorGreen");
                    break;
                // With two colours the segments are split, for example 0b0110 gives red, red and
                // green from left to right.
                case 0b0110: //--- タリーR,タリーG
                    cmpCont.bdrTallyLeft.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
                    cmpCont.bdrTallyCenter.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
                    cmpCont.bdrTallyRight.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
                    cmpCont.lblTallyLeft.Background = (Brush)Application.Current.FindResource("brushCloseIndicatorRed");
                    cmpCont.lblTallyCenter.Background = (Brush)Application.Current.FindResource("brushCloseIndicatorRed");
                    cmpCont.lblTallyRight.Background = (Brush)Application.Current.FindResource("brushCloseIndicatorGreen");
                    break;
                case 0b1000: //--- タリーY
                    cmpCont.bdrTallyLeft.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
                    cmpCont.bdrTallyCenter.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
                    cmpCont.bdrTallyRight.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
                    cmpCont.lblTallyLeft.Background = (Brush)Application.Current.FindResource("brushIndicatorYellow");
                    cmpCont.lblTallyCenter.Background = (Brush)Application.Current.FindResource("brushIndicatorYellow");
                    cmpCont.lblTallyRight.Background = (Brush)Application.Current.FindResource("brushIndicatorYellow");
                    break;
                // Three-segment patterns put yellow in the centre and the other colour on both
                // sides, and 0b1110 shows red, yellow and green from left to right.
                case 0b1010: //--- タリーR,タリーY
                    cmpCont.bdrTallyLeft.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
                    cmpCont.bdrTallyCenter.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
                    cmpCont.bdrTallyRight.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
                    cmpCont.lblTallyLeft.Background = (Brush)Application.Current.FindResource("brushCloseIndicatorRed");
                    cmpCont.lblTallyCenter.Background = (Brush)Application.Current.FindResource("brushIndicatorYellow");
                    cmpCont.lblTallyRight.Background = (Brush)Application.Current.FindResource("brushCloseIndicatorRed");
                    break;
                case 0b1100: //--- タリーG,タリーY
                    cmpCont.bdrTallyLeft.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
                    cmpCont.bdrTallyCenter.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
                    cmpCont.bdrTallyRight.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
                    cmpCont.lblTallyLeft.Background = (Brush)Application.Current.FindResource("brushCloseIndicatorGreen");
                    cmpCont.lblTallyCenter.Background = (Brush)Application.Current.FindResource("brushIndicatorYellow");
                    cmpCont.lblTallyRight.Background = (Brush)Application.Current.FindResource("brushCloseIndicatorGreen");
                    break;
                case 0b1110: //--- タリーR,タリーG,タリーY
                    cmpCont.bdrTallyLeft.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
                    cmpCont.bdrTallyCenter.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
                    cmpCont.bdrTallyRight.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
                    cmpCont.lblTallyLeft.Background = (Brush)Application.Current.FindResource("brushCloseIndicatorRed");
                    cmpCont.lblTallyCenter.Background = (Brush)Application.Current.FindResource("brushIndicatorYellow");
                    cmpCont.lblTallyRight.Background = (Brush)Application.Current.FindResource("brushCloseIndicatorGreen");
                    break;
                // Catches 0 and every value not listed above, such as 0b0011, so any pattern the
                // converter produces outside these cases shows the off brushes.
                default: //--- 消灯
                    cmpCont.bdrTallyLeft.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorOffShadow");
                    cmpCont.bdrTallyCenter.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorOffShadow");
                    cmpCont.bdrTallyRight.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorOffShadow");
                    cmpCont.lblTallyLeft.Background = (Brush)Application.Current.FindResource("brushIndicatorOff");
                    cmpCont.lblTallyCenter.Background = (Brush)Application.Current.FindResource("brushIndicatorOff");
                    cmpCont.lblTallyRight.Background = (Brush)Application.Current.FindResource("brushIndicatorOff");
                    break;
            }
        }

        /// <summary>
        /// DependencyProperty最小限イベント処理実装
        /// 何かに反応したい場合はこっちではなくコントロール側で実装する。
        /// </summary>
        private static void OnConnectionChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // As with tally, the static callback gets the tile from obj and sets both the label
            // background and the border brush in every branch.
            MsuMiniCameraPanelControl cmpCont = (MsuMiniCameraPanelControl)obj;

            switch ((byte)obj.GetValue(ConnectionProperty))
            {
                // Value 1 alone lights yellow; any listed value with bit 1 set but bit 3 clear (3,
                // 7 or 15) lights green, and 9 or 11 light orange.
                case 0b0001:
                    cmpCont.lblActive.Background = (Brush)Application.Current.FindResource("brushIndicatorYellow");
                    cmpCont.bdrActive.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
                    break;
                case 0b0011:
                case 0b0111:
                case 0b1111:
                    cmpCont.lblActive.Background = (Brush)Application.Current.FindResource("brushCloseIndicatorGreen");
                    cmpCont.bdrActive.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
                    break;
                case 0b1001:
                case 0b1011:
                    cmpCont.lblActive.Background = (Brush)Application.Current.FindResource("brushIndicatorOrange");
                    cmpCont.bdrActive.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorShadow");
                    break;
                // Covers 0 and any value not listed, such as 0b0101, so those show the off brush
                // and off shadow.
                default: //--- 消灯
                    cmpCont.lblActive.Background = (Brush)Application.Current.FindResource("brushIndicatorOff");
                    cmpCont.bdrActive.BorderBrush = (Brush)Application.Current.FindResource("brushIndicatorOffShadow");
                    break;
            }
        }
    }
}
