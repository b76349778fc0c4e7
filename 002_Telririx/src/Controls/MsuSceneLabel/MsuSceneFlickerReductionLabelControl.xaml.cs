/*
 * Shows the flicker reduction captions as six labels stacked in markup; the class keeps no state
 * or logic of its own.
 */
using System.Windows;
using System.Windows.Controls;

namespace Telririx.Controls.MsuSceneLabel
{
    /// -----------------------------------------------------------------------------
    /// <summary>
    /// Interaction logic for MsuSceneFlickerReductionLabelControl.xaml
    /// </summary>
    /// -----------------------------------------------------------------------------
    public partial class MsuSceneFlickerReductionLabelControl : UserControl
    {
        public MsuSceneFlickerReductionLabelControl()
        {
            // Must run first: it builds the label tree and fills fields such as lblGain, which are
            // null until then.
            InitializeComponent();
        }
    }
}
