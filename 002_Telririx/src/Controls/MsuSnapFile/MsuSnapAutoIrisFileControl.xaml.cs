/*
 * Shows five auto-iris settings held in a SnapFile (auto iris on/off, level, APL taken from the
 * iris mix ratio, gain, and window pattern) as cells of a WPF user control. Assigning SnfValue
 * redraws every cell through Show. Import writes matching clipboard values into the SnapFile after
 * saving an undo copy, and Export packages the current values. SetBasis and CheckVariant use cell
 * indexes 0 to 4 to color one control as the basis and to mark cells that differ from it. The
 * mouse and drag handlers report clicks, drags and drops to the callbacks registered through the
 * Set*Callback methods.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using Telririx.Common.CameraFile;
using Telririx.Common.MiniSnapIF;

namespace Telririx.Controls.MsuSnapFile
{
    /// <summary>
    /// MsuSnapAutoIrisFileControl.xaml に対するインタラクション ロジック
    /// </summary>
    public partial class MsuSnapAutoIrisFileControl : UserControl, IMiniSnap
    {
        public MsuSnapAutoIrisFileControl()
        {
            // Must run before any property setter, because Select, IsDirty and Show all touch the
            // XAML elements it creates.
            InitializeComponent();
        }

        /// <summary>
        /// Null means no data is loaded: Show blanks the cells and Import returns false.
        /// </summary>
        private SnapFile m_snfValue = null;
        public SnapFile SnfValue
        {
            get { return m_snfValue; }
            // Every assignment redraws at once, so a null assignment empties the visible cells.
            set { m_snfValue = value; Show(); }
        }

        /// <summary>
        /// Kept for the caller. Nothing in this control reads it, and it stays -1 until assigned.
        /// </summary>
        private int m_index = -1;
        public int Index
        {
            get { return m_index; }
            set { m_index = value; }
        }

        /// <summary>
        /// Fixed identity that Export stamps on its data and Import requires on incoming data.
        /// </summary>
        public MiniSnapId PanelId
        {
            get { return MiniSnapId.PI_SNAP_AUTO_IRIS; }
        }

        public bool Visible
        {
            get { return this.Visibility == Visibility.Visible; }
            // False collapses the control, so it also gives up its layout space. Export only works
            // while this is true.
            set { if (value) this.Visibility = System.Windows.Visibility.Visible; else this.Visibility = System.Windows.Visibility.Collapsed; }
        }

        bool m_select = false;
        /// <summary>
        /// The selection is drawn as the rctSelect outline. Export needs it true, and the mouse
        /// handlers fire the click on press only while it is false.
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

        /// <summary>
        /// True marks this control as the reference the others are compared against. _CheckVariant
        /// returns early for it so its basis coloring stays.
        /// </summary>
        public bool Basis { get; set; }

        bool m_dirty = false;
        public bool IsDirty
        {
            get { return m_dirty; }
            // Clearing the flag resets all five cell outlines to the normal brush. Setting it true
            // repaints nothing; the comp outline appears only when _SetBasis next runs for a cell.
            set
            {
                m_dirty = value;
                if (m_dirty == false)
                {
                    rctAutoIris.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    rctLevel.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    rctApl.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    rctGain.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    rctPattern.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
            }
        }

        public bool Editable
        {
            get { return true; }
        }

        /// <summary>
        /// Each Fire method does nothing while its callback is unset. Registering again replaces
        /// the earlier callback.
        /// </summary>
        ClickDelegate m_clicked;
        public void SetClickCallback(ClickDelegate Clicked)
        {
            m_clicked = Clicked;
        }
        protected void FireClicked(bool shift, bool ctrl)
        {
            if (m_clicked != null)
                m_clicked(this, shift, ctrl);
        }

        DragDelegate m_draged;
        public void SetDragCallback(DragDelegate Draged)
        {
            m_draged = Draged;
        }
        protected void FireDraged()
        {
            if (m_draged != null)
                m_draged(this);
        }

        DropDelegate m_droped;
        public void SetDropCallback(DropDelegate Droped)
        {
            m_droped = Droped;
        }
        protected void FireDroped(IDataObject data)
        {
            if (m_droped != null)
                m_droped(this, data);
        }

        public FrameworkElement GetControlUI()
        {
            return this;
        }

        /// <summary>
        /// For each cell the switch values try the masked group first and the absolute group
        /// second, using the first one that returns zero or more. A negative result from both
        /// leaves the cell blank. Always returns true.
        /// </summary>
        public bool Show()
        {
            bool bVal = false;
            if (SnfValue != null)
            {
                // Bit position 3 of FUNCTION_03 is read here and written in Import, so the two
                // calls must change together.
                if (SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, 3, ref bVal) >= 0
                    || SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, 3, ref bVal) >= 0)
                {
                    if (bVal)
                        AutoIris.Content = "ON";
                    else
                        AutoIris.Content = "OFF";
                }
                else
                {
                    AutoIris.Content = "";
                }
            }
            else
            {
                AutoIris.Content = "";
            }

            // Each analog value is wrapped in a CnaShortValue marked valid and turned into display
            // text by ShortToNormalPaintDataConverter. The same steps repeat for level, mix ratio
            // and gain.
            short sVal = 0;
            if (SnfValue != null
                && SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_AUTO_IRIS_LEVEL, ref sVal) >= 0)
            {
                ShortToNormalPaintDataConverter con1 = new ShortToNormalPaintDataConverter();
                CnaShortValue val1 = new CnaShortValue();
                val1.m_valid = true;
                val1.m_value = sVal;
                Level.Content = (string)con1.Convert(val1, null, null, null);
            }
            else
            {
                Level.Content = "";
            }

            sVal = 0;
            if (SnfValue != null
                && SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_IRIS_MIX_RATIO, ref sVal) >= 0)
            {
                ShortToNormalPaintDataConverter con1 = new ShortToNormalPaintDataConverter();
                CnaShortValue val1 = new CnaShortValue();
                val1.m_valid = true;
                val1.m_value = sVal;
                Apl.Content = (string)con1.Convert(val1, null, null, null);
            }
            else
            {
                Apl.Content = "";
            }

            sVal = 0;
            if (SnfValue != null
                && SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_AUTO_IRIS_GAIN_P, ref sVal) >= 0)
            {
                ShortToNormalPaintDataConverter con1 = new ShortToNormalPaintDataConverter();
                CnaShortValue val1 = new CnaShortValue();
                val1.m_valid = true;
                val1.m_value = sVal;
                Gain.Content = (string)con1.Convert(val1, null, null, null);
            }
            else
            {
                Gain.Content = "";
            }

            // Only the first byte of the window pattern switch is displayed; the second is read
            // but not shown.
            byte bFrmkVal = 0;
            byte bWndwVal = 0;
            if (SnfValue != null
                && (SnfValue.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_AUTO_IRIS_WINDOW_PATTERN, ref bFrmkVal, ref bWndwVal) >= 0
                || SnfValue.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_AUTO_IRIS_WINDOW_PATTERN, ref bFrmkVal, ref bWndwVal) >= 0))
            {
                // Content gets the graphic converter's output and Tag gets the other converter's
                // output, both from the same byte.
                CnaByteValueToAutoIrisWindowPatternGraphicConverter con = new CnaByteValueToAutoIrisWindowPatternGraphicConverter();
                CnaByteValue val = new CnaByteValue();
                val.m_valid = true;
                val.m_value = bFrmkVal;
                Pattern.Content = con.Convert(val, null, null, null);

                CnaByteValueToAutoIrisWindowPatternConverter con2 = new CnaByteValueToAutoIrisWindowPatternConverter();
                CnaByteValue val2 = new CnaByteValue();
                val2.m_valid = true;
                val2.m_value = bFrmkVal;
                Pattern.Tag = con2.Convert(val2, null, null, null);
            }
            else
            {
                Pattern.Content = "";
            }

            return true;
        }

        // Export/Import
        public SnapDataCB Export()
        {
            // Returns null unless data is loaded and the control is visible and selected, so
            // callers must allow for null.
            SnapDataCB snap = null;
            if (SnfValue != null && Visible == true && Select == true)
            {
                SetSnapData(ref snap);
            }
            return snap;
        }
        public bool Import(SnapDataCB cb_data, ref SnapDataCB undo_data)
        {
            if (SnfValue == null)   // スタンドアロンファイル編集では未閲覧イメージスナップ情報は編集不可
                return false;

            // cb_data must not be null. Data made for a different panel type is refused before
            // anything is written.
            if (cb_data.Id != PanelId)
                return false;

            // The undo copy is taken before any write so that it holds the values as they were
            // before the import.
            SetSnapData(ref undo_data);
            // A clean control always becomes dirty. A control that is already dirty takes the
            // clipboard's flag, so dirty plus clean clipboard data gives false, and dirty plus
            // dirty clipboard data gives true.
            IsDirty = IsDirty ? cb_data.IsDirty : true;
            
            // Becomes true once any value is written. Each written cell also gets SetBasis with
            // its index so its outline and background are repainted.
            bool ret = false;

            bool bVal = false;
            if (cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, 3, ref bVal) >= 0
                || cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, 3, ref bVal) >= 0)
            {
                // Reading and writing pick their group separately, so a value read from the
                // clipboard's absolute group can be stored in this file's masked group.
                if (SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, 3, bVal) >= 0
                    || SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, 3, bVal) >= 0)
                {
                    ret = true;
                    SetBasis(this.Basis, 0);
                }
            }

            short sVal = 0;
            // Both the read and the write must succeed. sVal is reused for the next two analog
            // values; each successful read overwrites it before it is used.
            if(cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_AUTO_IRIS_LEVEL, ref sVal) >= 0
                && SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_AUTO_IRIS_LEVEL, sVal) >= 0)
            {
                ret = true;
                SetBasis(this.Basis, 1);
            }

            if(cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_IRIS_MIX_RATIO, ref sVal) >= 0
                && SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_IRIS_MIX_RATIO, sVal) >= 0)
            {
                ret = true;
                SetBasis(this.Basis, 2);
            }

            if(cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_AUTO_IRIS_GAIN_P, ref sVal) >= 0
                && SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_AUTO_IRIS_GAIN_P, sVal) >= 0)
            {
                ret = true;
                SetBasis(this.Basis, 3);
            }

            byte bFrmkVal = 0;
            byte bWndwVal = 0;
            if (cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_AUTO_IRIS_WINDOW_PATTERN, ref bFrmkVal, ref bWndwVal) >= 0
                || cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_AUTO_IRIS_WINDOW_PATTERN, ref bFrmkVal, ref bWndwVal) >= 0)
            {
                if (SnfValue.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_AUTO_IRIS_WINDOW_PATTERN, bFrmkVal, bWndwVal) >= 0
                    || SnfValue.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_AUTO_IRIS_WINDOW_PATTERN, bFrmkVal, bWndwVal) >= 0)
                {
                    ret = true;
                    SetBasis(this.Basis, 4);
                }
            }

            // Redraws only when something was written; a failed import leaves the display as it
            // was.
            if (ret)
                this.Show();

            return ret;
        }
        /// <summary>
        /// Index 0 to 4 maps to AutoIris, Level, Apl, Gain and Pattern, the same order CheckVariant
        /// and Import use. Basis is stored even for an out-of-range index, which returns false.
        /// </summary>
        public bool SetBasis(bool isBasis, int index)
        {
            this.Basis = isBasis;

            if (index == 0)
            {
                _SetBasis(isBasis, AutoIris, rctAutoIris);
                return true;
            }
            else if (index == 1)
            {
                _SetBasis(isBasis, Level, rctLevel);
                return true;
            }
            else if (index == 2)
            {
                _SetBasis(isBasis, Apl, rctApl);
                return true;
            }
            else if (index == 3)
            {
                _SetBasis(isBasis, Gain, rctGain);
                return true;
            }
            else if (index == 4)
            {
                _SetBasis(isBasis, Pattern, rctPattern);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Dispatcher.Invoke runs the repaint on the UI thread and waits for it, so callers on
        /// other threads are allowed. Only the basis branch sets the foreground; for other controls
        /// it is left to _CheckVariant.
        /// </summary>
        private void _SetBasis(bool isBasis, Label lbl, Rectangle rct)
        {
            if (isBasis == true)
            {
                this.Dispatcher.Invoke(
                    new Action(() =>
                    {
                        rct.Stroke = (Brush)Application.Current.FindResource("brushSceneComp");
                        lbl.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
                        lbl.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                    }));
            }
            else
            {
                this.Dispatcher.Invoke(
                    new Action(() =>
                    {
                        if (IsDirty == true)
                            rct.Stroke = (Brush)Application.Current.FindResource("brushSceneComp");
                        else
                            rct.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                        lbl.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    }));
            }
        }

        public bool CheckVariant(IMiniSnap ctrl, int index)
        {
            // ctrl must be null or this same control type, otherwise the cast throws
            // InvalidCastException. A null ctrl stays null and resets the cells to the default
            // color.
            MsuSnapAutoIrisFileControl basisCtrl = (MsuSnapAutoIrisFileControl)ctrl;
            // Indexes 0 to 3 compare the displayed label text. Index 4 compares the raw first
            // pattern byte from both SnapFiles instead, because Pattern.Content is a converted
            // object rather than text.
            if (index == 0)
            {
                _CheckVariant((basisCtrl != null) ? basisCtrl.AutoIris : null, AutoIris);
                return true;
            }
            else if (index == 1)
            {
                _CheckVariant((basisCtrl != null) ? basisCtrl.Level : null, Level);
                return true;
            }
            else if (index == 2)
            {
                _CheckVariant((basisCtrl != null) ? basisCtrl.Apl : null, Apl);
                return true;
            }
            else if (index == 3)
            {
                _CheckVariant((basisCtrl != null) ? basisCtrl.Gain : null, Gain);
                return true;
            }
            else if (index == 4)
            {
                byte bFrmkVal = 0;
                byte bWndwVal = 0;
                byte tFrmkVal = 0;
                byte tWndwVal = 0;
                // When the control is compared with itself, the pattern gets the basis color.
                if (ctrl != null && ctrl == this)
                {
                    this.Dispatcher.Invoke(
                        new Action(() =>
                        {
                            SetPatternColor((SolidColorBrush)Application.Current.FindResource("brushSceneBasis"));
                        }));
                }
                else if (ctrl != null && basisCtrl.SnfValue != null
                    && SnfValue != null
                && (basisCtrl.SnfValue.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_AUTO_IRIS_WINDOW_PATTERN, ref bFrmkVal, ref bWndwVal) >= 0
                    || basisCtrl.SnfValue.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_AUTO_IRIS_WINDOW_PATTERN, ref bFrmkVal, ref bWndwVal) >= 0)
                && (SnfValue.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_AUTO_IRIS_WINDOW_PATTERN, ref tFrmkVal, ref tWndwVal) >= 0
                    || SnfValue.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_AUTO_IRIS_WINDOW_PATTERN, ref tFrmkVal, ref tWndwVal) >= 0)
                && bFrmkVal != tFrmkVal)
                {
                    this.Dispatcher.Invoke(
                        new Action(() =>
                        {
                            SetPatternColor((SolidColorBrush)Application.Current.FindResource("brushSceneVariant"));
                        }));
                }
                else
                {
                    this.Dispatcher.Invoke(
                        new Action(() =>
                        {
                          SetPatternColor(null);
                        }));
                }
                return true;
            }
            return false;
        }

        private void _CheckVariant(Label basisLbl, Label thisLbl)
        {
            // The basis control keeps the foreground that _SetBasis gave it.
            if (Basis) return; //基本
            if (basisLbl != null)
            {
                this.Dispatcher.Invoke(
                    new Action(() =>
                    {
                        // The cast works because Show only ever puts strings into these four
                        // labels. Equal text, including two empty cells, restores the default
                        // foreground.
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
            else
            {
                this.Dispatcher.Invoke(
                    new Action(() =>
                    { 
                        thisLbl.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                    }));
            }
        }

        /// <summary>
        /// A Border gets the brush as its border. String content gets it as the label foreground,
        /// with null falling back to brushForeground. Any other content type is left unchanged. The
        /// type check is exact, so subclasses of Border are not matched.
        /// </summary>
        protected void SetPatternColor(Brush br)
        {
            if (Pattern.Content != null)
            {
                if (Pattern.Content.GetType() == typeof(Border))
                    ((Border)Pattern.Content).BorderBrush = br;
                else if (Pattern.Content.GetType() == typeof(string))
                {
                    this.Pattern.Foreground = (br != null) ? br : (SolidColorBrush)Application.Current.FindResource("brushForeground");
                }
            }
        }

        /// <summary>
        /// Collects up to five SnapData entries in a fixed order and skips any value the file
        /// lacks. SnfValue must not be null, which both callers check first.
        /// </summary>
        private void SetSnapData(ref SnapDataCB cb_data)
        {
            List<SnapData> snaps = new List<SnapData>();
            SnapData data = null;

            if (SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, ref data) >= 0
                || SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, ref data) >= 0)
                snaps.Add(new SnapData(data));

            if (SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_AUTO_IRIS_LEVEL, ref data) >= 0)
                snaps.Add(new SnapData(data));

            if (SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_IRIS_MIX_RATIO, ref data) >= 0)
                snaps.Add(new SnapData(data));

            if (SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_AUTO_IRIS_GAIN_P, ref data) >= 0)
                snaps.Add(new SnapData(data));

            if (SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_AUTO_IRIS_WINDOW_PATTERN, ref data) >= 0
                || SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_AUTO_IRIS_WINDOW_PATTERN, ref data) >= 0)
                snaps.Add(new SnapData(data));

            cb_data = new SnapDataCB(PanelId, snaps.ToArray());
            // Carries the dirty state so the receiving Import can apply the rule shown in its
            // dirty-flag line.
            cb_data.IsDirty = IsDirty;
        }

        /// <summary>
        /// Returns true for null or an empty string and false for any other object.
        /// </summary>
        private bool IsContentNullOrEmpty(object obj)
        {
            bool b = true;

            if (obj != null)
            {
                if (obj.GetType() == typeof(string))
                    b = string.IsNullOrEmpty((string)obj);
                else
                    b = (obj == null) ? true : false;
            }
            return b;
        }

        /// <summary>
        /// Press state shared by the mouse handlers: whether a drag may still start, where the
        /// press began, and whether the press already fired the click.
        /// </summary>
        private bool DragStarted { get; set; }
        private Point DragStartPos { get; set; }
        private bool DragStartSelected { get; set; }

        /// <summary>
        /// An unselected control fires its click on press, and the flag stops the release from
        /// firing a second one. A control that is already selected waits until release to fire it.
        /// </summary>
        private void UserControl_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragStarted = true;
            DragStartPos = e.GetPosition(this);
            DragStartSelected = false;
            if (Select == false)
            {
                bool shift = (Keyboard.Modifiers & ModifierKeys.Shift) != 0;
                bool ctrl = (Keyboard.Modifiers & ModifierKeys.Control) != 0;
                FireClicked(shift, ctrl);
                // すでに選択されている部品にドラッグ開始した時にMouseMove()メソッド内でDragStarted = falseとした後、MouseLeftButtonUp()メソッドが動作するのを防ぐ
                DragStartSelected = true;
            }
            // Marking the press handled keeps it from reaching the child labels.
            e.Handled = true;
        }

        private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // フォーカスが互換部品などの他の部品にあって、編集部品が未選択だった場合、MouseLeftButtonDown()が呼ばれないので、
            // DragStarted->trueになっておらずここの処理は動作しない。また、DragStartedに依存すると、コンテキストメニューから
            // 表示をクリックした時にフォーカス側の部品にThisClickが入るので、DragStartedには依存しない
            if (DragStartSelected == false)
            {
                bool shift = (Keyboard.Modifiers & ModifierKeys.Shift) != 0;
                bool ctrl = (Keyboard.Modifiers & ModifierKeys.Control) != 0;
                FireClicked(shift, ctrl);
                e.Handled = true;
            }
        }

        private void UserControl_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (DragStarted == true && e.LeftButton == MouseButtonState.Pressed)
            {
                Point pos = e.GetPosition(this);
                // A drag starts once movement passes the system minimum on either axis. For
                // example, with a 4-pixel minimum, a 5-pixel horizontal move fires FireDraged.
                if (Math.Abs(pos.X - DragStartPos.X) > SystemParameters.MinimumHorizontalDragDistance
                    || Math.Abs(pos.Y - DragStartPos.Y) > SystemParameters.MinimumVerticalDragDistance)
                {
                    // Cleared first so that further moves during the same press do not start a
                    // second drag.
                    DragStarted = false;
                    FireDraged();
                    e.Handled = true;
                }
            }
        }

        private void UserControl_PreviewDragOver(object sender, DragEventArgs e)
        {
            IDataObject v_data_object = e.Data;
            // Only the "PC-MSU SnapData" format is accepted, and only as a copy. Everything else
            // shows no drop effect.
            DataFormat v_data_format = DataFormats.GetDataFormat("PC-MSU SnapData");
            if (v_data_object != null && v_data_object.GetDataPresent(v_data_format.Name) == true)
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
            IDataObject v_data_object = e.Data;
            // Passes the raw data object on without checking its format, so the drop callback must
            // check it itself.
            FireDroped(v_data_object);
            e.Handled = true;
        }
    }
}
