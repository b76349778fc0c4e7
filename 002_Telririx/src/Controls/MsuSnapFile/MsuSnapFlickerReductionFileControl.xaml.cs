/*
 * Displays a camera file's flicker-reduction settings as a cell of nine labelled values and moves
 * those settings in and out as SnapDataCB packets. Setting SnfValue runs Show(), which reads each
 * setting from the file and formats it into its label. Export() and Import() copy the same nine
 * entries, in the same order, to and from a SnapDataCB; Import() first snapshots the current
 * values for undo. SetBasis and CheckVariant address the nine cells by the indexes 0 to 8 that
 * Import() also uses, colouring the basis cell and values that differ from it. Mouse and drag
 * handlers report clicks, drag starts and drops to single callbacks set by the owner.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Telririx.Common.CameraFile;
using Telririx.Common.MiniSnapIF;
using Telririx.Common.MsuConverter;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Controls.MsuSnapFile
{
    /// <summary>
    /// MsuSnapFlickerReductionFileControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuSnapFlickerReductionFileControl : UserControl, IMiniSnap
    {
        #region Prop

        /// <summary>
        /// Camera file whose flicker-reduction entries are shown, exported and overwritten by
        /// Import(); null means nothing is shown, Export() returns null and Import() fails.
        /// </summary>
        private SnapFile m_snfValue;
        private bool m_select;
        private bool m_dirty;
        /// <summary>
        /// Starts at -1 and is changed only through Index.
        /// </summary>
        private int m_index = -1;

        /// <summary>
        /// Drag state for one left-button press: the press sets it, and the first move past the
        /// system drag distance consumes it.
        /// </summary>
        private bool DragStarted { get; set; }
        private Point DragStartPos { get; set; }
        private bool DragStartSelected { get; set; }
        /// <summary>
        /// Each callback holds a single handler, because the Set*Callback methods assign rather
        /// than add.
        /// </summary>
        private event ClickDelegate m_clicked;
        private event DragDelegate m_draged;
        private event DropDelegate m_droped;

        /// <summary>
        /// Fixed identifier written into exported SnapDataCB packets; Import() rejects any packet
        /// whose Id differs from it.
        /// </summary>
        public MiniSnapId PanelId
        {
            get { return MiniSnapId.PI_SNAP_FLICKER_REDUCTION; }
        }

        /// <summary>
        /// パネル設定SnapDataのコレクションのインデックス（装置設定保存用）
        /// </summary>
        public int Index
        {
            get { return m_index; }
            set { m_index = value; }
        }

        /// <summary>
        /// SNFの選択中パラメータ
        /// </summary>
        public SnapFile SnfValue
        {
            get { return m_snfValue; }
            set
            {
                // Assigning a file refreshes every label at once, so setting this to null blanks
                // all nine values.
                m_snfValue = value;
                Show();
            }
        }
        /// <summary>
        /// 選択中パラメータの表示状態を返します。
        /// </summary>
        public bool Visible
        {
            get { return (Visibility == Visibility.Visible); }
            // false collapses the control, so it takes no layout space, and Export() then returns
            // null because it checks Visible.
            set
            {
                if( value ) Visibility = Visibility.Visible;
                else Visibility = Visibility.Collapsed;
            }
        }

        public bool Select
        {
            get { return m_select; }
            set
            {
                // Only the outline changes here; Export() also requires Select to be true before
                // it produces data.
                m_select = value;
                if( m_select )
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
        /// 異項目チェック時の基準チェック状態
        /// </summary>
        public bool Basis { get; set; }
        public bool IsDirty
        {
            get { return m_dirty; }
            set
            {
                m_dirty = value;
                // Only clearing the flag resets the nine cell outlines to the normal brush;
                // setting it true leaves them, and _SetBasis paints a dirty cell's outline with
                // the comparison brush.
                if( !m_dirty )
                {
                    rctFlicker.Stroke = (Brush)Application.Current.FindResource( "brushSceneNormalCellBg" );
                    rctPwLineFreq.Stroke = (Brush)Application.Current.FindResource( "brushSceneNormalCellBg" );
                    rctMode.Stroke = (Brush)Application.Current.FindResource( "brushSceneNormalCellBg" );
                    rctArea.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    rctAverageTime.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    rctGain.Stroke = (Brush)Application.Current.FindResource( "brushSceneNormalCellBg" );
                    rctOffset.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    rctACM.Stroke = (Brush)Application.Current.FindResource( "brushSceneNormalCellBg" );
                    rctLight.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
            }
        }
        /// <summary>
        /// Always true for this panel.
        /// </summary>
        public bool Editable { get { return true; } }

        #endregion Prop

        #region Init

        public MsuSnapFlickerReductionFileControl()
        {
            InitializeComponent();
        }

        #endregion Init

        #region Method

        /// <summary>
        /// クリック通知設定
        /// </summary>
        /// <param name="Clicked"></param>
        public void SetClickCallback(ClickDelegate Clicked)
        {
            // Replaces any earlier callback; FireClicked then passes this control and the
            // modifier-key state to it.
            m_clicked = Clicked;
        }
        /// <summary>
        /// ドラッグ通知設定
        /// </summary>
        /// <param name="Draged"></param>
        public void SetDragCallback(DragDelegate Draged)
        {
            m_draged = Draged;
        }
        /// <summary>
        /// ドロップ通知設定
        /// </summary>
        /// <param name="Droped"></param>
        public void SetDropCallback(DropDelegate Droped)
        {
            m_droped = Droped;
        }
        /// <summary>
        /// このインスタンスを FrameworkElement に変換します
        /// </summary>
        /// <returns></returns>
        public FrameworkElement GetControlUI()
        {
            // The control is itself the UI element, so the same instance is returned.
            return this;
        }

        /// <summary>
        /// 設定の表示
        /// </summary>
        /// <returns></returns>
        public bool Show()
        {
            // Each value is read from the CHU_SWITCH_WITH_MASK group first and falls back to
            // CHU_SWITCH_ABS only when that read returns a negative result, because || stops at
            // the first success.
            bool flk_swtch = false;
            // The on/off state is bit 6 of the FUNCTION_07 switch; a null file or a failed read in
            // both groups leaves the label empty rather than showing OFF.
            if( SnfValue != null && (SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_07, 6, ref flk_swtch) >= 0 || SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_07, 6, ref flk_swtch) >= 0) )
            {
                if( flk_swtch ) Flicker.Content = "ON";
                else Flicker.Content = "OFF";
            }
            else Flicker.Content = "";

            bool pw_line = false;
            // Bit 0 of the FLICKER_REDUCE_SW entry is wrapped as a valid CnaBoolValue and turned
            // into display text by the power-line-frequency converter.
            if( SnfValue != null && (SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FLICKER_REDUCE_SW, 0, ref pw_line) >= 0 || SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FLICKER_REDUCE_SW, 0, ref pw_line) >= 0) )
            {
                CnaBoolValueToFlickerReductionPowerLineFreqStringConverter converter = new CnaBoolValueToFlickerReductionPowerLineFreqStringConverter();
                PwLineFreq.Content = (string)converter.Convert(new CnaBoolValue { m_valid = true, m_value = pw_line }, null, null, null);
            }
            else PwLineFreq.Content = "";

            byte mode = 0;
            byte dmy1 = 0;
            // The second out value is the switch mask, which is read here but not used for
            // display.
            if( SnfValue != null && (SnfValue.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FLICKER_REDUCTION_MODE, ref mode, ref dmy1) >= 0 || SnfValue.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FLICKER_REDUCTION_MODE, ref mode, ref dmy1) >= 0) )
            {
                CnaBoolValueToFlickerReductionModeStringConverter converter = new CnaBoolValueToFlickerReductionModeStringConverter();
                // Any non-zero mode byte is treated as true for the bool converter, so mode 1 and
                // mode 2 would show the same text.
                Mode.Content = (string)converter.Convert( new CnaBoolValue { m_valid = true, m_value = ( mode != 0 ) }, null, null, null );
            }
            else Mode.Content = "";

            byte area = 0;
            byte dmy2 = 0;
            if( SnfValue != null && (SnfValue.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FLICKER_REDUCE_AREA, ref area, ref dmy2) >= 0 || SnfValue.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FLICKER_REDUCE_AREA, ref area, ref dmy2) >= 0) )
            {
                CnaByteValueToFlickerReduceAreaConverter converter = new CnaByteValueToFlickerReduceAreaConverter();
                Area.Content = (string)converter.Convert( new CnaByteValue { m_valid = true, m_value = area }, null, null, null );
            }
            else Area.Content = "";

            byte average = 0;
            byte dmy3 = 0;
            if( SnfValue != null && (SnfValue.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FLICKER_REDUCE_AVERAGE_MODE, ref average, ref dmy3) >= 0 || SnfValue.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FLICKER_REDUCE_AVERAGE_MODE, ref average, ref dmy3) >= 0) )
            {
                CnaByteValueToFlickerReduceAverageModeConverter converter = new CnaByteValueToFlickerReduceAverageModeConverter();
                AverageTime.Content = (string)converter.Convert( new CnaByteValue { m_valid = true, m_value = average }, null, null, null );
            }
            else AverageTime.Content = "";

            short gain = 0;
            // Gain and offset are analog values and are read only from the CHU_ANALOG_ABS group,
            // with no masked fallback.
            if( SnfValue != null && SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_FLICKER_REDUCE_GAIN_MASTER, ref gain) >= 0 )
            {
                ShortToNormalPaintDataConverter converter = new ShortToNormalPaintDataConverter();
                // The signed short goes through the same paint-data converter as offset; a failed
                // read leaves the label empty.
                Gain.Content = (string)converter.Convert( new CnaShortValue { m_valid = true, m_value = gain }, null, null, null );
            }
            else Gain.Content = "";

            short offset = 0;
            if( SnfValue != null && SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_FLICKER_REDUCE_OFFSET_MASTER, ref offset) >= 0 )
            {
                ShortToNormalPaintDataConverter converter = new ShortToNormalPaintDataConverter();
                Offset.Content = (string)converter.Convert( new CnaShortValue { m_valid = true, m_value = offset }, null, null, null );
            }
            else Offset.Content = "";

            byte acm = 0;
            byte dmy4 = 0;
            if( SnfValue != null && (SnfValue.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FLICKER_REDUCE_ACM_TYPE, ref acm, ref dmy4) >= 0 || SnfValue.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FLICKER_REDUCE_ACM_TYPE, ref acm, ref dmy4) >= 0) )
            {
                CnaByteValueToDecStringConverter converter = new CnaByteValueToDecStringConverter();
                // The ACM type and light type bytes are shown as plain decimal numbers.
                ACM.Content = (string)converter.Convert( new CnaByteValue { m_valid = true, m_value = acm }, null, null, null );
            }
            else ACM.Content = "";

            byte light = 0;
            byte dmy5 = 0;
            if( SnfValue != null && (SnfValue.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FLICKER_REDUCE_LIGHT_TYPE, ref light, ref dmy5) >= 0 || SnfValue.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FLICKER_REDUCE_LIGHT_TYPE, ref light, ref dmy5) >= 0) )
            {
                CnaByteValueToDecStringConverter converter = new CnaByteValueToDecStringConverter();
                Light.Content = (string)converter.Convert( new CnaByteValue { m_valid = true, m_value = light }, null, null, null );
            }
            else Light.Content = "";

            // Always reports true; a missing entry only blanks its own label.
            return true;
        }
        /// <summary>
        /// SnapData生成
        /// </summary>
        /// <returns></returns>
        public SnapDataCB Export()
        {
            // Stays null unless a file is loaded and the control is both visible and selected, so
            // callers get nothing from hidden or unselected cells.
            SnapDataCB cb_data = null;

            if( SnfValue != null && Visible && Select )
            {
                SetSnapData(ref cb_data);
            }
            return cb_data;
        }
        /// <summary>
        /// SnapData解釈
        /// </summary>
        /// <param name="cb_data"></param>
        /// <param name="undo_data"></param>
        /// <returns></returns>
        public bool Import(SnapDataCB cb_data, ref SnapDataCB undo_data)
        {
            // Without a target file nothing can be applied, so the packet is ignored and undo_data
            // is left unchanged.
            if (SnfValue == null)
            {
                return false;
            }

            // A packet from a different panel type is rejected before undo_data is written.
            if (cb_data.Id != PanelId)
            {

                return false;
            }

            // The undo snapshot is taken before any value is overwritten, so it holds the values
            // as they were before this import.
            SetSnapData(ref undo_data);

            // A clean control always becomes dirty; a dirty control takes the packet's flag. For
            // example, clean with an incoming false gives true, and dirty with an incoming false
            // gives false, which also resets the cell outlines.
            IsDirty = IsDirty ? cb_data.IsDirty : true;

            bool ret = false;

            bool flk_swtch = false;
            // The packet is read with the masked group first and then the absolute group, and the
            // write to the file picks its group the same way on its own, so a value read from the
            // absolute group can be written into the masked entry.
            if( cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_07, 6, ref flk_swtch) >= 0 || cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_07, 6, ref flk_swtch) >= 0 )
            {
                // When neither write succeeds, this item is skipped silently, and the import still
                // succeeds if any other item was applied.
                if( SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_07, 6, flk_swtch) >= 0 || SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_07, 6, flk_swtch) >= 0 )
                {
                    ret = true;
                    // Each applied item repaints its own cell with the current Basis state; the
                    // index passed here must match the cell order used in SetBasis and
                    // CheckVariant.
                    SetBasis(Basis, 0);
                }
            }

            bool pw_line = false;
            if( cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FLICKER_REDUCE_SW, 0, ref pw_line) >= 0 || cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FLICKER_REDUCE_SW, 0, ref pw_line) >= 0 )
            {
                if( SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FLICKER_REDUCE_SW, 0, pw_line) >= 0 || SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FLICKER_REDUCE_SW, 0, pw_line) >= 0 )
                {
                    ret = true;
                    SetBasis(Basis, 1);
                }
            }

            byte mode = 0;
            byte modeMask = 0;
            // The mask read from the packet is written back unchanged together with the value, so
            // only the bits the packet masks are meant to take effect.
            if( cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FLICKER_REDUCTION_MODE, ref mode, ref modeMask) >= 0 || cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FLICKER_REDUCTION_MODE, ref mode, ref modeMask) >= 0 )
            {
                if( SnfValue.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FLICKER_REDUCTION_MODE, mode, modeMask) >= 0 || SnfValue.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FLICKER_REDUCTION_MODE, mode, modeMask) >= 0 )
                {
                    ret = true;
                    SetBasis(Basis, 2);
                }
            }

            byte area = 0;
            byte areaMask = 0;
            if( cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FLICKER_REDUCE_AREA, ref area, ref areaMask) >= 0 || cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FLICKER_REDUCE_AREA, ref area, ref areaMask) >= 0 )
            {
                if( SnfValue.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FLICKER_REDUCE_AREA, area, areaMask) >= 0 || SnfValue.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FLICKER_REDUCE_AREA, area, areaMask) >= 0 )
                {
                    ret = true;
                    SetBasis(Basis, 3);
                }
            }

            byte average = 0;
            byte averageMask = 0;
            if( cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FLICKER_REDUCE_AVERAGE_MODE, ref average, ref averageMask) >= 0 || cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FLICKER_REDUCE_AVERAGE_MODE, ref average, ref averageMask) >= 0 )
            {
                if( SnfValue.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FLICKER_REDUCE_AVERAGE_MODE, average, averageMask) >= 0 || SnfValue.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FLICKER_REDUCE_AVERAGE_MODE, average, averageMask) >= 0 )
                {
                    ret = true;
                    SetBasis(Basis, 4);
                }
            }

            short gain = 0;
            // For gain and offset the read and the write both use the analog absolute group,
            // joined by &&, so a failed read skips the write.
            if( cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_FLICKER_REDUCE_GAIN_MASTER, ref gain) >= 0 && SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_FLICKER_REDUCE_GAIN_MASTER, gain) >= 0 )
            {
                ret = true;
                SetBasis(Basis, 5);
            }

            short offset = 0;
            if( cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_FLICKER_REDUCE_OFFSET_MASTER, ref offset) >= 0 && SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_FLICKER_REDUCE_OFFSET_MASTER, offset) >= 0 )
            {
                ret = true;
                SetBasis(Basis, 6);
            }

            byte acm = 0;
            byte acmMask = 0;
            if( cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FLICKER_REDUCE_ACM_TYPE, ref acm, ref acmMask) >= 0 || cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FLICKER_REDUCE_ACM_TYPE, ref acm, ref acmMask) >= 0 )
            {
                if( SnfValue.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FLICKER_REDUCE_ACM_TYPE, acm, acmMask) >= 0 || SnfValue.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FLICKER_REDUCE_ACM_TYPE, acm, acmMask) >= 0 )
                {
                    ret = true;
                    SetBasis(Basis, 7);
                }
            }

            byte light = 0;
            byte lightMask = 0;
            if( cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FLICKER_REDUCE_LIGHT_TYPE, ref light, ref lightMask) >= 0 || cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FLICKER_REDUCE_LIGHT_TYPE, ref light, ref lightMask) >= 0 )
            {
                if( SnfValue.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FLICKER_REDUCE_LIGHT_TYPE, light, lightMask) >= 0 || SnfValue.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FLICKER_REDUCE_LIGHT_TYPE, light, lightMask) >= 0 )
                {
                    ret = true;
                    SetBasis(Basis, 8);
                }
            }

            // The labels are refreshed only when at least one item was written; the result is true
            // when one or more of the nine items were applied.
            if( ret ) Show();

            return ret;
        }
        /// <summary>
        /// Sets the Basis property as a side effect even for an unknown index; indexes 0 to 8 map
        /// to flicker switch, line frequency, mode, area, average time, gain, offset, ACM and
        /// light, in that order.
        /// </summary>
        public bool SetBasis(bool isBasis, int index)
        {
            Basis = isBasis;

            if( index == 0 )
            {
                _SetBasis( isBasis, Flicker, rctFlicker );
                return true;
            }
            else if( index == 1 )
            {
                _SetBasis( isBasis, PwLineFreq, rctPwLineFreq );
                return true;
            }
            else if( index == 2 )
            {
                _SetBasis( isBasis, Mode, rctMode );
                return true;
            }
            else if( index == 3 )
            {
                _SetBasis(isBasis, Area, rctArea);
                return true;
            }
            else if( index == 4 )
            {
                _SetBasis(isBasis, AverageTime, rctAverageTime);
                return true;
            }
            else if( index == 5 )
            {
                _SetBasis( isBasis, Gain, rctGain );
                return true;
            }
            else if( index == 6 )
            {
                _SetBasis(isBasis, Offset, rctOffset);
                return true;
            }
            else if( index == 7 )
            {
                _SetBasis( isBasis, ACM, rctACM );
                return true;
            }
            else if( index == 8 )
            {
                _SetBasis(isBasis, Light, rctLight);
                return true;
            }
            // Any index outside 0 to 8 changes no cell and returns false.
            return false;
        }

        /// <summary>
        /// Paints one cell through Dispatcher.Invoke, which runs the update on the control's UI
        /// thread and waits for it, so Import() and callers on other threads can both use it.
        /// </summary>
        private void _SetBasis( bool isBasis, Label lbl, Rectangle rct )
        {
            if( isBasis )
            {
                // A basis cell gets the comparison outline, the selected background and the basis
                // text colour, whatever its dirty state.
                Dispatcher.Invoke((System.Action)(() =>
                {
                    rct.Stroke = (Brush)Application.Current.FindResource("brushSceneComp");
                    lbl.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
                    lbl.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                }
                ));
            }
            else
            {
                // A non-basis cell keeps the comparison outline only while dirty; its text colour
                // is left for CheckVariant to set.
                Dispatcher.Invoke((System.Action)(() =>
                {
                    if( IsDirty )
                    {
                        rct.Stroke = (Brush)Application.Current.FindResource("brushSceneComp");
                    }
                    else
                    {
                        rct.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    }
                    lbl.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                ));
            }

        }
        /// <summary>
        /// Compares one cell of this control with the same cell of the basis control, using the
        /// same 0 to 8 indexes as SetBasis; an unknown index changes nothing and returns false.
        /// </summary>
        public bool CheckVariant(IMiniSnap ctrl, int index)
        {
            // The direct cast throws if the basis is a different panel type; a null basis leaves
            // basisCtrl null, so the ?. accesses pass null labels and the cell's text colour is
            // reset.
            MsuSnapFlickerReductionFileControl basisCtrl = (MsuSnapFlickerReductionFileControl)ctrl;

            if( index == 0 )
            {
                _CheckVariant( basisCtrl?.Flicker, Flicker );
                return true;
            }
            else if( index == 1 )
            {
                _CheckVariant( basisCtrl?.PwLineFreq, PwLineFreq );
                return true;
            }
            else if( index == 2 )
            {
                _CheckVariant( basisCtrl?.Mode, Mode );
                return true;
            }
            else if( index == 3 )
            {
                _CheckVariant( basisCtrl?.Area, Area );
                return true;
            }
            else if( index == 4 )
            {
                _CheckVariant( basisCtrl?.AverageTime, AverageTime );
                return true;
            }
            else if( index == 5 )
            {
                _CheckVariant( basisCtrl?.Gain, Gain );
                return true;
            }
            else if( index == 6 )
            {
                _CheckVariant( basisCtrl?.Offset, Offset );
                return true;
            }
            else if( index == 7 )
            {
                _CheckVariant( basisCtrl?.ACM, ACM );
                return true;
            }
            else if( index == 8 )
            {
                _CheckVariant( basisCtrl?.Light, Light );
                return true;
            }
            return false;
        }

        private void _CheckVariant( Label basisLbl, Label thisLbl )
        {
            // The basis control never marks itself as differing.
            if( Basis) return;

            if( basisLbl != null )
            {
                // When the basis is this same control, the two labels are the same object and the
                // colour is left as it is.
                if( basisLbl != thisLbl )
                {
                    Dispatcher.Invoke((System.Action)(() =>
                    {
                        // The displayed text is compared, not the raw values, so two raw values
                        // that format to the same string count as equal, and two blank labels from
                        // missing entries also count as equal.
                        if( (string)basisLbl.Content != (string)thisLbl.Content )
                        {
                            thisLbl.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                        }
                        else
                        {
                            thisLbl.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                        }
                    }
                    ));
                }
            }
            else
            {
                // With no basis to compare against, the cell goes back to the normal foreground.
                Dispatcher.Invoke((System.Action)(() =>
                {
                    thisLbl.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                }
                ));
            }

        }

        /// <summary>
        /// Collects the raw entries for the nine settings, in the same order Import() applies them,
        /// each as a new SnapData built from the file's entry, with the same group fallback as
        /// Show().
        /// </summary>
        private void SetSnapData(ref SnapDataCB cb_data)
        {
            System.Collections.Generic.List<SnapData> lstSd = new System.Collections.Generic.List<SnapData>();
            SnapData sd = null;
            // sd is reused for every lookup, and an entry is added only when its lookup succeeds,
            // so the packet may hold fewer than nine entries and none for settings the file lacks.
            if( SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_07, ref sd) >= 0 || SnfValue.GetCommandData( (byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_07, ref sd ) >= 0)
            {
                lstSd.Add(new SnapData(sd));
            }
            if( SnfValue.GetCommandData( (byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FLICKER_REDUCE_SW, ref sd ) >= 0 || SnfValue.GetCommandData( (byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FLICKER_REDUCE_SW, ref sd ) >= 0 )
            {
                lstSd.Add(new SnapData( sd ));
            }
            if( SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FLICKER_REDUCTION_MODE, ref sd) >= 0 || SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FLICKER_REDUCTION_MODE, ref sd) >= 0 )
            {
                lstSd.Add(new SnapData( sd ));
            }
            if( SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FLICKER_REDUCE_AREA, ref sd) >= 0 || SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FLICKER_REDUCE_AREA, ref sd) >= 0 )
            {
                lstSd.Add(new SnapData(sd));
            }
            if( SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FLICKER_REDUCE_AVERAGE_MODE, ref sd) >= 0 || SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FLICKER_REDUCE_AVERAGE_MODE, ref sd) >= 0 )
            {
                lstSd.Add(new SnapData(sd));
            }
            // Gain and offset are looked up only in the analog absolute group.
            if( SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_FLICKER_REDUCE_GAIN_MASTER, ref sd) >= 0 )
            {
                lstSd.Add(new SnapData(sd));
            }
            if( SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_FLICKER_REDUCE_OFFSET_MASTER, ref sd) >= 0 )
            {
                lstSd.Add(new SnapData(sd));
            }
            if( SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FLICKER_REDUCE_ACM_TYPE, ref sd) >= 0 || SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FLICKER_REDUCE_ACM_TYPE, ref sd) >= 0 )
            {
                lstSd.Add(new SnapData(sd));
            }
            if( SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FLICKER_REDUCE_LIGHT_TYPE, ref sd) >= 0 || SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FLICKER_REDUCE_LIGHT_TYPE, ref sd) >= 0 )
            {
                lstSd.Add(new SnapData(sd));
            }

            // The packet carries this panel's Id, which Import() checks, and the current dirty
            // flag, which Import() folds into the receiving control's flag.
            cb_data = new SnapDataCB(PanelId, lstSd.ToArray()) { IsDirty = IsDirty };
        }

        #endregion Method

        #region Event

        /// <summary>
        /// Each Fire method calls its stored callback only when one has been set, passing this
        /// control as the source.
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
        #endregion Event

        #region Action

        /// <summary>
        /// A press arms drag detection and records where it began, relative to this control.
        /// </summary>
        private void UserControl_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragStarted = true;
            DragStartPos = e.GetPosition(this);
            DragStartSelected = false;

            // An unselected control reports the click on the press itself and remembers that, so
            // the release does not report it a second time.
            if( !Select )
            {
                bool shift = (Keyboard.Modifiers & ModifierKeys.Shift) != 0;
                bool ctrl = (Keyboard.Modifiers & ModifierKeys.Control) != 0;

                FireClicked(shift, ctrl);

                DragStartSelected = true;
            }

            // Marking the preview event handled keeps child elements from receiving the press.
            e.Handled = true;
        }
        /// <summary>
        /// Pressing an already selected control reports the click on release instead, using the
        /// modifier keys held at that moment.
        /// </summary>
        private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if( !DragStartSelected )
            {
                bool shift = (Keyboard.Modifiers & ModifierKeys.Shift) != 0;
                bool ctrl = (Keyboard.Modifiers & ModifierKeys.Control) != 0;

                FireClicked(shift, ctrl);

                e.Handled = true;
            }
        }
        /// <summary>
        /// The press arms drag detection; moves while the button is held start at most one drag per
        /// press.
        /// </summary>
        private void UserControl_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if( DragStarted )
            {
                // マウスの左ボタンが押下されているか
                if( e.LeftButton == MouseButtonState.Pressed )
                {
                    // A drag starts when the pointer moves past the system minimum drag distance
                    // on either axis; with a minimum of 4, a move of 5 pixels in X alone is
                    // enough.
                    Point pos = e.GetPosition(this);

                    // ドラッグ開始位置から最小ドラッグ距離を超えて移動した場合はドラッグ開始
                    if( (Math.Abs(pos.X - DragStartPos.X) > SystemParameters.MinimumHorizontalDragDistance) ||
                            (Math.Abs(pos.Y - DragStartPos.Y) > SystemParameters.MinimumVerticalDragDistance) )
                    {
                        // Clearing the flag before raising the event stops later moves in the same
                        // press from starting another drag.
                        DragStarted = false;
                        FireDraged();
                        e.Handled = true;
                    }
                }
            }
        }
        /// <summary>
        /// Only data that carries the "PC-MSU SnapData" format shows the copy cursor; anything else
        /// is refused with no effect.
        /// </summary>
        private void UserControl_PreviewDragOver(object sender, DragEventArgs e)
        {
            IDataObject data = e.Data;
            DataFormat format = DataFormats.GetDataFormat("PC-MSU SnapData");

            if( data != null && data.GetDataPresent(format.Name) )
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
        /// The drop hands over whatever data arrived without checking its format, so the drop
        /// callback must check it.
        /// </summary>
        private void UserControl_PreviewDrop(object sender, DragEventArgs e)
        {
            IDataObject data = e.Data;
            FireDroped(data);
            e.Handled = true;
        }
        #endregion Action
    }
}
