/*
 * Turns a camera's shutter-scan setting (a validity flag plus an integer) and a broadcast format
 * into the frequency text shown to the operator, as a WPF multi-binding converter. Convert takes
 * the format from the converter parameter or from the second bound value. It then returns fixed
 * marker text, reads one of two prebuilt string tables for the custom NTSC and PAL formats, or
 * computes a frequency for formats that have an entry in ecs_info_table. The computed path always
 * runs in this order: get_mf_ecs_frequency checks singular points and then the frame and field
 * ranges, calling calc_mf_ecs_frequency; round_mf_ecs_frequency rounds the result;
 * ltoa_mf_ecs_frequency formats it. All frequencies are whole numbers of thousandths of a hertz.
 * The tables are static and shared by every instance, and nothing is ever written back.
 */
using System;
using System.Windows;
using System.Globalization;
using System.Windows.Data;
using Telririx.Common.CnaClassLibrary;

/// <summary>
/// バーストカスタムフォーマット(ユーザSW12)用のコンバータクラス
/// </summary>

namespace Telririx.Common.MsuConverter
{
    /// <summary>
    /// Converter for a multi-binding whose first value is the setting and whose second value is the
    /// format. It keeps no per-instance state, so one instance can serve any number of bindings at
    /// once.
    /// </summary>
    public class EcsMultiValueConverter : IMultiValueConverter
    {
        /// <summary>
        /// Integer limits. Only INT_MAX is read in this class, as the min of a parameter set that
        /// must accept no setting.
        /// </summary>
        public enum ECS_LIMIT : int
        {
            INT_MIN = -2147483648,      //整数の最小値
            /// <summary>
            /// Paired with max = 0 in ecs_info_table, this min leaves no integer inside min..max. A
            /// half set up this way never reaches the formula, and get_mf_ecs_frequency returns 0
            /// for it.
            /// </summary>
            INT_MAX = 2147483647        //整数の最大値
        }

        /// <summary>
        /// Inclusive bounds that Convert checks before using the setting as an index into
        /// ecs_freq_ntsc or ecs_freq_pal. Widening the PAL bounds past that table's length makes
        /// the lookup throw IndexOutOfRangeException instead of showing "******".
        /// </summary>
        public enum ECS_RANGE : int
        {
            ECS_NTSC_MIN = 0,           //バーストカスタムフォーマットのNTSC時の最小値
            ECS_NTSC_MAX = 1023,        //バーストカスタムフォーマットのNTSC時の最大値
            ECS_PAL_MIN = 0,            //バーストカスタムフォーマットのPAL時の最小値
            ECS_PAL_MAX = 1023          //バーストカスタムフォーマットのPAL時の最大値
        }

        /// <summary>
        /// Fixed-point scale for computed frequencies: 30 Hz is held as 30000 and 59.913 Hz as
        /// 59913, so no floating point is needed anywhere on the computed path.
        /// </summary>
        public enum ECS_RATE : int
        {
            ECS_FREQ_RATE = 1000,       //バーストカスタムフォーマットの周波数を小数から整数にして扱うための数
            /// <summary>
            /// Must stay the base-10 exponent of ECS_FREQ_RATE, since 10^3 = 1000.
            /// ltoa_mf_ecs_frequency passes it to the formatter together with values that
            /// calc_mf_ecs_frequency scaled by ECS_FREQ_RATE, so the two constants must change
            /// together.
            /// </summary>
            ECS_FREQ_RATE_POW = 3       //バーストカスタムフォーマットの周波数を小数から整数にして扱うための数(指数)
        }

        /// <summary>
        /// Returned for BCF_UNDEFINITION: four spaces, so the field looks blank rather than showing a
        /// marker.
        /// </summary>
        public static string ecs_null_str = "    ";
        /// <summary>
        /// Returned for BCF_UNKNOWN, and also for any format whose numeric value falls outside
        /// 0..21 and so has no ecs_info_table entry.
        /// </summary>
        public static string ecs_unknown_str = "----";
        /// <summary>
        /// Returned when a valid setting has no frequency. For the table formats this means a
        /// setting outside 0..1023. For computed formats it means get_mf_ecs_frequency returned 0.
        /// </summary>
        public static string ecs_irregular_str = "******";

