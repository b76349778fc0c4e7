/*
 * Shows one scene's saturation switch as ON, OFF or blank and its saturation value as formatted
 * text, and lets that pair be copied between scenes through the IMiniScene interface. Assigning
 * Scene triggers Show, which reads both values from the scene file. For each value Show tries the
 * CHU command groups first and the CCU groups second. Export and Import move the same fields
 * through a SceneDataCB built by SetSceneData, and Import saves an undo snapshot before it writes.
 * CheckVariant colours the cells against a reference control. The preview mouse and drag handlers
 * turn a press, a release, a move or a drop into the click, drag and drop callbacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using CameraFile = Telririx.Common.CameraFile;
using Telririx.Common.MiniSceneIF;
using System.Windows.Input;
using Telririx.Common.MsuConverter;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Controls.MsuMiniSceneSaturation
{
    /// <summary>
    /// MsuMiniSceneSaturationControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuMiniSceneSaturationControl : System.Windows.Controls.UserControl, IMiniScene
    {
        //--------------------- メンバ・プロパティ ---------------------

        /// <summary>
        ///  管理番号
        /// </summary>
        private int m_sceneNo = -1;

        /// <summary>
        ///  画面表示用シーンデータ
        /// </summary>
        private CameraFile.SceneFile m_scnFile = null;

        /// <summary>
        ///  シーン選択状態
        /// </summary>
        private bool m_select = false;

        /// <summary>
        ///  シーン変更フラグ
        /// </summary>
        private bool m_dirty = false;

        /// <summary>
        ///  シーンクリック時コールバック
        /// </summary>
        private event ClickDelegate m_clicked;
        /// <summary>
        ///  シーンドラッグ時コールバック
        /// </summary>
        private event DragDelegate m_draged;
        /// <summary>
        ///  シーンドロップ時コールバック
        /// </summary>
        private event DropDelegate m_droped;

        /// <summary>
        ///  マウスドラッグ開始フラグ
        /// </summary>
        private bool DragStarted { get; set; } = false;
        /// <summary>
        ///  マウスドラッグ開始位置
        /// </summary>
        private Point DragStartPos { get; set; } = new Point();
        /// <summary>
        ///  選択フラグ
        /// </summary>
        private bool DragStartSelected { get; set; } = false;

        /// <summary>
        ///  パネルID
        /// </summary>
        public MiniSceneId PanelId { get { return MiniSceneId.PI_SCENE_SATURATION; } }
        /// <summary>
        ///  管理番号
        /// </summary>
        public int SceneNo { get { return m_sceneNo; } set { m_sceneNo = value; } }
        /// <summary>
        ///  表示および編集可否
        /// </summary>
        public bool Visible
        {
            // Only Visibility.Visible counts as visible, so a Hidden control reads as false;
            // setting false uses Collapsed, which also frees its layout space. Export reads this
            // flag.
            get { return (Visibility == System.Windows.Visibility.Visible); }
            set
            {
                if (value == true)
                {
                    Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    Visibility = System.Windows.Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        ///  画面表示用シーンデータ
        /// </summary>
        public CameraFile.SceneFile Scene
        {
            get { return m_scnFile; }
            // The setter redraws at once through Show; assigning null leaves both cells as empty
            // strings.
            set { m_scnFile = value; Show(); }
        }
        /// <summary>
        ///  シーン選択状態
        /// </summary>
        public bool Select
        {
            get { return m_select; }
            set
            {
                // The press handler reads this flag: on an unselected control the click callback
                // fires on mouse-down rather than mouse-up.
                m_select = value;
                if (m_select)
                {
                    border.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneSelect");
                }
                else
                {
                    border.BorderBrush = null;
                }
            }
        }

        /// <summary>
        ///  シーン変更フラグ
        /// </summary>
        public bool IsDirty
        {
            get { return m_dirty; }
            set
            {
                m_dirty = value;
                // Only clearing the flag resets the cell borders; setting it true leaves them as
                // they are, because Import and CheckVariant set the highlighted borders
                // themselves.
                if (!m_dirty)
                {
                    Satbtn.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Saturation.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
            }
        }

        //--------------------- イベントデリゲート ---------------------

        /// <summary>
        ///  シーンクリック時コールバック設定
        /// </summary>
        /// <param name="Clicked"></param>
        public void SetClickCallback(ClickDelegate Clicked)
        {
            // Assignment replaces any earlier handler instead of adding to it, so each kind of
            // callback has at most one target; the same holds for the two setters below.
            m_clicked = Clicked;
        }
        /// <summary>
        ///  シーンドラッグ時コールバック設定
        /// </summary>
        /// <param name="Draged"></param>
        public void SetDragCallback(DragDelegate Draged)
        {
            m_draged = Draged;
        }
        /// <summary>
        ///  シーンドロップ時コールバック設定
        /// </summary>
        /// <param name="Droped"></param>
        public void SetDropCallback(DropDelegate Droped)
        {
            m_droped = Droped;
        }

        //--------------------- インタフェースメソッド ---------------------

        public MsuMiniSceneSaturationControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// シーンデータを画面に反映する
        /// </summary>
        /// <returns>true：反映成功　false：反映失敗(画像データなし等)</returns>
        public bool Show()
        {
            // The four lookups are tried in order and stop at the first that returns zero or more,
            // which leaves its bit in onOff. For example, if the masked CHU group is absent but
            // the absolute CHU group holds the bit set, the cell shows "ON". If none of them is
            // found, or no scene is loaded, the cell is blank.
            bool onOff = false;
            if (m_scnFile != null &&
                (m_scnFile.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_08, 0, ref onOff) >= 0 ||
                 m_scnFile.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_08, 0, ref onOff) >= 0 ||
                 m_scnFile.GetBitCommandData((byte)CommandGroups.CCU_SWITCH_WITH_MASK, (byte)CCU_SW_Address.CCU_SW_FUNCTION_01, 0, ref onOff) >= 0 ||
                 m_scnFile.GetBitCommandData((byte)CommandGroups.CCU_SWITCH_ABS, (byte)CCU_SW_Address.CCU_SW_FUNCTION_01, 0, ref onOff) >= 0))
            {
                if (onOff == true)
                {
                    Satbtn.Content = "ON";
                }
                else
                {
                    Satbtn.Content = "OFF";
                }
            }
            else
            {
                Satbtn.Content = "";
            }

            short saturation = 0;
            // The CHU saturation address is tried first and CCU address 9 second, so a scene
            // holding both shows the CHU value.
            if (m_scnFile != null &&
                (m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SATURATION, ref saturation) >= 0 ||
                 m_scnFile.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 9, ref saturation) >= 0))
            {
                ShortToNormalPaintDataConverter ptConv = new ShortToNormalPaintDataConverter();

                // The raw short is wrapped as a valid CnaShortValue so the paint converter formats
                // it; the converter's result is cast to string for the cell.
                CnaShortValue value = new CnaShortValue();
                value.m_valid = true;
                value.m_value = saturation;
                Saturation.Content = (string)ptConv.Convert(value, null, null, null);
            }
            else
            {
                Saturation.Content = "";
            }

            // Every path returns true, including when no scene is loaded.
            return true;
        }

        public SceneDataCB Export()
        {
            SceneDataCB cbData = null;

            // Data is produced only when a scene is loaded and the control is both visible and
            // selected; in every other case null is returned, so callers must handle null.
            if (m_scnFile != null && Visible == true && Select == true)
            {
                SetSceneData(ref cbData);
            }

            return cbData;
        }

        public bool Import(SceneDataCB cb_data, ref SceneDataCB undo_data)
        {
            if (m_scnFile == null)
            {
                // Without a scene there is nothing to write into or snapshot, so the import is
                // refused before undo_data is touched.
                return false;
            }

            // パネルが異なる場合はここで弾く
            if (cb_data.Id != PanelId)
            {
                // cb_data must not be null, because its Id is read here.
                return false;
            }

            // The snapshot is taken before any write, so undo_data holds the values as they were
            // before the import. It is filled even when the method later returns false because no
            // field could be copied.
            SetSceneData(ref undo_data);

            // A control that is already dirty takes the incoming flag, and a clean one becomes
            // dirty. For example, clean with incoming false gives true, while dirty with incoming
            // false gives false.
            IsDirty = IsDirty ? cb_data.IsDirty : true;

            bool complete = false;
            bool onOff = false;
            // The CHU branch needs both a read from the copied data and a write into the scene,
            // each trying the masked group before the absolute one. The CCU branch runs only if
            // the CHU branch fails as a whole. A failed CHU write still lets the CCU reads
            // overwrite onOff.
            if ((cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_08, 0, ref onOff) >= 0 ||
                 cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_08, 0, ref onOff) >= 0) &&
                (m_scnFile.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_08, 0, onOff) >= 0 ||
                 m_scnFile.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_08, 0, onOff) >= 0))
            {
                complete = true;
                // The highlight shows that the switch came from the copied data; a control that is
                // not dirty after the merge above keeps the normal border.
                Satbtn.BorderBrush = IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }
            else if ((cb_data.GetBitCommandData((byte)CommandGroups.CCU_SWITCH_WITH_MASK, (byte)CCU_SW_Address.CCU_SW_FUNCTION_01, 0, ref onOff) >= 0 ||
                      cb_data.GetBitCommandData((byte)CommandGroups.CCU_SWITCH_ABS, (byte)CCU_SW_Address.CCU_SW_FUNCTION_01, 0, ref onOff) >= 0) &&
                     (m_scnFile.SetBitCommandData((byte)CommandGroups.CCU_SWITCH_WITH_MASK, (byte)CCU_SW_Address.CCU_SW_FUNCTION_01, 0, onOff) >= 0 ||
                      m_scnFile.SetBitCommandData((byte)CommandGroups.CCU_SWITCH_ABS, (byte)CCU_SW_Address.CCU_SW_FUNCTION_01, 0, onOff) >= 0))
            {
                complete = true;
                Satbtn.BorderBrush = IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }

            short saturation = 0;
            // The saturation value follows the same rule: the CHU address is used only when both
            // its read and its write succeed, and otherwise CCU address 9 is tried.
            if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SATURATION, ref saturation) >= 0 &&
                m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SATURATION, saturation) >= 0)
            {
                complete = true;
                Saturation.BorderBrush = IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }
            else if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 9, ref saturation) >= 0 &&
                     m_scnFile.SetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 9, saturation) >= 0)
            {
                complete = true;
                Saturation.BorderBrush = IsDirty ? (SolidColorBrush)Application.Current.FindResource("brushSceneComp") : (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }

            // complete is true if at least one of the two fields was copied, and only then are the
            // cells redrawn from the updated scene.
            if (complete)
            {
                Show();
            }

            return complete;
        }

        public void CheckVariant(IMiniScene ctrl)
        {
            // A null argument passes through the cast as null and takes the neutral branch below;
            // an IMiniScene of another type makes the cast throw.
            MsuMiniSceneSaturationControl miniScene = (MsuMiniSceneSaturationControl)ctrl;

            // The argument is the reference control. The reference shows basis colours, and any
            // other control shows variant colours where its displayed text differs from the
            // reference.
            if (miniScene != null && miniScene == this)
            {
                Satbtn.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                Satbtn.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
            }
            else if (miniScene != null && ((string)miniScene.Satbtn.Content != (string)Satbtn.Content))
            {
                Satbtn.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                Satbtn.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }
            else
            {
                Satbtn.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                Satbtn.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }

            if (miniScene != null && miniScene == this)
            {
                Saturation.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                Saturation.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
            }
            else if (miniScene != null && ((string)miniScene.Saturation.Content != (string)Saturation.Content))
            {
                Saturation.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                Saturation.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }
            else
            {
                Saturation.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                Saturation.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }

            // The reference always gets the highlighted border on both cells. Other controls get
            // it only while dirty, and only on cells that show something.
            if (miniScene != null && miniScene == this)
            {
                Satbtn.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                Saturation.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
            }
            else
            {
                if (IsDirty == true)
                {
                    if (!string.IsNullOrEmpty((string)Satbtn.Content))
                    {
                        Satbtn.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                    }
                    else
                    {
                        Satbtn.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    }

                    if (!string.IsNullOrEmpty((string)Saturation.Content))
                    {
                        Saturation.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                    }
                    else
                    {
                        Saturation.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    }
                }
                else
                {
                    Satbtn.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    Saturation.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
            }
        }


        /// <summary>
        ///  シーンデータ構築
        /// </summary>
        /// <param name="cb_data"></param>
        private void SetSceneData(ref Telririx.Common.MiniSceneIF.SceneDataCB cb_data)
        {
            // Up to two entries are gathered, one for the switch and one for the saturation value,
            // using the same CHU-then-CCU order as Show. If neither is found the list is empty.
            // The same data variable is reused for each lookup.
            List<CameraFile.SceneData> scDt = new List<CameraFile.SceneData>();

            // m_scnFile must be non-null here; Export and Import check it before calling.
            CameraFile.SceneData data = null;
            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_08, ref data) >= 0 ||
                m_scnFile.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_08, ref data) >= 0)
            {
                scDt.Add(new CameraFile.SceneData(data));
            }
            else if (m_scnFile.GetCommandData((byte)CommandGroups.CCU_SWITCH_WITH_MASK, (byte)CCU_SW_Address.CCU_SW_FUNCTION_01, ref data) >= 0 ||
                     m_scnFile.GetCommandData((byte)CommandGroups.CCU_SWITCH_ABS, (byte)CCU_SW_Address.CCU_SW_FUNCTION_01, ref data) >= 0)
            {
                scDt.Add(new CameraFile.SceneData(data));
            }

            if (m_scnFile.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SATURATION, ref data) >= 0)
            {
                scDt.Add(new CameraFile.SceneData(data));
            }
            else if (m_scnFile.GetCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 9, ref data) >= 0)
            {
                scDt.Add(new CameraFile.SceneData(data));
            }

            // cb_data is replaced with a new object rather than filled in, and it carries the
            // current dirty flag so Import on the receiving control can merge it.
            cb_data = new Telririx.Common.MiniSceneIF.SceneDataCB(PanelId, scDt.ToArray());
            cb_data.IsDirty = IsDirty;
        }

        private void FireClicked(bool shift, bool ctrl)
        {
            // With no callback set, the event is simply dropped. The control passes itself as the
            // sender so the owner can tell which scene was acted on; the drag and drop helpers
            // below follow the same pattern.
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

        private void FireDroped(System.Windows.IDataObject data)
        {
            if (m_droped != null)
            {
                m_droped(this, data);
            }
        }

        /// <summary>
        ///  マウス左ボタン押下（シーンパネルクリック）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // クリックをハンドラ内で処理すると、クリック時にドラッグを開始するアプリケーションでは、
            // クリックイベントがキャンセルされてしまいます。
            // そのためここで記録しておき、移動イベント発生時に判断します。
            DragStarted = true;
            // The position is the origin for the drag-distance test in the move handler.
            // DragStartSelected records whether this press has already fired the click, so the
            // release does not fire it a second time.
            DragStartPos = e.GetPosition(this);
            DragStartSelected = false;

            if (!Select)
            {
                bool isShift = (Keyboard.Modifiers & ModifierKeys.Shift) != 0;
                bool isCtrl = (Keyboard.Modifiers & ModifierKeys.Control) != 0;

                FireClicked(isShift, isCtrl);

                DragStartSelected = true;
            }

            // Marking the tunnelling event handled keeps the press from reaching child elements
            // such as the cells, so a click anywhere on the panel acts on the whole scene.
            e.Handled = true;
        }

        /// <summary>
        ///  マウス左ボタンリリース
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The release fires the click only if the press did not, which is the case when the
            // control was already selected at mouse-down.
            if (!DragStartSelected)
            {
                bool isShift = (Keyboard.Modifiers & ModifierKeys.Shift) != 0;
                bool isCtrl = (Keyboard.Modifiers & ModifierKeys.Control) != 0;

                FireClicked(isShift, isCtrl);

                e.Handled = true;
            }
        }

        /// <summary>
        ///  マウスドラッグ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            // A drag needs a recorded press and a held left button, so moving over the control
            // without having pressed on it does nothing.
            if (DragStarted && e.LeftButton == MouseButtonState.Pressed)
            {
                Point dragPoint = e.GetPosition(this);
                // Movement past the system minimum on either axis starts the drag. For example,
                // with a 4-pixel minimum, moving 5 pixels sideways and 0 vertically is enough.
                // Resetting DragStarted makes each press start at most one drag.
                if (Math.Abs(dragPoint.X - DragStartPos.X) > SystemParameters.MinimumHorizontalDragDistance ||
                    Math.Abs(dragPoint.Y - DragStartPos.Y) > SystemParameters.MinimumVerticalDragDistance)
                {
                    DragStarted = false;

                    FireDraged();

                    e.Handled = true;
                }
            }
        }

        /// <summary>
        ///  ドラッグ時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_PreviewDragOver(object sender, DragEventArgs e)
        {
            System.Windows.IDataObject data = e.Data;
            // Only drags that carry this named data format are offered a copy effect; any other
            // content, or no data, shows the no-drop effect. Both cases are marked handled so no
            // other element decides the effect.
            System.Windows.DataFormat df = System.Windows.DataFormats.GetDataFormat("PC-MSU SceneData");

            if (data != null && data.GetDataPresent(df.Name))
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
        ///  ドロップ時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_PreviewDrop(object sender, DragEventArgs e)
        {
            System.Windows.IDataObject data = e.Data;

            // The data object is passed on without checking its format, so the drop callback must
            // check its content itself.
            FireDroped(data);

            e.Handled = true;
        }
    }
}
