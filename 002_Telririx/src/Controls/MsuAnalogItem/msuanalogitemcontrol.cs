/*
 * Implements a spin-style value editor whose events report changes instead of storing a value.
 * Dragging across the value box raises ChangeRelStart, then a stream of throttled and accelerated
 * ChangeRel deltas, then ChangeRelEnd. Holding the up or down button repeats ChangeRel on a
 * DispatcherTimer. A short click without movement opens a hidden input box, whose text goes to
 * ChangeVal or is parsed through the display binding's converter into ChangeAbs. Subscribing to
 * Clear, ClearPanel or CopyPanel shows the matching context-menu items, and the menus are detached
 * entirely while none has a subscriber. The Enable dependency property gates all input, and
 * turning it off stops any drag, repeat or text entry in progress.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuResources;

namespace Telririx.Controls.MsuAnalogItem {
    /// <summary>
    /// つまみ編集コントロールを提供する。
    /// ・マウスのドラッグによって値を増減させることが出来る。
    /// ・ボタンを押すことによって値を増減させることが出来る。
    /// </summary>
    public partial class MsuAnalogItemControl : UserControl {
        #region event
        /// <summary>
        /// Changeイベント用デリゲート。
        /// つまみのドラッグ開始時に発生する。
        /// </summary>
        public delegate void ChangeRelStartEventHandler();
        /// <summary>
        /// Changeイベントハンドラを取得設定する。
        /// つまみのドラッグ開始時に発生する。
        /// </summary>
        public event ChangeRelStartEventHandler ChangeRelStart;

        /// <summary>
        /// ChangeRelStartイベントを発生させる。
        /// MouseMove/点滅動作の終了通知中に呼ぶ。
        /// </summary>
        /// <param name="value"></param>
        private void FireChangeRelStartEvent() {
            if (ChangeRelStart != null) {
                ChangeRelStart();
            }
        }

        /// <summary>
        /// Changeイベント用デリゲート。
        /// つまみのドラッグ実行中に、移動を「相対量」で通知する際に発生する。
        /// </summary>
        /// <param name="value"></param>
        public delegate void ChangeRelEventHandler(short value);
        /// <summary>
        /// Changeイベントを取得設定する。
        /// つまみのドラッグ実行中に、移動を「相対量」で通知する際に発生する。
        /// </summary>
        public event ChangeRelEventHandler ChangeRel;

        /// <summary>
        /// ChangeRelイベントを発生させる。
        /// MouseMove/点滅動作の終了通知中に呼ぶ。
        /// </summary>
        /// <param name="value"></param>
        private void FireChangeRelEvent(short value) {
            // value is the already clamped delta from a drag step or a button tick; nothing is
            // raised when no handler is attached.
            if (ChangeRel != null) {
                ChangeRel(value);
            }
        }

        /// <summary>
        /// Changeイベント用デリゲート。
        /// つまみのドラッグ終了時に発生する。
        /// </summary>
        public delegate void ChangeRelEndEventHandler();
        /// <summary>
        /// Changeイベントを取得設定する。
        /// つまみのドラッグ終了時に発生する。
        /// </summary>
        public event ChangeRelEndEventHandler ChangeRelEnd;

        /// <summary>
        /// ChangeRelEndイベントを発生させる。
        /// MouseMove/点滅動作の終了通知中に呼ぶ。
        /// </summary>
        /// <param name="value"></param>
        private void FireChangeRelEndEvent() {
            if (ChangeRelEnd != null) {
                ChangeRelEnd();
            }
        }

        /// <summary>
        /// Changeイベント用デリゲート。
        /// ボタン操作による移動を「絶対量」で通知する際に発生する。
        /// </summary>
        /// <param name="value"></param>
        public delegate void ChangeAbsEventHandler(short value);
        /// <summary>
        /// Changeイベントを取得設定する。
        /// ボタン操作による移動を「絶対量」で通知する際に発生する。
        /// </summary>
        public event ChangeAbsEventHandler ChangeAbs;

        /// <summary>
        /// ChangeAbsイベントを発生させる。
        /// ボタン入力値変更通知中に呼ぶ。
        /// </summary>
        /// <param name="value"></param>
        private void FireChangeAbsEvent(short value) {
            if (ChangeAbs != null) {
                ChangeAbs(value);
            }
        }

        /// <summary>
        /// Changeイベント用デリゲート。
        /// 値入力による移動を「絶対量」で通知する際に発生する。
        /// </summary>
        /// <param name="value">入力値</param>
        /// <returns>true=OK入力値が読み取れた場合</returns>
        public delegate bool ChangeValEventHandler(string value);
        /// <summary>
        /// Changeイベントを取得設定する。
        /// 値入力による移動を「絶対量」で通知する際に発生する。
        /// 置き換え、LSU反転の場合はLSUチェックコードをこちらで生成して入力実効を行う。
        /// </summary>
        public event ChangeValEventHandler ChangeVal;

        /// <summary>
        /// ChangeValイベントを発生させる。
        /// ボタン入力値変更通知中に呼ぶ。
        /// </summary>
        /// <param name="value"></param>
        private bool FireChangeValEvent(string value) {
            // With several handlers attached, a multicast delegate returns only the last handler's
            // result, so that handler alone decides whether the text was accepted; with none,
            // false sends _EnterInput on to the converter path.
            return ChangeVal!=null && ChangeVal(value);
        }

        /// <summary>
        /// 追加オベント
        /// </summary>
        public delegate void ClearEventHandler();
        /// <summary>
        /// 設定変更通知イベント
        /// </summary>
        public event ClearEventHandler Clear {
            // Each add or remove re-evaluates menu visibility, so the Clear items are shown
            // exactly while at least one handler is attached.
            add {
                m_clear += value;
                SetMenuItem();
            }
            remove {
                m_clear -= value;
                SetMenuItem();
            }
        }
        /// <summary>
        /// Backing field for Clear; SetMenuItem and ClearCommandCanExecute test it for null to tell
        /// whether anyone listens.
        /// </summary>
        private event ClearEventHandler m_clear;
        /// <summary>
        /// 設定変更通知イベント送出
        /// </summary>
        private void FireClearEvent() {
            if (m_clear != null) {
                m_clear();
            }
        }

        /// <summary>
        /// 追加オベント
        /// </summary>
        public delegate void ClearPanelEventHandler();
        /// <summary>
        /// 設定変更通知イベント
        /// </summary>
        public event ClearPanelEventHandler ClearPanel {
            // Same pattern as Clear: subscribing or unsubscribing immediately updates the Clear
            // Panel items and the separator.
            add {
                m_clear_panel += value;
                SetMenuItem();
            }
            remove {
                m_clear_panel -= value;
                SetMenuItem();
            }
        }
        private event ClearPanelEventHandler m_clear_panel;
        /// <summary>
        /// 設定変更通知イベント送出
        /// </summary>
        private void FireClearPanelEvent() {
            if (m_clear_panel != null) {
                m_clear_panel();
            }
        }

        /// <summary>
        /// 追加オベント
        /// </summary>
        public delegate void CopyPanelEventHandler();
        /// <summary>
        /// 設定変更通知イベント
        /// </summary>
        public event CopyPanelEventHandler CopyPanel {
            // Same pattern as Clear; the Copy Panel handler also decides whether the separator is
            // shown.
            add {
                m_copy_panel += value;
                SetMenuItem();
            }
            remove {
                m_copy_panel -= value;
                SetMenuItem();
            }
        }
        private event CopyPanelEventHandler m_copy_panel;
        /// <summary>
        /// 設定変更通知イベント送出
        /// </summary>
        private void FireCopyPanelEvent() {
            if (m_copy_panel != null) {
                m_copy_panel();
            }
        }

        /// <summary>
        /// Recomputes menu state from the three backing events and applies it identically to the
        /// value box and both buttons, so all three menus always match.
        /// </summary>
        private void SetMenuItem() {
            if (m_clear == null) {
                this.miValue_Clear.Visibility = Visibility.Collapsed;
                this.miUp_Clear.Visibility = Visibility.Collapsed;
                this.miDown_Clear.Visibility = Visibility.Collapsed;
            }
            else {
                this.miValue_Clear.Visibility = Visibility.Visible;
                this.miUp_Clear.Visibility = Visibility.Visible;
                this.miDown_Clear.Visibility = Visibility.Visible;
            }
            if (m_clear_panel == null) {
                this.miValue_ClearPanel.Visibility = Visibility.Collapsed;
                this.miUp_ClearPanel.Visibility = Visibility.Collapsed;
                this.miDown_ClearPanel.Visibility = Visibility.Collapsed;
            }
            else {
                this.miValue_ClearPanel.Visibility = Visibility.Visible;
                this.miUp_ClearPanel.Visibility = Visibility.Visible;
                this.miDown_ClearPanel.Visibility = Visibility.Visible;
            }
            // Because && binds tighter than ||, the separator is shown only when Copy Panel is
            // present and at least one of Clear or Clear Panel sits above it, e.g. Clear plus Copy
            // Panel shows it, Copy Panel alone hides it.
            if(m_clear==null && m_clear_panel==null || m_copy_panel==null) {
                this.miValue_Separator.Visibility = Visibility.Collapsed;
                this.miUp_Separator.Visibility = Visibility.Collapsed;
                this.miDown_Separator.Visibility = Visibility.Collapsed;
            }
            else {
                this.miValue_Separator.Visibility = Visibility.Visible;
                this.miUp_Separator.Visibility = Visibility.Visible;
                this.miDown_Separator.Visibility = Visibility.Visible;
            }
            if (m_copy_panel == null) {
                this.miValue_CopyPanel.Visibility = Visibility.Collapsed;
                this.miUp_CopyPanel.Visibility = Visibility.Collapsed;
                this.miDown_CopyPanel.Visibility = Visibility.Collapsed;
            }
            else {
                this.miValue_CopyPanel.Visibility = Visibility.Visible;
                this.miUp_CopyPanel.Visibility = Visibility.Visible;
                this.miDown_CopyPanel.Visibility = Visibility.Visible;
            }
            // With no handlers at all, the menus are removed from their owners so a right-click
            // opens nothing; the instances are stashed first so they can be put back later.
            if (m_clear == null && m_clear_panel == null && m_copy_panel == null) {
                // The null checks keep the first captured menus; on later calls the owners'
                // ContextMenu is already null and would otherwise overwrite the cache with null.
                if(m_cmValue == null) {
                    m_cmValue = this.textBoxValue.ContextMenu;
                }
                if (m_cmUp == null) {
                    m_cmUp = this.buttonUp.ContextMenu;
                }
                if (m_cmDown == null) {
                    m_cmDown = this.buttonDown.ContextMenu;
                }
                this.textBoxValue.ContextMenu = null;
                this.buttonUp.ContextMenu = null;
                this.buttonDown.ContextMenu = null;
            }
            else {
                // Reattaches only if currently detached, restoring the same instances whose item
                // visibility was just updated above.
                if (this.textBoxValue.ContextMenu == null) {
                    this.textBoxValue.ContextMenu = m_cmValue;
                }
                if (this.buttonUp.ContextMenu == null) {
                    this.buttonUp.ContextMenu = m_cmUp;
                }
                if (this.buttonDown.ContextMenu == null) {
                    this.buttonDown.ContextMenu = m_cmDown;
                }
            }
        }
        #endregion

        #region parameter

        /// <summary>
        /// When true, drag and button deltas are scaled up by MouseAccele or ButtonAccele.
        /// </summary>
        private bool m_bIsAccele = true;
        /// <summary>
        /// 加速処理の有効・無効を設定する。
        /// </summary>
        public bool IsAccele {
            get { return m_bIsAccele; }
            set { m_bIsAccele = value; }
        }
        /// <summary>
        /// Multiplier applied to every delta: a drag step sends pixels times acceleration times
        /// Step, and each button tick sends Step times acceleration.
        /// </summary>
        private int m_nStep = 64;
        /// <summary>
        /// Time of the last drag ChangeRel; its default has zero ticks, which the mouse-move
        /// throttle treats as no previous event, so the first move always fires.
        /// </summary>
        private DateTime m_prevChangeRelMouseTime;
        /// <summary>
        /// ステップ値を設定する。
        /// Changeイベント呼び出し時の、
        /// 絶対値をこのステップ値で除算した、値が引数になる。
        /// </summary>
        public int Step {
            get { return m_nStep; }
            set { m_nStep = value; }
        }
        /// <summary>
        /// Minimum time between drag ChangeRel events; moves arriving sooner are skipped but not
        /// lost, since the position baseline is not advanced for them.
        /// </summary>
        private TimeSpan m_tsMouseInterval = TimeSpan.FromMilliseconds(30);
        private Boolean m_bEnableMouseInterval = true;
        /// <summary>
        /// ドラッグ操作中の操作間隔を設定する。
        /// </summary>
        public int MouseInterval {
            set {
                // Setting any interval turns throttling on; a value of 0 lets every move through
                // because the elapsed time is never below zero.
                m_tsMouseInterval = TimeSpan.FromMilliseconds(value);
                m_bEnableMouseInterval = true;
            }
        }
        /// <summary>
        /// Delay between repeated button ticks after the first, which fires with no delay.
        /// </summary>
        private TimeSpan m_tsButtonInterval = TimeSpan.FromMilliseconds(50);
        /// <summary>
        /// ボタン操作中の操作間隔を設定する。
        /// </summary>
        public int ButtonInterval {
            set { m_tsButtonInterval = TimeSpan.FromMilliseconds(value); }
        }
        private bool m_bIsInput = true;

        /// <summary>
        /// プロパティ、値の数値入力を行うかどうか
        /// </summary>
        public bool IsInput {
            // Controls whether a click on the value opens the text input; the setter also swaps
            // the value box style between two application resources.
            get { return m_bIsInput; }
            set {
                m_bIsInput = value;
                if (m_bIsInput) {
                    // FindResource throws if the key is not found in the application resources.
                    this.textBoxValue.Style = (Style)Application.Current.FindResource("InputEditVisibleTextBoxStyle");
                }
                else {
                    this.textBoxValue.Style = (Style)Application.Current.FindResource("CustomTextBoxStyle");
                }
            }
        }
        private bool m_basis = false;
        /// <summary>
        /// プロパティ、CnaBasis値表示かどうか
        /// </summary>
        public bool IsBasis {
            get { return m_basis; }
            set {
                // Forwards the flag to both text boxes so the display and the input box stay in
                // the same mode.
                m_basis = value;
                if (m_basis) {
                    this.textBoxInput.IsBasis = true;
                    this.textBoxValue.IsBasis = true;
                }
                else {
                    this.textBoxInput.IsBasis =false;
                    this.textBoxValue.IsBasis = false;
                }
            }
        }
        /// <summary>
        /// Exposes the inner label and value box so the host can style or bind them directly.
        /// </summary>
        public Label LabelControl {
            get { return this.labelName; }
        }
        public object LabelContent {
            set { this.labelName.Content = value; }
            get { return this.labelName.Content; }
        }
        public CustomTextBox TextBoxControl {
            get { return this.textBoxValue; }
        }
        /// <summary>
        /// Last alignment applied; kept so SpinboxWidth can reapply it after resizing.
        /// </summary>
        Alignment m_lblAlign = Alignment.Left;
        public Alignment LabelAlignment {
            set
            {
                m_lblAlign = value;
                switch (m_lblAlign)
                {
                    // Top puts the label above the value: its bottom margin reserves the text box
                    // height, the text box hugs the left edge, and the buttons sit just right of
                    // it, the up button raised by the down button's height to stack the pair.
                    case Alignment.Top:
                        this.labelName.Margin = new Thickness(0.0, 0.0, 0.0, this.textBoxValue.Height);
                        this.labelName.Padding = new Thickness(0.0, 0.0, 0.0, 2.0);
                        this.labelName.VerticalContentAlignment = VerticalAlignment.Bottom;
                        this.labelName.HorizontalContentAlignment = HorizontalAlignment.Left;
                        this.textBoxValue.HorizontalAlignment = HorizontalAlignment.Left;
                        this.textBoxInput.HorizontalAlignment = HorizontalAlignment.Left;
                        this.buttonUp.HorizontalAlignment = HorizontalAlignment.Left;
                        this.buttonUp.Margin = new Thickness(this.textBoxValue.Width, 0.0, 0.0, this.buttonDown.Height);
                        this.buttonDown.HorizontalAlignment = HorizontalAlignment.Left;
                        this.buttonDown.Margin = new Thickness(this.textBoxValue.Width, 0.0, 0.0, 0.0);
                        break;
                    // Left puts the label to the left and leaves SpinboxWidth free on the right;
                    // with the default width of 100 this reproduces the XAML's right margin.
                    case Alignment.Left:
                        this.labelName.Margin = new Thickness(0.0, 0.0, this.SpinboxWidth, 0.0);
                        this.labelName.Padding = new Thickness(0.0, 0.0, 4.0, 0.0);
                        this.labelName.VerticalContentAlignment = VerticalAlignment.Center;
                        this.labelName.HorizontalContentAlignment = HorizontalAlignment.Right;
                        this.textBoxValue.HorizontalAlignment = HorizontalAlignment.Right;
                        this.textBoxInput.HorizontalAlignment = HorizontalAlignment.Right;
                        this.buttonUp.HorizontalAlignment = HorizontalAlignment.Right;
                        this.buttonUp.Margin = new Thickness(0.0, 0.0, 0.0, this.buttonDown.Height);
                        this.buttonDown.HorizontalAlignment = HorizontalAlignment.Right;
                        this.buttonDown.Margin = new Thickness(0.0, 0.0, 0.0, 0.0);
                        break;
                }
            }
        }
        private double m_spinboxwidht = 100;
        public double SpinboxWidth {
            get { return m_spinboxwidht; }
            set
            {
                m_spinboxwidht = value;
                // The buttons take a fixed column and the text boxes get the rest: the default 100
                // minus the 16 wide up button gives the XAML's 84.
                double tmpwidth = m_spinboxwidht - this.buttonUp.Width;
                this.textBoxValue.Width = tmpwidth;
                this.textBoxInput.Width = tmpwidth;
                // Reapplying the alignment recomputes the margins that depend on the new widths.
                this.LabelAlignment = m_lblAlign;
            }
        }
        #endregion
         
        #region constructor
        public MsuAnalogItemControl() {
            InitializeComponent();

            // Enable defaults to false, so a new control starts disabled, with a grey label and
            // the No cursor, until the host sets Enable.
            EnableControl((bool)GetValue(EnableProperty));
            
            // No handlers are attached yet, so this hides every item and detaches the three menus,
            // caching them for later.
            SetMenuItem();
        }
        #endregion

        #region routed command
        /// <summary>
        /// コマンド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static RoutedCommand ClearCommand = new RoutedCommand();
        /// <summary>
        /// コントロール内部実行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ClearCommandExecuted(object sender, ExecutedRoutedEventArgs e) {
            FireClearEvent();
        }
        /// <summary>
        /// コントロール内部で発生するコマンド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ClearCommandCanExecute(object sender, CanExecuteRoutedEventArgs e) {
            // The command is available only while Enable is set and someone handles Clear, so a
            // disabled control shows its visible items greyed.
            e.CanExecute = this.Enable && m_clear != null;
        }

        /// <summary>
        /// コマンド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static RoutedCommand ClearPanelCommand = new RoutedCommand();
        /// <summary>
        /// コントロール内部実行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ClearPanelCommandExecuted(object sender, ExecutedRoutedEventArgs e) {
            FireClearPanelEvent();
        }
        /// <summary>
        /// コントロール内部で発生するコマンド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ClearPanelCommandCanExecute(object sender, CanExecuteRoutedEventArgs e) {
            // Same rule as Clear: requires Enable and a ClearPanel handler.
            e.CanExecute = this.Enable && m_clear_panel != null;
        }

        /// <summary>
        /// コマンド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static RoutedCommand CopyPanelCommand = new RoutedCommand();
        /// <summary>
        /// コントロール内部実行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CopyPanelCommandExecuted(object sender, ExecutedRoutedEventArgs e) {
            FireCopyPanelEvent();
        }
        /// <summary>
        /// コントロール内部で発生するコマンド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CopyPanelCommandCanExecute(object sender, CanExecuteRoutedEventArgs e) {
            // Same rule as Clear: requires Enable and a CopyPanel handler.
            e.CanExecute = this.Enable && m_copy_panel != null;
        }
        #endregion

        #region overrided function
        /// <summary>
        /// Maps the pixel distance of one drag step to a multiplier: under 3 px ×1, 3 to 4 ×1.5, 5
        /// to 9 ×2, 10 and up ×3, so quick flicks move the value disproportionately further.
        /// </summary>
        private double MouseAccele(int n) {
            double dbCorrection = 1.0;
            if (n < 3) {
                dbCorrection = 1.0;
            }
            else if (n < 5) {
                dbCorrection = 1.5;
            }
            else if (n < 10) {
                dbCorrection = 2.0;
            }
            else {
                dbCorrection = 3.0;
            }
            return dbCorrection;
        }
        /// <summary>
        /// Maps the tick count of a held button to a multiplier: ticks 1 to 24 ×1, 25 to 49 ×1.5,
        /// 50 to 74 ×2, from 75 ×2.5; at the default 50 ms interval ×1.5 starts after roughly 1.2 s
        /// of holding.
        /// </summary>
        private double ButtonAccele(int n) {
            double dbCorrection = 1.0;
            if (n < 25) {
                dbCorrection = 1.0;
            }
            else if (n < 50) {
                dbCorrection = 1.5;
            }
            else if (n < 75) {
                dbCorrection = 2.0;
            }
            else {
                dbCorrection = 2.5;
            }
            return dbCorrection;
        }
        /// <summary>
        /// Drag anchor and last reported position, both relative to the parent; m_ptStart defines
        /// the click dead zone and m_ptPrev the baseline for the next delta.
        /// </summary>
        private Point m_ptStart, m_ptPrev;
        /// <summary>
        /// Set once the pointer leaves the 10×10 box around m_ptStart; it stays set for the rest of
        /// the drag and blocks opening the input box on release.
        /// </summary>
        private bool m_bMouseMove;

        /// <summary>
        /// Menus held here while SetMenuItem has detached them from their owners.
        /// </summary>
        private ContextMenu m_cmValue = null;
        private ContextMenu m_cmUp = null;
        private ContextMenu m_cmDown = null;

        /// <summary>
        /// マウスボタン押下処理
        /// つまみのドラッグを開始する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxValue_PreviewMouseDown(object sender, MouseButtonEventArgs e) {
            // Only a left press starts a drag; other presses are left unhandled so the right
            // button can still open the context menu.
            if (IsEnabled && e.LeftButton == MouseButtonState.Pressed) {
                // All drag positions use the same parent-relative coordinates, so only differences
                // between them matter.
                m_ptStart = e.GetPosition(this.Parent as IInputElement);
                // つまみ移動初期値の取得
                m_ptPrev = m_ptStart;
                m_bMouseMove = false;
                // Moving focus to buttonUp takes keyboard focus off the text boxes, so an input
                // box left open loses focus.
                this.buttonUp.Focus();
                // ChangeRelStart is raised on every left press, even a plain click that will end
                // up opening the input box; ChangeRelEnd follows on release.
                FireChangeRelStartEvent();
                // Capture keeps the move and release events coming to the value box while the
                // pointer is outside it, and IsMouseCaptured is what the move and up handlers use
                // to tell that a drag is active.
                textBoxValue.CaptureMouse();
                // Marking the press handled keeps the text box from acting on it.
                e.Handled = true;
            }
            else {
                base.OnPreviewMouseDown(e);
            }
        }
        /// <summary>
        /// マウスボタンリリース処理
        /// ドラッグ動作中であれば終了処理を行う。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxValue_PreviewMouseUp(object sender, MouseButtonEventArgs e) {
            // A release within 5 px of the press point, with no excursion in between, counts as a
            // click and opens the text input when input is allowed.
            if (Enable && IsInput && e.ChangedButton == MouseButton.Left) {
                Point ptCurrent = e.GetPosition(this.Parent as IInputElement);
                Rect ri = new Rect(m_ptStart.X - 5, m_ptStart.Y - 5, 10, 10);
                // The rectangle is 10×10 centred on the press, e.g. a press at (100,50) accepts
                // releases from (95,45) to (105,55).
                if (ri.Contains(ptCurrent) && !m_bMouseMove) {
                    ShowInput();

                }
            }
            // ChangeRelEnd is raised only if capture is still held, so a drag already cut short by
            // EnableControl(false) does not raise it a second time.
            if (textBoxValue.IsMouseCaptured) {
                this.FireChangeRelEndEvent();
                textBoxValue.ReleaseMouseCapture();
                e.Handled = true;
            }
            else {
                base.OnPreviewMouseUp(e);
            }
        }
        /// <summary>
        /// マウス移動処理
        /// ドラッグ動作中であれば処理を行う。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxValue_MouseMove(object sender, MouseEventArgs e) {
            // Plain hovering reaches the else branch; only a captured drag produces deltas.
            if (Enable && textBoxValue.IsMouseCaptured) {
                Point ptMouse = e.GetPosition(this.Parent as IInputElement);

                // Once set, m_bMouseMove is not cleared until the next press, so moving out and
                // back still prevents the click.
                if (!m_bMouseMove) {
                    Rect r = new Rect(m_ptStart.X - 5, m_ptStart.Y - 5, 10, 10);
                    if (!r.Contains(ptMouse)) {
                        m_bMouseMove = true;
                    }
                }

                // 描画間隔の計算
                if (m_bEnableMouseInterval && m_prevChangeRelMouseTime.Ticks != 0
                    && (DateTime.Now - m_prevChangeRelMouseTime).TotalMilliseconds < this.m_tsMouseInterval.TotalMilliseconds
                    ) {
                }
                else {
                    // Only the horizontal offset since the last reported point counts; because
                    // m_ptPrev moves only when an event fires, throttled moves fold into the next
                    // delta.
                    short nWidthDiff = (short)(ptMouse.X - m_ptPrev.X);

                    double dbAccele = 1;
                    if (IsAccele) {
                        // Acceleration uses the distance of this single step, so it depends on
                        // pointer speed, not on total travel.
                        dbAccele = MouseAccele(Math.Abs(nWidthDiff));
                    }
                    // The scaled offset is truncated to int before multiplying by Step; e.g. with
                    // Step 64, a 4 px step gives 4 × 1.5 = 6, times 64 = 384, and a −12 px step
                    // gives −36 × 64 = −2304.
                    int nValue = ((int)((double)nWidthDiff * dbAccele)) * Step;
                    short value = 0;
                    // Large steps saturate instead of wrapping, e.g. 200 px × 3 × 64 = 38400 is
                    // reported as 32767.
                    if (nValue > 32767) {
                        value = 32767;
                    }
                    else if (nValue < -32768) {
                        value = -32768;
                    }
                    else {
                        value = (short)nValue;
                    }
                    FireChangeRelEvent(value);

                    // The timestamp is recorded only while throttling is on.
                    if (m_bEnableMouseInterval) {
                        m_prevChangeRelMouseTime = DateTime.Now;
                    }
                    m_ptPrev = new Point(m_ptPrev.X + nWidthDiff, ptMouse.Y);
                }
                // Handled even when throttled, so a drag move never reaches the text box.
                e.Handled = true;
            }
            else {
                base.OnMouseMove(e);
            }
        }

        /// <summary>
        /// ボタン押下処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxInput_PreviewKeyDown(object sender, KeyEventArgs e) {
            // Enter or Return commits the typed text; Escape discards it and closes the box; other
            // keys reach the text box normally.
            base.OnPreviewKeyDown(e);
            if (e.Key == Key.Enter || e.Key == Key.Return) {
                EnterInput();
            }
            else if (e.Key == Key.Escape) {
                HideInput();
            }
        }
        /// <summary>
        /// テキストボックスを消す処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxInput_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e) {
            // Leaving the box by any means, such as clicking elsewhere, discards the typed text
            // without committing it.
            HideInput();
        }
        /// <summary>
        /// テキストボックスを表示する
        /// </summary>
        private void ShowInput() {
            // Ignored if already open, so a second click does not overwrite what is being typed.
            if(this.textBoxInput.Visibility != Visibility.Visible) {
                // The input starts from the displayed text, fully selected so typing replaces it.
                this.textBoxInput.Text = this.textBoxValue.Text;
                this.textBoxInput.Visibility = Visibility.Visible;
                this.textBoxInput.Focus();
                this.textBoxInput.SelectAll();
            }
        }
        /// <summary>
        /// テキストボックスを隠す
        /// </summary>
        private void HideInput() {
            // テキストボックス表示中であれば処理する。
            if (this.textBoxInput.Visibility != Visibility.Hidden) {
                this.textBoxInput.Visibility = Visibility.Hidden;
                // Clears the text, which ShowInput refills from the display the next time.
                this.textBoxInput.Text = "";
            }
        }
        /// <summary>
        /// ボタン決定処理
        /// </summary>
        private void EnterInput() {
            // 入力値をチェックする
            // チェックOKならばテキストボックスを隠す
            if (_EnterInput()) {
                HideInput();
            }
            // チェックNGならば表示値に戻して続行する
            else {
                // On rejection the box stays open, reset to the current displayed value and
                // selected for another try.
                textBoxInput.Text = this.textBoxValue.Text;
                textBoxInput.SelectAll();
            }
           }
        /// <summary>
        /// Returns true only when a handler or the converter accepted the text. ChangeVal is asked
        /// first; if it declines, the text is parsed by ConvertBack of the converter on the value
        /// box's Text binding, and a valid CnaShortValue is sent as ChangeAbs.
        /// </summary>
        private bool _EnterInput() {
            try {
                // 値の取得
                string s = this.textBoxInput.Text;
                // Empty text is rejected outright, so Enter on a blank box resets it to the
                // displayed value.
                if (!string.IsNullOrEmpty(s)) {
                    if(FireChangeValEvent(s)){
                        return true;
                    }
                    else {
                        // ValueからValueValueを取得する
                        Binding binding = BindingOperations.GetBinding(textBoxValue, TextBox.TextProperty);
                        // Without a Text binding or converter there is nothing to parse with, and
                        // the input is rejected.
                        if (binding != null && binding.Converter != null) {
                            // 値のパース
                            CnaShortValue sValue = (CnaShortValue)binding.Converter.ConvertBack(s, null,
                                                                                null, null);
                            if (sValue.m_valid) {
                                // 入力（設定）
                                FireChangeAbsEvent(sValue.m_value);
                                return true;
                            }
                        }
                    }
                }
            }
            catch {
            }
            // Any exception from a handler or the converter is swallowed and reported as
            // rejection.
            return false;
        }

        /// <summary>
        /// 規定タイマー
        /// </summary>
        private DispatcherTimer m_AutoUpTimer;
        /// <summary>
        /// ボタン押下処理
        /// ＋ボタンが押された事による、値の増加処理を開始する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonUp_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
            // Each press restarts the timer: Interval 0 lets the first tick fire as soon as the
            // dispatcher runs, and Tag holds the tick count from 1, which the tick handler reads
            // for acceleration.
            if (Enable) {
                // The timer is created once and reused for every press, so its Tick handler is
                // attached only once.
                if (m_AutoUpTimer == null) {
                    m_AutoUpTimer = new DispatcherTimer();
                    m_AutoUpTimer.Tick += new EventHandler(AutoUpTimer_Tick);
                }
                // 初期値の設定
                m_AutoUpTimer.Interval = TimeSpan.FromMilliseconds(0);
                m_AutoUpTimer.Tag = 1;
                m_AutoUpTimer.Start();
            }
        }
        /// <summary>
        /// ボタンリリース処理
        /// ＋ボタンが押された事による、値の増加処理を終了する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonUp_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e) {
            // Stops repeating on release; EnableControl(false) stops the timer as well.
            if (m_AutoUpTimer != null && m_AutoUpTimer.IsEnabled) {
                m_AutoUpTimer.Stop();
            }
        }

        /// <summary>
        /// 規定タイマー
        /// </summary>
        private DispatcherTimer m_AutoDownTimer;
        /// <summary>
        /// ボタン押下処理
        /// ー値のボタンが押された事による、値の増減処理を開始する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonDown_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
            // Same setup as the up button, with its own timer so both can be driven independently.
            if (Enable) {
                if (m_AutoDownTimer == null) {
                    m_AutoDownTimer = new DispatcherTimer();
                    m_AutoDownTimer.Tick += new EventHandler(AutoDownTimer_Tick);
                }
                // 初期値の設定
                m_AutoDownTimer.Interval = TimeSpan.FromMilliseconds(0);
                m_AutoDownTimer.Tag = 1;
                m_AutoDownTimer.Start();
            }
        }
        /// <summary>
        /// ボタンリリース処理
        /// ー値のボタンが押された事による、値の増減処理を終了する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonDown_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e) {
            if (m_AutoDownTimer != null && m_AutoDownTimer.IsEnabled) {
                m_AutoDownTimer.Stop();
            }
        }

        /// <summary>
        /// ボタン押下時の繰り返し処理を行う
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void AutoUpTimer_Tick(object sender, EventArgs e) {
            // The timer is stopped while the tick is handled and restarted with the regular
            // interval, so only the first tick uses Interval 0.
            DispatcherTimer objTimer = sender as DispatcherTimer;
            objTimer.Stop();
            // 押下継続時間
            int nPushTime = (int)objTimer.Tag;

            double dbAccele = 1;
            if (IsAccele) {
                dbAccele = ButtonAccele(nPushTime);
            }

            // Example with Step 64: ticks 1 to 24 send 64, tick 30 sends 96, and from tick 75 on
            // each sends 160.
            int nValue = (int)(Step * dbAccele);
            short value = 0;
            // Only the upper bound is clamped; with a non-negative Step the product is never
            // negative.
            if (nValue > 32767) {
                value = 32767;
            }
            else {
                value = (short)nValue;
            }
            // Buttons also report through ChangeRel, as relative steps; ChangeRelStart and
            // ChangeRelEnd are not raised for them.
            FireChangeRelEvent(value);


            objTimer.Interval = m_tsButtonInterval;
            // Tag is stored and read as a boxed int, so it must stay an int for the cast above.
            objTimer.Tag = nPushTime + 1;
            objTimer.Start();
        }
        /// <summary>
        /// ボタン押下時の繰り返し処理を行う
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void AutoDownTimer_Tick(object sender, EventArgs e) {
            DispatcherTimer objTimer = sender as DispatcherTimer;
            objTimer.Stop();
            // 押下継続時間
            int nPushTime = (int)objTimer.Tag;

            double dbAccele = 1;
            if (IsAccele) {
                dbAccele = ButtonAccele(nPushTime);
            }

            // Mirror of the up tick with the sign flipped, so the same Step and acceleration give
            // equal and opposite steps; here only the lower bound is clamped.
            int nValue = -(int)(Step * dbAccele);
            short value = 0;
            if (nValue < -32768) {
                value = -32768;
            }
            else {
                value = (short)nValue;
            }
            FireChangeRelEvent(value);

            objTimer.Interval = m_tsButtonInterval;
            objTimer.Tag = nPushTime + 1;
            objTimer.Start();
        }

        /// <summary>
        /// Focusing the button before its menu opens makes the routed menu commands start from
        /// inside this control, where its command bindings handle them.
        /// </summary>
        private void buttonUp_ContextMenuOpening(object sender, ContextMenuEventArgs e) {
            this.buttonUp.Focus();
        }
        private void buttonDown_ContextMenuOpening(object sender, ContextMenuEventArgs e) {
            this.buttonDown.Focus();
        }
        #endregion

        #region enable
        /// <summary>
        /// 操作有効性変更プロパティ
        /// </summary>
        public static readonly DependencyProperty EnableProperty =
            DependencyProperty.Register(
            "Enable", typeof(bool), typeof(MsuAnalogItemControl),
            new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnEnableChanged)));
        /// <summary>
        /// 操作有効性
        /// </summary>
        public bool Enable {
            // Wraps the Enable dependency property, default false; OnEnableChanged passes each
            // change on to EnableControl.
            get { return (bool)GetValue(EnableProperty); }
            set { SetValue(EnableProperty, value); }
        }
        /// <summary>
        /// 表示有効性変更時の処理
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="args"></param>
        private static void OnEnableChanged(DependencyObject obj,
                                            DependencyPropertyChangedEventArgs args) {
            ((MsuAnalogItemControl)obj).EnableControl((bool)obj.GetValue(EnableProperty));
        }
        /// <summary>
        /// 操作有効性変更時の処理
        /// </summary>
        /// <param name="onoff"></param>
        private void EnableControl(bool onoff) {
            // Enable設定
            this.buttonDown.IsEnabled = onoff;
            this.buttonUp.IsEnabled = onoff;
            this.textBoxValue.IsEnabled = onoff;

            // Enabled shows the horizontal-resize cursor for dragging and the brushForeground
            // resource on the label; disabled shows the No cursor and a fixed grey label.
            if (onoff) {
                this.textBoxValue.Cursor = System.Windows.Input.Cursors.ScrollWE;
                this.labelName.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
            }
            else {
                this.textBoxValue.Cursor = System.Windows.Input.Cursors.No;
                this.labelName.Foreground = new SolidColorBrush(Color.FromRgb(104, 104, 104));

                // Disabling tears down every interaction in progress: drag capture, both repeat
                // timers, the input box and any open menu. ChangeRelEnd is raised before
                // releasing capture, so a listener sees the drag end.
                if (this.textBoxValue.IsMouseCaptured) {
                    this.FireChangeRelEndEvent();
                    this.textBoxValue.ReleaseMouseCapture();
                }

                if (m_AutoDownTimer != null && m_AutoDownTimer.IsEnabled) {
                    m_AutoDownTimer.Stop();
                }
                if (m_AutoUpTimer != null && m_AutoUpTimer.IsEnabled) {
                    m_AutoUpTimer.Stop();
                }

                HideInput();

                this.cmValue.IsOpen = false;
                this.cmUp.IsOpen = false;
                this.cmDown.IsOpen = false;
            }
        }
        #endregion
    }
}
