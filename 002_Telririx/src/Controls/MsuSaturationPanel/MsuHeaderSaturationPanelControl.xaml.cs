/*
 * Drives a single saturation on/off button for whichever camera the bound MSU object selects.
 * Initialize stores the Cnalib and MSU object, creates a 10 ms one-shot timer and binds
 * MsuCameraNo. Each change of that number is parked in the timer's Tag and applied on the next
 * tick by SetCameraNo, which rebinds the button's Style and IsEnabled to the selected camera's Cna
 * entry. A press calls SendSaturation on Click or on mouse-down, as App.ButtonTrigger selects.
 * SendSaturation picks the Chu or Ccu command from the camera's power state and
 * ChuSaturationEnable flag.
 */
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using Telririx.Common.MsuResources;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace Telririx.Controls.MsuSaturationPanel
{
    /// <summary>
    /// MsuHeaderSaturationPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuHeaderSaturationPanelControl : UserControl, Telririx.Common.CommandPanelIF.ICommandPanel
    {
        //----------------------------------------------------------------------
        private Cnalib m_cna;
        /// <summary>
        /// The MSU object passed to Initialize; here it serves only as the binding source for
        /// MsuCameraNo.
        /// </summary>
        private object m_msu;
        /// <summary>
        /// One-shot timer that defers camera switching; its Tag carries the pending camera number
        /// from OnCameraNoChanged to CameraChangeTimer_Tick.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer m_cameraChangeTimer;
        /// <summary>
        /// Index of the selected camera in m_cna.CnaValueArray, with -1 meaning none; SetCameraNo
        /// and SendSaturation skip their work while it is negative.
        /// </summary>
        private int m_cameraNo = -1;

        //----------------------------------------------------------------------
        public MsuHeaderSaturationPanelControl()
        {
            InitializeComponent();
        }

        //----------------------------------------------------------------------
        public void Initialize(Cnalib cna, object msu)
        {
            // Initialize must run before the panel is used, because OnCameraNoChanged dereferences
            // the timer. The timer is created before the binding below because that binding can
            // raise the callback at once when MsuCameraNo already differs from -1.
            m_cna = cna;
            m_msu = msu;
            m_cameraChangeTimer = new System.Windows.Threading.DispatcherTimer();
            m_cameraChangeTimer.Tick += CameraChangeTimer_Tick;
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            // バインド設定
            System.Windows.Data.Binding target = new System.Windows.Data.Binding("MsuCameraNo");
            target.Source = m_msu;
            target.Mode = BindingMode.OneWay;
            // The binding is OneWay, so the panel follows the MSU's selection and never writes a
            // camera number back.
            BindingOperations.SetBinding(this, MsuHeaderSaturationPanelControl.CameraNoProperty, target);

            // SATURATIONボタンの初期設定を行う
            btnSaturationOn.IsEnabled = false;
        }

        //----------------------------------------------------------------------
        public Cnalib	GetCna()
        {
            return m_cna;
        }
        //----------------------------------------------------------------------
        public string GetPanelName()
        {
            // 出力情報ウインドウ一覧に登録する文字列を返す
            return "Saturation";
        }

        //----------------------------------------------------------------------
        public Telririx.Common.CommandPanelIF.PanelId GetPanelId()
        {
            // Both saturation panels return the same PanelId and the same panel name, so callers
            // cannot tell them apart by these two values alone.
            return Telririx.Common.CommandPanelIF.PanelId.PI_SATURATION;
        }

        //----------------------------------------------------------------------
        public int GetCameraNo()
        {
            return m_cameraNo;
        }

        //----------------------------------------------------------------------
        public static readonly DependencyProperty CameraNoProperty =
            DependencyProperty.Register("MsuCameraNo",
                typeof(int),
                typeof(Telririx.Controls.MsuSaturationPanel.MsuHeaderSaturationPanelControl),
                new PropertyMetadata(-1, OnCameraNoChanged));

        //----------------------------------------------------------------------
        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // The callback does not rebind directly. It stores the new number in the timer's Tag
            // and starts the 10 ms timer, so the rebinding runs later on the dispatcher. If the
            // number changes again before the tick, the Tag is overwritten and only the latest
            // value is applied.
            MsuHeaderSaturationPanelControl ctl = (MsuHeaderSaturationPanelControl)obj;
            int cameraNo = (int)obj.GetValue(MsuHeaderSaturationPanelControl.CameraNoProperty);
            ctl.m_cameraChangeTimer.Tag = cameraNo;
            ctl.m_cameraChangeTimer.Start();
        }

        //----------------------------------------------------------------------
        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            // Stopping first makes each start yield a single tick. The camera number is read from
            // Tag at tick time, so changes to 2 and then to 5 within 10 ms leave Tag = 5, and
            // SetCameraNo(5) runs.
            System.Windows.Threading.DispatcherTimer timer = sender as System.Windows.Threading.DispatcherTimer;
            timer.Stop();
            int cameraNo = (int)timer.Tag;
            this.SetCameraNo(cameraNo);
        }

        //----------------------------------------------------------------------
        private void SetCameraNo(int cameraNo)
        {
            // m_cameraNo is set before rebinding because SendSaturation reads it directly. The
            // value must be -1 or a valid CnaValueArray index, since every binding below indexes
            // the array with it.
            m_cameraNo = cameraNo;

            // 既存バインド解除
            if (BindingOperations.IsDataBound(btnSaturationOn, Button.StyleProperty)) BindingOperations.ClearBinding(btnSaturationOn, Button.StyleProperty);
            // Clearing both bindings of the previous camera first keeps the button from reflecting
            // two cameras at once.
            if (BindingOperations.IsDataBound(btnSaturationOn, Button.IsEnabledProperty)) BindingOperations.ClearBinding(btnSaturationOn, Button.IsEnabledProperty);

            // With a negative number the button is left without Style and IsEnabled bindings after
            // the clearing above.
            if (m_cameraNo >= 0)
            {
                // Style binding: the converter receives values in the order the bindings are added
                // here (Connect, CameraPower, ChuSaturationEnable, SaturationCcuSatOn,
                // SaturationChuSatOn). Reordering or inserting a binding therefore changes what it
                // reads at each position. All sources are the same Cna entry, so a change to any
                // of these properties re-evaluates the style.
                System.Windows.Data.MultiBinding mb0 = new MultiBinding();
                {
                    System.Collections.ObjectModel.Collection<BindingBase> bindings = mb0.Bindings;

                    System.Windows.Data.Binding target0 = new System.Windows.Data.Binding("Connect");
                    target0.Source = m_cna.CnaValueArray[m_cameraNo];
                    target0.Mode = BindingMode.OneWay;
                    bindings.Add(target0);

                    System.Windows.Data.Binding target1 = new System.Windows.Data.Binding("CameraPower");
                    target1.Source = m_cna.CnaValueArray[m_cameraNo];
                    target1.Mode = BindingMode.OneWay;
                    bindings.Add(target1);

                    System.Windows.Data.Binding target3 = new System.Windows.Data.Binding("ChuSaturationEnable");
                    target3.Source = m_cna.CnaValueArray[m_cameraNo];
                    target3.Mode = BindingMode.OneWay;
                    bindings.Add(target3);

                    System.Windows.Data.Binding target6 = new System.Windows.Data.Binding("SaturationCcuSatOn");
                    target6.Source = m_cna.CnaValueArray[m_cameraNo];
                    target6.Mode = BindingMode.OneWay;
                    bindings.Add(target6);

                    System.Windows.Data.Binding target7 = new System.Windows.Data.Binding("SaturationChuSatOn");
                    target7.Source = m_cna.CnaValueArray[m_cameraNo];
                    target7.Mode = BindingMode.OneWay;
                    bindings.Add(target7);


                }
                mb0.Converter = new SaturationOnToCustomButtonStyleMultiConverter();
                mb0.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.btnSaturationOn, Button.StyleProperty, mb0);

                // IsEnabled binding with seven values in this order: Connect, CameraPower,
                // ReservePanelActive, Parallel, ChuSaturationEnable, SaturationCcuSatOn,
                // SaturationChuSatOn. The level panel feeds the same converter class in the same
                // order, with its level properties in the last two positions.
                System.Windows.Data.MultiBinding mb1 = new MultiBinding();
                {
                    System.Collections.ObjectModel.Collection<BindingBase> bindings = mb1.Bindings;

                    System.Windows.Data.Binding target0 = new System.Windows.Data.Binding("Connect");
                    target0.Source = m_cna.CnaValueArray[m_cameraNo];
                    target0.Mode = BindingMode.OneWay;
                    bindings.Add(target0);

                    System.Windows.Data.Binding target1 = new System.Windows.Data.Binding("CameraPower");
                    target1.Source = m_cna.CnaValueArray[m_cameraNo];
                    target1.Mode = BindingMode.OneWay;
                    bindings.Add(target1);

                    System.Windows.Data.Binding target2 = new System.Windows.Data.Binding("ReservePanelActive");
                    target2.Source = m_cna.CnaValueArray[m_cameraNo];
                    target2.Mode = BindingMode.OneWay;
                    bindings.Add(target2);

                    System.Windows.Data.Binding target22 = new System.Windows.Data.Binding("Parallel");
                    target22.Source = m_cna.CnaValueArray[m_cameraNo];
                    target22.Mode = BindingMode.OneWay;
                    bindings.Add(target22);

                    System.Windows.Data.Binding target3 = new System.Windows.Data.Binding("ChuSaturationEnable");
                    target3.Source = m_cna.CnaValueArray[m_cameraNo];
                    target3.Mode = BindingMode.OneWay;
                    bindings.Add(target3);

                    System.Windows.Data.Binding target5 = new System.Windows.Data.Binding("SaturationCcuSatOn");
                    target5.Source = m_cna.CnaValueArray[m_cameraNo];
                    target5.Mode = BindingMode.OneWay;
                    bindings.Add(target5);

                    System.Windows.Data.Binding target6 = new System.Windows.Data.Binding("SaturationChuSatOn");
                    target6.Source = m_cna.CnaValueArray[m_cameraNo];
                    target6.Mode = BindingMode.OneWay;
                    bindings.Add(target6);
                }
                mb1.Converter = new SaturationEnableMultiValueConverter();
                mb1.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.btnSaturationOn, Button.IsEnabledProperty, mb1);
                }
        }

        //----------------------------------------------------------------------
        private void AddBindingCollection(System.Collections.ObjectModel.Collection<BindingBase> bindings, string propertyName)
        {
            // Appends Connect, CameraPower, ReservePanelActive, Parallel and ReserveIrisMbActive
            // from the selected Cna entry, then propertyName if it is non-empty. A converter fed
            // from this list therefore sees the caller's property at index 5. With a negative
            // m_cameraNo the collection is left unchanged.
            if (m_cameraNo >= 0)
            {
                {
                    System.Windows.Data.Binding target = new System.Windows.Data.Binding("Connect");
                    target.Source = m_cna.CnaValueArray[m_cameraNo];
                    target.Mode = BindingMode.OneWay;
                    bindings.Add(target);
                }
                // Power の状態変更時に更新が走るように
                {
                    System.Windows.Data.Binding target = new System.Windows.Data.Binding("CameraPower");
                    target.Source = m_cna.CnaValueArray[m_cameraNo];
                    target.Mode = BindingMode.OneWay;
                    bindings.Add(target);
                }
                {
                    System.Windows.Data.Binding target = new System.Windows.Data.Binding("ReservePanelActive");
                    target.Source = m_cna.CnaValueArray[m_cameraNo];
                    target.Mode = BindingMode.OneWay;
                    bindings.Add(target);
                }
                {
                    System.Windows.Data.Binding target = new System.Windows.Data.Binding("Parallel");
                    target.Source = m_cna.CnaValueArray[m_cameraNo];
                    target.Mode = BindingMode.OneWay;
                    bindings.Add(target);
                }
                {
                    System.Windows.Data.Binding target = new System.Windows.Data.Binding("ReserveIrisMbActive");
                    target.Source = m_cna.CnaValueArray[m_cameraNo];
                    target.Mode = BindingMode.OneWay;
                    bindings.Add(target);
                }

                // A null or empty name adds nothing, leaving five bindings in the list.
                if (!string.IsNullOrEmpty(propertyName))
                {
                    System.Windows.Data.Binding target = new System.Windows.Data.Binding(propertyName);
                    target.Source = m_cna.CnaValueArray[m_cameraNo];
                    target.Mode = BindingMode.OneWay;
                    bindings.Add(target);
                }
                }
        }

        //----------------------------------------------------------------------
        private void btnSaturationOn_Click(object sender, RoutedEventArgs e)
        {
            // Only the event that matches App.ButtonTrigger sends a command. With the setting at
            // Click or Down, one press calls SendSaturation once rather than on both mouse-down
            // and click.
            if (((Telririx.Msupc1.App)System.Windows.Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Click)
            {
                this.SendSaturation();
            }
        }

        //------------------------------------------------------------------
        private void btnSaturationOn_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Mouse-down counterpart of the Click handler. As a Preview event, it runs before the
            // button itself handles the press.
            if (((Telririx.Msupc1.App)System.Windows.Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Down)
            {
                this.SendSaturation();
            }
        }

        //----------------------------------------------------------------------
        private void SendSaturation()
        {
            // Nothing is sent without a selected camera, or when that camera's Cna entry is not
            // connected.
            if (m_cameraNo >= 0)
            {//ALLチェック
                // AllOn sets the shape of the command. With AllOn, the first argument is true and
                // an absolute value is sent that inverts the selected camera's current state; for
                // example, SaturationCcuSatOn true sends false. Without AllOn, the call sends
                // false, CommandModifier.CM_REL and a false value.
                if (m_cna.AllOn)
                {
                    if (m_cna.CnaValueArray[m_cameraNo].Connect)
                    {
                        
                        // The Chu route is taken only when CameraPower is valid and equal to Chu
                        // and ChuSaturationEnable is valid and true. Any invalid or false flag
                        // falls through to the Ccu command.
                        if (m_cna.CnaValueArray[m_cameraNo].CameraPower.m_valid && m_cna.CnaValueArray[m_cameraNo].CameraPower.m_value == CameraPowerStatus.CAMPW_ON &&
                            m_cna.CnaValueArray[m_cameraNo].ChuSaturationEnable.m_valid && m_cna.CnaValueArray[m_cameraNo].ChuSaturationEnable.m_value)
                        {
                            // On the Chu route, SaturationChuSatOn is the value inverted; the Ccu
                            // branch below inverts SaturationCcuSatOn instead.
                            m_cna.SendChuSaturationOnCom(true, CommandModifier.CM_ABS, !m_cna.CnaValueArray[m_cameraNo].SaturationChuSatOn.m_value, false);
                        }
                        else
                        {
                            m_cna.SendCcuSaturationOnCom(true, CommandModifier.CM_ABS, !m_cna.CnaValueArray[m_cameraNo].SaturationCcuSatOn.m_value, false);
                        }
                    }
                }
                else
                {
                    if (m_cna.CnaValueArray[m_cameraNo].Connect)
                    {
                        // Same route choice as in the AllOn branch above.
                        if (m_cna.CnaValueArray[m_cameraNo].CameraPower.m_valid && m_cna.CnaValueArray[m_cameraNo].CameraPower.m_value == CameraPowerStatus.CAMPW_ON &&
                            m_cna.CnaValueArray[m_cameraNo].ChuSaturationEnable.m_valid && m_cna.CnaValueArray[m_cameraNo].ChuSaturationEnable.m_value)
                        {
                            m_cna.SendChuSaturationOnCom(false, CommandModifier.CM_REL, false, false);
                        }
                        else
                        {
                            m_cna.SendCcuSaturationOnCom(false, CommandModifier.CM_REL, false, false);
                        }
                    }
                }
            }
        }
    }
}
