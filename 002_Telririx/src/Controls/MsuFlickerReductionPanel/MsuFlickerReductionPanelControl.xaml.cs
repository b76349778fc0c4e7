/*
 * Keeps one camera's flicker-reduction values and enable states on screen through WPF bindings,
 * and sends user input to Cnalib as commands. Initialize stores the Cnalib and source object,
 * creates a one-shot timer, then binds MsuCameraNo to the source. Each change of that property
 * starts the timer, and the timer's tick calls SetCameraNo. SetCameraNo clears every binding and,
 * for a number of zero or more, rebinds each value and enable state to that camera's entry, with
 * AddBindingCollection supplying the shared status inputs. Button handlers and item callbacks send
 * through m_cna, so Initialize must run before any camera change or input.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.MsuConverter;
using Telririx.Common.MsuResources;
using Telririx.CommonControls;
using Telririx.Controls.MsuAnalogItem;
using Telririx.Controls.MsuNormalItem;
using Telririx.Msupc1;

namespace Telririx.Controls.MsuFlickerReductionPanel
{
    // 2020.11.16 追加 >>>>>
    /// <summary>
    /// MsuFlickerReductionPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuFlickerReductionPanelControl : UserControl, ICommandPanel
    {
        /// <summary>
        /// Set only by Initialize. Every binding source and every send call goes through it, so all
        /// methods except the ICommandPanel getters depend on Initialize having run first.
        /// </summary>
        private Cnalib m_cna = null;
        /// <summary>
        /// Source object for the MsuCameraNo binding. The panel reads it only through that binding
        /// and never touches it directly.
        /// </summary>
        private Object m_msu = null;

        // >>>>> 2021.09.24 カメラ変更クリックの反応を遅らせるためのタイマー
        // カメラ選択が変更された時、クリックイベントの直後に発生する模様
        private DispatcherTimer m_cameraChangeTimer;
        // <<<<<

        public MsuFlickerReductionPanelControl()
        {
            // After this call the controls exist but nothing is bound and the timer is still null.
            // Initialize must therefore follow before MsuCameraNo can change, because
            // OnCameraNoChanged uses the timer.
            InitializeComponent();
        }

        /// <summary>
        /// Order matters here. The timer is created before the MsuCameraNo binding is set, because
        /// setting the binding can raise OnCameraNoChanged at once when the source value differs
        /// from the default -1, and that callback starts the timer.
        /// </summary>
        public void Initialize(Cnalib cna, Object msu)
        {
            m_cna = cna;
            m_msu = msu;

            // カメラ番号の変更を反映する

            // >>>>> 2021.09.24 カメラ変更クリックの反応を遅らせるためのタイマー
            // カメラ選択が変更された時、クリックイベントの直後に発生する模様
            m_cameraChangeTimer = new DispatcherTimer();
            m_cameraChangeTimer.Tick += CameraChangeTimer_Tick;
            // The interval fixes the delay between a camera-number change and SetCameraNo. The
            // timer is not started here; OnCameraNoChanged starts it.
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);
            // <<<<<

            Binding binding = new Binding("MsuCameraNo");
            // If the source value is -1, the property callback does not fire, since -1 equals the
            // registered default. The panel then keeps the disabled state set below.
            binding.Source = m_msu;
            binding.Mode = BindingMode.OneWay;
            // パネルが消える時に呼ばれて機器に登録されたくないので、
            // OneWay扱いにする
            BindingOperations.SetBinding(this, CameraNoProperty, binding);

            // All controls start disabled with no bindings. They remain that way until SetCameraNo
            // binds them for a camera number of zero or more.
            lblPLFreq.IsEnabled = false;
            rdoPLFreq50.IsEnabled = false;
            rdoPLFreq60.IsEnabled = false;
            lblMode.IsEnabled = false;
            rdoModeACM.IsEnabled = false;
            rdoModeStandard.IsEnabled = false;
            Area.Enable = false;
            AverageTime.Enable = false;
            Gain.Enable = false;
            Offset.Enable = false;
            ACM.Enable = false;
            Light.Enable = false;
        }

        public Cnalib GetCna()
        {
            return m_cna;
        }

        public string GetPanelName()
        {
            // Fixed display name returned to the panel host; it does not depend on the selected
            // camera.
            return "Flicker Reduction";
        }

        public PanelId GetPanelId()
        {
            return PanelId.PI_FLICKER_REDUCTION;
        }

        // カメラ番号の変更を反映する
        // カメラ番号を保持しておく。
        private int m_cameraNo = -1;
        /// <summary>
        /// Returns the number last applied by SetCameraNo, which trails MsuCameraNo until the timer
        /// tick runs. A value of -1 means no camera has been applied yet.
        /// </summary>
        public int GetCameraNo()
        {
            return m_cameraNo;
        }

        // >>>>> 2020.11.17 カメラ番号が変更された時
        // このコントロールのカメラ番号プロパティを変更する。
        public static readonly DependencyProperty CameraNoProperty =
            DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuFlickerReductionPanelControl),
                new PropertyMetadata(-1, OnCameraNoChanged));

        // カメラ番号が変更されると、このメソッドが呼ばれる
        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuFlickerReductionPanelControl user_control = (MsuFlickerReductionPanelControl)obj;
            // Reads the new value from the property itself, which equals args.NewValue inside this
            // callback.
            int cameraNo = (int)obj.GetValue(CameraNoProperty);

            // >>>>> 2021.09.24 カメラ変更クリックの反応を遅らせるためのタイマー
            // カメラ選択が変更された時、クリックイベントの直後に発生する模様
            user_control.m_cameraChangeTimer.Tag = cameraNo;
            // Tag is overwritten on each change, and the tick reads it only when it fires. If
            // several changes arrive before a tick, only the latest is applied. Example: changes
            // to 2 and then 5 within the interval leave Tag at 5, so SetCameraNo(5) runs.
            user_control.m_cameraChangeTimer.Start();
            // <<<<<
        }

        // >>>>> 2021.09.24 カメラ変更クリックの反応を遅らせるためのタイマー
        // カメラ選択が変更された時、クリックイベントの直後に発生する模様
        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            DispatcherTimer timer = (DispatcherTimer)sender;
            // Stopping first makes the timer one-shot: each Start leads to a single SetCameraNo
            // call, and the next camera change starts it again.
            timer.Stop();

            // OnCameraNoChanged stored the number in Tag as a boxed int, so this unboxing cast
            // matches.
            int cameraNo = (int)timer.Tag;
            SetCameraNo(cameraNo);
        }
        // <<<<<

        private void SetCameraNo(int cameraNo)
        {            
            // The number is stored before rebinding because AddBindingCollection reads m_cameraNo
            // to pick the binding source.
            m_cameraNo = cameraNo;

            {
                // データバインディング
                if(BindingOperations.IsDataBound(lblPLFreq, UIElement.IsEnabledProperty))
                {
                    // Every binding made for the previous camera is removed first; otherwise the
                    // controls would keep showing, and keep being enabled by, the old camera's
                    // values. Each control has its value binding and its enable binding cleared as
                    // a pair.
                    BindingOperations.ClearBinding(lblPLFreq, UIElement.IsEnabledProperty);
                }
                if (BindingOperations.IsDataBound(rdoPLFreq50, CustomButton.CheckmarkIsVisibleProperty))
                {
                    BindingOperations.ClearBinding(rdoPLFreq50, CustomButton.CheckmarkIsVisibleProperty);
                }
                if (BindingOperations.IsDataBound(rdoPLFreq50, UIElement.IsEnabledProperty))
                {
                    BindingOperations.ClearBinding(rdoPLFreq50, UIElement.IsEnabledProperty);
                }
                if (BindingOperations.IsDataBound(rdoPLFreq60, CustomButton.CheckmarkIsVisibleProperty))
                {
                    BindingOperations.ClearBinding(rdoPLFreq60, CustomButton.CheckmarkIsVisibleProperty);
                }
                if (BindingOperations.IsDataBound(rdoPLFreq60, UIElement.IsEnabledProperty))
                {
                    BindingOperations.ClearBinding(rdoPLFreq60, UIElement.IsEnabledProperty);
                }
                if (BindingOperations.IsDataBound(lblMode, UIElement.IsEnabledProperty))
                {
                    BindingOperations.ClearBinding(lblMode, UIElement.IsEnabledProperty);
                }
                if (BindingOperations.IsDataBound(rdoModeACM, CustomButton.CheckmarkIsVisibleProperty))
                {
                    BindingOperations.ClearBinding(rdoModeACM, CustomButton.CheckmarkIsVisibleProperty);
                }
                if (BindingOperations.IsDataBound(rdoModeACM, UIElement.IsEnabledProperty))
                {
                    BindingOperations.ClearBinding(rdoModeACM, UIElement.IsEnabledProperty);
                }
                if (BindingOperations.IsDataBound(rdoModeStandard, CustomButton.CheckmarkIsVisibleProperty))
                {
                    BindingOperations.ClearBinding(rdoModeStandard, CustomButton.CheckmarkIsVisibleProperty);
                }
                if (BindingOperations.IsDataBound(rdoModeStandard, UIElement.IsEnabledProperty))
                {
                    BindingOperations.ClearBinding(rdoModeStandard, UIElement.IsEnabledProperty);
                }
                if (BindingOperations.IsDataBound(Area.TextBoxControl, TextBox.TextProperty))
                {
                    BindingOperations.ClearBinding(Area.TextBoxControl, TextBox.TextProperty);
                }
                if (BindingOperations.IsDataBound(Area, MsuNormalItemControl.EnableProperty))
                {
                    BindingOperations.ClearBinding(Area, MsuNormalItemControl.EnableProperty);
                }
                if (BindingOperations.IsDataBound(AverageTime.TextBoxControl, TextBox.TextProperty))
                {
                    BindingOperations.ClearBinding(AverageTime.TextBoxControl, TextBox.TextProperty);
                }
                if (BindingOperations.IsDataBound(AverageTime, MsuNormalItemControl.EnableProperty))
                {
                    BindingOperations.ClearBinding(AverageTime, MsuNormalItemControl.EnableProperty);
                }
                if (BindingOperations.IsDataBound(Gain.TextBoxControl, TextBox.TextProperty))
                {
                    BindingOperations.ClearBinding(Gain.TextBoxControl, TextBox.TextProperty);
                }
                if (BindingOperations.IsDataBound(Gain, MsuAnalogItemControl.EnableProperty))
                {
                    BindingOperations.ClearBinding(Gain, MsuAnalogItemControl.EnableProperty);
                }
                if (BindingOperations.IsDataBound(Offset.TextBoxControl, TextBox.TextProperty))
                {
                    BindingOperations.ClearBinding(Offset.TextBoxControl, TextBox.TextProperty);
                }
                if (BindingOperations.IsDataBound(Offset, MsuAnalogItemControl.EnableProperty))
                {
                    BindingOperations.ClearBinding(Offset, MsuAnalogItemControl.EnableProperty);
                }
                if (BindingOperations.IsDataBound(ACM.TextBoxControl, TextBox.TextProperty))
                {
                    BindingOperations.ClearBinding(ACM.TextBoxControl, TextBox.TextProperty);
                }
                if (BindingOperations.IsDataBound(ACM, MsuNormalItemControl.EnableProperty))
                {
                    BindingOperations.ClearBinding(ACM, MsuNormalItemControl.EnableProperty);
                }
                if (BindingOperations.IsDataBound(Light.TextBoxControl, TextBox.TextProperty))
                {
                    BindingOperations.ClearBinding(Light.TextBoxControl, TextBox.TextProperty);
                }
                if (BindingOperations.IsDataBound(Light, MsuNormalItemControl.EnableProperty))
                {
                    BindingOperations.ClearBinding(Light, MsuNormalItemControl.EnableProperty);
                }

                // 関連データを「すべて」取得し、取得したデータから動的に更新するため
                // マルチが必須
                if (m_cameraNo >= 0)
                {
                    MultiBinding multiBinding;

                    // Each enable state gets its own MultiBinding whose last input is the item
                    // property named here. As a result, each control's enable state is also
                    // re-evaluated when its own item value changes, not only when the shared
                    // status values change.
                    multiBinding = new MultiBinding();
                    ObservableCollection<BindingBase> bindings = null;
                    Collection<BindingBase> bindingCollection = multiBinding.Bindings;
                    AddBindingCollection(bindingCollection, "FlickerReductionPowerFrequency");
                    // EnableMultiValueConverter turns the status inputs from AddBindingCollection
                    // plus the item value into the IsEnabled result.
                    multiBinding.Converter = new EnableMultiValueConverter();
                    multiBinding.Mode = BindingMode.OneWay;
                    BindingOperations.SetBinding(lblPLFreq, UIElement.IsEnabledProperty, multiBinding);
                    Binding guiBinding;

                    guiBinding = new Binding("FlickerReductionPowerFrequency");
                    // The source is the selected camera's entry in CnaValueArray, so m_cameraNo
                    // must be a valid index into that array for every binding below.
                    guiBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                    guiBinding.Mode = BindingMode.OneWay;
                    guiBinding.Converter = new CnaBoolValueToCheckmarkIsVisiblePropertyConverter();
                    // ConverterParameter pairs with the value each button sends. rdoPLFreq50 uses
                    // false and sends false; rdoPLFreq60 uses true and sends true. Changing one
                    // side without the other would put the checkmark on a different button from
                    // the one whose press sent the value.
                    guiBinding.ConverterParameter = false;
                    BindingOperations.SetBinding(rdoPLFreq50, CustomButton.CheckmarkIsVisibleProperty, guiBinding);

                    multiBinding = new MultiBinding();
                    bindingCollection = multiBinding.Bindings;
                    AddBindingCollection(bindingCollection, "FlickerReductionPowerFrequency");
                    multiBinding.Converter = new EnableMultiValueConverter();
                    multiBinding.Mode = BindingMode.OneWay;
                    BindingOperations.SetBinding(rdoPLFreq50, UIElement.IsEnabledProperty, multiBinding);

                    guiBinding = new Binding("FlickerReductionPowerFrequency");
                    guiBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                    guiBinding.Mode = BindingMode.OneWay;
                    guiBinding.Converter = new CnaBoolValueToCheckmarkIsVisiblePropertyConverter();
                    guiBinding.ConverterParameter = true;
                    BindingOperations.SetBinding(rdoPLFreq60, CustomButton.CheckmarkIsVisibleProperty, guiBinding);

                    multiBinding = new MultiBinding();
                    bindingCollection = multiBinding.Bindings;
                    AddBindingCollection(bindingCollection, "FlickerReductionPowerFrequency");
                    multiBinding.Converter = new EnableMultiValueConverter();
                    multiBinding.Mode = BindingMode.OneWay;
                    BindingOperations.SetBinding(rdoPLFreq60, UIElement.IsEnabledProperty, multiBinding);

                    multiBinding = new MultiBinding();
                    bindingCollection = multiBinding.Bindings;
                    AddBindingCollection(bindingCollection, "FlickerReductionMode");
                    multiBinding.Converter = new EnableMultiValueConverter();
                    multiBinding.Mode = BindingMode.OneWay;
                    BindingOperations.SetBinding(lblMode, UIElement.IsEnabledProperty, multiBinding);

                    guiBinding = new Binding("FlickerReductionMode");
                    guiBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                    guiBinding.Mode = BindingMode.OneWay;
                    guiBinding.Converter = new CnaBoolValueToCheckmarkIsVisiblePropertyConverter();
                    // Mode uses the same pairing. rdoModeACM uses true and SendMode(true) sends 1;
                    // rdoModeStandard below uses false and SendMode(false) sends 0.
                    guiBinding.ConverterParameter = true;
                    BindingOperations.SetBinding(rdoModeACM, CustomButton.CheckmarkIsVisibleProperty, guiBinding);

                    multiBinding = new MultiBinding();
                    bindingCollection = multiBinding.Bindings;
                    AddBindingCollection(bindingCollection, "FlickerReductionMode");
                    multiBinding.Converter = new EnableMultiValueConverter();
                    multiBinding.Mode = BindingMode.OneWay;
                    BindingOperations.SetBinding(rdoModeACM, UIElement.IsEnabledProperty, multiBinding);

                    guiBinding = new Binding("FlickerReductionMode");
                    guiBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                    guiBinding.Mode = BindingMode.OneWay;
                    guiBinding.Converter = new CnaBoolValueToCheckmarkIsVisiblePropertyConverter();
                    guiBinding.ConverterParameter = false;
                    BindingOperations.SetBinding(rdoModeStandard, CustomButton.CheckmarkIsVisibleProperty, guiBinding);

                    multiBinding = new MultiBinding();
                    bindingCollection = multiBinding.Bindings;
                    AddBindingCollection(bindingCollection, "FlickerReductionMode");
                    multiBinding.Converter = new EnableMultiValueConverter();
                    multiBinding.Mode = BindingMode.OneWay;
                    BindingOperations.SetBinding(rdoModeStandard, UIElement.IsEnabledProperty, multiBinding);

                    guiBinding = new Binding("FlickerReductionArea");
                    guiBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                    guiBinding.Mode = BindingMode.OneWay;
                    guiBinding.Converter = new CnaByteValueToFlickerReduceAreaConverter();
                    // The text binding is OneWay, so the display changes only when the camera
                    // value changes. Commands go out separately through the send methods further
                    // down.
                    BindingOperations.SetBinding(Area.TextBoxControl, TextBox.TextProperty, guiBinding);

                    multiBinding = new MultiBinding();
                    bindingCollection = multiBinding.Bindings;
                    AddBindingCollection(bindingCollection, "FlickerReductionArea");
                    multiBinding.Converter = new EnableMultiValueConverter();
                    multiBinding.Mode = BindingMode.OneWay;
                    BindingOperations.SetBinding(Area, MsuNormalItemControl.EnableProperty, multiBinding);

                    guiBinding = new Binding("FlickerReductionAverageMode");
                    guiBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                    guiBinding.Mode = BindingMode.OneWay;
                    guiBinding.Converter = new CnaByteValueToFlickerReduceAverageModeConverter();
                    BindingOperations.SetBinding(AverageTime.TextBoxControl, TextBox.TextProperty, guiBinding);

                    multiBinding = new MultiBinding();
                    bindingCollection = multiBinding.Bindings;
                    AddBindingCollection(bindingCollection, "FlickerReductionAverageMode");
                    multiBinding.Converter = new EnableMultiValueConverter();
                    multiBinding.Mode = BindingMode.OneWay;
                    BindingOperations.SetBinding(AverageTime, MsuNormalItemControl.EnableProperty, multiBinding);

                    guiBinding = new Binding("FlickerReductionGainMaster");
                    guiBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                    guiBinding.Mode = BindingMode.OneWay;
                    // Gain and offset share ShortToNormalPaintDataConverter, so both short values
                    // are shown with the same formatting.
                    guiBinding.Converter = new ShortToNormalPaintDataConverter();
                    BindingOperations.SetBinding(Gain.TextBoxControl, TextBox.TextProperty, guiBinding);

                    multiBinding = new MultiBinding();
                    bindingCollection = multiBinding.Bindings;
                    AddBindingCollection(bindingCollection, "FlickerReductionGainMaster");
                    multiBinding.Converter = new EnableMultiValueConverter();
                    multiBinding.Mode = BindingMode.OneWay;
                    BindingOperations.SetBinding(Gain, MsuAnalogItemControl.EnableProperty, multiBinding);

                    guiBinding = new Binding("FlickerReductionOffsetMaster");
                    guiBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                    guiBinding.Mode = BindingMode.OneWay;
                    guiBinding.Converter = new ShortToNormalPaintDataConverter();
                    BindingOperations.SetBinding(Offset.TextBoxControl, TextBox.TextProperty, guiBinding);

                    multiBinding = new MultiBinding();
                    bindingCollection = multiBinding.Bindings;
                    AddBindingCollection(bindingCollection, "FlickerReductionOffsetMaster");
                    multiBinding.Converter = new EnableMultiValueConverter();
                    multiBinding.Mode = BindingMode.OneWay;
                    BindingOperations.SetBinding(Offset, MsuAnalogItemControl.EnableProperty, multiBinding);

                    guiBinding = new Binding("FlickerReductionACM");
                    guiBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                    guiBinding.Mode = BindingMode.OneWay;
                    // ACM and Light share one converter, so both byte values are shown the same
                    // way.
                    guiBinding.Converter = new CnaByteValueToDecStringConverter();
                    BindingOperations.SetBinding(ACM.TextBoxControl, TextBox.TextProperty, guiBinding);

                    multiBinding = new MultiBinding();
                    bindingCollection = multiBinding.Bindings;
                    AddBindingCollection(bindingCollection, "FlickerReductionACM");
                    multiBinding.Converter = new EnableMultiValueConverter();
                    multiBinding.Mode = BindingMode.OneWay;
                    BindingOperations.SetBinding(ACM, MsuNormalItemControl.EnableProperty, multiBinding);

                    guiBinding = new Binding("FlickerReductionLight");
                    guiBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                    guiBinding.Mode = BindingMode.OneWay;
                    guiBinding.Converter = new CnaByteValueToDecStringConverter();
                    BindingOperations.SetBinding(Light.TextBoxControl, TextBox.TextProperty, guiBinding);

                    multiBinding = new MultiBinding();
                    bindingCollection = multiBinding.Bindings;
                    AddBindingCollection(bindingCollection, "FlickerReductionLight");
                    multiBinding.Converter = new EnableMultiValueConverter();
                    multiBinding.Mode = BindingMode.OneWay;
                    BindingOperations.SetBinding(Light, MsuNormalItemControl.EnableProperty, multiBinding);
                }
            }
        }

        private void AddBindingCollection(Collection<BindingBase> bindings, string propertyName)
        {
            // When m_cameraNo is below zero nothing is added and the collection stays empty.
            // SetCameraNo calls this only for numbers of zero or more.
            if (m_cameraNo >= 0)
            {
                Binding binding;

                // ----- CNAC6700接続時のみ制御可
                binding = new Binding("Connect");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                // Values reach EnableMultiValueConverter in the order they are added: Connect,
                // CameraPower, ReservePanelActive, Parallel, ReserveIrisMbActive, then the item
                // property. Inserting or reordering here changes what every enable converter
                // receives at each position.
                bindings.Add(binding);

                // ----- カメラ電源OFFの時は設定できない
                binding = new Binding("CameraPower");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                bindings.Add(binding);

                binding = new Binding("ReservePanelActive");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                bindings.Add(binding);

                // ----- Parallel時は設定できない
                binding = new Binding("Parallel");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                bindings.Add(binding);

                binding = new Binding("ReserveIrisMbActive");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                bindings.Add(binding);

                // ----- アイテムを制御。
                if (!string.IsNullOrEmpty(propertyName))
                {
                    binding = new Binding(propertyName);
                    binding.Source = m_cna.CnaValueArray[m_cameraNo];
                    binding.Mode = BindingMode.OneWay;
                    bindings.Add(binding);
                }
            }
        }
        
        // >>>>> 2020.11.16 追加

        private void rdoPLFreq50_Click(object sender, RoutedEventArgs e)
        {
            // ButtonTrigger selects which of the two handlers acts, so a press sends exactly one
            // command. With Click selected, the PreviewMouseLeftButtonDown handler does nothing,
            // and the reverse holds for the other setting.
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendPowerLineFrequency(false);
            }
        }

        private void rdoPLFreq50_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                // PreviewMouseLeftButtonDown tunnels as the mouse button goes down, ahead of
                // Click. With this setting the command is therefore sent earlier in the press.
                SendPowerLineFrequency(false);
            }
        }

        private void rdoPLFreq60_Click(object sender, RoutedEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                // 60 Hz maps to true, matching the checkmark parameter set for rdoPLFreq60 in
                // SetCameraNo.
                SendPowerLineFrequency(true);
            }
        }

        private void rdoPLFreq60_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendPowerLineFrequency(true);
            }
        }

        private void SendPowerLineFrequency(bool on_off)
        {
            // Sends only when a camera has been applied and its current
            // FlickerReductionPowerFrequency is marked valid; otherwise the press is dropped
            // without any message. The command is addressed with m_cna.AllOn, and m_cameraNo is
            // used only for this check.
            if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].FlickerReductionPowerFrequency.m_valid == true)
            {
                // - ON/OFFボタン押下
                // 送信
                m_cna.SendFlickerReductionPowerFrequencyCom(m_cna.AllOn, CommandModifier.CM_ABS, on_off, false);
            }
        }

        private void rdoModeACM_Click(object sender, RoutedEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendMode(true);
            }
        }

        private void rdoModeACM_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendMode(true);
            }
        }

        private void rdoModeStandard_Click(object sender, RoutedEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendMode(false);
            }
        }

        private void rdoModeStandard_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendMode(false);
            }
        }

        private void SendMode(bool on_off)
        {
            // Uses the same gate as SendPowerLineFrequency, checked here against
            // FlickerReductionMode.
            if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].FlickerReductionMode.m_valid == true)
            {
                // - ACM/Standard
                // 送信
                m_cna.SendFlickerReductionModeCom(m_cna.AllOn, CommandModifier.CM_ABS, (Byte)(on_off == true ? 1 : 0), null, false);
            }
        }

        private void Area_ChangeRel(short value)
        {
            // Only the sign of value is used: above zero sends 0x80, and zero or below sends 0x40.
            // Example: 3 and 1 both send 0x80, while 0 and -2 both send 0x40, so the size of a
            // step is not passed on.
            if (value > 0)
            {
                m_cna.SendFlickerReductionAreaCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.INC_COM_DATA, null, false);
            }
            else
            {
                m_cna.SendFlickerReductionAreaCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.DEC_COM_DATA, null, false);
            }
        }

        private void AverageTime_ChangeRel(short value)
        {
            // Same sign-to-byte rule as Area_ChangeRel, applied to FlickerReductionAverageMode.
            if (value > 0)
            {
                m_cna.SendFlickerReductionAverageModeCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.INC_COM_DATA, null, false);
            }
            else
            {
                m_cna.SendFlickerReductionAverageModeCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.DEC_COM_DATA, null, false);
            }
        }

        private void Gain_ChangeRel(short value)
        {
            // RelativeChange keeps the full value, so a step of -4 is sent as -4. The byte-valued
            // items, by contrast, keep only the sign.
            m_cna.SendFlickerReductionGainMasterCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        private void Gain_ChangeAbs(short value)
        {
            // Designate sends value as the new absolute gain.
            m_cna.SendFlickerReductionGainMasterCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        private void Gain_Clear()
        {
            // The value argument is 0. CommandModifier.CM_CLEAR is what sets this call apart from
            // setting the gain to 0 with Designate.
            m_cna.SendFlickerReductionGainMasterCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        private void Offset_ChangeRel(short value)
        {
            // Offset mirrors the three gain methods with the same modifiers, targeting
            // FlickerReductionOffsetMaster instead.
            m_cna.SendFlickerReductionOffsetMasterCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        private void Offset_ChangeAbs(short value)
        {
            m_cna.SendFlickerReductionOffsetMasterCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        private void Offset_Clear()
        {
            m_cna.SendFlickerReductionOffsetMasterCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        private void ACM_ChangeRel(short value)
        {
            // Same sign rule as Area_ChangeRel: above zero sends 0x80, and zero or below sends
            // 0x40.
            if (value > 0)
            {
                m_cna.SendFlickerReductionACMCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.INC_COM_DATA, null, false);
            }
            else
            {
                m_cna.SendFlickerReductionACMCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.DEC_COM_DATA, null, false);
            }
        }

        private void Light_ChangeRel(short value)
        {
            // Same sign rule again, applied to FlickerReductionLight.
            if (value > 0)
            {
                m_cna.SendFlickerReductionLightCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.INC_COM_DATA, null, false);
            }
            else
            {
                m_cna.SendFlickerReductionLightCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.DEC_COM_DATA, null, false);
            }
        }


        private void ClearPanel()
        {
            // Both strings come from application resources. FindResource throws when a key is
            // missing, so both keys must exist for the dialog to appear.
            string title = (string)Application.Current.FindResource("AllClearCaption");

            // Any result other than OK, for example Cancel, returns without sending anything.
            if (MessageBoxBlackWindow.Show((string)Application.Current.FindResource("AnalogClearPanelInquireMessage"), title, MessageBoxButton.OKCancel) != MessageBoxResult.OK)
            {
                return;
            }

            // Only gain and offset are cleared, gain first; the byte-valued items are left
            // unchanged.
            Gain_Clear();
            // The 18 ms Sleep runs on the calling thread between the two clear commands and holds
            // that thread for the pause.
            System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
            Offset_Clear();
        }

        // <<<<<
    }
}
