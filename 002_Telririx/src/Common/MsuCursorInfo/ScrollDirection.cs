/*
 * Scroll directions a view allows, numbered from None (0) to Both (3).
 */
namespace Telririx.Common.MsuCursorInfo
{
    /// <summary>
    /// スクロール可能方向
    /// </summary>
    public enum ScrollDirection
    {
        None,
        Horizontal,
        Vertical,
        Both,
    }
}
