/*
 * Binds six step controls to the live values of one camera and turns the operator's step choices
 * into commands for that camera's return output. Initialize must run first: it stores the command
 * library, the object that supplies the camera number and the output index (0-7), creates the
 * debounce timer, and binds the camera number. Each change of camera number is delayed through the
 * timer to SetCameraNo. SetCameraNo drops every old binding and rebinds each control to the
 * selected camera's entry in CnaValueArray, using property names chosen by the output index. The
 * ChangeStep handlers read m_version and m_index to pick and address the command that is sent.
 */
namespace Telririx.Controls.MsuControls
{
    using System;
    using System.Collections.ObjectModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Threading;
    using Telririx.Common.CnaClassLibrary;
    using Telririx.Common.MsuConverter;
    using Telririx.Controls.MsuStepItem;

    /// <summary>
    /// Return Setting Control
    /// </summary>
    public partial class MsuReturnSettingPanelControl : UserControl
    {
        #region Dependency Property

        /// <summary>
        /// Camera No dependency property
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty =
        DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuReturnSettingPanelControl), new PropertyMetadata(-1, new PropertyChangedCallback(OnCameraNoChanged)));

        /// <summary>
        /// ReturnSetting Version dependency property
        /// </summary>
        public static readonly DependencyProperty ReturnSettingVersionProperty =
            DependencyProperty.Register("ReturnSettingVersion", typeof(CnaReturnSettingVersionValue), typeof(MsuReturnSettingPanelControl), new PropertyMetadata(new PropertyChangedCallback(OnReturnSettingVersionChanged)));

        #endregion

        #region Private Variable

        /// <summary>
        /// Class variable for send command
        /// </summary>
        private Cnalib m_cna;

        /// <summary>
        /// Msu Variable for Binding
        /// </summary>
        private object m_msu;

        /// <summary>
        /// ReturnSetting Version
        /// </summary>
        private FormatControlExtVersionType m_version;

        /// <summary>
        /// Camera No
        /// </summary>
        private int m_cameraNo = -1;

        /// <summary>
        /// Panel No (0-7)
        /// </summary>
        private int m_index = -1;

        /// <summary>
        /// Camera changed timer
        /// </summary>
        private DispatcherTimer m_cameraChangeTimer;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the MsuReturnSettingPanelControl class.
        /// </summary>
        public MsuReturnSettingPanelControl()
        {
            // Builds the six MsuStepItemControl children from the markup and hooks their
            // ChangeStep events to the handlers below; nothing is bound or disabled until
            // Initialize runs.
            InitializeComponent();
        }
        #endregion

        #region Public Method

        /// <summary>
        /// Initialize ReturnSetting Panel
        /// </summary>
        public void Initialize(Cnalib cna, object msu, int index)
        {
            // m_cna is both the source of per-camera values (CnaValueArray, ZoomScale) and the
            // sender of every command; m_index selects which return output this panel serves and
            // therefore which property names SetCameraNo binds.
            this.m_cna = cna;
            // Kept only as the binding source for MsuCameraNo below; the panel reads nothing else
            // from it.
            this.m_msu = msu;
            this.m_index = index;

            // The timer must exist before the binding at the end of this block is set, because
            // OnCameraNoChanged can fire as soon as that binding delivers a value and it starts
            // this timer without a null check.
            m_cameraChangeTimer = new DispatcherTimer();
            m_cameraChangeTimer.Tick += new EventHandler(CameraChangeTimer_Tick);
            // A 10 ms delay is enough to collapse a burst of camera-number changes into a single
            // rebind, since the tick reads only the last number stored in Tag.
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            // One-way only: the panel follows the camera number held by the msu object and never
            // writes it back.
            Binding bind = new Binding("MsuCameraNo");
            bind.Source = m_msu;
            bind.Mode = BindingMode.OneWay;
            // If the source value differs from the property default of -1, this call runs
            // OnCameraNoChanged at once, so the first camera switch is queued here rather than by
            // a later change.
            BindingOperations.SetBinding(this, MsuReturnSettingPanelControl.CameraNoProperty, bind);

            // These local false values keep every control inert until bindings exist; a later
            // SetBinding on EnableProperty replaces them, and ClearBinding then removes the local
            // value entirely instead of restoring false.
            this.RInput.Enable = false;
            this.RAspect.Enable = false;
            this.RLetterbox.Enable = false;
            this.ROetf.Enable = false;
            this.RLook.Enable = false;
            this.RColorspace.Enable = false;
        }
        #endregion

        #region PropertyChangedCallBack
        /// <summary>
        /// CameraNo changed method
        /// </summary>
        /// <param name="obj">depenency object</param>
        /// <param name="args">event argments</param>
        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // Static callback for MsuCameraNo; it does no binding work itself but hands the new
            // number to the instance's timer, so rebinding always happens later on the dispatcher
            // tick.
            MsuReturnSettingPanelControl target = obj as MsuReturnSettingPanelControl;
            // Reads the property's current value, which is the same number as args.NewValue.
            int cameraNo = (int)obj.GetValue(MsuReturnSettingPanelControl.CameraNoProperty);
            // Tag always holds the most recent number. Example: changes to 3 and then 5 within the
            // 10 ms interval leave Tag at 5, so the tick calls SetCameraNo(5) once and camera 3 is
            // never bound.
            target.m_cameraChangeTimer.Tag = cameraNo;
            target.m_cameraChangeTimer.Start();
        }

        /// <summary>
        /// Camera No changed time event
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">argments</param>
        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            // Stopping first makes the timer one-shot: it fires once per burst of changes, and the
            // next OnCameraNoChanged starts it again.
            DispatcherTimer timer = sender as DispatcherTimer;
            timer.Stop();

            // Unboxes the number stored by OnCameraNoChanged; Tag is only ever set to an int
            // there.
            int cameraNo = (int)timer.Tag;

            // All rebinding for the new camera happens here, on the dispatcher thread that owns
            // the controls.
            SetCameraNo(cameraNo);
        }

        /// <summary>
        /// ReturnSetting Version changed method
        /// </summary>
        /// <param name="obj">depenency object</param>
        /// <param name="args">event argments</param>
        private static void OnReturnSettingVersionChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // Runs whenever the bound ReturnSettingVersion on the current camera value changes,
            // including immediately when SetCameraNo binds it.
            MsuReturnSettingPanelControl target = obj as MsuReturnSettingPanelControl;

            CnaReturnSettingVersionValue value = (CnaReturnSettingVersionValue)obj.GetValue(ReturnSettingVersionProperty);
            
            // Only the inner m_value is cached; the step handlers compare it with
            // FormatControlExtVersionType.FCE_VER_1 to choose between command paths. Until the first
            // delivery it holds the enum's default value.
            target.m_version = value.m_value;
        }
        #endregion

        #region Private Method For CnaValue

        /// <summary>
        /// Set binding UI and CnaValue
        /// </summary>
        private void SetCameraNo(int cameraNo)
        {
            // The number is stored before any binding is built because SetAspectBinding, the other
            // Set methods and AddBindingCollection all index CnaValueArray with m_cameraNo.
            m_cameraNo = cameraNo;

            // Dropping the version binding first stops m_version from following the previous
            // camera while the controls are rebound.
            if (BindingOperations.IsDataBound(this, MsuReturnSettingPanelControl.ReturnSettingVersionProperty))
            {
                BindingOperations.ClearBinding(this, MsuReturnSettingPanelControl.ReturnSettingVersionProperty);
            }

            // All six controls are cleared before anything is rebound, so a control whose new
            // binding is never made (for example after a negative camera number or an index
            // outside 0-7) no longer shows the old camera's values.
            this.UnsetInputBinding();
            this.UnsetAspectBinding();
            this.UnsetLetterboxBinding();
            this.UnsetOetfBinding();
            this.UnsetLookBinding();
            this.UnsetColorSpaceBinding();

            // The property default of -1 means no camera; in that case the panel stays with no
            // bindings at all after the clears above.
            if (m_cameraNo >= 0)
            {
                // Rebinding the version to the new camera's value object pushes its current value
                // through OnReturnSettingVersionChanged, so m_version matches the new camera
                // before any step command is sent.
                Binding bind = new Binding("ReturnSettingVersion");
                bind.Source = m_cna.CnaValueArray[m_cameraNo];
                bind.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, MsuReturnSettingPanelControl.ReturnSettingVersionProperty, bind);

                // The output index selects the numbered property names, which run one higher than
                // the index. Example: m_index 2 binds MatrixSelectRet3Aspect, MatrixSelectSrc3,
                // ReturnSettingCurrentFormatOetf3 and the other names ending in 3.
                switch (m_index)
                {
                    // In every case aspect and letterbox are bound before the input, OETF, look
                    // and colour space controls; the input call also binds the visibility of the
                    // whole panel.
                    case 0:
                        this.SetAspectBinding("MatrixSelectRet1Aspect", "MatrixSelectRet1MaxAspect");
                        this.SetLetterBoxBinding("MatrixSelectRet1LetterBox", "MatrixSelectRet1MaxLetterBox", "MatrixSelectRet1Aspect");
                        this.SetControlBinding_Input("ReturnSettingModuleName1", "MatrixSelectSrc1", "MatrixSelectStat1");
                        this.SetControlBinding_Oetf("ReturnSettingModuleName1", "ReturnSettingEnableFormatOetf1", "ReturnSettingCurrentFormatOetf1");
                        this.SetControlBinding_Look("ReturnSettingModuleName1", "ReturnSettingEnableFormatLook1", "ReturnSettingCurrentFormatLook1");
                        this.SetControlBinding_ColorSpace("ReturnSettingModuleName1", "ReturnSettingEnableFormatColorspace1", "ReturnSettingCurrentFormatColorspace1");
                        break;
                    case 1:
                        this.SetAspectBinding("MatrixSelectRet2Aspect", "MatrixSelectRet2MaxAspect");
                        this.SetLetterBoxBinding("MatrixSelectRet2LetterBox", "MatrixSelectRet2MaxLetterBox", "MatrixSelectRet2Aspect");
                        this.SetControlBinding_Input("ReturnSettingModuleName2", "MatrixSelectSrc2", "MatrixSelectStat2");
                        this.SetControlBinding_Oetf("ReturnSettingModuleName2", "ReturnSettingEnableFormatOetf2", "ReturnSettingCurrentFormatOetf2");
                        this.SetControlBinding_Look("ReturnSettingModuleName2", "ReturnSettingEnableFormatLook2", "ReturnSettingCurrentFormatLook2");
                        this.SetControlBinding_ColorSpace("ReturnSettingModuleName2", "ReturnSettingEnableFormatColorspace2", "ReturnSettingCurrentFormatColorspace2");
                        break;
                    case 2:
                        this.SetAspectBinding("MatrixSelectRet3Aspect", "MatrixSelectRet3MaxAspect");
                        this.SetLetterBoxBinding("MatrixSelectRet3LetterBox", "MatrixSelectRet3MaxLetterBox", "MatrixSelectRet3Aspect");
                        this.SetControlBinding_Input("ReturnSettingModuleName3", "MatrixSelectSrc3", "MatrixSelectStat3");
                        this.SetControlBinding_Oetf("ReturnSettingModuleName3", "ReturnSettingEnableFormatOetf3", "ReturnSettingCurrentFormatOetf3");
                        this.SetControlBinding_Look("ReturnSettingModuleName3", "ReturnSettingEnableFormatLook3", "ReturnSettingCurrentFormatLook3");
                        this.SetControlBinding_ColorSpace("ReturnSettingModuleName3", "ReturnSettingEnableFormatColorspace3", "ReturnSettingCurrentFormatColorspace3");
                        break;
                    case 3:
                        this.SetAspectBinding("MatrixSelectRet4Aspect", "MatrixSelectRet4MaxAspect");
                        this.SetLetterBoxBinding("MatrixSelectRet4LetterBox", "MatrixSelectRet4MaxLetterBox", "MatrixSelectRet4Aspect");
                        this.SetControlBinding_Input("ReturnSettingModuleName4", "MatrixSelectSrc4", "MatrixSelectStat4");
                        this.SetControlBinding_Oetf("ReturnSettingModuleName4", "ReturnSettingEnableFormatOetf4", "ReturnSettingCurrentFormatOetf4");
                        this.SetControlBinding_Look("ReturnSettingModuleName4", "ReturnSettingEnableFormatLook4", "ReturnSettingCurrentFormatLook4");
                        this.SetControlBinding_ColorSpace("ReturnSettingModuleName4", "ReturnSettingEnableFormatColorspace4", "ReturnSettingCurrentFormatColorspace4");
                        break;
                    // Outputs 4 to 7 have no numbered aspect or letterbox properties; their aspect
                    // and letterbox controls are bound to the MatrixSelectReternInvalid property
                    // for every slot, while the other four controls still use names numbered 5 to
                    // 8.
                    case 4:
                        this.SetAspectBinding("MatrixSelectReternInvalid", "MatrixSelectReternInvalid");
                        this.SetLetterBoxBinding("MatrixSelectReternInvalid", "MatrixSelectReternInvalid", "MatrixSelectReternInvalid");
                        this.SetControlBinding_Input("ReturnSettingModuleName5", "MatrixSelectSrc5", "MatrixSelectStat5");
                        this.SetControlBinding_Oetf("ReturnSettingModuleName5", "ReturnSettingEnableFormatOetf5", "ReturnSettingCurrentFormatOetf5");
                        this.SetControlBinding_Look("ReturnSettingModuleName5", "ReturnSettingEnableFormatLook5", "ReturnSettingCurrentFormatLook5");
                        this.SetControlBinding_ColorSpace("ReturnSettingModuleName5", "ReturnSettingEnableFormatColorspace5", "ReturnSettingCurrentFormatColorspace5");
                        break;
                    case 5:
                        this.SetAspectBinding("MatrixSelectReternInvalid", "MatrixSelectReternInvalid");
                        this.SetLetterBoxBinding("MatrixSelectReternInvalid", "MatrixSelectReternInvalid", "MatrixSelectReternInvalid");
                        this.SetControlBinding_Input("ReturnSettingModuleName6", "MatrixSelectSrc6", "MatrixSelectStat6");
                        this.SetControlBinding_Oetf("ReturnSettingModuleName6", "ReturnSettingEnableFormatOetf6", "ReturnSettingCurrentFormatOetf6");
                        this.SetControlBinding_Look("ReturnSettingModuleName6", "ReturnSettingEnableFormatLook6", "ReturnSettingCurrentFormatLook6");
                        this.SetControlBinding_ColorSpace("ReturnSettingModuleName6", "ReturnSettingEnableFormatColorspace6", "ReturnSettingCurrentFormatColorspace6");
                        break;
                    case 6:
                        this.SetAspectBinding("MatrixSelectReternInvalid", "MatrixSelectReternInvalid");
                        this.SetLetterBoxBinding("MatrixSelectReternInvalid", "MatrixSelectReternInvalid", "MatrixSelectReternInvalid");
                        this.SetControlBinding_Input("ReturnSettingModuleName7", "MatrixSelectSrc7", "MatrixSelectStat7");
                        this.SetControlBinding_Oetf("ReturnSettingModuleName7", "ReturnSettingEnableFormatOetf7", "ReturnSettingCurrentFormatOetf7");
                        this.SetControlBinding_Look("ReturnSettingModuleName7", "ReturnSettingEnableFormatLook7", "ReturnSettingCurrentFormatLook7");
                        this.SetControlBinding_ColorSpace("ReturnSettingModuleName7", "ReturnSettingEnableFormatColorspace7", "ReturnSettingCurrentFormatColorspace7");
                        break;
                    case 7:
                        this.SetAspectBinding("MatrixSelectReternInvalid", "MatrixSelectReternInvalid");
                        this.SetLetterBoxBinding("MatrixSelectReternInvalid", "MatrixSelectReternInvalid", "MatrixSelectReternInvalid");
                        this.SetControlBinding_Input("ReturnSettingModuleName8", "MatrixSelectSrc8", "MatrixSelectStat8");
                        this.SetControlBinding_Oetf("ReturnSettingModuleName8", "ReturnSettingEnableFormatOetf8", "ReturnSettingCurrentFormatOetf8");
                        this.SetControlBinding_Look("ReturnSettingModuleName8", "ReturnSettingEnableFormatLook8", "ReturnSettingCurrentFormatLook8");
                        this.SetControlBinding_ColorSpace("ReturnSettingModuleName8", "ReturnSettingEnableFormatColorspace8", "ReturnSettingCurrentFormatColorspace8");
                        break;
                    // An index outside 0-7 leaves only the version binding; all six controls stay
                    // unbound after the clears above.
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Unset Input convert binding
        /// </summary>
        private void UnsetInputBinding()
        {
            // Removes every binding that SetControlBinding_Input can put on the input control and
            // its label. ClearBinding also drops the local value, so each property falls back to
            // the default MsuStepItemControl registers rather than to the false set in Initialize.
            if (BindingOperations.IsDataBound(this.RInput.LabelControl, ContentProperty))
            {
                BindingOperations.ClearBinding(this.RInput.LabelControl, ContentProperty);
            }

            if (BindingOperations.IsDataBound(this.RInput, MsuStepItemControl.StepDataArrayProperty))
            {
                BindingOperations.ClearBinding(this.RInput, MsuStepItemControl.StepDataArrayProperty);
            }

            if (BindingOperations.IsDataBound(this.RInput, MsuStepItemControl.ButtonContentProperty))
            {
                BindingOperations.ClearBinding(this.RInput, MsuStepItemControl.ButtonContentProperty);
            }

            if (BindingOperations.IsDataBound(this.RInput, MsuStepItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.RInput, MsuStepItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(this.RInput, VisibilityProperty))
            {
                BindingOperations.ClearBinding(this.RInput, VisibilityProperty);
            }

            if (BindingOperations.IsDataBound(this.RInput, MsuStepItemControl.MenuZoomScaleProperty))
            {
                BindingOperations.ClearBinding(this.RInput, MsuStepItemControl.MenuZoomScaleProperty);
            }
        }

        /// <summary>
        /// Unset Aspect convert binding
        /// </summary>
        private void UnsetAspectBinding()
        {
            // Mirrors SetAspectBinding: list, button text, enable state and menu zoom are the four
            // properties it binds, and each is cleared only if it is currently bound.
            if (BindingOperations.IsDataBound(this.RAspect, MsuStepItemControl.StepDataArrayProperty))
            {
                BindingOperations.ClearBinding(this.RAspect, MsuStepItemControl.StepDataArrayProperty);
            }

            if (BindingOperations.IsDataBound(this.RAspect, MsuStepItemControl.ButtonContentProperty))
            {
                BindingOperations.ClearBinding(this.RAspect, MsuStepItemControl.ButtonContentProperty);
            }

            if (BindingOperations.IsDataBound(this.RAspect, MsuStepItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.RAspect, MsuStepItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(this.RAspect, MsuStepItemControl.MenuZoomScaleProperty))
            {
                BindingOperations.ClearBinding(this.RAspect, MsuStepItemControl.MenuZoomScaleProperty);
            }
        }

        /// <summary>
        /// Unset Letter Box convert binding
        /// </summary>
        private void UnsetLetterboxBinding()
        {
            // Mirrors SetLetterBoxBinding, including the multi-binding on the button content,
            // which ClearBinding removes like a single binding.
            if (BindingOperations.IsDataBound(this.RLetterbox, MsuStepItemControl.StepDataArrayProperty))
            {
                BindingOperations.ClearBinding(this.RLetterbox, MsuStepItemControl.StepDataArrayProperty);
            }

            if (BindingOperations.IsDataBound(this.RLetterbox, MsuStepItemControl.ButtonContentProperty))
            {
                BindingOperations.ClearBinding(this.RLetterbox, MsuStepItemControl.ButtonContentProperty);
            }

            if (BindingOperations.IsDataBound(this.RLetterbox, MsuStepItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.RLetterbox, MsuStepItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(this.RLetterbox, MsuStepItemControl.MenuZoomScaleProperty))
            {
                BindingOperations.ClearBinding(this.RLetterbox, MsuStepItemControl.MenuZoomScaleProperty);
            }
        }

        /// <summary>
        /// Clears the four properties SetControlBinding_Oetf binds on the OETF control.
        /// </summary>
        private void UnsetOetfBinding()
        {
            if (BindingOperations.IsDataBound(this.ROetf, MsuStepItemControl.StepDataArrayProperty))
            {
                BindingOperations.ClearBinding(this.ROetf, MsuStepItemControl.StepDataArrayProperty);
            }

            if (BindingOperations.IsDataBound(this.ROetf, MsuStepItemControl.ButtonContentProperty))
            {
                BindingOperations.ClearBinding(this.ROetf, MsuStepItemControl.ButtonContentProperty);
            }

            if (BindingOperations.IsDataBound(this.ROetf, MsuStepItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.ROetf, MsuStepItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(this.ROetf, MsuStepItemControl.MenuZoomScaleProperty))
            {
                BindingOperations.ClearBinding(this.ROetf, MsuStepItemControl.MenuZoomScaleProperty);
            }
        }

        /// <summary>
        /// Clears the four properties SetControlBinding_Look binds on the look control.
        /// </summary>
        private void UnsetLookBinding()
        {
            if (BindingOperations.IsDataBound(this.RLook, MsuStepItemControl.StepDataArrayProperty))
            {
                BindingOperations.ClearBinding(this.RLook, MsuStepItemControl.StepDataArrayProperty);
            }

            if (BindingOperations.IsDataBound(this.RLook, MsuStepItemControl.ButtonContentProperty))
            {
                BindingOperations.ClearBinding(this.RLook, MsuStepItemControl.ButtonContentProperty);
            }

            if (BindingOperations.IsDataBound(this.RLook, MsuStepItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.RLook, MsuStepItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(this.RLook, MsuStepItemControl.MenuZoomScaleProperty))
            {
                BindingOperations.ClearBinding(this.RLook, MsuStepItemControl.MenuZoomScaleProperty);
            }
        }

        /// <summary>
        /// Clears the four properties SetControlBinding_ColorSpace binds on the colour space
        /// control.
        /// </summary>
        private void UnsetColorSpaceBinding()
        {
            if (BindingOperations.IsDataBound(this.RColorspace, MsuStepItemControl.StepDataArrayProperty))
            {
                BindingOperations.ClearBinding(this.RColorspace, MsuStepItemControl.StepDataArrayProperty);
            }

            if (BindingOperations.IsDataBound(this.RColorspace, MsuStepItemControl.ButtonContentProperty))
            {
                BindingOperations.ClearBinding(this.RColorspace, MsuStepItemControl.ButtonContentProperty);
            }

            if (BindingOperations.IsDataBound(this.RColorspace, MsuStepItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.RColorspace, MsuStepItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(this.RColorspace, MsuStepItemControl.MenuZoomScaleProperty))
            {
                BindingOperations.ClearBinding(this.RColorspace, MsuStepItemControl.MenuZoomScaleProperty);
            }
        }

        /// <summary>
        /// Set convert binding of aspect
        /// </summary>
        private void SetAspectBinding(string asp, string max)
        {
            // The selectable aspect steps come from the max property, which
            // ReturnSettingAspectListConverter turns into the step list; the current choice comes
            // separately from the asp property.
            Binding bindingListData = new Binding(max);
            bindingListData.Source = m_cna.CnaValueArray[m_cameraNo];
            bindingListData.Mode = BindingMode.OneWay;
            bindingListData.Converter = new ReturnSettingAspectListConverter();
            BindingOperations.SetBinding(this.RAspect, MsuStepItemControl.StepDataArrayProperty, bindingListData);

            // The button shows the current aspect value as converted by
            // ReturnSettingAspectConverter, so it updates whenever the camera reports a new
            // aspect.
            Binding bindingButton = new Binding(asp);
            bindingButton.Source = m_cna.CnaValueArray[m_cameraNo];
            bindingButton.Mode = BindingMode.OneWay;
            bindingButton.Converter = new ReturnSettingAspectConverter();
            BindingOperations.SetBinding(this.RAspect, MsuStepItemControl.ButtonContentProperty, bindingButton);

            // The enable converter receives five values in this order: Connect, ReservePanelActive
            // and Parallel from AddBindingCollection, then asp, then max. Reordering these
            // bindings changes which value the converter sees at each position.
            MultiBinding mbindingEnable = new MultiBinding();
            var bindings = mbindingEnable.Bindings;
            this.AddBindingCollection(bindings, asp, max);
            mbindingEnable.Converter = new ReturnSettingEnableMultiValueConverterOld();
            mbindingEnable.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(this.RAspect, MsuStepItemControl.EnableProperty, mbindingEnable);

            // Every control follows the library-wide ZoomScale, which is held on m_cna rather than
            // on a camera, so it does not change when the camera changes.
            Binding binding = new Binding("ZoomScale");
            binding.Source = this.m_cna;
            binding.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(this.RAspect, MsuStepItemControl.MenuZoomScaleProperty, binding);
        }

        /// <summary>
        /// Set convert binding of letter box
        /// </summary>
        private void SetLetterBoxBinding(string lbx, string max, string asp)
        {
            // Letterbox steps are built from the max property by
            // ReturnSettingLetterBoxListConverter, like the aspect list.
            Binding bindingListData = new Binding(max);
            bindingListData.Source = m_cna.CnaValueArray[m_cameraNo];
            bindingListData.Mode = BindingMode.OneWay;
            bindingListData.Converter = new ReturnSettingLetterBoxListConverter();
            BindingOperations.SetBinding(this.RLetterbox, MsuStepItemControl.StepDataArrayProperty, bindingListData);

            // The letterbox button text depends on two camera values, so it uses a multi-binding:
            // the converter receives the letterbox value first and the aspect value second and
            // refreshes when either changes.
            MultiBinding mbindingButton = new MultiBinding();
            var mbindingButtonCollection = mbindingButton.Bindings;

            Binding bindingLetterBox = new Binding(lbx);
            bindingLetterBox.Source = m_cna.CnaValueArray[m_cameraNo];
            bindingLetterBox.Mode = BindingMode.OneWay;
            mbindingButtonCollection.Add(bindingLetterBox);

            Binding bindingAspect = new Binding(asp);
            bindingAspect.Source = m_cna.CnaValueArray[m_cameraNo];
            bindingAspect.Mode = BindingMode.OneWay;
            mbindingButtonCollection.Add(bindingAspect);

            mbindingButton.Converter = new ReturnSettingLetterBoxMultiValueConverter();
            mbindingButton.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(this.RLetterbox, MsuStepItemControl.ButtonContentProperty, mbindingButton);

            // Same five-value enable rule as the aspect control, with the letterbox property in
            // fourth place and its max property fifth.
            MultiBinding mbindingEnable = new MultiBinding();

            var bindings = mbindingEnable.Bindings;
            this.AddBindingCollection(bindings, lbx, max);
            mbindingEnable.Converter = new ReturnSettingEnableMultiValueConverterOld();
            mbindingEnable.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(this.RLetterbox, MsuStepItemControl.EnableProperty, mbindingEnable);

            Binding binding = new Binding("ZoomScale");
            binding.Source = this.m_cna;
            binding.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(this.RLetterbox, MsuStepItemControl.MenuZoomScaleProperty, binding);
        }

        /// <summary>
        /// Set convert binding of return setting input
        /// </summary>
        private void SetControlBinding_Input(string name, string list, string value)
        {
            // The row label is the module name for this output; m_index is passed as the converter
            // parameter so the converter knows which output it is labelling.
            Binding labelBinding = new Binding(name);
            labelBinding.Source = m_cna.CnaValueArray[m_cameraNo];
            labelBinding.Mode = BindingMode.OneWay;
            labelBinding.Converter = new CnaStringValueToStringConverter();
            labelBinding.ConverterParameter = m_index;
            BindingOperations.SetBinding(this.RInput.LabelControl, ContentProperty, labelBinding);

            // The step list comes from the source property for this output, and the button text
            // below from the status property, through the multi-format converters shared with the
            // OETF, look and colour space controls.
            Binding listBinding = new Binding(list);
            listBinding.Source = m_cna.CnaValueArray[m_cameraNo];
            listBinding.Mode = BindingMode.OneWay;
            listBinding.Converter = new CnaMultiFormatArrayValueToStepDataArrayConverter();
            BindingOperations.SetBinding(this.RInput, MsuStepItemControl.StepDataArrayProperty, listBinding);

            Binding buttonBinding = new Binding(value);
            buttonBinding.Source = m_cna.CnaValueArray[m_cameraNo];
            buttonBinding.Mode = BindingMode.OneWay;
            buttonBinding.Converter = new CnaMultiFormatValueToStringConverter();
            BindingOperations.SetBinding(this.RInput, MsuStepItemControl.ButtonContentProperty, buttonBinding);

            // Passing null for both property names makes AddBindingCollection add only Connect,
            // ReservePanelActive and Parallel, so ReturnSettingEnableMultiValueConverterOld always
            // receives three values, unlike the five-value converter used by aspect and letterbox.
            MultiBinding mbinding = new MultiBinding();

            var bindings = mbinding.Bindings;
            AddBindingCollection(bindings, null, null);
            mbinding.Converter = new ReturnSettingEnableMultiValueConverterOld();
            mbinding.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(this.RInput, MsuStepItemControl.EnableProperty, mbinding);

            // Visibility of the whole panel, not of the input row, is decided from the camera's
            // ReturnSettingVersion and ReturnSettingNumberOfSlot values, in that order.
            MultiBinding cbinding = new MultiBinding();
            Collection<BindingBase> cbindings = cbinding.Bindings;

            Binding cbindingVersion = new Binding("ReturnSettingVersion");
            cbindingVersion.Source = this.m_cna.CnaValueArray[m_cameraNo];
            cbindingVersion.Mode = BindingMode.OneWay;
            cbindings.Add(cbindingVersion);

            Binding cbindingNumberOfSlot = new Binding("ReturnSettingNumberOfSlot");
            cbindingNumberOfSlot.Source = this.m_cna.CnaValueArray[m_cameraNo];
            cbindingNumberOfSlot.Mode = BindingMode.OneWay;
            cbindings.Add(cbindingNumberOfSlot);

            cbinding.Converter = new ReturnSettingVisibilityMultiValueConverter();
            // The converter gets m_index so it can decide, for this output number, whether the
            // panel should be shown for the reported version and slot count.
            cbinding.ConverterParameter = m_index;
            BindingOperations.SetBinding(this, MsuReturnSettingPanelControl.VisibilityProperty, cbinding);

            // Keeps the input row's menu at the same zoom as the rest of the application.
            Binding binding = new Binding("ZoomScale");
            binding.Source = this.m_cna;
            binding.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(this.RInput, MsuStepItemControl.MenuZoomScaleProperty, binding);
        }

        /// <summary>
        /// Add binding object of multi binding collection
        /// </summary>
        /// <param name="bindings">create binding collection</param>
        /// <param name="prop1">property name on cna</param>
        /// <param name="prop2">property name on cna</param>
        private void AddBindingCollection(Collection<BindingBase> bindings, string prop1, string prop2)
        {
            // With a negative camera number nothing is added, so the multi-binding ends up with an
            // empty collection; SetCameraNo never reaches the Set methods in that case.
            if (m_cameraNo >= 0)
            {
                // These three state values are always added first, so every enable converter can
                // rely on them being at positions 0, 1 and 2.
                Binding connectBinding = new Binding("Connect");
                connectBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                connectBinding.Mode = BindingMode.OneWay;
                bindings.Add(connectBinding);

                Binding reserveActiveBinding = new Binding("ReservePanelActive");
                reserveActiveBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                reserveActiveBinding.Mode = BindingMode.OneWay;
                bindings.Add(reserveActiveBinding);

                Binding parallelBinding = new Binding("Parallel");
                parallelBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                parallelBinding.Mode = BindingMode.OneWay;
                bindings.Add(parallelBinding);

                // Optional extra values are appended only when a name is given; a null or empty
                // name adds nothing, keeping the collection at three entries.
                if (!string.IsNullOrEmpty(prop1))
                {
                    Binding prop1Binding = new Binding(prop1);
                    prop1Binding.Source = m_cna.CnaValueArray[m_cameraNo];
                    prop1Binding.Mode = BindingMode.OneWay;
                    bindings.Add(prop1Binding);
                }

                if (!string.IsNullOrEmpty(prop2))
                {
                    Binding prop2Binding = new Binding(prop2);
                    prop2Binding.Source = m_cna.CnaValueArray[m_cameraNo];
                    prop2Binding.Mode = BindingMode.OneWay;
                    bindings.Add(prop2Binding);
                }
            }
        }

        /// <summary>
        /// Same binding shape as the input row without the label and panel visibility: step list,
        /// current value, three-value enable state and menu zoom, all for the OETF properties of
        /// this output.
        /// </summary>
        private void SetControlBinding_Oetf(string name, string list, string value)
        {
            Binding listBinding = new Binding(list);
            listBinding.Source = m_cna.CnaValueArray[m_cameraNo];
            listBinding.Mode = BindingMode.OneWay;
            listBinding.Converter = new CnaMultiFormatArrayValueToStepDataArrayConverter();
            BindingOperations.SetBinding(this.ROetf, MsuStepItemControl.StepDataArrayProperty, listBinding);

            Binding buttonBinding = new Binding(value);
            buttonBinding.Source = m_cna.CnaValueArray[m_cameraNo];
            buttonBinding.Mode = BindingMode.OneWay;
            buttonBinding.Converter = new CnaMultiFormatValueToStringConverter();
            BindingOperations.SetBinding(this.ROetf, MsuStepItemControl.ButtonContentProperty, buttonBinding);

            MultiBinding mbinding = new MultiBinding();

            var bindings = mbinding.Bindings;
            AddBindingCollection(bindings, null, null);
            mbinding.Converter = new ReturnSettingEnableMultiValueConverterOld();
            mbinding.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(this.ROetf, MsuStepItemControl.EnableProperty, mbinding);

            Binding binding = new Binding("ZoomScale");
            binding.Source = this.m_cna;
            binding.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(this.ROetf, MsuStepItemControl.MenuZoomScaleProperty, binding);
        }

        /// <summary>
        /// Binds the look control the same way as the OETF control, using the look properties of
        /// this output.
        /// </summary>
        private void SetControlBinding_Look(string name, string list, string value)
        {
            Binding listBinding = new Binding(list);
            listBinding.Source = m_cna.CnaValueArray[m_cameraNo];
            listBinding.Mode = BindingMode.OneWay;
            listBinding.Converter = new CnaMultiFormatArrayValueToStepDataArrayConverter();
            BindingOperations.SetBinding(this.RLook, MsuStepItemControl.StepDataArrayProperty, listBinding);

            Binding buttonBinding = new Binding(value);
            buttonBinding.Source = m_cna.CnaValueArray[m_cameraNo];
            buttonBinding.Mode = BindingMode.OneWay;
            buttonBinding.Converter = new CnaMultiFormatValueToStringConverter();
            BindingOperations.SetBinding(this.RLook, MsuStepItemControl.ButtonContentProperty, buttonBinding);

            MultiBinding mbinding = new MultiBinding();

            var bindings = mbinding.Bindings;
            AddBindingCollection(bindings, null, null);
            mbinding.Converter = new ReturnSettingEnableMultiValueConverterOld();
            mbinding.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(this.RLook, MsuStepItemControl.EnableProperty, mbinding);

            Binding binding = new Binding("ZoomScale");
            binding.Source = this.m_cna;
            binding.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(this.RLook, MsuStepItemControl.MenuZoomScaleProperty, binding);
        }

        /// <summary>
        /// Binds the colour space control the same way, using the colour space properties of this
        /// output.
        /// </summary>
        private void SetControlBinding_ColorSpace(string name, string list, string value)
        {
            Binding listBinding = new Binding(list);
            listBinding.Source = m_cna.CnaValueArray[m_cameraNo];
            listBinding.Mode = BindingMode.OneWay;
            listBinding.Converter = new CnaMultiFormatArrayValueToStepDataArrayConverter();
            BindingOperations.SetBinding(this.RColorspace, MsuStepItemControl.StepDataArrayProperty, listBinding);

            Binding buttonBinding = new Binding(value);
            buttonBinding.Source = m_cna.CnaValueArray[m_cameraNo];
            buttonBinding.Mode = BindingMode.OneWay;
            buttonBinding.Converter = new CnaMultiFormatValueToStringConverter();
            BindingOperations.SetBinding(this.RColorspace, MsuStepItemControl.ButtonContentProperty, buttonBinding);

            MultiBinding mbinding = new MultiBinding();

            var bindings = mbinding.Bindings;
            AddBindingCollection(bindings, null, null);
            mbinding.Converter = new ReturnSettingEnableMultiValueConverterOld();
            mbinding.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(this.RColorspace, MsuStepItemControl.EnableProperty, mbinding);

            Binding binding = new Binding("ZoomScale");
            binding.Source = this.m_cna;
            binding.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(this.RColorspace, MsuStepItemControl.MenuZoomScaleProperty, binding);
        }
        #endregion

        #region Step Event Method

        /// <summary>
        /// ReturnSetting Input Command Event 
        /// </summary>
        private void RInput_ChangeStep(MsuStepItemControl sender, byte value)
        {
            // The cached version decides the command: for First, the chosen step is sent as an
            // extended item format selection; for any other version, the matrix select status
            // command is used.
            if (m_version == FormatControlExtVersionType.FCE_VER_1)
            {
                ReturnSettingStatusType returnSettingType = Cnalib.IndexToReturnSettingType(m_index);
                this.m_cna.SelectCcuRsExtItemFormat(returnSettingType, (int)value, null);
            }
            else
            {
                ReturnSettingStatusType type = Cnalib.IndexToReturnSettingType(m_index);
                // The byte step value is widened to int and sent for the return type that
                // IndexToReturnSettingType gives for this panel's index.
                this.m_cna.SendMatrixSelectStatCom(false, type, (int)value, null, false);
            }
        }

        /// <summary>
        /// ReturnSetting Aspect Command Event 
        /// </summary>
        private void RAspect_ChangeStep(MsuStepItemControl sender, byte value)
        {
            // Aspect changes are sent the same way for every version, as a SetValue command
            // carrying the chosen step byte for this output.
            ReturnSettingStatusType type = Cnalib.IndexToReturnSettingType(m_index);
            this.m_cna.SendMatrixAspectCom(false, CommandModifier.CM_ABS, type, value, null, false);
        }

        /// <summary>
        /// ReturnSetting Letter Box Command Event 
        /// </summary>
        private void RLetterbox_ChangeStep(MsuStepItemControl sender, byte value)
        {
            // Letterbox changes are also sent for every version, as a SetValue command for this
            // output.
            ReturnSettingStatusType type = Cnalib.IndexToReturnSettingType(m_index);
            this.m_cna.SendMatrixLetterBoxCom(false, CommandModifier.CM_ABS, type, value, null, false);
        }

        private void ROetf_ChangeStep(MsuStepItemControl sender, byte value)
        {
            // An OETF step change sends a command only when the version is First; for any other
            // version the choice is dropped, and the button text keeps showing the camera's
            // reported value.
            if (m_version == FormatControlExtVersionType.FCE_VER_1)
            {
                ReturnSettingStatusType returnSettingType = Cnalib.IndexToReturnSettingType(m_index);
                this.m_cna.SelectCcuReExtSlotOetfItem(returnSettingType, (int)value, null);
            }
        }

        private void RLook_ChangeStep(MsuStepItemControl sender, byte value)
        {
            // Same rule as OETF: a look choice is only sent when the cached version is First.
            if (m_version == FormatControlExtVersionType.FCE_VER_1)
            {
                ReturnSettingStatusType returnSettingType = Cnalib.IndexToReturnSettingType(m_index);
                this.m_cna.SelectCcuReExtSlotLookItem(returnSettingType, (int)value, null);
            }
        }

        private void RColorspace_ChangeStep(MsuStepItemControl sender, byte value)
        {
            // Same rule for colour space: nothing is sent unless the cached version is First.
            if (m_version == FormatControlExtVersionType.FCE_VER_1)
            {
                ReturnSettingStatusType returnSettingType = Cnalib.IndexToReturnSettingType(m_index);
                this.m_cna.SelectCcuReExtSlotColorSpaceItem(returnSettingType, (int)value, null);
            }
        }
        #endregion
    }
}
