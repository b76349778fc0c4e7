/*
 * Code-behind for the fixed column of row labels; it only loads its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace Telririx.Controls.MsuOverview
{
  public partial class MsuOverviewHDROperationLabelControl : UserControl
  {
    public MsuOverviewHDROperationLabelControl()
    {
      InitializeComponent();
    }
  }
}
