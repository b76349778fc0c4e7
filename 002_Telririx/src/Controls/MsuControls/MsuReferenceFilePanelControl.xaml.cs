/*
 * Keeps the load, save and store buttons in step with whichever camera is selected. Initialize
 * stores the Cnalib and the msu object, binds the msu's MsuCameraNo to a dependency property and
 * disables all three buttons. Each camera-number change passes through a 10 ms DispatcherTimer to
 * SetCameraNo, which drops the old bindings and, for a number of 0 or more, binds button Style and
 * IsEnabled to this panel's transfer status and to that camera's entry in CnaValueArray. Load and
 * Save only raise events for a listener to act on, while Store sends a reference store command
 * chosen from the camera's ReferenceStore state; CreateScanCommand queues auto setup requests
 * while that state is not yet valid.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.MsuConverter;
using Telririx.Common.MsuResources;
using Telririx.CommonControls;
using Telririx.Msupc1;
using System.Windows.Threading;
using System.ComponentModel;

namespace Telririx.Controls.MsuControls {
    /// <summary>
    /// MsuReferenceFilePanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuReferenceFilePanelControl : UserControl, ICommandPanel, INotifyPropertyChanged {
        /// <summary>
        /// Transfer state for the Load button; change it only through LoadFromCameraStatus so the
        /// bound Style and IsEnabled see the change.
        /// </summary>
        FtStat m_statLoadFromCamera;
        FtStat m_statSaveToCamera;
        Cnalib m_cna;
        /// <summary>
        /// Kept as object: it is the binding source for MsuCameraNo and for file properties, and
        /// SendStore casts it to Window as the dialog owner.
        /// </summary>
        object m_msu;
        /// <summary>
        /// Delays a camera change by one tick; its Tag carries the pending camera number from
        /// OnCameraNoChanged to CameraChangeTimer_Tick.
        /// </summary>
        DispatcherTimer m_cameraChangeTimer;

        /// <summary>
        /// Registered under the name MsuCameraNo; the default -1 means no camera, and the callback
        /// runs only when the value actually changes.
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty =
                DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuReferenceFilePanelControl),
                                new PropertyMetadata(-1, new PropertyChangedCallback(OnCameraNoChanged)));


        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Bindings whose Source is this panel listen for this event, so the status setters must
        /// call it for the buttons to update.
        /// </summary>
        void NotifyChanged(string property) {
            if (PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
        #endregion

        #region LoadFromCamera通知
        public delegate void LoadFromCameraDelegate();
        /// <summary>
        /// The panel performs no transfer itself; with no subscriber, pressing Load does nothing
        /// beyond taking focus.
        /// </summary>
        public event LoadFromCameraDelegate LoadFromCameraEvent;

        protected void FireLoadFromCamera() {
            if (LoadFromCameraEvent != null) {
                LoadFromCameraEvent();
            }
        }
        #endregion

        #region SaveToCamera通知
        public delegate void SaveToCameraDelegate();
        public event SaveToCameraDelegate SaveToCameraEvent;

        protected void FireSaveToCamera() {
            if (SaveToCameraEvent != null) {
                SaveToCameraEvent();
            }
        }
        #endregion

        #region LoadFromCameraStatusプロパティ
        public FtStat LoadFromCameraStatus {
            get { return m_statLoadFromCamera; }
            // Notifies even when the same value is set again, so the bound converters always run
            // again.
            set {
                m_statLoadFromCamera = value;
                NotifyChanged("LoadFromCameraStatus");
            }
        }
        #endregion

        #region SaveToCameraStatusプロパティ
        public FtStat SaveToCameraStatus {
            get { return m_statSaveToCamera; }
            set {
                m_statSaveToCamera = value;
                NotifyChanged("SaveToCameraStatus");
            }
        }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MsuReferenceFilePanelControl() {
            InitializeComponent();
        }

        /// <summary>
        /// PanelControl を初期化する
        /// </summary>
        /// <param name="cna">MsuCtrl.Cna</param>
        /// <param name="msu">Msu1</param>
        public void Initialize(Cnalib cna, object msu) {
            // The timer must exist before the binding is set, because setting the binding can
            // change MsuCameraNo and run OnCameraNoChanged, which starts this timer.
            m_cna = cna;
            m_msu = msu;

            m_cameraChangeTimer = new DispatcherTimer();
            m_cameraChangeTimer.Tick += new EventHandler(CameraChangeTimer_Tick);
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            Binding binding = new Binding("MsuCameraNo");
            binding.Source = m_msu;
            binding.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(this, CameraNoProperty, binding);

            // The buttons stay disabled until SetCameraNo binds IsEnabled for a camera number of 0
            // or more.
            this.btnLoad.IsEnabled = false;
            this.btnSave.IsEnabled = false;
            this.btnStore.IsEnabled = false;
        }

        /// <summary>
        /// CNAを取得する
        /// </summary>
        /// <returns>CNA</returns>
        public Cnalib GetCna() {
            return m_cna;
        }

        /// <summary>
        /// パネル名を取得する。
        /// </summary>
        /// <returns>パネル名</returns>
        public string GetPanelName() {
            return "Reference File";
        }

        /// <summary>
        /// 画面のIDを取得する
        /// </summary>
        public PanelId GetPanelId() {
            return PanelId.PI_REFERENCE_FILE;
        }

        /// <summary>
        /// Returns the number last applied by SetCameraNo, which trails the dependency property by
        /// one timer tick; it is -1 before any camera is applied.
        /// </summary>
        public int GetCameraNo() {
            return m_cameraNo;
        }
        private int m_cameraNo = -1;
        /// <summary>
        /// Tag is overwritten on every change, so if the number changes again before the tick, the
        /// tick applies only the latest value.
        /// </summary>
        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args) {
            MsuReferenceFilePanelControl panel = (MsuReferenceFilePanelControl)obj;
            int no = (int)obj.GetValue(CameraNoProperty);
            panel.m_cameraChangeTimer.Tag = no;
            panel.m_cameraChangeTimer.Start();
        }

        private void CameraChangeTimer_Tick(object sender, EventArgs e) {
            DispatcherTimer timer = sender as DispatcherTimer;
            // Stopping first makes each Start lead to exactly one SetCameraNo call.
            timer.Stop();
            int cameraNo = (int)timer.Tag;
            SetCameraNo(cameraNo);
        }

        /// <summary>
        /// Clears every binding this method may have set before, so nothing stays tied to the
        /// previous camera, then rebinds for the new one. For example, a switch from camera 2 to
        /// camera 5 leaves the Store style following CnaValueArray[5].ReferenceStore only.
        /// </summary>
        private void SetCameraNo(int cameraNo) {
            m_cameraNo = cameraNo;

            if (BindingOperations.IsDataBound(this.btnLoad, Button.StyleProperty)) {
                BindingOperations.ClearBinding(btnLoad, Button.StyleProperty);
            }
            if (BindingOperations.IsDataBound(this.btnLoad, Button.IsEnabledProperty)) {
                BindingOperations.ClearBinding(btnLoad, Button.IsEnabledProperty);
            }

            if (BindingOperations.IsDataBound(this.btnSave, Button.StyleProperty)) {
                BindingOperations.ClearBinding(btnSave, Button.StyleProperty);
            }
            if (BindingOperations.IsDataBound(this.btnSave, Button.IsEnabledProperty)) {
                BindingOperations.ClearBinding(btnSave, Button.IsEnabledProperty);
            }

            if (BindingOperations.IsDataBound(this.btnStore, Button.StyleProperty)) {
                BindingOperations.ClearBinding(btnStore, Button.StyleProperty);
            }
            if (BindingOperations.IsDataBound(this.btnStore, Button.IsEnabledProperty)) {
                BindingOperations.ClearBinding(btnStore, Button.IsEnabledProperty);
            }

            if (BindingOperations.IsDataBound(this.lblStore, Label.ContentProperty)) {
                BindingOperations.ClearBinding(lblStore, Label.ContentProperty);
            }

            // A negative number, including the initial -1, leaves the buttons and label unbound.
            if (m_cameraNo >= 0) {
                // Load Button
                Binding loadFromCameraButtonStyleBinding = new Binding("LoadFromCameraStatus");
                loadFromCameraButtonStyleBinding.Source = this;
                loadFromCameraButtonStyleBinding.Mode = BindingMode.OneWay;
                // The Style is derived from the transfer status alone, while IsEnabled below also
                // depends on connection and power.
                loadFromCameraButtonStyleBinding.Converter = new FtStatToBlueCustomButtonStyleConverter();
                BindingOperations.SetBinding(btnLoad, Button.StyleProperty, loadFromCameraButtonStyleBinding);

                MultiBinding loadFromCameraButtonActiveBinding = new MultiBinding();
                Collection<BindingBase> loadCameraActiveCollection = loadFromCameraButtonActiveBinding.Bindings;
                // With count, model and file null, the converter receives three values in this
                // order: Connect, CameraPower, LoadFromCameraStatus.
                AddFileTransBindingCollection(loadCameraActiveCollection, "LoadFromCameraStatus", null, null, null);
                loadFromCameraButtonActiveBinding.Converter = new FileTransMultiValueConverter();
                loadFromCameraButtonActiveBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(btnLoad, Button.IsEnabledProperty, loadFromCameraButtonActiveBinding);

                // Save Button
                Binding saveToCameraButtonStyleBinding = new Binding("SaveToCameraStatus");
                saveToCameraButtonStyleBinding.Source = this;
                saveToCameraButtonStyleBinding.Mode = BindingMode.OneWay;
                saveToCameraButtonStyleBinding.Converter = new FtStatToBlueCustomButtonStyleConverter();
                BindingOperations.SetBinding(btnSave, Button.StyleProperty, saveToCameraButtonStyleBinding);

                MultiBinding saveToCameraButtonActiveBinding = new MultiBinding();
                Collection<BindingBase> saveCameraActiveCollection = saveToCameraButtonActiveBinding.Bindings;
                AddFileTransBindingCollection(saveCameraActiveCollection, "SaveToCameraStatus", null, null, null);
                saveToCameraButtonActiveBinding.Converter = new FileTransMultiValueConverter();
                saveToCameraButtonActiveBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(btnSave, Button.IsEnabledProperty, saveToCameraButtonActiveBinding);

                // Store Button
                Binding refStoreStyleBinding = new Binding("ReferenceStore");
                // The store bindings read the camera entry from m_cna, whereas
                // AddFileTransBindingCollection reads it from the application's Cna.
                refStoreStyleBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                refStoreStyleBinding.Mode = BindingMode.OneWay;
                refStoreStyleBinding.Converter = new CnaAutoSetupStatusValueToCustomButtonStyleConverter();
                BindingOperations.SetBinding(btnStore, Button.StyleProperty, refStoreStyleBinding);

                MultiBinding refStoreEnableBinding = new MultiBinding();
                Collection<BindingBase> refStoreCollection = refStoreEnableBinding.Bindings;
                // The converter receives Connect, CameraPower, ReservePanelActive, Parallel and
                // ReferenceStore, in that order.
                AddAutoSetupBindingCollection(refStoreCollection, "ReferenceStore");
                refStoreEnableBinding.Converter = new AutoSetupEnableMultiValueConverter();
                refStoreEnableBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(btnStore, Button.IsEnabledProperty, refStoreEnableBinding);

                // Store Caption
                refStoreStyleBinding = new Binding("ReferenceStore");
                refStoreStyleBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                refStoreStyleBinding.Mode = BindingMode.OneWay;
                refStoreStyleBinding.Converter = new CnaAutoSetupStatusValueToStringConverter();
                BindingOperations.SetBinding(lblStore, ContentProperty, refStoreStyleBinding);
            }
        }

        /// <summary>
        /// Adds OneWay inputs in a fixed order: Connect and CameraPower always, then status, count,
        /// model and file, each skipped when null or empty. For example, "SaveToCameraStatus" with
        /// three nulls gives three inputs. Nothing is added when the application's Cna or m_msu is
        /// null or no camera is selected, which leaves the MultiBinding empty.
        /// </summary>
        private void AddFileTransBindingCollection(Collection<BindingBase> bindings, string status, string count, string model, string file) {
            App msu1 = (App)Application.Current;
            if (msu1.Cna != null && m_msu != null && m_cameraNo >= 0) {
                Binding connectBinding = new Binding("Connect");
                connectBinding.Source = msu1.Cna.CnaValueArray[m_cameraNo];
                connectBinding.Mode = BindingMode.OneWay;
                bindings.Add(connectBinding);

                Binding cameraPower = new Binding("CameraPower");
                cameraPower.Source = msu1.Cna.CnaValueArray[m_cameraNo];
                cameraPower.Mode = BindingMode.OneWay;
                bindings.Add(cameraPower);

                if (!string.IsNullOrEmpty(status)) {
                    Binding statusBinding = new Binding(status);
                    // The status comes from this panel, so it changes through LoadFromCameraStatus
                    // or SaveToCameraStatus and NotifyChanged.
                    statusBinding.Source = this;
                    statusBinding.Mode = BindingMode.OneWay;
                    bindings.Add(statusBinding);
                }

                if (!string.IsNullOrEmpty(count)) {
                    Binding countBinding = new Binding(count);
                    countBinding.Source = msu1.Cna.CnaValueArray[m_cameraNo];
                    countBinding.Mode = BindingMode.OneWay;
                    bindings.Add(countBinding);
                }

                if (!string.IsNullOrEmpty(model)) {
                    Binding modelBinding = new Binding(model);
                    modelBinding.Source = msu1.Cna.CnaValueArray[m_cameraNo];
                    modelBinding.Mode = BindingMode.OneWay;
                    bindings.Add(modelBinding);
                }

                if (!string.IsNullOrEmpty(file)) {
                    Binding fileBinding = new Binding(file);
                    // The file property is read from the msu object, not from the camera entry.
                    fileBinding.Source = m_msu;
                    fileBinding.Mode = BindingMode.OneWay;
                    bindings.Add(fileBinding);
                }
            }
        }

        /// <summary>
        /// Adds Connect, CameraPower, ReservePanelActive, Parallel and then propertyName, all read
        /// from the selected camera's entry in m_cna; nothing is added for a negative camera
        /// number.
        /// </summary>
        private void AddAutoSetupBindingCollection(Collection<BindingBase> bindings, string propertyName) {
            if (m_cameraNo >= 0) {
                Binding connectBinding = new Binding("Connect");
                connectBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                connectBinding.Mode = BindingMode.OneWay;
                bindings.Add(connectBinding);

                Binding cameraPower = new Binding("CameraPower");
                cameraPower.Source = m_cna.CnaValueArray[m_cameraNo];
                cameraPower.Mode = BindingMode.OneWay;
                bindings.Add(cameraPower);

                Binding reservePanelActive = new Binding("ReservePanelActive");
                reservePanelActive.Source = m_cna.CnaValueArray[m_cameraNo];
                reservePanelActive.Mode = BindingMode.OneWay;
                bindings.Add(reservePanelActive);

                Binding parallel = new Binding("Parallel");
                parallel.Source = m_cna.CnaValueArray[m_cameraNo];
                parallel.Mode = BindingMode.OneWay;
                bindings.Add(parallel);

                // A null or empty name leaves only the four fixed inputs.
                if (!string.IsNullOrEmpty(propertyName)) {
                    Binding bind = new Binding(propertyName);
                    bind.Source = m_cna.CnaValueArray[m_cameraNo];
                    bind.Mode = BindingMode.OneWay;
                    bindings.Add(bind);
                }
            }
        }

        /// <summary>
        /// Acts only when the application's ButtonTrigger is Click; the PreviewMouseLeftButtonDown
        /// handler covers the LeftButtonDown mode, so one press fires the event once.
        /// </summary>
        private void btnLoad_Click(object sender, RoutedEventArgs e) {
            if (((App)(Application.Current)).ButtonTrigger == App.ButtonExecType.Click) {
                btnLoad.Focus();
                this.FireLoadFromCamera();
            }
        }

        /// <summary>
        /// The preview event arrives before the button's own mouse handling, so in LeftButtonDown
        /// mode the action fires on press rather than on release.
        /// </summary>
        private void btnLoad_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
            if (((App)(Application.Current)).ButtonTrigger == App.ButtonExecType.Down) {
                btnLoad.Focus();
                this.FireLoadFromCamera();
            }
        }

        private void btnSave_Click(object sender, RoutedEventArgs e) {
            if (((App)(Application.Current)).ButtonTrigger == App.ButtonExecType.Click) {
                btnSave.Focus();
                this.FireSaveToCamera();
            }
        }

        private void btnSave_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
            if (((App)(Application.Current)).ButtonTrigger == App.ButtonExecType.Down) {
                btnSave.Focus();
                this.FireSaveToCamera();
            }
        }

        /// <summary>
        /// Unlike Load and Save, Store does not move focus and acts directly instead of raising an
        /// event.
        /// </summary>
        private void btnStore_Click(object sender, RoutedEventArgs e) {
            if (((App)(Application.Current)).ButtonTrigger == App.ButtonExecType.Click) {
                SendStore();
            }
        }

        private void btnStore_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
            if (((App)(Application.Current)).ButtonTrigger == App.ButtonExecType.Down) {
                SendStore();
            }
        }

        /// <summary>
        /// Does nothing when no camera is selected or its ReferenceStore is not valid. Otherwise
        /// the current state picks the command sent to m_cna.AllOn: TRANSMITTING or QUITTING_TRANS
        /// sends QUITING_CMD, READY or QUITTING_CMD sends TRANSMITTING, and any other state starts
        /// a new store. For example, a press while READY sends TRANSMITTING.
        /// </summary>
        private void SendStore() {
            App msu1 = (App)Application.Current;
            if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].ReferenceStore.m_valid) {
                switch (m_cna.CnaValueArray[m_cameraNo].ReferenceStore.m_value) {
                    case AutoSetupStatus.AUTO_EXECUTE:
                    case AutoSetupStatus.AUTO_START:
                        m_cna.SendReferenceStoreCom(m_cna.AllOn, AutoSetupStatus.AUTO_BREAK, null, false);
                        break;
                    case AutoSetupStatus.AUTO_STANDBY:
                    case AutoSetupStatus.AUTO_BREAK:
                        m_cna.SendReferenceStoreCom(m_cna.AllOn, AutoSetupStatus.AUTO_EXECUTE, null, false);
                        break;
                    default:
                        // QUITING_TRANS is sent before any confirmation, so it goes out even when
                        // the operator later cancels.
                        m_cna.SendReferenceStoreCom(m_cna.AllOn, AutoSetupStatus.AUTO_START, null, false);
                        if (msu1.AutoSetupDialogShowing) {
                            var checkWindow = new CheckWindow();
                            // This cast needs the msu object given to Initialize to be a Window.
                            checkWindow.Owner = (System.Windows.Window)m_msu;
                            checkWindow.ShowInTaskbar = false;
                            checkWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                            checkWindow.MessageText = (string)Application.Current.FindResource("AutoSetupInquireMessage");
                            checkWindow.CheckBoxMessage = (string)Application.Current.FindResource("AutoSetupCheckBoxMessage");
                            checkWindow.CheckBoxIsChecked = false;
                            // A null dialog result counts as false, so closing the dialog is
                            // treated as a cancel. On confirm, a ticked check box sets
                            // AutoSetupDialogShowing to false, and later presses in this state
                            // send READY without asking.
                            if (checkWindow.ShowDialog().GetValueOrDefault()) {
                                msu1.AutoSetupDialogShowing = !checkWindow.CheckBoxIsChecked;
                                m_cna.SendReferenceStoreCom(m_cna.AllOn, AutoSetupStatus.AUTO_STANDBY, null, false);
                            }
                            else {
                                // On cancel, QUITING_CMD goes through the application's Cna rather
                                // than m_cna.
                                msu1.Cna.SendReferenceStoreCom(msu1.Cna.AllOn, AutoSetupStatus.AUTO_BREAK, null, false);
                            }
                        }
                        else {
                            // With confirmation turned off, READY follows QUITING_TRANS at once.
                            m_cna.SendReferenceStoreCom(m_cna.AllOn, AutoSetupStatus.AUTO_STANDBY, null, false);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Uses the camera number from the application's Cna, not this panel's m_cameraNo, and adds
        /// requests only while that camera's ReferenceStore is not valid. Each time
        /// SendChuAutoSetupReqCom returns false while com[0] is above 0, the current buffer goes
        /// into coms and the call repeats with a new buffer. The loop ends on a true result or when
        /// com[0] is 0, and com is passed by ref so the caller keeps the last buffer.
        /// </summary>
        public void CreateScanCommand(List<byte[]> coms, ref byte[] com) {
            App msu1 = (App)(Application.Current);
            int no = msu1.Cna.CameraNo.m_value;
            if (!(msu1.Cna.CnaValueArray[no].ReferenceStore.m_valid)) {
                while (!(msu1.Cna.SendChuAutoSetupReqCom(AddressModifier.NONE, com)) && (com[0] > 0)) {
                    AddComsAndNewCom(coms, ref com);
                }
            }
        }

        /// <summary>
        /// The list keeps a reference to the same array, not a copy, and the caller's com is
        /// replaced by a new 61-byte buffer whose first byte is 0.
        /// </summary>
        private void AddComsAndNewCom(List<byte[]> coms, ref byte[] com) {
            coms.Add(com);
            com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
            com[0] = (byte)0;
        }
    }
}
