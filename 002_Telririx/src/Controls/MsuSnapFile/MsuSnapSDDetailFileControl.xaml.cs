/*
 * Shows a block of detail settings held in a snap file: one on/off switch bit and nine analog
 * values, each drawn into a label cell with a rectangle border. Show reads the current SnfValue
 * into the labels. Import copies the same ten values from clipboard or drag data into the file.
 * Before copying, it saves the old values as undo data through SetSnapData, and after copying it
 * redraws. Export packs the values only for a visible, selected control. SetBasis and CheckVariant
 * colour cells against a basis control of the same type. The mouse handlers turn press, move,
 * release and drop into the click, drag and drop callbacks that the owner registers.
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
using System.Windows.Shapes;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Controls.MsuSnapFile
{
	using CameraFile = Telririx.Common.CameraFile;
	using MiniSnapIF = Telririx.Common.MiniSnapIF;
	using CnaShortValue = Telririx.Common.CnaClassLibrary.CnaShortValue;
	using MsuConverter = Telririx.Common.MsuConverter;

	/// <summary>
	/// MsuSnapDetaFileControl.xaml の相互作用ロジック
	/// </summary>
	public partial class MsuSnapSDDetailFileControl : UserControl, MiniSnapIF.IMiniSnap
	{
		// ----------------------------------------------------------------
		//  メンバー変数
		// ----------------------------------------------------------------
		#region メンバー変数

		private int m_index = -1;
		/// <summary>
		/// Snap file behind every cell. While it is null, Show leaves all cells empty, Import
		/// returns false and Export returns null.
		/// </summary>
		private CameraFile.SnapFile m_snfValue = null;
		/// <summary>
		/// Backs Select. Export only packs data while this is true.
		/// </summary>
		private bool m_select = false;
		/// <summary>
		/// Backs IsDirty. While true, _SetBasis keeps the highlighted stroke on non-basis cells
		/// instead of the normal one.
		/// </summary>
		private bool m_dirty = false;

		#endregion

		// ----------------------------------------------------------------
		//  イベント
		// ----------------------------------------------------------------
		#region イベント

		private event MiniSnapIF.ClickDelegate m_clicked = null;        ///< クリックされた
		private event MiniSnapIF.DragDelegate m_draged = null;          ///< ドラッグされた
		private event MiniSnapIF.DropDelegate m_droped = null;          ///< ドロップされた

		#endregion

		#region マウスイベント管理用メンバー変数

		/// <summary>
		/// Set on left press and cleared once the pointer moves past the drag threshold, so
		/// FireDraged runs at most once per press.
		/// </summary>
		private bool DragStarted
		{
			get; set;
		}
		/// <summary>
		/// Press position relative to this control, compared in UserControl_PreviewMouseMove to
		/// detect a drag.
		/// </summary>
		private Point DragStartPos
		{
			get; set;
		}
		/// <summary>
		/// True when the press itself fired the click because the control was unselected, so the
		/// release does not fire a second click.
		/// </summary>
		private bool DragStartSelected
		{
			get; set;
		}

		#endregion


		/// ---------------------------------------------------------------- <summary>
		/// コンストラクタ
		/// </summary>
		public MsuSnapSDDetailFileControl()
		{
			// Creates the named labels and rectangles that Show, Select, IsDirty and _SetBasis
			// write to, so it must run before any of them.
			InitializeComponent();

		}

		/// ---------------------------------------------------------------- <summary>
		/// プロパティ
		/// </summary>
		public MiniSnapIF.MiniSnapId PanelId { get { return MiniSnapIF.MiniSnapId.PI_SNAP_SD_DETAIL; } }
		public int Index { get { return m_index; } set { m_index = value; } }
		/// <summary>
		/// Assigning a file redraws at once through Show; assigning null blanks every cell.
		/// </summary>
		public CameraFile.SnapFile SnfValue { get { return m_snfValue; } set { m_snfValue = value; Show(); } }
		/// <summary>
		/// Hiding uses Collapsed, so the control also gives up its layout space; Export skips
		/// hidden controls.
		/// </summary>
		public bool Visible { get { return Visibility == Visibility.Visible ? true : false; } set { if (value) { Visibility = Visibility.Visible; } else { Visibility = Visibility.Collapsed; } } }
		/// <summary>
		/// Selection is shown only by the stroke of rctSelect; FindResource throws if the brush key
		/// is not in application resources.
		/// </summary>
		public bool Select { get { return m_select; } set { m_select = value; if (m_select) { rctSelect.Stroke = (SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneSelect"); } else { rctSelect.Stroke = null; } } }
		/// <summary>
		/// Written by SetBasis for the whole control; when true, _CheckVariant leaves this
		/// control's label colours alone.
		/// </summary>
		public bool Basis { get; set; }
		/// <summary>
		/// Clearing the flag resets the stroke of all ten value rectangles to the normal cell
		/// brush. Setting it true changes nothing until the next _SetBasis call.
		/// </summary>
		public bool IsDirty { get { return m_dirty; } set { m_dirty = value; if (!m_dirty) { rctSdDetailOn.Stroke = (Brush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg"); rctLevel.Stroke = (Brush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg"); rctLimiter.Stroke = (Brush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg"); rctWLimiter.Stroke = (Brush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg"); rctBLimiter.Stroke = (Brush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg"); rctCrispening.Stroke = (Brush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg"); rctLevelDep.Stroke = (Brush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg"); rctHvRatio.Stroke = (Brush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg"); rctFrequency.Stroke = (Brush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg"); rctDtlComb.Stroke = (Brush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg"); } } }
		public bool Editable { get { return true; } }

		/// <summary>
		/// Each setter stores one handler with plain assignment, so a later call replaces the
		/// earlier handler rather than adding to it.
		/// </summary>
		public void SetClickCallback(MiniSnapIF.ClickDelegate Clicked) { m_clicked = Clicked; }
		public void SetDragCallback(MiniSnapIF.DragDelegate Draged) { m_draged = Draged; }
		public void SetDropCallback(MiniSnapIF.DropDelegate Droped) { m_droped = Droped; }
		public FrameworkElement GetControlUI()
		{
			return this;
		}

		/// <summary>
		/// Rebuilds every cell from SnfValue and always returns true; each missing value shows as
		/// empty text, not as an error.
		/// </summary>
		public bool Show()
		{
			if (SnfValue != null)
			{
				bool src_sd = false;
				// Bit 6 of the switch address is read from the masked switch group first and from
				// the absolute group only if that fails. The cell shows ON or OFF, and empty text
				// when neither group holds the address.
				if (SnfValue.GetBitCommandData((byte)CommandGroups.CCU_SWITCH_WITH_MASK, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_02, 6, ref src_sd) >= 0 ||
					SnfValue.GetBitCommandData((byte)CommandGroups.CCU_SWITCH_ABS, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_02, 6, ref src_sd) >= 0)
				{
					{
						if (src_sd)
						{
							SdDetailOn.Content = "ON";
						}
						else
						{
							SdDetailOn.Content = "OFF";
						}
					}
				}
				else
				{
					SdDetailOn.Content = "";
				}
			}
			else
			{
				SdDetailOn.Content = "";
			}

			{
				// Each analog cell follows the same pattern: read a short from the absolute analog
				// group at a fixed address, wrap it as a valid CnaShortValue and format it with
				// ShortToNormalPaintDataConverter. Address 219 fills Level.
				short snp = 0;
				if (SnfValue != null &&
					SnfValue.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 219, ref snp) >= 0)
				{
					CnaShortValue adrs = new CnaShortValue();
					adrs.m_valid = true;
					adrs.m_value = snp;
					MsuConverter.ShortToNormalPaintDataConverter converter = new MsuConverter.ShortToNormalPaintDataConverter();
					this.Level.Content = (string)converter.Convert(adrs, null, null, null);
				}
				else
				{
					this.Level.Content = "";
				}
			}

			{
				// Address 140 fills Limiter in the same way; a missing address gives empty text.
				short snp = 0;
				if (SnfValue != null &&
					SnfValue.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 140, ref snp) >= 0)
				{
					CnaShortValue adrs = new CnaShortValue();
					adrs.m_valid = true;
					adrs.m_value = snp;
					MsuConverter.ShortToNormalPaintDataConverter converter = new MsuConverter.ShortToNormalPaintDataConverter();
					this.Limiter.Content = (string)converter.Convert(adrs, null, null, null);
				}
				else
				{
					Limiter.Content = "";
				}
			}

			{
				// Address 141 fills WLimiter.
				short snp = 0;
				if (SnfValue != null &&
					SnfValue.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 141, ref snp) >= 0)
				{
					CnaShortValue adrs = new CnaShortValue();
					adrs.m_valid = true;
					adrs.m_value = snp;
					MsuConverter.ShortToNormalPaintDataConverter converter = new MsuConverter.ShortToNormalPaintDataConverter();
					this.WLimiter.Content = (string)converter.Convert(adrs, null, null, null);
				}
				else
				{
					WLimiter.Content = "";
				}
			}
			{
				// Address 142 fills BLimiter.
				short snp = 0;
				if (SnfValue != null &&
					SnfValue.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 142, ref snp) >= 0)
				{
					CnaShortValue adrs = new CnaShortValue();
					adrs.m_valid = true;
					adrs.m_value = snp;
					MsuConverter.ShortToNormalPaintDataConverter converter = new MsuConverter.ShortToNormalPaintDataConverter();
					this.BLimiter.Content = (string)converter.Convert(adrs, null, null, null);
				}
				else
				{
					BLimiter.Content = "";
				}
			}
			{
				// Address 220 fills Crispening.
				short snp = 0;
				if (SnfValue != null &&
					SnfValue.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 220, ref snp) >= 0)
				{
					CnaShortValue adrs = new CnaShortValue();
					adrs.m_valid = true;
					adrs.m_value = snp;
					MsuConverter.ShortToNormalPaintDataConverter converter = new MsuConverter.ShortToNormalPaintDataConverter();
					this.Crispening.Content = (string)converter.Convert(adrs, null, null, null);
				}
				else
				{
					Crispening.Content = "";
				}
			}
			{
				// Address 224 fills LevelDep.
				short snp = 0;
				if (SnfValue != null &&
					SnfValue.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 224, ref snp) >= 0)
				{
					CnaShortValue adrs = new CnaShortValue();
					adrs.m_valid = true;
					adrs.m_value = snp;
					MsuConverter.ShortToNormalPaintDataConverter converter = new MsuConverter.ShortToNormalPaintDataConverter();
					this.LevelDep.Content = (string)converter.Convert(adrs, null, null, null);
				}
				else
				{
					LevelDep.Content = "";
				}
			}
			{
				// Address 222 fills HvRatio.
				short snp = 0;
				if (SnfValue != null &&
					SnfValue.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 222, ref snp) >= 0)
				{
					CnaShortValue adrs = new CnaShortValue();
					adrs.m_valid = true;
					adrs.m_value = snp;
					MsuConverter.ShortToNormalPaintDataConverter converter = new MsuConverter.ShortToNormalPaintDataConverter();
					this.HvRatio.Content = (string)converter.Convert(adrs, null, null, null);
				}
				else
				{
					HvRatio.Content = "";
				}
			}
			{
				// Address 223 fills Frequency.
				short snp = 0;
				if (SnfValue != null &&
					SnfValue.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 223, ref snp) >= 0)
				{
					CnaShortValue adrs = new CnaShortValue();
					adrs.m_valid = true;
					adrs.m_value = snp;
					MsuConverter.ShortToNormalPaintDataConverter converter = new MsuConverter.ShortToNormalPaintDataConverter();
					this.Frequency.Content = (string)converter.Convert(adrs, null, null, null);
				}
				else
				{
					Frequency.Content = "";
				}
			}
			{
				// Address 176 fills DtlComb, the last of the nine analog cells.
				short snp = 0;
				if (SnfValue != null &&
					SnfValue.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 176, ref snp) >= 0)
				{
					CnaShortValue adrs = new CnaShortValue();
					adrs.m_valid = true;
					adrs.m_value = snp;
					MsuConverter.ShortToNormalPaintDataConverter converter = new MsuConverter.ShortToNormalPaintDataConverter();
					this.DtlComb.Content = (string)converter.Convert(adrs, null, null, null);
				}
				else
				{
					DtlComb.Content = "";
				}
			}
			
			return true;
		}

		/// <summary>
		/// Returns null unless a file is present and the control is both visible and selected, so
		/// callers must expect null for unselected controls.
		/// </summary>
		public MiniSnapIF.SnapDataCB Export()
		{
			// 選択中のみを出力対象とする
			MiniSnapIF.SnapDataCB cb_data = null;
			if (SnfValue != null && Visible && Select)
			{
				SetSnapData(ref cb_data);
			}
			return cb_data;
		}

		/// <summary>
		/// Requires a non-null cb_data, since its Id is read before any other check. Data tagged
		/// for another panel type is rejected with false and leaves undo_data untouched.
		/// </summary>
		public bool Import(MiniSnapIF.SnapDataCB cb_data, ref MiniSnapIF.SnapDataCB undo_data)
		{
			if (SnfValue == null) return false;
			if (cb_data.Id != PanelId) return false;

			// Undo用データ取得
			SetSnapData(ref undo_data);

			// スナップファイルへ書き込み
			IsDirty = IsDirty ? cb_data.IsDirty : true;
			// At this point undo_data already holds the values from before the write, even if
			// nothing below succeeds. The dirty rule works like this: a clean control always
			// becomes dirty, while a dirty control takes over cb_data.IsDirty, so dirty data
			// imported onto a dirty control keeps it dirty and clean data clears it.
			bool ret = false;
			{
				bool src_sd = false;
				// The bit is looked up in cb_data in either switch group and written to the file,
				// trying the masked group first. Success highlights cell 0.
				if (cb_data.GetBitCommandData((byte)CommandGroups.CCU_SWITCH_WITH_MASK, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_02, 6, ref src_sd) >= 0 ||
					cb_data.GetBitCommandData((byte)CommandGroups.CCU_SWITCH_ABS, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_02, 6, ref src_sd) >= 0)
				{
					if (SnfValue.SetBitCommandData((byte)CommandGroups.CCU_SWITCH_WITH_MASK, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_02, 6, src_sd) >= 0 ||
						SnfValue.SetBitCommandData((byte)CommandGroups.CCU_SWITCH_ABS, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_02, 6, src_sd) >= 0)
					{
						ret = true;
						SetBasis(Basis, 0);
					}
				}
			}
			{
				short snp = 0;
				// Each analog value is copied only when the source holds the address and the file
				// accepts the write. Success highlights the matching cell through SetBasis, using
				// the indices 1 to 9 in display order.
				if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 219, ref snp) >= 0 &&
					SnfValue.SetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 219, snp) >= 0)
				{
					ret = true;
					SetBasis(Basis, 1);
				}
			}

			{
				short snp = 0;
				if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 140, ref snp) >= 0 &&
					SnfValue.SetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 140, snp) >= 0)
				{
					ret = true;
					SetBasis(Basis, 2);
				}
			}

			{
				short snp = 0;
				if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 141, ref snp) >= 0 &&
					SnfValue.SetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 141, snp) >= 0)
				{
					ret = true;
					SetBasis(Basis, 3);
				}
			}

			{
				short snp = 0;
				if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 142, ref snp) >= 0 &&
					SnfValue.SetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 142, snp) >= 0)
				{
					ret = true;
					SetBasis(Basis, 4);
				}
			}

			{
				short snp = 0;
				if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 220, ref snp) >= 0 &&
					SnfValue.SetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 220, snp) >= 0)
				{
					ret = true;
					SetBasis(Basis, 5);
				}
			}

			{
				short snp = 0;
				if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 224, ref snp) >= 0 &&
					SnfValue.SetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 224, snp) >= 0)
				{
					ret = true;
					SetBasis(Basis, 6);
				}
			}

			{
				short snp = 0;
				if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 222, ref snp) >= 0 &&
					SnfValue.SetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 222, snp) >= 0)
				{
					ret = true;
					SetBasis(Basis, 7);
				}
			}

			{
				short snp = 0;
				if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 223, ref snp) >= 0 &&
					SnfValue.SetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 223, snp) >= 0)
				{
					ret = true;
					SetBasis(Basis, 8);
				}
			}

			{
				short snp = 0;
				if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 176, ref snp) >= 0 &&
					SnfValue.SetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 176, snp) >= 0)
				{
					ret = true;
					SetBasis(Basis, 9);
				}
			}
			// Redraws only when at least one value was written; the return value reports whether
			// anything was copied.
			if (ret)
			{
				Show();
			}
			return ret;
		}

		/// <summary>
		/// Stores isBasis for the whole control even when index is out of range. Indices 0 to 9
		/// select the same label and rectangle order that Show fills; any other index returns false
		/// without changing colours.
		/// </summary>
		public bool SetBasis(bool isBasis, int index)
		{
			Basis = isBasis;
			if (index == 0)
			{
				_SetBasis(isBasis, SdDetailOn, rctSdDetailOn);
				return true;
			}
			if (index == 1)
			{
				_SetBasis(isBasis, Level, rctLevel);
				return true;
			}
			if (index == 2)
			{
				_SetBasis(isBasis, Limiter, rctLimiter);
				return true;
			}
			if (index == 3)
			{
				_SetBasis(isBasis, WLimiter, rctWLimiter);
				return true;
			}
			if (index == 4)
			{
				_SetBasis(isBasis, BLimiter, rctBLimiter);
				return true;
			}
			if (index == 5)
			{
				_SetBasis(isBasis, Crispening, rctCrispening);
				return true;
			}
			if (index == 6)
			{
				_SetBasis(isBasis, LevelDep, rctLevelDep);
				return true;
			}
			if (index == 7)
			{
				_SetBasis(isBasis, HvRatio, rctHvRatio);
				return true;
			}
			if (index == 8)
			{
				_SetBasis(isBasis, Frequency, rctFrequency);
				return true;
			}
			if (index == 9)
			{
				_SetBasis(isBasis, DtlComb, rctDtlComb);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Uses Dispatcher.Invoke so it can be called off the UI thread; the call blocks until the
		/// UI thread runs the change. A basis cell gets the highlighted stroke plus the selected
		/// background and basis foreground. A non-basis cell gets a stroke chosen by IsDirty and a
		/// normal background, but its foreground is left for _CheckVariant to set.
		/// </summary>
		private void _SetBasis(bool isBasis, Label lbl, Rectangle rct)
		{
			if (isBasis)
			{
				Dispatcher.Invoke(new Action(() => {
					rct.Stroke = (Brush)System.Windows.Application.Current.FindResource("brushSceneComp");
					lbl.Background = (SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneSelectCellBg");
					lbl.Foreground = (SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneBasis");
				}));
			}
			else
			{
				Dispatcher.Invoke(new Action(() => {
					if (IsDirty)
					{
						rct.Stroke = (Brush)System.Windows.Application.Current.FindResource("brushSceneComp");
					}
					else
					{
						rct.Stroke = (Brush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
					}
					lbl.Background = (SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
				}));
			}
		}

		/// <summary>
		/// The cast throws if ctrl is another IMiniSnap type. A null ctrl passes null labels, which
		/// resets this control's foreground. The result is true for indices 0 to 9 and false
		/// otherwise.
		/// </summary>
		public bool CheckVariant(MiniSnapIF.IMiniSnap ctrl, int index)
		{
			var p = (MsuSnapSDDetailFileControl)ctrl;
			if (index == 0)
			{
				_CheckVariant(p?.SdDetailOn, SdDetailOn);
				return true;
			}
			if (index == 1)
			{
				_CheckVariant(p?.Level, Level);
				return true;
			}
			if (index == 2)
			{
				_CheckVariant(p?.Limiter, Limiter);
				return true;
			}
			if (index == 3)
			{
				_CheckVariant(p?.WLimiter, WLimiter);
				return true;
			}
			if (index == 4)
			{
				_CheckVariant(p?.BLimiter, BLimiter);
				return true;
			}
			if (index == 5)
			{
				_CheckVariant(p?.Crispening, Crispening);
				return true;
			}
			if (index == 6)
			{
				_CheckVariant(p?.LevelDep, LevelDep);
				return true;
			}
			if (index == 7)
			{
				_CheckVariant(p?.HvRatio, HvRatio);
				return true;
			}
			if (index == 8)
			{
				_CheckVariant(p?.Frequency, Frequency);
				return true;
			}
			if (index == 9)
			{
				_CheckVariant(p?.DtlComb, DtlComb);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Compares the displayed text of one cell with the basis control's matching cell. For
		/// example, "OFF" against "ON" gets the variant brush, while two empty cells count as equal
		/// and get the normal foreground. Nothing happens when this control is the basis or when
		/// the two labels are the same instance.
		/// </summary>
		private void _CheckVariant(Label basisLbl, Label thisLbl)
		{
			if (Basis)
			{
				return;
			}
			if (basisLbl != null)
			{
				if (basisLbl != thisLbl)
				{
					Dispatcher.Invoke(new Action(() => {
						if ((string)basisLbl.Content != (string)thisLbl.Content)
						{
							thisLbl.Foreground = (SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneVariant");
						}
						else
						{
							thisLbl.Foreground = (SolidColorBrush)System.Windows.Application.Current.FindResource("brushForeground");
						}
					}));
				}
			}
			else
			{
				Dispatcher.Invoke(new Action(() => {
					thisLbl.Foreground = (SolidColorBrush)System.Windows.Application.Current.FindResource("brushForeground");
				}));
			}
		}

		/// <summary>
		/// Gathers copies of the stored entries for the ten addresses; an address the file lacks is
		/// simply left out, so the array can be shorter than ten or empty. The src variable is
		/// reused across lookups and copied before each add. The result carries this control's
		/// dirty flag, and the method assumes SnfValue is not null, which both callers check.
		/// </summary>
		private void SetSnapData(ref MiniSnapIF.SnapDataCB cb_data)
		{
			List<CameraFile.SnapData> range = new List<CameraFile.SnapData>();
			CameraFile.SnapData src = null;
			if (SnfValue.GetCommandData((byte)CommandGroups.CCU_SWITCH_WITH_MASK, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_02, ref src) >= 0 ||
				SnfValue.GetCommandData((byte)CommandGroups.CCU_SWITCH_ABS, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_02, ref src) >= 0)
			{
				range.Add(new CameraFile.SnapData(src));
			}

			if (SnfValue.GetCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 219, ref src) >= 0)
			{
				range.Add(new CameraFile.SnapData(src));
			}
			if (SnfValue.GetCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 140, ref src) >= 0)
			{
				range.Add(new CameraFile.SnapData(src));
			}
			if (SnfValue.GetCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 141, ref src) >= 0)
			{
				range.Add(new CameraFile.SnapData(src));
			}
			if (SnfValue.GetCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 142, ref src) >= 0)
			{
				range.Add(new CameraFile.SnapData(src));
			}
			if (SnfValue.GetCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 220, ref src) >= 0)
			{
				range.Add(new CameraFile.SnapData(src));
			}
			if (SnfValue.GetCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 223, ref src) >= 0)
			{
				range.Add(new CameraFile.SnapData(src));
			}
			if (SnfValue.GetCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 222, ref src) >= 0)
			{
				range.Add(new CameraFile.SnapData(src));
			}
			if (SnfValue.GetCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 224, ref src) >= 0)
			{
				range.Add(new CameraFile.SnapData(src));
			}
			if (SnfValue.GetCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 176, ref src) >= 0)
			{
				range.Add(new CameraFile.SnapData(src));
			}

			cb_data = new MiniSnapIF.SnapDataCB(PanelId, range.ToArray());
			cb_data.IsDirty = IsDirty;
		}

		/// <summary>
		/// Each Fire method does nothing when no callback was registered through its setter.
		/// </summary>
		protected void FireClicked(bool shift, bool ctrl)
		{
			if (m_clicked != null)
			{
				m_clicked(this, shift, ctrl);
			}
		}
		protected void FireDraged()
		{
			if (m_draged != null)
			{
				m_draged(this);
			}
		}
		protected void FireDroped(IDataObject data)
		{
			if (m_droped != null)
			{
				m_droped(this, data);
			}
		}

		#region UI イベント処理

		/// <summary>
		/// The press always records a possible drag start. An unselected control fires its click
		/// here, so it is selected before any drag begins. Handled stops the press from reaching
		/// child elements.
		/// </summary>
		private void UserControl_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			DragStarted = true;
			DragStartPos = e.GetPosition(this);

			DragStartSelected = false;
			if (!Select)
			{
				bool shift = ((Keyboard.Modifiers & ModifierKeys.Shift) != 0) ? true : false;
				bool ctrl = ((Keyboard.Modifiers & ModifierKeys.Control) != 0) ? true : false;
				FireClicked(shift, ctrl);
				DragStartSelected = true;
			}

			e.Handled = true; // 選択や画素値を意図せず変更されないように殺しておく
		}

		/// <summary>
		/// Fires the click deferred from the press, which only happens for a control that was
		/// already selected. Pressing and dragging a selected control therefore reports the drag
		/// without an earlier click.
		/// </summary>
		private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			if (!DragStartSelected)
			{
				bool shift = ((Keyboard.Modifiers & ModifierKeys.Shift) != 0) ? true : false;
				bool ctrl = ((Keyboard.Modifiers & ModifierKeys.Control) != 0) ? true : false;
				FireClicked(shift, ctrl);
				e.Handled = true; // 選択や画素値を意図せず変更されないように殺しておく
			}
		}

		/// <summary>
		/// A drag starts once the pointer moves past the system minimum drag distance on either
		/// axis while the left button is held. Clearing DragStarted keeps a single press from
		/// reporting more than one drag.
		/// </summary>
		private void UserControl_PreviewMouseMove(object sender, MouseEventArgs e)
		{
			if (DragStarted && e.LeftButton == MouseButtonState.Pressed)
			{
				var p = e.GetPosition(this);
				if (Math.Abs(p.X - DragStartPos.X) > SystemParameters.MinimumHorizontalDragDistance ||
					Math.Abs(p.Y - DragStartPos.Y) > SystemParameters.MinimumVerticalDragDistance)
				{
					// ドラッグ開始とする
					DragStarted = false;
					FireDraged();
					e.Handled = true;
				}
			}
		}

		/// <summary>
		/// Shows the copy cursor only for data carrying the application's snap data format;
		/// anything else is refused with no effect. Both cases mark the event handled.
		/// </summary>
		private void UserControl_PreviewDragOver(object sender, DragEventArgs e)
		{
			var data = e.Data;
			var format = DataFormats.GetDataFormat("PC-MSU SnapData");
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
		/// Forwards whatever data was dropped without checking its format, leaving validation to
		/// the registered drop callback.
		/// </summary>
		private void UserControl_PreviewDrop(object sender, DragEventArgs e)
		{
			var data = e.Data;
			FireDroped(data);
			e.Handled = true;
		}

		#endregion
	}
}
