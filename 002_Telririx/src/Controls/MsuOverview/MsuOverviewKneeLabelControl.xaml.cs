/*
 * Displays a fixed vertical column of knee parameter labels and separator paths declared in its
 * XAML, with no state or logic of its own.
 */
using System.Windows;
using System.Windows.Controls;

using Telririx.Common.CnaClassLibrary;
using Telririx.Common.OverviewIF;

namespace Telririx.Controls.MsuOverview
{
  /// <summary>
  /// MsuOverviewKneeLabelControl.xaml の相互作用ロジック
  /// </summary>
  public partial class MsuOverviewKneeLabelControl : UserControl
  {
    #region エラー
    #endregion

    #region パブリック定義
    #endregion

    #region パブリック変数/プロパティ
    #endregion

    #region メンバ変数
    #endregion

    #region コンストラクタ
    /// <summary>
    /// コンストラクタ
    /// </summary>
    public MsuOverviewKneeLabelControl()
    {
      // Builds the named labels and paths from the XAML; no content is set on them here.
      InitializeComponent();
    }
    #endregion

    #region パブリック関数
    #endregion

    #region プロパティコント－ル用定義
    #endregion

    #region 静的変数/定数
    #endregion

    #region 静的関数
    #endregion

    #region 限定子/関数抑制隠し
    #endregion

    #region デリゲート定義
    #endregion
  }
}
