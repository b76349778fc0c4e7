/*
 * Shows the two fixed captions, LENS and Digital, and only loads its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;
using Telririx.Common;
using Telririx.Common.CommandPanelIF;

namespace Telririx.Controls.MsuOverview {
	/// <summary>
	/// MsuOverviewExtenderLabelControl.xaml の相互作用ロジック
	/// </summary>
	public partial class MsuOverviewExtenderLabelControl: UserControl {
		public MsuOverviewExtenderLabelControl()
		{
			InitializeComponent();
		}

	}
}
