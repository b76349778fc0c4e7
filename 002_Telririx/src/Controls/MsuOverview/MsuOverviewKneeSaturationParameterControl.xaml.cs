/*
 * Edits one camera's knee saturation switch and level inside the overview list. SetCameraNo
 * retargets it: both items are disabled and unbound, then on the dispatcher the switch state and
 * level text are bound to that camera's value entry and each item's enable state to the camera's
 * status flags. User actions go straight to the camera library as set, relative, absolute or clear
 * commands addressed with its AllOn value. CopyPanel builds command buffers from the camera's
 * valid values and resends them to each chosen connected camera.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Threading;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.Controls.MsuRadioItem;
using Telririx.Controls.MsuAnalogItem;
using Telririx.CommonControls;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// MsuOverviewKneeSaturationParameterControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuOverviewKneeSaturationParameterControl : UserControl, ICommandPanel
    {
        private Cnalib m_cna = null;
        /// <summary>
        /// -1 means no camera; 0 and above are used as an index into the library's value array when
        /// bindings are built.
        /// </summary>
        private int m_cameraNo = -1;

        /// <summary>
        /// 初期化済みならTrue
        /// </summary>
        public bool IsInitializedPrmCtrl { get; internal set; }

        public MsuOverviewKneeSaturationParameterControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public void Initialize(Cnalib cna)
        {
            if (IsInitializedPrmCtrl == false)
            {
                m_cna = cna;

                btnKneeSat.Enable = false;
                KneeSat.Enable = false;

                //タイトルを非表示にします
                btnKneeSat.LabelVisibility = Visibility.Collapsed;
                KneeSat.LabelControl.Visibility = Visibility.Collapsed;

                IsInitializedPrmCtrl = true;
            }
        }

        /// <summary>
        /// 初期化解除
        /// </summary>
        public void Uninitialize()
        {
            if (IsInitializedPrmCtrl == true)
            {
                m_cna = null;
                SetCameraNo(-1);

                IsInitializedPrmCtrl = false;
            }
        }

        /// <summary>
        /// cnaのゲッター
        /// </summary>
        public Cnalib GetCna()
        {
            return m_cna;
        }

        public string GetPanelName()
        {
            return "Knee";
        }

        public PanelId GetPanelId()
        {
            return PanelId.PI_OVERVIEW_KNEE_SATURATION;
        }

        public int GetCameraNo()
        {
            return m_cameraNo;
        }

        /// <summary>
        /// Retargets the editor in two phases: on the calling thread it disables both items and
        /// removes any binding left from the previous camera, so stale values cannot drive them;
        /// the new bindings are built later on the dispatcher.
        /// </summary>
        public void SetCameraNo(int cameraNo)
        {
            m_cameraNo = cameraNo;

            btnKneeSat.Enable = false;
            KneeSat.Enable = false;

            if (BindingOperations.IsDataBound(btnKneeSat, MsuRadioItemControl.StateProperty) == true)
            {
                BindingOperations.ClearBinding(btnKneeSat, MsuRadioItemControl.StateProperty);
            }
            if (BindingOperations.IsDataBound(btnKneeSat, MsuRadioItemControl.EnableProperty) == true)
            {
                BindingOperations.ClearBinding(btnKneeSat, MsuRadioItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(KneeSat.TextBoxControl, TextBox.TextProperty) == true)
            {
                BindingOperations.ClearBinding(KneeSat.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(KneeSat, MsuAnalogItemControl.EnableProperty) == true)
            {
                BindingOperations.ClearBinding(KneeSat, MsuAnalogItemControl.EnableProperty);
            }

            // ウインドウのバインドが重いので、スレッドに投げます
            ThreadPool.QueueUserWorkItem(
                obj =>
                {
                    // The work item only hops back to the UI thread, so this call returns before
                    // binding. m_cameraNo and m_cna are read when each block runs, so a later
                    // SetCameraNo makes both blocks bind to the latest camera, and -1 from
                    // Uninitialize makes them bind nothing.
                    Dispatcher.Invoke(new Action(() => {
                        if (m_cameraNo >= 0)
                        {
                            Binding b = new Binding("KneeSatOn");
                            b.Source = m_cna.CnaValueArray[m_cameraNo];
                            b.Mode = BindingMode.OneWay;
                            b.Converter = new Telririx.Common.MsuConverter.CnaBoolValueToRadioStateConverter();
                            BindingOperations.SetBinding(btnKneeSat, MsuRadioItemControl.StateProperty, b);

                            // Enable comes from the camera's status flags plus the switch value,
                            // combined by the multi-value converter in the order
                            // AddBindingCollection adds them.
                            MultiBinding mb = new MultiBinding();
                            Collection<BindingBase> mbc = mb.Bindings;
                            AddBindingCollection(mbc, "KneeSatOn");
                            mb.Converter = new Telririx.Common.MsuConverter.EnableMultiValueConverter();
                            mb.Mode = BindingMode.OneWay;
                            BindingOperations.SetBinding(btnKneeSat, MsuRadioItemControl.EnableProperty, mb);
                        }
                    }));

                    Dispatcher.Invoke(new Action(() => {
                        if (m_cameraNo >= 0)
                        {
                            Binding b = new Binding("KneeSat");
                            b.Source = m_cna.CnaValueArray[m_cameraNo];
                            b.Mode = BindingMode.OneWay;
                            // The level is shown as text through ShortToNormalPaintDataConverter,
                            // one way only; edits go out through the item's events instead.
                            b.Converter = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter();
                            BindingOperations.SetBinding(KneeSat.TextBoxControl, TextBox.TextProperty, b);

                            MultiBinding mb = new MultiBinding();
                            Collection<BindingBase> mbc = mb.Bindings;
                            AddBindingCollection(mbc, "KneeSat");
                            mb.Converter = new Telririx.Common.MsuConverter.EnableMultiValueConverter();
                            mb.Mode = BindingMode.OneWay;
                            BindingOperations.SetBinding(KneeSat, MsuAnalogItemControl.EnableProperty, mb);
                        }
                    }));

                });
        }



        /// <summary>
        /// Adds, in fixed order, bindings to Connect, CameraPower, ReservePanelActive, Parallel and
        /// ReserveIrisMbActive of the current camera's entry, then the named value if one is given;
        /// the converter receives the values in this order. With m_cameraNo below 0 nothing is
        /// added.
        /// </summary>
        private void AddBindingCollection(Collection<BindingBase> bindings, string propertyName)
        {
            if (m_cameraNo >= 0)
            {
                Binding b1 = new Binding("Connect");
                b1.Source = m_cna.CnaValueArray[m_cameraNo];
                b1.Mode = BindingMode.OneWay;
                bindings.Add(b1);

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

                if (string.IsNullOrEmpty(propertyName) == false)
                {
                    Binding b = new Binding(propertyName);
                    b.Source = m_cna.CnaValueArray[m_cameraNo];
                    b.Mode = BindingMode.OneWay;
                    bindings.Add(b);
                }
            }
        }

        /// <summary>
        /// Switch clicks, level steps, direct entries and clears are all sent with the library's
        /// AllOn address rather than m_cameraNo; relative steps use the scan modifier, absolute
        /// values the set modifier, and clear sends 0.
        /// </summary>
        private void btnKneeSat_RadioButtonClick(bool on_off)
        {
            m_cna.SendKneesatOnCom(m_cna.AllOn, CommandModifier.CM_ABS, on_off);
        }

        private void KneeSat_ChangeRel(short value)
        {
            m_cna.SendKneesatCom(m_cna.AllOn, CommandModifier.CM_REL, value, null);
        }

        private void KneeSat_ChangeAbs(short value)
        {
            m_cna.SendKneesatCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null);
        }

        private void KneeSat_Clear()
        {
            m_cna.SendKneesatCom(m_cna.AllOn, CommandModifier.CM_CLEAR, (short)0, null);
        }

        /// <summary>
        /// Clears the level only after the user confirms with OK in the message box; Cancel sends
        /// nothing.
        /// </summary>
        private void ClearPanel()
        {
            string title = (string)Application.Current.FindResource("AllClearCaption");
            if (MessageBoxBlackWindow.Show((string)Application.Current.FindResource("AnalogClearPanelInquireMessage"), title, MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                KneeSat_Clear();
            }
        }

        /// <summary>
        /// Copies the current camera's switch and level to cameras picked in a modal dialog;
        /// nothing happens for a negative camera number, a cancelled dialog or an empty selection.
        /// </summary>
        private void CopyPanel()
        {
            Telririx.Msupc1.App app = (Telririx.Msupc1.App)Application.Current;
            if (m_cameraNo >= 0)
            {
                Telririx.Msupc1.OverviewCopyToWindow window = new Telririx.Msupc1.OverviewCopyToWindow(m_cameraNo, m_cna);
                window.Owner = app.MainWindow;
                window.ShowInTaskbar = false;

                window.WindowStartupLocation = WindowStartupLocation.CenterOwner;

                if (window.ShowDialog() == true)
                {
                    int[] cams = window.OverviewCopyToCheckOn;

                    if (cams == null || cams.Count() <= 0)
                    {
                        return;
                    }

                    // Building and sending run on a pool thread, so the 50 ms pauses between sends
                    // do not block the UI.
                    Cnalib srcCna = m_cna;
                    int srcCameraNo = m_cameraNo;
                    ThreadPool.QueueUserWorkItem(obj =>
                    {
                        Cnalib m_cna = srcCna;
                        int m_cameraNo = srcCameraNo;
                        List<byte[]> coms = new List<byte[]>();

                        if (m_cna.CnaValueArray[m_cameraNo].Connect == true)
                        {
                            // Each command buffer is 61 bytes with byte 0 cleared; the loops below
                            // check byte 0 after each call to tell whether the buffer holds
                            // command data.
                            byte[] com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
                            com[0] = 0;

                            // Only values marked valid are copied, so an unread value is never
                            // sent to other cameras.
                            if (m_cna.CnaValueArray[m_cameraNo].KneeSatOn.m_valid == true)
                            {
                                // While the call returns false and byte 0 is non-zero, the filled
                                // buffer is stored and a fresh one is passed on the next try; the
                                // loop ends on true or when byte 0 is still 0.
                                while (m_cna.SendKneesatOnCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].KneeSatOn.m_value, com)
                                            == false && com[0] > 0)
                                {
                                    AddComsAndNewCom(coms, ref com);
                                }
                            }

                            if (m_cna.CnaValueArray[m_cameraNo].KneeSat.m_valid == true)
                            {
                                while (m_cna.SendKneesatCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].KneeSat.m_value, com)
                                            == false && com[0] > 0)
                                {
                                    AddComsAndNewCom(coms, ref com);
                                }
                            }

                            // 中途のコマンドは送信中というstxが終了時にセットされるので
                            if (com[0] > 0)
                            {
                                // A partly filled last buffer is kept as well, so it is sent along
                                // with the full ones.
                                coms.Add(com);
                            }
                        }

                        if (coms.Count() <= 0)
                        {
                            return;
                        }

                        foreach (int an in cams)
                        {
                            // The source camera itself is skipped, and both source and target must
                            // be connected at the moment each target is reached.
                            if (an != m_cameraNo && m_cna.CnaValueArray[m_cameraNo].Connect == true && m_cna.CnaValueArray[an].Connect == true)
                            {
                                foreach (byte[] sendcom in coms)
                                {
                                    if (sendcom != null)
                                    {
                                        // Byte 3 is overwritten with the target camera number and
                                        // the same buffers are reused for every target: copying to
                                        // cameras 2 and 5 sends every buffer with byte 3 set to 2,
                                        // then again set to 5.
                                        sendcom[3] = (byte)an;
                                        m_cna.SendCom(sendcom);

                                        Thread.Sleep(50);
                                    }
                                }
                            }
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Stores the current buffer and replaces the caller's reference with a new 61-byte buffer
        /// whose byte 0 is 0, so the next call starts empty.
        /// </summary>
        private void AddComsAndNewCom(List<byte[]> coms, ref byte[] com)
        {
            // コメと追加してnewを新調
            coms.Add(com);
            com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
            com[0] = 0;
        }
    }
}
