/*
 * A WPF panel that shows one snap file's skin-detail settings as text labels: an NC skin-frequency
 * switch, a general skin-detail switch, and three channels that each have a switch, level, phase,
 * width and saturation. Setting SnfValue calls Show, which reads switch bits and analog values
 * from the snap file and fills the labels. Export and SetSnapData pack the same commands into a
 * SnapDataCB, and Import writes such a package back, returns the previous data as undo data,
 * re-applies highlighting through SetBasis and redraws. CheckVariant compares label text with
 * another panel of the same type, so Show must have filled both panels first. The mouse and drag
 * handlers turn input into the click, drag and drop callbacks that the host registers.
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
using Telririx.Common.MiniSnapIF;

using Telririx.Common.CameraFile;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;

namespace Telririx.Controls.MsuSnapFile
{
    /// <summary>
    /// ミニスナップ表示画面詳細スキン
    /// </summary>
    public partial class MsuSnapSkinDetailFileControl : UserControl, IMiniSnap
    {
        // イベント
        private event ClickDelegate m_clicked;
        /// <summary>
        /// Callback slots filled by the SetXxxCallback methods. Each setter assigns with "=", so a
        /// later registration replaces the earlier one instead of adding to it.
        /// </summary>
        private event DragDelegate m_draged;
        private event DropDelegate m_droped;

        // フィールド
        private SnapFile m_snfValue;
        /// <summary>
        /// Backing field for Select. The setter also changes the selection outline.
        /// </summary>
        private bool m_select;
        /// <summary>
        /// Backing field for IsDirty. Clearing it resets the cell frames, and _SetBasis reads it to
        /// choose a frame colour.
        /// </summary>
        private bool m_dirty;

        /// <summary>
        /// ドラッグ開始
        /// </summary>
        private bool DragStarted { get; set; }

        /// <summary>
        /// ドラッグ開始位置
        /// </summary>
        private Point DragStartPos { get; set; }

        /// <summary>
        /// ドラッグ開始時に選択を行っていたかどうか
        /// </summary>
        private bool DragStartSelected { get; set; }

        /// <summary>
        /// ミニスナップの識別ＩＤを取得する
        /// </summary>
        public MiniSnapId PanelId
        {
            get { return MiniSnapId.PI_SNAP_SKIN_DETAIL; }
        }

        // ミニスナップインデックス
        private int m_index = -1;
        /// <summary>
        /// Position of this panel as assigned by the host. It stays -1 until a caller sets it, and
        /// nothing in this class reads it.
        /// </summary>
        public int Index
        {
            get { return m_index; }
            set { m_index = value; }
        }

        /// <summary>
        /// スナップファイルを取得する
        /// </summary>
        public SnapFile SnfValue
        {
            // Returns the snap file currently shown. It may be null, and every reader in this
            // class checks for that before use.
            get { return m_snfValue; }
            set
            {
                // Store first, then call Show, because Show reads through this property. Assigning
                // null makes Show blank every label.
                m_snfValue = value;
                Show();
            }
        }

        /// <summary>
        /// 表示の有効・無効を取得または設定する
        /// </summary>
        public bool Visible
        {
            // Only Visibility.Visible counts as visible. Hidden and Collapsed both read as false.
            get { return this.Visibility == Visibility.Visible; }
            set
            {
                // Hiding uses Collapsed rather than Hidden, so a hidden panel also gives up its
                // layout space.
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
        /// 選択状態を取得または設定する
        /// </summary>
        public bool Select
        {
            get { return m_select; }
            set
            {
                // The stored flag is what Export checks. The stroke below is only the visual form
                // of it.
                m_select = value;

                // 選択時の枠更新
                if (m_select == true)
                {
                    // Resolved from application resources on every set. FindResource throws if the
                    // key is missing.
                    this.rctSelect.Stroke = (Brush)Application.Current.FindResource("brushSceneSelect");
                }
                else
                {
                    // A null stroke removes the selection outline completely.
                    this.rctSelect.Stroke = null;
                }
            }
        }

        /// <summary>
        /// ベーシスかどうかを取得または設定する
        /// </summary>
        public bool Basis { get; set; }

        /// <summary>
        /// 汚れかどうかを取得または設定する
        /// </summary>
        public bool IsDirty
        {
            get { return m_dirty; }
            set
            {
                // Setting true changes no colours here. Dirty frames are drawn later by _SetBasis,
                // which reads this flag.
                m_dirty = value;

                // 汚れが消されたときは枠色をデフォルトに戻す
                if (m_dirty != true)
                {
                    // When the flag is cleared, all seventeen cell frames go back to the normal
                    // brush, including cells that _SetBasis had marked.
                    this.rctNaturalSkinDetail.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    this.rctSkinDetail.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    this.rctSkinDetail1.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    this.rctLevel1.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    this.rctPhase1.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    this.rctWidth1.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    this.rctSaturation1.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    this.rctSkinDetail2.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    this.rctLevel2.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    this.rctPhase2.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    this.rctWidth2.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    this.rctSaturation2.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    this.rctSkinDetail3.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    this.rctLevel3.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    this.rctPhase3.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    this.rctWidth3.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    this.rctSaturation3.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
            }
        }

        /// <summary>
        /// 編集中かどうかを取得する
        /// </summary>
        public bool Editable
        {
            // Always true, so this panel always reports itself as editable.
            get { return true; }
        }

        /// <summary>
        /// クリックコールバックを設定する
        /// </summary>
        public void SetClickCallback(ClickDelegate Clicked)
        {
            // Only one handler is kept; a second call replaces the first. Passing null turns click
            // notification off.
            m_clicked = Clicked;
        }

        /// <summary>
        /// ドラッグコールバックを設定する
        /// </summary>
        public void SetDragCallback(DragDelegate Draged)
        {
            // Replaces any earlier drag handler. FireDraged does nothing while this is null.
            m_draged = Draged;
        }

        /// <summary>
        /// ドロップコールバックを設定する
        /// </summary>
        public void SetDropCallback(DropDelegate Droped)
        {
            // Replaces any earlier drop handler. FireDroped does nothing while this is null.
            m_droped = Droped;
        }

        /// <summary>
        /// コントロールのＵＩ要素を取得する
        /// </summary>
        public FrameworkElement GetControlUI()
        {
            // The panel is its own UI element, so the host can place it in a layout directly.
            return this;
        }

        /// <summary>
        /// 画面描画
        /// </summary>
        public bool Show()
        {
            // ★ＮＣスキン頻度
            bool ctValue = false;
            // Bit 3 of the skin-detail channel switch is read from the masked switch group first.
            // The absolute group is tried only when that read returns a negative result, because
            // "||" stops at the first success. A null snap file or two failed reads leave the
            // label empty.
            if (SnfValue != null && (SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_SKIN_DETAIL_CH, 3, ref ctValue) >= 0 ||
                                     SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_SKIN_DETAIL_CH, 3, ref ctValue) >= 0))
            {
                // The label text comes from the bit value that the successful read stored in
                // ctValue.
                if (ctValue == true) { this.NaturalSkinDetail.Content = "ON"; }
                else { this.NaturalSkinDetail.Content = "OFF"; }
            }
            else
            {
                // Empty text means "no data". CheckVariant compares these strings, so two empty
                // cells count as equal.
                this.NaturalSkinDetail.Content = "";
            }

            bool skinDetailValue = false;
            // The general skin-detail switch is bit 1 of the function-03 switch address, not a bit
            // of the channel switch. It uses the same masked-then-absolute fallback.
            if (SnfValue != null && (SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, 1, ref skinDetailValue) >= 0 ||
                                     SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, 1, ref skinDetailValue) >= 0))
            {
                if (skinDetailValue == true) { this.SkinDetail.Content = "ON"; }
                else { this.SkinDetail.Content = "OFF"; }
            }
            else
            {
                this.SkinDetail.Content = "";
            }

            // ★1スキン頻度
            bool value0 = false;
            // Channel 1 uses bit 0 of the channel switch. Channels 2 and 3 use bits 1 and 2, and
            // bit 3 is the NC switch above.
            if (SnfValue != null && (SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_SKIN_DETAIL_CH, 0, ref value0) >= 0 ||
                                     SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_SKIN_DETAIL_CH, 0, ref value0) >= 0))
            {
                if (value0 == true) { this.SkinDetail1.Content = "ON"; }
                else { this.SkinDetail1.Content = "OFF"; }
            }
            else
            {
                this.SkinDetail1.Content = "";
            }

            // ★1レベル
            short value1 = 0;
            // Analog values are read only from the absolute analog group, with no masked fallback.
            // A negative return leaves the label blank.
            if (SnfValue != null && SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_1_LEVEL, ref value1) >= 0)
            {
                // A new converter instance is created for each cell. Level and saturation use the
                // same converter type.
                ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                // The raw short is wrapped in a CnaShortValue marked valid, and Convert is called
                // with null target type, parameter and culture. Its result is cast to string, so
                // it must be a string or null.
                this.Level1.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = value1 }, null, null, null);
            }
            else
            {
                this.Level1.Content = "";
            }

            // ★1位相
            short value2 = 0;
            // Channel 1 phase is read the same way, but formatted with the absolute-phase
            // converter.
            if (SnfValue != null && SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_1_PHASE, ref value2) >= 0)
            {
                // Phase cells use the absolute-phase converter, and width cells use the
                // relative-phase converter.
                ShortToAbsPPhasePaintDataConverter conv = new ShortToAbsPPhasePaintDataConverter();
                this.Phase1.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = value2 }, null, null, null);
            }
            else
            {
                this.Phase1.Content = "";
            }

            // ★1幅
            short value3 = 0;
            // Channel 1 width. Its raw value goes through the relative-phase converter.
            if (SnfValue != null && SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_1_WIDTH, ref value3) >= 0)
            {
                ShortToRelPPhasePaintDataConverter conv = new ShortToRelPPhasePaintDataConverter();
                this.Width1.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = value3 }, null, null, null);
            }
            else
            {
                this.Width1.Content = "";
            }

            // ★1彩度
            short value4 = 0;
            // Channel 1 saturation, formatted with the same converter as level.
            if (SnfValue != null && SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_1_SATURATION, ref value4) >= 0)
            {
                ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                this.Saturation1.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = value4 }, null, null, null);
            }
            else
            {
                this.Saturation1.Content = "";
            }

            // ★2スキン頻度
            bool value5 = false;
            // Channel 2 switch, bit 1 of the channel switch, with the masked-then-absolute
            // fallback.
            if (SnfValue != null && (SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_SKIN_DETAIL_CH, 1, ref value5) >= 0 ||
                                     SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_SKIN_DETAIL_CH, 1, ref value5) >= 0))
            {
                if (value5 == true) { this.SkinDetail2.Content = "ON"; }
                else { this.SkinDetail2.Content = "OFF"; }
            }
            else
            {
                this.SkinDetail2.Content = "";
            }

            // ★2レベル
            short value6 = 0;
            // The four channel 2 analog cells repeat the channel 1 pattern with the _2_ addresses
            // and the same converter for each kind.
            if (SnfValue != null && SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_2_LEVEL, ref value6) >= 0)
            {
                ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                this.Level2.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = value6 }, null, null, null);
            }
            else
            {
                this.Level2.Content = "";
            }

            // ★2位相
            short value7 = 0;
            if (SnfValue != null && SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_2_PHASE, ref value7) >= 0)
            {
                ShortToAbsPPhasePaintDataConverter conv = new ShortToAbsPPhasePaintDataConverter();
                this.Phase2.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = value7 }, null, null, null);
            }
            else
            {
                this.Phase2.Content = "";
            }

            // ★2幅
            short value8 = 0;
            if (SnfValue != null && SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_2_WIDTH, ref value8) >= 0)
            {
                ShortToRelPPhasePaintDataConverter conv = new ShortToRelPPhasePaintDataConverter();
                this.Width2.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = value8 }, null, null, null);
            }
            else
            {
                this.Width2.Content = "";
            }

            // ★2彩度
            short value9 = 0;
            if (SnfValue != null && SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_2_SATURATION, ref value9) >= 0)
            {
                ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                this.Saturation2.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = value9 }, null, null, null);
            }
            else
            {
                this.Saturation2.Content = "";
            }

            // ★3スキン頻度
            bool value10 = false;
            // Channel 3 switch, bit 2 of the channel switch.
            if (SnfValue != null && (SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_SKIN_DETAIL_CH, 2, ref value10) >= 0 ||
                                     SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_SKIN_DETAIL_CH, 2, ref value10) >= 0))
            {
                if (value10 == true) { this.SkinDetail3.Content = "ON"; }
                else { this.SkinDetail3.Content = "OFF"; }
            }
            else
            {
                this.SkinDetail3.Content = "";
            }

            // ★3レベル
            short value11 = 0;
            // The channel 3 analog cells follow the same pattern with the _3_ addresses.
            if (SnfValue != null && SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_3_LEVEL, ref value11) >= 0)
            {
                ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                this.Level3.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = value11 }, null, null, null);
            }
            else
            {
                this.Level3.Content = "";
            }

            // ★3位相
            short value12 = 0;
            if (SnfValue != null && SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_3_PHASE, ref value12) >= 0)
            {
                ShortToAbsPPhasePaintDataConverter conv = new ShortToAbsPPhasePaintDataConverter();
                this.Phase3.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = value12 }, null, null, null);
            }
            else
            {
                this.Phase3.Content = "";
            }

            // ★3幅
            short value13 = 0;
            if (SnfValue != null && SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_3_WIDTH, ref value13) >= 0)
            {
                ShortToRelPPhasePaintDataConverter conv = new ShortToRelPPhasePaintDataConverter();
                this.Width3.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = value13 }, null, null, null);
            }
            else
            {
                this.Width3.Content = "";
            }

            // ★3彩度
            short value14 = 0;
            if (SnfValue != null && SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_3_SATURATION, ref value14) >= 0)
            {
                ShortToNormalPaintDataConverter conv = new ShortToNormalPaintDataConverter();
                this.Saturation3.Content = (string)conv.Convert(new CnaShortValue() { m_valid = true, m_value = value14 }, null, null, null);
            }
            else
            {
                this.Saturation3.Content = "";
            }

            // Always true. Read failures show up only as empty labels and are never reported to
            // the caller.
            return true;
        }

        /// <summary>
        /// エクスポートする
        /// </summary>
        public SnapDataCB Export()
        {
            // Stays null unless all three conditions hold, so callers must handle a null result.
            SnapDataCB cb_data = null;
            // Only a visible, selected panel with a snap file exports. Because of the null check,
            // SetSnapData always has a snap file to read.
            if (SnfValue != null && Visible == true && Select == true)
            {
                // SetSnapData replaces cb_data with a new package of the current commands.
                SetSnapData(ref cb_data);
            }
            // Either null or a package tagged with this panel's id and dirty flag.
            return cb_data;
        }

        /// <summary>
        /// インポートする
        /// </summary>
        /// <param name="cb_data">インポートするデータ</param>
        /// <param name="undo_data">アンドゥするのに必要なデータ(汚れデータの反転のみ)</param>
        public bool Import(SnapDataCB cb_data, ref SnapDataCB undo_data)
        {
            // Without a snap file there is nothing to write into, so the call returns false and
            // leaves undo_data untouched.
            if (SnfValue == null) { return false; }
            // Only packages made by the same kind of panel are accepted. cb_data is dereferenced
            // here, so it must not be null.
            if (cb_data.Id != PanelId) { return false; }

            // 取得によりデータを差し替えてもパネルは再構築されないため、
            // クリップボードのデータを復元できるようデータを参照渡しにより、
            // 現在のデータをメインコントローラに戻す
            SetSnapData(ref undo_data);

            // A panel that is already dirty takes the incoming package's flag. A clean panel
            // always becomes dirty. For example, clean plus a package flagged false gives true,
            // and dirty plus a package flagged false gives false, which also resets all frames.
            IsDirty = (IsDirty == true) ? cb_data.IsDirty : true;

            // スナップファイル内へデータ取込
            bool checkCatch = false;

            // ★スナップ取込

            // ★ＮＣスキン頻度
            bool ctSkinDetectValue = false;
            // The value is read from the package with the masked group first and then the absolute
            // group. The write into the snap file then tries masked first and then absolute on its
            // own, so the read and the write can succeed in different groups.
            if ((cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_SKIN_DETAIL_CH, 3, ref ctSkinDetectValue) >= 0)
                ||(cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_SKIN_DETAIL_CH, 3, ref ctSkinDetectValue) >= 0) )
            {
                // Only a successful write counts as imported. A value that was read but could not
                // be written leaves checkCatch unchanged.
                if ((SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_SKIN_DETAIL_CH, 3, ctSkinDetectValue) >= 0)
                    ||(SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_SKIN_DETAIL_CH, 3, ctSkinDetectValue) >= 0 ))
                {
                    // checkCatch becomes true after any one successful item, so the method reports
                    // success even when other items fail.
                    checkCatch = true;
                    // The changed cell is redrawn with the panel's current basis state. The second
                    // argument is the cell index in SetBasis, where 0 is the NC switch.
                    SetBasis(this.Basis, 0);
                }
            }

            // ★スキン頻度
            bool skinDetectValue = false;
            // The general skin-detail switch, bit 1 of function-03, maps to cell 1.
            if ((cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, 1, ref skinDetectValue) >= 0)
                ||(cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, 1, ref skinDetectValue) >= 0) )
            {
                if ((SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, 1, skinDetectValue) >= 0)
                    ||(SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, 1, skinDetectValue) >= 0) )
                {
                    checkCatch = true;
                    SetBasis(this.Basis, 1);
                }
            }

            // ★スキン頻度
            bool boolValue0 = false;
            // Channel 1 switch, bit 0, maps to cell 2. The following channel 1 analog values map
            // to cells 3 to 6.
            if ((cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_SKIN_DETAIL_CH, 0, ref boolValue0) >= 0 )
               ||( cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_SKIN_DETAIL_CH, 0, ref boolValue0) >= 0) )
            {
                if ((SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_SKIN_DETAIL_CH, 0, boolValue0) >= 0)
                    ||(SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_SKIN_DETAIL_CH, 0, boolValue0) >= 0) )
                {
                    checkCatch = true;
                    SetBasis(this.Basis, 2);
                }
            }

            // ★レベル
            short cnaShortValue = 0;
            // Analog items need both steps to succeed: read from the package's absolute group,
            // then write to the snap file's absolute group. "&&" skips the write when the read
            // fails.
            if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_1_LEVEL, ref cnaShortValue) >= 0)
                && (SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_1_LEVEL, cnaShortValue) >= 0))
            {
                checkCatch = true;
                SetBasis(this.Basis, 3);
            }

            // ★位相
            short cnaShortValue1 = 0;
            // Channel 1 phase, cell 4.
            if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_1_PHASE, ref cnaShortValue1) >= 0)
                && (SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_1_PHASE, cnaShortValue1) >= 0))
            {
                checkCatch = true;
                SetBasis(this.Basis, 4);
            }

            // ★幅
            short cnaShortValue2 = 0;
            // Channel 1 width, cell 5.
            if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_1_WIDTH, ref cnaShortValue2) >= 0)
                && (SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_1_WIDTH, cnaShortValue2) >= 0))
            {
                checkCatch = true;
                SetBasis(this.Basis, 5);
            }

            // ★彩度
            short cnaShortValue3 = 0;
            // Channel 1 saturation, cell 6.
            if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_1_SATURATION, ref cnaShortValue3) >= 0)
                && (SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_1_SATURATION, cnaShortValue3) >= 0))
            {
                checkCatch = true;
                SetBasis(this.Basis, 6);
            }

            // ★スキン頻度
            bool boolValue1 = false;
            // Channel 2 switch, bit 1, cell 7. Its analog values use cells 8 to 11.
            if ((cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_SKIN_DETAIL_CH, 1, ref boolValue1) >= 0 )
                ||(cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_SKIN_DETAIL_CH, 1, ref boolValue1) >= 0) )
            {
                if ((SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_SKIN_DETAIL_CH, 1, boolValue1) >= 0)
                    ||(SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_SKIN_DETAIL_CH, 1, boolValue1) >= 0) )
                {
                    checkCatch = true;
                    SetBasis(this.Basis, 7);
                }
            }

            // ★レベル
            short cnaShortValue4 = 0;
            // Channel 2 level, cell 8.
            if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_2_LEVEL, ref cnaShortValue4) >= 0)
                && (SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_2_LEVEL, cnaShortValue4) >= 0))
            {
                checkCatch = true;
                SetBasis(this.Basis, 8);
            }

            // ★位相
            short cnaShortValue5 = 0;
            if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_2_PHASE, ref cnaShortValue5) >= 0)
                && (SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_2_PHASE, cnaShortValue5) >= 0))
            {
                checkCatch = true;
                SetBasis(this.Basis, 9);
            }

            // ★幅
            short cnaShortValue6 = 0;
            if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_2_WIDTH, ref cnaShortValue6) >= 0)
                && (SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_2_WIDTH, cnaShortValue6) >= 0))
            {
                checkCatch = true;
                SetBasis(this.Basis, 10);
            }

            // ★彩度
            short cnaShortValue7 = 0;
            if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_2_SATURATION, ref cnaShortValue7) >= 0)
                && (SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_2_SATURATION, cnaShortValue7) >= 0))
            {
                checkCatch = true;
                SetBasis(this.Basis, 11);
            }

            // ★スキン頻度
            bool boolValue2 = false;
            // Channel 3 switch, bit 2, cell 12. Its analog values use cells 13 to 16.
            if ((cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_SKIN_DETAIL_CH, 2, ref boolValue2) >= 0)
                ||(cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_SKIN_DETAIL_CH, 2, ref boolValue2) >= 0) )
            {
                if ((SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_SKIN_DETAIL_CH, 2, boolValue2) >= 0)
                    ||(SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_SKIN_DETAIL_CH, 2, boolValue2) >= 0) )
                {
                    checkCatch = true;
                    SetBasis(this.Basis, 12);
                }
            }

            // ★レベル
            short cnaShortValue8 = 0;
            // Channel 3 level, cell 13.
            if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_3_LEVEL, ref cnaShortValue8) >= 0)
                && (SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_3_LEVEL, cnaShortValue8) >= 0))
            {
                checkCatch = true;
                SetBasis(this.Basis, 13);
            }

            // ★位相
            short cnaShortValue9 = 0;
            if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_3_PHASE, ref cnaShortValue9) >= 0)
                && (SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_3_PHASE, cnaShortValue9) >= 0))
            {
                checkCatch = true;
                SetBasis(this.Basis, 14);
            }

            // ★幅
            short value10 = 0;
            // Channel 3 width, cell 15. The local name matches one used in Show, but the two are
            // separate method scopes.
            if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_3_WIDTH, ref value10) >= 0)
                && (SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_3_WIDTH, value10) >= 0))
            {
                checkCatch = true;
                SetBasis(this.Basis, 15);
            }

            // ★彩度
            short value11 = 0;
            // Channel 3 saturation, cell 16, the last index that SetBasis accepts.
            if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_3_SATURATION, ref value11) >= 0)
                && (SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_3_SATURATION, value11) >= 0))
            {
                checkCatch = true;
                SetBasis(this.Basis, 16);
            }

            // Labels are redrawn only when at least one value was written. Otherwise they still
            // match the unchanged snap file.
            if (checkCatch == true) { Show(); }

            // False means either a rejected package or a package from which nothing could be
            // written. undo_data has already been filled in the second case.
            return checkCatch;
        }

        /// <summary>
        /// ベーシス設定
        /// </summary>
        /// <param name="isBasis">ベーシス有無</param>
        /// <param name="index">SnapヘッダINDEX</param>
        public bool SetBasis(bool isBasis, int index)
        {
            // Basis is stored before the index is checked, so an index outside 0 to 16 still
            // changes the flag, even though the method returns false and restyles nothing.
            this.Basis = isBasis;

            // Indices follow the label order used by Show and Import: 0 NC switch, 1 general
            // switch, then five cells for each channel (switch, level, phase, width, saturation).
            // For example, 9 is channel 2 phase (7 + 2), which gives Phase2.
            if (index == 0)
            {
                _SetBasis(isBasis, NaturalSkinDetail, rctNaturalSkinDetail);
            }
            else if (index == 1)
            {
                _SetBasis(isBasis, SkinDetail, rctSkinDetail);
            }
            else if (index == 2)
            {
                _SetBasis(isBasis, SkinDetail1, rctSkinDetail1);
            }
            else if (index == 3)
            {
                _SetBasis(isBasis, Level1, rctLevel1);
            }
            else if (index == 4)
            {
                _SetBasis(isBasis, Phase1, rctPhase1);
            }
            else if (index == 5)
            {
                _SetBasis(isBasis, Width1, rctWidth1);
            }
            else if (index == 6)
            {
                _SetBasis(isBasis, Saturation1, rctSaturation1);
            }
            else if (index == 7)
            {
                _SetBasis(isBasis, SkinDetail2, rctSkinDetail2);
            }
            else if (index == 8)
            {
                _SetBasis(isBasis, Level2, rctLevel2);
            }
            else if (index == 9)
            {
                _SetBasis(isBasis, Phase2, rctPhase2);
            }
            else if (index == 10)
            {
                _SetBasis(isBasis, Width2, rctWidth2);
            }
            else if (index == 11)
            {
                _SetBasis(isBasis, Saturation2, rctSaturation2);
            }
            else if (index == 12)
            {
                _SetBasis(isBasis, SkinDetail3, rctSkinDetail3);
            }
            else if (index == 13)
            {
                _SetBasis(isBasis, Level3, rctLevel3);
            }
            else if (index == 14)
            {
                _SetBasis(isBasis, Phase3, rctPhase3);
            }
            else if (index == 15)
            {
                _SetBasis(isBasis, Width3, rctWidth3);
            }
            else if (index == 16)
            {
                _SetBasis(isBasis, Saturation3, rctSaturation3);
            }
            else { return false; }
            // True only when the index matched one of the 17 cells.
            return true;
        }

        /// <summary>
        /// Restyles one label and its frame rectangle. Dispatcher.Invoke runs the change
        /// synchronously on the control's UI thread, so this works from any thread.
        /// </summary>
        private void _SetBasis(bool isBasis, Label lbl, Rectangle rct)
        {
            // A basis cell gets the comparison frame, the selected-cell background and the basis
            // foreground.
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
                // A non-basis cell's frame depends on IsDirty as it is when the delegate runs. The
                // foreground is left as it is, and CheckVariant sets it.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    // Dirty cells keep the comparison frame, and clean cells return to the normal
                    // frame.
                    if (IsDirty)
                    {
                        rct.Stroke = (Brush)Application.Current.FindResource("brushSceneComp");
                    }
                    else
                    {
                        rct.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    }
                    // The background is always reset to the normal cell brush, whatever the dirty
                    // state.
                    lbl.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }));
            }
        }

        /// <summary>
        /// バリアントチェック
        /// </summary>
        public bool CheckVariant(IMiniSnap ctrl, int index)
        {
            // This is a direct cast, not "as". Any IMiniSnap of another type throws
            // InvalidCastException, while a null ctrl gives null, and the "?." lookups below then
            // pass null labels.
            MsuSnapSkinDetailFileControl skinctrl = (MsuSnapSkinDetailFileControl)ctrl;

            // Same 0 to 16 index map as SetBasis. Any other index changes nothing and returns
            // false.
            if (index == 0)
            {
                _CheckVariant(skinctrl?.NaturalSkinDetail, NaturalSkinDetail);
            }
            else if (index == 1)
            {
                _CheckVariant(skinctrl?.SkinDetail, SkinDetail);
            }
            else if (index == 2)
            {
                _CheckVariant(skinctrl?.SkinDetail1, SkinDetail1);
            }
            else if (index == 3)
            {
                _CheckVariant(skinctrl?.Level1, Level1);
            }
            else if (index == 4)
            {
                _CheckVariant(skinctrl?.Phase1, Phase1);
            }
            else if (index == 5)
            {
                _CheckVariant(skinctrl?.Width1, Width1);
            }
            else if (index == 6)
            {
                _CheckVariant(skinctrl?.Saturation1, Saturation1);
            }
            else if (index == 7)
            {
                _CheckVariant(skinctrl?.SkinDetail2, SkinDetail2);
            }
            else if (index == 8)
            {
                _CheckVariant(skinctrl?.Level2, Level2);
            }
            else if (index == 9)
            {
                _CheckVariant(skinctrl?.Phase2, Phase2);
            }
            else if (index == 10)
            {
                _CheckVariant(skinctrl?.Width2, Width2);
            }
            else if (index == 11)
            {
                _CheckVariant(skinctrl?.Saturation2, Saturation2);
            }
            else if (index == 12)
            {
                _CheckVariant(skinctrl?.SkinDetail3, SkinDetail3);
            }
            else if (index == 13)
            {
                _CheckVariant(skinctrl?.Level3, Level3);
            }
            else if (index == 14)
            {
                _CheckVariant(skinctrl?.Phase3, Phase3);
            }
            else if (index == 15)
            {
                _CheckVariant(skinctrl?.Width3, Width3);
            }
            else if (index == 16)
            {
                _CheckVariant(skinctrl?.Saturation3, Saturation3);
            }
            else { return false; }
            // Returns true for a valid index even when _CheckVariant skipped the cell because this
            // panel is the basis.
            return true;
        }

        /// <summary>
        /// Colours this panel's label by comparing its text with the matching label of the
        /// reference panel.
        /// </summary>
        private void _CheckVariant(Label basisLbl, Label thisLbl)
        {
            // The basis panel is never marked as a variant of itself or of others. Its foreground
            // stays as _SetBasis set it.
            if (Basis) { return; }

            // With no reference label (null ctrl), the cell falls back to the default foreground.
            if (basisLbl != null)
            {
                // Comparing the panel with itself is skipped, so the foreground is left unchanged.
                if (basisLbl != thisLbl)
                {
                    // Content is read inside the dispatcher call because WPF labels may only be
                    // touched on their UI thread.
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        // The cast requires string Content, which Show guarantees. "!=" on strings
                        // compares values, so "ON" against "OFF" is a variant, while two empty
                        // cells match.
                        if ((String)basisLbl.Content != (String)thisLbl.Content)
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
                // No reference panel: the default foreground is restored.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    thisLbl.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                }));
            }
        }

        /// <summary>
        /// コンストラクター
        /// </summary>
        public MsuSnapSkinDetailFileControl()
        {
            // Builds the labels and rectangles declared in XAML. Until SnfValue is set, the labels
            // keep their XAML content.
            InitializeComponent();
        }

        /// <summary>
        /// スナップファイルにデータをセットする
        /// </summary>
        /// <param name="cb_data">取得するデータの差し替えがある時に使用するパネルコールバックデータ(挿し代えが必要な場合のみ使用する)</param>
        private void SetSnapData(ref SnapDataCB cb_data)
        {
            // Commands are collected in the same order that Import processes them. Only addresses
            // found in the snap file are added.
            List<SnapData> cmds = new List<SnapData>();

            // ★ＮＣスキン頻度
            SnapData ctSkinDetect = null;
            // The whole command at an address is fetched, masked group first and absolute second.
            // No bit index is passed, so this lookup and the later channel-switch lookups below
            // all request the same address.
            if ( (SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_SKIN_DETAIL_CH, ref ctSkinDetect) >= 0 )
                ||(SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_SKIN_DETAIL_CH, ref ctSkinDetect) >= 0) )
            {
                // Each successful lookup adds a new SnapData built from the fetched one.
                cmds.Add(new SnapData(ctSkinDetect));
            }

            // ★スキン頻度
            SnapData skinDetectValue = null;
            // Function-03 switch command, the source of the general skin-detail switch.
            if ( (SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, ref skinDetectValue) >= 0 )
                ||(SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, ref skinDetectValue) >= 0) )
            {
                cmds.Add(new SnapData(skinDetectValue));
            }

            // ★スキン頻度
            SnapData snapValue0 = null;
            // The channel-switch address again, fetched for the channel 1 entry. Each match adds
            // another entry to the list.
            if ( (SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_SKIN_DETAIL_CH, ref snapValue0) >= 0 )
                ||(SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_SKIN_DETAIL_CH, ref snapValue0) >= 0) )
            {
                cmds.Add(new SnapData(snapValue0));
            }

            // ★レベル
            SnapData snapValue1 = null;
            // Analog commands come only from the absolute analog group, as in Show and Import.
            if (SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_1_LEVEL, ref snapValue1) >= 0)
            {
                cmds.Add(new SnapData(snapValue1));
            }

            // ★位相
            SnapData snapValue2 = null;
            if (SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_1_PHASE, ref snapValue2) >= 0)
            {
                cmds.Add(new SnapData(snapValue2));
            }

            // ★幅
            SnapData snapValue3 = null;
            if (SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_1_WIDTH, ref snapValue3) >= 0)
            {
                cmds.Add(new SnapData(snapValue3));
            }

            // ★彩度
            SnapData snapValue4 = null;
            if (SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_1_SATURATION, ref snapValue4) >= 0)
            {
                cmds.Add(new SnapData(snapValue4));
            }

            // ★スキン頻度
            SnapData snapValue5 = null;
            // Channel-switch address again, for the channel 2 entry.
            if ( (SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_SKIN_DETAIL_CH, ref snapValue5) >= 0 )
                ||(SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_SKIN_DETAIL_CH, ref snapValue5) >= 0) )
            {
                cmds.Add(new SnapData(snapValue5));
            }

            // ★レベル
            SnapData snapValue6 = null;
            if (SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_2_LEVEL, ref snapValue6) >= 0)
            {
                cmds.Add(new SnapData(snapValue6));
            }

            // ★位相
            SnapData snapValue7 = null;
            if (SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_2_PHASE, ref snapValue7) >= 0)
            {
                cmds.Add(new SnapData(snapValue7));
            }

            // ★幅
            SnapData snapValue8 = null;
            if (SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_2_WIDTH, ref snapValue8) >= 0)
            {
                cmds.Add(new SnapData(snapValue8));
            }

            // ★彩度
            SnapData snapValue9 = null;
            if (SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_2_SATURATION, ref snapValue9) >= 0)
            {
                cmds.Add(new SnapData(snapValue9));
            }

            // ★スキン頻度
            SnapData snapValue10 = null;
            // Channel-switch address again, for the channel 3 entry.
            if ( (SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_SKIN_DETAIL_CH, ref snapValue10) >= 0 )
                ||(SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_SKIN_DETAIL_CH, ref snapValue10) >= 0) )
            {
                cmds.Add(new SnapData(snapValue10));
            }

            // ★レベル
            SnapData snapValue11 = null;
            if (SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_3_LEVEL, ref snapValue11) >= 0)
            {
                cmds.Add(new SnapData(snapValue11));
            }

            // ★位相
            SnapData snapValue12 = null;
            if (SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_3_PHASE, ref snapValue12) >= 0)
            {
                cmds.Add(new SnapData(snapValue12));
            }

            // ★幅
            SnapData snapValue13 = null;
            if (SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_3_WIDTH, ref snapValue13) >= 0)
            {
                cmds.Add(new SnapData(snapValue13));
            }

            // ★彩度
            SnapData snapValue14 = null;
            if (SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SKIN_DETAIL_3_SATURATION, ref snapValue14) >= 0)
            {
                cmds.Add(new SnapData(snapValue14));
            }

            // コールバック用データに変換
            cb_data = new SnapDataCB(PanelId, cmds.ToArray());
            // The package carries this panel's dirty flag, and Import later combines it with the
            // target panel's own flag.
            cb_data.IsDirty = IsDirty;
        }

        /// <summary>
        /// クリック発生を通知する
        /// </summary>
        protected void FireClicked(bool shift, bool ctrl)
        {
            // Passes the modifier key state so the host can handle shift or ctrl selection. Does
            // nothing without a registered callback.
            if (m_clicked != null) { m_clicked(this, shift, ctrl); }
        }

        /// <summary>
        /// ドラッグ発生を通知する
        /// </summary>
        protected void FireDraged()
        {
            // Tells the host to start a drag. The host, not this control, starts the actual drag
            // operation.
            if (m_draged != null) { m_draged(this); }
        }

        /// <summary>
        /// ドロップ発生を通知する
        /// </summary>
        protected void FireDroped(IDataObject data)
        {
            // Forwards the dropped data object unchanged to the host.
            if (m_droped != null) { m_droped(this, data); }
        }

        /// <summary>
        /// (PreviewMouseLeftButtonDown)左ボタン押下時に呼び出される
        /// </summary>
        private void UserControl_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Arms drag detection. PreviewMouseMove clears this after it raises a drag, so each
            // press raises at most one drag.
            DragStarted = true;
            // Position relative to this control, compared in PreviewMouseMove against the system
            // drag thresholds.
            DragStartPos = e.GetPosition(this);
            // False means this press began on an already-selected panel, so the click is deferred
            // until the button is released.
            DragStartSelected = false;

            // 未選択なら選択イベント発生
            if (Select != true)
            {
                // Modifier state is read at the moment of the press.
                bool shift = ((Keyboard.Modifiers & ModifierKeys.Shift) != 0);
                bool ctrl = ((Keyboard.Modifiers & ModifierKeys.Control) != 0);
                // An unselected panel is reported as clicked right away, so it is selected before
                // any drag starts.
                FireClicked(shift, ctrl);
                // Marks that the click has already been sent, which stops PreviewMouseLeftButtonUp
                // from sending a second one.
                DragStartSelected = true;
            }

            // Handling the preview event stops child labels from also processing the press.
            e.Handled = true;
        }

        /// <summary>
        /// (PreviewMouseLeftButtonUp)左ボタン開放時に呼び出される
        /// </summary>
        private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // 選択開始時なら（選択済みからの状態では呼ばない）
            if (DragStartSelected == false)
            {
                // Release on a panel that was already selected at press time: the click is sent
                // now, with the modifiers held at release.
                bool shift = ((Keyboard.Modifiers & ModifierKeys.Shift) != 0);
                bool ctrl = ((Keyboard.Modifiers & ModifierKeys.Control) != 0);
                // This runs whether or not a drag was raised during the press, because nothing
                // here clears DragStartSelected.
                FireClicked(shift, ctrl);
                // Marked handled only when a click was sent. Other releases continue to child
                // elements.
                e.Handled = true;
            }
        }

        /// <summary>
        /// (PreviewMouseMove)マウスカーソル移動時に呼び出される
        /// </summary>
        private void UserControl_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            // ドラッグドロップ時の移動処理(ドラッグ発生は左ボタン操作中のみ有効にする)
            if (DragStarted == true && e.LeftButton == MouseButtonState.Pressed)
            {
                // Only moves with the left button held and drag detection armed get here.
                Point pos = e.GetPosition(this);
                // A drag starts once either axis passes the system minimum drag distance. For
                // example, a horizontal threshold of 4 starts a drag after a 5-pixel move, while 4
                // pixels does not.
                if (   Math.Abs(pos.X - DragStartPos.X) > SystemParameters.MinimumHorizontalDragDistance
                    || Math.Abs(pos.Y - DragStartPos.Y) > SystemParameters.MinimumVerticalDragDistance)
                {
                    // Disarmed before notifying, so further moves during the same press do not
                    // raise another drag.
                    DragStarted = false;
                    // Handled is set only when the drag fires. Smaller moves pass through.
                    FireDraged();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// (PreviewDragOver)ドロップ挙動
        /// </summary>
        private void UserControl_PreviewDragOver(object sender, DragEventArgs e)
        {
            // Checked on every drag-over so the cursor shows whether a drop is allowed.
            IDataObject view = e.Data;
            // GetDataFormat registers the named format if needed and returns it. Only its Name is
            // used for the check.
            DataFormat df = DataFormats.GetDataFormat("PC-MSU SnapData");
            // Only data offered in this custom format is accepted.
            if (view != null && view.GetDataPresent(df.Name))
            {
                // Accepted data shows the copy effect. Move and link are never offered.
                e.Effects = DragDropEffects.Copy;
                e.Handled = true;
            }
            else
            {
                // Any other data shows the no-drop effect. It is still marked handled so the
                // drag-over does not continue to other handlers.
                e.Effects = DragDropEffects.None;
                e.Handled = true;
            }
        }

        /// <summary>
        /// (PreviewDrop)ドロップイベント発生時に呼び出される
        /// </summary>
        private void UserControl_PreviewDrop(object sender, DragEventArgs e)
        {
            // The drop is not checked against the format here. DragOver only changes the cursor
            // effect, so the drop callback receives whatever data arrives.
            IDataObject view = e.Data;
            // The host callback decides what to do with the data, for example by passing a package
            // to Import.
            FireDroped(view);    // ドロップイベント発生
            // Marked handled so the drop is not processed a second time by elements inside the
            // panel.
            e.Handled = true;
        }
    }
}
