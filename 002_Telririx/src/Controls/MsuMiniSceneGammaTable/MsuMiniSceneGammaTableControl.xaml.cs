/*
 * Shows five gamma-table switch values from a SceneFile as labels in a small scene panel, and lets
 * that panel be copied, pasted, compared with another and dragged. Assigning Scene calls Show,
 * which looks up each switch in the scene's masked switch group first and its absolute switch
 * group second. Export and Import move the same five switch commands through a SceneDataCB; Import
 * also captures undo data and redraws when anything was written. CheckVariant colours each cell
 * against a reference panel. The mouse and drag handlers turn raw input into Clicked, Draged and
 * Droped callbacks that the owner registers, while IsDirty, Import and CheckVariant together
 * decide each cell's border brush.
 */
using Telririx.Common;
using Telririx.Common.CameraFile;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MiniSceneIF;
using Telririx.Common.MsuConverter;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace Telririx.Controls.MsuMiniSceneGammaTable
{
	/// <summary>
	/// MsuMiniSceneGammaTableControl.xaml の相互作用ロジック
	/// </summary>
	public partial class MsuMiniSceneGammaTableControl : UserControl, IMiniScene
							, System.Windows.Markup.IComponentConnector
	{

		/// <summary>
		/// カメラファイル
		/// </summary>
		SceneFile m_scnFile = null;

		/// <summary>
		/// 選択状態
		/// </summary>
		bool m_select = false;

		/// <summary>
		/// 変更状態
		/// </summary>
		bool m_dirty = false;

		/// <summary>
		/// シーン番号
		/// </summary>
		private int m_sceneNo = -1;


		/// <summary>
		/// コンストラクタ
		/// </summary>
		public MsuMiniSceneGammaTableControl()
		{
			// Builds the XAML-declared cells (border, GammaType, Standard, Hyper, Special, User)
			// that every other member touches, so nothing here may run before this call.
			InitializeComponent();
		}


		/// <summary>
		/// ドラッグ中を示すフラグ
		/// </summary>
		private bool DragStarted { get; set; }

		/// <summary>
		/// ドラッグ開始位置
		/// </summary>
		private Point DragStartPos { get; set; }

		/// <summary>
		/// ドラッグ開始時の選択状態
		/// </summary>
		private bool DragStartSelected { get; set; }


		/// <summary>
		/// 表示中パネルの種類を取得
		/// </summary>
		public MiniSceneId PanelId { get { return MiniSceneId.PI_SCENE_GAMMA_TABLE; } }

		/// <summary>
		/// 表示中のシーン番号
		/// </summary>
		public int SceneNo { get { return m_sceneNo; } set { m_sceneNo = value; } }

		/// <summary>
		/// パネルが表示中かどうか
		/// </summary>
		public bool Visible
		{
			// Reports visible only for Visibility.Visible, so a Hidden state set elsewhere would
			// also read as not visible.
			get { return Visibility == Visibility.Visible; }
			// Hiding uses Collapsed rather than Hidden, so a hidden panel gives up its layout
			// space as well as disappearing.
			set { if (value) { Visibility = Visibility.Visible; } else { Visibility = Visibility.Collapsed; } }
		}

		/// <summary>
		/// MSUシーンファイルの取得/設定
		/// </summary>
		public SceneFile Scene
		{
			// Redraws at once, so assigning null clears all five cells to empty strings through
			// Show.
			set { m_scnFile = value; Show(); }
			get { return m_scnFile; }
		}

		/// <summary>
		/// 選択状態の設定
		/// </summary>
		public bool Select
		{
			get { return m_select; }
			set
			{
				m_select = value;
				if (m_select)
				{
					// The selection border comes from an application resource; a missing or
					// non-SolidColorBrush resource leaves the border brush null, the same as
					// unselected.
					border.BorderBrush = Application.Current.FindResource("brushSceneSelect") as SolidColorBrush;
				}
				else
				{
					// A null brush removes the border entirely instead of drawing it in a
					// background colour.
					border.BorderBrush = null;
				}
			}
		}

		/// <summary>
		/// 値変更状態の設定
		/// </summary>
		public bool IsDirty
		{
			get { return m_dirty; }
			set
			{
				// Only the false transition touches the UI; setting true leaves the borders for
				// Import or CheckVariant to colour per cell.
				m_dirty = value;
				if (!m_dirty)
				{
					// Clearing dirty resets all five cell borders to the normal cell colour,
					// erasing any compare highlight left by Import or CheckVariant.
					this.GammaType.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
					this.Standard.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
					this.Hyper.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
					this.Special.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
					this.User.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
				}
			}
		}


        /// <summary>
        /// Clickedイベントのコールバック登録
        /// </summary>
        /// <param name="Clicked"></param>
        public void SetClickCallback(ClickDelegate Clicked)
		{
			// Plain assignment to the private event replaces any earlier handler, so each panel
			// carries one click callback at a time.
			m_clicked = Clicked;
		}
		/// <summary>
		/// A private event field, raised only through FireClicked, which skips the call while no
		/// callback is set.
		/// </summary>
		private event ClickDelegate m_clicked;

        /// <summary>
        /// Dragedイベントのコールバック登録
        /// </summary>
        /// <param name="Draged"></param>
        public void SetDragCallback(DragDelegate Draged)
		{
			// Replaces any previous drag callback instead of adding to it, matching
			// SetClickCallback.
			m_draged = Draged;
		}
		private event DragDelegate m_draged;

        /// <summary>
        /// Dropedイベントのコールバック登録
        /// </summary>
        /// <param name="Droped"></param>
        public void SetDropCallback(DropDelegate Droped)
		{
			// Replaces any previous drop callback; only the latest registration receives drops.
			m_droped = Droped;
		}
		private event DropDelegate m_droped;


        /// <summary>
        /// シーンファイルの描画
        /// </summary>
        /// <returns></returns>
        public bool Show()
		{
			// These receive the switch value and its companion byte; only sw_type is displayed,
			// and both are reused across the five lookups.
			byte sw_type = 0;
			byte sw_data = 0;
			// A lookup counts as found when GetSwCommandData returns zero or more; the masked
			// group is tried first and the absolute group only when that misses, because ||
			// short-circuits.
			if ((m_scnFile != null) &&
				((0 <= m_scnFile.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_GAMMA_TABLE_MODE, ref sw_type, ref sw_data)) ||
				 (0 <= m_scnFile.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_GAMMA_TABLE_MODE, ref sw_type, ref sw_data))))
			{
				// The mode cell is rendered through the gamma-table-type converter, while the four
				// table-number cells below use the decimal-string converter, e.g. a stored byte 3
				// becomes "3".
				var conv = new CnaByteValueToGammaTableTypeConverter();
				GammaType.Content = (string)conv.Convert(
					new CnaByteValue() { m_valid = true, m_value = sw_type }, null, null, null);
			}
			else
			{
				// An empty string marks "not present in this scene"; CheckVariant relies on this
				// to choose the normal border instead of the compare border when dirty.
				GammaType.Content = "";
			}

			// Repeats the masked-then-absolute lookup for the standard table, reusing the same
			// sw_type and sw_data variables.
			if ((m_scnFile != null) &&
				((0 <= m_scnFile.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_STANDARD_GAMMA_TABLE, ref sw_type, ref sw_data)) ||
				 (0 <= m_scnFile.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_STANDARD_GAMMA_TABLE, ref sw_type, ref sw_data))))
			{
				var conv = new CnaByteValueToDecStringConverter();
				Standard.Content = (string)conv.Convert(
					new CnaByteValue() { m_valid = true, m_value = sw_type }, null, null, null);
			}
			else
			{
				Standard.Content = "";
			}

			if ((m_scnFile != null) &&
				((0 <= m_scnFile.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_HYPER_GAMMA_TABLE, ref sw_type, ref sw_data)) ||
				 (0 <= m_scnFile.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_HYPER_GAMMA_TABLE, ref sw_type, ref sw_data))))
			{
				var conv = new CnaByteValueToDecStringConverter();
				Hyper.Content = (string)conv.Convert(
					new CnaByteValue() { m_valid = true, m_value = sw_type }, null, null, null);
			}
			else
			{
				Hyper.Content = "";
			}

			if ((m_scnFile != null) &&
				((0 <= m_scnFile.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_SPECIAL_GAMMA_TABLE, ref sw_type, ref sw_data)) ||
				 (0 <= m_scnFile.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_SPECIAL_GAMMA_TABLE, ref sw_type, ref sw_data))))
			{
				var conv = new CnaByteValueToDecStringConverter();
				Special.Content = (string)conv.Convert(
					new CnaByteValue() { m_valid = true, m_value = sw_type }, null, null, null);
			}
			else
			{
				Special.Content = "";
			}

			if ((m_scnFile != null) &&
				((0 <= m_scnFile.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_USER_GAMMA_TABLE, ref sw_type, ref sw_data)) ||
				 (0 <= m_scnFile.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_USER_GAMMA_TABLE, ref sw_type, ref sw_data))))
			{
				var conv = new CnaByteValueToDecStringConverter();
				User.Content = (string)conv.Convert(
					new CnaByteValue() { m_valid = true, m_value = sw_type }, null, null, null);
			}
			else
			{
				User.Content = "";
			}
			// Always returns true, including when no scene is set and every cell is cleared.
			return true;
		}


        /// <summary>
        /// エクスポート
        /// </summary>
        /// <returns></returns>
        public SceneDataCB Export()
		{
			// エクスポート
			SceneDataCB cb_data = null;

			// シーンデータが存在していれば
			if (m_scnFile != null && Visible && Select)
			{
				// シーンデータの取得
				SetSceneData(ref cb_data);
			}
			// Returns null unless a scene is loaded and the panel is both visible and selected, so
			// callers must treat null as "nothing to copy".
			return cb_data;
		}


        /// <summary>
        /// インポート
        /// </summary>
        /// <param name="cb_data"></param>
        /// <param name="undo_data"></param>
        /// <returns></returns>
        public bool Import(SceneDataCB cb_data, ref SceneDataCB undo_data)
		{
			// シーンデータが存在しなければ
			if (m_scnFile == null)
			{
				// 処理終了
				return false;
			}
			// パネルの種類が違えば
			if (cb_data.Id != PanelId)
			{
				// 処理終了
				return false;
			}

			// Undo用データの取得
			SetSceneData(ref undo_data);

			// 変更状態
			IsDirty = IsDirty ? cb_data.IsDirty : true;

			// シーンデータをインポートして
			bool is_changed = false;

			{
				// The dirty flag has just been computed: a clean panel always becomes dirty, while
				// a panel that is already dirty takes the incoming data's flag. That value picks
				// each written cell's border below, the compare brush when dirty and the normal
				// brush otherwise.
				byte sw_type = 0;
				byte sw_data = 0;

				// セット値が更新されていれば
				if ((0 <= cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_GAMMA_TABLE_MODE, ref sw_type, ref sw_data)) ||
					(0 <= cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_GAMMA_TABLE_MODE, ref sw_type, ref sw_data)))
				{
					// A value is written only when the clipboard data holds it; the masked group
					// is written first and the absolute group is tried only when that write
					// reports a negative result.
					if ((0 <= m_scnFile.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_GAMMA_TABLE_MODE, sw_type, sw_data)) ||
						 (0 <= m_scnFile.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_GAMMA_TABLE_MODE, sw_type, sw_data)))
					{
						// パネルを再描画対象とする
						is_changed = true;
						// Only cells that were actually written get their border recoloured, so
						// cells missing from the pasted data keep their previous border.
						GammaType.BorderBrush = IsDirty ?
							Application.Current.FindResource("brushSceneComp") as SolidColorBrush :
							Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
					}
				}
				// セット値が更新されていれば
				if ((0 <= cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_STANDARD_GAMMA_TABLE, ref sw_type, ref sw_data)) ||
					(0 <= cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_STANDARD_GAMMA_TABLE, ref sw_type, ref sw_data)))
				{
					if ((0 <= m_scnFile.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_STANDARD_GAMMA_TABLE, sw_type, sw_data)) ||
						 (0 <= m_scnFile.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_STANDARD_GAMMA_TABLE, sw_type, sw_data)))
					{
						// パネルを再描画対象とする
						is_changed = true;
						// Same rule as the mode cell: the border reflects the dirty flag computed
						// before this block, not whether the value differs from the old one.
						this.Standard.BorderBrush = IsDirty ?
							Application.Current.FindResource("brushSceneComp") as SolidColorBrush :
							Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
					}
				}
				// セット値が更新されていれば
				if ((0 <= cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_HYPER_GAMMA_TABLE, ref sw_type, ref sw_data)) ||
					(0 <= cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_HYPER_GAMMA_TABLE, ref sw_type, ref sw_data)))
				{
					if ((0 <= m_scnFile.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_HYPER_GAMMA_TABLE, sw_type, sw_data)) ||
						 (0 <= m_scnFile.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_HYPER_GAMMA_TABLE, sw_type, sw_data)))
					{
						// パネルを再描画対象とする
						is_changed = true;
						Hyper.BorderBrush = IsDirty ?
							Application.Current.FindResource("brushSceneComp") as SolidColorBrush :
							Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
					}
				}
				// セット値が更新されていれば
				if ((0 <= cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_SPECIAL_GAMMA_TABLE, ref sw_type, ref sw_data)) ||
					(0 <= cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_SPECIAL_GAMMA_TABLE, ref sw_type, ref sw_data)))
				{
					if ((0 <= m_scnFile.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_SPECIAL_GAMMA_TABLE, sw_type, sw_data)) ||
						 (0 <= m_scnFile.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_SPECIAL_GAMMA_TABLE, sw_type, sw_data)))
					{
						// パネルを再描画対象とする
						is_changed = true;
						Special.BorderBrush = IsDirty ?
							Application.Current.FindResource("brushSceneComp") as SolidColorBrush :
							Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
					}
				}
				// セット値が更新されていれば
				if ((0 <= cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_USER_GAMMA_TABLE, ref sw_type, ref sw_data)) ||
					(0 <= cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_USER_GAMMA_TABLE, ref sw_type, ref sw_data)))
				{
					if ((0 <= m_scnFile.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_USER_GAMMA_TABLE, sw_type, sw_data)) ||
						 (0 <= m_scnFile.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_USER_GAMMA_TABLE, sw_type, sw_data)))
					{
						// パネルを再描画対象とする
						is_changed = true;
						User.BorderBrush = IsDirty ?
							Application.Current.FindResource("brushSceneComp") as SolidColorBrush :
							Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
					}
				}
			}

			// シーンデータが更新されていれば
			if (is_changed)
			{
				// Redraw happens once after all five writes, so the labels match the scene file
				// before the caller inspects it.
				Show();
			}
			// True when at least one of the five switches was written; undo_data has been filled
			// regardless, because m_scnFile is known to be non-null here.
			return is_changed;
		}



		/// <summary>
		/// バリアント表示の取得
		/// </summary>
		/// <param name="ctrl"></param>
		public void CheckVariant(IMiniScene ctrl)
		{
			// A direct cast, so ctrl must be this control type or null; a null reference yields
			// null and falls through to the default colouring below.
			var variant = (MsuMiniSceneGammaTableControl)ctrl;

			// The reference panel itself gets the basis foreground and the selected background, so
			// it stands out as the comparison source.
			if (variant != null && variant == this)
			{
				// Resources are looked up on every call; a missing key gives a null brush because
				// of the as-cast.
				this.GammaType.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
				this.GammaType.Background = Application.Current.FindResource("brushSceneSelectCellBg") as SolidColorBrush;
			}
			else if (variant != null && (string)variant.GammaType.Content != (string)this.GammaType.Content)
			{
				// A cell whose text differs from the reference's text is drawn in the variant
				// colour; comparison is on the displayed strings, so two empty cells count as
				// equal.
				this.GammaType.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
				this.GammaType.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
			}
			else
			{
				// Matching cells, and every cell when no reference is given, revert to the normal
				// foreground and background.
				this.GammaType.Foreground = Application.Current.FindResource("brushForeground") as SolidColorBrush;
				this.GammaType.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
			}
			if (variant != null && variant == this)
			{
				this.Standard.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
				this.Standard.Background = Application.Current.FindResource("brushSceneSelectCellBg") as SolidColorBrush;
			}
			else if (variant != null && (string)variant.Standard.Content != (string)this.Standard.Content)
			{
				this.Standard.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
				this.Standard.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
			}
			else
			{
				this.Standard.Foreground = Application.Current.FindResource("brushForeground") as SolidColorBrush;
				this.Standard.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
			}
			if (variant != null && variant == this)
			{
				this.Hyper.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
				this.Hyper.Background = Application.Current.FindResource("brushSceneSelectCellBg") as SolidColorBrush;
			}
			else if (variant != null && (string)variant.Hyper.Content != (string)this.Hyper.Content)
			{
				this.Hyper.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
				this.Hyper.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
			}
			else
			{
				this.Hyper.Foreground = Application.Current.FindResource("brushForeground") as SolidColorBrush;
				this.Hyper.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
			}
			if (variant != null && variant == this)
			{
				this.Special.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
				this.Special.Background = Application.Current.FindResource("brushSceneSelectCellBg") as SolidColorBrush;
			}
			else if (variant != null && (string)variant.Special.Content != (string)this.Special.Content)
			{
				this.Special.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
				this.Special.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
			}
			else
			{
				this.Special.Foreground = Application.Current.FindResource("brushForeground") as SolidColorBrush;
				this.Special.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
			}
			if (variant != null && variant == this)
			{
				this.User.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
			}
			else if (variant != null && (string)variant.User.Content != (string)this.User.Content)
			{
				this.User.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
			}
			else
			{
				this.User.Foreground = System.Windows.Media.Brushes.White;
			}
			if (variant != null && variant == this)
			{
				this.User.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
				this.User.Background = Application.Current.FindResource("brushSceneSelectCellBg") as SolidColorBrush;
			}
			else if (variant != null && (string)variant.User.Content != (string)this.User.Content)
			{
				this.User.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
				this.User.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
			}
			else
			{
				this.User.Foreground = Application.Current.FindResource("brushForeground") as SolidColorBrush;
				this.User.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
			}
			// Border colouring is a separate pass: the reference panel outlines every cell with
			// the compare brush, even empty ones.
			if (variant != null && variant == this)
			{
				GammaType.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
				Standard.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
				Hyper.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
				Special.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
				User.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
			}
			else
			{
				// For other panels the border depends on dirtiness; a clean panel always shows
				// normal borders.
				if (IsDirty)
				{
					// A dirty panel outlines only cells that hold a value, e.g. a scene without
					// the special table keeps a normal border on Special.
					if (!string.IsNullOrEmpty((string)this.GammaType.Content))
					{
						this.GammaType.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
					}
					else
					{
						this.GammaType.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
					}
					if (!string.IsNullOrEmpty((string)this.Standard.Content))
					{
						this.Standard.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
					}
					else
					{
						this.Standard.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
					}
					if (!string.IsNullOrEmpty((string)this.Hyper.Content))
					{
						this.Hyper.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
					}
					else
					{
						this.Hyper.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
					}
					if (!string.IsNullOrEmpty((string)this.Special.Content))
					{
						this.Special.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
					}
					else
					{
						this.Special.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
					}
					if (!string.IsNullOrEmpty((string)this.User.Content))
					{
						this.User.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
					}
					else
					{
						this.User.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
					}
				}
				else
				{
					// Same reset as the IsDirty setter performs when cleared, so a clean panel
					// never keeps a compare outline.
					this.GammaType.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
					this.Standard.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
					this.Hyper.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
					this.Special.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
					this.User.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
				}
			}
		}



        /// <summary>
        /// シーンデータの取得
        /// </summary>
        /// <param name="cb_data"></param>
        private void SetSceneData(ref SceneDataCB cb_data)
		{
			// シーンデータが存在していれば
			if (m_scnFile != null)
			{
				// Collects copies of the raw commands in fixed order: mode, standard, hyper,
				// special, user. Missing ones are skipped, so the array can hold zero to five
				// entries.
				var rec = new List<SceneData>();

				// Shared out-parameter for all five lookups; a copy is taken each time before the
				// next lookup overwrites it.
				SceneData data = null;

				// Uses GetCommandData here, not GetSwCommandData, so the whole stored command is
				// captured rather than just its two bytes.
				if ((0 <= m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_GAMMA_TABLE_MODE, ref data)) ||
					(0 <= m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_GAMMA_TABLE_MODE, ref data)))
				{
					// Copying through the SceneData constructor means the exported record is built
					// as a new object rather than being the reference handed back by the lookup.
					rec.Add(new SceneData(data));
				}
				if ((0 <= m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_STANDARD_GAMMA_TABLE, ref data)) ||
					(0 <= m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_STANDARD_GAMMA_TABLE, ref data)))
				{
					rec.Add(new SceneData(data));
				}
				if ((0 <= m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_HYPER_GAMMA_TABLE, ref data)) ||
					(0 <= m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_HYPER_GAMMA_TABLE, ref data)))
				{
					rec.Add(new SceneData(data));
				}
				if ((0 <= m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_SPECIAL_GAMMA_TABLE, ref data)) ||
					(0 <= m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_SPECIAL_GAMMA_TABLE, ref data)))
				{
					rec.Add(new SceneData(data));
				}
				if ((0 <= m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_USER_GAMMA_TABLE, ref data)) ||
					(0 <= m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_USER_GAMMA_TABLE, ref data)))
				{
					rec.Add(new SceneData(data));
				}
				// The panel id is stamped on the data so Import on another panel type rejects it.
				cb_data = new SceneDataCB(PanelId, rec.ToArray());
				// Carries this panel's dirty flag so Import on the receiving panel can take it
				// over.
				cb_data.IsDirty = IsDirty;
			}
		}


        /// <summary>
        /// Clicked発火
        /// </summary>
        /// <param name="shift"></param>
        /// <param name="ctrl"></param>
        private void FireClicked(bool shift, bool ctrl)
		{
			// Raising is skipped while no callback has been registered, so an unwired panel
			// ignores clicks.
			if (m_clicked != null)
			{
				// Passes this panel as sender with the modifier state so the owner can handle
				// shift and ctrl multi-selection.
				m_clicked(this, shift, ctrl);
			}
		}

		/// <summary>
		/// Draged発火
		/// </summary>
		private void FireDraged()
		{
			if (m_draged != null)
			{
				m_draged(this);
			}
		}

		/// <summary>
		/// Droped発火
		/// </summary>
		/// <param name="data"></param>
		private void FireDroped(IDataObject data)
		{
			if (m_droped != null)
			{
				m_droped(this, data);
			}
		}


		/// <summary>
		/// マウスの左ボタン押下事前処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void UserControl_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			// Arms drag detection for this press; PreviewMouseMove clears it once the threshold is
			// crossed.
			DragStarted = true;
			// Position is taken relative to this control so later move positions compare in the
			// same coordinates.
			DragStartPos = e.GetPosition(this);
			// Reset per press; becomes true only when the click was already raised here on button
			// down.
			DragStartSelected = false;
			if (!Select)
			{
				// 修飾キーの確認
				var shift = 0 != (Keyboard.Modifiers & ModifierKeys.Shift);
				// An unselected panel raises Clicked on press, so it is selected before any drag
				// begins; an already selected panel defers the click to button up so a drag of the
				// current selection keeps it intact.
				var ctrl = 0 != (Keyboard.Modifiers & ModifierKeys.Control);

				// Clickedの発火
				FireClicked(shift, ctrl);

				// 選択されている
				DragStartSelected = true;
			}

			// イベントを処理済みにする
			e.Handled = true;
		}

		/// <summary>
		/// マウスの左ボタン解放事前処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			// Raises the deferred click only for a press that started on an already selected
			// panel, so one press never raises Clicked twice.
			if (!DragStartSelected)
			{
				// 修飾キーの確認
				var shift = 0 != (Keyboard.Modifiers & ModifierKeys.Shift);
				var ctrl = 0 != (Keyboard.Modifiers & ModifierKeys.Control);

				// Clickedの発火
				FireClicked(shift, ctrl);

				// イベントを処理済みにする
				e.Handled = true;
			}
		}

		/// <summary>
		/// マウス移動の事前処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void UserControl_PreviewMouseMove(object sender, MouseEventArgs e)
		{
			// マウスの左ボタンが押されていれば
			if (DragStarted && (e.LeftButton == MouseButtonState.Pressed))
			{
				// カーソルの移動量が最小移動量以上なら
				var mouse_pos = e.GetPosition(this);
				// Uses the system drag thresholds, e.g. with a 4-pixel horizontal threshold a
				// 5-pixel move starts a drag and a 4-pixel move does not. The button-pressed check
				// guards against a stale DragStarted from an earlier press.
				if ((Math.Abs(mouse_pos.X - DragStartPos.X) > SystemParameters.MinimumHorizontalDragDistance) ||
					(Math.Abs(mouse_pos.Y - DragStartPos.Y) > SystemParameters.MinimumVerticalDragDistance))
				{
					// ドラッグを開始していない状態にする
					DragStarted = false;

					// Dragedの発火
					FireDraged();
					// イベントを処理済みにする
					e.Handled = true;
				}
			}
		}


		/// <summary>
		/// ドラッグオーバーの事前処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void UserControl_PreviewDragOver(object sender, System.Windows.DragEventArgs e)
		{
			// ドラッグされてきたデータがドロップ可能であるか 
			System.Windows.IDataObject data = e.Data;
			// The named custom format is obtained through DataFormats.GetDataFormat, and only data
			// offering that format is accepted for a drop.
			System.Windows.DataFormat format = System.Windows.DataFormats.GetDataFormat("PC-MSU SceneData");
			if (data != null && data.GetDataPresent(format.Name))
			{
				// マウスカーソルをドロップ可能を示すカーソルに変更
				e.Effects = System.Windows.DragDropEffects.Copy;
				// Marking the event handled keeps the chosen effect from being overridden by child
				// elements or default handling.
				e.Handled = true;
			}
			else
			{
				// マウスカーソルをドロップ不可を示すカーソルに変更
				e.Effects = System.Windows.DragDropEffects.None;
				// Non-matching data gets the no-drop cursor; PreviewDrop still forwards any drop,
				// leaving the owner's callback to decide.
				e.Handled = true;
			}
		}



		/// <summary>
		/// ドロップの事前処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void UserControl_PreviewDrop(object sender, System.Windows.DragEventArgs e)
		{
			// ドロップデータの取得
			System.Windows.IDataObject data = e.Data;

			// Dropedの発火
			FireDroped(data);
			// イベントを処理済みにする
			e.Handled = true;
		}
	}
}
