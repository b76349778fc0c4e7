/*
 * Shows and edits the black-level values of one camera, chosen by the main window, by binding
 * controls to that camera's entry in m_cna.CnaValueArray and sending commands through m_cna. The
 * main window's MsuCameraNo reaches the CameraNoProperty through a one-way binding. Each change
 * only stores the number on a 10 ms DispatcherTimer, and the timer tick calls SetCameraNo, which
 * drops every old binding and builds new ones for the new camera. Operator edits and the ABB
 * button turn into Send…Com calls addressed to m_cna.AllOn. Initialize must run before any camera
 * number arrives, because the change callback uses the timer that Initialize creates.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using Telririx.CommonControls;
using Telririx.Common.MsuResources;
using System.Windows.Threading;

namespace Telririx.Controls.MsuBlackSetPanel
{
    public partial class MsuBlackSetPanelControl : UserControl, Telririx.Common.CommandPanelIF.ICommandPanel
    {

        #region フィールド

        /// <summary>
        /// CNA操作クラス
        /// </summary>
        private Cnalib m_cna;
        /// <summary>
        /// メインウィンドウ
        /// </summary>
        private object m_msu;
        /// <summary>
        /// 対象カメラ番号
        /// </summary>
        private int m_cameraNo = -1;
        /// <summary>
        /// カメラ切り替えタイマー
        /// </summary>
        private DispatcherTimer m_cameraChangeTimer = null;
        #endregion

        #region DependencyProperty プロパティ

        /// <summary>
        /// DependencyProperty プロパティ
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty =
            DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuBlackSetPanelControl),
                new PropertyMetadata(-1, OnCameraNoChanged));
        /// <summary>
        /// CameraNoプロパティの変更が呼ばれた時のイベント
        /// </summary>
        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // Rebinding is not done inside the property callback: the new number is parked in the
            // timer's Tag and the timer is started, so SetCameraNo runs later on the dispatcher.
            // If the number changes from 2 to 5 before the tick, the tick reads Tag 5 and binds
            // only camera 5.
            MsuBlackSetPanelControl MsuBlackSetPanel = (MsuBlackSetPanelControl)obj;
            Int32 cameraNo = (Int32)obj.GetValue(CameraNoProperty);
            MsuBlackSetPanel.m_cameraChangeTimer.Tag = cameraNo;
            // Start dereferences m_cameraChangeTimer, which stays null until Initialize has run.
            MsuBlackSetPanel.m_cameraChangeTimer.Start();
        }
        #endregion
        #region パブリックメソッド
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MsuBlackSetPanelControl()
        {
            // A newly built control does nothing yet: the timer, the camera-number binding and the
            // disabled initial state all come from Initialize.
            InitializeComponent();
        }
        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="cna"></param>
        /// <param name="msu"></param>
        #region ICommandPanel メンバ

        public void Initialize(Cnalib cna, object msu)
        {
            // m_msu serves both as the binding source for MsuCameraNo and, in SendAbb, as the
            // owner Window of the confirmation dialog, so it must be a Window that has that
            // property.
            m_cna = cna;
            m_msu = msu;

            // The timer is created before the binding below, because SetBinding can raise
            // OnCameraNoChanged at once when the main window's MsuCameraNo differs from the
            // default -1, and that callback starts this timer.
            m_cameraChangeTimer = new DispatcherTimer();
            m_cameraChangeTimer.Tick += new EventHandler(CameraChangeTimer_Tick);
            // The short interval moves the rebinding out of the property-change notification and
            // merges camera changes that arrive within one interval into a single SetCameraNo.
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            Binding binding;
            binding = new Binding();
            binding.Path = new PropertyPath("MsuCameraNo");
            binding.Source = m_msu;
            binding.Mode = BindingMode.OneWay;
            // The binding is one-way, so the main window alone chooses the camera and this panel
            // never writes the number back.
            BindingOperations.SetBinding(this, MsuBlackSetPanelControl.CameraNoProperty, binding);

            // Black ABB
            btnABB.IsEnabled = false;
            // Black Set
            BlacksetRed.Enable = false;
            // These controls start disabled; they become enabled only when SetCameraNo binds their
            // Enable or IsEnabled to the state of a real camera.
            BlacksetGreen.Enable = false;
            BlacksetBlue.Enable = false;
            // Black
            BlackRed.Enable = false;
            BlackGreen.Enable = false;
            BlackBlue.Enable = false;
            BlackMaster.Enable = false;
        }
        public Cnalib GetCna()
        {
            return m_cna;
        }
        public string GetPanelName()
        {
            // This fixed text is the name the panel reports through its panel interface.
            return "Black Set";
        }
        public Telririx.Common.CommandPanelIF.PanelId GetPanelId()
        {
            return Telririx.Common.CommandPanelIF.PanelId.PI_BLACK_SET;
        }
        public int GetCameraNo()
        {
            // m_cameraNo changes only on the timer tick, so for up to one interval after a change
            // this can still return the previous camera, and it returns -1 before any camera is
            // set.
            return m_cameraNo;
        }
        #endregion
        #endregion

        #region プライベートメソッド
        /// <summary>
        /// タイマーが経過した時のイベント
        /// </summary>
        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            DispatcherTimer timer = sender as DispatcherTimer;
            // The timer is stopped first so that one change leads to exactly one rebind instead of
            // one every 10 ms.
            timer.Stop();
            // Tag always holds an int here, because OnCameraNoChanged sets it before every Start.
            int cameraNo = (int)timer.Tag;
            SetCameraNo(cameraNo);
        }
        /// <summary>
        /// カメラNoを設定
        /// </summary>
        private void SetCameraNo(int cameraNo)
        {
            // The field is set before the rebinding because AddAutoSetupBindingCollection and
            // AddBindingCollection read m_cameraNo to choose the source object.
            m_cameraNo = cameraNo;

            // 各バインディングをクリア
            if (BindingOperations.IsDataBound(this.btnABB, Button.StyleProperty))
            {
                // Every old binding points at the previous camera's value object. Clearing them
                // stops that camera's updates from driving this panel. The IsDataBound checks make
                // the first call, when nothing is bound yet, do nothing.
                BindingOperations.ClearBinding(this.btnABB, Button.StyleProperty);
            }
            if (BindingOperations.IsDataBound(this.btnABB, Button.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(this.btnABB, Button.IsEnabledProperty);
            }
            if (BindingOperations.IsDataBound(this.lblAbb, Label.ContentProperty))
            {
                BindingOperations.ClearBinding(this.lblAbb, Label.ContentProperty);
            }
            // For each analog item the text binding sits on the inner TextBoxControl and the
            // enable binding on the item itself, so both have to be cleared.
            if (BindingOperations.IsDataBound(this.BlacksetRed.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.BlacksetRed.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.BlacksetRed, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.BlacksetRed, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(this.BlacksetGreen.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.BlacksetGreen.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.BlacksetGreen, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.BlacksetGreen, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(this.BlacksetBlue.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.BlacksetBlue.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.BlacksetBlue, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.BlacksetBlue, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(this.BlackRed.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.BlackRed.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.BlackRed, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.BlackRed, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(this.BlackGreen.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.BlackGreen.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.BlackGreen, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.BlackGreen, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(this.BlackBlue.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.BlackBlue.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.BlackBlue, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.BlackBlue, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(this.BlackMaster.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.BlackMaster.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.BlackMaster, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.BlackMaster, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            }

            // A negative number such as the default -1 leaves every control unbound. A
            // non-negative number is used directly as an index into m_cna.CnaValueArray.
            if (m_cameraNo >= 0)
            {
                Binding binding;

                // Black ABB
                binding = new Binding();
                binding.Path = new PropertyPath("BlackABB");
                // The ABB button style follows the camera's BlackABB auto-setup status, converted
                // into a button style.
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                binding.Converter = new CnaAutoSetupStatusValueToCustomButtonStyleConverter();
                System.Windows.Data.BindingOperations.SetBinding(this.btnABB, Button.StyleProperty, binding);

                // The converter receives the values in the order the helper adds them: Connect,
                // CameraPower, ReservePanelActive, Parallel, then BlackABB.
                System.Windows.Data.MultiBinding autoSetupMultiBinding = new System.Windows.Data.MultiBinding();
                System.Collections.ObjectModel.Collection<BindingBase> autoSetupBindings = autoSetupMultiBinding.Bindings;
                this.AddAutoSetupBindingCollection(autoSetupBindings, "BlackABB");
                autoSetupMultiBinding.Converter = new Telririx.Common.MsuConverter.AutoSetupEnableMultiValueConverter();
                autoSetupMultiBinding.Mode = System.Windows.Data.BindingMode.OneWay;
                System.Windows.Data.BindingOperations.SetBinding(this.btnABB, Button.IsEnabledProperty, autoSetupMultiBinding);

                binding = new Binding();
                binding.Path = new PropertyPath("BlackABB");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                binding.Converter = new Telririx.Common.MsuConverter.CnaAutoSetupStatusValueToStringConverter();
                // The label shows the same BlackABB status as text, so the button's style and its
                // caption always follow one source value.
                System.Windows.Data.BindingOperations.SetBinding(this.lblAbb, Label.ContentProperty, binding);

                // Black Set
                binding = new Binding();
                // The text box only displays BlackSetR through ShortToNormalPaintDataConverter.
                // Because the binding is one-way, typed values reach the camera through the
                // ChangeAbs and ChangeRel handlers, not through the binding.
                binding.Path = new PropertyPath("BlackSetR");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                binding.Converter = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter();
                System.Windows.Data.BindingOperations.SetBinding(this.BlacksetRed.TextBoxControl, TextBox.TextProperty, binding);

                System.Windows.Data.MultiBinding multiBinding = new System.Windows.Data.MultiBinding();
                System.Collections.ObjectModel.Collection<BindingBase> multiBindings = multiBinding.Bindings;
                // Unlike the ABB multi-binding, this collection also carries ReserveIrisMbActive,
                // so EnableMultiValueConverter gets six values: the five state flags, then
                // BlackSetR.
                this.AddBindingCollection(multiBindings, "BlackSetR");
                multiBinding.Converter = new Telririx.Common.MsuConverter.EnableMultiValueConverter();
                multiBinding.Mode = System.Windows.Data.BindingMode.OneWay;
                System.Windows.Data.BindingOperations.SetBinding(this.BlacksetRed, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty, multiBinding);

                binding = new Binding();
                // Green repeats the Red pattern: a display binding for BlackSetG plus an enable
                // multi-binding that ends with the same property.
                binding.Path = new PropertyPath("BlackSetG");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                binding.Converter = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter();
                System.Windows.Data.BindingOperations.SetBinding(this.BlacksetGreen.TextBoxControl, TextBox.TextProperty, binding);

                multiBinding = new System.Windows.Data.MultiBinding();
                multiBindings = multiBinding.Bindings;
                this.AddBindingCollection(multiBindings, "BlackSetG");
                multiBinding.Converter = new Telririx.Common.MsuConverter.EnableMultiValueConverter();
                multiBinding.Mode = System.Windows.Data.BindingMode.OneWay;
                System.Windows.Data.BindingOperations.SetBinding(this.BlacksetGreen, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty, multiBinding);

                binding = new Binding();
                // Blue follows the same pattern for BlackSetB.
                binding.Path = new PropertyPath("BlackSetB");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                binding.Converter = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter();
                System.Windows.Data.BindingOperations.SetBinding(this.BlacksetBlue.TextBoxControl, TextBox.TextProperty, binding);

                multiBinding = new System.Windows.Data.MultiBinding();
                multiBindings = multiBinding.Bindings;
                this.AddBindingCollection(multiBindings, "BlackSetB");
                multiBinding.Converter = new Telririx.Common.MsuConverter.EnableMultiValueConverter();
                multiBinding.Mode = System.Windows.Data.BindingMode.OneWay;
                System.Windows.Data.BindingOperations.SetBinding(this.BlacksetBlue, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty, multiBinding);

                // Black
                binding = new Binding();
                // The Black R, G and B items use the same converters as the Black Set items but
                // read the BlackR, BlackG and BlackB properties.
                binding.Path = new PropertyPath("BlackR");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                binding.Converter = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter();
                System.Windows.Data.BindingOperations.SetBinding(this.BlackRed.TextBoxControl, TextBox.TextProperty, binding);

                multiBinding = new System.Windows.Data.MultiBinding();
                multiBindings = multiBinding.Bindings;
                this.AddBindingCollection(multiBindings, "BlackR");
                multiBinding.Converter = new Telririx.Common.MsuConverter.EnableMultiValueConverter();
                multiBinding.Mode = System.Windows.Data.BindingMode.OneWay;
                System.Windows.Data.BindingOperations.SetBinding(this.BlackRed, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty, multiBinding);

                binding = new Binding();
                binding.Path = new PropertyPath("BlackG");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                binding.Converter = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter();
                System.Windows.Data.BindingOperations.SetBinding(this.BlackGreen.TextBoxControl, TextBox.TextProperty, binding);

                multiBinding = new System.Windows.Data.MultiBinding();
                multiBindings = multiBinding.Bindings;
                this.AddBindingCollection(multiBindings, "BlackG");
                multiBinding.Converter = new Telririx.Common.MsuConverter.EnableMultiValueConverter();
                multiBinding.Mode = System.Windows.Data.BindingMode.OneWay;
                System.Windows.Data.BindingOperations.SetBinding(this.BlackGreen, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty, multiBinding);

                binding = new Binding();
                binding.Path = new PropertyPath("BlackB");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                binding.Converter = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter();
                System.Windows.Data.BindingOperations.SetBinding(this.BlackBlue.TextBoxControl, TextBox.TextProperty, binding);

                multiBinding = new System.Windows.Data.MultiBinding();
                multiBindings = multiBinding.Bindings;
                this.AddBindingCollection(multiBindings, "BlackB");
                multiBinding.Converter = new Telririx.Common.MsuConverter.EnableMultiValueConverter();
                multiBinding.Mode = System.Windows.Data.BindingMode.OneWay;
                System.Windows.Data.BindingOperations.SetBinding(this.BlackBlue, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty, multiBinding);

                binding = new Binding();
                binding.Path = new PropertyPath("BlackMaster");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                // Master black is shown through its own ShortToMasterBlackPaintDataConverter, so
                // its displayed scale can differ from the R, G and B items.
                binding.Converter = new Telririx.Common.MsuConverter.ShortToMasterBlackPaintDataConverter();
                System.Windows.Data.BindingOperations.SetBinding(this.BlackMaster.TextBoxControl, TextBox.TextProperty, binding);

                multiBinding = new System.Windows.Data.MultiBinding();
                multiBindings = multiBinding.Bindings;
                this.AddBindingCollection(multiBindings, "BlackMaster");
                multiBinding.Converter = new Telririx.Common.MsuConverter.EnableMultiValueConverter();
                multiBinding.Mode = System.Windows.Data.BindingMode.OneWay;
                // Only the master item passes a converter parameter, which lets
                // EnableMultiValueConverter treat master differently from the colour items when it
                // decides whether to enable it.
                multiBinding.ConverterParameter = (byte)0x18;
                System.Windows.Data.BindingOperations.SetBinding(this.BlackMaster, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty, multiBinding);
            }
        }
        /// <summary>
        /// オートセットアップ用バインドコレクション追加
        /// </summary>
        private void AddAutoSetupBindingCollection(System.Collections.ObjectModel.Collection<BindingBase> bindings, String propertyName)
        {
            // The check repeats the caller's guard. With a negative camera the collection stays
            // empty.
            if (m_cameraNo >= 0)
            {
                Binding binding;

                binding = new Binding();
                // The order of the bindings added here is the order of the values the multi-value
                // converter receives, so inserting or reordering bindings shifts every index the
                // converter reads.
                binding.Path = new PropertyPath("Connect");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                bindings.Add(binding);

                binding = new Binding();
                binding.Path = new PropertyPath("CameraPower");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                bindings.Add(binding);

                binding = new Binding();
                binding.Path = new PropertyPath("ReservePanelActive");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                bindings.Add(binding);

                binding = new Binding();
                binding.Path = new PropertyPath("Parallel");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                bindings.Add(binding);

                // A null or empty property name leaves only the four state bindings, with no value
                // binding last.
                if (!String.IsNullOrEmpty(propertyName))
                {
                    binding = new Binding();
                    binding.Path = new PropertyPath(propertyName);
                    binding.Source = m_cna.CnaValueArray[m_cameraNo];
                    binding.Mode = BindingMode.OneWay;
                    bindings.Add(binding);
                }
            }
        }
        /// <summary>
        /// バインドコレクション追加
        /// </summary>
        private void AddBindingCollection(System.Collections.ObjectModel.Collection<BindingBase> bindings, String propertyName)
        {
            // This differs from AddAutoSetupBindingCollection only by the ReserveIrisMbActive
            // binding added fifth, before the optional value binding.
            if (m_cameraNo >= 0)
            {
                Binding binding;

                binding = new Binding();
                binding.Path = new PropertyPath("Connect");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                bindings.Add(binding);

                binding = new Binding();
                binding.Path = new PropertyPath("CameraPower");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                bindings.Add(binding);

                binding = new Binding();
                binding.Path = new PropertyPath("ReservePanelActive");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                bindings.Add(binding);

                binding = new Binding();
                binding.Path = new PropertyPath("Parallel");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                bindings.Add(binding);

                binding = new Binding();
                binding.Path = new PropertyPath("ReserveIrisMbActive");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                bindings.Add(binding);

                if (!String.IsNullOrEmpty(propertyName))
                {
                    binding = new Binding();
                    binding.Path = new PropertyPath(propertyName);
                    binding.Source = m_cna.CnaValueArray[m_cameraNo];
                    binding.Mode = BindingMode.OneWay;
                    bindings.Add(binding);
                }
            }
        }
        /// <summary>
        /// ABBボタンのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnABB_Click(object sender, RoutedEventArgs e)
        {
            // Application.Current is cast to the App type, so this handler requires that App class
            // to be the running application.
            Telririx.Msupc1.App app = (Telririx.Msupc1.App)(Application.Current);
            // ButtonTrigger decides which of the two button events starts ABB. Each handler acts
            // only for its own setting, so one press calls SendAbb at most once.
            if (app.ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Click)
            {
                SendAbb();
            }
        }
        /// <summary>
        /// ABBボタンのPreviewMouseLeftButtonDownイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnABB_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Telririx.Msupc1.App app = (Telririx.Msupc1.App)(Application.Current);
            // PreviewMouseLeftButtonDown is raised on the press, before Click is raised on
            // release, so this setting starts ABB as soon as the button goes down.
            if (app.ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Down)
            {
                SendAbb();
            }
        }
        /// <summary>
        /// ABBボタンのクリック／PreviewMouseLeftButtonDownイベント
        /// </summary>
        private void SendAbb()
        {
            Telririx.Msupc1.App app = (Telririx.Msupc1.App)(Application.Current);

            // オートセットアップダイアログの表示と非表示は連動しているため、気にしないで良い

            if (m_cameraNo >= 0)
            {
                // Nothing is sent when no camera is selected or when the camera's BlackABB value
                // is not marked valid.
                if (m_cna.CnaValueArray[m_cameraNo].BlackABB.m_valid)
                {
                    // The current status picks the next command. RUNNING or COMPLETE_OK sends
                    // CANCEL. READY or COMPLETE_NG sends RUNNING. Any other status sends
                    // RUN_REQUEST and then, depending on the dialog setting, READY or CANCEL.
                    switch (m_cna.CnaValueArray[m_cameraNo].BlackABB.m_value)
                    {
                        case AutoSetupStatus.AUTO_EXECUTE:
                        case AutoSetupStatus.AUTO_START:
                            {
                                // The status is read from the selected camera's entry, but the
                                // command goes to m_cna.AllOn, not to m_cameraNo.
                                m_cna.SendBlackABBCom(m_cna.AllOn,
                                    AutoSetupStatus.AUTO_BREAK, null, false);
                                break;
                            }

                        case AutoSetupStatus.AUTO_STANDBY:
                        case AutoSetupStatus.AUTO_BREAK:
                            {
                                m_cna.SendBlackABBCom(m_cna.AllOn,
                                    AutoSetupStatus.AUTO_EXECUTE, null, false);

                                break;
                            }

                        default:
                            {
                                // 実行中をオンしてエッジをリクエスト
                                m_cna.SendBlackABBCom(m_cna.AllOn,
                                    AutoSetupStatus.AUTO_START, null, false);

                                // AutoSetupDialogShowing is a flag on the App object, so it
                                // outlasts this dialog and this click.
                                if (app.AutoSetupDialogShowing)
                                {
                                    CheckWindow msgDlg = new CheckWindow();
                                    // The cast requires m_msu, given to Initialize, to be a
                                    // Window, or this throws before the dialog is shown.
                                    msgDlg.Owner = (Window)m_msu;
                                    msgDlg.ShowInTaskbar = false;
                                    msgDlg.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                                    // FindResource throws if either resource key is missing from
                                    // the application's resources.
                                    msgDlg.MessageText = (String)Application.Current.FindResource("AutoSetupInquireMessage");
                                    msgDlg.CheckBoxMessage = (String)Application.Current.FindResource("AutoSetupCheckBoxMessage");
                                    msgDlg.CheckBoxIsChecked = false;
                                    // ShowDialog returns a nullable bool. Only true counts as
                                    // confirmation; false or null, for example a window closed
                                    // without OK, takes the cancel path.
                                    if (msgDlg.ShowDialog() == true)
                                    {
                                        // チェックボックスの結果によってダイアログの表示状態を更新する
                                        app.AutoSetupDialogShowing = !msgDlg.CheckBoxIsChecked;

                                        // ABBのオートセットアップを実行
                                        m_cna.SendBlackABBCom(m_cna.AllOn,
                                            AutoSetupStatus.AUTO_STANDBY, null, false);
                                    }
                                    else
                                    {
                                        // ABBのオートセットアップを中断
                                        app.Cna.SendBlackABBCom(app.Cna.AllOn,
                                            AutoSetupStatus.AUTO_BREAK, null, false);
                                    }
                                }
                                else
                                {
                                    // ABBのオートセットアップを実行
                                    m_cna.SendBlackABBCom(m_cna.AllOn,
                                        AutoSetupStatus.AUTO_STANDBY, null, false);
                                }
                                break;
                            }
                    }
                }
            }
        }
        /// <summary>
        /// Black設定Redボタンの変更イベント（相対値）
        /// </summary>
        private void BlacksetRed_ChangeRel(short value)
        {
            // REL sends value as a step from the current level: ChangeRel(3) sends REL with 3,
            // while ChangeAbs(3) sends ABS with 3 as the new level.
            m_cna.SendBlackSetRCom(m_cna.AllOn, CommandModifier.CM_REL,
                value, null, false);
        }
        /// <summary>
        /// Black設定Redボタンの変更イベント（絶対値）
        /// </summary>
        private void BlacksetRed_ChangeAbs(short value)
        {
            // ABS sends value as the target level itself, not as a change.
            m_cna.SendBlackSetRCom(m_cna.AllOn, CommandModifier.CM_ABS,
                value, null, false);
        }
        /// <summary>
        /// Black設定Redボタンのクリアイベント
        /// </summary>
        private void BlacksetRed_Clear()
        {
            // CLR carries 0 only to fill the value argument; the CLR modifier says what to do.
            m_cna.SendBlackSetRCom(m_cna.AllOn, CommandModifier.CM_CLEAR,
                (short)0, null, false);
        }
        /// <summary>
        /// Black設定Greenボタンの変更イベント（相対値）
        /// </summary>
        private void BlacksetGreen_ChangeRel(short value)
        {
            // Green Black Set mirrors the Red handlers but uses SendBlackSetGCom. None of these
            // handlers check m_cameraNo, because every command addresses m_cna.AllOn.
            m_cna.SendBlackSetGCom(m_cna.AllOn, CommandModifier.CM_REL,
                value, null, false);
        }
        /// <summary>
        /// Black設定Greenボタンの変更イベント（絶対値）
        /// </summary>
        private void BlacksetGreen_ChangeAbs(short value)
        {
            m_cna.SendBlackSetGCom(m_cna.AllOn, CommandModifier.CM_ABS,
                value, null, false);
        }
        /// <summary>
        /// Black設定Greenボタンのクリアイベント
        /// </summary>
        private void BlacksetGreen_Clear()
        {
            m_cna.SendBlackSetGCom(m_cna.AllOn, CommandModifier.CM_CLEAR,
                (short)0, null, false);
        }
        /// <summary>
        /// Black設定Blueボタンの変更イベント（相対値）
        /// </summary>
        private void BlacksetBlue_ChangeRel(short value)
        {
            // Blue Black Set mirrors Red through SendBlackSetBCom.
            m_cna.SendBlackSetBCom(m_cna.AllOn, CommandModifier.CM_REL,
                value, null, false);
        }
        /// <summary>
        /// Black設定Blueボタンの変更イベント（絶対値）
        /// </summary>
        private void BlacksetBlue_ChangeAbs(short value)
        {
            m_cna.SendBlackSetBCom(m_cna.AllOn, CommandModifier.CM_ABS,
                value, null, false);
        }
        /// <summary>
        /// Black設定Blueボタンのクリアイベント
        /// </summary>
        private void BlacksetBlue_Clear()
        {
            m_cna.SendBlackSetBCom(m_cna.AllOn, CommandModifier.CM_CLEAR,
                (short)0, null, false);
        }
        /// <summary>
        /// BlackRedボタンの変更イベント（相対値）
        /// </summary>
        private void BlackRed_ChangeRel(short value)
        {
            // The Black R, G and B handlers use the same REL, ABS and CLR pattern as the Black Set
            // handlers, each with its own send method.
            m_cna.SendBlackRCom(m_cna.AllOn, CommandModifier.CM_REL,
                value, null, false);
        }
        /// <summary>
        /// BlackRedボタンの変更イベント（絶対値）
        /// </summary>
        private void BlackRed_ChangeAbs(short value)
        {
            m_cna.SendBlackRCom(m_cna.AllOn, CommandModifier.CM_ABS,
                value, null, false);
        }
        /// <summary>
        /// BlackRedボタンのクリアイベント
        /// </summary>
        private void BlackRed_Clear()
        {
            m_cna.SendBlackRCom(m_cna.AllOn, CommandModifier.CM_CLEAR,
                (short)0, null, false);
        }
        /// <summary>
        /// BlackGreenボタンの変更イベント（相対値）
        /// </summary>
        private void BlackGreen_ChangeRel(short value)
        {
            // Green Black mirrors Red Black through SendBlackGCom.
            m_cna.SendBlackGCom(m_cna.AllOn, CommandModifier.CM_REL,
                value, null, false);
        }
        /// <summary>
        /// BlackGreenボタンの変更イベント（絶対値）
        /// </summary>
        private void BlackGreen_ChangeAbs(short value)
        {
            m_cna.SendBlackGCom(m_cna.AllOn, CommandModifier.CM_ABS,
                value, null, false);
        }
        /// <summary>
        /// BlackGreenボタンのクリアイベント
        /// </summary>
        private void BlackGreen_Clear()
        {
            m_cna.SendBlackGCom(m_cna.AllOn, CommandModifier.CM_CLEAR,
                (short)0, null, false);
        }
        /// <summary>
        /// BlackBlueボタンの変更イベント（相対値）
        /// </summary>
        private void BlackBlue_ChangeRel(short value)
        {
            // Blue Black mirrors Red Black through SendBlackBCom.
            m_cna.SendBlackBCom(m_cna.AllOn, CommandModifier.CM_REL,
                value, null, false);
        }
        /// <summary>
        /// BlackBlueボタンの変更イベント（絶対値）
        /// </summary>
        private void BlackBlue_ChangeAbs(short value)
        {
            m_cna.SendBlackBCom(m_cna.AllOn, CommandModifier.CM_ABS,
                value, null, false);
        }
        /// <summary>
        /// BlackBlueボタンのクリアイベント
        /// </summary>
        private void BlackBlue_Clear()
        {
            m_cna.SendBlackBCom(m_cna.AllOn, CommandModifier.CM_CLEAR,
                (short)0, null, false);
        }
        /// <summary>
        /// BlackMasterボタンの変更イベント（相対値）
        /// </summary>
        private void BlackMaster_ChangeRel(short value)
        {
            // Master black sends through SendBlackMasterCom with the same REL, ABS and CLR
            // meanings.
            m_cna.SendBlackMasterCom(m_cna.AllOn, CommandModifier.CM_REL,
                value, null, false);
        }
        /// <summary>
        /// BlackMasterボタンの変更イベント（絶対値）
        /// </summary>
        private void BlackMaster_ChangeAbs(short value)
        {
            m_cna.SendBlackMasterCom(m_cna.AllOn, CommandModifier.CM_ABS,
                value, null, false);
        }
        /// <summary>
        /// BlackMasterボタンのクリアイベント
        /// </summary>
        private void BlackMaster_Clear()
        {
            m_cna.SendBlackMasterCom(m_cna.AllOn, CommandModifier.CM_CLEAR,
                (short)0, null, false);
        }
        /// <summary>
        /// パネルのクリアを実行する
        /// </summary>
        private void ClearPanel()
        {
            String caption = (String)Application.Current.FindResource("AllClearCaption");
            String message = (String)Application.Current.FindResource("AnalogClearPanelInquireMessage");
            // No command is sent unless the operator picks OK; Cancel or closing the box leaves
            // every value as it is.
            if (MessageBoxBlackWindow.Show(message, caption, MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                BlacksetRed_Clear();
                // Each clear is spaced 18 ms from the next with Thread.Sleep on the calling
                // thread. With master enabled that makes six sends and five sleeps inside the
                // block, 5 × 18 = 90 ms, plus 18 ms before the master clear, 108 ms in total,
                // during which this thread handles nothing else.
                Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                BlacksetGreen_Clear();
                Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                BlacksetBlue_Clear();
                Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                BlackRed_Clear();
                Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                BlackGreen_Clear();
                Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                BlackBlue_Clear();
                // Master is cleared only while its Enable value, the result of its enable
                // multi-binding, is true. The sleep sits inside the check, so no extra wait
                // happens when master is skipped.
                if (BlackMaster.Enable)
                {
                    Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                    BlackMaster_Clear();
                }
            }
        }

        #endregion
    }
}
