/*
 * Shows the single master gain caption as one label alone in a Grid.
 */
using System.Windows;
using System.Windows.Controls;

namespace Telririx.Controls.MsuSceneLabel
{
    /// -----------------------------------------------------------------------------
    /// <summary>
    /// Interaction logic for MsuSceneMasterGainLabelControl.xaml
    /// </summary>
    /// -----------------------------------------------------------------------------
    public partial class MsuSceneMasterGainLabelControl : UserControl
    {
        public MsuSceneMasterGainLabelControl()
        {
            // Loads the markup and sets lblMasterGain; reading it before this call gives null.
            InitializeComponent();
        }
    }
}
