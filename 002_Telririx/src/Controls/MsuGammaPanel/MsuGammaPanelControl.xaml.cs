/*
 * Connects the selected camera's gamma step and red, green, blue and master gamma levels to five
 * item controls, and sends the operator's adjustments to the camera library. Initialize has to run
 * first: it stores the library and the page, creates a short timer, binds the page's MsuCameraNo
 * to this control and disables the items. When the camera number changes, OnCameraNoChanged only
 * stores the number and starts the timer. The tick then calls SetCameraNo, which removes every old
 * binding and binds each item's text and enable state to that camera's entry in CnaValueArray. The
 * change, set and clear methods send gamma commands through the same library, and ClearPanel
 * clears all four levels after the operator confirms.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;

namespace Telririx.Controls.MsuGammaPanel
{
    /// <summary>
    /// MsuGammaPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuGammaPanelControl : UserControl, ICommandPanel
    {
        /// <summary>
        /// Registered under the name MsuCameraNo with a default of -1, so the panel has no camera
        /// until the page supplies a number; every change to the value runs OnCameraNoChanged.
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty =
            DependencyProperty.Register(@"MsuCameraNo", typeof(int), typeof(MsuGammaPanelControl), new PropertyMetadata(-1, OnCameraNoChanged));

        /// <summary>
        /// Source of the per-camera value objects read through CnaValueArray and of every Send
        /// method this panel calls.
        /// </summary>
        private Cnalib m_cna;
        /// <summary>
        /// Page object whose MsuCameraNo property is bound to CameraNoProperty in Initialize.
        /// </summary>
        private object m_msu;
        /// <summary>
        /// Camera whose values the items are bound to; -1 means none, and SetCameraNo and
        /// AddBindingCollection build bindings only when it is 0 or more.
        /// </summary>
        private int m_cameraNo = -1;
        /// <summary>
        /// Defers rebinding after a camera number change; its Tag holds the number waiting to be
        /// applied.
        /// </summary>
        private DispatcherTimer m_cameraChangeTimer;

        /// <summary>
        ///  コンストラクタ
        /// </summary>
        public MsuGammaPanelControl()
        {
            InitializeComponent();
        }

        /// <summary>
        ///  初期化
        /// </summary>
        /// <param name="cna">CNAライブラリ</param>
        /// <param name="msu">MsuPage(VMsuPage)</param>
        public void Initialize(Cnalib cna, object msu)
        {
            m_cna = cna;
            m_msu = msu;
            // Created here, so Initialize has to run before the first camera number change reaches
            // OnCameraNoChanged, which starts this timer.
            m_cameraChangeTimer = new DispatcherTimer ();
            m_cameraChangeTimer.Tick += new System.EventHandler(CameraChangeTimer_Tick);
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);
            //
            // CameraNoのバインド            // カメラ番号の切替え報は突発的に送信されるパケットがあるため、
            // それを受信した場合、処理に時間がかかるとパネル毎の処理が入り
            // 次のメッセージに影響が出る可能性がある。
            //
            Binding cameraNoBinding = new Binding(@"MsuCameraNo");
            cameraNoBinding.Source = m_msu;
            cameraNoBinding.Mode = BindingMode.OneWay;
            // The timer already exists at this point, which matters because setting this binding
            // can fire OnCameraNoChanged at once if the page's number differs from -1.
            this.SetBinding( CameraNoProperty, cameraNoBinding );

            // The items start disabled and are enabled only through the Enable bindings that
            // SetCameraNo creates.
            GammaStep.Enable = false;
            Red.Enable = false;
            Green.Enable = false;
            Blue.Enable = false;
            Master.Enable = false;
        }

        /// <summary>
        ///  CNAライブラリを返す
        /// </summary>
        /// <returns>CNAライブラリ</returns>
        public Cnalib GetCna()
        {
            return m_cna;
        }

        /// <summary>
        ///  パネル名を返す(Align,Setup,MEMO/PTZ,ColorTemperature等)
        /// </summary>
        /// <returns>パネル名</returns>
        public string GetPanelName()
        {
            return @"Gamma";
        }

        /// <summary>
        /// パネルIdを返す(Align,Setup,MEMO_PTZ,ColorTemperature等)
        /// </summary>
        /// <returns>パネルId</returns>
        public PanelId GetPanelId()
        {
            return PanelId.PI_GAMMA;
        }

        /// <summary>
        ///  カメラ番号の取得
        /// </summary>
        /// <returns>カメラ番号(0〜)</returns>
        public int GetCameraNo()
        {
            // Returns the number last applied by SetCameraNo, which can lag the bound property
            // until the timer has ticked.
            return m_cameraNo;
        }

        /// <summary>
        ///  CameraNoプロパティ変更を通知する内部処理
        /// </summary>
        /// <remarks>
        /// カメラ番号の変化をキャプチャーする。
        /// </remarks>
        /// <param name="obj"></param>
        /// <param name="args"></param>
        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuGammaPanelControl panelControl = (MsuGammaPanelControl)obj;
            // The callback only stores the number and starts the timer, so the rebinding runs
            // later on the dispatcher; if several changes arrive first, each overwrites Tag and
            // the tick applies the last one.
            int cameraNo = (int)obj.GetValue(CameraNoProperty);
            panelControl.m_cameraChangeTimer.Tag = cameraNo;
            panelControl.m_cameraChangeTimer.Start();
        }

        /// <summary>
        /// カメラ番号切替え確定処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            DispatcherTimer dt = sender as DispatcherTimer;
            // Stopping first makes each start a single tick; the next camera change starts the
            // timer again.
            dt.Stop();
            int newCameraNo = (int)dt.Tag;
            SetCameraNo(newCameraNo);
        }

        /// <summary>
        ///  カメラ番号の設定
        /// </summary>
        /// <param name="cameraNo">カメラ番号(0〜)</param>
        private void SetCameraNo(int cameraNo)
        {
            // Stored before any binding is built because AddBindingCollection reads m_cameraNo,
            // not the parameter.
            m_cameraNo = cameraNo;
            //
            // GammaStepのTextBoxのバインド解除
            //
            if (BindingOperations.IsDataBound(GammaStep.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(GammaStep.TextBoxControl, TextBox.TextProperty);
            }

            // GammaStep is an MsuNormalItemControl while the other four are MsuAnalogItemControl,
            // so each type's own EnableProperty is cleared and bound.
            if (BindingOperations.IsDataBound(GammaStep, MsuNormalItem.MsuNormalItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(GammaStep, MsuNormalItem.MsuNormalItemControl.EnableProperty);
            }
            //
            // RedのTextBoxのバインド解除
            //
            if (BindingOperations.IsDataBound(Red.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(Red.TextBoxControl, TextBox.TextProperty);
            }
            //
            // Redのバインド解除
            //
            if (BindingOperations.IsDataBound(Red, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(Red, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            }
            //
            // GreenのTextBoxのバインド解除
            //
            if (BindingOperations.IsDataBound(Green.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(Green.TextBoxControl, TextBox.TextProperty);
            }
            //
            // Greenのバインド解除
            //
            if (BindingOperations.IsDataBound(Green, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(Green, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            }
            //
            // BlueのTextBoxのバインド解除
            //
            if (BindingOperations.IsDataBound(Blue.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(Blue.TextBoxControl, TextBox.TextProperty);
            }
            //
            // Blueのバインド解除
            //
            if (BindingOperations.IsDataBound(Blue, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(Blue, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            }
            //
            // MasterのTextBoxのバインド解除
            //
            if (BindingOperations.IsDataBound(Master.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(Master.TextBoxControl, TextBox.TextProperty);
            }
            //
            // Masterのバインド解除
            //
            if (BindingOperations.IsDataBound(Master, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(Master, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            }

            // With a negative number all items are left without bindings; otherwise the number
            // indexes CnaValueArray for every binding below.
            if (m_cameraNo >= 0)
            {
                //
                // GammaStepのTextBoxのデータ同期設定
                //
                Binding gammaStepBinding = new Binding("GammaStep");
                gammaStepBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                gammaStepBinding.Mode = BindingMode.OneWay;
                // The step value goes through ByteToMasterGammaSelectConverter, while the four
                // levels below use ShortToNormalPaintDataConverter.
                gammaStepBinding.Converter = new Telririx.Common.MsuConverter.ByteToMasterGammaSelectConverter();
                BindingOperations.SetBinding(GammaStep.TextBoxControl, TextBox.TextProperty, gammaStepBinding);
                //
                // GammaStepのEnableプロパティのデータ同期設定
                //
                MultiBinding gammaStepEnableBinding = new MultiBinding();
                Collection<BindingBase> gammaStepCollection = gammaStepEnableBinding.Bindings;
                // The enable state combines the five connection and state flags with the step
                // value itself, and EnableMultiValueConverter turns them into one result.
                AddBindingCollection(gammaStepCollection, "GammaStep");
                gammaStepEnableBinding.Converter = new Telririx.Common.MsuConverter.EnableMultiValueConverter();
                gammaStepEnableBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(GammaStep, MsuNormalItem.MsuNormalItemControl.EnableProperty, gammaStepEnableBinding);
                //
                // RedのTextBoxのデータ同期設定
                //
                Binding redBinding = new Binding("GammaR");
                // Red, Green, Blue and Master follow the same pattern as GammaStep and differ only
                // in the property name and converter.
                redBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                redBinding.Mode = BindingMode.OneWay;
                redBinding.Converter = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(Red.TextBoxControl, TextBox.TextProperty, redBinding);
                //
                // RedのEnableプロパティのデータ同期設定
                //
                MultiBinding redEnableBinding = new MultiBinding();
                Collection<BindingBase> redCollection = redEnableBinding.Bindings;
                AddBindingCollection(redCollection, "GammaR");
                redEnableBinding.Converter = new Telririx.Common.MsuConverter.EnableMultiValueConverter();
                redEnableBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(Red, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty, redEnableBinding);

                //
                // GreenのTextBoxのデータ同期設定
                //
                Binding greenBinding = new Binding("GammaG");
                greenBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                greenBinding.Mode = BindingMode.OneWay;
                greenBinding.Converter = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(Green.TextBoxControl, TextBox.TextProperty, greenBinding);
                //
                // GreenのEnableプロパティのデータ同期設定
                //
                MultiBinding greenEnableBinding = new MultiBinding();
                Collection<BindingBase> greenCollection = greenEnableBinding.Bindings;
                AddBindingCollection(greenCollection, "GammaG");
                greenEnableBinding.Converter = new Telririx.Common.MsuConverter.EnableMultiValueConverter();
                greenEnableBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(Green, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty, greenEnableBinding);

                //
                // BlueのTextBoxのデータ同期設定
                //
                Binding blueBinding = new Binding("GammaB");
                blueBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                blueBinding.Mode = BindingMode.OneWay;
                blueBinding.Converter = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(Blue.TextBoxControl, TextBox.TextProperty, blueBinding);
                //
                // BlueのEnableプロパティのデータ同期設定
                //
                MultiBinding blueEnableBinding = new MultiBinding();
                Collection<BindingBase> blueCollection = blueEnableBinding.Bindings;
                AddBindingCollection(blueCollection, "GammaB");
                blueEnableBinding.Converter = new Telririx.Common.MsuConverter.EnableMultiValueConverter();
                blueEnableBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(Blue, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty, blueEnableBinding);

                //
                // MasterのTextBoxのデータ同期設定
                //
                Binding masterBinding = new Binding("GammaMaster");
                masterBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                masterBinding.Mode = BindingMode.OneWay;
                masterBinding.Converter = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(Master.TextBoxControl, TextBox.TextProperty, masterBinding);
                //
                // MasterのEnableプロパティのデータ同期設定
                //
                MultiBinding masterEnableBinding = new MultiBinding();
                Collection<BindingBase> masterCollection = masterEnableBinding.Bindings;
                AddBindingCollection(masterCollection, "GammaMaster");
                masterEnableBinding.Converter = new Telririx.Common.MsuConverter.EnableMultiValueConverter();
                masterEnableBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(Master, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty, masterEnableBinding);
            }
        }
        /// <summary>
        /// Adds bindings in a fixed order: Connect, CameraPower, ReservePanelActive, Parallel,
        /// ReserveIrisMbActive, then the optional value. A MultiBinding hands the values to its
        /// converter in this order, so reordering them changes what EnableMultiValueConverter
        /// receives. With a negative camera number nothing is added.
        /// </summary>
        private void AddBindingCollection( Collection <BindingBase> bindings, string propertyName )
        {
            if ( m_cameraNo >= 0 )
            {
                //
                // Connect
                //
                Binding connectBinding = new Binding("Connect");
                connectBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                connectBinding.Mode = BindingMode.OneWay;
                bindings.Add(connectBinding);

                //
                // CameraPower
                //
                Binding cameraPowerBinding = new Binding("CameraPower");
                cameraPowerBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                cameraPowerBinding.Mode = BindingMode.OneWay;
                bindings.Add(cameraPowerBinding);
                //
                // ReservePanelActive
                //
                Binding reservePanelActiveBinding = new Binding("ReservePanelActive");
                reservePanelActiveBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                reservePanelActiveBinding.Mode = BindingMode.OneWay;
                bindings.Add(reservePanelActiveBinding);
                //
                // Parallel
                //
                Binding parallelBinding = new Binding("Parallel");
                parallelBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                parallelBinding.Mode = BindingMode.OneWay;
                bindings.Add(parallelBinding);
                //
                // ReserveIrisMbActive
                //
                Binding reserveIrisMbActiveBinding = new Binding("ReserveIrisMbActive");
                reserveIrisMbActiveBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                reserveIrisMbActiveBinding.Mode = BindingMode.OneWay;
                bindings.Add(reserveIrisMbActiveBinding);
                // A null or empty name leaves the collection with only the five state bindings.
                if (!string.IsNullOrEmpty(propertyName))
                {
                    Binding valueBinding = new Binding(propertyName);
                    valueBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                    valueBinding.Mode = BindingMode.OneWay;
                    bindings.Add(valueBinding);
                }
            }
        }

        //--------------------------------------------------------------------
        // GammaStep
        //--------------------------------------------------------------------
        private void GammaStep_ChangeRel(short value)
        {
            //
            // パラメータの値は無視し、ハードウェアで決められたパターンで送信する
            //  0x80 = UP
            //  0x40 = Down
            //
            if (value > 0)
            {
                // Only the sign of value matters, and zero counts as Down: 5 sends 0x80, while 0
                // or -3 sends 0x40, always with the Absolute modifier.
                m_cna.SendGammaStepCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.INC_COM_DATA, null, false);   // 0x80 = UP
            }
            else
            {
                m_cna.SendGammaStepCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.DEC_COM_DATA, null, false);   // 0x40 = Down
            }
        }


        //--------------------------------------------------------------------
        // R
        //--------------------------------------------------------------------
        private void Red_ChangeRel(short value)
        {
            // The red, green, blue and master handlers pass value unchanged to the library,
            // differing only in the modifier: Relative here, Absolute in ChangeAbs, and Clear with
            // a value of 0 in Clear.
            m_cna.SendGammaRCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }
        private void Red_ChangeAbs(short value)
        {
            m_cna.SendGammaRCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }
        private void Red_Clear()
        {
            m_cna.SendGammaRCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        //--------------------------------------------------------------------
        // G
        //--------------------------------------------------------------------
        private void Green_ChangeRel(short value)
        {
            m_cna.SendGammaGCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }
        private void Green_ChangeAbs(short value)
        {
            m_cna.SendGammaGCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }
        private void Green_Clear()
        {
            m_cna.SendGammaGCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        //--------------------------------------------------------------------
        // B
        //--------------------------------------------------------------------
        private void Blue_ChangeRel(short value)
        {
            m_cna.SendGammaBCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }
        private void Blue_ChangeAbs(short value)
        {
            m_cna.SendGammaBCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }
        private void Blue_Clear()
        {
            m_cna.SendGammaBCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        //--------------------------------------------------------------------
        // M
        //--------------------------------------------------------------------
        private void Master_ChangeRel(short value)
        {
            m_cna.SendGammaMasterCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }
        private void Master_ChangeAbs(short value)
        {
            m_cna.SendGammaMasterCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }
        private void Master_Clear()
        {
            m_cna.SendGammaMasterCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        //--------------------------------------------------------------------
        private void ClearPanel()
        {
            // Both the caption and the question text come from application resources.
            var title = (string)Application.Current.FindResource("AllClearCaption");

            // Only OK sends anything; any other result leaves all four levels untouched.
            if (CommonControls.MessageBoxBlackWindow.Show((string)Application.Current.FindResource("AnalogClearPanelInquireMessage"), title, MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                Red_Clear();
                // Each Sleep blocks the calling thread for 18 ms, so the four clears go out in the
                // order red, green, blue, master, at least 18 ms apart and about 54 ms in total.
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                Green_Clear();
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                Blue_Clear();
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                Master_Clear();
            }
        }
    }
}
