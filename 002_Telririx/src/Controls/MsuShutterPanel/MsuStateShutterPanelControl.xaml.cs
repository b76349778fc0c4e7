/*
 * Shows one camera's shutter state in the Shutterstate control and rebinds it whenever the camera
 * number changes. Initialize must run first: it stores the CNA library and the MSU object, creates
 * a 10 ms timer, and binds MsuCameraNo one-way to the MSU object. Each change of that property
 * puts the new number in the timer's Tag and starts the timer. On the tick, SetCameraNo swaps the
 * content binding for a multi-binding over that camera's shutter values.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;

namespace Telririx.Controls.MsuShutterPanel
{
    public partial class MsuStateShutterPanelControl : UserControl
    {
        // Dependency Property用クラス
        public static readonly DependencyProperty CameraNoProperty =
            DependencyProperty.Register("MsuCameraNo",
                                          typeof(int),
                                          typeof(MsuStateShutterPanelControl),
                                          new PropertyMetadata(-1, OnCameraNoChanged));

        //CnaClassLibraryオブジェクト
        private Cnalib m_cna;

        //MsuClassオブジェクト
        //Generator.MsuXmlに定義されたMSU全体データ
        private object m_msu;

        /// <summary>
        /// Negative means no camera is selected, and SetCameraNo then leaves the content unbound.
        /// </summary>
        private int m_cameraNo = -1;

        // constructor
        public MsuStateShutterPanelControl()
        {
            InitializeComponent();
        }

        // Msu Class Object Setting
        public void Initialize(Cnalib cna, Object msu)
        {
            m_cna = cna;
            m_msu = msu;
            // 10msec timer setup
            m_cameraChangeTimer = new DispatcherTimer();
            m_cameraChangeTimer.Tick += new EventHandler(CameraChangeTimer_Tick);
            // The property callback does not rebind directly; it hands the number to this timer,
            // so the rebind runs later on the dispatcher.
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);
            // property change event setup
            Binding b1 = new Binding("MsuCameraNo")
            {
                Source = m_msu,
                Mode = BindingMode.OneWay
            };
            // The binding is set only after the timer exists, because it can raise
            // OnCameraNoChanged at once, and that callback uses the timer.
            BindingOperations.SetBinding(this, CameraNoProperty, b1);
        }


        // カメラを変更したタイミングで、CNAをセットアップし直すタイマ類
        private DispatcherTimer m_cameraChangeTimer;

        // Dependency Property callbacks
        // Camera No. 変更時の処理
        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuStateShutterPanelControl app = (MsuStateShutterPanelControl)obj;
            int val = (int)obj.GetValue(CameraNoProperty);

            // The tick reads Tag, so only the number stored last before the tick is applied.
            app.m_cameraChangeTimer.Tag = val;
            app.m_cameraChangeTimer.Start();
        }


        // ユーザーコントロールが使用するDispatcherTimer
        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            DispatcherTimer t = sender as DispatcherTimer;
            // Stopping the timer first makes each start lead to a single rebind.
            t.Stop();
            int no = (int)t.Tag;
            SetCameraNo(no);
        }


        // CNAバインド処理部
        private void SetCameraNo(int cameraNo)
        {
            m_cameraNo = cameraNo;

            // The old camera's binding is removed first; for a negative number the content is then
            // left with no binding.
            if (BindingOperations.IsDataBound(Shutterstate, ContentProperty))
            {
                BindingOperations.ClearBinding(Shutterstate, ContentProperty);
            }

            if (m_cameraNo >= 0)
            {
                // The converter gets the values in the order the bindings are added here:
                // ShutterOn, ShutterEcsOn, ShutterSlsOn, Shutter, ShutterEcs, ShutterSls,
                // ShutterAngleOn, BroadcastFormat. Reordering them changes its input.
                var multiBinding = new MultiBinding();

                var bindShutterOn = new Binding("ShutterOn")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay
                };
                multiBinding.Bindings.Add(bindShutterOn);

                var bindShutterEcsOn = new Binding("ShutterEcsOn")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay
                };
                multiBinding.Bindings.Add(bindShutterEcsOn);

                var bindShutterSlsOn = new Binding("ShutterSlsOn")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay
                };
                multiBinding.Bindings.Add(bindShutterSlsOn);

                var bindShutter = new Binding("Shutter")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay
                };
                multiBinding.Bindings.Add(bindShutter);

                var bindShutterEcs = new Binding("ShutterEcs")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay
                };
                multiBinding.Bindings.Add(bindShutterEcs);

                var bindShutterSls = new Binding("ShutterSls")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay
                };
                multiBinding.Bindings.Add(bindShutterSls);

                // Unlike the other seven bindings, this one reads from the library object itself
                // and not from the selected camera's CnaValueArray entry.
                var bindShutterAngleOn = new Binding("ShutterAngleOn")
                {
                    Source = m_cna,
                    Mode = BindingMode.OneWay
                };
                multiBinding.Bindings.Add(bindShutterAngleOn);

                var bindBroadcastFormat = new Binding("BroadcastFormat")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay
                };
                multiBinding.Bindings.Add(bindBroadcastFormat);

                // Any change in one of the eight sources makes the converter recompute
                // Shutterstate's content.
                multiBinding.Converter = new ShutterStateMultiValueConverter();
                multiBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(Shutterstate, ContentProperty, multiBinding);
            }
        }
    }
}
