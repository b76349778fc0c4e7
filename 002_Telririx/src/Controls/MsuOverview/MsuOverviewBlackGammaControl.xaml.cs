/*
 * Shows the black gamma settings of one camera (on/off, RGB range, master, red, green, blue) in
 * six labels, and shares them with a panel that holds the basis camera's values. Initialize must
 * run after CameraNo is set. It binds each label's text to the camera's entry in the Cnalib value
 * array, and binds each label's foreground through a converter that also gets the panel's basis
 * value and basis camera number. It also mirrors each label's text into a string dependency
 * property. The change callbacks of those properties call SetBasisValue, which writes the label's
 * text back to the panel, but only while this control's camera is the basis camera. Uninitialize
 * drops the references first and then clears the bindings, so the callbacks that fire on clearing
 * find no panel and write nothing.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using Telririx.Common.OverviewIF;

namespace Telririx.Controls.MsuOverview
{
	/// <summary>
	/// MsuOverviewBlackGammaControl.xaml の相互作用ロジック
	/// </summary>
	public partial class MsuOverviewBlackGammaControl : UserControl, IOverviewCtrl
	{
		/// <summary>
		/// Fixed identifier that tells the panel which overview page this control belongs to.
		/// </summary>
		public OverviewId PanelId { get { return OverviewId.PI_OVERVIEW_BLACK_GAMMA; } }

		/// <summary>
		/// Source of the per-camera values that SetBindingToData binds to; it is null before
		/// Initialize and after Uninitialize.
		/// </summary>
		private Cnalib m_cna = null;
		/// <summary>
		/// Panel that supplies the basis camera number and basis values and receives them back;
		/// SetBasisValue casts it to MsuOverviewBlackGammaPanelControl, so it must be that type.
		/// </summary>
		private IOverviewPanel m_panel = null;

		/// <summary>
		/// Index into the Cnalib value array; -1 means no camera, and SetBindingToData then binds
		/// nothing.
		/// </summary>
		private int m_cameraNo = -1;
		/// <summary>
		/// The setter only stores the number. Initialize reads it for the converter parameters and
		/// the data bindings, so a change made after Initialize has no effect until the control is
		/// uninitialized and initialized again.
		/// </summary>
		public int CameraNo
		{
			get { return m_cameraNo; }
			set { m_cameraNo = value; }
		}

		/// <summary>
		/// Local copy of the panel's basis camera number, kept up to date only by
		/// OnBasisCameraNoChanged; when it equals m_cameraNo, this control writes its values to the
		/// panel.
		/// </summary>
		private int m_basisCameraNo = -1;
		public int BasisCameraNo { get { return m_basisCameraNo; } }

		/// <summary>
		/// Guards Initialize and Uninitialize so that a second call to either one does nothing.
		/// </summary>
		public bool IsInitializedControl { get; internal set; }
		/// <summary>
		/// Maps to Visibility; false gives Collapsed, so a hidden control takes up no layout space.
		/// </summary>
		public bool Visible
		{
			get { return (this.Visibility == Visibility.Visible); }
			set { this.Visibility = (value) ? Visibility.Visible : Visibility.Collapsed; }
		}

		#region Dependency Property

		/// <summary>
		/// Receives the panel's BasisCameraNo through a one-way binding set in Initialize; the
		/// default of -1 matches the field's reset value.
		/// </summary>
		public static readonly DependencyProperty BasisCameraNoProperty =
			DependencyProperty.Register("BasisCameraNo", typeof(int),
			typeof(MsuOverviewBlackGammaControl),
			new PropertyMetadata(-1, OnBasisCameraNoChanged));

		/// <summary>
		/// Runs when the bound basis camera number changes, including when Uninitialize clears the
		/// binding and the value falls back to -1.
		/// </summary>
		private static void OnBasisCameraNoChanged(
			DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{
			var control = (MsuOverviewBlackGammaControl)obj;

			int newValue = (int)obj.GetValue(BasisCameraNoProperty);

			// With equal values nothing is pushed; for example, after Uninitialize both the field
			// and the default are -1, so clearing the binding causes no write.
			if (control.m_basisCameraNo != newValue)
			{
				control.m_basisCameraNo = newValue;

				// A null index makes SetBasisValue push all six label texts. The control that has
				// just become the basis publishes its complete set, not only the value that
				// changed.
				control.SetBasisValue(null);
			}
		}

		/// <summary>
		/// This and the five properties below mirror a label's Content. Each change callback passes
		/// its own GlobalIndex, so SetBasisValue writes only the panel field that matches that
		/// label.
		/// </summary>
		public static readonly DependencyProperty BlackGammaValueProperty =
			DependencyProperty.Register("BlackGammaValue", typeof(string),
			typeof(MsuOverviewBlackGammaControl),
			new PropertyMetadata(string.Empty,
				(obj, args) => {
					((MsuOverviewBlackGammaControl)obj).SetBasisValue(args.Property.GlobalIndex);
				}));

		public static readonly DependencyProperty RangeValueProperty =
			DependencyProperty.Register("RangeValue", typeof(string),
			typeof(MsuOverviewBlackGammaControl),
			new PropertyMetadata(string.Empty,
				(obj, args) => {
					((MsuOverviewBlackGammaControl)obj).SetBasisValue(args.Property.GlobalIndex);
				}));

		public static readonly DependencyProperty MasterValueProperty =
			DependencyProperty.Register("MasterValue", typeof(string),
			typeof(MsuOverviewBlackGammaControl),
			new PropertyMetadata(string.Empty,
				(obj, args) => {
					((MsuOverviewBlackGammaControl)obj).SetBasisValue(args.Property.GlobalIndex);
				}));

		public static readonly DependencyProperty RedValueProperty =
			DependencyProperty.Register("RedValue", typeof(string),
			typeof(MsuOverviewBlackGammaControl),
			new PropertyMetadata(string.Empty,
				(obj, args) => {
					((MsuOverviewBlackGammaControl)obj).SetBasisValue(args.Property.GlobalIndex);
				}));

		public static readonly DependencyProperty GreenValueProperty =
			DependencyProperty.Register("GreenValue", typeof(string),
			typeof(MsuOverviewBlackGammaControl),
			new PropertyMetadata(string.Empty,
				(obj, args) => {
					((MsuOverviewBlackGammaControl)obj).SetBasisValue(args.Property.GlobalIndex);
				}));

		public static readonly DependencyProperty BlueValueProperty =
			DependencyProperty.Register("BlueValue", typeof(string),
			typeof(MsuOverviewBlackGammaControl),
			new PropertyMetadata(string.Empty,
				(obj, args) => {
					((MsuOverviewBlackGammaControl)obj).SetBasisValue(args.Property.GlobalIndex);
				}));

		#endregion

		/// <summary>
		/// Set through SetClickCallback and cleared in Uninitialize; FireClicked calls it with this
		/// control as its argument.
		/// </summary>
		private event ClickDelegate m_clicked;

		#region Constructor
		public MsuOverviewBlackGammaControl()
		{
			InitializeComponent();
		}
		#endregion

		#region Function
		/// <summary>
		/// Wires all bindings once. Each label gets a foreground multi-binding and a mirror
		/// binding, and then SetBindingToData fills the label contents. m_cna and m_panel are
		/// assigned first because the bindings and callbacks below read them.
		/// </summary>
		public void Initialize(Cnalib cna, IOverviewPanel panel)
		{
			if (IsInitializedControl == false)
			{
				// Initialize local member
				this.m_cna = cna;
				this.m_panel = panel;

				#region BasisCameraNo
				// This binding is set first, so that m_basisCameraNo is already current when the
				// label contents arrive and the *Value callbacks decide whether to push.
				var basisCameraDataBinding = new Binding("BasisCameraNo");
				basisCameraDataBinding.Source = m_panel;
				basisCameraDataBinding.Mode = BindingMode.OneWay;
				
				SetBinding(BasisCameraNoProperty, basisCameraDataBinding);

				#endregion

				#region BlackGammaValue
				// The converter receives three values in this order: the label's current text, the
				// panel's basis black gamma text and the panel's basis camera number. Any change
				// to one of them recomputes the foreground.
				var blackGammaValueBinding = new MultiBinding();
				blackGammaValueBinding.Bindings.Add(new Binding()
				{
					Source = BlackGamma,
					Path = new PropertyPath(ContentProperty),
					Mode = BindingMode.OneWay,
				});
				blackGammaValueBinding.Bindings.Add(new Binding()
				{
					Source = m_panel,
					Path = new PropertyPath("BasisValueBlackGamma"),
					Mode = BindingMode.OneWay,
				});
				blackGammaValueBinding.Bindings.Add(new Binding()
				{
					Source = m_panel,
					Path = new PropertyPath("BasisCameraNo"),
					Mode = BindingMode.OneWay,
				});
				// CameraNo is copied here as a value, so the converter keeps the camera number
				// that was current at Initialize.
				blackGammaValueBinding.ConverterParameter = this.CameraNo;
				blackGammaValueBinding.Converter = new OverviewContentForegroundConverter();
				blackGammaValueBinding.Mode = BindingMode.OneWay;

				BlackGamma.SetBinding(ForegroundProperty, blackGammaValueBinding);

				// Makes BlackGammaValue follow the label's Content, so each new text from the
				// Cnalib data fires the change callback that writes it to the panel.
				SetBinding(BlackGammaValueProperty, new Binding()
				{
					Source = BlackGamma,
					Path = new PropertyPath(ContentProperty),
					Mode = BindingMode.OneWay,
				});
				#endregion

				#region RangeValue
				// Same three-part foreground binding and content mirror as for black gamma, here
				// for the range label and the panel's BasisValueRange.
				var rangeValueBinding = new MultiBinding();
				rangeValueBinding.Bindings.Add(new Binding()
				{
					Source = Range,
					Path = new PropertyPath(ContentProperty),
					Mode = BindingMode.OneWay,
				});
				rangeValueBinding.Bindings.Add(new Binding()
				{
					Source = m_panel,
					Path = new PropertyPath("BasisValueRange"),
					Mode = BindingMode.OneWay,
				});
				rangeValueBinding.Bindings.Add(new Binding()
				{
					Source = m_panel,
					Path = new PropertyPath("BasisCameraNo"),
					Mode = BindingMode.OneWay,
				});
				rangeValueBinding.ConverterParameter = this.CameraNo;
				rangeValueBinding.Converter = new OverviewContentForegroundConverter();
				rangeValueBinding.Mode = BindingMode.OneWay;

				Range.SetBinding(ForegroundProperty, rangeValueBinding);

				SetBinding(RangeValueProperty, new Binding()
				{
					Source = Range,
					Path = new PropertyPath(ContentProperty),
					Mode = BindingMode.OneWay,
				});
				#endregion

				#region MasterValue
				var masterValueBinding = new MultiBinding();
				masterValueBinding.Bindings.Add(new Binding()
				{
					Source = Master,
					Path = new PropertyPath(ContentProperty),
					Mode = BindingMode.OneWay,
				});
				masterValueBinding.Bindings.Add(new Binding()
				{
					Source = m_panel,
					Path = new PropertyPath("BasisValueMaster"),
					Mode = BindingMode.OneWay,
				});
				masterValueBinding.Bindings.Add(new Binding()
				{
					Source = m_panel,
					Path = new PropertyPath("BasisCameraNo"),
					Mode = BindingMode.OneWay,
				});
				masterValueBinding.ConverterParameter = this.CameraNo;
				masterValueBinding.Converter = new OverviewContentForegroundConverter();
				masterValueBinding.Mode = BindingMode.OneWay;

				Master.SetBinding(ForegroundProperty, masterValueBinding);

				SetBinding(MasterValueProperty, new Binding()
				{
					Source = Master,
					Path = new PropertyPath(ContentProperty),
					Mode = BindingMode.OneWay,
				});
				#endregion

				#region RedValue
				var redValueBinding = new MultiBinding();
				redValueBinding.Bindings.Add(new Binding()
				{
					Source = Red,
					Path = new PropertyPath(ContentProperty),
					Mode = BindingMode.OneWay,
				});
				redValueBinding.Bindings.Add(new Binding()
				{
					Source = m_panel,
					Path = new PropertyPath("BasisValueRed"),
					Mode = BindingMode.OneWay,
				});
				redValueBinding.Bindings.Add(new Binding()
				{
					Source = m_panel,
					Path = new PropertyPath("BasisCameraNo"),
					Mode = BindingMode.OneWay,
				});
				redValueBinding.ConverterParameter = this.CameraNo;
				redValueBinding.Converter = new OverviewContentForegroundConverter();
				redValueBinding.Mode = BindingMode.OneWay;

				Red.SetBinding(ForegroundProperty, redValueBinding);

				SetBinding(RedValueProperty, new Binding()
				{
					Source = Red,
					Path = new PropertyPath(ContentProperty),
					Mode = BindingMode.OneWay,
				});
				#endregion

				#region GreenValue
				var greenValueBinding = new MultiBinding();
				greenValueBinding.Bindings.Add(new Binding()
				{
					Source = Green,
					Path = new PropertyPath(ContentProperty),
					Mode = BindingMode.OneWay,
				});
				greenValueBinding.Bindings.Add(new Binding()
				{
					Source = m_panel,
					Path = new PropertyPath("BasisValueGreen"),
					Mode = BindingMode.OneWay,
				});
				greenValueBinding.Bindings.Add(new Binding()
				{
					Source = m_panel,
					Path = new PropertyPath("BasisCameraNo"),
					Mode = BindingMode.OneWay,
				});
				greenValueBinding.ConverterParameter = this.CameraNo;
				greenValueBinding.Converter = new OverviewContentForegroundConverter();
				greenValueBinding.Mode = BindingMode.OneWay;

				Green.SetBinding(ForegroundProperty, greenValueBinding);
				SetBinding(GreenValueProperty, new Binding()
				{
					Source = Green,
					Path = new PropertyPath(ContentProperty),
					Mode = BindingMode.OneWay,
				});
				#endregion

				#region BlueValue
				var blueValueBinding = new MultiBinding();
				blueValueBinding.Bindings.Add(new Binding()
				{
					Source = Blue,
					Path = new PropertyPath(ContentProperty),
					Mode = BindingMode.OneWay,
				});
				blueValueBinding.Bindings.Add(new Binding()
				{
					Source = m_panel,
					Path = new PropertyPath("BasisValueBlue"),
					Mode = BindingMode.OneWay,
				});
				blueValueBinding.Bindings.Add(new Binding()
				{
					Source = m_panel,
					Path = new PropertyPath("BasisCameraNo"),
					Mode = BindingMode.OneWay,
				});
				blueValueBinding.ConverterParameter = this.CameraNo;
				blueValueBinding.Converter = new OverviewContentForegroundConverter();
				blueValueBinding.Mode = BindingMode.OneWay;

				Blue.SetBinding(ForegroundProperty, blueValueBinding);

				SetBinding(BlueValueProperty, new Binding()
				{
					Source = Blue,
					Path = new PropertyPath(ContentProperty),
					Mode = BindingMode.OneWay,
				});
				#endregion

				// Data 項目へのバインディングを行う
				SetBindingToData();

				// Set last, so a failure partway through leaves the flag false and a later call
				// runs the whole setup again.
				IsInitializedControl = true;
			}
		}

		/// <summary>
		/// References and camera numbers are reset before the bindings are cleared. Clearing a
		/// *Value binding sets the property back to an empty string and fires its callback, but
		/// with m_panel null SetBasisValue does not write that empty text to the panel.
		/// </summary>
		public void Uninitialize()
		{
			if (IsInitializedControl == true)
			{
				// Uninitialize local member
				m_clicked = null;

				m_cna = null;
				m_panel = null;

				m_cameraNo = -1;
				m_basisCameraNo = -1;

				// Each clear is guarded by IsDataBound, so calling this after a partial setup does
				// not depend on every binding existing.
				if (BindingOperations.IsDataBound(this, BasisCameraNoProperty))
					BindingOperations.ClearBinding(this, BasisCameraNoProperty);

				if (BindingOperations.IsDataBound(BlackGamma, ForegroundProperty))
					BindingOperations.ClearBinding(BlackGamma, ForegroundProperty);

				if (BindingOperations.IsDataBound(this, BlackGammaValueProperty))
					BindingOperations.ClearBinding(this, BlackGammaValueProperty);

				if (BindingOperations.IsDataBound(Range, ForegroundProperty))
					BindingOperations.ClearBinding(Range, ForegroundProperty);

				if (BindingOperations.IsDataBound(this, RangeValueProperty))
					BindingOperations.ClearBinding(this, RangeValueProperty);

				if (BindingOperations.IsDataBound(Master, ForegroundProperty))
					BindingOperations.ClearBinding(Master, ForegroundProperty);

				if (BindingOperations.IsDataBound(this, MasterValueProperty))
					BindingOperations.ClearBinding(this, MasterValueProperty);

				if (BindingOperations.IsDataBound(Red, ForegroundProperty))
					BindingOperations.ClearBinding(Red, ForegroundProperty);

				if (BindingOperations.IsDataBound(this, RedValueProperty))
					BindingOperations.ClearBinding(this, RedValueProperty);

				if (BindingOperations.IsDataBound(Green, ForegroundProperty))
					BindingOperations.ClearBinding(Green, ForegroundProperty);

				if (BindingOperations.IsDataBound(this, GreenValueProperty))
					BindingOperations.ClearBinding(this, GreenValueProperty);

				if (BindingOperations.IsDataBound(Blue, ForegroundProperty))
					BindingOperations.ClearBinding(Blue, ForegroundProperty);

				if (BindingOperations.IsDataBound(this, BlueValueProperty))
					BindingOperations.ClearBinding(this, BlueValueProperty);

				// Because m_cna is now null and m_cameraNo is -1, this call only removes the
				// content bindings and does not rebind.
				SetBindingToData();

				IsInitializedControl = false;
			}
		}

		/// <summary>
		/// Replaces any earlier callback; passing null turns click notification off.
		/// </summary>
		public void SetClickCallback(ClickDelegate clicked)
		{
			m_clicked = clicked;
		}

		/// <summary>
		/// Does nothing when no callback is set.
		/// </summary>
		private void FireClicked()
		{
			if (m_clicked != null)
			{
				m_clicked(this);
			}
		}


		/// <summary>
		/// Always removes the six content bindings first, so calling it again does not stack
		/// bindings. It rebinds only when a camera is chosen (m_cameraNo &gt;= 0) and a Cnalib is
		/// present.
		/// </summary>
		private void SetBindingToData()
		{
			// アンバインディング
			if (BindingOperations.IsDataBound(BlackGamma, ContentProperty))
			{
				BindingOperations.ClearBinding(BlackGamma, ContentProperty);
			}
			if (BindingOperations.IsDataBound(Range, ContentProperty))
			{
				BindingOperations.ClearBinding(Range, ContentProperty);
			}
			if (BindingOperations.IsDataBound(Master, ContentProperty))
			{
				BindingOperations.ClearBinding(Master, ContentProperty);
			}
			if (BindingOperations.IsDataBound(Red, ContentProperty))
			{
				BindingOperations.ClearBinding(Red, ContentProperty);
			}
			if (BindingOperations.IsDataBound(Green, ContentProperty))
			{
				BindingOperations.ClearBinding(Green, ContentProperty);
			}
			if (BindingOperations.IsDataBound(Blue, ContentProperty))
			{
				BindingOperations.ClearBinding(Blue, ContentProperty);
			}

			// バインディング
			if (this.m_cameraNo >= 0 && this.m_cna != null)
			{
				#region BlackGammaOn
				// Each binding reads one property of the same camera entry and uses a converter to
				// turn the raw value into the text shown in the label.
				var blackGammaOnBinding = new Binding();

				// The index is not range-checked here, so m_cameraNo must be a valid index into
				// CnaValueArray.
				blackGammaOnBinding.Source = m_cna.CnaValueArray[this.m_cameraNo];
				blackGammaOnBinding.Path = new PropertyPath("BlackgammaOn");
				blackGammaOnBinding.Mode = BindingMode.OneWay;
				blackGammaOnBinding.Converter = new CnaBoolValueToStringConverter();

				BlackGamma.SetBinding(ContentProperty, blackGammaOnBinding);
				#endregion

				#region Range
				var rangeValueBinding = new Binding();

				rangeValueBinding.Source = m_cna.CnaValueArray[this.m_cameraNo];
				rangeValueBinding.Path = new PropertyPath("BlackgammaRgbRange");
				rangeValueBinding.Mode = BindingMode.OneWay;
				// Range is stored as a byte and shown through ByteToRangeConverter, while master
				// and the three color levels below use ShortToNormalPaintDataConverter.
				rangeValueBinding.Converter = new ByteToRangeConverter();

				Range.SetBinding(ContentProperty, rangeValueBinding);
				#endregion

				#region Master
				var masterValueBinding = new Binding();

				masterValueBinding.Source = m_cna.CnaValueArray[this.m_cameraNo];
				masterValueBinding.Path = new PropertyPath("BlackgammaMaster");
				masterValueBinding.Mode = BindingMode.OneWay;
				masterValueBinding.Converter = new ShortToNormalPaintDataConverter();

				Master.SetBinding(ContentProperty, masterValueBinding);
				#endregion

				#region Red
				var redValueBinding = new Binding();

				redValueBinding.Source = m_cna.CnaValueArray[this.m_cameraNo];
				redValueBinding.Path = new PropertyPath("BlackgammaR");
				redValueBinding.Mode = BindingMode.OneWay;
				redValueBinding.Converter = new ShortToNormalPaintDataConverter();

				Red.SetBinding(ContentProperty, redValueBinding);
				#endregion

				#region Green
				var greenValueBinding = new Binding();

				greenValueBinding.Source = m_cna.CnaValueArray[this.m_cameraNo];
				greenValueBinding.Path = new PropertyPath("BlackgammaG");
				greenValueBinding.Mode = BindingMode.OneWay;
				greenValueBinding.Converter = new ShortToNormalPaintDataConverter();

				Green.SetBinding(ContentProperty, greenValueBinding);
				#endregion

				#region Blue
				var blueValueBinding = new Binding();

				blueValueBinding.Source = m_cna.CnaValueArray[this.m_cameraNo];
				blueValueBinding.Path = new PropertyPath("BlackgammaB");
				blueValueBinding.Mode = BindingMode.OneWay;
				blueValueBinding.Converter = new ShortToNormalPaintDataConverter();

				Blue.SetBinding(ContentProperty, blueValueBinding);
				#endregion
			}
		}

		/// <summary>
		/// The argument selects what to push: null writes all six values, and a property's
		/// GlobalIndex writes only the matching panel field. The texts are cast to string, so label
		/// Content must be a string or null.
		/// </summary>
		private void SetBasisValue(int? propGlobalIndex)
		{
			// For example, if the panel's basis camera is 2, only the control whose CameraNo is 2
			// writes, and every other control leaves the panel alone. Before Initialize both
			// numbers are -1, but the m_panel check blocks the write.
			if (m_panel != null && m_basisCameraNo == m_cameraNo)
			{
				// When the basis camera changes, OnBasisCameraNoChanged passes null and this
				// branch runs for every field.
				if (propGlobalIndex == null || propGlobalIndex == BlackGammaValueProperty.GlobalIndex)
					((MsuOverviewBlackGammaPanelControl)m_panel).BasisValueBlackGamma
						= (string)BlackGamma.Content;

				if (propGlobalIndex == null || propGlobalIndex == RangeValueProperty.GlobalIndex)
					((MsuOverviewBlackGammaPanelControl)m_panel).BasisValueRange
						= (string)Range.Content;

				if (propGlobalIndex == null || propGlobalIndex == MasterValueProperty.GlobalIndex)
					((MsuOverviewBlackGammaPanelControl)m_panel).BasisValueMaster
						= (string)Master.Content;

				if (propGlobalIndex == null || propGlobalIndex == RedValueProperty.GlobalIndex)
					((MsuOverviewBlackGammaPanelControl)m_panel).BasisValueRed
						= (string)Red.Content;

				if (propGlobalIndex == null || propGlobalIndex == GreenValueProperty.GlobalIndex)
					((MsuOverviewBlackGammaPanelControl)m_panel).BasisValueGreen
						= (string)Green.Content;

				if (propGlobalIndex == null || propGlobalIndex == BlueValueProperty.GlobalIndex)
					((MsuOverviewBlackGammaPanelControl)m_panel).BasisValueBlue
						= (string)Blue.Content;
			}
		}
		#endregion

		#region Event Handler
		/// <summary>
		/// Uses the tunneling Preview event, so a release anywhere over the control, including over
		/// its labels, counts as a click.
		/// </summary>
		private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			FireClicked();
			// Marks the event handled, so later handlers on the route do not also act on the same
			// release.
			e.Handled = true;
		}
		#endregion
	}
}
