/*
 * Shows one camera's gamma-table type as a header cell in an overview panel. Initialize binds the
 * cell to the panel's BasisCameraNo and SelectCameraNo and to the camera's entry in
 * Cnalib.CnaValueArray; SetBindingToData fills the GammaType label's text and background from that
 * entry. When this camera is the panel's basis camera, the label text is copied into the panel's
 * BasisValueGammaType. Foreground depends on that basis value, and the border marks the selected
 * camera. CameraNo must be set before Initialize, and Uninitialize undoes every binding so the
 * control can be initialized again.
 */
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using Telririx.Common.OverviewIF;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace Telririx.Controls.MsuOverviewAbsolute
{
    public partial class MsuOverviewAbsoluteGammaTableHeaderControl : UserControl, IOverviewCtrl
    {
        /// <summary>
        /// Constant identifier that tells the overview which kind of panel this control belongs to.
        /// </summary>
        public OverviewId PanelId
        {
            get { return OverviewId.PI_OVERVIEW_GAMMA_TABLE; }
        }

        /// <summary>
        /// Must be set before Initialize: both the content/background bindings and the foreground
        /// converter parameter read the camera number at that time.
        /// </summary>
        public int CameraNo
        {
            get { return m_cameraNo; }
            set { m_cameraNo = value;}
        }

        private int m_cameraNo = -1;

        ///////////////////////////////  Flag  Function /////////////////////////////////////
        #region Flag Function
        public int BasisCameraNo
        {
            get { return m_basisCameraNo; }
        }

        /// <summary>
        /// Filled by a one-way binding to the panel's BasisCameraNo created in Initialize; -1 means
        /// no basis camera.
        /// </summary>
        public static readonly DependencyProperty BasisCameraNoProperty =
            DependencyProperty.Register("BasisCameraNo", typeof(int), typeof(MsuOverviewAbsoluteGammaTableHeaderControl), new PropertyMetadata(-1, OnBasisCameraNoChanged));

        /// <summary>
        /// Holds the last value seen by OnBasisCameraNoChanged, so a repeated value does not push
        /// the basis again.
        /// </summary>
        private int m_basisCameraNo = -1;

        private static void OnBasisCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuOverviewAbsoluteGammaTableHeaderControl own = (MsuOverviewAbsoluteGammaTableHeaderControl)obj;
            int cameraNo = (int)obj.GetValue(BasisCameraNoProperty);

            // Example: the panel's basis moves from 2 to 3; the control whose CameraNo is 3 then
            // copies its label text into the panel's BasisValueGammaType.
            if(own.m_basisCameraNo != cameraNo)
            {
                own.m_basisCameraNo = cameraNo;
                own.SetBasisValue(null);
            }
        }

        /// <summary>
        /// Copies the label text to the panel only when a panel is attached and this control's
        /// camera is the basis camera. A null index (basis change) or the GammaTypeValue index both
        /// lead to the copy.
        /// </summary>
        private void SetBasisValue(int? gi)
        {
            if(m_panel != null && m_basisCameraNo == m_cameraNo)
            {
                if (gi != null && gi != GammaTypeValueProperty.GlobalIndex)
                {
                    // Do Nothing.
                }
                else
                {
                    ((MsuOverviewAbsoluteGammaTableHeaderPanelControl)m_panel).BasisValueGammaType = (string)GammaType.Content;
                }
            }
        }

        /// <summary>
        /// Bound to GammaType.Content in Initialize. Each change of the displayed gamma type
        /// re-runs SetBasisValue, so the panel's basis value follows the basis camera's label.
        /// </summary>
        public static readonly DependencyProperty GammaTypeValueProperty =
            DependencyProperty.Register("GammaTypeValue", typeof(string), typeof(MsuOverviewAbsoluteGammaTableHeaderControl), new PropertyMetadata(String.Empty, (obj, args) =>
            {
                MsuOverviewAbsoluteGammaTableHeaderControl own = (MsuOverviewAbsoluteGammaTableHeaderControl)obj;
                own.SetBasisValue(args.Property.GlobalIndex);
            }));

        public static readonly DependencyProperty SelectCameraNoProperty =
            DependencyProperty.Register("SelectCameraNo", typeof(int), typeof(MsuOverviewAbsoluteGammaTableHeaderControl), new PropertyMetadata(-1, OnSelectCameraNoChanged));

        /// <summary>
        /// Starts at -1 and is compared against each new value, so the brush lookup runs only on a
        /// real change.
        /// </summary>
        private int m_selectCameraNo = -1;

        private static void OnSelectCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuOverviewAbsoluteGammaTableHeaderControl own = (MsuOverviewAbsoluteGammaTableHeaderControl)obj;
            int cameraNo = (int)obj.GetValue(SelectCameraNoProperty);

            own.SetSelectCameraNo(cameraNo);
        }

        private void SetSelectCameraNo(int selectCameraNo)
        {
            if(m_selectCameraNo != selectCameraNo)
            {
                m_selectCameraNo = selectCameraNo;

                // With CameraNo 1, selecting camera 1 gives the "brushSceneComp" border, and
                // selecting camera 2 gives "brushSceneNormalCellBg". FindResource throws if either
                // resource key is missing from the application resources.
                if (m_selectCameraNo == CameraNo)
                {
                    GammaType.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                }
                else
                {
                    GammaType.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
            }
        }
        #endregion

        ///////////////////////////////  event /////////////////////////////////////
        #region event Function
        private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            FireClicked();
            // Marking the preview event handled stops the matching bubbling MouseLeftButtonUp, so
            // one release raises exactly one click callback.
            e.Handled = true;
        }
        #endregion

        ///////////////////////////////  constructor  /////////////////////////////////////
        #region constructor
        public MsuOverviewAbsoluteGammaTableHeaderControl()
        {
            InitializeComponent();
        }
        #endregion

        ///////////////////////////////  method  /////////////////////////////////////
        #region method
        public void Initialize(Cnalib cna, IOverviewPanel panel)
        {
            // Repeated calls are ignored until Uninitialize clears the flag, so bindings are never
            // stacked.
            if (!IsInitializedControl)
            {
                m_cna = cna;
                // The panel is stored before the bindings are set, because the BasisCameraNo
                // callback fired by SetBinding calls SetBasisValue, which needs m_panel.
                m_panel = panel;

                // BasisCameraNo.
                Binding basis = new Binding("BasisCameraNo");
                basis.Source = m_panel;
                basis.Mode = BindingMode.OneWay;
                SetBinding(BasisCameraNoProperty, basis);

                // SelectCameraNo.
                Binding select = new Binding("SelectCameraNo");
                select.Source = m_panel;
                select.Mode = BindingMode.OneWay;
                SetBinding(SelectCameraNoProperty, select);

                // Foreground.
                MultiBinding fore = new MultiBinding();
                fore.Bindings.Add(new Binding("Content") { Source = GammaType, Mode = BindingMode.OneWay });
                fore.Bindings.Add(new Binding("BasisValueGammaType") { Source = m_panel, Mode = BindingMode.OneWay });
                fore.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                // The camera number is captured here by value; changing CameraNo later does not
                // update this converter parameter.
                fore.ConverterParameter = CameraNo;
                fore.Converter = new OverviewAbsoluteContentForegroundConverter();
                fore.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(GammaType, ForegroundProperty, fore);

                // GammaType.Content -> GammaTypeValueProperty.
                Binding value = new Binding("Content");
                value.Source = GammaType;
                value.Mode = BindingMode.OneWay;

                // Set after the panel bindings. The initial content change can then already push
                // the basis value when this camera is the basis.
                SetBinding(GammaTypeValueProperty, value);

                // Content and Background are bound last, once m_cna and the camera number are
                // known.
                SetBindingToData();

                IsInitializedControl = true;
            }
        }
        public void Uninitialize()
        {
            if (IsInitializedControl)
            {
                // Dropping the callback first means no click can reach the old owner while
                // teardown runs.
                m_clicked = null;

                m_cna = null;
                m_panel = null;

                m_basisCameraNo = -1;

                if (BindingOperations.IsDataBound(this, BasisCameraNoProperty))
                {
                    // Clearing the binding returns the property to its default of -1. Its callback
                    // fires only if the mirrored value differs, and m_basisCameraNo was reset just
                    // above.
                    BindingOperations.ClearBinding(this, BasisCameraNoProperty);
                }

                if (BindingOperations.IsDataBound(this, SelectCameraNoProperty))
                {
                    // Cleared while m_cameraNo still holds the old number. A change back to -1
                    // therefore recomputes the border against this control's camera.
                    BindingOperations.ClearBinding(this, SelectCameraNoProperty);
                }
                // Resetting to -1 before SetBindingToData makes that call only remove the content
                // and background bindings, without rebuilding them.
                m_cameraNo = -1;

                if (BindingOperations.IsDataBound(GammaType, ForegroundProperty))
                {
                    BindingOperations.ClearBinding(GammaType, ForegroundProperty);
                }

                if (BindingOperations.IsDataBound(this, GammaTypeValueProperty))
                {
                    BindingOperations.ClearBinding(this, GammaTypeValueProperty);
                }

                SetBindingToData();

                IsInitializedControl = false;
            }
        }
        public void SetClickCallback(ClickDelegate clicked)
        {
            // Assignment replaces any earlier handler rather than adding one. A null argument
            // removes the callback.
            m_clicked = clicked;
        }

        public bool IsInitializedControl { get; internal set; }
        public bool Visible
        {
            get
            {
                return Visibility == Visibility.Visible;
            }
            set
            {
                // Collapsed rather than Hidden, so a hidden header takes no layout space. The
                // getter reports false for both Hidden and Collapsed.
                Visibility = value
                    ? Visibility.Visible
                    : Visibility.Collapsed;
            }
        }
        #endregion

        ///////////////////////////////  private method  /////////////////////////////////////
        #region private method
        private void FireClicked()
        {
            if (m_clicked != null)
            {
                m_clicked(this);
            }
        }

        private void SetBindingToData()
        {
            // Old bindings are removed first, so a rebind never leaves two bindings on the same
            // property.
            if (BindingOperations.IsDataBound(GammaType, ContentControl.ContentProperty))
            {
                BindingOperations.ClearBinding(GammaType, ContentControl.ContentProperty);
            }

            if (BindingOperations.IsDataBound(GammaType, BackgroundProperty))
            {
                BindingOperations.ClearBinding(GammaType, BackgroundProperty);
            }

            // With no camera number or no Cnalib the label is left unbound. m_cameraNo must also
            // be a valid index into CnaValueArray.
            if (m_cameraNo >= 0 && m_cna != null)
            {
                // Content.
                {
                    MultiBinding binding = new MultiBinding();
                    // The converter combines the selected type with the four per-type table values
                    // into the shown text.
                    binding.Bindings.Add(new Binding("GammatableType") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                    binding.Bindings.Add(new Binding("GammatableStandard") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                    binding.Bindings.Add(new Binding("GammatableHyper") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                    binding.Bindings.Add(new Binding("GammatableSpecial") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                    binding.Bindings.Add(new Binding("GammatableUser") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                    binding.Converter = new OverviewCloseGammaTableMultiValueConverter();
                    binding.Mode = BindingMode.OneWay;
                    BindingOperations.SetBinding(GammaType, ContentControl.ContentProperty, binding);
                }

                // Background.
                {
                    MultiBinding binding = new MultiBinding();
                    // The background depends on connection, reserve-panel and parallel state, plus
                    // the panel's selected camera. The camera number is passed as the converter
                    // parameter.
                    binding.Bindings.Add(new Binding("Connect") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                    binding.Bindings.Add(new Binding("ReservePanelActive") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                    binding.Bindings.Add(new Binding("Parallel") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                    binding.Bindings.Add(new Binding("SelectCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                    binding.ConverterParameter = m_cameraNo;
                    binding.Converter = new OverviewContentBackgroundConverter();
                    binding.Mode = BindingMode.OneWay;
                    BindingOperations.SetBinding(GammaType, BackgroundProperty, binding);
                }
            }
        }
        #endregion

        ///////////////////////////////  ClickDelegate  /////////////////////////////////////
        #region ClickDelegate member
        private event ClickDelegate m_clicked;
        #endregion

        ///////////////////////////////  member field  /////////////////////////////////////
        #region member field
        Cnalib m_cna;
        IOverviewPanel m_panel;
        #endregion
    }
}
