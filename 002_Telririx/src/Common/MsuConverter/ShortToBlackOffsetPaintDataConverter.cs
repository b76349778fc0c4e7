/*
 * Shows a signed 16-bit paint value as tenths of a percent with one decimal, where ±32767 maps
 * near ±100.0 and the display is held within ±99.9. Edited text is parsed back into the same
 * 16-bit scale.
 */
using System;
using System.Windows;
using System.Windows.Data;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Common.MsuConverter
{
    /// <summary>
    /// 내부 데이터: 테이블 번호와 같이 음수를 지원하지 않지만 2의 보수로 음수 표현이 가능한 데이터
    /// -999~999는 short + / - 값
    /// SendValue = double(n) / 1000 * 32767 (보통 이지만 TCON3은 다름)
    /// </summary>
    [ValueConversion(typeof(CnaShortValue), typeof(string))]
    public class ShortToBlackOffsetPaintDataConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            CnaShortValue val = (CnaShortValue)value;
            string outValue = string.Empty;
            
            if (val.m_valid)
            {
                int x = val.m_value * 1000;
                // Adding about half the divisor with x's sign, then truncating, rounds to the
                // nearest tenth. For example, m_value 3277 gives 3,293,383 / 32767 = 100, shown as
                // 10.0.
                x = (x + (x < 0 ? -16383 : 16383)) / 32767;
                // The ends of the short range round to ±1000, so these clamps hold the text at
                // ±99.9.
                if (x > 999) x = 999;
                if (x < -999) x = -999;

                // The output is a sign character or space, then the magnitude right-aligned in
                // four characters: 100 gives " 10.0" and -5 gives "- 0.5".
                outValue = string.Format("{0}{1,4:F1}", x < 0 ? "-" : " ", Math.Abs((float)((double)x / 10.0)));
                if (outValue == "- 0.0")
                    outValue = "  0.0";
            }
            return outValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string val = (string)value;
            CnaShortValue outValue = new CnaShortValue() { m_valid = false, m_value = 0 };

            try
            {
                // float.Parse accepts the leading space that Convert emits. Unparsable or null
                // text throws, and the result stays invalid.
                float x = float.Parse(val);
                if (-100d < x && x < 100d)
                {   // 32767 = 100 / 100 * 32767, minimul 327 = 1 / 100 * 32767
                    // Casting to short truncates toward zero. For example, 10.0 gives 3276.7 and
                    // stores 3276, which Convert shows again as 10.0.
                    x = x * 32767 / 100;

                    outValue.m_value = (short)x;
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
