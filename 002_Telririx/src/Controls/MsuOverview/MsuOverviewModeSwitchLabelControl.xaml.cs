/*
 * Code-behind for a vertical stack of five empty status labels; it only loads the XAML layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// Interaction logic for MsuOverviewModeSwitchLabelControl.xaml
    /// </summary>
    public partial class MsuOverviewModeSwitchLabelControl : UserControl
    {
        public MsuOverviewModeSwitchLabelControl()
        {
            // The named label fields stay null until this call returns.
            InitializeComponent();
        }
    }
}
