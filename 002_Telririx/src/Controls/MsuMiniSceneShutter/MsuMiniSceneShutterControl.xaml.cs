/*
 * Shows six shutter-related values of one scene file as text cells, copies them to and from a
 * SceneDataCB, and colours each cell by comparing it with a reference control. Setting Scene, a
 * Format change or a camera change calls Show, which reads each value from the scene file's
 * CHU_SWITCH_WITH_MASK group first and falls back to CHU_SWITCH_ABS. Initialize must run first: it
 * creates the camera-change timer and binds MsuCameraNo. Each camera change goes through that 10
 * ms timer to SetCameraNo, which rebuilds the Format multibinding whose result sets m_angle and
 * m_BCFormat for the formatting converters. Mouse and drag handlers turn presses, moves and drops
 * into the click, drag and drop callbacks.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CameraFile;
using Telririx.Common.MsuConverter;
using Telririx.Common.MiniSceneIF;

namespace Telririx.Controls.MsuMiniSceneShutter
{
	/// <summary>
	/// MsuMiniSceneShutterControl.xaml の相互作用ロジック
	/// </summary>
	public partial class MsuMiniSceneShutterControl : UserControl, IMiniScene
	{
		/// <summary>
		/// Registered under the name "MsuCameraNo" with default -1, so a bound value of -1 raises
		/// no change callback. A real change is not applied at once: OnCameraNoChanged only hands
		/// the number to the timer.
		/// </summary>
		public static readonly DependencyProperty CameraNoProperty =
			DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuMiniSceneShutterControl),
			new PropertyMetadata(-1, OnCameraNoChanged));
		/// <summary>
		/// No default value is given, so Format starts as null; OnFormatChanged ignores null, which
		/// leaves m_angle and m_BCFormat at their field defaults.
		/// </summary>
		public static readonly DependencyProperty FormatProperty =
			DependencyProperty.Register("Format", typeof(ShutterFormat), typeof(MsuMiniSceneShutterControl),
			new PropertyMetadata(OnFormatChanged));

		private Cnalib m_cna = null;
		/// <summary>
		/// Only used as the source object of the MsuCameraNo binding set up in Initialize.
		/// </summary>
		private object m_msu = null;
		/// <summary>
		/// -1 means no camera; SetCameraNo rebuilds bindings only when the new number differs from
		/// this field, and adds the per-camera bindings only for numbers of 0 or more.
		/// </summary>
		private int m_cameraNo = -1;
		/// <summary>
		/// Passed with the shutter byte to ShutterMultiValueConverter in Show; replaced by the
		/// Format value once the multibinding delivers a non-null ShutterFormat.
		/// </summary>
		private bool m_angle = true;
		/// <summary>
		/// Format passed to both the shutter and ECS frequency converters; stays at this default
		/// until a non-null Format arrives.
		/// </summary>
		private CHU_BloadCastFormatType m_BCFormat = CHU_BloadCastFormatType.BCF_1080_50I;
		/// <summary>
		/// Created in Initialize; OnCameraNoChanged uses it, so a camera number change before
		/// Initialize would find it null.
		/// </summary>
		private DispatcherTimer m_cameraChangeTimer = null;
		private SceneFile m_scnFile = null;
		/// <summary>
		/// Each event holds whatever single delegate the matching Set...Callback method assigned,
		/// since those methods assign rather than add.
		/// </summary>
		private event ClickDelegate m_clicked;
		private event DragDelegate m_draged;
		private event DropDelegate m_droped;
		//ドラッグ&ドロップ用(クリック、ドラッグ)
		private bool DragStarted { get; set; }
		/// <summary>
		/// Position relative to this control at the left-button press; PreviewMouseMove measures
		/// the drag threshold from it.
		/// </summary>
		private Point DragStartPos { get; set; }
		/// <summary>
		/// True when the press itself fired the click because the control was not yet selected; the
		/// button-up handler then skips its own click so one press never fires two clicks.
		/// </summary>
		private bool DragStartSelected { get; set; }

		#region public propertys
		/// <summary>
		/// Stamped into every exported SceneDataCB and checked in Import, which rejects data whose
		/// Id differs.
		/// </summary>
		public MiniSceneId PanelId { get { return MiniSceneId.PI_SCENE_SHUTTER; } }
		private int m_sceneNo = -1;
		public int SceneNo { get { return m_sceneNo; } set { m_sceneNo = value; } }
		/// <summary>
		/// false maps to Hidden, not Collapsed, so the control keeps its layout space; Export
		/// returns nothing while the control is not visible.
		/// </summary>
		public bool Visible
		{
			get { return this.Visibility == Visibility.Visible; }
			set { if (value) this.Visibility = Visibility.Visible; else this.Visibility = Visibility.Hidden; }
		}
		/// <summary>
		/// Assigning a scene redraws every cell at once; assigning null blanks all six cells
		/// because each read in Show is guarded by a null check.
		/// </summary>
		public SceneFile Scene { get { return m_scnFile; } set { m_scnFile = value; Show(); } }
		private bool m_select = false;
		/// <summary>
		/// Setting true gives the outer border the brushSceneSelect resource, false removes it;
		/// Export and the mouse-down handler both read this flag.
		/// </summary>
		public bool Select
		{
			get { return m_select; }
			set
			{
				m_select = value;
				if (m_select)
					border.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneSelect");
				else
					border.BorderBrush = null;
			}
		}
		private bool m_dirty = false;
		/// <summary>
		/// Only setting false touches the cells, resetting all six borders to the normal brush;
		/// setting true changes no colours, since Import and CheckVariant colour the borders
		/// themselves.
		/// </summary>
		public bool IsDirty
		{
			get { return m_dirty; }
			set
			{
				m_dirty = value;
				if (!m_dirty)
				{
					Shutter.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					ShutterSpeed.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					ECS.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					ECSFreq.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					Sls.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					SlsFlame.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
			}
		}
		#endregion

		#region public methods
		/// <summary>
		/// Replaces any callback set earlier rather than adding to it.
		/// </summary>
		public void SetClickCallback(ClickDelegate Clicked) { m_clicked = Clicked; }
		public void SetDragCallback(DragDelegate Draged) { m_draged = Draged; }
		public void SetDropCallback(DropDelegate Droped) { m_droped = Droped; }

		/// <summary>
		/// Each cell is filled from the scene file by trying the mask group first and the ABS group
		/// second; a negative return means the command is absent, and if both are absent the cell
		/// is left empty. Always returns true.
		/// </summary>
		public bool Show()
		{
			Boolean on = false;
			if (m_scnFile != null)
			{
				// Shutter reads ON only when FUNCTION_01 bit 0 is set while bit 1 and FUNCTION_06
				// bit 4 are clear. For example bit 0 = true and bit 1 = true gives OFF, and that
				// same state shows ECS as ON below.
				if (m_scnFile.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 0, ref on) >= 0 ||
					m_scnFile.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 0, ref on) >= 0)
				{
					Boolean effOff = false;
					bool over = false;
					// If neither group holds the flag it stays false, so a missing flag never
					// forces the Shutter cell to OFF.
					if (m_scnFile.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 1, ref effOff) < 0)
					{
						m_scnFile.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 1, ref effOff);
					}
					if (m_scnFile.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_06, 4, ref over) < 0)
					{
						m_scnFile.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_06, 4, ref over);
					}
					on = on && !effOff && !over;
					if (on)
					{
						Shutter.Content = "ON";
					}
					else
					{
						Shutter.Content = "OFF";
					}
				}
				else
				{
					Shutter.Content = "";
				}
			}
			else
			{
				Shutter.Content = "";
			}

			// Both bytes are read but only value1 is formatted; value2 is kept by Import, not
			// shown.
			byte value1 = 0; byte value2 = 0;
			if ((m_scnFile != null) && (m_scnFile.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_SHUTTER_SELECT, ref value1, ref value2) >= 0 ||
				m_scnFile.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_SHUTTER_SELECT, ref value1, ref value2) >= 0))
			{
				// The byte is wrapped as a valid CnaByteValue and combined with m_angle and
				// m_BCFormat, so the same stored byte can show different text once a new Format
				// arrives.
				var conv = new ShutterMultiValueConverter();
				ShutterSpeed.Content = (string)conv.Convert(new object[]
					{
						new CnaByteValue() { m_valid = true, m_value = value1 }
						, m_angle, m_BCFormat
					}, null, null, null);
			}
			else
			{
				ShutterSpeed.Content = "";
			}
			// The do/while(false) runs exactly once; it only scopes the locals of this cell.
			do
			{
				bool effon = false;
				// ECS reads ON only when FUNCTION_01 bits 1 and 0 are both set; bit 1 set with bit
				// 0 clear shows OFF, and bit 1 absent in both groups leaves the cell empty.
				if (m_scnFile != null && (m_scnFile.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 1, ref effon) >= 0 ||
					m_scnFile.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 1, ref effon) >= 0))
				{
					Boolean av = false;
					if (m_scnFile.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 0, ref av) < 0)
					{
						m_scnFile.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 0, ref av);
					}
					effon = effon && av;
					if (effon)
					{
						ECS.Content = "ON";
					}
					else
					{
						ECS.Content = "OFF";
					}
				}
				else
				{
					ECS.Content = "";
				}
			}
			while (false);
			Int16 value = 0;
			// ECS frequency exists only in the CHU_ANALOG_ABS group, so there is no mask-group
			// fallback here or in Import.
			if ((m_scnFile != null) && (m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_ECS_FREQUENCY, ref value) >= 0))
			{
				var conv = new EcsMultiValueConverter();
				ECSFreq.Content = (string)conv.Convert(new object[]
					{
						new CnaShortValue() { m_valid = true, m_value = value }, m_BCFormat
					}, null, null, null);
			}
			else
			{
				ECSFreq.Content = "";
			}
			do
			{
				bool slson = false;
				// Sls reads ON only when FUNCTION_06 bit 4 and FUNCTION_01 bit 0 are both set;
				// with bit 0 set, bit 4 set also makes the Shutter cell above read OFF.
				if (m_scnFile != null && (m_scnFile.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_06, 4, ref slson) >= 0 ||
					m_scnFile.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_06, 4, ref slson) >= 0))
				{
					Boolean av = false;
					if (m_scnFile.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 0, ref av) < 0)
					{
						m_scnFile.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 0, ref av);
					}
					slson = slson && av;
					if (slson)
					{
						Sls.Content = "ON";
					}
					else
					{
						Sls.Content = "OFF";
					}
				}
				else
				{
					Sls.Content = "";
				}
			}
			while (false);
			byte v1 = 0; byte v2 = 0;
			// v1 is the displayed value; v2 is read but not shown.
			if ((m_scnFile != null) && (m_scnFile.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_SLOW_SHUTTER_SELECT, ref v1, ref v2) >= 0 ||
				m_scnFile.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_SLOW_SHUTTER_SELECT, ref v1, ref v2) >= 0))
			{
				// This converter takes the byte alone, so unlike the shutter speed the displayed
				// text does not depend on m_angle or m_BCFormat.
				CnaByteValueToSlowShutterConverter conv = new
									CnaByteValueToSlowShutterConverter();
				SlsFlame.Content = (string)conv.Convert(
					new CnaByteValue() { m_valid = true, m_value = v1 }, null, null, null);
			}
			else
			{
				SlsFlame.Content = "";
			}
			return true;
		}
		/// <summary>
		/// Returns null unless a scene is loaded and the control is both visible and selected;
		/// callers must handle the null result.
		/// </summary>
		public SceneDataCB Export()
		{
			SceneDataCB cb_data = null;
			if (m_scnFile != null)
			{
				if (Visible && Select)
				{
					SetSceneData(ref cb_data);
				}
			}
			return cb_data;
		}
		/// <summary>
		/// Returns false with undo_data untouched when no scene is loaded or the data belongs to
		/// another panel type. Otherwise it snapshots the current values into undo_data before any
		/// write, copies each of the six values that cb_data holds and the scene file accepts,
		/// marks those cells, and returns true if at least one was copied.
		/// </summary>
		public bool Import(SceneDataCB cb_data, ref SceneDataCB undo_data)
		{
			if (m_scnFile == null)
			{
				return false;
			}
			if (cb_data.Id != PanelId)
			{
				return false;
			}
			SetSceneData(ref undo_data);
			// A clean control always becomes dirty, while an already dirty one takes the incoming
			// flag; for example dirty with cb_data.IsDirty false gives false, which also resets
			// the borders through the setter.
			IsDirty = IsDirty ? cb_data.IsDirty : true;
			bool result = false;
			bool onOff = false;
			if (cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 0, ref onOff) >= 0 ||
				cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 0, ref onOff) >= 0)
			{
				// The write tries the mask group first and falls back to ABS only on a negative
				// return, regardless of which group the value was read from in cb_data.
				if (m_scnFile.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 0, onOff) >= 0 ||
					m_scnFile.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 0, onOff) >= 0)
				{
					result = true;
					// The border brush follows IsDirty as set above, so an import into a clean
					// control always shows brushSceneComp.
					Shutter.BorderBrush = IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
			}
			byte angle = 0;
			byte slowPhase = 0;
			// Both bytes are carried over, though Show displays only the first.
			if (cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_SHUTTER_SELECT, ref angle, ref slowPhase) >= 0 ||
				cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_SHUTTER_SELECT, ref angle, ref slowPhase) >= 0)
			{
				if (m_scnFile.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_SHUTTER_SELECT, angle, slowPhase) >= 0 ||
					m_scnFile.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_SHUTTER_SELECT, angle, slowPhase) >= 0)
				{
					result = true;
					ShutterSpeed.BorderBrush = IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
			}
			bool eis = false;
			// Same FUNCTION_01 bit 1 that the ECS cell in Show combines with bit 0.
			if (cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 1, ref eis) >= 0 ||
				cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 1, ref eis) >= 0)
			{
				if (m_scnFile.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 1, eis) >= 0 ||
					m_scnFile.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 1, eis) >= 0)
				{
					result = true;
					ECS.BorderBrush = IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
			}
			Int16 freq = 0;
			// ABS group only, matching Show.
			if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_ECS_FREQUENCY, ref freq) >= 0)
			{
				if (m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_ECS_FREQUENCY, freq) >= 0)
				{
					result = true;
					ECSFreq.BorderBrush = IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
			}
			bool slson = false;
			if (cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_06, 4, ref slson) >= 0 ||
				cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_06, 4, ref slson) >= 0)
			{
				if (m_scnFile.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_06, 4, slson) >= 0 ||
					m_scnFile.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_06, 4, slson) >= 0)
				{
					result = true;
					Sls.BorderBrush = IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
			}
			byte slsFlame = 0;
			byte slsPhase = 0;
			if (cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_SLOW_SHUTTER_SELECT, ref slsFlame, ref slsPhase) >= 0 ||
				cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_SLOW_SHUTTER_SELECT, ref slsFlame, ref slsPhase) >= 0)
			{
				if (m_scnFile.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_SLOW_SHUTTER_SELECT, slsFlame, slsPhase) >= 0 ||
					m_scnFile.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_SLOW_SHUTTER_SELECT, slsFlame, slsPhase) >= 0)
				{
					result = true;
					SlsFlame.BorderBrush = IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
			}
			// The cells are redrawn only if something was written; a failed import leaves their
			// text unchanged.
			if (result)
			{
				Show();
			}
			return result;
		}
		/// <summary>
		/// ctrl must be this control type or null, since the cast throws for any other IMiniScene.
		/// For each cell the reference control itself gets brushSceneBasis on
		/// brushSceneSelectCellBg, another control whose displayed text differs from the reference
		/// gets brushSceneVariant, and the rest get brushForeground; a null ctrl gives every cell
		/// the plain colours. Comparison is on formatted text, so two raw values that format alike
		/// count as equal.
		/// </summary>
		public void CheckVariant(IMiniScene ctrl)
		{
			MsuMiniSceneShutterControl c = (MsuMiniSceneShutterControl)ctrl;
			if (c != null && c == this)
			{
				Shutter.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
				Shutter.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
			}
			else if (c != null && (string)c.Shutter.Content != (string)Shutter.Content)
			{
				Shutter.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
				Shutter.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}
			else
			{
				Shutter.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
				Shutter.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}

			if (c != null && c == this)
			{
				ShutterSpeed.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
				ShutterSpeed.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
			}
			else if (c != null && (string)c.ShutterSpeed.Content != (string)ShutterSpeed.Content)
			{
				ShutterSpeed.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
				ShutterSpeed.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}
			else
			{
				ShutterSpeed.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
				ShutterSpeed.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}

			if (c != null && c == this)
			{
				ECS.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
				ECS.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
			}
			else if (c != null && (string)c.ECS.Content != (string)ECS.Content)
			{
				ECS.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
				ECS.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}
			else
			{
				ECS.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
				ECS.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}

			if (c != null && c == this)
			{
				ECSFreq.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
				ECSFreq.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
			}
			else if (c != null && (string)c.ECSFreq.Content != (string)ECSFreq.Content)
			{
				ECSFreq.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
				ECSFreq.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}
			else
			{
				ECSFreq.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
				ECSFreq.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}

			if (c != null && c == this)
			{
				Sls.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
				Sls.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
			}
			else if (c != null && (string)c.Sls.Content != (string)Sls.Content)
			{
				Sls.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
				Sls.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}
			else
			{
				Sls.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
				Sls.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}

			if (c != null && c == this)
			{
				SlsFlame.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
				SlsFlame.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
			}
			else if (c != null && (string)c.SlsFlame.Content != (string)SlsFlame.Content)
			{
				SlsFlame.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
				SlsFlame.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}
			else
			{
				SlsFlame.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
				SlsFlame.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}

			// Borders: the reference control marks all six, a dirty control marks only cells that
			// show text, and any other control resets all six to the normal brush.
			if (c != null && c == this)
			{
				Shutter.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				ShutterSpeed.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				ECS.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				ECSFreq.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				Sls.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				SlsFlame.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
			}
			else if (IsDirty)
			{
				if (!string.IsNullOrEmpty((string)Shutter.Content))
				{
					Shutter.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				}
				else
				{
					Shutter.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
				if (!string.IsNullOrEmpty((string)ShutterSpeed.Content))
				{
					ShutterSpeed.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				}
				else
				{
					ShutterSpeed.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
				if (!string.IsNullOrEmpty((string)ECS.Content))
				{
					ECS.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				}
				else
				{
					ECS.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
				if (!string.IsNullOrEmpty((string)ECSFreq.Content))
				{
					ECSFreq.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				}
				else
				{
					ECSFreq.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
				if (!string.IsNullOrEmpty((string)Sls.Content))
				{
					Sls.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				}
				else
				{
					Sls.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
				if (!string.IsNullOrEmpty((string)SlsFlame.Content))
				{
					SlsFlame.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				}
				else
				{
					SlsFlame.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
			}
			else
			{
				Shutter.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				ShutterSpeed.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				ECS.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				ECSFreq.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				Sls.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				SlsFlame.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
			}
		}
		#endregion

		#region constructor & callbacks
		public MsuMiniSceneShutterControl() { InitializeComponent(); }
		/// <summary>
		/// Gathers the stored commands behind the six cells, each from whichever group holds it,
		/// into a new SceneDataCB stamped with PanelId and the current dirty flag. Commands absent
		/// from both groups are skipped, so the array can be shorter. Callers must check m_scnFile
		/// for null first, as Export and Import do.
		/// </summary>
		private void SetSceneData(ref SceneDataCB cb_data)
		{
			List<SceneData> data_list = new List<SceneData>();
			SceneData data = null;

			if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, ref data) >= 0 || m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, ref data) >= 0)
				data_list.Add(new SceneData(data));
			if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_SHUTTER_SELECT, ref data) >= 0 || m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_SHUTTER_SELECT, ref data) >= 0)
				data_list.Add(new SceneData(data));
			if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, ref data) >= 0 || m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, ref data) >= 0)
				data_list.Add(new SceneData(data));
			if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_ECS_FREQUENCY, ref data) >= 0)
				data_list.Add(new SceneData(data));
			if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_06, ref data) >= 0 || m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_06, ref data) >= 0)
				data_list.Add(new SceneData(data));
			if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_SLOW_SHUTTER_SELECT, ref data) >= 0 || m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_SLOW_SHUTTER_SELECT, ref data) >= 0)
				data_list.Add(new SceneData(data));

			cb_data = new SceneDataCB(PanelId, data_list.ToArray());
			cb_data.IsDirty = IsDirty;
		}
		/// <summary>
		/// The timer is created before the binding is set because setting the binding can raise
		/// OnCameraNoChanged at once, and that handler starts the timer.
		/// </summary>
		public void Initialize(Cnalib cna, object msu)
		{
			m_cna = cna;
			m_msu = msu;
			m_cameraChangeTimer = new DispatcherTimer();
			m_cameraChangeTimer.Tick += new EventHandler(CameraChangeTimer_Tick);
			m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);
			Binding camerano_bind = new Binding("MsuCameraNo");
			camerano_bind.Source = m_msu;
			camerano_bind.Mode = BindingMode.OneWay;
			BindingOperations.SetBinding(this, CameraNoProperty, camerano_bind);
			// m_cameraNo is still -1 here, so this call changes nothing; the Format binding is
			// built only when the timer delivers a camera number that differs.
			SetCameraNo(m_cameraNo);
		}
		/// <summary>
		/// The newest number is kept in the timer's Tag and the tick reads Tag, so it applies
		/// whichever number was stored last.
		/// </summary>
		private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{
			var pane = (MsuMiniSceneShutterControl)obj;
			int cameraNo = (int)obj.GetValue(CameraNoProperty);
			pane.m_cameraChangeTimer.Tag = cameraNo;
			pane.m_cameraChangeTimer.Start();
		}
		private void CameraChangeTimer_Tick(object sender, EventArgs e)
		{
			// Stopping first makes each started timer act once, turning the timer into a one-shot
			// delay.
			DispatcherTimer timer = sender as DispatcherTimer;
			timer.Stop();
			int cameraNo = (int)timer.Tag;
			SetCameraNo(cameraNo);
		}
		/// <summary>
		/// A null result leaves m_angle and m_BCFormat as they were and skips the redraw.
		/// </summary>
		private static void OnFormatChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{
			var pane = (MsuMiniSceneShutterControl)obj;
			ShutterFormat fmt = (ShutterFormat)obj.GetValue(FormatProperty);
			if (fmt != null)
			{
				pane.m_angle = fmt.m_angle;
				pane.m_BCFormat = fmt.m_bcformat;
				pane.Show();
			}
		}
		/// <summary>
		/// Acts only when the number changes. It drops any previous Format binding and builds a
		/// multibinding of three system values from m_cna, plus two per-camera values for numbers
		/// of 0 or more, then redraws with the values held so far.
		/// </summary>
		private void SetCameraNo(int cameraNo)
		{
			if (m_cameraNo != cameraNo)
			{
				m_cameraNo = cameraNo;
				if (BindingOperations.IsDataBound(this, FormatProperty))
					BindingOperations.ClearBinding(this, FormatProperty);

				MultiBinding multiBind = new MultiBinding();
				Collection<BindingBase> binds = multiBind.Bindings;

				Binding shutterAngle = new Binding("ShutterAngleOn");
				shutterAngle.Source = m_cna;
				shutterAngle.Mode = BindingMode.OneWay;
				binds.Add(shutterAngle);

				Binding sysBCFormat = new Binding("FileBroadcastFormatType");
				sysBCFormat.Source = m_cna;
				sysBCFormat.Mode = BindingMode.OneWay;
				binds.Add(sysBCFormat);

				Binding sysCode = new Binding("FileCode");
				sysCode.Source = m_cna;
				sysCode.Mode = BindingMode.OneWay;
				binds.Add(sysCode);

				// The camera number is used directly as an index into CnaValueArray, so it must
				// lie within that array's range; with -1 the converter receives only the three
				// system values.
				if (m_cameraNo >= 0)
				{
					Binding BCFormat = new Binding("BroadcastFormat");
					BCFormat.Source = m_cna.CnaValueArray[m_cameraNo];
					BCFormat.Mode = BindingMode.OneWay;
					binds.Add(BCFormat);

					Binding Model = new Binding("ExtModelCode");
					Model.Source = m_cna.CnaValueArray[m_cameraNo];
					Model.Mode = BindingMode.OneWay;
					binds.Add(Model);
				}

				// The converter gets the values in the order they were added above, and its result
				// becomes Format, which in turn drives OnFormatChanged.
				multiBind.Converter = new SceneShutterFormatMultiValueConverter();
				multiBind.Mode = BindingMode.OneWay;
				BindingOperations.SetBinding(this, FormatProperty, multiBind);

				Show();
			}
		}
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
		/// <summary>
		/// Every press arms a possible drag and records its position; an unselected control fires
		/// the click here and flags it, so the release does not click again. Marking the event
		/// handled stops it from routing further.
		/// </summary>
		private void UserControl_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			DragStarted = true;
			DragStartPos = e.GetPosition(this);
			DragStartSelected = false;
			if (!Select)
			{
				bool shift = (Keyboard.Modifiers & (ModifierKeys.Shift)) != 0;
				bool ctrl = (Keyboard.Modifiers & (ModifierKeys.Control)) != 0;
				FireClicked(shift, ctrl);
				DragStartSelected = true;
			}
			e.Handled = true;
		}
		/// <summary>
		/// A press on an already selected control fires its click on release instead, so starting a
		/// drag from a selected control raises no click at press time.
		/// </summary>
		private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			if (DragStartSelected == false)
			{
				bool shift = (Keyboard.Modifiers & (ModifierKeys.Shift)) != 0;
				bool ctrl = (Keyboard.Modifiers & (ModifierKeys.Control)) != 0;
				FireClicked(shift, ctrl);
				e.Handled = true;
			}
		}
		/// <summary>
		/// The drag fires once the pointer passes the system minimum drag distance on either axis;
		/// clearing DragStarted limits it to one drag per press.
		/// </summary>
		private void UserControl_PreviewMouseMove(object sender, MouseEventArgs e)
		{
			if (DragStarted && e.LeftButton == MouseButtonState.Pressed)
			{
				var currentPos = e.GetPosition(this);
				if (Math.Abs(currentPos.X - DragStartPos.X) > SystemParameters.MinimumHorizontalDragDistance ||
					Math.Abs(currentPos.Y - DragStartPos.Y) > SystemParameters.MinimumVerticalDragDistance)
				{
					DragStarted = false;
					FireDraged();
					e.Handled = true;
				}
			}
		}
		/// <summary>
		/// Offers Copy only when the data holds the scene data format named here, and None
		/// otherwise; handling it in both cases keeps outer elements from changing the effect.
		/// </summary>
		private void UserControl_PreviewDragOver(object sender, DragEventArgs e)
		{
			IDataObject data = e.Data;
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
		/// <summary>
		/// The dropped data is passed unchanged to the drop callback; this handler checks no format
		/// itself.
		/// </summary>
		private void UserControl_PreviewDrop(object sender, DragEventArgs e)
		{
			IDataObject data = e.Data;
			FireDroped(data);
			e.Handled = true;
		}
		#endregion
	}
}
