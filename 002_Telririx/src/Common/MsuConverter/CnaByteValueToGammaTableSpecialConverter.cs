/*
 * Labels a CnaByteValue from a four-entry table, with the same search and fallback as the other
 * gamma table converters. Invalid input gives an empty string, and an unlisted valid value gives
 * its decimal number with a colon, such as "5:". ConvertBack throws.
 */
#region Using Directives

using System;
using System.Windows.Data;
using System.Globalization;
using Telririx.Common.CnaClassLibrary;

#endregion Using Directives

namespace Telririx.Common.MsuConverter
{
    /// <summary>
    /// This is the value converter for CnaByteValue type to be attached to controls in XAML markups.
    /// </summary>
    [ValueConversion(typeof(CnaByteValue), typeof(string))]
    public class CnaByteValueToGammaTableSpecialConverter : IValueConverter
    {
        #region Internal Classes
        /// <summary>
        /// Stored keys are 1, 2, 21 and 22, and the number at the start of the last two labels
        /// differs from the key: an input of 21 shows the label beginning "15:", while an input of
        /// 15 is not listed and falls back to "15:".
        /// </summary>
        public static StepData[] m_steps =
        {
            new StepData {m_value = 1, m_label = "1: S-LOG A"},
            new StepData {m_value = 2, m_label = "2: S-LOG B"},
            new StepData {m_value = 21, m_label = "15: HG7-ISO800"},
            new StepData {m_value = 22, m_label = "16: HG8-ISO800"},
        };
        #endregion Internal Classes

        #region Public Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            CnaByteValue v = (CnaByteValue)value;
            string s = "";
            if (v.m_valid)
            {
                foreach (StepData d in m_steps)
                {
                    if (d.m_value == v.m_value)
                    {
                        s = d.m_label;
                        break;
                    }
                }
                if (string.IsNullOrEmpty(s))
                    s = v.m_value.ToString("d") + ":";
            }
            return s;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion Public Members
    }
}
