/*
 * A WPF cell that shows two values from one snapshot file: the on/off state of bit 4 of the SD
 * function switch, and the analog value at address 0x9c. Show reads these from the file into the
 * SdGamma and Master labels. Export packs the same commands into a SnapDataCB. Import first saves
 * the current data as undo, then writes matching commands back and redraws. SetBasis and
 * CheckVariant colour each label against a reference cell. The mouse handlers turn presses, moves
 * and drops into the click, drag and drop callbacks.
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
using Telririx.Common.CameraFile;
using Telririx.Common.MsuConverter;
using Telririx.Common.MiniSnapIF;

namespace Telririx.Controls.MsuSnapFile
{
	/// <summary>
	/// MsuSnapSDGammaFileControl.xaml の相互作用ロジック
	/// </summary>
	public partial class MsuSnapSDGammaFileControl : UserControl, IMiniSnap
	{
		/// <summary>
		/// Snapshot file on display; while null, Show blanks both labels and Import refuses data.
		/// </summary>
		SnapFile m_snfValue = null;
	    bool m_select = false;
	    /// <summary>
	    /// Clearing this flag resets both cell borders, and _SetBasis reads it to choose the border
	    /// colour when basis marking is removed.
	    /// </summary>
	    bool m_dirty = false;
	    private int m_index = -1;

	    
		/// <summary>
		/// These events are filled by plain assignment in the Set...Callback methods, so each call
		/// replaces the previous handler rather than adding one.
		/// </summary>
		private event ClickDelegate m_clicked;
	    private event DragDelegate m_draged;
	    private event DropDelegate m_droped;

		/// <summary>
		/// Armed on each left press and cleared once the pointer passes the system drag distance,
		/// so one press fires at most one drag.
		/// </summary>
		private bool DragStarted { get; set; }
		private Point DragStartPos { get; set; }
		/// <summary>
		/// True when the press already fired the click, so the release handler does not fire it a
		/// second time.
		/// </summary>
		private bool DragStartSelected { get; set; }

		public MiniSnapId PanelId { get { return MiniSnapId.PI_SNAP_SD_GAMMA; } }
		public int Index { get { return m_index; } set { m_index = value; } }

		public SnapFile SnfValue
		{
			get { return m_snfValue; }
			set
			{
				m_snfValue = value;
				// Assigning a file redraws the labels at once.
				Show();
			}
		}

		public bool Visible
		{
			get
			{
				return (Visibility == System.Windows.Visibility.Visible);
			}
			set
			{
				if (value)
				{
					Visibility = System.Windows.Visibility.Visible;
				}
				else
				{
					// Hidden, unlike Collapsed, keeps the cell's layout space.
					Visibility = System.Windows.Visibility.Hidden;
				}
			}
		}


		/// <summary>
		/// Selection is shown only by the outer rectangle's stroke; Export also requires it.
		/// </summary>
		public bool Select 
		{
			get { return m_select; }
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

	    public bool Basis { get; set; }

	    public bool IsDirty 
		{
			get { return m_dirty; }
			set
			{
				m_dirty = value;
				if (!m_dirty)
				{
					rctSdGamma.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
					rctMaster.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
				}
			}
		}

		public bool Editable
		{
			get { return true; }
		}


		public MsuSnapSDGammaFileControl()
		{
			InitializeComponent();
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


		public FrameworkElement GetControlUI()
		{
			return this;
		}

		/// <summary>
		/// Each switch read tries the masked group first and falls back to the absolute group;
		/// arg_bool receives bit 4. A failed read blanks the label. The result is always true.
		/// </summary>
		public bool Show()
		{
			bool arg_bool = false;

            if (SnfValue != null && 
                (SnfValue.GetBitCommandData((byte)CommandGroups.CCU_SWITCH_WITH_MASK, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_01, 4, ref arg_bool) >= 0 ||
                SnfValue.GetBitCommandData((byte)CommandGroups.CCU_SWITCH_ABS, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_01, 4, ref arg_bool) >= 0))
			{
                if (arg_bool)
                {
                    SdGamma.Content = "ON";
                }
                else
                {
                    SdGamma.Content = "OFF";
                }
			}
			else
			{
				SdGamma.Content = "";
			}

			short arg_short = 0;
			if(SnfValue != null &&  SnfValue.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 0x9c, ref arg_short) >=0)
			{
				ShortToNormalPaintDataConverter cnv = new ShortToNormalPaintDataConverter();
				// The raw short is wrapped as a valid CnaShortValue so the shared converter
				// formats it the same way as other paint cells.
				Master.Content = (string)cnv.Convert(new CnaShortValue() { m_valid = true, m_value = arg_short }, null, null, null);
			}
			else
			{
				Master.Content = "";
			}

			return true;
		}

		public SnapDataCB Export()
		{
			SnapDataCB cb_data = null;

			// Hidden or unselected cells export null, which lets the caller skip them.
			if (SnfValue != null && Visible && Select)
			{
				SetSnapData(ref cb_data);
			}

			return cb_data;
		}

		/// <summary>
		/// Returns false without touching anything when no file is loaded or the data belongs to
		/// another panel type.
		/// </summary>
		public bool Import(SnapDataCB cb_data, ref SnapDataCB undo_data)
		{
			if (SnfValue == null)
			{
				return false;
			}

			if (cb_data.Id != PanelId)
			{
				return false;
			}

			// The undo copy is taken before any write, even if nothing below succeeds.
			SetSnapData(ref undo_data);
			// A clean cell always becomes dirty; an already dirty cell takes the pasted flag. For
			// example, pasting clean data onto a dirty cell sets false, which also resets the
			// borders.
			IsDirty = IsDirty ? cb_data.IsDirty : true;

			bool sucess = false;

			bool arg_bool = false;
            if (cb_data.GetBitCommandData((byte)CommandGroups.CCU_SWITCH_WITH_MASK, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_01, 4, ref arg_bool) >= 0 || cb_data.GetBitCommandData((byte)CommandGroups.CCU_SWITCH_ABS, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_01, 4, ref arg_bool) >= 0)
            {
                // The masked group is written first and the absolute group only if that fails,
                // matching the order used for reads.
                if (SnfValue.SetBitCommandData((byte)CommandGroups.CCU_SWITCH_WITH_MASK, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_01, 4, arg_bool) >= 0 ||
                    SnfValue.SetBitCommandData((byte)CommandGroups.CCU_SWITCH_ABS, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_01, 4, arg_bool) >= 0)
                {
                    sucess = true;
                    // Repaints just the SD gamma cell (index 0) using the current Basis value.
                    SetBasis(Basis, 0);
                }
            }

			short arg_short = 0;
			if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 0x9c, ref arg_short) >= 0)
			{
				if (SnfValue.SetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 0x9c, arg_short) >= 0)
				{
					sucess = true;
					SetBasis(Basis, 1);
				}
			}

			// Redraws only when at least one value was written.
			if (sucess)
			{
				Show();
			}

			return sucess;
		}

		
		/// <summary>
		/// Basis is stored before the index check, so an index other than 0 or 1 still changes
		/// Basis but repaints nothing and returns false.
		/// </summary>
		public bool SetBasis(bool isBasis, int index)
		{
			Basis = isBasis;
			if (index == 0)
			{
				_SetBasis(isBasis, this.SdGamma, this.rctSdGamma);
				return true;
			}
			if (index == 1)
			{
				_SetBasis(isBasis, this.Master, this.rctMaster);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Dispatcher.Invoke runs the brush changes on the control's own thread and waits for them.
		/// Removing basis leaves the foreground as it is.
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
					}),
				new object[] { });
			}
			else
			{
				this.Dispatcher.Invoke(new Action(() =>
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
				}),
				new object[] { });
			}

		}

	    public bool CheckVariant(IMiniSnap ctrl, int index)
	    {
		    // A null ctrl passes this cast and resets the label's foreground; a control of another
		    // type throws InvalidCastException.
		    MsuSnapSDGammaFileControl basisCtrl = (MsuSnapSDGammaFileControl)ctrl;
			if (index == 0)
			{
				Label basisLbl = basisCtrl != null ? basisCtrl.SdGamma : null;
				_CheckVariant(basisLbl, SdGamma);
				return true;
			}
			if (index == 1)
			{
				Label basisLbl = basisCtrl != null ? basisCtrl.Master : null;
				_CheckVariant(basisLbl, Master);
				return true;
			}
			return false;
	    }

		/// <summary>
		/// The basis cell itself is never recoloured, and a label compared with itself is left
		/// unchanged.
		/// </summary>
		private void _CheckVariant(Label basisLbl, Label thisLbl)
		{
			if (Basis)
				return;
			if (basisLbl != null)
			{
				if (basisLbl != thisLbl)
				{
					this.Dispatcher.Invoke(new Action(() =>
					{
						// The compared value is the label text, so "ON" against "OFF" marks this
						// label as a variant.
						if ((string)basisLbl.Content != (string)thisLbl.Content)
						{
							thisLbl.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
						}
						else
						{
							thisLbl.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
						}
					}),
					new object[] { });
				}
			}
			else
			{
				this.Dispatcher.Invoke(new Action(() =>
				{
					thisLbl.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
				}),
				new object[] { });
			}
		}

		/// <summary>
		/// Builds a SnapDataCB with zero, one or two entries, depending on which commands the file
		/// holds. SnfValue must not be null; Export and Import check this before calling.
		/// </summary>
		private void SetSnapData(ref SnapDataCB cb_data)
		{
			List<SnapData> list = new List<SnapData>();

			SnapData data = null;

		    if (SnfValue.GetCommandData((byte)CommandGroups.CCU_SWITCH_WITH_MASK, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_01, ref data) >= 0 ||
		        SnfValue.GetCommandData((byte)CommandGroups.CCU_SWITCH_ABS, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_01, ref data) >= 0)
		    {
		        list.Add(new SnapData(data));
		    }

			if (SnfValue.GetCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 0x9c, ref data) >= 0)
			{
				list.Add(new SnapData(data));
			}

			cb_data = new SnapDataCB(PanelId, list.ToArray());
			// The dirty flag travels with the data so Import can pass it on to the target cell.
			cb_data.IsDirty = IsDirty;
		}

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

		/// <summary>
		/// A press on an unselected cell fires the click at once, so the cell is selected before
		/// any drag starts. Handled stops the press from reaching child elements.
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

		private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			// An already selected cell reports its click on release instead, after any drag has
			// had a chance to start.
			if (!DragStartSelected)
			{
				bool shift = ((Keyboard.Modifiers & ModifierKeys.Shift) != 0);
				bool ctrl = ((Keyboard.Modifiers & ModifierKeys.Control) != 0);

				FireClicked(shift, ctrl);
				e.Handled = true;
			}
		}

		private void UserControl_PreviewMouseMove(object sender, MouseEventArgs e)
		{
			if (DragStarted && e.LeftButton == MouseButtonState.Pressed)
			{
				Point pos = e.GetPosition(this);
				// Movement past either system threshold counts as a drag; for example, a
				// horizontal threshold of 4 means a 5-pixel move starts one.
				if (Math.Abs(pos.X - DragStartPos.X) > SystemParameters.MinimumHorizontalDragDistance
					|| Math.Abs(pos.Y - DragStartPos.Y) > SystemParameters.MinimumVerticalDragDistance)
				{
					DragStarted = false;
					FireDraged();
					e.Handled = true;
				}
			}
		}

		private void UserControl_PreviewDragOver(object sender, DragEventArgs e)
		{
			IDataObject data = e.Data;

			// Drop is allowed, as a copy, only when the data carries the "PC-MSU SnapData" format.
			DataFormat myFormat = DataFormats.GetDataFormat("PC-MSU SnapData");
			if (data != null
				&& data.GetDataPresent(myFormat.Name))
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

			// The data is passed to the drop callback without a format check; the effects set in
			// DragOver decide what the user sees as allowed.
			FireDroped(data);

			e.Handled = true;
		}


	}
}
