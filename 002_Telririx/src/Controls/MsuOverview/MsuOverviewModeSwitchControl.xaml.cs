/*
 * Shows five per-camera mode labels (CameraPower, VFPower, Bars, Test1, Test2) for one camera and
 * sets their foreground by comparing each value with the panel's basis camera. Initialize stores
 * the shared camera data and the panel, binds BasisCameraNo from the panel, and gives each label a
 * foreground MultiBinding. It also mirrors each label's Content into a dependency property on this
 * control. SetBindingToData binds each label's Content to this camera's entry in the camera data.
 * When this control's camera is the basis camera, the mirror callbacks and OnBasisCameraNoChanged
 * call SetBasisValue, which writes the values back to the panel for the other cameras to compare
 * against. CameraNo must be set before Initialize, and Uninitialize undoes the bindings so the
 * control can be initialized again.
 */
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using Telririx.Common.OverviewIF;

namespace Telririx.Controls.MsuOverview
{
    public partial class MsuOverviewModeSwitchControl : UserControl, IOverviewCtrl
    {
        #region fields

        /// <summary>
        /// Shared camera data whose CnaValueArray is indexed by m_cameraNo in SetBindingToData; it
        /// is null until Initialize and again after Uninitialize.
        /// </summary>
        private Cnalib                  m_cna           = null;
        /// <summary>
        /// Owning panel that supplies the basis camera number and basis values. SetBasisValue casts
        /// it to MsuOverviewModeSwitchPanelControl, so it must be that type.
        /// </summary>
        private IOverviewPanel          m_panel         = null;

        /// <summary>
        /// Camera shown by this control; -1 means none, and SetBindingToData then binds no data.
        /// </summary>
        private int m_cameraNo = -1;
        /// <summary>
        /// Cached copy of BasisCameraNoProperty, updated only in OnBasisCameraNoChanged; the
        /// BasisCameraNo getter reads this field rather than the dependency property.
        /// </summary>
        private int m_basisCameraNo = -1;

        /// <summary>
        /// Bound one-way from the panel's BasisCameraNo in Initialize; the default of -1 matches
        /// the field's reset value.
        /// </summary>
        public static readonly DependencyProperty BasisCameraNoProperty =
            DependencyProperty.Register("BasisCameraNo", typeof(int), typeof(MsuOverviewModeSwitchControl),
                new PropertyMetadata(-1, new PropertyChangedCallback(OnBasisCameraNoChanged)));

        /// <summary>
        /// Mirror of CameraPower.Content; its callback passes its own GlobalIndex so that
        /// SetBasisValue updates only the matching panel value.
        /// </summary>
        public static readonly DependencyProperty CameraPowerValueProperty =
            DependencyProperty.Register("CameraPowerValue", typeof(string), typeof(MsuOverviewModeSwitchControl),
                new PropertyMetadata(string.Empty, new PropertyChangedCallback(
                    (obj, args) =>
                    {
                        var control = (MsuOverviewModeSwitchControl)obj;
                        control.SetBasisValue(args.Property.GlobalIndex);
                    }
                )));

        public static readonly DependencyProperty VFPowerValueProperty =
            DependencyProperty.Register("VFPowerValue", typeof(string), typeof(MsuOverviewModeSwitchControl),
                new PropertyMetadata(string.Empty, new PropertyChangedCallback(
                    (obj, args) =>
                    {
                        var control = (MsuOverviewModeSwitchControl)obj;
                        control.SetBasisValue(args.Property.GlobalIndex);
                    }
                )));

        public static readonly DependencyProperty BarsValueProperty =
            DependencyProperty.Register("BarsValue", typeof(string), typeof(MsuOverviewModeSwitchControl),
                new PropertyMetadata(string.Empty, new PropertyChangedCallback(
                    (obj, args) =>
                    {
                        var control = (MsuOverviewModeSwitchControl)obj;
                        control.SetBasisValue(args.Property.GlobalIndex);
                    }
                )));

