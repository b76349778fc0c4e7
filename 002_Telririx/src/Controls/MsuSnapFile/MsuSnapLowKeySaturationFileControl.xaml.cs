/*
 * Shows three low-key saturation settings from a SnapFile as label text: an on/off bit, a range
 * switch and an analog clip level. The control also lets the user select it, drag it and drop snap
 * data onto it. Assigning SnfValue redraws the labels through Show. Export packs the same three
 * commands into a SnapDataCB, and Import writes such a block back into the SnapFile, keeping the
 * prior values as undo data. The mouse handlers share DragStarted, DragStartPos and
 * DragStartSelected, so one press yields at most one click and at most one drag. SetBasis and
 * CheckVariant recolour each cell to mark the reference control and values that differ from it.
 */
using Telririx.Common;
using Telririx.Common.CameraFile;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MiniSnapIF;
using Telririx.Common.MsuConverter;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;



namespace Telririx.Controls.MsuSnapFile
{
    public partial class MsuSnapLowKeySaturationFileControl : UserControl, IMiniSnap
    {
        /// <summary>
        /// Stays -1 until the host assigns Index; nothing else in this class reads it.
        /// </summary>
        int m_index = -1;
        /// <summary>
        /// Backs SnfValue; while it is null, Show blanks every label, Export returns null and
        /// Import returns false.
        /// </summary>
        SnapFile m_snfValue;
        bool m_select;
        bool m_dirty;

        public MsuSnapLowKeySaturationFileControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gathers the current on/off, range and clip-level commands from SnfValue; callers check
        /// SnfValue for null first. For each switch item the masked group is tried first, and
        /// because || short-circuits, the absolute group is read only when the masked lookup
        /// returns a negative result. An item found in neither group is left out, so the array
        /// holds between zero and three entries.
        /// </summary>
        private void SetSnapData(ref SnapDataCB cb_data)
        {
            List<SnapData> list = new List<SnapData>();
            SnapData snapData = null;
            if (SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_07, ref snapData) >= 0 || SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_07, ref snapData) >= 0)
            {
                list.Add(new SnapData(snapData));
            }
            if (SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_LOW_KEY_SATURATION_RANGE, ref snapData) >= 0 || SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_LOW_KEY_SATURATION_RANGE, ref snapData) >= 0)
            {
                list.Add(new SnapData(snapData));
            }
            if (SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_LOW_KEY_CLIP_LEVEL, ref snapData) >= 0)
            {
                list.Add(new SnapData(snapData));
            }
            // Tagging the block with PanelId lets Import on a receiving control reject blocks from
            // other panel types; the dirty flag travels with the data.
            cb_data = new SnapDataCB(this.PanelId, list.ToArray());
            cb_data.IsDirty = this.IsDirty;
        }

        /// <summary>
        /// The Set*Callback methods assign these event fields directly, so each call replaces any
        /// earlier handler instead of adding one.
        /// </summary>
        private event ClickDelegate m_clicked;
        protected void FireClicked(bool shift, bool ctrl)
        {
            if (m_clicked != null)
            {
                m_clicked(this, shift, ctrl);
            }
        }

        private event DragDelegate m_draged;
        protected void FireDraged()
        {
            if (m_draged != null)
            {
                m_draged(this);
            }
        }

        private event DropDelegate m_droped;
        protected void FireDroped(IDataObject data)
        {
            if (m_droped != null)
            {
                m_droped(this, data);
            }
        }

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

        private bool DragStartSelected
        {
            get;
            set;
        }

        /// <summary>
        /// Records the press point for the drag threshold in PreviewMouseMove. A press on an
        /// unselected control fires the click at once and sets DragStartSelected, so the matching
        /// release does not click again. A press on an already selected control fires no click
        /// here, which leaves the selection intact if the press turns into a drag.
        /// </summary>
        private void UserControl_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragStarted = true;
            this.DragStartPos = e.GetPosition(this);
            this.DragStartSelected = false;
            if (!this.Select)
            {
                bool shift = (Keyboard.Modifiers & ModifierKeys.Shift) != 0;
                bool ctrl = (Keyboard.Modifiers & ModifierKeys.Control) != 0;
                FireClicked(shift, ctrl);
                this.DragStartSelected = true;
            }
            // Marking the press handled stops it from routing further to the labels inside the
            // control.
            e.Handled = true;
        }

        /// <summary>
        /// Fires the deferred click for a press that began on an already selected control; a press
        /// that selected the control has already clicked.
        /// </summary>
        private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (!this.DragStartSelected)
            {
                bool shift = (Keyboard.Modifiers & ModifierKeys.Shift) != 0;
                bool ctrl = (Keyboard.Modifiers & ModifierKeys.Control) != 0;
                FireClicked(shift, ctrl);
                e.Handled = true;
            }
        }

        /// <summary>
        /// A drag begins once the pointer moves beyond the system minimum in either axis. For
        /// example, with a horizontal minimum of 4, a move from X=10 to X=15 (difference 5) starts
        /// a drag, while a move to X=14 does not. Clearing DragStarted means a single press raises
        /// the drag callback at most once. The LeftButton check ignores moves made after the button
        /// is released.
        /// </summary>
        private void UserControl_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (this.DragStarted)
            {
                if (e.LeftButton == MouseButtonState.Pressed)
                {
                    Point position = e.GetPosition(this);
                    if (Math.Abs(position.X - this.DragStartPos.X) > SystemParameters.MinimumHorizontalDragDistance || Math.Abs(position.Y - this.DragStartPos.Y) > SystemParameters.MinimumVerticalDragDistance)
                    {
                        this.DragStarted = false;
                        FireDraged();
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Offers Copy only when the dragged data carries the "PC-MSU SnapData" format and None
        /// otherwise; the event is handled in both cases.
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
        /// Passes any dropped data to the drop callback without checking its format; only
        /// PreviewDragOver filters by format.
        /// </summary>
        private void UserControl_PreviewDrop(object sender, DragEventArgs e)
        {
            IDataObject data = e.Data;
            FireDroped(data);
            e.Handled = true;
        }

        public MiniSnapId PanelId
        {
            get
            {
                return MiniSnapId.PI_SNAP_LOW_KEY_SATURATION;
            }
        }

        public int Index
        {
            get
            {
                return this.m_index;
            }
            set
            {
                this.m_index = value;
            }
        }

        /// <summary>
        /// The setter redraws at once, so assigning null clears all three labels.
        /// </summary>
        public SnapFile SnfValue
        {
            get
            {
                return this.m_snfValue;
            }
            set
            {
                this.m_snfValue = value;
                Show();
            }
        }

        /// <summary>
        /// False uses Hidden rather than Collapsed, so the control keeps its layout slot while
        /// unseen. Export also treats a hidden control as having nothing to export.
        /// </summary>
        public bool Visible
        {
            get
            {
                return Visibility == Visibility.Visible;
            }
            set
            {
                if (value)
                {
                    Visibility = Visibility.Visible;
                }
                else
                {
                    Visibility = Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// The selection outline comes from an application resource, and FindResource throws if the
        /// key is missing. Deselecting removes the stroke entirely.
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

        public bool Basis
        {
            get;
            set;
        }

        /// <summary>
        /// Clearing the flag resets all three cell outlines to the normal brush. Setting it does
        /// not repaint here; _SetBasis reads the flag when it next draws a non-basis cell.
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
                    rctLowKeySatOn.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    rctRange.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    rctLowKeySat.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
            }
        }

        public bool Editable
        {
            get
            {
                return true;
            }
        }

        public void SetClickCallback(ClickDelegate Clicked)
        {
            this.m_clicked = Clicked;
        }

        public void SetDragCallback(DragDelegate Draged)
        {
            this.m_draged = Draged;
        }

        public void SetDropCallback(DropDelegate Droped)
        {
            this.m_droped = Droped;
        }

        public FrameworkElement GetControlUI()
        {
            return this;
        }

        /// <summary>
        /// Fills the three labels from SnfValue, trying the masked group before the absolute group
        /// for each switch item. Bit 0 of FUNCTION_07 becomes "ON" or "OFF". Any value that cannot
        /// be read leaves its label empty. The method returns true in every case.
        /// </summary>
        public bool Show()
        {
            bool bValue = false;
            byte bItem0 = 0;
            byte bItem1 = 0;
            short sValue = 0;

            // Low Key Saturation (ON/OFF)
            if (SnfValue != null
                && (SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_07, 0, ref bValue) >= 0 
                    || SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_07, 0, ref bValue) >= 0))
            {
                if (bValue)
                {
                    LowKeySatOn.Content = "ON";
                }
                else
                {
                    LowKeySatOn.Content = "OFF";
                }
            }
            else
            {
                LowKeySatOn.Content = "";
            }

            // Range
            if (SnfValue != null
                && (SnfValue.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_LOW_KEY_SATURATION_RANGE, ref bItem0, ref bItem1) >= 0
                    || SnfValue.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_LOW_KEY_SATURATION_RANGE, ref bItem0, ref bItem1) >= 0))
            {
                // The converters are called directly, with null target type, parameter and
                // culture. Only the first byte of the range switch is converted; bItem1 is not
                // shown.
                ByteToRangeConverter converter = new ByteToRangeConverter();
                CnaByteValue range = new CnaByteValue();
                range.m_valid = true;
                range.m_value = bItem0;
                Range.Content = (string)converter.Convert(range, null, null, null);
            }
            else
            {
                Range.Content = "";
            }

            // Low Key Saturation
            if (SnfValue != null
                && SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_LOW_KEY_CLIP_LEVEL, ref sValue) >= 0)
            {
                // The raw short clip level is wrapped as a valid CnaShortValue so the paint-data
                // converter formats it the same way it would in a binding.
                ShortToNormalPaintDataConverter converter =  new ShortToNormalPaintDataConverter();
                CnaShortValue lowkeysat = new CnaShortValue();
                lowkeysat.m_valid = true;
                lowkeysat.m_value = sValue;
                LowKeySat.Content = (string)converter.Convert(lowkeysat, null, null, null);
            }
            else
            {
                LowKeySat.Content = "";
            }

            return true;
        }

        /// <summary>
        /// Returns null unless a SnapFile is loaded and the control is both visible and selected,
        /// so hidden or unselected panels drop out of an export.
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

        /// <summary>
        /// Rejects blocks from other panel types before anything is changed. The current values are
        /// captured into undo_data before any write, so undo restores the state from before this
        /// import.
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
            SetSnapData(ref undo_data);
            // A clean control always becomes dirty, while an already dirty control takes the
            // incoming flag. For example, a clean control becomes true, and a dirty control
            // importing a block marked false becomes false. This change happens even if no item is
            // written afterwards.
            IsDirty = (IsDirty ? cb_data.IsDirty : true);

            bool bValue = false;
            byte bItem0 = 0;
            byte bItem1 = 0;
            short sValue = 0;
            bool result = false;

            // Low Key Saturation (ON/OFF)
            if (cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_07, 0, ref bValue) >= 0 || cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_07, 0, ref bValue) >= 0)
            {
                if (SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_07, 0, bValue) >= 0 || SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_07, 0, bValue) >= 0)
                {
                    result = true;
                    SetBasis(Basis, 0);
                }
            }

            // Range
            if (cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_LOW_KEY_SATURATION_RANGE, ref bItem0, ref bItem1) >= 0 || cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_LOW_KEY_SATURATION_RANGE, ref bItem0, ref bItem1) >= 0)
            {
                if (SnfValue.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_LOW_KEY_SATURATION_RANGE, bItem0, bItem1) >= 0 || SnfValue.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_LOW_KEY_SATURATION_RANGE, bItem0, bItem1) >= 0)
                {
                    result = true;
                    SetBasis(Basis, 1);
                }
            }

            // Low Key Saturation
            if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_LOW_KEY_CLIP_LEVEL, ref sValue) >= 0 && SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_LOW_KEY_CLIP_LEVEL, sValue) >= 0)
            {
                result = true;
                SetBasis(Basis, 2);
            }

            // Labels are redrawn only when at least one item was written; if every write fails,
            // the display is left as it was.
            if (result)
            {
                Show();
            }
            return result;
        }

        /// <summary>
        /// Stores the basis flag for the whole control even when the index is outside 0–2. An
        /// unknown index repaints nothing and returns false. Indexes 0, 1 and 2 map to the on/off,
        /// range and clip-level cells, matching the order used in Import and CheckVariant.
        /// </summary>
        public bool SetBasis(bool isBasis, int index)
        {
            Basis = isBasis;

            if (index == 0)
            {       // Low Key Saturation (ON/OFF)
                _SetBasis(isBasis, LowKeySatOn, rctLowKeySatOn);
                return true;
            }

            if (index == 1)
            {       // Range
                _SetBasis(isBasis, Range, rctRange);
                return true;
            }

            if (index == 2)
            {       // Low Key Saturation
                _SetBasis(isBasis, LowKeySat, rctLowKeySat);
                return true;
            }  

            return false;
        }

        /// <summary>
        /// Runs through Dispatcher.Invoke, which executes synchronously on the UI thread, so
        /// callers on other threads can use it. A basis cell gets the comparison outline, the
        /// selected background and the basis foreground. A non-basis cell keeps the comparison
        /// outline only while dirty and gets the normal background; its foreground is left for
        /// _CheckVariant to set.
        /// </summary>
        private void _SetBasis(bool isBasis, Label lbl, Rectangle rct)
        {
            if (isBasis)
            {
                this.Dispatcher.Invoke(delegate
                {
                    rct.Stroke = (Brush)Application.Current.FindResource("brushSceneComp");
                    lbl.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
                    lbl.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                }
                );
            }
            else
            {
                this.Dispatcher.Invoke(delegate
                {
                    if (IsDirty)
                    { rct.Stroke = (Brush)Application.Current.FindResource("brushSceneComp"); }
                    else
                    { rct.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg"); }
                    lbl.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                );
            }
        }

        /// <summary>
        /// ctrl must be null or a control of this same type, because any other IMiniSnap type makes
        /// the cast throw. A null ctrl passes null labels through ?. and resets the cell to the
        /// normal foreground.
        /// </summary>
        public bool CheckVariant(IMiniSnap ctrl, int index)
        {
            MsuSnapLowKeySaturationFileControl control = ((MsuSnapLowKeySaturationFileControl)ctrl);

            if (index == 0)
            {   // Low Key Saturation (ON/OFF)
                _CheckVariant(control?.LowKeySatOn, LowKeySatOn);
                return true;
            }

            if (index == 1)
            {   // Range
                _CheckVariant(control?.Range, Range);
                return true;
            }

            if (index == 2)
            {   // Low Key Saturation
                _CheckVariant(control?.LowKeySat, LowKeySat);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Recolours only non-basis controls: a label whose text differs from the basis label's
        /// text is drawn with the variant brush, and a matching one with the normal foreground. For
        /// example, a basis label of "ON" and this label of "OFF" gives the variant colour, while
        /// two empty labels match.
        /// </summary>
        private void _CheckVariant(Label basisLbl, Label thisLbl)
        {
            if (Basis) return;

            if (basisLbl != null)
            {
                if (basisLbl != thisLbl)
                {   // Basis同士で比較するな
                    this.Dispatcher.Invoke(delegate
                    {
                        if ((string)basisLbl.Content != (string)thisLbl.Content)
                        {
                            thisLbl.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                        }
                        else
                        {
                            thisLbl.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                        }
                    }
                    );
                }
            }
            else
            {
                // Without a basis label there is nothing to compare against, so the cell falls
                // back to the normal foreground.
                this.Dispatcher.Invoke(delegate
                {
                    thisLbl.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                });
            }
        }
    }
}
