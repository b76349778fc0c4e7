/*
 * Shows one snapshot file's black gamma settings in six labels: an on/off switch bit, an RGB range
 * byte, and master, red, green and blue analog levels. It also copies those settings in and out as
 * SnapDataCB bundles. Assigning SnfValue runs Show, which reads each value from the SnapFile and
 * blanks a label when its read fails. Import saves the current values into an undo bundle, writes
 * the bundle's values into the file and redraws, while Export builds a bundle only for a visible,
 * selected panel. SetBasis and CheckVariant color cells to mark the comparison reference and
 * values that differ from it, and mouse preview handlers turn presses, moves and drops into the
 * host's click, drag and drop callbacks.
 */
using Telririx.Common.CameraFile;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MiniSnapIF;
using Telririx.Common.MsuConverter;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Telririx.Controls.MsuSnapFile
{
    public partial class MsuSnapBlackGammaFileControl : System.Windows.Controls.UserControl, IMiniSnap
    {
        #region 属性

        /// <summary>
        /// Starts at -1 until the host assigns a position through Index; nothing else in this class
        /// reads it.
        /// </summary>
        private int         m_index = -1;
        /// <summary>
        /// Snapshot file that Show and SetSnapData read and Import writes; while it is null every
        /// label is blank and both Export and Import do nothing.
        /// </summary>
        private SnapFile    m_snfValue;
        /// <summary>
        /// Drives the selection outline, gates Export, and decides whether a press or a release
        /// fires the click callback.
        /// </summary>
        private bool        m_select;
        /// <summary>
        /// Backing flag for IsDirty; _SetBasis reads it to choose a non-basis cell's border.
        /// </summary>
        private bool        m_dirty;

        ///////////////////////////////////////////////////////
        //  Drag&Drop
        ///////////////////////////////////////////////////////
        private bool DragStarted { get; set; }
        /// <summary>
        /// Point inside this control where the left button went down; PreviewMouseMove measures
        /// drag distance from it.
        /// </summary>
        private Point DragStartPos { get; set; }
        /// <summary>
        /// True when the press itself fired the click because the panel was unselected, so the
        /// release does not fire a second click.
        /// </summary>
        private bool DragStartSelected { get; set; }

        /// <summary>
        /// Each event holds at most one handler, because the Set...Callback methods assign rather
        /// than add.
        /// </summary>
        private event ClickDelegate   m_clicked;
        private event DragDelegate    m_draged;
        private event DropDelegate    m_droped;

        #endregion

        
        ///////////////////////////////////////////////////////
        //  IMiniSnap
        ///////////////////////////////////////////////////////
        public MiniSnapId PanelId { get { return MiniSnapId.PI_SNAP_BLACK_GAMMA; } }
        public int Index { get { return m_index; } set { m_index = value; } }
        /// <summary>
        /// The setter redraws at once, so assigning null blanks all six labels.
        /// </summary>
        public SnapFile SnfValue { get { return m_snfValue; } set { m_snfValue = value; Show(); } }
        public bool Visible
        {
            // False maps to Collapsed rather than Hidden, so a hidden panel takes no layout space;
            // Export also skips a panel that is not visible.
            get { return Visibility == System.Windows.Visibility.Visible; }
            set
            {
                if (value) Visibility = System.Windows.Visibility.Visible;
                else Visibility = System.Windows.Visibility.Collapsed;
            }
        }
        public bool Select
        {
            get { return m_select; }
            set
            {
                // Stroke null removes the outline entirely instead of drawing it in a normal
                // color.
                m_select = value;
                if (m_select)
                {
                    rctSelect.Stroke = (System.Windows.Media.Brush)System.Windows.Application.Current.FindResource("brushSceneSelect");
                }
                else
                {
                    rctSelect.Stroke = null;
                }
            }
        }
        /// <summary>
        /// Marks this panel as the comparison reference: SetBasis assigns it, Import passes it back
        /// to SetBasis, and _CheckVariant makes no change on a basis panel.
        /// </summary>
        public bool Basis { get; set; }
        public bool IsDirty
        {
            get { return m_dirty; }
            set
            {
                // Setting the flag to true changes no border here; the highlighted borders come
                // later from _SetBasis when Import copies a value in.
                m_dirty = value;

                // 変更フラグがOFFであれば枠線削除
                if (!m_dirty)
                {
                    rctBlackGamma.Stroke = (System.Windows.Media.Brush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
                    rctRange.Stroke = (System.Windows.Media.Brush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
                    rctMaster.Stroke = (System.Windows.Media.Brush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
                    rctRed.Stroke = (System.Windows.Media.Brush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
                    rctGreen.Stroke = (System.Windows.Media.Brush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
                    rctBlue.Stroke = (System.Windows.Media.Brush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
                }
            }
        }
        /// <summary>
        /// Always true; this panel accepts Import regardless of state.
        /// </summary>
        public bool Editable { get { return true; } }

        public void SetClickCallback(ClickDelegate Clicked) { m_clicked = Clicked; }

        public void SetDragCallback(DragDelegate Draged) { m_draged = Draged; }

        public void SetDropCallback(DropDelegate Droped) { m_droped = Droped; }

        public System.Windows.FrameworkElement GetControlUI() { return this; }

        /// <summary>
        /// Every label is redrawn from the file on each call, and the result is always true, even
        /// when all reads fail.
        /// </summary>
        public bool Show()
        {
            Boolean param_bool = false;
            if (null != SnfValue)
            {
                // Bit 2 of the FUNCTION_02 switch fills the BlackGamma label. The masked group is
                // tried first, and because of the short-circuit OR the absolute group is read only
                // when the masked read returns a negative value. If both fail the label is blank.
                if ((0 <= SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 2, ref param_bool)) || (0 <= SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 2, ref param_bool)))
                {
                    if (param_bool) BlackGamma.Content = "ON";
                    else BlackGamma.Content = "OFF";
                }
                else
                {
                    BlackGamma.Content = "";
                }
            }
            else
            {
                BlackGamma.Content = "";
            }

            Byte param_byte1 = 0;
            Byte param_byte2 = 0;
            if (null != SnfValue)
            {
                // The same masked-then-absolute fallback applies to the range switch, but only the
                // first returned byte is converted for display.
                if ((0 <= SnfValue.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_BLACK_GAMMA_RGB_RANGE, ref param_byte1, ref param_byte2)) || (0 <= SnfValue.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_BLACK_GAMMA_RGB_RANGE, ref param_byte1, ref param_byte2)))
                {
                    ByteToRangeConverter converter = new ByteToRangeConverter();
                    // The byte is wrapped as a valid CnaByteValue because the read above
                    // succeeded; the converter is given no target type, parameter or culture.
                    Range.Content = (String)converter.Convert(new CnaByteValue { m_valid = true, m_value = param_byte1 }, null, null, null);
                }
                else
                {
                    Range.Content = "";
                }
            }
            else
            {
                Range.Content = "";
            }

            // One variable is reused for four reads; a failed read leaves its label blank, so a
            // value left over from an earlier read is never shown.
            Int16 param_short = 0;
            if (null != SnfValue)
            {
                // The analog levels come only from the absolute analog group; unlike the switches
                // there is no masked fallback.
                if (0 <= SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MASTER_BLACK_GAMMA, ref param_short))
                {
                    ShortToNormalPaintDataConverter converter = new ShortToNormalPaintDataConverter();
                    Master.Content = (String)converter.Convert(new CnaShortValue { m_valid = true, m_value = param_short }, null, null, null);
                }
                else
                {
                    Master.Content = "";
                }

                if (0 <= SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_BLACK_GAMMA_R, ref param_short))
                {
                    ShortToNormalPaintDataConverter converter = new ShortToNormalPaintDataConverter();
                    Red.Content = (String)converter.Convert(new CnaShortValue { m_valid = true, m_value = param_short }, null, null, null);
                }
                else
                {
                    Red.Content = "";
                }

                if (0 <= SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_BLACK_GAMMA_G, ref param_short))
                {
                    ShortToNormalPaintDataConverter converter = new ShortToNormalPaintDataConverter();
                    Green.Content = (String)converter.Convert(new CnaShortValue { m_valid = true, m_value = param_short }, null, null, null);
                }
                else
                {
                    Green.Content = "";
                }

                if (0 <= SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_BLACK_GAMMA_B, ref param_short))
                {
                    ShortToNormalPaintDataConverter converter = new ShortToNormalPaintDataConverter();
                    Blue.Content = (String)converter.Convert(new CnaShortValue { m_valid = true, m_value = param_short }, null, null, null);
                }
                else
                {
                    Blue.Content = "";
                }
            }
            else
            {
                Master.Content = "";
                Red.Content = "";
                Green.Content = "";
                Blue.Content = "";
            }

            return true;
        }
        /// <summary>
        /// Returns null unless a file is loaded, the panel is visible and it is selected, so when a
        /// host collects bundles from several panels, only the selected ones contribute.
        /// </summary>
        public SnapDataCB Export()
        {
            SnapDataCB cb_data = null;

            if ((null != SnfValue) && Visible && Select)
            {
                SetSnapData(ref cb_data);
            }
            return cb_data; 
        }
        /// <summary>
        /// Returns false without touching undo_data when no file is loaded or the bundle was built
        /// by a different panel type. Otherwise the current values go into undo_data before any
        /// write, so the undo bundle holds the state from before the import.
        /// </summary>
        public bool Import(SnapDataCB cb_data, ref SnapDataCB undo_data)
        {
            if (null == SnfValue) return false;
            if (cb_data.Id != PanelId) return false;
            SetSnapData(ref undo_data);
            // A clean panel always becomes dirty; an already dirty panel takes the bundle's flag.
            // For example, dirty here and false in the bundle gives false, and that setter call
            // resets all six borders. The flag moves before any value is checked, even if nothing
            // ends up changing.
            IsDirty = (true == IsDirty) ? cb_data.IsDirty : true;
            Boolean changed = false;
            Boolean param_bool = false;
            // A setting is copied only when the bundle holds it and the write into the file
            // succeeds. Each write tries the masked group first and falls back to the absolute
            // group.
            if ((0 <= cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 2, ref param_bool)) || (0 <= cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 2, ref param_bool)))
            {
                if ((0 <= SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 2, param_bool)) || (0 <= SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 2, param_bool)))
                {
                    changed = true;
                    // Reapplies the panel's current basis state to this cell only. Because IsDirty
                    // was just set, a non-basis cell that was written now gets the comparison
                    // border.
                    SetBasis(Basis, 0);
                }
            }
            Byte param_byte1 = 0;
            Byte param_byte2 = 0;
            if ((0 <= cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_BLACK_GAMMA_RGB_RANGE, ref param_byte1, ref param_byte2)) || (0 <= cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_BLACK_GAMMA_RGB_RANGE, ref param_byte1, ref param_byte2)))
            {
                if ((0 <= SnfValue.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_BLACK_GAMMA_RGB_RANGE, param_byte1, param_byte2)) || (0 <= SnfValue.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_BLACK_GAMMA_RGB_RANGE, param_byte1, param_byte2)))
                {
                    changed = true;
                    SetBasis(Basis, 1);
                }
            }

            Int16 param_short = 0;
            // For analog values the write runs only when the bundle read succeeded; the AND
            // short-circuits past it otherwise.
            if ((0 <= cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MASTER_BLACK_GAMMA, ref param_short)) && (0 <= SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MASTER_BLACK_GAMMA, param_short)))
            {
                changed = true;
                SetBasis(Basis, 2);
            }
            if ((0 <= cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_BLACK_GAMMA_R, ref param_short)) && (0 <= SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_BLACK_GAMMA_R, param_short)))
            {
                changed = true;
                SetBasis(Basis, 3);
            }
            if ((0 <= cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_BLACK_GAMMA_G, ref param_short)) && (0 <= SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_BLACK_GAMMA_G, param_short)))
            {
                changed = true;
                SetBasis(Basis, 4);
            }
            if ((0 <= cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_BLACK_GAMMA_B, ref param_short)) && (0 <= SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_BLACK_GAMMA_B, param_short)))
            {
                changed = true;
                SetBasis(Basis, 5);
            }

            // The display is refreshed only when at least one setting was written, and the return
            // value reports that.
            if (changed) Show();

            return changed;
        }
        /// <summary>
        /// Indexes 0 to 5 map to the BlackGamma, Range, Master, Red, Green and Blue cells, in the
        /// same order Import uses. Basis is assigned even when the index is out of range and false
        /// is returned.
        /// </summary>
        public bool SetBasis(bool isBasis, int index)
        {
            Basis = isBasis;

            if (index == 0)
            {
                _SetBasis(isBasis, BlackGamma, rctBlackGamma);
                return true;
            }
            else if (index == 1)
            {
                _SetBasis(isBasis, Range, rctRange);
                return true;
            }
            else if (index == 2)
            {
                _SetBasis(isBasis, Master, rctMaster);
                return true;
            }
            else if (index == 3)
            {
                _SetBasis(isBasis, Red, rctRed);
                return true;
            }
            else if (index == 4)
            {
                _SetBasis(isBasis, Green, rctGreen);
                return true;
            }
            else if (index == 5)
            {
                _SetBasis(isBasis, Blue, rctBlue);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Dispatcher.Invoke runs the brush changes synchronously on the control's UI thread, so
        /// callers on another thread block until the change is made.
        /// </summary>
        private void _SetBasis(bool isBasis, Label lbl, System.Windows.Shapes.Rectangle rct)
        {
            // 比較元の場合
            if (isBasis)
            {
                Dispatcher.Invoke((Action)(() =>
                {
                    rct.Stroke = (System.Windows.Media.Brush)System.Windows.Application.Current.FindResource("brushSceneComp");
                    lbl.Background = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneSelectCellBg");
                    lbl.Foreground = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneBasis");
                }));
                return;
            }

            // それ以外
            Dispatcher.Invoke((Action)(() =>
            {
                // A non-basis cell gets the comparison border only while the panel is dirty. Its
                // background returns to normal, but its foreground is left for _CheckVariant to
                // set.
                if (IsDirty)
                {
                    rct.Stroke = (System.Windows.Media.Brush)System.Windows.Application.Current.FindResource("brushSceneComp");
                }
                else
                {
                    rct.Stroke = (System.Windows.Media.Brush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
                }
                lbl.Background = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
            }));
        }

        /// <summary>
        /// The argument is cast directly, so a panel of another type throws. A null argument gives
        /// a null panel, and the ?. access then passes null labels, which resets this panel's text
        /// color.
        /// </summary>
        public bool CheckVariant(IMiniSnap ctrl, int index)
        {
            MsuSnapBlackGammaFileControl panel = (MsuSnapBlackGammaFileControl)ctrl;
            if (index == 0)
            {
                _CheckVariant(panel?.BlackGamma, BlackGamma);
                return true;
            }
            if (index == 1)
            {
                _CheckVariant(panel?.Range, Range);
                return true;
            }
            if (index == 2)
            {
                _CheckVariant(panel?.Master, Master);
                return true;
            }
            else if (index == 3)
            {
                _CheckVariant(panel?.Red, Red);
                return true;
            }
            else if (index == 4)
            {
                _CheckVariant(panel?.Green, Green);
                return true;
            }
            else if (index == 5)
            {
                _CheckVariant(panel?.Blue, Blue);
                return true;
            }
            return false;
        }

        private void _CheckVariant(Label basisLbl, Label thisLbl)
        {
            // The basis panel is the reference, so its text color is never recolored here.
            if (Basis) return;

            // 比較対象データが存在する場合差異判定する
            if (basisLbl != null)
            {
                // Reference comparison: when this panel is compared with itself the two labels are
                // the same object, and nothing is changed.
                if (basisLbl != thisLbl)
                {
                    Dispatcher.Invoke((Action)(() =>
                    {
                        // Compares the displayed strings, not raw values, so two files whose
                        // values format to the same text count as equal. A blank label compared
                        // with a formatted value counts as different.
                        if ((string)basisLbl.Content != (string)thisLbl.Content)
                        {
                            thisLbl.Foreground = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneVariant");
                        }
                        else
                        {
                            thisLbl.Foreground = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushForeground");
                        }
                    }));
                }
            }

            // 存在しなければ色を戻す
            else
            {
                Dispatcher.Invoke((Action)(() =>
                {
                    thisLbl.Foreground = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushForeground");
                }));
            }
        }

        #region 各種メソッド

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MsuSnapBlackGammaFileControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// スナップ値取得
        /// </summary>
        /// <param name="cb_data"></param>
        private void SetSnapData(ref SnapDataCB cb_data)
        {
            // Collects the raw command entries for the six settings; an entry the file lacks is
            // simply left out, so the bundle may hold fewer than six, and Import then skips the
            // missing ones.
            List<SnapData> snap = new List<SnapData>();
            SnapData data = null;

            // Both switch entries use the masked-then-absolute fallback; data is reused across
            // lookups and wrapped in a new SnapData each time one is found.
            if (0 <= SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, ref data) || 0 <= SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, ref data)) snap.Add(new SnapData(data));
            if (0 <= SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_BLACK_GAMMA_RGB_RANGE, ref data) || 0 <= SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_BLACK_GAMMA_RGB_RANGE, ref data)) snap.Add(new SnapData(data));
            if (0 <= SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MASTER_BLACK_GAMMA, ref data)) snap.Add(new SnapData(data));
            if (0 <= SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_BLACK_GAMMA_R, ref data)) snap.Add(new SnapData(data));
            if (0 <= SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_BLACK_GAMMA_G, ref data)) snap.Add(new SnapData(data));
            if (0 <= SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_BLACK_GAMMA_B, ref data)) snap.Add(new SnapData(data));

            // The bundle is tagged with PanelId so Import on a different panel type rejects it,
            // and it carries the panel's dirty flag for the receiving panel's IsDirty rule.
            cb_data = new SnapDataCB(PanelId, snap.ToArray());
            cb_data.IsDirty = IsDirty;
        }

        /// <summary>
        /// クリックイベント通知
        /// </summary>
        /// <param name="shift"></param>
        /// <param name="ctrl"></param>
        protected void FireClicked(bool shift, bool ctrl)
        {
            // Without a registered callback the click is silently dropped; the same holds for drag
            // and drop below.
            if (null != m_clicked) m_clicked(this, shift, ctrl);
        }

        /// <summary>
        /// ドラッグイベント通知
        /// </summary>
        protected void FireDraged()
        {
            if (null != m_draged) m_draged(this);
        }

        /// <summary>
        /// ドロップイベント通知
        /// </summary>
        /// <param name="data"></param>
        protected void FireDroped(System.Windows.IDataObject data)
        {
            if (null != m_droped) m_droped(this, data);
        }

        #endregion

        ///////////////////////////////////////////////////////
        //  Mouse & Drag Event
        ///////////////////////////////////////////////////////
        private void UserControl_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Every press arms a possible drag. An unselected panel fires its click at the press,
            // so it is selected before any drag starts; a selected panel defers its click to the
            // release. Marking the event handled keeps child elements from seeing the press.
            DragStarted = true;
            DragStartPos = e.GetPosition(this);
            DragStartSelected = false;
            if (false == Select)
            {
                bool shift = ((ModifierKeys.Shift & Keyboard.Modifiers) == ModifierKeys.Shift);
                bool control = ((ModifierKeys.Control & Keyboard.Modifiers) == ModifierKeys.Control);
                FireClicked(shift, control);
                DragStartSelected = true;
            }
            e.Handled = true;
        }

        private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (false == DragStartSelected)
            {
                bool shift = ((ModifierKeys.Shift & Keyboard.Modifiers) == ModifierKeys.Shift);
                bool control = ((ModifierKeys.Control & Keyboard.Modifiers) == ModifierKeys.Control);
                FireClicked(shift, control);
                e.Handled = true;
            }
        }

        private void UserControl_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (DragStarted && (MouseButtonState.Pressed == e.LeftButton))
            {
                var NowPos = e.GetPosition(this);
                // The drag starts only once movement on either axis exceeds the system minimum
                // drag distance. DragStarted is cleared so that a single press fires at most one
                // drag callback.
                if ((Math.Abs(NowPos.X - DragStartPos.X) > SystemParameters.MinimumHorizontalDragDistance) ||
                    (Math.Abs(NowPos.Y - DragStartPos.Y) > SystemParameters.MinimumVerticalDragDistance))
                {
                    DragStarted = false;
                    FireDraged();
                    e.Handled = true;
                }
            }
        }

        private void UserControl_PreviewDragOver(object sender, DragEventArgs e)
        {
            var data = e.Data;
            // Only data carrying this named format is shown as a copy target; anything else gets
            // the no-drop effect.
            DataFormat format = DataFormats.GetDataFormat("PC-MSU SnapData");
            if ((null != data) && data.GetDataPresent(format.Name))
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
            var data = e.Data;
            // The dropped data is passed on without the format check made during drag over.
            FireDroped(data);
            e.Handled = true;
        }

    }
}