        public static readonly DependencyProperty Test1ValueProperty =
            DependencyProperty.Register("Test1Value", typeof(string), typeof(MsuOverviewModeSwitchControl), 
                new PropertyMetadata(string.Empty, new PropertyChangedCallback(
                    (obj, args) =>
                    {
                        var control = (MsuOverviewModeSwitchControl)obj;
                        control.SetBasisValue(args.Property.GlobalIndex);
                    }
                )));

        public static readonly DependencyProperty Test2ValueProperty =
            DependencyProperty.Register("Test2Value", typeof(string), typeof(MsuOverviewModeSwitchControl),
                new PropertyMetadata(string.Empty, new PropertyChangedCallback(
                    (obj, args) =>
                    {
                        var control = (MsuOverviewModeSwitchControl)obj;
                        control.SetBasisValue(args.Property.GlobalIndex);
                    }
                )));

        #endregion

        #region events

        /// <summary>
        /// Single click handler set through SetClickCallback and cleared by Uninitialize; it is
        /// stored as a delegate, not subscribed with +=.
        /// </summary>
        private event ClickDelegate m_clicked                                  = null;

        #endregion

        #region properties

        /// <summary>
        /// Panel-ID
        /// <para>IOverviewCtrl-Property</para>
        /// </summary>
        public OverviewId PanelId
        {
            // Fixed ID that tells the panel which overview type this control is.
            get { return OverviewId.PI_OVERVIEW_MODE_SWITCH; }
        }

        /// <summary>
        /// 当該カメラ番号
        /// <para>IOverviewCtrl-Property</para>
        /// </summary>
        public int CameraNo
        {
            get { return m_cameraNo; }
            set { m_cameraNo = value;}
        }

        /// <summary>
        /// 基準となるカメラ番号
        /// </summary>
        public int BasisCameraNo
        {
            // Read-only; the value follows the panel through the binding set in Initialize.
            get { return m_basisCameraNo; }
        }

        /// <summary>
        /// 初期化済みか
        /// <para>IOverviewCtrl-Property</para>
        /// </summary>
        public bool IsInitializedControl { get; internal set; }

        /// <summary>
        /// 表示しているか
        /// <para>IOverviewCtrl-Property</para>
        /// </summary>
        public bool Visible
        {
            get { return Visibility == Visibility.Visible; }
            // A false value collapses the control rather than hiding it, so it takes no layout
            // space.
            set
            {
                if (value == true)
                {
                    Visibility = Visibility.Visible;
                }
                else
                {
                    Visibility = Visibility.Collapsed;
                }
            }
        }

        #endregion

        #region constructor

        /// <summary>
        /// Creates the XAML-defined labels only; no data is bound until Initialize runs.
        /// </summary>
        public MsuOverviewModeSwitchControl()
        {
            InitializeComponent();
        }

        #endregion

        #region method

        /// <summary>
        /// カメラOV(に分配される情報のクラス)を指定して、コントロールを初期化し。
        /// <para>IOverviewCtrl-Method</para>
        /// <para>初期化しないカメラOVの場合は、Panelの方で抑止する。</para>      
        /// </summary>
        /// <param name="cna">カメラ共通データ</param>
        /// <param name="panel">OverviewPanel</param>
        public void Initialize(Cnalib cna, IOverviewPanel panel)
        {
            // A second call is a no-op, so changing CameraNo after initializing does not rebind
            // anything until Uninitialize and Initialize run again.
            if (!IsInitializedControl)
            {
                // データ取得
                this.m_cna = cna;
                // The rest of this method reads m_panel and CameraNo, so both must be set before
                // the bindings are built.
                this.m_panel = panel;

                //panel側から基準カメラ番号取得
                this.SetBinding(BasisCameraNoProperty,
                    new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });

                // カメラ電源用
                var fgBindingCameraPower = new MultiBinding
                {
                    Bindings =
                {                    
                    new Binding("Content") { Source = CameraPower , Mode = BindingMode.OneWay },
                    new Binding("BasisValueCameraPower") { Source = m_panel , Mode = BindingMode.OneWay },
                    new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay },
                },
                    ConverterParameter = CameraNo,
                    Converter = new OverviewContentForegroundConverter(),
                    Mode = BindingMode.OneWay,
                };

