/*
 * Loads this control's markup: a vertical stack of nine empty named labels, one for each setting
 * row the panel exports.
 */
using Telririx.Common.OverviewIF;
using System.Windows;
using System.Windows.Controls;

namespace Telririx.Controls.MsuOverview
{
    public partial class MsuOverviewCameraConfigLabelControl : UserControl
    {
        public MsuOverviewCameraConfigLabelControl()
        {
            InitializeComponent();
        }
    }
}
