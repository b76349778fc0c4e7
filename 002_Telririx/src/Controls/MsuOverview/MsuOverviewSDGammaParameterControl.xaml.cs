/*
 * Edits SD gamma on/off and the master level for one camera at a time. SetCameraNo drops the old
 * bindings and rebinds the radio item and the analog item to that camera's entry in CnaValueArray,
 * with their enable states derived from connection, power and other flags. User actions on the
 * items send commands through Cnalib addressed to m_cna.AllOn. ClearPanel asks for confirmation
 * and then sends a clear. CopyPanel turns the current camera's valid values into command buffers
 * and resends them to each chosen camera. Initialize must come first, because the bindings read
 * m_cna.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.CommonControls;
using Telririx.Controls.MsuAnalogItem;
using Telririx.Controls.MsuRadioItem;
using Telririx.Common.MsuConverter;
using Telririx.Msupc1;
using System.Threading;

using Ch = Telririx.Common.CnaClassLibrary;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// MsuOverviewSDGammaParameterControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuOverviewSDGammaParameterControl :
        UserControl, ICommandPanel
    {
        private Cnalib m_cna = null;
        /// <summary>
        /// -1 leaves the items unbound. SetCameraNo binds any value of 0 or above.
        /// </summary>
        private int m_cameraNo = -1;

        public MsuOverviewSDGammaParameterControl()
        {
            InitializeComponent();
        }

        #region ICommandPanel メンバ
        /// <summary>
        /// Both items start disabled with their labels collapsed. The flag makes repeat calls a
        /// no-op.
        /// </summary>
        public void Initialize(Cnalib cna)
        {
            if (!this.IsInitializedPrmCtrl)
            {
                m_cna = cna;

                this.btnSDGammaOff.Enable
                    = this.Master.Enable
                    = false;
                this.btnSDGammaOff.LabelVisibility = Visibility.Collapsed;
                this.Master.LabelControl.Visibility = Visibility.Collapsed;
                this.IsInitializedPrmCtrl = true;
            }
        }

        /// <summary>
        /// m_cna is cleared before SetCameraNo(-1). With -1 the queued work creates no bindings, so
        /// it never reads m_cna.
        /// </summary>
        public void Uninitialize()
        {
            if (this.IsInitializedPrmCtrl)
            {
                m_cna = null;
                SetCameraNo(-1);
                this.IsInitializedPrmCtrl = false;
            }
        }

        public Cnalib GetCna()
        {
            return m_cna;
        }

        public string GetPanelName()
        {
            return "SD Gamma";
        }

        public PanelId GetPanelId()
        {
            return PanelId.PI_OVERVIEW_SD_GAMMA;
        }

        public bool IsInitializedPrmCtrl { get; internal set; }

        public int GetCameraNo()
        {
            return this.m_cameraNo;
        }

        /// <summary>
        /// Both items are disabled and every existing binding is cleared first, so the previous
        /// camera's values and enable state stop reaching the controls before the new ones are
        /// attached.
        /// </summary>
        public void SetCameraNo(int cameraNo)
        {
            this.m_cameraNo = cameraNo;

            this.btnSDGammaOff.Enable
                = this.Master.Enable
                = false;

            if (System.Windows.Data.BindingOperations.IsDataBound(this.btnSDGammaOff, MsuRadioItemControl.StateProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.btnSDGammaOff, MsuRadioItemControl.StateProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(this.btnSDGammaOff, MsuRadioItemControl.EnableProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.btnSDGammaOff, MsuRadioItemControl.EnableProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(this.Master.TextBoxControl, TextBox.TextProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.Master.TextBoxControl, TextBox.TextProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(this.Master, MsuAnalogItemControl.EnableProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.Master, MsuAnalogItemControl.EnableProperty);
            }

            // The new bindings are built by a thread-pool item that marshals back to the UI
            // thread, so SetCameraNo returns before they exist. Each block reads m_cameraNo when
            // it runs, not when it was queued.
            ThreadPool.QueueUserWorkItem((obj) =>
            {
                this.Dispatcher.Invoke((Action)(() =>
                {
                    if (this.m_cameraNo >= 0)
                    {
                        Binding b0 = new Binding("SD_GammaOn");
                        b0.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                        b0.Mode = BindingMode.OneWay;
                        // The binding is one-way: the radio state only reflects SD_GammaOn.
                        // Changes from the user leave only as commands in the click handler.
                        b0.Converter = new CnaBoolValueToRadioStateConverter();
                        BindingOperations.SetBinding(this.btnSDGammaOff, MsuRadioItemControl.StateProperty, b0);

                        // Enable is computed by EnableMultiValueConverter from the flags added in
                        // AddBindingCollection plus SD_GammaOn itself.
                        MultiBinding mb = new MultiBinding();
                        var bindings = mb.Bindings;
                        AddBindingCollection(bindings, "SD_GammaOn");
                        mb.Converter = new EnableMultiValueConverter();
                        mb.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(this.btnSDGammaOff, MsuRadioItemControl.EnableProperty, mb);
                    }
                }));

                this.Dispatcher.Invoke((Action)(() =>
                {
                    if (this.m_cameraNo >= 0)
                    {
                        // The same pattern is used for the master level. Its text comes from
                        // SD_GammaMaster through ShortToNormalPaintDataConverter, also one-way.
                        Binding b0 = new Binding("SD_GammaMaster");
                        b0.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                        b0.Mode = BindingMode.OneWay;
                        b0.Converter = new ShortToNormalPaintDataConverter();
                        BindingOperations.SetBinding(this.Master.TextBoxControl, TextBox.TextProperty, b0);

                        MultiBinding mb = new MultiBinding();
                        var bindings = mb.Bindings;
                        AddBindingCollection(bindings, "SD_GammaMaster");
                        mb.Converter = new EnableMultiValueConverter();
                        mb.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(this.Master, MsuAnalogItemControl.EnableProperty, mb);
                    }
                }));
            });
        }

        /// <summary>
        /// Adds Connect, CameraPower, ReservePanelActive, Parallel and ReserveIrisMbActive in that
        /// order, then the named property unless it is null or empty. A multi-binding's converter
        /// receives its values in that same order. With m_cameraNo below 0, nothing is added.
        /// </summary>
        private void AddBindingCollection(System.Collections.ObjectModel.Collection<BindingBase> bindings, string propertyName)
        {
            if (this.m_cameraNo >= 0)
            {
                Binding b0 = new Binding("Connect");
                b0.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                b0.Mode = BindingMode.OneWay;
                bindings.Add(b0);

                Binding b1 = new Binding("CameraPower");
                b1.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                b1.Mode = BindingMode.OneWay;
                bindings.Add(b1);

                Binding b2 = new Binding("ReservePanelActive");
                b2.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                b2.Mode = BindingMode.OneWay;
                bindings.Add(b2);

                Binding b3 = new Binding("Parallel");
                b3.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                b3.Mode = BindingMode.OneWay;
                bindings.Add(b3);

                Binding b4 = new Binding("ReserveIrisMbActive");
                b4.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                b4.Mode = BindingMode.OneWay;
                bindings.Add(b4);

                if (!string.IsNullOrEmpty(propertyName))
                {
                    Binding b = new Binding(propertyName);
                    b.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                    b.Mode = BindingMode.OneWay;
                    bindings.Add(b);
                }
            }
        }
        #endregion

        #region Events
        #region SD GAMMA ON
        /// <summary>
        /// Sends an absolute on/off to the m_cna.AllOn address rather than to m_cameraNo.
        /// </summary>
        private void btnSDGammaOff_RadioButtonClick(bool on_off)
        {
            bool result;
            result = this.m_cna.SendSDGammaOnCom(m_cna.AllOn, CommandModifier.CM_ABS, on_off);
        }
        #endregion

        #region SD Gamma Master
        /// <summary>
        /// Relative step from the analog item. ChangeAbs below sends an absolute value and
        /// Master_Clear sends MODIFIER_CLEAR with 0, all to the same AllOn address.
        /// </summary>
        private void Master_ChangeRel(short value)
        {
            bool result;
            result = this.m_cna.SendSDGammaMasterCom(m_cna.AllOn, CommandModifier.CM_REL, value, null);
        }

        private void Master_ChangeAbs(short value)
        {
            bool result;
            result = this.m_cna.SendSDGammaMasterCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null);
        }

        private void Master_Clear()
        {
            bool result;
            result = this.m_cna.SendSDGammaMasterCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null);
        }
        #endregion

        #region INIT Panel
        /// <summary>
        /// Caption and prompt come from application resources. On OK the clear is sent and the
        /// calling thread then pauses 18 ms. Cancel sends nothing.
        /// </summary>
        private void ClearPanel()
        {
            string caption = (string)Application.Current.FindResource("AllClearCaption");
            if(MessageBoxBlackWindow.Show((string)Application.Current.FindResource("AnalogClearPanelInquireMessage"), caption, MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                this.Master_Clear();
                Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
            }
        }
        #endregion

        #region COPY Panel
        /// <summary>
        /// Does nothing without a camera. The dialog is owned by the main window and returns the
        /// camera numbers that were checked. A null or empty result stops here.
        /// </summary>
        private void CopyPanel()
        {
            Msupc1.App app = (Msupc1.App)Application.Current;

            if (this.m_cameraNo >= 0)
            {
                OverviewCopyToWindow cw = new OverviewCopyToWindow(this.m_cameraNo, this.m_cna);
                cw.Owner = app.MainWindow;
                cw.ShowInTaskbar = false;
                cw.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                if (cw.ShowDialog() == true)
                {
                    var cams = cw.OverviewCopyToCheckOn;
                    if (cams == null || cams.Count() <= 0) return;

                    // Building and sending happen on a pool thread. Commands are only built if the
                    // source camera is connected at that moment.
                    Cnalib srcCna = m_cna;
                    int srcCameraNo = m_cameraNo;
                    ThreadPool.QueueUserWorkItem((obj) =>
                    {
                        Cnalib m_cna = srcCna;
                        int m_cameraNo = srcCameraNo;
                        var comlist = new List<byte[]>();
                        if (m_cna.CnaValueArray[m_cameraNo].Connect)
                        {
                            // Each value is only written when it is valid. The send call is handed
                            // a 61-byte buffer with com[0] at 0. While the call returns false and
                            // leaves com[0] positive, that buffer is saved and retried with a
                            // fresh one. The loop ends when the call returns true or com[0] stays
                            // 0, so both values may end up in one buffer. The last buffer is kept
                            // only if com[0] is positive.
                            byte[] com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
                            com[0] = 0;
                            if (m_cna.CnaValueArray[m_cameraNo].SD_GammaOn.m_valid)
                            {
                                while (!m_cna.SendSDGammaOnCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].SD_GammaOn.m_value, com))
                                {
                                    if (com[0] <= 0) break;
                                    AddComsAndNewCom(comlist, ref com);
                                }
                            }
                            if (m_cna.CnaValueArray[m_cameraNo].SD_GammaMaster.m_valid)
                            {
                                while (!m_cna.SendSDGammaMasterCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].SD_GammaMaster.m_value, com))
                                {
                                    if (com[0] <= 0) break;
                                    AddComsAndNewCom(comlist, ref com);
                                }
                            }
                            if (com[0] > 0) comlist.Add(com);
                        }

                        if (comlist.Count() <= 0) return;

                        // Skips the source camera and any disconnected target, and skips
                        // everything once the source itself disconnects. Byte 3 of each shared
                        // buffer is overwritten with the target number just before sending.
                        // Example: targets 2 and 5 with two buffers give four sends with 50 ms
                        // after each.
                        foreach (int cam_no in cams)
                        {
                            if (cam_no == m_cameraNo) continue;
                            if (!m_cna.CnaValueArray[m_cameraNo].Connect) continue;
                            if (!m_cna.CnaValueArray[cam_no].Connect) continue;

                            foreach (byte[] com in comlist)
                            {
                                if (com == null) continue;
                                com[3] = (byte)cam_no;
                                m_cna.SendCom(com);
                                Thread.Sleep(50);
                            }
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Keeps the filled buffer and replaces the caller's reference with a new zeroed 61-byte
        /// buffer. The ref parameter is what makes the caller's loop write into the new buffer.
        /// </summary>
        private void AddComsAndNewCom(List<byte[]> coms, ref byte[] com)
        {
            coms.Add(com);
            com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
            com[0] = 0;
        }
        #endregion
        #endregion
    }
}
