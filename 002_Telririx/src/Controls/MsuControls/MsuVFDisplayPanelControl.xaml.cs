/*
 * Shows and toggles the viewfinder-display flags of the camera the msu object names, and sends
 * changes through the Cnalib object. Initialize binds the MsuCameraNo dependency property one-way
 * to the msu object. A camera switch then reaches OnCameraNoChanged, is parked in a timer's Tag
 * and is applied on the next tick by SetCameraNo. SetCameraNo tears down every button's checkmark
 * and enabled bindings and, for a number of zero or more, rebuilds them against that camera's
 * entry in CnaValueArray. A press reaches a Send method through Click or
 * PreviewMouseLeftButtonDown, whichever App.ButtonTrigger selects. Initialize must run before any
 * camera number arrives, because the callback starts its timer.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using System.Collections.ObjectModel;

using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.MsuConverter;
using Telririx.Common.MsuResources;
using Telririx.Msupc1;

namespace Telririx.Controls.MsuControls
{
    /// <summary>
    /// Interaction logic for MsuVFDisplayPanelControl.xaml
    /// </summary>
    public partial class MsuVFDisplayPanelControl : UserControl, ICommandPanel
    {
        /// <summary>
        /// Registered under the name MsuCameraNo, which the binding made in Initialize also uses as
        /// its source path. The default of -1 matches m_cameraNo's starting value and means no
        /// camera is bound. OnCameraNoChanged runs only when the effective value actually changes,
        /// so receiving the same number again does not rebuild any bindings.
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty
            = DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuVFDisplayPanelControl), new PropertyMetadata(-1, OnCameraNoChanged));

        /// <summary>
        /// Supplies both the per-camera value objects in CnaValueArray, indexed by camera number,
        /// and every send method used below. It stays null until Initialize runs, so no binding may
        /// be built and no send made before then.
        /// </summary>
        private Cnalib m_cna;
        /// <summary>
        /// Held only as the source of the MsuCameraNo binding. Because it is typed as object, its
        /// MsuCameraNo property is found by the binding's path lookup at run time rather than
        /// checked by the compiler.
        /// </summary>
        private object m_msu;
        /// <summary>
        /// The camera number the buttons are currently bound to and that the toggle senders read.
        /// It trails the dependency property by one timer tick. A negative value means nothing is
        /// bound, and the guarded Send methods then do nothing.
        /// </summary>
        private int m_cameraNo = -1;

        /// <summary>
        /// Moves SetCameraNo out of the property-change callback; its Tag carries the camera number
        /// waiting to be applied.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer m_cameraChangeTimer;

        public MsuVFDisplayPanelControl()
        {
            // Only builds the buttons declared in XAML; nothing is bound or connected to a camera
            // until Initialize is called.
            InitializeComponent();
        }

        /// <summary>
        /// Must be called once before the panel is used. It stores the two collaborators, prepares
        /// the deferring timer, attaches the camera-number binding and disables all twenty buttons.
        /// The buttons stay disabled until a camera's enable bindings exist.
        /// </summary>
        public void Initialize(Cnalib cna, object msu)
        {
            m_cna = cna;
            m_msu = msu;

            // The timer is created before the binding below for a reason. SetBinding evaluates its
            // source at once, and if the msu object already holds a number other than -1,
            // OnCameraNoChanged fires immediately and calls Start on this timer.
            m_cameraChangeTimer = new DispatcherTimer();
            m_cameraChangeTimer.Tick += CameraChangeTimer_Tick;
            // The tick runs on the dispatcher about ten milliseconds later, after the code that
            // changed the camera number has returned, so the rebuild never runs inside that
            // change.
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            // One-way, so this panel only follows the msu object's selected camera and never
            // writes back to it. If the path cannot be resolved, the property keeps its default -1
            // and no camera gets bound.
            Binding cameraNoBinding = new Binding("MsuCameraNo");
            cameraNoBinding.Source = m_msu;
            cameraNoBinding.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(this, CameraNoProperty, cameraNoBinding);

            // These false values apply only until SetCameraNo replaces each of them with an enable
            // MultiBinding for a selected camera.
            cbExtender.IsEnabled = false;
            cbZoom.IsEnabled = false;
            rdoZoomLeft.IsEnabled = false;
            rdoZoomRight.IsEnabled = false;
            cbFocus.IsEnabled = false;
            cbND.IsEnabled = false;
            cbCC.IsEnabled = false;
            cb5600K.IsEnabled = false;
            cbIris.IsEnabled = false;
            cbWhite.IsEnabled = false;
            cbDigitalExtender.IsEnabled = false;
            cbGain.IsEnabled = false;
            cbShutter.IsEnabled = false;
            cbBattery.IsEnabled = false;
            cbReturn.IsEnabled = false;
            cbTalk.IsEnabled = false;
            cbMessage.IsEnabled = false;
            rdoMessageAll.IsEnabled = false;
            rdoMessageWarning.IsEnabled = false;
            rdoMessageAutoSetup.IsEnabled = false;
        }

        public Cnalib GetCna()
        {
            // Gives the hosting code the same Cnalib object this panel reads from and sends
            // through.
            return m_cna;
        }

        public string GetPanelName()
        {
            // Fixed display name that this panel reports through the ICommandPanel contract.
            return "VF Display";
        }

        public PanelId GetPanelId()
        {
            // Fixed identifier that the host uses to tell this panel apart from others
            // implementing ICommandPanel.
            return PanelId.PI_CONFIG_VF_SETTINGS_VF_DISPLAY;
        }

        public int GetCameraNo()
        {
            // Returns the number already applied by SetCameraNo. For up to one timer tick after a
            // switch, it can still report the previous camera.
            return m_cameraNo;
        }

        /// <summary>
        /// Runs on every change of the MsuCameraNo value, for example when another camera is
        /// selected. It does not rebind here: it stores the new number in the timer's Tag and
        /// starts the timer, leaving the rebuild to CameraChangeTimer_Tick. If a second change
        /// arrives before the tick, the Tag is overwritten and the tick applies only the latest
        /// number. This relies on Initialize having already created the timer.
        /// </summary>
        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuVFDisplayPanelControl control = (MsuVFDisplayPanelControl)obj;
            // Reads the value back from the object rather than from args; after a change both hold
            // the same new number.
            int cameraNo = (int)obj.GetValue(CameraNoProperty);
            control.m_cameraChangeTimer.Tag = cameraNo;
            control.m_cameraChangeTimer.Start();
        }

        /// <summary>
        /// Applies the camera number parked in the timer's Tag.
        /// </summary>
        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            DispatcherTimer timer = sender as DispatcherTimer;
            // Stopping first makes the timer one-shot: it fires once per change instead of
            // rebuilding every binding each ten milliseconds.
            timer.Stop();
            // Start is only ever called in OnCameraNoChanged, right after Tag is set to an int, so
            // this unboxing cast matches the stored type.
            int cameraNo = (int)timer.Tag;
            SetCameraNo(cameraNo);
        }

        /// <summary>
        /// Rebinds all twenty buttons to the given camera in two passes. The first pass clears any
        /// checkmark and enabled binding left from the previous camera, so no button keeps
        /// following an old camera object. The second pass runs only for a number of zero or more.
        /// It creates one one-way checkmark binding and one enable MultiBinding per button, all
        /// sourced from CnaValueArray at that index. With -1, only the clearing happens.
        /// </summary>
        private void SetCameraNo(int cameraNo)
        {
            // Stored before any binding is built, because AddBindingCollection reads m_cameraNo
            // rather than taking the number as a parameter.
            m_cameraNo = cameraNo;

            // Clear binding
            if (BindingOperations.IsDataBound(cbExtender, CustomButton.CheckmarkIsVisibleProperty))
            {
                // Only properties that are actually bound are cleared. The same check-then-clear
                // pair repeats below for every button, in the order the XAML declares them.
                BindingOperations.ClearBinding(cbExtender, CustomButton.CheckmarkIsVisibleProperty);
            }

            if (BindingOperations.IsDataBound(cbExtender, UIElement.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(cbExtender, UIElement.IsEnabledProperty);
            }

            if (BindingOperations.IsDataBound(cbZoom, CustomButton.CheckmarkIsVisibleProperty))
            {
                BindingOperations.ClearBinding(cbZoom, CustomButton.CheckmarkIsVisibleProperty);
            }

            if (BindingOperations.IsDataBound(cbZoom, UIElement.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(cbZoom, UIElement.IsEnabledProperty);
            }

            if (BindingOperations.IsDataBound(rdoZoomLeft, CustomButton.CheckmarkIsVisibleProperty))
            {
                BindingOperations.ClearBinding(rdoZoomLeft, CustomButton.CheckmarkIsVisibleProperty);
            }

            if (BindingOperations.IsDataBound(rdoZoomLeft, UIElement.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(rdoZoomLeft, UIElement.IsEnabledProperty);
            }

            if (BindingOperations.IsDataBound(rdoZoomRight, CustomButton.CheckmarkIsVisibleProperty))
            {
                BindingOperations.ClearBinding(rdoZoomRight, CustomButton.CheckmarkIsVisibleProperty);
            }

            if (BindingOperations.IsDataBound(rdoZoomRight, UIElement.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(rdoZoomRight, UIElement.IsEnabledProperty);
            }

            if (BindingOperations.IsDataBound(cbFocus, CustomButton.CheckmarkIsVisibleProperty))
            {
                BindingOperations.ClearBinding(cbFocus, CustomButton.CheckmarkIsVisibleProperty);
            }

            if (BindingOperations.IsDataBound(cbFocus, UIElement.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(cbFocus, UIElement.IsEnabledProperty);
            }

            if (BindingOperations.IsDataBound(cbND, CustomButton.CheckmarkIsVisibleProperty))
            {
                BindingOperations.ClearBinding(cbND, CustomButton.CheckmarkIsVisibleProperty);
            }

            if (BindingOperations.IsDataBound(cbND, UIElement.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(cbND, UIElement.IsEnabledProperty);
            }

            if (BindingOperations.IsDataBound(cbCC, CustomButton.CheckmarkIsVisibleProperty))
            {
                BindingOperations.ClearBinding(cbCC, CustomButton.CheckmarkIsVisibleProperty);
            }

            if (BindingOperations.IsDataBound(cbCC, UIElement.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(cbCC, UIElement.IsEnabledProperty);
            }

            if (BindingOperations.IsDataBound(cb5600K, CustomButton.CheckmarkIsVisibleProperty))
            {
                BindingOperations.ClearBinding(cb5600K, CustomButton.CheckmarkIsVisibleProperty);
            }

            if (BindingOperations.IsDataBound(cb5600K, UIElement.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(cb5600K, UIElement.IsEnabledProperty);
            }

            if (BindingOperations.IsDataBound(cbIris, CustomButton.CheckmarkIsVisibleProperty))
            {
                BindingOperations.ClearBinding(cbIris, CustomButton.CheckmarkIsVisibleProperty);
            }

            if (BindingOperations.IsDataBound(cbIris, UIElement.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(cbIris, UIElement.IsEnabledProperty);
            }

            if (BindingOperations.IsDataBound(cbWhite, CustomButton.CheckmarkIsVisibleProperty))
            {
                BindingOperations.ClearBinding(cbWhite, CustomButton.CheckmarkIsVisibleProperty);
            }

            if (BindingOperations.IsDataBound(cbWhite, UIElement.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(cbWhite, UIElement.IsEnabledProperty);
            }

            if (BindingOperations.IsDataBound(cbDigitalExtender, CustomButton.CheckmarkIsVisibleProperty))
            {
                BindingOperations.ClearBinding(cbDigitalExtender, CustomButton.CheckmarkIsVisibleProperty);
            }

            if (BindingOperations.IsDataBound(cbDigitalExtender, UIElement.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(cbDigitalExtender, UIElement.IsEnabledProperty);
            }

            if (BindingOperations.IsDataBound(cbGain, CustomButton.CheckmarkIsVisibleProperty))
            {
                BindingOperations.ClearBinding(cbGain, CustomButton.CheckmarkIsVisibleProperty);
            }

            if (BindingOperations.IsDataBound(cbGain, UIElement.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(cbGain, UIElement.IsEnabledProperty);
            }

            if (BindingOperations.IsDataBound(cbShutter, CustomButton.CheckmarkIsVisibleProperty))
            {
                BindingOperations.ClearBinding(cbShutter, CustomButton.CheckmarkIsVisibleProperty);
            }

            if (BindingOperations.IsDataBound(cbShutter, UIElement.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(cbShutter, UIElement.IsEnabledProperty);
            }

            if (BindingOperations.IsDataBound(cbBattery, CustomButton.CheckmarkIsVisibleProperty))
            {
                BindingOperations.ClearBinding(cbBattery, CustomButton.CheckmarkIsVisibleProperty);
            }

            if (BindingOperations.IsDataBound(cbBattery, UIElement.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(cbBattery, UIElement.IsEnabledProperty);
            }

            if (BindingOperations.IsDataBound(cbReturn, CustomButton.CheckmarkIsVisibleProperty))
            {
                BindingOperations.ClearBinding(cbReturn, CustomButton.CheckmarkIsVisibleProperty);
            }

            if (BindingOperations.IsDataBound(cbReturn, UIElement.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(cbReturn, UIElement.IsEnabledProperty);
            }

            if (BindingOperations.IsDataBound(cbTalk, CustomButton.CheckmarkIsVisibleProperty))
            {
                BindingOperations.ClearBinding(cbTalk, CustomButton.CheckmarkIsVisibleProperty);
            }

            if (BindingOperations.IsDataBound(cbTalk, UIElement.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(cbTalk, UIElement.IsEnabledProperty);
            }

            if (BindingOperations.IsDataBound(cbMessage, CustomButton.CheckmarkIsVisibleProperty))
            {
                BindingOperations.ClearBinding(cbMessage, CustomButton.CheckmarkIsVisibleProperty);
            }

            if (BindingOperations.IsDataBound(cbMessage, UIElement.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(cbMessage, UIElement.IsEnabledProperty);
            }

            // The three message-mode buttons are cleared too, because they are rebound below to
            // the same OpVfDispMessage value as cbMessage.
            if (BindingOperations.IsDataBound(rdoMessageAll, CustomButton.CheckmarkIsVisibleProperty))
            {
                BindingOperations.ClearBinding(rdoMessageAll, CustomButton.CheckmarkIsVisibleProperty);
            }

            if (BindingOperations.IsDataBound(rdoMessageAll, UIElement.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(rdoMessageAll, UIElement.IsEnabledProperty);
            }

            if (BindingOperations.IsDataBound(rdoMessageWarning, CustomButton.CheckmarkIsVisibleProperty))
            {
                BindingOperations.ClearBinding(rdoMessageWarning, CustomButton.CheckmarkIsVisibleProperty);
            }

            if (BindingOperations.IsDataBound(rdoMessageWarning, UIElement.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(rdoMessageWarning, UIElement.IsEnabledProperty);
            }

            if (BindingOperations.IsDataBound(rdoMessageAutoSetup, CustomButton.CheckmarkIsVisibleProperty))
            {
                BindingOperations.ClearBinding(rdoMessageAutoSetup, CustomButton.CheckmarkIsVisibleProperty);
            }

            if (BindingOperations.IsDataBound(rdoMessageAutoSetup, UIElement.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(rdoMessageAutoSetup, UIElement.IsEnabledProperty);
            }

            // The number is used directly as an index into CnaValueArray, so it must be within
            // that array's range; a negative number skips the whole rebuild.
            if (m_cameraNo >= 0)
            {
                // VF Extender
                Binding extenderBinding = new Binding("OpVfDispExtender");
                // Each checkmark binding reads a property of the selected camera's value object. A
                // checkmark therefore changes only when that object reports a new value, not when
                // the button is pressed.
                extenderBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                // All flag buttons pass true as the converter parameter; only the zoom Left and
                // Right pair below uses different parameters on one shared property.
                extenderBinding.ConverterParameter = true;
                extenderBinding.Mode = BindingMode.OneWay;
                extenderBinding.Converter = new CnaBoolValueToCheckmarkIsVisiblePropertyConverter();
                BindingOperations.SetBinding(cbExtender, CustomButton.CheckmarkIsVisibleProperty, extenderBinding);

                // VF Extender Enable
                MultiBinding btCollection1 = new MultiBinding();
                // The enabled state combines six inputs. AddBindingCollection adds the five
                // camera-state properties, then this button's own property, and
                // EnableMultiValueConverter receives them in that order.
                Collection<BindingBase> btBindings1 = btCollection1.Bindings;
                AddBindingCollection(btBindings1, "OpVfDispExtender");
                btCollection1.Converter = new EnableMultiValueConverter();
                btCollection1.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(cbExtender, CustomButton.IsEnabledProperty, btCollection1);

                // VF Zoom
                Binding zoomBinding = new Binding("OpVfDispZoom");
                zoomBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                zoomBinding.ConverterParameter = true;
                zoomBinding.Mode = BindingMode.OneWay;
                zoomBinding.Converter = new CnaBoolValueToCheckmarkIsVisiblePropertyConverter();
                BindingOperations.SetBinding(cbZoom, CustomButton.CheckmarkIsVisibleProperty, zoomBinding);

                // VF Zoom Enable
                MultiBinding btCollection2 = new MultiBinding();
                Collection<BindingBase> btBindings2 = btCollection2.Bindings;
                AddBindingCollection(btBindings2, "OpVfDispZoom");
                btCollection2.Converter = new EnableMultiValueConverter();
                btCollection2.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(cbZoom, CustomButton.IsEnabledProperty, btCollection2);

                // VF Zoom LR
                Binding zoomLRLeftBinding = new Binding("OpVfDispZoomDisp");
                // Left and Right both follow the single OpVfDispZoomDisp value. Left passes true,
                // the same value SendZoomLR sends when Left is pressed.
                zoomLRLeftBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                zoomLRLeftBinding.Mode = BindingMode.OneWay;
                zoomLRLeftBinding.Converter = new CnaBoolValueToCheckmarkIsVisiblePropertyConverter();
                zoomLRLeftBinding.ConverterParameter = true;
                BindingOperations.SetBinding(rdoZoomLeft, CustomButton.CheckmarkIsVisibleProperty, zoomLRLeftBinding);

                // VF Zoom LR Left Enable
                MultiBinding rdButtonLeftCollection = new MultiBinding();
                Collection<BindingBase> rdButtonLeftBindings = rdButtonLeftCollection.Bindings;
                // Both zoom-side buttons get identical enable inputs, so they are enabled or
                // disabled from the same values.
                AddBindingCollection(rdButtonLeftBindings, "OpVfDispZoomDisp");
                rdButtonLeftCollection.Converter = new EnableMultiValueConverter();
                rdButtonLeftCollection.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(rdoZoomLeft, CustomButton.IsEnabledProperty, rdButtonLeftCollection);

                Binding zoomLRRightBinding = new Binding("OpVfDispZoomDisp");
                // Right passes false, matching SendZoomLR(false); apart from its target button,
                // this binding is otherwise identical to the Left one.
                zoomLRRightBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                zoomLRRightBinding.Mode = BindingMode.OneWay;
                zoomLRRightBinding.Converter = new CnaBoolValueToCheckmarkIsVisiblePropertyConverter();
                zoomLRRightBinding.ConverterParameter = false;
                BindingOperations.SetBinding(rdoZoomRight, CustomButton.CheckmarkIsVisibleProperty, zoomLRRightBinding);

                // VF Zoom LR Right Enable
                MultiBinding rdButtonRightCollection = new MultiBinding();
                Collection<BindingBase> rdButtonRightBindings = rdButtonRightCollection.Bindings;
                AddBindingCollection(rdButtonRightBindings, "OpVfDispZoomDisp");
                rdButtonRightCollection.Converter = new EnableMultiValueConverter();
                rdButtonRightCollection.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(rdoZoomRight, CustomButton.IsEnabledProperty, rdButtonRightCollection);

                // VF Focus
                Binding focusBinding = new Binding("OpVfDispFocus");
                // Focus and each flag block after it, up to Talk, repeat the Extender pattern,
                // changing only the button and the property name. A new flag button needs one such
                // pair here plus its check-then-clear pair in the first pass.
                focusBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                focusBinding.ConverterParameter = true;
                focusBinding.Mode = BindingMode.OneWay;
                focusBinding.Converter = new CnaBoolValueToCheckmarkIsVisiblePropertyConverter();
                BindingOperations.SetBinding(cbFocus, CustomButton.CheckmarkIsVisibleProperty, focusBinding);

                // VF Focus Enable
                MultiBinding btCollection5 = new MultiBinding();
                Collection<BindingBase> btBindings5 = btCollection5.Bindings;
                AddBindingCollection(btBindings5, "OpVfDispFocus");
                btCollection5.Converter = new EnableMultiValueConverter();
                btCollection5.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(cbFocus, CustomButton.IsEnabledProperty, btCollection5);

                // VF ND
                Binding ndBinding = new Binding("OpVfDispND");
                ndBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                ndBinding.ConverterParameter = true;
                ndBinding.Mode = BindingMode.OneWay;
                ndBinding.Converter = new CnaBoolValueToCheckmarkIsVisiblePropertyConverter();
                BindingOperations.SetBinding(cbND, CustomButton.CheckmarkIsVisibleProperty, ndBinding);

                // VF ND Enable
                MultiBinding btCollection6 = new MultiBinding();
                Collection<BindingBase> btBindings6 = btCollection6.Bindings;
                AddBindingCollection(btBindings6, "OpVfDispND");
                btCollection6.Converter = new EnableMultiValueConverter();
                btCollection6.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(cbND, CustomButton.IsEnabledProperty, btCollection6);

                // VF CC
                Binding ccBinding = new Binding("OpVfDispCC");
                ccBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                ccBinding.ConverterParameter = true;
                ccBinding.Mode = BindingMode.OneWay;
                ccBinding.Converter = new CnaBoolValueToCheckmarkIsVisiblePropertyConverter();
                BindingOperations.SetBinding(cbCC, CustomButton.CheckmarkIsVisibleProperty, ccBinding);

                // VF CC Enable
                MultiBinding btCollection7 = new MultiBinding();
                Collection<BindingBase> btBindings7 = btCollection7.Bindings;
                AddBindingCollection(btBindings7, "OpVfDispCC");
                btCollection7.Converter = new EnableMultiValueConverter();
                btCollection7.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(cbCC, CustomButton.IsEnabledProperty, btCollection7);

                // VF 5600K
                Binding fifthThouKKBinding = new Binding("OpVfDisp5600K");
                // The 5600K checkmark and enable inputs follow OpVfDisp5600K, the same property
                // Send5600k reads and inverts.
                fifthThouKKBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                fifthThouKKBinding.ConverterParameter = true;
                fifthThouKKBinding.Mode = BindingMode.OneWay;
                fifthThouKKBinding.Converter = new CnaBoolValueToCheckmarkIsVisiblePropertyConverter();
                BindingOperations.SetBinding(cb5600K, CustomButton.CheckmarkIsVisibleProperty, fifthThouKKBinding);

                // VF 5600K Enable
                MultiBinding btCollection8 = new MultiBinding();
                Collection<BindingBase> btBindings8 = btCollection8.Bindings;
                AddBindingCollection(btBindings8, "OpVfDisp5600K");
                btCollection8.Converter = new EnableMultiValueConverter();
                btCollection8.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(cb5600K, CustomButton.IsEnabledProperty, btCollection8);

                // VF Iris
                Binding irisBinding = new Binding("OpVfDispIris");
                irisBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                irisBinding.ConverterParameter = true;
                irisBinding.Mode = BindingMode.OneWay;
                irisBinding.Converter = new CnaBoolValueToCheckmarkIsVisiblePropertyConverter();
                BindingOperations.SetBinding(cbIris, CustomButton.CheckmarkIsVisibleProperty, irisBinding);

                // VF Iris Enable
                MultiBinding btCollection9 = new MultiBinding();
                Collection<BindingBase> btBindings9 = btCollection9.Bindings;
                AddBindingCollection(btBindings9, "OpVfDispIris");
                btCollection9.Converter = new EnableMultiValueConverter();
                btCollection9.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(cbIris, CustomButton.IsEnabledProperty, btCollection9);

                // VF White
                Binding vfWhiteBinding = new Binding("OpVfDispWhite");
                vfWhiteBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                vfWhiteBinding.ConverterParameter = true;
                vfWhiteBinding.Mode = BindingMode.OneWay;
                vfWhiteBinding.Converter = new CnaBoolValueToCheckmarkIsVisiblePropertyConverter();
                BindingOperations.SetBinding(cbWhite, CustomButton.CheckmarkIsVisibleProperty, vfWhiteBinding);

                // VF White Enable
                MultiBinding btCollection10 = new MultiBinding();
                Collection<BindingBase> btBindings10 = btCollection10.Bindings;
                AddBindingCollection(btBindings10, "OpVfDispWhite");
                btCollection10.Converter = new EnableMultiValueConverter();
                btCollection10.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(cbWhite, CustomButton.IsEnabledProperty, btCollection10);

                // VF Digital Extender
                Binding vfDigitalExtenderBinding = new Binding("OpVfDispDigitalExtender");
                // The digital extender is bound to its own property, OpVfDispDigitalExtender,
                // separate from the optical extender's OpVfDispExtender above.
                vfDigitalExtenderBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                vfDigitalExtenderBinding.ConverterParameter = true;
                vfDigitalExtenderBinding.Mode = BindingMode.OneWay;
                vfDigitalExtenderBinding.Converter = new CnaBoolValueToCheckmarkIsVisiblePropertyConverter();
                BindingOperations.SetBinding(cbDigitalExtender, CustomButton.CheckmarkIsVisibleProperty, vfDigitalExtenderBinding);

                // VF Digital Extender Enable
                MultiBinding btCollection11 = new MultiBinding();
                Collection<BindingBase> btBindings11 = btCollection11.Bindings;
                AddBindingCollection(btBindings11, "OpVfDispDigitalExtender");
                btCollection11.Converter = new EnableMultiValueConverter();
                btCollection11.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(cbDigitalExtender, CustomButton.IsEnabledProperty, btCollection11);

                // VF Gain
                Binding vfGainBinding = new Binding("OpVfDispGain");
                vfGainBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                vfGainBinding.ConverterParameter = true;
                vfGainBinding.Mode = BindingMode.OneWay;
                vfGainBinding.Converter = new CnaBoolValueToCheckmarkIsVisiblePropertyConverter();
                BindingOperations.SetBinding(cbGain, CustomButton.CheckmarkIsVisibleProperty, vfGainBinding);

                // VF Gain Enable
                MultiBinding btCollection12 = new MultiBinding();
                Collection<BindingBase> btBindings12 = btCollection12.Bindings;
                AddBindingCollection(btBindings12, "OpVfDispGain");
                btCollection12.Converter = new EnableMultiValueConverter();
                btCollection12.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(cbGain, CustomButton.IsEnabledProperty, btCollection12);

                // VF Shutter
                Binding vfShutterBinding = new Binding("OpVfDispShutter");
                vfShutterBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                vfShutterBinding.ConverterParameter = true;
                vfShutterBinding.Mode = BindingMode.OneWay;
                vfShutterBinding.Converter = new CnaBoolValueToCheckmarkIsVisiblePropertyConverter();
                BindingOperations.SetBinding(cbShutter, CustomButton.CheckmarkIsVisibleProperty, vfShutterBinding);

                // VF Shutter Enable
                MultiBinding btCollection13 = new MultiBinding();
                Collection<BindingBase> btBindings13 = btCollection13.Bindings;
                AddBindingCollection(btBindings13, "OpVfDispShutter");
                btCollection13.Converter = new EnableMultiValueConverter();
                btCollection13.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(cbShutter, CustomButton.IsEnabledProperty, btCollection13);

                // VF Battery
                Binding vfBatteryBinding = new Binding("OpVfDispBattery");
                vfBatteryBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                vfBatteryBinding.ConverterParameter = true;
                vfBatteryBinding.Mode = BindingMode.OneWay;
                vfBatteryBinding.Converter = new CnaBoolValueToCheckmarkIsVisiblePropertyConverter();
                BindingOperations.SetBinding(cbBattery, CustomButton.CheckmarkIsVisibleProperty, vfBatteryBinding);

                // VF Battery Enable
                MultiBinding btCollection14 = new MultiBinding();
                Collection<BindingBase> btBindings14 = btCollection14.Bindings;
                AddBindingCollection(btBindings14, "OpVfDispBattery");
                btCollection14.Converter = new EnableMultiValueConverter();
                btCollection14.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(cbBattery, CustomButton.IsEnabledProperty, btCollection14);

                // VF Return
                Binding vfReturnBinding = new Binding("OpVfDispReturn");
                vfReturnBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                vfReturnBinding.ConverterParameter = true;
                vfReturnBinding.Mode = BindingMode.OneWay;
                vfReturnBinding.Converter = new CnaBoolValueToCheckmarkIsVisiblePropertyConverter();
                BindingOperations.SetBinding(cbReturn, CustomButton.CheckmarkIsVisibleProperty, vfReturnBinding);

                // VF Return Enable
                MultiBinding btCollection15 = new MultiBinding();
                Collection<BindingBase> btBindings15 = btCollection15.Bindings;
                AddBindingCollection(btBindings15, "OpVfDispReturn");
                btCollection15.Converter = new EnableMultiValueConverter();
                btCollection15.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(cbReturn, CustomButton.IsEnabledProperty, btCollection15);

                // VF Talk
                Binding vfTalkBinding = new Binding("OpVfDispTalk");
                vfTalkBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                vfTalkBinding.ConverterParameter = true;
                vfTalkBinding.Mode = BindingMode.OneWay;
                vfTalkBinding.Converter = new CnaBoolValueToCheckmarkIsVisiblePropertyConverter();
                BindingOperations.SetBinding(cbTalk, CustomButton.CheckmarkIsVisibleProperty, vfTalkBinding);

                // VF Talk Enable
                MultiBinding btCollection16 = new MultiBinding();
                Collection<BindingBase> btBindings16 = btCollection16.Bindings;
                AddBindingCollection(btBindings16, "OpVfDispTalk");
                btCollection16.Converter = new EnableMultiValueConverter();
                btCollection16.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(cbTalk, CustomButton.IsEnabledProperty, btCollection16);

                // VF Message
                Binding messageBinding = new Binding("OpVfDispMessage");
                // The message button uses its own byte converter and no parameter, because
                // OpVfDispMessage holds a mode number rather than a flag. SendMessage sends 1 when
                // that number is 0 and sends 0 otherwise.
                messageBinding.Source = m_cna.CnaValueArray[m_cameraNo];                
                messageBinding.Mode = BindingMode.OneWay;
                messageBinding.Converter = new CnaByteValueToVFDisplayMassageCheckmarkIsVisiblePropertyConverter();
                BindingOperations.SetBinding(cbMessage, CustomButton.CheckmarkIsVisibleProperty, messageBinding);

                // VF Message Enable
                MultiBinding btCollection17 = new MultiBinding();
                Collection<BindingBase> btBindings17 = btCollection17.Bindings;
                // The message button's enabled state follows the same five shared inputs plus
                // OpVfDispMessage, the property all four message buttons bind to.
                AddBindingCollection(btBindings17, "OpVfDispMessage");
                btCollection17.Converter = new EnableMultiValueConverter();
                btCollection17.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(cbMessage, CustomButton.IsEnabledProperty, btCollection17);

                // VF Message All
                Binding rdbMessageAllBinding = new Binding("OpVfDispMessage");
                // Each of the three mode buttons gets OpVfDispMessage through
                // CnaByteValueToCheckmarkIsVisiblePropertyConverter with its own parameter. All
                // uses 1, the same byte its handlers send through SendMessageMode.
                rdbMessageAllBinding.Source = m_cna.CnaValueArray[m_cameraNo];                
                rdbMessageAllBinding.Mode = BindingMode.OneWay;
                rdbMessageAllBinding.Converter = new CnaByteValueToCheckmarkIsVisiblePropertyConverter();
                rdbMessageAllBinding.ConverterParameter = 1;
                BindingOperations.SetBinding(rdoMessageAll, CustomButton.CheckmarkIsVisibleProperty, rdbMessageAllBinding);

                // VF Message All Enable
                MultiBinding rdButtonMessageAllCollection = new MultiBinding();
                Collection<BindingBase> rdButtonMessageAllBindings = rdButtonMessageAllCollection.Bindings;
                // The mode buttons receive exactly the same six inputs as cbMessage's enable
                // binding, so all four message buttons share one set of values for their enabled
                // state.
                AddBindingCollection(rdButtonMessageAllBindings, "OpVfDispMessage");
                rdButtonMessageAllCollection.Converter = new EnableMultiValueConverter();
                rdButtonMessageAllCollection.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(rdoMessageAll, CustomButton.IsEnabledProperty, rdButtonMessageAllCollection);

                // VF Message Warning Only
                Binding rdbMessageWarningBinding = new Binding("OpVfDispMessage");
                // Warning uses 3, matching the SendMessageMode(3) call in its handlers.
                rdbMessageWarningBinding.Source = m_cna.CnaValueArray[m_cameraNo];                
                rdbMessageWarningBinding.Mode = BindingMode.OneWay;
                rdbMessageWarningBinding.Converter = new CnaByteValueToCheckmarkIsVisiblePropertyConverter();
                rdbMessageWarningBinding.ConverterParameter = 3;
                BindingOperations.SetBinding(rdoMessageWarning, CustomButton.CheckmarkIsVisibleProperty, rdbMessageWarningBinding);

                // VF Message Warning Only Enable
                MultiBinding rdButtonMessageWarningCollection = new MultiBinding();
                Collection<BindingBase> rdButtonMessageWarningBindings = rdButtonMessageWarningCollection.Bindings;
                AddBindingCollection(rdButtonMessageWarningBindings, "OpVfDispMessage");
                rdButtonMessageWarningCollection.Converter = new EnableMultiValueConverter();
                rdButtonMessageWarningCollection.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(rdoMessageWarning, CustomButton.IsEnabledProperty, rdButtonMessageWarningCollection);

                // VF Message Auto Setup
                Binding rdbMessageAutoSetupBinding = new Binding("OpVfDispMessage");
                // Auto Setup uses 2, matching SendMessageMode(2). The parameters run 1, 3, 2 in
                // screen order, so they follow the values sent, not the position of the buttons.
                rdbMessageAutoSetupBinding.Source = m_cna.CnaValueArray[m_cameraNo];                
                rdbMessageAutoSetupBinding.Mode = BindingMode.OneWay;
                rdbMessageAutoSetupBinding.Converter = new CnaByteValueToCheckmarkIsVisiblePropertyConverter();
                rdbMessageAutoSetupBinding.ConverterParameter = 2;
                BindingOperations.SetBinding(rdoMessageAutoSetup, CustomButton.CheckmarkIsVisibleProperty, rdbMessageAutoSetupBinding);

                // VF Message Auto Setup Enable
                MultiBinding rdButtonMessageAutoSetupCollection = new MultiBinding();
                Collection<BindingBase> rdButtonMessageAutoSetupBindings = rdButtonMessageAutoSetupCollection.Bindings;
                AddBindingCollection(rdButtonMessageAutoSetupBindings, "OpVfDispMessage");
                rdButtonMessageAutoSetupCollection.Converter = new EnableMultiValueConverter();
                rdButtonMessageAutoSetupCollection.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(rdoMessageAutoSetup, CustomButton.IsEnabledProperty, rdButtonMessageAutoSetupCollection);
            }
        }

        /// <summary>
        /// Appends the bindings that every enable MultiBinding shares: Connect, CameraPower,
        /// ReservePanelActive, Parallel and ReserveIrisMbActive of the selected camera. The
        /// button's own property follows when a name is given. It reads m_cameraNo, so SetCameraNo
        /// must store the number first; with a negative number it adds nothing.
        /// EnableMultiValueConverter gets the values by position, so reordering these additions
        /// changes what every button's converter sees.
        /// </summary>
        private void AddBindingCollection(Collection<BindingBase> bindings, string propertyName)
        {
            if (m_cameraNo >= 0)
            {
                Binding ConnectBinding = new Binding("Connect");
                ConnectBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                ConnectBinding.Mode = BindingMode.OneWay;
                bindings.Add(ConnectBinding);

                Binding CameraPowerBinding = new Binding("CameraPower");
                CameraPowerBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                CameraPowerBinding.Mode = BindingMode.OneWay;
                bindings.Add(CameraPowerBinding);

                Binding ReservePanelActiveBinding = new Binding("ReservePanelActive");
                ReservePanelActiveBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                ReservePanelActiveBinding.Mode = BindingMode.OneWay;
                bindings.Add(ReservePanelActiveBinding);

                Binding ParallelBinding = new Binding("Parallel");
                ParallelBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                ParallelBinding.Mode = BindingMode.OneWay;
                bindings.Add(ParallelBinding);

                Binding ReserveIrisMbActiveBinding = new Binding("ReserveIrisMbActive");
                ReserveIrisMbActiveBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                ReserveIrisMbActiveBinding.Mode = BindingMode.OneWay;
                bindings.Add(ReserveIrisMbActiveBinding);

                // Every caller in this panel passes a property name, so each collection ends with
                // six bindings; a null or empty name would leave only the five shared ones.
                if (!String.IsNullOrEmpty(propertyName))
                {
                    Binding PropertyNameBinding = new Binding(propertyName);
                    PropertyNameBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                    PropertyNameBinding.Mode = BindingMode.OneWay;
                    bindings.Add(PropertyNameBinding);
                }
            }
        }

        /// <summary>
        /// Click and PreviewMouseLeftButtonDown both lead to SendExtender, but App.ButtonTrigger
        /// lets only one of them act, so a single press sends once.
        /// </summary>
        private void cbExtender_Click(object sender, RoutedEventArgs e)
        {
            // Application.Current is cast to App, so this panel only works inside that application
            // type; every handler below makes the same cast.
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendExtender();
            }
        }

        /// <summary>
        /// Acts on the press itself, before any Click the button raises. It does not mark the event
        /// handled, so the button still processes the press normally.
        /// </summary>
        private void cbExtender_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendExtender();
            }
        }

        /// <summary>
        /// Toggles the extender indicator by sending the inverse of the value the camera last
        /// reported. It sends nothing while no camera is bound or the value is not marked valid.
        /// For example, with m_valid true and m_value false, it sends true. Two presses before the
        /// camera reports back both read false and both send true.
        /// </summary>
        private void SendExtender()
        {
            // The bound check comes first and && short-circuits, so CnaValueArray is never indexed
            // with -1 here.
            if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].OpVfDispExtender.m_valid)
            {
                // m_cna.AllOn is passed through unchanged as the first argument of every send in
                // this panel.
                m_cna.SendVfDispExtenderOnCom(m_cna.AllOn, !(m_cna.CnaValueArray[m_cameraNo].OpVfDispExtender.m_value), null, false);
            }
        }

        private void cbZoom_Click(object sender, RoutedEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendZoom();
            }
        }

        private void cbZoom_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendZoom();
            }
        }

        /// <summary>
        /// Same read-invert-send toggle as SendExtender, applied to OpVfDispZoom and sent through
        /// SendVfDispZoomOnCom.
        /// </summary>
        private void SendZoom()
        {
            if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].OpVfDispZoom.m_valid)
            {
                m_cna.SendVfDispZoomOnCom(m_cna.AllOn, !(m_cna.CnaValueArray[m_cameraNo].OpVfDispZoom.m_value), null, false);
            }
        }

        /// <summary>
        /// Left always sends true and Right always sends false. These are the values given as
        /// parameters to their checkmark bindings.
        /// </summary>
        private void rdoZoomLeft_Click(object sender, RoutedEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendZoomLR(true);
            }
        }

        private void rdoZoomLeft_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendZoomLR(true);
            }
        }

        private void rdoZoomRight_Click(object sender, RoutedEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendZoomLR(false);
            }
        }

        private void rdoZoomRight_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendZoomLR(false);
            }
        }

        /// <summary>
        /// Unlike the toggle senders, this sends the fixed side value without reading m_cameraNo,
        /// m_valid or the current state. Pressing the side already shown sends the same value
        /// again.
        /// </summary>
        private void SendZoomLR(bool on_off)
        {
            m_cna.SendVfDispZoomDispLRCom(m_cna.AllOn, on_off, null, false);
        }

        private void cbFocus_Click(object sender, RoutedEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendFocus();
            }
        }

        private void cbFocus_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendFocus();
            }
        }

        /// <summary>
        /// Same toggle on OpVfDispFocus: with m_valid true and m_value true, a press sends false.
        /// </summary>
        private void SendFocus()
        {
            if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].OpVfDispFocus.m_valid)
            {
                m_cna.SendVfDispFocusOnCom(m_cna.AllOn, !(m_cna.CnaValueArray[m_cameraNo].OpVfDispFocus.m_value), null, false);
            }
        }

        private void cbND_Click(object sender, RoutedEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendND();
            }
        }

        private void cbND_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendND();
            }
        }

        /// <summary>
        /// Same toggle on OpVfDispND, sent through SendVfDispNdOnCom.
        /// </summary>
        private void SendND()
        {
            if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].OpVfDispND.m_valid)
            {
                m_cna.SendVfDispNdOnCom(m_cna.AllOn, !(m_cna.CnaValueArray[m_cameraNo].OpVfDispND.m_value), null, false);
            }
        }

        /// <summary>
        /// The handler pair for CC follows the same single-trigger rule as every other button, so
        /// only one of the two handlers sends for a press.
        /// </summary>
        private void cbCC_Click(object sender, RoutedEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendCC();
            }
        }
             
        private void cbCC_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendCC();
            }
        }

        /// <summary>
        /// Same toggle on OpVfDispCC, sent through SendVfDispCcOnCom.
        /// </summary>
        private void SendCC()
        {
            if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].OpVfDispCC.m_valid)
            {
                m_cna.SendVfDispCcOnCom(m_cna.AllOn, !(m_cna.CnaValueArray[m_cameraNo].OpVfDispCC.m_value), null, false);
            }
        }

        private void cb5600K_Click(object sender, RoutedEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                Send5600k();
            }
        }
                     
        private void cb5600K_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                Send5600k();
            }
        }

        /// <summary>
        /// Same toggle on OpVfDisp5600K, sent through SendVfDisp5600kOnCom.
        /// </summary>
        private void Send5600k()
        {
            if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].OpVfDisp5600K.m_valid)
            {
                m_cna.SendVfDisp5600kOnCom(m_cna.AllOn, !(m_cna.CnaValueArray[m_cameraNo].OpVfDisp5600K.m_value), null, false);
            }
        }

        private void cbIris_Click(object sender, RoutedEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendIris();
            }
        }
                   
        private void cbIris_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendIris();
            }
        }

        /// <summary>
        /// Same toggle on OpVfDispIris; nothing is sent until the camera's value has been marked
        /// valid.
        /// </summary>
        private void SendIris()
        {
            if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].OpVfDispIris.m_valid)
            {
                m_cna.SendVfDispIrisOnCom(m_cna.AllOn, !(m_cna.CnaValueArray[m_cameraNo].OpVfDispIris.m_value), null, false);
            }
        }

        private void cbWhite_Click(object sender, RoutedEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendWhite();
            }
        }

        private void cbWhite_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendWhite();
            }
        }

        /// <summary>
        /// Same toggle on OpVfDispWhite, sent through SendVfDispWhiteOnCom.
        /// </summary>
        private void SendWhite()
        {
            if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].OpVfDispWhite.m_valid)
            {
                m_cna.SendVfDispWhiteOnCom(m_cna.AllOn, !(m_cna.CnaValueArray[m_cameraNo].OpVfDispWhite.m_value), null, false);
            }
        }

        private void cbDigitalExtender_Click(object sender, RoutedEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendDigitalExtender();
            }
        }

        private void cbDigitalExtender_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendDigitalExtender();
            }
        }

        /// <summary>
        /// Same toggle on OpVfDispDigitalExtender, independent of the optical extender flag handled
        /// by SendExtender.
        /// </summary>
        private void SendDigitalExtender()
        {
            if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].OpVfDispDigitalExtender.m_valid)
            {
                m_cna.SendVfDispDigitalExtenderOnCom(m_cna.AllOn, !(m_cna.CnaValueArray[m_cameraNo].OpVfDispDigitalExtender.m_value), null, false);
            }
        }

        private void cbGain_Click(object sender, RoutedEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendGain();
            }
        }

        private void cbGain_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendGain();
            }
        }

        /// <summary>
        /// Same toggle on OpVfDispGain, sent through SendVfDispGainOnCom.
        /// </summary>
        private void SendGain()
        {
            if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].OpVfDispGain.m_valid)
            {
                m_cna.SendVfDispGainOnCom(m_cna.AllOn, !(m_cna.CnaValueArray[m_cameraNo].OpVfDispGain.m_value), null, false);
            }
        }

        private void cbShutter_Click(object sender, RoutedEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendShutter();
            }
        }
                     
        private void cbShutter_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendShutter();
            }
        }

        /// <summary>
        /// Same toggle on OpVfDispShutter, sent through SendVfDispShutterOnCom.
        /// </summary>
        private void SendShutter()
        {
            if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].OpVfDispShutter.m_valid)
            {
                m_cna.SendVfDispShutterOnCom(m_cna.AllOn, !(m_cna.CnaValueArray[m_cameraNo].OpVfDispShutter.m_value), null, false);
            }
        }

        private void cbBattery_Click(object sender, RoutedEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendBattery();
            }
        }
                    
        private void cbBattery_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendBattery();
            }
        }

        /// <summary>
        /// Same toggle on OpVfDispBattery, sent through SendVfDispBatteryOnCom.
        /// </summary>
        private void SendBattery()
        {
            if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].OpVfDispBattery.m_valid)
            {
                m_cna.SendVfDispBatteryOnCom(m_cna.AllOn, !(m_cna.CnaValueArray[m_cameraNo].OpVfDispBattery.m_value), null, false);
            }
        }

        private void cbReturn_Click(object sender, RoutedEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendReturn();
            }
        }

        private void cbReturn_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendReturn();
            }
        }

        /// <summary>
        /// Same toggle on OpVfDispReturn, sent through SendVfDispReturnOnCom.
        /// </summary>
        private void SendReturn()
        {
            if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].OpVfDispReturn.m_valid)
            {
                m_cna.SendVfDispReturnOnCom(m_cna.AllOn, !(m_cna.CnaValueArray[m_cameraNo].OpVfDispReturn.m_value), null, false);
            }
        }

        private void cbTalk_Click(object sender, RoutedEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendTalk();
            }
        }

        private void cbTalk_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendTalk();
            }
        }

        /// <summary>
        /// Same toggle on OpVfDispTalk, the last of the plain flag buttons; the message button
        /// below works on a byte instead.
        /// </summary>
        private void SendTalk()
        {
            if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].OpVfDispTalk.m_valid)
            {
                m_cna.SendVfDispTalkOnCom(m_cna.AllOn, !(m_cna.CnaValueArray[m_cameraNo].OpVfDispTalk.m_value), null, false);
            }
        }

        private void cbMessage_Click(object sender, RoutedEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendMessage();
            }
        }

        private void cbMessage_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendMessage();
            }
        }

        /// <summary>
        /// The message setting is a byte, so this toggle maps it onto two states: a current value
        /// of 0 sends 1, and any other value sends 0. For example, with Warning selected (3), a
        /// press sends 0; the next press sends 1, which selects All rather than 3.
        /// </summary>
        private void SendMessage()
        {
            if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].OpVfDispMessage.m_valid)
            {
                // Any non-zero mode falls into the else branch, so values 1, 2 and 3 all lead to
                // sending 0.
                if (m_cna.CnaValueArray[m_cameraNo].OpVfDispMessage.m_value == 0)
                {
                    m_cna.SendVfDispMessageCom(m_cna.AllOn, 1, null, false);
                }
                else
                {
                    m_cna.SendVfDispMessageCom(m_cna.AllOn, 0, null, false);
                }
            }
        }

        /// <summary>
        /// Selects mode 1, the value the All checkmark binding was given as its parameter.
        /// </summary>
        private void rdoMessageAll_Click(object sender, RoutedEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendMessageMode(1);
            }
        }

        private void rdoMessageAll_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendMessageMode(1);
            }
        }

        /// <summary>
        /// Selects mode 3, matching the Warning checkmark parameter.
        /// </summary>
        private void rdoMessageWarning_Click(object sender, RoutedEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendMessageMode(3);
            }
        }

        private void rdoMessageWarning_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendMessageMode(3);
            }
        }

        /// <summary>
        /// Selects mode 2, matching the Auto Setup checkmark parameter.
        /// </summary>
        private void rdoMessageAutoSetup_Click(object sender, RoutedEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendMessageMode(2);
            }
        }

        private void rdoMessageAutoSetup_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendMessageMode(2);
            }
        }

        /// <summary>
        /// Sends the chosen mode byte directly. Like SendZoomLR, it does not read m_cameraNo or
        /// m_valid. SendMessage uses the same send method, with 0 or 1.
        /// </summary>
        private void SendMessageMode(byte data)
        {
            m_cna.SendVfDispMessageCom(m_cna.AllOn, data, null, false);
        }
    }
}
