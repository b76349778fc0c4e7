/*
 * Maps raw iris values to F-number labels through a precomputed 1024-entry table, where index 0
 * means closed and higher indexes open from F22 toward F1.0.
 */
namespace Telririx.Common.MsuConverter
{
    /// <summary>
    /// アイリス値とF値表示の対応表
    /// (アイリス値 0..32767 を 32 ごとに区切った 1024 段を、CLS と F22..F1.0 に均等に割り当てる)
    /// </summary>
    public static class IrisData
    {
        public enum FNumbers
        {
            FNO_NONE = 0,   // 値なし(負の値)
            FNO_CLOSE,      // クローズ
            F1_0, F1_1, F1_2, F1_4, F1_6, F1_8, F2_0, F2_2, F2_5, F2_8, F3_2, F3_5, F4_0, F4_5,
            F5_0, F5_6, F6_3, F7_1, F8_0, F9_0, F10, F11, F13, F14, F16, F18, F20, F22,
        }

        /// <summary>
        /// FNumbers 順の表示文字列
        /// </summary>
        public static string[] fno_str =
        {
            "---", "CLS",
            "1.0", "1.1", "1.2", "1.4", "1.6", "1.8", "2.0", "2.2", "2.5", "2.8", "3.2", "3.5", "4.0", "4.5",
            "5.0", "5.6", "6.3", "7.1", "8.0", "9.0", "10", "11", "13", "14", "16", "18", "20", "22",
        };

        /// <summary>
        /// アイリス値/32 → F値 (0 は CLS、以降 F22 から F1.0 へ開いていく)
        /// </summary>
        public static FNumbers[] fno_conv_table = MakeConvTable();

        /// <summary>
        /// Entry 0 is closed; the rest are spread over the 28 stops by integer division. Entries
        /// 1..37 give F22 and 988..1023 give F1.0, since (1022 × 28) / 1023 is 27, which lands on
        /// F1.0.
        /// </summary>
        private static FNumbers[] MakeConvTable()
        {
            FNumbers[] table = new FNumbers[1024];
            int stops = (int)FNumbers.F22 - (int)FNumbers.F1_0 + 1;
            table[0] = FNumbers.FNO_CLOSE;
            for (int i = 1; i < table.Length; i++)
            {
                table[i] = (FNumbers)((int)FNumbers.F22 - ((i - 1) * stops / (table.Length - 1)));
            }
            return table;
        }
    }
}
