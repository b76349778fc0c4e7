/*
 * Shows one camera's black gamma values from a Cnalib instance and turns user actions on the panel
 * into commands. Initialize stores the library and hides the labels. SetCameraNo then clears the
 * old bindings and, from a pool thread, rebinds each widget on the UI dispatcher to the chosen
 * CnaValueArray entry, with enable state taken from connection and status flags. The handlers send
 * on/off, range and level commands through the same library, ClearPanel sends clear commands after
 * the user confirms, and CopyPanel packs the source camera's valid values into command buffers and
 * resends them to the cameras the user picks. Initialize must run before SetCameraNo, because
 * every binding and send reads m_cna.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using Telririx.Common.CommandPanelIF;
using Telririx.Msupc1;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// MsuOverviewBlackGammaParameterControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuOverviewBlackGammaParameterControl : UserControl, ICommandPanel
    {
        /// <summary>
        /// Library instance that every binding and command goes through; set once by Initialize and
        /// set back to null by Uninitialize.
        /// </summary>
        private Cnalib m_cna;

        /// <summary>
        /// Index into m_cna.CnaValueArray for the bound camera; -1 means no camera, and every
        /// binding, rebind and copy step checks for a value of at least zero before indexing.
        /// </summary>
        private int m_cameraNo = -1;

        /// <summary>
        /// 初期化済みフラグを取得する。
        /// </summary>
        public bool IsInitializedPrmCtrl { get; internal set; }


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MsuOverviewBlackGammaParameterControl()
        {
            // Creates the named child controls from the XAML; they stay unusable until Initialize
            // runs.
            InitializeComponent();
        }

        #region ICommandPanel メンバー

        /// <summary>
        /// 初期化する。
        /// </summary>
        /// <param name="cna"></param>
        public void Initialize(Cnalib cna)
        {
            // A second call is ignored, so a different Cnalib is only taken after Uninitialize has
            // cleared the flag.
            if (this.IsInitializedPrmCtrl) return;

            // The step table assigned next is the same array ByteToRangeConverter uses, so the
            // range menu's steps and the range button's converted text come from one source.
            this.m_cna = cna;

            // MsuSdiRangeごとのステップを設定する
            this.Range.StepDataArray = ByteToRangeConverter.m_steps;

            // 各種ラベルの初期化を行う。
            this.btnBlackGamma.Enable = false;
            // Every widget starts disabled; SetCameraNo later replaces these local values with
            // Enable bindings once a camera is chosen.
            this.Range.Enable = false;
            this.Red.Enable = false;
            this.Green.Enable = false;
            this.Blue.Enable = false;
            this.Master.Enable = false;

            // Labels are collapsed on all six widgets, so only the value parts of the items take
            // up space in the StackPanel.
            this.btnBlackGamma.LabelVisibility = Visibility.Collapsed;
            this.Range.LabelControl.Visibility = System.Windows.Visibility.Collapsed;
            this.Red.LabelControl.Visibility = System.Windows.Visibility.Collapsed;
            this.Blue.LabelControl.Visibility = System.Windows.Visibility.Collapsed;
            this.Green.LabelControl.Visibility = System.Windows.Visibility.Collapsed;
            this.Master.LabelControl.Visibility = System.Windows.Visibility.Collapsed;

            // Set last, so the flag is only on once every widget has been set up.
            this.IsInitializedPrmCtrl = true;       // 初期化済フラグON
        }

        /// <summary>
        /// 初期化を解除する。
        /// </summary>
        public void Uninitialize()
        {
            // Does nothing if Initialize has not run, so repeated calls are harmless.
            if (this.IsInitializedPrmCtrl)
            {
                m_cna = null;
                // Passing -1 clears all bindings and disables the widgets; rebind callbacks still
                // queued by an earlier SetCameraNo read -1 when they run and skip their work, so
                // they never index the library set to null just above.
                this.SetCameraNo(-1);
                this.IsInitializedPrmCtrl = false;       // 初期化済フラグOFF
            }
        }

        /// <summary>
        /// Cnalibを取得する。
        /// </summary>
        /// <returns></returns>
        public Cnalib GetCna()
        {
            // Returns null before Initialize and after Uninitialize.
            return this.m_cna;
        }

        /// <summary>
        /// 名称を取得する。
        /// </summary>
        /// <returns></returns>
        public string GetPanelName()
        {
            return "Black Gamma";
        }

        /// <summary>
        /// パネルIDを取得する。
        /// </summary>
        /// <returns></returns>
        public PanelId GetPanelId()
        {
            // Fixed identifier for this panel type, the same for every instance.
            return PanelId.PI_OVERVIEW_BLACK_GAMMA;
        }

        /// <summary>
        /// カメラNoを取得する。
        /// </summary>
        /// <returns></returns>
        public int GetCameraNo()
        {
            // Returns -1 while no camera is bound.
            return this.m_cameraNo;
        }

        /// <summary>
        /// カメラNoを設定する。
        /// </summary>
        /// <param name="cameraNo"></param>
        public void SetCameraNo(int cameraNo)
        {
            // Stored before anything else, because the queued callbacks below read this field when
            // they run, not the argument; if another call changes it first, only the newest camera
            // gets bound.
            this.m_cameraNo = cameraNo;

            // 変更前のカメラのバインドを解除する
            this.btnBlackGamma.Enable = false;   // BlackGammaボタン
            // Disabling first keeps the widgets from accepting input for the old camera while
            // bindings are being swapped.
            this.Range.Enable = false; // 入力ﾚﾝｼﾞ
            this.Red.Enable = false;   // Red
            this.Green.Enable = false; // Green
            this.Blue.Enable = false;  // Blue
            this.Master.Enable = false; // Master

            // Each binding is cleared only if present, so the first call and calls with -1 pass
            // through without error; clearing the Enable bindings here is what lets the local
            // Enable = false values above take effect.
            if (BindingOperations.IsDataBound(this.btnBlackGamma, MsuRadioItem.MsuRadioItemControl.StateProperty))
            {
                BindingOperations.ClearBinding(this.btnBlackGamma, MsuRadioItem.MsuRadioItemControl.StateProperty);
            }

            if (BindingOperations.IsDataBound(this.btnBlackGamma, MsuRadioItem.MsuRadioItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.btnBlackGamma, MsuRadioItem.MsuRadioItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(this.Range, MsuStepItem.MsuStepItemControl.ButtonContentProperty))
            {
                BindingOperations.ClearBinding(this.Range, MsuStepItem.MsuStepItemControl.ButtonContentProperty);
            }

            if (BindingOperations.IsDataBound(this.Range, MsuStepItem.MsuStepItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.Range, MsuStepItem.MsuStepItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(this.Range, MsuStepItem.MsuStepItemControl.MenuZoomScaleProperty))
            {
                BindingOperations.ClearBinding(this.Range, MsuStepItem.MsuStepItemControl.MenuZoomScaleProperty);
            }

            // For the analog items the value binding is on the inner TextBox's Text, while the
            // Enable binding is on the item itself, so both targets have to be cleared.
            if (BindingOperations.IsDataBound(this.Master.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.Master.TextBoxControl, TextBox.TextProperty);
            }

            if (BindingOperations.IsDataBound(this.Master, MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.Master, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(this.Red.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.Red.TextBoxControl, TextBox.TextProperty);
            }

            if (BindingOperations.IsDataBound(this.Red, MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.Red, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(this.Green.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.Green.TextBoxControl, TextBox.TextProperty);
            }

            if (BindingOperations.IsDataBound(this.Green, MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.Green, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(this.Blue.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.Blue.TextBoxControl, TextBox.TextProperty);
            }

            if (BindingOperations.IsDataBound(this.Blue, MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.Blue, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            }

            // New bindings are made later from a pool thread that goes back to the UI thread six
            // times, so SetCameraNo returns at once with every widget disabled; each
            // Dispatcher.Invoke blocks the pool thread until its block has run on the UI thread.
            ThreadPool.QueueUserWorkItem(new WaitCallback(delegate(object obj)
            {
                this.Dispatcher.Invoke(new Action(delegate()
                {
                    // Checked again inside each block, because the camera number may have changed
                    // to -1 between queuing and running.
                    if (this.m_cameraNo >= 0)
                    {
                        // One-way only: the on/off state is shown from the library's value and
                        // never written back; clicks go out as commands instead.
                        Binding bindBlackGammaOn = new Binding("BlackgammaOn");
                        bindBlackGammaOn.Source = m_cna.CnaValueArray[this.m_cameraNo];
                        bindBlackGammaOn.Mode = BindingMode.OneWay;
                        bindBlackGammaOn.Converter = new CnaBoolValueToRadioStateConverter();

                        BindingOperations.SetBinding(this.btnBlackGamma, MsuRadioItem.MsuRadioItemControl.StateProperty, bindBlackGammaOn);

                        // Enable is computed by EnableMultiValueConverter from five status flags
                        // plus the bound value itself, in the order AddBindingCollection adds
                        // them.
                        MultiBinding multi = new MultiBinding();
                        Collection<BindingBase> multiBindings = multi.Bindings;
                        this.AddBindingCollection(multiBindings, "BlackgammaOn");

                        multi.Converter = new EnableMultiValueConverter();
                        multi.Mode = BindingMode.OneWay;

                        BindingOperations.SetBinding(this.btnBlackGamma, MsuRadioItem.MsuRadioItemControl.EnableProperty, multi);
                    }
                }));

                this.Dispatcher.Invoke(new Action(delegate()
                {
                    if (this.m_cameraNo >= 0)
                    {
                        // The range byte is turned into button text by ByteToRangeConverter, the
                        // same converter whose m_steps table Initialize gave to the step control.
                        Binding bind_cameraRange = new Binding("BlackgammaRgbRange");
                        bind_cameraRange.Source = m_cna.CnaValueArray[this.m_cameraNo];
                        bind_cameraRange.Mode = BindingMode.OneWay;
                        bind_cameraRange.Converter = new ByteToRangeConverter();

                        BindingOperations.SetBinding(this.Range, MsuStepItem.MsuStepItemControl.ButtonContentProperty, bind_cameraRange);

                        MultiBinding multi = new MultiBinding();
                        Collection<BindingBase> multiBindings = multi.Bindings;
                        this.AddBindingCollection(multiBindings, "BlackgammaRgbRange");

                        multi.Converter = new EnableMultiValueConverter();
                        multi.Mode = BindingMode.OneWay;

                        BindingOperations.SetBinding(this.Range, MsuStepItem.MsuStepItemControl.EnableProperty, multi);


                        // ZoomScale is read from the Cnalib object itself, not from the per-camera
                        // entry, so the menu scale is shared by every camera.
                        Binding bind_paintdataInfo = new Binding("ZoomScale");
                        bind_paintdataInfo.Source = m_cna;
                        bind_paintdataInfo.Mode = BindingMode.OneWay;

                        // This binding has no enable part; MenuZoomScale only follows the
                        // library's scale.
                        BindingOperations.SetBinding(this.Range, MsuStepItem.MsuStepItemControl.MenuZoomScaleProperty, bind_paintdataInfo);
                    }
                }));

                this.Dispatcher.Invoke(new Action(delegate()
                {
                    if (this.m_cameraNo >= 0)
                    {
                        // Master, Red, Green and Blue follow the same pattern: a short value shown
                        // through ShortToNormalPaintDataConverter in the item's TextBox, plus an
                        // Enable multi-binding keyed on the same property.
                        Binding bind_master = new Binding("BlackgammaMaster");
                        bind_master.Source = m_cna.CnaValueArray[this.m_cameraNo];
                        bind_master.Mode = BindingMode.OneWay;
                        bind_master.Converter = new ShortToNormalPaintDataConverter();
                        BindingOperations.SetBinding(this.Master.TextBoxControl, TextBox.TextProperty, bind_master);

                        MultiBinding multi = new MultiBinding();
                        Collection<BindingBase> multiBindings = multi.Bindings;
                        this.AddBindingCollection(multiBindings, "BlackgammaMaster");

                        multi.Converter = new EnableMultiValueConverter();
                        multi.Mode = BindingMode.OneWay;

                        BindingOperations.SetBinding(this.Master, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, multi);
                    }
                }));

                this.Dispatcher.Invoke(new Action(delegate()
                {
                    if (this.m_cameraNo >= 0)
                    {
                        Binding bind_r = new Binding("BlackgammaR");
                        bind_r.Source = m_cna.CnaValueArray[this.m_cameraNo];
                        bind_r.Mode = BindingMode.OneWay;
                        bind_r.Converter = new ShortToNormalPaintDataConverter();
                        BindingOperations.SetBinding(this.Red.TextBoxControl, TextBox.TextProperty, bind_r);

                        MultiBinding multi = new MultiBinding();
                        Collection<BindingBase> multiBindings = multi.Bindings;
                        this.AddBindingCollection(multiBindings, "BlackgammaR");

                        multi.Converter = new EnableMultiValueConverter();
                        multi.Mode = BindingMode.OneWay;

                        BindingOperations.SetBinding(this.Red, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, multi);
                    }
                }));

                this.Dispatcher.Invoke(new Action(delegate()
                {
                    if (this.m_cameraNo >= 0)
                    {
                        Binding bind_g = new Binding("BlackgammaG");
                        bind_g.Source = m_cna.CnaValueArray[this.m_cameraNo];
                        bind_g.Mode = BindingMode.OneWay;
                        bind_g.Converter = new ShortToNormalPaintDataConverter();
                        BindingOperations.SetBinding(this.Green.TextBoxControl, TextBox.TextProperty, bind_g);

                        MultiBinding multi = new MultiBinding();
                        Collection<BindingBase> multiBindings = multi.Bindings;
                        this.AddBindingCollection(multiBindings, "BlackgammaG");

                        multi.Converter = new EnableMultiValueConverter();
                        multi.Mode = BindingMode.OneWay;

                        BindingOperations.SetBinding(this.Green, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, multi);
                    }
                }));

                this.Dispatcher.Invoke(new Action(delegate()
                {
                    if (this.m_cameraNo >= 0)
                    {
                        Binding bind_b = new Binding("BlackgammaB");
                        bind_b.Source = m_cna.CnaValueArray[this.m_cameraNo];
                        bind_b.Mode = BindingMode.OneWay;
                        bind_b.Converter = new ShortToNormalPaintDataConverter();
                        BindingOperations.SetBinding(this.Blue.TextBoxControl, TextBox.TextProperty, bind_b);

                        MultiBinding multi = new MultiBinding();
                        Collection<BindingBase> multiBindings = multi.Bindings;
                        this.AddBindingCollection(multiBindings, "BlackgammaB");

                        multi.Converter = new EnableMultiValueConverter();
                        multi.Mode = BindingMode.OneWay;

                        BindingOperations.SetBinding(this.Blue, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, multi);
                    }
                }));
            }));
        }

        /// <summary>
        /// Fills a MultiBinding's list with one-way bindings to the current camera's Connect,
        /// CameraPower, ReservePanelActive, Parallel and ReserveIrisMbActive, then the named value,
        /// always in that order, so the converter gets values at fixed positions.
        /// </summary>
        private void AddBindingCollection(Collection<BindingBase> bindings, string propertyName)
        {
            // With no camera selected, nothing is added and the MultiBinding stays empty.
            if (m_cameraNo >= 0)
            {
                Binding bind_connect = new Binding("Connect");
                bind_connect.Source = m_cna.CnaValueArray[this.m_cameraNo];
                bind_connect.Mode = BindingMode.OneWay;

                bindings.Add(bind_connect);

                Binding bind_power = new Binding("CameraPower");
                bind_power.Source = m_cna.CnaValueArray[this.m_cameraNo];
                bind_power.Mode = BindingMode.OneWay;

                bindings.Add(bind_power);

                Binding bind_reservePanel = new Binding("ReservePanelActive");
                bind_reservePanel.Source = m_cna.CnaValueArray[this.m_cameraNo];
                bind_reservePanel.Mode = BindingMode.OneWay;

                bindings.Add(bind_reservePanel);

                Binding bind_parallel = new Binding("Parallel");
                bind_parallel.Source = m_cna.CnaValueArray[this.m_cameraNo];
                bind_parallel.Mode = BindingMode.OneWay;

                bindings.Add(bind_parallel);

                Binding bindReserveIrisMbActive = new Binding("ReserveIrisMbActive");
                bindReserveIrisMbActive.Source = m_cna.CnaValueArray[this.m_cameraNo];
                bindReserveIrisMbActive.Mode = BindingMode.OneWay;

                bindings.Add(bindReserveIrisMbActive);

                // A null or empty name leaves out the sixth binding, so the converter then
                // receives only the five status values.
                if (!string.IsNullOrEmpty(propertyName))
                {
                    Binding bind_cameraAllStatus = new Binding(propertyName);
                    bind_cameraAllStatus.Source = m_cna.CnaValueArray[this.m_cameraNo];
                    bind_cameraAllStatus.Mode = BindingMode.OneWay;

                    bindings.Add(bind_cameraAllStatus);
                }
            }
        }

        #endregion

        /// <summary>
        /// Sends the on/off state as an absolute value, addressed with m_cna.AllOn.
        /// </summary>
        private void btnBlackGamma_RadioButtonClick(bool on_off)
        {
            // コマンド送信
            m_cna.SendBlackgammaOnCom(m_cna.AllOn,
                    Telririx.Common.CnaClassLibrary.CommandModifier.CM_ABS,
                    on_off);
        }

        /// <summary>
        /// Sends the chosen step byte as an absolute range value, with the same m_cna.AllOn address
        /// as the other handlers.
        /// </summary>
        private void Range_ChangeStep(MsuStepItem.MsuStepItemControl sender, byte value)
        {
            // コマンド送信
            m_cna.SendBlackgammaRgbRangeCom(m_cna.AllOn,
                Telririx.Common.CnaClassLibrary.CommandModifier.CM_ABS,
                value, null);
        }


        /// <summary>
        /// Relative form: the short is sent with CommandModifier.CM_REL, as a change to the
        /// master level rather than a new level.
        /// </summary>
        private void Master_ChangeRel(short value)
        {
            // コマンド送信
            m_cna.SendBlackgammaMasterCom(m_cna.AllOn,
                    Telririx.Common.CnaClassLibrary.CommandModifier.CM_REL,
                    value, null);
        }

        /// <summary>
        /// Absolute form: the same command with CommandModifier.CM_ABS, so the short is sent as
        /// the level itself.
        /// </summary>
        private void Master_ChangeAbs(short value)
        {
            // コマンド送信
            m_cna.SendBlackgammaMasterCom(m_cna.AllOn,
                    Telririx.Common.CnaClassLibrary.CommandModifier.CM_ABS,
                    value, null);
        }

        /// <summary>
        /// Clear form: 0 is passed with CommandModifier.CM_CLEAR.
        /// </summary>
        private void Master_Clear()
        {
            // コマンド送信
            m_cna.SendBlackgammaMasterCom(m_cna.AllOn,
                    Telririx.Common.CnaClassLibrary.CommandModifier.CM_CLEAR, 0, null);
        }

        /// <summary>
        /// Red, Green and Blue each have the same three relative, absolute and clear handlers as
        /// Master, differing only in which Send method they call.
        /// </summary>
        private void Red_ChangeRel(short value)
        {
            // コマンド送信
            m_cna.SendBlackgammaRCom(m_cna.AllOn,
                    Telririx.Common.CnaClassLibrary.CommandModifier.CM_REL,
                    value, null);
        }

        private void Red_ChangeAbs(short value)
        {
            // コマンド送信
            m_cna.SendBlackgammaRCom(m_cna.AllOn,
                    Telririx.Common.CnaClassLibrary.CommandModifier.CM_ABS,
                    value, null);
        }

        private void Red_Clear()
        {
            // コマンド送信
            m_cna.SendBlackgammaRCom(m_cna.AllOn,
                    Telririx.Common.CnaClassLibrary.CommandModifier.CM_CLEAR, 0, null);
        }

        private void Green_ChangeRel(short value)
        {
            // コマンド送信
            m_cna.SendBlackgammaGCom(m_cna.AllOn,
                    Telririx.Common.CnaClassLibrary.CommandModifier.CM_REL,
                    value, null);
        }

        private void Green_ChangeAbs(short value)
        {
            // コマンド送信
            m_cna.SendBlackgammaGCom(m_cna.AllOn,
                    Telririx.Common.CnaClassLibrary.CommandModifier.CM_ABS,
                    value, null);
        }

        private void Green_Clear()
        {
            // コマンド送信
            m_cna.SendBlackgammaGCom(m_cna.AllOn,
                    Telririx.Common.CnaClassLibrary.CommandModifier.CM_CLEAR, 0, null);
        }

        private void Blue_ChangeRel(short value)
        {
            // コマンド送信
            m_cna.SendBlackgammaBCom(m_cna.AllOn,
                    Telririx.Common.CnaClassLibrary.CommandModifier.CM_REL,
                    value, null);
        }

        private void Blue_ChangeAbs(short value)
        {
            // コマンド送信
            m_cna.SendBlackgammaBCom(m_cna.AllOn,
                    Telririx.Common.CnaClassLibrary.CommandModifier.CM_ABS,
                    value, null);
        }

        private void Blue_Clear()
        {
            // コマンド送信
            m_cna.SendBlackgammaBCom(m_cna.AllOn,
                    Telririx.Common.CnaClassLibrary.CommandModifier.CM_CLEAR, 0, null);
        }

        /// <summary>
        /// パネル値をクリアする。
        /// </summary>
        private void ClearPanel()
        {
            // FindResource throws if either resource key is missing, before any dialog is shown.
            string captionAllClear = (string)Application.Current.FindResource("AllClearCaption");
            MessageBoxResult result = CommonControls.MessageBoxBlackWindow.Show(
                (string)Application.Current.FindResource("AnalogClearPanelInquireMessage"),
                captionAllClear,
                MessageBoxButton.OKCancel);
            // Cancel or closing the dialog sends nothing.
            if (result == MessageBoxResult.OK)
            {
                // Master, Red, Green and Blue are cleared in that order with an 18 ms pause
                // between sends, which blocks the calling thread for about 54 ms in all.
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
        /// COPY TOメニュー項目のクリック処理
        /// </summary>
        private void CopyPanel()
        {
            // The cast to App is only used to make the main window the dialog's owner, so the
            // dialog is centred on it and does not appear in the taskbar.
            App currApp = (App)Application.Current;
            // Nothing happens with no camera bound, because the source values come from
            // CnaValueArray[m_cameraNo].
            if (this.m_cameraNo >= 0)
            {
                OverviewCopyToWindow copyWindow = new OverviewCopyToWindow(this.m_cameraNo, this.m_cna);
                copyWindow.Owner = currApp.MainWindow;
                copyWindow.ShowInTaskbar = false;
                copyWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                // ダイアログ表示し、OKならば、OverviewCopyToCheckOn に設定されたカメラNoに
                // 表示中の値を送る。
                if (copyWindow.ShowDialog() == true)
                {
                    // OverviewCopyToCheckOn holds the camera numbers picked in the dialog; null or
                    // an empty array ends the copy without sending anything.
                    int[] cams = copyWindow.OverviewCopyToCheckOn;
                    if (cams == null || cams.Count() < 1)
                    {
                        return;
                    }

                    // Command building and sending run on a pool thread, so the 50 ms pauses
                    // between sends never block the UI.
                    Cnalib srcCna = m_cna;
                    int srcCameraNo = m_cameraNo;
                    ThreadPool.QueueUserWorkItem(new WaitCallback(delegate(object obj2)
                    {
                        Cnalib m_cna = srcCna;
                        int m_cameraNo = srcCameraNo;
                        // 表示中の値から、コマンドを作成する。
                        System.Collections.Generic.List<byte[]> coms = new System.Collections.Generic.List<byte[]>();
                        // A disconnected source camera adds no buffers, so the count check further
                        // down returns without sending.
                        if (m_cna.CnaValueArray[m_cameraNo].Connect)
                        {
                            // Buffers are fixed at 61 bytes; com[0] starts at zero, and the loops
                            // treat a nonzero com[0] as a buffer that holds data.
                            byte[] com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
                            com[0] = 0;
                            // Only values whose m_valid flag is set are copied, each as an
                            // absolute command built with the source camera number as address.
                            if (m_cna.CnaValueArray[m_cameraNo].BlackgammaOn.m_valid)
                            {
                                // The Send overload that takes a buffer writes into com. A false
                                // return while com[0] is nonzero moves the buffer into coms and
                                // retries the same value into a fresh buffer. A true return, or a
                                // false one with com[0] still zero, ends the loop. For example, if
                                // the Master value does not fit the buffer, the first buffer is
                                // saved and Master is written again at the start of the second.
                                while (!m_cna.SendBlackgammaOnCom(
                                    (AddressModifier)m_cameraNo,
                                    CommandModifier.CM_ABS,
                                    m_cna.CnaValueArray[m_cameraNo].BlackgammaOn.m_value, com) && com[0] > 0)
                                {
                                    AddComsAndNewCom(coms, ref com);
                                }
                            }

                            // Range, Master, Red, Green and Blue follow in that fixed order, each
                            // written into the same running buffer as the value before it.
                            if (m_cna.CnaValueArray[m_cameraNo].BlackgammaRgbRange.m_valid)
                            {
                                while (!m_cna.SendBlackgammaRgbRangeCom(
                                    (AddressModifier)m_cameraNo,
                                    CommandModifier.CM_ABS,
                                    m_cna.CnaValueArray[m_cameraNo].BlackgammaRgbRange.m_value, com) && com[0] > 0)
                                {
                                    AddComsAndNewCom(coms, ref com);
                                }
                            }

                            if (m_cna.CnaValueArray[m_cameraNo].BlackgammaMaster.m_valid)
                            {
                                while (!m_cna.SendBlackgammaMasterCom(
                                    (AddressModifier)m_cameraNo,
                                    CommandModifier.CM_ABS,
                                    m_cna.CnaValueArray[m_cameraNo].BlackgammaMaster.m_value, com) && com[0] > 0)
                                {
                                    AddComsAndNewCom(coms, ref com);
                                }
                            }

                            if (m_cna.CnaValueArray[m_cameraNo].BlackgammaR.m_valid)
                            {
                                while (!m_cna.SendBlackgammaRCom(
                                    (AddressModifier)m_cameraNo,
                                    CommandModifier.CM_ABS,
                                    m_cna.CnaValueArray[m_cameraNo].BlackgammaR.m_value, com) && com[0] > 0)
                                {
                                    AddComsAndNewCom(coms, ref com);
                                }
                            }

                            if (m_cna.CnaValueArray[m_cameraNo].BlackgammaG.m_valid)
                            {
                                while (!m_cna.SendBlackgammaGCom(
                                (AddressModifier)m_cameraNo,
                                CommandModifier.CM_ABS,
                                m_cna.CnaValueArray[m_cameraNo].BlackgammaG.m_value, com) && com[0] > 0)
                                {
                                    AddComsAndNewCom(coms, ref com);
                                }
                            }

                            if (m_cna.CnaValueArray[m_cameraNo].BlackgammaB.m_valid)
                            {
                                while (!m_cna.SendBlackgammaBCom(
                                    (AddressModifier)m_cameraNo,
                                    CommandModifier.CM_ABS,
                                    m_cna.CnaValueArray[m_cameraNo].BlackgammaB.m_value, com) && com[0] > 0)
                                {
                                    AddComsAndNewCom(coms, ref com);
                                }
                            }

                            // The last, partly filled buffer is only kept if something was written
                            // into it.
                            if (com[0] > 0)
                            {
                                coms.Add(com);
                            }
                        }

                        // Nothing is sent when no value was valid or the source was disconnected.
                        if (coms.Count() <= 0)
                        {
                            return;
                        }

                        // 送信するカメラNoに、コマンドを再設定して、コマンドを送信する。
                        foreach (int toCam in cams)
                        {
                            // The source camera itself is skipped, and both cameras' Connect flags
                            // are checked again at send time for each target. For example, with
                            // targets {1, 2, 3} and source 2, only cameras 1 and 3 receive the
                            // commands.
                            if (toCam != m_cameraNo
                                && m_cna.CnaValueArray[m_cameraNo].Connect
                                && m_cna.CnaValueArray[toCam].Connect)
                            {
                                // Every buffer goes to every target in the order it was built;
                                // with two buffers and two targets that is four sends about 200 ms
                                // apart.
                                foreach (byte[] com in coms)
                                {
                                    if (com != null)
                                    {
                                        // Byte 3 is overwritten with the target camera number in
                                        // the shared buffer, so each target's pass changes the
                                        // same arrays the next pass reuses.
                                        com[3] = (byte)toCam;
                                        m_cna.SendCom(com);
                                        // A 50 ms pause follows every send, including the last
                                        // one.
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
        /// Saves the current buffer into coms and replaces the caller's reference with a new empty
        /// 61-byte buffer, so the saved array is never written to again by the Send loops.
        /// </summary>
        private void AddComsAndNewCom(System.Collections.Generic.List<byte[]> coms, ref byte[] com)
        {
            coms.Add(com);
            // Setting com[0] to zero marks the new buffer as empty, which the loop condition and
            // the final com[0] > 0 check depend on.
            com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
            com[0] = 0;
        }
    }
}
