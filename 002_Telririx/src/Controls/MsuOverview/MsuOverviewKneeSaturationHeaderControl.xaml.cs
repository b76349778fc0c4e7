/*
 * Header-row counterpart of the knee-saturation comparison control, showing only one camera's
 * on/off state in the KneeSatOnOff label. Initialize binds the panel's BasisCameraNo and
 * SelectCameraNo, a foreground MultiBinding, and a content mirror that pushes the value to
 * MsuOverviewKneeSaturationHeaderPanelControl when this camera is the basis camera.
 * SetBindingToData binds the label's content to the camera data. It also binds the label's
 * background to a MultiBinding of the camera's Connect, ReservePanelActive and Parallel values and
 * the panel's SelectCameraNo. A change in SelectCameraNo separately switches the label's border
 * brush between two application resources. CameraNo must be set before Initialize, and
 * Uninitialize clears the bindings and resets the camera numbers.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

using Telririx.Common.OverviewIF;
using Telririx.Common.MsuConverter;
using Telririx.Common.CnaClassLibrary;


namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// Knee Saturation の見出しを比較表示するためのコントロール
    /// </summary>
    public partial class MsuOverviewKneeSaturationHeaderControl : System.Windows.Controls.UserControl, IOverviewCtrl
    {
        /// <summary>
        /// パネルIDを返します。
        /// </summary>
        public OverviewId PanelId { get { return OverviewId.PI_OVERVIEW_KNEE_SATURATION; } }


        /// <summary>
        /// カメラ番号を取得または設定します。
        /// </summary>
        public int CameraNo { get { return m_cameraNo; } set { m_cameraNo = value; } }


        ///// <summary>
        ///// BasisCameraNoプロパティを定義します。
        ///// </summary>
        public static readonly DependencyProperty BasisCameraNoProperty =
            DependencyProperty.Register("BasisCameraNo", typeof(int), typeof(MsuOverviewKneeSaturationHeaderControl), new PropertyMetadata(-1, OnBasisCameraNoChanged));


        /// <summary>
        /// 自身のエリアのBasisCameraNoを取得します。（変更通知イベントあり）
        /// </summary>
        public int BasisCameraNo { get { return m_basisCameraNo; } }


        /// <summary>
        /// SelectCameraNoプロパティを定義します。
        /// </summary>
        public static readonly DependencyProperty SelectCameraNoProperty =
            DependencyProperty.Register("SelectCameraNo", typeof(int), typeof(MsuOverviewKneeSaturationHeaderControl), new PropertyMetadata(-1, OnSelectCameraNoChanged));


        ///// <summary>
        ///// KneeSatOnOffValueプロパティを定義します。
        ///// </summary>
        public static readonly DependencyProperty KneeSatOnOffValueProperty =
            DependencyProperty.Register("KneeSatOnOffValue", typeof(string), typeof(MsuOverviewKneeSaturationHeaderControl), new PropertyMetadata(string.Empty, new PropertyChangedCallback((obj, args) =>
            {
            ((MsuOverviewKneeSaturationHeaderControl)obj).SetBasisValue(args.Property.GlobalIndex);
            })));


        /// <summary>
        /// 初期化済みフラグを取得または設定します。
        /// </summary>
        public bool IsInitializedControl { get; internal set; }


        /// <summary>
        /// 表示/非表示を管理するプロパティです。
        /// </summary>
        public bool Visible
        {
            // Hidden and Collapsed both read as false.
            get { return Visibility == Visibility.Visible; }
            set
            {
                // False collapses the control, so it takes no layout space.
                if (value) Visibility = Visibility.Visible;
                else Visibility = Visibility.Collapsed;
            }
        }


        /// <summary>
        /// 初期化処理を行います。
        /// </summary>
        /// <param name="cna">CNAインスタンス（CnaClassLibrary.Cnalibを起動している前提で）</param>
        /// <param name="panel">親パネル</param>
        public void Initialize(Cnalib cna, IOverviewPanel panel)
        {
            // Repeated calls do nothing until Uninitialize clears the flag.
            if (!this.IsInitializedControl)
            {
                m_cna = cna;
                m_panel = panel;

                BindingOperations.SetBinding(this, BasisCameraNoProperty, new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                // Changes from the panel reach OnSelectCameraNoChanged, which updates the border
                // brush.
                BindingOperations.SetBinding(this, SelectCameraNoProperty, new Binding("SelectCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });

                MultiBinding mb;
                mb = new MultiBinding();
                mb.Bindings.Add(new Binding("Content") { Source = KneeSatOnOff, Mode = BindingMode.OneWay });
                mb.Bindings.Add(new Binding("BasisValueKneeSatOnOff") { Source = m_panel, Mode = BindingMode.OneWay });
                mb.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                // CameraNo is captured here once, so it must be assigned before Initialize.
                mb.ConverterParameter = CameraNo;
                mb.Converter = new OverviewContentForegroundConverter();
                mb.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(KneeSatOnOff, ForegroundProperty, mb);

                // The mirror property's change callback passes its GlobalIndex to SetBasisValue,
                // so only BasisValueKneeSatOnOff is rewritten.
                BindingOperations.SetBinding(this, KneeSatOnOffValueProperty, new Binding("Content") { Source = KneeSatOnOff, Mode = BindingMode.OneWay });

                // Content and background bindings are set last, so the first value to arrive
                // already flows through the mirror above.
                SetBindingToData();

                IsInitializedControl = true;
            }
        }


        /// <summary>
        /// 終了処理を行います。
        /// </summary>
        public void Uninitialize()
        {
            if (IsInitializedControl)
            {
                // Once the callback is dropped, clicks no longer reach the panel.
                m_clicked = null;

                m_cna = null;
                m_panel = null;

                m_basisCameraNo = -1;

                if (BindingOperations.IsDataBound(this, BasisCameraNoProperty)) BindingOperations.ClearBinding(this, BasisCameraNoProperty);
                if (BindingOperations.IsDataBound(this, SelectCameraNoProperty)) BindingOperations.ClearBinding(this, SelectCameraNoProperty);
                // With m_cameraNo at -1 and m_cna null, SetBindingToData below only clears the
                // content and background bindings.
                m_cameraNo = -1;

                if (BindingOperations.IsDataBound(KneeSatOnOff, ForegroundProperty)) BindingOperations.ClearBinding(KneeSatOnOff, ForegroundProperty);
                if (BindingOperations.IsDataBound(this, KneeSatOnOffValueProperty)) BindingOperations.ClearBinding(this, KneeSatOnOffValueProperty);

                SetBindingToData();

                IsInitializedControl = false;
            }
        }


        /// <summary>
        /// クリック時のコールバックを設定します。
        /// </summary>
        /// <param name="clicked">コントロールがクリックされた時に親パネルで呼び出されるメソッドへのデリゲート</param>
        public void SetClickCallback(ClickDelegate clicked)
        {
            m_clicked = clicked;
        }

        /// <summary>
        /// Only the delegate last given to SetClickCallback is held, because it is assigned, not
        /// added.
        /// </summary>
        event ClickDelegate m_clicked;


        /// <summary>
        /// クリックデリゲートを起動します。
        /// </summary>
        private void FireClicked() { if (m_clicked != null) m_clicked.Invoke(this); }


        /// <summary>
        /// 表示項目をカメラのデータにバインディングし直します。
        /// </summary>
        private void SetBindingToData()
        {
            if (BindingOperations.IsDataBound(KneeSatOnOff, ContentProperty)) BindingOperations.ClearBinding(KneeSatOnOff, ContentProperty);
            // Clearing both bindings first leaves the label unbound, rather than showing an old
            // camera, when the check below fails.
            if (BindingOperations.IsDataBound(KneeSatOnOff, BackgroundProperty)) BindingOperations.ClearBinding(KneeSatOnOff, BackgroundProperty);

            // m_cameraNo indexes CnaValueArray directly and must lie within its range.
            if (m_cameraNo >= 0 && m_cna != null)
            {
                var bindingKneeSatOnOff = new Binding("KneeSatOn");
                bindingKneeSatOnOff.Source = m_cna.CnaValueArray[m_cameraNo];
                bindingKneeSatOnOff.Mode = BindingMode.OneWay;
                bindingKneeSatOnOff.Converter = new CnaBoolValueToOverviewCloseStirngConverter();
                // The header passes true as the parameter to this converter; SetBasisValue later
                // casts the resulting Content to string.
                bindingKneeSatOnOff.ConverterParameter = true;
                BindingOperations.SetBinding(KneeSatOnOff, ContentProperty, bindingKneeSatOnOff);

                // Any change in the camera's Connect, ReservePanelActive or Parallel value, or in
                // the panel's selected camera, recomputes the background.
                var mbHighlight = new MultiBinding();
                mbHighlight.Bindings.Add(new Binding("Connect") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                mbHighlight.Bindings.Add(new Binding("ReservePanelActive") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                mbHighlight.Bindings.Add(new Binding("Parallel") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                mbHighlight.Bindings.Add(new Binding("SelectCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                // m_cameraNo is captured when bound, so the converter keeps comparing against this
                // camera until the next rebind.
                mbHighlight.ConverterParameter = m_cameraNo;
                mbHighlight.Converter = new OverviewContentBackgroundConverter();
                mbHighlight.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(KneeSatOnOff, BackgroundProperty, mbHighlight);
            }
        }

        /// <summary>
        /// BasisCameraNo変更時の処理を行います。
        /// </summary>
        private static void OnBasisCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var cc = (MsuOverviewKneeSaturationHeaderControl)obj;
            int v = (int)obj.GetValue(BasisCameraNoProperty);

            // Compared with the cached value, so the panel is written only on a real change; both
            // start at -1.
            if (cc.m_basisCameraNo != v)
            {
                cc.m_basisCameraNo = v;

                // Null makes SetBasisValue copy the on/off value unconditionally for the new basis
                // camera.
                cc.SetBasisValue(null);
            }
        }

        /// <summary>
        /// 基準位置の値を保存させます。
        /// </summary>
        private void SetBasisValue(int? gi)
        {
            // Only the basis camera's control writes, and the cast requires the panel to be
            // MsuOverviewKneeSaturationHeaderPanelControl, otherwise an InvalidCastException is
            // thrown.
            if (m_panel != null && m_basisCameraNo == m_cameraNo)
            {
                if (gi == null || gi == KneeSatOnOffValueProperty.GlobalIndex) ((MsuOverviewKneeSaturationHeaderPanelControl)m_panel).BasisValueKneeSatOnOff = (string)KneeSatOnOff.Content;
            }
        }

        /// <summary>
        /// SelectCameraNo変更時の処理を行います。
        /// </summary>
        private static void OnSelectCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var cc = (MsuOverviewKneeSaturationHeaderControl)obj;
            int v = (int)obj.GetValue(SelectCameraNoProperty);

            // Every change is forwarded, and repeats are filtered in SetSelectCameraNo.
            cc.SetSelectCameraNo(v);
        }

        /// <summary>
        /// 選択位置に応じて枠の色を設定します。
        /// </summary>
        private void SetSelectCameraNo(int selectCameraNo)
        {
            // Changes of the cached value alone repaint, so a repeated value causes no resource
            // lookup.
            if (m_selectCameraNo != selectCameraNo)
            {
                m_selectCameraNo = selectCameraNo;
                // For example, with camera 2 selected, only the CameraNo 2 header gets
                // brushSceneComp, and every other header gets brushSceneNormalCellBg. FindResource
                // throws if a key is missing.
                if (m_selectCameraNo == CameraNo)
                {
                    KneeSatOnOff.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                }
                else
                {
                    KneeSatOnOff.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
            }
        }

        int m_cameraNo = -1;
        int m_basisCameraNo = -1;
        /// <summary>
        /// Tracks the last selected camera seen, starting at -1 like the property's default.
        /// </summary>
        int m_selectCameraNo = -1;
        Cnalib m_cna;
        IOverviewPanel m_panel;

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public MsuOverviewKneeSaturationHeaderControl()
        {
            this.InitializeComponent();
        }


        /// <summary>
        /// クリック通知
        /// </summary>
        private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            FireClicked();

            // Handling the tunnelling event stops the matching bubbling MouseLeftButtonUp from
            // being raised.
            e.Handled = true;
        }

    }
}
