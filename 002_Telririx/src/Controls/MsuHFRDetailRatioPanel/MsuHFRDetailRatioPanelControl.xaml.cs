/*
 * Shows the HFR detail ratio level and crispening values of the camera the MSU object reports, and
 * sends relative, absolute and clear commands for them. Initialize wires a 10 ms DispatcherTimer
 * and binds MsuCameraNo. Each number change is parked in the timer's Tag and applied on the tick
 * by SetCameraNo, which rebinds the text and Enable of Level and Crispening to the selected
 * CnaValueArray entry. The handlers pass operator values straight to the two send methods, and
 * ClearPanel asks for confirmation before clearing both values one after the other.
 */
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using Telririx.Controls.MsuAnalogItem;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;

namespace Telririx.Controls.MsuHFRDetailRatioPanel
{
    /// <summary>
    /// MsuHFRDetailRatioPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuHFRDetailRatioPanelControl : UserControl, Telririx.Common.CommandPanelIF.ICommandPanel
    {

        #region Constructor
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MsuHFRDetailRatioPanelControl()
        {
            InitializeComponent();
        }
        #endregion

        #region Initialize

        /// <summary>
        /// Null until Initialize; SetCameraNo, AddBindingCollection and every send handler
        /// dereference it, so none of them may run earlier.
        /// </summary>
        private Telririx.Common.CnaClassLibrary.Cnalib m_cna = null;
        private object m_msu = null;
        private DispatcherTimer m_cameraChangeTimer;
        /// <summary>
        /// -1 means no camera is bound. Only SetCameraNo writes it, and GetCameraNo reports it.
        /// </summary>
        private int m_cameraNo = -1;

        /// <summary>
        /// カメラNo
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty = DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuHFRDetailRatioPanelControl), new PropertyMetadata(-1, new PropertyChangedCallback(OnCameraNoChanged)));

        /// <summary>
        /// UserControlの初期化
        /// </summary>
        /// <param name="cna">CnaClassLibraryオブジェクト</param>
        /// <param name="msu">MsuClassLibraryオブジェクト</param>
        public void Initialize(Cnalib cna, object msu)
        {
            m_cna = cna;
            m_msu = msu;

            //
            // 高速でカメラNoが切り替わった場合には、画面表示を更新するのを遅らせる（直前で切り替わったカメラNo動作を行うため）
            //
            m_cameraChangeTimer = new DispatcherTimer();                             //タイマーの初期化
            m_cameraChangeTimer.Tick += CameraChangeTimer_Tick;  //timer10msを10ms間隔で使用する
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);  //10ms

            //注）　カメラNoをセットするのはCameraNoProplertyChangedで行っているので、ここではBindingのみ実施
            //      画面生成直後にビューモード変更するとnull参照されてしまう回避するため
            Binding binding = new Binding("MsuCameraNo");
            binding.Source = m_msu;
            binding.Mode = BindingMode.OneWay;

            // Must come after the timer is created: SetBinding can fire OnCameraNoChanged right
            // away, and that callback starts m_cameraChangeTimer.
            BindingOperations.SetBinding(this, CameraNoProperty, binding);

            //
            // 画面初期値
            //
            Level.Enable = false;
            // Both items stay disabled until a valid camera number reaches SetCameraNo and their
            // Enable is bound.
            Crispening.Enable = false;
        }

        /// <summary>
        /// CnaClassLibraryを返す
        /// </summary>
        /// <returns></returns>
        public Cnalib GetCna()
        {
            return m_cna;
        }
        #endregion

        #region パネル名獲得
        /// <summary>
        /// 表示パネル名
        /// </summary>
        /// <returns>表示パネル名</returns>
        public string GetPanelName()
        {
            return "HFR Detail Ratio";
        }
        public Telririx.Common.CommandPanelIF.PanelId GetPanelId()
        {
            return Telririx.Common.CommandPanelIF.PanelId.PI_HD_DETAIL_REDUCTION;
        }
        /// <summary>
        /// 表示中のカメラNo
        /// </summary>
        /// <returns>カメラNo</returns>
        public int GetCameraNo()
        {
            return m_cameraNo;
        }
       #endregion

        #region PropertyChangedCallback
        /// <summary>
        /// カメラNo切り替え用処理（高速で切り替わる場合に備えてタイマーで処理を遅らせます）
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="args"></param>
        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuHFRDetailRatioPanelControl ctrl = (MsuHFRDetailRatioPanelControl)obj;
            int value = (int)obj.GetValue(CameraNoProperty);

            //
            // 10ms 後に画面表示処理を実施
            //
            ctrl.m_cameraChangeTimer.Tag = value;
            // Tag holds only one pending number, so a burst of changes within 10 ms ends with the
            // tick applying the last number written.
            ctrl.m_cameraChangeTimer.Start();
        }
        /// <summary>
        /// カメラNo切り替え情報を10ms後に実施
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            // Only m_cameraChangeTimer subscribes to this handler, so sender is always that timer,
            // and its Tag was set before Start.
            DispatcherTimer timer = sender as DispatcherTimer;

            //
            // タイマー終了
            //
            timer.Stop();

            //
            // 画面表示情報を更新
            //
            int cameraNo = (int)timer.Tag;
            SetCameraNo(cameraNo);
        }
        /// <summary>
        /// カメラNoから画面表示情報を更新用
        /// </summary>
        /// <param name="cameraNo"></param>
        private void SetCameraNo(int cameraNo)
        {
            // Set before binding, because AddBindingCollection reads this field to pick the
            // CnaValueArray entry.
            m_cameraNo = cameraNo;

            //
            //  前Noの情報はクリア
            //
            if (BindingOperations.IsDataBound(Level.TextBoxControl, TextBox.TextProperty) == true)
            {
                // Removing the old text and Enable bindings first keeps the items from showing or
                // reacting to the previous camera; for a negative number they simply stay unbound.
                BindingOperations.ClearBinding(Level.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(Level, MsuAnalogItemControl.EnableProperty) == true)
            {
                BindingOperations.ClearBinding(Level, MsuAnalogItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(Crispening.TextBoxControl, TextBox.TextProperty) == true)
            {
                BindingOperations.ClearBinding(Crispening.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(Crispening, MsuAnalogItemControl.EnableProperty) == true)
            {
                BindingOperations.ClearBinding(Crispening, MsuAnalogItemControl.EnableProperty);
            }


            // Only negative numbers are screened; a number at or past the end of CnaValueArray
            // would fail at the indexer below.
            if (m_cameraNo >= 0)
            {
                #region Binding
                Binding binding = new Binding("HFRDetailRatioLevel");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                // OneWay: the text box shows the camera value through the converter, and text
                // typed into it is never written back to the source.
                binding.Converter = new ShortToHfrDetailRatioPaintDataConverter();

                BindingOperations.SetBinding(Level.TextBoxControl, TextBox.TextProperty, binding);

                // Enable property Binding
                MultiBinding multiBinding = new MultiBinding();
                var mBindings = multiBinding.Bindings;
                // Enable gets the five state flags plus HFRDetailRatioLevel, all from the same
                // camera entry, so it updates when any of the six changes.
                AddBindingCollection(mBindings, "HFRDetailRatioLevel");
                multiBinding.Converter = new EnableMultiValueConverter();
                multiBinding.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(Level, MsuAnalogItemControl.EnableProperty, multiBinding);



                binding = new Binding("HFRDetailRatioCrispening");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                binding.Converter = new ShortToHfrDetailRatioPaintDataConverter();

                BindingOperations.SetBinding(Crispening.TextBoxControl, TextBox.TextProperty, binding);
                multiBinding = new MultiBinding();
                mBindings = multiBinding.Bindings;
                AddBindingCollection(mBindings, "HFRDetailRatioCrispening");
                multiBinding.Converter = new EnableMultiValueConverter();
                multiBinding.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(Crispening, MsuAnalogItemControl.EnableProperty, multiBinding);
                #endregion
            }
        }
        /// <summary>
        /// MultiBindingに与えるデータの組み合わせを定義
        /// </summary>
        /// <param name="bindings"></param>
        private void AddBindingCollection(System.Collections.ObjectModel.Collection<BindingBase> bindings, string propertyName)
        {
            // Both callers run inside the non-negative branch of SetCameraNo, so this guard never
            // skips there; it only protects other callers.
            if (m_cameraNo >= 0)
            {
                // The converter reads values by position: the five flags always fill slots 0 to 4,
                // in this order, ahead of the optional value property.
                Binding binding = new Binding("Connect");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                bindings.Add(binding);

                binding = new Binding("CameraPower");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                bindings.Add(binding);

                binding = new Binding("ReservePanelActive");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                bindings.Add(binding);

                binding = new Binding("Parallel");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                bindings.Add(binding);

                binding = new Binding("ReserveIrisMbActive");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                bindings.Add(binding);

                // With a null or empty name, only the five flags are added.
                if (string.IsNullOrEmpty(propertyName) == false)
                {
                    binding = new Binding(propertyName);
                    binding.Source = m_cna.CnaValueArray[m_cameraNo];
                    binding.Mode = BindingMode.OneWay;
                    bindings.Add(binding);
                }
            }
        }
        #endregion

        #region Event Handler

        //
        //  Level
        //
        private void Level_ChangeRel(short value)
        {
            // Relative passes value through unchanged as a step, so -2 is sent as -2;
            // Level_ChangeAbs sends the same kind of number with Change instead.
            m_cna.SendHFRDetailRatioLevelCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }
        private void Level_ChangeAbs(short value)
        {
            m_cna.SendHFRDetailRatioLevelCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }
        private void Level_Clear()
        {
            // Clear always sends 0 as the value argument, whatever the current level is.
            m_cna.SendHFRDetailRatioLevelCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        //
        //  Crispening
        //
        private void Crispening_ChangeRel(short value)
        {
            m_cna.SendHFRDetailRatioCrispeningCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }
        private void Crispening_ChangeAbs(short value)
        {
            m_cna.SendHFRDetailRatioCrispeningCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }
        private void Crispening_Clear()
        {
            // Same Clear pattern as Level_Clear, sent through SendHFRDetailRatioCrispeningCom.
            m_cna.SendHFRDetailRatioCrispeningCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        /// <summary>
        /// Clears both values for all targets (AllOn), but only after the operator confirms.
        /// </summary>
        private void ClearPanel()
        {
            //
            // 全クリアは要確認画面を挟んでから送信
            //
            string caption = (string)Application.Current.FindResource("AllClearCaption");
            // Both strings come from application resources, and FindResource throws if a key is
            // missing. Any result other than OK, such as Cancel, sends nothing.
            if (Telririx.CommonControls.MessageBoxBlackWindow.Show(((string)Application.Current.FindResource("AnalogClearPanelInquireMessage")), caption, System.Windows.MessageBoxButton.OKCancel) == System.Windows.MessageBoxResult.OK)
            {
                Level_Clear();
                // Sleep blocks the calling UI thread for 18 ms, so the Crispening clear always
                // follows the Level clear by at least that gap instead of right behind it.
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                Crispening_Clear();
            }
        }
        #endregion

    } // End Of Class
} // End Of Namespace
