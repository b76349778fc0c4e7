/*
 * Shows the on/off state of five camera modes for one selected camera, sends mode commands, and
 * copies the selected camera's mode settings to other cameras. Initialize stores the Cnalib link
 * and must run before SetCameraNo. SetCameraNo reads that camera's entry in m_cna.CnaValueArray
 * and builds WPF bindings for each indicator's state and enable flag. These bindings are created
 * on the UI thread after a hop through the thread pool, so they appear shortly after SetCameraNo
 * returns. CopyPanel packs the selected camera's valid mode values into 61-byte command buffers on
 * a worker thread. It then resends those buffers to each chosen camera, with that camera's number
 * written into each buffer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using Telririx.Common.MsuConverter;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.Msupc1;
using Telririx.Controls.MsuRadioItem;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// Interaction logic for MsuOverviewModeSwitchParameterControl.xaml
    /// </summary>
    public partial class MsuOverviewModeSwitchParameterControl : UserControl, ICommandPanel
    {
        /// <summary>
        /// Link to the camera data and command sender; null until Initialize runs and again after
        /// Uninitialize.
        /// </summary>
        Cnalib m_cna = null;
        /// <summary>
        /// Index of the bound camera in m_cna.CnaValueArray; -1 means no camera, and every binding
        /// and copy step checks for a non-negative value before reading the array.
        /// </summary>
        int m_cameraNo = -1;

        /// <summary>
        /// Set by Initialize and cleared by Uninitialize, so a repeated call to either one does
        /// nothing after the first.
        /// </summary>
        public bool IsInitializedPrmCtrl { get; internal set; }

        public MsuOverviewModeSwitchParameterControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only the first call takes effect; a later call with a different Cnalib is ignored until
        /// Uninitialize runs. All five indicators start disabled with their labels collapsed, and
        /// stay that way until SetCameraNo binds them.
        /// </summary>
        public void Initialize(Cnalib cna)
        {
            if (!IsInitializedPrmCtrl)
            {
                m_cna = cna;
                
                rdoCameraPower.Enable = false;
                rdoVFPower.Enable = false;
                rdoBars.Enable = false;
                rdoTest1.Enable = false;
                rdoTest2.Enable = false;

                rdoCameraPower.LabelVisibility = Visibility.Collapsed;
                rdoVFPower.LabelVisibility = Visibility.Collapsed;
                rdoBars.LabelVisibility = Visibility.Collapsed;
                rdoTest1.LabelVisibility = Visibility.Collapsed;
                rdoTest2.LabelVisibility = Visibility.Collapsed;

                IsInitializedPrmCtrl = true;
            }
        }

        /// <summary>
        /// Reverses Initialize and unbinds every indicator, leaving the control ready for another
        /// Initialize call.
        /// </summary>
        public void Uninitialize()
        {
            if (IsInitializedPrmCtrl)
            {
                m_cna = null;
                // With -1, SetCameraNo clears the bindings and the queued blocks skip binding, so
                // the now-null m_cna is never read.
                SetCameraNo(-1);
                IsInitializedPrmCtrl = false;
            }
        }

        /// <summary>
        /// Fixed name and id that identify this panel through ICommandPanel.
        /// </summary>
        public Cnalib GetCna() { return m_cna; }
        public string GetPanelName() { return "Mode Switch"; }
        public PanelId GetPanelId() { return PanelId.PI_OVERVIEW_MODE_SWITCH; }

        public int GetCameraNo()
        {
            return m_cameraNo;
        }
        /// <summary>
        /// Rebinds every indicator to the given camera. Old bindings are removed and the indicators
        /// disabled at once, so a previous camera's values are never shown; the new bindings are
        /// added later on the UI thread.
        /// </summary>
        public void SetCameraNo(int cameraNo)
        {
            m_cameraNo = cameraNo;
            rdoCameraPower.Enable = false;
            rdoVFPower.Enable = false;
            rdoBars.Enable = false;
            rdoTest1.Enable = false;
            rdoTest2.Enable = false;

            // Only camera power has a mark colour binding, so only it needs this extra clear.
            if (BindingOperations.IsDataBound(rdoCameraPower, MsuRadioItemControl.StateProperty)) BindingOperations.ClearBinding(rdoCameraPower, MsuRadioItemControl.StateProperty);
            if (BindingOperations.IsDataBound(rdoCameraPower, MsuRadioItemControl.RadioMarkColorProperty)) BindingOperations.ClearBinding(rdoCameraPower, MsuRadioItemControl.RadioMarkColorProperty);
            if (BindingOperations.IsDataBound(rdoCameraPower, MsuRadioItemControl.EnableProperty)) BindingOperations.ClearBinding(rdoCameraPower, MsuRadioItemControl.EnableProperty);
            if (BindingOperations.IsDataBound(rdoVFPower, MsuRadioItemControl.StateProperty)) BindingOperations.ClearBinding(rdoVFPower, MsuRadioItemControl.StateProperty);
            if (BindingOperations.IsDataBound(rdoVFPower, MsuRadioItemControl.EnableProperty)) BindingOperations.ClearBinding(rdoVFPower, MsuRadioItemControl.EnableProperty);
            if (BindingOperations.IsDataBound(rdoBars, MsuRadioItemControl.StateProperty)) BindingOperations.ClearBinding(rdoBars, MsuRadioItemControl.StateProperty);
            if (BindingOperations.IsDataBound(rdoBars, MsuRadioItemControl.EnableProperty)) BindingOperations.ClearBinding(rdoBars, MsuRadioItemControl.EnableProperty);
            if (BindingOperations.IsDataBound(rdoTest1, MsuRadioItemControl.StateProperty)) BindingOperations.ClearBinding(rdoTest1, MsuRadioItemControl.StateProperty);
            if (BindingOperations.IsDataBound(rdoTest1, MsuRadioItemControl.EnableProperty)) BindingOperations.ClearBinding(rdoTest1, MsuRadioItemControl.EnableProperty);
            if (BindingOperations.IsDataBound(rdoTest2, MsuRadioItemControl.StateProperty)) BindingOperations.ClearBinding(rdoTest2, MsuRadioItemControl.StateProperty);
            if (BindingOperations.IsDataBound(rdoTest2, MsuRadioItemControl.EnableProperty)) BindingOperations.ClearBinding(rdoTest2, MsuRadioItemControl.EnableProperty);

            // The worker hands each indicator's setup back with Dispatcher.Invoke, which blocks
            // until that block finishes, so the five blocks run in order. Each block reads
            // m_cameraNo when it runs, not when it was queued, so a later SetCameraNo(-1) in
            // between leaves that indicator unbound.
            System.Threading.ThreadPool.QueueUserWorkItem((obj) =>
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        // Camera power is bound to OriginCameraPower twice, through two
                        // converters: one yields the radio state, the other the colour of the
                        // radio mark.
                        Binding binding = new Binding("OriginCameraPower");
                        binding.Source = m_cna.CnaValueArray[m_cameraNo];
                        binding.Mode = BindingMode.OneWay;
                        binding.Converter = new CnaCameraPowerStatusValueToRadioStateConverter();
                        BindingOperations.SetBinding(rdoCameraPower, MsuRadioItemControl.StateProperty, binding);

                        Binding binding2 = new Binding("OriginCameraPower");
                        binding2.Source = m_cna.CnaValueArray[m_cameraNo];
                        binding2.Mode = BindingMode.OneWay;
                        binding2.Converter = new CnaCameraPowerStatusValueToRadioColorConverter();
                        BindingOperations.SetBinding(rdoCameraPower, MsuRadioItemControl.RadioMarkColorProperty, binding2);

                        // EnableMultiValueConverter recomputes the enable flag whenever any of the
                        // six source values changes; AddBindingCollection sets their order.
                        MultiBinding mbinding = new MultiBinding();

                        AddBindingCollection(mbinding.Bindings, "OriginCameraPower");

                        mbinding.Converter = new EnableMultiValueConverter();
                        mbinding.Mode = BindingMode.OneWay;

                        BindingOperations.SetBinding(rdoCameraPower, MsuRadioItemControl.EnableProperty, mbinding);
                    }
                }));
                this.Dispatcher.Invoke(new Action(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        // The other four indicators follow one pattern: state comes from the mode
                        // value through CnaBoolValueToRadioStateConverter, and the enable flag
                        // from the same multi-binding built around that mode value.
                        Binding binding = new Binding("ModeVfpwOn");
                        binding.Source = m_cna.CnaValueArray[m_cameraNo];
                        binding.Mode = BindingMode.OneWay;
                        binding.Converter = new CnaBoolValueToRadioStateConverter();
                        BindingOperations.SetBinding(rdoVFPower, MsuRadioItemControl.StateProperty, binding);

                        MultiBinding mbinding = new MultiBinding();

                        AddBindingCollection(mbinding.Bindings, "ModeVfpwOn");

                        mbinding.Converter = new EnableMultiValueConverter();
                        mbinding.Mode = BindingMode.OneWay;

                        BindingOperations.SetBinding(rdoVFPower, MsuRadioItemControl.EnableProperty, mbinding);
                    }
                }));
                this.Dispatcher.Invoke(new Action(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        Binding binding = new Binding("ModeBarsOn");
                        binding.Source = m_cna.CnaValueArray[m_cameraNo];
                        binding.Mode = BindingMode.OneWay;
                        binding.Converter = new CnaBoolValueToRadioStateConverter();
                        BindingOperations.SetBinding(rdoBars, MsuRadioItemControl.StateProperty, binding);

                        MultiBinding mbinding = new MultiBinding();

                        AddBindingCollection(mbinding.Bindings, "ModeBarsOn");

                        mbinding.Converter = new EnableMultiValueConverter();
                        mbinding.Mode = BindingMode.OneWay;

                        BindingOperations.SetBinding(rdoBars, MsuRadioItemControl.EnableProperty, mbinding);
                    }
                }));
                this.Dispatcher.Invoke(new Action(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        Binding binding = new Binding("ModeTest1On");
                        binding.Source = m_cna.CnaValueArray[m_cameraNo];
                        binding.Mode = BindingMode.OneWay;
                        binding.Converter = new CnaBoolValueToRadioStateConverter();
                        BindingOperations.SetBinding(rdoTest1, MsuRadioItemControl.StateProperty, binding);

                        MultiBinding mbinding = new MultiBinding();

                        AddBindingCollection(mbinding.Bindings, "ModeTest1On");

                        mbinding.Converter = new EnableMultiValueConverter();
                        mbinding.Mode = BindingMode.OneWay;

                        BindingOperations.SetBinding(rdoTest1, MsuRadioItemControl.EnableProperty, mbinding);
                    }
                }));
                this.Dispatcher.Invoke(new Action(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        Binding binding = new Binding("ModeTest2On");
                        binding.Source = m_cna.CnaValueArray[m_cameraNo];
                        binding.Mode = BindingMode.OneWay;
                        binding.Converter = new CnaBoolValueToRadioStateConverter();
                        BindingOperations.SetBinding(rdoTest2, MsuRadioItemControl.StateProperty, binding);

                        MultiBinding mbinding = new MultiBinding();

                        AddBindingCollection(mbinding.Bindings, "ModeTest2On");

                        mbinding.Converter = new EnableMultiValueConverter();
                        mbinding.Mode = BindingMode.OneWay;

                        BindingOperations.SetBinding(rdoTest2, MsuRadioItemControl.EnableProperty, mbinding);
                    }
                }));
            });
        }

        /// <summary>
        /// Adds bindings to Connect, CameraPower, ReservePanelActive, Parallel and
        /// ReserveIrisMbActive of the bound camera, in that order, then to propertyName if it is
        /// not null or empty. A multi-binding converter gets its values in this order, so moving or
        /// inserting a binding shifts the positions EnableMultiValueConverter sees. When m_cameraNo
        /// is negative, nothing is added.
        /// </summary>
        private void AddBindingCollection(System.Collections.ObjectModel.Collection<BindingBase> bindings, string propertyName)
        {
            if (m_cameraNo >= 0)
            {
                Binding b = new Binding("Connect");
                b.Source = m_cna.CnaValueArray[m_cameraNo];
                b.Mode = BindingMode.OneWay;
                bindings.Add(b);

                Binding b2 = new Binding("CameraPower");
                b2.Source = m_cna.CnaValueArray[m_cameraNo];
                b2.Mode = BindingMode.OneWay;
                bindings.Add(b2);

                Binding b3 = new Binding("ReservePanelActive");
                b3.Source = m_cna.CnaValueArray[m_cameraNo];
                b3.Mode = BindingMode.OneWay;
                bindings.Add(b3);

                Binding b4 = new Binding("Parallel");
                b4.Source = m_cna.CnaValueArray[m_cameraNo];
                b4.Mode = BindingMode.OneWay;
                bindings.Add(b4);

                Binding b5 = new Binding("ReserveIrisMbActive");
                b5.Source = m_cna.CnaValueArray[m_cameraNo];
                b5.Mode = BindingMode.OneWay;
                bindings.Add(b5);

                if (!string.IsNullOrEmpty(propertyName))
                {
                    Binding b6 = new Binding(propertyName);
                    b6.Source = m_cna.CnaValueArray[m_cameraNo];
                    b6.Mode = BindingMode.OneWay;
                    bindings.Add(b6);
                }
            }
        }

        private void rdoCameraPower_RadioButtonClick(bool on_off)
        {
            // Sends the camera power on/off command addressed with m_cna.AllOn rather than with
            // m_cameraNo; the four handlers below do the same for their modes.
            m_cna.SendModeCampwOnCom(m_cna.AllOn, CommandModifier.CM_ABS, on_off, false);
        }
        private void rdoVFPower_RadioButtonClick(bool on_off)
        {
            m_cna.SendModeVfpwOnCom(m_cna.AllOn, CommandModifier.CM_ABS, on_off, false);
        }
        private void rdoBars_RadioButtonClick(bool on_off)
        {
            m_cna.SendModeBarsOnCom(m_cna.AllOn, CommandModifier.CM_ABS, on_off, false);
        }
        private void rdoTest1_RadioButtonClick(bool on_off)
        {
            m_cna.SendModeTest1OnCom(m_cna.AllOn, CommandModifier.CM_ABS, on_off, false);
        }
        private void rdoTest2_RadioButtonClick(bool on_off)
        {
            m_cna.SendModeTest2OnCom(m_cna.AllOn, CommandModifier.CM_ABS, on_off, false);
        }

        #region セレクトしているカメラのOverViewパネルに表示されている全設定をプロパティページで選択したカメラに表示されているすべての項目にCopyする
        /// <summary>
        /// Asks through OverviewCopyToWindow which cameras to copy to. It then resends the selected
        /// camera's viewfinder power, bars, test 1 and test 2 settings to each one; camera power is
        /// not copied. Nothing happens when no camera is bound, the dialog does not return true, or
        /// no camera is checked.
        /// </summary>
        private void CopyPanel()
        {
            App app = (App)Application.Current;
            if (m_cameraNo >= 0)
            {
                OverviewCopyToWindow dlg = new OverviewCopyToWindow(m_cameraNo, m_cna);
                dlg.Owner = app.MainWindow;
                dlg.ShowInTaskbar = false;
                dlg.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                if ((bool)dlg.ShowDialog())
                {
                    int[] cams = dlg.OverviewCopyToCheckOn;
                    if (cams == null || cams.Count() <= 0) return;
                    // Building and sending run on a thread-pool thread, so the 50 ms pauses
                    // between sends do not block the UI.
                    Cnalib srcCna = m_cna;
                    int srcCameraNo = m_cameraNo;
                    System.Threading.ThreadPool.QueueUserWorkItem((obj) =>
                    {
                        Cnalib m_cna = srcCna;
                        int m_cameraNo = srcCameraNo;
                        List<byte[]> comlist = new List<byte[]>();
                        if (m_cna.CnaValueArray[m_cameraNo].Connect)
                        {
                            // A first byte of zero marks an empty buffer; only buffers whose first
                            // byte has become positive are kept.
                            byte[] com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
                            com[0] = 0;
                            // Only values flagged m_valid are packed, so a mode the source camera
                            // has not reported is left as it is on the targets.
                            if (m_cna.CnaValueArray[m_cameraNo].ModeVfpwOn.m_valid)
                            {
                                // While the call returns false, a buffer whose first byte is
                                // positive is stored and replaced by a fresh one before retrying.
                                // A false return on a buffer whose first byte is still zero stops
                                // the loop, since a fresh buffer would be in the same state and
                                // the loop would never end.
                                while (!m_cna.SendModeVfpwOnCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].ModeVfpwOn.m_value, com))
                                {
                                    if (com[0] <= 0) break;
                                    AddComsAndNewCom(comlist, ref com);
                                }
                            }
                            if (m_cna.CnaValueArray[m_cameraNo].ModeBarsOn.m_valid)
                            {
                                while (!m_cna.SendModeBarsOnCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].ModeBarsOn.m_value, com)) 
                                {
                                    if (com[0] <= 0) break;
                                    AddComsAndNewCom(comlist, ref com);
                                }
                            }
                            if (m_cna.CnaValueArray[m_cameraNo].ModeTest1On.m_valid)
                            {
                                while (!m_cna.SendModeTest1OnCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].ModeTest1On.m_value, com)) 
                                {
                                    if (com[0] <= 0) break;
                                    AddComsAndNewCom(comlist, ref com);
                                }
                            }
                            if (m_cna.CnaValueArray[m_cameraNo].ModeTest2On.m_valid)
                            {
                                while (!m_cna.SendModeTest2OnCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].ModeTest2On.m_value, com))
                                {
                                    if (com[0] <= 0) break;
                                    AddComsAndNewCom(comlist, ref com);
                                }
                            }
                            // The loops never store the last, partly filled buffer, so it is added
                            // here if its first byte shows content.
                            if (com[0] > 0) comlist.Add(com);
                        }

                        // Also reached when the source camera is not connected, because comlist
                        // then stays empty.
                        if (comlist.Count() <= 0) return;

                        foreach (int cam in cams)
                        {
                            // The source camera is skipped, and a target is sent to only while
                            // both it and the source report Connect.
                            if (cam != m_cameraNo)
                            {
                                if (m_cna.CnaValueArray[m_cameraNo].Connect && m_cna.CnaValueArray[cam].Connect)
                                {
                                    foreach (byte[] com in comlist)
                                    {
                                        if (com != null) 
                                        {
                                            // Byte 3 is overwritten with the target camera number
                                            // before each send. The same arrays are reused for
                                            // every target, so each send carries the current
                                            // target's number.
                                            com[3] = (byte)cam;
                                            m_cna.SendCom(com);
                                            // Sends are spaced 50 ms apart; for example, two
                                            // buffers to three targets add about 300 ms of
                                            // sleeping.
                                            System.Threading.Thread.Sleep(50);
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
        /// Stores the current buffer by reference in coms and replaces the caller's variable with a
        /// new 61-byte buffer marked empty. Later writes then go to the new array and leave the
        /// stored one unchanged.
        /// </summary>
        private void AddComsAndNewCom(List<byte[]> coms, ref byte[] com)
        {
            coms.Add(com);
            com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
            com[0] = 0;
        }
        #endregion

    }
}
