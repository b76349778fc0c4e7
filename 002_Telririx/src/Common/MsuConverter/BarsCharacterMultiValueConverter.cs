/*
 * Builds twenty row-visibility flags from three bound values for a multi-binding: two boolean
 * switches and an array of CnaStringValue entries. Fewer than three values, no valid entry, or
 * both switches false all give twenty false flags.
 */
namespace Telririx.Common.MsuConverter
{
    using Telririx.Common.CnaClassLibrary;
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Data;
    
    public class BarsCharacterMultiValueConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A new twenty-element array is made on every call, so callers never share flags.
            // Every element starts false and changes only in the nested loop below.
            bool[] visibility = new bool[20];


            if(values.Count() >= 3)
            {
                // Position 2 must hold a CnaStringValue[], and positions 0 and 1 must hold boxed
                // bools; any other type makes a cast throw.
                CnaStringValue[] textValues = (CnaStringValue[])values[2];

                for(int i=0; i<textValues.Length; ++i)
                {
                    if(textValues[i].m_valid)
                    {
                        if( (bool)values[0] ||
                            (bool)values[1] )
                        {
                            // All twenty flags are set together, never per row. For example,
                            // entries {invalid, valid} with values[1] true give twenty trues,
                            // while both switches false give twenty falses whatever the entries
                            // hold.
                            for(int j=0; j<visibility.Length; ++j)
                            {
                                visibility[j] = true;
                            }
                        }
                    }
                }
            }

            return visibility;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
