/*
 * A WPF panel that shows and edits three optical filter settings held in a snap file: the ND
 * filter switch, the CC filter switch and bit BIT_FIL_5600 of function switch 05. Assigning
 * SnfValue redraws the labels through Show, which looks up each setting in the mask group first
 * and then in the absolute group. Export packs the three raw commands into a SnapDataCB, and
 * Import writes such a block back into SnfValue, saving the prior commands for undo. SetBasis and
 * CheckVariant colour the cells so a compared panel stands out against a basis panel. Mouse and
 * drag handlers pass clicks, drags and drops to the callbacks the owner registers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Telririx.Common.CameraFile;
using Telririx.Common.MiniSnapIF;
using Telririx.Common.MsuConverter;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Controls.MsuSnapFile {
    /// <summary>
    /// MsuSnapOpticalFilterFileControl.xaml の相互作用ロジック
    /// </summary>

    //----------------------------------------------------------------
    // Snapファイルパース用 UserControl
    //----------------------------------------------------------------
    //
    public partial class MsuSnapOpticalFilterFileControl : UserControl, IMiniSnap {

        #region コマンド定数

        // ビット
        private const byte BIT_FIL_5600 = 2;

        #endregion

        #region スナップファイル 構造体
        
        // スナップ 光学フィルタ データインスタンス
        private SnapFile m_snfValue = null;

        // 構造体値取得/設定
        public SnapFile SnfValue {
            get {
                return m_snfValue;
            }
            set {
                // The setter redraws at once; assigning null makes Show blank all three labels.
                m_snfValue = value;
                Show();
            }
        }

        #endregion

        //----------------------------------------------------------------
        // コンストラクタ
        //----------------------------------------------------------------
        //
        public MsuSnapOpticalFilterFileControl() {
            InitializeComponent();
        }



        //----------------------------------------------------------------
        // Snap
        //----------------------------------------------------------------
        #region

        //-------------------------------------
        // 表示
        //-------------------------------------
        #region

        //表示/非表示 設定
        public bool Visible
        {
            get {
                // Only Visibility.Visible counts as visible, so a Hidden control reads false; the
                // setter uses Collapsed so a hidden panel also gives up its layout space.
                return this.Visibility == Visibility.Visible;
            }
            set {
                if (value) {
                    this.Visibility = Visibility.Visible;
                }
                else {
                    this.Visibility = Visibility.Collapsed;
                } 
            }
        }

        // 表示
        public bool Show() {
            {
                // Each block below tries CHU_SWITCH_WITH_MASK first; the || short-circuits, so the
                // CHU_SWITCH_ABS lookup runs only when the mask lookup returns a negative result.
                byte getValue1 = 0;
                byte getValue2 = 0;
                if (SnfValue != null) {
                    if (SnfValue.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FILTER_1_ND, ref getValue1, ref getValue2) >= 0
                        || SnfValue.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FILTER_1_ND, ref getValue1, ref getValue2) >= 0) {
                        ByteToNdFilterConverter cnv = new ByteToNdFilterConverter();
                        // The raw byte is wrapped as a valid CnaByteValue so the converter formats
                        // it, and the converter's result is cast to string for the label.
                        FilterNd.Content = (string)cnv.Convert(new CnaByteValue { m_valid = true, m_value = getValue1 }, null, null, null);
                    } else {
                        // An empty label means the command exists in neither group; CheckVariant
                        // compares label text, so two empty cells count as equal.
                        FilterNd.Content = "";
                    }
                }
                else {
                    FilterNd.Content = "";
                }
            }
            {
                byte getValue1 = 0;
                byte getValue2 = 0;
                if (SnfValue != null) {
                    if (SnfValue.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FILTER_2_CC, ref getValue1, ref getValue2) >= 0
                        || SnfValue.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FILTER_2_CC, ref getValue1, ref getValue2) >= 0) {
                        ByteToCcFilterConverter cnv = new ByteToCcFilterConverter();
                        FilterCc.Content = (string)cnv.Convert(new CnaByteValue { m_valid = true, m_value = getValue1 }, null, null, null);
                    } else {
                        FilterCc.Content = "";
                    }
                }
                else {
                    FilterCc.Content = "";
                }
            }
            {
                Boolean getValue1 = false;
                if (SnfValue != null) {
                    if (SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_05, BIT_FIL_5600, ref getValue1) >= 0
                        || SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_05, BIT_FIL_5600, ref getValue1) >= 0) {
                        // The flag is shown as ON or OFF text, which is also what CheckVariant
                        // compares.
                        if (getValue1) {
                            Filter5600k.Content = "ON";
                        } else {
                            Filter5600k.Content = "OFF";
                        }
                    } else {
                        Filter5600k.Content = "";
                    }
                }
                else {
                    Filter5600k.Content = "";
                }
            }
            // Always returns true, whether or not any value was found.
            return true;
        }

        public bool Select {
            get {
                return m_select;
            }
            set {
                // A selected panel gets the brushSceneSelect outline and a deselected one gets no
                // outline; FindResource throws if the resource key is missing.
                m_select = value;
                if (m_select)
                {
                    rctSelect.Stroke = (System.Windows.Media.Brush)Application.Current.FindResource("brushSceneSelect");
                }
                else
                { 
                    rctSelect.Stroke = null;
                } 
            }
        }

        public bool Basis
        {
            // Plain flag for the whole panel: SetBasis writes it, and _CheckVariant reads it so
            // that the basis panel never recolours itself.
            get;
            set;
        }

        public bool IsDirty
        {
            get {
                return m_dirty;
            }
            set {
                // Clearing the dirty flag resets all three cell outlines to the normal brush;
                // setting it leaves the outlines alone, and _SetBasis later picks the comp outline
                // while dirty.
                m_dirty = value;
                if (!m_dirty) {
                    rctFilterNd.Stroke = (System.Windows.Media.Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    rctFilterCc.Stroke = (System.Windows.Media.Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    rctFilter5600k.Stroke = (System.Windows.Media.Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
            }
        }

        public bool Editable
        {
            get {
                // The panel always reports itself as editable.
                return true;
            }
        }

        #endregion

        //-------------------------------------
        // 状態取得
        //-------------------------------------
        #region

        //パネルID  取得
        public MiniSnapId PanelId
        {
            get {
                // Fixed panel type: Export stamps it on outgoing blocks and Import refuses blocks
                // carrying any other Id.
                return MiniSnapId.PI_SNAP_OPTICAL_FILTER;
            }
        }

        //インデックス  取得/設定
        private int m_index = -1;
        /// <summary>
        /// Stored and returned unchanged, with -1 until set; nothing in this class reads it.
        /// </summary>
        public int Index {
            get {
                return m_index;
            }
            set {
                m_index = value;
            }
        }

        #endregion

        //-------------------------------------
        // UIへの登録
        //-------------------------------------
        #region


        /// <summary>
        /// 表示コントロールを取得する
        /// </summary>
        /// <returns>表示コントロール</returns>
        public FrameworkElement GetControlUI() {
            return this;
        }

        /// <summary>
        /// 選択されたときのコールバック登録
        /// </summary>
        public void SetClickCallback(ClickDelegate Clicked) {
            // Assigning the private event field replaces any earlier handler, so only the last
            // registered callback is called.
            m_clicked = Clicked;
        }

        /// <summary>
        /// ドラッグ開始されたときのコールバック登録
        /// </summary>
        public void SetDragCallback(DragDelegate Draged) {
            m_draged = Draged;
        }

        /// <summary>
        /// ドロップされたときのコールバック登録
        /// </summary>
        public void SetDropCallback(DropDelegate Droped) {
            m_droped = Droped;
        }

        #endregion

        //データ出力
        public SnapDataCB Export() {
            // Returns null unless a snap file is loaded and the panel is both visible and
            // selected, so callers must handle null.
            SnapDataCB cb = null;

            if ((SnfValue != null) && Visible && Select) {
                 SetSnapData(ref cb);
            }

            return cb;
        }

        //データ作成
        private void SetSnapData(ref SnapDataCB cb_data) {
            // Precondition: SnfValue is not null, which Export and Import check before calling.
            // For each address the whole command found (mask group first, then absolute) is added,
            // and missing commands are left out, so the array holds zero to three entries.
            List<SnapData> list = new List<SnapData>();
            SnapData data = null;

            if (SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FILTER_1_ND, ref data) >= 0
                || SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FILTER_1_ND, ref data) >= 0) {
                list.Add(new SnapData(data));
            }
            if (SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FILTER_2_CC, ref data) >= 0
                || SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FILTER_2_CC, ref data) >= 0) {
                list.Add(new SnapData(data));
            }
            if (SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_05, ref data) >= 0
                || SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_05, ref data) >= 0) {
                list.Add(new SnapData(data));
            }

            // The block carries this panel's Id and its current dirty flag, which Import on the
            // receiving panel uses to merge dirty state.
            cb_data = new SnapDataCB(PanelId, list.ToArray());
            cb_data.IsDirty = IsDirty;
        }

        //データ取り込み
        public Boolean Import(SnapDataCB cb_data, ref SnapDataCB undo_data) {

            // Without a loaded snap file nothing is imported and undo_data is left as passed in.
            if (SnfValue == null) {
                return false;
            }

            // A block from another panel type is refused before undo_data is filled.
            if (cb_data.Id != PanelId) {
                return false;
            }

            // 変更前状態を待避
            SetSnapData(ref undo_data);

            // Dirty状態を反映
            IsDirty = IsDirty ? cb_data.IsDirty : true;

            // By here the dirty merge has run: a clean panel always becomes dirty, while a dirty
            // panel takes the block's flag, e.g. a dirty panel importing a clean block ends clean
            // and gets normal outlines. bRet turns true if at least one of the three settings is
            // written.
            Boolean bRet = false;

            // データを移す
            {
                byte getValue1 = 0;
                byte getValue2 = 0;
                if (cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FILTER_1_ND, ref getValue1, ref getValue2) >= 0
                    || cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FILTER_1_ND, ref getValue1, ref getValue2) >= 0) {
                    // The write uses the same mask-then-absolute order as the read; a setting that
                    // SnfValue holds in neither group is skipped without error. SetBasis reapplies
                    // the panel's current basis state to the ND cell so its outline reflects the
                    // new dirty state.
                    if (SnfValue.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FILTER_1_ND, getValue1, getValue2) >= 0
                        || SnfValue.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FILTER_1_ND, getValue1, getValue2) >= 0) {
                        bRet = true;
                        SetBasis(Basis, 0);
                    }
                }
            }

            {
                byte getValue1 = 0;
                byte getValue2 = 0;
                if (cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FILTER_2_CC, ref getValue1, ref getValue2) >= 0
                    || cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FILTER_2_CC, ref getValue1, ref getValue2) >= 0) {
                    if (SnfValue.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FILTER_2_CC, getValue1, getValue2) >= 0
                        || SnfValue.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FILTER_2_CC, getValue1, getValue2) >= 0) {
                        bRet = true;
                        // Same as the ND step, for the CC cell (index 1).
                        SetBasis(Basis, 1);
                    }
                }
            }
            {
                Boolean getValue1 = false;
                // Only this one bit is read from the block and written to the same bit in
                // SnfValue.
                if (cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_05, BIT_FIL_5600, ref getValue1) >= 0
                    || cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_05, BIT_FIL_5600, ref getValue1) >= 0) {
                    if (SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_05, BIT_FIL_5600, getValue1) >= 0
                        || SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_05, BIT_FIL_5600, getValue1) >= 0) {
                        bRet = true;
                        // Same restyling, for the 5600K cell (index 2).
                        SetBasis(Basis, 2);
                    }
                }
            }

            if (bRet) {
                // Labels are redrawn only when something was written; a block that matched nothing
                // leaves the display as it was.
                Show();
            }

            return bRet;
        }

        /// <summary>
        /// Sets Basis for the whole panel even though only one cell is restyled; index 0 is ND, 1
        /// is CC, 2 is 5600K, and any other index returns false after Basis is already changed.
        /// </summary>
        public Boolean SetBasis(Boolean isBasis, int index) {
            Basis = isBasis;
            if (index == 0) {
                _SetBasis(isBasis, FilterNd, rctFilterNd);
                return true;
            } else if (index == 1) {
                _SetBasis(isBasis, FilterCc, rctFilterCc);
                return true;
            } else if (index == 2) {
                _SetBasis(isBasis, Filter5600k, rctFilter5600k);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Dispatcher.Invoke runs the styling synchronously on the UI thread, so this can be called
        /// from another thread. The basis style sets outline, background and foreground; the
        /// compared style sets outline and background only, leaving the foreground to
        /// _CheckVariant.
        /// </summary>
        private void _SetBasis(Boolean isBasis, Label lbl, System.Windows.Shapes.Rectangle rct) {
            if (isBasis == true) {
                // 基準値
                Dispatcher.Invoke(() => {
                    rct.Stroke = (System.Windows.Media.Brush)Application.Current.FindResource("brushSceneComp");
                    lbl.Background = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
                    lbl.Foreground = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                });
            } else {
                // 比較値
                Dispatcher.Invoke(() => {
                    if (IsDirty) {
                        rct.Stroke = (System.Windows.Media.Brush)Application.Current.FindResource("brushSceneComp");
                    } else {
                        rct.Stroke = (System.Windows.Media.Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    }
                    lbl.Background = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }); 
            }
        }

        /// <summary>
        /// 比較パネルとの値の違いを強調表示する。
        /// </summary>
        /// <param name="ctrl">比較パネル。比較対象値はここから取る。</param>
        /// <param name="index">0以上3未満。</param>
        public Boolean CheckVariant(IMiniSnap ctrl, int index) {
            // The cast throws InvalidCastException for any other IMiniSnap type; a null ctrl casts
            // to null, and the ?. then passes null labels so the foreground is reset.
            var cb = (MsuSnapOpticalFilterFileControl)ctrl;

            if (index == 0) {
                _CheckVariant(cb?.FilterNd, FilterNd);
                return true;
            } else if (index == 1) {
                _CheckVariant(cb?.FilterCc, FilterCc);
                return true;
            } else if (index == 2) {
                _CheckVariant(cb?.Filter5600k, Filter5600k);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The basis panel keeps its basis foreground set by _SetBasis.
        /// </summary>
        private void _CheckVariant(Label basisLbl, Label thisLbl) {
            if (Basis) {
                return;
            }

            if (basisLbl != null) {
                // Comparing a panel with itself passes the same label twice and changes nothing.
                if (basisLbl != thisLbl) {
                    Dispatcher.Invoke(() => {
                        // Compares the shown text, e.g. basis "ON" against this "OFF" gives the
                        // variant brush, while "" against "" gives the normal foreground.
                        if ((string)basisLbl.Content != (string)thisLbl.Content) {
                            thisLbl.Foreground = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                        } else {
                            thisLbl.Foreground = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushForeground");
                        }
                    });
                }
            } else {
                Dispatcher.Invoke(() => {
                    thisLbl.Foreground = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushForeground");
                });
            }
        }


        #endregion
        //----------------------------------------------------------------
        #region コントロール側の Window
         // 選択時に発行するイベント関連

        /// <summary>
        /// クリックされたときのイベント
        /// </summary>
        private event ClickDelegate m_clicked;
        /// <summary>
        /// Passes this panel and the modifier-key states to the owner; does nothing when no
        /// callback is registered.
        /// </summary>
        protected void FireClicked(bool shift, bool ctrl) {
            if (m_clicked != null) {
                m_clicked(this, shift, ctrl);
            }
        }

        /// ドラッグされたときのイベント登録
        private event DragDelegate m_draged;
        /// <summary>
        /// Raised at most once per button press, because the move handler clears DragStarted before
        /// calling it.
        /// </summary>
        protected void FireDraged() {
            if (m_draged != null) {
                m_draged(this);
            }
        }
        
        /// ドロップされたときのイベント登録
        private event DropDelegate m_droped;
        /// <summary>
        /// Forwards the dropped data as received; the format is checked only in the drag-over
        /// handler.
        /// </summary>
        protected void FireDroped(IDataObject data) {
            if (m_droped != null) {
                m_droped(this, data);
            }
        }

        //----------------------------------------------
        // 選択
        //----------------------------------------------
        #region

        private Boolean m_select = false;   // 選択状態のときに真

        // 素子ドラッグ開始中
        private Boolean DragStarted {
            // Set on every left press and cleared once a drag is raised, so a single press cannot
            // raise a second drag.
            get;
            set;
        }
        // 素子ドラッグ開始位置
        private System.Windows.Point DragStartPos {
            get;
            set;
        }

        // ドラッグ開始時点での選択状態
        private Boolean DragStartSelected
        {
            get;
            set;
        }

        /// <summary>
        /// Backing field for IsDirty; false until an Import or the owner sets it.
        /// </summary>
        private Boolean m_dirty = false;

        #endregion
        //----------------------------------------------


        //マウスボタンを押したときの処理
        private void UserControl_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {

            // ドラッグ開始
            DragStarted = true;
            // ドラッグ開始位置
            DragStartPos = e.GetPosition(this);

            // Records whether this press already raised the click, so that the release does not
            // raise a second one. Trace: on an unselected panel the press clicks and sets true,
            // and the release does nothing; on a selected panel the press does nothing and the
            // release clicks, e.g. with Ctrl held.
            DragStartSelected = false;
            // 選択されていないときに左ボタンを押したら選択
            if (Select != true) {
                bool shift = (Keyboard.Modifiers & ModifierKeys.Shift) != ModifierKeys.None;
                bool ctrl = (Keyboard.Modifiers & ModifierKeys.Control) != ModifierKeys.None;

                //選択イベント発行
                FireClicked(shift, ctrl);
                DragStartSelected = true;
            }
            // Marking the press handled keeps child controls from acting on it.
            e.Handled = true;
        }

        //マウスボタンを上げたときの処理
        private void UserControl_PreviewMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            // Runs only when the press did not click, so each press and release pair raises
            // exactly one click.
            if (DragStartSelected == false) {
                bool shift = (Keyboard.Modifiers & ModifierKeys.Shift) != ModifierKeys.None;
                bool ctrl = (Keyboard.Modifiers & ModifierKeys.Control) != ModifierKeys.None;

                //選択イベント発行
                FireClicked(shift, ctrl);
                e.Handled = true;
            }
        }

        //マウス移動したときの処理
        private void UserControl_PreviewMouseMove(object sender, System.Windows.Input.MouseEventArgs e) {

            // ドラッグ開始状態で移動したらドラッグしている
            if (DragStarted && e.LeftButton == MouseButtonState.Pressed) {

                // ドラッグ開始位置から移動位置
                System.Windows.Point dragEndPos = e.GetPosition(this);
                // A drag starts once the pointer moves beyond the system drag distance on either
                // axis; moving a few pixels inside it still counts as a click.
                if (Math.Abs(dragEndPos.X - DragStartPos.X) > SystemParameters.MinimumHorizontalDragDistance ||
                    Math.Abs(dragEndPos.Y - DragStartPos.Y) > SystemParameters.MinimumVerticalDragDistance) {
                    DragStarted = false;

                    //ドラッグイベント発行
                    FireDraged();
                    e.Handled = true;
                }
            }
        }

        //ドラッグ中に上を通過したときの処理
        private void UserControl_PreviewDragOver(object sender, DragEventArgs e) {
            IDataObject data = e.Data;
            // Only data offered in the "PC-MSU SnapData" format shows the copy cursor; anything
            // else, including null data, shows no-drop.
            DataFormat format = DataFormats.GetDataFormat("PC-MSU SnapData");
            if (data != null && data.GetDataPresent(format.Name)) {
                e.Effects = DragDropEffects.Copy;
                e.Handled = true;
            }
            else {
                e.Effects = DragDropEffects.None;
                e.Handled = true;
            }
        }

        //ドロップを受けたときの処理
        private void UserControl_PreviewDrop(object sender, DragEventArgs e) {
            //ドロップイベント発行
            IDataObject data = e.Data;
            // The drop is passed on even without the expected format, so the receiving callback
            // must check the data itself.
            FireDroped(data);
            e.Handled = true;
        }

        #endregion
    }
}
