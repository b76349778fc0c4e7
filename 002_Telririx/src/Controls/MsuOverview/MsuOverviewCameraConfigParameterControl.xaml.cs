/*
 * Shows nine setup modes of one selected camera, keeps each item enabled only while the camera can
 * accept changes, sends operator changes, and copies the settings to other cameras. Initialize
 * stores the shared Cnalib and disables every item. SetCameraNo then clears the previous camera's
 * bindings and, from a thread-pool work item that hands each step back to the UI thread, binds
 * each item's state and enabled flag to that camera's entry in CnaValueArray through converters.
 * Click and relative-change handlers call Cnalib send methods with AllOn as the address. CopyPanel
 * packs the selected camera's valid settings into 61-byte command buffers on a worker thread and
 * sends them to each connected target; every part reads m_cna and m_cameraNo, so Initialize must
 * run before SetCameraNo or any handler.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Threading;
using System.Windows.Threading;

using Telririx;
using Telririx.Common;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.CnaClassLibrary;
using CommandPanelIF = Telririx.Common.CommandPanelIF;
using Telririx.Common.MsuConverter;
using Telririx.Controls.MsuRadioItem;
using Telririx.Controls.MsuNormalItem;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// MsuOverviewCameraConfigParameterControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuOverviewCameraConfigParameterControl : UserControl, ICommandPanel
    {
        /// <summary>
        /// Shared camera-state and command object handed in by Initialize; it is null before
        /// Initialize and again after Uninitialize, and every binding source and send call goes
        /// through it.
        /// </summary>
        private Cnalib m_cna = null;

        /// <summary>
        /// Guards Initialize and Uninitialize so that repeated calls do nothing; only code in this
        /// assembly can change it.
        /// </summary>
        public bool IsInitializedPrmCtrl { get; internal set; } = false;
        /// <summary>
        /// Index of the selected camera in m_cna.CnaValueArray; -1 means no camera, and every
        /// binding step checks for a value of 0 or more before touching the array.
        /// </summary>
        private int m_cameraNo = -1;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MsuOverviewCameraConfigParameterControl()
        {
            // Loads the XAML, so the named item controls exist before Initialize sets their
            // properties.
            InitializeComponent();
        }

        /// <summary>
        /// Stores the Cnalib and puts every item in its idle look, but binds nothing; the items
        /// stay disabled until SetCameraNo is called with a camera index of 0 or more.
        /// </summary>
        public void Initialize(Cnalib cna)
        {
            if (!this.IsInitializedPrmCtrl)
            {
                m_cna = cna;

                // Every item starts disabled, so nothing can send a command before SetCameraNo has
                // built the enable bindings for a real camera.
                btnWhiteSetupMode.Enable                  = false;
                btnWhiteGammaRGB.Enable                   = false;
                btnAutoWhiteShadingMode.Enable            = false;
                nmlCameraFanMode.Enable                   = false;
                nmlVDetailCreationMode.Enable             = false;
                btnVDetailControlMode.Enable              = false;
                btnTest2Mode.Enable                       = false;
                nmlChromaFilter.Enable                    = false;
                btn720PAcquisition.Enable                 = false;

                // Radio items expose LabelVisibility directly, while normal items are hidden
                // through their inner LabelControl, so the two kinds use different properties for
                // the same effect.
                btnWhiteSetupMode.LabelVisibility         = Visibility.Collapsed;
                btnWhiteGammaRGB.LabelVisibility          = Visibility.Collapsed;
                btnAutoWhiteShadingMode.LabelVisibility   = Visibility.Collapsed;
                nmlCameraFanMode.LabelControl.Visibility  = Visibility.Collapsed;
                nmlVDetailCreationMode.LabelControl.Visibility = Visibility.Collapsed;
                btnVDetailControlMode.LabelVisibility     = Visibility.Collapsed;
                btnTest2Mode.LabelVisibility              = Visibility.Collapsed;
                nmlChromaFilter.LabelControl.Visibility   = Visibility.Collapsed;
                btn720PAcquisition.LabelVisibility        = Visibility.Collapsed;

                nmlChromaFilter.TextBoxFontSize           = 11;
                // Set last, so a second Initialize call, even with a different Cnalib, is ignored
                // until Uninitialize resets the flag.
                IsInitializedPrmCtrl                      = true;
            }
            return;
        }

        /// <summary>
        /// Drops the Cnalib, then calls SetCameraNo(-1), which disables every item and clears their
        /// bindings. The -1 also makes any binding work item still queued skip its steps, because
        /// each step checks m_cameraNo when it runs and not when it was queued.
        /// </summary>
        public void Uninitialize()
        {
            if (IsInitializedPrmCtrl)
            {
                m_cna = null;
                SetCameraNo(-1);
                IsInitializedPrmCtrl = false;
            }
        }

        /// <summary>
        /// Returns the fixed identity this panel reports through ICommandPanel: its panel id and
        /// the display name "Camera Config".
        /// </summary>
        public CommandPanelIF.PanelId GetPanelId()
        {
            return CommandPanelIF.PanelId.PI_OVERVIEW_CAMERA_CONFIG;
        }
        public string GetPanelName()
        {
            return "Camera Config";
        }
        /// <summary>
        /// Returns null before Initialize and after Uninitialize.
        /// </summary>
        public Cnalib GetCna()
        {
            return m_cna;
        }
        public int GetCameraNo()
        {
            return m_cameraNo;
        }
        /// <summary>
        /// Switches the panel to another camera in two phases. On the calling thread it disables
        /// every item and removes the old state, text and Enable bindings. A thread-pool work item
        /// then rebuilds the bindings for the new index on the UI thread. Passing -1 leaves the
        /// panel cleared and disabled. Callers must have run Initialize first, because the queued
        /// steps read m_cna.CnaValueArray.
        /// </summary>
        public void SetCameraNo(int cameraNo)
        {
            // Stored before anything is queued, because the queued steps read the field when they
            // run. If SetCameraNo is called twice quickly, the steps bind to the latest number.
            m_cameraNo = cameraNo;

            // Disabling first keeps the items from acting on the old camera during the short time
            // before the new enable bindings are attached.
            btnWhiteSetupMode.Enable                  = false;
            btnWhiteGammaRGB.Enable                   = false;
            btnAutoWhiteShadingMode.Enable            = false;
            nmlCameraFanMode.Enable                   = false;
            nmlVDetailCreationMode.Enable             = false;
            btnVDetailControlMode.Enable              = false;
            btnTest2Mode.Enable                       = false;
            nmlChromaFilter.Enable                    = false;
            btn720PAcquisition.Enable                 = false;

            // Each binding is removed only if present, so the first call and a call with -1 both
            // work. Without this step the items would keep showing and enabling from the previous
            // camera's value object.
            if (BindingOperations.IsDataBound(btnWhiteSetupMode, MsuRadioItemControl.StateProperty))
            {
                BindingOperations.ClearBinding(btnWhiteSetupMode, MsuRadioItemControl.StateProperty);
            }
            if (BindingOperations.IsDataBound(btnWhiteSetupMode, MsuRadioItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(btnWhiteSetupMode, MsuRadioItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(btnWhiteGammaRGB, MsuRadioItemControl.StateProperty))
            {
                BindingOperations.ClearBinding(btnWhiteGammaRGB, MsuRadioItemControl.StateProperty);
            }
            if (BindingOperations.IsDataBound(btnWhiteGammaRGB, MsuRadioItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(btnWhiteGammaRGB, MsuRadioItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(btnAutoWhiteShadingMode, MsuRadioItemControl.StateProperty))
            {
                BindingOperations.ClearBinding(btnAutoWhiteShadingMode, MsuRadioItemControl.StateProperty);
            }
            if (BindingOperations.IsDataBound(btnAutoWhiteShadingMode, MsuRadioItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(btnAutoWhiteShadingMode, MsuRadioItemControl.EnableProperty);
            }

            // For normal items the shown value is bound on the inner TextBoxControl's Text, while
            // Enable is bound on the item itself, so both targets are cleared separately.
            if (BindingOperations.IsDataBound(nmlCameraFanMode.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(nmlCameraFanMode.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(nmlCameraFanMode, MsuNormalItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(nmlCameraFanMode, MsuNormalItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(nmlVDetailCreationMode.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(nmlVDetailCreationMode.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(nmlVDetailCreationMode, MsuNormalItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(nmlVDetailCreationMode, MsuNormalItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(btnVDetailControlMode, MsuRadioItemControl.StateProperty))
            {
                BindingOperations.ClearBinding(btnVDetailControlMode, MsuRadioItemControl.StateProperty);
            }
            if (BindingOperations.IsDataBound(btnVDetailControlMode, MsuRadioItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(btnVDetailControlMode, MsuRadioItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(btnTest2Mode, MsuRadioItemControl.StateProperty))
            {
                BindingOperations.ClearBinding(btnTest2Mode, MsuRadioItemControl.StateProperty);
            }
            if (BindingOperations.IsDataBound(btnTest2Mode, MsuRadioItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(btnTest2Mode, MsuRadioItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(nmlChromaFilter.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(nmlChromaFilter.TextBoxControl, TextBox.TextProperty);
            }
            if (BindingOperations.IsDataBound(nmlChromaFilter, MsuNormalItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(nmlChromaFilter, MsuNormalItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(btn720PAcquisition, MsuRadioItemControl.StateProperty))
            {
                BindingOperations.ClearBinding(btn720PAcquisition, MsuRadioItemControl.StateProperty);
            }
            if (BindingOperations.IsDataBound(btn720PAcquisition, MsuRadioItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(btn720PAcquisition, MsuRadioItemControl.EnableProperty);
            }

            // The rebuild runs from a thread-pool item, but every binding is created inside
            // Dispatcher.Invoke, because WPF bindings must be set on the UI thread. Each group is
            // a separate Invoke, so the UI thread can handle other work between groups.
            ThreadPool.QueueUserWorkItem(obj =>
            {
                this.Dispatcher.Invoke(() =>
                {
                    // Checked again inside each step, because Uninitialize or another
                    // SetCameraNo(-1) may have run after the work item was queued.
                    if (m_cameraNo >= 0)
                    {
                        // WhiteSetupMode
                        Binding b = new Binding("WhiteSetupMode");
                        // Every binding in this panel uses the selected camera's entry in
                        // CnaValueArray as its source, so the items follow changes to that object.
                        b.Source = m_cna.CnaValueArray[m_cameraNo];
                        b.Mode = BindingMode.OneWay;
                        b.Converter = new CnaBoolValueToRadioStateConverter();
                        // A single boolean-like camera value is turned into the radio item's state
                        // by CnaBoolValueToRadioStateConverter, with false passed as the converter
                        // parameter.
                        b.ConverterParameter = false;
                        BindingOperations.SetBinding(btnWhiteSetupMode, MsuRadioItemControl.StateProperty, b);

                        // The enable flag is computed from the five common camera-status values
                        // plus WhiteSetupMode. MultiBinding hands them to
                        // EnableMultiValueConverter in the order AddBindingCollection adds them.
                        MultiBinding mb = new MultiBinding();
                        Collection<System.Windows.Data.BindingBase> bindings = mb.Bindings;
                        AddBindingCollection(bindings, "WhiteSetupMode");
                        mb.Converter = new EnableMultiValueConverter();
                        mb.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(btnWhiteSetupMode, MsuRadioItemControl.EnableProperty, mb);
                    }
                });

                this.Dispatcher.Invoke(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        // WhiteGammaRGB
                        MultiBinding mb = new MultiBinding();
                        Collection<System.Windows.Data.BindingBase> bindings = mb.Bindings;
                        Binding b = new Binding("GammaRgbMode");
                        b.Source = m_cna.CnaValueArray[m_cameraNo];
                        b.Mode = BindingMode.OneWay;
                        bindings.Add(b);
                        b = new Binding("WhiteRgbMode");
                        b.Source = m_cna.CnaValueArray[m_cameraNo];
                        b.Mode = BindingMode.OneWay;
                        bindings.Add(b);
                        mb.Converter = new WhiteGammaRgbToRadioItemStatePropertyMultiValueConverter();
                        mb.ConverterParameter = false;
                        mb.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(btnWhiteGammaRGB, MsuRadioItemControl.StateProperty, mb);

                        // Written out in full instead of using AddBindingCollection, because that
                        // helper appends only one extra property and this enable rule needs both
                        // GammaRgbMode and WhiteRgbMode after the same five status values.
                        mb = new MultiBinding();
                        bindings = mb.Bindings;
                        b = new Binding("Connect");
                        b.Source = m_cna.CnaValueArray[m_cameraNo];
                        b.Mode = BindingMode.OneWay;
                        bindings.Add(b);
                        b = new Binding("CameraPower");
                        b.Source = m_cna.CnaValueArray[m_cameraNo];
                        b.Mode = BindingMode.OneWay;
                        bindings.Add(b);
                        b = new Binding("ReservePanelActive");
                        b.Source = m_cna.CnaValueArray[m_cameraNo];
                        b.Mode = BindingMode.OneWay;
                        bindings.Add(b);
                        b = new Binding("Parallel");
                        b.Source = m_cna.CnaValueArray[m_cameraNo];
                        b.Mode = BindingMode.OneWay;
                        bindings.Add(b);
                        b = new Binding("ReserveIrisMbActive");
                        b.Source = m_cna.CnaValueArray[m_cameraNo];
                        b.Mode = BindingMode.OneWay;
                        bindings.Add(b);
                        b = new Binding("GammaRgbMode");
                        b.Source = m_cna.CnaValueArray[m_cameraNo];
                        b.Mode = BindingMode.OneWay;
                        bindings.Add(b);
                        b = new Binding("WhiteRgbMode");
                        b.Source = m_cna.CnaValueArray[m_cameraNo];
                        b.Mode = BindingMode.OneWay;
                        bindings.Add(b);
                        mb.Converter = new WhiteGammaRgbToEnableMultiValueConverter();
                        BindingOperations.SetBinding(btnWhiteGammaRGB, MsuRadioItemControl.EnableProperty, mb);
                    }
                });

                // AutoWhiteShadingMode
                this.Dispatcher.Invoke(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        // The state comes from AwsMode, and AwsMode is also the extra value the
                        // enable rule watches.
                        Binding b = new Binding("AwsMode");
                        b.Source = m_cna.CnaValueArray[m_cameraNo];
                        b.Mode = BindingMode.OneWay;
                        b.Converter = new CnaBoolValueToRadioStateConverter();
                        b.ConverterParameter = false;
                        BindingOperations.SetBinding(btnAutoWhiteShadingMode, MsuRadioItemControl.StateProperty, b);

                        MultiBinding mb = new MultiBinding();
                        Collection<System.Windows.Data.BindingBase> bindings = mb.Bindings;
                        AddBindingCollection(bindings, "AwsMode");
                        mb.Converter = new EnableMultiValueConverter();
                        mb.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(btnAutoWhiteShadingMode, MsuRadioItemControl.EnableProperty, mb);
                    }
                });

                // CameraFanMode
                this.Dispatcher.Invoke(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        // The fan mode is a byte value shown as text, converted by
                        // CnaByteValueToCameraFanModeConverter; the item is changed by relative
                        // steps in CameraFanMode_ChangeRel and not by typing.
                        Binding b = new Binding("CameraFanMode");
                        b.Source = m_cna.CnaValueArray[m_cameraNo];
                        b.Mode = BindingMode.OneWay;
                        b.Converter = new CnaByteValueToCameraFanModeConverter();
                        BindingOperations.SetBinding(nmlCameraFanMode.TextBoxControl, TextBox.TextProperty, b);
                        MultiBinding mb = new MultiBinding();
                        Collection<System.Windows.Data.BindingBase> bindings = mb.Bindings;
                        AddBindingCollection(bindings, "CameraFanMode");
                        mb.Converter = new EnableMultiValueConverter();
                        mb.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(nmlCameraFanMode, MsuNormalItemControl.EnableProperty, mb);
                    }
                });

                // VDetailCreationMode
                this.Dispatcher.Invoke(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        // Same pattern as the fan mode: the byte value is shown as text through
                        // its own converter, and the enable rule adds VDetailCreationMode after
                        // the five status values.
                        Binding b = new Binding("VDetailCreationMode");
                        b.Source = m_cna.CnaValueArray[m_cameraNo];
                        b.Mode = BindingMode.OneWay;
                        b.Converter = new CnaByteValueToVDetailCreationModeConverter();
                        BindingOperations.SetBinding(nmlVDetailCreationMode.TextBoxControl, TextBox.TextProperty, b);
                        MultiBinding mb = new MultiBinding();
                        Collection<System.Windows.Data.BindingBase> bindings = mb.Bindings;
                        AddBindingCollection(bindings, "VDetailCreationMode");
                        mb.Converter = new EnableMultiValueConverter();
                        mb.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(nmlVDetailCreationMode, MsuNormalItemControl.EnableProperty, mb);
                    }
                });

                // VDetailControlMode
                this.Dispatcher.Invoke(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        // Same pattern as AwsMode, with VDetailControlMode as both the displayed
                        // value and the extra enable input.
                        Binding b = new Binding("VDetailControlMode");
                        b.Source = m_cna.CnaValueArray[m_cameraNo];
                        b.Mode = BindingMode.OneWay;
                        b.Converter = new CnaBoolValueToRadioStateConverter();
                        b.ConverterParameter = false;
                        BindingOperations.SetBinding(btnVDetailControlMode, MsuRadioItemControl.StateProperty, b);
                        MultiBinding mb = new MultiBinding();
                        Collection<System.Windows.Data.BindingBase> bindings = mb.Bindings;
                        AddBindingCollection(bindings, "VDetailControlMode");
                        mb.Converter = new EnableMultiValueConverter();
                        mb.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(btnVDetailControlMode, MsuRadioItemControl.EnableProperty, mb);
                    }
                });

                // Test2Mode
                this.Dispatcher.Invoke(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        // Same pattern as AwsMode, with Test2Mode as both the displayed value and
                        // the extra enable input.
                        Binding b = new Binding("Test2Mode");
                        b.Source = m_cna.CnaValueArray[m_cameraNo];
                        b.Mode = BindingMode.OneWay;
                        b.Converter = new CnaBoolValueToRadioStateConverter();
                        b.ConverterParameter = false;
                        BindingOperations.SetBinding(btnTest2Mode, MsuRadioItemControl.StateProperty, b);
                        MultiBinding mb = new MultiBinding();
                        Collection<System.Windows.Data.BindingBase> bindings = mb.Bindings;
                        AddBindingCollection(bindings, "Test2Mode");
                        mb.Converter = new EnableMultiValueConverter();
                        mb.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(btnTest2Mode, MsuRadioItemControl.EnableProperty, mb);
                    }
                });

                // ChromaFilter
                this.Dispatcher.Invoke(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        // Same pattern as the fan mode, with ChromaFilter as both the displayed
                        // text and the extra enable input.
                        Binding b = new Binding("ChromaFilter");
                        b.Source = m_cna.CnaValueArray[m_cameraNo];
                        b.Mode = BindingMode.OneWay;
                        b.Converter = new CnaByteValueToChromaFilterConverter();
                        BindingOperations.SetBinding(nmlChromaFilter.TextBoxControl, TextBox.TextProperty, b);
                        MultiBinding mb = new MultiBinding();
                        Collection<System.Windows.Data.BindingBase> bindings = mb.Bindings;
                        AddBindingCollection(bindings, "ChromaFilter");
                        mb.Converter = new EnableMultiValueConverter();
                        mb.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(nmlChromaFilter, MsuNormalItemControl.EnableProperty, mb);
                    }
                });

                // 720PAcquisition
                this.Dispatcher.Invoke(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        // This single-value state binding is replaced a few lines below, because
                        // SetBinding on the same property swaps out the earlier binding. The state
                        // shown at the end comes from the two-value multi-binding.
                        Binding b = new Binding("Vso720pMode");
                        b.Source = m_cna.CnaValueArray[m_cameraNo];
                        b.Mode = BindingMode.OneWay;
                        b.Converter = new CnaBoolValueToRadioStateConverter();
                        b.ConverterParameter = false;
                        BindingOperations.SetBinding(btn720PAcquisition, MsuRadioItemControl.StateProperty, b);
                        MultiBinding mb = new MultiBinding();
                        Collection<System.Windows.Data.BindingBase> bindings = mb.Bindings;
                        // Unlike the other items, the enable rule here watches VsoModeDisplayOn
                        // and not the mode value itself.
                        AddBindingCollection(bindings, "VsoModeDisplayOn");
                        mb.Converter = new EnableMultiValueConverter();
                        mb.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(btn720PAcquisition, MsuRadioItemControl.EnableProperty, mb);

                        // The state combines VsoModeDisplayOn and Vso720pMode, in that order,
                        // through the 720p state converter.
                        mb = new MultiBinding();
                        bindings = mb.Bindings;
                        b = new Binding("VsoModeDisplayOn");
                        b.Source = m_cna.CnaValueArray[m_cameraNo];
                        b.Mode = BindingMode.OneWay;
                        bindings.Add(b);
                        b = new Binding("Vso720pMode");
                        b.Source = m_cna.CnaValueArray[m_cameraNo];
                        b.Mode = BindingMode.OneWay;
                        bindings.Add(b);
                        mb.Converter = new CameraConfig720PAcquisitionRadioItemStatePropertyMultiValueConverter();
                        mb.ConverterParameter = false;
                        mb.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(btn720PAcquisition, MsuRadioItemControl.StateProperty, mb);

                        // A second enable rule targets the standard IsEnabled property and not the
                        // item's Enable property. It uses Connect, CameraPower, ReservePanelActive
                        // and Parallel, then VsoModeDisplayOn and Vso720pMode, and it does not
                        // include ReserveIrisMbActive.
                        mb = new MultiBinding();
                        bindings = mb.Bindings;
                        b = new Binding("Connect");
                        b.Source = m_cna.CnaValueArray[m_cameraNo];
                        b.Mode = BindingMode.OneWay;
                        bindings.Add(b);
                        b = new Binding("CameraPower");
                        b.Source = m_cna.CnaValueArray[m_cameraNo];
                        b.Mode = BindingMode.OneWay;
                        bindings.Add(b);
                        b = new Binding("ReservePanelActive");
                        b.Source = m_cna.CnaValueArray[m_cameraNo];
                        b.Mode = BindingMode.OneWay;
                        bindings.Add(b);
                        b = new Binding("Parallel");
                        b.Source = m_cna.CnaValueArray[m_cameraNo];
                        b.Mode = BindingMode.OneWay;
                        bindings.Add(b);
                        b = new Binding("VsoModeDisplayOn");
                        b.Source = m_cna.CnaValueArray[m_cameraNo];
                        b.Mode = BindingMode.OneWay;
                        bindings.Add(b);
                        b = new Binding("Vso720pMode");
                        b.Source = m_cna.CnaValueArray[m_cameraNo];
                        b.Mode = BindingMode.OneWay;
                        bindings.Add(b);
                        mb.Converter = new CameraConfig720PAcqisitionEnableMultiValueConverter();
                        BindingOperations.SetBinding(btn720PAcquisition, UIElement.IsEnabledProperty, mb);
                    }
                });
            });

            return;
        }

        /// <summary>
        /// Appends the five status bindings every enable rule shares, in a fixed order: Connect,
        /// CameraPower, ReservePanelActive, Parallel, ReserveIrisMbActive. It then adds
        /// propertyName as the sixth binding, unless the name is null or empty, in which case only
        /// five are added. The converters read values by position, so changing this order changes
        /// every enable rule. With m_cameraNo below 0 it adds nothing.
        /// </summary>
        private void AddBindingCollection(Collection<System.Windows.Data.BindingBase> bindings, string propertyName)
        {
            if (m_cameraNo >= 0)
            {
                Binding b = new Binding("Connect");
                b.Source = m_cna.CnaValueArray[m_cameraNo];
                b.Mode = BindingMode.OneWay;
                bindings.Add(b);
                b = new Binding("CameraPower");
                b.Source = m_cna.CnaValueArray[m_cameraNo];
                b.Mode = BindingMode.OneWay;
                bindings.Add(b);
                b = new Binding("ReservePanelActive");
                b.Source = m_cna.CnaValueArray[m_cameraNo];
                b.Mode = BindingMode.OneWay;
                bindings.Add(b);
                b = new Binding("Parallel");
                b.Source = m_cna.CnaValueArray[m_cameraNo];
                b.Mode = BindingMode.OneWay;
                bindings.Add(b);
                b = new Binding("ReserveIrisMbActive");
                b.Source = m_cna.CnaValueArray[m_cameraNo];
                b.Mode = BindingMode.OneWay;
                bindings.Add(b);
                if (!string.IsNullOrEmpty(propertyName))
                {
                    b = new Binding(propertyName);
                    b.Source = m_cna.CnaValueArray[m_cameraNo];
                    b.Mode = BindingMode.OneWay;
                    bindings.Add(b);
                }
            }
            return;
        }


        // WhiteSetupMode
        private void btnWhiteSetupMode_RadioButtonClick(bool on_off)
        {
            // Sends the negated click state to the address m_cna.AllOn. The last argument is false
            // where CopyPanel passes a buffer, so this call goes through Cnalib's direct send path
            // and not the buffered one.
            m_cna.SendWhiteSetupModeCom(m_cna.AllOn, CommandModifier.CM_ABS, !on_off, false);
        }

        // WhiteGammaRGB
        private void btnWhiteGammaRGB_RadioButtonClick(bool on_off)
        {
            // Unlike the other radio handlers, this one passes on_off unchanged.
            m_cna.SendWhiteGammaRgbModeCom(m_cna.AllOn, CommandModifier.CM_ABS, on_off, false);
        }

        // AWS
        private void btnAutoWhiteShadingMode_RadioButtonClick(bool on_off)
        {
            // Negates the click state, like the white setup handler, before sending the AWS mode.
            m_cna.SendAwsModeCom(m_cna.AllOn, CommandModifier.CM_ABS, !on_off, false);
        }

        // CameraFanMode
        private void CameraFanMode_ChangeRel(short value)
        {
            // Relative change: any positive step sends 0x80, and zero or a negative step sends
            // 0x40. For example, value 1 gives 0x80, while -1 and 0 both give 0x40. The step size
            // itself is never sent.
            if (value > 0)
            {
                m_cna.SendCameraFanModeCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.INC_COM_DATA, null, false);
            }
            else
            {
                m_cna.SendCameraFanModeCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.DEC_COM_DATA, null, false);
            }
        }

        // VDetailCreationMode
        private void VDetailCreationMode_ChangeRel(short value)
        {
            // Uses the same rule as the fan mode: a positive value sends 0x80, otherwise 0x40.
            if (value > 0)
            {
                m_cna.SendVDetailCreationModeCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.INC_COM_DATA, null, false);
            }
            else
            {
                m_cna.SendVDetailCreationModeCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.DEC_COM_DATA, null, false);
            }
        }

        // VDetailControlMode
        private void btnVDetailControlMode_RadioButtonClick(bool on_off)
        {
            // Negates the click state before sending, like the other single-value radio items.
            m_cna.SendVDetailCtrlModeCom(m_cna.AllOn, CommandModifier.CM_ABS, !on_off, false);
        }

        // Test2Mode
        private void btnTest2Mode_RadioButtonClick(bool on_off)
        {
            // Negates the click state before sending the Test2 mode.
            m_cna.SendTest2ModeCom(m_cna.AllOn, CommandModifier.CM_ABS, !on_off, false);
        }

        // ChromaFilter
        private void ChromaFilter_ChangeRel(short value)
        {
            // Uses the same rule as the fan mode: a positive value sends 0x80, otherwise 0x40.
            if (value > 0)
            {
                m_cna.SendChromaBwMngCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.INC_COM_DATA, null, false);
            }
            else
            {
                m_cna.SendChromaBwMngCom(m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.DEC_COM_DATA, null, false);
            }
        }

        // 720PAcquisition
        private void btn720PAcquisition_RadioButtonClick(bool on_off)
        {
            // Negates the click state before sending. The enabled state of this item is governed
            // by both Enable and IsEnabled bindings built in SetCameraNo.
            m_cna.SendVso720pModeCom(m_cna.AllOn, CommandModifier.CM_ABS, !on_off, false);
        }


        /// <summary>
        /// Copies the selected camera's settings to other cameras. It opens a modal picker and, on
        /// confirmation, builds the commands once on a worker thread, then replays them to each
        /// chosen camera. It does nothing when no camera is selected, the dialog is not confirmed,
        /// or no targets are checked.
        /// </summary>
        private void CopyPanel()
        {
            Telririx.Msupc1.App app = (Telririx.Msupc1.App)Application.Current;

            if (m_cameraNo >= 0)
            {
                // The dialog receives the source camera and Cnalib, is owned and centred on the
                // main window, and stays out of the taskbar; ShowDialog blocks until it closes.
                Telririx.Msupc1.OverviewCopyToWindow copyToWindow = new Telririx.Msupc1.OverviewCopyToWindow(m_cameraNo, m_cna);
                copyToWindow.Owner = app.MainWindow;
                copyToWindow.ShowInTaskbar = false;
                copyToWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                bool? dlgResult = copyToWindow.ShowDialog();

                if (dlgResult == true)
                {
                    // An empty selection ends here, before any worker thread is queued.
                    int[] cams = copyToWindow.OverviewCopyToCheckOn;
                    if (cams == null || cams.Count() <= 0)
                        return;

                    // Building and sending run off the UI thread, because the send loop sleeps
                    // between commands.
                    Cnalib srcCna = m_cna;
                    int srcCameraNo = m_cameraNo;
                    ThreadPool.QueueUserWorkItem(obj =>
                    {
                        Cnalib m_cna = srcCna;
                        int m_cameraNo = srcCameraNo;
                        List<byte[]> coms = new List<byte[]>();

                        // If the source camera is not connected, no commands are built, coms stays
                        // empty, and the method returns at the count check below.
                        if (m_cna.CnaValueArray[m_cameraNo].Connect)
                        {
                            // セットアップモード
                            byte[] b_com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
                            // b_com[0] is treated as the fill marker of the working buffer: 0
                            // means nothing is waiting in it, and a value above 0 means it holds
                            // content that must be kept.
                            b_com[0] = 0;

                            if (m_cna.CnaValueArray[m_cameraNo].WhiteSetupMode.m_valid)
                            {
                                // Each send call fills b_com for the source camera's address. A
                                // false return with b_com[0] > 0 means the buffer is moved into
                                // coms and replaced with an empty one, then the same setting is
                                // tried again. A false return with an empty buffer stops that
                                // setting. Example: if the buffer already holds several settings
                                // and the next one returns false, that buffer becomes coms[0] and
                                // the setting is written into a fresh buffer.
                                while (!m_cna.SendWhiteSetupModeCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].WhiteSetupMode.m_value, b_com))
                                {
                                    if (b_com[0] > 0)
                                    {
                                        AddComsAndNewCom(coms, ref b_com);
                                    }
                                    else
                                        break;
                                }
                            }

                            // WhiteGammaRGB
                            if (m_cna.CnaValueArray[m_cameraNo].WhiteRgbMode.m_valid)
                            {
                                // The WhiteGammaRGB copy is gated on, and takes its value from,
                                // WhiteRgbMode only; GammaRgbMode is not read here.
                                while (!m_cna.SendWhiteGammaRgbModeCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].WhiteRgbMode.m_value, b_com))
                                {
                                    if (b_com[0] > 0)
                                    {
                                        AddComsAndNewCom(coms, ref b_com);
                                    }
                                    else
                                        break;
                                }
                            }

                            // AutoWhiteShadingMode
                            if (m_cna.CnaValueArray[m_cameraNo].AwsMode.m_valid)
                            {
                                while (!m_cna.SendAwsModeCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].AwsMode.m_value, b_com))
                                {
                                    if (b_com[0] > 0)
                                    {
                                        AddComsAndNewCom(coms, ref b_com);
                                    }
                                    else
                                        break;
                                }
                            }

                            // CameraFanMode
                            if (m_cna.CnaValueArray[m_cameraNo].CameraFanMode.m_valid)
                            {
                                // Copies the stored fan mode byte as it is, not the 0x80 or 0x40
                                // relative codes that the change handler sends.
                                while (!m_cna.SendCameraFanModeCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].CameraFanMode.m_value, b_com))
                                {
                                    if (b_com[0] > 0)
                                    {
                                        AddComsAndNewCom(coms, ref b_com);
                                    }
                                    else
                                        break;
                                }
                            }

                            // VDetailCreationMode
                            if (m_cna.CnaValueArray[m_cameraNo].VDetailCreationMode.m_valid)
                            {
                                while (!m_cna.SendVDetailCreationModeCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].VDetailCreationMode.m_value, b_com))
                                {
                                    if (b_com[0] > 0)
                                    {
                                        AddComsAndNewCom(coms, ref b_com);
                                    }
                                    else
                                        break;
                                }
                            }

                            // VDetailControlMode
                            if (m_cna.CnaValueArray[m_cameraNo].VDetailControlMode.m_valid)
                            {
                                while (!m_cna.SendVDetailCtrlModeCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].VDetailControlMode.m_value, b_com))
                                {
                                    if (b_com[0] > 0)
                                    {
                                        AddComsAndNewCom(coms, ref b_com);
                                    }
                                    else
                                        break;
                                }
                            }

                            // Test2Mode
                            if (m_cna.CnaValueArray[m_cameraNo].Test2Mode.m_valid)
                            {
                                while (!m_cna.SendTest2ModeCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].Test2Mode.m_value, b_com))
                                {
                                    if (b_com[0] > 0)
                                    {
                                        AddComsAndNewCom(coms, ref b_com);
                                    }
                                    else
                                        break;
                                }
                            }

                            // ChromaFilter
                            if (m_cna.CnaValueArray[m_cameraNo].ChromaFilter.m_valid)
                            {
                                while (!m_cna.SendChromaBwMngCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].ChromaFilter.m_value, b_com))
                                {
                                    if (b_com[0] > 0)
                                    {
                                        AddComsAndNewCom(coms, ref b_com);
                                    }
                                    else
                                        break;
                                }
                            }

                            // 720PAcquisition
                            if (m_cna.CnaValueArray[m_cameraNo].Vso720pMode.m_valid)
                            {
                                while (!m_cna.SendVso720pModeCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].Vso720pMode.m_value, b_com))
                                {
                                    if (b_com[0] > 0)
                                    {
                                        AddComsAndNewCom(coms, ref b_com);
                                    }
                                    else
                                        break;
                                }
                            }

                            // The last buffer is usually only partly filled and has not been added
                            // by the loops, so it is kept here if it holds anything.
                            if (b_com[0] > 0)
                            {
                                coms.Add(b_com);
                            }
                        }

                        // Nothing valid was collected, or the source was disconnected, so no
                        // target is contacted.
                        if (coms.Count() <= 0)
                            return;

                        foreach (var cam in cams)
                        {
                            // Skips the source camera and any disconnected target. Source
                            // connection is checked again for each target, so a source that drops
                            // mid-copy stops later sends.
                            if (cam != m_cameraNo && m_cna.CnaValueArray[m_cameraNo].Connect && m_cna.CnaValueArray[cam].Connect)
                            {
                                foreach (var com in coms)
                                {
                                    if (com != null)
                                    {
                                        // The same arrays are reused for every target, so byte 3
                                        // is overwritten with the target camera number just before
                                        // each send. Only that byte changes between targets.
                                        com[3] = (byte)cam;
                                        m_cna.SendCom(com);
                                        // Sends are spaced 50 ms apart. For example, 2 buffers
                                        // sent to 3 targets make 6 sends, about 300 ms in total.
                                        Thread.Sleep(50);
                                    }
                                }
                            }
                        }
                    });
                }
            }

            return;
        }
        /// <summary>
        /// Moves the filled buffer into the list and gives the caller a fresh 61-byte buffer with
        /// byte 0 set to 0. The ref parameter is required: without it the caller would keep writing
        /// into the array already stored in coms.
        /// </summary>
        private void AddComsAndNewCom(List<byte[]> coms, ref byte[] com)
        {
            coms.Add(com);
            com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
            com[0] = 0;
        }
    }
}
