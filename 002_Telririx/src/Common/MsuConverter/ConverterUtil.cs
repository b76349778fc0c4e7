using System.Globalization;

namespace Telririx.Common.MsuConverter
{
    /// <summary>
    /// コンバータ共通の文字列化処理
    /// </summary>
    public static class ConverterUtil
    {
        /// <summary>
        /// ステップ表にない値の表示
        /// </summary>
        public const string step_out_of_range = "---";

        /// <summary>
        /// value × 10^(-pow) を小数点以下 decimals 桁で文字列化する (例: 1234, 2, 1 → "12.3")
        /// </summary>
        public static string real_to_fstr(int value, int pow, int decimals)
        {
            decimal real = value;
            for (int i = 0; i < pow; i++) { real /= 10; }
            for (int i = 0; i > pow; i--) { real *= 10; }
            return real.ToString("F" + decimals, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// メニュー表示で '_' がアクセスキーとして消えないように '__' にする
        /// </summary>
        public static string underbar_visualize(string text)
        {
            return (text == null) ? null : text.Replace("_", "__");
        }
    }
}
