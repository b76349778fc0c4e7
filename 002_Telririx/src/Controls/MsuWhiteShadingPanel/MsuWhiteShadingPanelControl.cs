/*
 * Binds twelve white shading value boxes, an auto white shading button and a status label to
 * m_cna.CnaValueArray[n] for the selected camera n, and sends adjustment, clear and auto setup
 * commands through m_cna. Initialize stores m_cna and m_msu, creates a timer, then binds the
 * MsuCameraNo dependency property to m_msu. Each change of that number starts a 10 ms one-shot
 * DispatcherTimer whose tick calls SetCameraNo, which drops every existing binding and, for a
 * number of 0 or more, rebuilds them against that camera's entry. The button handlers, the
 * per-value Change and Clear methods and ClearPanel all send through m_cna, and the auto setup
 * path picks its request from the current status.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Telririx.Controls.MsuAnalogItem;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using Telririx.CommonControls;

namespace Telririx.Controls.MsuWhiteShadingPanel
{
    /// <summary>
    /// MsuWhiteShadingPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuWhiteShadingPanelControl : UserControl, Telririx.Common.CommandPanelIF.ICommandPanel
    {
        /// <summary>
        /// Registered under the name MsuCameraNo, the same path Initialize binds from m_msu, with
        /// -1 as the default meaning no camera. WPF calls OnCameraNoChanged only when the effective
        /// value actually changes, so setting the same camera number again does not rebind
        /// anything.
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty =
        DependencyProperty.Register("MsuCameraNo", typeof(int),
            typeof(MsuWhiteShadingPanelControl), new PropertyMetadata(-1, new PropertyChangedCallback(OnCameraNoChanged)));

        /// <summary>
        /// Source of every bound value through CnaValueArray, indexed by m_cameraNo, and the object
        /// every Send...Com call in this class goes through.
        /// </summary>
        private Cnalib m_cna;
        /// <summary>
        /// Used as the binding source for MsuCameraNo and cast to Window to own the confirmation
        /// dialog, so that cast only succeeds if the object passed to Initialize is a Window.
        /// </summary>
        private object m_msu;
        /// <summary>
        /// Camera number the current bindings point at, with -1 meaning none. Only SetCameraNo
        /// writes it, so it trails the dependency property by one timer tick.
        /// </summary>
        private int m_cameraNo = -1;
        /// <summary>
        /// Delays SetCameraNo until one tick after a camera number change, and its Tag carries the
        /// pending number. It is created in Initialize and stays null until then.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer m_cameraChangeTimer;

        /// <summary>
        /// Only loads the XAML. m_cna, the timer and the camera binding are all set up in
        /// Initialize, so the panel has no data and no camera until that call.
        /// </summary>
        public MsuWhiteShadingPanelControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Msu White Shadingパネルコントロールの初期化を行います.
        /// XAML読み込み処理の後に実行しなければなりません.
        /// </summary>
        /// <param name="cna">CNAクラスライブラリのインスタンスの参照.</param>
        public void Initialize(Cnalib cna, object msu)
        {
            m_cna = cna;
            m_msu = msu;

            // The timer must exist before the binding below is set, because setting the binding
            // can raise OnCameraNoChanged at once, and that callback starts this timer.
            m_cameraChangeTimer = new System.Windows.Threading.DispatcherTimer();
            m_cameraChangeTimer.Tick += new EventHandler(CameraChangeTimer_Tick);
            // SetCameraNo only applies the Tag value present when the tick fires, so several
            // number changes before the tick end in one rebuild for the last number.
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10.0);

            //Cameraプロパティの更新.
            Binding binding = new Binding("MsuCameraNo");
            // OneWay, so the panel follows the camera selection held by m_msu and never writes a
            // number back to it.
            binding.Source = m_msu;
            binding.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(this, CameraNoProperty, binding);

            // All controls start disabled as local values. Once a camera is bound, SetCameraNo
            // replaces these with IsEnabled and Enable bindings computed from the camera's state.
            btnAutoWhiteShd.IsEnabled = false;
            HsawR.Enable = false;
            HparaR.Enable = false;
            VsawR.Enable = false;
            VparaR.Enable = false;
            HsawG.Enable = false;
            HparaG.Enable = false;
            VsawG.Enable = false;
            VparaG.Enable = false;
            HsawB.Enable = false;
            HparaB.Enable = false;
            VsawB.Enable = false;
            VparaB.Enable = false;
        }

        /// <summary>
        /// Csm10.Applicationが保持するCnaClassLibraryインスタンスを返します。
        /// </summary>
        public Cnalib GetCna()
        {
            // Returns the instance stored by Initialize, so it is null if Initialize has not run.
            return m_cna;
        }

        /// <summary>
        /// パネル名を返します。
        /// </summary>
        /// <returns>パネル名</returns>
        public string GetPanelName()
        {
            // Fixed display name, the same for every camera.
            return "White Shading";
        }

        /// <summary>
        /// パネル種別を返します。
        /// </summary>
        /// <returns>パネル種別</returns>
        public Telririx.Common.CommandPanelIF.PanelId GetPanelId()
        {
            return Telririx.Common.CommandPanelIF.PanelId.PI_WHITE_SHADING;
        }

        /// <summary>
        /// カメラ番号を返します。
        /// </summary>
        public int GetCameraNo()
        {
            // Returns the number last applied by SetCameraNo, not the current MsuCameraNo value,
            // which can be newer until the pending tick runs.
            return m_cameraNo;
        }

        #region PropertyChangedCallback
        /// <summary>
        /// Static callback shared by all instances. It does no binding work itself and only hands
        /// the new number to the instance's timer, so the rebinding in SetCameraNo runs later from
        /// the dispatcher.
        /// </summary>
        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuWhiteShadingPanelControl control = (MsuWhiteShadingPanelControl)obj;
            int cameraNo = (int)obj.GetValue(CameraNoProperty);
            // Tag is overwritten on every change, so only the newest number is left when the tick
            // reads it. m_cameraChangeTimer is dereferenced here, so this relies on Initialize
            // having created it.
            control.m_cameraChangeTimer.Tag = cameraNo;
            control.m_cameraChangeTimer.Start();
        }
        #endregion

        #region DispatcherTimer
        /// <summary>
        /// カメラの変更が変わってタイマーが発動した時に実行されます。
        /// </summary>
        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            System.Windows.Threading.DispatcherTimer timer = sender as System.Windows.Threading.DispatcherTimer;
            // Stopping first makes the timer one-shot; otherwise SetCameraNo would run again every
            // 10 ms with the same number.
            timer.Stop();
            // Tag always holds a boxed int set in OnCameraNoChanged, so the unboxing cast matches.
            int cameraNo = (int)timer.Tag;
            SetCameraNo(cameraNo);
        }
        #endregion

        /// <summary>
        /// Rebuilds every binding for the given camera. The button, the label and all twelve value
        /// boxes are unbound first, so none of them keeps following the previous camera's entry.
        /// After that, only a number of 0 or more binds them again to
        /// m_cna.CnaValueArray[cameraNo]. With -1 the controls end up with no bindings at all.
        /// </summary>
        private void SetCameraNo(int cameraNo)
        {
            // Set before any binding is built, because AddBindingCollection and
            // AddAutoSetupBindingCollection read m_cameraNo rather than taking the number as an
            // argument.
            m_cameraNo = cameraNo;

            //===============================
            //バインドの初期化
            //===============================
            if (BindingOperations.IsDataBound(btnAutoWhiteShd, Button.StyleProperty))
            {
                // ClearBinding removes the bound value, and the property falls back to whatever it
                // has without a local value. The false values set in Initialize were replaced by
                // the first binding and are not restored here.
                BindingOperations.ClearBinding(btnAutoWhiteShd, Button.StyleProperty);
            }
            if (BindingOperations.IsDataBound(btnAutoWhiteShd, Button.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(btnAutoWhiteShd, Button.IsEnabledProperty);
            }
            if (BindingOperations.IsDataBound(lblAutoWhiteShd, ContentControl.ContentProperty))
            {
                BindingOperations.ClearBinding(lblAutoWhiteShd, ContentControl.ContentProperty);
            }
            // Each analog item has two bindings to drop: the displayed text on its inner
            // TextBoxControl and its own Enable property.
            if (BindingOperations.IsDataBound(HsawR.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(HsawR.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(HsawR, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(HsawR, MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(HparaR.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(HparaR.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(HparaR, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(HparaR, MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(VsawR.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(VsawR.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(VsawR, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(VsawR, MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(VparaR.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(VparaR.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(VparaR, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(VparaR, MsuAnalogItemControl.EnableProperty);
            }

            // Same pair of clears for the four G channel items.
            if (BindingOperations.IsDataBound(HsawG.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(HsawG.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(HsawG, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(HsawG, MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(HparaG.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(HparaG.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(HparaG, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(HparaG, MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(VsawG.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(VsawG.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(VsawG, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(VsawG, MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(VparaG.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(VparaG.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(VparaG, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(VparaG, MsuAnalogItemControl.EnableProperty);
            }

            // Same pair of clears for the four B channel items.
            if (BindingOperations.IsDataBound(HsawB.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(HsawB.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(HsawB, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(HsawB, MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(HparaB.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(HparaB.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(HparaB, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(HparaB, MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(VsawB.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(VsawB.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(VsawB, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(VsawB, MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(VparaB.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(VparaB.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(VparaB, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(VparaB, MsuAnalogItemControl.EnableProperty);
            }

            // Only a negative number skips rebinding; any other number is used directly as the
            // index into CnaValueArray.
            if (m_cameraNo >= 0)
            {
                // The button's style follows the auto white shading status through a
                // status-to-style converter.
                Binding binding = new Binding("WhiteShadingAutoWhiteShading");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                binding.Converter = new CnaAutoSetupStatusValueToCustomButtonStyleConverter();
                BindingOperations.SetBinding(btnAutoWhiteShd, Button.StyleProperty, binding);
                // IsEnabled is computed from several values. AddAutoSetupBindingCollection puts
                // Connect, CameraPower, ReservePanelActive and Parallel at indices 0 to 3 and the
                // status at index 4, and AutoSetupEnableMultiValueConverter receives them in that
                // order.
                MultiBinding multiBinding = new MultiBinding();
                Collection<BindingBase> bindings = multiBinding.Bindings;
                AddAutoSetupBindingCollection(bindings, "WhiteShadingAutoWhiteShading");
                multiBinding.Converter = new AutoSetupEnableMultiValueConverter();
                multiBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(btnAutoWhiteShd, Button.IsEnabledProperty, multiBinding);

                // The label text follows the same status property as the button style, but through
                // a string converter.
                binding = new Binding("WhiteShadingAutoWhiteShading");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                binding.Converter = new CnaAutoSetupStatusValueToStringConverter();
                BindingOperations.SetBinding(lblAutoWhiteShd, ContentControl.ContentProperty, binding);

                // Every value box uses this pattern. Its text is the camera property passed
                // through ShortToNormalPaintDataConverter, and its Enable comes from
                // EnableMultiValueConverter over a MultiBinding.
                binding = new Binding("WhiteShadingHSawR");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                binding.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(HsawR.TextBoxControl, TextBox.TextProperty, binding);
                // For value boxes, AddBindingCollection also adds ReserveIrisMbActive. The
                // converter therefore sees Connect, CameraPower, ReservePanelActive, Parallel and
                // ReserveIrisMbActive at indices 0 to 4 and the value itself at index 5, one more
                // value than the button's MultiBinding.
                multiBinding = new MultiBinding();
                bindings = multiBinding.Bindings;
                AddBindingCollection(bindings, "WhiteShadingHSawR");
                multiBinding.Converter = new EnableMultiValueConverter();
                multiBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(HsawR, MsuAnalogItemControl.EnableProperty, multiBinding);

                binding = new Binding("WhiteShadingHParaR");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                binding.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(HparaR.TextBoxControl, TextBox.TextProperty, binding);
                multiBinding = new MultiBinding();
                bindings = multiBinding.Bindings;
                AddBindingCollection(bindings, "WhiteShadingHParaR");
                multiBinding.Converter = new EnableMultiValueConverter();
                multiBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(HparaR, MsuAnalogItemControl.EnableProperty, multiBinding);

                binding = new Binding("WhiteShadingVSawR");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                binding.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(VsawR.TextBoxControl, TextBox.TextProperty, binding);
                multiBinding = new MultiBinding();
                bindings = multiBinding.Bindings;
                AddBindingCollection(bindings, "WhiteShadingVSawR");
                multiBinding.Converter = new EnableMultiValueConverter();
                multiBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(VsawR, MsuAnalogItemControl.EnableProperty, multiBinding);

                binding = new Binding("WhiteShadingVParaR");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                binding.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(VparaR.TextBoxControl, TextBox.TextProperty, binding);
                multiBinding = new MultiBinding();
                bindings = multiBinding.Bindings;
                AddBindingCollection(bindings, "WhiteShadingVParaR");
                multiBinding.Converter = new EnableMultiValueConverter();
                multiBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(VparaR, MsuAnalogItemControl.EnableProperty, multiBinding);

                // G channel: the four property names end in G and feed the HsawG to VparaG items,
                // in the same H saw, H para, V saw, V para order as R.
                binding = new Binding("WhiteShadingHSawG");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                binding.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(HsawG.TextBoxControl, TextBox.TextProperty, binding);
                multiBinding = new MultiBinding();
                bindings = multiBinding.Bindings;
                AddBindingCollection(bindings, "WhiteShadingHSawG");
                multiBinding.Converter = new EnableMultiValueConverter();
                multiBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(HsawG, MsuAnalogItemControl.EnableProperty, multiBinding);

                binding = new Binding("WhiteShadingHParaG");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                binding.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(HparaG.TextBoxControl, TextBox.TextProperty, binding);
                multiBinding = new MultiBinding();
                bindings = multiBinding.Bindings;
                AddBindingCollection(bindings, "WhiteShadingHParaG");
                multiBinding.Converter = new EnableMultiValueConverter();
                multiBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(HparaG, MsuAnalogItemControl.EnableProperty, multiBinding);

                binding = new Binding("WhiteShadingVSawG");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                binding.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(VsawG.TextBoxControl, TextBox.TextProperty, binding);
                multiBinding = new MultiBinding();
                bindings = multiBinding.Bindings;
                AddBindingCollection(bindings, "WhiteShadingVSawG");
                multiBinding.Converter = new EnableMultiValueConverter();
                multiBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(VsawG, MsuAnalogItemControl.EnableProperty, multiBinding);

                binding = new Binding("WhiteShadingVParaG");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                binding.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(VparaG.TextBoxControl, TextBox.TextProperty, binding);
                multiBinding = new MultiBinding();
                bindings = multiBinding.Bindings;
                AddBindingCollection(bindings, "WhiteShadingVParaG");
                multiBinding.Converter = new EnableMultiValueConverter();
                multiBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(VparaG, MsuAnalogItemControl.EnableProperty, multiBinding);

                // B channel, same order again.
                binding = new Binding("WhiteShadingHSawB");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                binding.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(HsawB.TextBoxControl, TextBox.TextProperty, binding);
                multiBinding = new MultiBinding();
                bindings = multiBinding.Bindings;
                AddBindingCollection(bindings, "WhiteShadingHSawB");
                multiBinding.Converter = new EnableMultiValueConverter();
                multiBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(HsawB, MsuAnalogItemControl.EnableProperty, multiBinding);

                binding = new Binding("WhiteShadingHParaB");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                binding.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(HparaB.TextBoxControl, TextBox.TextProperty, binding);
                multiBinding = new MultiBinding();
                bindings = multiBinding.Bindings;
                AddBindingCollection(bindings, "WhiteShadingHParaB");
                multiBinding.Converter = new EnableMultiValueConverter();
                multiBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(HparaB, MsuAnalogItemControl.EnableProperty, multiBinding);

                binding = new Binding("WhiteShadingVSawB");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                binding.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(VsawB.TextBoxControl, TextBox.TextProperty, binding);
                multiBinding = new MultiBinding();
                bindings = multiBinding.Bindings;
                AddBindingCollection(bindings, "WhiteShadingVSawB");
                multiBinding.Converter = new EnableMultiValueConverter();
                multiBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(VsawB, MsuAnalogItemControl.EnableProperty, multiBinding);

                // Last of the twelve value boxes.
                binding = new Binding("WhiteShadingVParaB");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                binding.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(VparaB.TextBoxControl, TextBox.TextProperty, binding);
                multiBinding = new MultiBinding();
                bindings = multiBinding.Bindings;
                AddBindingCollection(bindings, "WhiteShadingVParaB");
                multiBinding.Converter = new EnableMultiValueConverter();
                multiBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(VparaB, MsuAnalogItemControl.EnableProperty, multiBinding);
            }
        }

        /// <summary>
        /// 共通バインドコレクションの追加
        /// </summary>
        /// <param name="bindings">バインドコレクション</param>
        /// <param name="propertyName">プロパティ名称</param>
        private void AddBindingCollection(Collection<BindingBase> bindings, string propertyName)
        {
            // Indices 0 to 4 are always Connect, CameraPower, ReservePanelActive, Parallel and
            // ReserveIrisMbActive, and propertyName, when given, is index 5. Changing this order
            // changes what EnableMultiValueConverter reads at each index. With m_cameraNo below 0
            // nothing is added.
            if (m_cameraNo >= 0)
            {
                Binding binding = new Binding("Connect");
                // Every binding is OneWay and points at the entry for m_cameraNo as it was when
                // this runs. A later camera change is handled by SetCameraNo building new
                // bindings, not by updating these.
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                bindings.Add(binding);
                binding = new Binding("CameraPower");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                bindings.Add(binding);
                binding = new Binding("ReservePanelActive");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                bindings.Add(binding);
                binding = new Binding("Parallel");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                bindings.Add(binding);
                binding = new Binding("ReserveIrisMbActive");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                bindings.Add(binding);
                // A null or empty name adds no value binding, so the converter then receives five
                // values instead of six.
                if (!string.IsNullOrEmpty(propertyName))
                {
                    binding = new Binding(propertyName);
                    binding.Source = m_cna.CnaValueArray[m_cameraNo];
                    binding.Mode = BindingMode.OneWay;
                    bindings.Add(binding);
                }
            }
        }

        /// <summary>
        /// 共通オートセットアップボタン用バインドコレクションの追加
        /// </summary>
        /// <param name="bindings">バインドコレクション</param>
        /// <param name="propertyName">プロパティ名称</param>
        private void AddAutoSetupBindingCollection(Collection<BindingBase> bindings, string propertyName)
        {
            // Same as AddBindingCollection but without ReserveIrisMbActive: indices 0 to 3 are
            // Connect, CameraPower, ReservePanelActive and Parallel, and propertyName, when given,
            // is index 4, as AutoSetupEnableMultiValueConverter expects.
            if (m_cameraNo >= 0)
            {
                Binding binding = new Binding("Connect");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                bindings.Add(binding);
                binding = new Binding("CameraPower");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                bindings.Add(binding);
                binding = new Binding("ReservePanelActive");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                bindings.Add(binding);
                binding = new Binding("Parallel");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                bindings.Add(binding);
                // A null or empty name leaves only the four state values.
                if (!string.IsNullOrEmpty(propertyName))
                {
                    binding = new Binding(propertyName);
                    binding.Source = m_cna.CnaValueArray[m_cameraNo];
                    binding.Mode = BindingMode.OneWay;
                    bindings.Add(binding);
                }
            }
        }

        /// <summary>
        /// オートホワイトシェーディングボタンクリック時の処理
        /// </summary>
        /// <param name="sender">イベント発生源(ボタン)</param>
        /// <param name="e">イベント引数</param>
        private void btnAutoWhiteShd_Click(object sender, RoutedEventArgs e)
        {
            // The app-wide ButtonTrigger decides which of the two button handlers acts. This one
            // acts only for Click and the other only for PreviewMouseDown, so one press sends at
            // most one request.
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Click)
            {
                SendAutoWhiteShading();
            }
        }

        /// <summary>
        /// オートホワイトシェーディングボタンプレビューマウス左ボタンダウン時の処理
        /// </summary>
        /// <param name="sender">イベント発生源(ボタン)</param>
        /// <param name="e">イベント引数</param>
        private void btnAutoWhiteShd_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Acting on the preview mouse-down sends the request as the button is pressed, ahead
            // of any Click that press may raise.
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Down)
            {
                SendAutoWhiteShading();
            }
        }

        /// <summary>
        /// オートホワイトシェーディング開始要求の送信処理
        /// </summary>
        private void SendAutoWhiteShading()
        {
            // Does nothing when no camera is selected or the status is not marked valid. Otherwise
            // the request sent depends on the current status value.
            Telririx.Msupc1.App app = (Telririx.Msupc1.App)Application.Current;
            if ((0 <= m_cameraNo) && m_cna.CnaValueArray[m_cameraNo].WhiteShadingAutoWhiteShading.m_valid)
            {
                // Example: status AUTO_EXECUTE sends AUTO_BREAK, and AUTO_BREAK sends AUTO_EXECUTE.
                // Any status not listed sends AUTO_START and then AUTO_STANDBY, or AUTO_BREAK if the
                // user cancels the dialog.
                switch (m_cna.CnaValueArray[m_cameraNo].WhiteShadingAutoWhiteShading.m_value)
                {
                    case AutoSetupStatus.AUTO_EXECUTE:
                    case AutoSetupStatus.AUTO_START:
                        // Pressing while a run is reserved or running becomes an abort request.
                        m_cna.SendWhiteShdAutoWhiteShadingCom(m_cna.AllOn, AutoSetupStatus.AUTO_BREAK, null, false);
                        break;
                    case AutoSetupStatus.AUTO_STANDBY:
                    case AutoSetupStatus.AUTO_BREAK:
                        // From AUTO_STANDBY or AUTO_BREAK the request is AUTO_EXECUTE, and no
                        // dialog is shown on this path.
                        m_cna.SendWhiteShdAutoWhiteShadingCom(m_cna.AllOn, AutoSetupStatus.AUTO_EXECUTE, null, false);
                        break;
                    default:
                        // AUTO_START is sent before the dialog opens, so it goes out even if the
                        // user then cancels.
                        m_cna.SendWhiteShdAutoWhiteShadingCom(m_cna.AllOn, AutoSetupStatus.AUTO_START, null, false);
                        // The flag lives on the App object, so a choice made in this dialog stays
                        // in effect for later presses.
                        if (app.AutoSetupDialogShowing)
                        {
                            CheckWindow dlg = new CheckWindow();
                            // The cast requires m_msu to be a Window. CenterOwner then places the
                            // dialog over that window.
                            dlg.Owner = (Window)m_msu;
                            dlg.ShowInTaskbar = false;
                            dlg.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                            // Both texts come from application resources. FindResource throws if a
                            // key is missing, and the cast needs each value to be a string.
                            dlg.MessageText = (string)Application.Current.FindResource("AutoSetupInquireMessage");
                            dlg.CheckBoxMessage = (string)Application.Current.FindResource("AutoSetupCheckBoxMessage");
                            dlg.CheckBoxIsChecked = false;
                            if (dlg.ShowDialog() == true)
                            {
                                // A ticked box means the user does not want to be asked again, so
                                // the flag stores its inverse. The flag changes only when the user
                                // confirms.
                                app.AutoSetupDialogShowing = !dlg.CheckBoxIsChecked;
                                m_cna.SendWhiteShdAutoWhiteShadingCom(m_cna.AllOn, AutoSetupStatus.AUTO_STANDBY, null, false);
                            }
                            else
                            {
                                // ShowDialog returns false or null when the dialog closes without
                                // confirming, and both cases come here. AUTO_BREAK is sent
                                // through app.Cna, not through m_cna.
                                app.Cna.SendWhiteShdAutoWhiteShadingCom(app.Cna.AllOn, AutoSetupStatus.AUTO_BREAK, null, false);
                            }
                        }
                        else
                        {
                            // With the confirmation turned off, AUTO_STANDBY follows the
                            // AUTO_START request immediately.
                            m_cna.SendWhiteShdAutoWhiteShadingCom(m_cna.AllOn, AutoSetupStatus.AUTO_STANDBY, null, false);
                        }
                        break;
                }
            }
        }

        #region 白シェーディングの操作
        /// <summary>
        /// H SAW調整Rチャンネルの相対値指定設定
        /// </summary>
        /// <param name="value">設定値</param>
        private void HsawR_ChangeRel(short value)
        {
            // All twelve values use the same three methods: REL carries the given value, ABS
            // carries the given value, and INIT carries 0. The first argument is always
            // m_cna.AllOn, and m_cameraNo is never passed to any of these sends.
            m_cna.SendWhiteShdHSawRCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        /// <summary>
        /// H SAW調整Rチャンネルの絶対値指定設定
        /// </summary>
        /// <param name="value">設定値</param>
        private void HsawR_ChangeAbs(short value)
        {
            m_cna.SendWhiteShdHSawRCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        /// <summary>
        /// H SAW調整Rチャンネルのクリア
        /// </summary>
        private void HsawR_Clear()
        {
            // The value is fixed at 0 for INIT. ClearPanel calls the twelve Clear methods one
            // after another.
            m_cna.SendWhiteShdHSawRCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        /// <summary>
        /// H PARA調整Rチャンネルの相対値指定設定
        /// </summary>
        /// <param name="value">設定値</param>
        private void HparaR_ChangeRel(short value)
        {
            m_cna.SendWhiteShdHParaRCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        /// <summary>
        /// H PARA調整Rチャンネルの絶対値指定設定
        /// </summary>
        /// <param name="value">設定値</param>
        private void HparaR_ChangeAbs(short value)
        {
            m_cna.SendWhiteShdHParaRCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        /// <summary>
        /// H PARA調整Rチャンネルのクリア
        /// </summary>
        private void HparaR_Clear()
        {
            m_cna.SendWhiteShdHParaRCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        /// <summary>
        /// V SAW調整Rチャンネルの相対値指定設定
        /// </summary>
        /// <param name="value">設定値</param>
        private void VsawR_ChangeRel(short value)
        {
            m_cna.SendWhiteShdVSawRCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        /// <summary>
        /// V SAW調整Rチャンネルの絶対値指定設定
        /// </summary>
        /// <param name="value">設定値</param>
        private void VsawR_ChangeAbs(short value)
        {
            m_cna.SendWhiteShdVSawRCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        /// <summary>
        /// V SAW調整Rチャンネルのクリア
        /// </summary>
        private void VsawR_Clear()
        {
            m_cna.SendWhiteShdVSawRCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        /// <summary>
        /// V PARA調整Rチャンネルの相対値指定設定
        /// </summary>
        /// <param name="value">設定値</param>
        private void VparaR_ChangeRel(short value)
        {
            m_cna.SendWhiteShdVParaRCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        /// <summary>
        /// V PARA調整Rチャンネルの絶対値指定設定
        /// </summary>
        /// <param name="value">設定値</param>
        private void VparaR_ChangeAbs(short value)
        {
            m_cna.SendWhiteShdVParaRCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        /// <summary>
        /// V PARA調整Rチャンネルのクリア
        /// </summary>
        private void VparaR_Clear()
        {
            m_cna.SendWhiteShdVParaRCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        /// <summary>
        /// H SAW調整Gチャンネルの相対値指定設定
        /// </summary>
        /// <param name="value">設定値</param>
        private void HsawG_ChangeRel(short value)
        {
            // The G channel methods match the R ones; only the Send method they call differs.
            m_cna.SendWhiteShdHSawGCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        /// <summary>
        /// H SAW調整Gチャンネルの絶対値指定設定
        /// </summary>
        /// <param name="value">設定値</param>
        private void HsawG_ChangeAbs(short value)
        {
            m_cna.SendWhiteShdHSawGCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        /// <summary>
        /// H SAW調整Gチャンネルのクリア
        /// </summary>
        private void HsawG_Clear()
        {
            m_cna.SendWhiteShdHSawGCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        /// <summary>
        /// H PARA調整Gチャンネルの相対値指定設定
        /// </summary>
        /// <param name="value">設定値</param>
        private void HparaG_ChangeRel(short value)
        {
            m_cna.SendWhiteShdHParaGCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        /// <summary>
        /// H PARA調整Gチャンネルの絶対値指定設定
        /// </summary>
        /// <param name="value">設定値</param>
        private void HparaG_ChangeAbs(short value)
        {
            m_cna.SendWhiteShdHParaGCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        /// <summary>
        /// H PARA調整Gチャンネルのクリア
        /// </summary>
        private void HparaG_Clear()
        {
            m_cna.SendWhiteShdHParaGCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        /// <summary>
        /// V SAW調整Gチャンネルの相対値指定設定
        /// </summary>
        /// <param name="value">設定値</param>
        private void VsawG_ChangeRel(short value)
        {
            m_cna.SendWhiteShdVSawGCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        /// <summary>
        /// V SAW調整Gチャンネルの絶対値指定設定
        /// </summary>
        /// <param name="value">設定値</param>
        private void VsawG_ChangeAbs(short value)
        {
            m_cna.SendWhiteShdVSawGCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        /// <summary>
        /// V SAW調整Gチャンネルのクリア
        /// </summary>
        private void VsawG_Clear()
        {
            m_cna.SendWhiteShdVSawGCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        /// <summary>
        /// V PARA調整Gチャンネルの相対値指定設定
        /// </summary>
        /// <param name="value">設定値</param>
        private void VparaG_ChangeRel(short value)
        {
            m_cna.SendWhiteShdVParaGCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        /// <summary>
        /// V PARA調整Gチャンネルの絶対値指定設定
        /// </summary>
        /// <param name="value">設定値</param>
        private void VparaG_ChangeAbs(short value)
        {
            m_cna.SendWhiteShdVParaGCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        /// <summary>
        /// V PARA調整Gチャンネルのクリア
        /// </summary>
        private void VparaG_Clear()
        {
            m_cna.SendWhiteShdVParaGCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        /// <summary>
        /// H SAW調整Bチャンネルの相対値指定設定
        /// </summary>
        /// <param name="value">設定値</param>
        private void HsawB_ChangeRel(short value)
        {
            // The B channel methods match as well.
            m_cna.SendWhiteShdHSawBCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        /// <summary>
        /// H SAW調整Bチャンネルの絶対値指定設定
        /// </summary>
        /// <param name="value">設定値</param>
        private void HsawB_ChangeAbs(short value)
        {
            m_cna.SendWhiteShdHSawBCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        /// <summary>
        /// H SAW調整Bチャンネルのクリア
        /// </summary>
        private void HsawB_Clear()
        {
            m_cna.SendWhiteShdHSawBCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        /// <summary>
        /// H PARA調整Bチャンネルの相対値指定設定
        /// </summary>
        /// <param name="value">設定値</param>
        private void HparaB_ChangeRel(short value)
        {
            m_cna.SendWhiteShdHParaBCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        /// <summary>
        /// H PARA調整Bチャンネルの絶対値指定設定
        /// </summary>
        /// <param name="value">設定値</param>
        private void HparaB_ChangeAbs(short value)
        {
            m_cna.SendWhiteShdHParaBCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        /// <summary>
        /// H PARA調整Bチャンネルのクリア
        /// </summary>
        private void HparaB_Clear()
        {
            m_cna.SendWhiteShdHParaBCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        /// <summary>
        /// V SAW調整Bチャンネルの相対値指定設定
        /// </summary>
        /// <param name="value">設定値</param>
        private void VsawB_ChangeRel(short value)
        {
            m_cna.SendWhiteShdVSawBCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        /// <summary>
        /// V SAW調整Bチャンネルの絶対値指定設定
        /// </summary>
        /// <param name="value">設定値</param>
        private void VsawB_ChangeAbs(short value)
        {
            m_cna.SendWhiteShdVSawBCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        /// <summary>
        /// V SAW調整Bチャンネルのクリア
        /// </summary>
        private void VsawB_Clear()
        {
            m_cna.SendWhiteShdVSawBCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        /// <summary>
        /// V PARA調整Bチャンネルの相対値指定設定
        /// </summary>
        /// <param name="value">設定値</param>
        private void VparaB_ChangeRel(short value)
        {
            m_cna.SendWhiteShdVParaBCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        /// <summary>
        /// V PARA調整Bチャンネルの絶対値指定設定
        /// </summary>
        /// <param name="value">設定値</param>
        private void VparaB_ChangeAbs(short value)
        {
            m_cna.SendWhiteShdVParaBCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        /// <summary>
        /// V PARA調整Bチャンネルのクリア
        /// </summary>
        private void VparaB_Clear()
        {
            // Last of the twelve Clear methods, and the last one ClearPanel calls, with no pause
            // after it.
            m_cna.SendWhiteShdVParaBCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }
        #endregion

        /// <summary>
        /// パネルクリア
        /// </summary>
        private void ClearPanel()
        {
            // Asks first, and only an OK result clears anything; any other result sends no
            // command.
            string mesg = (string)Application.Current.FindResource("AnalogClearPanelInquireMessage");
            string appName = (string)Application.Current.FindResource("AllClearCaption");
            if (Telririx.CommonControls.MessageBoxBlackWindow.Show(mesg, appName, MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                // Sends the twelve INIT commands in R, G, B order, each channel in H saw, H para,
                // V saw, V para order. The eleven 18 ms sleeps keep consecutive commands at least
                // 18 ms apart and block the calling thread for at least 11 × 18 = 198 ms in all.
                HsawR_Clear();
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                HparaR_Clear();
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                VsawR_Clear();
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                VparaR_Clear();
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

                HsawG_Clear();
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                HparaG_Clear();
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                VsawG_Clear();
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                VparaG_Clear();
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                
                HsawB_Clear();
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                HparaB_Clear();
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                VsawB_Clear();
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                // No sleep follows the last command, so the method returns as soon as it has been
                // sent.
                VparaB_Clear();
            }
        }
    }
}
