/*
 * Returns a selected or unselected brush resource, depending on whether the bound code equals the
 * int passed as the converter parameter. It suits one button in a group that share one value.
 */
namespace Telririx.Common.MsuConverter
{
    using Telririx.Common.CnaClassLibrary;
    using System;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Media;

    [ValueConversion(typeof(CnaByteValue), typeof(Brush))]
    public class ByteToYellowBrushConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            CnaByteValue cnaValue = (CnaByteValue)value;
            Brush brush = null;

            // The parameter must be a boxed int, or the unboxing cast throws. An invalid value
            // never counts as selected.
            if (cnaValue.m_valid && (int)parameter == cnaValue.m_value)
            {
                brush = (LinearGradientBrush)Application.Current.FindResource("brushBlueSelectedRest");
            }

            // Reached whenever the selected brush was not assigned, so every call returns one of
            // the two resources. Both resources must be LinearGradientBrush instances, or the
            // casts throw.
            if (brush == null)
            {
                brush = (LinearGradientBrush)Application.Current.FindResource("brushBlueUnselectedRest");
            }
            return brush;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
