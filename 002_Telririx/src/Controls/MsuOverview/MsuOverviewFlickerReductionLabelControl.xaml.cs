/*
 * Code-behind for the row-label control; it only loads the labels declared in its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace Telririx.Controls.MsuOverview
{
	/// <summary>
	/// MsuOverviewFlickerReductionLabelControl.xaml の相互作用ロジック
	/// </summary>
	public partial class MsuOverviewFlickerReductionLabelControl : UserControl
	{
        public MsuOverviewFlickerReductionLabelControl()
        {
            InitializeComponent();
        }
	}
}
