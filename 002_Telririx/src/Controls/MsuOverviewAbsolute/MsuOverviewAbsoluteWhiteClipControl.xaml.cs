/*
 * Shows the white-clip on/off state and the absolute white-clip master value for one camera, and
 * colours both against the values of a basis camera held by the owning panel. Initialize binds the
 * two labels' Content to this camera's entry in the Cnalib value array, mirrors those texts into
 * WhiteClipValue and MasterValue, and follows the panel's BasisCameraNo. While this control's
 * camera is the basis camera, it writes its current texts back to the panel as BasisValueWhiteClip
 * and BasisValueMaster, which feed the Foreground multibindings. CameraNo must be set before
 * Initialize, and Uninitialize undoes the bindings and state.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using Telririx.Common.CnaClassLibrary;
using Telririx.Common.OverviewIF;
using Telririx.Common.MsuConverter;

namespace Telririx.Controls.MsuOverviewAbsolute
{
    public partial class MsuOverviewAbsoluteWhiteClipControl : UserControl, IOverviewCtrl
    {
        #region define

        // 依存プロパティ
        public static readonly DependencyProperty BasisCameraNoProperty = DependencyProperty.Register(
                "BasisCameraNo",
                typeof(int),
                typeof(MsuOverviewAbsoluteWhiteClipControl),
                new PropertyMetadata(-1, new PropertyChangedCallback(OnBasisCameraNoChanged)));

        /// <summary>
        /// Mirrors WhiteClip.Content. Each change passes this property's GlobalIndex to
        /// SetBasisValue, so only the panel's white-clip basis value is refreshed, not the master
        /// one.
        /// </summary>
        public static readonly DependencyProperty WhiteClipValueProperty = DependencyProperty.Register(
                "WhiteClipValue",
                typeof(string),
                typeof(MsuOverviewAbsoluteWhiteClipControl),
                new PropertyMetadata(
                    string.Empty,
                    (obj, args) =>
                    {
                        MsuOverviewAbsoluteWhiteClipControl c = (MsuOverviewAbsoluteWhiteClipControl)obj;
                        c.SetBasisValue(args.Property.GlobalIndex);
                    }));

        /// <summary>
        /// Mirrors Master.Content. Its change callback refreshes only the panel's master basis
        /// value, in the same way as WhiteClipValue.
        /// </summary>
        public static readonly DependencyProperty MasterValueProperty = DependencyProperty.Register(
                "MasterValue",
                typeof(string),
                typeof(MsuOverviewAbsoluteWhiteClipControl),
                new PropertyMetadata(
                    string.Empty,
                    (obj, args) =>
                    {
                        MsuOverviewAbsoluteWhiteClipControl c = (MsuOverviewAbsoluteWhiteClipControl)obj;
                        c.SetBasisValue(args.Property.GlobalIndex);
                    }));


        /// <summary>
        /// Source of the per-camera values. It is null before Initialize and after Uninitialize,
        /// which makes SetBindingToData skip the data bindings.
        /// </summary>
        private Cnalib m_cna;
        private IOverviewPanel m_panel;

        /// <summary>
        /// Index into Cnalib.CnaValueArray. The value -1 means no camera, so no data binding is
        /// made.
        /// </summary>
        private int m_cameraNo = -1;
        /// <summary>
        /// Last BasisCameraNo seen from the panel. The change callback uses it to act only on a
        /// real change, and SetBasisValue compares it with m_cameraNo.
        /// </summary>
        private int m_basisCameraNo = -1;
        private event ClickDelegate m_clicked;

        #endregion define


        #region Method - IOverviewCtrl

        /// <summary>
        /// Fixed identifier, the same for every instance.
        /// </summary>
        public OverviewId PanelId
        {
            get
            {
                return OverviewId.PI_OVERVIEW_WHITE_CLIP;
            }
        }

        public int CameraNo
        {
            get { return m_cameraNo; }
            set { m_cameraNo = value; }
        }

        public int BasisCameraNo
        {
            get { return m_basisCameraNo; }
        }

        public bool IsInitializedControl
        {
            get;
            internal set;
        }

        public bool Visible
        {
            get
            {
                return (Visibility == Visibility.Visible) ? true : false;
            }
            set
            {
                if (value == true)
                {
                    this.Visibility = Visibility.Visible;
                }
                else
                {
                    // False uses Collapsed, so a hidden control also gives up its layout space;
                    // Hidden is never set here.
                    this.Visibility = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Runs once; later calls are ignored until Uninitialize. CameraNo is read here as the
        /// ConverterParameter of both Foreground multibindings, so changing it afterwards does not
        /// reach the converters until the control is initialized again.
        /// </summary>
        public void Initialize(Cnalib cna, IOverviewPanel panel)
        {
            if (!IsInitializedControl)
            {
                m_cna = cna;
                m_panel = panel;


                // BasisCameraNo
                Binding bindingBasisCameraNo = new Binding("BasisCameraNo");
                bindingBasisCameraNo.Source = m_panel;
                bindingBasisCameraNo.Mode = BindingMode.OneWay;
                // Setting this binding may at once fire OnBasisCameraNoChanged. The labels have no
                // data binding yet at that point, so any basis values pushed then come from their
                // current Content.
                BindingOperations.SetBinding(this, BasisCameraNoProperty, bindingBasisCameraNo);

                // WhiteClip.Foreground
                MultiBinding multiBindingBasis = new MultiBinding();
                // The converter receives the label's own text, the panel's basis text and basis
                // camera number, plus this control's camera number, and produces the label's
                // Foreground. A change in any of the three bound sources re-evaluates it.
                multiBindingBasis.Bindings.Add(new Binding("Content") { Source = WhiteClip, Mode = BindingMode.OneWay });
                multiBindingBasis.Bindings.Add(new Binding("BasisValueWhiteClip") { Source = m_panel, Mode = BindingMode.OneWay });
                multiBindingBasis.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                multiBindingBasis.ConverterParameter = CameraNo;
                multiBindingBasis.Converter = new OverviewAbsoluteContentForegroundConverter();
                multiBindingBasis.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(WhiteClip, ForegroundProperty, multiBindingBasis);

                // WhiteClipValue
                Binding bindingWhiteClipValue = new Binding("Content");
                // Binding the dependency property to the label's Content is what turns a change of
                // displayed text into a SetBasisValue call.
                bindingWhiteClipValue.Source = WhiteClip;
                bindingWhiteClipValue.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, WhiteClipValueProperty, bindingWhiteClipValue);

                // Master.Foreground
                MultiBinding multiBindingMaster = new MultiBinding();
                multiBindingMaster.Bindings.Add(new Binding("Content") { Source = Master, Mode = BindingMode.OneWay });
                multiBindingMaster.Bindings.Add(new Binding("BasisValueMaster") { Source = m_panel, Mode = BindingMode.OneWay });
                multiBindingMaster.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                multiBindingMaster.ConverterParameter = CameraNo;
                multiBindingMaster.Converter = new OverviewAbsoluteContentForegroundConverter();
                multiBindingMaster.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(Master, ForegroundProperty, multiBindingMaster);

                // MasterValue
                Binding bindingMasterValue = new Binding("Content");
                bindingMasterValue.Source = Master;
                bindingMasterValue.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, MasterValueProperty, bindingMasterValue);


                // Set Binding
                SetBindingToData();

                // 初期化済み
                IsInitializedControl = true;
            }
        }

        public void Uninitialize()
        {
            if (IsInitializedControl)
            {
                m_clicked = null;
                m_cna = null;
                m_panel = null;

                // Fields are reset before the bindings are cleared. Clearing BasisCameraNoProperty
                // returns it to its default of -1, which already equals m_basisCameraNo, so the
                // callback does nothing. Clearing WhiteClipValue or MasterValue does fire their
                // callbacks, but with m_panel null they write nothing. The closing
                // SetBindingToData only removes the label Content bindings, because m_cna is null
                // and m_cameraNo is -1.
                m_cameraNo = -1;
                m_basisCameraNo = -1;

                // BasisCameraNo
                if (BindingOperations.IsDataBound(this, BasisCameraNoProperty) == true)
                {
                    BindingOperations.ClearBinding(this, BasisCameraNoProperty);
                }

                // WhiteClip.Foreground
                if (BindingOperations.IsDataBound(WhiteClip, ForegroundProperty) == true)
                {
                    BindingOperations.ClearBinding(WhiteClip, ForegroundProperty);
                }

                // WhiteClipValue
                if (BindingOperations.IsDataBound(this, WhiteClipValueProperty) == true)
                {
                    BindingOperations.ClearBinding(this, WhiteClipValueProperty);
                }

                // Master.Foreground
                if (BindingOperations.IsDataBound(Master, ForegroundProperty) == true)
                {
                    BindingOperations.ClearBinding(Master, ForegroundProperty);
                }

                // MasterValue
                if (BindingOperations.IsDataBound(this, MasterValueProperty) == true)
                {
                    BindingOperations.ClearBinding(this, MasterValueProperty);
                }


                // Set Binding
                SetBindingToData();

                // 未初期化済み
                IsInitializedControl = false;
            }
        }

        public void SetClickCallback(ClickDelegate clicked)
        {
            m_clicked = clicked;
        }

        /// <summary>
        /// Does nothing if no callback was registered. It passes the control itself, whose CameraNo
        /// identifies the clicked camera.
        /// </summary>
        private void FireClicked()
        {
            if (m_clicked != null)
            {
                m_clicked(this);
            }
        }

        #endregion Method - IOverviewCtrl


        #region Method - Private

        /// <summary>
        /// Any old Content binding on both labels is cleared first. With no camera or no Cnalib the
        /// labels stay unbound; with both set they are rebound without stacking bindings.
        /// </summary>
        private void SetBindingToData()
        {
            // WhiteClip
            if (BindingOperations.IsDataBound(WhiteClip, ContentControl.ContentProperty))
            {
                BindingOperations.ClearBinding(WhiteClip, ContentControl.ContentProperty);
            }

            // Master
            if (BindingOperations.IsDataBound(Master, ContentControl.ContentProperty))
            {
                BindingOperations.ClearBinding(Master, ContentControl.ContentProperty);
            }

            // カメラＮｏの範囲チェック
            if (m_cameraNo >= 0 && m_cna != null)
            {
                // WhiteClip
                Binding bindingWhiteClipOn = new Binding("WhiteclipOn");
                // WhiteclipOn is turned into display text by CnaBoolValueToStringConverter. The
                // binding is OneWay, so the label never writes back to the data.
                bindingWhiteClipOn.Source = m_cna.CnaValueArray[m_cameraNo];
                bindingWhiteClipOn.Mode = BindingMode.OneWay;
                bindingWhiteClipOn.Converter = new CnaBoolValueToStringConverter();
                BindingOperations.SetBinding(WhiteClip, ContentControl.ContentProperty, bindingWhiteClipOn);

                // Master
                Binding bindingMasterWhiteClip = new Binding("AbsoluteWhiteclipMaster");
                // AbsoluteWhiteclipMaster passes through ShortToNormalPaintDataConverter to become
                // the Master label's text.
                bindingMasterWhiteClip.Source = m_cna.CnaValueArray[m_cameraNo];
                bindingMasterWhiteClip.Mode = BindingMode.OneWay;
                bindingMasterWhiteClip.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(Master, ContentControl.ContentProperty, bindingMasterWhiteClip);
            }
        }

        /// <summary>
        /// The new value is read back from the object, not from args. If it matches m_basisCameraNo
        /// nothing happens; otherwise it is stored and both basis values are pushed. Example: the
        /// basis moves from camera 2 to camera 3, so the control with CameraNo 3 stores 3 and
        /// writes its two label texts to the panel.
        /// </summary>
        private static void OnBasisCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuOverviewAbsoluteWhiteClipControl control = (MsuOverviewAbsoluteWhiteClipControl)obj;
            int value = (int)obj.GetValue(BasisCameraNoProperty);

            if (control.m_basisCameraNo != value)
            {
                control.m_basisCameraNo = value;
                control.SetBasisValue();
            }
        }

        /// <summary>
        /// gi selects which basis value to push: null pushes both, and a GlobalIndex pushes only
        /// the matching one. Nothing is pushed unless a panel is set and this control's camera is
        /// the basis camera. m_panel must then be a MsuOverviewAbsoluteWhiteClipPanelControl, and
        /// the label Content must be a string or null, because of the casts.
        /// </summary>
        private void SetBasisValue(int? gi = null)
        {
            if (m_panel != null && m_basisCameraNo == m_cameraNo)
            {
                if (gi == null || gi == WhiteClipValueProperty.GlobalIndex)
                {
                    ((MsuOverviewAbsoluteWhiteClipPanelControl)m_panel).BasisValueWhiteClip = (string)WhiteClip.Content;
                }

                if (gi == null || gi == MasterValueProperty.GlobalIndex)
                {
                    ((MsuOverviewAbsoluteWhiteClipPanelControl)m_panel).BasisValueMaster = (string)Master.Content;
                }
            }
        }

        #endregion Method - Private


        #region EventHandler

        public MsuOverviewAbsoluteWhiteClipControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Uses the tunnelling preview event and marks it handled. A left-button release anywhere
        /// in the control therefore fires the callback once, and the child labels and later
        /// MouseLeftButtonUp handlers receive it as already handled.
        /// </summary>
        private void UserControl_PreviewMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            FireClicked();
            e.Handled = true;
        }

        #endregion EventHandler
    }
}
