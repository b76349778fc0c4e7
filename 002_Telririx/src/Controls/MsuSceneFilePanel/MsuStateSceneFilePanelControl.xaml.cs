/*
 * Shows, in the Scenestate label, the recalled scene file number of whichever camera the data
 * context currently selects. Initialize stores the controller and data context, creates a 10 ms
 * dispatcher timer and binds MsuCameraNo from the context to this control. Each camera number
 * change saves the new number in the timer's Tag and restarts the timer. When the timer fires, it
 * rebinds the label to that camera's entry in the controller's value array. Because a restart
 * resets the interval, several changes within 10 ms lead to a single rebind with the latest
 * number.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;

namespace Telririx.Controls.MsuSceneFilePanel
{
    /// <summary>
    /// StateSceneFilePanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuStateSceneFilePanelControl : UserControl
    {
        // ビューのカメラ番号
        public static readonly DependencyProperty CameraNoProperty =
            DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuStateSceneFilePanelControl),
            new PropertyMetadata(-1, new PropertyChangedCallback(OnCameraNoChanged)));

        // コミュニケーション アプリケーション コントローラ
        private Cnalib m_cna;

        // カメラ番号
        private int m_cameraNo = -1;

        // ビューのデータコンテキスト
        private object m_msu;

        // カメラ切換使用タイマー
        private DispatcherTimer m_cameraChangeTimer;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MsuStateSceneFilePanelControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="cna">コミュニケーション アプリケーション コントローラ</param>
        /// <param name="msu">データコンテキスト</param>
        public void Initialize(Cnalib cna, object msu)
        {
            m_cna = cna;
            m_msu = msu;

            // タイマを作成する
            m_cameraChangeTimer = new DispatcherTimer();
            // The timer must exist before the binding below is set, because the change callback
            // uses it as soon as the bound value differs from the default -1.
            m_cameraChangeTimer.Tick += new EventHandler(CameraChangeTimer_Tick);
            // 10ミリ秒タイマーに設定
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            // カメラ番号にバインドする
            var binding = new Binding("MsuCameraNo");
            binding.Source = m_msu;
            binding.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(this, MsuStateSceneFilePanelControl.CameraNoProperty, binding);
        }

        /// <summary>
        /// インスタンスのデータ変更を検知します
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="args"></param>
        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuStateSceneFilePanelControl senderInstance = (MsuStateSceneFilePanelControl)obj;
            // Reads the property's current value, which here equals args.NewValue.
            int newValue = (int)obj.GetValue(MsuStateSceneFilePanelControl.CameraNoProperty);
            // タイマーにカメラ番号を記憶
            senderInstance.m_cameraChangeTimer.Tag = (object)newValue;
            // タイマーRESET&スタート
            senderInstance.m_cameraChangeTimer.Start();
        }

        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            DispatcherTimer dt = sender as DispatcherTimer;
            // Stopping makes each burst of changes produce exactly one rebind.
            dt.Stop();
            // Tag holds the boxed number from the latest change.
            int camNo = (int)dt.Tag;
            // カメラ番号設定
            SetCameraNo(camNo);
        }

        /// <summary>
        /// カメラ番号設定
        /// </summary>
        /// <param name="cameraNo">カメラ番号</param>
        private void SetCameraNo(int cameraNo)
        {
            m_cameraNo = cameraNo;

            // 既にバインディングがあるなら解除する
            if (BindingOperations.IsDataBound(this.Scenestate, Label.ContentProperty))
            {
                // Clearing first keeps the label from showing the previous camera's value, even
                // when the new number is negative.
                BindingOperations.ClearBinding(this.Scenestate, Label.ContentProperty);
            }

            // A negative number such as the default -1 leaves the label unbound.
            if (m_cameraNo >= 0)
            {
                // バインディング設定
                var binding = new Binding("ScenefileRecalledNo");
                // The camera number indexes the array directly, so it must be within the array's
                // bounds.
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                binding.Converter = new CnaByteValueToRecalledNoConverter();
                BindingOperations.SetBinding(this.Scenestate, Label.ContentProperty, binding);
            }
        }
    }
}
