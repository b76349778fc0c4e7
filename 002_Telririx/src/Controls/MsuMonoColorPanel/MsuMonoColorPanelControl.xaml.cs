/*
 * Keeps two analog items, Saturation and Hue, tied to the monochrome saturation and hue values of
 * whichever camera the MSU object reports. Operator edits on those items become commands sent
 * through the Cnalib instance. Initialize must run first: it stores the Cnalib and MSU objects,
 * creates the timer and binds MsuCameraNo to the MSU object. Each camera change is stored in the
 * timer's Tag and applied on the next tick. There SetCameraNo drops the old bindings and builds
 * new ones against that camera's entry in CnaValueArray.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;
using Telririx.CommonControls;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.MsuConverter;
using Telririx.Controls.MsuAnalogItem;
using Telririx.Msupc1;

namespace Telririx.Controls.MsuMonoColorPanel
{
    /// <summary>
    /// MsuMonoColorPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuMonoColorPanelControl : System.Windows.Controls.UserControl, ICommandPanel
    {
        public MsuMonoColorPanelControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set only by Initialize. Every binding source and every send goes through it, so the
        /// panel does nothing useful before Initialize runs.
        /// </summary>
        private Cnalib m_cna = null;	///< CNA通信ライブラリ

        private Object m_msu = null;    ///< MSUコントロールへのインターフェース
        /// <summary>
        /// Holds the last value applied by SetCameraNo, not the dependency property, so it lags a
        /// camera change by one timer tick; -1 means no camera is selected.
        /// </summary>
        private int m_cameraNo = -1;    ///< カメラNo.

        /// <summary>
        /// Registered under the name MsuCameraNo, matching the path bound in Initialize. With a
        /// default of -1, no callback fires until the bound value differs from -1.
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty =
            DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuMonoColorPanelControl),
                                                new PropertyMetadata(-1, OnCameraNoChanged));

        /// <summary>
        /// Exists only after Initialize. The change callback relies on it, so the dependency
        /// property must not change before Initialize runs.
        /// </summary>
        private DispatcherTimer m_cameraChangeTimer;    ///< カメラ変更時にカメラNo.を取得するに必要なタイマ

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="cna">アプリケーションのCNA通信ライブラリ</param>
        /// <param name="msu">アプリケーションのMSUコントロール</param>
        public void Initialize(Cnalib cna, Object msu)
        {
            m_cna = cna;
            m_msu = msu;

            // カメラ変更時にカメラNo.を取得するに必要なタイマの初期化
            m_cameraChangeTimer = new DispatcherTimer();
            m_cameraChangeTimer.Tick += CameraChangeTimer_Tick;
            // The 10 ms interval moves the rebinding out of the property-change callback. The tick
            // handler stops the timer, so it acts as a one-shot delay.
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            // カメラNo.のバインディングの設定
            Binding cameraNoBinding = new Binding("MsuCameraNo");
            cameraNoBinding.Source = m_msu;
            cameraNoBinding.Mode = BindingMode.OneWay;
            // The timer is created above before this binding is set, because setting it can raise
            // OnCameraNoChanged at once, and that callback starts the timer.
            BindingOperations.SetBinding(this, CameraNoProperty, cameraNoBinding);

            // Sat初期状態は無効
            Saturation.Enable = false;
            // Hue初期状態は無効
            Hue.Enable = false;
        }

        /// <summary>
        ///  アプリケーションのCNA通信ライブラリを返す
        /// </summary>
        /// <returns>アプリケーションのCNA通信ライブラリ</returns>
        public Cnalib GetCna()
        {
            return m_cna;
        }

        /// <summary>
        /// パネル名を返す
        /// </summary>
        /// <returns>パネル名</returns>
        public String GetPanelName()
        {
            return "Mono Color";
        }

        /// <summary>
        /// パネルのIDを返す
        /// </summary>
        /// <returns>パネルのID</returns>
        public PanelId GetPanelId()
        {
            return PanelId.PI_MONO_COLOR;
        }

        /// <summary>
        /// カメラNo.を返す
        /// </summary>
        /// <returns>カメラNo.(システム上表記) / -1:未選択</returns>
        public int GetCameraNo()
        {
            return m_cameraNo;
        }

        /// <summary>
        /// カメラNo.変更通知
        /// </summary>
        /// <param name="obj">変更通知のあったオブジェクト</param>
        /// <param name="args">変更イベントの情報</param>
        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuMonoColorPanelControl control = (MsuMonoColorPanelControl)obj;
            int cameraNo = (int)obj.GetValue(CameraNoProperty);

            // Only the latest number is kept in Tag: if several changes arrive before the tick,
            // the tick applies the last one.
            control.m_cameraChangeTimer.Tag = cameraNo;
            control.m_cameraChangeTimer.Start();	// インターバルごとにTickイベントを発生させ、指定のイベントを実行するタイマを起動
        }

        /// <summary>
        /// カメラNo.変更通知タイマ処理
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            var timer = sender as DispatcherTimer;
            // Stopping first makes each Start yield a single tick, so the handler runs once per
            // started timer rather than repeating every 10 ms.
            timer.Stop();	// タイマを停止

            int cameraNo = (int)timer.Tag;
            SetCameraNo(cameraNo);
        }

        /// <summary>
        /// カメラNo.をセットする
        /// </summary>
        /// <param name="cameraNo">カメラNo.(システム上表記) / -1:未選択</param>
        private void SetCameraNo(int cameraNo)
        {
            m_cameraNo = cameraNo;

            // Old bindings are removed first so the previous camera's values stop driving the
            // items. When the new number is -1, nothing is rebound below and the items are left
            // unbound.
            if (BindingOperations.IsDataBound(Saturation.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding((Saturation.TextBoxControl), TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(Saturation, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(Saturation, MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(Hue.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding((Hue.TextBoxControl), TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(Hue, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(Hue, MsuAnalogItemControl.EnableProperty);
            }
            // Only the lower bound is checked. m_cameraNo is used directly as an index into
            // CnaValueArray, so it must be within that array's length.
            if (m_cameraNo >= 0)
            {
                // バインディングを設定
                Binding binding = new Binding(nameof(CnaValue.MonocolorSat));
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                // OneWay means text typed into the box is never written back into CnaValue by this
                // binding.
                binding.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(Saturation.TextBoxControl, TextBox.TextProperty, binding);

                MultiBinding multiBinding = new MultiBinding();
                Collection<BindingBase> bindings = multiBinding.Bindings;
                // The Enable multi-binding gets six inputs in a fixed order, the five shared state
                // values then MonocolorSat, and EnableMultiValueConverter receives them in that
                // order.
                AddBindingCollection(bindings, nameof(CnaValue.MonocolorSat));
                multiBinding.Converter = new EnableMultiValueConverter();
                multiBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(Saturation, MsuAnalogItemControl.EnableProperty, multiBinding);

                // バインディングを設定
                binding = new Binding(nameof(CnaValue.MonocolorHue));
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                binding.Converter = new ShortToAbsPPhasePaintDataConverter();
                BindingOperations.SetBinding(Hue.TextBoxControl, TextBox.TextProperty, binding);

                multiBinding = new MultiBinding();
                bindings = multiBinding.Bindings;
                // Same six-input shape as Saturation, but ending with MonocolorHue so the Hue item
                // follows its own value.
                AddBindingCollection(bindings, nameof(CnaValue.MonocolorHue));
                multiBinding.Converter = new EnableMultiValueConverter();
                multiBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(Hue, MsuAnalogItemControl.EnableProperty, multiBinding);
            }
        }

        /// <summary>
        /// 指定のバインディングのCollectionを追加
        /// </summary>
        /// <param name="bindings">指定のバインディングのCollection</param>
        /// <param name="propertyName">プロパティ名</param>
        private void AddBindingCollection(Collection<BindingBase> bindings, string propertyName)
        {
            // Adds nothing when no camera is selected; SetCameraNo only calls it with m_cameraNo
            // at 0 or above.
            if (m_cameraNo >= 0)
            {
                // The five state bindings are always added in this order, so the converter can
                // read them by position. For Saturation the list becomes Connect, CameraPower,
                // ReservePanelActive, Parallel, ReserveIrisMbActive, MonocolorSat.
                Binding binding = new Binding(nameof(CnaValue.Connect));
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                bindings.Add(binding);

                binding = new Binding(nameof(CnaValue.CameraPower));
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                bindings.Add(binding);

                binding = new Binding(nameof(CnaValue.ReservePanelActive));
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                bindings.Add(binding);

                binding = new Binding(nameof(CnaValue.Parallel));
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                bindings.Add(binding);

                binding = new Binding(nameof(CnaValue.ReserveIrisMbActive));
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                bindings.Add(binding);

                // A null or empty name yields only the five state bindings.
                if (!String.IsNullOrEmpty(propertyName))
                {
                    binding = new Binding(propertyName);
                    binding.Source = m_cna.CnaValueArray[m_cameraNo];
                    binding.Mode = BindingMode.OneWay;
                    bindings.Add(binding);
                }
            }
        }

        /// <summary>
        /// Sat増減値通知
        /// </summary>
        /// <param name="value">増減値</param>
        private void Saturation_ChangeRel(short value)
        {
            // RELATIVE sends value as a step from the current saturation, while the absolute
            // handler below sends the target itself. m_cna.AllOn is passed as the first argument
            // in every send.
            m_cna.SendMonocolorSaturationCom(
                m_cna.AllOn,
                CommandModifier.CM_REL,
                value,
                null,
                false);
        }

        /// <summary>
        /// Sat絶対値通知
        /// </summary>
        /// <param name="value">絶対値</param>
        private void Saturation_ChangeAbs(short value)
        {
            m_cna.SendMonocolorSaturationCom(
                m_cna.AllOn,
                CommandModifier.CM_ABS,
                value,
                null,
                false);
        }

        /// <summary>
        /// Sat入力クリア
        /// </summary>
        private void Saturation_Clear()
        {
            m_cna.SendMonocolorSaturationCom(
                m_cna.AllOn,
                CommandModifier.CM_CLEAR,
                0,
                null,
                false);
        }

        /// <summary>
        /// Hue増減値通知
        /// </summary>
        /// <param name="value">増減値</param>
        private void Hue_ChangeRel(short value)
        {
            // Same shape as the saturation sends but through SendMonocolorHueCom, so the hue
            // handlers differ only in the command method.
            m_cna.SendMonocolorHueCom(
                m_cna.AllOn,
                CommandModifier.CM_REL,
                value,
                null,
                false);
        }

        /// <summary>
        /// Hue絶対値通知
        /// </summary>
        /// <param name="value">絶対値</param>
        private void Hue_ChangeAbs(short value)
        {
            m_cna.SendMonocolorHueCom(
                m_cna.AllOn,
                CommandModifier.CM_ABS,
                value,
                null,
                false);
        }

        /// <summary>
        /// Hue入力クリア
        /// </summary>
        private void Hue_Clear()
        {
            m_cna.SendMonocolorHueCom(
                m_cna.AllOn,
                CommandModifier.CM_CLEAR,
                0,
                null,
                false);
        }

        /// <summary>
        /// パネルクリア
        /// </summary>
        private void ClearPanel()
        {
            // Both resource keys must exist in the application resources; FindResource throws when
            // a key is not found.
            string title = (string)Application.Current.FindResource("AllClearCaption");
            // Nothing is sent unless the operator confirms with OK.
            if (MessageBoxBlackWindow.Show(
                (string)Application.Current.FindResource("AnalogClearPanelInquireMessage"),
                title,
                MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                Saturation_Clear();
                // Blocks the UI thread for 18 ms between the two clear commands, so the saturation
                // clear goes out and the pause passes before hue is sent.
                Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                Hue_Clear();
            }
        }
    }
}
