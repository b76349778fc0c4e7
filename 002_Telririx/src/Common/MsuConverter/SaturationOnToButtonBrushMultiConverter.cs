/*
 * Picks a selected or unselected brush for a saturation button from three CnaBoolValue inputs. The
 * display flag decides whether the encoder or the graphic saturation state counts.
 */
namespace Telririx.Common.MsuConverter
{
    using Telririx.Common.CnaClassLibrary;
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Media;
    
    public class SaturationOnToButtonBrushMultiConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Brush brush = null;

            // Fewer than three values leave the brush null, which becomes the unselected brush
            // below.
            if(values.Count() >= 3)
            {
                CnaBoolValue dispOn = (CnaBoolValue)values[0];
                CnaBoolValue graphicSaturationOn = (CnaBoolValue)values[1];
                CnaBoolValue encoderSaturationOn = (CnaBoolValue)values[2];

                // The encoder state is used only when the display flag is valid and true. An
                // invalid display flag routes to the graphic state, the same as false.
                if( dispOn.m_valid && dispOn.m_value)
                {
                    // An invalid chosen state leaves the brush null. There is no switch to the
                    // other source.
                    if(encoderSaturationOn.m_valid)
                    {
                        brush = encoderSaturationOn.m_value ? (LinearGradientBrush)Application.Current.FindResource("brushBlueSelectedRest") : (LinearGradientBrush)Application.Current.FindResource("brushBlueUnselectedRest");
                    }
                }
                else
                {
                    if(graphicSaturationOn.m_valid)
                    {
                        brush = graphicSaturationOn.m_value ? (LinearGradientBrush)Application.Current.FindResource("brushBlueSelectedRest") : (LinearGradientBrush)Application.Current.FindResource("brushBlueUnselectedRest");
                    }
                }
            }

            // Ensures a brush is always returned. Every lookup casts to LinearGradientBrush, so
            // each resource must be one.
            if(brush == null)
            {
                brush = (LinearGradientBrush)Application.Current.FindResource("brushBlueUnselectedRest");
            }

            return brush;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
