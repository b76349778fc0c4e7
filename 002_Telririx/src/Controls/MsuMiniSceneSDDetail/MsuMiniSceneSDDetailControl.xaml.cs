/*
 * Shows ten SD detail settings of one scene and lets the user copy them between scenes. Show reads
 * one switch bit and nine analog values from the SceneFile given to Scene and writes their text
 * into the named cells. Export and Import exchange those same ten entries as a SceneDataCB tagged
 * with PanelId. Import writes accepted values back into the SceneFile and then calls Show again.
 * CheckVariant colours each cell by comparing its displayed text with another panel's. Mouse and
 * drag-drop handlers only report clicks, drags and drops through callbacks set by the owner, and
 * they use three auto-properties to track one press-to-drag sequence.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Collections.Generic;

using Telririx.Common.CameraFile;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MiniSceneIF;
using Telririx.Common.MsuConverter;

namespace Telririx.Controls.MsuMiniSceneSDDetail
{
    // MSUミニシーンパネル SDディテールコントロール
    public partial class MsuMiniSceneSDDetailControl : UserControl, IMiniScene
    {
        // インスタンス名定義
        private int m_sceneNo = -1;

        /// <summary>
        /// Null until the Scene setter assigns a file. Show, Export and Import all test it first,
        /// so a panel with no file shows blank cells, exports null and refuses imports.
        /// </summary>
        private SceneFile m_scnFile = null;
        /// <summary>
        /// Backing value for Select. Export only produces data while this is true, and the
        /// mouse-down handler reads it to decide whether a click fires on press or on release.
        /// </summary>
        private bool m_select = false;
        /// <summary>
        /// Backing value for IsDirty. Import may set it and SetSceneData copies it into every
        /// SceneDataCB it builds, so the dirty state travels with exported and undo data.
        /// </summary>
        private bool m_dirty = false;

        // コンストラクタ
        public MsuMiniSceneSDDetailControl()
        {
            // Builds the XAML tree that creates border and the ten named cells, which every other
            // member reaches by name, so no member that touches a cell can run before this.
            InitializeComponent();
        }

        // ミニシーンパネル判定ID
        public MiniSceneId PanelId
        {
            get
            {
                // Fixed identifier for this panel kind. SetSceneData stamps it on outgoing data
                // and Import rejects any SceneDataCB whose Id differs.
                return MiniSceneId.PI_SCENE_SD_DETAIL;
            }
        }

        #region プロパティ

        // シーン番号
        // ここではシーン番号を保持するのみ
        public int SceneNo
        {
            get
            {
                // Read back unchanged; nothing in this control uses the number itself.
                return m_sceneNo;
            }
            set
            {
                // Stored as given with no range check, so the initial -1 stays until a caller
                // assigns a value.
                m_sceneNo = value;
            }
        }

        // ミニシーン表示状態
        public bool Visible
        {
            get
            {
                // True only for Visibility.Visible, so a control that was Collapsed from outside
                // also reads as not visible and Export then returns null.
                return (Visibility == Visibility.Visible);
            }
            set
            {
                // Hiding uses Hidden rather than Collapsed, so WPF keeps the panel's layout space
                // and neighbouring panels do not shift.
                if (value)
                {
                    Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    Visibility = System.Windows.Visibility.Hidden;
                }
            }
        }

        // シーン設定ファイル
        public SceneFile Scene
        {
            set
            {
                // The file is stored before Show runs because Show reads m_scnFile. Assigning null
                // makes every cell blank.
                m_scnFile = value;
                // Refreshes all ten cells at once so the display always matches the file that was
                // just assigned.
                Show();
            }

            get
            {
                return m_scnFile;
            }
        }

        // ミニシーン選択状態
        public bool Select
        {
            set
            {
                // The flag is kept whatever the border outcome. Export and the mouse-down handler
                // read it back through the getter.
                m_select = value;
                if (m_select)
                {
                    // FindResource throws if the application has no resource with this key, so the
                    // key must exist in the application resources.
                    this.border.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneSelect");
                }
                else
                {
                    // A null BorderBrush draws no border, which is the unselected look.
                    this.border.BorderBrush = null;
                }
            }

            get
            {
                return m_select;
            }
        }

        // ミニシーン編集中
        public bool IsDirty
        {
            get
            {
                return m_dirty;
            }
            set
            {
                // Setting the flag to true changes no colours here; Import and CheckVariant paint
                // the edited-cell borders.
                m_dirty = value;
                // Only the change to clean repaints. It resets all ten cell borders to the normal
                // background brush, which removes any edited highlight left by Import or
                // CheckVariant.
                if (!m_dirty)
                {
                    SDDetailOff.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Level.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Limiter.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    WLimiter.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    BLimiter.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Crispening.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    HFreq.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    HVRatio.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    LevelDep.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Comb.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
            }
        }

        #endregion // プロパティ


        #region コールバック格納

        // ミニシーンクリック時のコールバック格納
        private event ClickDelegate m_clicked;

        // ミニシーンのドラッグ開始時のコールバック格納
        private event DragDelegate m_draged;

        // ミニシーンにドロップされた時のコールバック格納
        private event DropDelegate m_droped;

        /// <summary>
        /// Each setter replaces the stored delegate instead of adding to it, so only the last
        /// callback given for each event is called. The Fire methods skip the call while none is
        /// set.
        /// </summary>
        public void SetClickCallback(ClickDelegate Clicked) { m_clicked = Clicked; }
        public void SetDragCallback(DragDelegate Draged) { m_draged = Draged; }
        public void SetDropCallback(DropDelegate Droped) { m_droped = Droped; }

        #endregion // コールバック格納


        #region IMiniScene関数

        // ディテールコントロールパネル表示
        public bool Show()
        {
            // The SD detail switch is one bit, mask 0x06, of the same address under two command
            // groups. The masked group is read first, and thanks to the short-circuit || the
            // absolute group is tried only if that read returns a negative result.
            bool bitData = false;
            if (m_scnFile != null &&
                    (m_scnFile.GetBitCommandData((byte)CommandGroups.CCU_SWITCH_WITH_MASK, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_02, 0x06, ref bitData) >= 0 ||
                    m_scnFile.GetBitCommandData((byte)CommandGroups.CCU_SWITCH_ABS, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_02, 0x06, ref bitData) >= 0))
            {
                // A true bit shows ON and a false bit shows OFF. Whichever group answered supplies
                // bitData.
                if (bitData)
                {
                    SDDetailOff.Content = "ON";
                }
                else
                {
                    SDDetailOff.Content = "OFF";
                }
            }
            else
            {
                // Blank means the value is unknown, either because no file is loaded or because
                // neither group holds the entry. CheckVariant treats blank cells as unedited.
                SDDetailOff.Content = "";
            }

            // The nine analog cells below repeat one pattern: read a short at a fixed address of
            // the absolute analog group and, if the read returns zero or more, format it through
            // the converter; otherwise blank the cell.
            short v16 = 0;
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 0xDB, ref v16) >= 0)
            {
                // The converter is called directly instead of through a binding. The raw short is
                // wrapped as a valid CnaShortValue, and the null target type, parameter and
                // culture arguments leave the output to the converter's own defaults.
                ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                // The converter's result is cast to string. CheckVariant later compares these
                // strings, so any change to how values are formatted also changes which cells
                // count as different.
                Level.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = v16 }, null, null, null);
            }
            else
            {
                // A failed read clears the cell instead of keeping the old text, so a file without
                // this entry never shows a value left from the previous scene.
                Level.Content = "";

            }

            // Same pattern as Level, for the entry at 0x8C.
            short in_st = 0;
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 0x8C, ref in_st) >= 0)
            {
                ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                Limiter.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = in_st }, null, null, null);
            }
            else
            {
                Limiter.Content = "";

            }

            // One variable serves the remaining seven reads and is reset to 0 before each one, so
            // a failed read cannot leave the previous value in it. Any value written is shown only
            // when the read also reports success.
            short s16;
            s16 = 0;
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 0x8D, ref s16) >= 0)
            {
                ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                WLimiter.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = s16 }, null, null, null);
            }
            else
            {
                WLimiter.Content = "";

            }

            // The entry at 0x8E goes to BLimiter.
            s16 = 0;
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 0x8E, ref s16) >= 0)
            {
                ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                BLimiter.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = s16 }, null, null, null);
            }
            else
            {
                BLimiter.Content = "";

            }

            s16 = 0;
            // The entry at 0xDC goes to Crispening.
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 0xDC, ref s16) >= 0)
            {
                ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                Crispening.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = s16 }, null, null, null);
            }
            else
            {
                Crispening.Content = "";

            }

            s16 = 0;
            // The reads do not follow the address order: 0xDF fills HFreq and 0xDE fills HVRatio
            // below.
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 0xDF, ref s16) >= 0)
            {
                ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                HFreq.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = s16 }, null, null, null);
            }
            else
            {
                HFreq.Content = "";

            }

            s16 = 0;
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 0xDE, ref s16) >= 0)
            {
                ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                HVRatio.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = s16 }, null, null, null);
            }
            else
            {
                HVRatio.Content = "";

            }

            s16 = 0;
            // The entry at 0xE0 goes to LevelDep.
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 0xE0, ref s16) >= 0)
            {
                ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                LevelDep.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = s16 }, null, null, null);
            }
            else
            {
                LevelDep.Content = "";

            }

            s16 = 0;
            // The entry at 0xB0 goes to Comb. This is the only analog address below 0x8C among the
            // nine.
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 0xB0, ref s16) >= 0)
            {
                ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                Comb.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = s16 }, null, null, null);
            }
            else
            {
                Comb.Content = "";

            }

            // Always true. Every failure is shown as a blank cell rather than reported to the
            // caller.
            return true;
        }

        // ミニシーンデータの外部アウトプット
        public SceneDataCB Export()
        {
            // Stays null unless all three conditions hold, so the caller receives null for a panel
            // with no file, a hidden panel or an unselected panel.
            SceneDataCB exp_data = null;
            if (m_scnFile != null && Visible == true && Select == true)
            {
                // Builds a fresh SceneDataCB from the current file contents. Entries that cannot
                // be read are left out, so the result can hold anywhere from zero to ten entries.
                SetSceneData(ref exp_data);
            }
            return exp_data;
        }

        // ミニシーンデータの外部からインポート
        public bool Import(SceneDataCB cb_data, ref SceneDataCB undo_data)
        {
            // シーンファイル未読み込みの場合は何もしない
            if (m_scnFile == null)
            {
                // Returning false before any other step means undo_data is left as the caller
                // passed it and IsDirty does not change.
                return false;
            }

            // IDが異なるものは処理しない
            if (cb_data.Id != PanelId)
            {
                // Data exported by a panel of another kind is rejected here, before any undo data
                // is built or state is changed.
                return false;
            }

            // アンドゥ用データ作成
            SetSceneData(ref undo_data);

            // 編集中状態設定（編集中->非編集中はここでは許可しない）
            IsDirty = (IsDirty) ? cb_data.IsDirty : true;

            // The two steps above have already captured the pre-import values in undo_data and
            // updated IsDirty. A clean panel always becomes dirty; a dirty panel takes
            // cb_data.IsDirty, and if that is false the setter resets every border. Each step
            // below that writes successfully sets this flag.
            bool isUpdate = false;

            bool bitData = false;
            // The incoming switch bit is read from cb_data with the masked group first and the
            // absolute group second, as in Show.
            if (cb_data.GetBitCommandData((byte)CommandGroups.CCU_SWITCH_WITH_MASK, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_02, 0x06, ref bitData) >= 0 ||
                    cb_data.GetBitCommandData((byte)CommandGroups.CCU_SWITCH_ABS, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_02, 0x06, ref bitData) >= 0)
            {
                // It is written to whichever group the local file accepts first, so a bit read
                // under one group may be stored under the other. If neither write succeeds, the
                // bit is dropped without any effect.
                if (m_scnFile.SetBitCommandData((byte)CommandGroups.CCU_SWITCH_WITH_MASK, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_02, 0x06, bitData) >= 0 ||
                    m_scnFile.SetBitCommandData((byte)CommandGroups.CCU_SWITCH_ABS, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_02, 0x06, bitData) >= 0)
                {
                    isUpdate = true;
                    // The border reflects IsDirty as it stands after the update above. For
                    // example, a clean panel that imports the bit becomes dirty and this cell gets
                    // the edited border.
                    SDDetailOff.BorderBrush = (IsDirty) ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
            }

            // For each analog entry, the write happens only if cb_data holds the address. An
            // address missing from the incoming data leaves the local value and its border
            // unchanged.
            short v16 = 0;
            if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 0xDB, ref v16) >= 0 &&
                m_scnFile.SetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 0xDB, v16) >= 0)
            {
                isUpdate = true;
                // Only cells that were actually written get a new border, so after a partial
                // import the edited highlight marks just the values that changed.
                Level.BorderBrush = (IsDirty) ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }

            short in_st = 0;
            if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 0x8C, ref in_st) >= 0 &&
                m_scnFile.SetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 0x8C, in_st) >= 0)
            {
                isUpdate = true;
                Limiter.BorderBrush = (IsDirty) ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }

            // One variable is shared by the remaining seven entries and reset before each one, as
            // in Show.
            short s16 = 0;
            if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 0x8D, ref s16) >= 0 &&
                m_scnFile.SetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 0x8D, s16) >= 0)
            {
                isUpdate = true;
                WLimiter.BorderBrush = (IsDirty) ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }

            s16 = 0;
            if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 0x8E, ref s16) >= 0 &&
                m_scnFile.SetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 0x8E, s16) >= 0)
            {
                isUpdate = true;
                BLimiter.BorderBrush = (IsDirty) ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }

            s16 = 0;
            if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 0xDC, ref s16) >= 0 &&
                m_scnFile.SetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 0xDC, s16) >= 0)
            {
                isUpdate = true;
                Crispening.BorderBrush = (IsDirty) ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }

            s16 = 0;
            if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 0xDF, ref s16) >= 0 &&
                m_scnFile.SetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 0xDF, s16) >= 0)
            {
                isUpdate = true;
                HFreq.BorderBrush = (IsDirty) ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }

            s16 = 0;
            if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 0xDE, ref s16) >= 0 &&
                m_scnFile.SetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 0xDE, s16) >= 0)
            {
                isUpdate = true;
                HVRatio.BorderBrush = (IsDirty) ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }

            s16 = 0;
            if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 0xE0, ref s16) >= 0 &&
                m_scnFile.SetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 0xE0, s16) >= 0)
            {
                isUpdate = true;
                LevelDep.BorderBrush = (IsDirty) ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }

            s16 = 0;
            if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 0xB0, ref s16) >= 0 &&
                m_scnFile.SetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 0xB0, s16) >= 0)
            {
                isUpdate = true;
                Comb.BorderBrush = (IsDirty) ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }

            // コントロールパネル更新
            if (isUpdate)
            {
                // Re-reads every cell from the file so the displayed text reflects the newly
                // written values. When nothing was written, Show is skipped and the function
                // returns false, although undo_data and IsDirty have already been updated.
                Show();
            }
            return isUpdate;
        }

        // 参照パネル設定値との違いをチェック
        public void CheckVariant(IMiniScene ctrl)
        {
            // A null ctrl gives a null panel, and every cell then takes the default colours in the
            // else branches.
            MsuMiniSceneSDDetailControl panel = (MsuMiniSceneSDDetailControl)ctrl;
            // パネルが同一は同一配色
            if (panel != null && (panel == this))
            {
                // When the reference panel is this panel itself, each cell takes the
                // reference-scene colours. The three-way choice is repeated unchanged for each of
                // the ten cells below.
                SDDetailOff.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                SDDetailOff.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
            }
            // 異なる値の場合処理
            else if ((panel != null) && ((string)panel.SDDetailOff.Content != (string)SDDetailOff.Content))
            {
                // Both sides are cast to string, so != compares text, not object identity. For
                // example, "ON" here against "OFF" on the reference panel gets the variant colour,
                // and two blank cells count as equal.
                SDDetailOff.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                SDDetailOff.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }
            else
            {
                // Default colours cover equal text and a null reference panel.
                SDDetailOff.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                SDDetailOff.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }

            // パネルが同一は同一配色
            if (panel != null && (panel == this))
            {
                // Same three cases for Level. A cell gets the variant foreground only when its own
                // text differs from the matching cell on the reference panel.
                Level.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                Level.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
            }
            // 異なる値の場合処理
            else if ((panel != null) && ((string)panel.Level.Content != (string)Level.Content))
            {
                Level.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                Level.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }
            else
            {
                Level.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                Level.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }

            // パネルが同一は同一配色
            if (panel != null && (panel == this))
            {
                Limiter.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                Limiter.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
            }
            // 異なる値の場合処理
            else if ((panel != null) && ((string)panel.Limiter.Content != (string)Limiter.Content))
            {
                Limiter.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                Limiter.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }
            else
            {
                Limiter.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                Limiter.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }

            // パネルが同一は同一配色
            if (panel != null && (panel == this))
            {
                WLimiter.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                WLimiter.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
            }
            // 異なる値の場合処理
            else if ((panel != null) && ((string)panel.WLimiter.Content != (string)WLimiter.Content))
            {
                WLimiter.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                WLimiter.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }
            else
            {
                WLimiter.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                WLimiter.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }

            // パネルが同一は同一配色
            if (panel != null && (panel == this))
            {
                BLimiter.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                BLimiter.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
            }
            // 異なる値の場合処理
            else if ((panel != null) && ((string)panel.BLimiter.Content != (string)BLimiter.Content))
            {
                BLimiter.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                BLimiter.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }
            else
            {
                BLimiter.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                BLimiter.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }

            // パネルが同一は同一配色
            if (panel != null && (panel == this))
            {
                Crispening.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                Crispening.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
            }
            // 異なる値の場合処理
            else if ((panel != null) && ((string)panel.Crispening.Content != (string)Crispening.Content))
            {
                Crispening.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                Crispening.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }
            else
            {
                Crispening.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                Crispening.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }

            // パネルが同一は同一配色
            if (panel != null && (panel == this))
            {
                HFreq.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                HFreq.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
            }
            // 異なる値の場合処理
            else if ((panel != null) && ((string)panel.HFreq.Content != (string)HFreq.Content))
            {
                HFreq.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                HFreq.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }
            else
            {
                HFreq.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                HFreq.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }

            // パネルが同一は同一配色
            if (panel != null && (panel == this))
            {
                HVRatio.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                HVRatio.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
            }
            // 異なる値の場合処理
            else if ((panel != null) && ((string)panel.HVRatio.Content != (string)HVRatio.Content))
            {
                HVRatio.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                HVRatio.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }
            else
            {
                HVRatio.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                HVRatio.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }

            // パネルが同一は同一配色
            if (panel != null && (panel == this))
            {
                LevelDep.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                LevelDep.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
            }
            // 異なる値の場合処理
            else if ((panel != null) && ((string)panel.LevelDep.Content != (string)LevelDep.Content))
            {
                LevelDep.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                LevelDep.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }
            else
            {
                LevelDep.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                LevelDep.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }

            // パネルが同一は同一配色
            if (panel != null && (panel == this))
            {
                Comb.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                Comb.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
            }
            // 異なる値の場合処理
            else if ((panel != null) && ((string)panel.Comb.Content != (string)Comb.Content))
            {
                Comb.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                Comb.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }
            else
            {
                Comb.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                Comb.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }

            // パネルが同一は強調編集中色
            if (panel != null && (panel == this))
            {
                // The reference panel gets the edited border on all ten cells whatever their
                // content or its own IsDirty state.
                SDDetailOff.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                Level.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                Limiter.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                WLimiter.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                BLimiter.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                Crispening.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                HFreq.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                HVRatio.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                LevelDep.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                Comb.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
            }
            else if (IsDirty == true)
            {
                // On a dirty panel that is not the reference, only cells showing a value get the
                // edited border, and blank cells from failed reads get the normal one. This ties
                // the border rule to the blank-means-unknown convention set by Show.
                if (!string.IsNullOrEmpty((string)SDDetailOff.Content))
                {
                    SDDetailOff.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                }
                else
                {
                    SDDetailOff.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                if (!string.IsNullOrEmpty((string)Level.Content))
                {
                    Level.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                }
                else
                {
                    Level.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                if (!string.IsNullOrEmpty((string)Limiter.Content))
                {
                    Limiter.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                }
                else
                {
                    Limiter.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                if (!string.IsNullOrEmpty((string)WLimiter.Content))
                {
                    WLimiter.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                }
                else
                {
                    WLimiter.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                if (!string.IsNullOrEmpty((string)BLimiter.Content))
                {
                    BLimiter.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                }
                else
                {
                    BLimiter.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                if (!string.IsNullOrEmpty((string)Crispening.Content))
                {
                    Crispening.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                }
                else
                {
                    Crispening.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                if (!string.IsNullOrEmpty((string)HFreq.Content))
                {
                    HFreq.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                }
                else
                {
                    HFreq.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                if (!string.IsNullOrEmpty((string)HVRatio.Content))
                {
                    HVRatio.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                }
                else
                {
                    HVRatio.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                if (!string.IsNullOrEmpty((string)LevelDep.Content))
                {
                    LevelDep.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                }
                else
                {
                    LevelDep.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                if (!string.IsNullOrEmpty((string)Comb.Content))
                {
                    Comb.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                }
                else
                {
                    Comb.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
            }
            else
            {
                // A clean panel that is not the reference gets normal borders on every cell, which
                // clears any edited highlight left by Import.
                SDDetailOff.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                Level.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                Limiter.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                WLimiter.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                BLimiter.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                Crispening.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                HFreq.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                HVRatio.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                LevelDep.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                Comb.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }
        }

        #region 内部関数

        // シーンデータ設定
        // (引数のシーンデータを作成する）
        private void SetSceneData(ref SceneDataCB cb_data)
        {
            // Entries are collected in the same order as the cells in Show: the switch first, then
            // the nine analog addresses. An entry the file cannot return is left out and the rest
            // keep their order.
            List<SceneData> exp_data = new List<SceneData>();
            // One variable receives every lookup result in turn. Each success is wrapped in a new
            // SceneData before the next lookup writes to the variable again.
            SceneData data = null;

            // The switch entry is the whole command at the SD function address, taken from the
            // masked group or else from the absolute group. The bit mask is not applied here, so
            // the full stored command is exported, not only the bit Show displays.
            if (m_scnFile.GetCommandData((byte)CommandGroups.CCU_SWITCH_WITH_MASK, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_02, ref data) >= 0 ||
                m_scnFile.GetCommandData((byte)CommandGroups.CCU_SWITCH_ABS, (byte)CCU_SW_Address.CCU_SW_SD_FUNCTION_02, ref data) >= 0)
            {
                // Callers check m_scnFile before calling, and this method depends on that because
                // it dereferences the file with no null test.
                exp_data.Add(new SceneData(data));
            }

            // Each analog entry is the stored command at its address. Import reads these back
            // through GetAnCommandData on the receiving panel.
            if (m_scnFile.GetCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 0xDB, ref data) >= 0)
            {
                exp_data.Add(new SceneData(data));
            }

            if (m_scnFile.GetCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 0x8C, ref data) >= 0)
            {
                exp_data.Add(new SceneData(data));
            }

            if (m_scnFile.GetCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 0x8D, ref data) >= 0)
            {
                exp_data.Add(new SceneData(data));
            }

            if (m_scnFile.GetCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 0x8E, ref data) >= 0)
            {
                exp_data.Add(new SceneData(data));
            }

            if (m_scnFile.GetCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 0xDC, ref data) >= 0)
            {
                exp_data.Add(new SceneData(data));
            }

            if (m_scnFile.GetCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 0xDF, ref data) >= 0)
            {
                exp_data.Add(new SceneData(data));
            }

            if (m_scnFile.GetCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 0xDE, ref data) >= 0)
            {
                exp_data.Add(new SceneData(data));
            }

            if (m_scnFile.GetCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 0xE0, ref data) >= 0)
            {
                exp_data.Add(new SceneData(data));
            }

            if (m_scnFile.GetCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 0xB0, ref data) >= 0)
            {
                exp_data.Add(new SceneData(data));
            }


            // Overwrites whatever cb_data referred to. Both Export's result and Import's undo_data
            // come from here.
            cb_data = new SceneDataCB(PanelId, exp_data.ToArray());
            // Copying the dirty flag lets a later Import of this data, for example an undo,
            // restore the dirty state through the IsDirty line there.
            cb_data.IsDirty = IsDirty;
        }
        #endregion // 内部関数

        #endregion // IMiniScene関数

        #region プライベート関数

        // クリックを通知する
        private void FireClicked(bool shift, bool ctrl)
        {
            if (m_clicked != null)
            {
                // The sender is always this control, with the modifier state read by the caller,
                // so the owner can tell which panel was clicked and how.
                m_clicked(this, shift, ctrl);
            }
        }

        // ドラッグを通知する
        private void FireDraged()
        {
            if (m_draged != null)
            {
                // Fired at most once per press, because the move handler clears DragStarted before
                // calling this.
                m_draged(this);
            }
        }

        // ドロップを通知する
        private void FireDroped(IDataObject data)
        {
            if (m_droped != null)
            {
                // The data object is passed on unfiltered; the format check in the drag-over
                // handler is the only gate before a drop reaches the owner.
                m_droped(this, data);
            }
        }

        #endregion // プライベート関数

        #region イベントハンドラ

        // ドラッグ開始位置
        private Point DragStartPos
        {
            set;
            get;
        }


        // ドラッグ開始時点で自身を選択したか
        private bool DragStartSelected
        {
            set;
            get;
        }


        // ドラッグ開始を覚える
        private bool DragStarted
        {
            set;
            get;
        }


        // マウスの左ボタンが押された時の処理
        private void UserControl_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Every left press arms a possible drag and records the start point, in this control's
            // coordinates, that the move handler measures from.
            DragStarted = true;
            DragStartPos = e.GetPosition(this);

            // Reset on each press so a previous press cannot suppress this click on release.
            DragStartSelected = false;

            // A press on an unselected panel reports the click at once, so it becomes selected
            // before any drag starts. A press on an already selected panel reports nothing yet,
            // and the release handler reports the click instead.
            if (Select == false)
            {
                bool isShift = (Keyboard.Modifiers & ModifierKeys.Shift) != 0;
                bool isCtrl = (Keyboard.Modifiers & ModifierKeys.Control) != 0;

                FireClicked(isShift, isCtrl);

                // Set to true here, so the release handler skips its click and a single press on
                // an unselected panel yields exactly one click.
                DragStartSelected = true;
            }

            // Marking the preview event handled stops the matching bubbling mouse-down from
            // reaching handlers that ignore handled events, including child controls inside the
            // panel.
            e.Handled = true;
        }


        // マウスの左ボタンが離された時の処理
        private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Runs only for a press that started on an already selected panel, so that panel's
            // click is reported on release with the modifier keys held at release time.
            if (DragStartSelected == false)
            {
                bool isShift = (Keyboard.Modifiers & ModifierKeys.Shift) != 0;
                bool isCtrl = (Keyboard.Modifiers & ModifierKeys.Control) != 0;

                FireClicked(isShift, isCtrl);

                e.Handled = true;
            }
        }


        // マウスの移動があった時の処理
        private void UserControl_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            // The left-button check keeps DragStarted, which stays true after a release without
            // movement, from starting a drag on a later move with no button held.
            if (DragStarted == true && (e.LeftButton == MouseButtonState.Pressed))
            {
                Point currentPos = e.GetPosition(this);

                // A drag begins once the pointer moves further than the system drag threshold on
                // either axis. For example, with a horizontal threshold of 4, a move from X 10 to
                // 15 (difference 5) starts it, while a move to 14 (difference 4) does not.
                if (Math.Abs(currentPos.X - DragStartPos.X) > SystemParameters.MinimumHorizontalDragDistance ||
                    Math.Abs(currentPos.Y - DragStartPos.Y) > SystemParameters.MinimumVerticalDragDistance)
                {
                    // Cleared before notifying the owner so that further moves during the same
                    // press do not fire the drag again.
                    DragStarted = false;
                    FireDraged();
                    e.Handled = true;
                }
            }
        }


        // ドラッグのオーバ時
        private void UserControl_PreviewDragOver(object sender, DragEventArgs e)
        {
            IDataObject data = e.Data;
            // Looks up the registered clipboard format for this name. Only its Name is used, as
            // the key for GetDataPresent.
            DataFormat sceneFormat = DataFormats.GetDataFormat("PC-MSU SceneData");

            // Only data carrying the scene format is shown as a copy target. Any other data shows
            // the no-drop cursor, and both cases are marked handled so the outcome is decided
            // here.
            if (data != null && data.GetDataPresent(sceneFormat.Name))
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


        // ドロップされた時
        private void UserControl_PreviewDrop(object sender, DragEventArgs e)
        {
            IDataObject data = e.Data;

            // The drop is forwarded even when the data lacks the scene format. Checking it is left
            // to the drop callback.
            FireDroped(data);

            e.Handled = true;
        }


        #endregion // イベントハンドラ
    }
}
