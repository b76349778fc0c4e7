/*
 * Supplies WPF binding converters that turn device status values into what the UI shows. Inputs
 * include connection flags, camera power, diagnosis, auto-setup, file-transfer and format values;
 * outputs include an AutoStatus record, a DiagnosisStatus, error text, enable flags, brushes,
 * styles, a ShutterFormat and a label string. Each converter reads its inputs by fixed position in
 * the values array, so the order of bindings in the MultiBinding must match the indices the code
 * casts. Most trust a Cna wrapper's m_value only after checking its m_valid flag. Every
 * ConvertBack throws NotImplementedException, so these bindings must be one-way.
 */
using System;
using System.Linq;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows;
using Telririx.Common.CnaClassLibrary;
using System.Globalization;

namespace Telririx.Common.MsuConverter
{
    /// <summary>
    /// Turns a connection flag at values[0] and a run of CnaAutoSetupStatusValue entries at
    /// values[1] onward into one AutoStatus that names the finished auto-setup item.
    /// </summary>
    public class MultiIndicatorMultiValueConverter : IMultiValueConverter
    {
        /// <summary>
        /// Entry k labels the status bound at values[k+1]. With nine entries, at most nine status
        /// bindings may follow the connection flag, or label_str[i - 1] indexes past the end.
        /// </summary>
        public static string[] label_str = new string[]
                                           {
                                               "ABB",
                                               "AWB",
                                               "Hue1",
                                               "Hue2",
                                               "Hue3",
                                               "Lvl",
                                               "AWS",
                                               "ABS",
                                               "Ref"
                                           };

        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Starts as not valid, with an empty label and AUTO_STATUS_REQUEST, so when no item
            // has finished the indicator reports nothing resolved while still carrying the
            // connection flag.
            AutoStatus status = new AutoStatus()
            {
                m_connect = (bool)values[0],
                m_valid = false,
                m_label = "",
                m_stat = AutoSetupStatus.AUTO_STATUS_REQUEST
            };

            // Later entries overwrite earlier ones, so the last OK or NG in binding order wins.
            // Example: values[2] AUTO_OK and values[6] AUTO_NG give label_str[5] "Lvl" with
            // AUTO_NG.
            for (int i = 1; i < values.Count(); i++)
            {
                CnaAutoSetupStatusValue temp = (CnaAutoSetupStatusValue)values[i];

                // Invalid entries are skipped entirely, so they neither set a label nor clear one
                // set earlier.
                if (temp.m_valid == false) continue;

                switch (temp.m_value)
                {
                    // Pending, reset and break states leave the current result untouched, so an
                    // item in progress does not hide another item's finished result.
                    case AutoSetupStatus.AUTO_STATUS_REQUEST:
                    case AutoSetupStatus.AUTO_RESET_STATUS:
                    case AutoSetupStatus.AUTO_BREAK:
                        break;

                    // Only a finished result, OK or NG, marks the status valid and records which
                    // item produced it.
                    case AutoSetupStatus.AUTO_NG:
                    case AutoSetupStatus.AUTO_OK:
                        status.m_valid = true;
                        status.m_label = label_str[i - 1];
                        status.m_stat = temp.m_value;
                        break;

                    default:
                        break;
                }
            }

            return status;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }

    /// <summary>
    /// Merges a connection flag (values[0]), a per-board diagnosis array (values[1]) and an option
    /// diagnosis (values[2]) into one DiagnosisStatus, ranking NG above UNKNOWN above REQ above OK.
    /// </summary>
    public class DiagnosisStatusMultiValueConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            DiagnosisStatus status = DiagnosisStatus.DIAG_UNDEF;

            // With fewer than three bindings the result stays DIAG_UNDEF, and none of the casts
            // below run.
            if (values.Count() < 3) return status;

            bool connected = (bool)values[0];
            CnaDiagnosisStatusArrayValue diagstat = (CnaDiagnosisStatusArrayValue)values[1];
            CnaDiagnosisStatusValue diagopt = (CnaDiagnosisStatusValue)values[2];

