/*
 * Keeps a black-shading panel in step with whichever camera the host currently selects, and turns
 * operator actions into camera commands. Initialize stores the command library and the host
 * object, binds the host's MsuCameraNo to a dependency property, and disables every control. Each
 * change of that number goes through a 10 ms dispatcher timer to SetCameraNo, which clears every
 * binding and rebuilds it against that camera's entry in CnaValueArray. Values and enable states
 * flow one way, from camera state to the controls, while the handlers send REL, ABS, CLEAR or
 * automatic-setup commands back through the same library.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Telririx.Common.MsuConverter;
using Telririx.Common.MsuResources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.CommonControls;
using Telririx.Msupc1;
using Telririx.Controls.MsuAnalogItem;

namespace Telririx.Controls.MsuBlackShadingPanel
{
    /// <summary>
    /// Interaction logic for MsuBlackShadingPanelControl.xaml
    /// </summary>
    public partial class MsuBlackShadingPanelControl : UserControl, ICommandPanel
    {
        // 依存プロパティの定義
        public static readonly DependencyProperty CameraNoProperty =
            DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuBlackShadingPanelControl), new PropertyMetadata(-1, OnCameraNoChanged));

        /// <summary>
        /// Command library handed to Initialize. It supplies the per-camera state in CnaValueArray
        /// and every Send…Com call used below. It stays null until Initialize runs, so SetCameraNo
        /// with a non-negative number, or any handler, would throw before then.
        /// </summary>
        private Cnalib m_cna;
        /// <summary>
        /// Host object from Initialize. It is the binding source for MsuCameraNo, and it is cast to
        /// Window to own the confirmation dialog, so it must be a Window for that path to work.
        /// </summary>
        private object m_msu;
        /// <summary>
        /// Index into CnaValueArray of the camera the bindings currently follow; -1 means none.
        /// Every path below that indexes the array checks for a non-negative value first.
        /// </summary>
        private int m_cameraNo = -1;
        /// <summary>
        /// One-shot timer that delays applying a new camera number. The pending number rides in its
        /// Tag until the tick reads it.
        /// </summary>
        private DispatcherTimer m_cameraChangeTimer;

        /// <summary>
        /// Initializes a new instance of the <see cref="MsuBlackShadingPanelControl"/> class.
        /// </summary>
        public MsuBlackShadingPanelControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// イニシアライズ
        /// </summary>
        /// <param name="cna">CommStatus.Cna</param>
        /// <param name="msu">The MSU.</param>
        public void Initialize(Cnalib cna, object msu)
        {
            // Both references are kept for the panel's lifetime, and nothing here checks them for
            // null.
            m_cna = cna;
            m_msu = msu;

            // div start 2019/12/06 CCD切り替え中はボタン等が一時的に使用できる状態であるため修正 
            m_cameraChangeTimer = new DispatcherTimer();
            m_cameraChangeTimer.Tick += CameraChangeTimer_Tick;
            // The number is therefore applied on a later dispatcher pass, not inside the
            // property-change callback. If several changes arrive before the tick, Tag holds only
            // the last one, so only that number is applied.
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);
            // div end 2019/12/06
            // 変更通知を登録
            Binding binding = new Binding("MsuCameraNo")
            {
                Source = m_msu,
                Mode = BindingMode.OneWay
            };
            // This must come after the timer is created. Setting the binding can push the host's
            // current number at once, which runs OnCameraNoChanged, and that starts
            // m_cameraChangeTimer; in the other order it would be null. The binding is one-way, so
            // the panel never writes the number back to the host.
            BindingOperations.SetBinding(this, CameraNoProperty, binding);

            // Enable = "False" ボタンは無効
            this.btnAutoBlackShd.IsEnabled = false;

            // アナログ
            this.HsawR.Enable = false;
            this.HparaR.Enable = false;
            this.VsawR.Enable = false;
            this.VparaR.Enable = false;
            this.HsawG.Enable = false;
            this.HparaG.Enable = false;
            this.VsawG.Enable = false;
            this.VparaG.Enable = false;
            this.HsawB.Enable = false;
            this.HparaB.Enable = false;
            this.VsawB.Enable = false;
            this.VparaB.Enable = false;
        }

        /// <summary>
        /// Cna返却
        /// </summary>
        /// <returns>Cna</returns>
        public Cnalib GetCna()
        {
            // Returns the library given to Initialize, or null before that call.
            return m_cna;
        }
        /// <summary>
        /// パネル名返却
        /// </summary>
        /// <returns>パネル名</returns>
        public string GetPanelName()
        {
            // Fixed display name, the same whichever camera is selected.
            return "Black Shading";
        }
        /// <summary>
        /// パネル名ID返却
        /// </summary>
        /// <returns>パネル名ID</returns>
        public PanelId GetPanelId()
        {
            // Fixed identifier the host can use to tell this panel apart from other ICommandPanel
            // implementations.
            return PanelId.PI_BLACK_SHADING;
        }

        public int GetCameraNo()
        {
            // Returns the applied number, not the bound property. It trails MsuCameraNo until the
            // timer ticks and is -1 until the first camera is applied.
            return m_cameraNo;
        }

        /// <summary>
        /// カメラ切り替え時の処理
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="args"></param>
        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // WPF calls this only when the effective value actually changes, so selecting the same
            // camera again rebuilds nothing. The property is registered as int, so the cast of
            // NewValue holds.
            int cameraNo = (int)args.NewValue;

            // div start 2019/12/06 CCD切り替え中はボタン等が一時的に使用できる状態であるため修正 
            MsuBlackShadingPanelControl panelControl = (MsuBlackShadingPanelControl)obj;
            // The number is parked in Tag rather than applied here. Starting the timer hands the
            // rebuild to CameraChangeTimer_Tick once the interval has passed.
            panelControl.m_cameraChangeTimer.Tag = cameraNo;
            panelControl.m_cameraChangeTimer.Start();
            // div end 2019/12/06 
        }

        // div start 2019/12/06 CCD切り替え中はボタン等が一時的に使用できる状態であるため修正 
        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            // The sender is m_cameraChangeTimer, the only timer this handler is attached to.
            DispatcherTimer timer = sender as DispatcherTimer;
            // The timer is stopped first so that each start produces one tick and one rebuild, not
            // a rebuild every 10 ms.
            timer.Stop();

            // Tag is read at tick time, so it holds the most recent number stored by
            // OnCameraNoChanged.
            int cameraNo = (int)timer.Tag;
            SetCameraNo(cameraNo);
        }

        private void SetCameraNo(int cameraNo)
        // div end 2019/12/06
        {
            // This is set before the rebuild because AddBindingCollection and
            // AddAutoSetupBindingCollection read m_cameraNo rather than taking it as a parameter.
            // All bindings are cleared first, so when the new number is negative no control keeps
            // following the previous camera.
            m_cameraNo = cameraNo;

            // バインディング解除
            if (BindingOperations.IsDataBound(this.btnAutoBlackShd, FrameworkElement.StyleProperty))
            {
                BindingOperations.ClearBinding(this.btnAutoBlackShd, FrameworkElement.StyleProperty);
            }
            if (BindingOperations.IsDataBound(this.btnAutoBlackShd, UIElement.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(this.btnAutoBlackShd, UIElement.IsEnabledProperty);
            }
            if (BindingOperations.IsDataBound(this.lblAutoBlackShd, ContentControl.ContentProperty))
            {
                BindingOperations.ClearBinding(this.lblAutoBlackShd, ContentControl.ContentProperty);
            }

            // Each analog item has two bound targets: the Text of its inner TextBoxControl and its
            // own EnableProperty. Both are cleared per item. The twelve items run R, G, B, each in
            // the order Hsaw, Hpara, Vsaw, Vpara, matching the rebuild below.
            if (BindingOperations.IsDataBound(this.HsawR.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.HsawR.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.HsawR, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.HsawR, MsuAnalogItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(this.HparaR.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.HparaR.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.HparaR, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.HparaR, MsuAnalogItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(this.VsawR.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.VsawR.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.VsawR, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.VsawR, MsuAnalogItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(this.VparaR.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.VparaR.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.VparaR, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.VparaR, MsuAnalogItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(this.HsawG.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.HsawG.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.HsawG, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.HsawG, MsuAnalogItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(this.HparaG.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.HparaG.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.HparaG, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.HparaG, MsuAnalogItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(this.VsawG.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.VsawG.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.VsawG, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.VsawG, MsuAnalogItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(this.VparaG.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.VparaG.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.VparaG, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.VparaG, MsuAnalogItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(this.HsawB.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.HsawB.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.HsawB, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.HsawB, MsuAnalogItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(this.HparaB.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.HparaB.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.HparaB, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.HparaB, MsuAnalogItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(this.VsawB.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.VsawB.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.VsawB, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.VsawB, MsuAnalogItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(this.VparaB.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.VparaB.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.VparaB, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.VparaB, MsuAnalogItemControl.EnableProperty);
            }

            // With -1 the controls are left with no bindings at all. Every source below is the
            // same element of CnaValueArray, chosen by m_cameraNo.
            if (m_cameraNo >= 0)
            {
                // BlackShadingAutoBlackShading
                Binding binding = new Binding("BlackShadingAutoBlackShading")
                {
                    Source = this.m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new CnaAutoSetupStatusValueToCustomButtonStyleConverter()
                };
                // The button's Style follows the automatic black-shading status through a
                // converter, so its look changes whenever the camera state reports a new status.
                BindingOperations.SetBinding(this.btnAutoBlackShd, FrameworkElement.StyleProperty, binding);

                // The button's enabled state comes from several camera conditions at once. The
                // converter receives the values in the order AddAutoSetupBindingCollection adds
                // them: Connect, CameraPower, ReservePanelActive, Parallel, then the status, five
                // in all.
                MultiBinding multiBinding = new MultiBinding();
                Collection<BindingBase> bindingCollection = multiBinding.Bindings;
                AddAutoSetupBindingCollection(bindingCollection, "BlackShadingAutoBlackShading");
                multiBinding.Converter = new AutoSetupEnableMultiValueConverter();
                multiBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.btnAutoBlackShd, UIElement.IsEnabledProperty, multiBinding);

                // The same status value is shown again as text on the label, through a second
                // converter.
                binding = new Binding("BlackShadingAutoBlackShading")
                {
                    Source = this.m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new CnaAutoSetupStatusValueToStringConverter()
                };
                BindingOperations.SetBinding(this.lblAutoBlackShd, ContentControl.ContentProperty, binding);

                // BlackShadingHSawR
                binding = new Binding("BlackShadingHSawR")
                {
                    Source = this.m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new ShortToNormalPaintDataConverter()
                };
                // The raw level from the camera state is turned into display text by the
                // converter. The binding is one-way, so typing in the box writes nothing back
                // through it; changes reach the camera only as commands from the handlers below.
                BindingOperations.SetBinding(this.HsawR.TextBoxControl, TextBox.TextProperty, binding);

                // For an analog item the converter gets six values: the five conditions from
                // AddBindingCollection, followed by this item's level, here BlackShadingHSawR as
                // the last entry.
                multiBinding = new MultiBinding();
                Collection<BindingBase> bindingCollection2 = multiBinding.Bindings;
                AddBindingCollection(bindingCollection2, "BlackShadingHSawR");
                multiBinding.Converter = new EnableMultiValueConverter();
                multiBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.HsawR, MsuAnalogItemControl.EnableProperty, multiBinding);

                // BlackShadingHParaR
                binding = new Binding("BlackShadingHParaR")
                {
                    Source = this.m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new ShortToNormalPaintDataConverter()
                };
                // The same two bindings, text and enable, are built for the horizontal parabola
                // red level. Each item gets its own MultiBinding whose last value is that item's
                // property.
                BindingOperations.SetBinding(this.HparaR.TextBoxControl, TextBox.TextProperty, binding);

                multiBinding = new MultiBinding();
                Collection<BindingBase> bindingCollection3 = multiBinding.Bindings;
                AddBindingCollection(bindingCollection3, "BlackShadingHParaR");
                multiBinding.Converter = new EnableMultiValueConverter();
                multiBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.HparaR, MsuAnalogItemControl.EnableProperty, multiBinding);

                // BlackShadingVSawR
                binding = new Binding("BlackShadingVSawR")
                {
                    Source = this.m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new ShortToNormalPaintDataConverter()
                };
                // Vertical saw red follows the same pattern, with BlackShadingVSawR as both the
                // text source and the sixth enable value.
                BindingOperations.SetBinding(this.VsawR.TextBoxControl, TextBox.TextProperty, binding);

                multiBinding = new MultiBinding();
                Collection<BindingBase> bindingCollection4 = multiBinding.Bindings;
                AddBindingCollection(bindingCollection4, "BlackShadingVSawR");
                multiBinding.Converter = new EnableMultiValueConverter();
                multiBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.VsawR, MsuAnalogItemControl.EnableProperty, multiBinding);

                // BlackShadingVParaR
                binding = new Binding("BlackShadingVParaR")
                {
                    Source = this.m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new ShortToNormalPaintDataConverter()
                };
                BindingOperations.SetBinding(this.VparaR.TextBoxControl, TextBox.TextProperty, binding);

                multiBinding = new MultiBinding();
                Collection<BindingBase> bindingCollection5 = multiBinding.Bindings;
                AddBindingCollection(bindingCollection5, "BlackShadingVParaR");
                multiBinding.Converter = new EnableMultiValueConverter();
                multiBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.VparaR, MsuAnalogItemControl.EnableProperty, multiBinding);

                // BlackShadingHSawG
                binding = new Binding("BlackShadingHSawG")
                {
                    Source = this.m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new ShortToNormalPaintDataConverter()
                };
                // The green row starts here with the same pairing as red: the level text plus a
                // six-value enable MultiBinding per item.
                BindingOperations.SetBinding(this.HsawG.TextBoxControl, TextBox.TextProperty, binding);

                multiBinding = new MultiBinding();
                Collection<BindingBase> bindingCollection6 = multiBinding.Bindings;
                AddBindingCollection(bindingCollection6, "BlackShadingHSawG");
                multiBinding.Converter = new EnableMultiValueConverter();
                multiBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.HsawG, MsuAnalogItemControl.EnableProperty, multiBinding);

                // BlackShadingHParaG
                binding = new Binding("BlackShadingHParaG")
                {
                    Source = this.m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new ShortToNormalPaintDataConverter()
                };
                BindingOperations.SetBinding(this.HparaG.TextBoxControl, TextBox.TextProperty, binding);

                multiBinding = new MultiBinding();
                Collection<BindingBase> bindingCollection7 = multiBinding.Bindings;
                AddBindingCollection(bindingCollection7, "BlackShadingHParaG");
                multiBinding.Converter = new EnableMultiValueConverter();
                multiBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.HparaG, MsuAnalogItemControl.EnableProperty, multiBinding);

                // BlackShadingVSawG
                binding = new Binding("BlackShadingVSawG")
                {
                    Source = this.m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new ShortToNormalPaintDataConverter()
                };
                BindingOperations.SetBinding(this.VsawG.TextBoxControl, TextBox.TextProperty, binding);

                multiBinding = new MultiBinding();
                Collection<BindingBase> bindingCollection8 = multiBinding.Bindings;
                AddBindingCollection(bindingCollection8, "BlackShadingVSawG");
                multiBinding.Converter = new EnableMultiValueConverter();
                multiBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.VsawG, MsuAnalogItemControl.EnableProperty, multiBinding);

                // BlackShadingVParaG
                binding = new Binding("BlackShadingVParaG")
                {
                    Source = this.m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new ShortToNormalPaintDataConverter()
                };
                BindingOperations.SetBinding(this.VparaG.TextBoxControl, TextBox.TextProperty, binding);

                multiBinding = new MultiBinding();
                Collection<BindingBase> bindingCollection9 = multiBinding.Bindings;
                AddBindingCollection(bindingCollection9, "BlackShadingVParaG");
                multiBinding.Converter = new EnableMultiValueConverter();
                multiBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.VparaG, MsuAnalogItemControl.EnableProperty, multiBinding);

                // BlackShadingHSawB
                binding = new Binding("BlackShadingHSawB")
                {
                    Source = this.m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new ShortToNormalPaintDataConverter()
                };
                // The blue row repeats the pattern for its four levels.
                BindingOperations.SetBinding(this.HsawB.TextBoxControl, TextBox.TextProperty, binding);

                multiBinding = new MultiBinding();
                Collection<BindingBase> bindingCollection10 = multiBinding.Bindings;
                AddBindingCollection(bindingCollection10, "BlackShadingHSawB");
                multiBinding.Converter = new EnableMultiValueConverter();
                multiBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.HsawB, MsuAnalogItemControl.EnableProperty, multiBinding);

                // BlackShadingHParaB
                binding = new Binding("BlackShadingHParaB")
                {
                    Source = this.m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new ShortToNormalPaintDataConverter()
                };
                BindingOperations.SetBinding(this.HparaB.TextBoxControl, TextBox.TextProperty, binding);

                multiBinding = new MultiBinding();
                Collection<BindingBase> bindingCollection11 = multiBinding.Bindings;
                AddBindingCollection(bindingCollection11, "BlackShadingHParaB");
                multiBinding.Converter = new EnableMultiValueConverter();
                multiBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.HparaB, MsuAnalogItemControl.EnableProperty, multiBinding);

                // BlackShadingVSawB
                binding = new Binding("BlackShadingVSawB")
                {
                    Source = this.m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new ShortToNormalPaintDataConverter()
                };
                BindingOperations.SetBinding(this.VsawB.TextBoxControl, TextBox.TextProperty, binding);

                multiBinding = new MultiBinding();
                Collection<BindingBase> bindingCollection12 = multiBinding.Bindings;
                AddBindingCollection(bindingCollection12, "BlackShadingVSawB");
                multiBinding.Converter = new EnableMultiValueConverter();
                multiBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.VsawB, MsuAnalogItemControl.EnableProperty, multiBinding);

                // BlackShadingVParaB
                binding = new Binding("BlackShadingVParaB")
                {
                    Source = this.m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new ShortToNormalPaintDataConverter()
                };
                BindingOperations.SetBinding(this.VparaB.TextBoxControl, TextBox.TextProperty, binding);

                multiBinding = new MultiBinding();
                Collection<BindingBase> bindingCollection13 = multiBinding.Bindings;
                AddBindingCollection(bindingCollection13, "BlackShadingVParaB");
                multiBinding.Converter = new EnableMultiValueConverter();
                multiBinding.Mode = BindingMode.OneWay;
                // The last item. After this, every control that was cleared at the top has been
                // bound again to the new camera.
                BindingOperations.SetBinding(this.VparaB, MsuAnalogItemControl.EnableProperty, multiBinding);
            }
        }

        /// <summary>
        /// バインディングコレクションの追加
        /// </summary>
        /// <param name="bindings">バインディングコレクション</param>
        /// <param name="propertyName">パラメータ</param>
        private void AddBindingCollection(Collection<BindingBase> bindings, string propertyName)
        {
            // The guard returns with the collection untouched, which would leave a MultiBinding
            // with no children. SetCameraNo only calls this after checking the same condition.
            if (m_cameraNo < 0)
            {
                return;
            }

            // The order of these Add calls is the order of the values array the multi-value
            // converter receives, so reordering them changes what each position means to
            // EnableMultiValueConverter.
            Binding binding = new Binding("Connect")
            {
                Source = this.m_cna.CnaValueArray[m_cameraNo],
                Mode = BindingMode.OneWay
            };
            bindings.Add(binding);

            binding = new Binding("CameraPower")
            {
                Source = this.m_cna.CnaValueArray[m_cameraNo],
                Mode = BindingMode.OneWay
            };
            bindings.Add(binding);

            binding = new Binding("ReservePanelActive")
            {
                Source = this.m_cna.CnaValueArray[m_cameraNo],
                Mode = BindingMode.OneWay
            };
            bindings.Add(binding);

            binding = new Binding("Parallel")
            {
                Source = this.m_cna.CnaValueArray[m_cameraNo],
                Mode = BindingMode.OneWay
            };
            bindings.Add(binding);

            // ReserveIrisMbActive appears only in this list, not in the auto-setup one. That is
            // why the analog items' converter sees one more value than the auto button's.
            binding = new Binding("ReserveIrisMbActive")
            {
                Source = this.m_cna.CnaValueArray[m_cameraNo],
                Mode = BindingMode.OneWay
            };
            bindings.Add(binding);

            // パラメータ
            if (!string.IsNullOrEmpty(propertyName))
            {
                // A null or empty name adds nothing here, leaving five values instead of six.
                binding = new Binding(propertyName)
                {
                    Source = this.m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay
                };
                bindings.Add(binding);
            }
        }

        /// <summary>
        /// バインディングコレクションの追加
        /// </summary>
        /// <param name="bindings">バインディングコレクション</param>
        /// <param name="propertyName">パラメータ</param>
        private void AddAutoSetupBindingCollection(Collection<BindingBase> bindings, string propertyName)
        {
            // Same guard as AddBindingCollection, with the same empty-collection result on a
            // negative number.
            if (m_cameraNo < 0)
            {
                return;
            }

            // The same first four conditions, in the same order, as AddBindingCollection, but
            // without ReserveIrisMbActive.
            Binding binding = new Binding("Connect")
            {
                Source = this.m_cna.CnaValueArray[m_cameraNo],
                Mode = BindingMode.OneWay
            };
            bindings.Add(binding);

            binding = new Binding("CameraPower")
            {
                Source = this.m_cna.CnaValueArray[m_cameraNo],
                Mode = BindingMode.OneWay
            };
            bindings.Add(binding);

            binding = new Binding("ReservePanelActive")
            {
                Source = this.m_cna.CnaValueArray[m_cameraNo],
                Mode = BindingMode.OneWay
            };
            bindings.Add(binding);

            binding = new Binding("Parallel")
            {
                Source = this.m_cna.CnaValueArray[m_cameraNo],
                Mode = BindingMode.OneWay
            };
            bindings.Add(binding);

            // パラメータ
            if (!string.IsNullOrEmpty(propertyName))
            {
                // The status property is appended as the fifth and last value for
                // AutoSetupEnableMultiValueConverter.
                binding = new Binding(propertyName)
                {
                    Source = this.m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay
                };
                bindings.Add(binding);
            }
        }

        private void btnAutoBlackShd_Click(object sender, RoutedEventArgs e)
        {
            // An app-wide setting chooses whether a press acts on Click, which fires on release,
            // or on mouse-down. The two handlers check different values, so one press sends
            // through at most one of them.
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            { 
                // オートブラックシェーディング
                this.SendAutoBlackShading();
            }

            return;
        }

        private void btnAutoBlackShd_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The preview event arrives when the button is pressed, before Click. It acts only
            // when the app is set to mouse-down mode.
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            { 
                // オートブラックシェーディング
                this.SendAutoBlackShading();
            }

            return;
        }

        /// <summary>
        /// オートブラックシェーディングコマンド
        /// </summary>
        private void SendAutoBlackShading()
        {
            // The App object holds the dialog preference and a second reference to the command
            // library used on the cancel path.
            App app = (App)Application.Current;

            // Nothing is sent when no camera is applied or its status is not valid. The &&
            // short-circuit checks the index before CnaValueArray is read.
            if (0 <= m_cameraNo && m_cna.CnaValueArray[m_cameraNo].BlackShadingAutoBlackShading.m_valid)
            {
                // The command is chosen from the last reported status in the camera state, not
                // from the button's look, so the same press starts, stops or cancels depending on
                // that state.
                switch (m_cna.CnaValueArray[m_cameraNo].BlackShadingAutoBlackShading.m_value)
                {
                    case AutoSetupStatus.AUTO_EXECUTE:
                    case AutoSetupStatus.AUTO_START:
                        {
                            // A stopped or inactive status sends CANCEL.
                            m_cna.SendBlackShdAutoBlackShadingCom(m_cna.AllOn, AutoSetupStatus.AUTO_BREAK, null, false);
                            break;
                        }
                    case AutoSetupStatus.AUTO_STANDBY:
                    case AutoSetupStatus.AUTO_BREAK:
                        {
                            // A starting or active status sends STOP, ending the automatic run.
                            m_cna.SendBlackShdAutoBlackShadingCom(m_cna.AllOn, AutoSetupStatus.AUTO_EXECUTE, null, false);
                            break;
                        }
                    default:
                        {
                            // Any other status first sends OTHER_SENDING, before the dialog opens
                            // and before START. This step happens even if the operator then
                            // declines.
                            m_cna.SendBlackShdAutoBlackShadingCom(m_cna.AllOn, AutoSetupStatus.AUTO_START, null, false);

                            // An app-wide flag decides whether to ask for confirmation before
                            // starting.
                            if (app.AutoSetupDialogShowing)
                            {
                                // Owner requires m_msu to be a Window; any other object makes this
                                // cast throw. FindResource throws if either message key is missing
                                // from the application resources.
                                CheckWindow window = new CheckWindow
                                {
                                    Owner = (Window)m_msu,
                                    ShowInTaskbar = false,
                                    WindowStartupLocation = WindowStartupLocation.CenterOwner,
                                    MessageText = (string)Application.Current.FindResource("AutoSetupInquireMessage"),
                                    CheckBoxMessage = (string)Application.Current.FindResource("AutoSetupCheckBoxMessage"),
                                    CheckBoxIsChecked = false
                                };

                                // ShowDialog blocks until the window closes. A null result counts
                                // as false and takes the cancel branch.
                                if (window.ShowDialog().GetValueOrDefault())
                                {
                                    // Ticking the box turns the flag off, so later presses skip
                                    // the dialog and go straight to START. The flag lives on the
                                    // App object, not on this panel.
                                    app.AutoSetupDialogShowing = !window.CheckBoxIsChecked;

                                    m_cna.SendBlackShdAutoBlackShadingCom(m_cna.AllOn, AutoSetupStatus.AUTO_STANDBY, null, false);
                                }
                                else
                                {
                                    // Declining sends CANCEL through the App's Cna rather than
                                    // m_cna, so the sequence becomes OTHER_SENDING then CANCEL.
                                    app.Cna.SendBlackShdAutoBlackShadingCom(app.Cna.AllOn, AutoSetupStatus.AUTO_BREAK, null, false);
                                }
                            }
                            else
                            {
                                // Without a dialog the sequence is OTHER_SENDING immediately
                                // followed by START.
                                m_cna.SendBlackShdAutoBlackShadingCom(m_cna.AllOn, AutoSetupStatus.AUTO_STANDBY, null, false);
                            }

                            break;
                        }
                }
            }
        }

        #region アナログイベント

        //
        // アナログイベントの登録がRHであることより横反転の場合は左右を入れ替えて実装すること
        // アナログイベントとコマンドの引数の値はそのまま渡すこと
        //

        private void HsawR_ChangeRel(short value)
        {
            // A relative change: value is sent unchanged as the step, for example -3 goes out as
            // REL -3. Nothing here limits it beyond the range of short.
            m_cna.SendBlackShdHSawRCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        private void HsawR_ChangeAbs(short value)
        {
            // An absolute set: value is sent unchanged as the new level, with the ABS modifier.
            m_cna.SendBlackShdHSawRCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        private void HsawR_Clear()
        {
            // A clear carries 0 as its value. The CLEAR modifier alone names the request.
            m_cna.SendBlackShdHSawRCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        private void HparaR_ChangeRel(short value)
        {
            // The horizontal parabola red handlers mirror the saw ones, sending through
            // SendBlackShdHParaRCom.
            m_cna.SendBlackShdHParaRCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        private void HparaR_ChangeAbs(short value)
        {
            m_cna.SendBlackShdHParaRCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        private void HparaR_Clear()
        {
            m_cna.SendBlackShdHParaRCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        private void VsawR_ChangeRel(short value)
        {
            // Vertical saw red uses the same three modifiers through its own send method.
            m_cna.SendBlackShdVSawRCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        private void VsawR_ChangeAbs(short value)
        {
            m_cna.SendBlackShdVSawRCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        private void VsawR_Clear()
        {
            m_cna.SendBlackShdVSawRCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        private void VparaR_ChangeRel(short value)
        {
            // Vertical parabola red: REL and ABS pass value unchanged, and CLEAR passes 0.
            m_cna.SendBlackShdVParaRCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        private void VparaR_ChangeAbs(short value)
        {
            m_cna.SendBlackShdVParaRCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        private void VparaR_Clear()
        {
            m_cna.SendBlackShdVParaRCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        private void HsawG_ChangeRel(short value)
        {
            // The green handlers repeat the red set; only the send method differs per level.
            m_cna.SendBlackShdHSawGCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        private void HsawG_ChangeAbs(short value)
        {
            m_cna.SendBlackShdHSawGCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        private void HsawG_Clear()
        {
            m_cna.SendBlackShdHSawGCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        private void HparaG_ChangeRel(short value)
        {
            m_cna.SendBlackShdHParaGCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        private void HparaG_ChangeAbs(short value)
        {
            m_cna.SendBlackShdHParaGCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        private void HparaG_Clear()
        {
            m_cna.SendBlackShdHParaGCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        private void VsawG_ChangeRel(short value)
        {
            m_cna.SendBlackShdVSawGCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        private void VsawG_ChangeAbs(short value)
        {
            m_cna.SendBlackShdVSawGCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        private void VsawG_Clear()
        {
            m_cna.SendBlackShdVSawGCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        private void VparaG_ChangeRel(short value)
        {
            m_cna.SendBlackShdVParaGCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        private void VparaG_ChangeAbs(short value)
        {
            m_cna.SendBlackShdVParaGCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        private void VparaG_Clear()
        {
            m_cna.SendBlackShdVParaGCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        private void HsawB_ChangeRel(short value)
        {
            // The blue handlers follow the same layout for their four levels.
            m_cna.SendBlackShdHSawBCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        private void HsawB_ChangeAbs(short value)
        {
            m_cna.SendBlackShdHSawBCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        private void HsawB_Clear()
        {
            m_cna.SendBlackShdHSawBCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        private void HparaB_ChangeRel(short value)
        {
            m_cna.SendBlackShdHParaBCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        private void HparaB_ChangeAbs(short value)
        {
            m_cna.SendBlackShdHParaBCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        private void HparaB_Clear()
        {
            m_cna.SendBlackShdHParaBCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        private void VsawB_ChangeRel(short value)
        {
            m_cna.SendBlackShdVSawBCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        private void VsawB_ChangeAbs(short value)
        {
            m_cna.SendBlackShdVSawBCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        private void VsawB_Clear()
        {
            m_cna.SendBlackShdVSawBCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        private void VparaB_ChangeRel(short value)
        {
            m_cna.SendBlackShdVParaBCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        private void VparaB_ChangeAbs(short value)
        {
            m_cna.SendBlackShdVParaBCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        private void VparaB_Clear()
        {
            // The last of the CLEAR senders, and the final call in ClearPanel's sequence.
            m_cna.SendBlackShdVParaBCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        /// <summary>
        /// パネルのクリア
        /// </summary>
        private void ClearPanel()
        {
            // The caption and message text both come from application resources, so a missing key
            // throws before any clear is sent.
            string caption = (string)Application.Current.FindResource("AllClearCaption");

            // Only OK proceeds. Cancel or closing the box sends nothing.
            if (MessageBoxBlackWindow.Show((string)Application.Current.FindResource("AnalogClearPanelInquireMessage"), caption, MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                // 同時に送信すると異常が発生するのでディレイを入れる
                // ディレイ時間は暫定18ms
                HsawR_Clear();
                // Worked numbers: twelve clears with eleven pauses of 18 ms each hold the calling
                // thread for about 198 ms. When called from the UI, the panel neither repaints nor
                // responds during that time.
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
                // The last clear has no pause after it, since nothing follows it.
                VparaB_Clear();
            }
        }

        #endregion
    }
}
