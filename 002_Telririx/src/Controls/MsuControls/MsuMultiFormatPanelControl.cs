/*
 * Shows and edits one multi-format output of the selected camera through five step items: the
 * format item, OETF, look, colour space and signal source. Initialize stores the library object,
 * the msu object and an output index, and binds the msu's camera number to this panel. Every
 * change of that number arms a short timer, and its tick calls SetCameraNo. SetCameraNo removes
 * all bindings to the previous camera and, for a valid number, rebinds each item to that camera's
 * value object, using property names chosen by the output index. Operator steps come back through
 * the ChangeStep handlers, which map the output index to a library type and send the chosen value
 * through m_cna.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;
using Telririx.Common;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using Telririx.Controls.MsuStepItem;

namespace Telririx.Controls.MsuControls
{
    public partial class MsuMultiFormatPanelControl : UserControl
    {
        /// <summary>
        /// Camera number taken from the msu object, registered under the name MsuCameraNo, which is
        /// also the path Initialize binds to on m_msu. The default of -1 matches m_cameraNo's
        /// starting value, and any negative number leaves the items unbound. Its change callback
        /// only arms the delay timer, so the timer must exist before this value can change.
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty = DependencyProperty.Register("MsuCameraNo",
            typeof (int), typeof (MsuMultiFormatPanelControl), new PropertyMetadata(-1, OnCameraNoChanged));

        /// <summary>
        /// Multi-format version of the bound camera, bound in SetCameraNo to that camera's
        /// MfVersion. Its change callback copies the inner m_value into m_version, which
        /// MFitem_ChangeStep reads to pick the command it sends. The metadata gives no default
        /// value.
        /// </summary>
        public static readonly DependencyProperty MultiFormatVersionProperty =
            DependencyProperty.Register("MultiFormatVersion", typeof (CnaMFormatVersionValue),
                typeof (MsuMultiFormatPanelControl), new PropertyMetadata(OnMultiFormatVersionChanged));

        /// <summary>
        /// Library object that holds per-camera values in CnaValueArray, the ZoomScale used by
        /// every item and the Select methods that send the operator's choices; null until
        /// Initialize runs.
        /// </summary>
        private Cnalib m_cna;
        /// <summary>
        /// Delays the rebinding after a camera number change; the pending number travels in its
        /// Tag.
        /// </summary>
        private DispatcherTimer m_cameraChangeTimer;
        /// <summary>
        /// Camera whose value object the items are bound to; a negative value means none, and
        /// SetCameraNo then binds nothing.
        /// </summary>
        private int m_cameraNo = -1;
        /// <summary>
        /// Output this panel shows, fixed by Initialize: 0 is the system item, 1 the camera
        /// transmit item, and 2 to 33 the outputs MfOutput1 to MfOutput32. It is also passed as a
        /// converter parameter to the label and visibility bindings, and is mapped to a library
        /// type when the operator steps.
        /// </summary>
        private int m_index = -1;
        /// <summary>
        /// Source object of the camera number binding; only Initialize uses it.
        /// </summary>
        private object m_msu;
        /// <summary>
        /// Starts at V1, so until a version arrives from the camera, MFitem_ChangeStep takes the V1
        /// path for every index other than 0.
        /// </summary>
        private MultiFormatVersionType m_version = MultiFormatVersionType.MFN_OLD_VER;

        /// <summary>
        /// InitializeComponent builds the five step items from the markup; Initialize must be
        /// called afterwards before the panel can bind or send anything.
        /// </summary>
        public MsuMultiFormatPanelControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must run once before the panel is used, because every binding and every step handler
        /// depends on m_cna and m_index. The timer is created and wired before the camera number
        /// binding is set, because setting that binding can raise OnCameraNoChanged at once, and
        /// that callback starts the timer.
        /// </summary>
        public void Initialize(Cnalib cna, object msu, int index)
        {
            // Kept for every later binding and for every Select call in the step handlers.
            m_cna = cna;
            m_msu = msu;
            // Only Initialize sets this; SetCameraNo and the step handlers read it.
            m_index = index;

            m_cameraChangeTimer = new DispatcherTimer();
            m_cameraChangeTimer.Tick += CameraChangeTimer_Tick;
            // The 10 ms interval moves the rebinding out of the property change callback onto a
            // later dispatcher pass. Changes that arrive before the tick only overwrite Tag, so
            // the tick applies the latest number. For example, if the number goes to 2 and then to
            // 4 before the tick, Tag ends as 4 and camera 4 is bound.
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            // One-way: the panel only follows the msu's camera number and never writes it back.
            var binding = new Binding("MsuCameraNo")
            {
                Source = m_msu,
                Mode = BindingMode.OneWay
            };
            // If the msu already holds a number other than -1, the callback fires here and the
            // first rebinding is queued.
            BindingOperations.SetBinding(this, CameraNoProperty, binding);

            // All five items start disabled. The Enable bindings that SetCameraNo sets later take
            // over from these local values.
            MFitem.Enable = false;
            MFoetf.Enable = false;
            MFlook.Enable = false;
            MFcspace.Enable = false;
            MFssource.Enable = false;
        }

        /// <summary>
        /// Runs for every change of MsuCameraNo, including the first value delivered by the binding
        /// in Initialize. It does not rebind directly: it stores the new number in the timer's Tag
        /// and starts the timer, and the tick then calls SetCameraNo.
        /// </summary>
        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // The callback is static, so the panel instance comes from the object whose property
            // changed.
            MsuMultiFormatPanelControl _this = (MsuMultiFormatPanelControl) obj;
            // Reading the value back from the object gives the same number as args.NewValue.
            int cameraNo = (int) obj.GetValue(CameraNoProperty);

            // カメラ番号更新ディレイ用にタイマをスタートする
            _this.m_cameraChangeTimer.Tag = cameraNo;
            // Starting the timer is the only work done in the callback; the bindings themselves
            // are rebuilt in the tick.
            _this.m_cameraChangeTimer.Start();
        }

        /// <summary>
        /// Fires on the dispatcher thread after the delay, turns the timer off so that it runs once
        /// per burst of changes, and applies the number saved in Tag.
        /// </summary>
        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            DispatcherTimer timer = sender as DispatcherTimer;
            // Stopping first means the next camera change starts a new delay, instead of this
            // timer ticking again with the same Tag.
            timer.Stop();

            // Tag always holds an int here, because OnCameraNoChanged is the only code that sets
            // it, and it sets Tag before starting the timer.
            int cameraNo = (int)timer.Tag;

            // From here the rebinding runs outside the property change callback.
            SetCameraNo(cameraNo);
        }

        /// <summary>
        /// Keeps m_version in step with the bound camera's MfVersion, so the step handler does not
        /// need to read the dependency property.
        /// </summary>
        private static void OnMultiFormatVersionChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuMultiFormatPanelControl _this = (MsuMultiFormatPanelControl) obj;

            // Only the m_value field of the bound version object is kept.
            _this.m_version = ((CnaMFormatVersionValue) obj.GetValue(MultiFormatVersionProperty)).m_value;
        }

        /// <summary>
        /// Rebinds the whole panel to a new camera. It first removes every binding set by an
        /// earlier call, so no item keeps following the previous camera's value object. Then, for a
        /// number of 0 or more, it binds the version and calls the four binding methods chosen by
        /// m_index. Example: a change from camera 3 to camera 5 with m_index 2 clears the camera 3
        /// bindings and binds MFitem to MfOutput1ModuleName, MfOutput1EnableFormat and
        /// MfOutput1CurrentFormat of CnaValueArray[5].
        /// </summary>
        private void SetCameraNo(int cameraNo)
        {
            // Stored before the bindings are rebuilt, since every binding method reads m_cameraNo
            // as its index.
            m_cameraNo = cameraNo;
            // ClearBinding also clears the local value, so each cleared property falls back to its
            // default rather than to a value set earlier, such as the false Enable from
            // Initialize. The IsDataBound checks mean that on the first call, when nothing is
            // bound yet, these steps do nothing.
            if (BindingOperations.IsDataBound(this, MultiFormatVersionProperty))
            {
                BindingOperations.ClearBinding(this, MultiFormatVersionProperty);
            }
            // MFitem carries more bound properties than the other items: its label and caution
            // state, besides step data, button content, enable state and zoom scale.
            if (BindingOperations.IsDataBound(MFitem.LabelControl, ContentProperty))
            {
                BindingOperations.ClearBinding(MFitem.LabelControl, ContentProperty);
            }
            if (BindingOperations.IsDataBound(MFitem, MsuStepItemControl.StepDataArrayProperty))
            {
                BindingOperations.ClearBinding(MFitem, MsuStepItemControl.StepDataArrayProperty);
            }
            if (BindingOperations.IsDataBound(MFitem, MsuStepItemControl.ButtonContentProperty))
            {
                BindingOperations.ClearBinding(MFitem, MsuStepItemControl.ButtonContentProperty);
            }
            if (BindingOperations.IsDataBound(MFitem, MsuStepItemControl.CautionProperty))
            {
                BindingOperations.ClearBinding(MFitem, MsuStepItemControl.CautionProperty);
            }
            if (BindingOperations.IsDataBound(MFitem, MsuStepItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(MFitem, MsuStepItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(MFitem, VisibilityProperty))
            {
                BindingOperations.ClearBinding(MFitem, VisibilityProperty);
            }
            if (BindingOperations.IsDataBound(MFitem, MsuStepItemControl.MenuZoomScaleProperty))
            {
                BindingOperations.ClearBinding(MFitem, MsuStepItemControl.MenuZoomScaleProperty);
            }

            // The OETF, look, colour space and signal source items each carry only four bindings:
            // step data, button content, enable state and zoom scale, matching what their binding
            // methods set.
            if (BindingOperations.IsDataBound(MFoetf, MsuStepItemControl.StepDataArrayProperty))
            {
                BindingOperations.ClearBinding(MFoetf, MsuStepItemControl.StepDataArrayProperty);
            }
            if (BindingOperations.IsDataBound(MFoetf, MsuStepItemControl.ButtonContentProperty))
            {
                BindingOperations.ClearBinding(MFoetf, MsuStepItemControl.ButtonContentProperty);
            }
            if (BindingOperations.IsDataBound(MFoetf, MsuStepItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(MFoetf, MsuStepItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(MFoetf, MsuStepItemControl.MenuZoomScaleProperty))
            {
                BindingOperations.ClearBinding(MFoetf, MsuStepItemControl.MenuZoomScaleProperty);
            }

            // The same four bindings for the look item.
            if (BindingOperations.IsDataBound(MFlook, MsuStepItemControl.StepDataArrayProperty))
            {
                BindingOperations.ClearBinding(MFlook, MsuStepItemControl.StepDataArrayProperty);
            }
            if (BindingOperations.IsDataBound(MFlook, MsuStepItemControl.ButtonContentProperty))
            {
                BindingOperations.ClearBinding(MFlook, MsuStepItemControl.ButtonContentProperty);
            }
            if (BindingOperations.IsDataBound(MFlook, MsuStepItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(MFlook, MsuStepItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(MFlook, MsuStepItemControl.MenuZoomScaleProperty))
            {
                BindingOperations.ClearBinding(MFlook, MsuStepItemControl.MenuZoomScaleProperty);
            }

            // The same four bindings for the colour space item.
            if (BindingOperations.IsDataBound(MFcspace, MsuStepItemControl.StepDataArrayProperty))
            {
                BindingOperations.ClearBinding(MFcspace, MsuStepItemControl.StepDataArrayProperty);
            }
            if (BindingOperations.IsDataBound(MFcspace, MsuStepItemControl.ButtonContentProperty))
            {
                BindingOperations.ClearBinding(MFcspace, MsuStepItemControl.ButtonContentProperty);
            }
            if (BindingOperations.IsDataBound(MFcspace, MsuStepItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(MFcspace, MsuStepItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(MFcspace, MsuStepItemControl.MenuZoomScaleProperty))
            {
                BindingOperations.ClearBinding(MFcspace, MsuStepItemControl.MenuZoomScaleProperty);
            }

            // The same four bindings for the signal source item.
            if (BindingOperations.IsDataBound(MFssource, MsuStepItemControl.StepDataArrayProperty))
            {
                BindingOperations.ClearBinding(MFssource, MsuStepItemControl.StepDataArrayProperty);
            }
            if (BindingOperations.IsDataBound(MFssource, MsuStepItemControl.ButtonContentProperty))
            {
                BindingOperations.ClearBinding(MFssource, MsuStepItemControl.ButtonContentProperty);
            }
            if (BindingOperations.IsDataBound(MFssource, MsuStepItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(MFssource, MsuStepItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(MFssource, MsuStepItemControl.MenuZoomScaleProperty))
            {
                BindingOperations.ClearBinding(MFssource, MsuStepItemControl.MenuZoomScaleProperty);
            }

            // A negative number, such as the -1 default, leaves every item unbound after the
            // clearing above. Any other number is used directly as an index into CnaValueArray.
            if (0 <= m_cameraNo)
            {
                // Bound before the items, so the version callback can update m_version from the
                // new camera's MfVersion.
                var multiFormatVersionBinding = new Binding("MfVersion")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay
                };
                // Bound on the panel itself; the next camera change clears it again at the top of
                // this method.
                BindingOperations.SetBinding(this, MultiFormatVersionProperty, multiFormatVersionBinding);

                // Each case passes one output's property names to the four binding methods, and
                // all five calls share the module name, which feeds every item's enable state.
                // Cases 0 and 1 use the system and camera transmit names. From case 2 onward,
                // index n uses MfOutput(n - 1) names, and in every case the CCU OETF, look, colour
                // space and signal source properties carry suffix n + 1. An index outside 0 to 33
                // matches no case, so only the version binding is set.
                switch (m_index)
                {
                    case 0:
                        // Index 0 uses the system names with CCU suffix 1; MFitem_ChangeStep also
                        // handles this index apart from the others.
                        SetControlBinding("MfSystemModuleName", "MfSystemEnableFormat", "MfSystemCurrentFormat");
                        SetControlBinding_Oetf("MfSystemModuleName", "CcuMfOetf1EnableFormat", "CcuMfOetf1CurrentFormat");
                        SetControlBinding_Look("MfSystemModuleName", "CcuMfLook1EnableFormat", "CcuMfLook1CurrentFormat");
                        SetControlBinding_ColorSpace("MfSystemModuleName", "CcuMfColorSpace1EnableFormat", "CcuMfColorSpace1CurrentFormat");
                        SetControlBinding_SignalSource("MfSystemModuleName", "CcuMfSignalSource1EnableFormat", "CcuMfSignalSource1CurrentFormat");
                        break;
                    case 1:
                        // Index 1 uses the camera transmit names, with CCU suffix 2 for the other
                        // four items.
                        SetControlBinding("MfCameraTransmitModuleName", "MfCameraTransmitEnableFormat",
                            "MfCameraTransmitCurrentFormat");
                        SetControlBinding_Oetf("MfCameraTransmitModuleName", "CcuMfOetf2EnableFormat", "CcuMfOetf2CurrentFormat");
                        SetControlBinding_Look("MfCameraTransmitModuleName", "CcuMfLook2EnableFormat", "CcuMfLook2CurrentFormat");
                        SetControlBinding_ColorSpace("MfCameraTransmitModuleName", "CcuMfColorSpace2EnableFormat", "CcuMfColorSpace2CurrentFormat");
                        SetControlBinding_SignalSource("MfCameraTransmitModuleName", "CcuMfSignalSource2EnableFormat", "CcuMfSignalSource2CurrentFormat");
                        break;
                    case 2:
                        // First case of the output pattern: index 2 binds MfOutput1 names for the
                        // format item and suffix 3 for the CCU properties.
                        SetControlBinding("MfOutput1ModuleName", "MfOutput1EnableFormat", "MfOutput1CurrentFormat");
                        SetControlBinding_Oetf("MfOutput1ModuleName", "CcuMfOetf3EnableFormat", "CcuMfOetf3CurrentFormat");
                        SetControlBinding_Look("MfOutput1ModuleName", "CcuMfLook3EnableFormat", "CcuMfLook3CurrentFormat");
                        SetControlBinding_ColorSpace("MfOutput1ModuleName", "CcuMfColorSpace3EnableFormat", "CcuMfColorSpace3CurrentFormat");
                        SetControlBinding_SignalSource("MfOutput1ModuleName", "CcuMfSignalSource3EnableFormat", "CcuMfSignalSource3CurrentFormat");
                        break;
                    case 3:
                        SetControlBinding("MfOutput2ModuleName", "MfOutput2EnableFormat", "MfOutput2CurrentFormat");
                        SetControlBinding_Oetf("MfOutput2ModuleName", "CcuMfOetf4EnableFormat", "CcuMfOetf4CurrentFormat");
                        SetControlBinding_Look("MfOutput2ModuleName", "CcuMfLook4EnableFormat", "CcuMfLook4CurrentFormat");
                        SetControlBinding_ColorSpace("MfOutput2ModuleName", "CcuMfColorSpace4EnableFormat", "CcuMfColorSpace4CurrentFormat");
                        SetControlBinding_SignalSource("MfOutput2ModuleName", "CcuMfSignalSource4EnableFormat", "CcuMfSignalSource4CurrentFormat");
                        break;
                    case 4:
                        SetControlBinding("MfOutput3ModuleName", "MfOutput3EnableFormat", "MfOutput3CurrentFormat");
                        SetControlBinding_Oetf("MfOutput3ModuleName", "CcuMfOetf5EnableFormat", "CcuMfOetf5CurrentFormat");
                        SetControlBinding_Look("MfOutput3ModuleName", "CcuMfLook5EnableFormat", "CcuMfLook5CurrentFormat");
                        SetControlBinding_ColorSpace("MfOutput3ModuleName", "CcuMfColorSpace5EnableFormat", "CcuMfColorSpace5CurrentFormat");
                        SetControlBinding_SignalSource("MfOutput3ModuleName", "CcuMfSignalSource5EnableFormat", "CcuMfSignalSource5CurrentFormat");
                        break;
                    case 5:
                        SetControlBinding("MfOutput4ModuleName", "MfOutput4EnableFormat", "MfOutput4CurrentFormat");
                        SetControlBinding_Oetf("MfOutput4ModuleName", "CcuMfOetf6EnableFormat", "CcuMfOetf6CurrentFormat");
                        SetControlBinding_Look("MfOutput4ModuleName", "CcuMfLook6EnableFormat", "CcuMfLook6CurrentFormat");
                        SetControlBinding_ColorSpace("MfOutput4ModuleName", "CcuMfColorSpace6EnableFormat", "CcuMfColorSpace6CurrentFormat");
                        SetControlBinding_SignalSource("MfOutput4ModuleName", "CcuMfSignalSource6EnableFormat", "CcuMfSignalSource6CurrentFormat");
                        break;
                    case 6:
                        SetControlBinding("MfOutput5ModuleName", "MfOutput5EnableFormat", "MfOutput5CurrentFormat");
                        SetControlBinding_Oetf("MfOutput5ModuleName", "CcuMfOetf7EnableFormat", "CcuMfOetf7CurrentFormat");
                        SetControlBinding_Look("MfOutput5ModuleName", "CcuMfLook7EnableFormat", "CcuMfLook7CurrentFormat");
                        SetControlBinding_ColorSpace("MfOutput5ModuleName", "CcuMfColorSpace7EnableFormat", "CcuMfColorSpace7CurrentFormat");
                        SetControlBinding_SignalSource("MfOutput5ModuleName", "CcuMfSignalSource7EnableFormat", "CcuMfSignalSource7CurrentFormat");
                        break;
                    case 7:
                        SetControlBinding("MfOutput6ModuleName", "MfOutput6EnableFormat", "MfOutput6CurrentFormat");
                        SetControlBinding_Oetf("MfOutput6ModuleName", "CcuMfOetf8EnableFormat", "CcuMfOetf8CurrentFormat");
                        SetControlBinding_Look("MfOutput6ModuleName", "CcuMfLook8EnableFormat", "CcuMfLook8CurrentFormat");
                        SetControlBinding_ColorSpace("MfOutput6ModuleName", "CcuMfColorSpace8EnableFormat", "CcuMfColorSpace8CurrentFormat");
                        SetControlBinding_SignalSource("MfOutput6ModuleName", "CcuMfSignalSource8EnableFormat", "CcuMfSignalSource8CurrentFormat");
                        break;
                    case 8:
                        SetControlBinding("MfOutput7ModuleName", "MfOutput7EnableFormat", "MfOutput7CurrentFormat");
                        SetControlBinding_Oetf("MfOutput7ModuleName", "CcuMfOetf9EnableFormat", "CcuMfOetf9CurrentFormat");
                        SetControlBinding_Look("MfOutput7ModuleName", "CcuMfLook9EnableFormat", "CcuMfLook9CurrentFormat");
                        SetControlBinding_ColorSpace("MfOutput7ModuleName", "CcuMfColorSpace9EnableFormat", "CcuMfColorSpace9CurrentFormat");
                        SetControlBinding_SignalSource("MfOutput7ModuleName", "CcuMfSignalSource9EnableFormat", "CcuMfSignalSource9CurrentFormat");
                        break;
                    case 9:
                        SetControlBinding("MfOutput8ModuleName", "MfOutput8EnableFormat", "MfOutput8CurrentFormat");
                        SetControlBinding_Oetf("MfOutput8ModuleName", "CcuMfOetf10EnableFormat", "CcuMfOetf10CurrentFormat");
                        SetControlBinding_Look("MfOutput8ModuleName", "CcuMfLook10EnableFormat", "CcuMfLook10CurrentFormat");
                        SetControlBinding_ColorSpace("MfOutput8ModuleName", "CcuMfColorSpace10EnableFormat", "CcuMfColorSpace10CurrentFormat");
                        SetControlBinding_SignalSource("MfOutput8ModuleName", "CcuMfSignalSource10EnableFormat", "CcuMfSignalSource10CurrentFormat");
                        break;
                    case 10:
                        SetControlBinding("MfOutput9ModuleName", "MfOutput9EnableFormat", "MfOutput9CurrentFormat");
                        SetControlBinding_Oetf("MfOutput9ModuleName", "CcuMfOetf11EnableFormat", "CcuMfOetf11CurrentFormat");
                        SetControlBinding_Look("MfOutput9ModuleName", "CcuMfLook11EnableFormat", "CcuMfLook11CurrentFormat");
                        SetControlBinding_ColorSpace("MfOutput9ModuleName", "CcuMfColorSpace11EnableFormat", "CcuMfColorSpace11CurrentFormat");
                        SetControlBinding_SignalSource("MfOutput9ModuleName", "CcuMfSignalSource11EnableFormat", "CcuMfSignalSource11CurrentFormat");
                        break;
                    case 11:
                        SetControlBinding("MfOutput10ModuleName", "MfOutput10EnableFormat", "MfOutput10CurrentFormat");
                        SetControlBinding_Oetf("MfOutput10ModuleName", "CcuMfOetf12EnableFormat", "CcuMfOetf12CurrentFormat");
                        SetControlBinding_Look("MfOutput10ModuleName", "CcuMfLook12EnableFormat", "CcuMfLook12CurrentFormat");
                        SetControlBinding_ColorSpace("MfOutput10ModuleName", "CcuMfColorSpace12EnableFormat", "CcuMfColorSpace12CurrentFormat");
                        SetControlBinding_SignalSource("MfOutput10ModuleName", "CcuMfSignalSource12EnableFormat", "CcuMfSignalSource12CurrentFormat");
                        break;
                    case 12:
                        SetControlBinding("MfOutput11ModuleName", "MfOutput11EnableFormat", "MfOutput11CurrentFormat");
                        SetControlBinding_Oetf("MfOutput11ModuleName", "CcuMfOetf13EnableFormat", "CcuMfOetf13CurrentFormat");
                        SetControlBinding_Look("MfOutput11ModuleName", "CcuMfLook13EnableFormat", "CcuMfLook13CurrentFormat");
                        SetControlBinding_ColorSpace("MfOutput11ModuleName", "CcuMfColorSpace13EnableFormat", "CcuMfColorSpace13CurrentFormat");
                        SetControlBinding_SignalSource("MfOutput11ModuleName", "CcuMfSignalSource13EnableFormat", "CcuMfSignalSource13CurrentFormat");
                        break;
                    case 13:
                        SetControlBinding("MfOutput12ModuleName", "MfOutput12EnableFormat", "MfOutput12CurrentFormat");
                        SetControlBinding_Oetf("MfOutput12ModuleName", "CcuMfOetf14EnableFormat", "CcuMfOetf14CurrentFormat");
                        SetControlBinding_Look("MfOutput12ModuleName", "CcuMfLook14EnableFormat", "CcuMfLook14CurrentFormat");
                        SetControlBinding_ColorSpace("MfOutput12ModuleName", "CcuMfColorSpace14EnableFormat", "CcuMfColorSpace14CurrentFormat");
                        SetControlBinding_SignalSource("MfOutput12ModuleName", "CcuMfSignalSource14EnableFormat", "CcuMfSignalSource14CurrentFormat");
                        break;
                    case 14:
                        SetControlBinding("MfOutput13ModuleName", "MfOutput13EnableFormat", "MfOutput13CurrentFormat");
                        SetControlBinding_Oetf("MfOutput13ModuleName", "CcuMfOetf15EnableFormat", "CcuMfOetf15CurrentFormat");
                        SetControlBinding_Look("MfOutput13ModuleName", "CcuMfLook15EnableFormat", "CcuMfLook15CurrentFormat");
                        SetControlBinding_ColorSpace("MfOutput13ModuleName", "CcuMfColorSpace15EnableFormat", "CcuMfColorSpace15CurrentFormat");
                        SetControlBinding_SignalSource("MfOutput13ModuleName", "CcuMfSignalSource15EnableFormat", "CcuMfSignalSource15CurrentFormat");
                        break;
                    case 15:
                        SetControlBinding("MfOutput14ModuleName", "MfOutput14EnableFormat", "MfOutput14CurrentFormat");
                        SetControlBinding_Oetf("MfOutput14ModuleName", "CcuMfOetf16EnableFormat", "CcuMfOetf16CurrentFormat");
                        SetControlBinding_Look("MfOutput14ModuleName", "CcuMfLook16EnableFormat", "CcuMfLook16CurrentFormat");
                        SetControlBinding_ColorSpace("MfOutput14ModuleName", "CcuMfColorSpace16EnableFormat", "CcuMfColorSpace16CurrentFormat");
                        SetControlBinding_SignalSource("MfOutput14ModuleName", "CcuMfSignalSource16EnableFormat", "CcuMfSignalSource16CurrentFormat");
                        break;
                    case 16:
                        SetControlBinding("MfOutput15ModuleName", "MfOutput15EnableFormat", "MfOutput15CurrentFormat");
                        SetControlBinding_Oetf("MfOutput15ModuleName", "CcuMfOetf17EnableFormat", "CcuMfOetf17CurrentFormat");
                        SetControlBinding_Look("MfOutput15ModuleName", "CcuMfLook17EnableFormat", "CcuMfLook17CurrentFormat");
                        SetControlBinding_ColorSpace("MfOutput15ModuleName", "CcuMfColorSpace17EnableFormat", "CcuMfColorSpace17CurrentFormat");
                        SetControlBinding_SignalSource("MfOutput15ModuleName", "CcuMfSignalSource17EnableFormat", "CcuMfSignalSource17CurrentFormat");
                        break;
                    case 17:
                        SetControlBinding("MfOutput16ModuleName", "MfOutput16EnableFormat", "MfOutput16CurrentFormat");
                        SetControlBinding_Oetf("MfOutput16ModuleName", "CcuMfOetf18EnableFormat", "CcuMfOetf18CurrentFormat");
                        SetControlBinding_Look("MfOutput16ModuleName", "CcuMfLook18EnableFormat", "CcuMfLook18CurrentFormat");
                        SetControlBinding_ColorSpace("MfOutput16ModuleName", "CcuMfColorSpace18EnableFormat", "CcuMfColorSpace18CurrentFormat");
                        SetControlBinding_SignalSource("MfOutput16ModuleName", "CcuMfSignalSource18EnableFormat", "CcuMfSignalSource18CurrentFormat");
                        break;
                    case 18:
                        SetControlBinding("MfOutput17ModuleName", "MfOutput17EnableFormat", "MfOutput17CurrentFormat");
                        SetControlBinding_Oetf("MfOutput17ModuleName", "CcuMfOetf19EnableFormat", "CcuMfOetf19CurrentFormat");
                        SetControlBinding_Look("MfOutput17ModuleName", "CcuMfLook19EnableFormat", "CcuMfLook19CurrentFormat");
                        SetControlBinding_ColorSpace("MfOutput17ModuleName", "CcuMfColorSpace19EnableFormat", "CcuMfColorSpace19CurrentFormat");
                        SetControlBinding_SignalSource("MfOutput17ModuleName", "CcuMfSignalSource19EnableFormat", "CcuMfSignalSource19CurrentFormat");
                        break;
                    case 19:
                        SetControlBinding("MfOutput18ModuleName", "MfOutput18EnableFormat", "MfOutput18CurrentFormat");
                        SetControlBinding_Oetf("MfOutput18ModuleName", "CcuMfOetf20EnableFormat", "CcuMfOetf20CurrentFormat");
                        SetControlBinding_Look("MfOutput18ModuleName", "CcuMfLook20EnableFormat", "CcuMfLook20CurrentFormat");
                        SetControlBinding_ColorSpace("MfOutput18ModuleName", "CcuMfColorSpace20EnableFormat", "CcuMfColorSpace20CurrentFormat");
                        SetControlBinding_SignalSource("MfOutput18ModuleName", "CcuMfSignalSource20EnableFormat", "CcuMfSignalSource20CurrentFormat");
                        break;
                    case 20:
                        SetControlBinding("MfOutput19ModuleName", "MfOutput19EnableFormat", "MfOutput19CurrentFormat");
                        SetControlBinding_Oetf("MfOutput19ModuleName", "CcuMfOetf21EnableFormat", "CcuMfOetf21CurrentFormat");
                        SetControlBinding_Look("MfOutput19ModuleName", "CcuMfLook21EnableFormat", "CcuMfLook21CurrentFormat");
                        SetControlBinding_ColorSpace("MfOutput19ModuleName", "CcuMfColorSpace21EnableFormat", "CcuMfColorSpace21CurrentFormat");
                        SetControlBinding_SignalSource("MfOutput19ModuleName", "CcuMfSignalSource21EnableFormat", "CcuMfSignalSource21CurrentFormat");
                        break;
                    case 21:
                        SetControlBinding("MfOutput20ModuleName", "MfOutput20EnableFormat", "MfOutput20CurrentFormat");
                        SetControlBinding_Oetf("MfOutput20ModuleName", "CcuMfOetf22EnableFormat", "CcuMfOetf22CurrentFormat");
                        SetControlBinding_Look("MfOutput20ModuleName", "CcuMfLook22EnableFormat", "CcuMfLook22CurrentFormat");
                        SetControlBinding_ColorSpace("MfOutput20ModuleName", "CcuMfColorSpace22EnableFormat", "CcuMfColorSpace22CurrentFormat");
                        SetControlBinding_SignalSource("MfOutput20ModuleName", "CcuMfSignalSource22EnableFormat", "CcuMfSignalSource22CurrentFormat");
                        break;
                    case 22:
                        SetControlBinding("MfOutput21ModuleName", "MfOutput21EnableFormat", "MfOutput21CurrentFormat");
                        SetControlBinding_Oetf("MfOutput21ModuleName", "CcuMfOetf23EnableFormat", "CcuMfOetf23CurrentFormat");
                        SetControlBinding_Look("MfOutput21ModuleName", "CcuMfLook23EnableFormat", "CcuMfLook23CurrentFormat");
                        SetControlBinding_ColorSpace("MfOutput21ModuleName", "CcuMfColorSpace23EnableFormat", "CcuMfColorSpace23CurrentFormat");
                        SetControlBinding_SignalSource("MfOutput21ModuleName", "CcuMfSignalSource23EnableFormat", "CcuMfSignalSource23CurrentFormat");
                        break;
                    case 23:
                        SetControlBinding("MfOutput22ModuleName", "MfOutput22EnableFormat", "MfOutput22CurrentFormat");
                        SetControlBinding_Oetf("MfOutput22ModuleName", "CcuMfOetf24EnableFormat", "CcuMfOetf24CurrentFormat");
                        SetControlBinding_Look("MfOutput22ModuleName", "CcuMfLook24EnableFormat", "CcuMfLook24CurrentFormat");
                        SetControlBinding_ColorSpace("MfOutput22ModuleName", "CcuMfColorSpace24EnableFormat", "CcuMfColorSpace24CurrentFormat");
                        SetControlBinding_SignalSource("MfOutput22ModuleName", "CcuMfSignalSource24EnableFormat", "CcuMfSignalSource24CurrentFormat");
                        break;
                    case 24:
                        SetControlBinding("MfOutput23ModuleName", "MfOutput23EnableFormat", "MfOutput23CurrentFormat");
                        SetControlBinding_Oetf("MfOutput23ModuleName", "CcuMfOetf25EnableFormat", "CcuMfOetf25CurrentFormat");
                        SetControlBinding_Look("MfOutput23ModuleName", "CcuMfLook25EnableFormat", "CcuMfLook25CurrentFormat");
                        SetControlBinding_ColorSpace("MfOutput23ModuleName", "CcuMfColorSpace25EnableFormat", "CcuMfColorSpace25CurrentFormat");
                        SetControlBinding_SignalSource("MfOutput23ModuleName", "CcuMfSignalSource25EnableFormat", "CcuMfSignalSource25CurrentFormat");
                        break;
                    case 25:
                        SetControlBinding("MfOutput24ModuleName", "MfOutput24EnableFormat", "MfOutput24CurrentFormat");
                        SetControlBinding_Oetf("MfOutput24ModuleName", "CcuMfOetf26EnableFormat", "CcuMfOetf26CurrentFormat");
                        SetControlBinding_Look("MfOutput24ModuleName", "CcuMfLook26EnableFormat", "CcuMfLook26CurrentFormat");
                        SetControlBinding_ColorSpace("MfOutput24ModuleName", "CcuMfColorSpace26EnableFormat", "CcuMfColorSpace26CurrentFormat");
                        SetControlBinding_SignalSource("MfOutput24ModuleName", "CcuMfSignalSource26EnableFormat", "CcuMfSignalSource26CurrentFormat");
                        break;
                    case 26:
                        SetControlBinding("MfOutput25ModuleName", "MfOutput25EnableFormat", "MfOutput25CurrentFormat");
                        SetControlBinding_Oetf("MfOutput25ModuleName", "CcuMfOetf27EnableFormat", "CcuMfOetf27CurrentFormat");
                        SetControlBinding_Look("MfOutput25ModuleName", "CcuMfLook27EnableFormat", "CcuMfLook27CurrentFormat");
                        SetControlBinding_ColorSpace("MfOutput25ModuleName", "CcuMfColorSpace27EnableFormat", "CcuMfColorSpace27CurrentFormat");
                        SetControlBinding_SignalSource("MfOutput25ModuleName", "CcuMfSignalSource27EnableFormat", "CcuMfSignalSource27CurrentFormat");
                        break;
                    case 27:
                        SetControlBinding("MfOutput26ModuleName", "MfOutput26EnableFormat", "MfOutput26CurrentFormat");
                        SetControlBinding_Oetf("MfOutput26ModuleName", "CcuMfOetf28EnableFormat", "CcuMfOetf28CurrentFormat");
                        SetControlBinding_Look("MfOutput26ModuleName", "CcuMfLook28EnableFormat", "CcuMfLook28CurrentFormat");
                        SetControlBinding_ColorSpace("MfOutput26ModuleName", "CcuMfColorSpace28EnableFormat", "CcuMfColorSpace28CurrentFormat");
                        SetControlBinding_SignalSource("MfOutput26ModuleName", "CcuMfSignalSource28EnableFormat", "CcuMfSignalSource28CurrentFormat");
                        break;
                    case 28:
                        SetControlBinding("MfOutput27ModuleName", "MfOutput27EnableFormat", "MfOutput27CurrentFormat");
                        SetControlBinding_Oetf("MfOutput27ModuleName", "CcuMfOetf29EnableFormat", "CcuMfOetf29CurrentFormat");
                        SetControlBinding_Look("MfOutput27ModuleName", "CcuMfLook29EnableFormat", "CcuMfLook29CurrentFormat");
                        SetControlBinding_ColorSpace("MfOutput27ModuleName", "CcuMfColorSpace29EnableFormat", "CcuMfColorSpace29CurrentFormat");
                        SetControlBinding_SignalSource("MfOutput27ModuleName", "CcuMfSignalSource29EnableFormat", "CcuMfSignalSource29CurrentFormat");
                        break;
                    case 29:
                        SetControlBinding("MfOutput28ModuleName", "MfOutput28EnableFormat", "MfOutput28CurrentFormat");
                        SetControlBinding_Oetf("MfOutput28ModuleName", "CcuMfOetf30EnableFormat", "CcuMfOetf30CurrentFormat");
                        SetControlBinding_Look("MfOutput28ModuleName", "CcuMfLook30EnableFormat", "CcuMfLook30CurrentFormat");
                        SetControlBinding_ColorSpace("MfOutput28ModuleName", "CcuMfColorSpace30EnableFormat", "CcuMfColorSpace30CurrentFormat");
                        SetControlBinding_SignalSource("MfOutput28ModuleName", "CcuMfSignalSource30EnableFormat", "CcuMfSignalSource30CurrentFormat");
                        break;
                    case 30:
                        SetControlBinding("MfOutput29ModuleName", "MfOutput29EnableFormat", "MfOutput29CurrentFormat");
                        SetControlBinding_Oetf("MfOutput29ModuleName", "CcuMfOetf31EnableFormat", "CcuMfOetf31CurrentFormat");
                        SetControlBinding_Look("MfOutput29ModuleName", "CcuMfLook31EnableFormat", "CcuMfLook31CurrentFormat");
                        SetControlBinding_ColorSpace("MfOutput29ModuleName", "CcuMfColorSpace31EnableFormat", "CcuMfColorSpace31CurrentFormat");
                        SetControlBinding_SignalSource("MfOutput29ModuleName", "CcuMfSignalSource31EnableFormat", "CcuMfSignalSource31CurrentFormat");
                        break;
                    case 31:
                        SetControlBinding("MfOutput30ModuleName", "MfOutput30EnableFormat", "MfOutput30CurrentFormat");
                        SetControlBinding_Oetf("MfOutput30ModuleName", "CcuMfOetf32EnableFormat", "CcuMfOetf32CurrentFormat");
                        SetControlBinding_Look("MfOutput30ModuleName", "CcuMfLook32EnableFormat", "CcuMfLook32CurrentFormat");
                        SetControlBinding_ColorSpace("MfOutput30ModuleName", "CcuMfColorSpace32EnableFormat", "CcuMfColorSpace32CurrentFormat");
                        SetControlBinding_SignalSource("MfOutput30ModuleName", "CcuMfSignalSource32EnableFormat", "CcuMfSignalSource32CurrentFormat");
                        break;
                    case 32:
                        SetControlBinding("MfOutput31ModuleName", "MfOutput31EnableFormat", "MfOutput31CurrentFormat");
                        SetControlBinding_Oetf("MfOutput31ModuleName", "CcuMfOetf33EnableFormat", "CcuMfOetf33CurrentFormat");
                        SetControlBinding_Look("MfOutput31ModuleName", "CcuMfLook33EnableFormat", "CcuMfLook33CurrentFormat");
                        SetControlBinding_ColorSpace("MfOutput31ModuleName", "CcuMfColorSpace33EnableFormat", "CcuMfColorSpace33CurrentFormat");
                        SetControlBinding_SignalSource("MfOutput31ModuleName", "CcuMfSignalSource33EnableFormat", "CcuMfSignalSource33CurrentFormat");
                        break;
                    case 33:
                        // Last case: index 33 binds MfOutput32 names and suffix 34.
                        SetControlBinding("MfOutput32ModuleName", "MfOutput32EnableFormat", "MfOutput32CurrentFormat");
                        SetControlBinding_Oetf("MfOutput32ModuleName", "CcuMfOetf34EnableFormat", "CcuMfOetf34CurrentFormat");
                        SetControlBinding_Look("MfOutput32ModuleName", "CcuMfLook34EnableFormat", "CcuMfLook34CurrentFormat");
                        SetControlBinding_ColorSpace("MfOutput32ModuleName", "CcuMfColorSpace34EnableFormat", "CcuMfColorSpace34CurrentFormat");
                        SetControlBinding_SignalSource("MfOutput32ModuleName", "CcuMfSignalSource34EnableFormat", "CcuMfSignalSource34CurrentFormat");
                        break;
                }
            }
        }

        /// <summary>
        /// Binds MFitem to the format properties of the current camera and also sets the visibility
        /// of the whole panel. name is the module name property, list is the property holding the
        /// allowed formats, and value is the property holding the current format. Every binding
        /// reads m_cna.CnaValueArray[m_cameraNo], so the non-negative check in SetCameraNo must
        /// come first.
        /// </summary>
        private void SetControlBinding(string name, string list, string value)
        {
            // The label shows the module name, converted with m_index as the converter parameter.
            var nameBinding = new Binding(name)
            {
                Source = m_cna.CnaValueArray[m_cameraNo],
                Mode = BindingMode.OneWay,
                Converter = new CnaStringValueToStringConverter(),
                ConverterParameter = m_index
            };
            // Bound to the label control inside MFitem, not to MFitem's own Content.
            BindingOperations.SetBinding(MFitem.LabelControl, ContentProperty, nameBinding);

            // The list property becomes the step data the operator steps through; the converter
            // decides how the allowed formats map to steps.
            var stepDatasBinding = new Binding(list)
            {
                Source = m_cna.CnaValueArray[m_cameraNo],
                Mode = BindingMode.OneWay,
                Converter = new CnaMultiFormatArrayValueToStepDataArrayConverter()
            };
            BindingOperations.SetBinding(MFitem, MsuStepItemControl.StepDataArrayProperty, stepDatasBinding);

            // The same current-format property feeds two bindings through different converters:
            // this one fills the button text, and the next one fills the caution state.
            var contentBinding = new Binding(value)
            {
                Source = m_cna.CnaValueArray[m_cameraNo],
                Mode = BindingMode.OneWay,
                Converter = new CnaMultiFormatValueToStringConverter()
            };
            BindingOperations.SetBinding(MFitem, MsuStepItemControl.ButtonContentProperty, contentBinding);

            // The caution state follows the current format through its own converter, so it
            // changes whenever the button text does.
            var cautionBinding = new Binding(value)
            {
                Source = m_cna.CnaValueArray[m_cameraNo],
                Mode = BindingMode.OneWay,
                Converter = new CnaMultiFormatValueToCautionPropertyConverter()
            };
            BindingOperations.SetBinding(MFitem, MsuStepItemControl.CautionProperty, cautionBinding);

            // Enable is computed from several camera values at once; AddBindingCollection fills in
            // the child bindings.
            var enableBinding = new MultiBinding
            {
                Converter = new EnableMultiValueConverter(),
                Mode = BindingMode.OneWay
            };
            // A MultiBinding passes its converter the child values in the order of this
            // collection, so the order AddBindingCollection keeps is part of the contract with
            // EnableMultiValueConverter.
            Collection<BindingBase> enableBindings = enableBinding.Bindings;
            AddBindingCollection(enableBindings, name);
            // The converter's result becomes MFitem's Enable and replaces the false set in
            // Initialize.
            BindingOperations.SetBinding(MFitem, MsuStepItemControl.EnableProperty, enableBinding);

            // Visibility is bound on the panel itself, not on MFitem, so this output's version and
            // module name show or hide all five items together. m_index is passed as the converter
            // parameter.
            var visibilityBinding = new MultiBinding
            {
                Converter = new MultiFormatVisibilityMultiValueConverter(),
                ConverterParameter = m_index,
                Mode = BindingMode.OneWay
            };
            Collection<BindingBase> visibilityBindings = visibilityBinding.Bindings;
            // The child order here is MfVersion first, then the module name, and the converter
            // receives them in that order.
            visibilityBindings.Add(new Binding("MfVersion")
            {
                Source = m_cna.CnaValueArray[m_cameraNo],
                Mode = BindingMode.OneWay
            });
            // This output's module name, the same property used for the label and the enable
            // inputs.
            visibilityBindings.Add(new Binding(name)
            {
                Source = m_cna.CnaValueArray[m_cameraNo],
                Mode = BindingMode.OneWay
            });
            // SetBinding replaces any binding already on the panel's Visibility, so the new
            // camera's binding takes the place of the old one.
            BindingOperations.SetBinding(this, VisibilityProperty, visibilityBinding);

            // Zoom scale comes from m_cna itself, not from the camera's value object, so it is the
            // same for every camera.
            var scaleBinding = new Binding("ZoomScale")
            {
                Source = m_cna,
                Mode = BindingMode.OneWay
            };
            BindingOperations.SetBinding(MFitem, MsuStepItemControl.MenuZoomScaleProperty, scaleBinding);
        }

        /// <summary>
        /// Appends the child bindings of an enable MultiBinding: Connect, CameraPower,
        /// ReservePanelActive, Parallel and ReserveIrisMbActive of the current camera, then the
        /// given property if it is not null or empty. Every caller passes a module name, so the
        /// converter receives six values in that order. With a negative camera number, nothing is
        /// added.
        /// </summary>
        private void AddBindingCollection(Collection<BindingBase> bindings, string propertyName)
        {
            // Repeats the check in SetCameraNo, so this method also guards its own index into
            // CnaValueArray.
            if (0 <= m_cameraNo)
            {
                // Each child binding is one-way, with the camera's value object as its source, so
                // the enable state is evaluated again whenever one of them reports a change.
                var connectBinding = new Binding("Connect")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay
                };
                // Connect is added first; the converter sees the values in the order they are
                // added.
                bindings.Add(connectBinding);

                var powerBinding = new Binding("CameraPower")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay
                };
                bindings.Add(powerBinding);

                var reserveBinding = new Binding("ReservePanelActive")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay
                };
                bindings.Add(reserveBinding);

                var parallelBinding = new Binding("Parallel")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay
                };
                bindings.Add(parallelBinding);

                var reserveIrisMbBinding = new Binding("ReserveIrisMbActive")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay
                };
                bindings.Add(reserveIrisMbBinding);

                // The optional last binding is added only for a non-empty name, so the converter
                // can receive either five or six values.
                if (!string.IsNullOrEmpty(propertyName))
                {
                    var versionBinding = new Binding(propertyName)
                    {
                        Source = m_cna.CnaValueArray[m_cameraNo],
                        Mode = BindingMode.OneWay
                    };
                    // Here the added property is the module name passed by the callers.
                    bindings.Add(versionBinding);
                }
            }
        }

        /// <summary>
        /// Binds the OETF item to the current camera's CCU OETF properties for this output: list
        /// gives the allowed steps, value the current one, and name the enable input. It sets no
        /// label, caution or visibility, so this item is hidden only when the whole panel is.
        /// </summary>
        private void SetControlBinding_Oetf(string name, string list, string value)
        {
            // Allowed values for the OETF item, converted the same way as MFitem's list.
            var stepDatasBinding = new Binding(list)
            {
                Source = m_cna.CnaValueArray[m_cameraNo],
                Mode = BindingMode.OneWay,
                Converter = new CnaMultiFormatArrayValueToStepDataArrayConverter()
            };
            BindingOperations.SetBinding(MFoetf, MsuStepItemControl.StepDataArrayProperty, stepDatasBinding);

            // Only the button text comes from the current value; unlike MFitem, this item has no
            // caution binding.
            var contentBinding = new Binding(value)
            {
                Source = m_cna.CnaValueArray[m_cameraNo],
                Mode = BindingMode.OneWay,
                Converter = new CnaMultiFormatValueToStringConverter()
            };
            BindingOperations.SetBinding(MFoetf, MsuStepItemControl.ButtonContentProperty, contentBinding);

            var enableBinding = new MultiBinding
            {
                Converter = new EnableMultiValueConverter(),
                Mode = BindingMode.OneWay
            };
            Collection<BindingBase> enableBindings = enableBinding.Bindings;
            // The output's module name joins the enable inputs, so this item follows the same
            // enable rule as MFitem.
            AddBindingCollection(enableBindings, name);
            BindingOperations.SetBinding(MFoetf, MsuStepItemControl.EnableProperty, enableBinding);

            // The same zoom scale source as the other items.
            var scaleBinding = new Binding("ZoomScale")
            {
                Source = m_cna,
                Mode = BindingMode.OneWay
            };
            BindingOperations.SetBinding(MFoetf, MsuStepItemControl.MenuZoomScaleProperty, scaleBinding);
        }

        /// <summary>
        /// Same pattern as the OETF method, for the look item and the CcuMfLook properties.
        /// </summary>
        private void SetControlBinding_Look(string name, string list, string value)
        {
            var stepDatasBinding = new Binding(list)
            {
                Source = m_cna.CnaValueArray[m_cameraNo],
                Mode = BindingMode.OneWay,
                Converter = new CnaMultiFormatArrayValueToStepDataArrayConverter()
            };
            BindingOperations.SetBinding(MFlook, MsuStepItemControl.StepDataArrayProperty, stepDatasBinding);

            var contentBinding = new Binding(value)
            {
                Source = m_cna.CnaValueArray[m_cameraNo],
                Mode = BindingMode.OneWay,
                Converter = new CnaMultiFormatValueToStringConverter()
            };
            BindingOperations.SetBinding(MFlook, MsuStepItemControl.ButtonContentProperty, contentBinding);

            var enableBinding = new MultiBinding
            {
                Converter = new EnableMultiValueConverter(),
                Mode = BindingMode.OneWay
            };
            Collection<BindingBase> enableBindings = enableBinding.Bindings;
            // The module name joins the enable inputs here as well.
            AddBindingCollection(enableBindings, name);
            BindingOperations.SetBinding(MFlook, MsuStepItemControl.EnableProperty, enableBinding);

            var scaleBinding = new Binding("ZoomScale")
            {
                Source = m_cna,
                Mode = BindingMode.OneWay
            };
            BindingOperations.SetBinding(MFlook, MsuStepItemControl.MenuZoomScaleProperty, scaleBinding);
        }

        /// <summary>
        /// Same pattern for the colour space item and the CcuMfColorSpace properties.
        /// </summary>
        private void SetControlBinding_ColorSpace(string name, string list, string value)
        {
            var stepDatasBinding = new Binding(list)
            {
                Source = m_cna.CnaValueArray[m_cameraNo],
                Mode = BindingMode.OneWay,
                Converter = new CnaMultiFormatArrayValueToStepDataArrayConverter()
            };
            BindingOperations.SetBinding(MFcspace, MsuStepItemControl.StepDataArrayProperty, stepDatasBinding);

            var contentBinding = new Binding(value)
            {
                Source = m_cna.CnaValueArray[m_cameraNo],
                Mode = BindingMode.OneWay,
                Converter = new CnaMultiFormatValueToStringConverter()
            };
            BindingOperations.SetBinding(MFcspace, MsuStepItemControl.ButtonContentProperty, contentBinding);

            var enableBinding = new MultiBinding
            {
                Converter = new EnableMultiValueConverter(),
                Mode = BindingMode.OneWay
            };
            Collection<BindingBase> enableBindings = enableBinding.Bindings;
            // Same enable rule, through the module name.
            AddBindingCollection(enableBindings, name);
            BindingOperations.SetBinding(MFcspace, MsuStepItemControl.EnableProperty, enableBinding);

            var scaleBinding = new Binding("ZoomScale")
            {
                Source = m_cna,
                Mode = BindingMode.OneWay
            };
            BindingOperations.SetBinding(MFcspace, MsuStepItemControl.MenuZoomScaleProperty, scaleBinding);
        }

        /// <summary>
        /// Same pattern for the signal source item and the CcuMfSignalSource properties.
        /// </summary>
        private void SetControlBinding_SignalSource(string name, string list, string value)
        {
            var stepDatasBinding = new Binding(list)
            {
                Source = m_cna.CnaValueArray[m_cameraNo],
                Mode = BindingMode.OneWay,
                Converter = new CnaMultiFormatArrayValueToStepDataArrayConverter()
            };
            BindingOperations.SetBinding(MFssource, MsuStepItemControl.StepDataArrayProperty, stepDatasBinding);

            var contentBinding = new Binding(value)
            {
                Source = m_cna.CnaValueArray[m_cameraNo],
                Mode = BindingMode.OneWay,
                Converter = new CnaMultiFormatValueToStringConverter()
            };
            BindingOperations.SetBinding(MFssource, MsuStepItemControl.ButtonContentProperty, contentBinding);

            var enableBinding = new MultiBinding
            {
                Converter = new EnableMultiValueConverter(),
                Mode = BindingMode.OneWay
            };
            Collection<BindingBase> enableBindings = enableBinding.Bindings;
            // Shares the enable rule with the other items through the module name.
            AddBindingCollection(enableBindings, name);
            BindingOperations.SetBinding(MFssource, MsuStepItemControl.EnableProperty, enableBinding);

            var scaleBinding = new Binding("ZoomScale")
            {
                Source = m_cna,
                Mode = BindingMode.OneWay
            };
            BindingOperations.SetBinding(MFssource, MsuStepItemControl.MenuZoomScaleProperty, scaleBinding);
        }

        /// <summary>
        /// Sends the format step chosen in MFitem. Index 0 always goes through SelectMfItemFormat
        /// with the system item, whatever the version. For any other index, m_version picks the
        /// call: V1 maps the index with IndexToMfType and sends SelectMfItemFormat, V2 maps it with
        /// IndexToMfnType and sends SelectMfnItemFormat, and V3 or later maps it with
        /// IndexToMfnType and sends SelectMf2ItemFormat. An index that maps to InvalidItem sends
        /// nothing, and so does a version that matches none of the branches.
        /// </summary>
        private void MFitem_ChangeStep(MsuStepItemControl sender, byte value)
        {
            // The system item needs no index mapping, so this branch skips the version checks.
            if (m_index == 0)
            {
                m_cna.SelectMfItemFormat(MultiFormatStatusType.MF_SYSTEM_STATUS, value, null);
            }
            else if (m_version == MultiFormatVersionType.MFN_OLD_VER)
            {
                // V1 uses the MultiFormatStatusType mapping, unlike the branches below.
                var type = Cnalib.IndexToMfType(m_index);
                if (type != MultiFormatStatusType.MF_NO_STATUS)
                {
                    m_cna.SelectMfItemFormat(type, value, null);
                }
            }
            else if (m_version == MultiFormatVersionType.MFN_NEW_VER)
            {
                // V2 uses the MultiFormatNewStatusType mapping, the same one the other four
                // handlers use.
                MultiFormatNewStatusType type = Cnalib.IndexToMfnType(m_index);
                if (type != MultiFormatNewStatusType.MFN_NO_STATUS)
                {
                    // Sent with SelectMfnItemFormat; the third argument is always null here.
                    m_cna.SelectMfnItemFormat(type, value, null);
                }
            }
            else if (m_version >= MultiFormatVersionType.MFN_NEW_VER2)
            {
                // The comparison relies on the enum's ordering, so any version at or above V3
                // takes this branch; it differs from V2 only in the method it calls.
                MultiFormatNewStatusType type = Cnalib.IndexToMfnType(m_index);
                if (type != MultiFormatNewStatusType.MFN_NO_STATUS)
                {
                    m_cna.SelectMf2ItemFormat(type, value, null);
                }
            }
        }

        /// <summary>
        /// Sends an OETF step. Unlike MFitem_ChangeStep, it ignores m_version and has no special
        /// case for index 0: the index always goes through IndexToMfnType, and an InvalidItem
        /// result sends nothing.
        /// </summary>
        private void MFoetf_ChangeStep(MsuStepItemControl sender, byte value)
        {
            var type = Cnalib.IndexToMfnType(m_index);
            if (type != MultiFormatNewStatusType.MFN_NO_STATUS)
            {
                // value is the step byte from the OETF item, passed on unchanged.
                m_cna.SelectCcuOetfItemFormat(type, value, null);
            }
        }

        /// <summary>
        /// Same mapping for the look step.
        /// </summary>
        private void MFlook_ChangeStep(MsuStepItemControl sender, byte value)
        {
            var type = Cnalib.IndexToMfnType(m_index);
            if (type != MultiFormatNewStatusType.MFN_NO_STATUS)
            {
                // value is passed on unchanged, with a null third argument as in the other
                // handlers.
                m_cna.SelectCcuLookItemFormat(type, value, null);
            }
        }

        /// <summary>
        /// Same mapping for the colour space step.
        /// </summary>
        private void MFcspace_ChangeStep(MsuStepItemControl sender, byte value)
        {
            var type = Cnalib.IndexToMfnType(m_index);
            if (type != MultiFormatNewStatusType.MFN_NO_STATUS)
            {
                // The colour space step goes through its own Select method, with a null third
                // argument.
                m_cna.SelectCcuColorSpaceItemFormat(type, value, null);
            }
        }

        /// <summary>
        /// Same mapping for the signal source step.
        /// </summary>
        private void MFssource_ChangeStep(MsuStepItemControl sender, byte value)
        {
            var type = Cnalib.IndexToMfnType(m_index);
            if (type != MultiFormatNewStatusType.MFN_NO_STATUS)
            {
                // The signal source step goes through its own Select method, with a null third
                // argument.
                m_cna.SelectCcuSignalSourceItemFormat(type, value, null);
            }
        }
    }
}
