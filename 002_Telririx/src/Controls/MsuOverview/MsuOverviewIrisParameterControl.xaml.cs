/*
 * Edits the iris settings of one selected camera through an analog iris item, Close and Auto Iris
 * radio items and an MB button. SetCameraNo picks the camera, disables the items and clears their
 * old bindings. It then rebinds them from a pool thread, on the UI thread, to that camera's
 * CnaValueArray entry, so the shown state and the enable flags follow the camera data. User edits
 * are sent as commands through Cnalib, and the MB button raises IrisMbActived for the owning
 * panel. CopyPanel packs the camera's valid settings into command buffers and resends them to the
 * cameras checked in a dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;

using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.MsuResources;
using Telririx.Msupc1;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// MsuOverviewIrisParameterControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuOverviewIrisParameterControl : UserControl, ICommandPanel
    {
        /// <summary>
        /// Set by Initialize and cleared by Uninitialize; the command handlers and the bindings
        /// dereference it, so they rely on the control being initialized.
        /// </summary>
        Cnalib m_cna = null;
        public bool IsInitializedPrmCtrl { get; internal set; }

        public MsuOverviewIrisParameterControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Starts with every item disabled and its label collapsed; only the bindings made by
        /// SetCameraNo enable the items. A second call while initialized does nothing and keeps the
        /// first Cnalib.
        /// </summary>
        public void Initialize(Cnalib cna)
        {
            if (!IsInitializedPrmCtrl)
            {
                // カメラ番号初期値
                m_cna = cna;

                btnMbActive.IsEnabled = false;
                Iris.Enable = false;
                btnClose.Enable = false;
                btnAutoIris.Enable = false;

                Iris.LabelControl.Visibility = Visibility.Collapsed;
                btnClose.LabelVisibility = Visibility.Collapsed;
                btnAutoIris.LabelVisibility = Visibility.Collapsed;

                IsInitializedPrmCtrl = true;
            }
        }

        public void Uninitialize()
        {
            if (IsInitializedPrmCtrl)
            {
                m_cna = null;
                // m_cameraNo becomes -1 here, so binding work already queued by an earlier
                // SetCameraNo finds no camera and doesn't touch the cleared m_cna. Clearing
                // IrisMbActived drops the panel's forwarding handler.
                SetCameraNo(-1);
                IrisMbActived = null;

                IsInitializedPrmCtrl = false;
            }
        }

        public Telririx.Common.CnaClassLibrary.Cnalib GetCna()
        {
            return m_cna;
        }

        public string GetPanelName()
        {
            return "Iris";
        }

        public PanelId GetPanelId()
        {
            return PanelId.PI_OVERVIEW_IRIS;
        }

        public delegate void IrisMbActiveDelegate();
        public event IrisMbActiveDelegate IrisMbActived = null;
        /// <summary>
        /// Raises IrisMbActived only when a handler is attached.
        /// </summary>
        protected void FireIrisMbActived()
        {
            if (IrisMbActived != null)
            {
                IrisMbActived();
            }
        }

        /// <summary>
        /// -1 means no camera. The queued binding work reads this field when it runs, not when it
        /// was queued.
        /// </summary>
        int m_cameraNo = -1;

        public int GetCameraNo()
        {
            return m_cameraNo;
        }

        /// <summary>
        /// Every item is disabled and every binding this method sets is cleared first, so with -1
        /// the items stay disabled and show no camera. Any number from 0 up is bound to
        /// CnaValueArray at that number, including the 0 the panel passes when its camera
        /// disconnects.
        /// </summary>
        public void SetCameraNo(int cameraNo)
        {
            m_cameraNo = cameraNo;

            btnMbActive.IsEnabled = false;
            Iris.Enable = false;
            btnClose.Enable = false;
            btnAutoIris.Enable = false;

            if (BindingOperations.IsDataBound(btnMbActive, CustomButton.CheckmarkIsVisibleProperty))
            {
                BindingOperations.ClearBinding(btnMbActive, CustomButton.CheckmarkIsVisibleProperty);
            }
            if (BindingOperations.IsDataBound(Iris.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(Iris.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(Iris, Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(Iris, Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(btnClose, Controls.MsuRadioItem.MsuRadioItemControl.StateProperty))
            {
                BindingOperations.ClearBinding(btnClose, Controls.MsuRadioItem.MsuRadioItemControl.StateProperty);
            }
            if (BindingOperations.IsDataBound(btnClose, Controls.MsuRadioItem.MsuRadioItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(btnClose, Controls.MsuRadioItem.MsuRadioItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(btnAutoIris, Controls.MsuRadioItem.MsuRadioItemControl.StateProperty))
            {
                BindingOperations.ClearBinding(btnAutoIris, Controls.MsuRadioItem.MsuRadioItemControl.StateProperty);
            }
            if (BindingOperations.IsDataBound(btnAutoIris, Controls.MsuRadioItem.MsuRadioItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(btnAutoIris, Controls.MsuRadioItem.MsuRadioItemControl.EnableProperty);
            }

            // The rebinding runs as four separate synchronous Dispatcher.Invoke calls from a pool
            // thread. SetCameraNo returns at once, and the batches run on the UI thread in this
            // order. Each batch rereads m_cameraNo, so if SetCameraNo is called again before they
            // run, they bind to the newer camera.
            ThreadPool.QueueUserWorkItem((obj) =>
            {
                this.Dispatcher.Invoke((Action)(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        Binding b = new Binding("ReserveIrisMbActive");
                        b.Source = m_cna.CnaValueArray[m_cameraNo];
                        b.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(btnMbActive, CustomButton.CheckmarkIsVisibleProperty, b);

                        // The button is re-enabled only after its checkmark is bound to the new
                        // camera.
                        btnMbActive.IsEnabled = true;
                    }
                }));
                this.Dispatcher.Invoke((Action)(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        // Irisがobservableでプロパティ内で結果が過去の場合にTextの値を正しく更新しないので
                        // Irisのバインディングを先に行う
                        Binding b = new Binding("Iris");
                        b.Source = m_cna.CnaValueArray[m_cameraNo];
                        b.Mode = BindingMode.OneWay;
                        b.Converter = new Common.MsuConverter.ShortToIrisFPaintDataConverter();
                        BindingOperations.SetBinding(Iris.TextBoxControl, TextBox.TextProperty, b);

                        // EnableMultiValueConverter computes the iris item's enable from six
                        // values of the camera: the five common ones from AddBindingCollection
                        // plus Iris, with the IRIS-MB active and valid checks as the parameter.
                        MultiBinding m = new MultiBinding();
                        var bindings = m.Bindings;
                        AddBindingCollection(bindings, "Iris");
                        m.Converter = new Common.MsuConverter.EnableMultiValueConverter();
                        m.Mode = BindingMode.OneWay;
                        m.ConverterParameter = (byte)(Common.MsuConverter.EnableMultiValueConverter.CheckType.CHECK_IRISMBACTIVE | Common.MsuConverter.EnableMultiValueConverter.CheckType.CHECK_VALID);
                        BindingOperations.SetBinding(Iris, Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty, m);
                    }
                }));
                this.Dispatcher.Invoke((Action)(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        Binding b = new Binding("ModeCloseOn");
                        b.Source = m_cna.CnaValueArray[m_cameraNo];
                        b.Mode = BindingMode.OneWay;
                        b.Converter = new Common.MsuConverter.CnaBoolValueToRadioStateConverter();
                        BindingOperations.SetBinding(btnClose, Controls.MsuRadioItem.MsuRadioItemControl.StateProperty, b);

                        // The Close item's enable uses the same inputs, with ModeCloseOn last, but
                        // gives the converter no parameter, unlike the Iris and Auto Iris items.
                        MultiBinding m = new MultiBinding();
                        var bindings = m.Bindings;
                        AddBindingCollection(bindings, "ModeCloseOn");
                        m.Converter = new Common.MsuConverter.EnableMultiValueConverter();
                        m.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(btnClose, Controls.MsuRadioItem.MsuRadioItemControl.EnableProperty, m);
                    }
                }));
                this.Dispatcher.Invoke((Action)(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        Binding b = new Binding("AutoIrisOn");
                        b.Source = m_cna.CnaValueArray[m_cameraNo];
                        b.Mode = BindingMode.OneWay;
                        b.Converter = new Common.MsuConverter.CnaBoolValueToRadioStateConverter();
                        BindingOperations.SetBinding(btnAutoIris, Controls.MsuRadioItem.MsuRadioItemControl.StateProperty, b);

                        MultiBinding m = new MultiBinding();
                        var bindings = m.Bindings;
                        AddBindingCollection(bindings, "AutoIrisOn");
                        m.Converter = new Common.MsuConverter.EnableMultiValueConverter();
                        m.Mode = BindingMode.OneWay;
                        m.ConverterParameter = (byte)(Common.MsuConverter.EnableMultiValueConverter.CheckType.CHECK_IRISMBACTIVE | Common.MsuConverter.EnableMultiValueConverter.CheckType.CHECK_VALID);
                        BindingOperations.SetBinding(btnAutoIris, Controls.MsuRadioItem.MsuRadioItemControl.EnableProperty, m);
                    }
                }));
            });
        }

        /// <summary>
        /// Adds Connect, CameraPower, ReservePanelActive, Parallel and ReserveIrisMbActive, then
        /// the given property, all one-way from the selected camera's entry. A MultiBinding hands
        /// values to its converter by position, so reordering these changes what the converter
        /// sees. With no camera nothing is added; with a null or empty name only the first five are
        /// added.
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

        /// <summary>
        /// For any ButtonTrigger setting only one of the Click and PreviewMouseLeftButtonDown
        /// handlers raises the event, so each press raises IrisMbActived once: on release for
        /// Click, on press for Down.
        /// </summary>
        private void btnMbActive_Click(object sender, RoutedEventArgs e)
        {
            Msupc1.App app = (Msupc1.App)Application.Current;
            if (app.ButtonTrigger == Msupc1.App.ButtonExecType.Click)
            {
                FireIrisMbActived();
            }
        }

        /// <summary>
        /// With Down set, this raises the event on press and btnMbActive_Click ignores the same
        /// press.
        /// </summary>
        private void btnMbActive_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // ButtonTriggerプロパティを実装するためPreviewMouseLeftButtonDown, Mousupc1.App_Startup()にて Click, Downを分岐する
            Msupc1.App app = (Msupc1.App)Application.Current;
            if (app.ButtonTrigger == Msupc1.App.ButtonExecType.Down)
            {
                FireIrisMbActived();
            }
        }

        /// <summary>
        /// Item edits go out through Cnalib addressed with m_cna.AllOn, not m_cameraNo. ChangeRel
        /// sends the item's value with CM_REL, ChangeAbs sends it with CM_ABS, and Clear sends 0
        /// with CM_CLEAR.
        /// </summary>
        private void Iris_ChangeRel(short value)
        {
            m_cna.SendIrisCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        private void Iris_ChangeAbs(short value)
        {
            m_cna.SendIrisCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        private void Iris_Clear()
        {
            m_cna.SendIrisCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        /// <summary>
        /// The radio item's on/off state is sent with CM_ABS to the same AllOn address as the iris
        /// handlers.
        /// </summary>
        private void btnClose_RadioButtonClick(bool on_off)
        {
            m_cna.SendModeCloseOnCom(m_cna.AllOn, CommandModifier.CM_ABS, on_off, false);
        }
        private void btnAutoIris_RadioButtonClick(bool on_off)
        {
            m_cna.SendIrisAutoIrisOnCom(m_cna.AllOn, CommandModifier.CM_ABS, on_off, false);
        }

        #region Copy/Paste関連
        /// <summary>
        /// Does nothing without a selected camera. The dialog is modal and owned by the main
        /// window, and only an OK result with at least one checked camera starts the copy, which
        /// then runs on a pool thread.
        /// </summary>
        private void CopyPanel()
        {
            if (m_cameraNo >= 0)
            {
                Msupc1.App app = (Msupc1.App)Application.Current;

                OverviewCopyToWindow cw = new OverviewCopyToWindow(m_cameraNo, m_cna);
                cw.Owner = app.MainWindow;
                cw.ShowInTaskbar = false;
                cw.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                var result = cw.ShowDialog();
                if (result.HasValue && result.Value == true)
                {
                    var cams = cw.OverviewCopyToCheckOn;
                    if (cams != null && cams.Count() > 0)
                    {
                        int cameraNo = m_cameraNo;
                        Cnalib cna = m_cna;
                        ThreadPool.QueueUserWorkItem((obj) => 
                        {
                            // Commands are built into 61-byte buffers, which the code treats as
                            // empty while c[0] is 0. A false result from a Send call with data in
                            // c files that buffer and retries the same command into a fresh one; a
                            // false result on an empty buffer ends the loop.
                            List<byte[]> coms = new List<byte[]>();
                            if (cna.CnaValueArray[cameraNo].Connect)
                            {
                                byte[] c = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
                                c[0] = 0;

                                // Only settings whose m_valid is set are copied. If none is valid,
                                // or the source camera is disconnected, coms stays empty and
                                // nothing is sent.
                                if (cna.CnaValueArray[cameraNo].Iris.m_valid)
                                {
                                    while (!cna.SendIrisCom((AddressModifier)cameraNo, CommandModifier.CM_ABS, cna.CnaValueArray[cameraNo].Iris.m_value, c))
                                    {
                                        if (c[0] == 0) break;
                                        AddComsAndNewCom(coms, ref c);
                                    }
                                }
                                if (cna.CnaValueArray[cameraNo].ModeCloseOn.m_valid)
                                {
                                    while (!cna.SendModeCloseOnCom((AddressModifier)cameraNo, CommandModifier.CM_ABS, cna.CnaValueArray[cameraNo].ModeCloseOn.m_value, c))
                                    {
                                        if (c[0] == 0) break;
                                        AddComsAndNewCom(coms, ref c);
                                    }
                                }
                                if (cna.CnaValueArray[cameraNo].AutoIrisOn.m_valid)
                                {
                                    while (!cna.SendIrisAutoIrisOnCom((AddressModifier)cameraNo, CommandModifier.CM_ABS, cna.CnaValueArray[cameraNo].AutoIrisOn.m_value, c))
                                    {
                                        if (c[0] == 0) break;
                                        AddComsAndNewCom(coms, ref c);
                                    }
                                }

                                // The last, partly filled buffer is kept only if something was
                                // written into it.
                                if (c[0] > 0)
                                {
                                    coms.Add(c);
                                }
                            }

                            if (coms.Count() <= 0) return;

                            // The source camera is skipped even if it is checked, and Connect is
                            // rechecked for both cameras for each target while sending.
                            foreach (int n in cams)
                            {
                                if (n != cameraNo)
                                {
                                    if (cna.CnaValueArray[cameraNo].Connect && cna.CnaValueArray[n].Connect)
                                    {
                                        foreach (var com in coms)
                                        {
                                            if (com != null)
                                            {
                                                // Byte 3 of each buffer is overwritten with the
                                                // target number before sending, so the same buffers
                                                // serve every target in turn, with 50 ms between
                                                // commands. Example: 2 buffers and 3 targets give 6
                                                // sends and about 300 ms of sleeps.
                                                com[3] = (byte)n;
                                                cna.SendCom(com);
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
        /// Files the current buffer and swaps in a fresh empty one through ref, so the caller's
        /// next Send writes into the new buffer and the filed one is not written again.
        /// </summary>
        private void AddComsAndNewCom(List<byte[]> coms, ref byte[] c)
        {
            coms.Add(c);
            c = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
            c[0] = 0;
        }
        #endregion
    }
}
