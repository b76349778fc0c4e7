/*
 * A WPF user control shows and edits two microphone gain selections, for channel 1 and channel 2,
 * held in a SnapFile, as one panel that implements IMiniSnap. Assigning SnfValue calls Show. For
 * each channel, Show reads the switch command from the masked group first and the absolute group
 * second, then turns the byte into label text. Export and Import move both channel commands out of
 * and into the SnapFile as a SnapDataCB; Import takes an undo snapshot first and repaints only if
 * a channel was written. SetBasis and CheckVariant colour the labels against a basis control, and
 * mouse and drag gestures are passed to callbacks set by the caller.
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
using Telririx.Common.MiniSnapIF;
using Telririx.Common.MsuConverter;

namespace Telririx.Controls.MsuSnapFile
{
    /// <summary>MsuSnapMicrophoneGainFileControl.xaml の相互作用ロジック</summary>
    public partial class MsuSnapMicrophoneGainFileControl : UserControl, IMiniSnap
    {
        /// <summary>
        /// Starts at -1 until Index is assigned; in this control only the Index accessor reads or
        /// writes it.
        /// </summary>
        private int m_index = (-1);

        public MsuSnapMicrophoneGainFileControl()
        {
            InitializeComponent();
        }

        #region "Function [Interface IMiniSnap (メインから利用)]"

        # region "Definite [Setter / Getter] Field"

        /// <summary>
        /// Set on every left press and cleared as soon as a drag is fired, so one press raises at
        /// most one drag callback.
        /// </summary>
        private bool DragStarted { get; set; }

        /// <summary>
        /// Press position in this control's own coordinates; PreviewMouseMove measures the drag
        /// distance from it.
        /// </summary>
        private Point DragStartPos { get; set; }

        /// <summary>
        /// True when the press already fired the click because the control was unselected; mouse-up
        /// reads it so the same press does not click twice.
        /// </summary>
        private bool DragStartSelected { get; set; }

        /// <summary>MsuSnapMicrophoneGainFileControl のパネルID アクセサ</summary>
        public MiniSnapId PanelId
        {
            // Import rejects any SnapDataCB whose Id differs from this value, so this fixed ID is
            // what ties exported data to this kind of panel.
            get { return MiniSnapId.PI_SNAP_MICROPHONE_GAIN; }	// 変更不可
        }

        /// <summary>MsuSnapMicrophoneGainFileControl のインデックス アクセサ</summary>
        public int Index
        {
            get { return m_index; }
            set { m_index = value; }
        }

        /// <summary>MsuSnapMicrophoneGainFileControl スナップファイル用 アクセサ</summary>
        public SnapFile SnfValue
        {
            get { return m_snfValue; }
            set
            {
                // Assigning the file repaints both labels at once; assigning null clears both,
                // because Show then finds no data.
                m_snfValue = value;
                Show();
            }
        }

        /// <summary>MsuSnapMicrophoneGainFileControl 表示状態 プロパティ（MINI映像） アクセサ</summary>
        public bool Visible
        {
            get { return Visibility == System.Windows.Visibility.Visible; }
            // False maps to Hidden rather than Collapsed, so the control keeps its layout space;
            // Export returns null while it is hidden.
            set { this.Visibility = (value == true) ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden; }
        }

        /// <summary>MsuSnapMicrophoneGainFileControl 選択状態（on/off）アクセサ</summary>
        public bool Select
        {
            get { return m_select; }
            set
            {
                m_select = value;
                // Only the selection rectangle is repainted here, but Export and the mouse-down
                // handler also read this flag.
                if (m_select)
                {
                    rctSelect.Stroke = (Brush)System.Windows.Application.Current.FindResource("brushSceneSelect");
                }
                else
                {
                    rctSelect.Stroke = null;
                }
            }
        }

        /// <summary>MsuSnapMicrophoneGainFileControl のベース情報 プロパティ アクセサ</summary>
        public bool Basis { get; set; }

        /// <summary>MsuSnapMicrophoneGainFileControl ダーティフラグ プロパティ アクセサ</summary>
        public bool IsDirty
        {
            get { return m_dirty; }
            set
            {
                m_dirty = value;
                // Clearing the flag resets both channel strokes to the normal cell brush. Setting
                // it true paints nothing here; _SetBasis reads it later to pick the comp stroke.
                if (m_dirty == false)
                {
                    rctChannel1.Stroke = (Brush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
                    rctChannel2.Stroke = (Brush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
                }
            }
        }

        /// <summary>MsuSnapMicrophoneGainFileControl 条件付コマンド編集可能 アクセサ</summary>
        public bool Editable
        {
            get { return true; }
        }

        #endregion

        #region "Definite Method"

        /// <summary>MsuSnapMicrophoneGainFileControl クリック用コールバック アクセサ</summary>
        public void SetClickCallback(ClickDelegate Clicked)
        {
            // The event field is assigned, not added to, so each call replaces the previous click
            // handler; the drag and drop setters behave the same way.
            m_clicked = Clicked;
        }

        /// <summary>MsuSnapMicrophoneGainFileControl ドラッグ用コールバック アクセサ</summary>
        public void SetDragCallback(DragDelegate Draged)
        {
            m_draged = Draged;
        }

        /// <summary>MsuSnapMicrophoneGainFileControl ドロップ用コールバック アクセサ</summary>
        public void SetDropCallback(DropDelegate Droped)
        {
            m_droped = Droped;
        }

        /// <summary>MsuSnapMicrophoneGainFileControl コントロールのUIを返す</summary>
        public FrameworkElement GetControlUI()
        {
            return this;
        }

        /// <summary>MsuSnapMicrophoneGainFileControl コントロールのコンテンツをコントロールに反映</summary>
        public bool Show()
        {
            // 「MIC.GAIN」
            byte value = 0, mode = 0;
            // Short-circuiting means a null file skips both lookups. When the masked group returns
            // a negative result, the absolute group is tried with the same ref variables. Example:
            // masked returns -1 and absolute returns 0 with value 3, so the label shows the
            // converter's text for 3.
            if (SnfValue != null && (SnfValue.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_MIC1_GAIN_SELECT, ref value, ref mode) >= 0 || SnfValue.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_MIC1_GAIN_SELECT, ref value, ref mode) >= 0))
            {	// ※CHU_SWITCH_ABS ←------------------------------------是!!!
                CnaByteValueToMicGainSelectConverter cnv = new CnaByteValueToMicGainSelectConverter();
                // The raw byte is wrapped as a valid CnaByteValue; parameter and culture are
                // passed as null to the converter.
                Channel1.Content = (string)cnv.Convert(new CnaByteValue { m_valid = true, m_value = value }, null, null, null);
            }
            else { Channel1.Content = ""; }

            // Channel 2 is looked up on its own, so one label can show text while the other is
            // empty.
            byte value2 = 0, mode2 = 0;
            if (SnfValue != null && (SnfValue.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_MIC2_GAIN_SELECT, ref value2, ref mode2) >= 0 || SnfValue.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_MIC2_GAIN_SELECT, ref value2, ref mode2) >= 0))
            {	// ※CHU_SWITCH_ABS ←------------------------------------是!!!
                CnaByteValueToMicGainSelectConverter cnv = new CnaByteValueToMicGainSelectConverter();
                Channel2.Content = (string)cnv.Convert(new CnaByteValue { m_valid = true, m_value = value2 }, null, null, null);
            }
            else { Channel2.Content = ""; }

            // Returns true whether or not any label received text.
            return true;
        }

        /// <summary>MsuSnapMicrophoneGainFileControl コントロールの現在値を取得</summary>
        public SnapDataCB Export()
        {
            SnapDataCB cb_data = null;
            // Returns null unless a file is attached and the control is both visible and selected,
            // so callers must handle a null result.
            if (SnfValue != null && Visible && Select)
            {
                SetSnapData(ref cb_data);
            }
            return cb_data;
        }

        /// <summary>MsuSnapMicrophoneGainFileControl コントロールへ値を設定</summary>
        public bool Import(SnapDataCB cb_data, ref SnapDataCB undo_data)
        {
            // The checks run in a fixed order: no file, then wrong panel ID, then an undo snapshot
            // taken before any write, so undo_data holds the values from before the import.
            if (SnfValue == null)
            {
                return false;
            }
            if (cb_data.Id != PanelId)
            {	// ID違い
                return false;
            }

            // UNDOデータ
            SetSnapData(ref undo_data);
            IsDirty = (IsDirty == false) ? true : cb_data.IsDirty;

            // 値の設定
            bool commit = false;
            byte value = 0, mode = 0;
            // Each half of the condition tries the masked group first and the absolute group
            // second: once to read from the incoming data and once to write into SnfValue. A value
            // can therefore be read from one group and written to the other.
            if (cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_MIC1_GAIN_SELECT, ref value, ref mode) >= 0 || cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_MIC1_GAIN_SELECT, ref value, ref mode) >= 0)
            {	// ※CHU_SWITCH_ABS ←------------------------------------是!!!
                if (SnfValue.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_MIC1_GAIN_SELECT, value, mode) >= 0 || SnfValue.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_MIC1_GAIN_SELECT, value, mode) >= 0)
                {	// ※CHU_SWITCH_ABS ←------------------------------------是!!!
                    // Basis colours for channel 0 are reapplied only when the write into the file
                    // returned a non-negative result.
                    commit = true;

                    // 表示色の設定
                    SetBasis(this.Basis, 0);
                }
            }

            // Channel 2 goes through the same read-then-write steps, using display index 1.
            byte value2 = 0, mode2 = 0;
            if (cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_MIC2_GAIN_SELECT, ref value2, ref mode2) >= 0 || cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_MIC2_GAIN_SELECT, ref value2, ref mode2) >= 0)
            {	// ※CHU_SWITCH_ABS ←------------------------------------是!!!
                if (SnfValue.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_MIC2_GAIN_SELECT, value2, mode2) >= 0 || SnfValue.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_MIC2_GAIN_SELECT, value2, mode2) >= 0)
                {	// ※CHU_SWITCH_ABS ←------------------------------------是!!!
                    commit = true;

                    // 表示色の設定
                    SetBasis(this.Basis, 1);
                }
            }

            // Repaints only if at least one channel was written. A false return still leaves
            // undo_data filled and IsDirty possibly changed.
            if (commit)
            {
                Show();
            }

            return commit;
        }

        /// <summary>MsuSnapMicrophoneGainFileControl ベース側文字色の設定</summary>
        public bool SetBasis(bool isBasis, int index)
        {
            // Basis is stored before the index is checked, so an index other than 0 or 1 updates
            // the flag, paints nothing and returns false.
            Basis = isBasis;

            if (index == 0)
            {
                _SetBasis(isBasis, Channel1, rctChannel1);
                return true;
            }
            else if (index == 1)
            {
                _SetBasis(isBasis, Channel2, rctChannel2);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Runs synchronously through Dispatcher.Invoke, so callers on other threads block until
        /// the brushes are applied. The non-basis branch leaves the foreground alone; CheckVariant
        /// sets it.
        /// </summary>
        void _SetBasis(bool isBasis, Label lbl, Rectangle rct)
        {
            if (isBasis)
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                    rct.Stroke = (Brush)System.Windows.Application.Current.FindResource("brushSceneComp");
                    lbl.Background = (SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneSelectCellBg");
                    lbl.Foreground = (SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneBasis");
                }));
            }
            else
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                    // IsDirty is read inside the dispatched action, when it runs, to choose
                    // between the comp stroke and the normal stroke.
                    if (IsDirty)
                    {
                        rct.Stroke = (Brush)System.Windows.Application.Current.FindResource("brushSceneComp");
                    }
                    else
                    {
                        rct.Stroke = (Brush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
                    }
                    lbl.Background = (SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
                }));
            }
        }

        /// <summary>MsuSnapMicrophoneGainFileControl ベース側文字色で設定できるか確認</summary>
        public bool CheckVariant(IMiniSnap ctrl, int index)
        {
            // The direct cast throws for any other IMiniSnap type. A null ctrl passes the cast,
            // and c?. then gives a null label, which resets the foreground. A true result means
            // only that the index was 0 or 1.
            MsuSnapMicrophoneGainFileControl c = (MsuSnapMicrophoneGainFileControl)ctrl;
            if (index == 0)
            {
                _CheckVariant(c?.Channel1, Channel1);
                return true;
            }
            else if (index == 1)
            {
                _CheckVariant(c?.Channel2, Channel2);
                return true;
            }
            return false;
        }
        void _CheckVariant(Label basisLbl, Label thisLbl)
        {
            // The basis control is never recoloured. Comparing a label with itself is skipped;
            // otherwise the label text set by Show is compared, and a difference selects the
            // variant brush.
            if (!Basis)
            {
                if (basisLbl != null)
                {
                    if (basisLbl != thisLbl)
                    {
                        this.Dispatcher.Invoke(new Action(() =>
                        {
                            if (((string)basisLbl.Content) != ((string)thisLbl.Content))
                            {
                                thisLbl.Foreground = (SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneVariant");
                            }
                            else
                            {
                                thisLbl.Foreground = (SolidColorBrush)System.Windows.Application.Current.FindResource("brushForeground");
                            }
                        }));
                    }
                }
                else
                {
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        thisLbl.Foreground = (SolidColorBrush)System.Windows.Application.Current.FindResource("brushForeground");
                    }));
                }
            }
        }

        # endregion

        #endregion

        #region "Function [Local Field]"

        /// <summary>
        /// Default false; cleared through IsDirty, which also resets the channel strokes.
        /// </summary>
        private bool m_dirty;
        private bool m_select;
        /// <summary>
        /// Null until SnfValue is assigned. Show, Export and Import check for null, but SetSnapData
        /// does not, so its callers check first.
        /// </summary>
        private SnapFile m_snfValue = null;

        /// <summary>
        /// These event fields are raised only through the Fire methods below.
        /// </summary>
        private event ClickDelegate m_clicked;
        private event DragDelegate m_draged;
        private event DropDelegate m_droped;

        /// <summary>
        /// Copies channel 1 and then channel 2 into new SnapData instances, so the result does not
        /// share them with the file. The list may hold 0, 1 or 2 entries, and a SnapDataCB is built
        /// even when it is empty.
        /// </summary>
        private void SetSnapData(ref SnapDataCB cb_data)
        {
            List<SnapData> list = new List<SnapData>();
            SnapData snap_data = null;
            if (SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_MIC1_GAIN_SELECT, ref snap_data) >= 0 || SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_MIC1_GAIN_SELECT, ref snap_data) >= 0)
            {	// ※CHU_SWITCH_ABS ←------------------------------------是!!!
                list.Add(new SnapData(snap_data));
            }
            if (SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_MIC2_GAIN_SELECT, ref snap_data) >= 0 || SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_MIC2_GAIN_SELECT, ref snap_data) >= 0)
            {	// ※CHU_SWITCH_ABS ←------------------------------------是!!!
                list.Add(new SnapData(snap_data));
            }

            cb_data = new SnapDataCB(PanelId, list.ToArray());
            // The current dirty state travels with the data; Import reads it back through
            // cb_data.IsDirty.
            cb_data.IsDirty = IsDirty;
        }
        #endregion

        #region "Drag & Drop"

        /// <summary>MsuSnapMicrophoneGainFileControl クリックイベント</summary>
        /// <param name="shift">シフトキー押下の状態</param>
        /// <param name="ctrl">コントロールキー押下の状態</param>
        protected void FireClicked(bool shift, bool ctrl)
        {
            // With no callback registered, the click is dropped silently.
            if (m_clicked != null)
            {
                m_clicked(this, shift, ctrl);
            }
        }

        /// <summary>MsuSnapMicrophoneGainFileControl ドラッグイベント</summary>
        protected void FireDraged()
        {
            if (m_draged != null)
            {
                m_draged(this);
            }
        }

        /// <summary>MsuSnapMicrophoneGainFileControl ドロップイベント</summary>
        protected void FireDroped(IDataObject data)
        {
            if (m_droped != null)
            {
                m_droped(this, data);
            }
        }

        /// <summary>
        /// An unselected control fires its click on the press itself, so the caller can select it
        /// before any drag starts. Marking the event handled keeps the press away from child
        /// elements.
        /// </summary>
        private void UserControl_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragStarted = true;
            DragStartPos = e.GetPosition(this);

            DragStartSelected = false;
            if (Select == false)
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
            // A click is fired on release only when the control was already selected at the press,
            // which is the case where the press fired nothing.
            if (DragStartSelected == false)
            {
                bool shift = ((Keyboard.Modifiers & ModifierKeys.Shift) != 0);
                bool ctrl = ((Keyboard.Modifiers & ModifierKeys.Control) != 0);
                FireClicked(shift, ctrl);
                e.Handled = true;
            }
        }

        private void UserControl_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (DragStarted == true)
            {
                if (e.LeftButton == MouseButtonState.Pressed)
                {	// ドラッグ開始
                    Point pos = e.GetPosition(this);
                    // The drag fires when either axis exceeds the system minimum. Example: with a
                    // horizontal minimum of 4, moving 5 in X starts the drag even with no Y
                    // movement.
                    if (Math.Abs(pos.X - DragStartPos.X) > SystemParameters.MinimumHorizontalDragDistance ||
                        Math.Abs(pos.Y - DragStartPos.Y) > SystemParameters.MinimumVerticalDragDistance)
                    {
                        DragStarted = false;

                        FireDraged();
                        e.Handled = true;
                    }
                }
            }
        }

        private void UserControl_PreviewDragOver(object sender, DragEventArgs e)
        {
            IDataObject data = e.Data;

            // Only data in the "PC-MSU SnapData" format shows the copy effect; anything else shows
            // none. Both branches mark the event handled.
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

        private void UserControl_PreviewDrop(object sender, DragEventArgs e)
        {
            IDataObject data = e.Data;
            // The dropped data is forwarded without checking its format again.
            FireDroped(data);
            e.Handled = true;
        }
        #endregion
    }
}
