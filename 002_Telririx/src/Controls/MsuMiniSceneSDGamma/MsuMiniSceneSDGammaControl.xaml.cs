/*
 * A WPF user control that shows two settings from a scene file in one mini-scene panel. The first
 * is an OFF/ON flag read from bit 4 of a CCU switch command. The second is an analog value at
 * address 0x9c of the CCU analog absolute group, turned into text by a converter. Assigning Scene
 * stores the file and redraws through Show. Import writes the same two commands from clipboard
 * data into the file, after saving the old values for undo through SetSceneData, and Export packs
 * them the same way. CheckVariant colors each cell against a reference control, and the preview
 * mouse and drag handlers turn input into the host's click, drag and drop callbacks.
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
using System.Windows.Media.Animation;

using Telririx.Common.CameraFile;
using Telririx.Common.MsuConverter;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MiniSceneIF;

namespace Telririx.Controls.MsuMiniSceneSDGamma {
	/// <summary>
	/// MsuMiniSceneSDGammaControl.xaml の相互作用ロジック
	/// </summary>
	public partial class MsuMiniSceneSDGammaControl : UserControl, IMiniScene {
		#region フィールド
		/// <summary>
		/// Stays -1 until the host assigns a scene number.
		/// </summary>
		int							m_sceneNo = -1;
		SceneFile					m_scnFile;
		bool						m_select;
		bool						m_dirty;

		/// <summary>
		/// DragStarted is cleared once a drag fires, so one press raises at most one drag.
		/// DragStartSelected records whether the press already raised the click, so the release
		/// does not raise it again.
		/// </summary>
		bool DragStarted {get; set;}
		Point DragStartPos {get; set;}
		bool DragStartSelected {get; set;}
		#endregion

		#region プロパティ
		/// <summary>
		/// Tags exported data, and lets Import reject clipboard data that came from a different
		/// kind of panel.
		/// </summary>
		public MiniSceneId PanelId {
			get { return MiniSceneId.PI_SCENE_SD_GAMMA; }
		}

		public int SceneNo {
			get { return m_sceneNo; }
			set { this.m_sceneNo = value; }
		}

		public bool Visible {
			get {return Visibility == Visibility.Visible;}
			set {
				if (value == true)
					Visibility = Visibility.Visible;
				else
					Visibility = Visibility.Collapsed;
			}
		}

		public SceneFile Scene {
			get {
				return m_scnFile;
			}
			// Setting the scene redraws at once, so assigning null shows both cells as empty text.
			set {
				m_scnFile = value;
				Show();
			}
		}

		public bool Select {
			get {
				return m_select;
			}
			set {
				m_select = value;
				if (m_select == true) {
					// 選択状態
					border.BorderBrush = (SolidColorBrush)(Application.Current.FindResource("brushSceneSelect"));
				} else {
					// 非選択状態
					border.BorderBrush = null;
				}
			}
		}

		public bool IsDirty {
			get {
				return m_dirty;
			}
			// Only clearing the flag resets the cell borders; setting it to true leaves them
			// alone, because Import and CheckVariant choose those borders.
			set {
				m_dirty = value;
				if(m_dirty == false) {
					SDGammaOff.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					SDGamma.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
			}
		}
		#endregion

		#region コールバック設定
		/// <summary>
		/// Each Set*Callback replaces the stored handler rather than adding to it, so only the last
		/// one registered is called.
		/// </summary>
		private event ClickDelegate m_clicked;
		private event DragDelegate m_draged;
		private event DropDelegate m_droped;

		public void SetClickCallback(ClickDelegate Clicked) {
			m_clicked = Clicked;
		}

		public void SetDragCallback(DragDelegate Draged) {
			m_draged = Draged;
		}

		public void SetDropCallback(DropDelegate Droped) {
			m_droped = Droped;
		}
		#endregion

		#region 公開メソッド
		public MsuMiniSceneSDGammaControl() {
			InitializeComponent();
		}

		/// <summary>
		/// A cell shows empty text when there is no scene or the command is absent. Because ||
		/// short-circuits, the absolute switch group is read only when the masked-group lookup
		/// returns a negative result. Always returns true.
		/// </summary>
		public bool Show() {
			// SDガンマ OFF/ON -------------------------------
			bool bval = false;
			if (m_scnFile != null 
				&& (m_scnFile.GetBitCommandData((byte)CommandGroups.CCU_SWITCH_WITH_MASK, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_01, 4, ref bval) >= 0
				|| m_scnFile.GetBitCommandData((byte)CommandGroups.CCU_SWITCH_ABS, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_01, 4, ref bval) >= 0)) {
				if (bval == true) {
					SDGammaOff.Content = "ON";
				} else {
					SDGammaOff.Content = "OFF";
				}
			} else {
				SDGammaOff.Content = "";
			}
			// ------------------------------------------------

			// SDガンマ値 ------------------------
			short snval = 0;
			if (m_scnFile != null
				&& m_scnFile.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 0x9c, ref snval) >= 0) {

				// The raw short is wrapped as a valid CnaShortValue, and the converter is called
				// with null target type, parameter and culture.
				ShortToNormalPaintDataConverter cnv = new ShortToNormalPaintDataConverter();
				SDGamma.Content = (string)cnv.Convert(new CnaShortValue { m_valid = true, m_value = snval }, null, null, null);
			} else {
				SDGamma.Content = "";
			}
			// ------------------------------------------------

			return true;
		}

		/// <summary>
		/// Returns null unless the control has a scene, is visible and is selected, so only
		/// selected panels contribute to a copy.
		/// </summary>
		public SceneDataCB Export() {
			SceneDataCB cb_data = null;

			if (m_scnFile != null && Visible == true && Select == true) {
				SetSceneData(ref cb_data);
			}

			return cb_data;
		}

		/// <summary>
		/// Returns false with nothing changed when there is no scene or the panel ID differs. The
		/// undo snapshot is taken before any write, so it holds the pre-import values.
		/// </summary>
		public bool Import(SceneDataCB cb_data, ref SceneDataCB undo_data) {
			if (m_scnFile == null) {
				return false;
			}
			if (cb_data.Id != PanelId) {
				return false;
			}

			// インポート前のデータを取得して、undo_dataに格納する
			SetSceneData(ref undo_data);

			// インポートしたデータをダーティー扱いに設定
			IsDirty = IsDirty ? cb_data.IsDirty : true;

			// The dirty rule just above works like this: a clean control always becomes dirty,
			// while an already dirty control takes the clipboard's flag. For example, dirty data
			// pasted as clean clears the flag, and the IsDirty setter then resets both borders.
			bool bupdate = false;
			bool bval = false;

			// SDガンマ OFF/ON ---------------------------
			if (cb_data.GetBitCommandData((byte)CommandGroups.CCU_SWITCH_WITH_MASK, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_01, 4, ref bval) >= 0
				|| cb_data.GetBitCommandData((byte)CommandGroups.CCU_SWITCH_ABS, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_01, 4, ref bval) >= 0) {
				// The value is written to the masked switch group if that write succeeds, and to
				// the absolute group otherwise. Reading and writing each fall back independently.
				if (m_scnFile.SetBitCommandData((byte)CommandGroups.CCU_SWITCH_WITH_MASK, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_01, 4, bval) >= 0
					|| m_scnFile.SetBitCommandData((byte)CommandGroups.CCU_SWITCH_ABS, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_01, 4, bval) >= 0) {

					bupdate = true;

					// The border marks the cell as compared only while the control is dirty.
					SDGammaOff.BorderBrush = IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
			}

			// SDガンマ
			short snval = 0;
			// Both the read from the clipboard data and the write to the scene must succeed before
			// the cell counts as updated.
			if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 0x9c, ref snval) >= 0
				&& m_scnFile.SetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 0x9c, snval) >= 0) {	

				bupdate = true;

				SDGamma.BorderBrush = IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}

			// Redraws only when at least one of the two commands was written, and the return value
			// reports the same thing.
			if (bupdate == true) {
				// 再表示
				Show();
			}

			return bupdate;
		}

		/// <summary>
		/// The argument is the reference scene. A cell gets the basis colors on the reference
		/// itself, the variant colors where its displayed text differs from the reference, and the
		/// normal colors otherwise. Because shown strings are compared, two scenes that both lack a
		/// command match.
		/// </summary>
		public void CheckVariant(IMiniScene ctrl) {
			MsuMiniSceneSDGammaControl scene = (MsuMiniSceneSDGammaControl)ctrl;

			// SDガンマ OFF/ON
			if (scene != null && scene == this) {
				// 基準シーン
				SDGammaOff.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
				SDGammaOff.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
			} else if (scene != null && (string)scene.SDGammaOff.Content != (string)SDGammaOff.Content) {
				// 基準シーンと異なる
				SDGammaOff.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
				SDGammaOff.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			} else {
				SDGammaOff.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
				SDGammaOff.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}

			// SDガンマ
			if (scene != null && scene == this) {
				// 基準シーン
				SDGamma.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
				SDGamma.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
			} else if (scene != null && (string)scene.SDGamma.Content != (string)SDGamma.Content) {
				// 基準シーンと異なる
				SDGamma.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
				SDGamma.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			} else {
				SDGamma.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
				SDGamma.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}

			// 枠線
			if (scene != null && scene == this) {
				// The reference scene gets compare borders on both cells. A dirty non-reference
				// scene gets them only on cells that show text. Every other scene gets plain
				// borders.
				SDGammaOff.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				SDGamma.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
			} else if (IsDirty == true) {
				if (!string.IsNullOrEmpty((string)SDGammaOff.Content)) {
					SDGammaOff.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				} else {
					SDGammaOff.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
				if (!string.IsNullOrEmpty((string)SDGamma.Content)) {
					SDGamma.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				} else {
					SDGamma.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
			} else {
				SDGammaOff.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				SDGamma.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}
		}
		#endregion

		#region 非公開メソッド
		/// <summary>
		/// Builds up to two entries, switch then analog. Each entry is copied into a new SceneData,
		/// and the unit variable is reused between the lookups. Needs m_scnFile to be non-null,
		/// which Export and Import check before calling. The result carries the control's dirty
		/// flag.
		/// </summary>
		public void SetSceneData(ref SceneDataCB cb_data) {
			List<SceneData> data = new List<SceneData>();

			SceneData unit = null;

			// SDガンマ OFF/ON -----------------------
			if (m_scnFile.GetCommandData((byte)CommandGroups.CCU_SWITCH_WITH_MASK, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_01, ref unit) >= 0 ||
				m_scnFile.GetCommandData((byte)CommandGroups.CCU_SWITCH_ABS, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_01, ref unit) >= 0) {
				data.Add(new SceneData(unit));
			}

			// SDガンマ
			if (m_scnFile.GetCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 0x9c, ref unit) >= 0) {
				data.Add(new SceneData(unit));
			}

			cb_data = new SceneDataCB(PanelId, data.ToArray());
			cb_data.IsDirty = IsDirty;
		}
		#endregion

		#region イベント
		// クリック ---------------------
		private void FireClicked(bool shift, bool ctrl) {
			// Each Fire* method does nothing when no callback has been registered.
			if (m_clicked != null)
				m_clicked(this, shift, ctrl);
		}

		// ドラッグ ---------------------
		private void FireDraged() {
			if (m_draged != null)
				m_draged(this);
		}

		// ドロップ ---------------------
		private void FireDroped(IDataObject data) {
			if (m_droped != null)
				m_droped(this, data);
		}

		// 左ボタン押下 ---------------------
		private void UserControl_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
			// Records the press position. An unselected control raises the click on the press; an
			// already selected one raises it on release instead. Marking the event handled stops
			// it from reaching parent elements.
			DragStarted = true;			// Mouse Down イベント（ドラッグ開始）
			DragStartPos = e.GetPosition(this);
			DragStartSelected = false;

			if (Select == false) {
				// クリックイベント
				bool shift = (Keyboard.Modifiers & ModifierKeys.Shift) != 0;
				bool ctrl = (Keyboard.Modifiers & ModifierKeys.Control) != 0;
				FireClicked(shift, ctrl);

				DragStartSelected = true;
			}

			// これ以降の親に関する一連のイベント処理を中断する。
			e.Handled = true;
		}

		// 左ボタン解放 ---------------------
		private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e) {
			// Raises the click only when the press did not already raise it.
			if (DragStartSelected == false) {
				bool shift = (Keyboard.Modifiers & ModifierKeys.Shift) != 0;
				bool ctrl = (Keyboard.Modifiers & ModifierKeys.Control) != 0;
				FireClicked(shift, ctrl);

				// これ以降の親に関する一連のイベント処理を中断する。
				e.Handled = true;
			}
		}

		// マウス移動 ---------------------
		private void UserControl_PreviewMouseMove(object sender, MouseEventArgs e) {
			// マウス移動時、始点から十分離れていたら、ドラッグイベント化
			if (DragStarted && e.LeftButton == MouseButtonState.Pressed) {
				Point movePos = e.GetPosition(this);
				// A drag starts once the pointer moves past the system minimum drag distance on
				// either axis, in either direction. For example, a horizontal move larger than
				// MinimumHorizontalDragDistance is enough.
				if (Math.Abs(movePos.X - DragStartPos.X) > SystemParameters.MinimumHorizontalDragDistance ||
					Math.Abs(movePos.Y - DragStartPos.Y) > SystemParameters.MinimumVerticalDragDistance) {
					DragStarted = false;			// Mouse Moveイベント（1回のみ発生させる）

					// ドラッグイベント
					FireDraged();

					// これ以降の親に関する一連のイベント処理を中断する。
					e.Handled = true;
				}
			}
		}

		// Drag Over ---------------------
		private void UserControl_PreviewDragOver(object sender, DragEventArgs e) {
			IDataObject data = e.Data;
			// Offers Copy only when the data carries the "PC-MSU SceneData" format, and None
			// otherwise. The event is marked handled in both cases.
			DataFormat format = DataFormats.GetDataFormat("PC-MSU SceneData");
			if (data != null && data.GetDataPresent(format.Name)) {
				e.Effects = DragDropEffects.Copy;
				e.Handled = true;
			} else {
				e.Effects = DragDropEffects.None;
				e.Handled = true;
			}
		}

		// Drop ---------------------
		private void UserControl_PreviewDrop(object sender, DragEventArgs e) {
			// The dropped data is passed to the drop callback as it is. The format check happens
			// only in PreviewDragOver.
			IDataObject data = e.Data;

			// ドロップイベント
			FireDroped(data);

			// これ以降の親に関する一連のイベント処理を中断する。
			e.Handled = true;
		}
		#endregion
	}
}
