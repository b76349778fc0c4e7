/*
 * Returns the brushPanelIndicator brush when the camera power status is valid and is either
 * SOFT_STAND_BY or HARD_STAND_BY, and null in every other case.
 */
namespace Telririx.Common.MsuConverter {
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Media;
    using Telririx.Common.CnaClassLibrary;

    /// <summary>
    /// カメラ部電源状態をブラシに変換する
    /// </summary>
    [ValueConversion(typeof(CnaCameraPowerStatusValue), typeof(Brush))]
    public class CnaCameraPowerStatusValueToPowerUpBrushConverter : IValueConverter {
        // 値変換メソッド（XAMLへの変換）
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            CnaCameraPowerStatusValue powerStatusValue = (CnaCameraPowerStatusValue)value;
            // The brush stays null for CAMPW_ON, other values and invalid statuses,
            // so the bound property receives null rather than a brush.
            Brush brush = null;

            if (powerStatusValue.m_valid) {
                if (powerStatusValue.m_value == CameraPowerStatus.SOFT_STAND_BY || powerStatusValue.m_value == CameraPowerStatus.HARD_STAND_BY) {
                    // The resource is cast to Brush, so any brush type works here.
                    brush = (Brush)Application.Current.FindResource("brushPanelIndicator");
                }
            }

            return brush;
        }
        
        // 値変換メソッド（モデルへの変換）
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
			// One-way only; a write-back binding throws NotImplementedException.
			throw new NotImplementedException();
		}
	}
}
