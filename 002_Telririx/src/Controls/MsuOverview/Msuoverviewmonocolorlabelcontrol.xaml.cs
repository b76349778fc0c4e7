/*
 * Code-behind for a column of three labels for mono color, saturation and hue; it only loads its
 * XAML layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// MsuOverviewMonoColorLabelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuOverviewMonoColorLabelControl : UserControl
    {
        public MsuOverviewMonoColorLabelControl()
        {
            InitializeComponent();
        }
    }
}
