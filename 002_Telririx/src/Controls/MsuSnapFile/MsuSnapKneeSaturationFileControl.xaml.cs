/*
 * Shows and edits two camera settings held in a SnapFile: bit 7 of the CHU_SW_FUNCTION_01 switch,
 * shown as ON or OFF, and the CHU_AN_KNEE_SATURATION analog value. Assigning SnfValue calls Show,
 * which reads both values into the two labels. Export packs the current values into a SnapDataCB
 * tagged with PanelId. Import writes an incoming SnapDataCB into the file, hands back the prior
 * values as undo data and redraws. SetBasis and CheckVariant colour each cell against a basis
 * control, and the mouse and drag handlers pass presses, drags and drops to callbacks that the
 * host registers.
 */
using Telririx.Common;
using Telririx.Common.CameraFile;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MiniSnapIF;
using Telririx.Common.MsuConverter;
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

namespace Telririx.Controls.MsuSnapFile
{
    /// <summary>
    /// MsuSnapKneeSaturationFileControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuSnapKneeSaturationFileControl : UserControl, Telririx.Common.MiniSnapIF.IMiniSnap
    {
        /// <summary>
        /// Starts at -1 and is only stored and returned here; nothing in this control reads it.
        /// </summary>
        int m_index = -1;
        public int Index
        {
            get { return m_index; }
            set { m_index = value; }
        }

        /// <summary>
        /// Import rejects data whose Id differs from this value, and SetSnapData tags exported data
        /// with it.
        /// </summary>
        public MiniSnapId PanelId
        {
            get
            {
                return MiniSnapId.PI_SNAP_KNEE_SATURATION;
            }
        }

        // (Telririx.Common.CameraFile.SnapFile)値１件
        private Telririx.Common.CameraFile.SnapFile m_snfValue = null;
        public Telririx.Common.CameraFile.SnapFile SnfValue
        {
            get { return m_snfValue; }
            // Every assignment redraws at once, so assigning null blanks both labels.
            set
            {
                m_snfValue = value;
                Show();
            }
        }

        // 可視性の設定
        public bool Visible
        {
            get { return Visibility == Visibility.Visible; }
            set
            {
                if (value) { Visibility = Visibility.Visible; }
                else { Visibility = Visibility.Collapsed; }
            }
        }

        // 選択状態
        private bool m_select = false;
        /// <summary>
        /// Export only produces data while this is true, and a mouse press uses it to decide
        /// whether the click fires on press or on release.
        /// </summary>
        public bool Select
        {
            get { return m_select; }
            set
            {
                m_select = value;
                if (m_select)
                {
                    rctSelect.Stroke = (Brush)Application.Current.FindResource("brushSceneSelect");
                }
                else
                {
                    rctSelect.Stroke = null;
                }
            }
        }

        // 基準状態
        public bool Basis { get; set; }

        private bool m_dirty = false;
        public bool IsDirty
        {
            get { return m_dirty; }
            // Only clearing the flag resets both cell outlines; setting it leaves them as they
            // are, and _SetBasis later reads IsDirty to choose the outline brush.
            set
            {
                m_dirty = value;
                if (m_dirty == false)
                {
                    rctKneeSatOn.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    rctKneeSat.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
            }
        }

        public bool Editable { get { return true; } }

        // 画面上のクリックが指示された
        public void SetClickCallback(ClickDelegate Clicked)
        {
            m_clicked = Clicked;
        }
        /// <summary>
        /// A plain assignment, so each SetClickCallback call replaces the previous handler rather
        /// than adding one; the drag and drop callbacks below work the same way.
        /// </summary>
        private event ClickDelegate m_clicked = null;

        // 画面上でドラッグが指示された
        public void SetDragCallback(DragDelegate Draged)
        {
            m_draged = Draged;
        }
        private event DragDelegate m_draged = null;

        // ドロップが指示された
        public void SetDropCallback(DropDelegate Droped)
        {
            m_droped = Droped;
        }
        private event DropDelegate m_droped = null;

        // 画面上にある UserControl の取得
        public FrameworkElement GetControlUI()
        {
            return this;
        }

        // 画面に表示
        public bool Show()
        {
            // The switch bit is read from CHU_SWITCH_WITH_MASK first, and CHU_SWITCH_ABS is tried
            // only if that call returns a negative result. Any result of zero or more counts as
            // found, and the label is left blank when neither group has the entry. The method
            // returns true in every case.
            bool bdata = false;
            if (SnfValue != null &&
                (SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 7, ref bdata) >= 0 ||
                 SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 7, ref bdata) >= 0))
            {
                if (bdata)
                    KneeSatOn.Content = "ON";
                else
                    KneeSatOn.Content = "OFF";
            }
            else
            {
                KneeSatOn.Content = "";
            }

            short sdata = 0;
            if (SnfValue != null && SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_SATURATION, ref sdata) >= 0)
            {
                // The raw short is wrapped as a valid CnaShortValue and formatted by the
                // converter, with null passed for target type, parameter and culture.
                ShortToNormalPaintDataConverter cvt = new ShortToNormalPaintDataConverter();
                KneeSat.Content = (string)cvt.Convert(new Telririx.Common.CnaClassLibrary.CnaShortValue()
                { m_valid = true, m_value = sdata }, null, null, null);
            }
            else
            {
                KneeSat.Content = "";
            }

