/*
 * Builds optical filter overview text from camera power, an ND filter byte and a CC filter byte,
 * each named by its own converter, only while power is valid and CAMPW_ON.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using Telririx.Common.CnaClassLibrary;
using System.Windows.Data;

namespace Telririx.Common.MsuConverter
{
  public class OverviewCloseOpticalFilterMultiValueConverter : IMultiValueConverter
  {
    public object Convert( object[] values, Type targetType, object parameter, CultureInfo culture )
    {
      string retValue = "";
      if ( values.Count() >= 3 )
      {
        CnaCameraPowerStatusValue powerValue = (CnaCameraPowerStatusValue)values[0];
        CnaByteValue ndValue = (CnaByteValue)values[1];
        CnaByteValue ccValue = (CnaByteValue)values[2];

        if ( powerValue.m_valid && powerValue.m_value == CameraPowerStatus.CAMPW_ON )
        {
          if ( ndValue.m_valid )
          {
            ByteToNdFilterConverter converter = new ByteToNdFilterConverter();
            // The ND text comes first, and an invalid ND byte shows as "-".
            retValue = (string)converter.Convert( new CnaByteValue() { m_valid = true, m_value = ndValue.m_value }, null, null, null );
          }
          else
          {
            retValue = "-";
          }

          if ( ccValue.m_valid )
          {
            ByteToCcFilterConverter converter = new ByteToCcFilterConverter();
            // The CC text is appended with no separator, so the spacing between the two parts
            // depends wholly on the converters' text; both inputs invalid give "--".
            retValue += (string)converter.Convert( new CnaByteValue() { m_valid = true, m_value = ccValue.m_value }, null, null, null );
          }
          else
          {
            retValue += "-";
          }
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
