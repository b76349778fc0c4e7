/*
 * Shows three settings held in a SnapFile: an on/off switch at bit 5 of CCU_SW_SD_FUNCTION_07, and
 * two analog values at 0xE2 and 0xE3 labelled level and coring. It implements IMiniSnap so a host
 * can copy these settings between panels. Assigning SnfValue redraws the labels through Show.
 * Export packs the current values into a SnapDataCB, and Import writes another panel's values into
 * the SnapFile, returns undo data and re-marks the changed cells. SetBasis and CheckVariant colour
 * a reference panel and any label that differs from it. Mouse and drag handlers turn input into
 * the click, drag and drop callbacks the host registers.
 */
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
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Telririx.Controls.MsuSnapFile
{
	/// <summary>
	/// MsuSnapCrossColorReduceFileControl
	/// </summary>
    public partial class MsuSnapCrossColorReduceFileControl : UserControl, IMiniSnap
    {
        /// <summary>
        /// Only stored and returned here; it stays -1 until the host assigns an index.
        /// </summary>
        private int m_index = -1;

        public MsuSnapCrossColorReduceFileControl()
        {
            InitializeComponent();
        }

        // Dp attribute ========================================
        public MiniSnapId PanelId
        {
            get
            {
                // Fixed id; Import rejects any SnapDataCB carrying a different id.
                return MiniSnapId.PI_SNAP_SD_CROSS_COLOR_REDUCE;
            }
        }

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

        private SnapFile m_snfValue = null;
        public SnapFile SnfValue
        {
            get
            {
                return m_snfValue;
            }
            // Every assignment redraws at once; a null file clears all three labels.
            set
            {
                m_snfValue = value;
                Show();
            }
        }

        public bool Visible
        {
            get
            {
                return Visibility == System.Windows.Visibility.Visible;
            }
            set
            {
                if (value)
                {
                    Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    Visibility = System.Windows.Visibility.Hidden;
                }
            }
        }

        private bool m_select = false;

        /// <summary>
        /// Besides drawing the selection border, Select gates Export, which returns data only for
        /// selected panels.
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

        // 判断基準.
        public bool Basis
        {
            // Written by SetBasis; while true, _CheckVariant leaves this panel's label colours
            // alone.
            get;
            set;
        }

        private bool m_dirty = false;
        public bool IsDirty
        {
            get
            {
                return m_dirty;
            }
            // Clearing the flag resets the three cell borders to the normal brush; setting it
            // changes nothing visible here, because _SetBasis paints dirty borders.
            set
            {
                m_dirty = value;
                if(m_dirty == false)
                {
                    rctCcr.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    rctLevel.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    rctCoring.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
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

        // Attribute function ==============================
        public FrameworkElement GetControlUI()
        {
            return this;
        }

        /// <summary>
        /// For the switch it reads the masked group first and falls back to the absolute group;
        /// either non-negative result counts as present and shows ON or OFF from the bit. Missing
        /// items, or a null file, show an empty string. Analog values are wrapped in a valid
        /// CnaShortValue and formatted by ShortToNormalPaintDataConverter. It always returns true.
        /// </summary>
        public bool Show()
        {
            bool bTmp = false;

            if (SnfValue != null)
            {
                if (SnfValue.GetBitCommandData((byte)CommandGroups.CCU_SWITCH_WITH_MASK, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_07, 5, ref bTmp) >= 0 ||
                    SnfValue.GetBitCommandData((byte)CommandGroups.CCU_SWITCH_ABS, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_07, 5, ref bTmp) >= 0)
                {
                    if (bTmp == true)
                    {
                        Ccr.Content = "ON";
                    }
                    else
                    {
                        Ccr.Content = "OFF";
                    }
                }
                else
                {
                    Ccr.Content = "";
                }
            }
            else
            {
                Ccr.Content = "";
            }

            short sTmp = 0;

            if (SnfValue != null && SnfValue.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 0xE2, ref sTmp) >= 0)
            {
                ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                Level.Content = (string)conv.Convert(
                    new Telririx.Common.CnaClassLibrary.CnaShortValue() { m_valid = true, m_value = sTmp },
                    null, null, null);
            }
            else
            {
                Level.Content = "";
            }

            if (SnfValue != null && SnfValue.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 0xE3, ref sTmp) >= 0)
            {
                ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                Coring.Content = (string)conv.Convert(
                    new Telririx.Common.CnaClassLibrary.CnaShortValue() { m_valid = true, m_value = sTmp },
                    null, null, null);
            }
            else
            {
                Coring.Content = "";
            }

            return true;
        }


        /// <summary>
        /// Returns null unless a file is loaded and the panel is both visible and selected.
        /// </summary>
        public SnapDataCB Export()
        {
            SnapDataCB cb_data = null;

            if (SnfValue != null && this.Visible && this.Select)
            {
                SetSnapData(ref cb_data);
            }

            return cb_data;
        }

        /// <summary>
        /// Returns false without touching anything when no file is loaded or the id differs;
        /// otherwise each of the three items is copied independently, and the result is true if at
        /// least one was written.
        /// </summary>
        public bool Import(SnapDataCB cb_data, ref SnapDataCB undo_data)
        {
            if (SnfValue == null)
            {
                return false;
            }

            // Check this instruction id.
            if (cb_data.Id != PanelId)
            {
                return false;
            }

            // Make current data for undo data.
            SetSnapData(ref undo_data);

            // Set "dirty" flag.
            if (IsDirty == false)
            {
                IsDirty = true;
            }
            else
            {
                IsDirty = cb_data.IsDirty;
            }

            bool bUpdate = false;
            int iRet = (-1);
            bool bTmp = false;

            // CCR ONOFF
            iRet = cb_data.GetBitCommandData((byte)CommandGroups.CCU_SWITCH_WITH_MASK, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_07, 5, ref bTmp);
            if (iRet < 0)
            {
                // Same masked-then-absolute order as Show, so data from either switch group is
                // accepted.
                iRet = cb_data.GetBitCommandData((byte)CommandGroups.CCU_SWITCH_ABS, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_07, 5, ref bTmp);
            }

            if (iRet >= 0)
            {
                // The write also tries masked first, then absolute, so the bit lands in whichever
                // group the target file actually holds.
                iRet = this.SnfValue.SetBitCommandData((byte)CommandGroups.CCU_SWITCH_WITH_MASK, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_07, 5, bTmp);
                if (iRet < 0)
                {
                    iRet = this.SnfValue.SetBitCommandData((byte)CommandGroups.CCU_SWITCH_ABS, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_07, 5, bTmp);
                }
                if (iRet >= 0)
                {
                    bUpdate = true;
                    // Repaints the cell border with the current Basis; for a non-basis panel that
                    // is now dirty, this gives the changed-cell brush.
                    this.SetBasis(this.Basis, 0);
                }
            }

            // CCR Level
            short sTmp = 0;
            iRet = cb_data.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 0xE2, ref sTmp);
            if (iRet >= 0)
            {
                iRet = this.SnfValue.SetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 0xE2, sTmp);
                if (iRet >= 0)
                {
                    bUpdate = true;
                    this.SetBasis(this.Basis, 1);
                }
            }

            // CCR Coring
            iRet = cb_data.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 0xE3, ref sTmp);
            if (iRet >= 0)
            {
                iRet = this.SnfValue.SetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 0xE3, sTmp);
                if (iRet >= 0)
                {
                    bUpdate = true;
                    this.SetBasis(this.Basis, 2);
                }
            }

            // Labels are refreshed only when something changed.
            if(bUpdate)
            {
                Show();
            }

            return bUpdate;                      
        }

        /// <summary>
        /// Index 0, 1 and 2 select the on/off, level and coring cells; any other index returns
        /// false, but Basis has still been overwritten.
        /// </summary>
        public bool SetBasis(bool isBasis, int index)
        {
            this.Basis = isBasis;

            if (index == 0)
            {
				this._SetBasis(isBasis, this.Ccr, this.rctCcr);
                return true;
            }
            if (index == 1)
            {
                this._SetBasis(isBasis, this.Level, this.rctLevel);
                return true;
            }
            if (index == 2)
            {
                this._SetBasis(isBasis, this.Coring, this.rctCoring);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Dispatcher.Invoke runs the update synchronously on the UI thread, so a call from another
        /// thread waits for it. For a basis cell it sets border, background and foreground.
        /// Otherwise the border follows IsDirty and only the background is reset, leaving the
        /// foreground for _CheckVariant to set.
        /// </summary>
        private void _SetBasis(bool isBasis, Label lbl, Rectangle rct)
		{
			// Call from Ui-Thread
			if (isBasis)
			{
				// Draw cell border.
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
					if (this.IsDirty)
					{
						rct.Stroke = (Brush)Application.Current.FindResource("brushSceneComp");
					}
					else
					{
						rct.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
					}
					lbl.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
				}));
			}
		}

        /// <summary>
        /// A null ctrl passes null basis labels, which resets the foreground; a ctrl of another
        /// IMiniSnap type throws on the cast. Index mapping matches SetBasis.
        /// </summary>
        public bool CheckVariant(IMiniSnap ctrl, int index)
        {
            var _ctrl = (MsuSnapCrossColorReduceFileControl)ctrl;

            if (index == 0)
            {
                this._CheckVariant(_ctrl?.Ccr, this.Ccr);
                return true;
            }
            if (index == 1)
            {
                this._CheckVariant(_ctrl?.Level, this.Level);
                return true;
            }
            if (index == 2)
            {
                this._CheckVariant(_ctrl?.Coring, this.Coring);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Label texts are compared as strings, so "ON" against "OFF" turns this label the variant
        /// colour and equal texts restore the normal foreground. Comparing a label with itself
        /// changes nothing.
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
                    // Label update.
                    this.Dispatcher.Invoke(new Action(() =>
                    {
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
                // Label update.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    thisLbl.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                }));
            }
        }

        // Privates ============================================
        private void SetSnapData(ref SnapDataCB cb_data)
        {
            // Collects the raw command entries present in the file, with the switch again taken
            // from the masked group first. Missing items are skipped, so the array holds zero to
            // three entries, and the panel's dirty flag travels with it.
            List<SnapData> list = new List<SnapData>();
            SnapData csd = null;

            int iRet = this.SnfValue.GetCommandData((byte)CommandGroups.CCU_SWITCH_WITH_MASK, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_07, ref csd);
            if (iRet < 0)
            {
                iRet = this.SnfValue.GetCommandData((byte)CommandGroups.CCU_SWITCH_ABS, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_07, ref csd);
            }
            if (iRet >= 0)
            {
                // A new SnapData is built around each entry before csd is reused for the next
                // lookup.
                list.Add(new SnapData(csd));
            }

            iRet = this.SnfValue.GetCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 0xE2, ref csd);
            if (iRet >= 0)
            {
                list.Add(new SnapData(csd));
            }

            iRet = this.SnfValue.GetCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 0xE3, ref csd);
            if (iRet >= 0)
            {
                list.Add(new SnapData(csd));
            }

            cb_data = new SnapDataCB(PanelId, list.ToArray())
            {
                IsDirty = IsDirty
            };
        }

        // Fire event functions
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

        // Events ==============================================
        private bool DragStarted { get; set; }
        private Point DragStartPos { get; set; }
        private bool DragStartSelected { get; set; }
        private event ClickDelegate m_clicked;
        private event DragDelegate m_draged;
        private event DropDelegate m_droped;

        /// <summary>
        /// An unselected panel fires its click on press and remembers that, so release won't fire
        /// again. An already selected panel defers the click to release, so starting a drag on a
        /// selection doesn't re-trigger selection.
        /// </summary>
        private void UserControl_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragStarted = true;
            DragStartPos = e.GetPosition(this);
            DragStartSelected = false;

            // Clicked event.
            if (Select != true)
            {
                bool shift = ((Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift);
                bool ctrl = ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control);

                FireClicked(shift, ctrl);

                DragStartSelected = true;
            }

            e.Handled = true;
        }

        private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Fires only when the press did not, that is, for a panel that was already selected.
            if (DragStartSelected != true)
            {
                // Clicked event.
                bool shift = ((Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift);
                bool ctrl = ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control);

                FireClicked(shift, ctrl);

                e.Handled = true;
            }
        }

        private void UserControl_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            Point pos;

            // A drag is reported once per press, when movement exceeds the system minimum drag
            // distance on either axis; DragStarted is cleared so later moves don't fire again.
            if (DragStarted == true)
            {
                if (e.LeftButton == MouseButtonState.Pressed)
                {
                    pos = e.GetPosition(this);
                    if (Math.Abs(pos.X - DragStartPos.X) > SystemParameters.MinimumHorizontalDragDistance || Math.Abs(pos.Y - DragStartPos.Y) > SystemParameters.MinimumVerticalDragDistance)
                    {
                        DragStarted = false;
                        FireDraged();
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Only data in the named SnapData format is accepted, and only as a copy; anything else
        /// shows no-drop.
        /// </summary>
        private void UserControl_PreviewDragOver(object sender, DragEventArgs e)
        {
            IDataObject data = e.Data;
            DataFormat dataFormat = DataFormats.GetDataFormat("PC-MSU SnapData");

            if (data != null && data.GetDataPresent(dataFormat.Name))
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
        /// Every drop is forwarded unfiltered, so the drop callback must check the data format
        /// itself.
        /// </summary>
        private void UserControl_PreviewDrop(object sender, DragEventArgs e)
        {
            IDataObject data = e.Data;
            FireDroped(data);
            e.Handled = true;
        }
    }
}
