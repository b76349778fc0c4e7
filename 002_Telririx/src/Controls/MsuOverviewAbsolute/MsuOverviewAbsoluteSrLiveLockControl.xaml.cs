/*
 * Shows one camera's SR Live Lock state as text and colors it against the basis camera chosen on
 * the owning panel. Initialize binds the row's BasisCameraNo to the panel. It then builds the
 * Foreground multi-binding from the row's content, the panel's basis value and the basis camera
 * number, and last binds the content to the camera's CnaValue. When the basis camera number or the
 * row's content changes, SetBasisValue copies the content into the panel's BasisValueSrLiveLock if
 * this row is the basis row. A left-button release goes to the click callback the panel supplied.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.OverviewIF;
using Telririx.Common.MsuConverter;

namespace Telririx.Controls.MsuOverviewAbsolute
{
    /// <summary>
    /// MsuOverviewAbsoluteSrLiveLockControl.xaml の相互作用ロジック
    /// (MsuOverviewAbsoluteSrLiveLockPanelControl がカメラ毎に作成する行)
    /// </summary>
    public partial class MsuOverviewAbsoluteSrLiveLockControl : UserControl, IOverviewCtrl
    {
        /// <summary>
        /// The default -1 matches no camera; the property is bound one way to the panel's
        /// BasisCameraNo, and its change callback mirrors the value into m_basisCameraNo.
        /// </summary>
        public static readonly DependencyProperty BasisCameraNoProperty = DependencyProperty.Register(
                "BasisCameraNo", typeof(int), typeof(MsuOverviewAbsoluteSrLiveLockControl),
                new PropertyMetadata(-1, new PropertyChangedCallback(OnBasisCameraNoChanged)));

        /// <summary>
        /// Bound to SrLiveLock.Content, so a change of the displayed text calls SetBasisValue and
        /// the panel's basis value follows the basis row; the callback fires only when the value
        /// actually changes.
        /// </summary>
        public static readonly DependencyProperty SrLiveLockValueProperty = DependencyProperty.Register(
                "SrLiveLockValue", typeof(string), typeof(MsuOverviewAbsoluteSrLiveLockControl),
                new PropertyMetadata(string.Empty, (obj, args) => ((MsuOverviewAbsoluteSrLiveLockControl)obj).SetBasisValue()));

        private Cnalib m_cna;
        private IOverviewPanel m_panel;
        /// <summary>
        /// Must be set through CameraNo before Initialize: the Foreground converter parameter and
        /// the content binding take it then and are not rebuilt if it changes later.
        /// </summary>
        private int m_cameraNo = -1;
        private int m_basisCameraNo = -1;
        /// <summary>
        /// SetClickCallback assigns rather than adds, so only the last callback given is called.
        /// </summary>
        private event ClickDelegate m_clicked;

        public MsuOverviewAbsoluteSrLiveLockControl()
        {
            InitializeComponent();
        }

        public OverviewId PanelId { get { return OverviewId.PI_OVERVIEW_SR_LIVE_LOCK; } }
        public int CameraNo { get { return m_cameraNo; } set { m_cameraNo = value; } }
        public int BasisCameraNo { get { return m_basisCameraNo; } }
        public bool IsInitializedControl { get; internal set; }
        /// <summary>
        /// Hides with Collapsed, so a hidden row takes no room in the panel's stack.
        /// </summary>
        public bool Visible
        {
            get { return Visibility == Visibility.Visible; }
            set { Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }

        public void Initialize(Cnalib cna, IOverviewPanel panel)
        {
            if (!IsInitializedControl)
            {
                m_cna = cna;
                m_panel = panel;

                // If the panel's BasisCameraNo is already other than -1, the change callback runs
                // while this binding is set.
                BindingOperations.SetBinding(this, BasisCameraNoProperty, new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });

                MultiBinding multiBinding = new MultiBinding();
                multiBinding.Bindings.Add(new Binding("Content") { Source = SrLiveLock, Mode = BindingMode.OneWay });
                multiBinding.Bindings.Add(new Binding("BasisValueSrLiveLock") { Source = m_panel, Mode = BindingMode.OneWay });
                multiBinding.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                // Fixed to CameraNo at this moment.
                multiBinding.ConverterParameter = CameraNo;
                multiBinding.Converter = new OverviewAbsoluteContentForegroundConverter();
                multiBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(SrLiveLock, ForegroundProperty, multiBinding);

                BindingOperations.SetBinding(this, SrLiveLockValueProperty, new Binding("Content") { Source = SrLiveLock, Mode = BindingMode.OneWay });

                // Content is bound after SrLiveLockValue, so the text this sets flows into
                // SrLiveLockValue and on to SetBasisValue.
                SetBindingToData();
                IsInitializedControl = true;
            }
        }

        public void Uninitialize()
        {
            if (IsInitializedControl)
            {
                // m_panel is nulled before the bindings are cleared, so change callbacks raised by
                // clearing cannot write into the panel; m_cameraNo at -1 makes SetBindingToData
                // only clear the content binding.
                m_clicked = null;
                m_cna = null;
                m_panel = null;
                m_cameraNo = -1;
                m_basisCameraNo = -1;
                BindingOperations.ClearBinding(this, BasisCameraNoProperty);
                BindingOperations.ClearBinding(SrLiveLock, ForegroundProperty);
                BindingOperations.ClearBinding(this, SrLiveLockValueProperty);
                SetBindingToData();
                IsInitializedControl = false;
            }
        }

        public void SetClickCallback(ClickDelegate clicked)
        {
            m_clicked = clicked;
        }

        /// <summary>
        /// SR Live Lock ON/OFFの表示をカメラの値にバインドする
        /// </summary>
        private void SetBindingToData()
        {
            // Cleared first so a row never keeps a binding to another camera; nothing is bound
            // while the camera number is negative or there is no Cnalib.
            BindingOperations.ClearBinding(SrLiveLock, ContentControl.ContentProperty);
            if (m_cameraNo >= 0 && m_cna != null)
            {
                Binding binding = new Binding("SrLiveLockOn");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                binding.Converter = new CnaBoolValueToStringConverter();
                BindingOperations.SetBinding(SrLiveLock, ContentControl.ContentProperty, binding);
            }
        }

        private static void OnBasisCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuOverviewAbsoluteSrLiveLockControl control = (MsuOverviewAbsoluteSrLiveLockControl)obj;
            int value = (int)obj.GetValue(BasisCameraNoProperty);
            if (control.m_basisCameraNo != value)
            {
                control.m_basisCameraNo = value;
                control.SetBasisValue();
            }
        }

        /// <summary>
        /// 基準カメラの行なら、その値をパネルの基準値にする
        /// </summary>
        private void SetBasisValue()
        {
            // The cast means this row works only with an MsuOverviewAbsoluteSrLiveLockPanelControl
            // as its panel.
            if (m_panel != null && m_basisCameraNo == m_cameraNo)
            {
                ((MsuOverviewAbsoluteSrLiveLockPanelControl)m_panel).BasisValueSrLiveLock = (string)SrLiveLock.Content;
            }
        }

        private void UserControl_PreviewMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (m_clicked != null)
            {
                m_clicked(this);
            }
            // Marked handled even with no callback, so the release stops at this row during the
            // preview pass.
            e.Handled = true;
        }
    }
}
