/*
 * Picks a WPF button style from five bound values. The selected blue style is returned only when
 * the option-menu flag is set and the relevant mode flag is on. In soft standby with power save
 * enabled, the power-save status is that flag; in any other case the capture-mode flag is. Both
 * styles are looked up in application resources by key, and the converter only works one way.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Common.MsuConverter
{
    public class SaturationOnToCustomButtonStyleMultiConverter : IMultiValueConverter
    {
        // values[0] = OptionMenuStyle (bool)
        // values[1] = PowerStatus
        // values[2] = PowerSave                || values[3] = CaptureMode
        // values[4] = PowerSaveStatus
        public object Convert(
            object[] values,
            Type targetType,
            object parameter,
            System.Globalization.CultureInfo culture)
        {
            System.Windows.Style outStyle = null;
            // With fewer than five values, the casts below are skipped and the unselected style is
            // returned.
            if (values.Count() >= 5)
            {
                bool optionMenuStyle = (bool)values[0];

                CnaCameraPowerStatusValue powerStatus = (CnaCameraPowerStatusValue)values[1];
                CnaBoolValue powerSave = (CnaBoolValue)values[2];
                CnaBoolValue captureMode = (CnaBoolValue)values[3];
                CnaBoolValue powerSaveStatus = (CnaBoolValue)values[4];

                if (optionMenuStyle)
                {
                    // Standby with power save on takes over the decision. Capture mode is then
                    // ignored, and a false or invalid powerSaveStatus leaves outStyle null, so the
                    // button ends unselected even if capture mode is on.
                    if (powerStatus.m_valid &&
                        powerStatus.m_value == CameraPowerStatus.SOFT_STAND_BY &&
                        powerSave.m_valid && powerSave.m_value)
                    {
                        if (powerSaveStatus.m_valid && powerSaveStatus.m_value)
                        {
                            outStyle = (System.Windows.Style)System.Windows.Application.Current.FindResource("BlueCustomButtonSelectedStyle");
                        }
                    }
                    else if (captureMode.m_valid && captureMode.m_value)
                    {
                        outStyle = (System.Windows.Style)System.Windows.Application.Current.FindResource("BlueCustomButtonSelectedStyle");
                    }
                }
            }
            // Every path that did not pick the selected style ends here. FindResource throws if
            // the key is missing from application resources.
            if (outStyle == null)
            {
                outStyle = (System.Windows.Style)System.Windows.Application.Current.FindResource("BlueCustomButtonUnselectedStyle");
            }
            return outStyle;
        }
        public object[] ConvertBack(
            object value,
            Type[] targetTypes,
            object parameter,
            System.Globalization.CultureInfo culture)
        {
            // Only one-way bindings are supported.
            throw new NotSupportedException();
        }
    }
}
