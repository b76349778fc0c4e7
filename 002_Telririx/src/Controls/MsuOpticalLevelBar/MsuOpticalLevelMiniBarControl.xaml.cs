/*
 * Colours the eight stacked segments of a small level indicator (two warning, three caution and
 * three OK) from one OpticalLevelValue. The value arrives through the Level dependency property,
 * and its change callback repaints every segment. Each segment's background is a brush looked up
 * by key in the application resources. A state of 0 picks the shared disconnect brush, while 1 and
 * 2 pick that segment group's off and on brushes.
 */
namespace Telririx.Controls.MsuOpticalLevelBar
{
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Media;
	using Telririx.Common.MsuConverter;

	/// <summary>
	/// MsuOpticalLevelMiniBarControl.xaml の相互作用ロジック
	/// </summary>
	public partial class MsuOpticalLevelMiniBarControl : UserControl
	{
		/// <summary>
		/// MsuOpticalLevelMiniBarControlクラスのインスタンスを初期化します。
		/// </summary>
		public MsuOpticalLevelMiniBarControl()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Runs on every change of Level and recolours all eight segments from the new value in one
		/// pass. Each of the eight fields (w1, w2, c1 to c3, o1 to o3) drives its own label.
		/// FindResource throws if a brush key is missing from the application resources.
		/// </summary>
		private static void OnLevelChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{
			MsuOpticalLevelMiniBarControl control = (MsuOpticalLevelMiniBarControl)obj;
			// Reading the property again gives the same new value the change arguments carry.
			OpticalLevelValue level = (OpticalLevelValue)obj.GetValue(LevelProperty);

			// A null level leaves every segment as it was painted last time. Before any value
			// arrives, that is the unset background from the markup.
			if (level == null)
			{
				return;
			}
			// Warn1 ====================================================================================================
			switch (level.w1)
			{
				// A state outside 0 to 2 matches no case, so that segment keeps its previous
				// brush. For example, w1 = 2 paints Warn1 with LevelWarningOnBrush.
				case 0: control.Warn1.Background = (SolidColorBrush)Application.Current.FindResource("LevelDisconnectBrush"); break;
				case 1: control.Warn1.Background = (SolidColorBrush)Application.Current.FindResource("LevelWarningOffBrush"); break;
				case 2: control.Warn1.Background = (SolidColorBrush)Application.Current.FindResource("LevelWarningOnBrush"); break;
			}
			// Warn2 ====================================================================================================
			switch (level.w2)
			{
				case 0: control.Warn2.Background = (SolidColorBrush)Application.Current.FindResource("LevelDisconnectBrush"); break;
				case 1: control.Warn2.Background = (SolidColorBrush)Application.Current.FindResource("LevelWarningOffBrush"); break;
				case 2: control.Warn2.Background = (SolidColorBrush)Application.Current.FindResource("LevelWarningOnBrush"); break;
			}
			// Care1 ====================================================================================================
			switch (level.c1)
			{
				case 0: control.Care1.Background = (SolidColorBrush)Application.Current.FindResource("LevelDisconnectBrush"); break;
				case 1: control.Care1.Background = (SolidColorBrush)Application.Current.FindResource("LevelCareOffBrush"); break;
				case 2: control.Care1.Background = (SolidColorBrush)Application.Current.FindResource("LevelCareOnBrush"); break;
			}
			// Care2 ====================================================================================================
			switch (level.c2)
			{
				case 0: control.Care2.Background = (SolidColorBrush)Application.Current.FindResource("LevelDisconnectBrush"); break;
				case 1: control.Care2.Background = (SolidColorBrush)Application.Current.FindResource("LevelCareOffBrush"); break;
				case 2: control.Care2.Background = (SolidColorBrush)Application.Current.FindResource("LevelCareOnBrush"); break;
			}
			// Care3 ====================================================================================================
			switch (level.c3)
			{
				case 0: control.Care3.Background = (SolidColorBrush)Application.Current.FindResource("LevelDisconnectBrush"); break;
				case 1: control.Care3.Background = (SolidColorBrush)Application.Current.FindResource("LevelCareOffBrush"); break;
				case 2: control.Care3.Background = (SolidColorBrush)Application.Current.FindResource("LevelCareOnBrush"); break;
			}
			// Ok1 ======================================================================================================
			switch (level.o1)
			{
				case 0: control.Ok1.Background = (SolidColorBrush)Application.Current.FindResource("LevelDisconnectBrush"); break;
				case 1: control.Ok1.Background = (SolidColorBrush)Application.Current.FindResource("LevelOkOffBrush"); break;
				case 2: control.Ok1.Background = (SolidColorBrush)Application.Current.FindResource("LevelOkOnBrush"); break;
			}
			// Ok2 ======================================================================================================
			switch (level.o2)
			{
				case 0: control.Ok2.Background = (SolidColorBrush)Application.Current.FindResource("LevelDisconnectBrush"); break;
				case 1: control.Ok2.Background = (SolidColorBrush)Application.Current.FindResource("LevelOkOffBrush"); break;
				case 2: control.Ok2.Background = (SolidColorBrush)Application.Current.FindResource("LevelOkOnBrush"); break;
			}
			// Ok3 ======================================================================================================
			switch (level.o3)
			{
				case 0: control.Ok3.Background = (SolidColorBrush)Application.Current.FindResource("LevelDisconnectBrush"); break;
				case 1: control.Ok3.Background = (SolidColorBrush)Application.Current.FindResource("LevelOkOffBrush"); break;
				case 2: control.Ok3.Background = (SolidColorBrush)Application.Current.FindResource("LevelOkOnBrush"); break;
			}
		}


		/// <summary>
		/// Registered with no default value, so Level starts as null. Nothing is painted until a
		/// non-null value is set, either by binding or by SetValue, since no CLR wrapper exists.
		/// </summary>
		public static readonly DependencyProperty LevelProperty =
			DependencyProperty.Register("Level",
			typeof(OpticalLevelValue),
			typeof(MsuOpticalLevelMiniBarControl),
			new PropertyMetadata(
				new PropertyChangedCallback(OnLevelChanged)
			)
		);
	}
}
