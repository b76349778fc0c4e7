/*
 * Runs a panel whose single button saves HDR user gamma files to a camera by raising
 * SaveToCameraEvent; the panel itself transfers nothing. Initialize must run first: it stores the
 * connection and msu objects, creates a 10 ms timer and binds the panel's camera number to the msu
 * object's MsuCameraNo. Each camera number change goes through that timer to SetCameraNo, which
 * rebinds the button's style and enabled state to the selected camera's entry in CnaValueArray and
 * to SaveToCameraStatus. CreateScanCommand appends a file count request for the current camera to
 * 61-byte command buffers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.MsuConverter;
using Telririx.Msupc1;

namespace Telririx.Controls.MsuControls
{
    /// <summary>Interaction logic for MsuHdrUserGammaFilePanelControl.xaml</summary>
    public partial class MsuHdrUserGammaFilePanelControl :
        UserControl, ICommandPanel, INotifyPropertyChanged
    {
        /// <see cref="PropertyChangedEventHandler"></see>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Notify change</summary>
        private void NotifyChanged(string property) {
            // Raising the event only when someone subscribes avoids a null invocation; the
            // bindings set in SetCameraNo are such subscribers and re-evaluate through it.
            if (this.PropertyChanged != null) {
                this.PropertyChanged.Invoke(this, new PropertyChangedEventArgs(property));
            }
        }

        #region Member variables

        /// <summary>Delegate for save to camera command</summary>
        public delegate void SaveToCameraDelegate();

        /// <summary>Execute command to save to camera</summary>
        public event SaveToCameraDelegate SaveToCameraEvent;

        /// <summary>Command execute status</summary>
        private FtStat m_statSaveToCamera;
        /// <summary>Camera connection information</summary>
        private Cnalib m_cna;
        /// <summary>Msu information</summary>
        private object m_msu;
        /// <summary>Camera No containeing timer</summary>
        private DispatcherTimer m_cameraChangeTimer;

        /// <summary>Camera No dependency property</summary>
        public static readonly DependencyProperty CameraNoProperty =
            DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuHdrUserGammaFilePanelControl),
                new PropertyMetadata(-1, new PropertyChangedCallback(OnCameraNoChanged)));

        /// <summary>Camera No</summary>
        private int m_cameraNo = -1;

        #endregion

        /// <summary>Constructor</summary>
        public MsuHdrUserGammaFilePanelControl() {
            // Creates btnSave from the markup, which Initialize and SetCameraNo use afterwards.
            InitializeComponent();
        }

        #region ICommandPannel

        /// <summary>Initialization method</summary>
        /// <param name="cna">Camera connection information</param>
        /// <param name="msu">MsuMainWindow class instance</param>
        public void Initialize(Cnalib cna, object msu) {
            // m_msu later serves as the source of both the camera number binding and the optional
            // file binding.
            m_cna = cna;
            m_msu = msu;

            // Setup command timer
            this.m_cameraChangeTimer = new DispatcherTimer();
            // The timer is created before the camera number binding below, because setting that
            // binding can call OnCameraNoChanged at once, and it uses this timer.
            this.m_cameraChangeTimer.Tick += CameraChangeTimer_Tick;
            // The timer is only started by OnCameraNoChanged, and stops on its first tick, so each
            // change is applied once, about 10 ms later, on the dispatcher.
            this.m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            // Bind camera number
            Binding bind = new Binding("MsuCameraNo");
            bind.Source = m_msu;
            bind.Mode = BindingMode.OneWay;
            // Until a camera number of zero or more is applied, the button stays disabled by the
            // line below, because no binding controls it yet.
            BindingOperations.SetBinding(this, CameraNoProperty, bind);

            // Disable command button
            this.btnSave.IsEnabled = false;
        }

        /// <summary>Get camera connection information</summary>
        /// <returns>Camera connection information</returns>
        public Cnalib GetCna() {
            return m_cna;
        }

        /// <summary>Get the panel name</summary>
        /// <returns>MSU tab name</returns>
        public string GetPanelName() {
            // The tab name is a fixed string and does not depend on the camera.
            return "HDR User Gamma"; // MSU tab name
        }

        /// <summary>Get panel id</summary>
        /// <returns>PI_HDR_USER_GAMMA_FILE</returns>
        public PanelId GetPanelId() {
            return PanelId.PI_HDR_USER_GAMMA_FILE;
        }

        /// <summary>Get camera number</summary>
        /// <returns>Camera no of this control(-1: unsettled)</returns>
        public int GetCameraNo() {
            // Always returns -1, whatever camera number SetCameraNo has stored.
            return -1;
        }

        #endregion

        #region Camera number change and related event

        /// <summary>Event handler invoked when MsuCameraNo changed</summary>
        /// <param name="obj">DependencyObject instance that triggered this event</param>
        /// <param name="args">Event parameter</param>
        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args) {
            // The callback is static, so it recovers the instance by casting; obj is always this
            // control type because the property is registered on it.
            MsuHdrUserGammaFilePanelControl me = (MsuHdrUserGammaFilePanelControl)obj;
            int cameraNo = (int)obj.GetValue(MsuHdrUserGammaFilePanelControl.CameraNoProperty);
            // Only the last value stored in Tag is applied, so several changes made before a tick
            // collapse into one SetCameraNo call.
            me.m_cameraChangeTimer.Tag = cameraNo; // Set camera number in timer for a while
            me.m_cameraChangeTimer.Start(); // Apply camera number when the timer ticks
        }

        /// <summary>Event handler invoked when timer ticks</summary>
        /// <param name="sender">DispatchTimer that triggered this event</param>
        /// <param name="e">Event parameter</param>
        private void CameraChangeTimer_Tick(object sender, EventArgs e) {
            var timer = sender as DispatcherTimer;
            // Stopping first makes the timer act once per start instead of repeating every 10 ms.
            timer.Stop();
            // Tag holds a boxed int, so the cast unboxes the camera number saved by
            // OnCameraNoChanged.
            int cameraNo = (int)timer.Tag;
            SetCameraNo(cameraNo); // Apply camera number
        }
        #endregion

        #region Member functions

        /// <summary>Set camera number and update sreen</summary>
        /// <param name="cameraNo">Camera number</param>
        private void SetCameraNo(int cameraNo) {
            // Old bindings are cleared before new ones are made so the button no longer follows
            // the previous camera's value entry; for a negative number no new bindings are made.
            m_cameraNo = cameraNo;

            // Remove data binding 
            if (BindingOperations.IsDataBound(this.btnSave, Control.StyleProperty)) {
                BindingOperations.ClearBinding(this.btnSave, Control.StyleProperty);
            }
            if (BindingOperations.IsDataBound(this.btnSave, Control.IsEnabledProperty)) {
                BindingOperations.ClearBinding(this.btnSave, Control.IsEnabledProperty);
            }

            // Bind style
            if (m_cameraNo >= 0) {
                // Bind button color
                var binding = new Binding("SaveToCameraStatus");
                // The button color follows SaveToCameraStatus on this panel and is converted from
                // the FtStat value to a style.
                binding.Source = this;
                binding.Mode = BindingMode.OneWay;
                binding.Converter = new FtStatToBlueCustomButtonStyleConverter();
                BindingOperations.SetBinding(this.btnSave, Button.StyleProperty, binding);

                // Bind button execulation controll
                var MultiBind = new MultiBinding();
                // The order of the values in the multibinding is fixed by
                // AddFileTransBindingCollection: connection, power, status, count, model and then
                // file; here file is null, so five values reach the converter.
                var bindings = MultiBind.Bindings;
                AddFileTransBindingCollection(bindings, "SaveToCameraStatus", "HdrUserGammaFileCount", "ExtModelCode", null);
                // The enabled state is worked out by FileTransMultiValueConverter from these
                // values and changes whenever any of them changes.
                MultiBind.Converter = new FileTransMultiValueConverter();
                MultiBind.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.btnSave, Button.IsEnabledProperty, MultiBind);
            }
        }

        /// <summary>Add data binding for value exchange with camera</summary>
        /// <param name="bindings">Binding list</param>
        /// <param name="status">Name of status </param>
        /// <param name="count">Name of number of update file</param>
        /// <remarks>Refer to FileTransMultiValueConverter.Convert about order of parameter. 
        /// Refer to MsuHdrLutFilesPanelControl.xaml.cs.AddFileTransBindingCollection about usage of base instance. </remarks>
        private void AddFileTransBindingCollection(Collection<BindingBase> bindings, string status,
            string count, string model, string file) {

            // When app.Cna or m_msu is null, or the camera number is negative, nothing is added
            // and the multibinding has no child bindings.
            Telririx.Msupc1.App app = (Telririx.Msupc1.App)Application.Current;
            if (app.Cna != null && m_msu != null && m_cameraNo >= 0) {


                // Bind camera status
            {
                    // For camera number 2, this and the camera-side bindings below all read
                    // CnaValueArray[2], so the array must have an entry at m_cameraNo.
                    var binding = new Binding("Connect");
                    binding.Source = app.Cna.CnaValueArray[m_cameraNo];
                    binding.Mode = BindingMode.OneWay;
                    bindings.Add(binding);
                }

                // Bind camera power
                {
                    Binding binding = new Binding("CameraPower");
                    binding.Source = app.Cna.CnaValueArray[m_cameraNo];
                    binding.Mode = BindingMode.OneWay;
                    bindings.Add(binding);
                }

                // Bind status
                if (!String.IsNullOrEmpty(status))
                {
                    // The status is read from this panel, so the SaveToCameraStatus setter drives
                    // both the style and the enabled state.
                    Binding binding = new Binding(status);
                    binding.Source = this;
                    binding.Mode = BindingMode.OneWay;
                    bindings.Add(binding);
                }

                // Bind CameraFactor.xxxInBia
                if (!String.IsNullOrEmpty(count)) {
                    // Each optional name that is null or empty is skipped, which moves the later
                    // values up one position in the converter's input.
                    var binding = new Binding(count);
                    binding.Source = app.Cna.CnaValueArray[m_cameraNo];
                    binding.Mode = BindingMode.OneWay;
                    bindings.Add(binding);
                }

                // Bind CameraInform.ExtModel
                if (!String.IsNullOrEmpty(model)) {
                    var binding = new Binding(model);
                    binding.Source = app.Cna.CnaValueArray[m_cameraNo];
                    binding.Mode = BindingMode.OneWay;
                    bindings.Add(binding);
                }

                // Bind MSU.XXXFile
                if (!String.IsNullOrEmpty(file)) {
                    // The file name is read from the msu object, not from the camera entry.
                    var binding = new Binding(file);
                    binding.Source = m_msu;
                    binding.Mode = BindingMode.OneWay;
                    bindings.Add(binding);
                }
            }
        }
        #endregion

        #region Event handler

        /// <summary>Click event to execute save command</summary>
        private void btnSave_Click(object sender, RoutedEventArgs e) {
            // Only one of the two handlers acts, as chosen by app.ButtonTrigger, so a single press
            // raises the save event once.
            App app = (App)Application.Current;
            if (app.ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Click) {
                // The focus is moved to the button before the event is raised.
                this.btnSave.Focus(); // Focus on execution button

                // Fire execute command event
                FireSaveToCamera();
            }
        }

        /// <summary>Mouse Left Button event to execute save command</summary>
        private void btnSave_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
            // This handler runs on preview mouse-down, before any click, when the trigger mode
            // selects it.
            App app = (App)Application.Current;
            if (app.ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Down) {
                this.btnSave.Focus(); // Focus on execution button

                // Fire execute command event
                FireSaveToCamera();
            }
        }

        protected void FireSaveToCamera() {
            // Without subscribers the press does nothing, since saving is done by whoever handles
            // SaveToCameraEvent.
            if (this.SaveToCameraEvent != null) {
                this.SaveToCameraEvent();
            }
        }

        /// <summary>Create scan command that gets the number of HDR user gamma files</summary>
        public void CreateScanCommand(List<byte[]> coms, ref byte[] com) {
            var app = (Telririx.Msupc1.App)Application.Current;
            // The camera number is read from app.Cna.CameraNo, not from m_cameraNo.
            int cameraNo = app.Cna.CameraNo.m_value; // Get camera number
            // The request is built only while the file count is not valid, so once the camera
            // reports a count, scanning adds nothing.
            if (!app.Cna.CnaValueArray[cameraNo].HdrUserGammaFileCount.m_valid) { // Get number of the file
                // When the send call returns false with a partly filled buffer (com[0] > 0), that
                // buffer is moved to coms and the call is retried on an empty one; if it still
                // fails with com[0] at 0, the loop ends instead of spinning.
                while (!app.Cna.SendHdrUserGammaFileNoCom(AddressModifier.NONE, com)) {
                    if (com[0] > 0) AddComsAndNewCom(coms, ref com); // Split if already filled
                    else break; // Finish when no item
                }
            }
        }

        /// <summary>Add passed command and return new one</summary>
        /// <param name="coms">Dispatch command list</param>
        /// <param name="com">Dispatch command</param>
        private void AddComsAndNewCom(List<byte[]> coms, ref byte[] com) {
            // The filled buffer itself is added to the list, and the caller's variable, passed by
            // ref, then points at a new 61-byte array.
            coms.Add(com);
            com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
            // A new array is already all zeros, so this only states that the new buffer starts
            // with no items.
            com[0] = 0; // Add new command
        }
        #endregion

        /// <summary>Property for Save to camera executation status</summary>
        public FtStat SaveToCameraStatus {
            get { return this.m_statSaveToCamera; }
            set {
                // The change is announced on every set, even when the value is the same, so the
                // bound style and enabled state re-evaluate each time.
                this.m_statSaveToCamera = value;
                NotifyChanged("SaveToCameraStatus");
            }
        }
    }
}
