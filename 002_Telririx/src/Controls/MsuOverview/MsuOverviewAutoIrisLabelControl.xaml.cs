/*
 * Code-behind whose constructor builds the labels declared in the markup.
 */
using System.Windows.Controls;

namespace Telririx.Controls.MsuOverview {

	public partial class MsuOverviewAutoIrisLabelControl : UserControl {
		public MsuOverviewAutoIrisLabelControl() {
			// Until this runs, the named label fields are null.
			InitializeComponent();
		}
	}
}
