/*
 * Shows a mode state for whichever camera number the bound MSU object reports. Initialize must run
 * first: it keeps the Cnalib and MSU objects, creates a 10 ms dispatcher timer and binds
 * MsuCameraNo one-way from the MSU object to this control's dependency property. Each change of
 * that property hands the new number to the timer, and the timer's tick rebinds the Modestatus
 * label to that camera's entry in CnaValueArray.
 */
namespace Telririx.Controls.MsuModePanel
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Threading;
    using Telririx.Common.CnaClassLibrary;
    using Telririx.Common.MsuConverter;

    public partial class MsuStateModePanelControl : UserControl

    {
        /// <summary>
        /// Registered under the name MsuCameraNo, which the binding in Initialize targets. The
        /// default of -1 means no camera.
        /// </summary>
        public readonly static DependencyProperty CameraNoProperty =
            DependencyProperty.Register(
                "MsuCameraNo",
                typeof(int),
                typeof(MsuStateModePanelControl),
                new PropertyMetadata(-1, new PropertyChangedCallback(OnCameraNoChanged)));


        private Cnalib m_cna;
        /// <summary>
        /// A negative number leaves the Modestatus label without a binding.
        /// </summary>
        private int m_cameraNo = -1;
        private Object m_msu;
        /// <summary>
        /// Defers applying a camera change to a later dispatcher tick instead of rebinding inside
        /// the property-change callback.
        /// </summary>
        private DispatcherTimer m_cameraChangeTimer;


        public MsuStateModePanelControl()
        {
            InitializeComponent();
        }

        public void Initialize(Cnalib cna, object msu)
        {
            m_cna = cna;
            m_msu = msu;

            m_cameraChangeTimer = new DispatcherTimer();
            m_cameraChangeTimer.Tick += new EventHandler(CameraChangeTimer_Tick);
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            Binding bind = new Binding("MsuCameraNo");
            bind.Source = m_msu;
            bind.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(this, CameraNoProperty, bind);
        }

        private static void OnCameraNoChanged(
            DependencyObject obj,
            DependencyPropertyChangedEventArgs args)
        {
            MsuStateModePanelControl msuStateControlPanel = (MsuStateModePanelControl)obj;
            int newValue = (int)obj.GetValue(CameraNoProperty);
            // The Tag is overwritten on each change, so the tick applies the latest number.
            msuStateControlPanel.m_cameraChangeTimer.Tag = newValue;
            msuStateControlPanel.m_cameraChangeTimer.Start();
        }

        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            DispatcherTimer timer = sender as DispatcherTimer;
            // Stopped on the first tick so that each start rebinds the label only once.
            timer.Stop();

            int cameraNo = (int)timer.Tag;
            SetCameraNo(cameraNo);
        }

        private void SetCameraNo(int cameraNo)
        {
            m_cameraNo = cameraNo;

            
            // Removes the previous camera's binding so that its flags stop driving the label.
            if (BindingOperations.IsDataBound(Modestatus, Label.ContentProperty))
            {
                BindingOperations.ClearBinding(Modestatus, Label.ContentProperty);
            }
            if (m_cameraNo >= 0)
            {
            

                // The converter receives the values in the order they are added: ModeTest1On,
                // ModeTest2On, ModeBarsOn, then ModeCloseOn.
                MultiBinding multibind = new MultiBinding();
                multibind.Bindings.Add(new Binding("ModeTest1On") 
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay 
                });
                multibind.Bindings.Add(new Binding("ModeTest2On")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay
                });
                multibind.Bindings.Add(new Binding("ModeBarsOn")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay
                });

                 multibind.Bindings.Add(new Binding("ModeCloseOn")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay
                });
                multibind.Converter = new ModeStateMultiValueConverter();
                multibind.Mode = BindingMode.OneWay;

                // Label inherits ContentProperty from ContentControl, so the IsDataBound check
                // finds this binding on the next camera change.
                BindingOperations.SetBinding(Modestatus,
                            ContentControl.ContentProperty, multibind);
            }
        }
    }
}
