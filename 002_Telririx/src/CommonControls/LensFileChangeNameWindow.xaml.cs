/*
 * A name editor that keeps only printable ASCII. Every text change strips other characters,
 * NameLen sets the length limit, and OK copies the text into LensName. Loading removes minimize
 * and maximize from the system menu.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;

namespace Telririx.CommonControls
{
	/// <summary>
	/// LensFileChangeNameWindow.xaml の相互作用ロジック
	/// </summary>
	public partial class LensFileChangeNameWindow : Window
	{
		public string LensName
		{
			// Returns the value last assigned or confirmed with OK; typing alone does not change
			// it.
			get { return m_LensName; }
			set
			{
				m_LensName = value;
				tbName.Text = m_LensName;
			}
		}

		public int NameLen
		{
			set
			{
				m_NameLen = value;
				// MaxLength limits typing and pasting, not text assigned through LensName.
				tbName.MaxLength = m_NameLen;
			}
		}

		String m_LensName = string.Empty;
		int m_NameLen = 16; //名称上限文字数

		public LensFileChangeNameWindow()
		{
			InitializeComponent();
			tbName.MaxLength = m_NameLen;
		}


		// SystemMenuを削除するAPI
		private const UInt32 MF_BYCOMMAND = 0x00000000;
		private const UInt32 SC_SIZE = 0xF000;
		private const UInt32 SC_MOVE = 0xF010;
		private const UInt32 SC_MINIMIZE = 0xF020;
		private const UInt32 SC_MAXIMIZE = 0xF030;
		private const UInt32 SC_CLOSE = 0xF060;
		private const UInt32 SC_RESTORE = 0xF120;

		[DllImport("USER32.DLL")]
		private static extern IntPtr GetSystemMenu(IntPtr hWnd, UInt32 bRevert);

		[DllImport("USER32.DLL")]
		private static extern UInt32 RemoveMenu(IntPtr hMenu, UInt32 nPosition, UInt32 wFlags);


		private void buttonOK_Click(object sender, RoutedEventArgs e)
		{
			m_LensName = tbName.Text;
			//画面を閉じる
			this.DialogResult = true;

		}

		private void tbName_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
		{
			tbName.AllowDrop = false;

			// Matches any character outside space to tilde, so "Lens\tA" becomes "LensA".
			System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"[^ -~]");

			if (regex.Match(tbName.Text).Success)
			{
				// Setting Text raises this handler again, but the second pass finds no match and
				// stops. The caret then moves to the end.
				tbName.Text = regex.Replace(tbName.Text, "");

				int locateCaret = tbName.Text.Length;
				tbName.Select(locateCaret, 0);
			}
		}

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			WindowInteropHelper wih = new System.Windows.Interop.WindowInteropHelper(this);

			if (null != wih)
			{
				// A bRevert of 0 returns the window's menu for editing. RemoveMenu with 0 flags
				// removes items by command id.
				IntPtr hMenu = GetSystemMenu(wih.Handle, 0);
				//最小化と最大化のメニューを削除する
				RemoveMenu(hMenu, SC_MINIMIZE, 0);
				RemoveMenu(hMenu, SC_MAXIMIZE, 0);
			}
		}
	}
}