                // The converter gets this label's content, the panel's basis value for the same
                // item and the basis camera number. ConverterParameter holds CameraNo as it was
                // when Initialize ran, so later changes to CameraNo do not reach it.
                BindingOperations.SetBinding(CameraPower, Control.ForegroundProperty, fgBindingCameraPower);
                // Mirroring Content into CameraPowerValue makes its callback run on every data
                // change, which pushes the new value to the panel when this camera is the basis.
                BindingOperations.SetBinding(this, CameraPowerValueProperty,
                    new Binding("Content") { Source = CameraPower, Mode = BindingMode.OneWay });

                // VF電源用
                var fgBindingVFPower = new MultiBinding
                {
                    Bindings =
                {
                    new Binding("Content") { Source = VFPower , Mode = BindingMode.OneWay },
                    new Binding("BasisValueVFPower") { Source = m_panel , Mode = BindingMode.OneWay },
                    new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay },
                },
                    ConverterParameter = CameraNo,
                    Converter = new OverviewContentForegroundConverter(),
                    Mode = BindingMode.OneWay,
                };

                // Same pattern as CameraPower, using the panel's BasisValueVFPower.
                BindingOperations.SetBinding(VFPower, Control.ForegroundProperty, fgBindingVFPower);
                BindingOperations.SetBinding(this, VFPowerValueProperty,
                    new Binding("Content") { Source = VFPower, Mode = BindingMode.OneWay });