            return true;
        }

        // ＭＩＮＩ−Ｐａｎｅｌのからのデータを取り出す
        public SnapDataCB Export()
        {
            // Returns null when there is no file, the control is hidden or it is not selected, so
            // callers must handle a null result.
            SnapDataCB cb_data = null;
            if (SnfValue != null && Visible && Select)
            {
                SetSnapData(out cb_data);
            }

            return cb_data;
        }

        // ＭＩＮＩ−Ｐａｎｅｌへデータを流し込む
        public bool Import(SnapDataCB cb_data, ref SnapDataCB undo_data)
        {
            // 入力データがない。
            if (SnfValue == null)
            {
                return false;
            }

            // 入力データのＩＤが自分のディスプレイ上のデータのＩＤではない
            if (cb_data.Id != PanelId)
            {
                return false;
            }

            // The undo data is captured before any write, so it holds the values the caller can
            // restore.
            SetSnapData(out undo_data);
            // A clean control always becomes dirty, while a dirty one takes the incoming flag. For
            // example, if IsDirty is true and cb_data.IsDirty is false, the result is false, and
            // the setter then resets both outlines.
            IsDirty = IsDirty ? cb_data.IsDirty : true;
            bool bUpdate = false;
            bool bdata = false;
            // Reading and writing each try the masked group before the absolute one, so a value
            // can be written into a different group from the one it was read from.
            if (cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 7, ref bdata) >= 0 ||
                cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 7, ref bdata) >= 0)
            {
                if (SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 7, bdata) >= 0 ||
                    SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 7, bdata) >= 0)
                {
                    bUpdate = true;
                    // Index 0 is the ON/OFF cell and index 1 the saturation cell, the same indexes
                    // SetBasis uses. Reapplying the current Basis redraws the outline for the new
                    // dirty state.
                    SetBasis(Basis, 0);
                }
            }

            short sdata = 0;
            if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_SATURATION, ref sdata) >= 0)
            {
                if (SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_SATURATION, sdata) >= 0)
                {
                    bUpdate = true;
                    SetBasis(Basis, 1);
                }
            }

            // Redraws only when at least one of the two values was written, and the result reports
            // whether any write happened.
            if (bUpdate)
            {
                Show();
            }

            return bUpdate;
        }

        // 一部のパラメータを基準状態に設定する
        public bool SetBasis(bool isBasis, int index)
        {
            // Basis is stored even when the index is neither 0 nor 1, in which case the method
            // returns false.
            Basis = isBasis;
            if (index == 0)
            {
                _SetBasis(isBasis, KneeSatOn, rctKneeSatOn);
                return true;
            }
            if (index == 1)
            {
                _SetBasis(isBasis, KneeSat, rctKneeSat);
                return true;
            }

            return false;
        }
        private void _SetBasis(bool isBasis, Label lbl, Rectangle rct)
        {
            if (isBasis)
            {
                // Dispatcher.Invoke runs the brush changes on the control's UI thread and waits
                // for them to finish.
                Dispatcher.Invoke((Action)(() =>
                {
                    rct.Stroke = (Brush)Application.Current.FindResource("brushSceneComp");
                    lbl.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
                    lbl.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                }));
            }
            else
            {
                // When the cell is not the basis, the outline shows the comparison brush only
                // while dirty. The foreground is left unchanged here, and _CheckVariant sets it.
                Dispatcher.Invoke((Action)(() =>
                {
                    if (IsDirty)
                        rct.Stroke = (Brush)Application.Current.FindResource("brushSceneComp");
                    else
                        rct.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    lbl.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }));
            }
        }

        // 一部のパラメータの基準状態と異なれば赤く表示する
        public bool CheckVariant(IMiniSnap ctrl, int index)
        {
            // A direct cast, so any other IMiniSnap type throws InvalidCastException, while a null
            // ctrl stays null and resets the foreground to normal.
            MsuSnapKneeSaturationFileControl snfCtrl = (MsuSnapKneeSaturationFileControl)ctrl;
            if (index == 0)
            {
                _CheckVariant((snfCtrl != null) ? snfCtrl.KneeSatOn : null, KneeSatOn);
                return true;
            }
            if (index == 1)
            {
                _CheckVariant((snfCtrl != null) ? snfCtrl.KneeSat : null, KneeSat);
                return true;
            }
            return false;
        }
        private void _CheckVariant(Label basisLbl, Label thisLbl)
        {
            // The basis control itself is never recoloured.
            if (Basis)
                return;

            if (basisLbl != null)
            {
                // Comparing a label with itself is skipped, which leaves its colour unchanged.
                if (basisLbl != thisLbl)
                {
                    Dispatcher.Invoke((Action)(() =>
                    {
                        // The comparison uses the displayed strings, so values that format to the
                        // same text are not flagged. For example, "ON" against "OFF" gives the
                        // variant brush.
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
                Dispatcher.Invoke((Action)(() =>
                {
                    thisLbl.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                }));
            }
        }

        public
        MsuSnapKneeSaturationFileControl()
        {
            InitializeComponent();
        }

        // パネルの種類とその時の値を入れて返す
        private void SetSnapData(out SnapDataCB cb_data)
        {
            // スナップデータの作成と登録
            List<SnapData> l_data = new List<SnapData>();
            // val is reused by ref for both lookups, and each entry that is found is copied into a
            // new SnapData. Missing entries are left out, so the array holds zero, one or two
            // items.
            SnapData val = null;
            if (SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, ref val) >= 0 ||
                SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, ref val) >= 0)
            {
                l_data.Add(new SnapData(val));
            }
            if (SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_SATURATION, ref val) >= 0)
            {
                l_data.Add(new SnapData(val));
            }

            cb_data = new SnapDataCB(PanelId, l_data.ToArray());
            cb_data.IsDirty = IsDirty;
        }

        #region ドラッグ＆ドロップ

        /// <summary>
        /// Set on each press and cleared once a drag fires, so at most one drag fires per press.
        /// </summary>
        private bool DragStarted { get; set; }
        private Point DragStartPos { get; set; }
        /// <summary>
        /// True when the press already fired the click, which stops the release from firing a
        /// second one.
        /// </summary>
        private bool DragStartSelected { get; set; }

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

        /// <summary>
        /// For an unselected control the click fires on press, so the host can react before any
        /// drag starts. A selected control defers the click to release. Marking the event handled
        /// stops it from reaching child elements.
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
            // If the control was already selected at press time, the click fires here, including
            // after a drag.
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
            if (DragStarted && e.LeftButton == MouseButtonState.Pressed)
            {
                Point nowPos = e.GetPosition(this);

                // Either axis can start the drag. For example, if the horizontal limit is 4, a
                // 5-pixel horizontal move starts the drag and a 3-pixel move does not.
                if (Math.Abs(nowPos.X - DragStartPos.X) > SystemParameters.MinimumHorizontalDragDistance ||
                    Math.Abs(nowPos.Y - DragStartPos.Y) > SystemParameters.MinimumVerticalDragDistance)
                {
                    DragStarted = false;
                    FireDraged();
                    e.Handled = true;
                }
            }
        }

        private void UserControl_PreviewDragOver(object sender, DragEventArgs e)
        {
            IDataObject dataObject = e.Data;
            // Only data offered in the "PC-MSU SnapData" format gets the Copy effect and
            // everything else gets None. The event is marked handled in both cases.
            DataFormat format = DataFormats.GetDataFormat("PC-MSU SnapData");
            if (dataObject != null && dataObject.GetDataPresent(format.Name))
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
            IDataObject dataObject = e.Data;

            // The raw data object goes to the host callback without any format check, so the host
            // decides what to do with it.
            FireDroped(dataObject);
            e.Handled = true;
        }

        #endregion
    }
}
