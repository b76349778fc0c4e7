/*
 * Enables a control only when two checks both pass, each run through EnableMultiValueConverter on
 * a six-value subset of the seven bound values. Values 0 to 4 are shared by both checks. The first
 * check adds value 5 and the second adds value 6.
 */
namespace Telririx.Common.MsuConverter
{
    using Telririx.Common.CnaClassLibrary;
    using System;
    using System.Linq;
    using System.Text;
    using System.Windows;
    using System.Windows.Data;
    
    public class WhiteGammaRgbToEnableMultiValueConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            bool enabled = false;

            // Fewer than seven values give false without calling the inner converter.
            if(values.Count() >= 7)
            {
                // This subset is values 0 to 5 in their original order.
                object[] rgbValues = new object[6];

                for(int i=0; i<6; ++i)
                {
                    rgbValues[i] = values[i];
                }

                object[] whiteGammaValues = new object[6];

                // Builds values 0 to 4 plus value 6 in the last slot, skipping value 5. For
                // example, for inputs v0 to v6 the result is {v0, v1, v2, v3, v4, v6}.
                for(int i=0; i<7; ++i)
                {
                    if(i != 5)
                    {
                        if(i == 6)
                        {
                            whiteGammaValues[i-1] = values[i];
                        }
                        else
                        {
                            whiteGammaValues[i] = values[i];
                        }
                    }
                }


                EnableMultiValueConverter converter = new EnableMultiValueConverter();

                // Each result is cast to bool, so the inner converter must return a boxed bool for
                // these inputs. The two calls share one instance and the same parameter and
                // culture.
                bool rgbEnable = (bool)converter.Convert(rgbValues, targetType, parameter, culture);

                bool whiteGammaEnable = (bool)converter.Convert(whiteGammaValues, targetType, parameter, culture);


                if(rgbEnable && whiteGammaEnable)
                {
                    enabled = true;
                }
            }

            return enabled;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
