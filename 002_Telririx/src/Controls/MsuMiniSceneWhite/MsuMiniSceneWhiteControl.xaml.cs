/*
 * Shows one scene's white settings in four cells (Atw, Red, Green, Blue) and moves those values
 * between a scene file and transfer packets. Show reads a switch bit and three analog registers
 * from the assigned SceneFile and writes their text into the cells. Export packs the same
 * registers into a SceneDataCB, and Import writes a packet's values back into the file, returning
 * the prior values as undo data and then redrawing. CheckVariant colours each cell by comparing
 * its text with a base control. The mouse and drag handlers turn presses, moves and drops into the
 * click, drag and drop callbacks registered through the Set*Callback methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Telririx.Common.MiniSceneIF;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Controls.MsuMiniSceneWhite
{
	/// <summary>
	/// cameraAWB制御信号のコントロールパネル
	/// </summary>
	public partial class MsuMiniSceneWhiteControl : UserControl, IMiniScene
	{
		/// <summary>カメラファイル</summary>
		private Common.CameraFile.SceneFile m_scnFile = null;

		/// <summary>管理シーンNo</summary>
		private int m_sceneNo = -1;

		/// <summary>選択状態</summary>
		private bool m_select = false;

		/// <summary>グラフのクリックを管理シーンNoに反映していない</summary>
		private bool m_dirty = false;

		/// <summary>クリックすると発行するイベント</summary>
		private event ClickDelegate m_clicked;

		/// <summary>ドラッグすると発行するイベント</summary>
		private event DragDelegate m_draged;

		/// <summary>ドロップすると発行するイベント</summary>
		private event DropDelegate m_droped;

		/// <summary>ドラッグを開始したかどうか</summary>
		private bool DragStarted
		{
			// Set on every left press and cleared as soon as a drag is fired, so one press raises
			// the drag callback at most once.
			get;
			set;
		}

		/// <summary>ドラッグ開始位置</summary>
		private Point DragStartPos
		{
			get;
			set;
		}

		/// <summary>ドラッグ開始位置で選択状態だったかどうか</summary>
		private bool DragStartSelected
		{
			// True when the press itself already raised the click because the control was
			// unselected, which tells the release handler not to raise it a second time.
			get;
			set;
		}

		/// <summary>PanelIdプロパティ</summary>
		public MiniSceneId PanelId
		{
			// Fixed identity of this panel type: SetSceneData stamps it on exported packets, and
			// Import refuses any packet whose Id differs.
			get { return MiniSceneId.PI_SCENE_WHITE; }
		}

		/// <summary>SceneNoプロパティ</summary>
		public int SceneNo
		{
			get { return this.m_sceneNo; }
			set { this.m_sceneNo = value; }
		}

		/// <summary>Visibleプロパティ</summary>
		public bool Visible
		{
			// False maps to Collapsed rather than Hidden, so a hidden panel gives up its layout
			// space; Export also packs nothing while the panel is not visible.
			get { return this.Visibility == Visibility.Visible; }
			set
			{
				if (value)
					this.Visibility = Visibility.Visible;
				else
					this.Visibility = Visibility.Collapsed;
			}
		}

		/// <summary>Sceneプロパティ</summary>
		public Common.CameraFile.SceneFile Scene
		{
			get { return m_scnFile; }
			set
			{
				// Assigning a scene redraws at once; with a null scene Show leaves all four cells
				// empty.
				m_scnFile = value;
				Show();
			}
		}

		/// <summary>Selectプロパティ</summary>
		public bool Select
		{
			get { return m_select; }
			set
			{
				m_select = value;

				// Selection is shown only through the outer border brush, and an unselected panel
				// has no border brush at all.
				if (m_select)
					this.border.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneSelect");
				else
					this.border.BorderBrush = null;
			}
		}

		/// <summary>IsDirtyプロパティ</summary>
		public bool IsDirty
		{
			get { return m_dirty; }
			set
			{
				// Only clearing the flag resets the four cell borders; setting it to true leaves
				// them alone, because Import and CheckVariant paint those borders themselves.
				m_dirty = value;
				if (!m_dirty)
				{
					Atw.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					Red.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					Green.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					Blue.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
			}
		}

		/// <summary>コンストラクタ</summary>
		public MsuMiniSceneWhiteControl()
		{
			InitializeComponent();
		}

		/// <summary>クリックしたときのコールバックデリゲイトを登録</summary>
		/// <param name="Clicked">クリックしたときのコールバックデリゲイト</param>
		public void SetClickCallback(ClickDelegate Clicked)
		{
			// Plain assignment replaces any previously registered handler instead of adding
			// another, so each control has at most one click callback; the drag and drop setters
			// below work the same way.
			this.m_clicked = Clicked;
		}

		/// <summary>ドラッグしたときのコールバックデリゲイトを登録</summary>
		/// <param name="Draged">ドラッグしたときのコールバックデリゲイト</param>
		public void SetDragCallback(DragDelegate Draged)
		{
			this.m_draged = Draged;
		}

		/// <summary>ドロップしたときのコールバックデリゲイトを登録</summary>
		/// <param name="Droped">ドロップしたときのコールバックデリゲイト</param>
		public void SetDropCallback(DropDelegate Droped)
		{
			this.m_droped = Droped;
		}

		/// <summary>データを画面に反映</summary>
		public bool Show()
		{
			// Receives the switch bit; if neither lookup below succeeds, the cell is cleared and
			// this value is never read.
			bool value = false;

			// The bit is bit 6 of the function-04 switch register: the masked group is tried first
			// and the absolute group only when that lookup returns a negative result, and if both
			// fail the cell is blanked.
			if (m_scnFile != null
			 && (m_scnFile.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_04, 6, ref value) >= 0
			  || m_scnFile.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_04, 6, ref value) >= 0))
			{
				if (value)
					Atw.Content = "ON";
				else
					Atw.Content = "OFF";
			}
			else
			{
				Atw.Content = "";
			}
			
			short red = 0;
			if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_WHITE_R, ref red) >= 0)
			{
				// The raw short is wrapped in a CnaShortValue marked valid so the converter
				// formats it into display text; the Green and Blue cells below end with the same
				// converter's text.
				var cv = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter();
				this.Red.Content = (string)cv.Convert(new Common.CnaClassLibrary.CnaShortValue() { m_valid = true, m_value = red }, null, null, null);
			}
			else
			{
				Red.Content = "";
			}
			
			short green = 0;
			if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_WHITE_G, ref green) >= 0)
			{
				Green.Content = green.ToString("x4");
				var cv = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter();
				this.Green.Content = (string)cv.Convert(new Common.CnaClassLibrary.CnaShortValue() { m_valid = true, m_value = green }, null, null, null);
			}
			else
			{
				Green.Content = "";
			}
			
			short blue = 0;
			if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_WHITE_B, ref blue) >= 0)
			{
				Blue.Content = blue.ToString("x4");
				var cv = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter();
				this.Blue.Content = (string)cv.Convert(new Common.CnaClassLibrary.CnaShortValue() { m_valid = true, m_value = blue }, null, null, null);
			}
			else
			{
				Blue.Content = "";
			}
			
			// The result is true whether or not any register was found, so callers cannot use it
			// to learn if the scene held white data.
			return true;
		}

		/// <summary>データを転送する前にエクスポート</summary>
		public SceneDataCB Export()
		{
			SceneDataCB cb_data = null;

			// Returns null unless a scene is loaded and the panel is both visible and selected, so
			// callers get null for panels that should not take part in a transfer.
			if (m_scnFile != null && Visible && Select)
			{
				SetSceneData(out cb_data);
			}

			return cb_data;
		}

		/// <summary>データを転送した後にインポート</summary>
		/// <param name="cb_data">転送するデータ</param>
		/// <param name="undo_data">UNDO用のデータ</param>
		public bool Import(SceneDataCB cb_data, ref SceneDataCB undo_data)
		{
			if (m_scnFile == null)
				return false;

			// A packet from another panel type is refused before anything is touched, so no undo
			// data is produced for it.
			if (cb_data.Id != PanelId)
				return false;

			// The undo snapshot is taken before any write, so it holds the values the scene file
			// had before this import.
			SetSceneData(out undo_data);
			// Dirty-flag merge: a clean panel always becomes dirty, while an already dirty panel
			// takes the packet's flag. For example, clean panel and clean packet gives true, and
			// dirty panel with clean packet gives false.
			IsDirty = IsDirty ? cb_data.IsDirty : true;

			bool valid = false;

			bool awb = false;
			// The bit may arrive under either switch group; it is written to the file under the
			// masked group first and under the absolute group only if that write fails. A
			// successful write marks the import valid and sets the cell border by the dirty state.
			if (cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_04, 6, ref awb) >= 0
			|| cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_04, 6, ref awb) >= 0)
			{
				if (m_scnFile.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_04, 6, awb) >= 0
				|| m_scnFile.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_04, 6, awb) >= 0)
				{
					valid = true;
					Atw.BorderBrush = IsDirty
						? (SolidColorBrush)Application.Current.FindResource("brushSceneComp")
						: (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
			}

			short red = 0;
			// Short-circuit evaluation means no write is attempted when the packet lacks the
			// register, and the cell border only changes when both the read and the write succeed.
			if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_WHITE_R, ref red) >= 0
			 && m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_WHITE_R, red) >= 0)
			{
				valid = true;
				Red.BorderBrush = IsDirty
						? (SolidColorBrush)Application.Current.FindResource("brushSceneComp")
						: (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}

			short green = 0;
			if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_WHITE_G, ref green) >= 0
			 && m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_WHITE_G, green) >= 0)
			{
				valid = true;
				Green.BorderBrush = IsDirty
						? (SolidColorBrush)Application.Current.FindResource("brushSceneComp")
						: (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}
			
			short blue = 0;
			if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_WHITE_B, ref blue) >= 0
			 && m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_WHITE_B, blue) >= 0)
			{
				valid = true;
				Blue.BorderBrush = IsDirty
						? (SolidColorBrush)Application.Current.FindResource("brushSceneComp")
						: (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}
			
			// Redraws only when at least one register was copied. A false result means no scene
			// file, a wrong panel type, or nothing copied, although the undo data is already
			// filled in the last case.
			if (valid)
				Show();

			return valid;
		}

		/// <summary>差分表示対象に合わせて表示を変更</summary>
		/// <param name="ctrl">基準となるMiniSceneIFインターフェースを実装したコントロール</param>
		public void CheckVariant(IMiniScene ctrl)
		{
			// The argument must be null or this control type; a null argument makes every cell
			// fall through to the normal colours.
			MsuMiniSceneWhiteControl base_scnw = (MsuMiniSceneWhiteControl)ctrl;
			// The base panel paints its own cells with the basis colours. Other panels compare
			// each cell's displayed text with the base's cell, so two values that format to the
			// same text count as equal.
			if (base_scnw != null && base_scnw == this)
			{
				Atw.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
				Atw.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
			}
			else if (base_scnw != null && base_scnw.Atw.Content as string != Atw.Content as string)
			{
				Atw.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
				Atw.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}
			else
			{
				Atw.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
				Atw.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}

			if (base_scnw != null && base_scnw == this)
			{
				Red.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
				Red.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
			}
			else if (base_scnw != null && base_scnw.Red.Content as string != Red.Content as string)
			{
				Red.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
				Red.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}
			else
			{
				Red.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
				Red.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}

			if (base_scnw != null && base_scnw == this)
			{
				Green.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
				Green.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
			}
			else if (base_scnw != null && base_scnw.Green.Content as string != Green.Content as string)
			{
				Green.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
				Green.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}
			else
			{
				Green.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
				Green.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}

			if (base_scnw != null && base_scnw == this)
			{
				Blue.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
				Blue.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
			}
			else if (base_scnw != null && base_scnw.Blue.Content as string != Blue.Content as string)
			{
				Blue.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
				Blue.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}
			else
			{
				Blue.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
				Blue.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}

			// The base panel gets the comp border on all four cells. A dirty panel gets it only on
			// cells that show text, so registers missing from its scene keep the normal border.
			if (base_scnw != null && base_scnw == this)
			{
				Atw.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				Red.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				Green.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				Blue.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
			}
			else if (IsDirty)
			{
				if (false == string.IsNullOrEmpty(Atw.Content as string))
					Atw.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				else
					Atw.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");

				if (false == string.IsNullOrEmpty(Red.Content as string))
					Red.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				else
					Red.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");

				if (false == string.IsNullOrEmpty(Green.Content as string))
					Green.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				else
					Green.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");

				if (false == string.IsNullOrEmpty(Blue.Content as string))
					Blue.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				else
					Blue.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}
			else
			{
				Atw.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				Red.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				Green.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				Blue.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}
		}

		/// <summary>レジスタ値をデータ化する</summary>
		/// <param name="cb_data">データ</param>
		private void SetSceneData(out SceneDataCB cb_data)
		{
			// Entries are added in the fixed order switch, red, green, blue, and any register
			// missing from the file is skipped, so the packet holds between zero and four entries.
			List<Telririx.Common.CameraFile.SceneData> sceneDataList = new List<Common.CameraFile.SceneData>();

			Telririx.Common.CameraFile.SceneData sceneData = null;

			// The same ref variable is reused for every lookup, and each found entry is wrapped in
			// a new SceneData built from it before the next lookup overwrites it.
			if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_04, ref sceneData) >= 0
			 || m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_04, ref sceneData) >= 0)
			{
				sceneDataList.Add(new Telririx.Common.CameraFile.SceneData(sceneData));
			}

			if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_WHITE_R, ref sceneData) >= 0)
			{
				sceneDataList.Add(new Telririx.Common.CameraFile.SceneData(sceneData));
			}

			if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_WHITE_G, ref sceneData) >= 0)
			{
				sceneDataList.Add(new Telririx.Common.CameraFile.SceneData(sceneData));
			}

			if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_WHITE_B, ref sceneData) >= 0)
			{
				sceneDataList.Add(new Telririx.Common.CameraFile.SceneData(sceneData));
			}

			cb_data = new SceneDataCB(PanelId, sceneDataList.ToArray());
			// The dirty flag travels with the packet, and Import reads it back to merge into the
			// receiving panel's own flag.
			cb_data.IsDirty = IsDirty;
		}

		/// <summary>クリックを発行する</summary>
		/// <param name="shift">SHIFTキーを押していたかどうか</param>
		/// <param name="ctrl">CTRLキーを押していたかどうか</param>
		private void FireClicked(bool shift, bool ctrl)
		{
			// With no handler registered the event is simply dropped; FireDraged and FireDroped
			// below behave the same way.
			if (this.m_clicked != null)
				this.m_clicked(this, shift, ctrl);
		}

		/// <summary>ドラッグを発行する</summary>
		private void FireDraged()
		{
			if (this.m_draged != null)
				this.m_draged(this);
		}

		/// <summary>ドロップを発行する</summary>
		/// <param name="data">ドロップ情報</param>
		private void FireDroped(IDataObject data)
		{
			if (this.m_droped != null)
				this.m_droped(this, data);
		}

		/// <summary>マウスボタンダウン。初期処理</summary>
		/// <param name="sender">イベント発行者</param>
		/// <param name="e">イベントデータ</param>
		private void UserControl_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			// Records where the press started for the drag threshold. An unselected panel raises
			// its click immediately so it is selected before any drag begins, and the press is
			// marked handled so it does not route further.
			this.DragStarted = true;
			this.DragStartPos = e.GetPosition(this);
			this.DragStartSelected = false;
			if (Select == false)
			{
				bool shift = (Keyboard.Modifiers & ModifierKeys.Shift) != ModifierKeys.None;
				bool ctrl = (Keyboard.Modifiers & ModifierKeys.Control) != ModifierKeys.None;
				FireClicked(shift, ctrl);
				this.DragStartSelected = true;
			}
			e.Handled = true;
		}

		/// <summary>マウスボタンアップ。ドラッグさせていたかどうかを解除する</summary>
		/// <param name="sender">イベント発行者</param>
		/// <param name="e">イベントデータ</param>
		private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			// A press on a panel that was already selected raises its click here on release
			// instead, using the modifier keys held at release time.
			if (!DragStartSelected)
			{
				bool shift = (Keyboard.Modifiers & ModifierKeys.Shift) != ModifierKeys.None;
				bool ctrl = (Keyboard.Modifiers & ModifierKeys.Control) != ModifierKeys.None;
				FireClicked(shift, ctrl);
				e.Handled = true;
			}
		}

		/// <summary>コントロール上にマウスが動く。ドラッグ開始位置から任意の距離を超えたらドラッグを開始する</summary>
		/// <param name="sender">イベント発行者</param>
		/// <param name="e">イベントデータ</param>
		private void UserControl_PreviewMouseMove(object sender, MouseEventArgs e)
		{
			// A drag starts once the pointer moves past the system minimum on either axis while
			// the left button is held. For example, with a minimum of 4, a horizontal move of 5
			// fires the drag, and clearing DragStarted stops later moves from firing it again.
			if (DragStarted && e.LeftButton == MouseButtonState.Pressed)
			{
				Point p = e.GetPosition(this);
				if (Math.Abs(p.X - DragStartPos.X) > SystemParameters.MinimumHorizontalDragDistance
				 || Math.Abs(p.Y - DragStartPos.Y) > SystemParameters.MinimumVerticalDragDistance)
				{
					DragStarted = false;
					FireDraged();
					e.Handled = true;
				}
			}
		}

		/// <summary>ドラッグオーバー</summary>
		/// <param name="sender">イベント発行者</param>
		/// <param name="e">イベントデータ</param>
		private void UserControl_PreviewDragOver(object sender, DragEventArgs e)
		{
			IDataObject data = e.Data;
			// The drop is accepted as a copy only when the data carries the named scene-data
			// format; anything else gets no effect. Both outcomes are marked handled.
			DataFormat formatSceneDataCB = DataFormats.GetDataFormat("PC-MSU SceneData");
			if (data != null && data.GetDataPresent(formatSceneDataCB.Name))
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

		/// <summary>ドロップ</summary>
		/// <param name="sender">イベント発行者</param>
		/// <param name="e">イベントデータ</param>
		private void UserControl_PreviewDrop(object sender, DragEventArgs e)
		{
			IDataObject data = e.Data;
			// The raw data object is passed on unexamined, so the registered drop handler decides
			// what to do with it.
			FireDroped(data);
			e.Handled = true;
		}

	}  // public partial class MsuMiniSceneWhiteControl : UserControl, IMiniScene

}  // namespace Telririx.Controls.MsuMiniSceneWhite
