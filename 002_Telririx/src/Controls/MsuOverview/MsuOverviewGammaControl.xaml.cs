/*
 * Shows one camera's gamma settings in six labels (Gamma, Step, Master, Red, Green, Blue), each
 * bound to that camera's entry in the Cnalib value array through a converter. Each label's Content
 * is mirrored into a string dependency property, and that property's change callback calls
 * SetBasisValue. When this control's camera is the panel's basis camera, SetBasisValue copies the
 * label text into the matching BasisValue property on the panel. Each label's Foreground is
 * multibound to its own text, that basis value and the basis camera number. CameraNo must be set
 * before Initialize, and Uninitialize undoes everything Initialize wired.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

using Telririx.Common.CnaClassLibrary;
using Telririx.Common.OverviewIF;
using Telririx.Common.MsuConverter;

namespace Telririx.Controls.MsuOverview
{
	public partial class MsuOverviewGammaControl : UserControl, IOverviewCtrl
	{
		#region Member variable declaration

		/// <summary>
		/// Source of the per-camera data objects that SetBindingToData binds to; set by Initialize
		/// and cleared by Uninitialize.
		/// </summary>
		private Cnalib m_cna = null;
		/// <summary>
		/// Supplies BasisCameraNo and the BasisValue properties; SetBasisValue writes to it only
		/// while it is non-null.
		/// </summary>
		private IOverviewPanel m_panel = null;

		/// <summary>
		/// -1 means no camera; SetBindingToData binds the labels only when this is zero or more.
		/// </summary>
		private int m_cameraNo = -1;

		/// <summary>
		/// Cached copy of the BasisCameraNo dependency property, kept by OnBasisCameraNoChanged and
		/// compared with m_cameraNo in SetBasisValue.
		/// </summary>
		private int m_basisCameraNo = -1;

		#endregion

		#region Dependency property declaration

		/// <summary>
		/// One-way bound from the panel in Initialize; its default of -1 matches the field's
		/// default, so the control starts with no change callback fired.
		/// </summary>
		public static readonly DependencyProperty BasisCameraNoProperty =
			DependencyProperty.Register(
				"BasisCameraNo",
				typeof(int),
				typeof(MsuOverviewGammaControl),
				new PropertyMetadata(-1, new PropertyChangedCallback(OnBasisCameraNoChanged))
			);

		/// <summary>
		/// Bound to Gamma.Content; the callback passes this property's GlobalIndex so SetBasisValue
		/// pushes only the gamma value rather than all six.
		/// </summary>
		public static readonly DependencyProperty GammaValueProperty =
			DependencyProperty.Register(
				"GammaValue",
				typeof(string),
				typeof(MsuOverviewGammaControl),
				new PropertyMetadata(string.Empty, delegate(DependencyObject obj, DependencyPropertyChangedEventArgs args)
					{ ((MsuOverviewGammaControl)obj).SetBasisValue(args.Property.GlobalIndex); })
						);

		/// <summary>
		/// Mirrors Step.Content; its callback makes SetBasisValue update only BasisValueStep.
		/// </summary>
		public static readonly DependencyProperty StepValueProperty =
			DependencyProperty.Register(
				"StepValue",
				typeof(string),
				typeof(MsuOverviewGammaControl),
				new PropertyMetadata(string.Empty, delegate(DependencyObject obj, DependencyPropertyChangedEventArgs args)
					{ ((MsuOverviewGammaControl)obj).SetBasisValue(args.Property.GlobalIndex); })
						);

		/// <summary>
		/// Mirrors Master.Content; its callback makes SetBasisValue update only BasisValueMaster.
		/// </summary>
		public static readonly DependencyProperty MasterValueProperty =
			DependencyProperty.Register(
				"MasterValue",
				typeof(string),
				typeof(MsuOverviewGammaControl),
				new PropertyMetadata(string.Empty, delegate(DependencyObject obj, DependencyPropertyChangedEventArgs args)
					{ ((MsuOverviewGammaControl)obj).SetBasisValue(args.Property.GlobalIndex); })
						);

		/// <summary>
		/// Mirrors Red.Content; its callback makes SetBasisValue update only BasisValueRed.
		/// </summary>
		public static readonly DependencyProperty RedValueProperty =
			DependencyProperty.Register(
				"RedValue",
				typeof(string),
				typeof(MsuOverviewGammaControl),
				new PropertyMetadata(string.Empty, delegate(DependencyObject obj, DependencyPropertyChangedEventArgs args)
					{ ((MsuOverviewGammaControl)obj).SetBasisValue(args.Property.GlobalIndex); })
						);

		/// <summary>
		/// Mirrors Green.Content; its callback makes SetBasisValue update only BasisValueGreen.
		/// </summary>
		public static readonly DependencyProperty GreenValueProperty =
			DependencyProperty.Register(
				"GreenValue",
				typeof(string),
				typeof(MsuOverviewGammaControl),
				new PropertyMetadata(string.Empty, delegate(DependencyObject obj, DependencyPropertyChangedEventArgs args)
					{ ((MsuOverviewGammaControl)obj).SetBasisValue(args.Property.GlobalIndex); })
						);

		/// <summary>
		/// Mirrors Blue.Content; its callback makes SetBasisValue update only BasisValueBlue.
		/// </summary>
		public static readonly DependencyProperty BlueValueProperty =
			DependencyProperty.Register(
				"BlueValue",
				typeof(string),
				typeof(MsuOverviewGammaControl),
				new PropertyMetadata(string.Empty, delegate(DependencyObject obj, DependencyPropertyChangedEventArgs args)
					{ ((MsuOverviewGammaControl)obj).SetBasisValue(args.Property.GlobalIndex); })
						);
		#endregion

		#region Constructor declaration

		public MsuOverviewGammaControl()
			: base()
		{
			// Creates the six labels named in the markup; no data is shown until Initialize wires
			// the bindings.
			InitializeComponent();
			return;
		}
		#endregion

		#region ICAMERACTRL interface property declaration

		public OverviewId PanelId
		{
			// Fixed identifier for this kind of overview control, whatever the camera.
			get { return OverviewId.PI_OVERVIEW_GAMMA; }
		}

		public int CameraNo
		{
			get { return m_cameraNo; }
			// Only stores the number; the bindings and the converter parameter take it when
			// Initialize runs, so a later change has no effect until the control is uninitialized
			// and initialized again.
			set { m_cameraNo = value; return; }
		}

		public int BasisCameraNo
		{
			// Returns the cached field rather than reading the dependency property, so it matches
			// what SetBasisValue compares against.
			get { return m_basisCameraNo; }
		}

		#endregion

		#region IOVERVIEWCTRL interface property declaration

		public bool IsInitializedControl
		{
			// Guard that makes repeated Initialize or Uninitialize calls do nothing.
			get; internal set;
		}

		public bool Visible
		{
			get { return Visibility == System.Windows.Visibility.Visible; }
			set {
					if (value) {
						Visibility = System.Windows.Visibility.Visible;
						return;
					} else {
						// Collapsed rather than Hidden, so a hidden control also gives up its
						// layout space.
						Visibility = System.Windows.Visibility.Collapsed;
						return;
					}
				}
		}
		#endregion

		#region Event handler declaration

		/// <summary>
		/// Holds at most one callback, because SetClickCallback assigns instead of adding.
		/// </summary>
		private event ClickDelegate m_clicked;

		#endregion

		#region ICAMERACTRL interface method declaration

		public void Initialize(Cnalib cna, IOverviewPanel panel)
		{
			// A second call is ignored, so to change panel, library or camera, call Uninitialize
			// first.
			if (!IsInitializedControl) {
				m_cna = cna;
				m_panel = panel;

				//各コントロールのバインド設定
				Binding bindBasisCameraNo = new Binding("BasisCameraNo");
				bindBasisCameraNo.Source = m_panel;
				bindBasisCameraNo.Mode = BindingMode.OneWay;
				// Attaching this binding raises OnBasisCameraNoChanged at once if the panel's
				// basis camera differs from -1, before any label has data.
				this.SetBinding(BasisCameraNoProperty, bindBasisCameraNo);

				// Foreground for each label is computed from its own text, the panel's basis text
				// and the basis camera number, so the label is redrawn when any of the three
				// changes.
				MultiBinding bindGammaLblFore = new MultiBinding();
				bindGammaLblFore.Bindings.Add(new Binding("Content") { Source = Gamma, Mode = BindingMode.OneWay });
				bindGammaLblFore.Bindings.Add(new Binding("BasisValueGamma") { Source = m_panel, Mode = BindingMode.OneWay });
				bindGammaLblFore.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
				// The camera number is captured by value here, which is why CameraNo must already
				// be set.
				bindGammaLblFore.ConverterParameter = CameraNo;
				bindGammaLblFore.Converter = new OverviewContentForegroundConverter();
				bindGammaLblFore.Mode = BindingMode.OneWay;
				Gamma.SetBinding(Label.ForegroundProperty, bindGammaLblFore);
				Binding bindGammaVal = new Binding("Content");
				bindGammaVal.Source = Gamma;
				bindGammaVal.Mode = BindingMode.OneWay;
				// Copies the label text into GammaValue so its change callback can report the
				// value to the panel.
				this.SetBinding(GammaValueProperty, bindGammaVal);

				// Same pair of bindings as for Gamma: Foreground from the panel's step basis,
				// Content mirrored into StepValue.
				MultiBinding bindStepLblFore = new MultiBinding();
				bindStepLblFore.Bindings.Add(new Binding("Content") { Source = Step, Mode = BindingMode.OneWay });
				bindStepLblFore.Bindings.Add(new Binding("BasisValueStep") { Source = m_panel, Mode = BindingMode.OneWay });
				bindStepLblFore.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
				bindStepLblFore.ConverterParameter = CameraNo;
				bindStepLblFore.Converter = new OverviewContentForegroundConverter();
				bindStepLblFore.Mode = BindingMode.OneWay;
				Step.SetBinding(Label.ForegroundProperty, bindStepLblFore);
				Binding bindStepVal = new Binding("Content");
				bindStepVal.Source = Step;
				bindStepVal.Mode = BindingMode.OneWay;
				this.SetBinding(StepValueProperty, bindStepVal);

				// Same pair for Master against BasisValueMaster.
				MultiBinding bindMasterLblFore = new MultiBinding();
				bindMasterLblFore.Bindings.Add(new Binding("Content") { Source = Master, Mode = BindingMode.OneWay });
				bindMasterLblFore.Bindings.Add(new Binding("BasisValueMaster") { Source = m_panel, Mode = BindingMode.OneWay });
				bindMasterLblFore.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
				bindMasterLblFore.ConverterParameter = CameraNo;
				bindMasterLblFore.Converter = new OverviewContentForegroundConverter();
				bindMasterLblFore.Mode = BindingMode.OneWay;
				Master.SetBinding(Label.ForegroundProperty, bindMasterLblFore);
				Binding bindMasterVal = new Binding("Content");
				bindMasterVal.Source = Master;
				bindMasterVal.Mode = BindingMode.OneWay;
				this.SetBinding(MasterValueProperty, bindMasterVal);

				// Same pair for Red against BasisValueRed.
				MultiBinding bindRedLblFore = new MultiBinding();
				bindRedLblFore.Bindings.Add(new Binding("Content") { Source = Red, Mode = BindingMode.OneWay });
				bindRedLblFore.Bindings.Add(new Binding("BasisValueRed") { Source = m_panel, Mode = BindingMode.OneWay });
				bindRedLblFore.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
				bindRedLblFore.ConverterParameter = CameraNo;
				bindRedLblFore.Converter = new OverviewContentForegroundConverter();
				bindRedLblFore.Mode = BindingMode.OneWay;
				Red.SetBinding(Label.ForegroundProperty, bindRedLblFore);
				Binding bindRedVal = new Binding("Content");
				bindRedVal.Source = Red;
				bindRedVal.Mode = BindingMode.OneWay;
				this.SetBinding(RedValueProperty, bindRedVal);

				// Same pair for Green against BasisValueGreen.
				MultiBinding bindGreenLblFore = new MultiBinding();
				bindGreenLblFore.Bindings.Add(new Binding("Content") { Source = Green, Mode = BindingMode.OneWay });
				bindGreenLblFore.Bindings.Add(new Binding("BasisValueGreen") { Source = m_panel, Mode = BindingMode.OneWay });
				bindGreenLblFore.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
				bindGreenLblFore.ConverterParameter = CameraNo;
				bindGreenLblFore.Converter = new OverviewContentForegroundConverter();
				bindGreenLblFore.Mode = BindingMode.OneWay;
				Green.SetBinding(Label.ForegroundProperty, bindGreenLblFore);
				Binding bindGreenVal = new Binding("Content");
				bindGreenVal.Source = Green;
				bindGreenVal.Mode = BindingMode.OneWay;
				this.SetBinding(GreenValueProperty, bindGreenVal);

				// Same pair for Blue against BasisValueBlue.
				MultiBinding bindBlueLblFore = new MultiBinding();
				bindBlueLblFore.Bindings.Add(new Binding("Content") { Source = Blue, Mode = BindingMode.OneWay });
				bindBlueLblFore.Bindings.Add(new Binding("BasisValueBlue") { Source = m_panel, Mode = BindingMode.OneWay });
				bindBlueLblFore.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
				bindBlueLblFore.ConverterParameter = CameraNo;
				bindBlueLblFore.Converter = new OverviewContentForegroundConverter();
				bindBlueLblFore.Mode = BindingMode.OneWay;
				Blue.SetBinding(Label.ForegroundProperty, bindBlueLblFore);
				Binding bindBlueVal = new Binding("Content");
				bindBlueVal.Source = Blue;
				bindBlueVal.Mode = BindingMode.OneWay;
				this.SetBinding(BlueValueProperty, bindBlueVal);

				// Runs after the mirror bindings exist, so the first values arriving in the labels
				// already flow on to the panel for the basis camera.
				SetBindingToData();

				// Set last, so the flag is true only once all bindings are in place.
				IsInitializedControl = true;
			}
			return;
		}

		public void Uninitialize()
		{
			if (IsInitializedControl) {
				//イベントハンドラをクリアする
				m_clicked = null;

				// The panel reference is dropped before any binding is cleared, so values
				// reverting to their defaults below reach SetBasisValue with a null panel and are
				// not written into it.
				m_cna = null;
				m_panel = null;

				m_cameraNo = -1;

				// Set to -1 before BasisCameraNo's binding is cleared; the property then reverts
				// to -1 as well, and OnBasisCameraNoChanged sees no change.
				m_basisCameraNo = -1;

				//各コントロールのバインド設定解除
				if (BindingOperations.IsDataBound(this, BasisCameraNoProperty)) {
					BindingOperations.ClearBinding(this, BasisCameraNoProperty);
				}

				if (BindingOperations.IsDataBound(Gamma, Label.ForegroundProperty)) {
					BindingOperations.ClearBinding(Gamma, Label.ForegroundProperty);
				}
				if (BindingOperations.IsDataBound(this, GammaValueProperty)) {
					BindingOperations.ClearBinding(this, GammaValueProperty);
				}

				if (BindingOperations.IsDataBound(Step, Label.ForegroundProperty)) {
					BindingOperations.ClearBinding(Step, Label.ForegroundProperty);
				}
				if (BindingOperations.IsDataBound(this, StepValueProperty)) {
					BindingOperations.ClearBinding(this, StepValueProperty);
				}

				if (BindingOperations.IsDataBound(Master, Label.ForegroundProperty)) {
					BindingOperations.ClearBinding(Master, Label.ForegroundProperty);
				}
				if (BindingOperations.IsDataBound(this, MasterValueProperty)) {
					BindingOperations.ClearBinding(this, MasterValueProperty);
				}

				if (BindingOperations.IsDataBound(Red, Label.ForegroundProperty)) {
					BindingOperations.ClearBinding(Red, Label.ForegroundProperty);
				}
				if (BindingOperations.IsDataBound(this, RedValueProperty)) {
					BindingOperations.ClearBinding(this, RedValueProperty);
				}

				if (BindingOperations.IsDataBound(Green, Label.ForegroundProperty)) {
					BindingOperations.ClearBinding(Green, Label.ForegroundProperty);
				}
				if (BindingOperations.IsDataBound(this, GreenValueProperty)) {
					BindingOperations.ClearBinding(this, GreenValueProperty);
				}

				if (BindingOperations.IsDataBound(Blue, Label.ForegroundProperty)) {
					BindingOperations.ClearBinding(Blue, Label.ForegroundProperty);
				}
				if (BindingOperations.IsDataBound(this, BlueValueProperty)) {
					BindingOperations.ClearBinding(this, BlueValueProperty);
				}

				// With m_cameraNo now -1, this only removes the label Content bindings and binds
				// nothing new.
				SetBindingToData();

				IsInitializedControl = false;
			}
			return;
		}

		public void SetClickCallback(ClickDelegate clicked)
		{
			// Replaces any earlier callback; passing null stops click reports.
			m_clicked = clicked;
			return;
		}

		private void FireClicked()
		{
			// Passes this control so the receiver can tell which camera's overview was clicked.
			if (m_clicked != null) { m_clicked(this); }
			return;
		}

		private void SetBindingToData()
		{
			// Existing Content bindings are removed first, so repeated calls replace them rather
			// than leave old sources attached, and labels stay unbound when there is no camera or
			// library.
			if (BindingOperations.IsDataBound(Gamma, Label.ContentProperty)) {
				BindingOperations.ClearBinding(Gamma, Label.ContentProperty);
			}
			if (BindingOperations.IsDataBound(Step, Label.ContentProperty)) {
				BindingOperations.ClearBinding(Step, Label.ContentProperty);
			}
			if (BindingOperations.IsDataBound(Master, Label.ContentProperty)) {
				BindingOperations.ClearBinding(Master, Label.ContentProperty);
			}
			if (BindingOperations.IsDataBound(Red, Label.ContentProperty)) {
				BindingOperations.ClearBinding(Red, Label.ContentProperty);
			}
			if (BindingOperations.IsDataBound(Green, Label.ContentProperty)) {
				BindingOperations.ClearBinding(Green, Label.ContentProperty);
			}
			if (BindingOperations.IsDataBound(Blue, Label.ContentProperty)) {
				BindingOperations.ClearBinding(Blue, Label.ContentProperty);
			}

			// The cast to object forces a reference test that no == overload on Cnalib can change;
			// m_cameraNo must also be a valid index into CnaValueArray.
			if (m_cameraNo >= 0 && (object)m_cna != null) {
				// All six bindings read the same per-camera object one way; the labels only
				// display values and never write back.
				Binding bindGamma = new Binding("GammaOn");
				bindGamma.Source = m_cna.CnaValueArray[m_cameraNo];
				bindGamma.Mode = BindingMode.OneWay;
				bindGamma.Converter = new CnaBoolValueToStringConverter();
				Gamma.SetBinding(Label.ContentProperty, bindGamma);
				Binding bindStep = new Binding("GammaStep");
				bindStep.Source = m_cna.CnaValueArray[m_cameraNo];
				bindStep.Mode = BindingMode.OneWay;
				bindStep.Converter = new ByteToMasterGammaSelectConverter();
				Step.SetBinding(Label.ContentProperty, bindStep);
				Binding bindMaster = new Binding("GammaMaster");
				bindMaster.Source = m_cna.CnaValueArray[m_cameraNo];
				bindMaster.Mode = BindingMode.OneWay;
				bindMaster.Converter = new ShortToNormalPaintDataConverter();
				Master.SetBinding(Label.ContentProperty, bindMaster);
				Binding bindRed = new Binding("GammaR");
				bindRed.Source = m_cna.CnaValueArray[m_cameraNo];
				bindRed.Mode = BindingMode.OneWay;
				bindRed.Converter = new ShortToNormalPaintDataConverter();
				Red.SetBinding(Label.ContentProperty, bindRed);
				Binding bindGreen = new Binding("GammaG");
				bindGreen.Source = m_cna.CnaValueArray[m_cameraNo];
				bindGreen.Mode = BindingMode.OneWay;
				bindGreen.Converter = new ShortToNormalPaintDataConverter();
				Green.SetBinding(Label.ContentProperty, bindGreen);
				Binding bindBlue = new Binding("GammaB");
				bindBlue.Source = m_cna.CnaValueArray[m_cameraNo];
				bindBlue.Mode = BindingMode.OneWay;
				bindBlue.Converter = new ShortToNormalPaintDataConverter();
				Blue.SetBinding(Label.ContentProperty, bindBlue);
			}
			return;
		}

		#endregion

		#region Callback function declaration

		private static void OnBasisCameraNoChanged(DependencyObject obj , DependencyPropertyChangedEventArgs args)
		{
			MsuOverviewGammaControl me  = (MsuOverviewGammaControl)obj;
			// Reads the new value from the object, which equals args.NewValue at this point.
			int                     val        = (int)(obj.GetValue(BasisCameraNoProperty));
			// Pushes all six values only on a real change of basis camera, for example from 2 to
			// 3.
			if (me.m_basisCameraNo != val) {
				me.m_basisCameraNo = val;
				me.SetBasisValue();
			}
			return;
		}

		/// <summary>
		/// With gi null every value is copied; with a GlobalIndex only the matching one is. For
		/// example, camera 3 with basis camera 3 copies Red.Content into BasisValueRed when
		/// RedValue changes; camera 2 copies nothing.
		/// </summary>
		private void SetBasisValue(int? gi = null)
		{
			if (m_panel != null && m_basisCameraNo == m_cameraNo) {
				// The panel must be an MsuOverviewGammaPanelControl and each label's Content a
				// string or null, or these casts throw.
				if (!gi.HasValue || gi == GammaValueProperty.GlobalIndex) { ((MsuOverviewGammaPanelControl)m_panel).BasisValueGamma  = (string)Gamma.Content; }
				if (!gi.HasValue || gi == StepValueProperty.GlobalIndex) { ((MsuOverviewGammaPanelControl)m_panel).BasisValueStep  = (string)Step.Content; }
				if (!gi.HasValue || gi == MasterValueProperty.GlobalIndex) { ((MsuOverviewGammaPanelControl)m_panel).BasisValueMaster  = (string)Master.Content; }
				if (!gi.HasValue || gi == RedValueProperty.GlobalIndex) { ((MsuOverviewGammaPanelControl)m_panel).BasisValueRed  = (string)Red.Content; }
				if (!gi.HasValue || gi == GreenValueProperty.GlobalIndex) { ((MsuOverviewGammaPanelControl)m_panel).BasisValueGreen  = (string)Green.Content; }
				if (!gi.HasValue || gi == BlueValueProperty.GlobalIndex) { ((MsuOverviewGammaPanelControl)m_panel).BasisValueBlue  = (string)Blue.Content; }
			}
			return;
		}

		/// <summary>
		/// The preview event tunnels before the child labels see the press, and marking it handled
		/// stops ordinary handlers of the bubbling event, so a click anywhere in the control is
		/// reported once.
		/// </summary>
		private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			FireClicked();
			e.Handled = true;
			return;
		}
		#endregion
	}
}
