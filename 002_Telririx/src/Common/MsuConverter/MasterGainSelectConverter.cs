/*
 * Holds a shared gain step table in a base class and converts between byte codes and labels such
 * as "6dB" in the derived converter. ConvertBack accepts numbers with or without the suffix and
 * matches them by integer value.
 */
namespace Telririx.Common.MsuConverter
{
    using Telririx.Common.CnaClassLibrary;
    using System;
    using System.Windows.Data;

    /// <summary>
    /// Exposes only the static table; the derived converter reads m_steps through inheritance.
    /// </summary>
    public class MasterGainSelectConverter
    {
        /// <summary>
        /// Codes 0 to 22 map to labels from -6 to 60 in steps of 3, so code n gives -6 + 3n, for
        /// example code 4 gives "6". The array is public, static and writable.
        /// </summary>
        public static StepData[] m_steps =
        {
            new StepData() {m_value = 0, m_label = "-6"},
            new StepData() {m_value = 1, m_label = "-3"},
            new StepData() {m_value = 2, m_label = "0"},
            new StepData() {m_value = 3, m_label = "3"},
            new StepData() {m_value = 4, m_label = "6"},
            new StepData() {m_value = 5, m_label = "9"},
            new StepData() {m_value = 6, m_label = "12"},
            new StepData() {m_value = 7, m_label = "15"},
            new StepData() {m_value = 8, m_label = "18"},
            new StepData() {m_value = 9, m_label = "21"},
            new StepData() {m_value = 10, m_label = "24"},
            new StepData() {m_value = 11, m_label = "27"},
            new StepData() {m_value = 12, m_label = "30"},
            new StepData() {m_value = 13, m_label = "33"},
            new StepData() {m_value = 14, m_label = "36"},
            new StepData() {m_value = 15, m_label = "39"},
            new StepData() {m_value = 16, m_label = "42"},
            new StepData() {m_value = 17, m_label = "45"},
            new StepData() {m_value = 18, m_label = "48"},
            new StepData() {m_value = 19, m_label = "51"},
            new StepData() {m_value = 20, m_label = "54"},
            new StepData() {m_value = 21, m_label = "57"},
            new StepData() {m_value = 22, m_label = "60"},
        };
    }

    [ValueConversion(typeof(CnaByteValue), typeof(string))]
    public class ByteToMasterGainSelectConverter : MasterGainSelectConverter, IValueConverter
    {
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
                        // The suffix is added only to table matches. An unknown code, for example
                        // 23, shows as "0x17" with no suffix.
                        str = stepData.m_label + "dB";
                        break;
                    }
                }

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

            // Null text, empty text or a non-integer input throws here, and the empty catch turns
            // that into an invalid result with value 0.
            try
            {
                int num = 0;
                // The suffix check ignores case, so "12dB", "12db" and "12" all parse to 12 and
                // give code 6. A decimal such as "1.5" fails int.Parse.
                if(str.EndsWith("dB", StringComparison.CurrentCultureIgnoreCase))
                {
                    num = int.Parse(str.Substring(0, str.Length - 2));
                }
                else
                {
                    num = int.Parse(str);
                }
                foreach (StepData stepData in m_steps)
                {
                    // Labels are parsed as integers, so "+3" or "03" still matches code 3.
                    if (num == int.Parse(stepData.m_label))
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
