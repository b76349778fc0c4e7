/*
 * A WPF user control that shows two values from a snap file as text in two cells: the master gain
 * select switch and the analog value at address 242 of the CHU_ANALOG_ABS group, each formatted by
 * a converter from Telririx.Common.MsuConverter. Assigning SnfValue redraws both cells through
 * Show. Export and Import move the same two commands out of and into a SnapDataCB, and Import
 * hands back the prior contents as undo data before it writes. SetBasis and CheckVariant recolor a
 * cell to mark it as the basis or as differing from another control's cell, and mouse preview
 * handlers turn presses, moves and drops into the host's click, drag and drop callbacks.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows;
using System.Windows.Input;

namespace Telririx.Controls.MsuSnapFile
{
    using Telririx.Common.CnaClassLibrary;
    using Telririx.Common.MiniSnapIF;

    // MsuSnapGainFileControl.xaml の相互作用ロジック
    public partial class MsuSnapGainFileControl : UserControl, IMiniSnap
    {
        /// <summary>
        /// Snap file being shown and edited; while it is null both cells stay blank, Export returns
        /// null and Import returns false.
        /// </summary>
        private Telririx.Common.CameraFile.SnapFile m_snfValue = null;
        /// <summary>
        /// Position assigned by the host; this control only stores it and never reads it.
        /// </summary>
        private int m_index = -1;
        private bool m_select = false;
        /// <summary>
        /// Backing flag for IsDirty; SetSnapData copies it into every exported SnapDataCB.
        /// </summary>
        private bool m_dirty = false;

        #region 制御

        public MiniSnapId PanelId { get { return MiniSnapId.PI_SNAP_GAIN; } }

        public int Index
        {
            get { return m_index; }
            set { m_index = value; }
        }

        /// <summary>
        /// The setter calls Show, so the cells refresh at once; assigning null blanks them.
        /// </summary>
        public Telririx.Common.CameraFile.SnapFile SnfValue { get { return m_snfValue; } set { m_snfValue = value; Show(); } }
        /// <summary>
        /// False collapses the control, so it takes no layout space, rather than just hiding it.
        /// </summary>
        public bool Visible { get { return (this.Visibility == Visibility.Visible); } set { if (value) { this.Visibility = Visibility.Visible; } else { this.Visibility = Visibility.Collapsed; } } }
        /// <summary>
        /// Drives the selection outline, and Export only produces data while this is true.
        /// </summary>
        public bool Select { get { return m_select; } set { m_select = value;  if (m_select) { rctSelect.Stroke = (Brush)Application.Current.FindResource("brushSceneSelect"); } else { rctSelect.Stroke = null; } } }
        /// <summary>
        /// Set by SetBasis; while true, _CheckVariant leaves this control's label colors untouched.
        /// </summary>
        public bool Basis { get; set; }

        /// <summary>
        /// Setting false resets both cell outlines to the normal brush; setting true changes no
        /// visuals here, and the outline only changes when _SetBasis runs with isBasis false.
        /// </summary>
        public bool IsDirty
        {
            get { return m_dirty; }
            set
            {
                m_dirty = value;

                if (!m_dirty)
                {
                    rctMaster.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    rctMasterWhite.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
            }
        }

        public bool Editable { get { return true; } }

        #endregion

        #region コールバック

        private ClickDelegate m_clicked = null;
        private DragDelegate m_draged = null;
        private DropDelegate m_droped = null;
        /// <summary>
        /// Armed on mouse press and cleared once a drag fires, so each press starts at most one
        /// drag.
        /// </summary>
        private bool DragStarted { get; set; }
        private Point DragStartPos { get; set; }
        /// <summary>
        /// True when the press itself fired the click, so the release does not fire a second one.
        /// </summary>
        private bool DragStartSelected { get; set; }

        /// <summary>
        /// Callbacks are stored as given; when one is null the matching Fire method skips it.
        /// </summary>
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

        #endregion

        public MsuSnapGainFileControl()
        {
            InitializeComponent();
        }

        public FrameworkElement GetControlUI()
        {
            return this;
        }

        public bool Show()
        {
            // Both are filled by GetSwCommandData, but only master_value is displayed.
            byte master_value = 0;
            byte master_select = 0;

            if (SnfValue != null)
            {
                // The masked switch group is tried first, then the absolute one; the first read
                // returning zero or more supplies the value, and if both fail the cell is blank.
                if (SnfValue.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_MASTER_GAIN_SELECT, ref master_value, ref master_select) >= 0
                 || SnfValue.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_MASTER_GAIN_SELECT, ref master_value, ref master_select) >= 0)
                {
                    Telririx.Common.MsuConverter.ByteToMasterGainSelectConverter converter = new Telririx.Common.MsuConverter.ByteToMasterGainSelectConverter();
                    // The byte is wrapped as a valid CnaByteValue, and the converter's result
                    // becomes the label content directly.
                    this.Master.Content = converter.Convert(new Telririx.Common.CnaClassLibrary.CnaByteValue() { m_valid=true, m_value=master_value }, null, null, null);
                }
                else
                {
                    this.Master.Content = "";
                }
            }
            else
            {
                this.Master.Content = "";
            }

            short m_white = 0;
            // The null test comes first, so && short-circuits and no read is attempted without a
            // file.
            if ((SnfValue != null) && (SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, 242, ref m_white) >= 0))
            {
                Telririx.Common.MsuConverter.ShortToMasterWhiteGainPaintDataConverter converter = new Telririx.Common.MsuConverter.ShortToMasterWhiteGainPaintDataConverter();
                this.MasterWhite.Content = converter.Convert(new Telririx.Common.CnaClassLibrary.CnaShortValue() { m_valid=true, m_value=m_white }, null, null, null);
            }
            else
            {
                this.MasterWhite.Content = "";
            }

            return (true);
        }

        public SnapDataCB Export()
        {
            SnapDataCB cb_data = null;

            // No data is exported unless a file is loaded and the control is both visible and
            // selected.
            if ((SnfValue != null) && Visible && Select)
            {
                SetSnapData(ref cb_data);
            }

            return (cb_data);
        }

        public bool Import(SnapDataCB cb_data, ref SnapDataCB undo_data)
        {
            if (SnfValue == null)
            {
                return (false);
            }

            // Data exported by another panel type is rejected by comparing PanelId.
            if (cb_data.Id != this.PanelId)
            {
                return (false);
            }

            // undo用データの取得
            SetSnapData(ref undo_data);

            // A clean control always becomes dirty; a dirty one takes the incoming flag. Example:
            // dirty with incoming false gives false, which also resets the outlines through the
            // IsDirty setter.
            IsDirty = IsDirty ? cb_data.IsDirty : true;

            bool changed = false;

            byte master_value = 0;
            byte master_select = 0;

            if ((cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_MASTER_GAIN_SELECT, ref master_value, ref master_select) >= 0)
             || (cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_MASTER_GAIN_SELECT, ref master_value, ref master_select) >= 0))
            {
                // The write goes to whichever group accepts it first, masked before absolute;
                // success marks the Master cell through SetBasis index 0.
                if ((SnfValue.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_MASTER_GAIN_SELECT, master_value, master_select) >= 0)
                 || (SnfValue.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_MASTER_GAIN_SELECT, master_value, master_select) >= 0))
                {
                    changed = true;
                    SetBasis(this.Basis, 0);
                }
            }

            short m_white = 0;
            // Both the read from cb_data and the write into the file must succeed before the
            // MasterWhite cell is marked.
            if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, 242, ref m_white) >= 0)
             && (SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, 242, m_white) >= 0))
            {
                changed = true;
                SetBasis(this.Basis, 1);
            }

            // Only redraws when at least one value was written.
            if (changed)
            {
                Show();
            }

            return changed;
        }

        /// <summary>
        /// Index 0 maps to Master and 1 to MasterWhite; any other index returns false, though Basis
        /// is still stored.
        /// </summary>
        public bool SetBasis(bool isBasis, int index)
        {
            this.Basis = isBasis;
            if(index == 0)
            {
                _SetBasis(isBasis, this.Master, this.rctMaster);
                return (true);
            }
            else if  (index == 1)
            {
                _SetBasis(isBasis, this.MasterWhite, this.rctMasterWhite);
                return (true);
            }
            return (false);
        }

        private void _SetBasis(bool isBasis, Label lbl, System.Windows.Shapes.Rectangle rct)
        {
            if (isBasis)
            {
                // Dispatcher.Invoke runs the brush changes synchronously on the control's UI
                // thread, so callers on other threads can use this method.
                Dispatcher.Invoke(new Action(() =>
                {
                    rct.Stroke = (Brush)Application.Current.FindResource("brushSceneComp");
                    lbl.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
                    lbl.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                }));
            }
            else
            {
                Dispatcher.Invoke(new Action(() =>
                {
                    // A non-basis cell keeps the comp outline only while dirty; its foreground is
                    // left for CheckVariant to set.
                    if (IsDirty)
                        rct.Stroke = (Brush)Application.Current.FindResource("brushSceneComp");
                    else
                        rct.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    lbl.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }));
            }
        }

        public bool CheckVariant(IMiniSnap ctrl, int index)
        {
            // A null ctrl gives a null label, which resets this cell to the normal foreground.
            MsuSnapGainFileControl c = (MsuSnapGainFileControl)ctrl;
            if(index == 0)
            {
                _CheckVariant(c?.Master, this.Master);
                return (true);
            }
            else if (index == 1)
            {
                _CheckVariant(c?.MasterWhite, this.MasterWhite);
                return (true);
            }
            return (false);
        }

        private void _CheckVariant(Label basisLbl, Label thisLbl)
        {
            // The basis control is never marked as a variant of itself.
            if (this.Basis)
            {
                return;
            }

            if (basisLbl != null)
            {
                // Comparing a label with itself changes nothing.
                if (basisLbl != thisLbl)
                {
                    Dispatcher.Invoke(new Action(() =>
                    {
                        // The comparison uses the displayed text, i.e. converter output, not the
                        // raw command values.
                        if ((string)basisLbl.Content != (string)thisLbl.Content)
                        {
                            thisLbl.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                        }
                        else
                        {
                            thisLbl.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                        }
                    }));
                }
            }
            else
            {
                Dispatcher.Invoke(new Action(() =>
                {
                    thisLbl.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                }));
            }
        }

        #region 内部動作

        private void SetSnapData(ref SnapDataCB cb_data)
        {
            // Collects up to two entries, in the order gain select then analog value, matching
            // what Import reads back.
            System.Collections.Generic.List<Telririx.Common.CameraFile.SnapData> snapData = new System.Collections.Generic.List<Telririx.Common.CameraFile.SnapData>();
            Telririx.Common.CameraFile.SnapData snd = null;
            
            // snd is reused for both reads; each hit is wrapped in its own new SnapData before the
            // next read.
            if (SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_MASTER_GAIN_SELECT, ref snd) >= 0
             || SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_MASTER_GAIN_SELECT, ref snd) >= 0)
            {
                snapData.Add(new Telririx.Common.CameraFile.SnapData(snd));
            }

            if (SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, 242, ref snd) >= 0)
            {
                snapData.Add(new Telririx.Common.CameraFile.SnapData(snd));
            }

            // Tagging with PanelId is what lets Import reject data from other panel types.
            cb_data = new SnapDataCB(this.PanelId, snapData.ToArray());
            cb_data.IsDirty = m_dirty;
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

        protected void FireDroped(System.Windows.IDataObject data)
        {
            if (m_droped != null)
            {
                m_droped(this, data);
            }
        }
        #endregion

        private void UserControl_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Every press arms a possible drag and records its start relative to this control.
            DragStarted = true;
            DragStartPos = e.GetPosition(this);
            DragStartSelected = false;

            // An unselected control reports the click on press, so it is selected before any drag
            // starts; DragStartSelected then suppresses the click on release.
            if (!Select)
            {
                var shift = (Keyboard.Modifiers & ModifierKeys.Shift) != 0;
                var ctrl = (Keyboard.Modifiers & ModifierKeys.Control) != 0;
                FireClicked(shift, ctrl);
                DragStartSelected = true;
            }

            // Marking the press handled keeps it from reaching other handlers.
            e.Handled = true;
        }

        private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // For a control that was already selected, the click is reported on release instead.
            if (!DragStartSelected)
            {
                var shift = (Keyboard.Modifiers & ModifierKeys.Shift) != 0;
                var ctrl = (Keyboard.Modifiers & ModifierKeys.Control) != 0;
                FireClicked(shift, ctrl);
                e.Handled = true;
            }
        }

        private void UserControl_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (DragStarted && e.LeftButton == MouseButtonState.Pressed)
            {
                var p = e.GetPosition(this);
                // Either axis may exceed its system minimum; for example, with a minimum of 4,
                // moving 5 pixels horizontally starts the drag.
                if (Math.Abs(p.X - DragStartPos.X) > SystemParameters.MinimumHorizontalDragDistance || Math.Abs(p.Y - DragStartPos.Y) > SystemParameters.MinimumVerticalDragDistance)
                {
                    // Clearing the flag before firing keeps further moves in the same press from
                    // firing another drag.
                    DragStarted = false;
                    FireDraged();
                    e.Handled = true;
                }
            }
        }

        private void UserControl_PreviewDragOver(object sender, DragEventArgs e)
        {
            var d = e.Data;
            // Only data carrying the "PC-MSU SnapData" format gets the copy effect; anything else
            // is refused with None.
            var f = DataFormats.GetDataFormat("PC-MSU SnapData");
            if (d != null && d.GetDataPresent(f.Name))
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
            var d = e.Data;
            // The drop hands the data to the host without checking its format again, and the event
            // is always marked handled.
            FireDroped(d);
            e.Handled = true;
        }
    }
}
