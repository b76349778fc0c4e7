/*
 * Shows one scene's knee saturation switch state (bit 7 of a switch command) and its analog knee
 * saturation value in two cells, and moves those two values in and out as a SceneDataCB tagged
 * with PanelId. Assigning Scene calls Show, which fills the cells from the SceneFile. Export packs
 * the current values, and Import first captures them as undo data and then writes incoming values
 * into the scene. CheckVariant recolours the cells by comparing their displayed text with a
 * reference control. Mouse and drag handlers turn presses, moves and drops into the click, drag
 * and drop callbacks that the host registers.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Telririx.Common.MiniSceneIF;
using Telririx.Common.CameraFile;
using Telririx.Common.MsuConverter;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Controls.MsuMiniSceneKneeSat
{
    /// <summary>
    /// MsuMiniSceneKneeSatControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuMiniSceneKneeSatControl : UserControl, IMiniScene
    {
		/// <summary>
		/// Starts at -1 and is only stored and returned by this class.
		/// </summary>
		private int				m_sceneNo = -1;
		/// <summary>
		/// Show, Export and Import test this for null before use; SetSceneData does not, so its
		/// callers must check first.
		/// </summary>
		private SceneFile		m_scnFile = null;
		private bool			m_select = false;
		/// <summary>
		/// Chooses the border colours that Import and CheckVariant give the cells.
		/// </summary>
		private bool			m_dirty = false;

		public MsuMiniSceneKneeSatControl()
        {
            InitializeComponent();
        }

		// シーンデータを出力 
		private void SetSceneData(ref SceneDataCB cb_data)
		{
			// Each command is added only if the scene holds it, so the array can have zero, one or
			// two entries; the shared data variable is overwritten by each successful lookup.
			List<SceneData> sceneDatas = new List<SceneData>();
			SceneData data = null;

			// 0x0229(kneesatbtn1)を出力
			if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, ref data) >= 0
				|| m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, ref data) >= 0) {
				sceneDatas.Add(new SceneData(data));
			}
			// 0x23ae(kneesat1)を出力
			if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_SATURATION, ref data) >= 0) {
				sceneDatas.Add(new SceneData(data));
			}

			// The dirty flag travels with the package, and Import uses it to decide the receiver's
			// dirty state.
			cb_data = new SceneDataCB(this.PanelId, sceneDatas.ToArray());
			cb_data.IsDirty = this.IsDirty;
		}

		private event ClickDelegate m_clicked = null;
		// クリック 
		private void FireClicked(bool shift, bool ctrl)
		{
			if (m_clicked != null)
				m_clicked(this, shift, ctrl);
		}
		private event DragDelegate m_draged = null;
		// ドラッグ開始 
		private void FireDraged()
		{
			if (m_draged != null)
				m_draged(this);
		}
		private event DropDelegate m_droped = null;
		// ドロップを行った 
		private void FireDroped(IDataObject data)
		{
			if (m_droped != null)
				m_droped(this, data);
		}

		/// <summary>
		/// Set on press and cleared once the drag threshold is crossed, so FireDraged fires at most
		/// once per press.
		/// </summary>
		private bool DragStarted { get; set; }
		private Point DragStartPos { get; set; }
		/// <summary>
		/// True when the press already fired the click because the control was unselected, so the
		/// release does not fire a second one.
		/// </summary>
		private bool DragStartSelected { get; set; }
		// プロパティ
		public MiniSceneId PanelId
		{
			get { return MiniSceneId.PI_SCENE_KNEE_SATURATION; }
		}
		public int SceneNo
		{
			get { return m_sceneNo; }
			set { m_sceneNo = value; }
		}

		public bool Visible
		{
			get { return (this.Visibility==System.Windows.Visibility.Visible); }
			set { if (value == true)
				this.Visibility = Visibility.Visible;
			else
				this.Visibility = Visibility.Collapsed;
			}
		}

		public SceneFile Scene
		{
			get { return m_scnFile; }
			set
			{
				m_scnFile = value;
				// Redraws at once; a null scene leaves both cells blank.
				Show();
			}
		}
		public bool Select
		{
			get { return m_select; }
			set
			{
				m_select = value;
				if (m_select)
				{
					border.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneSelect");
				}
				else
				{
					border.BorderBrush = null;
				}
			}
		}
		public bool IsDirty
		{
			get { return m_dirty; }
			set
			{
				m_dirty = value;
				// Only clearing the flag resets the borders; setting it leaves them for Import or
				// CheckVariant to colour.
				if (!m_dirty)
				{
					KneeSatbtn.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					KneeSat.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
			}
		}

		public void SetClickCallback(ClickDelegate Clicked)
		{
			m_clicked = Clicked;
		}
		public void SetDragCallback(DragDelegate Draged)
		{
			m_draged = Draged;
		}
		public void SetDropCallback(DropDelegate Droped)
		{
			m_droped = Droped;
		}

		// シーンを描画 
		public bool Show()
		{
			bool b = false;
			// The masked switch group is read first and the absolute group only if that fails,
			// through || short-circuiting; if neither holds the command, or there is no scene, the
			// cell is blank rather than OFF.
			if (m_scnFile != null
				&& (m_scnFile.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 7, ref b) >= 0
					|| m_scnFile.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 7, ref b) >= 0))
			{
				if (b)
					KneeSatbtn.Content = "ON";
				else
					KneeSatbtn.Content = "OFF";
			}
			else
			{
				KneeSatbtn.Content = "";
			}

			short kneesat=0;
			if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_SATURATION, ref kneesat) >= 0)
			{
				// The raw short is formatted by the shared converter, so this cell shows the same
				// text as other panels; CheckVariant later compares that text.
				ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
				KneeSat.Content = (string)conv.Convert(new CnaShortValue { m_valid=true, m_value=kneesat }, null, null, null);
			}
			else
			{
				KneeSat.Content = "";
			}

			return true;
		}

		// シーンデータを出力 
		public SceneDataCB Export()
		{
			SceneDataCB cb_data = null;

			// Returns null unless a scene is loaded and the control is both visible and selected.
			if (m_scnFile != null && this.Visible && this.Select)
			{
				SetSceneData(ref cb_data);
			}
			return cb_data;
		}

		// シーンデータを入力 
		public bool Import(SceneDataCB cb_data, ref SceneDataCB undo_data)
		{
			if (m_scnFile == null)
				return false;
			// A package for another panel is rejected before undo_data is touched.
			if (cb_data.Id != this.PanelId)
				return false;

			// Built before any write, so undo_data holds the old values and the old dirty flag.
			SetSceneData(ref undo_data);
			// A clean control always becomes dirty; a dirty one takes the incoming flag. For
			// example, a dirty control that receives a clean package becomes clean.
			this.IsDirty = undo_data.IsDirty ? cb_data.IsDirty : true;

			bool bSetMiniScene=false;

			bool b = false;
			// The bit is read with the masked-then-absolute fallback and written with the same
			// fallback, so it can land in a different group from the one it came from.
			if (cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 7, ref b) >= 0
				|| cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 7, ref b) >= 0)
			{
				if (m_scnFile.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 7, b) >= 0
					|| m_scnFile.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 7, b) >= 0)
				{
					bSetMiniScene=true;
					KneeSatbtn.BorderBrush = IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
			}

			short kneesat=0;
			// Counts as set only if both the read from the package and the write to the scene
			// succeed.
			if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_SATURATION, ref kneesat) >= 0
				&& m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_SATURATION, kneesat) >= 0)
			{
				bSetMiniScene=true;
				KneeSat.BorderBrush = IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}
			// Redraws only when a value was written; the return value reports whether anything
			// changed.
			if(bSetMiniScene)
				this.Show();

			return bSetMiniScene;
		}

		public void CheckVariant(IMiniScene ctrl)
		{
			// A null ctrl gives a null c, which falls through to the default colours; any non-null
			// ctrl must be this control type for the cast to succeed.
			MsuMiniSceneKneeSatControl c = (MsuMiniSceneKneeSatControl)ctrl;
			// The reference control marks itself; other controls compare displayed strings, so
			// values that format to the same text count as equal.
			if (c != null && c == this)
			{
				KneeSatbtn.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
				KneeSatbtn.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
			}
			else if (c != null && (string)c.KneeSatbtn.Content != (string)KneeSatbtn.Content)
			{
				KneeSatbtn.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
				KneeSatbtn.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}
			else
			{
				KneeSatbtn.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
				KneeSatbtn.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}
			if (c != null && c == this)
			{
				KneeSat.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
				KneeSat.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
			}
			else if (c != null && (string)c.KneeSat.Content != (string)KneeSat.Content)
			{
				KneeSat.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
				KneeSat.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}
			else
			{
				KneeSat.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
				KneeSat.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}

			// Borders mark the reference control, or, when dirty, every cell that shows a value.
			if (c != null && c == this)
			{
				KneeSatbtn.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				KneeSat.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
			}
			else if (IsDirty)
			{
				if (!string.IsNullOrEmpty((string)KneeSatbtn.Content))
					KneeSatbtn.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				else
					KneeSatbtn.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				if (!string.IsNullOrEmpty((string)KneeSat.Content))
					KneeSat.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				else
					KneeSat.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}
			else
			{
				KneeSatbtn.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				KneeSat.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}
		}
		private void UserControl_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			this.DragStarted = true;
			this.DragStartPos = e.GetPosition(this);
			this.DragStartSelected = false;
			// An unselected control fires the click on press, so it is selected before any drag
			// starts.
			if (!this.Select)
			{
				bool shift = (Keyboard.Modifiers & ModifierKeys.Shift) != ModifierKeys.None;
				bool ctrl = (Keyboard.Modifiers & ModifierKeys.Control) != ModifierKeys.None;
				FireClicked(shift, ctrl);
				this.DragStartSelected = true;
			}
			// Marks the press handled so no further handlers process it.
			e.Handled = true;
		}

		private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			// An already selected control fires the click on release instead, so pressing it to
			// drag a multi-selection does not change the selection first.
			if (!this.DragStartSelected)
			{
				bool shift = (Keyboard.Modifiers & ModifierKeys.Shift) != ModifierKeys.None;
				bool ctrl = (Keyboard.Modifiers & ModifierKeys.Control) != ModifierKeys.None;
				FireClicked(shift, ctrl);
				e.Handled = true;
			}
		}

		private void UserControl_PreviewMouseMove(object sender, MouseEventArgs e)
		{
			if (this.DragStarted && e.LeftButton == MouseButtonState.Pressed)
			{
				Point p = e.GetPosition(this);
				// Crossing the system drag distance on either axis starts the drag; smaller moves
				// stay a click.
				if (Math.Abs(p.X - this.DragStartPos.X) > SystemParameters.MinimumHorizontalDragDistance
					|| Math.Abs(p.Y - this.DragStartPos.Y) > SystemParameters.MinimumVerticalDragDistance)
				{
					this.DragStarted = false;
					FireDraged();
					e.Handled = true;
				}
			}
		}

		private void UserControl_PreviewDragOver(object sender, DragEventArgs e)
		{
			IDataObject data = e.Data;
			// Only data in this named scene format is offered as a copy; any other data shows the
			// no-drop effect.
			DataFormat df = DataFormats.GetDataFormat("PC-MSU SceneData");
			if (data != null && data.GetDataPresent(df.Name))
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
			// Forwarded whatever its format, so the drop callback has to check the data itself.
			FireDroped(data);
			e.Handled = true;
		}
	}
}
