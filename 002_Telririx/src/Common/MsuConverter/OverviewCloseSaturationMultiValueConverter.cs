/*
 * Picks which saturation flag to report from three CnaBoolValue inputs, showing "ON" when the
 * chosen flag is on and "-" when it is off.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Common.MsuConverter
{
  public class OverviewCloseSaturationMultiValueConverter : IMultiValueConverter
  {
    public object Convert( object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture )
    {
      string retString = "";

      if ( values.Count() >= 3 )
      {
        CnaBoolValue digaboValue = (CnaBoolValue)values[0];
        CnaBoolValue satValue = (CnaBoolValue)values[1];
        CnaBoolValue gmatValue = (CnaBoolValue)values[2];

        // When the flag at index 0 is valid and on, only the flag at index 2 is reported and index
        // 1 is ignored, giving an empty string if index 2 is invalid; otherwise index 1 is
        // reported.
        if ( digaboValue.m_valid && digaboValue.m_value )
        {
          if ( gmatValue.m_valid )
          {
            retString = gmatValue.m_value ? "ON" : "-";
          }
        }
        else if ( satValue.m_valid )
        {
          retString = satValue.m_value ? "ON" : "-";
        }
      }

      return retString;
    }

    public object[] ConvertBack( object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture )
    {
      throw new NotImplementedException();
    }
  }
}
