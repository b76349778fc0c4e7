/*
 * Shows the selected camera's HD detail reduction level and frequency in two analog items and
 * sends level and frequency commands through the shared Cnalib. Initialize stores the Cnalib and
 * the object that supplies the camera number, then binds MsuCameraNo to it. Each camera change
 * waits in a 10 ms DispatcherTimer; SetCameraNo then rebuilds every binding against that camera's
 * entry in CnaValueArray. Each item's text follows its value, and its Enable state is a
 * multi-binding over the camera's connection, power, reserve and parallel state plus the value
 * itself.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using Telririx.Common.CommandPanelIF;
using Telririx.CommonControls;
using Telririx.Controls.MsuAnalogItem;

namespace Telririx.Controls.MsuHDDetailReductionPanel
{
    /// <summary>
    /// Interaction logic for MsuHDDetailReductionPanelControl.xaml
    /// </summary>
    public partial class MsuHDDetailReductionPanelControl : UserControl, ICommandPanel
    {
        /// <summary>
        /// Defaults to -1, meaning no camera; changes go to OnCameraNoChanged, which only hands the
        /// value to the timer.
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty =
            DependencyProperty.Register("MsuCameraNo", typeof(int),
                typeof(MsuHDDetailReductionPanelControl),
                new PropertyMetadata(-1, OnCameraNoChanged));

        #region privateMemberVariables
        private Cnalib m_cna = null;
        /// <summary>
        /// Kept as object because the MsuCameraNo binding is resolved by property name at run time.
        /// </summary>
        private object m_msu = null;
        /// <summary>
        /// Index into CnaValueArray of the camera currently bound; it stays -1 until the first
        /// tick, and a negative value leaves both items unbound.
        /// </summary>
        private int m_cameraNo = -1;
        /// <summary>
        /// Holds the latest camera number in Tag until the next tick applies it.
        /// </summary>
        private DispatcherTimer m_cameraChangeTimer;
        #endregion

        public MsuHDDetailReductionPanelControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must run before the camera number can change, because OnCameraNoChanged uses
        /// m_cameraChangeTimer. The timer is created before the binding is set, since setting the
        /// binding can raise a change at once when the source's number differs from -1.
        /// </summary>
        public void Initialize(Cnalib cna, object msu)
        {
            this.m_cna = cna;
            this.m_msu = msu;

            this.m_cameraChangeTimer = new DispatcherTimer();
            this.m_cameraChangeTimer.Tick += CameraChangeTimer_Tick;
            this.m_cameraChangeTimer.Interval = System.TimeSpan.FromMilliseconds(10);

            Binding c = new Binding("MsuCameraNo");
            c.Source = this.m_msu;
            c.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(this, MsuHDDetailReductionPanelControl.CameraNoProperty, c);

            // Both items start disabled; SetCameraNo replaces these local values with
            // multi-bindings once a number of 0 or more arrives.
            this.Level.Enable = false;
            this.Frequency.Enable = false;
        }

        public Cnalib GetCna()
        {
            return m_cna;
        }

        public string GetPanelName()
        {
            return "HD Detail Reduction";
        }

        public PanelId GetPanelId()
        {
            return PanelId.PI_HD_DETAIL_REDUCTION;
        }

        public int GetCameraNo()
        {
            return m_cameraNo;
        }

        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuHDDetailReductionPanelControl control = (MsuHDDetailReductionPanelControl)obj;
            // The new number goes into the timer's Tag. If several changes arrive before the tick,
            // Tag keeps only the last, so the tick binds the most recent camera.
            int item = (int)obj.GetValue(MsuHDDetailReductionPanelControl.CameraNoProperty);
            control.m_cameraChangeTimer.Tag = item;
            control.m_cameraChangeTimer.Start();
        }

        private void CameraChangeTimer_Tick(object sender, System.EventArgs e)
        {
            DispatcherTimer timer = sender as DispatcherTimer;
            // Stopped first so that each change causes a single rebuild rather than one every 10
            // ms.
            timer.Stop();
            int cameraNo = (int)timer.Tag;
            SetCameraNo(cameraNo);
        }

        /// <summary>
        /// All four bindings are cleared before new ones are built, so no item keeps following the
        /// previous camera. ClearBinding removes the local value, so once a camera has been bound,
        /// a negative number leaves text and Enable at their dependency property defaults, not at
        /// the false set in Initialize.
        /// </summary>
        private void SetCameraNo(int cameraNo)
        {
            this.m_cameraNo = cameraNo;

            if (BindingOperations.IsDataBound(Level.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(Level.TextBoxControl, TextBox.TextProperty);
            }

            if (BindingOperations.IsDataBound(Level, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(Level, MsuAnalogItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(Frequency.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(Frequency.TextBoxControl, TextBox.TextProperty);
            }

            if (BindingOperations.IsDataBound(Frequency, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(Frequency, MsuAnalogItemControl.EnableProperty);
            }

            // Only negative numbers are screened; a number at or past the end of CnaValueArray
            // would throw on the indexing below.
            if (m_cameraNo >= 0)
            {
                Binding l_levelBinding = new Binding("HdDetailReductionLevel");
                l_levelBinding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                // One-way, so edits in the text box never write back to the camera value through
                // this binding.
                l_levelBinding.Mode = BindingMode.OneWay;
                l_levelBinding.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(this.Level.TextBoxControl, TextBox.TextProperty, l_levelBinding);

                // The converter receives the five state values from AddBindingCollection and then
                // the level value, in that order, and its result sets Enable.
                MultiBinding l_levelMultiBinding = new MultiBinding();
                Collection<BindingBase> l_levelBindings = l_levelMultiBinding.Bindings;
                AddBindingCollection(l_levelBindings, "HdDetailReductionLevel");
                l_levelMultiBinding.Converter = new EnableMultiValueConverter();
                l_levelMultiBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.Level, MsuAnalogItemControl.EnableProperty, l_levelMultiBinding);

                Binding l_frequencyBinding = new Binding("HdDetailReductionFrequency");
                l_frequencyBinding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                l_frequencyBinding.Mode = BindingMode.OneWay;
                l_frequencyBinding.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(this.Frequency.TextBoxControl, TextBox.TextProperty, l_frequencyBinding);

                MultiBinding l_frequencyMultiBinding = new MultiBinding();
                Collection<BindingBase> l_frequencyBindings = l_frequencyMultiBinding.Bindings;
                AddBindingCollection(l_frequencyBindings, "HdDetailReductionFrequency");
                l_frequencyMultiBinding.Converter = new EnableMultiValueConverter();
                l_frequencyMultiBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.Frequency, MsuAnalogItemControl.EnableProperty, l_frequencyMultiBinding);
            }
        }

        /// <summary>
        /// Appends bindings to Connect, CameraPower, ReservePanelActive, Parallel and
        /// ReserveIrisMbActive of the current camera, in that fixed order, and then propertyName
        /// unless it is null or empty. For "HdDetailReductionLevel" the converter gets six values;
        /// for an empty name it gets five. When m_cameraNo is negative it adds nothing.
        /// </summary>
        private void AddBindingCollection(Collection<BindingBase> bindings, string propertyName)
        {
            if (m_cameraNo >= 0)
            {
                Binding l_binding = new Binding("Connect");
                l_binding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                l_binding.Mode = BindingMode.OneWay;
                bindings.Add(l_binding);

                Binding l_powerBinding = new Binding("CameraPower");
                l_powerBinding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                l_powerBinding.Mode = BindingMode.OneWay;
                bindings.Add(l_powerBinding);

                Binding l_reservePanelActiveBinding = new Binding("ReservePanelActive");
                l_reservePanelActiveBinding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                l_reservePanelActiveBinding.Mode = BindingMode.OneWay;
                bindings.Add(l_reservePanelActiveBinding);

                Binding l_parallelBinding = new Binding("Parallel");
                l_parallelBinding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                l_parallelBinding.Mode = BindingMode.OneWay;
                bindings.Add(l_parallelBinding);

                Binding l_reserveIrisMeteringBinding = new Binding("ReserveIrisMbActive");
                l_reserveIrisMeteringBinding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                l_reserveIrisMeteringBinding.Mode = BindingMode.OneWay;
                bindings.Add(l_reserveIrisMeteringBinding);

                if (!string.IsNullOrEmpty(propertyName))
                {
                    Binding l_cnavalueBinding = new Binding(propertyName);
                    l_cnavalueBinding.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                    l_cnavalueBinding.Mode = BindingMode.OneWay;
                    bindings.Add(l_cnavalueBinding);
                }
            }
        }

        /// <summary>
        /// Changed by relative value
        /// </summary>
        /// <param name="value"></param>
        private void Level_ChangeRel(short value)
        {
            // The first argument is AllOn, not m_cameraNo; no send call in this file passes the
            // selected camera, and the last two arguments are always null and false.
            this.m_cna.SendHdReductionLevelCom(this.m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        /// <summary>
        /// Changed to absolute value
        /// </summary>
        /// <param name="value"></param>
        private void Level_ChangeAbs(short value)
        {
            this.m_cna.SendHdReductionLevelCom(this.m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        /// <summary>
        /// Reset
        /// </summary>
        private void Level_Clear()
        {
            // A clear carries 0 as its value; the CM_CLEAR modifier is what marks it as a clear.
            this.m_cna.SendHdReductionLevelCom(this.m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        /// <summary>
        /// Changed by relative value
        /// </summary>
        /// <param name="value"></param>
        private void Frequency_ChangeRel(short value)
        {
            this.m_cna.SendHdReductionFrequencyCom(this.m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        /// <summary>
        /// Changed to absolute value
        /// </summary>
        /// <param name="value"></param>
        private void Frequency_ChangeAbs(short value)
        {
            this.m_cna.SendHdReductionFrequencyCom(this.m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        /// <summary>
        /// Reset
        /// </summary>
        private void Frequency_Clear()
        {
            this.m_cna.SendHdReductionFrequencyCom(this.m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        /// <summary>
        /// Whole clear
        /// </summary>
        private void ClearPanel()
        {
            // FindResource throws if either resource key is missing.
            string caption = (string)Application.Current.FindResource("AllClearCaption");
            MessageBoxResult result = MessageBoxBlackWindow.Show(
                (string)Application.Current.FindResource("AnalogClearPanelInquireMessage"),
                caption,
                MessageBoxButton.OKCancel);

            // Any result other than OK sends nothing.
            if (result == MessageBoxResult.OK)
            {
                Level_Clear();
                // Blocks the UI thread for 18 ms between the two clears, so the level and
                // frequency commands are not sent back to back.
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                Frequency_Clear();
            }
        }
    }
}
