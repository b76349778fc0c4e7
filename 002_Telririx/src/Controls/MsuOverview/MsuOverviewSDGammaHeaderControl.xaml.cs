/*
 * Shows one camera's SD gamma on/off state in a single header label and frames it when that camera
 * is the panel's selected camera. Initialize stores the CNA library and the owning panel, and
 * binds BasisCameraNo and SelectCameraNo from the panel. It binds the label's Foreground to a
 * converter that receives the label text, the panel's basis on/off value and the basis camera. It
 * also mirrors the label's Content into SdGammaOnOffValue so text changes raise a callback.
 * SetBindingToData binds the label's Content and Background to this camera's CNA entry, and the
 * Background also takes the panel's selected camera. SetBasisValue pushes the text to the panel
 * for the basis camera, SetSelectCameraNo swaps the border brush, and Uninitialize removes the
 * bindings.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

using Telririx.Common.MsuConverter;
using IF = Telririx.Common.OverviewIF;
using CnaLib = Telririx.Common.CnaClassLibrary.Cnalib;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// Interaction logic for MsuOverviewSDGammaHeaderControl.xaml
    /// </summary>
    public partial class MsuOverviewSDGammaHeaderControl : UserControl, IF.IOverviewCtrl
    {
        /// <summary>基本カメラ番号</summary>
        public static readonly DependencyProperty BasisCameraNoProperty
            = DependencyProperty.Register(
                "BasisCameraNo",
                typeof(int),
                typeof(MsuOverviewSDGammaHeaderControl),
                new PropertyMetadata(-1, new PropertyChangedCallback(OnBasisCameraNoChanged))
            );

        /// <summary>選択カメラ番号</summary>
        public static readonly DependencyProperty SelectCameraNoProperty
            = DependencyProperty.Register(
                "SelectCameraNo",
                typeof(int),
                typeof(MsuOverviewSDGammaHeaderControl),
                new PropertyMetadata(-1, new PropertyChangedCallback(OnSelectCameraNoChanged))
            );

        /// <summary>SD-Gamma OnOff の値</summary>
        public static readonly DependencyProperty SdGammaOnOffValueProperty
            = DependencyProperty.Register(
                "SdGammaOnOffValue",
                typeof(string),
                typeof(MsuOverviewSDGammaHeaderControl),
                new PropertyMetadata(string.Empty, (obj, args) =>
                {
                    (obj as MsuOverviewSDGammaHeaderControl).SetBasisValue(args.Property.GlobalIndex);
                })
            );

        /// <summary>自控件の値を保持しているカメラ番号</summary>
        private int m_cameraNo = -1;
        /// <summary>保持している基本カメラ番号</summary>
        private int m_basisCameraNo = -1;
        /// <summary>保持している選択カメラ番号</summary>
        private int m_selectCameraNo = -1;

        /// <summary>CNAライブラリ</summary>
        private CnaLib m_cna = null;
        /// <summary>自分が所属するオーバービューパネル</summary>
        private IF.IOverviewPanel m_panel = null;
        /// <summary>クリック時のデリゲート</summary>
        private event IF.ClickDelegate m_clicked = null;

        /// <summary>パネルID</summary>
        public IF.OverviewId PanelId
        {
            // Same identifier as the body control above, so both report the SD gamma overview.
            get { return IF.OverviewId.PI_OVERVIEW_SD_GAMMA; }
        }
        /// <summary>カメラ番号</summary>
        public int CameraNo
        {
            get { return m_cameraNo; }
            // Must be set before Initialize: it becomes the Foreground ConverterParameter, the CNA
            // index and the number compared in SetSelectCameraNo. Setting it later rebinds nothing
            // and changes no border.
            set { m_cameraNo = value; }
        }
        /// <summary>基本カメラ番号</summary>
        public int BasisCameraNo
        {
            // Read-only copy of the panel's basis camera, kept by OnBasisCameraNoChanged.
            get { return m_basisCameraNo; }
        }

        /// <summary>初期化を行ったか</summary>
        public bool IsInitializedControl { get; internal set; }
        /// <summary>オーバービューの表示・非表示</summary>
        public bool Visible
        {
            get { return (this.Visibility == System.Windows.Visibility.Visible); }
            set
            {
                if (value)
                {
                    this.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    // Hidden keeps the header's layout space while it is not shown.
                    this.Visibility = System.Windows.Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MsuOverviewSDGammaHeaderControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 初期化処理
        /// </summary>
        /// <param name="cna">CNAライブラリ</param>
        /// <param name="panel">自分が所属するオーバービューパネル</param>
        public void Initialize(CnaLib cna, IF.IOverviewPanel panel)
        {
            // Ignored when already initialized; the cna and panel passed on a repeat call are not
            // used.
            if (!IsInitializedControl)
            {
                m_cna = cna;
                m_panel = panel;

                {
                    // BasisCameraNo => m_basisCameraNo

                    Binding bind = new Binding("BasisCameraNo");
                    // Changes of the panel's BasisCameraNo arrive through OnBasisCameraNoChanged.
                    bind.Source = m_panel;
                    bind.Mode = BindingMode.OneWay;

                    BindingOperations.SetBinding(this, BasisCameraNoProperty, bind);
                }
                {
                    // SelectCameraNo => m_selectCameraNo

                    Binding bind = new Binding("SelectCameraNo");
                    // Changes of the panel's SelectCameraNo arrive through
                    // OnSelectCameraNoChanged, which updates the label's border brush.
                    bind.Source = m_panel;
                    bind.Mode = BindingMode.OneWay;

                    BindingOperations.SetBinding(this, SelectCameraNoProperty, bind);
                }
                {
                    // [SdGammaOnOff.Content, m_panel.BasisValueSdGammaOnOff, m_panel.BasisCameraNo] => SdGammaOnOff.Foreground

                    MultiBinding bind = new MultiBinding();

                    Binding bind1 = new Binding("Content");
                    bind1.Source = SdGammaOnOff;
                    bind1.Mode = BindingMode.OneWay;

                    Binding bind2 = new Binding("BasisValueSdGammaOnOff");
                    bind2.Source = m_panel;
                    bind2.Mode = BindingMode.OneWay;

                    Binding bind3 = new Binding("BasisCameraNo");
                    bind3.Source = m_panel;
                    bind3.Mode = BindingMode.OneWay;

                    bind.Bindings.Add(bind1);
                    bind.Bindings.Add(bind2);
                    bind.Bindings.Add(bind3);

                    // Copied once here; later changes to CameraNo are not seen by this converter.
                    bind.ConverterParameter = CameraNo;
                    // Inputs in order: label text, the panel's basis on/off text, the panel's
                    // basis camera number.
                    bind.Converter = new OverviewContentForegroundConverter();
                    bind.Mode = BindingMode.OneWay;

                    BindingOperations.SetBinding(SdGammaOnOff, System.Windows.Controls.Label.ForegroundProperty, bind);
                }
                {
                    // SdGammaOnOff.Content => SdGammaOnOffValue

                    Binding bind = new Binding("Content");
                    bind.Source = SdGammaOnOff;
                    bind.Mode = BindingMode.OneWay;

                    // Lets label text changes reach SetBasisValue through this property's change
                    // callback.
                    BindingOperations.SetBinding(this, SdGammaOnOffValueProperty, bind);
                }

                // Called after the other bindings so the first CNA values already pass through
                // them.
                SetBindingToData();

                IsInitializedControl = true;
            }
        }

        /// <summary>
        /// オーバービューの後始末
        /// </summary>
        public void Uninitialize()
        {
            if (IsInitializedControl)
            {
                // DP情報無効
                m_clicked = null;
                m_cna = null;
                // The panel is dropped first, so the SdGammaOnOffValue callback fired when that
                // binding is cleared finds no panel and writes nothing.
                m_panel = null;
                // Reset before BasisCameraNo is unbound, so its return to the default -1 is seen
                // as no change and SetBasisValue does not run.
                m_basisCameraNo = -1;

                // バインディング解除

                if (BindingOperations.IsDataBound(this, BasisCameraNoProperty))
                {
                    BindingOperations.ClearBinding(this, BasisCameraNoProperty);
                }
                if (BindingOperations.IsDataBound(this, SelectCameraNoProperty))
                {
                    // Clearing returns SelectCameraNo to -1 and fires OnSelectCameraNoChanged. The
                    // camera number is still held at that point, so the border is compared against
                    // it one last time.
                    BindingOperations.ClearBinding(this, SelectCameraNoProperty);
                }
                // Cleared only after the selection has been unbound, and before SetBindingToData,
                // which then binds nothing.
                m_cameraNo = -1;
                if (BindingOperations.IsDataBound(SdGammaOnOff, System.Windows.Controls.Label.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(SdGammaOnOff, System.Windows.Controls.Label.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, SdGammaOnOffValueProperty))
                {
                    BindingOperations.ClearBinding(this, SdGammaOnOffValueProperty);
                }

                // With m_cameraNo at -1 and m_cna null, this only removes the Content and
                // Background bindings.
                SetBindingToData();

                IsInitializedControl = false;
            }
        }

        /// <summary>
        /// クリック時のデリゲート設定
        /// </summary>
        /// <param name="clicked">デリゲート</param>
        public void SetClickCallback(IF.ClickDelegate clicked)
        {
            // Replaces any earlier callback; passing null stops click notifications.
            m_clicked = clicked;
        }
        /// <summary>
        /// クリック時のデリゲートに処理を依頼する
        /// </summary>
        private void FireClicked()
        {
            if (m_clicked != null)
            {
                m_clicked(this);
            }
        }

        /// <summary>
        /// ViewModel にバインディングする
        /// </summary>
        private void SetBindingToData()
        {
            if (BindingOperations.IsDataBound(SdGammaOnOff, Label.ContentProperty))
            {
                BindingOperations.ClearBinding(SdGammaOnOff, Label.ContentProperty);
            }
            // The Background binding is cleared too, since each call builds a fresh one for the
            // current camera.
            if (BindingOperations.IsDataBound(SdGammaOnOff, Label.BackgroundProperty))
            {
                BindingOperations.ClearBinding(SdGammaOnOff, Label.BackgroundProperty);
            }

            // Nothing is bound while the camera number is -1 or no CNA library is held; for camera
            // 5 every CNA input reads CnaValueArray[5].
            if (m_cameraNo >= 0 && m_cna != null)
            {
                // CNA.SD_GammaOn => Label.Content

                Binding bind1 = new Binding("SD_GammaOn");
                bind1.Source = m_cna.CnaValueArray[m_cameraNo];
                bind1.Mode = BindingMode.OneWay;
                bind1.Converter = new CnaBoolValueToOverviewCloseStirngConverter();
                // The parameter false is passed with SD_GammaOn into the converter that produces
                // the label text.
                bind1.ConverterParameter = false;

                BindingOperations.SetBinding(SdGammaOnOff, Label.ContentProperty, bind1);

                // [CNA.Connect, CNA.ReservePanelActive, CNA.Parallel, m_panel.SelectCameraNo] => Label.Background

                MultiBinding bind2 = new MultiBinding();

                Binding sub_bind1 = new Binding("Connect");
                // The first three inputs share this camera's CNA entry and differ only in the
                // property read.
                sub_bind1.Source = m_cna.CnaValueArray[m_cameraNo];
                sub_bind1.Mode = BindingMode.OneWay;

                Binding sub_bind2 = new Binding("ReservePanelActive");
                sub_bind2.Source = m_cna.CnaValueArray[m_cameraNo];
                sub_bind2.Mode = BindingMode.OneWay;

                Binding sub_bind3 = new Binding("Parallel");
                sub_bind3.Source = m_cna.CnaValueArray[m_cameraNo];
                sub_bind3.Mode = BindingMode.OneWay;

                Binding sub_bind4 = new Binding("SelectCameraNo");
                // The fourth input comes from the panel, so a change of selected camera also
                // re-runs the Background converter.
                sub_bind4.Source = m_panel;
                sub_bind4.Mode = BindingMode.OneWay;

                bind2.Bindings.Add(sub_bind1);
                bind2.Bindings.Add(sub_bind2);
                bind2.Bindings.Add(sub_bind3);
                bind2.Bindings.Add(sub_bind4);

                // Unlike the Foreground binding, this reads the field m_cameraNo at each
                // SetBindingToData call.
                bind2.ConverterParameter = m_cameraNo;
                bind2.Converter = new OverviewContentBackgroundConverter();
                bind2.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(SdGammaOnOff, Label.BackgroundProperty, bind2);
            }
        }

        /// <summary>
        /// 値の一貫性を保つ処理
        /// </summary>
        /// <param name="obj">DependencyProeprty の所属クラス</param>
        /// <param name="args">DependencyProeprty にセットした値</param>
        private static void OnBasisCameraNoChanged(System.Windows.DependencyObject obj, System.Windows.DependencyPropertyChangedEventArgs args)
        {
            // Stores the new basis camera and runs SetBasisValue only when the value differs from
            // m_basisCameraNo, so repeated or reset values are skipped.
            MsuOverviewSDGammaHeaderControl sdGamma = (MsuOverviewSDGammaHeaderControl)obj;

            // int 型でキャストする
            int newValue = (int)obj.GetValue(BasisCameraNoProperty);

            // 値が異なる場合のみ処理する
            if (sdGamma.m_basisCameraNo != newValue)
            {
                // 値を内部に保持
                sdGamma.m_basisCameraNo = newValue;

                // 基準値を設定する
                sdGamma.SetBasisValue();
            }
        }

        /// <summary>
        /// Writes the label text into the panel only when a panel is held and this camera is the
        /// basis camera. For example, with basis 1 and CameraNo 1 the text is pushed, and with
        /// CameraNo 2 nothing is written. A null gi means the basis camera changed.
        /// </summary>
        private void SetBasisValue(int? gi = null)
        {
            if (m_panel != null && m_basisCameraNo == m_cameraNo)
            {
                // This header has one value property, so any matching index or a null gi pushes
                // the on/off text.
                if (!gi.HasValue || gi == SdGammaOnOffValueProperty.GlobalIndex)
                {
                    (m_panel as MsuOverviewSDGammaHeaderPanelControl).BasisValueSdGammaOnOff = (string)SdGammaOnOff.Content;
                }
            }
        }

        /// <summary>
        /// Reads the current selected camera number and passes it to SetSelectCameraNo.
        /// </summary>
        private static void OnSelectCameraNoChanged(System.Windows.DependencyObject obj, System.Windows.DependencyPropertyChangedEventArgs args)
        {
            MsuOverviewSDGammaHeaderControl control = (MsuOverviewSDGammaHeaderControl)obj;

            // int 型でキャストする
            int selectCameraNo = (int)obj.GetValue(SelectCameraNoProperty);

            control.SetSelectCameraNo(selectCameraNo);
        }
        private void SetSelectCameraNo(int selectCameraNo)
        {
            // Repeats of the same selection are ignored, so the brush resource is looked up only
            // on a real change.
            if (m_selectCameraNo != selectCameraNo)
            {
                m_selectCameraNo = selectCameraNo;

                // For example, selection 4 on the control for camera 4 gets the highlight brush,
                // and any other selection, including -1, gets the normal cell brush.
                if (m_selectCameraNo == CameraNo)
                {
                    // Both brushes are looked up in the application resources by key, so those
                    // keys must resolve to SolidColorBrush or the cast fails.
                    this.SdGammaOnOff.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                }
                else
                {
                    this.SdGammaOnOff.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
            }
        }

        /// <summary>
        /// コントロール上で左クリックボタンを離したときに発生するイベント通知
        /// クリック処理を内部に伝える
        /// </summary>
        /// <param name="sender">イベント発信者</param>
        /// <param name="e">イベント発生情報</param>
        private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Handled in the preview phase, so a release over the label still reaches the
            // callback, and the event is marked handled for the rest of the route.
            FireClicked();
            e.Handled = true;
        }
    }
}