        /// <summary>
        /// Display text for the custom NTSC formats, indexed directly by the setting. Entries are
        /// finished strings, so no rounding or formatting runs on them. For example, index 0 gives
        /// " 30.0", indices 1 to 6 give "----", and index 7 gives " 30.4". The "----" entries are
        /// shown exactly as stored, which keeps them distinct from the "******" shown for
        /// out-of-range settings.
        /// </summary>
        public static string[] ecs_freq_ntsc = {
               " 30.0","----","----","----","----","----","----"," 30.4"," 30.4"," 30.5",
               " 30.6"," 30.6"," 30.7"," 30.7"," 30.8"," 30.9"," 30.9"," 31.0"," 31.1"," 31.1",
               " 31.2"," 31.2"," 31.3"," 31.4"," 31.4"," 31.5"," 31.6"," 31.6"," 31.7"," 31.7",
               " 31.8"," 31.9"," 31.9"," 32.0"," 32.1"," 32.1"," 32.2"," 32.3"," 32.3"," 32.4",
               " 32.5"," 32.5"," 32.6"," 32.7"," 32.7"," 32.8"," 32.9"," 32.9"," 33.0"," 33.1",
               " 33.2"," 33.2"," 33.3"," 33.4"," 33.4"," 33.5"," 33.6"," 33.7"," 33.7"," 33.8",
               " 33.9"," 33.9"," 34.0"," 34.1"," 34.2"," 34.2"," 34.3"," 34.4"," 34.5"," 34.5",
               " 34.6"," 34.7"," 34.8"," 34.8"," 34.9"," 35.0"," 35.1"," 35.2"," 35.2"," 35.3",
               " 35.4"," 35.5"," 35.6"," 35.6"," 35.7"," 35.8"," 35.9"," 36.0"," 36.0"," 36.1",
               " 36.2"," 36.3"," 36.4"," 36.5"," 36.6"," 36.6"," 36.7"," 36.8"," 36.9"," 37.0",
               " 37.1"," 37.2"," 37.2"," 37.3"," 37.4"," 37.5"," 37.6"," 37.7"," 37.8"," 37.9",
               " 38.0"," 38.1"," 38.2"," 38.2"," 38.3"," 38.4"," 38.5"," 38.6"," 38.7"," 38.8",
               " 38.9"," 39.0"," 39.1"," 39.2"," 39.3"," 39.4"," 39.5"," 39.6"," 39.7"," 39.8",
               " 39.9"," 40.0"," 40.1"," 40.2"," 40.3"," 40.4"," 40.5"," 40.6"," 40.7"," 40.8",
               " 40.9"," 41.0"," 41.2"," 41.3"," 41.4"," 41.5"," 41.6"," 41.7"," 41.8"," 41.9",
               " 42.0"," 42.1"," 42.3"," 42.4"," 42.5"," 42.6"," 42.7"," 42.8"," 43.0"," 43.1",
               " 43.2"," 43.3"," 43.4"," 43.5"," 43.7"," 43.8"," 43.9"," 44.0"," 44.2"," 44.3",
               " 44.4"," 44.5"," 44.7"," 44.8"," 44.9"," 45.0"," 45.2"," 45.3"," 45.4"," 45.6",
               " 45.7"," 45.8"," 46.0"," 46.1"," 46.2"," 46.4"," 46.5"," 46.7"," 46.8"," 46.9",
               " 47.1"," 47.2"," 47.4"," 47.5"," 47.6"," 47.8"," 47.9"," 48.1"," 48.2"," 48.4",
               " 48.5"," 48.7"," 48.8"," 49.0"," 49.1"," 49.3"," 49.4"," 49.6"," 49.8"," 49.9",
               " 50.1"," 50.2"," 50.4"," 50.6"," 50.7"," 50.9"," 51.1"," 51.2"," 51.4"," 51.6",
               " 51.7"," 51.9"," 52.1"," 52.2"," 52.4"," 52.6"," 52.8"," 52.9"," 53.1"," 53.3",
               " 53.5"," 53.7"," 53.9"," 54.0"," 54.2"," 54.4"," 54.6"," 54.8"," 55.0"," 55.2",
               " 55.4"," 55.6"," 55.8"," 56.0"," 56.2"," 56.4"," 56.6"," 56.8"," 57.0"," 57.2",
               " 57.4"," 57.6"," 57.8"," 58.0"," 58.3","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----"," 60.0"," 60.1"," 60.4"," 60.6"," 60.8"," 61.1"," 61.3"," 61.6",
               " 61.8"," 62.1"," 62.3"," 62.5"," 62.8"," 63.0"," 63.3"," 63.6"," 63.8"," 64.1",
               " 64.3"," 64.6"," 64.9"," 65.1"," 65.4"," 65.7"," 66.0"," 66.2"," 66.5"," 66.8",
               " 67.1"," 67.4"," 67.7"," 68.0"," 68.3"," 68.5"," 68.8"," 69.2"," 69.5"," 69.8",
               " 70.1"," 70.4"," 70.7"," 71.0"," 71.3"," 71.7"," 72.0"," 72.3"," 72.7"," 73.0",
               " 73.3"," 73.7"," 74.0"," 74.4"," 74.7"," 75.1"," 75.5"," 75.8"," 76.2"," 76.6",
               " 76.9"," 77.3"," 77.7"," 78.1"," 78.5"," 78.9"," 79.3"," 79.7"," 80.1"," 80.5",
               " 80.9"," 81.3"," 81.7"," 82.2"," 82.6"," 83.0"," 83.5"," 83.9"," 84.4"," 84.8",
               " 85.3"," 85.8"," 86.2"," 86.7"," 87.2"," 87.7"," 88.2"," 88.7"," 89.2"," 89.7",
               " 90.2"," 90.7"," 91.2"," 91.8"," 92.3"," 92.9"," 93.4"," 94.0"," 94.5"," 95.1",
               " 95.7"," 96.3"," 96.9"," 97.5"," 98.1"," 98.7"," 99.3"," 100"," 101"," 101",
               " 102"," 103"," 103"," 104"," 105"," 105"," 106"," 107"," 107"," 108",
               " 109"," 110"," 111"," 111"," 112"," 113"," 114"," 115"," 115"," 116",
               " 117"," 118"," 119"," 120"," 121"," 122"," 123"," 124"," 125"," 126",
               " 127"," 128"," 129"," 130"," 131"," 132"," 133"," 134"," 135"," 136",
               " 138"," 139"," 140"," 141"," 143"," 144"," 145"," 147"," 148"," 149",
               " 151"," 152"," 154"," 155"," 157"," 158"," 160"," 162"," 163"," 165",
               " 167"," 169"," 170"," 172"," 174"," 176"," 178"," 180"," 182"," 184",
               " 187"," 189"," 191"," 193"," 196"," 198"," 201"," 203"," 206"," 209",
               " 212"," 214"," 217"," 220"," 224"," 227"," 230"," 234"," 237"," 241",
               " 244"," 250"," 252"," 256"," 261"," 265"," 270"," 274"," 279"," 284",
               " 289"," 295"," 300"," 306"," 312"," 319"," 325"," 332"," 339"," 347",
               " 355"," 363"," 371"," 380"," 390"," 400"," 410"," 421"," 433"," 445",
               " 458"," 472"," 486"," 500"," 520"," 540"," 550"," 570"," 600"," 620",
               " 650"," 670"," 700"," 740"," 770"," 810"," 860"," 910"," 960","1000",
               "1100","1200","1300","1400","1500","1700","2000","2100","2500","3000",
               "4000","5000","7000","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----"
        } ;

