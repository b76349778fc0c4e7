/*
 * Side label column for the filter section; the constructor only loads the XAML, which stacks four
 * fixed filter names.
 */
namespace Telririx.Controls.MsuOverview
{
    using System.Windows;
    using System.Windows.Controls;
    /// <summary>
    /// MsuOverviewOpticalFilterLabelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuOverviewOpticalFilterLabelControl : UserControl
    {
        public MsuOverviewOpticalFilterLabelControl()
        {
            InitializeComponent();
        }
    }
}
