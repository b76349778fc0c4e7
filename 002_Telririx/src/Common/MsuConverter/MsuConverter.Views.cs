/*
 * WPF converters that turn device values, pairs of m_valid and m_value, into labels, button
 * styles, brushes, checkmark flags, small state codes, enable flags and step tables for panel
 * bindings. Multi-value converters depend on the binding order named in each summary: they check
 * the count, then cast by position. Invalid input mostly yields an empty string, false, gray or
 * black, or -1. Several reuse others, such as EnableMultiValueConverter for the first six values,
 * OverviewContentForegroundConverter, and the step tables of MasterGainSelectConverter and the
 * _ReturnSetting base classes. Resources are looked up by key in Application.Current on each call,
 * and every ConvertBack throws, so all bindings must be one-way.
 */
using System;
using System.Linq;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows;
using Telririx.Common.CnaClassLibrary;
using Telririx.Msupc1;
using System.Globalization;

namespace Telririx.Common.MsuConverter
{
    // 画面(パネル)のバインドが使うコンバータ。無効値(m_valid == false)は空文字列/非選択の表示になる。

    #region 文字列

    /// <summary>
    /// CnaBoolValue を true / false それぞれの表示文字列にする (無効値は空文字列)
    /// </summary>
    public abstract class CnaBoolValueToLabelConverter : IValueConverter
    {
        /// <summary>
        /// Fixed by each subclass constructor; the subclasses differ only in this label pair.
        /// </summary>
        private readonly string m_trueLabel;
        private readonly string m_falseLabel;

        protected CnaBoolValueToLabelConverter(string trueLabel, string falseLabel)
        {
            m_trueLabel = trueLabel;
            m_falseLabel = falseLabel;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            CnaBoolValue cnaValue = (CnaBoolValue)value;
            if (cnaValue.m_valid == false)
            {
                // Invalid values clear the text instead of leaving the last label on screen.
                return string.Empty;
            }
            return cnaValue.m_value ? m_trueLabel : m_falseLabel;
        }

        /// <summary>
        /// Conversion is one-way; a binding that writes back to the source throws here.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    [ValueConversion(typeof(CnaBoolValue), typeof(String))]
    public class CnaBoolValueToStringConverter : CnaBoolValueToLabelConverter
    {
        public CnaBoolValueToStringConverter() : base("ON", "OFF") { }
    }

    /// <summary>
    /// 反転表示 (Local: FilterCtrlOn が false のとき ON)
    /// </summary>
    [ValueConversion(typeof(CnaBoolValue), typeof(String))]
    public class CnaBoolValueReverseToStringConverter : CnaBoolValueToLabelConverter
    {
        /// <summary>
        /// Same base with the labels swapped: a true value shows "OFF".
        /// </summary>
        public CnaBoolValueReverseToStringConverter() : base("OFF", "ON") { }
    }

    [ValueConversion(typeof(CnaBoolValue), typeof(String))]
    public class CnaBoolValueToActiveStopConverter : CnaBoolValueToLabelConverter
    {
        public CnaBoolValueToActiveStopConverter() : base("ACTIVE", "STOP") { }
    }

    // Camera Config の 2 択設定: 値は設定パネルのボタン (false / true) と同じ
    [ValueConversion(typeof(CnaBoolValue), typeof(String))]
    public class CnaBoolValueToWhiteSetupModeStringConverter : CnaBoolValueToLabelConverter
    {
        /// <summary>
        /// True shows "LVL AUTO" and false shows "AWB", matching the false and true buttons of the
        /// settings panel.
        /// </summary>
        public CnaBoolValueToWhiteSetupModeStringConverter() : base("LVL AUTO", "AWB") { }
    }

    [ValueConversion(typeof(CnaBoolValue), typeof(String))]
    public class CnaBoolValueToAutoWhiteShadingModeStringConverter : CnaBoolValueToLabelConverter
    {
        /// <summary>
        /// True shows "R/B ONLY" and false shows "RGB".
        /// </summary>
        public CnaBoolValueToAutoWhiteShadingModeStringConverter() : base("R/B ONLY", "RGB") { }
    }

    [ValueConversion(typeof(CnaBoolValue), typeof(String))]
    public class CnaBoolValueToVDetailControlModeStringConverter : CnaBoolValueToLabelConverter
    {
        /// <summary>
        /// True shows "V ONLY" and false shows "H/V".
        /// </summary>
        public CnaBoolValueToVDetailControlModeStringConverter() : base("V ONLY", "H/V") { }
    }

