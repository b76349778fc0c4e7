/*
 * Chooses a gradient background brush for a button from a camera power status value. Only a valid
 * status is inspected: CAMPW_ON gives brushGreen, SOFT_STAND_BY gives
 * brushBlueSelectedRest, and any other value, including HARD_STAND_BY, gives
 * brushGreenUnselectedRest, as does an invalid status.
 */
namespace Telririx.Common.MsuConverter {
	
	using System;
	using System.Globalization;
	using System.Windows;
	using System.Windows.Data;
	using System.Windows.Media;
	using Telririx.Common.CnaClassLibrary;

    /// <summary>
    /// Value Converter to convert camera power state to button background brush.
    /// </summary>
    [ValueConversion(typeof(CnaCameraPowerStatusValue), typeof(Brush))]
    public class CnaCameraPowerStatusValueToButtonBgBrushConverter : IValueConverter {

        /// <summary>値変換メソッド</summary>
        /// <remarks>XAML にデータを渡す</remarks>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            // The value must be a CnaCameraPowerStatusValue, or this cast throws.
            CnaCameraPowerStatusValue powerStatusValue = (CnaCameraPowerStatusValue)value;
			LinearGradientBrush brush= null;

            if (powerStatusValue.m_valid) {
                switch(powerStatusValue.m_value) {
                    case CameraPowerStatus.CAMPW_ON:
                        brush = (LinearGradientBrush)Application.Current.FindResource("brushGreen");
                        break;

                    case CameraPowerStatus.SOFT_STAND_BY:
                        brush = (LinearGradientBrush)Application.Current.FindResource("brushBlueSelectedRest");
                        break;

                    // HARD_STAND_BY and every other state land here, so they look the same as an
                    // invalid status.
                    default:
                        brush = (LinearGradientBrush)Application.Current.FindResource("brushGreenUnselectedRest");
                        break;
                }
            }
            else {
                brush = (LinearGradientBrush)Application.Current.FindResource("brushGreenUnselectedRest");
            }

            return brush;
        }

        /// <summary>値変換メソッド</summary>
        /// <remarks>モデルにデータを渡す</remarks>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
			// One-way only; a write-back binding throws NotImplementedException.
			throw new NotImplementedException();
		}
	}
}
