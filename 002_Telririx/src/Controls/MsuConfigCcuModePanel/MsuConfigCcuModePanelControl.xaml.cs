/*
 * Drives a touch panel that sets one camera's GenLock mode and chroma through the Cnalib object
 * passed to Initialize. Initialize stores the CNA and MSU objects, creates a one-shot timer and
 * binds the MSU's selected camera number to CameraNoProperty. Each change of that number is
 * deferred through the timer to SetCameraNo, which tears down the buttons' bindings and rebinds
 * their checkmarks and enabled state to that camera's entry in CnaValueArray. Button presses send
 * commands through m_cna, and CreateScanCommand packs the status polling commands into a list of
 * byte buffers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data; // for Binding class, BindingOperations class
using System.Windows.Input; // for MouseButtonEventArgs class
using System.Windows.Threading; // for DispatcherTimer class
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using Telririx.Common.MsuResources;
using Telririx.Msupc1;

namespace Telririx.Controls.MsuConfigCcuModePanel
{
    /// <summary>
    /// MsuConfigCcuModePanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuConfigCcuModePanelControl : UserControl, Telririx.Common.CommandPanelIF.ICommandPanel
    {
        /// <summary>
        /// Registered under the name "MsuCameraNo" with a default of -1, meaning no camera; its
        /// change callback only schedules the update rather than rebinding at once.
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty =
            DependencyProperty.Register(
                "MsuCameraNo",
                typeof(int),
                typeof(MsuConfigCcuModePanelControl),
                new PropertyMetadata(-1, new PropertyChangedCallback(OnCameraNoChanged)));

        /// <summary>
        /// Supplies the per-camera CnaValueArray used as every binding source, and the send methods
        /// behind each button.
        /// </summary>
        private Telririx.Common.CnaClassLibrary.Cnalib m_cna;
        /// <summary>
        /// Used only as the source of the MsuCameraNo binding.
        /// </summary>
        private object m_msu;
        /// <summary>
        /// Carries the pending camera number in its Tag between the property callback and the tick.
        /// </summary>
        private DispatcherTimer m_cameraChangeTimer;
        /// <summary>
        /// A value of -1 or less means no camera is applied; every index into CnaValueArray is
        /// guarded by a check for zero or above.
        /// </summary>
        private int m_cameraNo = -1;

        public MsuConfigCcuModePanelControl()
        {
            // Initialize must be called after construction, because the camera-change callback and
            // every send use fields that are set only there.
            InitializeComponent();
        }

        /// <summary>
        /// Initializes the control.
        /// </summary>
        /// <param name="cna">CNA object.</param>
        /// <param name="msu">MSU object.</param>
        public void Initialize(Telririx.Common.CnaClassLibrary.Cnalib cna, object msu)
        {
            m_cna = cna;
            m_msu = msu;

            // The timer is created before the binding is set below, because setting the binding
            // can raise OnCameraNoChanged at once, and that callback starts this timer.
            m_cameraChangeTimer = new DispatcherTimer();
            m_cameraChangeTimer.Tick += new EventHandler(CameraChangeTimer_Tick);
            // A 10 ms interval lets the camera change take effect on the next dispatcher pass
            // rather than inside the property-change callback.
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            // set data binding
            Binding binding_MsuCameraNo = new Binding("MsuCameraNo");
            binding_MsuCameraNo.Source = m_msu;
            binding_MsuCameraNo.Mode = BindingMode.OneWay;
            // A one-way binding, so the panel follows the MSU's camera selection but never writes
            // it back.
            BindingOperations.SetBinding(this, MsuConfigCcuModePanelControl.CameraNoProperty, binding_MsuCameraNo);

            // Disable all buttons.
            rdoGenLockHd.IsEnabled = false;
            rdoGenLockSd.IsEnabled = false;
            rdoGenLockNetwork.IsEnabled = false;
            rdoChromaOff.IsEnabled = false;
        }

        /// <summary>
        /// CNA object get.
        /// </summary>
        /// <returns>CNA object.</returns>
        public Telririx.Common.CnaClassLibrary.Cnalib GetCna()
        {
            return m_cna;
        }

        /// <summary>
        /// Get panel name.
        /// </summary>
        /// <returns>Panel name string.</returns>
        public string GetPanelName()
        {
            // Returned to the command panel framework as the text label for this panel.
            return "Mode";
        }

        /// <summary>
        /// Get panel ID.
        /// </summary>
        /// <returns>PanelId</returns>
        public Telririx.Common.CommandPanelIF.PanelId GetPanelId()
        {
		    return Telririx.Common.CommandPanelIF.PanelId.PI_CONFIG_CCU_MODE;
        }

        /// <summary>
        /// Get camera No. managed by this control.
        /// </summary>
        /// <returns>Camera No.</returns>
        public int GetCameraNo()
        {
            // Returns the last camera number applied by SetCameraNo, which can briefly lag behind
            // CameraNoProperty until the timer ticks.
            return m_cameraNo;
        }

        /// <summary>
        /// Executed when the Camera No. is changed. (Callback)
        /// </summary>
        /// <param name="obj">This.</param>
        /// <param name="args">Event parameters.</param>
        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // The callback is static, so the panel instance is recovered from the object whose
            // property changed.
            MsuConfigCcuModePanelControl panelMode = (MsuConfigCcuModePanelControl)obj;
            int cameraNo = (int)obj.GetValue(CameraNoProperty);

            // The Tag is overwritten on every change, so only the latest number set before the
            // tick is applied.
            panelMode.m_cameraChangeTimer.Tag = cameraNo;
            panelMode.m_cameraChangeTimer.Start();
        }

        /// <summary>
        /// Set control members to new values.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Event parameters.</param>
        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            DispatcherTimer timer = sender as DispatcherTimer;
            // Stopping first makes the timer fire once per scheduled change instead of repeating
            // every 10 ms.
            timer.Stop();

            int cameraNo = (int)timer.Tag;
            this.SetCameraNo(cameraNo);
        }

        /// <summary>
        /// Camera No. setter.
        /// </summary>
        /// <param name="cameraNo"></param>
        private void SetCameraNo(int cameraNo)
        {
            // Stored before the rebinding below, because AddBindingCollection reads m_cameraNo to
            // choose the binding source.
            this.m_cameraNo = cameraNo;

            // clear all bindings
            if (BindingOperations.IsDataBound(rdoGenLockHd, CustomButton.CheckmarkIsVisibleProperty))
            {
                BindingOperations.ClearBinding(rdoGenLockHd, CustomButton.CheckmarkIsVisibleProperty);
            }
            if (BindingOperations.IsDataBound(rdoGenLockHd, Button.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(rdoGenLockHd, Button.IsEnabledProperty);
            }

            if (BindingOperations.IsDataBound(rdoGenLockSd, CustomButton.CheckmarkIsVisibleProperty))
            {
                BindingOperations.ClearBinding(rdoGenLockSd, CustomButton.CheckmarkIsVisibleProperty);
            }
            if (BindingOperations.IsDataBound(rdoGenLockSd, Button.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(rdoGenLockSd, Button.IsEnabledProperty);
            }

            if (BindingOperations.IsDataBound(rdoGenLockNetwork, CustomButton.CheckmarkIsVisibleProperty))
            {
                BindingOperations.ClearBinding(rdoGenLockNetwork, CustomButton.CheckmarkIsVisibleProperty);
            }
            if (BindingOperations.IsDataBound(rdoGenLockNetwork, Button.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(rdoGenLockNetwork, Button.IsEnabledProperty);
            }

            if (BindingOperations.IsDataBound(rdoChromaOff, CustomButton.CheckmarkIsVisibleProperty))
            {
                BindingOperations.ClearBinding(rdoChromaOff, CustomButton.CheckmarkIsVisibleProperty);
            }
            if (BindingOperations.IsDataBound(rdoChromaOff, Button.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(rdoChromaOff, Button.IsEnabledProperty);
            }

            // For a negative number the bindings stay cleared and no new ones are made, which also
            // keeps the negative index out of CnaValueArray.
            if (this.m_cameraNo >= 0)
            {
                // GenLock mode
                Binding bindingGenLockHd = new Binding("GenLockMode");
                // Each binding's source is the selected camera's own CnaValueArray entry, so a
                // change to GenLockMode there updates the checkmark.
                bindingGenLockHd.Source = m_cna.CnaValueArray[m_cameraNo];
                // The parameter 5 matches the byte the HD handlers send, which ties this checkmark
                // to that GenLockMode value; SD uses 4 and Network uses 6 below in the same way.
                bindingGenLockHd.ConverterParameter = 5;
                bindingGenLockHd.Mode = BindingMode.OneWay;
                bindingGenLockHd.Converter = new CnaByteValueToCheckmarkIsVisiblePropertyConverter();
                BindingOperations.SetBinding(rdoGenLockHd, CustomButton.CheckmarkIsVisibleProperty, bindingGenLockHd);

                // The enabled state is computed by EnableMultiValueConverter from the camera's
                // shared control conditions plus GenLockMode, and it is re-evaluated whenever any
                // of them changes.
                MultiBinding multiBindingGenLockHd = new MultiBinding();
                Collection<BindingBase> multiCollectionGenLockHd = multiBindingGenLockHd.Bindings;
                AddBindingCollection(multiCollectionGenLockHd, "GenLockMode");
                multiBindingGenLockHd.Converter = new Telririx.Common.MsuConverter.EnableMultiValueConverter();
                multiBindingGenLockHd.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(rdoGenLockHd, Button.IsEnabledProperty, multiBindingGenLockHd);

                Binding bindingGenLockSd = new Binding("GenLockMode");
                bindingGenLockSd.Source = m_cna.CnaValueArray[m_cameraNo];
                // The parameter 4 matches the byte the SD handlers send.
                bindingGenLockSd.ConverterParameter = 4;
                bindingGenLockSd.Mode = BindingMode.OneWay;
                bindingGenLockSd.Converter = new CnaByteValueToCheckmarkIsVisiblePropertyConverter();
                BindingOperations.SetBinding(rdoGenLockSd, CustomButton.CheckmarkIsVisibleProperty, bindingGenLockSd);

                MultiBinding multiBindingGenLockSd = new MultiBinding();
                Collection<BindingBase> multiCollectionGenLockSd = multiBindingGenLockSd.Bindings;
                AddBindingCollection(multiCollectionGenLockSd, "GenLockMode");
                multiBindingGenLockSd.Converter = new Telririx.Common.MsuConverter.EnableMultiValueConverter();
                multiBindingGenLockSd.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(rdoGenLockSd, Button.IsEnabledProperty, multiBindingGenLockSd);

                Binding bindingGenLockNetwork = new Binding("GenLockMode");
                bindingGenLockNetwork.Source = m_cna.CnaValueArray[m_cameraNo];
                // The parameter 6 matches the byte the Network handlers send.
                bindingGenLockNetwork.ConverterParameter = 6;
                bindingGenLockNetwork.Mode = BindingMode.OneWay;
                bindingGenLockNetwork.Converter = new CnaByteValueToCheckmarkIsVisiblePropertyConverter();
                BindingOperations.SetBinding(rdoGenLockNetwork, CustomButton.CheckmarkIsVisibleProperty, bindingGenLockNetwork);

                MultiBinding multiBindingGenLockNetwork = new MultiBinding();
                Collection<BindingBase> multiCollectionGenLockNetwork = multiBindingGenLockNetwork.Bindings;
                AddBindingCollection(multiCollectionGenLockNetwork, "GenLockMode");
                multiBindingGenLockNetwork.Converter = new Telririx.Common.MsuConverter.EnableMultiValueConverter();
                multiBindingGenLockNetwork.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(rdoGenLockNetwork, Button.IsEnabledProperty, multiBindingGenLockNetwork);

                // Chroma On
                Binding bindingChromaOff = new Binding("ChromaOn");
                // ChromaOn is a bool, and the parameter false ties the Off button's checkmark to
                // chroma being off.
                bindingChromaOff.Source = m_cna.CnaValueArray[m_cameraNo];
                bindingChromaOff.Mode = BindingMode.OneWay;
                bindingChromaOff.Converter = new CnaBoolValueToCheckmarkIsVisiblePropertyConverter();
                bindingChromaOff.ConverterParameter = false;
                BindingOperations.SetBinding(rdoChromaOff, CustomButton.CheckmarkIsVisibleProperty, bindingChromaOff);

                // Uses the same five condition bindings as the GenLock buttons, with ChromaOn as
                // the sixth value.
                MultiBinding multiBindingChromaOff = new MultiBinding();
                Collection<BindingBase> solverCollectionChromaNormal = multiBindingChromaOff.Bindings;
                AddBindingCollection(solverCollectionChromaNormal, "ChromaOn");
                multiBindingChromaOff.Converter = new Telririx.Common.MsuConverter.EnableMultiValueConverter();
                multiBindingChromaOff.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(rdoChromaOff, Button.IsEnabledProperty, multiBindingChromaOff);

            }
        }

        /// <summary>
        /// Add BindingBase objects into the specified colection.
        /// </summary>
        /// <param name="bindings">Binding objects collection.</param>
        /// <param name="propertyName">CnaValue property name to bind.</param>
        private void AddBindingCollection(Collection<BindingBase> bindings, string propertyName)
        {
            // Without a camera the collection is left empty, and the caller's multi-binding then
            // receives no values.
            if (m_cameraNo >= 0)
            {
                // Connect, CameraPower, ReservePanelActive, Parallel and ReserveIrisMbActive are
                // always added in this order, so EnableMultiValueConverter receives them at fixed
                // positions, with the optional property last.
                Binding bindingConnect = new Binding("Connect");
                bindingConnect.Source = m_cna.CnaValueArray[m_cameraNo];
                bindingConnect.Mode = BindingMode.OneWay;
                bindings.Add(bindingConnect);

                Binding bindingCameraPower = new Binding("CameraPower");
                bindingCameraPower.Source = m_cna.CnaValueArray[m_cameraNo];
                bindingCameraPower.Mode = BindingMode.OneWay;
                bindings.Add(bindingCameraPower);

                Binding bindingReservePanelActive = new Binding("ReservePanelActive");
                bindingReservePanelActive.Source = m_cna.CnaValueArray[m_cameraNo];
                bindingReservePanelActive.Mode = BindingMode.OneWay;
                bindings.Add(bindingReservePanelActive);

                Binding bindingParallel = new Binding("Parallel");
                bindingParallel.Source = m_cna.CnaValueArray[m_cameraNo];
                bindingParallel.Mode = BindingMode.OneWay;
                bindings.Add(bindingParallel);

                Binding bindingReserveIrisMbActive = new Binding("ReserveIrisMbActive");
                bindingReserveIrisMbActive.Source = m_cna.CnaValueArray[m_cameraNo];
                bindingReserveIrisMbActive.Mode = BindingMode.OneWay;
                bindings.Add(bindingReserveIrisMbActive);

                // A null or empty name gives only the five condition bindings; otherwise the named
                // property becomes the sixth value.
                if (!string.IsNullOrEmpty(propertyName))
                {
                    Binding binding2 = new Binding(propertyName);
                    binding2.Source = m_cna.CnaValueArray[m_cameraNo];
                    binding2.Mode = BindingMode.OneWay;
                    bindings.Add(binding2);
                }
            }
        }

        /// <summary>
        /// App.ButtonTrigger selects whether a command goes out on Click or on the preview
        /// mouse-down, so exactly one of each button's two handlers acts on a single press.
        /// </summary>
        private void rdoGenLockHd_Click(object sender, RoutedEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                // Sends the same value 5 that the HD checkmark binding compares against.
                this.SendGenLockMode(5);
            }
        }

        /// <summary>
        /// Acts only in MouseDown mode, so a press sends before the button's own click handling
        /// runs.
        /// </summary>
        private void rdoGenLockHd_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                this.SendGenLockMode(5);
            }
        }

        private void rdoGenLockSd_Click(object sender, RoutedEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                // Sends 4, matching the SD checkmark parameter.
                this.SendGenLockMode(4);
            }
        }

        private void rdoGenLockSd_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                this.SendGenLockMode(4);
            }
        }

        private void rdoGenLockNetwork_Click(object sender, RoutedEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                // Sends 6, matching the Network checkmark parameter.
                this.SendGenLockMode(6);
            }
        }

        private void rdoGenLockNetwork_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                this.SendGenLockMode(6);
            }
        }

        /// <summary>
	    /// Send command to change GenLock mode.
	    /// </summary>
        /// <param name="data">GenLock mode data.</param>
	    private void SendGenLockMode(byte data)
	    {
		    // Passes AllOn as the first argument and CM_ABS with the mode byte, with a null
		    // buffer and false at the end, unlike the buffer and true used in CreateScanCommand.
		    m_cna.SendGenLockModeCom(m_cna.AllOn, CommandModifier.CM_ABS, data, null, false);
	    }

        private void rdoChromaOff_Click(object sender, RoutedEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                // Sends the same chroma command whatever the current state, because SendChroma
                // itself chooses the new value.
                this.SendChroma();
            }
        }

        private void rdoChromaOff_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                this.SendChroma();
            }
        }

        /// <summary>
        /// Send the Chroma command.
        /// </summary>
        private void SendChroma()
        {
            // AllOn selects between the single and multi CCU forms of the chroma command.
            if (m_cna.AllOn)
            {
                // single cscu
                if (this.m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].ChromaOn.m_valid)
                {
                    // Sends the negation of the stored ChromaOn value, so each press flips chroma;
                    // for example, a stored true sends false.
                    m_cna.SendChromaOnCom(true, CommandModifier.CM_ABS, !m_cna.CnaValueArray[m_cameraNo].ChromaOn.m_value, false);
                }
            }
            else
            {
                // multi cscu
                m_cna.SendChromaOnCom(false, CommandModifier.CM_REL, false, false);
            }
        }

        /// <summary>
        /// Create scan commnad data.
        /// </summary>
        /// <param name="coms">Com collection to add a new created com.</param>
        /// <param name="com">New created com to be added into "coms".</param>
        public void CreateScanCommand(List<byte[]> coms, ref byte[] com)
        {
		    // The CNA object is taken from the App here rather than from m_cna, so this method
		    // does not depend on Initialize having stored it.
		    App app = (App)Application.Current;
		    int cameraNo = app.Cna.CameraNo.m_value;

		    // A false return while com[0] is above zero moves the current buffer into coms and
		    // retries with a new one; the loop ends when the call returns true, or when it returns
		    // false with com[0] at zero, so it cannot spin on an empty buffer.
		    while (!app.Cna.SendGenLockModeCom(false, CommandModifier.CM_REL, 0, com, true) && com[0] > 0)
		    {
			    this.AddComsAndNewCom(coms, ref com);
		    }
		    // The same buffer carries over from the GenLock loop, so both commands can share one
		    // buffer when they fit in it.
		    while (!app.Cna.SendCcuFunc00Com(false, CommandModifier.CM_REL, 0, 0, com, true) && com[0] > 0)
		    {
			    this.AddComsAndNewCom(coms, ref com);
		    }
	    }

        /// <summary>
        /// Add "com" to "coms", and alloc new "com".
        /// </summary>
        /// <param name="coms">Com collection to add a new created com.</param>
        /// <param name="com">New created com to be added into "coms".</param>
	    private void AddComsAndNewCom(List<byte[]> coms, ref byte[] com)
	    {
		    // The list takes ownership of the old array, and the caller's reference is then
		    // pointed at a new array, so later writes never reach a buffer that is already in the
		    // list.
		    coms.Add(com);
		    // The fresh buffer is 61 bytes long, with its first byte set to zero so the loops
		    // above treat it as empty.
		    com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
		    com[0] = 0;
	    }

    }
}
