/*
 * A WPF control that shows three optical-filter settings of one scene: the ND filter byte, the CC
 * filter byte, and bit 2 of the FUNCTION_05 switch, which is shown as ON/OFF in Filter5600k.
 * Assigning Scene calls Show. Show reads each value from the masked switch group first and falls
 * back to the absolute switch group, then converts it to label text. Export and Import both use
 * SetSceneData to snapshot those commands as a SceneDataCB. Import writes an incoming block back
 * into the file, marks the changed cells and redraws, and CheckVariant colours each cell by
 * comparing its text with a reference control. Mouse and drag-drop handlers turn pointer input
 * into the click, drag and drop callbacks that the owner registers through the Set…Callback
 * methods.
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



namespace Telririx.Controls.MsuMiniSceneOpticalFilter
{
    /// <summary>
    /// MsuMiniSceneOpticalFilterControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuMiniSceneOpticalFilterControl : UserControl, IMiniScene
    {
        /// <summary>
        /// Starts at -1 until the owner assigns a number; this class only stores it and hands it
        /// back.
        /// </summary>
        private int                 m_sceneNo = -1;
        /// <summary>
        /// Null means no scene is loaded: Show blanks every label, Export returns null and Import
        /// returns false.
        /// </summary>
        private SceneFile           m_scnFile;      // ファイル
        /// <summary>
        /// Backing value for Select; Export only produces data while this is true.
        /// </summary>
        private bool                m_select;
        /// <summary>
        /// Backing value for IsDirty; Import and CheckVariant read it to decide whether cell
        /// borders get the brushSceneComp highlight.
        /// </summary>
        private bool                m_dirty;

        /// <summary>
        /// Because the Set…Callback methods assign rather than add, each of these events holds at
        /// most one handler at a time.
        /// </summary>
        private event ClickDelegate m_clicked;      // クリック時のコールバック
        private event DragDelegate  m_draged;       // ドラッグ時のコールバック
        private event DropDelegate  m_droped;       // ドロップ時のコールバック
        /// <summary>
        /// Set on mouse down and cleared once a drag fires, so one press raises at most one drag
        /// callback.
        /// </summary>
        private bool DragStarted { get; set; }
        private Point DragStartPos { get; set; }
        /// <summary>
        /// True when the press itself selected the control; mouse up then skips its click so the
        /// press does not raise a second one.
        /// </summary>
        private bool DragStartSelected { get; set; }

        #region インタフェースの実装

        /// <summary>
        /// パネルIDを返す
        /// </summary>
        public MiniSceneId PanelId
        {
            get { return MiniSceneId.PI_SCENE_OPTICAL_FILTER; }
        }

        /// <summary>
        /// シーン番号
        /// </summary>
        public int SceneNo
        {
            get { return m_sceneNo; }
            set { m_sceneNo = value; }
        }

        /// <summary>
        /// 表示可能状態 取得
        /// </summary>
        public bool Visible
        {
            // Only Visible counts as shown, so a control hidden by any other means reports false
            // and is skipped by Export.
            get { return (Visibility == Visibility.Visible) ? true : false; }
            set
            {
                // Hiding uses Collapsed, so the control also gives up its layout space.
                Visibility = (value == true) ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// ファイルデータ 取得/設定
        /// </summary>
        public SceneFile Scene
        {
            get { return m_scnFile; }
            set
            {
                m_scnFile = value;
                // Show runs on every assignment, including null, which clears all three labels.
                Show();
            }
        }

        /// <summary>
        /// 選択状態 取得/設定
        /// </summary>
        public bool Select
        {
            get { return m_select; }
            set
            {
                m_select = value;

                if (m_select)   // 選択中
                {
                    // The border only takes a brush while the control is selected; a null brush
                    // removes the selection frame.
                    border.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneSelect");
                }
                else            // 非選択
                {
                    border.BorderBrush = null;
                }
            }
        }

        /// <summary>
        /// データ変更フラグ 取得/設定
        /// </summary>
        public bool IsDirty
        {
            get { return m_dirty; }
            set
            {
                m_dirty = value;

                // Setting the flag to true changes no borders here, because Import and
                // CheckVariant apply the highlight. Clearing it resets all three cell borders at
                // once.
                if (m_dirty == false) // クリーン：背景色を戻す
                {
                    FilterND.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    FilterCC.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Filter5600k.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
            }
        }

        /// <summary>
        /// クリック時のコールバック設定
        /// </summary>
        /// <param name="Clicked">コールバック関数</param>
        public void SetClickCallback(ClickDelegate Clicked)
        {
            // Replaces any earlier handler; passing null turns the callback off, because
            // FireClicked checks for null.
            m_clicked = Clicked;
        }

        /// <summary>
        /// ドラッグ時のコールバック設定
        /// </summary>
        /// <param name="Draged">コールバック関数</param>
        public void SetDragCallback(DragDelegate Draged)
        {
            m_draged = Draged;
        }

        /// <summary>
        /// ドロップ時のコールバック設定
        /// </summary>
        /// <param name="Droped">コールバック関数</param>
        public void SetDropCallback(DropDelegate Droped)
        {
            m_droped = Droped;
        }

        /// <summary>
        /// データ表示
        /// </summary>
        /// <returns>結果</returns>
        public bool Show()
        {
            // ND Filter
            {
                // dmy receives the second output of the lookup, which Show does not display.
                byte nd = 0;
                byte dmy = 0;
                // Short-circuit order: when the masked-group lookup returns 0 or more, the
                // absolute-group lookup is skipped. A negative result from both lookups means the
                // scene has no ND value, and the label is blanked.
                if (m_scnFile != null && (m_scnFile.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FILTER_1_ND, ref nd, ref dmy) >= 0 || m_scnFile.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FILTER_1_ND, ref nd, ref dmy) >= 0))
                {
                    ByteToNdFilterConverter cnv = new ByteToNdFilterConverter();
                    // The raw byte is wrapped as a valid CnaByteValue because that is what the
                    // converter accepts. It is called directly with null target type, parameter
                    // and culture instead of through a binding.
                    FilterND.Content = (string)cnv.Convert(new Telririx.Common.CnaClassLibrary.CnaByteValue() { m_valid=true, m_value=nd }, null, null, null);
                }
                else
                {
                    FilterND.Content = "";
                }
            }
            
            // CC Filter
            {
                // Same masked-then-absolute lookup as the ND block, but using the FILTER_2_CC
                // address and ByteToCcFilterConverter.
                byte cc = 0;
                byte dmy = 0;
                if (m_scnFile != null && (m_scnFile.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FILTER_2_CC, ref cc, ref dmy) >= 0 || m_scnFile.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FILTER_2_CC, ref cc, ref dmy) >= 0))
                {
                    ByteToCcFilterConverter cnv = new ByteToCcFilterConverter();
                    FilterCC.Content = (string)cnv.Convert(new Telririx.Common.CnaClassLibrary.CnaByteValue() { m_valid = true, m_value = cc }, null, null, null);
                }
                else
                {
                    FilterCC.Content = "";
                }
            }
            
            // Correlated color temperature Filter
            {
                bool v = false;
                // Reads only bit 2 of the FUNCTION_05 switch byte, not the whole byte; the other
                // bits of that switch are not shown by this control.
                if (m_scnFile != null && (m_scnFile.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_05, 2, ref v) >= 0 || m_scnFile.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_05, 2, ref v) >= 0))
                {
                    // Any true bit shows "ON" and a false bit shows "OFF". The blank case below is
                    // kept apart for a value that is absent, not off.
                    if (v != false)
                    {
                        Filter5600k.Content = "ON";
                    }
                    else
                    {
                        Filter5600k.Content = "OFF";
                    }
                }
                else
                {
                    // CheckVariant relies on this empty text to tell a missing value from a
                    // present one when it chooses border colours.
                    Filter5600k.Content = "";
                }
            }

            // Always returns true, even when every value is missing and the labels are blank.
            return true;
        }

        /// <summary>
        /// シーン設定内容を出力
        /// </summary>
        /// <returns>出力したシーン設定内容</returns>
        public SceneDataCB Export()
        {
            SceneDataCB cb_data = null;
            // A block is produced only when a scene is loaded and the control is both visible and
            // selected; otherwise the caller gets null.
            if (m_scnFile != null && Visible && Select)
            {
                SetSceneData(ref cb_data);
            }
            return cb_data;
        }

        /// <summary>
        /// シーン設定内容の取り込み
        /// </summary>
        /// <param name="cb_data">取り込むシーン設定内容</param>
        /// <param name="undo_data">取り込み前のシーン設定内容</param>
        /// <returns>true:成功 false:失敗</returns>
        public bool Import(SceneDataCB cb_data, ref SceneDataCB undo_data)
        {
            // Both guards return before undo_data or the file are touched, so a rejected import
            // leaves everything unchanged.
            if (m_scnFile == null)
            {
                return false;
            }

            // Blocks from a different mini-scene panel type are refused by comparing their panel
            // id with this control's.
            if (cb_data.Id != PanelId)
            {
                return false;
            }

            // 取り込み前のデータを保持しておく
            SetSceneData(ref undo_data);

            // この操作でダーティになったら、Undoで戻ってもダーティなまま
            IsDirty = IsDirty ? cb_data.IsDirty : true;

            // Before this point, undo_data holds a snapshot taken by SetSceneData. IsDirty was
            // then set as follows: a clean control becomes dirty; an already dirty control takes
            // the incoming block's flag, so a block carrying false clears the flag and resets the
            // borders. modified stays false unless at least one of the three values is written.
            bool modified = false;
            
            // ND Filter
            {
                byte nd = 0;
                byte mask = 0;
                // The mask read from the incoming block is passed on unchanged to the write. The
                // write tries the masked group first and then the absolute group, regardless of
                // which group the incoming value was found in.
                if (cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FILTER_1_ND, ref nd, ref mask) >= 0 || cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FILTER_1_ND, ref nd, ref mask) >= 0)
                {
                    if (m_scnFile.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FILTER_1_ND, nd, mask) >= 0 || m_scnFile.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FILTER_1_ND, nd, mask) >= 0)
                    {
                        modified = true;
                        // A written cell gets the brushSceneComp border only while the control is
                        // dirty; otherwise it gets the normal cell brush.
                        FilterND.BorderBrush = IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    }
                }
            }

            // CC Filter
            {
                byte cc = 0;
                byte mask = 0;
                // Same read-then-write chain as ND, but for the CC filter address.
                if (cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FILTER_2_CC, ref cc, ref mask) >= 0 || cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FILTER_2_CC, ref cc, ref mask) >= 0)
                {
                    if (m_scnFile.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FILTER_2_CC, cc, mask) >= 0 || m_scnFile.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FILTER_2_CC, cc, mask) >= 0)
                    {
                        modified = true;
                        FilterCC.BorderBrush = IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    }
                }
            }

            // Correlated color temperature Filter
            {
                bool v = false;
                if (cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_05, 2, ref v) >= 0 || cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_05, 2, ref v) >= 0)
                {
                    // Only bit 2 of FUNCTION_05 is written, so the other bits of that switch in
                    // the scene file keep their values.
                    if (m_scnFile.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_05, 2, v) >= 0 || m_scnFile.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_05, 2, v) >= 0)
                    {
                        modified = true;
                        Filter5600k.BorderBrush = IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    }
                }
            }

            // Show runs only when a value was actually written, so the labels match the file.
            // False is returned when the block held none of the three commands or every write
            // failed.
            if (modified)
            {
                Show();
            }
            return modified;
        }

        public void CheckVariant(IMiniScene ctrl)
        {
            // ctrl is the reference control. A direct cast throws for any other IMiniScene type,
            // while null passes through and every cell then falls into the normal case.
            MsuMiniSceneOpticalFilterControl msc = (MsuMiniSceneOpticalFilterControl)ctrl;
            // Three cases per cell: the reference control itself gets basis colours; a cell whose
            // text differs from the reference's cell gets the variant colour, for example "OFF"
            // here against "ON" there; otherwise the label default applies. Because the comparison
            // uses the displayed text, two raw bytes that convert to the same text count as equal.
            if (msc != null && msc == this)
            {
                // イニシャル用
                FilterND.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                FilterND.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
            }
            else if (msc != null && (string)msc.FilterND.Content != (string)FilterND.Content)
            {
                // バリアント
                FilterND.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                FilterND.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }
            else
            {
                // 通常
                FilterND.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground"); // Label初期カラー
                FilterND.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }

            // The same three-way choice as the ND cell, applied to the CC cell.
            if (msc != null && msc == this)
            {
                // イニシャル用
                FilterCC.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                FilterCC.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
            }
            else if (msc != null && (string)msc.FilterCC.Content != (string)FilterCC.Content)
            {
                // バリアント
                FilterCC.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                FilterCC.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }
            else
            {
                // 通常
                FilterCC.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground"); // Label初期カラー
                FilterCC.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }

            // The same three-way choice, applied to the color-temperature cell.
            if (msc != null && msc == this)
            {
                // イニシャル用
                Filter5600k.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                Filter5600k.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
            }
            else if (msc != null && (string)msc.Filter5600k.Content != (string)Filter5600k.Content)
            {
                // バリアント
                Filter5600k.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                Filter5600k.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }
            else
            {
                // 通常
                Filter5600k.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground"); // Label初期カラー
                Filter5600k.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }

            // Borders: the reference control outlines all three cells. Other controls outline only
            // cells that have text, and only while dirty; a cell left blank because its value is
            // missing keeps the normal border.
            if (msc != null && msc == this)
            {
                // バリアントの親を表示
                FilterND.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                FilterCC.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                Filter5600k.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
            }
            else
            {
                // IsDirtyな時だけバリアントの子を表示する
                if (IsDirty)
                {
                    // Empty text means Show found no value for this setting, so there is nothing
                    // to mark.
                    if (!string.IsNullOrEmpty((string)FilterND.Content))
                    {
                        FilterND.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                    }
                    else
                    {
                        FilterND.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    }
                    if (!string.IsNullOrEmpty((string)FilterCC.Content))
                    {
                        FilterCC.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                    }
                    else
                    {
                        FilterCC.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    }
                    if (!string.IsNullOrEmpty((string)Filter5600k.Content))
                    {
                        Filter5600k.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                    }
                    else
                    {
                        Filter5600k.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    }
                }
                else
                {
                    FilterND.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    FilterCC.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Filter5600k.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
            }
        }

        #endregion

        
        /// <summary>
        /// InitializeComponent creates the named labels and border from XAML. Every other member
        /// touches them, so it must run before Scene or Select is set.
        /// </summary>
        public MsuMiniSceneOpticalFilterControl()
        {
            InitializeComponent();

        }

        /// <summary>
        /// シーン設定内容取得
        /// </summary>
        /// <param name="cb_data">シーン設定内容</param>
        void SetSceneData(ref SceneDataCB cb_data)
        {
            // The snapshot holds up to three entries in a fixed order, ND, CC, FUNCTION_05, and a
            // missing command is left out, so the array may hold fewer. Unlike Show and Import,
            // the third entry is the whole FUNCTION_05 command rather than just bit 2. m_scnFile
            // must be non-null; Export and Import check this before calling.
            List<SceneData> data_list = new List<SceneData>();
            SceneData tmp_data = null;
            
            // ND Filter
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FILTER_1_ND, ref tmp_data) >= 0 || m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FILTER_1_ND, ref tmp_data) >= 0)
            {
                // Each found command is wrapped in a new SceneData instance instead of adding the
                // object that the file lookup returned.
                data_list.Add(new SceneData(tmp_data));
            }
            
            // CC Filter
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FILTER_2_CC, ref tmp_data) >= 0 || m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FILTER_2_CC, ref tmp_data) >= 0)
            {
                data_list.Add(new SceneData(tmp_data));
            }
            
            // Correlated color temperature Filter
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_05, ref tmp_data) >= 0 || m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_05, ref tmp_data) >= 0)
            {
                data_list.Add(new SceneData(tmp_data));
            }

            // The block is tagged with this control's panel id, which is what lets Import accept
            // it later.
            cb_data = new SceneDataCB(PanelId, data_list.ToArray());

            // The dirty flag travels with the block, and Import reads it back when choosing the
            // new IsDirty.
            cb_data.IsDirty = IsDirty;
        }

        /// <summary>
        /// クリック時の関数呼び出し
        /// </summary>
        /// <param name="shift">Shiftキー押下状態</param>
        /// <param name="ctrl">Ctrlキー押下状態</param>
        private void FireClicked(bool shift, bool ctrl)
        {
            // With no handler registered the click is dropped silently; FireDraged and FireDroped
            // follow the same rule.
            if (m_clicked != null)
            {
                m_clicked(this, shift, ctrl);
            }
        }

        /// <summary>
        /// ドラッグ時の関数呼び出し
        /// </summary>
        private void FireDraged()
        {
            if (m_draged != null)
            {
                m_draged(this);
            }
        }

        /// <summary>
        ///  ドロップ時の関数呼び出し
        /// </summary>
        /// <param name="data">ドロップされたデータ</param>
        private void FireDroped(IDataObject data)
        {
            if (m_droped != null)
            {
                m_droped(this, data);
            }
        }

        /// <summary>
        /// ユーザーコントロールの上でマウスボタンが押されたときの処理
        /// </summary>
        /// <param name="sender">
        /// 送信元
        /// </param>
        /// <param name="e">
        /// 引数
        /// </param>
        private void UserControl_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The press records where a possible drag starts. An unselected control fires its
            // click right away and sets DragStartSelected, so mouse up does not fire again.
            // Handled stops the press from reaching the child labels.
            DragStarted = true;
            DragStartPos = e.GetPosition(this);
            DragStartSelected = false;

            if (!Select)    // 未選択なら選択への切り替えをここでしてしまう
            {
                bool shift = (Keyboard.Modifiers & ModifierKeys.Shift) != 0;
                bool ctrl = (Keyboard.Modifiers & ModifierKeys.Control) != 0;

                FireClicked(shift, ctrl);

                DragStartSelected = true;
            }
            e.Handled = true;
        }

        /// <summary>
        /// ユーザーコントロールの上でマウスボタンが解除されたときの処理
        /// </summary>
        /// <param name="sender">
        /// 送信元
        /// </param>
        /// <param name="e">
        /// 引数
        /// </param>
        private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // A press on an already selected control fires its click only here on release, so
            // pressing to drag a selection leaves it unchanged until the button comes up.
            if (!DragStartSelected)    // 最初から選択されていない時で、ドラッグしていない場合ここで処理する
            {
                bool shift = (Keyboard.Modifiers & ModifierKeys.Shift) != 0;
                bool ctrl = (Keyboard.Modifiers & ModifierKeys.Control) != 0;

                FireClicked(shift, ctrl);
                e.Handled = true;
            }
        }

        /// <summary>
        /// ユーザーコントロールの上でマウスが移動したときの処理
        /// </summary>
        /// <param name="sender">
        /// 送信元
        /// </param>
        /// <param name="e">
        /// 引数
        /// </param>
        private void UserControl_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            // A drag fires once the pointer moves more than the system minimum drag distance on
            // either axis while the left button is held. Clearing DragStarted stops further moves
            // in the same press from firing again.
            if (DragStarted && e.LeftButton == MouseButtonState.Pressed)
            {
                Point pnt = e.GetPosition(this);

                if (Math.Abs(pnt.X - DragStartPos.X) > SystemParameters.MinimumHorizontalDragDistance ||
                    Math.Abs(pnt.Y - DragStartPos.Y) > SystemParameters.MinimumVerticalDragDistance)
                {
                    DragStarted = false;
                    FireDraged();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// ユーザーコントロール上にドラッグされた時の処理
        /// </summary>
        /// <param name="sender">
        /// 送信元
        /// </param>
        /// <param name="e">
        /// 引数
        /// </param>
        void UserControl_PreviewDragOver(object sender, DragEventArgs e)
        {
            IDataObject data = e.Data;
            // Only data that offers the "PC-MSU SceneData" format gets the Copy cursor; anything
            // else, or no data at all, shows None.
            DataFormat myFormat = DataFormats.GetDataFormat("PC-MSU SceneData");
            if (data != null && data.GetDataPresent(myFormat.Name))
            {
                e.Effects = DragDropEffects.Copy;   // エフェクトをコピーにする
                e.Handled = true;
            }
            else
            {
                e.Effects = DragDropEffects.None; // エフェクトを None に設定する
                e.Handled = true;
            }
        }

        /// <summary>
        /// ユーザーコントロール上にドロップされた時の処理
        /// </summary>
        /// <param name="sender">
        /// 送信元
        /// </param>
        /// <param name="e">
        /// 引数
        /// </param>
        void UserControl_PreviewDrop(object sender, DragEventArgs e)
        {
            IDataObject data = e.Data;
            // The drop forwards whatever data object arrives to the owner's callback; accepting or
            // rejecting the format is left to DragOver's cursor and to the callback.
            FireDroped(data);
            e.Handled = true;
        }
    }
}
