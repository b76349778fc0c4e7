/*
 * Picks the foreground brush of an optical level label from four bound values: a level, a
 * diagnosis status, a per-item diagnosis array and an enable flag. It first folds the array into
 * one status, then merges that with the single status by priority: ERROR, then POW_OFF, then
 * BELOW_NORM, and otherwise NORMAL. An invalid level or a disabled display gives gray, a merged
 * BELOW_NORM gives black, and anything else gives brushForeground, as does a list of fewer than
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
                DiagnosisStatus resultItems = (DiagnosisStatus)(-1);
                // When the array is invalid, resultItems keeps the -1 set above instead of
                // becoming NORMAL.
                if (res.m_valid) {
                    resultItems = DiagnosisStatus.NORMAL;
                    // The array is indexed by DiagnosisItemsType cast to int, so it must be long
                    // enough for every item read. The other items are only examined when
                    // POWER_STABLE is not NORMAL; otherwise the array result stays NORMAL whatever
                    // STS_MSU_IN and BG_MODE hold.
                    if (res.m_value[(int)DiagnosisItemsType.POWER_STABLE].m_status != DiagnosisStatus.NORMAL) {
                        DiagnosisStatus STS_MSU_IN = res.m_value[(int)DiagnosisItemsType.STS_MSU_IN].m_status;
                        DiagnosisStatus BG_MODE = res.m_value[(int)DiagnosisItemsType.BG_MODE].m_status;
                        // isSpace is true when either of the two lowest bits of BG_MODE's m_detail
                        // is set. BG_MODE only counts toward the result in that case, while
                        // STS_MSU_IN always counts.
                        bool isSpace = (0 != (res.m_value[(int)DiagnosisItemsType.BG_MODE].m_detail & (uint)(0x01 | 0x02)));
                        // Example: STS_MSU_IN BELOW_NORM, and BG_MODE ERROR with m_detail 0x02.
                        // isSpace is true, so this first test matches and resultItems is ERROR
                        // even though STS_MSU_IN alone is milder. If no test matches, resultItems
                        // stays NORMAL.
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

                // The merged status takes the most severe of resultItems and sts, and sts counts
                // only when its m_valid is true. Example: resultItems NORMAL with a valid sts of
                // BELOW_NORM gives BELOW_NORM.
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

                // This check runs after the merge but overrides it: an invalid level, or an enable
                // flag that is invalid or false, always gives gray whatever the diagnosis says.
                if( level.m_valid == false || enable.m_valid == false || enable.m_value == false ) {
                    return Brushes.Gray;
                }

                // Only BELOW_NORM changes the colour here; ERROR, POW_OFF and NORMAL all share
                // brushForeground.
                if( resultMulti != DiagnosisStatus.BELOW_NORM ) {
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
