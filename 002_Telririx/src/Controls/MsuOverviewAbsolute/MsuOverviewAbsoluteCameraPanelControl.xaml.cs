/*
 * Shows one camera as a select button with a status lamp above it, and reports the user's
 * selection requests through the CameraSelected event. The constructor binds the button's enabled
 * state and style, and the lamp's state, to the camera's entry in the Cnalib value array, to the
 * Cnalib AllOn flag and to the msu object's MsuCameraNo. A click, mouse-down, double-click or
 * context-menu command then calls FireCameraSelected with this panel's camera number and the
 * requested active/parallel flags. The panel's handlers and bindings only work after the
 * constructor has run with a camera number of zero or more.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

using Telririx.Common;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuResources;
using Telririx.Common.MsuConverter;

namespace Telririx.Controls.MsuOverviewAbsolute
{
  /// <summary>
  /// MsuOverviewAbsoluteCameraPanelControl.xaml の相互作用ロジック
  /// </summary>
  public partial class MsuOverviewAbsoluteCameraPanelControl : UserControl
  {
    private Cnalib m_cna;
    private object m_msu;

    #region CameraButtonNo プロパティ
    /// <summary>
    /// Stays -1 when the constructor receives a negative camera number, because the constructor
    /// returns before assigning it.
    /// </summary>
    private int m_cameraButtonNo = -1;
    public int CameraButtonNo { get { return m_cameraButtonNo; } }
    #endregion

    #region CameraSelectButton プロパティ
    /// <summary>
    /// Exposes the inner button, so owners can style or focus it without going through the panel.
    /// </summary>
    public Button CameraSelectButton { get { return btnCamNo; } }
    #endregion

    #region Connection プロパティ
    /// <summary>
    /// Holds the lamp state as a byte computed by ConnectionIndicatorMultiValueConverter from four
    /// camera flags. Each change repaints the lamp through OnConnectionChanged.
    /// </summary>
    public static readonly DependencyProperty ConnectionProperty =
      DependencyProperty.Register("Connection", typeof(byte), typeof(MsuOverviewAbsoluteCameraPanelControl),
      new PropertyMetadata(OnConnectionChanged));
    private static void OnConnectionChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
    {
      // パネル外観グラフィックス更新
      MsuOverviewAbsoluteCameraPanelControl l_ctl = (MsuOverviewAbsoluteCameraPanelControl)obj;
      // Reads the new value back from the property, which holds the same value as args.NewValue
      // inside the change callback.
      byte l_byte = (byte)obj.GetValue(ConnectionProperty);
      // Yellow for 0x01, green for 0x03, 0x07 and 0x0F, orange for 0x09 and 0x0B, and the off
      // brushes for every other value. FindResource throws if a named brush is missing from the
      // application resources.
      switch (l_byte)
      {
        case 0x00:
          l_ctl.lblActive.Background = (Brush)System.Windows.Application.Current.FindResource("brushIndicatorOff");
          l_ctl.bdrActive.BorderBrush = (Brush)System.Windows.Application.Current.FindResource("brushIndicatorOffShadow");
          break;
        case 0x01:
          l_ctl.lblActive.Background = (Brush)System.Windows.Application.Current.FindResource("brushIndicatorYellow");
          l_ctl.bdrActive.BorderBrush = (Brush)System.Windows.Application.Current.FindResource("brushIndicatorShadow");
          break;
        case 0x02:
          l_ctl.lblActive.Background = (Brush)System.Windows.Application.Current.FindResource("brushIndicatorOff");
          l_ctl.bdrActive.BorderBrush = (Brush)System.Windows.Application.Current.FindResource("brushIndicatorOffShadow");
          break;
        case 0x03:
        case 0x07:
        case 0x0F:
          l_ctl.lblActive.Background = (Brush)System.Windows.Application.Current.FindResource("brushCloseIndicatorGreen");
          l_ctl.bdrActive.BorderBrush = (Brush)System.Windows.Application.Current.FindResource("brushIndicatorShadow");
          break;
        case 0x08:
          l_ctl.lblActive.Background = (Brush)System.Windows.Application.Current.FindResource("brushIndicatorOff");
          l_ctl.bdrActive.BorderBrush = (Brush)System.Windows.Application.Current.FindResource("brushIndicatorOffShadow");
          break;
        case 0x09:
        case 0x0B:
          l_ctl.lblActive.Background = (Brush)System.Windows.Application.Current.FindResource("brushIndicatorOrange");
          l_ctl.bdrActive.BorderBrush = (Brush)System.Windows.Application.Current.FindResource("brushIndicatorShadow");
          break;
        default:
          l_ctl.lblActive.Background = (Brush)System.Windows.Application.Current.FindResource("brushIndicatorOff");
          l_ctl.bdrActive.BorderBrush = (Brush)System.Windows.Application.Current.FindResource("brushIndicatorOffShadow");
          break;
      }
    }
    #endregion

    #region コンストラクタ
    /// <summary>
    /// cna must hold an entry at index cameraNo in CnaValueArray, and msu is bound by the property
    /// name MsuCameraNo only, so it can be any object that exposes that property.
    /// </summary>
    public MsuOverviewAbsoluteCameraPanelControl(Cnalib cna, object msu, int cameraNo)
    {
      // Runs before the early return, so a panel with a negative number still has its visual tree
      // but no bindings, no Cnalib and no msu.
      InitializeComponent();

      // 表示カメラ番号以外では処理しない
      if (cameraNo < 0) return;

      // 初期化
      m_cna = cna;
      m_msu = msu;
      m_cameraButtonNo = cameraNo;

      // カメラ番号タイトル
      btnCamNo.Content = "Camera " + m_cameraButtonNo.ToString();

      // カメラ選択ボタン "IsEnabled" プロパティをバインド
      Binding l_bindingConnect = new Binding("Connect");
      // The button is enabled only while this camera's Connect value is true.
      l_bindingConnect.Source = m_cna.CnaValueArray[m_cameraButtonNo];
      l_bindingConnect.Mode = BindingMode.OneWay;
      BindingOperations.SetBinding(btnCamNo, IsEnabledProperty, l_bindingConnect);
      // Clears any Style binding already on the button so the multi-binding below is the only
      // source of its style.
      if (BindingOperations.IsDataBound(btnCamNo, StyleProperty))
      {
        BindingOperations.ClearBinding(btnCamNo, StyleProperty);
      }

      // カメラ選択ボタン "Style" プロパティをバインド
      MultiBinding l_multibind = new MultiBinding();
      
      // 接続状態
      Binding l_bindStateAndCtlState = new Binding("Connect");
      l_bindStateAndCtlState.Source = m_cna.CnaValueArray[m_cameraButtonNo];
      l_bindStateAndCtlState.Mode = BindingMode.OneWay;
      l_multibind.Bindings.Add(l_bindStateAndCtlState);

      // 一括アクティブ
      Binding l_bindingStateAllOn = new Binding("AllOn");
      l_bindingStateAllOn.Source = m_cna;
      l_bindingStateAllOn.Mode = BindingMode.OneWay;
      l_multibind.Bindings.Add(l_bindingStateAllOn);

      // 表示選択カメラ
      Binding l_bindingSelectCameraNo = new Binding("MsuCameraNo");
      l_bindingSelectCameraNo.Source = m_msu;
      l_bindingSelectCameraNo.Mode = BindingMode.OneWay;
      l_multibind.Bindings.Add(l_bindingSelectCameraNo);

      // 変換
      l_multibind.Converter = new CameraNoButtonStyleMultiValueConverter();
      // Passes the camera number so the converter can compare it with MsuCameraNo and tell whether
      // this panel holds the selected camera.
      l_multibind.ConverterParameter = m_cameraButtonNo;
      l_multibind.Mode = BindingMode.OneWay;
      BindingOperations.SetBinding(btnCamNo, StyleProperty, l_multibind);

      //--------------------------------------------------------------------------
      // 接続インジケータの色をバインド
      if (BindingOperations.IsDataBound(this, ConnectionProperty))
      {
        BindingOperations.ClearBinding(this, ConnectionProperty);
      }
      // Any change to Connect, PanelActive, ReservePanelActive or Parallel recomputes the byte and
      // repaints the lamp.
      MultiBinding mbi1 = new MultiBinding();
      mbi1.Bindings.Add(new Binding("Connect") { Source = m_cna.CnaValueArray[m_cameraButtonNo], Mode = BindingMode.OneWay });
      mbi1.Bindings.Add(new Binding("PanelActive") { Source = m_cna.CnaValueArray[m_cameraButtonNo], Mode = BindingMode.OneWay });
      mbi1.Bindings.Add(new Binding("ReservePanelActive") { Source = m_cna.CnaValueArray[m_cameraButtonNo], Mode = BindingMode.OneWay });
      mbi1.Bindings.Add(new Binding("Parallel") { Source = m_cna.CnaValueArray[m_cameraButtonNo], Mode = BindingMode.OneWay });
      mbi1.Converter = new ConnectionIndicatorMultiValueConverter();
      mbi1.Mode = BindingMode.OneWay;
      BindingOperations.SetBinding(this, ConnectionProperty, mbi1);
    }
    #endregion

    #region ボタンクリックイベント
    /// <summary>
    /// ButtonTrigger chooses between two paths: in Click mode a plain selection fires here, and in
    /// Trigger mode it fires on left mouse-down, so only one of the two handlers fires it.
    /// </summary>
    private void btnCamNo_Click(object sender, RoutedEventArgs e)
    {
      // ボタンクリック指定でカメラ選択開始
      if (((Telririx.Msupc1.App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Click)
      {
        FireCameraSelected(m_cameraButtonNo, false, false);
      }
    }
    #endregion

    #region ダブルクリック
    /// <summary>
    /// Fires in both trigger modes. The single-click path has already run for the same clicks, so
    /// listeners can receive a plain selection as well as the active one.
    /// </summary>
    private void btnCamNo_MouseDoubleClick(object sender, MouseButtonEventArgs e)
    {
      // アクティブ状態で制御開始
      FireCameraSelected(m_cameraButtonNo, true, false);
    }
    #endregion

    #region プレビューマウスダウン
    /// <summary>
    /// Handles the Preview event, so the selection fires on press, before the button processes the
    /// click.
    /// </summary>
    private void btnCamNo_PreviewMouseDown(object sender, MouseButtonEventArgs e)
    {
      Telririx.Msupc1.App l_app = (Telririx.Msupc1.App)Application.Current;

      // 左ボタン押下かつボタン押下指定
      if ((e.ChangedButton == MouseButton.Left)
        && l_app.ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Down)
      {
        FireCameraSelected(m_cameraButtonNo, false, false);
      }

      // Takes keyboard focus on any mouse button, including right-clicks that open the context
      // menu.
      btnCamNo.Focus();
    }
    #endregion

    #region コンテキストメニュー展開直前イベント
    /// <summary>
    /// Sets the menu labels to match the current state each time the menu opens. Items[0] and
    /// Items[1] rely on the Active and Parallel order in the XAML menu.
    /// </summary>
    private void btnCamNo_ContextMenuOpening(object sender, ContextMenuEventArgs e)
    {
      // ヘッダ部 (メニュー名)
      System.Windows.Controls.MenuItem l_miActive = btnCamNo.ContextMenu.Items[0] as System.Windows.Controls.MenuItem;
      if (l_miActive != null)
      {
        // The Active label follows ReservePanelActive, not PanelActive.
        if (m_cna.CnaValueArray[CameraButtonNo].ReservePanelActive == true)
        {
          l_miActive.Header = "Active OFF";
        }
        else
        {
          l_miActive.Header = "Active";
        }
      }

      // ヘッダ部 (メニュー名)
      System.Windows.Controls.MenuItem l_miParallel = btnCamNo.ContextMenu.Items[1] as System.Windows.Controls.MenuItem;
      if (l_miParallel != null)
      {
        if (m_cna.CnaValueArray[CameraButtonNo].Parallel == true)
        {
          l_miParallel.Header = "Parallel OFF";
        }
        else
        {
          l_miParallel.Header = "Parallel";
        }
      }
    }
    #endregion

    #region コマンド
    //--------------------------------------------------------------------------------
    public static RoutedCommand CamselWithActiveCommand = new RoutedCommand();
    private void CamselWithActiveCommandExecuted(object sender, ExecutedRoutedEventArgs e)
    {
      FireCameraSelected(m_cameraButtonNo, true, false);
    }
    private void CamselWithActiveCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
    {
      // Active selection is always offered, even when the camera is disconnected.
      e.CanExecute = true;
    }

    //--------------------------------------------------------------------------------
    public static RoutedCommand CamselWithParallelCommand = new RoutedCommand();
    private void CamselWithParallelCommandExecuted(object sender, ExecutedRoutedEventArgs e)
    {
      FireCameraSelected(m_cameraButtonNo, false, true);
    }
    private void CamselWithParallelCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
    {
      bool l_connect = m_cna.CnaValueArray[CameraButtonNo].Connect;
      bool l_panelactive = m_cna.CnaValueArray[CameraButtonNo].PanelActive;
      bool l_parallel = m_cna.CnaValueArray[CameraButtonNo].Parallel;

      // Parallel is offered only for a connected camera that is either already in parallel control
      // or not panel-active. For example, Connect true, PanelActive true and Parallel false
      // disables the command, while Connect true, PanelActive true and Parallel true enables it.
      if (l_connect && ((l_parallel == true) || (l_panelactive == false)))
      {
        e.CanExecute = true;
      }
      else
      {
        e.CanExecute = false;
      }
    }
    #endregion

    #region CameraSelected イベント
    /// <summary>
    /// The arguments are the camera number, whether to select with active control, and whether to
    /// select with parallel control. The handlers never set both flags true.
    /// </summary>
    public delegate void CameraSelectDelegate(int cam_no, bool with_active, bool with_parallel);
    public event CameraSelectDelegate CameraSelected;
    // イベント発火メソッド
    protected void FireCameraSelected(int cam_no, bool with_active, bool with_parallel) { if (CameraSelected != null) { CameraSelected(cam_no, with_active, with_parallel); } }
    #endregion

  }
}
