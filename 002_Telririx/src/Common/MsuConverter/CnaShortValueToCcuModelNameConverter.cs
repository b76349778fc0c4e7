/*
 * Turns a CnaShortValue into a model-name string for a WPF binding by looking its number up in a
 * static table of StepDataW code-to-label pairs. Convert returns the label of the first entry
 * whose m_value equals the input. A valid number with no entry yields a fixed fallback name, and
 * an input flagged invalid yields an empty string. The mapping only runs one way, because
 * ConvertBack throws.
 */
using System;
using System.Windows.Data;
using System.Globalization;

using Telririx.Common.CnaClassLibrary;

namespace Telririx.Common.MsuConverter
{
    [ValueConversion(typeof(CnaShortValue), typeof(string))]
    public class CnaShortValueToCcuModelNameConverter : System.Windows.Data.IValueConverter
    {
        public const string cUnknownModelName = "Sony CCU";
        /// <summary>
        /// Codes fall in three runs: 8192, 16384 to 16410, and 24571 to 24575. The array is public,
        /// static and writable, so every converter instance reads the same entries, and any outside
        /// edit changes what all of them show.
        /// </summary>
        public static StepDataW[] m_steps = { new StepDataW { m_value=8192, m_label="BVP-700" }, new StepDataW { m_value=16384, m_label="CCU-700" }, new StepDataW { m_value=16385, m_label="CCU-550" }, new StepDataW { m_value=16386, m_label="HDCU-700" },
			new StepDataW { m_value=16387, m_label="CCU-900" }, new StepDataW { m_value=16388, m_label="HDCU-900" }, new StepDataW { m_value=16389, m_label="HDCU-950" }, new StepDataW { m_value=16390, m_label="WLL-CA-50" },
			new StepDataW { m_value=16391, m_label="WLL-RX-50" }, new StepDataW { m_value=16392, m_label="CCU-590" }, new StepDataW { m_value=16393, m_label="CCU-790" }, new StepDataW { m_value=16394, m_label="CCU-TX50" },
			new StepDataW { m_value=16395, m_label="HDCU1000" }, new StepDataW { m_value=16396, m_label="HDCU1500" }, new StepDataW { m_value=16397, m_label="HDCU3300" }, new StepDataW { m_value=16398, m_label="HDCU1080" },
			new StepDataW { m_value=16399, m_label="HSCU-300" }, new StepDataW { m_value=16400, m_label="HXCU-100" }, new StepDataW { m_value=16401, m_label="HDCU3300R" }, new StepDataW { m_value=16402, m_label="HDC-P1(IF)" },
			new StepDataW { m_value=16403, m_label="HSCU-E80" }, new StepDataW { m_value=16404, m_label="HXCU-D70" }, new StepDataW { m_value=16405, m_label="HDCU2000" }, new StepDataW { m_value=16406, m_label="HDCU2500" },
			new StepDataW { m_value=16407, m_label="HDCU2080" }, new StepDataW { m_value=16408, m_label="HDCU1800" }, new StepDataW { m_value=16409, m_label="HXCU-FB70" }, new StepDataW { m_value=16410, m_label="HDCU1700" },
			new StepDataW { m_value=24571, m_label="CCU-9000" }, new StepDataW { m_value=24572, m_label="CCU-350" }, new StepDataW { m_value=24573, m_label="CCU-355" }, new StepDataW { m_value=24574, m_label="CCU-371" },
			new StepDataW { m_value=24575, m_label="CCU-370" },
        };

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Null or a boxed value of another type throws here or at the m_valid read, before any
            // lookup. targetType, parameter and culture play no part.
            CnaShortValue value1 = (CnaShortValue)value;
            string modelName = "";

            if (value1.m_valid)
            {
                foreach (StepDataW step in m_steps)
                {
                    // The scan is linear and the first match wins. A valid 16385 stops the loop at
                    // the third entry, while a valid 16411 runs through without a match and falls
                    // to cUnknownModelName.
                    if (step.m_value == value1.m_value)
                    {
                        modelName = step.m_label;
                        break;
                    }
                }

                if (string.IsNullOrEmpty(modelName))
                {
                    modelName = cUnknownModelName;
                }
            }

            // An invalid input skips both the lookup and the fallback, so it gets the empty string
            // rather than cUnknownModelName.
            return modelName;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotImplementedException();
        }
    }
}
