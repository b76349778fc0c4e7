/*
 * Shows fixed labels for the white clip master value and its R, G and B values, with no
 * code-behind logic.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Telririx.Controls.MsuSceneLabel {
  /// <summary>
  /// MsuSceneWhiteClipLabelControl.xaml の相互作用ロジック
  /// </summary>
  public partial class MsuSceneWhiteClipLabelControl : UserControl {
    public MsuSceneWhiteClipLabelControl() {
      InitializeComponent();
    }
  }
}
