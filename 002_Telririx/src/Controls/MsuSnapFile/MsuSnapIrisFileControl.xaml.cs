/*
 * Shows and edits the iris settings held in one snap file, as a cell that can be selected: the
 * iris position as an analog value, and the close and auto-iris states as two bits of one switch
 * command. Assigning SnfValue, or an Import that changes something, redraws the three labels
 * through Show. Export and Import move these values as SnapDataCB clipboard data. Import first
 * records the current values as undo data, then writes each value and recolours its cell with
 * SetBasis. Mouse and drag handlers turn input into click, drag and drop callbacks that the owner
 * registers through the Set*Callback methods.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;
using Telririx.Common.CameraFile;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MiniSnapIF;
using Telririx.Common.MsuConverter;

namespace Telririx.Controls.MsuSnapFile
{
	/// <summary>
	/// MsuSnapIrisFileControl.xaml の相互作用ロジック
	/// </summary>
	public partial class MsuSnapIrisFileControl : UserControl, IMiniSnap
	{
        /// <summary>
        /// Position stored for the owner through Index; it stays -1 until the owner assigns it, and
        /// nothing else in this class reads it.
        /// </summary>
        private int m_index = -1;

        /// <summary>
        /// Null means no file is loaded: Show then blanks every label, Export returns null and
        /// Import returns false.
        /// </summary>
        private SnapFile m_snfValue = null;
        private bool m_select = false;
        /// <summary>
        /// Backs IsDirty; its value decides whether _SetBasis draws a non-basis cell's border in
        /// the compare brush or the normal brush.
        /// </summary>
        private bool m_dirty = false;

        public MsuSnapIrisFileControl()
        {
            InitializeComponent();
        }

        //保存形式のSnapDataを作りだし、parameterに渡す
        private void SetSnapData(ref SnapDataCB cb_data)
        {
            // GetCommandData fills data and returns a negative value when the command is absent,
            // so a missing command is left out of the payload instead of being stored empty.
            // SnfValue must be non-null here; Export and Import check it before calling.
            List<SnapData> list = new List<SnapData>();

            SnapData data = null;

            //絞り位置
            if (SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_IRIS, ref data) >= 0)
            {
                list.Add(new SnapData(data));
            }

            // 押切り
            if (SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, ref data) >= 0 ||
                SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, ref data) >= 0)
            {
                // The masked switch group is read first; because || short-circuits, the absolute
                // group is read only when the masked lookup returns a negative result.
                list.Add(new SnapData(data));
            }

            // 自動絞り
            if (SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, ref data) >= 0 ||
                SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, ref data) >= 0)
            {
                list.Add(new SnapData(data));
            }

            // The payload is tagged with PanelId so that Import on another kind of panel rejects
            // it, and it carries the dirty flag for the receiving control.
            cb_data = new SnapDataCB(PanelId, list.ToArray());
            cb_data.IsDirty = IsDirty;
        }

        /// <summary>
        /// Set on left button down and cleared once the drag threshold is crossed, so one press
        /// raises at most one drag.
        /// </summary>
        private bool DragStarted
        {
            get;
            set;
        }
        private Point DragStartPos
        {
            get;
            set;
        }
        /// <summary>
        /// True when the button-down itself selected the control and fired the click; button-up
        /// then skips its own click so one press does not click twice.
        /// </summary>
        private bool DragStartSelected
        {
            get;
            set;
        }


        /// <summary>
        /// Each field holds one handler; the Set*Callback methods assign rather than add, so
        /// registering again replaces the earlier callback.
        /// </summary>
        private event ClickDelegate m_clicked = null;
        private event DragDelegate m_draged = null;
        private event DropDelegate m_droped = null;
        /// <summary>
        /// The null checks mean input that arrives before the owner registers a callback is
        /// ignored.
        /// </summary>
        protected void FireClicked(bool shift, bool ctrl)
        {
            if( m_clicked != null)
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


        public MiniSnapId PanelId
        {
            get { return MiniSnapId.PI_SNAP_IRIS; }
        }

        public int Index
        {
            get { return m_index; }
            set { m_index = value; }
        }
        /// <summary>
        /// The setter redraws through Show, so callers need no separate refresh; assigning null
        /// blanks the labels.
        /// </summary>
        public SnapFile SnfValue 
        {
            get { return m_snfValue; }
            set 
            {
                m_snfValue = value;
                this.Show();
            }
        }

        /// <summary>
        /// False maps to Collapsed, so a hidden cell takes no layout space; Export also requires
        /// Visible to be true.
        /// </summary>
        public bool Visible
        {
            get { return Visibility == Visibility.Visible ? true : false; }
            set
            {
                if (value)
                {
                    Visibility = Visibility.Visible;
                }
                else
                {
                    Visibility = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Selection is drawn only as the stroke of rctSelect; Export gives data only while this is
        /// true.
        /// </summary>
        public bool Select
        {
            get { return m_select; }
            set
            {
                m_select = value;
                if (m_select)
                {
                    rctSelect.Stroke = Application.Current.FindResource("brushSceneSelect") as System.Windows.Media.Brush;
                }
                else
                {
                    rctSelect.Stroke = null;
                }
            }
        }

        /// <summary>
        /// Written by SetBasis; while it is true, _CheckVariant leaves this control's label colours
        /// unchanged.
        /// </summary>
        public bool Basis { get; set; }

        /// <summary>
        /// Only clearing the flag repaints, resetting all three borders to the normal brush;
        /// setting it true changes nothing here, and _SetBasis later draws the compare brush for
        /// non-basis cells.
        /// </summary>
        public bool IsDirty
        {
            get { return m_dirty; }
            set
            {
                m_dirty = value;
                if(m_dirty == false)
                {
                    rctIris.Stroke = Application.Current.FindResource("brushSceneNormalCellBg") as System.Windows.Media.Brush;

                    rctClose.Stroke = Application.Current.FindResource("brushSceneNormalCellBg") as System.Windows.Media.Brush;

                    rctAutoIris.Stroke = Application.Current.FindResource("brushSceneNormalCellBg") as System.Windows.Media.Brush;
                }
            }
        }

        public bool Editable
        {
            get { return true; }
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
        /// Each of the three blocks reads one value and shows an empty label when there is no file
        /// or the lookup returns a negative result. The method returns true in every case.
        /// </summary>
        public bool Show()
        {
            //絞り位置
            {
                Int16 value = 0;
                if (SnfValue != null && SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_IRIS, ref value) >= 0)
                {
                    // The raw short is wrapped in a CnaShortValue marked valid, so the converter
                    // formats it; the result is cast to string for the label.
                    ShortToIrisFPaintDataConverter converter = new ShortToIrisFPaintDataConverter();
                    Iris.Content = (string)converter.Convert(new Telririx.Common.CnaClassLibrary.CnaShortValue() { m_valid = true, m_value = value }, null, null, null);
                }
                else
                {
                    Iris.Content = "";
                }
            }

            //押切り
            {
                bool value = false;
                // Bit ON of the FUNCTION_03 switch, taken from the masked group first and from the
                // absolute group if that lookup fails.
                if (SnfValue != null && (SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, ROR_BIT.ON, ref value) >= 0 ||
                                         SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, ROR_BIT.ON, ref value) >= 0))
                {
                    if (value)
                    {
                        Close.Content = "ON";
                    }
                    else
                    {
                        Close.Content = "OFF";
                    }
                }
                else
                {
                    Close.Content = "";
                }
            }

            //自動絞り
            {
                bool value = false;
                // Same command and fallback order as the close state, but reads the AUTO_IRIS bit.
                if (SnfValue != null && (SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, ROR_BIT.AUTO_IRIS, ref value) >= 0 ||
                                         SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, ROR_BIT.AUTO_IRIS, ref value) >= 0))
                {
                    if (value)
                    {
                        AutoIris.Content = "ON";
                    }
                    else
                    {
                        AutoIris.Content = "OFF";
                    }
                }
                else
                {
                    AutoIris.Content = "";
                }
            }

            return true;
        }

        /// <summary>
        /// Returns null unless a file is loaded and the control is both visible and selected, so
        /// callers must handle null.
        /// </summary>
        public SnapDataCB Export()
        {
            SnapDataCB cb_data = null;

            if (SnfValue != null && Visible && Select)
            {
                SetSnapData(ref cb_data);
            }

            return cb_data;
        }

        public bool Import(SnapDataCB cb_data, ref SnapDataCB undo_data)
        {
            if (SnfValue == null)
            {
                return false;
            }

            // The Id check rejects clipboard data exported from a different kind of panel before
            // anything is written.
            if (cb_data.Id != PanelId)
            {
                return false;
            }

            // Undo data is taken before any write, so it holds the values as they were. It is
            // filled even when nothing is imported later.
            SetSnapData(ref undo_data);
            // If the control is clean it always becomes dirty. If it is already dirty it takes
            // cb_data.IsDirty, so pasting clean data over a dirty cell clears the flag.
            IsDirty = IsDirty ? cb_data.IsDirty : true;

            bool result = false;

            // 絞り位置
            {
                Int16 data = 0;
                // A value is written only when the clipboard holds it and the file accepts it.
                // result becomes true if any one of the three values succeeds.
                if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_IRIS, ref data) >= 0 &&
                    SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_IRIS, data) >= 0)
                {
                    result = true;
                    // Cell indexes are 0 for iris, 1 for close and 2 for auto iris, the same
                    // mapping CheckVariant uses.
                    SetBasis(Basis, 0);
                }
            }

            // 押切り
            {
                bool data = false;
                // Either group may supply the bit on read. The write goes to the masked group
                // first and to the absolute group only when the masked write returns a negative
                // result.
                if ((cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, ROR_BIT.ON, ref data) >= 0 ||
                     cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, ROR_BIT.ON, ref data) >= 0) &&
                      (SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, ROR_BIT.ON, data) >= 0 ||
                       SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, ROR_BIT.ON, data) >= 0))
                {
                    result = true;
                    SetBasis(Basis, 1);
                }
            }

            // 自動絞り
            {
                bool data = false;
                if ((cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, ROR_BIT.AUTO_IRIS, ref data) >= 0 ||
                     cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, ROR_BIT.AUTO_IRIS, ref data) >= 0) &&
                      (SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, ROR_BIT.AUTO_IRIS, data) >= 0 ||
                       SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, ROR_BIT.AUTO_IRIS, data) >= 0))
                {
                    result = true;
                    SetBasis(Basis, 2);
                }
            }

            // Redraw only when at least one value was written; otherwise the labels already match
            // the file.
            if (result)
            {
                Show();
            }
            return result;
        }


        /// <summary>
        /// Stores the flag for the whole control even though only one cell is repainted. An index
        /// outside 0–2 repaints nothing and returns false, but Basis is still updated.
        /// </summary>
        public bool SetBasis(bool isBasis, int index)
        {
            Basis = isBasis;

            if (index == 0)
            {
                _SetBasis(isBasis, Iris, rctIris);
                return true;
            }
            if (index == 1)
            {
                _SetBasis(isBasis, Close, rctClose);
                return true;
            }
            if (index == 2)
            {
                _SetBasis(isBasis, AutoIris, rctAutoIris);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Dispatcher.Invoke runs the brush changes synchronously on the control's UI thread, so
        /// this can be called from another thread. A basis cell gets the compare border, the
        /// selected background and the basis foreground. A non-basis cell gets a border showing the
        /// dirty state and the normal background, and its foreground is left for _CheckVariant to
        /// set.
        /// </summary>
        private void _SetBasis(bool isBasis, Label lbl, Rectangle rct)
        {
            if (isBasis)
            {
                Dispatcher.Invoke(new Action(() => {
                    rct.Stroke = Application.Current.FindResource("brushSceneComp") as System.Windows.Media.Brush;
                    lbl.Background = Application.Current.FindResource("brushSceneSelectCellBg") as System.Windows.Media.SolidColorBrush;
                    lbl.Foreground = Application.Current.FindResource("brushSceneBasis") as System.Windows.Media.SolidColorBrush;
                }));
            }
            else
            {
                Dispatcher.Invoke(new Action(()=> { 
                    if (IsDirty)
                    {
                        rct.Stroke = Application.Current.FindResource("brushSceneComp") as System.Windows.Media.Brush;
                    }
                    else
                    {
                        rct.Stroke = Application.Current.FindResource("brushSceneNormalCellBg") as System.Windows.Media.Brush;
                    }
                    lbl.Background = Application.Current.FindResource("brushSceneNormalCellBg") as System.Windows.Media.SolidColorBrush;
                }));

            }
        }
        /// <summary>
        /// The cast throws InvalidCastException when ctrl is another IMiniSnap type. A null ctrl
        /// gives null labels through ?., and _CheckVariant then resets the colour to the normal
        /// foreground.
        /// </summary>
        public bool CheckVariant(IMiniSnap ctrl, int index)
        {
            var irispanel = (MsuSnapIrisFileControl)ctrl;
            if (index == 0)
            {
                _CheckVariant(irispanel?.Iris, Iris);
                return true;
            }
            if (index == 1)
            {
                _CheckVariant(irispanel?.Close, Close);
                return true;
            }
            if (index == 2)
            {
                _CheckVariant(irispanel?.AutoIris, AutoIris);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Compares the displayed text, not raw values, so two values that format to the same
        /// string count as equal. Nothing is done when this control is the basis or is being
        /// compared with itself.
        /// </summary>
        private void _CheckVariant(Label basisLbl, Label thisLbl)
        {
            if (!Basis)
            {
                if (basisLbl != null)
                {
                    if (basisLbl != thisLbl)
                    {
                        Dispatcher.Invoke(new Action(() =>
                        {
                            if ((string)basisLbl.Content != (string)thisLbl.Content)
                            {
                                thisLbl.Foreground = Application.Current.FindResource("brushSceneVariant") as System.Windows.Media.SolidColorBrush;
                            }
                            else
                            {
                                thisLbl.Foreground = Application.Current.FindResource("brushForeground") as System.Windows.Media.SolidColorBrush;
                            }
                        }));
                    }
                }
                else
                {
                    Dispatcher.Invoke(new Action(() =>
                    {
                        thisLbl.Foreground = Application.Current.FindResource("brushForeground") as System.Windows.Media.SolidColorBrush;

                    }));
                }
            }
        }




        /// <summary>
        /// Pressing an unselected cell fires the click at once, so it becomes selected before any
        /// drag. Pressing a selected cell leaves the click to button-up. Handled stops the press
        /// from reaching child elements.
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
            e.Handled = true;
        }

        /// <summary>
        /// Fires the click deferred by button-down, with the modifier keys read at release time.
        /// </summary>
        private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (!DragStartSelected)
            {
                bool shift = ((Keyboard.Modifiers & ModifierKeys.Shift) != 0) ? true : false;
                bool ctrl = ((Keyboard.Modifiers & ModifierKeys.Control) != 0) ? true : false;
                FireClicked(shift, ctrl);
                e.Handled = true;
            }
        }

        /// <summary>
        /// The drag starts only once the pointer moves beyond the system drag distance on either
        /// axis. For example, with a threshold of 4, a press at (10,10) and a move to (15,10) gives
        /// 5 &gt; 4 and fires the drag once.
        /// </summary>
        private void UserControl_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (DragStarted && e.LeftButton == MouseButtonState.Pressed)
            {
                var pos = e.GetPosition(this);
                if ((Math.Abs(pos.X - DragStartPos.X) > SystemParameters.MinimumHorizontalDragDistance) ||
                    (Math.Abs(pos.Y - DragStartPos.Y) > SystemParameters.MinimumVerticalDragDistance))
                {
                    DragStarted = false;
                    FireDraged();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Only data in the "PC-MSU SnapData" format is accepted, as a copy. Anything else shows no
        /// drop effect, and both cases are marked handled so parent elements do not override them.
        /// </summary>
        private void UserControl_PreviewDragOver(object sender, DragEventArgs e)
        {
            IDataObject data = e.Data;
            DataFormat format = DataFormats.GetDataFormat("PC-MSU SnapData");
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
        /// The data goes to the drop callback without a format check; the check is only made in
        /// PreviewDragOver.
        /// </summary>
        private void UserControl_PreviewDrop(object sender, DragEventArgs e)
        {
            IDataObject data = e.Data;
            FireDroped(data);
            e.Handled = true;
        }
	}

	/// <summary>
	/// アイリスのビット位置：ON は押切り（クローズ）、AUTO_IRIS は自動絞り
	/// </summary>
	internal static class ROR_BIT
	{
		public const int ON = 0;
		public const int AUTO_IRIS = 3;
	}
}
