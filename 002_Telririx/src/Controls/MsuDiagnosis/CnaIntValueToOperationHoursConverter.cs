/*
 * Formats a valid CnaIntValue as its number followed by " H"; for example, 1234 becomes "1234 H".
 * An invalid value shows as empty text.
 */
namespace Telririx.Common.MsuConverter
{
    using Telririx.Common.CnaClassLibrary;
    using System;
    using System.Windows.Data;

    /// <summary>
    /// 稼働時間の表示 (無効時は空)
    /// </summary>
    [ValueConversion(typeof(CnaIntValue), typeof(string))]
    public class CnaIntValueToOperationHoursConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            CnaIntValue hours = (CnaIntValue)value;

            if (!hours.m_valid)
            {
                return string.Empty;
            }

            // string.Format uses the current thread culture here, not the culture argument passed
            // to the converter.
            return string.Format("{0} H", hours.m_value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