    [ValueConversion(typeof(CnaBoolValue), typeof(String))]
    public class CnaBoolValueToTest2ModeStringConverter : CnaBoolValueToLabelConverter
    {
        /// <summary>
        /// True shows "10 STEP" and false shows "3 STEP".
        /// </summary>
        public CnaBoolValueToTest2ModeStringConverter() : base("10 STEP", "3 STEP") { }
    }

    // Flicker Reduction: 値は設定パネルのボタン (60Hz / ACM が true) と同じ
    [ValueConversion(typeof(CnaBoolValue), typeof(String))]
    public class CnaBoolValueToFlickerReductionPowerLineFreqStringConverter : CnaBoolValueToLabelConverter
    {
        /// <summary>
        /// True shows "60Hz" and false "50Hz", in line with the true button of the panel.
        /// </summary>
        public CnaBoolValueToFlickerReductionPowerLineFreqStringConverter() : base("60Hz", "50Hz") { }
    }

    [ValueConversion(typeof(CnaBoolValue), typeof(String))]
    public class CnaBoolValueToFlickerReductionModeStringConverter : CnaBoolValueToLabelConverter
    {
        /// <summary>
        /// True shows "ACM" and false "Standard".
        /// </summary>
        public CnaBoolValueToFlickerReductionModeStringConverter() : base("ACM", "Standard") { }
    }

