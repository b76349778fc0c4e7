/*
 * Keeps six gamma controls in step with one camera's entry in m_cna.CnaValueArray and turns user
 * edits into gamma commands sent through m_cna. Initialize must run first: it stores the Cnalib,
 * disables every control and hides their labels. SetCameraNo then drops the old bindings and,
 * through a thread-pool work item, rebinds each control's value, and its Enable to the camera's
 * connection and panel-state flags plus that value. The edit handlers send set, relative or
 * initialize commands to the m_cna.AllOn address, ClearPanel initializes the four levels after
 * confirmation, and CopyPanel packs the current camera's valid gamma values into 61-byte buffers
 * and resends them to chosen cameras.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Collections.ObjectModel;
using System.Threading;

using System.Windows.Markup;

using Telririx.Common.MsuConverter;
using Telririx.Common;
using Telririx.Common.CnaClassLibrary;
using CommandPanelIF = Telririx.Common.CommandPanelIF;
using Telririx.CommonControls;


namespace Telririx.Controls.MsuOverview
{
    public partial class MsuOverviewGammaParameterControl : UserControl, CommandPanelIF.ICommandPanel
    {
        /// <summary>
        /// Shared by every handler and binding. It is null before Initialize and after
        /// Uninitialize, and the handlers use it without a null check, so they rely on Initialize
        /// having run.
        /// </summary>
        private Cnalib m_cna = null;
        /// <summary>
        /// -1 means no camera is selected. The binding steps, AddBindingCollection and CopyPanel
        /// all test for &gt;= 0 before indexing CnaValueArray.
        /// </summary>
        private int m_cameraNo = -1;

        /// <summary>
        /// Guards Initialize and Uninitialize, so a repeated call of either does nothing.
        /// </summary>
        public bool IsInitializedPrmCtrl { get; internal set; }

        public MsuOverviewGammaParameterControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs only on the first call. A later call with a different Cnalib is ignored until
        /// Uninitialize has run. Controls start disabled because their Enable is only bound once
        /// SetCameraNo picks a camera.
        /// </summary>
        public void Initialize(Cnalib cna)
        {
            if (!IsInitializedPrmCtrl)
            {
                m_cna = cna;
                btnGammaOff.Enable = false;             // GAMMA ON/OFF     有効/無効
                GammaStep.Enable = false;               // Gamma Step       有効/無効

                Red.Enable = false;                     // Red Gamma        有効/無効
                Green.Enable = false;                   // Green Gamma      有効/無効
                Blue.Enable = false;                    // Blue Gamma       有効/無効
                Master.Enable = false;                  // Master Gamma     有効/無効

                btnGammaOff.LabelVisibility = Visibility.Collapsed;
                GammaStep.LabelControl.Visibility = Visibility.Collapsed;
                
                Red.LabelControl.Visibility = Visibility.Collapsed;
                Blue.LabelControl.Visibility = Visibility.Collapsed;
                Green.LabelControl.Visibility = Visibility.Collapsed;
                Master.LabelControl.Visibility = Visibility.Collapsed;
                IsInitializedPrmCtrl = true;
            }
        }

        /// <summary>
        /// Clears m_cna before calling SetCameraNo(-1). The queued binding steps skip work for -1,
        /// so they never reach the now-null m_cna, and every control ends up unbound and disabled.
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
        /// Part of the ICommandPanel contract. It returns null while the control is uninitialized.
        /// </summary>
        public Cnalib GetCna()
        {
            return m_cna;
        }

        /// <summary>
        /// Fixed panel name and id, the same for every camera.
        /// </summary>
        public string GetPanelName()
        {
            return "Gamma";
        }

        public CommandPanelIF.PanelId GetPanelId()
        {
            return CommandPanelIF.PanelId.PI_OVERVIEW_GAMMA;
        }

        public int GetCameraNo()
        {
            return m_cameraNo;
        }

        /// <summary>
        /// Runs in three phases: store the number, force the controls disabled, then clear any
        /// bindings left from the previous camera so the controls stop following it. After that,
        /// bindings to the new camera are queued.
        /// </summary>
        public void SetCameraNo(int cameraNo)
        {
            m_cameraNo = cameraNo;

            // With cameraNo -1 these stay false, because the queued steps bind nothing.
            btnGammaOff.Enable = false;          // GAMMA ON/OFF     有効/無効
            GammaStep.Enable = false;               // Gamma Step       有効/無効

            Red.Enable = false;                     // Red Gamma        有効/無効
            Green.Enable = false;                   // Green Gamma      有効/無効
            Blue.Enable = false;                    // Blue Gamma       有効/無効
            Master.Enable = false;

            // Each clear runs only if a binding exists, so the first call, before anything is
            // bound, passes through harmlessly.
            if (BindingOperations.IsDataBound(btnGammaOff, MsuRadioItem.MsuRadioItemControl.StateProperty))
            {
                BindingOperations.ClearBinding(btnGammaOff, MsuRadioItem.MsuRadioItemControl.StateProperty);
            }
            if (BindingOperations.IsDataBound(btnGammaOff, MsuRadioItem.MsuRadioItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(btnGammaOff, MsuRadioItem.MsuRadioItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(GammaStep.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(GammaStep.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(GammaStep, MsuNormalItem.MsuNormalItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(GammaStep, MsuNormalItem.MsuNormalItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(Red.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(Red.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(Red, MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(Red, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(Green.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(Green.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(Green, MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(Green, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(Blue.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(Blue.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(Blue, MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(Blue, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(Master.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(Master.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(Master, MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(Master, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            }

            // Binding is built from a pool thread, but each step runs on the UI thread through
            // Dispatcher.Invoke, where the controls live. SetCameraNo returns before the bindings
            // exist. Each Invoke blocks the pool thread until its step finishes, so the controls
            // are bound one after another in the order shown.
            ThreadPool.QueueUserWorkItem(obj =>
            {
                Dispatcher.Invoke(() =>
                    {
                        // m_cameraNo is read when the step runs, not when it was queued. If
                        // SetCameraNo is called again in between, the step uses the newer value,
                        // and for -1 it binds nothing.
                        if (m_cameraNo >= 0)
                        {
                            // One-way, so clicking the radio never writes back to the camera
                            // value. The change reaches the camera only through
                            // btnGammaOff_RadioButtonClick, and the shown state follows once
                            // GammaOn is updated.
                            Binding gammaOnBinding = new Binding("GammaOn") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay, Converter = new CnaBoolValueToRadioStateConverter() };
                            BindingOperations.SetBinding(btnGammaOff, MsuRadioItem.MsuRadioItemControl.StateProperty, gammaOnBinding);

                            // Enable is derived from six values: the five camera-state flags added
                            // by AddBindingCollection, then GammaOn itself.
                            // EnableMultiValueConverter combines them.
                            MultiBinding enableMultiBinding = new MultiBinding();
                            Collection<BindingBase> enableBindings = enableMultiBinding.Bindings;
                            AddBindingCollection(enableBindings, "GammaOn");
                            enableMultiBinding.Converter = new EnableMultiValueConverter();
                            enableMultiBinding.Mode = BindingMode.OneWay;
                            BindingOperations.SetBinding(btnGammaOff, MsuRadioItem.MsuRadioItemControl.EnableProperty, enableMultiBinding);
                        }
                    });

                Dispatcher.Invoke(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        // The step value is shown through ByteToMasterGammaSelectConverter. Its
                        // Enable follows the same six-value pattern with GammaStep last.
                        Binding gammaStepBinding = new Binding("GammaStep") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay, Converter = new ByteToMasterGammaSelectConverter() };
                        BindingOperations.SetBinding(GammaStep.TextBoxControl, TextBox.TextProperty, gammaStepBinding);

                        MultiBinding enableMultiBinding = new MultiBinding();
                        Collection<BindingBase> enableBindings = enableMultiBinding.Bindings;
                        AddBindingCollection(enableBindings, "GammaStep");
                        enableMultiBinding.Converter = new EnableMultiValueConverter();
                        enableMultiBinding.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(GammaStep, MsuNormalItem.MsuNormalItemControl.EnableProperty, enableMultiBinding);
                    }
                });

                Dispatcher.Invoke(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        // Red, Green, Blue and Master repeat this pattern. Each shows its level
                        // through ShortToNormalPaintDataConverter, and its Enable combines the
                        // state flags with its own property.
                        Binding gammaRBinding = new Binding("GammaR") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay, Converter = new ShortToNormalPaintDataConverter() };
                        BindingOperations.SetBinding(Red.TextBoxControl, TextBox.TextProperty, gammaRBinding);

                        MultiBinding enableMultiBinding = new MultiBinding();
                        Collection<BindingBase> enableBindings = enableMultiBinding.Bindings;
                        AddBindingCollection(enableBindings, "GammaR");
                        enableMultiBinding.Converter = new EnableMultiValueConverter();
                        enableMultiBinding.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(Red, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, enableMultiBinding);
                    }
                });
                    
                Dispatcher.Invoke(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        Binding gammaGBinding = new Binding("GammaG") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay, Converter = new ShortToNormalPaintDataConverter() };
                        BindingOperations.SetBinding(Green.TextBoxControl, TextBox.TextProperty, gammaGBinding);
    
                        MultiBinding enableMultiBinding = new MultiBinding();
                        Collection<BindingBase> enableBindings = enableMultiBinding.Bindings;
                        AddBindingCollection(enableBindings, "GammaG");
                        enableMultiBinding.Converter = new EnableMultiValueConverter();
                        enableMultiBinding.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(Green, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, enableMultiBinding);
                    }
                });

                Dispatcher.Invoke(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        Binding gammaBBinding = new Binding("GammaB") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay, Converter = new ShortToNormalPaintDataConverter() };
                        BindingOperations.SetBinding(Blue.TextBoxControl, TextBox.TextProperty, gammaBBinding);
    
                        MultiBinding enableMultiBinding = new MultiBinding();
                        Collection<BindingBase> enableBindings = enableMultiBinding.Bindings;
                        AddBindingCollection(enableBindings, "GammaB");
                        enableMultiBinding.Converter = new EnableMultiValueConverter();
                        enableMultiBinding.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(Blue, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, enableMultiBinding);
                    }
                });

                Dispatcher.Invoke(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        Binding gammaMasterBinding = new Binding("GammaMaster") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay, Converter = new ShortToNormalPaintDataConverter() };
                        BindingOperations.SetBinding(Master.TextBoxControl, TextBox.TextProperty, gammaMasterBinding);

                        MultiBinding enableMultiBinding = new MultiBinding();
                        Collection<BindingBase> enableBindings = enableMultiBinding.Bindings;
                        AddBindingCollection(enableBindings, "GammaMaster");
                        enableMultiBinding.Converter = new EnableMultiValueConverter();
                        enableMultiBinding.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(Master, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, enableMultiBinding);
                    }
                });

            }
           );
        }

        /// <summary>
        /// Appends bindings in a fixed order: Connect, CameraPower, ReservePanelActive, Parallel,
        /// ReserveIrisMbActive, then propertyName. A MultiBinding hands values to its converter in
        /// this order, so reordering these lines changes what each index means. A null or empty
        /// propertyName gives five values, and m_cameraNo &lt; 0 adds nothing at all.
        /// </summary>
        private void AddBindingCollection(Collection<BindingBase> bindings, string propertyName)
        {
            if (m_cameraNo >= 0)
            {
                Binding connectBinding = new Binding("Connect") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay };
                bindings.Add(connectBinding);
                Binding cameraPowerBinding = new Binding("CameraPower") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay };
                bindings.Add(cameraPowerBinding);
                Binding reservePanelActiveBinding = new Binding("ReservePanelActive") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay };
                bindings.Add(reservePanelActiveBinding);
                Binding parallelBinding = new Binding("Parallel") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay };
                bindings.Add(parallelBinding);
                Binding reserveIrisMbActiveBinding = new Binding("ReserveIrisMbActive") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay };
                bindings.Add(reserveIrisMbActiveBinding);
                if (!String.IsNullOrEmpty(propertyName))
                {
                    Binding propertyBinding = new Binding(propertyName) { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay };
                    bindings.Add(propertyBinding);
                }
            }
        }

        /// <summary>
        /// Sends the clicked state as set data to the AllOn address rather than to m_cameraNo.
        /// </summary>
        private void btnGammaOff_RadioButtonClick(bool on_off)
        {
            m_cna.SendGammaOnCom(m_cna.AllOn, CommandModifier.CM_ABS, on_off);
        }

        /// <summary>
        /// Only the sign of value is used. For example, 3 sends 0x80, while 0 or -2 sends 0x40.
        /// </summary>
        private void GammaStep_ChangeRel(Int16 value)
        {
            if (value > 0)
            {
                m_cna.SendGammaStepCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.INC_COM_DATA, null);
            }
            else
            {
                m_cna.SendGammaStepCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.DEC_COM_DATA, null);
            }
        }

        /// <summary>
        /// A relative change sends value as a delta with CM_REL, while the matching _ChangeAbs
        /// sends it as a new level with CM_ABS.
        /// </summary>
        private void Master_ChangeRel(Int16 value)
        {
            m_cna.SendGammaMasterCom(m_cna.AllOn, CommandModifier.CM_REL, value, null);
        }

        private void Master_ChangeAbs(Int16 value)
        {
            m_cna.SendGammaMasterCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null);
        }

        /// <summary>
        /// Sends CM_CLEAR with data 0. Red, Green and Blue have matching _Clear methods, and
        /// ClearPanel calls all four.
        /// </summary>
        private void Master_Clear()
        {
            m_cna.SendGammaMasterCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null);
        }

        private void Red_ChangeRel(Int16 value)
        {
            m_cna.SendGammaRCom(m_cna.AllOn, CommandModifier.CM_REL, value, null);
        }

        private void Red_ChangeAbs(Int16 value)
        {
            m_cna.SendGammaRCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null);
        }

        private void Red_Clear()
        {
            m_cna.SendGammaRCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null);
        }

        private void Green_ChangeRel(Int16 value)
        {
            m_cna.SendGammaGCom(m_cna.AllOn, CommandModifier.CM_REL, value, null);
        }

        private void Green_ChangeAbs(Int16 value)
        {
            m_cna.SendGammaGCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null);
        }

        private void Green_Clear()
        {
            m_cna.SendGammaGCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null);
        }

        private void Blue_ChangeRel(Int16 value)
        {
            m_cna.SendGammaBCom(m_cna.AllOn, CommandModifier.CM_REL, value, null);
        }

        private void Blue_ChangeAbs(Int16 value)
        {
            m_cna.SendGammaBCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null);
        }

        private void Blue_Clear()
        {
            m_cna.SendGammaBCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null);
        }

        /// <summary>
        /// Caption and message come from application resources. Only OK sends anything. Gamma
        /// on/off and step are not reset. The four initialize commands are spaced 18 ms apart,
        /// which blocks the calling thread for about 54 ms.
        /// </summary>
        private void ClearPanel()
        {
            string caption = (string)Application.Current.FindResource("AllClearCaption");
            if (MessageBoxBlackWindow.Show((string)Application.Current.FindResource("AnalogClearPanelInquireMessage"), caption, MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                Master_Clear();
                Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                Red_Clear();
                Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                Green_Clear();
                Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                Blue_Clear();
            }
        }

        /// <summary>
        /// Requires a selected camera. The copy dialog is modal and owned by the main window.
        /// Nothing is sent unless it returns true with at least one checked camera.
        /// </summary>
        private void CopyPanel()
        {
            Msupc1.App app = (Msupc1.App)Application.Current;

            if (m_cameraNo >= 0)
            {
                Msupc1.OverviewCopyToWindow obOverviewCopyToWindow = new Msupc1.OverviewCopyToWindow(m_cameraNo, m_cna);
                obOverviewCopyToWindow.Owner = app.MainWindow;
                obOverviewCopyToWindow.ShowInTaskbar = false;
                obOverviewCopyToWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                if (obOverviewCopyToWindow.ShowDialog().GetValueOrDefault() == true)
                {
                    int[] cams = obOverviewCopyToWindow.OverviewCopyToCheckOn;
                    if (cams == null || cams.Count() <= 0)
                    {
                        return;
                    }

                    // Buffer building and sending run on a pool thread, so the UI is not blocked
                    // by the 50 ms pauses. The source camera is taken before the work is queued; its
                    // values are read when the work runs.
                    Cnalib srcCna = m_cna;
                    int srcCameraNo = m_cameraNo;
                    ThreadPool.QueueUserWorkItem(obj =>
                    {
                        Cnalib m_cna = srcCna;
                        int m_cameraNo = srcCameraNo;
                        // Collects every filled buffer. Nothing is built unless the source camera
                        // is connected.
                        List<byte[]> coms = new List<byte[]>();
                        if (m_cna.CnaValueArray[m_cameraNo].Connect == true)
                        {
                            // A fresh 61-byte buffer starts with com[0] = 0. Each Send...Com
                            // overload that takes a buffer is handed this one.
                            byte[] com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
                            com[0] = 0x00;
                            // Only values marked valid are copied, so an invalid GammaOn is
                            // skipped rather than sent.
                            if (m_cna.CnaValueArray[m_cameraNo].GammaOn.m_valid == true)
                            {
                                // While the send returns false and com[0] is nonzero, the buffer
                                // is moved into coms and a fresh one is handed to the next try.
                                // The loop ends when the send returns true or com[0] is 0.
                                while (m_cna.SendGammaOnCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].GammaOn.m_value, com) == false && com[0] > 0x00)
                                {
                                    AddComsAndNewCom(coms, ref com);
                                }
                            }

                            if (m_cna.CnaValueArray[m_cameraNo].GammaStep.m_valid == true)
                            {
                                while (m_cna.SendGammaStepCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].GammaStep.m_value, com) == false && com[0] > 0x00)
                                {
                                    AddComsAndNewCom(coms, ref com);
                                }
                            }

                            if (m_cna.CnaValueArray[m_cameraNo].GammaMaster.m_valid == true)
                            {
                                while (m_cna.SendGammaMasterCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].GammaMaster.m_value, com) == false && com[0] > 0x00)
                                {
                                    AddComsAndNewCom(coms, ref com);
                                }
                            }

                            if (m_cna.CnaValueArray[m_cameraNo].GammaR.m_valid == true)
                            {
                                while (m_cna.SendGammaRCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].GammaR.m_value, com) == false && com[0] > 0x00)
                                {
                                    AddComsAndNewCom(coms, ref com);
                                }
                            }

                            if (m_cna.CnaValueArray[m_cameraNo].GammaG.m_valid == true)
                            {
                                while (m_cna.SendGammaGCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].GammaG.m_value, com) == false && com[0] > 0x00)
                                {
                                    AddComsAndNewCom(coms, ref com);
                                }
                            }

                            if (m_cna.CnaValueArray[m_cameraNo].GammaB.m_valid == true)
                            {
                                while (m_cna.SendGammaBCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].GammaB.m_value, com) == false && com[0] > 0x00)
                                {
                                    AddComsAndNewCom(coms, ref com);
                                }
                            }

                            // リザーブCOMが残っており、最後のセットされていないときに、リストに登録します。
                            if (com[0] > 0x00)
                            {
                                // A buffer still holding data after the last value is kept. An
                                // untouched buffer, with com[0] 0, is dropped.
                                coms.Add(com);
                            }

                        }

                        // Empty when the source camera is disconnected or no value was valid, so
                        // no camera receives anything.
                        if (coms.Count() <= 0)
                        {
                            return;
                        }

                        // The source camera is skipped even if checked. Both cameras' Connect
                        // flags are checked again per target at send time.
                        foreach (int i in cams)
                        {
                            if (i != m_cameraNo)
                            {
                                if (m_cna.CnaValueArray[m_cameraNo].Connect == true && m_cna.CnaValueArray[i].Connect == true)
                                {
                                    foreach (byte[] com1 in coms)
                                    {
                                        if (com1 != null)
                                        {
                                            // Byte 3 is overwritten with the target camera number,
                                            // so the same arrays are changed in place and resent
                                            // for each target. For example, i = 5 sets com1[3] to
                                            // 5. The byte cast wraps numbers above 255. The 50 ms
                                            // pause follows every send, so two buffers to three
                                            // cameras take about 300 ms.
                                            com1[3] = (byte)i;
                                            m_cna.SendCom(com1);
                                            Thread.Sleep(50);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    );
                }
            }
        }

        /// <summary>
        /// Through ref, the caller's variable is replaced by a new zeroed 61-byte buffer, while the
        /// list keeps the old array, so filled buffers are never reused.
        /// </summary>
        private void AddComsAndNewCom(List<byte[]> coms, ref byte[] com)
        {
            // リザーブCOMがいっぱいになったので、リストに登録し、新規にリザーブCOM申請します。
            coms.Add(com);
            com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
            com[0] = 0x00;
        }
    }
}
