/*
 * Code-behind for a fixed column of shutter row captions; it only loads its layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace Telririx.Controls.MsuSnapFile
{
    /// <summary>
    /// MsuSnapShutterLabelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuSnapShutterLabelControl : UserControl
    {
        public MsuSnapShutterLabelControl()
        {
            InitializeComponent();
        }
    }
}
