/*
 * Maps a signed 16-bit paint value to a whole number from -99 to 99 and back, scaling by 100/256
 * after dropping the low 7 bits.
 */
using System;
using System.Windows;
using System.Windows.Data;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Common.MsuConverter
{
    /// <summary>
    /// 내부 데이터: 테이블 번호와 같이 음수를 지원하지 않지만 2의 보수로 음수 표현이 가능한 데이터
    /// -99~99는 short + / - 값
    /// </summary>
    [ValueConversion(typeof(CnaShortValue), typeof(string))]
    public class ShortToNormalPaintDataConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            CnaShortValue val = (CnaShortValue)value;
            string outVal = "";
            if (val.m_valid)
            {
                int x = val.m_value;
                // Both divisions truncate toward zero: 6400 gives 50, then 19, and 32767 gives 99.
                // Only -32768 reaches -100, which the clamp turns into -99.
                x = (x / 128) * 100 / 256;
                if (x < -99) x = -99;
                if (x > 99) x = 99;

                outVal = x.ToString();
            }
            return outVal;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string val = (string)value;
            CnaShortValue outValue = new CnaShortValue() { m_valid = false, m_value = 0 };

            try
            {
                int x = Int32.Parse(val);
                if (-99 <= x && x <= 99)
                {
                    // The scaling alone lands on codes that Convert shows one lower: 19 gives 48 *
                    // 128 = 6144, shown as 18. The ±327 push away from zero fixes that, so 6471
                    // shows 19 again, and 99 stores 32711, which still fits in a short.
                    x = x * 256 /100 * 128;
                    if (x > 0)
                        x += 327;
                    else if (x < 0)
                        x = x - 327;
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
