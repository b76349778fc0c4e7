/*
 * Shows the matrix-related settings of one snapshot file as a grid of labels and copies those
 * settings between snapshot files through SnapDataCB buffers. Assigning SnfValue calls Show, which
 * reads each setting from the file and writes it into a label as text. Export and Import go the
 * other way: SetSnapData packs the file's raw command records into a SnapDataCB, and Import copies
 * values from a buffer into SnfValue, first saving the old values for undo. Import then restyles
 * each changed cell through SetBasis and redraws. The same index from 0 to 43 names one label and
 * rectangle pair in SetBasis and CheckVariant and follows the item order used in Import. The mouse
 * and drag handlers turn presses, moves and drops into the click, drag and drop callbacks that the
 * host registers.
 */
namespace Telririx.Controls.MsuSnapFile
{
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
	using Telririx.Common.CameraFile;
	using Telririx.Common.CnaClassLibrary;
	using Telririx.Common.MiniSnapIF;
	using Telririx.Common.MsuConverter;
	
	public partial class MsuSnapMatrixFileControl : UserControl, IMiniSnap
	{
		/// <summary>
		/// Starts at -1 until a caller assigns Index. This control only stores the value and
		/// returns it; it never reads the value itself.
		/// </summary>
		private int									m_index = -1;
		/// <summary>
		/// Backing field for SnfValue, read by Show, Export, Import and SetSnapData. When it is
		/// null, Show blanks every label, Export returns null and Import returns false without
		/// touching undo_data.
		/// </summary>
		private SnapFile							m_snfValue;
		/// <summary>
		/// Set on each left press and cleared once the pointer moves past the system drag
		/// threshold, so FireDraged runs at most once per press.
		/// </summary>
		private bool								DragStarted { get; set; }
		/// <summary>
		/// Pointer position at the last left press, measured relative to this control; the move
		/// handler measures drag distance from this point.
		/// </summary>
		private Point								DragStartPos { get; set; }
		/// <summary>
		/// True when the press itself fired a click because the control was not yet selected. The
		/// release handler reads it so that one click does not fire twice.
		/// </summary>
		private bool								DragStartSelected { get; set; }

