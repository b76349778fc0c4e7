/*
 * Shows the matrix settings of one scene as a grid of labels, and copies and pastes them. A shared
 * SceneFile comes in through Scene, whose setter calls Show. Show reads each switch bit, switch
 * byte and analog value and writes it as text into its label, or writes an empty string when the
 * scene lacks it. Export and Import move the same set of records through a SceneDataCB. Export
 * snapshots them via SetSceneData only while the panel is visible and selected; Import first
 * snapshots the current values as undo data, then copies each record it finds into the scene,
 * marks that cell's border and redraws. CheckVariant recolours every cell by comparing its text
 * with the same cell of another panel, and the mouse and drag-drop handlers turn pointer input
 * into the click, drag and drop callbacks registered by the owner.
 */
using Telririx.Common.CameraFile;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MiniSceneIF;
using Telririx.Common.MsuConverter;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Telririx.Controls.MsuMiniSceneMatrix
{
    /// <summary>
    /// MsuMiniSceneMatrixControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuMiniSceneMatrixControl : UserControl, IMiniScene
    {
        /// <summary>
        /// Click handler. SetClickCallback replaces it by plain assignment, so only the last
        /// registered handler runs, and FireClicked skips the call while it is null.
        /// </summary>
        private event ClickDelegate m_clicked = null;
        /// <summary>
        /// Drag handler, run at most once per left-button press when the pointer moves past the
        /// system drag threshold. It is replaced by SetDragCallback and invoked from FireDraged.
        /// </summary>
        private event DragDelegate m_draged = null;
        /// <summary>
        /// Drop handler that receives the raw IDataObject of every drop on this control. It is
        /// replaced by SetDropCallback and invoked from FireDroped.
        /// </summary>
        private event DropDelegate m_droped = null;
        /// <summary>
        /// Scene shared with the caller: Show and SetSceneData read it and Import writes into it,
        /// so a paste changes the caller's object as well. While it is null, Show blanks every
        /// cell, Export returns null and Import returns false. SetSceneData dereferences it without
        /// a check, so it is only reached after those tests.
        /// </summary>
        SceneFile m_scnFile = null;     // ミニシーンの液晶設定(共有ポインタ)
        /// <summary>
        /// Backs Select. Export requires it to be true, the mouse-down handler reads it to decide
        /// whether the click fires on press or on release, and its setter swaps the outer border
        /// brush.
        /// </summary>
        bool m_select = false;          // 選択フラグ
        /// <summary>
        /// Backs IsDirty. While true, Import and CheckVariant draw the brushSceneComp border around
        /// copied or filled cells; setting it to false resets every cell border to the normal
        /// brush.
        /// </summary>
        bool m_dirty = false;           // 変更フラグ
        /// <summary>
        /// Only read back through SceneNo. No range check is applied; it starts at -1 until the
        /// owner assigns a number.
        /// </summary>
        private int m_sceneNo = -1;     // シーン番号
        /// <summary>
        /// Set on every left-button press and cleared by the first move beyond the drag threshold,
        /// so FireDraged runs at most once per press.
        /// </summary>
        private bool DragStarted { get; set; }
        /// <summary>
        /// Press position relative to this control, used as the origin for the drag-distance test
        /// in the mouse-move handler.
        /// </summary>
        private Point DragStartPos { get; set; }
        /// <summary>
        /// True when the press itself already fired the click because the panel was unselected. The
        /// button-up handler then skips its own click, so one press never produces two clicks.
        /// </summary>
        private bool DragStartSelected { get; set; }

        public MsuMiniSceneMatrixControl()
        {
            // InitializeComponent creates the named labels and the outer border, which Select,
            // IsDirty, Show and CheckVariant all assign into; none of them may run before it.
            InitializeComponent();
        }

        /// <summary>
        /// パネルID
        /// </summary>
        public MiniSceneId PanelId { get { return MiniSceneId.PI_SCENE_MATRIX; } }
        /// <summary>
        /// シーン番号
        /// </summary>
        public int SceneNo { get { return m_sceneNo; } set { m_sceneNo = value; } }
        /// <summary>
        /// コントロール表示フラグ
        /// </summary>
        public bool Visible
        {
            // Only Visibility.Visible reads as true. Hidden and Collapsed both read as false, and
            // either one makes Export skip this panel.
            get
            {
                return (Visibility == Visibility.Visible);
            }
            set
            {
                if (value)
                {
                    Visibility = Visibility.Visible;
                }
                else
                {
                    // Collapsed rather than Hidden, so a hidden panel also gives up its layout
                    // space; setting true always restores Visible.
                    Visibility = Visibility.Collapsed;
                }
            }
        }
        /// <summary>
        /// コントロールの持つシーンドキュメントポインタを設定するプロパティ
        /// </summary>
        public SceneFile Scene
        {
            get
            {
                return m_scnFile;
            }
            set
            {
                // The field is stored before Show runs, because Show reads it. Assigning null
                // therefore blanks every cell.
                m_scnFile = value;
                // The redraw runs on every assignment, including a second assignment of the same
                // object, which re-reads every value from it.
                Show();
            }
        }
        /// <summary>
        /// 選択フラグ
        /// </summary>
        public Boolean Select
        {
            get
            {
                return m_select;
            }
            set
            {
                // The flag is stored before the brush lookup. FindResource throws when the key is
                // missing from the application resources, and the cast throws when the resource is
                // not a SolidColorBrush; in either case the flag has already changed.
                m_select = value;
                if (m_select)
                {
                    // 選択シーンの枠
                    border.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneSelect");
                }
                else
                {
                    // A null brush removes the outer selection border entirely. The cell borders
                    // are handled differently: they are reset to the normal background brush, not
                    // to null.
                    border.BorderBrush = null;
                }
            }
        }
        /// <summary>
        /// 編集フラグ
        /// </summary>
        public Boolean IsDirty
        {
            get
            {
                return m_dirty;
            }
            set
            {
                // Only the false case touches the UI; setting true changes no brush, because the
                // comp borders are drawn per cell by Import and CheckVariant.
                m_dirty = value;
                // Clearing the flag resets all 43 cell borders to brushSceneNormalCellBg. These
                // are the eleven fixed cells from MatrixOff to MultiMatrix and the 32 Hue and
                // Saturation cells, so every edit mark disappears at once.
                if (!m_dirty)
                {
                    // 個別編集の枠
                    MatrixOff.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    // Each line repeats the resource lookup, so a missing key stops the loop
                    // part-way and leaves earlier borders reset and later ones unchanged.
                    PresetMatrix.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    PresetMatrixType.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    UserMatrix.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    RG.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    GB.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    BR.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    RB.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    GR.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    BG.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    MultiMatrix.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Hue1.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Saturation1.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Hue2.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Saturation2.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Hue3.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Saturation3.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Hue4.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Saturation4.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Hue5.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Saturation5.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Hue6.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Saturation6.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Hue7.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Saturation7.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Hue8.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Saturation8.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Hue9.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Saturation9.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Hue10.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Saturation10.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Hue11.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Saturation11.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Hue12.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Saturation12.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Hue13.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Saturation13.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Hue14.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Saturation14.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Hue15.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Saturation15.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Hue16.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Saturation16.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
            }
        }
        /// <summary>
        /// クリックされたときに呼ばれるコールバック関数を設定する
        /// </summary>
        /// <param name="Clicked">コールバック関数</param>
        public void SetClickCallback(ClickDelegate Clicked)
        {
            // Assignment rather than +=, so a second registration replaces the first; passing null
            // switches click notification off.
            m_clicked = Clicked;
        }
        /// <summary>
        /// ドラッグされたときに呼ばれるコールバック関数を設定する
        /// </summary>
        /// <param name="Draged">コールバック関数</param>
        public void SetDragCallback(DragDelegate Draged)
        {
            // Replaces any earlier drag handler; passing null means a drag gesture is detected but
            // nothing is notified.
            m_draged = Draged;
        }
        /// <summary>
        /// ドロップされたときに呼ばれるコールバック関数を設定する
        /// </summary>
        /// <param name="Droped">コールバック関数</param>
        public void SetDropCallback(DropDelegate Droped)
        {
            // Replaces any earlier drop handler. With null, drops are still marked handled by
            // PreviewDrop but reach no one.
            m_droped = Droped;
        }
        /// <summary>
        /// 液晶設定データをコントロールに表示する
        /// </summary>
        public Boolean Show()
        {
            // マトリクス演算
            bool onoff = false;
            // Every on/off cell follows the same rule. The masked switch group is asked first, and
            // the absolute group only when the masked read returns a negative result; zero or more
            // counts as found. Here the value is bit 4 of the FUNCTION_03 record. The null test on
            // m_scnFile comes first, so with no scene the whole condition is false and the cell is
            // blanked without touching the scene.
            if ((m_scnFile != null && (m_scnFile.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, 4, ref onoff) >= 0
                                    || m_scnFile.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, 4, ref onoff) >= 0)))
            {
                // The text is exactly ON or OFF. CheckVariant compares these strings between
                // panels, so rewording them changes which cells are flagged as different.
                if (onoff)
                {
                    MatrixOff.Content = "ON";
                }
                else
                {
                    // A record that exists with the bit cleared shows OFF, which is distinct from
                    // the empty text used for a missing record.
                    MatrixOff.Content = "OFF";
                }
            }
            else
            {
                // Empty text marks a value the scene does not hold. CheckVariant treats an empty
                // cell as different from one showing ON or OFF, and when the panel is dirty it
                // gives an empty cell the normal border instead of the comp border.
                MatrixOff.Content = "";
            }

            // プリセットマトリクス
            onoff = false;
            // Bit 4 of the FUNCTION_02 record, read with the same masked-then-absolute order. The
            // user matrix cell below uses bit 5 of this same record.
            if ((m_scnFile != null && (m_scnFile.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 4, ref onoff) >= 0
                                    || m_scnFile.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 4, ref onoff) >= 0)))
            {
                if (onoff)
                {
                    PresetMatrix.Content = "ON";
                }
                else
                {
                    // OFF here means the record was found in one of the two groups with bit 4
                    // clear.
                    PresetMatrix.Content = "OFF";
                }
            }
            else
            {
                // Blank when neither switch group holds FUNCTION_02 or when no scene is set.
                PresetMatrix.Content = "";
            }

            // プリセットタイプ
            byte valueLower = 0;
            // Both bytes are fetched because the call returns them together; only the lower byte
            // is passed to the converter, and the upper byte is not shown.
            byte valueUpper = 0;
            // The PRESET_MATRIX switch record, again trying the masked group before the absolute
            // one.
            if (m_scnFile != null && (m_scnFile.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_PRESET_MATRIX, ref valueLower, ref valueUpper) >= 0 ||
                                      m_scnFile.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_PRESET_MATRIX, ref valueLower, ref valueUpper) >= 0))
            {
                // The converter is created and called directly instead of through a binding, so
                // target type, parameter and culture are all passed as null. A new instance is
                // made for each cell that needs one.
                ByteToPresetMatrixConverter matrixConvert = new ByteToPresetMatrixConverter();
                // The lower byte is wrapped in a CnaByteValue marked valid, and the converter's
                // result is cast to string. A non-string result would throw at this cast.
                PresetMatrixType.Content = (string)matrixConvert.Convert(new CnaByteValue() { m_valid = true, m_value = valueLower }, null, null, null);
            }
            else
            {
                // No PRESET_MATRIX record in either switch group, so the type cell stays empty
                // even when the preset on/off cell above shows a value.
                PresetMatrixType.Content = "";
            }

            // ユーザーマトリクス
            onoff = false;
            // Bit 5 of FUNCTION_02, the same record as the preset matrix bit, so both cells appear
            // or blank together whenever that record is present or absent.
            if ((m_scnFile != null && (m_scnFile.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 5, ref onoff) >= 0
                                    || m_scnFile.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 5, ref onoff) >= 0)))
            {
                if (onoff)
                {
                    // ON and OFF strings match the other switch cells, which keeps CheckVariant's
                    // text comparison consistent across them.
                    UserMatrix.Content = "ON";
                }
                else
                {
                    UserMatrix.Content = "OFF";
                }
            }
            else
            {
                // Blank when FUNCTION_02 is missing, the same condition that blanks the preset
                // matrix cell.
                UserMatrix.Content = "";
            }

            // マトリクスRGデータ
            short shortValue = 0;
            // Matrix analog values come only from CHU_ANALOG_ABS, with no masked alternative.
            // shortValue is shared by all the analog cells that follow and is never reset between
            // them; a failed read blanks the cell, so a stale value is never displayed.
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MATRIX_RG_G, ref shortValue) >= 0)
            {
                // The short value is wrapped in a CnaShortValue marked valid and formatted by the
                // converter; the returned string becomes the cell text.
                ShortToNormalPaintDataConverter normalPaintDataConvert = new ShortToNormalPaintDataConverter();
                RG.Content = (string)normalPaintDataConvert.Convert(new CnaShortValue() { m_valid = true, m_value = shortValue }, null, null, null);
            }
            else
            {
                // Blank when the scene has no MATRIX_RG_G value in the absolute analog group.
                RG.Content = "";
            }

            // マトリクスGBデータ
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MATRIX_GB_B, ref shortValue) >= 0)
            {
                // Same conversion as the RG cell, for the MATRIX_GB_B address.
                ShortToNormalPaintDataConverter normalPaintDataConvert = new ShortToNormalPaintDataConverter();
                GB.Content = (string)normalPaintDataConvert.Convert(new CnaShortValue() { m_valid = true, m_value = shortValue }, null, null, null);
            }
            else
            {
                // Blank when MATRIX_GB_B is absent. shortValue may still hold the RG value at this
                // point, but it is not shown.
                GB.Content = "";
            }

            // マトリクスBRデータ
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MATRIX_BR_R, ref shortValue) >= 0)
            {
                // MATRIX_BR_R, converted exactly like the two cells above.
                ShortToNormalPaintDataConverter normalPaintDataConvert = new ShortToNormalPaintDataConverter();
                BR.Content = (string)normalPaintDataConvert.Convert(new CnaShortValue() { m_valid = true, m_value = shortValue }, null, null, null);
            }
            else
            {
                BR.Content = "";
            }

            // マトリクスRBデータ
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MATRIX_RB_B, ref shortValue) >= 0)
            {
                // MATRIX_RB_B, read from the same absolute analog group with the same formatting.
                ShortToNormalPaintDataConverter normalPaintDataConvert = new ShortToNormalPaintDataConverter();
                RB.Content = (string)normalPaintDataConvert.Convert(new CnaShortValue() { m_valid = true, m_value = shortValue }, null, null, null);
            }
            else
            {
                RB.Content = "";
            }

            // マトリクスGRデータ
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MATRIX_GR_R, ref shortValue) >= 0)
            {
                // MATRIX_GR_R, formatted the same way so CheckVariant compares like with like.
                ShortToNormalPaintDataConverter normalPaintDataConvert = new ShortToNormalPaintDataConverter();
                GR.Content = (string)normalPaintDataConvert.Convert(new CnaShortValue() { m_valid = true, m_value = shortValue }, null, null, null);
            }
            else
            {
                GR.Content = "";
            }

            // マトリクスBGデータ
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MATRIX_BG_G, ref shortValue) >= 0)
            {
                // MATRIX_BG_G, the last of the six matrix analog cells.
                ShortToNormalPaintDataConverter normalPaintDataConvert = new ShortToNormalPaintDataConverter();
                BG.Content = (string)normalPaintDataConvert.Convert(new CnaShortValue() { m_valid = true, m_value = shortValue }, null, null, null);
            }
            else
            {
                BG.Content = "";
            }

            // マルチマトリクスの演算がONかどうか
            onoff = false;
            // Bit 6 of FUNCTION_03, the record that also supplies the bit 4 used by MatrixOff, so
            // both cells depend on the same switch record being present.
            if ((m_scnFile != null && (m_scnFile.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, 6, ref onoff) >= 0
                                    || m_scnFile.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, 6, ref onoff) >= 0)))
            {
                if (onoff)
                {
                    MultiMatrix.Content = "ON";
                }
                else
                {
                    MultiMatrix.Content = "OFF";
                }
            }
            else
            {
                // Empty only when FUNCTION_03 is missing from both switch groups, the same case
                // that blanks MatrixOff.
                MultiMatrix.Content = "";
            }

            //      マルチマトリクスの色(Hue1)
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_1_HUE, ref shortValue) >= 0)
            {
                // The 32 hue and saturation cells read the CHU_EXT_ANALOG_ABS group, one address
                // per entry from MULTI_MATRIX_1 to MULTI_MATRIX_16, and use the same short
                // converter as the matrix cells. The number in each label name matches the number
                // in its address.
                ShortToNormalPaintDataConverter normalPaintDataConvert = new ShortToNormalPaintDataConverter();
                Hue1.Content = (string)normalPaintDataConvert.Convert(new CnaShortValue() { m_valid = true, m_value = shortValue }, null, null, null);
            }
            else
            {
                // A missing entry blanks only this cell. Entries are read independently, so a
                // scene may show some of the 16 pairs and not others.
                Hue1.Content = "";
            }

            //　マルチマトリクスの色(Saturation1)
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_1_SAT, ref shortValue) >= 0)
            {
                ShortToNormalPaintDataConverter normalPaintDataConvert = new ShortToNormalPaintDataConverter();
                // The saturation read reuses shortValue, which still holds the hue value if this
                // read fails; the else branch blanks the cell, so that value never appears under
                // the wrong label.
                Saturation1.Content = (string)normalPaintDataConvert.Convert(new CnaShortValue() { m_valid = true, m_value = shortValue }, null, null, null);
            }
            else
            {
                Saturation1.Content = "";
            }

            //　マルチマトリクスの色(Hue2)
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_2_HUE, ref shortValue) >= 0)
            {
                ShortToNormalPaintDataConverter normalPaintDataConvert = new ShortToNormalPaintDataConverter();
                // Entry 2 hue, same group and converter; any cell added here also needs its own
                // block in Import, SetSceneData, CheckVariant and the IsDirty setter.
                Hue2.Content = (string)normalPaintDataConvert.Convert(new CnaShortValue() { m_valid = true, m_value = shortValue }, null, null, null);
            }
            else
            {
                Hue2.Content = "";
            }

            //　マルチマトリクスの色(Saturation2)
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_2_SAT, ref shortValue) >= 0)
            {
                ShortToNormalPaintDataConverter normalPaintDataConvert = new ShortToNormalPaintDataConverter();
                // Entry 2 saturation.
                Saturation2.Content = (string)normalPaintDataConvert.Convert(new CnaShortValue() { m_valid = true, m_value = shortValue }, null, null, null);
            }
            else
            {
                Saturation2.Content = "";
            }

            //　マルチマトリクスの色(Hue3)
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_3_HUE, ref shortValue) >= 0)
            {
                ShortToNormalPaintDataConverter normalPaintDataConvert = new ShortToNormalPaintDataConverter();
                // Entry 3 hue.
                Hue3.Content = (string)normalPaintDataConvert.Convert(new CnaShortValue() { m_valid = true, m_value = shortValue }, null, null, null);
            }
            else
            {
                Hue3.Content = "";
            }

            //　マルチマトリクスの色(Saturation3)
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_3_SAT, ref shortValue) >= 0)
            {
                ShortToNormalPaintDataConverter normalPaintDataConvert = new ShortToNormalPaintDataConverter();
                // Entry 3 saturation.
                Saturation3.Content = (string)normalPaintDataConvert.Convert(new CnaShortValue() { m_valid = true, m_value = shortValue }, null, null, null);
            }
            else
            {
                Saturation3.Content = "";
            }

            //　マルチマトリクスの色(Hue4)
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_4_HUE, ref shortValue) >= 0)
            {
                ShortToNormalPaintDataConverter normalPaintDataConvert = new ShortToNormalPaintDataConverter();
                // Entry 4 hue.
                Hue4.Content = (string)normalPaintDataConvert.Convert(new CnaShortValue() { m_valid = true, m_value = shortValue }, null, null, null);
            }
            else
            {
                Hue4.Content = "";
            }

            //　マルチマトリクスの色(Saturation4)
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_4_SAT, ref shortValue) >= 0)
            {
                ShortToNormalPaintDataConverter normalPaintDataConvert = new ShortToNormalPaintDataConverter();
                // Entry 4 saturation.
                Saturation4.Content = (string)normalPaintDataConvert.Convert(new CnaShortValue() { m_valid = true, m_value = shortValue }, null, null, null);
            }
            else
            {
                Saturation4.Content = "";
            }

            //　マルチマトリクスの色(Hue5)
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_5_HUE, ref shortValue) >= 0)
            {
                ShortToNormalPaintDataConverter normalPaintDataConvert = new ShortToNormalPaintDataConverter();
                // Entry 5 hue.
                Hue5.Content = (string)normalPaintDataConvert.Convert(new CnaShortValue() { m_valid = true, m_value = shortValue }, null, null, null);
            }
            else
            {
                Hue5.Content = "";
            }

            //　マルチマトリクスの色(Saturation5)
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_5_SAT, ref shortValue) >= 0)
            {
                ShortToNormalPaintDataConverter normalPaintDataConvert = new ShortToNormalPaintDataConverter();
                // Entry 5 saturation.
                Saturation5.Content = (string)normalPaintDataConvert.Convert(new CnaShortValue() { m_valid = true, m_value = shortValue }, null, null, null);
            }
            else
            {
                Saturation5.Content = "";
            }

            //　マルチマトリクスの色(Hue6)
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_6_HUE, ref shortValue) >= 0)
            {
                ShortToNormalPaintDataConverter normalPaintDataConvert = new ShortToNormalPaintDataConverter();
                // Entry 6 hue.
                Hue6.Content = (string)normalPaintDataConvert.Convert(new CnaShortValue() { m_valid = true, m_value = shortValue }, null, null, null);
            }
            else
            {
                Hue6.Content = "";
            }

            //　マルチマトリクスの色(Saturation6)
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_6_SAT, ref shortValue) >= 0)
            {
                ShortToNormalPaintDataConverter normalPaintDataConvert = new ShortToNormalPaintDataConverter();
                // Entry 6 saturation.
                Saturation6.Content = (string)normalPaintDataConvert.Convert(new CnaShortValue() { m_valid = true, m_value = shortValue }, null, null, null);
            }
            else
            {
                Saturation6.Content = "";
            }

            //　マルチマトリクスの色(Hue7)
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_7_HUE, ref shortValue) >= 0)
            {
                ShortToNormalPaintDataConverter normalPaintDataConvert = new ShortToNormalPaintDataConverter();
                // Entry 7 hue.
                Hue7.Content = (string)normalPaintDataConvert.Convert(new CnaShortValue() { m_valid = true, m_value = shortValue }, null, null, null);
            }
            else
            {
                Hue7.Content = "";
            }

            //　マルチマトリクスの色(Saturation7)
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_7_SAT, ref shortValue) >= 0)
            {
                ShortToNormalPaintDataConverter normalPaintDataConvert = new ShortToNormalPaintDataConverter();
                // Entry 7 saturation.
                Saturation7.Content = (string)normalPaintDataConvert.Convert(new CnaShortValue() { m_valid = true, m_value = shortValue }, null, null, null);
            }
            else
            {
                Saturation7.Content = "";
            }

            //　マルチマトリクスの色(Hue8)
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_8_HUE, ref shortValue) >= 0)
            {
                ShortToNormalPaintDataConverter normalPaintDataConvert = new ShortToNormalPaintDataConverter();
                // Entry 8 hue.
                Hue8.Content = (string)normalPaintDataConvert.Convert(new CnaShortValue() { m_valid = true, m_value = shortValue }, null, null, null);
            }
            else
            {
                Hue8.Content = "";
            }

            //　マルチマトリクスの色(Saturation8)
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_8_SAT, ref shortValue) >= 0)
            {
                ShortToNormalPaintDataConverter normalPaintDataConvert = new ShortToNormalPaintDataConverter();
                // Entry 8 saturation.
                Saturation8.Content = (string)normalPaintDataConvert.Convert(new CnaShortValue() { m_valid = true, m_value = shortValue }, null, null, null);
            }
            else
            {
                Saturation8.Content = "";
            }

            //　マルチマトリクスの色(Hue9)
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_9_HUE, ref shortValue) >= 0)
            {
                ShortToNormalPaintDataConverter normalPaintDataConvert = new ShortToNormalPaintDataConverter();
                // Entry 9 hue.
                Hue9.Content = (string)normalPaintDataConvert.Convert(new CnaShortValue() { m_valid = true, m_value = shortValue }, null, null, null);
            }
            else
            {
                Hue9.Content = "";
            }

            //　マルチマトリクスの色(Saturation9)
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_9_SAT, ref shortValue) >= 0)
            {
                ShortToNormalPaintDataConverter normalPaintDataConvert = new ShortToNormalPaintDataConverter();
                // Entry 9 saturation.
                Saturation9.Content = (string)normalPaintDataConvert.Convert(new CnaShortValue() { m_valid = true, m_value = shortValue }, null, null, null);
            }
            else
            {
                Saturation9.Content = "";
            }

            //　マルチマトリクスの色(Hue10)
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_10_HUE, ref shortValue) >= 0)
            {
                ShortToNormalPaintDataConverter normalPaintDataConvert = new ShortToNormalPaintDataConverter();
                // Entry 10 hue; from here on the address names carry two-digit numbers, matching
                // labels Hue10 to Hue16.
                Hue10.Content = (string)normalPaintDataConvert.Convert(new CnaShortValue() { m_valid = true, m_value = shortValue }, null, null, null);
            }
            else
            {
                Hue10.Content = "";
            }

            //　マルチマトリクスの色(Saturation10)
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_10_SAT, ref shortValue) >= 0)
            {
                ShortToNormalPaintDataConverter normalPaintDataConvert = new ShortToNormalPaintDataConverter();
                // Entry 10 saturation.
                Saturation10.Content = (string)normalPaintDataConvert.Convert(new CnaShortValue() { m_valid = true, m_value = shortValue }, null, null, null);
            }
            else
            {
                Saturation10.Content = "";
            }

            //　マルチマトリクスの色(Hue11)
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_11_HUE, ref shortValue) >= 0)
            {
                ShortToNormalPaintDataConverter normalPaintDataConvert = new ShortToNormalPaintDataConverter();
                // Entry 11 hue.
                Hue11.Content = (string)normalPaintDataConvert.Convert(new CnaShortValue() { m_valid = true, m_value = shortValue }, null, null, null);
            }
            else
            {
                Hue11.Content = "";
            }

            //　マルチマトリクスの色(Saturation11)
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_11_SAT, ref shortValue) >= 0)
            {
                ShortToNormalPaintDataConverter normalPaintDataConvert = new ShortToNormalPaintDataConverter();
                // Entry 11 saturation.
                Saturation11.Content = (string)normalPaintDataConvert.Convert(new CnaShortValue() { m_valid = true, m_value = shortValue }, null, null, null);
            }
            else
            {
                Saturation11.Content = "";
            }

            //　マルチマトリクスの色(Hue12)
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_12_HUE, ref shortValue) >= 0)
            {
                ShortToNormalPaintDataConverter normalPaintDataConvert = new ShortToNormalPaintDataConverter();
                // Entry 12 hue.
                Hue12.Content = (string)normalPaintDataConvert.Convert(new CnaShortValue() { m_valid = true, m_value = shortValue }, null, null, null);
            }
            else
            {
                Hue12.Content = "";
            }

            //　マルチマトリクスの色(Saturation12)
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_12_SAT, ref shortValue) >= 0)
            {
                ShortToNormalPaintDataConverter normalPaintDataConvert = new ShortToNormalPaintDataConverter();
                // Entry 12 saturation.
                Saturation12.Content = (string)normalPaintDataConvert.Convert(new CnaShortValue() { m_valid = true, m_value = shortValue }, null, null, null);
            }
            else
            {
                Saturation12.Content = "";
            }

            //　マルチマトリクスの色(Hue13)
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_13_HUE, ref shortValue) >= 0)
            {
                ShortToNormalPaintDataConverter normalPaintDataConvert = new ShortToNormalPaintDataConverter();
                // Entry 13 hue.
                Hue13.Content = (string)normalPaintDataConvert.Convert(new CnaShortValue() { m_valid = true, m_value = shortValue }, null, null, null);
            }
            else
            {
                Hue13.Content = "";
            }

            //　マルチマトリクスの色(Saturation13)
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_13_SAT, ref shortValue) >= 0)
            {
                ShortToNormalPaintDataConverter normalPaintDataConvert = new ShortToNormalPaintDataConverter();
                // Entry 13 saturation.
                Saturation13.Content = (string)normalPaintDataConvert.Convert(new CnaShortValue() { m_valid = true, m_value = shortValue }, null, null, null);
            }
            else
            {
                Saturation13.Content = "";
            }

            //　マルチマトリクスの色(Hue14)
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_14_HUE, ref shortValue) >= 0)
            {
                ShortToNormalPaintDataConverter normalPaintDataConvert = new ShortToNormalPaintDataConverter();
                // Entry 14 hue.
                Hue14.Content = (string)normalPaintDataConvert.Convert(new CnaShortValue() { m_valid = true, m_value = shortValue }, null, null, null);
            }
            else
            {
                Hue14.Content = "";
            }

            //　マルチマトリクスの色(Saturation14)
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_14_SAT, ref shortValue) >= 0)
            {
                ShortToNormalPaintDataConverter normalPaintDataConvert = new ShortToNormalPaintDataConverter();
                // Entry 14 saturation.
                Saturation14.Content = (string)normalPaintDataConvert.Convert(new CnaShortValue() { m_valid = true, m_value = shortValue }, null, null, null);
            }
            else
            {
                Saturation14.Content = "";
            }

            //　マルチマトリクスの色(Hue15)
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_15_HUE, ref shortValue) >= 0)
            {
                ShortToNormalPaintDataConverter normalPaintDataConvert = new ShortToNormalPaintDataConverter();
                // Entry 15 hue.
                Hue15.Content = (string)normalPaintDataConvert.Convert(new CnaShortValue() { m_valid = true, m_value = shortValue }, null, null, null);
            }
            else
            {
                Hue15.Content = "";
            }

            //　マルチマトリクスの色(Saturation15)
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_15_SAT, ref shortValue) >= 0)
            {
                ShortToNormalPaintDataConverter normalPaintDataConvert = new ShortToNormalPaintDataConverter();
                // Entry 15 saturation.
                Saturation15.Content = (string)normalPaintDataConvert.Convert(new CnaShortValue() { m_valid = true, m_value = shortValue }, null, null, null);
            }
            else
            {
                Saturation15.Content = "";
            }

            //　マルチマトリクスの色(Hue16)
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_16_HUE, ref shortValue) >= 0)
            {
                ShortToNormalPaintDataConverter normalPaintDataConvert = new ShortToNormalPaintDataConverter();
                // Entry 16 hue, the last hue address read.
                Hue16.Content = (string)normalPaintDataConvert.Convert(new CnaShortValue() { m_valid = true, m_value = shortValue }, null, null, null);
            }
            else
            {
                Hue16.Content = "";
            }

            //　マルチマトリクスの色(Saturation16)
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_16_SAT, ref shortValue) >= 0)
            {
                ShortToNormalPaintDataConverter normalPaintDataConvert = new ShortToNormalPaintDataConverter();
                // Entry 16 saturation, the last cell written before the method returns.
                Saturation16.Content = (string)normalPaintDataConvert.Convert(new CnaShortValue() { m_valid = true, m_value = shortValue }, null, null, null);
            }
            else
            {
                Saturation16.Content = "";
            }
            // Returns true in every case, whether or not a scene is set and whether or not any
            // value was found, so the result cannot signal an empty scene.
            return true;
        }
        /// <summary>
        /// 選択されているときにシーンデータを取り出す
        /// </summary>
        public SceneDataCB Export()
        {
            // Stays null unless all three conditions below hold, so a hidden or unselected panel
            // contributes nothing to a copy.
            SceneDataCB cb_data = null;

            // Visible reads the current Visibility, so a Hidden panel is excluded just like a
            // Collapsed one. The null test also guards SetSceneData, which dereferences m_scnFile.
            if ((m_scnFile != null) && Visible && Select)
            {
                // SetSceneData replaces cb_data with a new SceneDataCB carrying PanelId, the
                // collected records and the current IsDirty flag.
                SetSceneData(ref cb_data);
            }
            return cb_data;
        }
        /// <summary>
        /// Pastes cb_data into the scene and returns true when at least one value was copied. When
        /// no scene is set, or cb_data carries another PanelId, it returns false with nothing
        /// changed and undo_data left as passed in. cb_data must not be null, since its Id is read
        /// without a check.
        /// </summary>
        public Boolean Import(SceneDataCB cb_data, ref SceneDataCB undo_data)
        {
            if (m_scnFile == null)
                return false;

            // Data from a panel with another PanelId is refused before any undo snapshot or write,
            // so pasting it here has no effect.
            if (cb_data.Id != PanelId)
                return false;

            {   // UNDO情報取得
                // The undo snapshot is taken before any write, so it holds the scene's values as
                // they were. It is produced even if no value ends up being copied.
                SetSceneData(ref undo_data);
            }

            // A clean panel becomes dirty; an already dirty panel takes the pasted data's flag.
            // Example: a clean panel with any paste gives true. A dirty panel with a paste of
            // clean data gives false, so the setter resets every border first and each copied cell
            // below then gets the normal brush.
            IsDirty = IsDirty ? cb_data.IsDirty : true;     // 個別編集の枠
            // Set by every block whose read and write both succeed. It decides both the redraw and
            // the return value.
            bool dirtyFlag = false;         // いずれかのデータ変更が行われた場合にTrue

            // マトリクス演算
            bool matrixCalcOnOff = false;
            // The value is read from cb_data's masked group, falling back to its absolute group,
            // and then written into the scene's masked group, falling back to its absolute group.
            // Example: cb_data has only an absolute FUNCTION_03 record with bit 4 set and the
            // scene has only a masked one. The masked read fails, the absolute read gives true,
            // and the masked write stores true.
            if ((cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, 4, ref matrixCalcOnOff) >= 0
                || cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, 4, ref matrixCalcOnOff) >= 0)
                && (m_scnFile.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, 4, matrixCalcOnOff) >= 0
                    || m_scnFile.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, 4, matrixCalcOnOff) >= 0))
            {
                // The border follows the IsDirty value fixed above: brushSceneComp when the panel
                // is dirty, the normal cell brush otherwise. Cells whose value was not copied keep
                // whatever border they had.
                MatrixOff.BorderBrush = IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                dirtyFlag = true;
            }

            // プリセットマトリクス
            bool matrixPresetOnOff = false;
            // Bit 4 of FUNCTION_02, copied with the same read and write fallbacks as the matrix
            // on/off bit.
            if ((cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 4, ref matrixPresetOnOff) >= 0
                || cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 4, ref matrixPresetOnOff) >= 0)
                && (m_scnFile.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 4, matrixPresetOnOff) >= 0
                    || m_scnFile.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 4, matrixPresetOnOff) >= 0))
            {
                PresetMatrix.BorderBrush = IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                dirtyFlag = true;
            }

            // プリセットマトリクスタイプ
            byte matrixPresetTypeLower = 0;
            byte matrixPresetTypeUpper = 0;
            // Both bytes are read and written together, so the upper byte travels with the preset
            // type even though Show displays only the lower one.
            if ((cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_PRESET_MATRIX, ref matrixPresetTypeLower, ref matrixPresetTypeUpper) >= 0
                || cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_PRESET_MATRIX, ref matrixPresetTypeLower, ref matrixPresetTypeUpper) >= 0)
                && (m_scnFile.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_PRESET_MATRIX, matrixPresetTypeLower, matrixPresetTypeUpper) >= 0
                    || m_scnFile.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_PRESET_MATRIX, matrixPresetTypeLower, matrixPresetTypeUpper) >= 0))
            {
                // Marked only when both the read and the write succeeded. A scene with no
                // PRESET_MATRIX record in either group leaves this cell unmarked.
                PresetMatrixType.BorderBrush = IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                dirtyFlag = true;
            }

            // マトリクスユーザー
            bool matrixUserOnOff = false;
            // Bit 5 of FUNCTION_02, copied separately from the bit 4 copy of the same record
            // above.
            if ((cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 5, ref matrixUserOnOff) >= 0
                || cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 5, ref matrixUserOnOff) >= 0)
                && (m_scnFile.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 5, matrixUserOnOff) >= 0
                    || m_scnFile.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, 5, matrixUserOnOff) >= 0))
            {
                UserMatrix.BorderBrush = IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                dirtyFlag = true;
            }

            // マトリクスRGデータ
            short matrixRGdata = 0;
            // Analog cells use only the absolute analog group on both sides. A value missing from
            // cb_data, or one the scene does not accept, leaves the scene value and the cell
            // border unchanged.
            if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MATRIX_RG_G, ref matrixRGdata) >= 0
                && m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MATRIX_RG_G, matrixRGdata) >= 0)
            {
                RG.BorderBrush = IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                dirtyFlag = true;
            }

            // マトリクスGBデータ
            short matrixGBdata = 0;
            // MATRIX_GB_B copied like RG; each matrix value has its own local, so no value is
            // reused between these blocks.
            if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MATRIX_GB_B, ref matrixGBdata) >= 0
                && m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MATRIX_GB_B, matrixGBdata) >= 0)
            {
                GB.BorderBrush = IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                dirtyFlag = true;
            }

            // マトリクスBRデータ
            short matrixBRdata = 0;
            // MATRIX_BR_R.
            if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MATRIX_BR_R, ref matrixBRdata) >= 0
                && m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MATRIX_BR_R, matrixBRdata) >= 0)
            {
                BR.BorderBrush = IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                dirtyFlag = true;
            }

            // マトリクスRBデータ
            short matrixRBdata = 0;
            // MATRIX_RB_B.
            if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MATRIX_RB_B, ref matrixRBdata) >= 0
                && m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MATRIX_RB_B, matrixRBdata) >= 0)
            {
                RB.BorderBrush = IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                dirtyFlag = true;
            }

            // マトリクスGRデータ
            short matrixGRdata = 0;
            // MATRIX_GR_R.
            if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MATRIX_GR_R, ref matrixGRdata) >= 0
                && m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MATRIX_GR_R, matrixGRdata) >= 0)
            {
                GR.BorderBrush = IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                dirtyFlag = true;
            }

            // マトリクスBGデータ
            short matrixBGdata = 0;
            // MATRIX_BG_G, the last matrix analog copy.
            if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MATRIX_BG_G, ref matrixBGdata) >= 0
                && m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MATRIX_BG_G, matrixBGdata) >= 0)
            {
                BG.BorderBrush = IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                dirtyFlag = true;
            }

            // マルチマトリクスの演算がONかどうか
            bool multiMatrixOnOff = false;
            // Bit 6 of FUNCTION_03, copied independently of the bit 4 copy of the same record at
            // the top.
            if ((cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, 6, ref multiMatrixOnOff) >= 0
                || cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, 6, ref multiMatrixOnOff) >= 0)
                && (m_scnFile.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, 6, multiMatrixOnOff) >= 0
                    || m_scnFile.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, 6, multiMatrixOnOff) >= 0))
            {
                MultiMatrix.BorderBrush = IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                dirtyFlag = true;
            }

            // マルチマトリクスの色(Hue1)
            short HueRGdata = 0;
            // HueRGdata and SaturationdRGdata serve all 16 entries and are reset to 0 before each
            // read. The write only runs after a successful read, so a value from one entry is
            // never written into the next.
            if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_1_HUE, ref HueRGdata) >= 0
                && m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_1_HUE, HueRGdata) >= 0)
            {
                Hue1.BorderBrush = IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                dirtyFlag = true;
            }

            // マルチマトリクスの色(Saturation1)
            short SaturationdRGdata = 0;
            // Entry 1 saturation; the hue and saturation of an entry are copied and marked
            // independently, so one can be pasted without the other.
            if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_1_SAT, ref SaturationdRGdata) >= 0
                && m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_1_SAT, SaturationdRGdata) >= 0)
            {
                Saturation1.BorderBrush = IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                dirtyFlag = true;
            }

            // マルチマトリクスの色(Hue2)
            HueRGdata = 0;
            // Entry 2 hue.
            if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_2_HUE, ref HueRGdata) >= 0
                && m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_2_HUE, HueRGdata) >= 0)
            {
                Hue2.BorderBrush = IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                dirtyFlag = true;
            }

            // マルチマトリクスの色(Saturation2)
            SaturationdRGdata = 0;
            // Entry 2 saturation.
            if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_2_SAT, ref SaturationdRGdata) >= 0
                && m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_2_SAT, SaturationdRGdata) >= 0)
            {
                Saturation2.BorderBrush = IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                dirtyFlag = true;
            }

            // マルチマトリクスの色(Hue3)
            HueRGdata = 0;
            // Entry 3 hue.
            if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_3_HUE, ref HueRGdata) >= 0
                && m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_3_HUE, HueRGdata) >= 0)
            {
                Hue3.BorderBrush = IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                dirtyFlag = true;
            }
            // マルチマトリクスの色(Saturation3)
            SaturationdRGdata = 0;
            // Entry 3 saturation.
            if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_3_SAT, ref SaturationdRGdata) >= 0
                && m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_3_SAT, SaturationdRGdata) >= 0)
            {
                Saturation3.BorderBrush = IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                dirtyFlag = true;
            }

            // マルチマトリクスの色(Hue4)
            HueRGdata = 0;
            // Entry 4 hue.
            if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_4_HUE, ref HueRGdata) >= 0
                && m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_4_HUE, HueRGdata) >= 0)
            {
                Hue4.BorderBrush = IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                dirtyFlag = true;
            }

            // マルチマトリクスの色(Saturation4)
            SaturationdRGdata = 0;
            // Entry 4 saturation.
            if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_4_SAT, ref SaturationdRGdata) >= 0
                && m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_4_SAT, SaturationdRGdata) >= 0)
            {
                Saturation4.BorderBrush = IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                dirtyFlag = true;
            }

            // マルチマトリクスの色(Hue5)
            HueRGdata = 0;
            // Entry 5 hue.
            if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_5_HUE, ref HueRGdata) >= 0
                && m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_5_HUE, HueRGdata) >= 0)
            {
                Hue5.BorderBrush = IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                dirtyFlag = true;
            }

            // マルチマトリクスの色(Saturation5)
            SaturationdRGdata = 0;
            // Entry 5 saturation.
            if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_5_SAT, ref SaturationdRGdata) >= 0
                && m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_5_SAT, SaturationdRGdata) >= 0)
            {
                Saturation5.BorderBrush = IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                dirtyFlag = true;
            }
            // マルチマトリクスの色(Hue6)
            HueRGdata = 0;
            // Entry 6 hue.
            if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_6_HUE, ref HueRGdata) >= 0
                && m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_6_HUE, HueRGdata) >= 0)
            {
                Hue6.BorderBrush = IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                dirtyFlag = true;
            }

            // マルチマトリクスの色(Saturation6)
            SaturationdRGdata = 0;
            // Entry 6 saturation.
            if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_6_SAT, ref SaturationdRGdata) >= 0
                && m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_6_SAT, SaturationdRGdata) >= 0)
            {
                Saturation6.BorderBrush = IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                dirtyFlag = true;
            }

            // マルチマトリクスの色(Hue7)
            HueRGdata = 0;
            // Entry 7 hue.
            if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_7_HUE, ref HueRGdata) >= 0
                && m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_7_HUE, HueRGdata) >= 0)
            {
                Hue7.BorderBrush = IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                dirtyFlag = true;
            }

            // マルチマトリクスの色(Saturation7)
            SaturationdRGdata = 0;
            // Entry 7 saturation.
            if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_7_SAT, ref SaturationdRGdata) >= 0
                && m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_7_SAT, SaturationdRGdata) >= 0)
            {
                Saturation7.BorderBrush = IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                dirtyFlag = true;
            }
            // マルチマトリクスの色(Hue8)
            HueRGdata = 0;
            // Entry 8 hue.
            if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_8_HUE, ref HueRGdata) >= 0
                && m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_8_HUE, HueRGdata) >= 0)
            {
                Hue8.BorderBrush = IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                dirtyFlag = true;
            }

            // マルチマトリクスの色(Saturation8)
            SaturationdRGdata = 0;
            // Entry 8 saturation.
            if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_8_SAT, ref SaturationdRGdata) >= 0
                && m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_8_SAT, SaturationdRGdata) >= 0)
            {
                Saturation8.BorderBrush = IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                dirtyFlag = true;
            }

            // マルチマトリクスの色(Hue9)
            HueRGdata = 0;
            // Entry 9 hue.
            if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_9_HUE, ref HueRGdata) >= 0
                && m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_9_HUE, HueRGdata) >= 0)
            {
                Hue9.BorderBrush = IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                dirtyFlag = true;
            }

            // マルチマトリクスの色(Saturation9)
            SaturationdRGdata = 0;
            // Entry 9 saturation.
            if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_9_SAT, ref SaturationdRGdata) >= 0
                && m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_9_SAT, SaturationdRGdata) >= 0)
            {
                Saturation9.BorderBrush = IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                dirtyFlag = true;
            }
            // マルチマトリクスの色(Hue10)
            HueRGdata = 0;
            // Entry 10 hue.
            if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_10_HUE, ref HueRGdata) >= 0
                && m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_10_HUE, HueRGdata) >= 0)
            {
                Hue10.BorderBrush = IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                dirtyFlag = true;
            }

            // マルチマトリクスの色(Saturation10)
            SaturationdRGdata = 0;
            // Entry 10 saturation.
            if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_10_SAT, ref SaturationdRGdata) >= 0
                && m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_10_SAT, SaturationdRGdata) >= 0)
            {
                Saturation10.BorderBrush = IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                dirtyFlag = true;
            }

            // マルチマトリクスの色(Hue11)
            HueRGdata = 0;
            // Entry 11 hue.
            if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_11_HUE, ref HueRGdata) >= 0
                && m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_11_HUE, HueRGdata) >= 0)
            {
                Hue11.BorderBrush = IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                dirtyFlag = true;
            }

            // マルチマトリクスの色(Saturation11)
            SaturationdRGdata = 0;
            // Entry 11 saturation.
            if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_11_SAT, ref SaturationdRGdata) >= 0
                && m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_11_SAT, SaturationdRGdata) >= 0)
            {
                Saturation11.BorderBrush = IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                dirtyFlag = true;
            }
            // マルチマトリクスの色(Hue12)
            HueRGdata = 0;
            // Entry 12 hue.
            if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_12_HUE, ref HueRGdata) >= 0
                && m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_12_HUE, HueRGdata) >= 0)
            {
                Hue12.BorderBrush = IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                dirtyFlag = true;
            }

            // マルチマトリクスの色(Saturation12)
            SaturationdRGdata = 0;
            // Entry 12 saturation.
            if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_12_SAT, ref SaturationdRGdata) >= 0
                && m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_12_SAT, SaturationdRGdata) >= 0)
            {
                Saturation12.BorderBrush = IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                dirtyFlag = true;
            }

            // マルチマトリクスの色(Hue13)
            HueRGdata = 0;
            // Entry 13 hue.
            if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_13_HUE, ref HueRGdata) >= 0
                && m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_13_HUE, HueRGdata) >= 0)
            {
                Hue13.BorderBrush = IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                dirtyFlag = true;
            }

            // マルチマトリクスの色(Saturation13)
            SaturationdRGdata = 0;
            // Entry 13 saturation.
            if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_13_SAT, ref SaturationdRGdata) >= 0
                && m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_13_SAT, SaturationdRGdata) >= 0)
            {
                Saturation13.BorderBrush = IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                dirtyFlag = true;
            }
            // マルチマトリクスの色(Hue14)
            HueRGdata = 0;
            // Entry 14 hue.
            if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_14_HUE, ref HueRGdata) >= 0
                && m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_14_HUE, HueRGdata) >= 0)
            {
                Hue14.BorderBrush = IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                dirtyFlag = true;
            }

            // マルチマトリクスの色(Saturation14)
            SaturationdRGdata = 0;
            // Entry 14 saturation.
            if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_14_SAT, ref SaturationdRGdata) >= 0
                && m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_14_SAT, SaturationdRGdata) >= 0)
            {
                Saturation14.BorderBrush = IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                dirtyFlag = true;
            }

            // マルチマトリクスの色(Hue15)
            HueRGdata = 0;
            // Entry 15 hue.
            if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_15_HUE, ref HueRGdata) >= 0
                && m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_15_HUE, HueRGdata) >= 0)
            {
                Hue15.BorderBrush = IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                dirtyFlag = true;
            }

            // マルチマトリクスの色(Saturation15)
            SaturationdRGdata = 0;
            // Entry 15 saturation.
            if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_15_SAT, ref SaturationdRGdata) >= 0
                && m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_15_SAT, SaturationdRGdata) >= 0)
            {
                Saturation15.BorderBrush = IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                dirtyFlag = true;
            }
            // マルチマトリクスの色(Hue16)
            HueRGdata = 0;
            // Entry 16 hue.
            if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_16_HUE, ref HueRGdata) >= 0
                && m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_16_HUE, HueRGdata) >= 0)
            {
                Hue16.BorderBrush = IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                dirtyFlag = true;
            }

            // マルチマトリクスの色(Saturation16)
            SaturationdRGdata = 0;
            // Entry 16 saturation, the last value copied before the redraw decision.
            if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_16_SAT, ref SaturationdRGdata) >= 0
                && m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_16_SAT, SaturationdRGdata) >= 0)
            {
                Saturation16.BorderBrush = IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                dirtyFlag = true;
            }

            // The redraw runs only when something was copied. Show rewrites cell text but not
            // borders, so the marks set above survive it.
            if (dirtyFlag)
            {
                Show();
            }

            // False means no field could be copied, although the undo snapshot was still produced
            // and IsDirty may already have changed above.
            return dirtyFlag;
        }
        /// <summary>
        /// Colours this panel's cells against the panel ctrl. When ctrl is this same instance,
        /// every cell is painted as the reference. Otherwise, each cell whose text differs from the
        /// same cell of ctrl gets the variant foreground, and the borders then show which cells
        /// hold values while the panel is dirty.
        /// </summary>
        public void CheckVariant(IMiniScene ctrl)
        {
            // The as cast yields null when ctrl is another panel type or null. That sends the call
            // into the comparison branch with nothing to compare, so every cell gets the normal
            // foreground.
            MsuMiniSceneMatrixControl panel = ctrl as MsuMiniSceneMatrixControl;
            // This is a reference comparison: a different instance with identical values still
            // goes through the comparison branch.
            if (panel != null && panel == this)
            {
                // Holds each cell in turn so that the two brush assignments are written the same
                // way for every cell.
                Label label;

                label = MatrixOff;
                // Reference panel: every cell gets the basis foreground on the selected-cell
                // background, whatever its value, including empty cells.
                label.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                label.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");

                label = PresetMatrix;
                label.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                label.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");

                label = PresetMatrixType;
                label.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                label.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");

                label = UserMatrix;
                label.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                label.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");

                label = RG;
                label.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                label.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");

                label = GB;
                label.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                label.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");

                label = BR;
                label.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                label.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");

                label = RB;
                label.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                label.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");

                label = GR;
                label.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                label.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");

                label = BG;
                label.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                label.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");

                label = MultiMatrix;
                label.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                label.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");

                // The hue and saturation cells on the reference panel receive the same pair of
                // brushes as the fixed cells above.
                label = Hue1;
                label.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                label.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");

                label = Saturation1;
                label.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                label.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");

                label = Hue2;
                label.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                label.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");

                label = Saturation2;
                label.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                label.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");

                label = Hue3;
                label.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                label.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");

                label = Saturation3;
                label.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                label.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");

                label = Hue4;
                label.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                label.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");

                label = Saturation4;
                label.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                label.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");

                label = Hue5;
                label.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                label.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");

                label = Saturation5;
                label.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                label.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");

                label = Hue6;
                label.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                label.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");

                label = Saturation6;
                label.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                label.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");

                label = Hue7;
                label.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                label.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");

                label = Saturation7;
                label.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                label.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");

                label = Hue8;
                label.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                label.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");

                label = Saturation8;
                label.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                label.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");

                label = Hue9;
                label.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                label.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");

                label = Saturation9;
                label.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                label.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");

                label = Hue10;
                label.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                label.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");

                label = Saturation10;
                label.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                label.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");

                label = Hue11;
                label.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                label.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");

                label = Saturation11;
                label.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                label.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");

                label = Hue12;
                label.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                label.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");

                label = Saturation12;
                label.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                label.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");

                label = Hue13;
                label.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                label.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");

                label = Saturation13;
                label.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                label.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");

                label = Hue14;
                label.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                label.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");

                label = Saturation14;
                label.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                label.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");

                label = Hue15;
                label.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                label.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");

                label = Saturation15;
                label.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                label.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");

                label = Hue16;
                label.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                label.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");

                label = Saturation16;
                label.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                label.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");

                // All 43 borders get the comp brush on the reference panel, regardless of IsDirty
                // and of whether the cell is empty.
                MatrixOff.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                PresetMatrix.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                PresetMatrixType.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                UserMatrix.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                RG.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                GB.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                BR.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                RB.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                GR.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                BG.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                MultiMatrix.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                Hue1.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                Saturation1.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                Hue2.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                Saturation2.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                Hue3.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                Saturation3.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                Hue4.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                Saturation4.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                Hue5.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                Saturation5.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                Hue6.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                Saturation6.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                Hue7.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                Saturation7.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                Hue8.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                Saturation8.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                Hue9.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                Saturation9.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                Hue10.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                Saturation10.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                Hue11.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                Saturation11.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                Hue12.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                Saturation12.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                Hue13.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                Saturation13.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                Hue14.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                Saturation14.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                Hue15.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                Saturation15.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                Hue16.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                Saturation16.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
            }
            else
            {
                // Casting both sides to string makes != compare text rather than object
                // references. Example: this panel shows ON and ctrl shows OFF, so the cell turns
                // variant; both show an empty string, so it stays normal. The background is the
                // normal cell brush in both branches, which undoes the reference colouring from an
                // earlier call.
                if ((panel != null) && ((string)panel.MatrixOff.Content != (string)MatrixOff.Content))
                {
                    MatrixOff.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                    MatrixOff.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                else
                {
                    // Same text, or no panel to compare with: normal foreground.
                    MatrixOff.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                    MatrixOff.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                // Preset on/off compared as text, so a missing record (empty) against OFF counts
                // as different.
                if ((panel != null) && ((string)panel.PresetMatrix.Content != (string)PresetMatrix.Content))
                {
                    PresetMatrix.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                    PresetMatrix.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                else
                {
                    PresetMatrix.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                    PresetMatrix.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                // Preset type compared on the converter's output, so two bytes that format to the
                // same text count as equal.
                if ((panel != null) && ((string)panel.PresetMatrixType.Content != (string)PresetMatrixType.Content))
                {
                    PresetMatrixType.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                    PresetMatrixType.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                else
                {
                    PresetMatrixType.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                    PresetMatrixType.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                // User matrix bit compared the same way as the other on/off cells.
                if ((panel != null) && ((string)panel.UserMatrix.Content != (string)UserMatrix.Content))
                {
                    UserMatrix.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                    UserMatrix.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                else
                {
                    UserMatrix.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                    UserMatrix.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                // Analog cells are compared on their formatted text, with no numeric tolerance.
                if ((panel != null) && ((string)panel.RG.Content != (string)RG.Content))
                {
                    RG.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                    RG.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                else
                {
                    RG.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                    RG.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                // GB.
                if ((panel != null) && ((string)panel.GB.Content != (string)GB.Content))
                {
                    GB.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                    GB.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                else
                {
                    GB.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                    GB.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                // BR.
                if ((panel != null) && ((string)panel.BR.Content != (string)BR.Content))
                {
                    BR.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                    BR.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                else
                {
                    BR.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                    BR.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                // RB.
                if ((panel != null) && ((string)panel.RB.Content != (string)RB.Content))
                {
                    RB.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                    RB.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                else
                {
                    RB.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                    RB.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                // GR.
                if ((panel != null) && ((string)panel.GR.Content != (string)GR.Content))
                {
                    GR.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                    GR.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                else
                {
                    GR.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                    GR.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                // BG.
                if ((panel != null) && ((string)panel.BG.Content != (string)BG.Content))
                {
                    BG.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                    BG.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                else
                {
                    BG.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                    BG.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                // Multi-matrix on/off.
                if ((panel != null) && ((string)panel.MultiMatrix.Content != (string)MultiMatrix.Content))
                {
                    MultiMatrix.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                    MultiMatrix.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                else
                {
                    MultiMatrix.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                    MultiMatrix.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                // Hue and saturation cells are compared pairwise by number, entry 1 against entry
                // 1 and so on, using their formatted text.
                if ((panel != null) && ((string)panel.Hue1.Content != (string)Hue1.Content))
                {
                    Hue1.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                    Hue1.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                else
                {
                    Hue1.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                    Hue1.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }

                // Entry 1 saturation.
                if ((panel != null) && ((string)panel.Saturation1.Content != (string)Saturation1.Content))
                {
                    Saturation1.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                    Saturation1.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                else
                {
                    Saturation1.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                    Saturation1.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                // Entry 2 hue.
                if ((panel != null) && ((string)panel.Hue2.Content != (string)Hue2.Content))
                {
                    Hue2.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                    Hue2.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                else
                {
                    Hue2.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                    Hue2.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }

                // Entry 2 saturation.
                if ((panel != null) && ((string)panel.Saturation2.Content != (string)Saturation2.Content))
                {
                    Saturation2.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                    Saturation2.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                else
                {
                    Saturation2.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                    Saturation2.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                // Entry 3 hue.
                if ((panel != null) && ((string)panel.Hue3.Content != (string)Hue3.Content))
                {
                    Hue3.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                    Hue3.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                else
                {
                    Hue3.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                    Hue3.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                // Entry 3 saturation.
                if ((panel != null) && ((string)panel.Saturation3.Content != (string)Saturation3.Content))
                {
                    Saturation3.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                    Saturation3.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                else
                {
                    Saturation3.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                    Saturation3.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }

                // Entry 4 hue.
                if ((panel != null) && ((string)panel.Hue4.Content != (string)Hue4.Content))
                {
                    Hue4.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                    Hue4.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                else
                {
                    Hue4.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                    Hue4.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }

                // Entry 4 saturation.
                if ((panel != null) && ((string)panel.Saturation4.Content != (string)Saturation4.Content))
                {
                    Saturation4.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                    Saturation4.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                else
                {
                    Saturation4.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                    Saturation4.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                // Entry 5 hue.
                if ((panel != null) && ((string)panel.Hue5.Content != (string)Hue5.Content))
                {
                    Hue5.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                    Hue5.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                else
                {
                    Hue5.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                    Hue5.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }

                // Entry 5 saturation.
                if ((panel != null) && ((string)panel.Saturation5.Content != (string)Saturation5.Content))
                {
                    Saturation5.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                    Saturation5.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                else
                {
                    Saturation5.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                    Saturation5.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                // Entry 6 hue.
                if ((panel != null) && ((string)panel.Hue6.Content != (string)Hue6.Content))
                {
                    Hue6.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                    Hue6.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                else
                {
                    Hue6.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                    Hue6.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                // Entry 6 saturation.
                if ((panel != null) && ((string)panel.Saturation6.Content != (string)Saturation6.Content))
                {
                    Saturation6.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                    Saturation6.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                else
                {
                    Saturation6.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                    Saturation6.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                // Entry 7 hue.
                if ((panel != null) && ((string)panel.Hue7.Content != (string)Hue7.Content))
                {
                    Hue7.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                    Hue7.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                else
                {
                    Hue7.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                    Hue7.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                // Entry 7 saturation.
                if ((panel != null) && ((string)panel.Saturation7.Content != (string)Saturation7.Content))
                {
                    Saturation7.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                    Saturation7.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                else
                {
                    Saturation7.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                    Saturation7.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }

                // Entry 8 hue.
                if ((panel != null) && ((string)panel.Hue8.Content != (string)Hue8.Content))
                {
                    Hue8.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                    Hue8.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                else
                {
                    Hue8.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                    Hue8.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                // Entry 8 saturation.
                if ((panel != null) && ((string)panel.Saturation8.Content != (string)Saturation8.Content))
                {
                    Saturation8.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                    Saturation8.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                else
                {
                    Saturation8.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                    Saturation8.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                // Entry 9 hue.
                if ((panel != null) && ((string)panel.Hue9.Content != (string)Hue9.Content))
                {
                    Hue9.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                    Hue9.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                else
                {
                    Hue9.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                    Hue9.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                // Entry 9 saturation.
                if ((panel != null) && ((string)panel.Saturation9.Content != (string)Saturation9.Content))
                {
                    Saturation9.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                    Saturation9.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                else
                {
                    Saturation9.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                    Saturation9.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }

                // Entry 10 hue.
                if ((panel != null) && ((string)panel.Hue10.Content != (string)Hue10.Content))
                {
                    Hue10.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                    Hue10.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                else
                {
                    Hue10.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                    Hue10.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                // Entry 10 saturation.
                if ((panel != null) && ((string)panel.Saturation10.Content != (string)Saturation10.Content))
                {
                    Saturation10.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                    Saturation10.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                else
                {
                    Saturation10.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                    Saturation10.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                // Entry 11 hue.
                if ((panel != null) && ((string)panel.Hue11.Content != (string)Hue11.Content))
                {
                    Hue11.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                    Hue11.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                else
                {
                    Hue11.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                    Hue11.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }

                // Entry 11 saturation.
                if ((panel != null) && ((string)panel.Saturation11.Content != (string)Saturation11.Content))
                {
                    Saturation11.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                    Saturation11.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                else
                {
                    Saturation11.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                    Saturation11.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                // Entry 12 hue.
                if ((panel != null) && ((string)panel.Hue12.Content != (string)Hue12.Content))
                {
                    Hue12.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                    Hue12.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                else
                {
                    Hue12.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                    Hue12.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }

                // Entry 12 saturation.
                if ((panel != null) && ((string)panel.Saturation12.Content != (string)Saturation12.Content))
                {
                    Saturation12.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                    Saturation12.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                else
                {
                    Saturation12.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                    Saturation12.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                // Entry 13 hue.
                if ((panel != null) && ((string)panel.Hue13.Content != (string)Hue13.Content))
                {
                    Hue13.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                    Hue13.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                else
                {
                    Hue13.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                    Hue13.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }

                // Entry 13 saturation.
                if ((panel != null) && ((string)panel.Saturation13.Content != (string)Saturation13.Content))
                {
                    Saturation13.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                    Saturation13.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                else
                {
                    Saturation13.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                    Saturation13.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                // Entry 14 hue.
                if ((panel != null) && ((string)panel.Hue14.Content != (string)Hue14.Content))
                {
                    Hue14.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                    Hue14.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                else
                {
                    Hue14.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                    Hue14.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                // Entry 14 saturation.
                if ((panel != null) && ((string)panel.Saturation14.Content != (string)Saturation14.Content))
                {
                    Saturation14.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                    Saturation14.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                else
                {
                    Saturation14.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                    Saturation14.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                // Entry 15 hue.
                if ((panel != null) && ((string)panel.Hue15.Content != (string)Hue15.Content))
                {
                    Hue15.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                    Hue15.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                else
                {
                    Hue15.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                    Hue15.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                // Entry 15 saturation.
                if ((panel != null) && ((string)panel.Saturation15.Content != (string)Saturation15.Content))
                {
                    Saturation15.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                    Saturation15.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                else
                {
                    Saturation15.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                    Saturation15.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }

                // Entry 16 hue.
                if ((panel != null) && ((string)panel.Hue16.Content != (string)Hue16.Content))
                {
                    Hue16.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                    Hue16.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                else
                {
                    Hue16.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                    Hue16.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                // Entry 16 saturation, the last foreground comparison.
                if ((panel != null) && ((string)panel.Saturation16.Content != (string)Saturation16.Content))
                {
                    Saturation16.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                    Saturation16.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                else
                {
                    Saturation16.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                    Saturation16.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }

                // On a dirty panel, a cell gets the comp border only when it shows a value; an
                // empty cell, whose value the scene lacks, keeps the normal border. Example: a
                // scene holding hues for entries 1 to 4 only leaves Hue5 to Hue16 with normal
                // borders.
                if (IsDirty)
                {
                    // IsNullOrEmpty treats a Content that was never set (null) the same as the
                    // empty string Show writes. The cast throws if Content holds a non-string
                    // object.
                    if (!string.IsNullOrEmpty((string)MatrixOff.Content))
                    {
                        MatrixOff.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                    }
                    else
                    {
                        MatrixOff.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    }
                    if (!string.IsNullOrEmpty((string)PresetMatrix.Content))
                    {
                        PresetMatrix.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                    }
                    else
                    {
                        PresetMatrix.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    }
                    if (!string.IsNullOrEmpty((string)PresetMatrixType.Content))
                    {
                        PresetMatrixType.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                    }
                    else
                    {
                        PresetMatrixType.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    }
                    if (!string.IsNullOrEmpty((string)UserMatrix.Content))
                    {
                        UserMatrix.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                    }
                    else
                    {
                        UserMatrix.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    }
                    // Matrix analog cells follow the same rule: comp border when a formatted value
                    // is shown.
                    if (!string.IsNullOrEmpty((string)RG.Content))
                    {
                        RG.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                    }
                    else
                    {
                        RG.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    }
                    if (!string.IsNullOrEmpty((string)GB.Content))
                    {
                        GB.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                    }
                    else
                    {
                        GB.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    }
                    if (!string.IsNullOrEmpty((string)BR.Content))
                    {
                        BR.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                    }
                    else
                    {
                        BR.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    }
                    if (!string.IsNullOrEmpty((string)RB.Content))
                    {
                        RB.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                    }
                    else
                    {
                        RB.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    }
                    if (!string.IsNullOrEmpty((string)GR.Content))
                    {
                        GR.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                    }
                    else
                    {
                        GR.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    }
                    if (!string.IsNullOrEmpty((string)BG.Content))
                    {
                        BG.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                    }
                    else
                    {
                        BG.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    }
                    if (!string.IsNullOrEmpty((string)MultiMatrix.Content))
                    {
                        MultiMatrix.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                    }
                    else
                    {
                        MultiMatrix.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    }
                    // The hue and saturation cells repeat the rule, one check per label.
                    if (!string.IsNullOrEmpty((string)Hue1.Content))
                    {
                        Hue1.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                    }
                    else
                    {
                        Hue1.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    }
                    if (!string.IsNullOrEmpty((string)Saturation1.Content))
                    {
                        Saturation1.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                    }
                    else
                    {
                        Saturation1.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    }
                    if (!string.IsNullOrEmpty((string)Hue2.Content))
                    {
                        Hue2.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                    }
                    else
                    {
                        Hue2.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    }
                    if (!string.IsNullOrEmpty((string)Saturation2.Content))
                    {
                        Saturation2.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                    }
                    else
                    {
                        Saturation2.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    }
                    if (!string.IsNullOrEmpty((string)Hue3.Content))
                    {
                        Hue3.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                    }
                    else
                    {
                        Hue3.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    }
                    if (!string.IsNullOrEmpty((string)Saturation3.Content))
                    {
                        Saturation3.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                    }
                    else
                    {
                        Saturation3.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    }
                    if (!string.IsNullOrEmpty((string)Hue4.Content))
                    {
                        Hue4.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                    }
                    else
                    {
                        Hue4.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    }
                    if (!string.IsNullOrEmpty((string)Saturation4.Content))
                    {
                        Saturation4.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                    }
                    else
                    {
                        Saturation4.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    }
                    if (!string.IsNullOrEmpty((string)Hue5.Content))
                    {
                        Hue5.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                    }
                    else
                    {
                        Hue5.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    }
                    if (!string.IsNullOrEmpty((string)Saturation5.Content))
                    {
                        Saturation5.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                    }
                    else
                    {
                        Saturation5.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    }
                    if (!string.IsNullOrEmpty((string)Hue6.Content))
                    {
                        Hue6.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                    }
                    else
                    {
                        Hue6.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    }
                    if (!string.IsNullOrEmpty((string)Saturation6.Content))
                    {
                        Saturation6.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                    }
                    else
                    {
                        Saturation6.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    }
                    if (!string.IsNullOrEmpty((string)Hue7.Content))
                    {
                        Hue7.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                    }
                    else
                    {
                        Hue7.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    }
                    if (!string.IsNullOrEmpty((string)Saturation7.Content))
                    {
                        Saturation7.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                    }
                    else
                    {
                        Saturation7.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    }
                    if (!string.IsNullOrEmpty((string)Hue8.Content))
                    {
                        Hue8.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                    }
                    else
                    {
                        Hue8.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    }
                    if (!string.IsNullOrEmpty((string)Saturation8.Content))
                    {
                        Saturation8.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                    }
                    else
                    {
                        Saturation8.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    }
                    if (!string.IsNullOrEmpty((string)Hue9.Content))
                    {
                        Hue9.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                    }
                    else
                    {
                        Hue9.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    }
                    if (!string.IsNullOrEmpty((string)Saturation9.Content))
                    {
                        Saturation9.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                    }
                    else
                    {
                        Saturation9.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    }
                    if (!string.IsNullOrEmpty((string)Hue10.Content))
                    {
                        Hue10.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                    }
                    else
                    {
                        Hue10.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    }
                    if (!string.IsNullOrEmpty((string)Saturation10.Content))
                    {
                        Saturation10.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                    }
                    else
                    {
                        Saturation10.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    }
                    if (!string.IsNullOrEmpty((string)Hue11.Content))
                    {
                        Hue11.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                    }
                    else
                    {
                        Hue11.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    }
                    if (!string.IsNullOrEmpty((string)Saturation11.Content))
                    {
                        Saturation11.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                    }
                    else
                    {
                        Saturation11.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    }
                    if (!string.IsNullOrEmpty((string)Hue12.Content))
                    {
                        Hue12.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                    }
                    else
                    {
                        Hue12.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    }
                    if (!string.IsNullOrEmpty((string)Saturation12.Content))
                    {
                        Saturation12.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                    }
                    else
                    {
                        Saturation12.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    }
                    if (!string.IsNullOrEmpty((string)Hue13.Content))
                    {
                        Hue13.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                    }
                    else
                    {
                        Hue13.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    }
                    if (!string.IsNullOrEmpty((string)Saturation13.Content))
                    {
                        Saturation13.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                    }
                    else
                    {
                        Saturation13.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    }
                    if (!string.IsNullOrEmpty((string)Hue14.Content))
                    {
                        Hue14.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                    }
                    else
                    {
                        Hue14.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    }
                    if (!string.IsNullOrEmpty((string)Saturation14.Content))
                    {
                        Saturation14.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                    }
                    else
                    {
                        Saturation14.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    }
                    if (!string.IsNullOrEmpty((string)Hue15.Content))
                    {
                        Hue15.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                    }
                    else
                    {
                        Hue15.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    }
                    if (!string.IsNullOrEmpty((string)Saturation15.Content))
                    {
                        Saturation15.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                    }
                    else
                    {
                        Saturation15.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    }
                    if (!string.IsNullOrEmpty((string)Hue16.Content))
                    {
                        Hue16.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                    }
                    else
                    {
                        Hue16.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    }
                    if (!string.IsNullOrEmpty((string)Saturation16.Content))
                    {
                        Saturation16.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                    }
                    else
                    {
                        Saturation16.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    }
                }
                else
                {
                    // On a clean panel, every border reverts to the normal cell brush, whatever
                    // the cell shows.
                    MatrixOff.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    PresetMatrix.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    PresetMatrixType.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    UserMatrix.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    RG.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    GB.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    BR.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    RB.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    GR.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    BG.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    MultiMatrix.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Hue1.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Saturation1.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Hue2.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Saturation2.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Hue3.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Saturation3.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Hue4.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Saturation4.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Hue5.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Saturation5.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Hue6.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Saturation6.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Hue7.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Saturation7.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Hue8.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Saturation8.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Hue9.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Saturation9.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Hue10.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Saturation10.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Hue11.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Saturation11.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Hue12.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Saturation12.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Hue13.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Saturation13.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Hue14.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Saturation14.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Hue15.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Saturation15.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Hue16.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Saturation16.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
            }
        }
        /// <summary>
        /// Collects the scene's records for every value this panel shows into a new SceneDataCB;
        /// both Export and Import's undo snapshot use it. Each lookup that returns zero or more
        /// adds a new SceneData built from the returned record, and missing records are skipped, so
        /// the array can be shorter than the cell count or empty. The caller must have checked
        /// m_scnFile for null.
        /// </summary>
        private void SetSceneData(ref SceneDataCB cb_data)
        {
            // The collected order follows the cell order of Show.
            List<SceneData> data = new List<SceneData>();
            // Reused as the ref slot for every lookup; each found record is passed to a new
            // SceneData before the next lookup runs.
            SceneData scene = null;

            // The whole FUNCTION_03 record is captured rather than single bits, so both the matrix
            // on/off bit and the multi-matrix bit travel in it.
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, ref scene) >= 0
                || m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, ref scene) >= 0)
            {
                data.Add(new SceneData(scene));
            }
            // The FUNCTION_02 record, which holds the preset and user matrix bits.
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, ref scene) >= 0
                || m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, ref scene) >= 0)
            {
                data.Add(new SceneData(scene));
            }
            // The PRESET_MATRIX record, carrying both bytes that Import copies together.
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_PRESET_MATRIX, ref scene) >= 0
                || m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_PRESET_MATRIX, ref scene) >= 0)
            {
                data.Add(new SceneData(scene));
            }
            // Repeats the FUNCTION_02 lookup; when the record exists, a second entry for it is
            // appended.
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, ref scene) >= 0
                || m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_02, ref scene) >= 0)
            {
                data.Add(new SceneData(scene));
            }
            // Matrix analog values come from the absolute group only, as in Show and Import.
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MATRIX_RG_G, ref scene) >= 0)
            {
                data.Add(new SceneData(scene));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MATRIX_GB_B, ref scene) >= 0)
            {
                data.Add(new SceneData(scene));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MATRIX_BR_R, ref scene) >= 0)
            {
                data.Add(new SceneData(scene));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MATRIX_RB_B, ref scene) >= 0)
            {
                data.Add(new SceneData(scene));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MATRIX_GR_R, ref scene) >= 0)
            {
                data.Add(new SceneData(scene));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_MATRIX_BG_G, ref scene) >= 0)
            {
                data.Add(new SceneData(scene));
            }
            // Repeats the FUNCTION_03 lookup; when the record exists, a second entry for it is
            // appended.
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, ref scene) >= 0
                || m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, ref scene) >= 0)
            {
                data.Add(new SceneData(scene));
            }
            // The hue and saturation entries 1 to 16 follow, each hue before its saturation.
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_1_HUE, ref scene) >= 0)
            {
                data.Add(new SceneData(scene));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_1_SAT, ref scene) >= 0)
            {
                data.Add(new SceneData(scene));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_2_HUE, ref scene) >= 0)
            {
                data.Add(new SceneData(scene));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_2_SAT, ref scene) >= 0)
            {
                data.Add(new SceneData(scene));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_3_HUE, ref scene) >= 0)
            {
                data.Add(new SceneData(scene));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_3_SAT, ref scene) >= 0)
            {
                data.Add(new SceneData(scene));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_4_HUE, ref scene) >= 0)
            {
                data.Add(new SceneData(scene));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_4_SAT, ref scene) >= 0)
            {
                data.Add(new SceneData(scene));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_5_HUE, ref scene) >= 0)
            {
                data.Add(new SceneData(scene));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_5_SAT, ref scene) >= 0)
            {
                data.Add(new SceneData(scene));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_6_HUE, ref scene) >= 0)
            {
                data.Add(new SceneData(scene));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_6_SAT, ref scene) >= 0)
            {
                data.Add(new SceneData(scene));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_7_HUE, ref scene) >= 0)
            {
                data.Add(new SceneData(scene));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_7_SAT, ref scene) >= 0)
            {
                data.Add(new SceneData(scene));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_8_HUE, ref scene) >= 0)
            {
                data.Add(new SceneData(scene));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_8_SAT, ref scene) >= 0)
            {
                data.Add(new SceneData(scene));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_9_HUE, ref scene) >= 0)
            {
                data.Add(new SceneData(scene));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_9_SAT, ref scene) >= 0)
            {
                data.Add(new SceneData(scene));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_10_HUE, ref scene) >= 0)
            {
                data.Add(new SceneData(scene));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_10_SAT, ref scene) >= 0)
            {
                data.Add(new SceneData(scene));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_11_HUE, ref scene) >= 0)
            {
                data.Add(new SceneData(scene));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_11_SAT, ref scene) >= 0)
            {
                data.Add(new SceneData(scene));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_12_HUE, ref scene) >= 0)
            {
                data.Add(new SceneData(scene));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_12_SAT, ref scene) >= 0)
            {
                data.Add(new SceneData(scene));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_13_HUE, ref scene) >= 0)
            {
                data.Add(new SceneData(scene));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_13_SAT, ref scene) >= 0)
            {
                data.Add(new SceneData(scene));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_14_HUE, ref scene) >= 0)
            {
                data.Add(new SceneData(scene));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_14_SAT, ref scene) >= 0)
            {
                data.Add(new SceneData(scene));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_15_HUE, ref scene) >= 0)
            {
                data.Add(new SceneData(scene));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_15_SAT, ref scene) >= 0)
            {
                data.Add(new SceneData(scene));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_16_HUE, ref scene) >= 0)
            {
                data.Add(new SceneData(scene));
            }
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_EXT_ANALOG_ABS, (byte)CHU_EXT_AN_Address.CHU_EXT_AN_MULTI_MATRIX_16_SAT, ref scene) >= 0)
            {
                data.Add(new SceneData(scene));
            }
            // ToArray fixes the collected order. PanelId lets Import on a panel of the same type
            // accept the result.
            cb_data = new SceneDataCB(PanelId, data.ToArray());
            // The dirty flag travels with the data so the receiving panel's Import can derive its
            // own flag from it.
            cb_data.IsDirty = IsDirty;
        }
        // クリックされたときに呼ばれる
        private void FireClicked(bool shift, bool ctrl)
        {
            // The handler receives this control and the modifier state; nothing happens while no
            // handler is set.
            if (m_clicked != null)
                m_clicked(this, shift, ctrl);
        }
        // ドラッグされたときに呼ばれる
        private void FireDraged()
        {
            // The handler receives only this control; the drag payload is left to the handler to
            // build.
            if (m_draged != null)
                m_draged(this);
        }
        // ドロップされたときに呼ばれる
        private void FireDroped(IDataObject data)
        {
            // The handler receives this control and the unfiltered drop data.
            if (m_droped != null)
                m_droped(this, data);
        }

        /// <summary>
        /// An unselected panel fires the click on press, so it is selected before any drag can
        /// start; a selected panel waits for the release. Marking the preview event handled also
        /// marks the matching bubbling MouseLeftButtonDown as handled.
        /// </summary>
        private void UserControl_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            DragStarted = true;
            DragStartPos = e.GetPosition(this);
            // Reset on every press so that a flag left over from an earlier press cannot suppress
            // this press's release click.
            DragStartSelected = false;
            if (Select == false)
            {
                // Modifier state is read from the keyboard at the moment of the press and passed
                // on as two flags.
                bool shift = ((System.Windows.Input.Keyboard.Modifiers & System.Windows.Input.ModifierKeys.Shift) != 0);
                bool ctrl = ((System.Windows.Input.Keyboard.Modifiers & System.Windows.Input.ModifierKeys.Control) != 0);
                FireClicked(shift, ctrl);
                // Set after the handler runs, so the release handler knows this press already
                // produced its click.
                DragStartSelected = true;
            }
            e.Handled = true;
        }
        /// <summary>
        /// Fires the click only when the press did not, which is the case for a panel that was
        /// already selected. Example: an unselected panel clicks on press and not on release; a
        /// selected panel clicks on release and not on press.
        /// </summary>
        private void UserControl_PreviewMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (DragStartSelected == false)
            {
                bool shift = ((System.Windows.Input.Keyboard.Modifiers & System.Windows.Input.ModifierKeys.Shift) != 0);
                bool ctrl = ((System.Windows.Input.Keyboard.Modifiers & System.Windows.Input.ModifierKeys.Control) != 0);
                FireClicked(shift, ctrl);
                // Marked handled only when a click was fired; otherwise the release continues to
                // other handlers.
                e.Handled = true;
            }
        }
        /// <summary>
        /// While the left button is down, a move whose offset from the press point exceeds the
        /// system minimum drag distance on either axis fires the drag once. Example: with both
        /// thresholds at 4 pixels, a press at (10,10) and a move to (13,15) fires, since the
        /// vertical offset 5 exceeds 4.
        /// </summary>
        private void UserControl_PreviewMouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // DragStarted is only set by a new press, so further moves in the same press do
            // nothing after the drag has fired.
            if (DragStarted && e.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
            {
                var pos = e.GetPosition(this);
                if (Math.Abs(pos.X - DragStartPos.X) > SystemParameters.MinimumHorizontalDragDistance ||
                    Math.Abs(pos.Y - DragStartPos.Y) > SystemParameters.MinimumVerticalDragDistance)
                {
                    // Cleared before the handler runs, so the flag is already off whatever the
                    // handler does.
                    DragStarted = false;
                    // ドラッグされたとき
                    FireDraged();
                    e.Handled = true;
                }
            }
        }
        /// <summary>
        /// Accepts only payloads that offer the named scene data format and signals a copy;
        /// anything else gets no effect. Both paths mark the event handled, so the effect set here
        /// is the one used.
        /// </summary>
        private void UserControl_PreviewDragOver(object sender, DragEventArgs e)
        {
            // ドロップデータを取得
            IDataObject data = e.Data;

            // ドロップデータの型
            var formatName = "PC-MSU SceneData";
            // GetDataFormat returns the format registered under this name and registers it on
            // first use, so the side that builds the drag data must use the same name.
            DataFormat format = DataFormats.GetDataFormat(formatName);

            // Only the presence of the format is tested here; the payload itself is not read until
            // the drop handler passes it on.
            if (data != null && data.GetDataPresent(format.Name))
            {
                // 渡されてきたのが本コンソールのミニシーンのとき
                // コピーのカーソルを渡す
                e.Effects = DragDropEffects.Copy;
                e.Handled = true;
                return;
            }
            else
            {
                // それ以外はごみ箱
                e.Effects = DragDropEffects.None;
                e.Handled = true;
                return;
            }
        }
        /// <summary>
        /// Passes the drop data to the owner without checking its format; the format test lives in
        /// the drag-over handler.
        /// </summary>
        private void UserControl_PreviewDrop(object sender, DragEventArgs e)
        {
            // ドロップデータを取得
            IDataObject data = e.Data;

            // ドロップされたとき
            FireDroped(data);
            // Marked handled so that no other drop handler processes the same drop.
            e.Handled = true;
        }
    }
}
