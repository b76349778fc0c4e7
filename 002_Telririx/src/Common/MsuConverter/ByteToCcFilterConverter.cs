/*
 * Turns a byte code into a letter label for display and turns a typed label back into a code. Both
 * directions use the same static lookup table.
 */
namespace Telririx.Common.MsuConverter
{
    using Telririx.Common.CnaClassLibrary;
    using System;
    using System.Windows.Data;

    [ValueConversion(typeof(CnaByteValue), typeof(string))]
    public class ByteToCcFilterConverter : IValueConverter
    {
        /// <summary>
        /// Public, static and mutable, so every instance shares this table. Codes 0 to 4 map to "A"
        /// to "E", and each code and each label appears once.
        /// </summary>
        public static StepData[] m_steps =
        {
            new StepData() {m_value = 0, m_label = "A"},
            new StepData() {m_value = 1, m_label = "B"},
            new StepData() {m_value = 2, m_label = "C"},
            new StepData() {m_value = 3, m_label = "D"},
            new StepData() {m_value = 4, m_label = "E"},
        };

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            CnaByteValue cnaValue = (CnaByteValue)value;

            string str = "";

            // An invalid value shows as an empty string, not as a hex code.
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

                // A valid code missing from the table is shown in lowercase two-digit hex, for
                // example 5 becomes "0x05".
                if (string.IsNullOrEmpty(str))
                {
                    str = "0x" + cnaValue.m_value.ToString("x2");
                }
            }

            return str;
        }

        /// <summary>
        /// Returns a new CnaByteValue. It is marked valid only when the text matches a label;
        /// otherwise it is invalid with value 0.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string str = (string)value;
            CnaByteValue cnaValue = new CnaByteValue();
            cnaValue.m_valid = false;
            cnaValue.m_value = 0;

            foreach (StepData stepData in m_steps)
            {
                // The match ignores case, so "c" gives code 2. A null string compares unequal to
                // every label and stays invalid.
                if (string.Compare(str, stepData.m_label, true) == 0)
                {
                    cnaValue.m_value = stepData.m_value;
                    cnaValue.m_valid = true;
                    break;
                }
            }
            return cnaValue;
        }
    }
}
