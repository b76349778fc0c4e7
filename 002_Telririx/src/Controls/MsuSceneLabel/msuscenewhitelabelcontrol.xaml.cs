/*
 * Shows fixed labels for ATW and the R, G and B white balance values, with no code-behind logic.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Telririx.Controls.MsuSceneLabel {
  /// <summary>
  /// MsuSceneWhiteLabelControl.xaml の相互作用ロジック
  /// </summary>
  public partial class MsuSceneWhiteLabelControl : UserControl {
    public MsuSceneWhiteLabelControl() {
      InitializeComponent();
    }
  }
}
