/*
 * Drives a WPF panel that mirrors the black-level state of whichever camera m_msu reports and
 * sends black adjustments for it through m_cna. Initialize must run first: it stores both
 * references, creates the camera-change timer and binds MsuCameraNo from m_msu, so every camera
 * change flows OnCameraNoChanged, then CameraChangeTimer_Tick, then SetCameraNo. SetCameraNo
 * removes every binding on the ABB button, its label and the four analog items, then rebinds them
 * to the CnaValueArray entry for the new camera, with multi-bindings deciding when each control is
 * enabled. The ABB button handlers pick a command from the current BlackABB status, and the R, G,
 * B and Master handlers send relative, absolute or clear commands. ClearPanel sends clear commands
 * for every channel after a confirmation.
 */
namespace Telririx.Controls.MsuBlackPanel
{
    using System;
    using Telririx.Common.CommandPanelIF;
    using System.Collections.ObjectModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Threading;
    using Telririx.CommonControls;
    using Telririx.Common.CnaClassLibrary;
    using Telririx.Common.MsuResources;
    using Telririx.Controls.MsuAnalogItem;
    using Telririx.Msupc1;

    public partial class MsuBlackPanelControl : UserControl, ICommandPanel
    {        
        //--------------------------------------------------------------------------
        //  Private fields
        //--------------------------------------------------------------------------
        #region フィールド
        private Cnalib m_cna;
        /// <summary>
        /// Held as object but used two ways: as the binding source for MsuCameraNo in Initialize,
        /// and cast to Window to own the confirmation dialog in SendAbb, so it has to be a Window
        /// that exposes that property.
        /// </summary>
        private object m_msu;
        /// <summary>
        /// Defers camera switches: OnCameraNoChanged only stores the new number in Tag and starts
        /// the timer, and the tick applies it. Because Tag is overwritten on each change, several
        /// changes before a tick collapse into one SetCameraNo call with the latest number.
        /// </summary>
        private DispatcherTimer m_cameraChangeTimer;
        /// <summary>
        /// A negative number means no camera: SetCameraNo then only removes bindings, the
        /// Add...BindingCollection helpers add nothing, and SendAbb does nothing. GetCameraNo
        /// returns this value as it stands.
        /// </summary>
        private int m_cameraNo = -1;
        #endregion

        //--------------------------------------------------------------------------
        //  Dependency Propertys
        //--------------------------------------------------------------------------
        #region 依存関係プロパティ
        /// <summary>
        /// カメラＮｏ依存関係プロパティ
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty =
            DependencyProperty.Register(
            "MsuCameraNo", typeof(int), typeof(MsuBlackPanelControl),
            new PropertyMetadata(-1, new PropertyChangedCallback(OnCameraNoChanged)));
        #endregion

        //--------------------------------------------------------------------------
        //  Delegates 
        //--------------------------------------------------------------------------
        /// <summary>
        /// デリゲート
        /// </summary>
        public delegate void IrisMbActiveDelegate();

        //--------------------------------------------------------------------------
        //  Events
        //--------------------------------------------------------------------------
        /// <summary>
        /// イベント
        /// </summary>
        public event IrisMbActiveDelegate IrisMbActived;
        /// <summary>
        /// Raises IrisMbActived only when at least one handler is attached; with no subscribers the
        /// call does nothing instead of throwing.
        /// </summary>
        protected void FireIrisMbActived()
        {
            if (IrisMbActived != null)
            {
                IrisMbActived();
            }
        }

        //--------------------------------------------------------------------------
        //  Public methods 
        //--------------------------------------------------------------------------
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MsuBlackPanelControl()
        {
            // Only builds the controls declared in XAML; m_cna, m_msu and the timer stay null
            // until Initialize runs, so Initialize has to be called before any camera number
            // arrives or any handler fires.
            InitializeComponent();
        }

