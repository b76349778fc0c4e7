/*
 * Formats a user gamma table number together with its name, using two bound values: a CnaByteValue
 * number and a CnaStringValue array of names. ConvertBack throws.
 */
#region Using Directives

using System;
using System.Linq;
using System.Windows.Data;
using System.Globalization;
using Telririx.Common.CnaClassLibrary;

#endregion Using Directives

namespace Telririx.Common.MsuConverter
{
    public class CnaByteValueToGammaTableUserMultiValueConverter : IMultiValueConverter
    {
        #region Public Members

        /// <param name="values">
        /// values[0] = user gamma table number;
        /// values[1] = user gamma table names;
        /// </param>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            string s = string.Empty;
            // With fewer than two bound values the result stays empty.
            if (values.Count() >= 2)
            {
                CnaByteValue v = (CnaByteValue)values[0];
                CnaStringValue[] nG = (CnaStringValue[])values[1];
                // 0 is reserved as [User portion undefined] default state.
                if (v.m_valid)
                {
                    // Number n selects nG[n - 1], so with three names, 2 gives "2: " followed by
                    // nG[1]; 0 or 4 fails this range check and falls back to "0:" or "4:".
                    if (1 <= v.m_value && v.m_value <= nG.Count())
                        s = string.Format("{0}: {1}", v.m_value, nG[v.m_value - 1]);
                    if (string.IsNullOrEmpty(s))
                        s = v.m_value.ToString("d") + ":";

                }
            }
            return s;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion Public Members
    }
}