        /// <summary>
        /// Same role as ecs_freq_ntsc for CHU_UBC_CUSTOM2: index 0 gives " 25.0" and indices 1 to 8
        /// give "----". Some rows hold eight entries and others ten, so count elements when
        /// editing. Adding or removing one entry shifts every later setting onto the wrong text.
        /// </summary>
        public static string[] ecs_freq_pal = {
               " 25.0","----","----","----","----","----","----","----","----"," 25.4",
               " 25.4"," 25.5"," 25.5"," 25.6"," 25.6"," 25.6"," 25.7"," 25.7"," 25.8"," 25.8",
               " 25.9"," 25.9"," 25.9"," 26.0"," 26.0"," 26.1"," 26.1"," 26.2"," 26.2"," 26.2",
               " 26.3"," 26.3"," 26.4"," 26.4"," 26.5"," 26.5"," 26.6"," 26.6"," 26.6"," 26.7",
               " 26.7"," 26.8"," 26.8"," 26.9"," 26.9"," 27.0"," 27.0"," 27.1"," 27.1"," 27.2",
               " 27.2"," 27.3"," 27.3"," 27.3"," 27.4"," 27.4"," 27.5"," 27.5"," 27.6"," 27.6",
               " 27.7"," 27.7"," 27.8"," 27.8"," 27.9"," 27.9"," 28.0"," 28.0"," 28.1"," 28.1",
               " 28.2"," 28.2"," 28.3"," 28.3"," 28.4"," 28.4"," 28.5"," 28.6"," 28.6"," 28.7",
               " 28.7"," 28.8"," 28.8"," 28.9"," 28.9"," 29.0"," 29.0"," 29.1"," 29.1"," 29.2",
               " 29.3"," 29.3"," 29.4"," 29.4"," 29.5"," 29.5"," 29.6"," 29.6"," 29.7"," 29.8",
               " 29.8"," 29.9"," 29.9"," 30.0"," 30.0"," 30.1"," 30.2"," 30.2"," 30.3"," 30.3",
               " 30.4"," 30.5"," 30.5"," 30.6"," 30.6"," 30.7"," 30.8"," 30.8"," 30.9"," 30.9",
               " 31.0"," 31.1"," 31.1"," 31.2"," 31.2"," 31.3"," 31.4"," 31.4"," 31.5"," 31.6",
               " 31.6"," 31.7"," 31.8"," 31.8"," 31.9"," 32.0"," 32.0"," 32.1"," 32.1"," 32.2",
               " 32.3"," 32.3"," 32.4"," 32.5"," 32.6"," 32.6"," 32.7"," 32.8"," 32.8"," 32.9",
               " 33.0"," 33.0"," 33.1"," 33.2"," 33.2"," 33.3"," 33.4"," 33.5"," 33.5"," 33.6",
               " 33.7"," 33.8"," 33.8"," 33.9"," 34.0"," 34.0"," 34.1"," 34.2"," 34.3"," 34.3",
               " 34.4"," 34.5"," 34.6"," 34.7"," 34.7"," 34.8"," 34.9"," 35.0"," 35.0"," 35.1",
               " 35.2"," 35.3"," 35.4"," 35.4"," 35.5"," 35.6"," 35.7"," 35.8"," 35.8"," 35.9",
               " 36.0"," 36.1"," 36.2"," 36.3"," 36.3"," 36.4"," 36.5"," 36.6"," 36.7"," 36.8",
               " 36.9"," 37.0"," 37.0"," 37.1"," 37.2"," 37.3"," 37.4"," 37.5"," 37.6"," 37.7",
               " 37.8"," 37.9"," 37.9"," 38.0"," 38.1"," 38.2"," 38.3"," 38.4"," 38.5"," 38.6",
               " 38.7"," 38.8"," 38.9"," 39.0"," 39.1"," 39.2"," 39.3"," 39.4"," 39.5"," 39.6",
               " 39.7"," 39.8"," 39.9"," 40.0"," 40.1"," 40.2"," 40.3"," 40.4"," 40.5"," 40.6",
               " 40.7"," 40.8"," 40.9"," 41.0"," 41.1"," 41.3"," 41.4"," 41.5"," 41.6"," 41.7",
               " 41.8"," 41.9"," 42.0"," 42.1"," 42.3"," 42.4"," 42.5"," 42.6"," 42.7"," 42.8",
               " 43.0"," 43.1"," 43.2"," 43.3"," 43.4"," 43.6"," 43.7"," 43.8"," 43.9"," 44.1",
               " 44.2"," 44.3"," 44.4"," 44.6"," 44.7"," 44.8"," 44.9"," 45.1"," 45.2"," 45.3",
               " 45.5"," 45.6"," 45.7"," 45.9"," 46.0"," 46.1"," 46.3"," 46.4"," 46.6"," 46.7",
               " 46.8"," 47.0"," 47.1"," 47.3"," 47.4"," 47.5"," 47.7"," 47.8"," 48.0"," 48.1",
               " 48.3"," 48.4"," 48.6"," 48.7","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----"," 50.0"," 50.2",
               " 50.4"," 50.6"," 50.7"," 50.9"," 51.1"," 51.2"," 51.4"," 51.6",
               " 51.7"," 51.9"," 52.1"," 52.2"," 52.4"," 52.6"," 52.8"," 53.0",
               " 53.1"," 53.3"," 53.5"," 53.7"," 53.9"," 54.1"," 54.2"," 54.4",
               " 54.6"," 54.8"," 55.0"," 55.2"," 55.4"," 55.6"," 55.8"," 56.0",
               " 56.2"," 56.4"," 56.6"," 56.8"," 57.0"," 57.2"," 57.4"," 57.7",
               " 57.9"," 58.1"," 58.3"," 58.5"," 58.7"," 59.0"," 59.2"," 59.4",
               " 59.6"," 59.9"," 60.1"," 60.3"," 60.6"," 60.8"," 61.0"," 61.3",
               " 61.5"," 61.8"," 62.0"," 62.3"," 62.5"," 62.8"," 63.0"," 63.3",
               " 63.5"," 63.8"," 64.1"," 64.3"," 64.6"," 64.8"," 65.1"," 65.4",
               " 65.7"," 65.9"," 66.2"," 66.5"," 66.8"," 67.1"," 67.4"," 67.7",
               " 68.0"," 68.3"," 68.6"," 68.9"," 69.2"," 69.5"," 69.8"," 70.1",
               " 70.4"," 70.7"," 71.1"," 71.4"," 71.7"," 72.0"," 72.4"," 72.7",
               " 73.0"," 73.4"," 73.7"," 74.1"," 74.4"," 74.8"," 75.2"," 75.5",
               " 75.9"," 76.3"," 76.6"," 77.0"," 77.4"," 77.8"," 78.2"," 78.6",
               " 79.0"," 79.4"," 79.8"," 80.2"," 80.6"," 81.0"," 81.4"," 81.9",
               " 82.3"," 82.7"," 83.2"," 83.6"," 84.1"," 84.5"," 85.0"," 85.4",
               " 85.9"," 86.4"," 86.9"," 87.4"," 87.9"," 88.3"," 88.9"," 89.4",
               " 89.9"," 90.4"," 90.9"," 91.5"," 92.0"," 92.5"," 93.1"," 93.6",
               " 94.2"," 94.8"," 95.4"," 96.0"," 96.5"," 97.1"," 97.8"," 98.4",
               " 99.0"," 99.6"," 100"," 101"," 102"," 102"," 103"," 104"," 104"," 105",
               " 106"," 106"," 107"," 108"," 109"," 109"," 110"," 111"," 112"," 113",
               " 113"," 114"," 115"," 116"," 117"," 118"," 119"," 119"," 120"," 121",
               " 122"," 123"," 124"," 125"," 126"," 127"," 128"," 129"," 130"," 132",
               " 133"," 134"," 135"," 136"," 137"," 139"," 140"," 141"," 142"," 144",
               " 145"," 146"," 148"," 149"," 151"," 152"," 154"," 155"," 157"," 158",
               " 160"," 161"," 163"," 165"," 167"," 168"," 170"," 172"," 174"," 176",
               " 178"," 180"," 182"," 184"," 187"," 189"," 191"," 193"," 196"," 198",
               " 201"," 204"," 206"," 209"," 212"," 215"," 218"," 221"," 224"," 227",
               " 231"," 234"," 238"," 241"," 245"," 250"," 253"," 257"," 261"," 266",
               " 271"," 275"," 280"," 285"," 291"," 296"," 302"," 308"," 314"," 320",
               " 327"," 334"," 341"," 349"," 357"," 365"," 374"," 383"," 393"," 403",
               " 414"," 425"," 437"," 450"," 463"," 477"," 492"," 500"," 530"," 540",
               " 560"," 580"," 610"," 630"," 660"," 690"," 720"," 750"," 790"," 830",
               " 880"," 930","1000","1050","1100","1200","1300","1500","1600","1800",
               "2000","2300","2700","3000","4000","6000","9000","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----","----","----","----","----","----",
               "----","----","----","----","----"
        } ;

