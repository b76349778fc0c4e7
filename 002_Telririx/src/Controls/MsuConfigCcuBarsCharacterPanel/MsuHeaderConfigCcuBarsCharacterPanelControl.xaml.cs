/*
 * Shows one button for the selected camera and sends the bars-character-on command when it is
 * pressed. Initialize stores the Cnalib and the source object, then binds that object's
 * MsuCameraNo to this control's dependency property. Each change of that number is deferred
 * through a short dispatcher timer to SetCameraNo, which rebinds the button's style and enabled
 * state to the matching CnaValueArray entry. m_cameraNo therefore holds the camera applied on the
 * last tick, and GetCameraNo reports that value. CreateScanCommand stands apart from the button:
 * it fills a list of command buffers through the application's Cnalib.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.Msupc1;
using MsuConverter = Telririx.Common.MsuConverter;

namespace Telririx.Controls.MsuConfigCcuBarsCharacterPanel
{
    /// <summary>
    /// MsuHeaderConfigCcuBarsCharacterPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuHeaderConfigCcuBarsCharacterPanelControl : UserControl, ICommandPanel
    {
        //-------------------------------------------------------------
        //  Private Member
        //-------------------------------------------------------------
        private Cnalib m_cna;
        /// <summary>
        /// Source object that supplies MsuCameraNo; Initialize sets it once.
        /// </summary>
        private object m_msu = null;
        /// <summary>
        /// Camera applied on the last timer tick. It stays -1 until then, and a negative value
        /// means the button has no camera bindings.
        /// </summary>
        private int m_cameraNo = -1;
        /// <summary>
        /// Defers camera changes; its Tag carries the pending camera number from OnCameraNoChanged
        /// to the tick handler.
        /// </summary>
        System.Windows.Threading.DispatcherTimer m_cameraChangeTimer;

        //-------------------------------------------------------------
        //  Depenedency Property
        //-------------------------------------------------------------
        public static readonly DependencyProperty CameraNoProperty =
            DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuHeaderConfigCcuBarsCharacterPanelControl),
                new PropertyMetadata(-1, new PropertyChangedCallback(OnCameraNoChanged)));

        //-------------------------------------------------------------
        //  Construction
        //-------------------------------------------------------------
        /// <summary>
        /// MsuHeaderConfigCcuBarsCharacterPanelControl
        /// </summary>
        public MsuHeaderConfigCcuBarsCharacterPanelControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 初期化処理
        /// </summary>
        /// <param name="cna"></param>
        public void Initialize(Cnalib cna, object msu)
        {
            // Initialize must run before MsuCameraNo can change, because the change callback and
            // SetCameraNo use the timer and m_cna set here.
            m_cna = cna;
            m_msu = msu;

            // The timer must exist before the binding below is set, because setting it can fire
            // OnCameraNoChanged at once, and that callback starts this timer.
            m_cameraChangeTimer = new System.Windows.Threading.DispatcherTimer();
            m_cameraChangeTimer.Tick += CameraChangeTimer_Tick;
            // With a 10 ms interval, several changes inside that span are applied once, using the
            // last number written to Tag.
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            Binding binding;
            binding = new Binding("MsuCameraNo");
            binding.Source = m_msu;
            binding.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(this, CameraNoProperty, binding);

            // Stays disabled until a camera number of 0 or more is applied and SetCameraNo
            // replaces this value with a binding.
            this.btnBarsCharOn.IsEnabled = false;
        }

        /// <summary>
		///  Cnaオブジェクトを返す
		/// </summary>
        /// <returns>Channel.cnaオブジェクト</returns>
		public Cnalib GetCna()
        {
            return m_cna;
        }

        /// <summary>
        /// パネル名を返す
        /// </summary>
        /// <returns>パネル名</returns>
        public string GetPanelName()
        {
            return "Bars Character";
        }

        /// <summary>
        /// パネルIDを返す
        /// </summary>
        /// <returns>パネルID</returns>
        public PanelId GetPanelId()
        {
            return PanelId.PI_CONFIG_CCU_BARS_CHARACTER;
        }

        /// <summary>
        /// カメラNoを返す
        /// </summary>
        /// <returns></returns>
        public int GetCameraNo()
        {
            // Lags the bound MsuCameraNo by up to one timer interval, since only SetCameraNo
            // changes it.
            return m_cameraNo;
        }

        /// <summary>
        /// CameraNo Changed
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="args"></param>
        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuHeaderConfigCcuBarsCharacterPanelControl ctrl = (MsuHeaderConfigCcuBarsCharacterPanelControl)obj;
            // Only the latest number is kept: a second change before the tick overwrites Tag. For
            // example, changes to 2 and then 5 within 10 ms bind camera 5 once.
            int cameraNo = (int)obj.GetValue(MsuHeaderConfigCcuBarsCharacterPanelControl.CameraNoProperty);

            // Setting
            ctrl.m_cameraChangeTimer.Tag = cameraNo;

            // Start
            ctrl.m_cameraChangeTimer.Start();
        }

        /// <summary>
        /// 選択カメラ変更タイマー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            // Stop
            System.Windows.Threading.DispatcherTimer timer = sender as System.Windows.Threading.DispatcherTimer;
            // Stopping first makes each start yield a single tick, so SetCameraNo runs once per
            // burst of changes.
            timer.Stop();

            // Camera Change
            int cameraNo = (int)timer.Tag;
            SetCameraNo(cameraNo);
        }

        /// <summary>
        /// 選択カメラを変更する
        /// </summary>
        /// <param name="cameraNo"></param>
        private void SetCameraNo(int cameraNo)
        {
            // Stored before the bindings are rebuilt, because AddBindingCollection reads
            // m_cameraNo to pick the CnaValueArray entry.
            m_cameraNo = cameraNo;

            // Unbind
            if (BindingOperations.IsDataBound(this.btnBarsCharOn, StyleProperty))
            {
                // Old bindings are cleared so the button no longer follows the previous camera's
                // entry. For a negative number nothing is bound again.
                BindingOperations.ClearBinding(this.btnBarsCharOn, StyleProperty);
            }
            if (BindingOperations.IsDataBound(this.btnBarsCharOn, IsEnabledProperty))
            {
                BindingOperations.ClearBinding(this.btnBarsCharOn, IsEnabledProperty);
            }

            if (m_cameraNo >= 0)
            {
                Binding binding_style = new Binding("BarsCharacterOn");
                // The style follows only BarsCharacterOn of the selected camera's entry, which the
                // converter turns into a button style.
                binding_style.Source = m_cna.CnaValueArray[m_cameraNo];
                binding_style.Mode = BindingMode.OneWay;
                binding_style.Converter = new MsuConverter.CnaBoolValueToBlueCustomButtonStyleConverter();
                BindingOperations.SetBinding(this.btnBarsCharOn, StyleProperty, binding_style);

                //IsEnable
                MultiBinding multi_enable = new MultiBinding();
                Collection<BindingBase> multi_enable_bindings = multi_enable.Bindings;
                // Values reach the converter in the order they were added: Connect,
                // ReservePanelActive, Parallel, ReserveIrisMbActive, then BarsCharacterOn. This
                // order must match what EnableMultiValueConverter reads by index.
                AddBindingCollection(multi_enable_bindings, "BarsCharacterOn");
                multi_enable.Converter = new MsuConverter.EnableMultiValueConverter();
                multi_enable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.btnBarsCharOn, IsEnabledProperty, multi_enable);
            }
        }

        /// <summary>
        /// BindingCollectionHelper
        /// </summary>
        /// <param name="bindings">bindings</param>
        /// <param name="propertyName">propertyName</param>
        /// <remarks>共通の条件であるConnect、ReservePanelActive、Parallel、ReserveIrisMbActiveを持つBindingBase</remarks>
        private void AddBindingCollection(Collection<BindingBase> bindings, string propertyName)
        {
            // Repeats the guard, so a negative m_cameraNo adds nothing instead of indexing
            // CnaValueArray with it.
            if (m_cameraNo >= 0)
            {
                Binding connectBinding = new Binding("Connect");
                connectBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                connectBinding.Mode = BindingMode.OneWay;
                bindings.Add(connectBinding);

                Binding reservePanelBinding = new Binding("ReservePanelActive");
                reservePanelBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                reservePanelBinding.Mode = BindingMode.OneWay;
                bindings.Add(reservePanelBinding);

                Binding parallelBinding = new Binding("Parallel");
                parallelBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                parallelBinding.Mode = BindingMode.OneWay;
                bindings.Add(parallelBinding);

                Binding reserveIrisMBinding = new Binding("ReserveIrisMbActive");
                reserveIrisMBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                reserveIrisMBinding.Mode = BindingMode.OneWay;
                bindings.Add(reserveIrisMBinding);

                // 個別Binding、あれば
                if (!string.IsNullOrEmpty(propertyName))
                {
                    // A null or empty name adds only the four shared bindings.
                    Binding bind = new Binding(propertyName);
                    bind.Source = m_cna.CnaValueArray[m_cameraNo];
                    bind.Mode = BindingMode.OneWay;
                    bindings.Add(bind);
                }
            }
        }

        /// <summary>
        /// BARS ON Clickイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBarsCharOn_Click(object sender, RoutedEventArgs e)
        {
            // Both the click handler and the press handler check ButtonTrigger, so one press sends
            // the command once, from whichever event the setting names.
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendBarsCharacter();
            }
        }

        /// <summary>
        /// BARS ON PreviewMouseLeftButtonDownイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBarsCharOn_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendBarsCharacter();
            }
        }

        /// <summary>
        /// BARS_Character_ONコマンドを送信する
        /// </summary>
        private void SendBarsCharacter()
        {
            // No camera number is passed; the call goes through the Cnalib given to Initialize.
            m_cna.SendBarsCharacterOnCom(false, CommandModifier.CM_REL, false, false);
        }

        /// <summary>
        /// Create Scan Command
        /// </summary>
        /// <param name="coms"></param>
        /// <param name="com"></param>
        public void CreateScanCommand(List<byte[]> coms, ref byte[] com)
        {
            App app = (App)Application.Current;

            // Each call writes into com and uses the application's Cna. While the call returns
            // false, a buffer whose first byte is not 0 moves to coms and a fresh one is tried.
            // For example, two false results with data and then true leave two entries in coms and
            // the third buffer in com for the caller. A false result with first byte 0 ends the
            // loop.
            while (app.Cna.SendCharacterCtrlCom(false, CommandModifier.CM_REL, 0, 0, com, true) == false)
            {
                if(com[0] == 0) break;

                AddComsAndNewCom(coms, ref com);
            }
        }

        /// <summary>
        /// Add Coms And New Com
        /// </summary>
        /// <param name="coms"></param>
        /// <param name="com"></param>
        private void AddComsAndNewCom(List<byte[]> coms, ref byte[] com)
        {
            // The array itself goes into the list, so com must be replaced next rather than
            // reused.
            coms.Add(com);
            // The caller sees the new buffer through ref; it starts with first byte 0.
            com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
            com[0] = 0;
        }
    }
}
