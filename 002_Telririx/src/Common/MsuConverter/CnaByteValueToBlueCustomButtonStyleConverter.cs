/*
 * Picks the selected or unselected button style resource, depending on whether the bound code
 * equals the int converter parameter.
 */
namespace Telririx.Common.MsuConverter
{
    using Telririx.Common.CnaClassLibrary;
    using System;
    using System.Windows;
    using System.Windows.Data;

    [ValueConversion(typeof(CnaByteValue), typeof(Style))]
    public class CnaByteValueToBlueCustomButtonStyleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            CnaByteValue cnaValue = (CnaByteValue)value;
            Style style = null;

            // The unselected style is always looked up first and is the result unless the check
            // below matches.
            style = (Style)(Application.Current.FindResource("BlueCustomButtonUnselectedStyle"));

            // The parameter must be a boxed int. Invalid values, or a code of 2 with a parameter
            // of 3, keep the unselected style.
            if (cnaValue.m_valid && (int)parameter == cnaValue.m_value)
            {
                style = (Style)(Application.Current.FindResource("BlueCustomButtonSelectedStyle"));
            }
            return style;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
