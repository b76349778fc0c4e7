/*
 * Shows the iris state of whichever camera an MSU object currently selects. Initialize stores the
 * library and the MSU, creates a 10 ms one-shot timer, then binds the MsuCameraNo dependency
 * property one-way to the MSU's MsuCameraNo. Each change of that number is parked in the timer's
 * Tag. When the timer ticks, the Irisstate content is rebound to that camera's entry in
 * CnaValueArray. Initialize must run before any camera change, because the change callback uses
 * the timer.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;

namespace Telririx.Controls.MsuIrisPanel
{
    public partial class MsuStateIrisPanelControl : UserControl
    {
        /// <summary>
        /// Means "no camera": SetCameraNo attaches a binding only for numbers of 0 or more.
        /// </summary>
        private const int cMsuCameraNoDefault = -1;
        private Cnalib m_cna;
        private object m_msu;
        /// <summary>
        /// Holds the number last applied by SetCameraNo, which may lag the dependency property by
        /// one timer interval.
        /// </summary>
        private int m_cameraNo = cMsuCameraNoDefault;
        public static readonly DependencyProperty CameraNoProperty =
            DependencyProperty.Register("MsuCameraNo", typeof(Int32), typeof(MsuStateIrisPanelControl),
                                        new PropertyMetadata(cMsuCameraNoDefault, OnCameraNoChanged));

        private DispatcherTimer m_cameraChangeTimer;

        public MsuStateIrisPanelControl()
        {
            InitializeComponent();
        }

        public void Initialize(Cnalib cna, object msu)
        {
            m_cna = cna;
            m_msu = msu;

            // MSU カメラNo取得タイマー生成
            m_cameraChangeTimer = new DispatcherTimer();
            m_cameraChangeTimer.Tick += CameraChangeTimer_Tick;
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            // プロパティでのカメラNo取得へ切替
            var camNoBind = new Binding("MsuCameraNo");
            camNoBind.Source = m_msu;
            camNoBind.Mode = BindingMode.OneWay;
            // The binding is set after the timer exists because a source value other than -1
            // raises OnCameraNoChanged at once, and that callback starts the timer.
            BindingOperations.SetBinding(this, MsuStateIrisPanelControl.CameraNoProperty, camNoBind);
        }

        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuStateIrisPanelControl ctrl = (MsuStateIrisPanelControl) obj;

            int cameraNo = (int) obj.GetValue(MsuStateIrisPanelControl.CameraNoProperty);

            // MSU Cameraを切り替える場合、Videoストリーム再描画が間に合わないことがあるので；
            // ちょっと間を開けて Bindしなおす
            ctrl.m_cameraChangeTimer.Tag = cameraNo;
            // Changes arriving before the tick overwrite Tag, so the tick applies the latest
            // number.
            ctrl.m_cameraChangeTimer.Start();
        }

        private void CameraChangeTimer_Tick(Object sender, EventArgs e)
        {
            DispatcherTimer timer = sender as DispatcherTimer;
            // Stopping first makes the timer fire once per change instead of rebinding every 10
            // ms.
            timer.Stop();

            int cameraNo = (int) timer.Tag;

            SetCameraNo(cameraNo);
        }

        private void SetCameraNo(int cameraNo)
        {
            m_cameraNo = cameraNo;

            // The old camera's binding is removed first; for a negative number the content is then
            // left unbound.
            if (BindingOperations.IsDataBound(Irisstate, ContentControl.ContentProperty) == true)
            {
                BindingOperations.ClearBinding(Irisstate, ContentControl.ContentProperty);
            }

            if (m_cameraNo >= 0)
            {
                //BIND
                var irisStateBind = new MultiBinding();
                // All four bindings read the same element; for camera 2 that is CnaValueArray[2],
                // and the converter merges the four values into one content object.
                irisStateBind.Bindings.Add(new Binding("Iris") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                irisStateBind.Bindings.Add(new Binding("AutoIrisOn") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                irisStateBind.Bindings.Add(new Binding("LensExtender") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                irisStateBind.Bindings.Add(new Binding("DigitalExtender") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });

                irisStateBind.Converter = new IrisStateMultiValueConverter();
                irisStateBind.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(Irisstate, ContentControl.ContentProperty, irisStateBind);
            }
        }
    }
}
