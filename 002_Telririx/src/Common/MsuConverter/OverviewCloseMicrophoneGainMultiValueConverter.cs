/*
 * Formats left and right microphone gain as one " / "-separated string while camera power is valid
 * and CAMPW_ON, using CnaByteValueToMicGainSelectConverter for each side. Other power states give
 * an empty string.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Data;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Common.MsuConverter
{
  public class OverviewCloseMicrophoneGainMultiValueConverter : IMultiValueConverter
  {
    public object Convert( object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture )
    {
      //power, left, right
      string retValue = "";
      if ( values.Count() >= 3 )
      {
        CnaCameraPowerStatusValue powerValue = (CnaCameraPowerStatusValue)values[0];
        CnaByteValue micLeftValue = (CnaByteValue)values[1];
        CnaByteValue micRightValue = (CnaByteValue)values[2];

        if ( powerValue.m_valid && powerValue.m_value == CameraPowerStatus.CAMPW_ON )
        {
          if ( micLeftValue.m_valid )
          {
            CnaByteValueToMicGainSelectConverter converter = new CnaByteValueToMicGainSelectConverter();
            retValue = (string)converter.Convert( new CnaByteValue() { m_valid = true, m_value = micLeftValue.m_value }, null, null, null );
            string dBStr = "dB";
            // Trim removes any 'd' or 'B' characters from both ends rather than the "dB"
            // substring, so the unit appears only once, after the right side; for example, "-20dB"
            // becomes "-20".
            retValue = retValue.Trim( dBStr.ToCharArray() );
          }
          else
          {
            retValue = "-";
          }

          if (micRightValue.m_valid)
          {
            CnaByteValueToMicGainSelectConverter converter = new CnaByteValueToMicGainSelectConverter();
            // The right side keeps the converter's full text with its unit, so "-20dB" and "-40dB"
            // combine to "-20 / -40dB".
            retValue += " / " + (string)converter.Convert( new CnaByteValue() { m_valid = true, m_value = micRightValue.m_value }, null, null, null );
          }
          else
          {
            // An invalid right side still carries the unit, as in "- / - dB".
            retValue += " / - dB";
          }
        }
      }

      return retValue;
    }

    public object[] ConvertBack( object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture )
    {
      throw new NotImplementedException();
    }
  }
}
