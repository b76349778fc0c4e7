/*
 * Vertical strip of fixed labels naming the auto-iris fields: auto iris, level, APL, gain and
 * pattern.
 */
using System.Windows.Controls;

namespace Telririx.Controls.MsuSnapFile
{
    /// <summary>
    /// MsuSnapAutoIrisLabelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuSnapAutoIrisLabelControl : UserControl
    {
        public MsuSnapAutoIrisLabelControl()
        {
            InitializeComponent();
        }
    }
}