        /// <summary>
        /// 初期化メソッド
        /// </summary>
        /// <param name="cna">Cnaへのオブジェクト参照</param>
        /// <param name="msu">Msuへのオブジェクト参照</param>
        public void Initialize(Cnalib cna, object msu)
        {
            // 
            // プライベート変数を初期化する
            // 
            this.m_cna = cna;
            this.m_msu = msu;
            // The timer is created and wired before the binding below is set, because setting that
            // binding can raise OnCameraNoChanged at once, and that callback starts this timer.
            this.m_cameraChangeTimer = new DispatcherTimer();
            this.m_cameraChangeTimer.Tick += new EventHandler(this.CameraChangeTimer_Tick);
            // Delay between a camera-number change and the rebinding in SetCameraNo; the tick
            // stops the timer, so each start yields one tick.
            this.m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10); // default
            // 
            // カメラＮｏバインドする
            // 
            Binding bindItem = new Binding("MsuCameraNo");
            // OneWay from m_msu's MsuCameraNo into CameraNoProperty: changes on m_msu reach
            // OnCameraNoChanged, and the panel never writes a camera number back.
            bindItem.Source = this.m_msu;
            bindItem.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(this, CameraNoProperty, bindItem);
            // 
            // 各コントロールを非アクティブにする
            // 
            this.buttonABB.IsEnabled = false;
            // Everything starts disabled; once SetCameraNo runs with a number of 0 or more, the
            // multi-bindings take over IsEnabled and Enable from these local values.
            this.Red.Enable = false;
            this.Green.Enable = false;
            this.Blue.Enable = false;
            this.Master.Enable = false;
        }

        /// <summary>
        /// Cnaを取得する
        /// </summary>
        /// <returns>Cna</returns>
        public Cnalib GetCna()
        {
            return this.m_cna;
        }

        /// <summary>
        /// コマンドパネル名を取得する
        /// </summary>
        /// <returns>コマンドパネル名</returns>
        public string GetPanelName()
        {
            return "Black";
        }

        /// <summary>
        /// コマンドパネルIDを取得する
        /// </summary>
        /// <returns>PanelId.PI_BLACK</returns>
        public PanelId GetPanelId()
        {
            return PanelId.PI_BLACK;
        }

        /// <summary>
        /// CameraNoを取得する
        /// </summary>
        /// <returns>CameraNo</returns>
        public int GetCameraNo()
        {
            // 自分は何もしていないでCameraNoだけ持っていて、誰かから聞かれたときに
            // 返しているだけです。
            return this.m_cameraNo;
        }

