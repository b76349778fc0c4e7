/*
 * Shows a back-focus-active indicator for the camera whose number is bound from the msu object.
 * Initialize stores the Cnalib and msu objects, creates a 10 ms timer and then binds MsuCameraNo
 * one-way. Each change of that number parks it in the timer's Tag, and the tick applies the latest
 * one. SetCameraNo clears the label's Foreground binding and, for a non-negative number, rebinds
 * it to that camera's BackFocusActive through CnaBoolValueToIndicatorBrushConverter.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;

namespace Telririx.Controls.MsuBackFocusPanel
{
    /// <summary>
    /// MsuHeaderBackFocusPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuHeaderBackFocusPanelControl : UserControl, ICommandPanel
    {
        /// <summary>
        /// This is the camera whose binding is applied, with -1 meaning none. Only SetCameraNo
        /// updates it, so it can lag CameraNoProperty by one timer tick.
        /// </summary>
        int m_cameraNo = -1;
        private Cnalib m_cna;
        private Object m_msu;

        System.Windows.Threading.DispatcherTimer m_cameraChangeTimer;
        public static readonly DependencyProperty CameraNoProperty =
           DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuHeaderBackFocusPanelControl),
               new PropertyMetadata(-1, OnCameraNoChanged));

        public MsuHeaderBackFocusPanelControl()
        {
            InitializeComponent();
        }


        /// <summary>
        /// ユーザーコントロールとCNAライブラリとの紐づけ.
        /// 本メソッドは、コマンドパネルのDLLの呼び出し元で、
        /// コマンドパネル生成時に自動呼び出しによって呼ばれる.
        /// </summary>
        /// <param name="cna">CNAライブラリオブジェクト</param>
        public void Initialize(Cnalib cna, Object msu)
        {
            m_cna = cna;
            m_msu = msu;
            // The timer is created before the binding below because setting that binding can raise
            // OnCameraNoChanged at once, and that handler uses the timer.
            m_cameraChangeTimer = new System.Windows.Threading.DispatcherTimer();
            m_cameraChangeTimer.Tick += new EventHandler(CameraChangeTimer_Tick);
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);
            Binding b = new Binding("MsuCameraNo");
            b.Source = m_msu;
            b.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(this, CameraNoProperty, b);
        }

        /// <summary>
        /// CNAライブラリを返す.
        /// </summary>
        /// <returns>CNAライブラリオブジェクト</returns>
        public Cnalib GetCna()
        {
            return m_cna;
        }

        /// <summary>
        /// コマンドパネル名を返す.
        /// </summary>
        /// <returns>コマンドパネル名</returns>
        public string GetPanelName()
        {
            return "Back Focus";
        }

        /// <summary>
        /// コマンドパネル識別IDを返す.
        /// </summary>
        /// <returns>コマンドパネル識別ID</returns>
        public PanelId GetPanelId()
        {
            return PanelId.PI_BACK_FOCUS;
        }

        public int GetCameraNo()
        {
            return m_cameraNo;
        }

        static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuHeaderBackFocusPanelControl panel = (MsuHeaderBackFocusPanelControl)obj;
            int cameraNo = (int)obj.GetValue(CameraNoProperty);
            // Several quick changes just overwrite the Tag, so the tick applies only the latest
            // number.
            panel.m_cameraChangeTimer.Tag = cameraNo;
            panel.m_cameraChangeTimer.Start();
        }

        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            System.Windows.Threading.DispatcherTimer timer = sender as System.Windows.Threading.DispatcherTimer;
            // Stopping first makes each deferred switch run once per start instead of repeating
            // every 10 ms.
            timer.Stop();

            int cameraNo = (int)timer.Tag;
            SetCameraNo(cameraNo);
        }

        void SetCameraNo(int cameraNo)
        {
            m_cameraNo = cameraNo;

            // Clearing first keeps the label from staying tied to the previous camera; with a
            // negative number it is left unbound.
            if (BindingOperations.IsDataBound(lblBackFocusActive, ForegroundProperty))
            {
                BindingOperations.ClearBinding(lblBackFocusActive, ForegroundProperty);
            }

            if (m_cameraNo >= 0)
            {
                Binding b = new Binding("BackFocusActive");
                // CnaValueArray is indexed directly, so a non-negative number must be within its
                // bounds.
                b.Source = m_cna.CnaValueArray[m_cameraNo];
                b.Mode = BindingMode.OneWay;
                b.Converter = new CnaBoolValueToIndicatorBrushConverter();
                BindingOperations.SetBinding(lblBackFocusActive, ForegroundProperty, b);
            }
        }
    }
}
