/*
 * Shows ten SD detail settings of one camera as labels and compares them with a basis camera
 * chosen by a parent panel. Initialize wires three bindings for each label. Its Content comes from
 * the Cnalib value object at this control's camera number. Its Foreground comes from a converter
 * fed with the label text, the panel's basis text and the panel's basis camera. A string
 * dependency property of this control mirrors the label text, and its change callback copies the
 * text back into the panel, but only while this control's camera is the basis camera. CameraNo
 * must be set before Initialize, and Uninitialize removes all the wiring so the control can be set
 * up again.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using Telririx.Common.OverviewIF;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// SD DetailControl
    /// </summary>
    public partial class MsuOverviewSDDetailControl : UserControl, IOverviewCtrl
    {
        #region Private members **************************************************

        /// <summary>
        /// Source of the per-camera value objects, used only in SetBindingToData, where its
        /// CnaValueArray is indexed by m_cameraNo. It is null before Initialize and after
        /// Uninitialize, and SetBindingToData then binds nothing.
        /// </summary>
        private Cnalib              m_cna;
        /// <summary>
        /// Camera shown by this control. A value of -1 means no camera, and the label Content then
        /// stays unbound. Any value from 0 up is used directly as an index into CnaValueArray
        /// without a range check, so it must be a valid index there.
        /// </summary>
        private int                 m_cameraNo     = -1;
        /// <summary>
        /// The panel that owns the basis camera and the BasisValue* strings. It is read through
        /// bindings and written in SetBasisValue, and while it is null SetBasisValue writes
        /// nothing.
        /// </summary>
        private IOverviewPanel      m_panel;        // MsuOverviewSDDetailPanelControl
        /// <summary>
        /// Last BasisCameraNo received from the panel. OnBasisCameraNoChanged compares against it
        /// to skip repeated values, and SetBasisValue compares it with m_cameraNo. It is -1 until
        /// the panel binding delivers a number.
        /// </summary>
        private int                 m_basisCameraNo = -1;

        #endregion Private members

        #region Public Properties ************************************************

        /// <summary>
        /// Fixed identifier reported through IOverviewCtrl, the same for every instance of this
        /// control.
        /// </summary>
        public OverviewId   PanelId
        {
            get { return OverviewId.PI_OVERVIEW_SD_DETAIL; }
        }

        public int          CameraNo
        {
            get { return m_cameraNo; }
            // Only stores the number and does not rebind. Initialize reads it for the converter
            // parameters and SetBindingToData reads it for the data source, so a later change is
            // not seen until Uninitialize and Initialize run again. Uninitialize resets it to -1,
            // so it must be assigned again before the next Initialize.
            set { m_cameraNo = value; }
        }

        /// <summary>
        /// Returns the cached field, not the value of BasisCameraNoProperty. The two agree once
        /// OnBasisCameraNoChanged has run, and Uninitialize resets the field to -1.
        /// </summary>
        public int          BasisCameraNo { get { return m_basisCameraNo; } }

        /// <summary>
        /// True between a completed Initialize and the next Uninitialize. Both methods check it, so
        /// a second Initialize is ignored and Uninitialize on a control that is not initialized
        /// does nothing. Only code in the same assembly can set it.
        /// </summary>
        public bool         IsInitializedControl { get; internal set; }

        #endregion Public Properties ************************

        #region Dependency Propeties ***********************************************

        /// <summary>
        /// Target of the one-way binding to the panel's BasisCameraNo made in Initialize. Its
        /// default of -1 equals the field's start value, so only a bound number other than -1
        /// causes a real update in OnBasisCameraNoChanged.
        /// </summary>
        public static readonly DependencyProperty BasisCameraNoProperty = DependencyProperty.Register(
            "BasisCameraNo", typeof(int), typeof(MsuOverviewSDDetailControl),
            new PropertyMetadata(-1, OnBasisCameraNoChanged));

        #endregion Dependency Propeties end

        #region Events **************************************
        #region Click

        /// <summary>
        /// A single callback set by SetClickCallback: a later call replaces it rather than adding
        /// to it. FireClicked invokes it with this control as the argument.
        /// </summary>
        private event ClickDelegate m_clicked;

        #endregion

        #endregion

        #region Constructor **********************************

        public MsuOverviewSDDetailControl()
        {
            // Creates the named labels used below. No bindings exist until Initialize runs.
            InitializeComponent();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Maps to Visibility. Setting false uses Collapsed rather than Hidden, so the control
        /// gives up its layout space. Reading returns false for both Hidden and Collapsed.
        /// </summary>
        public bool Visible
        {
            get
            {
                return Visibility == Visibility.Visible;
            }
            set
            {
                if (value)
                    Visibility = Visibility.Visible;
                else
                    Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Stores the Cnalib and the panel and builds every binding, once per initialization cycle.
        /// The same pattern repeats for ten labels: a MultiBinding drives the label Foreground, and
        /// a one-way binding copies the label Content into the matching string property.
        /// SetBindingToData runs last, so when the labels receive their data, the mirror bindings
        /// already exist and the new texts reach SetBasisValue immediately. The panel must be a
        /// MsuOverviewSDDetailPanelControl, because SetBasisValue casts it to that type.
        /// </summary>
        public void Initialize(Cnalib cna, IOverviewPanel panel)
        {
            if (!IsInitializedControl)
            {
                m_cna = cna;
                m_panel = panel;

                // Bound first so that m_basisCameraNo is already known when label texts start
                // arriving. Since m_panel is set just above, a basis control pushes its current
                // texts here, and the data bindings below later overwrite them with live values.
                SetBinding(BasisCameraNoProperty, new Binding("BasisCameraNo")
                {
                    Source = m_panel,
                    Mode = BindingMode.OneWay
                });

                // Foreground of the on/off label. The converter receives, in this order, the label
                // text, the panel's basis text for the same setting, and the panel's basis camera
                // number. Example: with CameraNo 2 and panel BasisCameraNo 2, this control is the
                // basis, so the basis text it receives is its own text.
                MultiBinding binding = new MultiBinding();
                binding.Bindings.Add(new Binding("Content")
                {
                    Source = SdDetailOnOff,
                    Mode = BindingMode.OneWay
                });
                binding.Bindings.Add(new Binding("BasisValueSdDetailOnOff")
                {
                    Source = m_panel,
                    Mode = BindingMode.OneWay
                });
                binding.Bindings.Add(new Binding("BasisCameraNo")
                {
                    Source = m_panel,
                    Mode = BindingMode.OneWay
                });
                // CameraNo is copied as a value at this moment. A later change of CameraNo does
                // not reach this parameter.
                binding.ConverterParameter = CameraNo;
                binding.Converter = new OverviewContentForegroundConverter();
                binding.Mode = BindingMode.OneWay;
                SdDetailOnOff.SetBinding(Label.ForegroundProperty, binding);
                
                // Mirrors the label text into SdDetailOnOffValueProperty. Every change of the
                // text, including changes from the Cnalib binding, then runs SetBasisValue for
                // this one setting.
                SetBinding(SdDetailOnOffValueProperty, new Binding("Content")
                {
                    Source = SdDetailOnOff,
                    Mode = BindingMode.OneWay
                });

                // A new MultiBinding instance is created for each label, because a binding that is
                // already in use can no longer be changed. The three sources keep the same order
                // as above, since the converter receives them as a positional array.
                binding = new MultiBinding();
                binding.Bindings.Add(new Binding("Content")
                {
                    Source = Level,
                    Mode = BindingMode.OneWay
                });
                binding.Bindings.Add(new Binding("BasisValueLevel")
                {
                    Source = m_panel,
                    Mode = BindingMode.OneWay
                });
                binding.Bindings.Add(new Binding("BasisCameraNo")
                {
                    Source = m_panel,
                    Mode = BindingMode.OneWay
                });
                binding.ConverterParameter = CameraNo;
                binding.Converter = new OverviewContentForegroundConverter();
                binding.Mode = BindingMode.OneWay;
                Level.SetBinding(Label.ForegroundProperty, binding);
                SetBinding(LevelValueProperty, new Binding("Content")
                {
                    Source = Level,
                    Mode = BindingMode.OneWay
                });

                // Limiter label paired with the panel's BasisValueLimiter, built the same way as
                // the blocks above.
                binding = new MultiBinding();
                binding.Bindings.Add(new Binding("Content")
                {
                    Source = Limiter,
                    Mode = BindingMode.OneWay
                });
                binding.Bindings.Add(new Binding("BasisValueLimiter")
                {
                    Source = m_panel,
                    Mode = BindingMode.OneWay
                });
                binding.Bindings.Add(new Binding("BasisCameraNo")
                {
                    Source = m_panel,
                    Mode = BindingMode.OneWay
                });
                binding.ConverterParameter = CameraNo;
                binding.Converter = new OverviewContentForegroundConverter();
                binding.Mode = BindingMode.OneWay;
                Limiter.SetBinding(Label.ForegroundProperty, binding);
                SetBinding(LimiterValueProperty, new Binding("Content")
                {
                    Source = Limiter,
                    Mode = BindingMode.OneWay
                });

                // White limiter label paired with BasisValueWLimiter.
                binding = new MultiBinding();
                binding.Bindings.Add(new Binding("Content")
                {
                    Source = WLimiter,
                    Mode = BindingMode.OneWay
                });
                binding.Bindings.Add(new Binding("BasisValueWLimiter")
                {
                    Source = m_panel,
                    Mode = BindingMode.OneWay
                });
                binding.Bindings.Add(new Binding("BasisCameraNo")
                {
                    Source = m_panel,
                    Mode = BindingMode.OneWay
                });
                binding.ConverterParameter = CameraNo;
                binding.Converter = new OverviewContentForegroundConverter();
                binding.Mode = BindingMode.OneWay;
                WLimiter.SetBinding(Label.ForegroundProperty, binding);
                SetBinding(WLimiterValueProperty, new Binding("Content")
                {
                    Source = WLimiter,
                    Mode = BindingMode.OneWay
                });

                // Black limiter label paired with BasisValueBLimiter.
                binding = new MultiBinding();
                binding.Bindings.Add(new Binding("Content")
                {
                    Source = BLimiter,
                    Mode = BindingMode.OneWay
                });
                binding.Bindings.Add(new Binding("BasisValueBLimiter")
                {
                    Source = m_panel,
                    Mode = BindingMode.OneWay
                });
                binding.Bindings.Add(new Binding("BasisCameraNo")
                {
                    Source = m_panel,
                    Mode = BindingMode.OneWay
                });
                binding.ConverterParameter = CameraNo;
                binding.Converter = new OverviewContentForegroundConverter();
                binding.Mode = BindingMode.OneWay;
                BLimiter.SetBinding(Label.ForegroundProperty, binding);
                SetBinding(BLimiterValueProperty, new Binding("Content")
                {
                    Source = BLimiter,
                    Mode = BindingMode.OneWay
                });

                // Crispening label paired with BasisValueCrispening.
                binding = new MultiBinding();
                binding.Bindings.Add(new Binding("Content")
                {
                    Source = Crispening,
                    Mode = BindingMode.OneWay
                });
                binding.Bindings.Add(new Binding("BasisValueCrispening")
                {
                    Source = m_panel,
                    Mode = BindingMode.OneWay
                });
                binding.Bindings.Add(new Binding("BasisCameraNo")
                {
                    Source = m_panel,
                    Mode = BindingMode.OneWay
                });
                binding.ConverterParameter = CameraNo;
                binding.Converter = new OverviewContentForegroundConverter();
                binding.Mode = BindingMode.OneWay;
                Crispening.SetBinding(Label.ForegroundProperty, binding);
                SetBinding(CrispeningValueProperty, new Binding("Content")
                {
                    Source = Crispening,
                    Mode = BindingMode.OneWay
                });

                // Level dependence label paired with BasisValueLevelDep.
                binding = new MultiBinding();
                binding.Bindings.Add(new Binding("Content")
                {
                    Source = LevelDep,
                    Mode = BindingMode.OneWay
                });
                binding.Bindings.Add(new Binding("BasisValueLevelDep")
                {
                    Source = m_panel,
                    Mode = BindingMode.OneWay
                });
                binding.Bindings.Add(new Binding("BasisCameraNo")
                {
                    Source = m_panel,
                    Mode = BindingMode.OneWay
                });
                binding.ConverterParameter = CameraNo;
                binding.Converter = new OverviewContentForegroundConverter();
                binding.Mode = BindingMode.OneWay;
                LevelDep.SetBinding(Label.ForegroundProperty, binding);
                SetBinding(LevelDepValueProperty, new Binding("Content")
                {
                    Source = LevelDep,
                    Mode = BindingMode.OneWay
                });

                // H/V ratio label paired with BasisValueHvRatio.
                binding = new MultiBinding();
                binding.Bindings.Add(new Binding("Content")
                {
                    Source = HvRatio,
                    Mode = BindingMode.OneWay
                });
                binding.Bindings.Add(new Binding("BasisValueHvRatio")
                {
                    Source = m_panel,
                    Mode = BindingMode.OneWay
                });
                binding.Bindings.Add(new Binding("BasisCameraNo")
                {
                    Source = m_panel,
                    Mode = BindingMode.OneWay
                });
                binding.ConverterParameter = CameraNo;
                binding.Converter = new OverviewContentForegroundConverter();
                binding.Mode = BindingMode.OneWay;
                HvRatio.SetBinding(Label.ForegroundProperty, binding);
                SetBinding(HvRatioValueProperty, new Binding("Content")
                {
                    Source = HvRatio,
                    Mode = BindingMode.OneWay
                });

                // Frequency label paired with BasisValueFrequency.
                binding = new MultiBinding();
                binding.Bindings.Add(new Binding("Content")
                {
                    Source = Frequency,
                    Mode = BindingMode.OneWay
                });
                binding.Bindings.Add(new Binding("BasisValueFrequency")
                {
                    Source = m_panel,
                    Mode = BindingMode.OneWay
                });
                binding.Bindings.Add(new Binding("BasisCameraNo")
                {
                    Source = m_panel,
                    Mode = BindingMode.OneWay
                });
                binding.ConverterParameter = CameraNo;
                binding.Converter = new OverviewContentForegroundConverter();
                binding.Mode = BindingMode.OneWay;
                Frequency.SetBinding(Label.ForegroundProperty, binding);
                SetBinding(FrequencyValueProperty, new Binding("Content")
                {
                    Source = Frequency,
                    Mode = BindingMode.OneWay
                });

                // Comb label paired with BasisValueDetailComb, the last of the ten blocks.
                binding = new MultiBinding();
                binding.Bindings.Add(new Binding("Content")
                {
                    Source = DetailComb,
                    Mode = BindingMode.OneWay
                });
                binding.Bindings.Add(new Binding("BasisValueDetailComb")
                {
                    Source = m_panel,
                    Mode = BindingMode.OneWay
                });
                binding.Bindings.Add(new Binding("BasisCameraNo")
                {
                    Source = m_panel,
                    Mode = BindingMode.OneWay
                });
                binding.ConverterParameter = CameraNo;
                binding.Converter = new OverviewContentForegroundConverter();
                binding.Mode = BindingMode.OneWay;
                DetailComb.SetBinding(Label.ForegroundProperty, binding);
                SetBinding(DetailCombValueProperty, new Binding("Content")
                {
                    Source = DetailComb,
                    Mode = BindingMode.OneWay
                });

                // Runs after all mirror bindings exist, so each text set by the data bindings
                // flows into its value property and, for the basis control, on into the panel.
                SetBindingToData();

                // Set only after every binding has been made.
                IsInitializedControl = true;
            }
        }

        /// <summary>
        /// Reverses Initialize. The panel and camera fields are cleared before any binding is
        /// removed. When a mirror binding is cleared, its string property falls back to its default
        /// and calls SetBasisValue, which then finds m_panel null and writes nothing, so the
        /// panel's basis texts are not replaced by empty strings. For the same reason
        /// m_basisCameraNo is already -1 when the BasisCameraNo binding reverts to -1, so
        /// OnBasisCameraNoChanged sees no change.
        /// </summary>
        public void Uninitialize()
        {
            if (IsInitializedControl)
            {
                m_clicked = null;
                m_cna = null;
                m_panel = null;
                m_cameraNo = -1;
                m_basisCameraNo = -1;

                // Each Foreground MultiBinding and each mirror binding is removed, in the same
                // label order as Initialize, and only if one is present.
                if (BindingOperations.IsDataBound(this, BasisCameraNoProperty))
                {
                    BindingOperations.ClearBinding(this, BasisCameraNoProperty);
                }
                if (BindingOperations.IsDataBound(SdDetailOnOff, Label.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(SdDetailOnOff, Label.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, SdDetailOnOffValueProperty))
                {
                    BindingOperations.ClearBinding(this, SdDetailOnOffValueProperty);
                }
                if (BindingOperations.IsDataBound(Level, Label.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(Level, Label.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, LevelValueProperty))
                {
                    BindingOperations.ClearBinding(this, LevelValueProperty);
                }
                if (BindingOperations.IsDataBound(Limiter, Label.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(Limiter, Label.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, LimiterValueProperty))
                {
                    BindingOperations.ClearBinding(this, LimiterValueProperty);
                }
                if (BindingOperations.IsDataBound(WLimiter, Label.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(WLimiter, Label.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, WLimiterValueProperty))
                {
                    BindingOperations.ClearBinding(this, WLimiterValueProperty);
                }
                if (BindingOperations.IsDataBound(BLimiter, Label.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(BLimiter, Label.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, BLimiterValueProperty))
                {
                    BindingOperations.ClearBinding(this, BLimiterValueProperty);
                }
                if (BindingOperations.IsDataBound(Crispening, Label.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(Crispening, Label.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, CrispeningValueProperty))
                {
                    BindingOperations.ClearBinding(this, CrispeningValueProperty);
                }
                if (BindingOperations.IsDataBound(LevelDep, Label.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(LevelDep, Label.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, LevelDepValueProperty))
                {
                    BindingOperations.ClearBinding(this, LevelDepValueProperty);
                }
                if (BindingOperations.IsDataBound(HvRatio, Label.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(HvRatio, Label.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, HvRatioValueProperty))
                {
                    BindingOperations.ClearBinding(this, HvRatioValueProperty);
                }
                if (BindingOperations.IsDataBound(Frequency, Label.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(Frequency, Label.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, FrequencyValueProperty))
                {
                    BindingOperations.ClearBinding(this, FrequencyValueProperty);
                }
                if (BindingOperations.IsDataBound(DetailComb, Label.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(DetailComb, Label.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, DetailCombValueProperty))
                {
                    BindingOperations.ClearBinding(this, DetailCombValueProperty);
                }

                // With m_cameraNo now -1, this only removes the label Content bindings to the
                // Cnalib value objects and binds nothing new.
                SetBindingToData();

                // Cleared last, so the next Initialize builds all bindings again.
                IsInitializedControl = false;
            }
        }

        /// <summary>
        /// Replaces any earlier callback, and passing null stops click notifications. Uninitialize
        /// clears it, so a callback set before Uninitialize does not survive it.
        /// </summary>
        public void SetClickCallback(ClickDelegate clicked)
        {
            m_clicked = clicked;
        }

        #endregion Public methods

        #region Private methods

        /// <summary>
        /// Calls the stored callback if there is one. A click with no callback set does nothing.
        /// </summary>
        private void FireClicked()
        {
            if (m_clicked != null)
                m_clicked(this);
        }

        /// <summary>
        /// Removes the Content binding of all ten labels. Then, if both a camera number and a
        /// Cnalib are present, it binds each label's Content one way to a named property of
        /// CnaValueArray[m_cameraNo]. The on/off value goes through a bool-to-string converter, and
        /// the other nine go through ShortToNormalPaintDataConverter. Clearing first means that a
        /// call with no camera leaves the labels unbound instead of still showing an earlier
        /// camera's data.
        /// </summary>
        private void SetBindingToData()
        {
            if (BindingOperations.IsDataBound(SdDetailOnOff, Label.ContentProperty))
                BindingOperations.ClearBinding(SdDetailOnOff, Label.ContentProperty);
            if (BindingOperations.IsDataBound(Level, Label.ContentProperty))
                BindingOperations.ClearBinding(Level, Label.ContentProperty);
            if (BindingOperations.IsDataBound(Limiter, Label.ContentProperty))
                BindingOperations.ClearBinding(Limiter, Label.ContentProperty);
            if (BindingOperations.IsDataBound(WLimiter, Label.ContentProperty))
                BindingOperations.ClearBinding(WLimiter, Label.ContentProperty);
            if (BindingOperations.IsDataBound(BLimiter, Label.ContentProperty))
                BindingOperations.ClearBinding(BLimiter, Label.ContentProperty);
            if (BindingOperations.IsDataBound(Crispening, Label.ContentProperty))
                BindingOperations.ClearBinding(Crispening, Label.ContentProperty);
            if (BindingOperations.IsDataBound(LevelDep, Label.ContentProperty))
                BindingOperations.ClearBinding(LevelDep, Label.ContentProperty);
            if (BindingOperations.IsDataBound(HvRatio, Label.ContentProperty))
                BindingOperations.ClearBinding(HvRatio, Label.ContentProperty);
            if (BindingOperations.IsDataBound(Frequency, Label.ContentProperty))
                BindingOperations.ClearBinding(Frequency, Label.ContentProperty);
            if (BindingOperations.IsDataBound(DetailComb, Label.ContentProperty))
                BindingOperations.ClearBinding(DetailComb, Label.ContentProperty);

            // Both are required: m_cameraNo is the array index and m_cna supplies the array.
            // Example: after Uninitialize m_cameraNo is -1, so this block is skipped.
            if (m_cameraNo >= 0 && m_cna != null)
            {
                // SD_DetailOn
                Binding binding = new Binding("SD_DetailOn")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new CnaBoolValueToStringConverter()
                };
                // Each new Content value also updates the mirror property bound in Initialize. For
                // the basis control, that update writes the text into the panel.
                SdDetailOnOff.SetBinding(Label.ContentProperty, binding);

                // SD_DetailLevel
                binding = new Binding("SD_DetailLevel")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new ShortToNormalPaintDataConverter()
                };
                // Level and the eight labels after it show numeric values through
                // ShortToNormalPaintDataConverter, each with its own converter instance.
                Level.SetBinding(Label.ContentProperty, binding);

                // SD_DetailLimiter
                binding = new Binding("SD_DetailLimiter")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new ShortToNormalPaintDataConverter()
                };
                Limiter.SetBinding(Label.ContentProperty, binding);

                // SD_DetailWhiteLimiter
                binding = new Binding("SD_DetailWhiteLimiter")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new ShortToNormalPaintDataConverter()
                };
                WLimiter.SetBinding(Label.ContentProperty, binding);

                // SD_DetailBlackLimiter
                binding = new Binding("SD_DetailBlackLimiter")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new ShortToNormalPaintDataConverter()
                };
                BLimiter.SetBinding(Label.ContentProperty, binding);

                // SD_DetailCrispening
                binding = new Binding("SD_DetailCrispening")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new ShortToNormalPaintDataConverter()
                };
                Crispening.SetBinding(Label.ContentProperty, binding);

                // SD_DetailLevelDepend
                binding = new Binding("SD_DetailLevelDepend")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new ShortToNormalPaintDataConverter()
                };
                LevelDep.SetBinding(Label.ContentProperty, binding);

                // SD_DetailHvRatio
                binding = new Binding("SD_DetailHvRatio")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new ShortToNormalPaintDataConverter()
                };
                HvRatio.SetBinding(Label.ContentProperty, binding);

                // SD_DetailFrequency
                binding = new Binding("SD_DetailFrequency")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new ShortToNormalPaintDataConverter()
                };
                Frequency.SetBinding(Label.ContentProperty, binding);

                // SD_DetailComb
                binding = new Binding("SD_DetailComb")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new ShortToNormalPaintDataConverter()
                };
                DetailComb.SetBinding(Label.ContentProperty, binding);
            }
        }

        #endregion Private methods

        #region Change event

        /// <summary>
        /// Runs when the panel's BasisCameraNo reaches this control through the binding. The new
        /// value is read back and compared with the cached field, and an equal value does nothing.
        /// Otherwise the field is updated and SetBasisValue(null) copies all ten texts if this
        /// control is now the basis. Example: the panel moves the basis from camera 1 to 3; the
        /// control with CameraNo 3 writes all its texts, while the others only update their field.
        /// </summary>
        private static void OnBasisCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var uc = (MsuOverviewSDDetailControl)obj;
            var cameraNo = (int)obj.GetValue(BasisCameraNoProperty);

            if (uc.m_basisCameraNo != cameraNo)
            {
                uc.m_basisCameraNo = cameraNo;

                uc.SetBasisValue(null);
            }
        }

        /// <summary>
        /// Copies label texts into the panel's BasisValue* properties. It acts only when a panel is
        /// set and this control's camera is the basis camera. gi selects one setting by the
        /// GlobalIndex of its mirror property, and null copies all ten. Example: LevelValue
        /// changes, gi equals LevelValueProperty.GlobalIndex, and only BasisValueLevel is written.
        /// Label Content must be a string or null, because it is cast with (string).
        /// </summary>
        private void SetBasisValue(int? gi)
        {
            // A control whose CameraNo is still -1 counts as the basis while the panel's
            // BasisCameraNo is also -1. Before Initialize and after Uninitialize m_panel is null,
            // so nothing is written then.
            if (m_panel != null && m_basisCameraNo == m_cameraNo)
            {
                // Reading the label Content gives the same text as the mirror property that
                // triggered the call, because that property copies the label one way and already
                // holds the new value.
                if (gi == null || gi == SdDetailOnOffValueProperty.GlobalIndex)
                {
                    ((MsuOverviewSDDetailPanelControl)m_panel).BasisValueSdDetailOnOff =
                        (string)SdDetailOnOff.Content;
                }

                if (gi == null || gi == LevelValueProperty.GlobalIndex)
                {
                    ((MsuOverviewSDDetailPanelControl)m_panel).BasisValueLevel =
                        (string)Level.Content;
                }

                if (gi == null || gi == LimiterValueProperty.GlobalIndex)
                {
                    ((MsuOverviewSDDetailPanelControl)m_panel).BasisValueLimiter =
                        (string)Limiter.Content;
                }

                if (gi == null || gi == WLimiterValueProperty.GlobalIndex)
                {
                    ((MsuOverviewSDDetailPanelControl)m_panel).BasisValueWLimiter =
                        (string)WLimiter.Content;
                }

                if (gi == null || gi == BLimiterValueProperty.GlobalIndex)
                {
                    ((MsuOverviewSDDetailPanelControl)m_panel).BasisValueBLimiter =
                        (string)BLimiter.Content;
                }

                if (gi == null || gi == CrispeningValueProperty.GlobalIndex)
                {
                    ((MsuOverviewSDDetailPanelControl)m_panel).BasisValueCrispening =
                        (string)Crispening.Content;
                }

                if (gi == null || gi == LevelDepValueProperty.GlobalIndex)
                {
                    ((MsuOverviewSDDetailPanelControl)m_panel).BasisValueLevelDep =
                        (string)LevelDep.Content;
                }

                if (gi == null || gi == HvRatioValueProperty.GlobalIndex)
                {
                    ((MsuOverviewSDDetailPanelControl)m_panel).BasisValueHvRatio =
                        (string)HvRatio.Content;
                }

                if (gi == null || gi == FrequencyValueProperty.GlobalIndex)
                {
                    ((MsuOverviewSDDetailPanelControl)m_panel).BasisValueFrequency =
                        (string)Frequency.Content;
                }

                if (gi == null || gi == DetailCombValueProperty.GlobalIndex)
                {
                    ((MsuOverviewSDDetailPanelControl)m_panel).BasisValueDetailComb =
                        (string)DetailComb.Content;
                }
            }
        }

        #region SdDetailOnOff

        /// <summary>
        /// Holds a one-way copy of the on/off label text and exists for its change callback. The
        /// callback passes this property's GlobalIndex, so SetBasisValue writes only
        /// BasisValueSdDetailOnOff. The callback runs only when the text actually changes.
        /// </summary>
        public static readonly DependencyProperty SdDetailOnOffValueProperty = DependencyProperty.Register(
            "SdDetailOnOffValue", typeof(string), typeof(MsuOverviewSDDetailControl),
            new PropertyMetadata(string.Empty,
                (obj, args) =>
                {
                    var uc = (MsuOverviewSDDetailControl)obj;

                    // args.Property is the property that changed, so its GlobalIndex tells
                    // SetBasisValue which single label to copy.
                    uc.SetBasisValue(args.Property.GlobalIndex);
                }));

        #endregion

        #region Level

        /// <summary>
        /// Mirror of the Level label text. A change writes only BasisValueLevel through
        /// SetBasisValue.
        /// </summary>
        public static readonly DependencyProperty LevelValueProperty = DependencyProperty.Register(
            "LevelValue", typeof(string), typeof(MsuOverviewSDDetailControl),
            new PropertyMetadata(string.Empty,
                (obj, args) =>
                {
                    var uc = (MsuOverviewSDDetailControl)obj;

                    uc.SetBasisValue(args.Property.GlobalIndex);
                }));

        #endregion

        #region Limiter

        /// <summary>
        /// Mirror of the Limiter label text. A change writes only BasisValueLimiter.
        /// </summary>
        public static readonly DependencyProperty LimiterValueProperty = DependencyProperty.Register(
            "LimiterValue", typeof(string), typeof(MsuOverviewSDDetailControl),
            new PropertyMetadata(string.Empty,
                (obj, args) =>
                {
                    var uc = (MsuOverviewSDDetailControl)obj;

                    uc.SetBasisValue(args.Property.GlobalIndex);
                }));

        #endregion

        #region WLimiter

        /// <summary>
        /// Mirror of the WLimiter label text. A change writes only BasisValueWLimiter.
        /// </summary>
        public static readonly DependencyProperty WLimiterValueProperty = DependencyProperty.Register(
            "WLimiterValue", typeof(string), typeof(MsuOverviewSDDetailControl),
            new PropertyMetadata(string.Empty,
                (obj, args) =>
                {
                    var uc = (MsuOverviewSDDetailControl)obj;

                    uc.SetBasisValue(args.Property.GlobalIndex);
                }));

        #endregion

        #region BLimiter

        /// <summary>
        /// Mirror of the BLimiter label text. A change writes only BasisValueBLimiter.
        /// </summary>
        public static readonly DependencyProperty BLimiterValueProperty = DependencyProperty.Register(
            "BLimiterValue", typeof(string), typeof(MsuOverviewSDDetailControl),
            new PropertyMetadata(string.Empty,
                (obj, args) =>
                {
                    var uc = (MsuOverviewSDDetailControl)obj;

                    uc.SetBasisValue(args.Property.GlobalIndex);
                }));

        #endregion

        #region Crispening

        /// <summary>
        /// Mirror of the Crispening label text. A change writes only BasisValueCrispening.
        /// </summary>
        public static readonly DependencyProperty CrispeningValueProperty = DependencyProperty.Register(
            "CrispeningValue", typeof(string), typeof(MsuOverviewSDDetailControl),
            new PropertyMetadata(string.Empty,
                (obj, args) =>
                {
                    var uc = (MsuOverviewSDDetailControl)obj;

                    uc.SetBasisValue(args.Property.GlobalIndex);
                }));

        #endregion

        #region LevelDep

        /// <summary>
        /// Mirror of the LevelDep label text. A change writes only BasisValueLevelDep.
        /// </summary>
        public static readonly DependencyProperty LevelDepValueProperty = DependencyProperty.Register(
            "LevelDepValue", typeof(string), typeof(MsuOverviewSDDetailControl),
            new PropertyMetadata(string.Empty,
                (obj, args) =>
                {
                    var uc = (MsuOverviewSDDetailControl)obj;

                    uc.SetBasisValue(args.Property.GlobalIndex);
                }));

        #endregion

        #region HvRatio

        /// <summary>
        /// Mirror of the HvRatio label text. A change writes only BasisValueHvRatio.
        /// </summary>
        public static readonly DependencyProperty HvRatioValueProperty = DependencyProperty.Register(
            "HvRatioValue", typeof(string), typeof(MsuOverviewSDDetailControl),
            new PropertyMetadata(string.Empty,
                (obj, args) =>
                {
                    var uc = (MsuOverviewSDDetailControl)obj;

                    uc.SetBasisValue(args.Property.GlobalIndex);
                }));

        #endregion

        #region Frequency

        /// <summary>
        /// Mirror of the Frequency label text. A change writes only BasisValueFrequency.
        /// </summary>
        public static readonly DependencyProperty FrequencyValueProperty = DependencyProperty.Register(
            "FrequencyValue", typeof(string), typeof(MsuOverviewSDDetailControl),
            new PropertyMetadata(string.Empty,
                (obj, args) =>
                {
                    var uc = (MsuOverviewSDDetailControl)obj;

                    uc.SetBasisValue(args.Property.GlobalIndex);
                }));

        #endregion

        #region DetailComb

        /// <summary>
        /// Mirror of the DetailComb label text. A change writes only BasisValueDetailComb, the last
        /// of the ten panel values.
        /// </summary>
        public static readonly DependencyProperty DetailCombValueProperty = DependencyProperty.Register(
            "DetailCombValue", typeof(string), typeof(MsuOverviewSDDetailControl),
            new PropertyMetadata(string.Empty,
                (obj, args) =>
                {
                    var uc = (MsuOverviewSDDetailControl)obj;

                    uc.SetBasisValue(args.Property.GlobalIndex);
                }));

        #endregion

        /// <summary>
        /// Reports a left-button release through FireClicked. Marking this preview event handled
        /// also marks the paired bubbling MouseLeftButtonUp as handled, so ordinary handlers
        /// further along the route do not react to the same release.
        /// </summary>
        private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            FireClicked();
            e.Handled = true;
        }

        #endregion
    }
}
