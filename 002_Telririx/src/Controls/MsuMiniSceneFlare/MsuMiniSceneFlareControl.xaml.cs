/*
 * Shows one scene's flare switch and four flare levels as text labels, and moves those values
 * between scenes. The host sets Scene, and Show then reads the values from the scene file. Export
 * and Import copy the values out of and into the scene file as a SceneDataCB, and Import also
 * fills undo data with the values it overwrites. CheckVariant colours each label against a
 * reference panel by comparing the displayed text, so Show must have run on both panels first.
 * Mouse and drag handlers only detect gestures and pass them to single callbacks set by the host,
 * which decides selection and what a drop does.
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
using Telririx.Common.MiniSceneIF;
using Telririx.Common.CameraFile;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Controls.MsuMiniSceneFlare
{
	/// <summary>
	/// MsuMiniSceneFlareControl.xaml の相互作用ロジック
	/// </summary>
	public partial class MsuMiniSceneFlareControl : UserControl, IMiniScene
	{
		/// <summary>
		/// Bit of the flare switch in CHU_SW_FUNCTION_01. The flare bit is looked up under
		/// CHU_SWITCH_WITH_MASK first and CHU_SWITCH_ABS second, and the flare levels under CHU_ANALOG_ABS.
		/// </summary>
		private const int EBI_FLARED = 3;
		/// <summary>
		/// Clipboard and drag format name. PreviewDragOver accepts a drag only when data in this
		/// format is present.
		/// </summary>
		private const string SCENE_DATA_FORMAT = "PC-MSU SceneData";

		/// <summary>
		/// Stays -1 until the host assigns a scene number. This class only stores it and returns
		/// it.
		/// </summary>
		private int m_sceneNo = -1;
		/// <summary>
		/// Null until Scene is set. Show, Export and Import all treat null as having no data.
		/// </summary>
		private SceneFile m_scnFile = null;
		private bool m_select = false;
		/// <summary>
		/// Set by Import when pasted values arrive. While it is true, Import and CheckVariant draw
		/// comp borders around the filled cells.
		/// </summary>
		private bool m_dirty = false;

		public MsuMiniSceneFlareControl()
		{
			InitializeComponent();
		}

		#region ドラッグ

		/// <summary>
		/// DragStarted arms drag detection until the first move past the drag threshold.
		/// DragStartSelected records that the press itself already fired the click, so the release
		/// must not fire it again.
		/// </summary>
		private bool DragStarted { get; set; }
		private Point DragStartPos { get; set; }
		private bool DragStartSelected { get; set; }

		/// <summary>
		/// Packs the current values into a new SceneDataCB tagged with this panel's id and dirty
		/// flag. Each value found is copied into a fresh SceneData, because scn is one reference
		/// reused for every lookup. Missing values are simply left out, so the array holds 0 to 5
		/// entries. Used both by Export and for undo data in Import.
		/// </summary>
		private void SetSceneData(ref SceneDataCB cb_data)
		{
			List<SceneData> lstScene = new List<SceneData>();

			SceneData scn = null;
			// The flare item is read from CHU_SWITCH_WITH_MASK, and only if that lookup fails from
			// CHU_SWITCH_ABS, so at most one flare entry is added.
			if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, ref scn) >= 0 ||
				m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, ref scn) >= 0)
			{
				lstScene.Add(new SceneData(scn));
			}
			if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MASTER_FLARE, ref scn) >= 0)
			{
				lstScene.Add(new SceneData(scn));
			}
			if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_FLARE_R, ref scn) >= 0)
			{
				lstScene.Add(new SceneData(scn));
			}
			if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_FLARE_G, ref scn) >= 0)
			{
				lstScene.Add(new SceneData(scn));
			}
			if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_FLARE_B, ref scn) >= 0)
			{
				lstScene.Add(new SceneData(scn));
			}

			cb_data = new SceneDataCB(PanelId, lstScene.ToArray());
			cb_data.IsDirty = IsDirty;
		}

		/// <summary>
		/// Callbacks are optional. With none set, clicks, drags and drops are ignored.
		/// </summary>
		private void FireClicked(bool shift, bool ctrl)
		{
			if (m_clicked != null) m_clicked(this, shift, ctrl);
		}

		private void FireDraged()
		{
			if (m_draged != null) m_draged(this);
		}

		private void FireDroped(IDataObject data)
		{
			if (m_droped != null) m_droped(this, data);
		}

		#endregion

		/// <summary>
		/// Each event holds at most one handler, because the Set*Callback methods assign rather
		/// than add.
		/// </summary>
		private event ClickDelegate m_clicked;
		private event DragDelegate m_draged;
		private event DropDelegate m_droped;

		#region IMiniScene メンバー

		/// <summary>
		/// A constant id. Import rejects clip data whose id differs, so data exported by another
		/// panel kind is never applied here.
		/// </summary>
		public MiniSceneId PanelId 
		{
			get { return MiniSceneId.PI_SCENE_FLARE; }
		}

		public int SceneNo
		{
			get { return m_sceneNo; }
			set { m_sceneNo = value; }
		}
		/// <summary>
		/// Setting false collapses the panel so it takes no layout space. The getter is true only
		/// for Visible, so a Hidden panel also counts as not visible, and Export then returns null.
		/// </summary>
		public bool Visible
		{
			set
			{
				if (value)
					this.Visibility = System.Windows.Visibility.Visible;
				else
					this.Visibility = System.Windows.Visibility.Collapsed;
			}
			get { return (this.Visibility == System.Windows.Visibility.Visible); }
		}
		/// <summary>
		/// Assigning a scene refreshes the labels at once. Assigning null blanks them.
		/// </summary>
		public SceneFile Scene 
		{
			get { return m_scnFile; }
			set
			{ 
				m_scnFile = value;
				Show();
			}
		}
		/// <summary>
		/// Only the outer border shows selection. Export copies nothing from an unselected panel.
		/// </summary>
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
		/// <summary>
		/// Clearing the flag resets every cell border to the normal brush. Setting it leaves the
		/// borders alone, since Import and CheckVariant draw them.
		/// </summary>
		public bool IsDirty
		{
			get { return m_dirty; }
			set
			{
				m_dirty = value;
				if (!m_dirty)
				{
					FlareOff.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					Master.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					Red.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					Green.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					Blue.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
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

		/// <summary>
		/// Rewrites every label from the scene file and always returns true. A value missing from
		/// the file, or a null file, gives an empty label rather than a stale one. CheckVariant
		/// relies on this to leave that cell's border plain.
		/// </summary>
		public bool Show()
		{
			bool bVal = false;
			// The flare bit is read from CHU_SWITCH_WITH_MASK, falling back to CHU_SWITCH_ABS. A true bVal shows
			// ON and a false one shows OFF.
			if (m_scnFile != null && (
				m_scnFile.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, EBI_FLARED, ref bVal) >= 0 || 
				m_scnFile.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, EBI_FLARED, ref bVal) >= 0))
			{
				if (bVal)
				{
					FlareOff.Content = "ON";
				}
				else
				{
					FlareOff.Content = "OFF";
				}
			}
			else
			{
				FlareOff.Content = "";
			}

			short m = 0;
			// Each flare level is wrapped as a valid CnaShortValue and formatted by
			// ShortToNormalPaintDataConverter. CheckVariant later compares these formatted
			// strings, not the raw shorts.
			if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MASTER_FLARE, ref m) >= 0)
			{
				Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter conv = new Common.MsuConverter.ShortToNormalPaintDataConverter();
				Master.Content = (string)conv.Convert(new Telririx.Common.CnaClassLibrary.CnaShortValue() { m_valid = true, m_value = m }, null, null, null);
			}
			else
			{
				Master.Content = "";
			}
			short r = 0;
			if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_FLARE_R, ref r) >= 0)
			{
				Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter conv = new Common.MsuConverter.ShortToNormalPaintDataConverter();
				Red.Content = (string)conv.Convert(new Telririx.Common.CnaClassLibrary.CnaShortValue() { m_valid = true, m_value = r}, null, null, null);
			}
			else
			{
				Red.Content = "";
			}
			short g = 0;
			if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_FLARE_G, ref g) >= 0)
			{
				Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter conv = new Common.MsuConverter.ShortToNormalPaintDataConverter();
				Green.Content = (string)conv.Convert(new Telririx.Common.CnaClassLibrary.CnaShortValue() { m_valid = true, m_value = g }, null, null, null);
			}
			else
			{
				Green.Content = "";
			}
			short b = 0;
			if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_FLARE_B, ref b) >= 0)
			{
				Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter conv = new Common.MsuConverter.ShortToNormalPaintDataConverter();
				Blue.Content = (string)conv.Convert(new Telririx.Common.CnaClassLibrary.CnaShortValue() { m_valid = true, m_value = b }, null, null, null);
			}
			else
			{
				Blue.Content = "";
			}

			return true;
		}

		/// <summary>
		/// Returns null, meaning nothing to copy, unless a scene is loaded and the panel is both
		/// visible and selected.
		/// </summary>
		public SceneDataCB Export()
		{
			SceneDataCB cb_data = null;

			if (m_scnFile != null && Visible && Select)
			{
				SetSceneData(ref cb_data);
			}

			return cb_data;
		}

		/// <summary>
		/// Writes clip values into the scene file. With no scene loaded, or a clip from another
		/// panel kind, it returns false and changes nothing. Otherwise undo_data is filled first,
		/// so it holds the values as they were before any write. Each value is written only if the
		/// clip has it. The result is true if at least one write succeeded, and only then are the
		/// labels refreshed.
		/// </summary>
		public bool Import(SceneDataCB cb_data, ref SceneDataCB undo_data)
		{
			if (m_scnFile == null) return false;
			if (cb_data.Id != PanelId) return false;

			SetSceneData(ref undo_data);

			// A clean panel becomes dirty on any import, while an already dirty panel takes the
			// clip's flag instead. Example: for a dirty panel and a clip whose IsDirty is false,
			// the result is false, so the setter resets all the cell borders to normal.
			IsDirty = (IsDirty)?cb_data.IsDirty:true;

			bool bResult = false;

			bool bFlare = false;
			if (cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, EBI_FLARED, ref bFlare) >= 0 ||
				cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, EBI_FLARED, ref bFlare) >= 0)
			{
				// The write goes to CHU_SWITCH_WITH_MASK if possible, else to CHU_SWITCH_ABS, whichever command
				// the clip held the bit under.
				if (m_scnFile.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, EBI_FLARED, bFlare) >= 0 ||
					m_scnFile.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, EBI_FLARED, bFlare) >= 0)
				{
					bResult = true;
					// A written cell gets the comp border while the panel is dirty and the normal
					// border otherwise. Cells that were not written keep their border.
					if (IsDirty)
						FlareOff.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
					else
						FlareOff.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
			}
			short m = 0;
			if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MASTER_FLARE, ref m) >= 0)
			{
				if (m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MASTER_FLARE, m) >= 0)
				{
					bResult = true;
					if (IsDirty)
						Master.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
					else
						Master.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
			}
			short r = 0;
			if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_FLARE_R, ref r) >= 0)
			{
				if (m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_FLARE_R, r) >= 0)
				{
					bResult = true;
					if (IsDirty)
						Red.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
					else
						Red.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
			}
			short g = 0;
			if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_FLARE_G, ref g) >= 0)
			{
				if (m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_FLARE_G, g) >= 0)
				{
					bResult = true;
					if (IsDirty)
						Green.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
					else
						Green.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
			}
			short b = 0;
			if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_FLARE_B, ref b) >= 0)
			{
				if (m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_FLARE_B, b) >= 0)
				{
					bResult = true;
					if (IsDirty)
						Blue.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
					else
						Blue.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
			}

			if (bResult)
				Show();

			return bResult;
		}


		/// <summary>
		/// Colours each label against the reference panel ctrl. When ctrl is this panel, it is the
		/// basis, and every cell gets basis text and the select background. Otherwise a cell whose
		/// displayed text differs from the reference's gets variant text, and matching cells get
		/// normal text. The texts are compared as strings by value. With a null reference, every
		/// cell is normal. Example: if the reference Master shows one text and this Master another,
		/// Master turns variant while the other cells stay normal.
		/// </summary>
		public void CheckVariant(IMiniScene ctrl)
		{
			MsuMiniSceneFlareControl ref_ctrl = (MsuMiniSceneFlareControl)ctrl;
			if (ref_ctrl != null && ref_ctrl == this)
			{
				FlareOff.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
				FlareOff.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
			}
			else if (ref_ctrl != null && (string)ref_ctrl.FlareOff.Content != (string)FlareOff.Content)
			{
				FlareOff.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
				FlareOff.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}
			else
			{
				FlareOff.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
				FlareOff.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}

			if (ref_ctrl != null && ref_ctrl == this)
			{
				Master.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
				Master.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
			}
			else if (ref_ctrl != null && (string)ref_ctrl.Master.Content != (string)Master.Content)
			{
				Master.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
				Master.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}
			else
			{
				Master.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
				Master.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}

			if (ref_ctrl != null && ref_ctrl == this)
			{
				Red.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
				Red.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
			}
			else if (ref_ctrl != null && (string)ref_ctrl.Red.Content != (string)Red.Content)
			{
				Red.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
				Red.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}
			else
			{
				Red.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
				Red.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}

			if (ref_ctrl != null && ref_ctrl == this)
			{
				Green.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
				Green.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
			}
			else if (ref_ctrl != null && (string)ref_ctrl.Green.Content != (string)Green.Content)
			{
				Green.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
				Green.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}
			else
			{
				Green.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
				Green.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}

			if (ref_ctrl != null && ref_ctrl == this)
			{
				Blue.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
				Blue.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
			}
			else if (ref_ctrl != null && (string)ref_ctrl.Blue.Content != (string)Blue.Content)
			{
				Blue.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
				Blue.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}
			else
			{
				Blue.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
				Blue.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}


			// The basis panel outlines every cell. Any other panel outlines only its non-empty
			// cells, and only while dirty; otherwise all its borders are normal.
			if (ref_ctrl != null && ref_ctrl == this)
			{
				FlareOff.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				Master.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				Red.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				Green.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				Blue.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
			}
			else
			{
				if (IsDirty)
				{
					if (!string.IsNullOrEmpty((string)FlareOff.Content))
					{
						FlareOff.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
					}
					else
					{
						FlareOff.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					}
					if (!string.IsNullOrEmpty((string)Master.Content))
					{
						Master.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
					}
					else
					{
						Master.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					}
					if (!string.IsNullOrEmpty((string)Red.Content))
					{
						Red.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
					}
					else
					{
						Red.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					}
					if (!string.IsNullOrEmpty((string)Green.Content))
					{
						Green.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
					}
					else
					{
						Green.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					}
					if (!string.IsNullOrEmpty((string)Blue.Content))
					{
						Blue.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
					}
					else
					{
						Blue.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					}
				}
				else
				{
					FlareOff.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					Master.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					Red.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					Green.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					Blue.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
			}
		}

		#endregion

		/// <summary>
		/// Every press arms drag detection and is marked handled. Pressing an unselected panel
		/// fires the click at once, so the panel is selected before any drag starts. Pressing a
		/// selected panel defers the click to the release, so a drag can begin from the current
		/// selection without the click firing first.
		/// </summary>
		private void UserControl_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			DragStarted = true;
			DragStartPos = e.GetPosition(this);
			DragStartSelected = false;
			if (!Select)
			{
				bool shift = ((Keyboard.Modifiers & ModifierKeys.Shift) != 0);
				bool ctrl = ((Keyboard.Modifiers & ModifierKeys.Control) != 0);
				FireClicked(shift, ctrl);
				DragStartSelected = true;
			}
			e.Handled = true;
		}

		/// <summary>
		/// Fires the deferred click only when the press did not fire it. e.Handled is set only in
		/// that case.
		/// </summary>
		private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			if (!DragStartSelected)
			{
				bool shift = ((Keyboard.Modifiers & ModifierKeys.Shift) != 0);
				bool ctrl = ((Keyboard.Modifiers & ModifierKeys.Control) != 0);
				FireClicked(shift, ctrl);
				e.Handled = true;
			}
		}

		/// <summary>
		/// Starts a drag once the pointer, with the left button held, moves past the system drag
		/// threshold on either axis. Clearing DragStarted makes FireDraged run once per press.
		/// Example: with a 4-pixel threshold, a move of 5 pixels right fires the drag, while a move
		/// of 3 pixels does not.
		/// </summary>
		private void UserControl_PreviewMouseMove(object sender, MouseEventArgs e)
		{
			if (DragStarted && e.LeftButton == MouseButtonState.Pressed)
			{
				Point now = e.GetPosition(this);
				if (Math.Abs(now.X - DragStartPos.X) > SystemParameters.MinimumHorizontalDragDistance ||
				Math.Abs(now.Y - DragStartPos.Y) > SystemParameters.MinimumVerticalDragDistance)
				{
					DragStarted = false;
					FireDraged();
					e.Handled = true;
				}
			}
		}

		/// <summary>
		/// Shows the copy effect only for data in SCENE_DATA_FORMAT, and no effect otherwise. The
		/// event is always marked handled, so further routing does not change the effect.
		/// </summary>
		private void UserControl_PreviewDragOver(object sender, DragEventArgs e)
		{
			IDataObject data = e.Data;
			DataFormat format = DataFormats.GetDataFormat(SCENE_DATA_FORMAT);
			if (data != null && data.GetDataPresent(format.Name))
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

		/// <summary>
		/// Forwards any dropped data to the drop callback without checking its format, so the
		/// callback decides whether to import it.
		/// </summary>
		private void UserControl_PreviewDrop(object sender, DragEventArgs e)
		{
			IDataObject data = e.Data;
			FireDroped(data);
			e.Handled = true;
		}
	}
}
