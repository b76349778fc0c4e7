/*
 * Shows four black-level values (master, red, green, blue) from a SnapFile in four labels, and
 * lets the control be selected, compared, copied and pasted as a mini-snap panel. Setting SnfValue
 * calls Show, which reads each value from the file and formats it for its label. Export and Import
 * move the same four entries in and out as a SnapDataCB, and Import keeps an undo copy and
 * repaints the changed cells. SetBasis and CheckVariant color each cell by whether this panel is
 * the basis and whether its text differs from another panel's. The three mouse handlers share the
 * DragStarted, DragStartPos and DragStartSelected state to tell a click from a drag, and hand
 * clicks, drags and drops to the callbacks set through the Set...Callback methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Shapes;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CameraFile;
using Telririx.Common.MiniSnapIF;
using Telririx.Common.MsuConverter;

// ミニスナップ プレーンコントロール
namespace Telririx.Controls.MsuSnapFile
{
    /// <summary>
    /// msusnapblackfilecontrol.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuSnapBlackFileControl : UserControl, IMiniSnap
    {
        /// <summary>
        /// ミニスナップ
        /// </summary>
        private SnapFile m_snfValue = null;
        /// <summary>
        /// The setter re-renders all four labels at once; assigning null makes Show write an empty
        /// string into every label.
        /// </summary>
        public SnapFile SnfValue
        {
            get { return m_snfValue; }
            set
            {
                m_snfValue = value;
                this.Show();
            }
        }

        /// <summary>
        /// 選択
        /// </summary>
        private bool m_select = false;
        /// <summary>
        /// Export copies data only while this is true. The mouse-down handler also reads it to
        /// decide whether to fire the click at press time or wait until release.
        /// </summary>
        public bool Select
        {
            get { return m_select; }
            set
            {
                m_select = value;
                if (m_select)
                    rctSelect.Stroke = (System.Windows.Media.Brush)System.Windows.Application.Current.FindResource("brushSceneSelect");
                else
                    rctSelect.Stroke = null;
            }
        }

        /// <summary>
        /// 基準ミニスナップ 
        /// </summary>
        public bool Basis { get; set; }

        /// <summary>
        /// 変更マーク
        /// </summary>
        private bool m_dirty = false;
        /// <summary>
        /// Setting false resets all four cell rectangles to the normal stroke. Setting true changes
        /// no stroke here; _SetBasis reads the flag later to paint non-basis cells with
        /// brushSceneComp.
        /// </summary>
        public bool IsDirty
        {
            get { return m_dirty; }
            set
            {
                m_dirty = value;

                // リバート時の更新用
                if (m_dirty == false)
                {
                    rctMaster.Stroke = (System.Windows.Media.Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    rctRed.Stroke = (System.Windows.Media.Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    rctGreen.Stroke = (System.Windows.Media.Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    rctBlue.Stroke = (System.Windows.Media.Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
            }
        }

        /// <summary>
        /// 編集画面の編集可否
        /// </summary>
        public bool Editable
        {
            get { return true; } // 全て
        }

        public Telririx.Common.MiniSnapIF.MiniSnapId PanelId
        {
            // Import rejects any SnapDataCB whose Id differs from this value, and SetSnapData tags
            // exported data with it.
            get { return MiniSnapId.PI_SNAP_BLACK; }
        }

        public int Index
        {
            get { return m_index; }
            set { m_index = value; }
        }

        /// <summary>
        /// Stays -1 until a caller assigns an index.
        /// </summary>
        private int m_index = -1;

        /// <summary>
        /// False maps to Collapsed rather than Hidden, so a hidden panel takes no layout space;
        /// Export also refuses to copy while this is false.
        /// </summary>
        public bool Visible
        {
            get { return this.Visibility == Visibility.Visible; }
            set
            {
                if (value)
                {
                    this.Visibility = Visibility.Visible;
                }
                else
                {
                    this.Visibility = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// イベント（クリック時）
        /// </summary>
        private event ClickDelegate m_clicked = null;
        /// <summary>
        /// Plain assignment replaces any earlier handler, so at most one click callback is held at
        /// a time; the same holds for the drag and drop setters.
        /// </summary>
        public void SetClickCallback(ClickDelegate Clicked)
        {
            m_clicked = Clicked;
        }
        /// <summary>
        /// Nothing happens when no callback has been set.
        /// </summary>
        protected void FireClicked(bool shift, bool ctrl)
        {
            if (m_clicked != null)
            {
                m_clicked(this, shift, ctrl);
            }
        }

        /// <summary>
        /// イベント（ドラッグ時）
        /// </summary>
        private event DragDelegate m_draged = null;
        public void SetDragCallback(DragDelegate Draged)
        {
            m_draged = Draged;
        }
        protected void FireDraged()
        {
            if (m_draged != null)
            {
                m_draged(this);
            }
        }

        /// <summary>
        /// イベント（ドロップ時）
        /// </summary>
        private event DropDelegate m_droped = null;
        public void SetDropCallback(DropDelegate Droped)
        {
            m_droped = Droped;
        }
        protected void FireDroped(IDataObject data)
        {
            if (m_droped != null)
            {
                m_droped(this, data);
            }
        }

        /// <summary>
        /// コントロール取得
        /// </summary>
        public FrameworkElement GetControlUI()
        {
            return this;
        }

        public MsuSnapBlackFileControl()
        {
            // Creates the named labels and rectangles that Show, Select, IsDirty and SetBasis
            // write to.
            InitializeComponent();
        }

        #region IMiniSnap メンバ

        /// <summary>
        /// ドラッグ開始判別用
        /// </summary>
        private bool DragStarted
        {
            get;
            set;
        }

        /// <summary>
        /// ドラッグ開始座標
        /// </summary>
        private Point DragStartPos
        {
            get;
            set;
        }

        /// <summary>
        /// ドラッグ開始時の選択状態
        /// </summary>
        private bool DragStartSelected
        {
            get;
            set;
        }

        /// <summary>
        /// 更新
        /// </summary>
        public bool Show()
        {
            // Each of the four values follows the same pattern: a non-negative return from
            // GetAnCommandData means the entry was found. The raw short is then wrapped as a valid
            // CnaShortValue and turned into text. Master uses the master-black converter, while
            // red, green and blue use the normal paint converter. A failed lookup leaves that
            // label empty without touching the others. For example, if only the red entry exists,
            // Red shows converted text and the other three show "".
            short s16_drk_nofs_m = 0;
            if (m_snfValue != null && m_snfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MASTER_BLACK, ref s16_drk_nofs_m) >= 0)
            {
                ShortToMasterBlackPaintDataConverter converter = new ShortToMasterBlackPaintDataConverter();
                Master.Content = (string)converter.Convert(new CnaShortValue { m_valid = true, m_value = s16_drk_nofs_m }, null, null, null);
            }
            else
            {
                Master.Content = "";
            }

            short s16_drk_nofs_r = 0;
            if (m_snfValue != null && m_snfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_BLACK_R, ref s16_drk_nofs_r) >= 0)
            {
                ShortToNormalPaintDataConverter converter = new ShortToNormalPaintDataConverter();
                Red.Content = (string)converter.Convert(new CnaShortValue { m_valid = true, m_value = s16_drk_nofs_r }, null, null, null);
            }
            else
            {
                Red.Content = "";
            }

            short s16_drk_nofs_g = 0;
            if (m_snfValue != null && m_snfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_BLACK_G, ref s16_drk_nofs_g) >= 0)
            {
                ShortToNormalPaintDataConverter converter = new ShortToNormalPaintDataConverter();
                Green.Content = (string)converter.Convert(new CnaShortValue { m_valid = true, m_value = s16_drk_nofs_g }, null, null, null);
            }
            else
            {
                Green.Content = "";
            }

            short s16_drk_nofs_b = 0;
            if (m_snfValue != null && m_snfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_BLACK_B, ref s16_drk_nofs_b) >= 0)
            {
                ShortToNormalPaintDataConverter converter = new ShortToNormalPaintDataConverter();
                Blue.Content = (string)converter.Convert(new CnaShortValue { m_valid = true, m_value = s16_drk_nofs_b }, null, null, null);
            }
            else
            {
                Blue.Content = "";
            }

            // Always returns true, even when every lookup failed.
            return true;
        }

        /// <summary>
        /// エクスポート
        /// </summary>
        public SnapDataCB Export()
        {
            // Returns null when there is no file, the panel is collapsed, or it is not selected,
            // so callers must expect null.
            SnapDataCB cb_data = null;
            if (m_snfValue != null && this.Visible && this.Select)
            {
                SetSnapData(ref cb_data);
            }
            return cb_data;
        }

        /// <summary>
        /// インポート
        /// </summary>
        public bool Import(SnapDataCB cb_data, ref SnapDataCB undo_data)
        {
            // Without a file there is nothing to write into. In that case the method returns
            // before undo_data is touched.
            if (m_snfValue == null)
            {
                return false;
            }

            // cb_data is dereferenced without a null check. Data from a different panel type is
            // refused here.
            if (cb_data.Id != PanelId)
            {
                return false;
            }

            // The undo copy is taken before any value changes, so it holds the prior state. It is
            // taken even if none of the four writes below succeeds.
            SetSnapData(ref undo_data); // やり直し用退避
            // Dirty rule: a clean panel always becomes dirty, while an already dirty panel takes
            // the incoming flag. For example, a dirty panel importing data whose IsDirty is false
            // becomes clean, and its four rectangle strokes are reset.
            if (IsDirty)
                IsDirty = cb_data.IsDirty;
            else
                IsDirty = true;

            // Becomes true as soon as any one of the four values is written. A partial paste
            // therefore still counts as success.
            bool result = false;

            // 各データ抽出
            {

                short s16_drk_nofs_m = 0;
                // The four values are handled independently, and one missing from cb_data is
                // simply skipped. After each successful write, SetBasis repaints that cell with
                // the current Basis flag, using index 0 for master through 3 for blue. Because
                // IsDirty was updated above, a non-basis cell then gets the brushSceneComp stroke
                // whenever the panel is dirty.
                if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MASTER_BLACK, ref s16_drk_nofs_m) >= 0)
                {
                    // ミニスナップに値設定
                    if (m_snfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MASTER_BLACK, s16_drk_nofs_m) >= 0)
                    {
                        result = true;

                        // 選択時反映
                        this.SetBasis(this.Basis, 0);
                    }
                }

                short s16_drk_nofs_r = 0;
                if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_BLACK_R, ref s16_drk_nofs_r) >= 0)
                {
                    // ミニスナップに値設定
                    if (m_snfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_BLACK_R, s16_drk_nofs_r) >= 0)
                    {
                        result = true;

                        // 選択時反映
                        this.SetBasis(this.Basis, 1);
                    }
                }

                short s16_drk_nofs_g = 0;
                if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_BLACK_G, ref s16_drk_nofs_g) >= 0)
                {
                    // ミニスナップに値設定
                    if (m_snfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_BLACK_G, s16_drk_nofs_g) >= 0)
                    {
                        result = true;

                        // 選択時反映
                        this.SetBasis(this.Basis, 2);
                    }
                }

                short s16_drk_nofs_b = 0;
                if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_BLACK_B, ref s16_drk_nofs_b) >= 0)
                {
                    // ミニスナップに値設定
                    if (m_snfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_BLACK_B, s16_drk_nofs_b) >= 0)
                    {
                        result = true;

                        // 選択時反映
                        this.SetBasis(this.Basis, 3);
                    }
                }
            }

            // Labels are re-read from m_snfValue only when at least one value changed.
            if (result)
            {
                Show();
            }
            return result;
        }


        /// <summary>
        /// 基準ミニスナップ
        /// </summary>
        public bool SetBasis(bool isBasis, int index)
        {
            // Basis is stored even when the index is out of range and false is returned.
            this.Basis = isBasis;

            // The index mapping used here, by Import and by CheckVariant is 0 master, 1 red, 2
            // green, 3 blue.
            if (index == 0)
            {
                _SetBasis(isBasis, Master, rctMaster);
            }
            else if (index == 1)
            {
                _SetBasis(isBasis, Red, rctRed);
            }
            else if (index == 2)
            {
                _SetBasis(isBasis, Green, rctGreen);
            }
            else if (index == 3)
            {
                _SetBasis(isBasis, Blue, rctBlue);
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Dispatcher.Invoke runs the brush changes synchronously on the control's UI thread. The
        /// basis branch sets stroke, background and foreground. The other branch leaves the
        /// foreground alone, since CheckVariant decides it.
        /// </summary>
        private void _SetBasis(bool isBasis, Label lbl, Rectangle rct)
        {
            if (isBasis)
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                    rct.Stroke = (System.Windows.Media.Brush)Application.Current.FindResource("brushSceneComp");

                    lbl.Background = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
                    lbl.Foreground = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                }));
            }
            else
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                    if (this.IsDirty)
                        rct.Stroke = (System.Windows.Media.Brush)Application.Current.FindResource("brushSceneComp");
                    else
                        rct.Stroke = (System.Windows.Media.Brush)Application.Current.FindResource("brushSceneNormalCellBg");

                    lbl.Background = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }));
            }
        }

        /// <summary>
        /// 基準ミニスナップ以外との違いをチェックして変更色設定
        /// </summary>
        public bool CheckVariant(IMiniSnap ctrl, int index)
        {
            // The cast throws InvalidCastException if ctrl is another IMiniSnap type. A null ctrl
            // passes through as c == null, which resets this cell's foreground to normal.
            MsuSnapBlackFileControl c = (MsuSnapBlackFileControl)ctrl;

            if (index == 0)
            {
                _CheckVariant(c != null ? c.Master : null, this.Master);
                return true;
            }
            else if (index == 1)
            {
                _CheckVariant(c != null ? c.Red : null, this.Red);
                return true;
            }
            else if (index == 2)
            {
                _CheckVariant(c != null ? c.Green : null, this.Green);
                return true;
            }
            else if (index == 3)
            {
                _CheckVariant(c != null ? c.Blue : null, this.Blue);
                return true;
            }

            // Any other index paints nothing and reports false.
            return false;
        }

        /// <summary>
        /// The basis panel is never recolored. Passing this same panel compares a label with itself
        /// and leaves it unchanged. Otherwise the displayed strings are compared, not the raw
        /// shorts, so two values that format to the same text count as equal. For example, "+10"
        /// against "+10" gives brushForeground, while a differing string gives brushVariant.
        /// </summary>
        private void _CheckVariant(Label basisLbl, Label thisLbl)
        {
            if (this.Basis)
            {
                return;
            }

            if (basisLbl != null)
            {
                if (basisLbl != thisLbl)
                {
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        if ((string)basisLbl.Content != (string)thisLbl.Content)
                        {
                            thisLbl.Foreground = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                        }
                        else
                        {
                            thisLbl.Foreground = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushForeground");
                        }
                    }));
                }
            }
            else
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                    thisLbl.Foreground = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("brushForeground");
                }));
            }
        }

        #endregion


        #region プライベート メソッド

        /// <summary>
        /// SnapFile → SnapData 変換
        /// </summary>
        private void SetSnapData(ref SnapDataCB cb_data)
        {
            // Collects up to four entries in the fixed order master, red, green, blue. Entries not
            // found are left out, so the array can hold anywhere from zero to four items.
            // m_snfValue must not be null; Export and Import check this before calling.
            List<SnapData> lstSnapData = new List<SnapData>();

            SnapData snapData = null;
            {
                // The same snapData ref variable is reused for every lookup. Each found entry is
                // passed to the SnapData constructor before it is added to the list.
                if (m_snfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MASTER_BLACK, ref snapData) >= 0)
                {
                    lstSnapData.Add(new SnapData(snapData));
                }

                if (m_snfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_BLACK_R, ref snapData) >= 0)
                {
                    lstSnapData.Add(new SnapData(snapData));
                }

                if (m_snfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_BLACK_G, ref snapData) >= 0)
                {
                    lstSnapData.Add(new SnapData(snapData));
                }

                if (m_snfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_BLACK_B, ref snapData) >= 0)
                {
                    lstSnapData.Add(new SnapData(snapData));
                }
            }
            cb_data = new SnapDataCB(PanelId, lstSnapData.ToArray());

            // Carrying the dirty flag lets Import on the receiving panel apply its dirty rule.
            cb_data.IsDirty = IsDirty;
        }

        /// <summary>
        /// 左マウスダウン
        /// </summary>
        private void UserControl_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Press handling: an unselected panel fires its click at once and sets
            // DragStartSelected, so the release does not fire a second click. On an already
            // selected panel the click is left for the release, so a drag can start from a
            // selected group without the press changing the selection first.
            DragStarted = true;                             // ドラッグ条件開始
            DragStartPos = e.GetPosition(this);             // ドラッグ開始座標
            DragStartSelected = false;                      // 未選択コントロール上を開始点とした場合ドラッグ開始後マウスアップで選択処理する

            // 未選択選択中コントロール上でマウスダウン時は即座に選択発行
            if (!Select)
            {
                bool bShift = (Keyboard.Modifiers & ModifierKeys.Shift) != 0; // シフト有無
                bool bCtrl = (Keyboard.Modifiers & ModifierKeys.Control) != 0;// コントロール有無

                FireClicked(bShift, bCtrl);

                DragStartSelected = true;
            }

            // Marking the press handled keeps the labels and rectangles inside the control from
            // receiving it.
            e.Handled = true;
        }

        /// <summary>
        /// マウスアップ
        /// </summary>
        private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // ドラッグ開始が選択と別の場合は未選択のコントロール上をドラッグ開始としているので選択/非選択の判定を行う
            if (DragStartSelected == false)
            {
                // Only a press that began on an already selected panel reaches this click.
                // Releases after an immediate press-time click are left unhandled.
                bool bShift = (Keyboard.Modifiers & ModifierKeys.Shift) != 0; // シフト有無
                bool bCtrl = (Keyboard.Modifiers & ModifierKeys.Control) != 0;// コントロール有無

                FireClicked(bShift, bCtrl);

                e.Handled = true;
            }
        }

        /// <summary>
        /// マウスムーブ
        /// </summary>
        private void UserControl_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            // ドラッグ処理なら
            if (DragStarted && e.LeftButton == MouseButtonState.Pressed)
            {
                // The drag starts once the pointer moves past the system minimum drag distance on
                // either axis. Clearing DragStarted limits this to one drag callback per press,
                // until the next mouse down sets it again.
                Point curPoint = e.GetPosition(this);

                // 最小ドラッグサイズを超えれば
                if ((Math.Abs(curPoint.X - DragStartPos.X) > SystemParameters.MinimumHorizontalDragDistance) ||
                    (Math.Abs(curPoint.Y - DragStartPos.Y) > SystemParameters.MinimumVerticalDragDistance))
                {
                    DragStarted = false;                                        // ドラッグ開始飲み
                    FireDraged();                                               // ドラッグ開始イベント発行
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// ドラッグオーバー
        /// </summary>
        private void UserControl_PreviewDragOver(object sender, DragEventArgs e)
        {
            IDataObject dtOBJ = e.Data;
            // Only data carrying the "PC-MSU SnapData" format is offered the Copy effect, and
            // anything else shows None. The payload's panel Id is not checked here; Import checks
            // it.
            DataFormat format = DataFormats.GetDataFormat("PC-MSU SnapData");

            if (dtOBJ != null && dtOBJ.GetDataPresent(format.Name))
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
        private void UserControl_PreviewDrop(object sender, DragEventArgs e)
        {
            IDataObject dtOBJ = e.Data;
            // The drop is forwarded whatever its format, and the drop callback decides what to do
            // with the data.
            FireDroped(dtOBJ);
            e.Handled = true;
        }

        #endregion

    }
}
