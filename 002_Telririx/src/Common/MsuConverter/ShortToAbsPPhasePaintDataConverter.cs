using System;
using System.Windows;
using System.Windows.Data;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Common.MsuConverter
{
    /// <summary>
    /// 내부 데이터: 테이블 번호와 같이 음수를 지원하지 않지만 2의 보수로 음수 표현이 가능한 데이터
    /// -182~182는 short + / - 값
    /// 127 * (360 / 128) = 358.1
    /// 358* (128/360) = 127.29 이므로 short를 보낼 수 없다.
    /// 나머지는 버림
    /// SendValue = int(double(n) * 128 / 360)
    /// 127을 reverting = 358이 되지 않는 문제는 내부 사용자만 사용하니 patch 방식으로 해결을 시도한다.
    /// 아니면 data를 360이 나누어 떨어지는 600 단위로 바꾼다던가.. Spec에는 360이 명시되어 있음.(불변)
    /// </summary>
    [ValueConversion(typeof(CnaShortValue), typeof(string))]
    public class ShortToAbsPPhasePaintDataConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            CnaShortValue val = (CnaShortValue)value;
            string outVal = "";

            if (val.m_valid)
            {
                int x = val.m_value;
                x = ((ushort)(-x)) / 128 * 90 / 128;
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

                if (0 <= x && x <= 359)
                {
                    x = x * 128 / 90 * 128 * -1;
                    if (x > 0)
                        x -= -182;
                    else if (x < 0)
                        x = x - 182;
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
