/*
 * Builds gamma overview text from a gamma setting byte and four candidate detail bytes.
 * CnaByteValueToGammaTableTypeConverter names the setting, then the one detail byte that belongs
 * to that table type is appended in decimal after a space. An invalid setting, or fewer than five
 * values, gives an empty string.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Data;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Common.MsuConverter
{
  public class OverviewCloseGammaTableMultiValueConverter : IMultiValueConverter
  {
    public object Convert( object[] values, Type targetType, object parameter, CultureInfo culture )
    {
      string retString = "";

      if ( values.Count() >= 5 )
      {
        CnaByteValue gmmSettingValue = (CnaByteValue)values[0];
        CnaByteValue gmmStep1StretchValue = (CnaByteValue)values[1];
        CnaByteValue gmmStep2StretchValue = (CnaByteValue)values[2];
        CnaByteValue gmmStep3StrechValue = (CnaByteValue)values[3];
        CnaByteValue gmmUserGammaValue = (CnaByteValue)values[4];

        if ( gmmSettingValue.m_valid )
        {
          CnaByteValueToGammaTableTypeConverter converter = new CnaByteValueToGammaTableTypeConverter();
          retString = (string)converter.Convert( new CnaByteValue() { m_valid = true, m_value = gmmSettingValue.m_value }, null, null, null );
          // The detail index does not follow the case order: STD_LUT reads index 1, ADV_LUT index
          // 2, AUTO_LUT index 3 and USER_LUT index 4. Any other setting, or an invalid detail
          // byte, leaves just the table name.
          switch ( gmmSettingValue.m_value )
          {
            case ( byte )GmmValueEnum.STD_LUT:
              if ( gmmStep1StretchValue.m_valid )
              {
                // For example, a STD_LUT setting with index 1 holding 3 appends " 3" to the
                // converted name.
                retString += " " + gmmStep1StretchValue.m_value.ToString( "d" );
              }
              break;
            case ( byte )GmmValueEnum.AUTO_LUT:
              if ( gmmStep3StrechValue.m_valid )
              {
                retString += " " + gmmStep3StrechValue.m_value.ToString( "d" );
              }
              break;
            case ( byte )GmmValueEnum.ADV_LUT:
              if ( gmmStep2StretchValue.m_valid )
              {
                retString += " " + gmmStep2StretchValue.m_value.ToString( "d" );
              }
              break;
            case ( byte )GmmValueEnum.USER_LUT:
              if ( gmmUserGammaValue.m_valid )
              {
                retString += " " + gmmUserGammaValue.m_value.ToString( "d" );
              }
              break;
            default:
              break;
          }
        }
      }

      return retString;
    }

    public object[] ConvertBack( object value, Type[] targetTypes, object parameter, CultureInfo culture )
    {
      throw new NotImplementedException();
    }
  }
}
