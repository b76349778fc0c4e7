/*
 * Shows or hides one row of a bars-character display by comparing the row number passed as the
 * converter parameter with the highest row held in the bound CnaBarsCharacterMaxValue.
 */
namespace Telririx.Common.MsuConverter
{
    using Telririx.Common.CnaClassLibrary;
    using System;
    using System.Windows;
    using System.Windows.Data;

    [ValueConversion(typeof(CnaByteValue), typeof(Visibility))]
    public class BarsCharacterVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            CnaBarsCharacterMaxValue maxValue = (CnaBarsCharacterMaxValue)value;
            // The parameter must be a boxed int; a string parameter makes this unboxing cast
            // throw.
            int visibilityRow = (int)parameter;

            // For example, with m_row 3, parameter 2 gives Visible and parameter 4 gives Hidden.
            // Hidden keeps the element's layout space, unlike Collapsed.
            if (maxValue.m_valid && visibilityRow <= maxValue.m_row)
            {
                return Visibility.Visible;
            }

            return Visibility.Hidden;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
