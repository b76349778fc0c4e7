/*
 * Shows one snapshot's flare settings in five labels: an on/off flare switch bit and master, red,
 * green and blue analog levels. The control also moves those settings into and out of SnapDataCB
 * packets. Assigning SnfValue calls Show, which reads each setting from the SnapFile and formats
 * it for its label. Import writes a packet's values into the SnapFile, returns the earlier state
 * through undo_data, repaints the written cells and then redraws. SetBasis and CheckVariant
 * address the cells by index 0–4 (flare, master, red, green, blue) to mark the basis control and
 * any values that differ from it. Mouse handlers turn presses, moves and drops into the click,
 * drag and drop callbacks registered through the Set...Callback methods.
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


using Telririx.Common.CameraFile;
using Telririx.Common.MsuConverter;
using Telririx.Common.MiniSnapIF;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Controls.MsuSnapFile
{
    /// <summary>
    /// MsuSnapFlareControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuSnapFlareFileControl : UserControl, IMiniSnap
    {
        /// <summary>
        /// Snapshot being shown and edited. While it is null, Show blanks every label and Export
        /// and Import do nothing.
        /// </summary>
        private SnapFile m_snfValue = null;
        /// <summary>
        /// Starts at -1 until a caller assigns Index; nothing in this class reads it.
        /// </summary>
        private int m_index = -1;
        private bool m_select = false;
        /// <summary>
        /// Backing field of IsDirty. _SetBasis reads it to choose the border of a cell that is not
        /// the basis.
        /// </summary>
        private bool m_dirty = false;

        /// <summary>
        /// Each callback slot holds one handler; the Set...Callback methods replace it rather than
        /// add to it.
        /// </summary>
        private event ClickDelegate m_clicked = null;
        private event DragDelegate m_draged = null;
        private event DropDelegate m_droped = null;

        public MsuSnapFlareFileControl()
        {
            this.InitializeComponent();
        }

        #region プロパティ
        #region IMiniSnap メンバ

        /// <summary>
        /// Fixed identifier that SetSnapData stamps on exported packets; Import rejects packets
        /// whose Id differs.
        /// </summary>
        public MiniSnapId PanelId
        {
            get
            {
                return MiniSnapId.PI_SNAP_FLARE;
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
        
        /// <summary>
        /// The setter redraws at once, so assigning null clears all five labels.
        /// </summary>
        public SnapFile SnfValue
        {
            get
            {
                return m_snfValue;
            }
            set
            {
                m_snfValue = value;
                this.Show();
            }
        }

        /// <summary>
        /// False maps to Hidden rather than Collapsed, so the control keeps its layout space.
        /// Export returns null while the control is hidden.
        /// </summary>
        public bool Visible
        {
            get
            {
                return this.Visibility == Visibility.Visible;
            }
            set
            {
                if (value == true)
                {
                    this.Visibility = Visibility.Visible;
                }
                else
                {
                    this.Visibility = Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// The selection outline is the rctSelect border. The brush comes from application
        /// resources, and FindResource throws if the key is missing.
        /// </summary>
        public bool Select
        {
            get
            {
                return m_select;
            }
            set
            {
                m_select = value;
                if (m_select == true)
                {
                    this.rctSelect.Stroke = (Brush)System.Windows.Application.Current.FindResource("brushSceneSelect");
                }
                else
                {
                    this.rctSelect.Stroke = null;
                }
            }
        }

        /// <summary>
        /// Written by SetBasis. While it is true, _CheckVariant leaves this control's label colors
        /// unchanged.
        /// </summary>
        public bool Basis { get; set; }

        /// <summary>
        /// Only clearing the flag resets the five cell borders to the normal brush. Setting it true
        /// changes nothing visible here; the border color comes later from _SetBasis.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                return m_dirty;
            }
            set
            {
                m_dirty = value;
                if (m_dirty == false)
                {
                    this.rctFlare.Stroke = (Brush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
                    this.rctMaster.Stroke = (Brush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
                    this.rctRed.Stroke = (Brush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
                    this.rctGreen.Stroke = (Brush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
                    this.rctBlue.Stroke = (Brush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
                }
            }
        }

        /// <summary>
        /// Always true, so callers treat this panel as editable.
        /// </summary>
        public bool Editable
        {
            get
            {
                return true;
            }
        }

        #endregion
        #endregion

        #region メソッド
       #region IMiniSnap メンバ

        /// <summary>
        /// Calling this again replaces the earlier handler; passing null disables click
        /// notification.
        /// </summary>
        public void SetClickCallback(ClickDelegate Clicked)
        {
            m_clicked = Clicked;
        }

        public void SetDragCallback(DragDelegate Draged)
        {
            m_draged = Draged;
        }

        public void SetDropCallback(DropDelegate Droped)
        {
            m_droped = Droped;
        }

        /// <summary>
        /// The control is its own UI element.
        /// </summary>
        public FrameworkElement GetControlUI()
        {
            return this;
        }

        /// <summary>
        /// Each block reads one setting and writes one label. A failed read (negative return) or a
        /// missing snapshot leaves the label empty, so blank means "not in this snapshot", not
        /// zero.
        /// </summary>
        public bool Show()
        {
            /* FLARE */
            {
                bool value = false;
                // The flare switch is bit 3 of the FUNCTION_01 switch address. The masked group is
                // tried first; because || short-circuits, the absolute group is read only when the
                // masked read fails.
                if (SnfValue != null && (SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 3, ref value) >= 0 || SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 3, ref value) >= 0))
                {
                    if (value == true)
                    {
                        this.Flare.Content = "ON";
                    }
                    else
                    {
                        this.Flare.Content = "OFF";
                    }
                }
                else
                {
                    this.Flare.Content = "";
                }
            }

            /* MASTER */
            {
                short value = 0;
                // Master flare is an absolute analog value. The raw short is formatted by the
                // converter, so the label shows text rather than the number itself.
                if (SnfValue != null && SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MASTER_FLARE, ref value) >= 0)
                {
                    ShortToNormalPaintDataConverter converter = new ShortToNormalPaintDataConverter();
                    // The value is wrapped as valid, because an invalid flag would come only from
                    // a failed read, which the else branch handles.
                    this.Master.Content = converter.Convert(new CnaShortValue { m_valid = true, m_value = value }, null, null, null);
                }
                else
                {
                    this.Master.Content = "";
                }
            }

            /* RED */
            {
                short value = 0;
                if (SnfValue != null && SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_FLARE_R, ref value) >= 0)
                {
                    ShortToNormalPaintDataConverter converter = new ShortToNormalPaintDataConverter();
                    this.Red.Content = converter.Convert(new CnaShortValue { m_valid = true, m_value = value }, null, null, null);
                }
                else
                {
                    this.Red.Content = "";
                }
            }

            /* GREEN */
            {
                short value = 0;
                if (SnfValue != null && SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_FLARE_G, ref value) >= 0)
                {
                    ShortToNormalPaintDataConverter converter = new ShortToNormalPaintDataConverter();
                    this.Green.Content = converter.Convert(new CnaShortValue { m_valid = true, m_value = value }, null, null, null);
                }
                else
                {
                    this.Green.Content = "";
                }
            }

            /* BLUE */
            {
                short value = 0;
                if (SnfValue != null && SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_FLARE_B, ref value) >= 0)
                {
                    ShortToNormalPaintDataConverter converter = new ShortToNormalPaintDataConverter();
                    this.Blue.Content = converter.Convert(new CnaShortValue { m_valid = true, m_value = value }, null, null, null);
                }
                else
                {
                    this.Blue.Content = "";
                }
            }

            // Returns true in every case, including when no snapshot is set.
            return true;
        }


        /// <summary>
        /// Returns null when there is no snapshot, or when the control is hidden or unselected.
        /// Otherwise it returns a new packet built by SetSnapData.
        /// </summary>
        public SnapDataCB Export()
        {
            SnapDataCB cb_data = null;

            if (SnfValue != null)
            {
                // パネル参加しているか？
                if (this.Visible == false)
                {
                    return cb_data;
                }

                if (this.Select == false)
                {
                    return cb_data;
                }


                // SetSnapData assigns a fresh packet through the ref, replacing the null.
                SetSnapData(ref cb_data);
            }

            return cb_data;
        }

        /// <summary>
        /// cb_data must not be null, because its Id is read directly. Returns true only when at
        /// least one of the five settings was written into the snapshot.
        /// </summary>
        public bool Import(SnapDataCB cb_data, ref SnapDataCB undo_data)
        {
            if (SnfValue == null)
            {
                return false;
            }


            if (cb_data.Id != this.PanelId)
            {
                return false;
            }

            // The undo packet is captured before any write, so it holds the prior values. It is
            // built even when no later write succeeds.
            SetSnapData(ref undo_data);
            // A clean control always becomes dirty, while an already dirty one takes the packet's
            // flag. For example, clean plus a packet flag of false gives true; dirty plus a packet
            // flag of false gives false.
            this.IsDirty = (this.IsDirty == true) ? cb_data.IsDirty : true;    // 初めての変更以外=

            // Becomes true as soon as any one of the five values is written.
            bool is_data = false;
            {
                bool value = false;
                if (cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 3, ref value) >= 0 || cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 3, ref value) >= 0)
                {
                    // The value may have come from either switch group in the packet. It is
                    // written to the masked group if the snapshot accepts that, otherwise to the
                    // absolute group.
                    if (SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 3, value) >= 0 || SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 3, value) >= 0)
                    {
                        is_data = true;
                        // Passing the current Basis leaves the flag as it is and only repaints
                        // cell 0 (flare).
                        SetBasis(this.Basis, 0);
                    }
                }
            }
            {
                short value = 0;
                if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MASTER_FLARE, ref value) >= 0)
                {
                    if (SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MASTER_FLARE, value) >= 0)
                    {
                        is_data = true;
                        // Cell 1 is master; red, green and blue below use cells 2, 3 and 4.
                        SetBasis(this.Basis, 1);
                    }
                }
            }
            {
                short value = 0;
                if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_FLARE_R, ref value) >= 0)
                {
                    if (SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_FLARE_R, value) >= 0)
                    {
                        is_data = true;
                        SetBasis(this.Basis, 2);
                    }
                }
            }
            {
                short value = 0;
                if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_FLARE_G, ref value) >= 0)
                {
                    if (SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_FLARE_G, value) >= 0)
                    {
                        is_data = true;
                        SetBasis(this.Basis, 3);
                    }
                }
            }
            {
                short value = 0;
                if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_FLARE_B, ref value) >= 0)
                {
                    if (SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_FLARE_B, value) >= 0)
                    {
                        is_data = true;
                        SetBasis(this.Basis, 4);
                    }
                }
            }

            // Redraws only after something was written, so a packet with no matching data leaves
            // the labels untouched.
            if (is_data == true)
            {
                this.Show();
            }

            return is_data;
        }

        /// <summary>
        /// The flag is stored before the index is checked, so an index outside 0–4 still changes
        /// Basis and then returns false.
        /// </summary>
        public bool SetBasis(bool isBasis, int index)
        {
            this.Basis = isBasis;

            if (index == 0)
            {
                _SetBasis(isBasis, this.Flare, this.rctFlare);
                return true;
            }
            if (index == 1)
            {
                _SetBasis(isBasis, this.Master, this.rctMaster);
                return true;
            }
            if (index == 2)
            {
                _SetBasis(isBasis, this.Red, this.rctRed);
                return true;
            }
            if (index == 3)
            {
                _SetBasis(isBasis, this.Green, this.rctGreen);
                return true;
            }
            if (index == 4)
            {
                _SetBasis(isBasis, this.Blue, this.rctBlue);
                return true;
            }
            return false;

        }

            /// <summary>
            /// The work runs through Dispatcher.Invoke, so the call can come from another thread
            /// and waits until the UI thread applies it. The non-basis branch leaves the foreground
            /// alone; _CheckVariant sets it.
            /// </summary>
            private void _SetBasis(bool isBasis, Label lbl, Rectangle rct)
            {
                if (isBasis == true)
                {
                    this.Dispatcher.Invoke(
                        new Action(
                        delegate()
                        {
                            rct.Stroke = (Brush)System.Windows.Application.Current.FindResource("brushSceneComp");
                            lbl.Background = (SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneSelectCellBg");
                            lbl.Foreground = (SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneBasis");
                        }
                        ));
                }
                else
                {
                    this.Dispatcher.Invoke(
                        new Action(
                        delegate()
                        {
                            // A dirty cell keeps the changed border after losing basis status; a
                            // clean one returns to the normal border.
                            if (this.IsDirty == true)
                            {
                                rct.Stroke = (Brush)System.Windows.Application.Current.FindResource("brushSceneComp");
                            }
                            else
                            {
                                rct.Stroke = (Brush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
                            }
                            lbl.Background = (SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
                        }
                        ));
                }

            }

        /// <summary>
        /// ctrl is cast directly, so passing a different IMiniSnap type throws. A null ctrl passes
        /// the cast and resets the chosen label to the normal foreground.
        /// </summary>
        public bool CheckVariant(IMiniSnap ctrl, int index)
        {
            MsuSnapFlareFileControl basis = (MsuSnapFlareFileControl)ctrl;
            if (index == 0)
            {
                // Index mapping matches SetBasis: 0 flare, 1 master, 2 red, 3 green, 4 blue.
                _CheckVariant((basis != null) ? basis.Flare : null, this.Flare);
                return true;
            }
            if (index == 1)
            {
                _CheckVariant((basis != null) ? basis.Master : null, this.Master);
                return true;
            }
            if (index == 2)
            {
                _CheckVariant((basis != null) ? basis.Red : null, this.Red);
                return true;
            }
            if (index == 3)
            {
                _CheckVariant((basis != null) ? basis.Green : null, this.Green);
                return true;
            }
            if (index == 4)
            {
                _CheckVariant((basis != null) ? basis.Blue : null, this.Blue);
                return true;
            }
            return false;
        }

            /// <summary>
            /// Compares the displayed text, not the raw data. If the basis shows "ON" and this
            /// control shows "OFF", the label turns to the variant brush.
            /// </summary>
            private void _CheckVariant(Label basisLbl, Label thisLbl)
            {
                // The basis control is the reference, so it never marks itself as variant.
                if (this.Basis == true) return;
                
                if (basisLbl != null)
                {
                    // When ctrl is this same control, both labels are the same object and nothing
                    // changes.
                    if (basisLbl != thisLbl)
                    {
                        this.Dispatcher.Invoke(
                            new Action(
                            delegate()
                            {
                                // Both sides are cast to string, so == compares the text values
                                // rather than object references.
                                if((string)basisLbl.Content != (string)thisLbl.Content)
                                {
                                    thisLbl.Foreground = (SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneVariant");
                                }
                                else
                                {
                                    thisLbl.Foreground = (SolidColorBrush)System.Windows.Application.Current.FindResource("brushForeground");
                                }
                            }
                            ));
                    }
                }
                else
                {
                    this.Dispatcher.Invoke(
                        new Action(
                        delegate()
                        {
                            thisLbl.Foreground = (SolidColorBrush)System.Windows.Application.Current.FindResource("brushForeground");
                        }
                        ));
                }

            }

        #endregion
        #endregion

        #region 内部処理
        /// <summary>
        /// Callers must ensure SnfValue is not null. Entries that are missing from the snapshot are
        /// skipped, so the packet holds between zero and five entries, in the same order Import
        /// reads them.
        /// </summary>
        private void SetSnapData(ref SnapDataCB cb_data)
        {
            // 保存するデータの作成
            List<SnapData> data = new List<SnapData>();

            {
                SnapData camData=null;
                // The switch entry is taken from the masked group when present, otherwise from the
                // absolute group. At most one of the two is added.
                if (SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, ref camData) >= 0 || SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, ref camData) >= 0)
                {
                    // 要素のコピー
                    data.Add(new SnapData(camData));
                }
            }
            {
                SnapData camData=null;
                if (SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MASTER_FLARE, ref camData) >= 0)
                {
                    // 要素のコピー
                    data.Add(new SnapData(camData));
                }
            }
            {
                SnapData camData=null;
                if (SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_FLARE_R, ref camData) >= 0)
                {
                    // 要素のコピー
                    data.Add(new SnapData(camData));
                }
            }
            {
                SnapData camData=null;
                if (SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_FLARE_G, ref camData) >= 0)
                {
                    // 要素のコピー
                    data.Add(new SnapData(camData));
                }
            }
            {
                SnapData camData=null;
                if (SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_FLARE_B, ref camData) >= 0)
                {
                    // 要素のコピー
                    data.Add(new SnapData(camData));
                }
            }

            // 作成
            cb_data = new SnapDataCB(this.PanelId, data.ToArray());
            // The dirty state travels with the packet so the receiving Import can apply its dirty
            // rule.
            cb_data.IsDirty = this.IsDirty;
        }

        // クリック時の処理
        protected void FireClicked(bool shift, bool ctrl)
        {
            // Nothing is raised when no handler is registered.
            if (m_clicked != null)
            {
                m_clicked(this, shift, ctrl);
            }
        }

        // ドラック時の処理
        protected void FireDraged()
        {
            if (m_draged != null)
            {
                m_draged(this);
            }
        }

        // ドロップ時の処理
        protected void FireDroped(IDataObject data)
        {
            if (m_droped != null)
            {
                m_droped(this, data);
            }
        }
        #endregion

        #region D&D処理
        private Boolean DragStarted { get; set; }
        private Point DragStartPos { get; set; }
        private Boolean DragStartSelected { get; set; }
        private void UserControl_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Records the press point so PreviewMouseMove can measure the drag distance against
            // it.
            this.DragStarted = true;
            this.DragStartPos = e.GetPosition(this);

            this.DragStartSelected = false;
            // An unselected cell fires its click on press, so the callback can select it before
            // any drag starts. DragStartSelected then stops the release from firing a second
            // click.
            if (this.Select == false)
            {
                bool bShift = (Keyboard.Modifiers & ModifierKeys.Shift) != 0;
                bool bCtrl = (Keyboard.Modifiers & ModifierKeys.Control) != 0;
                this.FireClicked(bShift, bCtrl);
                this.DragStartSelected = true;
            }
            // Marking the press handled stops the labels inside the control from also receiving
            // it.
            e.Handled = true;

        }
        private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // A cell that was already selected fires its click only on release. A drag can
            // therefore begin with the current selection unchanged.
            if (this.DragStartSelected == false)
            {
                bool bShift = (Keyboard.Modifiers & ModifierKeys.Shift) != 0;
                bool bCtrl = (Keyboard.Modifiers & ModifierKeys.Control) != 0;
                this.FireClicked(bShift, bCtrl);
                e.Handled = true;
            }
        }

        private void UserControl_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            // DragStarted is cleared when the drag fires, so each press raises FireDraged at most
            // once.
            if (this.DragStarted == true)
            {
                if (e.LeftButton == MouseButtonState.Pressed)
                {
                    Point p = e.GetPosition(this);
                    Double dx = p.X - this.DragStartPos.X;
                    Double dy = p.Y - this.DragStartPos.Y;
                    // Movement must exceed the system threshold on either axis. With a threshold
                    // of 4, a move of dx=5, dy=0 starts the drag, while dx=3, dy=3 does not.
                    if (Math.Abs(dx) > SystemParameters.MinimumHorizontalDragDistance
                        || Math.Abs(dy) > SystemParameters.MinimumVerticalDragDistance)
                    {
                        this.DragStarted = false;
                        this.FireDraged();
                        e.Handled = true;
                    }
                }
            }
        }

        private void UserControl_PreviewDragOver(object sender, DragEventArgs e)
        {
            IDataObject dataObj = e.Data;
            // Looks up the custom format by name, registering it if needed. The source side must
            // use the same name for the data to be recognised.
            DataFormat DataFmtValue = System.Windows.DataFormats.GetDataFormat("PC-MSU SnapData");
            if (dataObj != null && dataObj.GetDataPresent(DataFmtValue.Name))
            {
                // Only data in that format shows a copy cursor; anything else shows none. Both
                // cases are marked handled.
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
            IDataObject dataObj = e.Data;
            // The data is passed on without a format check, so the drop callback must verify the
            // format itself.
            FireDroped(dataObj);
            e.Handled = true;
        }
        #endregion
    }
}
