/*
 * Shows one camera's four optical filter settings (the FilterLocal, FilterNd, FilterCc and
 * Filter5600k labels), read from that camera's entry in the CNA value array. Each label's
 * foreground is worked out by a converter that compares it with a reference value held by the
 * owning panel. Initialize stores the library and panel, binds BasisCameraNo from the panel, and
 * binds each label's Foreground. It then copies each label's Content into a matching Filter*Value
 * dependency property and finally binds the label contents to the camera data. When this control's
 * camera is the basis camera, content changes are pushed into the panel's BasisValueFilter*
 * properties, which the foreground bindings read back. CameraNo must be set before Initialize, and
 * Uninitialize undoes all of it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Telririx.Common.OverviewIF;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// MsuOverviewOpticalFilterControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuOverviewOpticalFilterControl : UserControl, IOverviewCtrl
    {
        #region クラス変数.

        /// <summary>CNAライブラリ.</summary>
        private Cnalib m_cna = null;

        /// <summary>このパネルコントロールを保持するメインパネル.</summary>
        private IOverviewPanel m_panel = null;

        /// <summary>カメラ番号.</summary>
        private int m_cameraNo = -1;

        /// <summary>主カメラ番号.</summary>
        private int m_basisCameraNo = -1;
        #endregion

        #region コンストラクタ
        /// <summary>コンストラクタ.</summary>
        public MsuOverviewOpticalFilterControl()
        {
            // Loads the XAML, which creates the FilterLocal, FilterNd, FilterCc and Filter5600k
            // labels that every binding below uses.
            InitializeComponent();
        }
        #endregion

        #region 依存プロパティ.

        /// <summary>主カメラ番号.</summary>
        public static readonly DependencyProperty BasisCameraNoProperty = DependencyProperty.Register(
            "BasisCameraNo",
            typeof(int),
            typeof(MsuOverviewOpticalFilterControl),
            new PropertyMetadata(-1, new PropertyChangedCallback(OnBasisCameraNoChanged)));

        /// <summary>内蔵フィルタ.</summary>
        public static readonly DependencyProperty FilterLocalValueProperty = DependencyProperty.Register(
            "FilterLocalValue",
            typeof(string),
            typeof(MsuOverviewOpticalFilterControl),
            new PropertyMetadata(string.Empty, new PropertyChangedCallback((DependencyObject obj, DependencyPropertyChangedEventArgs args) => {
                ((MsuOverviewOpticalFilterControl)obj).SetBasisValue(args.Property.GlobalIndex);
            })));

        /// <summary>ND フィルタ.</summary>
        public static readonly DependencyProperty FilterNdValueProperty = DependencyProperty.Register(
            "FilterNdValue",
            typeof(string),
            typeof(MsuOverviewOpticalFilterControl),
            new PropertyMetadata(string.Empty, new PropertyChangedCallback((DependencyObject obj, DependencyPropertyChangedEventArgs args) => {
                ((MsuOverviewOpticalFilterControl)obj).SetBasisValue(args.Property.GlobalIndex);
            })));

        /// <summary>CC フィルタ.</summary>
        public static readonly DependencyProperty FilterCcValueProperty = DependencyProperty.Register(
            "FilterCcValue",
            typeof(string),
            typeof(MsuOverviewOpticalFilterControl),
            new PropertyMetadata(string.Empty, new PropertyChangedCallback((DependencyObject obj, DependencyPropertyChangedEventArgs args) => {
                ((MsuOverviewOpticalFilterControl)obj).SetBasisValue(args.Property.GlobalIndex);
            })));

        /// <summary>5600K フィルタ.</summary>
        public static readonly DependencyProperty Filter5600kValueProperty = DependencyProperty.Register(
            "Filter5600kValue",
            typeof(string),
            typeof(MsuOverviewOpticalFilterControl),
            new PropertyMetadata(string.Empty, new PropertyChangedCallback((DependencyObject obj, DependencyPropertyChangedEventArgs args) => {
                ((MsuOverviewOpticalFilterControl)obj).SetBasisValue(args.Property.GlobalIndex);
            })));
        #endregion

        #region コールバック関数

        /// <summary>クリック時のコールバック関数.</summary>
        private event ClickDelegate m_clicked = null;
        #endregion

        #region プロパティ
        /// <summary>パネル ID を取得します.</summary>
        public OverviewId PanelId
        {
            // Fixed identifier; it is the same for every instance, whichever camera it shows.
            get { return OverviewId.PI_OVERVIEW_OPTICAL_FILTER; }
        }

        /// <summary>カメラ番号の設定または取得を行います.</summary>
        public int CameraNo
        {
            get { return m_cameraNo; }
            // Only stores the number. Initialize reads it to choose the CNA array entry and as the
            // ConverterParameter, so a change made after Initialize has no effect until
            // Uninitialize and a new Initialize. Uninitialize also resets it to -1.
            set { m_cameraNo = value; }
        }

        /// <summary>主カメラ番号を取得します.</summary>
        public int BasisCameraNo
        {
            // Returns the field that OnBasisCameraNoChanged keeps in step with
            // BasisCameraNoProperty, not the dependency property itself. It reads -1 before
            // Initialize and after Uninitialize.
            get { return m_basisCameraNo; }
        }

        /// <summary>初期化済みかどうかの取得を行います.</summary>
        public bool IsInitializedControl
        {
            get;
            // Set to true at the end of Initialize and back to false by Uninitialize; both methods
            // check it so that a repeated call does nothing.
            internal set;
        }

        /// <summary>コントロールに表示を切り替えるプロパティの取得と設定を行います.</summary>
        public bool Visible
        {
            // A Hidden visibility also reads as false here; only Visible counts as shown.
            get { return (Visibility == Visibility.Visible); }
            // Hiding uses Collapsed, so the control gives up its layout space rather than leaving
            // a gap.
            set { Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }
        #endregion

        #region イベントハンドラ

        /// <summary>このコントロールがクリックされた時に発生するイベントハンドラ.</summary>
        /// <param name="sender">イベントの発行を行ったオブジェクトが入ります.</param>
        /// <param name="e">ハンドルされるイベントに関するマウス ボタンのイベント データが入ります.</param>
        private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // A left button release anywhere over the control, including over its child labels,
            // counts as a click, because the tunnelling Preview event reaches this control before
            // its children.
            FireClicked();
            // Marking the event handled stops the matching bubbling MouseLeftButtonUp from
            // reaching handlers that do not ask for handled events, so the release is not acted on
            // twice.
            e.Handled = true;
        }
        #endregion

        #region メソッド & static メソッド

        /// <summary>主カメラ番号値を設定します.</summary>
        /// <param name="obj">依存オブジェクトが入ります.</param>
        /// <param name="args">Dependency プロパティの値に対して行われた変更点に関する情報が入ります.</param>
        private static void OnBasisCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // Runs for each BasisCameraNo change, including the one caused when the panel binding
            // is first attached in Initialize and the reset to -1 when Uninitialize clears that
            // binding.
            var ctrl = (MsuOverviewOpticalFilterControl)obj;
            var basisCameraNo = (int)obj.GetValue(BasisCameraNoProperty);
            // During Uninitialize the field is already -1 when the binding is cleared, so this
            // check fails and nothing is pushed to the panel.
            if (ctrl.m_basisCameraNo != basisCameraNo)
            {
                ctrl.m_basisCameraNo = basisCameraNo;
                // With no argument, all four current label contents are copied to the panel. This
                // is needed when this control becomes the basis camera, because its label contents
                // may not change again to trigger the per-filter callbacks.
                ctrl.SetBasisValue();
            }
        }

        /// <summary>主カメラ番号値を設定します.</summary>
        /// <param name="gi">GlobalIndex.</param>
        private void SetBasisValue(int? gi = null)
        {
            // Pushes values only while a panel is attached and this control's camera is the basis
            // camera. For example, with basis camera 2, the control for camera 2 writes the panel
            // values and the control for camera 3 does nothing. The null check also blocks the
            // callbacks raised when Uninitialize clears the bindings after m_panel is set to null.
            if (m_panel != null && m_basisCameraNo == m_cameraNo)
            {
                // gi is the GlobalIndex of the property that changed, so a single content change
                // updates only its own panel value. For example, passing
                // FilterNdValueProperty.GlobalIndex skips the Local, Cc and 5600k branches, while
                // null runs all four.
                if (!gi.HasValue || gi == FilterLocalValueProperty.GlobalIndex)
                {
                    ((MsuOverviewOpticalFilterPanelControl)m_panel).BasisValueFilterLocal = (string)FilterLocal.Content;
                }
                if (!gi.HasValue || gi == FilterNdValueProperty.GlobalIndex)
                {
                    ((MsuOverviewOpticalFilterPanelControl)m_panel).BasisValueFilterNd = (string)FilterNd.Content;
                }
                if (!gi.HasValue || gi == FilterCcValueProperty.GlobalIndex)
                {
                    ((MsuOverviewOpticalFilterPanelControl)m_panel).BasisValueFilterCc = (string)FilterCc.Content;
                }
                if (!gi.HasValue || gi == Filter5600kValueProperty.GlobalIndex)
                {
                    ((MsuOverviewOpticalFilterPanelControl)m_panel).BasisValueFilter5600k = (string)Filter5600k.Content;
                }
            }
        }

        /// <summary>コントロールを初期化します.</summary>
        /// <param name="cna">CNAライブラリが入ります.</param>
        /// <param name="panel">このパネルコントロールを保持するメインパネルが入ります.</param>
        public void Initialize(Cnalib cna, IOverviewPanel panel)
        {
            // Runs once per Initialize/Uninitialize cycle. CameraNo should already be set, because
            // the foreground converters store it as their parameter now and SetBindingToData uses
            // it to pick the data source.
            if (!IsInitializedControl)
            {
                #region 初期化.
                this.m_cna = cna;
                // m_panel must be assigned before the first binding, because that binding can fire
                // OnBasisCameraNoChanged at once, and SetBasisValue needs the panel.
                this.m_panel = panel;
                #endregion

                #region 主カメラ番号バインド設定.
                Binding b = new Binding("BasisCameraNo")
                {
                    Source = this.m_panel,
                    Mode = BindingMode.OneWay
                };
                // Follows the panel's BasisCameraNo one-way; the change callback then updates
                // m_basisCameraNo and may copy values to the panel.
                BindingOperations.SetBinding(this, BasisCameraNoProperty, b);
                #endregion

                #region 内蔵フィルタ表示文字列前景色バインド設定.
                // The converter is given the label text, the panel's basis value for this filter,
                // the basis camera number and this control's CameraNo. It is re-evaluated whenever
                // any of the three bound values changes, so the colour follows both this camera's
                // data and a change of basis camera.
                MultiBinding toForeground4FilterLocal = new MultiBinding()
                {
                    Bindings =
                    {
                        new Binding("Content")
                        {
                            Source = FilterLocal,
                            Mode = BindingMode.OneWay
                        },
                        new Binding("BasisValueFilterLocal")
                        {
                            Source = m_panel,
                            Mode = BindingMode.OneWay
                        },
                        new Binding("BasisCameraNo")
                        {
                            Source = m_panel,
                            Mode = BindingMode.OneWay
                        },
                    },
                    ConverterParameter = CameraNo,
                    Converter = new OverviewContentForegroundConverter(),
                    Mode = BindingMode.OneWay
                };
                BindingOperations.SetBinding(FilterLocal, ContentControl.ForegroundProperty, toForeground4FilterLocal);
                #endregion

                #region 内蔵フィルタ表示文字列からフィルタ値変更プロパティへのバインド設定.
                Binding fromFilterLocal = new Binding("Content")
                {
                    Source = FilterLocal,
                    Mode = BindingMode.OneWay
                };
                // Copies the label content into FilterLocalValueProperty so that each change
                // raises that property's callback, which passes the new text to the panel through
                // SetBasisValue. This binding must exist before SetBindingToData fills the labels,
                // or the first values would not reach the panel.
                BindingOperations.SetBinding(this, FilterLocalValueProperty, fromFilterLocal);
                #endregion

                #region ND フィルタ表示文字列前景色バインド設定.
                // Same pattern as the FilterLocal foreground, using the panel's
                // BasisValueFilterNd.
                MultiBinding toForeground4FilterNd = new MultiBinding()
                {
                    Bindings =
                    {
                        new Binding("Content")
                        {
                            Source = FilterNd,
                            Mode = BindingMode.OneWay
                        },
                        new Binding("BasisValueFilterNd")
                        {
                            Source = m_panel,
                            Mode = BindingMode.OneWay
                        },
                        new Binding("BasisCameraNo")
                        {
                            Source = m_panel,
                            Mode = BindingMode.OneWay
                        },
                    },
                    ConverterParameter = CameraNo,
                    Converter = new OverviewContentForegroundConverter(),
                    Mode = BindingMode.OneWay
                };
                BindingOperations.SetBinding(FilterNd, ContentControl.ForegroundProperty, toForeground4FilterNd);
                #endregion

                #region ND フィルタ表示文字列からフィルタ値変更プロパティへのバインド設定.
                Binding fromFilterNd = new Binding("Content")
                {
                    Source = FilterNd,
                    Mode = BindingMode.OneWay,
                };
                // Copies the ND label text into FilterNdValueProperty so its change callback
                // updates only BasisValueFilterNd.
                BindingOperations.SetBinding(this, FilterNdValueProperty, fromFilterNd);
                #endregion

                #region CC フィルタ表示文字列前景色バインド設定.
                // Same pattern as the FilterLocal foreground, using the panel's
                // BasisValueFilterCc.
                MultiBinding toForeground4FilterCc = new MultiBinding()
                {
                    Bindings =
                    {
                        new Binding("Content")
                        {
                            Source = FilterCc,
                            Mode = BindingMode.OneWay
                        },
                        new Binding("BasisValueFilterCc")
                        {
                            Source = m_panel,
                            Mode = BindingMode.OneWay
                        },
                        new Binding("BasisCameraNo")
                        {
                            Source = m_panel,
                            Mode = BindingMode.OneWay
                        },
                    },
                    ConverterParameter = CameraNo,
                    Converter = new OverviewContentForegroundConverter(),
                    Mode = BindingMode.OneWay
                };
                BindingOperations.SetBinding(FilterCc, ContentControl.ForegroundProperty, toForeground4FilterCc);
                #endregion

                #region CC フィルタ表示文字列からフィルタ値変更プロパティへのバインド設定.
                Binding fromFilterCc = new Binding("Content")
                {
                    Source = FilterCc,
                    Mode = BindingMode.OneWay,
                };
                // Copies the CC label text into FilterCcValueProperty so its change callback
                // updates only BasisValueFilterCc.
                BindingOperations.SetBinding(this, FilterCcValueProperty, fromFilterCc);
                #endregion

                #region 5600K フィルタ表示文字列前景色バインド設定.
                // Same pattern as the FilterLocal foreground, using the panel's
                // BasisValueFilter5600k.
                MultiBinding toForeground4Filter5600k = new MultiBinding()
                {
                    Bindings =
                    {
                        new Binding("Content")
                        {
                            Source = Filter5600k,
                            Mode = BindingMode.OneWay
                        },
                        new Binding("BasisValueFilter5600k")
                        {
                            Source = m_panel,
                            Mode = BindingMode.OneWay
                        },
                        new Binding("BasisCameraNo")
                        {
                            Source = m_panel,
                            Mode = BindingMode.OneWay
                        },
                    },
                    ConverterParameter = CameraNo,
                    Converter = new OverviewContentForegroundConverter(),
                    Mode = BindingMode.OneWay
                };
                BindingOperations.SetBinding(Filter5600k, ContentControl.ForegroundProperty, toForeground4Filter5600k);
                #endregion

                #region 5600K フィルタ表示文字列からフィルタ値変更プロパティへのバインド設定.
                Binding fromFilter5600k = new Binding("Content")
                {
                    Source = Filter5600k,
                    Mode = BindingMode.OneWay,
                };
                // Copies the 5600K label text into Filter5600kValueProperty so its change callback
                // updates only BasisValueFilter5600k.
                BindingOperations.SetBinding(this, Filter5600kValueProperty, fromFilter5600k);
                #endregion

                #region 各種表示文字列バインド設定.
                // Done last, so that the first values written into the labels pass through the
                // Filter*Value callbacks and foreground bindings already in place.
                this.SetBindingToData();
                #endregion

                this.IsInitializedControl = true;
            }
        }

        /// <summary>バインド設定をクリアする.</summary>
        public void Uninitialize()
        {
            // Calling this on a control that is not initialized does nothing.
            if (this.IsInitializedControl)
            {
                #region 内部パラメータ情報のクリア.
                this.m_clicked = null;
                this.m_cna = null;
                // Fields are cleared before the bindings, so the property callbacks raised as each
                // binding is removed find no panel and no changed basis number, and write nothing
                // to the panel.
                this.m_panel = null;
                // Setting -1 here makes the SetBindingToData call below only remove the content
                // bindings, because its rebind step needs m_cameraNo of 0 or more.
                this.m_cameraNo = -1;
                this.m_basisCameraNo = -1;
                #endregion

                #region バインド設定のクリア.
                // Each binding is cleared only if present, so a partly completed binding setup can
                // still be undone.
                if (BindingOperations.IsDataBound(this, BasisCameraNoProperty))
                {
                    BindingOperations.ClearBinding(this, BasisCameraNoProperty);
                }
                if (BindingOperations.IsDataBound(FilterLocal, ContentControl.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(FilterLocal, ContentControl.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, FilterLocalValueProperty))
                {
                    BindingOperations.ClearBinding(this, FilterLocalValueProperty);
                }
                if (BindingOperations.IsDataBound(FilterNd, ContentControl.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(FilterNd, ContentControl.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, FilterNdValueProperty))
                {
                    BindingOperations.ClearBinding(this, FilterNdValueProperty);
                }
                if (BindingOperations.IsDataBound(FilterCc, ContentControl.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(FilterCc, ContentControl.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, FilterCcValueProperty))
                {
                    BindingOperations.ClearBinding(this, FilterCcValueProperty);
                }
                if (BindingOperations.IsDataBound(Filter5600k, ContentControl.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(Filter5600k, ContentControl.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, Filter5600kValueProperty))
                {
                    BindingOperations.ClearBinding(this, Filter5600kValueProperty);
                }
                // Removes the four label content bindings to the camera data. After this, none of
                // the bindings made by Initialize remain.
                this.SetBindingToData();
                #endregion

                this.IsInitializedControl = false;
            }
        }

        /// <summary>このコントロールがクリックされた時のコールバック関数を登録します.</summary>
        /// <param name="clicked">コントロールがクリックされた時のコールバック関数が入ります.</param>
        public void SetClickCallback(ClickDelegate clicked)
        {
            // Replaces any earlier callback, so only one receiver is kept; passing null turns
            // click notification off. Uninitialize also clears it.
            this.m_clicked = clicked;
        }

        /// <summary>このコントロールがクリックされた時のコールバック関数を呼び出します.</summary>
        private void FireClicked()
        {
            // With no callback registered, a click is still marked handled by the mouse handler
            // but nothing is called.
            if (m_clicked != null)
            {
                // The control passes itself, so one callback shared by several controls can tell
                // which one was clicked.
                m_clicked(this);
            }
        }

        /// <summary>各種表示文字列バインド設定.</summary>
        private void SetBindingToData()
        {
            #region ND フィルタ情報表示設定.
            // Each existing content binding is removed first, so this method can be called again
            // without stacking bindings. Uninitialize relies on this to empty the labels' data
            // sources.
            if (BindingOperations.IsDataBound(FilterNd, ContentProperty))
            {
                BindingOperations.ClearBinding(FilterNd, ContentProperty);
            }
            #endregion

            #region CC フィルタ情報表示設定.
            if (BindingOperations.IsDataBound(FilterCc, ContentProperty))
            {
                BindingOperations.ClearBinding(FilterCc, ContentProperty);
            }
            #endregion

            #region 5600K フィルタ情報表示設定.
            if (BindingOperations.IsDataBound(Filter5600k, ContentProperty))
            {
                BindingOperations.ClearBinding(Filter5600k, ContentProperty);
            }
            #endregion

            #region 内蔵フィルタ情報表示設定.
            if (BindingOperations.IsDataBound(FilterLocal, ContentProperty))
            {
                BindingOperations.ClearBinding(FilterLocal, ContentProperty);
            }
            #endregion

            #region 本体情報表示設定.
            // Rebinds only when both a camera number and a library are set. m_cameraNo must also
            // be a valid index into CnaValueArray, which the code does not check.
            if (m_cameraNo >= 0 && this.m_cna != null)
            {
                // Each label is bound one-way to a property of this camera's CNA value object, and
                // a converter turns the raw value into display text. The resulting Content change
                // then flows into the Filter*Value properties and foreground bindings set up in
                // Initialize.
                Binding b4FilterNd = new Binding("FilterND")
                {
                    Source = this.m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new ByteToNdFilterConverter(),
                };
                BindingOperations.SetBinding(this.FilterNd, ContentProperty, b4FilterNd);
                Binding b4FilterCc = new Binding("FilterCC")
                {
                    Source = this.m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new ByteToCcFilterConverter(),
                };
                BindingOperations.SetBinding(this.FilterCc, ContentProperty, b4FilterCc);
                // Filter5600KOn is a flag, and CnaBoolValueToStringConverter turns it into the
                // label text.
                Binding b4Filter5600k = new Binding("Filter5600KOn")
                {
                    Source = this.m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new CnaBoolValueToStringConverter()
                };
                BindingOperations.SetBinding(this.Filter5600k, ContentProperty, b4Filter5600k);
                // The FilterLocal label shows FilterCtrlOn through
                // CnaBoolValueReverseToStringConverter, not through the converter used for the
                // 5600K flag.
                Binding b4FilterLocal = new Binding("FilterCtrlOn")
                {
                    Source = this.m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new CnaBoolValueReverseToStringConverter()
                };
                BindingOperations.SetBinding(this.FilterLocal, ContentProperty, b4FilterLocal);
            }
            #endregion
        }
        #endregion
    }
}
