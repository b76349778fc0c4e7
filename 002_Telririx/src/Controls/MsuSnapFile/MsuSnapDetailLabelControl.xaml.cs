/*
 * Holds a vertical stack of thirteen empty labels, named after the detail settings, built from its
 * XAML by the constructor; the class has no logic of its own.
 */
using System.Windows;
using System.Windows.Controls;

namespace Telririx.Controls.MsuSnapFile
{
    /// <summary>
    /// Interaction logic for MsuSnapDetailLabelControl.xaml
    /// </summary>
    public partial class MsuSnapDetailLabelControl : UserControl
    {
        #region コンストラクタ

        /// <summary>
        /// 初期化するコンストラクタ
        /// </summary>
        public MsuSnapDetailLabelControl()
            : base()
        {
            InitializeComponent();
        }

        #endregion
    }
}
