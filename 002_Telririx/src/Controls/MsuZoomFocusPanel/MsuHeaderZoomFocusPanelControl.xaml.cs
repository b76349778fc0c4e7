/*
 * Drives one header button that shows and toggles remote zoom/focus control for the camera
 * selected on the msu object. Initialize must run first: it stores the Cnalib, creates a 10 ms
 * timer and binds MsuCameraNo from msu. Each camera change then starts that timer, and its tick
 * passes the latest number to SetCameraNo. SetCameraNo rebinds the button's Style and IsEnabled to
 * that camera's entry in CnaValueArray. A press sends the remote command through Cnalib, on click
 * or on mouse down as the application's ButtonTrigger chooses.
 */
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
namespace Telririx.Controls.MsuZoomFocusPanel {
	/// <summary>
	/// MsuHeaderZoomFocusPanelControl.xaml の相互作用ロジック
	/// </summary>
	public partial class MsuHeaderZoomFocusPanelControl : UserControl, ICommandPanel {
		/// <summary>
		/// The default of -1 means no camera. The callback uses m_cameraChangeTimer, and Initialize
		/// creates that timer before it sets the binding that can fire the callback.
		/// </summary>
		public static readonly DependencyProperty CameraNoProperty = DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuHeaderZoomFocusPanelControl), new PropertyMetadata(-1, new PropertyChangedCallback(MsuHeaderZoomFocusPanelControl.OnCameraNoChanged)));
		int m_cameraNo = -1;
		Cnalib m_cna;
		object m_msu;
		System.Windows.Threading.DispatcherTimer m_cameraChangeTimer;
		public MsuHeaderZoomFocusPanelControl() {
			InitializeComponent();
		}
		public void Initialize(Cnalib cna, object msu) {
			m_cna = cna;
			m_msu = msu;
			m_cameraChangeTimer = new System.Windows.Threading.DispatcherTimer();
			m_cameraChangeTimer.Tick += new System.EventHandler(CameraChangeTimer_Tick);
			m_cameraChangeTimer.Interval = System.TimeSpan.FromMilliseconds(10);
			Binding binding = new Binding("MsuCameraNo");
			binding.Source = m_msu;
			binding.Mode = BindingMode.OneWay;
			BindingOperations.SetBinding(this, MsuHeaderZoomFocusPanelControl.CameraNoProperty, binding);
			// The button stays disabled until SetCameraNo receives a number of 0 or more and binds
			// IsEnabled.
			btnZoomFocusActive.IsEnabled = false;
		}
		public Cnalib GetCna() { return m_cna; }
		public string GetPanelName() { return "Zoom/Focus"; }
		public PanelId GetPanelId() { return PanelId.PI_ZOOM_FOCUS; }
		public int GetCameraNo() { return m_cameraNo; }
		private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args) {
			MsuHeaderZoomFocusPanelControl me = (MsuHeaderZoomFocusPanelControl)obj;
			int cameraNo = (int)obj.GetValue(CameraNoProperty);
			// Tag is overwritten on every change, so the tick only sees the most recent camera
			// number.
			me.m_cameraChangeTimer.Tag = cameraNo;
			me.m_cameraChangeTimer.Start();
		}
		private void CameraChangeTimer_Tick(object sender, System.EventArgs e) {
			System.Windows.Threading.DispatcherTimer timer = sender as System.Windows.Threading.DispatcherTimer;
			// The timer is stopped first so that one change leads to one SetCameraNo call.
			timer.Stop();
			int cameraNo = (int)(timer.Tag);
			SetCameraNo(cameraNo);
		}
		private void SetCameraNo(int cameraNo) {
			m_cameraNo = cameraNo;
			// Old bindings are cleared so the button stops following the previous camera. For a
			// negative number nothing new is bound.
			if (BindingOperations.IsDataBound(btnZoomFocusActive, StyleProperty)) {
				BindingOperations.ClearBinding(btnZoomFocusActive, StyleProperty);
			}
			if (BindingOperations.IsDataBound(btnZoomFocusActive, IsEnabledProperty)) {
				BindingOperations.ClearBinding(btnZoomFocusActive, IsEnabledProperty);
			}
			if (m_cameraNo >= 0) {
				Binding styl = new Binding("ZoomFocusActive");
				styl.Source = m_cna.CnaValueArray[m_cameraNo];
				styl.Mode = BindingMode.OneWay;
				styl.Converter = new Telririx.Common.MsuConverter.CnaBoolValueToBlueCustomButtonStyleConverter();
				BindingOperations.SetBinding(btnZoomFocusActive, StyleProperty, styl);
				// IsEnabled is computed by EnableMultiValueConverter from six properties of the
				// same camera entry. A change in any one of them re-evaluates it.
				MultiBinding multiBinding = new MultiBinding();
				multiBinding.Bindings.Add(new Binding("Connect") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
				multiBinding.Bindings.Add(new Binding("CameraPower") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
				multiBinding.Bindings.Add(new Binding("ReservePanelActive") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
				multiBinding.Bindings.Add(new Binding("Parallel") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
				multiBinding.Bindings.Add(new Binding("ReserveIrisMbActive") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
				multiBinding.Bindings.Add(new Binding("ZoomFocusActive") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
				multiBinding.Converter = new Telririx.Common.MsuConverter.EnableMultiValueConverter();
				multiBinding.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(btnZoomFocusActive, IsEnabledProperty, multiBinding);
			}
		}
		private void btnZoomFocusActive_Click(object sender, RoutedEventArgs e) {
			// Click and PreviewMouseLeftButtonDown both lead here, but ButtonTrigger lets only one
			// of them act, so one press sends the command once.
			if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Click) {
				SendZoomFocusActive();
			}
		}
		private void btnZoomFocusActive_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
			if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Down) {
				SendZoomFocusActive();
			}
		}
		private void SendZoomFocusActive() {
			if (m_cna.AllOn) {
				// The command is sent only when a camera is selected and its ZoomFocusActive value
				// is valid. The third argument is the inverse of that value, so true is sent when
				// the value is false.
				if ((m_cameraNo >= 0) && (m_cna.CnaValueArray[m_cameraNo].ZoomFocusActive.m_valid)) {
					m_cna.SendFocusZoomRemoteCom(true, CommandModifier.CM_ABS, !(m_cna.CnaValueArray[m_cameraNo].ZoomFocusActive.m_value), false);
				}
			} else {
				// Without AllOn, a fixed call with CommandModifier.CM_REL is made, and the
				// selected camera is not checked.
				m_cna.SendFocusZoomRemoteCom(false, CommandModifier.CM_REL, false, false);
			}
		}
	}
}
