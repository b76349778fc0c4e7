/*
 * Chooses a camera-number button style like the three-value version, but adds a fourth bound
 * value: a VisibleConfigData array indexed by camera number minus one. The orange styles are used
 * only when both flags are true and this camera's entry has m_visible set. Otherwise the blue
 * selected or unselected style is picked by comparing the selected number with the parameter.
 */
namespace Telririx.Common.MsuConverter {
    using System;
    using System.Linq;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    using Telririx.Common.CnaClassLibrary;
    using Telririx.Msupc1;

    // <summary>
    /// カメラボタンスタイルをマルチバインディングで返す
    /// </summary>
    public class CameraNoButtonStyleAllTargetMultiValueConverter : IMultiValueConverter {

        /// <summary>
        /// IMultiValueConverterに必要
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) {
            Style style = (Style)Application.Current.FindResource("BlueCustomButtonUnselectedStyle");
            // With fewer than four values, the blue unselected default is returned.
            if (values.Count() >= 4) {
                bool active = (bool)values[0];
                bool ope_cluster = (bool)values[1];
                int no = (int)values[2];
                VisibleConfigData[] data = (VisibleConfigData[])values[3];
                int camera = (int)parameter;
                
                // Camera numbers are 1-based, so parameter 1 reads data[0]. Because &&
                // short-circuits, the array is only indexed when both flags are true, and the
                // parameter must then lie between 1 and the array length or the index throws.
                if (active && ope_cluster && data[camera - 1].m_visible) {
                    if (no == camera) {
                        style = (Style)Application.Current.FindResource("OrangeCustomButtonSelectedStyle");
                    }
                    else {
                        style = (Style)Application.Current.FindResource("OrangeCustomButtonLineLightStyle");
                    }
                }
                else {
                    // A hidden camera that is selected still shows the blue selected style.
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
