/*
 * Shows one scene's knee settings in a small WPF panel of fourteen cells and moves those settings
 * between a SceneFile and SceneDataCB clipboard objects. Assigning Scene stores the file and calls
 * Show, which reads three switch bits and eleven analog values and writes text into the cells.
 * Import copies the same items from a SceneDataCB into the file and calls Show again when anything
 * was written, while Export and the undo step of Import pack the current items through
 * SetSceneData. CheckVariant colours each cell against a chosen basis control, and IsDirty and
 * Import set the cell borders. Mouse and drag events become click, drag and drop callbacks that
 * the owner registers beforehand.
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
using System.Security.Permissions;
using Telririx.Common.MiniSceneIF;
using Telririx.Common.CameraFile;
using Telririx.Common.MsuConverter;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Controls.MsuMiniSceneKnee
{
    /// <summary>
    /// Interaction logic for MsuMiniSceneKneeControl.xaml
    /// </summary>
    public partial class MsuMiniSceneKneeControl : UserControl, IMiniScene
    {
        #region Member
        /// <summary>
        /// Scene currently shown; null until the Scene setter runs. While it is null, Show blanks
        /// every cell, Export returns null and Import returns false.
        /// </summary>
        private SceneFile m_scnFile = null;
        /// <summary>
        /// Backing flag for Select. The Select setter, not this field, keeps the outer border
        /// colour in step, so writes should go through Select.
        /// </summary>
        private bool m_select = false;
        /// <summary>
        /// Backing flag for IsDirty. Import reads it to choose each written cell's border brush,
        /// and CheckVariant reads it when this control is not the basis.
        /// </summary>
        private bool m_dirty = false;
        #endregion Member

        #region Drag&Drop member
        /// <summary>
        /// Flag while dragging
        /// </summary>
        private bool DragStarted { get; set; }

        /// <summary>
        /// Start position while drag
        /// </summary>
        private System.Windows.Point DragStartPos { get; set; }

        /// <summary>
        /// Start state while drag
        /// </summary>
        private bool DragStartSelected { get; set; }
        #endregion Drag&Drop member

        #region Events
        /// <summary>
        /// Each event holds at most the one handler given to its Set...Callback method, because
        /// those methods assign rather than add. The Fire... methods skip the call while the field
        /// is null.
        /// </summary>
        private event ClickDelegate m_clicked = null;
        private event DragDelegate m_draged = null;
        private event DropDelegate m_droped = null;
        #endregion Events

        /// <summary>
        /// Constructor
        /// </summary>
        public MsuMiniSceneKneeControl()
        {
            // Creates the XAML-named elements such as border and the fourteen cells. Every
            // property and method that touches a cell needs this call to have run first.
            InitializeComponent();
        }

        #region IMiniScene members
        /// <summary>
        /// Scene number kept for the owner. It is -1 until SceneNo is assigned, and nothing in this
        /// control reads it.
        /// </summary>
        private int m_sceneNo = -1;

        /// <summary>
        /// Panel ID
        /// </summary>
        public MiniSceneId PanelId
        {
            // Fixed identifier for this panel kind. SetSceneData stamps it on the data it packs,
            // and Import refuses any data whose Id differs.
            get { return MiniSceneId.PI_SCENE_KNEE; }
        }

        /// <summary>
        /// Scene No.
        /// </summary>
        public int SceneNo
        {
            get
            {
                return m_sceneNo;
            }
            set
            {
                // Stored exactly as given, with no range check and no redraw.
                m_sceneNo = value;
            }
        }

        /// <summary>
        /// Visible/Invisible flag
        /// </summary>
        public bool Visible
        {
            get
            {
                // Only Visible counts as true; both Hidden and Collapsed read as false, which
                // makes Export return null.
                return (Visibility == System.Windows.Visibility.Visible) ? true : false;
            }
            set
            {
                if (value)
                {
                    Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    // Hidden rather than Collapsed, so the panel keeps its layout slot while
                    // invisible.
                    Visibility = System.Windows.Visibility.Hidden;
                }
            }
        }
        /// <summary>
        /// Setting scene data
        /// </summary>
        public SceneFile Scene
        {
            get { return m_scnFile; }
            set
            {
                // The store must come before Show so that Show reads the new file. Assigning null
                // leaves every cell showing an empty string.
                m_scnFile = value;
                Show();
            }
        }
        /// <summary>
        /// select flag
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
                    // A selected panel gets the application's brushSceneSelect brush on its outer
                    // border. FindResource throws if the key is missing, and the as-cast yields
                    // null if the resource is not a SolidColorBrush.
                    this.border.BorderBrush = Application.Current.FindResource("brushSceneSelect") as SolidColorBrush;
                }
                else
                {
                    // A null brush removes the selection border entirely instead of painting it in
                    // another colour.
                    this.border.BorderBrush = null;
                }
            }
        }
        /// <summary>
        /// dirty flag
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
                // Clearing the flag resets all fourteen cell borders to the normal cell
                // background. Setting it to true changes no border here; Import and CheckVariant
                // paint the borders in that case.
                if (!m_dirty)
                {
                    KneeOff.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    AutoKnee.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    SoftKnee.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    MasterPoint.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    RPoint.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    GPoint.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    BPoint.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    MasterSlope.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    RSlope.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    GSlope.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    BSlope.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    PointLimit.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    AutoSlope.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    SoftKneeRadius.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                }
            }
        }

        #region Callback setting methods
        /// <summary>
        /// Set callback for clicked
        /// </summary>
        public void SetClickCallback(ClickDelegate Clicked)
        {
            // Replaces any earlier click handler; passing null stops click callbacks altogether.
            m_clicked = Clicked;
        }

        /// <summary>
        /// Set callback for drag
        /// </summary>
        public void SetDragCallback(DragDelegate Draged)
        {
            // Replaces any earlier drag handler; the same single-handler rule as the click
            // callback applies.
            m_draged = Draged;
        }

        /// <summary>
        /// Set callback for drop
        /// </summary>
        public void SetDropCallback(DropDelegate Droped)
        {
            // Replaces any earlier drop handler; FireDroped does nothing while this is null.
            m_droped = Droped;
        }
        #endregion Callback setting methods

        /// <summary>
        /// Show control
        /// </summary>
        public bool Show()
        {
            // No.1331 Knee回路ON_OFF
            bool bSetting = false;
            {
                // Every cell follows the same pattern. With no scene the cell is blanked.
                // Otherwise the value is read, and the cell shows either the formatted value or an
                // empty string when the scene lacks that command.
                if (m_scnFile != null)
                {
                    // The masked switch group is tried first. Because || short-circuits, the
                    // absolute group is read only when that call returns a negative value. A
                    // result of zero or more counts as found and leaves bit 5 of the function-01
                    // command in bSetting.
                    if ((m_scnFile.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 5, ref bSetting) >= 0) ||
                        (m_scnFile.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 5, ref bSetting) >= 0))
                    {
                        // A found bit of true prints "ON" and false prints "OFF". For example, a
                        // scene whose bit 5 is set shows ON in KneeOff.
                        if (bSetting)
                        {
                            KneeOff.Content = "ON";
                        }
                        else
                        {
                            KneeOff.Content = "OFF";
                        }
                    }
                    else
                    {
                        // Empty text marks an item the scene does not carry. CheckVariant's dirty
                        // branch relies on that empty text to leave the border normal.
                        KneeOff.Content = "";
                    }
                }
                else
                {
                    // Without a scene the cell is blanked as well, so a cleared Scene leaves no
                    // stale text behind.
                    KneeOff.Content = "";
                }
            }
            // No.1332 Auto Knee回路ON_OFF
            bSetting = false;
            {
                if (m_scnFile != null)
                {
                    // Bit 6 of the same function-01 command feeds the AutoKnee cell, with the same
                    // masked-then-absolute lookup order.
                    if ((m_scnFile.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 6, ref bSetting) >= 0) ||
                        (m_scnFile.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 6, ref bSetting) >= 0))
                    {
                        if (bSetting)
                        {
                            // ON and OFF are the only non-empty texts a switch cell can show, so
                            // CheckVariant compares these literal strings.
                            AutoKnee.Content = "ON";
                        }
                        else
                        {
                            AutoKnee.Content = "OFF";
                        }
                    }
                    else
                    {
                        AutoKnee.Content = "";
                    }
                }
                else
                {
                    AutoKnee.Content = "";
                }
            }
            // No.1337 Soft KneeのON/OFF
            bSetting = false;
            {
                if (m_scnFile != null)
                {
                    // SoftKnee reads bit 7 of a different command, mode switch 05, again trying
                    // the masked group before the absolute one.
                    if ((m_scnFile.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_MODE_SW_05, 7, ref bSetting) >= 0) ||
                        (m_scnFile.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_MODE_SW_05, 7, ref bSetting) >= 0))
                    {
                        if (bSetting)
                        {
                            SoftKnee.Content = "ON";
                        }
                        else
                        {
                            SoftKnee.Content = "OFF";
                        }
                    }
                    else
                    {
                        SoftKnee.Content = "";
                    }
                }
                else
                {
                    SoftKnee.Content = "";
                }
            }
            // No.1312 Point
            short nSetting = 0;
            {
                // Analog items are read from the absolute analog group only, with no masked
                // fallback. The null test comes first, so the && never calls into a missing scene.
                if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MASTER_KNEE_POINT, ref nSetting) >= 0)
                {
                    // A new converter is made for each cell. It is called directly rather than
                    // through a binding, so the target type, parameter and culture are all passed
                    // as null.
                    ShortToNormalPaintDataConverter converter = new ShortToNormalPaintDataConverter();
                    // The raw short is wrapped as a valid CnaShortValue, and the converter's
                    // object result is cast to string. The converter therefore has to return a
                    // string here or the cast throws.
                    MasterPoint.Content = (string)converter.Convert(new CnaShortValue(){m_valid = true, m_value = nSetting}, null, null, null);
                }
                else
                {
                    // Empty text when the scene has no such command, or when no scene is loaded.
                    MasterPoint.Content = "";
                }
            }
            // No.1313 R Point
            nSetting = 0;
            {
                // The R, G and B points read three more absolute analog addresses and print
                // through the same converter, so all eleven analog cells share one display format.
                if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_POINT_R, ref nSetting) >= 0)
                {
                    ShortToNormalPaintDataConverter converter = new ShortToNormalPaintDataConverter();
                    RPoint.Content = (string)converter.Convert(new CnaShortValue(){m_valid = true, m_value = nSetting}, null, null, null);
                }
                else
                {
                    RPoint.Content = "";
                }
            }
            // No.1314 G Point
            nSetting = 0;
            {
                // nSetting was reset to 0 above, but it is only displayed when the read reports
                // success, so that reset never reaches the cell.
                if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_POINT_G, ref nSetting) >= 0)
                {
                    ShortToNormalPaintDataConverter converter = new ShortToNormalPaintDataConverter();
                    GPoint.Content = (string)converter.Convert(new CnaShortValue(){m_valid = true, m_value = nSetting}, null, null, null);
                }
                else
                {
                    GPoint.Content = "";
                }
            }
            // No.1315 B Point
            nSetting = 0;
            {
                if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_POINT_B, ref nSetting) >= 0)
                {
                    ShortToNormalPaintDataConverter converter = new ShortToNormalPaintDataConverter();
                    BPoint.Content = (string)converter.Convert(new CnaShortValue(){m_valid = true, m_value = nSetting}, null, null, null);
                }
                else
                {
                    BPoint.Content = "";
                }
            }
            // No.1316 Master Slope
            nSetting = 0;
            {
                // The four slope cells use the same absolute-only read as the point cells.
                if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MASTER_KNEE_SLOPE, ref nSetting) >= 0)
                {
                    ShortToNormalPaintDataConverter converter = new ShortToNormalPaintDataConverter();
                    MasterSlope.Content = (string)converter.Convert(new CnaShortValue(){m_valid = true, m_value = nSetting}, null, null, null);
                }
                else
                {
                    MasterSlope.Content = "";
                }
            }
            // No.1317 R Slope
            nSetting = 0;
            {
                // The R slope is read from its own address; a missing address blanks only this
                // cell, and the cells around it are unaffected.
                if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_SLOPE_R, ref nSetting) >= 0)
                {
                    ShortToNormalPaintDataConverter converter = new ShortToNormalPaintDataConverter();
                    RSlope.Content = (string)converter.Convert(new CnaShortValue(){m_valid = true, m_value = nSetting}, null, null, null);
                }
                else
                {
                    RSlope.Content = "";
                }
            }
            // No.1318 G Slope
            nSetting = 0;
            {
                if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_SLOPE_G, ref nSetting) >= 0)
                {
                    ShortToNormalPaintDataConverter converter = new ShortToNormalPaintDataConverter();
                    GSlope.Content = (string)converter.Convert(new CnaShortValue(){m_valid = true, m_value = nSetting}, null, null, null);
                }
                else
                {
                    GSlope.Content = "";
                }
            }
            // No.1319 B Slope
            nSetting = 0;
            {
                if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_SLOPE_B, ref nSetting) >= 0)
                {
                    ShortToNormalPaintDataConverter converter = new ShortToNormalPaintDataConverter();
                    BSlope.Content = (string)converter.Convert(new CnaShortValue(){m_valid = true, m_value = nSetting}, null, null, null);
                }
                else
                {
                    BSlope.Content = "";
                }
            }
            // No.1389 Point Limit
            nSetting = 0;
            {
                // Point Limit and Auto Slope are read the same way.
                if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_AUTO_KNEE_POINT_LIMIT, ref nSetting) >= 0)
                {
                    ShortToNormalPaintDataConverter converter = new ShortToNormalPaintDataConverter();
                    PointLimit.Content = (string)converter.Convert(new CnaShortValue(){m_valid = true, m_value = nSetting}, null, null, null);
                }
                else
                {
                    PointLimit.Content = "";
                }
            }
            // No.1390 Auto Slope
            nSetting = 0;
            {
                if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_AUTO_KNEE_SLOPE, ref nSetting) >= 0)
                {
                    ShortToNormalPaintDataConverter converter = new ShortToNormalPaintDataConverter();
                    AutoSlope.Content = (string)converter.Convert(new CnaShortValue(){m_valid = true, m_value = nSetting}, null, null, null);
                }
                else
                {
                    AutoSlope.Content = "";
                }
            }
            // No.1414 Soft Knee Radius
            nSetting = 0;
            {
                // Soft Knee Radius is the last of the eleven analog cells. Import and SetSceneData
                // walk the same fourteen items in the same order.
                if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SOFT_KNEE_RADIUS, ref nSetting) >= 0)
                {
                    ShortToNormalPaintDataConverter converter = new ShortToNormalPaintDataConverter();
                    SoftKneeRadius.Content = (string)converter.Convert(new CnaShortValue(){m_valid = true, m_value = nSetting}, null, null, null);
                }
                else
                {
                    SoftKneeRadius.Content = "";
                }
            }
            // Returns true on every path, including when no scene is set, so callers cannot use
            // the result to detect missing data.
            return true;
        }

        /// <summary>
        /// Export scene data
        /// </summary>
        public SceneDataCB Export()
        {
            // Null is the result whenever there is nothing to copy.
            SceneDataCB cb_data = null;
            // Data is packed only when a scene is loaded, the panel is Visible and it is selected.
            // For example, a hidden panel that is still selected returns null.
            if ((m_scnFile != null) && Visible && Select)
            {
                // SetSceneData builds a fresh SceneDataCB from the current scene and puts it into
                // cb_data.
                SetSceneData(ref cb_data);
            }
            return cb_data;
        }

        /// <summary>
        /// Import scene data
        /// </summary>
        public bool Import(SceneDataCB cb_data, ref SceneDataCB undo_data)
        {
            // With no scene to write into there is no change, no undo data and no redraw.
            if (m_scnFile == null)
            {
                return false;
            }
            // Data from another panel kind is rejected before anything is touched. Past this
            // check, the current values are packed into undo_data before any write, so the undo
            // holds the state before the import even when nothing ends up changing. The dirty flag
            // is then updated: a clean panel always becomes dirty, while an already dirty panel
            // takes the clipboard's own flag, and taking false resets every border through the
            // IsDirty setter.
            if (cb_data.Id != PanelId)
            {
                return false;
            }

            // save undo data
            SetSceneData(ref undo_data);

            // Dirty
            IsDirty = (IsDirty) ? cb_data.IsDirty : true;

            // Get data
            bool bChanged = false;
            // No.1331 Knee回路ON_OFF
            bool bSetting = false;
            // The switch bit is read from the clipboard data with the masked group first and the
            // absolute group as fallback, the same order Show uses.
            if ((cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 5, ref bSetting) >= 0) ||
                (cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 5, ref bSetting) >= 0))
            {
                // The bit is written back into the scene the same way, so it lands in the first
                // group the scene accepts. A failed read skips the write and leaves this cell
                // untouched.
                if ((m_scnFile.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 5, bSetting) >= 0) ||
                    (m_scnFile.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 5, bSetting) >= 0))
                {
                    // Any successful write marks the import as changed, even if the value written
                    // equals the value already there.
                    bChanged = true;
                    // The border shows brushSceneComp while dirty and the normal background
                    // otherwise. For example, a clean panel importing clean data became dirty
                    // above, so each cell written here gets the comp border.
                    KneeOff.BorderBrush = (IsDirty) ? Application.Current.FindResource("brushSceneComp") as SolidColorBrush : Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                }
            }
            // No.1332 Auto Knee回路ON_OFF
            bSetting = false;
            if ((cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 6, ref bSetting) >= 0) ||
                (cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 6, ref bSetting) >= 0))
            {
                // Bit 6 lives in the same function-01 command as bit 5, so this is a second write
                // into that command that touches a different bit.
                if ((m_scnFile.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 6, bSetting) >= 0) ||
                    (m_scnFile.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, 6, bSetting) >= 0))
                {
                    bChanged = true;
                    // Same border rule as KneeOff, using the IsDirty value fixed at the start of
                    // the import.
                    AutoKnee.BorderBrush = (IsDirty) ? Application.Current.FindResource("brushSceneComp") as SolidColorBrush : Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                }
            }
            // No.1337 Soft KneeのON/OFF
            bSetting = false;
            if ((cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_MODE_SW_05, 7, ref bSetting) >= 0) ||
                (cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_MODE_SW_05, 7, ref bSetting) >= 0))
            {
                // Bit 7 of mode switch 05, with the same masked-then-absolute read and write
                // order.
                if ((m_scnFile.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_MODE_SW_05, 7, bSetting) >= 0) ||
                    (m_scnFile.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_MODE_SW_05, 7, bSetting) >= 0))
                {
                    bChanged = true;
                    // Same border rule as the other switch cells.
                    SoftKnee.BorderBrush = (IsDirty) ? Application.Current.FindResource("brushSceneComp") as SolidColorBrush : Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                }
            }
            // No.1312 Point
            short nSetting = 0;
            // For analog items, both the read from the clipboard and the write into the scene must
            // return zero or more. Because of &&, the write is skipped when the read fails.
            if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MASTER_KNEE_POINT, ref nSetting) >= 0)
                && (m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MASTER_KNEE_POINT, nSetting) >= 0))
            {
                bChanged = true;
                // Only cells that were actually written change their border; the borders of
                // skipped cells keep whatever they had before.
                MasterPoint.BorderBrush = (IsDirty) ? Application.Current.FindResource("brushSceneComp") as SolidColorBrush : Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            // No.1313 R Point
            nSetting = 0;
            // The R, G and B points follow the same read-then-write rule at their own addresses.
            if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_POINT_R, ref nSetting) >= 0)
                && (m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_POINT_R, nSetting) >= 0))
            {
                bChanged = true;
                RPoint.BorderBrush = (IsDirty) ? Application.Current.FindResource("brushSceneComp") as SolidColorBrush : Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            // No.1314 G Point
            nSetting = 0;
            if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_POINT_G, ref nSetting) >= 0)
                && (m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_POINT_G, nSetting) >= 0))
            {
                bChanged = true;
                GPoint.BorderBrush = (IsDirty) ? Application.Current.FindResource("brushSceneComp") as SolidColorBrush : Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            // No.1315 B Point
            nSetting = 0;
            if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_POINT_B, ref nSetting) >= 0)
                && (m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_POINT_B, nSetting) >= 0))
            {
                bChanged = true;
                BPoint.BorderBrush = (IsDirty) ? Application.Current.FindResource("brushSceneComp") as SolidColorBrush : Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            // No.1316 Master Slope
            nSetting = 0;
            // Slopes are imported only from the absolute analog group, matching how Show reads
            // them.
            if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MASTER_KNEE_SLOPE, ref nSetting) >= 0)
                && (m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MASTER_KNEE_SLOPE, nSetting) >= 0))
            {
                bChanged = true;
                MasterSlope.BorderBrush = (IsDirty) ? Application.Current.FindResource("brushSceneComp") as SolidColorBrush : Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            // No.1317 R Slope
            nSetting = 0;
            if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_SLOPE_R, ref nSetting) >= 0)
                && (m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_SLOPE_R, nSetting) >= 0))
            {
                bChanged = true;
                RSlope.BorderBrush = (IsDirty) ? Application.Current.FindResource("brushSceneComp") as SolidColorBrush : Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            // No.1318 G Slope
            nSetting = 0;
            if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_SLOPE_G, ref nSetting) >= 0)
                && (m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_SLOPE_G, nSetting) >= 0))
            {
                bChanged = true;
                GSlope.BorderBrush = (IsDirty) ? Application.Current.FindResource("brushSceneComp") as SolidColorBrush : Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            // No.1319 B Slope
            nSetting = 0;
            if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_SLOPE_B, ref nSetting) >= 0)
                && (m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_SLOPE_B, nSetting) >= 0))
            {
                bChanged = true;
                BSlope.BorderBrush = (IsDirty) ? Application.Current.FindResource("brushSceneComp") as SolidColorBrush : Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            // No.1389 Point Limit
            nSetting = 0;
            // Point Limit is copied the same way. A clipboard that lacks this address leaves the
            // scene's value in place.
            if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_AUTO_KNEE_POINT_LIMIT, ref nSetting) >= 0)
                && (m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_AUTO_KNEE_POINT_LIMIT, nSetting) >= 0))
            {
                bChanged = true;
                PointLimit.BorderBrush = (IsDirty) ? Application.Current.FindResource("brushSceneComp") as SolidColorBrush : Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            // No.1390 Auto Slope
            nSetting = 0;
            if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_AUTO_KNEE_SLOPE, ref nSetting) >= 0)
                && (m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_AUTO_KNEE_SLOPE, nSetting) >= 0))
            {
                bChanged = true;
                AutoSlope.BorderBrush = (IsDirty) ? Application.Current.FindResource("brushSceneComp") as SolidColorBrush : Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            // No.1414 Soft Knee Radius
            nSetting = 0;
            // Last of the fourteen items; after this, bChanged is true if any one of them was
            // written.
            if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SOFT_KNEE_RADIUS, ref nSetting) >= 0)
                && (m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SOFT_KNEE_RADIUS, nSetting) >= 0))
            {
                bChanged = true;
                SoftKneeRadius.BorderBrush = (IsDirty) ? Application.Current.FindResource("brushSceneComp") as SolidColorBrush : Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }

            // The text is refreshed only when something was written. An import that matched
            // nothing leaves the cells as they were, though undo_data and IsDirty have still been
            // updated.
            if (bChanged)
            {
                Show();
            }
            // True means at least one of the fourteen items was written into the scene.
            return bChanged;
        }

        #region IMiniScene members for UI
        /// <summary>
        /// Check variant
        /// </summary>
        public void CheckVariant(IMiniScene ctrl)
        {
            // Explicit cast: a null argument stays null and gives every cell the plain colours,
            // while a control of another IMiniScene type makes the cast throw.
            MsuMiniSceneKneeControl kneeCtrl = (MsuMiniSceneKneeControl)ctrl;

            // When this control is itself the basis, each cell gets the basis text colour on the
            // selected cell background.
            if ((kneeCtrl != null) && (kneeCtrl == this))
            {
                // Set basis data color
                KneeOff.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
                KneeOff.Background = Application.Current.FindResource("brushSceneSelectCellBg") as SolidColorBrush;
            }
            else if ((kneeCtrl != null) && (kneeCtrl.KneeOff.Content as string != KneeOff.Content as string))
            {
                // Set variant color
                KneeOff.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
                // A cell whose text differs from the same cell on the basis gets the variant
                // colour. The comparison is by string value, so "ON" against "OFF", or "" against
                // "OFF", counts as different.
                KneeOff.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            else
            {
                // Set no variant color
                KneeOff.Foreground = Application.Current.FindResource("brushForeground") as SolidColorBrush;
                // Equal text, or no basis at all, falls back to the normal foreground and
                // background.
                KneeOff.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            // The same three-way choice repeats for each remaining cell; only the cell name
            // changes.
            if ((kneeCtrl != null) && (kneeCtrl == this))
            {
                // Set basis data color
                AutoKnee.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
                AutoKnee.Background = Application.Current.FindResource("brushSceneSelectCellBg") as SolidColorBrush;
            }
            else if ((kneeCtrl != null) && (kneeCtrl.AutoKnee.Content as string != AutoKnee.Content as string))
            {
                // Set variant color
                AutoKnee.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
                AutoKnee.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            else
            {
                // Set no variant color
                AutoKnee.Foreground = Application.Current.FindResource("brushForeground") as SolidColorBrush;
                AutoKnee.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if ((kneeCtrl != null) && (kneeCtrl == this))
            {
                // Set basis data color
                SoftKnee.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
                SoftKnee.Background = Application.Current.FindResource("brushSceneSelectCellBg") as SolidColorBrush;
            }
            else if ((kneeCtrl != null) && (kneeCtrl.SoftKnee.Content as string != SoftKnee.Content as string))
            {
                // Set variant color
                SoftKnee.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
                SoftKnee.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            else
            {
                // Set no variant color
                SoftKnee.Foreground = Application.Current.FindResource("brushForeground") as SolidColorBrush;
                SoftKnee.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            // The analog cells compare formatted text, not raw shorts, so two raw values that the
            // converter prints the same way count as equal.
            if ((kneeCtrl != null) && (kneeCtrl == this))
            {
                // Set basis data color
                MasterPoint.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
                MasterPoint.Background = Application.Current.FindResource("brushSceneSelectCellBg") as SolidColorBrush;
            }
            else if ((kneeCtrl != null) && (kneeCtrl.MasterPoint.Content as string != MasterPoint.Content as string))
            {
                // Set variant color
                MasterPoint.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
                MasterPoint.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            else
            {
                // Set no variant color
                MasterPoint.Foreground = Application.Current.FindResource("brushForeground") as SolidColorBrush;
                MasterPoint.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if ((kneeCtrl != null) && (kneeCtrl == this))
            {
                // Set basis data color
                RPoint.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
                RPoint.Background = Application.Current.FindResource("brushSceneSelectCellBg") as SolidColorBrush;
            }
            else if ((kneeCtrl != null) && (kneeCtrl.RPoint.Content as string != RPoint.Content as string))
            {
                // Set variant color
                RPoint.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
                RPoint.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            else
            {
                // Set no variant color
                RPoint.Foreground = Application.Current.FindResource("brushForeground") as SolidColorBrush;
                RPoint.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            // The basis and this control each ran Show on their own scenes, so a cell blank on one
            // side and filled on the other is marked as a variant.
            if ((kneeCtrl != null) && (kneeCtrl == this))
            {
                // Set basis data color
                GPoint.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
                GPoint.Background = Application.Current.FindResource("brushSceneSelectCellBg") as SolidColorBrush;
            }
            else if ((kneeCtrl != null) && (kneeCtrl.GPoint.Content as string != GPoint.Content as string))
            {
                // Set variant color
                GPoint.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
                GPoint.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            else
            {
                // Set no variant color
                GPoint.Foreground = Application.Current.FindResource("brushForeground") as SolidColorBrush;
                GPoint.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if ((kneeCtrl != null) && (kneeCtrl == this))
            {
                // Set basis data color
                BPoint.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
                BPoint.Background = Application.Current.FindResource("brushSceneSelectCellBg") as SolidColorBrush;
            }
            else if ((kneeCtrl != null) && (kneeCtrl.BPoint.Content as string != BPoint.Content as string))
            {
                // Set variant color
                BPoint.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
                BPoint.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            else
            {
                // Set no variant color
                BPoint.Foreground = Application.Current.FindResource("brushForeground") as SolidColorBrush;
                BPoint.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if ((kneeCtrl != null) && (kneeCtrl == this))
            {
                // Set basis data color
                MasterSlope.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
                MasterSlope.Background = Application.Current.FindResource("brushSceneSelectCellBg") as SolidColorBrush;
            }
            else if ((kneeCtrl != null) && (kneeCtrl.MasterSlope.Content as string != MasterSlope.Content as string))
            {
                // Set variant color
                MasterSlope.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
                MasterSlope.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            else
            {
                // Set no variant color
                MasterSlope.Foreground = Application.Current.FindResource("brushForeground") as SolidColorBrush;
                MasterSlope.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if ((kneeCtrl != null) && (kneeCtrl == this))
            {
                // Set basis data color
                RSlope.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
                RSlope.Background = Application.Current.FindResource("brushSceneSelectCellBg") as SolidColorBrush;
            }
            else if ((kneeCtrl != null) && (kneeCtrl.RSlope.Content as string != RSlope.Content as string))
            {
                // Set variant color
                RSlope.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
                RSlope.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            else
            {
                // Set no variant color
                RSlope.Foreground = Application.Current.FindResource("brushForeground") as SolidColorBrush;
                RSlope.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            // Slope cells use the same rule. Each cell is judged on its own, so a panel can show
            // variant colours on some cells and plain colours on others.
            if ((kneeCtrl != null) && (kneeCtrl == this))
            {
                // Set basis data color
                GSlope.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
                GSlope.Background = Application.Current.FindResource("brushSceneSelectCellBg") as SolidColorBrush;
            }
            else if ((kneeCtrl != null) && (kneeCtrl.GSlope.Content as string != GSlope.Content as string))
            {
                // Set variant color
                GSlope.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
                GSlope.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            else
            {
                // Set no variant color
                GSlope.Foreground = Application.Current.FindResource("brushForeground") as SolidColorBrush;
                GSlope.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if ((kneeCtrl != null) && (kneeCtrl == this))
            {
                // Set basis data color
                BSlope.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
                BSlope.Background = Application.Current.FindResource("brushSceneSelectCellBg") as SolidColorBrush;
            }
            else if ((kneeCtrl != null) && (kneeCtrl.BSlope.Content as string != BSlope.Content as string))
            {
                // Set variant color
                BSlope.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
                BSlope.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            else
            {
                // Set no variant color
                BSlope.Foreground = Application.Current.FindResource("brushForeground") as SolidColorBrush;
                BSlope.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if ((kneeCtrl != null) && (kneeCtrl == this))
            {
                // Set basis data color
                PointLimit.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
                PointLimit.Background = Application.Current.FindResource("brushSceneSelectCellBg") as SolidColorBrush;
            }
            else if ((kneeCtrl != null) && (kneeCtrl.PointLimit.Content as string != PointLimit.Content as string))
            {
                // Set variant color
                PointLimit.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
                PointLimit.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            else
            {
                // Set no variant color
                PointLimit.Foreground = Application.Current.FindResource("brushForeground") as SolidColorBrush;
                PointLimit.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if ((kneeCtrl != null) && (kneeCtrl == this))
            {
                // Set basis data color
                AutoSlope.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
                AutoSlope.Background = Application.Current.FindResource("brushSceneSelectCellBg") as SolidColorBrush;
            }
            else if ((kneeCtrl != null) && (kneeCtrl.AutoSlope.Content as string != AutoSlope.Content as string))
            {
                // Set variant color
                AutoSlope.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
                AutoSlope.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            else
            {
                // Set no variant color
                AutoSlope.Foreground = Application.Current.FindResource("brushForeground") as SolidColorBrush;
                AutoSlope.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            // Soft Knee Radius is the last foreground and background pair; the border pass below
            // runs after all fourteen.
            if ((kneeCtrl != null) && (kneeCtrl == this))
            {
                // Set basis data color
                SoftKneeRadius.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
                SoftKneeRadius.Background = Application.Current.FindResource("brushSceneSelectCellBg") as SolidColorBrush;
            }
            else if ((kneeCtrl != null) && (kneeCtrl.SoftKneeRadius.Content as string != SoftKneeRadius.Content as string))
            {
                // Set variant color
                SoftKneeRadius.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
                SoftKneeRadius.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            else
            {
                // Set no variant color
                SoftKneeRadius.Foreground = Application.Current.FindResource("brushForeground") as SolidColorBrush;
                SoftKneeRadius.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }

            // Borders follow a separate rule from the text colours. On the basis panel, all
            // fourteen cells get the comp brush whatever they contain.
            if ((kneeCtrl != null) && (kneeCtrl == this))
            {
                // Set basis data comp color
                KneeOff.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                AutoKnee.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                SoftKnee.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                MasterPoint.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                RPoint.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                GPoint.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                BPoint.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                MasterSlope.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                RSlope.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                GSlope.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                BSlope.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                PointLimit.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                AutoSlope.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                SoftKneeRadius.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
            }
            else if (IsDirty == true)
            {
                // Set dirty data color
                if (!string.IsNullOrEmpty(KneeOff.Content as string))
                {
                    // On a dirty panel that is not the basis, only cells with text get the comp
                    // border. An empty cell means the scene lacks that item, so it keeps the
                    // normal border.
                    KneeOff.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                }
                else
                {
                    // Empty cell on a dirty panel: normal background border.
                    KneeOff.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                }
                if (!string.IsNullOrEmpty(AutoKnee.Content as string))
                {
                    AutoKnee.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                }
                else
                {
                    AutoKnee.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                }
                if (!string.IsNullOrEmpty(SoftKnee.Content as string))
                {
                    SoftKnee.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                }
                else
                {
                    SoftKnee.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                }
                // The same text test applies to the analog cells, which are blank only when their
                // absolute analog command is missing.
                if (!string.IsNullOrEmpty(MasterPoint.Content as string))
                {
                    MasterPoint.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                }
                else
                {
                    MasterPoint.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                }
                if (!string.IsNullOrEmpty(RPoint.Content as string))
                {
                    RPoint.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                }
                else
                {
                    RPoint.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                }
                if (!string.IsNullOrEmpty(GPoint.Content as string))
                {
                    GPoint.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                }
                else
                {
                    GPoint.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                }
                if (!string.IsNullOrEmpty(BPoint.Content as string))
                {
                    BPoint.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                }
                else
                {
                    BPoint.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                }
                if (!string.IsNullOrEmpty(MasterSlope.Content as string))
                {
                    MasterSlope.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                }
                else
                {
                    MasterSlope.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                }
                if (!string.IsNullOrEmpty(RSlope.Content as string))
                {
                    RSlope.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                }
                else
                {
                    RSlope.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                }
                if (!string.IsNullOrEmpty(GSlope.Content as string))
                {
                    GSlope.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                }
                else
                {
                    GSlope.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                }
                if (!string.IsNullOrEmpty(BSlope.Content as string))
                {
                    BSlope.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                }
                else
                {
                    BSlope.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                }
                if (!string.IsNullOrEmpty(PointLimit.Content as string))
                {
                    PointLimit.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                }
                else
                {
                    PointLimit.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                }
                if (!string.IsNullOrEmpty(AutoSlope.Content as string))
                {
                    AutoSlope.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                }
                else
                {
                    AutoSlope.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                }
                // Last cell of the dirty pass.
                if (!string.IsNullOrEmpty(SoftKneeRadius.Content as string))
                {
                    SoftKneeRadius.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                }
                else
                {
                    SoftKneeRadius.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                }
            }
            else
            {
                // Set no dirty data color
                KneeOff.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                // On a clean panel that is not the basis, every border returns to the normal
                // background, the same result the IsDirty setter gives when cleared.
                AutoKnee.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                SoftKnee.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                MasterPoint.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                RPoint.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                GPoint.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                BPoint.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                MasterSlope.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                RSlope.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                GSlope.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                BSlope.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                PointLimit.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                AutoSlope.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                SoftKneeRadius.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
        }
        #endregion IMiniScene members for UI
        #endregion IMiniScene members

        #region private methods
        /// <summary>
        /// Get scene data
        /// </summary>
        private void SetSceneData(ref SceneDataCB cb_data)
        {
            // Collects the scene's current commands for the fourteen items into a new SceneDataCB
            // and returns it through the ref parameter, replacing whatever the caller passed in.
            // m_scnFile must not be null here; Export and Import both check that before calling.
            List<SceneData> lstData = new List<SceneData>();
            // No.1331 Knee回路ON_OFF
            SceneData data = null;
            // Whole commands are collected here, not single bits. The masked group is tried first,
            // and the absolute group only if that call returns a negative value.
            if ((m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, ref data) >= 0) ||
                (m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, ref data) >= 0))
            {
                // A new SceneData is built from the returned one, so each list entry is its own
                // object while data is reused for the next lookup.
                lstData.Add(new SceneData(data));
            }
            // No.1332 Auto Knee回路ON_OFF
            if ((m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, ref data) >= 0) ||
                (m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_01, ref data) >= 0))
            {
                // The Auto Knee bit lives in the same function-01 command as the Knee bit, so this
                // lookup returns that same command and adds another entry built from it.
                lstData.Add(new SceneData(data));
            }
            // No.1337 Soft KneeのON/OFF
            if ((m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_MODE_SW_05, ref data) >= 0) ||
                (m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_MODE_SW_05, ref data) >= 0))
            {
                // Mode switch 05 is a separate command, looked up in the same masked-then-absolute
                // order.
                lstData.Add(new SceneData(data));
            }
            // No.1312 Point
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MASTER_KNEE_POINT, ref data) >= 0)
            {
                // Analog commands come from the absolute group only. Items missing from the scene
                // are simply left out, so the array can hold fewer entries, down to none.
                lstData.Add(new SceneData(data));
            }
            // No.1313 R Point
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_POINT_R, ref data) >= 0)
            {
                lstData.Add(new SceneData(data));
            }
            // No.1314 G Point
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_POINT_G, ref data) >= 0)
            {
                lstData.Add(new SceneData(data));
            }
            // No.1315 B Point
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_POINT_B, ref data) >= 0)
            {
                lstData.Add(new SceneData(data));
            }
            // No.1316 Master Slope
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MASTER_KNEE_SLOPE, ref data) >= 0)
            {
                lstData.Add(new SceneData(data));
            }
            // No.1317 R Slope
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_SLOPE_R, ref data) >= 0)
            {
                // Entries are appended in the fixed order of these lookups, which is the same
                // order Show and Import use.
                lstData.Add(new SceneData(data));
            }
            // No.1318 G Slope
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_SLOPE_G, ref data) >= 0)
            {
                lstData.Add(new SceneData(data));
            }
            // No.1319 B Slope
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_KNEE_SLOPE_B, ref data) >= 0)
            {
                lstData.Add(new SceneData(data));
            }
            // No.1389 Point Limit
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_AUTO_KNEE_POINT_LIMIT, ref data) >= 0)
            {
                lstData.Add(new SceneData(data));
            }
            // No.1390 Auto Slope
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_AUTO_KNEE_SLOPE, ref data) >= 0)
            {
                lstData.Add(new SceneData(data));
            }
            // No.1414 Soft Knee Radius
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SOFT_KNEE_RADIUS, ref data) >= 0)
            {
                // Last possible entry.
                lstData.Add(new SceneData(data));
            }
            // The result carries this panel's id, which Import checks against its own PanelId, and
            // the collected entries as an array.
            cb_data = new SceneDataCB(PanelId, lstData.ToArray());
            // The dirty flag travels with the data. Import reads it to decide whether an already
            // dirty target stays dirty.
            cb_data.IsDirty = IsDirty;
        }

        /// <summary>
        /// Call callback for clicked
        /// </summary>
        private void FireClicked(bool shift, bool ctrl)
        {
            // Passes this control together with the Shift and Control state, so the owner can
            // decide how to change the selection.
            if (m_clicked != null)
            {
                m_clicked(this, shift, ctrl);
            }
        }

        /// <summary>
        /// Call callback for drag
        /// </summary>
        private void FireDraged()
        {
            // Passes only this control; the owner starts whatever drag operation follows.
            if (m_draged != null)
            {
                m_draged(this);
            }
        }
        /// <summary>
        /// Call callback for drop
        /// </summary>
        private void FireDroped(IDataObject data)
        {
            // Hands over the raw data object from the drop without checking its format.
            if (m_droped != null)
            {
                m_droped(this, data);
            }
        }
        #endregion private methods

        #region event handler
        /// <summary>
        /// Mouse button down
        /// </summary>
        private void UserControl_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Enabled drag
            DragStarted = true;
            // The position relative to this control is the origin for the drag-distance test in
            // PreviewMouseMove.
            DragStartPos = e.GetPosition(this);
            // False means the press found the panel already selected; the branch below turns it to
            // true otherwise.
            DragStartSelected = false;
            // not selected
            if (Select == false)
            {
                // Shift and Control are read from the keyboard state at press time; any other
                // modifier is ignored.
                bool bShift = ((Keyboard.Modifiers & ModifierKeys.Shift) != 0) ? true : false;
                bool bCtrl = ((Keyboard.Modifiers & ModifierKeys.Control) != 0) ? true : false;
                // An unselected panel reports its click on press, so the owner can select it
                // before any drag begins.
                FireClicked(bShift, bCtrl);
                // Recording that the click was already sent stops the button-up handler from
                // sending a second one for the same press.
                DragStartSelected = true;
            }
            // Marking the preview event handled stops the press from reaching the child cells.
            e.Handled = true;
        }

        /// <summary>
        /// Mouse button up
        /// </summary>
        private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Only a press on an already selected panel reports its click on release, so the press
            // alone leaves an existing selection in place for a drag.
            if (DragStartSelected == false)
            {
                bool bShift = ((Keyboard.Modifiers & ModifierKeys.Shift) != 0) ? true : false;
                bool bCtrl = ((Keyboard.Modifiers & ModifierKeys.Control) != 0) ? true : false;
                // Modifiers are read again at release, so a key pressed or let go between press
                // and release changes the result.
                FireClicked(bShift, bCtrl);
                // The release is marked handled only when a click was sent from here.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Mouse moving
        /// </summary>
        private void UserControl_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            // Needs a press recorded on this control and the left button still held. Moving with
            // the button down after a press that began elsewhere does nothing, unless an earlier
            // press here left the flag set.
            if (DragStarted && (e.LeftButton == MouseButtonState.Pressed))
            {
                Point posMove = e.GetPosition(this);
                // The drag starts once movement exceeds the system threshold on either axis. For
                // example, with a threshold of 4 pixels, a press at (10,10) and a move to (15,11)
                // gives 5 horizontally, which is more than 4.
                if ((Math.Abs(posMove.X - DragStartPos.X) > SystemParameters.MinimumHorizontalDragDistance)
                    || (Math.Abs(posMove.Y - DragStartPos.Y) > SystemParameters.MinimumVerticalDragDistance))
                {
                    // Disabled drag
                    DragStarted = false;
                    // Clearing the flag before firing means a single press triggers at most one
                    // drag callback, however far the mouse moves afterwards.
                    FireDraged();
                    // Only the move that starts the drag is marked handled; smaller moves pass
                    // through.
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Control over drag and drop
        /// </summary>
        private void UserControl_PreviewDragOver(object sender, DragEventArgs e)
        {
            IDataObject data = e.Data;
            // DataFormats.GetDataFormat returns the format registered under this name and
            // registers it on first use. Only data offered in that format is accepted.
            DataFormat format = DataFormats.GetDataFormat("PC-MSU SceneData");
            if ((data != null) && data.GetDataPresent(format.Name))
            {
                // OK
                e.Effects = DragDropEffects.Copy;
                // Copy tells the drag source that the drop will copy, not move, the data.
                e.Handled = true;
            }
            else
            {
                // NA
                e.Effects = DragDropEffects.None;
                // None refuses the drop here. The event is handled in both branches so that no
                // later handler changes the effect.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Drop
        /// </summary>
        private void UserControl_PreviewDrop(object sender, DragEventArgs e)
        {
            IDataObject data = e.Data;
            // The data object goes to the drop callback as received; this handler does no format
            // check.
            FireDroped(data);
            // Marked handled so the drop does not also reach the child cells.
            e.Handled = true;
        }
        #endregion event handler
    }
}
