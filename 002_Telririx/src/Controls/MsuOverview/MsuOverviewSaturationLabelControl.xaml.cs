/*
 * Code-behind for the saturation label column; it only loads its two labels from XAML and has no
 * logic of its own.
 */
using System.Windows;
using System.Windows.Controls;

using Telririx.Common.CnaClassLibrary;
using Telririx.Common.OverviewIF;

namespace Telririx.Controls.MsuOverview
{
	/// <summary>
	/// MsuOverviewSaturationLabelControl.xaml の相互作用ロジック
	/// </summary>
	public partial class MsuOverviewSaturationLabelControl : UserControl
	{
		public MsuOverviewSaturationLabelControl()
		{
			this.InitializeComponent();
		}

	}
}
