/*
 * Loads the fixed captions for the on/off row and the Master row from its markup. The code-behind
 * does nothing beyond InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using Telririx.Common;
using Telririx.Common.MsuConverter;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.OverviewIF;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// MsuOverviewSDGammaLabelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuOverviewSDGammaLabelControl : UserControl
    {
        public MsuOverviewSDGammaLabelControl()
        {
            InitializeComponent();
        }
    }
}
