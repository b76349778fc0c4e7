/*
 * Turns packed 16-bit and byte values from CnaShortValue, CnaByteValue and CnaBoolValue into the
 * text, brush or style that a WPF binding shows, and some converters also parse edited text back.
 * Most converters check m_valid first and fall back to empty text, black or an unselected style.
 * Several share two encodings. One is an offset form, where XOR with 0x8000 maps the signed range
 * onto 0..65535 in order. The other is a 12-bit mantissa with a signed decimal exponent in the top
 * 4 bits. The parsing ConvertBack methods build a fresh value that stays invalid unless the text
 * parses into the accepted range; the others throw NotSupportedException, except the contrast
 * converter, which returns an invalid value.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Common.MsuConverter
{
    /// <summary>
    /// CnaShortValue?液hdr_contrast_paintデ?ネ??コンバータ
    /// </summary>
    [ValueConversion(typeof(CnaShortValue), typeof(string))]
    public class CnaShortValueToHdrContrastPaintDataConverter : IValueConverter
    {
        /// <summary>
        /// Lookup table read only by do_to_gain, indexed by d &gt;&gt; 1 with d in 0..2047, so
        /// indexes 0..1023 are used. Entries rise steadily from 16384 at index 0 to 32746 at the
        /// end, and do_to_gain scales the picked entry by a power of two.
        /// </summary>
        private ushort[] db_mwht_gain_tab = {
	16384, 16395, 16406, 16417, 16428, 16440, 16451, 16462, 16473, 16484,
	16495, 16506, 16518, 16529, 16540, 16551, 16562, 16574, 16585, 16596,
	16607, 16619, 16630, 16641, 16652, 16664, 16675, 16686, 16697, 16709,
	16720, 16731, 16743, 16754, 16765, 16777, 16788, 16800, 16811, 16822,
	16834, 16845, 16856, 16868, 16879, 16891, 16902, 16914, 16925, 16937,
	16948, 16959, 16971, 16982, 16994, 17005, 17017, 17029, 17040, 17052,
	17063, 17075, 17086, 17098, 17109, 17121, 17133, 17144, 17156, 17167,
	17179, 17191, 17202, 17214, 17226, 17237, 17249, 17261, 17272, 17284,
	17296, 17307, 17319, 17331, 17343, 17354, 17366, 17378, 17390, 17401,
	17413, 17425, 17437, 17449, 17460, 17472, 17484, 17496, 17508, 17520,
	17531, 17543, 17555, 17567, 17579, 17591, 17603, 17615, 17627, 17639,
	17651, 17662, 17674, 17686, 17698, 17710, 17722, 17734, 17746, 17758,
	17770, 17782, 17794, 17807, 17819, 17831, 17843, 17855, 17867, 17879,
	17891, 17903, 17915, 17927, 17940, 17952, 17964, 17976, 17988, 18000,
	18013, 18025, 18037, 18049, 18061, 18074, 18086, 18098, 18110, 18123,
	18135, 18147, 18160, 18172, 18184, 18196, 18209, 18221, 18233, 18246,
	18258, 18270, 18283, 18295, 18308, 18320, 18332, 18345, 18357, 18370,
	18382, 18395, 18407, 18419, 18432, 18444, 18457, 18469, 18482, 18494,
	18507, 18520, 18532, 18545, 18557, 18570, 18582, 18595, 18607, 18620,
	18633, 18645, 18658, 18671, 18683, 18696, 18708, 18721, 18734, 18747,
	18759, 18772, 18785, 18797, 18810, 18823, 18836, 18848, 18861, 18874,
	18887, 18899, 18912, 18925, 18938, 18951, 18963, 18976, 18989, 19002,
	19015, 19028, 19041, 19054, 19066, 19079, 19092, 19105, 19118, 19131,
	19144, 19157, 19170, 19183, 19196, 19209, 19222, 19235, 19248, 19261,
	19274, 19287, 19300, 19313, 19326, 19339, 19353, 19366, 19379, 19392,
	19405, 19418, 19431, 19444, 19458, 19471, 19484, 19497, 19510, 19524,
	19537, 19550, 19563, 19577, 19590, 19603, 19616, 19630, 19643, 19656,
	19669, 19683, 19696, 19709, 19723, 19736, 19750, 19763, 19776, 19790,
	19803, 19816, 19830, 19843, 19857, 19870, 19884, 19897, 19911, 19924,
	19938, 19951, 19965, 19978, 19992, 20005, 20019, 20032, 20046, 20059,
	20073, 20087, 20100, 20114, 20127, 20141, 20155, 20168, 20182, 20196,
	20209, 20223, 20237, 20250, 20264, 20278, 20292, 20305, 20319, 20333,
	20347, 20360, 20374, 20388, 20402, 20416, 20429, 20443, 20457, 20471,
	20485, 20499, 20513, 20526, 20540, 20554, 20568, 20582, 20596, 20610,
	20624, 20638, 20652, 20666, 20680, 20694, 20708, 20722, 20736, 20750,
	20764, 20778, 20792, 20806, 20820, 20834, 20849, 20863, 20877, 20891,
	20905, 20919, 20933, 20948, 20962, 20976, 20990, 21004, 21019, 21033,
	21047, 21061, 21076, 21090, 21104, 21118, 21133, 21147, 21161, 21176,
	21190, 21204, 21219, 21233, 21247, 21262, 21276, 21291, 21305, 21319,
	21334, 21348, 21363, 21377, 21392, 21406, 21421, 21435, 21450, 21464,
	21479, 21493, 21508, 21522, 21537, 21552, 21566, 21581, 21595, 21610,
	21625, 21639, 21654, 21669, 21683, 21698, 21713, 21727, 21742, 21757,
	21772, 21786, 21801, 21816, 21831, 21845, 21860, 21875, 21890, 21905,
	21919, 21934, 21949, 21964, 21979, 21994, 22009, 22024, 22038, 22053,
	22068, 22083, 22098, 22113, 22128, 22143, 22158, 22173, 22188, 22203,
	22218, 22233, 22248, 22263, 22278, 22294, 22309, 22324, 22339, 22354,
	22369, 22384, 22399, 22415, 22430, 22445, 22460, 22475, 22491, 22506,
	22521, 22536, 22552, 22567, 22582, 22597, 22613, 22628, 22643, 22659,
	22674, 22689, 22705, 22720, 22735, 22751, 22766, 22782, 22797, 22813,
	22828, 22843, 22859, 22874, 22890, 22905, 22921, 22936, 22952, 22967,
	22983, 22999, 23014, 23030, 23045, 23061, 23077, 23092, 23108, 23123,
	23139, 23155, 23170, 23186, 23202, 23218, 23233, 23249, 23265, 23281,
	23296, 23312, 23328, 23344, 23359, 23375, 23391, 23407, 23423, 23439,
	23455, 23470, 23486, 23502, 23518, 23534, 23550, 23566, 23582, 23598,
	23614, 23630, 23646, 23662, 23678, 23694, 23710, 23726, 23742, 23758,
	23774, 23790, 23806, 23823, 23839, 23855, 23871, 23887, 23903, 23919,
	23936, 23952, 23968, 23984, 24001, 24017, 24033, 24049, 24066, 24082,
	24098, 24115, 24131, 24147, 24164, 24180, 24196, 24213, 24229, 24246,
	24262, 24278, 24295, 24311, 24328, 24344, 24361, 24377, 24394, 24410,
	24427, 24443, 24460, 24476, 24493, 24510, 24526, 24543, 24559, 24576,
	24593, 24609, 24626, 24643, 24659, 24676, 24693, 24709, 24726, 24743,
	24760, 24776, 24793, 24810, 24827, 24844, 24860, 24877, 24894, 24911,
	24928, 24945, 24962, 24978, 24995, 25012, 25029, 25046, 25063, 25080,
	25097, 25114, 25131, 25148, 25165, 25182, 25199, 25216, 25233, 25250,
	25268, 25285, 25302, 25319, 25336, 25353, 25370, 25388, 25405, 25422,
	25439, 25456, 25474, 25491, 25508, 25525, 25543, 25560, 25577, 25595,
	25612, 25629, 25647, 25664, 25681, 25699, 25716, 25734, 25751, 25768,
	25786, 25803, 25821, 25838, 25856, 25873, 25891, 25908, 25926, 25944,
	25961, 25979, 25996, 26014, 26031, 26049, 26067, 26084, 26102, 26120,
	26137, 26155, 26173, 26191, 26208, 26226, 26244, 26262, 26279, 26297,
	26315, 26333, 26351, 26368, 26386, 26404, 26422, 26440, 26458, 26476,
	26494, 26512, 26530, 26548, 26565, 26583, 26601, 26619, 26638, 26656,
	26674, 26692, 26710, 26728, 26746, 26764, 26782, 26800, 26818, 26837,
	26855, 26873, 26891, 26909, 26928, 26946, 26964, 26982, 27001, 27019,
	27037, 27055, 27074, 27092, 27110, 27129, 27147, 27166, 27184, 27202,
	27221, 27239, 27258, 27276, 27295, 27313, 27332, 27350, 27369, 27387,
	27406, 27424, 27443, 27461, 27480, 27499, 27517, 27536, 27554, 27573,
	27592, 27611, 27629, 27648, 27667, 27685, 27704, 27723, 27742, 27760,
	27779, 27798, 27817, 27836, 27855, 27873, 27892, 27911, 27930, 27949,
	27968, 27987, 28006, 28025, 28044, 28063, 28082, 28101, 28120, 28139,
	28158, 28177, 28196, 28215, 28234, 28253, 28272, 28292, 28311, 28330,
	28349, 28368, 28388, 28407, 28426, 28445, 28464, 28484, 28503, 28522,
	28542, 28561, 28580, 28600, 28619, 28638, 28658, 28677, 28697, 28716,
	28736, 28755, 28774, 28794, 28813, 28833, 28852, 28872, 28892, 28911,
	28931, 28950, 28970, 28989, 29009, 29029, 29048, 29068, 29088, 29107,
	29127, 29147, 29167, 29186, 29206, 29226, 29246, 29266, 29285, 29305,
	29325, 29345, 29365, 29385, 29405, 29424, 29444, 29464, 29484, 29504,
	29524, 29544, 29564, 29584, 29604, 29624, 29644, 29664, 29684, 29705,
	29725, 29745, 29765, 29785, 29805, 29825, 29846, 29866, 29886, 29906,
	29927, 29947, 29967, 29987, 30008, 30028, 30048, 30069, 30089, 30109,
	30130, 30150, 30171, 30191, 30212, 30232, 30252, 30273, 30293, 30314,
	30334, 30355, 30376, 30396, 30417, 30437, 30458, 30479, 30499, 30520,
	30541, 30561, 30582, 30603, 30623, 30644, 30665, 30686, 30706, 30727,
	30748, 30769, 30790, 30810, 30831, 30852, 30873, 30894, 30915, 30936,
	30957, 30978, 30999, 31020, 31041, 31062, 31083, 31104, 31125, 31146,
	31167, 31188, 31209, 31230, 31252, 31273, 31294, 31315, 31336, 31358,
	31379, 31400, 31421, 31443, 31464, 31485, 31506, 31528, 31549, 31570,
	31592, 31613, 31635, 31656, 31678, 31699, 31720, 31742, 31763, 31785,
	31806, 31828, 31850, 31871, 31893, 31914, 31936, 31958, 31979, 32001,
	32022, 32044, 32066, 32088, 32109, 32131, 32153, 32175, 32196, 32218,
	32240, 32262, 32284, 32306, 32327, 32349, 32371, 32393, 32415, 32437,
	32459, 32481, 32503, 32525, 32547, 32569, 32591, 32613, 32635, 32657,
	32679, 32702, 32724, 32746,
	};

        /// <summary>
        /// ゲイン変換
        /// </summary>
        /// <param name="data">データ</param>
        /// <returns>ゲイン</returns>
        private uint do_to_gain(short data)
        {
            short d;
            int s;
            uint gain;

            d = data;
            // Splits data into a count s of whole 2048-steps and a remainder d. C# division
            // truncates toward zero, so for negative data the remainder starts out negative: data
            // -1 gives s 0 and d -1.
            s = d / 2048;
            d = (short)(d - s * 2048);
            // Turns the truncating split into floor division, so d always lands in 0..2047. Data
            // -1 becomes s -1 and d 2047; data -2048 stays s -1 and d 0, because its remainder is
            // already 0.
            if (d < 0)
            {
                s--;
                d += 2048;
            }
            // Two neighbouring d values share one entry because of the >> 1. The << 2 makes data 0
            // give 16384 * 4 = 65536, which Convert treats as 100%.
            gain = ((uint)db_mwht_gain_tab[d >> 1]) << 2;
            if (s > 0)
            {
                // Each whole 2048-step doubles the gain, so data 2048 gives s 1 and 65536 << 1 =
                // 131072.
                gain <<= s;
            }
            else if (s < 0)
            {
                // Negative steps halve it instead: data -2048 gives 65536 >> 1 = 32768, and data
                // -1 gives (32746 * 4) >> 1 = 65492.
                gain >>= -s;
            }
            return gain;
        }

        /// <summary>
        /// デ?ネ??コンバータ実行
        /// </summary>
        /// <param name="value">?力</param>
        /// <param name="targetType">デ?ネ??ターゲット（データ型を受け取る）</param>
        /// <param name="parameter">コンバータ?ラメータ</param>
        /// <param name="culture">culture</param>
        /// <returns>?力</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            CnaShortValue csv;
            string s = string.Empty;
            uint gain;
            int gain_int;

            csv = (CnaShortValue)value;
            // An invalid value leaves the empty string as the displayed text.
            if (csv.m_valid)
            {
                // The raw value is negated and halved before the lookup, so a larger raw value
                // gives a smaller gain. For example, m_value 0 gives 100%, -4096 gives data 2048
                // and 200%, and 4096 gives data -2048 and 50%. The negation is done in int, so
                // m_value -32768 becomes 16384 without wrapping.
                gain = do_to_gain((short)(-csv.m_value / 2));
                // Rescales the 65536-based gain to a percentage, rounded to nearest by adding half
                // of 65536 before the integer divide. For example, 65536 gives (6553600 + 32768) /
                // 65536 = 100, and 32768 gives 50.
                gain_int = (int)(gain * 100 + 32768) / 65536;
                s = gain_int.ToString() + "%";
            }
            return s;
        }

        /// <summary>
        /// デ?ネ??データ?変換コンバータ実行
        /// </summary>
        /// <param name="value">?力</param>
        /// <param name="targetType">デ?ネ??ターゲット（データ型を受け取る）</param>
        /// <param name="parameter">コンバータ?ラメータ</param>
        /// <param name="culture">culture</param>
        /// <returns>?力</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Text from the target is not parsed; the source always receives a fresh value marked
            // invalid with value 0.
            CnaShortValue csv = new CnaShortValue();
            csv.m_valid = false;
            csv.m_value = 0;
            return csv;
        }
    }

    /// <summary>
    /// ズーム?表示用コンバータ
    /// </summary>
    public class ZoomMultiValueConverter : System.Windows.Data.IMultiValueConverter
    {

        #region 関数

        /// <summary>
        /// コンバート機能
        /// </summary>
        /// <param name="values">?力値</param>
        /// <param name="targetType">ターゲット型</param>
        /// <param name="parameter">?ラメータ</param>
        /// <param name="culture">culture</param>
        /// <returns></returns>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string strRet = "";

            // Fewer than three bound values leaves the empty string. The order is fixed: values[0]
            // is the flag choosing what to show, values[1] the position and values[2] the packed
            // ratio.
            if (values.Count<object>() >= 3)
            {
                bool b_zoom_selected = (bool)values[0];
                CnaShortValue zoom_pos = (CnaShortValue)values[1];
                CnaShortValue zoom_value = (CnaShortValue)values[2];

                // When the flag is true only the position is shown and the ratio is ignored;
                // otherwise only the ratio is used. An invalid source of the chosen kind gives the
                // empty string.
                if (b_zoom_selected)
                {
                    if (zoom_pos.m_valid)
                    {
                        int pos;
                        int pos_percent;

                        // XOR flips the top bit so the signed range maps onto 0..65535 in order:
                        // m_value -32768 gives 0, 0 gives 32768, and 32767 gives 65535. The ushort
                        // cast drops the sign-extended upper bits of the int result.
                        pos = (ushort)(zoom_pos.m_value ^ 0x8000); // 符号反?
                        pos /= 256; // 0-255
                        // Yields 0..99 and never 100: 255 * 100 / 256 = 99, and m_value 0 gives
                        // 128 * 100 / 256 = 50.
                        pos_percent = pos * 100 / 256;
                        strRet = pos_percent.ToString();
                    }
                }
                else
                {
                    if (zoom_value.m_valid)
                    {
                        int zoom_ratio = zoom_value.m_value;
                        int zoom_value_bin;
                        int zoom_value_float;
                        int i;
                        float value;

                        // The low 12 bits are the mantissa (0..4095), and the top 4 bits hold a
                        // signed decimal exponent.
                        zoom_value_bin = zoom_ratio & 0x0FFF;
                        // Masking keeps the nibble in place, and the short cast makes nibbles 8..F
                        // negative, so the divide yields -8..7. For example, 0xF000 gives -1,
                        // 0x8000 gives -8 and 0x3000 gives 3.
                        zoom_value_float = ((short)(zoom_ratio & 0xF000) / 0x1000);
                        // With this offset the exponent runs -5..10, and the shown value is
                        // mantissa * 10^(nibble + 3); a nibble of 0xD gives exponent 0 and shows
                        // the mantissa itself.
                        zoom_value_float += 3; // 0?0.001の値に
                        value = zoom_value_bin;

                        // Builds the float by repeated multiply or divide by 10. For example,
                        // mantissa 123 with nibble 0xC gives exponent -1 and value 12.3.
                        if (zoom_value_float >= 0)
                        {
                            for (i = 0; i < zoom_value_float; i++)
                            {
                                value *= 10;
                            }
                        }
                        else
                        {
                            for (i = 0; i < -zoom_value_float; i++)
                            {
                                value /= 10;
                            }
                        }

                        // The band is chosen on the float. In the 1..100 band with a negative
                        // exponent, the text comes from the integer mantissa and a decimal-place
                        // count, not from the float.
                        if (value < 1)
                        {
                            // "0.0"
                            strRet = "0.0";
                        }
                        else if (1 <= value && value < 100)
                        {
                            // "**.*"
                            if (zoom_value_float >= 0)
                            {
                                // A non-negative exponent means a whole number here, so mantissa 5
                                // with exponent 0 shows as 5.0.
                                strRet = value.ToString();
                                strRet += ".0";
                            }
                            else
                            {
                                // Passes the integer mantissa and the number of decimal places
                                // (-exponent), with 1 as the last argument; 12.3 is passed as 123
                                // and 1.
                                strRet = ConverterUtil.real_to_fstr(zoom_value_bin, -zoom_value_float, 1);
                            }
                        }
                        else if (100 <= value && value < 10000)
                        {
                            // "***"
                            strRet = value.ToString();
                        }
                        else
                        {
                            // "9999"
                            strRet = "9999";
                        }
                    }
                }
            }

            return strRet;
        }

        /// <summary>
        /// con back
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetTypes"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            // This converter is display-only; writing back through the binding throws.
            throw new NotSupportedException();
        }

        #endregion
    }

    /// <summary>
    /// フォーカス?表示用コンバータ
    /// </summary>
    public class FocusMultiValueConverter : System.Windows.Data.IMultiValueConverter
    {

        #region 関数

        /// <summary>
        /// コンバート機能
        /// </summary>
        /// <param name="values">?力値</param>
        /// <param name="targetType">ターゲット型</param>
        /// <param name="parameter">?ラメータ</param>
        /// <param name="culture">culture</param>
        /// <returns></returns>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string strRet = "";

            // As in the zoom converter, values[0] chooses between the position in values[1] and
            // the packed distance in values[2], and fewer than three values gives the empty
            // string.
            if (values.Count<object>() >= 3)
            {
                bool b_focus_selected = (bool)values[0];
                CnaShortValue focus_pos = (CnaShortValue)values[1];
                CnaShortValue focus_value = (CnaShortValue)values[2];

                if (b_focus_selected)
                {
                    if (focus_pos.m_valid)
                    {
                        ushort pos;

                        // Performs the same order-preserving flip as the zoom position, using a
                        // short mask. (short)0x8000 sign-extends to 0xFFFF8000, so m_value 0 gives
                        // 32768, -32768 gives 0 and 32767 gives 65535.
                        pos = ((ushort)(focus_pos.m_value ^ unchecked((short)0x8000)));

                        //データ範囲 0x0000?0x8000 の 0?65535を、0?vを5ず?度に1?。 v?0?65535の値域になり、
                        //0.1 m?999 mの表示に整合性が合うように設定。
                        pos = (ushort)(pos * 1000 / 65536);

                        // The scaling above multiplies in int, so 65535 * 1000 does not overflow.
                        // pos ends up in 0..999 (65535 gives 999, 32768 gives 500) and is passed
                        // with 1 decimal place.
                        strRet = ConverterUtil.real_to_fstr(pos, 1, 1);
                    }
                }
                else
                {
                    if (focus_value.m_valid)
                    {
                        int focus_dist = focus_value.m_value;
                        int focus_dist_bin;
                        int focus_dist_float;
                        int i;
                        float value;

                        focus_dist_bin = focus_dist & 0x0FFF;
                        // Uses the same packing as the zoom ratio but without the +3 offset, so
                        // the value is mantissa * 10^exponent with the exponent in -8..7.
                        focus_dist_float = ((short)(focus_dist & 0xF000) / 0x1000);
                        value = focus_dist_bin;
                        if (focus_dist_float >= 0)
                        {
                            for (i = 0; i < focus_dist_float; i++)
                            {
                                value *= 10;
                            }
                        }
                        else
                        {
                            for (i = 0; i < -focus_dist_float; i++)
                            {
                                value /= 10;
                            }
                        }

                        // Values below 0.1 show 0.00, and mantissa 0 always lands here.
                        if (value < 0.1)
                        {
                            strRet = "0.00";
                        }
                        else if (0.1 <= value && value < 1)
                        {
                            // In this band the exponent is always negative. With exponent -1 the
                            // mantissa is 1..9, so it is multiplied by 10 to fill two decimal
                            // places, and 0.5 is passed as 50 with 2 places. Otherwise, for
                            // example, mantissa 50 with exponent -2 is passed as 50 and 2.
                            if (focus_dist_float == -1)
                            {
                                strRet = ConverterUtil.real_to_fstr(focus_dist_bin * 10, 2, 2);
                            }
                            else
                            {
                                strRet = ConverterUtil.real_to_fstr(focus_dist_bin, -focus_dist_float, 2);
                            }
                        }
                        else if (1 <= value && value < 10)
                        {
                            if (focus_dist_float > 0)
                            {
                                strRet = value.ToString();
                            }
                            else if (focus_dist_float == 0)
                            {
                                // Exponent 0 means a whole mantissa 1..9, multiplied by 10 so it
                                // is shown with one decimal; 3 is passed as 30 with 1 place.
                                strRet = ConverterUtil.real_to_fstr(focus_dist_bin * 10, 1, 1);
                            }
                            else
                            {
                                // A negative exponent passes the mantissa with -exponent places,
                                // so 2.5 is passed as 25 with 1 place.
                                strRet = ConverterUtil.real_to_fstr(focus_dist_bin, -focus_dist_float, 1);
                            }
                        }
                        else if (10 <= value && value < 30)
                        {
                            // The "00" format drops the fraction with rounding and pads to two
                            // digits, so 12.3 shows as 12.
                            strRet = value.ToString("00");
                        }
                        else
                        {
                            // Every value from 30 up, including all large positive exponents,
                            // shows InF.
                            strRet = "InF";
                        }
                    }
                }
            }

            return strRet;
        }

        /// <summary>
        /// con back
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetTypes"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }

    /// <summary>
    /// デ?ネ?コンバータ
    /// </summary>
    [ValueConversion(typeof(CnaShortValue), typeof(string))]
    public class ShortToRelPlusPaintDataConverter : IValueConverter
    {
        /// <summary>
        /// データ?表示コンバート
        /// </summary>
        /// <param name="value">バインドデ?ネ?タ値 (cna shortに直す)</param>
        /// <param name="targetType">バインドターゲットデ?ネ?タ型を返します</param>
        /// <param name="parameter">コンバータ?ラメータ</param>
        /// <param name="culture">cultureを使用しないこ?を示す</param>
        /// <returns>データ</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            CnaShortValue csv;
            string data_str = "";

            csv = (CnaShortValue)value;
            // Uses the same top-bit flip and scaling as the zoom position, so m_value -32768 shows
            // 0, 0 shows 50 and 32767 shows 99.
            if (csv.m_valid)
            {
                int data = csv.m_value;
                int ui;

                ui = (ushort)(data ^ 0x8000);	// 符号反?
                ui /= 256;	// 0?255
                ui = ui * 100 / 256;	// デ?ネ??値は x 100 に
                data_str = ui.ToString();
            }
            return data_str;
        }

        /// <summary>
        /// データ?変換
        /// </summary>
        /// <param name="value">バインドターゲットデ?ネ?タ</param>
        /// <param name="targetType">変換を行うデ?ネ?タ型</param>
        /// <param name="parameter">コンバータ?ラメータ</param>
        /// <param name="culture">cultureを使用しないこ?を示す</param>
        /// <returns>変換データ（short型をcna型に直して返す）</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string data_str;
            CnaShortValue csv = new CnaShortValue();
            csv.m_valid = false;
            csv.m_value = 0;

            try
            {
                data_str = (string)value;
                // Non-numeric or null text makes int.Parse throw, and the empty catch leaves the
                // result invalid. Any number outside 0..99 also leaves it invalid.
                int num = int.Parse(data_str);
                if (0 <= num && num <= 99)
                {
                    // Inverts the display scale by going to a 0..255 step and then to that step's
                    // 16-bit base: 50 gives 12800 / 100 = 128, then 128 * 256 = 32768.
                    num = num * 256 / 100 * 256;
                    if (0 < num)
                    {
                        // The 655 offset lifts the result far enough into the step that Convert's
                        // truncating divides land back on the same number. For example, 1 gives
                        // 512 + 655 = 1167, which Convert reads as 1167 / 256 = 4 and then 400 /
                        // 256 = 1, whereas 512 alone would read back as 0. Zero gets no offset.
                        num += 655;
                    }
                    // Undoes Convert's flip. The short cast wraps 32768 to -32768, so input 0
                    // stores -32768 and input 50 stores 655.
                    csv.m_value = (short)(num ^ 0x8000);
                    csv.m_valid = true;
                }
            }
            catch
            {

            }
            return csv;
        }
    }

    /// <summary>
    ///  Cnaformから/cnaformへ
    ///  stepデータ対応最大値8個
    /// </summary>
    [ValueConversion(typeof(CnaByteValue), typeof(string))]
	public class ByteToLensRemoteControlConverter :  IValueConverter
    {
        /// <summary>
        /// directive_index値とCnaByteValueの同一テーブル
        /// </summary>
        public static StepData[] m_steps = {
            new StepData() {m_value = 0, m_label = "Zoom & Focus"},
            new StepData() {m_value = 1, m_label = "Focus"},
            new StepData() {m_value = 2, m_label = "Follow Focus"}
        };

        /// <summary>
        /// データ表示用コンバータ
        /// </summary>
        /// <param name="value">バインドターゲットデータの値</param>
        /// <param name="targetType">バインドターゲットデータの型を返す</param>
        /// <param name="parameter">コンバータパラメータ</param>
        /// <param name="culture">cultureを使用しないことを示す</param>
        /// <returns>データ</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            CnaByteValue data = (CnaByteValue)value;
            string retStr = "";

            // An invalid value gives the empty string. A valid one is matched against m_steps by a
            // linear search, and the first match wins.
            if (data.m_valid)
            {
                foreach (StepData step in m_steps)
                {
                    if (step.m_value == data.m_value)
                    {
                        retStr = step.m_label;
                        break;
                    }
                }

                //ｍ＿ｓｔｅｐｓの範囲外
                if (string.IsNullOrEmpty(retStr))
                {
                    // A valid value with no table entry shows ConverterUtil.step_out_of_range
                    // instead of empty text. The empty check relies on every label in m_steps
                    // being non-empty.
                    retStr = ConverterUtil.step_out_of_range;
                }
            }

            return retStr;
        }

        /// <summary>
        /// バインド機能未対応
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
	}

    /// <summary>
    ///  メインレゾリューションインジケータ塗色変換コンバータ
    /// </summary>
    [ValueConversion(typeof(CnaByteValue), typeof(Brush))]
    public class MainResolutionBrushConverter : IValueConverter
    {
        /// <summary>
        /// データ表示コンバータ
        /// </summary>
        /// <param name="value">バインドデータ値</param>
        /// <param name="targetType">バインドターゲットデータ型を返す</param>
        /// <param name="parameter">コンバータパラメータ</param>
        /// <param name="culture">cultureを使用しないことを示す</param>
        /// <returns>データ</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            CnaByteValue data = (CnaByteValue)value;
            // Black is returned for an invalid value and for any value outside the three listed
            // cases.
            Brush cr = Brushes.Black;

            if (data.m_valid)
            {
                // The byte is cast straight to MainResolutionType with no range check, so an
                // undefined number simply matches no case.
                MainResolutionType type = (MainResolutionType)data.m_value;
                switch (type)
                {
                    case MainResolutionType.MAIN_RESOLUTION_HD:
                    case MainResolutionType.MAIN_RESOLUTION_4K:
                    case MainResolutionType.MAIN_RESOLUTION_8K:
                        // FindResource searches the application resources and throws if the key is
                        // missing. The cast requires that resource to be a SolidColorBrush.
                        cr = (SolidColorBrush)Application.Current.FindResource("brushPanelIndicator");
                        break;
                }
            }

            return cr;
        }

        /// <summary>
        /// バインド機能未対応
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    ///  メインレゾリューション/cnaformへ
    /// </summary>
    [ValueConversion(typeof(CnaByteValue), typeof(string))]
	public class ByteToMainResolutionConverter : IValueConverter
    {
        /// <summary>
        /// directive_index値とCnaByteValueの同一テーブル
        /// </summary>
        public static StepData[] m_steps = {
            new StepData() {m_value = 1, m_label = "HD"},
            new StepData() {m_value = 2, m_label = "4K"},
            new StepData() {m_value = 3, m_label = "8K"}
        };

        /// <summary>
        /// データ表示コンバータ
        /// </summary>
        /// <param name="value">バインドターゲットデータ値</param>
        /// <param name="targetType">バインドターゲットデータの型を返す</param>
        /// <param name="parameter">コンバータパラメータ</param>
        /// <param name="culture">cultureを使用しないことを示す</param>
        /// <returns>データ</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            CnaByteValue data = (CnaByteValue)value;
            String ret_str = "";

            if (data.m_valid)
            {
                // Unlike ByteToLensRemoteControlConverter, an unmatched or invalid value gives the
                // empty string here; 0 has no entry in this table.
                foreach(StepData step in m_steps)
                {
                    if (step.m_value == data.m_value)
                    {
                        ret_str = step.m_label;

                        break;
                    }
                }
            }

            return ret_str;
        }

        /// <summary>
        /// バインド機能未対応
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
	}

    /// <summary>
    ///  Cnaformから/cnaformへ
    /// </summary>
    [ValueConversion(typeof(CnaByteValue), typeof(string))]
	public class ByteToGainLimitDataConverter : IValueConverter
    {
        /// <summary>
        /// データ表示用コンバータ
        /// </summary>
        /// <param name="value">バインドターゲットデータの値</param>
        /// <param name="targetType">バインドターゲットデータの型を返す</param>
        /// <param name="parameter">コンバータパラメータ</param>
        /// <param name="culture">cultureを使用しないことを示す</param>
        /// <returns>データ</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            CnaByteValue data = (CnaByteValue)value;
            string retStr = "";

            if (data.m_valid)
            {
                // Values 0..61 show as the number with a dB suffix, so 12 shows 12dB. Every other
                // valid value shows OFF, including 62, which ConvertBack stores for OFF.
                if (0 <= data.m_value && data.m_value <= 61)
                {
                    retStr = data.m_value.ToString();
                    retStr += "dB";
                }
                else
                {
                    retStr = "OFF";
                }
            }

            return retStr;
        }

        /// <summary>
        /// データ?変換
        /// </summary>
        /// <param name="value">バインドターゲットデータ</param>
        /// <param name="targetType">変換を行うデータ型</param>
        /// <param name="parameter">コンバータパラメータ</param>
        /// <param name="culture">cultureを使用しないことを示す</param>
        /// <returns>変換データ</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string data_str;
            CnaByteValue cnaf = new CnaByteValue();
            cnaf.m_valid = false;
            cnaf.m_value = 0;

            data_str = (string)value;
            // The comparison ignores case, so off and Off also store 62.
            if (string.Compare(data_str, "OFF", true) == 0)
            {
                cnaf.m_value = 62;  //"OFF"は62
                cnaf.m_valid = true;
            }
            else
            {
                try
                {
                    // Only bare digits parse. Text in the form Convert produces, such as 12dB,
                    // makes int.Parse throw, and the empty catch leaves the result invalid, as it
                    // does for numbers outside 0..61.
                    int num = int.Parse(data_str);
                    if (0 <= num && num <= 61)
                    {
                        cnaf.m_value = (byte)num;
                        cnaf.m_valid = true;
                    }
                }
                catch
                {

                }
            }

            return cnaf;
        }
	}

    /// <summary>
    ///  Cnaformから/cnaformへ
    /// </summary>
    [ValueConversion(typeof(CnaShortValue), typeof(string))]
	public class ShortToHfrDetailRatioPaintDataConverter : IValueConverter
    {
        /// <summary>
        /// データ表示コンバータ書式 %
        /// </summary>
        /// <param name="value">バインドターゲットデータ値</param>
        /// <param name="targetType">バインドターゲットデータ型を返す</param>
        /// <param name="parameter">コンバータパラメータ</param>
        /// <param name="culture">cultureを使用しないことを示す</param>
        /// <returns>データ</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            CnaShortValue csv;
            string ret_str = "";

            csv = (CnaShortValue)value;
            if (csv.m_valid)
            {
                // The value is made a ushort before the XOR here, so there are no sign-extended
                // bits to trim.
                ushort data = (ushort)csv.m_value;
                // Maps 0..65535 onto 0..200, rounded to nearest by adding half of 65535. For
                // example, m_value -32768 gives 0, m_value 0 gives 32768 and then 100, and m_value
                // 32767 gives 200.
                data = (ushort)(((data ^ 0x8000) * 200 + 65535 / 2) / 65535);
                ret_str = data.ToString();
            }

            return ret_str;
        }

        /// <summary>
        /// データ?変換
        /// </summary>
        /// <param name="value">バインドターゲットデータ</param>
        /// <param name="targetType">変換を行うデータ型</param>
        /// <param name="parameter">コンバータパラメータ</param>
        /// <param name="culture">cultureを使用しないことを示す</param>
        /// <returns>変換データ</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string data_str;
            CnaShortValue csv = new CnaShortValue();
            csv.m_valid = false;
            csv.m_value = 0;

            try
            {
                data_str = (string)value;
                // Non-numeric or null text makes int.Parse throw, and the empty catch leaves the
                // result invalid. Any number outside 0..200 also leaves it invalid.
                int num = int.Parse(data_str);
                if (0 <= num && num <= 200)
                {
                    // Scales 0..200 back to 0..65534, so 100 gives 32767 and 200 gives 65534. The
                    // flip then stores 100 as -1 and 0 as -32768, which Convert reads back as 100
                    // and 0.
                    num = num * 32767 / 100;
                    csv.m_value = (short)(num ^ 0x8000);
                    csv.m_valid = true;
                }
            }
            catch
            {

            }
            return csv;
        }
    }

    /// <summary>
    /// ズーム制?ボタン?色スタイルコンバータ
    /// </summary>
    public class ZoomSpeedControlValueToBlueCustomButtonStyleConverter : System.Windows.Data.IMultiValueConverter
    {

        #region 関数

        /// <summary>
        /// コンバート機能
        /// </summary>
        /// <param name="values">?力値</param>
        /// <param name="targetType">ターゲット型</param>
        /// <param name="parameter">?ラメータ</param>
        /// <param name="culture">culture</param>
        /// <returns></returns>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Style style = null;

            // Two values are needed: values[0] is the speed and values[1] is the limit flag. With
            // fewer values, the unselected style is returned.
            if (values.Count<object>() >= 2)
            {
                CnaShortValue zoom_speed = (CnaShortValue)values[0];
                CnaBoolValue zoom_speed_limit = (CnaBoolValue)values[1];
                // A null ConverterParameter counts as true; any other parameter must be a boxed
                // bool, or the cast throws.
                bool is_pullin_button = (parameter == null)? true : (bool)parameter;
    
                if (zoom_speed.m_valid && zoom_speed_limit.m_valid)
                {
                    if (zoom_speed_limit.m_value)
                    {
                        // The selected style needs the limit flag on and the speed's sign matching
                        // the button: positive for a true parameter, negative for false. Zero
                        // speed selects neither button.
                        if ((is_pullin_button && zoom_speed.m_value > 0) || (!is_pullin_button && zoom_speed.m_value < 0))
                        {
                            style = (Style)Application.Current.FindResource("BlueCustomButtonSelectedStyle");
                        }
                    }
                }}

            // Every path that did not pick the selected style, including invalid inputs, falls
            // back to the unselected style.
            if (style == null)
            {
                style = (Style)Application.Current.FindResource("BlueCustomButtonUnselectedStyle");
            }

            return style;
        }

        /// <summary>
        /// con back
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetTypes"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }

    /// <summary>
    ///  楕??げズーム速度表示用コンバータ
    /// </summary>
    public class ZoomSpeedValueConverter : IValueConverter
    {

        /// <summary>
        /// データ表示コンバータ
        /// </summary>
        /// <param name="value">バインドターゲットデータ値</param>
        /// <param name="targetType">バインドターゲットデータ型を返す</param>
        /// <param name="parameter">コンバータパラメータ</param>
        /// <param name="culture">cultureを使用しないことを示す</param>
        /// <returns>データ</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Unlike the other converters, this one takes a boxed int rather than a CnaShortValue
            // and has no validity flag. The unbox needs exactly an int, and the short cast keeps
            // only the low 16 bits.
            int val = (short)(int)value;
            // Division truncates toward zero. For example, 32767 / 128 = 255 and then 99, 16384
            // gives 128 and then 50, and -32768 gives -256 and then -100.
            val /= (128);
            val = val * 100 / 256;

            // Clamps the result to -99..99, so -32768 shows -99 rather than -100.
            if (val < -99 )
            {
                val = -99;
            }
            if (99 < val) 
            {
                val = 99;
            }
            return val.ToString();
        }

        /// <summary>
        /// データ?変換
        /// </summary>
        /// <param name="value">バインドターゲットデータ</param>
        /// <param name="targetType">変換を行うデータ型</param>
        /// <param name="parameter">コンバータパラメータ</param>
        /// <param name="culture">cultureを使用しないことを示す</param>
        /// <returns>変換データ</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string data_str;
            CnaShortValue csv = new CnaShortValue();
            csv.m_valid = false;
            csv.m_value = 0;

            try
            {
                data_str = (string)value;
                int num = int.Parse(data_str);
                // Only 1..99 are accepted. Zero, negative numbers and text that fails to parse
                // leave the result invalid.
                if (1 <= num && num <= 99)
                {
                    // Mirrors Convert: 50 gives 128 * 128 = 16384. The 327 offset keeps the
                    // truncating divides on the same number; for example, 1 gives 256 + 327 = 583,
                    // read back as 583 / 128 = 4 and then 400 / 256 = 1, whereas 256 alone would
                    // read back as 0.
                    num = num * 256 / 100 * 128;
                    if (0 < num)
                    {
                        num += 327;
                    }
                    // There is no top-bit flip here, unlike in ShortToRelPlusPaintDataConverter,
                    // so the stored value is a plain positive short.
                    csv.m_value = (short)num;
                    csv.m_valid = true;
                }
            }
            catch
            {

            }
            return csv;
        }
    }
}
