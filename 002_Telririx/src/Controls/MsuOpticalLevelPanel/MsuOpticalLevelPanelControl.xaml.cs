/*
 * Builds a WPF panel that shows optical levels and fibre reflection states for one entry of the
 * shared Cnalib value array. The constructor wires one binding per displayed element to properties
 * of CnaValueArray[PanelCameraNo], and multi-value converters turn those raw values into brushes,
 * bar levels and label text. Two of the control's own dependency properties are bound as well.
 * DiagnosisStatus recolours the panel background through its change callback, and
 * SeparateCameraForm switches which of the two level layouts, NomalLevel or MinilLevel, is
 * visible. Scanning is set from outside and only recolours the border, and every binding is built
 * once, so the source entry stays fixed for the control's lifetime.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using Telririx.Controls.MsuItem;
using Telririx.Controls.MsuOpticalLevelBar;

namespace Telririx.Controls.MsuOpticalLevelPanel
{
    /// <summary>
    /// MsuOpticalLevelPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuOpticalLevelPanelControl : UserControl
    {
        #region 依存関係プロパティ

        /// <summary>
        /// カメラ診断状態プロパティの定義。
        /// </summary>
        public static readonly DependencyProperty DiagnosisStatusProperty =
            DependencyProperty.Register("DiagnosisStatus", typeof(DiagnosisStatus), typeof(MsuOpticalLevelPanelControl), new PropertyMetadata(OnDiagnosisStatusChanged));

        /// <summary>
        /// カメラ切離し形式プロパティの定義。
        /// </summary>
        public static readonly DependencyProperty SeparateCameraFormProperty =
            DependencyProperty.Register("SeparateCameraForm", typeof(bool), typeof(MsuOpticalLevelPanelControl), new PropertyMetadata(OnSeparateCameraFormChanged));

        /// <summary>
        /// カメラ診断状態プロパティが変更された時に発生するイベント。
        /// </summary>
        private static void OnDiagnosisStatusChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // The property is registered with this control as owner, so the property system only
            // calls back with an instance of this class and the cast holds. The callback is static
            // and shared by every panel, so it must act only through the instance passed in.
            var oopl = (MsuOpticalLevelPanelControl)obj;
            // Reads the current effective value with GetValue instead of args.NewValue; both give
            // the same value here. The callback fires only when the value changes, so if the first
            // value the binding produces is the enum's zero value, the background stays untouched
            // until a different status arrives.
            var pressStatus = (DiagnosisStatus)obj.GetValue(DiagnosisStatusProperty);
            switch (pressStatus)
            {
                // PassedInvalid and IncompatibleSpeed fall through to the same case. For example,
                // a status of IncompatibleSpeed paints bdPanel with LevelWarningOnBrush.
                case DiagnosisStatus.DIAG_NG:
                case DiagnosisStatus.DIAG_ALL_REQ:
                    // FindResource searches the application resources and throws if the key is
                    // absent. The cast also throws if the resource is not a SolidColorBrush, so
                    // all three keys used here must stay defined as solid brushes.
                    oopl.bdPanel.Background = (SolidColorBrush)Application.Current.FindResource("LevelWarningOnBrush");
                    break;
                case DiagnosisStatus.DIAG_CARE:
                    // Invalid alone gets the care brush, which is kept distinct from the warning
                    // brush above.
                    oopl.bdPanel.Background = (SolidColorBrush)Application.Current.FindResource("LevelCareOnBrush");
                    break;
                default:
                    // Every other status value returns the panel to brushExpanderBackground. The
                    // Scanning setter uses the same brush for an unhighlighted border.
                    oopl.bdPanel.Background = (SolidColorBrush)Application.Current.FindResource("brushExpanderBackground");
                    break;
            }
        }

        /// <summary>
        /// カメラ切離し形式プロパティが変更された時に発生するイベント。
        /// </summary>
        private static void OnSeparateCameraFormChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // Runs when the SeparateCameraForm binding set up in the constructor produces a new
            // value, and leaves exactly one of NomalLevel and MinilLevel visible. Collapsed,
            // unlike Hidden, also frees the space the hidden layout would take. The property
            // defaults to false and the callback runs only on change, so a first value of false
            // skips this code and both elements keep their existing visibility until true arrives.
            var oopl = (MsuOpticalLevelPanelControl)obj;
            // カメラ切離し形式が真の場合には
            if ((bool)obj.GetValue(SeparateCameraFormProperty))
            {
                // 通常方式を非表示に
                oopl.NomalLevel.Visibility = Visibility.Collapsed;
                // カメラ切離し形式を表示に
                oopl.MinilLevel.Visibility = Visibility.Visible;
            }
            else
            {
                // カメラ切離し形式を非表示に
                oopl.MinilLevel.Visibility = Visibility.Collapsed;
                // 通常方式を表示に
                oopl.NomalLevel.Visibility = Visibility.Visible;
            }
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// CnaLib用プロパティ。
        /// CncLibのインスタンスへの参照を保持する。
        /// </summary>
        public Cnalib Cna { get; internal set; }

        /// <summary>
        /// CameraNoプロパティ。
        /// CameraNoを保持する。
        /// </summary>
        public int PanelCameraNo { get; internal set; }

        /// <summary>
        /// 走査中プロパティ。
        /// 走査中かどうかを保持する。
        /// </summary>
        private bool m_bScanning;
        /// <summary>
        /// This is a plain CLR property with no change notification, so bindings that read it are
        /// not updated when it changes. Callers set it directly to mark this panel as the one being
        /// scanned.
        /// </summary>
        public bool Scanning
        {
            get
            {
                return this.m_bScanning;
            }
            set
            {
                // The field is stored before the brush is chosen. The brush is reapplied on every
                // set, even when the value did not change.
                this.m_bScanning = value;

                if (this.m_bScanning)
                {
                    // This is the highlight border for the panel being scanned. The key must
                    // resolve to a SolidColorBrush or the cast throws.
                    this.bdPanel.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushOptLevelScanSelect");
                }
                else
                {
                    // When not scanning, the border uses brushExpanderBackground, which is also
                    // the fallback background chosen in OnDiagnosisStatusChanged. So while that
                    // fallback status applies, the border blends into the panel.
                    this.bdPanel.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushExpanderBackground");
                }
            }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="cna"></param>
        /// <param name="cameraNo"></param>
        public MsuOpticalLevelPanelControl(Cnalib cna, int cameraNo)
        {
            // InitializeComponent must run first because it creates the named elements (itmCamNo,
            // bdPanel, the labels, arrows and bars) that every statement below dereferences. The
            // later binding of DiagnosisStatus can also invoke its callback, which touches
            // bdPanel.
            InitializeComponent();

            // プロパティ初期化
            Cna = cna;
            // Cna and PanelCameraNo are read as binding sources only here. Every binding below
            // holds the CnaValueArray entry object itself, so later changes to these properties
            // through their internal setters do not retarget any binding.
            PanelCameraNo = cameraNo;
            // LayoutTransform, unlike RenderTransform, is applied before layout, so the camera
            // number item both draws and takes space at 37% of its size. For example, an item
            // measured at 100 by 40 occupies 37 by 14.8.
            this.itmCamNo.LayoutTransform = new ScaleTransform(0.37, 0.37);
            //CameraNoバインディング
            if (this.PanelCameraNo == 0)
            {
                // Camera number 0 is handled separately: the shown number is derived from two
                // fields of entry 0 instead of being fixed. Any earlier binding on CameraNo is
                // removed first, so the one built here is the only source.
                if (BindingOperations.IsDataBound(this.itmCamNo, MsuCameraNoItemControl.CameraNoProperty))
                {
                    BindingOperations.ClearBinding(this.itmCamNo, MsuCameraNoItemControl.CameraNoProperty);
                }
                // The converter receives the two values in the listed order, CcuCameraNo then
                // ChuCameraNo, so swapping the child bindings changes what it is given. Both
                // children use entry 0, which in this branch is also CnaValueArray[PanelCameraNo].
                MultiBinding cameraNoBinding = new MultiBinding
                {
                    Bindings =
                    {
                        new Binding
                        {
                            Source = Cna.CnaValueArray[0], // ccuCameraNo
                            Path = new PropertyPath("CcuCameraNo"),
                            Mode = BindingMode.OneWay
                        },
                        new Binding
                        {
                            Source = Cna.CnaValueArray[0], // chuCameraNo
                            Path = new PropertyPath("ChuCameraNo"),
                            Mode = BindingMode.OneWay
                        }
                    },
                    Converter = new BridgeCameraNoMultiValueConverter(),
                    Mode = BindingMode.OneWay
                };
                // From here on, the shown number follows entry 0 whenever either camera number
                // field raises a change notification.
                BindingOperations.SetBinding(this.itmCamNo, MsuCameraNoItemControl.CameraNoProperty, cameraNoBinding);
            }
            else
            {
                // For any other camera number, the value is set once as a local value and this
                // control never updates it.
                this.itmCamNo.CameraNo = cameraNo;
            }

            //CameraNoColorバインディング
            Binding cameraNoColorBinding = new Binding
            {
                Source = Cna.CnaValueArray[PanelCameraNo], // ConnectManage
                Path = new PropertyPath("Connect"),
                Mode = BindingMode.OneWay,
                Converter = new ConnectToCameraNoFgBrushConverter()
            };
            // This binding is applied in both branches: the number's colour follows the entry's
            // Connect value through ConnectToCameraNoFgBrushConverter, however the number itself
            // is supplied.
            BindingOperations.SetBinding(this.itmCamNo, MsuCameraNoItemControl.CameraNoColorProperty, cameraNoColorBinding);

            //nameCam Foregroundバインディング
            if (BindingOperations.IsDataBound(this.nameCam, ForegroundProperty))
            {
                // The same clear-then-set pattern repeats for each element below: if the property
                // is already bound, the old binding is dropped before the new MultiBinding is
                // attached.
                BindingOperations.ClearBinding(this.nameCam, ForegroundProperty);
            }

            // Sets the label foreground for the camera-side level. The converter gets four values
            // in a fixed order: the level itself, ChuCableDiagnosisStatus, CcuDiagnosisStatus and
            // CcuFiber. The same last three inputs recur in every label and arrow binding below,
            // so changing this converter affects all of them.
            MultiBinding nameCamMultiBinding = new MultiBinding
            {
                Bindings =
                {
                    new Binding
                    {
                        // Each child binding names its source object directly, so no DataContext
                        // is involved. Updates arrive only if the entry raises change
                        // notifications for the named property.
                        Source = Cna.CnaValueArray[PanelCameraNo], // ChuOpticalLevel
                        Path = new PropertyPath("ChuOpticalLevel"),
                        Mode = BindingMode.OneWay
                    },
                    new Binding
                    {
                        Source = Cna.CnaValueArray[PanelCameraNo], // ChuCableDiagnosisStatus
                        Path = new PropertyPath("ChuCableDiagnosisStatus"),
                        Mode = BindingMode.OneWay
                    },
                    new Binding
                    {
                        Source = Cna.CnaValueArray[PanelCameraNo], // CcuDiagnosisStatus
                        Path = new PropertyPath("CcuDiagnosisStatus"),
                        Mode = BindingMode.OneWay
                    },
                    new Binding
                    {
                        Source = Cna.CnaValueArray[PanelCameraNo], // CcuFiber
                        Path = new PropertyPath("CcuFiber"),
                        Mode = BindingMode.OneWay
                    }
                },
                Converter = new OpticalLevelToLabelFgBrushMultiValueConverter(),
                Mode = BindingMode.OneWay
            };
            // A OneWay MultiBinding re-runs the converter whenever any one of its four inputs
            // changes, so a status change alone recolours the label even while the level stays
            // steady.
            BindingOperations.SetBinding(this.nameCam, ForegroundProperty, nameCamMultiBinding);

            //nameCCu Foregroundバインディング
            if (BindingOperations.IsDataBound(this.nameCcu, ForegroundProperty))
            {
                BindingOperations.ClearBinding(this.nameCcu, ForegroundProperty);
            }

            // Mirrors the camera label for the control-unit side. The inputs and converter are
            // identical, except that the first value is CcuOpticalLevel instead of
            // ChuOpticalLevel.
            MultiBinding nameCcuMultiBinding = new MultiBinding
            {
                Bindings =
                {
                    new Binding
                    {
                        Source = Cna.CnaValueArray[PanelCameraNo], // CcuOpticalLevel
                        Path = new PropertyPath("CcuOpticalLevel"),
                        Mode = BindingMode.OneWay
                    },
                    new Binding
                    {
                        Source = Cna.CnaValueArray[PanelCameraNo], // ChuCableDiagnosisStatus
                        Path = new PropertyPath("ChuCableDiagnosisStatus"),
                        Mode = BindingMode.OneWay
                    },
                    new Binding
                    {
                        Source = Cna.CnaValueArray[PanelCameraNo], // CcuDiagnosisStatus
                        Path = new PropertyPath("CcuDiagnosisStatus"),
                        Mode = BindingMode.OneWay
                    },
                    new Binding
                    {
                        Source = Cna.CnaValueArray[PanelCameraNo], // CcuFiber
                        Path = new PropertyPath("CcuFiber"),
                        Mode = BindingMode.OneWay
                    }
                },
                Converter = new OpticalLevelToLabelFgBrushMultiValueConverter(),
                Mode = BindingMode.OneWay
            };
            // nameCam and nameCcu share converter logic, so their colours can differ only through
            // the level passed first.
            BindingOperations.SetBinding(this.nameCcu, ForegroundProperty, nameCcuMultiBinding);

            //nameCamBpu Foregroundバインディング
            if (BindingOperations.IsDataBound(this.nameCamBpu, ForegroundProperty))
            {
                BindingOperations.ClearBinding(this.nameCamBpu, ForegroundProperty);
            }

            // The relay label uses BpuOpticalLevelToLabelFgBrushMultiValueConverter, which takes
            // five values: the relay's sent and received levels first, then the three shared
            // status inputs. The converter reads by position, so the two levels must stay ahead of
            // the statuses.
            MultiBinding nameCamBpuMultiBinding = new MultiBinding
            {
                Bindings =
                {
                    new Binding
                    {
                        Source = Cna.CnaValueArray[PanelCameraNo], // BpuSentOpticalLevel
                        Path = new PropertyPath("BpuSentOpticalLevel"),
                        Mode = BindingMode.OneWay
                    },
                    new Binding
                    {
                        Source = Cna.CnaValueArray[PanelCameraNo], // BpuRcvOpticalLevel
                        Path = new PropertyPath("BpuRcvOpticalLevel"),
                        Mode = BindingMode.OneWay
                    },
                    new Binding
                    {
                        Source = Cna.CnaValueArray[PanelCameraNo], // ChuCableDiagnosisStatus
                        Path = new PropertyPath("ChuCableDiagnosisStatus"),
                        Mode = BindingMode.OneWay
                    },
                    new Binding
                    {
                        Source = Cna.CnaValueArray[PanelCameraNo], // CcuDiagnosisStatus
                        Path = new PropertyPath("CcuDiagnosisStatus"),
                        Mode = BindingMode.OneWay
                    },
                    new Binding
                    {
                        Source = Cna.CnaValueArray[PanelCameraNo], // CcuFiber
                        Path = new PropertyPath("CcuFiber"),
                        Mode = BindingMode.OneWay
                    }
                },
                Converter = new BpuOpticalLevelToLabelFgBrushMultiValueConverter(),
                Mode = BindingMode.OneWay
            };
            BindingOperations.SetBinding(this.nameCamBpu, ForegroundProperty, nameCamBpuMultiBinding);

            //nameBpuCcu Foregroundバインディング
            if (BindingOperations.IsDataBound(this.nameBpuCcu, ForegroundProperty))
            {
                BindingOperations.ClearBinding(this.nameBpuCcu, ForegroundProperty);
            }

            // Uses the same five-input converter as nameCamBpu, but the two leading levels here
            // are ChuOpticalLevel and CcuOpticalLevel, the same levels used by nameCam and
            // nameCcu.
            MultiBinding nameBpuCcuMultiBinding = new MultiBinding
            {
                Bindings =
                {
                    new Binding
                    {
                        Source = Cna.CnaValueArray[PanelCameraNo], // ChuOpticalLevel
                        Path = new PropertyPath("ChuOpticalLevel"),
                        Mode = BindingMode.OneWay
                    },
                    new Binding
                    {
                        Source = Cna.CnaValueArray[PanelCameraNo], // CcuOpticalLevel
                        Path = new PropertyPath("CcuOpticalLevel"),
                        Mode = BindingMode.OneWay
                    },
                    new Binding
                    {
                        Source = Cna.CnaValueArray[PanelCameraNo], // ChuCableDiagnosisStatus
                        Path = new PropertyPath("ChuCableDiagnosisStatus"),
                        Mode = BindingMode.OneWay
                    },
                    new Binding
                    {
                        Source = Cna.CnaValueArray[PanelCameraNo], // CcuDiagnosisStatus
                        Path = new PropertyPath("CcuDiagnosisStatus"),
                        Mode = BindingMode.OneWay
                    },
                    new Binding
                    {
                        Source = Cna.CnaValueArray[PanelCameraNo], // CcuFiber
                        Path = new PropertyPath("CcuFiber"),
                        Mode = BindingMode.OneWay
                    }
                },
                Converter = new BpuOpticalLevelToLabelFgBrushMultiValueConverter(),
                Mode = BindingMode.OneWay
            };
            BindingOperations.SetBinding(this.nameBpuCcu, ForegroundProperty, nameBpuCcuMultiBinding);

            //Arrow1 Foregroundバインディング
            if (BindingOperations.IsDataBound(this.Arrow1, ForegroundProperty))
            {
                BindingOperations.ClearBinding(this.Arrow1, ForegroundProperty);
            }

            // The four arrows reuse the single-level label converter, and each arrow's colour
            // follows one level: Arrow1 BpuSentOpticalLevel, Arrow2 BpuRcvOpticalLevel, Arrow3
            // ChuOpticalLevel and Arrow4 CcuOpticalLevel. Each level is followed by the three
            // shared status inputs.
            MultiBinding Arrow1MultiBinding = new MultiBinding
            {
                Bindings =
                {
                    new Binding
                    {
                        Source = Cna.CnaValueArray[PanelCameraNo], // BpuSentOpticalLevel
                        Path = new PropertyPath("BpuSentOpticalLevel"),
                        Mode = BindingMode.OneWay
                    },
                    new Binding
                    {
                        Source = Cna.CnaValueArray[PanelCameraNo], // ChuCableDiagnosisStatus
                        Path = new PropertyPath("ChuCableDiagnosisStatus"),
                        Mode = BindingMode.OneWay
                    },
                    new Binding
                    {
                        Source = Cna.CnaValueArray[PanelCameraNo], // CcuDiagnosisStatus
                        Path = new PropertyPath("CcuDiagnosisStatus"),
                        Mode = BindingMode.OneWay
                    },
                    new Binding
                    {
                        Source = Cna.CnaValueArray[PanelCameraNo], // CcuFiber
                        Path = new PropertyPath("CcuFiber"),
                        Mode = BindingMode.OneWay
                    }
                },
                Converter = new OpticalLevelToLabelFgBrushMultiValueConverter(),
                Mode = BindingMode.OneWay
            };
            BindingOperations.SetBinding(this.Arrow1, ForegroundProperty, Arrow1MultiBinding);

            //Arrow2 Foregroundバインディング
            if (BindingOperations.IsDataBound(this.Arrow2, ForegroundProperty))
            {
                BindingOperations.ClearBinding(this.Arrow2, ForegroundProperty);
            }

            // Arrow2 differs from Arrow1 only in its first input, BpuRcvOpticalLevel.
            MultiBinding Arrow2MultiBinding = new MultiBinding
            {
                Bindings =
                {
                    new Binding
                    {
                        Source = Cna.CnaValueArray[PanelCameraNo], // BpuRcvOpticalLevel
                        Path = new PropertyPath("BpuRcvOpticalLevel"),
                        Mode = BindingMode.OneWay
                    },
                    new Binding
                    {
                        Source = Cna.CnaValueArray[PanelCameraNo], // ChuCableDiagnosisStatus
                        Path = new PropertyPath("ChuCableDiagnosisStatus"),
                        Mode = BindingMode.OneWay
                    },
                    new Binding
                    {
                        Source = Cna.CnaValueArray[PanelCameraNo], // CcuDiagnosisStatus
                        Path = new PropertyPath("CcuDiagnosisStatus"),
                        Mode = BindingMode.OneWay
                    },
                    new Binding
                    {
                        Source = Cna.CnaValueArray[PanelCameraNo], // CcuFiber
                        Path = new PropertyPath("CcuFiber"),
                        Mode = BindingMode.OneWay
                    }
                },
                Converter = new OpticalLevelToLabelFgBrushMultiValueConverter(),
                Mode = BindingMode.OneWay
            };
            BindingOperations.SetBinding(this.Arrow2, ForegroundProperty, Arrow2MultiBinding);

            //Arrow3 Foregroundバインディング
            if (BindingOperations.IsDataBound(this.Arrow3, ForegroundProperty))
            {
                BindingOperations.ClearBinding(this.Arrow3, ForegroundProperty);
            }

            // Arrow3 receives the same inputs as nameCam, in the same order and through the same
            // converter type.
            MultiBinding Arrow3MultiBinding = new MultiBinding
            {
                Bindings =
                {
                    new Binding
                    {
                        Source = Cna.CnaValueArray[PanelCameraNo], // ChuOpticalLevel
                        Path = new PropertyPath("ChuOpticalLevel"),
                        Mode = BindingMode.OneWay
                    },
                    new Binding
                    {
                        Source = Cna.CnaValueArray[PanelCameraNo], // ChuCableDiagnosisStatus
                        Path = new PropertyPath("ChuCableDiagnosisStatus"),
                        Mode = BindingMode.OneWay
                    },
                    new Binding
                    {
                        Source = Cna.CnaValueArray[PanelCameraNo], // CcuDiagnosisStatus
                        Path = new PropertyPath("CcuDiagnosisStatus"),
                        Mode = BindingMode.OneWay
                    },
                    new Binding
                    {
                        Source = Cna.CnaValueArray[PanelCameraNo], // CcuFiber
                        Path = new PropertyPath("CcuFiber"),
                        Mode = BindingMode.OneWay
                    }
                },
                Converter = new OpticalLevelToLabelFgBrushMultiValueConverter(),
                Mode = BindingMode.OneWay
            };
            BindingOperations.SetBinding(this.Arrow3, ForegroundProperty, Arrow3MultiBinding);

            //Arrow4 Foregroundバインディング
            if (BindingOperations.IsDataBound(this.Arrow4, ForegroundProperty))
            {
                BindingOperations.ClearBinding(this.Arrow4, ForegroundProperty);
            }

            // Arrow4 likewise receives exactly the inputs of nameCcu.
            MultiBinding Arrow4MultiBinding = new MultiBinding
            {
                Bindings =
                {
                    new Binding
                    {
                        Source = Cna.CnaValueArray[PanelCameraNo], // CcuOpticalLevel
                        Path = new PropertyPath("CcuOpticalLevel"),
                        Mode = BindingMode.OneWay
                    },
                    new Binding
                    {
                        Source = Cna.CnaValueArray[PanelCameraNo], // ChuCableDiagnosisStatus
                        Path = new PropertyPath("ChuCableDiagnosisStatus"),
                        Mode = BindingMode.OneWay
                    },
                    new Binding
                    {
                        Source = Cna.CnaValueArray[PanelCameraNo], // CcuDiagnosisStatus
                        Path = new PropertyPath("CcuDiagnosisStatus"),
                        Mode = BindingMode.OneWay
                    },
                    new Binding
                    {
                        Source = Cna.CnaValueArray[PanelCameraNo], // CcuFiber
                        Path = new PropertyPath("CcuFiber"),
                        Mode = BindingMode.OneWay
                    }
                },
                Converter = new OpticalLevelToLabelFgBrushMultiValueConverter(),
                Mode = BindingMode.OneWay
            };
            BindingOperations.SetBinding(this.Arrow4, ForegroundProperty, Arrow4MultiBinding);

            //DiagnosisStatusバインディング
            if (BindingOperations.IsDataBound(this, DiagnosisStatusProperty))
            {
                // This binding targets the control's own DiagnosisStatus property, so each new
                // value reaches the change callback that recolours bdPanel. Clearing first keeps a
                // single source for that property.
                BindingOperations.ClearBinding(this, DiagnosisStatusProperty);
            }

            // The inputs come in this order: Connect, CcuDiagnosisStatus, ChuCableDiagnosisStatus.
            // The two statuses arrive in the reverse of their order in the label bindings, so
            // DiagnosisStatusMultiValueConverter must be read with this order in mind. Its result
            // must be a DiagnosisStatus for the property to accept it.
            MultiBinding diagnosisMultiBinding = new MultiBinding
            {
                Bindings =
                {
                    new Binding
                    {
                        Source = Cna.CnaValueArray[PanelCameraNo], // ConnectManage
                        Path = new PropertyPath("Connect"),
                        Mode = BindingMode.OneWay
                    },
                    new Binding
                    {
                        Source = Cna.CnaValueArray[PanelCameraNo], // CcuDiagnosisStatus
                        Path = new PropertyPath("CcuDiagnosisStatus"),
                        Mode = BindingMode.OneWay
                    },
                    new Binding
                    {
                        Source = Cna.CnaValueArray[PanelCameraNo], // ChuCableDiagnosisStatus
                        Path = new PropertyPath("ChuCableDiagnosisStatus"),
                        Mode = BindingMode.OneWay
                    }
                },
                Converter = new DiagnosisStatusMultiValueConverter(),
                Mode = BindingMode.OneWay
            };
            // The data path is: entry fields, then the converter, then DiagnosisStatus, then
            // OnDiagnosisStatusChanged, then bdPanel.Background. No other code in this class
            // assigns the panel background.
            BindingOperations.SetBinding(this, DiagnosisStatusProperty, diagnosisMultiBinding);

            //CamLevel Levelバインディング
            if (BindingOperations.IsDataBound(this.CamLevel, MsuOpticalLevelBarControl.LevelProperty))
            {
                BindingOperations.ClearBinding(this.CamLevel, MsuOpticalLevelBarControl.LevelProperty);
            }

            // Each level bar takes four inputs in a fixed order: Connect, an optical level,
            // CcuFiber and a reflection level, all through OpticalLevelBarMultiValueConverter into
            // the bar's Level. CamLevel pairs ChuOpticalLevel with ChuReflectionLevel.
            MultiBinding CamLevelOpacityMB = new MultiBinding
            {
                Bindings =
                {
                    new Binding
                    {
                        Source = Cna.CnaValueArray[PanelCameraNo], //ConnectManage
                        Path = new PropertyPath("Connect"),
                        Mode = BindingMode.OneWay
                    },
                    new Binding
                    {
                        Source = Cna.CnaValueArray[PanelCameraNo], //ChuOpticalLevel
                        Path = new PropertyPath("ChuOpticalLevel"),
                        Mode = BindingMode.OneWay
                    },
                    new Binding
                    {
                        Source = Cna.CnaValueArray[PanelCameraNo], //CcuFiber
                        Path = new PropertyPath("CcuFiber"),
                        Mode = BindingMode.OneWay
                    },
                    new Binding
                    {
                        Source = Cna.CnaValueArray[PanelCameraNo], //ChuReflectionLevel
                        Path = new PropertyPath("ChuReflectionLevel"),
                        Mode = BindingMode.OneWay
                    }
                },
                Converter = new OpticalLevelBarMultiValueConverter(),
                Mode = BindingMode.OneWay
            };
            // Unlike the labels, the bars take Connect and no diagnosis status, so a bar reacts to
            // connection changes but never to status changes.
            BindingOperations.SetBinding(this.CamLevel, MsuOpticalLevelBarControl.LevelProperty, CamLevelOpacityMB);

            //CcuLevel Levelバインディング
            if (BindingOperations.IsDataBound(this.CcuLevel, MsuOpticalLevelBarControl.LevelProperty))
            {
                BindingOperations.ClearBinding(this.CcuLevel, MsuOpticalLevelBarControl.LevelProperty);
            }

            // CcuLevel is the control-unit counterpart and pairs CcuOpticalLevel with
            // CcuReflectionLevel.
            MultiBinding CcuLevelOpacityMB = new MultiBinding
            {
                Bindings =
                {
                    new Binding
                    {
                        Source = Cna.CnaValueArray[PanelCameraNo], //ConnectManage
                        Path = new PropertyPath("Connect"),
                        Mode = BindingMode.OneWay
                    },
                    new Binding
                    {
                        Source = Cna.CnaValueArray[PanelCameraNo], //CcuOpticalLevel
                        Path = new PropertyPath("CcuOpticalLevel"),
                        Mode = BindingMode.OneWay
                    },
                    new Binding
                    {
                        Source = Cna.CnaValueArray[PanelCameraNo], //CcuFiber
                        Path = new PropertyPath("CcuFiber"),
                        Mode = BindingMode.OneWay
                    },
                    new Binding
                    {
                        Source = Cna.CnaValueArray[PanelCameraNo], //CcuReflectionLevel
                        Path = new PropertyPath("CcuReflectionLevel"),
                        Mode = BindingMode.OneWay
                    }
                },
                Converter = new OpticalLevelBarMultiValueConverter(),
                Mode = BindingMode.OneWay
            };
            BindingOperations.SetBinding(this.CcuLevel, MsuOpticalLevelBarControl.LevelProperty, CcuLevelOpacityMB);

            //lblCable Contentバインディング
            Binding lblCableContentB = new Binding
            {
                Source = Cna.CnaValueArray[PanelCameraNo], // CcuDiagnosisStatus
                Path = new PropertyPath("CcuDiagnosisStatus"),
                Mode = BindingMode.OneWay,
                Converter = new OpticalLevelCableErrorConverter()
            };
            // This is a single Binding rather than a MultiBinding: the cable label's content
            // depends only on CcuDiagnosisStatus through OpticalLevelCableErrorConverter. This
            // label and the reflection labels at the end have no prior ClearBinding, and
            // SetBinding replaces any existing binding on the property.
            BindingOperations.SetBinding(this.lblCable, ContentControl.ContentProperty, lblCableContentB);

            //BpuCamLevel Levelバインディング
            if (BindingOperations.IsDataBound(this.BpuCamLevel, MsuOpticalLevelMiniBarControl.LevelProperty))
            {
                BindingOperations.ClearBinding(this.BpuCamLevel, MsuOpticalLevelMiniBarControl.LevelProperty);
            }

            // The four mini bars bind MsuOpticalLevelMiniBarControl.LevelProperty with the same
            // converter and input order as the full bars. BpuCamLevel pairs BpuSentOpticalLevel
            // with ChuReflectionLevel.
            MultiBinding BpuCamLevelOpacityMB = new MultiBinding
            {
                Bindings =
                {
                    new Binding
                    {
                        Source = Cna.CnaValueArray[PanelCameraNo], //ConnectManage
                        Path = new PropertyPath("Connect"),
                        Mode = BindingMode.OneWay
                    },
                    new Binding
                    {
                        Source = Cna.CnaValueArray[PanelCameraNo], //BpuSentOpticalLevel
                        Path = new PropertyPath("BpuSentOpticalLevel"),
                        Mode = BindingMode.OneWay
                    },
                    new Binding
                    {
                        Source = Cna.CnaValueArray[PanelCameraNo], //CcuFiber
                        Path = new PropertyPath("CcuFiber"),
                        Mode = BindingMode.OneWay
                    },
                    new Binding
                    {
                        Source = Cna.CnaValueArray[PanelCameraNo], //ChuReflectionLevel
                        Path = new PropertyPath("ChuReflectionLevel"),
                        Mode = BindingMode.OneWay
                    }
                },
                Converter = new OpticalLevelBarMultiValueConverter(),
                Mode = BindingMode.OneWay
            };
            BindingOperations.SetBinding(this.BpuCamLevel, MsuOpticalLevelMiniBarControl.LevelProperty, BpuCamLevelOpacityMB);

            //CamBpuLevel Levelバインディング
            if (BindingOperations.IsDataBound(this.CamBpuLevel, MsuOpticalLevelMiniBarControl.LevelProperty))
            {
                BindingOperations.ClearBinding(this.CamBpuLevel, MsuOpticalLevelMiniBarControl.LevelProperty);
            }

            // CamBpuLevel pairs BpuRcvOpticalLevel with BpuChuReflectionLevel. It is the only bar
            // whose reflection input comes from that field.
            MultiBinding CamBpuOpacityMB = new MultiBinding
            {
                Bindings =
                {
                    new Binding
                    {
                        Source = Cna.CnaValueArray[PanelCameraNo], //ConnectManage
                        Path = new PropertyPath("Connect"),
                        Mode = BindingMode.OneWay
                    },
                    new Binding
                    {
                        Source = Cna.CnaValueArray[PanelCameraNo], //BpuRcvOpticalLevel
                        Path = new PropertyPath("BpuRcvOpticalLevel"),
                        Mode = BindingMode.OneWay
                    },
                    new Binding
                    {
                        Source = Cna.CnaValueArray[PanelCameraNo], //CcuFiber
                        Path = new PropertyPath("CcuFiber"),
                        Mode = BindingMode.OneWay
                    },
                    new Binding
                    {
                        Source = Cna.CnaValueArray[PanelCameraNo], //BpuChuReflectionLevel
                        Path = new PropertyPath("BpuChuReflectionLevel"),
                        Mode = BindingMode.OneWay
                    }
                },
                Converter = new OpticalLevelBarMultiValueConverter(),
                Mode = BindingMode.OneWay
            };
            BindingOperations.SetBinding(this.CamBpuLevel, MsuOpticalLevelMiniBarControl.LevelProperty, CamBpuOpacityMB);

            //CcuBpu Levelバインディング
            if (BindingOperations.IsDataBound(this.CcuBpuLevel, MsuOpticalLevelMiniBarControl.LevelProperty))
            {
                BindingOperations.ClearBinding(this.CcuBpuLevel, MsuOpticalLevelMiniBarControl.LevelProperty);
            }

            // CcuBpuLevel pairs ChuOpticalLevel with BpuCcuReflectionLevel, so it shares its level
            // input with CamLevel but not its reflection input.
            MultiBinding CcuBpuOpacityMB = new MultiBinding
            {
                Bindings =
                {
                    new Binding
                    {
                        Source = Cna.CnaValueArray[PanelCameraNo], //ConnectManage
                        Path = new PropertyPath("Connect"),
                        Mode = BindingMode.OneWay
                    },
                    new Binding
                    {
                        Source = Cna.CnaValueArray[PanelCameraNo], //ChuOpticalLevel
                        Path = new PropertyPath("ChuOpticalLevel"),
                        Mode = BindingMode.OneWay
                    },
                    new Binding
                    {
                        Source = Cna.CnaValueArray[PanelCameraNo], //CcuFiber
                        Path = new PropertyPath("CcuFiber"),
                        Mode = BindingMode.OneWay
                    },
                    new Binding
                    {
                        Source = Cna.CnaValueArray[PanelCameraNo], //BpuCcuReflectionLevel
                        Path = new PropertyPath("BpuCcuReflectionLevel"),
                        Mode = BindingMode.OneWay
                    }
                },
                Converter = new OpticalLevelBarMultiValueConverter(),
                Mode = BindingMode.OneWay
            };
            BindingOperations.SetBinding(this.CcuBpuLevel, MsuOpticalLevelMiniBarControl.LevelProperty, CcuBpuOpacityMB);

            //BpuCcu Levelバインディング
            if (BindingOperations.IsDataBound(this.BpuCcuLevel, MsuOpticalLevelMiniBarControl.LevelProperty))
            {
                BindingOperations.ClearBinding(this.BpuCcuLevel, MsuOpticalLevelMiniBarControl.LevelProperty);
            }

            // BpuCcuLevel takes exactly the inputs of CcuLevel (Connect, CcuOpticalLevel,
            // CcuFiber, CcuReflectionLevel), so both bars get the same Level value in their
            // respective bar controls.
            MultiBinding BpuCcuOpacityMB = new MultiBinding
            {
                Bindings =
                {
                    new Binding
                    {
                        Source = Cna.CnaValueArray[PanelCameraNo], //ConnectManage
                        Path = new PropertyPath("Connect"),
                        Mode = BindingMode.OneWay
                    },
                    new Binding
                    {
                        Source = Cna.CnaValueArray[PanelCameraNo], //CcuOpticalLevel
                        Path = new PropertyPath("CcuOpticalLevel"),
                        Mode = BindingMode.OneWay
                    },
                    new Binding
                    {
                        Source = Cna.CnaValueArray[PanelCameraNo], //CcuFiber
                        Path = new PropertyPath("CcuFiber"),
                        Mode = BindingMode.OneWay
                    },
                    new Binding
                    {
                        Source = Cna.CnaValueArray[PanelCameraNo], //CcuReflectionLevel
                        Path = new PropertyPath("CcuReflectionLevel"),
                        Mode = BindingMode.OneWay
                    }
                },
                Converter = new OpticalLevelBarMultiValueConverter(),
                Mode = BindingMode.OneWay
            };
            BindingOperations.SetBinding(this.BpuCcuLevel, MsuOpticalLevelMiniBarControl.LevelProperty, BpuCcuOpacityMB);

            //SeparateCameraFormバインディング
            if (BindingOperations.IsDataBound(this, SeparateCameraFormProperty))
            {
                // This binding drives the layout switch: its result lands in SeparateCameraForm,
                // and OnSeparateCameraFormChanged then toggles NomalLevel and MinilLevel. Clearing
                // first leaves one source for the property.
                BindingOperations.ClearBinding(this, SeparateCameraFormProperty);
            }

            // The inputs are Connect, then the entry's SeparateCameraForm.
            // OpticalLevelBarTypeMultiValueConverter must return a bool, because the property is
            // typed bool and the callback casts its value to bool.
            MultiBinding diagnosteSeparateCamMB = new MultiBinding
            {
                Bindings =
                {
                    new Binding
                    {
                        Source = Cna.CnaValueArray[PanelCameraNo], //ConnectManage
                        Path = new PropertyPath("Connect"),
                        Mode = BindingMode.OneWay
                    },
                    new Binding
                    {
                        Source = Cna.CnaValueArray[PanelCameraNo], // SeparateCameraForm
                        Path = new PropertyPath("SeparateCameraForm"),
                        Mode = BindingMode.OneWay
                    }
                },
                Converter = new OpticalLevelBarTypeMultiValueConverter(),
                Mode = BindingMode.OneWay
            };
            // This binding is attached after every bar and label in both layouts already has its
            // binding, so both layouts are fully wired whichever one ends up visible.
            BindingOperations.SetBinding(this, SeparateCameraFormProperty, diagnosteSeparateCamMB);

            //lblCamRefl Contentバインディング
            Binding lblCamReflContentBinding = new Binding
            {
                Source = Cna.CnaValueArray[PanelCameraNo], // ChuFiberReflectionStatus
                Path = new PropertyPath("ChuFiberReflectionStatus"),
                Mode = BindingMode.OneWay,
                Converter = new FullReflectionErrorConverter()
            };
            // Each reflection label takes one status field. The two direct labels use
            // FullReflectionErrorConverter: lblCamRefl reads ChuFiberReflectionStatus here, and
            // lblCcuRefl reads CcuFiberReflectionStatus next.
            BindingOperations.SetBinding(this.lblCamRefl, ContentControl.ContentProperty, lblCamReflContentBinding);

            //lblCcuRefl Contentバインディング
            Binding lblCcuReflContentBinding = new Binding
            {
                Source = Cna.CnaValueArray[PanelCameraNo], // CcuFiberReflectionStatus
                Path = new PropertyPath("CcuFiberReflectionStatus"),
                Mode = BindingMode.OneWay,
                Converter = new FullReflectionErrorConverter()
            };
            BindingOperations.SetBinding(this.lblCcuRefl, ContentControl.ContentProperty, lblCcuReflContentBinding);

            //lblBpuCamRefl Contentバインディング
            Binding lblBpuCamReflContentBinding = new Binding
            {
                Source = Cna.CnaValueArray[PanelCameraNo], // ChuFiberReflectionStatus
                Path = new PropertyPath("ChuFiberReflectionStatus"),
                Mode = BindingMode.OneWay,
                Converter = new OmitReflectionErrorConverter()
            };
            // The Bpu-named labels use OmitReflectionErrorConverter instead. lblBpuCamRefl reads
            // the same ChuFiberReflectionStatus as lblCamRefl, so one status field feeds two
            // labels through different converters.
            BindingOperations.SetBinding(this.lblBpuCamRefl, ContentControl.ContentProperty, lblBpuCamReflContentBinding);

            //lblCamBpuRefl Contentバインディング
            Binding lblCamBpuReflContentBinding = new Binding
            {
                Source = Cna.CnaValueArray[PanelCameraNo], // BpuDiagReflectionCamStatus
                Path = new PropertyPath("BpuDiagReflectionCamStatus"),
                Mode = BindingMode.OneWay,
                Converter = new OmitReflectionErrorConverter()
            };
            // lblCamBpuRefl and the next label, lblCcuBpuRefl, read BpuDiagReflectionCamStatus and
            // BpuDiagReflectionCcuStatus, two fields no other element here uses.
            BindingOperations.SetBinding(this.lblCamBpuRefl, ContentControl.ContentProperty, lblCamBpuReflContentBinding);

            //lblCcuBpuRefl Contentバインディング
            Binding lblCcuBpuReflContentBinding = new Binding
            {
                Source = Cna.CnaValueArray[PanelCameraNo], // BpuDiagReflectionCcuStatus
                Path = new PropertyPath("BpuDiagReflectionCcuStatus"),
                Mode = BindingMode.OneWay,
                Converter = new OmitReflectionErrorConverter()
            };
            BindingOperations.SetBinding(this.lblCcuBpuRefl, ContentControl.ContentProperty, lblCcuBpuReflContentBinding);

            //lblBpuCcuRefl Contentバインディング
            Binding lblBpuCcuReflContentBinding = new Binding
            {
                Source = Cna.CnaValueArray[PanelCameraNo], // CcuFiberReflectionStatus
                Path = new PropertyPath("CcuFiberReflectionStatus"),
                Mode = BindingMode.OneWay,
                Converter = new OmitReflectionErrorConverter()
            };
            // lblBpuCcuRefl reads CcuFiberReflectionStatus, the same field as lblCcuRefl, again
            // through the Omit converter, which mirrors the pairing of lblBpuCamRefl with
            // lblCamRefl.
            BindingOperations.SetBinding(this.lblBpuCcuRefl, ContentControl.ContentProperty, lblBpuCcuReflContentBinding);
        }

        #endregion        
    }
}
