/*
 * Chooses a border brush from two CnaDiagnosisStatusArrayValue inputs by scanning every status in
 * each valid array and folding them into alert and warning flags. Red wins over yellow. The result
 * is null when neither flag is set or fewer than two values arrive, and an invalid array adds
 * nothing.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using Telririx.Common.CnaClassLibrary;
using System.Windows.Media;

namespace Telririx.Common.MsuConverter
{
  public class DiagnosisCamNoBorderBrushMultiValueConverter : IMultiValueConverter
  {
    public object Convert( object[] values, Type targetType, object parameter, CultureInfo culture )
    {
      Brush ret = null;
      
      if ( values.Count() >= 2 )
      {
        CnaDiagnosisStatusArrayValue diaValue = (CnaDiagnosisStatusArrayValue)values[0];
        CnaDiagnosisStatusArrayValue cptValue = (CnaDiagnosisStatusArrayValue)values[1];

        bool alert = false;
        bool warning = false;

        if ( diaValue.m_valid )
        {
          // The loop does not stop at the first hit, so a later DIAG_NG still raises the alert
          // after a warning has been seen. Statuses other than the three listed are ignored.
          foreach ( DiagnosisStatusValue stat in diaValue.m_value )
          {
            switch ( stat.m_status )
            {
              case DiagnosisStatus.DIAG_NG:
              case DiagnosisStatus.DIAG_REQ:
                alert = true;
                break;
              case DiagnosisStatus.DIAG_WARNING:
                warning = true;
                break;
            }
          }
        }

        if ( cptValue.m_valid )
        {
          // This array is scanned the same way as the first, so a problem in either one colours
          // the border.
          foreach ( DiagnosisStatusValue stat in cptValue.m_value )
          {
            switch ( stat.m_status )
            {
              case DiagnosisStatus.DIAG_NG:
              case DiagnosisStatus.DIAG_REQ:
                alert = true;
                break;
              case DiagnosisStatus.DIAG_WARNING:
                warning = true;
                break;
            }
          }
        }

        if ( alert )
        {
          ret = Brushes.Red;
        }
        else if ( warning )
        {
          ret = Brushes.Yellow;
        }
      }

      return ret;
    }

    public object[] ConvertBack( object value, Type[] targetTypes, object parameter, CultureInfo culture )
    {
      throw new NotImplementedException();
    }
  }
}
