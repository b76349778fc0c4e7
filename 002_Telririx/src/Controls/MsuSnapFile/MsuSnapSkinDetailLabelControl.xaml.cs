/*
 * Shows the fixed row labels for the skin-detail values; the code-behind only loads the layout
 * from its markup.
 */
using System.Windows;
using System.Windows.Controls;


namespace Telririx.Controls.MsuSnapFile
{
    /// <summary>
    /// MsuSnapSkinDetailLabelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuSnapSkinDetailLabelControl : UserControl
    {
        public MsuSnapSkinDetailLabelControl()
        {
            InitializeComponent();
        }
    }
}