		/// <summary>
		/// Fixed identifier for this kind of panel. SetSnapData stamps it on every buffer it
		/// builds, and Import rejects any buffer whose Id differs.
		/// </summary>
		public MiniSnapId PanelId
		{
			get
			{
				return MiniSnapId.PI_SNAP_MATRIX;
			}
		}
		/// <summary>
		/// Plain storage for the host; nothing in this control reads it.
		/// </summary>
		public int Index
		{
			get
			{
				return m_index;
			}
			set
			{
				m_index = value;
			}
		}
		/// <summary>
		/// The setter redraws at once through Show, so the labels always match the file just
		/// assigned. Assigning null blanks them.
		/// </summary>
		public SnapFile SnfValue
		{
			get
			{
				return m_snfValue;
			}
			set
			{
				m_snfValue = value;
				Show();
			}
		}
		/// <summary>
		/// Hiding uses Visibility.Hidden, not Collapsed, so the control keeps its layout space.
		/// Export returns data only while this reports true.
		/// </summary>
		public bool Visible
		{
			get
			{
				return Visibility == Visibility.Visible;
			}
			set
			{
				if (value) Visibility = Visibility.Visible; else Visibility = Visibility.Hidden;
			}
		}
		private bool m_select = false;
		/// <summary>
		/// Selection only changes the outline of rctSelect: the brushSceneSelect resource when
		/// selected, and no stroke at all otherwise. Export needs Select to be true, and the
		/// mouse-down handler fires a click only while it is false.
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
				if (m_select) rctSelect.Stroke = (Brush)Application.Current.FindResource("brushSceneSelect"); else rctSelect.Stroke = null;
			}
		}
		/// <summary>
		/// Marks this control as the reference other controls are compared against. Every SetBasis
		/// call overwrites it with its first argument, and _CheckVariant returns early while it is
		/// true, so a basis control is never recolored as a variant.
		/// </summary>
		public bool Basis 
		{
			get; 
			set; 
		}
		/// <summary>
		/// Setting false resets the stroke of every value cell rectangle to the normal cell brush;
		/// rctSelect is not among them, so the selection outline stays. Setting true changes
		/// nothing visible here. Dirty cells only get their highlight stroke when _SetBasis later
		/// runs for them while Basis is false.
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
				if (m_dirty == false)
				{
					rctMatrix.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
					rctPresetMatrix.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
					rctPresetMatrixType.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
					rctUserMatrix.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
					rctRG.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
					rctGB.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
					rctBR.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
					rctRB.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
					rctGR.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
					rctBG.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
					rctMultiMatrix.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
					rctHue1.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
					rctHue2.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
					rctHue3.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
					rctHue4.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
					rctHue5.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
					rctHue6.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
					rctHue7.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
					rctHue8.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
					rctHue9.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
					rctHue10.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
					rctHue11.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
					rctHue12.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
					rctHue13.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
					rctHue14.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
					rctHue15.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
					rctHue16.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
					rctSaturation1.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
					rctSaturation2.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
					rctSaturation3.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
					rctSaturation4.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
					rctSaturation5.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
					rctSaturation6.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
					rctSaturation7.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
					rctSaturation8.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
					rctSaturation9.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
					rctSaturation10.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
					rctSaturation11.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
					rctSaturation12.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
					rctSaturation13.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
					rctSaturation14.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
					rctSaturation15.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
					rctSaturation16.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
					rctAdaptiveMatrix.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
			}
		}
		/// <summary>
		/// Always true; this panel never reports itself as read-only.
		/// </summary>
		public bool Editable
		{
			get
			{
				return true;
			}
		}
		
		public MsuSnapMatrixFileControl()
		{
			InitializeComponent();
		}
		
		/// <summary>
		/// Each setter replaces the single stored handler instead of adding another one. Passing
		/// null clears the handler, and the matching Fire method then does nothing.
		/// </summary>
		public void SetClickCallback( ClickDelegate Clicked )
		{
			m_clicked = Clicked;
		}
		public void SetDragCallback( DragDelegate Draged )
		{
			m_draged = Draged;
		}
		public void SetDropCallback( DropDelegate Droped )
		{
			m_droped = Droped;
		}
		/// <summary>
		/// Returns the control itself, so the host can place it in its visual tree.
		/// </summary>
		public FrameworkElement GetControlUI()
		{
			return this;
		}
		
		/// <summary>
		/// Fills each label from SnfValue in a fixed order. Switch items try the
		/// CHU_SWITCH_WITH_MASK group first; because of the short-circuit, CHU_SWITCH_ABS is read
		/// only when the masked read returns a negative result. A result of zero or more counts as
		/// found. A label is set to an empty string when SnfValue is null or neither group holds
		/// the item. Show always returns true.
		/// </summary>
		public bool Show()
		{
			// new bool() is false. Its value only matters after one of the reads below succeeds
			// and writes through the ref argument.
			bool bMatrix = new bool();
			// The Matrix switch is bit 4 of the CHU_SW_FUNCTION_03 record. MultiMatrix below reads
			// bit 6 of the same record.
			if ((SnfValue != null) && (((SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, 4, ref bMatrix) >= 0) || (SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, 4, ref bMatrix) >= 0))))
			{
				if (bMatrix == true)
				{
					Matrix.Content = "ON";
				}
				else
				{
					Matrix.Content = "OFF";
				}
			}
			else
			{
				Matrix.Content = "";
			}
			// PresetMatrix is bit 4 of CHU_SW_FUNCTION_02, and UserMatrix below is bit 5 of the
			// same record, so both labels come from one stored byte.
			bool bPresetMatrix = new bool();
			if ((SnfValue != null) && (((SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 4, ref bPresetMatrix) >= 0) || (SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 4, ref bPresetMatrix) >= 0))))
			{
				if (bPresetMatrix == true)
				{
					PresetMatrix.Content = "ON";
				}
				else
				{
					PresetMatrix.Content = "OFF";
				}
			}
			else
			{
				PresetMatrix.Content = "";
			}
			// The preset matrix record yields two bytes, but only bSelect is shown. bReserved is
			// read only because the call needs a ref target for it.
			byte bSelect = new byte();
			byte bReserved = new byte();
			if ((SnfValue != null) && (((SnfValue.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_PRESET_MATRIX, ref bSelect, ref bReserved) >= 0) || (SnfValue.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_PRESET_MATRIX, ref bSelect, ref bReserved) >= 0))))
			{
				// The raw byte is wrapped as a valid CnaByteValue and passed to the converter with
				// null target type, parameter and culture. The result is cast to String, so the
				// converter must return a string for this input.
				ByteToPresetMatrixConverter ctrlConv = new ByteToPresetMatrixConverter();
				PresetMatrixType.Content = (String)ctrlConv.Convert(new CnaByteValue() { m_valid = true, m_value = bSelect }, null, null, null);
			}
			else
			{
				PresetMatrixType.Content = "";
			}
			bool bUserMatrix = new bool();
			if ((SnfValue != null) && (((SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 5, ref bUserMatrix) >= 0) || (SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 5, ref bUserMatrix) >= 0))))
			{
				if (bUserMatrix == true)
				{
					UserMatrix.Content = "ON";
				}
				else
				{
					UserMatrix.Content = "OFF";
				}
			}
			else
			{
				UserMatrix.Content = "";
			}
			// A one-element array gives the analog read a ref target. The linear matrix values are
			// read only from CHU_ANALOG_ABS and, unlike the switches, have no masked group to fall
			// back on.
			short[] vRG = new short[1];
			if ((SnfValue != null) && ((SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MATRIX_RG_G, ref vRG[0]) >= 0)))
			{
				// Each coefficient is formatted by ShortToNormalPaintDataConverter from a valid
				// CnaShortValue. A new converter instance is created for every label.
				ShortToNormalPaintDataConverter ctrlConv = new ShortToNormalPaintDataConverter();
				RG.Content = (String)ctrlConv.Convert(new CnaShortValue() { m_valid = true, m_value = vRG[0] }, null, null, null);
			}
			else
			{
				RG.Content = "";
			}
			short[] vGB = new short[1];
			if ((SnfValue != null) && ((SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MATRIX_GB_B, ref vGB[0]) >= 0)))
			{
				ShortToNormalPaintDataConverter ctrlConv = new ShortToNormalPaintDataConverter();
				GB.Content = (String)ctrlConv.Convert(new CnaShortValue() { m_valid = true, m_value = vGB[0] }, null, null, null);
			}
			else
			{
				GB.Content = "";
			}
			short[] vBR = new short[1];
			if ((SnfValue != null) && ((SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MATRIX_BR_R, ref vBR[0]) >= 0)))
			{
				ShortToNormalPaintDataConverter ctrlConv = new ShortToNormalPaintDataConverter();
				BR.Content = (String)ctrlConv.Convert(new CnaShortValue() { m_valid = true, m_value = vBR[0] }, null, null, null);
			}
			else
			{
				BR.Content = "";
			}
			short[] vRB = new short[1];
			if ((SnfValue != null) && ((SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MATRIX_RB_B, ref vRB[0]) >= 0)))
			{
				ShortToNormalPaintDataConverter ctrlConv = new ShortToNormalPaintDataConverter();
				RB.Content = (String)ctrlConv.Convert(new CnaShortValue() { m_valid = true, m_value = vRB[0] }, null, null, null);
			}
			else
			{
				RB.Content = "";
			}
			short[] vGR = new short[1];
			if ((SnfValue != null) && ((SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MATRIX_GR_R, ref vGR[0]) >= 0)))
			{
				ShortToNormalPaintDataConverter ctrlConv = new ShortToNormalPaintDataConverter();
				GR.Content = (String)ctrlConv.Convert(new CnaShortValue() { m_valid = true, m_value = vGR[0] }, null, null, null);
			}
			else
			{
				GR.Content = "";
			}
			short[] vBG = new short[1];
			if ((SnfValue != null) && ((SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MATRIX_BG_G, ref vBG[0]) >= 0)))
			{
				ShortToNormalPaintDataConverter ctrlConv = new ShortToNormalPaintDataConverter();
				BG.Content = (String)ctrlConv.Convert(new CnaShortValue() { m_valid = true, m_value = vBG[0] }, null, null, null);
			}
			else
			{
				BG.Content = "";
			}
			// MultiMatrix is bit 6 of CHU_SW_FUNCTION_03, the same record that gives Matrix at bit
			// 4.
			bool bMultiMatrix = new bool();
			if ((SnfValue != null) && (((SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, 6, ref bMultiMatrix) >= 0) || (SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, 6, ref bMultiMatrix) >= 0))))
			{
				if (bMultiMatrix == true)
				{
					MultiMatrix.Content = "ON";
				}
				else
				{
					MultiMatrix.Content = "OFF";
				}
			}
			else
			{
				MultiMatrix.Content = "";
			}
			// The sixteen hue and saturation pairs are read from CHU_EXT_ANALOG_ABS in the order
			// hue 1, saturation 1, hue 2 and so on. Each label is blanked on its own when its item
			// is missing, so a file can show some pairs and not others.
			short[] vHue1 = new short[1];
			if ((SnfValue != null) && ((SnfValue.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_1_HUE, ref vHue1[0]) >= 0)))
			{
				ShortToNormalPaintDataConverter ctrlConv = new ShortToNormalPaintDataConverter();
				Hue1.Content = (String)ctrlConv.Convert(new CnaShortValue() { m_valid = true, m_value = vHue1[0] }, null, null, null);
			}
			else
			{
				Hue1.Content = "";
			}
			short[] vSaturation1 = new short[1];
			if ((SnfValue != null) && ((SnfValue.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_1_SAT, ref vSaturation1[0]) >= 0)))
			{
				ShortToNormalPaintDataConverter ctrlConv = new ShortToNormalPaintDataConverter();
				Saturation1.Content = (String)ctrlConv.Convert(new CnaShortValue() { m_valid = true, m_value = vSaturation1[0] }, null, null, null);
			}
			else
			{
				Saturation1.Content = "";
			}
			short[] vHue2 = new short[1];
			if ((SnfValue != null) && ((SnfValue.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_2_HUE, ref vHue2[0]) >= 0)))
			{
				ShortToNormalPaintDataConverter ctrlConv = new ShortToNormalPaintDataConverter();
				Hue2.Content = (String)ctrlConv.Convert(new CnaShortValue() { m_valid = true, m_value = vHue2[0] }, null, null, null);
			}
			else
			{
				Hue2.Content = "";
			}
			short[] vSaturation2 = new short[1];
			if ((SnfValue != null) && ((SnfValue.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_2_SAT, ref vSaturation2[0]) >= 0)))
			{
				ShortToNormalPaintDataConverter ctrlConv = new ShortToNormalPaintDataConverter();
				Saturation2.Content = (String)ctrlConv.Convert(new CnaShortValue() { m_valid = true, m_value = vSaturation2[0] }, null, null, null);
			}
			else
			{
				Saturation2.Content = "";
			}
			short[] vHue3 = new short[1];
			if ((SnfValue != null) && ((SnfValue.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_3_HUE, ref vHue3[0]) >= 0)))
			{
				ShortToNormalPaintDataConverter ctrlConv = new ShortToNormalPaintDataConverter();
				Hue3.Content = (String)ctrlConv.Convert(new CnaShortValue() { m_valid = true, m_value = vHue3[0] }, null, null, null);
			}
			else
			{
				Hue3.Content = "";
			}
			short[] vSaturation3 = new short[1];
			if ((SnfValue != null) && ((SnfValue.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_3_SAT, ref vSaturation3[0]) >= 0)))
			{
				ShortToNormalPaintDataConverter ctrlConv = new ShortToNormalPaintDataConverter();
				Saturation3.Content = (String)ctrlConv.Convert(new CnaShortValue() { m_valid = true, m_value = vSaturation3[0] }, null, null, null);
			}
			else
			{
				Saturation3.Content = "";
			}
			short[] vHue4 = new short[1];
			if ((SnfValue != null) && ((SnfValue.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_4_HUE, ref vHue4[0]) >= 0)))
			{
				ShortToNormalPaintDataConverter ctrlConv = new ShortToNormalPaintDataConverter();
				Hue4.Content = (String)ctrlConv.Convert(new CnaShortValue() { m_valid = true, m_value = vHue4[0] }, null, null, null);
			}
			else
			{
				Hue4.Content = "";
			}
			short[] vSaturation4 = new short[1];
			if ((SnfValue != null) && ((SnfValue.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_4_SAT, ref vSaturation4[0]) >= 0)))
			{
				ShortToNormalPaintDataConverter ctrlConv = new ShortToNormalPaintDataConverter();
				Saturation4.Content = (String)ctrlConv.Convert(new CnaShortValue() { m_valid = true, m_value = vSaturation4[0] }, null, null, null);
			}
			else
			{
				Saturation4.Content = "";
			}
			short[] vHue5 = new short[1];
			if ((SnfValue != null) && ((SnfValue.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_5_HUE, ref vHue5[0]) >= 0)))
			{
				ShortToNormalPaintDataConverter ctrlConv = new ShortToNormalPaintDataConverter();
				Hue5.Content = (String)ctrlConv.Convert(new CnaShortValue() { m_valid = true, m_value = vHue5[0] }, null, null, null);
			}
			else
			{
				Hue5.Content = "";
			}
			short[] vSaturation5 = new short[1];
			if ((SnfValue != null) && ((SnfValue.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_5_SAT, ref vSaturation5[0]) >= 0)))
			{
				ShortToNormalPaintDataConverter ctrlConv = new ShortToNormalPaintDataConverter();
				Saturation5.Content = (String)ctrlConv.Convert(new CnaShortValue() { m_valid = true, m_value = vSaturation5[0] }, null, null, null);
			}
			else
			{
				Saturation5.Content = "";
			}
			short[] vHue6 = new short[1];
			if ((SnfValue != null) && ((SnfValue.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_6_HUE, ref vHue6[0]) >= 0)))
			{
				ShortToNormalPaintDataConverter ctrlConv = new ShortToNormalPaintDataConverter();
				Hue6.Content = (String)ctrlConv.Convert(new CnaShortValue() { m_valid = true, m_value = vHue6[0] }, null, null, null);
			}
			else
			{
				Hue6.Content = "";
			}
			short[] vSaturation6 = new short[1];
			if ((SnfValue != null) && ((SnfValue.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_6_SAT, ref vSaturation6[0]) >= 0)))
			{
				ShortToNormalPaintDataConverter ctrlConv = new ShortToNormalPaintDataConverter();
				Saturation6.Content = (String)ctrlConv.Convert(new CnaShortValue() { m_valid = true, m_value = vSaturation6[0] }, null, null, null);
			}
			else
			{
				Saturation6.Content = "";
			}
			short[] vHue7 = new short[1];
			if ((SnfValue != null) && ((SnfValue.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_7_HUE, ref vHue7[0]) >= 0)))
			{
				ShortToNormalPaintDataConverter ctrlConv = new ShortToNormalPaintDataConverter();
				Hue7.Content = (String)ctrlConv.Convert(new CnaShortValue() { m_valid = true, m_value = vHue7[0] }, null, null, null);
			}
			else
			{
				Hue7.Content = "";
			}
			short[] vSaturation7 = new short[1];
			if ((SnfValue != null) && ((SnfValue.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_7_SAT, ref vSaturation7[0]) >= 0)))
			{
				ShortToNormalPaintDataConverter ctrlConv = new ShortToNormalPaintDataConverter();
				Saturation7.Content = (String)ctrlConv.Convert(new CnaShortValue() { m_valid = true, m_value = vSaturation7[0] }, null, null, null);
			}
			else
			{
				Saturation7.Content = "";
			}
			short[] vHue8 = new short[1];
			if ((SnfValue != null) && ((SnfValue.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_8_HUE, ref vHue8[0]) >= 0)))
			{
				ShortToNormalPaintDataConverter ctrlConv = new ShortToNormalPaintDataConverter();
				Hue8.Content = (String)ctrlConv.Convert(new CnaShortValue() { m_valid = true, m_value = vHue8[0] }, null, null, null);
			}
			else
			{
				Hue8.Content = "";
			}
			short[] vSaturation8 = new short[1];
			if ((SnfValue != null) && ((SnfValue.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_8_SAT, ref vSaturation8[0]) >= 0)))
			{
				ShortToNormalPaintDataConverter ctrlConv = new ShortToNormalPaintDataConverter();
				Saturation8.Content = (String)ctrlConv.Convert(new CnaShortValue() { m_valid = true, m_value = vSaturation8[0] }, null, null, null);
			}
			else
			{
				Saturation8.Content = "";
			}
			short[] vHue9 = new short[1];
			if ((SnfValue != null) && ((SnfValue.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_9_HUE, ref vHue9[0]) >= 0)))
			{
				ShortToNormalPaintDataConverter ctrlConv = new ShortToNormalPaintDataConverter();
				Hue9.Content = (String)ctrlConv.Convert(new CnaShortValue() { m_valid = true, m_value = vHue9[0] }, null, null, null);
			}
			else
			{
				Hue9.Content = "";
			}
			short[] vSaturation9 = new short[1];
			if ((SnfValue != null) && ((SnfValue.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_9_SAT, ref vSaturation9[0]) >= 0)))
			{
				ShortToNormalPaintDataConverter ctrlConv = new ShortToNormalPaintDataConverter();
				Saturation9.Content = (String)ctrlConv.Convert(new CnaShortValue() { m_valid = true, m_value = vSaturation9[0] }, null, null, null);
			}
			else
			{
				Saturation9.Content = "";
			}
			short[] vHue10 = new short[1];
			if ((SnfValue != null) && ((SnfValue.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_10_HUE, ref vHue10[0]) >= 0)))
			{
				ShortToNormalPaintDataConverter ctrlConv = new ShortToNormalPaintDataConverter();
				Hue10.Content = (String)ctrlConv.Convert(new CnaShortValue() { m_valid = true, m_value = vHue10[0] }, null, null, null);
			}
			else
			{
				Hue10.Content = "";
			}
			short[] vSaturation10 = new short[1];
			if ((SnfValue != null) && ((SnfValue.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_10_SAT, ref vSaturation10[0]) >= 0)))
			{
				ShortToNormalPaintDataConverter ctrlConv = new ShortToNormalPaintDataConverter();
				Saturation10.Content = (String)ctrlConv.Convert(new CnaShortValue() { m_valid = true, m_value = vSaturation10[0] }, null, null, null);
			}
			else
			{
				Saturation10.Content = "";
			}
			short[] vHue11 = new short[1];
			if ((SnfValue != null) && ((SnfValue.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_11_HUE, ref vHue11[0]) >= 0)))
			{
				ShortToNormalPaintDataConverter ctrlConv = new ShortToNormalPaintDataConverter();
				Hue11.Content = (String)ctrlConv.Convert(new CnaShortValue() { m_valid = true, m_value = vHue11[0] }, null, null, null);
			}
			else
			{
				Hue11.Content = "";
			}
			short[] vSaturation11 = new short[1];
			if ((SnfValue != null) && ((SnfValue.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_11_SAT, ref vSaturation11[0]) >= 0)))
			{
				ShortToNormalPaintDataConverter ctrlConv = new ShortToNormalPaintDataConverter();
				Saturation11.Content = (String)ctrlConv.Convert(new CnaShortValue() { m_valid = true, m_value = vSaturation11[0] }, null, null, null);
			}
			else
			{
				Saturation11.Content = "";
			}
			short[] vHue12 = new short[1];
			if ((SnfValue != null) && ((SnfValue.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_12_HUE, ref vHue12[0]) >= 0)))
			{
				ShortToNormalPaintDataConverter ctrlConv = new ShortToNormalPaintDataConverter();
				Hue12.Content = (String)ctrlConv.Convert(new CnaShortValue() { m_valid = true, m_value = vHue12[0] }, null, null, null);
			}
			else
			{
				Hue12.Content = "";
			}
			short[] vSaturation12 = new short[1];
			if ((SnfValue != null) && ((SnfValue.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_12_SAT, ref vSaturation12[0]) >= 0)))
			{
				ShortToNormalPaintDataConverter ctrlConv = new ShortToNormalPaintDataConverter();
				Saturation12.Content = (String)ctrlConv.Convert(new CnaShortValue() { m_valid = true, m_value = vSaturation12[0] }, null, null, null);
			}
			else
			{
				Saturation12.Content = "";
			}
			short[] vHue13 = new short[1];
			if ((SnfValue != null) && ((SnfValue.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_13_HUE, ref vHue13[0]) >= 0)))
			{
				ShortToNormalPaintDataConverter ctrlConv = new ShortToNormalPaintDataConverter();
				Hue13.Content = (String)ctrlConv.Convert(new CnaShortValue() { m_valid = true, m_value = vHue13[0] }, null, null, null);
			}
			else
			{
				Hue13.Content = "";
			}
			short[] vSaturation13 = new short[1];
			if ((SnfValue != null) && ((SnfValue.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_13_SAT, ref vSaturation13[0]) >= 0)))
			{
				ShortToNormalPaintDataConverter ctrlConv = new ShortToNormalPaintDataConverter();
				Saturation13.Content = (String)ctrlConv.Convert(new CnaShortValue() { m_valid = true, m_value = vSaturation13[0] }, null, null, null);
			}
			else
			{
				Saturation13.Content = "";
			}
			short[] vHue14 = new short[1];
			if ((SnfValue != null) && ((SnfValue.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_14_HUE, ref vHue14[0]) >= 0)))
			{
				ShortToNormalPaintDataConverter ctrlConv = new ShortToNormalPaintDataConverter();
				Hue14.Content = (String)ctrlConv.Convert(new CnaShortValue() { m_valid = true, m_value = vHue14[0] }, null, null, null);
			}
			else
			{
				Hue14.Content = "";
			}
			short[] vSaturation14 = new short[1];
			if ((SnfValue != null) && ((SnfValue.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_14_SAT, ref vSaturation14[0]) >= 0)))
			{
				ShortToNormalPaintDataConverter ctrlConv = new ShortToNormalPaintDataConverter();
				Saturation14.Content = (String)ctrlConv.Convert(new CnaShortValue() { m_valid = true, m_value = vSaturation14[0] }, null, null, null);
			}
			else
			{
				Saturation14.Content = "";
			}
			short[] vHue15 = new short[1];
			if ((SnfValue != null) && ((SnfValue.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_15_HUE, ref vHue15[0]) >= 0)))
			{
				ShortToNormalPaintDataConverter ctrlConv = new ShortToNormalPaintDataConverter();
				Hue15.Content = (String)ctrlConv.Convert(new CnaShortValue() { m_valid = true, m_value = vHue15[0] }, null, null, null);
			}
			else
			{
				Hue15.Content = "";
			}
			short[] vSaturation15 = new short[1];
			if ((SnfValue != null) && ((SnfValue.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_15_SAT, ref vSaturation15[0]) >= 0)))
			{
				ShortToNormalPaintDataConverter ctrlConv = new ShortToNormalPaintDataConverter();
				Saturation15.Content = (String)ctrlConv.Convert(new CnaShortValue() { m_valid = true, m_value = vSaturation15[0] }, null, null, null);
			}
			else
			{
				Saturation15.Content = "";
			}
			short[] vHue16 = new short[1];
			if ((SnfValue != null) && ((SnfValue.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_16_HUE, ref vHue16[0]) >= 0)))
			{
				ShortToNormalPaintDataConverter ctrlConv = new ShortToNormalPaintDataConverter();
				Hue16.Content = (String)ctrlConv.Convert(new CnaShortValue() { m_valid = true, m_value = vHue16[0] }, null, null, null);
			}
			else
			{
				Hue16.Content = "";
			}
			short[] vSaturation16 = new short[1];
			if ((SnfValue != null) && ((SnfValue.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_16_SAT, ref vSaturation16[0]) >= 0)))
			{
				ShortToNormalPaintDataConverter ctrlConv = new ShortToNormalPaintDataConverter();
				Saturation16.Content = (String)ctrlConv.Convert(new CnaShortValue() { m_valid = true, m_value = vSaturation16[0] }, null, null, null);
			}
			else
			{
				Saturation16.Content = "";
			}
			// AdaptiveMatrix is bit 7 of CHU_SW_MODE_SW_00, again with the masked group tried
			// before the absolute one.
			bool bAdaptiveMatrix = new bool();
			if ((SnfValue != null) && (((SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_MODE_SW_00, 7, ref bAdaptiveMatrix) >= 0) || (SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_MODE_SW_00, 7, ref bAdaptiveMatrix) >= 0))))
			{
				if (bAdaptiveMatrix == true)
				{
					AdaptiveMatrix.Content = "ON";
				}
				else
				{
					AdaptiveMatrix.Content = "OFF";
				}
			}
			else
			{
				AdaptiveMatrix.Content = "";
			}
			return true;
		}
		
		/// <summary>
		/// Returns null unless a file is loaded, the control is visible and it is selected. So only
		/// visible, selected panels contribute data when the host collects exports.
		/// </summary>
		public SnapDataCB Export()
		{
			SnapDataCB snap_data_buffer = null;
			if( SnfValue != null && Visible && Select )
			{
				// SetSnapData replaces the null local with a new buffer holding this panel's
				// current records and dirty flag.
				SetSnapData( ref snap_data_buffer );
			}
			return snap_data_buffer;
		}
		
		/// <summary>
		/// Copies every matrix item that the buffer holds into SnfValue and returns whether at
		/// least one write succeeded. Both early exits happen before undo_data is assigned, so on a
		/// false result from those checks the caller's undo variable is left as it was.
		/// </summary>
		public bool Import( SnapDataCB cb_data, ref SnapDataCB undo_data )
		{
			if( SnfValue == null )
			{
				return false;
			}
			if( cb_data.Id != PanelId )
			{
				return false;
			}
			
			// The undo buffer is built before any write, so it holds the values as they were
			// before this import, packed in the same format Export uses.
			SetSnapData( ref undo_data );
			// A clean control always becomes dirty here. An already dirty control takes the
			// buffer's flag instead: pasting a buffer exported from a clean control sets IsDirty
			// to false, and that resets every cell stroke before the items below are restyled.
			IsDirty = IsDirty? cb_data.IsDirty : true;
			
			// Set when any single write succeeds. It decides both the redraw at the end and the
			// return value.
			bool bChanged = false;
			
			bool bMatrix = false;
			// Each switch is read from the buffer, trying the masked group and then the absolute
			// one, and written back the same way. The group a value is read from does not have to
			// match the group it is written to. Only a successful write counts as a change.
			if ((cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, 4, ref bMatrix) >= 0) || (cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, 4, ref bMatrix) >= 0))
			{
				if ((SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, 4, bMatrix) >= 0) || (SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, 4, bMatrix) >= 0))
				{
					bChanged = true;
					// Passing the current Basis back in leaves Basis unchanged and only restyles
					// cell 0. When the control is not the basis and IsDirty is true, that gives
					// the cell the highlighted stroke, marking it as imported.
					SetBasis(Basis, 0);
				}
			}
			
			bool bPresetMatrix = false;
			if ((cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 4, ref bPresetMatrix) >= 0) || (cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 4, ref bPresetMatrix) >= 0))
			{
				if ((SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 4, bPresetMatrix) >= 0) || (SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 4, bPresetMatrix) >= 0))
				{
					bChanged = true;
					SetBasis(Basis, 1);
				}
			}
			
			byte bSelect = new byte();
			byte bReserved = new byte();
			// The preset matrix select byte and the reserved byte are both copied, so the reserved
			// byte goes from the buffer to the file unchanged.
			if ((cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_PRESET_MATRIX, ref bSelect, ref bReserved) >= 0) || (cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_PRESET_MATRIX, ref bSelect, ref bReserved) >= 0))
			{
				if ((SnfValue.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_PRESET_MATRIX, bSelect, bReserved) >= 0) || (SnfValue.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_PRESET_MATRIX, bSelect, bReserved) >= 0))
				{
					bChanged = true;
					SetBasis(Basis, 2);
				}
			}
			
			bool bUserMatrix = false;
			if ((cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 5, ref bUserMatrix) >= 0) || (cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 5, ref bUserMatrix) >= 0))
			{
				if ((SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 5, bUserMatrix) >= 0) || (SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 5, bUserMatrix) >= 0))
				{
					bChanged = true;
					SetBasis(Basis, 3);
				}
			}
			short[] vRG = new short[1];
			// For analog items the write is attempted only if the read from the buffer succeeded,
			// because of the short-circuit &&. Both must return zero or more for the cell to count
			// as changed.
			if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MATRIX_RG_G, ref vRG[0]) >= 0) && (SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MATRIX_RG_G, vRG[0]) >= 0))
			{
				bChanged = true;
				SetBasis(Basis, 4);
			}
			// The six linear matrix coefficients use cell indexes 4 to 9, in the order RG, GB, BR,
			// RB, GR, BG, matching Show and SetBasis.
			short[] vGB = new short[1];
			if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MATRIX_GB_B, ref vGB[0]) >= 0) && (SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MATRIX_GB_B, vGB[0]) >= 0))
			{
				bChanged = true;
				SetBasis(Basis, 5);
			}
			short[] vBR = new short[1];
			if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MATRIX_BR_R, ref vBR[0]) >= 0) && (SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MATRIX_BR_R, vBR[0]) >= 0))
			{
				bChanged = true;
				SetBasis(Basis, 6);
			}
			short[] vRB = new short[1];
			if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MATRIX_RB_B, ref vRB[0]) >= 0) && (SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MATRIX_RB_B, vRB[0]) >= 0))
			{
				bChanged = true;
				SetBasis(Basis, 7);
			}
			short[] vGR = new short[1];
			if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MATRIX_GR_R, ref vGR[0]) >= 0) && (SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MATRIX_GR_R, vGR[0]) >= 0))
			{
				bChanged = true;
				SetBasis(Basis, 8);
			}
			short[] vBG = new short[1];
			if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MATRIX_BG_G, ref vBG[0]) >= 0) && (SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MATRIX_BG_G, vBG[0]) >= 0))
			{
				bChanged = true;
				SetBasis(Basis, 9);
			}
			// MultiMatrix is cell 10. It rewrites bit 6 of CHU_SW_FUNCTION_03, the same record
			// Matrix wrote bit 4 of earlier in this method.
			bool bMultiMatrix = false;
			if ((cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, 6, ref bMultiMatrix) >= 0) || (cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, 6, ref bMultiMatrix) >= 0))
			{
				if ((SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, 6, bMultiMatrix) >= 0) || (SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, 6, bMultiMatrix) >= 0))
				{
					bChanged = true;
					SetBasis(Basis, 10);
				}
			}
			// Hue n goes to cell 9 + 2n and saturation n to cell 10 + 2n. For example, hue 1 is
			// cell 11, saturation 1 is cell 12, and hue 16 is cell 41.
			short[] vHue1 = new short[1];
			if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_1_HUE, ref vHue1[0]) >= 0) && (SnfValue.SetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_1_HUE, vHue1[0]) >= 0))
			{
				bChanged = true;
				SetBasis(Basis, 11);
			}
			short[] vSaturation1 = new short[1];
			if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_1_SAT, ref vSaturation1[0]) >= 0) && (SnfValue.SetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_1_SAT, vSaturation1[0]) >= 0))
			{
				bChanged = true;
				SetBasis(Basis, 12);
			}
			short[] vHue2 = new short[1];
			if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_2_HUE, ref vHue2[0]) >= 0) && (SnfValue.SetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_2_HUE, vHue2[0]) >= 0))
			{
				bChanged = true;
				SetBasis(Basis, 13);
			}
			short[] vSaturation2 = new short[1];
			if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_2_SAT, ref vSaturation2[0]) >= 0) && (SnfValue.SetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_2_SAT, vSaturation2[0]) >= 0))
			{
				bChanged = true;
				SetBasis(Basis, 14);
			}
			short[] vHue3 = new short[1];
			if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_3_HUE, ref vHue3[0]) >= 0) && (SnfValue.SetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_3_HUE, vHue3[0]) >= 0))
			{
				bChanged = true;
				SetBasis(Basis, 15);
			}
			short[] vSaturation3 = new short[1];
			if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_3_SAT, ref vSaturation3[0]) >= 0) && (SnfValue.SetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_3_SAT, vSaturation3[0]) >= 0))
			{
				bChanged = true;
				SetBasis(Basis, 16);
			}
			short[] vHue4 = new short[1];
			if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_4_HUE, ref vHue4[0]) >= 0) && (SnfValue.SetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_4_HUE, vHue4[0]) >= 0))
			{
				bChanged = true;
				SetBasis(Basis, 17);
			}
			short[] vSaturation4 = new short[1];
			if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_4_SAT, ref vSaturation4[0]) >= 0) && (SnfValue.SetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_4_SAT, vSaturation4[0]) >= 0))
			{
				bChanged = true;
				SetBasis(Basis, 18);
			}
			short[] vHue5 = new short[1];
			if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_5_HUE, ref vHue5[0]) >= 0) && (SnfValue.SetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_5_HUE, vHue5[0]) >= 0))
			{
				bChanged = true;
				SetBasis(Basis, 19);
			}
			short[] vSaturation5 = new short[1];
			if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_5_SAT, ref vSaturation5[0]) >= 0) && (SnfValue.SetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_5_SAT, vSaturation5[0]) >= 0))
			{
				bChanged = true;
				SetBasis(Basis, 20);
			}
			short[] vHue6 = new short[1];
			if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_6_HUE, ref vHue6[0]) >= 0) && (SnfValue.SetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_6_HUE, vHue6[0]) >= 0))
			{
				bChanged = true;
				SetBasis(Basis, 21);
			}
			short[] vSaturation6 = new short[1];
			if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_6_SAT, ref vSaturation6[0]) >= 0) && (SnfValue.SetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_6_SAT, vSaturation6[0]) >= 0))
			{
				bChanged = true;
				SetBasis(Basis, 22);
			}
			short[] vHue7 = new short[1];
			if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_7_HUE, ref vHue7[0]) >= 0) && (SnfValue.SetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_7_HUE, vHue7[0]) >= 0))
			{
				bChanged = true;
				SetBasis(Basis, 23);
			}
			short[] vSaturation7 = new short[1];
			if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_7_SAT, ref vSaturation7[0]) >= 0) && (SnfValue.SetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_7_SAT, vSaturation7[0]) >= 0))
			{
				bChanged = true;
				SetBasis(Basis, 24);
			}
			short[] vHue8 = new short[1];
			if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_8_HUE, ref vHue8[0]) >= 0) && (SnfValue.SetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_8_HUE, vHue8[0]) >= 0))
			{
				bChanged = true;
				SetBasis(Basis, 25);
			}
			short[] vSaturation8 = new short[1];
			if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_8_SAT, ref vSaturation8[0]) >= 0) && (SnfValue.SetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_8_SAT, vSaturation8[0]) >= 0))
			{
				bChanged = true;
				SetBasis(Basis, 26);
			}
			short[] vHue9 = new short[1];
			if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_9_HUE, ref vHue9[0]) >= 0) && (SnfValue.SetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_9_HUE, vHue9[0]) >= 0))
			{
				bChanged = true;
				SetBasis(Basis, 27);
			}
			short[] vSaturation9 = new short[1];
			if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_9_SAT, ref vSaturation9[0]) >= 0) && (SnfValue.SetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_9_SAT, vSaturation9[0]) >= 0))
			{
				bChanged = true;
				SetBasis(Basis, 28);
			}
			short[] vHue10 = new short[1];
			if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_10_HUE, ref vHue10[0]) >= 0) && (SnfValue.SetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_10_HUE, vHue10[0]) >= 0))
			{
				bChanged = true;
				SetBasis(Basis, 29);
			}
			short[] vSaturation10 = new short[1];
			if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_10_SAT, ref vSaturation10[0]) >= 0) && (SnfValue.SetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_10_SAT, vSaturation10[0]) >= 0))
			{
				bChanged = true;
				SetBasis(Basis, 30);
			}
			short[] vHue11 = new short[1];
			if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_11_HUE, ref vHue11[0]) >= 0) && (SnfValue.SetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_11_HUE, vHue11[0]) >= 0))
			{
				bChanged = true;
				SetBasis(Basis, 31);
			}
			short[] vSaturation11 = new short[1];
			if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_11_SAT, ref vSaturation11[0]) >= 0) && (SnfValue.SetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_11_SAT, vSaturation11[0]) >= 0))
			{
				bChanged = true;
				SetBasis(Basis, 32);
			}
			short[] vHue12 = new short[1];
			if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_12_HUE, ref vHue12[0]) >= 0) && (SnfValue.SetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_12_HUE, vHue12[0]) >= 0))
			{
				bChanged = true;
				SetBasis(Basis, 33);
			}
			short[] vSaturation12 = new short[1];
			if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_12_SAT, ref vSaturation12[0]) >= 0) && (SnfValue.SetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_12_SAT, vSaturation12[0]) >= 0))
			{
				bChanged = true;
				SetBasis(Basis, 34);
			}
			short[] vHue13 = new short[1];
			if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_13_HUE, ref vHue13[0]) >= 0) && (SnfValue.SetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_13_HUE, vHue13[0]) >= 0))
			{
				bChanged = true;
				SetBasis(Basis, 35);
			}
			short[] vSaturation13 = new short[1];
			if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_13_SAT, ref vSaturation13[0]) >= 0) && (SnfValue.SetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_13_SAT, vSaturation13[0]) >= 0))
			{
				bChanged = true;
				SetBasis(Basis, 36);
			}
			short[] vHue14 = new short[1];
			if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_14_HUE, ref vHue14[0]) >= 0) && (SnfValue.SetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_14_HUE, vHue14[0]) >= 0))
			{
				bChanged = true;
				SetBasis(Basis, 37);
			}
			short[] vSaturation14 = new short[1];
			if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_14_SAT, ref vSaturation14[0]) >= 0) && (SnfValue.SetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_14_SAT, vSaturation14[0]) >= 0))
			{
				bChanged = true;
				SetBasis(Basis, 38);
			}
			short[] vHue15 = new short[1];
			if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_15_HUE, ref vHue15[0]) >= 0) && (SnfValue.SetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_15_HUE, vHue15[0]) >= 0))
			{
				bChanged = true;
				SetBasis(Basis, 39);
			}
			short[] vSaturation15 = new short[1];
			if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_15_SAT, ref vSaturation15[0]) >= 0) && (SnfValue.SetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_15_SAT, vSaturation15[0]) >= 0))
			{
				bChanged = true;
				SetBasis(Basis, 40);
			}
			short[] vHue16 = new short[1];
			if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_16_HUE, ref vHue16[0]) >= 0) && (SnfValue.SetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_16_HUE, vHue16[0]) >= 0))
			{
				bChanged = true;
				SetBasis(Basis, 41);
			}
			short[] vSaturation16 = new short[1];
			if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_16_SAT, ref vSaturation16[0]) >= 0) && (SnfValue.SetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_16_SAT, vSaturation16[0]) >= 0))
			{
				bChanged = true;
				SetBasis(Basis, 42);
			}
			// The adaptive matrix bit is the last item and uses cell 43, the highest index
			// SetBasis accepts.
			bool bAdaptiveMatrix = false;
			if ((cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_MODE_SW_00, 7, ref bAdaptiveMatrix) >= 0) || (cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_MODE_SW_00, 7, ref bAdaptiveMatrix) >= 0))
			{
				if ((SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_MODE_SW_00, 7, bAdaptiveMatrix) >= 0) || (SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_MODE_SW_00, 7, bAdaptiveMatrix) >= 0))
				{
					bChanged = true;
					SetBasis(Basis, 43);
				}
			}
			// Show runs only when something was written. It redraws every label, not just the
			// cells that changed.
			if( bChanged )
			{
				Show();
			}
			return bChanged;
		}
		
		/// <summary>
		/// Assigns isBasis to Basis on every call, even when the index is out of range. The index
		/// then picks one label and rectangle pair: 0 to 3 are the switches and preset type, 4 to 9
		/// the coefficients, 10 MultiMatrix, 11 to 42 the hue and saturation pairs, and 43
		/// AdaptiveMatrix. Any other index restyles nothing and returns false.
		/// </summary>
		public bool SetBasis(bool isBasis, int index)
		{
			Basis = isBasis;
			if (index == 0)
			{
				_SetBasis(isBasis, Matrix, rctMatrix);
				return true;
			}
			else if (index == 1)
			{
				_SetBasis(isBasis, PresetMatrix, rctPresetMatrix);
				return true;
			}
			else if (index == 2)
			{
				_SetBasis(isBasis, PresetMatrixType, rctPresetMatrixType);
				return true;
			}
			else if (index == 3)
			{
				_SetBasis(isBasis, UserMatrix, rctUserMatrix);
				return true;
			}
			else if (index == 4)
			{
				_SetBasis(isBasis, RG, rctRG);
				return true;
			}
			else if (index == 5)
			{
				_SetBasis(isBasis, GB, rctGB);
				return true;
			}
			else if (index == 6)
			{
				_SetBasis(isBasis, BR, rctBR);
				return true;
			}
			else if (index == 7)
			{
				_SetBasis(isBasis, RB, rctRB);
				return true;
			}
			else if (index == 8)
			{
				_SetBasis(isBasis, GR, rctGR);
				return true;
			}
			else if (index == 9)
			{
				_SetBasis(isBasis, BG, rctBG);
				return true;
			}
			else if (index == 10)
			{
				_SetBasis(isBasis, MultiMatrix, rctMultiMatrix);
				return true;
			}
			else if (index == 11)
			{
				_SetBasis(isBasis, Hue1, rctHue1);
				return true;
			}
			else if (index == 12)
			{
				_SetBasis(isBasis, Saturation1, rctSaturation1);
				return true;
			}
			else if (index == 13)
			{
				_SetBasis(isBasis, Hue2, rctHue2);
				return true;
			}
			else if (index == 14)
			{
				_SetBasis(isBasis, Saturation2, rctSaturation2);
				return true;
			}
			else if (index == 15)
			{
				_SetBasis(isBasis, Hue3, rctHue3);
				return true;
			}
			else if (index == 16)
			{
				_SetBasis(isBasis, Saturation3, rctSaturation3);
				return true;
			}
			else if (index == 17)
			{
				_SetBasis(isBasis, Hue4, rctHue4);
				return true;
			}
			else if (index == 18)
			{
				_SetBasis(isBasis, Saturation4, rctSaturation4);
				return true;
			}
			else if (index == 19)
			{
				_SetBasis(isBasis, Hue5, rctHue5);
				return true;
			}
			else if (index == 20)
			{
				_SetBasis(isBasis, Saturation5, rctSaturation5);
				return true;
			}
			else if (index == 21)
			{
				_SetBasis(isBasis, Hue6, rctHue6);
				return true;
			}
			else if (index == 22)
			{
				_SetBasis(isBasis, Saturation6, rctSaturation6);
				return true;
			}
			else if (index == 23)
			{
				_SetBasis(isBasis, Hue7, rctHue7);
				return true;
			}
			else if (index == 24)
			{
				_SetBasis(isBasis, Saturation7, rctSaturation7);
				return true;
			}
			else if (index == 25)
			{
				_SetBasis(isBasis, Hue8, rctHue8);
				return true;
			}
			else if (index == 26)
			{
				_SetBasis(isBasis, Saturation8, rctSaturation8);
				return true;
			}
			else if (index == 27)
			{
				_SetBasis(isBasis, Hue9, rctHue9);
				return true;
			}
			else if (index == 28)
			{
				_SetBasis(isBasis, Saturation9, rctSaturation9);
				return true;
			}
			else if (index == 29)
			{
				_SetBasis(isBasis, Hue10, rctHue10);
				return true;
			}
			else if (index == 30)
			{
				_SetBasis(isBasis, Saturation10, rctSaturation10);
				return true;
			}
			else if (index == 31)
			{
				_SetBasis(isBasis, Hue11, rctHue11);
				return true;
			}
			else if (index == 32)
			{
				_SetBasis(isBasis, Saturation11, rctSaturation11);
				return true;
			}
			else if (index == 33)
			{
				_SetBasis(isBasis, Hue12, rctHue12);
				return true;
			}
			else if (index == 34)
			{
				_SetBasis(isBasis, Saturation12, rctSaturation12);
				return true;
			}
			else if (index == 35)
			{
				_SetBasis(isBasis, Hue13, rctHue13);
				return true;
			}
			else if (index == 36)
			{
				_SetBasis(isBasis, Saturation13, rctSaturation13);
				return true;
			}
			else if (index == 37)
			{
				_SetBasis(isBasis, Hue14, rctHue14);
				return true;
			}
			else if (index == 38)
			{
				_SetBasis(isBasis, Saturation14, rctSaturation14);
				return true;
			}
			else if (index == 39)
			{
				_SetBasis(isBasis, Hue15, rctHue15);
				return true;
			}
			else if (index == 40)
			{
				_SetBasis(isBasis, Saturation15, rctSaturation15);
				return true;
			}
			else if (index == 41)
			{
				_SetBasis(isBasis, Hue16, rctHue16);
				return true;
			}
			else if (index == 42)
			{
				_SetBasis(isBasis, Saturation16, rctSaturation16);
				return true;
			}
			else if (index == 43)
			{
				_SetBasis(isBasis, AdaptiveMatrix, rctAdaptiveMatrix);
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Styles one cell through Dispatcher.Invoke, which runs the change on the control's UI
		/// thread and waits for it to finish, so callers on other threads can use it. A basis cell
		/// gets the highlight stroke, the selected-cell background and the basis foreground. A
		/// non-basis cell gets its background reset, while its foreground is left for _CheckVariant
		/// to set.
		/// </summary>
		private void _SetBasis(bool isBasis, Label lbl, Rectangle rct)
		{
			if (isBasis)
			{
				this.Dispatcher.Invoke(new Action(() =>
				{
					rct.Stroke = (Brush)Application.Current.FindResource("brushSceneComp");
					lbl.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
					lbl.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
				}));
			}
			else
			{
				this.Dispatcher.Invoke(new Action(() =>
				{
					// IsDirty is read when the delegate runs on the UI thread. A dirty cell keeps
					// the highlight stroke, and a clean one goes back to the normal cell brush.
					if (IsDirty)
						rct.Stroke = (Brush)Application.Current.FindResource("brushSceneComp");
					else
						rct.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
					lbl.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}));
			}
		}
		
		/// <summary>
		/// Compares one cell of this control with the same cell of ctrl, using the same 0 to 43
		/// mapping as SetBasis. ctrl must be null or a MsuSnapMatrixFileControl; the direct cast
		/// throws InvalidCastException for any other type. A null ctrl resets the cell's
		/// foreground. An out-of-range index returns false with no change.
		/// </summary>
		public bool CheckVariant(IMiniSnap ctrl, int index)
		{
			MsuSnapMatrixFileControl pCtrl = (MsuSnapMatrixFileControl)ctrl;
			if (index == 0)
			{
				_CheckVariant((pCtrl != null) ? pCtrl.Matrix : null, Matrix);
				return true;
			}
			else if (index == 1)
			{
				_CheckVariant((pCtrl != null) ? pCtrl.PresetMatrix : null, PresetMatrix);
				return true;
			}
			else if (index == 2)
			{
				_CheckVariant((pCtrl != null) ? pCtrl.PresetMatrixType : null, PresetMatrixType);
				return true;
			}
			else if (index == 3)
			{
				_CheckVariant((pCtrl != null) ? pCtrl.UserMatrix : null, UserMatrix);
				return true;
			}
			else if (index == 4)
			{
				_CheckVariant((pCtrl != null) ? pCtrl.RG : null, RG);
				return true;
			}
			else if (index == 5)
			{
				_CheckVariant((pCtrl != null) ? pCtrl.GB : null, GB);
				return true;
			}
			else if (index == 6)
			{
				_CheckVariant((pCtrl != null) ? pCtrl.BR : null, BR);
				return true;
			}
			else if (index == 7)
			{
				_CheckVariant((pCtrl != null) ? pCtrl.RB : null, RB);
				return true;
			}
			else if (index == 8)
			{
				_CheckVariant((pCtrl != null) ? pCtrl.GR : null, GR);
				return true;
			}
			else if (index == 9)
			{
				_CheckVariant((pCtrl != null) ? pCtrl.BG : null, BG);
				return true;
			}
			else if (index == 10)
			{
				_CheckVariant((pCtrl != null) ? pCtrl.MultiMatrix : null, MultiMatrix);
				return true;
			}
			else if (index == 11)
			{
				_CheckVariant((pCtrl != null) ? pCtrl.Hue1 : null, Hue1);
				return true;
			}
			else if (index == 12)
			{
				_CheckVariant((pCtrl != null) ? pCtrl.Saturation1 : null, Saturation1);
				return true;
			}
			else if (index == 13)
			{
				_CheckVariant((pCtrl != null) ? pCtrl.Hue2 : null, Hue2);
				return true;
			}
			else if (index == 14)
			{
				_CheckVariant((pCtrl != null) ? pCtrl.Saturation2 : null, Saturation2);
				return true;
			}
			else if (index == 15)
			{
				_CheckVariant((pCtrl != null) ? pCtrl.Hue3 : null, Hue3);
				return true;
			}
			else if (index == 16)
			{
				_CheckVariant((pCtrl != null) ? pCtrl.Saturation3 : null, Saturation3);
				return true;
			}
			else if (index == 17)
			{
				_CheckVariant((pCtrl != null) ? pCtrl.Hue4 : null, Hue4);
				return true;
			}
			else if (index == 18)
			{
				_CheckVariant((pCtrl != null) ? pCtrl.Saturation4 : null, Saturation4);
				return true;
			}
			else if (index == 19)
			{
				_CheckVariant((pCtrl != null) ? pCtrl.Hue5 : null, Hue5);
				return true;
			}
			else if (index == 20)
			{
				_CheckVariant((pCtrl != null) ? pCtrl.Saturation5 : null, Saturation5);
				return true;
			}
			else if (index == 21)
			{
				_CheckVariant((pCtrl != null) ? pCtrl.Hue6 : null, Hue6);
				return true;
			}
			else if (index == 22)
			{
				_CheckVariant((pCtrl != null) ? pCtrl.Saturation6 : null, Saturation6);
				return true;
			}
			else if (index == 23)
			{
				_CheckVariant((pCtrl != null) ? pCtrl.Hue7 : null, Hue7);
				return true;
			}
			else if (index == 24)
			{
				_CheckVariant((pCtrl != null) ? pCtrl.Saturation7 : null, Saturation7);
				return true;
			}
			else if (index == 25)
			{
				_CheckVariant((pCtrl != null) ? pCtrl.Hue8 : null, Hue8);
				return true;
			}
			else if (index == 26)
			{
				_CheckVariant((pCtrl != null) ? pCtrl.Saturation8 : null, Saturation8);
				return true;
			}
			else if (index == 27)
			{
				_CheckVariant((pCtrl != null) ? pCtrl.Hue9 : null, Hue9);
				return true;
			}
			else if (index == 28)
			{
				_CheckVariant((pCtrl != null) ? pCtrl.Saturation9 : null, Saturation9);
				return true;
			}
			else if (index == 29)
			{
				_CheckVariant((pCtrl != null) ? pCtrl.Hue10 : null, Hue10);
				return true;
			}
			else if (index == 30)
			{
				_CheckVariant((pCtrl != null) ? pCtrl.Saturation10 : null, Saturation10);
				return true;
			}
			else if (index == 31)
			{
				_CheckVariant((pCtrl != null) ? pCtrl.Hue11 : null, Hue11);
				return true;
			}
			else if (index == 32)
			{
				_CheckVariant((pCtrl != null) ? pCtrl.Saturation11 : null, Saturation11);
				return true;
			}
			else if (index == 33)
			{
				_CheckVariant((pCtrl != null) ? pCtrl.Hue12 : null, Hue12);
				return true;
			}
			else if (index == 34)
			{
				_CheckVariant((pCtrl != null) ? pCtrl.Saturation12 : null, Saturation12);
				return true;
			}
			else if (index == 35)
			{
				_CheckVariant((pCtrl != null) ? pCtrl.Hue13 : null, Hue13);
				return true;
			}
			else if (index == 36)
			{
				_CheckVariant((pCtrl != null) ? pCtrl.Saturation13 : null, Saturation13);
				return true;
			}
			else if (index == 37)
			{
				_CheckVariant((pCtrl != null) ? pCtrl.Hue14 : null, Hue14);
				return true;
			}
			else if (index == 38)
			{
				_CheckVariant((pCtrl != null) ? pCtrl.Saturation14 : null, Saturation14);
				return true;
			}
			else if (index == 39)
			{
				_CheckVariant((pCtrl != null) ? pCtrl.Hue15 : null, Hue15);
				return true;
			}
			else if (index == 40)
			{
				_CheckVariant((pCtrl != null) ? pCtrl.Saturation15 : null, Saturation15);
				return true;
			}
			else if (index == 41)
			{
				_CheckVariant((pCtrl != null) ? pCtrl.Hue16 : null, Hue16);
				return true;
			}
			else if (index == 42)
			{
				_CheckVariant((pCtrl != null) ? pCtrl.Saturation16 : null, Saturation16);
				return true;
			}
			else if (index == 43)
			{
				_CheckVariant((pCtrl != null) ? pCtrl.AdaptiveMatrix : null, AdaptiveMatrix);
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Does nothing while this control is the basis. If basisLbl and thisLbl are the same
		/// instance, which happens when ctrl is this control, nothing changes either. Otherwise the
		/// label contents are compared as strings. For example, "ON" against "OFF" gives the
		/// variant foreground, while "" against "" restores the normal foreground.
		/// </summary>
		private void _CheckVariant(Label basisLbl, Label thisLbl)
		{
			if (this.Basis)
				return;
			
			if (basisLbl != null)
			{
				if (basisLbl != thisLbl)
				{
					this.Dispatcher.Invoke(new Action(() =>
					{
						// Content is cast to String, so both labels must hold strings or null.
						// Show only ever assigns strings, and String inequality compares by value,
						// not by reference.
						if ((String)basisLbl.Content != (String)thisLbl.Content)
							thisLbl.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
						else
							thisLbl.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
					}));
				}
			}
			else
			{
				// With no basis label to compare against, the cell simply goes back to the normal
				// foreground.
				this.Dispatcher.Invoke(new Action(() =>
				{
					thisLbl.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
				}));
			}
		}
		
		/// <summary>
		/// Packs copies of this file's raw command records into a new SnapDataCB in the same item
		/// order Import uses. SnfValue must not be null; Export and Import both check before
		/// calling. Items the file lacks are skipped, so the array can be shorter, or even empty.
		/// One snp_buffer variable is reused as the ref target for every lookup, and each found
		/// record is copied into a new SnapData before the next lookup.
		/// </summary>
		private void SetSnapData( ref SnapDataCB cb_data )
		{
			List<SnapData> snp_data = new List<SnapData>();
			SnapData snp_buffer = null;
			if ((SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, ref snp_buffer) >= 0) || (SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, ref snp_buffer) >= 0))
			{
				snp_data.Add( new SnapData(snp_buffer) );
			}
			// CHU_SW_FUNCTION_02 holds both the PresetMatrix and UserMatrix bits. It is looked up
			// here and again for UserMatrix, so the buffer holds that record twice.
			// CHU_SW_FUNCTION_03 likewise appears for both Matrix and MultiMatrix.
			if ((SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, ref snp_buffer) >= 0) || (SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, ref snp_buffer) >= 0))
			{
				snp_data.Add( new SnapData(snp_buffer) );
			}
			if ((SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_PRESET_MATRIX, ref snp_buffer) >= 0) || (SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_PRESET_MATRIX, ref snp_buffer) >= 0))
			{
				snp_data.Add( new SnapData(snp_buffer) );
			}
			if ((SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, ref snp_buffer) >= 0) || (SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, ref snp_buffer) >= 0))
			{
				snp_data.Add( new SnapData(snp_buffer) );
			}
			// The analog records are looked up only in their absolute group, just as Show and
			// Import read them.
			if ((SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MATRIX_RG_G, ref snp_buffer) >= 0))
			{
				snp_data.Add( new SnapData(snp_buffer) );
			}
			if ((SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MATRIX_GB_B, ref snp_buffer) >= 0))
			{
				snp_data.Add( new SnapData(snp_buffer) );
			}
			if ((SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MATRIX_BR_R, ref snp_buffer) >= 0))
			{
				snp_data.Add( new SnapData(snp_buffer) );
			}
			if ((SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MATRIX_RB_B, ref snp_buffer) >= 0))
			{
				snp_data.Add( new SnapData(snp_buffer) );
			}
			if ((SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MATRIX_GR_R, ref snp_buffer) >= 0))
			{
				snp_data.Add( new SnapData(snp_buffer) );
			}
			if ((SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MATRIX_BG_G, ref snp_buffer) >= 0))
			{
				snp_data.Add( new SnapData(snp_buffer) );
			}
			if ((SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, ref snp_buffer) >= 0) || (SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, ref snp_buffer) >= 0))
			{
				snp_data.Add( new SnapData(snp_buffer) );
			}
			if ((SnfValue.GetCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_1_HUE, ref snp_buffer) >= 0))
			{
				snp_data.Add( new SnapData(snp_buffer) );
			}
			if ((SnfValue.GetCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_1_SAT, ref snp_buffer) >= 0))
			{
				snp_data.Add( new SnapData(snp_buffer) );
			}
			if ((SnfValue.GetCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_2_HUE, ref snp_buffer) >= 0))
			{
				snp_data.Add( new SnapData(snp_buffer) );
			}
			if ((SnfValue.GetCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_2_SAT, ref snp_buffer) >= 0))
			{
				snp_data.Add( new SnapData(snp_buffer) );
			}
			if ((SnfValue.GetCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_3_HUE, ref snp_buffer) >= 0))
			{
				snp_data.Add( new SnapData(snp_buffer) );
			}
			if ((SnfValue.GetCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_3_SAT, ref snp_buffer) >= 0))
			{
				snp_data.Add( new SnapData(snp_buffer) );
			}
			if ((SnfValue.GetCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_4_HUE, ref snp_buffer) >= 0))
			{
				snp_data.Add( new SnapData(snp_buffer) );
			}
			if ((SnfValue.GetCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_4_SAT, ref snp_buffer) >= 0))
			{
				snp_data.Add( new SnapData(snp_buffer) );
			}
			if ((SnfValue.GetCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_5_HUE, ref snp_buffer) >= 0))
			{
				snp_data.Add( new SnapData(snp_buffer) );
			}
			if ((SnfValue.GetCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_5_SAT, ref snp_buffer) >= 0))
			{
				snp_data.Add( new SnapData(snp_buffer) );
			}
			if ((SnfValue.GetCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_6_HUE, ref snp_buffer) >= 0))
			{
				snp_data.Add( new SnapData(snp_buffer) );
			}
			if ((SnfValue.GetCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_6_SAT, ref snp_buffer) >= 0))
			{
				snp_data.Add( new SnapData(snp_buffer) );
			}
			if ((SnfValue.GetCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_7_HUE, ref snp_buffer) >= 0))
			{
				snp_data.Add( new SnapData(snp_buffer) );
			}
			if ((SnfValue.GetCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_7_SAT, ref snp_buffer) >= 0))
			{
				snp_data.Add( new SnapData(snp_buffer) );
			}
			if ((SnfValue.GetCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_8_HUE, ref snp_buffer) >= 0))
			{
				snp_data.Add( new SnapData(snp_buffer) );
			}
			if ((SnfValue.GetCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_8_SAT, ref snp_buffer) >= 0))
			{
				snp_data.Add( new SnapData(snp_buffer) );
			}
			if ((SnfValue.GetCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_9_HUE, ref snp_buffer) >= 0))
			{
				snp_data.Add( new SnapData(snp_buffer) );
			}
			if ((SnfValue.GetCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_9_SAT, ref snp_buffer) >= 0))
			{
				snp_data.Add( new SnapData(snp_buffer) );
			}
			if ((SnfValue.GetCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_10_HUE, ref snp_buffer) >= 0))
			{
				snp_data.Add( new SnapData(snp_buffer) );
			}
			if ((SnfValue.GetCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_10_SAT, ref snp_buffer) >= 0))
			{
				snp_data.Add( new SnapData(snp_buffer) );
			}
			if ((SnfValue.GetCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_11_HUE, ref snp_buffer) >= 0))
			{
				snp_data.Add( new SnapData(snp_buffer) );
			}
			if ((SnfValue.GetCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_11_SAT, ref snp_buffer) >= 0))
			{
				snp_data.Add( new SnapData(snp_buffer) );
			}
			if ((SnfValue.GetCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_12_HUE, ref snp_buffer) >= 0))
			{
				snp_data.Add( new SnapData(snp_buffer) );
			}
			if ((SnfValue.GetCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_12_SAT, ref snp_buffer) >= 0))
			{
				snp_data.Add( new SnapData(snp_buffer) );
			}
			if ((SnfValue.GetCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_13_HUE, ref snp_buffer) >= 0))
			{
				snp_data.Add( new SnapData(snp_buffer) );
			}
			if ((SnfValue.GetCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_13_SAT, ref snp_buffer) >= 0))
			{
				snp_data.Add( new SnapData(snp_buffer) );
			}
			if ((SnfValue.GetCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_14_HUE, ref snp_buffer) >= 0))
			{
				snp_data.Add( new SnapData(snp_buffer) );
			}
			if ((SnfValue.GetCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_14_SAT, ref snp_buffer) >= 0))
			{
				snp_data.Add( new SnapData(snp_buffer) );
			}
			if ((SnfValue.GetCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_15_HUE, ref snp_buffer) >= 0))
			{
				snp_data.Add( new SnapData(snp_buffer) );
			}
			if ((SnfValue.GetCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_15_SAT, ref snp_buffer) >= 0))
			{
				snp_data.Add( new SnapData(snp_buffer) );
			}
			if ((SnfValue.GetCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_16_HUE, ref snp_buffer) >= 0))
			{
				snp_data.Add( new SnapData(snp_buffer) );
			}
			if ((SnfValue.GetCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_16_SAT, ref snp_buffer) >= 0))
			{
				snp_data.Add( new SnapData(snp_buffer) );
			}
			if ((SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_MODE_SW_00, ref snp_buffer) >= 0) || (SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_MODE_SW_00, ref snp_buffer) >= 0))
			{
				snp_data.Add( new SnapData(snp_buffer) );
			}
			// The buffer carries PanelId, so Import on another control of this kind accepts it. It
			// also carries the current dirty flag, which the receiving Import uses for its own
			// IsDirty.
			cb_data = new SnapDataCB( this.PanelId, snp_data.ToArray() );
			cb_data.IsDirty = IsDirty;
		}
		
		/// <summary>
		/// Each Fire method calls its stored handler only when one is set, passing this control as
		/// the source.
		/// </summary>
		protected void FireClicked( bool shift, bool ctrl )
		{
			if (m_clicked != null)
				m_clicked(this, shift, ctrl);
		}
		protected void FireDraged()
		{
			if (m_draged != null)
				m_draged(this);
		}
		protected void FireDroped( IDataObject data )
		{
			if (m_droped != null)
				m_droped( this, data );
		}
		
		/// <summary>
		/// The preview handler runs on the tunneling pass before any child control. Marking it
		/// handled stops the press from reaching the labels. An unselected control reports the
		/// click at press time and records that in DragStartSelected. An already selected one waits
		/// until the release, so a drag can start from a selected control without clicking it
		/// first.
		/// </summary>
		private void UserControl_PreviewMouseLeftButtonDown( object sender, MouseButtonEventArgs e )
		{
			DragStarted = true;
			DragStartPos = e.GetPosition( this );
			DragStartSelected = false;
			if (Select == false)
			{
				// Shift and Ctrl are read when the button goes down. The host receives them as
				// flags, for example to extend or toggle a selection.
				bool shift = (Keyboard.Modifiers & ModifierKeys.Shift) != 0;
				bool ctrl  = (Keyboard.Modifiers & ModifierKeys.Control) != 0;
				FireClicked(shift, ctrl);
				DragStartSelected = true;
			}
			e.Handled = true;
		}
		/// <summary>
		/// Fires the deferred click only when the press did not already fire one. For example,
		/// releasing on an unselected control reports nothing extra, while releasing on a selected
		/// one reports the click now, with the modifier state at release time.
		/// </summary>
		private void UserControl_PreviewMouseLeftButtonUp( object sender, MouseButtonEventArgs e )
		{
			if (DragStartSelected == false)
			{
				bool shift = (Keyboard.Modifiers & ModifierKeys.Shift) != 0;
				bool ctrl  = (Keyboard.Modifiers & ModifierKeys.Control) != 0;
				FireClicked(shift, ctrl);
				e.Handled = true;
			}
		}
		/// <summary>
		/// A drag starts only while the left button is still down and the pointer has moved past
		/// the system minimum drag distance on either axis. For example, with a threshold of 4
		/// pixels, a move of 5 pixels to the right fires FireDraged and a move of 3 pixels does
		/// not. Clearing DragStarted stops repeat drags until the next press.
		/// </summary>
		private void UserControl_PreviewMouseMove( object sender, MouseEventArgs e )
		{
			if (DragStarted && e.LeftButton == MouseButtonState.Pressed)
			{
				Point pos = e.GetPosition( this );
				if (Math.Abs(pos.X - DragStartPos.X) > SystemParameters.MinimumHorizontalDragDistance
						|| Math.Abs(pos.Y - DragStartPos.Y) > SystemParameters.MinimumVerticalDragDistance)
				{
					DragStarted = false;
					FireDraged();
					e.Handled = true;
				}
			}
		}
		private void UserControl_PreviewDragOver( object sender, DragEventArgs e )
		{
			IDataObject data = e.Data;
			// The format is looked up by its registered name. Only data offering "PC-MSU SnapData"
			// gets the Copy effect; anything else shows None. Both cases are marked handled so no
			// parent or child changes the effect.
			DataFormat frmSrc = DataFormats.GetDataFormat("PC-MSU SnapData");
			if (data != null && data.GetDataPresent(frmSrc.Name))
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
		/// The drop is passed to the callback without checking the format, so the drop handler must
		/// check the data itself. Marking the event handled keeps the drop from also reaching
		/// parent elements.
		/// </summary>
		private void UserControl_PreviewDrop( object sender, DragEventArgs e )
		{
			IDataObject data = e.Data;
			FireDroped(data);
			e.Handled = true;
		}
		
		/// <summary>
		/// These three private events each hold the one handler set through the Set...Callback
		/// methods, and the Fire methods invoke them.
		/// </summary>
		private event ClickDelegate m_clicked = null;
		private event DragDelegate m_draged = null;
		private event DropDelegate m_droped = null;
		/// <summary>
		/// Backing field for IsDirty. It starts false, so a new control draws normal strokes until
		/// an import marks it dirty.
		/// </summary>
		private bool m_dirty = false;
	}
}
