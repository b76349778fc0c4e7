/*
 * Shows the coring and cross color reduction levels of the camera whose number the bound msu
 * object reports, and sends level commands through the Cnalib instance. Initialize stores the
 * Cnalib and msu objects, creates a 10 ms timer and binds MsuCameraNo. Each change of that number
 * is handed to the timer, and its tick calls SetCameraNo once. SetCameraNo drops the two items'
 * old bindings and rebinds their text and Enable to that camera's entry in CnaValueArray. The send
 * methods and ClearPanel call Cnalib directly and do not read the bound values.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;
using Telririx.Controls.MsuAnalogItem;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.MsuConverter;

namespace Telririx.Controls.MsuCrossColorReductionPanel
{
    /// <summary>
    /// MsuCrossColorReductionPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuCrossColorReductionPanelControl : UserControl, ICommandPanel
    {
        /// <summary>
        /// Set only by Initialize. Every binding source and every command goes through it, so
        /// Initialize must run before a camera number is applied or a command is sent.
        /// </summary>
        private Telririx.Common.CnaClassLibrary.Cnalib   m_cna;
        private Object                              m_msu;
        /// <summary>
        /// -1 means no camera, and SetCameraNo leaves both items unbound while the number is
        /// negative. Only the lower bound is checked, so a number past the end of CnaValueArray
        /// fails at indexing.
        /// </summary>
        private int                                 m_cameraNo = -1;

        /// <summary>
        /// Created in Initialize. Its Tag carries the latest camera number from OnCameraNoChanged
        /// to the tick handler.
        /// </summary>
        DispatcherTimer                     m_cameraChangeTimer;

        /// <summary>
        /// Registered under the name MsuCameraNo with a default of -1, the same as m_cameraNo. If
        /// the source also reports -1, no change is raised and nothing gets bound.
        /// </summary>
        static public readonly DependencyProperty CameraNoProperty
            = DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuCrossColorReductionPanelControl), new PropertyMetadata(-1, new PropertyChangedCallback(OnCameraNoChanged)));

        public MsuCrossColorReductionPanelControl()
        {
            InitializeComponent();
        }

        public void Initialize(Telririx.Common.CnaClassLibrary.Cnalib cna, Object msu)
        {
            m_cna = cna;
            m_msu = msu;

            // カメラ選択変更時にイベント発生頻度を抑えるためのタイマー初期化
            m_cameraChangeTimer = new DispatcherTimer();
            m_cameraChangeTimer.Tick += new EventHandler(CameraChangeTimer_Tick);
            // With a 10 ms interval, camera changes that arrive before the tick each overwrite
            // Tag, so only the last number is applied.
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            // カメラ番号バインディング
            System.Windows.Data.Binding bind_CameraNo = new System.Windows.Data.Binding("MsuCameraNo");
            bind_CameraNo.Source = m_msu;
            bind_CameraNo.Mode = BindingMode.OneWay;
            // The timer must already exist here, because setting this binding can call
            // OnCameraNoChanged at once, and that callback starts the timer.
            BindingOperations.SetBinding(this, CameraNoProperty, bind_CameraNo);

            // Both items start disabled and stay so until SetCameraNo binds Enable.
            Coring.Enable = false;
            CCReduction.Enable = false;
        }
        public Common.CnaClassLibrary.Cnalib GetCna()
        {
            return m_cna;
        }
        public string GetPanelName()
        {
            return "Cross Color Reduction";
        }
        public Common.CommandPanelIF.PanelId GetPanelId()
        {
            return Common.CommandPanelIF.PanelId.PI_CROSS_COLOR_REDUCTION;
        }

        public int GetCameraNo()
        {
            return m_cameraNo;
        }

        // カメラ選択変更
        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuCrossColorReductionPanelControl ctrl = (MsuCrossColorReductionPanelControl)obj;
            int val = (int)obj.GetValue(CameraNoProperty);

            // The number is only stored here, and the rebinding is left to the tick.
            ctrl.m_cameraChangeTimer.Tag = val;
            ctrl.m_cameraChangeTimer.Start();

        }
        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            DispatcherTimer timer = sender as DispatcherTimer;

            // Stopping first makes the tick run once per burst of changes. Without it, SetCameraNo
            // would repeat every 10 ms.
            timer.Stop();

            int val = (int)timer.Tag;

            SetCameraNo(val);
        }
        private void SetCameraNo(int cameraNo)
        {
            this.m_cameraNo = cameraNo;

            // Old bindings are removed first so neither item keeps following the previous camera,
            // and this also happens when the new number is negative.
            if (System.Windows.Data.BindingOperations.IsDataBound(this.Coring.TextBoxControl, TextBox.TextProperty))
                System.Windows.Data.BindingOperations.ClearBinding(this.Coring.TextBoxControl, TextBox.TextProperty);
            if (System.Windows.Data.BindingOperations.IsDataBound(this.Coring, MsuAnalogItemControl.EnableProperty))
                System.Windows.Data.BindingOperations.ClearBinding(this.Coring, MsuAnalogItemControl.EnableProperty);

            if (System.Windows.Data.BindingOperations.IsDataBound(this.CCReduction.TextBoxControl, TextBox.TextProperty))
                System.Windows.Data.BindingOperations.ClearBinding(this.CCReduction.TextBoxControl, TextBox.TextProperty);
            if (System.Windows.Data.BindingOperations.IsDataBound(this.CCReduction, MsuAnalogItemControl.EnableProperty))
                System.Windows.Data.BindingOperations.ClearBinding(this.CCReduction, MsuAnalogItemControl.EnableProperty);

            if (m_cameraNo >= 0)
            {
                System.Windows.Data.Binding bind_SD_DetailCrsColCoring = new System.Windows.Data.Binding("SD_DetailCrsColCoring");
                // The text follows SD_DetailCrsColCoring of the selected camera's entry, passed
                // through ShortToNormalPaintDataConverter. The binding is OneWay, so text in the
                // box is never written back.
                bind_SD_DetailCrsColCoring.Source = m_cna.CnaValueArray[m_cameraNo];
                bind_SD_DetailCrsColCoring.Mode = BindingMode.OneWay;
                bind_SD_DetailCrsColCoring.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(this.Coring.TextBoxControl, TextBox.TextProperty, bind_SD_DetailCrsColCoring);

                // Enable comes from EnableMultiValueConverter, which is fed the values
                // AddBindingCollection adds, ending with the coring value itself.
                MultiBinding multiBindingCrsColCoring = new MultiBinding();
                var bindingCollectionCrsColCoring = multiBindingCrsColCoring.Bindings;
                AddBindingCollection(bindingCollectionCrsColCoring, "SD_DetailCrsColCoring");
                multiBindingCrsColCoring.Converter = new EnableMultiValueConverter();
                multiBindingCrsColCoring.Mode = BindingMode.OneWay;
                System.Windows.Data.BindingOperations.SetBinding(this.Coring, MsuAnalogItemControl.EnableProperty, multiBindingCrsColCoring);

                // The same pair of bindings is made for the reduction level, SD_DetailCrsColLevel,
                // on the CCReduction item.
                System.Windows.Data.Binding bind_SD_DetailCrsColLevel = new System.Windows.Data.Binding("SD_DetailCrsColLevel");
                bind_SD_DetailCrsColLevel.Source = m_cna.CnaValueArray[m_cameraNo];
                bind_SD_DetailCrsColLevel.Mode = BindingMode.OneWay;
                bind_SD_DetailCrsColLevel.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(this.CCReduction.TextBoxControl, TextBox.TextProperty, bind_SD_DetailCrsColLevel);

                MultiBinding multiBindingDetailCrsColLevel = new MultiBinding();
                var bindingCollectionDetailCrsColLevel = multiBindingDetailCrsColLevel.Bindings;
                AddBindingCollection(bindingCollectionDetailCrsColLevel, "SD_DetailCrsColLevel");
                multiBindingDetailCrsColLevel.Converter = new EnableMultiValueConverter();
                multiBindingDetailCrsColLevel.Mode = BindingMode.OneWay;
                System.Windows.Data.BindingOperations.SetBinding(this.CCReduction, MsuAnalogItemControl.EnableProperty, multiBindingDetailCrsColLevel);
            }
        }
        /// <summary>
        /// Adds Connect, CameraPower, ReservePanelActive, Parallel, ReserveIrisMbActive and then
        /// the named property, all read from the selected camera's entry. The converter receives
        /// the values by position, so reordering these changes its input. A null or empty name
        /// leaves out the last value, and a negative camera number adds nothing.
        /// </summary>
        private void AddBindingCollection(System.Collections.ObjectModel.Collection<BindingBase> bindings, string propertyName)
        {
            if (m_cameraNo >= 0)
            {
                // ネットワーク接続状態
                System.Windows.Data.Binding bind_Connect = new System.Windows.Data.Binding("Connect");
                bind_Connect.Source = m_cna.CnaValueArray[m_cameraNo];
                bind_Connect.Mode = BindingMode.OneWay;
                bindings.Add(bind_Connect);

                // カメラ電源状態
                System.Windows.Data.Binding bind_CameraPower = new System.Windows.Data.Binding("CameraPower");
                bind_CameraPower.Source = m_cna.CnaValueArray[m_cameraNo];
                bind_CameraPower.Mode = BindingMode.OneWay;
                bindings.Add(bind_CameraPower);

                // 予約パネル
                System.Windows.Data.Binding bind_ReservePanelActive = new System.Windows.Data.Binding("ReservePanelActive");
                bind_ReservePanelActive.Source = m_cna.CnaValueArray[m_cameraNo];
                bind_ReservePanelActive.Mode = BindingMode.OneWay;
                bindings.Add(bind_ReservePanelActive);

                System.Windows.Data.Binding bind_Parallel = new System.Windows.Data.Binding("Parallel");
                bind_Parallel.Source = m_cna.CnaValueArray[m_cameraNo];
                bind_Parallel.Mode = BindingMode.OneWay;
                bindings.Add(bind_Parallel);

                // 連動コマンド
                System.Windows.Data.Binding bind_ReserveIrisMbActive = new System.Windows.Data.Binding("ReserveIrisMbActive");
                bind_ReserveIrisMbActive.Source = m_cna.CnaValueArray[m_cameraNo];
                bind_ReserveIrisMbActive.Mode = BindingMode.OneWay;
                bindings.Add(bind_ReserveIrisMbActive);

                if (!String.IsNullOrEmpty(propertyName))
                {
                    // Knob
                    System.Windows.Data.Binding bind_PropertyName = new System.Windows.Data.Binding(propertyName);
                    bind_PropertyName.Source = m_cna.CnaValueArray[m_cameraNo];
                    bind_PropertyName.Mode = BindingMode.OneWay;
                    bindings.Add(bind_PropertyName);
                }
            }
        }

        // "Coring"が状態が変わった
        private void Coring_ChangeRel(short value)
        {
            // The three coring senders differ only in the modifier: RELATIVE with the given step,
            // ABSOLUTE with the given value, and PRESET with 0. Each passes m_cna.AllOn as the
            // first argument.
            m_cna.SendCrossColorReduceCoringCom(
                        m_cna.AllOn,
                        Common.CnaClassLibrary.CommandModifier.CM_REL,
                        value, null);
        }
        private void Coring_ChangeAbs(short value)
        {

            m_cna.SendCrossColorReduceCoringCom(
                        m_cna.AllOn,
                        Common.CnaClassLibrary.CommandModifier.CM_ABS,
                        value, null);
        }
        private void Coring_Clear()
        {

            m_cna.SendCrossColorReduceCoringCom(
                        m_cna.AllOn,
                        Common.CnaClassLibrary.CommandModifier.CM_CLEAR,
                        0, null);
        }


        // "CCReduction"が状態が変わった
        private void CCReduction_ChangeRel(short value)
        {
            // Follows the same pattern for the reduction level, through
            // SendCrossColorReduceLevelCom.
            m_cna.SendCrossColorReduceLevelCom(
                        m_cna.AllOn,
                        Common.CnaClassLibrary.CommandModifier.CM_REL,
                        value, null);
        }
        private void CCReduction_ChangeAbs(short value)
        {

            m_cna.SendCrossColorReduceLevelCom(
                        m_cna.AllOn,
                        Common.CnaClassLibrary.CommandModifier.CM_ABS,
                        value, null);
        }

        private void CCReduction_Clear()
        {
            m_cna.SendCrossColorReduceLevelCom(
                        m_cna.AllOn,
                        Common.CnaClassLibrary.CommandModifier.CM_CLEAR,
                        0, null);
        }
        private void ClearPanel()
        {
            // Both keys are looked up in the application resources, and FindResource throws if a
            // key is missing.
            string caption = (string)System.Windows.Application.Current.FindResource("AllClearCaption");
            if (Telririx.CommonControls.MessageBoxBlackWindow.Show(
                        (string)System.Windows.Application.Current.FindResource("AnalogClearPanelInquireMessage"),
                        caption,
                        MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                // Only OK resets both levels. Cancel or closing the box sends nothing.
                Coring_Clear();

                // Blocks the UI thread for 18 ms so the two preset commands are not sent back to
                // back.
                System.Threading.Thread.Sleep(Telririx.Common.CnaClassLibrary.Cnalib.SEND_COMMAND_WAIT_TIME);

                CCReduction_Clear();
            }
        }
    }
}