    /// <summary>
    /// 720P Acquisition: VsoModeDisplayOn, Vso720pMode の順。表示が有効なときだけ文字列にする
    /// </summary>
    public class CameraConfig720PAcquisitionToStringMultiValueConverter : IMultiValueConverter
    {
        /// <summary>
        /// Text appears only when the display flag is valid and on and the mode is valid; fewer
        /// than two values also give an empty string.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            string str = string.Empty;
            if (values.Count() >= 2)
            {
                CnaBoolValue displayOn = (CnaBoolValue)values[0];
                CnaBoolValue mode720p = (CnaBoolValue)values[1];
                if (displayOn.m_valid && displayOn.m_value && mode720p.m_valid)
                {
                    str = mode720p.m_value ? "VSOP" : "SUPER SAMPLING";
                }
            }
            return str;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    [ValueConversion(typeof(CnaAutoSetupStatusValue), typeof(String))]
    public class CnaAutoSetupStatusValueToStringConverter : IValueConverter
    {
        /// <summary>
        /// Only AUTO_OK and AUTO_NG produce text; any other status gives an empty string even when
        /// valid.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            CnaAutoSetupStatusValue status = (CnaAutoSetupStatusValue)value;
            string str = string.Empty;
            if (status.m_valid)
            {
                if (status.m_value == AutoSetupStatus.AUTO_OK)
                {
                    str = "OK";
                }
                else if (status.m_value == AutoSetupStatus.AUTO_NG)
                {
                    str = "NG";
                }
            }
            return str;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// リコール済みシーン番号 (0 はリコールなし)
    /// </summary>
    [ValueConversion(typeof(CnaByteValue), typeof(String))]
    public class CnaByteValueToRecalledNoConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            CnaByteValue cnaValue = (CnaByteValue)value;
            // Zero means nothing recalled, so it shows empty; a valid 3 shows "3".
            return (cnaValue.m_valid && cnaValue.m_value > 0) ? cnaValue.m_value.ToString() : string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    [ValueConversion(typeof(CnaMultiFormatValue), typeof(String))]
    public class CnaMultiFormatValueToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            CnaMultiFormatValue cnaValue = (CnaMultiFormatValue)value;
            // ステップ表 (CnaMultiFormatArrayValueToStepDataArrayConverter) と同じ表記
            return cnaValue.m_valid ? ConverterUtil.underbar_visualize(cnaValue.m_value.m_name) : string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// リターン設定 Aspect の現在値 (表は _ReturnSettingAspectConverter)
    /// </summary>
    [ValueConversion(typeof(CnaByteValue), typeof(String))]
    public class ReturnSettingAspectConverter : _ReturnSettingAspectConverter, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            CnaByteValue cnaValue = (CnaByteValue)value;
            string str = string.Empty;
            if (cnaValue.m_valid)
            {
                // The label comes from the inherited m_steps by value; a valid value missing from
                // the table shows the "---" placeholder, and an invalid one shows nothing.
                StepData step = m_steps.FirstOrDefault(s => s.m_value == cnaValue.m_value);
                str = (step != null) ? step.m_label : ConverterUtil.step_out_of_range;
            }
            return str;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// リターン設定 Letter Box の現在値: Letter Box, Aspect の順。Aspect が Letter Box のときだけ表示する
    /// </summary>
    public class ReturnSettingLetterBoxMultiValueConverter : _ReturnSettingLetterBoxConverter, IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            string str = string.Empty;
            if (values.Count() >= 2)
            {
                CnaByteValue letterBox = (CnaByteValue)values[0];
                CnaByteValue aspect = (CnaByteValue)values[1];
                // Aspect 4 = "Letter Box" (_ReturnSettingAspectConverter.m_steps)
                if (letterBox.m_valid && aspect.m_valid && aspect.m_value == 4)
                {
                    // Same lookup as the aspect converter, but against the Letter Box table
                    // inherited here.
                    StepData step = m_steps.FirstOrDefault(s => s.m_value == letterBox.m_value);
                    str = (step != null) ? step.m_label : ConverterUtil.step_out_of_range;
                }
            }
            return str;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// カメラ番号 (MsuCameraNo) をカメラ番号ステップ表と同じ "Camera N" にする
    /// </summary>
    [ValueConversion(typeof(int), typeof(String))]
    public class IntToCameraNumberStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int cameraNo = (int)value;
            // Zero or negative means no camera, so it shows empty; 2 shows "Camera 2".
            return (cameraNo > 0) ? string.Format("Camera {0}", cameraNo) : string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// 反射光異常 (通常表示)
    /// </summary>
    [ValueConversion(typeof(CnaDiagnosisStatusValue), typeof(String))]
    public class FullReflectionErrorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            CnaDiagnosisStatusValue status = (CnaDiagnosisStatusValue)value;
            // Only DIAG_NG produces text; warning or care statuses show nothing.
            return (status.m_valid && status.m_value == DiagnosisStatus.DIAG_NG) ? "Reflection Error" : string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// 反射光異常 (小型表示の省略形)
    /// </summary>
    [ValueConversion(typeof(CnaDiagnosisStatusValue), typeof(String))]
    public class OmitReflectionErrorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            CnaDiagnosisStatusValue status = (CnaDiagnosisStatusValue)value;
            // Same test as FullReflectionErrorConverter with a shorter label.
            return (status.m_valid && status.m_value == DiagnosisStatus.DIAG_NG) ? "Refl. Err" : string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// オーバービュー(Close) Extender: LensExtender, DigitalExtender の順 ("レンズ/デジタル"、無効値は "-")
    /// </summary>
    public class OverviewCloseExtenderMultiValueConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            string str = string.Empty;
            if (values.Count() >= 2)
            {
                CnaByteValue lens = (CnaByteValue)values[0];
                CnaByteValue digital = (CnaByteValue)values[1];
                // Each side degrades on its own: lens 2 with an invalid digital value gives "2/-".
                str = (lens.m_valid ? lens.m_value.ToString() : "-") + "/" + (digital.m_valid ? digital.m_value.ToString() : "-");
            }
            return str;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// H Step: PhaseHStep, PhaseHStepRate, PhaseHStepOffset の順 (表示値 = Step × Rate + Offset)
    /// </summary>
    public class PhaseHStepMultiValueConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            string str = string.Empty;
            if (values.Count() >= 3)
            {
                CnaShortValue step = (CnaShortValue)values[0];
                CnaShortValue rate = (CnaShortValue)values[1];
                CnaShortValue offset = (CnaShortValue)values[2];
                if (step.m_valid && rate.m_valid && offset.m_valid)
                {
                    // The shorts are promoted to int before multiplying, so the product cannot
                    // wrap at 16 bits: step 3, rate 10 and offset -5 show "25".
                    str = (step.m_value * rate.m_value + offset.m_value).ToString();
                }
            }
            return str;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Total Gain: GainMasterDb, GainMaster, FDropGain の順 (Master Gain ステップ + 2 つの dB 値)
    /// </summary>
    public class TotalGainMultiValueConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            string str = string.Empty;
            if (values.Count() >= 3)
            {
                CnaShortValue masterDb = (CnaShortValue)values[0];
                CnaByteValue master = (CnaByteValue)values[1];
                CnaShortValue fDrop = (CnaShortValue)values[2];
                // The master step is found only while the master value is valid; its label is
                // parsed below as whole decibels, so the Master Gain labels must be plain
                // integers.
                StepData step = MasterGainSelectConverter.m_steps.FirstOrDefault(s => master.m_valid && s.m_value == master.m_value);
                if (step != null && masterDb.m_valid && fDrop.m_valid)
                {
                    // dB 値の換算は ShortToMasterWhiteGainPaintDataConverter と同じ (48dB / 32768)
                    double total = int.Parse(step.m_label) + (masterDb.m_value + fDrop.m_value) * 48.0 / 32768.0;
                    // Example: label "6", master dB 4096 and F drop 0 give 6 + 4096 × 48 / 32768 =
                    // 12, shown as "12.0dB". ToString uses the current thread culture, not the
                    // culture argument.
                    str = total.ToString("F1") + "dB";
                }
            }
            return str;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    #endregion

