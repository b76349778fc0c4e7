/*
 * A WPF header cell that shows one camera's iris value in the label named Iris and keeps it in
 * step with an overview panel. Initialize binds the cell to the panel's BasisCameraNo and
 * SelectCameraNo. It colours the label's foreground from its content, the panel's BasisValueIris
 * and the basis camera number, and binds the label's content and background to this camera's entry
 * in m_cna.CnaValueArray. When this cell's camera is the basis camera, each new iris value it
 * shows is written back into the panel's BasisValueIris, which the foreground binding reads.
 * CameraNo must be set before Initialize, and Uninitialize clears the bindings and state so
 * Initialize can run again.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using Telririx.Common.OverviewIF;

namespace Telririx.Controls.MsuOverview {
    public partial class MsuOverviewIrisHeaderControl : UserControl, IOverviewCtrl {
        // 基準カメラ
        static public readonly DependencyProperty BasisCameraNoProperty = DependencyProperty.Register(
            "BasisCameraNo",
            typeof(int),
            typeof(MsuOverviewIrisHeaderControl),
            new PropertyMetadata(-1, new PropertyChangedCallback(OnBasisCameraNoChanged)));
        // 選択カメラ
        static public readonly DependencyProperty SelectCameraNoProperty = DependencyProperty.Register(
            "SelectCameraNo",
            typeof(int),
            typeof(MsuOverviewIrisHeaderControl),
            new PropertyMetadata(-1, new PropertyChangedCallback(OnSelectCameraNoChanged)));
        // アイリス
        static public readonly DependencyProperty IrisValueProperty = DependencyProperty.Register(
            "IrisValue",
            typeof(string),
            typeof(MsuOverviewIrisHeaderControl),
            new PropertyMetadata(string.Empty, new PropertyChangedCallback((obj, args) => {
                // Runs whenever the label content mirrored into IrisValue changes. It passes this
                // property's own GlobalIndex, so the index check in SetBasisValue lets the write
                // through.
                MsuOverviewIrisHeaderControl control = (MsuOverviewIrisHeaderControl)obj;
                control.SetBasisValue(args.Property.GlobalIndex);
            })));

        #region イベント定義
        /// <summary>
        /// Holds one callback only: SetClickCallback replaces it rather than adding to it, and
        /// Uninitialize clears it.
        /// </summary>
        event ClickDelegate m_clicked;
        #endregion

        #region メンバ変数定義
        private Cnalib m_cna;
        private IOverviewPanel m_panel;
        /// <summary>
        /// -1 means no camera is assigned, and SetBindingToData binds data only for values of 0 or
        /// more.
        /// </summary>
        private int m_cameraNo = -1;
        /// <summary>
        /// Cached copy of the bound basis camera number, so OnBasisCameraNoChanged can skip values
        /// that have not changed.
        /// </summary>
        private int m_basisCameraNo = -1;
        /// <summary>
        /// Last selected camera number seen, so the border brush is reassigned only when the
        /// selection actually changes.
        /// </summary>
        private int m_selectCameraNo = -1;
        #endregion

        #region プロパティ定義
        public OverviewId PanelId {
            get {
                return OverviewId.PI_OVERVIEW_IRIS;
            }
        }
        /// <summary>
        /// The setter only stores the number and rebinds nothing. Initialize captures it as a
        /// converter parameter and as the array index, so a later change has no effect until
        /// Uninitialize and Initialize run again.
        /// </summary>
        public int CameraNo {
            get {
                return m_cameraNo;
            }
            set {
                m_cameraNo = value;
            }
        }
        // 基準カメラ番号
        public int BasisCameraNo {
            // Returns the cached field, which OnBasisCameraNoChanged updates from the bound
            // dependency property.
            get { return m_basisCameraNo; }
        }
        // 初期化済み
        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public bool IsInitializedControl { get; internal set; }
        /// <summary>
        /// Hiding uses Visibility.Hidden, so the cell keeps its layout space instead of collapsing.
        /// </summary>
        public bool Visible {
            get { return (Visibility == Visibility.Visible); }
            set {
                if (value) {
                    Visibility = Visibility.Visible;
                }
                else {
                    Visibility = Visibility.Hidden;
                }
            }
        }
        #endregion

        #region インタフェース「IOverviewCtrl」の実装
        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="cna"></param>
        /// <param name="panel"></param>
        public void Initialize(Cnalib cna, IOverviewPanel panel) {
            // Repeated calls do nothing until Uninitialize resets the flag. Attaching the bindings
            // below sets the dependency properties from -1 to the panel's values, which fires the
            // change callbacks straight away.
            if (IsInitializedControl == false) {
                m_cna = cna;
                m_panel = panel;
                // 基準カメラNoとのバインディング
                System.Windows.Data.Binding bindBasisCameraNo = new System.Windows.Data.Binding("BasisCameraNo");
                bindBasisCameraNo.Source = m_panel;
                bindBasisCameraNo.Mode = System.Windows.Data.BindingMode.OneWay;
                BindingOperations.SetBinding(this, MsuOverviewIrisHeaderControl.BasisCameraNoProperty, bindBasisCameraNo);

                // 選択中カメラNoとのバインディング
                System.Windows.Data.Binding bindSelectCameraNo = new System.Windows.Data.Binding("SelectCameraNo");
                bindSelectCameraNo.Source = m_panel;
                bindSelectCameraNo.Mode = System.Windows.Data.BindingMode.OneWay;
                BindingOperations.SetBinding(this, MsuOverviewIrisHeaderControl.SelectCameraNoProperty, bindSelectCameraNo);

                // Irisのバインディング
                System.Windows.Data.MultiBinding bindIris = new System.Windows.Data.MultiBinding();
                // The foreground converter gets three inputs: the label's displayed text, the
                // panel's current basis iris value and the basis camera number.
                bindIris.Bindings.Add(new System.Windows.Data.Binding {
                    Source = Iris,
                    Path = new PropertyPath("Content"),
                    Mode = System.Windows.Data.BindingMode.OneWay
                });
                bindIris.Bindings.Add(new System.Windows.Data.Binding {
                    Source = m_panel,
                    Path = new PropertyPath("BasisValueIris"),
                    Mode = System.Windows.Data.BindingMode.OneWay
                });
                bindIris.Bindings.Add(new System.Windows.Data.Binding {
                    Source = m_panel,
                    Path = new PropertyPath("BasisCameraNo"),
                    Mode = System.Windows.Data.BindingMode.OneWay
                });
                // Copies the camera number at this moment, so the converter sees the value
                // CameraNo held when Initialize ran.
                bindIris.ConverterParameter = this.CameraNo;
                bindIris.Converter = new OverviewContentForegroundConverter();
                bindIris.Mode = System.Windows.Data.BindingMode.OneWay;
                BindingOperations.SetBinding(
                    Iris,
                    ForegroundProperty,
                    bindIris);

                // 画面にアイリス値を組み込むバインディング（組み合わせの値を格納するだけ）
                System.Windows.Data.Binding bindIrisParam = new System.Windows.Data.Binding("Content");
                // Mirrors the label content into IrisValue only so its change callback fires on
                // every new displayed value, which lets the basis cell push that value to the
                // panel.
                bindIrisParam.Source = Iris;
                bindIrisParam.Mode = System.Windows.Data.BindingMode.OneWay;
                BindingOperations.SetBinding(
                    this,
                    IrisValueProperty,
                    bindIrisParam
                );

                // データへのバインディング
                SetBindingToData();
                // The flag is set last, so a later Uninitialize call tears down only a fully built
                // cell.
                IsInitializedControl = true;
            }
        }
        /// <summary>
        /// 終了化
        /// </summary>
        public void Uninitialize() {
            if (IsInitializedControl) {
                // Clearing m_cna and setting m_cameraNo to -1 before SetBindingToData runs at the
                // end makes that call only remove the content and background bindings without
                // binding them again.
                m_clicked = null;
                m_cna = null;
                m_panel = null;
                m_basisCameraNo = -1;
                // Each binding is checked with IsDataBound first, so clearing works even if
                // Initialize never attached it.
                if (BindingOperations.IsDataBound(this, BasisCameraNoProperty)) {
                    BindingOperations.ClearBinding(this, BasisCameraNoProperty);
                }
                if (BindingOperations.IsDataBound(this, SelectCameraNoProperty)) {
                    BindingOperations.ClearBinding(this, SelectCameraNoProperty);
                }
                m_cameraNo = -1;
                if (BindingOperations.IsDataBound(Iris, ForegroundProperty)) {
                    BindingOperations.ClearBinding(Iris, ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, IrisValueProperty)) {
                    BindingOperations.ClearBinding(this, IrisValueProperty);
                }
                SetBindingToData();
                IsInitializedControl = false;
            }
        }
        /// <summary>
        /// クリック時のコールバック設定
        /// </summary>
        /// <param name="clicked"></param>
        public void SetClickCallback(ClickDelegate clicked) {
            // Passing null turns click notification off.
            m_clicked = clicked;
        }
        #endregion

        #region インスタンス化
        // コンストラクタ
        public MsuOverviewIrisHeaderControl() {
            InitializeComponent();
        }
        /// <summary>
        /// クリック時のコールバック呼び出し
        /// </summary>
        private void FireClicked() {
            // The callback may be unset, or cleared by Uninitialize, before a click arrives.
            if (m_clicked != null) {
                m_clicked(this);
            }
        }
        /// <summary>
        /// データへのバインディング定義
        /// </summary>
        private void SetBindingToData() {
            // 画面表示開放
            if (BindingOperations.IsDataBound(Iris, ContentProperty)) {
                // Old content and background bindings are removed first, so a repeated call never
                // keeps bindings to a previous camera's data.
                BindingOperations.ClearBinding(Iris, ContentProperty);
            }
            if (BindingOperations.IsDataBound(Iris, BackgroundProperty)) {
                BindingOperations.ClearBinding(Iris, BackgroundProperty);
            }

            // 適正なカメラ番号の場合はデータにバインディングする
            if (m_cameraNo >= 0 && m_cna != null) {
                // Binds only with a valid number and a data source, and the number must be a valid
                // index into CnaValueArray. For example, CameraNo 3 binds the label to the Iris
                // and ModeCloseOn values of CnaValueArray[3].
                System.Windows.Data.MultiBinding bindIris = new System.Windows.Data.MultiBinding();
                bindIris.Bindings.Add(new System.Windows.Data.Binding {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Path = new PropertyPath("Iris"),
                    Mode = System.Windows.Data.BindingMode.OneWay
                });
                bindIris.Bindings.Add(new System.Windows.Data.Binding {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Path = new PropertyPath("ModeCloseOn"),
                    Mode = System.Windows.Data.BindingMode.OneWay
                });
                // The converter combines the iris value and the close-mode flag into the text
                // shown in the label.
                bindIris.Converter = new OverviewCloseIrisMultiValueConverter();
                bindIris.Mode = System.Windows.Data.BindingMode.OneWay;
                BindingOperations.SetBinding(
                    Iris,
                    ContentProperty,
                    bindIris);

                // The background depends on the camera's Connect, ReservePanelActive and Parallel
                // values plus the panel's selected camera, with this cell's camera number passed
                // as the parameter.
                System.Windows.Data.MultiBinding bindBackgroundColor = new System.Windows.Data.MultiBinding();
                bindBackgroundColor.Bindings.Add(new System.Windows.Data.Binding {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Path = new PropertyPath("Connect"),
                    Mode = System.Windows.Data.BindingMode.OneWay
                });
                bindBackgroundColor.Bindings.Add(new System.Windows.Data.Binding {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Path = new PropertyPath("ReservePanelActive"),
                    Mode = System.Windows.Data.BindingMode.OneWay
                });
                bindBackgroundColor.Bindings.Add(new System.Windows.Data.Binding {
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Path = new PropertyPath("Parallel"),
                    Mode = System.Windows.Data.BindingMode.OneWay
                });
                bindBackgroundColor.Bindings.Add(new System.Windows.Data.Binding {
                    Source = m_panel,
                    Path = new PropertyPath("SelectCameraNo"),
                    Mode = System.Windows.Data.BindingMode.OneWay
                });
                bindBackgroundColor.ConverterParameter = this.m_cameraNo;
                bindBackgroundColor.Converter = new OverviewContentBackgroundConverter();
                bindBackgroundColor.Mode = System.Windows.Data.BindingMode.OneWay;
                BindingOperations.SetBinding(
                    Iris,
                    System.Windows.Controls.Control.BackgroundProperty,
                    bindBackgroundColor
                );
            }
        }
        /// <summary>
        /// 基準カメラ番号 変更通知
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="_"></param>
        private static void OnBasisCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs _) {
            MsuOverviewIrisHeaderControl control = (MsuOverviewIrisHeaderControl)obj;
            // Reads the current bound value and compares it with the cache, so an unchanged number
            // causes no write to the panel.
            int BasisCameraNo = (int)obj.GetValue(MsuOverviewIrisHeaderControl.BasisCameraNoProperty);
            if (control.m_basisCameraNo != BasisCameraNo) {
                control.m_basisCameraNo = BasisCameraNo;
                // A cell that has just become the basis cell pushes its current iris text to the
                // panel.
                control.SetBasisValue();
            }
        }
        /// <summary>
        /// 基準値の設定
        /// </summary>
        /// <param name="global_index"></param>
        private void SetBasisValue(int? global_index = null) {
            // Does nothing before Initialize or after Uninitialize, when there is no panel.
            if (m_panel != null) {
                // Only the basis camera's cell writes, and the write casts the panel to
                // MsuOverviewIrisHeaderPanelControl. For example, with basis 2 the cell for camera
                // 2 writes and the cell for camera 5 returns.
                if (m_basisCameraNo == this.CameraNo) {
                    // With no index, as on a basis change, the write always happens. With an
                    // index, only a change of IrisValue gets through.
                    if (global_index != null && global_index != IrisValueProperty.GlobalIndex) {
                        // 何もしない
                        return;
                    }
                    ((MsuOverviewIrisHeaderPanelControl)m_panel).BasisValueIris = (string)Iris.Content;
                }
            }
        }
        /// <summary>
        /// 選択カメラ番号 変更通知
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="_"></param>
        private static void OnSelectCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs _) {
            MsuOverviewIrisHeaderControl control = (MsuOverviewIrisHeaderControl)obj;
            // Reads the newly bound selection and hands it to SetSelectCameraNo, which compares it
            // with the cached value.
            int selectCameraNo = (int)obj.GetValue(MsuOverviewIrisHeaderControl.SelectCameraNoProperty);
            control.SetSelectCameraNo(selectCameraNo);
        }
        /// <summary>
        /// 選択カメラ番号の設定
        /// </summary>
        /// <param name="selectCameraNo"></param>
        private void SetSelectCameraNo(int selectCameraNo) {
            // 選択カメラNoが変更になれば枠の色を変更
            if (m_selectCameraNo != selectCameraNo) {
                m_selectCameraNo = selectCameraNo;
                // For example, with camera 4 selected the cell for camera 4 gets the
                // brushSceneComp border and every other cell gets brushSceneNormalCellBg.
                // FindResource throws if a key is missing.
                if (m_selectCameraNo == this.CameraNo) {
                    Iris.BorderBrush = (SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneComp");
                }
                else {
                    Iris.BorderBrush = (SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
                }
            }
        }

        #endregion

        #region イベントハンドラ定義
        /// <summary>
        /// The tunnelling preview event sees a release anywhere in the control, including child
        /// elements. Marking it handled stops the release from routing on to those elements.
        /// </summary>
        private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e) {
            FireClicked();
            e.Handled = true;
        }
        #endregion
    }
}
