/*
 * Shows one camera's white settings (ATW state, R, G, B, colour temperature and temperature
 * balance) in six content controls that are bound to that camera's entry in the linked value
 * array. Initialize must run after CameraNo is set, and its steps build on each other. It binds
 * each control's foreground through a converter that sees the control's text, the panel's matching
 * basis value, the panel's basis camera number and this control's camera number. It then mirrors
 * each text into a string dependency property and finally binds the texts through
 * SetBindingToData. When this control's camera is the basis camera, each text change flows through
 * the property-changed callbacks into SetBasisValue, which writes it into the parent panel's basis
 * values. Uninitialize removes every binding, and a left-button release goes to one registered
 * click callback.
 */
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using Telririx.Common.OverviewIF;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    ///  ホワイト項目用概要コントロールクラス
    /// </summary>
    public partial class MsuOverviewWhiteControl : UserControl, IOverviewCtrl
    {
        /// <summary>  連携クラスインスタンス  </summary>
        private Cnalib m_cna = null;

        /// <summary>   項目コントロールのインスタンス  </summary>
        private IOverviewPanel m_panel = null;

        /// <summary>  カメラ番号  </summary>
        private int m_cameraNo = -1;

        /// <summary>  基準値カメラ番号  </summary>
        private int m_basisCameraNo = -1;

        /// <summary>
        ///  基準値カメラ番号 [DependencyProperty]
        /// </summary>
        /// <remarks>
        ///  基準値を持っているパネルの基準値カメラ番号を反映する。
        /// </remarks>
        public static readonly DependencyProperty BasisCameraNoProperty = DependencyProperty.Register(
            "BasisCameraNo",
            typeof(int),
            typeof(MsuOverviewWhiteControl),
            new PropertyMetadata(-1, OnBasisCameraNoChanged));

        /// <summary>
        ///  ATW [DependencyProperty]
        /// </summary>
        public static readonly DependencyProperty AtwValueProperty = DependencyProperty.Register(
            "AtwValue",
            typeof(string),
            typeof(MsuOverviewWhiteControl),
            new PropertyMetadata(
                string.Empty,
                (obj, args) =>
                {
                    ((MsuOverviewWhiteControl)obj).SetBasisValue(args.Property.GlobalIndex);
                }));

        /// <summary>
        ///  R [DependencyProperty]
        /// </summary>
        public static readonly DependencyProperty RedValueProperty = DependencyProperty.Register(
            "RedValue",
            typeof(string),
            typeof(MsuOverviewWhiteControl),
            new PropertyMetadata(
                string.Empty,
                (obj, args) =>
                {
                    ((MsuOverviewWhiteControl)obj).SetBasisValue(args.Property.GlobalIndex);
                }));

        /// <summary>
        ///  G [DependencyProperty]
        /// </summary>
        public static readonly DependencyProperty GreenValueProperty = DependencyProperty.Register(
            "GreenValue",
            typeof(string),
            typeof(MsuOverviewWhiteControl),
            new PropertyMetadata(
                string.Empty,
                (obj, args) =>
                {
                    ((MsuOverviewWhiteControl)obj).SetBasisValue(args.Property.GlobalIndex);
                }));

        /// <summary>
        ///  B [DependencyProperty]
        /// </summary>
        public static readonly DependencyProperty BlueValueProperty = DependencyProperty.Register(
            "BlueValue",
            typeof(string),
            typeof(MsuOverviewWhiteControl),
            new PropertyMetadata(
                string.Empty,
                (obj, args) =>
                {
                    ((MsuOverviewWhiteControl)obj).SetBasisValue(args.Property.GlobalIndex);
                }));

        /// <summary>
        ///  ColorTemp [DependencyProperty]
        /// </summary>
        public static readonly DependencyProperty ColorTempValueProperty = DependencyProperty.Register(
            "ColorTempValue",
            typeof(string),
            typeof(MsuOverviewWhiteControl),
            new PropertyMetadata(
                string.Empty,
                (obj, args) =>
                {
                    ((MsuOverviewWhiteControl)obj).SetBasisValue(args.Property.GlobalIndex);
                }));

        /// <summary>
        ///  TempBalance [DependencyProperty]
        /// </summary>
        public static readonly DependencyProperty TempBalanceValueProperty = DependencyProperty.Register(
            "TempBalanceValue",
            typeof(string),
            typeof(MsuOverviewWhiteControl),
            new PropertyMetadata(
                string.Empty,
                (obj, args) =>
                {
                    ((MsuOverviewWhiteControl)obj).SetBasisValue(args.Property.GlobalIndex);
                }));

        /// <summary>  
        ///  クリックされた時のイベント  
        /// </summary>
        private event ClickDelegate m_clicked = null;

        /// <summary>
        ///  概要ID
        /// </summary>
        public OverviewId PanelId
        {
            get
            {
                // Fixed value, independent of camera number or initialization state.
                return OverviewId.PI_OVERVIEW_WHITE;
            }
        }

        /// <summary>
        ///  カメラ番号
        /// </summary>
        public int CameraNo
        {
            get
            {
                return m_cameraNo;
            }
            set
            {
                // Only stores the number and rebuilds nothing. It must be set before Initialize,
                // because Initialize copies it into the six colour bindings and SetBindingToData
                // binds content only when it is 0 or more.
                m_cameraNo = value;
            }
        }

        /// <summary>
        ///  基準値カメラ番号
        /// </summary>
        public int BasisCameraNo
        {
            get
            {
                // Returns the cached field that OnBasisCameraNoChanged keeps in step with the
                // bound dependency property. It is -1 until the binding delivers a value and again
                // after Uninitialize.
                return m_basisCameraNo;
            }
        }

        /// <summary>  
        ///  コントロールが初期化済みかどうか
        /// </summary>
        public bool IsInitializedControl { get; internal set; }

        /// <summary>
        ///  可視フラグ
        /// </summary>
        public bool Visible
        {
            get
            {
                // Only Visible counts as true, so Hidden reads as false as well as Collapsed.
                return Visibility == Visibility.Visible;
            }
            set
            {
                if (value)
                {
                    Visibility = Visibility.Visible;
                }
                else
                {
                    // Collapsed rather than Hidden, so the control takes no layout space while it
                    // is not visible.
                    Visibility = Visibility.Collapsed;
                }
            }
        }

        /// <summary>  
        ///  コンストラクタ  
        /// </summary>
        public MsuOverviewWhiteControl()
        {
            // Loads only the XAML content. No data, colour or mirror binding exists until
            // Initialize is called with a linked instance and a panel.
            InitializeComponent();
        }

        /// <summary>  
        ///  コントロールを初期化する関数  
        /// </summary>
        /// <remarks>
        ///  初期化完了後はIsInitializedControlがTrueになる
        /// </remarks>
        /// <param name="cna">
        ///  連携クラスのインスタンス
        /// </param>
        /// <param name="panel">
        ///  項目単位のユーザーコントロールのインスタンス
        /// </param>
        public void Initialize(Cnalib cna, IOverviewPanel panel)
        {
            // The flag makes a second call a no-op until Uninitialize runs, even if it passes a
            // different cna or panel. Switching sources therefore needs Uninitialize first.
            if (!IsInitializedControl)
            {
                m_cna = cna;
                // SetBasisValue later casts this reference to MsuOverviewWhitePanelControl. When
                // this control is the basis camera, the panel must be of that type or the cast
                // throws.
                m_panel = panel;

                // 基準値カメラNOの設定
                Binding basisCameraBindObj = new Binding("BasisCameraNo");
                basisCameraBindObj.Source = m_panel;
                basisCameraBindObj.Mode = BindingMode.OneWay;
                // Bound before the value mirrors so m_basisCameraNo is current when they start
                // firing. If the panel's number differs from the default -1,
                // OnBasisCameraNoChanged can run as soon as the binding transfers, and it may push
                // the controls' still-unbound contents to the panel.
                BindingOperations.SetBinding(this, BasisCameraNoProperty, basisCameraBindObj);

                // ATW ForegroundColor設定用バインドの設定
                MultiBinding atwColorBind = new MultiBinding();
                // The multi-binding re-evaluates the foreground whenever any source changes: the
                // displayed ATW text, the panel's BasisValueAtw, or the panel's BasisCameraNo. For
                // example, if camera 2 is the basis and its ATW text changes, the panel's
                // BasisValueAtw changes, and every camera's ATW colour is computed again.
                atwColorBind.Bindings.Add(new Binding("Content")
                {
                    Source = Atw,
                    Mode = BindingMode.OneWay
                });
                atwColorBind.Bindings.Add(new Binding("BasisValueAtw")
                {
                    Source = m_panel,
                    Mode = BindingMode.OneWay
                });
                atwColorBind.Bindings.Add(new Binding("BasisCameraNo")
                {
                    Source = m_panel,
                    Mode = BindingMode.OneWay
                });
                // Copied as a plain value at this moment. ConverterParameter is not a binding, so
                // a later change to CameraNo does not reach the converter.
                atwColorBind.ConverterParameter = CameraNo;
                // Each colour binding gets its own converter instance. The converter receives the
                // values in the order they were added: text, basis value, basis camera number.
                atwColorBind.Converter = new OverviewContentForegroundConverter();
                atwColorBind.Mode = BindingMode.OneWay;

                // ATW文字色設定
                BindingOperations.SetBinding(Atw, Control.ForegroundProperty, atwColorBind);

                // ATWValueの設定
                Binding atwValueBind = new Binding("Content");
                atwValueBind.Source = Atw;
                atwValueBind.Mode = BindingMode.OneWay;
                // Mirrors the ATW text into AtwValue. The property's change callback passes
                // AtwValueProperty.GlobalIndex to SetBasisValue, so only BasisValueAtw is
                // rewritten. This one-way mirror is what turns content updates from the linked
                // data into change notifications.
                BindingOperations.SetBinding(this, AtwValueProperty, atwValueBind);

                // R ForegroundColor設定用バインドの設定
                MultiBinding rColorBind = new MultiBinding();
                // Same three-input colour pattern as ATW, comparing the red text with the panel's
                // BasisValueRed.
                rColorBind.Bindings.Add(new Binding("Content")
                {
                    Source = Red,
                    Mode = BindingMode.OneWay
                });
                rColorBind.Bindings.Add(new Binding("BasisValueRed")
                {
                    Source = m_panel,
                    Mode = BindingMode.OneWay
                });
                rColorBind.Bindings.Add(new Binding("BasisCameraNo")
                {
                    Source = m_panel,
                    Mode = BindingMode.OneWay
                });
                rColorBind.ConverterParameter = CameraNo;
                rColorBind.Converter = new OverviewContentForegroundConverter();
                rColorBind.Mode = BindingMode.OneWay;

                // R文字色設定
                BindingOperations.SetBinding(Red, Control.ForegroundProperty, rColorBind);

                // RValueの設定
                Binding rValueBind = new Binding("Content");
                rValueBind.Source = Red;
                rValueBind.Mode = BindingMode.OneWay;
                // The red text is mirrored into RedValue, so a red change updates only
                // BasisValueRed on the panel.
                BindingOperations.SetBinding(this, RedValueProperty, rValueBind);

                // G ForegroundColor設定用バインドの設定
                MultiBinding gColorBind = new MultiBinding();
                // Green follows the same pattern, against BasisValueGreen.
                gColorBind.Bindings.Add(new Binding("Content")
                {
                    Source = Green,
                    Mode = BindingMode.OneWay
                });
                gColorBind.Bindings.Add(new Binding("BasisValueGreen")
                {
                    Source = m_panel,
                    Mode = BindingMode.OneWay
                });
                gColorBind.Bindings.Add(new Binding("BasisCameraNo")
                {
                    Source = m_panel,
                    Mode = BindingMode.OneWay
                });
                gColorBind.ConverterParameter = CameraNo;
                gColorBind.Converter = new OverviewContentForegroundConverter();
                gColorBind.Mode = BindingMode.OneWay;

                // G文字色設定
                BindingOperations.SetBinding(Green, Control.ForegroundProperty, gColorBind);

                // GValueの設定
                Binding gValueBind = new Binding("Content");
                gValueBind.Source = Green;
                gValueBind.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, GreenValueProperty, gValueBind);

                // B ForegroundColor設定用バインドの設定
                MultiBinding bColorBind = new MultiBinding();
                // Blue follows the same pattern, against BasisValueBlue.
                bColorBind.Bindings.Add(new Binding("Content")
                {
                    Source = Blue,
                    Mode = BindingMode.OneWay
                });
                bColorBind.Bindings.Add(new Binding("BasisValueBlue")
                {
                    Source = m_panel,
                    Mode = BindingMode.OneWay
                });
                bColorBind.Bindings.Add(new Binding("BasisCameraNo")
                {
                    Source = m_panel,
                    Mode = BindingMode.OneWay
                });
                bColorBind.ConverterParameter = CameraNo;
                bColorBind.Converter = new OverviewContentForegroundConverter();
                bColorBind.Mode = BindingMode.OneWay;

                // B文字色設定
                BindingOperations.SetBinding(Blue, Control.ForegroundProperty, bColorBind);

                // BValueの設定
                Binding bValueBind = new Binding("Content");
                bValueBind.Source = Blue;
                bValueBind.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, BlueValueProperty, bValueBind);

                // ColorTemp ForegroundColor設定用バインドの設定
                MultiBinding ccTempColorBind = new MultiBinding();
                // Colour temperature follows the same pattern, against BasisValueColorTemp.
                ccTempColorBind.Bindings.Add(new Binding("Content")
                {
                    Source = ColorTemp,
                    Mode = BindingMode.OneWay
                });
                ccTempColorBind.Bindings.Add(new Binding("BasisValueColorTemp")
                {
                    Source = m_panel,
                    Mode = BindingMode.OneWay
                });
                ccTempColorBind.Bindings.Add(new Binding("BasisCameraNo")
                {
                    Source = m_panel,
                    Mode = BindingMode.OneWay
                });
                ccTempColorBind.ConverterParameter = CameraNo;
                ccTempColorBind.Converter = new OverviewContentForegroundConverter();
                ccTempColorBind.Mode = BindingMode.OneWay;

                // ColorTemp文字色設定
                BindingOperations.SetBinding(ColorTemp, Control.ForegroundProperty, ccTempColorBind);

                // ColorTempValueの設定
                Binding ccTempValueBind = new Binding("Content");
                ccTempValueBind.Source = ColorTemp;
                ccTempValueBind.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, ColorTempValueProperty, ccTempValueBind);

                // TempBalance ForegroundColor設定用バインドの設定
                MultiBinding tempBalanceColorBind = new MultiBinding();
                // Temperature balance follows the same pattern, against BasisValueTempBalance.
                tempBalanceColorBind.Bindings.Add(new Binding("Content")
                {
                    Source = TempBalance,
                    Mode = BindingMode.OneWay
                });
                tempBalanceColorBind.Bindings.Add(new Binding("BasisValueTempBalance")
                {
                    Source = m_panel,
                    Mode = BindingMode.OneWay
                });
                tempBalanceColorBind.Bindings.Add(new Binding("BasisCameraNo")
                {
                    Source = m_panel,
                    Mode = BindingMode.OneWay
                });
                tempBalanceColorBind.ConverterParameter = CameraNo;
                tempBalanceColorBind.Converter = new OverviewContentForegroundConverter();
                tempBalanceColorBind.Mode = BindingMode.OneWay;

                // TempBalance文字色設定
                BindingOperations.SetBinding(TempBalance, Control.ForegroundProperty, tempBalanceColorBind);

                // TempBalanceValueの設定
                Binding tempBalanceValueBind = new Binding("Content");
                tempBalanceValueBind.Source = TempBalance;
                tempBalanceValueBind.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, TempBalanceValueProperty, tempBalanceValueBind);

                // Runs last, so the colour and mirror bindings already exist when the first real
                // values arrive and pass through them. Without this call the six controls would
                // keep whatever content the XAML gave them.
                SetBindingToData();

                // Set only after every binding is in place. An exception part-way through leaves
                // the flag false, so Uninitialize skips the control and a later Initialize starts
                // again.
                IsInitializedControl = true;
            }
        }

        /// <summary>  
        ///  コントロールの初期化を解除する関数  
        /// </summary>
        public void Uninitialize()
        {
            if (IsInitializedControl)
            {
                m_clicked = null;
                m_cna = null;
                m_panel = null;
                m_cameraNo = -1;
                // Resetting the fields before clearing bindings matters. When the BasisCameraNo
                // binding is removed the property returns to -1, and the callback sees the field
                // already at -1, so nothing is pushed. The -1 camera number also makes the closing
                // SetBindingToData bind nothing.
                m_basisCameraNo = -1;

                // Each clear is guarded so that only properties that currently hold a binding are
                // touched.
                if (BindingOperations.IsDataBound(this, BasisCameraNoProperty))
                {
                    BindingOperations.ClearBinding(this, BasisCameraNoProperty);
                }

                if (BindingOperations.IsDataBound(Atw, Control.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(Atw, Control.ForegroundProperty);
                }

                // Clearing a mirror binding returns its property to string.Empty and fires its
                // callback. SetBasisValue then does nothing because m_panel is already null.
                if (BindingOperations.IsDataBound(this, AtwValueProperty))
                {
                    BindingOperations.ClearBinding(this, AtwValueProperty);
                }

                if (BindingOperations.IsDataBound(Red, Control.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(Red, Control.ForegroundProperty);
                }

                if (BindingOperations.IsDataBound(this, RedValueProperty))
                {
                    BindingOperations.ClearBinding(this, RedValueProperty);
                }

                if (BindingOperations.IsDataBound(Green, Control.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(Green, Control.ForegroundProperty);
                }

                if (BindingOperations.IsDataBound(this, GreenValueProperty))
                {
                    BindingOperations.ClearBinding(this, GreenValueProperty);
                }

                if (BindingOperations.IsDataBound(Blue, Control.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(Blue, Control.ForegroundProperty);
                }

                if (BindingOperations.IsDataBound(this, BlueValueProperty))
                {
                    BindingOperations.ClearBinding(this, BlueValueProperty);
                }

                if (BindingOperations.IsDataBound(ColorTemp, Control.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(ColorTemp, Control.ForegroundProperty);
                }

                if (BindingOperations.IsDataBound(this, ColorTempValueProperty))
                {
                    BindingOperations.ClearBinding(this, ColorTempValueProperty);
                }

                if (BindingOperations.IsDataBound(TempBalance, Control.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(TempBalance, Control.ForegroundProperty);
                }

                if (BindingOperations.IsDataBound(this, TempBalanceValueProperty))
                {
                    BindingOperations.ClearBinding(this, TempBalanceValueProperty);
                }

                // With m_cna null and m_cameraNo -1, this only removes the six content bindings
                // and leaves the controls detached from the linked data.
                SetBindingToData();
                IsInitializedControl = false;
            }
        }

        /// <summary>
        ///  クリック時のコールバックを設定する関数
        /// </summary>
        public void SetClickCallback(ClickDelegate clicked)
        {
            // Replaces any earlier callback instead of adding to it. Passing null turns click
            // notification off.
            m_clicked = clicked;
        }

        /// <summary>  
        ///  クリックされた事を外部から呼び出すコールバック関数を呼び出す
        /// </summary>
        private void FireClicked()
        {
            // No callback exists before SetClickCallback or after Uninitialize. The control itself
            // is passed as the argument.
            if (m_clicked != null)
            {
                m_clicked(this);
            }
        }

        /// <summary>
        ///  バインディング操作
        /// </summary>
        /// <remarks>
        ///  さまざま条件で変更されるので、同じ処理をしたい
        /// </remarks>
        private void SetBindingToData()
        {
            // ホワイト情報コントロールのデータバインドを初期化
            if (BindingOperations.IsDataBound(Atw, ContentProperty))
            {
                // Clearing first means that when the guard below fails, the controls end up
                // unbound instead of still showing data from an earlier source or camera.
                BindingOperations.ClearBinding(Atw, ContentProperty);
            }

            if (BindingOperations.IsDataBound(Red, ContentProperty))
            {
                BindingOperations.ClearBinding(Red, ContentProperty);
            }

            if (BindingOperations.IsDataBound(Green, ContentProperty))
            {
                BindingOperations.ClearBinding(Green, ContentProperty);
            }

            if (BindingOperations.IsDataBound(Blue, ContentProperty))
            {
                BindingOperations.ClearBinding(Blue, ContentProperty);
            }

            if (BindingOperations.IsDataBound(ColorTemp, ContentProperty))
            {
                BindingOperations.ClearBinding(ColorTemp, ContentProperty);
            }

            if (BindingOperations.IsDataBound(TempBalance, ContentProperty))
            {
                BindingOperations.ClearBinding(TempBalance, ContentProperty);
            }

            // ホワイト情報コントロールにバインドするデータの設定
            if (m_cameraNo >= 0 && m_cna != null)
            {
                // Atwの設定
                Binding atwBind = new Binding("WhiteATWOn");
                // All six bindings read properties of the same entry, CnaValueArray[m_cameraNo].
                // Only the lower bound 0 is checked, so m_cameraNo must also be a valid index into
                // that array. Example: CameraNo 3 ties all six controls to entry 3.
                atwBind.Source = m_cna.CnaValueArray[m_cameraNo];
                atwBind.Mode = BindingMode.OneWay;
                // The ATW on/off value is turned into text here. SetBasisValue later casts Content
                // to string, so this converter's result must be a string or null.
                atwBind.Converter = new CnaBoolValueToStringConverter();
                BindingOperations.SetBinding(Atw, ContentProperty, atwBind);

                // Red表示データの設定
                Binding rBind = new Binding("WhiteR");
                rBind.Source = m_cna.CnaValueArray[m_cameraNo];
                rBind.Mode = BindingMode.OneWay;
                // R, G, B and temperature balance share this converter for turning short values
                // into display text.
                rBind.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(Red, ContentProperty, rBind);

                // Green表示データの設定
                Binding gBind = new Binding("WhiteG");
                gBind.Source = m_cna.CnaValueArray[m_cameraNo];
                gBind.Mode = BindingMode.OneWay;
                gBind.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(Green, ContentProperty, gBind);

                // Blue表示データの設定
                Binding bBind = new Binding("WhiteB");
                bBind.Source = m_cna.CnaValueArray[m_cameraNo];
                bBind.Mode = BindingMode.OneWay;
                bBind.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(Blue, ContentProperty, bBind);

                // ColorTemp表示データの設定
                Binding cctBind = new Binding("WhiteColortempCTemp");
                cctBind.Source = m_cna.CnaValueArray[m_cameraNo];
                cctBind.Mode = BindingMode.OneWay;
                // Colour temperature uses its own converter and does not share the one used by the
                // other numeric fields.
                cctBind.Converter = new ShortToColorTempPaintDataConverter();
                BindingOperations.SetBinding(ColorTemp, ContentProperty, cctBind);

                // TempBalance表示データの設定
                Binding tbBind = new Binding("WhiteColortempBalance");
                tbBind.Source = m_cna.CnaValueArray[m_cameraNo];
                tbBind.Mode = BindingMode.OneWay;
                tbBind.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(TempBalance, ContentProperty, tbBind);
            }
        }

        #region プロパティ変更時のStaticイベント関数

        /// <summary>
        ///  基準値カメラ番号変更時のStaticイベント関数
        /// </summary>
        /// <param name="obj">
        ///  イベントを送出したDependencyObject
        /// </param>
        /// <param name="args">
        ///  変更されたプロパティに関する情報
        /// </param>
        private static void OnBasisCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // The cast holds because the property is registered with this class as owner.
            var thisObj = (MsuOverviewWhiteControl)obj;

            // 基準値カメラ番号を変更する。
            var nowVal = (int)obj.GetValue(BasisCameraNoProperty);
            // Compares with the cached field rather than args.OldValue. This skips the push when
            // the field already matches, as after Uninitialize sets it to -1 before clearing the
            // binding.
            if (thisObj.m_basisCameraNo != nowVal)
            {
                thisObj.m_basisCameraNo = nowVal;

                // No index is passed, so all six texts are pushed. Example: if the basis moves
                // from camera 1 to camera 4, the control for camera 4 copies every current text
                // into the panel's basis values, while the control for camera 1 no longer writes.
                thisObj.SetBasisValue();  // 基準値を親パネルに通知する
            }
        }
        #endregion

        /// <summary>
        ///  計算用の基準値をセット
        /// </summary>
        /// <remarks>
        ///  基準値カメラの場合、表示中の文字列を親パネルの基準値に設定する。
        /// </remarks>
        /// <param name="gi">
        ///  変更されたプロパティのGlobalIndex
        /// </param>
        private void SetBasisValue(int? gi = null)
        {
            // Only the control whose camera equals the basis camera writes. A null gi writes all
            // six values, and a GlobalIndex writes just the matching one. After Uninitialize both
            // numbers are -1, but the null m_panel stops the write.
            if (m_panel != null && m_basisCameraNo == m_cameraNo)
            {
                // ATW
                if (gi == null || gi == AtwValueProperty.GlobalIndex)
                {
                    ((MsuOverviewWhitePanelControl)m_panel).BasisValueAtw = (string)Atw.Content;
                }

                // Red
                if (gi == null || gi == RedValueProperty.GlobalIndex)
                {
                    ((MsuOverviewWhitePanelControl)m_panel).BasisValueRed = (string)Red.Content;
                }

                // Green
                if (gi == null || gi == GreenValueProperty.GlobalIndex)
                {
                    ((MsuOverviewWhitePanelControl)m_panel).BasisValueGreen = (string)Green.Content;
                }

                // Blue
                if (gi == null || gi == BlueValueProperty.GlobalIndex)
                {
                    ((MsuOverviewWhitePanelControl)m_panel).BasisValueBlue = (string)Blue.Content;
                }

                // ColorTemp
                if (gi == null || gi == ColorTempValueProperty.GlobalIndex)
                {
                    ((MsuOverviewWhitePanelControl)m_panel).BasisValueColorTemp = (string)ColorTemp.Content;
                }

                // TempBalance
                if (gi == null || gi == TempBalanceValueProperty.GlobalIndex)
                {
                    ((MsuOverviewWhitePanelControl)m_panel).BasisValueTempBalance = (string)TempBalance.Content;
                }
            }
        }

        #region UIのイベント

        /// <summary>
        ///  マウスのボタンが離された時のイベント
        /// </summary>
        private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // A tunnelling preview event, so it fires on a left-button release anywhere in the
            // control, before any child sees it.
            FireClicked();

            // Marking it handled keeps the paired bubbling MouseLeftButtonUp from reaching
            // ordinary handlers on child elements.
            e.Handled = true;
        }
        #endregion
    } // クラスの終了

} // 名前空間の終了
