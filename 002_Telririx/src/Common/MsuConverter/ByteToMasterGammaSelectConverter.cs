/*
 * Maps byte codes 0 to 18 to decimal text labels and parses edited text back to a code. Convert
 * does a table lookup. ConvertBack compares numbers, not strings, so differently written decimals
 * can still match.
 */
namespace Telririx.Common.MsuConverter
{
    using Telririx.Common.CnaClassLibrary;
    using System;
    using System.Windows.Data;

    [ValueConversion(typeof(CnaByteValue), typeof(string))]
    public class ByteToMasterGammaSelectConverter : IValueConverter
    {
        /// <summary>
        /// Each step lowers the label by 0.05, from "1" at code 0 down to "0.10" at code 18. For
        /// example, code 4 gives "0.80".
        /// </summary>
        public static StepData[] m_steps =
        {
            new StepData() {m_value = 0, m_label = "1"},
            new StepData() {m_value = 1, m_label = "0.95"},
            new StepData() {m_value = 2, m_label = "0.90"},
            new StepData() {m_value = 3, m_label = "0.85"},
            new StepData() {m_value = 4, m_label = "0.80"},
            new StepData() {m_value = 5, m_label = "0.75"},
            new StepData() {m_value = 6, m_label = "0.70"},
            new StepData() {m_value = 7, m_label = "0.65"},
            new StepData() {m_value = 8, m_label = "0.60"},
            new StepData() {m_value = 9, m_label = "0.55"},
            new StepData() {m_value = 10, m_label = "0.50"},
            new StepData() {m_value = 11, m_label = "0.45"},
            new StepData() {m_value = 12, m_label = "0.40"},
            new StepData() {m_value = 13, m_label = "0.35"},
            new StepData() {m_value = 14, m_label = "0.30"},
            new StepData() {m_value = 15, m_label = "0.25"},
            new StepData() {m_value = 16, m_label = "0.20"},
            new StepData() {m_value = 17, m_label = "0.15"},
            new StepData() {m_value = 18, m_label = "0.10"},
        };

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            CnaByteValue cnaValue = (CnaByteValue)value;

            string str = "";

            // An invalid input value gives an empty string.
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

                // Codes outside the table fall back to lowercase hex, for example 19 gives "0x13".
                if (string.IsNullOrEmpty(str))
                {
                    str = "0x" + cnaValue.m_value.ToString("x2");
                }
            }

            return str;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string str = (string)value;
            CnaByteValue cnaValue = new CnaByteValue();
            cnaValue.m_valid = false;
            cnaValue.m_value = 0;

            // Both the input and each label go through float.Parse, so "0.9" matches "0.90" and
            // "1.0" matches "1". Any parse exception, including one from null text, is swallowed
            // by the empty catch and leaves the invalid default.
            try
            {
                float flt = float.Parse(str);
                foreach (StepData stepData in m_steps)
                {
                    // Exact float equality works here because the input and the label text go
                    // through the same parse; text with no matching label stays invalid.
                    if (flt == float.Parse(stepData.m_label))
                    {
                        cnaValue.m_value = stepData.m_value;
                        cnaValue.m_valid = true;
                        break;
                    }
                }
            }
            catch
            {
            }
            return cnaValue;
        }
    }
}
