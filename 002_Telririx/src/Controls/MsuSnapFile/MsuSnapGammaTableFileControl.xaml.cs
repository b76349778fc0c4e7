/*
 * Shows and transfers five gamma-table switch settings held in a SnapFile: the gamma table mode
 * plus the standard, hyper, special and user table values. Assigning SnfValue redraws the five
 * labels through Show. Export packages the current commands into a SnapDataCB. Import first
 * captures undo data, then copies each setting from incoming data into SnfValue, repaints the
 * matching cell and redraws. SetBasis and CheckVariant colour cells to compare this control
 * against a chosen basis control. Mouse handlers turn press, move and release into the host's
 * click and drag callbacks, and a drop is passed to the host unchanged.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Collections.Generic;
using System.Windows.Media;
using Telririx.Common.MiniSnapIF;
using Telririx.Common.CameraFile;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Controls.MsuSnapFile
{
  /// <summary>
  /// MsuSnapGammaTableFileControl.xaml の相互作用ロジック
  /// </summary>
  public partial class MsuSnapGammaTableFileControl : System.Windows.Controls.UserControl, IMiniSnap
  {
    /// <summary>
    /// Set on every left press and cleared once movement passes the system drag threshold, so
    /// FireDraged runs at most once per press.
    /// </summary>
    private bool DragStarted { get; set; }
    /// <summary>
    /// Press position relative to this control, used as the origin for the drag-distance test.
    /// </summary>
    private System.Windows.Point DragStartPos { get; set; }
    /// <summary>
    /// True when the press already fired a click because the control was unselected, so the release
    /// does not fire a second click.
    /// </summary>
    private bool DragStartSelected { get; set; }

    /// <summary>
    /// Each Set*Callback call stores one handler by assignment, so a later registration replaces
    /// the earlier one rather than adding to it.
    /// </summary>
    private event ClickDelegate m_clicked = null;
    private event DragDelegate m_draged = null;
    private event DropDelegate m_droped = null;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public MsuSnapGammaTableFileControl()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Stays -1 until the host assigns an index.
    /// </summary>
    private int m_index = -1;

    public MiniSnapId PanelId
    {
      // Fixed id. Import rejects data carrying any other id, and SetSnapData tags exported data
      // with it.
      get { return MiniSnapId.PI_SNAP_GAMMA_TABLE; }
    }

    public int Index
    {
      get { return m_index; }
      set { m_index = value; }
    }
    
    private SnapFile m_snfValue;
    public SnapFile SnfValue
    {
      get
      {
        return m_snfValue;
      }
      set
      {
        // The setter redraws at once. Assigning null blanks all five labels because every lookup
        // in Show is guarded by a null check.
        m_snfValue = value;
        this.Show();
      }
    }

    public bool Visible
    {
      get 
      {
        return (Visibility == Visibility.Visible);
      }
      set
      {
        // Hiding uses Collapsed rather than Hidden, so the control gives up its layout space.
        if (value == true)
        { Visibility = System.Windows.Visibility.Visible; }
        else
        { Visibility = System.Windows.Visibility.Collapsed; }
      }
    }

    private bool m_select = false;
    public bool Select
    {
      get { return m_select; }
      set
      {
        m_select = value;
        // A null stroke removes the selection outline entirely.
        if (m_select)
        { rctSelect.Stroke = (Brush)System.Windows.Application.Current.FindResource("brushSceneSelect"); }
        else
        { rctSelect.Stroke = null; }
      }
    }

    public bool Basis { get; set; }

    private bool m_dirty = false;
    public bool IsDirty
    {
      get { return m_dirty; }
      set
      {
        m_dirty = value;
        // Only clearing the flag resets the five cell strokes here. Setting it true changes
        // nothing visible until _SetBasis reads IsDirty to choose a stroke.
        if (m_dirty == false)
        {
          rctGammaType.Stroke = (Brush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
          rctStandard.Stroke = (Brush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
          rctHyper.Stroke = (Brush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
          rctSpecial.Stroke = (Brush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
          rctUser.Stroke = (Brush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
        }
      }
    }

    public bool Editable { get { return true; } }

    /// <summary>
    /// クリックハンドラ登録。
    /// </summary>
    /// <param name="Clicked"></param>
    public void SetClickCallback(ClickDelegate Clicked)
    {
      m_clicked = Clicked;
    }

    /// <summary>
    /// ドラッグハンドラ登録
    /// </summary>
    /// <param name="Draged"></param>
    public void SetDragCallback(DragDelegate Draged)
    {
      m_draged = Draged;
    }

    /// <summary>
    /// ドロップハンドラ登録
    /// </summary>
    /// <param name="Droped"></param>
    public void SetDropCallback(DropDelegate Droped)
    {
      m_droped = Droped;
    }

    /// <summary>
    /// このクラス(UserControl)
    /// </summary>
    /// <returns></returns>
    public FrameworkElement GetControlUI()
    {
      return this;
    }

    /// <summary>
    /// ガンマテーブルの範囲を表示
    /// </summary>
    /// <returns>常にTrue</returns>
    public bool Show()
    {
      // Each of the five settings is read the same way. The masked switch group is tried first,
      // then the absolute group, and a result of 0 or more counts as found. Because ||
      // short-circuits, the absolute group is not queried when the masked lookup succeeds. If
      // neither group has the setting, or there is no file, the label is set to an empty string.
      byte val = 0, index = 0;

      if (SnfValue != null
          && (SnfValue.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_GAMMA_TABLE_MODE, ref val, ref index) >= 0
              || SnfValue.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_GAMMA_TABLE_MODE, ref val, ref index) >= 0))
      {
        // The mode byte is shown through the gamma-table type converter, while the other four use
        // the decimal string converter. The raw byte is wrapped as a valid CnaByteValue so the
        // converter formats it.
        Telririx.Common.MsuConverter.CnaByteValueToGammaTableTypeConverter CnvT = new Telririx.Common.MsuConverter.CnaByteValueToGammaTableTypeConverter();
        GammaType.Content = (string)CnvT.Convert(new Telririx.Common.CnaClassLibrary.CnaByteValue { m_valid = true, m_value = val }, null, null, null);
      }
      else
      {
        GammaType.Content = "";
      }

      byte val2 = 0, index2 = 0;

      if (SnfValue != null
         && (SnfValue.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_STANDARD_GAMMA_TABLE, ref val2, ref index2) >= 0
              || SnfValue.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_STANDARD_GAMMA_TABLE, ref val2, ref index2) >= 0))
      {
        Telririx.Common.MsuConverter.CnaByteValueToDecStringConverter CnvT = new Telririx.Common.MsuConverter.CnaByteValueToDecStringConverter();
        Standard.Content = (string)CnvT.Convert(new Telririx.Common.CnaClassLibrary.CnaByteValue { m_valid = true, m_value = val2 }, null, null, null);
      }
      else
      {
        Standard.Content = "";
      }

      byte val3 = 0, index3 = 0;

      if (SnfValue != null
        && (SnfValue.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_HYPER_GAMMA_TABLE, ref val3, ref index3) >= 0
              || SnfValue.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_HYPER_GAMMA_TABLE, ref val3, ref index3) >= 0))
      {
        Telririx.Common.MsuConverter.CnaByteValueToDecStringConverter CnvT = new Telririx.Common.MsuConverter.CnaByteValueToDecStringConverter();
        Hyper.Content = (string)CnvT.Convert(new Telririx.Common.CnaClassLibrary.CnaByteValue { m_valid = true, m_value = val3 }, null, null, null);
      }
      else
      {
        Hyper.Content = "";
      }

      byte val4 = 0, index4 = 0;

      if (SnfValue != null
        && (SnfValue.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_SPECIAL_GAMMA_TABLE, ref val4, ref index4) >= 0
              || SnfValue.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_SPECIAL_GAMMA_TABLE, ref val4, ref index4) >= 0))
      {
        Telririx.Common.MsuConverter.CnaByteValueToDecStringConverter CnvT = new Telririx.Common.MsuConverter.CnaByteValueToDecStringConverter();
        Special.Content = (string)CnvT.Convert(new Telririx.Common.CnaClassLibrary.CnaByteValue { m_valid = true, m_value = val4 }, null, null, null);
      }
      else
      {
        Special.Content = "";
      }

      byte val5 = 0, index5 = 0;

      if (SnfValue != null
        && (SnfValue.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_USER_GAMMA_TABLE, ref val5, ref index5) >= 0
              || SnfValue.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_USER_GAMMA_TABLE, ref val5, ref index5) >= 0))
      {
        Telririx.Common.MsuConverter.CnaByteValueToDecStringConverter CnvT = new Telririx.Common.MsuConverter.CnaByteValueToDecStringConverter();
        User.Content = (string)CnvT.Convert(new Telririx.Common.CnaClassLibrary.CnaByteValue { m_valid = true, m_value = val5 }, null, null, null);
      }
      else
      {
        User.Content = "";
      }

      return true;
    }


    /// <summary>
    /// ガンマテーブル範囲スナッフデータを作る
    /// </summary>
    /// <returns></returns>
    public SnapDataCB Export()
    {
      SnapDataCB cb_data = null;

      // Returns null unless a file is loaded and the control is both visible and selected, so
      // callers must handle a null result.
      if ((SnfValue != null) && (Visible) && (Select))
      {
        SetSnapData(ref cb_data);
      }
      return cb_data;
    }

    /// <summary>
    /// SnapData を反映させる
    /// </summary>
    /// <param name="cb_data"></param>
    /// <param name="undo_data"></param>
    /// <returns></returns>
    public bool Import(SnapDataCB cb_data, ref SnapDataCB undo_data)
    {
      // Returns false before touching anything when there is no file or the ids differ. In both
      // cases undo_data is left as passed in.
      if (SnfValue == null)
      {
        return false;
      }

      if (cb_data.Id != PanelId)
      {
        return false;
      }

      // Undo data is captured before any write, so it holds the values as they were before the
      // import.
      SetSnapData(ref undo_data);

      // A clean control always becomes dirty. A dirty control takes the incoming flag. For
      // example, with IsDirty true and cb_data.IsDirty false, true ? false : true gives false, and
      // the setter resets the cell strokes.
      IsDirty = IsDirty ? cb_data.IsDirty : true;

      bool res = false;

      byte val = 0, index = 0;

      // A setting is copied only when the incoming data has it in either group and SnfValue
      // accepts the write in either group. The index read is passed back with the value. res
      // becomes true if any one setting is written.
      if (cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_GAMMA_TABLE_MODE, ref val, ref index) >= 0
        || cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_GAMMA_TABLE_MODE, ref val, ref index) >= 0)
      {
        if (SnfValue.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_GAMMA_TABLE_MODE, val, index) >= 0
          || SnfValue.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_GAMMA_TABLE_MODE, val, index) >= 0)
        {
          res = true;
          // Re-applies the current Basis to cell 0. Together with IsDirty, this picks the cell's
          // stroke after the change. Indices 0 to 4 follow the order mode, standard, hyper,
          // special, user.
          SetBasis(Basis, 0);
        }
      }

      byte val2 = 0, index2 = 0;
      if (cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_STANDARD_GAMMA_TABLE, ref val2, ref index2) >= 0
        || cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_STANDARD_GAMMA_TABLE, ref val2, ref index2) >= 0)
      {
        if (SnfValue.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_STANDARD_GAMMA_TABLE, val2, index2) >= 0
          || SnfValue.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_STANDARD_GAMMA_TABLE, val2, index2) >= 0)
        {
          res = true;
          SetBasis(Basis, 1);
        }
      }

      byte val3 = 0, index3 = 0;
      if (cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_HYPER_GAMMA_TABLE, ref val3, ref index3) >= 0
        || cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_HYPER_GAMMA_TABLE, ref val3, ref index3) >= 0)
      {
        if (SnfValue.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_HYPER_GAMMA_TABLE, val3, index3) >= 0
          || SnfValue.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_HYPER_GAMMA_TABLE, val3, index3) >= 0)
        {
          res = true;
          SetBasis(Basis, 2);
        }
      }

      byte val4 = 0, index4 = 0;
      if (cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_SPECIAL_GAMMA_TABLE, ref val4, ref index4) >= 0
        || cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_SPECIAL_GAMMA_TABLE, ref val4, ref index4) >= 0)
      {
        if (SnfValue.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_SPECIAL_GAMMA_TABLE, val4, index4) >= 0
          || SnfValue.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_SPECIAL_GAMMA_TABLE, val4, index4) >= 0)
        {
          res = true;
          SetBasis(Basis, 3);
        }
      }

      byte val5 = 0, index5 = 0;
      if (cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_USER_GAMMA_TABLE, ref val5, ref index5) >= 0
        || cb_data.GetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_USER_GAMMA_TABLE, ref val5, ref index5) >= 0)
      {
        if (SnfValue.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_USER_GAMMA_TABLE, val5, index5) >= 0
          || SnfValue.SetSwCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_USER_GAMMA_TABLE, val5, index5) >= 0)
        {
          res = true;
          SetBasis(Basis, 4);
        }
      }

      // The labels are redrawn only when at least one setting was written.
      if (res) 
        Show();

      return res;
    }

    /// <summary>
    /// Basis is a single flag for the whole control, but only the indexed cell is repainted. An
    /// index outside 0 to 4 returns false after Basis has already been updated.
    /// </summary>
    public bool SetBasis(bool isBasis, int index)
    {
      Basis = isBasis;

      if (index==0)
      {
        _SetBasis(isBasis, GammaType, rctGammaType);
      }
      else if (index==1)
      {
        _SetBasis(isBasis, Standard, rctStandard);
      }
      else if (index==2)
      {
        _SetBasis(isBasis, Hyper, rctHyper);
      }
      else if (index==3)
      {
        _SetBasis(isBasis, Special, rctSpecial);
      }
      else if (index==4)
      {
        _SetBasis(isBasis, User, rctUser);
      }
      else
      {
        return false;
      }

      return true;
    }

    private void _SetBasis(bool isBasis, System.Windows.Controls.Label lbl, System.Windows.Shapes.Rectangle rct)
    {
      if (isBasis)
      {
        // Dispatcher.Invoke runs the brush changes synchronously on the control's UI thread, so
        // callers on other threads can use it.
        this.Dispatcher.Invoke(new Action(() =>
        {
          rct.Stroke = (Brush)System.Windows.Application.Current.FindResource("brushSceneComp");
          lbl.Background = (SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneSelectCellBg");
          lbl.Foreground = (SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneBasis");
        }));
      }
      else
      {
        this.Dispatcher.Invoke(new Action(() =>
        {
          // For a non-basis cell, a dirty control keeps the comp stroke and a clean one gets the
          // normal stroke. Only the stroke and background change here; the foreground stays as
          // _CheckVariant or the basis branch left it.
          if (IsDirty)
          {
            rct.Stroke = (Brush)System.Windows.Application.Current.FindResource("brushSceneComp");
          }
          else
          {
            rct.Stroke = (Brush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
          }
          lbl.Background = (SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneNormalCellBg");
        }));
      }
    }

    /// <summary>
    /// ctrl is cast directly, so a control of another type throws InvalidCastException. A null ctrl
    /// gives null labels through ?., which resets the foreground to normal. An index outside 0 to 4
    /// returns false.
    /// </summary>
    public bool CheckVariant(IMiniSnap ctrl, int index)
    {
      var c = (MsuSnapGammaTableFileControl)ctrl;

      if (index==0)
      {
        _CheckVariant(c?.GammaType, GammaType);
      }
      else if (index==1)
      {
        _CheckVariant(c?.Standard, Standard);
      }
      else if (index==2)
      {
        _CheckVariant(c?.Hyper, Hyper);
      }
      else if (index==3)
      {
        _CheckVariant(c?.Special, Special);
      }
      else if (index==4)
      {
        _CheckVariant(c?.User, User);
      }
      else
      {
        return false;
      }

      return true;
    }

    private void _CheckVariant(System.Windows.Controls.Label basisLbl, System.Windows.Controls.Label thisLbl)
    {
      // The basis control never recolours its own labels.
      if (Basis) return;

      if (basisLbl!=null)
      {
        // When this control is compared with itself, the labels are the same instance and the
        // colour is left unchanged.
        if (basisLbl!=thisLbl)
        {
          this.Dispatcher.Invoke(new Action(() =>
          {
            // Compares the displayed text, so the comparison depends on Show's formatting. Two
            // empty labels, meaning the setting is missing on both sides, count as equal.
            if ((string)basisLbl.Content != (string)thisLbl.Content)
            {
              thisLbl.Foreground = (SolidColorBrush)System.Windows.Application.Current.FindResource("brushSceneVariant");
            }
            else
            {
              thisLbl.Foreground = (SolidColorBrush)System.Windows.Application.Current.FindResource("brushForeground");
            }
          }));
        }
      }
      else
      {
        // With no basis label, the normal foreground is restored.
        this.Dispatcher.Invoke(new Action(() =>
        {
          thisLbl.Foreground = (SolidColorBrush)System.Windows.Application.Current.FindResource("brushForeground");
        }));
      }
    }

    /// <summary>
    /// 内部データを外に出す
    /// </summary>
    /// <param name="cb_data"></param>
    private void SetSnapData(ref SnapDataCB cb_data)
    {
      // Uses the same masked-then-absolute lookup as Show. Each found entry is copied through the
      // SnapData constructor and missing ones are skipped, so the array holds between zero and
      // five entries in the fixed cell order. SnfValue must be non-null; Export and Import check
      // this before calling.
      var lcd = new List<SnapData>();

      SnapData snap0 = null;
      if (SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_GAMMA_TABLE_MODE, ref snap0) >= 0
          || SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_GAMMA_TABLE_MODE, ref snap0) >= 0)
      {
        lcd.Add(new SnapData(snap0));
      }

      SnapData snap2 = null;
      if (SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_STANDARD_GAMMA_TABLE, ref snap2) >= 0
          || SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_STANDARD_GAMMA_TABLE, ref snap2) >= 0)
      {
        lcd.Add(new SnapData(snap2));
      }

      SnapData snap3 = null;
      if (SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_HYPER_GAMMA_TABLE, ref snap3) >= 0
          || SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_HYPER_GAMMA_TABLE, ref snap3) >= 0)
      {
        lcd.Add(new SnapData(snap3));
      }

      SnapData snap4 = null;
      if (SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_SPECIAL_GAMMA_TABLE, ref snap4) >= 0
          || SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_SPECIAL_GAMMA_TABLE, ref snap4) >= 0)
      {
        lcd.Add(new SnapData(snap4));
      }

      SnapData snap5 = null;
      if (SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_USER_GAMMA_TABLE, ref snap5) >= 0
          || SnfValue.GetCommandData((byte)CommandGroups.CHU_SWITCH_ABS, (byte)CHU_SW_Address.CHU_SW_USER_GAMMA_TABLE, ref snap5) >= 0)
      {
        lcd.Add(new SnapData(snap5));
      }

      // The panel id and dirty flag travel with the data, so a receiving Import can check the id
      // and merge dirtiness.
      cb_data = new SnapDataCB(PanelId, lcd.ToArray());
      cb_data.IsDirty = IsDirty;
    }


    /// <summary>
    /// ホスト側に親グリッドのクリックイベントの発生を通知する
    /// </summary>
    protected void FireClicked(bool shift, bool ctrl)
    {
      // Does nothing when no handler is registered.
      if (m_clicked != null)
      {
        m_clicked(this, shift, ctrl);
      }
    }

    /// <summary>
    /// ホスト側にドラッグスタートイベントの発生を通知する
    /// </summary>
    protected void FireDraged()
    {
      if (m_draged != null)
      {
        m_draged(this);
      }
    }

    /// <summary>
    /// ホスト側にドロップイベントの発生を通知する
    /// </summary>
    protected void FireDroped(System.Windows.IDataObject data)
    {
      if (m_droped != null)
      {
        m_droped(this, data);
      }
    }

    //
    // 自コントローラのイベントハンドラ
    //
    private void UserControl_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
      // An unselected control reports the click on press, with the Shift and Ctrl state, so it
      // becomes selected before any drag can start. It then marks DragStartSelected so the release
      // is ignored.
      DragStarted = true;
      DragStartPos = e.GetPosition(this);
      DragStartSelected = false;

      if (Select == false)
      {
        bool s = ((Keyboard.Modifiers & ModifierKeys.Shift) != 0);
        bool c = ((Keyboard.Modifiers & ModifierKeys.Control) != 0);
        FireClicked(s, c);
        DragStartSelected = true;
      }

      // Marking the preview event handled stops the press from reaching the child labels and
      // rectangles.
      e.Handled = true;
    }

    private void UserControl_PreviewMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
      // An already-selected control reports its click on release instead. A press on a selected
      // control can therefore begin a drag without first changing the selection.
      if (DragStartSelected == false)
      {
        bool s = ((Keyboard.Modifiers & ModifierKeys.Shift) != 0);
        bool c = ((Keyboard.Modifiers & ModifierKeys.Control) != 0);

        FireClicked(s, c);
        e.Handled = true;
      }
    }

    private void UserControl_PreviewMouseMove(object sender, MouseEventArgs e)
    {
      if (DragStarted
        && (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed))
      {
        System.Windows.Point pos = e.GetPosition(this);
        // A drag starts when either axis moves strictly past its system threshold. For example,
        // with a horizontal threshold of 4, moving from X=10 to X=15 (distance 5) starts it, while
        // moving to X=14 does not.
        if (Math.Abs(pos.X - DragStartPos.X) > System.Windows.SystemParameters.MinimumHorizontalDragDistance
          || Math.Abs(pos.Y - DragStartPos.Y) > System.Windows.SystemParameters.MinimumVerticalDragDistance)
        {
          DragStarted = false;
          FireDraged();
          e.Handled = true;
        }
      }
    }

    

    private void UserControl_PreviewDragOver(object sender, DragEventArgs e)
    {
      System.Windows.IDataObject data = e.Data;
      // Only data offering this named format is accepted, with the Copy effect. Anything else
      // shows None. The event is marked handled in both cases so no inner element overrides the
      // effect.
      var format = System.Windows.DataFormats.GetDataFormat("PC-MSU SnapData");
      if ((data != null) && (data.GetDataPresent(format.Name)))
      {
        e.Effects = System.Windows.DragDropEffects.Copy;
        e.Handled = true;
      }

      else
      {
        e.Effects = System.Windows.DragDropEffects.None;
        e.Handled = true;
      }
    }

    /// <summary>
    /// Every drop is forwarded with its raw data, whatever its format, so checking the content is
    /// up to the host's drop callback.
    /// </summary>
    private void UserControl_PreviewDrop(object sender, DragEventArgs e)
    {
      System.Windows.IDataObject data = e.Data;
      FireDroped(data);
      e.Handled = true;
    }
  }
}
