/*
 * Enables a Store button only when the camera chosen on the msu object allows it, and sends the
 * store command when the button is pressed. Initialize binds the msu object's MsuCameraNo into a
 * dependency property. Each change is held in a 10 ms DispatcherTimer, whose tick records the
 * number and rebinds the button's IsEnabled to five status properties of that camera's
 * CnaValueArray entry through EnableMultiValueConverter. Initialize must run before the camera
 * number can change, because the change handler uses the timer it creates. The panel adds nothing
 * to scan command lists.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Collections.ObjectModel;
using System.Windows.Threading;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.MsuResources;
using Telririx.Common.MsuConverter;

namespace Telririx.Controls.MsuControls
{
    /// <summary>
    /// OHBファイルパネルコントロール
    /// </summary>
    public partial class MsuOHBFilePanelControl : UserControl, ICommandPanel
    {
        /// <summary>
        /// The default of -1 means no camera. WPF calls OnCameraNoChanged only when the bound value
        /// differs from the current one, so a camera number of -1 from the msu object triggers
        /// nothing.
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty =
            DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuOHBFilePanelControl),
            new PropertyMetadata(-1, new PropertyChangedCallback(OnCameraNoChanged)));

        private Cnalib m_cna;
        private object m_msu;
        /// <summary>
        /// Stays -1 until the first timer tick, so GetCameraNo reports -1 until then even if the
        /// bound property has already changed.
        /// </summary>
        private int m_cameraNo = -1;
        private DispatcherTimer m_cameraChangeTimer;

        /// <summary>
        /// OHBファイルパネルコントロールのコンストラクタです
        /// </summary>
        public MsuOHBFilePanelControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 初期化します
        /// </summary>
        /// <param name="cna"></param>
        /// <param name="msu"></param>
        public void Initialize(Cnalib cna, object msu)
        {
            m_cna = cna;
            m_msu = msu;

            // Created before the binding below, because setting the binding can raise
            // OnCameraNoChanged at once and that handler starts this timer.
            m_cameraChangeTimer = new DispatcherTimer();
            m_cameraChangeTimer.Tick += new EventHandler(CameraChangeTimer_Tick);
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            Binding binding = new Binding("MsuCameraNo");
            binding.Source = m_msu;
            binding.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(this, CameraNoProperty, binding);

            // Stays disabled until a camera number of zero or more arrives and SetCameraNo
            // replaces this value with a binding.
            btnStore.IsEnabled = false;
        }

        #region ICommandPanel メンバ

        /// <summary>
        /// Cnaクラスを取得します
        /// </summary>
        /// <returns>Cnaクラス</returns>
        public Cnalib GetCna()
        {
            return m_cna;
        }

        /// <summary>
        /// コントロール名を取得します
        /// </summary>
        /// <returns>コントロール名</returns>
        public string GetPanelName()
        {
            return "OHB File";
        }

        /// <summary>
        /// コントロールのパネルID取得します
        /// </summary>
        /// <returns>パネルID</returns>
        public PanelId GetPanelId()
        {
            return PanelId.PI_OHB_FILE;
        }

        /// <summary>
        /// カメラ番号を取得します
        /// </summary>
        /// <returns>カメラ番号</returns>
        public int GetCameraNo()
        {
            return m_cameraNo;
        }
        #endregion 

        ///<summary>
        /// カメラ番号変更時に実行されるメソッドです
        /// </summary>
        private static void OnCameraNoChanged(
            DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuOHBFilePanelControl control = (MsuOHBFilePanelControl)obj;
            int cameraNo = (int)obj.GetValue(MsuOHBFilePanelControl.CameraNoProperty);
            // The number travels in Tag so the tick can read it later; if several changes arrive
            // before the tick, Tag holds only the latest one.
            control.m_cameraChangeTimer.Tag = cameraNo;
            control.m_cameraChangeTimer.Start();
        }

        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            DispatcherTimer timer = sender as DispatcherTimer;
            // Stopped first so that each change is applied once rather than every 10 ms.
            timer.Stop();

            int cameraNo = (int)timer.Tag; 
            SetCameraNo(cameraNo);
        }

        private void SetCameraNo(int cameraNo)
        {
            m_cameraNo = cameraNo;

            // 格納ボタンの設定
            if (BindingOperations.IsDataBound(btnStore, Button.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(btnStore, Button.IsEnabledProperty);
            }
            if (m_cameraNo >= 0)
            {
                MultiBinding binding = new MultiBinding();
                Collection<BindingBase> bindingCol = binding.Bindings;
                AddBindingCollection(bindingCol, null);
                binding.Converter = new EnableMultiValueConverter();
                // Passed unchanged to EnableMultiValueConverter along with the bound values.
                binding.ConverterParameter = (byte)7;
                binding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(btnStore, Button.IsEnabledProperty, binding);
            }
        }

        /// <summary>
        /// The values reach the converter in the order they are added: Connect, CameraPower,
        /// ReservePanelActive, Parallel, ReserveIrisMbActive, then propertyName if it is not null
        /// or empty. m_cameraNo must be a valid index into CnaValueArray; a negative number adds
        /// nothing.
        /// </summary>
        private void AddBindingCollection(Collection<BindingBase> bindings, string propertyName)
        {
            if (m_cameraNo >= 0)
            {
                Binding binding1 = new Binding("Connect");
                binding1.Source = m_cna.CnaValueArray[m_cameraNo];
                binding1.Mode = BindingMode.OneWay;
                bindings.Add(binding1);

                Binding binding2 = new Binding("CameraPower");
                binding2.Source = m_cna.CnaValueArray[m_cameraNo];
                binding2.Mode = BindingMode.OneWay;
                bindings.Add(binding2);

                Binding binding3 = new Binding("ReservePanelActive");
                binding3.Source = m_cna.CnaValueArray[m_cameraNo];
                binding3.Mode = BindingMode.OneWay;
                bindings.Add(binding3);

                Binding binding4 = new Binding("Parallel");
                binding4.Source = m_cna.CnaValueArray[m_cameraNo];
                binding4.Mode = BindingMode.OneWay;
                bindings.Add(binding4);

                Binding binding5 = new Binding("ReserveIrisMbActive");
                binding5.Source = m_cna.CnaValueArray[m_cameraNo];
                binding5.Mode = BindingMode.OneWay;
                bindings.Add(binding5);

                if (!string.IsNullOrEmpty(propertyName))
                {
                    Binding binding = new Binding(propertyName);
                    binding.Source = m_cna.CnaValueArray[m_cameraNo];
                    binding.Mode = BindingMode.OneWay;
                    bindings.Add(binding);
                }
            }

        }


        private void btnStore_Click(object sender, RoutedEventArgs e)
        {
            // Both handlers call SendStore, but each acts only when ButtonTrigger names its own
            // event, so one press sends the command once.
            if (((Msupc1.App)Application.Current).ButtonTrigger == Msupc1.App.ButtonExecType.Click)
            {
                this.SendStore();
            }
        }

        private void btnStore_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((Msupc1.App)Application.Current).ButtonTrigger == Msupc1.App.ButtonExecType.Down)
            {
                this.SendStore();
            }
        }

        private void SendStore()
        {
            // Uses the Cnalib stored by Initialize.
            m_cna.SendOhbStoreCom(false, 1, false);
        }
        #region ICommandPanel メンバ

        /// <summary>
        /// Adds nothing: coms and com are returned unchanged.
        /// </summary>
        public void CreateScanCommand(List<byte[]> coms, ref byte[] com)
        {

        }

        #endregion
    }
}
