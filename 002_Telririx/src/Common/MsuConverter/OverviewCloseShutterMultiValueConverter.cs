/*
 * Reduces three shutter-related flags to one overview label, checked in priority order: auto
 * shutter, then ECS, then slow shutter. The first flag that is valid and on decides the text.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Common.MsuConverter
{
  public class OverviewCloseShutterMultiValueConverter : IMultiValueConverter
  {
    public object Convert( object[] values, Type targetType, object parameter, CultureInfo culture )
    {
      string retValue = "";
      if ( values.Count() >= 3 )
      {
        CnaBoolValue shtAutoValue = (CnaBoolValue)values[0];
        CnaBoolValue ecsOnOffValue = (CnaBoolValue)values[1];
        CnaBoolValue slsOnOffValue = (CnaBoolValue)values[2];

        if ( shtAutoValue.m_valid && shtAutoValue.m_value == true )
        {
          retValue = "Shutter ON";
        }
        else if ( ecsOnOffValue.m_valid && ecsOnOffValue.m_value == true )
        {
          retValue = "ECS ON";
        }
        else if ( slsOnOffValue.m_valid && slsOnOffValue.m_value == true )
        {
          retValue = "Slow Shutter ON";
        }
        else if ( shtAutoValue.m_valid || ecsOnOffValue.m_valid || slsOnOffValue.m_valid )
        {
          retValue = "-";
        }
      }

      return retValue;
    }

    public object[] ConvertBack( object value, Type[] targetTypes, object parameter, CultureInfo culture )
    {
      throw new NotImplementedException();
    }
  }
}
