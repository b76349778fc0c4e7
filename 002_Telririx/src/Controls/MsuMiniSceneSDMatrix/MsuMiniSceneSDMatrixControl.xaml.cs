/*
 * Displays one scene's SD matrix settings as 42 text cells and moves those settings between a
 * SceneFile and SceneDataCB packets. Assigning Scene stores the file and calls Show, which reads
 * four switch bits, six analog values and sixteen hue and saturation pairs into the cells, and
 * blanks any cell whose lookup fails. Export packs the same commands through SetSceneData, but
 * only while the panel is visible and selected. Import first packs the current values as undo
 * data, then writes whatever the packet holds and redraws. CheckVariant colours cells against a
 * reference panel, and the mouse and drag-drop handlers pass gestures to callbacks set by the
 * owner.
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

using Telririx.Common.MiniSceneIF;
using Telririx.Common.CameraFile;
using Telririx.Common.MsuConverter;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Controls.MsuMiniSceneSDMatrix
{
    /// <summary>
    /// MsuMiniSceneSDMatrixControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuMiniSceneSDMatrixControl : UserControl, IMiniScene
    {
        public MsuMiniSceneSDMatrixControl()
        {
            // Creates the named cells and the outer border from the XAML. Select, IsDirty, Show,
            // Import and CheckVariant all write to those elements, so none of them can work before
            // this call has run.
            InitializeComponent();
        }
        /// <summary>
        /// Scene number held only for the owner. It stays -1 until SceneNo is assigned, and nothing
        /// else in this control reads it.
        /// </summary>
        private int m_sceneNo = -1;
        /// <summary>
        /// Scene data that the cells mirror; it is null until Scene is assigned. Show, Export and
        /// Import each test it before use. SetSceneData dereferences it directly and relies on
        /// those callers having checked it first.
        /// </summary>
        private SceneFile m_scnFile;
        /// <summary>
        /// Backing field for Select. It decides whether Export returns a packet, and whether a left
        /// press fires the click callback at once or waits for the release.
        /// </summary>
        private bool m_select = false;
        /// <summary>
        /// Backing field for IsDirty. Import and CheckVariant read it to choose between the
        /// comparison brush and the normal cell brush for cell borders.
        /// </summary>
        private bool m_dirty = false;

        /// <summary>
        /// SceneData送受信用関数
        /// </summary>
        private void SetSceneData(ref SceneDataCB cb_data)
        {
            // SceneFileのせてパック
            List<SceneData> dat = new List<SceneData>();
            // Packs the file's current values into cb_data, one entry per displayed cell, in the
            // order Show fills them: three switch cells, six analog cells, the multi matrix switch
            // cell, then hue and saturation for indexes 1 to 16. sd is reused by every lookup and
            // is appended only when that lookup returns zero or more. A failed lookup therefore
            // adds nothing and makes the array shorter rather than leaving a gap.
            SceneData sd = null;

            // The masked switch group is asked first, and the absolute switch group only when that
            // call returns a negative value, because || stops at the first success. Example: a
            // file holding only the absolute form makes the first call negative and the second
            // fill sd, so the absolute command is packed.
            if (m_scnFile.GetCommandData((byte)CommandGroups.CCU_SWITCH_WITH_MASK, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_03, ref sd) >= 0 || m_scnFile.GetCommandData((byte)CommandGroups.CCU_SWITCH_ABS, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_03, ref sd) >= 0)
            {
                // Reached only on a successful lookup, so an sd left over from a failed call is
                // never appended.
                dat.Add(new SceneData(sd));
            }
            // Same masked-then-absolute fallback, for the second switch address. This entry lines
            // up with the PresetMatrix cell, which Show reads from bit 4 of that address.
            if (m_scnFile.GetCommandData((byte)CommandGroups.CCU_SWITCH_WITH_MASK, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_02, ref sd) >= 0 || m_scnFile.GetCommandData((byte)CommandGroups.CCU_SWITCH_ABS, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_02, ref sd) >= 0)
            {
                dat.Add(new SceneData(sd));
            }
            // Lines up with the UserMatrix cell, which Show reads from bit 5 of the same second
            // address. The whole command is packed rather than a single bit, and Import on the
            // receiving panel pulls the bit it needs out of it with GetBitCommandData.
            if (m_scnFile.GetCommandData((byte)CommandGroups.CCU_SWITCH_WITH_MASK, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_02, ref sd) >= 0 || m_scnFile.GetCommandData((byte)CommandGroups.CCU_SWITCH_ABS, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_02, ref sd) >= 0)
            {
                dat.Add(new SceneData(sd));
            }
            // The six plain analog entries use raw addresses 0xA5, 0xA8, 0xA4, 0xA7, 0xA3 and
            // 0xA6, in the order of the RG, GB, BR, RB, GR and BG cells. Show and Import use the
            // same address for each cell, so changing one address means changing it in all three
            // places.
            if (m_scnFile.GetCommandData((byte)CommandGroups.CCU_ANALOG_ABS, (byte)0xA5, ref sd) >= 0)
            {
                dat.Add(new SceneData(sd));
            }
            // Second plain analog entry, address 0xA8. It has no alternate group, so it is either
            // packed from CCU_ANALOG_ABS or left out.
            if (m_scnFile.GetCommandData((byte)CommandGroups.CCU_ANALOG_ABS, (byte)0xA8, ref sd) >= 0)
            {
                dat.Add(new SceneData(sd));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CCU_ANALOG_ABS, (byte)0xA4, ref sd) >= 0)
            {
                dat.Add(new SceneData(sd));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CCU_ANALOG_ABS, (byte)0xA7, ref sd) >= 0)
            {
                dat.Add(new SceneData(sd));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CCU_ANALOG_ABS, (byte)0xA3, ref sd) >= 0)
            {
                dat.Add(new SceneData(sd));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CCU_ANALOG_ABS, (byte)0xA6, ref sd) >= 0)
            {
                dat.Add(new SceneData(sd));
            }
            // Lines up with the MultiMatrix cell, which Show reads from bit 6 of the first switch
            // address. It uses the same masked-then-absolute fallback as the first entry.
            if (m_scnFile.GetCommandData((byte)CommandGroups.CCU_SWITCH_WITH_MASK, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_03, ref sd) >= 0 || m_scnFile.GetCommandData((byte)CommandGroups.CCU_SWITCH_ABS, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_03, ref sd) >= 0)
            {
                dat.Add(new SceneData(sd));
            }
            // The extended analog entries follow in pairs, hue then saturation, for indexes 1 to
            // 16, matching Hue1 and Saturation1 through Hue16 and Saturation16. None of them has a
            // fallback group, so a missing value is simply left out of the packet.
            if (m_scnFile.GetCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_1_HUE, ref sd) >= 0)
            {
                dat.Add(new SceneData(sd));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_1_SAT, ref sd) >= 0)
            {
                dat.Add(new SceneData(sd));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_2_HUE, ref sd) >= 0)
            {
                dat.Add(new SceneData(sd));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_2_SAT, ref sd) >= 0)
            {
                dat.Add(new SceneData(sd));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_3_HUE, ref sd) >= 0)
            {
                dat.Add(new SceneData(sd));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_3_SAT, ref sd) >= 0)
            {
                dat.Add(new SceneData(sd));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_4_HUE, ref sd) >= 0)
            {
                dat.Add(new SceneData(sd));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_4_SAT, ref sd) >= 0)
            {
                dat.Add(new SceneData(sd));
            }
            // Because an absent value shortens the packet instead of leaving a placeholder,
            // readers of the packet must find entries by group and address, as Import does, and
            // never by position.
            if (m_scnFile.GetCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_5_HUE, ref sd) >= 0)
            {
                dat.Add(new SceneData(sd));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_5_SAT, ref sd) >= 0)
            {
                dat.Add(new SceneData(sd));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_6_HUE, ref sd) >= 0)
            {
                dat.Add(new SceneData(sd));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_6_SAT, ref sd) >= 0)
            {
                dat.Add(new SceneData(sd));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_7_HUE, ref sd) >= 0)
            {
                dat.Add(new SceneData(sd));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_7_SAT, ref sd) >= 0)
            {
                dat.Add(new SceneData(sd));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_8_HUE, ref sd) >= 0)
            {
                dat.Add(new SceneData(sd));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_8_SAT, ref sd) >= 0)
            {
                dat.Add(new SceneData(sd));
            }
            // The index 9 pair. Like every pair, its hue and saturation are looked up separately,
            // so a packet can carry one without the other.
            if (m_scnFile.GetCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_9_HUE, ref sd) >= 0)
            {
                dat.Add(new SceneData(sd));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_9_SAT, ref sd) >= 0)
            {
                dat.Add(new SceneData(sd));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_10_HUE, ref sd) >= 0)
            {
                dat.Add(new SceneData(sd));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_10_SAT, ref sd) >= 0)
            {
                dat.Add(new SceneData(sd));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_11_HUE, ref sd) >= 0)
            {
                dat.Add(new SceneData(sd));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_11_SAT, ref sd) >= 0)
            {
                dat.Add(new SceneData(sd));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_12_HUE, ref sd) >= 0)
            {
                dat.Add(new SceneData(sd));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_12_SAT, ref sd) >= 0)
            {
                dat.Add(new SceneData(sd));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_13_HUE, ref sd) >= 0)
            {
                dat.Add(new SceneData(sd));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_13_SAT, ref sd) >= 0)
            {
                dat.Add(new SceneData(sd));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_14_HUE, ref sd) >= 0)
            {
                dat.Add(new SceneData(sd));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_14_SAT, ref sd) >= 0)
            {
                dat.Add(new SceneData(sd));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_15_HUE, ref sd) >= 0)
            {
                dat.Add(new SceneData(sd));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_15_SAT, ref sd) >= 0)
            {
                dat.Add(new SceneData(sd));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_16_HUE, ref sd) >= 0)
            {
                dat.Add(new SceneData(sd));
            }
            // Last of the 32 extended entries. When every lookup succeeds, the packet holds 42
            // entries, one for each cell that Show fills.
            if (m_scnFile.GetCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_16_SAT, ref sd) >= 0)
            {
                dat.Add(new SceneData(sd));
            }

            // The packet is stamped with PanelId. Import refuses any packet whose Id differs from
            // its own PanelId, so this data can be imported only into a panel that reports the
            // same id.
            cb_data = new SceneDataCB(PanelId, dat.ToArray());
            // The dirty flag travels with the packet. When the receiving panel is already dirty,
            // Import takes this flag as that panel's new IsDirty.
            cb_data.IsDirty = IsDirty;
        }
        /// <summary>
        /// Click, drag and drop callbacks supplied by the owner through the three Set...Callback
        /// methods. Each stays null until set, and while it is null the matching Fire helper does
        /// nothing.
        /// </summary>
        private event ClickDelegate m_clicked = null;
        private event DragDelegate m_draged = null;
        private event DropDelegate m_droped = null;

        /// <summary>
        /// Reports a click with this panel as sender, together with the Shift and Ctrl state that
        /// the calling mouse handler sampled.
        /// </summary>
        private void FireClicked(bool shift, bool ctrl)
        {
            // The null test keeps a panel with no click callback from throwing on every press.
            if (m_clicked != null)
            {
                m_clicked(this, shift, ctrl);
            }
        }
        /// <summary>
        /// Raised at most once per press, because the move handler clears DragStarted before
        /// calling it.
        /// </summary>
        private void FireDraged()
        {
            if (m_draged != null)
            {
                m_draged(this);
            }
        }
        /// <summary>
        /// Passes the drop data object on unchanged, with this panel as sender.
        /// </summary>
        private void FireDroped(IDataObject data)
        {
            if (m_droped != null)
            {
                m_droped(this, data);
            }
        }

        /// <summary>
        /// Set on every left press and cleared once a drag has been reported. The move handler acts
        /// only while it is true and the left button is held.
        /// </summary>
        private bool DragStarted { get; set; }
        /// <summary>
        /// Press position in this control's own coordinates. It is the origin for the drag distance
        /// test.
        /// </summary>
        private Point DragStartPos { get; set; }
        /// <summary>
        /// True when the press itself already fired the click because the panel was not selected.
        /// The release handler checks it so that one press is not reported as two clicks.
        /// </summary>
        private bool DragStartSelected { get; set; }

        /// <summary>
        /// On an unselected panel the click callback fires on the press; on a selected panel it
        /// waits for the release. Example: pressing on a selected panel and moving far enough
        /// reports a drag through the move handler, and the press itself reports no click.
        /// </summary>
        private void UserControl_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // All three drag fields are reset on each press so that state from an earlier gesture
            // cannot carry into this one.
            DragStarted = true;
            DragStartPos = e.GetPosition(this);
            DragStartSelected = false;
            // Select reads m_select, which changes only when the owner sets it, for instance from
            // inside the click callback fired in this branch.
            if (!Select)
            {
                // The modifiers are sampled at press time because the click is reported now rather
                // than at release.
                bool shift = (Keyboard.Modifiers & ModifierKeys.Shift) != 0;
                bool ctrl = (Keyboard.Modifiers & ModifierKeys.Control) != 0;

                FireClicked(shift, ctrl);

                // Set after the callback returns, telling the release handler that this press has
                // already delivered its click.
                DragStartSelected = true;
            }
            // Marking the tunnelling press as handled stops it here, so elements inside the panel
            // never receive the left button press.
            e.Handled = true;
        }

        /// <summary>
        /// Completes a press that began on an already selected panel by reporting the click with
        /// the modifiers held at release. When the press already fired the click, the release is
        /// left unhandled and passes on.
        /// </summary>
        private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // DragStartSelected is reset on the next press, so after a press on an unselected
            // panel every later release is ignored until a new press arrives.
            if (!DragStartSelected)
            {
                bool shift = (Keyboard.Modifiers & ModifierKeys.Shift) != 0;
                bool ctrl = (Keyboard.Modifiers & ModifierKeys.Control) != 0;

                FireClicked(shift, ctrl);

                // Handled only on the branch that reported a click.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Turns a held press into a drag once the pointer has moved far enough, and reports it
        /// through the drag callback.
        /// </summary>
        private void UserControl_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            // The release handler does not clear DragStarted, so it can still be true after a
            // plain click. The Pressed test keeps a later hover with the button up from counting
            // as a drag.
            if (DragStarted && (e.LeftButton == MouseButtonState.Pressed))
            {
                Point pos = e.GetPosition(this);
                // Movement beyond the system minimum on either axis is enough. Example: with a
                // horizontal minimum of 4, a move of 5 across and 0 down passes the first test and
                // starts the drag. A move of exactly 4 does not, because the comparison is strict.
                if ((Math.Abs(pos.X - DragStartPos.X) > SystemParameters.MinimumHorizontalDragDistance) ||
                    (Math.Abs(pos.Y - DragStartPos.Y) > SystemParameters.MinimumVerticalDragDistance))
                {
                    // Cleared before the callback runs, so moves that arrive while the owner
                    // handles the drag cannot report it a second time.
                    DragStarted = false;

                    FireDraged();

                    // Marked handled only when the drag fires; ordinary moves pass through
                    // untouched.
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Shows the copy effect only when the dragged data carries the scene format, and no effect
        /// otherwise. Both branches mark the event handled, so inner elements cannot override the
        /// effect.
        /// </summary>
        private void UserControl_PreviewDragOver(object sender, DragEventArgs e)
        {
            IDataObject dataObject = e.Data;
            // GetDataFormat registers the name if it is not yet known and hands back the format
            // for that name. The string must therefore match, character for character, the name
            // used when the drag data was built.
            DataFormat format = DataFormats.GetDataFormat("PC-MSU SceneData");

            // A null data object takes the else branch instead of throwing.
            if ((dataObject != null) && dataObject.GetDataPresent(format.Name))
            {
                // Copy is the only effect offered. A matching drag never shows a move effect over
                // this panel.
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
        /// Passes every drop to the owner without testing the format here.
        /// </summary>
        private void UserControl_PreviewDrop(object sender, DragEventArgs e)
        {
            IDataObject dataObject = e.Data;

            // The drop callback receives the raw data object, so decoding and calling Import is
            // left to the owner.
            FireDroped(dataObject);

            e.Handled = true;
        }


        #region IMiniScene メンバ

        /// <summary>
        /// Fixed id of this panel type. SetSceneData stamps packets with it, and Import accepts
        /// only packets carrying it.
        /// </summary>
        public MiniSceneId PanelId
        {
            get
            {
                return MiniSceneId.PI_SCENE_SD_MATRIX;
            }
        }

        /// <summary>
        /// Stored for the owner only. Setting it changes nothing on screen and triggers no redraw.
        /// </summary>
        public int SceneNo
        {
            get
            {
                return m_sceneNo;
            }
            set
            {
                m_sceneNo = value;
            }
        }

        /// <summary>
        /// Backed by WPF Visibility. Reading gives true only for Visible, so a Collapsed panel also
        /// reads false.
        /// </summary>
        public bool Visible
        {
            get
            {
                return this.Visibility == Visibility.Visible;
            }
            set
            {
                if (value)
                {
                    this.Visibility = Visibility.Visible;
                }
                else
                {
                    // Hidden rather than Collapsed keeps the panel's layout space, so neighbouring
                    // elements do not shift. While hidden, Export returns null.
                    this.Visibility = Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// Assigning a file, or null, redraws at once. With null, every cell is blanked because
        /// each test in Show starts with the null check.
        /// </summary>
        public SceneFile Scene
        {
            get
            {
                return m_scnFile;
            }
            set
            {
                m_scnFile = value;

                // Show runs even when the same file is assigned again, which is a way to refresh
                // the texts after the file has been changed elsewhere.
                Show();
            }
        }

        /// <summary>
        /// Selection flag. Setting it recolours the outer border, and it changes how Export and the
        /// mouse press handler behave.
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
                    // FindResource throws when the key is missing from the application resources.
                    // The as cast yields null if the resource is not a SolidColorBrush, which
                    // leaves the border without a colour.
                    border.BorderBrush = Application.Current.FindResource("brushSceneSelect") as SolidColorBrush;
                }
                else
                {
                    // A null brush removes the selection colour from the border.
                    border.BorderBrush = null;
                }
            }
        }

        /// <summary>
        /// Dirty flag. Setting it to false resets every cell border to the normal brush. Setting it
        /// to true changes nothing here and leaves borders to Import and CheckVariant.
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
                // Only the clearing direction touches the cells. When Import turns the flag off,
                // this reset runs before Import recolours the cells it writes, so borders left by
                // earlier imports are wiped first.
                if (!m_dirty)
                {
                    // All 42 cells get the normal cell brush, the same list that CheckVariant
                    // walks. A cell added to the XAML must also be added here, or its border keeps
                    // its old colour after the flag clears.
                    SDMatrixOff.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    PresetMatrix.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    UserMatrix.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    RG.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    GB.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    BR.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    RB.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    GR.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    BG.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    MultiMatrix.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Hue1.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Hue2.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Hue3.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Hue4.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Hue5.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Hue6.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Hue7.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Hue8.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Hue9.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Hue10.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Hue11.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Hue12.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Hue13.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Hue14.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Hue15.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Hue16.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Saturation1.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Saturation2.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Saturation3.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Saturation4.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Saturation5.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Saturation6.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Saturation7.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Saturation8.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Saturation9.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Saturation10.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Saturation11.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Saturation12.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Saturation13.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Saturation14.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Saturation15.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Saturation16.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                }
            }
        }

        /// <summary>
        /// Assignment replaces any earlier callback rather than adding to it, so only one listener
        /// receives clicks. Passing null turns click reporting off.
        /// </summary>
        public void SetClickCallback(ClickDelegate Clicked)
        {
            m_clicked = Clicked;
        }

        /// <summary>
        /// Same replace-not-add rule for the drag callback. Null stops FireDraged from reporting
        /// anything.
        /// </summary>
        public void SetDragCallback(DragDelegate Draged)
        {
            m_draged = Draged;
        }

        /// <summary>
        /// Same replace-not-add rule for the drop callback. Null makes drops on this panel do
        /// nothing beyond being marked handled.
        /// </summary>
        public void SetDropCallback(DropDelegate Droped)
        {
            m_droped = Droped;
        }

        /// <summary>
        /// Rebuilds every cell's text from m_scnFile and always returns true. Switch cells show ON
        /// or OFF from one bit, and analog cells show the converter's text for their short value. A
        /// cell whose lookup fails, or any cell when the file is null, gets the empty string, and
        /// CheckVariant treats that empty string as a value of its own.
        /// </summary>
        public bool Show()
        {
            // Shared output slots for every lookup. Each cell reads them only on its success
            // branch, so a value left from an earlier cell is never shown.
            bool bval = false;
            short wval = 0;

            // SDMatrixOff reads bit 4 of the first switch address, masked group first and absolute
            // group second. Example: if the masked lookup returns a negative value and the
            // absolute one returns zero with bval true, the cell shows ON.
            if (m_scnFile != null &&
                (m_scnFile.GetBitCommandData((byte)CommandGroups.CCU_SWITCH_WITH_MASK, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_03, 4, ref bval) >= 0 ||
                 m_scnFile.GetBitCommandData((byte)CommandGroups.CCU_SWITCH_ABS, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_03, 4, ref bval) >= 0))
            {
                SDMatrixOff.Content = bval ? "ON" : "OFF";
            }
            else
            {
                // An empty string rather than OFF marks a missing value, so a cell with no value
                // looks different from a bit that is off.
                SDMatrixOff.Content = "";
            }
            // PresetMatrix reads bit 4 of the second switch address, with the same
            // masked-then-absolute fallback.
            if (m_scnFile != null &&
                (m_scnFile.GetBitCommandData((byte)CommandGroups.CCU_SWITCH_WITH_MASK, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_02, 4, ref bval) >= 0 ||
                 m_scnFile.GetBitCommandData((byte)CommandGroups.CCU_SWITCH_ABS, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_02, 4, ref bval) >= 0))
            {
                PresetMatrix.Content = bval ? "ON" : "OFF";
            }
            else
            {
                PresetMatrix.Content = "";
            }
            // UserMatrix reads bit 5 of that same second address, so this cell and PresetMatrix
            // can differ even though both come from one command.
            if (m_scnFile != null &&
                (m_scnFile.GetBitCommandData((byte)CommandGroups.CCU_SWITCH_WITH_MASK, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_02, 5, ref bval) >= 0 ||
                 m_scnFile.GetBitCommandData((byte)CommandGroups.CCU_SWITCH_ABS, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_02, 5, ref bval) >= 0))
            {
                UserMatrix.Content = bval ? "ON" : "OFF";
            }
            else
            {
                UserMatrix.Content = "";
            }
            // First of six analog cells. Address 0xA5 feeds RG here, in SetSceneData and in
            // Import, so the three must change together.
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, (byte)0xA5, ref wval) >= 0)
            {
                // A new converter for each cell. The value is wrapped with m_valid set to true
                // because the success branch has already shown that it is present.
                ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                // The converter result is cast straight to string, with the target type, parameter
                // and culture arguments all passed as null. If Convert returned a non-string
                // object, the cast would throw.
                RG.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = wval }, null, null, null);
            }
            else
            {
                // An analog value missing from the file shows as empty text, not as zero.
                RG.Content = "";
            }
            // GB follows the same pattern with address 0xA8.
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, (byte)0xA8, ref wval) >= 0)
            {
                ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                GB.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = wval }, null, null, null);
            }
            else
            {
                GB.Content = "";
            }
            // BR uses address 0xA4. Like every analog cell, it has no second group to try when the
            // lookup fails.
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, (byte)0xA4, ref wval) >= 0)
            {
                ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                BR.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = wval }, null, null, null);
            }
            else
            {
                BR.Content = "";
            }
            // RB uses address 0xA7.
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, (byte)0xA7, ref wval) >= 0)
            {
                ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                RB.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = wval }, null, null, null);
            }
            else
            {
                RB.Content = "";
            }
            // GR uses address 0xA3.
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, (byte)0xA3, ref wval) >= 0)
            {
                ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                GR.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = wval }, null, null, null);
            }
            else
            {
                GR.Content = "";
            }
            // BG uses address 0xA6, the last of the six plain analog cells.
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, (byte)0xA6, ref wval) >= 0)
            {
                ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                BG.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = wval }, null, null, null);
            }
            else
            {
                BG.Content = "";
            }
            // MultiMatrix reads bit 6 of the first switch address, the same command whose bit 4
            // feeds SDMatrixOff.
            if (m_scnFile != null &&
                (m_scnFile.GetBitCommandData((byte)CommandGroups.CCU_SWITCH_WITH_MASK, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_03, 6, ref bval) >= 0 ||
                 m_scnFile.GetBitCommandData((byte)CommandGroups.CCU_SWITCH_ABS, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_03, 6, ref bval) >= 0))
            {
                MultiMatrix.Content = bval ? "ON" : "OFF";
            }
            else
            {
                MultiMatrix.Content = "";
            }
            // The hue and saturation cells read extended analog values with no fallback group.
            // Index 1 hue comes first, then index 1 saturation, alternating up to index 16.
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_1_HUE, ref wval) >= 0)
            {
                ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                Hue1.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = wval }, null, null, null);
            }
            else
            {
                Hue1.Content = "";
            }
            // Reuses wval, so Hue1's value is overwritten here. That is harmless because Hue1's
            // text has already been set.
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_1_SAT, ref wval) >= 0)
            {
                ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                Saturation1.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = wval }, null, null, null);
            }
            else
            {
                Saturation1.Content = "";
            }
            // If this lookup fails, wval still holds Saturation1's value, but the else branch
            // clears Hue2 without reading it.
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_2_HUE, ref wval) >= 0)
            {
                ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                Hue2.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = wval }, null, null, null);
            }
            else
            {
                Hue2.Content = "";
            }
            // Extended addresses are named members of CCU_EXT_AN_Address cast to byte, unlike the
            // raw byte addresses used for the six plain analog cells.
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_2_SAT, ref wval) >= 0)
            {
                ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                Saturation2.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = wval }, null, null, null);
            }
            else
            {
                Saturation2.Content = "";
            }
            // Each pair is read independently, so the panel can show a hue for an index while that
            // index's saturation cell stays empty.
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_3_HUE, ref wval) >= 0)
            {
                ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                Hue3.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = wval }, null, null, null);
            }
            else
            {
                Hue3.Content = "";
            }
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_3_SAT, ref wval) >= 0)
            {
                ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                Saturation3.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = wval }, null, null, null);
            }
            else
            {
                Saturation3.Content = "";
            }
            // m_scnFile is tested again for every cell. With a null file the method does nothing
            // but these checks and empty assignments.
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_4_HUE, ref wval) >= 0)
            {
                ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                Hue4.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = wval }, null, null, null);
            }
            else
            {
                Hue4.Content = "";
            }
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_4_SAT, ref wval) >= 0)
            {
                ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                Saturation4.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = wval }, null, null, null);
            }
            else
            {
                Saturation4.Content = "";
            }
            // This cell text is what CheckVariant later compares, so changing the converter's
            // output changes which cells are marked as variants.
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_5_HUE, ref wval) >= 0)
            {
                ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                Hue5.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = wval }, null, null, null);
            }
            else
            {
                Hue5.Content = "";
            }
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_5_SAT, ref wval) >= 0)
            {
                ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                Saturation5.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = wval }, null, null, null);
            }
            else
            {
                Saturation5.Content = "";
            }
            // Assigning Content replaces the previous text, so an index that is missing from a
            // newly assigned file goes blank instead of keeping the old file's text.
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_6_HUE, ref wval) >= 0)
            {
                ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                Hue6.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = wval }, null, null, null);
            }
            else
            {
                Hue6.Content = "";
            }
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_6_SAT, ref wval) >= 0)
            {
                ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                Saturation6.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = wval }, null, null, null);
            }
            else
            {
                Saturation6.Content = "";
            }
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_7_HUE, ref wval) >= 0)
            {
                ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                Hue7.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = wval }, null, null, null);
            }
            else
            {
                Hue7.Content = "";
            }
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_7_SAT, ref wval) >= 0)
            {
                ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                Saturation7.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = wval }, null, null, null);
            }
            else
            {
                Saturation7.Content = "";
            }
            // Index 8 hue, the midpoint of the sixteen pairs. The same group, address-member and
            // converter pattern applies.
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_8_HUE, ref wval) >= 0)
            {
                ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                Hue8.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = wval }, null, null, null);
            }
            else
            {
                Hue8.Content = "";
            }
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_8_SAT, ref wval) >= 0)
            {
                ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                Saturation8.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = wval }, null, null, null);
            }
            else
            {
                Saturation8.Content = "";
            }
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_9_HUE, ref wval) >= 0)
            {
                ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                Hue9.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = wval }, null, null, null);
            }
            else
            {
                Hue9.Content = "";
            }
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_9_SAT, ref wval) >= 0)
            {
                ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                Saturation9.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = wval }, null, null, null);
            }
            else
            {
                Saturation9.Content = "";
            }
            // Indexes 10 to 16 use the same layout. Their HUE and SAT members of
            // CCU_EXT_AN_Address are paired by name, exactly as in SetSceneData and Import.
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_10_HUE, ref wval) >= 0)
            {
                ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                Hue10.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = wval }, null, null, null);
            }
            else
            {
                Hue10.Content = "";
            }
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_10_SAT, ref wval) >= 0)
            {
                ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                Saturation10.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = wval }, null, null, null);
            }
            else
            {
                Saturation10.Content = "";
            }
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_11_HUE, ref wval) >= 0)
            {
                ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                Hue11.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = wval }, null, null, null);
            }
            else
            {
                Hue11.Content = "";
            }
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_11_SAT, ref wval) >= 0)
            {
                ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                Saturation11.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = wval }, null, null, null);
            }
            else
            {
                Saturation11.Content = "";
            }
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_12_HUE, ref wval) >= 0)
            {
                ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                Hue12.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = wval }, null, null, null);
            }
            else
            {
                Hue12.Content = "";
            }
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_12_SAT, ref wval) >= 0)
            {
                ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                Saturation12.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = wval }, null, null, null);
            }
            else
            {
                Saturation12.Content = "";
            }
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_13_HUE, ref wval) >= 0)
            {
                ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                Hue13.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = wval }, null, null, null);
            }
            else
            {
                Hue13.Content = "";
            }
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_13_SAT, ref wval) >= 0)
            {
                ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                Saturation13.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = wval }, null, null, null);
            }
            else
            {
                Saturation13.Content = "";
            }
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_14_HUE, ref wval) >= 0)
            {
                ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                Hue14.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = wval }, null, null, null);
            }
            else
            {
                Hue14.Content = "";
            }
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_14_SAT, ref wval) >= 0)
            {
                ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                Saturation14.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = wval }, null, null, null);
            }
            else
            {
                Saturation14.Content = "";
            }
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_15_HUE, ref wval) >= 0)
            {
                ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                Hue15.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = wval }, null, null, null);
            }
            else
            {
                Hue15.Content = "";
            }
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_15_SAT, ref wval) >= 0)
            {
                ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                Saturation15.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = wval }, null, null, null);
            }
            else
            {
                Saturation15.Content = "";
            }
            // Last pair. Adding a seventeenth index would need new XAML cells plus matching lines
            // in SetSceneData, Show, Import, CheckVariant and the IsDirty setter.
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_16_HUE, ref wval) >= 0)
            {
                ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                Hue16.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = wval }, null, null, null);
            }
            else
            {
                Hue16.Content = "";
            }
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_16_SAT, ref wval) >= 0)
            {
                ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                Saturation16.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = wval }, null, null, null);
            }
            else
            {
                Saturation16.Content = "";
            }

            // The result does not reflect whether any lookup succeeded. A null file still returns
            // true after blanking every cell.
            return true;
        }

        /// <summary>
        /// Returns null unless a file is loaded and the panel is both visible and selected. A
        /// caller looping over panels therefore gets packets only from selected, visible ones.
        /// </summary>
        public SceneDataCB Export()
        {
            SceneDataCB cb_data = null;

            // Visible and Select are read through their properties, so a Collapsed panel is
            // excluded just like a Hidden one.
            if (m_scnFile != null && Visible && Select)
            {
                SetSceneData(ref cb_data);
            }

            // Null here means nothing to export, not an error.
            return cb_data;
        }

        /// <summary>
        /// Applies a packet to the scene file. It returns false without touching anything,
        /// including undo_data, when no file is loaded or when the packet's Id differs from
        /// PanelId. cb_data must not be null, because its Id is read directly.
        /// </summary>
        public bool Import(SceneDataCB cb_data, ref SceneDataCB undo_data)
        {
            if (m_scnFile == null)
            {
                return false;
            }
            if (cb_data.Id != PanelId)
            {
                return false;
            }

            // Captures the file's values before any write, so the caller can later import
            // undo_data to restore them. This happens even when no value in the packet ends up
            // being written.
            SetSceneData(ref undo_data);

            // Worked cases: a clean panel always becomes dirty. An already dirty panel takes the
            // packet's flag, so importing a packet exported from a clean panel makes it clean, and
            // the setter then resets every border.
            IsDirty = IsDirty ? cb_data.IsDirty : true;

            // Becomes true as soon as any single value is written, and never goes back to false
            // within this call.
            bool updated = false;

            bool bval = false;
            short wval = 0;
            // Bit 4 of the first switch address is read from the packet, masked form first, then
            // written to the file, masked form first. The read and the write fall back
            // independently, so a value read from the packet's absolute entry can land in the
            // file's masked entry if that write succeeds.
            if (cb_data.GetBitCommandData((byte)CommandGroups.CCU_SWITCH_WITH_MASK, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_03, 4, ref bval) >= 0 || cb_data.GetBitCommandData((byte)CommandGroups.CCU_SWITCH_ABS, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_03, 4, ref bval) >= 0)
            {
                // The absolute write is tried only when the masked write returns a negative value,
                // so at most one of the file's two forms is changed.
                if (m_scnFile.SetBitCommandData((byte)CommandGroups.CCU_SWITCH_WITH_MASK, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_03, 4, bval) >= 0 || m_scnFile.SetBitCommandData((byte)CommandGroups.CCU_SWITCH_ABS, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_03, 4, bval) >= 0)
                {
                    updated = true;
                    // Only written cells are recoloured, using IsDirty as settled above: the
                    // comparison brush when dirty, the normal brush when clean. Cells left
                    // untouched keep whatever border they already had.
                    SDMatrixOff.BorderBrush = IsDirty ? Application.Current.FindResource("brushSceneComp") as SolidColorBrush : Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                }
            }
            // PresetMatrix: bit 4 of the second switch address, with the same independent read and
            // write fallbacks.
            if (cb_data.GetBitCommandData((byte)CommandGroups.CCU_SWITCH_WITH_MASK, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_02, 4, ref bval) >= 0 || cb_data.GetBitCommandData((byte)CommandGroups.CCU_SWITCH_ABS, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_02, 4, ref bval) >= 0)
            {
                if (m_scnFile.SetBitCommandData((byte)CommandGroups.CCU_SWITCH_WITH_MASK, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_02, 4, bval) >= 0 || m_scnFile.SetBitCommandData((byte)CommandGroups.CCU_SWITCH_ABS, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_02, 4, bval) >= 0)
                {
                    updated = true;
                    PresetMatrix.BorderBrush = IsDirty ? Application.Current.FindResource("brushSceneComp") as SolidColorBrush : Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                }
            }
            // UserMatrix: bit 5 of the second switch address. A packet command carrying both bits
            // updates PresetMatrix and UserMatrix in two separate writes.
            if (cb_data.GetBitCommandData((byte)CommandGroups.CCU_SWITCH_WITH_MASK, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_02, 5, ref bval) >= 0 || cb_data.GetBitCommandData((byte)CommandGroups.CCU_SWITCH_ABS, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_02, 5, ref bval) >= 0)
            {
                if (m_scnFile.SetBitCommandData((byte)CommandGroups.CCU_SWITCH_WITH_MASK, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_02, 5, bval) >= 0 || m_scnFile.SetBitCommandData((byte)CommandGroups.CCU_SWITCH_ABS, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_02, 5, bval) >= 0)
                {
                    updated = true;
                    UserMatrix.BorderBrush = IsDirty ? Application.Current.FindResource("brushSceneComp") as SolidColorBrush : Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                }
            }
            // An analog value counts only when it is both read from the packet and written to the
            // file. && skips the write when the read fails, and there is no alternate group to
            // fall back to.
            if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, (byte)0xA5, ref wval) >= 0 && m_scnFile.SetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, (byte)0xA5, wval) >= 0)
            {
                updated = true;
                // Border colour follows the dirty flag, not whether the new value differs from the
                // old one, so rewriting an identical value still marks the cell.
                RG.BorderBrush = IsDirty ? Application.Current.FindResource("brushSceneComp") as SolidColorBrush : Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, (byte)0xA8, ref wval) >= 0 && m_scnFile.SetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, (byte)0xA8, wval) >= 0)
            {
                updated = true;
                GB.BorderBrush = IsDirty ? Application.Current.FindResource("brushSceneComp") as SolidColorBrush : Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, (byte)0xA4, ref wval) >= 0 && m_scnFile.SetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, (byte)0xA4, wval) >= 0)
            {
                updated = true;
                BR.BorderBrush = IsDirty ? Application.Current.FindResource("brushSceneComp") as SolidColorBrush : Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, (byte)0xA7, ref wval) >= 0 && m_scnFile.SetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, (byte)0xA7, wval) >= 0)
            {
                updated = true;
                RB.BorderBrush = IsDirty ? Application.Current.FindResource("brushSceneComp") as SolidColorBrush : Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, (byte)0xA3, ref wval) >= 0 && m_scnFile.SetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, (byte)0xA3, wval) >= 0)
            {
                updated = true;
                GR.BorderBrush = IsDirty ? Application.Current.FindResource("brushSceneComp") as SolidColorBrush : Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, (byte)0xA6, ref wval) >= 0 && m_scnFile.SetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, (byte)0xA6, wval) >= 0)
            {
                updated = true;
                BG.BorderBrush = IsDirty ? Application.Current.FindResource("brushSceneComp") as SolidColorBrush : Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            // MultiMatrix: bit 6 of the first switch address, with the same independent read and
            // write fallbacks as the other switch cells.
            if (cb_data.GetBitCommandData((byte)CommandGroups.CCU_SWITCH_WITH_MASK, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_03, 6, ref bval) >= 0 || cb_data.GetBitCommandData((byte)CommandGroups.CCU_SWITCH_ABS, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_03, 6, ref bval) >= 0)
            {
                if (m_scnFile.SetBitCommandData((byte)CommandGroups.CCU_SWITCH_WITH_MASK, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_03, 6, bval) >= 0 || m_scnFile.SetBitCommandData((byte)CommandGroups.CCU_SWITCH_ABS, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_03, 6, bval) >= 0)
                {
                    updated = true;
                    MultiMatrix.BorderBrush = IsDirty ? Application.Current.FindResource("brushSceneComp") as SolidColorBrush : Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                }
            }
            // The extended pairs follow, hue then saturation, for indexes 1 to 16. Each is applied
            // on its own, so a packet holding only some of them updates only those cells.
            if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_1_HUE, ref wval) >= 0 && m_scnFile.SetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_1_HUE, wval) >= 0)
            {
                updated = true;
                Hue1.BorderBrush = IsDirty ? Application.Current.FindResource("brushSceneComp") as SolidColorBrush : Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            // A negative result from the file write leaves updated as it was and leaves this
            // cell's border untouched.
            if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_1_SAT, ref wval) >= 0 && m_scnFile.SetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_1_SAT, wval) >= 0)
            {
                updated = true;
                Saturation1.BorderBrush = IsDirty ? Application.Current.FindResource("brushSceneComp") as SolidColorBrush : Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            // wval is shared by every read from the packet. Because of &&, a failed read never
            // reaches the write, so an earlier index's value is never written under this address.
            if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_2_HUE, ref wval) >= 0 && m_scnFile.SetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_2_HUE, wval) >= 0)
            {
                updated = true;
                Hue2.BorderBrush = IsDirty ? Application.Current.FindResource("brushSceneComp") as SolidColorBrush : Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_2_SAT, ref wval) >= 0 && m_scnFile.SetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_2_SAT, wval) >= 0)
            {
                updated = true;
                Saturation2.BorderBrush = IsDirty ? Application.Current.FindResource("brushSceneComp") as SolidColorBrush : Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            // The border brush is chosen from IsDirty rather than from the packet, so every cell
            // changed by one import gets the same colour.
            if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_3_HUE, ref wval) >= 0 && m_scnFile.SetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_3_HUE, wval) >= 0)
            {
                updated = true;
                Hue3.BorderBrush = IsDirty ? Application.Current.FindResource("brushSceneComp") as SolidColorBrush : Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_3_SAT, ref wval) >= 0 && m_scnFile.SetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_3_SAT, wval) >= 0)
            {
                updated = true;
                Saturation3.BorderBrush = IsDirty ? Application.Current.FindResource("brushSceneComp") as SolidColorBrush : Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_4_HUE, ref wval) >= 0 && m_scnFile.SetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_4_HUE, wval) >= 0)
            {
                updated = true;
                Hue4.BorderBrush = IsDirty ? Application.Current.FindResource("brushSceneComp") as SolidColorBrush : Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_4_SAT, ref wval) >= 0 && m_scnFile.SetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_4_SAT, wval) >= 0)
            {
                updated = true;
                Saturation4.BorderBrush = IsDirty ? Application.Current.FindResource("brushSceneComp") as SolidColorBrush : Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            // While the panel stays dirty, cells not in this packet keep their old borders, so
            // changes from earlier imports remain outlined beside the new ones.
            if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_5_HUE, ref wval) >= 0 && m_scnFile.SetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_5_HUE, wval) >= 0)
            {
                updated = true;
                Hue5.BorderBrush = IsDirty ? Application.Current.FindResource("brushSceneComp") as SolidColorBrush : Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_5_SAT, ref wval) >= 0 && m_scnFile.SetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_5_SAT, wval) >= 0)
            {
                updated = true;
                Saturation5.BorderBrush = IsDirty ? Application.Current.FindResource("brushSceneComp") as SolidColorBrush : Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_6_HUE, ref wval) >= 0 && m_scnFile.SetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_6_HUE, wval) >= 0)
            {
                updated = true;
                Hue6.BorderBrush = IsDirty ? Application.Current.FindResource("brushSceneComp") as SolidColorBrush : Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_6_SAT, ref wval) >= 0 && m_scnFile.SetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_6_SAT, wval) >= 0)
            {
                updated = true;
                Saturation6.BorderBrush = IsDirty ? Application.Current.FindResource("brushSceneComp") as SolidColorBrush : Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            // Writes happen in packet order, directly on the file. A failed write part way through
            // leaves earlier writes in place, while undo_data still holds the values from before
            // the first write.
            if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_7_HUE, ref wval) >= 0 && m_scnFile.SetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_7_HUE, wval) >= 0)
            {
                updated = true;
                Hue7.BorderBrush = IsDirty ? Application.Current.FindResource("brushSceneComp") as SolidColorBrush : Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_7_SAT, ref wval) >= 0 && m_scnFile.SetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_7_SAT, wval) >= 0)
            {
                updated = true;
                Saturation7.BorderBrush = IsDirty ? Application.Current.FindResource("brushSceneComp") as SolidColorBrush : Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_8_HUE, ref wval) >= 0 && m_scnFile.SetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_8_HUE, wval) >= 0)
            {
                updated = true;
                Hue8.BorderBrush = IsDirty ? Application.Current.FindResource("brushSceneComp") as SolidColorBrush : Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_8_SAT, ref wval) >= 0 && m_scnFile.SetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_8_SAT, wval) >= 0)
            {
                updated = true;
                Saturation8.BorderBrush = IsDirty ? Application.Current.FindResource("brushSceneComp") as SolidColorBrush : Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_9_HUE, ref wval) >= 0 && m_scnFile.SetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_9_HUE, wval) >= 0)
            {
                updated = true;
                Hue9.BorderBrush = IsDirty ? Application.Current.FindResource("brushSceneComp") as SolidColorBrush : Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_9_SAT, ref wval) >= 0 && m_scnFile.SetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_9_SAT, wval) >= 0)
            {
                updated = true;
                Saturation9.BorderBrush = IsDirty ? Application.Current.FindResource("brushSceneComp") as SolidColorBrush : Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            // Index 10 hue. Like all extended values, it is written only to CCU_EXT_ANALOG_ABS.
            if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_10_HUE, ref wval) >= 0 && m_scnFile.SetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_10_HUE, wval) >= 0)
            {
                updated = true;
                Hue10.BorderBrush = IsDirty ? Application.Current.FindResource("brushSceneComp") as SolidColorBrush : Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_10_SAT, ref wval) >= 0 && m_scnFile.SetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_10_SAT, wval) >= 0)
            {
                updated = true;
                Saturation10.BorderBrush = IsDirty ? Application.Current.FindResource("brushSceneComp") as SolidColorBrush : Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_11_HUE, ref wval) >= 0 && m_scnFile.SetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_11_HUE, wval) >= 0)
            {
                updated = true;
                Hue11.BorderBrush = IsDirty ? Application.Current.FindResource("brushSceneComp") as SolidColorBrush : Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_11_SAT, ref wval) >= 0 && m_scnFile.SetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_11_SAT, wval) >= 0)
            {
                updated = true;
                Saturation11.BorderBrush = IsDirty ? Application.Current.FindResource("brushSceneComp") as SolidColorBrush : Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_12_HUE, ref wval) >= 0 && m_scnFile.SetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_12_HUE, wval) >= 0)
            {
                updated = true;
                Hue12.BorderBrush = IsDirty ? Application.Current.FindResource("brushSceneComp") as SolidColorBrush : Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_12_SAT, ref wval) >= 0 && m_scnFile.SetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_12_SAT, wval) >= 0)
            {
                updated = true;
                Saturation12.BorderBrush = IsDirty ? Application.Current.FindResource("brushSceneComp") as SolidColorBrush : Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            // Index 13 hue, using the same read-then-write rule as the other extended values.
            if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_13_HUE, ref wval) >= 0 && m_scnFile.SetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_13_HUE, wval) >= 0)
            {
                updated = true;
                Hue13.BorderBrush = IsDirty ? Application.Current.FindResource("brushSceneComp") as SolidColorBrush : Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_13_SAT, ref wval) >= 0 && m_scnFile.SetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_13_SAT, wval) >= 0)
            {
                updated = true;
                Saturation13.BorderBrush = IsDirty ? Application.Current.FindResource("brushSceneComp") as SolidColorBrush : Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_14_HUE, ref wval) >= 0 && m_scnFile.SetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_14_HUE, wval) >= 0)
            {
                updated = true;
                Hue14.BorderBrush = IsDirty ? Application.Current.FindResource("brushSceneComp") as SolidColorBrush : Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_14_SAT, ref wval) >= 0 && m_scnFile.SetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_14_SAT, wval) >= 0)
            {
                updated = true;
                Saturation14.BorderBrush = IsDirty ? Application.Current.FindResource("brushSceneComp") as SolidColorBrush : Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_15_HUE, ref wval) >= 0 && m_scnFile.SetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_15_HUE, wval) >= 0)
            {
                updated = true;
                Hue15.BorderBrush = IsDirty ? Application.Current.FindResource("brushSceneComp") as SolidColorBrush : Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_15_SAT, ref wval) >= 0 && m_scnFile.SetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_15_SAT, wval) >= 0)
            {
                updated = true;
                Saturation15.BorderBrush = IsDirty ? Application.Current.FindResource("brushSceneComp") as SolidColorBrush : Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            // Index 16 hue, the last hue cell. Its saturation below is the final value this import
            // can change.
            if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_16_HUE, ref wval) >= 0 && m_scnFile.SetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_16_HUE, wval) >= 0)
            {
                updated = true;
                Hue16.BorderBrush = IsDirty ? Application.Current.FindResource("brushSceneComp") as SolidColorBrush : Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_16_SAT, ref wval) >= 0 && m_scnFile.SetAnCommandData((byte)CommandGroups.CCU_EXT_ANALOG_ABS, (byte)CCU_EXT_AN_Address.CCU_EXT_AN_SD_MULTI_MATRIX_16_SAT, wval) >= 0)
            {
                updated = true;
                Saturation16.BorderBrush = IsDirty ? Application.Current.FindResource("brushSceneComp") as SolidColorBrush : Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }

            // Show runs only when at least one value was written, refreshing the text of the
            // changed cells.
            if (updated)
            {
                // Redrawing rebuilds every cell's text from the file but leaves the borders set
                // above untouched.
                Show();
            }

            // True when at least one value was written. False both when nothing in the packet
            // could be applied and when the checks at the start rejected the packet.
            return updated;
        }

        /// <summary>
        /// Colours each cell by comparing it with a reference panel. When ctrl is this panel, every
        /// cell gets the basis foreground and the selected background, and every border the
        /// comparison brush. When ctrl is another SD matrix panel, cells whose text differs get the
        /// variant foreground, and equal cells get the default colours. A ctrl of another type, or
        /// null, gives default colours everywhere.
        /// </summary>
        public void CheckVariant(IMiniScene ctrl)
        {
            // The as cast yields null for a null ctrl or for a panel of another type, which sends
            // every cell to the default branch.
            MsuMiniSceneSDMatrixControl sd = ctrl as MsuMiniSceneSDMatrixControl;

            // Reference equality: only this very instance counts as the basis, even if another
            // panel shows identical values.
            if (sd != null && sd == this)
            {
                // The reference panel's cells are drawn with the selected-cell background, which
                // sets them apart from compared panels.
                SDMatrixOff.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
                SDMatrixOff.Background = Application.Current.FindResource("brushSceneSelectCellBg") as SolidColorBrush;
            }
            else if (sd != null && (string)sd.SDMatrixOff.Content != (string)SDMatrixOff.Content)
            {
                // The two cells' Content is compared as strings. Example: the reference shows ON
                // and this panel shows OFF, so OFF is drawn in the variant colour. An empty cell
                // against ON also counts as a difference.
                SDMatrixOff.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
                SDMatrixOff.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            else
            {
                // Equal text, or no usable reference, restores the default foreground and the
                // normal background.
                SDMatrixOff.Foreground = Application.Current.FindResource("brushForeground") as SolidColorBrush;
                SDMatrixOff.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            // Every cell repeats the same three-way test. Foreground and background are set on all
            // three branches, so a later call with another reference fully replaces this
            // colouring.
            if (sd != null && sd == this)
            {
                PresetMatrix.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
                PresetMatrix.Background = Application.Current.FindResource("brushSceneSelectCellBg") as SolidColorBrush;
            }
            else if (sd != null && (string)sd.PresetMatrix.Content != (string)PresetMatrix.Content)
            {
                PresetMatrix.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
                PresetMatrix.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            else
            {
                PresetMatrix.Foreground = Application.Current.FindResource("brushForeground") as SolidColorBrush;
                PresetMatrix.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if (sd != null && sd == this)
            {
                UserMatrix.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
                UserMatrix.Background = Application.Current.FindResource("brushSceneSelectCellBg") as SolidColorBrush;
            }
            else if (sd != null && (string)sd.UserMatrix.Content != (string)UserMatrix.Content)
            {
                UserMatrix.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
                UserMatrix.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            else
            {
                UserMatrix.Foreground = Application.Current.FindResource("brushForeground") as SolidColorBrush;
                UserMatrix.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            // RG's text is the converter output for address 0xA5, so two panels whose values
            // render to the same text are treated as equal.
            if (sd != null && sd == this)
            {
                RG.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
                RG.Background = Application.Current.FindResource("brushSceneSelectCellBg") as SolidColorBrush;
            }
            else if (sd != null && (string)sd.RG.Content != (string)RG.Content)
            {
                RG.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
                RG.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            else
            {
                RG.Foreground = Application.Current.FindResource("brushForeground") as SolidColorBrush;
                RG.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if (sd != null && sd == this)
            {
                GB.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
                GB.Background = Application.Current.FindResource("brushSceneSelectCellBg") as SolidColorBrush;
            }
            else if (sd != null && (string)sd.GB.Content != (string)GB.Content)
            {
                GB.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
                GB.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            else
            {
                GB.Foreground = Application.Current.FindResource("brushForeground") as SolidColorBrush;
                GB.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if (sd != null && sd == this)
            {
                BR.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
                BR.Background = Application.Current.FindResource("brushSceneSelectCellBg") as SolidColorBrush;
            }
            else if (sd != null && (string)sd.BR.Content != (string)BR.Content)
            {
                BR.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
                BR.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            else
            {
                BR.Foreground = Application.Current.FindResource("brushForeground") as SolidColorBrush;
                BR.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if (sd != null && sd == this)
            {
                RB.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
                RB.Background = Application.Current.FindResource("brushSceneSelectCellBg") as SolidColorBrush;
            }
            else if (sd != null && (string)sd.RB.Content != (string)RB.Content)
            {
                RB.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
                RB.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            else
            {
                RB.Foreground = Application.Current.FindResource("brushForeground") as SolidColorBrush;
                RB.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if (sd != null && sd == this)
            {
                GR.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
                GR.Background = Application.Current.FindResource("brushSceneSelectCellBg") as SolidColorBrush;
            }
            else if (sd != null && (string)sd.GR.Content != (string)GR.Content)
            {
                GR.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
                GR.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            else
            {
                GR.Foreground = Application.Current.FindResource("brushForeground") as SolidColorBrush;
                GR.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if (sd != null && sd == this)
            {
                BG.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
                BG.Background = Application.Current.FindResource("brushSceneSelectCellBg") as SolidColorBrush;
            }
            else if (sd != null && (string)sd.BG.Content != (string)BG.Content)
            {
                BG.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
                BG.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            else
            {
                BG.Foreground = Application.Current.FindResource("brushForeground") as SolidColorBrush;
                BG.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            // MultiMatrix compares the ON, OFF or empty text that Show wrote from bit 6 of the
            // first switch address.
            if (sd != null && sd == this)
            {
                MultiMatrix.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
                MultiMatrix.Background = Application.Current.FindResource("brushSceneSelectCellBg") as SolidColorBrush;
            }
            else if (sd != null && (string)sd.MultiMatrix.Content != (string)MultiMatrix.Content)
            {
                MultiMatrix.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
                MultiMatrix.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            else
            {
                MultiMatrix.Foreground = Application.Current.FindResource("brushForeground") as SolidColorBrush;
                MultiMatrix.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if (sd != null && sd == this)
            {
                Hue1.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
                Hue1.Background = Application.Current.FindResource("brushSceneSelectCellBg") as SolidColorBrush;
            }
            else if (sd != null && (string)sd.Hue1.Content != (string)Hue1.Content)
            {
                Hue1.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
                Hue1.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            else
            {
                Hue1.Foreground = Application.Current.FindResource("brushForeground") as SolidColorBrush;
                Hue1.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            // Each cell is judged on its own, so Hue1 can be a variant while Saturation1 matches.
            if (sd != null && sd == this)
            {
                Saturation1.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
                Saturation1.Background = Application.Current.FindResource("brushSceneSelectCellBg") as SolidColorBrush;
            }
            else if (sd != null && (string)sd.Saturation1.Content != (string)Saturation1.Content)
            {
                Saturation1.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
                Saturation1.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            else
            {
                Saturation1.Foreground = Application.Current.FindResource("brushForeground") as SolidColorBrush;
                Saturation1.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            // The sd == this test is repeated for every cell and gives the same answer each time,
            // so the basis colours always cover the whole panel at once.
            if (sd != null && sd == this)
            {
                Hue2.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
                Hue2.Background = Application.Current.FindResource("brushSceneSelectCellBg") as SolidColorBrush;
            }
            else if (sd != null && (string)sd.Hue2.Content != (string)Hue2.Content)
            {
                Hue2.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
                Hue2.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            else
            {
                Hue2.Foreground = Application.Current.FindResource("brushForeground") as SolidColorBrush;
                Hue2.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if (sd != null && sd == this)
            {
                Saturation2.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
                Saturation2.Background = Application.Current.FindResource("brushSceneSelectCellBg") as SolidColorBrush;
            }
            else if (sd != null && (string)sd.Saturation2.Content != (string)Saturation2.Content)
            {
                Saturation2.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
                Saturation2.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            else
            {
                Saturation2.Foreground = Application.Current.FindResource("brushForeground") as SolidColorBrush;
                Saturation2.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if (sd != null && sd == this)
            {
                Hue3.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
                Hue3.Background = Application.Current.FindResource("brushSceneSelectCellBg") as SolidColorBrush;
            }
            else if (sd != null && (string)sd.Hue3.Content != (string)Hue3.Content)
            {
                Hue3.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
                Hue3.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            else
            {
                Hue3.Foreground = Application.Current.FindResource("brushForeground") as SolidColorBrush;
                Hue3.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            // Comparison uses the displayed text, not the underlying short values, so it is only
            // as fine-grained as the converter output.
            if (sd != null && sd == this)
            {
                Saturation3.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
                Saturation3.Background = Application.Current.FindResource("brushSceneSelectCellBg") as SolidColorBrush;
            }
            else if (sd != null && (string)sd.Saturation3.Content != (string)Saturation3.Content)
            {
                Saturation3.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
                Saturation3.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            else
            {
                Saturation3.Foreground = Application.Current.FindResource("brushForeground") as SolidColorBrush;
                Saturation3.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if (sd != null && sd == this)
            {
                Hue4.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
                Hue4.Background = Application.Current.FindResource("brushSceneSelectCellBg") as SolidColorBrush;
            }
            else if (sd != null && (string)sd.Hue4.Content != (string)Hue4.Content)
            {
                Hue4.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
                Hue4.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            else
            {
                Hue4.Foreground = Application.Current.FindResource("brushForeground") as SolidColorBrush;
                Hue4.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if (sd != null && sd == this)
            {
                Saturation4.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
                Saturation4.Background = Application.Current.FindResource("brushSceneSelectCellBg") as SolidColorBrush;
            }
            else if (sd != null && (string)sd.Saturation4.Content != (string)Saturation4.Content)
            {
                Saturation4.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
                Saturation4.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            else
            {
                Saturation4.Foreground = Application.Current.FindResource("brushForeground") as SolidColorBrush;
                Saturation4.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if (sd != null && sd == this)
            {
                Hue5.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
                Hue5.Background = Application.Current.FindResource("brushSceneSelectCellBg") as SolidColorBrush;
            }
            else if (sd != null && (string)sd.Hue5.Content != (string)Hue5.Content)
            {
                Hue5.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
                Hue5.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            else
            {
                Hue5.Foreground = Application.Current.FindResource("brushForeground") as SolidColorBrush;
                Hue5.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            // The reference panel's cells are read directly through its generated fields. This
            // works because both panels are instances of this same class.
            if (sd != null && sd == this)
            {
                Saturation5.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
                Saturation5.Background = Application.Current.FindResource("brushSceneSelectCellBg") as SolidColorBrush;
            }
            else if (sd != null && (string)sd.Saturation5.Content != (string)Saturation5.Content)
            {
                Saturation5.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
                Saturation5.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            else
            {
                Saturation5.Foreground = Application.Current.FindResource("brushForeground") as SolidColorBrush;
                Saturation5.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if (sd != null && sd == this)
            {
                Hue6.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
                Hue6.Background = Application.Current.FindResource("brushSceneSelectCellBg") as SolidColorBrush;
            }
            else if (sd != null && (string)sd.Hue6.Content != (string)Hue6.Content)
            {
                Hue6.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
                Hue6.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            else
            {
                Hue6.Foreground = Application.Current.FindResource("brushForeground") as SolidColorBrush;
                Hue6.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if (sd != null && sd == this)
            {
                Saturation6.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
                Saturation6.Background = Application.Current.FindResource("brushSceneSelectCellBg") as SolidColorBrush;
            }
            else if (sd != null && (string)sd.Saturation6.Content != (string)Saturation6.Content)
            {
                Saturation6.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
                Saturation6.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            else
            {
                Saturation6.Foreground = Application.Current.FindResource("brushForeground") as SolidColorBrush;
                Saturation6.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if (sd != null && sd == this)
            {
                Hue7.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
                Hue7.Background = Application.Current.FindResource("brushSceneSelectCellBg") as SolidColorBrush;
            }
            else if (sd != null && (string)sd.Hue7.Content != (string)Hue7.Content)
            {
                Hue7.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
                Hue7.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            else
            {
                Hue7.Foreground = Application.Current.FindResource("brushForeground") as SolidColorBrush;
                Hue7.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            // This call recolours only this panel. The reference panel's own colours change only
            // when CheckVariant is also called on it.
            if (sd != null && sd == this)
            {
                Saturation7.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
                Saturation7.Background = Application.Current.FindResource("brushSceneSelectCellBg") as SolidColorBrush;
            }
            else if (sd != null && (string)sd.Saturation7.Content != (string)Saturation7.Content)
            {
                Saturation7.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
                Saturation7.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            else
            {
                Saturation7.Foreground = Application.Current.FindResource("brushForeground") as SolidColorBrush;
                Saturation7.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if (sd != null && sd == this)
            {
                Hue8.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
                Hue8.Background = Application.Current.FindResource("brushSceneSelectCellBg") as SolidColorBrush;
            }
            else if (sd != null && (string)sd.Hue8.Content != (string)Hue8.Content)
            {
                Hue8.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
                Hue8.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            else
            {
                Hue8.Foreground = Application.Current.FindResource("brushForeground") as SolidColorBrush;
                Hue8.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if (sd != null && sd == this)
            {
                Saturation8.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
                Saturation8.Background = Application.Current.FindResource("brushSceneSelectCellBg") as SolidColorBrush;
            }
            else if (sd != null && (string)sd.Saturation8.Content != (string)Saturation8.Content)
            {
                Saturation8.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
                Saturation8.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            else
            {
                Saturation8.Foreground = Application.Current.FindResource("brushForeground") as SolidColorBrush;
                Saturation8.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if (sd != null && sd == this)
            {
                Hue9.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
                Hue9.Background = Application.Current.FindResource("brushSceneSelectCellBg") as SolidColorBrush;
            }
            else if (sd != null && (string)sd.Hue9.Content != (string)Hue9.Content)
            {
                Hue9.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
                Hue9.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            else
            {
                Hue9.Foreground = Application.Current.FindResource("brushForeground") as SolidColorBrush;
                Hue9.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            // A reference panel whose file was never set shows empty text everywhere, so any
            // non-empty cell here counts as a variant against it.
            if (sd != null && sd == this)
            {
                Saturation9.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
                Saturation9.Background = Application.Current.FindResource("brushSceneSelectCellBg") as SolidColorBrush;
            }
            else if (sd != null && (string)sd.Saturation9.Content != (string)Saturation9.Content)
            {
                Saturation9.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
                Saturation9.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            else
            {
                Saturation9.Foreground = Application.Current.FindResource("brushForeground") as SolidColorBrush;
                Saturation9.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if (sd != null && sd == this)
            {
                Hue10.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
                Hue10.Background = Application.Current.FindResource("brushSceneSelectCellBg") as SolidColorBrush;
            }
            else if (sd != null && (string)sd.Hue10.Content != (string)Hue10.Content)
            {
                Hue10.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
                Hue10.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            else
            {
                Hue10.Foreground = Application.Current.FindResource("brushForeground") as SolidColorBrush;
                Hue10.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if (sd != null && sd == this)
            {
                Saturation10.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
                Saturation10.Background = Application.Current.FindResource("brushSceneSelectCellBg") as SolidColorBrush;
            }
            else if (sd != null && (string)sd.Saturation10.Content != (string)Saturation10.Content)
            {
                Saturation10.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
                Saturation10.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            else
            {
                Saturation10.Foreground = Application.Current.FindResource("brushForeground") as SolidColorBrush;
                Saturation10.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if (sd != null && sd == this)
            {
                Hue11.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
                Hue11.Background = Application.Current.FindResource("brushSceneSelectCellBg") as SolidColorBrush;
            }
            else if (sd != null && (string)sd.Hue11.Content != (string)Hue11.Content)
            {
                Hue11.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
                Hue11.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            else
            {
                Hue11.Foreground = Application.Current.FindResource("brushForeground") as SolidColorBrush;
                Hue11.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            // Index 11 saturation, compared by text like every other cell.
            if (sd != null && sd == this)
            {
                Saturation11.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
                Saturation11.Background = Application.Current.FindResource("brushSceneSelectCellBg") as SolidColorBrush;
            }
            else if (sd != null && (string)sd.Saturation11.Content != (string)Saturation11.Content)
            {
                Saturation11.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
                Saturation11.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            else
            {
                Saturation11.Foreground = Application.Current.FindResource("brushForeground") as SolidColorBrush;
                Saturation11.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if (sd != null && sd == this)
            {
                Hue12.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
                Hue12.Background = Application.Current.FindResource("brushSceneSelectCellBg") as SolidColorBrush;
            }
            else if (sd != null && (string)sd.Hue12.Content != (string)Hue12.Content)
            {
                Hue12.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
                Hue12.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            else
            {
                Hue12.Foreground = Application.Current.FindResource("brushForeground") as SolidColorBrush;
                Hue12.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if (sd != null && sd == this)
            {
                Saturation12.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
                Saturation12.Background = Application.Current.FindResource("brushSceneSelectCellBg") as SolidColorBrush;
            }
            else if (sd != null && (string)sd.Saturation12.Content != (string)Saturation12.Content)
            {
                Saturation12.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
                Saturation12.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            else
            {
                Saturation12.Foreground = Application.Current.FindResource("brushForeground") as SolidColorBrush;
                Saturation12.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if (sd != null && sd == this)
            {
                Hue13.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
                Hue13.Background = Application.Current.FindResource("brushSceneSelectCellBg") as SolidColorBrush;
            }
            else if (sd != null && (string)sd.Hue13.Content != (string)Hue13.Content)
            {
                Hue13.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
                Hue13.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            else
            {
                Hue13.Foreground = Application.Current.FindResource("brushForeground") as SolidColorBrush;
                Hue13.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            // Index 13 saturation. The variant foreground is the only visual difference from a
            // matching cell, because both branches use the normal background.
            if (sd != null && sd == this)
            {
                Saturation13.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
                Saturation13.Background = Application.Current.FindResource("brushSceneSelectCellBg") as SolidColorBrush;
            }
            else if (sd != null && (string)sd.Saturation13.Content != (string)Saturation13.Content)
            {
                Saturation13.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
                Saturation13.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            else
            {
                Saturation13.Foreground = Application.Current.FindResource("brushForeground") as SolidColorBrush;
                Saturation13.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if (sd != null && sd == this)
            {
                Hue14.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
                Hue14.Background = Application.Current.FindResource("brushSceneSelectCellBg") as SolidColorBrush;
            }
            else if (sd != null && (string)sd.Hue14.Content != (string)Hue14.Content)
            {
                Hue14.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
                Hue14.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            else
            {
                Hue14.Foreground = Application.Current.FindResource("brushForeground") as SolidColorBrush;
                Hue14.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if (sd != null && sd == this)
            {
                Saturation14.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
                Saturation14.Background = Application.Current.FindResource("brushSceneSelectCellBg") as SolidColorBrush;
            }
            else if (sd != null && (string)sd.Saturation14.Content != (string)Saturation14.Content)
            {
                Saturation14.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
                Saturation14.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            else
            {
                Saturation14.Foreground = Application.Current.FindResource("brushForeground") as SolidColorBrush;
                Saturation14.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if (sd != null && sd == this)
            {
                Hue15.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
                Hue15.Background = Application.Current.FindResource("brushSceneSelectCellBg") as SolidColorBrush;
            }
            else if (sd != null && (string)sd.Hue15.Content != (string)Hue15.Content)
            {
                Hue15.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
                Hue15.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            else
            {
                Hue15.Foreground = Application.Current.FindResource("brushForeground") as SolidColorBrush;
                Hue15.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if (sd != null && sd == this)
            {
                Saturation15.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
                Saturation15.Background = Application.Current.FindResource("brushSceneSelectCellBg") as SolidColorBrush;
            }
            else if (sd != null && (string)sd.Saturation15.Content != (string)Saturation15.Content)
            {
                Saturation15.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
                Saturation15.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            else
            {
                Saturation15.Foreground = Application.Current.FindResource("brushForeground") as SolidColorBrush;
                Saturation15.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if (sd != null && sd == this)
            {
                Hue16.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
                Hue16.Background = Application.Current.FindResource("brushSceneSelectCellBg") as SolidColorBrush;
            }
            else if (sd != null && (string)sd.Hue16.Content != (string)Hue16.Content)
            {
                Hue16.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
                Hue16.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            else
            {
                Hue16.Foreground = Application.Current.FindResource("brushForeground") as SolidColorBrush;
                Hue16.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            // Last cell of the colour pass. The border pass that follows is decided separately.
            if (sd != null && sd == this)
            {
                Saturation16.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
                Saturation16.Background = Application.Current.FindResource("brushSceneSelectCellBg") as SolidColorBrush;
            }
            else if (sd != null && (string)sd.Saturation16.Content != (string)Saturation16.Content)
            {
                Saturation16.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
                Saturation16.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            else
            {
                Saturation16.Foreground = Application.Current.FindResource("brushForeground") as SolidColorBrush;
                Saturation16.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }

            // The border pass is separate from the colour pass. The reference panel outlines every
            // cell with the comparison brush, whatever its dirty state.
            if (sd != null && sd == this)
            {
                // The reference panel gets comparison borders even on cells that are empty.
                SDMatrixOff.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                PresetMatrix.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                UserMatrix.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                RG.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                GB.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                BR.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                RB.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                GR.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                BG.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                MultiMatrix.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                Hue1.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                Hue2.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                Hue3.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                Hue4.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                Hue5.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                Hue6.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                Hue7.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                Hue8.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                Hue9.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                Hue10.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                Hue11.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                Hue12.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                Hue13.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                Hue14.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                Hue15.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                Hue16.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                Saturation1.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                Saturation2.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                Saturation3.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                Saturation4.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                Saturation5.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                Saturation6.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                Saturation7.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                Saturation8.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                Saturation9.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                Saturation10.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                Saturation11.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                Saturation12.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                Saturation13.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                Saturation14.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                Saturation15.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                Saturation16.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
            }
            else
            {
                // For any panel other than the reference, a dirty panel outlines only cells that
                // hold a value, and a clean panel resets every border to the normal brush.
                if (IsDirty)
                {
                    // String.IsNullOrEmpty treats the empty text that Show writes for missing
                    // values and a never-set null Content alike as no value. Example: a dirty
                    // panel whose SDMatrixOff shows OFF gets the comparison border, while an empty
                    // one gets the normal brush.
                    SDMatrixOff.BorderBrush = String.IsNullOrEmpty((string)SDMatrixOff.Content) ? Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush : Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                    PresetMatrix.BorderBrush = String.IsNullOrEmpty((string)PresetMatrix.Content) ? Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush : Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                    UserMatrix.BorderBrush = String.IsNullOrEmpty((string)UserMatrix.Content) ? Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush : Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                    RG.BorderBrush = String.IsNullOrEmpty((string)RG.Content) ? Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush : Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                    GB.BorderBrush = String.IsNullOrEmpty((string)GB.Content) ? Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush : Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                    BR.BorderBrush = String.IsNullOrEmpty((string)BR.Content) ? Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush : Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                    RB.BorderBrush = String.IsNullOrEmpty((string)RB.Content) ? Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush : Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                    GR.BorderBrush = String.IsNullOrEmpty((string)GR.Content) ? Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush : Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                    BG.BorderBrush = String.IsNullOrEmpty((string)BG.Content) ? Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush : Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                    MultiMatrix.BorderBrush = String.IsNullOrEmpty((string)MultiMatrix.Content) ? Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush : Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                    // For a dirty panel the outline depends only on whether the cell has text, not
                    // on whether it differs from the reference.
                    Hue1.BorderBrush = String.IsNullOrEmpty((string)Hue1.Content) ? Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush : Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                    Hue2.BorderBrush = String.IsNullOrEmpty((string)Hue2.Content) ? Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush : Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                    Hue3.BorderBrush = String.IsNullOrEmpty((string)Hue3.Content) ? Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush : Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                    Hue4.BorderBrush = String.IsNullOrEmpty((string)Hue4.Content) ? Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush : Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                    Hue5.BorderBrush = String.IsNullOrEmpty((string)Hue5.Content) ? Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush : Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                    Hue6.BorderBrush = String.IsNullOrEmpty((string)Hue6.Content) ? Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush : Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                    Hue7.BorderBrush = String.IsNullOrEmpty((string)Hue7.Content) ? Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush : Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                    Hue8.BorderBrush = String.IsNullOrEmpty((string)Hue8.Content) ? Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush : Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                    Hue9.BorderBrush = String.IsNullOrEmpty((string)Hue9.Content) ? Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush : Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                    Hue10.BorderBrush = String.IsNullOrEmpty((string)Hue10.Content) ? Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush : Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                    Hue11.BorderBrush = String.IsNullOrEmpty((string)Hue11.Content) ? Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush : Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                    Hue12.BorderBrush = String.IsNullOrEmpty((string)Hue12.Content) ? Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush : Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                    Hue13.BorderBrush = String.IsNullOrEmpty((string)Hue13.Content) ? Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush : Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                    Hue14.BorderBrush = String.IsNullOrEmpty((string)Hue14.Content) ? Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush : Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                    Hue15.BorderBrush = String.IsNullOrEmpty((string)Hue15.Content) ? Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush : Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                    Hue16.BorderBrush = String.IsNullOrEmpty((string)Hue16.Content) ? Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush : Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                    Saturation1.BorderBrush = String.IsNullOrEmpty((string)Saturation1.Content) ? Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush : Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                    Saturation2.BorderBrush = String.IsNullOrEmpty((string)Saturation2.Content) ? Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush : Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                    Saturation3.BorderBrush = String.IsNullOrEmpty((string)Saturation3.Content) ? Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush : Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                    Saturation4.BorderBrush = String.IsNullOrEmpty((string)Saturation4.Content) ? Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush : Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                    Saturation5.BorderBrush = String.IsNullOrEmpty((string)Saturation5.Content) ? Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush : Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                    Saturation6.BorderBrush = String.IsNullOrEmpty((string)Saturation6.Content) ? Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush : Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                    Saturation7.BorderBrush = String.IsNullOrEmpty((string)Saturation7.Content) ? Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush : Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                    Saturation8.BorderBrush = String.IsNullOrEmpty((string)Saturation8.Content) ? Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush : Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                    Saturation9.BorderBrush = String.IsNullOrEmpty((string)Saturation9.Content) ? Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush : Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                    Saturation10.BorderBrush = String.IsNullOrEmpty((string)Saturation10.Content) ? Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush : Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                    Saturation11.BorderBrush = String.IsNullOrEmpty((string)Saturation11.Content) ? Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush : Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                    Saturation12.BorderBrush = String.IsNullOrEmpty((string)Saturation12.Content) ? Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush : Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                    Saturation13.BorderBrush = String.IsNullOrEmpty((string)Saturation13.Content) ? Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush : Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                    Saturation14.BorderBrush = String.IsNullOrEmpty((string)Saturation14.Content) ? Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush : Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                    Saturation15.BorderBrush = String.IsNullOrEmpty((string)Saturation15.Content) ? Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush : Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                    Saturation16.BorderBrush = String.IsNullOrEmpty((string)Saturation16.Content) ? Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush : Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                }
                else
                {
                    // The same reset that the IsDirty setter performs when the flag clears,
                    // applied here without changing the flag.
                    SDMatrixOff.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    PresetMatrix.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    UserMatrix.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    RG.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    GB.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    BR.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    RB.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    GR.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    BG.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    MultiMatrix.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Hue1.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Hue2.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Hue3.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Hue4.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Hue5.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Hue6.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Hue7.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Hue8.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Hue9.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Hue10.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Hue11.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Hue12.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Hue13.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Hue14.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Hue15.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Hue16.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Saturation1.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Saturation2.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Saturation3.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Saturation4.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Saturation5.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Saturation6.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Saturation7.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Saturation8.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Saturation9.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Saturation10.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Saturation11.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Saturation12.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Saturation13.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Saturation14.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Saturation15.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Saturation16.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                }
            }

        }


        #endregion
    }
}
