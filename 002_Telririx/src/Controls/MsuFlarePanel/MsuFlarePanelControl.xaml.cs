/*
 * Adjusts the selected camera's red, green, blue and master flare through four analog items, and
 * clears all four after the operator confirms. As in the flicker reduction panel, Initialize binds
 * MsuCameraNo to the msu object, and each change passes through a 10 ms DispatcherTimer to
 * SetCameraNo. SetCameraNo rebinds each item's text box to its flare value and binds its Enable
 * property to a multi-binding built by AddBindingCollection. The per-channel ChangeRel, ChangeAbs
 * and Clear methods each send one command through the Cna, and ClearPanel calls the four Clear
 * methods in turn. Initialize must run before the camera number can change, since the callback
 * starts the timer it creates.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Telririx.Msupc1;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.MsuConverter;
using Telririx.CommonControls;
using System.Windows.Threading;
using Telririx.Controls.MsuAnalogItem;
using System.Threading;

namespace Telririx.Controls.MsuFlarePanel
{
    /// <summary>
    /// MsuFlarePanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuFlarePanelControl : UserControl, ICommandPanel
    {
        /// <summary>
        /// This property is bound to the msu object's MsuCameraNo. The default of -1 means no
        /// camera, and the callback fires only when the value actually changes.
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty =
                DependencyProperty.Register("MsuCameraNo",
                                            typeof(int),
                                            typeof(MsuFlarePanelControl),
                                            new PropertyMetadata(-1, OnCameraNoChanged));
        private Cnalib m_cna;
        private object m_msu;
        private DispatcherTimer m_cameraChangeTimer;

        /// <summary>
        /// Only SetCameraNo sets this, after the timer wait. AddBindingCollection and the item
        /// bindings read it, so it must be assigned before they run.
        /// </summary>
        private int m_cameraNo = -1;

        public MsuFlarePanelControl()
        {
            InitializeComponent();
        }

        public void Initialize(Cnalib cna, object msu)
        {
            this.m_cna = cna;
            this.m_msu = msu;

            // The timer is created before the binding below because setting that binding can raise
            // OnCameraNoChanged at once, and that callback starts this timer.
            this.m_cameraChangeTimer = new DispatcherTimer();
            this.m_cameraChangeTimer.Tick += this.CameraChangeTimer_Tick;
            this.m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            Binding bind;

            bind = new Binding("MsuCameraNo");
            bind.Source = msu;
            bind.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(this,
                    CameraNoProperty, bind);

            // All four items start disabled. The Enable bindings from SetCameraNo replace these
            // values once a camera is selected.
            this.Red.Enable  = false;
            this.Green.Enable = false;
            this.Blue.Enable = false;
            this.Master.Enable = false;

        }

        #region インターフェースの実装
        public Cnalib GetCna()
        {
            return (this.m_cna);
        }


        public string GetPanelName()
        {
            return ("Flare");
        }

        public Telririx.Common.CommandPanelIF.PanelId GetPanelId()
        {
            return (Telririx.Common.CommandPanelIF.PanelId.PI_FLARE);
        }
        #endregion

        public int GetCameraNo()
        {
            return (this.m_cameraNo);
        }

        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // カメラNoが変更されたら、処理を行う
            MsuFlarePanelControl self = (MsuFlarePanelControl)obj;
            // Tag always holds the latest number, so several changes within the 10 ms wait end in
            // one SetCameraNo call with the last value.
            int cameraNo = (int)obj.GetValue(CameraNoProperty);

            // 10msの待ちタイマーを起動する。
            self.m_cameraChangeTimer.Tag = cameraNo;
            self.m_cameraChangeTimer.Start();
        }

        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            //待ちタイマーが経過したら、処理を行う
            DispatcherTimer timer = sender as DispatcherTimer;
            // Stopping the timer first makes the wait one-shot, and the next camera change starts
            // it again.
            timer.Stop();
            int cameraNo = (int)timer.Tag;
            SetCameraNo(cameraNo); //パラメータ設定

        }

        private void SetCameraNo(int cameraNo)
        {
            Binding bind;

            // 対象カメラ情報を設定する

            this.m_cameraNo = cameraNo;

            // The text and Enable bindings of all four items are removed first, so no item keeps
            // showing or following the previous camera. With a negative number the items stay
            // unbound.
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
            if (BindingOperations.IsDataBound(this.Master.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.Master.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.Master, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.Master, MsuAnalogItemControl.EnableProperty);
            }

            // Any non-negative number must be a valid index into CnaValueArray. Each item gets two
            // bindings: its text box shows the flare value through
            // ShortToNormalPaintDataConverter, and its Enable property comes from a multi-binding.
            if (this.m_cameraNo >= 0)
            {
                bind = new Binding("FlareR");
                bind.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                bind.Mode = BindingMode.OneWay;
                bind.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(
                    this.Red.TextBoxControl, TextBox.TextProperty, bind);

                // The converter sees the five common camera values first, then FlareR as the sixth
                // input.
                MultiBinding enablemb;
                enablemb = new MultiBinding();
                Collection<System.Windows.Data.BindingBase> enablebindings = enablemb.Bindings;
                this.AddBindingCollection(enablebindings, "FlareR");
                enablemb.Converter = new EnableMultiValueConverter();
                enablemb.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.Red, MsuAnalogItemControl.EnableProperty, enablemb);


                bind = new Binding("FlareG");
                bind.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                bind.Mode = BindingMode.OneWay;
                bind.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(
                    this.Green.TextBoxControl, TextBox.TextProperty, bind);

                // Green gets a fresh MultiBinding, so it has its own six inputs ending in FlareG
                // rather than extra inputs added to Red's.
                enablemb = new MultiBinding();
                enablebindings = enablemb.Bindings;
                this.AddBindingCollection(enablebindings, "FlareG");
                enablemb.Converter = new EnableMultiValueConverter();
                enablemb.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.Green, MsuAnalogItemControl.EnableProperty, enablemb);

                bind = new Binding("FlareB");
                bind.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                bind.Mode = BindingMode.OneWay;
                bind.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(
                    this.Blue.TextBoxControl, TextBox.TextProperty, bind);

                enablemb = new MultiBinding();
                enablebindings = enablemb.Bindings;
                this.AddBindingCollection(enablebindings, "FlareB");
                enablemb.Converter = new EnableMultiValueConverter();
                enablemb.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.Blue, MsuAnalogItemControl.EnableProperty, enablemb);

                bind = new Binding("FlareMaster");
                bind.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                bind.Mode = BindingMode.OneWay;
                bind.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(
                    this.Master.TextBoxControl, TextBox.TextProperty, bind);

                enablemb = new MultiBinding();
                enablebindings = enablemb.Bindings;
                this.AddBindingCollection(enablebindings, "FlareMaster");
                enablemb.Converter = new EnableMultiValueConverter();
                enablemb.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.Master, MsuAnalogItemControl.EnableProperty, enablemb);

            }
        }

        /// <summary>
        /// Adds the five camera-state bindings shared by every item in a fixed order: Connect,
        /// CameraPower, ReservePanelActive, Parallel, ReserveIrisMbActive. It then adds
        /// propertyName as a sixth input if that name is not null or empty; for example, "FlareB"
        /// gives six inputs and an empty name gives five. When no camera is selected, nothing is
        /// added.
        /// </summary>
        private void AddBindingCollection(System.Collections.ObjectModel.Collection<System.Windows.Data.BindingBase> bindings,
                                           string propertyName)
        {
            if (this.m_cameraNo >= 0)
            {
                Binding bind;
                bind = new Binding("Connect");
                bind.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                bind.Mode = BindingMode.OneWay;
                bindings.Add(bind);

                bind = new Binding("CameraPower");
                bind.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                bind.Mode = BindingMode.OneWay;
                bindings.Add(bind);

                bind = new Binding("ReservePanelActive");
                bind.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                bind.Mode = BindingMode.OneWay;
                bindings.Add(bind);

                bind = new Binding("Parallel");
                bind.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                bind.Mode = BindingMode.OneWay;
                bindings.Add(bind);

                bind = new Binding("ReserveIrisMbActive");
                bind.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                bind.Mode = BindingMode.OneWay;
                bindings.Add(bind);

                if (!string.IsNullOrEmpty(propertyName))
                {
                    bind = new Binding(propertyName);
                    bind.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                    bind.Mode = BindingMode.OneWay;
                    bindings.Add(bind);
                }
            }
        }

        /// <summary>
        /// Each channel has three senders that differ only in modifier and value. CM_REL and CM_ABS
        /// pass the given short unchanged, and the first argument always mirrors the Cna's AllOn
        /// flag. Unlike the flicker toggle, these senders do not check the selected camera.
        /// </summary>
        private void Red_ChangeRel(short value)
        {
            this.m_cna.SendFlareRCom(this.m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        private void Red_ChangeAbs(short value)
        {
            this.m_cna.SendFlareRCom(this.m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        /// <summary>
        /// With CM_CLEAR the value is fixed at 0.
        /// </summary>
        private void Red_Clear()
        {
            this.m_cna.SendFlareRCom(this.m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        private void Green_ChangeRel(short value)
        {
            this.m_cna.SendFlareGCom(this.m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        private void Green_ChangeAbs(short value)
        {
            this.m_cna.SendFlareGCom(this.m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        private void Green_Clear()
        {
            this.m_cna.SendFlareGCom(this.m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        private void Blue_ChangeRel(short value)
        {
            this.m_cna.SendFlareBCom(this.m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        private void Blue_ChangeAbs(short value)
        {
            this.m_cna.SendFlareBCom(this.m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        private void Blue_Clear()
        {
            this.m_cna.SendFlareBCom(this.m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        /// <summary>
        /// Master follows the same pattern through SendFlareMasterCom.
        /// </summary>
        private void Master_ChangeRel(short value)
        {
            this.m_cna.SendFlareMasterCom(this.m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        private void Master_ChangeAbs(short value)
        {
            this.m_cna.SendFlareMasterCom(this.m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        private void Master_Clear()
        {
            this.m_cna.SendFlareMasterCom(this.m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }
       
        /// <summary>
        /// Asks the operator with an OK/Cancel box whose caption and message come from application
        /// resources looked up by key. FindResource throws if a key is absent.
        /// </summary>
        private void ClearPanel()
        {
            string str = (string)System.Windows.Application.Current.FindResource("AllClearCaption");
            MessageBoxResult result = MessageBoxBlackWindow.Show((string)System.Windows.Application.Current.FindResource("AnalogClearPanelInquireMessage"),
                   str, MessageBoxButton.OKCancel);
            // Only OK sends anything. The four clears go out in red, green, blue, master order
            // with an 18 ms Thread.Sleep between each, so the calling thread is held for about 3 ×
            // 18 = 54 ms plus the send time.
            if (result == MessageBoxResult.OK)
            {
                this.Red_Clear();
                Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                this.Green_Clear();
                Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                this.Blue_Clear();
                Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                this.Master_Clear();
            }
        }

    }
}
