/*
 * Code-behind that only builds the panel; all labels and markers come from the XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Telririx.Controls.MsuSnapFile
{
    /// <summary>
    /// Interaction logic for MsuSnapSDMatrixLabelControl.xaml
    /// </summary>
    public partial class MsuSnapSDMatrixLabelControl : UserControl
    {
        public MsuSnapSDMatrixLabelControl()
        {
            // Loads the markup and assigns the named elements; until it runs, those fields are
            // null.
            InitializeComponent();
        }
    }
}
