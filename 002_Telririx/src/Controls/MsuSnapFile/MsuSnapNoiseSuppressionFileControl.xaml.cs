/*
 * Shows one snapshot's noise suppression settings as two labels: an ON/OFF switch read from one
 * bit of a mode-switch command, and a level read from a level command and turned into text by a
 * converter. Each read tries the masked switch command group first and then the absolute group.
 * Setting SnfValue redraws the labels, and Import writes clipboard commands into the snapshot and
 * then redraws. SetBasis and CheckVariant recolour each label against a comparison snapshot, by
 * item index (0 = on/off, 1 = level). Mouse and drag-drop handlers only turn gestures into the
 * click, drag and drop callbacks registered by the owner.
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

using Telririx.Common.MiniSnapIF;
using Telririx.Common.CameraFile;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;

namespace Telririx.Controls.MsuSnapFile
{
    /// <summary>
    /// MsuSnapNoiseSuppressionFileControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuSnapNoiseSuppressionFileControl : UserControl, IMiniSnap
    {
        /// <summary>
        /// Stays -1 until the owner assigns a position through Index.
        /// </summary>
        private int   m_index  = -1;
        private SnapFile m_snfValue = null;
        private bool  m_select = false;
        /// <summary>
        /// Backs IsDirty; _SetBasis reads it to choose the cell border colour.
        /// </summary>
        private bool  m_dirty  = false;

        /// <summary>
        /// Each callback slot holds one delegate; the Set*Callback methods replace it rather than
        /// add to it.
        /// </summary>
        private event ClickDelegate m_clicked;
        private event DragDelegate  m_draged;
        private event DropDelegate  m_droped;

        /// <summary>
        /// Drag tracking: set on left button press, then read by the move and release handlers.
        /// </summary>
        private bool  DragStarted { get; set; }
        private Point DragStartPos { get; set; }
        /// <summary>
        /// True when the press itself already sent the click, so the release must not send a second
        /// one.
        /// </summary>
        private bool  DragStartSelected { get; set; }

        /// <summary>コンストラクタ</summary>
        public MsuSnapNoiseSuppressionFileControl()
        {
            InitializeComponent();
        }

        /// <summary>パネルID</summary>
        public MiniSnapId PanelId
        {
            get { return MiniSnapId.PI_SNAP_NOISE_SUPPRESSION; }
        }

        /// <summary>
        /// パネルのインデックス
        /// </summary>
        public int Index
        {
            get { return m_index; }
            set { m_index = value; }
        }

        /// <summary>シーンファイルデータ</summary>
        public SnapFile SnfValue
        {
            get { return m_snfValue; }
            set
            {
                m_snfValue = value;
                // Redraws at once, so assigning null clears both labels.
                Show();
            }
        }

        /// <summary>表示/非表示</summary>
        public bool Visible
        {
            get { return this.Visibility == System.Windows.Visibility.Visible; }
            set { this.Visibility = (value) ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed; }
        }

        /// <summary>
        /// 選択状態の取得/設定
        /// </summary>
        public bool Select
        {
            get { return m_select; }
            set
            {
                m_select = value;
                if (m_select)
                {
                    // A selected control shows its frame in the selection brush; clearing the
                    // selection removes the frame stroke entirely.
                    this.rctSelect.Stroke = (Brush)Application.Current.FindResource("brushSceneSelect");
                }
                else
                {
                    this.rctSelect.Stroke = null;
                }
            }
        }

        /// <summary>比較元スナップかどうか</summary>
        public bool Basis
        {
            get;
            set;
        }

        /// <summary>
        /// データ変更状態の取得/設定
        /// </summary>
        public bool IsDirty
        {
            get { return m_dirty; }
            set
            {
                m_dirty = value;
                // Only a change to clean resets the borders; setting dirty leaves them unchanged
                // until _SetBasis repaints them.
                if (!m_dirty)
                {
                    this.rctNoiseSupOn.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    this.rctNoiseSup.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
            }
        }

        /// <summary>
        /// 編集可能かどうか
        /// </summary>
        public bool Editable
        {
            get { return true; }
        }

        /// <summary>
        /// イベントデリゲートを設定する。
        /// </summary>
        /// <param name="Clicked">クリックイベントデリゲート</param>
        public void SetClickCallback(ClickDelegate Clicked)
        {
            m_clicked = Clicked;
        }

        /// <summary>
        /// イベントデリゲートを設定する。
        /// </summary>
        /// <param name="Draged">ドラッグイベントデリゲート</param>
        public void SetDragCallback(DragDelegate Draged)
        {
            m_draged = Draged;
        }

        /// <summary>
        /// イベントデリゲートを設定する。
        /// </summary>
        /// <param name="Droped">ドロップイベントデリゲート</param>
        public void SetDropCallback(DropDelegate Droped)
        {
            m_droped = Droped;
        }

        /// <summary>基底UIを取得する。</summary>
        public FrameworkElement GetControlUI()
        {
            return this;
        }

        /// <summary>
        /// コントロールの描画を行う。
        /// </summary>
        public bool Show()
        {
            // Stays false if neither lookup succeeds; the label is then blanked and this value is
            // never shown.
            bool bit = false;
            if (SnfValue != null)
            {
                // Reads bit 4 of the mode-switch command. The absolute group is read only when the
                // masked group returns a negative result, because || stops at the first success.
                if (SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_MODE_SW_03, 4, ref bit) >= 0 
                 || SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_MODE_SW_03, 4, ref bit) >= 0)
                {
                    if (bit)
                    {
                        NoiseSupOn.Content = "ON";
                    }
                    else
                    {
                        NoiseSupOn.Content = "OFF";
                    }
                }
                else
                {
                    // A snapshot that holds neither command shows an empty cell instead of OFF.
                    NoiseSupOn.Content = "";
                }
            }
            else
            {
                NoiseSupOn.Content = "";
            }

            byte lev = 0;
            byte reserved = 0;
            if (SnfValue != null)
            {
                // Gets the level byte with the same masked-then-absolute fallback; the reserved
                // byte is read but not displayed.
                if (SnfValue.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_NS_LEVEL_MODE, ref lev, ref reserved) >= 0 || SnfValue.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_NS_LEVEL_MODE, ref lev, ref reserved) >= 0)
                {
                    CnaByteValueToNsLevelConverter conv = new CnaByteValueToNsLevelConverter();
                    // The byte is wrapped as a valid value so the converter formats it; its result
                    // is cast to string and used as the label text.
                    NoiseSup.Content = (string)conv.Convert(new Telririx.Common.CnaClassLibrary.CnaByteValue { m_valid = true, m_value = lev }, null, null, null);
                }
                else
                {
                    NoiseSup.Content = "";
                }
            }
            else
            {
                NoiseSup.Content = "";
            }

            // Returns true in every case, including a null snapshot.
            return true;
        }

        /// <summary>
        /// データをコピーする。
        /// </summary>
        /// <returns>共有データ</returns>
        public SnapDataCB Export()
        {
            SnapDataCB cb = null;

            //データなし、非表示または非選択の場合は、データを取得しない
            if ((SnfValue != null) && (Visible) && (Select))
            {
                SetSnapData(ref cb);
            }

            return cb;
        }

        /// <summary>
        /// ペーストを行う。
        /// </summary>
        /// <param name="cb_data">ペースト情報</param>
        /// <param name="undo_data">アンドゥ用スナップデータ</param>
        public bool Import(SnapDataCB cb_data, ref SnapDataCB undo_data)
        {
            // With no snapshot loaded nothing can be written, so the paste is refused before any
            // undo data is made.
            if (SnfValue == null)
            {
                return false;
            }

            //データが異なる場合は、ペーストを行わない
            if (cb_data.Id != PanelId)
            {
                return false;
            }

            // The undo copy is taken before any command is written, so it holds the values from
            // before the paste.
            SetSnapData(ref undo_data);

            // A clean control always becomes dirty; an already dirty control takes the clipboard's
            // flag. For example dirty=true with a clean clipboard gives false, and dirty=false
            // with anything gives true.
            IsDirty = IsDirty ? cb_data.IsDirty : true;

            bool snapChange = false;

            //ノイズ抑制ON/OFF
            bool required = false;
            // The on/off bit is copied only if the clipboard holds it; the target then takes
            // whichever group, masked or absolute, it can write.
            if (0 <= cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_MODE_SW_03, 4, ref required) ||
                0 <= cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_MODE_SW_03, 4, ref required))
            {
                if (0 <= SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_MODE_SW_03, 4, required) ||
                    0 <= SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_MODE_SW_03, 4, required))
                {
                    snapChange = true;
                    // Repaints item 0's highlight with the current Basis, so the border reflects
                    // the dirty state set above.
                    SetBasis(Basis, 0);
                }
            }

            //ノイズ抑制レベル
            byte lev = 0;
            byte reserved = 0;
            // Same copy pattern for the level: both lev and reserved bytes are passed through
            // unchanged.
            if (cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_NS_LEVEL_MODE, ref lev, ref reserved) >= 0 ||
                cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_NS_LEVEL_MODE, ref lev, ref reserved) >= 0)
            {
                if (0 <= SnfValue.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_NS_LEVEL_MODE, lev, reserved) ||
                    0 <= SnfValue.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_NS_LEVEL_MODE, lev, reserved))
                {
                    snapChange = true;
                    SetBasis(Basis, 1);
                }
            }

            // The labels are redrawn only if at least one of the two commands was written.
            if (snapChange)
            {
                this.Show();
            }

            // True when either the on/off bit or the level was written, even if the other one was
            // missing.
            return snapChange;
        }

        /// <summary>
        /// 表示項目の比較対象を設定する。
        /// </summary>
        /// <param name="isBasis">true:比較対象 / false:比較対象ではない</param>
        /// <param name="index">表示項目のindex</param>
        /// <returns>true:成功 / false:失敗</returns>
        public bool SetBasis(bool isBasis, int index)
        {
            //自ビューのシーンの比較対象が変わったので、自身の比較対象設定を更新
            Basis = isBasis;

            // Index 0 is the on/off cell and 1 the level cell, the same numbering CheckVariant
            // uses; any other index changes only Basis and returns false.
            if (0 == index)
            {
                _SetBasis(isBasis, NoiseSupOn, rctNoiseSupOn);
                return true;
            }
            else if (1 == index)
            {
                _SetBasis(isBasis, NoiseSup, rctNoiseSup);
                return true;
            }

            return false;
        }

        /// <summary>
        /// 比較対象設定
        /// </summary>
        /// <param name="isBasis">true:比較対象 / false:比較対象ではない</param>
        /// <param name="lbl">ラベル</param>
        /// <param name="rct">四角形</param>
        private void _SetBasis(bool isBasis, Label lbl, Rectangle rct)
        {
            if (isBasis)
            {
                // Invoke runs the delegate on the UI thread and waits for it, so this method can
                // be called from a worker thread.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    // The comparison snapshot gets the comparison border, the selected cell
                    // background and the basis text colour.
                    rct.Stroke = (Brush)Application.Current.FindResource("brushSceneComp");
                    lbl.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
                    lbl.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                    return;
                }));
            }
            else
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                    // A dirty cell that is not the comparison snapshot keeps the comparison border
                    // to mark it as edited; a clean cell gets the normal border.
                    if (this.IsDirty)
                    {
                        rct.Stroke = (Brush)Application.Current.FindResource("brushSceneComp");
                    }
                    else
                    {
                        rct.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    }
                    // Only the background is reset here; the text colour is left to _CheckVariant.
                    lbl.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    return;
                }));
            }
        }

        /// <summary>
        /// バリアント設定
        /// </summary>
        /// <param name="ctrl">比較元コントロール</param>
        /// <param name="index">表示項目のindex</param>
        /// <returns>true:成功 / false:失敗</returns>
        public bool CheckVariant(IMiniSnap ctrl, int index)
        {
            // ctrl must be null or this same control type: the cast gives null for null and throws
            // for any other IMiniSnap type.
            MsuSnapNoiseSuppressionFileControl basisCtrl = (MsuSnapNoiseSuppressionFileControl)ctrl;

            if (0 == index)
            {
                // A null comparison control passes null labels, which resets this label to the
                // normal text colour.
                _CheckVariant(basisCtrl?.NoiseSupOn, NoiseSupOn);
                return true;
            }
            else if (1 == index)
            {
                _CheckVariant(basisCtrl?.NoiseSup, NoiseSup);
                return true;
            }

            // Unknown indexes change nothing and report false.
            return false;
        }

        /// <summary>
        /// 比較対象スナップと見比べてバリアントか判定
        /// </summary>
        /// <param name="basisLbl">比較元スナップコンテンツ</param>
        /// <param name="thisLbl">自スナップコンテンツ</param>
        private void _CheckVariant(Label basisLbl, Label thisLbl)
        {
            //比較スナップの場合はそのまま
            if (Basis)
            {
                // The comparison snapshot is never marked as different from itself.
                return;
            }

            //ビューアタッチされていない場合はバリアント/バリアント解除
            if (null == basisLbl)
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                    // With no comparison control, the label goes back to the normal text colour.
                    thisLbl.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                    return;
                }));
                return;
            }

            //コントロールの値が等しいか
            if (basisLbl != thisLbl)
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                    // The two labels are compared by their displayed text, so two snapshots that
                    // both lack a command (empty text) count as equal.
                    if ((string)basisLbl.Content != (string)thisLbl.Content)
                    {
                        // A text mismatch marks this cell in the variant colour, for example ON in
                        // the basis and OFF here.
                        thisLbl.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                    }
                    else
                    {
                        thisLbl.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                    }
                    return;
                }));
            }
        }

        /// <summary>
        /// スナップデータを取得する
        /// </summary>
        /// <param name="cb_data">取得したスナップデータ</param>
        private void SetSnapData(ref SnapDataCB cb_data)
        {
            // Collects at most two commands, the on/off command first and the level second; a
            // command found in neither group is left out.
            List<SnapData> command_datas = new List<SnapData>();
            SnapData command_data = null;
            // Stores the whole mode-switch command, not just bit 4, so a paste or undo can restore
            // it.
            if (SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_MODE_SW_03, ref command_data) >= 0 ||
                SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_MODE_SW_03, ref command_data) >= 0)
            {
                command_datas.Add(new SnapData(command_data));
            }

            if (SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_NS_LEVEL_MODE, ref command_data) >= 0 ||
                SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_NS_LEVEL_MODE, ref command_data) >= 0)
            {
                command_datas.Add(new SnapData(command_data));
            }

            // The dirty flag travels with the data so Import on another control can apply the rule
            // used there.
            cb_data = new SnapDataCB(PanelId, command_datas.ToArray());
            cb_data.IsDirty = IsDirty;
        }

        /// <summary>
        /// クリックイベント
        /// </summary>
        /// <param name="shift">Shiftキー</param>
        /// <param name="ctrl">Ctrlキー</param>
        protected void FireClicked(bool shift, bool ctrl)
        {
            // Does nothing when no callback has been registered.
            if (null != m_clicked)
            {
                m_clicked(this, shift, ctrl);
            }
        }

        /// <summary>
        /// ドラッグイベント
        /// </summary>
        protected void FireDraged()
        {
            if (null != m_draged)
            {
                m_draged(this);
            }
        }

        /// <summary>
        /// ドロッピングイベント
        /// </summary>
        /// <param name="data">ドロップデータ</param>
        protected void FireDroped(IDataObject data)
        {
            if (null != m_droped)
            {
                m_droped(this, data);
            }
        }

        /// <summary>
        /// クリック時処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント発生オブジェクト引数</param>
        private void UserControl_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Records the press point; the move handler measures drag distance from it.
            DragStarted = true;
            DragStartPos = e.GetPosition(this);
            DragStartSelected = false;

            // An unselected control reports the click on press so it becomes selected before any
            // drag; a selected one waits until release.
            if (!Select)
            {
                bool bShift = (Keyboard.Modifiers & ModifierKeys.Shift) != 0;
                bool bCtrl  = (Keyboard.Modifiers & ModifierKeys.Control) != 0;

                FireClicked(bShift, bCtrl);
                DragStartSelected = true;
            }

            // Marked handled so child elements such as the labels don't also process the press.
            e.Handled = true;
        }

        /// <summary>
        /// クリック時処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント発生オブジェクト引数</param>
        private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Sends the click that the press held back, when the control was already selected at
            // press time.
            if (!DragStartSelected)
            {
                bool bShift = (Keyboard.Modifiers & ModifierKeys.Shift) != 0;
                bool bCtrl = (Keyboard.Modifiers & ModifierKeys.Control) != 0;

                FireClicked(bShift, bCtrl);
                e.Handled = true;
            }
        }

        /// <summary>
        /// マウスドラッグ処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント発生オブジェクト引数</param>
        private void UserControl_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            // Needs both a recorded press and a held left button, so moving the mouse without a
            // press never starts a drag.
            if (DragStarted && e.LeftButton == MouseButtonState.Pressed)
            {
                Point now = e.GetPosition(this);

                //ドラッグ開始位置から一定距離を移動しているかをチェックする。
                if (Math.Abs(now.X - DragStartPos.X) > SystemParameters.MinimumHorizontalDragDistance ||
                    Math.Abs(now.Y - DragStartPos.Y) > SystemParameters.MinimumVerticalDragDistance)
                {
                    // Cleared first so one press raises the drag callback only once.
                    DragStarted = false;

                    FireDraged();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// ドラッグオーバー処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント発生オブジェクト引数</param>
        private void UserControl_PreviewDragOver(object sender, DragEventArgs e)
        {
            IDataObject data = e.Data;
            // Only data carrying this named custom snapshot format is accepted as a copy; anything
            // else shows the no-drop cursor.
            DataFormat format = DataFormats.GetDataFormat("PC-MSU SnapData");
            if (null != data && data.GetDataPresent(format.Name))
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
        /// ドラッグポップ処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント発生オブジェクト引数</param>
        private void UserControl_PreviewDrop(object sender, DragEventArgs e)
        {
            IDataObject data = e.Data;

            // Passes the dropped data on whatever its format; the drop callback decides what to do
            // with it.
            FireDroped(data);
            e.Handled = true;
        }
    }
}
