/*
 * Formats a shutter byte for display, either as a shutter-speed fraction or, in detailed mode, as
 * a shutter angle name chosen by broadcast format. The byte is an index into ss_freq and into each
 * angle table, which share the same 18 positions. The format's integer value indexes
 * ss_angle_info_table to pick which angle table applies. Formats without an angle table fall back
 * to the fraction list, and out-of-range bytes fall back to placeholder strings. Conversion works
 * in one direction only.
 */
using System;
using System.Linq;
using System.Windows.Data;
using System.Globalization;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Common.MsuConverter
{
	/// <summary>
	/// Per-format entry: whether angle names may be shown and, if so, the name table; disabled
	/// entries leave name null.
	/// </summary>
	public class SS_AngleNameInformation
	{
		public bool     angle_disp_enb;
		public string[] name;

		public SS_AngleNameInformation()
		{

		}
	};

	public class ShutterMultiValueConverter : IMultiValueConverter 
	{
		public static String       seg_non_data         = "------";
		public static String       ss_angle_unknown_name       = "****";



		// Shutter Speed Angle name
		public static string[] ss_angle_1080_60I = {"360", "216", "173", "86", "43", "22", "11", "7", "5", "4", "2", "----", "----", "----", "----", "----", "225", "180"};
		/// <summary>
		/// Each angle table has 18 entries aligned with ss_freq positions; "----" marks positions
		/// with no angle in that format.
		/// </summary>
		public static string[] ss_angle_1080_50I = {"300", "180", "144", "72", "36", "18", "9", "6", "5", "4", "2", "----", "----", "----", "----", "360", "188", "150"};
		public static string[] ss_angle_1080_30P = {"180", "108", "86", "43", "22", "11", "5", "4", "3", "2", "1", "338", "327", "270", "225", "216", "113", "90"};
		public static string[] ss_angle_1080_25P = {"150", "90", "72", "36", "18", "9", "5", "3", "2", "2", "1", "281", "270", "225", "188", "180", "94", "75"};
		public static string[] ss_angle_1080_24P = {"144", "86", "69", "35", "17", "9", "4", "3", "2", "2", "1", "270", "262", "216", "180", "173", "90", "72"};
		public static string[] ss_angle_1080_50P = {"300", "180", "144", "72", "36", "18", "9", "6", "5", "4", "2", "----", "----", "----", "----", "360", "188", "150"};
		
		/// <summary>
		/// Indexed by the format's integer value, with 22 entries; slots 0, 15 and 16 disable angle
		/// display, so those formats always show the fraction.
		/// </summary>
		public static SS_AngleNameInformation[] ss_angle_info_table =
		{
	    	new SS_AngleNameInformation() { angle_disp_enb =  false, name = null, },
	    	new SS_AngleNameInformation() { angle_disp_enb =   true, name = ss_angle_1080_60I, },
	    	new SS_AngleNameInformation() { angle_disp_enb =   true, name = ss_angle_1080_50I, },
	    	new SS_AngleNameInformation() { angle_disp_enb =   true, name = ss_angle_1080_60I, },
	    	new SS_AngleNameInformation() { angle_disp_enb =   true, name = ss_angle_1080_60I, },
	    	new SS_AngleNameInformation() { angle_disp_enb =   true, name = ss_angle_1080_60I, },
	    	new SS_AngleNameInformation() { angle_disp_enb =   true, name = ss_angle_1080_50I, },
	    	new SS_AngleNameInformation() { angle_disp_enb =   true, name = ss_angle_1080_30P, },
	    	new SS_AngleNameInformation() { angle_disp_enb =   true, name = ss_angle_1080_30P, },
	    	new SS_AngleNameInformation() { angle_disp_enb =   true, name = ss_angle_1080_25P, },
	    	new SS_AngleNameInformation() { angle_disp_enb =   true, name = ss_angle_1080_24P, },
	    	new SS_AngleNameInformation() { angle_disp_enb =   true, name = ss_angle_1080_24P, },
	    	new SS_AngleNameInformation() { angle_disp_enb =   true, name = ss_angle_1080_60I, },
	    	new SS_AngleNameInformation() { angle_disp_enb =   true, name = ss_angle_1080_60I, },
	    	new SS_AngleNameInformation() { angle_disp_enb =   true, name = ss_angle_1080_50P, },
	    	new SS_AngleNameInformation() { angle_disp_enb =  false, name = null, },
	    	new SS_AngleNameInformation() { angle_disp_enb =  false, name = null, },
	    	new SS_AngleNameInformation() { angle_disp_enb =   true, name = ss_angle_1080_60I, },
	    	new SS_AngleNameInformation() { angle_disp_enb =   true, name = ss_angle_1080_50I, },
	    	new SS_AngleNameInformation() { angle_disp_enb =   true, name = ss_angle_1080_30P, },
	    	new SS_AngleNameInformation() { angle_disp_enb =   true, name = ss_angle_1080_24P, },
	    	new SS_AngleNameInformation() { angle_disp_enb =   true, name = ss_angle_1080_25P, },
		};

		/// <summary>
		/// 18 fraction labels; a byte value of 18 or above shows seg_non_data instead.
		/// </summary>
		public static string[] ss_freq =
		{
				"1/60", "1/100", "1/125", "1/250", "1/500", "1/1000", "1/2000", "1/3000", "1/4000",
				"1/5000",  "1/10K",  "1/32",  "1/33",  "1/40",  "1/48",  "1/50",  "1/96",  "1/120",
		};
	
		public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			CnaByteValue sval = (CnaByteValue)values[0];
			bool detail = (bool)values[1];

			// A non-null converter parameter fixes the format and takes priority; the third bound
			// value is read only when no parameter is given.
			CHU_BloadCastFormatType format = CHU_BloadCastFormatType.BCF_UNKNOWN;
			if (parameter != null)
			{
				format =  (CHU_BloadCastFormatType)parameter;
			}
			else
			{
				format =  (CHU_BloadCastFormatType)values[2];
			}
			string ss = "";
			if (sval.m_valid)
			{
				// Falls back to the fraction when detail is off, or the format is negative, past
				// the table end or has angles disabled; this ordering also keeps a null name table
				// from being read. For example, byte 1 with format 2 gives "1/100" without detail
				// and "180" with detail.
				if ((detail == false) ||
					((int)format < 0) ||
					(ss_angle_info_table.Count() <= (int)format) ||
					(ss_angle_info_table[(int)format].angle_disp_enb == false)
					)
				{
					if(sval.m_value>=ss_freq.Count())
					{
						ss = seg_non_data;
					}
					else
					{
						ss = ss_freq[(int)sval.m_value];
					}
				}
				else if (ss_angle_info_table[(int)format].name.Count() <= (int)sval.m_value)
				{
					ss = ss_angle_unknown_name;
				}
				else
				{
					ss = ss_angle_info_table[(int)format].name[(int)sval.m_value];
				}
			}

			return ss;
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
		{
			// Any conversion back throws, so bindings that use this converter must not write
			// values back.
			throw new NotSupportedException();
		}
	}

} // namespace Telririx.Common.MsuConverter
