/*
 * Shows the HDR conversion settings of one camera and turns operator edits into commands for it.
 * The owner must call Initialize first. It stores the Cnalib and the object that carries
 * MsuCameraNo, disables every item, and binds the panel's own MsuCameraNo dependency property to
 * that object. A camera change arrives in OnCameraNoChanged, waits for a short DispatcherTimer,
 * and ends in SetCameraNo, which removes the old bindings and binds each text, enable state and
 * button style to CnaValueArray[cameraNo]. Value edits, clears and button presses call Send…Com
 * methods on the shared Cnalib with its AllOn flag, and every handler reads m_cameraNo as the
 * current camera.
 */
using Microsoft.Win32;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.MsuConverter;
using Telririx.Common.MsuResources;
using Telririx.Controls.MsuAnalogItem;
using Telririx.Msupc1;
using Telririx.CommonControls;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;

namespace Telririx.Controls.MsuHDRConversionPanel
{
    public partial class MsuHDRConversionPanelControl : UserControl, ICommandPanel
    {
        /// <summary>
        /// Sends the commands and holds the per-camera value objects. It stays null until
        /// Initialize runs, so every handler and SetCameraNo assume Initialize has been called.
        /// </summary>
        private Cnalib m_cna = null;
        /// <summary>
        /// Holds the MsuCameraNo property that drives the panel. It is only used as a binding
        /// source, so it is never cast and its type stays object.
        /// </summary>
        private object m_msu = null;
        /// <summary>
        /// The camera currently shown. -1, which is also the dependency property default, means no
        /// camera. Every path that indexes CnaValueArray checks for a negative number first. A
        /// non-negative number is assumed to be a valid index into CnaValueArray, because no upper
        /// bound is checked anywhere.
        /// </summary>
        private int m_cameraNo = -1;
        /// <summary>
        /// Moves the work of SetCameraNo out of the property-changed callback. It is created in
        /// Initialize, so OnCameraNoChanged only works after Initialize.
        /// </summary>
        private DispatcherTimer m_cameraChangeTimer;

        /// <summary>
        /// InitializeComponent creates the items named in this class, such as Point, Saturation and
        /// the buttons. Initialize needs them before it can disable them.
        /// </summary>
        public MsuHDRConversionPanelControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must run once before the panel is used. The timer is created before the binding is set
        /// because SetBinding can raise OnCameraNoChanged at once, and that callback starts the
        /// timer. In the reverse order the first callback would find a null timer.
        /// </summary>
        public void Initialize(Cnalib cna, object msu)
        {
            m_cna = cna;
            m_msu = msu;

            // カメラ番号変更用のタイマー
            m_cameraChangeTimer = new DispatcherTimer();
            // The tick handler is attached here once, so calling Initialize again would attach it
            // a second time, and SetCameraNo would then run twice per change.
            m_cameraChangeTimer.Tick += new EventHandler(CameraChangeTimer_Tick);
            // The tick fires about 10 ms after Start. The camera number reaches the tick through
            // Tag, not through a field.
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            // バインド設定変更
            Binding binding = new Binding("MsuCameraNo");
            // OneWay because the panel only reads the camera number and never writes a selection
            // back to m_msu.
            binding.Source = m_msu;
            binding.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(this, CameraNoProperty, binding);

            // Every analog item starts disabled and stays disabled until SetCameraNo binds its
            // Enable property to a camera numbered 0 or more.
            Point.Enable = false;
            Slope.Enable = false;
            InputBlack.Enable = false;
            SDROutputBlack.Enable = false;
            HDROutputBlack.Enable = false;
            BalanceR.Enable = false;
            BalanceG.Enable = false;
            BalanceB.Enable = false;
            MasterWhiteGain.Enable = false;
            MasterBlack.Enable = false;
            HDRBlackOffset.Enable = false;
            OutputBlackOffset.Enable = false;
            Saturation.Enable = false;

            // The six toggle buttons also stay disabled until SetCameraNo binds their IsEnabled
            // properties.
            buttonHighlightCreation.IsEnabled = false;
            buttonAdjustmentMode.IsEnabled = false;
            buttonWhiteBalance.IsEnabled = false;
            buttonGain.IsEnabled = false;
            buttonAdditionalPaint.IsEnabled = false;
            buttonSaturation.IsEnabled = false;
        }

        /// <summary>
        /// Part of ICommandPanel. Returns the Cnalib given to Initialize, or null before that.
        /// </summary>
        public Cnalib GetCna()
        {
            return m_cna;
        }

        /// <summary>
        /// Fixed display name for the panel, written in code rather than read from resources.
        /// </summary>
        public string GetPanelName()
        {
            return "HDR Conversion";
        }
        
        /// <summary>
        /// Tells users of ICommandPanel that this panel is PI_HDR_CONVERSION.
        /// </summary>
        public PanelId GetPanelId()
        {
            return PanelId.PI_HDR_CONVERSION;
        }

        /// <summary>
        /// Returns the camera set by the last timer tick. It can lag the bound MsuCameraNo by one
        /// timer interval, and it is -1 until the first tick.
        /// </summary>
        public int GetCameraNo()
        {
            return m_cameraNo;
        }

