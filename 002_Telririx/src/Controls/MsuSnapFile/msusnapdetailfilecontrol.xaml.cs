/*
 * Shows one snapshot file's detail settings as a row of labels, one per setting, and copies those
 * settings in and out through SnapDataCB clipboard objects. Assigning SnfValue calls Show, which
 * reads each switch bit and analog value from the SnapFile and formats it into a label. Import
 * writes clipboard values into the same SnapFile, restyles each changed cell through SetBasis and
 * then calls Show again. Export and Import's undo copy both come from SetSnapData, which packs the
 * file's command entries under this panel's PanelId. The Basis and IsDirty flags decide cell
 * colours in _SetBasis, while CheckVariant colours each label by comparing its text with the same
 * label of another control; the mouse and drag-drop handlers turn pointer input into the owner's
 * click, drag and drop callbacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;

using Telririx.Common.MsuConverter;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CameraFile;
using Telririx.Common.MiniSnapIF;

namespace Telririx.Controls.MsuSnapFile
{
    /// <summary>
    /// msusnapdetailfilecontrol.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuSnapDetailFileControl : UserControl, Telririx.Common.MiniSnapIF.IMiniSnap
    {
        /// <summary>
        /// Backing store for SnfValue. Null means no file is loaded: Show then blanks every label
        /// and Import refuses input.
        /// </summary>
        private SnapFile m_snfValue = null;
        /// <summary>
        /// Backing store for Select. It is only changed through the setter, so the selection
        /// rectangle's stroke stays in step with it.
        /// </summary>
        private bool m_select = false;
        /// <summary>
        /// Backing store for IsDirty. The setter also resets the cell borders when the value
        /// becomes false.
        /// </summary>
        private bool m_dirty = false;
        /// <summary>
        /// Position assigned by the owner; it stays -1 until the owner sets it.
        /// </summary>
        private int m_index = -1;

        #region プロパティ
        /// <summary>
        /// Set on every left press and cleared once a drag fires, so one press raises the drag
        /// callback at most once.
        /// </summary>
        private bool DragStarted { get; set; }
        /// <summary>
        /// Press position relative to this control. The mouse-move handler compares it against the
        /// system drag distances.
        /// </summary>
        private Point DragStartPos { get; set; }
        /// <summary>
        /// True when the press itself already raised the click callback. This tells the release
        /// handler not to raise the click a second time.
        /// </summary>
        private bool DragStartSelected { get; set; }
        /// <summary>
        /// Fixed identifier stamped on exported snapshot data. Import checks it, so data from any
        /// other kind of panel is rejected.
        /// </summary>
        public MiniSnapId PanelId { get { return MiniSnapId.PI_SNAP_DETAIL; } }
        public int Index
        {
            set { m_index = value; }
            get { return m_index; }
        }
        /// <summary>
        /// Assigning a file redraws every label at once through Show. Assigning null clears all
        /// labels to empty text.
        /// </summary>
        public SnapFile SnfValue
        {
            set
            {
                m_snfValue = value;
                // Called on every assignment, even when the same file is assigned again.
                Show();
            }
            get
            {
                return m_snfValue;
            }
        }
        /// <summary>
        /// False maps to Collapsed, not Hidden, so the control also gives up its layout space.
        /// Export returns nothing while the control is not visible.
        /// </summary>
        public bool Visible
        {
            get { return Visibility == Visibility.Visible; }
            set
            {
                if (value)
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
        /// Selection state that Export checks. True draws the rctSelect border with the
        /// brushSceneSelect resource, and false removes the stroke.
        /// </summary>
        public bool Select
        {
            get { return m_select; }
            set
            {
                m_select = value;
                if (m_select)
                {
                    // The brush is looked up in application resources on every set, so a missing
                    // key throws at this point.
                    rctSelect.Stroke = (Brush)Application.Current.FindResource("brushSceneSelect");
                }
                else
                {
                    rctSelect.Stroke = null;
                }
            }
        }
        /// <summary>
        /// Marks this control as the reference row. SetBasis stores its argument here, Import
        /// passes the value back unchanged into SetBasis, and _CheckVariant leaves labels alone
        /// while it is true.
        /// </summary>
        public bool Basis { set; get; }
        /// <summary>
        /// Setting false resets the border of all thirteen value cells to the normal cell brush.
        /// Setting true changes no stroke here; dirty cells get the comparison border only when
        /// _SetBasis next restyles them.
        /// </summary>
        public bool IsDirty { get { return m_dirty; } set { m_dirty = value;
            if (!m_dirty)
            {
                rctDetailOn.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                rctLevel.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                rctLimiter.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                rctWLimiter.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                rctBLimiter.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                rctCrispening.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                rctLevelDepOn.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                rctLevelDep.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                rctHvRatio.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                rctFrequency.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                rctMixRatio.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                rctKneeAptOn.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                rctKneeApt.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
            } }
        }
        #endregion プロパティ

        #region イベント
        /// <summary>
        /// Each event holds the single handler given to its matching Set...Callback method. The
        /// Fire methods call that handler only when one is set.
        /// </summary>
        private event ClickDelegate m_clicked;
        private event DragDelegate m_draged;
        private event DropDelegate m_droped;
        #endregion イベント

        #region 公開関数
        public MsuSnapDetailFileControl()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Always true, so this panel never reports itself as read-only.
        /// </summary>
        public bool Editable
        { get { return true; } }
        /// <summary>
        /// Plain assignment, so a second call replaces the earlier handler instead of adding to it.
        /// Passing null turns the click callback off; the drag and drop setters below behave the
        /// same way.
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
        /// Returns the control itself, because it is its own visual element.
        /// </summary>
        public FrameworkElement GetControlUI()
        { return this; }
        /// <summary>
        /// Fills each value label from SnfValue in a fixed order and always returns true. A setting
        /// missing from the file leaves its label as an empty string rather than any default value.
        /// </summary>
        public bool Show()
        {
            // Shared by all three switch reads. It is only used after a read has succeeded, so a
            // value left over from an earlier switch is never shown.
            bool b = false;

            if (SnfValue != null)
            {
                // Bit 6 of CHU_SW_FUNCTION_02 drives the DetailOn cell. The masked switch group is
                // tried first, and the absolute group only when that read returns a negative
                // result. Empty text means neither group holds the entry.
                if (false == (((SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 6, ref b) >= 0) || (SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 6, ref b) >= 0))))
                {
                    DetailOn.Content = "";
                }
                else if (b)
                {
                    DetailOn.Content = "ON";
                }
                else
                {
                    DetailOn.Content = "OFF";
                }
            }
            else
            {
                DetailOn.Content = "";
            }

            // Shared by all the analog reads below; each read overwrites it before it is used.
            short s = 0;
            // Each analog value is wrapped as a valid CnaShortValue and passed through
            // ShortToNormalPaintDataConverter with null target type, parameter and culture. The
            // result is cast to string for the label.
            if (SnfValue != null && SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_LEVEL, ref s) >= 0)
            {
                ShortToNormalPaintDataConverter cnv = new ShortToNormalPaintDataConverter();
                // The cast expects the converter to return a string, because _CheckVariant later
                // compares the label contents as strings.
                Level.Content = (string)cnv.Convert(new CnaShortValue() { m_valid = true, m_value = s }, null, null, null);
            }
            else
            {
                Level.Content = "";
            }

            // The limiter, white limiter, black limiter and crispening entries that follow use the
            // same read-then-convert pattern under the CHU_ANALOG_ABS group.
            if (SnfValue != null && SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_LIMITER, ref s) >= 0)
            {
                ShortToNormalPaintDataConverter cnv = new ShortToNormalPaintDataConverter();
                Limiter.Content = (string)cnv.Convert(new CnaShortValue() { m_valid = true, m_value = s }, null, null, null);
            }
            else
            {
                Limiter.Content = "";
            }

            if (SnfValue != null && SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_WHITE_LIMITER, ref s) >= 0)
            {
                ShortToNormalPaintDataConverter cnv = new ShortToNormalPaintDataConverter();
                WLimiter.Content = (string)cnv.Convert(new CnaShortValue() { m_valid = true, m_value = s }, null, null, null);
            }
            else
            {
                WLimiter.Content = "";
            }

            if (SnfValue != null && SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_BLACK_LIMITER, ref s) >= 0)
            {
                ShortToNormalPaintDataConverter cnv = new ShortToNormalPaintDataConverter();
                BLimiter.Content = (string)cnv.Convert(new CnaShortValue() { m_valid = true, m_value = s }, null, null, null);
            }
            else
            {
                BLimiter.Content = "";
            }

            if (SnfValue != null && SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_CRISPENING, ref s) >= 0)
            {
                ShortToNormalPaintDataConverter cnv = new ShortToNormalPaintDataConverter();
                Crispening.Content = (string)cnv.Convert(new CnaShortValue() { m_valid = true, m_value = s }, null, null, null);
            }
            else
            {
                Crispening.Content = "";
            }

            if (SnfValue != null)
            {
                // Bit 7 of the same switch address feeds LevelDepOn, with the same
                // masked-then-absolute fallback.
                if (false == (((SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 7, ref b) >= 0) || (SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 7, ref b) >= 0))))
                {
                    LevelDepOn.Content = "";
                }
                else if (b)
                {
                    LevelDepOn.Content = "ON";
                }
                else
                {
                    LevelDepOn.Content = "OFF";
                }
            }
            else
            {
                LevelDepOn.Content = "";
            }

            if (SnfValue != null && SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_LEVEL_DEPEND, ref s) >= 0)
            {
                ShortToNormalPaintDataConverter cnv = new ShortToNormalPaintDataConverter();
                LevelDep.Content = (string)cnv.Convert(new CnaShortValue() { m_valid = true, m_value = s }, null, null, null);
            }
            else
            {
                LevelDep.Content = "";
            }

            if (SnfValue != null && SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_HV_RATIO, ref s) >= 0)
            {
                ShortToNormalPaintDataConverter cnv = new ShortToNormalPaintDataConverter();
                HvRatio.Content = (string)cnv.Convert(new CnaShortValue() { m_valid = true, m_value = s }, null, null, null);
            }
            else
            {
                HvRatio.Content = "";
            }

            // The frequency value is read from CHU_AN_H_DETAIL_FREQUENCY, not from an address with
            // the CHU_AN_DETAIL prefix that the other detail values use.
            if (SnfValue != null && SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_H_DETAIL_FREQUENCY, ref s) >= 0)
            {
                ShortToNormalPaintDataConverter cnv = new ShortToNormalPaintDataConverter();
                Frequency.Content = (string)cnv.Convert(new CnaShortValue() { m_valid = true, m_value = s }, null, null, null);
            }
            else
            {
                Frequency.Content = "";
            }

            if (SnfValue != null && SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_MIX_RATIO, ref s) >= 0)
            {
                ShortToNormalPaintDataConverter cnv = new ShortToNormalPaintDataConverter();
                MixRatio.Content = (string)cnv.Convert(new CnaShortValue() { m_valid = true, m_value = s }, null, null, null);
            }
            else
            {
                MixRatio.Content = "";
            }

            if (SnfValue != null)
            {
                // Bit 0 of the same switch address feeds KneeAptOn.
                if (false == (((SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 0, ref b) >= 0) || (SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 0, ref b) >= 0))))
                {
                    KneeAptOn.Content = "";
                }
                else if (b)
                {
                    KneeAptOn.Content = "ON";
                }
                else
                {
                    KneeAptOn.Content = "OFF";
                }
            }
            else
            {
                KneeAptOn.Content = "";
            }

            // Knee aperture is the last cell, index 12 in the SetBasis and CheckVariant order.
            if (SnfValue != null && SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_APERTURE, ref s) >= 0)
            {
                ShortToNormalPaintDataConverter cnv = new ShortToNormalPaintDataConverter();
                KneeApt.Content = (string)cnv.Convert(new CnaShortValue() { m_valid = true, m_value = s }, null, null, null);
            }
            else
            {
                KneeApt.Content = "";
            }

            return true;
        }

        /// <summary>
        /// Returns null unless a file is loaded, the control is visible and it is selected.
        /// Otherwise it returns a new snapshot built by SetSnapData.
        /// </summary>
        public SnapDataCB Export()
        {
            SnapDataCB cb_data = null;

            if (SnfValue != null && Visible && Select)
            {
                SetSnapData(ref cb_data);
            }

            return cb_data;
        }
        /// <summary>
        /// Copies every setting that cb_data carries into SnfValue and returns whether any setting
        /// was written. cb_data must not be null, because its Id is read before any other check.
        /// </summary>
        public bool Import(SnapDataCB cb_data, ref SnapDataCB undo_data)
        {
            if (SnfValue == null)
            {
                return false;
            }
            // A snapshot exported by a different panel type is refused before anything is touched,
            // including undo_data.
            if (cb_data.Id != PanelId)
            {
                return false;
            }

            // Captures the file's state before any write, so the caller's undo_data holds the
            // values this import is about to overwrite.
            SetSnapData(ref undo_data);

            // Runs before any value is written, even if none is written later. A clean control
            // becomes dirty, and an already dirty control takes the clipboard's flag instead.
            // Example: IsDirty false gives true; IsDirty true with cb_data.IsDirty false gives
            // false, which also resets the cell borders through the setter.
            IsDirty = (IsDirty) ? cb_data.IsDirty : true;

            bool fModify = false;
            bool b = false;

            // A switch bit is copied only if cb_data holds it in either switch group and SnfValue
            // accepts it in either group. b carries the bit from the read to the write.
            if (cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 6, ref b) >= 0
                || cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 6, ref b) >= 0)
            {
                if (SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 6, b) >= 0
                || SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 6, b) >= 0)
                {
                    fModify = true;
                    // The second argument is the cell index shared with SetBasis and CheckVariant.
                    // The current Basis flag is passed back unchanged, so only that cell's styling
                    // is refreshed.
                    SetBasis(Basis, 0);
                }
            }
            // s is reused for each analog setting; every successful read overwrites it before the
            // matching write.
            short s = 0;
            // An analog setting needs both a successful read from cb_data and a successful write
            // into the file. Because of the &&, a setting absent from cb_data is never written.
            if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_LEVEL, ref s) >= 0
                && SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_LEVEL, s) >= 0)
            {
                fModify = true;
                SetBasis(Basis, 1);
            }
            if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_LIMITER, ref s) >= 0
                && SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_LIMITER, s) >= 0)
            {
                fModify = true;
                SetBasis(Basis, 2);
            }
            if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_WHITE_LIMITER, ref s) >= 0
                && SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_WHITE_LIMITER, s) >= 0)
            {
                fModify = true;
                SetBasis(Basis, 3);
            }
            if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_BLACK_LIMITER, ref s) >= 0
                && SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_BLACK_LIMITER, s) >= 0)
            {
                fModify = true;
                SetBasis(Basis, 4);
            }
            if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_CRISPENING, ref s) >= 0
                && SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_CRISPENING, s) >= 0)
            {
                fModify = true;
                SetBasis(Basis, 5);
            }
            // Bit 7, the level-dependence switch, maps to cell 6.
            if (cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 7, ref b) >= 0
                || cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 7, ref b) >= 0)
            {
                if (SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 7, b) >= 0
                || SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 7, b) >= 0)
                {
                    fModify = true;
                    SetBasis(Basis, 6);
                }
            }
            if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_LEVEL_DEPEND, ref s) >= 0
                && SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_LEVEL_DEPEND, s) >= 0)
            {
                fModify = true;
                SetBasis(Basis, 7);
            }
            if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_HV_RATIO, ref s) >= 0
                && SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_HV_RATIO, s) >= 0)
            {
                fModify = true;
                SetBasis(Basis, 8);
            }
            if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_H_DETAIL_FREQUENCY, ref s) >= 0
                && SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_H_DETAIL_FREQUENCY, s) >= 0)
            {
                fModify = true;
                SetBasis(Basis, 9);
            }
            if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_MIX_RATIO, ref s) >= 0
                && SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_MIX_RATIO, s) >= 0)
            {
                fModify = true;
                SetBasis(Basis, 10);
            }
            // Bit 0, the knee aperture switch, maps to cell 11.
            if (cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 0, ref b) >= 0
                || cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 0, ref b) >= 0)
            {
                if (SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 0, b) >= 0
                || SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 0, b) >= 0)
                {
                    fModify = true;
                    SetBasis(Basis, 11);
                }
            }
            if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_APERTURE, ref s) >= 0
                && SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_APERTURE, s) >= 0)
            {
                fModify = true;
                SetBasis(Basis, 12);
            }



            // Labels are redrawn only when at least one value was written. Example: a clipboard
            // holding only the detail level writes that one value, restyles cell 1 and then
            // redraws all labels.
            if (fModify)
            {
                Show();
            }

            return fModify;
        }
        /// <summary>
        /// Stores isBasis in Basis for any index, then restyles the one cell chosen by index.
        /// Indexes 0 to 12 follow the order in which Show fills the cells; any other index changes
        /// no cell and returns false.
        /// </summary>
        public bool SetBasis(bool isBasis, int index)
        {
            Basis = isBasis;

            if (index == 0)
            {
                _SetBasis(isBasis, DetailOn, rctDetailOn);
                return true;
            }
            if (index == 1)
            {
                _SetBasis(isBasis, Level, rctLevel);
                return true;
            }
            if (index == 2)
            {
                _SetBasis(isBasis, Limiter, rctLimiter);
                return true;
            }
            if (index == 3)
            {
                _SetBasis(isBasis, WLimiter, rctWLimiter);
                return true;
            }
            if (index == 4)
            {
                _SetBasis(isBasis, BLimiter, rctBLimiter);
                return true;
            }
            if (index == 5)
            {
                _SetBasis(isBasis, Crispening, rctCrispening);
                return true;
            }
            if (index == 6)
            {
                _SetBasis(isBasis, LevelDepOn, rctLevelDepOn);
                return true;
            }
            if (index == 7)
            {
                _SetBasis(isBasis, LevelDep, rctLevelDep);
                return true;
            }
            if (index == 8)
            {
                _SetBasis(isBasis, HvRatio, rctHvRatio);
                return true;
            }
            if (index == 9)
            {
                _SetBasis(isBasis, Frequency, rctFrequency);
                return true;
            }
            if (index == 10)
            {
                _SetBasis(isBasis, MixRatio, rctMixRatio);
                return true;
            }
            if (index == 11)
            {
                _SetBasis(isBasis, KneeAptOn, rctKneeAptOn);
                return true;
            }
            if (index == 12)
            {
                _SetBasis(isBasis, KneeApt, rctKneeApt);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Runs the restyling synchronously through the control's Dispatcher, so callers on other
        /// threads can use it. A basis cell gets the comparison border, the selected-cell
        /// background and the basis foreground. A non-basis cell keeps the comparison border only
        /// while IsDirty is true and goes back to the normal background; its foreground is left to
        /// _CheckVariant.
        /// </summary>
        private void _SetBasis(bool isBasis, Label lbl, Rectangle rct)
        {
            if (isBasis)
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                    rct.Stroke = (Brush)Application.Current.FindResource("brushSceneComp");
                    lbl.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
                    lbl.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                }));
            }
            else
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                    if (IsDirty)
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
        /// Compares one label of this control, chosen by index in SetBasis order, with the same
        /// label of ctrl and colours this control's label. ctrl must be null or a
        /// MsuSnapDetailFileControl, because the direct cast throws for any other type. Returns
        /// false for indexes outside 0 to 12.
        /// </summary>
        public bool CheckVariant(IMiniSnap ctrl, int index)
        {
            var sDCtrl = (MsuSnapDetailFileControl)ctrl;
            if (index == 0)
            {
                _CheckVariant((sDCtrl == null) ? null : sDCtrl.DetailOn, DetailOn);
                return true;
            }
            if (index == 1)
            {
                _CheckVariant((sDCtrl == null) ? null : sDCtrl.Level, Level);
                return true;
            }
            if (index == 2)
            {
                _CheckVariant((sDCtrl == null) ? null : sDCtrl.Limiter, Limiter);
                return true;
            }
            if (index == 3)
            {
                _CheckVariant((sDCtrl == null) ? null : sDCtrl.WLimiter, WLimiter);
                return true;
            }
            if (index == 4)
            {
                _CheckVariant((sDCtrl == null) ? null : sDCtrl.BLimiter, BLimiter);
                return true;
            }
            if (index == 5)
            {
                _CheckVariant((sDCtrl == null) ? null : sDCtrl.Crispening, Crispening);
                return true;
            }
            if (index == 6)
            {
                _CheckVariant((sDCtrl == null) ? null : sDCtrl.LevelDepOn, LevelDepOn);
                return true;
            }
            if (index == 7)
            {
                _CheckVariant((sDCtrl == null) ? null : sDCtrl.LevelDep, LevelDep);
                return true;
            }
            if (index == 8)
            {
                _CheckVariant((sDCtrl == null) ? null : sDCtrl.HvRatio, HvRatio);
                return true;
            }
            if (index == 9)
            {
                _CheckVariant((sDCtrl == null) ? null : sDCtrl.Frequency, Frequency);
                return true;
            }
            if (index == 10)
            {
                _CheckVariant((sDCtrl == null) ? null : sDCtrl.MixRatio, MixRatio);
                return true;
            }
            if (index == 11)
            {
                _CheckVariant((sDCtrl == null) ? null : sDCtrl.KneeAptOn, KneeAptOn);
                return true;
            }
            if (index == 12)
            {
                _CheckVariant((sDCtrl == null) ? null : sDCtrl.KneeApt, KneeApt);
                return true;
            }
            return false;
        }

        /// <summary>
        /// A basis control keeps its colours. A null basisLbl resets the label to the normal
        /// foreground, and comparing a label with itself changes nothing.
        /// </summary>
        private void _CheckVariant(Label basisLbl, Label thisLbl)
        {
            if (Basis)
            {
                return;
            }

            if (basisLbl != null)
            {
                if (basisLbl != thisLbl)
                {
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        // Text is compared as strings because Show only stores strings. For
                        // example, "ON" against "OFF" paints this label with brushSceneVariant,
                        // while two empty labels count as equal and keep the normal foreground.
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
                this.Dispatcher.Invoke(new Action(() =>
                {
                    thisLbl.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                }));
            }
        }

        #endregion 公開関数
        #region ARTIFICeDATA
        /// <summary>
        /// Replaces cb_data with a new SnapDataCB holding the file's detail entries found in
        /// SnfValue, in a fixed order, tagged with PanelId and the current IsDirty flag. SnfValue
        /// must be set, because it is dereferenced without a check.
        /// </summary>
        private void SetSnapData(ref SnapDataCB cb_data)
        {
            List<SnapData> snd = new List<SnapData>();
            SnapData _snd = null;
            // Switch entries are looked up in the masked group first and in the absolute group
            // only if that lookup fails, the same order Show and Import use.
            if (SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, ref _snd) >= 0
                || SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, ref _snd) >= 0)
            {
                // Each found entry is wrapped in a new SnapData before it is added. Entries that
                // are not found are skipped, so the array can be shorter than the full set.
                snd.Add(new SnapData(_snd));
            }
            if (SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, ref _snd) >= 0
                || SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, ref _snd) >= 0)
            {
                snd.Add(new SnapData(_snd));
            }
            if (SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, ref _snd) >= 0
                || SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, ref _snd) >= 0)
            {
                snd.Add(new SnapData(_snd));
            }
            if (SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_LEVEL, ref _snd) >= 0)
            {
                snd.Add(new SnapData(_snd));
            }
            if (SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_LIMITER, ref _snd) >= 0)
            {
                snd.Add(new SnapData(_snd));
            }
            if (SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_WHITE_LIMITER, ref _snd) >= 0)
            {
                snd.Add(new SnapData(_snd));
            }
            if (SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_BLACK_LIMITER, ref _snd) >= 0)
            {
                snd.Add(new SnapData(_snd));
            }
            if (SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_CRISPENING, ref _snd) >= 0)
            {
                snd.Add(new SnapData(_snd));
            }
            if (SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_LEVEL_DEPEND, ref _snd) >= 0)
            {
                snd.Add(new SnapData(_snd));
            }
            if (SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_HV_RATIO, ref _snd) >= 0)
            {
                snd.Add(new SnapData(_snd));
            }
            if (SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_H_DETAIL_FREQUENCY, ref _snd) >= 0)
            {
                snd.Add(new SnapData(_snd));
            }
            if (SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_DETAIL_MIX_RATIO, ref _snd) >= 0)
            {
                snd.Add(new SnapData(_snd));
            }
            // Comb filter and fine detail entries are packed as well, although Show and Import
            // handle neither of them.
            if (SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_COMB_FILTER, ref _snd) >= 0)
            {
                snd.Add(new SnapData(_snd));
            }
            if (SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_FINE_DETAIL, ref _snd) >= 0)
            {
                snd.Add(new SnapData(_snd));
            }
            if (SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_APERTURE, ref _snd) >= 0)
            {
                snd.Add(new SnapData(_snd));
            }

            // The array is built only after every lookup has finished, so its order is the order
            // of the checks above.
            cb_data = new SnapDataCB(PanelId, snd.ToArray());
            cb_data.IsDirty = IsDirty;
        }
        #endregion ARTIFICeDATA
        #region イベント
        /// <summary>
        /// Raises the click callback with this control and the modifier-key state, but only when a
        /// handler is set.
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
        /// Every press arms a possible drag. If this control was not selected, the click is raised
        /// now and DragStartSelected records that. If it was already selected, the press raises
        /// nothing and the click waits for the release. Setting e.Handled stops this tunnelling
        /// press from reaching the elements inside the control.
        /// </summary>
        private void UserControl_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragStarted = true;
            DragStartPos = e.GetPosition(this);
            DragStartSelected = false;
            if (!Select)
            {
                bool shift = ((Keyboard.Modifiers & ModifierKeys.Shift) != 0);
                bool ctrl = ((Keyboard.Modifiers & ModifierKeys.Control) != 0);

                FireClicked(shift, ctrl);
                DragStartSelected = true;
            }
            e.Handled = true;
        }
        /// <summary>
        /// Raises the click that was deferred from the press. When the press already raised it, the
        /// release is left unhandled.
        /// </summary>
        private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (!DragStartSelected)
            {
                bool shift = ((Keyboard.Modifiers & ModifierKeys.Shift) != 0);
                bool ctrl = ((Keyboard.Modifiers & ModifierKeys.Control) != 0);

                FireClicked(shift, ctrl);
                e.Handled = true;
            }
        }
        /// <summary>
        /// Fires the drag callback once the pointer moves farther than the system minimum drag
        /// distance on either axis while the left button is held. Clearing DragStarted stops
        /// further moves from firing it again until the next press. Example: a press at (10,10)
        /// followed by a move to (10,30) exceeds any vertical minimum below 20.
        /// </summary>
        private void UserControl_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (DragStarted && e.LeftButton == MouseButtonState.Pressed)
            {
                Point currentPos = e.GetPosition(this);
                if (Math.Abs(currentPos.X - DragStartPos.X) > SystemParameters.MinimumHorizontalDragDistance
                    || Math.Abs(currentPos.Y - DragStartPos.Y) > SystemParameters.MinimumVerticalDragDistance)
                {
                    DragStarted = false;
                    FireDraged();
                    e.Handled = true;
                }
            }
        }
        /// <summary>
        /// Offers a copy effect only when the dragged data carries the "PC-MSU SnapData" format.
        /// The event is marked handled either way, so no other element decides the effect.
        /// </summary>
        private void UserControl_PreviewDragOver(object sender, DragEventArgs e)
        {
            IDataObject data = e.Data;
            var dataformat = DataFormats.GetDataFormat("PC-MSU SnapData");
            if (data != null && data.GetDataPresent(dataformat.Name))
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
        /// Passes any dropped data to the drop callback without checking its format; any format
        /// check is left to that handler.
        /// </summary>
        private void UserControl_PreviewDrop(object sender, DragEventArgs e)
        {
            IDataObject data = e.Data;

            FireDroped(data);
            e.Handled = true;
        }
        #endregion
    }
}
