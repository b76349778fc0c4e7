/*
 * Shows one button for the camera picked by the bound source object and keeps the button's style
 * and enabled state tied to that camera's live values. A camera change reaches this control
 * through a dependency-property callback. That callback only records the number and starts a short
 * timer. The timer tick then rebinds the button to the matching entry of CnaValueArray. Initialize
 * must run before any camera change arrives, because it creates that timer. A press sends an SD
 * matrix command through the same Cnalib object.
 */
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using Telririx.Common.MsuResources;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using System.Collections.ObjectModel;

namespace Telririx.Controls.MsuSDMatrixPanel
{
    public partial class MsuHeaderSDMatrixPanelControl : UserControl, Common.CommandPanelIF.ICommandPanel
    {
        private Cnalib m_cna;
        private object m_msu;
        /// <summary>
        /// Camera whose bindings are currently applied; -1 means none. It changes only on the timer
        /// tick, so it can lag the dependency property by the timer interval.
        /// </summary>
        private int m_cameraNo = -1;
        private DispatcherTimer m_cameraChangeTimer;
        /// <summary>
        /// The default of -1 matches the field, so a bound source that stays at -1 never fires the
        /// callback, and the button stays disabled.
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty = DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuHeaderSDMatrixPanelControl), new PropertyMetadata(-1, OnCameraNoChanged));

        #region Init

        public MsuHeaderSDMatrixPanelControl()
        {
            InitializeComponent();
        }


        public void Initialize(Cnalib cna, object msu)
        {
            this.m_cna = cna;
            this.m_msu = msu;

            // Created before the binding below is set, because setting it can fire
            // OnCameraNoChanged at once, and that callback uses this timer.
            this.m_cameraChangeTimer = new DispatcherTimer();
            this.m_cameraChangeTimer.Tick += new EventHandler(CameraChangeTimer_Tick);
            this.m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            Binding bind = new Binding("MsuCameraNo");
            bind.Source = this.m_msu;
            bind.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(this, CameraNoProperty, bind);

            // Stays disabled until a camera number of 0 or more is applied and its IsEnabled
            // binding replaces this value.
            this.btnSdMatrixOff.IsEnabled = false;
        }

        #endregion

        #region ICommandPanel メンバ

        public Cnalib GetCna()
        {
            return this.m_cna;
        }


        public string GetPanelName()
        {
            return "SD Matrix";
        }


        public Common.CommandPanelIF.PanelId GetPanelId()
        {
            return Common.CommandPanelIF.PanelId.PI_SD_MATRIX;
        }


        public int GetCameraNo()
        {
            return this.m_cameraNo;
        }

        #endregion

        #region Events

        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuHeaderSDMatrixPanelControl ctrl = (MsuHeaderSDMatrixPanelControl)obj;

            int cameraNo = (int)obj.GetValue(CameraNoProperty);
            // The tick reads whatever Tag was written last. If the number goes 2 then 3 before a
            // tick, only camera 3 is applied and camera 2 never gets bindings.
            ctrl.m_cameraChangeTimer.Tag = cameraNo;
            ctrl.m_cameraChangeTimer.Start();
        }


        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            DispatcherTimer timer = sender as DispatcherTimer;
            // Stopped first, so one change gives exactly one SetCameraNo call.
            timer.Stop();

            int cameraNo = (int)timer.Tag;
            SetCameraNo(cameraNo);
        }

        private void SetCameraNo(int cameraNo)
        {
            this.m_cameraNo = cameraNo;

            // Old bindings are removed first so the button stops following the previous camera.
            // For a negative number they are only removed and no new ones are set.
            if (BindingOperations.IsDataBound(btnSdMatrixOff, Button.StyleProperty))
            {
                BindingOperations.ClearBinding(btnSdMatrixOff, Button.StyleProperty);
            }
            if (BindingOperations.IsDataBound(btnSdMatrixOff, Button.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(btnSdMatrixOff, Button.IsEnabledProperty);
            }

            if (this.m_cameraNo >= 0)
            {
                Binding bindStyle = new Binding("SD_MatrixOn");
                bindStyle.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                bindStyle.Mode = BindingMode.OneWay;
                bindStyle.Converter = new CnaBoolValueToBlueCustomButtonStyleConverter();
                // The converter receives false as its parameter, and SD_MatrixOn as the value.
                bindStyle.ConverterParameter = false;
                BindingOperations.SetBinding(btnSdMatrixOff, Button.StyleProperty, bindStyle);


                MultiBinding bindEnable = new MultiBinding();
                // The converter receives these six values in the order they are added, so
                // reordering them changes its input.
                Collection<BindingBase> bindCollection = bindEnable.Bindings;
                Binding bind = new Binding("Connect");
                bind.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                bind.Mode = BindingMode.OneWay;
                bindCollection.Add(bind);

                bind = new Binding("CameraPower");
                bind.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                bind.Mode = BindingMode.OneWay;
                bindCollection.Add(bind);

                bind = new Binding("ReservePanelActive");
                bind.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                bind.Mode = BindingMode.OneWay;
                bindCollection.Add(bind);

                bind = new Binding("Parallel");
                bind.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                bind.Mode = BindingMode.OneWay;
                bindCollection.Add(bind);

                bind = new Binding("ReserveIrisMbActive");
                bind.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                bind.Mode = BindingMode.OneWay;
                bindCollection.Add(bind);

                bind = new Binding("SD_MatrixOn");
                bind.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                bind.Mode = BindingMode.OneWay;
                bindCollection.Add(bind);

                bindEnable.Converter = new EnableMultiValueConverter();
                bindEnable.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(btnSdMatrixOff, Button.IsEnabledProperty, bindEnable);
            }
        }


        private void btnSdMatrixOff_Click(object sender, RoutedEventArgs e)
        {
            // Only the handler that matches the app-wide ButtonTrigger sends, so one press sends
            // the command once.
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Click)
            {
                this.SendSDMatrix();
            }
        }


        private void btnSdMatrixOff_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Down)
            {
                this.SendSDMatrix();
            }
        }

        #endregion

        #region Private method

        private void SendSDMatrix()
        {
            // When AllOn is false, the else branch sends without checking m_cameraNo, so it also
            // runs when no camera is selected (-1).
            if (m_cna.AllOn)
            {
                //SDマトリックスがONの場合はOFFに、OFFの場合はONに切り替える
                if(this.m_cameraNo >= 0 && this.m_cna.CnaValueArray[this.m_cameraNo].SD_MatrixOn.m_valid == true)
                {
                    // Sends the inverse of the current value, so the command reads state from the
                    // same entry that drives the button's style binding. If the value is not
                    // valid, nothing is sent.
                    this.m_cna.SendSDMatrixOnCom(true, CommandModifier.CM_ABS, !this.m_cna.CnaValueArray[this.m_cameraNo].SD_MatrixOn.m_value, false);
                }
            }
            else 
            {
                this.m_cna.SendSDMatrixOnCom(false, CommandModifier.CM_REL, false, false);
            }
        }

        #endregion
    }
}
