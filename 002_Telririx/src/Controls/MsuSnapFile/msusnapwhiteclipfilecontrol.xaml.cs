/*
 * Shows five white-clip settings of a SnapFile as labels: one switch bit and four analog levels
 * (master, red, green and blue). It also moves these values in and out as SnapDataCB blocks for
 * the IMiniSnap host. Assigning SnfValue redraws the labels through Show. Import writes values
 * from a block into the file, builds an undo block first and marks each written cell through
 * SetBasis. Export and the undo backup both gather data through SetSnapData. The mouse handlers
 * turn press, move, release and drop into the click, drag and drop callbacks the owner registers,
 * while SetBasis and CheckVariant colour cells 0 to 4 against a base control.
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
using Telririx.Common;
using Telririx.Common.CameraFile;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using Telririx.Common.MiniSnapIF;

namespace Telririx.Controls.MsuSnapFile
{
    /// <summary>
    /// MsuSnapWhiteClipFileControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuSnapWhiteClipFileControl : UserControl, IMiniSnap
    {
        #region Members
        /// <summary>
        /// Backing store for SnfValue; while it is null, Show blanks every label and both Import
        /// and Export do nothing.
        /// </summary>
        private SnapFile m_snfValue = null;
        /// <summary>
        /// Starts at -1 until the owner assigns a position; nothing in this control reads it.
        /// </summary>
        private int m_index = -1;
        /// <summary>
        /// Selection flag behind Select; Export returns data only while it is true, and the mouse
        /// handlers use it to decide when to fire a click.
        /// </summary>
        private bool m_select = false;
        /// <summary>
        /// Change flag behind IsDirty; _SetBasis reads it to choose the frame colour of cells in a
        /// non-base view.
        /// </summary>
        private bool m_dirty = false;
        #endregion

        #region Constractors
        public MsuSnapWhiteClipFileControl()
        {
            // Creates the named labels and rectangles that every other member uses, so it must run
            // before Select, IsDirty or Show touch them.
            InitializeComponent();
        }
        #endregion

        #region IMiniSnap
        /// <summary>
        /// CSメニューID
        /// </summary>
        public MiniSnapId PanelId => MiniSnapId.PI_SNAP_WHITE_CLIP;

        /// <summary>
        /// インデックス
        /// </summary>
        public int Index
        {
            // Kept only for the owner; no member of this control reads it.
            get => m_index;
            set { m_index = value; }
        }

        /// <summary>
        /// SnapFile
        /// </summary>
        public SnapFile SnfValue
        {
            get => m_snfValue;
            set
            {
                // The value is stored before Show runs, because Show reads it back through the
                // property; assigning null leaves all five labels empty.
                m_snfValue = value;
                Show();
            }
        }

        /// <summary>
        /// 表示/非表示
        /// </summary>
        public bool Visible
        {
            // Collapsed, not Hidden, is used, so a hidden control also gives up its layout space;
            // Export treats a collapsed control as having nothing to give.
            get => Visibility == Visibility.Visible;
            set
            {
                if (value == true)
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
        /// 選択/非選択
        /// </summary>
        public bool Select
        {
            get => m_select;
            set {
                m_select = value;
                if (m_select == true)
                {
                    // The frame brush comes from the application resources, and FindResource
                    // throws if the key is missing.
                    rctSelect.Stroke = (Brush)Application.Current.FindResource("brushSceneSelect");
                }
                else
                {
                    // A null stroke removes the selection frame entirely.
                    rctSelect.Stroke = null;
                }
            }
        }

        /// <summary>
        /// ベース
        /// </summary>
        public bool Basis { get; set; }

        /// <summary>
        /// 変更あり/なし
        /// </summary>
        public bool IsDirty
        {
            get => m_dirty;
            set
            {
                m_dirty = value;
                // Only clearing the flag repaints; it resets all five cell frames to the normal
                // background. Setting it to true changes no colour here, since _SetBasis colours
                // changed cells.
                if (m_dirty == false)
                {
                    // なし
                    rctWhiteClip.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    rctMaster.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    rctRed.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    rctGreen.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    rctBlue.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
            }
        }
        /// <summary>
        /// This panel always reports itself as editable.
        /// </summary>
        public bool Editable => true;

        /// <summary>
        /// クリック
        /// </summary>
        event ClickDelegate m_clicked;
        public void SetClickCallback(ClickDelegate Clicked)
        {
            // The assignment replaces any earlier handler rather than adding to it, so only the
            // most recent callback is called; the drag and drop setters below do the same.
            m_clicked = Clicked;
        }

        /// <summary>
        /// ドラッグ
        /// </summary>
        event DragDelegate m_draged;
        public void SetDragCallback(DragDelegate Draged)
        {
            m_draged = Draged;
        }

        /// <summary>
        /// ドロップ
        /// </summary>
        event DropDelegate m_droped;
        public void SetDropCallback(DropDelegate Droped)
        {
            m_droped = Droped;
        }

        /// <summary>
        /// 操作画面を返す
        /// </summary>
        /// <returns>操作画面</returns>
        public FrameworkElement GetControlUI() { return this; }

        /// <summary>
        /// 値表示
        /// </summary>
        /// <returns>true=成功</returns>
        public bool Show()
        {
            // WHITE CLIP
            bool bclip = false;
            // The switch bit is read from the masked switch group first and, if that fails, from
            // the absolute group, both at function 02 with the same bit argument 1; the label
            // stays empty when neither group holds it or no file is set.
            if ((SnfValue != null) &&
                ((SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 1, ref bclip) >= 0) ||
                 (SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 1, ref bclip) >= 0)))
            {
                WhiteClip.Content = bclip ? "ON" : "OFF";
            }
            else
            {
                WhiteClip.Content = "";
            }
            // MASTER
            short master = 0;
            if ((SnfValue != null) && (SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MASTER_WHITE_CLIP, ref master) >= 0))
            {
                // The short is wrapped as a valid CnaShortValue because the read just succeeded;
                // the converter turns it into display text, and its other arguments are left null.
                ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                Master.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = master }, null, null, null);
            }
            else
            {
                Master.Content = "";
            }
            // RED
            short red = 0;
            if ((SnfValue != null) && (SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_WHITE_CLIP_R, ref red) >= 0))
            {
                ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                Red.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = red }, null, null, null);
            }
            else
            {
                Red.Content = "";
            }
            // GREEN
            short green = 0;
            if ((SnfValue != null) && (SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_WHITE_CLIP_G, ref green) >= 0))
            {
                ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                Green.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = green }, null, null, null);
            }
            else
            {
                Green.Content = "";
            }
            // BLUE
            short blue = 0;
            if ((SnfValue != null) && (SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_WHITE_CLIP_B, ref blue) >= 0))
            {
                ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                Blue.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = blue }, null, null, null);
            }
            else
            {
                Blue.Content = "";
            }
            // Always true; a missing value shows up only as an empty label.
            return true;
        }

        /// <summary>
        /// エクスポート
        /// </summary>
        /// <returns>SnapData</returns>
        public SnapDataCB Export()
        {
            // Stays null unless a file is loaded and the control is both visible and selected, so
            // callers must handle a null result.
            SnapDataCB ret = null;
            if ((SnfValue != null) && (Visible == true) && (Select == true))
            {
                SetSnapData(ref ret);
            }
            return ret;
        }

        /// <summary>
        /// インポート
        /// </summary>
        /// <param name="cb_data">SnapData</param>
        /// <param name="undo_data">UndoSnapData</param>
        /// <returns>true=成功</returns>
        public bool Import(SnapDataCB cb_data, ref SnapDataCB undo_data)
        {
            // The single-pass do/while lets each failed check break out to the one false return at
            // the end.
            do
            {
                if (SnfValue == null)
                {
                    // Without a file there is nowhere to write, so nothing changes, not even the
                    // undo block.
                    break;
                }
                // ID確認
                if (cb_data.Id != PanelId)
                {
                    // A block built by another panel type is rejected here, before the undo block
                    // or IsDirty is touched.
                    break;
                }
                // UNDO用バックアップ
                SetSnapData(ref undo_data);
                // IsDirty
                IsDirty = IsDirty ? cb_data.IsDirty : true;
                // By this point undo_data has been filled with the current values, and IsDirty is
                // true if it was false or otherwise takes the block's flag. The flag res records
                // whether any of the five values was written.
                bool res = false;
                // WHITE CLIP
                bool bclip = false;
                // Reading tries the masked group before the absolute one, and so does writing, so
                // a file with both groups only gets the masked entry updated.
                if ((cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 1, ref bclip) >= 0) ||
                    (cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 1, ref bclip) >= 0))
                {
                    // value
                    if ((SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 1, bclip) >= 0) ||
                        (SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 1, bclip) >= 0))
                    {
                        // Cell 0 is repainted with the control's current Basis flag; in a non-base
                        // view with IsDirty set, its frame gets the comparison brush, which marks
                        // it as edited.
                        res = true;
                        // 表示
                        SetBasis(Basis, 0);
                    }
                }
                // MASTER
                short master = 0;
                // Each analog value is copied on its own, so a block that lacks a value leaves it
                // unchanged. For example, a block holding only the red level writes and marks cell
                // 2 alone, and Import still returns true.
                if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MASTER_WHITE_CLIP, ref master) >= 0)
                {
                    // value
                    if (SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MASTER_WHITE_CLIP, master) >= 0)
                    {
                        res = true;
                        // 表示
                        SetBasis(Basis, 1);
                    }
                }
                // RED
                short red = 0;
                if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_WHITE_CLIP_R, ref red) >= 0)
                {
                    // value
                    if (SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_WHITE_CLIP_R, red) >= 0)
                    {
                        res = true;
                        // 表示
                        SetBasis(Basis, 2);
                    }
                }
                // GREEN
                short green = 0;
                if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_WHITE_CLIP_G, ref green) >= 0)
                {
                    // value
                    if (SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_WHITE_CLIP_G, green) >= 0)
                    {
                        res = true;
                        // 表示
                        SetBasis(Basis, 3);
                    }
                }
                // BLUE
                short blue = 0;
                if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_WHITE_CLIP_B, ref blue) >= 0)
                {
                    // value
                    if (SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_WHITE_CLIP_B, blue) >= 0)
                    {
                        res = true;
                        // 表示
                        SetBasis(Basis, 4);
                    }
                }
                // 結果
                if (res == false)
                {
                    // No value was written to the file, so Import reports failure, although
                    // undo_data and IsDirty have already been updated.
                    break;
                }
                // Redraws all five labels from the file so the new values appear.
                Show();
                return true;
            } while (false);
            return false;
        }

        /// <summary>
        /// ベースを設定する
        /// </summary>
        /// <param name="isBasis">true=ベース, false=非ベース</param>
        /// <param name="index">インデックス</param>
        /// <returns>true=成功</returns>
        public bool SetBasis(bool isBasis, int index)
        {
            // The control-wide flag is stored even when the index is outside 0 to 4 and the method
            // returns false.
            Basis = isBasis;
            if (index == 0)
            {
                // WHITE CLIP
                _SetBasis(isBasis, WhiteClip, rctWhiteClip);
                return true;
            }
            else if (index == 1)
            {
                // MASTER
                _SetBasis(isBasis, Master, rctMaster);
                return true;
            }
            else if (index == 2)
            {
                // RED
                _SetBasis(isBasis, Red, rctRed);
                return true;
            }
            else if (index == 3)
            {
                // GREEN
                _SetBasis(isBasis, Green, rctGreen);
                return true;
            }
            else if (index == 4)
            {
                // BLUE
                _SetBasis(isBasis, Blue, rctBlue);
                return true;
            }
            return false;
        }

        /// <summary>
        /// ベースを設定する
        /// </summary>
        /// <param name="isBasis">true=ベース, false=非ベース</param>
        /// <param name="lbl">表示ラベル</param>
        /// <param name="rct">枠</param>
        private void _SetBasis(bool isBasis, Label lbl, Rectangle rct)
        {
            if (isBasis == true)
            {
                // Dispatcher.Invoke runs the colour changes synchronously on the control's UI
                // thread, so callers on other threads can use this method. A base cell gets the
                // comparison frame, the selected background and the base text colour.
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
                    // A non-base cell keeps the comparison frame only while the control is dirty.
                    // Its text colour is left alone here and is set by _CheckVariant instead.
                    if (IsDirty == true)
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
        /// ベース異なり確認
        /// </summary>
        /// <param name="ctrl">ベースコントロール</param>
        /// <param name="index">インデックス</param>
        /// <returns>true=異なり, false=同じ</returns>
        public bool CheckVariant(IMiniSnap ctrl, int index)
        {
            // The direct cast throws if ctrl is a different panel type. A null ctrl passes, and
            // the ?. accesses then hand null labels to _CheckVariant, which resets the text
            // colour.
            MsuSnapWhiteClipFileControl basisCtrl = (MsuSnapWhiteClipFileControl)ctrl;
            if (index == 0)
            {
                // WHITE CLIP
                _CheckVariant(basisCtrl?.WhiteClip, WhiteClip);
                // For any index from 0 to 4 the result is true whether or not the values differ; a
                // difference shows only as the label colour.
                return true;
            }
            else if (index == 1)
            {
                // MASTER
                _CheckVariant(basisCtrl?.Master, Master);
                return true;
            }
            else if (index == 2)
            {
                // RED
                _CheckVariant(basisCtrl?.Red, Red);
                return true;
            }
            else if (index == 3)
            {
                // GREEN
                _CheckVariant(basisCtrl?.Green, Green);
                return true;
            }
            else if (index == 4)
            {
                // BLUE
                _CheckVariant(basisCtrl?.Blue, Blue);
                return true;
            }
            return false;
        }

        /// <summary>
        /// ベースと異なるかどうかを確認して表示
        /// </summary>
        /// <param name="basisLbl">ベースのラベル</param>
        /// <param name="thisLbl">このビューのラベル</param>
        private void _CheckVariant(Label basisLbl, Label thisLbl)
        {
            // このビューがベース
            if (Basis == true)
            {
                // The base view is never recoloured against itself.
                return;
            }
            // ベースビュー
            if (basisLbl != null)
            {
                // This is a reference comparison, so when ctrl is this same control nothing is
                // changed.
                if (basisLbl != thisLbl)
                {
                    Dispatcher.Invoke(new Action(() =>
                    {
                        // The displayed text is compared rather than the raw values. For example,
                        // "ON" against "OFF" turns the label to the variant colour, while two
                        // empty labels count as equal.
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
            // ベースビュー以外
            else
            {
                // Without a base view, the label goes back to the normal text colour.
                Dispatcher.Invoke(new Action(() =>
                {
                    thisLbl.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                }));
            }
        }

        #endregion

        #region Private virtual functions
        /// <summary>
        /// SnapDataの情報をcb_dataに反映させる
        /// </summary>
        /// <param name="cb_data">反映先</param>
        private void SetSnapData(ref SnapDataCB cb_data)
        {
            // The caller must have checked SnfValue for null, as Export and Import do. One snd
            // variable is reused as the read target, and each hit is wrapped in a new SnapData
            // built from it.
            List<SnapData> sndl = new List<SnapData>();
            SnapData snd = null;
            // WHITE CLIP
            if ((SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, ref snd) >= 0) ||
                (SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, ref snd) >= 0))
            {
                // The entries are added in the order switch, master, red, green, blue, and missing
                // ones are skipped, so the array holds between zero and five items.
                sndl.Add(new SnapData(snd));
            }
            // MASTER
            if (SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MASTER_WHITE_CLIP, ref snd) >= 0)
            {
                sndl.Add(new SnapData(snd));
            }
            // RED
            if (SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_WHITE_CLIP_R, ref snd) >= 0)
            {
                sndl.Add(new SnapData(snd));
            }
            // GREEN
            if (SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_WHITE_CLIP_G, ref snd) >= 0)
            {
                sndl.Add(new SnapData(snd));
            }
            // BLUE
            if (SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_WHITE_CLIP_B, ref snd) >= 0)
            {
                sndl.Add(new SnapData(snd));
            }
            // The caller's block is replaced, not merged. It carries PanelId, so Import on another
            // control of this type accepts it, and it carries the current IsDirty flag too.
            cb_data = new SnapDataCB(PanelId, sndl.ToArray());
            cb_data.IsDirty = IsDirty;
        }
        #endregion

        #region Private procedures
        /// <summary>
        /// イベントコールバックを呼ぶ
        /// </summary>
        /// <param name="shift">true=シフトキー有り</param>
        /// <param name="ctrl">true=コントロールキー有り</param>
        protected void FireClicked(bool shift, bool ctrl)
        {
            // Nothing happens when no click callback is registered; otherwise the callback gets
            // this control and the modifier-key flags.
            if (m_clicked != null)
            {
                m_clicked(this, shift, ctrl);
            }
        }

        /// <summary>
        /// ドラッグイベントコールバックを呼ぶ
        /// </summary>
        protected void FireDraged()
        {
            if (m_draged != null)
            {
                m_draged(this);
            }
        }

        /// <summary>
        /// ドロップイベントコールバックを呼ぶ
        /// </summary>
        protected void FireDroped(IDataObject data)
        {
            if (m_droped != null)
            {
                m_droped(this, data);
            }
        }
        #endregion

        #region Mouse events
        /// <summary>
        /// マウス左ボタンプッシュ
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">MouseButtonEventArgs</param>
        private void UserControl_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Pressing arms a possible drag and stores the start point in this control's
            // coordinates.
            DragStarted = true;
            DragStartPos = e.GetPosition(this);
            DragStartSelected = false;
            // A press on an unselected control fires the click at once and records that it did, so
            // the release handler will not click a second time. A press on an already selected
            // control leaves the click to the release.
            if (Select == false)
            {
                bool shift = (Keyboard.Modifiers & ModifierKeys.Shift) != 0;
                bool ctrl = (Keyboard.Modifiers & ModifierKeys.Control) != 0;
                FireClicked(shift, ctrl);
                DragStartSelected = true;
            }
            // Marking the preview event handled keeps the press from reaching the labels inside
            // and stops the bubbling button-down event.
            e.Handled = true;
        }

        /// <summary>
        /// マウス左ボタンリリース
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">MouseButtonEventArgs</param>
        private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Fires the click that the press deferred, which happens only when the control was
            // already selected at press time.
            if (DragStartSelected == false)
            {
                bool shift = (Keyboard.Modifiers & ModifierKeys.Shift) != 0;
                bool ctrl = (Keyboard.Modifiers & ModifierKeys.Control) != 0;
                FireClicked(shift, ctrl);
                e.Handled = true;
            }
        }

        /// <summary>
        /// マウス移動
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">MouseEventArgs</param>
        private void UserControl_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            // A drag starts once the pointer has moved past the system minimum drag distance on
            // either axis with the left button held. For example, with a threshold of 4 a move of
            // 5 units to the side starts it.
            if ((DragStarted == true) && (e.LeftButton == MouseButtonState.Pressed))
            {
                Point pos = e.GetPosition(this);
                if ((Math.Abs(pos.X - DragStartPos.X) > SystemParameters.MinimumHorizontalDragDistance) ||
                    (Math.Abs(pos.Y - DragStartPos.Y) > SystemParameters.MinimumVerticalDragDistance))
                {
                    // Clearing the flag first means the drag callback fires at most once per
                    // press.
                    DragStarted = false;
                    FireDraged();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// ドラッグオーバー
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">DragEventArgs</param>
        private void UserControl_PreviewDragOver(object sender, DragEventArgs e)
        {
            IDataObject data = e.Data;
            // Only data in the "PC-MSU SnapData" format gets the Copy effect; anything else shows
            // as not droppable, and the event is marked handled either way.
            DataFormat Format = DataFormats.GetDataFormat("PC-MSU SnapData");
            if ((data != null) && (data.GetDataPresent(Format.Name)))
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
        /// ドロップ
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">DragEventArgs</param>
        private void UserControl_PreviewDrop(object sender, DragEventArgs e)
        {
            IDataObject data = e.Data;
            // The data object is passed to the owner without being inspected; checking its format
            // is left to the drop callback.
            FireDroped(data);
            e.Handled = true;
        }

        /// <summary>
        /// Set on each left press and cleared once a drag has fired.
        /// </summary>
        private bool DragStarted
        {
            get;
            set;
        }
        /// <summary>
        /// Press position in this control's coordinates, used as the origin for the drag distance
        /// test.
        /// </summary>
        private Point DragStartPos
        {
            get;
            set;
        }
        /// <summary>
        /// True when the press already fired a click, which stops the release from firing another.
        /// </summary>
        private bool DragStartSelected
        {
            get;
            set;
        }
        #endregion
   }
}
