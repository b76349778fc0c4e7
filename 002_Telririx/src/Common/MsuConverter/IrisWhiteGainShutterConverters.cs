/*
 * WPF value converters that turn camera control values into display strings and parse edited
 * strings back. Each Convert returns an empty string when the incoming value is flagged invalid.
 * Each ConvertBack starts from an invalid zero result and marks it valid only after a successful
 * match or parse. The iris converter uses the IrisData lookup tables, the gain converter uses a
 * linear dB scale, and the slow shutter converter uses its own step table.
 */
using System;
using System.Linq;
using Telririx.Common.CnaClassLibrary;
using System.Windows.Data;
using System.Globalization;
using System.Windows.Controls;


namespace Telririx.Common.MsuConverter
{
	[ValueConversion(typeof(CnaShortValue), typeof(string))]
	public class ShortToIrisFPaintDataConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			CnaShortValue sval = (CnaShortValue)value;
			string strF = "";
			if (sval.m_valid == true)
			{
				// Negative values show the first F-number string rather than indexing the table
				// with a negative slot.
				if (sval.m_value < 0)
				{
					strF = IrisData.fno_str[0];
				}
				else
				{
					// Each table slot covers 32 raw steps; for example 100 / 32 gives slot 3, so
					// 96 through 127 all display the same F-number.
					int index = sval.m_value / 32;
					IrisData.FNumbers no = IrisData.fno_conv_table[index];
					strF = IrisData.fno_str[(int)no];
				}
			}

			return strF;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			string strF = (string)value;
			CnaShortValue ret = new CnaShortValue();
			ret.m_valid = false;
			ret.m_value = 0;

			try
			{
				int f_no = -1;
				// The first two strings are matched as case-insensitive text only; from index 2
				// on, entries are compared as parsed floats, so a number written differently from
				// the table text still matches.
				if (string.Compare(strF, IrisData.fno_str[0], true) == 0)
				{
					f_no = 0;
				}
				else if (string.Compare(strF, IrisData.fno_str[1], true) == 0)
				{
					f_no = 1;
				}
				else
				{
					// A parse failure here, or in any table entry reached by the loop, jumps to
					// the catch and leaves the result invalid.
					float F = float.Parse(strF);
					for (int n = 2; n < IrisData.fno_str.Count(); n++)
					{
						if (F == float.Parse(IrisData.fno_str[n]))
						{
							f_no = n;
							break;
						}
					}
				}

				if (f_no >= 0)
				{
					// The first table slot holding that F-number wins and its start step, slot
					// times 32, is returned, so a value displayed from raw 100 comes back as 96.
					int no = Array.IndexOf(IrisData.fno_conv_table, (IrisData.FNumbers)f_no);
					if (no >= 0)
					{
						ret.m_value = (short)(no * 32);
						ret.m_valid = true;
					}
				}
			}
			catch
			{
			}

