/*
 * Provides one-way WPF converters that turn wrapped values, each carrying a validity flag and a
 * value, into StepData lists, label strings, Visibility values and brushes for the return-setting
 * and overview screens. Every converter class here throws NotSupportedException from ConvertBack.
 * Inputs are cast straight from fixed positions in the binding's values array or from the
 * parameter, so a binding must supply them in exactly that order and type or the cast throws
 * InvalidCastException. The brush converters look up resources by key on Application.Current. Two
 * of them also write a flag on the App object and read its compare flags, so they depend on shared
 * application state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using System.Globalization;
using Telririx.Common.CnaClassLibrary;
using System.Windows;
using Telririx.Msupc1;
using System.Windows.Media;

namespace Telririx.Common.MsuConverter {
    // Pattern情報.ファイル
    public class ConverterfileNameToStepDataArrayMultiValueConverter : IMultiValueConverter {
        // Pattern情報.ファイル
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) {

            // values[0] is the number of saved patterns. The loop builds one entry per pattern up
            // to this count.
            CnaByteValue nowNum = (CnaByteValue)values[0];     // 保存パターン番号
            CnaStringValue[] fileNames = (CnaStringValue[])values[1];
            CnaBoolValue[] files = (CnaBoolValue[])values[2];

            List<StepData> steps = new List<StepData>();

            // An invalid or zero count, or a null or empty name array, leaves the list empty, so
            // an empty array is returned rather than null.
            if (nowNum.m_valid 
                && 0 < nowNum.m_value
                && fileNames != null
                && 0 < fileNames.Count()) {

                // The count is capped by the length of the name array. files is indexed with the
                // same i, so it must be at least as long as the loop bound.
                for (int i = 0, num = Math.Min(nowNum.m_value, fileNames.Count()); i < num; i++) {
                    StepData step = new StepData();
                    string fileName = string.Empty;

                    // The name is shown only when the file flag for this slot is valid and true
                    // and the name itself is valid. Otherwise the label keeps its number with an
                    // empty name.
                    if (files[i].m_valid
                        && files[i].m_value
                        && fileNames[i].m_valid) {
                        fileName = fileNames[i].m_value;
                    }

                    // The 1-based number is right-aligned in two characters before the name. For
                    // example, i = 2 with name "ABC" gives " 3: ABC", which is then passed through
                    // underbar_visualize.
                    step.m_label = ConverterUtil.underbar_visualize(string.Format("{0,2}: {1}", i + 1, fileName));
                    // The stored value is the 1-based pattern number, so slot 0 maps to 1 and
                    // matches the number shown in the label.
                    step.m_value = (byte)(i + 1);

                    steps.Add(step);
                }
            }

            return steps.ToArray();
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) {
            throw new NotSupportedException();
        }
    }

    // Pattern情報.ファイル
    public class ConverterfileNameMultiValueConverter : IMultiValueConverter {
        // Pattern情報.ファイル
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) {
            CnaByteValue nowNum = (CnaByteValue)values[0];
            CnaStringValue[] fileNames = (CnaStringValue[])values[1];
            string retStr = string.Empty;


            if (nowNum.m_valid) {
                // The pattern number is 1-based. A value of 3 reads fileNames[2] and gives "No.3
                // name". A value of 0 gives index -1, which fails the range check below and leaves
                // the result empty.
                int nIndex = nowNum.m_value - 1;
                if (fileNames != null && 0 <= nIndex && nIndex < fileNames.Count()
                    && fileNames[nIndex].m_valid) {
                        // Unlike the list converter, no file flag is consulted here. The name
                        // appears whenever the name entry at that index is valid.
                        retStr = string.Format("No.{0} {1}", nowNum.m_value, fileNames[nIndex].m_value);
                }
            }

            return retStr;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) {
            throw new NotSupportedException();
        }
    }

    // Pattern情報.ファイル
    public class ConverterfileNameAndNumberMultiValueConverter : IMultiValueConverter {
        // Pattern情報.ファイル
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) {
            CnaStringValue[] fileNames = (CnaStringValue[])values[0];
            // values[1] is unboxed directly as byte. The binding must supply a boxed byte, because
            // any other numeric type throws InvalidCastException.
            byte iNumber = (byte)values[1];
            CnaBoolValue[] files = (CnaBoolValue[])values[2];

            string retStr = string.Empty;
            // A number of zero returns an empty string.
            if (0 < iNumber) {
                int nIndex = iNumber - 1;
                if (fileNames != null && 0 <= nIndex && nIndex < fileNames.Count()
                    && fileNames[nIndex].m_valid) {

                    string fileName = string.Empty;
                    // files is indexed with the same nIndex as fileNames, so it must be at least
                    // as long as fileNames.
                    if (files[nIndex].m_valid
                        && files[nIndex].m_value) {
                            fileName = fileNames[nIndex].m_value;
                    }

                    // For example, number 5 with name "A" gives " 5: A". A cleared file flag gives
                    // " 5: " instead.
                    retStr = string.Format("{0,2}: {1}", iNumber, fileName);
                } else {
                    // An out-of-range number or an invalid name entry still shows the number with
                    // nothing after the colon, for example " 7: ".
                    retStr = string.Format("{0,2}: ", iNumber);
                }
            }

            return retStr;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) {
            throw new NotSupportedException();
        }
    }

    [ValueConversion(typeof(CnaMultiFormatArrayValue), typeof(StepData[]))]
    public class CnaMultiFormatArrayValueToStepDataArrayConverter : IValueConverter {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {

            CnaMultiFormatArrayValue multiFormatArrayValue = (CnaMultiFormatArrayValue)value;
            StepData[] result = null;

            // An invalid, null or empty source returns null rather than an empty array. This
            // differs from the file-list converter above, which returns an empty array.
            if (multiFormatArrayValue.m_valid
                && multiFormatArrayValue.m_value != null
                && 0 < multiFormatArrayValue.m_value.Count()) {
                result = new StepData[multiFormatArrayValue.m_value.Count()];

                for (int i = 0; i < multiFormatArrayValue.m_value.Count(); i++) {
                    StepData tmp = new StepData();

                    // Each entry's name is passed through underbar_visualize, the same helper the
                    // file-list labels use.
                    tmp.m_label = ConverterUtil.underbar_visualize(multiFormatArrayValue.m_value[i].m_name);
                    // m_num is narrowed to byte, so only values from 0 to 255 keep their number in
                    // the resulting list.
                    tmp.m_value = (byte)multiFormatArrayValue.m_value[i].m_num;

                    result[i] = tmp;
                }
            }

            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// リターン設定 Aspect の Converter.
    /// </summary>
    public class _ReturnSettingAspectConverter {

        /// <summary>
        /// 固定値.
        /// </summary>
        public static StepData[] m_steps = new StepData[] {
			new StepData { m_value = 1, m_label = "Squeeze" },
			new StepData { m_value = 2, m_label = "Crop" },
			new StepData { m_value = 4, m_label = "Letter Box" },
		};
    }


    /// <summary>
    /// リターン設定 Aspect の Converter.
    /// </summary>
    [ValueConversion(typeof(CnaByteValue), typeof(StepData[]))]
    public class ReturnSettingAspectListConverter : _ReturnSettingAspectConverter, IValueConverter {

        /// <summary>
        /// 変換処理
        /// </summary>
        /// <param name="value">変換前の値。</param>
        /// <param name="targetType">変換後のタイプ。</param>
        /// <param name="parameter">Converter側に渡すパラメータ。</param>
        /// <param name="culture">カルチャ情報。</param>
        /// <returns>変換後の値。</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            // The byte value is the count of aspect modes to offer, taken from the front of the
            // fixed table Squeeze, Crop, Letter Box.
            CnaByteValue returnSettingNumValue = (CnaByteValue)value;
            StepData[] result = null;

            if (returnSettingNumValue.m_valid) {

				// When the count equals the table length of 3, the shared static array itself is
				// returned. Any change made to the result through the binding would therefore
				// affect every later use of the table. All other counts produce fresh copies.
				if (returnSettingNumValue.m_value == m_steps.Count()) {
					result = m_steps;
				}
				else if (0 < returnSettingNumValue.m_value) {
                    // The array is sized to the requested count. If the count exceeds 3, the loop
                    // stops at the end of the table and the extra slots stay null. For example, 5
                    // gives Squeeze, Crop, Letter Box, null, null.
                    result = new StepData[returnSettingNumValue.m_value];

                    // The copies keep the table's values 1, 2 and 4. A count of 2 yields
                    // Squeeze(1) and Crop(2).
                    for (int i = 0; i < returnSettingNumValue.m_value && i < m_steps.Count(); i++) {
                        StepData tmp = new StepData();
                        tmp.m_label = m_steps[i].m_label;
                        tmp.m_value = m_steps[i].m_value;

                        result[i] = tmp;
                    }
                }
            }

            // An invalid or zero count returns null.
            return result;
        }

        /// <summary>
        /// 逆変換処理
        /// </summary>
        /// <param name="value">変換前の値。</param>
        /// <param name="targetType">変換後のタイプ。</param>
        /// <param name="parameter">Converter側に渡すパラメータ。</param>
        /// <param name="culture">カルチャ情報。</param>
        /// <returns>変換後の値。</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            throw new NotSupportedException();
        }
    }


    /// <summary>
    /// リターン設定 Letter Box の Converter
    /// </summary>
    public class _ReturnSettingLetterBoxConverter {

        /// <summary>
        /// 固定値.
        /// </summary>
		public static StepData[] m_steps = new StepData[] {
			new StepData { m_value = 0, m_label = "16:9" },
			new StepData { m_value = 1, m_label = "15:9" },
			new StepData { m_value = 2, m_label = "14:9" },
			new StepData { m_value = 3, m_label = "13:9" },
			new StepData { m_value = 4, m_label = "12:9" },
		};
	}

    /// <summary>
    /// リターン設定 Letter Box の Converter.
    /// </summary>
    [ValueConversion(typeof(CnaByteValue), typeof(StepData[]))]
    public class ReturnSettingLetterBoxListConverter : _ReturnSettingLetterBoxConverter, IValueConverter {

        /// <summary>
        /// 変換処理
        /// </summary>
        /// <param name="value">変換前の値。</param>
        /// <param name="targetType">変換後のタイプ。</param>
        /// <param name="parameter">Converter側に渡すパラメータ。</param>
        /// <param name="culture">カルチャ情報。</param>
        /// <returns>変換後の値。</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            CnaByteValue returnSettingNumValue = (CnaByteValue)value;
            StepData[] result = null;

            if (returnSettingNumValue.m_valid) {

                // 16:9, 15:9, 14:9, 13:9, 12:9
                // 16:9, 15:9, 14:9 のみ存在するものもあり
				int val = returnSettingNumValue.m_value + 1;
				// The byte holds the highest selectable ratio index, so the entry count is that
				// value plus one. A value of 2 gives 16:9, 15:9 and 14:9. A value of 4 gives all
				// five entries, which returns the shared static array itself.
				if (val == m_steps.Count()) {
					result = m_steps;
				}
				else if (0 < val ) {
                    // A count above the table length of 5 leaves the trailing slots null, as in
                    // the aspect converter.
                    result = new StepData[val];

                    for (int i = 0; i < val && i < m_steps.Count(); i++) {
                        StepData tmp = new StepData();
                        tmp.m_label = m_steps[i].m_label;
                        // Copied values equal each entry's position, 0 through 4, so a selected
                        // value maps directly back to its ratio index.
                        tmp.m_value = m_steps[i].m_value;

                        result[i] = tmp;
                    }
                }
            }

            // An invalid value returns null.
            return result;
        }

        /// <summary>
        /// 逆変換処理
        /// </summary>
        /// <param name="value">変換前の値。</param>
        /// <param name="targetType">変換後のタイプ。</param>
        /// <param name="parameter">Converter側に渡すパラメータ。</param>
        /// <param name="culture">カルチャ情報。</param>
        /// <returns>変換後の値。</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            throw new NotSupportedException();
        }
    }


    [ValueConversion(typeof(CnaStringValue), typeof(string))]
    public class CnaStringValueToStringConverter : IValueConverter {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {

            CnaStringValue tmp = (CnaStringValue)value;
            string result = string.Empty;

            if (tmp.m_valid) {
                // A valid name has its line breaks removed to fit a single line. For example,
                // "A\r\nB" becomes "AB".
                result = tmp.m_value.Replace("\n", "").Replace("\r", "");
            } else {

                // An invalid name falls back to a default label chosen by parameter. The parameter
                // must be a boxed int, otherwise the cast throws.
                if (parameter != null) {
                    // Only 0, 2, 3 and 4 have defaults. Any other number, including 1, leaves the
                    // empty string.
                    switch (((int)parameter)) {
                        case 0:
                            result = "System";
                            break;
                        case 2:
                            result = "Output1";
                            break;
                        case 3:
                            result = "Output2";
                            break;
                        case 4:
                            result = "Output3";
                            break;
                    }
                }
            }

            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            throw new NotSupportedException();
        }
    }
	
    [ValueConversion(typeof(CnaStringValue), typeof(string))]
    public class BpuMultiFormatCnaStringValueToStringConverter : IValueConverter {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {

            CnaStringValue tmp = (CnaStringValue)value;
            string result = string.Empty;

            if (tmp.m_valid)
            {
                // A valid name has its carriage returns and line feeds stripped, the same as in
                // the plain converter.
                result = tmp.m_value.Replace("\n", "").Replace("\r", "");
            }
            else
            {
                if (parameter != null)
                {
                    // This variant supplies defaults for every index from 0 to 4. Other numbers
                    // leave the empty string.
                    switch (((int)parameter))
                    {
                        case 0:
                            result = "Shooting Transmit";
                            break;
                        case 1:
                            result = "Output1-A";
                            break;
                        case 2:
                            result = "Output1-B";
                            break;
                        case 3:
                            result = "Output2-A";
                            break;
                        case 4:
                            result = "Output2-B";
                            break;
                    }
                }
            }

            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
			throw new NotSupportedException();
		}
	}

    public class MultiFormatVisibilityMultiValueConverter : IMultiValueConverter {

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) {
            // values[0] is the multi-format version and values[1] is the per-output info string.
            // The parameter is the output index as a boxed int.
            CnaMFormatVersionValue version = (CnaMFormatVersionValue)values[0];
            CnaStringValue MultiFormatInfo = (CnaStringValue)values[1];
            Visibility visibility = Visibility.Collapsed;
            int index = (int)parameter;

            // With a valid version of 2 or higher, visibility depends only on whether the info
            // string is valid, and the index is ignored.
            if (version.m_valid
                && 2 <= (int)version.m_value) {
                if (MultiFormatInfo.m_valid) {
                    visibility = Visibility.Visible;
                }
            } else if ( 0 == index || (2 <= index && index <= 4) ) {
                visibility = Visibility.Visible;
            }

            return visibility;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) {
            throw new NotSupportedException();
        }
    }

    public class BpuMultiFormatVisibilityMultiValueConverter : IMultiValueConverter {

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            CnaMFormatVersionValue version = (CnaMFormatVersionValue)values[0];
            CnaStringValue MultiFormatInfo = (CnaStringValue)values[1];
            Visibility visibility = Visibility.Collapsed;
            int index = (int)parameter;

            // The threshold here is version 3 rather than 2.
            if (version.m_valid
                && 3 <= (int)version.m_value)
            {
                if (MultiFormatInfo.m_valid)
                {
                    visibility = Visibility.Visible;
                }
            }
            else if (0 <= index && index <= 4)
            {
                visibility = Visibility.Visible;
            }

            return visibility;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    // 削除 IsEnableプロパティの変更で呼び出し回数を削減する
    /// <summary>
    /// リターン設定を有効にするかどうか判定する MultiValueConverter
    /// </summary>
    public class ReturnSettingEnableMultiValueConverterOld : IMultiValueConverter {

        /// <summary>
        /// 3つめ以降にパラメータを引き渡す。
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) {
            // Starts disabled. Fewer than three bound values keeps the result false.
            bool isEnabled = false;

            if ( 3 <= values.Count() ) {
                // The first three values must be boxed bools, otherwise the casts throw.
                bool scene = (bool)values[0];
                bool information = (bool)values[1];
                bool pattern = (bool)values[2];


                bool retSet = true;
                // Every extra value from position 3 onward must be a valid CnaByteValue. A null,
                // an invalid flag or any other type disables the result. The check uses exact type
                // equality, so a derived type also fails.
                for( int i = 3; i < values.Count(); i ++ ) {
                    if( values[i] == null ) {
                        retSet = false;
                        break;
                    } else if( values[i].GetType() == typeof( CnaByteValue ) ) {
                        if( !((CnaByteValue)values[i]).m_valid ) {
                            retSet = false;
                            break;
                        }
                    } else {
                        retSet = false;
                        break;
                    }
                }

                // Enabled only when scene is true, at least one of information or pattern is true,
                // and all extra values passed. For example, scene true, information false, pattern
                // true with valid extras gives true.
                if ( ( scene && ( information || pattern )) && retSet ) { isEnabled = true; }
            }
            return isEnabled;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) {
            throw new NotSupportedException();
        }
    }

    public class ReturnSettingVisibilityMultiValueConverter : IMultiValueConverter {

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) {
            // values[1] is the number of return settings present. The parameter is this row's
            // index as a boxed int.
            CnaReturnSettingVersionValue version = (CnaReturnSettingVersionValue)values[0];
            CnaIntValue num = (CnaIntValue)values[1];
            Visibility visibility = Visibility.Collapsed;
            int index = (int)parameter;

            // With a valid version of 1 or higher, a row is visible only when its index is below
            // the valid count. For example, a count of 2 shows rows 0 and 1.
            if (version.m_valid
                && 1 <= (int)version.m_value) {
                if (num.m_valid
                    && index < num.m_value) {
                    visibility = Visibility.Visible;
                }
            } else if (0 <= index && index <= 3) {
                visibility = Visibility.Visible;
            }

            return visibility;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) {
            throw new NotSupportedException();
        }
    }

    public class OverviewContentBackgroundConverter : IMultiValueConverter {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) {
            // The first three values must be boxed bools in this order: selected, any function
            // enabled, and cell-copy only.
            bool selected = (bool)values[0];
            bool enabledAnyFunc = (bool)values[1];
            bool isOnlyCellCopy = (bool)values[2];
            // The parameter is this cell's number and also serves as the selected cell number when
            // only three values are bound. In that case the equality test below holds whenever the
            // parameter is positive.
            int nCurSelectCellNum = (int)parameter;

            // A fourth bound value supplies the actual selected cell number and replaces the
            // fallback taken from the parameter.
            if( values.Count() >= 4 ){
                nCurSelectCellNum = (int)values[3];
            }

            int nCellNum = (int)parameter;
            // Cells that are not the selected one, or that have a non-positive number, keep the
            // normal background.
            Brush result = (Brush)Application.Current.FindResource("brushSceneNormalCellBg");

            if( nCellNum > 0 && nCurSelectCellNum > 0  && nCellNum == nCurSelectCellNum ) {

                // The non-short-circuit | gives the same result as || here. Highlighting needs the
                // cell to be selected and at least one of the two function flags set.
                if( selected && (enabledAnyFunc | isOnlyCellCopy) ) {
                    result = (SolidColorBrush)Application.Current.FindResource("brushSceneSelectCellBg");
                } else {
                    // The selected cell is drawn with the disabled background when it is not
                    // selected or neither function flag is set.
                    result = (SolidColorBrush)Application.Current.FindResource("brushTextBoxBgDisable");
                }
            }

            return result;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) {
            throw new NotSupportedException();
        }
    }

    public class OverviewContentForegroundConverter : IMultiValueConverter {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) {
            string valueVariant = (string)values[0];
            string valueBasis = (string)values[1];
            int nCurSelectCellNum = (int)values[2];
            int nCellNum = (int)parameter;

            // Application.Current must be the App type or the cast throws. Each conversion sets
            // ContinueWaitCursorTimer, so every re-evaluation of this binding touches that shared
            // flag.
            App app = (App)Application.Current;
            app.ContinueWaitCursorTimer = true;
            
            SolidColorBrush result = null;

            if (nCellNum > 0 && nCurSelectCellNum > 0 ) {
                // The selected cell always uses the basis brush. Other cells use the variant brush
                // only when overview comparison is on and their text differs from the basis text
                // by ordinal string comparison, where two nulls count as equal.
                if( nCellNum == nCurSelectCellNum ) {
                    result = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                } else if( app.OverviewCompare && valueVariant!=valueBasis ) {
                    result = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                }
            }

            // Cells with a non-positive number, or that matched neither case, fall back to the
            // normal foreground.
            if (result == null) {
                result = (SolidColorBrush)Application.Current.FindResource("brushForeground");
            }

            return result;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) {
            throw new NotSupportedException();
        }
    }

    public class OverviewAbsoluteContentForegroundConverter : IMultiValueConverter {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) {
            string valueVariant = (string)values[0];
            string valueBasis = (string)values[1];
            int nCurSelectCellNum = (int)values[2];
            int nCellNum = (int)parameter;

            App app = (App)Application.Current;
            // This has the same wait-cursor side effect as the relative overview converter.
            app.ContinueWaitCursorTimer = true;

            SolidColorBrush result = null;

            if (nCellNum > 0 && nCurSelectCellNum > 0) {
                if (nCellNum == nCurSelectCellNum) {
                    result = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                } else if (app.OverviewAbsoluteCompare && valueVariant != valueBasis) {
                    result = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                }
            }

            if (result == null) {
                result = (SolidColorBrush)Application.Current.FindResource("brushForeground");
            }

            return result;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) {
            throw new NotSupportedException();
        }
    }

    // result warningのコンバータ
    public class OverviewPatternContentForegroundConverter : IMultiValueConverter {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) {
            CnaByteValue valueVariant = (CnaByteValue)values[0];
            // When only one value is bound, the basis is an invalid placeholder, so the variant
            // brush can never be chosen for other cells.
            CnaByteValue valueBasis = (values.Count() >= 2 ) ? (CnaByteValue)values[1] : new CnaByteValue(){ m_valid = false, m_value = 0 };
            // The parameter must be an int array of at least two elements: this cell's number at
            // index 0 and the selected cell's number at index 1.
            int[] indices        = (int[])parameter;
            
            int nCellNum = indices[0];
            int nCurSelectCellNum = indices[1];

            SolidColorBrush result = null;

            if (nCellNum > 0 && nCurSelectCellNum > 0) {
                if (nCellNum == nCurSelectCellNum) {
                    result = (SolidColorBrush)Application.Current.FindResource("brushSceneBasis");
                } else if ( valueVariant.m_valid && valueBasis.m_valid && valueVariant.m_value != valueBasis.m_value) {
                    result = (SolidColorBrush)Application.Current.FindResource("brushSceneVariant");
                }
            }

            if (result == null) {
                result = (SolidColorBrush)Application.Current.FindResource("brushForeground");
            }

            return result;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) {
            throw new NotSupportedException();
        }
    }
}