    #region ブラシ・スタイル

    [ValueConversion(typeof(bool), typeof(Style))]
    public class BoolToGreenCustomButtonStyleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Selected or unselected green style; TryFindResource returns null when the key is
            // missing.
            return Application.Current.TryFindResource((bool)value ? "GreenCustomButtonSelectedStyle" : "GreenCustomButtonUnselectedStyle");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    [ValueConversion(typeof(bool), typeof(Style))]
    public class BoolToRedCustomButtonStyleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Same as the green converter with the red style pair.
            return Application.Current.TryFindResource((bool)value ? "RedCustomButtonSelectedStyle" : "RedCustomButtonUnselectedStyle");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// 実行失敗 (true) は赤、通常は青のボタン
    /// </summary>
    [ValueConversion(typeof(bool), typeof(Style))]
    public class BoolToBlueRedCustomButtonStyleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Mixed pair: true picks the red selected style and false the blue unselected one.
            return Application.Current.TryFindResource((bool)value ? "RedCustomButtonSelectedStyle" : "BlueCustomButtonUnselectedStyle");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// All 操作中 (AllOn) の枠色
    /// </summary>
    [ValueConversion(typeof(bool), typeof(Brush))]
    public class BoolToAllcolorBrushConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // While All is active the frame takes the indicator brush; otherwise it is
            // transparent.
            return (bool)value ? Application.Current.TryFindResource("brushPanelIndicator") : Brushes.Transparent;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// 選択中カメラ (MsuCameraNo) がこのパネルの番号 (ConverterParameter) なら選択色
    /// </summary>
    [ValueConversion(typeof(int), typeof(Brush))]
    public class CameraSelectPanelBackgroundConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // ConverterParameter is unboxed as int, so it must be supplied as a boxed int, not a
            // XAML string.
            return Application.Current.TryFindResource(((int)value == (int)parameter) ? "brushBlueSelectedRest" : "brushBlackButtonRest");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// CnaBoolValueToIndicatorBrushConverter の byte 版 (0 以外で点灯)
    /// </summary>
    [ValueConversion(typeof(CnaByteValue), typeof(Brush))]
    public class CnaByteValueToIndicatorBrushConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            CnaByteValue cnaValue = (CnaByteValue)value;
            // Any valid non-zero byte lights the indicator; invalid or zero gives black.
            return (cnaValue.m_valid && cnaValue.m_value != 0) ? Application.Current.TryFindResource("brushPanelIndicator") : Brushes.Black;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    [ValueConversion(typeof(bool), typeof(Brush))]
    public class ConnectToCameraNoFgBrushConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A connected camera number uses the normal foreground brush; otherwise it is gray.
            return (bool)value ? Application.Current.TryFindResource("brushForeground") : Brushes.Gray;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// 着呼枠: Connect, Call の順
    /// </summary>
    public class CallIndicatorBgMultiValueConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            string key = "brushIndicatorOffShadow";
            // Not connected, or fewer than two values, keeps the off shadow; when connected, a
            // call turns the frame red and no call gives the plain shadow.
            if (values.Count() >= 2 && (bool)values[0])
            {
                key = (bool)values[1] ? "brushIndicatorRed" : "brushIndicatorShadow";
            }
            return Application.Current.TryFindResource(key);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// RCPA パネル/カメラ名の文字色: 数 (PanelCount / CameraCount), 有効表 (CnaBoolArrayValue) の順、番号は ConverterParameter
    /// </summary>
    public class RcpaPnlCamTextColorConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            int count = (int)values[0];
            CnaBoolArrayValue enable = (CnaBoolArrayValue)values[1];
            int no = (int)parameter;
            // The number is 1-based and must lie within both the count and the table before index
            // no-1 is read; otherwise the text is gray.
            if (no <= count && enable.m_valid && no <= enable.m_value.Length && enable.m_value[no - 1])
            {
                return Application.Current.TryFindResource("brushForeground");
            }
            return Brushes.Gray;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// オーバービュー AutoIris Pattern 枠色: AutoIrisWindowPattern, 下地値, 下地カメラNo の順
    /// (OverviewContentForegroundConverter と同じ判定を、下地値と同じ 16 進表記で行う)
    /// </summary>
    public class OverviewAutoIrisWindowPatternForegroundConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            CnaByteValue pattern = (CnaByteValue)values[0];
            // Pattern 10 becomes "0a" (two lowercase hex digits) so it compares against the base
            // value in the same notation; invalid gives an empty string.
            string variant = pattern.m_valid ? pattern.m_value.ToString("x2") : string.Empty;
            // A new OverviewContentForegroundConverter is created on each call and given the
            // formatted pattern in place of the first bound value.
            return new OverviewContentForegroundConverter().Convert(new object[] { variant, values[1], values[2] }, targetType, parameter, culture);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    #endregion

