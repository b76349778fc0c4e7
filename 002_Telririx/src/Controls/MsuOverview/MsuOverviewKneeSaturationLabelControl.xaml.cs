/*
 * Code-behind for a view of two labels, the knee saturation switch text above the level text; it
 * only loads its markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// MsuOverviewKneeSaturationLabelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuOverviewKneeSaturationLabelControl : UserControl
    {
        public MsuOverviewKneeSaturationLabelControl()
        {
            InitializeComponent();
        }
    }
}
