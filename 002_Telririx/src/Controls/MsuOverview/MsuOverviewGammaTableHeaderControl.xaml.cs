/*
 * Shows one camera's gamma table type as a header cell in an overview panel, and keeps its text,
 * colours and border in step with camera data and panel state through WPF bindings. The caller
 * sets CameraNo and then calls Initialize with the camera data library and the owning panel.
 * Initialize binds the basis and selected camera numbers from the panel, the text foreground, and
 * the camera's gamma fields. Uninitialize removes all of that so Initialize can run again. When
 * this camera is the panel's basis camera, each change of its displayed gamma type is pushed back
 * to the panel as BasisValueGammaType, which also feeds the foreground converter.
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

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// ガンマテーブルヘッダーオーバービューユーザコントロール
    /// </summary>
    public partial class MsuOverviewGammaTableHeaderControl : UserControl, IOverviewCtrl
    {

        #region メンバー変数

        /// <summary>CNA</summary>
        private Cnalib m_cna;
        /// <summary>親パネル</summary>
        private IOverviewPanel m_panel;
        /// <summary>カメラ編集画面用カメラＮＯ</summary>
        private int m_cameraNo = -1;
        /// <summary>アライメント基準値用カメラＮＯ</summary>
        private int m_basisCameraNo = -1;
        /// <summary>SelectCameraNo</summary>
        private int m_selectCameraNo = -1;

        #endregion

        #region イベント

        /// <summary>クリック</summary>
        private event ClickDelegate m_clicked;

        #endregion

        #region コンストラクタ

        /// <summary>コンストラクタ</summary>
        public MsuOverviewGammaTableHeaderControl()
        {
            // Loads the XAML-defined children, including the GammaType element that every binding
            // below targets, so it must run before any method here touches GammaType.
            InitializeComponent();
        }

        #endregion

        #region 変数参照

        /// <summary>PanelId</summary>
        public OverviewId PanelId
        {
            get
            {
                // Every instance reports the gamma table overview id, whatever its camera.
                return OverviewId.PI_OVERVIEW_GAMMA_TABLE;
            }
        }

        /// <summary>カメラＮＯ</summary>
        public int CameraNo
        {
            get
            {
                return this.m_cameraNo;
            }
            set
            {
                // Only stores the number. The foreground converter parameter and the per-camera
                // data bindings capture it when Initialize runs, so changing it after Initialize
                // leaves those bindings on the old camera.
                this.m_cameraNo = value;
            }
        }

        /// <summary>アライメント基準値用カメラＮＯ</summary>
        public int BasisCameraNo
        {
            get
            {
                // Cached copy of the BasisCameraNo dependency property, written by
                // OnBasisCameraNoChanged and reset to -1 by Uninitialize.
                return this.m_basisCameraNo;
            }
        }

        /// <summary>初期状態</summary>
        public bool IsInitializedControl
        {
            get;
            // Set true at the end of Initialize and false at the end of Uninitialize; both methods
            // check it so each runs only once per cycle.
            internal set;
        }

        /// <summary>表示状態</summary>
        public bool Visible
        {
            get
            {
                // Hidden and Collapsed both read as false.
                return (this.Visibility == System.Windows.Visibility.Visible);
            }
            set
            {
                if (true == value)
                {
                    this.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    // Collapsed rather than Hidden, so a hidden header takes no layout space.
                    this.Visibility = System.Windows.Visibility.Collapsed;
                }
            }
        }

        #endregion

        #region ユーザコントロール依存プロパティ

        /// <summary>アライメント基準値用カメラＮＯ</summary>
        public static readonly DependencyProperty BasisCameraNoProperty
            = DependencyProperty.Register("BasisCameraNo", typeof(int),
                typeof(MsuOverviewGammaTableHeaderControl),
                    new PropertyMetadata(-1, OnBasisCameraNoChanged));

        /// <summary>SelectCameraNo</summary>
        public static readonly DependencyProperty SelectCameraNoProperty
            = DependencyProperty.Register("SelectCameraNo", typeof(int),
                typeof(MsuOverviewGammaTableHeaderControl),
                    new PropertyMetadata(-1, OnSelectCameraNoChanged));

        /// <summary>GammaTable種類</summary>
        public static readonly DependencyProperty GammaTypeValueProperty
            = DependencyProperty.Register("GammaTypeValue", typeof(string),
                typeof(MsuOverviewGammaTableHeaderControl),
                    new PropertyMetadata(string.Empty, (obj, args) =>
                    {
                        ((MsuOverviewGammaTableHeaderControl)obj).SetBasisValue(args.Property.GlobalIndex);
                    }));

        #endregion

        #region プロパティ (依存プロパティ)

        /// <summary>アライメント基準値用カメラＮＯ</summary>
        private static void OnBasisCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var control = (MsuOverviewGammaTableHeaderControl)obj;
            var value = (int)obj.GetValue(BasisCameraNoProperty);
            // The cached copy is compared so SetBasisValue only runs on a real change. For
            // example, the first binding from a panel whose basis camera is 2 changes it from the
            // default -1 to 2.
            if (control.m_basisCameraNo != value)
            {
                control.m_basisCameraNo = value;
                // null marks a basis camera change rather than a text change, so SetBasisValue
                // publishes the current text without checking any property index.
                control.SetBasisValue(null);
            }
        }

        /// <summary>アライメント基準値用カメラＮＯ設定</summary>
        /// <param name="gi">設定対象</param>
        /// <remarks>GammaTypeで設定した場合だけ設定する</remarks>
        private void SetBasisValue(int? gi)
        {
            // Does nothing before Initialize or after Uninitialize, when no panel is held.
            if (this.m_panel != null)
            {
                // Only the basis camera's header publishes: with CameraNo 4 and basis camera 4 the
                // text goes to the panel, with basis camera 2 nothing happens.
                if (this.m_basisCameraNo == this.m_cameraNo)
                {
                    // Accepts a basis change (no index) or a GammaTypeValue change, whose callback
                    // passes that property's GlobalIndex. The panel must be a
                    // MsuOverviewGammaTableHeaderPanelControl or the cast throws
                    // InvalidCastException, and non-string content also makes the string cast
                    // throw.
                    if ((false == gi.HasValue)
                     || (gi == GammaTypeValueProperty.GlobalIndex))
                    {
                        ((MsuOverviewGammaTableHeaderPanelControl)this.m_panel).BasisValueGammaType = (string)this.GammaType.Content;
                    }
                }
            }
        }

        /// <summary>SelectCameraNo</summary>
        private static void OnSelectCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var control = (MsuOverviewGammaTableHeaderControl)obj;
            var value = (int)obj.GetValue(SelectCameraNoProperty);
            // Change callbacks fire only when the value differs, so a panel value that stays at
            // the default -1 never reaches SetSelectCameraNo and the border keeps its XAML brush.
            control.SetSelectCameraNo(value);
        }

        /// <summary>SelectCameraNo設定</summary>
        /// <param name="selectCameraNo">SelectCameraNo</param>
        private void SetSelectCameraNo(int selectCameraNo)
        {
            // Skips resource lookups when the selection is unchanged.
            if (this.m_selectCameraNo != selectCameraNo)
            {
                this.m_selectCameraNo = selectCameraNo;
                // With selected camera 3 and CameraNo 3 the border gets brushSceneComp, and any
                // other number gets the normal cell brush. FindResource throws if a key is missing
                // from the resources.
                if (this.m_selectCameraNo == this.CameraNo)
                {
                    this.GammaType.BorderBrush = (SolidColorBrush)Application.Current.FindResource((object)"brushSceneComp");
                }
                else
                {
                    this.GammaType.BorderBrush = (SolidColorBrush)Application.Current.FindResource((object)"brushSceneNormalCellBg");
                }
            }
        }

        #endregion

        #region デリゲート

        /// <summary>ヘッダクリック</summary>
        /// <param name="sender">発行元</param>
        /// <param name="e">イベント引数</param>
        private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            this.FireClicked();
            // Marking the preview event handled stops the release from reaching child elements and
            // ordinary MouseLeftButtonUp handlers, so one release raises only this click.
            e.Handled = true;
        }
        
        #endregion

        #region メソッド

        /// <summary>初期化</summary>
        /// <param name="cna">C/NA</param>
        /// <param name="panel">パネル</param>
        public void Initialize(Cnalib cna, IOverviewPanel panel)
        {
            // Repeated calls are ignored until Uninitialize runs. CameraNo must already be set.
            if (false == this.IsInitializedControl)
            {
                this.m_cna = cna;
                this.m_panel = panel;

                // The bindings below use m_panel as their source, so the panel must be stored
                // first.
                Binding basisBinding = new Binding("BasisCameraNo");
                basisBinding.Source = this.m_panel;
                basisBinding.Mode = BindingMode.OneWay;
                // Setting the binding transfers the panel's BasisCameraNo at once and runs
                // OnBasisCameraNoChanged if it differs from the cache.
                System.Windows.Data.BindingOperations.SetBinding(this,
                    MsuOverviewGammaTableHeaderControl.BasisCameraNoProperty,
                        basisBinding);

                Binding selectBinding = new Binding("SelectCameraNo");
                selectBinding.Source = this.m_panel;
                selectBinding.Mode = BindingMode.OneWay;
                System.Windows.Data.BindingOperations.SetBinding(this,
                    MsuOverviewGammaTableHeaderControl.SelectCameraNoProperty,
                        selectBinding);

                // The foreground depends on this header's text, the panel's basis gamma text and
                // the basis camera number, and OverviewContentForegroundConverter gets CameraNo,
                // captured now, as its parameter.
                MultiBinding multiBinding = new MultiBinding();
                multiBinding.Bindings.Add(new Binding("Content") { Source = this.GammaType, Mode = BindingMode.OneWay });
                multiBinding.Bindings.Add(new Binding("BasisValueGammaType") { Source = this.m_panel, Mode = BindingMode.OneWay });
                multiBinding.Bindings.Add(new Binding("BasisCameraNo") { Source = this.m_panel, Mode = BindingMode.OneWay });
                multiBinding.ConverterParameter = this.CameraNo;
                multiBinding.Converter = new OverviewContentForegroundConverter();
                multiBinding.Mode = BindingMode.OneWay;
                System.Windows.Data.BindingOperations.SetBinding(this.GammaType,
                    Control.ForegroundProperty, multiBinding);

                // Routes changes of GammaType.Content into GammaTypeValue, whose callback calls
                // SetBasisValue. This is how text coming from camera data reaches the panel.
                Binding gammaBinding = new Binding("Content");
                gammaBinding.Source = this.GammaType;
                gammaBinding.Mode = BindingMode.OneWay;
                System.Windows.Data.BindingOperations.SetBinding(this,
                    MsuOverviewGammaTableHeaderControl.GammaTypeValueProperty,
                        gammaBinding);

                // Binding the data last means the first real content arrives after the
                // GammaTypeValue binding exists, so it is published if this is the basis camera.
                this.SetBindingToData();

                this.IsInitializedControl = true;
            }
        }

        /// <summary>初期化解除</summary>
        public void Uninitialize()
        {
            if (true == this.IsInitializedControl)
            {
                // Drops the click callback so the released control stops calling its caller.
                this.SetClickCallback(null);
                this.m_cna = null;
                this.m_panel = null;
                // Setting the cache to -1 before clearing the binding means the property's return
                // to its default -1 is not seen as a change.
                this.m_basisCameraNo = -1;

                if (true == System.Windows.Data.BindingOperations.IsDataBound(this,
                    MsuOverviewGammaTableHeaderControl.BasisCameraNoProperty))
                {
                    System.Windows.Data.BindingOperations.ClearBinding(this,
                        MsuOverviewGammaTableHeaderControl.BasisCameraNoProperty);
                }

                if (true == System.Windows.Data.BindingOperations.IsDataBound(this,
                    MsuOverviewGammaTableHeaderControl.SelectCameraNoProperty))
                {
                    // Clearing returns SelectCameraNo to -1, and because m_cameraNo is still set,
                    // its callback gives the border the normal brush unless the selection was
                    // already -1.
                    System.Windows.Data.BindingOperations.ClearBinding(this,
                        MsuOverviewGammaTableHeaderControl.SelectCameraNoProperty);
                }
                // Reset before SetBindingToData below, so that call only removes the content and
                // background bindings and does not rebuild them.
                this.m_cameraNo = -1;

                if (true == System.Windows.Data.BindingOperations.IsDataBound(this.GammaType,
                    Control.ForegroundProperty))
                {
                    System.Windows.Data.BindingOperations.ClearBinding(this.GammaType,
                        Control.ForegroundProperty);
                }

                if (true == System.Windows.Data.BindingOperations.IsDataBound(this,
                    MsuOverviewGammaTableHeaderControl.GammaTypeValueProperty))
                {
                    // Clearing returns GammaTypeValue to its empty default; any callback this
                    // triggers stops in SetBasisValue because no panel is held.
                    System.Windows.Data.BindingOperations.ClearBinding(this,
                        MsuOverviewGammaTableHeaderControl.GammaTypeValueProperty);
                }

                this.SetBindingToData();

                this.IsInitializedControl = false;
            }
        }

        /// <summary>クリックコールバック設定</summary>
        /// <param name="clicked">クリックコールバック</param>
        public void SetClickCallback(ClickDelegate clicked)
        {
            // Replaces any previous callback; null turns click reporting off.
            this.m_clicked = clicked;
        }

        #endregion

        #region メソッド(private)

        /// <summary>クリックイベント送出</summary>
        private void FireClicked()
        {
            // With no callback the click is swallowed, because the mouse handler still marks it
            // handled.
            if (this.m_clicked != null)
            {
                this.m_clicked(this);
            }
        }

        /// <summary>カメラ別データ用にデータを設定する</summary>
        private void SetBindingToData()
        {
            // bind解除
            if (true == System.Windows.Data.BindingOperations.IsDataBound(
                this.GammaType, ContentControl.ContentProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(
                    this.GammaType, ContentControl.ContentProperty);
            }
            // ComboBox.BackgroundProperty, used below, resolves to this same inherited static
            // field, so this clears the binding set there.
            if (true == System.Windows.Data.BindingOperations.IsDataBound(
                this.GammaType,Control.BackgroundProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(
                    this.GammaType, Control.BackgroundProperty);
            }

            // Without a non-negative camera number and a library, the header is left unbound.
            if (0 <= this.m_cameraNo
                && null != this.m_cna)
            {
                // OverviewCloseGammaTableMultiValueConverter receives the camera's GammatableType,
                // then its Standard, Hyper, Special and User values in that order. Its result
                // becomes GammaType's content and then flows into GammaTypeValue.
                MultiBinding multiBinding = new MultiBinding();
                multiBinding.Bindings.Add(new Binding("GammatableType") { Source = this.m_cna.CnaValueArray[this.m_cameraNo], Mode = BindingMode.OneWay });
                multiBinding.Bindings.Add(new Binding("GammatableStandard") { Source = this.m_cna.CnaValueArray[this.m_cameraNo], Mode = BindingMode.OneWay });
                multiBinding.Bindings.Add(new Binding("GammatableHyper") { Source = this.m_cna.CnaValueArray[this.m_cameraNo], Mode = BindingMode.OneWay });
                multiBinding.Bindings.Add(new Binding("GammatableSpecial") { Source = this.m_cna.CnaValueArray[this.m_cameraNo], Mode = BindingMode.OneWay });
                multiBinding.Bindings.Add(new Binding("GammatableUser") { Source = this.m_cna.CnaValueArray[this.m_cameraNo], Mode = BindingMode.OneWay });
                multiBinding.Converter = new OverviewCloseGammaTableMultiValueConverter();
                multiBinding.Mode = BindingMode.OneWay;
                System.Windows.Data.BindingOperations.SetBinding(
                    this.GammaType, ContentControl.ContentProperty, multiBinding);

                // The background converter receives the camera's Connect, ReservePanelActive and
                // Parallel values and the panel's SelectCameraNo in that order, with this camera
                // number as its parameter.
                MultiBinding multiBindingBg = new MultiBinding();
                multiBindingBg.Bindings.Add(new Binding("Connect") { Source = this.m_cna.CnaValueArray[this.m_cameraNo], Mode = BindingMode.OneWay });
                multiBindingBg.Bindings.Add(new Binding("ReservePanelActive") { Source = this.m_cna.CnaValueArray[this.m_cameraNo], Mode = BindingMode.OneWay });
                multiBindingBg.Bindings.Add(new Binding("Parallel") { Source = this.m_cna.CnaValueArray[this.m_cameraNo], Mode = BindingMode.OneWay });
                multiBindingBg.Bindings.Add(new Binding("SelectCameraNo") { Source = this.m_panel, Mode = BindingMode.OneWay });
                multiBindingBg.ConverterParameter = this.m_cameraNo;
                multiBindingBg.Converter = new OverviewContentBackgroundConverter();
                multiBindingBg.Mode = BindingMode.OneWay;
                System.Windows.Data.BindingOperations.SetBinding(
                    this.GammaType, ComboBox.BackgroundProperty, multiBindingBg);
            }
        }

        #endregion

    }
}