    #region チェックマーク・表示

    /// <summary>
    /// ConverterParameter (bool、省略時 true) と同じ値のときチェックマークを出す
    /// </summary>
    [ValueConversion(typeof(CnaBoolValue), typeof(bool))]
    public class CnaBoolValueToCheckmarkIsVisiblePropertyConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            CnaBoolValue cnaValue = (CnaBoolValue)value;
            // With no parameter the mark shows for true; otherwise the parameter must be a boxed
            // bool.
            bool select = (parameter == null) || (bool)parameter;
            return cnaValue.m_valid && cnaValue.m_value == select;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// ConverterParameter (値) と同じ値のときチェックマークを出す
    /// </summary>
    [ValueConversion(typeof(CnaByteValue), typeof(bool))]
    public class CnaByteValueToCheckmarkIsVisiblePropertyConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            CnaByteValue cnaValue = (CnaByteValue)value;
            // Convert.ToInt32 accepts a numeric string parameter such as "3" as well as a number.
            return cnaValue.m_valid && cnaValue.m_value == System.Convert.ToInt32(parameter);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// VF メッセージ: モード番号が 0 以外なら ON
    /// </summary>
    [ValueConversion(typeof(CnaByteValue), typeof(bool))]
    public class CnaByteValueToVFDisplayMassageCheckmarkIsVisiblePropertyConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            CnaByteValue cnaValue = (CnaByteValue)value;
            // Any valid non-zero mode number counts as on.
            return cnaValue.m_valid && cnaValue.m_value != 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// VF インジケータ: ConverterParameter のビットが立っていればチェックマークを出す
    /// </summary>
    [ValueConversion(typeof(CnaByteValue), typeof(bool))]
    public class CnaByteValueToVfIndicatorCheckmarkIsVisiblePropertyConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            CnaByteValue cnaValue = (CnaByteValue)value;
            // The parameter is a bit mask: 4 shows the mark when bit 2 is set.
            return cnaValue.m_valid && (cnaValue.m_value & System.Convert.ToInt32(parameter)) != 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// 現在のフォーマットが注意以上 (CARE / WARNING / ERROR) なら Caution
    /// </summary>
    [ValueConversion(typeof(CnaMultiFormatValue), typeof(bool))]
    public class CnaMultiFormatValueToCautionPropertyConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            CnaMultiFormatValue cnaValue = (CnaMultiFormatValue)value;
            // Relies on the permission enum order: every level above MF_PL_OK counts as a caution.
            return cnaValue.m_valid && cnaValue.m_value.m_permission > MultiFormatPermissionLevel.MF_PL_OK;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// ボタン番号 (ConverterParameter、1 始まり) がファイル数以下なら表示 (ファイル数未取得の間は表示)
    /// </summary>
    [ValueConversion(typeof(CnaByteValue), typeof(Visibility))]
    public class SceneBtnVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            CnaByteValue count = (CnaByteValue)value;
            // Until the file count is known every button stays visible; with a count of 5, button
            // 6 collapses.
            return (count.m_valid == false || (int)parameter <= count.m_value) ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// プリセットマトリクスのボタンもシーンボタンと同じ判定
    /// </summary>
    public class PresetMatrixBtnVisibilityConverter : SceneBtnVisibilityConverter
    {
    }

    [ValueConversion(typeof(MsuSceneGroup), typeof(bool))]
    public class MsuSceneGroupIsEnabledConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any non-null scene group enables the control.
            return value != null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// カメラ切離し形式の光レベル表示: Connect, SeparateCameraForm の順
    /// </summary>
    public class OpticalLevelBarTypeMultiValueConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values.Count() < 2)
            {
                return false;
            }
            CnaBoolValue separate = (CnaBoolValue)values[1];
            // True only when connected and the separate-form flag is valid and set.
            return (bool)values[0] && separate.m_valid && separate.m_value;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    #endregion

