/*
 * The base of the file dialogs with an added panel (CnaCamFileDialogControl, SrLiveMetadataFileDialogControl).
 * ShowDialog opens the Win32 (not the upgraded) open/save dialog, puts this control into it at
 * FileDlgStartLocation once the dialog is idle, and tells of file and folder changes.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

using Win32Types;

namespace FileDialogEx
{
	/// <summary>
	/// 追加ウィンドウ付きファイル選択ダイアログ
	/// </summary>
	public class FileDialogControlEx : UserControl
	{
		/// <summary>
		/// ウィンドウハンドルの IWin32Window 化
		/// </summary>
		public class WindowWrapper : IWin32Window
		{
			/// <summary>
			/// Raw handle that Handle returns unchanged, so a bare HWND can be passed where
			/// WinForms expects an IWin32Window.
			/// </summary>
			private IntPtr m_hwnd;

			public WindowWrapper(IntPtr handle)
			{
				m_hwnd = handle;
			}

			public IntPtr Handle
			{
				get { return m_hwnd; }
			}
		}

		/// <summary>
		/// ファイル／フォルダのパス変更通知
		/// </summary>
		public delegate void PathChangedEventHandler(IWin32Window sender, string file_path);

		/// <summary>
		/// Raised from OnDialogNotify with the full path the dialog reports when its selection
		/// changes; the sender is this control.
		/// </summary>
		public event PathChangedEventHandler EventFileNameChanged;
		/// <summary>
		/// Raised with the current folder path when the dialog moves to another folder.
		/// </summary>
		public event PathChangedEventHandler EventFolderNameChanged;
		/// <summary>
		/// Raised from the dialog's FileOk with the same CancelEventArgs, so a handler that sets
		/// Cancel keeps the dialog open.
		/// </summary>
		public event CancelEventHandler EventClosingDialog;

		/// <summary>
		/// These settings are copied into a new MSDialog at the start of ShowDialog, so changing
		/// them while a dialog is shown does not reach it.
		/// </summary>
		public FileDialogType FileDlgType { get; set; }
		public string FileDlgCaption { get; set; }
		public string FileDlgFilter { get; set; }
		public string FileDlgDefaultExt { get; set; }
		public string FileDlgFileName { get; set; }
		public string FileDlgInitialDirectory { get; set; }
		public bool FileDlgRestoreDirectory { get; set; }
		public bool FileDlgCheckFileExists { get; set; }
		/// <summary>
		/// Read in OnPrepareMSDialog; null or empty leaves the OK button text the dialog chose.
		/// </summary>
		public string FileDlgOkCaption { get; set; }
		/// <summary>
		/// Default skips the view switch; any other value is sent to the shell view as a WM_COMMAND
		/// id.
		/// </summary>
		public FolderViewMode FileDlgDefaultViewMode { get; set; }
		/// <summary>
		/// Bottom grows only the dialog's height and Right only its width; any other value grows
		/// both by this control's size.
		/// </summary>
		public AddonWindowLocation FileDlgStartLocation { get; set; }

		/// <summary>
		/// 保存／開くボタンの有効状態 (表示中のダイアログにも反映)
		/// </summary>
		public bool FileDlgEnableOkBtn
		{
			get { return m_enable_ok_btn; }
			set
			{
				// Stored first so OnPrepareMSDialog can apply it when the dialog appears later.
				m_enable_ok_btn = value;
				// The handle is non-zero only between OnDialogIdle and the end of ShowDialog, so
				// before or after showing only the stored value changes.
				if (m_hwnd_dialog != IntPtr.Zero)
				{
					EnableWindow(GetDlgItem(m_hwnd_dialog, (int)ControlsId.ButtonOk), value);
				}
			}
		}

		/// <summary>
		/// 表示するダイアログ (ShowDialog で作成)
		/// </summary>
		public FileDialog MSDialog { get; private set; }

		/// <summary>
		/// Starts enabled, so the OK button is left enabled unless the property is set to false.
		/// </summary>
		private bool m_enable_ok_btn = true;
		/// <summary>
		/// Top-level dialog handle, set by OnDialogIdle and reset in ShowDialog's finally;
		/// GetDialogPath and FileDlgEnableOkBtn send to it.
		/// </summary>
		private IntPtr m_hwnd_dialog = IntPtr.Zero;

		public FileDialogControlEx()
			: base()
		{
			// Defaults give an open dialog with the panel below it and the view mode left as the
			// dialog picks it.
			FileDlgType = FileDialogType.OpenFileDlg;
			FileDlgStartLocation = AddonWindowLocation.Bottom;
			FileDlgDefaultViewMode = FolderViewMode.Default;
		}

		public DialogResult ShowDialog()
		{
			// With no owner, DialogOwner creates its helper window without a parent.
			return ShowDialog(null);
		}

		public DialogResult ShowDialog(IWin32Window owner)
		{
			// A new dialog object is built on every call, so after return MSDialog is the last
			// dialog shown and callers read FileName from it.
			if (FileDlgType == FileDialogType.SaveFileDlg)
			{
				MSDialog = new SaveFileDialog();
			}
			else
			{
				MSDialog = new OpenFileDialog();
			}
			// 追加ウィンドウを埋め込めるのは旧形式のダイアログのみ
			MSDialog.AutoUpgradeEnabled = false;
			MSDialog.Title = FileDlgCaption;
			MSDialog.Filter = FileDlgFilter;
			MSDialog.DefaultExt = FileDlgDefaultExt;
			MSDialog.FileName = FileDlgFileName;
			MSDialog.InitialDirectory = FileDlgInitialDirectory;
			MSDialog.RestoreDirectory = FileDlgRestoreDirectory;
			MSDialog.CheckFileExists = FileDlgCheckFileExists;
			// The handler is attached to each new dialog, so it is subscribed once per dialog.
			MSDialog.FileOk += new CancelEventHandler(MSDialog_FileOk);

			// The dialog is shown with a helper window as its owner; the helper's WndProc sees
			// WM_ENTERIDLE from the modal dialog and passes on the dialog handle.
			DialogOwner dialog_owner = new DialogOwner(this, owner);
			try
			{
				return MSDialog.ShowDialog(dialog_owner);
			}
			finally
			{
				// Cleared before the helper window is destroyed, so later FileDlgEnableOkBtn sets
				// do not send to a closed dialog's handle.
				m_hwnd_dialog = IntPtr.Zero;
				// Runs whether ShowDialog returned or threw.
				dialog_owner.DestroyHandle();
			}
		}

		/// <summary>
		/// 初期化処理完了後に発生 (ダイアログ表示後、追加ウィンドウを配置する)
		/// </summary>
		protected virtual void OnPrepareMSDialog()
		{
			RECT rc_client;
			RECT rc_window;
			// The client size is taken before resizing and becomes the panel's offset, so the
			// panel sits just past the old client area.
			GetClientRect(m_hwnd_dialog, out rc_client);
			GetWindowRect(m_hwnd_dialog, out rc_window);

			// Example: a 400x300 panel at Right gives grow_width 400 and grow_height 0, so the
			// dialog widens by 400 and the panel goes at x = old client width, y = 0.
			int grow_width = (FileDlgStartLocation == AddonWindowLocation.Bottom) ? 0 : this.Width;
			int grow_height = (FileDlgStartLocation == AddonWindowLocation.Right) ? 0 : this.Height;
			// New size is the outer size plus the growth; SWP_NOMOVE and SWP_NOZORDER keep
			// position and z-order, so the 0,0 coordinates are ignored.
			SetWindowPos(m_hwnd_dialog, IntPtr.Zero, 0, 0,
				(int)rc_window.Width + grow_width, (int)rc_window.Height + grow_height,
				(uint)(SWP_Flags.SWP_NOMOVE | SWP_Flags.SWP_NOZORDER));

			// Reparenting makes the control a child of the dialog, so Location below is in the
			// dialog's client coordinates.
			SetParent(this.Handle, m_hwnd_dialog);
			this.Location = new System.Drawing.Point(
				(grow_width > 0) ? (int)rc_client.Width : 0,
				(grow_height > 0) ? (int)rc_client.Height : 0);
			if (FileDlgStartLocation == AddonWindowLocation.Bottom)
			{
				// For Bottom, the panel is stretched to the dialog's old client width.
				this.Width = (int)rc_client.Width;
			}
			this.Show();

			IntPtr ok_button = GetDlgItem(m_hwnd_dialog, (int)ControlsId.ButtonOk);
			if (!string.IsNullOrEmpty(FileDlgOkCaption))
			{
				SetWindowText(ok_button, FileDlgOkCaption);
			}
			// Applies a value that may have been set before the dialog existed.
			EnableWindow(ok_button, m_enable_ok_btn);

			// Only a SHELLDLL_DefView window directly under the dialog is searched for; if none is
			// found, the view mode is not applied.
			IntPtr def_view = FindWindowEx(m_hwnd_dialog, IntPtr.Zero, "SHELLDLL_DefView", null);
			if (def_view != IntPtr.Zero && FileDlgDefaultViewMode != FolderViewMode.Default)
			{
				// The enum value is used directly as the command id, so FolderViewMode values have
				// to match the shell view's command ids.
				SendMessage(def_view, WM_COMMAND, (IntPtr)(int)FileDlgDefaultViewMode, IntPtr.Zero);
			}
		}

		private void MSDialog_FileOk(object sender, CancelEventArgs e)
		{
			// e is passed through unchanged, so a Cancel set by a handler reaches the dialog.
			if (EventClosingDialog != null)
			{
				EventClosingDialog(this, e);
			}
		}

		// ダイアログが表示されてアイドルになったとき
		private void OnDialogIdle(IntPtr hwnd_dialog)
		{
			// Stored before OnPrepareMSDialog, which uses it for every Win32 call.
			m_hwnd_dialog = hwnd_dialog;
			OnPrepareMSDialog();
		}

		// ダイアログからの通知 (CDN_SELCHANGE / CDN_FOLDERCHANGE)
		private void OnDialogNotify(int code)
		{
			// Other notification codes are ignored, and a path is only queried when a handler is
			// attached.
			if (code == CDN_SELCHANGE && EventFileNameChanged != null)
			{
				EventFileNameChanged(this, GetDialogPath(CDM_GETFILEPATH));
			}
			else if (code == CDN_FOLDERCHANGE && EventFolderNameChanged != null)
			{
				EventFolderNameChanged(this, GetDialogPath(CDM_GETFOLDERPATH));
			}
		}

		private string GetDialogPath(int message)
		{
			// The buffer holds MAX_PATH characters, and the same count is passed as wParam to give
			// the dialog the buffer size.
			StringBuilder path = new StringBuilder(MAX_PATH);
			SendMessage(m_hwnd_dialog, message, (IntPtr)MAX_PATH, path);
			return path.ToString();
		}

		/// <summary>
		/// ダイアログの親ウィンドウ (WM_ENTERIDLE でダイアログを見つける)
		/// </summary>
		private class DialogOwner : NativeWindow, IWin32Window
		{
			private FileDialogControlEx m_control;
			/// <summary>
			/// Created only on the first matching WM_ENTERIDLE; the null check keeps later idle
			/// messages from hooking again.
			/// </summary>
			private DialogHook m_hook;

			public DialogOwner(FileDialogControlEx control, IWin32Window owner)
			{
				m_control = control;
				// Default CreateParams have no visible style; when there is an owner, its handle
				// becomes the parent.
				CreateParams cp = new CreateParams();
				if (owner != null)
				{
					cp.Parent = owner.Handle;
				}
				CreateHandle(cp);
			}

			protected override void WndProc(ref Message m)
			{
				// A zero WParam (MSGF_DIALOGBOX) means the idle message came from a dialog, whose
				// handle is in LParam.
				if (m.Msg == WM_ENTERIDLE && m.WParam == IntPtr.Zero && m_hook == null)
				{
					// 旧形式ダイアログの通知はフック用の子ダイアログへ届く
					IntPtr child = FindWindowEx(m.LParam, IntPtr.Zero, "#32770", null);
					// Falls back to the dialog itself when it has no child dialog.
					m_hook = new DialogHook(m_control, (child != IntPtr.Zero) ? child : m.LParam);
					// The top-level dialog, not the hooked child, is the window that gets resized
					// and queried.
					m_control.OnDialogIdle(m.LParam);
				}
				base.WndProc(ref m);
			}
		}

		/// <summary>
		/// ダイアログの WM_NOTIFY の受け取り
		/// </summary>
		private class DialogHook : NativeWindow
		{
			private FileDialogControlEx m_control;

			public DialogHook(FileDialogControlEx control, IntPtr hwnd)
			{
				m_control = control;
				// Subclasses the existing window, so this WndProc sees its messages before default
				// handling.
				AssignHandle(hwnd);
			}

			protected override void WndProc(ref Message m)
			{
				if (m.Msg == WM_NOTIFY)
				{
					NMHDR header = (NMHDR)Marshal.PtrToStructure(m.LParam, typeof(NMHDR));
					// Only the header's code is used; the events run before default handling of
					// the notification.
					m_control.OnDialogNotify(header.code);
				}
				else if (m.Msg == WM_NCDESTROY)
				{
					// Default handling runs before ReleaseHandle so the final message is
					// processed, and return avoids calling it a second time.
					base.WndProc(ref m);
					ReleaseHandle();
					return;
				}
				base.WndProc(ref m);
			}
		}

		/// <summary>
		/// Matches the Win32 NMHDR layout: two pointer-sized fields followed by the code.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		private struct NMHDR
		{
			public IntPtr hwndFrom;
			public IntPtr idFrom;
			public int code;
		}

		private const int MAX_PATH = 260;
		private const int WM_NCDESTROY = 0x0082;
		private const int WM_NOTIFY = 0x004E;
		private const int WM_COMMAND = 0x0111;
		private const int WM_ENTERIDLE = 0x0121;
		/// <summary>
		/// Notification codes are negative and are compared against NMHDR.code as int.
		/// </summary>
		private const int CDN_SELCHANGE = -602;
		private const int CDN_FOLDERCHANGE = -603;
		private const int CDM_GETFILEPATH = 0x0400 + 101;
		private const int CDM_GETFOLDERPATH = 0x0400 + 102;

		[DllImport("user32.dll")]
		private static extern IntPtr GetDlgItem(IntPtr hDlg, int nIDDlgItem);
		[DllImport("user32.dll")]
		private static extern bool EnableWindow(IntPtr hWnd, bool bEnable);
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		private static extern bool SetWindowText(IntPtr hWnd, string lpString);
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		private static extern IntPtr FindWindowEx(IntPtr hwndParent, IntPtr hwndChildAfter, string lpszClass, string lpszWindow);
		[DllImport("user32.dll")]
		private static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);
		[DllImport("user32.dll")]
		private static extern bool GetClientRect(IntPtr hWnd, out RECT lpRect);
		[DllImport("user32.dll")]
		private static extern bool GetWindowRect(IntPtr hWnd, out RECT lpRect);
		[DllImport("user32.dll")]
		private static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		private static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);
		/// <summary>
		/// Overload for path queries: the dialog writes into the StringBuilder buffer, whose
		/// capacity matches the count sent as wParam.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		private static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, StringBuilder lParam);
	}
}
