/*
 * Shows one camera's flicker-reduction on/off state in a header cell label and keeps it in step
 * with the owning overview panel through WPF bindings. Initialize binds the panel's basis and
 * selected camera numbers into this control's dependency properties. Their change callbacks
 * recolor the border and, when this camera is the comparison basis, copy the label text up to the
 * panel's BasisValueFlickerReduction. The label's content and background come from the Cna value
 * entry indexed by CameraNo, so CameraNo must be set before Initialize. Uninitialize drops those
 * bindings and the click callback, after which Initialize can wire the control again.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using Telririx.Common.OverviewIF;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// MSUムラ低減設定 オーバービューのヘッダー部
    /// </summary>
    public partial class MsuOverviewFlickerReductionHeaderControl : IOverviewCtrl
    {
        /// <summary>
        /// Source of per-camera values; SetBindingToData indexes CnaValueArray with m_cameraNo, and
        /// while this is null the label gets no data bindings.
        /// </summary>
        private Cnalib m_cna;
        /// <summary>
        /// Owning panel, used as the binding source for BasisCameraNo, SelectCameraNo and
        /// BasisValueFlickerReduction; SetBasisValue casts it to
        /// MsuOverviewFlickerReductionHeaderPanelControl, so when this camera is the basis the
        /// panel must be that type.
        /// </summary>
        private IOverviewPanel m_panel;
        #region カメラ番号
        /// <summary>
        /// -1 means no camera is assigned; SetBindingToData binds nothing while it is negative.
        /// </summary>
        private int m_cameraNo = -1;
        #endregion
        #region 比較基準のカメラ番号
        /// <summary>
        /// Last basis number accepted by OnBasisCameraNoChanged; SetBasisValue writes to the panel
        /// only while it equals m_cameraNo.
        /// </summary>
        private int m_basisCameraNo = -1;
        #endregion
        #region 選択カメラ番号
        /// <summary>
        /// Cached selection that lets SetSelectCameraNo skip repeated values; Uninitialize does not
        /// reset it.
        /// </summary>
        private int m_selectCameraNo = -1;
        #endregion

        public MsuOverviewFlickerReductionHeaderControl()
        {
            InitializeComponent();
        }

        #region 依存関係定義
        /// <summary>
        /// 比較基準のカメラ番号
        /// </summary>
        public static readonly DependencyProperty BasisCameraNoProperty =
            DependencyProperty.Register(
                "BasisCameraNo",
                typeof(int),
                typeof(MsuOverviewFlickerReductionHeaderControl),
                new PropertyMetadata(
                    -1,
                    new PropertyChangedCallback(OnBasisCameraNoChanged)));

        /// <summary>
        /// 選択カメラ番号
        /// </summary>
        public static readonly DependencyProperty SelectCameraNoProperty =
            DependencyProperty.Register(
                "SelectCameraNo",
                typeof(int),
                typeof(MsuOverviewFlickerReductionHeaderControl), 
                new PropertyMetadata(
                    -1,
                    new PropertyChangedCallback(OnSelectCameraNoChanged)));

        /// <summary>
        /// MSUムラ低減
        /// </summary>
        public static readonly DependencyProperty FlickerReductionValueProperty =
            DependencyProperty.Register(
                "FlickerReductionValue",
                typeof(string),
                typeof(MsuOverviewFlickerReductionHeaderControl),
                new PropertyMetadata(
                    string.Empty,
                    new PropertyChangedCallback(
                        (obj, args) =>
                        {
                            ((MsuOverviewFlickerReductionHeaderControl)obj).
                                SetBasisValue(args.Property.GlobalIndex);
                        }
                    )));
        #endregion
        #region 表示順序
        public OverviewId PanelId
        {
            // Returns the same id for every instance, whatever camera it shows.
            get { return OverviewId.PI_OVERVIEW_FLICKER_REDUCTION; }
        }
        #endregion
        #region カメラ番号
        public int CameraNo
        {
            get { return m_cameraNo; }
            // Only stores the number; Initialize reads it once for the foreground converter
            // parameter and for SetBindingToData, so changing it afterwards does not rebind
            // anything.
            set { m_cameraNo = value; }
        }
        #endregion
        #region 比較基準のカメラ番号
        public int BasisCameraNo
        {
            // Read-only; it changes only through the bound BasisCameraNoProperty callback.
            get { return m_basisCameraNo; }
        }
        #endregion
        #region 初期化済みかどうか
        public bool IsInitializedControl
        {
            get;
            // Set true at the end of Initialize and false at the end of Uninitialize; both methods
            // return early depending on it.
            internal set;
        }
        #endregion
        #region 表示状態の取得
        /// <summary>
        /// 表示状態の取得
        /// </summary>
        public bool Visible
        {
            get { return Visibility == System.Windows.Visibility.Visible; }
            set
            {
                if (value)
                {
                    Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    // Collapsed rather than Hidden, so a hidden header takes no layout space; the
                    // getter reports false for both Collapsed and Hidden.
                    Visibility = System.Windows.Visibility.Collapsed;
                }
            }
        }
        #endregion
        #region 初期化処理
        /// <summary>
        /// 初期化処理
        /// </summary>
        /// <param name="cna"></param>
        public void Initialize(Cnalib cna, IOverviewPanel panel)
        {
            // Because of this guard, a second call with another cna or panel is ignored until
            // Uninitialize has run.
            if (IsInitializedControl)
            {
                //既に初期化処理が実施済みの場合は処理しない
                return;
            }

            //変数を初期化
            m_cna = cna;
            m_panel = panel;

            //基準カメラ番号 - 基準カメラ番号が変更した際にハンドラが呼ばれる用にbindingを行う
            Binding basisCameraNo_b = new Binding("BasisCameraNo");
            basisCameraNo_b.Source = m_panel;
            basisCameraNo_b.Mode = BindingMode.OneWay;
            // Binding the panel value into a dependency property makes OnBasisCameraNoChanged run
            // on each panel change, and also once now if the panel value differs from the default
            // -1.
            BindingOperations.SetBinding(this, MsuOverviewFlickerReductionHeaderControl.BasisCameraNoProperty, basisCameraNo_b);

            //選択カメラ番号 - 選択カメラ番号が変更した際にハンドラが呼ばれる用にbindingを行う
            Binding selectCameraNo_b = new Binding("SelectCameraNo");
            selectCameraNo_b.Source = m_panel;
            selectCameraNo_b.Mode = BindingMode.OneWay;
            // Same pattern for selection: each change reaches SetSelectCameraNo through
            // OnSelectCameraNoChanged.
            BindingOperations.SetBinding(this, MsuOverviewFlickerReductionHeaderControl.SelectCameraNoProperty, selectCameraNo_b);


            // The foreground converter receives this label's text, the panel's basis text and the
            // basis camera number, with this camera number as parameter, and reruns whenever any
            // of the three changes.
            MultiBinding foreground_mb = new MultiBinding();
            Collection<BindingBase> foreground_mb_bindings = foreground_mb.Bindings;
            Binding foreground_mb_bindings_1 = new Binding("Content");//MSUムラ低減の値
            foreground_mb_bindings_1.Source = FlickerReduction;
            foreground_mb_bindings_1.Mode = BindingMode.OneWay;
            foreground_mb_bindings.Add(foreground_mb_bindings_1);
            Binding foreground_mb_bindings_2 = new Binding("BasisValueFlickerReduction");//MSUムラ低減の値(対象の比較基準項目の値)
            foreground_mb_bindings_2.Source = m_panel;
            foreground_mb_bindings_2.Mode = BindingMode.OneWay;
            foreground_mb_bindings.Add(foreground_mb_bindings_2);
            Binding foreground_mb_bindings_3 = new Binding("BasisCameraNo");//比較基準のカメラ番号
            foreground_mb_bindings_3.Source = m_panel;
            foreground_mb_bindings_3.Mode = BindingMode.OneWay;
            foreground_mb_bindings.Add(foreground_mb_bindings_3);
            foreground_mb.ConverterParameter = CameraNo;//カメラ番号
            foreground_mb.Converter = new OverviewContentForegroundConverter();
            foreground_mb.Mode = BindingMode.OneWay;
            //MSUムラ低減のBind
            BindingOperations.SetBinding(FlickerReduction, Control.ForegroundProperty, foreground_mb);
            //自身の依存プロパティにMSUムラ低減の値をBind - 自身の依存プロパティが変更れた際にハンドラが呼ばれる用にbindingを行う
            Binding flickerReductionValue_b = new Binding("Content");
            flickerReductionValue_b.Source = FlickerReduction;
            flickerReductionValue_b.Mode = BindingMode.OneWay;
            // Mirrors the label's Content into FlickerReductionValueProperty; its callback passes
            // that property's GlobalIndex to SetBasisValue, so each text change on the basis
            // camera's control is pushed to the panel.
            BindingOperations.SetBinding(this, MsuOverviewFlickerReductionHeaderControl.FlickerReductionValueProperty, flickerReductionValue_b);
            #region データDBとのBind
            // Needs m_cna and m_cameraNo set above; with CameraNo still -1 it only clears the
            // label's Content and Background bindings.
            SetBindingToData();
            #endregion
            IsInitializedControl = true;
        }
        #endregion
        #region UnInitialize処理
        /// <summary>
        /// Uninitialize処理。
        /// </summary>
        public void Uninitialize()
        {
            // On a control that is not initialized this returns at once, so repeated calls do
            // nothing.
            if (!IsInitializedControl)
            {
                //初期化完了してない場合は処理をしない
                return;
            }

            //ハンドラを削除
            m_clicked = null;

            //変数を初期化
            m_cna = null;
            // With no panel, SetBasisValue skips its write, so property callbacks raised while
            // bindings are cleared below change nothing on the panel.
            m_panel = null;
            // Reset before the bindings are cleared: clearing BasisCameraNoProperty returns it to
            // its default -1, and the callback then finds no change.
            m_basisCameraNo = -1;

            //Bindingしているものを削除
            if (BindingOperations.IsDataBound(this, MsuOverviewFlickerReductionHeaderControl.BasisCameraNoProperty))
            {
                BindingOperations.ClearBinding(this, MsuOverviewFlickerReductionHeaderControl.BasisCameraNoProperty);
            }
            if (BindingOperations.IsDataBound(this, MsuOverviewFlickerReductionHeaderControl.SelectCameraNoProperty))
            {
                BindingOperations.ClearBinding(this, MsuOverviewFlickerReductionHeaderControl.SelectCameraNoProperty);
            }
            // With the camera number back at -1, the SetBindingToData call below only removes the
            // Content and Background bindings.
            m_cameraNo = -1;
            if (BindingOperations.IsDataBound(FlickerReduction, Control.ForegroundProperty))
            {
                BindingOperations.ClearBinding(FlickerReduction, Control.ForegroundProperty);
            }
            if (BindingOperations.IsDataBound(this, MsuOverviewFlickerReductionHeaderControl.FlickerReductionValueProperty))
            {
                BindingOperations.ClearBinding(this, MsuOverviewFlickerReductionHeaderControl.FlickerReductionValueProperty);
            }
            SetBindingToData();

            IsInitializedControl = false;
        }
        #endregion
        #region クリックコールバック関係
        private void FireClicked()
        {
            if (m_clicked != null)
            {
                // The clicked control itself is passed as the argument.
                m_clicked(this);
            }
        }
        public void SetClickCallback(ClickDelegate clicked)
        {
            // Assignment replaces any earlier callback instead of adding to it; passing null
            // removes it.
            m_clicked = clicked;
        }
        private event ClickDelegate m_clicked;
        #endregion
        #region データDBとのBind設定
        /// <summary>
        /// データDBとのBind設定
        /// </summary>
        private void SetBindingToData()
        {
            //一応clearしておく
            if (BindingOperations.IsDataBound(this.FlickerReduction, Label.ContentProperty))
            {
                // Clearing first means repeated calls, including the one from Uninitialize, leave
                // no binding to an earlier camera entry.
                BindingOperations.ClearBinding(this.FlickerReduction, Label.ContentProperty);
            }
            if (BindingOperations.IsDataBound(this.FlickerReduction, Control.BackgroundProperty))
            {
                BindingOperations.ClearBinding(this.FlickerReduction, Control.BackgroundProperty);
            }
            // A negative camera number or a missing Cna leaves the label unbound, which is how
            // Uninitialize empties it.
            if (m_cameraNo >= 0 && m_cna != null)
            {
                //MSUムラ低減の値
                {
                    //DBのFlickerReductionOnの値のBind
                    Binding flickerReduceOffline_b = new Binding("FlickerReductionOn");
                    // Every data binding in this method uses this same entry,
                    // CnaValueArray[m_cameraNo], as its source.
                    flickerReduceOffline_b.Source = m_cna.CnaValueArray[m_cameraNo];
                    // OneWay: the label only displays FlickerReductionOn and never writes back to
                    // the entry.
                    flickerReduceOffline_b.Mode = BindingMode.OneWay;
                    //DBの値を変換して文字列にする
                    flickerReduceOffline_b.Converter = new CnaBoolValueToOverviewCloseStirngConverter();
                    flickerReduceOffline_b.ConverterParameter = true;
                    //MSUムラ低減のBind
                    BindingOperations.SetBinding(this.FlickerReduction, Label.ContentProperty, flickerReduceOffline_b);
                }
                //背景色
                {
                    // Background depends on the connection, reserve-panel and parallel flags of
                    // this camera and on the panel's selected camera, so it is recomputed when any
                    // of the four changes.
                    MultiBinding flickerReduction_mb = new MultiBinding();
                    Collection<BindingBase> flickerReduction_mb_bindings = flickerReduction_mb.Bindings;
                    //DBのCONNECT
                    Binding flickerReduction_mb_bindings_1 = new Binding("Connect");
                    flickerReduction_mb_bindings_1.Source = m_cna.CnaValueArray[m_cameraNo];
                    flickerReduction_mb_bindings_1.Mode = BindingMode.OneWay;
                    flickerReduction_mb_bindings.Add(flickerReduction_mb_bindings_1);
                    //DBのReservePanelActive
                    Binding flickerReduction_mb_bindings_2 = new Binding("ReservePanelActive");
                    flickerReduction_mb_bindings_2.Source = m_cna.CnaValueArray[m_cameraNo];
                    flickerReduction_mb_bindings_2.Mode = BindingMode.OneWay;
                    flickerReduction_mb_bindings.Add(flickerReduction_mb_bindings_2);
                    //DBのParallel
                    Binding flickerReduction_mb_bindings_3 = new Binding ("Parallel");
                    flickerReduction_mb_bindings_3.Source = m_cna.CnaValueArray[m_cameraNo];
                    flickerReduction_mb_bindings_3.Mode = BindingMode.OneWay;
                    flickerReduction_mb_bindings.Add(flickerReduction_mb_bindings_3);
                    //選択されているカメラから取得
                    Binding flickerReduction_mb_bindings_4 = new Binding("SelectCameraNo");
                    flickerReduction_mb_bindings_4.Source = m_panel;
                    flickerReduction_mb_bindings_4.Mode = BindingMode.OneWay;
                    flickerReduction_mb_bindings.Add(flickerReduction_mb_bindings_4);

                    flickerReduction_mb.ConverterParameter = m_cameraNo;
                    flickerReduction_mb.Converter = new OverviewContentBackgroundConverter();
                    flickerReduction_mb.Mode = BindingMode.OneWay;
                    //背景色のbind
                    BindingOperations.SetBinding(this.FlickerReduction, Control.BackgroundProperty, flickerReduction_mb);
                }
            }
        }
        #endregion
        #region 比較基準の値Set
        /// <summary>
        /// 比較基準の値Set
        /// </summary>
        /// <param name="gi"></param>
        private void SetBasisValue(int? gi)
        {
            //変数をセット
            if ((m_panel != null)
                && (m_basisCameraNo == m_cameraNo))
            {
                //比較基準のカメラで、かつ、gi == 自身の依存関係GI
                if (!gi.HasValue ||
                    gi == FlickerReductionValueProperty.GlobalIndex)
                {
                    //親の依存関係プロパティの設定
                    ((MsuOverviewFlickerReductionHeaderPanelControl)m_panel).
                        BasisValueFlickerReduction = (string)FlickerReduction.Content;
                }
            }
        }
        #endregion
        #region 比較基準のカメラ番号取得
        /// <summary>
        /// 比較基準のカメラ番号取得
        /// </summary>
        private static void OnBasisCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // Reads the new value from the object; args.NewValue holds the same number here.
            MsuOverviewFlickerReductionHeaderControl panel = obj as MsuOverviewFlickerReductionHeaderControl;
            //新しいBasisCameraNoを取得する
            int basisCameraNo = (int)obj.GetValue(BasisCameraNoProperty);
            // Example with m_cameraNo 2: the basis changes from 1 to 2, m_basisCameraNo becomes 2,
            // and SetBasisValue(null) skips its property check and writes this label's text to the
            // panel; a repeated notification with 2 does nothing. When the basis is another
            // camera, SetBasisValue writes nothing.
            if (panel.m_basisCameraNo != basisCameraNo)
            {
                //panel.BasisCameraNoに設定する
                panel.m_basisCameraNo = basisCameraNo;
                //比較基準の値Set
                //比較基準のビューが変わった場合で比較基準の依存関係プロパティつセットしたいが、
                //ハンドラを処理をベースエディタに通知をする手段を持たないので、
                //念のためnullを渡しておく
                panel.SetBasisValue(null);
            }
        }
        #endregion
        #region 選択カメラ取得
        /// <summary>
        /// 選択カメラ取得
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="args"></param>
        private static void OnSelectCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // The callback is registered for this control type only, so the cast yields the
            // instance whose property changed.
            MsuOverviewFlickerReductionHeaderControl panel = obj as MsuOverviewFlickerReductionHeaderControl;
            //新しいobjを取得する
            int selectCameraNo = (int)obj.GetValue(SelectCameraNoProperty);
            //選択カメラNOをセット
            panel.SetSelectCameraNo(selectCameraNo);
        }
        #region 選択カメラをセット
        /// <summary>
        /// 選択カメラをセット
        /// </summary>
        /// <param name="selectCameraNo"></param>
        private void SetSelectCameraNo(int selectCameraNo)
        {
            // Example with CameraNo 3: selection 3 gives the brushSceneComp border, selection 5
            // gives brushSceneNormalCellBg, and a repeated 5 skips the resource lookup.
            if (m_selectCameraNo != selectCameraNo)
            {
                //selectCameraNoを設定する
                m_selectCameraNo = selectCameraNo;
                if (m_selectCameraNo == CameraNo)
                {
                    // FindResource throws if the application defines no resource under this key.
                    this.FlickerReduction.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                }
                else
                {
                    this.FlickerReduction.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
            }
        }
        #endregion
        #endregion
        #region ターゲットクリック
        /// <summary>
        /// ターゲットクリック
        /// </summary>
        private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            //クリック通知をする
            FireClicked();
            // Marking the preview event handled stops the paired bubbling MouseLeftButtonUp from
            // reaching ordinary handlers on this control and its ancestors.
            e.Handled = true;
        }
        #endregion
    }
}
