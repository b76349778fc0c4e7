/*
 * Shows a signed 16-bit color temperature as an unsigned Kelvin string, for one-way binding only.
 */
using System;
using Telririx.Common.CnaClassLibrary;
using System.Windows.Data;

namespace Telririx.Common.MsuConverter
{
    [ValueConversion(typeof(CnaShortValue), typeof(string))]
    public class ShortToColorTempPaintDataConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            CnaShortValue val = (CnaShortValue)value;
            string outValue = "";

            // Reading the bits as ushort lets values past 32767 display, so m_value -10536 shows
            // as "55000K". Invalid data gives an empty string.
            if (val.m_valid)
            {
                // short c# to ushort c++
                outValue = (((ushort)val.m_value).ToString() + "K");
            }
            return outValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Editing back is not supported.
            throw new NotSupportedException();
        }
    }
}
