/*
 * Converts in both directions between a CnaByteValue step and a percentage label, using one table.
 * Convert looks the step up and falls back to a hex form. ConvertBack matches the text against the
 * labels and returns a CnaByteValue marked invalid when nothing matches. Both directions depend on
 * each key and each label appearing once.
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
    public class CnaByteValueToNsLevelConverter : IValueConverter
    {
        #region Internal Classes

        /// <summary>
        /// Step n shows n times 5 percent, from 0 giving "0%" up to 20 giving "100%".
        /// </summary>
        public static StepData[] m_steps =
        {
            new StepData {m_value = 0, m_label = "0%"},
            new StepData {m_value = 1, m_label = "5%"},
            new StepData {m_value = 2, m_label = "10%"},
            new StepData {m_value = 3, m_label = "15%"},
            new StepData {m_value = 4, m_label = "20%"},
            new StepData {m_value = 5, m_label = "25%"},
            new StepData {m_value = 6, m_label = "30%"},
            new StepData {m_value = 7, m_label = "35%"},
            new StepData {m_value = 8, m_label = "40%"},
            new StepData {m_value = 9, m_label = "45%"},
            new StepData {m_value = 10, m_label = "50%"},
            new StepData {m_value = 11, m_label = "55%"},
            new StepData {m_value = 12, m_label = "60%"},
            new StepData {m_value = 13, m_label = "65%"},
            new StepData {m_value = 14, m_label = "70%"},
            new StepData {m_value = 15, m_label = "75%"},
            new StepData {m_value = 16, m_label = "80%"},
            new StepData {m_value = 17, m_label = "85%"},
            new StepData {m_value = 18, m_label = "90%"},
            new StepData {m_value = 19, m_label = "95%"},
            new StepData {m_value = 20, m_label = "100%"}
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
                // Steps above 20 are shown in hex, so 21 becomes "0x15".
                if(string.IsNullOrEmpty(s))
                    s = "0x" + v.m_value.ToString("x2");
            }
            return s;
        }


        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A non-string value throws on this cast.
            string s = (string)value;
            // Starts invalid with value 0, so text such as "7%" or an empty string comes back with
            // m_valid false.
            CnaByteValue v = new CnaByteValue { m_valid = false, m_value = 0 };
            foreach (var d in m_steps)
            {
                // The comparison ignores case and uses the current culture, so "100%" yields step
                // 20; a null string equals no label and also yields the invalid result.
                if (string.Compare(s, d.m_label, true) == 0)
                {
                    v.m_value = d.m_value;
                    v.m_valid = true;
                    break;
                }
            }
            return v;
        }

        #endregion Public Members
    }
}
