/*
 * Shows white clip levels for red, green, blue and master of one camera and sends changes for them
 * to that camera or to all cameras. As in the header control, the camera number comes from a
 * one-way binding on the msu object and is applied through a 10 ms DispatcherTimer, so Initialize
 * must run before the number changes. When a number is applied, SetCameraNo drops every old
 * binding of the four items. For a camera number of zero or more, it binds each item's text to its
 * level and its Enable flag to the camera's connection, power and panel state plus that level.
 * Each item has relative, absolute and clear senders, and ClearPanel clears all four after
 * confirmation.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Telririx.CommonControls;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using Telririx.Common.MsuResources;
using Telririx.Controls.MsuAnalogItem;
using System.Windows.Threading;
using Telririx.Common.CommandPanelIF;

namespace Telririx.Controls.MsuWhiteClipPanel
{
    public partial class MsuWhiteClipPanelControl : UserControl, ICommandPanel
    {
        /// <summary>
        /// A default of -1 means no camera, so the callback only runs once the bound value differs
        /// from it.
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty =
            DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuWhiteClipPanelControl), new PropertyMetadata(-1, new PropertyChangedCallback(OnCameraNoChanged)));

        private Cnalib m_cna;
        private Object m_msu;

        /// <summary>
        /// Holds the camera that the current bindings point at. AddBindingCollection reads it, so
        /// it must be set before that method runs.
        /// </summary>
        private int m_cameraNo = -1;
        private DispatcherTimer m_cameraChangeTimer;

        public MsuWhiteClipPanelControl()
        {
            InitializeComponent();
        }
        #region 初期化
        public void Initialize(Cnalib cna, Object msu)
        {
            m_cna = cna;
            m_msu = msu;

            // The timer is created before the binding because setting the binding may call
            // OnCameraNoChanged straight away, and that callback starts this timer.
            m_cameraChangeTimer = new DispatcherTimer();
            m_cameraChangeTimer.Tick += new EventHandler(CameraChangeTimer_Tick);
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            var binding = new Binding("MsuCameraNo") { Source = m_msu, Mode = BindingMode.OneWay };
            BindingOperations.SetBinding(this, CameraNoProperty, binding);

            // カメラが一つも接続されていないときの設定
            Red.Enable = false;
            Green.Enable = false;
            Blue.Enable = false;
            Master.Enable = false;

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
            MsuWhiteClipPanelControl self = (MsuWhiteClipPanelControl)obj;

            int cameraNo = (int)obj.GetValue(CameraNoProperty);

            // The latest number wins: Tag is overwritten on each change and read only when the
            // tick runs.
            self.m_cameraChangeTimer.Tag = cameraNo;
            self.m_cameraChangeTimer.Start();
        }

        private void CameraChangeTimer_Tick(Object sender, EventArgs e)
        {
            DispatcherTimer timer = sender as DispatcherTimer;
            // Stopping makes the timer one-shot; without this, SetCameraNo would run again every
            // 10 ms.
            timer.Stop();

            int cameraNo = (int)timer.Tag;
            SetCameraNo(cameraNo);
        }
        #endregion

        #region カメラが接続された時 / カメラパネル切り替え時 / White Clip変化通知を受けた時
        private void SetCameraNo(int cameraNo)
        {
            // Stored before any binding is built, because AddBindingCollection checks this field
            // and indexes CnaValueArray with it.
            m_cameraNo = cameraNo;

            // Both the text and Enable bindings of every item are removed, so no item keeps
            // showing or following the previous camera. With a negative number they stay unbound.
            if (BindingOperations.IsDataBound(Red.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(Red.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(Red, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(Red, MsuAnalogItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(Green.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(Green.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(Green, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(Green, MsuAnalogItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(Blue.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(Blue.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(Blue, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(Blue, MsuAnalogItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(Master.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(Master.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(Master, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(Master, MsuAnalogItemControl.EnableProperty);
            }

            // カメラが接続されたとき
            if (m_cameraNo >= 0)
            {
                // The level is shown through ShortToNormalPaintDataConverter. The binding is
                // one-way, so editing the text box does not write back to the camera entry.
                var binding_Red = new Binding("WhiteclipR")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new ShortToNormalPaintDataConverter(),
                };
                BindingOperations.SetBinding(Red.TextBoxControl, TextBox.TextProperty, binding_Red);

                // Enable takes six values in this order: Connect, CameraPower, ReservePanelActive,
                // Parallel, ReserveIrisMbActive, then WhiteclipR. The converter gets them by
                // position, and green, blue and master repeat the pattern with their own property.
                var binding_Red_Enable = new MultiBinding();
                AddBindingCollection(binding_Red_Enable.Bindings, "WhiteclipR");
                binding_Red_Enable.Converter = new EnableMultiValueConverter();
                binding_Red_Enable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(Red, MsuAnalogItemControl.EnableProperty, binding_Red_Enable);

                var binding_Green = new Binding("WhiteclipG")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new ShortToNormalPaintDataConverter(),
                };
                BindingOperations.SetBinding(Green.TextBoxControl, TextBox.TextProperty, binding_Green);

                var binding_Green_Enable = new MultiBinding();
                AddBindingCollection(binding_Green_Enable.Bindings, "WhiteclipG");
                binding_Green_Enable.Converter = new EnableMultiValueConverter();
                binding_Green_Enable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(Green, MsuAnalogItemControl.EnableProperty, binding_Green_Enable);

                var binding_Blue = new Binding("WhiteclipB")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new ShortToNormalPaintDataConverter(),
                };
                BindingOperations.SetBinding(Blue.TextBoxControl, TextBox.TextProperty, binding_Blue);

                var binding_Blue_Enable = new MultiBinding();
                AddBindingCollection(binding_Blue_Enable.Bindings, "WhiteclipB");
                binding_Blue_Enable.Converter = new EnableMultiValueConverter();
                binding_Blue_Enable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(Blue, MsuAnalogItemControl.EnableProperty, binding_Blue_Enable);

                var binding_Master = new Binding("WhiteclipMaster")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new ShortToNormalPaintDataConverter(),
                };
                BindingOperations.SetBinding(Master.TextBoxControl, TextBox.TextProperty, binding_Master);

                var binding_Master_Enable = new MultiBinding();
                AddBindingCollection(binding_Master_Enable.Bindings, "WhiteclipMaster");
                binding_Master_Enable.Converter = new EnableMultiValueConverter();
                binding_Master_Enable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(Master, MsuAnalogItemControl.EnableProperty, binding_Master_Enable);
            }
        }
        /// <summary>
        /// Appends the five shared state bindings for the current camera, then the item's own
        /// property when a name is given. For example, "WhiteclipG" gives six bindings and an empty
        /// name gives five. With a negative camera number it adds nothing, leaving the MultiBinding
        /// empty.
        /// </summary>
        private void AddBindingCollection(System.Collections.ObjectModel.Collection<BindingBase> bindings, string propertyName)
        {
            if (m_cameraNo >= 0)
            {
                bindings.Add(new Binding("Connect") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                bindings.Add(new Binding("CameraPower") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                bindings.Add(new Binding("ReservePanelActive") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                bindings.Add(new Binding("Parallel") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                bindings.Add(new Binding("ReserveIrisMbActive") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                if (string.IsNullOrEmpty(propertyName) == false)
                {
                    bindings.Add(new Binding(propertyName) { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                }
            }
        }
        #endregion

        #region Red関係
        /// <summary>
        /// Sends a relative step for red. m_cna.AllOn decides between all cameras and the shown
        /// one, so the same call serves both modes.
        /// </summary>
        private void Red_ChangeRel(short value)
        {
            m_cna.SendWhiteclipRCom(m_cna.AllOn, Common.CnaClassLibrary.CommandModifier.CM_REL, value, null, false);
        }
        /// <summary>
        /// Sets red to the given absolute value, again for all cameras when AllOn is set.
        /// </summary>
        private void Red_ChangeAbs(short value)
        {
            m_cna.SendWhiteclipRCom(m_cna.AllOn, Common.CnaClassLibrary.CommandModifier.CM_ABS, value, null, false);
        }
        /// <summary>
        /// Uses the Clear modifier with 0 passed as the value argument.
        /// </summary>
        private void Red_Clear()
        {
            m_cna.SendWhiteclipRCom(m_cna.AllOn, Common.CnaClassLibrary.CommandModifier.CM_CLEAR, 0x0000, null, false);
        }
        #endregion

        #region Green関係
        /// <summary>
        /// Green follows the red pattern: relative, absolute and clear senders, each aimed at all
        /// cameras when AllOn is set.
        /// </summary>
        private void Green_ChangeRel(short value)
        {
            m_cna.SendWhiteclipGCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }
        private void Green_ChangeAbs(short value)
        {
            m_cna.SendWhiteclipGCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }
        private void Green_Clear()
        {
            m_cna.SendWhiteclipGCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0x0000, null, false);
        }
        #endregion

        #region Blue関係
        /// <summary>
        /// Blue uses the same three senders with its own command method.
        /// </summary>
        private void Blue_ChangeRel(short value)
        {
            m_cna.SendWhiteclipBCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }
        private void Blue_ChangeAbs(short value)
        {
            m_cna.SendWhiteclipBCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }
        private void Blue_Clear()
        {
            m_cna.SendWhiteclipBCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0x0000, null, false);
        }
        #endregion

        #region Master関係
        /// <summary>
        /// Master uses the same three senders with its own command method.
        /// </summary>
        private void Master_ChangeRel(short value)
        {
            m_cna.SendWhiteclipMasterCom(m_cna.AllOn, Common.CnaClassLibrary.CommandModifier.CM_REL, value, null, false);
        }
        private void Master_ChangeAbs(short value)
        {
            m_cna.SendWhiteclipMasterCom(m_cna.AllOn, Common.CnaClassLibrary.CommandModifier.CM_ABS, value, null, false);
        }
        private void Master_Clear()
        {
            m_cna.SendWhiteclipMasterCom(m_cna.AllOn, Common.CnaClassLibrary.CommandModifier.CM_CLEAR, 0x0000, null, false);
        }
        #endregion

        #region パネルクリア
        private void ClearPanel()
        {
            // Caption and message come from application resources, and FindResource throws if a
            // key is missing.
            string caption = (string)Application.Current.FindResource("AllClearCaption");

            // Only OK clears; Cancel leaves every level unchanged.
            if (MessageBoxBlackWindow.Show((string)Application.Current.FindResource("AnalogClearPanelInquireMessage"), caption, MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                Red_Clear();
                // The four clears go out in red, green, blue, master order, 18 ms apart. The
                // sleeps block the calling thread for about 54 ms in total.
                Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                Green_Clear();
                Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                Blue_Clear();
                Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                Master_Clear();
            }
        }
        #endregion
    }
}
