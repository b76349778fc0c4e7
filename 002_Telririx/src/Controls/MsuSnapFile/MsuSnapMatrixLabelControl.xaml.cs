/*
 * Code-behind that only loads the matrix panel declared in the markup, holding no logic of its
 * own.
 */
using System.Windows.Controls;

namespace Telririx.Controls.MsuSnapFile
{
	/// <summary>
	/// MsuSnapMatrixLabelControl.xaml の相互作用ロジック
	/// </summary>
	public partial class MsuSnapMatrixLabelControl : UserControl
	{
		public MsuSnapMatrixLabelControl()
		{
			// The markup's named labels and markers stay null until this call loads it.
			InitializeComponent();
		}
	}
}
