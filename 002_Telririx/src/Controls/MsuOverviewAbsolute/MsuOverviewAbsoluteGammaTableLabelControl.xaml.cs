/*
 * Code-behind for the row labels beside the gamma table; it only loads its markup.
 */
using System.Windows.Controls;

namespace Telririx.Controls.MsuOverviewAbsolute
{
    /// <summary>
    /// Row labels for the gamma table
    /// </summary>
    public partial class MsuOverviewAbsoluteGammaTableLabelControl : UserControl
    {
        public MsuOverviewAbsoluteGammaTableLabelControl()
        {
            InitializeComponent();
        }
    }
}
