/*
 * A WPF user control that shows the master gain selection and master white gain of the camera
 * currently chosen in an MSU source object. Initialize stores the Cnalib and MSU objects, creates
 * a 10 ms DispatcherTimer and one-way binds the MsuCameraNo dependency property to the MSU's
 * MsuCameraNo. Each change of that property writes the number into the timer's Tag and starts the
 * timer. On tick the timer stops, and SetCameraNo rebinds both ContentControls to the matching
 * CnaValueArray entry. Initialize must run before the property changes, because the change
 * callback uses the timer.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;

namespace Telririx.Controls.MsuGainPanel
{
    /// <summary>
    /// MsuStateGainPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuStateGainPanelControl : UserControl
    {
        #region Private Members

        private Cnalib m_cna = null;
        private object m_msu = null;

        /// <summary>
        /// Holds the pending camera number in Tag, so the tick applies whichever value was written
        /// last.
        /// </summary>
        private DispatcherTimer m_cameraChangeTimer = null;
        /// <summary>
        /// A value of -1 or any negative number means no camera, and the panels stay unbound.
        /// </summary>
        private int m_cameraNo = -1;

        #endregion

        #region Constructors

        /// <summary>
        /// <para>コンストラクタ</para>
        /// </summary>
        /// <returns>
        /// <para>インスタンスオブジェクト</para>
        /// </returns>
        public MsuStateGainPanelControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// MsuStateGainPanelControlの初期化を行いバインドする
        /// </summary>
        public void Initialize(Cnalib cna, object msu)
        {
            m_cna = cna;
            m_msu = msu;

            // カメラ切り替え応答用のタイマー
            m_cameraChangeTimer = new DispatcherTimer();
            m_cameraChangeTimer.Tick += CameraChangeTimer_Tick;
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            // カメラ番号の状態と同期するための設定
            var camerabinding = new Binding("MsuCameraNo")
            {
                Source = m_msu,
                Mode = BindingMode.OneWay,
            };
            // The callback fires only when the bound source value differs from the property's
            // current value, which starts at the default of -1.
            BindingOperations.SetBinding(this, CameraNoProperty, camerabinding);
        }

        /// <summary>
        /// コントローラのカメラ切り替え処理を行う
        /// </summary>
        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuStateGainPanelControl instance = (MsuStateGainPanelControl)obj;
            int cameraNo = (int)obj.GetValue(CameraNoProperty);

            // イベントが連続して発生したときに処理が大量発生しないように、タイマで間欠化
            instance.m_cameraChangeTimer.Tag = cameraNo;
            // For changes to 1 and then 3 before a tick, Tag ends as 3, so only camera 3 is bound.
            instance.m_cameraChangeTimer.Start();
        }

        // カメラ番号切り替えタイマ
        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            DispatcherTimer timer = sender as DispatcherTimer;
            // Stopping here makes each start produce a single switch.
            timer.Stop();

            int cameraNo = (int)timer.Tag;
            SetCameraNo(cameraNo);
        }

        // カメラ番号切り替え処理（バインド先の切り替え）
        private void SetCameraNo(int cameraNo)
        {
            m_cameraNo = cameraNo;

            // Both bindings are cleared first, so after a switch to a negative number neither
            // control keeps following the previous camera.
            if (BindingOperations.IsDataBound(Masterstate, ContentControl.ContentProperty))
            {
                // すでにバインディング済みなら明示的にクリアしてから設定
                BindingOperations.ClearBinding(Masterstate, ContentControl.ContentProperty);
            }
            if (BindingOperations.IsDataBound(MwGainstate, ContentControl.ContentProperty))
            {
                BindingOperations.ClearBinding(MwGainstate, ContentControl.ContentProperty);
            }

            // カメラ番号が有効ならバインディングを作り直し
            if (m_cameraNo >= 0)
            {
                // m_cameraNo indexes CnaValueArray directly and must be within its range. For
                // example, camera 2 binds GainMaster and GainMasterDb of CnaValueArray[2] through
                // their converters.
                var gainMasterBinding = new Binding("GainMaster")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new ByteToMasterGainSelectConverter()
                };
                BindingOperations.SetBinding(Masterstate, ContentControl.ContentProperty, gainMasterBinding);

                var gainMastedDbBinding = new Binding("GainMasterDb")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new ShortToMasterWhiteGainPaintDataConverter(),
                };
                BindingOperations.SetBinding(MwGainstate, ContentControl.ContentProperty, gainMastedDbBinding);
            }
        }

        #endregion

        #region Dependency Property(s)

        /// <summary>
        /// カメラ番号変更に用いる依存関係プロパティを定義する
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty = DependencyProperty.Register(
            "MsuCameraNo",
            typeof(int),
            typeof(MsuStateGainPanelControl),
            new PropertyMetadata(-1, OnCameraNoChanged)
        );

        #endregion

    }
}
