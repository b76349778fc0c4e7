/*
 * Turns a plain numeric code into a fixed-step text label. The value has no validity flag, and the
 * binding is one-way only.
 */
namespace Telririx.Common.MsuConverter
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Markup;
    
    [ValueConversion(typeof(byte), typeof(string))]
    public class ByteToMatrixMultiPhaseConverter : IValueConverter
    {
        /// <summary>
        /// Labels rise by 22.5 per code, so code n shows n × 22.5 with one decimal place. For
        /// example, code 3 gives "67.5" and code 15 gives "337.5".
        /// </summary>
        public static StepData[] m_steps =
        {
            new StepData() {m_value = 0, m_label = "0.0"},
            new StepData() {m_value = 1, m_label = "22.5"},
            new StepData() {m_value = 2, m_label = "45.0"},
            new StepData() {m_value = 3, m_label = "67.5"},
            new StepData() {m_value = 4, m_label = "90.0"},
            new StepData() {m_value = 5, m_label = "112.5"},
            new StepData() {m_value = 6, m_label = "135.0"},
            new StepData() {m_value = 7, m_label = "157.5"},
            new StepData() {m_value = 8, m_label = "180.0"},
            new StepData() {m_value = 9, m_label = "202.5"},
            new StepData() {m_value = 10, m_label = "225.0"},
            new StepData() {m_value = 11, m_label = "247.5"},
            new StepData() {m_value = 12, m_label = "270.0"},
            new StepData() {m_value = 13, m_label = "292.5"},
            new StepData() {m_value = 14, m_label = "315.0"},
            new StepData() {m_value = 15, m_label = "337.5"},
        };

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Accepts any convertible numeric value instead of a CnaByteValue. Values outside 0 to
            // 255 make Convert.ToByte throw OverflowException.
            byte cnaValue = System.Convert.ToByte(value);

            string str = "";

            foreach (StepData stepData in m_steps)
            {
                if (stepData.m_value == cnaValue)
                {
                    str = stepData.m_label;
                    break;
                }
            }

            // Codes from 16 upward fall back to hex, for example 16 gives "0x10".
            if (string.IsNullOrEmpty(str))
            {
                str = "0x" + cnaValue.ToString("x2");
            }
            return str;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only one-way binding is supported; writing back throws.
            throw new NotImplementedException();
        }
    }
}
