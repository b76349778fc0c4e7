/*
 * Code-behind for a fixed column of gamma type labels; it only loads the XAML layout.
 */
using System.Windows.Controls;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// MsuOverviewGammaTableLabelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuOverviewGammaTableLabelControl : UserControl
    {
        public MsuOverviewGammaTableLabelControl()
        {
            InitializeComponent();
        }
    }
}
