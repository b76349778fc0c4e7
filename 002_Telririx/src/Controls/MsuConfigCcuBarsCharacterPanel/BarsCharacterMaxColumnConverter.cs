/*
 * Turns a CnaBarsCharacterMaxValue into an int for a text length limit: the column count when the
 * value is valid, otherwise 0.
 */
namespace Telririx.Common.MsuConverter
{
    using Telririx.Common.CnaClassLibrary;
    using System;
    using System.Windows.Data;

    /// <summary>
    /// バーキャラクタの最大桁数を TextBox.MaxLength にする (無効時は 0: 制限なし)
    /// </summary>
    [ValueConversion(typeof(CnaBarsCharacterMaxValue), typeof(int))]
    public class BarsCharacterMaxColumnConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The direct cast throws for null or any other type, so the binding source must
            // deliver this type.
            CnaBarsCharacterMaxValue maxValue = (CnaBarsCharacterMaxValue)value;

            if (maxValue.m_valid)
            {
                // The column field is cast to int because the target property is an int.
                return (int)maxValue.m_column;
            }

            return 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
