/*
 * Shows and edits one scene's auto-iris settings as a row of cells: an on/off bit, three analog
 * values (level, APL, gain) and a detection window pattern. Show reads each value from the
 * assigned SceneFile and turns it into cell content, trying the CHU_SWITCH_WITH_MASK group before
 * CHU_SWITCH_ABS for the switch values. Import first snapshots the current values as undo data,
 * then copies whatever the incoming SceneDataCB holds into the file and redraws. Export packs the
 * same values only for a visible, selected control. CheckVariant colours the cells against a
 * reference control, and the mouse and drag handlers forward gestures to host callbacks set
 * through the Set*Callback methods.
 */
using Telririx.Common.CameraFile;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MiniSceneIF;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Telririx.Common;
using Telririx.Common.MsuConverter;

namespace Telririx.Controls.MsuMiniSceneAutoIris
{
    /// <summary>
    /// ユーザーコントロールの相互作用ロジック
    /// </summary>
    public partial class MsuMiniSceneAutoIrisControl : UserControl, IMiniScene
    {
        #region メンバ変数
        // シーンファイル
        private SceneFile m_scnFile = null;
        /// <summary>
        /// Stays -1 until the host assigns SceneNo; this control only stores the number and never
        /// uses it itself.
        /// </summary>
        private int m_sceneNo = -1;
        /// <summary>
        /// Backing field for Select. Export returns data only while it is true, and a mouse press
        /// fires its click at once only while it is false.
        /// </summary>
        private bool m_select = false;
        /// <summary>
        /// Backing field for IsDirty. SetSceneData copies it into exported and undo data, and
        /// Import and CheckVariant use it to choose between the compare border and the normal
        /// border.
        /// </summary>
        private bool m_dirty = false;
        #endregion

        #region イベント
        // クリック（ Select, Shift, Ctrl ）
        private event ClickDelegate m_clicked;
        // ドラック開始
        private event DragDelegate m_draged;
        // ドロップ
        private event DropDelegate m_droped;
        #endregion

