/*
 * Shows "ON" or "OFF" for saturation from three CnaBoolValue inputs. The display flag chooses
 * whether the encoder or the graphic flag is read, and an empty string means there is nothing
 * valid to show.
 */
namespace Telririx.Common.MsuConverter
{
    using Telririx.Common.CnaClassLibrary;
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Data;
    
    public class SaturationOnToStringMultiConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string str = "";

            // Fewer than three values give an empty string.
            if(values.Count() >= 3)
            {
                CnaBoolValue dispOn = (CnaBoolValue)values[0];
                CnaBoolValue graphicSaturationForceOn = (CnaBoolValue)values[1];
                CnaBoolValue encoderSaturationForceOn = (CnaBoolValue)values[2];

                // Only a valid and true display flag selects the encoder flag; false or invalid
                // selects the graphic flag.
                if( dispOn.m_valid && dispOn.m_value)
                {
                    // When the chosen flag is invalid the result stays empty, even if the other
                    // flag is valid.
                    if(encoderSaturationForceOn.m_valid)
                    {
                        str = encoderSaturationForceOn.m_value ? "ON" : "OFF";
                    }
                }
                else
                {
                    if(graphicSaturationForceOn.m_valid)
                    {
                        str = graphicSaturationForceOn.m_value ? "ON" : "OFF";
                    }
                }
            }

            return str;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
