/*
 * Shows one scene's mono/color switch, saturation and hue as three text cells read from a
 * SceneFile, and lets the user select the panel, copy its values out, paste values in and compare
 * it against a reference panel. Assigning Scene calls Show, which reads the switch bit from the
 * masked switch group or else the absolute one, plus analog addresses 7 and 8, and formats the
 * analog values through converters. Export and Import carry those same three commands as a
 * SceneDataCB tagged with PanelId. Import first stores the current values in undo_data and updates
 * the dirty flag and cell borders. The mouse and drag handlers turn presses, moves, releases and
 * drops into the click, drag and drop callbacks that the host registers.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Telririx.Common.MiniSceneIF;
using Telririx.Common.CameraFile;
using Telririx.Common.MsuConverter;
using Telririx.Common.CnaClassLibrary;
using Telririx.Msupc1;

namespace Telririx.Controls.MsuMiniSceneMonoColor
{
  /// <summary>
  /// MsuMiniSceneMonoColorControl.xaml の相互作用ロジック
  /// </summary>
  public partial class MsuMiniSceneMonoColorControl : UserControl, IMiniScene
  {
    /// <summary>
    /// Scene number, which starts at -1 until the host assigns one through SceneNo.
    /// </summary>
    private int m_sceneNo = -1;
    /// <summary>
    /// The scene being shown and edited; while it is null the cells show empty text and Export and
    /// Import do nothing.
    /// </summary>
    private SceneFile m_scnFile = null;
    private bool m_select = false;
    /// <summary>
    /// Backing flag for IsDirty; while true, cells that receive imported values get the
    /// brushSceneComp border.
    /// </summary>
    private bool m_dirty = false;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public MsuMiniSceneMonoColorControl()
    {
      InitializeComponent();
    }

    /// <summary>
    /// ドラッグ開始
    /// </summary>
    private bool DragStarted
    {
      // Set on each left press and cleared once the pointer passes the system drag distance, so a
      // drag is reported at most once per press.
      get;
      set;
    }

    /// <summary>
    /// ドラッグ開始位置
    /// </summary>
    private Point DragStartPos
    {
      // Press position relative to this control, compared against later positions in
      // PreviewMouseMove.
      get;
      set;
    }

    /// <summary>
    /// ドラッグ開始時のSelectフラグ
    /// </summary>
    private bool DragStartSelected
    {
      // True when the press itself fired the click because the panel was unselected, so the
      // release does not fire a second click.
      get;
      set;
    }

    public MiniSceneId PanelId
    {
      get
      {
        // Import rejects clipboard data whose Id differs from this value, and SetSceneData tags
        // exported data with it.
        return MiniSceneId.PI_SCENE_MONO_COLOR;
      }
    }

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
    /// 表示/非表示
    /// </summary>
    public bool Visible
    {
      get
      {
        // Both Hidden and Collapsed read as false.
        return (this.Visibility == Visibility.Visible);
      }
      set
      {
        if (value) {
          this.Visibility = Visibility.Visible;
        } else {
          this.Visibility = Visibility.Collapsed;
        }
      }
    }

    public SceneFile Scene
    {
      get
      {
        return m_scnFile;
      }
      set
      {
        m_scnFile = value;
        // Refreshes the cells at once; assigning null clears all three cells to empty text.
        Show();
      }
    }

    public bool Select
    {
      get
      {
        return m_select;
      }
      set
      {
        m_select = value;
        if (m_select) {
          border.BorderBrush = (SolidColorBrush)App.Current.FindResource("brushSceneSelect");
        } else {
          border.BorderBrush = null;
        }
      }
    }

    public bool IsDirty
    {
      get
      {
        return m_dirty;
      }
      set
      {
        m_dirty = value;
        // Clearing the flag resets all three cell borders; setting it to true changes nothing
        // visible here, because Import and CheckVariant set the borders.
        if (!m_dirty) {
          MonoColor.BorderBrush = (SolidColorBrush)App.Current.FindResource("brushSceneNormalCellBg");
          Saturation.BorderBrush = (SolidColorBrush)App.Current.FindResource("brushSceneNormalCellBg");
          Hue.BorderBrush = (SolidColorBrush)App.Current.FindResource("brushSceneNormalCellBg");
        }
      }
    }


    /// <summary>
    /// クリック通知コールバック関数を登録
    /// </summary>
    /// <param name="Clicked"></param>
    public void SetClickCallback(ClickDelegate Clicked)
    {
      // Assigning replaces any earlier callback instead of adding to it, and the same holds for
      // the drag and drop setters.
      m_clicked = Clicked;
    }

    /// <summary>
    /// ドラッグ通知コールバック関数を登録
    /// </summary>
    /// <param name="Draged"></param>
    public void SetDragCallback(DragDelegate Draged)
    {
      m_draged = Draged;
    }

    /// <summary>
    /// ドロップ通知コールバック関数を登録
    /// </summary>
    /// <param name="Droped"></param>
    public void SetDropCallback(DropDelegate Droped)
    {
      m_droped = Droped;
    }


    private event ClickDelegate m_clicked;
    private event DragDelegate m_draged;
    private event DropDelegate m_droped;


    /// <summary>
    /// 表示処理
    /// </summary>
    public bool Show()
    {
      short paint;

      // モノカラー
      bool mono = false;
      if (m_scnFile != null) {
        // The masked switch group is tried first, and the short-circuit || runs the absolute-group
        // lookup only when the first returns a negative result; bit index 2 of function register
        // 01 is read.
        if (m_scnFile.GetBitCommandData((byte)CommandGroups.CCU_SWITCH_WITH_MASK, (byte)CCU_SW_Address.CCU_SW_FUNCTION_01, (byte)2, ref mono) >= 0 ||
            m_scnFile.GetBitCommandData((byte)CommandGroups.CCU_SWITCH_ABS, (byte)CCU_SW_Address.CCU_SW_FUNCTION_01, (byte)2, ref mono) >= 0) {
          if (mono) {
            MonoColor.Content = "ON";
          } else {
            MonoColor.Content = "OFF";
          }
        } else {
          // Empty text means the scene has no such command, and CheckVariant relies on that when
          // choosing borders.
          MonoColor.Content = "";
        }
      } else {
        MonoColor.Content = "";
      }

      // 彩度
      paint = 0;
      if (m_scnFile != null &&
          m_scnFile.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, (byte)7, ref paint) >= 0) {
        // The raw short is wrapped as a valid CnaShortValue so the converter can produce the
        // display string; target type, parameter and culture are passed as null.
        ShortToNormalPaintDataConverter convertSaturation = new ShortToNormalPaintDataConverter();
        CnaShortValue svSaturation = new CnaShortValue() { m_valid = true, m_value = paint };
        this.Saturation.Content = (string)convertSaturation.Convert(svSaturation, null, null, null);
      } else {
        Saturation.Content = "";
      }

      // 色相
      paint = 0;
      if (m_scnFile != null &&
          m_scnFile.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, (byte)8, ref paint) >= 0) {
        ShortToAbsPPhasePaintDataConverter convertHue = new ShortToAbsPPhasePaintDataConverter();
        CnaShortValue svHue = new CnaShortValue() { m_valid = true, m_value = paint };
        this.Hue.Content = (string)convertHue.Convert(svHue, null, null, null);
      } else {
        Hue.Content = "";
      }

      // Returns true whether or not any value was found.
      return true;
    }

    /// <summary>
    /// エクスポート処理
    /// </summary>
    public SceneDataCB Export()
    {
      SceneDataCB cb_data = null;
      // Returns null unless a scene is loaded and the panel is both visible and selected.
      if (m_scnFile != null && Visible && Select) {
        SetSceneData(ref cb_data);
      }
      return cb_data;
    }


    /// <summary>
    /// インポート処理
    /// </summary>
    public bool Import(SceneDataCB cb_data, ref SceneDataCB undo_data)
    {
      // With no scene loaded it returns false without filling undo_data.
      if (m_scnFile == null) {
        return false;
      }

      // 内容のID確認
      if (cb_data.Id != this.PanelId) {
        return false;
      }

      // The current values are captured before anything is written, so the caller can restore
      // them; this happens even if nothing is written afterwards.
      SetSceneData(ref undo_data);
      // A clean panel always becomes dirty, while a dirty panel takes the incoming flag; for
      // example, a dirty panel receiving data with IsDirty false becomes clean, and its borders
      // are reset by the setter.
      if (IsDirty) {
        IsDirty = cb_data.IsDirty;
      } else {
        IsDirty = true;
      }
      bool ret = false;

      // モノカラー
      bool mono = false;
      if (cb_data.GetBitCommandData((byte)CommandGroups.CCU_SWITCH_WITH_MASK, (byte)CCU_SW_Address.CCU_SW_FUNCTION_01, (byte)2, ref mono) >= 0 ||
          cb_data.GetBitCommandData((byte)CommandGroups.CCU_SWITCH_ABS, (byte)CCU_SW_Address.CCU_SW_FUNCTION_01, (byte)2, ref mono) >= 0) {
        // The value goes into whichever switch group exists in the target scene, masked first; if
        // neither exists the value is skipped and ret stays as it was.
        if (m_scnFile.SetBitCommandData((byte)CommandGroups.CCU_SWITCH_WITH_MASK, (byte)CCU_SW_Address.CCU_SW_FUNCTION_01, (byte)2, mono) >= 0 ||
            m_scnFile.SetBitCommandData((byte)CommandGroups.CCU_SWITCH_ABS, (byte)CCU_SW_Address.CCU_SW_FUNCTION_01, (byte)2, mono) >= 0) {
          ret = true;
          if (IsDirty) {
            MonoColor.BorderBrush = (SolidColorBrush)App.Current.FindResource("brushSceneComp");
          } else {
            MonoColor.BorderBrush = (SolidColorBrush)App.Current.FindResource("brushSceneNormalCellBg");
          }
        }
      }

      // 彩度
      short sat = 0;
      if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, (byte)7, ref sat) >= 0) {
        if (m_scnFile.SetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, (byte)7, sat) >= 0) {
          ret = true;
          if (IsDirty) {
            Saturation.BorderBrush = (SolidColorBrush)App.Current.FindResource("brushSceneComp");
          } else {
            Saturation.BorderBrush = (SolidColorBrush)App.Current.FindResource("brushSceneNormalCellBg");
          }
        }
      }

      // 色相
      short hue = 0;
      if (cb_data.GetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, (byte)8, ref hue) >= 0) {
        if (m_scnFile.SetAnCommandData((byte)CommandGroups.CCU_ANALOG_ABS, (byte)8, hue) >= 0) {
          ret = true;
          if (IsDirty) {
            Hue.BorderBrush = (SolidColorBrush)App.Current.FindResource("brushSceneComp");
          } else {
            Hue.BorderBrush = (SolidColorBrush)App.Current.FindResource("brushSceneNormalCellBg");
          }
        }
      }

      // Redraws only when at least one of the three commands was both read from cb_data and
      // written to the scene.
      if (ret) {
        Show();
      }
      return ret;
    }


    /// <summary>
    /// 変数領域チェック
    /// </summary>
    /// <param name="ctrl"></param>
    public void CheckVariant(IMiniScene ctrl)
    {
      // ctrl must be this control type or null; null leaves cmp null, which gives every cell the
      // normal colors and dirty-based borders.
      MsuMiniSceneMonoColorControl cmp = (MsuMiniSceneMonoColorControl)ctrl;


      // モノカラー
      if (cmp != null && cmp == this) {
        MonoColor.Foreground = (SolidColorBrush)App.Current.FindResource("brushSceneBasis");
        MonoColor.Background = (SolidColorBrush)App.Current.FindResource("brushSceneSelectCellBg");
      } else if (cmp != null && (string) cmp.MonoColor.Content != (string)MonoColor.Content) {
        MonoColor.Foreground = (SolidColorBrush)App.Current.FindResource("brushSceneVariant");
        MonoColor.Background = (SolidColorBrush)App.Current.FindResource("brushSceneNormalCellBg");
      } else {
        MonoColor.Foreground = (SolidColorBrush)App.Current.FindResource("brushForeground");
        MonoColor.Background = (SolidColorBrush)App.Current.FindResource("brushSceneNormalCellBg");
      }

      // 彩度
      if (cmp != null && cmp == this) {
        Saturation.Foreground = (SolidColorBrush)App.Current.FindResource("brushSceneBasis");
        Saturation.Background = (SolidColorBrush)App.Current.FindResource("brushSceneSelectCellBg");
      } else if (cmp != null && (string)cmp.Saturation.Content != (string)Saturation.Content) {
        Saturation.Foreground = (SolidColorBrush)App.Current.FindResource("brushSceneVariant");
        Saturation.Background = (SolidColorBrush)App.Current.FindResource("brushSceneNormalCellBg");
      } else {
        Saturation.Foreground = (SolidColorBrush)App.Current.FindResource("brushForeground");
        Saturation.Background = (SolidColorBrush)App.Current.FindResource("brushSceneNormalCellBg");
      }

      // 色相
      if (cmp != null && cmp == this) {
        Hue.Foreground = (SolidColorBrush)App.Current.FindResource("brushSceneBasis");
        Hue.Background = (SolidColorBrush)App.Current.FindResource("brushSceneSelectCellBg");
      } else if (cmp != null && (string)cmp.Hue.Content != (string)Hue.Content) {
        Hue.Foreground = (SolidColorBrush)App.Current.FindResource("brushSceneVariant");
        Hue.Background = (SolidColorBrush)App.Current.FindResource("brushSceneNormalCellBg");
      } else {
        Hue.Foreground = (SolidColorBrush)App.Current.FindResource("brushForeground");
        Hue.Background = (SolidColorBrush)App.Current.FindResource("brushSceneNormalCellBg");
      }

      // 変更確認
      if (cmp != null && cmp == this) {
        MonoColor.BorderBrush = (SolidColorBrush)App.Current.FindResource("brushSceneComp");
        Saturation.BorderBrush = (SolidColorBrush)App.Current.FindResource("brushSceneComp");
        Hue.BorderBrush = (SolidColorBrush)App.Current.FindResource("brushSceneComp");
      } else {
        // On other panels, a dirty flag puts the comp border only on cells that show a value.
        if (IsDirty) {
          if (!string.IsNullOrEmpty((string)MonoColor.Content)) {
            MonoColor.BorderBrush = (SolidColorBrush)App.Current.FindResource("brushSceneComp");
          } else {
            MonoColor.BorderBrush = (SolidColorBrush)App.Current.FindResource("brushSceneNormalCellBg");
          }
          if (!string.IsNullOrEmpty((string)Saturation.Content)) {
            Saturation.BorderBrush = (SolidColorBrush)App.Current.FindResource("brushSceneComp");
          } else {
            Saturation.BorderBrush = (SolidColorBrush)App.Current.FindResource("brushSceneNormalCellBg");
          }
          if (!string.IsNullOrEmpty((string)Hue.Content)) {
            Hue.BorderBrush = (SolidColorBrush)App.Current.FindResource("brushSceneComp");
          } else {
            Hue.BorderBrush = (SolidColorBrush)App.Current.FindResource("brushSceneNormalCellBg");
          }
        } else {
          MonoColor.BorderBrush = (SolidColorBrush)App.Current.FindResource("brushSceneNormalCellBg");
          Saturation.BorderBrush = (SolidColorBrush)App.Current.FindResource("brushSceneNormalCellBg");
          Hue.BorderBrush = (SolidColorBrush)App.Current.FindResource("brushSceneNormalCellBg");
        }
      }
    }


    /// <summary>
    /// シーンの設定内容を取得する
    /// </summary>
    /// <param name="cb_data">取得先データ</param>
    private void SetSceneData(ref SceneDataCB cb_data)
    {
      // Collects up to three entries; commands missing from the scene are left out, so the array
      // may hold anywhere from zero to three items.
      System.Collections.Generic.List<SceneData> data_list = new List<SceneData>();
      SceneData data = null;

      // モノカラー
      if (m_scnFile.GetCommandData((byte)CommandGroups.CCU_SWITCH_WITH_MASK, (byte)CCU_SW_Address.CCU_SW_FUNCTION_01, ref data) >= 0 ||
          m_scnFile.GetCommandData((byte)CommandGroups.CCU_SWITCH_ABS, (byte)CCU_SW_Address.CCU_SW_FUNCTION_01, ref data) >= 0) {
        // Each match is passed to new SceneData(...) before the same data variable is reused by
        // the next lookup.
        data_list.Add(new SceneData(data));
      }

      // 彩度
      if (m_scnFile.GetCommandData((byte)CommandGroups.CCU_ANALOG_ABS, (byte)7, ref data) >= 0) {
        data_list.Add(new SceneData(data));
      }

      // 色相
      if (m_scnFile.GetCommandData((byte)CommandGroups.CCU_ANALOG_ABS, (byte)8, ref data) >= 0) {
        data_list.Add(new SceneData(data));
      }

      // Overwrites whatever cb_data referred to, and carries this panel's dirty flag so Import on
      // another panel can apply it.
      cb_data = new SceneDataCB(this.PanelId, data_list.ToArray());
      cb_data.IsDirty = IsDirty;
    }


    /// <summary>
    /// clickedデリゲートの呼出し
    /// </summary>
    private void FireClicked(bool shift, bool ctrl)
    {
      // Callbacks that were never registered are skipped.
      if (m_clicked != null) {
        m_clicked(this, shift, ctrl);
      }
    }

    /// <summary>
    /// dragedデリゲートの呼出し
    /// </summary>
    private void FireDraged()
    {
      if (m_draged != null) {
        m_draged(this);
      }
    }

    /// <summary>
    /// dropedデリゲートの呼出し
    /// </summary>
    /// <param name="data"></param>
    private void FireDroped(IDataObject data)
    {
      if (m_droped != null) {
        m_droped(this, data);
      }
    }

    private void UserControl_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
      // ドラッグ開始情報を設定
      DragStarted = true;
      DragStartPos = e.GetPosition(this);

      // Select状態の変更
      DragStartSelected = false;
      // An unselected panel fires its click on press, so it is selected before any drag starts; on
      // an already selected panel the press fires nothing, so the current selection is kept while
      // dragging.
      if (!this.Select) {
        bool shift = ((Keyboard.Modifiers & ModifierKeys.Shift) != 0);
        bool ctrl = ((Keyboard.Modifiers & ModifierKeys.Control) != 0);
        FireClicked(shift, ctrl);
        DragStartSelected = true;
      }
      // Marking the press handled stops it from reaching the child elements.
      e.Handled = true;
    }

    private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
      // Select状態の変更
      if (!DragStartSelected) {
        bool shift = ((Keyboard.Modifiers & ModifierKeys.Shift) != 0);
        bool ctrl = ((Keyboard.Modifiers & ModifierKeys.Control) != 0);
        FireClicked(shift, ctrl);
        e.Handled = true;
      }
    }

    private void UserControl_PreviewMouseMove(object sender, MouseEventArgs e)
    {
      if (DragStarted && e.LeftButton == MouseButtonState.Pressed) {
        Point pos = e.GetPosition(this);
        // Moving past the system threshold on either axis is enough to start a drag; a distance
        // exactly equal to the threshold does not count.
        if (Math.Abs(pos.X - DragStartPos.X) > SystemParameters.MinimumHorizontalDragDistance ||
            Math.Abs(pos.Y - DragStartPos.Y) > SystemParameters.MinimumVerticalDragDistance) {

          // ドラッグ開始
          DragStarted = false;
          FireDraged();
          e.Handled = true;
        }
      }
    }

    private void UserControl_PreviewDragOver(object sender, DragEventArgs e)
    {
      IDataObject data = e.Data;
      // Only data carrying this named format shows the Copy effect; anything else shows None.
      DataFormat dataFormat = DataFormats.GetDataFormat("PC-MSU SceneData");
      if (data != null && data.GetDataPresent(dataFormat.Name)) {
        e.Effects = DragDropEffects.Copy;
        e.Handled = true;
      } else {
        e.Effects = DragDropEffects.None;
        e.Handled = true;
      }
    }

    private void UserControl_PreviewDrop(object sender, DragEventArgs e)
    {
      IDataObject data = e.Data;
      // The drop hands the raw data object to the host without checking its format here.
      FireDroped(data);
      e.Handled = true;
    }
  }
}
