/*
 * Converts a signed 16-bit highlight creation point to a percentage from 0.0 to 108.0 with one
 * decimal and a % sign, and parses such text back. The stored value is treated as offset binary:
 * flipping bit 15 turns -32768..32767 into 0..65535 before scaling, and ConvertBack flips it
 * again.
 */
using System;
using System.Windows;
using System.Windows.Data;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Common.MsuConverter
{
    /// <summary>
    /// 내부 데이터: 테이블 번호와 같이 음수를 지원하지 않지만 2의 보수로 음수 표현이 가능한 데이터
    /// 표현 상 소수점 1자리까지 표현됨
    /// 
    /// V2에서 0~100%에서 0~108%로 변경됨
    /// </summary>
    [ValueConversion(typeof(CnaShortValue), typeof(string))]
    public class ShortToHighlightCreationPointPaintDataConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            CnaShortValue val = (CnaShortValue)value;
            string outValue = string.Empty;
            if (val.m_valid)
            {
                // short c# to ushort c++
                uint x = (uint)(((ushort)val.m_value ^ 0x8000) * 108 * 10);
                // After the flip and the multiply by 1080 (tenths of 108%), adding 32767 rounds
                // the division by 65535. For example, m_value 0 becomes 32768 * 1080 + 32767,
                // which divides to 540 and shows " 54.0%"; 32767 gives 1080, shown as " 108.0%".
                x = (x + 32767) / 65535;
                outValue = string.Format("{0}{1,4:F1}", x < 0 ? "-" : " ", Math.Abs((float)((float)x / 10.0f)));
                if (outValue == "- 0.0")
                    outValue = "  0.0";

                outValue += "%";
            }
            return outValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string val = (string)value;
            CnaShortValue outValue = new CnaShortValue() { m_valid = false, m_value = 0 };

            try
            {
                float x = 0.0f;

                // A trailing % is optional, so both Convert's output and bare numbers parse.
                if (val.EndsWith("%", StringComparison.CurrentCultureIgnoreCase))
                {
                    x = float.Parse(val.Substring(0, val.Length - 1));
                }
                else
                {
                    x = float.Parse(val);
                }

                // Values outside 0 to 108, or text that does not parse, leave m_valid false with
                // value 0.
                if (0 <= x && x <= 108d)
                {
                    // For example, 54 gives 32767.5, truncated to 32767. Flipping bit 15 yields
                    // 0xFFFF, stored as -1, which Convert shows as 54.0% again.
                    x = x * 65535 / 108;

                    ushort w = (ushort)x;
                    outValue.m_value = (short)(w ^ 0x8000);
                    outValue.m_valid = true;
                }
            }
            catch
            {
            }
            return outValue;
        }
    }
}
