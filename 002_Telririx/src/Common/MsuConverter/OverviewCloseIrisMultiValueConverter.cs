/*
 * Produces iris overview text from an iris position short and an auto flag, without checking
 * camera power.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Data;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Common.MsuConverter
{
  public class OverviewCloseIrisMultiValueConverter : IMultiValueConverter
  {
    public object Convert( object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture )
    {
      string retValue = "";
      if ( values.Count() >= 2 )
      {
        CnaShortValue irisValue = (CnaShortValue)values[0];
        CnaBoolValue irisAutoValue = (CnaBoolValue)values[1];

        // A valid, on auto flag wins and shows "Close" whatever the iris value; with both inputs
        // invalid the result is empty.
        if ( irisAutoValue.m_valid && irisAutoValue.m_value == true )
        {
          retValue = "Close";
        }
        else if ( irisValue.m_valid )
        {
          ShortToIrisFPaintDataConverter converter = new ShortToIrisFPaintDataConverter();
  
          retValue = (string)converter.Convert( new CnaShortValue() { m_valid = true, m_value = irisValue.m_value }, null, null, null );
          // The "F" prefix is added to every converter result except an empty one and the texts
          // "---" and "CLS"; for example, "2.8" becomes "F2.8".
          if ( !string.IsNullOrEmpty(retValue) && retValue != "---" && retValue != "CLS")
          {
            retValue = "F" + retValue;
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
