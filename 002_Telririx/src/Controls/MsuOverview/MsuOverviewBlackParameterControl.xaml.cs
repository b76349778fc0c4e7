/*
 * Drives a black-level panel for one selected camera. SetCameraNo binds the four level text boxes,
 * their enable states and the mode button's checkmark to that camera's entry in the Cnalib's
 * CnaValueArray; a negative number leaves everything disabled and unbound. Initialize must run
 * before a non-negative camera number is set, because the binding and send code read m_cna, which
 * Initialize stores and Uninitialize nulls. The send helpers issue relative, absolute or clear
 * commands per level through Cnalib. ClearPanel clears the levels after a confirmation, and
 * CopyPanel resends the source camera's valid levels to the chosen connected cameras.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.MsuConverter;
using Telririx.Msupc1;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// MsuOverviewBlackParameterControl
    /// </summary>
    public partial class MsuOverviewBlackParameterControl : UserControl, ICommandPanel
    {
        /// <summary>
        /// Cnalib
        /// </summary>
        private Cnalib m_cna = null;

        /// <summary>
        /// IsInitializedPrmCtrl
        /// </summary>
        public bool IsInitializedPrmCtrl { get; internal set; }

        /// <summary>
        /// Action code.
        /// </summary>
        public event IrisMbActiveDelegate IrisMbActived;

        /// <summary>
        /// Fires event to external module.
        /// </summary>
        protected void FireIrisMbActived()
        {
            // Copying nothing and testing for null first means a press with no subscriber does
            // nothing instead of throwing; Uninitialize sets the event back to null, so this guard
            // also covers presses after teardown.
            if (IrisMbActived != null)
            {
                IrisMbActived();
            }
        }

        /// <summary>
        /// Action handler.
        /// </summary>
        public delegate void IrisMbActiveDelegate();

        /// <summary>
        /// Camera number.
        /// </summary>
        private int m_cameraNo = -1;

        /// <summary>
        /// Constructor.
        /// </summary>
        public MsuOverviewBlackParameterControl()
        {
            // All controls start with their designer defaults; Initialize, not the constructor,
            // disables them and hides their labels, so a panel that is never initialized keeps the
            // XAML state.
            InitializeComponent();
        }

        /// <summary>
        /// Initializer.
        /// </summary>
        /// <param name="cna">Cnalib</param>
        public void Initialize(Cnalib cna)
        {
            // Repeated calls are ignored until Uninitialize clears the flag, so a second
            // Initialize with a different Cnalib does not replace the first one.
            if (!IsInitializedPrmCtrl)
            {
                // Every later binding source and command goes through this instance, so it has to
                // be set before SetCameraNo is called with a camera number of 0 or more.
                m_cna = cna;
                // Bind set
                this.btnMbActive.IsEnabled = false;
                // The level items stay disabled until SetCameraNo binds EnableProperty to a
                // MultiBinding, which then replaces this local value.
                this.Master.Enable = false;
                this.Red.Enable = false;
                this.Green.Enable = false;
                this.Blue.Enable = false;
                // Visibility Set
                this.Red.LabelControl.Visibility = System.Windows.Visibility.Hidden;
                this.Blue.LabelControl.Visibility = System.Windows.Visibility.Hidden;
                this.Green.LabelControl.Visibility = System.Windows.Visibility.Hidden;
                this.Master.LabelControl.Visibility = System.Windows.Visibility.Hidden;
                // Initialized complete flag
                IsInitializedPrmCtrl = true;
            }
        }

        /// <summary>
        /// Uninitializer.
        /// </summary>
        public void Uninitialize()
        {
            // Teardown runs only once per Initialize; a second call while uninitialized does
            // nothing.
            if (IsInitializedPrmCtrl)
            {
                // Uninitialize
                m_cna = null;
                // Called after m_cna is nulled: with -1, SetCameraNo clears all bindings and every
                // queued block skips its work on the `m_cameraNo >= 0` test, so the null reference
                // is never used.
                SetCameraNo(-1);
                // Remove event
                IrisMbActived = null;
                // Initialized complete flag
                IsInitializedPrmCtrl = false;
            }
        }

        /// <summary>
        /// Get Cnalib instance.
        /// </summary>
        /// <returns>Cnalib</returns>
        public Cnalib GetCna()
        {
            // Returns null before Initialize and after Uninitialize.
            return m_cna;
        }

        /// <summary>
        /// Get panel name.
        /// </summary>
        /// <returns>Panel name.</returns>
        public string GetPanelName()
        {
            // A fixed name and id identify this panel through the ICommandPanel members, whatever
            // camera is selected.
            return "Black";
        }

        /// <summary>
        /// Get panel id.
        /// </summary>
        /// <returns>Panel identify.</returns>
        public PanelId GetPanelId()
        {
            return PanelId.PI_OVERVIEW_BLACK;
        }

        /// <summary>
        /// Get camera number.
        /// </summary>
        /// <returns>Camera number</returns>
        public int GetCameraNo()
        {
            // -1 means no camera is selected, both at start and after Uninitialize.
            return m_cameraNo;
        }

        /// <summary>
        /// Set camera number.(multi select)
        /// </summary>
        /// <param name="cameraNo">camera number</param>
        public void SetCameraNo(int cameraNo)
        {
            // The field is stored before the worker is queued; the queued blocks read it again
            // when they run, so if SetCameraNo is called twice quickly, each block binds to the
            // camera number current at that moment.
            m_cameraNo = cameraNo;
            // Bind set
            this.btnMbActive.IsEnabled = false;
            this.Master.Enable = false;
            this.Red.Enable = false;
            this.Green.Enable = false;
            this.Blue.Enable = false;
            // The checkmark, each text box's Text and each item's Enable are unbound here, so the
            // values of the previously selected camera are no longer shown; only bindings that
            // exist are cleared.
            if (System.Windows.Data.BindingOperations.IsDataBound(this.btnMbActive, Telririx.Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty) == true)
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.btnMbActive, Telririx.Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(this.Master.TextBoxControl, System.Windows.Controls.TextBox.TextProperty) == true)
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.Master.TextBoxControl, System.Windows.Controls.TextBox.TextProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(this.Master, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty) == true)
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.Master, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(this.Red.TextBoxControl, System.Windows.Controls.TextBox.TextProperty) == true)
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.Red.TextBoxControl, System.Windows.Controls.TextBox.TextProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(this.Red, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty) == true)
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.Red, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(this.Green.TextBoxControl, System.Windows.Controls.TextBox.TextProperty) == true)
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.Green.TextBoxControl, System.Windows.Controls.TextBox.TextProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(this.Green, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty) == true)
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.Green, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(this.Blue.TextBoxControl, System.Windows.Controls.TextBox.TextProperty) == true)
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.Blue.TextBoxControl, System.Windows.Controls.TextBox.TextProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(this.Blue, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty) == true)
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.Blue, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            }

            #region Worker

            // The rebinding is posted to the thread pool, so SetCameraNo returns without waiting;
            // each region is then marshalled back with Dispatcher.Invoke, because bindings on
            // these controls must be created on their UI thread.
            System.Threading.ThreadPool.QueueUserWorkItem(obj =>
            {
                #region BlackIrisMbActive Button

                // Invoke blocks the worker until the delegate has run, so the five regions run one
                // after another in this order.
                this.Dispatcher.Invoke((Action)delegate
                {
                    // For a negative camera number nothing is bound and the button stays disabled
                    // from the step above, e.g. SetCameraNo(-1) leaves the whole panel inert.
                    if (m_cameraNo >= 0)
                    {
                        System.Windows.Data.Binding CheckmarkIsVisibleBinding = new System.Windows.Data.Binding("ReserveIrisMbActive");
                        // Each binding reads the entry at index m_cameraNo, e.g. SetCameraNo(2)
                        // binds to m_cna.CnaValueArray[2]; a number past the array's end would
                        // throw here on the UI thread.
                        CheckmarkIsVisibleBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                        CheckmarkIsVisibleBinding.Mode = System.Windows.Data.BindingMode.OneWay;
                        System.Windows.Data.BindingOperations.SetBinding(this.btnMbActive, Telririx.Common.MsuResources.CustomButton.CheckmarkIsVisibleProperty, CheckmarkIsVisibleBinding);
                        // The button is enabled directly, not through the MultiBinding used by the
                        // level items, so it is usable whenever a camera is selected.
                        this.btnMbActive.IsEnabled = true;
                    }
                });

                #endregion

                #region BlackMaster

                this.Dispatcher.Invoke((Action)delegate
                {
                    if (m_cameraNo >= 0)
                    {
                        // setting MasterBlackPaintDataConverter
                        System.Windows.Data.Binding ConverterBinding = new System.Windows.Data.Binding("BlackMaster");
                        ConverterBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                        ConverterBinding.Mode = System.Windows.Data.BindingMode.OneWay;
                        // Master shows its value through ShortToMasterBlackPaintDataConverter,
                        // while Red, Green and Blue use ShortToNormalPaintDataConverter; the
                        // binding is OneWay, so typing in the box does not write back to the value
                        // array.
                        ConverterBinding.Converter = new ShortToMasterBlackPaintDataConverter();
                        System.Windows.Data.BindingOperations.SetBinding(this.Master.TextBoxControl, System.Windows.Controls.TextBox.TextProperty, ConverterBinding);

                        // The enable state of each item is derived from several source properties
                        // at once; AddBindingCollection supplies them in a fixed order, and the
                        // converter receives its values in that order.
                        System.Windows.Data.MultiBinding MultiBinding = new System.Windows.Data.MultiBinding();
                        System.Collections.ObjectModel.Collection<System.Windows.Data.BindingBase> ColBinding = MultiBinding.Bindings;
                        // Passing "BlackMaster" appends the master value itself as the last, sixth
                        // input after the five state bindings.
                        AddBindingCollection(ColBinding, "BlackMaster");
                        MultiBinding.Converter = new Telririx.Common.MsuConverter.EnableMultiValueConverter();
                        MultiBinding.Mode = System.Windows.Data.BindingMode.OneWay;
                        // Only the Master item passes a converter parameter, the byte 24; the
                        // three color items leave it unset, so the converter may tell the two
                        // kinds apart.
                        MultiBinding.ConverterParameter = (byte)24;
                        // Setting this binding replaces the local `Enable = false` set earlier;
                        // from here on the item's enable state follows the camera's values.
                        System.Windows.Data.BindingOperations.SetBinding(this.Master, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty, MultiBinding);
                    }
                });

                #endregion

                #region BlackR

                // This region repeats the Master one for BlackR; the only other difference is that
                // no converter parameter is set.
                this.Dispatcher.Invoke((Action)delegate
                {
                    if (m_cameraNo >= 0)
                    {
                        // setting NormalPaintDataConverter
                        System.Windows.Data.Binding ConverterBinding = new System.Windows.Data.Binding("BlackR");
                        ConverterBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                        ConverterBinding.Mode = System.Windows.Data.BindingMode.OneWay;
                        // Display conversion for the colour channels; see the note in the Master
                        // region about the one-way binding.
                        ConverterBinding.Converter = new ShortToNormalPaintDataConverter();
                        System.Windows.Data.BindingOperations.SetBinding(this.Red.TextBoxControl, System.Windows.Controls.TextBox.TextProperty, ConverterBinding);

                        System.Windows.Data.MultiBinding MultiBinding = new System.Windows.Data.MultiBinding();
                        System.Collections.ObjectModel.Collection<System.Windows.Data.BindingBase> ColBinding = MultiBinding.Bindings;
                        // The red value becomes the last input after the five state bindings.
                        AddBindingCollection(ColBinding, "BlackR");
                        MultiBinding.Converter = new Telririx.Common.MsuConverter.EnableMultiValueConverter();
                        MultiBinding.Mode = System.Windows.Data.BindingMode.OneWay;
                        System.Windows.Data.BindingOperations.SetBinding(this.Red, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty, MultiBinding);
                    }
                });

                #endregion

                #region BlackG

                // This region is the same as the red one, for BlackG on the Green item.
                this.Dispatcher.Invoke((Action)delegate
                {
                    if (m_cameraNo >= 0)
                    {
                        // setting NormalPaintDataConverter
                        System.Windows.Data.Binding ConverterBinding = new System.Windows.Data.Binding("BlackG");
                        ConverterBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                        ConverterBinding.Mode = System.Windows.Data.BindingMode.OneWay;
                        ConverterBinding.Converter = new ShortToNormalPaintDataConverter();
                        System.Windows.Data.BindingOperations.SetBinding(this.Green.TextBoxControl, System.Windows.Controls.TextBox.TextProperty, ConverterBinding);

                        System.Windows.Data.MultiBinding MultiBinding = new System.Windows.Data.MultiBinding();
                        System.Collections.ObjectModel.Collection<System.Windows.Data.BindingBase> ColBinding = MultiBinding.Bindings;
                        AddBindingCollection(ColBinding, "BlackG");
                        MultiBinding.Converter = new Telririx.Common.MsuConverter.EnableMultiValueConverter();
                        MultiBinding.Mode = System.Windows.Data.BindingMode.OneWay;
                        System.Windows.Data.BindingOperations.SetBinding(this.Green, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty, MultiBinding);
                    }
                });

                #endregion

                #region BlackB

                // This region is the same as the red one, for BlackB on the Blue item.
                this.Dispatcher.Invoke((Action)delegate
                {
                    if (m_cameraNo >= 0)
                    {
                        // setting NormalPaintDataConverter
                        System.Windows.Data.Binding ConverterBinding = new System.Windows.Data.Binding("BlackB");
                        ConverterBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                        ConverterBinding.Mode = System.Windows.Data.BindingMode.OneWay;
                        ConverterBinding.Converter = new ShortToNormalPaintDataConverter();
                        System.Windows.Data.BindingOperations.SetBinding(this.Blue.TextBoxControl, System.Windows.Controls.TextBox.TextProperty, ConverterBinding);

                        System.Windows.Data.MultiBinding MultiBinding = new System.Windows.Data.MultiBinding();
                        System.Collections.ObjectModel.Collection<System.Windows.Data.BindingBase> ColBinding = MultiBinding.Bindings;
                        AddBindingCollection(ColBinding, "BlackB");
                        MultiBinding.Converter = new Telririx.Common.MsuConverter.EnableMultiValueConverter();
                        MultiBinding.Mode = System.Windows.Data.BindingMode.OneWay;
                        System.Windows.Data.BindingOperations.SetBinding(this.Blue, Telririx.Controls.MsuAnalogItem.MsuAnalogItemControl.EnableProperty, MultiBinding);
                    }
                });

                #endregion
            });

            #endregion
        }
        /// <summary>
        /// Add Binding collection (convenience)
        /// </summary>
        /// <param name="bindings">
        /// Binding List
        /// </param>
        /// <param name="propertyName">
        /// Property Name
        /// </param>
        private void AddBindingCollection(System.Collections.ObjectModel.Collection<System.Windows.Data.BindingBase> bindings, string propertyName)
        {
            // With no camera selected the collection is left empty; every caller checks m_cameraNo
            // first, so this guard only matters if the field changes between the check and this
            // call.
            if (m_cameraNo >= 0)
            {
                // CheckBind
                System.Windows.Data.Binding ConnectBinding = new System.Windows.Data.Binding("Connect");
                // Each input is a separate OneWay Binding on the same CnaValueArray entry, so a
                // change to any of these properties makes the MultiBinding run its converter
                // again.
                ConnectBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                ConnectBinding.Mode = System.Windows.Data.BindingMode.OneWay;
                // The order of the adds fixes the index of each value the converter receives:
                // Connect is 0, CameraPower 1, ReservePanelActive 2, Parallel 3,
                // ReserveIrisMbActive 4 and the named level 5; moving a line changes what the
                // converter sees at each index.
                bindings.Add(ConnectBinding);

                System.Windows.Data.Binding CameraPowerBinding = new System.Windows.Data.Binding("CameraPower");
                CameraPowerBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                CameraPowerBinding.Mode = System.Windows.Data.BindingMode.OneWay;
                bindings.Add(CameraPowerBinding);

                System.Windows.Data.Binding ReservePanelActiveBinding = new System.Windows.Data.Binding("ReservePanelActive");
                ReservePanelActiveBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                ReservePanelActiveBinding.Mode = System.Windows.Data.BindingMode.OneWay;
                bindings.Add(ReservePanelActiveBinding);

                System.Windows.Data.Binding ParallelBinding = new System.Windows.Data.Binding("Parallel");
                ParallelBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                ParallelBinding.Mode = System.Windows.Data.BindingMode.OneWay;
                bindings.Add(ParallelBinding);

                System.Windows.Data.Binding ReserveIrisMbActiveBinding = new System.Windows.Data.Binding("ReserveIrisMbActive");
                ReserveIrisMbActiveBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                ReserveIrisMbActiveBinding.Mode = System.Windows.Data.BindingMode.OneWay; ;
                bindings.Add(ReserveIrisMbActiveBinding);

                // A null or empty property name adds only the five state inputs, so the converter
                // then receives five values instead of six.
                if (!string.IsNullOrEmpty(propertyName))
                {
                    // The property name is used as the binding path as given, so it has to match a
                    // property on the value entry, such as "BlackR".
                    System.Windows.Data.Binding PropertyNameBinding = new System.Windows.Data.Binding(propertyName);
                    PropertyNameBinding.Source = m_cna.CnaValueArray[m_cameraNo];
                    PropertyNameBinding.Mode = System.Windows.Data.BindingMode.OneWay;
                    bindings.Add(PropertyNameBinding);
                }
            }
        }
        #region イベントハンドラ
        #region btnMbActive_Click
        /// <summary>
        /// btnMbActive_Click
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">RoutedEventArgs</param>
        private void btnMbActive_Click(object sender, RoutedEventArgs e)
        {
            // App.ButtonTrigger picks which of the two mouse handlers raises the event, so one
            // press raises IrisMbActived once, not once from each handler.
            if (((App)App.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Click)
            {
                FireIrisMbActived();
            }
        }
        #endregion btnMbActive_Click
        #region btnMbActive_PreviewMouseLeftButtonDown
        /// <summary>
        /// btnMbActive_PreviewMouseLeftButtonDown
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">RoutedEventArgs</param>
        private void btnMbActive_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // When the trigger is PreviewMouseLeftButtonDown, the event is raised as the button
            // goes down, before the Click handler runs; that handler then does nothing.
            if (((App)App.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Down)
            {
                FireIrisMbActived();
            }
        }
        #endregion btnMbActive_PreviewMouseLeftButtonDown
        #region Master_ChangeRel
        /// <summary>
        /// Master_ChangeRel
        /// </summary>
        /// <param name="value">value</param>
        private void Master_ChangeRel(short value)
        {
            // All level helpers send to m_cna.AllOn, not to m_cameraNo, with no caller buffer
            // (null) and false as the last argument; a relative command passes the value as given,
            // e.g. -5.
            m_cna.SendBlackMasterCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }
        #endregion Master_ChangeRel
        #region Master_ChangeAbs
        /// <summary>
        /// Master_ChangeAbs
        /// </summary>
        /// <param name="value">value</param>
        private void Master_ChangeAbs(short value)
        {
            // Absolute form of the master command; value is passed through unchanged.
            m_cna.SendBlackMasterCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }
        #endregion Master_ChangeAbs
        #region Master_Clear
        /// <summary>
        /// Master_Clear
        /// </summary>
        private void Master_Clear()
        {
            // The clear form always passes 0 as the value.
            m_cna.SendBlackMasterCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }
        #endregion Master_Clear
        #region Red_ChangeRel
        /// <summary>
        /// Red_ChangeRel
        /// </summary>
        /// <param name="value">value</param>
        private void Red_ChangeRel(short value)
        {
            // The red, green and blue helpers below follow the same pattern as the master ones,
            // through SendBlackRCom, SendBlackGCom and SendBlackBCom.
            m_cna.SendBlackRCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }
        #endregion Red_ChangeRel
        #region Red_ChangeAbs
        /// <summary>
        /// Red_ChangeAbs
        /// </summary>
        /// <param name="value">value</param>
        private void Red_ChangeAbs(short value)
        {
            m_cna.SendBlackRCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }
        #endregion Red_ChangeAbs
        #region Red_Clear
        /// <summary>
        /// Red_Clear
        /// </summary>
        private void Red_Clear()
        {
            m_cna.SendBlackRCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }
        #endregion Red_Clear
        #region Green_ChangeRel
        /// <summary>
        /// Green_ChangeRel
        /// </summary>
        /// <param name="value">value</param>
        private void Green_ChangeRel(short value)
        {
            m_cna.SendBlackGCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }
        #endregion Green_ChangeRel
        #region Green_ChangeAbs
        /// <summary>
        /// Green_ChangeAbs
        /// </summary>
        /// <param name="value">value</param>
        private void Green_ChangeAbs(short value)
        {
            m_cna.SendBlackGCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }
        #endregion Green_ChangeAbs
        #region Green_Clear
        /// <summary>
        /// Green_Clear
        /// </summary>
        private void Green_Clear()
        {
            m_cna.SendBlackGCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }
        #endregion Green_Clear
        #region Blue_ChangeRel
        /// <summary>
        /// Blue_ChangeRel
        /// </summary>
        /// <param name="value">value</param>
        private void Blue_ChangeRel(short value)
        {
            m_cna.SendBlackBCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }
        #endregion Blue_ChangeRel
        #region Blue_ChangeAbs
        /// <summary>
        /// Blue_ChangeAbs
        /// </summary>
        /// <param name="value">value</param>
        private void Blue_ChangeAbs(short value)
        {
            m_cna.SendBlackBCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }
        #endregion Blue_ChangeAbs
        #region Blue_Clear
        /// <summary>
        /// Blue_Clear
        /// </summary>
        private void Blue_Clear()
        {
            m_cna.SendBlackBCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }
        #endregion Blue_Clear
        #region ClearPanel
        /// <summary>
        /// ClearPanel
        /// </summary>
        private void ClearPanel()
        {
            // Both texts come from application resources, so these keys must exist; otherwise
            // FindResource throws before any dialog is shown.
            string mes = (string)System.Windows.Application.Current.FindResource("AnalogClearPanelInquireMessage");
            string title = (string)System.Windows.Application.Current.FindResource("AllClearCaption");
            // Nothing is sent unless the user confirms with OK; Cancel or closing the dialog
            // leaves all levels unchanged.
            if (Telririx.CommonControls.MessageBoxBlackWindow.Show(mes, title, System.Windows.MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                // Master is cleared only while its item is currently enabled through its
                // MultiBinding, while red, green and blue are always cleared.
                if (this.Master.Enable)
                {
                    Master_Clear();
                    // The 18 ms pauses space the clear commands apart; Thread.Sleep blocks the
                    // thread that called ClearPanel for up to about 54 ms in total.
                    System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                }
                Red_Clear();
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                Green_Clear();
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                Blue_Clear();
            }
        }
        #endregion ClearPanel
        #region CopyPanel
        /// <summary>
        /// CopyPanel
        /// </summary>
        private void CopyPanel()
        {
            // The application's main window becomes the dialog owner so the copy dialog centres on
            // it and stays modal to it.
            App app = (App)System.Windows.Application.Current;
            // Without a selected camera there is no source to copy from, and no dialog is shown.
            if (this.m_cameraNo >= 0)
            {
                // The dialog receives the source camera number and the Cnalib; its checked cameras
                // are read from OverviewCopyToCheckOn after it closes.
                Telririx.Msupc1.OverviewCopyToWindow wnd = new Msupc1.OverviewCopyToWindow(this.m_cameraNo, this.m_cna);
                wnd.Owner = app.MainWindow;
                wnd.ShowInTaskbar = false;
                wnd.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                // ShowDialog returns null or false on cancel, so only an explicit true result goes
                // on to copy.
                if (wnd.ShowDialog() == true)
                {
                    int[] cams = wnd.OverviewCopyToCheckOn;
                    // A null or empty selection ends the copy here, before any work is queued.
                    if (cams != null && cams.Count() > 0)
                    {
                        // Building and sending the buffers runs on the thread pool, so the 50 ms
                        // pauses below do not block the UI thread.
                        Cnalib srcCna = m_cna;
                        int srcCameraNo = m_cameraNo;
                        System.Threading.ThreadPool.QueueUserWorkItem(obj =>
                        {
                            Cnalib m_cna = srcCna;
                            int m_cameraNo = srcCameraNo;
                            // Each 61-byte array holds one or more commands produced by the
                            // Send*Com calls; coms collects the finished ones in the order they
                            // were filled.
                            List<Byte[]> coms = new List<Byte[]>();
                            #region Source Com Set
                            // A disconnected source camera produces no buffers, so coms stays
                            // empty and nothing is sent to any target.
                            if (m_cna.CnaValueArray[m_cameraNo].Connect)
                            {
                                // A new buffer starts with byte 0 set to 0, and the send calls
                                // below write into it; only a buffer whose byte 0 becomes non-zero
                                // is later kept.
                                Byte[] com = new Byte[61];
                                com[0] = 0;

                                // Only levels marked m_valid are copied, each as an absolute
                                // command with its current m_value, so an invalid level leaves the
                                // target's level as it is.
                                if (m_cna.CnaValueArray[m_cameraNo].BlackMaster.m_valid)
                                {
                                    // When the call returns false while byte 0 of the buffer is
                                    // non-zero, the filled buffer is stored and the same level is
                                    // written again into a new one; a true return, or a false one
                                    // with byte 0 still 0, ends the loop.
                                    while (!m_cna.SendBlackMasterCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].BlackMaster.m_value, com, false) && com[0] > (byte)0)
                                    {
                                        // After this call com refers to the new empty buffer, so
                                        // the next Send call writes there instead of into the
                                        // buffer already in coms.
                                        AddComsAndNewCom(coms, ref com);
                                    }
                                }
                                if (m_cna.CnaValueArray[m_cameraNo].BlackR.m_valid)
                                {
                                    while (!m_cna.SendBlackRCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].BlackR.m_value, com, false) && com[0] > (byte)0)
                                    {
                                        AddComsAndNewCom(coms, ref com);
                                    }
                                }
                                if (m_cna.CnaValueArray[m_cameraNo].BlackG.m_valid)
                                {
                                    while (!m_cna.SendBlackGCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].BlackG.m_value, com, false) && com[0] > (byte)0)
                                    {
                                        AddComsAndNewCom(coms, ref com);
                                    }
                                }
                                if (m_cna.CnaValueArray[m_cameraNo].BlackB.m_valid)
                                {
                                    while (!m_cna.SendBlackBCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].BlackB.m_value, com, false) && com[0] > (byte)0)
                                    {
                                        AddComsAndNewCom(coms, ref com);
                                    }
                                }

                                // The last partly filled buffer is kept only if something was
                                // written to it; if all four levels were invalid, byte 0 stays 0
                                // and nothing is added.
                                if (com[0] > (byte)0)
                                {
                                    coms.Add(com);
                                }
                            }
                            #endregion Source Com Set
                            // Every target gets the same list of buffers in the same order.
                            if (coms.Count() > 0)
                            {
                                foreach (int cam in cams)
                                {
                                    // The source camera is skipped even if it was checked, and a
                                    // target is sent to only if both it and the source are
                                    // connected at that moment, e.g. source 3 with cams {1,3,5}
                                    // sends only to 1 and 5, and only to those connected.
                                    if (cam != m_cameraNo && m_cna.CnaValueArray[m_cameraNo].Connect && m_cna.CnaValueArray[cam].Connect)
                                    {
                                        foreach (Byte[] com in coms)
                                        {
                                            if (com != null)
                                            {
                                                // Byte 3 of each stored buffer is overwritten with
                                                // the target camera number before sending; the same
                                                // arrays are reused for every target, so each one
                                                // holds the last target's number once the loop ends.
                                                com[3] = (byte)cam;
                                                m_cna.SendCom(com);
                                                // A 50 ms pause follows every buffer sent, so a copy
                                                // of n buffers to k cameras takes about n × k × 50
                                                // ms on the worker thread.
                                                System.Threading.Thread.Sleep(50);
                                            }
                                        }
                                    }
                                }
                            }

                        });
                    }
                }
            }
        }
        #endregion CopyPanel
        #region AddComsAndNewCom
        /// <summary>
        /// AddComsAndNewCom
        /// </summary>
        /// <param name="coms">Send COM container</param>
        /// <param name="com">Send COM.</param>
        private void AddComsAndNewCom(List<Byte[]> coms, ref Byte[] com)
        {
            // The caller's current buffer is stored as it is, not copied, so later writes through
            // the old reference would change the stored buffer.
            coms.Add(com);
            // Through ref, the caller's variable now refers to a new 61-byte buffer with byte 0
            // set to 0, so the next command starts a separate buffer.
            com = new Byte[61];
            com[0] = 0;
        }
        #endregion AddComsAndNewCom
        #endregion イベントハンドラ
    }
}
