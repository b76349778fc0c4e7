/*
 * Shows colour matrix captions in preset, user and multi groups; the multi group holds sixteen
 * identical Grids, arg1 to arg16, each a Path behind four labels.
 */
using System.Windows;
using System.Windows.Controls;

namespace Telririx.Controls.MsuSceneLabel
{
    /// -----------------------------------------------------------------------------
    /// <summary>
    /// Interaction logic for MsuSceneMatrixLabelControl.xaml
    /// </summary>
    /// -----------------------------------------------------------------------------
    public partial class MsuSceneMatrixLabelControl : UserControl
    {
        public MsuSceneMatrixLabelControl()
        {
            // Builds all of these elements in one pass.
            InitializeComponent();
        }
    }
}
