/*
 * Shows one camera's iris, master black, extender and close state, and turns button presses and
 * value-change handlers into commands sent through the Cnalib object. Initialize must run first:
 * it stores the Cnalib and the msu object, creates the camera change timer, and binds MsuCameraNo
 * to the msu object's MsuCameraNo. Each camera number change starts the timer, and its tick calls
 * SetCameraNo, which clears every earlier binding and rebuilds them against that camera's
 * CnaValueArray entry. Buttons act either on Click or on mouse down, depending on the
 * application's ButtonTrigger setting.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Threading;
using System.Windows.Data;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.CnaClassLibrary;
using Telririx.Msupc1;
using Telririx.CommonControls;
using Telririx.Common.MsuConverter;
using System.Windows.Threading;



namespace Telririx.Controls.MsuIrisPanel
{
    /// <summary>
    /// MsuIrisPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuIrisPanelControl : UserControl, ICommandPanel
    {
        // Dependency Propery
        /// Dependency Property : camera no
        public static readonly DependencyProperty CameraNoProperty
            = DependencyProperty.Register(
                "MsuCameraNo",
                typeof(int),
                typeof(MsuIrisPanelControl),
                new PropertyMetadata(-1, new PropertyChangedCallback(OnCameraNoChanged))
        );

        /// Event : IrisMbActived
        public event IrisMbActiveDelegate IrisMbActived;
        /// <summary>
        /// The event takes no arguments, so listeners learn only that the iris/master black select
        /// button was pressed, not which camera is selected.
        /// </summary>
        public delegate void IrisMbActiveDelegate();
        /// <summary>
        /// The null check means pressing the button does nothing when no listener is attached.
        /// </summary>
        protected void FireIrisMbActived()
        {
            if (this.IrisMbActived != null)
            {
                this.IrisMbActived();
            }
        }



        /// <summary>
        /// Supplies the per-camera value objects through CnaValueArray and sends every command. It
        /// is set only in Initialize, so every other member needs Initialize to have run.
        /// </summary>
        private Cnalib m_cna;
        /// <summary>
        /// Used only as the binding source for MsuCameraNo. Because it is typed as object, any
        /// source that exposes that property will work.
        /// </summary>
        private object m_msu;
        /// <summary>
        /// -1 means no camera. Binding setup and the auto iris send skip their work while this is
        /// negative. It changes only in SetCameraNo, so it trails the dependency property by one
        /// timer tick.
        /// </summary>
        private int m_cameraNo = -1;
        /// <summary>
        /// Defers applying a camera change. The pending camera number travels in its Tag.
        /// </summary>
        private DispatcherTimer m_cameraChangeTimer;

        public MsuIrisPanelControl()
        {
            InitializeComponent();
        }

        public void Initialize(Cnalib cna, object msu)
        {
            m_cna = cna;
            m_msu = msu;
            // The timer must exist before SetBinding below, because attaching the binding can push
            // a value at once and run OnCameraNoChanged, which uses the timer.
            m_cameraChangeTimer = new DispatcherTimer();
            m_cameraChangeTimer.Tick += CameraChangeTimer_Tick;
            // The rebuild runs on a later dispatcher pass, not inside the property callback.
            // Several changes before the tick overwrite Tag, so only the latest number is applied.
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            Binding b = new Binding("MsuCameraNo");
            b.Source = m_msu;
            b.Mode = BindingMode.OneWay;
            this.SetBinding(CameraNoProperty, b);

            // The controls start disabled. Only the enable bindings made in SetCameraNo, for a
            // camera number of 0 or more, turn them on.
            this.buttonAutoIris.IsEnabled = false;
            this.MasterBlack.Enable = false;
            this.Iris.Enable = false;

        }

        public Cnalib GetCna()
        {
            return m_cna;
        }

        public string GetPanelName()
        {
            return "IRIS";
        }


        public PanelId GetPanelId()
        {
            return PanelId.PI_IRIS;
        }


        public int GetCameraNo()
        {
            return m_cameraNo;
        }


        static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuIrisPanelControl o = (MsuIrisPanelControl)obj;
            // This reads the value back from the object, which holds the same new value that args
            // carries.
            int cameraNo = (int)obj.GetValue(CameraNoProperty);

            o.m_cameraChangeTimer.Tag = cameraNo;
            o.m_cameraChangeTimer.Start();
        }

        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {

            DispatcherTimer timer = sender as DispatcherTimer;
            // Stopping first makes each burst of changes cause exactly one rebuild.
            timer.Stop();

            int cameraNo = (int)timer.Tag;

            SetCameraNo(cameraNo);

        }

        /// <summary>
        /// Every binding is cleared first, so no control keeps following the previous camera. With
        /// a negative number the controls are left with no bindings at all.
        /// </summary>
        private void SetCameraNo(int cameraNo)
        {
            m_cameraNo = cameraNo;

            // Each clear is guarded by IsDataBound, so the very first call, when nothing is bound
            // yet, passes through safely.
            if (BindingOperations.IsDataBound(this.buttonAutoIris, Button.StyleProperty))
            {
                BindingOperations.ClearBinding(this.buttonAutoIris, Button.StyleProperty);
            }
            if (BindingOperations.IsDataBound(this.buttonAutoIris, Button.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(this.buttonAutoIris, Button.IsEnabledProperty);
            }

            if (BindingOperations.IsDataBound(this.btnIrisMbActive, Button.StyleProperty))
            {
                BindingOperations.ClearBinding(this.btnIrisMbActive, Button.StyleProperty);
            }

            if (BindingOperations.IsDataBound(this.MasterBlack.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.MasterBlack.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.MasterBlack, MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.MasterBlack, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(this.Iris.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.Iris.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.Iris, MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.Iris, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(this.labelExt, Label.ForegroundProperty))
            {
                BindingOperations.ClearBinding(this.labelExt, Label.ForegroundProperty);
            }

            if (BindingOperations.IsDataBound(this.labeldExt, Label.ForegroundProperty))
            {
                BindingOperations.ClearBinding(this.labeldExt, Label.ForegroundProperty);
            }

            if (BindingOperations.IsDataBound(this.labelClose, Label.ForegroundProperty))
            {
                BindingOperations.ClearBinding(this.labelClose, Label.ForegroundProperty);
            }



            // Only numbers of 0 or more are used as indexes into CnaValueArray. The default of -1
            // stops here.
            if (m_cameraNo >= 0)
            {
                Binding b;

                b = new Binding("AutoIrisOn");
                b.Source = m_cna.CnaValueArray[m_cameraNo];
                b.Mode = BindingMode.OneWay;
                b.Converter = new CnaBoolValueToBlueCustomButtonStyleConverter();
                BindingOperations.SetBinding(this.buttonAutoIris, Button.StyleProperty, b);

                // The enable state is computed from the shared condition values built by
                // AddBindingCollection, plus AutoIrisOn. The parameter (byte)24 is passed
                // unchanged to EnableMultiValueConverter.
                MultiBinding mb;
                mb = new MultiBinding();
                var bc = mb.Bindings;
                AddBindingCollection(bc, "AutoIrisOn");
                mb.Converter = new EnableMultiValueConverter();
                mb.Mode = BindingMode.OneWay;
                mb.ConverterParameter = (byte)24;

                BindingOperations.SetBinding(this.buttonAutoIris, Button.IsEnabledProperty, mb);


                b = new Binding("ReserveIrisMbActive");
                b.Source = m_cna.CnaValueArray[m_cameraNo];
                b.Mode = BindingMode.OneWay;
                b.Converter = new BoolToGreenCustomButtonStyleConverter();
                // Only the style of the select button follows ReserveIrisMbActive.
                BindingOperations.SetBinding(this.btnIrisMbActive, Button.StyleProperty, b);
                // This is set directly rather than through the enable converter, so the select
                // button does not depend on connection or power state.
                this.btnIrisMbActive.IsEnabled = true;


                b = new Binding("BlackMaster");
                b.Source = m_cna.CnaValueArray[m_cameraNo];
                b.Mode = BindingMode.OneWay;
                b.Converter = new ShortToMasterBlackPaintDataConverter();
                BindingOperations.SetBinding(this.MasterBlack.TextBoxControl, TextBox.TextProperty, b);

                // Each MultiBinding gets its own new collection. A BindingBase cannot be shared,
                // so the condition bindings are created again for each one.
                mb = new MultiBinding();
                var bc2 = mb.Bindings;
                AddBindingCollection(bc2, "BlackMaster");
                mb.Converter = new EnableMultiValueConverter();
                mb.Mode = BindingMode.OneWay;
                mb.ConverterParameter = (byte)24;
                BindingOperations.SetBinding(this.MasterBlack, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, mb);


                b = new Binding("Iris");
                b.Source = m_cna.CnaValueArray[m_cameraNo];
                b.Mode = BindingMode.OneWay;
                b.Converter = new ShortToIrisFPaintDataConverter();
                BindingOperations.SetBinding(this.Iris.TextBoxControl, TextBox.TextProperty, b);

                mb = new MultiBinding();
                var bc3 = mb.Bindings;
                AddBindingCollection(bc3, "Iris");
                mb.Converter = new EnableMultiValueConverter();
                mb.Mode = BindingMode.OneWay;
                mb.ConverterParameter = (byte)24;
                BindingOperations.SetBinding(this.Iris, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, mb);


                // The extender and close labels only change color. The converters turn the byte
                // and bool values into indicator brushes.
                b = new Binding("LensExtender");
                b.Source = m_cna.CnaValueArray[m_cameraNo];
                b.Mode = BindingMode.OneWay;
                b.Converter = new CnaByteValueToIndicatorBrushConverter();
                BindingOperations.SetBinding(this.labelExt, Label.ForegroundProperty, b);


                b = new Binding("DigitalExtender");
                b.Source = m_cna.CnaValueArray[m_cameraNo];
                b.Mode = BindingMode.OneWay;
                b.Converter = new CnaByteValueToIndicatorBrushConverter();
                BindingOperations.SetBinding(this.labeldExt, Label.ForegroundProperty, b);


                b = new Binding("ModeCloseOn");
                b.Source = m_cna.CnaValueArray[m_cameraNo];
                b.Mode = BindingMode.OneWay;
                b.Converter = new CnaBoolValueToIndicatorBrushConverter();
                BindingOperations.SetBinding(this.labelClose, Label.ForegroundProperty, b);
            }
        }


        /// <summary>
        /// Appends, in fixed order, Connect, CameraPower, ReservePanelActive, Parallel and
        /// ReserveIrisMbActive, then the control's own property. EnableMultiValueConverter receives
        /// the values in this order, so the order must not change. A null or empty name gives five
        /// bindings, and a negative camera number adds none.
        /// </summary>
        private void AddBindingCollection(System.Collections.ObjectModel.Collection<BindingBase> bindings, string propertyName)
        {
            if (m_cameraNo >= 0)
            {
                Binding b;

                // left
                b = new Binding("Connect");
                b.Source = m_cna.CnaValueArray[m_cameraNo];
                b.Mode = BindingMode.OneWay;
                bindings.Add(b);

                b = new Binding("CameraPower");
                b.Source = m_cna.CnaValueArray[m_cameraNo];
                b.Mode = BindingMode.OneWay;
                bindings.Add(b);

                b = new Binding("ReservePanelActive");
                b.Source = m_cna.CnaValueArray[m_cameraNo];
                b.Mode = BindingMode.OneWay;
                bindings.Add(b);

                b = new Binding("Parallel");
                b.Source = m_cna.CnaValueArray[m_cameraNo];
                b.Mode = BindingMode.OneWay;
                bindings.Add(b);


                // top
                b = new Binding("ReserveIrisMbActive");
                b.Source = m_cna.CnaValueArray[m_cameraNo];
                b.Mode = BindingMode.OneWay;
                bindings.Add(b);


                // self
                if (string.IsNullOrEmpty(propertyName) == false)
                {
                    b = new Binding(propertyName);
                    b.Source = m_cna.CnaValueArray[m_cameraNo];
                    b.Mode = BindingMode.OneWay;
                    bindings.Add(b);
                }
            }
        }


        /// <summary>
        /// Both handlers are wired, but ButtonTrigger lets only one of them send, so a press sends
        /// once.
        /// </summary>
        private void buttonAutoIris_Click(object sender, RoutedEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendAutoIris();
            }
        }

        private void buttonAutoIris_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendAutoIris();
            }
        }

        /// <summary>
        /// When AllOn is true, it sends an absolute value that is the inverse of the camera's
        /// cached AutoIrisOn. For example, a valid true sends false. When AllOn is false, it sends
        /// a relative command with false as the value.
        /// </summary>
        private void SendAutoIris()
        {
            if (m_cna.AllOn)
            {
                if (m_cameraNo >= 0)
                {
                    // An invalid cached value cannot be inverted, so nothing is sent.
                    if (m_cna.CnaValueArray[m_cameraNo].AutoIrisOn.m_valid)
                    {
                        m_cna.SendIrisAutoIrisOnCom(
                            true, CommandModifier.CM_ABS, !m_cna.CnaValueArray[m_cameraNo].AutoIrisOn.m_value, false);
                    }
                }
            }
            else
            {
                m_cna.SendIrisAutoIrisOnCom(false, CommandModifier.CM_REL, false, false);
            }

        }

        private void btnIrisMbActive_Click(object sender, RoutedEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                this.FireIrisMbActived();
            }
        }

        private void btnIrisMbActive_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                this.FireIrisMbActived();
            }
        }


        /// <summary>
        /// The relative, absolute and clear senders for iris and master black all pass AllOn as the
        /// first argument, and they differ only in the modifier and the value.
        /// </summary>
        private void Iris_ChangeRel(short value)
        {
            m_cna.SendIrisCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        private void Iris_ChangeAbs(short value)
        {
            m_cna.SendIrisCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        /// <summary>
        /// Clear commands carry 0, because CM_CLR ignores any supplied level here.
        /// </summary>
        private void Iris_Clear()
        {
            m_cna.SendIrisCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        private void MasterBlack_ChangeRel(short value)
        {
            m_cna.SendBlackMasterCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        private void MasterBlack_ChangeAbs(short value)
        {
            m_cna.SendBlackMasterCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        private void MasterBlack_Clear()
        {
            m_cna.SendBlackMasterCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }



        /// <summary>
        /// Asks for confirmation using text from application resources. Only OK sends anything.
        /// </summary>
        private void ClearPanel()
        {
            string caption = (string)Application.Current.FindResource("AllClearCaption");
            if (MessageBoxBlackWindow.Show((string)Application.Current.FindResource("AnalogClearPanelInquireMessage"),
                caption, MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {

                this.Iris_Clear();
                // Master black is cleared only if its item is enabled, which follows the enable
                // binding for the current camera.
                if (this.MasterBlack.Enable == true)
                {
                    // This blocks the UI thread for 18 ms, so the two clear commands are not sent
                    // back to back.
                    Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                    this.MasterBlack_Clear();
                }
            }
        }

    }
}
