/*
 * Chooses which of two saturation values to show as text, encoder or graphic, depending on the
 * camera power and display state. Formatting is delegated to ShortToNormalPaintDataConverter.
 */
namespace Telririx.Common.MsuConverter
{
    using Telririx.Common.CnaClassLibrary;
    using System;
    using System.Linq;
    using System.Text;
    using System.Windows;
    using System.Windows.Data;
    
    public class SaturationNormalPaintDataMultiConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string sat = "";


            // Fewer than five bound values, or isVisible false, give an empty string.
            if(values.Count() >= 5)
            {
                bool isVisible = (bool)values[0];
                CnaCameraPowerStatusValue powerStatus = (CnaCameraPowerStatusValue)values[1];
                CnaBoolValue graphicDispOn = (CnaBoolValue)values[2];
                CnaShortValue graphicSat = (CnaShortValue)values[3];
                CnaShortValue encoderSat = (CnaShortValue)values[4];

                if(isVisible)
                {
                    // A new formatter instance is made on each visible call; its result is cast to
                    // string, so it must return a string.
                    ShortToNormalPaintDataConverter converter = new ShortToNormalPaintDataConverter();

                    // The encoder value is used only when power is valid and on and the graphic
                    // display is valid and on. Every other case, including invalid power or
                    // display flags, uses the graphic value.
                    if( powerStatus.m_valid &&
                        powerStatus.m_value == CameraPowerStatus.CAMPW_ON &&
                        graphicDispOn.m_valid &&
                        graphicDispOn.m_value
                       )
                    {
                        // An invalid chosen value gives an empty string. There is no fallback to
                        // the other source, so an invalid encoder value shows nothing even if the
                        // graphic value is valid.
                        if(encoderSat.m_valid)
                        {
                            sat = (string)converter.Convert(encoderSat, targetType, parameter, culture);
                        }
                    }
                    else
                    {
                        if(graphicSat.m_valid)
                        {
                            sat = (string)converter.Convert(graphicSat, targetType, parameter, culture);
                        }
                    }
                }
            }

            return sat;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
