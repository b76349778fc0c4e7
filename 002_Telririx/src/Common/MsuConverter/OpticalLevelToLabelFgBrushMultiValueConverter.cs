/*
 * Picks the foreground brush of an optical level label from four bound values: a level, a
 * diagnosis status, a per-item diagnosis array and an enable flag. It first folds the array into
 * one status, then merges that with the single status by priority: DIAG_NG, then DIAG_UNKNOWN, then
 * DIAG_CARE, and otherwise DIAG_OK. An invalid level or a disabled display gives gray, a merged
 * DIAG_CARE gives black, and anything else gives brushForeground, as does a list of fewer than
 * four values.
 */
namespace Telririx.Common.MsuConverter {

    using System;
    using System.Linq;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Media;
    using Telririx.Msupc1;
    using Telririx.Common.CnaClassLibrary;

    /// <summary>
    /// 可視光の表示データの前景色を返す
    /// </summary>
    public class OpticalLevelToLabelFgBrushMultiValueConverter : IMultiValueConverter {

        public object Convert( object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture ) {
            if( values.Count() >= 4 ) {
                CnaShortValue level = (CnaShortValue)values[0];
                CnaDiagnosisStatusValue sts  = (CnaDiagnosisStatusValue)values[1];
                CnaDiagnosisStatusArrayValue res = (CnaDiagnosisStatusArrayValue)values[2];
                CnaBoolValue enable = (CnaBoolValue)values[3];


                // 電源断＞正常以下＞異常
                DiagnosisStatus resultItems = DiagnosisStatus.DIAG_UNDEF;
                // When the array is invalid, resultItems keeps the -1 set above instead of
                // becoming DIAG_OK.
                if (res.m_valid) {
                    resultItems = DiagnosisStatus.DIAG_OK;
                    // The array is indexed by CCU_DiagBoards cast to int, so it must be long
                    // enough for every item read. The other items are only examined when
                    // POWER_STABLE is not DIAG_OK; otherwise the array result stays DIAG_OK whatever
                    // STS_MSU_IN and BG_MODE hold.
                    if (res.m_value[(int)CCU_DiagBoards.CCU_POWER_BOARD].m_status != DiagnosisStatus.DIAG_OK) {
                        DiagnosisStatus STS_MSU_IN = res.m_value[(int)CCU_DiagBoards.CCU_RC_BOARD].m_status;
                        DiagnosisStatus BG_MODE = res.m_value[(int)CCU_DiagBoards.CCU_OPT_BOARD].m_status;
                        // isSpace is true when either of the two lowest bits of BG_MODE's m_detail
                        // is set. BG_MODE only counts toward the result in that case, while
                        // STS_MSU_IN always counts.
                        bool isSpace = (0 != (res.m_value[(int)CCU_DiagBoards.CCU_OPT_BOARD].m_detail & (uint)(0x01 | 0x02)));
                        // Example: STS_MSU_IN DIAG_CARE, and BG_MODE DIAG_NG with m_detail 0x02.
                        // isSpace is true, so this first test matches and resultItems is DIAG_NG
                        // even though STS_MSU_IN alone is milder. If no test matches, resultItems
                        // stays DIAG_OK.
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

                // The merged status takes the most severe of resultItems and sts, and sts counts
                // only when its m_valid is true. Example: resultItems DIAG_OK with a valid sts of
                // DIAG_CARE gives DIAG_CARE.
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

                // This check runs after the merge but overrides it: an invalid level, or an enable
                // flag that is invalid or false, always gives gray whatever the diagnosis says.
                if( level.m_valid == false || enable.m_valid == false || enable.m_value == false ) {
                    return Brushes.Gray;
                }

                // Only DIAG_CARE changes the colour here; DIAG_NG, DIAG_UNKNOWN and DIAG_OK all share
                // brushForeground.
                if( resultMulti != DiagnosisStatus.DIAG_CARE ) {
                    return (Brush)Application.Current.FindResource( "brushForeground" );
                } else {
                    return (Brush)Brushes.Black;
                }

            }
            // This line is reached only when fewer than four values are bound.
            return (Brush)Application.Current.FindResource( "brushForeground" );
        }

        /// <summary>値変換メソッド</summary>
        /// <remarks>モデルにデータを渡す</remarks>
        public object[] ConvertBack( object value, Type[] targetTypes, object parameter, CultureInfo culture ) {
            // One-way only; a write-back binding throws NotImplementedException.
            throw new NotImplementedException();
        }
    }
}