        /// <summary>
        /// Singular points pair an exact setting with a fixed frequency in thousandths of a hertz,
        /// and they are checked before any range. Here 0 gives 30000 (30 Hz) and 563 gives 60000
        /// (60 Hz). Setting 563 lies in the gap between the CHU_UBC_1080I60 frame range 1..562 and
        /// field range 564..1125. Without this entry it would return 0 and show "******".
        /// </summary>
        public static ECS_SingularPoint[] ecs_1080_60I_singular_point = {
           new ECS_SingularPoint() { data = 0, freq = 30000 },
           new ECS_SingularPoint() { data = 563, freq = 60000 }
       };

        /// <summary>
        /// Holds the same two points as the 60I table, although the matching ecs_info_table entry
        /// uses the 74175824 clock. The fixed values are used unchanged whatever the clock.
        /// </summary>
        public static ECS_SingularPoint[] ecs_1080_59I_singular_point = {
           new ECS_SingularPoint() { data = 0, freq = 30000 },
           new ECS_SingularPoint() { data = 563, freq = 60000 }
       };

        /// <summary>
        /// The 50 Hz interlace points: 0 gives 25000 and 563 gives 50000. As with 60I, 563 fills
        /// the gap between the entry's frame and field ranges.
        /// </summary>
        public static ECS_SingularPoint[] ecs_1080_50I_singular_point = {
           new ECS_SingularPoint() { data = 0, freq = 25000 },
           new ECS_SingularPoint() { data = 563, freq = 50000 }
       };

        /// <summary>
        /// Progressive tables hold only the point for 0, because every progressive frame range
        /// starts at 1 and has no gap. Here 0 gives 30000.
        /// </summary>
        public static ECS_SingularPoint[] ecs_1080_30P_singular_point = {
           new ECS_SingularPoint() { data = 0, freq = 30000 }
       };

        /// <summary>
        /// 0 gives 30000, the same as 1080P30, even though this entry's formula uses the 74175824
        /// clock.
        /// </summary>
        public static ECS_SingularPoint[] ecs_1080_29P_singular_point = {
           new ECS_SingularPoint() { data = 0, freq = 30000 }
       };

        /// <summary>
        /// 0 gives 25000 for the 1080P25 entry, whose frame range starts at 1.
        /// </summary>
        public static ECS_SingularPoint[] ecs_1080_25P_singular_point = {
           new ECS_SingularPoint() { data = 0, freq = 25000 }
       };
        /// <summary>
        /// 0 gives 24000 for the 1080P24 entry. Without this point, setting 0 would fall below
        /// frame.min and show "******".
        /// </summary>
        public static ECS_SingularPoint[] ecs_1080_24P_singular_point = {
           new ECS_SingularPoint() { data = 0, freq = 24000 }
       };

        /// <summary>
        /// The 23P entry also shows 24 Hz at 0, while its formula uses the 74175824 clock.
        /// </summary>
        public static ECS_SingularPoint[] ecs_1080_23P_singular_point = {
           new ECS_SingularPoint() { data = 0, freq = 24000 }
       };

        /// <summary>
        /// 0 gives 60000 here, twice the 30P point. However, the 1080P60 and 1080P30 entries share
        /// the same clock, line clock and offset, so every setting from 1 upward computes the same
        /// frequency for both.
        /// </summary>
        public static ECS_SingularPoint[] ecs_1080_60P_singular_point = {
           new ECS_SingularPoint() { data = 0, freq = 60000 }
       };

        /// <summary>
        /// Same 60000 at 0 as 1080P60. The matching entry differs only in its 74175824 clock.
        /// </summary>
        public static ECS_SingularPoint[] ecs_1080_59P_singular_point = {
           new ECS_SingularPoint() { data = 0, freq = 60000 }
       };

        /// <summary>
        /// 0 gives 50000. The 1080P50 entry has the same clock, line clock and offset as 1080P25,
        /// so settings 1..1124 give identical results for the two formats.
        /// </summary>
        public static ECS_SingularPoint[] ecs_1080_50P_singular_point = {
           new ECS_SingularPoint() { data = 0, freq = 50000 }
       };

        /// <summary>
        /// 0 gives 30000 and 263 gives 60000. In the CHU_UBC_NTSC_59I entry the frame half accepts
        /// nothing and the field range starts at 264. Setting 263 is therefore reachable only
        /// through this point, and settings 1..262 yield 0.
        /// </summary>
        public static ECS_SingularPoint[] ecs_NTSC_59I_singular_point = {
           new ECS_SingularPoint() { data = 0, freq = 30000 },
           new ECS_SingularPoint() { data = 263, freq = 60000 }
       };

        /// <summary>
        /// 0 gives 25000 and 313 gives 50000. The CHU_UBC_PAL_50I field range starts at 314, so 313
        /// exists only as this point and settings 1..312 yield 0.
        /// </summary>
        public static ECS_SingularPoint[] ecs_PAL_50I_singular_point = {
           new ECS_SingularPoint() { data = 0, freq = 25000 },
           new ECS_SingularPoint() { data = 313, freq = 50000 }
       };

        /// <summary>
        /// 0 gives 30000. Settings from 1 upward use the NTSC_29P frame range 1..525.
        /// </summary>
        public static ECS_SingularPoint[] ecs_NTSC_29P_singular_point = {
           new ECS_SingularPoint() { data = 0, freq = 30000 }
       };

        /// <summary>
        /// 0 gives 24000. This is the only NTSC_23P setting below the frame range that has a
        /// frequency.
        /// </summary>
        public static ECS_SingularPoint[] ecs_NTSC_23P_singular_point = {
           new ECS_SingularPoint() { data = 0, freq = 24000 }
       };

        public static ECS_SingularPoint[] ecs_PAL_25P_singular_point = {
           new ECS_SingularPoint() { data = 0, freq = 25000 }
       };

