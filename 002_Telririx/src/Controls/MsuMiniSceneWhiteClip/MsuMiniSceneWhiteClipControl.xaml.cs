/*
 * Shows one scene's white clip on/off flag and its master, red, green and blue levels in five
 * rows, and moves those values in and out as SceneDataCB packets. Assigning Scene calls Show,
 * which reads each value from the SceneFile and formats it. Export and Import copy the same five
 * commands out of and into that file; Import takes an undo packet first and redraws afterwards.
 * CheckVariant restyles the rows against a reference control by comparing their displayed text,
 * and IsDirty decides which rows get the changed-value border. Mouse and drag events become calls
 * to the single click, drag and drop callbacks set by the hosting panel.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Markup;

/// <summary>
/// MsuMiniSceneWhiteClipControl.xaml の相互作用ロジック
/// </summary>
namespace Telririx.Controls.MsuMiniSceneWhiteClip
{
    using Telririx.Common;
    using Telririx.Common.CnaClassLibrary;
    using Telririx.Common.CameraFile;
    using Telririx.Common.MiniSceneIF;
    using Telririx.Common.MsuConverter;

    public partial class MsuMiniSceneWhiteClipControl : UserControl, IMiniScene
    {
        private Int32 m_sceneNo = -1;
        /// <summary>
        /// Source for every read and write in this control. When it is null, Show blanks every row
        /// and Export and Import do nothing.
        /// </summary>
        private SceneFile m_scnFile;
        private bool m_select;
        /// <summary>
        /// Backing field for IsDirty. Besides steering the border colours, it is stamped onto every
        /// packet built by SetSceneData.
        /// </summary>
        private bool m_dirty;

        public MsuMiniSceneWhiteClipControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set on every left-button press and cleared once the pointer moves past the system drag
        /// distance, so the drag callback fires at most once per press.
        /// </summary>
        private bool DragStarted { get; set; }
        /// <summary>
        /// Press position relative to this control. The drag threshold is measured from it on each
        /// axis separately.
        /// </summary>
        private Point DragStartPos { get; set; }
        /// <summary>
        /// True when the press itself already fired the click, which happens only if the cell was
        /// not selected. Button-up reads it so the click is not fired twice.
        /// </summary>
        private bool DragStartSelected { get; set; }

        /// <summary>
        /// パネルID
        /// </summary>
        public MiniSceneId PanelId
        {
            // Fixed id for this kind of cell. SetSceneData stamps it on outgoing packets, and
            // Import refuses packets that carry any other id.
            get { return MiniSceneId.PI_SCENE_WHITE_CLIP; }
        }
        /// <summary>
        /// シーン番号
        /// </summary>
        public int SceneNo
        {
            get { return m_sceneNo; }
            set { m_sceneNo = value; }
        }
        /// <summary>
        /// 表示可否
        /// </summary>
        public bool Visible
        {
            get { return Visibility == Visibility.Visible; }
            // False collapses the control rather than hiding it, so it gives up its layout space;
            // Export also treats a collapsed cell as not copyable.
            set { if (value) Visibility = Visibility.Visible; else Visibility = Visibility.Collapsed; }
        }

        /// <summary>
        /// シーン情報
        /// </summary>
        public SceneFile Scene
        {
            get { return m_scnFile; }
            set
            {
                m_scnFile = value;
                // Redraws at once, so assigning null clears all five rows in the same step.
                Show();
            }
        }
        /// <summary>
        /// 選択状態
        /// </summary>
        public bool Select
        {
            get { return m_select; }
            set
            {
                m_select = value;
                // Selection is shown on the outer border only. Deselecting removes the brush
                // entirely instead of painting a normal colour.
                if (m_select)
                    border.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneSelect");
                else
                    border.BorderBrush = null;
            }
        }
        /// <summary>
        /// ダーティ状態
        /// </summary>
        public bool IsDirty
        {
            get { return m_dirty; }
            set
            {
                m_dirty = value;
                // Only clearing the flag changes the display: all five cell borders go back to the
                // normal colour. Setting it to true leaves borders as they are, because Import and
                // CheckVariant paint the changed-value border.
                if (!m_dirty)
                {
                    WhiteClipOff.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Master.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Red.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Green.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Blue.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
            }
        }

        // マウス入力通知
        event ClickDelegate m_clicked;
        /// <summary>
        /// Each setter replaces any earlier callback instead of adding to it, so the control
        /// reports each kind of event to a single listener.
        /// </summary>
        public void SetClickCallback(ClickDelegate Clicked) { m_clicked = Clicked; }
        event DragDelegate m_draged;
        public void SetDragCallback(DragDelegate Draged) { m_draged = Draged; }
        event DropDelegate m_droped;
        public void SetDropCallback(DropDelegate Droped) { m_droped = Droped; }

        // 表示更新
        public bool Show()
        {
            // Stays false unless a read succeeds, and is only shown when one does.
            bool data = false;
            // The flag is looked up under the first command and, only if that returns a negative
            // result, under the second; the || short-circuits, so a successful first read is never
            // overwritten. Example: the first lookup returns -1 and the second returns 0 with
            // true, so the row shows "ON". If both are negative, the row is blank.
            if (m_scnFile != null
                && (m_scnFile.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 1, ref data) >= 0
                || m_scnFile.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 1, ref data) >= 0))
            {
                if (data)
                    WhiteClipOff.Content = "ON";
                else
                    WhiteClipOff.Content = "OFF";
            }
            else
            {
                WhiteClipOff.Content = "";
            }

            // Each level follows the same pattern. It reads a short under one analog command,
            // wraps it as a valid CnaShortValue and lets ShortToNormalPaintDataConverter produce
            // the label text. A failed read or a missing scene leaves the row empty, which
            // CheckVariant later treats as "no value".
            short mdata = 0;
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MASTER_WHITE_CLIP, ref mdata) >= 0)
            {
                ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                // The converter is called directly rather than through a binding, so its target
                // type, parameter and culture are passed as null.
                Master.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = mdata }, null, null, null);
            }
            else
            {
                Master.Content = "";
            }
            short rdata = 0;
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_WHITE_CLIP_R, ref rdata) >= 0)
            {
                ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                Red.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = rdata }, null, null, null);
            }
            else
            {
                Red.Content = "";
            }
            short gdata = 0;
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_WHITE_CLIP_G, ref gdata) >= 0)
            {
                ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                Green.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = gdata }, null, null, null);
            }
            else
            {
                Green.Content = "";
            }
            short bdata = 0;
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_WHITE_CLIP_B, ref bdata) >= 0)
            {
                ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                Blue.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = bdata }, null, null, null);
            }
            else
            {
                Blue.Content = "";
            }

            // Always true, so callers cannot tell from it whether any row was filled.
            return true;
        }

        // シーンデータ エクスポート
        public SceneDataCB Export()
        {
            SceneDataCB data = null;
            // Only a visible, selected cell that has a scene contributes to a copy. Any other
            // returns null, which callers must accept as nothing to copy.
            if (m_scnFile != null && Visible && Select)
            {
                SetSceneData(ref data);
            }
            return data;
        }

        // シーンデータ インポート
        public bool Import(SceneDataCB cb_data, ref SceneDataCB undo_data)
        {
            // These rejections return false before undo_data is written, so no undo packet comes
            // back for them. cb_data must not be null.
            if (m_scnFile == null)
            {
                return false;
            }

            // A packet from another panel kind is refused. Past this check, the undo packet is
            // built from the current values before anything is written, so it holds the state to
            // restore.
            if (cb_data.Id != PanelId)
            {
                return false;
            }

            // Undoデータ
            SetSceneData(ref undo_data);

            // Dirty
            IsDirty = IsDirty ? cb_data.IsDirty : true;

            // The dirty line above makes a clean cell dirty after any paste, while a cell that is
            // already dirty takes the packet's flag. So pasting a clean packet onto a dirty cell
            // clears it and resets all borders through the IsDirty setter. ret becomes true once
            // any of the five writes succeeds.
            var ret = false;

            // ホワイトクリップ
            {
                bool f = false;
                // As in Show, the read and the write each fall back to the second command, and the
                // two || pairs short-circuit independently. Example: the packet has only the
                // second command and the file has the first, so the read uses the second and the
                // write succeeds on the first.
                if (cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 1, ref f) >= 0
                    || cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 1, ref f) >= 0)
                {
                    if (m_scnFile.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 1, f) >= 0
                        || m_scnFile.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 1, f) >= 0)
                    {
                        ret = true;
                        // Marks the pasted row with the changed-value colour while dirty, and with
                        // the normal colour otherwise.
                        WhiteClipOff.BorderBrush = (IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg"));
                    }
                }
            }

            // マスターペイント
            {
                short value = 0;
                // A level missing from the packet, or one the scene refuses, keeps its old value
                // and its old border.
                if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MASTER_WHITE_CLIP, ref value) >= 0)
                {
                    if (m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MASTER_WHITE_CLIP, value) >= 0)
                    {
                        ret = true;
                        Master.BorderBrush = (IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg"));
                    }
                }
            }

            // Rペイント
            {
                short value = 0;
                if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_WHITE_CLIP_R, ref value) >= 0)
                {
                    if (m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_WHITE_CLIP_R, value) >= 0)
                    {
                        ret = true;
                        Red.BorderBrush = (IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg"));
                    }
                }
            }

            // Gペイント
            {
                short value = 0;
                if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_WHITE_CLIP_G, ref value) >= 0)
                {
                    if (m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_WHITE_CLIP_G, value) >= 0)
                    {
                        ret = true;
                        Green.BorderBrush = (IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg"));
                    }
                }
            }

            // Bペイント
            {
                short value = 0;
                if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_WHITE_CLIP_B, ref value) >= 0)
                {
                    if (m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_WHITE_CLIP_B, value) >= 0)
                    {
                        ret = true;
                        Blue.BorderBrush = (IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg"));
                    }
                }
            }

            // Redraws only when something was written, so the labels hold the new formatted text
            // before any later CheckVariant compares it.
            if (ret)
                Show();

            return ret;
        }

        // シーンデータ取得
        private void SetSceneData(ref SceneDataCB cb_data)
        {
            // The packet holds one entry per command the scene has, in row order, so its length is
            // between zero and five. Commands absent from the scene are left out rather than sent
            // as blanks.
            var lst = new System.Collections.Generic.List<SceneData>();
            // Reused as the output of every lookup. Each hit is wrapped in a new SceneData before
            // it is added, so the list entries are separate objects from this shared variable.
            SceneData data = null;

            // ホワイトクリップ
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, ref data) >= 0
                || m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, ref data) >= 0)
            {
                lst.Add(new SceneData(data));
            }

            // マスターペイント
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MASTER_WHITE_CLIP, ref data) >= 0)
            {
                lst.Add(new SceneData(data));
            }
            // Rペイント
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_WHITE_CLIP_R, ref data) >= 0)
            {
                lst.Add(new SceneData(data));
            }
            // Gペイント
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_WHITE_CLIP_G, ref data) >= 0)
            {
                lst.Add(new SceneData(data));
            }
            // Bペイント
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_WHITE_CLIP_B, ref data) >= 0)
            {
                lst.Add(new SceneData(data));
            }

            // Replaces whatever the caller passed in. The packet carries this cell's dirty flag,
            // which Import on the receiving cell uses as described there.
            cb_data = new SceneDataCB(PanelId, lst.ToArray());
            cb_data.IsDirty = IsDirty;
        }

        /// <summary>
        /// Restyles the five rows against the reference control ctrl, which must be of this class
        /// because the cast is direct. When ctrl is this control, every row gets the basis colours
        /// and the changed-value border. Otherwise each row is coloured as a variant when its text
        /// differs from the same row in ctrl, and the borders follow IsDirty.
        /// </summary>
        public void CheckVariant(IMiniScene ctrl)
        {
            MsuMiniSceneWhiteClipControl wc = (MsuMiniSceneWhiteClipControl)ctrl;
            if (wc != null && wc == this)
            {
                WhiteClipOff.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                WhiteClipOff.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
            }
            else if (wc != null && (string)wc.WhiteClipOff.Content != (string)WhiteClipOff.Content)
            {
                // The comparison is on displayed text, not raw values. A reference showing "ON"
                // and this cell showing "OFF" colours this row as a variant; two values that
                // format to the same text, or two blank rows, count as equal.
                WhiteClipOff.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                WhiteClipOff.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }
            else
            {
                WhiteClipOff.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                WhiteClipOff.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }

            if (wc != null && wc == this)
            {
                Master.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                Master.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
            }
            else if (wc != null && (string)wc.Master.Content != (string)Master.Content)
            {
                Master.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                Master.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }
            else
            {
                Master.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                Master.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }

            if (wc != null && wc == this)
            {
                Red.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                Red.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
            }
            else if (wc != null && (string)wc.Red.Content != (string)Red.Content)
            {
                Red.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                Red.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }
            else
            {
                Red.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                Red.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }

            if (wc != null && wc == this)
            {
                Green.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                Green.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
            }
            else if (wc != null && (string)wc.Green.Content != (string)Green.Content)
            {
                Green.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                Green.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }
            else
            {
                Green.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                Green.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }

            if (wc != null && wc == this)
            {
                Blue.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                Blue.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
            }
            else if (wc != null && (string)wc.Blue.Content != (string)Blue.Content)
            {
                Blue.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                Blue.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }
            else
            {
                Blue.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                Blue.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }

            // The reference gets the changed-value border on every row. A dirty cell gets it only
            // on rows that show a value, so blank rows never look changed. A clean cell resets all
            // five.
            if (wc != null && wc == this)
            {
                WhiteClipOff.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                Master.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                Red.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                Green.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                Blue.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
            }
            else if (IsDirty)
            {
                if (!string.IsNullOrEmpty((string)WhiteClipOff.Content))
                    WhiteClipOff.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                else
                    WhiteClipOff.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                if (!string.IsNullOrEmpty((string)Master.Content))
                    Master.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                else
                    Master.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                if (!string.IsNullOrEmpty((string)Red.Content))
                    Red.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                else
                    Red.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                if (!string.IsNullOrEmpty((string)Green.Content))
                    Green.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                else
                    Green.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                if (!string.IsNullOrEmpty((string)Blue.Content))
                    Blue.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                else
                    Blue.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }
            else
            {
                WhiteClipOff.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                Master.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                Red.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                Green.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                Blue.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }
        }

        /// <summary>
        /// Callbacks are optional; nothing happens when none is set.
        /// </summary>
        private void FireClicked(bool shift, bool ctrl)
        {
            if (m_clicked != null)
            {
                m_clicked(this, shift, ctrl);
            }
        }
        private void FireDraged()
        {
            if (m_draged != null)
            {
                m_draged(this);
            }
        }
        private void FireDroped(IDataObject data)
        {
            if (m_droped != null)
            {
                m_droped(this, data);
            }
        }

        // UIイベント
        private void UserControl_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Every press arms a possible drag measured from this point. The press is marked
            // handled so the inner labels and borders do not also process it.
            DragStarted = true;
            DragStartPos = e.GetPosition(this);
            DragStartSelected = false;
            // An unselected cell reports the click on press, so it is selected before any drag
            // starts. A selected cell waits for button-up, so a drag begun on it reaches the drag
            // callback with the selection unchanged. Modifier keys are read at the moment of
            // firing.
            if (!Select)
            {
                bool shift = (Keyboard.Modifiers & ModifierKeys.Shift) != 0;
                bool ctrl = (Keyboard.Modifiers & ModifierKeys.Control) != 0;
                FireClicked(shift, ctrl);
                DragStartSelected = true;
            }
            e.Handled = true;
        }
        private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Fires the click that the press deferred. If the press already fired it, the release
            // is left unhandled.
            if (!DragStartSelected)
            {
                bool shift = (Keyboard.Modifiers & ModifierKeys.Shift) != 0;
                bool ctrl = (Keyboard.Modifiers & ModifierKeys.Control) != 0;
                FireClicked(shift, ctrl);
                e.Handled = true;
            }
        }
        private void UserControl_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (DragStarted && e.LeftButton == MouseButtonState.Pressed)
            {
                var pos = e.GetPosition(this);
                // Either axis going past its system minimum starts the drag. For example, with a
                // minimum of 4, a move of 5 across and 0 down is enough.
                if (Math.Abs(pos.X - DragStartPos.X) > SystemParameters.MinimumHorizontalDragDistance
                    || Math.Abs(pos.Y - DragStartPos.Y) > SystemParameters.MinimumVerticalDragDistance)
                {
                    // Cleared before the callback so further moves during the same press do not
                    // fire it again; the next press sets it again.
                    DragStarted = false;
                    FireDraged();
                    e.Handled = true;
                }
            }
        }
        private void UserControl_PreviewDragOver(object sender, DragEventArgs e)
        {
            IDataObject data = e.Data;
            // The format is looked up by its registered name. Offering Copy only for data that
            // carries it gives the no-drop cursor for anything else.
            DataFormat format = DataFormats.GetDataFormat("PC-MSU SceneData");
            if (data != null && data.GetDataPresent(format.Name))
            {
                e.Effects = DragDropEffects.Copy;
                // Handled in both branches, so default drag-over handling cannot replace the
                // effect set here.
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
            // Any dropped data is forwarded even without the scene-data format, so the drop
            // callback must check the format itself.
            FireDroped(data);
            e.Handled = true;
        }
    }
}
