/*
 * Binds a row of nine flicker-reduction items to the record of one selected camera, and turns item
 * events into commands on a shared Cnalib. Initialize stores the Cnalib and disables every item.
 * SetCameraNo then drops the old bindings and, from a pool thread, goes back to the UI thread to
 * bind each item's state or text, plus an enable flag built from five camera status properties and
 * the item's own value. Item handlers send their changes to m_cna.AllOn, while ClearPanel asks for
 * confirmation before clearing gain and offset. CopyPanel packs the selected camera's valid
 * settings into 61-byte buffers and resends them to each chosen connected camera.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using System.Collections.ObjectModel;
using Telririx.Common.MsuConverter;
using Telririx.CommonControls;
using Telririx.Controls.MsuRadioItem;
using Telririx.Controls.MsuNormalItem;
using Telririx.Controls.MsuAnalogItem;
using Telririx.Msupc1;
using System.Threading;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// MsuOverviewFlickerReductionParameterControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuOverviewFlickerReductionParameterControl : UserControl ,ICommandPanel
    {
        /// <summary>
        /// Selected camera index, -1 when none is selected. It indexes m_cna.CnaValueArray and is
        /// cast to AddressModifier when copying, so every use is guarded by a check for zero or
        /// more. The binding lambdas read this field when they run rather than
        /// capturing its value.
        /// </summary>
        private int m_cameraNo = -1;
        /// <summary>
        /// Shared Cnalib that holds the per-camera records in CnaValueArray and sends the commands.
        /// It is null before Initialize and after Uninitialize, so the handlers below only work
        /// between those two calls.
        /// </summary>
        private Cnalib m_cna;

        /// <summary>
        /// Set by Initialize and cleared by Uninitialize. It guards both methods so repeated calls
        /// do nothing, and the setter is internal so only this assembly can change it.
        /// </summary>
        public bool IsInitializedPrmCtrl { get; internal set; }

        public MsuOverviewFlickerReductionParameterControl()
        {
            // Creates the named XAML items. Initialize and SetCameraNo both touch them, so they
            // rely on this having run first.
            this.InitializeComponent();
        }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="cna"></param>
        public void Initialize(Cnalib cna)
        {
            // Only the first call takes effect; a later call with another Cnalib is ignored until
            // Uninitialize clears the flag.
            if (!IsInitializedPrmCtrl)
            {
                this.m_cna = cna;

                // Every item starts disabled and stays that way until SetCameraNo binds Enable to
                // the camera status.
                this.btnFlicker.Enable = false;
                this.btnPLFreq.Enable = false;
                this.btnMode.Enable = false;
                this.Area.Enable = false;
                this.AverageTime.Enable = false;
                this.Gain.Enable = false;
                this.Offset.Enable = false;
                this.ACM.Enable = false;
                this.Light.Enable = false;

                // Labels are hidden only here and nothing in this class shows them again, so an
                // Uninitialize and Initialize cycle leaves them hidden.
                this.btnFlicker.LabelVisibility = Visibility.Collapsed;
                this.btnPLFreq.LabelVisibility = Visibility.Collapsed;
                this.btnMode.LabelVisibility = Visibility.Collapsed;
                this.Area.LabelControl.Visibility = Visibility.Collapsed;
                this.AverageTime.LabelControl.Visibility = Visibility.Collapsed;
                this.Gain.LabelControl.Visibility = Visibility.Collapsed;
                this.Offset.LabelControl.Visibility = Visibility.Collapsed;
                this.ACM.LabelControl.Visibility = Visibility.Collapsed;
                this.Light.LabelControl.Visibility = Visibility.Collapsed;

                IsInitializedPrmCtrl = true;
            }
        }

        /// <summary>
        /// 初期化解除
        /// </summary>
        public void Uninitialize()
        {
            if (IsInitializedPrmCtrl)
            {
                // m_cna is cleared before SetCameraNo(-1). This order works because, with a camera
                // number of -1, none of the queued binding steps dereference m_cna.
                this.m_cna = null;

                // Passing -1 disables the items and removes all their bindings, so no item keeps
                // following the old camera record.
                this.SetCameraNo(-1);

                IsInitializedPrmCtrl = false;
            }
        }

        /// <summary>
        /// CNA取得
        /// </summary>
        /// <returns></returns>
        public Cnalib GetCna()
        {
            // Returns null before Initialize and after Uninitialize.
            return m_cna;
        }

        /// <summary>
        /// パネル名取得
        /// </summary>
        /// <returns></returns>
        public string GetPanelName()
        {
            // Fixed name, not looked up from application resources the way the message box texts
            // in ClearPanel are.
            return "Flicker Reduction";
        }

        /// <summary>
        /// パネルID取得
        /// </summary>
        /// <returns></returns>
        public PanelId GetPanelId()
        {
            // Identifies this panel to ICommandPanel callers; it does not depend on the selected
            // camera.
            return PanelId.PI_OVERVIEW_FLICKER_REDUCTION;
        }

        /// <summary>
        /// カメラ番号を取得
        /// </summary>
        /// <returns></returns>
        public int GetCameraNo()
        {
            // Returns -1 when no camera is bound.
            return m_cameraNo;
        }

        /// <summary>
        /// カメラ番号を設定
        /// </summary>
        /// <param name="cameraNo"></param>
        public void SetCameraNo(int cameraNo)
        {
            // Stored first so that the queued binding work below, which reads the field when it
            // runs, binds to this number.
            m_cameraNo = cameraNo;

            // Items are disabled at once so they cannot send commands during the gap before the
            // new Enable bindings arrive.
            this.btnFlicker.Enable = false;
            this.btnPLFreq.Enable = false;
            this.btnMode.Enable = false;
            this.Area.Enable = false;
            this.AverageTime.Enable = false;
            this.Gain.Enable = false;
            this.Offset.Enable = false;
            this.ACM.Enable = false;
            this.Light.Enable = false;


            // Each item has two bindings to drop: its state or text, and its Enable flag. The
            // IsDataBound checks skip items that have no binding yet, as on the first call.
            if (BindingOperations.IsDataBound(this.btnFlicker, MsuRadioItemControl.StateProperty))
            {
                BindingOperations.ClearBinding(this.btnFlicker, MsuRadioItemControl.StateProperty);
            }
            if (BindingOperations.IsDataBound(this.btnFlicker, MsuRadioItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.btnFlicker, MsuRadioItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(this.btnPLFreq, MsuRadioItemControl.StateProperty))
            {
                BindingOperations.ClearBinding(this.btnPLFreq, MsuRadioItemControl.StateProperty);
            }
            if (BindingOperations.IsDataBound(this.btnPLFreq, MsuRadioItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.btnPLFreq, MsuRadioItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(this.btnMode, MsuRadioItemControl.StateProperty))
            {
                BindingOperations.ClearBinding(this.btnMode, MsuRadioItemControl.StateProperty);
            }
            if (BindingOperations.IsDataBound(this.btnMode, MsuRadioItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.btnMode, MsuRadioItemControl.EnableProperty);
            }

            // For the text items the value binding sits on the inner TextBoxControl's Text, while
            // Enable sits on the item itself, so both targets are cleared separately.
            if (BindingOperations.IsDataBound(this.Area.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.Area.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.Area, MsuNormalItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.Area, MsuNormalItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(this.AverageTime.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.AverageTime.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.AverageTime, MsuNormalItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.AverageTime, MsuNormalItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(this.Gain.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.Gain.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.Gain, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.Gain, MsuAnalogItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(this.Offset.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.Offset.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.Offset, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.Offset, MsuAnalogItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(this.ACM.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.ACM.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.ACM, MsuNormalItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.ACM, MsuNormalItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(this.Light.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.Light.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.Light, MsuNormalItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.Light, MsuNormalItemControl.EnableProperty);
            }


            // The rebinding runs from a pool thread that sends each item back to the UI thread
            // with Dispatcher.Invoke. SetCameraNo therefore returns before any new binding exists,
            // and callers see disabled items until the queued work runs. Invoke blocks the pool
            // thread until each step finishes, so the nine steps run one after another in item
            // order.
            ThreadPool.QueueUserWorkItem((obj) =>
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                    // m_cameraNo is read when this step runs, not when the work was queued. If
                    // SetCameraNo(-1) came in meanwhile the step is skipped. If two calls were
                    // queued, both bind to the latest number, and the later SetBinding replaces
                    // the earlier one.
                    if (m_cameraNo >= 0)
                    {
                        // The value comes from the camera's record in CnaValueArray. OneWay means
                        // clicks never write back through the binding; changes go out as commands
                        // in the handlers below.
                        Binding binding = new Binding("FlickerReductionOn");
                        binding.Source = this.m_cna.CnaValueArray[m_cameraNo];
                        binding.Mode = BindingMode.OneWay;
                        binding.Converter = new CnaBoolValueToRadioStateConverter();
                        BindingOperations.SetBinding(this.btnFlicker, MsuRadioItemControl.StateProperty, binding);

                        // Enable is computed from six values: the five shared status properties
                        // added by AddBindingCollection, plus this item's own FlickerReductionOn.
                        // EnableMultiValueConverter combines them, again one way only.
                        MultiBinding multiBinding = new MultiBinding();
                        Collection<BindingBase> bindingCollection = multiBinding.Bindings;
                        this.AddBindingCollection(bindingCollection, "FlickerReductionOn");
                        multiBinding.Converter = new EnableMultiValueConverter();
                        multiBinding.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(this.btnFlicker, MsuRadioItemControl.EnableProperty, multiBinding);
                    }
                }));

                // P.L. FREQ and MODE repeat the FLICKER pattern, each on its own record property.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        Binding binding = new Binding("FlickerReductionPowerFrequency");
                        binding.Source = this.m_cna.CnaValueArray[m_cameraNo];
                        binding.Mode = BindingMode.OneWay;
                        binding.Converter = new CnaBoolValueToRadioStateConverter();
                        // This step uses the same converter as FLICKER but with parameter false;
                        // MODE passes true and FLICKER passes none. The click handlers below also
                        // differ: they invert on_off for P.L. FREQ and turn MODE into a byte.
                        binding.ConverterParameter = false;
                        BindingOperations.SetBinding(this.btnPLFreq, MsuRadioItemControl.StateProperty, binding);

                        MultiBinding multiBinding = new MultiBinding();
                        Collection<BindingBase> bindingCollection = multiBinding.Bindings;
                        this.AddBindingCollection(bindingCollection, "FlickerReductionPowerFrequency");
                        multiBinding.Converter = new EnableMultiValueConverter();
                        multiBinding.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(this.btnPLFreq, MsuRadioItemControl.EnableProperty, multiBinding);
                    }
                }));

                this.Dispatcher.Invoke(new Action(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        Binding binding = new Binding("FlickerReductionMode");
                        binding.Source = this.m_cna.CnaValueArray[m_cameraNo];
                        binding.Mode = BindingMode.OneWay;
                        binding.Converter = new CnaBoolValueToRadioStateConverter();
                        binding.ConverterParameter = true;
                        BindingOperations.SetBinding(this.btnMode, MsuRadioItemControl.StateProperty, binding);

                        MultiBinding multiBinding = new MultiBinding();
                        Collection<BindingBase> bindingCollection = multiBinding.Bindings;
                        this.AddBindingCollection(bindingCollection, "FlickerReductionMode");
                        multiBinding.Converter = new EnableMultiValueConverter();
                        multiBinding.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(this.btnMode, MsuRadioItemControl.EnableProperty, multiBinding);
                    }
                }));
                // Text items bind the record value into TextBoxControl.Text through a
                // value-specific converter. Area and AverageTime each have their own converter,
                // while ACM and Light share one.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        Binding binding = new Binding("FlickerReductionArea");
                        binding.Source = this.m_cna.CnaValueArray[m_cameraNo];
                        binding.Mode = BindingMode.OneWay;
                        binding.Converter = new CnaByteValueToFlickerReduceAreaConverter();
                        BindingOperations.SetBinding(this.Area.TextBoxControl, TextBox.TextProperty, binding);

                        MultiBinding multiBinding = new MultiBinding();
                        Collection<BindingBase> bindingCollection = multiBinding.Bindings;
                        this.AddBindingCollection(bindingCollection, "FlickerReductionArea");
                        multiBinding.Converter = new EnableMultiValueConverter();
                        multiBinding.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(this.Area, MsuNormalItemControl.EnableProperty, multiBinding);
                    }
                }));

                this.Dispatcher.Invoke(new Action(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        Binding binding = new Binding("FlickerReductionAverageMode");
                        binding.Source = this.m_cna.CnaValueArray[m_cameraNo];
                        binding.Mode = BindingMode.OneWay;
                        binding.Converter = new CnaByteValueToFlickerReduceAverageModeConverter();
                        BindingOperations.SetBinding(this.AverageTime.TextBoxControl, TextBox.TextProperty, binding);

                        MultiBinding multiBinding = new MultiBinding();
                        Collection<BindingBase> bindingCollection = multiBinding.Bindings;
                        this.AddBindingCollection(bindingCollection, "FlickerReductionAverageMode");
                        multiBinding.Converter = new EnableMultiValueConverter();
                        multiBinding.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(this.AverageTime, MsuNormalItemControl.EnableProperty, multiBinding);
                    }
                }));

                this.Dispatcher.Invoke(new Action(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        Binding binding = new Binding("FlickerReductionGainMaster");
                        binding.Source = this.m_cna.CnaValueArray[m_cameraNo];
                        binding.Mode = BindingMode.OneWay;
                        // Gain and Offset share ShortToNormalPaintDataConverter for their master
                        // values.
                        binding.Converter = new ShortToNormalPaintDataConverter();
                        BindingOperations.SetBinding(this.Gain.TextBoxControl, TextBox.TextProperty, binding);

                        MultiBinding multiBinding = new MultiBinding();
                        Collection<BindingBase> bindingCollection = multiBinding.Bindings;
                        this.AddBindingCollection(bindingCollection, "FlickerReductionGainMaster");
                        multiBinding.Converter = new EnableMultiValueConverter();
                        multiBinding.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(this.Gain, MsuAnalogItemControl.EnableProperty, multiBinding);
                    }
                }));

                this.Dispatcher.Invoke(new Action(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        Binding binding = new Binding("FlickerReductionOffsetMaster");
                        binding.Source = this.m_cna.CnaValueArray[m_cameraNo];
                        binding.Mode = BindingMode.OneWay;
                        binding.Converter = new ShortToNormalPaintDataConverter();
                        BindingOperations.SetBinding(this.Offset.TextBoxControl, TextBox.TextProperty, binding);

                        MultiBinding multiBinding = new MultiBinding();
                        Collection<BindingBase> bindingCollection = multiBinding.Bindings;
                        this.AddBindingCollection(bindingCollection, "FlickerReductionOffsetMaster");
                        multiBinding.Converter = new EnableMultiValueConverter();
                        multiBinding.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(this.Offset, MsuAnalogItemControl.EnableProperty, multiBinding);
                    }
                }));

                this.Dispatcher.Invoke(new Action(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        Binding binding = new Binding("FlickerReductionACM");
                        binding.Source = this.m_cna.CnaValueArray[m_cameraNo];
                        binding.Mode = BindingMode.OneWay;
                        binding.Converter = new CnaByteValueToDecStringConverter();
                        BindingOperations.SetBinding(this.ACM.TextBoxControl, TextBox.TextProperty, binding);

                        MultiBinding multiBinding = new MultiBinding();
                        Collection<BindingBase> bindingCollection = multiBinding.Bindings;
                        this.AddBindingCollection(bindingCollection, "FlickerReductionACM");
                        multiBinding.Converter = new EnableMultiValueConverter();
                        multiBinding.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(this.ACM, MsuNormalItemControl.EnableProperty, multiBinding);
                    }
                }));

                this.Dispatcher.Invoke(new Action(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        // Light uses the same converter as ACM on its own property. This is the
                        // last step, so once it returns every item is bound.
                        Binding binding = new Binding("FlickerReductionLight");
                        binding.Source = this.m_cna.CnaValueArray[m_cameraNo];
                        binding.Mode = BindingMode.OneWay;
                        binding.Converter = new CnaByteValueToDecStringConverter();
                        BindingOperations.SetBinding(this.Light.TextBoxControl, TextBox.TextProperty, binding);

                        MultiBinding multiBinding = new MultiBinding();
                        Collection<BindingBase> bindingCollection = multiBinding.Bindings;
                        this.AddBindingCollection(bindingCollection, "FlickerReductionLight");
                        multiBinding.Converter = new EnableMultiValueConverter();
                        multiBinding.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(this.Light, MsuNormalItemControl.EnableProperty, multiBinding);
                    }
                }));
            });
        }

        /// <summary>
        /// バインディング設定コレクションを追加
        /// </summary>
        /// <param name="bindings"></param>
        private void AddBindingCollection(Collection<BindingBase> bindings, string propertyName)
        {
            // Adds nothing when no camera is selected, which would leave the multi binding with no
            // inputs. The callers only reach here after the same check.
            if (m_cameraNo >= 0)
            {
                // These bindings reach the converter's array in the order they are added: Connect,
                // CameraPower, ReservePanelActive, Parallel, ReserveIrisMbActive, then the item's
                // own property. Reordering them changes what EnableMultiValueConverter sees at
                // each index.
                Binding binding_0 = new Binding("Connect");
                binding_0.Source = this.m_cna.CnaValueArray[m_cameraNo];
                binding_0.Mode = BindingMode.OneWay;
                bindings.Add(binding_0);

                Binding binding_1 = new Binding("CameraPower");
                binding_1.Source = this.m_cna.CnaValueArray[m_cameraNo];
                binding_1.Mode = BindingMode.OneWay;
                bindings.Add(binding_1);

                Binding binding_2 = new Binding("ReservePanelActive");
                binding_2.Source = this.m_cna.CnaValueArray[m_cameraNo];
                binding_2.Mode = BindingMode.OneWay;
                bindings.Add(binding_2);

                Binding binding_3 = new Binding("Parallel");
                binding_3.Source = this.m_cna.CnaValueArray[m_cameraNo];
                binding_3.Mode = BindingMode.OneWay;
                bindings.Add(binding_3);

                Binding binding_4 = new Binding("ReserveIrisMbActive");
                binding_4.Source = this.m_cna.CnaValueArray[m_cameraNo];
                binding_4.Mode = BindingMode.OneWay;
                bindings.Add(binding_4);

                // With a null or empty name only the five status values are added. Every caller in
                // this class passes a property name, so their arrays hold six values.
                if (!string.IsNullOrEmpty(propertyName))
                {
                    Binding binding_5 = new Binding(propertyName);
                    binding_5.Source = this.m_cna.CnaValueArray[m_cameraNo];
                    binding_5.Mode = BindingMode.OneWay;
                    bindings.Add(binding_5);
                }
            }
        }

        #region ラジオボタンコントロール関連

        /// <summary>
        /// FLICKERボタンがクリックされた時に発生
        /// </summary>
        /// <param name="on_off"></param>
        private void btnFlicker_RadioButtonClick(bool on_off)
        {
            // The three radio handlers send CM_ABS to m_cna.AllOn rather than to the selected
            // camera. FLICKER passes on_off unchanged.
            this.m_cna.SendFlickerReductionOnCom(m_cna.AllOn, CommandModifier.CM_ABS, on_off);
        }

        /// <summary>
        /// P.L. FREQボタンがクリックされた
        /// </summary>
        /// <param name="on_off"></param>
        private void btnPLFreq_RadioButtonClick(bool on_off)
        {
            // The value is inverted before sending, so a click reporting true sends false, and the
            // reverse.
            this.m_cna.SendFlickerReductionPowerFrequencyCom(m_cna.AllOn, CommandModifier.CM_ABS, !on_off);
        }

        /// <summary>
        /// MODEボタンがクリックされた
        /// </summary>
        /// <param name="on_off"></param>
        private void btnMode_RadioButtonClick(bool on_off)
        {
            // MODE takes a byte, so true becomes 0x01 and false becomes 0x00.
            this.m_cna.SendFlickerReductionModeCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)(on_off ? 0x01 : 0x00), null);
        }

        #endregion


        #region テキストボックスコントロール関連

        /// <summary>
        /// Areaコントロールで値が更新されたときに発生
        /// </summary>
        /// <param name="value"></param>
        private void Area_ChangeRel(Int16 value)
        {
            // Only the sign of the step is used: any positive value sends 0x80, and zero or a
            // negative value sends 0x40. For example, steps of +3 and +1 send the same byte, while
            // -1 and 0 both send 0x40.
            if (value > 0)
            {
                this.m_cna.SendFlickerReductionAreaCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.INC_COM_DATA, null);
            }
            else
            {
                this.m_cna.SendFlickerReductionAreaCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.DEC_COM_DATA, null);
            }
        }

        /// <summary>
        /// AverageTimeコントロールで値が更新されたときに発生
        /// </summary>
        /// <param name="value"></param>
        private void AverageTime_ChangeRel(Int16 value)
        {
            // Same sign-only mapping as Area: a value of 2 sends 0x80 and a value of -2 sends
            // 0x40.
            if (value > 0)
            {
                this.m_cna.SendFlickerReductionAverageModeCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.INC_COM_DATA, null);
            }
            else
            {
                this.m_cna.SendFlickerReductionAverageModeCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.DEC_COM_DATA, null);
            }
        }

        /// <summary>
        /// Gainコントロールで値が更新されたときに発生
        /// </summary>
        /// <param name="value"></param>
        private void Gain_ChangeRel(Int16 value)
        {
            // Relative change: the step goes out unchanged with CM_REL, so a step of -5 sends -5
            // as an amount to add, not as a target value.
            this.m_cna.SendFlickerReductionGainMasterCom(m_cna.AllOn, CommandModifier.CM_REL, value, null);
        }

        /// <summary>
        /// Gainコントロールで値が更新されたときに発生
        /// </summary>
        /// <param name="value"></param>
        private void Gain_ChangeAbs(Int16 value)
        {
            // Absolute change: the value is sent with CM_ABS, so 100 sends 100 as the new
            // setting.
            this.m_cna.SendFlickerReductionGainMasterCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null);
        }

        /// <summary>
        /// Gainコントロールでクリアボタンが押されたときに発生
        /// </summary>
        private void Gain_Clear()
        {
            // CM_CLEAR carries 0 as its value. ClearPanel calls this after the user confirms.
            this.m_cna.SendFlickerReductionGainMasterCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null);
        }

        /// <summary>
        /// Offsetコントロールで値が更新されたときに発生
        /// </summary>
        /// <param name="value"></param>
        private void Offset_ChangeRel(Int16 value)
        {
            // Same pattern as Gain: steps go out with CM_REL, absolute values with CM_ABS,
            // and clear with CM_CLEAR and 0.
            this.m_cna.SendFlickerReductionOffsetMasterCom(m_cna.AllOn, CommandModifier.CM_REL, value, null);
        }

        /// <summary>
        /// Offsetコントロールで値が更新されたときに発生
        /// </summary>
        /// <param name="value"></param>
        private void Offset_ChangeAbs(Int16 value)
        {
            this.m_cna.SendFlickerReductionOffsetMasterCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null);
        }

        /// <summary>
        /// Offsetコントロールでクリアボタンが押されたときに発生
        /// </summary>
        private void Offset_Clear()
        {
            // Sends the same clear form as Gain_Clear on the offset command; ClearPanel sends it
            // second.
            this.m_cna.SendFlickerReductionOffsetMasterCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null);
        }

        /// <summary>
        /// ACMコントロールで値が更新されたときに発生
        /// </summary>
        /// <param name="value"></param>
        private void ACM_ChangeRel(Int16 value)
        {
            // ACM and Light use the same sign-only byte mapping as Area: a positive value sends
            // 0x80, and zero or a negative value sends 0x40.
            if (value > 0)
            {
                this.m_cna.SendFlickerReductionACMCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.INC_COM_DATA, null);
            }
            else
            {
                this.m_cna.SendFlickerReductionACMCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.DEC_COM_DATA, null);
            }
        }

        /// <summary>
        /// Lightコントロールで値が更新されたときに発生
        /// </summary>
        /// <param name="value"></param>
        private void Light_ChangeRel(Int16 value)
        {
            if (value > 0)
            {
                this.m_cna.SendFlickerReductionLightCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.INC_COM_DATA, null);
            }
            else
            {
                this.m_cna.SendFlickerReductionLightCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.DEC_COM_DATA, null);
            }
        }

        #endregion

        /// <summary>
        /// ClEAR PANELボタンがクリックされた
        /// </summary>
        private void ClearPanel()
        {
            // Caption and message come from application resources; FindResource throws if a key is
            // missing.
            string caption = (string)App.Current.FindResource("AllClearCaption");
            if (MessageBoxBlackWindow.Show((string)App.Current.FindResource("AnalogClearPanelInquireMessage"),
                                            caption, MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                // Gain is cleared before Offset. Thread.Sleep(18) between the two sends blocks the
                // calling thread for 18 milliseconds. Cancel sends nothing.
                this.Gain_Clear();
                Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                this.Offset_Clear();
            }
        }


        /// <summary>
        /// COPY PANELボタンがクリックされた
        /// </summary>
        private void CopyPanel()
        {
            // Cast to App to reach MainWindow, which becomes the dialog's owner.
            App app = (App)App.Current;

            // 他のカメラにコピーするためのウィンドウを表示する
            if (m_cameraNo >= 0)
            {
                // The dialog gets the source camera number and the Cnalib. Nothing happens if it
                // closes without a true result.
                OverviewCopyToWindow copyToWindow = new OverviewCopyToWindow(m_cameraNo, m_cna);
                copyToWindow.Owner = app.MainWindow;
                copyToWindow.ShowInTaskbar = false;
                copyToWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;

                if (copyToWindow.ShowDialog() == true)
                {
                    // OverviewCopyToCheckOn holds the chosen target camera numbers. A null or
                    // empty result returns before any work is queued.
                    int[] cams = copyToWindow.OverviewCopyToCheckOn;
                    if (cams == null || cams.Count() <= 0)
                    {
                        return;
                    }

                    // カメラコピー先のキーが１つでも選択されていた場合
                    // 別スレッドでコピー処理
                    Cnalib srcCna = m_cna;
                    int srcCameraNo = m_cameraNo;
                    ThreadPool.QueueUserWorkItem((obj) =>
                    {
                        Cnalib m_cna = srcCna;
                        int m_cameraNo = srcCameraNo;
                        // Command buffers are built from the source camera's valid values and then
                        // replayed to each target. The work runs on a pool thread so the UI stays
                        // free during the sleeps below.
                        List<byte[]> coms = new List<byte[]>();
                        // If the source is not connected, no buffers are built, coms stays empty
                        // and nothing is sent.
                        if (m_cna.CnaValueArray[m_cameraNo].Connect == true)
                        {
                            // Each buffer is 61 bytes with byte 0 starting at zero. The Send calls
                            // below are given this buffer and address the source camera, not
                            // AllOn.
                            byte[] com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
                            com[0] = 0x00;

                            // Settings whose m_valid is false are skipped, so a target keeps its
                            // own value for them.
                            if (m_cna.CnaValueArray[m_cameraNo].FlickerReductionOn.m_valid)
                            {
                                // While a Send call returns false and byte 0 of the buffer is
                                // above zero, the current buffer is stored in coms and the call is
                                // retried on a fresh buffer from AddComsAndNewCom. A false return
                                // with byte 0 still zero ends the loop without storing anything.
                                while (m_cna.SendFlickerReductionOnCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS,
                                                                m_cna.CnaValueArray[m_cameraNo].FlickerReductionOn.m_value, com) == false
                                    && com[0] > 0)
                                {
                                    AddComsAndNewCom(coms, ref com);
                                }
                            }

                            if (m_cna.CnaValueArray[m_cameraNo].FlickerReductionPowerFrequency.m_valid)
                            {
                                while (m_cna.SendFlickerReductionPowerFrequencyCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS,
                                                                m_cna.CnaValueArray[m_cameraNo].FlickerReductionPowerFrequency.m_value, com) == false
                                    && com[0] > 0)
                                {
                                    AddComsAndNewCom(coms, ref com);
                                }
                            }

                            if (m_cna.CnaValueArray[m_cameraNo].FlickerReductionMode.m_valid)
                            {
                                // MODE's stored bool is turned into 0x01 or 0x00, the same mapping
                                // btnMode_RadioButtonClick uses.
                                while (m_cna.SendFlickerReductionModeCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS,
                                                                (byte)(m_cna.CnaValueArray[m_cameraNo].FlickerReductionMode.m_value ? 0x01 : 0x00), com) == false
                                    && com[0] > 0)
                                {
                                    AddComsAndNewCom(coms, ref com);
                                }
                            }

                            if (m_cna.CnaValueArray[m_cameraNo].FlickerReductionArea.m_valid)
                            {
                                while (m_cna.SendFlickerReductionAreaCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS,
                                                                m_cna.CnaValueArray[m_cameraNo].FlickerReductionArea.m_value, com) == false
                                    && com[0] > 0)
                                {
                                    AddComsAndNewCom(coms, ref com);
                                }
                            }

                            if (m_cna.CnaValueArray[m_cameraNo].FlickerReductionAverageMode.m_valid)
                            {
                                while (m_cna.SendFlickerReductionAverageModeCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS,
                                                                m_cna.CnaValueArray[m_cameraNo].FlickerReductionAverageMode.m_value, com) == false
                                    && com[0] > 0)
                                {
                                    AddComsAndNewCom(coms, ref com);
                                }
                            }

                            if (m_cna.CnaValueArray[m_cameraNo].FlickerReductionGainMaster.m_valid)
                            {
                                // Gain and Offset are copied with CM_ABS and their stored
                                // values, unlike the handlers, which use CM_REL or CM_ABS.
                                while (m_cna.SendFlickerReductionGainMasterCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS,
                                                                m_cna.CnaValueArray[m_cameraNo].FlickerReductionGainMaster.m_value, com) == false
                                    && com[0] > 0)
                                {
                                    AddComsAndNewCom(coms, ref com);
                                }
                            }

                            if (m_cna.CnaValueArray[m_cameraNo].FlickerReductionOffsetMaster.m_valid)
                            {
                                while (m_cna.SendFlickerReductionOffsetMasterCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS,
                                                                m_cna.CnaValueArray[m_cameraNo].FlickerReductionOffsetMaster.m_value, com) == false
                                    && com[0] > 0)
                                {
                                    AddComsAndNewCom(coms, ref com);
                                }
                            }

                            if (m_cna.CnaValueArray[m_cameraNo].FlickerReductionACM.m_valid)
                            {
                                while (m_cna.SendFlickerReductionACMCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS,
                                                                m_cna.CnaValueArray[m_cameraNo].FlickerReductionACM.m_value, com) == false
                                    && com[0] > 0)
                                {
                                    AddComsAndNewCom(coms, ref com);
                                }
                            }

                            if (m_cna.CnaValueArray[m_cameraNo].FlickerReductionLight.m_valid)
                            {
                                while (m_cna.SendFlickerReductionLightCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS,
                                                                m_cna.CnaValueArray[m_cameraNo].FlickerReductionLight.m_value, com) == false
                                    && com[0] > 0)
                                {
                                    AddComsAndNewCom(coms, ref com);
                                }
                            }

                            // The last buffer is stored only when byte 0 is above zero, so a
                            // buffer whose first byte is still zero is dropped.
                            if (com[0] > 0)
                            {
                                coms.Add(com);
                            }
                        }

                        // coms can only be non-empty if the source was connected when the buffers
                        // were built.
                        if (coms.Count() > 0)
                        {
                            // カメラが接続されていた場合、コピー処理開始
                            foreach (int cam in cams)
                            {
                                // The source camera itself is skipped. Both connection flags are
                                // read again for each target, so a camera that disconnects during
                                // the copy gets nothing from then on.
                                if (cam != m_cameraNo && m_cna.CnaValueArray[m_cameraNo].Connect == true && m_cna.CnaValueArray[cam].Connect == true)
                                {
                                    foreach (byte[] com in coms)
                                    {
                                        if (com != null)
                                        {
                                            // The same arrays are reused for every target: byte 3
                                            // is overwritten with the target number before each
                                            // send, so after the loop they hold the last target's
                                            // number. For example, two buffers and three connected
                                            // targets make six SendCom calls with 50 ms after
                                            // each, about 300 ms of sleeping.
                                            com[3] = (byte)cam;
                                            m_cna.SendCom(com);
                                            Thread.Sleep(50);
                                        }
                                    }
                                }
                            }
                        }
                    });
                }
            }
        }

        /// <summary>
        /// コマンドを追加し、新しいコマンド配列を作成する。
        /// </summary>
        /// <param name="coms"></param>
        /// <param name="com"></param>
        private void AddComsAndNewCom(List<byte[]> coms, ref byte[] com)
        {
            // The filled buffer is kept as it is, and the caller's variable is pointed at a new
            // 61-byte array through ref. The retried Send call then writes into fresh storage, and
            // the stored buffer is not changed.
            coms.Add(com);
            com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
            // The new buffer's first byte is zero, so CopyPanel's final check stores it only if a
            // later call sets that byte above zero.
            com[0x00] = 0x00;
        }
    }
}
