/*
 * Shows one scene's gamma settings in six cells (gamma on/off, curve selection, and master, red,
 * green and blue gamma levels) and moves those settings between scene files. Show reads the values
 * from the SceneFile assigned through Scene and renders them as text. Export packs the same
 * entries into a SceneDataCB when the panel is visible and selected. Import writes entries from
 * such a block back into the scene file, after first capturing the old values for undo.
 * CheckVariant colours each cell against a reference panel, and the dirty flag decides which cells
 * get the highlight border, while the mouse and drag handlers turn presses, moves and drops into
 * the click, drag and drop callbacks supplied through the Set...Callback methods.
 */
using System.Windows.Input;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Controls.MsuMiniSceneGamma
{
	/// <summary>
	/// MsuMiniSceneGammaControl.xaml の相互作用ロジック
	/// </summary>
	public partial class MsuMiniSceneGammaControl : System.Windows.Controls.UserControl, Telririx.Common.MiniSceneIF.IMiniScene
	{
		// シーン番号
		private int m_sceneNo = -1;
		// ドラッグ状態
		private bool DragStarted { get; set; }
		// ドラッグ開始位置
		private System.Windows.Point DragStartPos { get; set; }
		// ドラッグ開始時の選択状態
		private bool DragStartSelected { get; set; }

		/// <summary>
		/// Scene file being shown and edited; null until Scene is assigned, and Show, Export and
		/// Import each check for null before reading or writing it.
		/// </summary>
		private Telririx.Common.CameraFile.SceneFile m_scnFile;
		/// <summary>
		/// Backing value for Select; only the Select setter changes it, and it repaints the outer
		/// border at the same time.
		/// </summary>
		private bool m_select;
		/// <summary>
		/// Backing value for IsDirty; Import changes it and CheckVariant reads it to choose which
		/// cell borders to highlight.
		/// </summary>
		private bool m_dirty;

		/// <summary>
		/// Each of these events holds at most one handler, because the Set...Callback methods
		/// assign rather than add, replacing any earlier handler.
		/// </summary>
		private event Telririx.Common.MiniSceneIF.ClickDelegate m_clicked;
		private event Telririx.Common.MiniSceneIF.DragDelegate m_draged;
		private event Telririx.Common.MiniSceneIF.DropDelegate m_droped;

		/// <summary>
		/// 何のパネルか区別するID
		/// </summary>
		public Telririx.Common.MiniSceneIF.MiniSceneId PanelId { get { return Telririx.Common.MiniSceneIF.MiniSceneId.PI_SCENE_GAMMA; } }
		/// <summary>
		/// シーン番号
		/// </summary>
		public int SceneNo {
			get { return m_sceneNo; }	// 取得
			set { m_sceneNo = value; }	// 設定
		}
		/// <summary>
		/// 表示可・不可
		/// </summary>
		public bool Visible {
			get { return this.Visibility == System.Windows.Visibility.Visible; }				// 取得
			// False maps to Collapsed rather than Hidden, so a hidden panel gives up its layout
			// space; the getter reports false for both Hidden and Collapsed.
			set { this.Visibility = value ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed; }	// 設定
		}
		/// <summary>
		/// シーンファイルデータ
		/// </summary>
		public Telririx.Common.CameraFile.SceneFile Scene {
			get { return m_scnFile; }	// 取得
			set {						// 設定
				m_scnFile = value;
				// Redraws straight away, so assigning a new scene file updates every cell without
				// a separate Show call, and assigning null blanks all six cells.
				Show();
			}
		}
		/// <summary>
		/// 選択可・不可
		/// </summary>
		public bool Select {
			get { return m_select; }	// 取得
			set {						// 設定
				m_select = value;
				// 枠線
				if(m_select) {
					// The brush comes from application resources; FindResource throws when a key
					// is missing, so every brush key used in this class must exist in the
					// application's resource dictionaries.
					border.BorderBrush = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneSelect");
				}
				else {
					// A null brush removes the selection outline entirely instead of painting it
					// in a background colour.
					border.BorderBrush = null;
				}
			}
		}
		/// <summary>
		/// ダーティフラグ
		/// </summary>
		public bool IsDirty {
			get { return m_dirty; }			// 取得
			set {							// 設定
				m_dirty = value;
				// Only clearing the flag touches the borders: all six cells go back to the normal
				// cell colour. Setting it to true leaves the borders as they are for Import or
				// CheckVariant to paint.
				if(!m_dirty) {
					GammaOff.BorderBrush = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
					GammaStep.BorderBrush = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
					Master.BorderBrush = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
					Red.BorderBrush = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
					Green.BorderBrush = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
					Blue.BorderBrush = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
				}
			}
		}

		public MsuMiniSceneGammaControl() {
			// Builds the named cells GammaOff, GammaStep, Master, Red, Green and Blue, plus the
			// outer border, that every other member writes to.
			InitializeComponent();
		}

		/// <summary>
		/// シーンデータ(取得)
		/// </summary>
		/// <param name="cb_data">シーンデータ格納用変数</param>
		private void SetSceneData(ref Telririx.Common.MiniSceneIF.SceneDataCB cb_data) {
			// データリスト
			System.Collections.Generic.List<Telririx.Common.CameraFile.SceneData> sd_list = new System.Collections.Generic.List<Telririx.Common.CameraFile.SceneData>();
			// シーンデータ
			Telririx.Common.CameraFile.SceneData sd = null;

			// γ OFF/ON
			if(m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, ref sd) >= 0 || m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, ref sd) >= 0) {
				// Reached when either switch group has the entry; short-circuit || asks for the
				// absolute switch group only when the masked group returns a negative result, so a
				// masked entry wins if both exist.
				sd_list.Add(new Telririx.Common.CameraFile.SceneData(sd));
			}
			// γ 1/2.2 or 1/1.8
			if(m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_MASTER_GAMMA_SELECT, ref sd) >= 0 || m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_MASTER_GAMMA_SELECT, ref sd) >= 0) {
				sd_list.Add(new Telririx.Common.CameraFile.SceneData(sd));
			}
			// 色調調整(マスター)
			if(m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MASTER_GAMMA, ref sd) >= 0) {
				// Analog gamma levels are looked up only in the absolute analog group, with no
				// masked fallback.
				sd_list.Add(new Telririx.Common.CameraFile.SceneData(sd));
			}
			// 色調調整(R)
			if(m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_GAMMA_R, ref sd) >= 0) {
				sd_list.Add(new Telririx.Common.CameraFile.SceneData(sd));
			}
			// 色調調整(G)
			if(m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_GAMMA_G, ref sd) >= 0) {
				sd_list.Add(new Telririx.Common.CameraFile.SceneData(sd));
			}
			// 色調調整(B)
			if(m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_GAMMA_B, ref sd) >= 0) {
				sd_list.Add(new Telririx.Common.CameraFile.SceneData(sd));
			}

			// Entries appear in the fixed order on/off, curve select, master, R, G, B, skipping
			// any the scene file lacks. A scene holding none still yields a block, just with an
			// empty array. The block is tagged with this panel's id, which is what Import checks
			// before accepting it.
			cb_data = new Telririx.Common.MiniSceneIF.SceneDataCB(this.PanelId, sd_list.ToArray());
			// The dirty flag travels with the block, and Import on the receiving panel uses it
			// when deciding its own new dirty state.
			cb_data.IsDirty = IsDirty;
		}

		/// <summary>
		/// クリックしたことを通知
		/// </summary>
		private void FireClicked(bool shift, bool ctrl) {
			if(m_clicked != null) {
				// Nothing is raised until SetClickCallback has supplied a handler; the panel still
				// reacts to the mouse but reports nothing.
				m_clicked(this, shift, ctrl);
			}
		}
		/// <summary>
		/// ドラッグしたことを通知
		/// </summary>
		private void FireDraged() {
			if(m_draged != null) {
				m_draged(this);
			}
		}
		/// <summary>
		/// ドロップしたことを通知
		/// </summary>
		private void FireDroped(System.Windows.IDataObject data) {
			if(m_droped != null) {
				m_droped(this, data);
			}
		}

		public void SetClickCallback(Telririx.Common.MiniSceneIF.ClickDelegate Clicked) {
			// Passing null here unregisters the click handler, since the Fire methods skip null.
			m_clicked = Clicked;
		}
		public void SetDragCallback(Telririx.Common.MiniSceneIF.DragDelegate Draged) {
			m_draged = Draged;
		}
		public void SetDropCallback(Telririx.Common.MiniSceneIF.DropDelegate Droped) {
			m_droped = Droped;
		}

		/// <summary>
		/// 内容表示
		/// </summary>
		public bool Show() {
			// Receives the bit read below; its false default is never shown on its own because the
			// cell is blanked when neither lookup succeeds.
			bool rvalbit = false;
			// γ OFF/ON
			if(m_scnFile != null && (m_scnFile.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 0x04, ref rvalbit) >= 0 || m_scnFile.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 0x04, ref rvalbit) >= 0)) {
				// Bit 0x04 of the FUNCTION_01 switch byte drives this cell: set shows ON, clear
				// shows OFF.
				if(rvalbit) {
					GammaOff.Content = "ON";
				}
				else {
					GammaOff.Content = "OFF";
				}
			}
			else {
				// Empty text marks an absent item; CheckVariant compares these texts between
				// panels and leaves empty cells without a highlight border.
				this.GammaOff.Content = "";
			}
			// γ 1/2.2 or 1/1.8
			byte db = 0x00, uc = 0x00;	// データ
			// Same masked-then-absolute lookup order as the on/off cell; the read fills both db
			// and uc.
			if(m_scnFile != null && (m_scnFile.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_MASTER_GAMMA_SELECT, ref db, ref uc) >= 0 || m_scnFile.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_MASTER_GAMMA_SELECT, ref db, ref uc) >= 0)) {
				// γ 変換器
				Telririx.Common.MsuConverter.ByteToMasterGammaSelectConverter converter = new Telririx.Common.MsuConverter.ByteToMasterGammaSelectConverter();
				// Only the data byte db reaches the display; uc plays no part in the text. The
				// byte is wrapped as a valid CnaByteValue because the converter takes that type,
				// and the other three arguments are passed as null.
				GammaStep.Content = (string)converter.Convert(new Telririx.Common.CnaClassLibrary.CnaByteValue() { m_valid=true, m_value=db }, null, null, null);
			}
			else {
				GammaStep.Content = "";
			}
			// 色調調整(マスター)
			short rvalsw = 0x0000;
			// One short is reused for all four analog reads; each cell is filled only when its own
			// lookup succeeds and is blanked otherwise.
			if(m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MASTER_GAMMA, ref rvalsw) >= 0) {
				Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter ct = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter();
				// Master, R, G and B all go through the same short-to-text converter, so the four
				// cells share one display format.
				Master.Content = (string)ct.Convert(new Telririx.Common.CnaClassLibrary.CnaShortValue() { m_valid = true, m_value = rvalsw }, null, null, null);
			}
			else {
				Master.Content = "";
			}

			// 色調調整(R)
			if(m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_GAMMA_R, ref rvalsw) >= 0) {
				Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter ct = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter();
				Red.Content = (string)ct.Convert(new Telririx.Common.CnaClassLibrary.CnaShortValue() { m_valid = true, m_value = rvalsw }, null, null, null);
			}
			else {
				Red.Content = "";
			}
			// 色調調整(G)
			if(m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_GAMMA_G, ref rvalsw) >= 0) {
				Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter ct = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter();
				Green.Content = (string)ct.Convert(new Telririx.Common.CnaClassLibrary.CnaShortValue() { m_valid = true, m_value = rvalsw }, null, null, null);
			}
			else {
				Green.Content = "";
			}
			// 色調調整(B)
			if(m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_GAMMA_B, ref rvalsw) >= 0) {
				Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter ct = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter();
				Blue.Content = (string)ct.Convert(new Telririx.Common.CnaClassLibrary.CnaShortValue() { m_valid = true, m_value = rvalsw }, null, null, null);
			}
			else {
				Blue.Content = "";
			}

			// Always returns true, whether or not any item was found.
			return true;
		}

		/// <summary>
		/// 内容書き出し
		/// </summary>
		public Telririx.Common.MiniSceneIF.SceneDataCB Export() {
			Telririx.Common.MiniSceneIF.SceneDataCB cb_data = null;
			// Returns null unless a scene file is loaded and the panel is both visible and
			// selected, so only shown, selected panels contribute a block.
			if(m_scnFile != null && Visible && Select) {
				// シーンデータを取得
				SetSceneData(ref cb_data);
			}
			return cb_data;
		}

		/// <summary>
		/// 内容読み込み
		/// </summary>
		public bool Import(Telririx.Common.MiniSceneIF.SceneDataCB cb_data, ref Telririx.Common.MiniSceneIF.SceneDataCB undo_data) {
			// Returns false without touching anything when no scene file is loaded; cb_data is
			// dereferenced right after, so callers must pass a block.
			if(m_scnFile == null) return false;
			// シーンデータでなければ無視
			if(cb_data.Id != PanelId) return false;
			// Undo用シーンデータを取得
			SetSceneData(ref undo_data);
			// ダーティフラグ
			IsDirty = IsDirty ? cb_data.IsDirty : true;
			// By this point, blocks from other panel types have been rejected by the id check, and
			// undo_data holds the values from before any write below. IsDirty is also updated: a
			// clean panel always becomes dirty, while an already dirty one takes the incoming
			// flag. For example, a dirty panel plus a clean block gives false, and through the
			// setter that resets all six borders.
			bool result = false;
			// γ OFF/ON
			bool bit = false;
			// The bit is read from the block with the masked-then-absolute order. It is written
			// back the same way: the absolute group is tried only when the masked write reports
			// failure.
			if(cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 0x04, ref bit) >= 0 || cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 0x04, ref bit) >= 0) {
				if(m_scnFile.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 0x04, bit) >= 0 || m_scnFile.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 0x04, bit) >= 0) {
					result = true;
					// A cell's border turns to the comparison colour only when its own item was
					// written and the panel is dirty; cells with nothing incoming keep whatever
					// border they had.
					GammaOff.BorderBrush = IsDirty ? (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneComp") : (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
				}
			}
			// γ 1/2.2 or 1/1.8
			byte db = 0x00, uc = 0x00;
			// Both db and uc are carried across to the scene file, even though Show displays only
			// db.
			if(cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_MASTER_GAMMA_SELECT, ref db, ref uc) >= 0 || cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_MASTER_GAMMA_SELECT, ref db, ref uc) >= 0) {
				if(m_scnFile.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_MASTER_GAMMA_SELECT, db, uc) >= 0 || m_scnFile.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_MASTER_GAMMA_SELECT, db, uc) >= 0) {
					result = true;
					GammaStep.BorderBrush = IsDirty ? (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneComp") : (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
				}
			}

			//色調調整（マスター）
			short sw = 0x00;
			// Analog levels are copied one to one within the absolute analog group; sw is reused,
			// but each write uses the value that its own successful read just filled.
			if(cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MASTER_GAMMA, ref sw) >= 0) {
				if(m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MASTER_GAMMA, sw) >= 0) {
					result = true;
					Master.BorderBrush = IsDirty ? (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneComp") : (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
				}
			}
			// 色調調整（R）
			if(cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_GAMMA_R, ref sw) >= 0) {
				if(m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_GAMMA_R, sw) >= 0) {
					result = true;
					Red.BorderBrush = IsDirty ? (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneComp") : (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
				}
			}

			// 色調調整（Ｇ）
			if(cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_GAMMA_G, ref sw) >= 0) {
				if(m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_GAMMA_G, sw) >= 0) {
					result = true;
					Green.BorderBrush = IsDirty ? (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneComp") : (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
				}
			}
			// 色調調整（Ｂ）
			if(cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_GAMMA_B, ref sw) >= 0) {
				if(m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_GAMMA_B, sw) >= 0) {
					result = true;
					Blue.BorderBrush = IsDirty ? (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneComp") : (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
				}
			}

			// result is true when at least one of the six items was written. Only then is the
			// display refreshed, so a block with no matching entries leaves the cells untouched
			// and makes Import return false.
			if(result) {
				Show();
			}
			return result;
		}

		/// <summary>
		/// パネルの違いをチェック
		/// </summary>
		/// <param name="ctrl">基準にするパネル</param>
		public void CheckVariant(Telririx.Common.MiniSceneIF.IMiniScene ctrl) {
			// Cells are compared through the reference panel's displayed text, not its scene data,
			// so Show must have run on both panels for the colours to reflect current values.
			MsuMiniSceneGammaControl panel = (MsuMiniSceneGammaControl)ctrl;
			if(panel != null && panel == this) {
				// When this panel is the reference, each cell gets the basis foreground and the
				// selected background.
				GammaOff.Foreground = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneBasis");
				GammaOff.Background = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneSelectCellBg");
			}
			// 基準と異なる項目に transient カラーを指定
			else if(panel != null && (string)panel.GammaOff.Content != (string)GammaOff.Content) {
				// The (string) casts make != compare text rather than object identity. For
				// example, reference "ON" against this "OFF" takes this branch, while two "ON"
				// cells fall through to the normal colours.
				GammaOff.Foreground = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneVariant");
				GammaOff.Background = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
			}
			else {
				// Reached when the texts match or when no reference is given.
				GammaOff.Foreground = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushForeground");
				GammaOff.Background = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
			}
			// 基準の場合は背景色を変える
			if(panel != null && panel == this) {
				// The same three-way choice repeats for each remaining cell, each judged only on
				// its own text.
				GammaStep.Foreground = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneBasis");
				GammaStep.Background = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneSelectCellBg");
			}
			// 基準と異なる項目に transient カラーを指定
			else if(panel != null && (string)panel.GammaStep.Content != (string)GammaStep.Content) {
				GammaStep.Foreground = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneVariant");
				GammaStep.Background = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
			}
			else {
				GammaStep.Foreground = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushForeground");
				GammaStep.Background = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
			}
			// 基準の場合は背景色を変える
			if(panel != null && panel == this) {
				Master.Foreground = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneBasis");
				Master.Background = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneSelectCellBg");
			}
			// 基準と異なる項目に transient カラーを指定
			else if(panel != null && (string)panel.Master.Content != (string)Master.Content) {
				Master.Foreground = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneVariant");
				Master.Background = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
			}
			else {
				Master.Foreground = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushForeground");
				Master.Background = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
			}
			// 基準の場合は背景色を変える
			if(panel != null && panel == this) {
				Red.Foreground = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneBasis");
				Red.Background = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneSelectCellBg");
			}
			// 基準と異なる項目に transient カラーを指定
			else if(panel != null && (string)panel.Red.Content != (string)Red.Content) {
				Red.Foreground = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneVariant");
				Red.Background = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
			}
			else {
				Red.Foreground = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushForeground");
				Red.Background = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
			}
			// 基準の場合は背景色を変える
			if(panel != null && panel == this) {
				Green.Foreground = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneBasis");
				Green.Background = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneSelectCellBg");
			}
			// 基準と異なる項目に transient カラーを指定
			else if(panel != null && (string)panel.Green.Content != (string)Green.Content) {
				Green.Foreground = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneVariant");
				Green.Background = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
			}
			else {
				Green.Foreground = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushForeground");
				Green.Background = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
			}
			// 基準の場合は背景色を変える
			if(panel != null && panel == this) {
				Blue.Foreground = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneBasis");
				Blue.Background = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneSelectCellBg");
			}
			// 基準と異なる項目に transient カラーを指定
			else if(panel != null && (string)panel.Blue.Content != (string)Blue.Content) {
				Blue.Foreground = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneVariant");
				Blue.Background = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
			}
			else {
				Blue.Foreground = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushForeground");
				Blue.Background = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
			}
			// 基準の場合は全項目の枠線を比較色にする
			if(panel != null && panel == this) {
				// The reference panel gets the comparison border on all six cells, whatever its
				// dirty state.
				GammaOff.BorderBrush = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneComp");
				GammaStep.BorderBrush = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneComp");
				Master.BorderBrush = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneComp");
				Red.BorderBrush = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneComp");
				Green.BorderBrush = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneComp");
				Blue.BorderBrush = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneComp");
			}
			else if(IsDirty) {
				// A dirty panel outlines only cells that show a value; blank cells, whose items
				// the scene file lacks, keep the normal border.
				if(!string.IsNullOrEmpty((string)GammaOff.Content))
					GammaOff.BorderBrush = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneComp");
				else
					GammaOff.BorderBrush = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");

				if(!string.IsNullOrEmpty((string)GammaStep.Content))
					GammaStep.BorderBrush = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneComp");
				else
					GammaStep.BorderBrush = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");

				if(!string.IsNullOrEmpty((string)Master.Content))
					Master.BorderBrush = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneComp");
				else
					Master.BorderBrush = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");

				if(!string.IsNullOrEmpty((string)Red.Content))
					Red.BorderBrush = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneComp");
				else
					Red.BorderBrush = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");

				if(!string.IsNullOrEmpty((string)Green.Content))
					Green.BorderBrush = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneComp");
				else
					Green.BorderBrush = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");

				if(!string.IsNullOrEmpty((string)Blue.Content))
					Blue.BorderBrush = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneComp");
				else
					Blue.BorderBrush = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
			}
			else {
				// A clean panel that is not the reference has all six borders reset.
				GammaOff.BorderBrush = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
				GammaStep.BorderBrush = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
				Master.BorderBrush = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
				Red.BorderBrush = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
				Green.BorderBrush = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
				Blue.BorderBrush = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
			}
		}

		/// <summary>
		/// A press arms a possible drag and records where it began. On an unselected panel the
		/// click is raised right away, so selection changes before any drag starts, and
		/// DragStartSelected then records that this press has already produced its click.
		/// </summary>
		private void UserControl_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {
			// ドラッグフラグを立てる
			DragStarted = true;
			DragStartPos = e.GetPosition(this);
			// Reset on each press so the release handler decides afresh.
			DragStartSelected = false;
			// 非選択状態ならクリックイベントを飛ばす
			if(!Select) {
				// シフトキー,コントロールキーが押されているか
				bool shift = (Keyboard.Modifiers& ModifierKeys.Shift) != 0;
				bool control = (Keyboard.Modifiers& ModifierKeys.Control) != 0;
				// Modifier keys are read at press time and passed to the click callback.
				FireClicked(shift, control);
				DragStartSelected = true;
			}
			// !!ハンドルしないとドラッグ動作にならない!!
			e.Handled = true;
		}

		/// <summary>
		/// On a panel that was already selected at press time, the click is raised on release
		/// instead. For a press that raised its click already, the release does nothing, so a plain
		/// press and release gives one click.
		/// </summary>
		private void UserControl_PreviewMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e) {
			// ドラッグ開始が非選択状態ならクリックイベントを飛ばす
			if(!DragStartSelected) {
				// シフトキー,コントロールキーが押されているか
				bool shift = (Keyboard.Modifiers& ModifierKeys.Shift) != 0;
				bool control = (Keyboard.Modifiers& ModifierKeys.Control) != 0;
				FireClicked(shift, control);
				// Marked handled only in this branch; otherwise the release keeps routing.
				e.Handled = true;
			}
		}

		private void UserControl_PreviewMouseMove(object sender, System.Windows.Input.MouseEventArgs e) {
			// ドラッグ開始状態か
			if(DragStarted && e.LeftButton == System.Windows.Input.MouseButtonState.Pressed) {
				// ドラッグする距離があればドラッグイベントを飛ばす
				System.Windows.Point pos = e.GetPosition(this);
				// A drag begins once the pointer moves past the system drag threshold on either
				// axis. For example, pressing at (10,10) and moving to (12,20) qualifies when 10
				// exceeds MinimumVerticalDragDistance, whatever the 2-pixel horizontal move counts
				// for. Moves with the left button up never start a drag, even while DragStarted is
				// still set.
				if(System.Math.Abs(pos.X - DragStartPos.X) > System.Windows.SystemParameters.MinimumHorizontalDragDistance || System.Math.Abs(pos.Y - DragStartPos.Y) > System.Windows.SystemParameters.MinimumVerticalDragDistance) {
					// Clearing the flag first means the drag callback fires once per press,
					// however far the pointer travels afterwards.
					DragStarted = false;
					FireDraged();
					e.Handled = true;
				}
			}
		}

		private void UserControl_PreviewDragOver(object sender, System.Windows.DragEventArgs e) {
			// PC-MSU独自フォーマットのみOK
			System.Windows.IDataObject data = e.Data;
			// GetDataFormat registers the name on first use and returns the same format
			// afterwards, so Name is simply the string looked up in the drag data.
			System.Windows.DataFormat format = System.Windows.DataFormats.GetDataFormat("PC-MSU SceneData");
			if(data != null && data.GetDataPresent(format.Name)) {
				// Only data carrying that format is offered as a copy target; anything else gets
				// None. Both branches mark the event handled, so handlers later on the route do
				// not change the effect.
				e.Effects = System.Windows.DragDropEffects.Copy;
				e.Handled = true;
			}
			else {
				e.Effects = System.Windows.DragDropEffects.None;
				e.Handled = true;
			}
		}

		private void UserControl_PreviewDrop(object sender, System.Windows.DragEventArgs e) {
			System.Windows.IDataObject data = e.Data;
			// The drop is forwarded as it arrives; the format check happens only in DragOver, so
			// the drop callback receives whatever data object was dropped.
			FireDroped(data);
			e.Handled = true;
		}
	}
}