    #region 状態値 (コントロール側の DependencyProperty で表示する)

    /// <summary>
    /// 接続インジケータ: Connect, PanelActive, ReservePanelActive, Parallel の順にビット 0～3
    /// (1 Passive, 3 Lock, 7/15 Active, 9/11 Parallel)
    /// </summary>
    public class ConnectionIndicatorMultiValueConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            byte connection = 0;
            for (int i = 0; i < values.Count() && i < 4; i++)
            {
                if ((bool)values[i])
                {
                    // Each true value sets its bit: Connect, PanelActive and ReservePanelActive
                    // give 7. Values past the fourth are ignored, and each value must be a bool.
                    connection |= (byte)(1 << i);
                }
            }
            return connection;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// タリー: Connect, TallyR, TallyG, TallyY の順。未接続 0、タリーなし 1、R 2 / G 4 / Y 8 の和
    /// </summary>
    public class TallyMultiValueConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            byte tally = 0;
            // Not connected, or fewer than four values, gives 0 whatever the tally flags are.
            if (values.Count() >= 4 && (bool)values[0])
            {
                for (int i = 1; i < 4; i++)
                {
                    if ((bool)values[i])
                    {
                        // Bit i of index i: G and Y give 4 + 8 = 12.
                        tally |= (byte)(1 << i);
                    }
                }
                if (tally == 0)
                {
                    // Connected with no tally becomes 1, so it differs from the not-connected 0.
                    tally = 1;
                }
            }
            return tally;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// 選択カメラのタリー: TallyR, TallyG, TallyY の順に R 1 / G 2 / Y 4 の和
    /// </summary>
    public class TallyIndicatorMultiValueConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            byte tally = 0;
            for (int i = 0; i < values.Count() && i < 3; i++)
            {
                if ((bool)values[i])
                {
                    // R, G and Y map to 1, 2 and 4, so R with Y gives 5.
                    tally |= (byte)(1 << i);
                }
            }
            return tally;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// ケーブルインジケータ: Connect に続くケーブル・LED の診断値をまとめる
    /// (NG / WARNING があれば NG、CARE があれば CARE、値があれば OK)
    /// </summary>
    public class CableLedMultiValueConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            DiagnosisStatus result = DiagnosisStatus.DIAG_UNDEF;
            if (values.Count() >= 1 && (bool)values[0])
            {
                // OfType skips the leading bool and anything else that is not a diagnosis value,
                // and invalid values are skipped too.
                foreach (CnaDiagnosisStatusValue status in values.OfType<CnaDiagnosisStatusValue>().Where(s => s.m_valid))
                {
                    // Once NG is reached it stays NG, because the CARE and OK branches require a
                    // weaker result: OK then CARE gives CARE, and CARE then NG gives NG.
                    if (status.m_value == DiagnosisStatus.DIAG_NG || status.m_value == DiagnosisStatus.DIAG_WARNING)
                    {
                        result = DiagnosisStatus.DIAG_NG;
                    }
                    else if (status.m_value == DiagnosisStatus.DIAG_CARE && result != DiagnosisStatus.DIAG_NG)
                    {
                        result = DiagnosisStatus.DIAG_CARE;
                    }
                    else if (result == DiagnosisStatus.DIAG_UNDEF)
                    {
                        result = DiagnosisStatus.DIAG_OK;
                    }
                }
            }
            return result;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// 接続中のカメラ数 (CnaValueArray 各要素の Connect)
    /// </summary>
    public class AnyoneConnectMultiValueConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Returns a boxed int count; non-bool entries such as unset values are not counted.
            return values.Count(v => v is bool && (bool)v);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// どれかのカメラが着呼中 (CnaValueArray 各要素の Call)
    /// </summary>
    public class CallSoundMultiValueConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // True as soon as any bound value is a true bool.
            return values.Any(v => v is bool && (bool)v);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Bridge のカメラ番号: CcuCameraNo, ChuCameraNo の順で有効な方 (なければ -1)
    /// </summary>
    public class BridgeCameraNoMultiValueConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            int cameraNo = -1;
            if (values.Count() >= 2)
            {
                CnaIntValue ccuCameraNo = (CnaIntValue)values[0];
                CnaIntValue chuCameraNo = (CnaIntValue)values[1];
                // The CCU number wins when both are valid; -1 means neither is.
                if (ccuCameraNo.m_valid)
                {
                    cameraNo = ccuCameraNo.m_value;
                }
                else if (chuCameraNo.m_valid)
                {
                    cameraNo = chuCameraNo.m_value;
                }
            }
            return cameraNo;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    #endregion

