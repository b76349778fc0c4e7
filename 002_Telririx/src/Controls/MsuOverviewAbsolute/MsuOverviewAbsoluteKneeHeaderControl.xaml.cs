/*
 * Shows one camera's knee on/off state as a header cell in the absolute overview, and reports that
 * state to the panel when this cell's camera is the basis camera. Initialize binds the control's
 * BasisCameraNo and SelectCameraNo to the panel and binds the Knee element's foreground to the
 * panel's basis value. It then calls SetBindingToData, which binds Knee's content and background
 * to this camera's entry in the CNA value array. Set CameraNo before Initialize, because the
 * converter parameters and the data source are captured at that point. When Knee's content or the
 * basis camera number changes, SetBasisValue copies the content into the panel's BasisValueKnee.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.OverviewIF;
using Telririx.Common.MsuConverter;

namespace Telririx.Controls.MsuOverviewAbsolute
{
    /// <summary>
    /// MsuOverviewAbsoluteKneeHeaderControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuOverviewAbsoluteKneeHeaderControl : UserControl, IOverviewCtrl
    {
        /// <summary>
        /// Bound one-way from the panel in Initialize; its callback mirrors changes into
        /// m_basisCameraNo, which the read-only CLR BasisCameraNo property returns.
        /// </summary>
        public static readonly DependencyProperty BasisCameraNoProperty =
            DependencyProperty.Register("BasisCameraNo",
            typeof(int),
            typeof(MsuOverviewAbsoluteKneeHeaderControl),
            new PropertyMetadata(-1, new PropertyChangedCallback(OnBasisCameraNoChanged)));

        /// <summary>
        /// Bound one-way from the panel; its callback changes the Knee border to mark whether this
        /// cell's camera is the selected one.
        /// </summary>
        public static readonly DependencyProperty SelectCameraNoProperty =
            DependencyProperty.Register("SelectCameraNo",
            typeof(int),
            typeof(MsuOverviewAbsoluteKneeHeaderControl),
            new PropertyMetadata(-1, new PropertyChangedCallback(OnSelectCameraNoChanged)));

        /// <summary>
        /// Mirrors Knee.Content through the binding set in Initialize, so every content change
        /// reaches this callback.
        /// </summary>
        public static readonly DependencyProperty KneeValueProperty =
            DependencyProperty.Register("KneeValue",
            typeof(string),
            typeof(MsuOverviewAbsoluteKneeHeaderControl),
            new PropertyMetadata(
            string.Empty,
            new PropertyChangedCallback(
            (obj, args) =>
            {
                var kvc = (MsuOverviewAbsoluteKneeHeaderControl)obj;
                // The index passed here always equals KneeValueProperty.GlobalIndex, so the filter
                // in SetBasisValue passes and only the basis-camera check decides.
                kvc.SetBasisValue(args.Property.GlobalIndex);
            }
        )));

        public MsuOverviewAbsoluteKneeHeaderControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// -1 means no camera is assigned, and SetBindingToData binds no data while it is negative;
        /// the setter alone does not rebind.
        /// </summary>
        int m_cameraNo = -1;
        public int CameraNo
        {
            get { return m_cameraNo; }
            set { m_cameraNo = value; }
        }

        /// <summary>
        /// Assigned by Initialize and cleared by Uninitialize; SetBindingToData needs it non-null
        /// to bind any data.
        /// </summary>
        Cnalib m_cna = null;

        IOverviewPanel m_panel = null;

        public OverviewId PanelId
        {
            get { return OverviewId.PI_OVERVIEW_KNEE; }
        }

        /// <summary>
        /// Stays -1 until the bound BasisCameraNo first differs from it; compared with m_cameraNo
        /// to decide whether this cell is the basis.
        /// </summary>
        int m_basisCameraNo = -1;
        public int BasisCameraNo
        {
            get { return m_basisCameraNo; }
        }

        /// <summary>
        /// Last selection number handled, kept so that repeated notifications of the same value do
        /// not reassign the border brush.
        /// </summary>
        int m_selectCameraNo = -1;

        /// <summary>
        /// Becomes true at the end of Initialize and false at the end of Uninitialize, so repeated
        /// calls to either method do nothing.
        /// </summary>
        public bool IsInitializedControl { get; internal set; }
        /// <summary>
        /// Setting false collapses the control, so it also gives up its layout space.
        /// </summary>
        public bool Visible
        {
            get
            {
                return Visibility == Visibility.Visible;
            }
            set
            {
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

        /// <summary>
        /// Runs only once until Uninitialize; the fields are assigned first because
        /// SetBindingToData reads m_cna, m_panel and m_cameraNo.
        /// </summary>
        public void Initialize(Cnalib cna, IOverviewPanel panel)
        {
            if (!this.IsInitializedControl)
            {
                m_cna = cna;
                m_panel = panel;

                //BasisCameraNo
                var basisCameraNoBinding = new Binding("BasisCameraNo");
                basisCameraNoBinding.Source = m_panel;
                basisCameraNoBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, BasisCameraNoProperty, basisCameraNoBinding);

                //SelectCameraNo
                var selectCameraNoBinding = new Binding("SelectCameraNo");
                selectCameraNoBinding.Source = m_panel;
                selectCameraNoBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, SelectCameraNoProperty, selectCameraNoBinding);

                //Content
                var multiBinding = new MultiBinding();
                multiBinding.Bindings.Add(new Binding("Content")
                {
                    Source = Knee,
                    Mode = BindingMode.OneWay
                });
                multiBinding.Bindings.Add(new Binding("BasisValueKnee")
                {
                    Source = m_panel,
                    Mode = BindingMode.OneWay
                });
                multiBinding.Bindings.Add(new Binding("BasisCameraNo")
                {
                    Source = m_panel,
                    Mode = BindingMode.OneWay
                });
                multiBinding.ConverterParameter = CameraNo;
                multiBinding.Converter = new OverviewAbsoluteContentForegroundConverter();
                multiBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(Knee,
                    ContentControl.ForegroundProperty,
                    multiBinding);

                // Feeds KneeValue, whose callback pushes this cell's content to the panel when
                // this cell is the basis camera.
                var contentBinding = new Binding("Content");
                contentBinding.Source = Knee;
                contentBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, KneeValueProperty, contentBinding);

                this.SetBindingToData();
                this.IsInitializedControl = true;
            }
        }

        /// <summary>
        /// Releases the callback and references and removes every binding made by Initialize,
        /// returning the control to its unassigned state.
        /// </summary>
        public void Uninitialize()
        {
            if (this.IsInitializedControl)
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
                m_cameraNo = -1;
                if (BindingOperations.IsDataBound(Knee, ContentControl.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(Knee, ContentControl.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, KneeValueProperty))
                {
                    BindingOperations.ClearBinding(this, KneeValueProperty);
                }
                // With m_cna null and m_cameraNo -1, this call only clears the Knee content and
                // background bindings.
                this.SetBindingToData();
                this.IsInitializedControl = false; 
            }
        }

        /// <summary>
        /// Holds a single handler; SetClickCallback replaces any earlier one rather than adding to
        /// it.
        /// </summary>
        event ClickDelegate m_clicked = null;

        public void SetClickCallback(ClickDelegate clicked)
        {
            m_clicked = clicked;
        }

        private void FireClicked()
        {
            if (m_clicked != null)
            {
                m_clicked(this);
            }
        }

        /// <summary>
        /// Clears existing bindings first so that repeated calls do not leave stale ones, then
        /// rebinds only for a valid camera with a CNA source.
        /// </summary>
        private void SetBindingToData()
        {
            if (BindingOperations.IsDataBound(Knee, ContentControl.ContentProperty))
            {
                BindingOperations.ClearBinding(Knee, ContentControl.ContentProperty);
            }
            if (BindingOperations.IsDataBound(Knee, ContentControl.BackgroundProperty))
            {
                BindingOperations.ClearBinding(Knee, ContentControl.BackgroundProperty);
            }

            if (m_cameraNo >= 0 && m_cna != null)
            {
                // Knee shows the camera's KneeOn flag, converted to display text with false as the
                // converter parameter.
                var connect = new Binding("KneeOn");
                connect.Source = m_cna.CnaValueArray[m_cameraNo];
                connect.Mode = BindingMode.OneWay;
                connect.Converter = new CnaBoolValueToOverviewCloseStirngConverter();
                connect.ConverterParameter = false;

                BindingOperations.SetBinding(Knee,
                    ContentControl.ContentProperty, connect);

                //背景色の設定用バインド
                var multiBinding = new MultiBinding();
                multiBinding.Bindings.Add(new Binding("Connect") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                multiBinding.Bindings.Add(new Binding("ReservePanelActive") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                multiBinding.Bindings.Add(new Binding("Parallel") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                multiBinding.Bindings.Add(new Binding("SelectCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                multiBinding.ConverterParameter = m_cameraNo;
                multiBinding.Converter = new OverviewContentBackgroundConverter();
                multiBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(Knee,
                    ContentControl.BackgroundProperty,
                    multiBinding);
            }
        }

        private static void OnBasisCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var msuOverviewAbsoluteKneeHeaderControl = (MsuOverviewAbsoluteKneeHeaderControl)obj;
            var basisCameraNo = (int)obj.GetValue(BasisCameraNoProperty);
            // Pushes only on a real change; the new value comes from the property itself rather
            // than from args.
            if (msuOverviewAbsoluteKneeHeaderControl.m_basisCameraNo != basisCameraNo)
            {
                msuOverviewAbsoluteKneeHeaderControl.m_basisCameraNo = basisCameraNo;
                msuOverviewAbsoluteKneeHeaderControl.SetBasisValue();
            }
        }

        /// <summary>
        /// gi is null when the basis camera changes and is the property index when content changes.
        /// For example, with basis camera 3 and CameraNo 3, Knee's content is copied to the panel;
        /// with CameraNo 4, nothing happens.
        /// </summary>
        private void SetBasisValue(int? gi = null)
        {
            if (m_panel != null && m_basisCameraNo == this.m_cameraNo)
            {
                if (gi == null || gi == KneeValueProperty.GlobalIndex)
                {
                    // The panel must be a MsuOverviewAbsoluteKneeHeaderPanelControl; any other
                    // IOverviewPanel makes this cast throw InvalidCastException.
                    var overView = (MsuOverviewAbsoluteKneeHeaderPanelControl)m_panel;
                    overView.BasisValueKnee = (string)Knee.Content;
                }
            }
        }

        private static void OnSelectCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var msuOverviewAbsoluteKneeHeaderControl = (MsuOverviewAbsoluteKneeHeaderControl)obj;
            var selectCameraNo = (int)obj.GetValue(SelectCameraNoProperty);
            msuOverviewAbsoluteKneeHeaderControl.SetSelectCameraNo(selectCameraNo);
        }

        /// <summary>
        /// Compares the selection with CameraNo: a match gets the brushSceneComp border and any
        /// other value gets brushSceneNormalCellBg; FindResource throws if a key is missing.
        /// </summary>
        private void SetSelectCameraNo(int selectCameraNo)
        {
            if (m_selectCameraNo != selectCameraNo)
            {
                m_selectCameraNo = selectCameraNo;

                //選択されたカメラの場合
                if (m_selectCameraNo == CameraNo)
                {
                    Knee.BorderBrush = (SolidColorBrush)Application.Current.FindResource(@"brushSceneComp");
                }
                else
                {
                    Knee.BorderBrush = (SolidColorBrush)Application.Current.FindResource(@"brushSceneNormalCellBg");
                }
            }
        }

        /// <summary>
        /// A left-button release anywhere on the control counts as a click, and marking the event
        /// handled stops it from routing further.
        /// </summary>
        private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            FireClicked();
            e.Handled = true;
        }
    }
}
