/*
 * Shows the lens aberration correction status of whichever camera is currently selected in a
 * single label. Initialize stores the shared camera data and the selection source, then binds the
 * source's MsuCameraNo value to this control. Each change to that value is stored on a one-shot
 * timer. When the timer ticks, SetCameraNo rebinds the label to that camera's ALACStatusOn entry.
 * The Get methods hand the host the stored data, a fixed name and identifier, and the camera that
 * was last applied.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;
using System.Windows.Threading;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.MsuConverter;

namespace Telririx.Controls.MsuALACPanel
{
    /// <summary>
    /// MsuALACPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuALACPanelControl : UserControl, ICommandPanel
    {
        /// <summary>
        /// Registered under the name MsuCameraNo, which the binding path in Initialize must match.
        /// The default of -1 means no camera and does not raise the change callback.
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty =
            DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuALACPanelControl),
                new PropertyMetadata(-1, new PropertyChangedCallback(OnCameraNoChanged))
            );

        private Cnalib m_cna;
        private object m_msu;
        /// <summary>
        /// Holds the camera actually applied to the label. It changes only in SetCameraNo, so it
        /// can trail the dependency property until the timer ticks.
        /// </summary>
        private int m_cameraNo = -1;
        private DispatcherTimer m_cameraChangeTimer;

        public MsuALACPanelControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must run before the camera number can change. The timer is built before the binding
        /// because setting the binding may push a value at once, and OnCameraNoChanged then needs
        /// the timer.
        /// </summary>
        public void Initialize(Cnalib cna, object msu)
        {
            m_cna = cna;
            m_msu = msu;

            m_cameraChangeTimer = new DispatcherTimer();
            m_cameraChangeTimer.Tick += new EventHandler(CameraChangeTimer_Tick);
            // The 10 ms delay moves the rebinding out of the property-change callback and into a
            // later dispatcher pass.
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            //m_cameraNoから取得するのをやめて、csmから設定されるようにした
            System.Windows.Data.Binding bindDsp = new System.Windows.Data.Binding("MsuCameraNo");
            bindDsp.Source = m_msu;
            bindDsp.Mode = BindingMode.OneWay;
            // One-way binding: the panel only reads the selection from the source and never writes
            // it back.
            BindingOperations.SetBinding(this, CameraNoProperty, bindDsp);
        }

        public Cnalib GetCna()
        {
            return m_cna;
        }

        public string GetPanelName()
        {
            return "ALAC";
        }

        public PanelId GetPanelId()
        {
            return PanelId.PI_ALAC;
        }

        public int GetCameraNo()
        {
            return( m_cameraNo );
        }

        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuALACPanelControl control = (MsuALACPanelControl)obj;
            int cameraNo = (int)obj.GetValue(CameraNoProperty);

            // Only the latest number is kept. If the camera goes from 1 to 3 before the tick, Tag
            // holds 3 and only camera 3 is applied.
            control.m_cameraChangeTimer.Tag = cameraNo;

            control.m_cameraChangeTimer.Start();
        }

        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            DispatcherTimer timer = sender as DispatcherTimer;
            // Stopping first makes each start of the timer produce a single tick.
            timer.Stop();

            int cameraNo = (int)timer.Tag;

            SetCameraNo(cameraNo);
        }

        private void SetCameraNo(int cameraNo)
        {
            m_cameraNo = cameraNo;

            // Drops the binding to the previously selected camera so the label no longer follows
            // it.
            if (BindingOperations.IsDataBound(this.lblStatus, Label.ContentProperty))
            {
                BindingOperations.ClearBinding(this.lblStatus, Label.ContentProperty);
            }

            // For a negative number the label stays unbound and its content falls back to its
            // default, so no status shows. For camera 2, the label follows
            // CnaValueArray[2].ALACStatusOn, turned into active or stopped text by the converter.
            if ( m_cameraNo >= 0 )
            {
                System.Windows.Data.Binding bindDsp = new System.Windows.Data.Binding("ALACStatusOn");
                bindDsp.Source = m_cna.CnaValueArray[m_cameraNo];
                bindDsp.Mode = BindingMode.OneWay;
                bindDsp.Converter = new CnaBoolValueToActiveStopConverter();
                BindingOperations.SetBinding(this.lblStatus, Label.ContentProperty, bindDsp);
            }
        }

        //---< bind用Collectionデータ整理 >------------------
        private void AddBindingCollection(Collection<BindingBase> bindings, string propertyName)
        {
            // Adds nothing when no camera is applied. Otherwise it adds one-way bindings to five
            // fixed properties of the camera's entry, in this order, then to propertyName if it is
            // not empty.
            if (m_cameraNo >= 0)
            {
                System.Windows.Data.Binding bindDsp;

                bindDsp = new System.Windows.Data.Binding("Connect");
                bindDsp.Source = m_cna.CnaValueArray[m_cameraNo] as object;
                bindDsp.Mode = System.Windows.Data.BindingMode.OneWay;
                bindings.Add(bindDsp);
                bindDsp = new System.Windows.Data.Binding("CameraPower");
                bindDsp.Source = m_cna.CnaValueArray[m_cameraNo] as object;
                bindDsp.Mode = System.Windows.Data.BindingMode.OneWay;
                bindings.Add(bindDsp);
                bindDsp = new System.Windows.Data.Binding("ReservePanelActive");
                bindDsp.Source = m_cna.CnaValueArray[m_cameraNo] as object;
                bindDsp.Mode = System.Windows.Data.BindingMode.OneWay;
                bindings.Add(bindDsp);
                bindDsp = new System.Windows.Data.Binding("Parallel");
                bindDsp.Source = m_cna.CnaValueArray[m_cameraNo] as object;
                bindDsp.Mode = System.Windows.Data.BindingMode.OneWay;
                bindings.Add(bindDsp);
                bindDsp = new System.Windows.Data.Binding("ReserveIrisMbActive");
                bindDsp.Source = m_cna.CnaValueArray[m_cameraNo] as object;
                bindDsp.Mode = System.Windows.Data.BindingMode.OneWay;
                bindings.Add(bindDsp);

                if (!string.IsNullOrEmpty(propertyName))
                {
                    bindDsp = new System.Windows.Data.Binding(propertyName);
                    bindDsp.Source = m_cna.CnaValueArray[m_cameraNo] as object;
                    bindDsp.Mode = System.Windows.Data.BindingMode.OneWay;
                    bindings.Add(bindDsp);
                }
            }
        }
    }
}
