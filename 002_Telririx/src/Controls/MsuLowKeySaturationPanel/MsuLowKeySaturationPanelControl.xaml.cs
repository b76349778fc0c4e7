/*
 * Lets the operator set the selected camera's low-key saturation range, a stepped choice, and its
 * level, an analog value that can be changed relatively, set absolutely or cleared. Initialize
 * loads the range steps, prepares the camera-change timer and binds MsuCameraNo to the msu object.
 * Each change is deferred to SetCameraNo, which clears every binding it owns. For a camera number
 * of 0 or more, it then rebinds both items' display and enabled state to that camera's entry in
 * the Cnalib value array, and AddBindingCollection supplies the shared enable inputs. Operator
 * edits go straight to Cnalib send methods, with AllOn passed through.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.MsuConverter;

namespace Telririx.Controls.MsuLowKeySaturationPanel
{
    /// <summary>
    /// MsuLowKeySaturationPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuLowKeySaturationPanelControl : UserControl, ICommandPanel
    {
        /// <summary>
        /// Defaults to -1, meaning no camera. Only a differing value raises OnCameraNoChanged.
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty = DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuLowKeySaturationPanelControl), new PropertyMetadata(-1, OnCameraNoChanged));
        private Cnalib m_cna;
        private int m_cameraNo = -1;
        private object m_msu;
        /// <summary>
        /// Delays the rebind after a camera number change; its Tag holds the number waiting to be
        /// applied.
        /// </summary>
        private DispatcherTimer m_cameraChangeTimer;

        public MsuLowKeySaturationPanelControl()
        {
            InitializeComponent();
        }

        public void Initialize(Cnalib cna, object msu)
        {
            m_cna = cna;
            m_msu = msu;

            // The step item gets the same step table that ByteToRangeConverter uses, so the steps
            // it offers and the range it shows come from one source.
            this.Range.StepDataArray = ByteToRangeConverter.m_steps;

            // The timer is created before the binding below, because setting that binding can
            // raise OnCameraNoChanged at once and the callback starts this timer.
            m_cameraChangeTimer = new DispatcherTimer();
            m_cameraChangeTimer.Tick += CameraChangeTimer_Tick;
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            System.Windows.Data.Binding binding = new System.Windows.Data.Binding("MsuCameraNo");
            binding.Source = m_msu;
            binding.Mode = System.Windows.Data.BindingMode.OneWay;
            BindingOperations.SetBinding(this, CameraNoProperty, binding);

            // Both items stay disabled until a camera number of 0 or more is applied and the
            // enable bindings replace these values.
            this.Range.Enable = false;
            this.LowKeySat.Enable = false;
        }

        public Telririx.Common.CnaClassLibrary.Cnalib GetCna()
        {
            return m_cna;
        }

        public string GetPanelName()
        {
            return "Low Key Saturation";
        }

        public PanelId GetPanelId()
        {
            return PanelId.PI_LOW_KEY_SATURATION;
        }

        public int GetCameraNo()
        {
            return m_cameraNo;
        }

        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuLowKeySaturationPanelControl self = (MsuLowKeySaturationPanelControl)obj;
            int newValue = (int)obj.GetValue(CameraNoProperty);
            // Tag is overwritten on each change, so a burst of changes within 10 ms applies only
            // the last number.
            self.m_cameraChangeTimer.Tag = newValue;
            self.m_cameraChangeTimer.Start();
        }

        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            DispatcherTimer timer = sender as DispatcherTimer;
            // Stopping here makes the rebind a single run per pending change.
            timer.Stop();
            int newValue = (int)timer.Tag;
            SetCameraNo(newValue);
        }

        private void SetCameraNo(int cameraNo)
        {
            m_cameraNo = cameraNo;
            // Each binding set below has a matching clear here. A binding added below without a
            // clear would keep pointing at the previous camera after a switch. With a negative
            // number, only these clears run.
            if (BindingOperations.IsDataBound(this.Range, Telririx.Controls.MsuStepItem.MsuStepItemControl.ButtonContentProperty) == true)
            {
                BindingOperations.ClearBinding(this.Range, Telririx.Controls.MsuStepItem.MsuStepItemControl.ButtonContentProperty);
            }
            if (BindingOperations.IsDataBound(this.Range, Telririx.Controls.MsuStepItem.MsuStepItemControl.EnableProperty) == true)
            {
                BindingOperations.ClearBinding(this.Range, Telririx.Controls.MsuStepItem.MsuStepItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(this.Range, Telririx.Controls.MsuStepItem.MsuStepItemControl.MenuZoomScaleProperty) == true)
            {
                BindingOperations.ClearBinding(this.Range, Telririx.Controls.MsuStepItem.MsuStepItemControl.MenuZoomScaleProperty);
            }
            if (BindingOperations.IsDataBound(this.LowKeySat.TextBoxControl, System.Windows.Controls.TextBox.TextProperty) == true)
            {
                BindingOperations.ClearBinding(this.LowKeySat.TextBoxControl, System.Windows.Controls.TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(this.LowKeySat, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty) == true)
            {
                BindingOperations.ClearBinding(this.LowKeySat, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            }

            if (m_cameraNo >= 0)
            {
                // The range button's content is the camera's LowkeysatRange value passed through
                // ByteToRangeConverter.
                System.Windows.Data.Binding styleBinding = new System.Windows.Data.Binding("LowkeysatRange");
                styleBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                styleBinding.Mode = System.Windows.Data.BindingMode.OneWay;
                styleBinding.Converter = new ByteToRangeConverter();
                BindingOperations.SetBinding(this.Range, Telririx.Controls.MsuStepItem.MsuStepItemControl.ButtonContentProperty, styleBinding);

                // The range item's enable state takes the five common inputs, with LowkeysatRange
                // itself appended last.
                System.Windows.Data.MultiBinding mb = new System.Windows.Data.MultiBinding();
                AddBindingCollection(mb.Bindings, "LowkeysatRange");
                mb.Converter = new EnableMultiValueConverter();
                mb.Mode = System.Windows.Data.BindingMode.OneWay;
                BindingOperations.SetBinding(this.Range, Telririx.Controls.MsuStepItem.MsuStepItemControl.EnableProperty, mb);

                // The zoom scale comes from Cnalib itself, not from the camera entry, so it is the
                // same for every camera; it is still cleared and rebound with the rest.
                System.Windows.Data.Binding menuScaleBinding = new System.Windows.Data.Binding("ZoomScale");
                menuScaleBinding.Source = m_cna;
                menuScaleBinding.Mode = System.Windows.Data.BindingMode.OneWay;
                BindingOperations.SetBinding(this.Range, Telririx.Controls.MsuStepItem.MsuStepItemControl.MenuZoomScaleProperty, menuScaleBinding);

                // The variable is reused, and the range binding is already attached, so
                // reassigning it leaves that binding in place. The level text is LowkeysatLevel
                // passed through ShortToNormalPaintDataConverter.
                styleBinding = new System.Windows.Data.Binding("LowkeysatLevel");
                styleBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                styleBinding.Mode = System.Windows.Data.BindingMode.OneWay;
                styleBinding.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(this.LowKeySat.TextBoxControl, System.Windows.Controls.TextBox.TextProperty, styleBinding);

                // A fresh MultiBinding is needed for the level item; its last input is
                // LowkeysatLevel instead of LowkeysatRange.
                mb = new System.Windows.Data.MultiBinding();
                AddBindingCollection(mb.Bindings, "LowkeysatLevel");
                mb.Converter = new EnableMultiValueConverter();
                mb.Mode = System.Windows.Data.BindingMode.OneWay;
                BindingOperations.SetBinding(this.LowKeySat, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty, mb);
            }
        }

        /// <summary>
        /// Appends, in a fixed order, bindings to Connect, CameraPower, ReservePanelActive,
        /// Parallel and ReserveIrisMbActive of the current camera, then the named property. For
        /// example, "LowkeysatLevel" gives six entries, and a null or empty name gives five. With
        /// m_cameraNo below 0, nothing is added. Because it reads m_cameraNo, SetCameraNo must
        /// store the new number before calling it.
        /// </summary>
        private void AddBindingCollection(Collection<BindingBase> bindings, string propertyName)
        {
            if (m_cameraNo >= 0)
            {
                bindings.Add(new System.Windows.Data.Binding("Connect")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = System.Windows.Data.BindingMode.OneWay,
                });
                bindings.Add(new System.Windows.Data.Binding("CameraPower")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = System.Windows.Data.BindingMode.OneWay,
                });
                bindings.Add(new System.Windows.Data.Binding("ReservePanelActive")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = System.Windows.Data.BindingMode.OneWay,
                });
                bindings.Add(new System.Windows.Data.Binding("Parallel")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = System.Windows.Data.BindingMode.OneWay,
                });
                bindings.Add(new System.Windows.Data.Binding("ReserveIrisMbActive")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = System.Windows.Data.BindingMode.OneWay,
                });
                if (string.IsNullOrEmpty(propertyName) == false)
                {
                    bindings.Add(new System.Windows.Data.Binding(propertyName)
                    {
                        Source = m_cna.CnaValueArray[m_cameraNo],
                        Mode = System.Windows.Data.BindingMode.OneWay,
                    });
                }
            }
        }

        private void Range_ChangeStep(Telririx.Controls.MsuStepItem.MsuStepItemControl sender, byte value)
        {
            // プリセットの適用のためにAll ONかどうかに関係なくsendする必要があるのでここではAllOnのチェックはしない
            m_cna.SendLowkeysatRangeCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null);
        }

        private void LowKeySat_ChangeRel(short value)
        {
            // The signed amount is sent unchanged as a relative level command, with AllOn
            // forwarded instead of checked.
            m_cna.SendLowkeysatLevelCom(m_cna.AllOn, CommandModifier.CM_REL, value, null);
        }

        private void LowKeySat_ChangeAbs(short value)
        {
            // Same as the relative path, except that the value is sent as an absolute level.
            m_cna.SendLowkeysatLevelCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null);
        }

        private void LowKeySat_Clear()
        {
            // Clearing sends a CUSTOMPRESET command with value 0, not an absolute 0.
            m_cna.SendLowkeysatLevelCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null);
        }
    }
}