        /// <summary>
        /// Per-format calculation parameters, indexed by the numeric value of the format type. The
        /// entry comments give the format meant for each position, but the lookup uses only the
        /// position, and Convert's 0..21 check assumes these 22 entries. Each entry holds a frame
        /// range, a field range and a singular table. A setting is matched against singular points
        /// first, then frame.min..frame.max, then field.min..field.max, each range with its own
        /// clock, line clock and offset. Entries with min INT_MAX and max 0 in both halves and no
        /// singular table always produce 0, which Convert shows as "******".
        /// </summary>
        public static ECS_Information[] ecs_info_table = {
           new ECS_Information() {
              /* CHU_UBC_CUSTOM1 (0) */
              frame = new ECS_CalcParameters() {
                 min        = (int)ECS_LIMIT.INT_MAX,
                 max        = 0,
             sys_clock  = 0,
                 H_clock    = 0,
                 offset     = 1
              },
              field = new ECS_CalcParameters() {
                 min        = (int)ECS_LIMIT.INT_MAX,
                 max        = 0,
                 sys_clock  = 0,
                 H_clock    = 0,
                 offset     = 1
             },
              singular_table = null
           },
           new ECS_Information() {
              /* CHU_UBC_CUSTOM2 (1) */
              frame = new ECS_CalcParameters() {
                 min        = (int)ECS_LIMIT.INT_MAX,
                 max        = 0,
             sys_clock  = 0,
                 H_clock    = 0,
                 offset     = 1
              },
              field = new ECS_CalcParameters() {
                 min        = (int)ECS_LIMIT.INT_MAX,
                 max        = 0,
                 sys_clock  = 0,
                 H_clock    = 0,
                 offset     = 1
             },
              singular_table = null
           },
           new ECS_Information() {
              /* CHU_UBC_CUSTOM3 (2) */
              frame = new ECS_CalcParameters() {
                 min        = (int)ECS_LIMIT.INT_MAX,
                 max        = 0,
             sys_clock  = 0,
                 H_clock    = 0,
                 offset     = 1
              },
              field = new ECS_CalcParameters() {
                 min        = (int)ECS_LIMIT.INT_MAX,
                 max        = 0,
                 sys_clock  = 0,
                 H_clock    = 0,
                 offset     = 1
             },
              singular_table = null
           },
           new ECS_Information() {
              /* CHU_UBC_CUSTOM4 (3) */
              frame = new ECS_CalcParameters() {
                 min        = (int)ECS_LIMIT.INT_MAX,
                 max        = 0,
             sys_clock  = 0,
                 H_clock    = 0,
                 offset     = 1
              },
              field = new ECS_CalcParameters() {
                 min        = (int)ECS_LIMIT.INT_MAX,
                 max        = 0,
                 sys_clock  = 0,
                 H_clock    = 0,
                 offset     = 1
             },
              singular_table = null
             },
           new ECS_Information() {
              /* CHU_UBC_1080I60 (4) */
              frame = new ECS_CalcParameters() {
                 min        = 1,
                 max        = 562,
             sys_clock  = 74250000,
                 H_clock    = 2200,
                 offset     = 2475679
              },
              field = new ECS_CalcParameters() {
                 min        = 564,
                 max        = 1125,
                 sys_clock  = 74250000,
                 H_clock    = 2200,
                 offset     = 2476779
             },
              singular_table = ecs_1080_60I_singular_point
        },
        new ECS_Information() {
              /* CHU_UBC_1080I59 (5) */
              frame = new ECS_CalcParameters() {
                 min        = 1,
                 max        = 562,
             sys_clock  = 74175824,
                 H_clock    = 2200,
                 offset     = 2475679
              },
              field = new ECS_CalcParameters() {
                 min        = 564,
                 max        = 1125,
                 sys_clock  = 74175824,
                 H_clock    = 2200,
                 offset     = 2476779
             },
              singular_table = ecs_1080_59I_singular_point
             },
           new ECS_Information() {
              /* CHU_UBC_1080I50 (6) */
              frame = new ECS_CalcParameters() {
                 min        = 1,
                 max        = 562,
             sys_clock  = 74250000,
                 H_clock    = 2640,
                 offset     = 2968613
              },
              field = new ECS_CalcParameters() {
                 min        = 564,
                 max        = 1125,
                 sys_clock  = 74250000,
                 H_clock    = 2640,
                 offset     = 2969933
             },
              singular_table = ecs_1080_50I_singular_point
        },
        new ECS_Information() {
              /* CHU_UBC_1080P30 (7) */
              frame = new ECS_CalcParameters() {
                 min        = 1,
                 max        = 1124,
             sys_clock  = 74250000,
                 H_clock    = 2200,
                 offset     = 2475640
              },
              field = new ECS_CalcParameters() {
                 min        = (int)ECS_LIMIT.INT_MAX,
                 max        = 0,
                 sys_clock  = 0,
                 H_clock    = 0,
                 offset     = 1
             },
              singular_table = ecs_1080_30P_singular_point
        },
        new ECS_Information() {
              /* CHU_UBC_1080P29 (8) */
              frame = new ECS_CalcParameters() {
                 min        = 1,
                 max        = 1124,
             sys_clock  = 74175824,
                 H_clock    = 2200,
                 offset     = 2475640
              },
              field = new ECS_CalcParameters() {
                 min        = (int)ECS_LIMIT.INT_MAX,
                 max        = 0,
                 sys_clock  = 0,
                 H_clock    = 0,
                 offset     = 1
             },
              singular_table = ecs_1080_29P_singular_point
        },
        new ECS_Information() {
              /* CHU_UBC_1080P25 (9) */
              frame = new ECS_CalcParameters() {
                 min        = 1,
                 max        = 1124,
             sys_clock  = 74250000,
                 H_clock    = 2640,
                 offset     = 2970376
              },
              field = new ECS_CalcParameters() {
                 min        = (int)ECS_LIMIT.INT_MAX,
                 max        = 0,
                 sys_clock  = 0,
                 H_clock    = 0,
                 offset     = 1
             },
              singular_table = ecs_1080_25P_singular_point
             },
           new ECS_Information() {
              /* CHU_UBC_1080P24 (10) */
              frame = new ECS_CalcParameters() {
                 min        = 1,
                 max        = 1124,
             sys_clock  = 74250000,
                 H_clock    = 2750,
                 offset     = 3094538
              },
              field = new ECS_CalcParameters() {
                 min        = (int)ECS_LIMIT.INT_MAX,
                 max        = 0,
                 sys_clock  = 0,
                 H_clock    = 0,
                 offset     = 1
             },
              singular_table = ecs_1080_24P_singular_point
        },
        new ECS_Information() {
              /* CHU_UBC_1080P23 (11) */
              frame = new ECS_CalcParameters() {
                 min        = 1,
                 max        = 1124,
             sys_clock  = 74175824,
                 H_clock    = 2750,
                 offset     = 3094538
              },
              field = new ECS_CalcParameters() {
                 min        = (int)ECS_LIMIT.INT_MAX,
                 max        = 0,
                 sys_clock  = 0,
                 H_clock    = 0,
                 offset     = 1
             },
              singular_table = ecs_1080_23P_singular_point
        },
        new ECS_Information() {
              /* CHU_UBC_1080P60 (12) */
              frame = new ECS_CalcParameters() {
                 min        = 1,
                 max        = 1124,
             sys_clock  = 74250000,
                 H_clock    = 2200,
                 offset     = 2475640
              },
              field = new ECS_CalcParameters() {
                 min        = (int)ECS_LIMIT.INT_MAX,
                 max        = 0,
                 sys_clock  = 0,
                 H_clock    = 0,
                 offset     = 1
             },
              singular_table = ecs_1080_60P_singular_point
        },
        new ECS_Information() {
              /* CHU_UBC_1080P59 (13) */
              frame = new ECS_CalcParameters() {
                 min        = 1,
                 max        = 1124,
             sys_clock  = 74175824,
                 H_clock    = 2200,
                 offset     = 2475640
              },
              field = new ECS_CalcParameters() {
                 min        = (int)ECS_LIMIT.INT_MAX,
                 max        = 0,
                 sys_clock  = 0,
                 H_clock    = 0,
                 offset     = 1
             },
              singular_table = ecs_1080_59P_singular_point
        },
        new ECS_Information() {
              /* CHU_UBC_1080P50 (14) */
              frame = new ECS_CalcParameters() {
                 min        = 1,
                 max        = 1124,
             sys_clock  = 74250000,
                 H_clock    = 2640,
                 offset     = 2970376
              },
              field = new ECS_CalcParameters() {
                 min        = (int)ECS_LIMIT.INT_MAX,
                 max        = 0,
                 sys_clock  = 0,
                 H_clock    = 0,
                 offset     = 1
             },
              singular_table = ecs_1080_50P_singular_point
        },
        new ECS_Information() {
              /* CHU_UBC_720P60 (15) */
              frame = new ECS_CalcParameters() {
                 min        = (int)ECS_LIMIT.INT_MAX,
                 max        = 0,
             sys_clock  = 0,
                 H_clock    = 0,
                 offset     = 1
              },
              field = new ECS_CalcParameters() {
                 min        = (int)ECS_LIMIT.INT_MAX,
                 max        = 0,
                 sys_clock  = 0,
                 H_clock    = 0,
                 offset     = 1
             },
              singular_table = null
           },
           new ECS_Information() {
              /* CHU_UBC_720P50 (16) */
              frame = new ECS_CalcParameters() {
                 min        = (int)ECS_LIMIT.INT_MAX,
                 max        = 0,
             sys_clock  = 0,
                 H_clock    = 0,
                 offset     = 1
              },
              field = new ECS_CalcParameters() {
                 min        = (int)ECS_LIMIT.INT_MAX,
                 max        = 0,
                 sys_clock  = 0,
                 H_clock    = 0,
                 offset     = 1
             },
              singular_table = null
        },
        new ECS_Information() {
              /* CHU_UBC_NTSC_59I (17) */
              frame = new ECS_CalcParameters() {
                 min        = 263,
                 max        = 0,
             sys_clock  = 0,
                 H_clock    = 0,
                 offset     = 1
              },
              field = new ECS_CalcParameters() {
                 min        = 264,
                 max        = 525,
                 sys_clock  = 36000000,
                 H_clock    = 2288,
                 offset     = 1202542
             },
              singular_table = ecs_NTSC_59I_singular_point
        },
        new ECS_Information() {
              /* CHU_UBC_PAL_50I (18) */
              frame = new ECS_CalcParameters() {
                 min        = 313,
                 max        = 0,
             sys_clock  = 0,
                 H_clock    = 0,
                 offset     = 1
              },
              field = new ECS_CalcParameters() {
                 min        = 314,
                 max        = 625,
                 sys_clock  = 36000000,
                 H_clock    = 2304,
                 offset     = 1441342
             },
              singular_table = ecs_PAL_50I_singular_point
        },
        new ECS_Information() {
              /* CHU_UBC_NTSC_29P (19) */
              frame = new ECS_CalcParameters() {
                 min        = 1,
                 max        = 525,
             sys_clock  = 36000000,
                 H_clock    = 2288,
                 offset     = 1202152
              },
              field = new ECS_CalcParameters() {
                 min        = (int)ECS_LIMIT.INT_MAX,
                 max        = 0,
                 sys_clock  = 0,
                 H_clock    = 0,
                 offset     = 1
             },
              singular_table = ecs_NTSC_29P_singular_point
        },
        new ECS_Information() {
              /* CHU_UBC_NTSC_23P (20) */
              frame = new ECS_CalcParameters() {
                 min        = 1,
                 max        = 525,
             sys_clock  = 36000000,
                 H_clock    = 2860,
                 offset     = 1502452
              },
              field = new ECS_CalcParameters() {
                 min        = (int)ECS_LIMIT.INT_MAX,
                 max        = 0,
                 sys_clock  = 0,
                 H_clock    = 0,
                 offset     = 1
             },
              singular_table = ecs_NTSC_23P_singular_point
        },
        new ECS_Information() {
              /* CHU_UBC_PAL_25P (21) */
              frame = new ECS_CalcParameters() {
                 min        = 1,
                 max        = 625,
             sys_clock  = 36000000,
                 H_clock    = 2304,
                 offset     = 1440952
              },
              field = new ECS_CalcParameters() {
                 min        = (int)ECS_LIMIT.INT_MAX,
                 max        = 0,
                 sys_clock  = 0,
                 H_clock    = 0,
                 offset     = 1
             },
              singular_table = ecs_PAL_25P_singular_point
        }
    };
        
