/*
 * Shows and edits the shutter-related settings of one snap file as six label cells (shutter,
 * shutter speed, Ecs, Ecs frequency, Sls, Sls frame), reading each value from the SnapFile through
 * command-group and address lookups. Each switch value is tried first in the CHU_SWITCH_WITH_MASK
 * group and then in CHU_SWITCH_ABS. Export and Import carry these commands in a SnapDataCB for
 * clipboard and drag-and-drop transfers, and Import returns the previous state as undo data.
 * SetBasis and CheckVariant colour each cell against a basis control so that differing values
 * stand out. Two dependency properties bound to the Cnalib object feed the shutter-angle flag and
 * broadcast format into the converters, and every change to them redraws the cells through Show.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Shapes;
using Telririx.Common.CameraFile;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MiniSnapIF;
using Telririx.Common.MsuConverter;
namespace Telririx.Controls.MsuSnapFile
{
	/// <summary>
	/// MsuSnapShutterFileControl.xaml の相互作用ロジック
	/// </summary>
	public partial class MsuSnapShutterFileControl : UserControl, IMiniSnap
	{
		/// <summary>
		/// Set only by the constructor; used only as the binding source in SetBindingToDisplayData.
		/// </summary>
		private Telririx.Common.CnaClassLibrary.Cnalib m_cna;
		/// <summary>
		/// Backing field for SnfValue; null means no file is loaded, and Show then blanks every
		/// cell.
		/// </summary>
		private SnapFile m_snfValue;

		/// <summary>
		/// Each Fire method calls the single callback stored by its matching Set...Callback method,
		/// and does nothing if none is set.
		/// </summary>
		protected void FireClicked(bool shift, bool ctrl)
		{
			if (m_clicked != null)
				m_clicked(this, shift, ctrl);
		}
		protected void FireDraged()
		{
			if (m_draged != null)
				m_draged(this);
		}
		protected void FireDroped(IDataObject data)
		{
			if (m_droped != null)
				m_droped(this, data);
		}

		#region IMiniSnap インターフェイスメンバ

		/// <summary>
		/// ドラッグ&ドロップ開始フラグ
		/// </summary>
		bool DragStarted { get; set; }

		/// <summary>
		/// ドラッグ&ドロップ開始時のマウスの位置
		/// </summary>
		Point DragStartPos { get; set; }

		/// <summary>
		/// ドラッグ&ドロップ開始時にSelect状態であったか
		/// </summary>
		bool DragStartSelected { get; set; }

		/// <summary>
		/// Each Set...Callback method assigns these fields directly, so a new callback replaces the
		/// old one and passing null removes it.
		/// </summary>
		private event DragDelegate m_draged;
		private event DropDelegate m_droped;
		private event ClickDelegate m_clicked;

		/// <summary>
		/// Fixed id written into exported SnapDataCB objects; Import rejects any data that carries
		/// a different id.
		/// </summary>
		public MiniSnapId PanelId
		{
			get
            {
                return MiniSnapId.PI_SNAP_SHUTTER;
            }
		}

		/// <summary>
		/// Starts at -1 and is only stored here; nothing in this class reads it.
		/// </summary>
		private int m_index = -1;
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
		/// Assigning a file rebinds the dependency properties to that file's camera first, so that
		/// Show then formats its values with that camera's shutter-angle and broadcast settings.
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
				SetBindingToDisplayData();
				Show();
			}
		}

		public bool Visible
		{
			get
			{
				return (this.Visibility == System.Windows.Visibility.Visible);
			}
			set
			{
				if (value)
				{
					this.Visibility = System.Windows.Visibility.Visible;
				}
				else
				{
					// Hidden keeps the control's layout space, unlike Collapsed.
					this.Visibility = System.Windows.Visibility.Hidden;
				}
			}
		}

		private bool m_select = false;
		/// <summary>
		/// The selection frame is the stroke of rctSelect, and no stroke means not selected; Export
		/// only gives data while this is true.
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
					rctSelect.Stroke = (Brush)Application.Current.FindResource("brushSceneSelect");
				}
				else
				{
					rctSelect.Stroke = null;
				}
			}
		}

        /// <summary>
        /// Marks this control as the reference that other controls are compared with; SetBasis sets
        /// it, and _CheckVariant skips recolouring while it is true.
        /// </summary>
        public bool Basis { get; set; }

		private bool m_dirty = false;
		/// <summary>
		/// Clearing the flag resets the frames of all six cells to the normal brush; setting it
		/// changes no frame here, and the dirty colour shows on the next _SetBasis call.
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
					rctShutter.Stroke			= (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
					rctShutterSpeed.Stroke		= (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
					rctEcs.Stroke				= (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
					rctEcsFreq.Stroke			= (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
					rctSls.Stroke				= (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
					rctSlsFlame.Stroke			= (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
			}
		}

		/// <summary>
		/// Always true; this control cannot be made read-only.
		/// </summary>
		public bool Editable
		{
			get
			{
				return true;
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
		/// The control itself is the UI element the host places.
		/// </summary>
		public System.Windows.FrameworkElement GetControlUI()
		{
			return this;
		}

		/// <summary>
		/// Rebuilds all six label texts from SnfValue and always returns true; a cell whose command
		/// is missing is left empty, which is different from "OFF".
		/// </summary>
		public bool Show()
		{
            bool shutterFound = false;
            bool shutterAvailable = false;
            if (SnfValue != null)
            {
                // Bit 0 of FUNCTION_01 holds the shutter flag; the ABS group is read only when the
                // WITH_MASK lookup returns a negative result.
                if ((SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 0, ref shutterAvailable) >= 0) ||
                    (SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 0, ref shutterAvailable) >= 0))
                {
                    bool ecsOn = false;
                    // Ecs (bit 1 of FUNCTION_01) and slow shutter (bit 4 of FUNCTION_06) are read
                    // here only to override the shutter cell; a missing command leaves them false.
                    if (SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 1, ref ecsOn) < 0)
                    {
                        SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 1, ref ecsOn);
                    }
                    bool slowOn = false;
                    if (SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_06, 4, ref slowOn) < 0)
                    {
                        SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_06, 4, ref slowOn);
                    }
                    // Example: shutter bit true and Ecs bit true gives "OFF"; the shutter shows
                    // "ON" only when neither Ecs nor slow shutter is on.
                    shutterAvailable = shutterAvailable && (!ecsOn) && (!slowOn);

					if (shutterAvailable)
					{
						Shutter.Content = "ON";
					}
					else
					{
						Shutter.Content = "OFF";
					}
					shutterFound = true;
				}
			}
			if (!shutterFound)
			{
				Shutter.Content = "";
			}
			byte shuttervalue_8bit = 0x00;
			byte dummy = 0x00;
			// The mask output is not used for display; only the selected value goes to the
			// converter.
			if (SnfValue != null && ((SnfValue.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_SHUTTER_SELECT, ref shuttervalue_8bit, ref dummy) >= 0) || 
				(SnfValue.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_SHUTTER_SELECT, ref shuttervalue_8bit, ref dummy) >= 0)))
			{
                // The converter also takes the cached shutter-angle flag and broadcast format, so
                // the same byte can show different text when those dependency properties change.
                ShutterMultiValueConverter converter = new ShutterMultiValueConverter();
                ShutterSpeed.Content = (string)converter.Convert(
				                            new object[] {
				                                new Telririx.Common.CnaClassLibrary.CnaByteValue { m_value = shuttervalue_8bit, m_valid = true },
				                                m_shutterAngleOn,
				                                m_broadcastFormat
				                            },
				                            null,
				                            null,
				                            null
				                        );
			}
			else
			{
				ShutterSpeed.Content = "";
			}
			{
				bool ecs = false;
				// Ecs shows "ON" only when its own bit and the shutter bit (bit 0 of FUNCTION_01)
				// are both set; for example, Ecs true with shutter false shows "OFF".
				if (SnfValue != null && ((SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 1, ref ecs) >= 0) || 
					(SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 1, ref ecs) >= 0)))
				{
					bool available = false;
					if(SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 0, ref available)<0)
					{
						SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 0, ref available);
					}
					ecs = ecs && available;
					if (ecs)
					{
						this.Ecs.Content = "ON";
					}
					else
					{
						this.Ecs.Content = "OFF";
					}
				}
				else
				{
					//ECS ON/OFFコマンドが見つからなかった
					this.Ecs.Content = "";
				}
			}
			{
				short Ecsvalue_16bit = 0x00;
				// The Ecs frequency is an analog value and is looked up only in the CHU_ANALOG_ABS
				// group, with no masked variant.
				if (SnfValue != null && (SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_ECS_FREQUENCY, ref Ecsvalue_16bit) >= 0))
				{
                    EcsMultiValueConverter converter = new EcsMultiValueConverter();
					EcsFreq.Content = (string)converter.Convert(
					                            new object[] {
					                                new Telririx.Common.CnaClassLibrary.CnaShortValue { m_value = Ecsvalue_16bit, m_valid = true },
					                                m_broadcastFormat
					                            },
					                            null,
					                            null,
					                            null
					                        );
				}
				else
				{
					EcsFreq.Content = "";
				}
			}
			{
				bool slow = false;
				// Slow shutter reads bit 4 of FUNCTION_06 but is gated by the shutter bit in
				// FUNCTION_01, the same way as Ecs.
				if (SnfValue != null && ((SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_06, 4, ref slow) >= 0) || 
					(SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_06, 4, ref slow) >= 0)))
				{
					bool available = false;
					if(SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 0, ref available)<0)
					{
						SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 0, ref available);
					}
					slow = slow && available;
					if (slow)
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
					//Slow Shutter ON/OFFコマンドが見つからなかった
					Sls.Content = "";
				}
			}
			{
				byte slsvalue_8bit = 0x00;
				byte slsDummy = 0x00;
				// The slow-shutter frame select is formatted from its byte alone; the broadcast
				// format and angle flag do not affect it.
				if (SnfValue != null && ((SnfValue.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_SLOW_SHUTTER_SELECT, ref slsvalue_8bit, ref slsDummy) >= 0) || 
					(SnfValue.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_SLOW_SHUTTER_SELECT, ref slsvalue_8bit, ref slsDummy) >= 0)))
				{
					CnaByteValueToSlowShutterConverter converter = new CnaByteValueToSlowShutterConverter();
					SlsFlame.Content = (string)converter.Convert(
					                            new Telririx.Common.CnaClassLibrary.CnaByteValue { m_value = slsvalue_8bit, m_valid = true },
					                            null,
					                            null,
					                            null
					                        );
				}
				else
				{
					SlsFlame.Content = "";
				}
			}
			return true;
		}

		/// <summary>
		/// Returns null unless a file is loaded and the control is both visible and selected, so
		/// callers can gather data only from the selected panels.
		/// </summary>
		public SnapDataCB Export()
		{
			SnapDataCB cb_data = null;
			if ((SnfValue != null) && (Visible == true) && (Select == true))
				SetSnapData(ref cb_data);
			return cb_data;
		}

		public bool Import(SnapDataCB cb_data, ref SnapDataCB undo_data)
		{
			if (SnfValue == null)
			{
				return false;
			}

			// Data exported by a different panel type is refused before anything changes, so no
			// undo data is produced for it.
			if (cb_data.Id != PanelId)
			{
				return false;
			}

			// Takes a snapshot of the current commands before any write, so undo_data holds the
			// state as it was before this import.
			SetSnapData(ref undo_data);

			// A clean control becomes dirty; an already dirty one takes the incoming flag.
			// Example: IsDirty false gives true; IsDirty true with cb_data.IsDirty false gives
			// false, which also resets the frames.
			IsDirty = IsDirty ? cb_data.IsDirty : true;

			bool bChanged = false;
			bool shutterAvailable = false;
			// Values are read from whichever group the clipboard data carries and are written to
			// whichever group the file accepts, with WITH_MASK tried first on both sides.
			if((cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 0, ref shutterAvailable) >= 0) || 
				(cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 0, ref shutterAvailable) >= 0))
			{
				if((SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 0, shutterAvailable)>=0) || 
					(SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 0, shutterAvailable)>=0))
				{
					bChanged = true;
                    // The second argument picks the cell to repaint, using the same 0 to 5 order
                    // as Show, SetSnapData and CheckVariant.
                    SetBasis(Basis, 0);
				}
			}
			byte shuttervalue_8bit = 0x00;
			byte shutterMask = 0x00;
			if((cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_SHUTTER_SELECT, ref shuttervalue_8bit, ref shutterMask) >= 0) || 
				(cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_SHUTTER_SELECT, ref shuttervalue_8bit, ref shutterMask) >= 0))
			{
				if((SnfValue.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_SHUTTER_SELECT, shuttervalue_8bit, shutterMask)>= 0) || 
					(SnfValue.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_SHUTTER_SELECT, shuttervalue_8bit, shutterMask)>= 0))
				{
					bChanged = true;
                    SetBasis(Basis, 1);
				}
			}

			bool Ecs = false;
			if((cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 1, ref Ecs)>= 0) || 
				(cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 1, ref Ecs)>= 0))
			{
				if((SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 1, Ecs)>=0) || 
					(SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 1, Ecs)>=0))
				{
					bChanged = true;
                    SetBasis(Basis, 2);
				}
			}
			short Ecsvalue_16bit = 0x00;
			// The Ecs frequency is copied only when both the read and the write succeed in the ABS
			// analog group.
			if(cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_ECS_FREQUENCY, ref Ecsvalue_16bit)>= 0 && 
				SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_ECS_FREQUENCY, Ecsvalue_16bit)>=0)
			{
				bChanged = true;
                SetBasis(Basis, 3);
			}

			bool slow = false;
			if((cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_06, 4, ref slow)>= 0) || 
				(cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_06, 4, ref slow)>= 0))
			{
				if((SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_06, 4, slow)>=0) || 
					(SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_06, 4, slow)>=0))
				{
					bChanged = true;
                    SetBasis(Basis, 4);
				}
			}
			byte slsvalue_8bit = 0x00;
			byte slsMask = 0x00;
			if((cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_SLOW_SHUTTER_SELECT, ref slsvalue_8bit, ref slsMask) >= 0) || 
				(cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_SLOW_SHUTTER_SELECT, ref slsvalue_8bit, ref slsMask) >= 0))
			{
				if((SnfValue.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_SLOW_SHUTTER_SELECT, slsvalue_8bit, slsMask)>= 0) || 
					(SnfValue.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_SLOW_SHUTTER_SELECT, slsvalue_8bit, slsMask)>= 0))
				{
					bChanged = true;
                    SetBasis(Basis, 5);
				}
			}

			// The labels are redrawn only when at least one command was written, and the return
			// value tells the caller whether anything changed.
			if (bChanged)
				Show();
			return bChanged;
		}

        /// <summary>
        /// Stores isBasis in Basis and then repaints one cell chosen by index 0 to 5; any other
        /// index changes no cell, returns false, and still updates Basis.
        /// </summary>
        public bool SetBasis(bool isBasis, int index)
        {
            Basis = isBasis;
            if (index == 0)
            {
                _SetBasis(isBasis, this.Shutter, rctShutter);
                return true;
            }
            else if (index == 1)
            {
                _SetBasis(isBasis, this.ShutterSpeed, rctShutterSpeed);
                return true;
            }
            else if (index == 2)
            {
                _SetBasis(isBasis, this.Ecs, rctEcs);
                return true;
            }
            else if (index == 3)
            {
                _SetBasis(isBasis, this.EcsFreq, rctEcsFreq);
                return true;
            }
            else if (index == 4)
            {
                _SetBasis(isBasis, this.Sls, rctSls);
                return true;
            }
            else if (index == 5)
            {
                _SetBasis(isBasis, this.SlsFlame, rctSlsFlame);
                return true;
            }
            else { return false; }
        }

        /// <summary>
        /// A basis cell gets the comparison frame and the basis colours; a non-basis cell gets a
        /// frame that depends on IsDirty and a normal background, and its foreground is left for
        /// _CheckVariant.
        /// </summary>
        private void _SetBasis(bool isBasis, Label lbl, Rectangle rct)
        {
            if (isBasis)
            {
                // Dispatcher.Invoke runs the brush changes synchronously on the control's UI
                // thread, so SetBasis can be called from another thread.
                this.Dispatcher.Invoke(
                    new Action(
                        delegate
                        {
                            rct.Stroke = (Brush)Application.Current.FindResource("brushSceneComp");
                            lbl.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
                            lbl.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                        }
                    )
                );
            }
            else
            {
                this.Dispatcher.Invoke(
                    new Action(
                        delegate
                        {
                            if (IsDirty)
                            {
                                rct.Stroke = (Brush)Application.Current.FindResource("brushSceneComp");
                            }
                            else
                            {
                                rct.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                            }
                            lbl.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                        }
                    )
                );
            }
        }

        /// <summary>
        /// Compares one cell, chosen by index 0 to 5, with the same cell of the basis control ctrl
        /// and returns false for any other index.
        /// </summary>
        public bool CheckVariant(IMiniSnap ctrl, int index)
        {
            // A direct cast: a non-null ctrl of another IMiniSnap type throws here, while a null
            // ctrl reaches _CheckVariant with null labels and resets the colour.
            MsuSnapShutterFileControl control = (MsuSnapShutterFileControl)ctrl;
            if (index == 0)
            {
                _CheckVariant(control?.Shutter, this.Shutter);
                return true;
            }
            else if (index == 1)
            {
                _CheckVariant(control?.ShutterSpeed, this.ShutterSpeed);
                return true;
            }
            else if (index == 2)
            {
                _CheckVariant(control?.Ecs, this.Ecs);
                return true;
            }
            else if (index == 3)
            {
                _CheckVariant(control?.EcsFreq, this.EcsFreq);
                return true;
            }
            else if (index == 4)
            {
                _CheckVariant(control?.Sls, this.Sls);
                return true;
            }
            else if (index == 5)
            {
                _CheckVariant(control?.SlsFlame, this.SlsFlame);
                return true;
            }
            else { return false; }
        }

        /// <summary>
        /// Colours thisLbl with the variant brush when its text differs from basisLbl's text, and
        /// with the normal foreground otherwise.
        /// </summary>
        private void _CheckVariant(Label basisLbl, Label thisLbl)
        {
            // The basis control is never recoloured as a variant of itself.
            if (Basis) return;
            if (basisLbl != null)
            {
                // When this control is the basis control, the two labels are the same object and
                // are left as they are.
                if (basisLbl != thisLbl)
                {
                    this.Dispatcher.Invoke(
                        new Action(
                            delegate
                            {
                                // Both contents are cast to string, so this relies on every label
                                // content set by Show being a string; for example "ON" against
                                // "OFF" counts as a variant.
                                if ((string)basisLbl.Content != (string)thisLbl.Content)
                                {
                                    thisLbl.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                                }
                                else
                                {
                                    thisLbl.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                                }
                            }
                        )
                    );
                }
            }
            else
            {
                // With no basis label, any earlier variant colour is removed.
                this.Dispatcher.Invoke(
                    new Action(
                        delegate
                        {
                            thisLbl.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                        }
                    )
                );
            }
        }

		#endregion

		#region DP宣言
        /// <summary>
        /// Fed through a one-way binding set in SetBindingToDisplayData; the callback copies the
        /// value into m_shutterAngleOn and redraws.
        /// </summary>
        public static readonly DependencyProperty ShutterAngleOnProperty = DependencyProperty.Register(
			"ShutterAngleOn", typeof(bool), typeof(MsuSnapShutterFileControl),
			new PropertyMetadata(false, new PropertyChangedCallback(MsuSnapShutterFileControl.OnShutterAngleOnChanged))
		);
        /// <summary>
        /// Starts at BCF_UNKNOWN until a binding supplies the camera's real format.
        /// </summary>
        public static readonly DependencyProperty BroadcastFormatProperty = DependencyProperty.Register(
            "BroadcastFormat", typeof(Telririx.Common.CnaClassLibrary.CHU_BloadCastFormatType), typeof(MsuSnapShutterFileControl),
			new PropertyMetadata(Telririx.Common.CnaClassLibrary.CHU_BloadCastFormatType.BCF_UNKNOWN, new PropertyChangedCallback(MsuSnapShutterFileControl.OnBroadcastFormatChanged))
		);
        #endregion

		/// <summary>
		/// Plain copies of the two dependency property values, kept so that Show can pass them to
		/// the converters without reading the properties.
		/// </summary>
		private bool m_shutterAngleOn = false;
		private Telririx.Common.CnaClassLibrary.CHU_BloadCastFormatType m_broadcastFormat = Telririx.Common.CnaClassLibrary.CHU_BloadCastFormatType.BCF_UNKNOWN;

        /// <summary>
        /// The Cnalib object is stored for later binding; no file is loaded until SnfValue is
        /// assigned.
        /// </summary>
        public MsuSnapShutterFileControl(Telririx.Common.CnaClassLibrary.Cnalib cna)
        {
            this.InitializeComponent();
            this.m_cna = cna;
        }

		/// <summary>
		/// Builds a new SnapDataCB that holds a copy of each command this panel shows, plus the
		/// current dirty flag, and returns it through cb_data; SnfValue must be non-null.
		/// </summary>
		private void SetSnapData(ref SnapDataCB cb_data)
		{
			List<SnapData> flist = new List<SnapData>();

			// Reused for every lookup; an entry is added only when its lookup returns a
			// non-negative result, so missing commands are simply left out of the list.
			SnapData cmdData = null;
			// 41/129 <-> 33/129: shutter
			if( (SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, ref cmdData) >= 0) ||
				(SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, ref cmdData) >= 0))
			{
				flist.Add(new SnapData(cmdData));
			}
			// 41/0 <-> 33/0: shutter speed
			if( (SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_SHUTTER_SELECT, ref cmdData) >= 0) ||
				(SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_SHUTTER_SELECT, ref cmdData) >= 0))
			{
				flist.Add(new SnapData(cmdData));
			}
			// 41/129 <-> 33/129: ECS
			if( (SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, ref cmdData) >= 0) ||
				(SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, ref cmdData) >= 0))
			{
				// FUNCTION_01 is looked up a second time because Ecs is bit 1 of the same command
				// that holds the shutter flag.
				flist.Add(new SnapData(cmdData));
			}
			// 35/65: ECS frequency
			if( (SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_ECS_FREQUENCY, ref cmdData) >= 0))
			{
				flist.Add(new SnapData(cmdData));
			}
			// 41/137 <-> 33/137: slow shutter
			if( (SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_06, ref cmdData) >= 0) ||
				(SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_06, ref cmdData) >= 0))
			{
				flist.Add(new SnapData(cmdData));
			}
			// 41/32 <-> 33/32: sls flame
			if( (SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_SLOW_SHUTTER_SELECT, ref cmdData) >= 0) ||
				(SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_SLOW_SHUTTER_SELECT, ref cmdData) >= 0))
			{
				flist.Add(new SnapData(cmdData));
			}

			// Tags the data with this panel's id, which Import checks on the receiving side.
			cb_data = new SnapDataCB(PanelId, flist.ToArray());

			cb_data.IsDirty = IsDirty;
		}

        /// <summary>
        /// Points the two dependency properties at the current file's camera; the old bindings are
        /// cleared first so that a previous file's camera does not keep feeding values.
        /// </summary>
        private void SetBindingToDisplayData()
		{
			// Clearing a binding returns the property to its default, which can fire the change
			// callback and redraw before the new binding is set.
			if(BindingOperations.IsDataBound(this, MsuSnapShutterFileControl.ShutterAngleOnProperty))
			{
				BindingOperations.ClearBinding(this, MsuSnapShutterFileControl.ShutterAngleOnProperty);
			}
			if(BindingOperations.IsDataBound(this, MsuSnapShutterFileControl.BroadcastFormatProperty))
			{
				BindingOperations.ClearBinding(this, MsuSnapShutterFileControl.BroadcastFormatProperty);
			}
            // The bindings are made only with a Cnalib object, a header and a non-negative camera
            // number; otherwise the properties keep their defaults.
            if ((m_cna != null) && (SnfValue!=null) && (SnfValue.m_header != null) && (SnfValue.m_header.m_camNo >= 0))
            { 
                Binding bindShutterAngleOn = new Binding("ShutterAngleOn");
                bindShutterAngleOn.Source = m_cna;
                bindShutterAngleOn.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, MsuSnapShutterFileControl.ShutterAngleOnProperty, bindShutterAngleOn);

                Binding bindBroadcastFormat = new Binding("BroadcastFormat");
                // The broadcast format comes from the per-camera entry chosen by the header's
                // camera number, while the shutter-angle flag comes from the Cnalib object itself.
                bindBroadcastFormat.Source = m_cna.CnaValueArray[SnfValue.m_header.m_camNo];
                bindBroadcastFormat.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, MsuSnapShutterFileControl.BroadcastFormatProperty, bindBroadcastFormat);
            }
		}
		/// <summary>
		/// Static callback registered with ShutterAngleOnProperty; it copies the new value into the
		/// instance field that Show reads.
		/// </summary>
		private static void OnShutterAngleOnChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{
			MsuSnapShutterFileControl control = (MsuSnapShutterFileControl)obj;
			// Reads the value back from the object rather than from args, which gives the same
			// effective value.
			control.m_shutterAngleOn = (bool)obj.GetValue(MsuSnapShutterFileControl.ShutterAngleOnProperty);
			Console.WriteLine("OnShutterAngleOnChanged[Cam:{0}] - Shutter Angle:{1}\r\n", control.SnfValue.m_header.m_camNo, control.m_shutterAngleOn.ToString());
			// Redraws so the shutter speed text is formatted again with the new angle setting.
			control.Show();
		}
		private static void OnBroadcastFormatChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{
			MsuSnapShutterFileControl control = (MsuSnapShutterFileControl)obj;
			control.m_broadcastFormat = (Telririx.Common.CnaClassLibrary.CHU_BloadCastFormatType)obj.GetValue(MsuSnapShutterFileControl.BroadcastFormatProperty);
			Console.WriteLine("OnBroadcastFormatChanged[Cam:{0}] - Broadcast Format:{1}\r\n", control.SnfValue.m_header.m_camNo, control.m_broadcastFormat.ToString());
			control.Show();
		}

		#region SnapShotControl envet
		/// <summary>
		/// On press the drag origin is recorded; an unselected control is selected right away
		/// through the click callback, and DragStartSelected stops the release from firing a second
		/// click.
		/// </summary>
		private void UserControl_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			DragStarted = true;
			DragStartPos = e.GetPosition(this);
			//ドラッグスタート時にSelect状態にしていない場合、
			//    シングルクリック（左ボタンを離す）でSelect状態にする。
			//ドラッグスタート時にSelect状態にしていた場合、
            //	  ドラッグスタート後にOnSelect状態のやり直しになる。
            //	  ドロップに失敗した場合にSelect状態が解除できなくなるので対応。
            DragStartSelected = false;
			// Modifier keys are passed on so that the handler can tell shift and ctrl selection
			// apart.
			if (Select == false)
			{
				bool shift = ((Keyboard.Modifiers & ModifierKeys.Shift) != 0);
				bool ctrl = ((Keyboard.Modifiers & ModifierKeys.Control) != 0);
				FireClicked(shift, ctrl);
				DragStartSelected = true;
			}
			// Marking the preview as handled stops the press from reaching the labels inside and
			// the bubbling mouse-down event.
			e.Handled = true;
		}
		/// <summary>
		/// The release fires a click only when the control was already selected at press time.
		/// </summary>
		private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			//ドラッグスタート時にSelect状態にしていない場合、
			//    シングルクリック（左ボタンを離す）でSelect状態にする。
			//ドラッグスタート時にSelect状態にしていた場合、
            //	  ドラッグスタート後にOnSelect状態のやり直しになる。
            //	  ドロップに失敗した場合にSelect状態が解除できなくなるので対応。
            if (DragStartSelected == false)
			{
				bool shift = ((Keyboard.Modifiers & ModifierKeys.Shift) != 0);
				bool ctrl = ((Keyboard.Modifiers & ModifierKeys.Control) != 0);
				FireClicked(shift, ctrl);
				e.Handled = true;
			}
		}
		/// <summary>
		/// A drag begins only while the left button stays down after a press on this control.
		/// </summary>
		private void UserControl_PreviewMouseMove(object sender, MouseEventArgs e)
		{
			if ((DragStarted == true) &&
				(e.LeftButton == MouseButtonState.Pressed))
			{
				Point pos = e.GetPosition(this);
				// A drag starts once the pointer moves beyond the system minimum drag distance on
				// either axis; for example, with a minimum of 4, a move of 5 on X alone is enough.
				if ((Math.Abs(pos.X - DragStartPos.X) > SystemParameters.MinimumHorizontalDragDistance) ||
					(Math.Abs(pos.Y - DragStartPos.Y) > SystemParameters.MinimumVerticalDragDistance))
				{
					// Clearing the flag first makes the drag callback fire only once per press.
					DragStarted = false;
					FireDraged();
					e.Handled = true;
				}
			}
		}
		/// <summary>
		/// Shows a copy cursor only for data in the named snap data format and refuses anything
		/// else.
		/// </summary>
		private void UserControl_PreviewDragOver(object sender, DragEventArgs e)
		{
			IDataObject data = e.Data;
			// GetDataFormat registers the format name if it is not already known and returns it,
			// so the check compares format names.
			DataFormat df = DataFormats.GetDataFormat("PC-MSU SnapData");
			if ((data != null) && (data.GetDataPresent(df.Name)))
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
		/// The dropped data is handed on to the drop callback unchecked; that callback decides
		/// whether to call Import.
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
