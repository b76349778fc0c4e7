/*
 * Drives a single on/off button that toggles white clip for the camera chosen in the msu object,
 * or for all cameras. The camera number arrives through a one-way binding to that object's
 * MsuCameraNo property. Each change is parked in a 10 ms DispatcherTimer and applied on its tick,
 * where the button's Style and IsEnabled bindings are rebuilt against that camera's entry in
 * CnaValueArray. Initialize must run first, because it creates the timer that the change callback
 * uses. A press sends the white clip command on click or on mouse down, whichever the application
 * setting chooses.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using Telririx.Common.MsuResources;
using System.Windows.Threading;
using Telririx.Common.CommandPanelIF;
using Telririx.Msupc1;

namespace Telririx.Controls.MsuWhiteClipPanel
{
    public partial class MsuHeaderWhiteClipPanelControl : UserControl, ICommandPanel
    {
        /// <summary>
        /// Registered under the name MsuCameraNo with a default of -1, so the callback fires only
        /// once the bound value differs from -1. Negative numbers leave the button unbound.
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty =
         DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuHeaderWhiteClipPanelControl), new PropertyMetadata(-1, new PropertyChangedCallback(OnCameraNoChanged)));

        private Cnalib m_cna;
        private Object m_msu;

        /// <summary>
        /// Last camera number applied by SetCameraNo. It stays -1 until the first timer tick, and
        /// SendWhiteClip reads it to pick the camera whose state is inverted.
        /// </summary>
        private int m_cameraNo = -1;
        private DispatcherTimer m_cameraChangeTimer;

        public MsuHeaderWhiteClipPanelControl()
        {
            InitializeComponent();
        }
        #region 初期化
        public void Initialize(Cnalib cna, Object msu)
        {
            m_cna = cna;
            m_msu = msu;

            // The timer is created before the binding below because setting that binding can raise
            // OnCameraNoChanged at once, which starts this timer.
            m_cameraChangeTimer = new DispatcherTimer();
            m_cameraChangeTimer.Tick += new EventHandler(CameraChangeTimer_Tick);
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            var binding = new Binding("MsuCameraNo") { Source = m_msu, Mode = BindingMode.OneWay };
            BindingOperations.SetBinding(this, CameraNoProperty, binding);

            // カメラが一つも接続されていないときの設定
            btnWhiteClipOff.IsEnabled = false;
        }
        #endregion

        public Cnalib GetCna()
        { return m_cna; }
        // ICommandPanel
        public string GetPanelName()
        { return "White Clip"; }
        public PanelId GetPanelId()
        { return PanelId.PI_WHITE_CLIP; }

        #region カメラ番号関係
        // カメラ番号取得
        public int GetCameraNo()
        { return m_cameraNo; }

        // カメラ番号変更を検出したとき
        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuHeaderWhiteClipPanelControl self = (MsuHeaderWhiteClipPanelControl)obj;

            int cameraNo = (int)obj.GetValue(CameraNoProperty);

            // The number travels in Tag, so if several changes arrive before the tick, the last
            // one written is the one applied.
            self.m_cameraChangeTimer.Tag = cameraNo;
            self.m_cameraChangeTimer.Start();
        }

        private void CameraChangeTimer_Tick(Object sender, EventArgs e)
        {
            DispatcherTimer timer = sender as DispatcherTimer;
            // Stopping here makes the timer one-shot, so each change is applied once rather than
            // every 10 ms.
            timer.Stop();

            int cameraNo = (int)timer.Tag;
            SetCameraNo(cameraNo);
        }
        #endregion

        #region カメラが接続された時 / カメラパネル切り替え時 / White Clip変化通知を受けた時
        // カメラを切り替えて表示を変える時
        private void SetCameraNo(int cameraNo)
        {
            m_cameraNo = cameraNo;

            // Old bindings are removed first so the button no longer follows the previous camera.
            // For a negative number nothing is bound again afterwards.
            if (BindingOperations.IsDataBound(btnWhiteClipOff, StyleProperty))
            {
                BindingOperations.ClearBinding(btnWhiteClipOff, StyleProperty);
            }
            if (BindingOperations.IsDataBound(btnWhiteClipOff, IsEnabledProperty))
            {
                BindingOperations.ClearBinding(btnWhiteClipOff, IsEnabledProperty);
            }

            // カメラが接続されたとき
            if (m_cameraNo >= 0)
            {
                // Style follows this camera's WhiteclipOn through the converter, with false as the
                // converter parameter.
                var binding = new Binding("WhiteclipOn")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new CnaBoolValueToBlueCustomButtonStyleConverter(),
                    ConverterParameter = false
                };
                BindingOperations.SetBinding(btnWhiteClipOff, StyleProperty, binding);

                // IsEnabled is computed from six values of the same camera entry. The converter
                // receives them by position in this order, so adding or reordering bindings
                // changes what it sees.
                var binding_btnWhiteClipOff = new MultiBinding();
                binding_btnWhiteClipOff.Bindings.Add(new Binding("Connect") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                binding_btnWhiteClipOff.Bindings.Add(new Binding("CameraPower") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                binding_btnWhiteClipOff.Bindings.Add(new Binding("ReservePanelActive") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                binding_btnWhiteClipOff.Bindings.Add(new Binding("Parallel") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                binding_btnWhiteClipOff.Bindings.Add(new Binding("ReserveIrisMbActive") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                binding_btnWhiteClipOff.Bindings.Add(new Binding("WhiteclipOn") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                binding_btnWhiteClipOff.Converter = new EnableMultiValueConverter();
                binding_btnWhiteClipOff.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(btnWhiteClipOff, IsEnabledProperty, binding_btnWhiteClipOff);
            }
        }
        #endregion

        #region White boxをクリック
        // クリック時
        private void btnWhiteClipOff_Click(Object sender, RoutedEventArgs e)
        {
            // Click and PreviewMouseLeftButtonDown both lead to SendWhiteClip, but the
            // application's ButtonTrigger lets only one of them send, so one press never sends
            // twice.
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendWhiteClip();
            }
        }

        // ボタンを押した時
        private void btnWhiteClipOff_PreviewMouseLeftButtonDown(Object sender, MouseButtonEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendWhiteClip();
            }
        }

        private void SendWhiteClip()
        {
            // ALL選択時
            if (m_cna.AllOn)
            {
                // In all-cameras mode an absolute value is sent: the inverse of the shown camera's
                // WhiteclipOn. For example, if the shown camera is on, false is sent to all. With
                // no camera or an invalid value, nothing is sent.
                if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].WhiteclipOn.m_valid)
                {
                    m_cna.SendWhiteclipOnCom(true, CommandModifier.CM_ABS, (m_cna.CnaValueArray[m_cameraNo].WhiteclipOn.m_value == false), false);
                }
            }
            // 単体選択時
            else
            {
                // For one camera a relative change is sent, and no current value is read, unlike
                // the all-cameras branch.
                m_cna.SendWhiteclipOnCom(false, CommandModifier.CM_REL, false, false);
            }
        }

        #endregion
    }
}
