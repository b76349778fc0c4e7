/*
 * A format picker for broadcast video formats. The caller assigns BCFormat, which checks the
 * matching radio button, then shows the window. After OK, the caller reads BCFormat back;
 * btnOk_Click rebuilds it from the checked button before setting DialogResult to true.
 */
using System.Windows;
using Telririx.Common.CnaClassLibrary;
using Telririx.CommonControls;


namespace Telririx.CommonControls
{
	/// <summary>
	/// FilePropertyWindow.xaml の相互作用ロジック
	/// </summary>
	public partial class FilePropertyWindow : Window
	{
		/// <summary>
		/// The initializer bypasses the setter, so no radio button is checked until BCFormat is
		/// assigned.
		/// </summary>
		private CHU_BloadCastFormatType m_Format = CHU_BloadCastFormatType.BCF_1080_59I;

		public CHU_BloadCastFormatType BCFormat
		{
			get { return m_Format; }
			set
			{
				m_Format = value;
				// All buttons share one GroupName, so checking one unchecks the others. Values not
				// listed fall to 1080/59.94i.
				switch (m_Format)
				{
					case CHU_BloadCastFormatType.BCF_1080_50I:
						rdo1080_50i.IsChecked = true;
						break;
					case CHU_BloadCastFormatType.BCF_1080_29P:
						rdo1080_29p.IsChecked = true;
						break;
					case CHU_BloadCastFormatType.BCF_1080_25P:
						rdo1080_25p.IsChecked = true;
						break;
					case CHU_BloadCastFormatType.BCF_1080_23P:
						rdo1080_23p.IsChecked = true;
						break;
					case CHU_BloadCastFormatType.BCF_1080_59P:
						rdo1080_59p.IsChecked = true;
						break;
					case CHU_BloadCastFormatType.BCF_1080_50P:
						rdo1080_50p.IsChecked = true;
						break;
					case CHU_BloadCastFormatType.BCF_NTSC_59I:
						rdoNTSC_59i.IsChecked = true;
						break;
					case CHU_BloadCastFormatType.BCF_PAL_50I:
						rdoPAL_50i.IsChecked = true;
						break;
					default:
						rdo1080_59i.IsChecked = true;
						break;
				}
			}
		}

		public FilePropertyWindow()
		{
			InitializeComponent();
		}

		private void btnOk_Click(object sender, RoutedEventArgs e)
		{
			// The order of these checks does not matter, since at most one button in the group is
			// checked.
			if (rdo1080_50i.IsChecked.Value == true)
			{
				// Assigning through the property also re-checks the same button, which leaves the
				// display unchanged.
				BCFormat = CHU_BloadCastFormatType.BCF_1080_50I;
			}
			else if (rdo1080_25p.IsChecked.Value == true)
			{
				BCFormat = CHU_BloadCastFormatType.BCF_1080_25P;
			}
			else if (rdo1080_23p.IsChecked.Value == true)
			{
				BCFormat = CHU_BloadCastFormatType.BCF_1080_23P;
			}
			else if (rdo1080_29p.IsChecked.Value == true)
			{
				BCFormat = CHU_BloadCastFormatType.BCF_1080_29P;
			}
			else if (rdo1080_59p.IsChecked.Value == true)
			{
				BCFormat = CHU_BloadCastFormatType.BCF_1080_59P;
			}
			else if (rdo1080_50p.IsChecked.Value == true)
			{
				BCFormat = CHU_BloadCastFormatType.BCF_1080_50P;
			}
			else if (rdoNTSC_59i.IsChecked.Value == true)
			{
				BCFormat = CHU_BloadCastFormatType.BCF_NTSC_59I;
			}
			else if (rdoPAL_50i.IsChecked.Value == true)
			{
				BCFormat = CHU_BloadCastFormatType.BCF_PAL_50I;
			}
			else
			{
				// With nothing checked, as when BCFormat was never set, the result is 1080/59.94i.
				BCFormat = CHU_BloadCastFormatType.BCF_1080_59I;
			}
			//画面を閉じる
			this.DialogResult = true;
		}
	}
}
