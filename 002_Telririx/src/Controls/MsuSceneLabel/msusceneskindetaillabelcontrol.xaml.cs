/*
 * Shows fixed labels for three skin detail groups, each with level, phase, width and saturation,
 * split by separator lines.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Telririx.Controls.MsuSceneLabel {
  /// <summary>
  /// MsuSceneSkinDetailLabelControl.xaml の相互作用ロジック
  /// </summary>
  public partial class MsuSceneSkinDetailLabelControl : UserControl {
    public MsuSceneSkinDetailLabelControl() {
      InitializeComponent();
    }
  }
}
