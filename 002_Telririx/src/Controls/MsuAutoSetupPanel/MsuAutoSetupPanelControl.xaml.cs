/*
 * Lets the user start or cancel white balance (AWB), black balance (ABB) and level auto setup for
 * one selected camera, and shows each job's status. Initialize stores the CNA and the msu object,
 * creates a 10 ms timer and binds the msu object's MsuCameraNo to this control. Each camera number
 * change restarts that timer, and its tick calls SetCameraNo, which rebinds the three buttons and
 * labels to that camera's entry in CnaValueArray. Initialize must run before any camera number
 * change, because the change callback uses the timer it creates. Each button press runs a Send
 * method that chooses the command from the job's current status.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Threading;
using System.Collections.ObjectModel;
using CommandPanelIF = Telririx.Common.CommandPanelIF;
using Cnalib = Telririx.Common.CnaClassLibrary.Cnalib;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuResources;
using Telririx.Common.MsuConverter;
using Telririx.CommonControls;
using Telririx.Msupc1;

namespace Telririx.Controls.MsuAutoSetupPanel
{
    /// <summary>
    /// MsuAutoSetupPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuAutoSetupPanelControl : UserControl, CommandPanelIF.ICommandPanel
    {
        
        #region メンバ
        /// <summary>
        /// Set only by Initialize and used for every binding source and every command send.
        /// </summary>
        private Cnalib m_cna;           // CNA
        /// <summary>
        /// Camera number currently applied to the bindings, where -1 means no camera. The Send
        /// methods and SetCameraNo act only when it is 0 or more.
        /// </summary>
        private int m_cameraNo = -1;    // カメラ番号
        /// <summary>
        /// Used both as the binding source for MsuCameraNo and, cast to Window, as the owner of the
        /// confirmation dialog, so it must be a Window whenever a dialog opens.
        /// </summary>
        private object m_msu;
        #endregion

        #region DependencyProperty
        /// <summary>
        /// Registered under the name "MsuCameraNo" with a default of -1. Only a change of value
        /// calls OnCameraNoChanged, so the default alone never triggers a rebind.
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty =
            DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuAutoSetupPanelControl),
            new PropertyMetadata(-1, new PropertyChangedCallback(OnCameraNoChanged)));
        #endregion

        #region カメラ番号変更連続防止関連
        /// <summary>
        /// Defers SetCameraNo to a later dispatcher tick instead of rebinding inside the property
        /// change callback. Its Tag carries the camera number to apply.
        /// </summary>
        DispatcherTimer m_cameraChangeTimer;    // カメラ番号設定連続防止用タイマ
        #endregion

        // コンストラクタ
        public MsuAutoSetupPanelControl()
        {
            InitializeComponent();
        }

        #region 初期化
        public void Initialize(Cnalib cna, object msu)
        {
            m_cna = cna;
            m_msu = msu;

            // カメラ番号変更連続防止用タイマ生成
            m_cameraChangeTimer = new DispatcherTimer();
            m_cameraChangeTimer.Tick += new EventHandler(CameraChangeTimer_Tick);
            // At 10 ms, camera changes that arrive before the tick overwrite Tag, so only the
            // latest number is applied.
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            // 各ボタンにバインディング

            // カメラ番号
            Binding cameraNoBinding = new Binding("MsuCameraNo") { Source = m_msu, Mode = BindingMode.OneWay };
            // OneWay, so the panel only follows the msu object's camera number and never writes it
            // back.
            BindingOperations.SetBinding(this, CameraNoProperty, cameraNoBinding);

            // 各ボタンを「無効」扱いにしておく
            buttonLevel.IsEnabled = false;
            buttonAwb.IsEnabled = false;
            buttonAbb.IsEnabled = false;
        }
        #endregion

        #region CNAを返す
        /// <summary>
        /// Returns the CNA given to Initialize, or null before Initialize has run.
        /// </summary>
        public Cnalib GetCna()
        {
            return m_cna;
        }
        #endregion

        #region ICommandPanel の実装
        /// <summary>
        /// パネル名を返す
        /// </summary>
        /// <returns>パネル名</returns>
        public string GetPanelName()
        {
            return "Auto Setup";
        }
        public CommandPanelIF.PanelId GetPanelId()
        {
            return CommandPanelIF.PanelId.PI_AUTO_SETUP;
        }
        public int GetCameraNo()
        {
            // Returns the number last applied by the timer tick, which can briefly lag behind the
            // bound MsuCameraNo value.
            return m_cameraNo;
        }
        #endregion

        #region カメラ番号設定

        /// <summary>
        /// カメラ変更時の処理
        /// </summary>
        /// <param name="obj">DependencyObject</param>
        /// <param name="args">DependencyPropertyChangedEventArgs</param>
        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // Static callback shared by all instances, so the panel is taken from the sender. The
            // timer field is null if Initialize has not run.
            MsuAutoSetupPanelControl panel = (MsuAutoSetupPanelControl)obj;

            int nCameraNo = (int)obj.GetValue(CameraNoProperty);

            // タイマのTickを捕まえて、１０ｍＳ後にTickイベント（別メソッド）に渡す
            panel.m_cameraChangeTimer.Tag = nCameraNo;
            // Start is called on every change, and the Tag set just before it decides which number
            // the tick applies.
            panel.m_cameraChangeTimer.Start();  
        }

        /// <summary>
        /// Tickイベント
        /// </summary>
        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            DispatcherTimer timer = sender as DispatcherTimer;
            // Stopping first makes the timer fire once per change instead of repeating every 10
            // ms.
            timer.Stop();

            int nCameraNo = (int)timer.Tag;
            this.SetCameraNo(nCameraNo);
        }

        /// <summary>
        /// 指定されたカメラ番号設定し、該当CNAのプロパティにバインド設定する。
        /// </summary>
        /// <param name="cameraNo">カメラ番号</param>
        private void SetCameraNo(int cameraNo)
        {
            // Stored before rebinding, because AddAutoSetupBindingCollection reads m_cameraNo to
            // pick the source entry.
            m_cameraNo = cameraNo;

            // 既存のバインディングを解除
            // AWB
            if (BindingOperations.IsDataBound(buttonAwb, CustomButton.StyleProperty)) { BindingOperations.ClearBinding(buttonAwb, CustomButton.StyleProperty); }
            // Old bindings are cleared first so the controls stop following the previously
            // selected camera's entry. With a negative number they are only cleared, not rebound.
            if (BindingOperations.IsDataBound(buttonAwb, Button.IsEnabledProperty)) { BindingOperations.ClearBinding(buttonAwb, Button.IsEnabledProperty); }
            if (BindingOperations.IsDataBound(lblAwb, Label.ContentProperty)) { BindingOperations.ClearBinding(lblAwb, Label.ContentProperty); }
            // ABB
            if (BindingOperations.IsDataBound(buttonAbb, CustomButton.StyleProperty)) { BindingOperations.ClearBinding(buttonAbb, CustomButton.StyleProperty); }
            if (BindingOperations.IsDataBound(buttonAbb, Button.IsEnabledProperty)) { BindingOperations.ClearBinding(buttonAbb, Button.IsEnabledProperty); }
            if (BindingOperations.IsDataBound(lblAbb, Label.ContentProperty)) { BindingOperations.ClearBinding(lblAbb, Label.ContentProperty); }
            // MODE LEVEL
            if (BindingOperations.IsDataBound(buttonLevel, CustomButton.StyleProperty)) { BindingOperations.ClearBinding(buttonLevel, CustomButton.StyleProperty); }
            if (BindingOperations.IsDataBound(buttonLevel, Button.IsEnabledProperty)) { BindingOperations.ClearBinding(buttonLevel, Button.IsEnabledProperty); }
            if (BindingOperations.IsDataBound(lblLevel, Label.ContentProperty)) { BindingOperations.ClearBinding(lblLevel, Label.ContentProperty); }

            // The number is used directly as an index into CnaValueArray, so a value of 0 or more
            // must be a valid index there.
            if (m_cameraNo >= 0)
            {
                // AWB
                Binding awbStyleBinding = new Binding("WhiteAWB") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay, Converter = new CnaAutoSetupStatusValueToCustomButtonStyleConverter() };
                BindingOperations.SetBinding(buttonAwb, CustomButton.StyleProperty, awbStyleBinding);
                // Enabled state combines the connection, power, ReservePanelActive and Parallel
                // values with the WhiteAWB status, and AutoSetupEnableMultiValueConverter turns
                // them into one value.
                MultiBinding awbEnableBindings = new MultiBinding();
                Collection<BindingBase> awbEnableBindingCollection = awbEnableBindings.Bindings;
                AddAutoSetupBindingCollection(awbEnableBindingCollection, "WhiteAWB");
                awbEnableBindings.Converter = new AutoSetupEnableMultiValueConverter();
                awbEnableBindings.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(buttonAwb, Button.IsEnabledProperty, awbEnableBindings);
                // The label shows the same WhiteAWB status as text, so style, text and enabled
                // state all update when that one property changes.
                Binding awbTextBinding = new Binding("WhiteAWB") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay, Converter = new CnaAutoSetupStatusValueToStringConverter() };
                BindingOperations.SetBinding(lblAwb, Label.ContentProperty, awbTextBinding);

                // ABB
                Binding abbStyleBinding = new Binding("BlackABB") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay, Converter = new CnaAutoSetupStatusValueToCustomButtonStyleConverter() };
                BindingOperations.SetBinding(buttonAbb, CustomButton.StyleProperty, abbStyleBinding);
                MultiBinding abbEnableBindings = new MultiBinding();
                Collection<BindingBase> abbEnableBindingCollection = abbEnableBindings.Bindings;
                AddAutoSetupBindingCollection(abbEnableBindingCollection, "BlackABB");
                abbEnableBindings.Converter = new AutoSetupEnableMultiValueConverter();
                abbEnableBindings.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(buttonAbb, Button.IsEnabledProperty, abbEnableBindings);
                Binding abbTextBinding = new Binding("BlackABB") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay, Converter = new CnaAutoSetupStatusValueToStringConverter() };
                BindingOperations.SetBinding(lblAbb, Label.ContentProperty, abbTextBinding);

                // MODE LEVEL
                Binding levelStyleBinding = new Binding("ModeLevel") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay, Converter = new CnaAutoSetupStatusValueToCustomButtonStyleConverter() };
                BindingOperations.SetBinding(buttonLevel, CustomButton.StyleProperty, levelStyleBinding);
                MultiBinding levelEnableBindings = new MultiBinding();
                Collection<BindingBase> levelEnableBindingCollection = levelEnableBindings.Bindings;
                AddAutoSetupBindingCollection(levelEnableBindingCollection, "ModeLevel");
                levelEnableBindings.Converter = new AutoSetupEnableMultiValueConverter();
                levelEnableBindings.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(buttonLevel, Button.IsEnabledProperty, levelEnableBindings);
                Binding levelTextBinding = new Binding("ModeLevel") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay, Converter = new CnaAutoSetupStatusValueToStringConverter() };
                BindingOperations.SetBinding(lblLevel, Label.ContentProperty, levelTextBinding);
            }
        }
        #endregion

        #region バインディング共通コレクション追加
        /// <summary>
        /// オートセットアップのバインディグに必要なコレクションを追加
        /// </summary>
        /// <param name="bindings">Collection<BindingBase></param>
        /// <param name="propertyName">状態を取得するCNAのプロパティ名。nullのときは追加しない</param>
        private void AddAutoSetupBindingCollection(Collection<BindingBase> bindings, String propertyName)
        {
            // Binding order sets the index each value has in the converter's values array: 0
            // Connect, 1 CameraPower, 2 ReservePanelActive, 3 Parallel, 4 the status property.
            // Reordering these lines shifts every input the converter reads.
            if (m_cameraNo >= 0)
            {
                Binding connectBinding = new Binding("Connect") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay };
                bindings.Add(connectBinding);

                Binding cameraPowerBinding = new Binding("CameraPower") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay };
                bindings.Add(cameraPowerBinding);

                Binding cameraStateBinding = new Binding("ReservePanelActive") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay };
                bindings.Add(cameraStateBinding);

                Binding cameraParallelBinding = new Binding("Parallel") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay };
                bindings.Add(cameraParallelBinding);

                // With a null or empty name only the four shared values are added, so the
                // converter then gets four values instead of five.
                if ((propertyName != null) && (propertyName.Length > 0))
                {
                    Binding localBinding = new Binding(propertyName) { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay };
                    bindings.Add(localBinding);
                }
            }
        }
        #endregion

        #region オートホワイトバランス再実行(AWB)ボタンクリック
        private void buttonAwb_Click(object sender, RoutedEventArgs e)
        {
            // Click and PreviewMouseLeftButtonDown are both handled, and App.ButtonTrigger lets
            // only one of them act, so one press sends one command.
            App app = (App)Application.Current;
            if (app.ButtonTrigger == App.ButtonExecType.Click)
            {
                this.SendAwb();
            }
        }
        #endregion

        #region オートホワイトバランス再実行(AWB)ボタンマウスダウン
        /// <summary>
        /// Acts on mouse down, before Click would fire, when the application is set to trigger on
        /// press.
        /// </summary>
        private void buttonAwb_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            App app = (App)Application.Current;
            if (app.ButtonTrigger == App.ButtonExecType.Down)
            {
                this.SendAwb();
            }
        }
        #endregion

        #region AWB 送信
        private void SendAwb()
        {
            App app = (App)Application.Current;

            // Nothing is sent while no camera is selected or while the camera's WhiteAWB status is
            // not valid.
            if (0 <= m_cameraNo)
            {
                if (m_cna.CnaValueArray[m_cameraNo].WhiteAWB.m_valid)
                {
                    // The command depends on the current status. For example, if camera 2 reports
                    // AS_NG, AS_CANCEL is sent. If it reports AS_IN_PROGRESS, AS_NORMAL is sent.
                    // Any other valid status starts the confirm-and-run sequence.
                    switch (m_cna.CnaValueArray[m_cameraNo].WhiteAWB.m_value)
                    {
                        case AutoSetupStatus.AUTO_EXECUTE:
                        case AutoSetupStatus.AUTO_START:
                            m_cna.SendWhiteAWBCom(m_cna.AllOn, AutoSetupStatus.AUTO_BREAK, null, false);
                            break;
                        case AutoSetupStatus.AUTO_STANDBY:
                        case AutoSetupStatus.AUTO_BREAK:
                            m_cna.SendWhiteAWBCom(m_cna.AllOn, AutoSetupStatus.AUTO_EXECUTE, null, false);
                            break;
                        default:
                            // AS_ATTENTION is sent before the dialog opens or before the run
                            // command, so it always comes before AS_EXE or AS_CANCEL in this
                            // branch.
                            m_cna.SendWhiteAWBCom(m_cna.AllOn, AutoSetupStatus.AUTO_START, null, false);
                            // This flag lives on App, so turning it off here also skips the dialog
                            // for the ABB and level buttons.
                            if (app.AutoSetupDialogShowing)
                            {
                                CheckWindow confirmWindow = new CheckWindow();
                                // Modal dialog centred on the msu window and kept out of the
                                // taskbar.
                                confirmWindow.Owner = (Window)m_msu;
                                confirmWindow.ShowInTaskbar = false;
                                confirmWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;

                                confirmWindow.MessageText = (string)Application.Current.FindResource("AutoSetupInquireMessage");
                                confirmWindow.CheckBoxMessage = (string)Application.Current.FindResource("AutoSetupCheckBoxMessage");
                                // The checkbox starts unchecked on every dialog, so it stays off
                                // unless the user ticks it this time.
                                confirmWindow.CheckBoxIsChecked = false;
                                // ShowDialog returns true only on confirmation. False or null, for
                                // example when the dialog is closed, takes the cancel branch.
                                if (confirmWindow.ShowDialog() == true)
                                {
                                    // Ticking the checkbox sets the flag to false, so later runs
                                    // from any of the three buttons go straight to AS_EXE without
                                    // asking.
                                    app.AutoSetupDialogShowing = (confirmWindow.CheckBoxIsChecked == false);
                                    m_cna.SendWhiteAWBCom(m_cna.AllOn, AutoSetupStatus.AUTO_STANDBY, null, false);
                                }
                                else
                                {
                                    ((App)Application.Current).Cna.SendWhiteAWBCom(((App)Application.Current).Cna.AllOn, AutoSetupStatus.AUTO_BREAK, null, false);
                                }
                            }
                            else
                            {
                                // With confirmation turned off, the run command follows
                                // AS_ATTENTION at once.
                                m_cna.SendWhiteAWBCom(m_cna.AllOn, AutoSetupStatus.AUTO_STANDBY, null, false);
                            }
                            break;
                    }
                }
            }
        }
        #endregion

        #region ブラックバランス再実行(ABB)ボタンクリック
        /// <summary>
        /// Same Click gating as the AWB button, for black balance.
        /// </summary>
        private void buttonAbb_Click(object sender, RoutedEventArgs e)
        {
            App app = (App)Application.Current;
            if (app.ButtonTrigger == App.ButtonExecType.Click)
            {
                this.SendAbb();
            }
        }
        #endregion

        #region ブラックバランス再実行(ABB)ボタンマウスダウン
        /// <summary>
        /// Same mouse-down gating as the AWB button, for black balance.
        /// </summary>
        private void buttonAbb_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            App app = (App)Application.Current;
            if (app.ButtonTrigger == App.ButtonExecType.Down)
            {
                this.SendAbb();
            }
        }
        #endregion

        #region ABB 送信
        private void SendAbb()
        {
            App app = (App)Application.Current;

            // The && short-circuits, so CnaValueArray is never indexed with -1.
            if (0 <= m_cameraNo && m_cna.CnaValueArray[m_cameraNo].BlackABB.m_valid)
            {
                // Same status-to-command choice as SendAwb, applied to BlackABB and sent with
                // SendBlackABBCom.
                switch (m_cna.CnaValueArray[m_cameraNo].BlackABB.m_value)
                {
                    case AutoSetupStatus.AUTO_EXECUTE:
                    case AutoSetupStatus.AUTO_START:
                        m_cna.SendBlackABBCom(m_cna.AllOn, AutoSetupStatus.AUTO_BREAK, null, false);
                        break;
                    case AutoSetupStatus.AUTO_STANDBY:
                    case AutoSetupStatus.AUTO_BREAK:
                        m_cna.SendBlackABBCom(m_cna.AllOn, AutoSetupStatus.AUTO_EXECUTE, null, false);
                        break;
                    default:
                        // As with AWB, AS_ATTENTION comes first, then either the dialog or a
                        // direct AS_EXE.
                        m_cna.SendBlackABBCom(m_cna.AllOn, AutoSetupStatus.AUTO_START, null, false);
                        if (app.AutoSetupDialogShowing)
                        {
                            CheckWindow confirmWindow = new CheckWindow();
                            confirmWindow.Owner = (Window)m_msu;
                            confirmWindow.ShowInTaskbar = false;
                            confirmWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;

                            confirmWindow.MessageText = (string)Application.Current.FindResource("AutoSetupInquireMessage");
                            confirmWindow.CheckBoxMessage = (string)Application.Current.FindResource("AutoSetupCheckBoxMessage");
                            confirmWindow.CheckBoxIsChecked = false;
                            if (confirmWindow.ShowDialog() == true)
                            {
                                // Clears the shared App flag when the checkbox is ticked, so AWB
                                // and level also skip the dialog from then on.
                                app.AutoSetupDialogShowing = (confirmWindow.CheckBoxIsChecked == false);
                                m_cna.SendBlackABBCom(m_cna.AllOn, AutoSetupStatus.AUTO_STANDBY, null, false);
                            }
                            else
                            {
                                ((App)Application.Current).Cna.SendBlackABBCom(((App)Application.Current).Cna.AllOn, AutoSetupStatus.AUTO_BREAK, null, false);
                            }
                        }
                        else
                        {
                            // Runs without asking once the shared flag has been turned off.
                            m_cna.SendBlackABBCom(m_cna.AllOn, AutoSetupStatus.AUTO_STANDBY, null, false);
                        }
                        break;
                }
            }
        }
        #endregion

        #region 感度調整(Level)ボタンクリック
        /// <summary>
        /// Click gating for the level button, chosen by App.ButtonTrigger.
        /// </summary>
        private void buttonLevel_Click(object sender, RoutedEventArgs e)
        {
            App app = (App)Application.Current;
            if (app.ButtonTrigger == App.ButtonExecType.Click)
            {
                this.SendAutoLevel();
            }
        }
        #endregion

        #region 感度調整(Level)ボタンマウスダウン
        /// <summary>
        /// Mouse-down gating for the level button.
        /// </summary>
        private void buttonLevel_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            App app = (App)Application.Current;
            if (app.ButtonTrigger == App.ButtonExecType.Down)
            {
                this.SendAutoLevel();
            }
        }
        #endregion

        #region MODE LEVEL 送信
        private void SendAutoLevel()
        {
            App app = (App)Application.Current;

            // Short-circuit check as in SendAbb: no camera or an invalid ModeLevel status sends
            // nothing.
            if (0 <= m_cameraNo && m_cna.CnaValueArray[m_cameraNo].ModeLevel.m_valid)
            {
                // Same status mapping: AS_NORMAL or AS_NG sends AS_CANCEL, an in-progress status
                // sends AS_NORMAL, anything else runs the attention, confirm and execute sequence.
                switch (m_cna.CnaValueArray[m_cameraNo].ModeLevel.m_value)
                {
                    case AutoSetupStatus.AUTO_EXECUTE:
                    case AutoSetupStatus.AUTO_START:
                        m_cna.SendModeLevelCom(m_cna.AllOn, AutoSetupStatus.AUTO_BREAK, null, false);
                        break;
                    case AutoSetupStatus.AUTO_STANDBY:
                    case AutoSetupStatus.AUTO_BREAK:
                        m_cna.SendModeLevelCom(m_cna.AllOn, AutoSetupStatus.AUTO_EXECUTE, null, false);
                        break;
                    default:
                        // AS_ATTENTION is sent before the dialog opens, so it reaches
                        // SendModeLevelCom even if the user then cancels.
                        m_cna.SendModeLevelCom(m_cna.AllOn, AutoSetupStatus.AUTO_START, null, false);
                        if (app.AutoSetupDialogShowing)
                        {
                            CheckWindow confirmWindow = new CheckWindow();
                            confirmWindow.Owner = (Window)m_msu;
                            confirmWindow.ShowInTaskbar = false;
                            confirmWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;

                            confirmWindow.MessageText = (string)Application.Current.FindResource("AutoSetupInquireMessage");
                            confirmWindow.CheckBoxMessage = (string)Application.Current.FindResource("AutoSetupCheckBoxMessage");
                            confirmWindow.CheckBoxIsChecked = false;
                            if (confirmWindow.ShowDialog() == true)
                            {
                                // The shared App flag is updated before the run command, as in the
                                // other two Send methods.
                                app.AutoSetupDialogShowing = (confirmWindow.CheckBoxIsChecked == false);
                                m_cna.SendModeLevelCom(m_cna.AllOn, AutoSetupStatus.AUTO_STANDBY, null, false);
                            }
                            else
                            {
                                ((App)Application.Current).Cna.SendModeLevelCom(((App)Application.Current).Cna.AllOn, AutoSetupStatus.AUTO_BREAK, null, false);
                            }
                        }
                        else
                        {
                            // Direct run when the confirmation dialog has been turned off.
                            m_cna.SendModeLevelCom(m_cna.AllOn, AutoSetupStatus.AUTO_STANDBY, null, false);
                        }
                        break;
                }
            }
        }
        #endregion
    }
}
