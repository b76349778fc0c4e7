/*
 * Shows and toggles three per-camera mode flags (AirMatchingOn, ThroughModeOn,
 * HdrBlackCompressionOn) for whichever camera the shared msu object selects, and adds two status
 * queries to periodic scan polling. Initialize stores the shared Cnalib and msu objects, creates a
 * short dispatcher timer and binds MsuCameraNo to the msu object. Each change of that number
 * passes through the timer to SetCameraNo, which rebinds every button's style and enabled state to
 * the selected camera's entry in CnaValueArray. Button presses read that entry's current flag to
 * build a toggle command, so Initialize must run before any camera change or press.
 * CreateScanCommand packs its queries into the caller's list of send buffers through the
 * application's Cnalib.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Threading;
using Telririx.Msupc1;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;

namespace Telririx.Controls.MsuConfigConverterModePanel
{
    /// <summary>
    /// MsuConfigConverterModePanelControl : MsuConfigConverterModePanelコントロール。
    /// </summary>
    public partial class MsuConfigConverterModePanelControl : UserControl, ICommandPanel
    {
        /// <summary>
        /// 事前・事後参照カメラ番号
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty =
            DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuConfigConverterModePanelControl), new PropertyMetadata(-1, OnCameraNoChanged));

        /// <summary>
        /// CnaClassLibrary.Cnalib変数
        /// </summary>
        private Cnalib m_cna;

        /// <summary>
        /// Msu変数
        /// </summary>
        private object m_msu;

        /// <summary>
        /// カメラ番号
        /// </summary>
        private int m_cameraNo = -1;

        /// <summary>
        /// カメラ変更タイマー
        /// </summary>
        private DispatcherTimer m_cameraChangeTimer;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MsuConfigConverterModePanelControl()
        {
            this.InitializeComponent();
        }

        #region コントロール初期化
        /// <summary>
        /// Controlの初期化
        /// </summary>
        /// <param name="cna">Cnalibクラスのインスタンス</param>
        /// <param name="msu">Msuのインスタンス</param>
        public void Initialize(Cnalib cna, object msu)
        {
            // 引数を変数に格納
            this.m_cna = cna;
            this.m_msu = msu;

            // カメラ切り替え用タイマーを初期化
            m_cameraChangeTimer = new DispatcherTimer();
            // The timer is created before the binding below because setting that binding can raise
            // OnCameraNoChanged at once, and that callback starts this timer; in the reverse order
            // the callback would find no timer whenever the msu object already holds a camera
            // number other than -1.
            m_cameraChangeTimer.Tick += new EventHandler(CameraChangeTimer_Tick);
            // One interval after Start, Tick applies the number held in Tag, so the rebinding work
            // in SetCameraNo runs later on the dispatcher rather than inside the property-change
            // notification.
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            // カメラ番号選択を監視
            Binding bind = new Binding();
            // OneWay from the msu object's MsuCameraNo into CameraNoProperty: the panel follows
            // the selection and never writes it back. The property's default is -1, so the
            // callback fires only when the source value differs from -1 or later changes.
            bind.Source = m_msu;
            bind.Path = new PropertyPath("MsuCameraNo");
            bind.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(this, CameraNoProperty, bind);

            // SetCameraNo(-1) を呼ばない場合の無効状態を設定
            btnAirMatching.IsEnabled = false;
            // These local values hold only until SetCameraNo runs with a camera number of zero or
            // more, whose bindings replace them; until then all three buttons stay disabled.
            btnThroughMode.IsEnabled = false;
            btnHDRBlackCompression.IsEnabled = false;
        }
        #endregion

        #region ICommandPanelメソッド
        /// <summary>
        /// Cnalibのインスタンスを取得する
        /// </summary>
        /// <returns>Cnalibのインスタンス</returns>
        public Cnalib GetCna()
        {
            return this.m_cna;
        }

        /// <summary>
        /// パネル名を取得する
        /// </summary>
        /// <returns>パネル名</returns>
        public string GetPanelName()
        {
            //// 当面ビュー画面タイトルはデザインで固定。
            return "Mode";
        }

        /// <summary>
        /// パネルIDを取得する
        /// </summary>
        /// <returns>パネルID</returns>
        public PanelId GetPanelId()
        {
            return PanelId.PI_CONFIG_CONVERTER_MODE;
        }
        #endregion

        /// <summary>
        /// カメラ番号取得
        /// </summary>
        /// <returns>カメラ番号</returns>
        public int GetCameraNo()
        {
            // Returns the number applied by the last SetCameraNo, which can lag the bound
            // MsuCameraNo by up to one timer interval; -1 means no camera has been applied.
            return this.m_cameraNo;
        }

        #region コントロールイベントハンドラ
        /// <summary>
        /// カメラ番号変更時イベントハンドラ
        /// </summary>
        /// <param name="obj">依存性オブジェクト</param>
        /// <param name="args">イベントオブジェクト</param>
        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // 依存性プロパティから値を取得
            MsuConfigConverterModePanelControl con = (MsuConfigConverterModePanelControl)obj;
            // The number is parked in the timer's Tag. If several changes arrive before the timer
            // ticks, each one overwrites Tag, so only the latest number is applied. The callback
            // relies on Initialize having already created the timer.
            int cameraNo = (int)obj.GetValue(CameraNoProperty);

            // カメラ切り替え用タイマーを起動
            con.m_cameraChangeTimer.Tag = cameraNo;
            con.m_cameraChangeTimer.Start();
        }

        /// <summary>
        /// カメラ切り替え用タイマーTickイベントハンドラ
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベントオブジェクト</param>
        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            // Stopping first makes the timer fire once per Start rather than every ten
            // milliseconds.
            DispatcherTimer timer = sender as DispatcherTimer;

            // 切り替え間隔が経過したのでタイマーを止める
            timer.Stop();

            // カメラ番号をセットする
            int cameraNo = (int)timer.Tag;
            // Tag is always an int here because OnCameraNoChanged is the only place that sets it.
            SetCameraNo(cameraNo);
        }
        #endregion

        /// <summary>
        /// カメラ番号をセットする
        /// </summary>
        /// <param name="cameraNo">カメラ番号</param>
        private void SetCameraNo(int cameraNo)
        {
            // カメラ番号を更新
            m_cameraNo = cameraNo;

            // AirMatching ボタン
            #region 前回のBindingを解除
            if (BindingOperations.IsDataBound(btnAirMatching, Button.StyleProperty))
            {
                // m_cameraNo is updated before the bindings are rebuilt because
                // AddBindingCollection and the Send methods index CnaValueArray with it. Each
                // button's old Style and IsEnabled bindings are removed first so the previous
                // camera's data stops driving them; for a negative number nothing is rebound and
                // the buttons are left without bindings.
                BindingOperations.ClearBinding(btnAirMatching, Button.StyleProperty);
            }
            if (BindingOperations.IsDataBound(btnAirMatching, Button.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(btnAirMatching, Button.IsEnabledProperty);
            }
            #endregion
            // Through Mode ボタン
            #region 前回のBindingを解除
            if (BindingOperations.IsDataBound(btnThroughMode, Button.StyleProperty))
            {
                BindingOperations.ClearBinding(btnThroughMode, Button.StyleProperty);
            }
            if (BindingOperations.IsDataBound(btnThroughMode, Button.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(btnThroughMode, Button.IsEnabledProperty);
            }
            #endregion
            // HDR/Black Compress. ボタン
            #region 前回のBindingを解除
            if (BindingOperations.IsDataBound(btnHDRBlackCompression, Button.StyleProperty))
            {
                BindingOperations.ClearBinding(btnHDRBlackCompression, Button.StyleProperty);
            }
            if (BindingOperations.IsDataBound(btnHDRBlackCompression, Button.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(btnHDRBlackCompression, Button.IsEnabledProperty);
            }
            #endregion

            // CNA受信データをバインディングする
            if (m_cameraNo >= 0)
            {
                // AirMatching ボタンバインディング
                Binding airMatchingStyle = new Binding();
                // The selected camera's CnaValueArray entry is the source of every binding below;
                // m_cameraNo must be a valid index of that array or the indexer throws. The style
                // follows the AirMatchingOn value through
                // CnaBoolValueToBlueCustomButtonStyleConverter, so the button's look tracks the
                // camera's state as it is received.
                airMatchingStyle.Source = m_cna.CnaValueArray[m_cameraNo];
                airMatchingStyle.Mode = BindingMode.OneWay;
                airMatchingStyle.Converter = new CnaBoolValueToBlueCustomButtonStyleConverter();
                airMatchingStyle.Path = new PropertyPath("AirMatchingOn");
                BindingOperations.SetBinding(btnAirMatching, Button.StyleProperty, airMatchingStyle);
                // Enabling depends on six values: the five shared ones from AddBindingCollection
                // followed by AirMatchingOn. EnableMultiValueConverter receives them in that
                // order, so adding or reordering bindings changes what it sees at each index.
                MultiBinding airMatchingEnable = new MultiBinding();
                this.AddBindingCollection(airMatchingEnable.Bindings, "AirMatchingOn");
                airMatchingEnable.Converter = new EnableMultiValueConverter();
                airMatchingEnable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(btnAirMatching, Button.IsEnabledProperty, airMatchingEnable);

                // ThroughMode ボタンバインディング
                Binding throughModeStyle = new Binding();
                // Same pattern as the air-matching button, with ThroughModeOn as both the style
                // flag and the sixth enabling value.
                throughModeStyle.Source = m_cna.CnaValueArray[m_cameraNo];
                throughModeStyle.Mode = BindingMode.OneWay;
                throughModeStyle.Converter = new CnaBoolValueToBlueCustomButtonStyleConverter();
                throughModeStyle.Path = new PropertyPath("ThroughModeOn");               
                BindingOperations.SetBinding(btnThroughMode, Button.StyleProperty, throughModeStyle);
                MultiBinding throughModeEnable = new MultiBinding();
                this.AddBindingCollection(throughModeEnable.Bindings, "ThroughModeOn");
                throughModeEnable.Converter = new EnableMultiValueConverter();
                throughModeEnable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(btnThroughMode, Button.IsEnabledProperty, throughModeEnable);

                // HDR/Black Compress. ボタンバインディング
                Binding hdrBlackCompressionStyle = new Binding();
                // Same pattern again, with HdrBlackCompressionOn as both the style flag and the
                // sixth enabling value.
                hdrBlackCompressionStyle.Source = m_cna.CnaValueArray[m_cameraNo];
                hdrBlackCompressionStyle.Mode = BindingMode.OneWay;
                hdrBlackCompressionStyle.Converter = new CnaBoolValueToBlueCustomButtonStyleConverter();
                hdrBlackCompressionStyle.Path = new PropertyPath("HdrBlackCompressionOn");
                BindingOperations.SetBinding(btnHDRBlackCompression, Button.StyleProperty, hdrBlackCompressionStyle);
                MultiBinding hdrBlackCompressionEnable = new MultiBinding();
                this.AddBindingCollection(hdrBlackCompressionEnable.Bindings, "HdrBlackCompressionOn");
                hdrBlackCompressionEnable.Converter = new EnableMultiValueConverter();
                hdrBlackCompressionEnable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(btnHDRBlackCompression, Button.IsEnabledProperty, hdrBlackCompressionEnable);
            }
        }

        /// <summary>
        /// バインド可能なフィールドを追加する
        /// </summary>
        /// <param name="bindings">バインディングコレクション</param>
        /// <param name="propertyName">バインド対象のプロパティ名</param>
        private void AddBindingCollection(System.Collections.ObjectModel.Collection<BindingBase> bindings, string propertyName)
        {
            // With no camera selected nothing is added. Otherwise the method adds, in this fixed
            // order, Connect, CameraPower, ReservePanelActive, Parallel and ReserveIrisMbActive
            // from the selected camera's entry, so every enabling MultiBinding in this panel
            // starts with these five values.
            if (m_cameraNo >= 0)
            {
                Binding connect = new Binding();
                connect.Source = m_cna.CnaValueArray[m_cameraNo];
                connect.Mode = BindingMode.OneWay;
                connect.Path = new PropertyPath("Connect");
                bindings.Add(connect);

                Binding power = new Binding();
                power.Source = m_cna.CnaValueArray[m_cameraNo];
                power.Mode = BindingMode.OneWay;
                power.Path = new PropertyPath("CameraPower");
                bindings.Add(power);

                Binding panel = new Binding();
                panel.Source = m_cna.CnaValueArray[m_cameraNo];
                panel.Mode = BindingMode.OneWay;
                panel.Path = new PropertyPath("ReservePanelActive");
                bindings.Add(panel);

                Binding parallel = new Binding();
                parallel.Source = m_cna.CnaValueArray[m_cameraNo];
                parallel.Mode = BindingMode.OneWay;
                parallel.Path = new PropertyPath("Parallel");
                bindings.Add(parallel);

                Binding mb = new Binding();
                mb.Source = m_cna.CnaValueArray[m_cameraNo];
                mb.Mode = BindingMode.OneWay;
                mb.Path = new PropertyPath("ReserveIrisMbActive");
                bindings.Add(mb);

                // 項目毎
                if (!string.IsNullOrEmpty(propertyName))
                {
                    // A null or empty propertyName leaves the collection at five bindings;
                    // otherwise the named property becomes the sixth and last value.
                    Binding value = new Binding();
                    value.Source = m_cna.CnaValueArray[m_cameraNo];
                    value.Mode = BindingMode.OneWay;
                    value.Path = new PropertyPath(propertyName);
                    bindings.Add(value);
                }
            }
        }

        #region コントロールイベントハンドラ
        /// <summary>
        /// AirMatchingボタンClickイベントハンドラ
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベントオブジェクト</param>
        private void btnAirMatching_Click(object sender, RoutedEventArgs e)
        {
            // App を取得
            App app = Application.Current as App;

            // クリック時の処理
            if (app.ButtonTrigger == App.ButtonExecType.Click)
            {
                // ButtonTrigger chooses which event acts. With Click only this handler sends, and
                // with Down only the PreviewMouseLeftButtonDown handler does, so one press sends
                // one command either way.
                this.SendAirMatching();
            }

            return;
        }
        /// <summary>
        /// AirMatchingボタンPreview Down イベントハンドラ
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベントオブジェクト</param>
        private void btnAirMatching_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // App を取得
            App app = Application.Current as App;

            // ダウン時の処理
            if (app.ButtonTrigger == App.ButtonExecType.Down)
            {
                // Mirror of the Click handler: this sends only when ButtonTrigger is Down, so the
                // command goes out as the button is pressed rather than on release.
                this.SendAirMatching();
            }

            return;
        }

        /// <summary>
        /// 標準画質値情報コマンド（Mode Panel）の送信処理
        /// </summary>
        private void SendAirMatching()
        {
            // ALLの時と単独の時で、標準画質値情報コマンド（Mode Panel）の送信内容を変える。
            if (m_cna.AllOn)
            {
                // In the AllOn case the command is a toggle built from the selected camera's last
                // received state: with AirMatchingOn.m_value true it sends false, and with false
                // it sends true. Nothing is sent without a selected camera or while that state is
                // not marked valid, since there is then no known value to invert.
                if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].AirMatchingOn.m_valid)
                {
                    m_cna.SendAirMatchingOnCom(
                        true,
                        CommandModifier.CM_ABS,
                        !m_cna.CnaValueArray[m_cameraNo].AirMatchingOn.m_value,
                        false);   // MSUでは無応答
                }
            }
            else
            {
                // Outside AllOn the command goes out with false as the first argument, CM_REL and
                // fixed false values, whatever the camera selection or its state.
                m_cna.SendAirMatchingOnCom(
                    false,
                    CommandModifier.CM_REL,
                    false,   // MSUでは無応答
                    false);
            }
        }

        /// <summary>
        /// ThroughModeボタンClickイベントハンドラ
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベントオブジェクト</param>
        private void btnThroughMode_Click(object sender, RoutedEventArgs e)
        {
            // App を取得
            App app = Application.Current as App;

            // クリック時の処理
            if (app.ButtonTrigger == App.ButtonExecType.Click)
            {
                this.SendThroughMode();
            }

            return;
        }
        /// <summary>
        /// ThroughModeボタンPreview Down イベントハンドラ
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベントオブジェクト</param>
        private void btnThroughMode_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // App を取得
            App app = Application.Current as App;

            // ダウン時の処理
            if (app.ButtonTrigger == App.ButtonExecType.Down)
            {
                // Sends on press only when ButtonTrigger is Down, matching the Click handler above
                // for the other setting.
                this.SendThroughMode();
            }

            return;
        }

        /// <summary>
        /// ThroughMode情報コマンド（Mode Panel）の送信処理
        /// </summary>
        private void SendThroughMode()
        {
            // ALLの時と単独の時で、ThroughMode情報コマンド（Mode Panel）の送信内容を変える。
            if (m_cna.AllOn)
            {
                // Same toggle rule as SendAirMatching, reading ThroughModeOn: a valid value of
                // true sends false, a valid false sends true.
                if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].ThroughModeOn.m_valid)
                {
                    m_cna.SendThroughModeCom(
                        true,
                        CommandModifier.CM_ABS,
                        !m_cna.CnaValueArray[m_cameraNo].ThroughModeOn.m_value,
                        false);   // MSUでは無応答
                }
            }
            else
            {
                // As in SendAirMatching, this branch ignores the selected camera and its state.
                m_cna.SendThroughModeCom(
                    false,
                    CommandModifier.CM_REL,
                    false,   // MSUでは無応答
                    false);
            }
        }

        /// <summary>
        /// HdrBlackCompressionボタンClickイベントハンドラ
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベントオブジェクト</param>
        private void btnHDRBlackCompression_Click(object sender, RoutedEventArgs e)
        {
            // App を取得
            App app = Application.Current as App;

            // クリック時の処理
            if (app.ButtonTrigger == App.ButtonExecType.Click)
            {
                this.SendHdrBlackCompression();
            }

            return;
        }
        /// <summary>
        /// HdrBlackCompressionボタンPreview Down イベントハンドラ
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベントオブジェクト</param>
        private void btnHDRBlackCompression_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // App を取得
            App app = Application.Current as App;

            // ダウン時の処理
            if (app.ButtonTrigger == App.ButtonExecType.Down)
            {
                // Sends on press only when ButtonTrigger is Down, matching the Click handler above
                // for the other setting.
                this.SendHdrBlackCompression();
            }

            return;
        }

        /// <summary>
        /// HDR/Black Compress.情報コマンド（Mode Panel）の送信処理
        /// </summary>
        private void SendHdrBlackCompression()
        {
            // ALLの時と単独の時で、HDR/Black Compress.情報コマンド（Mode Panel）の送信内容を変える。
            if (m_cna.AllOn)
            {
                // Same toggle rule, reading HdrBlackCompressionOn; an invalid value or a missing
                // camera sends nothing.
                if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].HdrBlackCompressionOn.m_valid)
                {
                    m_cna.SendHdrBlackCompressionCom(
                        true,
                        CommandModifier.CM_ABS,
                        !m_cna.CnaValueArray[m_cameraNo].HdrBlackCompressionOn.m_value,
                        false);   // MSUでは無応答
                }
            }
            else
            {
                m_cna.SendHdrBlackCompressionCom(
                    false,
                    CommandModifier.CM_REL,
                    false,   // MSUでは無応答
                    false);
            }
        }
        #endregion

        #region スキャンコマンド処理
        /// <summary>
        /// スキャンコマンド送信情報作成処理
        /// </summary>
        /// <param name="coms">スキャンコマンド送信情報格納クラス</param>
        /// <param name="com">一時送信バッファ</param>
        public void CreateScanCommand(System.Collections.Generic.List<byte[]> coms, ref byte[] com)
        {
            // App にアクセスする
            App app = (App)Application.Current;

            // ＣＨＵ設定情報－Flicker Reduce ［ＣＨＵ設定情報－Flicker Reduce］
            while (!app.Cna.SendChuFlickerReduceCom(false, CommandModifier.CM_REL, 0, 0, com, true))
            {
                // Uses app.Cna rather than m_cna, so this works without Initialize. While a Send
                // call returns false the loop inspects com[0]. A byte is never negative, so the
                // break happens only when com[0] is 0, which ends the attempts for this query. Any
                // other value moves the buffer into coms, and the same call is retried with a
                // fresh one. For example, a false return with com[0] at 5 appends that buffer,
                // sends the query again into the new buffer, and a later true return leaves the
                // loop.
                if (com[0] <= 0)
                {
                    break;
                }
                AddComsAndNewCom(coms, ref com);
            }

            // CHU SWITCH(9D)コマンド0xA9
            while (!app.Cna.SendChuSwitch9dCom(false, CommandModifier.CM_REL, 0, 0, com, true))
            {
                // The CHU switch query starts in whatever buffer the flicker-reduce loop left in
                // com. After this loop com still holds its last buffer, which returns to the
                // caller through ref.
                if (com[0] <= 0)
                {
                    break;
                }
                AddComsAndNewCom(coms, ref com);
            }
        }

        /// <summary>
        /// 送信情報List追加と送信情報を新規作成する。
        /// </summary>
        /// <param name="coms">スキャンコマンド送信情報格納クラス</param>
        /// <param name="com">一時送信バッファ</param>
        private void AddComsAndNewCom(System.Collections.Generic.List<byte[]> coms, ref byte[] com)
        {
            // 送信情報を格納
            coms.Add(com);

            // 送信情報を改めて作成
            com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
            // coms keeps a reference to the previous array, not a copy, and the ref parameter
            // points the caller's variable at this new 61-byte array, so later Send calls write
            // into the new one.
            com[0] = 0;  // 1バイト目には0(最大256を示す)を格納
        }
        #endregion
    }
}
