/*
 * Maps values reported by camera control devices to text, graphics, brushes and styles for WPF
 * bindings, with one converter class per display. Most converters cast the bound value to a
 * Cna*Value wrapper and check m_valid. A valid value is then looked up by a linear scan of a
 * static step table, where the first matching code wins, and codes missing from the table get a
 * fallback. The brush and style converters look up named application resources on every call, so
 * those keys must exist in the application's resource dictionaries at that time. The two lens file
 * multi-converters share the same 1-based numbering and " n: name" format, so list items and the
 * current selection render identically. No converter supports ConvertBack, so every binding that
 * uses one must be OneWay or OneTime.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;

namespace Telririx.Common.MsuConverter
{
    //-------------------------------- CnaUShortValue
    [ValueConversion(typeof(CnaClassLibrary.CnaUShortValue), typeof(string))]
    public class CnaUShortValueToCcuModelNameConverter : IValueConverter
    {
        /// <summary>
        /// Returned only for a valid code that is not in the table; an invalid value yields an
        /// empty string, not this name.
        /// </summary>
        public const string cUnknownModelName = "Sony CCU";

        /// <summary>
        /// Maps 16-bit codes to display names and is scanned in order by Convert. Codes need not be
        /// contiguous or sorted, but if a code were listed twice only its first entry could ever be
        /// shown.
        /// </summary>
        public static StepDataUW[] m_steps = new StepDataUW[] 
        {
            new StepDataUW(){ m_value = 0x2000, m_label="BVP-700"},
            new StepDataUW(){ m_value = 0x4000, m_label="CCU-700"},
            new StepDataUW(){ m_value = 0x4001, m_label="CCU-550"},
            new StepDataUW(){ m_value = 0x4002, m_label="HDCU-700"},
            new StepDataUW(){ m_value = 0x4003, m_label="CCU-900"},
            new StepDataUW(){ m_value = 0x4004, m_label="HDCU-900"},
            new StepDataUW(){ m_value = 0x4005, m_label="HDCU-950"},
            new StepDataUW(){ m_value = 0x4006, m_label="WLL-CA-50"},
            new StepDataUW(){ m_value = 0x4007, m_label="WLL-RX-50"},
            new StepDataUW(){ m_value = 0x4008, m_label="CCU-590"},
            new StepDataUW(){ m_value = 0x4009, m_label="CCU-790"},
            new StepDataUW(){ m_value = 0x400a, m_label="CCU-TX50"},
            new StepDataUW(){ m_value = 0x400b, m_label="HDCU1000"},
            new StepDataUW(){ m_value = 0x400c, m_label="HDCU1500"},
            new StepDataUW(){ m_value = 0x400d, m_label="HDCU3300"},
            new StepDataUW(){ m_value = 0x400e, m_label="HDCU1080"},
            new StepDataUW(){ m_value = 0x400f, m_label="HSCU-300"},
            new StepDataUW(){ m_value = 0x4010, m_label="HXCU-100"},
            new StepDataUW(){ m_value = 0x4011, m_label="HDCU3300R"},
            new StepDataUW(){ m_value = 0x4012, m_label="HDC-P1(IF)"},
            new StepDataUW(){ m_value = 0x4013, m_label="HSCU-E80"},
            new StepDataUW(){ m_value = 0x4014, m_label="HXCU-D70"},
            new StepDataUW(){ m_value = 0x4015, m_label="HDCU2000"},
            new StepDataUW(){ m_value = 0x4016, m_label="HDCU2500"},
            new StepDataUW(){ m_value = 0x4017, m_label="HDCU2080"},
            new StepDataUW(){ m_value = 0x4018, m_label="HDCU1800"},
            new StepDataUW(){ m_value = 0x4019, m_label="HXCU-FB70"},
            new StepDataUW(){ m_value = 0x401A, m_label="HDCU1700"},
            new StepDataUW(){ m_value = 0x401B, m_label="HSCU300R"},
            new StepDataUW(){ m_value = 0x401C, m_label="HSCU300RF"},
            new StepDataUW(){ m_value = 0x401D, m_label="HXCU-TX70"},
            new StepDataUW(){ m_value = 0x401E, m_label="HSCU-E80R"},
            new StepDataUW(){ m_value = 0x401F, m_label="HSCU-E85RF"},
            new StepDataUW(){ m_value = 0x4020, m_label="HXC-P70(IF)"},
            new StepDataUW(){ m_value = 0x4021, m_label="HDCU4300"},
            new StepDataUW(){ m_value = 0x4022, m_label="HDCU2580"},
            new StepDataUW(){ m_value = 0x4023, m_label="UHCU-8300"},
            new StepDataUW(){ m_value = 0x4024, m_label="HXCU-FB80"},
            new StepDataUW(){ m_value = 0x4025, m_label="HDCU3100"},
            new StepDataUW(){ m_value = 0x4026, m_label="HDCU3170"},
            new StepDataUW(){ m_value = 0x4027, m_label="HDCU3500"},
            new StepDataUW(){ m_value = 0x4028, m_label="HDCU5000"},
            new StepDataUW(){ m_value = 0x4029, m_label="HDCU5500"},
            new StepDataUW(){ m_value = 0x402A, m_label="HDC-P50(IF)"},
            new StepDataUW(){ m_value = 0x402B, m_label="HDCE-TX30"},
            new StepDataUW(){ m_value = 0x402C, m_label="HDCE-TX50"},
            new StepDataUW(){ m_value = 0x402D, m_label="HDC-P31(IF)"},
            new StepDataUW(){ m_value = 0x5FFB, m_label="CCU-9000"},
            new StepDataUW(){ m_value = 0x5FFC, m_label="CCU-350"},
            new StepDataUW(){ m_value = 0x5FFD, m_label="CCU-355"},
            new StepDataUW(){ m_value = 0x5FFE, m_label="CCU-371"},
            new StepDataUW(){ m_value = 0x5FFF, m_label="CCU-370"},
            new StepDataUW(){ m_value = 0xD108, m_label="HDRC-4000"},
        };

        /// <summary>
        /// Gets the label by comparing each entry's m_value with the bound code. For example, a
        /// valid 0x4003 yields "CCU-900", a valid 0x1234 yields cUnknownModelName, and any invalid
        /// value yields "".
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The bound object must be a CnaUShortValue; any other type makes this cast throw
            // InvalidCastException instead of producing a blank label.
            CnaClassLibrary.CnaUShortValue cnaValue = (CnaClassLibrary.CnaUShortValue)(value);

            string str = "";
            if (cnaValue.m_valid)
            {
                foreach (StepDataUW step in m_steps)
                {
                    if (step.m_value == cnaValue.m_value)
                    {
                        str = step.m_label;
                        break;
                    }
                }
                // An empty string here means no entry matched, because every label in the table is
                // non-empty; an entry added with an empty label would also display as the fallback
                // name.
                if (string.IsNullOrEmpty(str))
                {
                    str = cUnknownModelName;
                }
            }
            return str;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Any attempt to write back through this converter throws NotSupportedException.
            throw new NotSupportedException();
        }
    }

    //-------------------------------- CnaUShortValue
    [ValueConversion(typeof(CnaClassLibrary.CnaUShortValue), typeof(string))]
    public class CnaUShortValueToBpuModelNameConverter : IValueConverter
    {
        /// <summary>
        /// Fallback for valid codes outside this converter's four entries.
        /// </summary>
        public const string cUnknownModelName = "Sony BPU";

        /// <summary>
        /// This table is separate from the one above: 0xD108 is listed there as "HDRC-4000" but not
        /// here, so the same raw code shows cUnknownModelName when bound through this converter.
        /// </summary>
        public static StepDataUW[] m_steps = new StepDataUW[]
        {
            new StepDataUW(){ m_value = 0xD104, m_label="BPU4000"},
            new StepDataUW(){ m_value = 0xD105, m_label="BPU8000"},
            new StepDataUW(){ m_value = 0xD106, m_label="BPU4500"},
            new StepDataUW(){ m_value = 0xD107, m_label="BPU4800"}
        };

        /// <summary>
        /// Uses the same lookup as the control unit converter, so a valid 0xD106 yields "BPU4500",
        /// a valid 0x0001 yields cUnknownModelName, and an invalid value yields "".
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            CnaClassLibrary.CnaUShortValue cnaValue = (CnaClassLibrary.CnaUShortValue)(value);

            string str = "";
            if (cnaValue.m_valid)
            {
                foreach (StepDataUW step in m_steps)
                {
                    if (step.m_value == cnaValue.m_value)
                    {
                        str = step.m_label;
                        break;
                    }
                }
                if (string.IsNullOrEmpty(str))
                {
                   str = cUnknownModelName;
                }
            }
            return str;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    //-------------------------------- CnaByteValue
    [ValueConversion(typeof(CnaClassLibrary.CnaByteValue), typeof(string))]
    public class CnaByteValueToAutoIrisWindowPatternConverter : IValueConverter
    {
        /// <summary>
        /// Window pattern codes 0–6. The graphic converter below uses the same codes, so text and
        /// picture agree when both are bound to one value.
        /// </summary>
        public static StepData[] m_steps = new StepData[] 
        {
            new StepData(){m_value = 0, m_label="lower"},
            new StepData(){m_value = 1, m_label="center"},
            new StepData(){m_value = 2, m_label="pillar"},
            new StepData(){m_value = 3, m_label="all" },
            new StepData(){m_value = 4, m_label="center-low" },
            new StepData(){m_value = 5, m_label="upper" },
            new StepData(){m_value = 6, m_label="Variable-Window"},
        };

        /// <summary>
        /// Unlike the model name converters, a valid code with no entry is shown as its raw byte in
        /// hex rather than as a fixed name.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            CnaClassLibrary.CnaByteValue cnaValue = (CnaClassLibrary.CnaByteValue)(value);

            string str = "";
            if (cnaValue.m_valid)
            {
                foreach (StepData step in m_steps)
                {
                    if (step.m_value == cnaValue.m_value)
                    {
                        str = step.m_label;
                        break;
                    }
                }
                if (string.IsNullOrEmpty(str))
                {
                    // The "x2" format gives two lowercase hex digits padded with a zero, so a code
                    // of 7 shows as "0x07" and 200 shows as "0xc8".
                    str = "0x" + cnaValue.m_value.ToString("x2");
                }
            }
            return str;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
    /// <summary>
    /// Pairs a byte code with any displayable object. m_graphic may hold either a resource element
    /// or plain text, so consumers must accept both.
    /// </summary>
    public class StepDataGraphic
    {
        public byte m_value;
        public object m_graphic;
    }

    //-------------------------------- CnaByteValue
    [ValueConversion(typeof(CnaClassLibrary.CnaByteValue), typeof(object))]
    public class CnaByteValueToAutoIrisWindowPatternGraphicConverter : IValueConverter
    {
        /// <summary>
        /// This is an instance field, so the FindResource calls run each time the converter is
        /// constructed, not on each conversion. Application.Current must exist at that point, and
        /// each key must resolve to a Border, or construction throws. Code 6 maps to the text
        /// "Variable" instead of a drawn pattern.
        /// </summary>
        public StepDataGraphic[] m_steps = new StepDataGraphic[] 
        {
            new StepDataGraphic(){m_value = 0, m_graphic=(System.Windows.Controls.Border)System.Windows.Application.Current.FindResource("PatternTop")},
            new StepDataGraphic(){m_value = 1, m_graphic=(System.Windows.Controls.Border)System.Windows.Application.Current.FindResource("PatternTopBottomLeftRight")},
            new StepDataGraphic(){m_value = 2, m_graphic=(System.Windows.Controls.Border)System.Windows.Application.Current.FindResource("PatternLeftRight")},
            new StepDataGraphic(){m_value = 3, m_graphic=(System.Windows.Controls.Border)System.Windows.Application.Current.FindResource("PatternUniform") },
            new StepDataGraphic(){m_value = 4, m_graphic=(System.Windows.Controls.Border)System.Windows.Application.Current.FindResource("PatternTopLeftRight") },
            new StepDataGraphic(){m_value = 5, m_graphic=(System.Windows.Controls.Border)System.Windows.Application.Current.FindResource("PatternBottom") },
            new StepDataGraphic(){m_value = 6, m_graphic="Variable"},
        };

        /// <summary>
        /// The result type varies: a Border for codes 0–5, the string "Variable" for 6, a hex
        /// string such as "0x09" for other valid codes, and null for an invalid value. The target
        /// property must therefore accept arbitrary content, such as ContentControl.Content.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            CnaClassLibrary.CnaByteValue cnaValue = (CnaClassLibrary.CnaByteValue)(value);

            object obj = null;
            if (cnaValue.m_valid)
            {
                foreach (StepDataGraphic step in m_steps)
                {
                    if (step.m_value == cnaValue.m_value)
                    {
                        obj = step.m_graphic;
                        break;
                    }
                }
                // A null here means no code matched, because every entry holds an object. The raw
                // byte is then returned as text in place of a graphic.
                if (object.Equals(obj, null))
                {
                    return "0x" + cnaValue.m_value.ToString("x2");
                }
            }
            return obj;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    //-------------------------------- CnaByteValue
    [ValueConversion(typeof(CnaClassLibrary.CnaByteValue), typeof(string))]
    public class CnaByteValueToFlickerReduceAreaConverter : IValueConverter
    {
        /// <summary>
        /// Codes 0–10 map to area labels, with 9 and 10 being the "H&amp;V" and "V" entries. A
        /// valid 11 or higher is shown in hex, for example 11 as "0x0b".
        /// </summary>
        public static StepData[] m_steps = new StepData[] 
        {
            new StepData(){m_value = 0, m_label="ALL"},
            new StepData(){m_value = 1, m_label="Left"},
            new StepData(){m_value = 2, m_label="Right"},
            new StepData(){m_value = 3, m_label="Top"},
            new StepData(){m_value = 4, m_label="Bottom"},
            new StepData(){m_value = 5, m_label="Upper Left"},
            new StepData(){m_value = 6, m_label="Upper Right"},
            new StepData(){m_value = 7, m_label="Down Left"},
            new StepData(){m_value = 8, m_label="Down Right"},

            new StepData() { m_value = 9, m_label = "H&V" },
            new StepData() { m_value = 10, m_label = "V" }
        };

        /// <summary>
        /// Looks up the area label in the table above; an invalid value yields "".
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            CnaClassLibrary.CnaByteValue cnaValue = (CnaClassLibrary.CnaByteValue)(value);

            string str = "";
            if (cnaValue.m_valid)
            {
                foreach (StepData step in m_steps)
                {
                    if (step.m_value == cnaValue.m_value)
                    {
                        str = step.m_label;
                        break;
                    }
                }
                if (string.IsNullOrEmpty(str))
                {
                    str = "0x" + cnaValue.m_value.ToString("x2");
                }
            }
            return str;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    //-------------------------------- CnaByteValue
    [ValueConversion(typeof(CnaClassLibrary.CnaByteValue), typeof(string))]
    public class CnaByteValueToFlickerReduceAverageModeConverter : IValueConverter
    {
        /// <summary>
        /// Three averaging choices. A valid 2 displays "1.0", and a valid 3 has no entry and
        /// displays "0x03".
        /// </summary>
        public static StepData[] m_steps = new StepData[] 
        {
            new StepData(){m_value = 0, m_label="OFF"},
            new StepData(){m_value = 1, m_label="0.5"},
            new StepData(){m_value = 2, m_label="1.0"},
        };

        /// <summary>
        /// Uses the same lookup and hex fallback as the other byte converters; an invalid value
        /// yields "".
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            CnaClassLibrary.CnaByteValue cnaValue = (CnaClassLibrary.CnaByteValue)(value);

            string str = "";
            if (cnaValue.m_valid)
            {
                foreach (StepData step in m_steps)
                {
                    if (step.m_value == cnaValue.m_value)
                    {
                        str = step.m_label;
                        break;
                    }
                }
                if (string.IsNullOrEmpty(str))
                {
                    str = "0x" + cnaValue.m_value.ToString("x2");
                }
            }
            return str;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    [ValueConversion(typeof(CnaClassLibrary.FtStat), typeof(System.Windows.Media.Brush))]
    public class FtStatToButtonBgBrushConverter : IValueConverter
    {
        /// <summary>
        /// Groups states into three looks: FTSTAT_IDLE and FTSTAT_SUCCESS share the unselected brush, FTSTAT_EXECUTING gets the
        /// selected brush, and FTSTAT_INTERRUPT and FTSTAT_FAILURE share red. Any other FtStat value falls to
        /// default, which also uses the unselected brush.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            System.Windows.Media.LinearGradientBrush brush = null;

            switch ((CnaClassLibrary.FtStat)value)
            {
                case CnaClassLibrary.FtStat.FTSTAT_IDLE:
                case CnaClassLibrary.FtStat.FTSTAT_SUCCESS:
                    // Each key must hold a LinearGradientBrush. A resource of another brush type
                    // under the same key makes this cast throw InvalidCastException.
                    brush = (System.Windows.Media.LinearGradientBrush)System.Windows.Application.Current.FindResource("brushBlueUnselectedRest");
                    break;

                case CnaClassLibrary.FtStat.FTSTAT_EXECUTING:
                    brush = (System.Windows.Media.LinearGradientBrush)System.Windows.Application.Current.FindResource("brushBlueSelectedRest");
                    break;

                case CnaClassLibrary.FtStat.FTSTAT_INTERRUPT:
                case CnaClassLibrary.FtStat.FTSTAT_FAILURE:
                    brush = (System.Windows.Media.LinearGradientBrush)System.Windows.Application.Current.FindResource("brushRed");
                    break;

                default:
                    brush = (System.Windows.Media.LinearGradientBrush)System.Windows.Application.Current.FindResource("brushBlueUnselectedRest");
                    break;
            }
            return brush;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    [ValueConversion(typeof(CnaClassLibrary.FtStat), typeof(System.Windows.Style))]
    public class FtStatToBlueCustomButtonStyleConverter : IValueConverter
    {
        /// <summary>
        /// Uses the same state grouping as FtStatToButtonBgBrushConverter, so a button bound
        /// through both converters keeps its background and style consistent. Each key must resolve
        /// to a Style, or the cast throws.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            System.Windows.Style style = (System.Windows.Style)System.Windows.Application.Current.FindResource("BlueCustomButtonUnselectedStyle");
            switch ((CnaClassLibrary.FtStat)value)
            {
                case CnaClassLibrary.FtStat.FTSTAT_IDLE:
                case CnaClassLibrary.FtStat.FTSTAT_SUCCESS:
                    style = (System.Windows.Style)System.Windows.Application.Current.FindResource("BlueCustomButtonUnselectedStyle");
                    break;

                case CnaClassLibrary.FtStat.FTSTAT_EXECUTING:
                    style = (System.Windows.Style)System.Windows.Application.Current.FindResource("BlueCustomButtonSelectedStyle");
                    break;

                case CnaClassLibrary.FtStat.FTSTAT_INTERRUPT:
                case CnaClassLibrary.FtStat.FTSTAT_FAILURE:
                    // Busy and error states share the red selected style, so the two cannot be
                    // told apart by style alone.
                    style = (System.Windows.Style)System.Windows.Application.Current.FindResource("RedCustomButtonSelectedStyle");
                    break;

                default:
                    style = (System.Windows.Style)System.Windows.Application.Current.FindResource("BlueCustomButtonUnselectedStyle");
                    break;
            }

            return style;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    //-------------------------------- CnaByteValue
    [ValueConversion(typeof(CnaClassLibrary.CnaByteValue), typeof(string))]
    public class CnaByteValueToMicGainSelectConverter : IValueConverter
    {
        /// <summary>
        /// Only codes 28–32 have labels, and each step of one lowers the label by 10 dB: 28 shows
        /// "60dB", 30 shows "40dB" and 32 shows "20dB".
        /// </summary>
        public static StepData[] m_steps = new StepData[] 
        {
            new StepData(){m_value = 28, m_label="60dB"},
            new StepData(){m_value = 29, m_label="50dB"},
            new StepData(){m_value = 30, m_label="40dB"},
            new StepData(){m_value = 31, m_label="30dB"},
            new StepData(){m_value = 32, m_label="20dB"},
        };

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            CnaClassLibrary.CnaByteValue cnaValue = (CnaClassLibrary.CnaByteValue)(value);

            string str = "";
            if (cnaValue.m_valid)
            {
                foreach (StepData step in m_steps)
                {
                    if (step.m_value == cnaValue.m_value)
                    {
                        str = step.m_label;
                        break;
                    }
                }
                if (string.IsNullOrEmpty(str))
                {
                    // Out-of-table codes such as a valid 27 or 33 show
                    // ConverterUtil.step_out_of_range rather than hex, unlike the neighbouring
                    // byte converters.
                    str = ConverterUtil.step_out_of_range;
                }
            }
            return str;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    //-------------------------------- CnaByteValue
    [ValueConversion(typeof(CnaClassLibrary.CnaByteValue), typeof(string))]
    public class CnaByteValueToInterpolationCoefficienceConverter : IValueConverter
    {
        /// <summary>
        /// Codes 0–4 are labelled A to E in order; a valid 5 shows as "0x05".
        /// </summary>
        public static StepData[] m_steps = new StepData[] 
        {
            new StepData(){m_value = 0, m_label="A"},
            new StepData(){m_value = 1, m_label="B"},
            new StepData(){m_value = 2, m_label="C"},
            new StepData(){m_value = 3, m_label="D"},
            new StepData(){m_value = 4, m_label="E"},
        };

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            CnaClassLibrary.CnaByteValue cnaValue = (CnaClassLibrary.CnaByteValue)(value);

            string str = "";
            if (cnaValue.m_valid)
            {
                foreach (StepData step in m_steps)
                {
                    if (step.m_value == cnaValue.m_value)
                    {
                        str = step.m_label;
                        break;
                    }
                }
                if (string.IsNullOrEmpty(str))
                {
                    str = "0x" + cnaValue.m_value.ToString("x2");
                }
            }
            return str;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    //-------------------------------- CnaByteValue
    [ValueConversion(typeof(CnaClassLibrary.CnaByteValue), typeof(string))]
    public class CnaByteValueToAspectSelectConverter : IValueConverter
    {

        /// <summary>
        /// The table starts at 1, so a valid 0 has no entry and shows as "0x00".
        /// </summary>
        public static StepData[] m_steps = new StepData[] 
        {
            new StepData(){m_value = 1, m_label="Crop"},
            new StepData(){m_value = 2, m_label="Letter Box"},
            new StepData(){m_value = 3, m_label="Squeeze"}
        };
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            CnaClassLibrary.CnaByteValue cnaValue = (CnaClassLibrary.CnaByteValue)(value);

            string str = "";
            if (cnaValue.m_valid)
            {
                foreach (StepData step in m_steps)
                {
                    if (step.m_value == cnaValue.m_value)
                    {
                        str = step.m_label;
                        break;
                    }
                }
                if (string.IsNullOrEmpty(str))
                {
                    str = "0x" + cnaValue.m_value.ToString("x2");
                }
            }
            return str;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    [ValueConversion(typeof(CnaClassLibrary.CnaByteValue), typeof(string))]
    public class CnaByteValueToLetterBoxModeNameConverter : IValueConverter
    {
        /// <summary>
        /// Each code step takes one from the width term, so 0 shows "16:9" and 4 shows "12:9"; a
        /// valid 5 shows "0x05".
        /// </summary>
        public static StepData[] m_steps = new StepData[] 
        {
            new StepData(){m_value = 0, m_label="16:9"},
            new StepData(){m_value = 1, m_label="15:9"},
            new StepData(){m_value = 2, m_label="14:9"},
            new StepData(){m_value = 3, m_label="13:9"},
            new StepData(){m_value = 4, m_label="12:9"},
        };

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            CnaClassLibrary.CnaByteValue cnaValue = (CnaClassLibrary.CnaByteValue)(value);

            string str = "";
            if (cnaValue.m_valid)
            {
                foreach (StepData step in m_steps)
                {
                    if (step.m_value == cnaValue.m_value)
                    {
                        str = step.m_label;
                        break;
                    }
                }
                if (string.IsNullOrEmpty(str))
                {
                    str = "0x" + cnaValue.m_value.ToString("x2");
                }
            }
            return str;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    [ValueConversion(typeof(bool), typeof(System.Windows.Media.Brush))]
    public class BoolToRadioGreenBrushConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Convert.ToBoolean treats null as false, accepts bool values, numbers and the strings
            // "True" and "False", and throws on objects it cannot convert. A false value returns
            // null, so the target property gets no brush.
            if (!System.Convert.ToBoolean(value))
            {
                return null;
            }

            // The resource must be a SolidColorBrush, or this cast throws InvalidCastException.
            return (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushRadioGreen");
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    [ValueConversion(typeof(bool), typeof(System.Windows.Media.Brush))]
    public class BoolToRadioBlueBrushConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Follows the same rules as BoolToRadioGreenBrushConverter, but uses the blue brush.
            if (!System.Convert.ToBoolean(value))
            {
                return null;
            }

            return (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushRadioBlue");
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    //-------------------------------- CnaBoolValue
    [ValueConversion(typeof(CnaClassLibrary.CnaBoolValue), typeof(System.Windows.Media.Brush))]
    public class CnaBoolValueToRadioGreenBrushConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            CnaClassLibrary.CnaBoolValue cnaValue = (CnaClassLibrary.CnaBoolValue)(value);
            // The parameter is optional here: null means green is shown when the value is true. A
            // non-null parameter must be a boxed bool. A plain XAML ConverterParameter such as
            // "False" arrives as a string and makes the unboxing throw.
            bool trueFlag = (parameter == null) ? true : (bool)parameter;

            System.Windows.Media.Brush brush = null;
            if (cnaValue.m_valid)
            {
                // The condition is equivalent to m_value == trueFlag. With trueFlag false, a valid
                // false value gives green and a valid true value gives null; an invalid value
                // always gives null.
                if ((trueFlag && (cnaValue.m_value)) ||
                    (!trueFlag && (!cnaValue.m_value)))
                {
                    brush = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushRadioGreen");
                }
            }
            return brush;

        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    //-------------------------------- CnaBoolValue
    [ValueConversion(typeof(CnaClassLibrary.CnaBoolValue), typeof(System.Windows.Media.Brush))]
    public class CnaBoolValueToRadioBgConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            CnaClassLibrary.CnaBoolValue cnaValue = (CnaClassLibrary.CnaBoolValue)(value);
            // Unlike the green converter, the parameter is required here: a null or non-bool
            // parameter makes this unboxing throw.
            bool trueFlag = (bool)parameter;

            System.Windows.Media.Brush brush = null;
            if (cnaValue.m_valid)
            {
                // The same match rule applies as in the green converter: the blue brush is
                // returned only when the valid value equals the parameter.
                if ((trueFlag && (cnaValue.m_value)) ||
                    (!trueFlag && (!cnaValue.m_value)))
                {
                    brush = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushRadioBlue");
                }
            }
            return brush;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    //-------------------------------- CnaByteValue
    [ValueConversion(typeof(CnaClassLibrary.CnaByteValue), typeof(System.Windows.Media.Brush))]
    public class CnaByteValueToRadioBgConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            CnaClassLibrary.CnaByteValue cnaValue = (CnaClassLibrary.CnaByteValue)(value);
            System.Windows.Media.Brush brush = null;

            if (cnaValue.m_valid)
            {
                // The parameter must be a boxed int; a byte or string parameter throws on
                // unboxing. Each radio button passes its own code, and only the button whose code
                // equals the current value gets blue. For example, parameter 2 with a valid value
                // of 2 gives blue, and a value of 3 gives null.
                if ((int)parameter == cnaValue.m_value)
                {
                    brush = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("brushRadioBlue");
                }
            }
            return brush;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    [ValueConversion(typeof(string[]), typeof(StepData[]))]
    public class StringArrayToStepDataArrayConverter : IValueConverter
    {
        /// <summary>
        /// A null or empty array returns null, not an empty array. Otherwise each string's position
        /// becomes its code, so {"X","Y"} gives X with code 0 and Y with code 1.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string[] strings = (string[])value;
            StepData[] steps = null;
            if (strings != null)
            {
                if (strings.Count() > 0)
                {
                    steps = new StepData[strings.Count()];
                    for (int i = 0; i < strings.Count(); i++)
                    {
                        StepData step = new StepData();
                        step.m_label = strings[i];
                        // The byte cast keeps only the low 8 bits, so with more than 256 strings,
                        // index 256 becomes code 0 again and codes repeat.
                        step.m_value = (byte)i;
                        steps[i] = step;
                    }
                }
            }
            return steps;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    public class LensfileNameToStepDataArrayMultiValueConverter : IMultiValueConverter
    {
        /// <summary>
        /// values[0] must be the lens file count and values[1] the name array, in that order. A
        /// null name array is tolerated, but a wrong type at either position makes a cast throw.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            CnaClassLibrary.CnaByteValue countValue = (CnaClassLibrary.CnaByteValue)values[0];
            CnaClassLibrary.CnaStringValue[] lensfileNames = (CnaClassLibrary.CnaStringValue[])values[1];

            List<StepData> steps = new List<StepData>();

            if (countValue.m_valid)
            {
                if ((countValue.m_value > 0) && (lensfileNames != null))
                {
                    if (lensfileNames.Count() > 0)
                    {
                        // Takes the smaller of the reported count and the array length, so a count
                        // of 5 with 3 names lists at most 3 entries, and a count of 2 with 5 names
                        // lists 2.
                        int count = System.Math.Min((int)countValue.m_value, lensfileNames.Count());
                        for (int i = 0; i < count; i++)
                        {
                            // Invalid names are skipped, but numbering keeps their positions. For
                            // example, names [A, invalid, C] with a count of 3 give " 1: A" with
                            // code 1 and " 3: C" with code 3, and no code 2.
                            if (lensfileNames[i].m_valid)
                            {
                                StepData step = new StepData();
                                // The "{0,2}" format right-aligns the number in two characters, so
                                // 1 renders " 1: A" and 12 renders "12: A". Codes are 1-based,
                                // which matches the index expected by
                                // LensfileNameMultiValueConverter.
                                step.m_label = string.Format("{0,2}: {1}", i + 1, lensfileNames[i].m_value);
                                step.m_value = (byte)(i + 1);
                                steps.Add(step);
                            }
                        }
                    }
                }
            }

            // Always returns an array, which is empty when the count is invalid or zero or there
            // are no names. StringArrayToStepDataArrayConverter returns null in the same
            // situations.
            return steps.ToArray();
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    public class LensfileNameMultiValueConverter : IMultiValueConverter
    {
        /// <summary>
        /// Builds the label for the currently selected lens file in the same " n: name" format as
        /// the list converter, so the selection text matches its list item.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            CnaClassLibrary.CnaByteValue indexValue = (CnaClassLibrary.CnaByteValue)values[0];
            CnaClassLibrary.CnaStringValue[] lensfileNames = (CnaClassLibrary.CnaStringValue[])values[1];

            string label = string.Empty;

            if (indexValue.m_valid)
            {
                // The selection value is 1-based. A value of 0 gives index -1, which fails the
                // range check and leaves the label empty. A value of 3 reads lensfileNames[2] and
                // shows " 3: " followed by that name.
                int index = indexValue.m_value - 1;
                if ((lensfileNames != null) && (0 <= index) && (index < lensfileNames.Count()))
                {
                    // An invalid name at the selected index yields an empty label, just as the
                    // list converter omits that entry.
                    if (lensfileNames[index].m_valid)
                    {
                        label = string.Format("{0,2}: {1}", indexValue.m_value, lensfileNames[index].m_value);
                    }
                }
            }

            return label;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
