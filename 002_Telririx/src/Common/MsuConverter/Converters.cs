/*
 * Turns device status wrappers that pair an m_valid flag with an m_value into WPF display output:
 * status text, hex or decimal strings, and brush or style resources. The multi-value converters
 * read bound values by position and join labels with three-space separators. The iris and shutter
 * ones create a helper converter on each call to format the number and then add a prefix or unit.
 * The hex and decimal converters show an empty string for an invalid value, and parse text back
 * into a new wrapper that stays invalid with value 0 when parsing fails. The brush and style
 * converters choose between a selected and an unselected application resource by comparing m_value
 * with an optional bool parameter.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Telririx.Common.CnaClassLibrary;
using System.Linq;

namespace Telririx.Common.MsuConverter
{
    /// <summary>
    /// Builds a mode status line from four bool wrappers.
    /// </summary>
    public class ModeStateMultiValueConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string txt = "";

            // With fewer than four values the result is an empty string. Values are read by
            // position as test1, test2, bars and close, and each must be a CnaBoolValue for the
            // casts to succeed.
            if (values.Count() >= 4)
            {
                CnaBoolValue isTest1 = (CnaBoolValue)values[0];
                CnaBoolValue isTest2 = (CnaBoolValue)values[1];
                CnaBoolValue isBars = (CnaBoolValue)values[2];
                CnaBoolValue isClose = (CnaBoolValue)values[3];

                // A flag adds its label only when it is both valid and true. Each label except the
                // last ends in three spaces, so TEST2 and Close set gives "TEST2 ON   Close ON",
                // while TEST1 alone gives "TEST1 ON   " with trailing spaces.
                if (isTest1.m_valid && isTest1.m_value)
                {
                    txt = "TEST1 ON   ";
                }
                if (isTest2.m_valid && isTest2.m_value)
                {
                    txt += "TEST2 ON   ";
                }
                if (isBars.m_valid && isBars.m_value)
                {
                    txt += "Bars ON   ";
                }
                if (isClose.m_valid && isClose.m_value)
                {
                    txt += "Close ON";
                }
            }

            return txt;
        }

        /// <summary>
        /// Status text cannot be mapped back to the four flags, so bindings using this converter
        /// must be one-way.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }


    public class IrisStateMultiValueConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string txt = "";

            // Positional order is iris short, auto bool, then the two byte EXT indicators. Fewer
            // than four values gives an empty string.
            if (values.Count() >= 4)
            {
                CnaShortValue iris = (CnaShortValue)values[0];
                CnaBoolValue isAuto = (CnaBoolValue)values[1];
                CnaByteValue isExtBe = (CnaByteValue)values[2];
                CnaByteValue isExtDe = (CnaByteValue)values[3];

                if (iris.m_valid)
                {
                    // iris.m_valid is already known to be true here, so the helper gets a new
                    // valid wrapper holding the same m_value. Null targetType, parameter and
                    // culture are passed, so the helper must work without them.
                    ShortToIrisFPaintDataConverter cvt = new ShortToIrisFPaintDataConverter();
                    CnaShortValue cnaIris = new CnaShortValue() { m_valid = true, m_value = iris.m_value};
                    txt = (string)cvt.Convert(cnaIris, null, null, null);
                    // "---" and "CLS" are shown as returned, without a prefix. Any other non-empty
                    // result gets an F prefix, so a returned "4" becomes "F4   ". An empty result
                    // stays empty and adds no spacing.
                    if (txt.Equals("---") || txt.Equals("CLS"))
                    {
                        txt += "   ";
                    }
                    else    if (!txt.Equals(String.Empty))
                    {
                        txt = "F" + txt + "   ";
                    }
                }

                
                // These appends run even when iris is invalid, so the text can start directly with
                // "Auto".
                if (isAuto.m_valid && isAuto.m_value)
                {
                    txt += "Auto   ";
                }
                // Both EXT indicators are bytes that count as on when nonzero, so an m_value of 2
                // shows the label just as 1 does.
                if (isExtBe.m_valid && isExtBe.m_value != 0)
                {
                    txt += "EXT   ";
                }
                if (isExtDe.m_valid && isExtDe.m_value != 0)
                {
                    txt += "D EXT";
                }
            }

            return txt;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    public class ShutterStateMultiValueConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string txt = string.Empty;

            // Needs eight positional values. Index 6 is a plain bool and index 7 a
            // CHU_BloadCastFormatType, and both are passed unwrapped to the helper converters.
            // With fewer than eight values the result is an empty string.
            if (values.Count() >= 8)
            {
                CnaBoolValue isManual = (CnaBoolValue)values[0];
                CnaBoolValue isESS = (CnaBoolValue)values[1];
                CnaBoolValue isSS = (CnaBoolValue)values[2];
                CnaByteValue manualShutter = (CnaByteValue)values[3];
                CnaShortValue ecsFreq = (CnaShortValue)values[4];
                CnaByteValue slowShutter = (CnaByteValue)values[5];
                bool degShutter = (bool)values[6];
                CHU_BloadCastFormatType dispCh = (CHU_BloadCastFormatType)values[7];

                // If none of the three mode flags is valid, type keeps the enum default, and the
                // switch runs whichever case matches that value.
                ShutterModeType type = default(ShutterModeType);

                // A valid true flag wins in the order ECS, SLS, SHUTTER. If at least one flag is
                // valid but none is true, the mode is OFF. For example, ESS invalid, SS valid
                // false and manual valid true gives SHUTTER.
                if (isESS.m_valid || isSS.m_valid || isManual.m_valid)
                {
                    if (isESS.m_valid && isESS.m_value)
                    {
                        type = ShutterModeType.ECS;
                    }
                    else if (isSS.m_valid && isSS.m_value)
                    {
                        type = ShutterModeType.SLS;
                    }
                    else if (isManual.m_valid && isManual.m_value)
                    {
                        type = ShutterModeType.SHUTTER;
                    }
                    else
                    {
                        type = ShutterModeType.OFF;
                    }
                }

                switch (type)
                {
                    // OFF and SHUTTER produce the same manual-shutter text. The label still
                    // appears when manualShutter is invalid, just without a number.
                    case ShutterModeType.OFF:
                    case ShutterModeType.SHUTTER:
                        {
                            txt = "Shutter   ";
                            if (manualShutter.m_valid)
                            {
                                ShutterMultiValueConverter cnv = new ShutterMultiValueConverter();
                                // The helper receives degShutter and dispCh along with the
                                // rewrapped byte. The unit that follows uses the same flag: "Deg"
                                // when degShutter is true, otherwise "S".
                                txt += (String)cnv.Convert(new object[] { new CnaByteValue() { m_valid = true, m_value = manualShutter.m_value }, degShutter, dispCh }, null, null, null);
                                if (degShutter)
                                {
                                    txt += "Deg";
                                }
                                else
                                {
                                    txt += "S";
                                }
                            }
                        }
                        break;
                    case ShutterModeType.SLS:
                        {
                            txt = "Slow Shutter   ";
                            if (slowShutter.m_valid)
                            {
                                CnaByteValueToSlowShutterConverter cnv = new CnaByteValueToSlowShutterConverter();
                                // The slow shutter text gets no unit appended after the helper's
                                // result.
                                txt += (String)cnv.Convert(new CnaByteValue() { m_valid = true, m_value = slowShutter.m_value }, null, null, null);
                            }
                        }
                        break;
                    case ShutterModeType.ECS:
                        {
                            txt = "ECS   ";
                            if (ecsFreq.m_valid)
                            {
                                EcsMultiValueConverter cnv = new EcsMultiValueConverter();
                                // The ECS helper gets the frequency and dispCh. "Hz" is added only
                                // when ecsFreq is valid, so an invalid frequency leaves just "ECS
                                // ".
                                txt += (String)cnv.Convert(new object[] { new CnaShortValue() { m_valid = true, m_value = ecsFreq.m_value }, dispCh }, null, null, null);
                                txt += "Hz";
                            }
                        }
                        break;
                }
            }
            return txt;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    [ValueConversion(typeof(CnaIntValue), typeof(string))]
    public class CnaIntValueToHexStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            CnaIntValue cna = (CnaIntValue)value;
            string str = "";
            if (cna.m_valid)
            {
                // "x8" pads to eight lowercase hex digits: 255 gives "000000ff" and -1 gives
                // "ffffffff".
                str = cna.m_value.ToString("x8");
            }
            return str;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string str = (string)value;
            // The wrapper starts invalid with zero, so a failed parse returns that state instead
            // of throwing into the binding.
            CnaIntValue cna = new CnaIntValue() { m_valid = false, m_value = 0 };
            try
            {
                // Base-16 parsing reads the full 32-bit pattern, so "ffffffff" comes back as -1
                // and "000000ff" as 255. Bad characters or more than eight digits throw, the
                // exception is swallowed, and m_valid stays false.
                cna.m_value = System.Convert.ToInt32(str, 16);
                cna.m_valid = true;
            }
            catch (Exception)
            { }
            return cna;
        }
    }

    [ValueConversion(typeof(CnaShortValue), typeof(string))]
    public class CnaShortValueToHexStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            CnaShortValue cna = (CnaShortValue)value;
            string str = "";
            if (cna.m_valid)
            {
                // "x4" gives four digits, and a negative short such as -2 shows as "fffe".
                str = cna.m_value.ToString("x4");
            }
            return str;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string str = (string)value;
            CnaShortValue cna = new CnaShortValue() { m_valid = false, m_value = 0 };
            try
            {
                // ToInt16 in base 16 reads "fffe" back as -2, so negative values round-trip. More
                // than four digits fails and leaves the result invalid.
                cna.m_value = System.Convert.ToInt16(str, 16);
                cna.m_valid = true;
            }
            catch (Exception)
            { }
            return cna;
        }
    }

    [ValueConversion(typeof(CnaUShortValue), typeof(string))]
    public class CnaUShortValueToHexStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            CnaUShortValue cna = (CnaUShortValue)value;
            string str = "";
            if (cna.m_valid)
            {
                // Unsigned, so 65535 shows as "ffff" and every value fits in four digits.
                str = cna.m_value.ToString("x4");
            }
            return str;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string str = (string)value;
            CnaUShortValue cna = new CnaUShortValue() { m_valid = false, m_value = 0 };
            try
            {
                // A minus sign or more than four digits makes the parse fail, leaving m_valid
                // false and m_value 0.
                cna.m_value = System.Convert.ToUInt16(str, 16);
                cna.m_valid = true;
            }
            catch (Exception)
            { }
            return cna;
        }
    }

    [ValueConversion(typeof(CnaByteValue), typeof(string))]
    public class CnaByteValueToHexStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            CnaByteValue cna = (CnaByteValue)value;
            string str = "";
            if (cna.m_valid)
            {
                // "x2" pads to two digits, so 10 shows as "0a".
                str = cna.m_value.ToString("x2");
            }
            return str;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string str = (string)value;
            CnaByteValue cna = new CnaByteValue() { m_valid = false, m_value = 0 };
            try
            {
                // Anything above ff, such as "100", overflows a byte, is swallowed, and leaves the
                // result invalid.
                cna.m_value = System.Convert.ToByte(str, 16);
                cna.m_valid = true;
            }
            catch (Exception)
            { }
            return cna;
        }
    }

    [ValueConversion(typeof(CnaByteValue), typeof(string))]
    public class CnaByteValueToDecStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            CnaByteValue cna = (CnaByteValue)value;
            string str = "";
            if (cna.m_valid)
            {
                // "d" gives plain decimal with no padding, so 7 shows as "7".
                str = cna.m_value.ToString("d");
            }
            return str;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string str = (string)value;
            CnaByteValue cna = new CnaByteValue() { m_valid = false, m_value = 0 };
            try
            {
                // Base 10 accepts 0 to 255. "256" overflows and, like non-digit text, leaves
                // m_valid false.
                cna.m_value = System.Convert.ToByte(str, 10);
                cna.m_valid = true;
            }
            catch (Exception)
            { }
            return cna;
        }
    }

    [ValueConversion(typeof(CnaBoolValue), typeof(System.Windows.Media.Brush))]
    public class CnaBoolValueToGreenBrushConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            CnaBoolValue cnaValue = (CnaBoolValue)value;

            // With no parameter, true is the selected state. A given parameter must be a boxed
            // bool; false makes a false value show as selected.
            bool flagSelected = ((parameter == null) || (bool)parameter);

            System.Windows.Media.LinearGradientBrush brush = null;

            if (cnaValue.m_valid)
            {
                // The value is selected when m_value equals flagSelected. With no parameter, true
                // gives brushGreen and false gives brushGreenUnselectedRest.
                if ((flagSelected == true && cnaValue.m_value == true) || (flagSelected == false && cnaValue.m_value == false))
                {
                    // FindResource searches the application resources and throws if the key is
                    // missing, and the cast needs a LinearGradientBrush, so both keys must be
                    // defined with that type.
                    brush = (System.Windows.Media.LinearGradientBrush)System.Windows.Application.Current.FindResource("brushGreen");
                }
                else
                {
                    brush = (System.Windows.Media.LinearGradientBrush)System.Windows.Application.Current.FindResource("brushGreenUnselectedRest");
                }
            }
            else
            {
                // An invalid value shows the unselected brush whatever the parameter is.
                brush = (System.Windows.Media.LinearGradientBrush)System.Windows.Application.Current.FindResource("brushGreenUnselectedRest");
            }
            return brush;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    [ValueConversion(typeof(CnaBoolValue), typeof(Style))]
    public class CnaBoolValueToGreenCustomButtonStyleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            CnaBoolValue cnaValue = (CnaBoolValue)value;

            bool flagSelected = ((parameter == null) || (bool)parameter);

            Style style = null;

            if (cnaValue.m_valid)
            {
                // Uses the same matching rule as the green brush converter, but returns the green
                // button Style resources instead.
                if ((flagSelected == true && cnaValue.m_value == true) || (flagSelected == false && cnaValue.m_value == false))
                {
                    style = (Style)System.Windows.Application.Current.FindResource("GreenCustomButtonSelectedStyle");
                }
                else
                {
                    style = (Style)System.Windows.Application.Current.FindResource("GreenCustomButtonUnselectedStyle");
                }
            }
            else
            {
                style = (Style)System.Windows.Application.Current.FindResource("GreenCustomButtonUnselectedStyle");
            }
            return style;
        }

        /// <summary>
        /// Button look cannot be mapped back to a flag, so bindings must be one-way.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    [ValueConversion(typeof(CnaBoolValue), typeof(System.Windows.Media.Brush))]
    public class CnaBoolValueToYellowBrushConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            CnaBoolValue cnaValue = (CnaBoolValue)value;

            bool flagSelected = ((parameter == null) || (bool)parameter);

            System.Windows.Media.LinearGradientBrush brush = null;

            if (cnaValue.m_valid)
            {
                // Uses the same rule as the green converter but looks up brushBlueSelectedRest and
                // brushBlueUnselectedRest.
                if ((flagSelected == true && cnaValue.m_value == true) || (flagSelected == false && cnaValue.m_value == false))
                {
                    brush = (System.Windows.Media.LinearGradientBrush)System.Windows.Application.Current.FindResource("brushBlueSelectedRest");
                }
                else
                {
                    brush = (System.Windows.Media.LinearGradientBrush)System.Windows.Application.Current.FindResource("brushBlueUnselectedRest");
                }
            }
            else
            {
                brush = (System.Windows.Media.LinearGradientBrush)System.Windows.Application.Current.FindResource("brushBlueUnselectedRest");
            }
            return brush;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    [ValueConversion(typeof(CnaBoolValue), typeof(Style))]
    public class CnaBoolValueToBlueCustomButtonStyleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            CnaBoolValue cnaValue = (CnaBoolValue)value;

            bool flagSelected = ((parameter == null) || (bool)parameter);

            Style style = null;

            if (cnaValue.m_valid)
            {
                // Picks the blue button style using the same value-equals-parameter rule, and
                // falls back to unselected when the value is invalid.
                if ((flagSelected == true && cnaValue.m_value == true) || (flagSelected == false && cnaValue.m_value == false))
                {
                    style = (Style)System.Windows.Application.Current.FindResource("BlueCustomButtonSelectedStyle");
                }
                else
                {
                    style = (Style)System.Windows.Application.Current.FindResource("BlueCustomButtonUnselectedStyle");
                }
            }
            else
            {
                style = (Style)System.Windows.Application.Current.FindResource("BlueCustomButtonUnselectedStyle");
            }
            return style;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    [ValueConversion(typeof(CnaBoolValue), typeof(Style))]
    public class SkinGateBlueCustomButtonStyleMultiValueConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The parameter applies to the combined skin-and-gate state rather than to either
            // value alone.
            bool flagSelected = ((parameter == null) || (bool)parameter);

            Style style = null;

            if (values.Count() >= 2)
            {
                CnaBoolValue cnaSkinOn = (CnaBoolValue)values[0];
                CnaBoolValue cnaGateOn = (CnaBoolValue)values[1];
            
                // Both values must be valid, and both must be true to count as on. For example,
                // skin on with gate off and no parameter gives isOn false, so no selected style is
                // chosen.
                bool isValid = cnaSkinOn.m_valid && cnaGateOn.m_valid;
                bool isOn = cnaSkinOn.m_value && cnaGateOn.m_value;

                if (isValid)
                {
                    if ((flagSelected == true && isOn == true) || (flagSelected == false && isOn == false))
                    {
                        style = (Style)System.Windows.Application.Current.FindResource("BlueCustomButtonSelectedStyle");
                    }
                }
            }
            
            // Any path that did not pick the selected style ends here with the unselected style.
            // This includes fewer than two values, either value invalid, or a mismatch with the
            // parameter.
            if (style == null)
            {
                style = (Style)System.Windows.Application.Current.FindResource("BlueCustomButtonUnselectedStyle");
            }

            return style;
        }

        /// <summary>
        /// Two flags cannot be recovered from a style, so this converter is one-way like the other
        /// multi-value converters.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
