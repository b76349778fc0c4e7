/*
 * Drives the aspect-ratio panel, which has a step selector for the aspect, a letterbox mode
 * control, a crop centre-lock toggle and an analog crop position, all tied to one entry of
 * m_cna.CnaValueArray. Initialize loads the step table, then binds the msu object's MsuCameraNo to
 * CameraNoProperty. Each change of that number waits for a 10 ms DispatcherTimer tick, after which
 * SetCameraNo rebinds every display and enable state to the new camera. User actions on the
 * controls are sent as aspect, letterbox, centre-lock or crop-position commands through m_cna.
 * Whether they go to all cameras follows m_cna.AllOn.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.MsuConverter;
using Telririx.Common.MsuResources;
using Telririx.Controls.MsuAnalogItem;
using Telririx.Controls.MsuNormalItem;
using Telririx.Controls.MsuStepItem;
using Telririx.Msupc1;

namespace Telririx.Controls.MsuAspectRatioPanel
{
    /// <summary>
    /// MsuAspectRatioPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuAspectRatioPanelControl : UserControl, ICommandPanel
    {
        /// <summary>
        /// The default of -1 means no camera, and the callback fires only on a real change, so a
        /// source that stays at -1 leaves every control in the disabled state set by Initialize.
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty = DependencyProperty.Register("MsuCameraNo", typeof (int), typeof (MsuAspectRatioPanelControl), new PropertyMetadata(-1, OnCameraNoChanged));

        /// <summary>
        /// Defers camera switches; its Tag holds the camera number to apply on the next tick.
        /// </summary>
        private DispatcherTimer m_cameraChangeTimer;
        /// <summary>
        /// This is the camera whose entry the controls show and whose centre-lock state
        /// SendCenterLock reads. Negative means none. It trails CameraNoProperty until the timer
        /// ticks.
        /// </summary>
        private int m_cameraNo = -1;
        private Cnalib m_cna;
        private object m_msu;

        public MsuAspectRatioPanelControl()
        {
            InitializeComponent();
        }

        #region ICommandPanelメンバ

        public void Initialize(Cnalib cna, object msu)
        {
            m_cna = cna;
            m_msu = msu;

            // The step list and the converter that turns AspectratioAspect into button content
            // both use CnaByteValueToAspectSelectConverter.m_steps, so the selectable steps and
            // the displayed content come from one table.
            Aspect.StepDataArray = CnaByteValueToAspectSelectConverter.m_steps;

            // The timer has to be created before the binding below, since setting that binding can
            // invoke OnCameraNoChanged right away, and that callback starts the timer.
            m_cameraChangeTimer = new DispatcherTimer();
            m_cameraChangeTimer.Tick += CameraChangeTimer_Tick;
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            // The path is resolved by name, so the msu object only needs a readable MsuCameraNo
            // property.
            var binding = new Binding("MsuCameraNo");
            binding.Source = m_msu;
            binding.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(this, CameraNoProperty, binding);

            // All four controls begin disabled; their enable states are bound only after a camera
            // number of 0 or more is applied.
            Aspect.Enable = false;
            LetterBox.Enable = false;
            btnCenterLock.IsEnabled = false;
            CropPosition.Enable = false;
        }

        public Cnalib GetCna()
        {
            return m_cna;
        }

        public string GetPanelName()
        {
            return "Aspect Ratio";
        }

        public PanelId GetPanelId()
        {
            return PanelId.PI_ASPECT_RATIO;
        }

        #endregion

        /// <summary>
        /// Returns the camera actually applied, which can still be the previous one during the 10
        /// ms before the timer ticks.
        /// </summary>
        public int GetCameraNo()
        {
            return m_cameraNo;
        }

        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var control = (MsuAspectRatioPanelControl) obj;
            var cameraNo = (int) obj.GetValue(CameraNoProperty);
            // Each change overwrites Tag, so however many changes arrive before the tick, only the
            // last number reaches SetCameraNo.
            control.m_cameraChangeTimer.Tag = cameraNo;
            control.m_cameraChangeTimer.Start();
        }

        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            var timer = sender as DispatcherTimer;
            // Stopping first makes the timer act once per change instead of repeating every 10 ms.
            timer.Stop();
            var cameraNo = (int) timer.Tag;
            SetCameraNo(cameraNo);
        }

        /// <summary>
        /// Removes every binding on all four controls before creating new ones, so nothing keeps
        /// tracking the previous camera's entry. A negative number ends after the clearing, leaving
        /// the controls unbound. For camera 0, each display and enable binding takes
        /// m_cna.CnaValueArray[0] as its source.
        /// </summary>
        private void SetCameraNo(int cameraNo)
        {
            m_cameraNo = cameraNo;

            if (BindingOperations.IsDataBound(Aspect, MsuStepItemControl.ButtonContentProperty)) {
                BindingOperations.ClearBinding(Aspect, MsuStepItemControl.ButtonContentProperty);
            }
            if (BindingOperations.IsDataBound(Aspect, MsuStepItemControl.EnableProperty)) {
                BindingOperations.ClearBinding(Aspect, MsuStepItemControl.EnableProperty);
            }
            if (BindingOperations.IsDataBound(Aspect, MsuStepItemControl.MenuZoomScaleProperty)) {
                BindingOperations.ClearBinding(Aspect, MsuStepItemControl.MenuZoomScaleProperty);
            }

            if (BindingOperations.IsDataBound(LetterBox.TextBoxControl, TextBox.TextProperty)) {
                BindingOperations.ClearBinding(LetterBox.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(LetterBox, MsuNormalItemControl.EnableProperty)) {
                BindingOperations.ClearBinding(LetterBox, MsuNormalItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(btnCenterLock, FrameworkElement.StyleProperty)) {
                BindingOperations.ClearBinding(btnCenterLock, FrameworkElement.StyleProperty);
            }
            if (BindingOperations.IsDataBound(btnCenterLock, IsEnabledProperty)) {
                BindingOperations.ClearBinding(btnCenterLock, IsEnabledProperty);
            }

            if (BindingOperations.IsDataBound(CropPosition.TextBoxControl, TextBox.TextProperty)) {
                BindingOperations.ClearBinding(CropPosition.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(CropPosition, MsuAnalogItemControl.EnableProperty)) {
                BindingOperations.ClearBinding(CropPosition, MsuAnalogItemControl.EnableProperty);
            }

            if (m_cameraNo >= 0) {
                var binding = new Binding("AspectratioAspect");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                binding.Converter = new CnaByteValueToAspectSelectConverter();
                BindingOperations.SetBinding(Aspect, MsuStepItemControl.ButtonContentProperty, binding);

                var multiBinding = new MultiBinding();
                Collection<BindingBase> bindings = multiBinding.Bindings;
                AddBindingCollection(bindings, "AspectratioAspect");
                multiBinding.Converter = new EnableMultiValueConverter();
                multiBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(Aspect, MsuStepItemControl.EnableProperty, multiBinding);

                // ZoomScale is read from m_cna itself rather than from the camera entry, so it is
                // the same for every camera, yet it is bound only while a camera is selected.
                var binding1 = new Binding("ZoomScale");
                binding1.Source = m_cna;
                binding1.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(Aspect, MsuStepItemControl.MenuZoomScaleProperty, binding1);


                var binding2 = new Binding("AspectratioLetterBox");
                binding2.Source = m_cna.CnaValueArray[m_cameraNo];
                binding2.Mode = BindingMode.OneWay;
                binding2.Converter = new CnaByteValueToLetterBoxModeNameConverter();
                BindingOperations.SetBinding(LetterBox.TextBoxControl, TextBox.TextProperty, binding2);

                var multiBinding1 = new MultiBinding();
                Collection<BindingBase> bindings1 = multiBinding1.Bindings;
                AddBindingCollection(bindings1, "AspectratioLetterBox");
                multiBinding1.Converter = new EnableMultiValueConverter();
                multiBinding1.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(LetterBox, MsuNormalItemControl.EnableProperty, multiBinding1);


                // The centre-lock button shows its state through its style:
                // CnaBoolValueToBlueCustomButtonStyleConverter maps the camera's
                // AspectratioCenterLock to a button style.
                var binding5 = new Binding("AspectratioCenterLock");
                binding5.Source = m_cna.CnaValueArray[m_cameraNo];
                binding5.Mode = BindingMode.OneWay;
                binding5.Converter = new CnaBoolValueToBlueCustomButtonStyleConverter();
                BindingOperations.SetBinding(btnCenterLock, FrameworkElement.StyleProperty, binding5);

                var multiBinding2 = new MultiBinding();
                Collection<BindingBase> bindings2 = multiBinding2.Bindings;
                AddBindingCollection(bindings2, "AspectratioCenterLock");
                multiBinding2.Converter = new EnableMultiValueConverter();
                multiBinding2.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(btnCenterLock, IsEnabledProperty, multiBinding2);


                // Crop position is shown as text through ShortToNormalPaintDataConverter, while
                // edits go out through the three CropPosition handlers below rather than back
                // through this one-way binding.
                var binding6 = new Binding("AspectratioCropPosition");
                binding6.Source = m_cna.CnaValueArray[m_cameraNo];
                binding6.Mode = BindingMode.OneWay;
                binding6.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(CropPosition.TextBoxControl, TextBox.TextProperty, binding6);


                var multiBinding6 = new MultiBinding();
                Collection<BindingBase> bindings6 = multiBinding6.Bindings;
                AddBindingCollection(bindings6, "AspectratioCropPosition");
                multiBinding6.Converter = new EnableMultiValueConverter();
                multiBinding6.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(CropPosition, MsuAnalogItemControl.EnableProperty, multiBinding6);
            }
        }

        /// <summary>
        /// Adds the enable inputs in a fixed order: Connect, CameraPower, ReservePanelActive,
        /// Parallel, ReserveIrisMbActive, then the control's own property when a name is given. A
        /// multi-value converter gets its values in this order, so changing the order changes the
        /// input to EnableMultiValueConverter. Nothing is added while no camera is selected.
        /// </summary>
        private void AddBindingCollection(Collection<BindingBase> bindings, string propertyName)
        {
            if (m_cameraNo >= 0) {
                var binding0 = new Binding("Connect");
                binding0.Source = m_cna.CnaValueArray[m_cameraNo];
                binding0.Mode = BindingMode.OneWay;
                bindings.Add(binding0);

                var binding1 = new Binding("CameraPower");
                binding1.Source = m_cna.CnaValueArray[m_cameraNo];
                binding1.Mode = BindingMode.OneWay;
                bindings.Add(binding1);

                var binding2 = new Binding("ReservePanelActive");
                binding2.Source = m_cna.CnaValueArray[m_cameraNo];
                binding2.Mode = BindingMode.OneWay;
                bindings.Add(binding2);

                var binding3 = new Binding("Parallel");
                binding3.Source = m_cna.CnaValueArray[m_cameraNo];
                binding3.Mode = BindingMode.OneWay;
                bindings.Add(binding3);

                var binding4 = new Binding("ReserveIrisMbActive");
                binding4.Source = m_cna.CnaValueArray[m_cameraNo];
                binding4.Mode = BindingMode.OneWay;
                bindings.Add(binding4);

                if (!string.IsNullOrEmpty(propertyName)) {
                    var binding = new Binding(propertyName);
                    binding.Source = m_cna.CnaValueArray[m_cameraNo];
                    binding.Mode = BindingMode.OneWay;
                    bindings.Add(binding);
                }
            }
        }

        #region アスペクト

        private void Aspect_ChangeStep(MsuStepItemControl sender, Byte value)
        {
            // The chosen step's byte is sent as an absolute aspect value, with no check of the
            // current one.
            m_cna.SendAspectRatioAspectCom(m_cna.AllOn, CommandModifier.CM_ABS, value);
        }

        #endregion

        #region レターボックス

        private void LetterBox_ChangeRel(Int16 value)
        {
            // Only the direction matters: any positive step sends 0x80, and zero or a negative
            // step sends 0x40, always as an absolute command.
            if (value > 0) {
                m_cna.SendAspectRatioLetterBoxModeCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.INC_COM_DATA, null);
            }
            else {
                m_cna.SendAspectRatioLetterBoxModeCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.DEC_COM_DATA, null);
            }
        }

        #endregion

        #region クロップ中心

        #region センターロック

        /// <summary>
        /// Both handlers are wired, and App.ButtonTrigger decides which one sends, so a single
        /// press issues one command.
        /// </summary>
        private void btnCenterLock_Click(object sender, RoutedEventArgs e)
        {
            if (((App) Application.Current).ButtonTrigger == App.ButtonExecType.Click) {
                SendCenterLock();
            }
        }

        private void btnCenterLock_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App) Application.Current).ButtonTrigger == App.ButtonExecType.Down) {
                SendCenterLock();
            }
        }

        /// <summary>
        /// With AllOn set, it sends the inverse of the selected camera's AspectratioCenterLock as
        /// an absolute value, so a locked camera gets false. It sends nothing without a camera or a
        /// valid value. Without AllOn, it sends a relative toggle that carries no value.
        /// </summary>
        private void SendCenterLock()
        {
            if (m_cna.AllOn) {
                if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].AspectratioCenterLock.m_valid) {
                    m_cna.SendAspectRatioCropCenterLockCom(true, CommandModifier.CM_ABS, !m_cna.CnaValueArray[m_cameraNo].AspectratioCenterLock.m_value);
                }
            }
            else {
                m_cna.SendAspectRatioCropCenterLockCom(false, CommandModifier.CM_REL, false);
            }
        }

        #endregion

        #region 垂直方向位置量

        /// <summary>
        /// 垂直方向位置量
        /// </summary>
        /// <param name="value"></param>
        private void CropPosition_ChangeRel(Int16 value)
        {
            // The control's signed delta is passed through unchanged as a relative move.
            m_cna.SendAspectRatioCropPositionCom(m_cna.AllOn, CommandModifier.CM_REL, value, null);
        }

        /// <summary>
        /// 垂直方向位置量
        /// </summary>
        /// <param name="value"></param>
        private void CropPosition_ChangeAbs(Int16 value)
        {
            // The control's value is passed through unchanged as an absolute position.
            m_cna.SendAspectRatioCropPositionCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null);
        }

        /// <summary>
        /// 垂直方向位置量
        /// </summary>
        private void CropPosition_Clear()
        {
            // Clear sends CM_CLEAR with a value of 0.
            m_cna.SendAspectRatioCropPositionCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null);
        }

        #endregion

        #endregion
    }
}
