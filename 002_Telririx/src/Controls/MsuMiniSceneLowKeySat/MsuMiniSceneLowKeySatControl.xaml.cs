/*
 * Shows three scene settings from a SceneFile in three cells: bit 0 of the CHU_SW_FUNCTION_07
 * switch as ON/OFF, the low key saturation range switch through ByteToRangeConverter, and the
 * analog low key clip level through ShortToNormalPaintDataConverter. Setting Scene calls Show,
 * which reads each value and tries the masked switch group before the absolute one. Export and
 * Import move those same commands as a SceneDataCB tagged with PanelId, and Import first saves the
 * current values into the caller's undo data. CheckVariant colours each cell against a reference
 * control. The mouse and drag handlers turn input into the click, drag and drop callbacks
 * registered through the Set*Callback methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Telririx.Common.CameraFile;
using Telririx.Common.MiniSceneIF;
using Telririx.Common.MsuConverter;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Controls.MsuMiniSceneLowKeySat
{
	/// <summary>
	/// MsuMiniSceneLowKeySatControl.xaml の相互作用ロジック
	/// </summary>
	public partial class MsuMiniSceneLowKeySatControl : UserControl, IMiniScene
	{
		/// <summary>
		/// Only a reference to the shared scene is held, so reads and writes go straight to the
		/// caller's object. While it is null, Show blanks all cells, Export returns null and Import
		/// returns false.
		/// </summary>
		private SceneFile m_scnFile = null;
		private int m_sceneNo = -1;
		private bool m_select = false;
		private bool m_dirty = false;
		/// <summary>
		/// These are declared as events but assigned with "=", so each Set*Callback call replaces
		/// the earlier handler instead of adding to it.
		/// </summary>
		private event ClickDelegate m_clicked = null;
		private event DragDelegate m_draged = null;
		private event DropDelegate m_droped = null;
		/// <summary>
		/// Drag state is set on left button down and read by the move and up handlers.
		/// </summary>
		private bool DragStarted { get; set; }
		private Point DragStartPos { get; set; }
		private bool DragStartSelected { get; set; }

		/// <summary>
		/// パネルID(シーンパネルに付随するコントロールでオーバーライドすること)
		/// </summary>
		/// <returns>パネル属性</returns>
		public MiniSceneId PanelId { get { return MiniSceneId.PI_SCENE_LOW_KEY_SATURATION; } }
		/// <summary>
		/// シーン番号(0オリジン)
		/// </summary>
		public int SceneNo { get { return m_sceneNo; } set { m_sceneNo = value; } }
		/// <summary>
		/// 表示(または非表示)を設定/取得する
		/// </summary>
		public bool Visible { get { return Visibility == System.Windows.Visibility.Visible; } set { Visibility = (value) ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden; } }
		/// <summary>
		/// シーンファイルを設定/取得する
		/// 設定値は参照登録だけ(設定時に値のコピーは行わない)
		/// </summary>
		public SceneFile Scene { get { return m_scnFile; } set { m_scnFile = value; Show(); } }
		/// <summary>
		/// 選択状態を設定/取得する
		/// </summary>
		public bool Select { get { return m_select; } set { m_select = value; if (m_select) { this.border.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneSelect"); } else { this.border.BorderBrush = null; } } }
		/// <summary>
		/// 編集済み状態を設定/取得する
		/// </summary>
		public bool IsDirty { get { return m_dirty; } set { m_dirty = value; if (!m_dirty) { this.LowKeySatbtn.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg"); this.Range.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg"); this.LowKeySat.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg"); } } }

		/// <summary>
		/// MsuMiniSceneLowKeySatControler
		/// </summary>
		public MsuMiniSceneLowKeySatControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// クリックコールバックの登録
		/// </summary>
		/// <param name="Clicked">クリックしたときにコールバックしてほしい関数</param>
		public void SetClickCallback(ClickDelegate Clicked)
		{
			// Passing null turns notifications off, because FireClicked checks for null before
			// calling.
			m_clicked = Clicked;
		}
		/// <summary>
		/// ドラッグコールバックの登録
		/// </summary>
		/// <param name="Draged">ドラッグしたときにコールバックしてほしい関数</param>
		public void SetDragCallback(DragDelegate Draged)
		{
			m_draged = Draged;
		}
		/// <summary>
		/// ドロップコールバックの登録
		/// </summary>
		/// <param name="Droped">ドロップしたときにコールバックしてほしい関数</param>
		public void SetDropCallback(DropDelegate Droped)
		{
			m_droped = Droped;
		}

		/// <summary>
		/// シーン表示
		/// </summary>
		/// <returns>true=正常終了 false=異常終了</returns>
		public bool Show()
		{
			bool tmpbool = false;
			// The "||" short-circuits: the absolute group is read only when the masked group
			// returns a negative result. The other reads and writes in this control use the same
			// pattern.
			if ((m_scnFile != null) && ((m_scnFile.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_07, 0, ref tmpbool) >= 0) || (m_scnFile.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_07, 0, ref tmpbool) >= 0)))
			{// 彩度（弱）バイオレット補正丸め SW シーン別 D 29/139.0 0-01 <== こんなのだった。
				// CheckVariant compares these strings and tests them for empty, so "" is how an
				// unsupported item is marked.
				this.LowKeySatbtn.Content = (tmpbool) ? "ON" : "OFF";
			}
			else
			{// 対応していない
				this.LowKeySatbtn.Content = "";
			}
			byte bRange = 0;
			// The detail byte is not shown, but SetSceneData and Import carry it along with the
			// range byte.
			byte bDetail = 0;
			if ((m_scnFile != null) && ((m_scnFile.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_LOW_KEY_SATURATION_RANGE, ref bRange, ref bDetail) >= 0) || (m_scnFile.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_LOW_KEY_SATURATION_RANGE, ref bRange, ref bDetail) >= 0)))
			{// 彩度（弱）バイオレット補正範囲 SW シーン別 D 29/29.0 0-1 単位は<<No.>>
				ByteToRangeConverter cnvRange = new ByteToRangeConverter();
				// The raw byte is wrapped with m_valid set to true, so the converter treats it as
				// a real value. The cast assumes the converter returns a string.
				this.Range.Content = (string)cnvRange.Convert(new Telririx.Common.CnaClassLibrary.CnaByteValue { m_valid = true, m_value = bRange }, null, null, null);
			}
			else
			{// 対応していない
				this.Range.Content = "";
			}
			short bValue = 0;
			// The clip level is read only from the absolute analog group; there is no masked
			// fallback here.
			if ((m_scnFile != null) && (m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_LOW_KEY_CLIP_LEVEL, ref bValue) >= 0))
			{// 彩度（弱）秋色温度補正量 AN シーン別 D 23/183.0 -255-+255 大量化分は調整　▼
				ShortToNormalPaintDataConverter cnvValue = new ShortToNormalPaintDataConverter();
				this.LowKeySat.Content = (string)cnvValue.Convert(new Telririx.Common.CnaClassLibrary.CnaShortValue { m_valid = true, m_value = bValue }, null, null, null);
			}
			else
			{// データがない
				this.LowKeySat.Content = "";
			}
			// Returns true even when all three cells end up blank.
			return true;
		}
		/// <summary>
		/// エクスポート
		/// </summary>
		/// <returns>エクスポートしたシーンデータ(NULL=対象データ無しを意味する)</returns>
		public SceneDataCB Export()
		{
			SceneDataCB cb_data = null;
			// A scene must be loaded and the control must be visible and selected; otherwise null
			// means there is nothing to export.
			if ((m_scnFile != null) && this.Visible && this.Select)
			{
				SetSceneData(ref cb_data);
			}
			return cb_data;
		}
		/// <summary>
		/// インポート
		/// </summary>
		/// <param name="cb_data">セットするシーンデータ</param>
		/// <param name="undo_data">直前の状態のシーンデータ</param>
		/// <returns>true=正常終了 false=異常終了</returns>
		public bool Import(SceneDataCB cb_data, ref SceneDataCB undo_data)
		{
			// cb_data is dereferenced without a null check, so callers must pass a non-null
			// object.
			if (m_scnFile == null)
			{
				return false;
			}
			// Data from another panel type is rejected before any change, so undo_data is left
			// untouched.
			if (cb_data.Id != this.PanelId)
			{
				return false;
			}
			// The current values go into undo_data before any write, so the undo data holds the
			// state before the import even if no item is applied.
			SetSceneData(ref undo_data);
			// A control that is already dirty takes the incoming flag; a clean control becomes
			// dirty. For example, clean data imported into a dirty control clears the flag, and
			// clean data imported into a clean control sets it.
			this.IsDirty = (this.IsDirty) ? cb_data.IsDirty : true;
			bool bIsExport = false;
			bool bFlag = false;
			// An item is applied only if the source holds it in either switch group and the target
			// accepts the write in either group. The value can land in a different group from the
			// one it was read from.
			if (((cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_07, 0, ref bFlag) >= 0) || (cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_07, 0, ref bFlag) >= 0)) && ((m_scnFile.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_07, 0, bFlag) >= 0) || (m_scnFile.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_07, 0, bFlag) >= 0)))
			{
				bIsExport = true;
				// The border shows the "comp" brush only while the control is dirty.
				this.LowKeySatbtn.BorderBrush = (this.IsDirty) ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}
			byte bRange = 0;
			byte bDetail = 0;
			// The range and detail bytes are read and written together as one switch command.
			if (((cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_LOW_KEY_SATURATION_RANGE, ref bRange, ref bDetail) >= 0) || (cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_LOW_KEY_SATURATION_RANGE, ref bRange, ref bDetail) >= 0)) && ((m_scnFile.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_LOW_KEY_SATURATION_RANGE, bRange, bDetail) >= 0) || (m_scnFile.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_LOW_KEY_SATURATION_RANGE, bRange, bDetail) >= 0)))
			{
				bIsExport = true;
				this.Range.BorderBrush = (this.IsDirty) ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}
			short bValue = 0;
			// Both the read and the write use only the absolute analog group.
			if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_LOW_KEY_CLIP_LEVEL, ref bValue) >= 0) && (m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_LOW_KEY_CLIP_LEVEL, bValue) >= 0))
			{
				bIsExport = true;
				this.LowKeySat.BorderBrush = (this.IsDirty) ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}
			// Show refreshes the cells only if at least one item was applied. When none was, false
			// is returned, yet undo_data has already been overwritten.
			if (bIsExport)
			{
				Show();
			}
			return bIsExport;
		}
		/// <summary>
		/// シーン設定値のバリアント判定
		/// </summary>
		/// <param name="ctrl">現在のシーン設定値</param>
		public void CheckVariant(IMiniScene ctrl)
		{
			// -- Textブロック1 --
			MsuMiniSceneLowKeySatControl targetCtrl = (MsuMiniSceneLowKeySatControl)ctrl;
			// まずは文字色で判定
			if ((targetCtrl != null) && ((object)targetCtrl == (object)this))
			{
				// The cast above throws if ctrl is another control type, while null passes
				// through. When the reference is this same instance, its cells are drawn in the
				// basis colours.
				this.LowKeySatbtn.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
				this.LowKeySatbtn.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
			}
			else if ((targetCtrl != null) && ((string)targetCtrl.LowKeySatbtn.Content != (string)this.LowKeySatbtn.Content))
			{
				// The comparison uses the displayed text, not the raw data, so two values that
				// format the same count as equal.
				this.LowKeySatbtn.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
				this.LowKeySatbtn.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}
			else
			{
				// This branch covers a null reference and matching text.
				this.LowKeySatbtn.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
				this.LowKeySatbtn.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}
			// -- Textブロック2 --
			if ((targetCtrl != null) && ((object)targetCtrl == (object)this))
			{
				this.Range.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
				this.Range.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
			}
			else if ((targetCtrl != null) && ((string)targetCtrl.Range.Content != (string)this.Range.Content))
			{
				this.Range.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
				this.Range.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}
			else
			{
				this.Range.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
				this.Range.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}
			// -- Textブロック3 --
			if ((targetCtrl != null) && ((object)targetCtrl == (object)this))
			{
				this.LowKeySat.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
				this.LowKeySat.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
			}
			else if ((targetCtrl != null) && ((string)targetCtrl.LowKeySat.Content != (string)this.LowKeySat.Content))
			{
				this.LowKeySat.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
				this.LowKeySat.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}
			else
			{
				this.LowKeySat.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
				this.LowKeySat.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}
			// 影響度で選択状態と作業中(書き込むが未保存)状態を見分けたいときは、以下の様に囲み色で判定し、↑の文字色も影響度で見分ける
			if ((targetCtrl != null) && ((object)targetCtrl == (object)this))
			{// 選択状態の場合
				// The reference control gets the "comp" border on all three cells.
				this.LowKeySatbtn.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				this.Range.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				this.LowKeySat.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
			}
			else
			{
				if (this.IsDirty)
				{// 未選択だけど、自分が作業対象のコントロールの場合
					// While dirty, only cells that show a value get the "comp" border; blank
					// (unsupported) cells keep the normal one.
					if (!string.IsNullOrEmpty((string)this.LowKeySatbtn.Content))
					{
						this.LowKeySatbtn.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
					}
					else
					{
						this.LowKeySatbtn.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					}
					if (!string.IsNullOrEmpty((string)this.Range.Content))
					{
						this.Range.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
					}
					else
					{
						this.Range.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					}
					if (!string.IsNullOrEmpty((string)this.LowKeySat.Content))
					{
						this.LowKeySat.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
					}
					else
					{
						this.LowKeySat.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					}
				}
				else
				{// 未選択、作業対象でもない。
					// A control that is neither the reference nor dirty has normal borders on all
					// cells.
					this.LowKeySatbtn.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					this.Range.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					this.LowKeySat.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
			}
		}

		/// <summary>
		/// Builds a snapshot of up to three commands, so the array holds 0 to 3 entries, and an
		/// item missing from both groups is left out. Callers must have checked m_scnFile for null.
		/// </summary>
		private void SetSceneData(ref SceneDataCB cb_data)
		{
			List<SceneData> listAry = new List<SceneData>();
			SceneData data = null;
			if ((m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_07, ref data) >= 0) || (m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_07, ref data) >= 0))
			{
				// data is reused as the ref target for every lookup, so each hit is copied before
				// the next call overwrites it.
				listAry.Add(new SceneData(data));
			}
			if ((m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_LOW_KEY_SATURATION_RANGE, ref data) >= 0) || (m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_LOW_KEY_SATURATION_RANGE, ref data) >= 0))
			{
				listAry.Add(new SceneData(data));
			}
			if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_LOW_KEY_CLIP_LEVEL, ref data) >= 0)
			{
				listAry.Add(new SceneData(data));
			}
			// The PanelId tag lets Import reject data taken from another panel type.
			cb_data = new SceneDataCB(PanelId, listAry.ToArray());
			// This flag is what Import reads back when it decides the new dirty state.
			cb_data.IsDirty = this.IsDirty;
		}

		private void FireClicked(bool shift, bool ctrl)
		{
			if (m_clicked != null)
			{
				// The callback receives this control plus the Shift and Ctrl state that was
				// captured when the mouse event fired.
				m_clicked(this, shift, ctrl);
			}
		}
		private void FireDraged()
		{
			if (m_draged != null)
			{
				m_draged(this);
			}
		}
		private void FireDroped(IDataObject data)
		{
			if (m_droped != null)
			{
				m_droped(this, data);
			}
		}

		private void UserControl_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			// The press records where a drag could start. On an unselected control the click fires
			// now and DragStartSelected stops a second click on release; on a selected control the
			// click is left to mouse-up.
			DragStarted = true;
			DragStartPos = e.GetPosition(this);
			DragStartSelected = false;
			if (!Select)
			{
				bool shift = (Keyboard.Modifiers & ModifierKeys.Shift) != 0;
				bool ctrl = (Keyboard.Modifiers & ModifierKeys.Control) != 0;
				FireClicked(shift, ctrl);
				DragStartSelected = true;
			}
			// Marking the tunnelling event handled keeps it from reaching the child cells.
			e.Handled = true;
		}

		private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			// The click fires here only when the press did not already fire one.
			if (!DragStartSelected)
			{
				bool shift = (Keyboard.Modifiers & ModifierKeys.Shift) != 0;
				bool ctrl = (Keyboard.Modifiers & ModifierKeys.Control) != 0;
				FireClicked(shift, ctrl);
				e.Handled = true;
			}
		}

		private void UserControl_PreviewMouseMove(object sender, MouseEventArgs e)
		{
			if (DragStarted && (e.LeftButton == MouseButtonState.Pressed))
			{
				Point current = e.GetPosition(this);
				// A drag starts once movement passes the system minimum on either axis. For
				// example, with a minimum of 4, a 5 pixel move sideways starts it. Clearing
				// DragStarted makes the drag fire once per press.
				if ((Math.Abs(current.X - DragStartPos.X) > SystemParameters.MinimumHorizontalDragDistance) || (Math.Abs(current.Y - DragStartPos.Y) > SystemParameters.MinimumVerticalDragDistance))
				{
					DragStarted = false;
					FireDraged();
					e.Handled = true;
				}
			}
		}

		private void UserControl_PreviewDragOver(object sender, DragEventArgs e)
		{
			IDataObject data = e.Data;
			// Only data carrying the "PC-MSU SceneData" format gets the Copy effect; anything else
			// is refused with None.
			DataFormat format = DataFormats.GetDataFormat("PC-MSU SceneData");
			if ((data != null) && data.GetDataPresent(format.Name))
			{
				e.Effects = DragDropEffects.Copy;
				e.Handled = true;
			}
			else
			{
				e.Effects = DragDropEffects.None;
				e.Handled = true;
			}
		}

		private void UserControl_PreviewDrop(object sender, DragEventArgs e)
		{
			IDataObject data = e.Data;
			// The data is forwarded without a format check, so the drop callback has to validate
			// it before it imports anything.
			FireDroped(data);
			e.Handled = true;
		}
	}
}
