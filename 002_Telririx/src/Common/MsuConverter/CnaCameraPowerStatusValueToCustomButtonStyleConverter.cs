/*
 * Picks the green selected or unselected button style from a camera power status value. A valid
 * HARD_STAND_BY, SOFT_STAND_BY or CAMPW_ON selects the button; other values and invalid
 * statuses keep the unselected style.
 */
namespace Telririx.Common.MsuConverter {
	using System;
	using System.Globalization;
	using System.Windows;
	using System.Windows.Data;
	using Telririx.Common.CnaClassLibrary;

    /// <summary>
    /// Value Converter to convert camera power state to button style.
    /// </summary>
    [ValueConversion(typeof(CnaCameraPowerStatusValue), typeof(Style))]
    public class CnaCameraPowerStatusValueToCustomButtonStyleConverter : IValueConverter {

        /// <summary>値変換メソッド</summary>
        /// <remarks>XAML にデータを渡す</remarks>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            CnaCameraPowerStatusValue powerStatusValue = (CnaCameraPowerStatusValue)value;
			// The default is fetched before the validity check because an invalid status has no
			// else branch and returns this style unchanged.
			Style style = (Style)Application.Current.FindResource("GreenCustomButtonUnselectedStyle");

            if (powerStatusValue.m_valid) {
                switch (powerStatusValue.m_value) {
                    case CameraPowerStatus.HARD_STAND_BY:
                        case CameraPowerStatus.SOFT_STAND_BY:
                        case CameraPowerStatus.CAMPW_ON:
                        style = (Style)Application.Current.FindResource("GreenCustomButtonSelectedStyle");
                        break;

                    default:
                        style = (Style)Application.Current.FindResource("GreenCustomButtonUnselectedStyle");
                        break;
                }
            }

            return style;
        }

        /// <summary>値変換メソッド</summary>
        /// <remarks>モデルにデータを渡す</remarks>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
			// One-way only; a write-back binding throws NotImplementedException.
			throw new NotImplementedException();
		}
	}
}
