/*
 * Displays four settings from one snapshot file and copies them between panels: an on/off bit from
 * the FUNCTION_04 switch and the WHITE_R, WHITE_G and WHITE_B analog values. Show reads them from
 * the SnapFile held in SnfValue into the Atw, Red, Green and Blue labels. Export packs the same
 * entries into a SnapDataCB, but only when the panel is visible and selected. Import saves the
 * current entries as undo data, writes the incoming ones into the file and repaints. SetBasis and
 * CheckVariant color cells 0 to 3 to mark the reference panel and cells whose text differs from
 * it. Mouse and drag handlers forward presses, moves and drops to the owner's callbacks.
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
using System.Windows.Controls.Primitives;
using System.Windows.Threading;

using Telririx.Common.MiniSnapIF;
using Telririx.Common.CameraFile;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;

namespace Telririx.Controls.MsuSnapFile
{
    /// <summary>
    /// MsuSnapWhiteFileControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuSnapWhiteFileControl : UserControl, IMiniSnap
    {
        #region 定数/変数定義

        /// <summary>
        /// Source of every displayed value; while it is null, Show blanks all four labels and
        /// Export and Import do nothing.
        /// </summary>
        private SnapFile m_snfValue;
        /// <summary>
        /// Starts at -1 and only changes when the owner assigns Index.
        /// </summary>
        private int m_index = -1;
        private bool m_select;
        /// <summary>
        /// Backing field for IsDirty, which also decides whether SetBasis(false, ...) keeps a cell
        /// frame highlighted.
        /// </summary>
        private bool m_dirty;

        #region プロパティ
        /// <summary>ドラッグが開始されたかどうか</summary>
        private bool DragStarted { get; set; }
        /// <summary>選択されてるかドラッグされた時の座標</summary>
        private Point DragStartPos { get; set; }
        /// <summary>ドラッグ開始時に選択されていたかどうか</summary>
        private bool DragStartSelected { get; set; }
        #endregion
        #region イベント
        /// <summary>
        /// Declared as events but set with plain assignment in the Set*Callback methods, so each
        /// registration replaces the previous handler instead of adding to it.
        /// </summary>
        private event ClickDelegate m_clicked;
        private event DragDelegate m_draged;
        private event DropDelegate m_droped;
        #endregion
        #endregion

        public MsuSnapWhiteFileControl()
        {
            InitializeComponent();
        }

        #region IMiniSnap Members
        /// <summary>パネルID</summary>
        public MiniSnapId PanelId
        {
            get {
                return MiniSnapId.PI_SNAP_WHITE;
            }
        }
        /// <summary>コントロールの番号0...</summary>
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
        /// <summary>スナップショットファイルのオブジェクト</summary>
        public SnapFile SnfValue
        {
            get
            {
                return m_snfValue;
            }
            set
            {
                m_snfValue = value;
                // Assigning a file repaints at once; assigning null clears the labels.
                Show(); // 表示
            }
        }
        /// <summary>可視状態</summary>
        public bool Visible
        {
            get { return (Visibility == Visibility.Visible); }
            set
            {
                // Collapsed rather than Hidden, so a hidden panel also gives up its layout space;
                // the getter counts only Visible as shown.
                if (value)
                    Visibility = Visibility.Visible;
                else
                    Visibility = Visibility.Collapsed;
            }
        }
        /// <summary>選択中</summary>
        public bool Select
        {
            get
            {
                return m_select;
            }
            set
            {
                m_select = value;
                // A null stroke removes the selection frame entirely.
                if (m_select)
                    rctSelect.Stroke = (Brush)Application.Current.FindResource("brushSceneSelect");
                else
                    rctSelect.Stroke = null;
            }
        }
        /// <summary>基準データかどうか</summary>
        public bool Basis { get;set; }
        /// <summary>パネルが変更されたばかりかどうか</summary>
        public bool IsDirty
        {
            get
            {
                return m_dirty;
            }
            set
            {
                m_dirty = value;
                // Clearing the flag resets all four cell frames to the normal cell brush; setting
                // it true repaints nothing here, because frames are colored later by _SetBasis.
                if (m_dirty == false)
                {   // 枠をクリアする
                    rctAtw.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    rctRed.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    rctGreen.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    rctBlue.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
            }
        }
        /// <summary>編集可能かどうか</summary>
        public bool Editable
        {
            get
            {
                return true;
            }
        }
        /// <summary>クリック通知関数の登録</summary>
        public void SetClickCallback(ClickDelegate Clicked)
        {
            // Passing null unregisters the click callback, since FireClicked skips null handlers.
            m_clicked = Clicked;
        }
        /// <summary>ドラッグ通知関数の登録</summary>
        public void SetDragCallback(DragDelegate Draged)
        {
            m_draged = Draged;
        }
        /// <summary>ドロップ通知関数の登録</summary>
        public void SetDropCallback(DropDelegate Droped)
        {
            m_droped = Droped;
        }
        /// <summary>自分のコントロールを取得</summary>
        public FrameworkElement GetControlUI()
        {
            return this;
        }
        /// <summary>表示を表示データに反映</summary>
        public bool Show()
        {
            // Returns true in every case; a cell that cannot be read shows empty text instead of
            // causing a failure.
            int retInt;
            bool murBool = false;
            // Reads bit 6 of FUNCTION_04 from the masked switch group first and, because of the
            // short-circuit ||, from the absolute switch group only when the masked read returns a
            // negative result.
            if (SnfValue != null &&
                    (((retInt = SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK,
                        (byte)CHU_SW_Address.CHU_SW_FUNCTION_04, 6, ref murBool) ) >= 0 ) ||
                    (( retInt = SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS,
                        (byte)CHU_SW_Address.CHU_SW_FUNCTION_04, 6, ref murBool)) >= 0)))
            {   // 正常に取得
                if (murBool) Atw.Content = "ON";
                else Atw.Content = "OFF";
            }
            else
            {   // 取得失敗
                Atw.Content = "";
            }
            // Normal paint value
            short  recong = 0;
            // The value is formatted by ShortToNormalPaintDataConverter, wrapped as a valid
            // CnaShortValue, so the label shows the converter's text rather than the raw short.
            if (SnfValue != null &&
                    SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS,
                    (byte)CHU_AN_Address.CHU_AN_WHITE_R, ref recong) >= 0 )
            {   // 正常に取得
                ShortToNormalPaintDataConverter valCnv =
                    new ShortToNormalPaintDataConverter();
                Red.Content = (string)valCnv.Convert(
                        new CnaShortValue { m_valid = true, m_value = recong }, null, null, null);
            }
            else
            {   // 取得失敗
                Red.Content = "";
            }
            short  grecon = 0;
            if ( SnfValue != null &&
                    SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS,
                    (byte)CHU_AN_Address.CHU_AN_WHITE_G, ref grecon ) >= 0 )
            {   // 正常に取得
                Green.Content = grecon.ToString("x4");
                // ---
                ShortToNormalPaintDataConverter valCnv =
                        new ShortToNormalPaintDataConverter();
                // The final label text is the converter output, formatted the same way as Red so
                // that CheckVariant compares like with like.
                Green.Content = (string)valCnv.Convert(
                        new CnaShortValue { m_valid = true, m_value = grecon }, null, null, null);
            }
            else
            {   // 取得失敗
                Green.Content = "";
            }
            short  blecon = 0;
            if (SnfValue != null &&
                    SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS,
                    (byte)CHU_AN_Address.CHU_AN_WHITE_B, ref blecon)  >= 0 )
            {   // 正常に取得
                Blue.Content = blecon.ToString("x4");
                // ---
                ShortToNormalPaintDataConverter valCnv =
                    new ShortToNormalPaintDataConverter();
                // Same conversion as Red and Green, so all three analog cells share one text
                // format.
                Blue.Content = (string)valCnv.Convert(
                        new CnaShortValue { m_valid = true, m_value = blecon }, null, null, null);
            }
            else
            {   // 取得失敗
                Blue.Content = "";
            }
            return true;
        }
        /// <summary>表示データから共有データを作成</summary>
        public SnapDataCB Export()
        {
            SnapDataCB cb_data = null;

            // Returns null when no file is loaded or the panel is hidden or unselected; callers
            // must treat null as "nothing to copy".
            if (SnfValue != null)
            {
                if (Visible && Select)
                {   // 表示中かつ選択されている場合のみ
                    SetSnapData(ref cb_data);
                }
            }
            return cb_data;
        }
        /// <summary>共有データから表示データに反映し、
        /// 反映させる前のデータを転送データに追加
        /// </summary>
        public bool Import(SnapDataCB cb_data, ref SnapDataCB undo_data)
        {
            int retInt;
            // Rejects data exported by a different panel type by comparing its Id with
            // PI_SNAP_WHITE; a missing file also returns false before anything is written.
            if ((SnfValue == null) || (cb_data.Id != PanelId))
            {   // ピリオド情報と違うパネルのデータだけ更新
                return false;
            }
            // Captures the values from before the import so the caller can undo them. On the next
            // line, a clean panel becomes dirty, while an already dirty panel takes the incoming
            // flag; for example, clean plus incoming false gives true.
            SetSnapData(ref undo_data);
            // 変更させる
            IsDirty = IsDirty? cb_data.IsDirty : true;
            bool murValue = false;
            bool cumValue = false;
            // The bit must first be read from cb_data (masked group, then absolute). It is then
            // written to the file in the masked group, and only if that write fails, in the
            // absolute group.
            if (
                (((retInt = cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK,
                        (byte)CHU_SW_Address.CHU_SW_FUNCTION_04, 6, ref cumValue) ) >= 0 ) ||
                 (( retInt = cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS,
                        (byte)CHU_SW_Address.CHU_SW_FUNCTION_04, 6, ref cumValue)) >= 0))
                &&( ( ( retInt = SnfValue.SetBitCommandData(
                        (byte)CommandGroups.CHU_SWITCH_WITH_MASK,
                        (byte)CHU_SW_Address.CHU_SW_FUNCTION_04, 6, cumValue))>= 0 ) ||
                    (( retInt = SnfValue.SetBitCommandData(
                        (byte)CommandGroups.CHU_SWITCH_ABS,
                        (byte)CHU_SW_Address.CHU_SW_FUNCTION_04, 6, cumValue)) >= 0)))
            {   //正常に取得
                murValue = true;
                // Reapplies the panel's current Basis state to this cell; when not basis and
                // dirty, this paints the comparison frame on the cell that just changed.
                SetBasis(Basis, 0);
            }
            short nmrcong = 0;
            // Each analog cell is imported independently, so one missing or rejected value does
            // not stop the others.
            if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS,
                    (byte)CHU_AN_Address.CHU_AN_WHITE_R, ref nmrcong) >= 0 &&
                SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS,
                    (byte)CHU_AN_Address.CHU_AN_WHITE_R, nmrcong) >= 0 )
            {   //正常に取得
                murValue = true;
                SetBasis(Basis, 1);
            }
            short nmgrecon = 0;
            if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS,
                    (byte)CHU_AN_Address.CHU_AN_WHITE_G, ref nmgrecon) >= 0
                && SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS,
                    (byte)CHU_AN_Address.CHU_AN_WHITE_G, nmgrecon) >= 0)
            {   //正常に取得
                murValue = true;
                SetBasis(Basis, 2);
            }
            short nmblecon = 0;
            if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS,
                    (byte)CHU_AN_Address.CHU_AN_WHITE_B, ref nmblecon) >= 0
                && SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS,
                    (byte)CHU_AN_Address.CHU_AN_WHITE_B, nmblecon) >= 0)
            {   //正常に取得
                murValue = true;
                SetBasis(Basis, 3);
            }
            // murValue is true if at least one of the four cells was written; only then is the
            // display refreshed, and the same flag is returned.
            if (murValue) Show();
            return murValue;
        }
        /// <summary>基準データ(他のファイルに対しての比較を行わない)を設定するメソッド
        /// isBasisにtrueを指定すると基準データとなり,falseだと比較元データになる。
        /// indexは基準データになるvariantUIを0～に指定する
        /// </summary>
        public bool SetBasis(bool isBasis, int index)
        {
            // Sets the panel-wide Basis flag even when index is out of range and the method
            // returns false.
            this.Basis = isBasis;

            // Indexes 0 to 3 map to Atw, Red, Green and Blue, the same mapping CheckVariant uses.
            if (index == 0)
            {
                _SetBasis(isBasis, Atw, rctAtw);
                return true;
            }
            if (index == 1)
            {
                _SetBasis(isBasis, Red, rctRed);
                return true;
            }
            if (index == 2)
            {
                _SetBasis(isBasis, Green, rctGreen);
                return true;
            }
            if (index == 3)
            {
                _SetBasis(isBasis, Blue, rctBlue);
                return true;
            }
            return false;
        }
        private void _SetBasis(bool isBasis, Label lbl, Rectangle rct)
        {
            // Dispatcher.Invoke runs the brush changes synchronously on the control's UI thread,
            // so these methods can be called from other threads.
            if (isBasis)
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                    rct.Stroke =
                        (Brush)Application.Current.FindResource("brushSceneComp");
                    lbl.Background =
                        (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
                    lbl.Foreground =
                        (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                }), new object[] { });
            }
            else
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                    // A non-basis cell keeps the comparison frame while the panel is dirty; its
                    // foreground is left for _CheckVariant to set.
                    if (IsDirty == true)
                        rct.Stroke =
                            (Brush)Application.Current.FindResource("brushSceneComp");
                    else
                        rct.Stroke =
                            (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    lbl.Background =
                        (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }), new object[] { });
            }
        }
        /// <summary>
        /// 引数のコントロールのlblと自分自身のlblの文字列を比較し、差異があるかをlblの文字色で判定する
        /// indexによって指定のラベルだけを操作するので注意
        /// </summary>
        /// <param name="ctrl"></param>
        /// <param name="index">0～はコントロールのインデックスを指定する</param>
        /// <returns></returns>
        public bool CheckVariant(IMiniSnap ctrl, int index)
        {
            // ctrl must be null or a MsuSnapWhiteFileControl; a null ctrl resets the chosen cell's
            // text to the normal foreground.
            MsuSnapWhiteFileControl wfCtrl = (MsuSnapWhiteFileControl)ctrl;
            if (index == 0)
            {
                _CheckVariant(wfCtrl != null ? wfCtrl.Atw : null, Atw);
                return true;
            }
            if (index == 1)
            {
                _CheckVariant(wfCtrl != null ? wfCtrl.Red : null, Red);
                return true;
            }
            if (index == 2)
            {
                _CheckVariant(wfCtrl != null ? wfCtrl.Green : null, Green);
                return true;
            }
            if (index == 3)
            {
                _CheckVariant(wfCtrl != null ? wfCtrl.Blue : null, Blue);
                return true;
            }
            return false;
        }
        private void _CheckVariant(Label basisLbl , Label thisLbl)
        {
            // The basis panel is never recolored against itself or others.
            if (Basis == false)
            {
                if (basisLbl != null)
                {   // 基準パネルと違うかどうか
                    // Reference comparison: when the basis label is this same label, nothing
                    // changes.
                    if (basisLbl != thisLbl)
                    {
                        this.Dispatcher.Invoke(new Action(() =>
                        {
                            // Compares the formatted label text, not the stored shorts; two values
                            // that format to the same text count as equal.
                            if (((string)basisLbl.Content) != ((string)thisLbl.Content))
                            {
                                // 基準値と異なるLabelはVariantのBrushで設定
                                thisLbl.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                            }
                            else
                            {
                                // 基準値と同じLabelは通常のBrushで設定
                                thisLbl.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                            }
                        }), new object[] { });
                    }
                }
                else
                {
                    // With no basis label to compare against, the cell goes back to the normal
                    // foreground.
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        thisLbl.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");

                    }), new object[] { });
                }
            }
        }
        #endregion
        #region privateメソッド・プロパティ
        /// <summary>
        /// Requires SnfValue to be non-null, which Export and Import both check first. Entries are
        /// added in the order switch, R, G, B, and missing ones are skipped, so the array holds
        /// zero to four entries.
        /// </summary>
        private void SetSnapData(ref SnapDataCB cb_data )
        {
            List<SnapData> datList = new List<SnapData>();
            SnapData outValue = null;
            // Each entry that is found is wrapped in a new SnapData before being stored; outValue
            // is reused for every lookup.
            if ( (SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK,
                    (byte)CHU_SW_Address.CHU_SW_FUNCTION_04, ref outValue ) >= 0 ) ||
                 (SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS,
                    (byte)CHU_SW_Address.CHU_SW_FUNCTION_04, ref outValue ) >= 0 ))
                datList.Add ( new SnapData (outValue));
            if ( SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS,
                    (byte)CHU_AN_Address.CHU_AN_WHITE_R, ref outValue ) >= 0 )
                datList.Add ( new SnapData (outValue));
            if ( SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS,
                    (byte)CHU_AN_Address.CHU_AN_WHITE_G, ref outValue ) >= 0 )
                datList.Add ( new SnapData (outValue));
            if ( SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS,
                    (byte)CHU_AN_Address.CHU_AN_WHITE_B, ref outValue ) >= 0 )
                datList.Add ( new SnapData (outValue));
            // Tags the data with this panel's Id, which Import later checks, and carries the dirty
            // flag along with it.
            cb_data = new SnapDataCB( this.PanelId, datList.ToArray());
            cb_data.IsDirty = IsDirty;
        }
        protected void FireClicked(bool shift, bool ctrl)
        {
            // Callbacks receive this control plus the Shift and Ctrl states read when the mouse
            // button was pressed or released.
            if (m_clicked != null) m_clicked(this, shift, ctrl);
        }
        protected void FireDraged()
        {
            if (m_draged != null) m_draged(this);
        }
        protected void FireDroped(IDataObject data)
        {
            if (m_droped != null) m_droped(this, data);
        }
        #endregion
        #region 各種イベント

        /// <summary>ドロップ時に選択されることがあるのでプレビューのマウス左ボタン押下</summary>
        private void UserControl_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Handled in the preview (tunneling) phase so the press is seen before any child
            // element, including during a drop.
            DragStarted = true;                                 // ドラッグ開始
            DragStartPos = e.GetPosition(this);                 // 座標
            DragStartSelected = false;                          // 選択情報
            // An unselected panel is selected right away on press. DragStartSelected then stops
            // the button-up handler from sending a second click.
            if (Select == false)
            {                                                   // 未選択だったら選択
                bool shift = (Keyboard.Modifiers & ModifierKeys.Shift) != 0;
                bool ctrl = (Keyboard.Modifiers & ModifierKeys.Control) != 0;
                FireClicked(shift, ctrl);                       // クリックイベント
                DragStartSelected = true;                       // 選択した
            }

            // Marking the press handled stops it from reaching the labels and other child
            // elements.
            e.Handled = true;
        }
        /// <summary>プレビューのマウス左ボタンリリース</summary>
        private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // For a panel that was already selected, the click is sent on release, so pressing to
            // start a drag does not change the selection.
            if (DragStartSelected == false)
            {   // ドラッグ開始時未選択だったら選択する
                bool shift = (Keyboard.Modifiers & ModifierKeys.Shift) != 0;
                bool ctrl = (Keyboard.Modifiers & ModifierKeys.Control) != 0;
                FireClicked(shift, ctrl);                       // クリックイベント
                e.Handled = true;
            }
        }
        /// <summary>プレビューのマウス移動</summary>
        private void UserControl_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            // Only reacts while the press that set DragStarted is still held.
            if (DragStarted && (e.LeftButton == MouseButtonState.Pressed))
            {                                                   // マウス移動中
                Point curPos = e.GetPosition(this);
                // Uses the system drag thresholds; for example, with a threshold of 4, a move of 5
                // pixels on either axis starts the drag.
                if (Math.Abs(curPos.X - DragStartPos.X) > SystemParameters.MinimumHorizontalDragDistance ||
                   Math.Abs(curPos.Y - DragStartPos.Y) > SystemParameters.MinimumVerticalDragDistance)
                {                                               // 規定の距離移動を検知
                    // Cleared so the drag callback fires once per press and not again on later
                    // moves.
                    DragStarted = false;                        // オブジェクトドラッグオフ
                    FireDraged();                               // 親にdrag通知
                    e.Handled = true;
                }
            }
        }

        /// <summary>プレビューのドラッグオーバー</summary>
        private void UserControl_PreviewDragOver(object sender, DragEventArgs e)
        {
            IDataObject data = e.Data;
            // Only data carrying the "PC-MSU SnapData" format gets the Copy cursor; anything else
            // is shown as not droppable.
            DataFormat format = DataFormats.GetDataFormat("PC-MSU SnapData");
            if (data != null && data.GetDataPresent(format.Name))
            {                                                   // スナップデータの場合
                e.Effects = DragDropEffects.Copy;
                e.Handled = true;
            }
            else
            {
                e.Effects = DragDropEffects.None;
                e.Handled = true;
            }
        }
        /// <summary>プレビューのドロップ</summary>
        private void UserControl_PreviewDrop(object sender, DragEventArgs e)
        {
            IDataObject data = e.Data;
            // Forwards any dropped data without checking its format here; the drop callback must
            // check the format itself.
            FireDroped(data);
            e.Handled = true;
        }
        #endregion
    }
}
