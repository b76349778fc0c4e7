/*
 * Shows one camera's flare on/off state and master, R, G and B levels, and turns the operator's
 * edits into flare commands sent through the Cnalib object. Initialize must run first: it stores
 * the Cnalib, disables every item and hides the item labels. SetCameraNo then removes the old
 * bindings and rebinds each item to the chosen camera's entry in CnaValueArray on the UI thread.
 * Each item's Enable comes from a MultiBinding of the camera's connection, power and
 * reserve/parallel flags plus the item's own value. ClearPanel sends Clear for all four levels
 * after the operator confirms, and CopyPanel packs this camera's valid values into 61-byte command
 * buffers and replays them to the selected cameras on a worker thread.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.MsuConverter;
using Telririx.CommonControls;
using Telririx.Controls.MsuAnalogItem;
using Telririx.Controls.MsuRadioItem;
using Telririx.Msupc1;

namespace Telririx.Controls.MsuOverview
{
    public partial class MsuOverviewFlareParameterControl : UserControl, ICommandPanel
    {
        /// <summary>
        /// Null until Initialize and set back to null by Uninitialize; every send handler
        /// dereferences it, so the handlers assume Initialize has run.
        /// </summary>
        private Cnalib m_cna = null;
        /// <summary>
        /// -1 means no camera is selected; every path that indexes CnaValueArray with this field
        /// first checks that it is zero or more.
        /// </summary>
        private int    m_cameraNo = -1;

        public MsuOverviewFlareParameterControl()
        {
            InitializeComponent();
        }

        #region プロパティ

        /// <summary>
        /// Makes Initialize and Uninitialize run only once per cycle; a repeated call in the same
        /// state does nothing.
        /// </summary>
        public bool IsInitializedPrmCtrl
        {
            get;
            internal set;
        }

        #endregion
        #region メソッド

        /// <summary>
        /// Only the first call after construction or Uninitialize takes effect. It binds nothing,
        /// so the items stay disabled until SetCameraNo is called with a camera number of zero or
        /// more.
        /// </summary>
        public void Initialize(Telririx.Common.CnaClassLibrary.Cnalib cna)
        {
            if (!this.IsInitializedPrmCtrl)
            {
                m_cna = cna;

                //機能オフ
                btnFlareOff.Enable = false;

                //機能オフ
                Master.Enable = false;
                Red.Enable = false;
                Green.Enable = false;
                Blue.Enable = false;

                //ラベル非表示
                btnFlareOff.LabelVisibility = System.Windows.Visibility.Collapsed;
                Red.LabelControl.Visibility = System.Windows.Visibility.Collapsed;
                Blue.LabelControl.Visibility = System.Windows.Visibility.Collapsed;
                Green.LabelControl.Visibility = System.Windows.Visibility.Collapsed;
                Master.LabelControl.Visibility = System.Windows.Visibility.Collapsed;

                this.IsInitializedPrmCtrl = true;
            }
        }

        /// <summary>
        /// SetCameraNo(-1) clears every binding and leaves the items disabled. The work it queues
        /// sees -1 and binds nothing, so it never reads the m_cna that was just set to null.
        /// </summary>
        public void Uninitialize()
        {
            if (this.IsInitializedPrmCtrl)
            {
                m_cna = null;
                this.SetCameraNo(-1);
                this.IsInitializedPrmCtrl = false;
            }
        }

        public Cnalib GetCna()
        {
            return m_cna;
        }

        /// <summary>
        /// A fixed name that the panel reports through ICommandPanel, together with the PanelId
        /// below.
        /// </summary>
        public string GetPanelName()
        {
            return "Flare";
        }

        public PanelId GetPanelId()
        {
            return PanelId.PI_OVERVIEW_FLARE;
        }

        public int GetCameraNo()
        {
            return m_cameraNo;
        }

        /// <summary>
        /// Disables the items first so nothing can be used while the bindings are replaced. It then
        /// removes each old binding, but only where one exists, and queues the new bindings. The
        /// method returns before the new bindings are in place.
        /// </summary>
        public void SetCameraNo(int cameraNo)
        {
            m_cameraNo = cameraNo;

            //機能オフ
            this.btnFlareOff.Enable = false;

            //機能オフ
            this.Master.Enable = false;
            this.Red.Enable = false;
            this.Green.Enable = false;
            this.Blue.Enable = false;

            //データバインド解除
            if (BindingOperations.IsDataBound(this.btnFlareOff, MsuRadioItemControl.StateProperty))
            {
                BindingOperations.ClearBinding(this.btnFlareOff, MsuRadioItemControl.StateProperty);
            }
            // State and Enable are bound separately, so each needs its own check and ClearBinding
            // call; the same pair repeats for every analog item below.
            if (BindingOperations.IsDataBound(this.btnFlareOff, MsuRadioItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.btnFlareOff, MsuRadioItemControl.EnableProperty);
            }

            // For the analog items the value binding sits on the inner TextBoxControl's Text,
            // while Enable sits on the item itself.
            if (BindingOperations.IsDataBound(this.Master.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.Master.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.Master, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.Master, MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(this.Red.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.Red.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.Red, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.Red, MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(this.Green.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.Green.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.Green, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.Green, MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(this.Blue.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.Blue.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.Blue, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.Blue, MsuAnalogItemControl.EnableProperty);
            }

            //データバインド
            ThreadPool.QueueUserWorkItem(obj =>
                {
                    // The work goes through the thread pool, and each block is marshalled back to
                    // the UI thread because WPF bindings must be set there. Each block reads
                    // m_cameraNo when it runs, not when it was queued. If SetCameraNo(-1) has run
                    // in the meantime, the check skips the binding, and a newer camera number is
                    // used in place of the old one.
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        if (m_cameraNo >= 0)
                        {
                            // One-way only: the radio state follows the camera's FlareOn value,
                            // and clicks reach the camera through btnFlareOff_RadioButtonClick
                            // rather than through this binding.
                            Binding binding1 = new Binding("FlareOn") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay, Converter = new CnaBoolValueToRadioStateConverter() };
                            BindingOperations.SetBinding(this.btnFlareOff, MsuRadioItem.MsuRadioItemControl.StateProperty, binding1);

                            // AddBindingCollection adds six values in a fixed order: Connect,
                            // CameraPower, ReservePanelActive, Parallel, ReserveIrisMbActive, then
                            // FlareOn. EnableMultiValueConverter receives them in that order.
                            MultiBinding mbinding = new MultiBinding();
                            Collection<BindingBase> bindings = mbinding.Bindings;
                            this.AddBindingCollection(bindings, "FlareOn");

                            mbinding.Converter = new EnableMultiValueConverter();
                            mbinding.Mode = BindingMode.OneWay;
                            BindingOperations.SetBinding(this.btnFlareOff, MsuRadioItem.MsuRadioItemControl.EnableProperty, mbinding);
                        }
                    }));
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        if (m_cameraNo >= 0)
                        {
                            // The master level is shown as text through
                            // ShortToNormalPaintDataConverter. The R, G and B blocks below repeat
                            // this pattern with FlareR, FlareG and FlareB.
                            Binding binding1 = new Binding("FlareMaster") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay, Converter = new ShortToNormalPaintDataConverter() };
                            BindingOperations.SetBinding(this.Master.TextBoxControl, System.Windows.Controls.TextBox.TextProperty, binding1);

                            MultiBinding mbinding = new MultiBinding();
                            Collection<BindingBase> bindings = mbinding.Bindings;
                            this.AddBindingCollection(bindings, "FlareMaster");

                            mbinding.Converter = new EnableMultiValueConverter();
                            mbinding.Mode = BindingMode.OneWay;
                            BindingOperations.SetBinding(this.Master, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, mbinding);
                        }
                    }));
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        if (m_cameraNo >= 0)
                        {
                            Binding binding1 = new Binding("FlareR") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay, Converter = new ShortToNormalPaintDataConverter() };
                            BindingOperations.SetBinding(this.Red.TextBoxControl, System.Windows.Controls.TextBox.TextProperty, binding1);

                            MultiBinding mbinding = new MultiBinding();
                            Collection<BindingBase> bindings = mbinding.Bindings;
                            this.AddBindingCollection(bindings, "FlareR");

                            mbinding.Converter = new EnableMultiValueConverter();
                            mbinding.Mode = BindingMode.OneWay;
                            BindingOperations.SetBinding(this.Red, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, mbinding);
                        }
                    }));
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        if (m_cameraNo >= 0)
                        {
                            Binding binding1 = new Binding("FlareG") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay, Converter = new ShortToNormalPaintDataConverter() };
                            BindingOperations.SetBinding(this.Green.TextBoxControl, System.Windows.Controls.TextBox.TextProperty, binding1);

                            MultiBinding mbinding = new MultiBinding();
                            Collection<BindingBase> bindings = mbinding.Bindings;
                            this.AddBindingCollection(bindings, "FlareG");

                            mbinding.Converter = new EnableMultiValueConverter();
                            mbinding.Mode = BindingMode.OneWay;
                            BindingOperations.SetBinding(this.Green, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, mbinding);
                        }
                    }));
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        if (m_cameraNo >= 0)
                        {
                            Binding binding1 = new Binding("FlareB") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay, Converter = new ShortToNormalPaintDataConverter() };
                            BindingOperations.SetBinding(this.Blue.TextBoxControl, System.Windows.Controls.TextBox.TextProperty, binding1);

                            MultiBinding mbinding = new MultiBinding();
                            Collection<BindingBase> bindings = mbinding.Bindings;
                            this.AddBindingCollection(bindings, "FlareB");

                            mbinding.Converter = new EnableMultiValueConverter();
                            mbinding.Mode = BindingMode.OneWay;
                            BindingOperations.SetBinding(this.Blue, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, mbinding);
                        }
                    }));
                }
            );
        }

        #endregion
        #region 非公開メソッド

        #region バインド共通
        /// <summary>
        /// The order of the bindings added here is the order of the values the converter receives,
        /// so reordering them changes which flag the converter reads in each position. It adds
        /// nothing when no camera is selected. With an empty propertyName it adds only the five
        /// status bindings.
        /// </summary>
        private void AddBindingCollection(Collection<BindingBase> bindings, string propertyName)
        {
            if (m_cameraNo >= 0)
            {
                Binding binding1 = new Binding("Connect") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay };
                bindings.Add(binding1);

                Binding binding2 = new Binding("CameraPower") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay };
                bindings.Add(binding2);

                Binding binding3 = new Binding("ReservePanelActive") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay };
                bindings.Add(binding3);

                Binding binding4 = new Binding("Parallel") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay };
                bindings.Add(binding4);

                Binding binding5 = new Binding("ReserveIrisMbActive") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay };
                bindings.Add(binding5);

                if (!string.IsNullOrEmpty(propertyName))
                {
                    Binding binding6 = new Binding(propertyName) { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay };
                    bindings.Add(binding6);
                }
            }
        }
        #endregion
        /// <summary>
        /// Sends the clicked state as an absolute FlareOn value, addressed with m_cna.AllOn as
        /// every handler in this panel is.
        /// </summary>
        private void btnFlareOff_RadioButtonClick(bool on_off)
        {
            m_cna.SendFlareOnCom(m_cna.AllOn, CommandModifier.CM_ABS, on_off, false);
        }

        /// <summary>
        /// With Relative the value is sent as an offset from the current level, while the Abs
        /// handler sends it as the new level itself.
        /// </summary>
        private void Master_ChangeRel(short value)
        {
            m_cna.SendFlareMasterCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        private void Master_ChangeAbs(short value)
        {
            m_cna.SendFlareMasterCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        /// <summary>
        /// Clear sends the Clear modifier with a value of 0; the R, G and B handlers below follow
        /// the same Rel/Abs/Clear pattern.
        /// </summary>
        private void Master_Clear()
        {
            m_cna.SendFlareMasterCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        private void Red_ChangeRel(short value)
        {
            m_cna.SendFlareRCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        private void Red_ChangeAbs(short value)
        {
            m_cna.SendFlareRCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        private void Red_Clear()
        {
            m_cna.SendFlareRCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        private void Green_ChangeRel(short value)
        {
            m_cna.SendFlareGCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        private void Green_ChangeAbs(short value)
        {
            m_cna.SendFlareGCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        private void Green_Clear()
        {
            m_cna.SendFlareGCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        private void Blue_ChangeRel(short value)
        {
            m_cna.SendFlareBCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        private void Blue_ChangeAbs(short value)
        {
            m_cna.SendFlareBCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        private void Blue_Clear()
        {
            m_cna.SendFlareBCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        /// <summary>
        /// Both texts are looked up in the application resources at run time. If a key is not a
        /// string, the as cast passes null to the message box.
        /// </summary>
        private void ClearPanel()
        {
            string titleText = Application.Current.FindResource("AllClearCaption") as string;

            if (MessageBoxBlackWindow.Show(Application.Current.FindResource("AnalogClearPanelInquireMessage") as string, titleText, MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                // The four Clear commands go out in the order Master, R, G, B with 18 ms pauses
                // between them. The pauses run on the UI thread, which is held for about 54 ms in
                // total.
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
        /// Nothing happens unless a camera is selected. Otherwise the copy dialog lists the target
        /// cameras, and the packing and sending run on the thread pool after the dialog returns
        /// true.
        /// </summary>
        private void CopyPanel()
        {
            App app = System.Windows.Application.Current as App;

            if (m_cameraNo >= 0)
            {
                // フレアパラメータコピー処理

                OverviewCopyToWindow w = new OverviewCopyToWindow(m_cameraNo, m_cna);
                // Setting Owner and CenterOwner makes the modal dialog open over the main window.
                w.Owner = app.MainWindow;
                w.ShowInTaskbar = false;
                w.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                if (w.ShowDialog() == true)
                {
                    //コピー指定されたカメラ
                    var cams = w.OverviewCopyToCheckOn;
                    // Cancelling the dialog or choosing no camera ends the copy before any command
                    // is built.
                    if (cams == null || cams.Count() <= 0)
                    {
                        return;
                    }

                    // The work runs off the UI thread so the 50 ms pause after each packet does
                    // not freeze the panel.
                    Cnalib srcCna = m_cna;
                    int srcCameraNo = m_cameraNo;
                    ThreadPool.QueueUserWorkItem(obj =>
                    {
                        Cnalib m_cna = srcCna;
                        int m_cameraNo = srcCameraNo;
                        //コマンド列
                        List<byte[]> coms = new List<byte[]>();

                        //自カメラ
                        if (m_cna.CnaValueArray[m_cameraNo].Connect)
                        {
                            // Each buffer is 61 bytes with com[0] starting at 0. The loops below
                            // treat com[0] > 0 as meaning the buffer already holds command data.
                            // Nothing is packed unless this camera is connected.
                            byte[] com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
                            com[0] = 0x00;

                            //Flare機能 オン／オフ
                            if (m_cna.CnaValueArray[m_cameraNo].FlareOn.m_valid)
                            {
                                // Each setting is copied only when its m_valid flag is set. A
                                // false return with a non-empty buffer sends that buffer to coms,
                                // and the same command is retried into a fresh buffer. A false
                                // return with an empty buffer skips the setting. For example, if
                                // FlareR does not fit after FlareOn and FlareMaster, the first
                                // buffer is stored and FlareR starts a second one.
                                while (!m_cna.SendFlareOnCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].FlareOn.m_value, com))
                                {
                                    //コマンド生成に失敗した（バッファサイズ内に収まらなかった等）？
                                    if (com[0] > 0)
                                    {
                                        //格納済みのコマンドと新規に作成したコマンドを一旦退避
                                        AddComsAndNewCom(coms, ref com);
                                    }
                                    else //生成失敗以外の理由
                                    {
                                        break;
                                    }
                                }
                            }

                            //MASTER 倍率変更
                            if (m_cna.CnaValueArray[m_cameraNo].FlareMaster.m_valid)
                            {
                                while (!m_cna.SendFlareMasterCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].FlareMaster.m_value, com))
                                {
                                    //コマンド生成に失敗した（バッファサイズ内に収まらなかった等）？
                                    if (com[0] > 0)
                                    {
                                        //格納済みのコマンドと新規に作成したコマンドを一旦退避
                                        AddComsAndNewCom(coms, ref com);
                                    }
                                    else //生成失敗以外の理由
                                    {
                                        break;
                                    }
                                }
                            }

                            //R 倍率変更
                            if (m_cna.CnaValueArray[m_cameraNo].FlareR.m_valid)
                            {
                                while (!m_cna.SendFlareRCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].FlareR.m_value, com))
                                {
                                    //コマンド生成に失敗した（バッファサイズ内に収まらなかった等）？
                                    if (com[0] > 0)
                                    {
                                        //格納済みのコマンドと新規に作成したコマンドを一旦退避
                                        AddComsAndNewCom(coms, ref com);
                                    }
                                    else //生成失敗以外の理由
                                    {
                                        break;
                                    }
                                }
                            }

                            //G 倍率変更
                            if (m_cna.CnaValueArray[m_cameraNo].FlareG.m_valid)
                            {
                                while (!m_cna.SendFlareGCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].FlareG.m_value, com))
                                {
                                    //コマンド生成に失敗した（バッファサイズ内に収まらなかった等）？
                                    if (com[0] > 0)
                                    {
                                        //格納済みのコマンドと新規に作成したコマンドを一旦退避
                                        AddComsAndNewCom(coms, ref com);
                                    }
                                    else //生成失敗以外の理由
                                    {
                                        break;
                                    }
                                }
                            }

                            //B 倍率変更
                            if (m_cna.CnaValueArray[m_cameraNo].FlareB.m_valid)
                            {
                                while (!m_cna.SendFlareBCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].FlareB.m_value, com))
                                {
                                    //コマンド生成に失敗した（バッファサイズ内に収まらなかった等）？
                                    if (com[0] > 0)
                                    {
                                        //格納済みのコマンドと新規に作成したコマンドを一旦退避
                                        AddComsAndNewCom(coms, ref com);
                                    }
                                    else //生成失敗以外の理由
                                    {
                                        break;
                                    }
                                }
                            }

                            //未格納のコマンドを追加
                            if (com[0] > 0)
                            {
                                // The last, partly filled buffer is never stored by
                                // AddComsAndNewCom, so it is added here.
                                coms.Add(com);
                            }
                        }

                        //送信可能なコマンドか
                        if (coms.Count() <= 0)
                        {
                            return;
                        }

                        //コピー指定されたカメラへ連続送信
                        foreach (int cameraId in cams)
                        {
                            // The source camera is skipped. Both the source and the target must
                            // still be connected when this target's turn comes.
                            if (cameraId != m_cameraNo)
                            {
                                //自カメラとターゲットが共に接続状態の場合のみ送信
                                if (m_cna.CnaValueArray[m_cameraNo].Connect && m_cna.CnaValueArray[cameraId].Connect)
                                {
                                    foreach (byte[] com in coms)
                                    {
                                        if (com != null)
                                        {
                                            // Byte 3 is overwritten with the target's number
                                            // before each send. The same arrays are reused for
                                            // every target, so after the loop they hold the last
                                            // target's number. The 50 ms pause spaces out the
                                            // packets: two buffers sent to three targets make six
                                            // sends and about 300 ms.
                                            com[3] = (byte)cameraId;
                                            m_cna.SendCom(com);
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
        /// コマンド列へ追加し、新規のコマンドバッファを作成する
        /// </summary>
        private void AddComsAndNewCom(List<byte[]> coms, ref byte[] com)
        {
            //格納済みのコマンドと新規に作成したコマンドを一旦退避
            coms.Add(com);
            // The caller's variable is replaced through ref, so the array already stored in coms
            // is not written over by the commands that follow.
            com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
            com[0] = 0x00;
        }
        #endregion
    }
}
