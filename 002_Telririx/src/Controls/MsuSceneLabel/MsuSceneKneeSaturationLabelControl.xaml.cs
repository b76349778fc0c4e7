/*
 * Shows the two knee saturation captions, an on/off label above a value label, stacked vertically.
 */
using System.Windows;
using System.Windows.Controls;

namespace Telririx.Controls.MsuSceneLabel
{
    /// -----------------------------------------------------------------------------
    /// <summary>
    /// Interaction logic for MsuSceneKneeSaturationLabelControl.xaml
    /// </summary>
    /// -----------------------------------------------------------------------------
    public partial class MsuSceneKneeSaturationLabelControl : UserControl
    {
        public MsuSceneKneeSaturationLabelControl()
        {
            // Creates both labels from markup; lblKneeSat is null before this runs.
            InitializeComponent();
        }
    }
}
