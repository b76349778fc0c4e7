/*
 * Turns a CnaByteValue into a label by scanning a fixed table of eight entries keyed 1 to 8. An
 * invalid value gives an empty string, and a valid value missing from the table gives its decimal
 * number and a colon, so 9 becomes "9:". Conversion runs one way only; ConvertBack throws.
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
    public class CnaByteValueToGammaTableHyperConverter : IValueConverter
    {
        #region Internal Classes
        /// <summary>
        /// Static and shared by every instance of this converter; Convert searches it in order and
        /// takes the first entry whose m_value equals the input.
        /// </summary>
        public static StepData[] m_steps =
        {
            new StepData {m_value = 1, m_label = "1: HG3250G36 (325% to 100%)"},
            new StepData {m_value = 2, m_label = "2: HG4600G30 (460% to 100%)"},
            new StepData {m_value = 3, m_label = "3: HG3259G40 (325% to 109%)"},
            new StepData {m_value = 4, m_label = "4: HG4609G33 (460% to 109%)"},
            new StepData {m_value = 5, m_label = "5: HG8000G36 "},
            new StepData {m_value = 6, m_label = "6: HG8000G30 "},
            new StepData {m_value = 7, m_label = "7: HG8009G40 "},
            new StepData {m_value = 8, m_label = "8: HG8009G33 "},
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
                // Every table label is non-empty, so an empty string here can only mean the search
                // found no match.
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
