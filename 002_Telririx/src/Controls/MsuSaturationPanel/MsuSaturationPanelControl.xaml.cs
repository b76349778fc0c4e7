/*
 * Drives the saturation level item, an MsuAnalogItemControl, for the camera that the bound MSU
 * object selects. Camera selection works as in the header panel: MsuCameraNo changes are parked in
 * a 10 ms timer's Tag, and SetCameraNo rebinds the item's text and Enable to the selected Cna
 * entry. The Saturation_ methods send SendChuSaturationCom or SendCcuSaturationCom for relative
 * steps, absolute values, typed text and a reset to 0, and pass m_cna.AllOn through as the first
 * argument.
 */
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.MsuConverter;
using Telririx.Controls.MsuAnalogItem;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Telririx.Controls.MsuSaturationPanel
{
    /// <summary>
    /// MsuSaturationPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuSaturationPanelControl : UserControl, Telririx.Common.CommandPanelIF.ICommandPanel
    {
        //----------------------------------------------------------------------
        private Cnalib m_cna;
        /// <summary>
        /// Used only as the binding source of MsuCameraNo.
        /// </summary>
        private object m_msu;
        /// <summary>
        /// Defers rebinding after a camera change; its Tag holds the camera number that is waiting
        /// to be applied.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer m_cameraChangeTimer;
        /// <summary>
        /// Index of the selected camera in CnaValueArray, with -1 meaning none; SetCameraNo and
        /// every sender do nothing while it is negative.
        /// </summary>
        private int m_cameraNo = -1;

        //----------------------------------------------------------------------
        public MsuSaturationPanelControl()
        {
            InitializeComponent();
        }

        //----------------------------------------------------------------------
        public void Initialize(Cnalib cna, object msu)
        {
            // Initialize must run before use, because OnCameraNoChanged dereferences the timer and
            // the binding set after it may raise that callback immediately.
            m_cna = cna;
            m_msu = msu;
            m_cameraChangeTimer = new System.Windows.Threading.DispatcherTimer();
            m_cameraChangeTimer.Tick += CameraChangeTimer_Tick;
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            // バインド設定
            System.Windows.Data.Binding target = new System.Windows.Data.Binding("MsuCameraNo");
            target.Source = m_msu;
            target.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(this, MsuSaturationPanelControl.CameraNoProperty, target);

            // スライダの初期設定を行う
            this.Saturation.Enable = false;
        }

        //----------------------------------------------------------------------
        public Telririx.Common.CnaClassLibrary.Cnalib GetCna()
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
            // Returns the same PanelId and name as the header saturation panel.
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
                typeof(Telririx.Controls.MsuSaturationPanel.MsuSaturationPanelControl),
                new PropertyMetadata(-1, OnCameraNoChanged));

        //----------------------------------------------------------------------
        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // Stores the new number in the timer's Tag and starts the timer instead of rebinding
            // at once. A second change before the tick overwrites the Tag, so only the latest
            // number is applied.
            MsuSaturationPanelControl ctl = (MsuSaturationPanelControl)obj;
            int cameraNo = (int)obj.GetValue(MsuSaturationPanelControl.CameraNoProperty);
            ctl.m_cameraChangeTimer.Tag = cameraNo;
            ctl.m_cameraChangeTimer.Start();
        }

        //----------------------------------------------------------------------
        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            // Stop makes the timer one-shot, and the number is taken from Tag as it stands at tick
            // time.
            System.Windows.Threading.DispatcherTimer timer = sender as System.Windows.Threading.DispatcherTimer;
            timer.Stop();
            int cameraNo = (int)timer.Tag;
            this.SetCameraNo(cameraNo);
        }

        //----------------------------------------------------------------------
        private void SetCameraNo(int cameraNo)
        {
            // Set before rebinding. The value must be -1 or a valid CnaValueArray index, because
            // each binding below indexes the array with it.
            m_cameraNo = cameraNo;

            // 既存バインド解除
            if (BindingOperations.IsDataBound(this.Saturation.TextBoxControl, TextBox.TextProperty)) BindingOperations.ClearBinding(this.Saturation.TextBoxControl, TextBox.TextProperty);
            // Both the text and Enable bindings of the old camera are cleared first, so the item
            // never mixes two cameras; a negative number leaves both unbound.
            if (BindingOperations.IsDataBound(this.Saturation, MsuAnalogItemControl.EnableProperty)) BindingOperations.ClearBinding(this.Saturation, MsuAnalogItemControl.EnableProperty);

            if (m_cameraNo >= 0)
            {
                // Display text: the converter receives Connect, CameraPower, ChuSaturationEnable,
                // SaturationCcuSat and SaturationChuSat in this order and reads them by position,
                // so reordering changes its inputs. All five come from one Cna entry, so a change
                // to any of them refreshes the text.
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

                    System.Windows.Data.Binding target6 = new System.Windows.Data.Binding("SaturationCcuSat");
                    target6.Source = m_cna.CnaValueArray[m_cameraNo];
                    target6.Mode = BindingMode.OneWay;
                    bindings.Add(target6);

                    System.Windows.Data.Binding target7 = new System.Windows.Data.Binding("SaturationChuSat");
                    target7.Source = m_cna.CnaValueArray[m_cameraNo];
                    target7.Mode = BindingMode.OneWay;
                    bindings.Add(target7);


                }
                // The binding targets the inner TextBox's Text, not the item itself, which is why
                // the clearing above checks TextBoxControl.
                mb0.Converter = new SaturationNormalPaintDataMultiConverter();
                mb0.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.Saturation.TextBoxControl, TextBox.TextProperty, mb0);

                // Enable uses the same seven-position order as the header button's IsEnabled
                // binding and the same converter class, with SaturationCcuSat and SaturationChuSat
                // in the last two positions in place of the on flags.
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

                    System.Windows.Data.Binding target5 = new System.Windows.Data.Binding("SaturationCcuSat");
                    target5.Source = m_cna.CnaValueArray[m_cameraNo];
                    target5.Mode = BindingMode.OneWay;
                    bindings.Add(target5);

                    System.Windows.Data.Binding target6 = new System.Windows.Data.Binding("SaturationChuSat");
                    target6.Source = m_cna.CnaValueArray[m_cameraNo];
                    target6.Mode = BindingMode.OneWay;
                    bindings.Add(target6);
                }
                // Attached to the item's own EnableProperty, which replaces the false value set in
                // Initialize once a camera is selected.
                mb1.Converter = new SaturationEnableMultiValueConverter();
                mb1.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.Saturation, MsuAnalogItemControl.EnableProperty, mb1);
                }
        }

        //----------------------------------------------------------------------
        private void AddBindingCollection(System.Collections.ObjectModel.Collection<BindingBase> bindings, string propertyName)
        {
            // Appends Connect, CameraPower, ReservePanelActive, Parallel and ReserveIrisMbActive
            // from the selected Cna entry, then propertyName if it is non-empty. For example,
            // "SaturationCcuSat" would land at index 5. With no camera selected the collection is
            // not touched.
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

                // A null or empty propertyName leaves the list at five entries.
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
        private void Saturation_ChangeRel(short value)
        {
            // Relative step: value is passed unchanged with CommandModifier.CM_REL. Nothing is sent
            // without a selected, connected camera.
            if (m_cameraNo >= 0)
            {
                if (m_cna.CnaValueArray[m_cameraNo].Connect)
                {
                    // Chu is used only when CameraPower is valid and equal to Chu and
                    // ChuSaturationEnable is valid and true; otherwise the Ccu command is sent.
                    if (m_cna.CnaValueArray[m_cameraNo].CameraPower.m_valid && m_cna.CnaValueArray[m_cameraNo].CameraPower.m_value == CameraPowerStatus.CAMPW_ON &&
                        m_cna.CnaValueArray[m_cameraNo].ChuSaturationEnable.m_valid && m_cna.CnaValueArray[m_cameraNo].ChuSaturationEnable.m_value)
                    {
                        // m_cna.AllOn is passed straight through as an argument. The header
                        // panel's SendSaturation branches on it instead.
                        m_cna.SendChuSaturationCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
                    }
                    else
                    {
                        m_cna.SendCcuSaturationCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);

                    }
                }
            }
        }

        //----------------------------------------------------------------------
        private void Saturation_ChangeAbs(short value)
        {
            // Same checks and route as Saturation_ChangeRel, but the value is sent with
            // CommandModifier.CM_ABS.
            if (m_cameraNo >= 0)
            {
                if (m_cna.CnaValueArray[m_cameraNo].Connect)
                {
                    if (m_cna.CnaValueArray[m_cameraNo].CameraPower.m_valid && m_cna.CnaValueArray[m_cameraNo].CameraPower.m_value == CameraPowerStatus.CAMPW_ON &&
                        m_cna.CnaValueArray[m_cameraNo].ChuSaturationEnable.m_valid && m_cna.CnaValueArray[m_cameraNo].ChuSaturationEnable.m_value)
                    {
                        m_cna.SendChuSaturationCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
                    }
                    else
                    {
                        // The Ccu route also covers an unknown power state, because an invalid
                        // CameraPower fails the test above.
                        m_cna.SendCcuSaturationCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
                    }
                }
            }
        }

        //----------------------------------------------------------------------
        private bool Saturation_ChangeVal(string value)
        {
            // Typed text is parsed by ShortToNormalPaintDataConverter.ConvertBack into a
            // CnaShortValue. An invalid result returns false and sends nothing.
            if (m_cameraNo >= 0)
            {
                ShortToNormalPaintDataConverter converter = new ShortToNormalPaintDataConverter();
                CnaShortValue val = (CnaShortValue)(converter.ConvertBack(value, null, null, null));
 
                // A valid value returns true even when the camera is not connected and no command
                // goes out. False is returned only for an invalid value or when no camera is
                // selected.
                if (val.m_valid)
                {

                    if (m_cna.CnaValueArray[m_cameraNo].Connect)
                    {
                        if (m_cna.CnaValueArray[m_cameraNo].CameraPower.m_valid && m_cna.CnaValueArray[m_cameraNo].CameraPower.m_value == CameraPowerStatus.CAMPW_ON &&
                            m_cna.CnaValueArray[m_cameraNo].ChuSaturationEnable.m_valid && m_cna.CnaValueArray[m_cameraNo].ChuSaturationEnable.m_value)
                        {
                            // Sends the parsed short as an absolute value on the Chu route.
                            m_cna.SendChuSaturationCom(m_cna.AllOn, CommandModifier.CM_ABS, val.m_value, null, false);
                        }
                        else
                        {
                            // Sends the same absolute value on the Ccu route when the Chu
                            // conditions do not all hold.
                            m_cna.SendCcuSaturationCom(m_cna.AllOn, CommandModifier.CM_ABS, val.m_value, null, false);
                        }
                    }
                    // True tells the caller that the text parsed, whether or not a command was
                    // sent.
                    return true;
                }
            }
            return false;
        }

        //----------------------------------------------------------------------
        private void Saturation_Clear()
        {
            // Reset sends 0 with CommandModifier.CM_CLEAR, only for a connected camera, on the
            // same Chu or Ccu route as the other senders.
            if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].Connect)
            {
                if (m_cna.CnaValueArray[m_cameraNo].CameraPower.m_valid && m_cna.CnaValueArray[m_cameraNo].CameraPower.m_value == CameraPowerStatus.CAMPW_ON &&
                    m_cna.CnaValueArray[m_cameraNo].ChuSaturationEnable.m_valid && m_cna.CnaValueArray[m_cameraNo].ChuSaturationEnable.m_value)
                {
                    m_cna.SendChuSaturationCom(m_cna.AllOn, CommandModifier.CM_CLEAR, (short)0, null, false);
                }
                else
                {
                    // The Ccu preset is sent whenever the Chu conditions do not all hold.
                    m_cna.SendCcuSaturationCom(m_cna.AllOn, CommandModifier.CM_CLEAR, (short)0, null, false);
                }
            }
        }
    }
}
