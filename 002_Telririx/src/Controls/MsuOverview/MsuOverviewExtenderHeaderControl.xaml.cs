/*
 * Shows a header cell for one camera, whose text comes from that camera's lens and digital
 * extender readings. The cell is coloured against a reference camera, shaded from the camera's
 * connection state, and outlined when it is the panel's selected camera. Initialize binds the
 * reference and selected camera numbers from the owning panel and builds the foreground binding of
 * the Filter label. It mirrors the label's text into a dependency property and last binds the text
 * and background to this camera's value object. When this control's camera is the reference
 * camera, each text change is written back to the panel, and the foreground bindings compare
 * against that value. Uninitialize removes the bindings in an order that resets the border to its
 * normal brush.
 */
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using Telririx.Common.OverviewIF;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// 拡張器ヘッダコントロール
    /// </summary>
    public partial class MsuOverviewExtenderHeaderControl
        : UserControl, IOverviewCtrl
    {
        #region メンバー変数

        /// <summary>
        /// Supplies the per-camera value objects; while it is null, SetBindingToData binds no label
        /// content or background.
        /// </summary>
        private Cnalib m_cna;
        /// <summary>
        /// Owner panel; SetBasisValue casts it to MsuOverviewExtenderHeaderPanelControl, so another
        /// IOverviewPanel type would make that cast throw.
        /// </summary>
        private IOverviewPanel m_panel;

        /// <summary>
        /// Index into the value array and the camera compared with the selected one; -1 means no
        /// camera.
        /// </summary>
        private int m_cameraNo = -1;
        /// <summary>
        /// Last reference camera number seen, so values are only pushed to the panel when that
        /// number changes.
        /// </summary>
        private int m_basisCameraNo = -1;
        /// <summary>
        /// Last selected camera number seen; SetSelectCameraNo only changes the border when this
        /// differs, and Uninitialize leaves it unchanged.
        /// </summary>
        private int m_selectCameraNo = -1;
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MsuOverviewExtenderHeaderControl()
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
            get { return m_cameraNo; }
            // Must be set before Initialize, because it is copied into converter parameters and
            // used as the array index there.
            set { m_cameraNo = value; }
        }

        /// <summary>
        /// 参照先のカメラ番号
        /// </summary>
        public int BasisCameraNo
        {
            // Returns the cached field, which OnBasisCameraNoChanged keeps up to date.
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
                // False uses Hidden rather than Collapsed, so the cell keeps its layout space.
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
            // A second call while initialized does nothing; Uninitialize must run before the
            // control can be bound to another library or panel.
            if (!IsInitializedControl)
            {
                m_cna = cna;
                m_panel = panel;

                // 参照先カメラ番号
                Binding bindBasisCameraNo = new Binding("BasisCameraNo");
                bindBasisCameraNo.Source = m_panel;
                bindBasisCameraNo.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(this, BasisCameraNoProperty, bindBasisCameraNo);

                // 選択カメラ番号
                Binding bindSelectCameraNo = new Binding("SelectCameraNo");
                bindSelectCameraNo.Source = m_panel;
                bindSelectCameraNo.Mode = BindingMode.OneWay;

                // The change callback of this binding sets the border brush, so a selection
                // already made on the panel is shown at once.
                BindingOperations.SetBinding(this, SelectCameraNoProperty, bindSelectCameraNo);

                // Filter名
                MultiBinding bindFilter = new MultiBinding();
                // The foreground converter receives the label's own text, the panel's reference
                // text and the reference camera number, in that order.
                Collection<BindingBase> bFilter = bindFilter.Bindings;

                Binding bindContentFilter = new Binding("Content");
                bindContentFilter.Source = Filter;
                bindContentFilter.Mode = BindingMode.OneWay;
                bFilter.Add(bindContentFilter);

                Binding bindBasisValueFilter = new Binding("BasisValueFilter");
                bindBasisValueFilter.Source = m_panel;
                bindBasisValueFilter.Mode = BindingMode.OneWay;
                bFilter.Add(bindBasisValueFilter);

                Binding bindBasisCNFilter = new Binding("BasisCameraNo");
                bindBasisCNFilter.Source = m_panel;
                bindBasisCNFilter.Mode = BindingMode.OneWay;
                bFilter.Add(bindBasisCNFilter);

                // Copies the current camera number once, so a later change of CameraNo does not
                // reach this converter.
                bindFilter.ConverterParameter = CameraNo;
                bindFilter.Converter = new OverviewContentForegroundConverter();
                bindFilter.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(Filter, Label.ForegroundProperty, bindFilter);

                Binding bindFilterValue = new Binding("Content");
                bindFilterValue.Source = Filter;
                bindFilterValue.Mode = BindingMode.OneWay;

                // Mirrors Filter.Content into FilterValue, whose change callback copies the text
                // to the panel when this is the reference camera.
                BindingOperations.SetBinding(this, FilterValueProperty, bindFilterValue);

                // Runs last, so the first content value passes through the mirror binding set up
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

                // Set to -1 before the binding is cleared, so clearing it, which returns the
                // property to -1, triggers no push.
                m_basisCameraNo = -1;

                #region Clear Binding

                // 参照先カメラ番号
                if (BindingOperations.IsDataBound(this, BasisCameraNoProperty))
                {
                    BindingOperations.ClearBinding(this, BasisCameraNoProperty);
                }

                // 選択カメラ番号
                if (BindingOperations.IsDataBound(this, SelectCameraNoProperty))
                {
                    // Clearing returns SelectCameraNo to -1, and SetSelectCameraNo then compares
                    // -1 with the camera number, which is still set.
                    BindingOperations.ClearBinding(this, SelectCameraNoProperty);
                }
                // Reset only after the selection binding is gone: with CameraNo 2, the comparison
                // above is -1 against 2 and gives the normal border, whereas resetting first would
                // match -1 against -1 and apply the selected border.
                m_cameraNo      = -1;

                // Filter名
                if (BindingOperations.IsDataBound(Filter, Label.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(Filter, Label.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, FilterValueProperty))
                {
                    BindingOperations.ClearBinding(this, FilterValueProperty);
                }

                #endregion

                // With no camera and no library, this only removes the content and background
                // bindings.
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
            // Assignment replaces any earlier callback, so at most one is held.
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
                // Passes this control so the receiver can tell which header cell was clicked.
                m_clicked(this);
            }
        }
        #endregion
        
        /// <summary>
        /// データとのBinding設定
        /// </summary>
        private void SetBindingToData()
        {
            // Both bindings are cleared first, so that with no camera or library the label stops
            // following the previous camera's object.
            if (BindingOperations.IsDataBound(Filter, Label.ContentProperty))
            {
                BindingOperations.ClearBinding(Filter, Label.ContentProperty);
            }
            if (BindingOperations.IsDataBound(Filter, Label.BackgroundProperty))
            {
                BindingOperations.ClearBinding(Filter, Label.BackgroundProperty);
            }

            // Only the lower bound is checked; CameraNo must also be below the length of
            // CnaValueArray.
            if ((m_cameraNo >= 0) && (m_cna != null))
            {
                // Combines the lens and digital extender readings into one text for the label
                // through the multi-value converter.
                MultiBinding bindFilter = new MultiBinding();
                Collection<BindingBase> bFilter = bindFilter.Bindings;

                Binding bindLens = new Binding("LensExtender");
                bindLens.Source = m_cna.CnaValueArray[m_cameraNo];
                bindLens.Mode = BindingMode.OneWay;

                bFilter.Add(bindLens);

                Binding bindDigital = new Binding("DigitalExtender");
                bindDigital.Source = m_cna.CnaValueArray[m_cameraNo];
                bindDigital.Mode = BindingMode.OneWay;

                bFilter.Add(bindDigital);

                bindFilter.Converter = new OverviewCloseExtenderMultiValueConverter();
                bindFilter.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(Filter, Label.ContentProperty, bindFilter);

                // The background converter receives the connection, reserve panel and parallel
                // states and then the panel's selected camera number, in that order, with this
                // camera number as its parameter.
                MultiBinding background = new MultiBinding();
                Collection<BindingBase> bBackground = background.Bindings;

                Binding bindConnect = new Binding("Connect");
                bindConnect.Source = m_cna.CnaValueArray[m_cameraNo];
                bindConnect.Mode = BindingMode.OneWay;

                bBackground.Add(bindConnect);

                Binding bindReservePanelActive = new Binding("ReservePanelActive");
                bindReservePanelActive.Source = m_cna.CnaValueArray[m_cameraNo];
                bindReservePanelActive.Mode = BindingMode.OneWay;

                bBackground.Add(bindReservePanelActive);

                Binding bindParallel = new Binding("Parallel");
                bindParallel.Source = m_cna.CnaValueArray[m_cameraNo];
                bindParallel.Mode = BindingMode.OneWay;

                bBackground.Add(bindParallel);

                Binding bindSelectCameraNo = new Binding("SelectCameraNo");
                bindSelectCameraNo.Source = m_panel;
                bindSelectCameraNo.Mode = BindingMode.OneWay;

                bBackground.Add(bindSelectCameraNo);

                background.ConverterParameter = m_cameraNo;
                background.Converter = new OverviewContentBackgroundConverter();
                background.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(Filter, Label.BackgroundProperty, background);
            }
        }

        #region 参照先カメラ番号

        /// <summary>
        /// Defaults to -1, matching the cached field, so an unbound control matches no camera.
        /// </summary>
        public static readonly DependencyProperty BasisCameraNoProperty =
            DependencyProperty.Register("BasisCameraNo", typeof(int), typeof(MsuOverviewExtenderHeaderControl),
                                        new PropertyMetadata(-1, OnBasisCameraNoChanged));

        /// <summary>
        /// プロパティの値が更新されたとき呼ばれるコールバック
        /// </summary>
        /// <param name="obj">プロパティの値を持つオブジェクト</param>
        /// <param name="args">プロパティ変更イベントを提供するイベント引数</param>
        private static void OnBasisCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuOverviewExtenderHeaderControl ctrl = (MsuOverviewExtenderHeaderControl)obj;
            int basisCameraNo = (int)obj.GetValue(MsuOverviewExtenderHeaderControl.BasisCameraNoProperty);

            // Skips the push when the bound value repeats the cached one.
            if (ctrl.m_basisCameraNo != basisCameraNo)
            {
                ctrl.m_basisCameraNo = basisCameraNo;

                // Null copies the Filter text, for example when the panel's reference switches to
                // this camera.
                ctrl.SetBasisValue(null);
            }
        }

        #endregion

        #region 選択カメラ番号

        /// <summary>
        /// Defaults to -1; its change callback sets the border brush.
        /// </summary>
        public static readonly DependencyProperty SelectCameraNoProperty =
            DependencyProperty.Register("SelectCameraNo", typeof(int), typeof(MsuOverviewExtenderHeaderControl),
                                        new PropertyMetadata(-1, OnSelectCameraNoChanged));

        /// <summary>
        /// プロパティの値が更新されたとき呼ばれるコールバック
        /// </summary>
        /// <param name="obj">プロパティの値を持つオブジェクト</param>
        /// <param name="args">プロパティ変更イベントを提供するイベント引数</param>
        private static void OnSelectCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuOverviewExtenderHeaderControl ctrl = (MsuOverviewExtenderHeaderControl)obj;
            // Read with GetValue, so after the binding is cleared this is the default -1.
            int selectCameraNo = (int)obj.GetValue(MsuOverviewExtenderHeaderControl.SelectCameraNoProperty);
            ctrl.SetSelectCameraNo(selectCameraNo);
        }
        #endregion

        #region Filter名

        /// <summary>
        /// The callback passes this property's GlobalIndex, which SetBasisValue matches to copy the
        /// Filter text.
        /// </summary>
        public static readonly DependencyProperty FilterValueProperty =
            DependencyProperty.Register("FilterValue", typeof(string), typeof(MsuOverviewExtenderHeaderControl),
                                        new PropertyMetadata(string.Empty, (obj, args) => ((MsuOverviewExtenderHeaderControl)obj).SetBasisValue(args.Property.GlobalIndex)));
        #endregion

        /// <summary>
        /// 参照値設定
        /// </summary>
        /// <param name="gi">変更GlobalIndex</param>
        private void SetBasisValue(int? gi)
        {
            // Does nothing before Initialize, after Uninitialize, or when another camera is the
            // reference.
            if (m_panel != null  && m_basisCameraNo == m_cameraNo)
            {
                if (gi == null || gi == MsuOverviewExtenderHeaderControl.FilterValueProperty.GlobalIndex)
                {
                    // Filter名
                    ((MsuOverviewExtenderHeaderPanelControl)m_panel).BasisValueFilter = (string)(this.Filter.Content);
                }
            }
        }

        /// <summary>
        /// 選択カメラ番号設定
        /// </summary>
        /// <param name="selectCameraNo">選択カメラ番号</param>
        private void SetSelectCameraNo(int selectCameraNo)
        {
            // Repeating the same selection leaves the border as it is.
            if (m_selectCameraNo != selectCameraNo)
            {
                m_selectCameraNo = selectCameraNo;
                // Compares with CameraNo; with selection 2 and CameraNo 2 the cell gets the
                // selected brush, with any other selection the normal one.
                if(m_selectCameraNo == CameraNo)
                {
                    // FindResource throws when the application has no resource with this key.
                    Filter.BorderBrush = (SolidColorBrush)(Application.Current.FindResource("brushSceneComp"));
                }
                else
                {
                    Filter.BorderBrush = (SolidColorBrush)(Application.Current.FindResource("brushSceneNormalCellBg"));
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
