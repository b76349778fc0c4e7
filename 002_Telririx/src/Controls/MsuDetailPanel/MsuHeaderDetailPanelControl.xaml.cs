/*
 * Drives one toggle button for the detail function from the camera number selected elsewhere.
 * Initialize binds the dependency property to the MsuCameraNo property of the msu object. Each
 * change is held in a 10 ms timer, and the timer tick calls SetCameraNo, which rebinds the
 * button's style and enabled state to the chosen camera's entry in m_cna.CnaValueArray. A press
 * acts through whichever of Click or PreviewMouseLeftButtonDown the application has chosen as its
 * trigger. SendDetail then builds the command from m_cna.AllOn and the stored camera state.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Controls;
using Telririx.Msupc1;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.MsuConverter;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuResources;
using System.Windows.Threading;


#region コメント

/*
 * モジュール名		: MsuHeaderDetailパネルコントロール.xaml.cs
 * 処理概要		: MSUヘッダ票DETAILパネルコントロールのコードビハインド
 */

#endregion

namespace Telririx.Controls.MsuDetailPanel
{
    public partial class MsuHeaderDetailPanelControl : UserControl, ICommandPanel
    {
        private Cnalib m_cna;
        private object m_msu;
        private DispatcherTimer m_cameraChangeTimer;
        public MsuHeaderDetailPanelControl()
        {
            InitializeComponent();
        }

        #region ICommandPanel 実装

        public void Initialize(Cnalib cna, object msu)
        {
            m_cna = cna;
            m_msu = msu;

            // The timer is created before the binding below is set, because setting that binding
            // can raise OnCameraNoChanged at once and that callback starts this timer.
            m_cameraChangeTimer = new DispatcherTimer();
            m_cameraChangeTimer.Tick += new EventHandler(CameraChangeTimer_Tick);//イベント作成
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            // One-way, so the panel follows the msu object's camera selection but never writes
            // back to it.
            var binding = new Binding("MsuCameraNo");
            binding.Source = m_msu;
            binding.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(this, CameraNoProperty, binding);

            // ボタン無効化
            btnDetailOff.IsEnabled = false;
        }

        public Cnalib GetCna()
        {
            return m_cna;
        }

        public string GetPanelName()
        {
            return "Detail";
        }

        public PanelId GetPanelId()
        {
            return PanelId.PI_DETAIL;
        }

        /// <summary>
        /// Returns the number last applied by SetCameraNo, which can trail the bound property until
        /// the pending timer tick has run; -1 means no camera is selected.
        /// </summary>
        public int GetCameraNo()
        {
            return m_cameraNo;
        }
        #endregion ICommandPanel 実装

        #region serect


        /// <summary>
        /// The default is -1, so a bound value of -1 raises no change callback and the button stays
        /// disabled as Initialize left it.
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty =
            DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuHeaderDetailPanelControl),
            new PropertyMetadata(-1, OnCameraNoChanged));

        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuHeaderDetailPanelControl control = (MsuHeaderDetailPanelControl)obj;
            int cam = (int)obj.GetValue(CameraNoProperty);
            

            // Each change overwrites Tag, so if several changes arrive before the tick, only the
            // last camera number is applied.
            control.m_cameraChangeTimer.Tag = cam;
            control.m_cameraChangeTimer.Start();
        }

        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            var t = sender as DispatcherTimer;

            // The timer is stopped first so the tick runs once per pending change instead of
            // repeating every 10 ms.
            t.Stop();

            int cam = (int)t.Tag;
            SetCameraNo(cam);
        }


        private int m_cameraNo = -1;
        private void SetCameraNo(int cameraNo)
        {
            m_cameraNo = cameraNo;

            #region カメラ無し関係のバインド情報を解除
            // Bindings made for the previous camera are removed before any new ones are made; with
            // a negative camera number nothing is bound again.
            if (BindingOperations.IsDataBound(this.btnDetailOff, StyleProperty))
            {
                BindingOperations.ClearBinding(this.btnDetailOff, StyleProperty);
            }

            if (BindingOperations.IsDataBound(this.btnDetailOff, IsEnabledProperty))
            {
                BindingOperations.ClearBinding(this.btnDetailOff, IsEnabledProperty);
            }
            #endregion
            
            #region カメラ選択時のバインド情報を更新
            if (m_cameraNo >= 0)
            {
                var binding = new Binding("DetailOn");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                binding.Converter = new CnaBoolValueToBlueCustomButtonStyleConverter();
                // The false parameter goes to the converter together with DetailOn to pick the
                // button style.
                binding.ConverterParameter = false;
                BindingOperations.SetBinding(this.btnDetailOff, StyleProperty, binding);

                // The six values reach EnableMultiValueConverter in this order, so adding or
                // moving a binding changes what the converter receives at each position.
                var mbinding = new MultiBinding();
                mbinding.Bindings.Add(new Binding("Connect") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                mbinding.Bindings.Add(new Binding("CameraPower") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                mbinding.Bindings.Add(new Binding("ReservePanelActive") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                mbinding.Bindings.Add(new Binding("Parallel") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                mbinding.Bindings.Add(new Binding("ReserveIrisMbActive") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                mbinding.Bindings.Add(new Binding("DetailOn") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });

                mbinding.Converter = new EnableMultiValueConverter();
                mbinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.btnDetailOff, IsEnabledProperty, mbinding);
            }
            #endregion
        }
        #endregion

        private void btnDetailOff_Click(object sender, RoutedEventArgs e)
        {
            // Click and PreviewMouseLeftButtonDown both lead to SendDetail; the application-wide
            // ButtonTrigger lets only one of them act, so each press sends one command.
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendDetail();
            }
        }

        private void btnDetailOff_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendDetail();
            }
        }

        private void SendDetail()
        {
            // With AllOn set, a command is sent only when a camera is selected and its DetailOn
            // value is marked valid; otherwise the press does nothing.
            if (m_cna.AllOn == true)
            {
                if ((m_cameraNo >= 0) && (m_cna.CnaValueArray[m_cameraNo].DetailOn.m_valid == true))
                {
                    // Sends the inverse of the camera's current DetailOn value, so a true value is
                    // sent as false, and each press toggles the function.
                    m_cna.SendDetailOnCom(true, CommandModifier.CM_ABS, !m_cna.CnaValueArray[m_cameraNo].DetailOn.m_value, false);
                }
            }
            else
            {
                // This branch checks neither the camera number nor DetailOn, so it also sends when
                // no camera is selected.
                m_cna.SendDetailOnCom(false, CommandModifier.CM_REL, false, false);
            }
        }
    }
}
