/*
 * Turns three flag values into a nullable bool for a radio-style check state. When power save is
 * valid and on, the power-save status is used; otherwise capture mode is used. If the chosen flag
 * is invalid, or there are fewer than three values, the result is null, which a bound IsChecked
 * shows as indeterminate.
 */
using System;
using System.Linq;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Common.MsuConverter
{
    public class SaturationOnToRadioStateMultiConverter : System.Windows.Data.IMultiValueConverter
    {
        // values[0] = PowerSave, values[1] = CaptureMode, values[2] = PowerSaveStatus
        public object Convert(
            object[] values,
            Type targetType,
            object parameter,
            System.Globalization.CultureInfo culture)
        {
            bool? outVal = null;
            if (values.Count() >= 3)
            {
                CnaBoolValue val0 = (CnaBoolValue)values[0];
                CnaBoolValue val1 = (CnaBoolValue)values[1];
                CnaBoolValue val2 = (CnaBoolValue)values[2];

                // If power save is invalid or off, the code falls through to capture mode and the
                // status value is ignored.
                if (val0.m_valid && val0.m_value)
                {
                    if (val2.m_valid)
                    {
                        outVal = val2.m_value;
                    }
                }
                else if (val1.m_valid)
                {
                    outVal = val1.m_value;
                }

            }
            return outVal;
        }
        public object[] ConvertBack(
           object value,
           Type[] targetTypes,
           object parameter,
           System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