        #region プロパティ
        // ドラッグしているかどうか
        private bool DragStarted { get; set; }
        // ドラッグ開始地点
        private Point DragStartPos { get; set; }
        // ドラッグ開始時に選択したかどうか
        private bool DragStartSelected { get; set; }
        /// <summary>
        /// パネルID
        /// </summary>
        public MiniSceneId PanelId { get { return MiniSceneId.PI_SCENE_AUTO_IRIS;  } }
        /// <summary>
        /// シーン番号
        /// </summary>
        public int SceneNo
        {
            get { return m_sceneNo; }
            set { m_sceneNo = value; }
        }
        /// <summary>
        /// 表示
        /// </summary>
        public bool Visible
        {
            // Reads true only for Visibility.Visible, so both Hidden and Collapsed count as not
            // visible, which makes Export return null.
            get { return Visibility == System.Windows.Visibility.Visible; }
            set
            {
                // False maps to Hidden rather than Collapsed, so the cell keeps its place in the
                // layout.
                if (value)
                    Visibility = System.Windows.Visibility.Visible;
                else
                    Visibility = System.Windows.Visibility.Hidden;
            }
        }
        /// <summary>
        /// シーンファイル
        /// </summary>
        public SceneFile Scene
        {
            get { return m_scnFile; }
            set
            {
                // Every assignment redraws at once. A null scene blanks all five cells, because
                // each lookup in Show first checks m_scnFile.
                m_scnFile = value;
                Show();
            }
        }
        /// <summary>
        /// 選択状態
        /// </summary>
        public bool Select
        {
            get { return m_select; }
            set
            {
                m_select = value;
                if (m_select)
                {
                    // Selection shows only as the brush on the outer border. Deselecting sets the
                    // brush to null, so no border is drawn.
                    this.border.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneSelect");
                }
                else
                {
                    this.border.BorderBrush = null;
                }
            }
        }
        /// <summary>
        /// 未保存状態
        /// </summary>
        public bool IsDirty
        {
            get { return m_dirty; }
            set
            {
                // Setting true changes no brush here, because Import and CheckVariant apply the
                // compare border. Setting false resets all five cell borders to the normal brush.
                m_dirty = value;
                if (!m_dirty)
                {
                    this.AutoIris.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    this.Level.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    this.APL.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    this.Gain.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    this.DetectPattern.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
            }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MsuMiniSceneAutoIrisControl()
        {
            // Builds the named XAML elements (border, AutoIris, Level, APL, Gain, DetectPattern)
            // that every other member reaches through this.
            InitializeComponent();
        }
        #endregion

        #region パブリックメソッド
        /// <summary>
        /// Each setter replaces the stored delegate instead of adding to it, so only the last
        /// handler passed is called, and passing null switches that notification off.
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
        /// コマンドのデータを表示する
        /// </summary>
        public bool Show()
        {
            // The same ref variable serves both lookups. Because of the ||, the CHU_SWITCH_ABS
            // group is read only when the masked lookup returns a negative result.
            bool enable = false;

            if (m_scnFile != null)
            {
                // [CommandGroup(41) Command1(131) Bit_位置(3)]
                // [CommandGroup(33) Command1(131) Bit_位置(3)]
                if ( m_scnFile.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, 3, ref enable) >= 0 ||
                     m_scnFile.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, 3, ref enable) >= 0)
                {
                    // A found bit shows as ON or OFF.
                    if (enable)
                        AutoIris.Content = "ON";
                    else
                        AutoIris.Content = "OFF";
                }
                else
                {
                    // An empty string means the bit is missing from both groups, which differs
                    // from OFF. CheckVariant and the dirty border logic treat empty content as "no
                    // value".
                    AutoIris.Content = "";
                }
            }
            else
            {
                AutoIris.Content = "";
            }

            // Each analog value is shown only when the lookup returns a non-negative result.
            // Otherwise the cell is emptied, so values from a previous scene never remain on
            // screen.
            short level = 0;
            // [CommandGroup(35) Command1(80) An_アイリスレベル]
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_AUTO_IRIS_LEVEL, ref level) >= 0)
            {
                // The converter is called directly in code rather than through a binding. The raw
                // short is wrapped as a valid CnaShortValue so the converter formats it, and the
                // target type, parameter and culture arguments are passed as null.
                ShortToNormalPaintDataConverter converter = new ShortToNormalPaintDataConverter();
                CnaShortValue value = new CnaShortValue() { m_valid = true, m_value = level };
                Level.Content = (string)converter.Convert(value, null, null, null);
            }
            else
                Level.Content = "";

