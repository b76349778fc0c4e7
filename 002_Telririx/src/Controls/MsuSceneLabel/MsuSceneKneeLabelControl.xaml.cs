/*
 * Shows knee captions in four groups; each Grid draws a Path behind a label stack, because Grid
 * children without a row or column share one cell.
 */
using System.Windows;
using System.Windows.Controls;

namespace Telririx.Controls.MsuSceneLabel
{
    /// -----------------------------------------------------------------------------
    /// <summary>
    /// Interaction logic for MsuSceneKneeLabelControl.xaml
    /// </summary>
    /// -----------------------------------------------------------------------------
    public partial class MsuSceneKneeLabelControl : UserControl
    {
        public MsuSceneKneeLabelControl()
        {
            // Connects pathPoint and every label to its field.
            InitializeComponent();
        }
    }
}
