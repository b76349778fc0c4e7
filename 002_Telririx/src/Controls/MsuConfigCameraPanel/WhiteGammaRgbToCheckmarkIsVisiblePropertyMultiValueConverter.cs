/*
 * A multi-value converter that yields true only when the first two bound values are both
 * CnaBoolValue, both valid and both ON; fewer values, other types or any false flag give false.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Common.MsuConverter
{
    /// <summary>
    /// GammaRgbMode と WhiteRgbMode がともに有効で ON のときチェックマークを表示
    /// </summary>
    public class WhiteGammaRgbToCheckmarkIsVisiblePropertyMultiValueConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            bool retVal = false;

            // Values past the second are ignored; an unset or mistyped value fails the type test
            // and gives false instead of throwing.
            if (values.Count() >= 2 && values[0] is CnaBoolValue && values[1] is CnaBoolValue)
            {
                CnaBoolValue gammaRgb = (CnaBoolValue)values[0];
                CnaBoolValue whiteRgb = (CnaBoolValue)values[1];

                retVal = gammaRgb.m_valid && gammaRgb.m_value && whiteRgb.m_valid && whiteRgb.m_value;
            }

            return retVal;
        }

        /// <summary>
        /// Only one-way bindings can use this converter, since ConvertBack throws.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
