/*
 * Shows and steps the noise-suppression level of the camera that the msu object selects, through a
 * MsuNormalItemControl. The camera number arrives by binding and is held briefly in a
 * DispatcherTimer. SetCameraNo then applies it, binding the item's text to the camera's NsLevel
 * and its Enable property to a multi-binding built by AddBindingCollection. NoiseSup_ChangeRel
 * turns a step direction into a relative level command. Initialize must be called first, because
 * the change callback needs the timer it creates.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;

using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.MsuConverter;
using Telririx.Controls.MsuNormalItem;

namespace Telririx.Controls.MsuNoiseSuppressionPanel
{
    /// <summary>
    /// MsuNoiseSuppressionPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuNoiseSuppressionPanelControl : UserControl, ICommandPanel
    {
        /// <summary>
        /// The default is -1, which means no camera. This panel returns the same name and PanelId
        /// as the noise-suppression header panel.
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty = DependencyProperty.Register("MsuCameraNo", typeof(int),
            typeof(MsuNoiseSuppressionPanelControl), new PropertyMetadata(-1, OnCameraNoChanged));

        private Cnalib m_cna = null;
        private object m_msu = null;

        private int m_cameraNo = -1;
        private DispatcherTimer m_cameraChangeTimer = null;

        public MsuNoiseSuppressionPanelControl()
        {
            InitializeComponent();
        }

        public void Initialize(Cnalib cna, object msu)
        {
            m_cna = cna;
            m_msu = msu;
            // This must precede the binding below, whose first value can raise OnCameraNoChanged,
            // and that callback starts this timer.
            m_cameraChangeTimer = new DispatcherTimer();
            m_cameraChangeTimer.Tick += CameraChangeTimer_Tick;
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);
            Binding bind = new Binding("MsuCameraNo")
            {
                Source = m_msu
                ,
                Mode = BindingMode.OneWay
            };
            BindingOperations.SetBinding(this, MsuNoiseSuppressionPanelControl.CameraNoProperty, bind);

            // The item stays disabled until SetCameraNo binds Enable to a connected camera's
            // state.
            NoiseSup.Enable = false;
        }

        public Cnalib GetCna()
        {
            return m_cna;
        }

        public string GetPanelName()
        {
            return "Noise Suppression";
        }

        public PanelId GetPanelId()
        {
            return PanelId.PI_NOISE_SUPPRESSION;
        }

        public int GetCameraNo()
        {
            return m_cameraNo;
        }

        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuNoiseSuppressionPanelControl control = (MsuNoiseSuppressionPanelControl)obj;

            // The number is only stored in Tag here. The rebinding happens later on the tick,
            // outside this property-change callback.
            int cameraNo = (int)obj.GetValue(MsuNoiseSuppressionPanelControl.CameraNoProperty);
            control.m_cameraChangeTimer.Tag = cameraNo;
            control.m_cameraChangeTimer.Start();
        }

        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            DispatcherTimer timer = sender as DispatcherTimer;
            // The timer is stopped so that it fires once per change.
            timer.Stop();

            int cameraNo = (int)timer.Tag;
            SetCameraNo(cameraNo);
        }

        private void SetCameraNo(int cameraNo)
        {
            m_cameraNo = cameraNo;

            // Both old bindings are cleared before new ones are made, so a negative number leaves
            // nothing tied to the previous camera.
            if (BindingOperations.IsDataBound(NoiseSup.TextBoxControl, System.Windows.Controls.TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(NoiseSup.TextBoxControl, System.Windows.Controls.TextBox.TextProperty);
            }

            if (BindingOperations.IsDataBound(NoiseSup, MsuNormalItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(NoiseSup, MsuNormalItemControl.EnableProperty);
            }

            // Only negatives are filtered out, so a non-negative number must be a valid
            // CnaValueArray index.
            if (m_cameraNo >= 0)
            {
                // The text follows NsLevel through the converter, so a level change on the camera
                // updates the displayed value with no code here running.
                Binding bindingNoiseSupLevel = new Binding("NsLevel")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo]
                    ,
                    Mode = BindingMode.OneWay
                    ,
                    Converter = new CnaByteValueToNsLevelConverter()
                };
                BindingOperations.SetBinding(NoiseSup.TextBoxControl, System.Windows.Controls.TextBox.TextProperty, bindingNoiseSupLevel);

                MultiBinding mbind = new MultiBinding();
                var bindings = mbind.Bindings;
                // NsLevel is passed as the sixth value, so the enabled state is also recomputed
                // when the level changes.
                AddBindingCollection(bindings, "NsLevel");
                mbind.Converter = new EnableMultiValueConverter();
                mbind.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(NoiseSup, MsuNormalItemControl.EnableProperty, mbind);
            }
        }

        /// <summary>
        /// Appends five state bindings from the selected camera's entry in a fixed order, plus
        /// propertyName if it is given. The converter reads these by position. Nothing is added
        /// while the camera number is negative.
        /// </summary>
        private void AddBindingCollection(System.Collections.ObjectModel.Collection<BindingBase> bindings, string propertyName)
        {
            if (m_cameraNo >= 0)
            {
                Binding binding1 = new Binding("Connect")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo]
                    ,
                    Mode = BindingMode.OneWay
                };
                bindings.Add(binding1);
                Binding binding2 = new Binding("CameraPower")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo]
                    ,
                    Mode = BindingMode.OneWay
                };
                bindings.Add(binding2);
                Binding binding3 = new Binding("ReservePanelActive")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo]
                    ,
                    Mode = BindingMode.OneWay
                };
                bindings.Add(binding3);
                Binding binding4 = new Binding("Parallel")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo]
                    ,
                    Mode = BindingMode.OneWay
                };
                bindings.Add(binding4);
                Binding binding5 = new Binding("ReserveIrisMbActive")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo]
                    ,
                    Mode = BindingMode.OneWay
                };
                bindings.Add(binding5);
                // When the name is null or empty, the collection holds only the five state values.
                if (!string.IsNullOrEmpty(propertyName))
                {
                    Binding binding6 = new Binding(propertyName)
                    {
                        Source = m_cna.CnaValueArray[m_cameraNo]
                        ,
                        Mode = BindingMode.OneWay
                    };
                    bindings.Add(binding6);
                }
            }
        }

        /// <summary>
        /// A positive value sends 128 and any other value, zero included, sends 64. The relative
        /// modifier is always used, and the AllOn flag passes straight through to the send.
        /// </summary>
        private void NoiseSup_ChangeRel(short value)
        {
            if (value > 0)
            {
                // increment value
                m_cna.SendNsLevelModeCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.INC_COM_DATA, null, false);
            }
            else
            {
                // decrement value
                m_cna.SendNsLevelModeCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.DEC_COM_DATA, null, false);
            }
        }
    }
}
