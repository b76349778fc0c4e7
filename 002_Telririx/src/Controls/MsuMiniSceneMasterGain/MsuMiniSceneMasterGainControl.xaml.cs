/*
 * Shows one scene's master gain select setting as a single cell and lets the host copy, paste,
 * compare and drag it. Show reads the value from the SceneFile as switch command data, looking in
 * CHU_SWITCH_WITH_MASK first and then in CHU_SWITCH_ABS, and turns it into text with a converter.
 * Export and Import move the raw command entry in and out of a SceneDataCB, and Import returns the
 * previous contents as undo data. CheckVariant colours the cell by comparing its text with a
 * reference control. Preview mouse handlers turn presses and moves into click and drag callbacks
 * that the host registers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

using Telririx.Common.MsuConverter;
using Telririx.Common.MiniSceneIF;
using Telririx.Common.CameraFile;
using Telririx.Common.CnaClassLibrary;
using System.Collections.Generic;

namespace Telririx.Controls.MsuMiniSceneMasterGain {
	/// <summary>
	/// このユーザコントロールのカスタマイズ可能な外観については、次の URL を参照してください
	/// http://www.microsoft.com/expression/defaultimages/download/readme/?fileId=20404
	/// </summary>
	public partial class MsuMiniSceneMasterGainControl : UserControl, IMiniScene {
		/// <summary>
		/// While this is null the cell shows blank text, Export returns null and Import returns
		/// false.
		/// </summary>
		private SceneFile	m_scnFile;
		private	bool		m_select;
		private bool		m_dirty;
		/// <summary>
		/// Starts at -1 until the host sets it, and is only stored and returned here.
		/// </summary>
		private int			m_sceneNo = -1;

		#region イベント

		/// <summary>
		/// The setters below assign with =, so each call replaces the previous handler: at most one
		/// callback per kind.
		/// </summary>
		private event ClickDelegate			m_clicked;
		private event DragDelegate			m_draged;
		private event DropDelegate			m_droped;

		/// <summary>
		/// ドラッグ開始処理済みか
		/// </summary>
		private bool DragStarted { get; set; }

		/// <summary>
		/// ドラッグ開始時のマウス座標
		/// </summary>
		private Point DragStartPos { get; set; }

		/// <summary>
		/// ドラッグ開始時に選択状態が変更されたか？
		/// </summary>
		private bool DragStartSelected { get; set; }

		#endregion

		public MsuMiniSceneMasterGainControl() {
			InitializeComponent();
		}

		#region プロパティ

		/// <summary>
		/// ミニシーンIDを取得する
		/// </summary>
		public MiniSceneId	PanelId { get { return MiniSceneId.PI_SCENE_MASTER_GAIN;	} }

		/// <summary>
		/// シーン番号を取得／設定する
		/// </summary>
		public int SceneNo {
			get	{ return m_sceneNo;	}
			set { m_sceneNo = value; }
		}

		/// <summary>
		/// 表示状態を取得／設定する
		/// </summary>
		public bool Visible {
			get { return Visibility == Visibility.Visible; }
			set {
				if(value == true) Visibility = Visibility.Visible;
				else Visibility = Visibility.Collapsed;
			}
		}

		/// <summary>
		/// シーンファイルオブジェクトを取得／設定する
		/// </summary>
		public SceneFile Scene {
			get { return m_scnFile; }
			set {
				m_scnFile = value;
				// Assigning the scene redraws at once, and assigning null clears the displayed
				// text.
				Show();
			}
		}

		/// <summary>
		/// 選択状態を取得／設定する
		/// </summary>
		public bool Select {
			get	{ return m_select; }
			set	{
				m_select = value;
				if(m_select == false)	border.BorderBrush = null;
				else					border.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneSelect");
			}
		}

		/// <summary>
		/// 編集済み状態を取得／設定する
		/// </summary>
		public bool IsDirty {
			get { return m_dirty; }
			set {
				m_dirty = value;
				// Setting false resets the MasterGain border, while setting true leaves it alone.
				// Import and CheckVariant repaint it later.
				if(m_dirty == false) MasterGain.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}
		}

		#endregion

		#region パブリックメソッド

		/// <summary>
		/// クリックコールバック関数を登録する
		/// </summary>
		/// <param name="clicked"></param>
		public void SetClickCallback(ClickDelegate Clicked) {
			m_clicked = Clicked;
		}

		/// <summary>
		/// ドラッグコールバック関数を登録する
		/// </summary>
		/// <param name="Draged"></param>
		public void SetDragCallback(DragDelegate Draged) {
			m_draged = Draged;
		}

		/// <summary>
		/// ドロップコールバック関数を登録する
		/// </summary>
		/// <param name="clicked"></param>
		public void SetDropCallback(DropDelegate Droped) {
			m_droped = Droped;
		}

		/// <summary>
		/// 内容を表示する
		/// </summary>
		/// <returns></returns>
		public bool Show() {
			byte	v1 = 0, v2 = 0;
			bool	ret = false;
			if(m_scnFile != null){
				// A negative result means the entry is missing, so the absolute switch group is
				// tried next.
				if(m_scnFile.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_MASTER_GAIN_SELECT, ref v1, ref v2) < 0) {
					// 後方互換性からコマンド33も調べる
					ret = m_scnFile.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_MASTER_GAIN_SELECT, ref v1, ref v2) >= 0;
				}
				else ret = true;
			}
			if(ret == true){
				ByteToMasterGainSelectConverter cnv = new ByteToMasterGainSelectConverter();
				// Only v1 is shown. It is wrapped as a valid CnaByteValue so the converter formats
				// it; v2 is read but not displayed.
				MasterGain.Content = (string)cnv.Convert(new CnaByteValue() { m_valid = true, m_value = v1 }, null, null, null);
			}
			else {
				MasterGain.Content = "";
			}
			// Returns true even when no entry was found and the cell was cleared.
			return true;
		}

		/// <summary>
		/// 保持しているシーン情報を取得する
		/// </summary>
		/// <returns></returns>
		public SceneDataCB Export() {
			SceneDataCB cb_data = null;
			// Data is produced only for a visible, selected cell with a scene, so callers must
			// expect null.
			if(m_scnFile != null && Visible == true && Select == true) {
				SetSceneData(out cb_data);
			}
			return cb_data;
		}

		/// <summary>
		/// シーン情報を設定する
		/// </summary>
		/// <param name="cb_data"></param>
		/// <returns></returns>
		public bool Import(SceneDataCB cb_data, ref SceneDataCB undo_data) {
			if(m_scnFile == null) {
				// シーン情報が無い
				return false;
			}
			// cb_data must be non-null. On either early return undo_data is left untouched.
			if(cb_data.Id != this.PanelId) {
				// パネルIDが違う
				return false;
			}

			// 変更前シーンデータを取得する
			SetSceneData(out undo_data);

			// 編集済み状態を変更
			IsDirty = this.IsDirty ? cb_data.IsDirty : true;

			// 指定されたシーン情報を設定する
			bool	ret = false;
			// By now undo_data holds the old contents. A clean control has become dirty, and an
			// already dirty control takes the pasted flag; for example, pasting clean data onto a
			// dirty cell clears it.
			byte	v1 = 0, v2 = 0;
			// The || short-circuits, so the absolute group is read only when the masked group has
			// no entry.
			if(cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_MASTER_GAIN_SELECT, ref v1, ref v2) >= 0 || cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_MASTER_GAIN_SELECT, ref v1, ref v2) >= 0) {
				// The write is tried in the masked group first, and in the absolute group only if
				// that returns negative. Both bytes are copied.
				if(m_scnFile.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_MASTER_GAIN_SELECT, v1, v2) >= 0 || m_scnFile.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_MASTER_GAIN_SELECT, v1, v2) >= 0) {
					ret = true;
					// Dirty cells get the brushSceneComp border and clean ones the normal
					// background brush.
					MasterGain.BorderBrush = IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
			}
			// Redraws only on success. On failure the method returns false, but undo_data and
			// IsDirty have already been changed.
			if(ret == true) Show();	// 再描画
			return ret;
		}

		/// <summary>
		/// バリアント表示を行う
		/// </summary>
		/// <param name="ctrl">比較対象のコントロール</param>
		/// <remarks>
		/// 値が異なっていた場合
		///		バリアント時にForegroundを変更する
		/// 自分自身の場合
		///		基準シーン時にForegroundを変更及びBackgroundを変更する
		/// 自分自身で既にシーンファイルを編集している場合
		///		基準シーン時にBackgroundを変更する
		/// 上記以外の場合はBrushesを元に戻す
		/// </remarks>
		public void CheckVariant(IMiniScene ctrl) {
			// A direct cast: any IMiniScene of another type throws InvalidCastException, while
			// null falls through to the plain branches.
			MsuMiniSceneMasterGainControl c = (MsuMiniSceneMasterGainControl)ctrl;
			// 前景色と背景色設定
			if(c != null && c == this) {
				// 自分自身
				MasterGain.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
				// The reference cell itself gets the basis foreground and the selected background.
				MasterGain.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
			}
			else if(c != null && (string)c.MasterGain.Content != (string)this.MasterGain.Content) {
				// 変化しているのでバリアント
				MasterGain.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
				// The displayed strings are compared, so two raw values that convert to the same
				// text do not count as a variant.
				MasterGain.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}
			else {
				// Also reached when ctrl is null.
				MasterGain.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
				MasterGain.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}
			// 枠線の有無設定
			if(c != null && c == this) {
				// 自分自身
				MasterGain.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
			}
			else if(this.IsDirty == true) {
				// A dirty cell with blank text gets the normal border, so an empty dirty cell is
				// not marked as edited.
				if(this.MasterGain.Content != null && ((string)this.MasterGain.Content).Length > 0) {
					MasterGain.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				}
				else MasterGain.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}
			else {
				MasterGain.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}
		}

		#endregion

		/// <summary>
		/// Copies the master gain command entry, using the absolute group as fallback. If neither
		/// group has it, the SceneDataCB still carries PanelId, with an empty array. m_scnFile must
		/// be non-null, and both callers check this first.
		/// </summary>
		private void SetSceneData(out SceneDataCB cb_data) {
			List<SceneData>	lst = new List<SceneData>();
			SceneData d = null;
			if(m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_MASTER_GAIN_SELECT, ref d) >= 0 || m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_MASTER_GAIN_SELECT, ref d) >= 0) {
				// マスターゲイン
				lst.Add(new SceneData(d));
			}
			// クリップボードへ登録
			cb_data = new SceneDataCB(this.PanelId, lst.ToArray());
			// Carrying the flag lets Import on the target decide its own dirty state.
			cb_data.IsDirty = this.IsDirty;
		}

		#region イベント関係

		private void FireClicked(bool shift, bool ctrl) {
			// Passes this control and the Shift and Ctrl states to the host's selection logic.
			if(m_clicked != null) m_clicked(this, shift, ctrl);
		}

		private void FireDraged() {
			if(m_draged != null)m_draged(this);
		}

		private void FireDroped(IDataObject data) {
			if(m_droped != null) m_droped(this, data);
		}

		/// <summary>
		/// Marks a possible drag start. If the cell is not selected yet, it is selected here and
		/// DragStartSelected is set, so that mouse-up does not fire a second click.
		/// </summary>
		private void UserControl_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
			// ドラッグ関係情報
			this.DragStarted = true;
			this.DragStartPos = e.GetPosition(this);
			this.DragStartSelected = false;
			// マウスダウン時に選択状態にする
			if(Select == false) {
				bool shift = (Keyboard.Modifiers & ModifierKeys.Shift) != 0;
				bool ctrl = (Keyboard.Modifiers & ModifierKeys.Control) != 0;
				this.FireClicked(shift, ctrl);	// 選択状態を共通処理へ委譲する
				this.DragStartSelected = true;
			}
			e.Handled = true;	// 他コントロールを選択しないよう処理済みに
		}

		/// <summary>
		/// A click on an already selected cell is reported on release, so the host can apply Shift
		/// or Ctrl toggling. The event is marked handled only in that case.
		/// </summary>
		private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e) {
			// ドラッグ処理後の場合すでに選択状態なのでクリック処理は行なってはいけない
			if(this.DragStartSelected == false) {
				bool shift = (Keyboard.Modifiers & ModifierKeys.Shift) != 0;
				bool ctrl = (Keyboard.Modifiers & ModifierKeys.Control) != 0;
				this.FireClicked(shift, ctrl);	// 選択状態を共通処理へ委譲する
				e.Handled = true;	// 他コントロールを選択しないよう処理済みに
			}
		}

		private void UserControl_PreviewMouseMove(object sender, MouseEventArgs e) {
			// ドラッグ開始処理済みで左ボタンが押されている場合はドラッグを開始する
			if(this.DragStarted == true && e.LeftButton == MouseButtonState.Pressed) {
				Point pos = e.GetPosition(this);
				// The drag starts once movement on either axis exceeds the system minimum drag
				// distance for that axis.
				if(Math.Abs(pos.X - this.DragStartPos.X) > SystemParameters.MinimumHorizontalDragDistance || Math.Abs(pos.Y - this.DragStartPos.Y) > SystemParameters.MinimumVerticalDragDistance) {
					// ドラッグ開始
					this.DragStarted = false;
					this.FireDraged();	// マウスが動いたのでドラッグを開始する
					e.Handled = true;	// 他コントロールを選択しないよう処理済みに
				}
			}
		}

		private void UserControl_PreviewDragOver(object sender, DragEventArgs e) {
			IDataObject data = e.Data;
			// Copy is allowed only when the data carries this named format. Anything else gets
			// None, and the event is handled either way.
			DataFormat myFormat = DataFormats.GetDataFormat("PC-MSU SceneData");
			if(data != null && data.GetDataPresent(myFormat.Name)) {
				e.Effects = DragDropEffects.Copy;
				e.Handled = true;
			}
			else {
				e.Effects = DragDropEffects.None;
				e.Handled = true;
			}
		}

		private void UserControl_PreviewDrop(object sender, DragEventArgs e) {
			IDataObject data = e.Data;
			// たんにフレームワークレベルでドロップされたことだけを通知する
			this.FireDroped(data);
			e.Handled = true;	// 他コントロールを選択しないよう処理済みに
		}

		#endregion
	}
}
