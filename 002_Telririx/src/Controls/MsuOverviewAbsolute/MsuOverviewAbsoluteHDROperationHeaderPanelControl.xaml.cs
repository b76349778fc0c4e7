/*
 * Fills the panel spOvw with one invisible 104×30 border per camera the running application
 * reports, reserving space for each camera's header.
 */
using System.Windows.Controls;

namespace Telririx.Controls.MsuOverviewAbsolute
{
    /// <summary>
    /// 事象ヘッダーパネルを管理するクラスです。
    /// </summary>
    public partial class MsuOverviewAbsoluteHDROperationHeaderPanelControl : UserControl
    {
        /// <summary>
        /// コンストラクター
        /// </summary>
        public MsuOverviewAbsoluteHDROperationHeaderPanelControl()
        {
            InitializeComponent();
            // Runs after InitializeComponent so that spOvw is set; each further call appends
            // another full set of borders.
            AddPanel();
        }

        /// <summary>
        /// 事象ヘッダーパネルを追加します。
        /// </summary>
        public void AddPanel()
        {
            var app = (Telririx.Msupc1.App)System.Windows.Application.Current;
            for (int iCnt = 0; iCnt < app.CameraCount; iCnt++)
            {
                var tempBorder = new System.Windows.Controls.Border();
                tempBorder.Height = 30;
                tempBorder.Width = 104;
                // Hidden, unlike Collapsed, still takes layout space, so each border keeps its
                // slot.
                tempBorder.Visibility = System.Windows.Visibility.Hidden;

                this.spOvw.Children.Add(tempBorder);
            }
        }
    }
}
