/*
 * Keeps the standard-file button tied to whichever camera the owner object currently selects, and
 * turns presses into recall or cancel commands. Initialize stores the shared Cnalib and the owner
 * object, then binds this control's MsuCameraNo to the owner's value. Each change is held in a
 * one-shot DispatcherTimer, so SetCameraNo runs only after the property has settled. SetCameraNo
 * drops the button's old bindings and rebinds its style and enabled state to that camera's entry
 * in CnaValueArray. A press reaches SendStandard through either Click or
 * PreviewMouseLeftButtonDown, depending on the application's ButtonTrigger setting.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Telririx.Common.CnaClassLibrary;
using System.Windows.Threading;
using System.Windows.Data;
using System.Windows.Input;
using Telririx.Common.MsuConverter;
using Telririx.Msupc1;

namespace Telririx.Controls.MsuControls
{
    /// <summary>
    /// Logic for MsuTopOperationPanelControl.xaml
    /// Interaction logic for MsuTopOperationPanelControl.xaml
    /// </summary>
    public partial class MsuTopOperationPanelControl : UserControl, Common.CommandPanelIF.ICommandPanel
    {
        /// <summary>
        /// Bound one-way to the owner's MsuCameraNo in Initialize. The default is -1, and any
        /// negative number leaves the button without bindings in SetCameraNo.
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty = DependencyProperty.Register("MsuCameraNo", typeof(int),
            typeof(MsuTopOperationPanelControl), new UIPropertyMetadata(-1, OnCameraNoChanged));

        /// <summary>
        /// Camera index used for every CnaValueArray lookup. It is copied from the dependency
        /// property only when the timer ticks, so it can lag the property by one timer interval.
        /// </summary>
        private int m_cameraNo = -1;
        private Cnalib m_cna;
        /// <summary>
        /// Source of the MsuCameraNo binding. SendStandard also casts it to Window as the dialog
        /// owner, so it must be a Window for that path to work.
        /// </summary>
        private object m_msu;
        private DispatcherTimer m_cameraChangeTimer;

        public MsuTopOperationPanelControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Cna比参照の初期化処理
        /// </summary>
        /// <param name="cna">Cna</param>
        /// <param name="msu">MsuPartControlオブジェクト</param>
        /// <param name="cnsMode">接続モード</param>
        public void Initialize(Cnalib cna, Object msu, CnsConnectionSetting cnsMode)
        {
            m_cna = cna;
            m_msu = msu;
            // Msu.CameraNoが変更された時にカメラ番号を設定するタイマー
            m_cameraChangeTimer = new DispatcherTimer();
            // The timer is created and wired before the binding below is set, because setting the
            // binding may fire OnCameraNoChanged at once with the owner's current value, and that
            // handler starts this timer.
            m_cameraChangeTimer.Tick += CameraChangeTimer_Tick;
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);
            // MsuControl.MsuCameraNoをバインド
            Binding bindingX = new Binding("MsuCameraNo");
            bindingX.Source = m_msu;
            bindingX.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(this, CameraNoProperty, bindingX);

            // 標準機能は未対応
            btnStandard.IsEnabled = false;

            //光学レベル
            OptLevel.Initialize(cna, msu);
        }

        /// <summary>
        /// CNAオブジェクトを取得する
        /// </summary>
        /// <returns></returns>
        public Cnalib GetCna()
        {
            return m_cna;
        }

        /// <summary>
        /// パネル名取得処理
        /// </summary>
        /// <returns>パネル名</returns>
        public String GetPanelName()
        {
            return "Operation";
        }

        /// <summary>
        /// パネルID取得処理
        /// </summary>
        /// <returns>パネルID</returns>
        public Common.CommandPanelIF.PanelId GetPanelId()
        {
            return Common.CommandPanelIF.PanelId.PI_OPERATION;
        }

        /// <summary>
        /// カメラ番号取得処理
        /// </summary>
        /// <returns>カメラ番号</returns>
        public int GetCameraNo()
        {
            // Returns the value last applied by SetCameraNo, which stays -1 until the first tick
            // after a camera number arrives.
            return m_cameraNo;
        }

        /// <summary>
        /// Msu.CameraNoのプロパティ変更通知ハンドラ
        /// </summary>
        /// <param name="obj">ハンドラを登録したUserControl</param>
        /// <param name="args">DependencyPropertyChangedEventArgs</param>
        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // Every change overwrites the timer's Tag, including the one raised by setting the
            // binding. When several changes arrive before the tick, only the latest number reaches
            // SetCameraNo.
            MsuTopOperationPanelControl opPanel = (MsuTopOperationPanelControl)obj;
            // bindingX.Sourceとして指定したMsu.MsuCameraNoの値を取得
            int cameraNo = (int)obj.GetValue(MsuTopOperationPanelControl.CameraNoProperty);
            // このタイミングでは更新しない
            // bindingX.Sourceでは反映されているが、
            // 自分自身（このMsuCameraControl）が持っているMsuCameraNoは
            // (DependencyPropertyのため)まだ更新されていない。
            // このタイミングで更新すると、
            // SetCameraNo(cameraNo)中にImageState参照時にCameraNoで不正な値が参照される

            // Setter呼出しが連続する場合があるので
            // タイマを仕掛けて最後にOnCameraNoChangedが呼ばれてから
            // 一定時間経ってからSetCameraNoを呼出す
            opPanel.m_cameraChangeTimer.Tag = cameraNo;
            opPanel.m_cameraChangeTimer.Start();
        }

        /// <summary>
        /// OnCameraNoChanged後のSetterを行うためのハンドラ<br/>
        /// OnCameraNoChanged中にSetCameraNo(cameraNo)を行うと<br/>
        /// CameraNoで不正な値を参照してしまう
        /// </summary>
        /// <param name="sender">このハンドラを呼出したオブジェクト</param>
        /// <param name="e">EventArgs</param>
        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            DispatcherTimer timer = sender as DispatcherTimer;
            // 一度きりのタイマなので停止
            timer.Stop();
            // OnCameraNoChanged sets Tag before every Start, so Tag holds a boxed int when the
            // tick arrives.
            int cameraNo = (int)timer.Tag;
            SetCameraNo(cameraNo);
        }

        /// <summary>
        /// CameraNoを設定する
        /// </summary>
        /// <param name="cameraNo"></param>
        private void SetCameraNo(int cameraNo)
        {
            // The old bindings read the previous camera's CnaValueArray entry. Clearing them first
            // means that a switch to a negative number leaves the button with neither binding,
            // rather than still following the old camera.
            m_cameraNo = cameraNo;
            // バインディングを一度破棄する
            if (BindingOperations.IsDataBound(btnStandard, Button.StyleProperty))
            {
                BindingOperations.ClearBinding(btnStandard, Button.StyleProperty);
            }
            if (BindingOperations.IsDataBound(btnStandard, Button.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(btnStandard, Button.IsEnabledProperty);
            }
            // For a camera number of 2, both bindings below read CnaValueArray[2], so the style
            // and the enabled state follow that camera's live values.
            if (m_cameraNo >= 0)    // カメラ番号が有効であれば
            {
                //標準ファイル
                {
                    // スタイル
                    Binding bindingX = new Binding("StandardfileRecalledNo");
                    // The style is chosen from StandardfileRecalledNo, the same value SendStandard
                    // tests to decide between cancel and recall.
                    bindingX.Source = m_cna.CnaValueArray[m_cameraNo];
                    bindingX.Mode = BindingMode.OneWay;
                    bindingX.Converter = new Telririx.Common.MsuConverter.CnaByteValueToBlueCustomButtonStyleConverter();
                    bindingX.ConverterParameter = 1; //0:NONE,1:BLUE
                    BindingOperations.SetBinding(btnStandard, Button.StyleProperty, bindingX);
                    //IsEnabled
                    MultiBinding mbindings = new MultiBinding();
                    Collection<BindingBase> bindings = mbindings.Bindings;
                    // The common status values are added first and StandardfileNowRecall last. The
                    // converter receives them in that order, together with parameter 7.
                    AddBindingCollection(bindings, "StandardfileNowRecall");
                    mbindings.Converter = new Telririx.Common.MsuConverter.EnableMultiValueConverter();
                    mbindings.Mode = BindingMode.OneWay;
                    mbindings.ConverterParameter = (byte)7;
                    BindingOperations.SetBinding(btnStandard, Button.IsEnabledProperty, mbindings);
                }
            }
        }

        /// <summary>
        /// バインディングコレクション追加処理
        /// </summary>
        /// <param name="bindings">追加先バインディングコレクション</param>
        /// <param name="propertyName"></param>
        private void AddBindingCollection(Collection<BindingBase> bindings, String propertyName)
        {
            // Adds nothing when no camera is selected, which leaves the MultiBinding empty.
            // Otherwise the order is Connect, CameraPower, ReservePanelActive, Parallel,
            // ReserveIrisMbActive, then propertyName. The converter therefore sees five or six
            // values at fixed positions.
            if (m_cameraNo >= 0)    // カメラ番号が有効であれば
            {
                //接続中かどうか
                {
                    Binding bindingX = new Binding("Connect");
                    bindingX.Source = m_cna.CnaValueArray[m_cameraNo];
                    bindingX.Mode = BindingMode.OneWay;
                    bindings.Add(bindingX);
                }
                //カメラの電源
                {
                    Binding bindingX = new Binding("CameraPower");
                    bindingX.Source = m_cna.CnaValueArray[m_cameraNo];
                    bindingX.Mode = BindingMode.OneWay;
                    bindings.Add(bindingX);
                }
                //予約パネル
                {
                    Binding bindingX = new Binding("ReservePanelActive");
                    bindingX.Source = m_cna.CnaValueArray[m_cameraNo];
                    bindingX.Mode = BindingMode.OneWay;
                    bindings.Add(bindingX);
                }
                //スムーズ
                {
                    Binding bindingX = new Binding("Parallel");
                    bindingX.Source = m_cna.CnaValueArray[m_cameraNo];
                    bindingX.Mode = BindingMode.OneWay;
                    bindings.Add(bindingX);
                }
                //アイリス水位
                {
                    Binding bindingX = new Binding("ReserveIrisMbActive");
                    bindingX.Source = m_cna.CnaValueArray[m_cameraNo];
                    bindingX.Mode = BindingMode.OneWay;
                    bindings.Add(bindingX);
                }
                // A null or empty name adds nothing, so a caller can use the five common values
                // alone.
                if (!string.IsNullOrEmpty(propertyName))
                {
                    Binding bindingX = new Binding(propertyName);
                    bindingX.Source = m_cna.CnaValueArray[m_cameraNo];
                    bindingX.Mode = BindingMode.OneWay;
                    bindings.Add(bindingX);
                }
            }
        }

        private void btnStandard_Click(object sender, RoutedEventArgs e)
        {
            // Only one of the two handlers acts for a given ButtonTrigger setting, so a single
            // press sends at most one command.
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendStandard();
            }
        }

        private void btnStandard_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Acts on mouse down rather than on release. Keyboard activation raises only Click, so
            // it never reaches this path.
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendStandard();
            }
        }

        private void SendStandard()
        {
            // A valid, non-zero StandardfileRecalledNo turns the press into a cancel. An invalid
            // value or zero turns it into a recall of file 1. For example, a valid value of 3
            // sends a cancel, while an invalid value sends a recall. Both commands target
            // m_cna.AllOn rather than only the selected camera.
            App app = (App)Application.Current;
            // 標準ファイル(STANDARD_FILE_NO1～7)が読出し済か
            if ((m_cna.CnaValueArray[m_cameraNo].StandardfileRecalledNo.m_valid == true) &&
                (m_cna.CnaValueArray[m_cameraNo].StandardfileRecalledNo.m_value != 0))
            {
                // ファイルをキャンセルする
                m_cna.SendStandardRecallCancelCom(m_cna.AllOn, false);
            }
            else
            {
                // 確認ダイアログサプレスフラグがOFFだったら確認ダイアログを出す
                if (app.StandardDialogShowing == true)
                {
                    // The dialog is modal. Only a true result from ShowDialog stores the flag and
                    // sends the recall. Any other result sends nothing and leaves
                    // StandardDialogShowing unchanged. Ticking the checkbox sets
                    // StandardDialogShowing to false, so later presses recall without asking.
                    Telririx.CommonControls.CheckWindow showWin = new Telririx.CommonControls.CheckWindow();
                    // The cast throws unless m_msu is a Window.
                    showWin.Owner = (Window)m_msu;
                    showWin.ShowInTaskbar = false;
                    showWin.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                    // 各カメラ毎
                    showWin.MessageText = (String)Application.Current.FindResource("StandardInquireMessage");
                    // 確認フラグチェックボックス文字列
                    showWin.CheckBoxMessage = (String)Application.Current.FindResource("StandardCheckBoxMessage");
                    // 確認ダイアログビジビリティチェックボックス初期表示
                    showWin.CheckBoxIsChecked = false;
                    // ダイアログ表示（モード付き：呼び出した先のウィンドウはモーダルウィンドウとなり、操作できなくなる。）
                    if (showWin.ShowDialog() == true)
                    {
                        // 確認ダイアログサプレスフラグを保存
                        app.StandardDialogShowing = (showWin.CheckBoxIsChecked == false);
                        // 各カメラ毎(スロー1(SLOW1)とスロー2(SLOW2)を除く)
                        // 映像系機能(このサンプル(ボタンの動作確認)では標準機能)
                        // 制御信号をカメラヘッドに送信(241)ファイルNo.はNRL#01
                        // カメラヘッドレコール中時キャンセルアリ
                        m_cna.SendStandardRecallCom(m_cna.AllOn, (byte)1, false);
                    }
                }
                else
                {
                    // 各カメラ毎(スロー1(SLOW1)とスロー2(SLOW2)を除く)
                    // 映像系機能(このサンプル(ボタンの動作確認)では標準機能)
                    // 制御信号をカメラヘッドに送信(241)ファイルNo.はNRL#01
                    // カメラヘッドレコール中時キャンセルアリ
                    m_cna.SendStandardRecallCom(m_cna.AllOn, (byte)1, false);
                }
            }
        }
    }
}
