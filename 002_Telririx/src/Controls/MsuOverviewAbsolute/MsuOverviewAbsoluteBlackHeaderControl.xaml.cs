/*
 * A user control shows one camera's absolute black master value in a cell named Master and feeds
 * the panel's shared basis value. Initialize stores the Cnalib and panel, binds BasisCameraNo and
 * SelectCameraNo from the panel, and binds Master's foreground and the MasterValue property.
 * SetBindingToData then binds Master's content and background to the camera's entry in
 * CnaValueArray. When this control's camera is the basis camera, SetBasisValue copies Master's
 * content into the panel's BasisValueMaster, which the foreground binding reads back. Uninitialize
 * clears these bindings and resets the camera numbers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Telririx.Common.MsuConverter;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.OverviewIF;

namespace Telririx.Controls.MsuOverviewAbsolute
{
    /// <summary>
    /// MsuOverviewAbsoluteBlackHeaderControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuOverviewAbsoluteBlackHeaderControl : UserControl, IOverviewCtrl
    {
        #region DependencyProperty

        /// <summary>
        /// Bound one-way to the panel's BasisCameraNo in Initialize; the default of -1 matches
        /// m_basisCameraNo, so the callback runs only once a real number arrives.
        /// </summary>
        public static readonly DependencyProperty BasisCameraNoProperty
                        = DependencyProperty.Register("BasisCameraNo", typeof(int), typeof(MsuOverviewAbsoluteBlackHeaderControl), new UIPropertyMetadata(-1, new PropertyChangedCallback(MsuOverviewAbsoluteBlackHeaderControl.OnBasisCameraNoChanged)));

        /// <summary>
        /// Bound one-way to the panel's SelectCameraNo; its changes decide which border brush
        /// Master gets.
        /// </summary>
        public static readonly DependencyProperty SelectCameraNoProperty
                        = DependencyProperty.Register("SelectCameraNo", typeof(int), typeof(MsuOverviewAbsoluteBlackHeaderControl), new UIPropertyMetadata(-1, new PropertyChangedCallback(MsuOverviewAbsoluteBlackHeaderControl.OnSelectCameraNoChanged)));

        /// <summary>
        /// Bound to Master.Content, so each content change runs SetBasisValue with this property's
        /// GlobalIndex, which always passes that method's index check.
        /// </summary>
        public static readonly DependencyProperty MasterValueProperty
                    = DependencyProperty.Register("MasterValue", typeof(String), typeof(MsuOverviewAbsoluteBlackHeaderControl), new UIPropertyMetadata(string.Empty, (obj, args) => (obj as MsuOverviewAbsoluteBlackHeaderControl).SetBasisValue(args.Property.GlobalIndex)));

        #endregion

        #region Field

        /// <summary>
        /// -1 means no camera is assigned; SetBindingToData binds nothing while the number is
        /// negative.
        /// </summary>
        private int m_cameraNo = -1;
        private int m_basisCameraNo = -1;
        private int m_selectCameraNo = -1;

        #endregion

        /// <summary>
        /// Single click callback, replaced by SetClickCallback and set to null by Uninitialize.
        /// </summary>
        private event ClickDelegate m_clicked;

        /// <summary>
        /// Cnaクラス
        /// </summary>
        private Cnalib m_cna;

        /// <summary>
        /// パネルインターフェース
        /// </summary>
        private IOverviewPanel m_panel;

        /// <summary>
        /// パネルIDプロパティ
        /// </summary>
        public OverviewId PanelId { get { return OverviewId.PI_OVERVIEW_BLACK; } }

        /// <summary>
        /// カメラNOプロパティ
        /// </summary>
        public int CameraNo { get { return m_cameraNo; } set { m_cameraNo = value; } }

        /// <summary>
        /// 基準カメラNoプロパティ
        /// </summary>
        public int BasisCameraNo { get { return m_basisCameraNo; } }

        /// <summary>
        /// 初期化完了プロパティ
        /// </summary>
        public bool IsInitializedControl { get; internal set; }

        /// <summary>
        /// 表示プロパティ
        /// </summary>
        public bool Visible { get { return this.Visibility == Visibility.Visible; } set { this.Visibility = value == true ? Visibility.Visible : Visibility.Collapsed; } }

        public MsuOverviewAbsoluteBlackHeaderControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// コントロールの初期化
        /// </summary>
        /// <param name="cna">Cnaクラス</param>
        /// <param name="panel">パネルインターフェース</param>
        public void Initialize(Cnalib cna, IOverviewPanel panel)
        {
            // A second call is ignored until Uninitialize resets the flag. CameraNo must be set
            // before this call, because the foreground converter parameter and the data bindings
            // read it here.
            if (!IsInitializedControl)
            {
                m_cna = cna;
                m_panel = panel;

                Binding basisCameraNoBinding = new Binding("BasisCameraNo");
                basisCameraNoBinding.Source = m_panel;
                basisCameraNoBinding.Mode = BindingMode.OneWay;

                // If the panel's value differs from -1, setting this binding runs
                // OnBasisCameraNoChanged at once, so m_panel must already be stored above.
                BindingOperations.SetBinding(this, MsuOverviewAbsoluteBlackHeaderControl.BasisCameraNoProperty, basisCameraNoBinding);

                Binding selectCameraNoBinding = new Binding("SelectCameraNo");
                selectCameraNoBinding.Source = m_panel;
                selectCameraNoBinding.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(this, MsuOverviewAbsoluteBlackHeaderControl.SelectCameraNoProperty, selectCameraNoBinding);

                //色

                var multiBinding = new MultiBinding();

                // Master's foreground depends on its own content, the panel's basis value and the
                // basis camera number, so it updates when any of the three changes.
                var contentBinding = new Binding("Content");
                contentBinding.Source = Master;
                contentBinding.Mode = BindingMode.OneWay;
                multiBinding.Bindings.Add(contentBinding);

                var basisValueBinding = new Binding("BasisValueMaster");
                basisValueBinding.Source = m_panel;
                basisValueBinding.Mode = BindingMode.OneWay;
                multiBinding.Bindings.Add(basisValueBinding);

                var basisCameraBinding = new Binding("BasisCameraNo");
                basisCameraBinding.Source = m_panel;
                basisCameraBinding.Mode = BindingMode.OneWay;
                multiBinding.Bindings.Add(basisCameraBinding);
                // The parameter is the number at this moment; changing CameraNo later does not
                // update it.
                multiBinding.ConverterParameter = CameraNo;

                multiBinding.Converter = new OverviewAbsoluteContentForegroundConverter();
                multiBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.Master, Control.ForegroundProperty, multiBinding);


                // Mirrors Master.Content into MasterValue, so content changes reach SetBasisValue
                // through the property callback.
                Binding binding = new Binding("Content");
                binding.Source = Master;
                binding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, MasterValueProperty, binding);

                SetBindingToData();

                this.IsInitializedControl = true;
            }
        }

        /// <summary>
        /// コントロールの後処理
        /// </summary>
        public void Uninitialize()
        {
            if (IsInitializedControl)
            {
                // Removing the panel makes SetBasisValue do nothing from here on.
                m_clicked = null;
                m_cna = null;
                m_panel = null;

                //基準カメラ
                if (BindingOperations.IsDataBound(this, MsuOverviewAbsoluteBlackHeaderControl.BasisCameraNoProperty))
                {
                    BindingOperations.ClearBinding(this, MsuOverviewAbsoluteBlackHeaderControl.BasisCameraNoProperty);
                }

                if (BindingOperations.IsDataBound(this, MsuOverviewAbsoluteBlackHeaderControl.SelectCameraNoProperty))
                {
                    BindingOperations.ClearBinding(this, MsuOverviewAbsoluteBlackHeaderControl.SelectCameraNoProperty);
                }

                //色
                //Master
                if (BindingOperations.IsDataBound(this.Master, Control.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(this.Master, Control.ForegroundProperty);
                }

                if (BindingOperations.IsDataBound(this, MasterValueProperty))
                {
                    BindingOperations.ClearBinding(this, MasterValueProperty);
                }

                // Resetting the camera number and clearing m_cna before SetBindingToData makes it
                // only remove Master's content and background bindings.
                m_cameraNo = -1;
                m_basisCameraNo = -1;

                // m_selectCameraNo is not reset here, so the border brush keeps its last state.
                SetBindingToData();

                this.IsInitializedControl = false;
            }
        }

        /// <summary>
        /// クリックコールバック設定
        /// </summary>
        /// <param name="clicked">クリックコールバック</param>
        public void SetClickCallback(ClickDelegate clicked)
        {
            this.m_clicked = clicked;
        }

        /// <summary>
        /// Does nothing when no callback is set; the control itself is passed as the argument.
        /// </summary>
        private void FireClicked()
        {
            if (m_clicked != null)
            {
                m_clicked(this);
            }
        }

        /// <summary>
        /// ウインドウのバックグラウンドのパレット関連のバインドをクリアしてからパレットを設定
        /// </summary>
        private void SetBindingToData()
        {
            // The old bindings are removed first, so a call with no camera or no Cnalib leaves
            // Master unbound and does not keep showing a previous camera.
            if (BindingOperations.IsDataBound(this.Master, ContentControl.ContentProperty))
            {
                BindingOperations.ClearBinding(this.Master, ContentControl.ContentProperty);
            }

            if (BindingOperations.IsDataBound(this.Master, Control.BackgroundProperty))
            {
                BindingOperations.ClearBinding(this.Master, Control.BackgroundProperty);
            }

            // Only a lower bound is checked; m_cameraNo is used directly as an index into
            // CnaValueArray.
            if (this.m_cameraNo >= 0 && this.m_cna != null)
            {
                //マスターセルの表示するバインド設定
                var mBinding = new Binding("AbsoluteBlackMaster");
                // The displayed text comes from the camera's AbsoluteBlackMaster value, passed
                // through ShortToMasterBlackPaintDataConverter.
                mBinding.Source = this.m_cna.CnaValueArray[m_cameraNo];
                mBinding.Mode = BindingMode.OneWay;
                mBinding.Converter = new ShortToMasterBlackPaintDataConverter();
                BindingOperations.SetBinding(this.Master, ContentControl.ContentProperty, mBinding);

                //側面の表示に使用するバインド設定
                var multiBinding = new MultiBinding();

                // The background combines the camera's Connect, ReservePanelActive and Parallel
                // values with the panel's selected camera number.
                var connectbinding = new Binding("Connect");
                connectbinding.Source = this.m_cna.CnaValueArray[m_cameraNo];
                connectbinding.Mode = BindingMode.OneWay;
                multiBinding.Bindings.Add(connectbinding);

                var reservePanelActiveBinding = new Binding("ReservePanelActive");
                reservePanelActiveBinding.Source = this.m_cna.CnaValueArray[m_cameraNo];
                reservePanelActiveBinding.Mode = BindingMode.OneWay;
                multiBinding.Bindings.Add(reservePanelActiveBinding);

                var parallelBinding = new Binding("Parallel");
                parallelBinding.Source = this.m_cna.CnaValueArray[m_cameraNo];
                parallelBinding.Mode = BindingMode.OneWay;
                multiBinding.Bindings.Add(parallelBinding);

                var selectNoBinding = new Binding("SelectCameraNo");
                selectNoBinding.Source = m_panel;
                selectNoBinding.Mode = BindingMode.OneWay;
                multiBinding.Bindings.Add(selectNoBinding);

                // This control's camera number goes to the converter as the parameter, alongside
                // the panel's selected number.
                multiBinding.ConverterParameter = m_cameraNo;
                multiBinding.Converter = new OverviewContentBackgroundConverter();
                multiBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.Master, Control.BackgroundProperty, multiBinding);
            }
        }

        /// <summary>
        /// 基準カメラが変更されたときのコールバック
        /// </summary>
        /// <param name="obj">オブジェクト</param>
        /// <param name="args">プロパティ変更イベント情報</param>
        private static void OnBasisCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {

            // The new number is read through GetValue; it matches args.NewValue.
            var control = obj as MsuOverviewAbsoluteBlackHeaderControl;

            int basisCameraNo = (int)obj.GetValue(BasisCameraNoProperty);

            // Repeats of the same number are skipped. For example, if the basis changes from 2 to
            // 3, SetBasisValue runs once, and it writes only if this control's camera is 3.
            if (control.m_basisCameraNo != basisCameraNo)
            {
                control.m_basisCameraNo = basisCameraNo;
                // Null skips the index check in SetBasisValue, so the current content is pushed as
                // soon as this control becomes the basis.
                control.SetBasisValue(null);
            }
        }

        private void SetBasisValue(int? gi)
        {
            // Only the basis camera's control writes to the panel; the others leave
            // BasisValueMaster alone. The panel must be a
            // MsuOverviewAbsoluteBlackHeaderPanelControl, or the cast below throws.
            if (m_panel != null && m_basisCameraNo == m_cameraNo)
            {
                // Null comes from a basis camera change; an index comes from the MasterValue
                // callback.
                if (gi == null || gi == MasterValueProperty.GlobalIndex)
                {
                    ((MsuOverviewAbsoluteBlackHeaderPanelControl)m_panel).BasisValueMaster = (String)this.Master.Content;
                }
            }
        }

        /// <summary>
        /// 選択中のカメラが変更されたときのハンドラ
        /// </summary>
        /// <param name="obj">オブジェクト</param>
        /// <param name="args">プロパティ変更イベント情報</param>
        private static void OnSelectCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {

            var control = obj as MsuOverviewAbsoluteBlackHeaderControl;

            int selectCameraNo = (int)obj.GetValue(SelectCameraNoProperty);

            // Passes the value to an instance method, because this callback is static.
            control.SetSelectCameraNo(selectCameraNo);
        }

        private void SetSelectCameraNo(int selectCameraNo)
        {
            // The brush changes only when the selection really changes; a selection of -1 at start
            // matches the field and sets no brush.
            if (m_selectCameraNo != selectCameraNo)
            {

                m_selectCameraNo = selectCameraNo;

                // For example, with CameraNo 2 and selection 2, Master gets brushSceneComp; any
                // other selection gives brushSceneNormalCellBg. FindResource throws if the key is
                // missing from the application resources.
                if (m_selectCameraNo == this.CameraNo)
                {
                    Master.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                }
                else
                {
                    Master.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
            }
        }

        /// <summary>
        /// Fires on the preview mouse-up over the whole control, whichever child was clicked.
        /// </summary>
        private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            FireClicked();
            // Marking the preview event handled also keeps the paired bubbling MouseLeftButtonUp
            // from reaching normal handlers, so a click is reported only here.
            e.Handled = true;
        }
    }
}
