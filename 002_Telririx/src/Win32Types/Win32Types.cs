/*
 * Plain structs that mirror the Win32 point, rectangle and window-position layouts, each with a
 * colon-separated ToString form for logging.
 */
namespace Win32Types
{
	internal struct POINT
	{
		public int x;
		public int y;

		public POINT(int x, int y)
		{
			this.x = x;
			this.y = y;
		}

		public POINT(System.Drawing.Point point)
		{
			x = point.X;
			y = point.Y;
		}
	}

	internal struct RECT
	{
		public int left;
		public int top;
		public int right;
		public int bottom;

		public POINT Location
		{
			get { return new POINT(left, top); }
			set
			{
				// Moving keeps the size because right and bottom shift by the same offset as left
				// and top. For example, left 10, right 50 and new x 20 give right 50 - (10 - 20) =
				// 60.
				right -= left - value.x;
				bottom -= top - value.y;
				left = value.x;
				top = value.y;
			}
		}

		internal uint Width
		{
			// Abs gives a positive width even when right is less than left. The setter keeps left
			// fixed and moves right.
			get { return (uint)System.Math.Abs(right - left); }
			set { right = left + (int)value; }
		}

		internal uint Height
		{
			get { return (uint)System.Math.Abs(bottom - top); }
			set { bottom = top + (int)value; }
		}

		public override string ToString()
		{
			return left.ToString() + ":" + top.ToString() + ":" + right.ToString() + ":" + bottom.ToString();
		}
	}

	internal struct WINDOWPOS
	{
		public System.IntPtr hwnd;
		public System.IntPtr hwndAfter;
		public int x;
		public int y;
		public int cx;
		public int cy;
		public uint flags;

		public override string ToString()
		{
			return x.ToString() + ":" + y.ToString() + ":" + cx.ToString() + ":" + cy.ToString() + ":" + ((SWP_Flags)flags).ToString();
		}
	}
}

namespace Win32Types
{
	/// <summary>
	/// ファイル選択ダイアログの種類
	/// </summary>
	public enum FileDialogType
	{
		OpenFileDlg,
		SaveFileDlg,
	}

	/// <summary>
	/// ファイル一覧の表示形式 (SHELLDLL_DefView への WM_COMMAND の ID)
	/// </summary>
	public enum FolderViewMode
	{
		Default = 0x7028,
		Icons = 0x7029,
		SmallIcons = 0x702A,
		List = 0x702B,
		Details = 0x702C,
		Thumbnails = 0x702D,
		Tiles = 0x702E,
	}

	/// <summary>
	/// SetWindowPos のフラグ
	/// </summary>
	[System.Flags]
	internal enum SWP_Flags : uint
	{
		SWP_NOSIZE = 0x0001,
		SWP_NOMOVE = 0x0002,
		SWP_NOZORDER = 0x0004,
		SWP_NOREDRAW = 0x0008,
		SWP_NOACTIVATE = 0x0010,
		SWP_FRAMECHANGED = 0x0020,
		SWP_SHOWWINDOW = 0x0040,
		SWP_HIDEWINDOW = 0x0080,
		SWP_NOCOPYBITS = 0x0100,
		SWP_NOOWNERZORDER = 0x0200,
		SWP_NOSENDCHANGING = 0x0400,
	}
}
