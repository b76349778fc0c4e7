/*
 * Shows one camera's knee-saturation on/off state and level in the KneeSatOnOff and KneeSat
 * labels, bound to that camera's entry in the Cnalib value array. Initialize takes the basis
 * camera number from the parent panel. It colours each label through a MultiBinding of the label's
 * content, the panel's basis value and the basis camera number, with CameraNo as the converter
 * parameter. Each label's content is also mirrored into a dependency property. When this control's
 * camera is the basis camera, a change there is written back to the panel's BasisValue properties
 * through SetBasisValue. CameraNo must be set before Initialize, and Uninitialize clears every
 * binding and resets the camera numbers to -1.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;

using Telririx.Common.OverviewIF;
using Telririx.Common.MsuConverter;
using Telririx.Common.CnaClassLibrary;


namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// Knee Saturation の値を比較表示するためのコントロール
    /// </summary>
    public partial class MsuOverviewKneeSaturationControl : System.Windows.Controls.UserControl, IOverviewCtrl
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
            DependencyProperty.Register("BasisCameraNo", typeof(int), typeof(MsuOverviewKneeSaturationControl), new PropertyMetadata(-1, OnBasisCameraNoChanged));


        /// <summary>
        /// 自身のエリアのBasisCameraNoを取得します。（変更通知イベントあり）
        /// </summary>
        public int BasisCameraNo { get { return m_basisCameraNo; } }


        ///// <summary>
        ///// KneeSatOnOffValueプロパティを定義します。
        ///// </summary>
        public static readonly DependencyProperty KneeSatOnOffValueProperty =
            DependencyProperty.Register("KneeSatOnOffValue", typeof(string), typeof(MsuOverviewKneeSaturationControl), new PropertyMetadata(string.Empty, new PropertyChangedCallback((obj, args) =>
            {
                ((MsuOverviewKneeSaturationControl)obj).SetBasisValue(args.Property.GlobalIndex);
            })));


        /// <summary>
        /// KneeSatValueプロパティを定義します。
        /// </summary>
        public static readonly DependencyProperty KneeSatValueProperty =
            DependencyProperty.Register("KneeSatValue", typeof(string), typeof(MsuOverviewKneeSaturationControl), new PropertyMetadata(string.Empty, new PropertyChangedCallback((obj, args) =>
            {
                ((MsuOverviewKneeSaturationControl)obj).SetBasisValue(args.Property.GlobalIndex);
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
            // Reads true only for Visible, so both Hidden and Collapsed read as false.
            get { return Visibility == Visibility.Visible; }
            set
            {
                // False maps to Collapsed rather than Hidden, so a hidden control gives up its
                // layout space.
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
            // Once the flag is set, further calls do nothing until Uninitialize clears it.
            if (!this.IsInitializedControl)
            {
                m_cna = cna;
                m_panel = panel;

                // Changes from the panel arrive through OnBasisCameraNoChanged, which caches them
                // in m_basisCameraNo.
                BindingOperations.SetBinding(this, BasisCameraNoProperty, new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });

                MultiBinding mb;
                mb = new MultiBinding();
                mb.Bindings.Add(new Binding("Content") { Source = KneeSatOnOff, Mode = BindingMode.OneWay });
                mb.Bindings.Add(new Binding("BasisValueKneeSatOnOff") { Source = m_panel, Mode = BindingMode.OneWay });
                mb.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                // CameraNo is read once here, so it must be set before Initialize; a later change
                // does not reach the converter.
                mb.ConverterParameter = CameraNo;
                mb.Converter = new OverviewContentForegroundConverter();
                mb.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(KneeSatOnOff, ForegroundProperty, mb);

                // The label's content is mirrored into a dependency property whose change callback
                // passes that property's GlobalIndex to SetBasisValue, so only
                // BasisValueKneeSatOnOff is rewritten.
                BindingOperations.SetBinding(this, KneeSatOnOffValueProperty, new Binding("Content") { Source = KneeSatOnOff, Mode = BindingMode.OneWay });

                mb = new MultiBinding();
                mb.Bindings.Add(new Binding("Content") { Source = KneeSat, Mode = BindingMode.OneWay });
                mb.Bindings.Add(new Binding("BasisValueKneeSat") { Source = m_panel, Mode = BindingMode.OneWay });
                mb.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                mb.ConverterParameter = CameraNo;
                mb.Converter = new OverviewContentForegroundConverter();
                mb.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(KneeSat, ForegroundProperty, mb);

                BindingOperations.SetBinding(this, KneeSatValueProperty, new Binding("Content") { Source = KneeSat, Mode = BindingMode.OneWay });

                // Data bindings come after the mirror bindings, so the first values to arrive
                // already trigger SetBasisValue.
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
                // With the callback dropped, later clicks reach no panel.
                m_clicked = null;

                m_cna = null;
                m_panel = null;

                // With m_cameraNo at -1 and m_cna null, SetBindingToData below only clears the
                // content bindings, and CameraNo must be set again before another Initialize.
                m_cameraNo = -1;
                m_basisCameraNo = -1;

                if (BindingOperations.IsDataBound(this, BasisCameraNoProperty)) BindingOperations.ClearBinding(this, BasisCameraNoProperty);

                if (BindingOperations.IsDataBound(KneeSatOnOff, ForegroundProperty)) BindingOperations.ClearBinding(KneeSatOnOff, ForegroundProperty);
                if (BindingOperations.IsDataBound(this, KneeSatOnOffValueProperty)) BindingOperations.ClearBinding(this, KneeSatOnOffValueProperty);

                if (BindingOperations.IsDataBound(KneeSat, ForegroundProperty)) BindingOperations.ClearBinding(KneeSat, ForegroundProperty);
                if (BindingOperations.IsDataBound(this, KneeSatValueProperty)) BindingOperations.ClearBinding(this, KneeSatValueProperty);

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
        /// SetClickCallback assigns rather than adds, so at most one delegate is held at a time.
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
            // Clearing first means that if the check below fails, the labels lose their previous
            // camera's data instead of keeping it.
            if (BindingOperations.IsDataBound(KneeSatOnOff, ContentProperty)) BindingOperations.ClearBinding(KneeSatOnOff, ContentProperty);
            if (BindingOperations.IsDataBound(KneeSat, ContentProperty)) BindingOperations.ClearBinding(KneeSat, ContentProperty);

            // m_cameraNo indexes CnaValueArray directly, so it must lie within that array's range.
            if (m_cameraNo >= 0 && m_cna != null)
            {
                var bindingKneeSatOnOff = new Binding("KneeSatOn");
                bindingKneeSatOnOff.Source = m_cna.CnaValueArray[m_cameraNo];
                bindingKneeSatOnOff.Mode = BindingMode.OneWay;
                // Content becomes a string here, which SetBasisValue relies on when it casts
                // Content to string.
                bindingKneeSatOnOff.Converter = new CnaBoolValueToStringConverter();
                BindingOperations.SetBinding(KneeSatOnOff, ContentProperty, bindingKneeSatOnOff);

                var bindingKneeSat = new Binding("KneeSat");
                bindingKneeSat.Source = m_cna.CnaValueArray[m_cameraNo];
                bindingKneeSat.Mode = BindingMode.OneWay;
                bindingKneeSat.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(KneeSat, ContentProperty, bindingKneeSat);
            }
        }

        /// <summary>
        /// BasisCameraNo変更時の処理を行います。
        /// </summary>
        private static void OnBasisCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var cc = (MsuOverviewKneeSaturationControl)obj;
            int v = (int)obj.GetValue(BasisCameraNoProperty);

            // Comparing with the cached value means the panel is updated only on a real change;
            // both start at -1.
            if (cc.m_basisCameraNo != v)
            {
                cc.m_basisCameraNo = v;

                // Null selects both labels, so a new basis camera's current values are copied
                // together.
                cc.SetBasisValue(null);
            }
        }

        /// <summary>
        /// 基準位置の値を保存させます。
        /// </summary>
        private void SetBasisValue(int? gi)
        {
            // Only the control for the basis camera writes; for example, with basis 3 only the
            // CameraNo 3 control copies its labels into the panel. The cast requires the panel to
            // be MsuOverviewKneeSaturationPanelControl, otherwise an InvalidCastException is
            // thrown.
            if (m_panel != null && m_basisCameraNo == m_cameraNo)
            {
                if (gi == null || gi == KneeSatOnOffValueProperty.GlobalIndex) ((MsuOverviewKneeSaturationPanelControl)m_panel).BasisValueKneeSatOnOff = (string)KneeSatOnOff.Content;
                if (gi == null || gi == KneeSatValueProperty.GlobalIndex) ((MsuOverviewKneeSaturationPanelControl)m_panel).BasisValueKneeSat = (string)KneeSat.Content;
            }
        }


        /// <summary>
        /// -1 marks a camera number that has not been assigned.
        /// </summary>
        int m_cameraNo = -1;
        int m_basisCameraNo = -1;
        Cnalib m_cna;
        IOverviewPanel m_panel;


        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public MsuOverviewKneeSaturationControl()
        {
            this.InitializeComponent();
        }


        /// <summary>
        /// クリック通知
        /// </summary>
        private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            FireClicked();

            // Marking the tunnelling event handled stops the matching MouseLeftButtonUp from being
            // raised to handlers along the route.
            e.Handled = true;
        }

    }
}
