/*
 * Picks an optical level label's foreground brush like the four-value version, but from five bound
 * values: two levels, a diagnosis status, a per-item diagnosis array and an enable flag. The array
 * is reduced and merged with the status in the same order, ERROR before POW_OFF before BELOW_NORM.
 * Gray is returned only when both levels are invalid or the display is disabled, black for a
 * merged BELOW_NORM, and brushForeground otherwise.
 */
namespace Telririx.Common.MsuConverter {

    using System;
    using System.Linq;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Media;

    using Telririx.Common.CnaClassLibrary;
    using Telririx.Msupc1;

    /// <summary>
    /// 可視光の表示データの前景色を返す
    /// </summary>

    public class BpuOpticalLevelToLabelFgBrushMultiValueConverter : IMultiValueConverter {

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            // With fewer than five values, every cast is skipped and brushForeground is returned
            // at the end.
            if (values.Count() >= 5) {
                CnaShortValue dtv_level = (CnaShortValue)values[0];
                CnaShortValue raw_level = (CnaShortValue)values[1];
                CnaDiagnosisStatusValue sts = (CnaDiagnosisStatusValue)values[2];
                CnaDiagnosisStatusArrayValue res = (CnaDiagnosisStatusArrayValue)values[3];

                CnaBoolValue enable = (CnaBoolValue)values[4];

                // 電源断＞正常以下＞異常
                DiagnosisStatus resultItems = (DiagnosisStatus)(-1);
                if (res.m_valid) {
                    resultItems = DiagnosisStatus.NORMAL;
                    // POWER_STABLE gates the rest: when it is NORMAL, the array yields NORMAL
                    // whatever the other items hold.
                    if (res.m_value[(int)DiagnosisItemsType.POWER_STABLE].m_status != DiagnosisStatus.NORMAL) {
                        DiagnosisStatus STS_MSU_IN = res.m_value[(int)DiagnosisItemsType.STS_MSU_IN].m_status;
                        DiagnosisStatus BG_MODE = res.m_value[(int)DiagnosisItemsType.BG_MODE].m_status;
                        // BG_MODE only counts when one of the two lowest bits of its m_detail is
                        // set; STS_MSU_IN needs no such check.
                        bool isSpace = (0 != (res.m_value[(int)DiagnosisItemsType.BG_MODE].m_detail & (uint)(0x01 | 0x02)));
                        // Example: STS_MSU_IN NORMAL, and BG_MODE POW_OFF with m_detail 0x01. The
                        // ERROR test fails and the POW_OFF test matches through BG_MODE, so
                        // resultItems is POW_OFF. With m_detail 0x04 instead, isSpace is false and
                        // resultItems stays NORMAL.
                        if ((STS_MSU_IN == DiagnosisStatus.ERROR) || ((BG_MODE == DiagnosisStatus.ERROR) && (isSpace == true))) {
                            resultItems = DiagnosisStatus.ERROR;
                        }
                        else if ((STS_MSU_IN == DiagnosisStatus.POW_OFF) || ((BG_MODE == DiagnosisStatus.POW_OFF) && (isSpace == true))) {
                            resultItems = DiagnosisStatus.POW_OFF;
                        }
                        else if ((STS_MSU_IN == DiagnosisStatus.BELOW_NORM) || ((BG_MODE == DiagnosisStatus.BELOW_NORM) && (isSpace == true))) {
                            resultItems = DiagnosisStatus.BELOW_NORM;
                        }
                    }
                }

                // Example: resultItems POW_OFF with a valid sts of ERROR gives ERROR. An invalid
                // sts is ignored, so resultItems alone then decides.
                DiagnosisStatus resultMulti = (DiagnosisStatus)(-1);
                if (((resultItems == DiagnosisStatus.ERROR) || ((sts.m_valid == true) && (sts.m_value == DiagnosisStatus.ERROR))) ||
                    (resultItems == DiagnosisStatus.ERROR)) {
                    resultMulti = DiagnosisStatus.ERROR;
                }
                else if (((resultItems == DiagnosisStatus.POW_OFF) || ((sts.m_valid == true) && (sts.m_value == DiagnosisStatus.POW_OFF))) ||
                         (resultItems == DiagnosisStatus.POW_OFF)) {
                    resultMulti = DiagnosisStatus.POW_OFF;
                }
                else if (((resultItems == DiagnosisStatus.BELOW_NORM) || ((sts.m_valid == true) && (sts.m_value == DiagnosisStatus.BELOW_NORM))) ||
                         (resultItems == DiagnosisStatus.BELOW_NORM)) {
                    resultMulti = DiagnosisStatus.BELOW_NORM;
                }
                else {
                    resultMulti = DiagnosisStatus.NORMAL;
                }

                // One valid level of the two is enough to avoid gray, so an invalid dtv_level with
                // a valid raw_level goes on to the diagnosis colour. The enable flag must still be
                // valid and true.
                if ((dtv_level.m_valid == false && raw_level.m_valid == false) || (enable.m_valid == false || enable.m_value == false)) {
                    return Brushes.Gray;
                }

                // Only a merged BELOW_NORM gives black; ERROR, POW_OFF and NORMAL all fall to
                // brushForeground.
                if( resultMulti != DiagnosisStatus.BELOW_NORM ) {
                    return (Brush)Application.Current.FindResource( "brushForeground" );
                } else {
                    return (Brush)Brushes.Black;
                }
            }
            return (Brush)Application.Current.FindResource( "brushForeground" );
        }

        // 値変換メソッド（モデルへの変換）
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) {
            // One-way only; a write-back binding throws NotImplementedException.
            throw new NotImplementedException();
        }
    }
}
