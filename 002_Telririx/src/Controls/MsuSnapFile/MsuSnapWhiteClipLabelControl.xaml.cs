/*
 * Code-behind for a fixed column of row labels, White Clip, Master, R, G and B, which are defined
 * entirely in its markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Telririx.Controls.MsuSnapFile
{
    /// <summary>
    /// MsuSnapWhiteClipLabelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuSnapWhiteClipLabelControl : UserControl
    {
        public MsuSnapWhiteClipLabelControl()
        {
            InitializeComponent();
        }
    }
}
