/*
 * Shows the gamma captions as six stacked labels, from step through master and each colour
 * channel.
 */
using System.Windows;
using System.Windows.Controls;

namespace Telririx.Controls.MsuSceneLabel
{
    /// -----------------------------------------------------------------------------
    /// <summary>
    /// Interaction logic for MsuSceneGammaLabelControl.xaml
    /// </summary>
    /// -----------------------------------------------------------------------------
    public partial class MsuSceneGammaLabelControl : UserControl
    {
        public MsuSceneGammaLabelControl()
        {
            // Parses the markup; the named labels stay null before this call.
            InitializeComponent();
        }
    }
}
