/*
 * Shows and edits one scene's black gamma settings as a WPF panel: an on/off switch, an RGB range
 * switch and master, red, green and blue analog levels, all read from and written to the SceneFile
 * held in m_scnFile. Setting Scene calls Show, which looks each value up and turns it into label
 * text, leaving a label blank when the lookup fails. Export and Import move the same six command
 * entries in and out as a SceneDataCB tagged with PanelId, and Import first saves the current
 * entries into its undo argument. CheckVariant colours each label by comparing its text with the
 * same label on a given panel, and the mouse and drag handlers turn input into the click, drag and
 * drop callbacks the owner registers.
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
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CameraFile;
using Telririx.Common.MsuConverter;
using Telririx.Common.MiniSceneIF;

namespace Telririx.Controls.MsuMiniSceneBlackGamma
{
    /// <summary>
    /// MsuMiniSceneBlackGammaControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuMiniSceneBlackGammaControl : UserControl, IMiniScene
    {
        /// <summary>
        /// Scene number set by the owner through SceneNo; it starts at -1 until assigned.
        /// </summary>
        private int m_sceneNo = -1;
        /// <summary>
        /// Scene file this panel reads and writes. While it is null, every label is blank, Export
        /// returns null and Import returns false.
        /// </summary>
        private SceneFile m_scnFile = null;
        /// <summary>
        /// Backing value for Select; the setter also changes the outer border brush.
        /// </summary>
        private bool m_select = false;
        /// <summary>
        /// Backing value for IsDirty. Clearing it resets the six cell borders, while setting it
        /// leaves the borders for Import and CheckVariant to colour.
        /// </summary>
        private bool m_dirty = false;

        /// <summary>
        /// DragStarted is set on a left-button press and cleared once a drag is reported.
        /// DragStartPos is the press point in this control's coordinates. DragStartSelected records
        /// whether the press itself already fired the click.
        /// </summary>
        private bool DragStarted { get; set; }
        private Point DragStartPos { get; set; }
        private bool DragStartSelected { get; set; }

        /// <summary>
        /// Each callback slot holds only what the matching Set method last assigned, because those
        /// methods replace the delegate instead of adding to it.
        /// </summary>
        private event ClickDelegate m_clicked;
        private event DragDelegate m_draged;
        private event DropDelegate m_droped;

        /// <summary>
        /// パネル識別IDの取得
        /// </summary>
        public MiniSceneId PanelId { get { return MiniSceneId.PI_SCENE_BLACK_GAMMA; } }

        /// <summary>
        /// シーン番号
        /// </summary>
        public int SceneNo
        {
            get { return m_sceneNo; }
            set { m_sceneNo = value; }
        }

        /// <summary>
        /// パネルの表示/非表示
        /// </summary>
        public bool Visible
        {
            get { return (Visibility == Visibility.Visible); }
            // Hiding uses Hidden rather than Collapsed, so the panel keeps its layout space. The
            // getter treats both Hidden and Collapsed as not visible.
            set
            {
                if (value)
                {
                    Visibility = Visibility.Visible;
                }
                else
                {
                    Visibility = Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// シーンファイル情報
        /// </summary>
        public SceneFile Scene
        {
            get { return m_scnFile; }
            set
            {
                // Show runs on every assignment, including null, so the labels always match the
                // newly assigned file.
                m_scnFile = value;
                Show();
            }
        }

        /// <summary>
        /// シーンの選択状態
        /// </summary>
        public bool Select
        {
            get { return m_select; }
            set
            {
                m_select = value; 
                if (m_select)
                {
                    // FindResource looks the key up in the application's resources and throws if
                    // it is missing. The cast requires the resource to be a SolidColorBrush. A
                    // null brush removes the selection border.
                    this.border.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneSelect");
                }
                else
                {
                    this.border.BorderBrush = null;
                }
            }
        }

        /// <summary>
        /// シーン情報更新フラグ
        /// </summary>
        public bool IsDirty
        {
            get { return m_dirty; }
            set
            {
                m_dirty = value;
                if (!m_dirty)
                {
                    // Only clearing the flag touches the borders. Setting it to true leaves them
                    // as they are.
                    this.BlackGamma.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    this.Range.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    this.Master.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    this.Red.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    this.Green.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    this.Blue.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
            }
        }

        /// <summary>
        /// パネルがクリックされた時のコールバック設定
        /// </summary>
        /// <param name="Clicked">コールバック</param>
        public void SetClickCallback(ClickDelegate Clicked)
        {
            // Assignment replaces any earlier callback. Passing null removes it, since FireClicked
            // skips a null slot.
            m_clicked = Clicked;
        }

        /// <summary>
        /// パネルがドラッグされた時のコールバック設定
        /// </summary>
        /// <param name="Draged">コールバック</param>
        public void SetDragCallback(DragDelegate Draged)
        {
            m_draged = Draged;
        }

        /// <summary>
        /// パネルにドロップされた時のコールバック設定
        /// </summary>
        /// <param name="Droped">コールバック</param>
        public void SetDropCallback(DropDelegate Droped)
        {
            m_droped = Droped;
        }

        /// <summary>
        /// カメラのパラメータを画面に表示
        /// </summary>
        /// <returns>常にtrueを返す</returns>
        public bool Show()
        {
            bool bits = false;
            if (this.m_scnFile != null)
            {
                // Tries the masked switch group first and falls back to the absolute group only
                // when the masked lookup returns a negative value. The label goes blank only if
                // both lookups fail. For example, a file holding the entry only under
                // CHU_SWITCH_ABS fails the first call, succeeds on the second, and shows ON or OFF
                // from bits.
                if ((this.m_scnFile.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK,
                                                     (byte)CHU_SW_Address.CHU_SW_FUNCTION_02,
                                                     (byte)MsuBitIndexCode.BIT_B_GAMMA,
                                                     ref bits) < 0) &&
                    (this.m_scnFile.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS,
                                                      (byte)CHU_SW_Address.CHU_SW_FUNCTION_02,
                                                      (byte)MsuBitIndexCode.BIT_B_GAMMA,
                                                      ref bits) < 0))
                {
                    this.BlackGamma.Content = "";
                }
                else
                {
                    if (bits == true)
                    {
                        this.BlackGamma.Content = "ON";
                    }
                    else
                    {
                        this.BlackGamma.Content = "OFF";
                    }
                }
            }
            else
            {
                this.BlackGamma.Content = "";
            }

            byte ct = 0;
            byte po = 0;
            if (this.m_scnFile != null)
            {
                // Same masked-then-absolute fallback as the on/off switch, here reading the two
                // bytes of the range switch.
                if ((this.m_scnFile.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK,
                                                     (byte)CHU_SW_Address.CHU_SW_BLACK_GAMMA_RGB_RANGE,
                                                     ref ct, ref po) < 0) &&
                    (this.m_scnFile.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS,
                                                     (byte)CHU_SW_Address.CHU_SW_BLACK_GAMMA_RGB_RANGE,
                                                     ref ct, ref po) < 0))
                {
                    this.Range.Content = "";
                }
                else
                {
                    ByteToRangeConverter cnv = new ByteToRangeConverter();
                    // Only ct feeds the range text; po is read but not displayed. The value is
                    // wrapped as a valid CnaByteValue, and the converter's result is cast to
                    // string, so that result must be a string or null for the cast to succeed.
                    this.Range.Content = (string)cnv.Convert(new CnaByteValue() { m_valid = true, m_value = ct }, null, null, null);
                }
            }
            else
            {
                this.Range.Content = "";
            }

            short dt = 0;
            // Analog levels are looked up only in the absolute analog group, with no masked
            // fallback. The null check comes first, so the short-circuit && never calls into a
            // missing file.
            if ((this.m_scnFile != null) && (this.m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS,
                                                                             (byte)CHU_AN_Address.CHU_AN_MASTER_BLACK_GAMMA,
                                                                             ref dt) >= 0))
            {
                ShortToNormalPaintDataConverter cnv = new ShortToNormalPaintDataConverter();
                this.Master.Content = (string)cnv.Convert(new CnaShortValue() { m_valid = true, m_value = dt }, null, null, null);
            }
            else
            {
                this.Master.Content = "";
            }

            // Red, green and blue repeat the master pattern with their own addresses and a fresh
            // converter each.
            short dr = 0;
            if ((this.m_scnFile != null) && (this.m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS,
                                                                             (byte)CHU_AN_Address.CHU_AN_BLACK_GAMMA_R,
                                                                             ref dr) >= 0))
            {
                ShortToNormalPaintDataConverter cnv = new ShortToNormalPaintDataConverter();
                this.Red.Content = (string)cnv.Convert(new CnaShortValue() { m_valid = true, m_value = dr }, null, null, null);
            }
            else
            {
                this.Red.Content = "";
            }

            short dg = 0;
            if ((this.m_scnFile != null) && (this.m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS,
                                                                             (byte)CHU_AN_Address.CHU_AN_BLACK_GAMMA_G,
                                                                             ref dg) >= 0))
            {
                ShortToNormalPaintDataConverter cnv = new ShortToNormalPaintDataConverter();
                this.Green.Content = (string)cnv.Convert(new CnaShortValue() { m_valid = true, m_value = dg }, null, null, null);
            }
            else
            {
                this.Green.Content = "";
            }

            short db = 0;
            if ((this.m_scnFile != null) && (this.m_scnFile.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS,
                                                                             (byte)CHU_AN_Address.CHU_AN_BLACK_GAMMA_B,
                                                                             ref db) >= 0))
            {
                ShortToNormalPaintDataConverter cnv = new ShortToNormalPaintDataConverter();
                this.Blue.Content = (string)cnv.Convert(new CnaShortValue() { m_valid = true, m_value = db }, null, null, null);
            }
            else
            {
                this.Blue.Content = "";
            }

            // The result is true even when every label was blanked, so it cannot tell a caller
            // whether any value was found.
            return true;
        }

        /// <summary>
        /// パラメータのエクスポート
        /// </summary>
        /// <returns>パラメータ</returns>
        public SceneDataCB Export()
        {
            // Export yields null unless a file is loaded and the panel is both visible and
            // selected. A hidden or unselected panel therefore gives null rather than an empty
            // entry list.
            SceneDataCB rtn = null;

            // パネルが表示されている場合のみ
            if ((m_scnFile != null) && (Visible ) && (Select ))
            {
                // SetSceneData replaces rtn through ref with a newly built SceneDataCB.
                SetSceneData(ref rtn);
            }

            // パラメータを返却
            return rtn;
        }

        /// <summary>
        /// パネルのパラメータを取得
        /// </summary>
        /// <param name="cb_data">パラメータ</param>
        private void SetSceneData(ref SceneDataCB cb_data)
        {
            // Collects up to six command entries in a fixed order: function switch, range switch,
            // master, red, green and blue. A missing entry is simply left out, so the array holds
            // 0 to 6 items and an entry's position is not fixed. m_scnFile must not be null; both
            // callers check this first.
            List<SceneData> list = new List<SceneData>();
            SceneData data = null;
            // With ||, the absolute group is queried only when the masked one fails, so at most
            // one entry per switch address is added even if both groups hold it. The single data
            // variable is reused for every lookup, and each hit builds a new SceneData from it
            // before the next lookup can overwrite it.
            if ((this.m_scnFile.GetCommandData(
                    (byte)CommandGroups.CHU_SWITCH_WITH_MASK,
                    (byte)CHU_SW_Address.CHU_SW_FUNCTION_02,
                    ref data) >= 0) ||
                (this.m_scnFile.GetCommandData(
                    (byte)CommandGroups.CHU_SWITCH_ABS,
                    (byte)CHU_SW_Address.CHU_SW_FUNCTION_02,
                    ref data) >= 0))
            {
                list.Add(new SceneData(data));
            }

            if ((this.m_scnFile.GetCommandData(
                    (byte)CommandGroups.CHU_SWITCH_WITH_MASK,
                    (byte)CHU_SW_Address.CHU_SW_BLACK_GAMMA_RGB_RANGE,
                    ref data) >= 0) ||
                (this.m_scnFile.GetCommandData(
                    (byte)CommandGroups.CHU_SWITCH_ABS,
                    (byte)CHU_SW_Address.CHU_SW_BLACK_GAMMA_RGB_RANGE,
                    ref data) >= 0))
            {
                list.Add(new SceneData(data));
            }

            if (this.m_scnFile.GetCommandData(
                    (byte)CommandGroups.CHU_ANALOG_ABS,
                    (byte)CHU_AN_Address.CHU_AN_MASTER_BLACK_GAMMA,
                    ref data) >= 0)
            {
                list.Add(new SceneData(data));
            }

            if (this.m_scnFile.GetCommandData(
                    (byte)CommandGroups.CHU_ANALOG_ABS,
                    (byte)CHU_AN_Address.CHU_AN_BLACK_GAMMA_R,
                    ref data) >= 0)
            {
                list.Add(new SceneData(data));
            }
 
            if (this.m_scnFile.GetCommandData(
                    (byte)CommandGroups.CHU_ANALOG_ABS,
                    (byte)CHU_AN_Address.CHU_AN_BLACK_GAMMA_G,
                    ref data) >= 0)
            {
                list.Add(new SceneData(data));
            }

            if (this.m_scnFile.GetCommandData(
                    (byte)CommandGroups.CHU_ANALOG_ABS,
                    (byte)CHU_AN_Address.CHU_AN_BLACK_GAMMA_B,
                    ref data) >= 0)
            {
                list.Add(new SceneData(data));
            }

            // SceneCBDataに追加
            cb_data = new SceneDataCB(this.PanelId, list.ToArray());
            // The export carries this panel's dirty flag, and Import merges it into the receiving
            // panel's own flag.
            cb_data.IsDirty = IsDirty;
        }

        /// <summary>
        /// パラメータのインポート
        /// </summary>
        /// <param name="cb_data">パレメータ</param>
        /// <param name="undo_data">Undo用のパラメータ情報</param>
        /// <returns>メモリに取り込めたらtrue、取り込めなかったらfalse</returns>
        public bool Import(SceneDataCB cb_data, ref SceneDataCB undo_data)
        {
            // Without a file nothing can be written, so the import is refused before undo_data is
            // touched.
            if (m_scnFile == null)
            {
                return false;
            }

            // Only data tagged with this panel's PanelId is accepted, so entries from other panel
            // kinds are never applied here.
            if (cb_data.Id != this.PanelId)
            {
                return false;
            }

            // Captures the file's current entries into undo_data before anything is written, so
            // the undo copy holds the state from before this import. Doing this after the writes
            // would make undo hold the imported values instead.
            SetSceneData(ref undo_data);

            // A clean panel always becomes dirty after an import, while an already dirty panel
            // takes the incoming flag. For example, clean plus incoming false gives true. Dirty
            // plus incoming false gives false, and the setter then resets all six borders. Dirty
            // plus incoming true stays true.
            IsDirty = this.IsDirty ? cb_data.IsDirty : true;

            // status becomes true if any of the six values is written into the file. It decides
            // both the return value and whether the labels are refreshed.
            bool status = false;
            bool bits = false;
            // The incoming bit is read from the masked group or, failing that, the absolute group.
            // It is then written into whichever group of m_scnFile accepts it first, masked before
            // absolute.
            if ((cb_data.GetBitCommandData(
                          (byte)CommandGroups.CHU_SWITCH_WITH_MASK,
                          (byte)CHU_SW_Address.CHU_SW_FUNCTION_02,
                          (byte)MsuBitIndexCode.BIT_B_GAMMA,
                          ref bits) >= 0) ||
                (cb_data.GetBitCommandData(
                          (byte)CommandGroups.CHU_SWITCH_ABS,
                          (byte)CHU_SW_Address.CHU_SW_FUNCTION_02,
                          (byte)MsuBitIndexCode.BIT_B_GAMMA,
                          ref bits) >= 0))
            {
                if ((m_scnFile.SetBitCommandData(
                         (byte)CommandGroups.CHU_SWITCH_WITH_MASK,
                         (byte)CHU_SW_Address.CHU_SW_FUNCTION_02,
                         (byte)MsuBitIndexCode.BIT_B_GAMMA,
                         bits) >= 0) ||
                    (m_scnFile.SetBitCommandData(
                         (byte)CommandGroups.CHU_SWITCH_ABS,
                         (byte)CHU_SW_Address.CHU_SW_FUNCTION_02,
                         (byte)MsuBitIndexCode.BIT_B_GAMMA,
                         bits) >= 0))
                {
                    status = true;

                    // Border colouring uses the already merged IsDirty, so a written cell gets
                    // brushSceneComp when the panel is dirty and the normal brush otherwise. Cells
                    // whose value was not written keep their earlier border.
                    this.BlackGamma.BorderBrush = this.IsDirty ?
                                                  (SolidColorBrush)Application.Current.FindResource("brushSceneComp") :
                                                  (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
            }

            // ct and po travel together from the incoming data into the file, so both bytes of the
            // range switch are kept as a pair.
            byte ct = 0;
            byte po = 0;
            if ((cb_data.GetSwCommandData(
                          (byte)CommandGroups.CHU_SWITCH_WITH_MASK,
                          (byte)CHU_SW_Address.CHU_SW_BLACK_GAMMA_RGB_RANGE,
                          ref ct, ref po) >= 0) ||
                (cb_data.GetSwCommandData(
                          (byte)CommandGroups.CHU_SWITCH_ABS,
                          (byte)CHU_SW_Address.CHU_SW_BLACK_GAMMA_RGB_RANGE,
                          ref ct, ref po) >= 0))
            {
                if ((m_scnFile.SetSwCommandData(
                         (byte)CommandGroups.CHU_SWITCH_WITH_MASK,
                         (byte)CHU_SW_Address.CHU_SW_BLACK_GAMMA_RGB_RANGE,
                         ct, po) >= 0) ||
                    (m_scnFile.SetSwCommandData(
                         (byte)CommandGroups.CHU_SWITCH_ABS,
                         (byte)CHU_SW_Address.CHU_SW_BLACK_GAMMA_RGB_RANGE,
                         ct, po) >= 0))
                {
                    status = true;

                    this.Range.BorderBrush = this.IsDirty ?
                                             (SolidColorBrush)Application.Current.FindResource("brushSceneComp") :
                                             (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
            }

            // Analog values are read and written only in the absolute analog group. The && skips
            // the write when the incoming data lacks the value, and skips the border update when
            // the write fails.
            short dt = 0;
            if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS,
                                          (byte)CHU_AN_Address.CHU_AN_MASTER_BLACK_GAMMA, ref dt) >= 0) &&
                (m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, 
                                            (byte)CHU_AN_Address.CHU_AN_MASTER_BLACK_GAMMA, dt) >= 0))
            {
                status = true;

                this.Master.BorderBrush = this.IsDirty ?
                                          (SolidColorBrush)Application.Current.FindResource("brushSceneComp") :
                                          (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }

            // Red, green and blue follow the same read-then-write pattern as master, each with its
            // own address.
            short dr = 0;
            if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS,
                                          (byte)CHU_AN_Address.CHU_AN_BLACK_GAMMA_R, ref dr) >= 0) &&
                (m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS,
                                            (byte)CHU_AN_Address.CHU_AN_BLACK_GAMMA_R, dr) >= 0))
            {
                status = true;

                this.Red.BorderBrush = this.IsDirty ?
                                       (SolidColorBrush)Application.Current.FindResource("brushSceneComp") :
                                       (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }

            short dg = 0;
            if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS,
                                          (byte)CHU_AN_Address.CHU_AN_BLACK_GAMMA_G, ref dg) >= 0) &&
                (m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS,
                                            (byte)CHU_AN_Address.CHU_AN_BLACK_GAMMA_G, dg) >= 0))
            {
                status = true;

                this.Green.BorderBrush = this.IsDirty ?
                                         (SolidColorBrush)Application.Current.FindResource("brushSceneComp") :
                                         (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }

            short db = 0;
            if ((cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS,
                                          (byte)CHU_AN_Address.CHU_AN_BLACK_GAMMA_B, ref db) >= 0) &&
                (m_scnFile.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS,
                                            (byte)CHU_AN_Address.CHU_AN_BLACK_GAMMA_B, db) >= 0))
            {
                status = true;

                this.Blue.BorderBrush = this.IsDirty ?
                                        (SolidColorBrush)Application.Current.FindResource("brushSceneComp") :
                                        (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }

            // Show is called only when something was written, so a refused or empty import leaves
            // the labels as they were.
            if (status)
            {
                Show();
            }

            return status;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MsuMiniSceneBlackGammaControl()
        {
            // InitializeComponent creates the named labels and border from the XAML. Select,
            // IsDirty, Show and CheckVariant all assume those elements exist.
            InitializeComponent();
        }


        /// <summary>
        /// パネル内バリアント情報を移行
        /// </summary>
        /// <param name="ctrl">他moduleのパネル</param>
        public void CheckVariant(IMiniScene ctrl)
        {
            // カレントシーンは下地の色を塗る
            MsuMiniSceneBlackGammaControl miniBlackGamma = (MsuMiniSceneBlackGammaControl)ctrl;
            // カレントシーンの場合
            if ((miniBlackGamma != null) && (miniBlackGamma == this))
            {
                // ctrl stands for the current scene's panel. Each label takes one of three
                // colourings: the basis colours when ctrl is this very panel, the variant
                // foreground when ctrl's label text differs from this one's, and the normal
                // colours otherwise. A null ctrl fails every test, so all labels get the normal
                // colours and the dirty-based borders below.
                this.BlackGamma.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                this.BlackGamma.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
            }
            else
            // 他シーンと値が異なっている場合
            if ((miniBlackGamma != null) && ((string)miniBlackGamma.BlackGamma.Content != (string)this.BlackGamma.Content))
            {
                // The comparison uses the label texts produced by Show, so both panels must have
                // been shown with their current files for it to mean anything. For example, a
                // blank label here against OFF on the current scene counts as a variant.
                this.BlackGamma.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                this.BlackGamma.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }
            else
            // 通常の場合
            {
                // Equal texts, including both being blank, fall through to the normal colours.
                this.BlackGamma.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                this.BlackGamma.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }
            // カレントシーンは下地の色を塗る
            if ((miniBlackGamma != null) && (miniBlackGamma == this))
            {
                // Range, master, red, green and blue repeat the same three-way choice, each on its
                // own label.
                this.Range.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                this.Range.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
            }
            else
            // 他シーンと値が異なっている場合
            if ((miniBlackGamma != null) && ((string)miniBlackGamma.Range.Content != (string)this.Range.Content))
            {
                this.Range.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                this.Range.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }
            else
            // 通常の場合
            {
                this.Range.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                this.Range.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }
            // カレントシーンは下地の色を塗る
            if ((miniBlackGamma != null) && (miniBlackGamma == this))
            {
                this.Master.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                this.Master.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
            }
            else
            // 他シーンと値が異なっている場合
            if ((miniBlackGamma != null) && ((string)miniBlackGamma.Master.Content != (string)this.Master.Content))
            {
                this.Master.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                this.Master.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }
            else
            // 通常の場合
            {
                this.Master.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                this.Master.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }
            // カレントシーンは下地の色を塗る
            if ((miniBlackGamma != null) && (miniBlackGamma == this))
            {
                this.Red.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                this.Red.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
            }
            else
            // 他シーンと値が異なっている場合
            if ((miniBlackGamma != null) && ((string)miniBlackGamma.Red.Content != (string)this.Red.Content))
            {
                this.Red.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                this.Red.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }
            else
            // 通常の場合
            {
                this.Red.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                this.Red.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }
            // カレントシーンは下地の色を塗る
            if ((miniBlackGamma != null) && (miniBlackGamma == this))
            {
                this.Green.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                this.Green.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
            }
            else
            // 他シーンと値が異なっている場合
            if ((miniBlackGamma != null) && ((string)miniBlackGamma.Green.Content != (string)this.Green.Content))
            {
                this.Green.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                this.Green.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }
            else
            // 通常の場合
            {
                this.Green.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                this.Green.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }
            // カレントシーンは下地の色を塗る
            if ((miniBlackGamma != null) && (miniBlackGamma == this))
            {
                this.Blue.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                this.Blue.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
            }
            else
            // 他シーンと値が異なっている場合
            if ((miniBlackGamma != null) && ((string)miniBlackGamma.Blue.Content != (string)this.Blue.Content))
            {
                this.Blue.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                this.Blue.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }
            else
            // 通常の場合
            {
                this.Blue.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                this.Blue.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
            }
            // 以下更新フラグチェック
            if ((miniBlackGamma != null) && (miniBlackGamma == this))
            {
                // カレントシーンは更新をクリアする
                this.BlackGamma.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                // On the current scene's panel, all six borders get brushSceneComp regardless of
                // IsDirty or of whether a label is blank.
                this.Range.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                this.Master.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                this.Red.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                this.Green.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                this.Blue.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
            }
            else
            {
                // On other panels, a dirty flag marks only cells that show a value. Blank cells,
                // where the value was not found in the file, keep the normal border. For example,
                // a dirty panel with Master blank but Red showing a value gets brushSceneComp on
                // Red only.
                if (this.IsDirty == true)
                {
                    if (!String.IsNullOrEmpty((string)this.BlackGamma.Content))
                    {
                        this.BlackGamma.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                    }
                    else
                    {
                        this.BlackGamma.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    }

                    if (!String.IsNullOrEmpty((string)this.Range.Content))
                    {
                        this.Range.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                    }
                    else
                    {
                        this.Range.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    }

                    if (!String.IsNullOrEmpty((string)this.Master.Content))
                    {
                        this.Master.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                    }
                    else
                    {
                        this.Master.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    }

                    if (!String.IsNullOrEmpty((string)this.Red.Content))
                    {
                        this.Red.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                    }
                    else
                    {
                        this.Red.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    }

                    if (!String.IsNullOrEmpty((string)this.Green.Content))
                    {
                        this.Green.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                    }
                    else
                    {
                        this.Green.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    }

                    if (!String.IsNullOrEmpty((string)this.Blue.Content))
                    {
                        this.Blue.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneComp");
                    }
                    else
                    {
                        this.Blue.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    }
                }
                else
                {
                    // A clean panel that is not the current scene gets the normal border on every
                    // cell, just as the IsDirty setter does when the flag is cleared.
                    this.BlackGamma.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    this.Range.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    this.Master.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    this.Red.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    this.Green.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                    this.Blue.BorderBrush = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
            }
        }
        /// <summary>
        /// The Fire methods check for null because a callback may never have been registered. Each
        /// passes this panel, so the receiver learns which scene raised it.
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
        /// A press arms drag detection and records where it started. An unselected panel reports
        /// the click at once and sets DragStartSelected, so the matching button-up does not report
        /// it again. A panel that is already selected waits for button-up to report the click.
        /// </summary>
        private void UserControl_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragStarted = true;
            DragStartPos = e.GetPosition(this);

            DragStartSelected = false;
            if (!Select)
            {
                bool shift = (Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift ? true : false;
                bool ctrl = (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control ? true : false;
                FireClicked(shift, ctrl);
                DragStartSelected = true;
            }

            // Marking the tunnelling preview event handled keeps the press from reaching child
            // elements and from raising the bubbling button-down event.
            e.Handled = true;
        }

        private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Fires the click only when the press did not already fire one. The modifier keys are
            // read at release time, so Shift or Ctrl held only during the press does not count.
            if (!DragStartSelected)
            {
                bool shift = (Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift ? true : false;
                bool ctrl = (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control ? true : false;
                FireClicked(shift, ctrl);
                e.Handled = true;
            }
        }

        private void UserControl_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (DragStarted && e.LeftButton == MouseButtonState.Pressed)
            {
                Point p = e.GetPosition(this);

                // The drag is reported once the pointer has moved more than the system minimum
                // drag distance on either axis from the press point. For example, from a press at
                // (10,10), moving only vertically triggers once the Y difference exceeds
                // MinimumVerticalDragDistance, whatever X does.
                if ((Math.Abs(p.X - DragStartPos.X) > SystemParameters.MinimumHorizontalDragDistance) ||
                    (Math.Abs(p.Y - DragStartPos.Y) > SystemParameters.MinimumVerticalDragDistance))
                {
                    // Clearing DragStarted before firing means FireDraged runs at most once per
                    // press. A new button-down is needed to arm it again.
                    DragStarted = false;
                    FireDraged();

                    e.Handled = true;
                }
            }
        }

        private void UserControl_PreviewDragOver(object sender, DragEventArgs e)
        {
            IDataObject data = e.Data;
            // GetDataFormat returns the registered format for this name, so dragged data must
            // carry exactly this format name to be accepted.
            DataFormat f = DataFormats.GetDataFormat("PC-MSU SceneData");
            if (data != null && data.GetDataPresent(f.Name))
            {
                // Only Copy is offered for scene data, and None for anything else. The event is
                // marked handled in both cases, so the chosen effect stands.
                e.Effects = DragDropEffects.Copy;
                e.Handled = true;
            }
            else
            {
                e.Effects = DragDropEffects.None;
                e.Handled = true;
            }
        }

        private void UserControl_PreviewDrop(object sender, DragEventArgs e)
        {
            IDataObject data = e.Data;

            // The drop does not check the format again; whatever data arrives is handed to the
            // drop callback unchanged.
            FireDroped(data);
            e.Handled = true;
        }

    }

    /// <summary>
    /// Bit index used by this panel's bit lookups and writes on the CHU_SW_FUNCTION_02 switch
    /// address. Because it is internal, only this assembly can use it.
    /// </summary>
    internal enum MsuBitIndexCode
    {
        BIT_B_GAMMA = 2,
    }
}
