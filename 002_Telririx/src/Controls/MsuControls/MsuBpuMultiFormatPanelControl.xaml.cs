/*
 * Binds one panel of five step items to the per-camera values of a Cnalib instance for the output
 * chosen by an index, and passes the operator's choices back through Cnalib. Initialize stores the
 * Cnalib, the source object and the index, then binds the camera-number dependency property to the
 * source object's MsuCameraNo. Each camera-number change is deferred through a 10 ms
 * DispatcherTimer to SetCameraNo. SetCameraNo drops every binding made for the previous camera
 * and, for a number of 0 or more, rebuilds them against CnaValueArray at that number, using
 * property names chosen by the index. The multi-format version arrives through a second dependency
 * property and is cached in m_version, which the item-format handler checks before sending a
 * selection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Telririx.Common.MsuConverter;
using Telririx.Common.CnaClassLibrary;
using System.Windows.Threading;

namespace Telririx.Controls.MsuControls
{
    /// <summary>
    /// MsuBpuMultiFormatPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuBpuMultiFormatPanelControl : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Registered under the name MsuCameraNo with a default of -1, so the callback runs only
        /// when the bound source delivers a different number. The callback does not rebind at once;
        /// it only queues the new number on the timer.
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty = DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuBpuMultiFormatPanelControl), new PropertyMetadata(-1, new PropertyChangedCallback(OnCameraNoChanged)));

        /// <summary>
        /// Bound in SetCameraNo to the camera entry's BpuMfVersion. Its callback copies the wrapped
        /// m_value into m_version, and m_version keeps its initial MFV3 until a bound value
        /// arrives.
        /// </summary>
        public static readonly DependencyProperty MultiFormatVersionProperty = DependencyProperty.Register("MultiFormatVersion", typeof(CnaMFormatVersionValue), typeof(MsuBpuMultiFormatPanelControl), new PropertyMetadata(new PropertyChangedCallback(OnMultiFormatVersionChanged)));

        /// <summary>
        /// Supplies CnaValueArray, indexed by camera number, as the source for every per-camera
        /// binding. It also supplies ZoomScale for the menus and the Select methods that the step
        /// handlers call. Set only by Initialize.
        /// </summary>
        private Cnalib m_cna;
        /// <summary>
        /// Source object for the MsuCameraNo binding. It is typed as Object because only a binding
        /// path is read from it.
        /// </summary>
        private Object m_msu;
        /// <summary>
        /// Camera number last applied by SetCameraNo. Any negative value, including the initial -1,
        /// means no camera, and SetCameraNo and AddBindingCollection then build no bindings.
        /// </summary>
        private int m_cameraNo = -1;
        /// <summary>
        /// Chooses which output's properties are bound: 0 uses the CameraTransmit names and 1 to
        /// 0x20 use Output1 to Output32. The same value goes to the label and visibility converters
        /// as ConverterParameter and to the Cnalib index mappings in the handlers. It is -1 until
        /// Initialize.
        /// </summary>
        private int m_index = -1;
        /// <summary>
        /// Cached multi-format version from the version binding. It starts at MFV3, so the
        /// item-format handler can send before the first version value arrives.
        /// </summary>
        private MultiFormatVersionType m_version = MultiFormatVersionType.MFN_NEW_VER2;

        /// <summary>
        /// Defers camera-number changes. The pending number rides in Tag, so a burst of changes
        /// before the tick collapses into one SetCameraNo call with the latest value.
        /// </summary>
        private DispatcherTimer m_cameraChangeTimer;

        public MsuBpuMultiFormatPanelControl()
        {
            // Creates the five step items declared in the markup. Nothing is bound here, so
            // Initialize must be called before the panel shows any camera data.
            InitializeComponent();
        }

        /// <summary>
        /// Must be called once before the panel is used. The order matters: the timer is created
        /// before the MsuCameraNo binding is set, because setting that binding can raise
        /// OnCameraNoChanged at once, and that callback starts m_cameraChangeTimer. With the
        /// binding set first, the timer field would still be null at that point.
        /// </summary>
        public void Initialize(Cnalib cna, Object msu, int index)
        {
            m_cna = cna;
            m_msu = msu;
            m_index = index;

            m_cameraChangeTimer = new DispatcherTimer();
            m_cameraChangeTimer.Tick += CameraChangeTimer_Tick;
            // DispatcherTimer raises Tick on the dispatcher thread that created it. SetCameraNo
            // therefore runs on the UI thread in a later dispatcher pass, not inside the
            // property-change callback.
            m_cameraChangeTimer.Interval = new TimeSpan(0, 0, 0, 0, 10); // 10msec

            // The binding is one-way, so the panel only reads the camera number from the source
            // and never writes it back.
            Binding binding = new Binding("MsuCameraNo");
            binding.Source = m_msu;
            binding.Mode   = BindingMode.OneWay;
            BindingOperations.SetBinding(this, CameraNoProperty, binding);

            // All five items start disabled. Once a camera number of 0 or more is applied, the
            // Enable multi-bindings built in SetCameraNo replace these local values.
            BpuMFitem.Enable    = false;
            BpuMFoetf.Enable    = false;
            BpuMFlook.Enable    = false;
            BpuMFcspace.Enable  = false;
            BpuMFssource.Enable = false;
        }

        /// <summary>
        /// Runs whenever the effective camera number changes, including when the binding first
        /// delivers a value. It hands the new value to the timer, so rebinding always happens from
        /// CameraChangeTimer_Tick. Example: if numbers 3 and then 5 arrive before the tick, Tag
        /// ends at 5, and only 5 is applied.
        /// </summary>
        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuBpuMultiFormatPanelControl control = (MsuBpuMultiFormatPanelControl)obj;

            int value = (int)obj.GetValue(CameraNoProperty);
            // Tag is overwritten on every change. Start is called each time, and the tick stops
            // the timer, so each burst of changes leads to a single rebind.
            control.m_cameraChangeTimer.Tag = value;
            control.m_cameraChangeTimer.Start();
        }

        /// <summary>
        /// Stops the timer first, so the queued number is applied once and the timer stays idle
        /// until the next change.
        /// </summary>
        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            DispatcherTimer timer = sender as DispatcherTimer;
            timer.Stop();

            // The cast relies on OnCameraNoChanged, the only place that writes Tag, having stored
            // an int there.
            int value = (int)timer.Tag;
            SetCameraNo(value);
        }

        /// <summary>
        /// Keeps m_version in step with the camera entry's BpuMfVersion binding, so
        /// BpuMFitem_ChangeStep can compare against it without reading the binding source.
        /// </summary>
        private static void OnMultiFormatVersionChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuBpuMultiFormatPanelControl control = (MsuBpuMultiFormatPanelControl)obj;

            CnaMFormatVersionValue value = (CnaMFormatVersionValue)obj.GetValue(MultiFormatVersionProperty);
            control.m_version = value.m_value;
        }

        /// <summary>
        /// Rebinds the whole panel to one camera. It first clears every binding a previous call may
        /// have made on the five items, so no item keeps following the old camera's values. Then,
        /// for a number of 0 or more, it rebuilds the version binding and the five item groups for
        /// the output chosen by m_index. With a negative number the clearing still runs and nothing
        /// new is bound.
        /// </summary>
        private void SetCameraNo(int cameraNo)
        {
            // カメラ番号を反映
            m_cameraNo = cameraNo;

            // The version binding is cleared before the camera number is checked, so with a
            // negative number the panel no longer follows any camera's version.
            if (BindingOperations.IsDataBound(this, MultiFormatVersionProperty))
            {
                BindingOperations.ClearBinding(this, MultiFormatVersionProperty);
            }

            // The label content is bound on the item's LabelControl rather than on the item
            // itself, so it has to be cleared there.
            if (BindingOperations.IsDataBound(BpuMFitem.LabelControl, Label.ContentProperty))
            {
                BindingOperations.ClearBinding(BpuMFitem.LabelControl, Label.ContentProperty);
            }

            // For each item, this block checks the same properties the SetControlBinding methods
            // bind. Any property bound there in future must also be cleared here, or it would keep
            // reading the previous camera's entry.
            if (BindingOperations.IsDataBound(BpuMFitem, MsuStepItem.MsuStepItemControl.StepDataArrayProperty))
            {
                BindingOperations.ClearBinding(BpuMFitem, MsuStepItem.MsuStepItemControl.StepDataArrayProperty);
            }

            if (BindingOperations.IsDataBound(BpuMFitem, MsuStepItem.MsuStepItemControl.ButtonContentProperty))
            {
                BindingOperations.ClearBinding(BpuMFitem, MsuStepItem.MsuStepItemControl.ButtonContentProperty);
            }

            // Clearing Enable breaks the item's link to the connection state. The link is rebuilt
            // only when the new camera number is 0 or more.
            if (BindingOperations.IsDataBound(BpuMFitem, MsuStepItem.MsuStepItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(BpuMFitem, MsuStepItem.MsuStepItemControl.EnableProperty);
            }

            // The visibility multi-binding built in SetControlBinding is set on this control, not
            // on BpuMFitem, so this check does not touch it.
            if (BindingOperations.IsDataBound(BpuMFitem, MsuStepItem.MsuStepItemControl.VisibilityProperty))
            {
                BindingOperations.ClearBinding(BpuMFitem, MsuStepItem.MsuStepItemControl.VisibilityProperty);
            }

            if (BindingOperations.IsDataBound(BpuMFitem, MsuStepItem.MsuStepItemControl.MenuZoomScaleProperty))
            {
                BindingOperations.ClearBinding(BpuMFitem, MsuStepItem.MsuStepItemControl.MenuZoomScaleProperty);
            }

            // The other four items carry no label or visibility binding, so only their list,
            // button, enable and zoom bindings are cleared.
            if (BindingOperations.IsDataBound(BpuMFoetf, MsuStepItem.MsuStepItemControl.StepDataArrayProperty))
            {
                BindingOperations.ClearBinding(BpuMFoetf, MsuStepItem.MsuStepItemControl.StepDataArrayProperty);
            }

            if (BindingOperations.IsDataBound(BpuMFoetf, MsuStepItem.MsuStepItemControl.ButtonContentProperty))
            {
                BindingOperations.ClearBinding(BpuMFoetf, MsuStepItem.MsuStepItemControl.ButtonContentProperty);
            }

            if (BindingOperations.IsDataBound(BpuMFoetf, MsuStepItem.MsuStepItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(BpuMFoetf, MsuStepItem.MsuStepItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(BpuMFoetf, MsuStepItem.MsuStepItemControl.MenuZoomScaleProperty))
            {
                BindingOperations.ClearBinding(BpuMFoetf, MsuStepItem.MsuStepItemControl.MenuZoomScaleProperty);
            }

            if (BindingOperations.IsDataBound(BpuMFlook, MsuStepItem.MsuStepItemControl.StepDataArrayProperty))
            {
                BindingOperations.ClearBinding(BpuMFlook, MsuStepItem.MsuStepItemControl.StepDataArrayProperty);
            }

            if (BindingOperations.IsDataBound(BpuMFlook, MsuStepItem.MsuStepItemControl.ButtonContentProperty))
            {
                BindingOperations.ClearBinding(BpuMFlook, MsuStepItem.MsuStepItemControl.ButtonContentProperty);
            }

            if (BindingOperations.IsDataBound(BpuMFlook, MsuStepItem.MsuStepItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(BpuMFlook, MsuStepItem.MsuStepItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(BpuMFlook, MsuStepItem.MsuStepItemControl.MenuZoomScaleProperty))
            {
                BindingOperations.ClearBinding(BpuMFlook, MsuStepItem.MsuStepItemControl.MenuZoomScaleProperty);
            }

            if (BindingOperations.IsDataBound(BpuMFcspace, MsuStepItem.MsuStepItemControl.StepDataArrayProperty))
            {
                BindingOperations.ClearBinding(BpuMFcspace, MsuStepItem.MsuStepItemControl.StepDataArrayProperty);
            }

            if (BindingOperations.IsDataBound(BpuMFcspace, MsuStepItem.MsuStepItemControl.ButtonContentProperty))
            {
                BindingOperations.ClearBinding(BpuMFcspace, MsuStepItem.MsuStepItemControl.ButtonContentProperty);
            }

            if (BindingOperations.IsDataBound(BpuMFcspace, MsuStepItem.MsuStepItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(BpuMFcspace, MsuStepItem.MsuStepItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(BpuMFcspace, MsuStepItem.MsuStepItemControl.MenuZoomScaleProperty))
            {
                BindingOperations.ClearBinding(BpuMFcspace, MsuStepItem.MsuStepItemControl.MenuZoomScaleProperty);
            }

            // BpuMFssource is the last item. After its block, no binding from the previous camera
            // remains on any of the five items.
            if (BindingOperations.IsDataBound(BpuMFssource, MsuStepItem.MsuStepItemControl.StepDataArrayProperty))
            {
                BindingOperations.ClearBinding(BpuMFssource, MsuStepItem.MsuStepItemControl.StepDataArrayProperty);
            }

            if (BindingOperations.IsDataBound(BpuMFssource, MsuStepItem.MsuStepItemControl.ButtonContentProperty))
            {
                BindingOperations.ClearBinding(BpuMFssource, MsuStepItem.MsuStepItemControl.ButtonContentProperty);
            }

            if (BindingOperations.IsDataBound(BpuMFssource, MsuStepItem.MsuStepItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(BpuMFssource, MsuStepItem.MsuStepItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(BpuMFssource, MsuStepItem.MsuStepItemControl.MenuZoomScaleProperty))
            {
                BindingOperations.ClearBinding(BpuMFssource, MsuStepItem.MsuStepItemControl.MenuZoomScaleProperty);
            }

            // A negative number means no camera. CnaValueArray is indexed only inside this check
            // and in the methods called from it.
            if (0 <= m_cameraNo)
            {
                //----------Camera IMF/DLUT----------
                Binding CameraTransmitVersionBinding = new Binding("BpuMfVersion");
                // The version is bound from the same camera entry as the items, so m_version
                // tracks the camera the panel currently shows.
                CameraTransmitVersionBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                CameraTransmitVersionBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, MultiFormatVersionProperty, CameraTransmitVersionBinding);

                // Each case binds the same five item groups, using property names built from the
                // index. Index 0 uses the CameraTransmit module names with OETF, look, color space
                // and signal source set 1; index n from 1 to 0x20 uses Output n with set n+1.
                // Example: m_index 0x05 binds BpuMfOutput5ModuleName, BpuMfOutput5EnableFormat and
                // BpuMfOutput5CurrentFormat, plus BpuMfOetf6, BpuMfLook6, BpuMfColorSpace6 and
                // BpuMfSignalSource6. An index outside 0 to 0x20 matches no case, so only the
                // version binding is made.
                switch (m_index)
                {
                    // The module name passed first to all five calls feeds the enable check of
                    // every item, and the label and visibility of the first. Only the list and
                    // current-value names differ between the calls.
                    case 0x00:
                        SetControlBinding("BpuMfCameraTransmitModuleName", "BpuMfCameraTransmitEnableFormat", "BpuMfCameraTransmitCurrentFormat");
                        SetControlBinding_Oetf("BpuMfCameraTransmitModuleName", "BpuMfOetf1EnableFormat", "BpuMfOetf1CurrentFormat");
                        SetControlBinding_Look("BpuMfCameraTransmitModuleName", "BpuMfLook1EnableFormat", "BpuMfLook1CurrentFormat");
                        SetControlBinding_ColorSpace("BpuMfCameraTransmitModuleName", "BpuMfColorSpace1EnableFormat", "BpuMfColorSpace1CurrentFormat");
                        SetControlBinding_SignalSource("BpuMfCameraTransmitModuleName", "BpuMfSignalSource1EnableFormat", "BpuMfSignalSource1CurrentFormat");

                        break;

                    // From this case on, the n-th output uses suffix n for its own names but n+1
                    // for the four per-output sets, because set 1 is taken by the camera transmit
                    // case above.
                    case 0x01:
                        SetControlBinding("BpuMfOutput1ModuleName", "BpuMfOutput1EnableFormat", "BpuMfOutput1CurrentFormat");
                        SetControlBinding_Oetf("BpuMfOutput1ModuleName", "BpuMfOetf2EnableFormat", "BpuMfOetf2CurrentFormat");
                        SetControlBinding_Look("BpuMfOutput1ModuleName", "BpuMfLook2EnableFormat", "BpuMfLook2CurrentFormat");
                        SetControlBinding_ColorSpace("BpuMfOutput1ModuleName", "BpuMfColorSpace2EnableFormat", "BpuMfColorSpace2CurrentFormat");
                        SetControlBinding_SignalSource("BpuMfOutput1ModuleName", "BpuMfSignalSource2EnableFormat", "BpuMfSignalSource2CurrentFormat");

                        break;

                    case 0x02:
                        SetControlBinding("BpuMfOutput2ModuleName", "BpuMfOutput2EnableFormat", "BpuMfOutput2CurrentFormat");
                        SetControlBinding_Oetf("BpuMfOutput2ModuleName", "BpuMfOetf3EnableFormat", "BpuMfOetf3CurrentFormat");
                        SetControlBinding_Look("BpuMfOutput2ModuleName", "BpuMfLook3EnableFormat", "BpuMfLook3CurrentFormat");
                        SetControlBinding_ColorSpace("BpuMfOutput2ModuleName", "BpuMfColorSpace3EnableFormat", "BpuMfColorSpace3CurrentFormat");
                        SetControlBinding_SignalSource("BpuMfOutput2ModuleName", "BpuMfSignalSource3EnableFormat", "BpuMfSignalSource3CurrentFormat");

                        break;

                    case 0x03:
                        SetControlBinding("BpuMfOutput3ModuleName", "BpuMfOutput3EnableFormat", "BpuMfOutput3CurrentFormat");
                        SetControlBinding_Oetf("BpuMfOutput3ModuleName", "BpuMfOetf4EnableFormat", "BpuMfOetf4CurrentFormat");
                        SetControlBinding_Look("BpuMfOutput3ModuleName", "BpuMfLook4EnableFormat", "BpuMfLook4CurrentFormat");
                        SetControlBinding_ColorSpace("BpuMfOutput3ModuleName", "BpuMfColorSpace4EnableFormat", "BpuMfColorSpace4CurrentFormat");
                        SetControlBinding_SignalSource("BpuMfOutput3ModuleName", "BpuMfSignalSource4EnableFormat", "BpuMfSignalSource4CurrentFormat");

                        break;

                    case 0x04:
                        SetControlBinding("BpuMfOutput4ModuleName", "BpuMfOutput4EnableFormat", "BpuMfOutput4CurrentFormat");
                        SetControlBinding_Oetf("BpuMfOutput4ModuleName", "BpuMfOetf5EnableFormat", "BpuMfOetf5CurrentFormat");
                        SetControlBinding_Look("BpuMfOutput4ModuleName", "BpuMfLook5EnableFormat", "BpuMfLook5CurrentFormat");
                        SetControlBinding_ColorSpace("BpuMfOutput4ModuleName", "BpuMfColorSpace5EnableFormat", "BpuMfColorSpace5CurrentFormat");
                        SetControlBinding_SignalSource("BpuMfOutput4ModuleName", "BpuMfSignalSource5EnableFormat", "BpuMfSignalSource5CurrentFormat");

                        break;

                    case 0x05:
                        SetControlBinding("BpuMfOutput5ModuleName", "BpuMfOutput5EnableFormat", "BpuMfOutput5CurrentFormat");
                        SetControlBinding_Oetf("BpuMfOutput5ModuleName", "BpuMfOetf6EnableFormat", "BpuMfOetf6CurrentFormat");
                        SetControlBinding_Look("BpuMfOutput5ModuleName", "BpuMfLook6EnableFormat", "BpuMfLook6CurrentFormat");
                        SetControlBinding_ColorSpace("BpuMfOutput5ModuleName", "BpuMfColorSpace6EnableFormat", "BpuMfColorSpace6CurrentFormat");
                        SetControlBinding_SignalSource("BpuMfOutput5ModuleName", "BpuMfSignalSource6EnableFormat", "BpuMfSignalSource6CurrentFormat");

                        break;

                    case 0x06:
                        SetControlBinding("BpuMfOutput6ModuleName", "BpuMfOutput6EnableFormat", "BpuMfOutput6CurrentFormat");
                        SetControlBinding_Oetf("BpuMfOutput6ModuleName", "BpuMfOetf7EnableFormat", "BpuMfOetf7CurrentFormat");
                        SetControlBinding_Look("BpuMfOutput6ModuleName", "BpuMfLook7EnableFormat", "BpuMfLook7CurrentFormat");
                        SetControlBinding_ColorSpace("BpuMfOutput6ModuleName", "BpuMfColorSpace7EnableFormat", "BpuMfColorSpace7CurrentFormat");
                        SetControlBinding_SignalSource("BpuMfOutput6ModuleName", "BpuMfSignalSource7EnableFormat", "BpuMfSignalSource7CurrentFormat");

                        break;

                    case 0x07:
                        SetControlBinding("BpuMfOutput7ModuleName", "BpuMfOutput7EnableFormat", "BpuMfOutput7CurrentFormat");
                        SetControlBinding_Oetf("BpuMfOutput7ModuleName", "BpuMfOetf8EnableFormat", "BpuMfOetf8CurrentFormat");
                        SetControlBinding_Look("BpuMfOutput7ModuleName", "BpuMfLook8EnableFormat", "BpuMfLook8CurrentFormat");
                        SetControlBinding_ColorSpace("BpuMfOutput7ModuleName", "BpuMfColorSpace8EnableFormat", "BpuMfColorSpace8CurrentFormat");
                        SetControlBinding_SignalSource("BpuMfOutput7ModuleName", "BpuMfSignalSource8EnableFormat", "BpuMfSignalSource8CurrentFormat");

                        break;

                    case 0x08:
                        SetControlBinding("BpuMfOutput8ModuleName", "BpuMfOutput8EnableFormat", "BpuMfOutput8CurrentFormat");
                        SetControlBinding_Oetf("BpuMfOutput8ModuleName", "BpuMfOetf9EnableFormat", "BpuMfOetf9CurrentFormat");
                        SetControlBinding_Look("BpuMfOutput8ModuleName", "BpuMfLook9EnableFormat", "BpuMfLook9CurrentFormat");
                        SetControlBinding_ColorSpace("BpuMfOutput8ModuleName", "BpuMfColorSpace9EnableFormat", "BpuMfColorSpace9CurrentFormat");
                        SetControlBinding_SignalSource("BpuMfOutput8ModuleName", "BpuMfSignalSource9EnableFormat", "BpuMfSignalSource9CurrentFormat");

                        break;

                    case 0x09:
                        SetControlBinding("BpuMfOutput9ModuleName", "BpuMfOutput9EnableFormat", "BpuMfOutput9CurrentFormat");
                        SetControlBinding_Oetf("BpuMfOutput9ModuleName", "BpuMfOetf10EnableFormat", "BpuMfOetf10CurrentFormat");
                        SetControlBinding_Look("BpuMfOutput9ModuleName", "BpuMfLook10EnableFormat", "BpuMfLook10CurrentFormat");
                        SetControlBinding_ColorSpace("BpuMfOutput9ModuleName", "BpuMfColorSpace10EnableFormat", "BpuMfColorSpace10CurrentFormat");
                        SetControlBinding_SignalSource("BpuMfOutput9ModuleName", "BpuMfSignalSource10EnableFormat", "BpuMfSignalSource10CurrentFormat");

                        break;

                    case 0x0A:
                        SetControlBinding("BpuMfOutput10ModuleName", "BpuMfOutput10EnableFormat", "BpuMfOutput10CurrentFormat");
                        SetControlBinding_Oetf("BpuMfOutput10ModuleName", "BpuMfOetf11EnableFormat", "BpuMfOetf11CurrentFormat");
                        SetControlBinding_Look("BpuMfOutput10ModuleName", "BpuMfLook11EnableFormat", "BpuMfLook11CurrentFormat");
                        SetControlBinding_ColorSpace("BpuMfOutput10ModuleName", "BpuMfColorSpace11EnableFormat", "BpuMfColorSpace11CurrentFormat");
                        SetControlBinding_SignalSource("BpuMfOutput10ModuleName", "BpuMfSignalSource11EnableFormat", "BpuMfSignalSource11CurrentFormat");

                        break;

                    case 0x0B:
                        SetControlBinding("BpuMfOutput11ModuleName", "BpuMfOutput11EnableFormat", "BpuMfOutput11CurrentFormat");
                        SetControlBinding_Oetf("BpuMfOutput11ModuleName", "BpuMfOetf12EnableFormat", "BpuMfOetf12CurrentFormat");
                        SetControlBinding_Look("BpuMfOutput11ModuleName", "BpuMfLook12EnableFormat", "BpuMfLook12CurrentFormat");
                        SetControlBinding_ColorSpace("BpuMfOutput11ModuleName", "BpuMfColorSpace12EnableFormat", "BpuMfColorSpace12CurrentFormat");
                        SetControlBinding_SignalSource("BpuMfOutput11ModuleName", "BpuMfSignalSource12EnableFormat", "BpuMfSignalSource12CurrentFormat");

                        break;

                    case 0x0C:
                        SetControlBinding("BpuMfOutput12ModuleName", "BpuMfOutput12EnableFormat", "BpuMfOutput12CurrentFormat");
                        SetControlBinding_Oetf("BpuMfOutput12ModuleName", "BpuMfOetf13EnableFormat", "BpuMfOetf13CurrentFormat");
                        SetControlBinding_Look("BpuMfOutput12ModuleName", "BpuMfLook13EnableFormat", "BpuMfLook13CurrentFormat");
                        SetControlBinding_ColorSpace("BpuMfOutput12ModuleName", "BpuMfColorSpace13EnableFormat", "BpuMfColorSpace13CurrentFormat");
                        SetControlBinding_SignalSource("BpuMfOutput12ModuleName", "BpuMfSignalSource13EnableFormat", "BpuMfSignalSource13CurrentFormat");

                        break;

                    case 0x0D:
                        SetControlBinding("BpuMfOutput13ModuleName", "BpuMfOutput13EnableFormat", "BpuMfOutput13CurrentFormat");
                        SetControlBinding_Oetf("BpuMfOutput13ModuleName", "BpuMfOetf14EnableFormat", "BpuMfOetf14CurrentFormat");
                        SetControlBinding_Look("BpuMfOutput13ModuleName", "BpuMfLook14EnableFormat", "BpuMfLook14CurrentFormat");
                        SetControlBinding_ColorSpace("BpuMfOutput13ModuleName", "BpuMfColorSpace14EnableFormat", "BpuMfColorSpace14CurrentFormat");
                        SetControlBinding_SignalSource("BpuMfOutput13ModuleName", "BpuMfSignalSource14EnableFormat", "BpuMfSignalSource14CurrentFormat");

                        break;

                    case 0x0E:
                        SetControlBinding("BpuMfOutput14ModuleName", "BpuMfOutput14EnableFormat", "BpuMfOutput14CurrentFormat");
                        SetControlBinding_Oetf("BpuMfOutput14ModuleName", "BpuMfOetf15EnableFormat", "BpuMfOetf15CurrentFormat");
                        SetControlBinding_Look("BpuMfOutput14ModuleName", "BpuMfLook15EnableFormat", "BpuMfLook15CurrentFormat");
                        SetControlBinding_ColorSpace("BpuMfOutput14ModuleName", "BpuMfColorSpace15EnableFormat", "BpuMfColorSpace15CurrentFormat");
                        SetControlBinding_SignalSource("BpuMfOutput14ModuleName", "BpuMfSignalSource15EnableFormat", "BpuMfSignalSource15CurrentFormat");

                        break;

                    case 0x0F:
                        SetControlBinding("BpuMfOutput15ModuleName", "BpuMfOutput15EnableFormat", "BpuMfOutput15CurrentFormat");
                        SetControlBinding_Oetf("BpuMfOutput15ModuleName", "BpuMfOetf16EnableFormat", "BpuMfOetf16CurrentFormat");
                        SetControlBinding_Look("BpuMfOutput15ModuleName", "BpuMfLook16EnableFormat", "BpuMfLook16CurrentFormat");
                        SetControlBinding_ColorSpace("BpuMfOutput15ModuleName", "BpuMfColorSpace16EnableFormat", "BpuMfColorSpace16CurrentFormat");
                        SetControlBinding_SignalSource("BpuMfOutput15ModuleName", "BpuMfSignalSource16EnableFormat", "BpuMfSignalSource16CurrentFormat");

                        break;

                    case 0x10:
                        SetControlBinding("BpuMfOutput16ModuleName", "BpuMfOutput16EnableFormat", "BpuMfOutput16CurrentFormat");
                        SetControlBinding_Oetf("BpuMfOutput16ModuleName", "BpuMfOetf17EnableFormat", "BpuMfOetf17CurrentFormat");
                        SetControlBinding_Look("BpuMfOutput16ModuleName", "BpuMfLook17EnableFormat", "BpuMfLook17CurrentFormat");
                        SetControlBinding_ColorSpace("BpuMfOutput16ModuleName", "BpuMfColorSpace17EnableFormat", "BpuMfColorSpace17CurrentFormat");
                        SetControlBinding_SignalSource("BpuMfOutput16ModuleName", "BpuMfSignalSource17EnableFormat", "BpuMfSignalSource17CurrentFormat");

                        break;

                    case 0x11:
                        SetControlBinding("BpuMfOutput17ModuleName", "BpuMfOutput17EnableFormat", "BpuMfOutput17CurrentFormat");
                        SetControlBinding_Oetf("BpuMfOutput17ModuleName", "BpuMfOetf18EnableFormat", "BpuMfOetf18CurrentFormat");
                        SetControlBinding_Look("BpuMfOutput17ModuleName", "BpuMfLook18EnableFormat", "BpuMfLook18CurrentFormat");
                        SetControlBinding_ColorSpace("BpuMfOutput17ModuleName", "BpuMfColorSpace18EnableFormat", "BpuMfColorSpace18CurrentFormat");
                        SetControlBinding_SignalSource("BpuMfOutput17ModuleName", "BpuMfSignalSource18EnableFormat", "BpuMfSignalSource18CurrentFormat");

                        break;

                    case 0x12:
                        SetControlBinding("BpuMfOutput18ModuleName", "BpuMfOutput18EnableFormat", "BpuMfOutput18CurrentFormat");
                        SetControlBinding_Oetf("BpuMfOutput18ModuleName", "BpuMfOetf19EnableFormat", "BpuMfOetf19CurrentFormat");
                        SetControlBinding_Look("BpuMfOutput18ModuleName", "BpuMfLook19EnableFormat", "BpuMfLook19CurrentFormat");
                        SetControlBinding_ColorSpace("BpuMfOutput18ModuleName", "BpuMfColorSpace19EnableFormat", "BpuMfColorSpace19CurrentFormat");
                        SetControlBinding_SignalSource("BpuMfOutput18ModuleName", "BpuMfSignalSource19EnableFormat", "BpuMfSignalSource19CurrentFormat");

                        break;

                    case 0x13:
                        SetControlBinding("BpuMfOutput19ModuleName", "BpuMfOutput19EnableFormat", "BpuMfOutput19CurrentFormat");
                        SetControlBinding_Oetf("BpuMfOutput19ModuleName", "BpuMfOetf20EnableFormat", "BpuMfOetf20CurrentFormat");
                        SetControlBinding_Look("BpuMfOutput19ModuleName", "BpuMfLook20EnableFormat", "BpuMfLook20CurrentFormat");
                        SetControlBinding_ColorSpace("BpuMfOutput19ModuleName", "BpuMfColorSpace20EnableFormat", "BpuMfColorSpace20CurrentFormat");
                        SetControlBinding_SignalSource("BpuMfOutput19ModuleName", "BpuMfSignalSource20EnableFormat", "BpuMfSignalSource20CurrentFormat");

                        break;

                    case 0x14:
                        SetControlBinding("BpuMfOutput20ModuleName", "BpuMfOutput20EnableFormat", "BpuMfOutput20CurrentFormat");
                        SetControlBinding_Oetf("BpuMfOutput20ModuleName", "BpuMfOetf21EnableFormat", "BpuMfOetf21CurrentFormat");
                        SetControlBinding_Look("BpuMfOutput20ModuleName", "BpuMfLook21EnableFormat", "BpuMfLook21CurrentFormat");
                        SetControlBinding_ColorSpace("BpuMfOutput20ModuleName", "BpuMfColorSpace21EnableFormat", "BpuMfColorSpace21CurrentFormat");
                        SetControlBinding_SignalSource("BpuMfOutput20ModuleName", "BpuMfSignalSource21EnableFormat", "BpuMfSignalSource21CurrentFormat");

                        break;

                    case 0x15:
                        SetControlBinding("BpuMfOutput21ModuleName", "BpuMfOutput21EnableFormat", "BpuMfOutput21CurrentFormat");
                        SetControlBinding_Oetf("BpuMfOutput21ModuleName", "BpuMfOetf22EnableFormat", "BpuMfOetf22CurrentFormat");
                        SetControlBinding_Look("BpuMfOutput21ModuleName", "BpuMfLook22EnableFormat", "BpuMfLook22CurrentFormat");
                        SetControlBinding_ColorSpace("BpuMfOutput21ModuleName", "BpuMfColorSpace22EnableFormat", "BpuMfColorSpace22CurrentFormat");
                        SetControlBinding_SignalSource("BpuMfOutput21ModuleName", "BpuMfSignalSource22EnableFormat", "BpuMfSignalSource22CurrentFormat");

                        break;

                    case 0x16:
                        SetControlBinding("BpuMfOutput22ModuleName", "BpuMfOutput22EnableFormat", "BpuMfOutput22CurrentFormat");
                        SetControlBinding_Oetf("BpuMfOutput22ModuleName", "BpuMfOetf23EnableFormat", "BpuMfOetf23CurrentFormat");
                        SetControlBinding_Look("BpuMfOutput22ModuleName", "BpuMfLook23EnableFormat", "BpuMfLook23CurrentFormat");
                        SetControlBinding_ColorSpace("BpuMfOutput22ModuleName", "BpuMfColorSpace23EnableFormat", "BpuMfColorSpace23CurrentFormat");
                        SetControlBinding_SignalSource("BpuMfOutput22ModuleName", "BpuMfSignalSource23EnableFormat", "BpuMfSignalSource23CurrentFormat");

                        break;

                    case 0x17:
                        SetControlBinding("BpuMfOutput23ModuleName", "BpuMfOutput23EnableFormat", "BpuMfOutput23CurrentFormat");
                        SetControlBinding_Oetf("BpuMfOutput23ModuleName", "BpuMfOetf24EnableFormat", "BpuMfOetf24CurrentFormat");
                        SetControlBinding_Look("BpuMfOutput23ModuleName", "BpuMfLook24EnableFormat", "BpuMfLook24CurrentFormat");
                        SetControlBinding_ColorSpace("BpuMfOutput23ModuleName", "BpuMfColorSpace24EnableFormat", "BpuMfColorSpace24CurrentFormat");
                        SetControlBinding_SignalSource("BpuMfOutput23ModuleName", "BpuMfSignalSource24EnableFormat", "BpuMfSignalSource24CurrentFormat");

                        break;

                    case 0x18:
                        SetControlBinding("BpuMfOutput24ModuleName", "BpuMfOutput24EnableFormat", "BpuMfOutput24CurrentFormat");
                        SetControlBinding_Oetf("BpuMfOutput24ModuleName", "BpuMfOetf25EnableFormat", "BpuMfOetf25CurrentFormat");
                        SetControlBinding_Look("BpuMfOutput24ModuleName", "BpuMfLook25EnableFormat", "BpuMfLook25CurrentFormat");
                        SetControlBinding_ColorSpace("BpuMfOutput24ModuleName", "BpuMfColorSpace25EnableFormat", "BpuMfColorSpace25CurrentFormat");
                        SetControlBinding_SignalSource("BpuMfOutput24ModuleName", "BpuMfSignalSource25EnableFormat", "BpuMfSignalSource25CurrentFormat");

                        break;

                    case 0x19:
                        SetControlBinding("BpuMfOutput25ModuleName", "BpuMfOutput25EnableFormat", "BpuMfOutput25CurrentFormat");
                        SetControlBinding_Oetf("BpuMfOutput25ModuleName", "BpuMfOetf26EnableFormat", "BpuMfOetf26CurrentFormat");
                        SetControlBinding_Look("BpuMfOutput25ModuleName", "BpuMfLook26EnableFormat", "BpuMfLook26CurrentFormat");
                        SetControlBinding_ColorSpace("BpuMfOutput25ModuleName", "BpuMfColorSpace26EnableFormat", "BpuMfColorSpace26CurrentFormat");
                        SetControlBinding_SignalSource("BpuMfOutput25ModuleName", "BpuMfSignalSource26EnableFormat", "BpuMfSignalSource26CurrentFormat");

                        break;

                    case 0x1A:
                        SetControlBinding("BpuMfOutput26ModuleName", "BpuMfOutput26EnableFormat", "BpuMfOutput26CurrentFormat");
                        SetControlBinding_Oetf("BpuMfOutput26ModuleName", "BpuMfOetf27EnableFormat", "BpuMfOetf27CurrentFormat");
                        SetControlBinding_Look("BpuMfOutput26ModuleName", "BpuMfLook27EnableFormat", "BpuMfLook27CurrentFormat");
                        SetControlBinding_ColorSpace("BpuMfOutput26ModuleName", "BpuMfColorSpace27EnableFormat", "BpuMfColorSpace27CurrentFormat");
                        SetControlBinding_SignalSource("BpuMfOutput26ModuleName", "BpuMfSignalSource27EnableFormat", "BpuMfSignalSource27CurrentFormat");

                        break;

                    case 0x1B:
                        SetControlBinding("BpuMfOutput27ModuleName", "BpuMfOutput27EnableFormat", "BpuMfOutput27CurrentFormat");
                        SetControlBinding_Oetf("BpuMfOutput27ModuleName", "BpuMfOetf28EnableFormat", "BpuMfOetf28CurrentFormat");
                        SetControlBinding_Look("BpuMfOutput27ModuleName", "BpuMfLook28EnableFormat", "BpuMfLook28CurrentFormat");
                        SetControlBinding_ColorSpace("BpuMfOutput27ModuleName", "BpuMfColorSpace28EnableFormat", "BpuMfColorSpace28CurrentFormat");
                        SetControlBinding_SignalSource("BpuMfOutput27ModuleName", "BpuMfSignalSource28EnableFormat", "BpuMfSignalSource28CurrentFormat");

                        break;

                    case 0x1C:
                        SetControlBinding("BpuMfOutput28ModuleName", "BpuMfOutput28EnableFormat", "BpuMfOutput28CurrentFormat");
                        SetControlBinding_Oetf("BpuMfOutput28ModuleName", "BpuMfOetf29EnableFormat", "BpuMfOetf29CurrentFormat");
                        SetControlBinding_Look("BpuMfOutput28ModuleName", "BpuMfLook29EnableFormat", "BpuMfLook29CurrentFormat");
                        SetControlBinding_ColorSpace("BpuMfOutput28ModuleName", "BpuMfColorSpace29EnableFormat", "BpuMfColorSpace29CurrentFormat");
                        SetControlBinding_SignalSource("BpuMfOutput28ModuleName", "BpuMfSignalSource29EnableFormat", "BpuMfSignalSource29CurrentFormat");

                        break;

                    case 0x1D:
                        SetControlBinding("BpuMfOutput29ModuleName", "BpuMfOutput29EnableFormat", "BpuMfOutput29CurrentFormat");
                        SetControlBinding_Oetf("BpuMfOutput29ModuleName", "BpuMfOetf30EnableFormat", "BpuMfOetf30CurrentFormat");
                        SetControlBinding_Look("BpuMfOutput29ModuleName", "BpuMfLook30EnableFormat", "BpuMfLook30CurrentFormat");
                        SetControlBinding_ColorSpace("BpuMfOutput29ModuleName", "BpuMfColorSpace30EnableFormat", "BpuMfColorSpace30CurrentFormat");
                        SetControlBinding_SignalSource("BpuMfOutput29ModuleName", "BpuMfSignalSource30EnableFormat", "BpuMfSignalSource30CurrentFormat");

                        break;

                    case 0x1E:
                        SetControlBinding("BpuMfOutput30ModuleName", "BpuMfOutput30EnableFormat", "BpuMfOutput30CurrentFormat");
                        SetControlBinding_Oetf("BpuMfOutput30ModuleName", "BpuMfOetf31EnableFormat", "BpuMfOetf31CurrentFormat");
                        SetControlBinding_Look("BpuMfOutput30ModuleName", "BpuMfLook31EnableFormat", "BpuMfLook31CurrentFormat");
                        SetControlBinding_ColorSpace("BpuMfOutput30ModuleName", "BpuMfColorSpace31EnableFormat", "BpuMfColorSpace31CurrentFormat");
                        SetControlBinding_SignalSource("BpuMfOutput30ModuleName", "BpuMfSignalSource31EnableFormat", "BpuMfSignalSource31CurrentFormat");

                        break;

                    case 0x1F:
                        SetControlBinding("BpuMfOutput31ModuleName", "BpuMfOutput31EnableFormat", "BpuMfOutput31CurrentFormat");
                        SetControlBinding_Oetf("BpuMfOutput31ModuleName", "BpuMfOetf32EnableFormat", "BpuMfOetf32CurrentFormat");
                        SetControlBinding_Look("BpuMfOutput31ModuleName", "BpuMfLook32EnableFormat", "BpuMfLook32CurrentFormat");
                        SetControlBinding_ColorSpace("BpuMfOutput31ModuleName", "BpuMfColorSpace32EnableFormat", "BpuMfColorSpace32CurrentFormat");
                        SetControlBinding_SignalSource("BpuMfOutput31ModuleName", "BpuMfSignalSource32EnableFormat", "BpuMfSignalSource32CurrentFormat");

                        break;

                    // This is the last index handled, Output32 with set 33. Index 0x21 and above
                    // fall through the switch with nothing bound beyond the version.
                    case 0x20:
                        SetControlBinding("BpuMfOutput32ModuleName", "BpuMfOutput32EnableFormat", "BpuMfOutput32CurrentFormat");
                        SetControlBinding_Oetf("BpuMfOutput32ModuleName", "BpuMfOetf33EnableFormat", "BpuMfOetf33CurrentFormat");
                        SetControlBinding_Look("BpuMfOutput32ModuleName", "BpuMfLook33EnableFormat", "BpuMfLook33CurrentFormat");
                        SetControlBinding_ColorSpace("BpuMfOutput32ModuleName", "BpuMfColorSpace33EnableFormat", "BpuMfColorSpace33CurrentFormat");
                        SetControlBinding_SignalSource("BpuMfOutput32ModuleName", "BpuMfSignalSource33EnableFormat", "BpuMfSignalSource33CurrentFormat");

                        break;
                }
            }
        }

        /// <summary>
        /// Builds the first item's bindings and the panel's visibility from three property names of
        /// the chosen output. name supplies the label, the last input of the enable check and the
        /// second input of the visibility check. list supplies the selectable entries, and value
        /// supplies the current entry shown on the button. Every binding reads one-way from
        /// CnaValueArray[m_cameraNo], so the caller must already have set a non-negative
        /// m_cameraNo.
        /// </summary>
        private void SetControlBinding(string name, string list, string value)
        {
            // Label
            Binding labelBinding = new Binding(name);
            labelBinding.Source = m_cna.CnaValueArray[m_cameraNo];
            labelBinding.Mode = BindingMode.OneWay;
            labelBinding.Converter = new BpuMultiFormatCnaStringValueToStringConverter();
            // m_index is passed as ConverterParameter, so the converter receives both the
            // module-name value and the output this panel serves.
            labelBinding.ConverterParameter = m_index;


            BindingOperations.SetBinding(BpuMFitem.LabelControl, Label.ContentProperty, labelBinding);

            // List
            Binding listCollection = new Binding(list);
            listCollection.Source = m_cna.CnaValueArray[m_cameraNo];
            listCollection.Mode = BindingMode.OneWay;
            // The array-valued property goes through a converter into the item's StepDataArray,
            // from which the item builds its selectable steps.
            listCollection.Converter = new CnaMultiFormatArrayValueToStepDataArrayConverter();
            BindingOperations.SetBinding(BpuMFitem, MsuStepItem.MsuStepItemControl.StepDataArrayProperty, listCollection);

            // Button
            Binding valueBinding = new Binding(value);
            valueBinding.Source = m_cna.CnaValueArray[m_cameraNo];
            valueBinding.Mode = BindingMode.OneWay;
            // The current value reaches the button as text through a converter. The binding is
            // one-way, so the displayed text follows the camera entry's current value.
            valueBinding.Converter = new CnaMultiFormatValueToStringConverter();
            BindingOperations.SetBinding(BpuMFitem, MsuStepItem.MsuStepItemControl.ButtonContentProperty, valueBinding);

            // Enable & Visibility

            //  Enable
            MultiBinding enableCollection = new MultiBinding();
            Collection<BindingBase> collection = enableCollection.Bindings;
            // AddBindingCollection adds the enable inputs in a fixed order: Connect, CameraPower,
            // ReservePanelActive, Parallel, ReserveIrisMbActive, then the module name. A
            // MultiBinding converter receives its values in that order.
            AddBindingCollection(collection, name);
            // A new converter instance is created for each MultiBinding, so the items share no
            // converter state.
            enableCollection.Converter = new EnableMultiValueConverter();
            enableCollection.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(BpuMFitem, MsuStepItem.MsuStepItemControl.EnableProperty, enableCollection);

            //  Visibility (MF_VERは、カメラからの入力フォーマットによって2.0～3.0まで変化する)
            MultiBinding visibilityCollection = new MultiBinding();
            Collection<BindingBase> visibilityBindingCollection = visibilityCollection.Bindings;
            // The visibility converter receives its values in the order BpuMfVersion, then the
            // module name, with m_index as its parameter.
            Binding cameraTransmitVersionBinding = new Binding("BpuMfVersion");
            cameraTransmitVersionBinding.Source = m_cna.CnaValueArray[m_cameraNo];
            cameraTransmitVersionBinding.Mode = BindingMode.OneWay;
            visibilityBindingCollection.Add(cameraTransmitVersionBinding);
            Binding cameraTransmitEnableFormatBinding = new Binding(name);
            cameraTransmitEnableFormatBinding.Source = m_cna.CnaValueArray[m_cameraNo];
            cameraTransmitEnableFormatBinding.Mode = BindingMode.OneWay;
            visibilityBindingCollection.Add(cameraTransmitEnableFormatBinding);
            visibilityCollection.Converter = new BpuMultiFormatVisibilityMultiValueConverter();
            visibilityCollection.ConverterParameter = m_index;
            // Bound on the panel itself rather than on an item, so the result shows or hides all
            // five items together. It is built only in this method, so only the first item group
            // sets it.
            BindingOperations.SetBinding(this, MsuBpuMultiFormatPanelControl.VisibilityProperty, visibilityCollection);

            // MenuZoomScale
            Binding menuZoomScaleBinding = new Binding("ZoomScale");
            // ZoomScale comes from m_cna rather than from the camera entry, so it does not change
            // with the selected camera. Every item binds it the same way.
            menuZoomScaleBinding.Source = m_cna;
            menuZoomScaleBinding.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(BpuMFitem, MsuStepItem.MsuStepItemControl.MenuZoomScaleProperty, menuZoomScaleBinding);
        }

        /// <summary>
        /// Appends the shared enable inputs to a MultiBinding's list. Nothing is added when
        /// m_cameraNo is negative, which leaves the MultiBinding empty. propertyName is appended
        /// last only when it is neither null nor empty, so a caller passing no name gets five
        /// inputs instead of six. Example: SetControlBinding_Oetf for index 0 adds the five status
        /// bindings and BpuMfCameraTransmitModuleName, six in all.
        /// </summary>
        private void AddBindingCollection(Collection<BindingBase>bindings, string propertyName)
        {
            if (0 <= m_cameraNo)
            {
                // CameraTransmit - Connect
                Binding connectBinding = new Binding("Connect");
                connectBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                connectBinding.Mode = BindingMode.OneWay;
                bindings.Add(connectBinding);

                // CameraTransmit - CameraPower
                Binding cameraPowerBinding = new Binding("CameraPower");
                cameraPowerBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                cameraPowerBinding.Mode = BindingMode.OneWay;
                bindings.Add(cameraPowerBinding);

                // CameraTransmit - ReservePanelActive
                Binding reservePanelBinding = new Binding("ReservePanelActive");
                reservePanelBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                reservePanelBinding.Mode = BindingMode.OneWay;
                bindings.Add(reservePanelBinding);

                // CameraTransmit - Parallel
                Binding parallelBinding = new Binding("Parallel");
                parallelBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                parallelBinding.Mode = BindingMode.OneWay;
                bindings.Add(parallelBinding);

                // CameraTransmit - ReserveIrisMbActive
                Binding reserveIrisMbBinding = new Binding("ReserveIrisMbActive");
                reserveIrisMbBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                reserveIrisMbBinding.Mode = BindingMode.OneWay;
                bindings.Add(reserveIrisMbBinding);

                // The per-output property goes last, so the five status inputs keep positions 0 to
                // 4 for every item.
                if (!string.IsNullOrEmpty(propertyName))
                {
                    Binding binding = new Binding(propertyName);
                    binding.Source = m_cna.CnaValueArray[m_cameraNo];
                    binding.Mode = BindingMode.OneWay;
                    bindings.Add(binding);
                }
            }
        }

        /// <summary>
        /// Binds the OETF item. list and value are the OETF set's entry and current-value
        /// properties, while name is the output's module name, used only as the last enable input.
        /// Unlike SetControlBinding, this method sets no label and no visibility.
        /// </summary>
        private void SetControlBinding_Oetf(string name, string list, string value)
        {
            Binding listCollection = new Binding(list);
            listCollection.Source = m_cna.CnaValueArray[m_cameraNo];
            listCollection.Mode = BindingMode.OneWay;
            listCollection.Converter = new CnaMultiFormatArrayValueToStepDataArrayConverter();
            BindingOperations.SetBinding(BpuMFoetf, MsuStepItem.MsuStepItemControl.StepDataArrayProperty, listCollection);

            // Button
            Binding valueBinding = new Binding(value);
            valueBinding.Source = m_cna.CnaValueArray[m_cameraNo];
            valueBinding.Mode = BindingMode.OneWay;
            valueBinding.Converter = new CnaMultiFormatValueToStringConverter();
            BindingOperations.SetBinding(BpuMFoetf, MsuStepItem.MsuStepItemControl.ButtonContentProperty, valueBinding);

            //  Enable
            MultiBinding enableCollection = new MultiBinding();
            Collection<BindingBase> collection = enableCollection.Bindings;
            AddBindingCollection(collection, name);
            enableCollection.Converter = new EnableMultiValueConverter();
            enableCollection.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(BpuMFoetf, MsuStepItem.MsuStepItemControl.EnableProperty, enableCollection);

            // MenuZoomScale
            Binding menuZoomScaleBinding = new Binding("ZoomScale");
            menuZoomScaleBinding.Source = m_cna;
            menuZoomScaleBinding.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(BpuMFoetf, MsuStepItem.MsuStepItemControl.MenuZoomScaleProperty, menuZoomScaleBinding);
        }

        /// <summary>
        /// Same structure as SetControlBinding_Oetf, aimed at BpuMFlook with the look set's entry
        /// and current-value names. Its enable check likewise ends with the output's module name
        /// rather than a look-specific property.
        /// </summary>
        private void SetControlBinding_Look(string name, string list, string value)
        {
            Binding listCollection = new Binding(list);
            listCollection.Source = m_cna.CnaValueArray[m_cameraNo];
            listCollection.Mode = BindingMode.OneWay;
            listCollection.Converter = new CnaMultiFormatArrayValueToStepDataArrayConverter();
            BindingOperations.SetBinding(BpuMFlook, MsuStepItem.MsuStepItemControl.StepDataArrayProperty, listCollection);

            // Button
            Binding valueBinding = new Binding(value);
            valueBinding.Source = m_cna.CnaValueArray[m_cameraNo];
            valueBinding.Mode = BindingMode.OneWay;
            valueBinding.Converter = new CnaMultiFormatValueToStringConverter();
            BindingOperations.SetBinding(BpuMFlook, MsuStepItem.MsuStepItemControl.ButtonContentProperty, valueBinding);

            //  Enable
            MultiBinding enableCollection = new MultiBinding();
            Collection<BindingBase> collection = enableCollection.Bindings;
            AddBindingCollection(collection, name);
            enableCollection.Converter = new EnableMultiValueConverter();
            enableCollection.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(BpuMFlook, MsuStepItem.MsuStepItemControl.EnableProperty, enableCollection);


            // MenuZoomScale
            Binding menuZoomScaleBinding = new Binding("ZoomScale");
            menuZoomScaleBinding.Source = m_cna;
            menuZoomScaleBinding.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(BpuMFlook, MsuStepItem.MsuStepItemControl.MenuZoomScaleProperty, menuZoomScaleBinding);
        }

        /// <summary>
        /// Binds BpuMFcspace to the color space set's entry and current-value properties. As with
        /// the other per-set items, only the list, button, enable and zoom bindings are made; no
        /// label binding is set here.
        /// </summary>
        private void SetControlBinding_ColorSpace(string name, string list, string value)
        {
            Binding listCollection = new Binding(list);
            listCollection.Source = m_cna.CnaValueArray[m_cameraNo];
            listCollection.Mode = BindingMode.OneWay;
            listCollection.Converter = new CnaMultiFormatArrayValueToStepDataArrayConverter();
            BindingOperations.SetBinding(BpuMFcspace, MsuStepItem.MsuStepItemControl.StepDataArrayProperty, listCollection);

            // Button
            Binding valueBinding = new Binding(value);
            valueBinding.Source = m_cna.CnaValueArray[m_cameraNo];
            valueBinding.Mode = BindingMode.OneWay;
            valueBinding.Converter = new CnaMultiFormatValueToStringConverter();
            BindingOperations.SetBinding(BpuMFcspace, MsuStepItem.MsuStepItemControl.ButtonContentProperty, valueBinding);

            //  Enable
            MultiBinding enableCollection = new MultiBinding();
            Collection<BindingBase> collection = enableCollection.Bindings;
            AddBindingCollection(collection, name);
            enableCollection.Converter = new EnableMultiValueConverter();
            enableCollection.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(BpuMFcspace, MsuStepItem.MsuStepItemControl.EnableProperty, enableCollection);

            // MenuZoomScale
            Binding menuZoomScaleBinding = new Binding("ZoomScale");
            menuZoomScaleBinding.Source = m_cna;
            menuZoomScaleBinding.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(BpuMFcspace, MsuStepItem.MsuStepItemControl.MenuZoomScaleProperty, menuZoomScaleBinding);
        }

        /// <summary>
        /// Binds BpuMFssource to the signal source set's entry and current-value properties, the
        /// shared enable inputs ending in the module name, and ZoomScale. SetCameraNo clears
        /// exactly these four bindings on this item before the next rebind.
        /// </summary>
        private void SetControlBinding_SignalSource(string name, string list, string value)
        {
            Binding listCollection = new Binding(list);
            listCollection.Source = m_cna.CnaValueArray[m_cameraNo];
            listCollection.Mode = BindingMode.OneWay;
            listCollection.Converter = new CnaMultiFormatArrayValueToStepDataArrayConverter();
            BindingOperations.SetBinding(BpuMFssource, MsuStepItem.MsuStepItemControl.StepDataArrayProperty, listCollection);

            // Button
            Binding valueBinding = new Binding(value);
            valueBinding.Source = m_cna.CnaValueArray[m_cameraNo];
            valueBinding.Mode = BindingMode.OneWay;
            valueBinding.Converter = new CnaMultiFormatValueToStringConverter();
            BindingOperations.SetBinding(BpuMFssource, MsuStepItem.MsuStepItemControl.ButtonContentProperty, valueBinding);

            //  Enable
            MultiBinding enableCollection = new MultiBinding();
            Collection<BindingBase> collection = enableCollection.Bindings;
            AddBindingCollection(collection, name);
            enableCollection.Converter = new EnableMultiValueConverter();
            enableCollection.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(BpuMFssource, MsuStepItem.MsuStepItemControl.EnableProperty, enableCollection);

            // MenuZoomScale
            Binding menuZoomScaleBinding = new Binding("ZoomScale");
            menuZoomScaleBinding.Source = m_cna;
            menuZoomScaleBinding.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(BpuMFssource, MsuStepItem.MsuStepItemControl.MenuZoomScaleProperty, menuZoomScaleBinding);
        }

        /// <summary>
        /// Sends the chosen step as the output's format. It sends only when m_version is MFV3 or
        /// later, comparing the enum by its underlying order, and only when Cnalib.IndexToMfV2Type
        /// maps m_index to a known type. Otherwise the selection is dropped with no feedback. The
        /// byte value is passed on unchanged, with null as the last argument.
        /// </summary>
        private void BpuMFitem_ChangeStep(MsuStepItem.MsuStepItemControl sender, byte value)
        {
            // m_version starts at MFV3, so this check passes before any version value has arrived.
            if (MultiFormatVersionType.MFN_NEW_VER2 <= m_version)
            {
                // The mapping uses the same m_index that chose the bound property names, so the
                // selection goes to the output this panel shows.
                MultiFormat2StatusType mfv2Type = Cnalib.IndexToMfV2Type(m_index);

                if (mfv2Type != MultiFormat2StatusType.MF2_NO_STATUS)
                {
                    m_cna.SelectBpuMfItemFormat(mfv2Type, value, null);
                }
            }
        }

        /// <summary>
        /// Maps m_index through Cnalib.IndexToMfnType and sends the step as the OETF selection.
        /// Unlike the item handler, it checks no version; an unknown mapping sends nothing.
        /// </summary>
        private void BpuMFoetf_ChangeStep(MsuStepItem.MsuStepItemControl sender, byte value)
        {
            MultiFormatNewStatusType mfnType = Cnalib.IndexToMfnType(m_index);

            if (mfnType != MultiFormatNewStatusType.MFN_NO_STATUS)
            {
                m_cna.SelectBpuOetfItemFormat(mfnType, value, null);
            }
        }

        /// <summary>
        /// Same flow as the OETF handler, sending the step through SelectBpuLookItemFormat. It uses
        /// the same index mapping, so all four per-set handlers address the output this panel is
        /// bound to.
        /// </summary>
        private void BpuMFlook_ChangeStep(MsuStepItem.MsuStepItemControl sender, byte value)
        {
            MultiFormatNewStatusType mfnType = Cnalib.IndexToMfnType(m_index);

            if (mfnType != MultiFormatNewStatusType.MFN_NO_STATUS)
            {
                m_cna.SelectBpuLookItemFormat(mfnType, value, null);
            }
        }

        /// <summary>
        /// Sends the color space step through SelectBpuColorSpaceItemFormat after the same index
        /// mapping. An m_index of -1, before Initialize, also goes through the mapping, and only an
        /// MFVnUnKnown result stops the call.
        /// </summary>
        private void BpuMFcspace_ChangeStep(MsuStepItem.MsuStepItemControl sender, byte value)
        {
            MultiFormatNewStatusType mfnType = Cnalib.IndexToMfnType(m_index);

            if (mfnType != MultiFormatNewStatusType.MFN_NO_STATUS)
            {
                m_cna.SelectBpuColorSpaceItemFormat(mfnType, value, null);
            }
        }

        /// <summary>
        /// Last of the four per-set handlers: it maps m_index, skips MFVnUnKnown, and passes the
        /// byte value and null to SelectBpuSignalSourceItemFormat.
        /// </summary>
        private void BpuMFssource_ChangeStep(MsuStepItem.MsuStepItemControl sender, byte value)
        {
            MultiFormatNewStatusType mfnType = Cnalib.IndexToMfnType(m_index);

            if (mfnType != MultiFormatNewStatusType.MFN_NO_STATUS)
            {
                m_cna.SelectBpuSignalSourceItemFormat(mfnType, value, null);
            }
        }
    }
}
