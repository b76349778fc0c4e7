/*
 * Follows the camera number exposed by the supplied MSU object and shows the microphone gain of
 * channels 1 and 2 for that camera, enabling each channel from the camera's command state.
 * Initialize must run first: it stores the Cnalib and MSU object, creates the delay timer and
 * binds MsuCameraNo one way into a dependency property. Each change of that property only records
 * the number on the timer and starts it. The tick then calls SetCameraNo, which drops the old
 * bindings and binds both channels to the CnaValueArray entry at that index. Relative steps from a
 * channel are sent back as commands through the same Cnalib.
 */
using Microsoft.Win32;
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization.Json;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.MsuConverter;
using Telririx.Controls.MsuNormalItem;

namespace Telririx.Controls.MsuMicrophoneGainPanel
{
    /// <summary>
    /// MsuMicrophoneGainPanelControl.xaml 相互作用ロジック
    /// </summary>
    public partial class MsuMicrophoneGainPanelControl : UserControl, ICommandPanel
    {
        // MSUカメラナンバー
        private int m_cameraNo = -1;
        /// <summary>
        /// Registered under the name MsuCameraNo with a default of -1, so a source value of -1
        /// raises no change callback and no camera is bound.
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty = DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuMicrophoneGainPanelControl),
                                                                                                new PropertyMetadata(-1, OnCameraNoChanged));

        // cna
        private Cnalib m_cna;

        /// <summary>
        /// MSUのオブジェクト
        /// </summary>
        private object m_msu;

        /// <summary>
        /// MSUカメラ切り替えのときの遅延用タイマー
        /// </summary>
        private System.Windows.Threading.DispatcherTimer m_cameraChangeTimer;

        public MsuMicrophoneGainPanelControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must be called before anything sets the camera number, because OnCameraNoChanged uses
        /// the timer created here.
        /// </summary>
        public void Initialize(Cnalib cna, Object msu)
        {
            m_cna = cna;
            m_msu = msu;

            //遅延用タイマーの設定
            m_cameraChangeTimer = new System.Windows.Threading.DispatcherTimer();
            m_cameraChangeTimer.Tick += new EventHandler(CameraChangeTimer_Tick);
            // A 10 ms delay: each change that arrives before the tick overwrites the pending
            // number, so changes within that window collapse into the last one.
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            // MSUに入力したカメラ番号とバインディング
            Binding cameraNoBinding = new Binding("MsuCameraNo");
            cameraNoBinding.Source = m_msu;
            cameraNoBinding.Mode = BindingMode.OneWay;
            // The timer is created above before this call because setting the binding can push the
            // source's current number at once and run OnCameraNoChanged.
            BindingOperations.SetBinding(this, CameraNoProperty, cameraNoBinding);

            // Both channels start disabled. Once a camera number of 0 or more is applied, the
            // multi-bindings replace these local values.
            Channel1.Enable = false;
            Channel2.Enable = false;
        }

        /// <summary>
        /// CNAを返す
        /// </summary>
        /// <returns>Cna</returns>
        public Cnalib GetCna()
        {
            return m_cna;
        }

        public String GetPanelName()
        {
            return "Microphone Gain";
        }

        public PanelId GetPanelId()
        {
            return PanelId.PI_MICROPHONE_GAIN;
        }

        /// <summary>
        /// カメラナンバーを返す
        /// </summary>
        /// <returns></returns>
        public int GetCameraNo()
        {
            // Returns the number applied by the last tick, which can lag the bound property by up
            // to one timer interval after a change.
            return m_cameraNo;
        }

        /// <summary>
        /// MSUのカメラ番号が変わったときに呼ばれるデリゲート
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="args"></param>
        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuMicrophoneGainPanelControl MsuGainPanel = (MsuMicrophoneGainPanelControl)obj;
            int cameraNo = (int)obj.GetValue(CameraNoProperty);

            // 既に、カメラ切り替え中の場合は、タイマーを再スタートさせて直近のカメラ切り替え要求のみ遂行させる
            MsuGainPanel.m_cameraChangeTimer.Tag = cameraNo;
            // Nothing is rebound here; that work waits for CameraChangeTimer_Tick. For example,
            // numbers 2 then 5 arriving 3 ms apart leave Tag at 5, so only camera 5 is bound.
            MsuGainPanel.m_cameraChangeTimer.Start();
        }

        /// <summary>
        /// カメラ切り替え時に連続要求された場合に遅延させて最後の要求だけ遂行させるタイマー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            System.Windows.Threading.DispatcherTimer timer = sender as System.Windows.Threading.DispatcherTimer;

            // タイマーを停止、最後に間隔をあけてカメラ切り替えする
            timer.Stop();
            // The timer is stopped just above, so each burst of changes produces one tick, and Tag
            // holds the last number stored by OnCameraNoChanged.
            int cameraNo = (int)timer.Tag;
            SetCameraNo(cameraNo);
        }

        /// <summary>
        /// Clears the text and enable bindings of both channels before binding the new camera, so a
        /// negative number leaves the channels tied to no camera instead of still showing the
        /// previous one.
        /// </summary>
        private void SetCameraNo(int cameraNo)
        {
            m_cameraNo = cameraNo;

            #region Channel1

            if (BindingOperations.IsDataBound(Channel1.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(Channel1.TextBoxControl, TextBox.TextProperty);
            }

            if (BindingOperations.IsDataBound(Channel1, MsuNormalItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(Channel1, MsuNormalItemControl.EnableProperty);
            }

            #endregion
            #region Channel2
            if (BindingOperations.IsDataBound(Channel2.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(Channel2.TextBoxControl, TextBox.TextProperty);
            }

            if (BindingOperations.IsDataBound(Channel2, MsuNormalItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(Channel2, MsuNormalItemControl.EnableProperty);
            }

            #endregion

            // The number is used directly as an index into CnaValueArray, so it must fall within
            // that array.
            if (m_cameraNo >= 0)
            {
                // 入力カメラに対して表示するマイクゲイン情報
                Binding gainCha1Binding = new Binding("MicrophoneGainChannel1");
                // This binding is one way only. The text box shows the camera's value through the
                // converter, and user changes reach the camera as commands from
                // Channel1_ChangeRel, not through this binding.
                gainCha1Binding.Source = m_cna.CnaValueArray[m_cameraNo];
                gainCha1Binding.Mode = BindingMode.OneWay;
                gainCha1Binding.Converter = new CnaByteValueToMicGainSelectConverter();
                BindingOperations.SetBinding(Channel1.TextBoxControl, TextBox.TextProperty, gainCha1Binding);

                MultiBinding ch1Binding = new MultiBinding();
                Collection<BindingBase> ch1bindings = ch1Binding.Bindings;
                // The enable state combines five status properties of the camera with the
                // channel's own gain property, and EnableMultiValueConverter decides from all of
                // them.
                AddBindingCollection(ch1bindings, "MicrophoneGainChannel1");
                ch1Binding.Converter = new EnableMultiValueConverter();
                ch1Binding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(Channel1, MsuNormalItemControl.EnableProperty, ch1Binding);

                // Builds the same pair of bindings as channel 1, using the MicrophoneGainChannel2
                // property.
                Binding gainCha2Binding = new Binding("MicrophoneGainChannel2");
                gainCha2Binding.Source = m_cna.CnaValueArray[m_cameraNo];
                gainCha2Binding.Mode = BindingMode.OneWay;
                gainCha2Binding.Converter = new CnaByteValueToMicGainSelectConverter();
                BindingOperations.SetBinding(Channel2.TextBoxControl, TextBox.TextProperty, gainCha2Binding);

                MultiBinding ch2Binding = new MultiBinding();
                Collection<BindingBase> ch2bindings = ch2Binding.Bindings;
                AddBindingCollection(ch2bindings, "MicrophoneGainChannel2");
                ch2Binding.Converter = new EnableMultiValueConverter();
                ch2Binding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(Channel2, MsuNormalItemControl.EnableProperty, ch2Binding);
            }
        }

        /// <summary>
        /// Appends bindings to the camera's entry in CnaValueArray in a fixed order: Connect,
        /// CameraPower, ReservePanelActive, Parallel, ReserveIrisMbActive, then propertyName, so
        /// the converter receives each value at a fixed position. It is called only from
        /// SetCameraNo after that method's own check, so the m_cameraNo test here always passes on
        /// that path.
        /// </summary>
        private void AddBindingCollection(Collection<BindingBase> bindings, String propertyName)
        {
            if (m_cameraNo >= 0)
            {
                // コマンド実行可否取得用
                Binding connectBinding = new Binding("Connect");
                connectBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                connectBinding.Mode = BindingMode.OneWay;
                bindings.Add(connectBinding);

                Binding cameraPowerBinding = new Binding("CameraPower");
                cameraPowerBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                cameraPowerBinding.Mode = BindingMode.OneWay;
                bindings.Add(cameraPowerBinding);

                Binding reservePanelActiveBinding = new Binding("ReservePanelActive");
                reservePanelActiveBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                reservePanelActiveBinding.Mode = BindingMode.OneWay;
                bindings.Add(reservePanelActiveBinding);

                Binding parallelBinding = new Binding("Parallel");
                parallelBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                parallelBinding.Mode = BindingMode.OneWay;
                bindings.Add(parallelBinding);

                Binding reserveIrisMbActiveBinding = new Binding("ReserveIrisMbActive");
                reserveIrisMbActiveBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                reserveIrisMbActiveBinding.Mode = BindingMode.OneWay;
                bindings.Add(reserveIrisMbActiveBinding);

                // With a null or empty name, only the five status bindings are added.
                if (!String.IsNullOrEmpty(propertyName))
                {
                    Binding colBinding = new Binding(propertyName);
                    colBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                    colBinding.Mode = BindingMode.OneWay;
                    bindings.Add(colBinding);
                }
            }
        }

        #region パネルイベント処理

        /// <summary>
        /// MIC GAIN CH1
        /// </summary>
        /// <param name="value"></param>
        private void Channel1_ChangeRel(Int16 value)
        {
            // Any positive step sends the command with 0x80, and zero or a negative step takes the
            // other branch with 0x40. Both use CommandModifier.CM_ABS and m_cna.AllOn, and the
            // size of the step itself is not sent.
            if (value > 0)
            {
                m_cna.SendMicrophoneGainChannel1SelectCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.INC_COM_DATA, null);
            }
            else
            {
                m_cna.SendMicrophoneGainChannel1SelectCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.DEC_COM_DATA, null);
            }
        }

        /// <summary>
        /// MIC GAIN CH2
        /// </summary>
        /// <param name="value"></param>
        private void Channel2_ChangeRel(Int16 value)
        {
            // Mirrors Channel1_ChangeRel with the channel 2 command: 0x80 for a positive step,
            // 0x40 for zero or negative.
            if (value > 0)
            {
                m_cna.SendMicrophoneGainChannel2SelectCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.INC_COM_DATA, null);
            }
            else
            {
                m_cna.SendMicrophoneGainChannel2SelectCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.DEC_COM_DATA, null);
            }
        }
        #endregion

    }
}
