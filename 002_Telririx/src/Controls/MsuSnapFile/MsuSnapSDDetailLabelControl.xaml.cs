/*
 * Holds ten named, empty labels, one for each SD detail item, and its code only loads the XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace Telririx.Controls.MsuSnapFile {
    /// <summary>
    /// MsuSnapSDDetailLabelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuSnapSDDetailLabelControl : UserControl {

        /// <summary>
        /// コンストラクタ
        /// </summary> 
        public MsuSnapSDDetailLabelControl() {
            InitializeComponent();
        }
    }
}
