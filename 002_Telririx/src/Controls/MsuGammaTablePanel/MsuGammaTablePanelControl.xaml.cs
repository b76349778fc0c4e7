/*
 * Shows a gamma table type and number for whichever camera index MsuCameraNo names, and keeps both
 * items' text and enable state bound to that camera's entry in m_cna.CnaValueArray. Initialize
 * must run first: it stores the Cnalib and source object, creates the delay timer and binds
 * MsuCameraNo. A camera change passes through the timer into SetCameraNo, which rebinds the type
 * item and the GammatableType property. A change of that property then runs
 * BindingGammatableNoByType, which picks the field and converter that drive the number item.
 * Type_ChangeRel and No_ChangeRel send step commands through m_cna; No_ChangeRel chooses its
 * command by the current type.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.CnaClassLibrary;
using Telririx.Controls.MsuNormalItem;
using Telririx.Common.MsuConverter;
using System.Collections.ObjectModel;

namespace Telririx.Controls.MsuGammaTablePanel
{
    /// <summary>
    /// MsuGammaTablePanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuGammaTablePanelControl : UserControl, ICommandPanel
    {
        /// <summary>
        /// Registered under the name MsuCameraNo so the binding made in Initialize can target it.
        /// The default -1 means no camera, and every path that indexes CnaValueArray first checks
        /// for a value of zero or more.
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty =
            DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuGammaTablePanelControl),
                new PropertyMetadata(-1, new PropertyChangedCallback(OnCameraNoChanged)));

        /// <summary>
        /// This property exists so that its change callback fires. The number item's binding is
        /// rebuilt from that callback, and BindingGammatableNoByType reads the type again from
        /// m_cna instead of using the property value.
        /// </summary>
        public static readonly DependencyProperty GammatableTypeProperty =
            DependencyProperty.Register("GammatableType", typeof(CnaByteValue), typeof(MsuGammaTablePanelControl),
                new PropertyMetadata(new PropertyChangedCallback(OnGammatableTypeChanged)));

        Cnalib m_cna;
        object m_msu;
        /// <summary>
        /// Camera index that SetCameraNo has actually applied. It lags CameraNoProperty until the
        /// timer ticks, and GetCameraNo reports this value.
        /// </summary>
        int m_cameraNo = -1;
        /// <summary>
        /// Created in Initialize; it delays applying a camera change by one 10 ms interval.
        /// </summary>
        System.Windows.Threading.DispatcherTimer m_cameraChangeTimer;

        public MsuGammaTablePanelControl()
        {
            InitializeComponent();
        }

        public void Initialize(Cnalib cna, object msu)
        {
            m_cna = cna;
            m_msu = msu;

            // The timer is created before the binding below because setting that binding can push
            // a camera number at once, and OnCameraNoChanged uses the timer.
            m_cameraChangeTimer = new System.Windows.Threading.DispatcherTimer();
            m_cameraChangeTimer.Tick += new EventHandler(CameraChangeTimer_Tick);
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            // The source object must expose a readable MsuCameraNo property; OneWay means this
            // panel never writes the camera number back.
            Binding bind = new Binding("MsuCameraNo");
            bind.Source = m_msu;
            bind.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(this, MsuGammaTablePanelControl.CameraNoProperty, bind);

            // Both items start disabled until SetCameraNo gives them enable bindings for a camera.
            Type.Enable = false;
            No.Enable = false;
        }

        public Cnalib GetCna()
        {
            return m_cna;
        }

        public string GetPanelName()
        {
            return "Gamma Table";
        }

        public PanelId GetPanelId()
        {
            return PanelId.PI_GAMMA_TABLE;
        }

        public int GetCameraNo()
        {
            return m_cameraNo;
        }

        // カメラ変更時処理
        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuGammaTablePanelControl ctrl = (MsuGammaTablePanelControl)obj;
            int value = (int)obj.GetValue(CameraNoProperty);

            // Only the number held in Tag when the timer ticks is read, so several changes inside
            // the interval produce one SetCameraNo call with the last value: 3 then 5 applies only
            // 5.
            ctrl.m_cameraChangeTimer.Tag = value;
            ctrl.m_cameraChangeTimer.Start();
        }

        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            System.Windows.Threading.DispatcherTimer timer = sender as System.Windows.Threading.DispatcherTimer;
            // The timer is stopped first so that each change is applied once; a later change
            // starts it again through OnCameraNoChanged.
            timer.Stop();

            int value = (int)timer.Tag;
            SetCameraNo(value);
        }

        // カメラ変更時処理
        private void SetCameraNo(int cameraNo)
        {
            // This is assigned before the bindings are cleared. Clearing the GammatableType
            // binding drops that property to its default, which can run OnGammatableTypeChanged,
            // and that pass must already see the new camera index.
            m_cameraNo = cameraNo;

            // Bindings to the previous camera are removed even when the new number is -1, so a
            // deselected panel no longer follows any camera.
            if (BindingOperations.IsDataBound(this, MsuGammaTablePanelControl.GammatableTypeProperty))
            {
                BindingOperations.ClearBinding(this, MsuGammaTablePanelControl.GammatableTypeProperty);
            }

            if (BindingOperations.IsDataBound(Type.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(Type.TextBoxControl, TextBox.TextProperty);
            }

            if (BindingOperations.IsDataBound(Type, MsuNormalItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(Type, MsuNormalItemControl.EnableProperty);
            }

            // A negative number leaves everything unbound; zero and above are used directly as the
            // index into CnaValueArray.
            if (m_cameraNo >= 0)
            {
                // GammatableType
                Binding bind1 = new Binding("GammatableType");
                // This binding only feeds the GammatableType dependency property, whose change
                // callback rebinds the number item; the next binding gives the type item its text.
                bind1.Source = m_cna.CnaValueArray[m_cameraNo];
                bind1.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, MsuGammaTablePanelControl.GammatableTypeProperty, bind1);

                Binding bind2 = new Binding("GammatableType");
                bind2.Source = m_cna.CnaValueArray[m_cameraNo];
                bind2.Mode = BindingMode.OneWay;
                bind2.Converter = new CnaByteValueToGammaTableTypeConverter();
                BindingOperations.SetBinding(Type.TextBoxControl, TextBox.TextProperty, bind2);


                // EnableMultiValueConverter computes the type item's enable state from the
                // camera's connection and state fields plus the GammatableType value, received in
                // the order AddBindingCollection adds them.
                MultiBinding bind3 = new MultiBinding();
                Collection<BindingBase> bindings = bind3.Bindings;
                AddBindingCollection(bindings, "GammatableType");

                bind3.Converter = new EnableMultiValueConverter();
                bind3.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(Type, MsuNormalItemControl.EnableProperty, bind3);
            }
        }

        private void AddBindingCollection(Collection<BindingBase> bindings, string propertyName)
        {
            // Nothing is added for a negative camera, which leaves the MultiBinding with no
            // inputs.
            if (m_cameraNo >= 0)
            {
                // The five state bindings are always added in this fixed order, and the converter
                // receives values in that order. Inserting or reordering one changes what each
                // converter slot reads.
                Binding bind1 = new Binding("Connect");
                bind1.Source = m_cna.CnaValueArray[m_cameraNo];
                bind1.Mode = BindingMode.OneWay;
                bindings.Add(bind1);

                Binding bind2 = new Binding("CameraPower");
                bind2.Source = m_cna.CnaValueArray[m_cameraNo];
                bind2.Mode = BindingMode.OneWay;
                bindings.Add(bind2);

                Binding bind3 = new Binding("ReservePanelActive");
                bind3.Source = m_cna.CnaValueArray[m_cameraNo];
                bind3.Mode = BindingMode.OneWay;
                bindings.Add(bind3);

                Binding bind4 = new Binding("Parallel");
                bind4.Source = m_cna.CnaValueArray[m_cameraNo];
                bind4.Mode = BindingMode.OneWay;
                bindings.Add(bind4);

                Binding bind5 = new Binding("ReserveIrisMbActive");
                bind5.Source = m_cna.CnaValueArray[m_cameraNo];
                bind5.Mode = BindingMode.OneWay;
                bindings.Add(bind5);

                // The named item's own value goes last as a sixth input; a null or empty name
                // keeps only the five state inputs.
                if (!string.IsNullOrEmpty(propertyName))
                {
                    Binding bind6 = new Binding(propertyName);
                    bind6.Source = m_cna.CnaValueArray[m_cameraNo];
                    bind6.Mode = BindingMode.OneWay;
                    bindings.Add(bind6);
                }
            }
        }


        // gammatableTypeが変更された時
        private static void OnGammatableTypeChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            ((MsuGammaTablePanelControl)obj).BindingGammatableNoByType();
        }

        // GammatableTypeの結果次第でGammaTableNoのバインド先を選択
        private void BindingGammatableNoByType()
        {
            DependencyProperty tb = TextBox.TextProperty;

            // Old number bindings are cleared on every type change, so a type that is invalid or
            // outside 0 to 3 leaves the number item with no text binding and no enable binding.
            if (BindingOperations.IsDataBound(No.TextBoxControl, tb))
            {
                BindingOperations.ClearBinding(No.TextBoxControl, tb);
            }

            if (BindingOperations.IsDataBound(No, MsuNormalItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(No, MsuNormalItemControl.EnableProperty);
            }

            if (m_cameraNo >= 0)
            {
                // The type is read from the camera entry rather than from the callback arguments.
                CnaByteValue type = m_cna.CnaValueArray[m_cameraNo].GammatableType;

                if (type.m_valid)
                {
                    int val = type.m_value;

                    // Each case binds the text to the field for that table type through its own
                    // converter, then builds the enable MultiBinding with that same field last.
                    // For example, type value 1 on camera 2 binds the text to
                    // CnaValueArray[2].GammatableSpecial and takes enable inputs from Connect,
                    // CameraPower, ReservePanelActive, Parallel, ReserveIrisMbActive and
                    // GammatableSpecial.
                    switch (val)
                    {
                        case 0: // STANDARD
                            {
                                Binding bind = new Binding("GammatableStandard");
                                bind.Source = m_cna.CnaValueArray[m_cameraNo];
                                bind.Mode = BindingMode.OneWay;
                                bind.Converter = new CnaByteValueToDecStringConverter();
                                BindingOperations.SetBinding(No.TextBoxControl, tb, bind);

                                MultiBinding mbind = new MultiBinding();
                                Collection<BindingBase> bindings = mbind.Bindings;
                                AddBindingCollection(bindings, "GammatableStandard");

                                mbind.Converter = new EnableMultiValueConverter();
                                mbind.Mode = BindingMode.OneWay;
                                BindingOperations.SetBinding(No, MsuNormalItemControl.EnableProperty, mbind);
                                return;
                            }
                        case 1: // SPECIAL
                            {
                                Binding bind = new Binding("GammatableSpecial");
                                bind.Source = m_cna.CnaValueArray[m_cameraNo];
                                bind.Mode = BindingMode.OneWay;
                                bind.Converter = new CnaByteValueToGammaTableSpecialConverter();
                                BindingOperations.SetBinding(No.TextBoxControl, tb, bind);

                                MultiBinding mbind = new MultiBinding();
                                Collection<BindingBase> bindings = mbind.Bindings;
                                AddBindingCollection(bindings, "GammatableSpecial");

                                mbind.Converter = new EnableMultiValueConverter();
                                mbind.Mode = BindingMode.OneWay;
                                BindingOperations.SetBinding(No, MsuNormalItemControl.EnableProperty, mbind);
                                return;
                            }
                        case 2: // HYPER
                            {
                                Binding bind = new Binding("GammatableHyper");
                                bind.Source = m_cna.CnaValueArray[m_cameraNo];
                                bind.Mode = BindingMode.OneWay;
                                bind.Converter = new CnaByteValueToGammaTableHyperConverter();
                                BindingOperations.SetBinding(No.TextBoxControl, tb, bind);

                                MultiBinding mbind = new MultiBinding();
                                Collection<BindingBase> bindings = mbind.Bindings;
                                AddBindingCollection(bindings, "GammatableHyper");

                                mbind.Converter = new EnableMultiValueConverter();
                                mbind.Mode = BindingMode.OneWay;
                                BindingOperations.SetBinding(No, MsuNormalItemControl.EnableProperty, mbind);
                                return;
                            }
                        case 3: // USER
                            {
                                // The user type builds its text from two inputs, GammatableUser
                                // and UserGammaFileName in that order, so the number item needs a
                                // MultiBinding here instead of a single Binding.
                                MultiBinding bind = new MultiBinding();
                                Collection<BindingBase> bindings = bind.Bindings;

                                Binding bind1 = new Binding("GammatableUser");
                                bind1.Source = m_cna.CnaValueArray[m_cameraNo];
                                bind1.Mode = BindingMode.OneWay;
                                bindings.Add(bind1);

                                Binding bind2 = new Binding("UserGammaFileName");
                                bind2.Source = m_cna.CnaValueArray[m_cameraNo];
                                bind2.Mode = BindingMode.OneWay;
                                bindings.Add(bind2);

                                bind.Converter = new CnaByteValueToGammaTableUserMultiValueConverter();
                                bind.Mode = BindingMode.OneWay;
                                BindingOperations.SetBinding(No.TextBoxControl, tb, bind);

                                // The enable inputs still end with GammatableUser alone, so
                                // UserGammaFileName does not affect enabling.
                                MultiBinding mbind = new MultiBinding();
                                Collection<BindingBase> bindingsEnable = mbind.Bindings;
                                AddBindingCollection(bindingsEnable, "GammatableUser");

                                mbind.Converter = new EnableMultiValueConverter();
                                mbind.Mode = BindingMode.OneWay;
                                BindingOperations.SetBinding(No, MsuNormalItemControl.EnableProperty, mbind);
                                return;
                            }
                    }
                }
            }
        }

        private void Type_ChangeRel(short value)
        {
            // A positive value sends 0x80 and any other value, zero included, sends 0x40. This
            // method sends whether or not a camera is selected and always targets m_cna.AllOn.
            if (value > 0)
            {
                m_cna.SendGammatableTypeCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.INC_COM_DATA, null, false);
            }
            else
            {
                m_cna.SendGammatableTypeCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.DEC_COM_DATA, null, false);
            }
        }

        private void No_ChangeRel(short value)
        {
            // The command is chosen by the current camera's type value, so nothing is sent when
            // there is no camera, the type is invalid, or its value is outside 0 to 3.
            if (m_cameraNo >= 0)
            {
                CnaByteValue type = m_cna.CnaValueArray[m_cameraNo].GammatableType;

                if (type.m_valid)
                {
                    int val = type.m_value;

                    switch (val)
                    {
                        case 0: // STANDARD
                            {
                                // Every case uses the same mapping as Type_ChangeRel: a positive
                                // value sends 0x80, zero or a negative value sends 0x40, always to
                                // m_cna.AllOn.
                                if (value > 0)
                                {
                                    m_cna.SendGammatableStandardCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.INC_COM_DATA, null, false);
                                }
                                else
                                {
                                    m_cna.SendGammatableStandardCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.DEC_COM_DATA, null, false);
                                }
                                return;
                            }
                        case 1: // SPECIAL
                            {
                                if (value > 0)
                                {
                                    m_cna.SendGammatableSpecialCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.INC_COM_DATA, null, false);
                                }
                                else
                                {
                                    m_cna.SendGammatableSpecialCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.DEC_COM_DATA, null, false);
                                }
                                return;
                            }
                        case 2: // HYPER
                            {
                                if (value > 0)
                                {
                                    m_cna.SendGammatableHyperCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.INC_COM_DATA, null, false);
                                }
                                else
                                {
                                    m_cna.SendGammatableHyperCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.DEC_COM_DATA, null, false);
                                }
                                return;
                            }
                        case 3: // USER
                            {
                                if (value > 0)
                                {
                                    m_cna.SendGammatableUserCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.INC_COM_DATA, null, false);
                                }
                                else
                                {
                                    m_cna.SendGammatableUserCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.DEC_COM_DATA, null, false);
                                }
                                return;
                            }
                    }
                }
            }
        }
    }
}