        #region SHARED_CAMERANO
        //--------------------------------------------------------------------------
        //  Private Methos 
        //--------------------------------------------------------------------------
        /// <summary>
        /// カメラＮｏ依存プロパティ値変更イベントリスナー
        /// </summary>
        /// <param name="obj">依存関係オブジェクト</param>
        /// <param name="args">依存関係プロパティ変更イベント引数</param>
        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // Static callback shared by every panel instance, so it casts back to the panel and
            // hands the new number to that panel's timer instead of rebinding here. Example:
            // MsuCameraNo goes 2 then 5 before the timer fires; Tag ends up 5, and the one tick
            // runs SetCameraNo(5).
            var panel = (MsuBlackPanelControl)obj;
            int num = (int)obj.GetValue(CameraNoProperty);
            panel.m_cameraChangeTimer.Tag = num;
            panel.m_cameraChangeTimer.Start();
        }

        /// <summary>
        /// カメラＮｏ変更タイマー
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">イベントデータを含むオブジェクト</param>
        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            var obj = sender as DispatcherTimer;
            // Stopping first keeps the timer from firing again, so one start leads to exactly one
            // SetCameraNo call.
            obj.Stop();
            // Tag holds the boxed int stored by OnCameraNoChanged.
            int num = (int)obj.Tag;
            this.SetCameraNo(num);
        }

        /// <summary>
        /// カメラＮｏを変更する
        /// </summary>
        /// <param name="cameraNo">カメラＮｏ</param>
        private void SetCameraNo(int cameraNo)
        {
            // カメラＮｏをセットする
            this.m_cameraNo = cameraNo;

            // バインディングをクリアする
            if (BindingOperations.IsDataBound(this.buttonABB, StyleProperty))
            {
                // Every binding from the previous camera is removed before new ones are made, so
                // no control keeps reading the old CnaValueArray entry; when the new number is
                // negative the method ends after this clearing and nothing is rebound.
                BindingOperations.ClearBinding(this.buttonABB, StyleProperty);
            }
            if (BindingOperations.IsDataBound(this.buttonABB, IsEnabledProperty))
            {
                BindingOperations.ClearBinding(this.buttonABB, IsEnabledProperty);
            }
            if (BindingOperations.IsDataBound(this.lblAbb, ContentProperty))
            {
                BindingOperations.ClearBinding(this.lblAbb, ContentProperty);
            }
            if (BindingOperations.IsDataBound(this.Red.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.Red.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.Red, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.Red, MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(this.Green.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.Green.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.Green, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.Green, MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(this.Blue.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.Blue.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.Blue, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.Blue, MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(this.Master.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.Master.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.Master, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.Master, MsuAnalogItemControl.EnableProperty);
            }

            // バインディングを設定する
            if (this.m_cameraNo >= 0)
            {
                //
                // 自動ブラック調整状態　バインドする
                // 
                Binding bindItem01 = new Binding("BlackABB");
                // All bindings below read the CnaValueArray element at index m_cameraNo; BlackABB
                // sets the ABB button's Style through the status-to-style converter, OneWay, so
                // the button look follows the camera's auto-setup status.
                bindItem01.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                bindItem01.Mode = BindingMode.OneWay;
                bindItem01.Converter = new Telririx.Common.MsuConverter.CnaAutoSetupStatusValueToCustomButtonStyleConverter();
                BindingOperations.SetBinding(this.buttonABB, StyleProperty, bindItem01);

                // 
                // 自動ブラック調整ボタン使用不可　バインドする
                // CameraPowerが「ON」のとき、使用可能
                // 
                MultiBinding bindItem03 = new MultiBinding();
                // The ABB button is enabled from Connect, CameraPower, ReservePanelActive,
                // Parallel and BlackABB combined by AutoSetupEnableMultiValueConverter; a
                // MultiBinding hands its converter the values in the order they are added, so the
                // helper's order is part of the contract.
                Collection<BindingBase> bindings3 = bindItem03.Bindings;
                this.AddAutoSetupBindingCollection(bindings3, "BlackABB");
                bindItem03.Converter = new Telririx.Common.MsuConverter.AutoSetupEnableMultiValueConverter();
                bindItem03.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.buttonABB, IsEnabledProperty, bindItem03);

                // 
                // 自動ブラック調整状態文字列　バインドする
                // 
                Binding bindItem02 = new Binding("BlackABB");
                // Same BlackABB value as the Style binding, shown as text in the label through a
                // second converter.
                bindItem02.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                bindItem02.Mode = BindingMode.OneWay;
                bindItem02.Converter = new Telririx.Common.MsuConverter.CnaAutoSetupStatusValueToStringConverter();
                BindingOperations.SetBinding(this.lblAbb, ContentProperty, bindItem02);

                // 
                // ブラック補正Ｒ値　バインドする
                // 
                Binding bindItem1 = new Binding("BlackR");
                // R, G and B share ShortToNormalPaintDataConverter for display. The binding is
                // OneWay, so editing the text box does not write back through it; changes reach
                // the camera only through the Change and Clear handlers below.
                bindItem1.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                bindItem1.Mode = BindingMode.OneWay;
                bindItem1.Converter = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(this.Red.TextBoxControl, TextBox.TextProperty, bindItem1);

                // 
                // ブラック補正Ｒ使用可能　バインドする
                // CameraPowerが「ON」のとき、使用可能
                // 
                MultiBinding bindItem2 = new MultiBinding();
                // Each analog item's Enable combines six values: the five status flags from
                // AddBindingCollection, including ReserveIrisMbActive, plus the item's own
                // property, here BlackR.
                Collection<BindingBase> bindings1 = bindItem2.Bindings;
                this.AddBindingCollection(bindings1, "BlackR");
                bindItem2.Converter = new Telririx.Common.MsuConverter.EnableMultiValueConverter();
                bindItem2.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.Red, MsuAnalogItemControl.EnableProperty, bindItem2);

                //
                // ブラック補正Ｇ値　バインドする
                // 
                Binding bindItem3 = new Binding("BlackG");
                bindItem3.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                bindItem3.Mode = BindingMode.OneWay;
                bindItem3.Converter = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(this.Green.TextBoxControl, TextBox.TextProperty, bindItem3);

                // 
                // ブラック補正Ｇ使用可能　バインドする
                // CameraPowerが「ON」のとき、使用可能
                // 
                MultiBinding bindItem4 = new MultiBinding();
                Collection<BindingBase> bindings2 = bindItem4.Bindings;
                this.AddBindingCollection(bindings2, "BlackG");
                bindItem4.Converter = new Telririx.Common.MsuConverter.EnableMultiValueConverter();
                bindItem4.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.Green, MsuAnalogItemControl.EnableProperty, bindItem4);

                // 
                // ブラック補正Ｂ値　バインドする
                // 
                Binding bindItem5 = new Binding("BlackB");
                bindItem5.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                bindItem5.Mode = BindingMode.OneWay;
                bindItem5.Converter = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(this.Blue.TextBoxControl, TextBox.TextProperty, bindItem5);

                // 
                // ブラック補正Ｂ使用可能　バインドする
                // CameraPowerが「ON」のとき、使用可能
                // 
                MultiBinding bindItem6 = new MultiBinding();
                Collection<BindingBase> bindings4 = bindItem6.Bindings;
                this.AddBindingCollection(bindings4, "BlackB");
                bindItem6.Converter = new Telririx.Common.MsuConverter.EnableMultiValueConverter();
                bindItem6.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.Blue, MsuAnalogItemControl.EnableProperty, bindItem6);

                // 
                // ブラック補正マスタ値　バインドする
                // 
                Binding bindItem7 = new Binding("BlackMaster");
                bindItem7.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                bindItem7.Mode = BindingMode.OneWay;
                // Master is the only value shown through ShortToMasterBlackPaintDataConverter
                // instead of the converter used for R, G and B.
                bindItem7.Converter = new Telririx.Common.MsuConverter.ShortToMasterBlackPaintDataConverter();
                BindingOperations.SetBinding(this.Master.TextBoxControl, TextBox.TextProperty, bindItem7);

                // 
                // ブラック補正マスタ使用可能　バインドする
                // CameraPowerが「ON」のとき、使用可能
                // 
                MultiBinding bindItem8 = new MultiBinding();
                Collection<BindingBase> bindings5 = bindItem8.Bindings;
                this.AddBindingCollection(bindings5, "BlackMaster");
                bindItem8.Converter = new Telririx.Common.MsuConverter.EnableMultiValueConverter();
                bindItem8.Mode = BindingMode.OneWay;
                // Only the Master enable binding carries a converter parameter; the byte is passed
                // to EnableMultiValueConverter as it stands, while the R, G and B bindings leave
                // the parameter null.
                bindItem8.ConverterParameter = (byte)24;
                BindingOperations.SetBinding(this.Master, MsuAnalogItemControl.EnableProperty, bindItem8);
            }
        }

        /// <summary>
        /// ｺﾚｸｼｮﾝに自動調整用バインディングを追加する
        /// </summary>
        /// <param name="bindings">コレクション</param>
        /// <param name="propertyName">プロパティ名称</param>
        private void AddAutoSetupBindingCollection(Collection<BindingBase> bindings, string propertyName)
        {
            // Adds nothing when no camera is selected; SetCameraNo only calls it with a number of
            // 0 or more.
            if (this.m_cameraNo >= 0)
            {
                // 
                // コネクト バインドする
                // 
                Binding bindItem01 = new Binding("Connect");
                // The status flags are added in a fixed order, Connect, CameraPower,
                // ReservePanelActive, Parallel, and the converter reads them by position, so
                // reordering these blocks changes what it sees.
                bindItem01.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                bindItem01.Mode = BindingMode.OneWay;
                bindings.Add(bindItem01);

                // 
                // CameraPower バインドする
                // 
                Binding bindItem02 = new Binding("CameraPower");
                bindItem02.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                bindItem02.Mode = BindingMode.OneWay;
                bindings.Add(bindItem02);

                // 
                // ReservePanelActive バインドする
                // 
                Binding bindItem03 = new Binding("ReservePanelActive");
                bindItem03.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                bindItem03.Mode = BindingMode.OneWay;
                bindings.Add(bindItem03);

                // 
                // Parallel バインドする
                // 
                Binding bindItem04 = new Binding("Parallel");
                bindItem04.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                bindItem04.Mode = BindingMode.OneWay;
                bindings.Add(bindItem04);

                // With a null or empty propertyName only the four status flags are added, and the
                // converter gets four values instead of five.
                if (!string.IsNullOrEmpty(propertyName))
                {
                    Binding bindItem05 = new Binding(propertyName);
                    bindItem05.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                    bindItem05.Mode = BindingMode.OneWay;
                    bindings.Add(bindItem05);
                }
            }
        }

        /// <summary>
        /// ｺﾚｸｼｮﾝにバインディングを追加する
        /// </summary>
        /// <param name="bindings">コレクション</param>
        /// <param name="propertyName">プロパティ名称</param>
        private void AddBindingCollection(Collection<BindingBase> bindings, string propertyName)
        {
            // Same as AddAutoSetupBindingCollection except that ReserveIrisMbActive is added as a
            // fifth flag, so the item's own property lands at index 5 of the converter's values.
            if (this.m_cameraNo >= 0)
            {
                // 
                // コネクト　バインドする
                // 
                Binding bindItem01 = new Binding("Connect");
                bindItem01.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                bindItem01.Mode = BindingMode.OneWay;
                bindings.Add(bindItem01);

                //
                // CameraPower バインドする
                // 
                Binding bindItem02 = new Binding("CameraPower");
                bindItem02.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                bindItem02.Mode = BindingMode.OneWay;
                bindings.Add(bindItem02);

                //
                // ReservePanelActive バインドする
                // 
                Binding bindItem03 = new Binding("ReservePanelActive");
                bindItem03.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                bindItem03.Mode = BindingMode.OneWay;
                bindings.Add(bindItem03);

                // 
                // Parallel バインドする
                // 
                Binding bindItem04 = new Binding("Parallel");
                bindItem04.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                bindItem04.Mode = BindingMode.OneWay;
                bindings.Add(bindItem04);

                // 
                // ReserveIrisMbActive バインドする
                // 
                Binding bindItem05 = new Binding("ReserveIrisMbActive");
                bindItem05.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                bindItem05.Mode = BindingMode.OneWay;
                bindings.Add(bindItem05);

                // With a null or empty propertyName the converter receives only the five flags.
                if (!string.IsNullOrEmpty(propertyName))
                {
                    Binding bindItem06 = new Binding(propertyName);
                    bindItem06.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                    bindItem06.Mode = BindingMode.OneWay;
                    bindings.Add(bindItem06);
                }
            }
        }

        /// <summary>
        /// 自動調整ボタンのクリックイベント
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">イベントデータを含むオブジェクト</param>
        private void buttonABB_Click(object sender, RoutedEventArgs e)
        {
            var app = (App)Application.Current;
            // App.ButtonTrigger decides which of the two handlers acts: in Click mode this one
            // sends on release, in MouseDown mode the preview handler sends on press, so one press
            // never sends twice.
            if (app.ButtonTrigger == App.ButtonExecType.Click)
            {
                this.SendAbb();
            }
        }

        /// <summary>
        /// 自動調整ボタンのマウス左ボタン押下イベント
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">イベントデータを含むオブジェクト</param>
        private void buttonABB_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            var app = (App)Application.Current;
            // Preview event fires on press before Click, so in MouseDown mode the command goes out
            // as soon as the button is pressed.
            if (app.ButtonTrigger == App.ButtonExecType.Down)
            {
                this.SendAbb();
            }
        }

        /// <summary>
        /// 自動調整ボタンの処理
        /// </summary>
        private void SendAbb()
        {
            var app = (App)Application.Current;
            // Does nothing when no camera is selected or the current BlackABB value is not flagged
            // valid, so no command is chosen from an unusable status.
            if ((this.m_cameraNo >= 0) && this.m_cna.CnaValueArray[this.m_cameraNo].BlackABB.m_valid)
            {
                switch (this.m_cna.CnaValueArray[this.m_cameraNo].BlackABB.m_value)
                {
                    // Working or Stop sends OffInquire, InitValue or NgStop sends On, and any
                    // other status starts a new run with Request followed by Yes, sent either
                    // directly or after the dialog.
                    case AutoSetupStatus.AUTO_EXECUTE:
                    case AutoSetupStatus.AUTO_START:
                        // abbを停止する
                        this.m_cna.SendBlackABBCom(this.m_cna.AllOn, AutoSetupStatus.AUTO_BREAK, null);
                        break;

                    case AutoSetupStatus.AUTO_STANDBY:
                    case AutoSetupStatus.AUTO_BREAK:
                        // abbを完了にする
                        this.m_cna.SendBlackABBCom(this.m_cna.AllOn, AutoSetupStatus.AUTO_EXECUTE, null);
                        break;

                    default:
                        // abb要求コマンドを送信する
                        this.m_cna.SendBlackABBCom(this.m_cna.AllOn, AutoSetupStatus.AUTO_START, null);
                        // AutoSetupDialogShowing is an application-wide setting, not per panel,
                        // and decides whether Yes needs a confirmation.
                        if (app.AutoSetupDialogShowing)
                        {
                            //
                            // 自動調整確認ダイアログを表示する 
                            // 
                            var aCheckWindow = new CheckWindow();
                            // The cast requires m_msu to be a Window; CenterOwner places the
                            // dialog over it and ShowInTaskbar false keeps it off the taskbar.
                            aCheckWindow.Owner = (Window)this.m_msu;
                            aCheckWindow.ShowInTaskbar = false;
                            aCheckWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                            aCheckWindow.MessageText = (string)Application.Current.FindResource("AutoSetupInquireMessage");
                            aCheckWindow.CheckBoxMessage = (string)Application.Current.FindResource("AutoSetupCheckBoxMessage");
                            aCheckWindow.CheckBoxIsChecked = false;
                            // ShowDialog blocks until the dialog closes; true confirms, while
                            // false or null takes the else branch and sends OffInquire after the
                            // Request already sent.
                            if (aCheckWindow.ShowDialog() == true)
                            {
                                // The preference changes only on confirmation: ticking the box and
                                // confirming turns the dialog off for later presses, and
                                // cancelling keeps it on even if the box was ticked.
                                app.AutoSetupDialogShowing = !aCheckWindow.CheckBoxIsChecked;

                                // とりあえず、YESを実行する
                                this.m_cna.SendBlackABBCom(this.m_cna.AllOn, AutoSetupStatus.AUTO_STANDBY, null);
                            }
                            else
                            {
                                // 自動調整を取り消す
                                app.Cna.SendBlackABBCom(app.Cna.AllOn, AutoSetupStatus.AUTO_BREAK, null);
                            }
                        }
                        else
                        {
                            // With the dialog turned off, Yes follows Request at once with no user
                            // step in between.
                            this.m_cna.SendBlackABBCom(this.m_cna.AllOn, AutoSetupStatus.AUTO_STANDBY, null);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// ブラック補正R増減のイベント
        /// </summary>
        /// <param name="value">増減値</param>
        private void Red_ChangeRel(short value)
        {
            // Rel sends value as a change to the current R value and Abs as the new value itself;
            // both pass m_cna.AllOn as the first argument, like every command sent from this
            // panel.
            this.m_cna.SendBlackRCom(this.m_cna.AllOn, CommandModifier.CM_REL, value, null);
        }

        /// <summary>
        /// ブラック補正R変更のイベント
        /// </summary>
        /// <param name="value">増減値</param>
        private void Red_ChangeAbs(short value)
        {
            this.m_cna.SendBlackRCom(this.m_cna.AllOn, CommandModifier.CM_ABS, value, null);
        }

        /// <summary>
        /// ブラック補正R0クリアのイベント
        /// </summary>
        private void Red_Clear()
        {
            // Clear uses the Clr modifier with 0 as the value; ClearPanel calls this directly
            // after its confirmation.
            this.m_cna.SendBlackRCom(this.m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null);
        }

        /// <summary>
        /// ブラック補正G増減のイベント
        /// </summary>
        /// <param name="value">増減値</param>
        private void Green_ChangeRel(short value)
        {
            // G follows the same Rel, Abs and Clr pattern as R through SendBlackGCom.
            this.m_cna.SendBlackGCom(this.m_cna.AllOn, CommandModifier.CM_REL, value, null);
        }

        /// <summary>
        /// ブラック補正G変更のイベント
        /// </summary>
        /// <param name="value">増減値</param>
        private void Green_ChangeAbs(short value)
        {
            this.m_cna.SendBlackGCom(this.m_cna.AllOn, CommandModifier.CM_ABS, value, null);
        }

        /// <summary>
        /// ブラック補正Gクリアのイベント
        /// </summary>
        private void Green_Clear()
        {
            this.m_cna.SendBlackGCom(this.m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null);
        }

        /// <summary>
        /// ブラック補正B増減のイベント
        /// </summary>
        /// <param name="value">増減値</param>
        private void Blue_ChangeRel(short value)
        {
            // B follows the same pattern through SendBlackBCom.
            this.m_cna.SendBlackBCom(this.m_cna.AllOn, CommandModifier.CM_REL, value, null);
        }

        /// <summary>
        /// ブラック補正B変更のイベント
        /// </summary>
        /// <param name="value">増減値</param>
        private void Blue_ChangeAbs(short value)
        {
            this.m_cna.SendBlackBCom(this.m_cna.AllOn, CommandModifier.CM_ABS, value, null);
        }

        /// <summary>
        /// ブラック補正Bクリアのイベント
        /// </summary>
        private void Blue_Clear()
        {
            this.m_cna.SendBlackBCom(this.m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null);
        }

        /// <summary>
        /// ブラック補正M増減のイベント
        /// </summary>
        /// <param name="value">増減値</param>
        private void Master_ChangeRel(short value)
        {
            // Master follows the same pattern through SendBlackMasterCom; its Clear is sent by
            // ClearPanel only while the Master item is enabled.
            this.m_cna.SendBlackMasterCom(this.m_cna.AllOn, CommandModifier.CM_REL, value, null);
        }

        /// <summary>
        /// ブラック補正M変更のイベント
        /// </summary>
        /// <param name="value">増減値</param>
        private void Master_ChangeAbs(short value)
        {
            this.m_cna.SendBlackMasterCom(this.m_cna.AllOn, CommandModifier.CM_ABS, value, null);
        }

        /// <summary>
        /// ブラック補正Mクリアのイベント
        /// </summary>
        private void Master_Clear()
        {
            this.m_cna.SendBlackMasterCom(this.m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null);
        }

        /// <summary>
        /// パネルクリア
        /// </summary>
        private void ClearPanel()
        {
            // Both texts come from application resources; any answer other than OK leaves all
            // values untouched.
            var title = (string)Application.Current.FindResource("AllClearCaption");
            if (MessageBoxBlackWindow.Show((string)Application.Current.FindResource("AnalogClearPanelInquireMessage"), title, MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                this.Red_Clear();
                // Thread.Sleep runs on the UI thread and spaces the clear commands 18 ms apart, so
                // the panel does not respond during the waits: 36 ms in total without Master, 54
                // ms with it.
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                this.Green_Clear();
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                this.Blue_Clear();
                // Master is cleared only while its analog item is enabled, as its multi-binding
                // sets it from the camera's state; R, G and B are sent regardless of their own
                // Enable.
                if (this.Master.Enable)
                {
                    System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                    this.Master_Clear();
                }
            }
        }
        #endregion
    }
}
