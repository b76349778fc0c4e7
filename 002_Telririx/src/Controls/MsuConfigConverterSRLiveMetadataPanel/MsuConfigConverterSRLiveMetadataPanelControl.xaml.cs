/*
 * Binds a status label and two toggle buttons to one camera's entry in Cnalib and sends toggle
 * commands through Cnalib when a button is pressed. Initialize must run first: it stores Cnalib
 * and the object that supplies MsuCameraNo, creates a 10 ms timer and binds the camera-number
 * dependency property. Each change of that property only starts the timer; the tick passes the
 * newest number to SetCameraNo, which drops the old bindings and rebinds everything to
 * CnaValueArray[cameraNo]. A press is handled on Click or on PreviewMouseLeftButtonDown, chosen by
 * the application-wide trigger mode.
 */
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.MsuConverter;
using Telririx.Msupc1;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Telririx.Controls.MsuConfigConverterSRLiveMetadataPanel
{
    /// <summary>
    /// MsuConfigConverterSRLiveMetadataPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuConfigConverterSRLiveMetadataPanelControl : UserControl, ICommandPanel, INotifyPropertyChanged
    {
        #region INotifyPropertyChanged members
        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyChanged(string property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
        #endregion        

        /// <summary>
        /// Set only by Initialize; every method that dereferences it assumes Initialize has already
        /// run.
        /// </summary>
        private Cnalib m_cna = null;
        /// <summary>
        /// Kept as object because the binding in Initialize resolves MsuCameraNo by path at run
        /// time, so any source type exposing that property works.
        /// </summary>
        private object m_msu = null;

        /// <summary>
        /// -1 means no camera is selected; only SetCameraNo writes it, after the timer tick, so it
        /// can briefly lag behind the dependency property.
        /// </summary>
        private int m_cameraNo = -1;

        /// <summary>
        /// Used as a one-shot delay: the pending camera number rides in its Tag, and the tick
        /// handler stops it before acting.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer m_cameraChangeTimer;

        #region DependencyProperty
        /// <summary>
        /// MSUのカメラ番号 プロパティ
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty = DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuConfigConverterSRLiveMetadataPanelControl),
                                                                                                new PropertyMetadata(-1, new PropertyChangedCallback(OnCameraNoChanged)));

        #endregion

        public MsuConfigConverterSRLiveMetadataPanelControl()
        {
            // この時点ではCnalibにアクセスしない。
            this.InitializeComponent();
        }

        /// <summary>
        /// Must be called once before any camera number reaches the control, because
        /// OnCameraNoChanged dereferences the timer created here.
        /// </summary>
        public void Initialize(Cnalib cna, object msu)
        {
            m_cna = cna;
            m_msu = msu;

            // The timer is created before the binding below is set, because setting the binding
            // can raise OnCameraNoChanged right away, and that handler would fail on a null timer.
            m_cameraChangeTimer = new System.Windows.Threading.DispatcherTimer();
            m_cameraChangeTimer.Tick += CameraChangeTimer_Tick;
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            // カメラ番号のバインディング
            var binding = new Binding("MsuCameraNo");
            binding.Source = m_msu;
            binding.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(this, CameraNoProperty, binding);

            // ボタン類を非活性(初期化)
            btnSRLiveMetadataOnceOn.IsEnabled = false;
            btnSRLiveMetadataContinuouslyOn.IsEnabled = false;

        }

        /// <summary>
        /// 横スクロールパネルからコマンドパネルへの設定、厳密にはSetMgrの中で、ICommandPanelのうちの以下の関数にdynamic_castする。
        ///　Telririx.Common.CnaClassLibrary.Cnalib GetCna();
        /// となっている。
        /// </summary>
        public Cnalib GetCna()
        {
            return m_cna;
        }

        public string GetPanelName()
        {
            return "SR Live Metadata";
        }

        public PanelId GetPanelId()
        {
            return PanelId.PI_CONFIG_CONVERTER_SR_LIVE_METADATA;
        }

        /// <summary>
        /// Returns the last number applied by SetCameraNo, not the raw dependency-property value.
        /// </summary>
        public int GetCameraNo()
        {
            return m_cameraNo;
        }

        /// <summary>
        /// cameraNo プロパティの変更
        /// </summary>
        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // The callback is static, so the instance is recovered from the sender to reach its
            // timer.
            var control = (MsuConfigConverterSRLiveMetadataPanelControl)obj;
            int cameraNo = (int)obj.GetValue(CameraNoProperty);

            // バインディングする場合、cameraNo が複数回通知されるので、制御コマンドを抑止する。
            control.m_cameraChangeTimer.Tag = cameraNo;
            control.m_cameraChangeTimer.Start();

        }

        //バインディング時、カメラ番号が複数回送られてくる事による処理対応
        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            // Stopping first makes the timer fire once per burst rather than every 10 ms.
            var timer = sender as System.Windows.Threading.DispatcherTimer;
            timer.Stop();
            var cameraNo = (int)timer.Tag;

            SetCameraNo(cameraNo);
        }

        /// <summary>
        /// Clears the earlier bindings before creating new ones, so that values from the previous
        /// camera stop driving the label and buttons.
        /// </summary>
        private void SetCameraNo(int cameraNo)
        {
            // カメラ番号
            m_cameraNo = cameraNo;

            if (BindingOperations.IsDataBound(lblSRLiveMetadataStatus, ContentControl.ContentProperty))
            {
                BindingOperations.ClearBinding(lblSRLiveMetadataStatus, ContentControl.ContentProperty);
            }
            if (BindingOperations.IsDataBound(btnSRLiveMetadataOnceOn, FrameworkElement.StyleProperty))
            {
                BindingOperations.ClearBinding(btnSRLiveMetadataOnceOn, FrameworkElement.StyleProperty);
            }
            if (BindingOperations.IsDataBound(btnSRLiveMetadataOnceOn, IsEnabledProperty))
            {
                BindingOperations.ClearBinding(btnSRLiveMetadataOnceOn, IsEnabledProperty);
            }
            if (BindingOperations.IsDataBound(btnSRLiveMetadataContinuouslyOn, FrameworkElement.StyleProperty))
            {
                BindingOperations.ClearBinding(btnSRLiveMetadataContinuouslyOn, FrameworkElement.StyleProperty);
            }
            if (BindingOperations.IsDataBound(btnSRLiveMetadataContinuouslyOn, IsEnabledProperty))
            {
                BindingOperations.ClearBinding(btnSRLiveMetadataContinuouslyOn, IsEnabledProperty);
            }

            // A negative number leaves the controls without bindings; only a non-negative number
            // is used as an index into CnaValueArray.
            if (m_cameraNo >= 0)
            {
                var binding = new Binding("SRLiveMetadataStatus");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                binding.Converter = new CnaBoolValueToSRLiveMetadataStatusConverter();
                BindingOperations.SetBinding(lblSRLiveMetadataStatus, ContentControl.ContentProperty, binding);

                // The style follows the command's own value through the converter, so the button's
                // look tracks the camera state rather than the last click.
                var binding2 = new Binding("SRLiveMetadataOnceOn");
                binding2.Source = m_cna.CnaValueArray[m_cameraNo];
                binding2.Mode = BindingMode.OneWay;
                binding2.Converter = new CnaBoolValueToBlueCustomButtonStyleConverter();
                BindingOperations.SetBinding(btnSRLiveMetadataOnceOn, FrameworkElement.StyleProperty, binding2);
                // IsEnabled depends on several per-camera values at once, so a MultiBinding
                // combines them through EnableMultiValueConverter.
                var multiBinding1 = new MultiBinding();
                var bindings1 = multiBinding1.Bindings;
                AddBindingCollection(bindings1, "SRLiveMetadataOnceOn");
                multiBinding1.Converter = new EnableMultiValueConverter();
                multiBinding1.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(btnSRLiveMetadataOnceOn, IsEnabledProperty, multiBinding1);

                var binding3 = new Binding("SRLiveMetadataContinuouslyOn");
                binding3.Source = m_cna.CnaValueArray[m_cameraNo];
                binding3.Mode = BindingMode.OneWay;
                binding3.Converter = new CnaBoolValueToBlueCustomButtonStyleConverter();
                BindingOperations.SetBinding(btnSRLiveMetadataContinuouslyOn, FrameworkElement.StyleProperty, binding3);
                var multiBinding2 = new MultiBinding();
                var bindings2 = multiBinding2.Bindings;
                AddBindingCollection(bindings2, "SRLiveMetadataContinuouslyOn");
                multiBinding2.Converter = new EnableMultiValueConverter();
                multiBinding2.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(btnSRLiveMetadataContinuouslyOn, IsEnabledProperty, multiBinding2);
            }

        }

        /// <summary>
        /// Adds bindings in a fixed order: Connect, CameraPower, ReservePanelActive, Parallel,
        /// ReserveIrisMbActive, then the optional command property. The converter receives the
        /// values by position, so reordering these changes which value reaches which index.
        /// </summary>
        private void AddBindingCollection(Collection<BindingBase> bindings, string propertyName)
        {
            if (m_cameraNo >= 0)
            {

                var binding1 = new Binding("Connect");
                binding1.Source = m_cna.CnaValueArray[m_cameraNo];
                binding1.Mode = BindingMode.OneWay;
                bindings.Add(binding1);

                var binding2 = new Binding("CameraPower");
                binding2.Source = m_cna.CnaValueArray[m_cameraNo];
                binding2.Mode = BindingMode.OneWay;
                bindings.Add(binding2);

                var binding3 = new Binding("ReservePanelActive");
                binding3.Source = m_cna.CnaValueArray[m_cameraNo];
                binding3.Mode = BindingMode.OneWay;
                bindings.Add(binding3);

                var binding4 = new Binding("Parallel");
                binding4.Source = m_cna.CnaValueArray[m_cameraNo];
                binding4.Mode = BindingMode.OneWay;
                bindings.Add(binding4);

                var binding5 = new Binding("ReserveIrisMbActive");
                binding5.Source = m_cna.CnaValueArray[m_cameraNo];
                binding5.Mode = BindingMode.OneWay;
                bindings.Add(binding5);

                // With a null or empty name only the five shared state bindings are added.
                if (!String.IsNullOrEmpty(propertyName))
                {
                    var binding6 = new Binding(propertyName);
                    binding6.Source = m_cna.CnaValueArray[m_cameraNo];
                    binding6.Mode = BindingMode.OneWay;
                    bindings.Add(binding6);
                }

            }
        }

        private void btnSRLiveMetadataOnceOn_Click(object sender, RoutedEventArgs e)
        {
            // Both the Click and the mouse-down handler exist; the application setting lets only
            // one of them send, so a single press issues one command.
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendSRLiveMetadataOnceOn();
            }
        }

        private void btnSRLiveMetadataOnceOn_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendSRLiveMetadataOnceOn();
            }
        }

        private void SendSRLiveMetadataOnceOn()
        {
            // Only the AllOn branch reads the current camera value; the other branch sends fixed
            // arguments without checking m_cameraNo.
            if (m_cna.AllOn)
            {
                // The command is sent only when the current value is marked valid, because its
                // inverse is what gets sent.
                if ((m_cameraNo >= 0) && m_cna.CnaValueArray[m_cameraNo].SRLiveMetadataOnceOn.m_valid)
                {
                    // Sends the opposite of the current value, so a value of true sends false and
                    // the button acts as a toggle.
                    m_cna.SendSRLiveMetadataOnceOnCom(true, CommandModifier.CM_ABS, !m_cna.CnaValueArray[m_cameraNo].SRLiveMetadataOnceOn.m_value, false);
                }
            }
            else
            {
                // Sends fixed arguments with the normal-click modifier, whatever state the
                // camera's value is in.
                m_cna.SendSRLiveMetadataOnceOnCom(false, CommandModifier.CM_REL, false, false);
            }
        }

        private void btnSRLiveMetadataContinuouslyOn_Click(object sender, RoutedEventArgs e)
        {
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendSRLiveMetadataContinuouslyOn();
            }
        }

        private void btnSRLiveMetadataContinuouslyOn_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendSRLiveMetadataContinuouslyOn();
            }
        }

        private void SendSRLiveMetadataContinuouslyOn()
        {
            if (m_cna.AllOn)
            {
                if ((m_cameraNo >= 0) && m_cna.CnaValueArray[m_cameraNo].SRLiveMetadataContinuouslyOn.m_valid)
                {
                    // Same toggle rule as the once button: the inverse of the valid current value
                    // is sent, with the double-click modifier.
                    m_cna.SendSRLiveMetadataContinuouslyOnCom(true, CommandModifier.CM_ABS, !m_cna.CnaValueArray[m_cameraNo].SRLiveMetadataContinuouslyOn.m_value, false);
                }
            }
            else
            {
                m_cna.SendSRLiveMetadataContinuouslyOnCom(false, CommandModifier.CM_REL, false, false);
            }
        }


        /// <summary>
        /// コマンド作成。SR Live の状態 (1回のみ、常時) を持つスイッチバイト (0x29/0xA1) を照合する
        /// </summary>
        public void CreateScanCommand(List<Byte[]> coms, ref Byte[] com)
        {
            App app = (App)Application.Current;

            while (!app.Cna.SendChuMode01Com(false, CommandModifier.CM_REL, 0, 0, com, true) && com[0] > 0)
            {
                AddComsAndNewCom(coms, ref com);
            }
        }

        /// <summary>
        /// com配列の最後にcomを追加して新しくcomを作る
        /// </summary>
        /// <param name="coms">com追加先</param>
        /// <param name="com">追加するcom</param>
        private void AddComsAndNewCom(List<Byte[]> coms, ref Byte[] com)
        {
            // The list keeps the filled array, and the caller's reference is then pointed at a
            // fresh zeroed buffer, so later writes through com do not change the entry already
            // stored in coms.
            coms.Add(com);
            com = new Byte[Cnalib.MAX_COMMAND_LENGTH + 1];
            com[0] = 0;
        }


    }
}
