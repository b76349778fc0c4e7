/*
 * Shows one camera's lens and digital extender readings in two labels and colours each label
 * against the reading of a reference camera chosen by the owning panel. Initialize binds the
 * control to the panel's reference camera number and reference values. It mirrors each label's
 * content into a dependency property, then binds the label contents to this camera's entry in the
 * value array. When this control's camera is the reference camera, each change of a mirrored value
 * is written back into the panel, where the foreground bindings read it. CameraNo must be set
 * before Initialize; Uninitialize removes the bindings and drops the references.
 */
using System;
using System.Collections.ObjectModel;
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
    /// 拡張器コントロール
    /// </summary>
    public partial class MsuOverviewExtenderControl
        : UserControl, IOverviewCtrl
    {
        #region メンバー変数

        /// <summary>
        /// Supplies the per-camera value objects; while it is null, SetBindingToData binds no label
        /// content.
        /// </summary>
        private Cnalib m_cna;
        /// <summary>
        /// Owner panel that gives the reference camera number and reference values; SetBasisValue
        /// casts it to MsuOverviewExtenderPanelControl, so another IOverviewPanel type would make
        /// that cast throw.
        /// </summary>
        private IOverviewPanel m_panel;

        /// <summary>
        /// Index into the value array; -1 means no camera, and SetBindingToData then binds nothing.
        /// </summary>
        private int m_cameraNo = -1;
        /// <summary>
        /// Last reference camera number seen, kept so that OnBasisCameraNoChanged only pushes
        /// values when the number really changes.
        /// </summary>
        private int m_basisCameraNo = -1;

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MsuOverviewExtenderControl()
        {
            InitializeComponent();
        }

        #region 外部コントロールプロパティ

        /// <summary>
        /// 画面ID
        /// </summary>
        public OverviewId PanelId
        {
            get { return OverviewId.PI_OVERVIEW_EXTENDER; }
        }

        /// <summary>
        /// カメラ番号
        /// </summary>
        public int CameraNo
        {
            // Must be set before Initialize, because Initialize copies it into the converter
            // parameters and SetBindingToData uses it as the array index; a later change does not
            // update those bindings.
            get { return m_cameraNo; }
            set { m_cameraNo = value; }
        }

        /// <summary>
        /// 参照先のカメラ番号
        /// </summary>
        public int BasisCameraNo
        {
            // Returns the cached field, which OnBasisCameraNoChanged updates from the bound
            // dependency property.
            get { return m_basisCameraNo; }
        }

        /// <summary>
        /// コントロール初期化済み
        /// </summary>
        public bool IsInitializedControl { get; internal set; }

        /// <summary>
        /// 表示・非表示設定
        /// </summary>
        public bool Visible
        {
            get { return (this.Visibility == Visibility.Visible); }
            set
            {
                // False uses Hidden rather than Collapsed, so the control keeps its layout space
                // while invisible.
                if (value) { this.Visibility = Visibility.Visible; }
                else { this.Visibility = Visibility.Hidden; }
            }
        }

        #endregion

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="cna">CNAクラスライブラリ</param>
        /// <param name="panel">概観画面パネル</param>
        public void Initialize(Cnalib cna, IOverviewPanel panel)
        {
            // A second call while initialized does nothing, so bindings are not added twice;
            // Uninitialize must run first to rebind with another library or panel.
            if (!IsInitializedControl)
            {
                m_cna   = cna;
                m_panel = panel;

                // 参照先カメラ番号
                Binding bindBasisCameraNo = new Binding("BasisCameraNo");
                bindBasisCameraNo.Source = m_panel;
                bindBasisCameraNo.Mode = BindingMode.OneWay;

                // Bound first, so the reference camera number is known before the value bindings
                // start firing SetBasisValue.
                BindingOperations.SetBinding(this, BasisCameraNoProperty, bindBasisCameraNo);

                // LENS値
                MultiBinding bindLENS = new MultiBinding();
                // The foreground converter receives three values in this order: the label's own
                // text, the panel's reference LENS text, and the reference camera number.
                Collection<BindingBase> bLENS = bindLENS.Bindings;

                Binding bindContentLENS = new Binding("Content");
                bindContentLENS.Source = LENS;
                bindContentLENS.Mode = BindingMode.OneWay;
                bLENS.Add(bindContentLENS);

                Binding bindBasisValueLENS = new Binding("BasisValueLENS");
                bindBasisValueLENS.Source = m_panel;
                bindBasisValueLENS.Mode = BindingMode.OneWay;
                bLENS.Add(bindBasisValueLENS);

                Binding bindBasisCNLENS = new Binding("BasisCameraNo");
                bindBasisCNLENS.Source = m_panel;
                bindBasisCNLENS.Mode = BindingMode.OneWay;
                bLENS.Add(bindBasisCNLENS);

                // Copies the current camera number once; for example, CameraNo 3 gives the
                // converter parameter 3 for the life of this binding.
                bindLENS.ConverterParameter = CameraNo;
                bindLENS.Converter = new OverviewContentForegroundConverter();
                bindLENS.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(LENS, Label.ForegroundProperty, bindLENS);

                Binding bindLENSValue = new Binding("Content");
                bindLENSValue.Source = LENS;
                bindLENSValue.Mode = BindingMode.OneWay;

                // Mirrors LENS.Content into LENSValue, whose change callback is what pushes a new
                // reading to the panel when this is the reference camera.
                BindingOperations.SetBinding(this, LENSValueProperty, bindLENSValue);

                // DIGITAL値
                MultiBinding bindDigital = new MultiBinding();
                Collection<BindingBase> bDigital = bindDigital.Bindings;

                Binding bindContentDigital = new Binding("Content");
                bindContentDigital.Source = Digital;
                bindContentDigital.Mode = BindingMode.OneWay;
                bDigital.Add(bindContentDigital);

                Binding bindBasisValueDigital = new Binding("BasisValueDigital");
                bindBasisValueDigital.Source = m_panel;
                bindBasisValueDigital.Mode = BindingMode.OneWay;
                bDigital.Add(bindBasisValueDigital);

                Binding bindBasisCNDigital = new Binding("BasisCameraNo");
                bindBasisCNDigital.Source = m_panel;
                bindBasisCNDigital.Mode = BindingMode.OneWay;
                bDigital.Add(bindBasisCNDigital);

                bindDigital.ConverterParameter = CameraNo;
                bindDigital.Converter = new OverviewContentForegroundConverter();
                bindDigital.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(Digital, Label.ForegroundProperty, bindDigital);

                Binding bindDigitalValue = new Binding("Content");
                bindDigitalValue.Source = Digital;
                bindDigitalValue.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(this, DigitalValueProperty, bindDigitalValue);

                // Runs last, so each new content value flows through the mirror bindings set up
                // above.
                SetBindingToData();

                IsInitializedControl = true;
            }
        }

        /// <summary>
        /// 終了
        /// </summary>
        public void Uninitialize()
        {
            if (IsInitializedControl)
            {
                m_clicked = null;
                m_cna = null;
                m_panel = null;

                // Reset before SetBindingToData below, so that call only clears the content
                // bindings instead of binding to a camera.
                m_cameraNo      = -1;
                m_basisCameraNo = -1;

                #region Clear Binding

                // 参照先カメラ番号
                if (BindingOperations.IsDataBound(this, BasisCameraNoProperty))
                {
                    // Clearing returns the property to its default -1, and because m_basisCameraNo
                    // is already -1, the change callback does nothing.
                    BindingOperations.ClearBinding(this, BasisCameraNoProperty);
                }

                // LENS値
                if (BindingOperations.IsDataBound(LENS, Label.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(LENS, Label.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, LENSValueProperty))
                {
                    BindingOperations.ClearBinding(this, LENSValueProperty);
                }

                // DIGITAL値
                if (BindingOperations.IsDataBound(Digital, Label.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(Digital, Label.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, DigitalValueProperty))
                {
                    BindingOperations.ClearBinding(this, DigitalValueProperty);
                }

                #endregion

                // With no camera and no library, this only removes the label content bindings.
                SetBindingToData();

                IsInitializedControl = false;
            }
        }

        /// <summary>
        /// クリックコールバック登録
        /// </summary>
        /// <param name="clicked">クリックコールバック</param>
        public void SetClickCallback(ClickDelegate clicked)
        {
            // Assignment replaces any earlier callback, so at most one is held; Uninitialize sets
            // it back to null.
            m_clicked = clicked;
        }

        #region 派生クラス用処理

        #region クリックデリゲート
        private event ClickDelegate m_clicked;
        /// <summary>
        /// クリックイベント発行
        /// </summary>
        private void FireClicked()
        {
            if (m_clicked != null)
            {
                // Passes this control so the receiver can tell which camera cell was clicked.
                m_clicked(this);
            }
        }
        #endregion

        /// <summary>
        /// データとのBinding設定
        /// </summary>
        private void SetBindingToData()
        {
            // Clearing first means that, when no camera or library is set, the labels stop
            // following the previous camera's object.
            if (BindingOperations.IsDataBound(LENS, Label.ContentProperty))
            {
                BindingOperations.ClearBinding(LENS, Label.ContentProperty);
            }
            if (BindingOperations.IsDataBound(Digital, Label.ContentProperty))
            {
                BindingOperations.ClearBinding(Digital, Label.ContentProperty);
            }

            // Only the lower bound is checked here; CameraNo must also be below the length of
            // CnaValueArray.
            if ((m_cameraNo >= 0) && (m_cna != null))
            {
                // Extender LENS
                Binding bindLens = new Binding("LensExtender");
                bindLens.Source = m_cna.CnaValueArray[m_cameraNo];
                bindLens.Mode = BindingMode.OneWay;
                // Turns the byte reading into decimal text for the label; that text is also what
                // gets compared and copied to the panel.
                bindLens.Converter = new CnaByteValueToDecStringConverter();

                BindingOperations.SetBinding(LENS, Label.ContentProperty, bindLens);

                // Extender Digital
                Binding bindDigital = new Binding("DigitalExtender");
                bindDigital.Source = m_cna.CnaValueArray[m_cameraNo];
                bindDigital.Mode = BindingMode.OneWay;
                bindDigital.Converter = new CnaByteValueToDecStringConverter();

                BindingOperations.SetBinding(Digital, Label.ContentProperty, bindDigital);
            }
        }

        #region 参照先カメラ番号

        /// <summary>
        /// Defaults to -1, the same as the cached field, so a control with no binding matches no
        /// camera.
        /// </summary>
        public static readonly DependencyProperty BasisCameraNoProperty =
            DependencyProperty.Register("BasisCameraNo", typeof(int), typeof(MsuOverviewExtenderControl),
                                        new PropertyMetadata(-1, OnBasisCameraNoChanged));

        /// <summary>
        /// プロパティの値が更新されたとき呼ばれるコールバック
        /// </summary>
        /// <param name="obj">プロパティの値を持つオブジェクト</param>
        /// <param name="args">プロパティ変更イベントを提供するイベント引数</param>
        private static void OnBasisCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuOverviewExtenderControl ctrl = (MsuOverviewExtenderControl)obj;

            int basisCameraNo = (int)obj.GetValue(MsuOverviewExtenderControl.BasisCameraNoProperty);

            // Skips the push when the bound value repeats the cached one.
            if (ctrl.m_basisCameraNo != basisCameraNo)
            {
                ctrl.m_basisCameraNo = basisCameraNo;

                // Null means both values are copied, for example when the panel's reference
                // switches to this camera.
                ctrl.SetBasisValue(null);
            }
        }

        #endregion

        #region LENS値

        /// <summary>
        /// The callback passes this property's GlobalIndex, so SetBasisValue copies only the LENS
        /// value and not the digital one.
        /// </summary>
        public static readonly DependencyProperty LENSValueProperty =
            DependencyProperty.Register("LENSValue", typeof(string), typeof(MsuOverviewExtenderControl),
                                    new PropertyMetadata(string.Empty, (obj, args) => ((MsuOverviewExtenderControl)obj).SetBasisValue(args.Property.GlobalIndex)));

        #endregion

        #region DIGITAL値

        public static readonly DependencyProperty DigitalValueProperty =
            DependencyProperty.Register("DigitalValue", typeof(string), typeof(MsuOverviewExtenderControl),
                                    new PropertyMetadata(string.Empty, (obj, args) => ((MsuOverviewExtenderControl)obj).SetBasisValue(args.Property.GlobalIndex)));

        #endregion

        /// <summary>
        /// 参照値設定
        /// </summary>
        /// <param name="gi">変更GlobalIndex</param>
        private void SetBasisValue(int? gi)
        {
            // Does nothing before Initialize or after Uninitialize, and nothing unless this
            // control shows the reference camera.
            if (m_panel != null)
            {
                if (m_basisCameraNo == m_cameraNo)
                {
                    // Matches when called with null or on a LENS value change.
                    if (gi == null || gi == MsuOverviewExtenderControl.LENSValueProperty.GlobalIndex)
                    {
                        // LENSの値
                        ((MsuOverviewExtenderPanelControl)m_panel).BasisValueLENS = (string)(this.LENS.Content);
                    }
                    // Matches when called with null or on a digital value change.
                    if (gi == null || gi == MsuOverviewExtenderControl.DigitalValueProperty.GlobalIndex)
                    {
                        // DIGITALの値
                        ((MsuOverviewExtenderPanelControl)m_panel).BasisValueDigital = (string)(this.Digital.Content);
                    }
                }
            }
        }

        #region イベントハンドラー

        /// <summary>
        /// Fires the click callback from the tunnelling preview event, before child elements get
        /// the mouse-up.
        /// </summary>
        private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            FireClicked();
            // Marks the event handled, which stops it reaching child elements and the bubbling
            // MouseLeftButtonUp.
            e.Handled = true;
        }

        #endregion

        #endregion
    }
}
