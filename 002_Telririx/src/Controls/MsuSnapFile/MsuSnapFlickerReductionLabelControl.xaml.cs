/*
 * Shows fixed captions for the nine flicker-reduction rows, in the panel's export order.
 */
using System.Windows;
using System.Windows.Controls;

namespace Telririx.Controls.MsuSnapFile
{
    public partial class MsuSnapFlickerReductionLabelControl : UserControl
    {
        public MsuSnapFlickerReductionLabelControl()
        {
            InitializeComponent();
        }
    }
}