            // Stays DIAG_UNDEF when the array is not valid, which later lets only the option value
            // decide NG, UNKNOWN or REQ.
            DiagnosisStatus diagCamera = DiagnosisStatus.DIAG_UNDEF;

            if (diagstat.m_valid == true)
            {
                // A DIAG_OK all-board entry makes the camera OK without looking at any single
                // board.
                diagCamera = DiagnosisStatus.DIAG_OK;
                if (diagstat.m_value[(int)CCU_DiagBoards.CCU_ALL_BOARD].m_status != DiagnosisStatus.DIAG_OK)
                {
                    DiagnosisStatus osd = diagstat.m_value[(int)CCU_DiagBoards.CCU_OPT_BOARD].m_status;
                    DiagnosisStatus multi = diagstat.m_value[(int)CCU_DiagBoards.CCU_OPT_BOARD].m_status;
                    // True when the detail bits include cable open or cable short; the multi
                    // conditions below count only when this is set.
                    bool multi_ng_detail =
                        (diagstat.m_value[(int)CCU_DiagBoards.CCU_OPT_BOARD].m_detail & (int)DiagCableError.DIAGCABLE_OPEN) != 0 ||
                         (diagstat.m_value[(int)CCU_DiagBoards.CCU_OPT_BOARD].m_detail & (int)DiagCableError.DIAGCABLE_SHORT) != 0;

                    // && binds tighter than ||, so each test reads osd == X || (multi == X &&
                    // multi_ng_detail). If no branch matches, diagCamera keeps the DIAG_OK set
                    // above.
                    if (osd == DiagnosisStatus.DIAG_NG ||
                        multi == DiagnosisStatus.DIAG_NG && multi_ng_detail == true)
                    {
                        diagCamera = DiagnosisStatus.DIAG_NG;
                    }
                    else if (osd == DiagnosisStatus.DIAG_UNKNOWN ||
                        multi == DiagnosisStatus.DIAG_UNKNOWN && multi_ng_detail == true)
                    {
                        diagCamera = DiagnosisStatus.DIAG_UNKNOWN;
                    }
                    else if (osd == DiagnosisStatus.DIAG_REQ ||
                        multi == DiagnosisStatus.DIAG_REQ && multi_ng_detail == true)
                    {
                        diagCamera = DiagnosisStatus.DIAG_REQ;
                    }
                }
            }

            // When disconnected, nothing below runs and the result stays DIAG_UNDEF whatever the
            // diagnosis values hold.
            if (connected == true)
            {
                if (diagCamera == DiagnosisStatus.DIAG_NG || (diagopt.m_valid && diagopt.m_value == DiagnosisStatus.DIAG_NG))
                {
                    status = DiagnosisStatus.DIAG_NG;
                }
                else if (diagCamera == DiagnosisStatus.DIAG_UNKNOWN || (diagopt.m_valid && diagopt.m_value == DiagnosisStatus.DIAG_UNKNOWN))
                {
                    status = DiagnosisStatus.DIAG_UNKNOWN;
                }
                else if (diagCamera == DiagnosisStatus.DIAG_REQ || (diagopt.m_valid && diagopt.m_value == DiagnosisStatus.DIAG_REQ))
                {
                    status = DiagnosisStatus.DIAG_REQ;
                }
                else if (diagCamera == DiagnosisStatus.DIAG_OK && diagopt.m_valid && diagopt.m_value == DiagnosisStatus.DIAG_OK)
                {
                    status = DiagnosisStatus.DIAG_OK;
                }
                else
                {
                    status = DiagnosisStatus.DIAG_UNDEF;
                }
            }

