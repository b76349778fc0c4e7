/*
 * Shows one camera's absolute black values (master plus red, green and blue) in four analog item
 * controls and a checkmark button, and turns the user's steps and clears into commands through the
 * Cnalib instance passed to Initialize. Initialize stores that instance once and disables
 * everything. SetCameraNo then drops any earlier bindings and, from a pool thread, goes back to
 * the UI thread to bind text, enable state and the checkmark to the CnaValueArray entry for that
 * camera. Uninitialize reverses this by passing -1 and dropping subscribers. The step and clear
 * handlers send to m_cna.AllOn, so Initialize must run before any of them, and the checkmark
 * button only raises IrisMbActived for subscribers to act on.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Telririx.Common;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.MsuConverter;
using Telririx.Common.MsuResources;

namespace Telririx.Controls.MsuOverviewAbsolute
{
    /// <summary>
    /// MsuOverviewAbsoluteBlackParameterControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuOverviewAbsoluteBlackParameterControl : UserControl, ICommandPanel
    {
        /// <summary>
        /// Signature of IrisMbActived; it takes no arguments, so subscribers learn only that the
        /// button was pressed, not which camera is shown.
        /// </summary>
        public delegate void IrisMbActiveDelegate();

        /// <summary>
        /// Set true by Initialize and false by Uninitialize; both methods check it, so a repeated
        /// call to either is ignored until the other has run.
        /// </summary>
        public bool IsInitializedPrmCtrl { get; internal set; }

        public event IrisMbActiveDelegate IrisMbActived;

        #region パブリックメソッド

        /// <summary>
        /// Raises IrisMbActived when at least one handler is attached and does nothing when none
        /// is. Both button handlers call this, but their trigger check lets only one of them fire
        /// per press.
        /// </summary>
        protected void FireIrisMbActived()
        {
            if (IrisMbActived != null)
                IrisMbActived();
        }

        /// <summary>
        /// Index into m_cna.CnaValueArray for the camera shown; -1 means no camera, and every
        /// binding step checks for a negative value before touching the array.
        /// </summary>
        private int m_cameraNo = -1;
        /// <summary>
        /// Stored by Initialize and set to null by Uninitialize; the step and clear handlers use it
        /// without a null check, so they rely on Initialize having run.
        /// </summary>
        private Cnalib m_cna;

        public MsuOverviewAbsoluteBlackParameterControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only the first call after construction or after Uninitialize takes effect, and later
        /// calls keep the first Cnalib. All controls are left disabled until SetCameraNo binds a
        /// camera.
        /// </summary>
        public void Initialize(Cnalib cna)
        {
            if (this.IsInitializedPrmCtrl == false)
            {
                m_cna = cna;

                //チェックマークボタン
                this.btnMbActive.IsEnabled = false;

                //アナログ系5Ch
                this.Master.Enable = false;
                this.Red.Enable = false;
                this.Green.Enable = false;
                this.Blue.Enable = false;
                // The item labels are collapsed here, and nothing in this class makes them visible
                // again.
                this.Red.LabelControl.Visibility = System.Windows.Visibility.Collapsed;
                this.Blue.LabelControl.Visibility = System.Windows.Visibility.Collapsed;
                this.Green.LabelControl.Visibility = System.Windows.Visibility.Collapsed;
                this.Master.LabelControl.Visibility = System.Windows.Visibility.Collapsed;

                this.IsInitializedPrmCtrl = true;
            }
        }

        /// <summary>
        /// m_cna is cleared before SetCameraNo(-1) runs; that order works because with a negative
        /// number the queued binding work never reads m_cna. Setting IrisMbActived to null drops
        /// every subscriber, so callers must attach again after the next Initialize.
        /// </summary>
        public void Uninitialize()
        {
            if (this.IsInitializedPrmCtrl == true)
            {
                m_cna = null;
                SetCameraNo(-1);
                this.IrisMbActived = null;

                this.IsInitializedPrmCtrl = false;
            }
        }

        public Cnalib GetCna()
        {
            return this.m_cna;
        }
        public string GetPanelName()
        {
            return "Black";
        }

        public PanelId GetPanelId()
        {
            return PanelId.PI_OVERVIEW_BLACK;
        }

        public int GetCameraNo()
        {
            return m_cameraNo;
        }

        /// <summary>
        /// Always disables the controls and removes earlier bindings first, so while switching
        /// cameras no control keeps showing or enabling on the previous camera's values. The new
        /// bindings are made later on the UI thread. For example, SetCameraNo(2) returns with
        /// everything disabled; once the queued work runs, the text boxes show entry 2's values and
        /// their enable state follows that entry's flags.
        /// </summary>
        public void SetCameraNo(int cameraNo)
        {
            m_cameraNo = cameraNo;

            //チェックマークボタン
            this.btnMbActive.IsEnabled = false;
            //アナログ系5Ch
            this.Master.Enable = false;
            this.Red.Enable = false;
            this.Green.Enable = false;
            this.Blue.Enable = false;

            // Each IsDataBound check guards its ClearBinding, so on the first call, when nothing
            // is bound yet, the properties are left as Initialize set them.
            if (BindingOperations.IsDataBound(this.btnMbActive, CustomButton.CheckmarkIsVisibleProperty))
            {
                BindingOperations.ClearBinding(this.btnMbActive, CustomButton.CheckmarkIsVisibleProperty);
            }
            if (BindingOperations.IsDataBound(this.Master.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.Master.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.Master, Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.Master, Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(this.Red.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.Red.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.Red, Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.Red, Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(this.Green.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.Green.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.Green, Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.Green, Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(this.Blue.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.Blue.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.Blue, Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.Blue, Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            }

            //※　ブロックするとパネルの表示が若干遅くなるので、バインドだけ別スレッドで行い、パネルの表示を優先するようにした
            ThreadPool.QueueUserWorkItem(obj =>
            {
                // The pool thread does no binding itself: each group goes back through
                // Dispatcher.Invoke, which waits for the UI thread, so the groups run in the order
                // checkmark, master, R, G, B. m_cameraNo is read when each block runs, not when it
                // is queued, so a SetCameraNo(-1) made before then skips the binding, and a newer
                // camera number binds that newer camera.
                this.Dispatcher.Invoke(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        //IrisMb
                        Binding bndChkMbActive = new Binding("ReserveIrisMbActive");
                        bndChkMbActive.Source = m_cna.CnaValueArray[m_cameraNo];
                        bndChkMbActive.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(btnMbActive, CustomButton.CheckmarkIsVisibleProperty, bndChkMbActive);

                        // The checkmark button is enabled as soon as it is bound, without the
                        // connection and power checks that the analog items get through their
                        // multi-bindings.
                        this.btnMbActive.IsEnabled = true;
                    }
                });

                //Black Master
                this.Dispatcher.Invoke(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        Binding bndMaster = new Binding("AbsoluteBlackMaster");
                        bndMaster.Source = m_cna.CnaValueArray[m_cameraNo];
                        bndMaster.Mode = BindingMode.OneWay;
                        // The master text uses its own converter, while the three channels share
                        // ShortToNormalPaintDataConverter.
                        bndMaster.Converter = new ShortToMasterBlackPaintDataConverter();
                        BindingOperations.SetBinding(Master.TextBoxControl, TextBox.TextProperty, bndMaster);

                        //Binding列
                        MultiBinding mltBndMaster = new MultiBinding();
                        Collection<BindingBase> bindingsMaster = mltBndMaster.Bindings;

                        // Values reach EnableMultiValueConverter in the order AddBindingCollection
                        // adds them, with AbsoluteBlackMaster last.
                        AddBindingCollection(bindingsMaster, "AbsoluteBlackMaster");

                        mltBndMaster.Converter = new EnableMultiValueConverter();
                        mltBndMaster.Mode = BindingMode.OneWay;
                        // Only the master enable binding gets a converter parameter; R, G and B
                        // leave it unset, so the converter receives null as the parameter for
                        // them.
                        mltBndMaster.ConverterParameter = (byte)(16 + 8);
                        BindingOperations.SetBinding(Master, Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty, mltBndMaster);
                    }
                });

                //Black R
                this.Dispatcher.Invoke(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        Binding bndR = new Binding("AbsoluteBlackR");
                        bndR.Source = m_cna.CnaValueArray[m_cameraNo];
                        bndR.Mode = BindingMode.OneWay;
                        bndR.Converter = new ShortToNormalPaintDataConverter();
                        BindingOperations.SetBinding(Red.TextBoxControl, TextBox.TextProperty, bndR);

                        //Binding列
                        MultiBinding mltBndR = new MultiBinding();
                        Collection<BindingBase> bindingsR = mltBndR.Bindings;

                        AddBindingCollection(bindingsR, "AbsoluteBlackR");

                        mltBndR.Converter = new EnableMultiValueConverter();
                        mltBndR.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(Red, Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty, mltBndR);
                    }
                });

                //Black G
                this.Dispatcher.Invoke(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        Binding bndG = new Binding("AbsoluteBlackG");
                        bndG.Source = m_cna.CnaValueArray[m_cameraNo];
                        bndG.Mode = BindingMode.OneWay;
                        bndG.Converter = new ShortToNormalPaintDataConverter();
                        BindingOperations.SetBinding(Green.TextBoxControl, TextBox.TextProperty, bndG);

                        //Binding列                
                        MultiBinding mltBndG = new MultiBinding();
                        Collection<BindingBase> bindingsG = mltBndG.Bindings;

                        AddBindingCollection(bindingsG, "AbsoluteBlackG");


                        mltBndG.Converter = new EnableMultiValueConverter();
                        mltBndG.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(Green, Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty, mltBndG);
                    }
                });

                //Black B
                this.Dispatcher.Invoke(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        Binding bndB = new Binding("AbsoluteBlackB");
                        bndB.Source = m_cna.CnaValueArray[m_cameraNo];
                        bndB.Mode = BindingMode.OneWay;
                        bndB.Converter = new ShortToNormalPaintDataConverter();
                        BindingOperations.SetBinding(Blue.TextBoxControl, TextBox.TextProperty, bndB);

                        //Binding列
                        MultiBinding mltBndB = new MultiBinding();
                        Collection<BindingBase> bindingsB = mltBndB.Bindings;

                        AddBindingCollection(bindingsB, "AbsoluteBlackB");

                        mltBndB.Converter = new EnableMultiValueConverter();
                        mltBndB.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(Blue, Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty, mltBndB);
                    }
                });               

            });
        }


        /// <summary>
        /// Fills a MultiBinding's list in a fixed order, and that is the order of the values array
        /// the multi-value converter receives: Connect, CameraPower, ReservePanelActive, Parallel,
        /// ReserveIrisMbActive, then propertyName. With a null or empty propertyName only the first
        /// five are added, and with a negative m_cameraNo nothing is added. All bindings point at
        /// the same CnaValueArray entry, so a change to any of these properties makes the enable
        /// state be computed again.
        /// </summary>
        private void AddBindingCollection(Collection<BindingBase> bindings, string propertyName)
        {
            if (m_cameraNo >= 0)
            {
                //接続フラグ
                Binding bndConnect = new Binding("Connect");
                bndConnect.Source = m_cna.CnaValueArray[m_cameraNo];
                bndConnect.Mode = BindingMode.OneWay;
                bindings.Add(bndConnect);

                //カメラ電源
                Binding bndCameraPower = new Binding("CameraPower");
                bndCameraPower.Source = m_cna.CnaValueArray[m_cameraNo];
                bndCameraPower.Mode = BindingMode.OneWay;
                bindings.Add(bndCameraPower);

                //PanelActive
                Binding bndReservePanelActive = new Binding("ReservePanelActive");
                bndReservePanelActive.Source = m_cna.CnaValueArray[m_cameraNo];
                bndReservePanelActive.Mode = BindingMode.OneWay;
                bindings.Add(bndReservePanelActive);

                //Parallel
                Binding bndpParallel = new Binding("Parallel");
                bndpParallel.Source = m_cna.CnaValueArray[m_cameraNo];
                bndpParallel.Mode = BindingMode.OneWay;
                bindings.Add(bndpParallel);

                // IRIS-Mベース
                Binding bndIrisMbActive = new Binding("ReserveIrisMbActive");
                bndIrisMbActive.Source = m_cna.CnaValueArray[m_cameraNo];
                bndIrisMbActive.Mode = BindingMode.OneWay;
                bindings.Add(bndIrisMbActive);

                //パラメータ
                if (!string.IsNullOrEmpty(propertyName))
                {
                    Binding bndParam = new Binding(propertyName);
                    bndParam.Source = m_cna.CnaValueArray[m_cameraNo];
                    bndParam.Mode = BindingMode.OneWay;
                    bindings.Add(bndParam);
                }
            }
        }

        #endregion

        #region イベントハンドラ

        /// <summary>
        /// Acts only when the application's ButtonTrigger is Click; the preview handler below
        /// covers the PreviewLeftDown setting, so one press raises IrisMbActived once.
        /// </summary>
        void btnMbActive_Click(object sender, RoutedEventArgs e)
        {
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger != Telririx.Msupc1.App.ButtonExecType.Click)
            {
                return;
            }

            FireIrisMbActived();
        }

        /// <summary>
        /// Counterpart for the PreviewLeftDown setting: it fires when the mouse button goes down,
        /// before a Click would be raised on release.
        /// </summary>
        private void btnMbActive_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger != Telririx.Msupc1.App.ButtonExecType.Down)
            {
                return;
            }

            FireIrisMbActived();
        }        

        /// <summary>
        /// Blk値変更（相対）イベント
        /// </summary>
        /// <param name="value"></param>
        private void Master_ChangeRel(short value)
        {
            // The step value goes out first with the black master command, and the absolute black
            // master command follows with a relative change of 0; both are addressed to
            // m_cna.AllOn. For a step of +3, the first command carries 3 and the second carries 0.
            m_cna.SendBlackMasterCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
            m_cna.SendAbsoluteBlackMasterCom(m_cna.AllOn, CommandModifier.CM_REL, 0, null, false);
        }
        /// <summary>
        /// Blk値変更（絶対）イベント
        /// </summary>
        /// <param name="value"></param>
        private void Master_ChangeAbs(short value)
        {
        }
        /// <summary>
        /// Blk値クリア
        /// </summary>
        private void Master_Clear()
        {
            // Uses the Clear modifier with value 0, also addressed to m_cna.AllOn; ClearPanel
            // calls this only while Master is enabled.
            m_cna.SendAbsoluteBlackMasterCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }
        /// <summary>
        /// R値変更（相対）イベント
        /// </summary>
        /// <param name="value"></param>
        private void Red_ChangeRel(short value)
        {
            // Same two-command order as the master step: the step goes with the black R command,
            // then absolute black R follows with 0.
            m_cna.SendBlackRCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
            m_cna.SendAbsoluteBlackRCom(m_cna.AllOn, CommandModifier.CM_REL, 0, null, false);

        }
        /// <summary>
        /// R値変更（絶対）イベント
        /// </summary>
        /// <param name="value"></param>
        private void Red_ChangeAbs(short value)
        {
        }
        /// <summary>
        /// R値クリア
        /// </summary>
        private void Red_Clear()
        {
            // Clears absolute black R for m_cna.AllOn; ClearPanel always calls it after a
            // confirmed clear.
            m_cna.SendAbsoluteBlackRCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }
        /// <summary>
        /// G値変更（相対）イベント
        /// </summary>
        /// <param name="value"></param>
        private void Green_ChangeRel(short value)
        {
            // Same two-command order for green: the step goes with black G, then absolute black G
            // follows with 0.
            m_cna.SendBlackGCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
            m_cna.SendAbsoluteBlackGCom(m_cna.AllOn, CommandModifier.CM_REL, 0, null, false);
        }
        /// <summary>
        /// G値変更（絶対）イベント
        /// </summary>
        /// <param name="value"></param>
        private void Green_ChangeAbs(short value)
        {
        }
        /// <summary>
        /// G値クリア
        /// </summary>
        private void Green_Clear()
        {
            m_cna.SendAbsoluteBlackGCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }
        /// <summary>
        /// B値変更（相対）イベント
        /// </summary>
        /// <param name="value"></param>
        private void Blue_ChangeRel(short value)
        {
            // Same two-command order for blue: the step goes with black B, then absolute black B
            // follows with 0.
            m_cna.SendBlackBCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
            m_cna.SendAbsoluteBlackBCom(m_cna.AllOn, CommandModifier.CM_REL, 0, null, false);
        }
        /// <summary>
        /// B値変更（絶対）イベント
        /// </summary>
        /// <param name="value"></param>
        private void Blue_ChangeAbs(short value)
        {
        }
        /// <summary>
        /// B値クリア
        /// </summary>
        private void Blue_Clear()
        {
            m_cna.SendAbsoluteBlackBCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        /// <summary>
        /// パネルクリア
        /// </summary>
        private void ClearPanel()
        {
            // Both strings come from application resources; FindResource throws when a key is
            // missing, so both keys must exist for the dialog to open.
            string caption = (string)Application.Current.FindResource("AllClearCaption");
            MessageBoxResult rslt = CommonControls.MessageBoxBlackWindow.Show((string)Application.Current.FindResource("AnalogClearPanelInquireMessage"),
                                                                   caption,
                                                                   MessageBoxButton.OKCancel);
            // Any result other than OK leaves every value untouched.
            if (rslt == MessageBoxResult.OK)
            {
                //Masterは有効な場合のみ（Masterの有無で値が変わるため）
                if (Master.Enable == true)
                {
                    Master_Clear();
                    // Each clear is followed by an 18 ms pause that blocks the calling thread
                    // before the next send, so the commands go out spaced apart. With Master
                    // enabled that is four clears and three pauses, 54 ms in all; with it disabled
                    // it is three clears and two pauses, 36 ms.
                    Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                }
                Red_Clear();
                Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                Green_Clear();
                Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                // Blue is the last clear, so no pause follows it.
                Blue_Clear();
            }

            return;
        }

        #endregion
    }
}