        /// <summary>
        /// Binding entry point. values[0] must be a CnaShortValue, and when parameter is null
        /// values[1] must be a format value. The result is always a string. Worked case for
        /// CHU_UBC_1080I60 with setting 562: get_mf_ecs_frequency gives 59913, rounding gives
        /// 59910, and ltoa_mf_ecs_frequency formats 59910 with 2 as its last argument.
        /// </summary>
        public object Convert(
            object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // ECS値を文字列化
            CnaShortValue ecs_value = (CnaShortValue)values[0];
            // Placeholder only; both branches below overwrite it before it is read.
            CHU_BloadCastFormatType ecs_format_type =
                CHU_BloadCastFormatType.BCF_UNKNOWN;
            // Stays empty when the setting is flagged invalid, because only the valid branch
            // assigns it. The format is still read before that check.
            string res_str = "";

            // A non-null parameter takes priority over the bound format, so a binding can fix the
            // format. The parameter must hold a boxed format value; a string parameter would fail
            // this unboxing cast.
            if (null != parameter)
            {
                // 引数にEcsのFormatTypeが指定されていたら
                // 引数優先で。
                ecs_format_type = (CHU_BloadCastFormatType)parameter;
            }
            else
            {
                // Without a parameter, the binding must supply the format as its second value.
                // With fewer than two values, this index throws IndexOutOfRangeException.
                ecs_format_type = (CHU_BloadCastFormatType)values[1];
            }			

            // m_valid gates all output. m_value is not read unless it is set.
            if (ecs_value.m_valid) 
            { 
                // BCF_UNDEFINITION and BCF_UNKNOWN give marker text, BCF_NTSC, BCF_PAL and BCF_1080_59I
                // use the string tables, and every other value goes to the computed path in default.
                switch (ecs_format_type)
                {
                    // ECSのNULL
                    case CHU_BloadCastFormatType.BCF_UNDEFINITION:
                        res_str = ecs_null_str;
                        break;

                    // UNKNOWN/収束しない
                    case CHU_BloadCastFormatType.BCF_UNKNOWN:
                        res_str = ecs_unknown_str;
                        break;

                    // ECS値からの 周波数算出:NTSC
                    case CHU_BloadCastFormatType.BCF_NTSC:
                    // BCF_NTSC and BCF_1080_59I share the NTSC table; BCF_PAL uses the PAL table below.
                    case CHU_BloadCastFormatType.BCF_1080_59I:
                        // The range test must come first, because a negative or too large m_value
                        // would index outside the array. For example, m_value 7 gives " 30.4", and
                        // both -1 and 1024 give "******".
                        if ((ecs_value.m_value >= (int)ECS_RANGE.ECS_NTSC_MIN)
                            && (ecs_value.m_value <= (int)ECS_RANGE.ECS_NTSC_MAX)
                            && (ecs_value.m_value < ecs_freq_ntsc.Length)) 
                        {
                            // 所定のECS範囲内→周波数化して文字列化
                            res_str = ecs_freq_ntsc[ecs_value.m_value];
                        }
                        else
                        {
                            res_str = ecs_irregular_str;
                        }

                        break;

                    // ECS値からの 周波数算出:PAL
                    case CHU_BloadCastFormatType.BCF_PAL:
                        // Same bounds check as the NTSC case, using the PAL constants, which also
                        // span 0..1023.
                        if ((ecs_value.m_value >= (int)ECS_RANGE.ECS_PAL_MIN)
                            && (ecs_value.m_value <= (int)ECS_RANGE.ECS_PAL_MAX)) 
                        {
                            // 所定のECS範囲内→周波数化して文字列化
                            res_str = ecs_freq_pal[ecs_value.m_value];
                        }
                        else
                        {
                            res_str = ecs_irregular_str;
                        }

                        break;

                    // ECS値からの 周波数算出:ユーザカスタム、ハイビジョン
                    default:

                        // Guards the ecs_info_table index: only 0..21 have entries, so values such
                        // as -1 or 22 show "----" instead of throwing. The break leaves the switch
                        // before the computation block runs.
                        if(((int)ecs_format_type < 0) || ((int)ecs_format_type >= 22))
                        {
                            res_str = ecs_unknown_str;
                            break;
                        }
                    
                        {
                            // Returns thousandths of a hertz, or 0 when the setting matches no
                            // singular point and lies in neither the frame nor the field range.
                            uint freq = get_mf_ecs_frequency ( (int)ecs_value.m_value, ecs_format_type);

                            // 0 is the no-frequency result of get_mf_ecs_frequency, so it is shown
                            // as "******" and never formatted as a number.
                            if (0 == freq)
                            {
                                res_str = ecs_irregular_str;
                            }
                            else
                            {
                                // Rounding runs before formatting, so the formatter receives an
                                // already rounded value; for example, 59913 becomes 59910.
                                uint freq_round = round_mf_ecs_frequency(freq); 
                                
                                res_str = ltoa_mf_ecs_frequency (freq_round);
                            }
                        }
                        break;
                }
            }

            return res_str;
        }
        
