/*
 * Keeps five analog items in step with the selected camera's phase values and sends phase commands
 * through the Cnalib instance. Initialize stores the Cnalib and msu objects, creates a 10 ms
 * timer, then binds the MsuCameraNo dependency property one-way to the msu object. Each change of
 * that property puts the new number in the timer's Tag and starts the timer, and the tick calls
 * SetCameraNo. SetCameraNo removes the old text and Enable bindings from every item and, for a
 * number of zero or more, binds them to that camera's entry in CnaValueArray through converters.
 * The handlers and ClearPanel send relative, absolute or clear commands, so Initialize must run
 * before anything else.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Telririx.Common.CnaClassLibrary;
using Telririx.CommonControls;
using Telririx.Common.CommandPanelIF;

namespace Telririx.Controls.MsuPhasePanel
{
    /// <summary>
    /// MsuPhasePanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuPhasePanelControl : System.Windows.Controls.UserControl, Common.CommandPanelIF.ICommandPanel
    {
        /// <summary>
        /// Registered under the name "MsuCameraNo" with a default of -1. The change callback runs
        /// only when the value differs, so a source that reports -1 never triggers a camera change.
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty =
          DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuPhasePanelControl), new PropertyMetadata(-1, OnCameraNoChanged));
        /// <summary>
        /// Holds the camera number last applied by SetCameraNo, and -1 until one is applied. It can
        /// lag the dependency property by one timer interval.
        /// </summary>
        private int m_cameraNo = -1;
        /// <summary>
        /// Stays null until Initialize runs. Every handler and every binding in SetCameraNo
        /// dereferences it.
        /// </summary>
        private Common.CnaClassLibrary.Cnalib m_cna = null;
        private System.Object m_msu;
        /// <summary>
        /// Created in Initialize. OnCameraNoChanged only records the number and starts this timer,
        /// and the real rebinding happens on its tick.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer m_cameraChangeTimer = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MsuPhasePanelControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public void Initialize(Common.CnaClassLibrary.Cnalib cna, object msu)
        {
            this.m_cna = cna;
            this.m_msu = msu;

            //CameraNoの変更をDeley処理するためのタイマー初期化
            this.m_cameraChangeTimer = new System.Windows.Threading.DispatcherTimer();
            this.m_cameraChangeTimer.Tick += new EventHandler(CameraChangeTimer_Tick);
            // Every camera change waits at least 10 ms before the item bindings switch to the new
            // camera.
            this.m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            // The binding is set only after the timer exists, because setting it can raise
            // OnCameraNoChanged at once, and that callback uses the timer.
            Binding binding = new Binding("MsuCameraNo");
            binding.Source = this.m_msu;
            binding.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(this, CameraNoProperty, binding);

            //使用不可にしておく
            this.Hstep.Enable = false;
            // These are local values that keep all five items disabled until SetCameraNo replaces
            // them with Enable bindings for a camera number of zero or more.
            this.Hcoarse.Enable = false;
            this.Hfine.Enable = false;
            this.Sc.Enable = false;
            this.Bf.Enable = false;
        }

        /// <summary>
        /// cnaを取得します。
        /// </summary>
        /// <returns>cnalibインスタンス</returns>
        public Common.CnaClassLibrary.Cnalib GetCna()
        {
            // Returns null if Initialize has not been called.
            return this.m_cna;
        }

        /// <summary>
        /// パネル名を取得します。
        /// </summary>
        /// <returns>パネル名</returns>
        public string GetPanelName()
        {
            return "Phase";
        }

        /// <summary>
        /// パネルIDを取得します。
        /// </summary>
        /// <returns>パネルID</returns>
        public Common.CommandPanelIF.PanelId GetPanelId()
        {
            return Common.CommandPanelIF.PanelId.PI_PHASE;
        }

        /// <summary>
        /// カメラNoを取得します。
        /// </summary>
        /// <returns>カメラNo</returns>
        public int GetCameraNo()
        {
            // Returns the number applied by the last tick, not the property's newest value. Before
            // the first camera is applied it returns -1.
            return this.m_cameraNo;
        }

        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuPhasePanelControl ctrl = (MsuPhasePanelControl)obj;
            // Reads the same new value that args.NewValue carries.
            int cameraNo = (int)obj.GetValue(CameraNoProperty);
            // Tag is overwritten on each change, so only the last value reaches the tick. For
            // example, changes to 2 and then 5 within one interval apply only 5.
            ctrl.m_cameraChangeTimer.Tag = cameraNo;
            // Relies on Initialize having created the timer.
            ctrl.m_cameraChangeTimer.Start();
        }

        /// <summary>
        /// CameraChangeTimerイベント処理
        /// </summary>
        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            System.Windows.Threading.DispatcherTimer timer = sender as System.Windows.Threading.DispatcherTimer;
            // Stops the timer first, so each start leads to one SetCameraNo call and not a call
            // every 10 ms.
            timer.Stop();

            // Tag holds the boxed int stored by OnCameraNoChanged.
            int cameraNo = (int)timer.Tag;
            SetCameraNo(cameraNo);
        }

        /// <summary>
        /// カメラNoを設定します。
        /// </summary>
        /// <param name="cameraNo">カメラNo</param>
        private void SetCameraNo(int cameraNo)
        {
            // Stored before any binding is built, because AddBindingCollection reads m_cameraNo to
            // pick the source.
            this.m_cameraNo = cameraNo;

            // Bindings to the previous camera are removed from each item's text and Enable before
            // new ones are made, so values from that camera stop reaching the items. This also
            // happens when the new number is negative.
            if (BindingOperations.IsDataBound(this.Hstep.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.Hstep.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.Hstep, MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.Hstep, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(this.Hcoarse.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.Hcoarse.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.Hcoarse, MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.Hcoarse, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(this.Hfine.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.Hfine.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.Hfine, MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.Hfine, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(this.Sc.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.Sc.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.Sc, MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.Sc, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(this.Bf.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.Bf.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.Bf, MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.Bf, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            }

            // A negative number such as -1 leaves all items unbound. A number of zero or more is
            // used directly as an index into CnaValueArray, so it must lie within that array.
            if (this.m_cameraNo >= 0)
            {
                // The H step text comes from three values passed to the converter in this order:
                // PhaseHStep, PhaseHStepRate, PhaseHStepOffset. A change in any of the three
                // updates the text.
                MultiBinding mbHstep = new MultiBinding();
                mbHstep.Bindings.Add(new Binding("PhaseHStep") { Source = this.m_cna.CnaValueArray[this.m_cameraNo], Mode = BindingMode.OneWay });
                mbHstep.Bindings.Add(new Binding("PhaseHStepRate") { Source = this.m_cna.CnaValueArray[this.m_cameraNo], Mode = BindingMode.OneWay });
                mbHstep.Bindings.Add(new Binding("PhaseHStepOffset") { Source = this.m_cna.CnaValueArray[this.m_cameraNo], Mode = BindingMode.OneWay });
                mbHstep.Converter = new Telririx.Common.MsuConverter.PhaseHStepMultiValueConverter();
                mbHstep.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.Hstep.TextBoxControl, TextBox.TextProperty, mbHstep);
                
                // Enable depends on the shared camera state values plus PhaseHStep, with
                // EnableMultiValueConverter combining them. Each of the other four items repeats
                // this pattern with its own value.
                MultiBinding mbHstepEnable = new MultiBinding();
                AddBindingCollection(mbHstepEnable.Bindings, "PhaseHStep");
                mbHstepEnable.Converter = new Telririx.Common.MsuConverter.EnableMultiValueConverter();
                mbHstepEnable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.Hstep, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, mbHstepEnable);

                // Coarse, fine and burst flag each use one value through
                // ShortToNormalPaintDataConverter.
                Binding bdHcoarse = new Binding("PhaseHCoarse") { Source = this.m_cna.CnaValueArray[this.m_cameraNo], Mode = BindingMode.OneWay };
                bdHcoarse.Converter = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(this.Hcoarse.TextBoxControl, TextBox.TextProperty, bdHcoarse);
                
                MultiBinding mbHcoarseEnable = new MultiBinding();
                AddBindingCollection(mbHcoarseEnable.Bindings, "PhaseHCoarse");
                mbHcoarseEnable.Converter = new Telririx.Common.MsuConverter.EnableMultiValueConverter();
                mbHcoarseEnable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.Hcoarse, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, mbHcoarseEnable);

                Binding bdHfine = new Binding("PhaseHFine") { Source = this.m_cna.CnaValueArray[this.m_cameraNo], Mode = BindingMode.OneWay };
                bdHfine.Converter = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(this.Hfine.TextBoxControl, TextBox.TextProperty, bdHfine);

                MultiBinding mbHfineEnable = new MultiBinding();
                AddBindingCollection(mbHfineEnable.Bindings, "PhaseHFine");
                mbHfineEnable.Converter = new Telririx.Common.MsuConverter.EnableMultiValueConverter();
                mbHfineEnable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.Hfine, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, mbHfineEnable);

                Binding bdSC = new Binding("PhaseSC") { Source = this.m_cna.CnaValueArray[this.m_cameraNo], Mode = BindingMode.OneWay };
                // The subcarrier phase alone uses ShortToAbsPPhasePaintDataConverter for its text.
                bdSC.Converter = new Telririx.Common.MsuConverter.ShortToAbsPPhasePaintDataConverter();
                BindingOperations.SetBinding(this.Sc.TextBoxControl, TextBox.TextProperty, bdSC);

                MultiBinding mbSCEnable = new MultiBinding();
                AddBindingCollection(mbSCEnable.Bindings, "PhaseSC");
                mbSCEnable.Converter = new Telririx.Common.MsuConverter.EnableMultiValueConverter();
                mbSCEnable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.Sc, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, mbSCEnable);

                Binding bdBf = new Binding("PhaseBurstFlag") { Source = this.m_cna.CnaValueArray[this.m_cameraNo], Mode = BindingMode.OneWay };
                bdBf.Converter = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(this.Bf.TextBoxControl, TextBox.TextProperty, bdBf);

                MultiBinding mbBfEnable = new MultiBinding();
                AddBindingCollection(mbBfEnable.Bindings, "PhaseBurstFlag");
                mbBfEnable.Converter = new Telririx.Common.MsuConverter.EnableMultiValueConverter();
                mbBfEnable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.Bf, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, mbBfEnable);
            }
        }

        /// <summary>
        /// 共通のバインディングコレクションを追加します。
        /// </summary>
        /// <param name="bindings">追加先のBindingBaseコレクション</param>
        /// <param name="propertyName">プロパティ名（存在しない場合はnullか空文字列を指定必須）</param>
        private void AddBindingCollection(System.Collections.ObjectModel.Collection<BindingBase> bindings, string propertyName)
        {
            // Adds nothing for a negative camera number, which avoids indexing the array with -1.
            // Calls from SetCameraNo always meet this condition already.
            if (this.m_cameraNo >= 0)
            {
                // The order is fixed because a multi-value converter receives its values by
                // position. Connect is at index 0, CameraPower at 1, ReservePanelActive at 2,
                // Parallel at 3, ReserveIrisMbActive at 4, and the item value, when given, at 5.
                bindings.Add(new Binding("Connect") { Source = this.m_cna.CnaValueArray[this.m_cameraNo], Mode = BindingMode.OneWay });
                bindings.Add(new Binding("CameraPower") { Source = this.m_cna.CnaValueArray[this.m_cameraNo], Mode = BindingMode.OneWay });
                bindings.Add(new Binding("ReservePanelActive") { Source = this.m_cna.CnaValueArray[this.m_cameraNo], Mode = BindingMode.OneWay });
                bindings.Add(new Binding("Parallel") { Source = this.m_cna.CnaValueArray[this.m_cameraNo], Mode = BindingMode.OneWay });
                bindings.Add(new Binding("ReserveIrisMbActive") { Source = this.m_cna.CnaValueArray[this.m_cameraNo], Mode = BindingMode.OneWay });
                // A null or empty name leaves only the five shared values.
                if (!string.IsNullOrEmpty(propertyName))
                {
                    bindings.Add(new Binding(propertyName) { Source = this.m_cna.CnaValueArray[this.m_cameraNo], Mode = BindingMode.OneWay });
                }
            }
        }

        /// <summary>
        /// H.STEP相対値変更ハンドラ
        /// </summary>
        private void Hstep_ChangeRel(short value)
        {
            // Every handler below passes AllOn and a modifier to a Send…Com method of the Cnalib
            // instance. Relative and absolute handlers pass the value they receive unchanged.
            this.m_cna.SendPhaseHStepCom(this.m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        /// <summary>
        /// H.STEP絶対値変更ハンドラ(設定値)
        /// </summary>
        private void Hstep_ChangeAbs(short value)
        {
            this.m_cna.SendPhaseHStepCom(this.m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        /// <summary>
        /// H.STEPクリアハンドラ
        /// </summary>
        private void Hstep_Clear()
        {
            // A clear always sends 0 as the value, with the Clear modifier.
            this.m_cna.SendPhaseHStepCom(this.m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        /// <summary>
        /// H.COARSE相対値変更ハンドラ
        /// </summary>
        private void Hcoarse_ChangeRel(short value)
        {
            // Sends the H coarse command in the same form as the H step handlers.
            this.m_cna.SendPhaseHCoarseCom(this.m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        /// <summary>
        /// H.COARSE絶対値変更ハンドラ(設定値)
        /// </summary>
        private void Hcoarse_ChangeAbs(short value)
        {
            this.m_cna.SendPhaseHCoarseCom(this.m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        /// <summary>
        /// H.COARSEクリアハンドラ
        /// </summary>
        private void Hcoarse_Clear()
        {
            this.m_cna.SendPhaseHCoarseCom(this.m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        /// <summary>
        /// H.FINE相対値変更ハンドラ
        /// </summary>
        private void Hfine_ChangeRel(short value)
        {
            // Sends the H fine command in the same form as the H step handlers.
            this.m_cna.SendPhaseHFineCom(this.m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        /// <summary>
        /// H.FINE絶対値変更ハンドラ(設定値)
        /// </summary>
        private void Hfine_ChangeAbs(short value)
        {
            this.m_cna.SendPhaseHFineCom(this.m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        /// <summary>
        /// H.FINEクリアハンドラ
        /// </summary>
        private void Hfine_Clear()
        {
            this.m_cna.SendPhaseHFineCom(this.m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        /// <summary>
        /// SC値相対値変更ハンドラ
        /// </summary>
        private void Sc_ChangeRel(short value)
        {
            // Sends the subcarrier phase command in the same form as the H step handlers.
            this.m_cna.SendPhaseSCCom(this.m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        /// <summary>
        /// SC値絶対値変更ハンドラ(設定値)
        /// </summary>
        private void Sc_ChangeAbs(short value)
        {
            this.m_cna.SendPhaseSCCom(this.m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        /// <summary>
        /// SC値クリアハンドラ
        /// </summary>
        private void Sc_Clear()
        {
            this.m_cna.SendPhaseSCCom(this.m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        /// <summary>
        /// バーストフラグ相対値変更ハンドラ
        /// </summary>
        private void Bf_ChangeRel(short value)
        {
            // Sends the burst flag command in the same form as the H step handlers.
            this.m_cna.SendPhaseBurstFlagCom(this.m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        /// <summary>
        /// バーストフラグ絶対値変更ハンドラ(設定値)
        /// </summary>
        private void Bf_ChangeAbs(short value)
        {
            this.m_cna.SendPhaseBurstFlagCom(this.m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        /// <summary>
        /// バーストフラグクリアハンドラ
        /// </summary>
        private void Bf_Clear()
        {
            this.m_cna.SendPhaseBurstFlagCom(this.m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        /// <summary>
        /// パネル初期化(Clear)処理
        /// </summary>
        private void ClearPanel()
        {
            // FindResource throws if either resource key is missing from the application
            // resources.
            string caption = (string)Application.Current.FindResource("AllClearCaption");
            // Commands are sent only when OK is chosen. Cancel returns without sending anything.
            if (MessageBoxBlackWindow.Show((string)Application.Current.FindResource("AnalogClearPanelInquireMessage"), caption, MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                // Clears go out in a fixed order: H step, H coarse, H fine, SC, then burst flag.
                this.Hstep_Clear();
                // Thread.Sleep blocks the calling thread for 18 ms between commands. Four pauses
                // make about 72 ms in total.
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);        //18msec

                this.Hcoarse_Clear();
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);        //18msec

                this.Hfine_Clear();
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);        //18msec

                this.Sc_Clear();
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);        //18msec

                // No pause follows the last clear.
                this.Bf_Clear();
            }
        }
    }
}
