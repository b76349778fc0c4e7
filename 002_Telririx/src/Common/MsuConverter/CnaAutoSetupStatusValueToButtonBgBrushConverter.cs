/*
 * Maps an automatic setup status value to one of three gradient brushes from the application's
 * resources for a button background. A valid AUTO_EXECUTE or AUTO_START gets brushBlueSelectedRest,
 * a valid AUTO_OK or AUTO_NG gets brushRed, and every other value, including an invalid
 * status, gets brushBlueUnselectedRest.
 */
namespace Telririx.Common.MsuConverter {

    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Media;
    using Telririx.Msupc1;
    using Telririx.Common.CnaClassLibrary;

    /// <summary>
    /// 自動設定状態をブラシに変換する
    /// </summary>
    [ValueConversion(typeof(CnaAutoSetupStatusValue), typeof(Brush))]
    public class CnaAutoSetupStatusValueToButtonBgBrushConverter : IValueConverter {

        /// <summary>値変換メソッド</summary>
        /// <remarks>XAML にデータを渡す</remarks>
        public object Convert( object value, Type targetType, object parameter, CultureInfo culture ) {
            LinearGradientBrush brush = null;
            // The bound value must be a CnaAutoSetupStatusValue, or this cast throws; each
            // resource found below must also be a LinearGradientBrush for its cast to succeed.
            CnaAutoSetupStatusValue status = (CnaAutoSetupStatusValue)value;
            if( status.m_valid ) {
                switch( status.m_value ) {
                    case AutoSetupStatus.AUTO_EXECUTE:
                    case AutoSetupStatus.AUTO_START:
                        brush = (LinearGradientBrush)Application.Current.FindResource( "brushBlueSelectedRest" );
                        break;
                    case AutoSetupStatus.AUTO_OK:
                    case AutoSetupStatus.AUTO_NG:
                        brush = (LinearGradientBrush)Application.Current.FindResource( "brushRed" );
                        break;
                    case AutoSetupStatus.AUTO_BREAK:
                    case AutoSetupStatus.AUTO_STATUS_REQUEST:
                    // AUTO_BREAK, AUTO_STATUS_REQUEST and any value not listed all share the unselected
                    // brush.
                    default:
                        brush = (LinearGradientBrush)Application.Current.FindResource( "brushBlueUnselectedRest" );
                        break;
                }
            } else {
                // When m_valid is false, m_value is never read, so a stale value cannot colour the
                // button.
                brush = (LinearGradientBrush)Application.Current.FindResource( "brushBlueUnselectedRest" );
            }

            return brush;
        }

        /// <summary>値変換メソッド</summary>
        /// <remarks>モデルにデータを渡す</remarks>
        public object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture ) {
            // Only one-way conversion is supported; a binding that writes back to its source gets
            // NotImplementedException.
            throw new NotImplementedException();
        }
    }
}
