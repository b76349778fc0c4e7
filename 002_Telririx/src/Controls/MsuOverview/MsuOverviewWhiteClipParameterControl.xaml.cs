/*
 * Shows one camera's white clip state and levels and sends white clip commands through the shared
 * Cnalib object. Initialize stores that object and disables the controls. SetCameraNo then removes
 * the old bindings and binds each control's value and enable state to the chosen camera's entry in
 * CnaValueArray. The radio and analog event handlers send commands to the m_cna.AllOn address, not
 * to one camera. ClearPanel sends clear commands for all four levels after the user confirms.
 * CopyPanel collects the current camera's valid values into command buffers and sends them to each
 * connected camera the user chooses.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.CommonControls;
using Telririx.Common.MsuConverter;

namespace Telririx.Controls.MsuOverview
{
    public partial class MsuOverviewWhiteClipParameterControl : UserControl, ICommandPanel
    {
        /// <summary>
        /// This Cnalib is given to Initialize and set to null by Uninitialize. All bindings read
        /// from its CnaValueArray, and all commands go through it, so nothing here may run while it
        /// is null and m_cameraNo is 0 or more.
        /// </summary>
        Telririx.Common.CnaClassLibrary.Cnalib m_cna;

        /// <summary>
        /// This is true between Initialize and Uninitialize. It makes a second Initialize or
        /// Uninitialize call do nothing.
        /// </summary>
        public bool IsInitializedPrmCtrl { get; internal set; }

        /// <summary>
        /// An index into m_cna.CnaValueArray, where -1 means no camera. Every binding and copy path
        /// checks for 0 or more before it uses the index.
        /// </summary>
        int m_cameraNo = -1;

        public MsuOverviewWhiteClipParameterControl()
        {
            InitializeComponent();
        }

        #region ICommandPanel メンバ
        /// <summary>
        /// Only the first call after construction or Uninitialize has any effect. The controls
        /// start disabled and get their real enable state only when SetCameraNo binds them to a
        /// camera. The labels of all five items are collapsed.
        /// </summary>
        public void Initialize(Cnalib cna)
        {
            if (IsInitializedPrmCtrl == false)
            {
                this.m_cna = cna;

                this.btnWhiteClipOff.Enable = false;
                this.Red.Enable = false;
                this.Green.Enable = false;
                this.Blue.Enable = false;
                this.Master.Enable = false;

                this.btnWhiteClipOff.LabelVisibility = Visibility.Collapsed;
                this.Red.LabelControl.Visibility = Visibility.Collapsed;
                this.Blue.LabelControl.Visibility = Visibility.Collapsed;
                this.Green.LabelControl.Visibility = Visibility.Collapsed;
                this.Master.LabelControl.Visibility = Visibility.Collapsed;

                IsInitializedPrmCtrl = true;
            }
        }

        /// <summary>
        /// m_cna is cleared before SetCameraNo(-1). That is harmless because, with -1, the work
        /// SetCameraNo queues never reads m_cna.
        /// </summary>
        public void Uninitialize()
        {
            if (IsInitializedPrmCtrl == true)
            {
                this.m_cna = null;
                this.SetCameraNo(-1);

                IsInitializedPrmCtrl = false;
            }
        }

        public Cnalib GetCna()
        {
            return this.m_cna;
        }

        public string GetPanelName()
        {
            return "White Clip";
        }

        public PanelId GetPanelId()
        {
            return PanelId.PI_OVERVIEW_WHITE_CLIP;
        }

        public int GetCameraNo()
        {
            return this.m_cameraNo;
        }
        /// <summary>
        /// The old bindings are removed on the calling thread before anything new is bound. With -1
        /// the method stops there, and the controls stay disabled with no value bindings.
        /// </summary>
        public void SetCameraNo(int cameraNo)
        {
            this.m_cameraNo = cameraNo;

            // Disabling first keeps the controls inactive between clearing the old enable bindings
            // and the queued code attaching the new ones.
            this.btnWhiteClipOff.Enable = false;
            this.Red.Enable = false;
            this.Green.Enable = false;
            this.Blue.Enable = false;
            this.Master.Enable = false;

            // Each IsDataBound check only skips ClearBinding when there is nothing to clear. The
            // state and enable bindings of the radio item and the text and enable bindings of each
            // analog item are removed in the same way.
            if (BindingOperations.IsDataBound(this.btnWhiteClipOff, MsuRadioItem.MsuRadioItemControl.StateProperty))
                BindingOperations.ClearBinding(this.btnWhiteClipOff, MsuRadioItem.MsuRadioItemControl.StateProperty);
            if (BindingOperations.IsDataBound(this.btnWhiteClipOff, MsuRadioItem.MsuRadioItemControl.EnableProperty))
                BindingOperations.ClearBinding(this.btnWhiteClipOff, MsuRadioItem.MsuRadioItemControl.EnableProperty);

            if (System.Windows.Data.BindingOperations.IsDataBound(this.Master.TextBoxControl, System.Windows.Controls.TextBox.TextProperty))
                System.Windows.Data.BindingOperations.ClearBinding(this.Master.TextBoxControl, System.Windows.Controls.TextBox.TextProperty);
            if (System.Windows.Data.BindingOperations.IsDataBound(this.Master, MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
                System.Windows.Data.BindingOperations.ClearBinding(this.Master, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);

            if (System.Windows.Data.BindingOperations.IsDataBound(this.Red.TextBoxControl, System.Windows.Controls.TextBox.TextProperty))
                System.Windows.Data.BindingOperations.ClearBinding(this.Red.TextBoxControl, System.Windows.Controls.TextBox.TextProperty);
            if (System.Windows.Data.BindingOperations.IsDataBound(this.Red, MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
                System.Windows.Data.BindingOperations.ClearBinding(this.Red, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);

            if (BindingOperations.IsDataBound(this.Green.TextBoxControl, System.Windows.Controls.TextBox.TextProperty))
                System.Windows.Data.BindingOperations.ClearBinding(this.Green.TextBoxControl, System.Windows.Controls.TextBox.TextProperty);
            if (BindingOperations.IsDataBound(this.Green, MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
                System.Windows.Data.BindingOperations.ClearBinding(this.Green, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);

            if (BindingOperations.IsDataBound(this.Blue.TextBoxControl, System.Windows.Controls.TextBox.TextProperty))
                System.Windows.Data.BindingOperations.ClearBinding(this.Blue.TextBoxControl, System.Windows.Controls.TextBox.TextProperty);
            if (BindingOperations.IsDataBound(this.Blue, MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
                System.Windows.Data.BindingOperations.ClearBinding(this.Blue, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);

            // The new bindings are made after this method returns. A pool thread runs five
            // Dispatcher.Invoke calls one after another, and each one blocks that thread until the
            // UI thread has run it. Each call reads m_cameraNo again when it runs, so a later
            // SetCameraNo(-1) stops any blocks that have not run yet.
            ThreadPool.QueueUserWorkItem(new WaitCallback((obj) =>
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                    if (this.m_cameraNo >= 0)
                    {
                        // The binding is one way, so the radio state only mirrors the camera's
                        // WhiteclipOn value. A click changes the camera only through
                        // btnWhiteClipOff_RadioButtonClick and the command it sends.
                        var binding = new System.Windows.Data.Binding("WhiteclipOn");
                        binding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                        binding.Mode = System.Windows.Data.BindingMode.OneWay;
                        binding.Converter = new CnaBoolValueToRadioStateConverter();
                        System.Windows.Data.BindingOperations.SetBinding(this.btnWhiteClipOff, MsuRadioItem.MsuRadioItemControl.StateProperty, binding);

                        // The enable state is worked out by EnableMultiValueConverter. It gets the
                        // values in the order AddBindingCollection adds them, with WhiteclipOn
                        // last, so that order must not change.
                        var mbinding = new MultiBinding();
                        Collection<System.Windows.Data.BindingBase> bindings = mbinding.Bindings;
                        AddBindingCollection(bindings, "WhiteclipOn");
                        mbinding.Converter = new EnableMultiValueConverter();
                        mbinding.Mode = BindingMode.OneWay;
                        System.Windows.Data.BindingOperations.SetBinding(this.btnWhiteClipOff, MsuRadioItem.MsuRadioItemControl.EnableProperty, mbinding);
                    }
                }));

                this.Dispatcher.Invoke(new Action(() =>
                {
                    if (this.m_cameraNo >= 0)
                    {
                        // The Master text box shows WhiteclipMaster through
                        // ShortToNormalPaintDataConverter. The Red, Green and Blue blocks below
                        // repeat this pattern with WhiteclipR, WhiteclipG and WhiteclipB.
                        var binding = new System.Windows.Data.Binding("WhiteclipMaster");
                        binding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                        binding.Mode = System.Windows.Data.BindingMode.OneWay;
                        binding.Converter = new ShortToNormalPaintDataConverter();
                        System.Windows.Data.BindingOperations.SetBinding(this.Master.TextBoxControl, System.Windows.Controls.TextBox.TextProperty, binding);

                        var mbinding = new MultiBinding();
                        Collection<System.Windows.Data.BindingBase> bindings = mbinding.Bindings;
                        AddBindingCollection(bindings, "WhiteclipMaster");
                        mbinding.Converter = new EnableMultiValueConverter();
                        mbinding.Mode = BindingMode.OneWay;
                        System.Windows.Data.BindingOperations.SetBinding(this.Master, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, mbinding);
                    }
                }));

                this.Dispatcher.Invoke(new Action(() =>
                {
                    if (this.m_cameraNo >= 0)
                    {
                        var binding = new System.Windows.Data.Binding("WhiteclipR");
                        binding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                        binding.Mode = System.Windows.Data.BindingMode.OneWay;
                        binding.Converter = new ShortToNormalPaintDataConverter();
                        System.Windows.Data.BindingOperations.SetBinding(this.Red.TextBoxControl, System.Windows.Controls.TextBox.TextProperty, binding);

                        var mbinding = new MultiBinding();
                        Collection<System.Windows.Data.BindingBase> bindings = mbinding.Bindings;
                        AddBindingCollection(bindings, "WhiteclipR");
                        mbinding.Converter = new EnableMultiValueConverter();
                        mbinding.Mode = BindingMode.OneWay;
                        System.Windows.Data.BindingOperations.SetBinding(this.Red, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, mbinding);
                    }
                }));

                this.Dispatcher.Invoke(new Action(() =>
                {
                    if (this.m_cameraNo >= 0)
                    {
                        var binding = new System.Windows.Data.Binding("WhiteclipG");
                        binding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                        binding.Mode = System.Windows.Data.BindingMode.OneWay;
                        binding.Converter = new ShortToNormalPaintDataConverter();
                        System.Windows.Data.BindingOperations.SetBinding(this.Green.TextBoxControl, System.Windows.Controls.TextBox.TextProperty, binding);

                        var mbinding = new MultiBinding();
                        Collection<System.Windows.Data.BindingBase> bindings = mbinding.Bindings;
                        AddBindingCollection(bindings, "WhiteclipG");
                        mbinding.Converter = new EnableMultiValueConverter();
                        mbinding.Mode = BindingMode.OneWay;
                        System.Windows.Data.BindingOperations.SetBinding(this.Green, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, mbinding);
                    }
                }));

                this.Dispatcher.Invoke(new Action(() =>
                {
                    if (this.m_cameraNo >= 0)
                    {
                        var binding = new System.Windows.Data.Binding("WhiteclipB");
                        binding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                        binding.Mode = System.Windows.Data.BindingMode.OneWay;
                        binding.Converter = new ShortToNormalPaintDataConverter();
                        System.Windows.Data.BindingOperations.SetBinding(this.Blue.TextBoxControl, System.Windows.Controls.TextBox.TextProperty, binding);

                        var mbinding = new MultiBinding();
                        Collection<System.Windows.Data.BindingBase> bindings = mbinding.Bindings;
                        AddBindingCollection(bindings, "WhiteclipB");
                        mbinding.Converter = new EnableMultiValueConverter();
                        mbinding.Mode = BindingMode.OneWay;
                        System.Windows.Data.BindingOperations.SetBinding(this.Blue, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, mbinding);
                    }
                }));
            }));
        }

        /// <summary>
        /// Adds one-way bindings to Connect, CameraPower, ReservePanelActive, Parallel and
        /// ReserveIrisMbActive of the current camera, in that order. It then adds propertyName as a
        /// sixth binding, unless propertyName is null or empty. If m_cameraNo is negative, it adds
        /// nothing and the multi-binding stays empty.
        /// </summary>
        private void AddBindingCollection(Collection<BindingBase> bindings, string propertyName)
        {
            if (this.m_cameraNo >= 0)
            {
                var connectBinding = new System.Windows.Data.Binding("Connect");
                connectBinding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                connectBinding.Mode = System.Windows.Data.BindingMode.OneWay;
                bindings.Add(connectBinding);

                var powerBinding = new System.Windows.Data.Binding("CameraPower");
                powerBinding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                powerBinding.Mode = System.Windows.Data.BindingMode.OneWay;
                bindings.Add(powerBinding);

                var reservePanelBinding = new System.Windows.Data.Binding("ReservePanelActive");
                reservePanelBinding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                reservePanelBinding.Mode = System.Windows.Data.BindingMode.OneWay;
                bindings.Add(reservePanelBinding);

                var parallelBinding = new System.Windows.Data.Binding("Parallel");
                parallelBinding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                parallelBinding.Mode = System.Windows.Data.BindingMode.OneWay;
                bindings.Add(parallelBinding);

                var relriseMbbinding = new System.Windows.Data.Binding("ReserveIrisMbActive");
                relriseMbbinding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                relriseMbbinding.Mode = System.Windows.Data.BindingMode.OneWay;
                bindings.Add(relriseMbbinding);

                // With an empty name only the five shared bindings are added, so the converter
                // would get five values instead of six.
                if (! string.IsNullOrEmpty(propertyName))
                {
                    var binding = new System.Windows.Data.Binding(propertyName);
                    binding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                    binding.Mode = System.Windows.Data.BindingMode.OneWay;
                    bindings.Add(binding);
                }
            }
        }
        #endregion

        /// <summary>
        /// Sends an absolute white clip on or off command with the clicked state to m_cna.AllOn.
        /// The radio display changes only when WhiteclipOn changes in CnaValueArray.
        /// </summary>
        private void btnWhiteClipOff_RadioButtonClick(bool on_off)
        {
            this.m_cna.SendWhiteclipOnCom(this.m_cna.AllOn, CommandModifier.CM_ABS, on_off, false);
        }

        /// <summary>
        /// A relative change sends the step value as given. The absolute handler below sends the
        /// target value, and the clear handler sends 0 with CommandModifier.CM_CLEAR. All three pass
        /// null where CopyPanel passes a buffer.
        /// </summary>
        private void Master_ChangeRel(short value)
        {
            this.m_cna.SendWhiteclipMasterCom(this.m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }
        private void Master_ChangeAbs(short value)
        {
            this.m_cna.SendWhiteclipMasterCom(this.m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }
        private void Master_Clear()
        {
            this.m_cna.SendWhiteclipMasterCom(this.m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }
        /// <summary>
        /// The Red, Green and Blue handlers match the Master ones. Only the command method differs,
        /// and every handler addresses m_cna.AllOn.
        /// </summary>
        private void Red_ChangeRel(short value)
        {
            this.m_cna.SendWhiteclipRCom(this.m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }
        private void Red_ChangeAbs(short value)
        {
            this.m_cna.SendWhiteclipRCom(this.m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        private void Red_Clear()
        {
            this.m_cna.SendWhiteclipRCom(this.m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }
        private void Green_ChangeRel(short value)
        {
            this.m_cna.SendWhiteclipGCom(this.m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }
        private void Green_ChangeAbs(short value)
        {
            this.m_cna.SendWhiteclipGCom(this.m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        private void Green_Clear()
        {
            this.m_cna.SendWhiteclipGCom(this.m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }
        private void Blue_ChangeRel(short value)
        {
            this.m_cna.SendWhiteclipBCom(this.m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }
        private void Blue_ChangeAbs(short value)
        {
            this.m_cna.SendWhiteclipBCom(this.m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        private void Blue_Clear()
        {
            this.m_cna.SendWhiteclipBCom(this.m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        /// <summary>
        /// Caption and message come from application resources. FindResource throws if either key
        /// is missing. Nothing is sent unless the user presses OK.
        /// </summary>
        private void ClearPanel()
        {
            string caption = (string)Application.Current.FindResource("AllClearCaption");
            if (MessageBoxBlackWindow.Show((string)Application.Current.FindResource("AnalogClearPanelInquireMessage"), caption, MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                // The four clear commands go out in the order Master, Red, Green, Blue. The
                // calling thread pauses 18 ms between them, so one full clear takes at least 54
                // ms.
                this.Master_Clear();
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

                this.Red_Clear();
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                this.Green_Clear();
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                this.Blue_Clear();
            }
        }

        /// <summary>
        /// Application.Current is cast to Telririx.Msupc1.App to get the dialog owner, and the cast
        /// throws InvalidCastException if the running application is another type. No camera
        /// selected, or any dialog result other than true, means nothing is sent.
        /// </summary>
        private void CopyPanel()
        {
            var app = (Telririx.Msupc1.App)Application.Current;

            if (this.m_cameraNo >= 0)
            {
                var win = new Telririx.Msupc1.OverviewCopyToWindow(this.m_cameraNo, this.m_cna);
                win.Owner = app.MainWindow;
                win.ShowInTaskbar = false;
                win.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                if (win.ShowDialog() == true)
                {
                    var cams = win.OverviewCopyToCheckOn;

                    // A null or empty selection ends the copy before any background work is
                    // queued.
                    if (cams == null || cams.Count() <= 0)
                        return;

                    // Building and sending the buffers runs on a pool thread, so the 50 ms pauses
                    // between sends do not block the UI. The list of chosen cameras is captured as
                    // it was when the dialog closed.
                    Cnalib srcCna = m_cna;
                    int srcCameraNo = m_cameraNo;
                    ThreadPool.QueueUserWorkItem(new WaitCallback((obj) =>
                    {
                        Cnalib m_cna = srcCna;
                        int m_cameraNo = srcCameraNo;
                        List<byte[]> coms = new List<byte[]>();
                        // If the source camera is not connected, no buffers are built, coms stays
                        // empty, and the method returns below.
                        if (m_cna.CnaValueArray[m_cameraNo].Connect)
                        {
                            // Commands build up in a 61-byte buffer instead of being sent. The
                            // code reads com[0] greater than zero to mean the buffer holds data.
                            byte[] com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
                            com[0] = (byte)0;

                            if (m_cna.CnaValueArray[m_cameraNo].WhiteclipOn.m_valid)
                            {
                                // Each parameter is written only when its m_valid flag is set. If
                                // the send call returns false and com[0] is above zero, the full
                                // buffer is stored, a new one replaces it, and the same call is
                                // tried again. If it returns false and com[0] is zero, the loop
                                // ends without adding that parameter.
                                while (!m_cna.SendWhiteclipOnCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].WhiteclipOn.m_value, com, false))
                                {
                                    if (com[0] <= 0)
                                        break;
                                    AddComsAndNewCom(coms, ref com);
                                }
                            }
                            // Parameters go into the buffers in a fixed order: on/off, Master, R,
                            // G, B. Each uses its stored m_value as an absolute value.
                            if (m_cna.CnaValueArray[m_cameraNo].WhiteclipMaster.m_valid)
                            {
                                while (!m_cna.SendWhiteclipMasterCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].WhiteclipMaster.m_value, com, false))
                                {
                                    if (com[0] <= 0)
                                        break;
                                    AddComsAndNewCom(coms, ref com);
                                }
                            }
                            if (m_cna.CnaValueArray[m_cameraNo].WhiteclipR.m_valid)
                            {
                                while (!m_cna.SendWhiteclipRCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].WhiteclipR.m_value, com))
                                {
                                    if (com[0] <= 0)
                                        break;
                                    AddComsAndNewCom(coms, ref com);
                                }
                            }
                            if (m_cna.CnaValueArray[m_cameraNo].WhiteclipG.m_valid)
                            {
                                while (!m_cna.SendWhiteclipGCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].WhiteclipG.m_value, com))
                                {
                                    if (com[0] <= 0)
                                        break;
                                    AddComsAndNewCom(coms, ref com);
                                }
                            }
                            if (m_cna.CnaValueArray[m_cameraNo].WhiteclipB.m_valid)
                            {
                                while (!m_cna.SendWhiteclipBCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].WhiteclipB.m_value, com))
                                {
                                    if (com[0] <= 0)
                                        break;
                                    AddComsAndNewCom(coms, ref com);
                                }
                            }

                            // Whatever the last buffer holds is saved here. A buffer that was
                            // never written stays at com[0] zero and is dropped.
                            if (com[0] > 0)
                                coms.Add(com);
                        }

                        // No valid values, or a disconnected source, means there is nothing to
                        // send to any camera.
                        if (coms.Count() <= 0)
                            return;

                        foreach (int cam in cams)
                        {
                            // The source camera is skipped even if it was selected. Both the
                            // source's and the target's Connect flags are read again for every
                            // target, so a camera that disconnects partway through stops receiving
                            // buffers.
                            if (cam != m_cameraNo && m_cna.CnaValueArray[m_cameraNo].Connect && m_cna.CnaValueArray[cam].Connect)
                            {
                                foreach (byte[] _com in coms)
                                {
                                    if (_com != null)
                                    {
                                        // The same buffer objects are used for every target. Byte
                                        // 3 is overwritten with the target camera number before
                                        // each send. For example, 2 buffers sent to 3 cameras
                                        // means 6 sends and at least 300 ms of pauses.
                                        _com[3] = (byte)cam;
                                        m_cna.SendCom(_com);
                                        System.Threading.Thread.Sleep(50);
                                    }
                                }
                            }
                        }

                    }));
                }
            }
        }

        /// <summary>
        /// The full buffer goes into the list, and the caller's variable is pointed at a new
        /// 61-byte buffer through ref. Later writes then cannot change a buffer that is already
        /// stored.
        /// </summary>
        private void AddComsAndNewCom(List<byte[]> coms, ref byte[] com)
        {
            coms.Add(com);
            com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
            com[0] = (byte)0;
        }
    }
}
