/*
 * Turns two CnaBoolValue flags into "ON" when both are valid and true, "OFF" when both are valid
 * and at least one is false, and an empty string otherwise.
 */
namespace Telririx.Common.MsuConverter
{
    using Telririx.Common.CnaClassLibrary;
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Data;
    
    public class WhiteGammaRgbToStringMultiValueConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The empty string is the result for fewer than two values or when either flag is
            // invalid, so a blank display means the state is unknown rather than off.
            string whiteGammaRgbOnOff = string.Empty;

            if(values.Count() >= 2)
            {
                CnaBoolValue whiteGammaOn = (CnaBoolValue)values[0];
                CnaBoolValue rgbOn = (CnaBoolValue)values[1];

                if( whiteGammaOn.m_valid &&
                    rgbOn.m_valid
                    )
                {
                    // Both flags must be true; for example, whiteGammaOn true with rgbOn false
                    // gives "OFF".
                    if (whiteGammaOn.m_value && rgbOn.m_value)
                    {
                        whiteGammaRgbOnOff = "ON";
                    }
                    else
                    {
                        whiteGammaRgbOnOff = "OFF";
                    }
                }
            }

            return whiteGammaRgbOnOff;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
