/*
 * Shows one camera's white-balance values in six items and turns edits on those items into
 * commands sent through m_cna. Initialize stores the Cnalib and leaves every item disabled with
 * its label hidden. SetCameraNo then drops the old bindings and, through a thread-pool item that
 * marshals back onto the dispatcher, binds each item's value and enable state to that camera's
 * entry in m_cna.CnaValueArray. The handlers wired in the XAML send change-absolute,
 * change-relative or clear commands. ClearPanel clears red, green and blue after a confirmation.
 * CopyPanel packs the source camera's values into 61-byte command buffers and re-sends them to the
 * cameras chosen in a dialog; Initialize must run before SetCameraNo or any handler, because all
 * of them read m_cna.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using Telririx.Msupc1;
using System.Collections.ObjectModel;
using System.Threading;
using Telririx.Common.CommandPanelIF;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// MsuOverviewWhiteParameterControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuOverviewWhiteParameterControl : UserControl, ICommandPanel
    {
        /// <summary>
        /// Set by Initialize and set to null by Uninitialize. Every handler and binding block reads
        /// it without a null check, so the panel must be initialized before a camera is set or an
        /// item is used.
        /// </summary>
        private Cnalib m_cna;
        /// <summary>
        /// Index into m_cna.CnaValueArray for the camera on show. -1 means none, and every binding
        /// and copy path checks for &gt;= 0 before indexing.
        /// </summary>
        private int m_cameraNo = -1;

        /// <summary>
        /// Guards Initialize and Uninitialize so each body runs once per cycle. A second Initialize
        /// before Uninitialize keeps the first Cnalib.
        /// </summary>
        public bool IsInitializedPrmCtrl { get; internal set; }

        /// <summary>
        /// Only builds the XAML tree; the items stay unusable until Initialize and SetCameraNo have
        /// run.
        /// </summary>
        public MsuOverviewWhiteParameterControl()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Stores the Cnalib and puts all six items into a disabled state with no labels. They stay
        /// disabled until SetCameraNo binds their Enable to a camera.
        /// </summary>
        public void Initialize(Cnalib cna)
        {
            if (!this.IsInitializedPrmCtrl)
            {
                m_cna = cna;

                btnAtw.Enable = false;
                Red.Enable = false;
                Green.Enable = false;
                Blue.Enable = false;
                ColorTemp.Enable = false;
                TempBalance.Enable = false;

                // The radio item exposes LabelVisibility directly, whereas the analog items hide
                // their LabelControl.
                this.btnAtw.LabelVisibility = Visibility.Collapsed;
                this.Red.LabelControl.Visibility = Visibility.Collapsed;
                this.Green.LabelControl.Visibility = Visibility.Collapsed;
                this.Blue.LabelControl.Visibility = Visibility.Collapsed;
                this.ColorTemp.LabelControl.Visibility = Visibility.Collapsed;
                this.TempBalance.LabelControl.Visibility = Visibility.Collapsed;

                IsInitializedPrmCtrl = true;
            }
        }

        /// <summary>
        /// Drops the Cnalib, then calls SetCameraNo(-1), which disables the items and removes every
        /// binding. The queued binding blocks then see m_cameraNo below zero and bind nothing, so
        /// they never touch the null m_cna.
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

        public Cnalib GetCna()
        {
            return m_cna;
        }

        /// <summary>
        /// Identity the panel reports through ICommandPanel: the fixed name "White" and
        /// PanelId.PI_OVERVIEW_WHITE.
        /// </summary>
        public string GetPanelName()
        {
            return "White";
        }

        public PanelId GetPanelId()
        {
            return PanelId.PI_OVERVIEW_WHITE;
        }

        /// <summary>
        /// Returns -1 when no camera is set.
        /// </summary>
        public int GetCameraNo()
        {
            return m_cameraNo;
        }

        /// <summary>
        /// Switches the panel to another camera in three stages: disable every item, remove the
        /// value and enable bindings so nothing keeps tracking the previous camera, then rebuild
        /// the bindings later on the dispatcher. Passing -1 leaves everything disabled and unbound.
        /// </summary>
        public void SetCameraNo(int cameraNo)
        {
            this.m_cameraNo = cameraNo;

            // Enable is forced off here and only comes back through the multi-bindings set later,
            // so every item stays disabled in the gap between unbinding and rebinding.
            btnAtw.Enable = false;
            Red.Enable = false;
            Green.Enable = false;
            Blue.Enable = false;
            ColorTemp.Enable = false;
            TempBalance.Enable = false;

            // Each ClearBinding is guarded by IsDataBound, so on the first call, before any
            // binding exists, these steps are simply skipped.
            if (BindingOperations.IsDataBound(btnAtw, MsuRadioItem.MsuRadioItemControl.StateProperty))
            {
                BindingOperations.ClearBinding(btnAtw, MsuRadioItem.MsuRadioItemControl.StateProperty);
            }
            if (BindingOperations.IsDataBound(btnAtw, MsuRadioItem.MsuRadioItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(btnAtw, MsuRadioItem.MsuRadioItemControl.EnableProperty);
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

            if (BindingOperations.IsDataBound(ColorTemp.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(ColorTemp.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(ColorTemp, MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(ColorTemp, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(TempBalance.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(TempBalance.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(TempBalance, MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(TempBalance, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            }

            // The binding work is queued to the thread pool, and each block is pushed back onto
            // the UI thread with Dispatcher.Invoke. Splitting it into six Invokes lets other
            // dispatcher work run between items. Each block reads m_cameraNo when it runs, not
            // when it was queued, so it binds to whatever camera is current at that moment and
            // does nothing if the panel was set to -1 in the meantime.
            ThreadPool.QueueUserWorkItem(obj =>
            {
                this.Dispatcher.Invoke(new Action(() =>
                    {
                        if (m_cameraNo >= 0)
                        {
                            // WhiteATWOn drives the radio state through
                            // CnaBoolValueToRadioStateConverter. The binding is OneWay because
                            // changes reach the camera through btnAtw_RadioButtonClick, not back
                            // through the binding.
                            Binding binding = new Binding("WhiteATWOn");

                            binding.Source = m_cna.CnaValueArray[m_cameraNo];
                            binding.Mode = BindingMode.OneWay;
                            binding.Converter = new CnaBoolValueToRadioStateConverter();

                            BindingOperations.SetBinding(btnAtw, MsuRadioItem.MsuRadioItemControl.StateProperty, binding);


                            // Enable comes from a multi-binding over the camera's status
                            // properties plus WhiteATWOn itself, and EnableMultiValueConverter
                            // evaluates them.
                            MultiBinding multiBinding = new MultiBinding();
                            Collection<BindingBase> bindings = multiBinding.Bindings;

                            AddBindingCollection(bindings, "WhiteATWOn");

                            multiBinding.Converter = new EnableMultiValueConverter();
                            multiBinding.Mode = BindingMode.OneWay;

                            BindingOperations.SetBinding(btnAtw, MsuRadioItem.MsuRadioItemControl.EnableProperty, multiBinding);
                        }
                    }));
                this.Dispatcher.Invoke(new Action(() =>
                    {
                        if (m_cameraNo >= 0)
                        {
                            // Red, green, blue and balance are all shown through
                            // ShortToNormalPaintDataConverter.
                            Binding binding = new Binding("WhiteR");

                            binding.Source = m_cna.CnaValueArray[m_cameraNo];
                            binding.Mode = BindingMode.OneWay;
                            binding.Converter = new ShortToNormalPaintDataConverter();

                            // The value is bound on the inner TextBoxControl's Text, while Enable
                            // is bound on the item itself; these are the same two bindings that
                            // SetCameraNo clears.
                            BindingOperations.SetBinding(Red.TextBoxControl, TextBox.TextProperty, binding);

                            MultiBinding multiBinding = new MultiBinding();
                            Collection<BindingBase> bindings = multiBinding.Bindings;

                            AddBindingCollection(bindings, "WhiteR");

                            multiBinding.Converter = new EnableMultiValueConverter();
                            multiBinding.Mode = BindingMode.OneWay;

                            BindingOperations.SetBinding(Red, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, multiBinding);
                        }
                    }));
                this.Dispatcher.Invoke(new Action(() =>
                    {
                        if (m_cameraNo >= 0)
                        {
                            Binding binding = new Binding("WhiteG");

                            binding.Source = m_cna.CnaValueArray[m_cameraNo];
                            binding.Mode = BindingMode.OneWay;
                            binding.Converter = new ShortToNormalPaintDataConverter();

                            BindingOperations.SetBinding(Green.TextBoxControl, TextBox.TextProperty, binding);

                            MultiBinding multiBinding = new MultiBinding();
                            Collection<BindingBase> bindings = multiBinding.Bindings;

                            AddBindingCollection(bindings, "WhiteG");

                            multiBinding.Converter = new EnableMultiValueConverter();
                            multiBinding.Mode = BindingMode.OneWay;

                            BindingOperations.SetBinding(Green, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, multiBinding);
                        }
                    }));
                this.Dispatcher.Invoke(new Action(() =>
                    {
                        if (m_cameraNo >= 0)
                        {
                            Binding binding = new Binding("WhiteB");

                            binding.Source = m_cna.CnaValueArray[m_cameraNo];
                            binding.Mode = BindingMode.OneWay;
                            binding.Converter = new ShortToNormalPaintDataConverter();

                            BindingOperations.SetBinding(Blue.TextBoxControl, TextBox.TextProperty, binding);

                            MultiBinding multiBinding = new MultiBinding();
                            Collection<BindingBase> bindings = multiBinding.Bindings;

                            AddBindingCollection(bindings, "WhiteB");

                            multiBinding.Converter = new EnableMultiValueConverter();
                            multiBinding.Mode = BindingMode.OneWay;

                            BindingOperations.SetBinding(Blue, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, multiBinding);
                        }
                    }));
                this.Dispatcher.Invoke(new Action(() =>
                    {
                        if (m_cameraNo >= 0)
                        {
                            Binding binding = new Binding("WhiteColortempCTemp");

                            binding.Source = m_cna.CnaValueArray[m_cameraNo];
                            binding.Mode = BindingMode.OneWay;
                            // Colour temperature is the one item formatted by
                            // ShortToColorTempPaintDataConverter instead of the normal paint
                            // converter.
                            binding.Converter = new ShortToColorTempPaintDataConverter();

                            BindingOperations.SetBinding(ColorTemp.TextBoxControl, TextBox.TextProperty, binding);


                            MultiBinding multiBinding = new MultiBinding();
                            Collection<BindingBase> bindings = multiBinding.Bindings;

                            AddBindingCollection(bindings, "WhiteColortempCTemp");

                            multiBinding.Converter = new EnableMultiValueConverter();
                            multiBinding.Mode = BindingMode.OneWay;

                            BindingOperations.SetBinding(ColorTemp, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, multiBinding);
                        }
                    }));
                this.Dispatcher.Invoke(new Action(() =>
                    {
                        if (m_cameraNo >= 0)
                        {
                            Binding binding = new Binding("WhiteColortempBalance");

                            binding.Source = m_cna.CnaValueArray[m_cameraNo];
                            binding.Mode = BindingMode.OneWay;
                            binding.Converter = new ShortToNormalPaintDataConverter();

                            BindingOperations.SetBinding(TempBalance.TextBoxControl, TextBox.TextProperty, binding);

                            MultiBinding multiBinding = new MultiBinding();
                            Collection<BindingBase> bindings = multiBinding.Bindings;

                            AddBindingCollection(bindings, "WhiteColortempBalance");

                            multiBinding.Converter = new EnableMultiValueConverter();
                            multiBinding.Mode = BindingMode.OneWay;

                            BindingOperations.SetBinding(TempBalance, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, multiBinding);

                        }
                    }));
            }
            );

        }

        /// <summary>
        /// Fills a multi-binding with five status properties of the current camera in a fixed
        /// order, followed by propertyName. EnableMultiValueConverter receives the values in this
        /// order, so reordering or inserting bindings changes what each position holds. With
        /// m_cameraNo below zero the collection stays empty.
        /// </summary>
        private void AddBindingCollection(Collection<BindingBase> bindings, string propertyName)
        {
            if (m_cameraNo >= 0)
            {
                Binding binding = new Binding("Connect");

                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                bindings.Add(binding);

                Binding binding1 = new Binding("CameraPower");

                binding1.Source = m_cna.CnaValueArray[m_cameraNo];
                binding1.Mode = BindingMode.OneWay;
                bindings.Add(binding1);

                Binding binding2 = new Binding("ReservePanelActive");

                binding2.Source = m_cna.CnaValueArray[m_cameraNo];
                binding2.Mode = BindingMode.OneWay;
                bindings.Add(binding2);

                Binding binding3 = new Binding("Parallel");

                binding3.Source = m_cna.CnaValueArray[m_cameraNo];
                binding3.Mode = BindingMode.OneWay;
                bindings.Add(binding3);

                Binding binding5 = new Binding("ReserveIrisMbActive");

                binding5.Source = m_cna.CnaValueArray[m_cameraNo];
                binding5.Mode = BindingMode.OneWay;
                bindings.Add(binding5);
                
                // A null or empty propertyName yields only the five status bindings. Every caller
                // here passes a name, which gives six.
                if (!String.IsNullOrEmpty(propertyName))
                {
                    Binding binding4 = new Binding(propertyName);

                    binding4.Source = m_cna.CnaValueArray[m_cameraNo];
                    binding4.Mode = BindingMode.OneWay;
                    bindings.Add(binding4);
                }
            }
        }

        /// <summary>
        /// All handlers address commands with m_cna.AllOn, not with m_cameraNo, and pass the item's
        /// value through unchanged. CM_CHANGE_ABS is used for an absolute value or for ATW on/off.
        /// </summary>
        private void btnAtw_RadioButtonClick(bool on_off)
        {
            m_cna.SendWhiteATWOnCom(m_cna.AllOn, CommandModifier.CM_ABS, on_off);
        }

        /// <summary>
        /// value is passed straight through as the relative amount with CM_CHANGE_REL; the same
        /// pattern holds for every ChangeRel handler below.
        /// </summary>
        private void Red_ChangeRel(short value)
        {
            m_cna.SendWhiteRCom(m_cna.AllOn, CommandModifier.CM_REL, value, null);
            System.Console.WriteLine("########## Red_ChangeRel WhiteR");
        }
        private void Red_ChangeAbs(short value)
        {
            m_cna.SendWhiteRCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null);
        }
        /// <summary>
        /// CM_CLEAR always carries 0 as its value, here and in every other Clear handler.
        /// </summary>
        private void Red_Clear()
        {
            m_cna.SendWhiteRCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null);
        }

        private void Green_ChangeRel(short value)
        {
            m_cna.SendWhiteGCom(m_cna.AllOn, CommandModifier.CM_REL, value, null);
        }
        private void Green_ChangeAbs(short value)
        {
            m_cna.SendWhiteGCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null);
        }
        private void Green_Clear()
        {
            m_cna.SendWhiteGCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null);
        }

        private void Blue_ChangeRel(short value)
        {
            m_cna.SendWhiteBCom(m_cna.AllOn, CommandModifier.CM_REL, value, null);
        }
        private void Blue_ChangeAbs(short value)
        {

            m_cna.SendWhiteBCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null);
        }
        private void Blue_Clear()
        {

            m_cna.SendWhiteBCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null);
        }

        private void ColorTemp_ChangeRel(short value)
        {
            m_cna.SendWhiteColortempCTempCom(m_cna.AllOn, CommandModifier.CM_REL, value, null);
        }
        private void ColorTemp_ChangeAbs(short value)
        {
            m_cna.SendWhiteColortempCTempCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null);
        }
        private void ColorTemp_Clear()
        {
            m_cna.SendWhiteColortempCTempCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null);
        }

        private void TempBalance_ChangeRel(short value)
        {
            m_cna.SendWhiteColortempBalanceCom(m_cna.AllOn, CommandModifier.CM_REL, value, null);
        }
        private void TempBalance_ChangeAbs(short value)
        {
            m_cna.SendWhiteColortempBalanceCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null);
        }
        private void TempBalance_Clear()
        {
            m_cna.SendWhiteColortempBalanceCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null);
        }

        /// <summary>
        /// After OK in the confirmation box, clears red, green and blue only, one command at a time
        /// with an 18 ms sleep between sends. Colour temperature and balance are left alone, and
        /// any result other than OK sends nothing.
        /// </summary>
        private void ClearPanel()
        {
            // Caption and message are looked up as application resources, so both keys must exist
            // or FindResource throws.
            string caption = (String)Application.Current.FindResource("AllClearCaption");

            if (CommonControls.MessageBoxBlackWindow.Show((String)Application.Current.FindResource("AnalogClearPanelInquireMessage")
                , caption
                , MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                Red_Clear();

                // ウェイトをいれないとずっこけるぞー
                Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME); // Wait
                Green_Clear();

                // ウェイトをいれないとずっこけるぞー
                Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME); // Wait
                Blue_Clear();
            }
        }
        /// <summary>
        /// Copies this camera's white values to other cameras. The dialog returns the chosen camera
        /// numbers, and the building and sending of commands run on a thread-pool thread, so the 50
        /// ms pauses between sends happen off the UI thread.
        /// </summary>
        private void CopyPanel()
        {
            App app = (App)Application.Current;
            if (m_cameraNo >= 0)
            {
                OverviewCopyToWindow window = new OverviewCopyToWindow(m_cameraNo, m_cna);
                window.Owner = app.MainWindow;
                window.ShowInTaskbar = false;
                window.WindowStartupLocation = WindowStartupLocation.CenterOwner;

                // GetValueOrDefault turns a null dialog result into false, so only an explicit
                // true goes on.
                if (window.ShowDialog().GetValueOrDefault())
                {
                    int[] cams = window.OverviewCopyToCheckOn;

                    // A null or empty selection ends here, before any work is queued.
                    if (cams == null || cams.Count() <= 0)
                    {
                        return;
                    }

                    Cnalib srcCna = m_cna;
                    int srcCameraNo = m_cameraNo;
                    ThreadPool.QueueUserWorkItem(obj =>
                    {
                        Cnalib m_cna = srcCna;
                        int m_cameraNo = srcCameraNo;
                        // coms collects the 61-byte command buffers. com is the buffer being
                        // filled: it counts as empty while com[0] is zero and as holding commands
                        // once com[0] is above zero.
                        List<byte[]> coms = new List<byte[]>();

                        // Only a connected source camera's values are packed. If it is
                        // disconnected, coms stays empty and the method returns below.
                        if (m_cna.CnaValueArray[m_cameraNo].Connect)
                        {
                            byte[] com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
                            com[0] = 0;

                            // Each value is packed only when its m_valid flag is set, using
                            // CM_CHANGE_ABS and the source's current m_value, addressed to the
                            // source camera. Only ATW, red, green and blue are packed; colour
                            // temperature and balance are not copied.
                            if (m_cna.CnaValueArray[m_cameraNo].WhiteATWOn.m_valid)
                            {
                                // A Send*Com call given a buffer returns false when the command
                                // cannot be added. If the buffer is still empty (com[0] <= 0),
                                // retrying cannot help, so the value is dropped. Otherwise the
                                // full buffer moves into coms, a fresh one replaces it, and the
                                // same command is tried again. Example: ATW and R fit but G does
                                // not, so buffer 1 (ATW, R) goes to coms, G and B land in buffer
                                // 2, and buffer 2 is added after the last value.
                                while (!m_cna.SendWhiteATWOnCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].WhiteATWOn.m_value, com))
                                {
                                    // Buffer Full
                                    if (com[0] <= 0)
                                    {
                                        // No Command
                                        break;
                                    }

                                    AddComsAndNewCom(coms, ref com);
                                }
                            }

                            if (m_cna.CnaValueArray[m_cameraNo].WhiteR.m_valid)
                            {
                                while (!m_cna.SendWhiteRCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].WhiteR.m_value, com))
                                {
                                    // Buffer Full
                                    if (com[0] <= 0)
                                    {
                                        // No Command
                                        break;
                                    }

                                    AddComsAndNewCom(coms, ref com);
                                }
                            }

                            if (m_cna.CnaValueArray[m_cameraNo].WhiteG.m_valid)
                            {
                                while (!m_cna.SendWhiteGCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].WhiteG.m_value, com))
                                {
                                    // Buffer Full
                                    if (com[0] <= 0)
                                    {
                                        // No Command
                                        break;
                                    }

                                    AddComsAndNewCom(coms, ref com);
                                }
                            }

                            if (m_cna.CnaValueArray[m_cameraNo].WhiteB.m_valid)
                            {
                                while (!m_cna.SendWhiteBCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].WhiteB.m_value, com))
                                {
                                    // Buffer Full
                                    if (com[0] <= 0)
                                    {
                                        // No Command
                                        break;
                                    }

                                    AddComsAndNewCom(coms, ref com);
                                }
                            }

                            // The last, partly filled buffer is kept only if something was written
                            // to it.
                            if (com[0] > 0)
                            {
                                coms.Add(com);
                            }
                        }
                        // When nothing was packed there is nothing to send, so no target is
                        // touched.
                        if (coms.Count() <= 0)
                        {
                            return;
                        }
                        // Each selected camera other than the source gets every buffer, but only
                        // while both it and the source report Connect. That check is repeated for
                        // each target before its buffers go out.
                        foreach (int i in cams)
                        {
                            if (i != m_cameraNo && m_cna.CnaValueArray[m_cameraNo].Connect && m_cna.CnaValueArray[i].Connect)
                            {
                                foreach (byte[] command in coms)
                                {
                                    if (command != null)
                                    {
                                        // Byte 3 of each buffer is overwritten with the target's
                                        // number before sending. The same arrays are rewritten for
                                        // each target in turn, with a 50 ms pause after every
                                        // send.
                                        command[3] = (byte)i;
                                        m_cna.SendCom(command);

                                        // ウェイトをいれないとずっこけるぞー
                                        Thread.Sleep(50); // Wait
                                    }
                                }
                            }
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Moves the current buffer into coms and gives the caller a fresh zeroed 61-byte buffer
        /// through ref. Without ref, the caller would keep writing into the array already stored in
        /// the list.
        /// </summary>
        private void AddComsAndNewCom(List<byte[]> coms, ref byte[] com)
        {
            coms.Add(com);
            com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
            com[0] = 0;
        }
    }
}
