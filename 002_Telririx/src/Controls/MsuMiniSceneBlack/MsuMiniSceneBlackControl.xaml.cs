/*
 * Shows the Master, Red, Green and Blue black-paint values of one scene as four text cells, and
 * lets the user select, copy, paste and drag that panel. Assigning Scene stores the SceneFile and
 * calls Show, which reads four analog command values and formats each through a converter into its
 * cell. Export and Import carry the same four commands between the SceneFile and a SceneDataCB,
 * and Import hands back the previous values as undo data. CheckVariant recolours the cells by
 * comparing their text with a reference panel. Mouse and drag handlers turn input into click, drag
 * and drop callbacks supplied by the owner.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Telririx.Common.CameraFile;
using Telririx.Common;
using Telririx.Common.MsuConverter;
using Telririx.Common.MiniSceneIF;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Controls.MsuMiniSceneBlack
{
    /// <summary>
    /// MSU of MiniSceneControl.
    /// </summary>
    public partial class MsuMiniSceneBlackControl : UserControl, IMiniScene
    {
        #region Constants.
        /// <summary>
        /// Holds -1 until a caller assigns SceneNo; nothing in this control reads it besides that
        /// property.
        /// </summary>
        private int m_sceneNo = -1;
        #endregion

        #region Variables.
        /// <summary>
        /// The SCENE data.
        /// </summary>
        private SceneFile m_scnFile = null;
        /// <summary>
        /// This is true if it is selecting.
        /// </summary>
        private bool m_select = false;
        /// <summary>
        /// This is true if it is dirty.
        /// </summary>
        private bool m_dirty = false;
        #endregion

        #region Events & delegates.
        /// <summary>
        /// Clicked.
        /// </summary>
        private event ClickDelegate m_clicked = null;
        /// <summary>
        /// Dragged.
        /// </summary>
        private event DragDelegate m_draged = null;
        /// <summary>
        /// Dropped.
        /// </summary>
        private event DropDelegate m_droped = null;
        #endregion

        #region Properties.
        /// <summary>
        /// This is true if drag started.
        /// </summary>
        private bool DragStarted { get; set; }
        /// <summary>
        /// The start position of dragging.
        /// </summary>
        private Point DragStartPos { get; set; }
        /// <summary>
        /// It is true if is seleted on start of dragging.
        /// </summary>
        private bool DragStartSelected { get; set; }
        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        public MsuMiniSceneBlackControl()
        {
            // Builds the XAML-defined border and the Master, Red, Green and Blue cells that every
            // property setter and method here writes to, so it must run before any of them.
            InitializeComponent();

        }

        #region Implements of IMiniScene.

        /// <summary>
        /// Id of this panel.
        /// </summary>
        public MiniSceneId PanelId { get { return MiniSceneId.PI_SCENE_BLACK; } }

        /// <summary>
        /// The scene number
        /// </summary>
        public int SceneNo { get { return m_sceneNo; } set { m_sceneNo = value; } }

        /// <summary>
        /// if true the panel is visible.
        /// </summary>
        public bool Visible
        {
            get
            {
                // Only Visible counts as true; both Hidden and Collapsed read as false.
                return (this.Visibility == Visibility.Visible) ? true : false;
            }
            set
            {
                // Hiding uses Collapsed rather than Hidden, so the panel also gives up its layout
                // space.
                if (value == true)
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
        /// SceneData.
        /// </summary>
        public SceneFile Scene { get { return m_scnFile; } set { m_scnFile = value; Show(); } }

        /// <summary>
        /// If true, the panel is selected.
        /// </summary>
        public bool Select
        { // If true, the panel is selected.
            // Returns the stored flag, not anything read back from the border brush.
            get { return m_select; }
            set
            {
                // The flag is stored before the brush is chosen, so Export sees the new value even
                // if the resource lookup below throws.
                m_select = value;
                if (m_select == true)
                {
                    // FindResource looks the brush up in application resources and throws if the
                    // key is missing, so the selection brush must be defined there.
                    this.border.BorderBrush = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneSelect");
                }
                else
                {
                    // A null border brush draws no selection frame at all.
                    this.border.BorderBrush = null;
                }
            }
        }

        /// <summary>
        /// If true, the SceneData of this panel has been changed.
        /// </summary>
        public bool IsDirty
        { // If true, the SceneData of this panel has been changed.
            // Export copies this flag into the callback data, and Import and CheckVariant read it
            // to pick border colours.
            get { return m_dirty; }
            set
            {
                // Setting the flag to true changes no colours here; borders only turn to the
                // changed colour in Import or CheckVariant.
                m_dirty = value;
                // Clearing the flag resets all four cell borders to the normal cell colour, which
                // removes any changed-cell marking left by Import or CheckVariant.
                if (m_dirty == false)
                {
                    this.Master.BorderBrush = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
                    this.Red.BorderBrush = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
                    this.Green.BorderBrush = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
                    this.Blue.BorderBrush = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
                }
            }
        }

        /// <summary>
        /// Set click callback.
        /// </summary>
        /// <param name="Clicked"></param>
        public void SetClickCallback(ClickDelegate Clicked)
        {
            // Plain assignment replaces any earlier callback, so only one click handler is held at
            // a time; passing null disables the callback.
            m_clicked = Clicked;
        }

        /// <summary>
        /// Set drag callback.
        /// </summary>
        /// <param name="Draged"></param>
        public void SetDragCallback(DragDelegate Draged)
        {
            // Like the click setter, this keeps a single drag handler and null turns it off.
            m_draged = Draged;
        }

        /// <summary>
        /// Set drop callback.
        /// </summary>
        /// <param name="Droped"></param>
        public void SetDropCallback(DropDelegate Droped)
        {
            // Keeps a single drop handler; FireDroped skips the call while this is null.
            m_droped = Droped;
        }

        /// <summary>
        /// Show this panel.
        /// </summary>
        /// <returns></returns>
        public bool Show()
        {
            {
                // Master Black-Paint.
                short paintData = 0;
                // GetAnCommandData returns a negative result when the command is absent; together
                // with a null scene this leaves the cell empty instead of showing a stale value.
                if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MASTER_BLACK, ref paintData) >= 0)
                {
                    // Normal data.
                    ShortToMasterBlackPaintDataConverter conv = new ShortToMasterBlackPaintDataConverter();
                    // The master cell uses its own converter, while the three colour cells share
                    // ShortToNormalPaintDataConverter. The raw short is wrapped as a valid
                    // CnaShortValue, and the type, parameter and culture arguments are passed as
                    // null.
                    string strData = (string)conv.Convert(new Telririx.Common.CnaClassLibrary.CnaShortValue() { m_value = paintData, m_valid = true }, null, null, null);
                    this.Master.Content = strData;
                }
                else
                {
                    // SCENE data is not exist or damaged.
                    this.Master.Content = "";
                }
            }
            {
                // Red Black-Paint.
                short paintData = 0;
                // Red, Green and Blue repeat the master block with their own command addresses and
                // the shared converter, so a change to one block usually has to be made in all
                // three.
                if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_BLACK_R, ref paintData) >= 0)
                {
                    // Normal data.
                    ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                    string strData = (string)conv.Convert(new Telririx.Common.CnaClassLibrary.CnaShortValue() { m_value = paintData, m_valid = true }, null, null, null);
                    this.Red.Content = strData;
                }
                else
                {
                    // SCENE data is not exist or damaged.
                    this.Red.Content = "";
                }
            }
            {
                // Green Black-Paint.
                short paintData = 0;
                if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_BLACK_G, ref paintData) >= 0)
                {
                    // Normal data.
                    ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                    string strData = (string)conv.Convert(new Telririx.Common.CnaClassLibrary.CnaShortValue() { m_value = paintData, m_valid = true }, null, null, null);
                    this.Green.Content = strData;
                }
                else
                {
                    // SCENE data is not exist or damaged.
                    this.Green.Content = "";
                }
            }
            {
                // Blue Black-Paint.
                short paintData = 0;
                if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_BLACK_B, ref paintData) >= 0)
                {
                    // Normal data.
                    ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                    string strData = (string)conv.Convert(new Telririx.Common.CnaClassLibrary.CnaShortValue() { m_value = paintData, m_valid = true }, null, null, null);
                    this.Blue.Content = strData;
                }
                else
                {
                    // SCENE data is not exist or damaged.
                    this.Blue.Content = "";
                }
            }
            // The result is true whether or not any value was found, so callers cannot use it to
            // detect a missing scene.
            return true;
        }

        /// <summary>
        /// Export this panel.
        /// </summary>
        /// <returns></returns>
        public SceneDataCB Export()
        {
            SceneDataCB cb_data = null;
            // Returns null unless a scene is loaded and the panel is both visible and selected. A
            // copy over several panels can therefore call Export on every one and keep only the
            // non-null results.
            if (m_scnFile != null && Visible == true && Select == true)
            {
                SetSceneData(out cb_data);
            }
            return cb_data;
        }

        /// <summary>
        /// Import this panel.
        /// </summary>
        /// <param name="cb_data"></param>
        /// <param name="undo_data"></param>
        /// <returns></returns>
        public bool Import(SceneDataCB cb_data, ref SceneDataCB undo_data)
        {
            // The scene check comes first, so a panel with no scene changes nothing and leaves
            // undo_data as the caller passed it.
            if (m_scnFile == null)
            {
                return false;
            }
            // Data exported from a different panel type is refused, so Master, Red, Green and Blue
            // values can only be pasted into another panel of this kind.
            if (cb_data.Id != PanelId)
            {
                return false;
            }
            // The current values and dirty flag are captured as undo data before anything is
            // overwritten or the dirty flag changes. Calling Import again with this undo data puts
            // the old values back.
            SetSceneData(out undo_data);
            // A clean panel always becomes dirty after an import. A panel that was already dirty
            // takes the incoming flag instead: with cb_data.IsDirty false it turns clean and its
            // borders reset through the IsDirty setter.
            this.IsDirty = (this.IsDirty == true) ? cb_data.IsDirty : true;
            // Becomes true as soon as at least one of the four commands is both present in cb_data
            // and written into the scene, so a partial paste still counts as success.
            bool ret = false;
            {
                // Master Black-Paint.
                short data = 0;
                // A command missing from cb_data is skipped, and the value and border of that cell
                // stay as they were.
                if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MASTER_BLACK, ref data) >= 0)
                {
                    // The value is written into the shared SceneFile itself, so the panel's owner
                    // sees the change without copying anything back.
                    if (m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MASTER_BLACK, data) >= 0)
                    {
                        ret = true;
                        // Only cells that were actually written get a new border: the changed
                        // colour when the panel is dirty, otherwise the normal cell colour.
                        this.Master.BorderBrush = (this.IsDirty == true) ? (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneComp") : (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
                    }
                }
            }
            {
                // Red Black-Paint
                short data = 0;
                if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_BLACK_R, ref data) >= 0)
                {
                    if (m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_BLACK_R, data) >= 0)
                    {
                        ret = true;
                        this.Red.BorderBrush = (this.IsDirty == true) ? (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneComp") : (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
                    }
                }
            }
            {
                // Green Black-Paint
                short data = 0;
                if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_BLACK_G, ref data) >= 0)
                {
                    if (m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_BLACK_G, data) >= 0)
                    {
                        ret = true;
                        this.Green.BorderBrush = (this.IsDirty == true) ? (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneComp") : (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
                    }
                }
            }
            {
                // Blue Black-Paint
                short data = 0;
                if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_BLACK_B, ref data) >= 0)
                {
                    if (m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_BLACK_B, data) >= 0)
                    {
                        ret = true;
                        this.Blue.BorderBrush = (this.IsDirty == true) ? (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneComp") : (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
                    }
                }
            }
            // The cells are redrawn only when something was written, because Show is what turns
            // the new SceneFile values into cell text.
            if (ret == true)
            {
                Show();
            }
            return ret;
        }

        /// <summary>
        /// Check SceneData and cell colors.
        /// </summary>
        /// <param name="ctrl"> IMiniScene.</param>
        public void CheckVariant(IMiniScene ctrl)
        {
            // The cast assumes the reference panel is of this same type, since the cells of the
            // two panels are compared directly.
            MsuMiniSceneBlackControl target = (MsuMiniSceneBlackControl)ctrl;
            // When this panel is itself the reference, each cell gets the basis text colour and
            // the selected-cell background. Otherwise a cell whose text differs from the
            // reference, for example "+12" against "+10", gets the variant colour, and matching
            // text gets the normal foreground. Both casts are to string, so the comparison is by
            // value, and two empty cells count as equal.
            if (target != null && target == this)
            {
                this.Master.Foreground = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneBasis");
                this.Master.Background = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneSelectCellBg");
            }
            else if (target != null && (string)target.Master.Content != (string)this.Master.Content)
            {
                this.Master.Foreground = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneVariant");
                this.Master.Background = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
            }
            else
            {
                this.Master.Foreground = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushForeground");
                this.Master.Background = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
            }
            // Red repeats the Master rule using the red cells of both panels.
            if (target != null && target == this)
            {
                this.Red.Foreground = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneBasis");
                this.Red.Background = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneSelectCellBg");
            }
            else if (target != null && (string)target.Red.Content != (string)this.Red.Content)
            {
                this.Red.Foreground = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneVariant");
                this.Red.Background = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
            }
            else
            {
                this.Red.Foreground = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushForeground");
                this.Red.Background = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
            }
            // Green repeats the same rule using the green cells.
            if (target != null && target == this)
            {
                this.Green.Foreground = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneBasis");
                this.Green.Background = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneSelectCellBg");
            }
            else if (target != null && (string)target.Green.Content != (string)this.Green.Content)
            {
                this.Green.Foreground = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneVariant");
                this.Green.Background = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
            }
            else
            {
                this.Green.Foreground = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushForeground");
                this.Green.Background = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
            }
            // Blue repeats the same rule using the blue cells.
            if (target != null && target == this)
            {
                this.Blue.Foreground = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneBasis");
                this.Blue.Background = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneSelectCellBg");
            }
            else if (target != null && (string)target.Blue.Content != (string)this.Blue.Content)
            {
                this.Blue.Foreground = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneVariant");
                this.Blue.Background = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
            }
            else
            {
                this.Blue.Foreground = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushForeground");
                this.Blue.Background = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
            }
            // Borders follow their own order: the reference panel always gets the changed border
            // on all four cells, then a dirty panel gets it only on non-empty cells, and every
            // other panel is reset to normal.
            if (target != null && target == this)
            {
                this.Master.BorderBrush = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneComp");
                this.Red.BorderBrush = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneComp");
                this.Green.BorderBrush = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneComp");
                this.Blue.BorderBrush = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneComp");
            }
            else if (this.IsDirty == true)
            {
                // An empty cell means Show found no value for it, so it keeps the normal border
                // even on a dirty panel.
                if (!string.IsNullOrEmpty((string)this.Master.Content))
                {
                    this.Master.BorderBrush = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneComp");
                }
                else
                {
                    this.Master.BorderBrush = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
                }
                if (!string.IsNullOrEmpty((string)this.Red.Content))
                {
                    this.Red.BorderBrush = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneComp");
                }
                else
                {
                    this.Red.BorderBrush = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
                }
                if (!string.IsNullOrEmpty((string)this.Green.Content))
                {
                    this.Green.BorderBrush = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneComp");
                }
                else
                {
                    this.Green.BorderBrush = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
                }
                if (!string.IsNullOrEmpty((string)this.Blue.Content))
                {
                    this.Blue.BorderBrush = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneComp");
                }
                else
                {
                    this.Blue.BorderBrush = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
                }
            }
            else
            {
                // A panel that is neither the reference nor dirty drops any changed-cell borders
                // left by an earlier Import.
                this.Master.BorderBrush = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
                this.Red.BorderBrush = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
                this.Green.BorderBrush = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
                this.Blue.BorderBrush = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
            }
        }
        #endregion

        #region Private methods.
        /// <summary>
        /// Set SCENE data to callback data.
        /// </summary>
        /// <param name="cb_data"></param>
        private void SetSceneData(out SceneDataCB cb_data)
        {
            // Collects only the commands that the scene actually holds, so the resulting array can
            // have between zero and four entries.
            List<SceneData> cb_list = new List<SceneData>();
            SceneData scn_data = null;
            // The same scn_data variable is reused across the four lookups, but each entry is
            // added only right after its own lookup succeeds, so a failed lookup cannot add the
            // previous command again.
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MASTER_BLACK, ref scn_data) >= 0)
            {
                cb_list.Add(new SceneData(scn_data));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_BLACK_R, ref scn_data) >= 0)
            {
                cb_list.Add(new SceneData(scn_data));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_BLACK_G, ref scn_data) >= 0)
            {
                cb_list.Add(new SceneData(scn_data));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_BLACK_B, ref scn_data) >= 0)
            {
                cb_list.Add(new SceneData(scn_data));
            }
            // The entries are tagged with PanelId so that Import on the receiving panel can refuse
            // data from another panel type.
            cb_data = new SceneDataCB(PanelId, cb_list.ToArray());
            // The dirty flag travels with the data, and Import reads it to decide whether a dirty
            // target stays dirty.
            cb_data.IsDirty = IsDirty;
        }

        /// <summary>
        /// Fire callback "clicked".
        /// </summary>
        private void FireClicked(bool shift, bool ctrl)
        {
            // With no callback set, the click is consumed and nothing else happens.
            if (m_clicked != null)
            {
                // Passes this panel and the modifier state, so the owner can use shift and ctrl to
                // build multi-selections.
                m_clicked(this, shift, ctrl);
            }
        }

        /// <summary>
        /// Fire callback "draged".
        /// </summary>
        private void FireDraged()
        {
            if (m_draged != null)
            {
                // Passes only this panel; any drag data is left for the callback to build.
                m_draged(this);
            }
        }

        /// <summary>
        /// Fire callback "droped".
        /// </summary>
        /// <param name="data"></param>
        private void FireDroped(IDataObject data)
        {
            if (m_droped != null)
            {
                // Passes the raw drag data to the callback without checking its format here.
                m_droped(this, data);
            }
        }
        #endregion

        #region Event handlers.
        /// <summary>
        /// 'PreviewMouseLeftButtonDown' event handler.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Records the press point that the mouse-move handler measures against to decide when
            // a drag has begun.
            DragStarted = true;
            DragStartPos = e.GetPosition(this);
            DragStartSelected = false;
            // A panel that is not selected reports the click at once on button down. A panel that
            // is already selected waits for button up, which comes after any drag has started.
            if (Select == false)
            { // If this panel is not selected.
                bool shift = (Keyboard.Modifiers & ModifierKeys.Shift) != 0;
                bool ctrl = (Keyboard.Modifiers & ModifierKeys.Control) != 0;
                FireClicked(shift, ctrl);
                // Marks this press as already clicked, so the button-up handler does not report
                // the same press a second time.
                DragStartSelected = true;
            }
            // Marking the press handled stops child elements and later handlers from seeing the
            // left-button press.
            e.Handled = true;
        }

        /// <summary>
        /// 'PreviewMouseLeftButtonUp' event handler.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Fires only when the press started on an already selected panel. For example,
            // pressing an unselected panel clicks once on down, and releasing it clicks nothing.
            if (DragStartSelected == false)
            { // If this panel has not been selected by "ButtonDown".
                bool shift = (Keyboard.Modifiers & ModifierKeys.Shift) != 0;
                bool ctrl = (Keyboard.Modifiers & ModifierKeys.Control) != 0;
                FireClicked(shift, ctrl);
                e.Handled = true;
            }
        }

        /// <summary>
        /// 'PreviewMouseMove' event handler.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            // DragStarted is set on every left press and cleared once a drag fires, so each press
            // can raise at most one drag.
            if (DragStarted == true && e.LeftButton == MouseButtonState.Pressed)
            {
                Point pos = e.GetPosition(this);
                // A drag begins only when the movement from the press point exceeds the system
                // minimum drag distance on either axis, so small jitter during a click does not
                // start one.
                if ((Math.Abs(pos.X - DragStartPos.X) > SystemParameters.MinimumHorizontalDragDistance) ||
                    (Math.Abs(pos.Y - DragStartPos.Y) > SystemParameters.MinimumVerticalDragDistance))
                {
                    // DragStarted is cleared before the callback runs, so moves raised during the
                    // drag do not fire it again.
                    DragStarted = false;
                    FireDraged();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// 'PreviewDragOver' event handler.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_PreviewDragOver(object sender, DragEventArgs e)
        {
            System.Windows.IDataObject data = e.Data;
            // GetDataFormat returns the format registered under this name, registering it first if
            // it does not exist yet, so the name must match the one the drag source uses.
            DataFormat format = DataFormats.GetDataFormat("PC-MSU SceneData");
            // Only data offered in this scene-data format is accepted, and then only as a copy.
            if (data != null && data.GetDataPresent(format.Name) == true)
            { // If data is acceptable.
                e.Effects = DragDropEffects.Copy;
                e.Handled = true;
            }
            else
            { // If data is not acceptable.
                // Any other data gets the no-drop cursor. It is still marked handled, so other
                // handlers do not override the effect.
                e.Effects = DragDropEffects.None;
                e.Handled = true;
            }
        }

        /// <summary>
        /// 'PreviewDrop' event handler.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_PreviewDrop(object sender, DragEventArgs e)
        {
            System.Windows.IDataObject data = e.Data;
            // Whatever data arrived is forwarded to the drop callback, which is expected to read
            // it and apply it.
            FireDroped(data);
            e.Handled = true;
        }
        #endregion
    }
}
