/*
 * Shows the fixed ATW, R, G and B row captions stacked vertically, with no logic beyond loading
 * its markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Telririx.Controls.MsuSnapFile
{
    /// <summary>
    /// MsuSnapWhiteLabelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuSnapWhiteLabelControl : UserControl
    {
        public MsuSnapWhiteLabelControl()
        {
            InitializeComponent();
        }
    }
}
