/*
 * Code-behind for the fixed column of labels naming each SD detail setting; the constructor only
 * loads the layout defined in XAML.
 */
using System.Windows.Controls;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// MsuOverviewSDDetailLabelControl.xaml に対する相互作用ロジック
    /// </summary>
    public partial class MsuOverviewSDDetailLabelControl : UserControl
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MsuOverviewSDDetailLabelControl()
        {
            InitializeComponent();
        }
    }
}
