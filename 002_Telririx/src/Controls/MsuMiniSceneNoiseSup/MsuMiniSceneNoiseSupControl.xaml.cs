/*
 * Shows and edits a scene's noise suppression settings as two cells: an on/off flag taken from bit
 * 4 of a mode switch command, and a level taken from a separate switch command. Every read and
 * write tries the masked switch command group first and falls back to the absolute group.
 * Assigning Scene redraws both cells. Import writes values from another SceneDataCB into the
 * scene, hands back the previous values as undo data and redraws. CheckVariant colours the cells
 * against a reference control, and mouse and drag events go to callbacks registered through the
 * Set...Callback methods.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using Telririx.Common;
using Telririx.Common.MsuConverter;
using Telririx.Common.CameraFile;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MiniSceneIF;

namespace Telririx.Controls.MsuMiniSceneNoiseSup {
	/// <summary>
	/// MsuMiniSceneNoiseSupControl.xaml の相互作用ロジック
	/// </summary>
	public partial class MsuMiniSceneNoiseSupControl : UserControl, IMiniScene {
		#region Constant
		// ビット位置
		private const int NOISE_SUPPRESSION_BIT_POSITION = 4;
		#endregion

		#region Member
		// シーンNo
		private int m_sceneNo = -1;
		// シーンーファイル
		private SceneFile m_scnFile = null;
		// 選択
		private bool m_select = false;
		// 更新
		private bool m_dirty = false;
		#endregion

		#region Constructor
		// コンストラクタ
		public MsuMiniSceneNoiseSupControl() {
			InitializeComponent();
		}
		#endregion

		#region Private Function
		// シーンデータの取得
		private void SetSceneData(ref SceneDataCB cb_data) {
			// Packs copies of the two commands from the current scene file into a SceneDataCB;
			// Export and the undo step of Import both use it. A command found in neither group is
			// left out, so the array holds zero to two entries. Callers must ensure m_scnFile is
			// not null.
			List<SceneData> data_arr = new List<SceneData>();
			SceneData data = null;

			// ノイズサプレッサ

			if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_MODE_SW_03, ref data) >= 0 ||
				m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_MODE_SW_03, ref data) >= 0) {
				// The || short-circuits, so the absolute group is read only when the masked lookup
				// returns a negative result.
				data_arr.Add(new SceneData(data));
			}
			// The level command is looked up separately; a failure here does not drop the on/off
			// command already added.
			if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_NS_LEVEL_MODE, ref data) >= 0 ||
				m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_NS_LEVEL_MODE, ref data) >= 0) {
				data_arr.Add(new SceneData(data));
			}

			// Tagging with PanelId lets Import on a control reject data that came from a different
			// panel type.
			cb_data = new SceneDataCB(this.PanelId, data_arr.ToArray());
			cb_data.IsDirty = this.IsDirty;
		}
		#endregion

		#region Delegate Function
		#region Clicked
		// Clicked通知
		private void FireClicked(bool shift, bool ctrl) {
			// No callback may be registered, in which case the notification is dropped.
			if (m_clicked != null) {
				m_clicked(this, shift, ctrl);
			}
		}
		#endregion

		#region Draged
		// Draged通知
		private void FireDraged() {
			if (m_draged != null) {
				m_draged(this);
			}
		}
		#endregion

		#region Droped
		// Droped通知
		private void FireDroped(IDataObject data) {
			if (m_droped != null) {
				m_droped(this, data);
			}
		}
		#endregion
		#endregion

		#region IMiniScene メンバ
		public MiniSceneId PanelId {
			get { return MiniSceneId.PI_SCENE_NOISE_SUPPRESSION;}
		}

		public int SceneNo {
			get { return m_sceneNo;}
			set { m_sceneNo = value;}
		}

		/// <summary>
		/// A false value collapses the control so it takes no layout space, rather than only hiding
		/// it.
		/// </summary>
		public bool Visible {
			get { 
				return (this.Visibility == Visibility.Visible );
			}
			set { 
				if (value) {
					this.Visibility = Visibility.Visible;
				} else {
					this.Visibility = Visibility.Collapsed;
				}
			}
		}

		/// <summary>
		/// Setting the scene redraws at once; a null scene leaves both cells showing an empty
		/// string.
		/// </summary>
		public SceneFile Scene {
			get { return m_scnFile;}
			set { 
				m_scnFile = value;
				Show();
			}
		}

		/// <summary>
		/// Selection is shown only through the outer border brush.
		/// </summary>
		public bool Select {
			get { return m_select;}
			set { 
				m_select = value;
				if (m_select) {
					border.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneSelect");
				} else {
					border.BorderBrush = null;
				}
			}
		}

		/// <summary>
		/// Clearing the flag resets both cell borders, but setting it leaves the borders alone;
		/// Import and CheckVariant paint them.
		/// </summary>
		public bool IsDirty {
			get { return m_dirty; }
			set {
				m_dirty = value;
				if (!m_dirty) {
					NoiseSupbtn.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					NoiseSup.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
			}
		}

		/// <summary>
		/// Each Set call assigns with =, so it replaces any earlier callback instead of adding one.
		/// </summary>
		private event ClickDelegate m_clicked;
		public void SetClickCallback(ClickDelegate Clicked) {
			m_clicked = Clicked;
		}

		private event DragDelegate m_draged;
		public void SetDragCallback(DragDelegate Draged) {
			m_draged = Draged;
		}

		private event DropDelegate m_droped;
		public void SetDropCallback(DropDelegate Droped) {
			m_droped = Droped;
		}

		/// <summary>
		/// A command missing from both groups shows an empty string, which CheckVariant treats as
		/// "no value". The level cell shows only byte_count through the converter; byte_data is
		/// read but not displayed. The method always returns true.
		/// </summary>
		public bool Show() {

			// ノイズサプレッサ
			bool onoff = false;

			if (m_scnFile != null &&
				(m_scnFile.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_MODE_SW_03, NOISE_SUPPRESSION_BIT_POSITION, ref onoff) >= 0 ||
				 m_scnFile.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_MODE_SW_03, NOISE_SUPPRESSION_BIT_POSITION, ref onoff) >= 0)) {
				if (onoff) {
					NoiseSupbtn.Content = "ON";
				} else {
					NoiseSupbtn.Content = "OFF";
				}
			} else {
				NoiseSupbtn.Content = "";
			}
			byte byte_count = 0;
			byte byte_data = 0;

			if (m_scnFile != null &&
				(m_scnFile.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_NS_LEVEL_MODE, ref byte_count, ref byte_data) >= 0 ||
				 m_scnFile.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_NS_LEVEL_MODE, ref byte_count, ref byte_data) >= 0)) {
				CnaByteValueToNsLevelConverter cl = new CnaByteValueToNsLevelConverter();
				// The converter is called directly with null target type, parameter and culture,
				// and is given a value marked valid.
				NoiseSup.Content = (string)cl.Convert(new CnaByteValue() { m_valid = true, m_value = byte_count }, null, null, null);
			} else {
				NoiseSup.Content = "";
			}

			return true;
		}
		/// <summary>
		///  シーンデータのエクスポート
		/// </summary>
		/// <returns></returns>
		public SceneDataCB Export() {
			// 戻り値
			SceneDataCB cb_data = null;

			// Returns null unless a scene is loaded and the control is both visible and selected,
			// so callers must handle null.
			if (m_scnFile != null && Visible && Select) {
				SetSceneData(ref cb_data);
			}

			return cb_data;
		}
		/// <summary>
		/// シーンデータのインポート
		/// </summary>
		/// <param name="cb_data"></param>
		/// <returns></returns>
		public bool Import(SceneDataCB cb_data, ref SceneDataCB undo_data) {
			// チェック
			if (m_scnFile == null) {
				// In both rejection cases undo_data is left untouched and nothing is written.
				return false;
			} 
			if(cb_data.Id != this.PanelId) {
				return false;
			}

			// UNDOセット
			SetSceneData(ref undo_data);

			// A clean control always becomes dirty, while a dirty one takes the incoming flag. For
			// example, dirty with incoming false gives false, and clean with incoming false gives
			// true.
			IsDirty = (IsDirty ? cb_data.IsDirty : true);
			// シーン編集
			bool updated = false;

			// ノイズサプレッサ
			bool onoff = false;
			// The flag read from the incoming data is written into the scene under whichever group
			// accepts it. updated and the border change happen only when that write succeeds.
			if (cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_MODE_SW_03, NOISE_SUPPRESSION_BIT_POSITION, ref onoff) >= 0 ||
				cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_MODE_SW_03, NOISE_SUPPRESSION_BIT_POSITION, ref onoff) >= 0) {
				if (m_scnFile.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_MODE_SW_03, NOISE_SUPPRESSION_BIT_POSITION, onoff) >= 0 ||
					m_scnFile.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_MODE_SW_03, NOISE_SUPPRESSION_BIT_POSITION, onoff) >= 0) {
					updated = true;
					NoiseSupbtn.BorderBrush = ( IsDirty ? 
											   (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : 
											   (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg"));
				}
			}
			byte byte_count = 0;
			byte byte_data = 0;
			// Both the count and the data byte are copied for the level, even though Show displays
			// only the count.
			if (cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_NS_LEVEL_MODE, ref byte_count, ref byte_data) >= 0 ||
				cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_NS_LEVEL_MODE, ref byte_count, ref byte_data) >= 0) {
				if (m_scnFile.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_NS_LEVEL_MODE, byte_count, byte_data) >= 0 ||
					m_scnFile.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_NS_LEVEL_MODE, byte_count, byte_data) >= 0) {
					updated = true;
					NoiseSup.BorderBrush = ( IsDirty ? 
											 (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : 
											 (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg"));
				}
			}


			// 更新時は表示を更新する
			if (updated) {
				// The cells are redrawn only when at least one value was written, and the return
				// value tells the caller the same.
				this.Show();
			}

			return updated;
		}
		/// <summary>
		/// シーン比較
		/// </summary>
		/// <param name="ctrl"></param>
		public void CheckVariant(IMiniScene ctrl) {
			// ctrl must be this control type or null; a null cast stays null and falls through to
			// the default colours.
			MsuMiniSceneNoiseSupControl msc = (MsuMiniSceneNoiseSupControl)ctrl;

			// The reference control gets the basis colours. The others are compared by displayed
			// text, so an empty cell against a shown value counts as a variant.
			if (msc == this) {
				NoiseSupbtn.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
				NoiseSupbtn.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
			} else if (msc != null && (string)msc.NoiseSupbtn.Content != (string)NoiseSupbtn.Content) {
				NoiseSupbtn.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
				NoiseSupbtn.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			} else {
				NoiseSupbtn.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
				NoiseSupbtn.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}
			if (msc == this) {
				NoiseSup.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
				NoiseSup.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
			} else if (msc != null && (string)msc.NoiseSup.Content != (string)NoiseSup.Content) {
				NoiseSup.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
				NoiseSup.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			} else {
				NoiseSup.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
				NoiseSup.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}
			// The reference always gets highlighted borders. A dirty control highlights only cells
			// that show a value, and a clean one shows none.
			if (msc == this) {
				NoiseSupbtn.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				NoiseSup.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
			} else if (IsDirty) {
				if (!string.IsNullOrEmpty((string)NoiseSupbtn.Content)) {
					NoiseSupbtn.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				} else {
					NoiseSupbtn.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
				if (!string.IsNullOrEmpty((string)NoiseSup.Content)) {
					NoiseSup.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				} else {
					NoiseSup.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
			} else {
				NoiseSupbtn.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				NoiseSup.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}
		}
		#endregion

		#region LeftMouseDrag
		private bool DragStarted {
			get;
			set;
		}
		private Point DragStartPos {
			get;
			set;
		}
		private bool DragStartSelected {
			get;
			set;
		}
		/// <summary>
		/// An unselected control is selected on press through the click callback. DragStartSelected
		/// is then set so the release does not fire a second click.
		/// </summary>
		private void UserControl_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
			DragStarted = true;
			DragStartPos = e.GetPosition(this);
			DragStartSelected = false;
			if(!Select) {
				bool shift = ((Keyboard.Modifiers & ModifierKeys.Shift) != 0);
				bool ctrl = ((Keyboard.Modifiers & ModifierKeys.Control) != 0);
				FireClicked(shift, ctrl);
				DragStartSelected = true;
			}
			e.Handled = true;
		}

		/// <summary>
		/// For a control that was already selected, the click fires on release instead. A press on
		/// it can therefore turn into a drag without a click being fired first.
		/// </summary>
		private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e) {
			if(!DragStartSelected) {
				bool shift = ((Keyboard.Modifiers & ModifierKeys.Shift) != 0);
				bool ctrl = ((Keyboard.Modifiers & ModifierKeys.Control) != 0);
				FireClicked(shift, ctrl);
				e.Handled = true;
			}
		}

		private void UserControl_PreviewMouseMove(object sender, MouseEventArgs e) {
			if(!DragStarted) {
				return;
			}
			if (e.LeftButton == MouseButtonState.Pressed) {
				Point pos = e.GetPosition(this);
				// A drag starts once movement passes the system threshold on either axis. Clearing
				// DragStarted makes it fire only once per press.
				if( Math.Abs(pos.X - DragStartPos.X) > SystemParameters.MinimumHorizontalDragDistance ||
					Math.Abs(pos.Y - DragStartPos.Y) > SystemParameters.MinimumVerticalDragDistance) {
					DragStarted = false;
					FireDraged();
					e.Handled = true;
				}
			}
		}
		#endregion

		#region DragDrop
		private void UserControl_PreviewDragOver(object sender, DragEventArgs e) {
			IDataObject data = e.Data;
			if (data != null) {
				// Only data that carries the "PC-MSU SceneData" format is offered a copy effect;
				// anything else shows the no-drop effect.
				DataFormat format = DataFormats.GetDataFormat("PC-MSU SceneData");
				if(data.GetDataPresent(format.Name)) {
					e.Effects = DragDropEffects.Copy;
					e.Handled = true;
					return;
				}
			}
			e.Effects = DragDropEffects.None;
			e.Handled = true;
		}

		private void UserControl_PreviewDrop(object sender, DragEventArgs e) {
			IDataObject data = e.Data;
			// The drop is forwarded without checking the format, so the registered callback must
			// check it.
			FireDroped(data);
			e.Handled = true;
		}
		#endregion
	}
}
