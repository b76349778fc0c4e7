/*
 * Shows the selected camera's automatic gain state and values by binding four controls to one
 * element of the Cnalib value array. Initialize stores the Cnalib and the item panel, creates a
 * short timer, and then binds this control's camera number to the panel's MsuCameraNo. Each change
 * of that number arms the timer, and its tick calls SetCameraNo once. SetCameraNo clears every old
 * binding and, for a number of zero or more, rebinds the label, the three text boxes and the gain
 * limit's Enable to that camera's element. Initialize must run before the number can change,
 * because the change handler uses the timer it creates.
 */
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.MsuConverter;
using Telririx.Controls.MsuNormalItem;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;

namespace Telririx.Controls.MsuARIAPanel
{
    /// <summary>
    /// MsuARIAPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuARIAPanelControl : UserControl, ICommandPanel
    {
        #region DependencyProperty
        /// <summary>
        /// カメラ番号依存プロパティ
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty =
            DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuARIAPanelControl),
                                        new PropertyMetadata(-1, new PropertyChangedCallback(OnCameraNoChanged)));
        #endregion

        private Cnalib m_cna = null; /// CNA
        /// <summary>
        /// Used only as the Source of the MsuCameraNo binding, which resolves the property by name,
        /// so the field can stay typed as object.
        /// </summary>
        private object m_msu = null; /// MSUItemパネル
        /// <summary>
        /// -1 means no camera. SetCameraNo creates no bindings for any negative value, and
        /// GetCameraNo returns the value as it is.
        /// </summary>
        private int m_cameraNo = -1; /// カメラ番号
        /// <summary>
        /// Null until Initialize runs. OnCameraNoChanged uses it directly, so Initialize must come
        /// before any camera number change.
        /// </summary>
        private DispatcherTimer m_cameraChangeTimer = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MsuARIAPanelControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 初期設定
        /// CNAの設定、バインデイングの設定、ほか
        /// </summary>
        /// <param name="cna">CNA</param>
        /// <param name="msu">MSUGammaInfoパネル</param>
        public void Initialize(Cnalib cna, object msu)
        {
            /// CNA
            m_cna = cna;
            /// MSUItemパネル
            m_msu = msu;

            /// カメラ番号変更タイマーの初期化
            m_cameraChangeTimer = new DispatcherTimer();
            // The timer is created before the binding below, because setting that binding can
            // raise OnCameraNoChanged at once, and that handler needs the timer.
            m_cameraChangeTimer.Tick += new EventHandler(CameraChangeTimer_Tick);
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            // カメラ番号バインド
            /// ソースはMSUItemUserControl.MsuCameraNo
            Binding bindMsu = new Binding("MsuCameraNo");
            bindMsu.Source = m_msu;
            bindMsu.Mode = BindingMode.OneWay;
            // OneWay: the item panel's number drives this control, and this control never writes
            // it back.
            BindingOperations.SetBinding(this, MsuARIAPanelControl.CameraNoProperty, bindMsu);

            // Every item starts disabled. Only GainLimit later gets an Enable binding, so
            // TotalGain and FDropGain keep this false value.
            TotalGain.Enable = false;
            FDropGain.Enable = false;
            GainLimit.Enable = false;
        }

        #region Implementation of ICommandPanel

        /// <summary>
        /// CNA取得
        /// </summary>
        /// <returns>Cnalib</returns>
        public Cnalib GetCna()
        {
            return m_cna;
        }

        /// <summary>
        /// パネル名取得
        /// </summary>
        /// <returns>ARIA</returns>
        public string GetPanelName()
        {
            return "ARIA";
        }

        /// <summary>
        /// 整備モードパネル識別子取得
        /// </summary>
        /// <returns>PanelId.ARIA</returns>
        public PanelId GetPanelId()
        {
            return PanelId.PI_ARIA;
        }

        /// <summary>
        /// 配置されたカメラ番号
        /// </summary>
        /// <returns>カメラ番号</returns>
        public int GetCameraNo()
        {
            return m_cameraNo;
        }

        #endregion

        /// <summary>
        /// カメラ番号変更イベント
        /// </summary>
        /// <param name="obj">DependencyObject</param>
        /// <param name="args">DependencyPropertyChangedEventArgs</param>
        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuARIAPanelControl control = (MsuARIAPanelControl)obj;
            // The new number travels in the timer's Tag. Changes that arrive before the tick
            // overwrite it, so they end in a single SetCameraNo call with the last number. For
            // example, 2 and then 5 within the 10 ms interval bind only camera 5.
            int CameraNo = (int)obj.GetValue(MsuARIAPanelControl.CameraNoProperty);
            control.m_cameraChangeTimer.Tag = CameraNo;
            control.m_cameraChangeTimer.Start();
        }

        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            DispatcherTimer timer = sender as DispatcherTimer;
            // The timer is stopped first so that each arming produces exactly one SetCameraNo
            // call.
            timer.Stop();
            int CameraNo = (int)timer.Tag;
            SetCameraNo(CameraNo);
        }

        /// <summary>
        /// カメラ番号設定
        /// </summary>
        /// <param name="cameraNo">カメラ番号</param>
        private void SetCameraNo(int cameraNo)
        {
            /// カメラ番号とバインドの解除
            m_cameraNo = cameraNo;

            /// Contentのバインド解除
            if (BindingOperations.IsDataBound(lblStatus, Label.ContentProperty))
            {
                // Every binding is removed before rebinding so that the previous camera's values
                // stop reaching the controls. A negative number leaves all of them unbound.
                BindingOperations.ClearBinding(lblStatus, Label.ContentProperty);
            }
            if (BindingOperations.IsDataBound(TotalGain.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(TotalGain.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(TotalGain, MsuNormalItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(TotalGain, MsuNormalItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(FDropGain.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(FDropGain.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(FDropGain, MsuNormalItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(FDropGain, MsuNormalItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(GainLimit.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(GainLimit.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(GainLimit, MsuNormalItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(GainLimit, MsuNormalItemControl.EnableProperty);
            }

            /// バインドの作成
            if (m_cameraNo >= 0)
            {
                // ARIA ON のバインド
                Binding bindNm = new Binding("ARIAStatusOn");
                // Every binding below uses the same CnaValueArray element, indexed by the camera
                // number, as its Source.
                bindNm.Source = m_cna.CnaValueArray[m_cameraNo];
                bindNm.Mode = BindingMode.OneWay;
                bindNm.Converter = new CnaBoolValueToActiveStopConverter();
                BindingOperations.SetBinding(lblStatus, Label.ContentProperty, bindNm);

                MultiBinding multiBind = new MultiBinding();
                Collection<BindingBase> multibindings = multiBind.Bindings;

                // The converter receives the values in the order they are added, not by variable
                // name: index 0 is GainMasterDb, 1 is GainMaster and 2 is FDropGain.
                Binding bind0 = new Binding("GainMasterDb");
                bind0.Source = m_cna.CnaValueArray[m_cameraNo];
                bind0.Mode = BindingMode.OneWay;
                multibindings.Add(bind0);

                Binding bind2 = new Binding("GainMaster");
                bind2.Source = m_cna.CnaValueArray[m_cameraNo];
                bind2.Mode = BindingMode.OneWay;
                multibindings.Add(bind2);

                Binding bind1 = new Binding("FDropGain");
                bind1.Source = m_cna.CnaValueArray[m_cameraNo];
                bind1.Mode = BindingMode.OneWay;
                multibindings.Add(bind1);

                multiBind.Converter = new TotalGainMultiValueConverter();
                multiBind.Mode = BindingMode.OneWay;
                // The total gain text is recomputed whenever any of the three source properties
                // changes.
                BindingOperations.SetBinding(TotalGain.TextBoxControl, TextBox.TextProperty, multiBind);


                Binding bindnaFDropGain = new Binding("FDropGain");
                bindnaFDropGain.Source = m_cna.CnaValueArray[m_cameraNo];
                bindnaFDropGain.Mode = BindingMode.OneWay;
                bindnaFDropGain.Converter = new ShortToMasterWhiteGainPaintDataConverter();
                BindingOperations.SetBinding(FDropGain.TextBoxControl, TextBox.TextProperty, bindnaFDropGain);

                Binding bindnaGainLimit = new Binding("ARIAGainLimit");
                bindnaGainLimit.Source = m_cna.CnaValueArray[m_cameraNo];
                bindnaGainLimit.Mode = BindingMode.OneWay;
                bindnaGainLimit.Converter = new ByteToGainLimitDataConverter();
                BindingOperations.SetBinding(GainLimit.TextBoxControl, TextBox.TextProperty, bindnaGainLimit);

                MultiBinding multiBindEnableGainLimit = new MultiBinding();
                Collection<BindingBase> multibindingsEnableGainLimit = multiBindEnableGainLimit.Bindings;

                // Six values reach EnableMultiValueConverter, in this order: Connect, CameraPower,
                // ReservePanelActive, Parallel, ReserveIrisMbActive, then ARIAGainLimit.
                AddBindingCollection(multibindingsEnableGainLimit, "ARIAGainLimit");
                multiBindEnableGainLimit.Converter = new EnableMultiValueConverter();
                multiBindEnableGainLimit.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(GainLimit, MsuNormalItemControl.EnableProperty, multiBindEnableGainLimit);
            }
        }

        /// <summary>
        /// Appends the five camera state bindings, in the same order the header panel uses for its
        /// button, and then the named property. The order fixes each value's index in the
        /// converter. It adds nothing when no camera is selected, and only the five state bindings
        /// when the name is null or empty.
        /// </summary>
        private void AddBindingCollection(Collection<BindingBase> bindings, string propertyName)
        {
            if (m_cameraNo >= 0)
            {
                // Connect のバインド
                Binding bind0 = new Binding("Connect");
                bind0.Source = m_cna.CnaValueArray[m_cameraNo];
                bind0.Mode = BindingMode.OneWay;
                bindings.Add(bind0);

                // CameraPower のバインド
                Binding bind1 = new Binding("CameraPower");
                bind1.Source = m_cna.CnaValueArray[m_cameraNo];
                bind1.Mode = BindingMode.OneWay;
                bindings.Add(bind1);

                // ReservePanelActive のバインド
                Binding bind2 = new Binding("ReservePanelActive");
                bind2.Source = m_cna.CnaValueArray[m_cameraNo];
                bind2.Mode = BindingMode.OneWay;
                bindings.Add(bind2);

                // Parallel のバインド
                Binding bind3 = new Binding("Parallel");
                bind3.Source = m_cna.CnaValueArray[m_cameraNo];
                bind3.Mode = BindingMode.OneWay;
                bindings.Add(bind3);

                // ReserveIrisMbActive のバインド
                Binding bind4 = new Binding("ReserveIrisMbActive");
                bind4.Source = m_cna.CnaValueArray[m_cameraNo];
                bind4.Mode = BindingMode.OneWay;
                bindings.Add(bind4);

                // プロパティの項目のバインド
                if (!string.IsNullOrEmpty(propertyName))
                {
                    Binding binOther = new Binding(propertyName);
                    binOther.Source = m_cna.CnaValueArray[m_cameraNo];
                    binOther.Mode = BindingMode.OneWay;
                    bindings.Add(binOther);
                }
            }

        }


        /// <summary>
        /// Sends a gain limit command with m_cna.AllOn as the first argument and CM_BITREV as the
        /// modifier. A positive value selects 128, and zero or a negative value selects 64.
        /// </summary>
        private void GainLimit_ChangeRel(short value)
        {
            if (value > 0)
            {
                m_cna.SendAriaGainLimitCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.INC_COM_DATA, null, false);
            }
            else
            {
                m_cna.SendAriaGainLimitCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.DEC_COM_DATA, null, false);
            }
        }
    }
}
