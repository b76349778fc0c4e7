/*
 * Chooses the style of one camera-number button from three bound values and the button's own
 * number, which is passed as the converter parameter. values[0] and values[1] are bools and
 * values[2] is the selected number. When both bools are true, the button uses the orange styles;
 * otherwise it uses the blue ones.
 */
namespace Telririx.Common.MsuConverter {
    using System;
    using System.Linq;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    using Telririx.Common.CnaClassLibrary;

    // <summary>
    /// カメラボタンスタイルをマルチバインディングで返す
    /// </summary>
    public class CameraNoButtonStyleMultiValueConverter : IMultiValueConverter {

        /// <summary>
        /// IMultiValueConverterに必要
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) {
            // With fewer than three values, this blue unselected style is returned untouched.
            Style style = (Style)Application.Current.FindResource("BlueCustomButtonUnselectedStyle");
            if (values.Count() >= 3) {
                bool active = (bool)values[0];
                bool ope_cluster = (bool)values[1];
                int no = (int)values[2];
                // The ConverterParameter must be a boxed int; plain XAML text gives a string,
                // which makes this cast throw.
                int camera = (int)parameter;
                
                // Example: with both flags true and no 2, the button with parameter 2 gets
                // OrangeCustomButtonSelectedStyle and button 3 gets
                // OrangeCustomButtonLineLightStyle; with either flag false, button 2 gets
                // BlueCustomButtonSelectedStyle and button 3 keeps the unselected default.
                if (active && ope_cluster) {
                    if (no == camera) {
                        style = (Style)Application.Current.FindResource("OrangeCustomButtonSelectedStyle");
                    }
                    else {
                        style = (Style)Application.Current.FindResource("OrangeCustomButtonLineLightStyle");
                    }
                }
                else {
                    if (no == camera) {
                        style = (Style)Application.Current.FindResource("BlueCustomButtonSelectedStyle");
                    }
                }
            }
            return style;
        }

        /// <summary>値変換メソッド</summary>
        /// <remarks>モデルにデータを渡す</remarks>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) {
            // One-way only; a write-back binding throws NotImplementedException.
            throw new NotImplementedException();
        }
    }
}
