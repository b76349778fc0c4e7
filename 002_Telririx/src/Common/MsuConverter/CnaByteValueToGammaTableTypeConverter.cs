/*
 * Names the category held in a CnaByteValue from a four-entry table keyed 0 to 3. Invalid input
 * gives an empty string, and a valid value outside the table gives "0x" plus two lower-case hex
 * digits, so 10 becomes "0x0a" and 255 becomes "0xff". ConvertBack throws.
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
    public class CnaByteValueToGammaTableTypeConverter : IValueConverter
    {
        #region Internal Classes

        /// <summary>
        /// Keys run 0 to 3 with no gaps; Convert takes the first entry whose m_value equals the
        /// input, so a second entry with a key already present would never be reached.
        /// </summary>
        public static StepData[] m_steps =
        {
            new StepData {m_value = 0, m_label = "Standard"},
            new StepData {m_value = 1, m_label = "Special"},
            new StepData {m_value = 2, m_label = "Hyper"},
            new StepData {m_value = 3, m_label = "User"},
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
                    s = "0x" + v.m_value.ToString("x2");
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
