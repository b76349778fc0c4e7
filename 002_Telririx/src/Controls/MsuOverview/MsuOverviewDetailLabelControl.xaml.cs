/*
 * Code-behind for a panel of row labels, one per detail setting, with no logic beyond loading its
 * markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Telririx.Controls.MsuOverview
{
	/// <summary>
	/// MsuOverviewDetailLabelControl.xaml の相互作用ロジック
	/// </summary>
	public partial class MsuOverviewDetailLabelControl : UserControl
	{
		public MsuOverviewDetailLabelControl()
		{
			this.InitializeComponent();
		}
	}
}
