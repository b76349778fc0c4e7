/*
 * Maps the codes of named matrix presets to their labels and maps labels back to codes. The codes
 * are not contiguous, so a table is searched in both directions instead of indexing by code.
 */
namespace Telririx.Common.MsuConverter
{
    using Telririx.Common.CnaClassLibrary;
    using System;
    using System.Windows.Data;

    [ValueConversion(typeof(CnaByteValue), typeof(string))]
    public class ByteToPresetMatrixConverter : IValueConverter
    {
        /// <summary>
        /// Codes 0 to 8 are named presets and 32 to 36 are "Custom 1" to "Custom 5". Codes 9 to 31
        /// and above 36 have no entry.
        /// </summary>
        public static StepData[] m_steps =
        {
            new StepData() {m_value = 0, m_label = "(Default)"},
            new StepData() {m_value = 1, m_label = "240M"},
            new StepData() {m_value = 2, m_label = "ITU-709"},
            new StepData() {m_value = 3, m_label = "WIDE"},
            new StepData() {m_value = 4, m_label = "NTSC"},
            new StepData() {m_value = 5, m_label = "EBU"},
            new StepData() {m_value = 6, m_label = "ITU-601"},
            new StepData() {m_value = 7, m_label = "High Sat"},
            new StepData() {m_value = 8, m_label = "FL"},
            new StepData() {m_value = 32, m_label = "Custom 1"},
            new StepData() {m_value = 33, m_label = "Custom 2"},
            new StepData() {m_value = 34, m_label = "Custom 3"},
            new StepData() {m_value = 35, m_label = "Custom 4"},
            new StepData() {m_value = 36, m_label = "Custom 5"},
        };

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            CnaByteValue cnaValue = (CnaByteValue)value;

            string str = "";

            // An invalid value shows as an empty string.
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

                // Codes in the gaps show as hex, for example 10 gives "0x0a" and 40 gives "0x28".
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

            // Labels must match exactly apart from case, including spaces and parentheses. For
            // example, "high sat" gives 7 and "ITU 709" gives an invalid result.
            foreach (StepData stepData in m_steps)
            {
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
