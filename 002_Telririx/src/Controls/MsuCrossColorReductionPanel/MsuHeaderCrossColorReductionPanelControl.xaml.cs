/*
 * Drives a single toggle button for cross color reduction on the camera whose number is bound from
 * the msu object. Initialize stores Cnalib and msu, sets up a 10 ms timer and binds MsuCameraNo.
 * Changes pass through the timer to SetCameraNo, which rebinds the button's style and IsEnabled to
 * that camera's entry in CnaValueArray. A press reaches SendCrossColorReducion through whichever
 * mouse event App.ButtonTrigger selects, and that method sends the command through Cnalib.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using Telririx.Common.MsuConverter;
using Telririx.Common.MsuResources;
using Telririx.Common.CommandPanelIF;
using Telririx.Msupc1;

namespace Telririx.Controls.MsuCrossColorReductionPanel
{
    /// <summary>
    /// MsuHeaderCrossColorReductionPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuHeaderCrossColorReductionPanelControl : UserControl, ICommandPanel
    {
        private Telririx.Common.CnaClassLibrary.Cnalib   m_cna;
        private object                              m_msu;
        /// <summary>
        /// -1 means no camera, and the button then stays unbound. Only the lower bound is checked
        /// before indexing CnaValueArray.
        /// </summary>
        private int                                 m_cameraNo = -1;

        DispatcherTimer                     m_cameraChangeTimer;

        static public readonly DependencyProperty CameraNoProperty     
            = DependencyProperty.Register("MsuCameraNo",    typeof(int),    typeof(MsuHeaderCrossColorReductionPanelControl),   new PropertyMetadata(-1, new PropertyChangedCallback(OnCameraNoChanged)));

        public MsuHeaderCrossColorReductionPanelControl()
        {
            InitializeComponent();
        }

        public void Initialize(Telririx.Common.CnaClassLibrary.Cnalib cna, object msu)
        {
            m_cna = cna;
            m_msu = msu;

            // カメラ選択変更時にイベント発生頻度を抑えるためのタイマー初期化
            m_cameraChangeTimer = new DispatcherTimer();
            m_cameraChangeTimer.Tick += new EventHandler(CameraChangeTimer_Tick);
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            // カメラ番号バインディング
            System.Windows.Data.Binding bind_CameraNo = new System.Windows.Data.Binding("MsuCameraNo");
            bind_CameraNo.Source = m_msu;
            bind_CameraNo.Mode = BindingMode.OneWay;
            // The timer is created above because setting this binding can call OnCameraNoChanged
            // right away.
            BindingOperations.SetBinding(this, CameraNoProperty, bind_CameraNo);

            // The button stays disabled until SetCameraNo binds IsEnabled.
            btnCcrOn.IsEnabled = false;
        }

        public Common.CnaClassLibrary.Cnalib GetCna()
        {
            return m_cna;
        }
        public string GetPanelName()
        {
            return "Cross Color Reduction";
        }
        public Common.CommandPanelIF.PanelId GetPanelId()
        {
            return Common.CommandPanelIF.PanelId.PI_CROSS_COLOR_REDUCTION;
        }

        public int GetCameraNo()
        {
            return m_cameraNo;
        }

        // カメラ選択変更
        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuHeaderCrossColorReductionPanelControl ctrl = (MsuHeaderCrossColorReductionPanelControl)obj;

            int val = (int)obj.GetValue(CameraNoProperty);

            // Later changes before the tick overwrite Tag, so only the last camera number is
            // applied.
            ctrl.m_cameraChangeTimer.Tag = val;
            ctrl.m_cameraChangeTimer.Start();

        }
        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            DispatcherTimer timer = sender as DispatcherTimer;

            // Stopping first makes each burst of changes apply once instead of repeating every 10
            // ms.
            timer.Stop();

            int val = (int)timer.Tag;

            SetCameraNo(val);
        }
        private void SetCameraNo(int cameraNo)
        {
            this.m_cameraNo = cameraNo;

            // Clearing first keeps the button from following the previous camera, and this also
            // happens when the new number is negative.
            if (System.Windows.Data.BindingOperations.IsDataBound(this.btnCcrOn, CustomButton.StyleProperty))
                System.Windows.Data.BindingOperations.ClearBinding(this.btnCcrOn, CustomButton.StyleProperty);
            if (System.Windows.Data.BindingOperations.IsDataBound(this.btnCcrOn, CustomButton.IsEnabledProperty))
                System.Windows.Data.BindingOperations.ClearBinding(this.btnCcrOn, CustomButton.IsEnabledProperty);

            if (m_cameraNo >= 0)
            {

                System.Windows.Data.Binding bind_CrossColorReduceOn = new System.Windows.Data.Binding("CrossColorReduceOn");
                bind_CrossColorReduceOn.Source = m_cna.CnaValueArray[m_cameraNo];
                bind_CrossColorReduceOn.Mode = BindingMode.OneWay;
                // CnaBoolValueToBlueCustomButtonStyleConverter turns the camera's
                // CrossColorReduceOn value into the button's style, so the style changes with the
                // on/off state.
                bind_CrossColorReduceOn.Converter = new CnaBoolValueToBlueCustomButtonStyleConverter();
                BindingOperations.SetBinding(this.btnCcrOn, CustomButton.StyleProperty, bind_CrossColorReduceOn);

                // IsEnabled用マルチバインディング
                MultiBinding multiBinding = new MultiBinding();
                // The converter gets six values in this order: Connect, CameraPower,
                // ReservePanelActive, Parallel, ReserveIrisMbActive and CrossColorReduceOn. This
                // is the same list AddBindingCollection builds for the level items.
                var bindingCollection = multiBinding.Bindings;

                // ネットワーク接続状態
                System.Windows.Data.Binding bind_Connect = new System.Windows.Data.Binding("Connect");
                bind_Connect.Source = m_cna.CnaValueArray[m_cameraNo];
                bind_Connect.Mode = BindingMode.OneWay;
                bindingCollection.Add(bind_Connect);

                // カメラ電源状態
                System.Windows.Data.Binding bind_CameraPower = new System.Windows.Data.Binding("CameraPower");
                bind_CameraPower.Source = m_cna.CnaValueArray[m_cameraNo];
                bind_CameraPower.Mode = BindingMode.OneWay;
                bindingCollection.Add(bind_CameraPower);

                // 予約パネル
                System.Windows.Data.Binding bind_ReservePanelActive = new System.Windows.Data.Binding("ReservePanelActive");
                bind_ReservePanelActive.Source = m_cna.CnaValueArray[m_cameraNo];
                bind_ReservePanelActive.Mode = BindingMode.OneWay;
                bindingCollection.Add(bind_ReservePanelActive);

                System.Windows.Data.Binding bind_Parallel = new System.Windows.Data.Binding("Parallel");
                bind_Parallel.Source = m_cna.CnaValueArray[m_cameraNo];
                bind_Parallel.Mode = BindingMode.OneWay;
                bindingCollection.Add(bind_Parallel);

                // 連動コマンド
                System.Windows.Data.Binding bind_ReserveIrisMbActive = new System.Windows.Data.Binding("ReserveIrisMbActive");
                bind_ReserveIrisMbActive.Source = m_cna.CnaValueArray[m_cameraNo];
                bind_ReserveIrisMbActive.Mode = BindingMode.OneWay;
                bindingCollection.Add(bind_ReserveIrisMbActive);

                // CrossColorReduceOn
                System.Windows.Data.Binding bind_CrossColorReduceOnState = new System.Windows.Data.Binding("CrossColorReduceOn");
                // CrossColorReduceOn is bound a second time, apart from the style binding, as the
                // last IsEnabled input.
                bind_CrossColorReduceOnState.Source = m_cna.CnaValueArray[m_cameraNo];
                bind_CrossColorReduceOnState.Mode = BindingMode.OneWay;
                bindingCollection.Add(bind_CrossColorReduceOnState);

                multiBinding.Converter = new EnableMultiValueConverter();
                multiBinding.Mode = BindingMode.OneWay;
                System.Windows.Data.BindingOperations.SetBinding(this.btnCcrOn, System.Windows.UIElement.IsEnabledProperty, multiBinding);

            }
        }

        private void btnCcrOn_Click(object sender, RoutedEventArgs e)
        {
            // Only the handler that matches App.ButtonTrigger sends, so one press sends once
            // whichever event is chosen.
            if (((App)(Application.Current)).ButtonTrigger == App.ButtonExecType.Click)
                SendCrossColorReducion();
        }

        private void btnCcrOn_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)(Application.Current)).ButtonTrigger == App.ButtonExecType.Down)
                SendCrossColorReducion();
        }
        private void SendCrossColorReducion()
        {
            if (m_cna.AllOn)
            {
                // Needs a selected camera and a valid current state, and sends nothing otherwise.
                if ((m_cameraNo >= 0) && (m_cna.CnaValueArray[m_cameraNo].CrossColorReduceOn.m_valid))
                {
                    // Sends the inverse of the current state as ABSOLUTE. For example, an m_value
                    // of true sends false.
                    m_cna.SendCrossColorReduceOnCom(true, Common.CnaClassLibrary.CommandModifier.CM_ABS, !m_cna.CnaValueArray[m_cameraNo].CrossColorReduceOn.m_value);
                }
            }
            else
            {
                // Without AllOn there is no camera or validity check, and a RELATIVE command with
                // value false is sent even when m_cameraNo is -1.
                m_cna.SendCrossColorReduceOnCom(false, Common.CnaClassLibrary.CommandModifier.CM_REL, false);
            }
        }
    }
}
