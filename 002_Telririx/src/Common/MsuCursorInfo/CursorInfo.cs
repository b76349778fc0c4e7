/*
 * Reads the mouse position from the Win32 cursor API and converts it into an element's
 * coordinates, then nudges a ScrollViewer when that point lies near one of its edges. A point from
 * GetPosition(sv) can be passed to ScrollIfNeeded together with the same sv. The edge tests
 * compare the point with sv's own ActualWidth and ActualHeight, so the point must be in sv's
 * coordinates. Neither method keeps any state between calls.
 */
using System.Runtime.InteropServices;
using System.Windows.Media;
using System.Windows;
using System.Windows.Controls;

namespace Telririx.Common.MsuCursorInfo
{
    /// <summary>
    /// ドラッグ中のカーソル位置と、端に近づいた時の自動スクロール
    /// </summary>
    public static class CursorInfo
    {
        /// <summary>端からこの距離(px)以内でスクロールする</summary>
        private const double ScrollMargin = 20.0;
        /// <summary>1回のスクロール量(px)</summary>
        private const double ScrollStep = 10.0;

        /// <summary>
        /// Sequential layout makes the two ints match the native point structure that GetCursorPos
        /// fills.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct POINT
        {
            public int X;
            public int Y;
        }

        [DllImport("user32.dll")]
        private static extern bool GetCursorPos(out POINT pt);

        /// <summary>
        /// カーソル位置を element の座標で返す (ドラッグ中でも有効)
        /// </summary>
        public static Point GetPosition(Visual element)
        {
            POINT pt;
            // Reading the OS cursor rather than WPF mouse state keeps the position current while a
            // drag is in progress.
            GetCursorPos(out pt);
            // PointFromScreen turns screen pixels into element coordinates and needs the element
            // to be connected to a presentation source.
            return element.PointFromScreen(new Point(pt.X, pt.Y));
        }

        /// <summary>
        /// カーソルが ScrollViewer の端に近ければ、許された方向にスクロールする
        /// </summary>
        public static void ScrollIfNeeded(Point p, ScrollDirection dir, ScrollViewer sv)
        {
            // Example: with ActualHeight 300, Y below 20 scrolls up 10 px, Y above 280 scrolls
            // down 10 px, and anything between does nothing; each call moves one step at most, so
            // continuous scrolling needs repeated calls.
            if (dir == ScrollDirection.Vertical || dir == ScrollDirection.Both)
            {
                if (p.Y < ScrollMargin)
                {
                    sv.ScrollToVerticalOffset(sv.VerticalOffset - ScrollStep);
                }
                else if (p.Y > sv.ActualHeight - ScrollMargin)
                {
                    sv.ScrollToVerticalOffset(sv.VerticalOffset + ScrollStep);
                }
            }
            // Horizontal checks run independently, so with Both a corner position can scroll on
            // both axes in one call.
            if (dir == ScrollDirection.Horizontal || dir == ScrollDirection.Both)
            {
                if (p.X < ScrollMargin)
                {
                    sv.ScrollToHorizontalOffset(sv.HorizontalOffset - ScrollStep);
                }
                else if (p.X > sv.ActualWidth - ScrollMargin)
                {
                    sv.ScrollToHorizontalOffset(sv.HorizontalOffset + ScrollStep);
                }
            }
        }
    }
}
