/*
 * Lets the operator step, set or clear the SD gamma master level of the selected camera through
 * the SdGamma analog item. Initialize stores the Cnalib and the msu object and binds MsuCameraNo.
 * A change of that number is held in a 10 ms DispatcherTimer, and its tick rebinds the item's text
 * to SD_GammaMaster and its enable state to a multi binding built by AddBindingCollection. The
 * three handlers at the end each send one SD gamma master command and pass Cnalib's AllOn flag
 * through unchanged.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;

//-------------------------------------
using Telririx.Common.CommandPanelIF;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using Telririx.Controls.MsuAnalogItem;

namespace Telririx.Controls.MsuSDGammaPanel {

    /// <summary>
    /// SDGammaPanel.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuSDGammaPanelControl : UserControl, ICommandPanel {

        //プロパティ
        public static readonly DependencyProperty CameraNoProperty = DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuSDGammaPanelControl), new PropertyMetadata(-1, OnCameraNoChanged));

        //フィールド
        private Cnalib m_cna;

        /// <summary>
        /// Index into CnaValueArray for the current bindings. It starts at -1, and a negative value
        /// leaves the item unbound.
        /// </summary>
        private int m_cameraNo = -1;
        private object m_msu;
        /// <summary>
        /// Holds back a camera change for one interval, and its Tag keeps the latest number.
        /// </summary>
        private DispatcherTimer m_cameraChangeTimer;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MsuSDGammaPanelControl() {
            InitializeComponent();
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public void Initialize(Cnalib cna, object msu) {

            m_cna = cna;
            m_msu = msu;

            //カメラNo.変化監視タイマ
            m_cameraChangeTimer = new DispatcherTimer();
            // Created before the binding below, because setting that binding can raise
            // OnCameraNoChanged at once, and that starts this timer.
            m_cameraChangeTimer.Tick += new EventHandler(CameraChangeTimer_Tick);
            // Rapid changes each overwrite Tag and restart the timer, so the tick applies only the
            // last number stored.
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            //カメラNo.束縛
            var camBinding = new Binding { Source = m_msu, Path = new PropertyPath("MsuCameraNo"), Mode = BindingMode.OneWay };
            BindingOperations.SetBinding(this, MsuSDGammaPanelControl.CameraNoProperty, camBinding);

            //初期化
            SdGamma.Enable = false;

        }

        #region ICommandPanel メンバ

        /// <summary>
        /// CnalibGetCna()
        /// </summary>
        public Cnalib GetCna() {
            return m_cna;
        }

        /// <summary>
        /// パネルの名前を返す
        /// </summary>
        public string GetPanelName() {
            return "SD Gamma";
        }

        /// <summary>
        /// パネルのIDを返す
        /// </summary>
        public PanelId GetPanelId() {
            return PanelId.PI_SD_GAMMA;
        }

        /// <summary>
        /// カメラNo.を返す
        /// </summary>
        public int GetCameraNo() {
            // Returns the number last applied by the tick, which trails the bound MsuCameraNo by
            // the timer interval.
            return m_cameraNo;
        }

        #endregion ICommandPanel メンバ
            
        #region メンバ変数

        /// <summary>
        /// カメラNo.が変わったとき
        /// </summary>
        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args) {

            // Registered only on this type, so the cast cannot fail.
            MsuSDGammaPanelControl comp = (MsuSDGammaPanelControl)obj;
            int newNo = (int)obj.GetValue(MsuSDGammaPanelControl.CameraNoProperty);

            // Requires Initialize to have run first, because before that the timer is null.
            comp.m_cameraChangeTimer.Tag = newNo;
            comp.m_cameraChangeTimer.Start();

        }


        /// <summary>
        /// カメラチェンジタイマー
        /// </summary>
        private void CameraChangeTimer_Tick(object sender, EventArgs e) {

            DispatcherTimer timer = sender as DispatcherTimer;
            // Stopped at once so that the tick runs once per burst of changes.
            timer.Stop();

            int no = (int)timer.Tag;

            SetCameraNo(no);

        }

        /// <summary>
        /// SetCameraNo
        /// </summary>
        private void SetCameraNo(int cameraNo) {

            // Stored before the bindings are rebuilt, because AddBindingCollection reads
            // m_cameraNo rather than taking it as a parameter.
            m_cameraNo = cameraNo;

            //束縛を解除する

            //値
            if (BindingOperations.IsDataBound(this.SdGamma.TextBoxControl, TextBox.TextProperty)) {
                // The value binding lives on the inner TextBoxControl's Text, not on SdGamma
                // itself, so it is cleared there.
                BindingOperations.ClearBinding(this.SdGamma.TextBoxControl, TextBox.TextProperty);
            }

            //Enable
            if (BindingOperations.IsDataBound(this.SdGamma, MsuAnalogItemControl.EnableProperty)) {
                // Both bindings are cleared even for a negative number, which leaves the item
                // detached from every camera.
                BindingOperations.ClearBinding(this.SdGamma, MsuAnalogItemControl.EnableProperty);
            }
            
            //カメラNo.が負の場合は束縛しない
            if (this.m_cameraNo >= 0) {

                //値を束縛
                Binding optBinding = new Binding();
                optBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                optBinding.Path = new PropertyPath("SD_GammaMaster");
                optBinding.Mode = BindingMode.OneWay;
                // The converter turns the camera's SD_GammaMaster value into the text shown in the
                // box.
                optBinding.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(this.SdGamma.TextBoxControl, TextBox.TextProperty, optBinding);
                

                //Enableを束縛（マルチ）
                MultiBinding multiBinding = new MultiBinding();
                Collection<BindingBase> bindings = multiBinding.Bindings;

                // Passing SD_GammaMaster gives six values: the five status sources first, then the
                // gamma master value last.
                AddBindingCollection(bindings, "SD_GammaMaster");

                multiBinding.Converter = new EnableMultiValueConverter();
                multiBinding.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(this.SdGamma, MsuAnalogItemControl.EnableProperty, multiBinding);


            }


        }

        /// <summary>
        /// バインディングの共通処理
        /// </summary>
        private void AddBindingCollection(Collection<BindingBase> bindings, string propertyName) {

            // Repeats the caller's check so the helper never indexes CnaValueArray with a negative
            // number. With a negative number it adds nothing at all.
            if (m_cameraNo >= 0){

                Binding binding = new Binding();
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Path = new PropertyPath("Connect");
                binding.Mode = BindingMode.OneWay;
                bindings.Add(binding);

                binding = new Binding();
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Path = new PropertyPath("CameraPower");
                binding.Mode = BindingMode.OneWay;
                bindings.Add(binding);

                binding = new Binding();
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Path = new PropertyPath("ReservePanelActive");
                binding.Mode = BindingMode.OneWay;
                bindings.Add(binding);

                binding = new Binding();
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Path = new PropertyPath("Parallel");
                binding.Mode = BindingMode.OneWay;
                bindings.Add(binding);

                binding = new Binding();
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Path = new PropertyPath("ReserveIrisMbActive");
                binding.Mode = BindingMode.OneWay;
                bindings.Add(binding);

                // A null or empty name leaves only the five status bindings.
                if (!string.IsNullOrEmpty(propertyName)) {
                    binding = new Binding();
                    binding.Source = m_cna.CnaValueArray[m_cameraNo];
                    binding.Path = new PropertyPath(propertyName);
                    binding.Mode = BindingMode.OneWay;
                    bindings.Add(binding);
                }

            }

        }

        #endregion メンバ変数

        #region イベントハンドラ

        /// <summary>
        /// SD Gamma Master Rel Value
        /// </summary>
        private void SdGamma_ChangeRel(short value) {

            // value is a signed step sent with CMOD_INCREMENT; for example, -3 asks for the level
            // to move down by 3 from its current setting.
            m_cna.SendSDGammaMasterCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);

        }

        /// <summary>
        /// SD Gamma Master Abs Value
        /// </summary>
        private void SdGamma_ChangeAbs(short value) {

            // Sends value as the new absolute level with CMOD_EQUAL, using the same AllOn flag as
            // the other two sends.
            m_cna.SendSDGammaMasterCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);

        }

        /// <summary>
        /// SD Gamma Master Clear
        /// </summary>
        private void SdGamma_Clear() {

            // CMOD_CLEAR carries 0 in the value slot, so nothing is taken from the item.
            m_cna.SendSDGammaMasterCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);

        }

        #endregion イベントハンドラ

    }
}