        /*
        バーストカスタムフォーマットのECS算出のために、下記の特異点の箇所と
        場合分けしてそれぞれecs値と周波数の対応を定義しました。

        [ECS 特異点表 (1080i 60Hz) ] 
        ECS値 == 0 のとき周波数==30Hz 
        ECS値 == 563 のとき周波数==60Hz 

        [ECS 特異点表 (1080i 50Hz) ] 
        ECS値 == 0 のとき周波数==25Hz 
        ECS値 == 563 のとき周波数==50Hz 

        [ECS 特異点表 (1080p 30Hz) ] 
        ECS値 == 0 のとき周波数==30Hz 

        [ECS 特異点表 (1080p 29.97Hz) ] 
        ECS値 == 0 のとき周波数==30Hz 

        [ECS 特異点表 (1080p 25Hz) ]
        ECS値 == 0 のとき周波数==25Hz 

        [ECS 特異点表 (1080p 24Hz) ]
        ECS値 == 0 のとき周波数==24Hz 

        [ECS 特異点表 (1080p 23.98Hz) ]
        ECS値 == 0 のとき周波数==24Hz 

        [ECS 特異点表 (1080p 60Hz) ]
        ECS値 == 0 のとき周波数==60Hz 

        [ECS 特異点表 (1080p 59.94Hz) ]
        ECS値 == 0 のとき周波数==60Hz 

        [ECS 特異点表 (1080p 50Hz) ]
        ECS値 == 0 のとき周波数==50Hz 

        [ECS 特異点表 (NTSC 59.94I) ]
        ECS値 == 0 のとき周波数==30Hz 
        ECS値 == 263 のとき周波数==60Hz 

        [ECS 特異点表 (PAL 50I) ]
        ECS値 == 0 のとき周波数==25Hz 
        ECS値 == 313 のとき周波数==50Hz 

        [ECS 特異点表 (NTSC 29.97P) ]
        ECS値 == 0 のとき周波数==30Hz 

        [ECS 特異点表 (NTSC 23.98P) ]
        ECS値 == 0 のとき周波数==24Hz 

        [ECS 特異点表 (PAL 25P) ]
        ECS値 == 0 のとき周波数==25Hz 
        */

