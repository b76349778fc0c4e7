/*
 * Turns camera status values from the Cna library into text, styles, flags and numbers for WPF
 * data bindings. The two diagnosis multi-value converters pass each camera's three diagnosis
 * arrays to the shared static CheckAlarm. CheckAlarm folds those arrays into eight alarm flags.
 * The converters then join the static label strings with camera numbers or labels into one text.
 * The remaining converters each map one value or a small group of values: byte codes to labels
 * through per-class step tables with a hexadecimal fallback, power status to a radio state, colour
 * and text, shutter flags to a style or a mode match, a level to eight segment states, and gain
 * between a raw short and one-decimal text. Every ConvertBack except the gain converter's throws
 * NotImplementedException, so those bindings only convert toward the view.
 */
using System;
using System.Windows.Data;
using System.Linq;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Common.MsuConverter
{
    /// <summary>
    /// Builds one alarm summary across several cameras from a flat binding list. Each camera takes
    /// four consecutive entries: its connection flag, then its CHU, CCU and BPU diagnosis arrays.
    /// </summary>
    public class DiagnosisStatusAlarmMCSMultiValueConverter : IMultiValueConverter
    {
        /// <summary>
        /// Cameras are numbered from 1 by group position, so with eight values entries 0 to 3 are
        /// camera 1 and entries 4 to 7 are camera 2. For each connected camera, CheckAlarm sets the
        /// flags and the camera number is appended to the list of every raised flag. Disconnected
        /// cameras add nothing. The result joins the non-empty lists, each behind its static label,
        /// in the fixed order NG, WARN, CARE, zoom/focus, back focus, D-range, OETF and SR live
        /// lock. With no raised flag the result is the empty string.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Each str variable gathers a comma-separated list of camera numbers for one flag; ret
            // is assembled from these lists only after the loop ends.
            var ret = String.Empty;
            var strNg = String.Empty;
            var strWarn = String.Empty;
            var strCare = String.Empty;
            var strZFCrlAct = String.Empty;
            var strBFCrlAct = String.Empty;
            var strDRangeUnmatch = String.Empty;
            var strOetfUnmatch = String.Empty;
            var strSRLiveLock = String.Empty;

            // With fewer than four values the loop is skipped and the empty string is returned.
            if (values.Length >= 4)
            {
                // Each pass consumes one camera's group of four entries, read by fixed offsets
                // from i.
                for (int i = 0; i < values.Length; i = i + 4)
                {
                    bool connected = (bool)values[i];
                    CnaDiagnosisStatusArrayValue chuDiag = (CnaDiagnosisStatusArrayValue)values[i + 1];
                    CnaDiagnosisStatusArrayValue ccuDiag = (CnaDiagnosisStatusArrayValue)values[i + 2];
                    CnaDiagnosisStatusArrayValue bpuDiag = (CnaDiagnosisStatusArrayValue)values[i + 3];

                    // Example: i = 8 is the third group, so the camera number is 3.
                    int cameraNo = i / 4 + 1;

                    // These flags are fresh for each camera, and CheckAlarm also clears them
                    // before setting any.
                    bool ng = false;
                    bool warn = false;
                    bool care = false;
                    bool zfCtrlAct = false;
                    bool bfCtrlAct = false;
                    bool drangeUnmatch = false;
                    bool oetfUnmatch = false;
                    bool srliveLock = false;

                    if (connected)
                    {
                        // The arguments follow CheckAlarm's order: CHU, CCU, BPU, then the flags.
                        // In that signature the OETF flag comes before the D-range flag.
                        DiagnosisStatusAlarmConverter.CheckAlarm(chuDiag, ccuDiag, bpuDiag, ref ng, ref warn, ref care, ref zfCtrlAct, ref bfCtrlAct, ref oetfUnmatch, ref drangeUnmatch, ref srliveLock);

                        if (ng)
                        {
                            // The separator is added only when the list already holds a number, so
                            // NG on cameras 1 and 3 gives 1, 3 with no leading comma.
                            if (!String.IsNullOrEmpty(strNg))
                            {
                                strNg = strNg + ", ";
                            }
                            strNg = strNg + cameraNo.ToString();
                        }
                        if (warn)
                        {
                            if (!String.IsNullOrEmpty(strWarn))
                            {
                                strWarn = strWarn + ", ";
                            }
                            strWarn = strWarn + cameraNo.ToString();
                        }
                        if (care)
                        {
                            if (!String.IsNullOrEmpty(strCare))
                            {
                                strCare = strCare + ", ";
                            }
                            strCare = strCare + cameraNo.ToString();
                        }
                        if (zfCtrlAct)
                        {
                            if (!String.IsNullOrEmpty(strZFCrlAct))
                            {
                                strZFCrlAct = strZFCrlAct + ", ";
                            }
                            strZFCrlAct = strZFCrlAct + cameraNo.ToString();
                        }
                        if (bfCtrlAct)
                        {
                            if (!String.IsNullOrEmpty(strBFCrlAct))
                            {
                                strBFCrlAct = strBFCrlAct + ", ";
                            }
                            strBFCrlAct = strBFCrlAct + cameraNo.ToString();
                        }
                        // SR live lock is collected before D-range and OETF here, but the output
                        // order is set by the assembly block below, where it comes last.
                        if (srliveLock)
                        {
                            if (!String.IsNullOrEmpty(strSRLiveLock))
                            {
                                strSRLiveLock = strSRLiveLock + ", ";
                            }
                            strSRLiveLock = strSRLiveLock + cameraNo.ToString();
                        }
                        if (drangeUnmatch)
                        {
                            if (!String.IsNullOrEmpty(strDRangeUnmatch))
                            {
                                strDRangeUnmatch = strDRangeUnmatch + ", ";
                            }
                            strDRangeUnmatch = strDRangeUnmatch + cameraNo.ToString();
                        }
                        if (oetfUnmatch)
                        {
                            if (!String.IsNullOrEmpty(strOetfUnmatch))
                            {
                                strOetfUnmatch = strOetfUnmatch + ", ";
                            }
                            strOetfUnmatch = strOetfUnmatch + cameraNo.ToString();
                        }
                    }
                }
            }

            // The labels begin with a space. For example, NG on cameras 1 and 3 plus WARN on
            // camera 2 gives " NG: 1, 3 WARN: 2", including the leading space.
            if (!String.IsNullOrEmpty(strNg))
            {
                ret = ret + DiagnosisStatusAlarmConverter.StrNg + strNg;
            }
            if (!String.IsNullOrEmpty(strWarn))
            {
                ret = ret + DiagnosisStatusAlarmConverter.StrWarn + strWarn;
            }
            if (!String.IsNullOrEmpty(strCare))
            {
                ret = ret + DiagnosisStatusAlarmConverter.StrCare + strCare;
            }

            if (!String.IsNullOrEmpty(strZFCrlAct))
            {
                ret = ret + DiagnosisStatusAlarmConverter.StrZFCrlAct + strZFCrlAct;
            }
            if (!String.IsNullOrEmpty(strBFCrlAct))
            {
                ret = ret + DiagnosisStatusAlarmConverter.StrBFCrlAct + strBFCrlAct;
            }
            if (!String.IsNullOrEmpty(strDRangeUnmatch))
            {
                ret = ret + DiagnosisStatusAlarmConverter.StrDRangeUnmatch + strDRangeUnmatch;
            }
            if (!String.IsNullOrEmpty(strOetfUnmatch))
            {
                ret = ret + DiagnosisStatusAlarmConverter.StrOetfUnmatch + strOetfUnmatch;
            }
            if (!String.IsNullOrEmpty(strSRLiveLock))
            {
                ret = ret + DiagnosisStatusAlarmConverter.StrSRLiveLock + strSRLiveLock;
            }
            return ret;
        }

        /// <summary>
        /// Write-back is not supported; any attempt throws.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

    }

    /// <summary>
    /// Builds the alarm text for a single camera from six binding values. These are a connection
    /// flag, three diagnosis arrays, and two inputs that BridgeCameraNoStringMultiValueConverter
    /// turns into the camera's label.
    /// </summary>
    public class DiagnosisStatusAlarmBridgeMultiValueConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string ret = String.Empty;
            // With fewer than six values, or when the camera is not connected, the result is the
            // empty string.
            if (values.Length >= 6)
            {
                bool connected = (bool)values[0];
                CnaDiagnosisStatusArrayValue chuDiag = (CnaDiagnosisStatusArrayValue)values[1];
                CnaDiagnosisStatusArrayValue ccuDiag = (CnaDiagnosisStatusArrayValue)values[2];
                CnaDiagnosisStatusArrayValue bpuDiag = (CnaDiagnosisStatusArrayValue)values[3];

                var bridgecamerano = new BridgeCameraNoStringMultiValueConverter();
                // values[4] and values[5] go through that converter with a null target type,
                // parameter and culture, and its result is cast to string. The label is computed
                // even when the camera turns out to be disconnected.
                var cameraNo = (string)bridgecamerano.Convert(new object[]{values[4],values[5]}, null, null, null);

                bool ng = false;
                bool warn = false;
                bool care = false;
                bool zfCtrlAct = false;
                bool bfCtrlAct = false;
                bool oetfUnmatch = false;
                bool drangeUnmatch = false;
                bool srliveLock = false;

                if (connected)
                {
                    // Here values[2] is passed in CheckAlarm's first (CHU) position and values[1]
                    // in its second. As a result, the detail-bit checks on entries 76, 78 and 79
                    // read the array bound at index 2.
                    DiagnosisStatusAlarmConverter.CheckAlarm(ccuDiag, chuDiag, bpuDiag, ref ng, ref warn, ref care, ref zfCtrlAct, ref bfCtrlAct, ref oetfUnmatch, ref drangeUnmatch, ref srliveLock);

                    // Each raised flag adds its label followed by the same camera label, in the
                    // same fixed order as the multi-camera converter. For example, NG plus CARE
                    // gives the NG label, the camera label, the CARE label and the camera label
                    // again.
                    if (ng)
                    {
                        ret = ret + DiagnosisStatusAlarmConverter.StrNg + cameraNo;
                    }
                    if (warn)
                    {
                        ret = ret + DiagnosisStatusAlarmConverter.StrWarn + cameraNo;
                    }
                    if (care)
                    {
                        ret = ret + DiagnosisStatusAlarmConverter.StrCare + cameraNo;
                    }
                    if (zfCtrlAct)
                    {
                        ret = ret + DiagnosisStatusAlarmConverter.StrZFCrlAct + cameraNo;
                    }
                    if (bfCtrlAct)
                    {
                        ret = ret + DiagnosisStatusAlarmConverter.StrBFCrlAct + cameraNo;
                    }
                    if (drangeUnmatch)
                    {
                        ret = ret + DiagnosisStatusAlarmConverter.StrDRangeUnmatch + cameraNo;
                    }
                    if (oetfUnmatch)
                    {
                        ret = ret + DiagnosisStatusAlarmConverter.StrOetfUnmatch + cameraNo;
                    }
                    if (srliveLock)
                    {
                        ret = ret + DiagnosisStatusAlarmConverter.StrSRLiveLock + cameraNo;
                    }
                }
            }
            return ret;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Holds the label strings and the flag logic shared by both diagnosis converters.
    /// </summary>
    public class DiagnosisStatusAlarmConverter
    {
        /// <summary>
        /// Every label starts and ends with a space, so consecutive segments stay apart when
        /// concatenated. These static fields are read on each conversion.
        /// </summary>
        public static string StrNg = " NG: ";
        public static string StrWarn = " WARN: ";
        public static string StrCare = " CARE: ";

        public static string StrZFCrlAct = " Zoom/Focus Control Active: ";
        public static string StrBFCrlAct = " Back Focus Control Active: ";
        public static string StrDRangeUnmatch = " D-Range unmatched: ";
        public static string StrOetfUnmatch = " OETF unmatched: ";
        public static string StrSRLiveLock = " SR Live items are locked: ";

        /// <summary>
        /// Combines three diagnosis arrays into eight flags by OR: once any entry sets a flag,
        /// nothing later clears it, so the order of the three checks does not change the result.
        /// NG, WARN and CARE come from entry status in all three arrays. The other five flags come
        /// only from detail bits of CHU entries 76, 78 and 79. An array is skipped when it is not
        /// valid or when its first entry's status is DIAG_UNDEF.
        /// </summary>
        public static void CheckAlarm(CnaDiagnosisStatusArrayValue chuDiag, CnaDiagnosisStatusArrayValue ccuDiag, CnaDiagnosisStatusArrayValue bpuDiag, 
            ref bool ng, ref bool warn, ref bool care, ref bool zfCtrlAct, ref bool bfCtrlAct, ref bool oetfUnmatch, ref bool drangeUnmatch, ref bool srliveLock)
        {
            // All outputs are cleared first, so whatever values the caller passes in are ignored.
            ng = false;
            warn = false;
            care = false;

            zfCtrlAct = false;
            bfCtrlAct = false;
            oetfUnmatch = false;
            drangeUnmatch = false;
            srliveLock = false;

            // CHUのダイアグ情報チェック
            if (chuDiag.m_valid)
            {
                // The first entry's status gates the whole array: if it is DIAG_UNDEF, no entry is
                // examined, including 76, 78 and 79.
                if (chuDiag.m_value[0].m_status != DiagnosisStatus.DIAG_UNDEF)
                {
                    for (int i = 0; i < chuDiag.m_value.Count(); i++)
                    {
                        // Zoom/Focus Control, Back Focus Control
                        if (i == 76)
                        {
                            // Bit 0x02 raises the zoom/focus control flag and bit 0x01 raises the
                            // back focus control flag.
                            if ((chuDiag.m_value[i].m_detail & 0x02) != 0)
                            {
                                zfCtrlAct = true;
                            }
                            if ((chuDiag.m_value[i].m_detail & 0x01) != 0)
                            {
                                bfCtrlAct = true;
                            }

                            // When no bit outside 0x03 is set, the entry's status is not
                            // evaluated. So a detail of 0x03 raises both control flags but never
                            // NG, WARN or CARE, while 0x06 raises zoom/focus and then falls
                            // through to the status switch.
                            if ((chuDiag.m_value[i].m_detail & ~0x03) == 0) 
                                continue;
                        }

                        // D-Range, CM OETF
                        if (i == 78)
                        {
                            // Bit 0x10 raises D-range unmatched and bit 0x08 raises OETF
                            // unmatched.
                            if ((chuDiag.m_value[i].m_detail & 0x10) != 0)
                            {
                                drangeUnmatch = true;
                            }
                            if ((chuDiag.m_value[i].m_detail & 0x08) != 0)
                            {
                                oetfUnmatch = true;
                            }

                            // The same skip rule applies with mask 0x18: a detail of 0x08 alone
                            // skips the status check, but 0x28 does not.
                            if ((chuDiag.m_value[i].m_detail & ~(0x10 | 0x08)) == 0)
                                continue;
                        }

                        // SR Live lock
                        if (i == 79)
                        {
                            // Bit 0x10 is the only flag read from this entry; a detail holding
                            // nothing else skips the status check below.
                            if ((chuDiag.m_value[i].m_detail & 0x10) != 0)
                            {
                                srliveLock = true;
                            }

                            if ((chuDiag.m_value[i].m_detail & ~0x10) == 0)
                                continue;
                        }


                        // Statuses other than NG, WARNING and CARE change nothing, including
                        // DIAG_UNDEF on entries after the first.
                        switch(chuDiag.m_value[i].m_status)
                        {
                            case DiagnosisStatus.DIAG_NG:
                                ng = true;
                                break;

                            case DiagnosisStatus.DIAG_WARNING:
                                warn = true;
                                break;

                            case DiagnosisStatus.DIAG_CARE:
                                care = true;
                                break;
                        }
                    }
                }
            }

            // BPUのダイアグ情報チェック
            if (bpuDiag.m_valid)
            {
                // BPU and CCU arrays contribute only their statuses; their detail bits are never
                // read.
                if (bpuDiag.m_value[0].m_status != DiagnosisStatus.DIAG_UNDEF)
                {
                    foreach (var v in bpuDiag.m_value)
                    {
                        switch (v.m_status)
                        {
                            case DiagnosisStatus.DIAG_NG:
                                ng = true;
                                break;

                            case DiagnosisStatus.DIAG_WARNING:
                                warn = true;
                                break;

                            case DiagnosisStatus.DIAG_CARE:
                                care = true;
                                break;
                        }
                    }
                }
            }

            // CCUのダイアグ情報チェック
            if (ccuDiag.m_valid)
            {
                if (ccuDiag.m_value[0].m_status != DiagnosisStatus.DIAG_UNDEF)
                {
                    foreach (var v in ccuDiag.m_value)
                    {
                        switch (v.m_status)
                        {
                            case DiagnosisStatus.DIAG_NG:
                                ng = true;
                                break;

                            case DiagnosisStatus.DIAG_WARNING:
                                warn = true;
                                break;

                            case DiagnosisStatus.DIAG_CARE:
                                care = true;
                                break;
                        }
                    }
                }
            }
        }
    }

    [ValueConversion(typeof(CnaByteValue), typeof(String))]
    public class CnaByteValueToCameraFanModeConverter : IValueConverter
    {
        /// <summary>
        /// A shared static lookup from code to label. Convert scans it in order and takes the first
        /// entry whose value matches.
        /// </summary>
        public static StepData[] m_steps = new StepData[]
        {
            new StepData()
            {
                m_value = 0,
                m_label = "OFF"
            },
            new StepData()
            {
                m_value = 1,
                m_label = "Auto-1"
            },
            new StepData()
            {
                m_value = 2,
                m_label = "Auto-2"
            },
            new StepData()
            {
                m_value = 3,
                m_label = "Minimum"
            },
            new StepData()
            {
                m_value = 4,
                m_label = "Maximum"
            },
        };

        /// <summary>
        /// An invalid input yields the empty string. A valid code found in the table yields its
        /// label, and any other code yields hexadecimal text.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter,
                              System.Globalization.CultureInfo culture)
        {
            CnaByteValue cnaByteValue = (CnaByteValue)value;
            string result = "";
            if (cnaByteValue.m_valid)
            {
                // ステップ名を検索
                foreach (StepData step in m_steps)
                {
                    if (step.m_value == cnaByteValue.m_value)
                    {
                        result = step.m_label;
                        break;
                    }
                }
                // 見つからなければ16進数表記にして返す
                if (string.IsNullOrEmpty(result))
                {
                    // The x2 format pads to two lowercase digits, so 7 becomes 0x07 and 10 becomes
                    // 0x0a.
                    result = "0x" + cnaByteValue.m_value.ToString("x2");
                }
            }
            return result;
        }
        public object ConvertBack(object value, Type targetType, object parameter,
                                  System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    [ValueConversion(typeof(CnaByteValue), typeof(String))]
    public class CnaByteValueToVDetailCreationModeConverter : IValueConverter
    {
        /// <summary>
        /// This table has no entry for 0, so a valid 0 is shown as 0x00 rather than as a label.
        /// </summary>
        public static StepData[] m_steps = new StepData[]
        {
            new StepData()
            {
                m_value = 1,
                m_label = "RGB NAM"
            },
            new StepData()
            {
                m_value = 2,
                m_label = "G"
            },
            new StepData()
            {
                m_value = 3,
                m_label = "R+G"
            },
            new StepData()
            {
                m_value = 4,
                m_label = "Y"
            }
        };

        /// <summary>
        /// Uses the same lookup and hexadecimal fallback as the fan mode converter, over this
        /// class's own table.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter,
                              System.Globalization.CultureInfo culture)
        {
            CnaByteValue cnaByteValue = (CnaByteValue)value;
            string result = "";
            if (cnaByteValue.m_valid)
            {
                // ステップ名を検索
                foreach (StepData step in m_steps)
                {
                    if (step.m_value == cnaByteValue.m_value)
                    {
                        result = step.m_label;
                        break;
                    }
                }
                // 見つからなければ16進数表記にして返す
                if (string.IsNullOrEmpty(result))
                {
                    result = "0x" + cnaByteValue.m_value.ToString("x2");
                }
            }
            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter,
                                  System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    [ValueConversion(typeof(CnaByteValue), typeof(String))]
    public class CnaByteValueToChromaFilterConverter : IValueConverter
    {
        /// <summary>
        /// Codes 0 to 4 map to labels; any other valid code falls back to hexadecimal text.
        /// </summary>
        public static StepData[] m_steps = new StepData[]
        {
            new StepData()
            {
                m_value = 0,
                m_label = "Full"
            },
            new StepData()
            {
                m_value = 1,
                m_label = "Semi Wide"
            },
            new StepData()
            {
                m_value = 2,
                m_label = "Medium"
            },
            new StepData()
            {
                m_value = 3,
                m_label = "Semi Narrow"
            },
            new StepData()
            {
                m_value = 4,
                m_label = "Narrow"
            },
        };

        /// <summary>
        /// Works exactly like the other step-table converters: invalid input gives an empty string,
        /// and an unknown code gives 0x plus two hex digits.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter,
                              System.Globalization.CultureInfo culture)
        {
            CnaByteValue cnaByteValue = (CnaByteValue)value;
            string result = "";
            if (cnaByteValue.m_valid)
            {
                // ステップ名を検索
                foreach (StepData step in m_steps)
                {
                    if (step.m_value == cnaByteValue.m_value)
                    {
                        result = step.m_label;
                        break;
                    }
                }
                // 見つからなければ16進数表記にして返す
                if (string.IsNullOrEmpty(result))
                {
                    result = "0x" + cnaByteValue.m_value.ToString("x2");
                }
            }
            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter,
                                  System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Chooses a button style: the selected style when any of the three bound flags is both valid
    /// and true, and the unselected style otherwise.
    /// </summary>
    public class ShutterModeOnMultiValueConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter,
                              System.Globalization.CultureInfo culture)
        {
            // The unselected style is looked up on every call and is also the result when there
            // are fewer than three values. FindResource throws if the key is not found in the
            // application's resources.
            System.Windows.Style ret = (System.Windows.Style)System.Windows.Application.Current.FindResource("BlueCustomButtonUnselectedStyle");

            if (values.Count() >= 3)
            {
                CnaBoolValue motorExecMode = (CnaBoolValue)values[0];
                CnaBoolValue semiMotorExecMode = (CnaBoolValue)values[1];
                CnaBoolValue oisExecMode = (CnaBoolValue)values[2];

                if ((motorExecMode.m_valid && motorExecMode.m_value) ||
                     (semiMotorExecMode.m_valid && semiMotorExecMode.m_value) ||
                     (oisExecMode.m_valid && oisExecMode.m_value))
                {
                    ret = (System.Windows.Style)System.Windows.Application.Current.FindResource("BlueCustomButtonSelectedStyle");    
                }
            }
            return ret;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter,
                                    System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

    }

    /// <summary>
    /// Returns true when the shutter mode derived from three bound flags equals the ShutterModeType
    /// passed as the converter parameter.
    /// </summary>
    public class ShutterModeMultiValueConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter,
                              System.Globalization.CultureInfo culture)
        {
            bool ret = false;

            // With fewer than three values the result is false, and the parameter is never read.
            if (values.Count() >= 3)
            {
                CnaBoolValue motorExecMode = (CnaBoolValue)values[0];
                CnaBoolValue semiMotorExecMode = (CnaBoolValue)values[1];
                CnaBoolValue oisExecMode = (CnaBoolValue)values[2];
                // The parameter must be a boxed ShutterModeType; any other type makes this cast
                // throw.
                ShutterModeType pshutterMode = (ShutterModeType)parameter;

                ShutterModeType shutterMode = ShutterModeType.NONE;
                // The checks run in priority order, and each one needs the motor flag to be valid
                // and true. Semi-motor gives ECS, otherwise OIS gives SLS, otherwise motor alone
                // gives SHUTTER; with all three true the result is still ECS. Without the motor
                // flag the mode is OFF whatever the other two say, so NONE is never the value
                // compared.
                if (semiMotorExecMode.m_valid && semiMotorExecMode.m_value &&
                    motorExecMode.m_valid && motorExecMode.m_value)
                {
                    shutterMode = ShutterModeType.ECS;
                }
                else if (oisExecMode.m_valid && oisExecMode.m_value &&
                        motorExecMode.m_valid && motorExecMode.m_value)
                {
                    shutterMode = ShutterModeType.SLS;
                }
                else if (motorExecMode.m_valid && motorExecMode.m_value)
                {
                    shutterMode = ShutterModeType.SHUTTER;
                }
                else
	            {
                    shutterMode = ShutterModeType.OFF;
	            }

                if (shutterMode == pshutterMode)
                {
                    ret = true;
                }
                else
                {
                    ret = false;
                }  
            }
            return ret;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter,
                                    System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

    }

    [ValueConversion(typeof(CnaCameraPowerStatusValue), typeof(Nullable<bool>))]
    public class CnaCameraPowerStatusValueToRadioStateConverter : IValueConverter
    {
        /// <summary>
        /// Gives a three-state result: CAMPW_OFF gives false, either standby state or CAMPW_ON
        /// gives true, and an invalid value or any other status gives null.
        /// </summary>
        public object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            CnaCameraPowerStatusValue cnaCameraPowerStatusValue = (CnaCameraPowerStatusValue)value;
            Nullable<bool> result = null;

            if (cnaCameraPowerStatusValue.m_valid)
            {
                switch (cnaCameraPowerStatusValue.m_value)
                {
                    case CameraPowerStatus.CAMPW_OFF:
                        result = false;
                        break;

                    case CameraPowerStatus.HARD_STAND_BY:
                    case CameraPowerStatus.CAMPW_ON:
                    case CameraPowerStatus.SOFT_STAND_BY:
                        result = true;
                        break;

                    default:
                        // 他の場合はnull
                        break;
                }
            }
            return result;

        }

        public object ConvertBack(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    [ValueConversion(typeof(CnaCameraPowerStatusValue), typeof(Telririx.Common.MsuResources.CustomButton.CheckMarkColor))]
    public class CnaCameraPowerStatusValueToRadioColorConverter : IValueConverter
    {
        /// <summary>
        /// Red is the default and covers ON, OFF and invalid values alike; only the two standby
        /// states give Yellow.
        /// </summary>
        public object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            CnaCameraPowerStatusValue cnaCameraPowerStatusValue = (CnaCameraPowerStatusValue)value;

            Telririx.Common.MsuResources.CustomButton.CheckMarkColor color = Telririx.Common.MsuResources.CustomButton.CheckMarkColor.Red;
            if (cnaCameraPowerStatusValue.m_valid)
            {
                if (cnaCameraPowerStatusValue.m_value == CameraPowerStatus.SOFT_STAND_BY || cnaCameraPowerStatusValue.m_value == CameraPowerStatus.HARD_STAND_BY)
                {
                    color = Telririx.Common.MsuResources.CustomButton.CheckMarkColor.Yellow;
                }
            }
            return color;
        }

        public object ConvertBack(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    [ValueConversion(typeof(CnaCameraPowerStatusValue), typeof(String))]
    public class CnaCameraPowerStatusValueToStringConverter : IValueConverter
    {
        /// <summary>
        /// Both standby states share the text Power Up. An invalid value or an unlisted status
        /// leaves the result as the empty string.
        /// </summary>
        public object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            CnaCameraPowerStatusValue cnaCameraPowerStatusValue = (CnaCameraPowerStatusValue)value;
            string result = string.Empty;

            if (cnaCameraPowerStatusValue.m_valid)
            {
                switch (cnaCameraPowerStatusValue.m_value)
                {
                    case CameraPowerStatus.CAMPW_OFF:
                        result = "OFF";
                        break;

                    case CameraPowerStatus.HARD_STAND_BY:
                    case CameraPowerStatus.SOFT_STAND_BY:
                        result = "Power Up";
                        break;

                    case CameraPowerStatus.CAMPW_ON:
                        result = "ON";
                        break;

                    default:
                        // 他の場合はスペース
                        break;
                }
            }
            return result;
        }

        public object ConvertBack(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Carries eight segment states, each set to 0, 1 or 2 by OpticalLevelBarMultiValueConverter.
    /// </summary>
    public class OpticalLevelValue
    {
        public byte w1;
        public byte w2;
        public byte c1;
        public byte c2;
        public byte c3;
        public byte o1;
        public byte o2;
        public byte o3;
    }

    public class OpticalLevelBarMultiValueConverter : IMultiValueConverter
    {
        /// <summary>
        /// Needs four values: a bool, a short level, a bool flag and a short clip limit; with
        /// fewer, it returns null. When the first bool is true and the flag is valid and true, each
        /// of the eight fields becomes 2 if the level reaches its threshold and 1 otherwise. The
        /// thresholds rise from 0x1800 for w1 to 0x7300 for o3; in every other case all eight
        /// fields are 0. Example: a level of 0x3000 gives 2 for w1 and w2 and 1 for the other six.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter,
                              System.Globalization.CultureInfo culture)
        {

            OpticalLevelValue resultValue = null;

            if (values.Count() >= 4)
            {
                resultValue = new OpticalLevelValue();

                bool IsSaturateColor = (bool)values[0];
                CnaShortValue sva = (CnaShortValue)values[1];
                CnaBoolValue cube = (CnaBoolValue)values[2];
                CnaShortValue clip = (CnaShortValue)values[3];

                #region 同時点燈時のデータクリップ
                // When both values are valid and the level is larger, the level is replaced by the
                // clip value. So a level of 0x6000 with a clip of 0x5000 reaches c3 (0x4c00) but
                // not o1 (0x5900).
                if (clip.m_valid && sva.m_valid && sva.m_value > clip.m_value)
                {
                    sva = clip;
                }
                #endregion

                // Segments are shown only when the first value is true and the third is valid and
                // true; otherwise all are 0, whatever the level.
                if (IsSaturateColor && cube.m_valid && cube.m_value)
                {
                    // An invalid level fails every threshold, which leaves all eight fields at 1.
                    if (sva.m_valid && 0x1800 <= (ushort)sva.m_value)
                    {
                        resultValue.w1 = 2;
                    }
                    else
                    {
                        resultValue.w1 = 1;
                    }

                    if (sva.m_valid && 0x2500 <= (ushort)sva.m_value)
                    {
                        resultValue.w2 = 2;
                    }
                    else
                    {
                        resultValue.w2 = 1;
                    }

                    if (sva.m_valid && 0x3200 <= (ushort)sva.m_value)
                    {
                        resultValue.c1 = 2;
                    }
                    else
                    {
                        resultValue.c1 = 1;
                    }

                    if (sva.m_valid && 0x3F00 <= (ushort)sva.m_value)
                    {
                        resultValue.c2 = 2;
                    }
                    else
                    {
                        resultValue.c2 = 1;
                    }

                    if (sva.m_valid && 0x4c00 <= (ushort)sva.m_value)
                    {
                        resultValue.c3 = 2;
                    }
                    else
                    {
                        resultValue.c3 = 1;
                    }

                    if (sva.m_valid && 0x5900 <= (ushort)sva.m_value)
                    {
                        resultValue.o1 = 2;
                    }
                    else
                    {
                        resultValue.o1 = 1;
                    }

                    if (sva.m_valid && 0x6600 <= (ushort)sva.m_value)
                    {
                        resultValue.o2 = 2;
                    }
                    else
                    {
                        resultValue.o2 = 1;
                    }

                    if (sva.m_valid && 0x7300 <= (ushort)sva.m_value)
                    {
                        resultValue.o3 = 2;
                    }
                    else
                    {
                        resultValue.o3 = 1;
                    }
                }
                else
                {
                    resultValue.w1 = 0;
                    resultValue.w2 = 0;
                    resultValue.c1 = 0;
                    resultValue.c2 = 0;
                    resultValue.c3 = 0;
                    resultValue.o1 = 0;
                    resultValue.o2 = 0;
                    resultValue.o3 = 0;
                }
            }

            return resultValue;

        }

        /// <summary>
        /// These constants equal the thresholds written as literals in Convert. For example,
        /// OK3_MIN 29440 is 0x7300 for o3 and WARNING1_MIN 6144 is 0x1800 for w1.
        /// </summary>
        private const ushort OK3_MIN = 29440; // (0x73 << 8)
        private const ushort OK2_MIN = 26112; // (0x66 << 8)
        private const ushort OK1_MIN = 22784; // (0x59 << 8)
        private const ushort CARE3_MIN = 19456; // (0x4C << 8)
        private const ushort CARE2_MIN = 16128; // (0x3F << 8)
        private const ushort CARE1_MIN = 12800; // (0x32 << 8)
        private const ushort WARNING2_MIN = 9472; // (0x25 << 8)
        private const ushort WARNING1_MIN = 6144; // (0x18 << 8)


        public object[] ConvertBack(object value, Type[] targetTypes, object parameter,
                                    System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

    }

    [ValueConversion(typeof(Int32), typeof(Int32))]
    public class TransferRateProgressConverter : IValueConverter
    {
        /// <summary>
        /// The parameter must be an int array holding at least an offset and a width, in that
        /// order, and the value must be a boxed int. The formula equals (rate + 100 × offset) /
        /// width, truncated toward zero by the final cast. For example, rate 50, offset 1 and width
        /// 2 give 25 + 50 = 75.
        /// </summary>
        public object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            int[] param = (int[])parameter;
            double offset = param[0];
            double width = param[1];
            double rateValue = (int)value;

            double ret = 0;
            // A width of 0 skips both divisions and returns 0, whatever the offset.
            if (width != 0)
            {
                ret = (rateValue / width) + (100.0 / width) * offset;
            }

            return (int)ret;
        }

        public object ConvertBack(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    [ValueConversion(typeof(CnaByteValue), typeof(String))]
    public class CnaByteValueToAtwSpeedConverter : IValueConverter
    {
        /// <summary>
        /// The raw code is shown one higher, so 0 reads as 1; an invalid value gives the empty
        /// string.
        /// </summary>
        public object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            CnaByteValue cnaByteValue = (CnaByteValue)value;
            string result = string.Empty;

            if (cnaByteValue.m_valid)
            {
                result = (cnaByteValue.m_value + 1).ToString();
            }
            return result;
        }

        public object ConvertBack(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    [ValueConversion(typeof(CnaShortValue), typeof(String))]
    public class CnaShortValueToSdrGainPaintDataConverter : IValueConverter
    {
        /// <summary>
        /// Scales the raw short so that 32768 corresponds to 48: 16384 gives 24.0, -16384 gives
        /// -24.0, and 32767 rounds to 48.0. Formatting uses the current culture, because none is
        /// passed to ToString.
        /// </summary>
        public object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            CnaShortValue cnaShortValue = (CnaShortValue)value;
            String result = String.Empty;

            if (cnaShortValue.m_valid)
            {
                result = ((float)(cnaShortValue.m_value * 48.0 / 32768.0)).ToString("F1");
                // A small negative raw value such as -1 (about -0.0015) can format as -0.0; it is
                // replaced so that zero shows without a sign.
                if (result == "-0.0")
                {
                    result = "0.0";
                }
            }
            return result;
        }

        /// <summary>
        /// Reverses Convert: parsed text in the range from -48 up to but excluding 48 becomes a
        /// valid short, truncated toward zero. For example, 24 gives 16384 and -48 gives -32768.
        /// </summary>
        public object ConvertBack(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            String aStr = (String)value;
            // The value starts out invalid, so every failing path returns m_valid false with a
            // value of 0.
            CnaShortValue cnaShortValue = new CnaShortValue() { m_valid = false, m_value = 0 };

            try
            {
                float fValue = 0f;
                // float.Parse uses the current culture. Text it cannot parse, or null, throws, and
                // the empty catch then returns the invalid default.
                fValue = float.Parse(aStr);
                // 48 itself is excluded so that the scaled result stays below 32768 and fits a
                // short; out-of-range numbers leave the value invalid.
                if (-48 <= fValue && 48f > fValue)
                {
                    cnaShortValue.m_value = (short)(fValue * 32768f / 48.0);
                    cnaShortValue.m_valid = true;
                }
            }
            catch
            {

            }

            return cnaShortValue;
        }
    }


}
