using System.Windows;
using System.Windows.Media;

namespace Telririx.Msupc1
{
	/// <summary>
	/// UIElementクラスの拡張メソッド宣言
	/// </summary>
	public static class MyExtension
	{
		/// <summary>
		/// オブジェクトの相対座標を取得
		/// </summary>
		/// <param name="parent">キャンパス</param>
		/// <returns>左上の座標</returns>
		public static Point TopLeft(this UIElement element, UIElement parent)
		{
			return element.TransformToVisual(parent).Transform(new Point(0, 0));
		}
	}
}