            // Same read-and-format pattern as the level, using the CHU_AN_IRIS_MIX_RATIO address
            // for the APL cell.
            short apl = 0;
            // [CommandGroup(35) Command1(64) An_APL値]
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_IRIS_MIX_RATIO, ref apl) >= 0)
            {
                ShortToNormalPaintDataConverter converter = new ShortToNormalPaintDataConverter();
                CnaShortValue value = new CnaShortValue() { m_valid = true, m_value = apl };
                APL.Content = (string)converter.Convert(value, null, null, null);
            }
            else
                APL.Content = "";

            // Same pattern again, using the CHU_AN_AUTO_IRIS_GAIN_P address for the gain cell.
            short gain = 0;
            // [CommandGroup(35) Command1(77) An_ゲイン値]
            if (m_scnFile != null && m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_AUTO_IRIS_GAIN_P, ref gain) >= 0)
            {
                ShortToNormalPaintDataConverter converter = new ShortToNormalPaintDataConverter();
                CnaShortValue value = new CnaShortValue() { m_valid = true, m_value = gain };
                Gain.Content = (string)converter.Convert(value, null, null, null);
            }
            else
                Gain.Content = "";

            // [CommandGroup(41) Command1(10) Sw_矩形No.+Sw_矩形表示]
            // [CommandGroup(33) Command1(10) Sw_矩形No.+Sw_矩形表示]
            byte rectNo = 0, rectIndicate = 0;
            // Both groups are tried in the same order as for the on/off bit. rectIndicate is
            // filled but not shown; only the rectangle number drives the display.
            if (m_scnFile != null && (m_scnFile.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_AUTO_IRIS_WINDOW_PATTERN, ref rectNo, ref rectIndicate) >= 0 ||
                m_scnFile.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_AUTO_IRIS_WINDOW_PATTERN, ref rectNo, ref rectIndicate) >= 0))
            {
                // The converter's result is assigned as an object without a cast, so
                // DetectPattern.Content may hold a graphic rather than a string.
                // SetDetectPatternColor and CheckVariant branch on that type.
                CnaByteValueToAutoIrisWindowPatternGraphicConverter converter = new CnaByteValueToAutoIrisWindowPatternGraphicConverter();
                CnaByteValue value = new CnaByteValue() { m_valid = true, m_value = rectNo };
                DetectPattern.Content = converter.Convert(value, null, null, null);
                // Tag keeps the raw rectangle number next to the rendered content.
                DetectPattern.Tag = rectNo;
            }
            else
                DetectPattern.Content = "";

            // Returns true in every case, including when no value was found.
            return true;
        }

        /// <summary>
        /// シーンデータのエキスポート
        /// </summary>
        /// <returns></returns>
        public SceneDataCB Export()
        {
            // Returns null unless a scene is assigned, the control is visible and it is selected.
            // For example, a visible but unselected control exports null, so callers must expect a
            // null result.
            SceneDataCB cbData = null;
            if (m_scnFile != null)
            {
                if (Visible)
                {
                    if (Select)
                    {
                        SetSceneData(ref cbData);
                    }
                }
            }
            return cbData;
        }

        /// <summary>
        /// シーンデータのインポート
        /// </summary>
        /// <param name="cb_data">インポートデータ</param>
        /// <param name="undo_data">UNDOデータ</param>
        /// <returns></returns>
        public bool Import(SceneDataCB cb_data, ref SceneDataCB undo_data)
        {
            // 利用可能かどうかをチェックする
            if (m_scnFile == null)
                return false;
            // パネルIDが正しいかチェック
            if (cb_data.Id != this.PanelId)
                return false;

            // Captures the current file values, together with the current dirty flag, before
            // anything is overwritten, so the undo data reflects the state before this import.
            // This runs even when nothing is written later. Next, the dirty flag is updated: a
            // clean control always becomes dirty, while a dirty control takes the incoming flag,
            // so dirty plus clean data gives false.
            SetSceneData(ref undo_data);

            // Temp保存
            this.IsDirty = (this.IsDirty) ? cb_data.IsDirty : true;

            // Set when at least one value is stored. It triggers the single Show call at the end
            // and is also the return value.
            bool write = false;
            bool enable = false;
            // [CommandGroup(41) Command1(131) Bit_位置(3)]
            // [CommandGroup(33) Command1(131) Bit_位置(3)]
            if ( cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, 3, ref enable) >= 0 ||
                 cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, 3, ref enable) >= 0 )
            {
                // The write tries the masked group first and the absolute group only if that
                // returns a negative result. If both fail, the cell border is left as it was.
                if (m_scnFile.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, 3, enable) >= 0 ||
                    m_scnFile.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, 3, enable) >= 0)
                {
                    write = true;
                    // Each written cell gets the compare border while the control is dirty and the
                    // normal border otherwise, using the flag already updated above.
                    AutoIris.BorderBrush = this.IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
            }

            short level = 0;
            // [CommandGroup(35) Command1(80) An_アイリスレベル]
            if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_AUTO_IRIS_LEVEL, ref level) >= 0 && m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_AUTO_IRIS_LEVEL, level) >= 0)
            {
                // For analog values, the read from cb_data and the write to m_scnFile must both
                // succeed. The && skips the write when the incoming data lacks the value.
                write = true;
                Level.BorderBrush = this.IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }

            short apl = 0;
            // [CommandGroup(35) Command1(64) An_APL値]
            if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_IRIS_MIX_RATIO, ref apl) >= 0 && m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_IRIS_MIX_RATIO, apl) >= 0)
            {
                write = true;
                APL.BorderBrush = this.IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }

            short gain = 0;
            // [CommandGroup(35) Command1(77) An_ゲイン値]
            if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_AUTO_IRIS_GAIN_P, ref gain) >= 0 && m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_AUTO_IRIS_GAIN_P, gain) >= 0)
            {
                write = true;
                Gain.BorderBrush = this.IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }

            byte rectNo = 0;
            byte rectIndicate = 0;
            // [CommandGroup(41) Command1(10) Sw_矩形No.+Sw_矩形表示]
            // [CommandGroup(33) Command1(10) Sw_矩形No.+Sw_矩形表示]
            if (cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_AUTO_IRIS_WINDOW_PATTERN, ref rectNo, ref rectIndicate) >= 0 ||
                cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_AUTO_IRIS_WINDOW_PATTERN, ref rectNo, ref rectIndicate) >= 0)
            {
                // The rectangle number and its display flag are written together as one switch
                // command, with the same masked-then-absolute order.
                if (m_scnFile.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_AUTO_IRIS_WINDOW_PATTERN, rectNo, rectIndicate) >= 0 ||
                    m_scnFile.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_AUTO_IRIS_WINDOW_PATTERN, rectNo, rectIndicate) >= 0)
                {
                    write = true;
                    DetectPattern.BorderBrush = this.IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
            }

            // One Show refreshes every cell's content after all the writes. Show changes content
            // only, so the border brushes set above stay.
            if (write)
                this.Show();

            // False means the incoming data held none of the five values, or none could be stored;
            // the undo data has still been replaced.
            return write;
        }

        /// <summary>
        /// 齟齬チェック
        /// </summary>
        /// <param name="ctrl"></param>
        public void CheckVariant(IMiniScene ctrl)
        {
            // A null argument casts to null, so every cell takes the final else branch and gets
            // normal colours.
            MsuMiniSceneAutoIrisControl variantCtrl = (MsuMiniSceneAutoIrisControl)ctrl;
            // The reference control marks itself with the basis foreground and the selected-cell
            // background. Any other control compares its displayed text with the reference's text,
            // and equal or empty-on-both values keep the normal colours.
            if (variantCtrl != null && variantCtrl == this)
            {
                this.AutoIris.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                this.AutoIris.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
            }
            else if (variantCtrl != null && (string)variantCtrl.AutoIris.Content != (string)this.AutoIris.Content)
            {
                this.AutoIris.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                this.AutoIris.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }
            else
            {
                this.AutoIris.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                this.AutoIris.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }

            if (variantCtrl != null && variantCtrl == this)
            {
                this.Level.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                this.Level.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
            }
            else if (variantCtrl != null && (string)variantCtrl.Level.Content != (string)this.Level.Content)
            {
                this.Level.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                this.Level.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }
            else
            {
                this.Level.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                this.Level.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }

            if (variantCtrl != null && variantCtrl == this)
            {
                this.APL.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                this.APL.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
            }
            else if (variantCtrl != null && (string)variantCtrl.APL.Content != (string)this.APL.Content)
            {
                this.APL.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                this.APL.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }
            else
            {
                this.APL.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                this.APL.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }

            if (variantCtrl != null && variantCtrl == this)
            {
                this.Gain.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                this.Gain.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
            }
            else if (variantCtrl != null && (string)variantCtrl.Gain.Content != (string)this.Gain.Content)
            {
                this.Gain.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                this.Gain.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }
            else
            {
                this.Gain.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                this.Gain.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }

            // The pattern is compared through the scene data rather than the Content, because
            // Content can be a graphic object. Only the rectangle numbers are compared; the
            // display flags are ignored. If either scene lacks the value, the cell counts as
            // matching.
            byte vRectNo = 0;
            byte vRectOn = 0;
            byte rectNo = 0;
            byte rectOn = 0;
            if (variantCtrl != null && variantCtrl == this)
            {
                SetDetectPatternColor((SolidColorBrush)Application.Current.FindResource("brushSceneBasis"));
                this.DetectPattern.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
            }
            else if (variantCtrl != null &&
                    variantCtrl.Scene != null &&
                    this.Scene != null &&
                    (variantCtrl.Scene.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_AUTO_IRIS_WINDOW_PATTERN, ref vRectNo, ref vRectOn) >= 0 || variantCtrl.Scene.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_AUTO_IRIS_WINDOW_PATTERN, ref vRectNo, ref vRectOn) >= 0) &&
                    (this.Scene.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_AUTO_IRIS_WINDOW_PATTERN, ref rectNo, ref rectOn) >= 0 || this.Scene.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_AUTO_IRIS_WINDOW_PATTERN, ref rectNo, ref rectOn) >= 0) &&
                    vRectNo != rectNo)
            {
                SetDetectPatternColor((SolidColorBrush)Application.Current.FindResource("brushSceneVariant"));
                this.DetectPattern.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }
            else
            {
                SetDetectPatternColor(null);
                this.DetectPattern.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }

            // The reference control gets the compare border on all five cells. Other controls get
            // it only while dirty, and then only on cells that actually show a value.
            if (variantCtrl != null && variantCtrl == this)
            {
                this.AutoIris.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                this.Level.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                this.APL.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                this.Gain.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                this.DetectPattern.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
            }
            else
            {
                if (this.IsDirty)
                {
                    if (!String.IsNullOrEmpty((string)this.AutoIris.Content))
                        this.AutoIris.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                    else
                        this.AutoIris.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");

                    if (!String.IsNullOrEmpty((string)this.Level.Content))
                        this.Level.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                    else
                        this.Level.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");

                    if (!String.IsNullOrEmpty((string)this.APL.Content))
                        this.APL.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                    else
                        this.APL.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");

                    if (!String.IsNullOrEmpty((string)this.Gain.Content))
                        this.Gain.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                    else
                        this.Gain.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");

                    // Content must be non-null here because GetType is called on it. After Show it
                    // holds either the converter's result or an empty string, and a graphic result
                    // counts as a shown value.
                    if (this.DetectPattern.Content.GetType() == typeof(Border))
                    {
                        if ((Border)this.DetectPattern.Content != null)
                            this.DetectPattern.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                        else
                            this.DetectPattern.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    }
                    else if (!String.IsNullOrEmpty((string)this.DetectPattern.Content))
                        this.DetectPattern.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                    else
                        this.DetectPattern.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
                else
                {
                    this.AutoIris.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    this.Level.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    this.APL.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    this.Gain.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    this.DetectPattern.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
            }
        }
        #endregion

        #region プライベートメソッド
        /// <summary>
        /// Applies a highlight to the pattern cell according to what it holds. A Border graphic
        /// receives the brush on its own border, and null clears that border. String content
        /// receives the brush as its text colour, and null restores the default foreground. Null
        /// content and any other type are left untouched.
        /// </summary>
        private void SetDetectPatternColor(Brush br)
        {
            if (this.DetectPattern.Content != null)
            {
                if (this.DetectPattern.Content.GetType() == typeof(Border))
                {
                    ((Border)this.DetectPattern.Content).BorderBrush = br;
                }
                else if (this.DetectPattern.Content.GetType() == typeof(String))
                {
                    this.DetectPattern.Foreground = (br != null) ? br : (SolidColorBrush)Application.Current.FindResource("brushForeground");
                }
            }
        }

        /// <summary>
        /// シーンデータのセット
        /// </summary>
        private void SetSceneData(ref SceneDataCB cb_data)
        {
            // Builds a snapshot of the five settings as raw command records. Settings missing from
            // the file are left out, so the array holds between zero and five entries. Callers
            // must check m_scnFile first, because it is used here without a null check.
            List<SceneData> listData = new List<SceneData>();
            // Reused for every lookup through ref, so each found record is wrapped in a new
            // SceneData before the next lookup overwrites it.
            SceneData command = null;

            // アイリスON/OFF関連を保存しておく
            // [CommandGroup(41) Command1(131) Bit_位置(3)]
            // [CommandGroup(33) Command1(131) Bit_位置(3)]
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, ref command) >= 0 ||
                m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_03, ref command) >= 0)
            {
                listData.Add(new SceneData(command));
            }

            // [CommandGroup(35) Command1(80) An_アイリスレベル]
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_AUTO_IRIS_LEVEL, ref command) >= 0)
            {
                listData.Add(new SceneData(command));
            }
            // [CommandGroup(35) Command1(64) An_APL値]
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_IRIS_MIX_RATIO, ref command) >= 0)
            {
                listData.Add(new SceneData(command));
            }
            // [CommandGroup(35) Command1(77) An_ゲイン値]
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_AUTO_IRIS_GAIN_P, ref command) >= 0)
            {
                listData.Add(new SceneData(command));
            }

            // [CommandGroup(41) Command1(10) Sw_矩形No.+Sw_矩形表示]
            // [CommandGroup(33) Command1(10) Sw_矩形No.+Sw_矩形表示]
            if ( m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_AUTO_IRIS_WINDOW_PATTERN, ref command) >= 0 ||
                 m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_AUTO_IRIS_WINDOW_PATTERN, ref command) >= 0)
            {
                listData.Add(new SceneData(command));
            }

            // The ref target is always replaced, even when the list is empty. It is tagged with
            // PanelId so that Import on a control with a different panel id rejects it.
            cb_data = new SceneDataCB(PanelId, listData.ToArray());
            // Carries the current dirty flag, which Import uses on the receiving side to set its
            // own flag.
            cb_data.IsDirty = this.IsDirty;
        }
        #endregion

        #region イベント処理
        /// <summary>
        /// These three helpers call the host callback with this control as sender. The null checks
        /// matter because nothing is registered until the host calls the matching Set*Callback
        /// method.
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

        /// <summary>
        /// Arms drag detection and records the start point relative to this control. An unselected
        /// control fires its click immediately with the current Shift and Ctrl state, and
        /// DragStartSelected records that so the release does not fire a second click. Handled
        /// stops the press from reaching the inner cells.
        /// </summary>
        private void UserControl_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragStarted = true;
            this.DragStartPos = e.GetPosition(this);
            this.DragStartSelected = false;
            if (!this.Select)
            {
                bool shift = (Keyboard.Modifiers & ModifierKeys.Shift) != 0;
                bool ctrl = (Keyboard.Modifiers & ModifierKeys.Control) != 0;
                this.FireClicked(shift, ctrl);
                this.DragStartSelected = true;
            }
            e.Handled = true;
        }

        /// <summary>
        /// A press on a control that was already selected fires its click here, on release, rather
        /// than at press time. Releases that follow a press which selected the control fire
        /// nothing.
        /// </summary>
        private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (!this.DragStartSelected)
            {
                bool shift = (Keyboard.Modifiers & ModifierKeys.Shift) != 0;
                bool ctrl = (Keyboard.Modifiers & ModifierKeys.Control) != 0;
                this.FireClicked(shift, ctrl);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Starts a drag once the pointer moves beyond the system minimum drag distance on either
        /// axis. For example, with a minimum of 4, a move from (10,10) to (15,11) exceeds it
        /// horizontally (5 &gt; 4). Clearing DragStarted makes the drag callback fire only once per
        /// press.
        /// </summary>
        private void UserControl_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (this.DragStarted && e.LeftButton == MouseButtonState.Pressed)
            {
                // 現在の座標を取得。
                Point pos = e.GetPosition(this);

                // 開始点から上下左右へOSが定めたドラッグ距離分離れればドラッグ開始。
                if (Math.Abs(pos.X - this.DragStartPos.X) > SystemParameters.MinimumHorizontalDragDistance ||
                    Math.Abs(pos.Y - this.DragStartPos.Y) > SystemParameters.MinimumVerticalDragDistance)
                {
                    // ドラッグ開始フラグを落とす
                    this.DragStarted = false;

                    // ドラッグ開始のイベント呼び出し
                    this.FireDraged();

                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Offers Copy only when the dragged data holds the named scene-data format, and None
        /// otherwise. The event is marked handled in both cases, so parent elements do not override
        /// the effect.
        /// </summary>
        private void UserControl_PreviewDragOver(object sender, DragEventArgs e)
        {
            IDataObject data = e.Data;
            // GetDataFormat registers the format name on first use and returns the same format
            // afterwards, so its Name matches the one used when the data was placed.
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
        /// The raw data object goes to the host callback as it is. The format check in the
        /// drag-over handler affects only the drop effect shown to the user, not what reaches the
        /// host.
        /// </summary>
        private void UserControl_PreviewDrop(object sender, DragEventArgs e)
        {
            IDataObject data = e.Data;

            // ドロップのイベント呼び出し
            this.FireDroped(data);

            e.Handled = true;
        }
        #endregion
    }
}
