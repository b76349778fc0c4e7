/*
 * Drives an analog knee saturation control for the camera chosen in the msu object. Initialize
 * stores the Cnalib and msu objects, creates a 10 ms timer and binds MsuCameraNo. Each change of
 * the number is stored in the timer's Tag, and the tick rebinds the control's text and Enable to
 * that camera's entry in CnaValueArray. The control's ChangeRel, ChangeAbs and Clear events each
 * send one knee saturation command through Cnalib, with AllOn passed as the first argument.
 * Initialize must run before the camera number changes, since the change callback uses the timer
 * that Initialize creates.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;

using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.MsuConverter;

namespace Telririx.Controls.MsuKneeSaturationPanel
{
    public partial class MsuKneeSaturationPanelControl : UserControl, ICommandPanel
    {
        /// <summary>
        /// The default is -1. A negative number leaves the control's text and Enable without
        /// bindings.
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty =
            DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuKneeSaturationPanelControl), new PropertyMetadata(-1, new PropertyChangedCallback(OnCameraNoChanged)));

        private Cnalib m_cna = null;
        private object m_msu = null;
        /// <summary>
        /// The camera currently bound. It stays -1 until a timer tick applies a number, and it
        /// indexes CnaValueArray in SetCameraNo and AddBindingCollection.
        /// </summary>
        private int m_cameraNo = -1;
        private DispatcherTimer m_cameraChangeTimer;

        public MsuKneeSaturationPanelControl()
        {
            InitializeComponent();
            return;
        }

        public void Initialize(Cnalib cna, object msu)
        {
            m_cna = cna;
            m_msu = msu;

            m_cameraChangeTimer = new DispatcherTimer();
            m_cameraChangeTimer.Tick += new System.EventHandler(CameraChangeTimer_Tick);
            m_cameraChangeTimer.Interval = System.TimeSpan.FromMilliseconds(10);

            Binding cameraNoBinding = new Binding("MsuCameraNo");
            cameraNoBinding.Source = m_msu;
            cameraNoBinding.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(this, MsuKneeSaturationPanelControl.CameraNoProperty, cameraNoBinding);

            // The control starts disabled until SetCameraNo binds Enable to a camera's state.
            this.KneeSat.Enable = false;
            return;
        }

        public Cnalib GetCna()
        {
            return m_cna;
        }
        public string GetPanelName()
        {
            return "Knee Saturation";
        }
        public PanelId GetPanelId()
        {
            return PanelId.PI_KNEE_SATURATION;
        }
        public int GetCameraNo()
        {
            return m_cameraNo;
        }

        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuKneeSaturationPanelControl control = (MsuKneeSaturationPanelControl)obj;
            int cameraNo = (int)obj.GetValue(MsuKneeSaturationPanelControl.CameraNoProperty);

            // The latest number overwrites the Tag, so the tick applies whichever value was stored
            // last.
            control.m_cameraChangeTimer.Tag = cameraNo;
            control.m_cameraChangeTimer.Start();
            return;
        }

        private void CameraChangeTimer_Tick(object sender, System.EventArgs e)
        {
            DispatcherTimer timer = sender as DispatcherTimer;
            // The timer is stopped before rebinding so that the work runs once per change, not
            // every interval.
            timer.Stop();

            int cameraNo = (int)timer.Tag;
            SetCameraNo(cameraNo);

            return;
        }

        private void SetCameraNo(int cameraNo)
        {
            m_cameraNo = cameraNo;

            // The text box binding and the control's Enable binding sit on different objects, so
            // each is checked and cleared on its own. This stops both from following the previous
            // camera.
            if (BindingOperations.IsDataBound(this.KneeSat.TextBoxControl, System.Windows.Controls.TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(this.KneeSat.TextBoxControl, System.Windows.Controls.TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.KneeSat, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(this.KneeSat, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            }

            if (m_cameraNo >= 0)
            {
                // The text box shows the camera's KneeSat value after
                // ShortToNormalPaintDataConverter turns it into display text.
                Binding textBinding = new Binding("KneeSat");
                textBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                textBinding.Mode = BindingMode.OneWay;
                textBinding.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(this.KneeSat.TextBoxControl, System.Windows.Controls.TextBox.TextProperty, textBinding);

                MultiBinding enableBinding = new MultiBinding();
                System.Collections.ObjectModel.Collection<BindingBase> bindings = enableBinding.Bindings;

                // Passing "KneeSat" adds the value itself as a sixth input, after the five shared
                // state bindings.
                AddBindingCollection(bindings, "KneeSat");

                enableBinding.Converter = new EnableMultiValueConverter();
                enableBinding.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(this.KneeSat, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty, enableBinding);
            }

            return;
        }

        /// <summary>
        /// Appends one-way bindings on the selected camera's entry for Connect, CameraPower,
        /// ReservePanelActive, Parallel and ReserveIrisMbActive, then one for propertyName. A null
        /// or empty name gives only the five, and a negative camera number adds nothing.
        /// </summary>
        private void AddBindingCollection(System.Collections.ObjectModel.Collection<BindingBase> bindings, string propertyName)
        {
            if (m_cameraNo >= 0)
            {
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

                if (string.IsNullOrEmpty(propertyName) == false)
                {
                    Binding propertyBinding = new Binding(propertyName);
                    propertyBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                    propertyBinding.Mode = BindingMode.OneWay;
                    bindings.Add(propertyBinding);
                }
            }
            return;
        }

        private void KneeSat_ChangeRel(short value)
        {
            // A relative change passes the step value unchanged with modifier OFF; for example, a
            // step of 3 is sent as 3.
            m_cna.SendKneesatCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
            return;
        }

        private void KneeSat_ChangeAbs(short value)
        {
            // An absolute set makes the same call with modifier ON and the value as given.
            m_cna.SendKneesatCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
            return;
        }

        private void KneeSat_Clear()
        {
            // A clear makes the same call with modifier CL and a value of 0.
            m_cna.SendKneesatCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
            return;
        }
    }
}
