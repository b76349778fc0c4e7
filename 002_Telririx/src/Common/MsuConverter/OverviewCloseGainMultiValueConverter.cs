/*
 * Builds a compact gain readout for the overview from the camera power status, a master gain byte
 * and a white gain short. Each gain is formatted by its own converter and stripped of a trailing
 * "dB". It then gets a "+" sign unless it starts with "-", and the two are joined under one shared
 * "dB" suffix. Power that is invalid or not CAMPW_ON gives an empty string.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Data;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Common.MsuConverter
{
  public class OverviewCloseGainMultiValueConverter : IMultiValueConverter
  {
    public object Convert( object[] values, Type targetType, object parameter, CultureInfo culture )
    {
      string retValue = "";
      string masterGainConverted = "";
      string whiteGainConverted = "";

      if ( values.Count() >= 3 )
      {
        CnaCameraPowerStatusValue powerValue = (CnaCameraPowerStatusValue)values[0];
        CnaByteValue masterGainValue = (CnaByteValue)values[1];
        CnaShortValue whiteGainValue = (CnaShortValue)values[2];

        if ( powerValue.m_valid && powerValue.m_value == CameraPowerStatus.CAMPW_ON )
        {
          if ( masterGainValue.m_valid )
          {
            ByteToMasterGainSelectConverter converter = new ByteToMasterGainSelectConverter();
            masterGainConverted = (string)converter.Convert( new CnaByteValue() { m_valid = true, m_value = masterGainValue.m_value }, null, null, null );
            if ( masterGainConverted.EndsWith( "dB" ) )
            {
              // The unit is removed here so it can be written once at the end of the combined
              // text.
              masterGainConverted = masterGainConverted.Remove( masterGainConverted.Length - 2 );
            }
            if ( masterGainConverted[0] != '-' )
            {
              masterGainConverted = masterGainConverted.Insert( 0, "+" );
            }
          }
          else
          {
            // An invalid master gain shows as "-", while an invalid white gain stays empty and is
            // simply left out.
            masterGainConverted = "-";
          }

          if ( whiteGainValue.m_valid )
          {
            ShortToMasterWhiteGainPaintDataConverter converter = new ShortToMasterWhiteGainPaintDataConverter();
            whiteGainConverted = (string)converter.Convert( new CnaShortValue() { m_valid = true, m_value = whiteGainValue.m_value }, null, null, null );
            if ( whiteGainConverted.EndsWith( "dB" ) )
            {
              whiteGainConverted = whiteGainConverted.Remove( whiteGainConverted.Length - 2 );
            }
            if ( whiteGainConverted[0] != '-' )
            {
              whiteGainConverted = whiteGainConverted.Insert( 0, "+" );
            }          
          }

          string splitSpace = string.Empty;
          // The space goes in only when both parts are present; for example, "+6" and "-2" give
          // "+6 -2dB", and a missing white gain gives "+6dB".
          if ( !string.IsNullOrEmpty( masterGainConverted ) && !string.IsNullOrEmpty( whiteGainConverted ) )
          {
            splitSpace = " ";
          }

          retValue = masterGainConverted + splitSpace + whiteGainConverted + "dB";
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
