/*
 * Decides whether a checkmark is visible from two bound CnaBoolValue inputs, the 720P mode flag at
 * index 0 and the item flag at index 1, plus a bool converter parameter that chooses which item
 * state counts as a match.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Common.MsuConverter
{
  public class CameraConfig720PAcquisitionCheckmarkIsVisiblePropertyMultiValueConverter : IMultiValueConverter
  {
    public object Convert( object[] values, Type targetType, object parameter, CultureInfo culture )
    {
      bool retVal = false;

      if ( values.Count() >= 2 )
      {
        CnaBoolValue mode720PValue = (CnaBoolValue)values[0];
        CnaBoolValue item30PValue = (CnaBoolValue)values[1];

        bool paramSelect = (bool)parameter;

        // The result is true only when the mode is valid and on and the item is valid and matches;
        // for example, parameter false with the item valid and off gives true.
        if ( mode720PValue.m_valid && mode720PValue.m_value && item30PValue.m_valid )
        {
          if ( paramSelect && item30PValue.m_value ||
             !paramSelect && !item30PValue.m_value )
          {
            retVal = true;
          }
        }
      }

      return retVal;
    }

    public object[] ConvertBack( object value, Type[] targetTypes, object parameter, CultureInfo culture )
    {
      throw new NotImplementedException();
    }
  }
}
