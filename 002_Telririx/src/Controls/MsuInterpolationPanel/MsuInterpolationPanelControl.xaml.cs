/*
 * Shows the horizontal and vertical interpolation values of whichever camera the MSU object
 * reports, and sends step commands for them. Initialize stores the two library objects, builds a
 * 10 ms one-shot timer and binds MsuCameraNo to the source object. Every change of that number
 * lands in OnCameraNoChanged, which parks it in the timer's Tag, and the tick hands it to
 * SetCameraNo. SetCameraNo drops the previous camera's bindings and, for a non-negative number,
 * binds each item's text to the camera's value and its Enable to a MultiBinding built by
 * AddBindingCollection.
 */
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using Telririx.Controls.MsuNormalItem;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;

namespace Telririx.Controls.MsuInterpolationPanel
{
    /// <summary>
    /// MsuInterpolationPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuInterpolationPanelControl : UserControl, Telririx.Common.CommandPanelIF.ICommandPanel
    {

        #region Constructor
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MsuInterpolationPanelControl()
        {
            InitializeComponent();
        }
        #endregion

        #region Initialize

        /// <summary>
        /// Holds CnaValueArray and the send methods; it stays null until Initialize, so SetCameraNo
        /// and the handlers must not run before Initialize.
        /// </summary>
        private Telririx.Common.CnaClassLibrary.Cnalib m_cna = null;
        private object m_msu = null;
        private DispatcherTimer m_cameraChangeTimer;
        /// <summary>
        /// Camera number whose values are bound right now; -1 means none. Only SetCameraNo writes
        /// it, so it trails the bound MsuCameraNo by the timer delay.
        /// </summary>
        private int m_cameraNo = -1;

        /// <summary>
        /// カメラNo
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty = DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuInterpolationPanelControl), new PropertyMetadata(-1, new PropertyChangedCallback(OnCameraNoChanged)));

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
            // The source is typed only as object, so the MsuCameraNo path is resolved at run time;
            // if it cannot be resolved, the property keeps its default of -1 and nothing gets
            // bound.
            binding.Source = m_msu;
            binding.Mode = BindingMode.OneWay;

            // The binding is set only after the timer exists, because SetBinding can fire
            // OnCameraNoChanged at once, and that callback uses m_cameraChangeTimer.
            BindingOperations.SetBinding(this, CameraNoProperty, binding);

            //
            // 画面初期値
            //
            Hinterp.Enable = false;
            // These false values last only until SetCameraNo binds Enable; a later ClearBinding
            // also removes the local value, so Enable then returns to the property's default, not
            // to false.
            Vinterp.Enable = false;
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
            return "Interpolation";
        }
        public Telririx.Common.CommandPanelIF.PanelId GetPanelId()
        {
            return Telririx.Common.CommandPanelIF.PanelId.PI_INTERPOLATION;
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
            MsuInterpolationPanelControl ctrl = (MsuInterpolationPanelControl)obj;
            int value = (int)obj.GetValue(CameraNoProperty);

            //
            // 10ms 後に画面表示処理を実施
            //
            ctrl.m_cameraChangeTimer.Tag = value;
            // Each change overwrites Tag before Start, so when several numbers arrive within the
            // 10 ms window, the tick applies only the last one stored.
            ctrl.m_cameraChangeTimer.Start();
        }
        /// <summary>
        /// カメラNo切り替え情報を10ms後に実施
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            // Stopping at once makes each Start yield a single update; the next camera change
            // starts it again.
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
            // Stored before the bindings are rebuilt, because AddBindingCollection reads
            // m_cameraNo instead of taking the number as a parameter.
            m_cameraNo = cameraNo;

            //
            //  前Noの情報はクリア
            //
            if (BindingOperations.IsDataBound(Hinterp.TextBoxControl, TextBox.TextProperty) == true)
            {
                // Old bindings go first so the items stop following the previous camera's object;
                // the IsDataBound checks cover the first call, when nothing is bound yet.
                BindingOperations.ClearBinding(Hinterp.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(Hinterp, MsuNormalItemControl.EnableProperty) == true)
            {
                BindingOperations.ClearBinding(Hinterp, MsuNormalItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(Vinterp.TextBoxControl, TextBox.TextProperty) == true)
            {
                BindingOperations.ClearBinding(Vinterp.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(Vinterp, MsuNormalItemControl.EnableProperty) == true)
            {
                BindingOperations.ClearBinding(Vinterp, MsuNormalItemControl.EnableProperty);
            }


            // A negative number, such as the default -1, leaves both items unbound. A non-negative
            // one must also be below the length of CnaValueArray, because only the lower bound is
            // checked before indexing.
            if (m_cameraNo >= 0)
            {
                #region Binding
                Binding binding = new Binding("InterpolationH");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                binding.Converter = new CnaByteValueToInterpolationCoefficienceConverter();

                BindingOperations.SetBinding(Hinterp.TextBoxControl, TextBox.TextProperty, binding);

                // Enable property Binding
                MultiBinding multiBinding = new MultiBinding();
                var mBindings = multiBinding.Bindings;
                // Enable depends on five state flags of the same camera plus InterpolationH
                // itself, and EnableMultiValueConverter receives them in the order
                // AddBindingCollection adds them.
                AddBindingCollection(mBindings, "InterpolationH");
                multiBinding.Converter = new EnableMultiValueConverter();
                multiBinding.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(Hinterp, MsuNormalItemControl.EnableProperty, multiBinding);



                binding = new Binding("InterpolationV");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                binding.Converter = new CnaByteValueToInterpolationCoefficienceConverter();

                BindingOperations.SetBinding(Vinterp.TextBoxControl, TextBox.TextProperty, binding);
                multiBinding = new MultiBinding();
                mBindings = multiBinding.Bindings;
                AddBindingCollection(mBindings, "InterpolationV");
                multiBinding.Converter = new EnableMultiValueConverter();
                multiBinding.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(Vinterp, MsuNormalItemControl.EnableProperty, multiBinding);
                #endregion
            }
        }
        /// <summary>
        /// MultiBindingに与えるデータの組み合わせを定義
        /// </summary>
        /// <param name="bindings"></param>
        private void AddBindingCollection(System.Collections.ObjectModel.Collection<BindingBase> bindings, string propertyName)
        {
            if (m_cameraNo >= 0)
            {
                // Positions are fixed: Connect, CameraPower, ReservePanelActive, Parallel and
                // ReserveIrisMbActive are always 0 to 4, and the value property is 5. All come
                // from one CnaValueArray entry, so a change in any of them re-evaluates Enable.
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

                // A null or empty name adds only the five state bindings, so the converter then
                // receives five values instead of six.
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
        //  Horizontal
        //
        private void Hinterp_ChangeRel(short value)
        {
            // Only the sign of value matters. A positive value, for example 3, sends 0x80 once;
            // zero or a negative value sends 0x40. The magnitude never changes the command.
            if (value > 0)
            {
                m_cna.SendInterpolationHCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.INC_COM_DATA, null, false);
            }
            else
            {
                m_cna.SendInterpolationHCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.DEC_COM_DATA, null, false);
            }
        }

        //
        //  Vertical
        //
        private void Vinterp_ChangeRel(short value)
        {
            // Same sign rule as the horizontal handler, sent through SendInterpolationVCom.
            if (value > 0)
            {
                m_cna.SendInterpolationVCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.INC_COM_DATA, null, false);
            }
            else
            {
                m_cna.SendInterpolationVCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.DEC_COM_DATA, null, false);
            }
        }

        #endregion

    } // End Of Class
} // End Of Namespace
