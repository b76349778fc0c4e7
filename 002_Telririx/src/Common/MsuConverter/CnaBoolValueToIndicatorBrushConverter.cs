/*
 * Picks an indicator brush for a CnaBoolValue. It returns black when the value is invalid or does
 * not match the wanted state, and otherwise the application resource brushPanelIndicator;
 * ConvertBack throws.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows;
using System.Globalization;
using Telririx.Common.CnaClassLibrary;


namespace Telririx.Common.MsuConverter
{
    [ValueConversion(typeof(CnaBoolValue), typeof(Brush))]
    public class CnaBoolValueToIndicatorBrushConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            CnaBoolValue v = (CnaBoolValue)value;
            // A null parameter lights the indicator on true, and a boxed false inverts this so a
            // valid false lights it; a non-bool parameter throws on the cast.
            bool c = (parameter == null) || (bool)parameter;
            Brush b = Brushes.Black;
            if (v.m_valid)
            {
                if ((c && v.m_value) || (!c && !v.m_value))
                {
                    b = (SolidColorBrush)Application.Current.FindResource("brushPanelIndicator");
                }
            }
            return b;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
