/*
 * Turns device-state values, each a validity flag plus a payload, into what WPF bindings show:
 * nullable check states for radio-style controls, brushes for a camera-to-BPU connection panel and
 * for diagnosis results, and board name labels. Each converter checks m_valid before it reads
 * m_value, so an invalid reading falls back to null, an empty or fallback label, or a default
 * brush instead of showing a stale payload. The multi-value converters rely on the binding
 * supplying values in a fixed positional order and on a ConverterParameter carrying 1-based camera
 * or BPU numbers. Brushes other than Red, Yellow and Gray are looked up by key in the application
 * resources at each conversion, and FindResource throws if a key is missing.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using System.Linq;
using Telririx.Common.CnaClassLibrary;
using System.Resources;

namespace Telririx.Common.MsuConverter
{
	//----------------------------------------------------------------------------------------
	// －－－－－－－－－－－－－－－－－－－　CnaBoolValueToRadioStateConverter　－－－－－－－－－－－－－－－－－－－
	/// <summary>
	/// ＯＮ・ＯＦＦラジオ表示コンバーター
	/// </summary>
	//----------------------------------------------------------------------------------------
	[ValueConversion(typeof(CnaBoolValue), typeof(Nullable<Boolean>))]
	public class CnaBoolValueToRadioStateConverter : IValueConverter
	{
		/// <summary>
		/// Gives true, false or null for a radio-style control; null stands for an invalid reading,
		/// so the bound control is shown neither checked nor unchecked.
		/// </summary>
		public Object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
		{
			// value must be a CnaBoolValue for this cast to succeed.
			CnaBoolValue cna_signal = (CnaBoolValue)value;
			// A missing parameter counts as true, meaning pass-through; when given, the parameter
			// must arrive as a boxed Boolean, not as text, for this cast to succeed.
			var convParam = parameter == null || (bool)parameter;
			// Stays null unless m_valid is set, and that null is the result for every invalid
			// reading whatever the parameter.
			Nullable<Boolean> ret = null;
			if(cna_signal.m_valid)
			{
				if(convParam)
				{
					ret = cna_signal.m_value;
				}
				else
				{
					// Inverted polarity: with parameter false, a stored true yields false and a
					// stored false yields true.
					ret = !cna_signal.m_value;
				}
			}
			return ret;
		}
		public Object ConvertBack(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
	//----------------------------------------------------------------------------------------
	[ValueConversion(typeof(CnaByteValue), typeof(Nullable<Boolean>))]
	public class CnaByteValueToRadioStateConverter : IValueConverter
	{
		/// <summary>
		/// Byte form of the radio-state mapping: any nonzero m_value counts as on, so 1 and 255
		/// both give true, 0 gives false and an invalid reading gives null. No parameter is read,
		/// so this mapping cannot be inverted.
		/// </summary>
		public Object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
		{
			CnaByteValue cna_signal = (CnaByteValue)value;
			Nullable<Boolean> ret = null;
			if(cna_signal.m_valid)
			{
				if(cna_signal.m_value != 0)
				{
					ret = true;
				}
				else
				{
					ret = false;
				}
			}
			return ret;
		}
		public Object ConvertBack(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
    //----------------------------------------------------------------------------------------
    // －－－－－－－－－－－－－－－－－－　RcpaPnlCamBorderColorConverter　－－－－－－－－－－－－－－－－－－
    /// <summary>
    /// RCPA画面　CAM接続ラインパネルの　色変換　
    /// </summary>
    //----------------------------------------------------------------------------------------
    public class RcpaPnlCamBorderColorConverter : IMultiValueConverter
    {
        /// <summary>
        /// Picks the line brush for one camera from three positional values: the hover flag, a
        /// per-camera connection array and initedUiReflect. The parameter is the camera number as a
        /// boxed int, 1-based.
        /// </summary>
        public Object Convert(Object[] values, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            // Default brush, kept when the camera is unconnected and not hovered with
            // initedUiReflect set.
            Brush ret = (Brush)System.Windows.Application.Current.FindResource("brushRcpaLineDefult");

            bool hover           = (bool)values[0];
            // Connection bits indexed by camera number minus one.
            CnaBoolArrayValue ba = (CnaBoolArrayValue)values[1];
            bool initedUiReflect = (bool)values[2];
                
            // camNo is 1-based, so camera 1 reads ba.m_value[0].
            var camNo = (int)parameter;

            // For a connected camera the hover flag makes no difference: both branches give Hover
            // when initedUiReflect is set and Connect otherwise. Hover matters only for an
            // unconnected camera, which gets Hover when initedUiReflect is set. For example, hover
            // true, initedUiReflect false and camera 2 unconnected keeps the default.
            if(hover)
            {
                if(initedUiReflect)
                {
                    ret = (Brush)System.Windows.Application.Current.FindResource("brushRcpaLineHover");
                }
                else if(ba.m_valid && ba.m_value[camNo-1])
                {
                    ret = (Brush)System.Windows.Application.Current.FindResource("brushRcpaLineConnect");
                }
            }
            else
            {
                // Without hover, the line is colored only when the camera's connection bit is
                // valid and set.
                if(ba.m_valid && ba.m_value[camNo-1])
                {
                    if(initedUiReflect)
                    {
                        ret = (Brush)System.Windows.Application.Current.FindResource("brushRcpaLineHover");
                    }
                    else
                    {
                        ret = (Brush)System.Windows.Application.Current.FindResource("brushRcpaLineConnect");
                    }
                }
            }
            return ret;
        }
        public Object[] ConvertBack(Object value, Type[] targetTypes, Object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
    //----------------------------------------------------------------------------------------
    // －－－－－－－－－－－－－－－－－－　RcpaRectBackgroundConverter　－－－－－－－－－－－－－－－－－－
    /// <summary>
    /// RCPA画面　BPU接続四角の　背景色変換　
    /// </summary>
    //----------------------------------------------------------------------------------------
    public class RcpaRectBackgroundConverter : IMultiValueConverter
    {
        /// <summary>
        /// Background brush for one camera/BPU cell. The values are, in order, the hover flag, the
        /// camera connection array, the BPU connection array, a per-BPU byte array compared against
        /// camera numbers, and initedUiReflect. The parameter is an int[] of camera and BPU
        /// numbers, both 1-based.
        /// </summary>
        public Object Convert(Object[] values, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            // Null is returned when no case matches, which leaves the cell without a background.
            Brush ret = null;

            bool hover           = (bool)values[0];
            CnaBoolArrayValue cac = (CnaBoolArrayValue)values[1];
            CnaBoolArrayValue cbc = (CnaBoolArrayValue)values[2];
            CnaByteArrayValue csc = (CnaByteArrayValue)values[3];
            bool initedUiReflect  = (bool)values[4];

            // The parameter must be an int[] with at least two elements: [0] is the camera number
            // and [1] is the BPU number.
            var relatedParam      = (int[])parameter;

            var camNo = relatedParam[0];
            var bpuNo = relatedParam[1];

            // The cell counts as active when both the camera and the BPU connection bits are valid
            // and set, or when it is hovered. Hover alone is enough, even when the arrays are
            // invalid.
            if((cac.m_valid && cac.m_value[camNo-1] && cbc.m_valid && cbc.m_value[bpuNo-1]) || hover)
            {
                // The byte entry is widened to int for the comparison. Example: camNo 2, bpuNo 1,
                // cac[1] true, cbc[0] true and csc[0] 2 gives Enable. With csc[0] 3 instead, the
                // result is Hover when initedUiReflect is set and null otherwise.
                if(csc.m_valid && csc.m_value[bpuNo-1] == camNo)
                {
                    ret = (Brush)System.Windows.Application.Current.FindResource("brushRcpaRectBgEnable");
                }
                else if(initedUiReflect)
                {
                    ret = (Brush)System.Windows.Application.Current.FindResource("brushRcpaRectBgHover");
                }
            }
            else if(csc.m_valid && csc.m_value[bpuNo-1] == camNo)
            {
                // An inactive cell whose BPU entry still names this camera is drawn with the
                // Disable brush; an inactive cell without that match gets null.
                ret = (Brush)System.Windows.Application.Current.FindResource("brushRcpaRectBgDisable");
            }

            return ret;
        }
        public Object[] ConvertBack(Object value, Type[] targetTypes, Object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
    //----------------------------------------------------------------------------------------
    // －－－－－－－－－－－－－－－－－－　RcpaRectBorderBrushConverter　－－－－－－－－－－－－－－－－－－
    /// <summary>
    /// RCPA画面　BPU接続四角の　縁色変換　
    /// </summary>
    //----------------------------------------------------------------------------------------
    public class RcpaRectBorderBrushConverter : IMultiValueConverter
    {
        /// <summary>
        /// Border layer of the same cell. It takes the same five values and int[] parameter as the
        /// background and shadow converters and uses the same branching with the Bb keys, so a
        /// change to one branch needs the same change in the others for fill, border and shadow to
        /// match.
        /// </summary>
        public Object Convert(Object[] values, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            Brush ret = null;

            bool hover           = (bool)values[0];
            CnaBoolArrayValue cac = (CnaBoolArrayValue)values[1];
            CnaBoolArrayValue cbc = (CnaBoolArrayValue)values[2];
            CnaByteArrayValue csc = (CnaByteArrayValue)values[3];
            bool initedUiReflect  = (bool)values[4];

            var relatedParam      = (int[])parameter;

            var camNo = relatedParam[0];
            var bpuNo = relatedParam[1];


            // Same activity test as the background: both connection bits valid and set, or
            // hovered.
            if((cac.m_valid && cac.m_value[camNo-1] && cbc.m_valid && cbc.m_value[bpuNo-1]) || hover)
            {
                // An active cell matched to this camera gets Enable. Otherwise it gets Hover only
                // when initedUiReflect is set, and null when it is not.
                if(csc.m_valid && csc.m_value[bpuNo-1] == camNo)
                {
                    ret = (Brush)System.Windows.Application.Current.FindResource("brushRcpaRectBbEnable");
                }
                else if(initedUiReflect)
                {
                    ret = (Brush)System.Windows.Application.Current.FindResource("brushRcpaRectBbHover");
                }
            }
            else if(csc.m_valid && csc.m_value[bpuNo-1] == camNo)
            {
                // An inactive cell whose csc entry still equals this camera number gets Disable.
                ret = (Brush)System.Windows.Application.Current.FindResource("brushRcpaRectBbDisable");
            }

            return ret;
        }
        public Object[] ConvertBack(Object value, Type[] targetTypes, Object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
    //----------------------------------------------------------------------------------------
    // －－－－－－－－－－－－－－－－－－　RcpaRectShadowConverter　－－－－－－－－－－－－－－－－－－
    /// <summary>
    /// RCPA画面　BPU接続四角の　影色変換　
    /// </summary>
    //----------------------------------------------------------------------------------------
    public class RcpaRectShadowConverter : IMultiValueConverter
    {
        /// <summary>
        /// Shadow layer of the cell, with the same inputs, order and branching as the background
        /// and border converters and the Shadow keys.
        /// </summary>
        public Object Convert(Object[] values, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            Brush ret = null;

            bool hover           = (bool)values[0];
            CnaBoolArrayValue cac = (CnaBoolArrayValue)values[1];
            CnaBoolArrayValue cbc = (CnaBoolArrayValue)values[2];
            CnaByteArrayValue csc = (CnaByteArrayValue)values[3];
            bool initedUiReflect  = (bool)values[4];

            var relatedParam      = (int[])parameter;

            var camNo = relatedParam[0];
            var bpuNo = relatedParam[1];


            // Active when both connection bits are valid and set, or when hovered.
            if((cac.m_valid && cac.m_value[camNo-1] && cbc.m_valid && cbc.m_value[bpuNo-1]) || hover)
            {
                if(csc.m_valid && csc.m_value[bpuNo-1] == camNo)
                {
                    ret = (Brush)System.Windows.Application.Current.FindResource("brushRcpaRectShadowEnable");
                }
                else if(initedUiReflect)
                {
                    ret = (Brush)System.Windows.Application.Current.FindResource("brushRcpaRectShadowHover");
                }
            }
            else if(csc.m_valid && csc.m_value[bpuNo-1] == camNo)
            {
                // An inactive but matched cell gets the Disable shadow; every other inactive cell
                // gets null.
                ret = (Brush)System.Windows.Application.Current.FindResource("brushRcpaRectShadowDisable");
            }

            return ret;
        }
        public Object[] ConvertBack(Object value, Type[] targetTypes, Object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
    //----------------------------------------------------------------------------------------
    // －－－－－－－－－－－－－－－－－－－　ByteToChuBoardNameConverter　－－－－－－－－－－－－－－－－－－－
    //----------------------------------------------------------------------------------------
    [ValueConversion(typeof(Byte), typeof(String))]
    public class ByteToChuBoardNameConverter : IValueConverter
    {
        /// <summary>
        /// Code-to-label table, shared by every instance because it is static. Convert searches it
        /// linearly, so the codes need not be contiguous, and if a code appeared twice the first
        /// entry would win.
        /// </summary>
        public static StepData[] m_steps = new StepData[]
        {
            new StepData() { m_value = 0, m_label = "ALL" },
			new StepData() { m_value = 1, m_label = "VA" },
			new StepData() { m_value = 2, m_label = "IE" },
			new StepData() { m_value = 3, m_label = "PR" },
			new StepData() { m_value = 4, m_label = "MS" },
			new StepData() { m_value = 5, m_label = "SG-EN" },
			new StepData() { m_value = 6, m_label = "MD" },
			new StepData() { m_value = 7, m_label = "AU" },
			new StepData() { m_value = 8, m_label = "FL" },
			new StepData() { m_value = 9, m_label = "SH" },
			new StepData() { m_value = 10, m_label = "MX" },
			new StepData() { m_value = 11, m_label = "PS" },
			new StepData() { m_value = 12, m_label = "TR" },
			new StepData() { m_value = 13, m_label = "OHB" },
			new StepData() { m_value = 14, m_label = "SG" },
			new StepData() { m_value = 15, m_label = "EN" },
			new StepData() { m_value = 16, m_label = "AT" },
			new StepData() { m_value = 17, m_label = "DA" },
			new StepData() { m_value = 18, m_label = "IF" },
			new StepData() { m_value = 19, m_label = "MB" },
			new StepData() { m_value = 20, m_label = "Cable" },
			new StepData() { m_value = 21, m_label = "DL" },
			new StepData() { m_value = 22, m_label = "VDA" },
			new StepData() { m_value = 23, m_label = "DAP" },
			new StepData() { m_value = 24, m_label = "AD" },
			new StepData() { m_value = 25, m_label = "RC" },
			new StepData() { m_value = 26, m_label = "SDI" },
			new StepData() { m_value = 27, m_label = "DPR" },
			new StepData() { m_value = 28, m_label = "TX" },
			new StepData() { m_value = 29, m_label = "DA (CA)" },
			new StepData() { m_value = 30, m_label = "IF (CA)" },
			new StepData() { m_value = 31, m_label = "VTR" },
			new StepData() { m_value = 32, m_label = "IRIS" },
			new StepData() { m_value = 33, m_label = "DAD" },
			new StepData() { m_value = 34, m_label = "IFA" },
			new StepData() { m_value = 35, m_label = "FP" },
			new StepData() { m_value = 36, m_label = "CN" },
			new StepData() { m_value = 37, m_label = "DCP" },
			new StepData() { m_value = 38, m_label = "SS" },
			new StepData() { m_value = 39, m_label = "RM" },
			new StepData() { m_value = 40, m_label = "PA" },
			new StepData() { m_value = 41, m_label = "BATTERY" },
			new StepData() { m_value = 42, m_label = "MA (CA)" },
			new StepData() { m_value = 43, m_label = "PS (CA)" },
			new StepData() { m_value = 44, m_label = "PP" },
			new StepData() { m_value = 45, m_label = "FM" },
			new StepData() { m_value = 46, m_label = "VF" },
			new StepData() { m_value = 47, m_label = "RP" },
			new StepData() { m_value = 48, m_label = "DR" },
			new StepData() { m_value = 49, m_label = "DC" },
			new StepData() { m_value = 50, m_label = "OTR" },
			new StepData() { m_value = 51, m_label = "TG" },
			new StepData() { m_value = 52, m_label = "SY" },
			new StepData() { m_value = 53, m_label = "CD" },
			new StepData() { m_value = 54, m_label = "ENC" },
			new StepData() { m_value = 55, m_label = "ENC(CA)" },
			new StepData() { m_value = 56, m_label = "SY(CA)" },
			new StepData() { m_value = 57, m_label = "CD(CA)" },
			new StepData() { m_value = 58, m_label = "DPR1(BPU)" },
			new StepData() { m_value = 59, m_label = "DPR2(BPU)" },
			new StepData() { m_value = 60, m_label = "SY(BPU)" },
			new StepData() { m_value = 61, m_label = "DVP(BPU)" },
			new StepData() { m_value = 62, m_label = "TX(BPU)" },
			new StepData() { m_value = 63, m_label = "CAM" },
			new StepData() { m_value = 64, m_label = "DPR3(BPU)" },
			new StepData() { m_value = 65, m_label = "DVP2(BPU)" },
			new StepData() { m_value = 66, m_label = "HIF(BPU)" },
			new StepData() { m_value = 67, m_label = "TX(CA)" },
			new StepData() { m_value = 68, m_label = "DPR(CA)" },
			new StepData() { m_value = 69, m_label = "MEM" },
			new StepData() { m_value = 70, m_label = "HIF2(BPU)" },
			new StepData() { m_value = 71, m_label = "NET(BPU)" },
			new StepData() { m_value = 72, m_label = "Fiber" },
			new StepData() { m_value = 73, m_label = "BPU Fiber" },
			new StepData() { m_value = 74, m_label = "VIF" },
			new StepData() { m_value = 75, m_label = "IF(BPU)" },
			new StepData() { m_value = 76, m_label = "Lens" },
			new StepData() { m_value = 77, m_label = "Reflection" },
			new StepData() { m_value = 78, m_label = "HDR User Gamma" },
			new StepData() { m_value = 79, m_label = "SR Live" }
        };
        /// <summary>
        /// Turns a board code byte into a label. A matching nonzero code gets a trailing colon,
        /// code 0 gives "ALL" alone, and an unknown code gives "***(" plus two hex digits plus ")".
        /// For example, 5 gives "SG-EN:" and 80, which has no entry, gives "***(50)".
        /// </summary>
        public Object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
		{
			// value must be a boxed byte, because unboxing a boxed int to byte throws.
			var setting = (byte)value;
            String ret = String.Empty;

            foreach(var d in m_steps)
			{
                if(d.m_value == setting)
                {
			        ret = d.m_label; 
					// Code 0 is the only code without a colon, so "ALL" stands alone.
					if(d.m_value != 0)
					{
						ret += ":";
					}
					break;
				}
            }
			// Every label in the table is non-empty, so an empty ret here means no code matched.
			if(String.IsNullOrEmpty(ret))
			{
				// X2 pads to two uppercase hex digits: 10 becomes "0A" and 255 becomes "FF".
				ret = String.Format("***({0})", setting.ToString("X2"));
			}
			return ret;
		}
		public Object ConvertBack(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}

    //----------------------------------------------------------------------------------------
    // －－－－－－－－－－－－－－－－－－－　ByteToCcuBoardNameConverter　－－－－－－－－－－－－－－－－－－－
    //----------------------------------------------------------------------------------------
    [ValueConversion(typeof(Byte), typeof(String))]
    public class ByteToCcuBoardNameConverter : IValueConverter
    {
        /// <summary>
        /// Same kind of table as the CHU converter but with its own codes, 0 to 48, so 49 and above
        /// fall through to the hex fallback.
        /// </summary>
        public static StepData[] m_steps = new StepData[]
        {
            new StepData() { m_value = 0, m_label = "ALL" },
            new StepData() { m_value = 1, m_label = "DM" },
			new StepData() { m_value = 2, m_label = "VA" },
			new StepData() { m_value = 3, m_label = "AT" },
			new StepData() { m_value = 4, m_label = "YC" },
			new StepData() { m_value = 5, m_label = "AD" },
			new StepData() { m_value = 6, m_label = "AU" },
			new StepData() { m_value = 7, m_label = "EN" },
			new StepData() { m_value = 8, m_label = "SG" },
			new StepData() { m_value = 9, m_label = "Power" },
			new StepData() { m_value = 10, m_label = "ADA" },
			new StepData() { m_value = 11, m_label = "DPR" },
			new StepData() { m_value = 12, m_label = "SDI" },
			new StepData() { m_value = 13, m_label = "RC" },
			new StepData() { m_value = 14, m_label = "IF" },
			new StepData() { m_value = 15, m_label = "PS" },
			new StepData() { m_value = 16, m_label = "VPR" },
			new StepData() { m_value = 17, m_label = "FC" },
			new StepData() { m_value = 18, m_label = "DIF" },
			new StepData() { m_value = 19, m_label = "LC" },
			new StepData() { m_value = 20, m_label = "VDA" },
			new StepData() { m_value = 21, m_label = "MB" },
			new StepData() { m_value = 22, m_label = "CAM" },
			new StepData() { m_value = 23, m_label = "DTX" },
			new StepData() { m_value = 24, m_label = "DRX" },
			new StepData() { m_value = 25, m_label = "AVP" },
			new StepData() { m_value = 26, m_label = "RX" },
			new StepData() { m_value = 27, m_label = "DEC" },
			new StepData() { m_value = 28, m_label = "IV" },
			new StepData() { m_value = 29, m_label = "TR" },
			new StepData() { m_value = 30, m_label = "SDP" },
			new StepData() { m_value = 31, m_label = "VIF" },
			new StepData() { m_value = 32, m_label = "HIF" },
			new StepData() { m_value = 33, m_label = "ADO" },
			new StepData() { m_value = 34, m_label = "CPU" },
			new StepData() { m_value = 35, m_label = "OTR" },
			new StepData() { m_value = 36, m_label = "SY" },
			new StepData() { m_value = 37, m_label = "DY" },
			new StepData() { m_value = 38, m_label = "DVP" },
			new StepData() { m_value = 39, m_label = "TX" },
			new StepData() { m_value = 40, m_label = "NET" },
			new StepData() { m_value = 41, m_label = "OPT" },
			new StepData() { m_value = 42, m_label = "DCP1" },
			new StepData() { m_value = 43, m_label = "DCP2" },
			new StepData() { m_value = 44, m_label = "FRONT" },
			new StepData() { m_value = 45, m_label = "REAR" },
			new StepData() { m_value = 46, m_label = "ENC" },
			new StepData() { m_value = 47,  m_label = "Reflection" },
			new StepData() { m_value = 48,  m_label = "SDI Input" }
        };
        /// <summary>
        /// Same lookup as ByteToChuBoardNameConverter.Convert over this table: 9 gives "Power:", 0
        /// gives "ALL" and 49 gives "***(31)".
        /// </summary>
        public Object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
		{
			var setting = (byte)value;
            String ret = String.Empty;

            foreach(var d in m_steps)
			{
                if(d.m_value == setting)
                {
			        ret = d.m_label; 
					if(d.m_value != 0)
					{
						ret += ":";
					}
					break;
				}
            }
			if(String.IsNullOrEmpty(ret))
			{
				ret = String.Format("***({0})", setting.ToString("X2"));
			}
			return ret;
		}
		public Object ConvertBack(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
    //----------------------------------------------------------------------------------------
    // －－－－－－－－－－－－－－－－－－－　ByteToBpuBoardNameConverter　－－－－－－－－－－－－－－－－－－－
    /// <summary>
    /// 自動反射 BPUボード名称リソース
    /// </summary>
    //----------------------------------------------------------------------------------------
    [ValueConversion(typeof(Byte), typeof(String))]
    public class ByteToBpuBoardNameConverter : IValueConverter
    {
        /// <summary>
        /// Most of these labels contain a line break, so their text spans two lines in the bound
        /// element.
        /// </summary>
        public static StepData[] m_steps = new StepData[]
        {
            new StepData() { m_value = 0, m_label = "ALL" },
            new StepData() { m_value = 1, m_label = "Level(CAM)\n" },
			new StepData() { m_value = 2, m_label = "Level(CCU)\n" },
			new StepData() { m_value = 3, m_label = "Reflection\n(CAM)" },
			new StepData() { m_value = 4, m_label = "Reflection\n(CCU)" }
        };
        /// <summary>
        /// Same lookup again. Because the colon is appended after the whole label, 1 gives
        /// "Level(CAM)\n:" with the colon alone on the second line, while 3 gives
        /// "Reflection\n(CAM):". 5 gives "***(05)".
        /// </summary>
        public Object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
		{
			var setting = (byte)value;
            String ret = String.Empty;

            foreach(var d in m_steps)
			{
                if(d.m_value == setting)
                {
			        ret = d.m_label; 
					if(d.m_value != 0)
					{
						ret += ":";
					}
					break;
				}
            }
			if(String.IsNullOrEmpty(ret))
			{
				ret = String.Format("***({0})", setting.ToString("X2"));
			}
			return ret;
		}
		public Object ConvertBack(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
    //----------------------------------------------------------------------------------------
    // －－－－－－－－－－－－－－　DiagnosisStatusToStringConverter　－－－－－－－－－－－－－－
    //----------------------------------------------------------------------------------------
    [ValueConversion(typeof(DiagnosisStatus), typeof(String))]
    public class DiagnosisStatusToStringConverter : IValueConverter
    {
        //------------------------------------
        // 変換
        //------------------------------------
        public Object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            // value must be a boxed DiagnosisStatus for this cast to succeed.
            DiagnosisStatus status = (DiagnosisStatus)value;
            
			// Any status outside the four cases leaves this empty string, so the bound text shows
			// nothing.
			var ret = "";
            switch (status)
            {
				case DiagnosisStatus.DIAG_OK:
					ret = "OK";
					break;
				case DiagnosisStatus.DIAG_NG:
					ret = "NG";
					break;
				case DiagnosisStatus.DIAG_CARE:
					ret = "CARE";
					break;
				case DiagnosisStatus.DIAG_WARNING:
					ret = "WARN";
					break;
            }
            return ret;
        }
        //------------------------------------
        // 逆変換
        //------------------------------------
        public Object ConvertBack(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    //----------------------------------------------------------------------------------------
    // －－－－－－－－－－－－－－　DiagnosisStatusToBrushConverter　－－－－－－－－－－－－－－
    //----------------------------------------------------------------------------------------
    [ValueConversion(typeof(DiagnosisStatus), typeof(Brush))]
    public class DiagnosisStatusToBrushConverter : IValueConverter
    {
        //------------------------------------
        // 変換
        //------------------------------------
        public Object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            // Reads the value as an array wrapper and folds its entries into one color.
            CnaDiagnosisStatusArrayValue statuses = (CnaDiagnosisStatusArrayValue)value;

            // Neutral color for an invalid wrapper, an empty array, or an array with no NG,
            // WARNING or CARE entry.
            Brush ret = (Brush)System.Windows.Application.Current.FindResource("brushForeground");
            if(statuses.m_valid)
            {
                foreach(DiagnosisStatusValue status in statuses.m_value)
                {
                    // NG or WARNING gives red and ends the scan. CARE sets yellow but the scan
                    // continues, so a later NG still turns the result red. For example, [CARE, OK,
                    // NG] ends red, [OK, CARE] ends yellow, and all OK keeps the foreground brush.
                    if(status.m_status == DiagnosisStatus.DIAG_NG || status.m_status == DiagnosisStatus.DIAG_WARNING)
                    {
                        ret = Brushes.Red;
                        break;
                    }
                    else if(status.m_status == DiagnosisStatus.DIAG_CARE)
                    {
                        ret = Brushes.Yellow;
                    }
                }
            }
            return ret;
        }
        //------------------------------------
        // 逆変換
        //------------------------------------
        public Object ConvertBack(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
   
    //----------------------------------------------------------------------------------------
    // －－－－－－－－　DiagnosisCamNoForegroundMultiValueConverter　－－－－－－－－
    //----------------------------------------------------------------------------------------
    public class DiagnosisCamNoForegroundMultiValueConverter : IMultiValueConverter
    {
        //------------------------------------
        // 変換
        //------------------------------------
        public Object Convert(Object[] values, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            // Gray is the result when fewer than three values arrive, or when nothing is flagged
            // and isUse is false.
            Brush ret = Brushes.Gray;
            
            // Guards the indexing below. The three values are isUse and then two status arrays, in
            // that order.
            if(values.Count() >= 3)
            {
                bool isUse                      = (bool)values[0];
                CnaDiagnosisStatusArrayValue da = (CnaDiagnosisStatusArrayValue)values[1];
                CnaDiagnosisStatusArrayValue ua = (CnaDiagnosisStatusArrayValue)values[2];

                // Both arrays feed these shared flags, so a problem in either array colors the
                // number.
                bool isError = false;
                bool isCare  = false;
                if(da.m_valid)
                {
                    // This scan does not stop at the first NG. It only sets flags, and the
                    // priority is applied after both arrays are read.
                    foreach(var rsl in da.m_value)
                    {
                        switch(rsl.m_status)
                        {
                        case DiagnosisStatus.DIAG_NG:
                        case DiagnosisStatus.DIAG_WARNING:
                            isError = true;
                            break;
                        case DiagnosisStatus.DIAG_CARE:
                            isCare = true;
                            break;
                        }
                    }
                }
                // ua is skipped when invalid, like da, so an invalid array contributes no flags.
                if(ua.m_valid)
                {
                    foreach(var rsl in ua.m_value)
                    {
                        switch(rsl.m_status)
                        {
                        case DiagnosisStatus.DIAG_NG:
                        case DiagnosisStatus.DIAG_WARNING:
                            isError = true;
                            break;
                        case DiagnosisStatus.DIAG_CARE:
                            isCare = true;
                            break;
                        }
                    }
                }
                // Priority is applied here: any NG or WARNING gives red, otherwise any CARE gives
                // yellow, otherwise the foreground brush when isUse is set, otherwise gray.
                // Example: da invalid, ua [CARE] and isUse false gives yellow.
                if(isError)
                {
                    ret = Brushes.Red;
                }
                else if(isCare)
                {
                    ret = Brushes.Yellow;
                }
                else
                {
                    if(isUse)
                    {
                        // brushForeground is the same resource the single-array brush converter
                        // uses as its neutral color.
                        ret = (Brush)System.Windows.Application.Current.FindResource("brushForeground");
                    }
                }
            }
            return ret;
        }
        //------------------------------------
        // 逆変換
        //------------------------------------
        public Object[] ConvertBack(Object value, Type[] targetTypes, Object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
