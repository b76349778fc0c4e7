/*
 * Shows the shutter, ECS and slow-shutter labels and a Property button that opens a modal dialog
 * for the file broadcast format. Initialize must run before the button is used, because the dialog
 * reads and writes the format through the stored Cnalib and uses the stored object as its owner.
 * Both button handlers check the app-wide ButtonTrigger, so one press opens the dialog once.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

using Telririx.Common.CnaClassLibrary;
using Telririx.CommonControls;
using Telririx.Msupc1;

namespace Telririx.Controls.MsuSceneLabel {
  /// <summary>
  /// MsuSceneShutterLabelControl.xaml の相互作用ロジック
  /// </summary>
  public partial class MsuSceneShutterLabelControl : UserControl {
    // Command
    public static RoutedCommand ShowFilePropertyCommand = new RoutedCommand();

    private Cnalib m_cna;
    private object m_msu;

    public MsuSceneShutterLabelControl() {
      InitializeComponent();
    }

    public void Initialize( Cnalib cna, object msu ) {
      m_cna = cna;
      m_msu = msu;
    }

    #region Command 実体
    // ファイル属性表示コマンド
    private void _ShowFilePropertyCommandExecuted() {
      var dlg = new FilePropertyWindow ();

      // The object passed to Initialize must be a Window, or this cast throws.
      dlg.Owner                 = (Window)m_msu;
      dlg.ShowInTaskbar         = false;
      dlg.WindowStartupLocation = WindowStartupLocation.CenterOwner;
      dlg.BCFormat              = m_cna.FileBroadcastFormatType;

      // ShowDialog returns a nullable bool, and cancelling or closing gives false, so the format
      // is written back only when the dialog is accepted.
      if (dlg.ShowDialog() == true ) {
        m_cna.FileBroadcastFormatType = dlg.BCFormat;
      }
    }
    #endregion

    #region Command 実行可能チェック
    private void ShowFilePropertyCommandCanExecute ( object sender, CanExecuteRoutedEventArgs e ) {
        e.CanExecute = true;
    }
    #endregion

    #region Topic
    #region 属性情報
    /// <summary>
    /// A single press raises both Click and the preview mouse-down event, and only the handler that
    /// matches ButtonTrigger acts.
    /// </summary>
    private void btnProperty_Click ( object sender, RoutedEventArgs e ) {
      if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click ) {
        // Focus comes first because CanExecute with a null target routes from the focused element,
        // which must be inside this control to reach its CommandBinding.
        btnProperty.Focus();
        if ( ShowFilePropertyCommand.CanExecute(null,null) == true ) {
          _ShowFilePropertyCommandExecuted();
        }
      }
    }
    private void btnProperty_PreviewMouseLeftButtonDown ( object sender, MouseButtonEventArgs e ) {
      if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down ) {
        btnProperty.Focus();
        if ( ShowFilePropertyCommand.CanExecute(null,null) == true ) {
          _ShowFilePropertyCommandExecuted();
        }
      }
    }
    #endregion
    #endregion
  }
}
