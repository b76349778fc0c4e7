/*
 * Shows the fixed column of gamma row labels, from the Gamma heading down to Blue, built entirely
 * by its XAML.
 */
using System.Windows.Controls;

namespace Telririx.Controls.MsuOverviewAbsolute
{
    /// <summary>
    /// Interaction logic for MsuOverviewAbsoluteGammaLabelControl.xaml
    /// </summary>
    public partial class MsuOverviewAbsoluteGammaLabelControl : UserControl
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MsuOverviewAbsoluteGammaLabelControl()
        {
            this.InitializeComponent();
        }
    }
}
