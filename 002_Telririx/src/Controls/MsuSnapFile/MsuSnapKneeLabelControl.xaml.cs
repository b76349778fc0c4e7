/*
 * Holds the fixed row headings for the knee columns; the code-behind only loads its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace Telririx.Controls.MsuSnapFile
{
    /// <summary>
    /// MsuSnapKneeLabelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuSnapKneeLabelControl : UserControl
    {
        public MsuSnapKneeLabelControl()
        {
            InitializeComponent();
        }
    }
}
