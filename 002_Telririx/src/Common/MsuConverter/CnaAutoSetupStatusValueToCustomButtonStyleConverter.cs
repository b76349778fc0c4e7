/*
 * Maps an automatic setup status value to a red button style taken from the application's
 * resources. Only two styles are used: a valid AUTO_EXECUTE, AUTO_START, AUTO_OK or AUTO_NG
 * gives RedCustomButtonSelectedStyle, while AUTO_BREAK, AUTO_STATUS_REQUEST, any other value and an invalid
 * status give RedCustomButtonUnselectedStyle.
 */
namespace Telririx.Common.MsuConverter {
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;
    using Telririx.Msupc1;
    using Telririx.Common.CnaClassLibrary;

    /// <summary>
    /// 自動設定状態をスタイルに変換する
    /// </summary>
    [ValueConversion(typeof(CnaAutoSetupStatusValue), typeof(Style))]
    public class CnaAutoSetupStatusValueToCustomButtonStyleConverter : IValueConverter {

        /// <summary>値変換メソッド</summary>
        /// <remarks>XAML にデータを渡す</remarks>
        public object Convert( object value, Type targetType, object parameter, CultureInfo culture ) {
            // The unselected style is fetched as a default, but every path below assigns the style
            // again, so the switch alone decides the result.
            Style style = (Style)Application.Current.FindResource( "RedCustomButtonUnselectedStyle" );
            CnaAutoSetupStatusValue status = (CnaAutoSetupStatusValue)value;
            if( status.m_valid ) {
                switch( status.m_value ) {
                    case AutoSetupStatus.AUTO_EXECUTE:
                    case AutoSetupStatus.AUTO_START:
                        // In-progress and finished states both show the selected style, so the
                        // button looks the same for either.
                        style = (Style)Application.Current.FindResource( "RedCustomButtonSelectedStyle" );
                        break;
                    case AutoSetupStatus.AUTO_OK:
                    case AutoSetupStatus.AUTO_NG:
                        style = (Style)Application.Current.FindResource( "RedCustomButtonSelectedStyle" );
                        break;
                    case AutoSetupStatus.AUTO_BREAK:
                    case AutoSetupStatus.AUTO_STATUS_REQUEST:
                    default:
                        style = (Style)Application.Current.FindResource( "RedCustomButtonUnselectedStyle" );
                        break;
                }
            } else {
                // An invalid status ignores m_value and keeps the unselected look.
                style = (Style)Application.Current.FindResource( "RedCustomButtonUnselectedStyle" );
            }
            return style;
        }

        /// <summary>値変換メソッド</summary>
        /// <remarks>モデルにデータを渡す</remarks>
        public object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture ) {
            // Only one-way conversion is supported; writing back to the source throws
            // NotImplementedException.
            throw new NotImplementedException();
        }
    }
}
