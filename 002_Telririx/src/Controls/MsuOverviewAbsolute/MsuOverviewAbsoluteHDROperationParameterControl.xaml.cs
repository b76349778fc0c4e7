/*
 * Shows one camera's HDR values in eight child controls by binding them to that camera's entry in
 * the Cnalib value array, and sends the controls' adjust, clear and on/off actions through the
 * same Cnalib. Initialize must run first to store the Cnalib and to disable and unlabel the
 * controls. SetCameraNo then drops the old bindings, disables everything and, through a
 * thread-pool item that returns to the dispatcher, rebinds each control's text or state and its
 * enable flag to the selected camera. Enable flags come from a multi-binding that
 * AddBindingCollection builds over five shared camera-status properties plus the item's own
 * property. Uninitialize drops the Cnalib and unbinds everything by selecting camera -1.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using Telririx.CommonControls;
using Telririx.Controls.MsuAnalogItem;
using Telririx.Controls.MsuRadioItem;

namespace Telririx.Controls.MsuOverviewAbsolute
{
    /// <summary>
    /// MsuOverviewAbsoluteHDROperationParameterControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuOverviewAbsoluteHDROperationParameterControl : UserControl, ICommandPanel
    {
        /// <summary>初期化判定変数</summary>
        public bool IsInitializedPrmCtrl { get; internal set; }
        /// <summary>
        /// Index into m_cna.CnaValueArray for the shown camera; any negative value means none, and
        /// the binding steps in SetCameraNo do nothing while it is negative.
        /// </summary>
        private int m_cameraNo = -1;
        /// <summary>
        /// Set only by Initialize and cleared by Uninitialize; every binding and send method
        /// dereferences it, so they all need Initialize to have run, and the binding code also
        /// needs m_cameraNo to be within CnaValueArray.
        /// </summary>
        Cnalib m_cna = null;

        public MsuOverviewAbsoluteHDROperationParameterControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs once until Uninitialize: because of the guard below, a repeat call is ignored even
        /// with a different Cnalib, so call Uninitialize first to switch. It leaves every control
        /// disabled and without a label and binds nothing, so no values show until SetCameraNo gets
        /// a number of 0 or more.
        /// </summary>
        public void Initialize(Cnalib cna)
        {
            if (!IsInitializedPrmCtrl)
            {
                // CNAの初期化
                m_cna = cna;

                // 初期設定は全部off
                HDRBlackOffset.Enable = false;
                HDRSDRGain.Enable = false;
                HDRContrast.Enable = false;
                HDRTargetWhite.Enable = false;
                btnHDRKnee.Enable = false;
                HDRKneePoint.Enable = false;
                HDRKneeSlope.Enable = false;
                btnHDRBlackCompression.Enable = false;

                //label非表示にしたいものは非表示にしておく
                HDRBlackOffset.LabelControl.Visibility = Visibility.Collapsed;
                HDRSDRGain.LabelControl.Visibility = Visibility.Collapsed;
                HDRContrast.LabelControl.Visibility = Visibility.Collapsed;
                HDRTargetWhite.LabelControl.Visibility = Visibility.Collapsed;
                btnHDRKnee.LabelVisibility = Visibility.Collapsed;
                HDRKneePoint.LabelControl.Visibility = Visibility.Collapsed;
                HDRKneeSlope.LabelControl.Visibility = Visibility.Collapsed;
                btnHDRBlackCompression.LabelVisibility = Visibility.Collapsed; ;

                IsInitializedPrmCtrl = true;
            }
        }

        /// <summary>
        /// Reverses Initialize only if it ran. m_cna is cleared before SetCameraNo(-1), and that
        /// order still works because the steps this call queues read m_cameraNo, which is already
        /// -1, and skip before touching m_cna.
        /// </summary>
        public void Uninitialize()
        {
            if (IsInitializedPrmCtrl)
            {
                m_cna = null;
                SetCameraNo(-1);

                IsInitializedPrmCtrl = false;
            }
        }

        /// <summary>
        /// CNAを取得する
        /// </summary>
        public Cnalib GetCna()
        {
            return m_cna;
        }

        public string GetPanelName()
        {
            return "HDR Operation";
        }

        public PanelId GetPanelId()
        {
            return PanelId.PI_OVERVIEW_HDR_OPERATION;
        }

        public int GetCameraNo()
        {
            return m_cameraNo;
        }

        /// <summary>
        /// Touches the controls and their bindings directly before queueing anything, so it has to
        /// be called on the UI thread. The disabling and unbinding happen at once, while the new
        /// bindings are made later on the dispatcher; in between, the controls show nothing and
        /// stay disabled.
        /// </summary>
        public void SetCameraNo(int cameraNo)
        {
            // Stored before anything is queued, so the queued steps use this value, or whatever a
            // later call has stored by the time they run.
            m_cameraNo = cameraNo;

            // 一旦すべてoffに
            HDRBlackOffset.Enable = false;
            HDRSDRGain.Enable = false;
            HDRContrast.Enable = false;
            HDRTargetWhite.Enable = false;
            btnHDRKnee.Enable = false;
            HDRKneePoint.Enable = false;
            HDRKneeSlope.Enable = false;
            btnHDRBlackCompression.Enable = false;


            // 他のカメラが選択された場合にクリアするようにする
            if (System.Windows.Data.BindingOperations.IsDataBound(HDRBlackOffset.TextBoxControl, TextBox.TextProperty))
            {
                // ClearBinding returns the property to its unbound value, so the box goes blank
                // instead of keeping the previous camera's number. The IsDataBound checks leave a
                // control that was never bound alone.
                System.Windows.Data.BindingOperations.ClearBinding(HDRBlackOffset.TextBoxControl, TextBox.TextProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(HDRBlackOffset, MsuAnalogItemControl.EnableProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(HDRBlackOffset, MsuAnalogItemControl.EnableProperty);
            }

            if (System.Windows.Data.BindingOperations.IsDataBound(HDRSDRGain.TextBoxControl, TextBox.TextProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(HDRSDRGain.TextBoxControl, TextBox.TextProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(HDRSDRGain, MsuAnalogItemControl.EnableProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(HDRSDRGain, MsuAnalogItemControl.EnableProperty);
            }

            if (System.Windows.Data.BindingOperations.IsDataBound(HDRContrast.TextBoxControl, TextBox.TextProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(HDRContrast.TextBoxControl, TextBox.TextProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(HDRTargetWhite.TextBoxControl, TextBox.TextProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(HDRTargetWhite.TextBoxControl, TextBox.TextProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(HDRTargetWhite, MsuAnalogItemControl.EnableProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(HDRTargetWhite, MsuAnalogItemControl.EnableProperty);
            }

            if (System.Windows.Data.BindingOperations.IsDataBound(btnHDRKnee, MsuRadioItemControl.StateProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(btnHDRKnee, MsuRadioItemControl.StateProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(btnHDRKnee, MsuRadioItemControl.EnableProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(btnHDRKnee, MsuRadioItemControl.EnableProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(HDRKneePoint.TextBoxControl, TextBox.TextProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(HDRKneePoint.TextBoxControl, TextBox.TextProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(HDRKneePoint, MsuAnalogItemControl.EnableProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(HDRKneePoint, MsuAnalogItemControl.EnableProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(HDRKneeSlope.TextBoxControl, TextBox.TextProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(HDRKneeSlope.TextBoxControl, TextBox.TextProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(HDRKneeSlope, MsuAnalogItemControl.EnableProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(HDRKneeSlope, MsuAnalogItemControl.EnableProperty);
            }

            if (System.Windows.Data.BindingOperations.IsDataBound(btnHDRBlackCompression, MsuRadioItemControl.StateProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(btnHDRBlackCompression, MsuRadioItemControl.StateProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(btnHDRBlackCompression, MsuRadioItemControl.EnableProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(btnHDRBlackCompression, MsuRadioItemControl.EnableProperty);
            }

            // カメラNoが指定されていれば、値表示設定
            System.Threading.ThreadPool.QueueUserWorkItem((obj) =>
            {
                // HDRBlackOffset
                this.Dispatcher.Invoke((Action)(() =>
                {
                    // The work item only hands the work back to the dispatcher: each control is
                    // bound in its own synchronous Invoke, so the UI thread can handle other work
                    // between them. The check reads the field when the step runs, not the argument
                    // of this call. If the panel was set to -1 in the meantime the step is
                    // skipped, and if another camera was chosen, that newer camera is bound.
                    if (m_cameraNo >= 0)
                    {
                        // Display only: a one-way binding never writes the text box's content back
                        // to the camera's value object.
                        Binding binding1 = new Binding("HdrBlackOffset");
                        binding1.Source = m_cna.CnaValueArray[m_cameraNo];
                        binding1.Mode = BindingMode.OneWay;
                        binding1.Converter = new ShortToBlackOffsetPaintDataConverter();
                        BindingOperations.SetBinding(HDRBlackOffset.TextBoxControl, TextBox.TextProperty, binding1);

                        // The enable flag is a separate multi-binding. EnableMultiValueConverter
                        // receives six values in the order AddBindingCollection adds them:
                        // Connect, CameraPower, ReservePanelActive, Parallel, ReserveIrisMbActive,
                        // then HdrBlackOffset. It is re-evaluated whenever any of them updates.
                        MultiBinding binding2 = new MultiBinding();
                        AddBindingCollection(binding2.Bindings, "HdrBlackOffset");
                        binding2.Converter = new EnableMultiValueConverter();
                        binding2.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(HDRBlackOffset, MsuAnalogItemControl.EnableProperty, binding2);
                    }
                }));

                // HDRSDRGain
                this.Dispatcher.Invoke((Action)(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        Binding binding1 = new Binding("HdrSdrGain");
                        binding1.Source = m_cna.CnaValueArray[m_cameraNo];
                        binding1.Mode = BindingMode.OneWay;
                        binding1.Converter = new CnaShortValueToSdrGainPaintDataConverter();
                        BindingOperations.SetBinding(HDRSDRGain.TextBoxControl, TextBox.TextProperty, binding1);

                        MultiBinding binding2 = new MultiBinding();
                        AddBindingCollection(binding2.Bindings, "HdrSdrGain");
                        binding2.Converter = new EnableMultiValueConverter();
                        binding2.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(HDRSDRGain, MsuAnalogItemControl.EnableProperty, binding2);
                    }
                }));

                // HDRContrast
                this.Dispatcher.Invoke((Action)(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        Binding binding1 = new Binding("HdrSdrGain");
                        binding1.Source = m_cna.CnaValueArray[m_cameraNo];
                        binding1.Mode = BindingMode.OneWay;
                        binding1.Converter = new CnaShortValueToHdrContrastPaintDataConverter();
                        BindingOperations.SetBinding(HDRContrast.TextBoxControl, TextBox.TextProperty, binding1);
                    }
                }));

                // HDRTargetWhite
                this.Dispatcher.Invoke((Action)(() =>
                {
                    // HDRTargetWhite gets a text binding and an enable multi-binding, like
                    // HDRBlackOffset above.
                    if (m_cameraNo >= 0)
                    {
                        Binding binding1 = new Binding("HdrTargetWhite");
                        binding1.Source = m_cna.CnaValueArray[m_cameraNo];
                        binding1.Mode = BindingMode.OneWay;
                        binding1.Converter = new ShortToHdrTargetWhiteDataConverter();
                        BindingOperations.SetBinding(HDRTargetWhite.TextBoxControl, TextBox.TextProperty, binding1);

                        MultiBinding binding2 = new MultiBinding();
                        AddBindingCollection(binding2.Bindings, "HdrTargetWhite");
                        binding2.Converter = new EnableMultiValueConverter();
                        binding2.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(HDRTargetWhite, MsuAnalogItemControl.EnableProperty, binding2);
                    }
                }));

                // HDRKneeOn
                this.Dispatcher.Invoke((Action)(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        // For the radio items, State follows the camera value through
                        // CnaBoolValueToRadioStateConverter, and the enable multi-binding again
                        // ends with the item's own property, here HdrKneeOn.
                        Binding binding1 = new Binding("HdrKneeOn");
                        binding1.Source = m_cna.CnaValueArray[m_cameraNo];
                        binding1.Mode = BindingMode.OneWay;
                        binding1.Converter = new CnaBoolValueToRadioStateConverter();
                        BindingOperations.SetBinding(btnHDRKnee, MsuRadioItemControl.StateProperty, binding1);

                        MultiBinding binding2 = new MultiBinding();
                        AddBindingCollection(binding2.Bindings, "HdrKneeOn");
                        binding2.Converter = new EnableMultiValueConverter();
                        binding2.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(btnHDRKnee, MsuRadioItemControl.EnableProperty, binding2);
                    }
                }));

                // HDRKneePoint
                this.Dispatcher.Invoke((Action)(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        Binding binding1 = new Binding("HdrKneePoint");
                        binding1.Source = m_cna.CnaValueArray[m_cameraNo];
                        binding1.Mode = BindingMode.OneWay;
                        binding1.Converter = new ShortToNormalPaintDataConverter();
                        BindingOperations.SetBinding(HDRKneePoint.TextBoxControl, TextBox.TextProperty, binding1);

                        MultiBinding binding2 = new MultiBinding();
                        AddBindingCollection(binding2.Bindings, "HdrKneePoint");
                        binding2.Converter = new EnableMultiValueConverter();
                        binding2.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(HDRKneePoint, MsuAnalogItemControl.EnableProperty, binding2);
                    }
                }));

                // HDRKneeSlope
                this.Dispatcher.Invoke((Action)(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        Binding binding1 = new Binding("HdrKneeSlope");
                        binding1.Source = m_cna.CnaValueArray[m_cameraNo];
                        binding1.Mode = BindingMode.OneWay;
                        binding1.Converter = new ShortToNormalPaintDataConverter();
                        BindingOperations.SetBinding(HDRKneeSlope.TextBoxControl, TextBox.TextProperty, binding1);

                        MultiBinding binding2 = new MultiBinding();
                        AddBindingCollection(binding2.Bindings, "HdrKneeSlope");
                        binding2.Converter = new EnableMultiValueConverter();
                        binding2.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(HDRKneeSlope, MsuAnalogItemControl.EnableProperty, binding2);
                    }
                }));


                // HdrBlackCompressionOn
                this.Dispatcher.Invoke((Action)(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        Binding binding1 = new Binding("HdrBlackCompressionOn");
                        binding1.Source = m_cna.CnaValueArray[m_cameraNo];
                        binding1.Mode = BindingMode.OneWay;
                        binding1.Converter = new CnaBoolValueToRadioStateConverter();
                        BindingOperations.SetBinding(btnHDRBlackCompression, MsuRadioItemControl.StateProperty, binding1);

                        MultiBinding binding2 = new MultiBinding();
                        AddBindingCollection(binding2.Bindings, "HdrBlackCompressionOn");
                        binding2.Converter = new EnableMultiValueConverter();
                        binding2.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(btnHDRBlackCompression, MsuRadioItemControl.EnableProperty, binding2);
                    }
                }));
            });
        }

        /// <summary>
        /// Fills a MultiBinding's child list with one-way bindings to the current camera's value
        /// object. The same five status properties always come first, followed by propertyName when
        /// it is non-empty, so every call in this class produces six entries. The converter
        /// receives the values as an array in this order, so inserting a property anywhere but the
        /// end shifts the indexes of every later value.
        /// </summary>
        private void AddBindingCollection(System.Collections.ObjectModel.Collection<BindingBase> bindings, string propertyName)
        {
            // With a negative camera number nothing is added and the caller's MultiBinding stays
            // empty; the callers here only reach this point after making the same check.
            if (m_cameraNo >= 0)
            {
                // Source is fixed when each binding is built, so all six values come from the
                // camera chosen at that moment, even if m_cameraNo changes afterwards.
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
                
                binding = new Binding("ReserveIrisMbActive");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                bindings.Add(binding);

                // With a null or empty propertyName the list stops at five values.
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
        /// Sends a signed step with the increment/decrement modifier, so a positive value raises
        /// the value and a negative one lowers it. The relative command goes first and the zero
        /// step on the absolute variant second. The target is m_cna.AllOn, not m_cameraNo, so the
        /// panel's selected camera does not decide which cameras receive it.
        /// </summary>
        private void HDRBlackOffset_ChangeRel(short value)
        {
            m_cna.SendHdrBlackOffsetCom(m_cna.AllOn, CommandModifier.CM_REL, value, null);
            
            // 可変リングと連動している可能性があるので0を送っておく
            m_cna.SendAbsoluteHdrBlackOffsetCom(m_cna.AllOn, CommandModifier.CM_REL, 0, null);
        }

         /// <summary>
         /// Same command as the adjust above but with the clear modifier, passing 0 as the value.
         /// </summary>
         private void HDRBlackOffset_Clear()
        {
            m_cna.SendHdrBlackOffsetCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null);
        }

        /// <summary>
        /// Same two-step pattern as HDRBlackOffset_ChangeRel, applied to the SDR gain commands.
        /// </summary>
        private void HDRSDRGain_ChangeRel(short value)
        {
            m_cna.SendHdrSdrGainCom(m_cna.AllOn, CommandModifier.CM_REL, value, null);
            
            // 可変リングと連動している可能性があるので0を送っておく
            m_cna.SendAbsoluteHdrSdrGainCom(m_cna.AllOn, CommandModifier.CM_REL, 0, null);
        }

        private void HDRSDRGain_Clear()
        {
            m_cna.SendHdrSdrGainCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null);
        }

        /// <summary>
        /// Same two-step pattern, applied to the target white commands.
        /// </summary>
        private void HDRTargetWhite_ChangeRel(short value)
        {
            m_cna.SendHdrTargetWhiteCom(m_cna.AllOn, CommandModifier.CM_REL, value, null);

            // 可変リングと連動している可能性があるので0を送っておく
            m_cna.SendAbsoluteHdrTargetWhiteCom(m_cna.AllOn, CommandModifier.CM_REL, 0, null);
        }

        private void HDRTargetWhite_Clear()
        {
            m_cna.SendHdrTargetWhiteCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null);
        }

        /// <summary>
        /// Same two-step pattern, applied to the knee point commands.
        /// </summary>
        private void HDRKneePoint_ChangeRel(short value)
        {
            m_cna.SendHdrKneePointCom(m_cna.AllOn, CommandModifier.CM_REL, value, null);

            // 可変リングと連動している可能性があるので0を送っておく
            m_cna.SendAbsoluteHdrKneePointCom(m_cna.AllOn, CommandModifier.CM_REL, 0, null);
        }

        private void HDRKneePoint_Clear()
        {
            m_cna.SendHdrKneePointCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null);
        }

        /// <summary>
        /// Same two-step pattern, applied to the knee slope commands.
        /// </summary>
        private void HDRKneeSlope_ChangeRel(short value)
        {
            m_cna.SendHdrKneeSlopeCom(m_cna.AllOn, CommandModifier.CM_REL, value, null);

            // 可変リングと連動している可能性があるので0を送っておく
            m_cna.SendAbsoluteHdrKneeSlopeCom(m_cna.AllOn, CommandModifier.CM_REL, 0, null);
        }

        private void HDRKneeSlope_Clear()
        {
            m_cna.SendHdrKneeSlopeCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null);
        }

        /// <summary>
        /// Sends the chosen on/off value with the on/off modifier to m_cna.AllOn. The radio item's
        /// State is not set here; it follows the HdrKneeOn binding made in SetCameraNo.
        /// </summary>
        private void btnHDRKnee_RadioButtonClick(bool on_off)
        {
            m_cna.SendHdrKneeOnCom(m_cna.AllOn, CommandModifier.CM_ABS, on_off);
        }

        /// <summary>
        /// Same as the knee button, but for the black compression on/off command.
        /// </summary>
        private void btnHDRBlackCompression_RadioButtonClick(bool on_off)
        {
            m_cna.SendHdrBlackCompressionCom(m_cna.AllOn, CommandModifier.CM_ABS, on_off);
        }

        /// <summary>
        /// Asks for confirmation and, only when the result is OK, clears five values one after
        /// another; any other result sends nothing. HDRContrast has no clear step here, and the two
        /// on/off items are left unchanged.
        /// </summary>
        private void ClearPanel()
        {
            // FindResource throws if either key is missing, which happens before any command is
            // sent.
            string secCaption = (string)Application.Current.FindResource("AllClearCaption");
            if (MessageBoxBlackWindow.Show((string)Application.Current.FindResource("AnalogClearPanelInquireMessage"), secCaption, MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                HDRBlackOffset_Clear();
                // The four 18 ms pauses block the calling thread for 4 × 18 = 72 ms in total. They
                // space the clear commands apart, which go out in the order black offset, SDR
                // gain, knee point, knee slope, target white.
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                HDRSDRGain_Clear();
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                HDRKneePoint_Clear();
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                HDRKneeSlope_Clear();
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                HDRTargetWhite_Clear();
            }
        }
    }
}