            return status;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }

    /// <summary>
    /// Produces the cable error text for the optical board, or an empty string when there is no
    /// such error.
    /// </summary>
    [ValueConversion(typeof(DiagnosisStatus), typeof(String))]
    public class OpticalLevelCableErrorConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            CnaDiagnosisStatusArrayValue diagstat = (CnaDiagnosisStatusArrayValue)value;

            String errtext = string.Empty;
            // Text appears only when the all-board entry is not OK and the optical board entry is
            // NG; every other case returns string.Empty.
            if (diagstat.m_valid == true)
            {
                if (diagstat.m_value[(int)CCU_DiagBoards.CCU_ALL_BOARD].m_status != DiagnosisStatus.DIAG_OK &&
                    diagstat.m_value[(int)CCU_DiagBoards.CCU_OPT_BOARD].m_status == DiagnosisStatus.DIAG_NG)
                {
                    // Open is tested before short, so when both detail bits are set the text is
                    // "Cable Open".
                    if ((diagstat.m_value[(int)CCU_DiagBoards.CCU_OPT_BOARD].m_detail & (int)DiagCableError.DIAGCABLE_OPEN) != 0)
                    {
                        errtext = "Cable Open";
                    }
                    else if ((diagstat.m_value[(int)CCU_DiagBoards.CCU_OPT_BOARD].m_detail & (int)DiagCableError.DIAGCABLE_SHORT) != 0)
                    {
                        errtext = "Cable Short";
                    }
                }
            }

            return errtext;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }

    /// <summary>
    /// Enables the control when an iris flag is set and a register value is valid. It reads
    /// connection (values[0]), camera power ([1]), two iris flags ([2], [3]), an auto flag ([4])
    /// and two alternative register values ([5], [6]).
    /// </summary>
    public class SaturationEnableMultiValueConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            bool enabled = false;

            // With fewer than seven bindings the result is false.
            if (values.Count() >= 7)
            {
                bool connected = (bool)values[0];
                CnaCameraPowerStatusValue campw = (CnaCameraPowerStatusValue)values[1];
                bool iris1 = (bool)values[2];
                bool iris2 = (bool)values[3];
                CnaBoolValue is_auto = (CnaBoolValue)values[4];

                bool usereg_valid = false;
                if (connected == true)
                {
                    // With camera power on and the auto flag valid and true, validity comes from
                    // values[6]; in every other connected case it comes from values[5].
                    if (campw.m_valid == true && campw.m_value == CameraPowerStatus.CAMPW_ON && is_auto.m_valid == true && is_auto.m_value == true)
                    {
                        // APR680+ 対応 
                        if (values[6].GetType() == typeof(CnaShortValue))
                        {
                            usereg_valid = ((CnaShortValue)values[6]).m_valid;
                        }
                        else if (values[6].GetType() == typeof(CnaBoolValue))
                        {
                            usereg_valid = ((CnaBoolValue)values[6]).m_valid;
                        }
                    }
                    else
                    {
                        // APR680+ 対応 
                        if (values[5].GetType() == typeof(CnaShortValue))
                        {
                            usereg_valid = ((CnaShortValue)values[5]).m_valid;
                        }
                        else if (values[5].GetType() == typeof(CnaBoolValue))
                        {
                            usereg_valid = ((CnaBoolValue)values[5]).m_valid;
                        }
                    }
                }

                // When disconnected, usereg_valid stays false, so the result is false even with an
                // iris flag set.
                enabled = (iris1 || iris2) && usereg_valid;

            }

            return enabled;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }

    /// <summary>
    /// ANDs together the conditions that a CheckType bit mask selects. It reads connection at
    /// values[0], camera power at [1], two panel flags at [2] and [3], an iris flag at [4] and a
    /// value of varying type at [5].
    /// </summary>
    public class EnableMultiValueConverter : IMultiValueConverter
    {
        /// <summary>
        /// Bits combine; for example 1|2|16 = 19 requires a connection, camera power on and a valid
        /// value at values[5].
        /// </summary>
        public enum CheckType : int
        {
            CHECK_NONE = 0,
            CHECK_CONNECT = 1,
            CHECK_CAMPW = 2,
            CHECK_PANELACTIVE = 4,
            CHECK_IRISMBACTIVE = 8,
            CHECK_VALID = 16,
        }

        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            bool connected = false;
            bool campw = false;
            bool paneldet = false;
            bool irismb = false;
            bool isvalid = false;

            // Without a parameter only the panel check and the value check apply.
            if (parameter == null)
            {
                connected = false;
                campw = false;
                paneldet = true;
                irismb = false;
                isvalid = true;
            }
            else
            {
                // Unboxing needs the parameter to be a boxed byte; a boxed int or a boxed
                // CheckType throws InvalidCastException here.
                CheckType type = (CheckType)(byte)parameter;

                connected = (type & CheckType.CHECK_CONNECT) != 0;
                campw = (type & CheckType.CHECK_CAMPW) != 0;
                paneldet = (type & CheckType.CHECK_PANELACTIVE) != 0;
                irismb = (type & CheckType.CHECK_IRISMBACTIVE) != 0;
                isvalid = (type & CheckType.CHECK_VALID) != 0;
            }

            bool campw_chk_result = false;
            if (campw == true)
            {
                CnaCameraPowerStatusValue val1 = (CnaCameraPowerStatusValue)values[1];
                campw_chk_result = (val1.m_valid == true && val1.m_value == CameraPowerStatus.CAMPW_ON);
            }

            bool valid_chk_result = false;
            if (isvalid == true)
            {
                // With fewer than six bindings the value check is dropped, not failed.
                if (values.Count() >= 6)
                {
                    if (values[5].GetType() == typeof(CnaIntValue))
                    {
                        valid_chk_result = ((CnaIntValue)values[5]).m_valid;
                    }
                    else if (values[5].GetType() == typeof(CnaShortValue))
                    {
                        valid_chk_result = ((CnaShortValue)values[5]).m_valid;
                    }
                    else if (values[5].GetType() == typeof(CnaByteValue))
                    {
                        valid_chk_result = ((CnaByteValue)values[5]).m_valid;
                    }
                    else if (values[5].GetType() == typeof(CnaBoolValue))
                    {
                        valid_chk_result = ((CnaBoolValue)values[5]).m_valid;
                    }
                    else if (values[5].GetType() == typeof(CnaStringValue))
                    {
                        valid_chk_result = ((CnaStringValue)values[5]).m_valid;
                    }
                    else if (values[5].GetType() == typeof(CnaStringValue[]))
                    {
                        // CNADEFINE_MSIG2TXSIG2DELAY用
                        CnaStringValue[] str = (CnaStringValue[])values[5];
                        // Passes when any element is valid; an empty array leaves the check false.
                        for (int i = 0; i < str.Count(); i++)
                        {
                            if (str[i].m_valid == true)
                            {
                                valid_chk_result = str[i].m_valid;
                                break;
                            }
                        }
                    }
                    else if (values[5].GetType() == typeof(CnaCameraPowerStatusValue))
                    {
                        valid_chk_result = ((CnaCameraPowerStatusValue)values[5]).m_valid;
                    }
                    else if (values[5].GetType() == typeof(CnaAutoSetupStatusValue))
                    {
                        CnaAutoSetupStatusValue autosets = (CnaAutoSetupStatusValue)values[5];
                        valid_chk_result = autosets.m_valid;
                        // A valid AUTO_OK also drops the panel and iris checks, so the control
                        // stays enabled after a successful auto setup even with no panel or iris
                        // flag.
                        if (autosets.m_valid == true)
                        {
                            if (autosets.m_value == AutoSetupStatus.AUTO_OK)
                            {
                                paneldet = false;
                                irismb = false;
                            }
                        }
                    }
                    else if (values[5].GetType() == typeof(FtStat))
                    {
                        FtStat stat = (FtStat)values[5];
                        // An FtStat always passes the value check, and FTSTAT_SUCCESS also drops
                        // the panel and iris checks.
                        valid_chk_result = true;
                        if (stat == FtStat.FTSTAT_SUCCESS)
                        {
                            paneldet = false;
                            irismb = false;
                        }
                    }
                    else
                    {
                        // For any other type the value check is dropped rather than failed.
                        isvalid = false;
                    }
                }
                else
                {
                    isvalid = false;
                }
            }

            // A disabled check yields true and its position is never read, so unused positions may
            // hold any type. Example: parameter 5 (CONNECT|PANELACTIVE) with values[0] true, [2]
            // false and [3] true gives true.
            bool result = (connected ? (bool)values[0] : true) &&
                        (campw ? campw_chk_result : true) &&
                        (paneldet ? (bool)values[2] || (bool)values[3] : true) &&
                        (irismb ? (bool)values[4] : true) &&
                        (isvalid ? valid_chk_result : true);

            return result;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }

    /// <summary>
    /// Enables auto setup when connected with camera power on and a panel detected, or when the
    /// status at values[4] is a valid AUTO_OK, even if disconnected.
    /// </summary>
    public class AutoSetupEnableMultiValueConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            bool enabled = false;

            // With fewer than five bindings the result is false.
            if (values.Count() >= 5)
            {
                bool connected = (bool)values[0];
                CnaCameraPowerStatusValue campw = (CnaCameraPowerStatusValue)values[1];
                bool paneldet1 = (bool)values[2];
                bool paneldet2 = (bool)values[3];
                CnaAutoSetupStatusValue code = (CnaAutoSetupStatusValue)values[4];

                // The single | on the two panel flags evaluates both operands but gives the same
                // truth value as ||.
                if (((connected == true && campw.m_valid == true && campw.m_value == CameraPowerStatus.CAMPW_ON && (paneldet1 | paneldet2)) ||
                    (code.m_valid == true && code.m_value == AutoSetupStatus.AUTO_OK)))
                {
                    enabled = true;
                }
            }

            return enabled;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }

    /// <summary>
    /// Enables shutter mode when either of the first two flags is set and the two CnaBoolValue
    /// entries and the format value at values[4] are all valid.
    /// </summary>
    public class ShutterModeEnableMultiValueConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            bool enabled = false;

            if (values.Count() >= 5)
            {
                bool connected = (bool)values[0] || (bool)values[1];
                CnaBoolValue searchaeeq = (CnaBoolValue)values[2];
                CnaBoolValue shummode = (CnaBoolValue)values[3];

                // APR680+ 対応
                if (values[4].GetType() == typeof(CnaByteValue))
                {
                    CnaByteValue videoformat = (CnaByteValue)values[4];
                    if (connected == true && searchaeeq.m_valid == true && shummode.m_valid == true && videoformat.m_valid == true)
                    {
                        enabled = true;
                    }
                }
                else if (values[4].GetType() == typeof(CnaShortValue))
                {
                    CnaShortValue videoformat = (CnaShortValue)values[4];
                    if (connected == true && searchaeeq.m_valid == true && shummode.m_valid == true && videoformat.m_valid == true)
                    {
                        enabled = true;
                    }
                }
            }

            return enabled;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }

    /// <summary>
    /// Enables file transfer when the transfer status is FTSTAT_SUCCESS, or when connected with
    /// camera power on and any optional entries at values[3] to values[5] passing.
    /// </summary>
    public class FileTransMultiValueConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            bool connected = (bool)values[0];
            CnaCameraPowerStatusValue campw = (CnaCameraPowerStatusValue)values[1];
            bool campw_on = (campw.m_valid == true && campw.m_value == CameraPowerStatus.CAMPW_ON);
            FtStat status = (FtStat)values[2];
            bool ninstatus = (status == FtStat.FTSTAT_SUCCESS);

            //CNADEFINE_STAINFODSIZE
            bool chkvalue1 = true;
            // An optional binding that is absent counts as passing, so the same converter serves
            // MultiBindings with three to six entries.
            if (values.Length >= 4)
            {
                chkvalue1 = ((CnaByteValue)values[3]).m_valid;
            }

            //CNADEFINE_STAINFOMAXBLOCK
            bool chkvalue2 = true;
            if (values.Length >= 5)
            {
                chkvalue2 = ((CnaShortValue)values[4]).m_valid;
            }

            //CNADEFINE_FRAMEFORMAT
            bool chkvalue3 = true;
            if (values.Length >= 6)
            {
                // Only a null check is made on the frame format; its type and value are not
                // examined.
                chkvalue3 = (values[5] != null);
            }

            // Success short-circuits everything else, so a completed transfer stays enabled even
            // after the connection drops.
            bool result = ninstatus || (connected && campw_on && chkvalue1 && chkvalue2 && chkvalue3);

            return result;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }

    /// <summary>
    /// Picks the selected brush for the scene button whose index (values[1], a boxed int) equals
    /// the current scene value, and the unselected brush otherwise.
    /// </summary>
    [ValueConversion(typeof(CnaByteValue), typeof(System.Windows.Media.Brush))]
    public class RecallSceneMultiValueConverter : IMultiValueConverter
    {
        #region IValueConverter Members

        public object Convert(
            object[] values,
            Type targetType, object parameter, CultureInfo culture)
        {
            CnaByteValue curscene = (CnaByteValue)values[0];
            int index = (int)values[1];

            System.Windows.Media.Brush feelbrush = null;

            // FindResource throws when the key is not found, so both brush keys must be defined in
            // application resources.
            if ((curscene.m_valid == true) && (index == curscene.m_value))
                feelbrush = (LinearGradientBrush)Application.Current.FindResource("brushBlueSelectedRest");

            // Falls back to the unselected brush whenever the scene value is invalid or the index
            // does not match.
            if (feelbrush == null)
                feelbrush = (LinearGradientBrush)Application.Current.FindResource("brushBlueUnselectedRest");
            return feelbrush;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }

    /// <summary>
    /// Picks the selected style only when the scene value is valid, matches this button's index,
    /// and the clicked scene index (values[2]) is at least zero and equals the parameter.
    /// </summary>
    [ValueConversion(typeof(CnaByteValue), typeof(System.Windows.Style))]
    public class RecallSceneCustomButtonStyleMultiConverter : IMultiValueConverter
    {
        #region IValueConverter Members

        public object Convert(
            object[] values,
            Type targetType, object parameter, CultureInfo culture)
        {
            // The parameter must be a boxed int; a string parameter supplied directly from XAML
            // would fail to unbox.
            int styleIndex = (int)parameter;
            CnaByteValue curscene = (CnaByteValue)values[0];
            int index = (int)values[1];
            int registeredSceneClicked = (int)values[2];

            Style feelStyle = (Style)Application.Current.FindResource("BlueCustomButtonUnselectedStyle");
            if ((curscene.m_valid == true) && (registeredSceneClicked >= 0) && (registeredSceneClicked == styleIndex) && (index == curscene.m_value))
                feelStyle = (Style)Application.Current.FindResource("BlueCustomButtonSelectedStyle");
            return feelStyle;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }

    /// <summary>
    /// Holds the result of SceneShutterFormatMultiValueConverter: an angle flag and a broadcast
    /// format.
    /// </summary>
    public class ShutterFormat
    {
        public bool m_angle;
        public Telririx.Common.CnaClassLibrary.CHU_BloadCastFormatType m_bcformat;
        public ShutterFormat()
        {
        }
    }

    /// <summary>
    /// Builds a ShutterFormat from an angle flag and a format at values[0] and values[1]. If
    /// values[3] and values[4] are also bound, it swaps in values[3] when the standard value
    /// matches.
    /// </summary>
    public class SceneShutterFormatMultiValueConverter : IMultiValueConverter
    {
        #region IMultiValueConverter メンバ

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // With fewer than three bindings the result is false with BCF_UNDEFINITION.
            ShutterFormat retValue = new ShutterFormat()
            {
                m_angle = false,
                m_bcformat = Telririx.Common.CnaClassLibrary.CHU_BloadCastFormatType.BCF_UNDEFINITION
            };

            if (values.Count() >= 3)
            {
                retValue.m_angle = (bool)values[0];
                retValue.m_bcformat = (Telririx.Common.CnaClassLibrary.CHU_BloadCastFormatType)values[1];
                if (values.Count() >= 5)
                {
                    Telririx.Common.CnaClassLibrary.CnaShortValue std_bloadcast_format = (Telririx.Common.CnaClassLibrary.CnaShortValue)values[4];
                    // values[2] must be a boxed Int16. Example: values[4] valid with m_value 2 and
                    // values[2] equal to (short)2 gives the format from values[3]; any mismatch or
                    // an invalid value gives values[1].
                    if ((std_bloadcast_format.m_valid == true) && (std_bloadcast_format.m_value == (System.Int16)values[2]))
                    {
                        retValue.m_bcformat = (Telririx.Common.CnaClassLibrary.CHU_BloadCastFormatType)values[3];
                    }
                    else
                    {
                        retValue.m_bcformat = (Telririx.Common.CnaClassLibrary.CHU_BloadCastFormatType)values[1];
                    }
                }
            }

            return retValue;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion //IMultiValueConverter メンバ
    }

    /// <summary>
    /// Returns the indicator brush when both search AE values are valid and on and the bound
    /// broadcast format differs from the adjusted format at values[6]; otherwise it returns black.
    /// </summary>
    public class CollisionMultiConverter : IMultiValueConverter
    {
        #region IMultiValueConverter メンバ

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            System.Windows.Media.Brush retValue = System.Windows.Media.Brushes.Black;
            // With fewer than seven bindings the brush stays black.
            if (values.Count() >= 7)
            {
                bool connected = (bool)values[0];
                bool isPanelDet = (bool)values[1] || (bool)values[2];
                Telririx.Common.CnaClassLibrary.CnaBoolValue searchAE1 = (Telririx.Common.CnaClassLibrary.CnaBoolValue)values[3];
                Telririx.Common.CnaClassLibrary.CnaBoolValue searchAE2 = (Telririx.Common.CnaClassLibrary.CnaBoolValue)values[4];
                Telririx.Common.CnaClassLibrary.CnaByteValue bcformat = (Telririx.Common.CnaClassLibrary.CnaByteValue)values[5];
                // values[6] must be a boxed byte, which is compared with the byte format value.
                byte adjust_bcformat = (byte)values[6];

                bool searchAEValid = (searchAE1.m_valid == true) && (searchAE2.m_valid == true);
                bool searchAEOn = searchAE1.m_value && searchAE2.m_value;

                // The mismatch is flagged only while both search AE values are valid and set; a
                // single one off keeps the brush black.
                if (searchAEValid && searchAEOn && bcformat.m_valid && adjust_bcformat != bcformat.m_value)
                {
                    retValue = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushPanelIndicator");
                }
                else if (searchAEValid && connected && isPanelDet)
                {
                    retValue = System.Windows.Media.Brushes.Black;
                }
            }

            return retValue;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion //IMultiValueConverter メンバ
    }

    /// <summary>
    /// Shows the number from the first valid of two CnaIntValue entries, values[0] before
    /// values[1], optionally prefixed by the parameter string.
    /// </summary>
    public class BridgeCameraNoStringMultiValueConverter : IMultiValueConverter
    {
        #region IMultiValueConverter メンバ

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            String strResult = "";
            if (values.Count() >= 2)
            {
                CnaIntValue fbIF = (CnaIntValue)values[0];
                CnaIntValue cmIF = (CnaIntValue)values[1];
                // values[0] wins when both are valid; when neither is valid the result is an empty
                // string and no prefix is added.
                if (fbIF.m_valid == true)
                {
                    strResult = fbIF.m_value.ToString();
                }
                else if (cmIF.m_valid == true)
                {
                    strResult = cmIF.m_value.ToString();
                }

                string strFormat = (string)parameter;
                // Example: parameter "CAM" with values[0] valid and 3 gives "CAM 3"; a null or
                // empty parameter leaves just "3".
                if ((false == string.IsNullOrEmpty(strResult)) && (false == string.IsNullOrEmpty(strFormat)))
                {
                    strResult = strResult.Insert(0, strFormat + " ");
                }
            }

            return strResult;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion //IMultiValueConverter メンバ
    }
}
