/*
 * Declares the drag and drop callbacks for scene children panels, and a serializable payload that
 * records a window handle and a scene number for a drag. Only the scene number is readable from
 * outside.
 */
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

	/// <summary>
	/// ドラッグ＆ドロップで受け渡すシーンファイル情報（ドラッグ元ウィンドウとシーン番号）
	/// </summary>
	[System.Serializable]
	public class SceneFileCB
	{
		private int m_hwnd;
		private int m_sceneNo;

		/// <summary>
		/// Stores both values unchanged, with no range checks.
		/// </summary>
		public SceneFileCB(int hwnd, int scene_no)
		{
			m_hwnd = hwnd;
			m_sceneNo = scene_no;
		}

		public int SceneNo
		{
			get { return m_sceneNo; }
		}
	}
}