                // Bars用
                var fgBindingBars = new MultiBinding
                {
                    Bindings =
                {
                    new Binding("Content") { Source = Bars , Mode = BindingMode.OneWay },
                    new Binding("BasisValueBars") { Source = m_panel , Mode = BindingMode.OneWay },
                    new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay },
                },
                    ConverterParameter = CameraNo,
                    Converter = new OverviewContentForegroundConverter(),
                    Mode = BindingMode.OneWay,
                };

                // Same pattern, using the panel's BasisValueBars.
                BindingOperations.SetBinding(Bars, Control.ForegroundProperty, fgBindingBars);
                BindingOperations.SetBinding(this, BarsValueProperty,
                    new Binding("Content") { Source = Bars, Mode = BindingMode.OneWay });

                // Test1用
                var fgBindingTest1 = new MultiBinding
                {
                    Bindings =
                {
                    new Binding("Content") { Source = Test1 , Mode = BindingMode.OneWay },
                    new Binding("BasisValueTest1") { Source = m_panel , Mode = BindingMode.OneWay },
                    new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay },
                },
                    ConverterParameter = CameraNo,
                    Converter = new OverviewContentForegroundConverter(),
                    Mode = BindingMode.OneWay,
                };

                // Same pattern, using the panel's BasisValueTest1.
                BindingOperations.SetBinding(Test1, Control.ForegroundProperty, fgBindingTest1);
                BindingOperations.SetBinding(this, Test1ValueProperty,
                    new Binding("Content") { Source = Test1, Mode = BindingMode.OneWay });

                // Test2用
                var fgBindingTest2 = new MultiBinding
                {
                    Bindings =
                {
                    new Binding("Content") { Source = Test2 , Mode = BindingMode.OneWay },
                    new Binding("BasisValueTest2") { Source = m_panel , Mode = BindingMode.OneWay },
                    new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay },
                },
                    ConverterParameter = CameraNo,
                    Converter = new OverviewContentForegroundConverter(),
                    Mode = BindingMode.OneWay,
                };

                // Same pattern, using the panel's BasisValueTest2.
                BindingOperations.SetBinding(Test2, Control.ForegroundProperty, fgBindingTest2);
                BindingOperations.SetBinding(this, Test2ValueProperty,
                    new Binding("Content") { Source = Test2, Mode = BindingMode.OneWay });

                // Runs after the mirror bindings exist, so the first Content values set here
                // already flow into the mirror properties and, for the basis camera, into the
                // panel.
                SetBindingToData();

                // Set last so the guard in Initialize stays open until all bindings are in place.
                IsInitializedControl = true;
            }
        }

        /// <summary>
        /// 初期化解除
        /// <para>IOverviewCtrl-Method</para>
        /// </summary>
        public void Uninitialize()
        {
            // Uninitializing an uninitialized control does nothing.
            if (IsInitializedControl)
            {
                // Fields are reset before the bindings are cleared, and m_panel becomes null, so
                // any mirror callbacks fired while clearing fail the null check in SetBasisValue
                // and write nothing to the panel.
                this.m_clicked = null;
                this.m_cna = null;
                this.m_panel = null;
                m_cameraNo = -1;
                m_basisCameraNo = -1;

                // Clearing the BasisCameraNo binding drops the property back to its default of -1.
                // The cached m_basisCameraNo is already -1, so OnBasisCameraNoChanged finds no
                // difference.
                if (BindingOperations.IsDataBound(this, BasisCameraNoProperty))
                {
                    BindingOperations.ClearBinding(this, BasisCameraNoProperty);
                }
                if (BindingOperations.IsDataBound(CameraPower, Control.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(CameraPower, Control.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, CameraPowerValueProperty))
                {
                    BindingOperations.ClearBinding(this, CameraPowerValueProperty);
                }
                if (BindingOperations.IsDataBound(VFPower, Control.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(VFPower, Control.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, VFPowerValueProperty))
                {
                    BindingOperations.ClearBinding(this, VFPowerValueProperty);
                }
                if (BindingOperations.IsDataBound(Bars, Control.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(Bars, Control.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, BarsValueProperty))
                {
                    BindingOperations.ClearBinding(this, BarsValueProperty);
                }
                if (BindingOperations.IsDataBound(Test1, Control.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(Test1, Control.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, Test1ValueProperty))
                {
                    BindingOperations.ClearBinding(this, Test1ValueProperty);
                }
                if (BindingOperations.IsDataBound(Test2, Control.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(Test2, Control.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, Test2ValueProperty))
                {
                    BindingOperations.ClearBinding(this, Test2ValueProperty);
                }

                // m_cameraNo is already -1 here, so SetBindingToData only clears the five Content
                // bindings and creates none.
                SetBindingToData();

                // Reset last so Initialize can run again.
                IsInitializedControl = false;
            }
        }

        /// <summary>
        /// コールバック設定
        /// <para>IOverviewCtrl-Method</para>
        /// </summary>
        /// <param name="clicked"> コントロールをクリックが確認できた時にコールするコールバック </param>
        public void SetClickCallback(ClickDelegate clicked)
        {
            // Replaces any earlier handler; passing null turns click forwarding off.
            this.m_clicked = clicked;
        }

        /// <summary>
        /// Passes this control as the sender, so the receiver can read CameraNo or PanelId from it.
        /// </summary>
        private void FireClicked()
        {
            if (m_clicked != null)
            {
                m_clicked(this);
            }
        }

        /// <summary>
        /// データバインド設定
        /// </summary>
        private void SetBindingToData()
        {
            // Existing Content bindings are removed first, so a repeated call does not stack
            // bindings and leaves the labels unbound when no camera is set.
            if (BindingOperations.IsDataBound(CameraPower, ContentProperty))
            {
                BindingOperations.ClearBinding(CameraPower, ContentProperty);
            }
            if (BindingOperations.IsDataBound(VFPower, ContentProperty))
            {
                BindingOperations.ClearBinding(VFPower, ContentProperty);
            }
            if (BindingOperations.IsDataBound(Bars, ContentProperty))
            {
                BindingOperations.ClearBinding(Bars, ContentProperty);
            }
            if (BindingOperations.IsDataBound(Test1, ContentProperty))
            {
                BindingOperations.ClearBinding(Test1, ContentProperty);
            }
            if (BindingOperations.IsDataBound(Test2, ContentProperty))
            {
                BindingOperations.ClearBinding(Test2, ContentProperty);
            }

            // Only a non-negative index is checked. m_cameraNo must also be below the length of
            // CnaValueArray.
            if (m_cameraNo >= 0 && m_cna != null)
            {
                // Camera power status goes through its own status converter, while the four mode
                // flags below share the bool-to-string converter.
                BindingOperations.SetBinding(CameraPower, ContentProperty, new Binding("CameraPower")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new CnaCameraPowerStatusValueToStringConverter(),
                });
                BindingOperations.SetBinding(VFPower, ContentProperty, new Binding("ModeVfpwOn")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new CnaBoolValueToStringConverter(),
                });
                BindingOperations.SetBinding(Bars, ContentProperty, new Binding("ModeBarsOn")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new CnaBoolValueToStringConverter(),
                });
                BindingOperations.SetBinding(Test1, ContentProperty, new Binding("ModeTest1On")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new CnaBoolValueToStringConverter(),
                });
                BindingOperations.SetBinding(Test2, ContentProperty, new Binding("ModeTest2On")
                {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new CnaBoolValueToStringConverter(),
                });
            }
        }

        #endregion

        #region property changed

        /// <summary>
        /// Static callback for BasisCameraNoProperty; it works out which control changed and
        /// updates its cache.
        /// </summary>
        private static void OnBasisCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var control = (MsuOverviewModeSwitchControl)obj;
            // Reads the current value, which equals args.NewValue, then compares it with the
            // cached field.
            var basisCamNo = (int)obj.GetValue(BasisCameraNoProperty);
            // Example: the panel's basis changes from camera 2 to camera 3. Every control updates
            // its cache, but only the control with CameraNo 3 passes the test in SetBasisValue and
            // pushes its values.
            if (control.m_basisCameraNo != basisCamNo)
            {
                control.m_basisCameraNo = basisCamNo;

                // Null selects all five items, because the new basis camera's values must all
                // replace the old ones at once.
                control.SetBasisValue(null);
            }
        }

        /// <summary>
        /// Copies this control's current label contents into the panel's basis values. It acts only
        /// when this control's camera is the basis camera and a panel is attached.
        /// </summary>
        private void SetBasisValue(int? globalIndex)
        {
            // Before Initialize, both camera numbers are -1 and would match, so the null check on
            // m_panel is what stops the write.
            if (m_panel != null && m_basisCameraNo == m_cameraNo)
            {
                // Example: when Bars content changes, its mirror callback passes
                // BarsValueProperty.GlobalIndex. Each test fails except the Bars one, so only
                // BasisValueBars is written.
                if (globalIndex == null || globalIndex == CameraPowerValueProperty.GlobalIndex)
                {
                    ((MsuOverviewModeSwitchPanelControl)m_panel).BasisValueCameraPower = (string)CameraPower.Content;
                }
                if (globalIndex == null || globalIndex == VFPowerValueProperty.GlobalIndex)
                {
                    ((MsuOverviewModeSwitchPanelControl)m_panel).BasisValueVFPower = (string)VFPower.Content;
                }
                if (globalIndex == null || globalIndex == BarsValueProperty.GlobalIndex)
                {
                    ((MsuOverviewModeSwitchPanelControl)m_panel).BasisValueBars = (string)Bars.Content;
                }
                if (globalIndex == null || globalIndex == Test1ValueProperty.GlobalIndex)
                {
                    ((MsuOverviewModeSwitchPanelControl)m_panel).BasisValueTest1 = (string)Test1.Content;
                }
                if (globalIndex == null || globalIndex == Test2ValueProperty.GlobalIndex)
                {
                    ((MsuOverviewModeSwitchPanelControl)m_panel).BasisValueTest2 = (string)Test2.Content;
                }
            }
        }

        #endregion

        #region event

        /// <summary>
        /// Hooked on the preview (tunneling) event, so a left-button release anywhere over the
        /// control, including on a label, counts as a click.
        /// </summary>
        private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            FireClicked();
            // Marking the event handled stops the matching bubbling button-up event from reaching
            // the labels and the rest of the element tree.
            e.Handled = true;
        }

        #endregion
    }
}
