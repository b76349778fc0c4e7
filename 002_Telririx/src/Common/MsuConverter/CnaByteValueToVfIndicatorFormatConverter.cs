/*
 * Renders a CnaByteValue format code as its label for a VF indicator by searching a fixed table of
 * codes and labels. Codes the table lacks fall back to a hex form, and invalid input gives an
 * empty string.
 */
using System;
using System.Windows.Data;
using Telririx.Common.CnaClassLibrary;
using System.Globalization;

namespace Telririx.Common.MsuConverter
{
  [ValueConversion( typeof( CnaByteValue ), typeof( string ) )]
  public class CnaByteValueToVfIndicatorFormatConverter : IValueConverter
  {
    /// <summary>
    /// The search takes the first entry whose code matches, so a duplicate code would never show
    /// its later label.
    /// </summary>
    public static StepData[] m_steps = 
    {
      new StepData { m_value = 0, m_label = "59.94I" },
      new StepData { m_value = 1, m_label = "60I" },
      new StepData { m_value = 2, m_label = "30P" },
      new StepData { m_value = 3, m_label = "29.97P" },
      new StepData { m_value = 4, m_label = "50I" },
      new StepData { m_value = 5, m_label = "25P" },
      new StepData { m_value = 6, m_label = "24P" },
      new StepData { m_value = 7, m_label = "23.98P" },
      new StepData { m_value = 8, m_label = "120I" },
      new StepData { m_value = 9, m_label = "119.88I" },
      new StepData { m_value = 10, m_label = "60P" },
      new StepData { m_value = 11, m_label = "59.94P" },
      new StepData { m_value = 12, m_label = "50P" },
      new StepData { m_value = 13, m_label = "V120I" },
      new StepData { m_value = 14, m_label = "V119.88I" },
      new StepData { m_value = 15, m_label = "V60P" },
      new StepData { m_value = 16, m_label = "V59.94P" },
      new StepData { m_value = 17, m_label = "V30P" },
      new StepData { m_value = 18, m_label = "V29.97P" }
    };

    public object Convert( object value, Type targetType, object parameter, CultureInfo culture )
    {
      CnaByteValue cnaValue = (CnaByteValue)value;
      string strValue = "";

      if ( cnaValue.m_valid )
      {
        foreach ( StepData step in m_steps )
        {
          if ( step.m_value == cnaValue.m_value )
          {
            strValue = step.m_label;
            break;
          }
        }

        // An empty string here means no table entry matched, because every label in the table is
        // non-empty.
        if ( string.IsNullOrEmpty(strValue) )
        {
          // Unknown codes show as lowercase two-digit hex; for example, code 31 gives "0x1f".
          strValue = "0x" + cnaValue.m_value.ToString("x2");
        }
      }

      return strValue;
    }

    public object ConvertBack( object value, Type targetType, object parameter, System.Globalization.CultureInfo culture )
    {
      throw new NotImplementedException();
    }
  }
}
