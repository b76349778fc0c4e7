/*
 * Shows the three low-key saturation captions stacked vertically: on/off, range, then saturation.
 */
using System.Windows;
using System.Windows.Controls;

namespace Telririx.Controls.MsuSceneLabel
{
    /// -----------------------------------------------------------------------------
    /// <summary>
    /// Interaction logic for MsuSceneLowKeySaturationLabelControl.xaml
    /// </summary>
    /// -----------------------------------------------------------------------------
    public partial class MsuSceneLowKeySaturationLabelControl : UserControl
    {
        public MsuSceneLowKeySaturationLabelControl()
        {
            // Builds the labels and assigns lblRange and the others to their fields.
            InitializeComponent();
        }
    }
}
