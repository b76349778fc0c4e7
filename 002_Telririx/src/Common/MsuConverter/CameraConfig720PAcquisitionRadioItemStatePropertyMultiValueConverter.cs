/*
 * Gives a three-state radio item value from the 720P mode flag at index 0 and the item flag at
 * index 1, with a bool parameter naming the item state that counts as selected.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Common.MsuConverter
{
  public class CameraConfig720PAcquisitionRadioItemStatePropertyMultiValueConverter : IMultiValueConverter
  {
    public object Convert( object[] values, Type targetType, object parameter, CultureInfo culture )
    {
      // The result stays null when fewer than two values arrive, when the mode is invalid or off,
      // or when the item is invalid, which leaves the radio item indeterminate; otherwise it is
      // true on a match and false on a mismatch.
      bool? retVal = null;
      
      if ( values.Count() >= 2 )
      {
        CnaBoolValue mode720PValue = (CnaBoolValue)values[0];
        CnaBoolValue item30PVaue = (CnaBoolValue)values[1];

        bool paramSel = (bool)parameter;
          
        if ( mode720PValue.m_valid && mode720PValue.m_value && item30PVaue.m_valid )
        {
          if ( paramSel && item30PVaue.m_value ||
               !paramSel && !item30PVaue.m_value )
          {
            retVal = true;
          }
          else
          {
            retVal = false;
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
