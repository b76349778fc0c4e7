/*
 * Shows one camera's noise suppression on/off state and level, bound to that camera's entry in the
 * Cnalib value array, and turns operator clicks into commands. Initialize stores the Cnalib and
 * disables both items. SetCameraNo then clears the old bindings and, from a pool thread, rebinds
 * state, level text and enable flags to the chosen entry on the UI thread. The click handlers send
 * commands through the stored Cnalib, so Initialize must come before any interaction. CopyPanel
 * builds command buffers from the source camera's valid values and resends them to each selected,
 * connected camera.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.CnaClassLibrary;
using Telririx.Msupc1;

namespace Telririx.Controls.MsuOverview
{
    public partial class MsuOverviewNoiseSuppressionParameterControl : UserControl, ICommandPanel
    {
        /// <summary>
        /// Set only by Initialize and cleared by Uninitialize; the handlers use it without a null
        /// check.
        /// </summary>
        private Cnalib m_cna;
        public bool IsInitializedPrmCtrl { get; internal set; }

        public MsuOverviewNoiseSuppressionParameterControl()
        {
            InitializeComponent();
        }

        public void Initialize(Cnalib cna)
        {
            // A second call is ignored until Uninitialize resets the flag, so the first Cnalib
            // passed stays in use.
            if (IsInitializedPrmCtrl == false)
            {
                this.m_cna = cna;
                // Both items stay disabled until SetCameraNo binds their Enable properties.
                this.btnNoiseSup.Enable = false;
                this.NoiseSup.Enable = false;
                this.btnNoiseSup.LabelVisibility = Visibility.Collapsed;
                this.NoiseSup.LabelControl.Visibility = Visibility.Collapsed;
                IsInitializedPrmCtrl = true;
            }
        }
        public void Uninitialize()
        {
            if (IsInitializedPrmCtrl)
            {
                // SetCameraNo(-1) still works after the Cnalib is cleared: it only clears
                // bindings, and its queued work skips m_cna because the number is negative.
                this.m_cna = null;
                this.SetCameraNo(-1);
                this.IsInitializedPrmCtrl = false;
            }
        }
        public Cnalib GetCna()
        {
            return m_cna;
        }

        public string GetPanelName()
        {
            return "Noise Suppression";
        }

        public PanelId GetPanelId()
        {
            return PanelId.PI_OVERVIEW_NOISE_SUPPRESSION;
        }

        /// <summary>
        /// -1 means no camera; every path that indexes CnaValueArray checks for a non-negative
        /// value first.
        /// </summary>
        private int m_cameraNo = -1; // CnaValueArray index
        public int GetCameraNo()
        {
            return m_cameraNo;
        }

        public void SetCameraNo(int cameraNo)
        {
            // Items are disabled at once so they cannot be clicked against the previous camera
            // while the new bindings are pending.
            this.m_cameraNo = cameraNo;
            this.btnNoiseSup.Enable = false;
            this.NoiseSup.Enable = false;

            // last bindings are cleared.
            // (bindings are cleared before call ThreadPool.QueueUserWorkItem)
            if (BindingOperations.IsDataBound(btnNoiseSup, MsuRadioItem.MsuRadioItemControl.StateProperty))
                BindingOperations.ClearBinding(btnNoiseSup, MsuRadioItem.MsuRadioItemControl.StateProperty);
            if (BindingOperations.IsDataBound(btnNoiseSup, MsuRadioItem.MsuRadioItemControl.EnableProperty))
                BindingOperations.ClearBinding(btnNoiseSup, MsuRadioItem.MsuRadioItemControl.EnableProperty);
            if (BindingOperations.IsDataBound(NoiseSup.TextBoxControl, TextBox.TextProperty))
                BindingOperations.ClearBinding(NoiseSup.TextBoxControl, TextBox.TextProperty);
            if (BindingOperations.IsDataBound(NoiseSup, MsuNormalItem.MsuNormalItemControl.EnableProperty))
                BindingOperations.ClearBinding(NoiseSup, MsuNormalItem.MsuNormalItemControl.EnableProperty);

            // 他CnaValueArrayとのバインディングによって引き起こされるアプリケーションクラッシュ問題対応
            // 別スレッドでバインディングするようにしてUX向上も
            ThreadPool.QueueUserWorkItem(obj =>
            {
                // btnNoiseSup
                this.Dispatcher.Invoke(() =>
                {
                    // m_cameraNo is read when this delegate runs, not when it was queued. After
                    // quick successive calls each delegate binds to the latest number, and a later
                    // SetCameraNo(-1) makes it bind nothing.
                    if (m_cameraNo >= 0)
                    {
                        // State follows NsOn one way; clicks never write back through the binding,
                        // they send commands instead.
                        BindingOperations.SetBinding(btnNoiseSup, MsuRadioItem.MsuRadioItemControl.StateProperty,
                            new Binding("NsOn")
                            {
                                Source = m_cna.CnaValueArray[m_cameraNo],
                                Mode = BindingMode.OneWay,
                                Converter = new Telririx.Common.MsuConverter.CnaBoolValueToRadioStateConverter()
                            });

                        // Enable is computed by the converter from the camera's status flags plus
                        // NsOn.
                        MultiBinding bindGroup = new MultiBinding();
                        //comControl.Request の Indicate変化に伴う enableの制御は外す。
                        AddBindingCollection(bindGroup.Bindings, "NsOn");
                        bindGroup.Converter = new Telririx.Common.MsuConverter.EnableMultiValueConverter();
                        bindGroup.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(btnNoiseSup, MsuRadioItem.MsuRadioItemControl.EnableProperty, bindGroup);
                    }
                });

                // NoiseSup
                this.Dispatcher.Invoke(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        // The level text shows the converted NsLevel; operator changes arrive
                        // through ChangeRel, not through this binding.
                        BindingOperations.SetBinding(NoiseSup.TextBoxControl, TextBox.TextProperty,
                            new Binding("NsLevel")
                            {
                                Source = m_cna.CnaValueArray[m_cameraNo],
                                Mode = BindingMode.OneWay,
                                Converter = new Telririx.Common.MsuConverter.CnaByteValueToNsLevelConverter()
                            });
                        MultiBinding bindGroup = new MultiBinding();
                        //comControl.Request の Indicate変化に伴う enableの制御は外す。
                        AddBindingCollection(bindGroup.Bindings, "NsLevel");
                        bindGroup.Converter = new Telririx.Common.MsuConverter.EnableMultiValueConverter();
                        bindGroup.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(NoiseSup, MsuNormalItem.MsuNormalItemControl.EnableProperty, bindGroup);
                    }
                });
            });
        }
        /// <summary>
        /// Adds Connect, CameraPower, ReservePanelActive, Parallel and ReserveIrisMbActive, then
        /// the named property. A MultiBinding passes its values to the converter in this order, so
        /// the order must match what EnableMultiValueConverter reads. A null or empty name adds
        /// only the five status bindings; a negative camera number adds nothing.
        /// </summary>
        private void AddBindingCollection(System.Collections.ObjectModel.Collection<BindingBase> bindings, string propertyName)
        {
            if (m_cameraNo >= 0)
            {
                bindings.Add(new Binding("Connect")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay
                });
                bindings.Add(new Binding("CameraPower")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay
                });
                bindings.Add(new Binding("ReservePanelActive")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay
                });
                bindings.Add(new Binding("Parallel")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay
                });
                bindings.Add(new Binding("ReserveIrisMbActive")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay
                });
                if (string.IsNullOrEmpty(propertyName) == false)
                {
                    bindings.Add(new Binding(propertyName)
                    {
                        Source = m_cna.CnaValueArray[m_cameraNo],
                        Mode = BindingMode.OneWay
                    });
                }
            }
        }

        private void btnNoiseSup_ClickOnOff(object sender, RoutedEventArgs e)
        {
            // With AllOn set, the click toggles the camera's current NsOn value, and it does
            // nothing while that value is invalid or no camera is chosen; otherwise a relative
            // (toggle) command is sent instead of a set.
            if (m_cna.AllOn)
            {
                if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].NsOn.m_valid)
                {
                    m_cna.SendNsOnCom(true, CommandModifier.CM_ABS, !m_cna.CnaValueArray[m_cameraNo].NsOn.m_value, false);
                }
            }
            else
            {
                m_cna.SendNsOnCom(false, CommandModifier.CM_REL, false, false);
            }
        }

        private void btnNoiseSup_RadioButtonClick(bool on_off)
        {
            // The radio item supplies the wanted state directly, so no current value is read.
            m_cna.SendNsOnCom(m_cna.AllOn, CommandModifier.CM_ABS, on_off, false);
        }

        private void NoiseSup_ChangeRel(short value)
        {
            // Only the sign of the step matters: any positive value sends 0x80, and zero or a
            // negative value sends 0x40. For example, +3 and +1 send the same command.
            if(value > 0)
            {
                m_cna.SendNsLevelModeCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.INC_COM_DATA, null, false);
            }
            else
            {
                m_cna.SendNsLevelModeCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.DEC_COM_DATA, null, false);
            }
        }

        private void CopyPanel()
        {
            int[] cams;
            App myself = (App)System.Windows.Application.Current;

            if (m_cameraNo >= 0)
            {
                OverviewCopyToWindow copyTo = new OverviewCopyToWindow(m_cameraNo, m_cna);
                copyTo.Owner = myself.MainWindow;
                copyTo.ShowInTaskbar = false;
                copyTo.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                // Nothing is copied unless the dialog closes with a true result.
                if (copyTo.ShowDialog() == true)
                {
                    cams = copyTo.OverviewCopyToCheckOn;
                    if (cams != null && cams.Count() > 0)
                    {
                        // Commands are built and sent on a pool thread so the 50 ms pauses do not
                        // block the UI.
                        Cnalib srcCna = m_cna;
                        int srcCameraNo = m_cameraNo;
                        ThreadPool.QueueUserWorkItem(obj =>
                        {
                            Cnalib m_cna = srcCna;
                            int m_cameraNo = srcCameraNo;
                            System.Collections.Generic.List<byte[]> coms = new System.Collections.Generic.List<byte[]>();
                            if (m_cna.CnaValueArray[m_cameraNo].Connect)
                            {
                                // com[0] above zero marks a buffer holding data. Each 61-byte
                                // buffer is filled by the Send...Com overloads that take a byte
                                // array instead of sending.
                                byte[] com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
                                com[0] = 0;
                                if (m_cna.CnaValueArray[m_cameraNo].NsOn.m_valid)
                                {
                                    // While the call returns false with data in the buffer, the
                                    // buffer is saved to coms and a fresh one is passed to retry
                                    // the same command. A false return with com[0] at zero ends
                                    // the loop without saving anything.
                                    while (!m_cna.SendNsOnCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].NsOn.m_value, com))
                                    {
                                        if (com[0] <= 0)
                                            break;
                                        AddComsAndNewCom(coms, ref com);
                                    }
                                }
                                if (m_cna.CnaValueArray[m_cameraNo].NsLevel.m_valid)
                                {
                                    while (!m_cna.SendNsLevelModeCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].NsLevel.m_value, com))
                                    {
                                        if (com[0] <= 0)
                                            break;
                                        AddComsAndNewCom(coms, ref com);
                                    }
                                }
                                // The last partly filled buffer is kept only if something was
                                // written into it.
                                if (com[0] > 0)
                                    coms.Add(com);
                            }

                            if (coms.Count() > 0)
                            {
                                foreach (int cam in cams)
                                {
                                    // The source camera is skipped, and both source and target
                                    // must still be connected at the time of sending.
                                    if (cam != m_cameraNo &&
                                        m_cna.CnaValueArray[m_cameraNo].Connect &&
                                        m_cna.CnaValueArray[cam].Connect)
                                    {
                                        foreach (byte[] com in coms)
                                        {
                                            if (com != null)
                                            {
                                                // Byte 3 is overwritten with the target camera
                                                // number. The same arrays are reused for every
                                                // target, so after the loop they hold the last
                                                // target's number.
                                                com[3] = (byte)cam;
                                                m_cna.SendCom(com);
                                                // Pauses 50 ms after each buffer; for example, two
                                                // buffers sent to three cameras take about 300 ms.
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
        }

        /// <summary>
        /// Replaces the caller's buffer through ref, so the saved array is not written to again.
        /// </summary>
        private void AddComsAndNewCom(System.Collections.Generic.List<byte[]> coms, ref byte[] com)
        {
            coms.Add(com);
            com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
            com[0] = 0;
        }
    }
}
