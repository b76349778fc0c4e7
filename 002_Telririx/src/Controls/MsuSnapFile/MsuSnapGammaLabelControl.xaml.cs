/*
 * Shows six stacked row labels for the gamma values; its code only loads the markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Telririx.Controls.MsuSnapFile
{
    /// <summary>
    /// MsuSnapGammaLabelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuSnapGammaLabelControl : UserControl
    {
        public MsuSnapGammaLabelControl()
        {
            InitializeComponent();
        }
    }
}
