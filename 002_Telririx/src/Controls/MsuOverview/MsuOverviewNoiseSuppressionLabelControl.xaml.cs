/*
 * Static row labels for the noise suppression overview, one for the ON/OFF row and one for the
 * level row.
 */
using System.Windows;
using System.Windows.Controls;
using Telririx.Common.OverviewIF;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// 画質Overview(Label)
    /// </summary>
    public partial class MsuOverviewNoiseSuppressionLabelControl : UserControl
    {

        #region コンストラクタ
        public MsuOverviewNoiseSuppressionLabelControl()
        {
            InitializeComponent();
        }
        #endregion
    }
}
