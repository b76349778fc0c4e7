/*
 * Shows one camera's ND and CC filter state in two labels. Initialize stores the data sources and
 * binds the control's camera number one-way to the MsuCameraNo property of the given object. Each
 * change of that number goes to a 10 ms dispatcher timer, whose tick rebinds both labels to
 * FilterND and FilterCC of that camera's entry in the Cnalib value array. Initialize must run
 * before the number changes, since the change callback uses the timer it creates.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media.Animation;
using System.Windows.Threading;

using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;

namespace Telririx.Controls.MsuOpticalFilterPanel
{
    /// <summary>
    /// MsuStateOpticalFilterPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuStateOpticalFilterPanelControl : UserControl
    {
        /// <summary>
        /// The default of -1 is below zero, so until a bound value of 0 or more arrives the labels
        /// get no filter binding.
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty = DependencyProperty.Register
        (
            "MsuCameraNo",
            typeof(int),
           typeof(MsuStateOpticalFilterPanelControl),
            new PropertyMetadata(-1, new PropertyChangedCallback(OnCameraNoChanged))
        );

        private Cnalib m_cna = null;
        private object m_msu = null;
        private DispatcherTimer m_cameraChangeTimer;
        private int m_cameraNo = -1;


        public MsuStateOpticalFilterPanelControl()
        {
            InitializeComponent();
        }

        public void Initialize(Cnalib cna, object msu)
        {
            m_cna = cna;
            m_msu = msu;

            // The timer is created before the binding below is set, so the first bound value
            // already finds it in place.
            m_cameraChangeTimer = new DispatcherTimer();
            m_cameraChangeTimer.Tick += new System.EventHandler(CameraChangeTimer_Tick);
            m_cameraChangeTimer.Interval = System.TimeSpan.FromMilliseconds(10);

            Binding binding = new Binding("MsuCameraNo");
            binding.Source = m_msu;
            binding.Mode = BindingMode.OneWay;

            BindingOperations.SetBinding(this, CameraNoProperty, binding);
        }


        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // プロパティ変化で呼ばれるイベントハンドラ
            MsuStateOpticalFilterPanelControl control = (MsuStateOpticalFilterPanelControl)obj;
            int arg = (int)obj.GetValue(CameraNoProperty);

            //-- イベント中の更新にすると不都合が発生する
            control.m_cameraChangeTimer.Tag = arg;
            control.m_cameraChangeTimer.Start();
        }

        private void CameraChangeTimer_Tick(object sender, System.EventArgs e)
        {
            DispatcherTimer timer = sender as DispatcherTimer;
            // Stopping first makes each started timer fire just once.
            timer.Stop();
            int cameraNo = (int)timer.Tag;
            SetCameraNo(cameraNo);
        }

        private void SetCameraNo(int cameraNo)
        {
            m_cameraNo = cameraNo;

            // Old bindings are cleared first so a label stops following the previous camera; a
            // negative number leaves both unbound.
            if (BindingOperations.IsDataBound(this.NDstate, Label.ContentProperty))
            {
                BindingOperations.ClearBinding(this.NDstate, ContentProperty);
            }

            if (BindingOperations.IsDataBound(this.CCstate, Label.ContentProperty))
            {
                BindingOperations.ClearBinding(this.CCstate, ContentProperty);
            }

            // For example, camera number 2 binds both labels to CnaValueArray[2], so the number
            // must lie within the array.
            if (0 <= m_cameraNo)
            {
                {
                    Binding binding = new Binding("FilterND");
                    binding.Source = m_cna.CnaValueArray[m_cameraNo];
                    binding.Mode = BindingMode.OneWay;
                    // The converter turns the raw FilterND value into the label content.
                    binding.Converter = new ByteToNdFilterConverter();

                    BindingOperations.SetBinding(this.NDstate, Label.ContentProperty, binding);
                }

                {
                    Binding binding = new Binding("FilterCC");
                    binding.Source = m_cna.CnaValueArray[m_cameraNo];
                    binding.Mode = BindingMode.OneWay;
                    binding.Converter = new ByteToCcFilterConverter();

                    BindingOperations.SetBinding(this.CCstate, Label.ContentProperty, binding);
                }
            }
        }
    }
}
