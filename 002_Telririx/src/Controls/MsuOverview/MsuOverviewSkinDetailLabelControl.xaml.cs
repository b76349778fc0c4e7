/*
 * Loads a fixed column of labels naming the skin-detail rows: three groups of level, phase, width
 * and saturation, plus zoom link tele and wide.
 */
using System.Windows.Controls;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// スキンディテール表示ラベルコントロール
    /// </summary>
    public partial class MsuOverviewSkinDetailLabelControl : UserControl
    {
        /// <summary>
        /// コンスタラクタ
        /// </summary>
        public MsuOverviewSkinDetailLabelControl()
        {
            InitializeComponent();
        }

    }
}