			return ret;
		}
	}


	[ValueConversion(typeof(CnaShortValue), typeof(string))]
	public class ShortToMasterWhiteGainPaintDataConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			CnaShortValue sval = (CnaShortValue)value;

			string max_gain = "";
			if (sval.m_valid == true)
			{
				// Full scale of 32768 steps maps to 48 dB; for example 16384 gives 24.0dB and
				// -32768 gives -48.0dB.
				max_gain = ((float)(sval.m_value * 48.0 / 32768.0)).ToString("F1");
				// Small negative values such as -1 (about -0.0015 dB) can format as negative zero;
				// this shows them as plain 0.0.
				if (max_gain == "-0.0")
				{
					max_gain = "0.0";
				}
				max_gain = max_gain + "dB";
			}
			return max_gain;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			string strVal = (string)value;
			CnaShortValue ret = new CnaShortValue();
			ret.m_valid = false;
			ret.m_value = 0;

			try
			{
				float gain = 0;
				// The dB suffix is optional and matched without regard to case.
				if (strVal.EndsWith("dB", StringComparison.CurrentCultureIgnoreCase) == true)
				{
					gain = float.Parse(strVal.Substring(0, strVal.Length - 2));
				}
				else
				{
					gain = float.Parse(strVal);
				}
				// Text outside ±48 dB, or text that fails to parse, leaves the result invalid with
				// value 0.
				if (-48f <= gain && gain <= 48f)
				{
					// Scales back to steps with truncation toward zero; 24 gives 16384, and 48
					// gives 32768, which Min clamps to 32767, while -48 gives -32768, which
					// already fits.
					ret.m_value = (short)Math.Min(gain * 32768f / 48.0, short.MaxValue);
					ret.m_valid = true;
				}
			}
			catch
			{
			}

			return ret;
		}
	}

	[ValueConversion(typeof(CnaByteValue), typeof(string))]
	public class CnaByteValueToSlowShutterConverter : IValueConverter
	{
		/// <summary>
		/// Maps raw byte values 0 to 31 to slow shutter labels; both directions search this table,
		/// so values and labels must each stay unique.
		/// </summary>
		public static StepData[] m_steps = {new StepData(){m_value=0, m_label="1F"},
											 new StepData(){m_value=1, m_label="2F"},
											 new StepData(){m_value=2, m_label="3F"},
											 new StepData(){m_value=3, m_label="4F"},
											 new StepData(){m_value=4, m_label="5F"},
											 new StepData(){m_value=5, m_label="6F"},
											 new StepData(){m_value=6, m_label="7F"},
											 new StepData(){m_value=7, m_label="8F"},
											 new StepData(){m_value=8, m_label="11F"},
											 new StepData(){m_value=9, m_label="12F"},
											 new StepData(){m_value=10, m_label="15F"},
											 new StepData(){m_value=11, m_label="16F"},
											 new StepData(){m_value=12, m_label="22F"},
											 new StepData(){m_value=13, m_label="24F"},
											 new StepData(){m_value=14, m_label="25F"},
											 new StepData(){m_value=15, m_label="30F"},
											 new StepData(){m_value=16, m_label="32F"},
											 new StepData(){m_value=17, m_label="45F"},
											 new StepData(){m_value=18, m_label="48F"},
											 new StepData(){m_value=19, m_label="50F"},
											 new StepData(){m_value=20, m_label="60F"},
											 new StepData(){m_value=21, m_label="64F"},
											 new StepData(){m_value=22, m_label="90F"},
											 new StepData(){m_value=23, m_label="96F"},
											 new StepData(){m_value=24, m_label="100F"},
											 new StepData(){m_value=25, m_label="120F"},
											 new StepData(){m_value=26, m_label="128F"},
											 new StepData(){m_value=27, m_label="180F"},
											 new StepData(){m_value=28, m_label="192F"},
											 new StepData(){m_value=29, m_label="200F"},
											 new StepData(){m_value=30, m_label="240F"},
											 new StepData(){m_value=31, m_label="256F"}
	};

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			CnaByteValue cnaByte = (CnaByteValue)value;

			string strSlowShutter = "";

			if (cnaByte.m_valid)
			{
				foreach (StepData element in m_steps)
				{
					if (element.m_value == cnaByte.m_value)
					{
						strSlowShutter = element.m_label;
						break;
					}
				}
				// A valid value with no table entry shows the shared out-of-range marker rather
				// than an empty string.
				if (String.IsNullOrEmpty(strSlowShutter))
				{
					strSlowShutter = ConverterUtil.step_out_of_range;
				}
			}

			return strSlowShutter;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			string strSlowShutter = (string)value;
			CnaByteValue ret = new CnaByteValue();
			ret.m_valid = false;
			ret.m_value = 0;

			foreach (StepData element in m_steps)
			{
				// Case-insensitive label match; unknown text returns an invalid result with value
				// 0.
				if (string.Compare(strSlowShutter, element.m_label, true) == 0)
				{
					ret.m_value = element.m_value;
					ret.m_valid = true;
					break;
				}
			}
			return ret;
		}

	}

}