    #region 有効/無効

    /// <summary>
    /// All ボタン: SelectedIndex (更新検知用), AllTargetVisiblity の順。選択カメラ (ConverterParameter) が All 対象なら有効
    /// </summary>
    public class AllEnableValueConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // values[0] is bound only so the binding re-evaluates when the selection changes; its
            // value is not read.
            VisibleConfigData[] targets = (values.Count() >= 2) ? values[1] as VisibleConfigData[] : null;
            int cameraNo = (int)parameter;
            // The camera number is 1-based and must fall within the target table before index
            // cameraNo-1 is read.
            return targets != null && 0 < cameraNo && cameraNo <= targets.Length && targets[cameraNo - 1].m_visible;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// 設定配布ボタン: OverviewAbsoluteSelect, HdrSdrRelationItemsCameraVisiblity の順。
    /// 選択表示中は選択カメラ (ConverterParameter) が表示対象のときだけ有効
    /// </summary>
    public class DistributeCurrentSettingsEnableValueConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values.Count() < 2)
            {
                return false;
            }
            VisibleConfigData[] targets = values[1] as VisibleConfigData[];
            int cameraNo = (int)parameter;
            // A non-positive camera disables the button before the select mode is checked.
            if (cameraNo <= 0)
            {
                return false;
            }
            // Outside select mode, or when the first value is not a bool, the button is enabled
            // for any camera.
            if ((values[0] is bool && (bool)values[0]) == false)
            {
                return true;
            }
            return targets != null && cameraNo <= targets.Length && targets[cameraNo - 1].m_visible;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// EnableMultiValueConverter (6 値) に 7 番目の値 (ストアモード中) を加えたもの
    /// </summary>
    public class EnableMultiValueConverterEx : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values.Count() < 7)
            {
                return false;
            }
            // The first six values go to a new EnableMultiValueConverter; the seventh must be a
            // bool and is combined with AND.
            bool enabled = (bool)new EnableMultiValueConverter().Convert(values.Take(6).ToArray(), targetType, parameter, culture);
            return enabled && (bool)values[6];
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Skin Gate ボタン: ReservePanelActive, Parallel, チャンネルのゲート, CcuSkinGateOn の順
    /// </summary>
    public class SkinGateEnableMultiValueConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values.Count() < 4)
            {
                return false;
            }
            CnaBoolValue gateCh = (CnaBoolValue)values[2];
            CnaBoolValue ccuGate = (CnaBoolValue)values[3];
            // Needs reserve-panel control or parallel mode; for the two gate values only their
            // validity counts, not their on/off state.
            return ((bool)values[0] || (bool)values[1]) && gateCh.m_valid && ccuGate.m_valid;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// シーンストア: Connect, CameraPower, ReservePanelActive, Parallel, MsuSceneSyncCamNo の順。
    /// 他のカメラとシーン同調中は無効 (ConverterParameter は選択カメラ)
    /// </summary>
    public class SyncSceneMultiValueConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values.Count() < 5)
            {
                return false;
            }
            CnaCameraPowerStatusValue cameraPower = (CnaCameraPowerStatusValue)values[1];
            int syncCameraNo = (int)values[4];
            // A negative sync camera means no scene sync; otherwise only the camera that is
            // syncing, matched against the parameter, stays enabled.
            return (bool)values[0] &&
                   cameraPower.m_valid && cameraPower.m_value == CameraPowerStatus.CAMPW_ON &&
                   ((bool)values[2] || (bool)values[3]) &&
                   (syncCameraNo < 0 || syncCameraNo == (int)parameter);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// RCPA パネルのカメラ割当て: RcpaAllOn, RcpaEnablePanel の順、パネル番号は ConverterParameter
    /// </summary>
    public class RcpaPnlCamEnableConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            CnaBoolArrayValue enable = (CnaBoolArrayValue)values[1];
            int no = (int)parameter;
            // All mode enables every panel; otherwise panel N reads index N-1 of the enable table.
            return (bool)values[0] || (enable.m_valid && no <= enable.m_value.Length && enable.m_value[no - 1]);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// ファイル転送 (カメラから読込み): Connect, 転送状態, ファイル数, ファイル有無, 選択ファイル番号 の順。
    /// 選択したファイルがカメラにあるときだけ有効
    /// </summary>
    public class ConverterFileLoadTransMultiValueConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values.Count() < 5)
            {
                return false;
            }
            FtStat status = (FtStat)values[1];
            CnaByteValue count = (CnaByteValue)values[2];
            CnaBoolValue[] files = values[3] as CnaBoolValue[];
            // values[4] is unboxed as byte, so the selected file number must be bound as a byte.
            int fileNo = (byte)values[4];
            // Disabled while a transfer executes; the 1-based file number must lie within both the
            // reported count and the presence array, and that file must be present.
            return (bool)values[0] && status != FtStat.FTSTAT_EXECUTING && count.m_valid &&
                   files != null && 0 < fileNo && fileNo <= count.m_value && fileNo <= files.Length &&
                   files[fileNo - 1].m_valid && files[fileNo - 1].m_value;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// ファイル転送 (カメラへ保存): Connect, 転送状態, ファイル数 の順
    /// </summary>
    public class ConverterFileSaveTransMultiValueConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values.Count() < 3)
            {
                return false;
            }
            FtStat status = (FtStat)values[1];
            CnaByteValue count = (CnaByteValue)values[2];
            // Saving needs only a connection, no running transfer and a known file count.
            return (bool)values[0] && status != FtStat.FTSTAT_EXECUTING && count.m_valid;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// リコール/名前変更: 共通 5 値 + ファイル数 (EnableMultiValueConverter)、ファイル有無, 選択ファイル番号 の順。
    /// 選択したファイルがあるときだけ有効
    /// </summary>
    public class ConverterFileExitEnableMultiValueConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values.Count() < 8)
            {
                return false;
            }
            CnaByteValue count = (CnaByteValue)values[5];
            CnaBoolValue[] files = values[6] as CnaBoolValue[];
            int fileNo = (byte)values[7];
            // values[5] serves twice: as the sixth input to EnableMultiValueConverter and as the
            // upper bound for the file number.
            bool enabled = (bool)new EnableMultiValueConverter().Convert(values.Take(6).ToArray(), targetType, parameter, culture);
            return enabled && files != null && 0 < fileNo && fileNo <= count.m_value && fileNo <= files.Length &&
                   files[fileNo - 1].m_valid && files[fileNo - 1].m_value;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// リコール解除: 共通 5 値 + ファイル数 (EnableMultiValueConverter)、リコール中ファイル番号 の順。
    /// リコール中のファイルがあるときだけ有効
    /// </summary>
    public class ConverterFileRecallCancelEnableMultiValueConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values.Count() < 7)
            {
                return false;
            }
            CnaByteValue recalledNo = (CnaByteValue)values[6];
            bool enabled = (bool)new EnableMultiValueConverter().Convert(values.Take(6).ToArray(), targetType, parameter, culture);
            // Enabled only when a valid recalled file number above 0 exists.
            return enabled && recalledNo.m_valid && recalledNo.m_value > 0;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    #endregion

    #region RCPA ステップ表

    /// <summary>
    /// 割当て可能カメラ一覧: CameraCount から 0 (割当てなし) と "Camera N" の表を作る
    /// </summary>
    public class RcpaAssignableCameraListConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            int cameraCount = (int)values[0];
            // Count + 1 entries starting at 0: a count of 3 gives None, Camera 1, Camera 2 and
            // Camera 3. Numbers are cast to byte.
            return Enumerable.Range(0, cameraCount + 1)
                             .Select(no => new StepData() { m_value = (byte)no, m_label = RcpaAssignedCameraNoConverter.CameraLabel(no) })
                             .ToArray();
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// パネルに割当て済みのカメラ: PanelCount, RcpaAssign の順、パネル番号は ConverterParameter
    /// </summary>
    public class RcpaAssignedCameraNoConverter : IMultiValueConverter
    {
        public static string CameraLabel(int cameraNo)
        {
            // Shared with RcpaAssignableCameraListConverter so list entries and assigned labels
            // match.
            return (cameraNo == 0) ? "None" : string.Format("Camera {0}", cameraNo);
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            int panelCount = (int)values[0];
            CnaByteArrayValue assign = (CnaByteArrayValue)values[1];
            int panelNo = (int)parameter;
            // Panel number is 1-based; an assigned 0 shows "None" and an out-of-range panel shows
            // an empty string.
            if (panelNo <= panelCount && assign.m_valid && panelNo <= assign.m_value.Length)
            {
                return CameraLabel(assign.m_value[panelNo - 1]);
            }
            return string.Empty;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    #endregion
}
