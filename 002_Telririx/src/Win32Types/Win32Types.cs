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