        private uint get_mf_ecs_frequency(int d, CHU_BloadCastFormatType format_type)
        {
            // Negative settings skip every check and return 0. This test also keeps the later
            // (uint) casts of d from turning a negative value into a large number.
            if (d >= 0) 
            {
                // Convert checks format_type against 0..21 before calling, which keeps this index
                // inside the 22 entries.
                ECS_Information info = ecs_info_table[(int)format_type];

                // Singular points are searched before the ranges, so their fixed frequencies win
                // even for a setting inside a range. A null table is treated as having no points.
                for (var i = 0; (null != info.singular_table) && (i < info.singular_table.Length); i++)
                {
                    if (info.singular_table[i].data == d) 
                    {
                        // Returned without the formula, but Convert still rounds it. Round values
                        // such as 60000 come through unchanged: (60000 + 5) / 10 * 10 = 60000.
                        return info.singular_table[i].freq;
                    }
                }

                // A setting below the frame range has no frequency, and the field half is never
                // consulted for it. This is why settings 1..262 give 0 for NTSC_59I, whose frame
                // min is 263.
                if( d < info.frame.min )
                {
                    return 0;
                }
                else if( d <= info.frame.max )
                {
                    // Frame example for CHU_UBC_1080I60 with d = 562: the divisor is 2475679 -
                    // 2200 * 562 = 1239279, and the result is 59913 (59.913 Hz).
                    return calc_mf_ecs_frequency ((uint)d, info.frame.sys_clock,
                                       info.frame.H_clock, info.frame.offset,
                                       (uint)ECS_RATE.ECS_FREQ_RATE);
                }

                // Reached only when d exceeds frame.max. A setting between frame.max and
                // field.min, such as 563 for the 1080I entries, returns 0 here unless a singular
                // point caught it above.
                if( d < info.field.min )
                {
                    return 0;
                }
                else if( d <= info.field.max )
                {
                    // Field example for CHU_UBC_PAL_50I with d = 314: the divisor is 1441342 -
                    // 2304 * 314 = 717886, and the result is 50147 (50.147 Hz).
                    return calc_mf_ecs_frequency ((uint)d, info.field.sys_clock,
                                       info.field.H_clock, info.field.offset,
                                       (uint)ECS_RATE.ECS_FREQ_RATE);
                }
            }			

            // Reached for negative d and for d above field.max, for example 1126 on a 1080I entry.
            return 0;
        }

        /// <summary>
        /// Computes fclk * rate / (offset - hclk * data) in unsigned integers without forming fclk
        /// * rate, which for the 74250000 clock is 74250000000 and would not fit in a uint. It
        /// divides once for the whole hertz, then scales only the remainder. Because the
        /// subtraction is unsigned, callers must keep hclk * data below offset. For example, d =
        /// 1124 on 1080P30 gives 2475640 - 2472800 = 2840.
        /// </summary>
        private uint calc_mf_ecs_frequency(uint data, uint fclk, uint hclk, uint offset, uint rate)
        {
            uint freq;
            uint div_hclk;

            // 仕様書の数式とは途中の剰余を利用して精度を上げた計算式にして結果は同じ
            // 変数ごとに桁数見て使う型を変えてオーバーフローを抑止			
            div_hclk = offset - hclk * data;
            // Whole hertz, rounded down. For 1080I60 with d = 562: 74250000 / 1239279 = 59.
            freq = fclk / div_hclk;
            // Remainder after the whole hertz, always below div_hclk: 74250000 - 59 * 1239279 =
            // 1132539.
            uint freq_dot = fclk - freq * div_hclk;
            // With hclk * data below offset, div_hclk is at most the offset (3094538 at most in
            // these tables). The remainder times 1000 therefore stays under about 3.1e9 and fits
            // in a uint. Example: 59 * 1000 + 1132539000 / 1239279 = 59000 + 913 = 59913. The
            // fractional part beyond thousandths is dropped, not rounded.
            return freq * rate + freq_dot * rate / div_hclk;
        }

        /// <summary>
        /// Rounds half up to a step that grows with the frequency: 0.01 Hz below 100 Hz, 0.1 Hz
        /// below 200 Hz, 1 Hz below 600 Hz, 10 Hz below 2000 Hz, 100 Hz below 5000 Hz, and 1000 Hz
        /// above that. Each band adds half its step, divides by the step and multiplies back. A
        /// value near the top of a band can round into the next one, for example 99996 becomes
        /// 100000, and the formatter then sees the new band.
        /// </summary>
        private uint round_mf_ecs_frequency(uint freq)
        {
            uint freq_round;

            // 周波数を四捨五入　作成依頼書で指定のあった丸め規則で対応	   
            if (freq < 100000)
            {
                // Example: 59913 gives (59913 + 5) / 10 = 5991, times 10 is 59910. By the same
                // rule, 59915 would give 59920.
                freq_round = (freq + 5) / 10;   // 四捨五入
                freq_round *= 10;
            }
            else if (freq < 200000)
            {
                // Example: 150149 gives (150149 + 50) / 100 = 1501, so 150100 (150.1 Hz).
                freq_round = (freq + 50) / 100;  // 四捨五入
                freq_round *= 100;
            }
            else if (freq < 600000)
            {
                // Example: 250500 becomes 251000, while 250499 becomes 250000.
                freq_round = (freq + 500) / 1000;   // 四捨五入
                freq_round *= 1000;
            }
            else if (freq < 2000000)
            {
                // Example: 1234567 gives (1234567 + 5000) / 10000 = 123, so 1230000 (1230 Hz).
                freq_round = (freq + 5000) / 10000;  // 四捨五入
                freq_round *= 10000;
            }
            else if (freq < 5000000)
            {
                // Example: 3456789 gives (3456789 + 50000) / 100000 = 35, so 3500000 (3500 Hz).
                freq_round = (freq + 50000) / 100000;  // 四捨五入
                freq_round *= 100000;
            }
            else
            {
                // Example from 1080I60 at d = 1125 (divisor 1779): 41736930 gives (41736930 +
                // 500000) / 1000000 = 42, so 42000000 (42000 Hz).
                freq_round = (freq + 500000) / 1000000; // 四捨五入
                freq_round *= 1000000;
            }		

            return freq_round;
        }

        /// <summary>
        /// Turns a rounded value in thousandths of a hertz into text through
        /// ConverterUtil.real_to_fstr. It always passes exponent 3 to match the 1000 scale, with a
        /// last argument of 2 below 100000 (100 Hz), 1 below 1000000 (1000 Hz), and 0 from there
        /// up. These thresholds differ from the rounding bands: 150100 and 590000 both get 1, while
        /// 1230000 gets 0.
        /// </summary>
        private string ltoa_mf_ecs_frequency(uint freq)
        {           
            string freq_buf = string.Empty;

            // 周波数の数値を文字列化	    
            if (freq < 100000)
            {
                // 0.001Hz単位
                freq_buf = ConverterUtil.real_to_fstr((int)freq, (int)ECS_RATE.ECS_FREQ_RATE_POW, 2);
            }
            else if(freq < 1000000)
            {
                // 0.01Hz単位
                freq_buf = ConverterUtil.real_to_fstr((int)freq, (int)ECS_RATE.ECS_FREQ_RATE_POW, 1);
            }
            else
            {
                // 小数点以下の数値は無い
                freq_buf = ConverterUtil.real_to_fstr((int)freq, (int)ECS_RATE.ECS_FREQ_RATE_POW, 0);
            }
            
            return freq_buf;
        }

        /// <summary>
        /// Only the display direction is supported; a binding that writes back through this
        /// converter gets NotImplementedException.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
