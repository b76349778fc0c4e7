/*
 * A WPF user control that shows and edits three camera settings held in a loaded snap file: a
 * switch bit shown as ON/OFF in the MonoColor label, and analog commands 7 and 8 shown in the
 * Saturation and Hue labels. Assigning SnfValue redraws the labels through Show. Export and Import
 * move the same three commands to and from a SnapDataCB record, and Import saves the current
 * values as undo data before writing. SetBasis and CheckVariant recolor the cells so that one
 * control marked as the basis can be compared with others. Mouse and drag preview handlers turn
 * presses, drags and drops into the callbacks registered through the Set...Callback methods.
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
using Telririx.Common.MsuConverter;
using Telririx.Common.MiniSnapIF;
using Telririx.Common.CameraFile;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Controls.MsuSnapFile
{
    /// <summary>
    /// MsuSnapMonoColor.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuSnapMonoColorFileControl : UserControl, IMiniSnap
    {
        #region フィールド
        /// <summary>
        /// Starts at -1 and is only stored and returned through Index; nothing in this control
        /// reads it.
        /// </summary>
        private int m_index = -1;                                   //表示位置インデックス
        /// <summary>
        /// Null means nothing is loaded: Show blanks all three labels, Export returns null and
        /// Import returns false.
        /// </summary>
        private Telririx.Common.CameraFile.SnapFile m_snfValue = null;   //読み込んだスナップファイルのデータ
        /// <summary>
        /// Backing field for Select; the setter also redraws the rctSelect border.
        /// </summary>
        private bool m_select = false;
        /// <summary>
        /// Backing field for IsDirty; clearing it resets the three cell borders.
        /// </summary>
        private bool m_dirty = false;
        #endregion

        #region クリックデリゲート
        /// <summary>
        /// Holds a single handler, because SetClickCallback assigns to the field instead of adding
        /// to it.
        /// </summary>
        private event Telririx.Common.MiniSnapIF.ClickDelegate m_clicked;
        #endregion

        #region ドラッグデリゲート
        private event Telririx.Common.MiniSnapIF.DragDelegate m_draged;
        #endregion

        #region ドロップデリゲート
        private event Telririx.Common.MiniSnapIF.DropDelegate m_droped;
        #endregion

        #region 自分のドラッグ操作
        /// <summary>
        /// Set on left-button down and cleared once a drag fires, so one press raises FireDraged at
        /// most once.
        /// </summary>
        private bool DragStarted
        {
            get;
            set;
        }
        private Point DragStartPos
        {
            get;
            set;
        }
        /// <summary>
        /// True when the press itself fired the click because the control was unselected, so the
        /// button-up handler does not fire a second click.
        /// </summary>
        private bool DragStartSelected
        {
            get;
            set;
        }
        #endregion

        #region プロパティ
        public MiniSnapId PanelId
        {
            get
            {
                return MiniSnapId.PI_SNAP_MONO_COLOR;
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
        public Telririx.Common.CameraFile.SnapFile SnfValue
        {
            get
            {
                return m_snfValue;
            }
            set
            {
                m_snfValue = value;
                // Runs on every assignment, including null, which clears all three labels.
                Show();
            }
        }
        public bool Visible
        {
            get
            {
                // Both Hidden and Collapsed read as not visible.
                return this.Visibility == System.Windows.Visibility.Visible;
            }
            set
            {
                if (value == true)
                {
                    this.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    // Collapsed rather than Hidden, so a hidden control also gives up its layout
                    // space.
                    this.Visibility = System.Windows.Visibility.Collapsed;
                }
            }
        }
        public bool Select
        {
            get
            {
                return m_select;
            }
            set
            {
                m_select = value;
                // Only the outer selection rectangle changes; the cell colors are left as they
                // are.
                if (m_select == true)
                {
                    this.rctSelect.Stroke = (Brush)Application.Current.FindResource("brushSceneSelect");
                }
                else
                {
                    this.rctSelect.Stroke = null;
                }
            }
        }
        /// <summary>
        /// A single flag for the whole control, written by SetBasis; while it is true,
        /// _CheckVariant leaves the label text colors alone.
        /// </summary>
        public bool Basis
        {
            get;
            set;
        }
        public bool IsDirty
        {
            get
            {
                return m_dirty;
            }
            set
            {
                m_dirty = value;
                // Only clearing the flag touches the borders; setting it to true leaves them, and
                // _SetBasis draws the brushSceneComp border for dirty cells instead.
                if (m_dirty == false)
                {
                    this.rctMonoColor.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    this.rctSaturation.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    this.rctHue.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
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
        #endregion

        #region 登録処理
        /// <summary>
        /// クリック登録
        /// </summary>
        /// <param name="Clicked">クリック時に呼び出す関数</param>
        public void SetClickCallback(Telririx.Common.MiniSnapIF.ClickDelegate Clicked)
        {
            // Passing null unregisters the click callback.
            m_clicked = Clicked;
        }

        /// <summary>
        /// ドラッグ登録
        /// </summary>
        /// <param name="Draged">ドラッグ時に呼び出す関数</param>
        public void SetDragCallback(Telririx.Common.MiniSnapIF.DragDelegate Draged)
        {
            m_draged = Draged;
        }

        /// <summary>
        /// ドロップ登録
        /// </summary>
        /// <param name="Droped">ドロップ時に呼び出す関数</param>
        public void SetDropCallback(Telririx.Common.MiniSnapIF.DropDelegate Droped)
        {
            m_droped = Droped;
        }
        #endregion

        #region UI取得
        /// <summary>
        /// コントロールのUIオブジェクトを取得する
        /// </summary>
        /// <returns></returns>
        public FrameworkElement GetControlUI()
        {
            return this;
        }
        #endregion

        #region 表示
        public bool Show()
        {
            // The switch is looked up in the masked switch group first and in the absolute group
            // only if that call returns a negative value; any non-negative return counts as found,
            // and bit 2 of function 01 selects "ON" or "OFF".
            bool FlagIsOn = false;
            if ((SnfValue != null) &&
                ((SnfValue.GetBitCommandData((byte)CommandGroups.CCU_SWITCH_WITH_MASK, (byte)CCU_SW_Address.CCU_SW_FUNCTION_01, 2, ref FlagIsOn) >= 0) ||
                 (SnfValue.GetBitCommandData((byte)CommandGroups.CCU_SWITCH_ABS, (byte)CCU_SW_Address.CCU_SW_FUNCTION_01, 2, ref FlagIsOn) >= 0)))
            {
                if (FlagIsOn == true)
                {
                    MonoColor.Content = "ON";
                }
                else
                {
                    MonoColor.Content = "OFF";
                }
            }
            else
            {
                MonoColor.Content = "";
            }

            // Each analog value is wrapped as a valid CnaShortValue and formatted by its own
            // converter; if the command is missing, the label is left empty.
            short sValue = 0;
            if ((SnfValue != null) && (SnfValue.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 7, ref sValue) >= 0))
            {
                ShortToNormalPaintDataConverter cnvs = new ShortToNormalPaintDataConverter();
                Saturation.Content = (string)cnvs.Convert(new Telririx.Common.CnaClassLibrary.CnaShortValue() { m_valid = true, m_value = sValue }, null, null, null);
            }
            else
            {
                Saturation.Content = "";
            }
            if ((SnfValue != null) && (SnfValue.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 8, ref sValue) >= 0))
            {
                // Command 8 uses a different converter from command 7, so the two labels format
                // the same raw short differently.
                ShortToAbsPPhasePaintDataConverter cnvs = new ShortToAbsPPhasePaintDataConverter();
                Hue.Content = (string)cnvs.Convert(new Telririx.Common.CnaClassLibrary.CnaShortValue() { m_valid = true, m_value = sValue }, null, null, null);
            }
            else
            {
                Hue.Content = "";
            }
            // Always returns true, whether or not anything was found.
            return (true);
        }
        #endregion

        #region エクスポート
        /// <summary>
        /// 選ばれている場合コマンドデータを作成する
        /// </summary>
        /// <returns>作成されたデータ</returns>
        public SnapDataCB Export()
        {
            SnapDataCB data = null;
            // Returns null unless a file is loaded and the control is both visible and selected;
            // otherwise it returns one record tagged with this control's PanelId.
            if ((SnfValue != null) && (Visible == true))
            {
                if (Select == true)
                {
                    SetSnapData(ref data);
                }
            }
            return (data);
        }
        #endregion

        #region パーストの設定
        public bool Import(SnapDataCB cb_data, ref SnapDataCB undo_data)
        {
            // Rejects the paste when nothing is loaded, or when the record comes from another
            // panel type. cb_data is dereferenced, so it must not be null.
            if (SnfValue == null)
            {
                return (false);
            }
            if (cb_data.Id != PanelId)
            {
                return (false);
            }
            // Takes the undo copy before any write, so the values it holds are the ones from
            // before the paste.
            SetSnapData(ref undo_data);
            // A clean control always becomes dirty; a control that is already dirty takes the
            // record's flag. For example, pasting a record whose IsDirty is false into a dirty
            // control makes it clean again, and the setter resets the borders.
            if (IsDirty == true)
            {
                IsDirty = cb_data.IsDirty;
            }
            else
            {
                IsDirty = true;
            }

            // Becomes true if at least one of the three writes succeeds.
            bool ret = false;
            bool FlagIsOn = false;
            if ((cb_data.GetBitCommandData((byte)CommandGroups.CCU_SWITCH_WITH_MASK, (byte)CCU_SW_Address.CCU_SW_FUNCTION_01, 2, ref FlagIsOn) >= 0) ||
                (cb_data.GetBitCommandData((byte)CommandGroups.CCU_SWITCH_ABS, (byte)CCU_SW_Address.CCU_SW_FUNCTION_01, 2, ref FlagIsOn) >= 0))
            {
                // Writes in the same order Show reads: the masked group first, then the absolute
                // group. A successful write redraws cell 0 using the current Basis flag.
                if ((SnfValue.SetBitCommandData((byte)CommandGroups.CCU_SWITCH_WITH_MASK, (byte)CCU_SW_Address.CCU_SW_FUNCTION_01, 2, FlagIsOn) >= 0) ||
                    (SnfValue.SetBitCommandData((byte)CommandGroups.CCU_SWITCH_ABS, (byte)CCU_SW_Address.CCU_SW_FUNCTION_01, 2, FlagIsOn) >= 0))
                {
                    ret = true;
                    SetBasis(Basis, 0);
                }
            }
            // Each setting is pasted on its own. A command missing from the record leaves the
            // current value untouched, and sValue is reused for both analog commands.
            short sValue = 0;
            if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 7, ref sValue) >= 0)
            {
                if (SnfValue.SetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 7, sValue) >= 0)
                {
                    ret = true;
                    SetBasis(Basis, 1);
                }
            }
            if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 8, ref sValue) >= 0)
            {
                if (SnfValue.SetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 8, sValue) >= 0)
                {
                    ret = true;
                    SetBasis(Basis, 2);
                }
            }
            // The labels are redrawn only when something was written.
            if (ret == true)
            {
                Show();
            }
            return (ret);

        }
        #endregion

        #region 基本差分の設定
        /// <summary>
        /// 基本差分を設定する
        /// </summary>
        /// <param name="isBasis">基本差分にする場合はtrue</param>
        /// <param name="index">差分の位置</param>
        /// <returns></returns>
        public bool SetBasis(bool isBasis, int index)
        {
            // Basis is assigned before the index is checked, so an out-of-range index still
            // changes the flag even though the method returns false.
            Basis = isBasis;
            switch (index)
            {
                case 0:
                    _SetBasis(isBasis, this.MonoColor, this.rctMonoColor);
                    break;
                case 1:
                    _SetBasis(isBasis, this.Saturation, this.rctSaturation);
                    break;
                case 2:
                    _SetBasis(isBasis, this.Hue, this.rctHue);
                    break;
                default:
                    return (false);
            }
            return (true);

        }

        /// <summary>
        /// 基本差分＋枠を設定する
        /// </summary>
        /// <param name="isBasis">基本差分にする場合はtrue</param>
        /// <param name="lbl">下地を変更するラベル</param>
        /// <param name="rct">枠を変更する矩形</param>
        private void _SetBasis(bool isBasis, Label lbl, Rectangle rct)
        {
            // A basis cell gets the comparison border, the selected background and the basis text
            // color. A non-basis cell gets a border based on IsDirty and the normal background,
            // but its text color is left for _CheckVariant. Dispatcher.Invoke runs each change
            // synchronously on the control's UI thread.
            if (isBasis == true)
            {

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
        #endregion

        #region バリアント設定
        /// <summary>
        /// バリアント色を付ける
        /// </summary>
        /// <param name="ctrl">比較元</param>
        /// <param name="index">確認する位置</param>
        /// <returns></returns>
        public bool CheckVariant(IMiniSnap ctrl, int index)
        {
            // This is a direct cast, so a control of another IMiniSnap type throws
            // InvalidCastException. Null passes through and resets the text color to normal.
            MsuSnapMonoColorFileControl basMsu = (MsuSnapMonoColorFileControl)ctrl;

            switch (index)
            {
                case 0:
                    _CheckVariant((basMsu != null) ? basMsu.MonoColor : null, this.MonoColor);
                    break;
                case 1:
                    _CheckVariant((basMsu != null) ? basMsu.Saturation : null, this.Saturation);
                    break;
                case 2:
                    _CheckVariant((basMsu != null) ? basMsu.Hue : null, this.Hue);
                    break;
                default:
                    return (false);
            }
            return (true);
        }

        /// <summary>
        /// バリアント色を設定する
        /// </summary>
        /// <param name="basisLbl">比較元のラベル</param>
        /// <param name="thisLbl">文字を変更するラベル</param>
        private void _CheckVariant(Label basisLbl, Label thisLbl)
        {
            // The basis control never recolors its own text, so it keeps brushSceneBasis.
            if (Basis == true)
            {
                return;
            }
            if (basisLbl != null)
            {
                // When a label is compared with itself, nothing changes.
                if (basisLbl != thisLbl)
                {
                    Dispatcher.Invoke(new Action(() =>
                    {
                        // Compares the displayed strings that Show wrote. For example, "ON"
                        // against "OFF" gives the variant color, and two empty labels give the
                        // normal foreground.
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
                Dispatcher.Invoke(new Action(() =>
                {
                    thisLbl.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                }));
            }
        }

        #endregion

        public MsuSnapMonoColorFileControl()
        {
            InitializeComponent();
        }

        ///  <summary>
        /// データをセットする
        /// </summary>
        /// <param name="cb_data">送信先のデータ</param>
        private void SetSnapData(ref SnapDataCB cb_data)
        {
            // Entries are collected in the order switch, command 7, command 8. Missing commands
            // are skipped, so the array holds from zero to three entries.
            List<SnapData> data = new List<SnapData>();
            SnapData xml = null;
            // xml is reused for each lookup, and each found entry is copied into a new SnapData
            // before the next lookup.
            if ((SnfValue.GetCommandData((byte)CommandGroups.CCU_SWITCH_WITH_MASK, (byte)CCU_SW_Address.CCU_SW_FUNCTION_01, ref xml) >= 0) ||
                (SnfValue.GetCommandData((byte)CommandGroups.CCU_SWITCH_ABS, (byte)CCU_SW_Address.CCU_SW_FUNCTION_01, ref xml) >= 0))
            {
                data.Add(new SnapData(xml));
            }
            if (SnfValue.GetCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 7, ref xml) >= 0)
            {
                data.Add(new SnapData(xml));
            }
            if (SnfValue.GetCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 8, ref xml) >= 0)
            {
                data.Add(new SnapData(xml));
            }
            // Replaces whatever record the caller passed in, and carries this control's dirty flag
            // with it.
            cb_data = new SnapDataCB(PanelId, data.ToArray());
            cb_data.IsDirty = IsDirty;
        }


        /// <summary>
        /// クリック時の処理
        /// </summary>
        /// <param name="shift">シフトを押しながらの場合はtrue</param>
        /// <param name="ctrl">コントロールを押しながらの場合はtrue</param>
        protected void FireClicked(bool shift, bool ctrl)
        {
            if (m_clicked != null)
                m_clicked(this, shift, ctrl);
        }

        /// <summary>
        /// ドラッグ時の処理
        /// </summary>
        protected void FireDraged()
        {
            if (m_draged != null)
                m_draged(this);

        }

        /// <summary>
        /// ドロップ時の処理
        /// </summary>
        /// <param name="data"></param>
        protected void FireDroped(IDataObject data)
        {
            if (m_droped != null)
                m_droped(this, data);

        }

        #region MouseEvent

        /// <summary>
        /// マウス左ボタンが押された時の処理
        /// </summary>
        private void UserControl_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragStarted = true;
            // The press position is the reference point for the drag threshold checked in
            // PreviewMouseMove.
            DragStartPos = e.GetPosition(this);
            DragStartSelected = false;

            // An unselected control fires its click on the press, so it is selected before any
            // drag. For a control that is already selected, the click is left to the button-up
            // handler.
            if (Select == false)
            {
                bool shift = (Keyboard.Modifiers & ModifierKeys.Shift) != 0;
                bool ctrl = (Keyboard.Modifiers & ModifierKeys.Control) != 0;
                FireClicked(shift, ctrl);
                DragStartSelected = true;
            }
            // Marking the press handled keeps it from reaching the child labels.
            e.Handled = true;
        }

        /// <summary>
        /// マウス左ボタンが離された時の処理
        /// </summary>
        private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Fires only when the press did not already fire a click.
            if (DragStartSelected == false)
            {
                bool shift = (Keyboard.Modifiers & ModifierKeys.Shift) != 0;
                bool ctrl = (Keyboard.Modifiers & ModifierKeys.Control) != 0;
                FireClicked(shift, ctrl);
                e.Handled = true;
            }
        }

        /// <summary>
        /// マウスが動いた時の処理（ドラッグ開始に利用している）
        /// </summary>
        private void UserControl_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (this.DragStarted == true)
            {
                if (e.LeftButton == MouseButtonState.Pressed)
                {
                    Point p = e.GetPosition(this);
                    // A drag starts once the pointer moves past the system minimum drag distance
                    // on either axis.
                    if (Math.Abs(p.X - this.DragStartPos.X) > SystemParameters.MinimumHorizontalDragDistance ||
                        Math.Abs(p.Y - this.DragStartPos.Y) > SystemParameters.MinimumVerticalDragDistance)
                    {
                        this.DragStarted = false;
                        this.FireDraged();

                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// ドラッグオーバー時の処理
        /// </summary>
        private void UserControl_PreviewDragOver(object sender, DragEventArgs e)
        {
            IDataObject data = e.Data;
            // Only data present under the format name "PC-MSU SnapData" is offered as a copy;
            // anything else gets no drop effect.
            DataFormat pacFormat = DataFormats.GetDataFormat("PC-MSU SnapData");
            if (data != null)
            {

                if (data.GetDataPresent(pacFormat.Name))
                {
                    e.Effects = DragDropEffects.Copy;
                    e.Handled = true;
                    return;
                }
            }
            e.Effects = DragDropEffects.None;
            e.Handled = true;
        }

        /// <summary>
        /// ドロップ時の処理
        /// </summary>
        private void UserControl_PreviewDrop(object sender, DragEventArgs e)
        {
            IDataObject data = e.Data;
            // The dropped data is handed to the callback without a format check; the callback
            // decides what to do with it.
            this.FireDroped(data);
            e.Handled = true;
        }

        #endregion
    }
}
