/*
 * Shows one saturation snap entry as two labels: an ON/OFF switch and an analog level. It also
 * copies that entry to and from clipboard or drag data. SnfValue is the store. Assigning it calls
 * Show, which reads the switch bit and analog value into the labels. Export and Import move the
 * same two items through SetSnapData and a SnapDataCB, trying CHU command groups before CCU ones.
 * SetBasis and CheckVariant colour a cell against a basis control, where index 0 is the switch
 * cell and index 1 is the analog cell. Mouse and drag handlers turn input into the click, drag and
 * drop callbacks set through the IMiniSnap methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Telririx.Common.MiniSnapIF;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using Telririx.Common.CameraFile;

namespace Telririx.Controls.MsuSnapFile
{
    /// <summary>
    /// MsuSnapSaturationFileControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuSnapSaturationFileControl : UserControl, IMiniSnap
    {
        /// <summary>
        /// Position within the snap set. It starts at -1 and is only stored and returned here.
        /// </summary>
        private int m_index = -1;
        private SnapFile m_snfValue;
        private bool m_select;
        /// <summary>
        /// Backs IsDirty. Clearing it resets the cell strokes, and _SetBasis reads it when a cell
        /// is not the basis.
        /// </summary>
        private bool m_dirty;

        public MsuSnapSaturationFileControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds a clipboard package holding at most two SnapData items in a fixed order: the
        /// switch entry first, then the analog entry. Each item comes from the first lookup that
        /// returns a non-negative result, and a CCU lookup runs only when both CHU lookups fail. If
        /// nothing is found, the package still gets created with an empty array. Import calls this
        /// before changing anything, so undo_data holds the old values and the old dirty flag.
        /// </summary>
        private void SetSnapData(ref SnapDataCB cb_data)
        {
            List<SnapData> lst = new List<SnapData>();
            SnapData snap = null;
            // The || short-circuits, so CHU_SWITCH_ABS is queried only when the masked group
            // returns a negative result. The same snap reference is reused by every lookup that
            // follows.
            if (SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_08, ref snap) >= 0
                || SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_08, ref snap) >= 0)
            {
                // OSD1
                lst.Add(new SnapData(snap));
            }
            else if (SnfValue.GetCommandData((byte)CommandGroups.CCU_SWITCH_WITH_MASK, (byte)CCU_SW_Address.CCU_SW_FUNCTION_01, ref snap) >= 0
                || SnfValue.GetCommandData((byte)CommandGroups.CCU_SWITCH_ABS, (byte)CCU_SW_Address.CCU_SW_FUNCTION_01, ref snap) >= 0)
            {
                // OSD2(OSD2 is merged to OSD1.)
                lst.Add(new SnapData(snap));
            }

            // The analog lookup runs whether or not a switch entry was found, so the result can
            // hold a switch only, an analog value only, both, or neither.
            if (SnfValue.GetCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SATURATION, ref snap) >= 0)
            {
                // OSD1
                lst.Add(new SnapData(snap));
            }
            else if (SnfValue.GetCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 9, ref snap) >= 0)
            {
                // OSD2(OSD2 is merged to OSD1.)
                lst.Add(new SnapData(snap));
            }

            cb_data = new SnapDataCB(PanelId, lst.ToArray());
            // Copies the current flag at the moment of the call. Because Import calls this before
            // it reassigns IsDirty, the undo package keeps the pre-import state.
            cb_data.IsDirty = IsDirty;
        }

        /// <summary>クリックイベント通知</summary>
        event ClickDelegate m_clicked;
        /// <summary>
        /// Invokes the callback stored by SetClickCallback. It does nothing if no callback has been
        /// set.
        /// </summary>
        protected void FireClicked(bool shift, bool ctrl)
        {
            if (m_clicked != null)
                m_clicked(this, shift, ctrl);
        }

        /// <summary>ドラッグイベント通知</summary>
        event DragDelegate m_draged;
        protected void FireDraged()
        {
            if (m_draged != null)
                m_draged(this);
        }

        /// <summary>ドロップイベント通知</summary>
        event DropDelegate m_droped;
        protected void FireDroped(IDataObject data)
        {
            if (m_droped != null)
                m_droped(this, data);
        }

        /// <summary>ドラッグ開始が可能か</summary>
        private bool DragStarted{get; set;}
        /// <summary>ドラッグ開始座標</summary>
        private Point DragStartPos{get; set;}
        /// <summary>ドラッグ開始時に自身が選択されていたか</summary>
        private bool DragStartSelected{get; set;}

        #region プロパティ宣言
        /// <summary>スナップセットマスタ識別子</summary>
        public MiniSnapId PanelId { get { return MiniSnapId.PI_SNAP_SATURATION; } }
        /// <summary>スナップセットおける表示圏位置[0-1]</summary>
        public int Index
        {
            // Only stored and returned. Nothing in this control reads it.
            get { return m_index; }
            set { m_index = value; }
        }
        /// <summary>コンテンツとなる要素</summary>
        public SnapFile SnfValue
        {
            get { return m_snfValue; }
            set
            {
                // The field is stored before Show runs, because Show reads SnfValue. A null value
                // clears both labels.
                m_snfValue = value;
                Show();
            }
        }
        /// <summary>フレーム可視プロパティ</summary>
        public bool Visible
        {
            get { return (this.Visibility == Visibility.Visible); }
            // Hidden means Collapsed, so the control gives up its layout space. Export skips any
            // control that is not Visible.
            set { if (value) {this.Visibility = Visibility.Visible;} else {this.Visibility = Visibility.Collapsed;} }
        }

        /// <summary>フレーム選択プロパティ</summary>
        public bool Select
        {
            get { return m_select; }
            set
            {
                // The selection frame is driven only by rctSelect. When this becomes false, the
                // stroke is removed instead of being set to another brush.
                m_select = value;
                if (m_select)
                {
                    rctSelect.Stroke = (Brush)Application.Current.FindResource("brushSceneSelect");
                }
                else
                {
                    rctSelect.Stroke = null;
                }
            }
        }

        /// <summary>基準表示識別プロパティ</summary>
        public bool Basis { get; set; }
        /// <summary>編集有無プロパティ</summary>
        public bool IsDirty
        {
            get { return m_dirty; }
            set
            {
                // Setting true does not restyle anything by itself. Setting false resets both cell
                // strokes to the normal brush.
                m_dirty = value;
                if (!m_dirty)
                {
                    rctSaturationOn.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    rctSaturation.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                }
            }
        }
        /// <summary>編集可否プロパティ</summary>
        public bool Editable
        {
            get { return true; }
        }
        #endregion

        #region IMiniSnap メンバ
        /// <summary>クリックイベント通知メソッド予約</summary>
        /// <param name="Clicked">クリックイベントメソッド(ポインタ)</param>
        public void SetClickCallback(ClickDelegate Clicked)
        {
            m_clicked = Clicked;
        }

        /// <summary>ドラッグイベント通知メソッド予約</summary>
        /// <param name="Draged">ドラッグイベントメソッド(ポインタ)</param>
        public void SetDragCallback(DragDelegate Draged)
        {
            m_draged = Draged;
        }

        /// <summary>ドロップイベント通知メソッド予約</summary>
        /// <param name="Droped">ドロップイベントメソッド(ポインタ)</param>
        public  void SetDropCallback(DropDelegate Droped)
        {
            m_droped = Droped;
        }

        /// <summary>コントロールの本体をFrameworkElement参照で返却</summary>
        /// <returns>FrameworkElement参照のオブジェクト</returns>
        public FrameworkElement GetControlUI()
        {
            return this;
        }

        /// <summary>スナップデータ表示処理</summary>
        public bool Show()
        {
            bool bValue = false;
            if (SnfValue != null)
            {
                // Reads bit 0 of the switch command. It tries the CHU masked group, then CHU
                // absolute, then the two CCU groups. The first non-negative lookup decides ON or
                // OFF.
                if (SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_08, 0, ref bValue) >= 0
                 || SnfValue.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_08, 0, ref bValue) >= 0
                )
                {
                    if (bValue)
                    {
                        SaturationOn.Content = "ON";
                    }
                    else
                    {
                        SaturationOn.Content = "OFF";
                    }
                }
                else if (SnfValue.GetBitCommandData((byte)CommandGroups.CCU_SWITCH_WITH_MASK, (byte)CCU_SW_Address.CCU_SW_FUNCTION_01, 0, ref bValue) >= 0
                 || SnfValue.GetBitCommandData((byte)CommandGroups.CCU_SWITCH_ABS, (byte)CCU_SW_Address.CCU_SW_FUNCTION_01, 0, ref bValue) >= 0
                )
                {
                    if (bValue)
                    {
                        SaturationOn.Content = "ON";
                    }
                    else
                    {
                        SaturationOn.Content = "OFF";
                    }
                }
                else
                {
                    SaturationOn.Content = "";
                }
            }
            else
            {
                SaturationOn.Content = "";
            }

            short sValue = 0;
            if (SnfValue != null)
            {
                // Only one analog lookup needs to succeed. The CCU group is queried only when the
                // CHU lookup returns a negative result.
                if (SnfValue.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SATURATION, ref sValue) >= 0
                 || SnfValue.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 9, ref sValue) >= 0
                )
                {
                    // The raw short is wrapped as a valid CnaShortValue so the converter formats
                    // it the way other paint values are shown. The result is cast to string for
                    // the label.
                    ShortToNormalPaintDataConverter cnv = new ShortToNormalPaintDataConverter();
                    Saturation.Content = (string)cnv.Convert(new CnaShortValue { m_valid = true, m_value = sValue }, null, null, null);
                }
                else
                {
                    Saturation.Content = "";
                }
            }
            else
            {
                Saturation.Content = "";
            }
            return true;
        }
        #endregion

        #region ISnapFileBase メンバ
        /// <summary>スナップデータ転送メソッド</summary>
        /// <returns>クリップボードへ転送する要素</returns>
        public SnapDataCB Export()
        {
            SnapDataCB cb = null;

            if ((SnfValue != null)
            && (Visible)
            && (Select))
            {
                SetSnapData(ref cb);
            }
            return cb;
        }

        /// <summary>スナップデータ転送メソッド</summary>
        /// <param name="cb_data">クリップボードで渡される要素</param>
        /// <returns>処理の成否</returns>
        public bool Import(SnapDataCB cb_data, ref SnapDataCB undo_data)
        {
            // Rejects the package when no file is loaded or the package belongs to another panel
            // type, before any undo data is captured.
            if (SnfValue == null)
                return false;
            if (cb_data.Id != PanelId)
                return false;

            SetSnapData(ref undo_data);
            // If the control was already dirty, it takes the package's flag. Otherwise it becomes
            // dirty. For example, a clean control receiving a clean package ends up dirty, while a
            // dirty control receiving a clean package ends up clean. This runs before SetBasis so
            // the stroke chosen in _SetBasis sees the new flag.
            IsDirty = IsDirty ? cb_data.IsDirty : true;

            bool bUpdate = false;

            bool bValue = false;

            // A branch counts as updated only when the package holds the bit and writing it into
            // SnfValue also succeeds. The write tries the masked group, then the absolute group.
            // If the CHU read succeeds but the write fails, the CCU branch is still attempted.
            if ((cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_08, 0, ref bValue) >= 0
              || cb_data.GetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_08, 0, ref bValue) >= 0)
             && (SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_FUNCTION_08, 0, bValue) >= 0
              || SnfValue.SetBitCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_FUNCTION_08, 0, bValue) >= 0)
            )
            {
                // OSD1
                bUpdate = true;
                // Re-applies the current Basis state to the switch cell (index 0), restyling it
                // with the updated dirty flag.
                SetBasis(Basis, 0);
            }
            else if ((cb_data.GetBitCommandData((byte)CommandGroups.CCU_SWITCH_WITH_MASK, (byte)CCU_SW_Address.CCU_SW_FUNCTION_01, 0, ref bValue) >= 0
                   || cb_data.GetBitCommandData((byte)CommandGroups.CCU_SWITCH_ABS, (byte)CCU_SW_Address.CCU_SW_FUNCTION_01, 0, ref bValue) >= 0)
                  && (SnfValue.SetBitCommandData((byte)CommandGroups.CCU_SWITCH_WITH_MASK, (byte)CCU_SW_Address.CCU_SW_FUNCTION_01, 0, bValue) >= 0
                   || SnfValue.SetBitCommandData((byte)CommandGroups.CCU_SWITCH_ABS, (byte)CCU_SW_Address.CCU_SW_FUNCTION_01, 0, bValue) >= 0)
            )
            {
                // OSD2(OSD2 is merged to OSD1.)
                bUpdate = true;
                SetBasis(Basis, 0);
            }

            short sValue = 0;

            // The analog item uses its own flag path, so a package carrying only the analog value
            // still updates the control.
            if (cb_data.GetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SATURATION, ref sValue) >= 0
             && SnfValue.SetAnCommandData((byte)CommandGroups.CHU_ANALOG_ABS, (byte)CHU_AN_Address.CHU_AN_SATURATION, sValue) >= 0)
            {
                // OSD1
                bUpdate = true;
                // Index 1 restyles the analog cell.
                SetBasis(Basis, 1);
            }
            else if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 9, ref sValue) >= 0
                  && SnfValue.SetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, 9, sValue) >= 0)
            {
                // OSD2(OSD2 is merged to OSD1.)
                bUpdate = true;
                SetBasis(Basis, 1);
            }

            if (bUpdate)
            {
                // Labels are refreshed only if at least one value was written. A package that
                // matches but writes nothing returns false and leaves the display unchanged.
                Show();
            }

            return bUpdate;
        }

        /// <summary>基準表示設定</summary>
        /// <param name="isBasis">基準表示識別</param>
        /// <param name="index">識別子</param>
        /// <returns>処理の成否</returns>
        public bool SetBasis(bool isBasis, int index)
        {
            Basis = isBasis;

            if (index == 0)
            {
                _SetBasis(isBasis, SaturationOn, rctSaturationOn);
                return true;
            }
            else if (index == 1)
            {
                _SetBasis(isBasis, Saturation, rctSaturation);
                return true;
            }

            return false;
        }

        /// <summary>基準表示設定 内部処理</summary>
        /// <param name="lbl">対象となるLabel</param>
        /// <param name="rct">対象となる選択用Rectangle</param>
        /// <param name="isBasis">基準表示識別</param>
        private void _SetBasis(bool isBasis, Label lbl, Rectangle rct)
        {
            if (isBasis)
            {
                this.Dispatcher.Invoke(() =>
                {
                    rct.Stroke = (Brush)Application.Current.FindResource("brushSceneComp");
                    lbl.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
                    lbl.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                });
            }
            else
            {
                this.Dispatcher.Invoke(() =>
                {
                    // Dirty cells keep the comparison stroke when they stop being the basis. Clean
                    // cells go back to the normal stroke.
                    if (IsDirty)
                    {
                        rct.Stroke = (Brush)Application.Current.FindResource("brushSceneComp");
                    }
                    else
                    {
                        rct.Stroke = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");
                    }
                    lbl.Background = (SolidColorBrush)Application.Current.FindResource("brushSceneNormalCellBg");
                });
            }
        }

        /// <summary>比較結果設定</summary>
        /// <returns>設定識別</returns>
        public bool CheckVariant(IMiniSnap ctrl, int index)
        {
            MsuSnapSaturationFileControl ssfc = (MsuSnapSaturationFileControl)ctrl;

            if (index == 0)
            {
                _CheckVariant(ssfc?.SaturationOn, SaturationOn);
                return true;
            }
            else if (index == 1)
            {
                _CheckVariant(ssfc?.Saturation, Saturation);
                return true;
            }

            return false;
        }

        /// <summary>比較結果設定 内部処理</summary>
        private void _CheckVariant(Label basisLbl, Label thisLbl)
        {
            // The basis control is the reference, so its own colours are left as they are.
            if (Basis)
                return;

            if (basisLbl != null)
            {
                // This is a reference comparison. When a control is checked against itself,
                // nothing changes.
                if (basisLbl != thisLbl)
                {
                    this.Dispatcher.Invoke(() =>
                    {
                        // The displayed texts are compared, not the stored values. For example,
                        // "ON" against "OFF" turns the label to the variant colour, while two
                        // empty labels count as equal.
                        if ((string)basisLbl.Content != (string)thisLbl.Content)
                        {
                            thisLbl.Foreground = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                        }
                        else
                        {
                            thisLbl.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                        }
                    });
                }
            }
            else
            {
                this.Dispatcher.Invoke(() =>
                {
                    thisLbl.Foreground = (SolidColorBrush)Application.Current.FindResource("brushForeground");
                });
            }
        }
        #endregion

        #region イベントハンドラ宣言
        /// <summary>UserControlクリック処理</summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void UserControl_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // ドラッグ開始座標を保持
            DragStarted = true;
            DragStartPos = e.GetPosition(this);

            // 選択イベント
            DragStartSelected = false;
            // Only an unselected control fires the click on button down, so it becomes selected at
            // once. DragStartSelected then stops the button-up handler from firing a second click.
            if (Select == false)
            {
                bool bShift = ((Keyboard.Modifiers & ModifierKeys.Shift) != 0);
                bool bCtrl = ((Keyboard.Modifiers & ModifierKeys.Control) != 0);
                FireClicked(bShift, bCtrl);
                DragStartSelected = true;
            }

            // 即座にクリック開始されるのを防ぐ
            e.Handled = true;
        }

        /// <summary>UserControlクリック、シングルクリック時の後処理</summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // For a control that was already selected when pressed, the click is fired on release
            // instead.
            if (DragStartSelected == false)
            {
                bool bShift = ((Keyboard.Modifiers & ModifierKeys.Shift) != 0);
                bool bCtrl = ((Keyboard.Modifiers & ModifierKeys.Control) != 0);
                FireClicked(bShift, bCtrl);
                e.Handled = true;
            }
        }

        /// <summary>UserControlドラッグ</summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void UserControl_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            // DragStarted is set by the button-down handler and cleared once a drag fires, so a
            // single press produces at most one drag notification.
            if ((DragStarted) && (e.LeftButton == MouseButtonState.Pressed))
            {
                Point pos = e.GetPosition(this);

                // 座標の変化量を適当に設定
                if ((Math.Abs(pos.X - DragStartPos.X) > SystemParameters.MinimumHorizontalDragDistance)
                ||  (Math.Abs(pos.Y - DragStartPos.Y) > SystemParameters.MinimumVerticalDragDistance))
                {
                    DragStarted = false;
                    FireDraged();
                    e.Handled = true;
                }
            }
        }

        /// <summary>UserControlドラッグ中</summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void UserControl_PreviewDragOver(object sender, DragEventArgs e)
        {
            IDataObject data = e.Data;
            // Only data carrying the named snap data format is accepted, as a copy. Anything else
            // shows no drop effect. The event is handled in both cases.
            DataFormat format = DataFormats.GetDataFormat("PC-MSU SnapData");

            if ((data != null) && (data.GetDataPresent(format.Name)))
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

        /// <summary>UserControlドロップ</summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void UserControl_PreviewDrop(object sender, DragEventArgs e)
        {
            // The drop data is handed to the callback without any format check. Checking it falls
            // to the receiver of FireDroped.
            IDataObject data = e.Data;
            FireDroped(data);
            e.Handled = true;
        }
        #endregion
    }
}
