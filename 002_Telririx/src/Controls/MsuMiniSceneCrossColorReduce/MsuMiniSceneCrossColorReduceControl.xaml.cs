/*
 * Shows and edits three scene settings held in a SceneFile: bit 5 of switch address
 * CCU_SW_SD_FUNCTION_07 (looked up in the masked switch group first, then the absolute one), and
 * analog addresses 226 and 227 of CCU_ANALOG_ABS, displayed in the CCReduce, Level and Coring
 * cells. Assigning Scene calls Show to fill the cells. Export packs the current values into a
 * SceneDataCB tagged with PanelId. Import writes a matching block back into the scene file, hands
 * back the old values as undo data and marks applied cells by border brush. CheckVariant colours
 * the cells by comparing their text with a reference control, and the mouse handlers turn presses,
 * moves and drops into the callbacks registered through the Set*Callback methods.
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
using Telririx.Common.CameraFile;
using Telririx.Common.MiniSceneIF;
using Telririx.Common.MsuConverter;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Controls.MsuMiniSceneCrossColorReduce
{
    public partial class MsuMiniSceneCrossColorReduceControl : UserControl, IMiniScene
    {
        /// <summary>
        /// Scene file that every read and write goes through; while it is null, Show clears the
        /// cells, Export returns null and Import returns false.
        /// </summary>
        SceneFile   m_scnFile = null;
        /// <summary>
        /// Backing value for SceneNo only; stays -1 until a caller assigns it.
        /// </summary>
        int         m_sceneNo = -1;
        /// <summary>
        /// Selection flag behind Select; Export produces data only while it is true.
        /// </summary>
        bool        m_select  = false;
        /// <summary>
        /// Backing flag for IsDirty; Import sets it and CheckVariant reads it to decide which cell
        /// borders to highlight.
        /// </summary>
        bool        m_dirty   = false;

        #region [define event / delegate]
        /// <summary>
        /// Each slot holds at most one handler, because the Set*Callback methods assign with =
        /// rather than adding with +=.
        /// </summary>
        private event ClickDelegate m_clicked;
        private event DragDelegate  m_draged;
        private event DropDelegate  m_droped;
        #endregion [define event / delegate]

        public MsuMiniSceneCrossColorReduceControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds a snapshot of the three settings into cb_data, wrapping each found entry in a new
        /// SceneData. Settings absent from the file are skipped, so the array holds zero to three
        /// entries. The switch entry comes from the masked group, and the absolute group is tried
        /// only when that lookup returns a negative result, because || short-circuits.
        /// </summary>
        private void SetSceneData(ref SceneDataCB cb_data)
        {
            List<SceneData> scn_data_list = new List<SceneData>();
            SceneData       scn_data = null;

            //出射光掛け算 掛け算処理回路
            if (m_scnFile.GetCommandData((byte)CommandGroups.CCU_SWITCH_WITH_MASK, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_07, ref scn_data) >= 0
             || m_scnFile.GetCommandData((byte)CommandGroups.CCU_SWITCH_ABS, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_07, ref scn_data) >= 0)
            {
                scn_data_list.Add(new SceneData(scn_data));
            }
            //掛け算用補正レベル
            if (m_scnFile.GetCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 226, ref scn_data) >= 0)
            {
                scn_data_list.Add(new SceneData(scn_data));
            }
            //掛け算コリング
            if (m_scnFile.GetCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 227, ref scn_data) >= 0)
            {
                scn_data_list.Add(new SceneData(scn_data));
            }

            // Tagging the block with PanelId lets Import on another panel of this kind accept it;
            // the current dirty flag travels with it.
            cb_data = new SceneDataCB(PanelId, scn_data_list.ToArray());
            cb_data.IsDirty = IsDirty;

            return;
        }

        /// <summary>
        /// Invokes the click callback if one is registered; shift and ctrl reflect the keyboard
        /// modifiers at the moment of the mouse event.
        /// </summary>
        private void FireClicked(bool shift, bool ctrl)
        {
            if (m_clicked != null)
            {
                m_clicked(this, shift, ctrl);
            }
        }

        private void FireDraged()
        {
            if (m_draged != null)
            {
                m_draged(this);
            }
        }

        private void FireDroped(IDataObject data)
        {
            if (m_droped != null)
            {
                m_droped(this, data);
            }
        }
        #region [IMiniScene member]
        /// <summary>
        /// Drag bookkeeping. DragStarted is armed on a left press and cleared once the drag fires,
        /// so one press gives at most one drag. DragStartSelected records that the press already
        /// fired a click, so the release does not fire a second one.
        /// </summary>
        private   bool       DragStarted     { get; set; }
        private   Point      DragStartPos    { get; set; }
        private   bool       DragStartSelected { get; set; }
        
        /// <summary>
        /// Fixed identifier; Import rejects any block whose Id differs from it.
        /// </summary>
        public MiniSceneId PanelId
        {
            get { return MiniSceneId.PI_SCENE_SD_CROSS_COLOR_REDUCE; }
        }
        public int SceneNo { get { return m_sceneNo; } set { m_sceneNo = value; } }
        /// <summary>
        /// Setting false collapses the control so it takes no layout space; Export also requires
        /// Visible to be true.
        /// </summary>
        public bool Visible 
        {
            get { return (Visibility == Visibility.Visible); }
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
        public SceneFile Scene
        {
            get { return m_scnFile; }
            // Assigning a scene redraws at once; assigning null empties all three cells.
            set { m_scnFile = value; Show(); }
        }
        /// <summary>
        /// Selection is drawn on the outer border with the brushSceneSelect resource; FindResource
        /// throws if a named resource cannot be found.
        /// </summary>
        public bool Select 
        {
            get { return m_select; }
            set
            {
                m_select = value;
                if (m_select)
                {
                    //選択
                    border.BorderBrush = Application.Current.FindResource("brushSceneSelect") as SolidColorBrush;
                }
                else
                {
                    //非選択
                    border.BorderBrush = null;
                }
            }
        }
        /// <summary>
        /// Clearing the flag resets the three cell borders to the normal brush. Setting it to true
        /// changes no brush here; Import and CheckVariant paint the changed cells.
        /// </summary>
        public bool IsDirty 
        {
            get { return m_dirty; }
            set
            {
                m_dirty = value;
                if (!m_dirty)
                {
                    //通常
                    CCReduce.BorderBrush    = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Level.BorderBrush       = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Coring.BorderBrush      = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                }
            }
        }
        /// <summary>
        /// Assigning replaces any handler registered earlier rather than adding to it.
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
        /// Fills the cells from the scene file. The switch cell shows ON or OFF from bit 5, taken
        /// from the masked group or else the absolute group; it is empty when there is no scene or
        /// neither group has the address. The analog values are formatted by
        /// ShortToNormalPaintDataConverter and left empty when missing. Always returns true.
        /// </summary>
        public bool Show()
        {
            bool bit_value = false;

            if (m_scnFile != null
             && (m_scnFile.GetBitCommandData((byte)CommandGroups.CCU_SWITCH_WITH_MASK, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_07, 5, ref bit_value) >= 0
              || m_scnFile.GetBitCommandData((byte)CommandGroups.CCU_SWITCH_ABS, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_07, 5, ref bit_value) >= 0))
            {
                if (bit_value)
                {
                    CCReduce.Content    = "ON";
                }
                else
                {
                    CCReduce.Content    = "OFF";
                }
            }
            else
            {
                CCReduce.Content    = "";
            }
            {
                // Each analog cell has its own block, so an_val starts at zero for every lookup.
                short   an_val = 0;
                if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 226, ref an_val) >= 0)
                {
                    ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                    // The raw short is wrapped as a valid CnaShortValue, and only the value
                    // argument is passed. If the converter returned something other than a string,
                    // the as cast would leave Content null.
                    Level.Content = conv.Convert(new CnaShortValue() { m_valid = true, m_value = an_val }, null, null, null) as string;
                }
                else
                {
                    Level.Content = "";
                }
            }
            {
                short   an_val = 0;
                if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 227, ref an_val) >= 0)
                {
                    ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                    Coring.Content = conv.Convert(new CnaShortValue() { m_valid = true, m_value = an_val }, null, null, null) as string;
                }
                else
                {
                    Coring.Content = "";
                }
            }
            return true;
        }
        
        /// <summary>
        /// Returns null unless a scene is loaded and the control is both visible and selected, so
        /// hidden or unselected panels contribute nothing to a copy.
        /// </summary>
        public SceneDataCB Export()
        {
            SceneDataCB cb_data = null;

            if (m_scnFile != null && Visible && Select)
            {
                //設定ファイル情報取得
                SetSceneData(ref cb_data);
            }
            return cb_data;
        }

        /// <summary>
        /// cb_data is dereferenced for its Id straight after the scene check, so it must not be
        /// null. A block for another panel returns false with nothing changed.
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

            //Undoデータ
            SetSceneData(ref undo_data);
            ((IMiniScene)this).IsDirty = (((IMiniScene)this).IsDirty ? cb_data.IsDirty : true);
            
            bool    set_flag = false;
            bool    bit_value = false;

            //出射光掛け算 掛け算処理回路
            if (cb_data.GetBitCommandData((byte)CommandGroups.CCU_SWITCH_WITH_MASK, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_07, 5, ref bit_value) >= 0
             || cb_data.GetBitCommandData((byte)CommandGroups.CCU_SWITCH_ABS, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_07, 5, ref bit_value) >= 0)
            {
                if (m_scnFile.SetBitCommandData((byte)CommandGroups.CCU_SWITCH_WITH_MASK, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_07, 5, bit_value) >= 0
                 || m_scnFile.SetBitCommandData((byte)CommandGroups.CCU_SWITCH_ABS, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_07, 5, bit_value) >= 0)
                {
                    set_flag = true;
                    CCReduce.BorderBrush = (((IMiniScene)this).IsDirty ? Application.Current.FindResource("brushSceneComp") as SolidColorBrush : Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush);
                }
            }
            // an_val is reused for both analog addresses; each value is applied only when the read
            // from the block and the write to the scene both succeed.
            short   an_val = 0;
            if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 226, ref an_val) >= 0
             && m_scnFile.SetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 226, an_val) >= 0)
            {
                set_flag = true;
                Level.BorderBrush = (((IMiniScene)this).IsDirty ? Application.Current.FindResource("brushSceneComp") as SolidColorBrush : Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush);
            }
            if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 227, ref an_val) >= 0
             && m_scnFile.SetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 227, an_val) >= 0)
            {
                set_flag = true;
                Coring.BorderBrush = (((IMiniScene)this).IsDirty ? Application.Current.FindResource("brushSceneComp") as SolidColorBrush : Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush);
            }
            // The redraw happens only when at least one setting was written, and the return value
            // reports the same condition.
            if (set_flag)
            {
                ((IMiniScene)this).Show();
            }
            return set_flag;
        }

        /// <summary>
        /// Compares this control against the reference ctrl. When ctrl is this control, all cells
        /// take the basis colours. When ctrl is another control of this type and a cell's text
        /// differs, that cell takes the variant colour; otherwise the cell is normal. A null ctrl
        /// or a different type also gives normal.
        /// </summary>
        public void CheckVariant(IMiniScene ctrl)
        {
            MsuMiniSceneCrossColorReduceControl ccreduce = ctrl as MsuMiniSceneCrossColorReduceControl;
            
            if (ccreduce != null && ccreduce == this)
            {
                //一致
                CCReduce.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
                CCReduce.Background = Application.Current.FindResource("brushSceneSelectCellBg") as SolidColorBrush;
            }
            else if (ccreduce != null && ccreduce.CCReduce.Content as string != CCReduce.Content as string)
            {
                //変換差異行（背景薄赤フォント黒）
                CCReduce.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
                CCReduce.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            else
            {
                //非対象
                CCReduce.Foreground = Application.Current.FindResource("brushForeground") as SolidColorBrush;
                CCReduce.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if (ccreduce != null && ccreduce == this)
            {
                //一致
                Level.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
                Level.Background = Application.Current.FindResource("brushSceneSelectCellBg") as SolidColorBrush;
            }
            else if (ccreduce != null && ccreduce.Level.Content as string != Level.Content as string)
            {
                //変換差異行（背景薄赤フォント黒）
                Level.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
                Level.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            else
            {
                //非対象
                Level.Foreground = Application.Current.FindResource("brushForeground") as SolidColorBrush;
                Level.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            if (ccreduce != null && ccreduce == this)
            {
                //一致
                Coring.Foreground = Application.Current.FindResource("brushSceneBasis") as SolidColorBrush;
                Coring.Background = Application.Current.FindResource("brushSceneSelectCellBg") as SolidColorBrush;
            }
            else if (ccreduce != null && ccreduce.Coring.Content as string != Coring.Content as string)
            {
                //変換差異行（背景薄赤フォント黒）
                Coring.Foreground = Application.Current.FindResource("brushSceneVariant") as SolidColorBrush;
                Coring.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            else
            {
                //非対象
                Coring.Foreground = Application.Current.FindResource("brushForeground") as SolidColorBrush;
                Coring.Background = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
            }
            // Borders: the reference control outlines all three cells. Otherwise a dirty panel
            // outlines only the cells that have text, and a clean panel resets all three.
            if (ccreduce != null && ccreduce == this)
            {
                //一致
                CCReduce.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                Level.BorderBrush    = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                Coring.BorderBrush   = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
            }
            else
            {
                if (((IMiniScene)this).IsDirty)
                {
                    //修正有
                    if (!string.IsNullOrEmpty(CCReduce.Content as string))
                    {
                        CCReduce.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                    }
                    else
                    {
                        CCReduce.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    }
                    if (!string.IsNullOrEmpty(Level.Content as string))
                    {
                        Level.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                    }
                    else
                    {
                        Level.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    }
                    if (!string.IsNullOrEmpty(Coring.Content as string))
                    {
                        Coring.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                    }
                    else
                    {
                        Coring.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    }
                }
                else
                {
                    //変換初期設定状態
                    CCReduce.BorderBrush = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Level.BorderBrush    = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                    Coring.BorderBrush   = Application.Current.FindResource("brushSceneNormalCellBg") as SolidColorBrush;
                }
            }
            return;
        }
        #endregion [IMiniScene member]
        #region [Control EventHandler]
        /// <summary>
        /// The press arms the drag and records its start point. An unselected control fires the
        /// click at once, so it is selected before any drag begins, and it sets DragStartSelected
        /// to suppress the click on release. Marking the event handled stops the press from
        /// reaching child elements.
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
        /// The release fires the click only when the press did not, so pressing an already selected
        /// control reports its click here instead. A drag of the current selection therefore does
        /// not reselect on press.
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
        /// A drag fires when the pointer moves further than the system minimum drag distance on
        /// either axis while the left button is held. With a threshold of 4, a move of 3 pixels
        /// does nothing and a move of 5 fires. Clearing DragStarted stops repeats until the next
        /// press.
        /// </summary>
        private void UserControl_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (DragStarted && e.LeftButton == MouseButtonState.Pressed)
            {
                Point dragMovePos = e.GetPosition(this);

                if (Math.Abs(dragMovePos.X - DragStartPos.X) > SystemParameters.MinimumHorizontalDragDistance
                 || Math.Abs(dragMovePos.Y - DragStartPos.Y) > SystemParameters.MinimumVerticalDragDistance)
                {
                    DragStarted = false;

                    FireDraged();
                    e.Handled = true;
                }
            }

        }

        /// <summary>
        /// Only data carrying the "PC-MSU SceneData" format is accepted, and only as a copy;
        /// anything else gets None, and the event is handled either way.
        /// </summary>
        private void UserControl_PreviewDragOver(object sender, DragEventArgs e)
        {
            IDataObject data = e.Data;
            DataFormat format = DataFormats.GetDataFormat("PC-MSU SceneData");

            if (data != null && data.GetDataPresent(format.Name))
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
        /// The data object reaches the drop callback without a format check here; the DragOver
        /// effect is what refuses other formats.
        /// </summary>
        private void UserControl_PreviewDrop(object sender, DragEventArgs e)
        {
            IDataObject data = e.Data;

            FireDroped(data);
            e.Handled = true;
        }
        #endregion [Control EventHandler]
	}
}
