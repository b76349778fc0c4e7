/*
 * Shows gamma table captions as a heading label followed by four more labels, stacked vertically.
 */
using System.Windows;
using System.Windows.Controls;

namespace Telririx.Controls.MsuSceneLabel
{
    /// -----------------------------------------------------------------------------
    /// <summary>
    /// Interaction logic for MsuSceneGammaTableLabelControl.xaml
    /// </summary>
    /// -----------------------------------------------------------------------------
    public partial class MsuSceneGammaTableLabelControl : UserControl
    {
        public MsuSceneGammaTableLabelControl()
        {
            // Builds the elements and assigns lblGammaType and the other labels to their fields.
            InitializeComponent();
        }
    }
}
