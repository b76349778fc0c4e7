/*
 * Turns a CnaBoolValue into overview text, spelling out only the state named by an optional bool
 * parameter.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Common.MsuConverter
{
  [ValueConversion( typeof( CnaBoolValue ), typeof( System.Windows.Style ) )]
  public class CnaBoolValueToOverviewCloseStirngConverter : IValueConverter
  {
    public object Convert( object value, Type targetType, object parameter, System.Globalization.CultureInfo culture )
    {
      CnaBoolValue cnaBoolValue = (CnaBoolValue)value;
      // A null parameter counts as true, so by default only the on state is spelled out.
      bool triggerValue = parameter == null ? true : (bool)parameter;
      string retString = String.Empty;

      // Invalid input yields an empty string. With parameter true, on gives "ON" and off gives
      // "-"; with parameter false, off gives "OFF" and on gives "-".
      if ( cnaBoolValue.m_valid )
      {
        if ( triggerValue && cnaBoolValue.m_value )
        {
          retString = "ON";
        }
        else if ( !triggerValue && !cnaBoolValue.m_value )
        {
          retString = "OFF";
        }
        else
        {
          retString = "-";
        }
      }

      return retString;
    }

    public object ConvertBack( object value, Type targetType, object parameter, System.Globalization.CultureInfo culture )
    {
      throw new NotImplementedException();
    }
  }
}
