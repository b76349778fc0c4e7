/*
 * Picks an optical level label's foreground brush like the four-value version, but from five bound
 * values: two levels, a diagnosis status, a per-item diagnosis array and an enable flag. The array
 * is reduced and merged with the status in the same order, DIAG_NG before DIAG_UNKNOWN before DIAG_CARE.
 * Gray is returned only when both levels are invalid or the display is disabled, black for a
 * merged DIAG_CARE, and brushForeground otherwise.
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
                DiagnosisStatus resultItems = DiagnosisStatus.DIAG_UNDEF;
                if (res.m_valid) {
                    resultItems = DiagnosisStatus.DIAG_OK;
                    // POWER_STABLE gates the rest: when it is DIAG_OK, the array yields DIAG_OK
                    // whatever the other items hold.
                    if (res.m_value[(int)CCU_DiagBoards.CCU_POWER_BOARD].m_status != DiagnosisStatus.DIAG_OK) {
                        DiagnosisStatus STS_MSU_IN = res.m_value[(int)CCU_DiagBoards.CCU_RC_BOARD].m_status;
                        DiagnosisStatus BG_MODE = res.m_value[(int)CCU_DiagBoards.CCU_OPT_BOARD].m_status;
                        // BG_MODE only counts when one of the two lowest bits of its m_detail is
                        // set; STS_MSU_IN needs no such check.
                        bool isSpace = (0 != (res.m_value[(int)CCU_DiagBoards.CCU_OPT_BOARD].m_detail & (uint)(0x01 | 0x02)));
                        // Example: STS_MSU_IN DIAG_OK, and BG_MODE DIAG_UNKNOWN with m_detail 0x01. The
                        // DIAG_NG test fails and the DIAG_UNKNOWN test matches through BG_MODE, so
                        // resultItems is DIAG_UNKNOWN. With m_detail 0x04 instead, isSpace is false and
                        // resultItems stays DIAG_OK.
                        if ((STS_MSU_IN == DiagnosisStatus.DIAG_NG) || ((BG_MODE == DiagnosisStatus.DIAG_NG) && (isSpace == true))) {
                            resultItems = DiagnosisStatus.DIAG_NG;
                        }
                        else if ((STS_MSU_IN == DiagnosisStatus.DIAG_UNKNOWN) || ((BG_MODE == DiagnosisStatus.DIAG_UNKNOWN) && (isSpace == true))) {
                            resultItems = DiagnosisStatus.DIAG_UNKNOWN;
                        }
                        else if ((STS_MSU_IN == DiagnosisStatus.DIAG_CARE) || ((BG_MODE == DiagnosisStatus.DIAG_CARE) && (isSpace == true))) {
                            resultItems = DiagnosisStatus.DIAG_CARE;
                        }
                    }
                }

                // Example: resultItems DIAG_UNKNOWN with a valid sts of DIAG_NG gives DIAG_NG. An invalid
                // sts is ignored, so resultItems alone then decides.
                DiagnosisStatus resultMulti = DiagnosisStatus.DIAG_UNDEF;
                if (((resultItems == DiagnosisStatus.DIAG_NG) || ((sts.m_valid == true) && (sts.m_value == DiagnosisStatus.DIAG_NG))) ||
                    (resultItems == DiagnosisStatus.DIAG_NG)) {
                    resultMulti = DiagnosisStatus.DIAG_NG;
                }
                else if (((resultItems == DiagnosisStatus.DIAG_UNKNOWN) || ((sts.m_valid == true) && (sts.m_value == DiagnosisStatus.DIAG_UNKNOWN))) ||
                         (resultItems == DiagnosisStatus.DIAG_UNKNOWN)) {
                    resultMulti = DiagnosisStatus.DIAG_UNKNOWN;
                }
                else if (((resultItems == DiagnosisStatus.DIAG_CARE) || ((sts.m_valid == true) && (sts.m_value == DiagnosisStatus.DIAG_CARE))) ||
                         (resultItems == DiagnosisStatus.DIAG_CARE)) {
                    resultMulti = DiagnosisStatus.DIAG_CARE;
                }
                else {
                    resultMulti = DiagnosisStatus.DIAG_OK;
                }

                // One valid level of the two is enough to avoid gray, so an invalid dtv_level with
                // a valid raw_level goes on to the diagnosis colour. The enable flag must still be
                // valid and true.
                if ((dtv_level.m_valid == false && raw_level.m_valid == false) || (enable.m_valid == false || enable.m_value == false)) {
                    return Brushes.Gray;
                }

                // Only a merged DIAG_CARE gives black; DIAG_NG, DIAG_UNKNOWN and DIAG_OK all fall to
                // brushForeground.
                if( resultMulti != DiagnosisStatus.DIAG_CARE ) {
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
