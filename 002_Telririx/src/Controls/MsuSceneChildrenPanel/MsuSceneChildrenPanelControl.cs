using System.Windows;

namespace Telririx.Controls.MsuSceneChildrenPanel
{
	/// <summary>
	/// ドラッグイベント用デリゲート
	/// </summary>
	/// <param name="sender">ドラッグ開始操作元MsuSceneChildrenPanelインスタンス</param>
	public delegate void DragDelegate(MsuSceneChildrenPanelControl sender);
	/// <summary>
	/// ドロップイベント用デリゲート
	/// </summary>
	/// <param name="sender">ドロップ受け取りMsuSceneChildrenPanelインスタンス</param>
	public delegate void DropDelegate(MsuSceneChildrenPanelControl sender, IDataObject data);
}
