/*
 * Shows one camera's optical filter setting as a header cell in an overview panel, colouring the
 * cell by camera state and reporting its text when it is the panel's basis camera. CameraNo must
 * be set before Initialize. Initialize binds the basis and selected camera numbers from the parent
 * panel, wires the text colour and a copy of the shown text into dependency properties, then binds
 * the text and background to the camera's entry in the CNA value array. When the shown text
 * changes and this camera is the basis camera, the text is pushed to the panel's BasisValueFilter,
 * which the text colour binding reads back. Uninitialize removes these bindings and resets the
 * camera number so the data bindings are not rebuilt.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

using Telririx.Common.CnaClassLibrary;
using Telririx.Common.OverviewIF;
using Telririx.Common.MsuConverter;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// MsuOverviewOpticalFilterHeaderControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuOverviewOpticalFilterHeaderControl : UserControl, IOverviewCtrl
    {
        #region フィールド
        private Cnalib m_cna = null;                    //!< C#用CNA
        private IOverviewPanel m_panel = null;          //!< パネル
        /// <summary>
        /// -1 means no camera is assigned, and SetBindingToData binds nothing while this is
        /// negative; otherwise the value picks the entry in m_cna.CnaValueArray.
        /// </summary>
        private int m_cameraNo = -1;                    //!< カメラ番号
        /// <summary>
        /// Cached copy of the BasisCameraNo dependency property, kept so that its change callback
        /// can skip repeated values; Uninitialize resets it to -1.
        /// </summary>
        private int m_basisCameraNo = -1;               //!< 基準カメラ番号（親パネルでバインド）
        /// <summary>
        /// Last selected camera number applied to the border, so the brush is looked up only when
        /// the number changes.
        /// </summary>
        private int m_selectCameraNo = -1;              //!< 選択カメラ番号（親パネルでバインド）

        /// <summary>
        /// Holds a single callback set by SetClickCallback; assigning a new one replaces any
        /// earlier one rather than adding to it.
        /// </summary>
        private event ClickDelegate m_clicked = null;   //!< マウスクリック通知コールバック
        #endregion


        #region プロパティ
        /// <summary>
        /// 単品コントロールのIDを取得する
        /// </summary>
        /// <returns>単品コントロールのID</returns>
        public OverviewId PanelId { get { return OverviewId.PI_OVERVIEW_OPTICAL_FILTER; } }

        /// <summary>
        /// 単品コントロールのカメラ番号を取得・設定する
        /// </summary>
        /// <returns>単品コントロールのカメラ番号</returns>
        public int CameraNo { get { return m_cameraNo; } set { m_cameraNo = value; } }

        /// <summary>
        /// 基準となるカメラ番号を取得する
        /// </summary>
        /// <returns>基準カメラ番号</returns>
        /// <remarks> 親パネルをバインドしておくこと</remarks>
        public int BasisCameraNo { get { return m_basisCameraNo; } }

        /// <summary>
        /// 初期化済判定
        /// </summary>
        /// <returns>初期化済判定</returns>
        public bool IsInitializedControl { get; internal set; }

        /// <summary>
        /// 表示/非表示
        /// </summary>
        public new bool Visible
        {
            get
            {
                // Reports false for Hidden as well as for Collapsed.
                return Visibility == Visibility.Visible;
            }
            set
            {
                // false uses Collapsed rather than Hidden, so the hidden cell gives up its layout
                // space.
                if (value)
                {
                    this.Visibility = Visibility.Visible;
                }
                else
                {
                    this.Visibility = Visibility.Collapsed;
                }
            }
        }
        #endregion


        #region 依存関係プロパティ
        /// <summary>
        /// BasisCameraNo：依存関係プロパティ
        /// </summary>
        public static readonly DependencyProperty BasisCameraNoProperty =
            DependencyProperty.Register("BasisCameraNo", typeof(int), typeof(MsuOverviewOpticalFilterHeaderControl), new PropertyMetadata(-1, OnBasisCameraNoChanged));
        /// <summary>
        /// Runs when the panel's BasisCameraNo reaches this control through the binding made in
        /// Initialize. For example, if the basis moves from camera 2 to camera 3, the control with
        /// CameraNo 3 pushes its text to the panel, while the control with CameraNo 2 only updates
        /// its cached number.
        /// </summary>
        private static void OnBasisCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuOverviewOpticalFilterHeaderControl control = (MsuOverviewOpticalFilterHeaderControl)obj;
            // The effective value is already updated when this callback runs, so reading it from
            // the object gives the new number.
            int newBasisCameraNo = (int)obj.GetValue(BasisCameraNoProperty);
            if (control.m_basisCameraNo != newBasisCameraNo)
            {
                control.m_basisCameraNo = newBasisCameraNo;
                control.SetBasisValue();
            }
        }

        /// <summary>
        /// SelectCameraNo：依存関係プロパティ
        /// </summary>
        public static readonly DependencyProperty SelectCameraNoProperty =
            DependencyProperty.Register("SelectCameraNo", typeof(int), typeof(MsuOverviewOpticalFilterHeaderControl), new PropertyMetadata(-1, OnSelectCameraNoChanged));
        /// <summary>
        /// Unlike the basis callback, the comparison with the cached value happens inside
        /// SetSelectCameraNo.
        /// </summary>
        private static void OnSelectCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuOverviewOpticalFilterHeaderControl control = (MsuOverviewOpticalFilterHeaderControl)obj;
            int newSelectCameraNo = (int)obj.GetValue(SelectCameraNoProperty);
            control.SetSelectCameraNo(newSelectCameraNo);
        }

        /// <summary>
        /// FilterValue：依存関係プロパティ
        /// </summary>
        public static readonly DependencyProperty FilterValueProperty =
            DependencyProperty.Register("FilterValue", typeof(string), typeof(MsuOverviewOpticalFilterHeaderControl), new PropertyMetadata(string.Empty, (DependencyObject obj, DependencyPropertyChangedEventArgs args) =>
            {
                //基準値を設定する
                var control = (MsuOverviewOpticalFilterHeaderControl)obj;
                // args.Property is FilterValueProperty here, so the index check in SetBasisValue
                // passes and any change of the shown text is reported when this control is the
                // basis camera.
                control.SetBasisValue(args.Property.GlobalIndex);
            }));
        #endregion


        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MsuOverviewOpticalFilterHeaderControl()
        {
            InitializeComponent();
        }
        #endregion


        #region パブリックメソッド
        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="cna">CNAのC#ラップクラス</param>
        /// <param name="panel">オーバービュー親パネル</param>
        public void Initialize(Cnalib cna, IOverviewPanel panel)
        {
            // A second call is ignored until Uninitialize clears the flag, so the panel and CNA
            // passed first stay in use.
            if (IsInitializedControl == false)
            {
                m_cna = cna;
                m_panel = panel;

                //親パネルからの基準カメラ番号
                Binding basisCameraNoBinding = new Binding("BasisCameraNo");
                basisCameraNoBinding.Source = m_panel;
                basisCameraNoBinding.Mode = BindingMode.OneWay;
                // Setting the binding can raise OnBasisCameraNoChanged at once if the panel's
                // value differs from -1; m_panel is already assigned above, so SetBasisValue can
                // reach it.
                BindingOperations.SetBinding(this, BasisCameraNoProperty, basisCameraNoBinding);

                //親パネルが持つ選択カメラ番号
                Binding selectCameraNoBinding = new Binding("SelectCameraNo");
                selectCameraNoBinding.Source = m_panel;
                selectCameraNoBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, SelectCameraNoProperty, selectCameraNoBinding);


                //文字色は自身の表示内容と親パネルの基準値・基準カメラ番号から決める
                MultiBinding filterForeBinding = new MultiBinding();
                //自身の表示内容と親パネルの基準値
                filterForeBinding.Bindings.Add(new Binding() { Source = Filter, Path = new PropertyPath("Content"), Mode = BindingMode.OneWay });
                // The converter receives, in this order, the shown text, the panel's basis text
                // and the panel's basis camera number.
                filterForeBinding.Bindings.Add(new Binding() { Source = m_panel, Path = new PropertyPath("BasisValueFilter"), Mode = BindingMode.OneWay });
                //親パネルの基準カメラ番号
                filterForeBinding.Bindings.Add(new Binding() { Source = m_panel, Path = new PropertyPath("BasisCameraNo"), Mode = BindingMode.OneWay });
                // The camera number is copied into the parameter now, so CameraNo must be set
                // before Initialize and a later change to it is not seen by this binding.
                filterForeBinding.ConverterParameter = CameraNo;
                filterForeBinding.Converter = new OverviewContentForegroundConverter();
                filterForeBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(Filter, ContentControl.ForegroundProperty, filterForeBinding);

                //表示内容の変化を基準値に反映する
                Binding filterBinding = new Binding();
                filterBinding.Source = Filter;
                filterBinding.Path = new PropertyPath("Content");
                filterBinding.Mode = BindingMode.OneWay;
                // Mirrors Filter.Content into FilterValue only so that its change callback fires;
                // this binding is made before SetBindingToData, so the first text produced by the
                // data binding is already reported.
                BindingOperations.SetBinding(this, FilterValueProperty, filterBinding);

                // Binds text and background last, after the panel is known, because the background
                // binding reads SelectCameraNo from m_panel.
                SetBindingToData();

                IsInitializedControl = true;
            }
        }

        /// <summary>
        /// 初期化解除
        /// </summary>
        /// <remarks>バインディングをクリア</remarks>
        public void Uninitialize()
        {
            // Does nothing on a control that was never initialized.
            if (IsInitializedControl)
            {
                m_clicked = null;
                m_cna = null;
                m_panel = null;
                m_basisCameraNo = -1;

                if (BindingOperations.IsDataBound(this, BasisCameraNoProperty))
                {
                    BindingOperations.ClearBinding(this, BasisCameraNoProperty);
                }
                if (BindingOperations.IsDataBound(this, SelectCameraNoProperty))
                {
                    BindingOperations.ClearBinding(this, SelectCameraNoProperty);
                }
                // Reset before SetBindingToData so that call only clears the text and background
                // bindings and returns without building new ones.
                m_cameraNo = -1;
                if (BindingOperations.IsDataBound(Filter, ContentControl.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(Filter, ContentControl.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, FilterValueProperty))
                {
                    BindingOperations.ClearBinding(this, FilterValueProperty);
                }

                SetBindingToData();

                IsInitializedControl = false;
            }
        }

        /// <summary>
        /// クリックされたことを伝えるコールバックを設定する
        /// </summary>
        /// <param name="clicked">クリックを伝えるコールバック</param>
        public void SetClickCallback(ClickDelegate clicked)
        {
            // Passing null removes the callback; FireClicked then does nothing.
            m_clicked = clicked;
        }
        #endregion


        #region プライベートメソッド
        /// <summary>
        /// クリックイベントを発火する
        /// </summary>
        private void FireClicked()
        {
            if (m_clicked != null)
            {
                m_clicked(this);
            }
        }

        /// <summary>
        /// データにバインドする
        /// </summary>
        private void SetBindingToData()
        {
            // Clearing first means the cell is left unbound, rather than showing another camera's
            // data, when the early return below is taken.
            if (BindingOperations.IsDataBound(Filter, ContentProperty))
            {
                BindingOperations.ClearBinding(Filter, ContentProperty);
            }

            if (BindingOperations.IsDataBound(Filter, BackgroundProperty))
            {
                BindingOperations.ClearBinding(Filter, BackgroundProperty);
            }

            // Returns with the cell unbound when no camera is assigned or Initialize has not
            // supplied the CNA wrapper; past this point m_cameraNo must be a valid index into
            // CnaValueArray.
            if (m_cameraNo < 0 || m_cna == null)
            {
                return;
            }

            //フィルタの表示バインド
            MultiBinding closeOpticalFilterMultiBinding = new MultiBinding();
            // The text comes from the camera's power state together with its ND and CC filter
            // values, combined by the converter in this order.
            closeOpticalFilterMultiBinding.Bindings.Add(new Binding("CameraPower") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
            closeOpticalFilterMultiBinding.Bindings.Add(new Binding("FilterND") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
            closeOpticalFilterMultiBinding.Bindings.Add(new Binding("FilterCC") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
            closeOpticalFilterMultiBinding.Converter = new OverviewCloseOpticalFilterMultiValueConverter();
            closeOpticalFilterMultiBinding.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(Filter, ContentProperty, closeOpticalFilterMultiBinding);

            //フィルタの背景色
            MultiBinding opticalFilterForegroundMultiBinding = new MultiBinding();
            // The background combines the camera's connect, reserve panel and parallel states with
            // the panel's selected camera number, and the converter gets m_cameraNo as its
            // parameter.
            opticalFilterForegroundMultiBinding.Bindings.Add(new Binding("Connect") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
            opticalFilterForegroundMultiBinding.Bindings.Add(new Binding("ReservePanelActive") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
            opticalFilterForegroundMultiBinding.Bindings.Add(new Binding("Parallel") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
            opticalFilterForegroundMultiBinding.Bindings.Add(new Binding("SelectCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
            opticalFilterForegroundMultiBinding.ConverterParameter = m_cameraNo;
            opticalFilterForegroundMultiBinding.Converter = new OverviewContentBackgroundConverter();
            opticalFilterForegroundMultiBinding.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(Filter, BackgroundProperty, opticalFilterForegroundMultiBinding);
        }


        /// <summary>
        /// 基準カメラの表示値を親パネルに設定する
        /// </summary>
        /// <param name="gi">globalIndex(依存プロパティ設定値を取得)</param>
        private void SetBasisValue(int? gi = null)
        {
            //自身が基準カメラなら親パネルに基準値を設定する
            if (m_panel != null)
            {
                // Only the basis camera's control writes the panel value; the other controls keep
                // their text local.
                if (m_basisCameraNo == m_cameraNo)
                {
                    // null comes from the basis camera callback, and an index comes from the
                    // FilterValue callback. The casts below expect the panel to be an
                    // MsuOverviewOpticalFilterHeaderPanelControl and the shown content to be a
                    // string or null.
                    if (gi == null || gi == FilterValueProperty.GlobalIndex)
                    {
                        //親パネルに値を伝える
                        ((MsuOverviewOpticalFilterHeaderPanelControl)m_panel).BasisValueFilter = (string)Filter.Content;
                    }
                }
            }
        }

        /// <summary>
        /// 選択カメラ番号を設定する
        /// </summary>
        /// <param name="selectCameraNo">選択カメラ番号</param>
        private void SetSelectCameraNo(int selectCameraNo)
        {
            // Skips the resource lookups when the selection did not change; m_selectCameraNo
            // starts at -1, so a first value of -1 leaves the border as it was.
            if (m_selectCameraNo != selectCameraNo)
            {
                m_selectCameraNo = selectCameraNo;
                // Compares with CameraNo, so a selection of camera 4 highlights only the control
                // whose CameraNo is 4.
                if (m_selectCameraNo == CameraNo)
                {
                    //自身が選択カメラの場合
                    Filter.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                }
                else
                {
                    // Both brushes are looked up in application resources and must be
                    // SolidColorBrush resources for the casts to succeed.
                    Filter.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
            }
        }

        /// <summary>
        /// マウスが左ボタンが押し上げられた際に発生するイベントのハンドラ
        /// </summary>
        /// <param name="sender">イベントのソース</param>
        /// <param name="e">イベント引数</param>
        private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The preview (tunnelling) release event lets the click be seen anywhere in the cell
            // before inner elements get it, and marking it handled stops it from going on to those
            // elements.
            FireClicked();
            e.Handled = true;
        }
        #endregion
    }
}
