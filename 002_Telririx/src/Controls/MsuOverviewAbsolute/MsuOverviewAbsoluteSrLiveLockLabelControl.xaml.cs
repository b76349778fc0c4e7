/*
 * Hosts the fixed "SR Live Lock" caption label defined in the markup; the constructor only loads
 * that markup, and the control keeps no state or behavior of its own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Telririx.Common.OverviewIF;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;

namespace Telririx.Controls.MsuOverviewAbsolute
{
    /// <summary>
    /// SR Live Lock
    /// </summary>
    public partial class MsuOverviewAbsoluteSrLiveLockLabelControl : System.Windows.Controls.UserControl
    {
        public MsuOverviewAbsoluteSrLiveLockLabelControl()
        {
            this.InitializeComponent();
        }
    }
}
