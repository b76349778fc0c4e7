/*
 * Turns a four-level byte code into a range name for one-way display.
 */
namespace Telririx.Common.MsuConverter
{
    using Telririx.Common.CnaClassLibrary;
    using System;
    using System.Windows.Data;

    [ValueConversion(typeof(CnaByteValue), typeof(string))]
    public class ByteToRangeConverter : IValueConverter
    {
        /// <summary>
        /// The entries are listed from highest code to lowest. Lookup is a linear search on
        /// distinct codes, so the order changes nothing; for example, code 2 gives "H Mid".
        /// </summary>
        public static StepData[] m_steps =
        {
            new StepData() {m_value = 3, m_label = "High"},
            new StepData() {m_value = 2, m_label = "H Mid"},
            new StepData() {m_value = 1, m_label = "L Mid"},
            new StepData() {m_value = 0, m_label = "Low"},
        };

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            CnaByteValue cnaValue = (CnaByteValue)value;

            string str = "";

            // An invalid value gives an empty string.
            if (cnaValue.m_valid)
            {
                foreach (StepData stepData in m_steps)
                {
                    if (stepData.m_value == cnaValue.m_value)
                    {
                        str = stepData.m_label;
                        break;
                    }
                }

                // Any code above 3 falls back to hex, for example 4 gives "0x04".
                if (string.IsNullOrEmpty(str))
                {
                    str = "0x" + cnaValue.m_value.ToString("x2");
                }
            }

            return str;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
