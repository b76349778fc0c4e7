/*
 * Converts a signed 16-bit HDR target white code to a display number that grows exponentially with
 * the code, and converts typed numbers back with the matching base-2 logarithm. A few codes are
 * mapped directly instead of through the formula. Text outside 0 to 25600 is returned as invalid.
 */
using System;
using System.Windows;
using System.Windows.Data;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Common.MsuConverter
{
    /// <summary>
    /// 0, -1
    /// 리모트 PC paintdata를 보낼때 한번, 서버에서 펌웨어로 보낼 때 한번 ㅠ 
    /// 서로다른점이 서버 소스 보면 2로 나누고 기본적인 코드 있음.
    /// 반응이 좀 둔함 100으로 곱하고 나누고 ㅠ
    /// 32767은 25600으로 뿌려줌.(8 ~ 체험단 설명회에서 필요 8까지는 필요없고..)
    /// 32768(0x8000) -> -1로 변경 ㄴ
    /// 32769에서 36864까지는 0으로 변경
    /// </summary>
    [ValueConversion(typeof(CnaShortValue), typeof(string))]
    public class ShortToHdrTargetWhiteDataConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            CnaShortValue val = (CnaShortValue)value;
            System.Console.WriteLine("  :: Convert {0}", val.m_value);
            string outValue = string.Empty;
            short convertValue = -1;

            if (val.m_valid)
            {
                // Read as unsigned, 32768 is m_value -32768. It maps to -1, which the check below
                // turns into an empty string.
                if ((ushort)val.m_value == 32768)
                {
                    convertValue = -1;
                }
                else if(val.m_value == 32767)
                {
                    convertValue = 25600;
                }
                else if ((ushort)val.m_value >= 32769 && (ushort)val.m_value <= 36864)
                {
                    convertValue = 0;
                }
                else
                {
                    // Every 4096 codes doubles the result around 100: 0 shows 100, 4096 shows 200
                    // and -8192 shows 25. The +0.5 rounds to the nearest whole number, and the
                    // smallest code that reaches here, -28671, still gives 1.
                    double tmpValue = ((double)val.m_value) / 4096.0;
                    convertValue = (short)((100 * Math.Pow(2, tmpValue)) + 0.5);
                }

                // Only the -32768 code reaches -1 here, since the formula's results are at least
                // 1.
                if(convertValue != -1)
                { 
                    outValue = convertValue.ToString();
                }
            }
            return outValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string val = (string)value;
            CnaShortValue outValue = new CnaShortValue() { m_valid = false, m_value = 0 };

            try
            {
                int x = Int32.Parse(val);

                // The ends bypass the logarithm: 0 stores 0, and 25600 stores 32767, the code that
                // Convert shows as 25600.
                if (x >= 0 && x <= 25600)
                {
                    if (x == 0)
                    {
                        outValue.m_value = 0;
                        outValue.m_valid = true;
                    }
                    else if (x == 25600)
                    {
                        outValue.m_value = 32767;
                        outValue.m_valid = true;
                    }
                    else
                    {
                        // Subtracting 0.5 offsets the rounding in Convert, and the cast truncates
                        // toward zero. For example, 100 gives log2(0.995) * 4096 = -29.6, stored
                        // as -29, which Convert shows as 100 again.
                        double tmpValue = Math.Log(((double)(x)-0.5) / 100, 2) * 4096;
                        outValue.m_value = (short)(tmpValue);
                        outValue.m_valid = true;
                    }
                }
            }
            catch
            {
            }
            return outValue;
        }
    }
}
