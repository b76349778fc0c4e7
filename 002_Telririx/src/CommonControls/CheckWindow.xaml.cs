/*
 * A modal dialog with a message, a checkbox and two buttons. Callers set the texts through
 * write-only properties, show the dialog, then read CheckBoxIsChecked. The left button's handler
 * sets DialogResult to true.
 */
using System.Windows;

namespace Telririx.CommonControls
{
	/// <summary>
	/// CheckWindow.xaml の相互作用ロジック
	/// </summary>
	public partial class CheckWindow : Window
	{
		public string MessageText
		{
			set { tbkMessage.Text = value; }
		}

		public string CheckBoxMessage
		{
			set { cbCheck.Content = value; }
		}

		public bool CheckBoxIsChecked
		{
			get 
			{ 
				// An indeterminate checkbox reads as unchecked.
				if (cbCheck.IsChecked == null)
				{
					return false;
				}
				else
				{
					return cbCheck.IsChecked.Value;
				}
			}
			set { cbCheck.IsChecked = value; }
		}

		public string LeftButtonContent
		{
			set { btnLeft.Content = value; }
		}

		public string RightButtonContent
		{
			set { btnRight.Content = value; }
		}

		public CheckWindow()
		{
			InitializeComponent();
		}

		private void btnLeft_Click(object sender, RoutedEventArgs e)
		{
			this.DialogResult = true;
		}
	}
}
