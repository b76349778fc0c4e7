/*
 * Code-behind for a label column whose paths and labels are all declared in markup; the
 * constructor only loads that markup and adds no logic.
 */
using System.Windows;
using System.Windows.Controls;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// MsuOverviewShutterLabelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuOverviewShutterLabelControl : UserControl
    {
        #region コンストラクタ・デストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MsuOverviewShutterLabelControl()
        {
            InitializeComponent();
        }
        #endregion
    }
}
