/*
 * Decides whether a control is enabled from six bound values of the camera and display state. Each
 * condition must hold, and any missing or invalid input gives false.
 */
namespace Telririx.Common.MsuConverter
{
    using Telririx.Common.CnaClassLibrary;
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Data;
    
    public class CameraConfig720PAcqisitionEnableMultiValueConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            bool enabled = false;

            // Fewer than six bound values give false without reading any of them.
            if(values.Count() >= 6)
            {
                // Positions 0, 2 and 3 must be boxed bools, and positions 1, 4 and 5 must be the
                // listed Cna types; other types make the casts throw.
                bool acqOn = (bool)values[0];
                CnaCameraPowerStatusValue powerStatus = (CnaCameraPowerStatusValue)values[1];
                bool dispOn = (bool)values[2];
                bool stadyCamOn = (bool)values[3];
                CnaBoolValue graphicDispOn = (CnaBoolValue)values[4];
                CnaBoolValue modifyFrameRateOn = (CnaBoolValue)values[5];

                // Either display flag is enough. For modifyFrameRateOn only validity is checked,
                // not its value, so valid-and-false still enables the control.
                if(acqOn &&
                    powerStatus.m_valid &&
                    powerStatus.m_value == CameraPowerStatus.CAMPW_ON &&
                    (dispOn || stadyCamOn ) &&
                     graphicDispOn.m_valid &&
                     graphicDispOn.m_value &&
                     modifyFrameRateOn.m_valid
                    )
                {
                    enabled = true;
                }
            }

            return enabled;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
