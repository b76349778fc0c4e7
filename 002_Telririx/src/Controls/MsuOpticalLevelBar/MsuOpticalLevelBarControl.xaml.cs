/*
 * Paints an eight-segment level display from an OpticalLevelValue. Setting the Level dependency
 * property triggers a callback that colours the segments from top to bottom: two warning, three
 * caution and three OK. For each segment, a field value of 0 selects the disconnect brush, 1
 * selects the group's off brush and 2 selects its on brush. Any other value leaves that segment's
 * colour unchanged.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using Telririx.Common.MsuConverter;

namespace Telririx.Controls.MsuOpticalLevelBar
{
	public partial class MsuOpticalLevelBarControl : UserControl {
		#region コンストラクタ
		
		public MsuOpticalLevelBarControl()
		{
			InitializeComponent();
		}
		
		#endregion
		#region Fine属性
		
		//=========================================
		// Level DependencyProperty
		//=========================================
		public static readonly DependencyProperty
		LevelProperty = DependencyProperty.Register(
			"Level",
			typeof(OpticalLevelValue),
			typeof(MsuOpticalLevelBarControl),
			new PropertyMetadata(OnLevelChanged));
		
		/// <summary>
		/// The metadata gives no default, so Level starts as null and the segments keep their
		/// markup look until a value is set. Assigning a value that WPF treats as equal to the
		/// current one raises no callback, so changing fields inside the current object does not
		/// repaint the segments.
		/// </summary>
		private static void OnLevelChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args) {
			MsuOpticalLevelBarControl ctrl = (MsuOpticalLevelBarControl)obj;
			OpticalLevelValue data = (OpticalLevelValue)obj.GetValue(LevelProperty);
			// A null Level leaves every segment as it was, rather than clearing it.
			if (data == null) {
				return;
			}
			// For example, w1 = 2 paints Warn1 with LevelWarningOnBrush, and w1 = 3 matches no
			// case, so Warn1 keeps its previous colour. Each brush is looked up in the application
			// resources on every change, and a missing key throws.
			switch(data.w1) {
				case 0:
					ctrl.Warn1.Background = (SolidColorBrush)Application.Current.FindResource("LevelDisconnectBrush");
					break;
				case 1:
					ctrl.Warn1.Background = (SolidColorBrush)Application.Current.FindResource("LevelWarningOffBrush");
					break;
				case 2:
					ctrl.Warn1.Background = (SolidColorBrush)Application.Current.FindResource("LevelWarningOnBrush");
					break;
			}
			switch(data.w2) {
				case 0:
					ctrl.Warn2.Background = (SolidColorBrush)Application.Current.FindResource("LevelDisconnectBrush");
					break;
				case 1:
					ctrl.Warn2.Background = (SolidColorBrush)Application.Current.FindResource("LevelWarningOffBrush");
					break;
				case 2:
					ctrl.Warn2.Background = (SolidColorBrush)Application.Current.FindResource("LevelWarningOnBrush");
					break;
			}
			// The three caution segments use the Care brush pair, with the same 0, 1 and 2
			// meanings.
			switch(data.c1) {
				case 0:
					ctrl.Care1.Background = (SolidColorBrush)Application.Current.FindResource("LevelDisconnectBrush");
					break;
				case 1:
					ctrl.Care1.Background = (SolidColorBrush)Application.Current.FindResource("LevelCareOffBrush");
					break;
				case 2:
					ctrl.Care1.Background = (SolidColorBrush)Application.Current.FindResource("LevelCareOnBrush");
					break;
			}
			switch(data.c2) {
				case 0:
					ctrl.Care2.Background = (SolidColorBrush)Application.Current.FindResource("LevelDisconnectBrush");
					break;
				case 1:
					ctrl.Care2.Background = (SolidColorBrush)Application.Current.FindResource("LevelCareOffBrush");
					break;
				case 2:
					ctrl.Care2.Background = (SolidColorBrush)Application.Current.FindResource("LevelCareOnBrush");
					break;
			}
			switch(data.c3) {
				case 0:
					ctrl.Care3.Background = (SolidColorBrush)Application.Current.FindResource("LevelDisconnectBrush");
					break;
				case 1:
					ctrl.Care3.Background = (SolidColorBrush)Application.Current.FindResource("LevelCareOffBrush");
					break;
				case 2:
					ctrl.Care3.Background = (SolidColorBrush)Application.Current.FindResource("LevelCareOnBrush");
					break;
			}
			// The three OK segments use the Ok brush pair. Ok3 is the bottom row.
			switch(data.o1) {
				case 0:
					ctrl.Ok1.Background = (SolidColorBrush)Application.Current.FindResource("LevelDisconnectBrush");
					break;
				case 1:
					ctrl.Ok1.Background = (SolidColorBrush)Application.Current.FindResource("LevelOkOffBrush");
					break;
				case 2:
					ctrl.Ok1.Background = (SolidColorBrush)Application.Current.FindResource("LevelOkOnBrush");
					break;
			}
			switch(data.o2) {
				case 0:
					ctrl.Ok2.Background = (SolidColorBrush)Application.Current.FindResource("LevelDisconnectBrush");
					break;
				case 1:
					ctrl.Ok2.Background = (SolidColorBrush)Application.Current.FindResource("LevelOkOffBrush");
					break;
				case 2:
					ctrl.Ok2.Background = (SolidColorBrush)Application.Current.FindResource("LevelOkOnBrush");
					break;
			}
			switch(data.o3) {
				case 0:
					ctrl.Ok3.Background = (SolidColorBrush)Application.Current.FindResource("LevelDisconnectBrush");
					break;
				case 1:
					ctrl.Ok3.Background = (SolidColorBrush)Application.Current.FindResource("LevelOkOffBrush");
					break;
				case 2:
					ctrl.Ok3.Background = (SolidColorBrush)Application.Current.FindResource("LevelOkOnBrush");
					break;
			}
		}
		
		#endregion
	}
}
