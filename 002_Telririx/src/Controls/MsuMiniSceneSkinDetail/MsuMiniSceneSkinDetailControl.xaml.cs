/*
 * Shows one scene's skin-detail settings from a SceneFile as sixteen text cells and lets those
 * settings be copied between scenes. The cells are a single enable switch plus three channels,
 * each with an on/off switch and level, phase, width and saturation values. Assigning Scene stores
 * the file and calls Show, which fills every cell from it. Export packs the same commands into a
 * SceneDataCB tagged with PanelId, and Import writes such data back into the file after saving an
 * undo snapshot, then marks the changed cells and redraws. CheckVariant colours each cell against
 * a reference control by comparing displayed text, so Show must already have run on both controls.
 * Mouse and drag handlers turn presses, moves and drops into the click, drag and drop callbacks
 * the host registers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using Telririx.Common.MiniSceneIF;
using Telririx.Common.CameraFile;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Controls.MsuMiniSceneSkinDetail
{
	public partial class MsuMiniSceneSkinDetailControl : UserControl, IMiniScene
	{
		/// <summary>
		/// The scene file this control reads from and writes into. While it is null, Show blanks
		/// every cell, Export returns null and Import returns false without changing anything.
		/// </summary>
		private SceneFile m_scnFile = null;
		/// <summary>
		/// Backing field for Select. Export only packs data while it is true, and the mouse-down
		/// handler uses it to choose between raising the click on press or on release.
		/// </summary>
		private bool m_select = false;
		/// <summary>
		/// Backing field for IsDirty. It decides whether Import and CheckVariant outline cells with
		/// the compare brush or with the normal cell brush.
		/// </summary>
		private bool m_dirty = false;
		/// <summary>
		/// Scene number held for the host; it starts at -1 until the host assigns one.
		/// </summary>
		private int m_sceneNo = -1;


		#region IMiniScene Members

		/// <summary>
		/// Fixed identity of this panel kind. SetSceneData stamps it on exported data and Import
		/// refuses any SceneDataCB whose Id differs, so data only moves between panels of this
		/// kind.
		/// </summary>
		public MiniSceneId PanelId
		{
			get
			{
				return MiniSceneId.PI_SCENE_SKIN_DETAIL;
			}
		}

		public int SceneNo
		{
			get
			{
				return m_sceneNo;
			}
			set
			{
				m_sceneNo = value;
			}
		}

		/// <summary>
		/// Maps a plain bool onto WPF Visibility. False gives Collapsed rather than Hidden, so the
		/// control gives up its layout space. Export also requires this to be true.
		/// </summary>
		public bool Visible
		{
			get
			{
				return (Visibility == Visibility.Visible);
			}
			set
			{
				Visibility = (value ? Visibility.Visible : Visibility.Collapsed);
			}
		}

		/// <summary>
		/// The setter redraws at once through Show, so the cells always reflect the file just
		/// assigned. Assigning null leaves every cell showing an empty string.
		/// </summary>
		public SceneFile Scene
		{
			get
			{
				return m_scnFile;
			}
			set
			{
				m_scnFile = value;
				Show();
			}
		}

		/// <summary>
		/// Selection is shown only by the outer border's brush. Selecting takes the brush from
		/// application resources, and FindResource throws if the key is missing. Deselecting sets
		/// the brush to null, which leaves no outline.
		/// </summary>
		public bool Select
		{
			get
			{
				return m_select;
			}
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
		/// Clearing the flag resets the borders of all sixteen cells to the normal cell brush,
		/// erasing marks left by Import or CheckVariant. Setting it to true changes no brush here;
		/// Import and CheckVariant apply the marks themselves.
		/// </summary>
		public bool IsDirty
		{
			get
			{
				return m_dirty;
			}
			set
			{
				m_dirty = value;

				if (!m_dirty)
				{
					this.SkinDetail.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					this.SkinDetail1.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					this.Level1.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					this.Phase1.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					this.Width1.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					this.Saturation1.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					this.SkinDetail2.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					this.Level2.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					this.Phase2.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					this.Width2.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					this.Saturation2.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					this.SkinDetail3.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					this.Level3.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					this.Phase3.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					this.Width3.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					this.Saturation3.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
			}
		}

		/// <summary>
		/// Assigns rather than adds: any earlier handler is dropped, and passing null disconnects
		/// it. FireClicked checks for null before invoking.
		/// </summary>
		public void SetClickCallback(ClickDelegate Clicked)
		{
			m_clicked = Clicked;
		}
		/// <summary>
		/// Private event used as a single-handler slot. Only SetClickCallback assigns it and only
		/// FireClicked invokes it.
		/// </summary>
		private event ClickDelegate m_clicked;

		/// <summary>
		/// Same single-handler replacement as the click callback. The handler is raised by
		/// FireDraged once the pointer passes the drag threshold.
		/// </summary>
		public void SetDragCallback(DragDelegate Draged)
		{
			m_draged = Draged;
		}
		private event DragDelegate m_draged;

		/// <summary>
		/// Same single-handler replacement. The handler receives the raw data object from any drop,
		/// whatever its format.
		/// </summary>
		public void SetDropCallback(DropDelegate Droped)
		{
			m_droped = Droped;
		}
		private event DropDelegate m_droped;

		/// <summary>
		/// Refreshes all sixteen cell texts from m_scnFile and always returns true. Each switch
		/// cell shows "ON" or "OFF" from one bit, trying the masked switch group first and the
		/// absolute switch group second. Each analog cell reads the absolute analog group only and
		/// formats the value through a converter. A cell whose value is not found, or any cell when
		/// there is no file, gets an empty string. CheckVariant and the dirty-border logic later
		/// treat that empty string as "no value here".
		/// </summary>
		public bool Show()
		{
			//	スキン表示有効設定0
			{
				// val is declared fresh in each block, so a value read for one cell can never leak
				// into the next.
				bool val = false;
				// The null test short-circuits before either lookup. A non-negative return means
				// found, and the absolute group is queried only when the masked lookup fails. For
				// example, masked returning 0 with val true shows "ON"; both returning negative
				// shows "".
				if (m_scnFile != null &&
					(m_scnFile.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, 1, ref val) >= 0 ||
					 m_scnFile.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, 1, ref val) >= 0))
				{
					if (val)
					{
						this.SkinDetail.Content = "ON";
					}
					else
					{
						this.SkinDetail.Content = "OFF";
					}
				}
				else
				{
					this.SkinDetail.Content = "";
				}
			}

			//	スキン表示有効設定1
			{
				bool val = false;
				// Channel 1's switch is bit 0 of the channel switch address. Channels 2 and 3 use
				// bits 1 and 2 of that same address.
				if (m_scnFile != null &&
					(m_scnFile.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_SKIN_DETAIL_CH, 0, ref val) >= 0 ||
					 m_scnFile.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_SKIN_DETAIL_CH, 0, ref val) >= 0))
				{
					if (val)
					{
						this.SkinDetail1.Content = "ON";
					}
					else
					{
						this.SkinDetail1.Content = "OFF";
					}
				}
				else
				{
					this.SkinDetail1.Content = "";
				}
			}

			//	スキンレベル変更時レベルＨ選択時の基準画像データの検出レベルを設定１
			{
				short val = 0;
				// Analog settings are read only from the absolute analog group; unlike the
				// switches there is no masked fallback.
				if (m_scnFile != null &&
					(m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_1_LEVEL, ref val) >= 0))
				{
					// A new converter is built for each cell. The level and saturation cells of
					// every channel go through this same normal converter.
					var conv = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter();
					// The raw short is wrapped as a valid CnaShortValue because the lookup
					// succeeded. Type, parameter and culture are passed as null, and the result is
					// cast to string for the label.
					this.Level1.Content = (string)conv.Convert(new Telririx.Common.CnaClassLibrary.CnaShortValue() { m_valid = true, m_value = val }, null, null, null);
				}
				else
				{
					this.Level1.Content = "";
				}
			}

			//	スキン表示変更時の基準画像の基準位相点を設定１
			{
				short val = 0;
				if (m_scnFile != null &&
					(m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_1_PHASE, ref val) >= 0))
				{
					// Phase cells in all three channels use the absolute-phase converter rather
					// than the normal one.
					var conv = new Telririx.Common.MsuConverter.ShortToAbsPPhasePaintDataConverter();
					this.Phase1.Content = (string)conv.Convert(new Telririx.Common.CnaClassLibrary.CnaShortValue() { m_valid = true, m_value = val }, null, null, null);
				}
				else
				{
					this.Phase1.Content = "";
				}
			}

			//	スキン表示時と非表示時の検出位相画素データの幅を設定１
			{
				short val = 0;
				if (m_scnFile != null &&
					(m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_1_WIDTH, ref val) >= 0))
				{
					// Width cells in all three channels use the relative-phase converter.
					var conv = new Telririx.Common.MsuConverter.ShortToRelPPhasePaintDataConverter();
					this.Width1.Content = (string)conv.Convert(new Telririx.Common.CnaClassLibrary.CnaShortValue() { m_valid = true, m_value = val }, null, null, null);
				}
				else
				{
					this.Width1.Content = "";
				}
			}

			//	スキン彩度変更時レベルＨ選択時の基準画像データの彩度を設定１
			{
				short val = 0;
				if (m_scnFile != null &&
					(m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_1_SATURATION, ref val) >= 0))
				{
					// Saturation uses the normal converter, the same as level.
					var conv = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter();
					this.Saturation1.Content = (string)conv.Convert(new Telririx.Common.CnaClassLibrary.CnaShortValue() { m_valid = true, m_value = val }, null, null, null);
				}
				else
				{
					this.Saturation1.Content = "";
				}
			}

			//	スキン表示有効設定2
			{
				bool val = false;
				// Same two-group lookup as channel 1, reading bit 1 of the channel switch address.
				if (m_scnFile != null &&
					(m_scnFile.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_SKIN_DETAIL_CH, 1, ref val) >= 0 ||
					 m_scnFile.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_SKIN_DETAIL_CH, 1, ref val) >= 0))
				{
					if (val)
					{
						this.SkinDetail2.Content = "ON";
					}
					else
					{
						this.SkinDetail2.Content = "OFF";
					}
				}
				else
				{
					this.SkinDetail2.Content = "";
				}
			}

			//	スキンレベル変更時レベルＭ選択時の基準画像データの検出レベルを設定２
			{
				short val = 0;
				// Channel 2 mirrors channel 1's four analog cells, with the addresses switched to
				// the _2_ variants.
				if (m_scnFile != null &&
					(m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_2_LEVEL, ref val) >= 0))
				{
					var conv = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter();
					this.Level2.Content = (string)conv.Convert(new Telririx.Common.CnaClassLibrary.CnaShortValue() { m_valid = true, m_value = val }, null, null, null);
				}
				else
				{
					this.Level2.Content = "";
				}
			}

			//	スキン表示変更時の基準画像の基準位相点を設定２
			{
				short val = 0;
				if (m_scnFile != null &&
					(m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_2_PHASE, ref val) >= 0))
				{
					var conv = new Telririx.Common.MsuConverter.ShortToAbsPPhasePaintDataConverter();
					this.Phase2.Content = (string)conv.Convert(new Telririx.Common.CnaClassLibrary.CnaShortValue() { m_valid = true, m_value = val }, null, null, null);
				}
				else
				{
					this.Phase2.Content = "";
				}
			}

			//	スキン表示時と非表示時の検出位相画素データの幅を設定２
			{
				short val = 0;
				if (m_scnFile != null &&
					(m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_2_WIDTH, ref val) >= 0))
				{
					var conv = new Telririx.Common.MsuConverter.ShortToRelPPhasePaintDataConverter();
					this.Width2.Content = (string)conv.Convert(new Telririx.Common.CnaClassLibrary.CnaShortValue() { m_valid = true, m_value = val }, null, null, null);
				}
				else
				{
					this.Width2.Content = "";
				}
			}

			//	スキン彩度変更時レベルＭ選択時の基準画像データの彩度を設定２
			{
				short val = 0;
				if (m_scnFile != null &&
					(m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_2_SATURATION, ref val) >= 0))
				{
					var conv = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter();
					this.Saturation2.Content = (string)conv.Convert(new Telririx.Common.CnaClassLibrary.CnaShortValue() { m_valid = true, m_value = val }, null, null, null);
				}
				else
				{
					this.Saturation2.Content = "";
				}
			}

			//	スキン表示有効設定3
			{
				bool val = false;
				// Channel 3's switch reads bit 2 of the same address, again masked group first and
				// absolute group second.
				if (m_scnFile != null &&
					(m_scnFile.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_SKIN_DETAIL_CH, 2, ref val) >= 0 ||
					 m_scnFile.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_SKIN_DETAIL_CH, 2, ref val) >= 0))
				{
					if (val)
					{
						this.SkinDetail3.Content = "ON";
					}
					else
					{
						this.SkinDetail3.Content = "OFF";
					}
				}
				else
				{
					this.SkinDetail3.Content = "";
				}
			}

			//	スキンレベル変更時レベルＬ選択時の基準画像データの検出レベルを設定３
			{
				short val = 0;
				// Channel 3 mirrors the earlier channels with the _3_ addresses and the same
				// converter choice per cell.
				if (m_scnFile != null &&
					(m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_3_LEVEL, ref val) >= 0))
				{
					var conv = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter();
					this.Level3.Content = (string)conv.Convert(new Telririx.Common.CnaClassLibrary.CnaShortValue() { m_valid = true, m_value = val }, null, null, null);
				}
				else
				{
					this.Level3.Content = "";
				}
			}

			//	スキン表示変更時の基準画像の基準位相点を設定３
			{
				short val = 0;
				if (m_scnFile != null &&
					(m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_3_PHASE, ref val) >= 0))
				{
					var conv = new Telririx.Common.MsuConverter.ShortToAbsPPhasePaintDataConverter();
					this.Phase3.Content = (string)conv.Convert(new Telririx.Common.CnaClassLibrary.CnaShortValue() { m_valid = true, m_value = val }, null, null, null);
				}
				else
				{
					this.Phase3.Content = "";
				}
			}

			//	スキン表示時と非表示時の検出位相画素データの幅を設定３
			{
				short val = 0;
				if (m_scnFile != null &&
					(m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_3_WIDTH, ref val) >= 0))
				{
					var conv = new Telririx.Common.MsuConverter.ShortToRelPPhasePaintDataConverter();
					this.Width3.Content = (string)conv.Convert(new Telririx.Common.CnaClassLibrary.CnaShortValue() { m_valid = true, m_value = val }, null, null, null);
				}
				else
				{
					this.Width3.Content = "";
				}
			}

			//	スキン彩度変更時レベルＬ選択時の基準画像データの彩度を設定３
			{
				short val = 0;
				if (m_scnFile != null &&
					(m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_3_SATURATION, ref val) >= 0))
				{
					var conv = new Telririx.Common.MsuConverter.ShortToNormalPaintDataConverter();
					this.Saturation3.Content = (string)conv.Convert(new Telririx.Common.CnaClassLibrary.CnaShortValue() { m_valid = true, m_value = val }, null, null, null);
				}
				else
				{
					this.Saturation3.Content = "";
				}
			}

			// The result is fixed at true. Missing values only blank their own cells and never
			// fail the refresh.
			return (true);
		}

		/// <summary>
		/// Produces copy or drag data for this scene. It returns null unless there is a file and
		/// the control is both visible and selected, so a caller gathering from many panels only
		/// receives data from the selected, visible ones.
		/// </summary>
		public SceneDataCB Export()
		{
			SceneDataCB cb_data = null;

			// Visible and Select are checked together with the file, so SetSceneData is only
			// reached when m_scnFile is non-null, which it requires.
			if (m_scnFile != null && Visible && Select)
			{
				SetSceneData(ref cb_data);
			}

			return (cb_data);
		}

		/// <summary>
		/// Applies clipboard or dropped data to this scene. It returns false and changes nothing
		/// when there is no file or the data belongs to another panel kind. Otherwise it snapshots
		/// the current values into undo_data before any write. It then copies each setting present
		/// in cb_data into the file and outlines each cell it applied. It returns true if at least
		/// one setting was applied, and only then redraws.
		/// </summary>
		public bool Import(SceneDataCB cb_data, ref SceneDataCB undo_data)
		{
			bool ret = false;

			// No undo snapshot is taken on this early exit, so undo_data is left exactly as the
			// caller passed it.
			if (m_scnFile == null)
			{
				return (false);
			}

			// cb_data is dereferenced here without a null test, so callers must pass a non-null
			// object.
			if (cb_data.Id != PanelId)
			{
				return (false);
			}

			//	Undo用に現在の値を保持
			SetSceneData(ref undo_data);

			// A clean control always becomes dirty, while a dirty control takes the source's flag.
			// For example, dirty here and cb_data.IsDirty false gives false, whose setter resets
			// every border to normal, and each applied cell below then also gets the normal brush.
			IsDirty = (IsDirty ? cb_data.IsDirty : true);

			//	スキン表示有効設定0
			{
				bool val = false;
				// Both halves must succeed. The bit is read from cb_data trying the masked group
				// then the absolute group, then written into the file trying the same two groups
				// in that order. If the read fails, the && skips the write entirely.
				if ((cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, 1, ref val) >= 0 ||
					 cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, 1, ref val) >= 0) &&
					(m_scnFile.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, 1, val) >= 0 ||
					 m_scnFile.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, 1, val) >= 0))
				{
					// Any one applied setting is enough for Import to report success and trigger
					// the redraw at the end.
					ret = true;
					// Applied cells get the compare brush only while the control is dirty. Cells
					// that were not applied keep whatever border they had.
					this.SkinDetail.BorderBrush = (IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg"));
				}
			}

			//	スキン表示有効設定1
			{
				bool val = false;
				// Channel 1's switch bit travels with the same read-then-write pattern, using bit
				// 0 of the channel switch address.
				if ((cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_SKIN_DETAIL_CH, 0, ref val) >= 0 ||
					 cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_SKIN_DETAIL_CH, 0, ref val) >= 0) &&
					(m_scnFile.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_SKIN_DETAIL_CH, 0, val) >= 0 ||
					 m_scnFile.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_SKIN_DETAIL_CH, 0, val) >= 0))
				{
					ret = true;
					this.SkinDetail1.BorderBrush = (IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg"));
				}
			}

			//	スキンレベル変更時レベルＨ選択時の基準画像データの検出レベルを設定１
			{
				short val = 0;
				// For analog values both the read and the write use only the absolute analog
				// group, and a value missing from cb_data is never written.
				if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_1_LEVEL, ref val) >= 0 &&
					m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_1_LEVEL, val) >= 0)
				{
					ret = true;
					this.Level1.BorderBrush = (IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg"));
				}
			}

			//	スキン表示変更時の基準画像の基準位相点を設定１
			{
				short val = 0;
				// Each setting is applied on its own, so a phase missing from the source leaves
				// the file's current phase unchanged while the other settings still apply.
				if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_1_PHASE, ref val) >= 0 &&
					m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_1_PHASE, val) >= 0)
				{
					ret = true;
					this.Phase1.BorderBrush = (IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg"));
				}
			}

			//	スキン表示時と非表示時の検出位相画素データの幅を設定１
			{
				short val = 0;
				if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_1_WIDTH, ref val) >= 0 &&
					m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_1_WIDTH, val) >= 0)
				{
					ret = true;
					this.Width1.BorderBrush = (IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg"));
				}
			}

			//	スキン彩度変更時レベルＨ選択時の基準画像データの彩度を設定１
			{
				short val = 0;
				if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_1_SATURATION, ref val) >= 0 &&
					m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_1_SATURATION, val) >= 0)
				{
					ret = true;
					this.Saturation1.BorderBrush = (IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg"));
				}
			}

			//	スキン表示有効設定2
			{
				bool val = false;
				// Channel 2's switch is bit 1 of the channel address, copied under the same
				// two-group rules.
				if ((cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_SKIN_DETAIL_CH, 1, ref val) >= 0 ||
					 cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_SKIN_DETAIL_CH, 1, ref val) >= 0) &&
					(m_scnFile.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_SKIN_DETAIL_CH, 1, val) >= 0 ||
					 m_scnFile.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_SKIN_DETAIL_CH, 1, val) >= 0))
				{
					ret = true;
					this.SkinDetail2.BorderBrush = (IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg"));
				}
			}

			//	スキンレベル変更時レベルＭ選択時の基準画像データの検出レベルを設定２
			{
				short val = 0;
				if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_2_LEVEL, ref val) >= 0 &&
					m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_2_LEVEL, val) >= 0)
				{
					ret = true;
					this.Level2.BorderBrush = (IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg"));
				}
			}

			//	スキン表示変更時の基準画像の基準位相点を設定２
			{
				short val = 0;
				if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_2_PHASE, ref val) >= 0 &&
					m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_2_PHASE, val) >= 0)
				{
					ret = true;
					this.Phase2.BorderBrush = (IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg"));
				}
			}

			//	スキン表示時と非表示時の検出位相画素データの幅を設定２
			{
				short val = 0;
				if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_2_WIDTH, ref val) >= 0 &&
					m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_2_WIDTH, val) >= 0)
				{
					ret = true;
					this.Width2.BorderBrush = (IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg"));
				}
			}

			//	スキン彩度変更時レベルＭ選択時の基準画像データの彩度を設定２
			{
				short val = 0;
				if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_2_SATURATION, ref val) >= 0 &&
					m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_2_SATURATION, val) >= 0)
				{
					ret = true;
					this.Saturation2.BorderBrush = (IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg"));
				}
			}

			//	スキン表示有効設定3
			{
				bool val = false;
				// Channel 3's switch is bit 2, following the same pattern as the other switches.
				if ((cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_SKIN_DETAIL_CH, 2, ref val) >= 0 ||
					 cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_SKIN_DETAIL_CH, 2, ref val) >= 0) &&
					(m_scnFile.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_SKIN_DETAIL_CH, 2, val) >= 0 ||
					 m_scnFile.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_SKIN_DETAIL_CH, 2, val) >= 0))
				{
					ret = true;
					this.SkinDetail3.BorderBrush = (IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg"));
				}
			}

			//	スキンレベル変更時レベルＬ選択時の基準画像データの検出レベルを設定３
			{
				short val = 0;
				if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_3_LEVEL, ref val) >= 0 &&
					m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_3_LEVEL, val) >= 0)
				{
					ret = true;
					this.Level3.BorderBrush = (IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg"));
				}
			}

			//	スキン表示変更時の基準画像の基準位相点を設定３
			{
				short val = 0;
				if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_3_PHASE, ref val) >= 0 &&
					m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_3_PHASE, val) >= 0)
				{
					ret = true;
					this.Phase3.BorderBrush = (IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg"));
				}
			}

			//	スキン表示時と非表示時の検出位相画素データの幅を設定３
			{
				short val = 0;
				if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_3_WIDTH, ref val) >= 0 &&
					m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_3_WIDTH, val) >= 0)
				{
					ret = true;
					this.Width3.BorderBrush = (IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg"));
				}
			}

			//	スキン彩度変更時レベルＬ選択時の基準画像データの彩度を設定３
			{
				short val = 0;
				if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_3_SATURATION, ref val) >= 0 &&
					m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_3_SATURATION, val) >= 0)
				{
					ret = true;
					this.Saturation3.BorderBrush = (IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg"));
				}
			}

			// Show re-reads the file rather than the imported raw values, so the cells show what
			// the file actually holds after the writes. When nothing was applied, the cells are
			// not redrawn.
			if (ret)
			{
				Show();
			}

			return (ret);
		}

		/// <summary>
		/// Colours each cell to compare this scene with a reference panel. The cast throws if ctrl
		/// is another panel type; a null ctrl stays null, and every cell then gets the default
		/// foreground. Each cell follows three cases: this panel is the reference, the cell's text
		/// differs from the reference, or it matches. Because the comparison uses displayed text,
		/// both panels must have run Show on their current files.
		/// </summary>
		public void CheckVariant(IMiniScene ctrl)
		{
			MsuMiniSceneSkinDetailControl targetCtrl = (MsuMiniSceneSkinDetailControl)ctrl;

			//	スキン表示有効設定0
			{
				// targetCtrl == this is a reference comparison, so it is true only on the panel
				// that was passed in as the reference.
				if (targetCtrl != null && targetCtrl == this)	//	ターゲットは自分
				{
					// The reference panel's own cells are drawn with the basis foreground on the
					// selected-cell background, so it stands out from the panels being compared.
					this.SkinDetail.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
					this.SkinDetail.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
				}
				else if (targetCtrl != null && (string)targetCtrl.SkinDetail.Content != (string)this.SkinDetail.Content)
				{
					// Both operands are typed string, so != compares values. For example,
					// reference "ON" against this panel's "OFF" selects the variant foreground,
					// while "ON" against "ON" falls through to the default brush.
					this.SkinDetail.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
					this.SkinDetail.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
				else
				{
					// Matching text, or no reference at all, restores the default foreground and
					// normal background, undoing any earlier variant colouring.
					this.SkinDetail.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
					this.SkinDetail.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
			}

			//	スキン表示有効設定1
			{
				if (targetCtrl != null && targetCtrl == this)	//	ターゲットは自分
				{
					// Every later cell block repeats the same three-way choice for its own label.
					// Each pair of labels is compared independently of the others.
					this.SkinDetail1.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
					this.SkinDetail1.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
				}
				else if (targetCtrl != null && (string)targetCtrl.SkinDetail1.Content != (string)this.SkinDetail1.Content)
				{
					this.SkinDetail1.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
					this.SkinDetail1.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
				else
				{
					this.SkinDetail1.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
					this.SkinDetail1.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
			}

			//	スキンレベル変更時レベルＨ選択時の基準画像データの検出レベルを設定１
			{
				if (targetCtrl != null && targetCtrl == this)	//	ターゲットは自分
				{
					this.Level1.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
					this.Level1.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
				}
				else if (targetCtrl != null && (string)targetCtrl.Level1.Content != (string)this.Level1.Content)
				{
					this.Level1.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
					this.Level1.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
				else
				{
					this.Level1.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
					this.Level1.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
			}

			//	スキン表示変更時の基準画像の基準位相点を設定１
			{
				if (targetCtrl != null && targetCtrl == this)	//	ターゲットは自分
				{
					this.Phase1.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
					this.Phase1.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
				}
				else if (targetCtrl != null && (string)targetCtrl.Phase1.Content != (string)this.Phase1.Content)
				{
					this.Phase1.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
					this.Phase1.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
				else
				{
					this.Phase1.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
					this.Phase1.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
			}

			//	スキン表示時と非表示時の検出位相画素データの幅を設定１
			{
				if (targetCtrl != null && targetCtrl == this)	//	ターゲットは自分
				{
					this.Width1.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
					this.Width1.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
				}
				else if (targetCtrl != null && (string)targetCtrl.Width1.Content != (string)this.Width1.Content)
				{
					this.Width1.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
					this.Width1.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
				else
				{
					this.Width1.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
					this.Width1.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
			}

			//	スキン彩度変更時レベルＨ選択時の基準画像データの彩度を設定１
			{
				if (targetCtrl != null && targetCtrl == this)	//	ターゲットは自分
				{
					this.Saturation1.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
					this.Saturation1.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
				}
				else if (targetCtrl != null && (string)targetCtrl.Saturation1.Content != (string)this.Saturation1.Content)
				{
					this.Saturation1.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
					this.Saturation1.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
				else
				{
					this.Saturation1.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
					this.Saturation1.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
			}

			//	スキン表示有効設定2
			{
				if (targetCtrl != null && targetCtrl == this)	//	ターゲットは自分
				{
					this.SkinDetail2.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
					this.SkinDetail2.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
				}
				else if (targetCtrl != null && (string)targetCtrl.SkinDetail2.Content != (string)this.SkinDetail2.Content)
				{
					this.SkinDetail2.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
					this.SkinDetail2.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
				else
				{
					this.SkinDetail2.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
					this.SkinDetail2.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
			}

			//	スキンレベル変更時レベルＭ選択時の基準画像データの検出レベルを設定２
			{
				if (targetCtrl != null && targetCtrl == this)	//	ターゲットは自分
				{
					this.Level2.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
					this.Level2.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
				}
				else if (targetCtrl != null && (string)targetCtrl.Level2.Content != (string)this.Level2.Content)
				{
					this.Level2.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
					this.Level2.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
				else
				{
					this.Level2.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
					this.Level2.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
			}

			//	スキン表示変更時の基準画像の基準位相点を設定２
			{
				if (targetCtrl != null && targetCtrl == this)	//	ターゲットは自分
				{
					this.Phase2.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
					this.Phase2.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
				}
				else if (targetCtrl != null && (string)targetCtrl.Phase2.Content != (string)this.Phase2.Content)
				{
					this.Phase2.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
					this.Phase2.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
				else
				{
					this.Phase2.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
					this.Phase2.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
			}

			//	スキン表示時と非表示時の検出位相画素データの幅を設定２
			{
				if (targetCtrl != null && targetCtrl == this)	//	ターゲットは自分
				{
					this.Width2.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
					this.Width2.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
				}
				else if (targetCtrl != null && (string)targetCtrl.Width2.Content != (string)this.Width2.Content)
				{
					this.Width2.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
					this.Width2.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
				else
				{
					this.Width2.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
					this.Width2.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
			}

			//	スキン彩度変更時レベルＭ選択時の基準画像データの彩度を設定２
			{
				if (targetCtrl != null && targetCtrl == this)	//	ターゲットは自分
				{
					this.Saturation2.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
					this.Saturation2.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
				}
				else if (targetCtrl != null && (string)targetCtrl.Saturation2.Content != (string)this.Saturation2.Content)
				{
					this.Saturation2.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
					this.Saturation2.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
				else
				{
					this.Saturation2.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
					this.Saturation2.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
			}

			//	スキン表示有効設定3
			{
				if (targetCtrl != null && targetCtrl == this)	//	ターゲットは自分
				{
					this.SkinDetail3.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
					this.SkinDetail3.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
				}
				else if (targetCtrl != null && (string)targetCtrl.SkinDetail3.Content != (string)this.SkinDetail3.Content)
				{
					this.SkinDetail3.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
					this.SkinDetail3.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
				else
				{
					this.SkinDetail3.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
					this.SkinDetail3.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
			}

			//	スキンレベル変更時レベルＬ選択時の基準画像データの検出レベルを設定３
			{
				if (targetCtrl != null && targetCtrl == this)	//	ターゲットは自分
				{
					this.Level3.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
					this.Level3.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
				}
				else if (targetCtrl != null && (string)targetCtrl.Level3.Content != (string)this.Level3.Content)
				{
					this.Level3.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
					this.Level3.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
				else
				{
					this.Level3.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
					this.Level3.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
			}

			//	スキン表示変更時の基準画像の基準位相点を設定３
			{
				if (targetCtrl != null && targetCtrl == this)	//	ターゲットは自分
				{
					this.Phase3.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
					this.Phase3.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
				}
				else if (targetCtrl != null && (string)targetCtrl.Phase3.Content != (string)this.Phase3.Content)
				{
					this.Phase3.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
					this.Phase3.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
				else
				{
					this.Phase3.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
					this.Phase3.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
			}

			//	スキン表示時と非表示時の検出位相画素データの幅を設定３
			{
				if (targetCtrl != null && targetCtrl == this)	//	ターゲットは自分
				{
					this.Width3.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
					this.Width3.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
				}
				else if (targetCtrl != null && (string)targetCtrl.Width3.Content != (string)this.Width3.Content)
				{
					this.Width3.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
					this.Width3.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
				else
				{
					this.Width3.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
					this.Width3.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
			}

			//	スキン彩度変更時レベルＬ選択時の基準画像データの彩度を設定３
			{
				if (targetCtrl != null && targetCtrl == this)	//	ターゲットは自分
				{
					this.Saturation3.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
					this.Saturation3.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
				}
				else if (targetCtrl != null && (string)targetCtrl.Saturation3.Content != (string)this.Saturation3.Content)
				{
					this.Saturation3.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
					this.Saturation3.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
				else
				{
					this.Saturation3.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
					this.Saturation3.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
			}


			//	ボーダーライン
			if (targetCtrl != null && targetCtrl == this)
			{
				// On the reference panel all sixteen borders take the compare brush, whatever its
				// dirty state.
				this.SkinDetail.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				this.SkinDetail1.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				this.Level1.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				this.Phase1.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				this.Width1.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				this.Saturation1.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				this.SkinDetail2.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				this.Level2.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				this.Phase2.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				this.Width2.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				this.Saturation2.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				this.SkinDetail3.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				this.Level3.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				this.Phase3.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				this.Width3.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
				this.Saturation3.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
			}
			else
			{
				// On other panels, only a dirty panel outlines cells, and only the cells that show
				// a value. A cell left empty by a missing setting keeps the normal border.
				if (IsDirty)
				{
					// The content is cast to string before the test, and null content counts as
					// empty just like "".
					this.SkinDetail.BorderBrush = (!string.IsNullOrEmpty((string)this.SkinDetail.Content) ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg"));
					this.SkinDetail1.BorderBrush = (!string.IsNullOrEmpty((string)this.SkinDetail1.Content) ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg"));
					this.Level1.BorderBrush = (!string.IsNullOrEmpty((string)this.Level1.Content) ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg"));
					this.Phase1.BorderBrush = (!string.IsNullOrEmpty((string)this.Phase1.Content) ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg"));
					this.Width1.BorderBrush = (!string.IsNullOrEmpty((string)this.Width1.Content) ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg"));
					this.Saturation1.BorderBrush = (!string.IsNullOrEmpty((string)this.Saturation1.Content) ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg"));
					this.SkinDetail2.BorderBrush = (!string.IsNullOrEmpty((string)this.SkinDetail2.Content) ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg"));
					this.Level2.BorderBrush = (!string.IsNullOrEmpty((string)this.Level2.Content) ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg"));
					this.Phase2.BorderBrush = (!string.IsNullOrEmpty((string)this.Phase2.Content) ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg"));
					this.Width2.BorderBrush = (!string.IsNullOrEmpty((string)this.Width2.Content) ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg"));
					this.Saturation2.BorderBrush = (!string.IsNullOrEmpty((string)this.Saturation2.Content) ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg"));
					this.SkinDetail3.BorderBrush = (!string.IsNullOrEmpty((string)this.SkinDetail3.Content) ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg"));
					this.Level3.BorderBrush = (!string.IsNullOrEmpty((string)this.Level3.Content) ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg"));
					this.Phase3.BorderBrush = (!string.IsNullOrEmpty((string)this.Phase3.Content) ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg"));
					this.Width3.BorderBrush = (!string.IsNullOrEmpty((string)this.Width3.Content) ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg"));
					this.Saturation3.BorderBrush = (!string.IsNullOrEmpty((string)this.Saturation3.Content) ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg"));
				}
				else
				{
					// A clean panel that is not the reference gets plain borders on every cell.
					// This matches what clearing IsDirty sets.
					this.SkinDetail.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					this.SkinDetail1.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					this.Level1.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					this.Phase1.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					this.Width1.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					this.Saturation1.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					this.SkinDetail2.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					this.Level2.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					this.Phase2.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					this.Width2.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					this.Saturation2.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					this.SkinDetail3.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					this.Level3.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					this.Phase3.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					this.Width3.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
					this.Saturation3.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
			}

		}

		#endregion


		/// <summary>
		/// InitializeComponent creates the named cells and the outer border from the XAML. It must
		/// run before Scene, Select or IsDirty is set, because their setters touch those elements.
		/// </summary>
		public MsuMiniSceneSkinDetailControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Snapshots the file's skin-detail commands into a SceneDataCB for Export and for Import's
		/// undo copy. For each setting it fetches the whole command record, trying the masked and
		/// then the absolute group for switches and only the absolute group for analog values.
		/// Settings that are not found are skipped. m_scnFile must be non-null, and cb_data is
		/// always replaced, by an empty array at worst.
		/// </summary>
		private void SetSceneData(ref SceneDataCB cb_data)
		{
			List<SceneData> slist = new List<SceneData>();
			// scn is reused as the output holder for every lookup. Each hit is wrapped in a new
			// SceneData built from it before the next lookup runs.
			SceneData scn = null;

			//	スキン表示有効設定0
			if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, ref scn) >= 0 ||
				m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, ref scn) >= 0)
			{
				// The switch entry is fetched by command address, not by bit. What is stored is
				// therefore the command record as the file holds it.
				slist.Add(new SceneData(scn));
			}

			//	スキン表示有効設定1
			if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_SKIN_DETAIL_CH, ref scn) >= 0 ||
				m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_SKIN_DETAIL_CH, ref scn) >= 0)
			{
				slist.Add(new SceneData(scn));
			}

			//	スキンレベル変更時レベルＨ選択時の基準画像データの検出レベルを設定１
			if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_1_LEVEL, ref scn) >= 0)
			{
				// Analog entries use the absolute analog group only, matching how Show and Import
				// read them.
				slist.Add(new SceneData(scn));
			}

			//	スキン表示変更時の基準画像の基準位相点を設定１
			if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_1_PHASE, ref scn) >= 0)
			{
				slist.Add(new SceneData(scn));
			}

			//	スキン表示時と非表示時の検出位相画素データの幅を設定１
			if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_1_WIDTH, ref scn) >= 0)
			{
				slist.Add(new SceneData(scn));
			}

			//	スキン彩度変更時レベルＨ選択時の基準画像データの彩度を設定１
			if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_1_SATURATION, ref scn) >= 0)
			{
				slist.Add(new SceneData(scn));
			}

			//	スキン表示有効設定2
			if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_SKIN_DETAIL_CH, ref scn) >= 0 ||
				m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_SKIN_DETAIL_CH, ref scn) >= 0)
			{
				slist.Add(new SceneData(scn));
			}

			//	スキンレベル変更時レベルＭ選択時の基準画像データの検出レベルを設定２
			if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_2_LEVEL, ref scn) >= 0)
			{
				slist.Add(new SceneData(scn));
			}

			//	スキン表示変更時の基準画像の基準位相点を設定２
			if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_2_PHASE, ref scn) >= 0)
			{
				slist.Add(new SceneData(scn));
			}

			//	スキン表示時と非表示時の検出位相画素データの幅を設定２
			if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_2_WIDTH, ref scn) >= 0)
			{
				slist.Add(new SceneData(scn));
			}

			//	スキン彩度変更時レベルＭ選択時の基準画像データの彩度を設定２
			if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_2_SATURATION, ref scn) >= 0)
			{
				slist.Add(new SceneData(scn));
			}

			//	スキン表示有効設定3
			if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_SKIN_DETAIL_CH, ref scn) >= 0 ||
				m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_SKIN_DETAIL_CH, ref scn) >= 0)
			{
				slist.Add(new SceneData(scn));
			}

			//	スキンレベル変更時レベルＬ選択時の基準画像データの検出レベルを設定３
			if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_3_LEVEL, ref scn) >= 0)
			{
				slist.Add(new SceneData(scn));
			}

			//	スキン表示変更時の基準画像の基準位相点を設定３
			if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_3_PHASE, ref scn) >= 0)
			{
				slist.Add(new SceneData(scn));
			}

			//	スキン表示時と非表示時の検出位相画素データの幅を設定３
			if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_3_WIDTH, ref scn) >= 0)
			{
				slist.Add(new SceneData(scn));
			}

			//	スキン彩度変更時レベルＬ選択時の基準画像データの彩度を設定３
			if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_3_SATURATION, ref scn) >= 0)
			{
				slist.Add(new SceneData(scn));
			}
			// The PanelId tag lets a receiving panel's Import reject data taken from a panel of
			// another kind.
			cb_data = new SceneDataCB(PanelId, slist.ToArray());
			// Carries the source's dirty flag so the receiving Import can apply its rule: clean
			// stays dirty, dirty takes this flag.
			cb_data.IsDirty = IsDirty;
		}

		/// <summary>
		/// Passes the Shift and Control states along with this control to the click handler, and
		/// does nothing when no handler is set.
		/// </summary>
		private void FireClicked(bool shift, bool ctrl)
		{
			if (m_clicked != null)
			{
				m_clicked(this, shift, ctrl);
			}
		}

		/// <summary>
		/// Raises the drag handler with this control as the source. The mouse-move handler calls it
		/// at most once per press.
		/// </summary>
		private void FireDraged()
		{
			if (m_draged != null)
			{
				m_draged(this);
			}
		}

		/// <summary>
		/// Hands the dropped data object to the host's drop handler unchanged. Deciding whether to
		/// import it is left to that handler.
		/// </summary>
		private void FireDroped(IDataObject data)
		{
			if (m_droped != null)
			{
				m_droped(this, data);
			}
		}

		#region ドラッグ&ドロップ用

		/// <summary>
		/// Armed on each left press and cleared once the pointer passes the drag threshold. While
		/// the button stays down, the drag callback therefore fires at most once per press.
		/// </summary>
		private bool DragStarted
		{
			get;
			set;
		}

		/// <summary>
		/// Press position relative to this control. Later moves measure their distance from it, in
		/// the same coordinates.
		/// </summary>
		private Point DragStartPos
		{
			get;
			set;
		}

		/// <summary>
		/// True when the press itself raised the click because the control was unselected. Mouse-up
		/// reads it so the same press does not raise a second click.
		/// </summary>
		private bool DragStartSelected
		{
			get;
			set;
		}

		#endregion

		/// <summary>
		/// Arms drag detection and records where the press happened. An unselected control raises
		/// the click at once so it becomes selected before any drag starts. The event is marked
		/// handled so the inner cells do not act on the press.
		/// </summary>
		private void UserControl_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			DragStarted = true;
			DragStartPos = e.GetPosition(this);
			DragStartSelected = false;

			// Worked case: on an unselected control the click fires on press and DragStartSelected
			// becomes true, so release does nothing. On a selected control no click fires on
			// press, and release fires it instead.
			if (!Select)
			{
				// The modifier states are sampled from the keyboard when the event runs, not taken
				// from the mouse event.
				bool shift = ((System.Windows.Input.Keyboard.Modifiers & System.Windows.Input.ModifierKeys.Shift) != 0);
				bool ctrl = ((System.Windows.Input.Keyboard.Modifiers & System.Windows.Input.ModifierKeys.Control) != 0);

				FireClicked(shift, ctrl);
				DragStartSelected = true;
			}

			e.Handled = true;
		}

		private void UserControl_PreviewMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			// Fires the deferred click for a press on an already selected control. It is marked
			// handled only when it actually fires.
			if (!DragStartSelected)
			{
				bool shift = ((System.Windows.Input.Keyboard.Modifiers & System.Windows.Input.ModifierKeys.Shift) != 0);
				bool ctrl = ((System.Windows.Input.Keyboard.Modifiers & System.Windows.Input.ModifierKeys.Control) != 0);

				FireClicked(shift, ctrl);
				e.Handled = true;
			}
		}

		/// <summary>
		/// Starts a drag once the pointer moves strictly beyond the system minimum drag distance on
		/// either axis while armed and with the left button down. With a 4-pixel minimum, for
		/// example, a 5-pixel horizontal move fires, while 3 pixels on both axes does not.
		/// </summary>
		private void UserControl_PreviewMouseMove(object sender, System.Windows.Input.MouseEventArgs e)
		{
			if (DragStarted && e.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
			{
				Point p = e.GetPosition(this);

				if ((Math.Abs(p.X - DragStartPos.X) > SystemParameters.MinimumHorizontalDragDistance) ||
					(Math.Abs(p.Y - DragStartPos.Y) > SystemParameters.MinimumVerticalDragDistance))
				{
					// Disarming before firing keeps further moves in the same press from starting
					// another drag. DragStarted is not cleared on release, but the pressed-button
					// test stops moves after release from firing.
					DragStarted = false;
					FireDraged();
					e.Handled = true;
				}
			}
		}

		/// <summary>
		/// Accepts a drag as a copy only when the data carries the scene-data format, and otherwise
		/// shows no drop. Either way the event is marked handled, so inner elements do not choose
		/// the effect.
		/// </summary>
		private void UserControl_PreviewDragOver(object sender, DragEventArgs e)
		{
			IDataObject dao = e.Data;
			// GetDataFormat looks up or registers the format by name, so the drag source must use
			// exactly this name for the check to succeed.
			DataFormat target = DataFormats.GetDataFormat("PC-MSU SceneData");
			if (dao != null && dao.GetDataPresent(target.Name))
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
		/// Forwards every drop to the host without checking the format again. The host's drop
		/// handler decides what to do with the data.
		/// </summary>
		private void UserControl_PreviewDrop(object sender, DragEventArgs e)
		{
			IDataObject dao = e.Data;

			FireDroped(dao);
			e.Handled = true;
		}

	}
}
