/*
 * Code-behind for the knee label block; it only loads the XAML stack of row labels and paths.
 */
using System.Windows;
using System.Windows.Controls;

namespace Telririx.Controls.MsuOverviewAbsolute
{
	/// <summary>
	/// MsuOverviewAbsoluteKneeLabelControl.xaml の相互作用ロジック
	/// </summary>
	public partial class MsuOverviewAbsoluteKneeLabelControl : UserControl
	{
		public MsuOverviewAbsoluteKneeLabelControl()
		{
			InitializeComponent();
		}
	}
}
