/*
 * Shows which source each side of the intercom microphone input uses, as left and right parts
 * joined by " / ". This happens only while camera power is valid and CAMPW_ON; otherwise the
 * result is empty.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Common.MsuConverter
{
  public class OverviewCloseIncomMicrophoneMultiValueConverter : IMultiValueConverter
  {
    public object Convert( object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture )
    {
      string retValue = "";
      if ( values.Count() >= 3 )
      {
        CnaCameraPowerStatusValue powerValue = (CnaCameraPowerStatusValue)values[0];
        CnaBoolValue inputLeftValue = (CnaBoolValue)values[1];
        CnaBoolValue inputRightValue = (CnaBoolValue)values[2];

        if ( powerValue.m_valid && powerValue.m_value == CameraPowerStatus.CAMPW_ON )
        {
          // Each side maps true to "ENG", false to "PROD" and an invalid value to "-", so both
          // parts are always present.
          if ( inputLeftValue.m_valid )
          {
            if ( inputLeftValue.m_value )
            {
              retValue = "ENG";
            }
            else
            {
              retValue = "PROD";
            }
          }
          else
          {
            retValue = "-";
          }

          if ( inputRightValue.m_valid )
          {
            if ( inputRightValue.m_value )
            {
              retValue += " / ENG";
            }
            else
            {
              retValue += " / PROD";
            }
          }
          else
          {
            // For example, left true and right invalid give "ENG / -".
            retValue += " / -";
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
