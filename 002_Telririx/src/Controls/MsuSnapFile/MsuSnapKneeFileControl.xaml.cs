/*
 * Displays and edits the knee section of a snap file as a grid of fifteen labelled cells: four
 * on/off switches read as single bits and eleven analog values formatted by a converter. Assigning
 * SnfValue runs Show, which fills every label from the file. Export packages the raw commands
 * behind those cells into a SnapDataCB. Import writes such a package back into the file, keeps an
 * undo package and restyles each changed cell. SetBasis and CheckVariant colour the cells so that
 * one control acts as the reference and the others highlight labels whose text differs from it.
 * Mouse and drag handlers turn presses, moves and drops into the click, drag and drop callbacks
 * that an owner registers.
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

using System.Windows.Threading;


using Telririx.Common.MsuConverter;
using Telririx.Common.MiniSnapIF;
using Telririx.Common.CameraFile;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Controls.MsuSnapFile
{
    public partial class MsuSnapKneeFileControl : UserControl, IMiniSnap
    {
        /// <summary>
        /// Cell positions 0 to 14. Import passes these numbers to SetBasis, and both SetBasis and
        /// CheckVariant map each one to its label and rectangle. Any number outside this range
        /// makes both methods return false without changing a cell.
        /// </summary>
        private enum eIndex
        {
            Knee = 0,
            PointMaster = 1,
            PointR = 2,
            PointG = 3,
            PointB = 4,
            KneeMax = 5,
            SlopeMaster = 6,
            SlopeR = 7,
            SlopeG = 8,
            SlopeB = 9,
            AutoKnee = 10,
            PointLimit = 11,
            AutoSlope = 12,
            SoftKnee = 13,
            SoftKneeRadius = 14,
        }

        /// <summary>
        /// Starts at -1 and is only stored and returned through Index; nothing in this control
        /// reads it.
        /// </summary>
        private int m_index = -1;

        /// <summary>
        /// The snap file whose knee commands are shown and edited. While it is null, Show blanks
        /// every cell, Export returns null and Import returns false.
        /// </summary>
        private SnapFile m_snfValue;
        private bool m_select;
        /// <summary>
        /// Backs IsDirty. Import sets it, and _SetBasis reads it to choose a cell's outline when
        /// this control is not the basis.
        /// </summary>
        private bool m_dirty;

        /// <summary>
        /// ドラッグス開始済みフラグ
        /// </summary>
        private bool DragStarted { get; set; }

        /// <summary>
        /// ドラッグ開始位置
        /// </summary>
        private Point DragStartPos { get; set; }

        /// <summary>
        /// ドラッグ開始時にの選択済み状態
        /// </summary>
        private bool DragStartSelected { get; set; }

        /// <summary>
        /// InitializeComponent creates the labels and rectangles from the XAML, and every other
        /// member uses them, so it must run before anything else touches the control.
        /// </summary>
        public MsuSnapKneeFileControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Fixed identifier for this panel type. Import rejects packages carrying any other id, and
        /// SetSnapData stamps this id on every package it builds.
        /// </summary>
        public MiniSnapId PanelId
        {
            get
            {
                return MiniSnapId.PI_SNAP_KNEE;
            }
        }
        public int Index
        {
            get { return m_index; }
            set { m_index = value; }
        }

        public SnapFile SnfValue
        {
            get
            {
                return m_snfValue;
            }
            // Assigning a file redraws at once, so callers need not call Show afterwards.
            // Assigning null blanks all fifteen cells.
            set
            {
                m_snfValue = value;
                this.Show();
            }
        }

        public bool Visible
        {
            get
            {
                return (this.Visibility == Visibility.Visible);
            }
            set
            {
                if (value)
                {
                    this.Visibility = Visibility.Visible;
                }
                else
                {
                    // Hidden rather than Collapsed keeps the control's layout space while it is
                    // not shown. Export also stops producing data while the control is hidden.
                    this.Visibility = Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// Selection state, which Export requires and the mouse handlers test. The setter only
        /// changes the outline and does not fire the click callback.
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
                if (m_select)
                {
                    // The selection frame comes from an application resource, and FindResource
                    // throws if the key cannot be found.
                    rctSelect.Stroke = (Brush)Application.Current.FindResource("brushSceneSelect");
                }
                else
                {
                    rctSelect.Stroke = null;
                }
            }
        }

        /// <summary>
        /// Set by SetBasis. When true, _CheckVariant leaves this control's text colours alone, and
        /// Import repaints the changed cells in the basis style.
        /// </summary>
        public bool Basis { get; set; }

        public bool IsDirty
        {
            get
            {
                return m_dirty;
            }
            set
            {
                m_dirty = value;
                // Clearing the flag resets all fifteen cell outlines to the normal cell brush.
                // Setting it leaves the outlines untouched, because _SetBasis paints dirty
                // outlines cell by cell as values are imported.
                if (!m_dirty)
                {
                    rctKnee.Stroke                 = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    rctPointMaster.Stroke          = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    rctPointR.Stroke               = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    rctPointG.Stroke               = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    rctPointB.Stroke               = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    rctKneeMax.Stroke              = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    rctSlopeMaster.Stroke          = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    rctSlopeR.Stroke               = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    rctSlopeG.Stroke               = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    rctSlopeB.Stroke               = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    rctAutoKnee.Stroke             = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    rctPointLimit.Stroke           = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    rctAutoSlope.Stroke            = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    rctSoftKnee.Stroke             = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    rctSoftKneeRadius.Stroke       = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
            }
        }
        /// <summary>
        /// Always true, so owners always treat this panel as editable.
        /// </summary>
        public bool Editable
        {
            get
            {
                return (true);
            }
        }

        /// <summary>
        /// Each of these holds at most one handler. The Set...Callback methods assign rather than
        /// add, so a later call replaces the earlier handler and passing null removes it.
        /// </summary>
        private event ClickDelegate m_clicked;
        private event DragDelegate m_draged;
        private event DropDelegate m_droped;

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
        /// Returns the control itself, so owners can place it in a layout through the IMiniSnap
        /// interface.
        /// </summary>
        public FrameworkElement GetControlUI()
        {
            return (this);
        }

        /// <summary>
        /// Rebuilds every label from SnfValue and always returns true. A switch cell reads one bit
        /// from the masked switch group, and reads the absolute switch group only if the first read
        /// returns a negative status. The cell is blanked when SnfValue is null or both reads fail;
        /// otherwise it shows ON or OFF. Analog cells are read from the absolute analog group and
        /// formatted through ShortToNormalPaintDataConverter.
        /// </summary>
        public bool Show()
        {
            bool bValue = false;
            // Knee is bit 5 of the FUNCTION_01 command. If the masked read returns 0, the inner &&
            // is false without touching the absolute group, so the else branch shows the masked
            // bit. The cell is left blank only when the masked read and then the absolute read
            // both return values below 0.
            if ((SnfValue == null) || ((SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 5, ref bValue) < 0) && (SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 5, ref bValue) < 0)))
            {
                this.Knee.Content = "";
            }
            else
            {
                // bValue is shared by all four switch reads, but it is only used in the branch
                // reached after a successful read, so it carries nothing from one cell to the
                // next.
                if (bValue == true) this.Knee.Content = "ON";
                else this.Knee.Content = "OFF";
            }
            // KneeMax is bit 4 of the FUNCTION_05 command and uses the same masked-then-absolute
            // fallback.
            if ((SnfValue == null) || ((SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_05, 4, ref bValue) < 0) && (SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_05, 4, ref bValue) < 0)))
            {
                this.KneeMax.Content = "";
            }
            else
            {
                if (bValue == true) this.KneeMax.Content = "ON";
                else this.KneeMax.Content = "OFF";
            }
            // AutoKnee is bit 6 of the same FUNCTION_01 command that holds the Knee bit.
            if ((SnfValue == null) || ((SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 6, ref bValue) < 0) && (SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 6, ref bValue) < 0)))
            {
                this.AutoKnee.Content = "";
            }
            else
            {
                if (bValue == true) this.AutoKnee.Content = "ON";
                else this.AutoKnee.Content = "OFF";
            }
            // SoftKnee is bit 7 of the MODE_SW_05 command.
            if ((SnfValue == null) || ((SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_MODE_SW_05, 7, ref bValue) < 0) && (SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_MODE_SW_05, 7, ref bValue) < 0)))
            {
                this.SoftKnee.Content = "";
            }
            else
            {
                if (bValue == true) this.SoftKnee.Content = "ON";
                else this.SoftKnee.Content = "OFF";
            }

            short value = 0;
            // Analog values are read only from the absolute analog group, so a single failed read
            // blanks the cell.
            if ((SnfValue == null) || (SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MASTER_KNEE_POINT, ref value) < 0))
            {
                this.PointMaster.Content = "";
            }
            else
            {
                // The converter receives the raw short wrapped in a CnaShortValue marked valid,
                // and its result is cast to string for the label. A new converter and wrapper are
                // created for every cell.
                ShortToNormalPaintDataConverter ntpdConv = new ShortToNormalPaintDataConverter();
                CnaShortValue so = new CnaShortValue();
                so.m_valid = true;
                so.m_value = value;
                this.PointMaster.Content = (string)ntpdConv.Convert(so, null, null, null);
            }
            {
                // Each remaining analog cell sits in its own braces so that the name wvalue can be
                // reused. The same pattern covers the R, G and B points, the four slopes, the
                // auto-knee limit and slope, and the soft-knee radius.
                short wvalue = 0;
                if ((SnfValue == null) || (SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_POINT_R, ref wvalue) < 0))
                {
                    this.PointR.Content = "";
                }
                else
                {
                    ShortToNormalPaintDataConverter ntpdConv = new ShortToNormalPaintDataConverter();
                    CnaShortValue so = new CnaShortValue();
                    so.m_valid = true;
                    so.m_value = wvalue;
                    this.PointR.Content = (string)ntpdConv.Convert(so, null, null, null);
                }
            }
            {
                short wvalue = 0;
                if ((SnfValue == null) || (SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_POINT_G, ref wvalue) < 0))
                {
                    this.PointG.Content = "";
                }
                else
                {
                    ShortToNormalPaintDataConverter ntpdConv = new ShortToNormalPaintDataConverter();
                    CnaShortValue so = new CnaShortValue();
                    so.m_valid = true;
                    so.m_value = wvalue;
                    this.PointG.Content = (string)ntpdConv.Convert(so, null, null, null);
                }
            }
            {
                short wvalue = 0;
                if ((SnfValue == null) || (SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_POINT_B, ref wvalue) < 0))
                {
                    this.PointB.Content = "";
                }
                else
                {
                    ShortToNormalPaintDataConverter ntpdConv = new ShortToNormalPaintDataConverter();
                    CnaShortValue so = new CnaShortValue();
                    so.m_valid = true;
                    so.m_value = wvalue;
                    this.PointB.Content = (string)ntpdConv.Convert(so, null, null, null);
                }
            }
            {
                short wvalue = 0;
                if ((SnfValue == null) || (SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MASTER_KNEE_SLOPE, ref wvalue) < 0))
                {
                    this.SlopeMaster.Content = "";
                }
                else
                {
                    ShortToNormalPaintDataConverter ntpdConv = new ShortToNormalPaintDataConverter();
                    CnaShortValue so = new CnaShortValue();
                    so.m_valid = true;
                    so.m_value = wvalue;
                    this.SlopeMaster.Content = (string)ntpdConv.Convert(so, null, null, null);
                }
            }
            {
                short wvalue = 0;
                if ((SnfValue == null) || (SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_SLOPE_R, ref wvalue) < 0))
                {
                    this.SlopeR.Content = "";
                }
                else
                {
                    ShortToNormalPaintDataConverter ntpdConv = new ShortToNormalPaintDataConverter();
                    CnaShortValue so = new CnaShortValue();
                    so.m_valid = true;
                    so.m_value = wvalue;
                    this.SlopeR.Content = (string)ntpdConv.Convert(so, null, null, null);
                }
            }
            {
                short wvalue = 0;
                if ((SnfValue == null) || (SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_SLOPE_G, ref wvalue) < 0))
                {
                    this.SlopeG.Content = "";
                }
                else
                {
                    ShortToNormalPaintDataConverter ntpdConv = new ShortToNormalPaintDataConverter();
                    CnaShortValue so = new CnaShortValue();
                    so.m_valid = true;
                    so.m_value = wvalue;
                    this.SlopeG.Content = (string)ntpdConv.Convert(so, null, null, null);
                }
            }
            {
                short wvalue = 0;
                if ((SnfValue == null) || (SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_SLOPE_B, ref wvalue) < 0))
                {
                    this.SlopeB.Content = "";
                }
                else
                {
                    ShortToNormalPaintDataConverter ntpdConv = new ShortToNormalPaintDataConverter();
                    CnaShortValue so = new CnaShortValue();
                    so.m_valid = true;
                    so.m_value = wvalue;
                    this.SlopeB.Content = (string)ntpdConv.Convert(so, null, null, null);
                }
            }
            {
                short wvalue = 0;
                if ((SnfValue == null) || (SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_AUTO_KNEE_POINT_LIMIT, ref wvalue) < 0))
                {
                    this.PointLimit.Content = "";
                }
                else
                {
                    ShortToNormalPaintDataConverter ntpdConv = new ShortToNormalPaintDataConverter();
                    CnaShortValue so = new CnaShortValue();
                    so.m_valid = true;
                    so.m_value = wvalue;
                    this.PointLimit.Content = (string)ntpdConv.Convert(so, null, null, null);
                }
            }
            {
                short wvalue = 0;
                if ((SnfValue == null) || (SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_AUTO_KNEE_SLOPE, ref wvalue) < 0))
                {
                    this.AutoSlope.Content = "";
                }
                else
                {
                    ShortToNormalPaintDataConverter ntpdConv = new ShortToNormalPaintDataConverter();
                    CnaShortValue so = new CnaShortValue();
                    so.m_valid = true;
                    so.m_value = wvalue;
                    this.AutoSlope.Content = (string)ntpdConv.Convert(so, null, null, null);
                }
            }
            {
                short wvalue = 0;
                if ((SnfValue == null) || (SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SOFT_KNEE_RADIUS, ref wvalue) < 0))
                {
                    this.SoftKneeRadius.Content = "";
                }
                else
                {
                    ShortToNormalPaintDataConverter ntpdConv = new ShortToNormalPaintDataConverter();
                    CnaShortValue so = new CnaShortValue();
                    so.m_valid = true;
                    so.m_value = wvalue;
                    this.SoftKneeRadius.Content = (string)ntpdConv.Convert(so, null, null, null);
                }
            }
            return (true);
        }
        /// <summary>
        /// Returns null unless a file is loaded and the control is both visible and selected. An
        /// owner that gathers exports from many panels therefore only gets packages from the shown,
        /// selected ones.
        /// </summary>
        public SnapDataCB Export()
        {
            SnapDataCB cb_data = null;
            if (this.SnfValue != null && this.Visible && this.Select)
            {
                this.SetSnapData(out cb_data);
            }
            return (cb_data);
        }
        /// <summary>
        /// Copies each knee value present in cb_data into SnfValue and returns true if at least one
        /// value was written. It returns false, leaving undo_data untouched, when no file is loaded
        /// or when the package belongs to another panel type. Once a file is loaded, a null cb_data
        /// throws, because its Id is read before anything else is checked.
        /// </summary>
        public bool Import(SnapDataCB cb_data, ref SnapDataCB undo_data)
        {
            if (this.SnfValue == null)
                return (false);

            if (cb_data.Id != this.PanelId)
                return (false);

            // The undo package is captured before any write, so it holds the file's values from
            // before this import. It is filled even when nothing in cb_data ends up being applied.
            this.SetSnapData(out undo_data);

            // A clean control becomes dirty, while an already dirty control takes the package's
            // own flag. For example, a dirty control receiving a clean package gets false, and the
            // IsDirty setter then resets every outline to the normal brush before the cells below
            // are repainted.
            this.IsDirty = this.IsDirty ? cb_data.IsDirty : true;
            {
                bool res = false;
                bool value = false;

                // A switch bit is read from the package's masked group, falling back to its
                // absolute group. It is then written into the file's masked group, falling back to
                // the file's absolute group, and both halves must succeed. Because of the
                // short-circuit, each absolute group is only touched when the masked call returns
                // a negative status.
                if(((cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 5, ref value) >= 0) || (cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 5, ref value) >= 0)) && ((this.SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 5, value) >= 0) || (this.SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 5, value) >= 0)))
                {
                    res = true;
                    // Repaints the changed cell with the control's current basis state. The number
                    // passed matches eIndex, here Knee.
                    this.SetBasis(this.Basis, 0);
                }

                // wValue is reused for every analog item. A failed read skips the write through
                // &&, so a value left over from the previous item is never written.
                short wValue = 0;

                // Analog items use the absolute analog group on both sides. A change is marked
                // only when a successful read is followed by a successful write.
                if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MASTER_KNEE_POINT, ref wValue) >= 0) && (this.SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MASTER_KNEE_POINT, wValue) >= 0))
                {
                    res = true;
                    this.SetBasis(this.Basis, 1);
                }

                if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_POINT_R, ref wValue) >= 0) && (this.SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_POINT_R, wValue) >= 0))
                {
                    res = true;
                    this.SetBasis(this.Basis, 2);
                }

                if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_POINT_G, ref wValue) >= 0) && (this.SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_POINT_G, wValue) >= 0))
                {
                    res = true;
                    this.SetBasis(this.Basis, 3);
                }

                if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_POINT_B, ref wValue) >= 0) && (this.SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_POINT_B, wValue) >= 0))
                {
                    res = true;
                    this.SetBasis(this.Basis, 4);
                }

                // KneeMax, bit 4 of FUNCTION_05, repaints cell 5.
                if(((cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_05, 4, ref value) >= 0) || (cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_05, 4, ref value) >= 0)) && ((this.SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_05, 4, value) >= 0) || (this.SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_05, 4, value) >= 0)))
                {
                    res = true;
                    this.SetBasis(this.Basis, 5);
                }

                if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MASTER_KNEE_SLOPE, ref wValue) >= 0) && (this.SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MASTER_KNEE_SLOPE, wValue) >= 0))
                {
                    res = true;
                    this.SetBasis(this.Basis, 6);
                }

                if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_SLOPE_R, ref wValue) >= 0) && (this.SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_SLOPE_R, wValue) >= 0))
                {
                    res = true;
                    this.SetBasis(this.Basis, 7);
                }

                if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_SLOPE_G, ref wValue) >= 0) && (this.SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_SLOPE_G, wValue) >= 0))
                {
                    res = true;
                    this.SetBasis(this.Basis, 8);
                }

                if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_SLOPE_B, ref wValue) >= 0) && (this.SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_SLOPE_B, wValue) >= 0))
                {
                    res = true;
                    this.SetBasis(this.Basis, 9);
                }

                // AutoKnee writes bit 6 into the same FUNCTION_01 command that the Knee step above
                // wrote bit 5 into.
                if(((cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 6, ref value) >= 0) || (cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 6, ref value) >= 0)) && ((this.SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 6, value) >= 0) || (this.SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 6, value) >= 0)))
                {
                    res = true;
                    this.SetBasis(this.Basis, 10);
                }

                if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_AUTO_KNEE_POINT_LIMIT, ref wValue) >= 0) && (this.SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_AUTO_KNEE_POINT_LIMIT, wValue) >= 0))
                {
                    res = true;
                    this.SetBasis(this.Basis, 11);
                }

                if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_AUTO_KNEE_SLOPE, ref wValue) >= 0) && (this.SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_AUTO_KNEE_SLOPE, wValue) >= 0))
                {
                    res = true;
                    this.SetBasis(this.Basis, 12);
                }

                // SoftKnee, bit 7 of MODE_SW_05, repaints cell 13.
                if(((cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_MODE_SW_05, 7, ref value) >= 0) || (cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_MODE_SW_05, 7, ref value) >= 0)) && ((this.SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_MODE_SW_05, 7, value) >= 0) || (this.SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_MODE_SW_05, 7, value) >= 0)))
                {
                    res = true;
                    this.SetBasis(this.Basis, 13);
                }

                if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SOFT_KNEE_RADIUS, ref wValue) >= 0) && (this.SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SOFT_KNEE_RADIUS, wValue) >= 0))
                {
                    res = true;
                    this.SetBasis(this.Basis, 14);
                }

                // Labels are rebuilt only when at least one value was written. If every item
                // fails, the display is left as it was and false is returned, although the dirty
                // flag and the undo package were already set above.
                if (res == true)
                {
                    this.Show();
                }
                return (res);
            }
        }

        /// <summary>
        /// Records whether this control is the basis, then restyles the one cell named by index, an
        /// eIndex value. It returns false for any index outside 0 to 14, but Basis is updated even
        /// in that case.
        /// </summary>
        public bool SetBasis(bool isBasis, int index)
        {
            this.Basis = isBasis;

            if (index == (int)MsuSnapKneeFileControl.eIndex.Knee)
            {
                this._SetBasis(isBasis, Knee, rctKnee);
                return (true);
            }
            else if (index == (int)MsuSnapKneeFileControl.eIndex.PointMaster)
            {
                this._SetBasis(isBasis, PointMaster, rctPointMaster);
                return (true);
            }
            else if (index == (int)MsuSnapKneeFileControl.eIndex.PointR)
            {
                this._SetBasis(isBasis, PointR, rctPointR);
                return (true);
            }
            else if (index == (int)MsuSnapKneeFileControl.eIndex.PointG)
            {
                this._SetBasis(isBasis, PointG, rctPointG);
                return (true);
            }
            else if (index == (int)MsuSnapKneeFileControl.eIndex.PointB)
            {
                this._SetBasis(isBasis, PointB, rctPointB);
                return (true);
            }
            else if (index == (int)MsuSnapKneeFileControl.eIndex.KneeMax)
            {
                this._SetBasis(isBasis, KneeMax, rctKneeMax);
                return (true);
            }
            else if (index == (int)MsuSnapKneeFileControl.eIndex.SlopeMaster)
            {
                this._SetBasis(isBasis, SlopeMaster, rctSlopeMaster);
                return (true);
            }
            else if (index == (int)MsuSnapKneeFileControl.eIndex.SlopeR)
            {
                this._SetBasis(isBasis, SlopeR, rctSlopeR);
                return (true);
            }
            else if (index == (int)MsuSnapKneeFileControl.eIndex.SlopeG)
            {
                this._SetBasis(isBasis, SlopeG, rctSlopeG);
                return (true);
            }
            else if (index == (int)MsuSnapKneeFileControl.eIndex.SlopeB)
            {
                this._SetBasis(isBasis, SlopeB, rctSlopeB);
                return (true);
            }
            else if (index == (int)MsuSnapKneeFileControl.eIndex.AutoKnee)
            {
                this._SetBasis(isBasis, AutoKnee, rctAutoKnee);
                return (true);
            }
            else if (index == (int)MsuSnapKneeFileControl.eIndex.PointLimit)
            {
                this._SetBasis(isBasis, PointLimit, rctPointLimit);
                return (true);
            }
            else if (index == (int)MsuSnapKneeFileControl.eIndex.AutoSlope)
            {
                this._SetBasis(isBasis, AutoSlope, rctAutoSlope);
                return (true);
            }
            else if (index == (int)MsuSnapKneeFileControl.eIndex.SoftKnee)
            {
                this._SetBasis(isBasis, SoftKnee, rctSoftKnee);
                return (true);
            }
            else if (index == (int)MsuSnapKneeFileControl.eIndex.SoftKneeRadius)
            {
                this._SetBasis(isBasis, SoftKneeRadius, rctSoftKneeRadius);
                return (true);
            }

            return (false);
        }
        /// <summary>
        /// Runs through Dispatcher.Invoke, which executes the brush changes synchronously on the
        /// control's UI thread, so it can be called from other threads. A basis cell gets the
        /// comparison outline, the selected background and the basis text colour. A non-basis cell
        /// gets the comparison outline only while dirty and a normal background, and keeps its
        /// current text colour, which _CheckVariant manages.
        /// </summary>
        private void _SetBasis(bool isBasis, Label lbl, Rectangle rct)
        {
            if (isBasis)
            {
                this.Dispatcher.Invoke(
                    new Action(() =>
                    {
                        rct.Stroke = (Brush)System.Windows.Application.Current.FindResource("brushSceneComp");
                        lbl.Background = (SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneSelectCellBg");
                        lbl.Foreground = (SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneBasis");
                    }));
            }
            else
            {
                this.Dispatcher.Invoke(
                    new Action(() =>
                    {
                        // A dirty control keeps the comparison outline on its cells even when it
                        // is not the basis, so imported but unsaved values stay marked.
                        if (this.IsDirty)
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

        /// <summary>
        /// Compares one cell of this control with the same cell of ctrl, which is expected to be
        /// the basis control, and recolours this control's label. The explicit cast throws
        /// InvalidCastException if ctrl is another IMiniSnap type. A null ctrl is allowed and
        /// resets the label's colour. For an index outside eIndex it returns false and does
        /// nothing.
        /// </summary>
        public bool CheckVariant(IMiniSnap ctrl, int index)
        {
            MsuSnapKneeFileControl msuSnapKneeFileCtrl = (MsuSnapKneeFileControl)ctrl;

            if (index == (int)MsuSnapKneeFileControl.eIndex.Knee)
            {
                this._CheckVariant((msuSnapKneeFileCtrl != null) ? msuSnapKneeFileCtrl.Knee : null, this.Knee);
                return (true);
            }
            else if (index == (int)MsuSnapKneeFileControl.eIndex.PointMaster)
            {
                this._CheckVariant((msuSnapKneeFileCtrl != null) ? msuSnapKneeFileCtrl.PointMaster : null, this.PointMaster);
                return (true);
            }
            else if (index == (int)MsuSnapKneeFileControl.eIndex.PointR)
            {
                this._CheckVariant((msuSnapKneeFileCtrl != null) ? msuSnapKneeFileCtrl.PointR : null, this.PointR);
                return (true);
            }
            else if (index == (int)MsuSnapKneeFileControl.eIndex.PointG)
            {
                this._CheckVariant((msuSnapKneeFileCtrl != null) ? msuSnapKneeFileCtrl.PointG : null, this.PointG);
                return (true);
            }
            else if (index == (int)MsuSnapKneeFileControl.eIndex.PointB)
            {
                this._CheckVariant((msuSnapKneeFileCtrl != null) ? msuSnapKneeFileCtrl.PointB : null, this.PointB);
                return (true);
            }
            else if (index == (int)MsuSnapKneeFileControl.eIndex.KneeMax)
            {
                this._CheckVariant((msuSnapKneeFileCtrl != null) ? msuSnapKneeFileCtrl.KneeMax : null, this.KneeMax);
                return (true);
            }
            else if (index == (int)MsuSnapKneeFileControl.eIndex.SlopeMaster)
            {
                this._CheckVariant((msuSnapKneeFileCtrl != null) ? msuSnapKneeFileCtrl.SlopeMaster : null, this.SlopeMaster);
                return (true);
            }
            else if (index == (int)MsuSnapKneeFileControl.eIndex.SlopeR)
            {
                this._CheckVariant((msuSnapKneeFileCtrl != null) ? msuSnapKneeFileCtrl.SlopeR : null, this.SlopeR);
                return (true);
            }
            else if (index == (int)MsuSnapKneeFileControl.eIndex.SlopeG)
            {
                this._CheckVariant((msuSnapKneeFileCtrl != null) ? msuSnapKneeFileCtrl.SlopeG : null, this.SlopeG);
                return (true);
            }
            else if (index == (int)MsuSnapKneeFileControl.eIndex.SlopeB)
            {
                this._CheckVariant((msuSnapKneeFileCtrl != null) ? msuSnapKneeFileCtrl.SlopeB : null, this.SlopeB);
                return (true);
            }
            else if (index == (int)MsuSnapKneeFileControl.eIndex.AutoKnee)
            {
                this._CheckVariant((msuSnapKneeFileCtrl != null) ? msuSnapKneeFileCtrl.AutoKnee : null, this.AutoKnee);
                return (true);
            }
            else if (index == (int)MsuSnapKneeFileControl.eIndex.PointLimit)
            {
                this._CheckVariant((msuSnapKneeFileCtrl != null) ? msuSnapKneeFileCtrl.PointLimit : null, this.PointLimit);
                return (true);
            }
            else if (index == (int)MsuSnapKneeFileControl.eIndex.AutoSlope)
            {
                this._CheckVariant((msuSnapKneeFileCtrl != null) ? msuSnapKneeFileCtrl.AutoSlope : null, this.AutoSlope);
                return (true);
            }
            else if (index == (int)MsuSnapKneeFileControl.eIndex.SoftKnee)
            {
                this._CheckVariant((msuSnapKneeFileCtrl != null) ? msuSnapKneeFileCtrl.SoftKnee : null, this.SoftKnee);
                return (true);
            }
            else if (index == (int)MsuSnapKneeFileControl.eIndex.SoftKneeRadius)
            {
                this._CheckVariant((msuSnapKneeFileCtrl != null) ? msuSnapKneeFileCtrl.SoftKneeRadius : null, this.SoftKneeRadius);
                return (true);
            }

            return (false);
        }
        /// <summary>
        /// The basis control itself is never recoloured. Comparison is by label text, so two values
        /// that format to the same string count as equal, and two blank cells match each other.
        /// </summary>
        private void _CheckVariant(Label basisLbl, Label thisLbl)
        {
            if (this.Basis != false)
                return;

            if (basisLbl != null)
            {
                // When a control's own label is passed as the basis, it would be compared with
                // itself; that case is skipped and the colour is left as it was.
                if (basisLbl != thisLbl)
                {
                    this.Dispatcher.Invoke(
                        new Action(() =>
                        {
                            // Content is cast to string, which holds for labels filled by Show
                            // because Show only stores strings. If the basis shows ON and this
                            // cell shows OFF, the cell gets the variant brush; if both show ON, it
                            // gets the normal foreground.
                            if ((string)basisLbl.Content != (string)thisLbl.Content)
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
                // With no basis label to compare against, the label returns to the normal
                // foreground.
                this.Dispatcher.Invoke(
                    new Action(() =>
                    {
                        thisLbl.Foreground = (SolidColorBrush)System.Windows.Application.Current.FindResource("brushForeground");
                    }));
            }
        }

        /// <summary>
        /// Collects the raw command records behind every cell into a package tagged with PanelId
        /// and the current dirty flag. Each record found is wrapped in a new SnapData. Records that
        /// cannot be read are left out, so the package may hold fewer entries than there are cells,
        /// or none at all. SnfValue must not be null when this runs.
        /// </summary>
        private void SetSnapData(out SnapDataCB cb_data)
        {
            List<SnapData> sd = new List<SnapData>();

            // data is passed by ref to every lookup and wrapped right after each successful read,
            // so each entry is built from the record just fetched.
            SnapData data = null;

            if (this.SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, ref data) >= 0 || this.SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, ref data) >= 0)
            {
                sd.Add(new SnapData(data));
            }

            if (this.SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_05, ref data) >= 0 || this.SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_05, ref data) >= 0)
            {
                sd.Add(new SnapData(data));
            }

            // The FUNCTION_01 record is fetched again here, once for each of its two bits (Knee
            // and AutoKnee), so the package carries two entries for that command.
            if (this.SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, ref data) >= 0 || this.SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, ref data) >= 0)
            {
                sd.Add(new SnapData(data));
            }

            if (this.SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_MODE_SW_05, ref data) >= 0 || this.SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_MODE_SW_05, ref data) >= 0)
            {
                sd.Add(new SnapData(data));
            }

            // Analog records come only from the absolute analog group, in the same order as the
            // cells are filled in Show.
            if (this.SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MASTER_KNEE_POINT, ref data) >= 0)
            {
                sd.Add(new SnapData(data));
            }

            if (this.SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_POINT_R, ref data) >= 0)
            {
                sd.Add(new SnapData(data));
            }

            if (this.SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_POINT_G, ref data) >= 0)
            {
                sd.Add(new SnapData(data));
            }

            if (this.SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_POINT_B, ref data) >= 0)
            {
                sd.Add(new SnapData(data));
            }

            if (this.SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MASTER_KNEE_SLOPE, ref data) >= 0)
            {
                sd.Add(new SnapData(data));
            }

            if (this.SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_SLOPE_R, ref data) >= 0)
            {
                sd.Add(new SnapData(data));
            }

            if (this.SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_SLOPE_G, ref data) >= 0)
            {
                sd.Add(new SnapData(data));
            }

            if (this.SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_SLOPE_B, ref data) >= 0)
            {
                sd.Add(new SnapData(data));
            }

            if (this.SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_AUTO_KNEE_POINT_LIMIT, ref data) >= 0)
            {
                sd.Add(new SnapData(data));
            }

            if (this.SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_AUTO_KNEE_SLOPE, ref data) >= 0)
            {
                sd.Add(new SnapData(data));
            }

            if (this.SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SOFT_KNEE_RADIUS, ref data) >= 0)
            {
                sd.Add(new SnapData(data));
            }

            // The array keeps the order in which records were added: switch commands first, then
            // analog values.
            cb_data = new SnapDataCB(this.PanelId, sd.ToArray());
            cb_data.IsDirty = IsDirty;
        }

        /// <summary>
        /// Each Fire method calls its stored callback with this control as the sender, or does
        /// nothing when no callback is set.
        /// </summary>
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
        /// A press arms drag detection and records where it began. If the control was not yet
        /// selected, the click is reported at once and DragStartSelected records this so the
        /// release does not report it again. A press on an already selected control leaves the
        /// click to the release, after any drag that starts in between. Marking the event handled
        /// stops the press from reaching the labels inside.
        /// </summary>
        private void UserControl_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // ドラッグス開始位置を記憶する
            this.DragStarted = true;
            this.DragStartPos = e.GetPosition(this);
            this.DragStartSelected = false;

            // 選択済みでなければ、選択を通知する
            if (this.Select == false)
            {
                // Modifier keys are read from the global keyboard state at the time of the press
                // and passed to the owner with the click.
                bool shift = ((Keyboard.Modifiers & ModifierKeys.Shift) != 0);
                bool ctrl = ((Keyboard.Modifiers & ModifierKeys.Control) != 0);

                this.FireClicked(shift, ctrl);
                this.DragStartSelected = true;
            }

            e.Handled = true;
        }
        /// <summary>
        /// Reports a click only when the press did not already report one, that is, when the
        /// control was already selected before the press. The event is marked handled only in that
        /// case.
        /// </summary>
        private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // 選択済み状態でなければ、選択を通知する
            if (this.DragStartSelected == false)
            {
                bool shift = ((Keyboard.Modifiers & ModifierKeys.Shift) != 0);
                bool ctrl = ((Keyboard.Modifiers & ModifierKeys.Control) != 0);

                this.FireClicked(shift, ctrl);

                e.Handled = true;
            }
        }
        /// <summary>
        /// Fires the drag callback once per press, when the pointer moves beyond the system's
        /// minimum drag distance on either axis while the left button is still held.
        /// </summary>
        private void UserControl_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (this.DragStarted && e.LeftButton == MouseButtonState.Pressed)
            {
                // Positions are measured relative to this control, the same as DragStartPos. With
                // a minimum horizontal distance of 4, a move from X 10 to X 15 differs by 5 and
                // starts a drag, while a move to X 14 does not.
                Point pos = e.GetPosition(this);

                // ドラッグ開始位置からドラッグ開始移動量に達したら、ドラッグ処理
                if (Math.Abs(pos.X - this.DragStartPos.X) > SystemParameters.MinimumHorizontalDragDistance ||
                    Math.Abs(pos.Y - this.DragStartPos.Y) > SystemParameters.MinimumVerticalDragDistance)
                {
                    // ドラッグスの連続通知を抑制
                    this.DragStarted = false;
                    // DragStarted is only set again by the next press, so further moves while the
                    // button stays down do nothing.
                    this.FireDraged();
                    e.Handled = true;
                }
            }
        }
        /// <summary>
        /// Accepts a drop, shown as a copy, only when the data offers the named snap-data format;
        /// any other data gets no drop effect. GetDataFormat registers the format name with the
        /// system if it is not yet known.
        /// </summary>
        private void UserControl_PreviewDragOver(object sender, DragEventArgs e)
        {
            IDataObject data = e.Data;
            DataFormat snapdataformat = DataFormats.GetDataFormat("PC-MSU SnapData");
            if (data != null && data.GetDataPresent(snapdataformat.Name))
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
        /// Forwards whatever was dropped to the drop callback without checking its format. The
        /// owner decides what to do with it, and nothing in this control imports it.
        /// </summary>
        private void UserControl_PreviewDrop(object sender, DragEventArgs e)
        {
            IDataObject data = e.Data;

            this.FireDroped(data);
            e.Handled = true;
        }

    }
}
