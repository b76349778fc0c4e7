/*
 * Displays and adjusts the detail settings of one camera, whose number arrives through a binding
 * on the msu object. Initialize wires that binding and a short timer. Each camera-number change is
 * handled on the timer tick, which clears every binding on the panel's controls and rebinds them
 * to that camera's entry in m_cna.CnaValueArray: text goes through converters, and enablement is
 * computed from five camera-state flags plus the setting itself. User actions flow the other way:
 * analog item events and the two buttons call m_cna send methods with absolute, relative or normal
 * modifiers. ClearPanel asks for confirmation and then sends a clear for each of the ten analog
 * settings in turn.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using System.Collections.ObjectModel;

using Telririx.Common.CommandPanelIF;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using Telririx.Common.MsuResources;
using Telririx.CommonControls;
using Telririx.Msupc1;
using System.Threading;

namespace Telririx.Controls.MsuDetailPanel
{
	/// <summary>
	/// MsuDetailPanelControl.xaml の相互作用ロジック
	/// </summary>
	public partial class MsuDetailPanelControl : UserControl, ICommandPanel
	{
		/// <summary>
		/// Camera state and command sender. Its CnaValueArray, indexed by camera number, is the
		/// source of every binding, and every Send call goes through it. It is null until
		/// Initialize runs.
		/// </summary>
		private Cnalib	m_cna;
		/// <summary>
		/// Used here only as the source object for the MsuCameraNo binding.
		/// </summary>
		private object	m_msu;
		/// <summary>
		/// Camera currently bound to the controls; -1, the same as the dependency property's
		/// default, means none. Every path that indexes CnaValueArray first checks that this is
		/// non-negative. It is updated only on the timer tick, so it can trail the dependency
		/// property's value.
		/// </summary>
		private int		m_cameraNo = -1;

		/// <summary>
		/// Defers rebinding after a camera-number change. It is created in Initialize, so
		/// OnCameraNoChanged must not run before Initialize has built it.
		/// </summary>
		private DispatcherTimer m_cameraChangeTimer;

		public MsuDetailPanelControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Must run once before the panel is used. The timer is built before the binding is set
		/// because SetBinding can raise OnCameraNoChanged at once when the source value differs
		/// from -1, and that callback starts the timer.
		/// </summary>
		public void Initialize(Cnalib cna, object msu)
		{
			m_cna = cna;
			m_msu = msu;

			m_cameraChangeTimer = new DispatcherTimer();
			m_cameraChangeTimer.Tick += new EventHandler(CameraChangeTimer_Tick);
			// With a 10 ms interval, a camera change reaches the controls on a later dispatcher
			// pass rather than inside the property-change callback.
			m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);	// 10ms

			// One-way: the panel reads the camera number from m_msu and never writes it back.
			Binding myBinding;	myBinding = new Binding();
			myBinding.Source = m_msu;
			myBinding.Path = new PropertyPath("MsuCameraNo");
			myBinding.Mode = BindingMode.OneWay;
			BindingOperations.SetBinding(this, CameraNoProperty, myBinding);

			// Everything starts disabled. These local values stand until SetCameraNo replaces them
			// with bindings to a camera's state.
			buttonLevDepOFF.IsEnabled = false;
			Level.Enable = false;
			Limiter.Enable = false;
			Crispening.Enable = false;
			LevelDep.Enable = false;
			HVRatio.Enable = false;
			Frequency.Enable = false;
			MixRatio.Enable = false;

			buttonKneeApert.IsEnabled = false;
			WLimiter.Enable = false;
			BLimiter.Enable = false;
			KneeAperture.Enable = false;
		}

		public Cnalib GetCna()
		{
			return m_cna;
		}
		public string GetPanelName()
		{
			return "Detail";
		}
		public PanelId GetPanelId()
		{
			return PanelId.PI_DETAIL;
		}
		/// <summary>
		/// Returns the camera applied at the last timer tick, which may not yet be the latest bound
		/// value.
		/// </summary>
		public int GetCameraNo()
		{
			return m_cameraNo;
		}

		/// <summary>
		/// Registered under the name MsuCameraNo with default -1. Initialize binds it to the
		/// same-named property on m_msu.
		/// </summary>
		public static readonly DependencyProperty CameraNoProperty =
			 DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuDetailPanelControl),
				new PropertyMetadata(-1, new PropertyChangedCallback(OnCameraNoChanged)));

		/// <summary>
		/// Runs on every value change. The new number is stored in the timer's Tag and the timer is
		/// started. If several changes arrive before the tick, Tag holds only the last one, so only
		/// that camera gets bound.
		/// </summary>
		private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{
			MsuDetailPanelControl ctrl = (MsuDetailPanelControl)obj;
			int cameraNo = (int)obj.GetValue(CameraNoProperty);
			ctrl.m_cameraChangeTimer.Tag = cameraNo;
			ctrl.m_cameraChangeTimer.Start();
		}

		/// <summary>
		/// Stops the timer first so each start yields one tick, then applies the camera number
		/// saved in Tag.
		/// </summary>
		private void CameraChangeTimer_Tick(object sender, EventArgs e)
		{
			DispatcherTimer timer = sender as DispatcherTimer;
			timer.Stop();

			int cameraNo = (int)timer.Tag;
			SetCameraNo(cameraNo);
		}

		/// <summary>
		/// Rebinds all panel controls to one camera. Every old binding is removed first, so no
		/// control keeps showing or enabling from the previous camera. With a negative number the
		/// method stops after clearing and leaves the controls unbound. Example: switching from
		/// camera 2 to camera 5 removes the camera-2 bindings and builds new ones whose Source is
		/// CnaValueArray[5].
		/// </summary>
		private void SetCameraNo(int cameraNo)
		{
			m_cameraNo = cameraNo;

			// Each clear is guarded by IsDataBound, so the first call, when nothing is bound yet,
			// passes through without change.
			if (BindingOperations.IsDataBound(buttonLevDepOFF, StyleProperty)) {
				BindingOperations.ClearBinding(buttonLevDepOFF, StyleProperty);
			}
			if (BindingOperations.IsDataBound(buttonLevDepOFF, IsEnabledProperty)) {
				BindingOperations.ClearBinding(buttonLevDepOFF, IsEnabledProperty);
			}
			if (BindingOperations.IsDataBound(Level.TextBoxControl, TextBox.TextProperty)) {
				BindingOperations.ClearBinding(Level.TextBoxControl, TextBox.TextProperty);
			}
			if (BindingOperations.IsDataBound(Level, MsuAnalogItem.MsuAnalogItemControl.EnableProperty)) {
				BindingOperations.ClearBinding(Level, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
			}
			if (BindingOperations.IsDataBound(Limiter.TextBoxControl, TextBox.TextProperty)) {
				BindingOperations.ClearBinding(Limiter.TextBoxControl, TextBox.TextProperty);
			}
			if (BindingOperations.IsDataBound(Limiter, MsuAnalogItem.MsuAnalogItemControl.EnableProperty)) {
				BindingOperations.ClearBinding(Limiter, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
			}
			if (BindingOperations.IsDataBound(Crispening.TextBoxControl, TextBox.TextProperty)) {
				BindingOperations.ClearBinding(Crispening.TextBoxControl, TextBox.TextProperty);
			}
			if (BindingOperations.IsDataBound(Crispening, MsuAnalogItem.MsuAnalogItemControl.EnableProperty)) {
				BindingOperations.ClearBinding(Crispening, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
			}

			if (BindingOperations.IsDataBound(LevelDep.TextBoxControl, TextBox.TextProperty)) {
				BindingOperations.ClearBinding(LevelDep.TextBoxControl, TextBox.TextProperty);
			}
			if (BindingOperations.IsDataBound(LevelDep, MsuAnalogItem.MsuAnalogItemControl.EnableProperty)) {
				BindingOperations.ClearBinding(LevelDep, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
			}
			if (BindingOperations.IsDataBound(HVRatio.TextBoxControl, TextBox.TextProperty)) {
				BindingOperations.ClearBinding(HVRatio.TextBoxControl, TextBox.TextProperty);
			}
			if (BindingOperations.IsDataBound(HVRatio, MsuAnalogItem.MsuAnalogItemControl.EnableProperty)) {
				BindingOperations.ClearBinding(HVRatio, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
			}
			if (BindingOperations.IsDataBound(Frequency.TextBoxControl, TextBox.TextProperty)) {
				BindingOperations.ClearBinding(Frequency.TextBoxControl, TextBox.TextProperty);
			}
			if (BindingOperations.IsDataBound(Frequency, MsuAnalogItem.MsuAnalogItemControl.EnableProperty)) {
				BindingOperations.ClearBinding(Frequency, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
			}
			if (BindingOperations.IsDataBound(MixRatio.TextBoxControl, TextBox.TextProperty)) {
				BindingOperations.ClearBinding(MixRatio.TextBoxControl, TextBox.TextProperty);
			}
			if (BindingOperations.IsDataBound(MixRatio, MsuAnalogItem.MsuAnalogItemControl.EnableProperty)) {
				BindingOperations.ClearBinding(MixRatio, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
			}

			if (BindingOperations.IsDataBound(buttonKneeApert, StyleProperty)) {
				BindingOperations.ClearBinding(buttonKneeApert, StyleProperty);
			}
			if (BindingOperations.IsDataBound(buttonKneeApert, IsEnabledProperty)) {
				BindingOperations.ClearBinding(buttonKneeApert, IsEnabledProperty);
			}
			if (BindingOperations.IsDataBound(WLimiter.TextBoxControl, TextBox.TextProperty)) {
				BindingOperations.ClearBinding(WLimiter.TextBoxControl, TextBox.TextProperty);
			}
			if (BindingOperations.IsDataBound(WLimiter, MsuAnalogItem.MsuAnalogItemControl.EnableProperty)) {
				BindingOperations.ClearBinding(WLimiter, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
			}
			if (BindingOperations.IsDataBound(BLimiter.TextBoxControl, TextBox.TextProperty)) {
				BindingOperations.ClearBinding(BLimiter.TextBoxControl, TextBox.TextProperty);
			}
			if (BindingOperations.IsDataBound(BLimiter, MsuAnalogItem.MsuAnalogItemControl.EnableProperty)) {
				BindingOperations.ClearBinding(BLimiter, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
			}
			if (BindingOperations.IsDataBound(KneeAperture.TextBoxControl, TextBox.TextProperty)) {
				BindingOperations.ClearBinding(KneeAperture.TextBoxControl, TextBox.TextProperty);
			}
			if (BindingOperations.IsDataBound(KneeAperture, MsuAnalogItem.MsuAnalogItemControl.EnableProperty)) {
				BindingOperations.ClearBinding(KneeAperture, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
			}

			// The resolution label carries two bindings on one source property: one for its text
			// and one for its colour.
			if (BindingOperations.IsDataBound(lblResolution, ContentProperty)) {
				BindingOperations.ClearBinding(lblResolution, ContentProperty);
			}
			if (BindingOperations.IsDataBound(lblResolution, ForegroundProperty)) {
				BindingOperations.ClearBinding(lblResolution, ForegroundProperty);
			}

			// Every binding below is OneWay. Values flow only from camera state to the display;
			// changes go back solely through the Send calls.
			if (m_cameraNo >= 0) {
				// Level Dep ON
				Binding binding;	binding = new Binding();
				binding.Mode = BindingMode.OneWay;
				binding.Source = m_cna.CnaValueArray[m_cameraNo];
				binding.Path = new PropertyPath("DetailLevelDepOn");
				binding.Converter = new CnaBoolValueToBlueCustomButtonStyleConverter();
				// Only this button's style binding passes a converter parameter; the knee aperture
				// button's style binding passes none.
				binding.ConverterParameter = false;
				BindingOperations.SetBinding(buttonLevDepOFF, StyleProperty, binding);

				// Enable for each control combines the five camera-state values from
				// AddBindingCollection with the setting's own property, in that order, through
				// EnableMultiValueConverter.
				MultiBinding myMultiBinding = new MultiBinding();
				Collection<BindingBase> mybindings = myMultiBinding.Bindings;
				AddBindingCollection(mybindings, "DetailLevelDepOn");
				myMultiBinding.Converter = new EnableMultiValueConverter();
				myMultiBinding.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(buttonLevDepOFF, IsEnabledProperty, myMultiBinding);

				// Level
				binding = new Binding();
				binding.Mode = BindingMode.OneWay;
				binding.Source = m_cna.CnaValueArray[m_cameraNo];
				binding.Path = new PropertyPath("DetailLevel");
				// The value is shown as text through ShortToNormalPaintDataConverter. The same
				// converter serves every analog setting below.
				binding.Converter = new ShortToNormalPaintDataConverter();
				BindingOperations.SetBinding(Level.TextBoxControl, TextBox.TextProperty, binding);

				myMultiBinding = new MultiBinding();
				mybindings = myMultiBinding.Bindings;
				AddBindingCollection(mybindings, "DetailLevel");
				myMultiBinding.Converter = new EnableMultiValueConverter();
				myMultiBinding.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(Level, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, myMultiBinding);

				// Limiter
				binding = new Binding();
				binding.Mode = BindingMode.OneWay;
				binding.Source = m_cna.CnaValueArray[m_cameraNo];
				binding.Path = new PropertyPath("DetailLimiter");
				binding.Converter = new ShortToNormalPaintDataConverter();
				BindingOperations.SetBinding(Limiter.TextBoxControl, TextBox.TextProperty, binding);

				myMultiBinding = new MultiBinding();
				mybindings = myMultiBinding.Bindings;
				AddBindingCollection(mybindings, "DetailLimiter");
				myMultiBinding.Converter = new EnableMultiValueConverter();
				myMultiBinding.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(Limiter, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, myMultiBinding);

				// Crispening
				binding = new Binding();
				binding.Mode = BindingMode.OneWay;
				binding.Source = m_cna.CnaValueArray[m_cameraNo];
				binding.Path = new PropertyPath("DetailCrispening");
				binding.Converter = new ShortToNormalPaintDataConverter();
				BindingOperations.SetBinding(Crispening.TextBoxControl, TextBox.TextProperty, binding);

				myMultiBinding = new MultiBinding();
				mybindings = myMultiBinding.Bindings;
				AddBindingCollection(mybindings, "DetailCrispening");
				myMultiBinding.Converter = new EnableMultiValueConverter();
				myMultiBinding.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(Crispening, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, myMultiBinding);

				// Level Dep
				binding = new Binding();
				binding.Mode = BindingMode.OneWay;
				binding.Source = m_cna.CnaValueArray[m_cameraNo];
				binding.Path = new PropertyPath("DetailLevelDep");
				binding.Converter = new ShortToNormalPaintDataConverter();
				BindingOperations.SetBinding(LevelDep.TextBoxControl, TextBox.TextProperty, binding);

				myMultiBinding = new MultiBinding();
				mybindings = myMultiBinding.Bindings;
				AddBindingCollection(mybindings, "DetailLevelDep");
				myMultiBinding.Converter = new EnableMultiValueConverter();
				myMultiBinding.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(LevelDep, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, myMultiBinding);

				// H/V Ratio
				binding = new Binding();
				binding.Mode = BindingMode.OneWay;
				binding.Source = m_cna.CnaValueArray[m_cameraNo];
				binding.Path = new PropertyPath("DetailHvRatio");
				binding.Converter = new ShortToNormalPaintDataConverter();
				BindingOperations.SetBinding(HVRatio.TextBoxControl, TextBox.TextProperty, binding);

				myMultiBinding = new MultiBinding();
				mybindings = myMultiBinding.Bindings;
				AddBindingCollection(mybindings, "DetailHvRatio");
				myMultiBinding.Converter = new EnableMultiValueConverter();
				myMultiBinding.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(HVRatio, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, myMultiBinding);

				// Frequency
				binding = new Binding();
				binding.Mode = BindingMode.OneWay;
				binding.Source = m_cna.CnaValueArray[m_cameraNo];
				binding.Path = new PropertyPath("DetailFrequency");
				binding.Converter = new ShortToNormalPaintDataConverter();
				BindingOperations.SetBinding(Frequency.TextBoxControl, TextBox.TextProperty, binding);

				myMultiBinding = new MultiBinding();
				mybindings = myMultiBinding.Bindings;
				AddBindingCollection(mybindings, "DetailFrequency");
				myMultiBinding.Converter = new EnableMultiValueConverter();
				myMultiBinding.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(Frequency, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, myMultiBinding);

				// Mix
				binding = new Binding();
				binding.Mode = BindingMode.OneWay;
				binding.Source = m_cna.CnaValueArray[m_cameraNo];
				binding.Path = new PropertyPath("DetailMixRatio");
				binding.Converter = new ShortToNormalPaintDataConverter();
				BindingOperations.SetBinding(MixRatio.TextBoxControl, TextBox.TextProperty, binding);

				myMultiBinding = new MultiBinding();
				mybindings = myMultiBinding.Bindings;
				AddBindingCollection(mybindings, "DetailMixRatio");
				myMultiBinding.Converter = new EnableMultiValueConverter();
				myMultiBinding.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(MixRatio, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, myMultiBinding);

				// Knee Aperture ON
				binding = new Binding();
				// Same pattern as Level Dep ON, applied to the second on/off switch.
				binding.Mode = BindingMode.OneWay;
				binding.Source = m_cna.CnaValueArray[m_cameraNo];
				binding.Path = new PropertyPath("DetailKneeApertureOn");
				binding.Converter = new CnaBoolValueToBlueCustomButtonStyleConverter();
				BindingOperations.SetBinding(buttonKneeApert, StyleProperty, binding);

				myMultiBinding = new MultiBinding();
				mybindings = myMultiBinding.Bindings;
				AddBindingCollection(mybindings, "DetailKneeApertureOn");
				myMultiBinding.Converter = new EnableMultiValueConverter();
				myMultiBinding.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(buttonKneeApert, IsEnabledProperty, myMultiBinding);

				// WLimiter
				binding = new Binding();
				binding.Mode = BindingMode.OneWay;
				binding.Source = m_cna.CnaValueArray[m_cameraNo];
				binding.Path = new PropertyPath("DetailWLimiter");
				binding.Converter = new ShortToNormalPaintDataConverter();
				BindingOperations.SetBinding(WLimiter.TextBoxControl, TextBox.TextProperty, binding);

				myMultiBinding = new MultiBinding();
				mybindings = myMultiBinding.Bindings;
				AddBindingCollection(mybindings, "DetailWLimiter");
				myMultiBinding.Converter = new EnableMultiValueConverter();
				myMultiBinding.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(WLimiter, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, myMultiBinding);

				// BLimiter
				binding = new Binding();
				binding.Mode = BindingMode.OneWay;
				binding.Source = m_cna.CnaValueArray[m_cameraNo];
				binding.Path = new PropertyPath("DetailBLimiter");
				binding.Converter = new ShortToNormalPaintDataConverter();
				BindingOperations.SetBinding(BLimiter.TextBoxControl, TextBox.TextProperty, binding);

				myMultiBinding = new MultiBinding();
				mybindings = myMultiBinding.Bindings;
				AddBindingCollection(mybindings, "DetailBLimiter");
				myMultiBinding.Converter = new EnableMultiValueConverter();
				myMultiBinding.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(BLimiter, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, myMultiBinding);

				// KneeAperture
				binding = new Binding();
				binding.Mode = BindingMode.OneWay;
				binding.Source = m_cna.CnaValueArray[m_cameraNo];
				binding.Path = new PropertyPath("DetailKneeAperture");
				binding.Converter = new ShortToNormalPaintDataConverter();
				BindingOperations.SetBinding(KneeAperture.TextBoxControl, TextBox.TextProperty, binding);

				myMultiBinding = new MultiBinding();
				mybindings = myMultiBinding.Bindings;
				AddBindingCollection(mybindings, "DetailKneeAperture");
				myMultiBinding.Converter = new EnableMultiValueConverter();
				myMultiBinding.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(KneeAperture, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, myMultiBinding);

				// Main Resolution
				binding = new Binding();
				binding.Mode = BindingMode.OneWay;
				binding.Source = m_cna.CnaValueArray[m_cameraNo];
				binding.Path = new PropertyPath("DetailMainResolution");
				binding.Converter = new ByteToMainResolutionConverter();
				BindingOperations.SetBinding(lblResolution, ContentProperty, binding);

				binding = new Binding();
				binding.Mode = BindingMode.OneWay;
				binding.Source = m_cna.CnaValueArray[m_cameraNo];
				binding.Path = new PropertyPath("DetailMainResolution");
				// A second converter on the same property chooses the label's foreground brush.
				binding.Converter = new MainResolutionBrushConverter();
				BindingOperations.SetBinding(lblResolution, ForegroundProperty, binding);
			}
		}

		/// <summary>
		/// Fills a MultiBinding's collection for the selected camera. The order is fixed: Connect,
		/// CameraPower, ReservePanelActive, Parallel, ReserveIrisMbActive, then propertyName. The
		/// converter receives the values in that order. A null or empty propertyName yields only
		/// the five state bindings. A negative camera number leaves the collection empty.
		/// </summary>
		private void AddBindingCollection(Collection<BindingBase> bindings, string propertyName)
		{
			if (m_cameraNo >= 0) {
				Binding binding1;	binding1 = new Binding();
				binding1.Mode = BindingMode.OneWay;
				binding1.Source = m_cna.CnaValueArray[m_cameraNo];
				binding1.Path = new PropertyPath("Connect");
				bindings.Add(binding1);

				Binding binding2;	binding2 = new Binding();
				binding2.Mode = BindingMode.OneWay;
				binding2.Source = m_cna.CnaValueArray[m_cameraNo];
				binding2.Path = new PropertyPath("CameraPower");
				bindings.Add(binding2);

				Binding binding3;	binding3 = new Binding();
				binding3.Mode = BindingMode.OneWay;
				binding3.Source = m_cna.CnaValueArray[m_cameraNo];
				binding3.Path = new PropertyPath("ReservePanelActive");
				bindings.Add(binding3);

				Binding binding4;	binding4 = new Binding();
				binding4.Mode = BindingMode.OneWay;
				binding4.Source = m_cna.CnaValueArray[m_cameraNo];
				binding4.Path = new PropertyPath("Parallel");
				bindings.Add(binding4);

				Binding binding5;	binding5 = new Binding();
				binding5.Mode = BindingMode.OneWay;
				binding5.Source = m_cna.CnaValueArray[m_cameraNo];
				binding5.Path = new PropertyPath("ReserveIrisMbActive");
				bindings.Add(binding5);

				if (!string.IsNullOrEmpty(propertyName)) {
					Binding binding;	binding = new Binding();
					binding.Mode = BindingMode.OneWay;
					binding.Source = m_cna.CnaValueArray[m_cameraNo];
					binding.Path = new PropertyPath(propertyName);
					bindings.Add(binding);
				}
			}
		}

		/// <summary>
		/// Both Click and PreviewMouseLeftButtonDown are wired. The app-wide ButtonTrigger picks
		/// which of the two sends, so one press sends at most once.
		/// </summary>
		private void buttonLevDepOFF_Click(object sender, RoutedEventArgs e)
		{
			if (((App)App.Current).ButtonTrigger == App.ButtonExecType.Click) {
				SendLevelDep();
			}
		}

		private void buttonLevDepOFF_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			if (((App)App.Current).ButtonTrigger == App.ButtonExecType.Down) {
				SendLevelDep();
			}
		}

		/// <summary>
		/// With AllOn, the new state is computed here: the selected camera's cached
		/// DetailLevelDepOn is inverted and sent as absolute, so a valid cached true sends false.
		/// Nothing is sent if no camera is selected or the cached value is not valid. Without
		/// AllOn, a relative command with value false is sent, and neither the camera number nor
		/// the cached value is consulted.
		/// </summary>
		private void SendLevelDep()
		{
			if (m_cna.AllOn) {
				if (m_cameraNo >= 0) {
					if (m_cna.CnaValueArray[m_cameraNo].DetailLevelDepOn.m_valid) {
						// The first argument is true here and false in the else branch, so it
						// always equals AllOn, as in the analog handlers.
						m_cna.SendDetailLevelDepOnCom(true, CommandModifier.CM_ABS, !m_cna.CnaValueArray[m_cameraNo].DetailLevelDepOn.m_value, false);
					}
				}
			}
			else {
				m_cna.SendDetailLevelDepOnCom(false, CommandModifier.CM_REL, false, false);
			}
		}

		private void buttonKneeApert_Click(object sender, RoutedEventArgs e)
		{
			if (((App)App.Current).ButtonTrigger == App.ButtonExecType.Click) {
				SendKneeAperture();
			}
		}

		private void buttonKneeApert_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			if (((App)App.Current).ButtonTrigger == App.ButtonExecType.Down) {
				SendKneeAperture();
			}
		}

		/// <summary>
		/// Same logic as SendLevelDep, applied to the knee aperture switch and its cached
		/// DetailKneeApertureOn value.
		/// </summary>
		private void SendKneeAperture()
		{
			if (m_cna.AllOn) {
				if (m_cameraNo >= 0) {
					if (m_cna.CnaValueArray[m_cameraNo].DetailKneeApertureOn.m_valid) {
						m_cna.SendDetailKneeApertureOnCom(true, CommandModifier.CM_ABS, !m_cna.CnaValueArray[m_cameraNo].DetailKneeApertureOn.m_value, false);
					}
				}
			}
			else {
				m_cna.SendDetailKneeApertureOnCom(false, CommandModifier.CM_REL, false, false);
			}
		}

		/// <summary>
		/// The analog handlers below are wired in XAML to each MsuAnalogItemControl. ChangeRel
		/// sends the value as a step with CM_RELATIVE. They all pass m_cna.AllOn through and,
		/// unlike the switch handlers, do not check m_cameraNo.
		/// </summary>
		private void Level_ChangeRel(short value)
		{
			m_cna.SendDetailLevelCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
		}

		/// <summary>
		/// Sends the value as the target setting with CM_ABSOLUTE.
		/// </summary>
		private void Level_ChangeAbs(short value)
		{
			m_cna.SendDetailLevelCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
		}

		/// <summary>
		/// Clear sends CM_NORMAL with a value of 0; the same shape is used by every Clear handler
		/// below and by ClearPanel.
		/// </summary>
		private void Level_Clear()
		{
			m_cna.SendDetailLevelCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
		}

		/// <summary>
		/// Limiter uses the same relative, absolute and clear pattern as Level, through
		/// SendDetailLimiterCom.
		/// </summary>
		private void Limiter_ChangeRel(short value)
		{
			m_cna.SendDetailLimiterCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
		}

		private void Limiter_ChangeAbs(short value)
		{
			m_cna.SendDetailLimiterCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
		}

		private void Limiter_Clear()
		{
			m_cna.SendDetailLimiterCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
		}

		/// <summary>
		/// Crispening uses the same three-way pattern, through SendDetailCrispeningCom.
		/// </summary>
		private void Crispening_ChangeRel(short value)
		{
			m_cna.SendDetailCrispeningCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
		}

		private void Crispening_ChangeAbs(short value)
		{
			m_cna.SendDetailCrispeningCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
		}

		private void Crispening_Clear()
		{
			m_cna.SendDetailCrispeningCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
		}

		/// <summary>
		/// LevelDep adjusts the level-dependent amount through SendDetailLevelDepCom. This is
		/// separate from the on/off switch sent by SendLevelDep.
		/// </summary>
		private void LevelDep_ChangeRel(short value)
		{
			m_cna.SendDetailLevelDepCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
		}

		private void LevelDep_ChangeAbs(short value)
		{
			m_cna.SendDetailLevelDepCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
		}

		private void LevelDep_Clear()
		{
			m_cna.SendDetailLevelDepCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
		}

		/// <summary>
		/// H/V ratio uses the same three-way pattern, through SendDetailHvRatioCom.
		/// </summary>
		private void HVRatio_ChangeRel(short value)
		{
			m_cna.SendDetailHvRatioCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
		}

		private void HVRatio_ChangeAbs(short value)
		{
			m_cna.SendDetailHvRatioCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
		}

		private void HVRatio_Clear()
		{
			m_cna.SendDetailHvRatioCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
		}

		/// <summary>
		/// Frequency uses the same three-way pattern, through SendDetailFrequencyCom.
		/// </summary>
		private void Frequency_ChangeRel(short value)
		{
			m_cna.SendDetailFrequencyCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
		}

		private void Frequency_ChangeAbs(short value)
		{
			m_cna.SendDetailFrequencyCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
		}

		private void Frequency_Clear()
		{
			m_cna.SendDetailFrequencyCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
		}

		/// <summary>
		/// Mix ratio uses the same three-way pattern, through SendDetailMixRatioCom.
		/// </summary>
		private void MixRatio_ChangeRel(short value)
		{
			m_cna.SendDetailMixRatioCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
		}

		private void MixRatio_ChangeAbs(short value)
		{
			m_cna.SendDetailMixRatioCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
		}

		private void MixRatio_Clear()
		{
			m_cna.SendDetailMixRatioCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
		}

		/// <summary>
		/// WLimiter uses the same three-way pattern, through SendDetailWLimiterCom.
		/// </summary>
		private void WLimiter_ChangeRel(short value)
		{
			m_cna.SendDetailWLimiterCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
		}

		private void WLimiter_ChangeAbs(short value)
		{
			m_cna.SendDetailWLimiterCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
		}

		private void WLimiter_Clear()
		{
			m_cna.SendDetailWLimiterCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
		}

		/// <summary>
		/// BLimiter uses the same three-way pattern, through SendDetailBLimiterCom.
		/// </summary>
		private void BLimiter_ChangeRel(short value)
		{
			m_cna.SendDetailBLimiterCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
		}

		private void BLimiter_ChangeAbs(short value)
		{
			m_cna.SendDetailBLimiterCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
		}

		private void BLimiter_Clear()
		{
			m_cna.SendDetailBLimiterCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
		}

		/// <summary>
		/// KneeAperture adjusts the value through SendDetailKneeApertureCom. This is separate from
		/// the on/off switch sent by SendKneeAperture.
		/// </summary>
		private void KneeAperture_ChangeRel(short value)
		{
			m_cna.SendDetailKneeApertureCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
		}

		private void KneeAperture_ChangeAbs(short value)
		{
			m_cna.SendDetailKneeApertureCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
		}

		private void KneeAperture_Clear()
		{
			m_cna.SendDetailKneeApertureCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
		}

		/// <summary>
		/// Clears the ten analog settings after the user confirms; Cancel sends nothing. The two
		/// on/off switches are not touched.
		/// </summary>
		private void ClearPanel()
		{
			// Caption and message come from application resources, and FindResource throws if a
			// key is missing.
			string title = (string)Application.Current.FindResource("AllClearCaption");
			MessageBoxResult result = MessageBoxBlackWindow.Show((string)Application.Current.FindResource("AnalogClearPanelInquireMessage"), title, MessageBoxButton.OKCancel);
			if (result == MessageBoxResult.OK) {
				// Sends one clear at a time with an 18 ms pause between each. Ten commands with
				// nine pauses block the calling thread for about 162 ms.
				Level_Clear();
				Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

				Limiter_Clear();
				Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

				Crispening_Clear();
				Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

				LevelDep_Clear();
				Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

				HVRatio_Clear();
				Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

				Frequency_Clear();
				Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

				MixRatio_Clear();
				Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

				WLimiter_Clear();
				Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

				BLimiter_Clear();
				Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

				// No pause follows the last clear, since nothing is sent after it.
				KneeAperture_Clear();
			}
		}
	}
}
