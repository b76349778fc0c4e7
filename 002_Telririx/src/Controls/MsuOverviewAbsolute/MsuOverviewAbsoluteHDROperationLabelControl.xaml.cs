/*
 * Code-behind for the fixed label column of the HDR overview: the constructor only loads the XAML,
 * which stacks the row captions and their Path markers vertically.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using Telririx.Msupc1;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.OverviewIF;

namespace Telririx.Controls.MsuOverviewAbsolute
{
    /// <summary>
    /// MsuOverviewAbsoluteHDROperationLabelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuOverviewAbsoluteHDROperationLabelControl : UserControl
    {
        public MsuOverviewAbsoluteHDROperationLabelControl()
        {
            InitializeComponent();
        }
    }
}
