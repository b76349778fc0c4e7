using System.Windows;
using System.Windows.Controls;


namespace Telririx.Controls.MsuStepItem
{
    public enum Alignment
    {
    	Top = 0,
    	Left,
    }

	/// <summary>
	/// MsuStepItemの属性指定フラグ
	/// </summary>
    public enum ItemAttribute
    {
    	/// <summary> 可視化で有効 </summary>
		Visible = 0x0001,
		/// <summary> 非可視化で有効 </summary>
		Enable = 0x0002,
		/// <summary> グレーアウトで有効 </summary>
		GrayOut = 0x0004,
		/// <summary> ハイライトで有効 </summary>
		Highlight = 0x0008,
		/// <summary> 選択中で有効 </summary>
		Check = 0x0010,
    }
}