        /// <summary>
        /// Registered under the name MsuCameraNo with a default of -1. Initialize binds it OneWay
        /// to the property of the same name on m_msu, and every change of value goes through
        /// OnCameraNoChanged.
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty =
            DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuHDRConversionPanelControl),
                new PropertyMetadata(-1, new PropertyChangedCallback(OnCameraNoChanged)));

        /// <summary>
        /// Runs on every change of MsuCameraNo. It changes no bindings itself. It passes the new
        /// number to the timer, so the rebinding happens on a later dispatcher pass.
        /// </summary>
        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuHDRConversionPanelControl control = (MsuHDRConversionPanelControl)obj;
            // Reads the property's current value instead of args.NewValue. Inside this callback
            // both hold the same number.
            int no = (int)obj.GetValue(CameraNoProperty);

            // Tag is overwritten on every change, so the tick applies whichever number Tag holds
            // when it fires. For example, changes to 2 and then 5 before the tick lead to
            // SetCameraNo(5) only.
            control.m_cameraChangeTimer.Tag = no;
            control.m_cameraChangeTimer.Start();
        }

        /// <summary>
        /// Fires once for each scheduled change. It stops the timer first so the tick does not
        /// repeat every 10 ms, then applies the number left in Tag.
        /// </summary>
        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            DispatcherTimer timer = sender as DispatcherTimer;

            timer.Stop();

            // Tag always holds an int here. OnCameraNoChanged is the only place that sets it, and
            // it sets Tag before it starts the timer.
            int no = (int)timer.Tag;

            SetCameraNo(no);
        }

        /// <summary>
        /// Rebinds the whole panel to one camera in two steps. First it removes every binding made
        /// for the previous camera. Then, only when the number is 0 or more, it binds each item to
        /// CnaValueArray[cameraNo]. For a negative number the panel is left with no bindings.
        /// </summary>
        private void SetCameraNo(int cameraNo)
        {
            // Stored before the rebinding because AddBindingCollection reads the field m_cameraNo,
            // not this parameter.
            m_cameraNo = cameraNo;

            // Each analog item has two bound targets: the Text of its inner TextBoxControl holds
            // the value, and its own Enable property holds availability. Each target is cleared
            // only if it is bound now, which makes the first call after Initialize pass through
            // without errors.
            if (BindingOperations.IsDataBound(Point.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(Point.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(Point, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(Point, MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(Slope.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(Slope.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(Slope, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(Slope, MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(InputBlack.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(InputBlack.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(InputBlack, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(InputBlack, MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(SDROutputBlack.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(SDROutputBlack.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(SDROutputBlack, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(SDROutputBlack, MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(HDROutputBlack.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(HDROutputBlack.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(HDROutputBlack, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(HDROutputBlack, MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(BalanceR.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(BalanceR.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(BalanceR, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(BalanceR, MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(BalanceG.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(BalanceG.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(BalanceG, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(BalanceG, MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(BalanceB.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(BalanceB.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(BalanceB, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(BalanceB, MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(MasterWhiteGain.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(MasterWhiteGain.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(MasterWhiteGain, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(MasterWhiteGain, MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(MasterBlack.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(MasterBlack.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(MasterBlack, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(MasterBlack, MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(HDRBlackOffset.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(HDRBlackOffset.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(HDRBlackOffset, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(HDRBlackOffset, MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(OutputBlackOffset.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(OutputBlackOffset.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(OutputBlackOffset, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(OutputBlackOffset, MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(Saturation.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(Saturation.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(Saturation, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(Saturation, MsuAnalogItemControl.EnableProperty);
            }
            // On the toggle buttons the bound targets are Style, which shows the on/off state, and
            // IsEnabled.
            if (BindingOperations.IsDataBound(buttonHighlightCreation, StyleProperty))
            {
                BindingOperations.ClearBinding(buttonHighlightCreation, StyleProperty);
            }
            if (BindingOperations.IsDataBound(buttonHighlightCreation, IsEnabledProperty))
            {
                BindingOperations.ClearBinding(buttonHighlightCreation, IsEnabledProperty);
            }
            if (BindingOperations.IsDataBound(buttonAdjustmentMode, StyleProperty))
            {
                BindingOperations.ClearBinding(buttonAdjustmentMode, StyleProperty);
            }
            if (BindingOperations.IsDataBound(buttonAdjustmentMode, IsEnabledProperty))
            {
                BindingOperations.ClearBinding(buttonAdjustmentMode, IsEnabledProperty);
            }
            if (BindingOperations.IsDataBound(buttonWhiteBalance, StyleProperty))
            {
                BindingOperations.ClearBinding(buttonWhiteBalance, StyleProperty);
            }
            if (BindingOperations.IsDataBound(buttonWhiteBalance, IsEnabledProperty))
            {
                BindingOperations.ClearBinding(buttonWhiteBalance, IsEnabledProperty);
            }
            if (BindingOperations.IsDataBound(buttonGain, StyleProperty))
            {
                BindingOperations.ClearBinding(buttonGain, StyleProperty);
            }
            if (BindingOperations.IsDataBound(buttonGain, IsEnabledProperty))
            {
                BindingOperations.ClearBinding(buttonGain, IsEnabledProperty);
            }
            if (BindingOperations.IsDataBound(buttonAdditionalPaint, StyleProperty))
            {
                BindingOperations.ClearBinding(buttonAdditionalPaint, StyleProperty);
            }
            if (BindingOperations.IsDataBound(buttonAdditionalPaint, IsEnabledProperty))
            {
                BindingOperations.ClearBinding(buttonAdditionalPaint, IsEnabledProperty);
            }
            if (BindingOperations.IsDataBound(Saturation, StyleProperty))
            {
                BindingOperations.ClearBinding(Saturation, StyleProperty);
            }
            if (BindingOperations.IsDataBound(Saturation, IsEnabledProperty))
            {
                BindingOperations.ClearBinding(Saturation, IsEnabledProperty);
            }

            // Every source below is the same per-camera object, picked once by index. After a
            // camera change this whole block must run again, which SetCameraNo does.
            if (this.m_cameraNo >= 0)
            {
                // The value bindings are OneWay, so an edit never writes back through the binding.
                // Edits go out as commands from the handlers further down, and the new value comes
                // back through the camera object.
                Binding binding1 = new Binding("HighlightCreationPoint");
                binding1.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                binding1.Mode = BindingMode.OneWay;
                // Each value uses the converter that matches how it is shown. Point has its own
                // converter. Slope and white R, G and B share the normal one. Input, SDR output,
                // HDR output and master black share the master-black one. Gain and the two offsets
                // have their own.
                binding1.Converter = new ShortToHighlightCreationPointPaintDataConverter();
                BindingOperations.SetBinding(Point.TextBoxControl, TextBox.TextProperty, binding1);

                // Enable is built from five shared camera-state values plus the item's own value.
                // AddBindingCollection collects them and EnableMultiValueConverter combines them
                // into one result.
                MultiBinding multiBinding1 = new MultiBinding();
                Collection<BindingBase> bindingCollection1 = multiBinding1.Bindings;
                AddBindingCollection(bindingCollection1, "HighlightCreationPoint");
                multiBinding1.Converter = new EnableMultiValueConverter(); ;
                multiBinding1.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(Point, MsuAnalogItemControl.EnableProperty, multiBinding1);

                // Slope is shown with the normal converter, the same one used for the white
                // balance values.
                Binding binding2 = new Binding("HighlightCreationSlope");
                binding2.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                binding2.Mode = BindingMode.OneWay;
                binding2.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(Slope.TextBoxControl, TextBox.TextProperty, binding2);

                MultiBinding multiBinding2 = new MultiBinding();
                Collection<BindingBase> bindingCollection2 = multiBinding2.Bindings;
                AddBindingCollection(bindingCollection2, "HighlightCreationSlope");
                multiBinding2.Converter = new EnableMultiValueConverter(); ;
                multiBinding2.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(Slope, MsuAnalogItemControl.EnableProperty, multiBinding2);

                // All three black-level items use the master-black converter, the same one used
                // for MasterBlack below.
                Binding binding3 = new Binding("InputBlackLevel");
                binding3.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                binding3.Mode = BindingMode.OneWay;
                binding3.Converter = new ShortToMasterBlackPaintDataConverter();
                BindingOperations.SetBinding(InputBlack.TextBoxControl, TextBox.TextProperty, binding3);

                MultiBinding multiBinding3 = new MultiBinding();
                Collection<BindingBase> bindingCollection3 = multiBinding3.Bindings;
                AddBindingCollection(bindingCollection3, "InputBlackLevel");
                multiBinding3.Converter = new EnableMultiValueConverter();
                multiBinding3.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(InputBlack, MsuAnalogItemControl.EnableProperty, multiBinding3);

                Binding binding4 = new Binding("SdrOutputBlackLevel");
                binding4.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                binding4.Mode = BindingMode.OneWay;
                binding4.Converter = new ShortToMasterBlackPaintDataConverter();
                BindingOperations.SetBinding(SDROutputBlack.TextBoxControl, TextBox.TextProperty, binding4);

                MultiBinding multiBinding4 = new MultiBinding();
                Collection<BindingBase> bindingCollection4 = multiBinding4.Bindings;
                AddBindingCollection(bindingCollection4, "SdrOutputBlackLevel");
                multiBinding4.Converter = new EnableMultiValueConverter();
                multiBinding4.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(SDROutputBlack, MsuAnalogItemControl.EnableProperty, multiBinding4);

                Binding binding5 = new Binding("HdrOutputBlackLevel");
                binding5.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                binding5.Mode = BindingMode.OneWay;
                binding5.Converter = new ShortToMasterBlackPaintDataConverter();
                BindingOperations.SetBinding(HDROutputBlack.TextBoxControl, TextBox.TextProperty, binding5);

                MultiBinding multiBinding5 = new MultiBinding();
                Collection<BindingBase> bindingCollection5 = multiBinding5.Bindings;
                AddBindingCollection(bindingCollection5, "HdrOutputBlackLevel");
                multiBinding5.Converter = new EnableMultiValueConverter();
                multiBinding5.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(HDROutputBlack, MsuAnalogItemControl.EnableProperty, multiBinding5);

                // White R, G and B are bound to WhiteR, WhiteG and WhiteB, and are edited through
                // the SendWhite…Com methods.
                Binding binding6 = new Binding("WhiteR");
                binding6.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                binding6.Mode = BindingMode.OneWay;
                binding6.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(BalanceR.TextBoxControl, TextBox.TextProperty, binding6);

                MultiBinding multiBinding6 = new MultiBinding();
                Collection<BindingBase> bindingCollection6 = multiBinding6.Bindings;
                AddBindingCollection(bindingCollection6, "WhiteR");
                multiBinding6.Converter = new EnableMultiValueConverter();
                multiBinding6.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(BalanceR, MsuAnalogItemControl.EnableProperty, multiBinding6);

                Binding binding7 = new Binding("WhiteG");
                binding7.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                binding7.Mode = BindingMode.OneWay;
                binding7.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(BalanceG.TextBoxControl, TextBox.TextProperty, binding7);

                MultiBinding multiBinding7 = new MultiBinding();
                Collection<BindingBase> bindingCollection7 = multiBinding7.Bindings;
                AddBindingCollection(bindingCollection7, "WhiteG");
                multiBinding7.Converter = new EnableMultiValueConverter();
                multiBinding7.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(BalanceG, MsuAnalogItemControl.EnableProperty, multiBinding7);

                Binding binding8 = new Binding("WhiteB");
                binding8.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                binding8.Mode = BindingMode.OneWay;
                binding8.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(BalanceB.TextBoxControl, TextBox.TextProperty, binding8);

                MultiBinding multiBinding8 = new MultiBinding();
                Collection<BindingBase> bindingCollection8 = multiBinding8.Bindings;
                AddBindingCollection(bindingCollection8, "WhiteB");
                multiBinding8.Converter = new EnableMultiValueConverter();
                multiBinding8.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(BalanceB, MsuAnalogItemControl.EnableProperty, multiBinding8);

                // The MasterWhiteGain item shows the GainMasterDb property, and its edits go out
                // through SendGainMasterDbCom.
                Binding binding9 = new Binding("GainMasterDb");
                binding9.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                binding9.Mode = BindingMode.OneWay;
                binding9.Converter = new ShortToMasterWhiteGainPaintDataConverter();
                BindingOperations.SetBinding(MasterWhiteGain.TextBoxControl, TextBox.TextProperty, binding9);

                MultiBinding multiBinding9 = new MultiBinding();
                Collection<BindingBase> bindingCollection9 = multiBinding9.Bindings;
                AddBindingCollection(bindingCollection9, "GainMasterDb");
                multiBinding9.Converter = new EnableMultiValueConverter();
                multiBinding9.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(MasterWhiteGain, MsuAnalogItemControl.EnableProperty, multiBinding9);

                Binding binding10 = new Binding("BlackMaster");
                binding10.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                binding10.Mode = BindingMode.OneWay;
                binding10.Converter = new ShortToMasterBlackPaintDataConverter();
                BindingOperations.SetBinding(MasterBlack.TextBoxControl, TextBox.TextProperty, binding10);

                MultiBinding multiBinding10 = new MultiBinding();
                Collection<BindingBase> bindingCollection10 = multiBinding10.Bindings;
                AddBindingCollection(bindingCollection10, "BlackMaster");
                multiBinding10.Converter = new EnableMultiValueConverter();
                multiBinding10.Mode = BindingMode.OneWay;
                // Only master black passes a ConverterParameter, the byte 24, to
                // EnableMultiValueConverter. All other enable bindings pass none.
                multiBinding10.ConverterParameter = (byte)24;
                BindingOperations.SetBinding(MasterBlack, MsuAnalogItemControl.EnableProperty, multiBinding10);

                // The two offsets share ShortToBlackOffsetPaintDataConverter for display.
                Binding binding11 = new Binding("HdrBlackOffset");
                binding11.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                binding11.Mode = BindingMode.OneWay;
                binding11.Converter = new ShortToBlackOffsetPaintDataConverter();
                BindingOperations.SetBinding(HDRBlackOffset.TextBoxControl, TextBox.TextProperty, binding11);

                MultiBinding multiBinding11 = new MultiBinding();
                Collection<BindingBase> bindingCollection11 = multiBinding11.Bindings;
                AddBindingCollection(bindingCollection11, "HdrBlackOffset");
                multiBinding11.Converter = new EnableMultiValueConverter();
                multiBinding11.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(HDRBlackOffset, MsuAnalogItemControl.EnableProperty, multiBinding11);

                Binding binding12 = new Binding("OutputBlackOffset");
                binding12.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                binding12.Mode = BindingMode.OneWay;
                binding12.Converter = new ShortToBlackOffsetPaintDataConverter();
                BindingOperations.SetBinding(OutputBlackOffset.TextBoxControl, TextBox.TextProperty, binding12);

                MultiBinding multiBinding12 = new MultiBinding();
                Collection<BindingBase> bindingCollection12 = multiBinding12.Bindings;
                AddBindingCollection(bindingCollection12, "OutputBlackOffset");
                multiBinding12.Converter = new EnableMultiValueConverter();
                multiBinding12.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(OutputBlackOffset, MsuAnalogItemControl.EnableProperty, multiBinding12);

                // The saturation text is not a single value. It combines Connect, CameraPower,
                // ChuSaturationEnable and both the CCU and CHU saturation values, so the converter
                // can pick the value that applies.
                MultiBinding multiBinding13 = new MultiBinding();
                Collection<BindingBase> bindingCollection13 = multiBinding13.Bindings;
                Binding binding131 = new Binding("Connect");
                binding131.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                binding131.Mode = BindingMode.OneWay;
                bindingCollection13.Add(binding131);
                Binding binding132 = new Binding("CameraPower");
                binding132.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                binding132.Mode = BindingMode.OneWay;
                bindingCollection13.Add(binding132);
                // The same power and ChuSaturationEnable inputs also decide, in the handlers
                // below, whether commands go to CHU or CCU.
                Binding binding133 = new Binding("ChuSaturationEnable");
                binding133.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                binding133.Mode = BindingMode.OneWay;
                bindingCollection13.Add(binding133);
                Binding binding134 = new Binding("SaturationCcuSat");
                binding134.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                binding134.Mode = BindingMode.OneWay;
                bindingCollection13.Add(binding134);
                Binding binding135 = new Binding("SaturationChuSat");
                binding135.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                binding135.Mode = BindingMode.OneWay;
                bindingCollection13.Add(binding135);
                multiBinding13.Converter = new SaturationNormalPaintDataMultiConverter(); ;
                multiBinding13.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(Saturation.TextBoxControl, TextBox.TextProperty, multiBinding13);

                // Saturation enable uses its own seven-value list instead of AddBindingCollection.
                // That list leaves out ReserveIrisMbActive and takes both saturation values in
                // place of a single one.
                MultiBinding multiBinding14 = new MultiBinding();
                Collection<BindingBase> bindingCollection14 = multiBinding14.Bindings;
                Binding binding141 = new Binding("Connect");
                binding141.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                binding141.Mode = BindingMode.OneWay;
                bindingCollection14.Add(binding141);
                Binding binding142 = new Binding("CameraPower");
                binding142.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                binding142.Mode = BindingMode.OneWay;
                bindingCollection14.Add(binding142);
                // ReservePanelActive and Parallel sit in the same positions here as in
                // AddBindingCollection, but the values after them differ.
                Binding binding143 = new Binding("ReservePanelActive");
                binding143.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                binding143.Mode = BindingMode.OneWay;
                bindingCollection14.Add(binding143);
                Binding binding144 = new Binding("Parallel");
                binding144.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                binding144.Mode = BindingMode.OneWay;
                bindingCollection14.Add(binding144);
                Binding binding145 = new Binding("ChuSaturationEnable");
                binding145.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                binding145.Mode = BindingMode.OneWay;
                bindingCollection14.Add(binding145);
                Binding binding146 = new Binding("SaturationCcuSat");
                binding146.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                binding146.Mode = BindingMode.OneWay;
                bindingCollection14.Add(binding146);
                Binding binding147 = new Binding("SaturationChuSat");
                binding147.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                binding147.Mode = BindingMode.OneWay;
                bindingCollection14.Add(binding147);
                multiBinding14.Converter = new SaturationEnableMultiValueConverter(); ;
                multiBinding14.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(Saturation, MsuAnalogItemControl.EnableProperty, multiBinding14);

                // Each button's style follows its on/off value through the blue button style
                // converter. Its enable uses the same shared list as the analog items.
                Binding binding15 = new Binding("HighlightCreationOn");
                binding15.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                binding15.Mode = BindingMode.OneWay;
                // The same style converter is used for every button except saturation, which uses
                // a multi-converter.
                binding15.Converter = new CnaBoolValueToBlueCustomButtonStyleConverter(); ;
                BindingOperations.SetBinding(buttonHighlightCreation, StyleProperty, binding15);

                MultiBinding multiBinding15 = new MultiBinding();
                Collection<BindingBase> bindingCollection15 = multiBinding15.Bindings;
                AddBindingCollection(bindingCollection15, "HighlightCreationOn");
                multiBinding15.Converter = new EnableMultiValueConverter();
                multiBinding15.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(buttonHighlightCreation, IsEnabledProperty, multiBinding15);

                Binding binding16 = new Binding("InputLevelAdjustmentOn");
                binding16.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                binding16.Mode = BindingMode.OneWay;
                binding16.Converter = new CnaBoolValueToBlueCustomButtonStyleConverter(); ;
                BindingOperations.SetBinding(this.buttonAdjustmentMode, StyleProperty, binding16);

                MultiBinding multiBinding16 = new MultiBinding();
                Collection<BindingBase> bindingCollection16 = multiBinding16.Bindings;
                AddBindingCollection(bindingCollection16, "InputLevelAdjustmentOn");
                multiBinding16.Converter = new EnableMultiValueConverter();
                multiBinding16.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.buttonAdjustmentMode, IsEnabledProperty, multiBinding16);

                // The two Off flags, white balance and master white gain, are the only style
                // bindings that set a ConverterParameter, and it is false.
                Binding binding17 = new Binding("WhiteBalanceOff");
                binding17.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                binding17.Mode = BindingMode.OneWay;
                binding17.Converter = new CnaBoolValueToBlueCustomButtonStyleConverter();
                binding17.ConverterParameter = false;
                BindingOperations.SetBinding(this.buttonWhiteBalance, StyleProperty, binding17);

                MultiBinding multiBinding17 = new MultiBinding();
                Collection<BindingBase> bindingCollection17 = multiBinding17.Bindings;
                AddBindingCollection(bindingCollection17, "WhiteBalanceOff");
                multiBinding17.Converter = new EnableMultiValueConverter();
                multiBinding17.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.buttonWhiteBalance, IsEnabledProperty, multiBinding17);

                Binding binding18 = new Binding("MasterWhiteGainOff");
                binding18.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                binding18.Mode = BindingMode.OneWay;
                binding18.Converter = new CnaBoolValueToBlueCustomButtonStyleConverter();
                binding18.ConverterParameter = false;
                BindingOperations.SetBinding(this.buttonGain, StyleProperty, binding18);

                MultiBinding multiBinding18 = new MultiBinding();
                Collection<BindingBase> bindingCollection18 = multiBinding18.Bindings;
                AddBindingCollection(bindingCollection18, "MasterWhiteGainOff");
                multiBinding18.Converter = new EnableMultiValueConverter();
                multiBinding18.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.buttonGain, IsEnabledProperty, multiBinding18);

                Binding binding19 = new Binding("AdditionalPaintOn");
                binding19.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                binding19.Mode = BindingMode.OneWay;
                binding19.Converter = new CnaBoolValueToBlueCustomButtonStyleConverter();
                BindingOperations.SetBinding(this.buttonAdditionalPaint, StyleProperty, binding19);

                MultiBinding multiBinding19 = new MultiBinding();
                Collection<BindingBase> bindingCollection19 = multiBinding19.Bindings;
                AddBindingCollection(bindingCollection19, "AdditionalPaintOn");
                multiBinding19.Converter = new EnableMultiValueConverter();
                multiBinding19.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.buttonAdditionalPaint, IsEnabledProperty, multiBinding19);

                // The saturation button style takes the CCU and CHU on flags instead of the
                // saturation values, together with Connect, CameraPower and ChuSaturationEnable.
                MultiBinding multiBinding20 = new MultiBinding();
                Collection<BindingBase> bindingCollection20 = multiBinding20.Bindings;
                Binding binding201 = new Binding("Connect");
                binding201.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                binding201.Mode = BindingMode.OneWay;
                bindingCollection20.Add(binding201);
                Binding binding202 = new Binding("CameraPower");
                binding202.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                binding202.Mode = BindingMode.OneWay;
                bindingCollection20.Add(binding202);
                Binding binding203 = new Binding("ChuSaturationEnable");
                binding203.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                binding203.Mode = BindingMode.OneWay;
                bindingCollection20.Add(binding203);
                Binding binding204 = new Binding("SaturationCcuSatOn");
                binding204.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                binding204.Mode = BindingMode.OneWay;
                bindingCollection20.Add(binding204);
                Binding binding205 = new Binding("SaturationChuSatOn");
                binding205.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                binding205.Mode = BindingMode.OneWay;
                bindingCollection20.Add(binding205);
                multiBinding20.Converter = new SaturationOnToCustomButtonStyleMultiConverter(); ;
                multiBinding20.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(buttonSaturation, StyleProperty, multiBinding20);

                // Saturation button enable has the same seven-value shape as the saturation item's
                // enable, with the on flags in place of the values.
                MultiBinding multiBinding21 = new MultiBinding();
                Collection<BindingBase> bindingCollection21 = multiBinding21.Bindings;
                Binding binding211 = new Binding("Connect");
                binding211.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                binding211.Mode = BindingMode.OneWay;
                bindingCollection21.Add(binding211);
                Binding binding212 = new Binding("CameraPower");
                binding212.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                binding212.Mode = BindingMode.OneWay;
                bindingCollection21.Add(binding212);
                Binding binding213 = new Binding("ReservePanelActive");
                binding213.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                binding213.Mode = BindingMode.OneWay;
                bindingCollection21.Add(binding213);
                Binding binding214 = new Binding("Parallel");
                binding214.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                binding214.Mode = BindingMode.OneWay;
                bindingCollection21.Add(binding214);
                Binding binding215 = new Binding("ChuSaturationEnable");
                binding215.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                binding215.Mode = BindingMode.OneWay;
                bindingCollection21.Add(binding215);
                Binding binding216 = new Binding("SaturationCcuSatOn");
                binding216.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                binding216.Mode = BindingMode.OneWay;
                bindingCollection21.Add(binding216);
                Binding binding217 = new Binding("SaturationChuSatOn");
                binding217.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                binding217.Mode = BindingMode.OneWay;
                bindingCollection21.Add(binding217);
                multiBinding21.Converter = new SaturationEnableMultiValueConverter(); ;
                multiBinding21.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(buttonSaturation, IsEnabledProperty, multiBinding21);
            }
        }

        /// <summary>
        /// Adds the standard enable inputs to a MultiBinding's list. A multi-value converter
        /// receives the values in list order: Connect, CameraPower, ReservePanelActive, Parallel,
        /// ReserveIrisMbActive and then the item's own property. Changing this order changes the
        /// index of each value.
        /// </summary>
        private void AddBindingCollection(Collection<BindingBase> bindings, string propertyName)
        {
            // With no camera selected nothing is added and the list stays empty. SetCameraNo only
            // calls this when a camera is selected.
            if (m_cameraNo >= 0)
            {
                Binding binding1 = new Binding("Connect");
                binding1.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                binding1.Mode = BindingMode.OneWay;
                bindings.Add(binding1);
                Binding binding2 = new Binding("CameraPower");
                binding2.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                binding2.Mode = BindingMode.OneWay;
                bindings.Add(binding2);
                Binding binding3 = new Binding("ReservePanelActive");
                binding3.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                binding3.Mode = BindingMode.OneWay;
                bindings.Add(binding3);
                Binding binding4 = new Binding("Parallel");
                binding4.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                binding4.Mode = BindingMode.OneWay;
                bindings.Add(binding4);
                Binding binding5 = new Binding("ReserveIrisMbActive");
                binding5.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                binding5.Mode = BindingMode.OneWay;
                bindings.Add(binding5);
                // A null or empty name adds only the five shared values. Every caller here passes
                // a name, so each list ends with six entries.
                if (!string.IsNullOrEmpty(propertyName))
                {
                    Binding binding6 = new Binding(propertyName);
                    binding6.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                    binding6.Mode = BindingMode.OneWay;
                    bindings.Add(binding6);
                }
            }
        }

        #region パネルイベント処理

        /// <summary>
        /// A relative step sends MODIFIER_ADD with the signed amount. Every analog sender passes
        /// m_cna.AllOn as its first argument and leaves the choice of target to Cnalib. None of
        /// them checks m_cameraNo.
        /// </summary>
        private void Point_ChangeRel(short value)
        {
            m_cna.SendHighlightCreationPointCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        /// <summary>
        /// An absolute edit sends MODIFIER_SET with the value as given.
        /// </summary>
        private void Point_ChangeAbs(short value)
        {
            m_cna.SendHighlightCreationPointCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        /// <summary>
        /// A reset sends MODIFIER_RESET with 0 as the value. The items below all follow this same
        /// add, set and reset pattern.
        /// </summary>
        private void Point_Clear()
        {
            m_cna.SendHighlightCreationPointCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        /// <summary>
        /// Slope uses the same three modifiers with its own command.
        /// </summary>
        private void Slope_ChangeRel(short value)
        {
            m_cna.SendHighlightCreationSlopeCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        private void Slope_ChangeAbs(short value)
        {
            m_cna.SendHighlightCreationSlopeCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }
         
        private void Slope_Clear()
        {
            m_cna.SendHighlightCreationSlopeCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        /// <summary>
        /// Input black, SDR output black and HDR output black each have their own command, but they
        /// follow the same pattern.
        /// </summary>
        private void InputBlack_ChangeRel(short value)
        {
            m_cna.SendInputBlackLevelCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        private void InputBlack_ChangeAbs(short value)
        {
            m_cna.SendInputBlackLevelCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        private void InputBlack_Clear()
        {
            m_cna.SendInputBlackLevelCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        private void SDROutputBlack_ChangeRel(short value)
        {
            m_cna.SendSdrOutputBlackLevelCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        private void SDROutputBlack_ChangeAbs(short value)
        {
            m_cna.SendSdrOutputBlackLevelCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        private void SDROutputBlack_Clear()
        {
            m_cna.SendSdrOutputBlackLevelCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        private void HDROutputBlack_ChangeRel(short value)
        {
            m_cna.SendHdrOutputBlackLevelCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        private void HDROutputBlack_ChangeAbs(short value)
        {
            m_cna.SendHdrOutputBlackLevelCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        private void HDROutputBlack_Clear()
        {
            m_cna.SendHdrOutputBlackLevelCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        /// <summary>
        /// The white balance items map R, G and B to SendWhiteRCom, SendWhiteGCom and
        /// SendWhiteBCom.
        /// </summary>
        private void BalanceR_ChangeRel(short value)
        {
            m_cna.SendWhiteRCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        private void BalanceR_ChangeAbs(short value)
        {
            m_cna.SendWhiteRCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        private void BalanceR_Clear()
        {
            m_cna.SendWhiteRCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        private void BalanceG_ChangeRel(short value)
        {
            m_cna.SendWhiteGCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        private void BalanceG_ChangeAbs(short value)
        {
            m_cna.SendWhiteGCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        private void BalanceG_Clear()
        {
            m_cna.SendWhiteGCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        private void BalanceB_ChangeRel(short value)
        {
            m_cna.SendWhiteBCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        private void BalanceB_ChangeAbs(short value)
        {
            m_cna.SendWhiteBCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        private void BalanceB_Clear()
        {
            m_cna.SendWhiteBCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        /// <summary>
        /// The gain item sends SendGainMasterDbCom, which matches the GainMasterDb property it
        /// shows.
        /// </summary>
        private void MasterWhiteGain_ChangeRel(short value)
        {
            m_cna.SendGainMasterDbCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        private void MasterWhiteGain_ChangeAbs(short value)
        {
            m_cna.SendGainMasterDbCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        private void MasterWhiteGain_Clear()
        {
            m_cna.SendGainMasterDbCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        /// <summary>
        /// Master black sends SendBlackMasterCom, which matches the BlackMaster property.
        /// </summary>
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
        /// The two offset items send SendHdrBlackOffsetCom and SendOutputBlackOffsetCom.
        /// </summary>
        private void HDRBlackOffset_ChangeRel(short value)
        {
            m_cna.SendHdrBlackOffsetCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        private void HDRBlackOffset_ChangeAbs(short value)
        {
            m_cna.SendHdrBlackOffsetCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        private void HDRBlackOffset_Clear()
        {
            m_cna.SendHdrBlackOffsetCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        private void OutputBlackOffset_ChangeRel(short value)
        {
            m_cna.SendOutputBlackOffsetCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        private void OutputBlackOffset_ChangeAbs(short value)
        {
            m_cna.SendOutputBlackOffsetCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        private void OutputBlackOffset_Clear()
        {
            m_cna.SendOutputBlackOffsetCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        /// <summary>
        /// Unlike the other items, saturation goes to one of two commands. Nothing is sent when no
        /// camera is selected or the camera is not connected.
        /// </summary>
        private void Saturation_ChangeRel(short value)
        {
            if (m_cameraNo < 0 || !m_cna.CnaValueArray[m_cameraNo].Connect)
                return;

            // CHU is chosen only when CameraPower is valid and ON and ChuSaturationEnable is
            // valid and true. For example, power ON with the flag true sends to CHU, while power
            // OFF or an unknown power state sends to CCU.
            if (m_cna.CnaValueArray[m_cameraNo].CameraPower.m_valid &&
                m_cna.CnaValueArray[m_cameraNo].CameraPower.m_value == CameraPowerStatus.CAMPW_ON &&
                m_cna.CnaValueArray[m_cameraNo].ChuSaturationEnable.m_valid &&
                m_cna.CnaValueArray[m_cameraNo].ChuSaturationEnable.m_value)
            {
                m_cna.SendChuSaturationCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
            }
            else
            {
                m_cna.SendCcuSaturationCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
            }
        }

        /// <summary>
        /// Takes typed text instead of a short and reports whether the text was accepted. It
        /// returns false when no camera is selected or the converter rejects the text. It returns
        /// true for accepted text even when the camera is not connected and nothing is sent.
        /// </summary>
        private bool Saturation_ChangeVal(string value)
        {
            if(m_cameraNo < 0)
            {
                return false;
            }

            // The text is parsed with ShortToNormalPaintDataConverter.ConvertBack, which returns a
            // CnaShortValue whose m_valid says whether the text parsed.
            ShortToNormalPaintDataConverter converter = new ShortToNormalPaintDataConverter();
            CnaShortValue data = (CnaShortValue)converter.ConvertBack(value, null, null, null);

            if (data.m_valid)
            {
               if (m_cna.CnaValueArray[m_cameraNo].Connect)
               {
                   // Uses the same CHU or CCU test as Saturation_ChangeRel, evaluated at the
                   // moment of sending.
                   if (m_cna.CnaValueArray[m_cameraNo].CameraPower.m_valid &&
                        m_cna.CnaValueArray[m_cameraNo].CameraPower.m_value == CameraPowerStatus.CAMPW_ON &&
                        m_cna.CnaValueArray[m_cameraNo].ChuSaturationEnable.m_valid &&
                        m_cna.CnaValueArray[m_cameraNo].ChuSaturationEnable.m_value)
                   {
                       m_cna.SendChuSaturationCom(m_cna.AllOn, CommandModifier.CM_ABS, data.m_value, null, false);
                   }
                   else
                   {
                       m_cna.SendCcuSaturationCom(m_cna.AllOn, CommandModifier.CM_ABS, data.m_value, null, false);
                   }
               }
               return true;
            }

            return false;
        }

        /// <summary>
        /// The reset takes the same CHU or CCU route as Saturation_ChangeRel, and sends nothing
        /// while no camera is selected or the camera is not connected.
        /// </summary>
        private void Saturation_Clear()
        {
            if (m_cameraNo < 0 || !m_cna.CnaValueArray[m_cameraNo].Connect)
            {
                return;
            }

            if (m_cna.CnaValueArray[m_cameraNo].CameraPower.m_valid &&
                m_cna.CnaValueArray[m_cameraNo].CameraPower.m_value == CameraPowerStatus.CAMPW_ON &&
                m_cna.CnaValueArray[m_cameraNo].ChuSaturationEnable.m_valid &&
                m_cna.CnaValueArray[m_cameraNo].ChuSaturationEnable.m_value)
            {
                m_cna.SendChuSaturationCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
            }
            else
            {
                m_cna.SendCcuSaturationCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
            }
        }

        /// <summary>
        /// Each toggle button has both a Click handler and a PreviewMouseLeftButtonDown handler.
        /// App.ButtonTrigger decides which of the two acts, so one press sends exactly once.
        /// </summary>
        private void buttonHighlightCreation_Click(object sender, RoutedEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendHighlightCreation();
            }
        }

        /// <summary>
        /// This is the press-down path, which acts only when App.ButtonTrigger is set to
        /// PreviewMouseLeftButtonDown.
        /// </summary>
        private void buttonHighlightCreation_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendHighlightCreation();
            }
        }

        /// <summary>
        /// With AllOn set, sends a MODIFIER_SET with the inverse of the cached HighlightCreationOn,
        /// so a cached true sends false. If no camera is selected or the cached value is not valid,
        /// nothing is sent.
        /// </summary>
        private void SendHighlightCreation()
        {
            if (m_cna.AllOn)
            {
                if (m_cameraNo >= 0 &&
                    m_cna.CnaValueArray[m_cameraNo].HighlightCreationOn.m_valid)
                {
                    m_cna.SendHighlightCreationOnCom(true, CommandModifier.CM_ABS, !m_cna.CnaValueArray[m_cameraNo].HighlightCreationOn.m_value, false);
                }
            }
            else
            {
                // Without AllOn, sends MODIFIER_ADD with false and does not read the cached state
                // or the camera number.
                m_cna.SendHighlightCreationOnCom(false, CommandModifier.CM_REL, false, false);
            }
        }

        private void buttonAdditionalPaint_Click(object sender, RoutedEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendAdditionalPaint();
            }
        }

        private void buttonAdditionalPaint_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendAdditionalPaint();
            }
        }

        /// <summary>
        /// Same toggle scheme for AdditionalPaintOn: with AllOn it sets the inverse of the cached
        /// value, and without AllOn it sends an ADD.
        /// </summary>
        private void SendAdditionalPaint()
        {
            if (m_cna.AllOn)
            {
                if (m_cameraNo >= 0 &&
                    m_cna.CnaValueArray[m_cameraNo].AdditionalPaintOn.m_valid)
                {
                    m_cna.SendAdditionalPaintOnCom(true, CommandModifier.CM_ABS, !m_cna.CnaValueArray[m_cameraNo].AdditionalPaintOn.m_value, false);
                }
            }
            else
            {
                m_cna.SendAdditionalPaintOnCom(false, CommandModifier.CM_REL, false, false);
            }
        }

        private void buttonAdjustmentMode_Click(object sender, RoutedEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendInputLevelAdjustment();
            }
        }

        private void buttonAdjustmentMode_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendInputLevelAdjustment();
            }
        }

        /// <summary>
        /// Same toggle scheme for InputLevelAdjustmentOn, which is driven by the adjustment mode
        /// button.
        /// </summary>
        private void SendInputLevelAdjustment()
        {
            if (m_cna.AllOn)
            {
                if (m_cameraNo >= 0 &&
                    m_cna.CnaValueArray[m_cameraNo].InputLevelAdjustmentOn.m_valid)
                {
                    m_cna.SendInputLevelAdjustmentOnCom(true, CommandModifier.CM_ABS, !m_cna.CnaValueArray[m_cameraNo].InputLevelAdjustmentOn.m_value, false);
                }
            }
            else
            {
                m_cna.SendInputLevelAdjustmentOnCom(false, CommandModifier.CM_REL, false, false);
            }
        }

        private void buttonWhiteBalance_Click(object sender, RoutedEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendWhiteBalance();
            }
        }

        private void buttonWhiteBalance_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendWhiteBalance();
            }
        }

        /// <summary>
        /// Same scheme for the WhiteBalanceOff flag. The SET value is its inverse, so a cached true
        /// sends false.
        /// </summary>
        private void SendWhiteBalance()
        {
            if (m_cna.AllOn)
            {
                if (m_cameraNo >= 0 &&
                    m_cna.CnaValueArray[m_cameraNo].WhiteBalanceOff.m_valid)
                {
                    m_cna.SendWhiteBalanceOffCom(true, CommandModifier.CM_ABS, !m_cna.CnaValueArray[m_cameraNo].WhiteBalanceOff.m_value, false);
                }
            }
            else
            {
                m_cna.SendWhiteBalanceOffCom(false, CommandModifier.CM_REL, false, false);
            }
        }

        private void buttonGain_Click(object sender, RoutedEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendMasterWhiteGain();
            }
        }

        private void buttonGain_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendMasterWhiteGain();
            }
        }

        /// <summary>
        /// Same scheme for MasterWhiteGainOff, which is driven by the gain button.
        /// </summary>
        private void SendMasterWhiteGain()
        {
            if (m_cna.AllOn)
            {
                if (m_cameraNo >= 0 &&
                    m_cna.CnaValueArray[m_cameraNo].MasterWhiteGainOff.m_valid)
                {
                    m_cna.SendMasterWhiteGainOffCom(true, CommandModifier.CM_ABS, !m_cna.CnaValueArray[m_cameraNo].MasterWhiteGainOff.m_value, false);
                }
            }
            else
            {
                m_cna.SendMasterWhiteGainOffCom(false, CommandModifier.CM_REL, false, false);
            }
        }

        private void buttonSaturation_Click(object sender, RoutedEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendSaturationOn();
            }
        }

        private void buttonSaturation_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendSaturationOn();
            }
        }

        /// <summary>
        /// Saturation on/off needs a selected camera and, in both modes, a connected camera. It
        /// chooses CHU or CCU with the same power and ChuSaturationEnable test as
        /// Saturation_ChangeRel.
        /// </summary>
        private void SendSaturationOn()
        {
            if (m_cameraNo >= 0)
            {
                if (m_cna.AllOn)
                {
                    if (m_cna.CnaValueArray[m_cameraNo].Connect)
                    {
                        if (m_cna.CnaValueArray[m_cameraNo].CameraPower.m_valid &&
                            m_cna.CnaValueArray[m_cameraNo].CameraPower.m_value == CameraPowerStatus.CAMPW_ON &&
                            m_cna.CnaValueArray[m_cameraNo].ChuSaturationEnable.m_valid &&
                            m_cna.CnaValueArray[m_cameraNo].ChuSaturationEnable.m_value)
                        {
                            // With AllOn set, sends a MODIFIER_SET with the inverse of the cached
                            // on flag for the chosen unit: SaturationChuSatOn for CHU,
                            // SaturationCcuSatOn for CCU.
                            m_cna.SendChuSaturationOnCom(true, CommandModifier.CM_ABS, !m_cna.CnaValueArray[m_cameraNo].SaturationChuSatOn.m_value, false);
                        }
                        else
                        {
                            m_cna.SendCcuSaturationOnCom(true, CommandModifier.CM_ABS, !m_cna.CnaValueArray[m_cameraNo].SaturationCcuSatOn.m_value, false);
                        }
                    }
                }
                else if (m_cna.CnaValueArray[m_cameraNo].Connect)
                {
                    // Without AllOn, the same test chooses the unit and MODIFIER_ADD with false is
                    // sent to it.
                    if (m_cna.CnaValueArray[m_cameraNo].CameraPower.m_valid &&
                        m_cna.CnaValueArray[m_cameraNo].CameraPower.m_value == CameraPowerStatus.CAMPW_ON &&
                        m_cna.CnaValueArray[m_cameraNo].ChuSaturationEnable.m_valid &&
                        m_cna.CnaValueArray[m_cameraNo].ChuSaturationEnable.m_value)
                    {
                        m_cna.SendChuSaturationOnCom(false, CommandModifier.CM_REL, false, false);
                    }
                    else
                    {
                        m_cna.SendCcuSaturationOnCom(false, CommandModifier.CM_REL, false, false);
                    }
                }
            }
        }

        /// <summary>
        /// Asks for confirmation in a black-window message box, with the caption and message taken
        /// from application resources.
        /// </summary>
        private void ClearPanel()
        {
            string title = (string)Application.Current.FindResource("AllClearCaption");
            MessageBoxResult result = MessageBoxBlackWindow.Show((string)Application.Current.FindResource("AnalogClearPanelInquireMessage"),
                title, MessageBoxButton.OKCancel);
            // Only OK continues. Cancel or closing the box sends nothing.
            if (result == MessageBoxResult.OK)
            {
                // Resets nine items in a fixed order: Point, Slope, input black, SDR output black,
                // HDR output black, white R, G and B, and last master white gain.
                Point_Clear();
                // Each Sleep blocks the calling thread for 18 ms. The eight pauses between the
                // nine resets add up to 144 ms.
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                Slope_Clear();
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                InputBlack_Clear();
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                SDROutputBlack_Clear();
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                HDROutputBlack_Clear();
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                BalanceR_Clear();
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                BalanceG_Clear();
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                BalanceB_Clear();
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                MasterWhiteGain_Clear();
            }
        }
        #endregion
    }
}
