/*
 * Turns a CnaShortValue into a percentage string whose scale depends on a broadcast format. The
 * format comes from the converter parameter when one is given, and otherwise from the second bound
 * value; it picks one of four static SEVS_Information records. The record's begin and end values
 * map straight to "0" and "100", and values outside its min to max range give an empty string. The
 * rest are scaled by rate over number of lines and rounded to a whole percent. ConvertBack throws.
 */
#region Using Directives

using System;
using System.Windows.Data;
using System.Globalization;
using Telririx.Common.CnaClassLibrary;

#endregion Using Directives

namespace Telririx.Common.MsuConverter
{
    #region Public Classes

    /// <summary>
    /// Describes one format's scale. begin_data and end_data are exact values shown as 0 and 100,
    /// min_data to max_data is the range that gets computed, and rate and num_of_line set the scale
    /// factor.
    /// </summary>
    public class SEVS_Information
    {
        public int begin_data;
        public int min_data;
        public int max_data;
        public int end_data;
        public uint rate;
        public uint num_of_line;
    }



    public class SEvsMultiValueConverter : IMultiValueConverter
    {
        #region Public Members

        /// <summary>
        /// This converter will convert sevs value to sevs level
        /// </summary>
        /// <param name="values">
        /// values[0] = sevs value;
        /// values[1] = broadcast format type
        /// </param>
        /// <param name="targetType">string</param>
        /// <param name="parameter">int, CHU_BloadCastFormatType</param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            CnaShortValue c_sevs = (CnaShortValue)values[0];
            CHU_BloadCastFormatType codec = CHU_BloadCastFormatType.BCF_UNKNOWN;
            // A non-null parameter takes precedence over values[1], and either one must hold a
            // CHU_BloadCastFormatType or the cast throws.
            if (parameter != null)
                codec = (CHU_BloadCastFormatType)parameter;
            else
                codec = (CHU_BloadCastFormatType)values[1];
            string s = "";
            if (c_sevs.m_valid)
            {
                SEVS_Information sevs_info;
                switch (codec)
                {
                    case CHU_BloadCastFormatType.BCF_NTSC:                       // 1
                    case CHU_BloadCastFormatType.BCF_OLD_HD:                    // 3
                    case CHU_BloadCastFormatType.BCF_NTSC_59I:                // 17
                        sevs_info = NTSC_evs_info;
                        break;
                    case CHU_BloadCastFormatType.BCF_PAL:                        // 2
                    case CHU_BloadCastFormatType.BCF_PAL_50I:                   // 18
                        sevs_info = PAL_evs_info;
                        break;
                    case CHU_BloadCastFormatType.BCF_1080_60I:              // 4
                    case CHU_BloadCastFormatType.BCF_1080_59I:               // 5
                    case CHU_BloadCastFormatType.BCF_1080_50I:    // 6
                        sevs_info = new_HD_evs_info;
                        break;
                    default:
                        sevs_info = unknown_evs_info;
                        break;
                }
                // Begin and end are tested before the range, so an NTSC value of 0 gives "0" and
                // 512 gives "100", even though both lie outside 7 to 254.
                if (c_sevs.m_value == sevs_info.begin_data)
                    s = "0";
                else if (c_sevs.m_value == sevs_info.end_data)
                    s = "100";
                else if (c_sevs.m_value < sevs_info.min_data || sevs_info.max_data < c_sevs.m_value)
                    s = "";
                else
                    s = ((int)(((uint)(c_sevs.m_value * (int)sevs_info.rate * 1000) / sevs_info.num_of_line + 5) / 10)).ToString();
            }
            return s;
        }



        /// <summary>
        /// All bounds are -1, so with an unlisted format only a value of -1 gives "0"; every other
        /// value falls below or above the range and gives an empty string.
        /// </summary>
        public static SEVS_Information unknown_evs_info = new SEVS_Information
        {
            begin_data = -1,
            min_data = -1,
            max_data = -1,
            end_data = -1,
            rate = 0,
            num_of_line = 1
        };

        /// <summary>
        /// The range ends compute to "3" at 7 and "97" at 254.
        /// </summary>
        public static SEVS_Information NTSC_evs_info = new SEVS_Information
        {
            begin_data = 0,
            min_data = 7,
            max_data = 254,
            end_data = 512,
            rate = 2,
            num_of_line = 525
        };

        public static SEVS_Information PAL_evs_info = new SEVS_Information
        {
            begin_data = 0,
            min_data = 9,
            max_data = 303,
            end_data = 512,
            rate = 2,
            num_of_line = 625
        };

        /// <summary>
        /// 281 maps to exactly 50 percent, and max_data 562 maps to 100.
        /// </summary>
        public static SEVS_Information new_HD_evs_info = new SEVS_Information
        {
            begin_data = 0,
            min_data = 0,
            max_data = 562,
            end_data = 1024,
            rate = 1,
            num_of_line = 562
        };



        /// <summary>
        /// This converter will not be called
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetTypes"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion Public Members
    }
    #endregion Public Classes
}
