/*
 * Binds an auto iris panel to one camera's value record in the shared Cnalib and sends the user's
 * changes through Cnalib send methods. Initialize must come first, because SetCameraNo builds
 * every binding from m_cna.CnaValueArray[m_cameraNo]. SetCameraNo clears the old bindings on the
 * calling thread. It then builds the new ones on the dispatcher after a hop through the thread
 * pool. ClearPanel sends table resets once the user confirms. CopyPanel packs the bound camera's
 * valid values into byte buffers on a worker thread and resends them to each chosen camera, while
 * Uninitialize drops the Cnalib, unbinds everything and removes all IrisMbActived handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using System.Threading;

using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using Telririx.CommonControls;
using Telririx.Msupc1;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// MsuOverviewAutoIrisParameterControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuOverviewAutoIrisParameterControl : UserControl, Telririx.Common.CommandPanelIF.ICommandPanel
    {
        /// <summary>
        /// True between a first Initialize and the matching Uninitialize. Both methods check it, so
        /// a repeated call does nothing, and only this assembly can set it.
        /// </summary>
        public bool IsInitializedPrmCtrl
        {
            get;
            internal set;
        }

        /// <summary>
        /// Raised with no arguments when the MB active button is pressed; the panel does nothing
        /// more itself, so the reaction belongs to the subscribers.
        /// </summary>
        public delegate void IrisMbActiveDelegate();
        public event IrisMbActiveDelegate IrisMbActived;
        /// <summary>
        /// Does nothing when nobody has subscribed. Uninitialize clears the handler list, so after
        /// it a press raises nothing until new handlers are attached.
        /// </summary>
        protected void FireIrisMbActived()
        {
            if (IrisMbActived != null)
            {
                IrisMbActived();
            }
        }
        
        /// <summary>
        /// Index into m_cna.CnaValueArray for the bound camera, with -1 meaning none. Every binding
        /// step and CopyPanel check for a negative value before indexing.
        /// </summary>
        private int m_cameraNo = -1;
        /// <summary>
        /// Set by Initialize and cleared by Uninitialize. All send and binding code reads it, so it
        /// must be set before SetCameraNo gets a non-negative number.
        /// </summary>
        private Cnalib m_cna;

        public MsuOverviewAutoIrisParameterControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="cna">CNALIB</param>
        public void Initialize(Cnalib cna)
        {
            // A second call while initialized is ignored, even with a different Cnalib. All items
            // start disabled with their label parts collapsed, and only the Enable bindings built
            // by SetCameraNo re-enable them.
            if (!IsInitializedPrmCtrl)
            {
                m_cna = cna;

                btnAutoIris.Enable = false;
                Level.Enable = false;
                APL.Enable = false;
                Gain.Enable = false;
                DetectPattern.Enable = false;

                Level.LabelControl.Visibility = Visibility.Collapsed;
                APL.LabelControl.Visibility = Visibility.Collapsed;
                Gain.LabelControl.Visibility = Visibility.Collapsed;
                DetectPattern.LabelControl.Visibility = Visibility.Collapsed;

                IsInitializedPrmCtrl = true;
            }
        }

        /// <summary>
        /// 後始末
        /// </summary>
        public void Uninitialize()
        {
            if (IsInitializedPrmCtrl)
            {
                // Clearing m_cna and then calling SetCameraNo(-1) leaves the items disabled and
                // unbound. Any binding step still queued then skips, because it sees a negative
                // camera number.
                m_cna = null;
                SetCameraNo(-1);
                // Assigning null inside the class removes every subscriber at once.
                IrisMbActived = null;

                IsInitializedPrmCtrl = false;
            }
        }

        /// <summary>
        /// CNALIBを返します
        /// </summary>
        /// <returns>CNALIB</returns>
        public Cnalib GetCna()
        {
            return m_cna;
        }

        /// <summary>
        /// パネルタイトルを返します
        /// </summary>
        /// <returns>パネルタイトル</returns>
        public string GetPanelName()
        {
            return "Auto Iris";
        }

        /// <summary>
        /// コマンドパネルIDを返します
        /// </summary>
        /// <returns>コマンドパネルID</returns>
        public Telririx.Common.CommandPanelIF.PanelId GetPanelId()
        {
            return Telririx.Common.CommandPanelIF.PanelId.PI_OVERVIEW_AUTO_IRIS;
        }

        /// <summary>
        /// カメラ位置（カメラID−１）を返します
        /// </summary>
        /// <returns>カメラ位置（カメラID−１）</returns>
        public int GetCameraNo()
        {
            // Returns -1 when no camera is bound.
            return m_cameraNo;
        }

        /// <summary>
        /// Works in two phases: it clears the old bindings and disables the items at once on the
        /// calling thread, then a thread-pool item sends six steps back to the dispatcher, each
        /// binding one item. Each step reads m_cameraNo when it runs, not when it was queued, so a
        /// later call with -1 makes pending steps do nothing. Calling again with the current number
        /// still rebinds everything.
        /// </summary>
        public void SetCameraNo(int cameraNo)
        {
            m_cameraNo = cameraNo;

            // The items stay disabled until their new Enable bindings are set, so a camera switch
            // never shows the previous camera's enable state.
            btnAutoIris.Enable = false;
            Level.Enable = false;
            APL.Enable = false;
            Gain.Enable = false;
            DetectPattern.Enable = false;

            // Each IsDataBound check comes before ClearBinding so that only bindings actually
            // present are removed; the first call after Initialize finds none.
            if (BindingOperations.IsDataBound(btnMbActive, Telririx.Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty))
            {
                BindingOperations.ClearBinding(btnMbActive, Telririx.Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty);
            }
            if (BindingOperations.IsDataBound(btnAutoIris, Telririx.Controls.MsuRadioItem.MsuRadioItemControl.StateProperty))
            {
                BindingOperations.ClearBinding(btnAutoIris, Telririx.Controls.MsuRadioItem.MsuRadioItemControl.StateProperty);
            }
            
            if (BindingOperations.IsDataBound(btnAutoIris, Telririx.Controls.MsuRadioItem.MsuRadioItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(btnAutoIris, Telririx.Controls.MsuRadioItem.MsuRadioItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(Level.TextBoxControl, System.Windows.Controls.TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(Level.TextBoxControl, System.Windows.Controls.TextBox.TextProperty);
            }

            if (BindingOperations.IsDataBound(Level, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(Level, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(APL.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(APL.TextBoxControl, TextBox.TextProperty);
            }

            if (BindingOperations.IsDataBound(APL, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(APL, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(Gain.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(Gain.TextBoxControl, TextBox.TextProperty);
            }

            if (BindingOperations.IsDataBound(Gain, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(Gain, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(DetectPattern.LblValueControl, System.Windows.Controls.ContentControl.ContentProperty))
            {
                BindingOperations.ClearBinding(DetectPattern.LblValueControl, System.Windows.Controls.ContentControl.ContentProperty);
            }

            if (BindingOperations.IsDataBound(DetectPattern, Telririx.Controls.MsuGraphicItem.MsuGraphicItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(DetectPattern, Telririx.Controls.MsuGraphicItem.MsuGraphicItemControl.EnableProperty);
            }
            
            // Dispatcher.Invoke blocks the worker until each step finishes, so the six steps run
            // in the order written, and other dispatcher work can run between them.
            ThreadPool.QueueUserWorkItem(delegate
            {
                Dispatcher.Invoke(new System.Action(() =>
                {
                    // This method never disables btnMbActive; it only enables it here, once a
                    // camera is bound.
                    if (m_cameraNo >= 0)
                    {
                        // The checkmark follows ReserveIrisMbActive one way only; pressing the
                        // button writes nothing back and just raises IrisMbActived.
                        Binding binding = new Binding("ReserveIrisMbActive")
                        {
                            Source = m_cna.CnaValueArray[m_cameraNo],
                            Mode = BindingMode.OneWay,
                        };
                        BindingOperations.SetBinding(btnMbActive, Telririx.Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty, binding);
                        
                        btnMbActive.IsEnabled = true;
                    }                    
                }));

                Dispatcher.Invoke(new System.Action(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        // The radio state is converted from the record's AutoIrisOn value. User
                        // changes go out through btnAutoIris_RadioButtonClick, not through this
                        // one-way binding.
                        Binding binding = new Binding("AutoIrisOn")
                        {
                            Source = m_cna.CnaValueArray[m_cameraNo],
                            Mode = BindingMode.OneWay,
                            Converter = new CnaBoolValueToRadioStateConverter(),
                        };
                        BindingOperations.SetBinding(btnAutoIris, Telririx.Controls.MsuRadioItem.MsuRadioItemControl.StateProperty, binding);

                        // Unlike the other four items, this MultiBinding passes a byte
                        // ConverterParameter to EnableMultiValueConverter.
                        var multiBinding = new MultiBinding
                        {
                            Converter = new EnableMultiValueConverter(),
                            Mode = BindingMode.OneWay,
                            ConverterParameter = (byte)24,
                        };
                        // The converter receives six values from AddBindingCollection: the shared
                        // five followed by AutoIrisOn.
                        AddBindingCollection(multiBinding.Bindings, "AutoIrisOn");
                        BindingOperations.SetBinding(btnAutoIris, Telririx.Controls.MsuRadioItem.MsuRadioItemControl.EnableProperty, multiBinding);
                    }                    
                }));

                Dispatcher.Invoke(new System.Action(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        // Level, APL and Gain follow one pattern. The short value reaches the text
                        // box through ShortToNormalPaintDataConverter, and the enable state comes
                        // from the shared five values plus the item's own property.
                        Binding binding = new Binding("AutoIrisLevel")
                        {
                            Source = m_cna.CnaValueArray[m_cameraNo],
                            Mode = BindingMode.OneWay,
                            Converter = new ShortToNormalPaintDataConverter(),
                        };
                        BindingOperations.SetBinding(Level.TextBoxControl, System.Windows.Controls.TextBox.TextProperty, binding);

                        var multiBinding = new MultiBinding
                        {
                            Converter = new EnableMultiValueConverter(),
                            Mode = BindingMode.OneWay,
                        };
                        AddBindingCollection(multiBinding.Bindings, "AutoIrisLevel");
                        BindingOperations.SetBinding(Level, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty, multiBinding);
                    }                    
                }));

                Dispatcher.Invoke(new System.Action(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        Binding binding = new Binding("AutoIrisAplRatio")
                        {
                            Source = m_cna.CnaValueArray[m_cameraNo],
                            Mode = BindingMode.OneWay,
                            Converter = new ShortToNormalPaintDataConverter(),
                        };
                        BindingOperations.SetBinding(APL.TextBoxControl, System.Windows.Controls.TextBox.TextProperty, binding);

                        var multiBinding = new MultiBinding
                        {
                            Converter = new EnableMultiValueConverter(),
                            Mode = BindingMode.OneWay,
                        };
                        AddBindingCollection(multiBinding.Bindings, "AutoIrisAplRatio");
                        BindingOperations.SetBinding(APL, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty, multiBinding);
                    }
                }));

                Dispatcher.Invoke(new System.Action(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        Binding binding = new Binding("AutoIrisGainP")
                        {
                            Source = m_cna.CnaValueArray[m_cameraNo],
                            Mode = BindingMode.OneWay,
                            Converter = new ShortToNormalPaintDataConverter(),
                        };
                        BindingOperations.SetBinding(Gain.TextBoxControl, System.Windows.Controls.TextBox.TextProperty, binding);

                        var multiBinding = new MultiBinding
                        {
                            Converter = new EnableMultiValueConverter(),
                            Mode = BindingMode.OneWay,
                        };
                        AddBindingCollection(multiBinding.Bindings, "AutoIrisGainP");
                        BindingOperations.SetBinding(Gain, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty, multiBinding);
                    }
                }));

                Dispatcher.Invoke(new System.Action(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        // The window pattern byte is shown as converted graphic content in the
                        // label part of DetectPattern rather than in a text box.
                        Binding binding = new Binding("AutoIrisWindowPattern")
                        {
                            Source = m_cna.CnaValueArray[m_cameraNo],
                            Mode = BindingMode.OneWay,
                            Converter = new CnaByteValueToAutoIrisWindowPatternGraphicConverter(),
                        };
                        BindingOperations.SetBinding(DetectPattern.LblValueControl, System.Windows.Controls.ContentControl.ContentProperty, binding);

                        var multiBinding = new MultiBinding
                        {
                            Converter = new EnableMultiValueConverter(),
                            Mode = BindingMode.OneWay,
                        };
                        AddBindingCollection(multiBinding.Bindings, "AutoIrisWindowPattern");
                        BindingOperations.SetBinding(DetectPattern, Telririx.Controls.MsuGraphicItem.MsuGraphicItemControl.EnableProperty, multiBinding);
                    }
                }));
            });

        }

        /// <summary>
        /// Appends bindings to the bound camera's Connect, CameraPower, ReservePanelActive,
        /// Parallel and ReserveIrisMbActive, in that order, then one to propertyName. A
        /// MultiBinding hands its converter the values in this same order, so a converter that
        /// reads them by index depends on it. A null or empty name adds only the five, and with no
        /// camera bound nothing is added.
        /// </summary>
        private void AddBindingCollection(Collection<BindingBase> bindings, string propertyName)
        {
            if (m_cameraNo >= 0)
            {
                Binding binding = new Binding("Connect")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                };
                bindings.Add(binding);

                binding = new Binding("CameraPower")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                };
                bindings.Add(binding);

                binding = new Binding("ReservePanelActive")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                };
                bindings.Add(binding);

                binding = new Binding("Parallel")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                };
                bindings.Add(binding);

                binding = new Binding("ReserveIrisMbActive")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                };
                bindings.Add(binding);

                if (!string.IsNullOrEmpty(propertyName))
                {
                    binding = new Binding(propertyName)
                    {
                        Source = m_cna.CnaValueArray[m_cameraNo],
                        Mode = BindingMode.OneWay,
                    };

                    bindings.Add(binding);
                }
            }
        }

        /// <summary>
        /// This handler and the next are a pair: App.ButtonTrigger picks which one acts, so a
        /// single press raises IrisMbActived once, either on click or on mouse down.
        /// </summary>
        private void btnMbActive_Click(object sender, RoutedEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                FireIrisMbActived();
            }
        }

        private void btnMbActive_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                FireIrisMbActived();
            }
        }

        //--------------------------------------------
        // Auto Iris On
        //--------------------------------------------
        private void btnAutoIris_RadioButtonClick(bool on_off)
        {
            // Changes go to the address m_cna.AllOn, not to m_cameraNo. The bound camera is used
            // only for display and as the copy source.
            m_cna.SendIrisAutoIrisOnCom(m_cna.AllOn, CommandModifier.CM_ABS, on_off);
        }
        //--------------------------------------------
        // Level
        //--------------------------------------------
        private void Level_ChangeRel(short value)
        {
            // The relative form sends the value with CM_REL, and the absolute form below
            // sends the same call with CM_ABS. Level, APL and Gain each have this pair plus a
            // clear.
            m_cna.SendAutoIrisLevelCom(m_cna.AllOn, CommandModifier.CM_REL, value, null);
        }

        private void Level_ChangeAbs(short value)
        {
            m_cna.SendAutoIrisLevelCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null);
        }

        private void Level_Clear()
        {
            // A clear sends CM_CLEAR with a value of 0.
            m_cna.SendAutoIrisLevelCom(m_cna.AllOn, CommandModifier.CM_CLEAR, (short)0, null);
        }

        //--------------------------------------------
        // APL
        //--------------------------------------------
        private void APL_ChangeRel(short value)
        {
            // Same pattern as Level, using the APL ratio command.
            m_cna.SendAutoIrisAplRatioCom(m_cna.AllOn, CommandModifier.CM_REL, value, null);
        }

        private void APL_ChangeAbs(short value)
        {
            m_cna.SendAutoIrisAplRatioCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null);
        }

        private void APL_Clear()
        {
            m_cna.SendAutoIrisAplRatioCom(m_cna.AllOn, CommandModifier.CM_CLEAR, (short)0, null);
        }

        //--------------------------------------------
        // Gain
        //--------------------------------------------
        private void Gain_ChangeRel(short value)
        {
            // Same pattern as Level, using the AutoIrisGainP command.
            m_cna.SendAutoIrisGainPCom(m_cna.AllOn, CommandModifier.CM_REL, value, null);
        }

        private void Gain_ChangeAbs(short value)
        {
            m_cna.SendAutoIrisGainPCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null);
        }

        private void Gain_Clear()
        {
            m_cna.SendAutoIrisGainPCom(m_cna.AllOn, CommandModifier.CM_CLEAR, (short)0, null);
        }

        //--------------------------------------------
        // DetectPattern
        //--------------------------------------------
        private void DetectPattern_ChangeRel(short value)
        {
            // Only the sign of the step matters, and the result is written with CM_ABS rather
            // than CM_REL. A step of +1 or +5 sends 128, and a step of 0 or -1 sends 64.
            if (value > 0)
            {
                m_cna.SendAutoIrisWindowPatternCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.INC_COM_DATA, null);
            }
            else
            {
                m_cna.SendAutoIrisWindowPatternCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.DEC_COM_DATA, null);
            }
        }

        /// <summary>
        /// Asks in an OK/Cancel box whose caption and text come from application resources, and
        /// only OK sends anything. The on/off state and the detection window are not reset here.
        /// </summary>
        private void ClearPanel()
        {
            var title = (string)App.Current.FindResource("AllClearCaption");
            var result = MessageBoxBlackWindow.Show((string)App.Current.FindResource("AnalogClearPanelInquireMessage"), title, MessageBoxButton.OKCancel);
            if (result == MessageBoxResult.OK)
            {
                Level_Clear();
                // The pauses block the calling thread for 18 ms between resets, so the three
                // commands go out spaced apart, in the order Level, APL, Gain.
                Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                APL_Clear();
                Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                Gain_Clear();
            }
        }

        /// <summary>
        /// Copies the bound camera's current values to the cameras picked in a modal dialog. The
        /// dialog and checks run on the calling thread. Building and sending the commands runs on a
        /// thread-pool thread, so the 50 ms pauses do not block it.
        /// </summary>
        private void CopyPanel()
        {
            var app = (App)Application.Current;

            // With no camera bound, no dialog opens.
            if (m_cameraNo < 0)
            {
                return;
            }

            var copyWindow = new OverviewCopyToWindow(m_cameraNo, m_cna)
            {
                Owner = app.MainWindow,
                ShowInTaskbar = false,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
            };
            // ShowDialog returns a nullable bool, so both false and null end the copy.
            if (copyWindow.ShowDialog() != true)
            {
                return;
            }

            int[] cams = copyWindow.OverviewCopyToCheckOn;
            // A null or empty selection ends the copy before any work is queued.
            if (cams == null || cams.Count() <= 0)
            {
                return;
            }

            Cnalib srcCna = m_cna;
            int srcCameraNo = m_cameraNo;
            ThreadPool.QueueUserWorkItem(delegate
            {
                Cnalib m_cna = srcCna;
                int m_cameraNo = srcCameraNo;
                // 設定値取得
                List<byte[]> coms = new List<byte[]>();
                // A disconnected source yields no buffers, and the count check below then ends the
                // work item.
                if (m_cna.CnaValueArray[m_cameraNo].Connect)
                {
                    // Commands are packed into 61-byte buffers with com[0] starting at 0. A buffer
                    // is kept only if com[0] is above zero when it is stored.
                    byte[] com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
                    com[0] = 0;

                    // AutoIris ON
                    if (m_cna.CnaValueArray[m_cameraNo].AutoIrisOn.m_valid)
                    {
                        // Each value is packed only if its m_valid flag is set. A false return
                        // while com[0] is above zero stores the filled buffer, starts a fresh one
                        // and repeats the call. A false return on a fresh buffer has com[0] at 0
                        // and ends the loop, so each value is tried at most twice, and a true
                        // first call never enters the loop.
                        while (!m_cna.SendIrisAutoIrisOnCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].AutoIrisOn.m_value, com) && com[0] > 0)
                        {
                            AddComsAndNewCom(coms, ref com);
                        }
                    }

                    // AutoIris Level
                    if (m_cna.CnaValueArray[m_cameraNo].AutoIrisLevel.m_valid)
                    {
                        while (!m_cna.SendAutoIrisLevelCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].AutoIrisLevel.m_value, com) && com[0] > 0)
                        {
                            AddComsAndNewCom(coms, ref com);
                        }
                    }
                    // AutoIris APL
                    if (m_cna.CnaValueArray[m_cameraNo].AutoIrisAplRatio.m_valid)
                    {
                        while (!m_cna.SendAutoIrisAplRatioCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].AutoIrisAplRatio.m_value, com) && com[0] > 0)
                        {
                            AddComsAndNewCom(coms, ref com);
                        }
                    }

                    // AutoIris Gain
                    if (m_cna.CnaValueArray[m_cameraNo].AutoIrisGainP.m_valid)
                    {
                        while (!m_cna.SendAutoIrisGainPCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].AutoIrisGainP.m_value, com) && com[0] > 0)
                        {
                            AddComsAndNewCom(coms, ref com);
                        }
                    }

                    // AutoIris Pattern
                    if (m_cna.CnaValueArray[m_cameraNo].AutoIrisWindowPattern.m_valid)
                    {
                        while (!m_cna.SendAutoIrisWindowPatternCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].AutoIrisWindowPattern.m_value, com) && com[0] > 0)
                        {
                            AddComsAndNewCom(coms, ref com);
                        }
                    }

                    // The last buffer is stored only if it holds something, so an empty trailing
                    // buffer is never sent.
                    if (com[0] > 0)
                    {
                        coms.Add(com);
                    }
                }

                // Nothing is sent when the source was disconnected or none of its five values was
                // valid.
                if (coms.Count() <= 0)
                {
                    return;
                }

                foreach (var cam in cams)
                {
                    // The source is skipped even if it was chosen. Both connections are checked
                    // again for each target at send time, so a camera that disconnected after the
                    // dialog closed is passed over.
                    if (cam != m_cameraNo && m_cna.CnaValueArray[m_cameraNo].Connect && m_cna.CnaValueArray[cam].Connect)
                    {
                        foreach (byte[] sendCom in coms)
                        {
                            if (sendCom != null)
                            {
                                // The same buffers are reused for every target: byte 3 is
                                // overwritten in place with the target number before each send.
                                // After the loop they hold the last target's number.
                                sendCom[3] = (byte)cam;
                                m_cna.SendCom(sendCom);
                                // Each send is followed by a 50 ms pause on the worker thread, so
                                // two targets with three buffers take at least 300 ms.
                                Thread.Sleep(50);
                            }
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Stores the current buffer by reference and points the caller's variable at a new 61-byte
        /// buffer. Because com is passed by ref, the loop in CopyPanel goes on filling the new one.
        /// </summary>
        private void AddComsAndNewCom(List<byte[]> coms, ref byte[] com)
        {
            coms.Add(com);
            com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
            com[0] = 0;
        }
    }
}
