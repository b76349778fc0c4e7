/*
 * Names a camera model from a CnaShortValue by looking up its second byte in a fixed table of
 * model labels. An invalid value gives an empty string, and a valid value whose byte is missing
 * from the table gives cUnknownModelName. Only that byte is used, so the other byte can hold
 * anything without changing the label. ConvertBack throws.
 */
#region Using Directives

using System;
using System.Text;
using System.Windows.Data;
using System.Globalization;
using Telririx.Common.CnaClassLibrary;

#endregion Using Directives

namespace Telririx.Common.MsuConverter
{
	/// <summary>
	/// This is the value converter for CnaShortValue type to be attached to controls in XAML markups.
	/// </summary>
	[ValueConversion(typeof(CnaShortValue), typeof(string))]
	public class CnaShortValueToExtModelNameConverter : IValueConverter
	{
		#region Internal Classes

        /// <summary>
        /// Keys run from 3 to 67 with 19 absent, so a model byte of 0, 1, 2, 19 or above 67 falls
        /// back to the unknown name. Keys are unique and the search stops at the first match.
        /// </summary>
        public static StepData[] m_steps =
		{
			new StepData {m_value = 3, m_label = "BVP-700/750"}, //RoleCamera700
			new StepData {m_value = 4, m_label = "BVP-500/550"}, //RoleCamera500
			new StepData {m_value = 5, m_label = "HDC-700/750"}, //HD_Camera700
			new StepData {m_value = 6, m_label = "BVP-900/950"},
			new StepData {m_value = 7, m_label = "HDW-700"},
			new StepData {m_value = 8, m_label = "BVP-570"},
			new StepData {m_value = 9, m_label = "HDC-900/950"},
			new StepData {m_value = 10, m_label = "HDW-F900"},
			new StepData {m_value = 11, m_label = "HDW-750"},
			new StepData {m_value = 12, m_label = "MSW-900P/9SN"},
			new StepData {m_value = 13, m_label = "BVP-E10"},
			new StepData {m_value = 14, m_label = "MSW-900"},
			new StepData {m_value = 15, m_label = "DXC-D50"},
			new StepData {m_value = 16, m_label = "PDW-510/530"},
			new StepData {m_value = 17, m_label = "MSW-970"},
			new StepData {m_value = 18, m_label = "DVW-970"},
			new StepData {m_value = 20, m_label = "HDC-X300"},     //18 is reserved for DVW-970.
			new StepData {m_value = 21, m_label = "DSR-400"},
			new StepData {m_value = 22, m_label = "HDC-1000/1500"},
			new StepData {m_value = 23, m_label = "HDC-PNV1"},
			new StepData {m_value = 24, m_label = "MSW-930P"},
			new StepData {m_value = 25, m_label = "PDW-F330"},
			new StepData {m_value = 26, m_label = "HDW-F900R"},
			new StepData {m_value = 27, m_label = "HDC-F950"},
			new StepData {m_value = 28, m_label = "HDW-790"},
			new StepData {m_value = 29, m_label = "F23"},
			new StepData {m_value = 30, m_label = "PDW-700"},
			new StepData {m_value = 31, m_label = "PDW-F355/F335"},
			new StepData {m_value = 32, m_label = "F35"},
			new StepData {m_value = 33, m_label = "HSC-300/HXC-100"},
			new StepData {m_value = 34, m_label = "PDW-539P"},
			new StepData {m_value = 35, m_label = "HDW-650"},
			new StepData {m_value = 36, m_label = "HDW-800P"},
			new StepData {m_value = 37, m_label = "SRW-9000"},
			new StepData {m_value = 38, m_label = "PMW-350"},
			new StepData {m_value = 39, m_label = "PMW-500"},
			new StepData {m_value = 40, m_label = "HDC-P1"},
			new StepData {m_value = 41, m_label = "PMW-320, PMW-EX330"},
			new StepData {m_value = 42, m_label = "PMW-F3"},
			new StepData {m_value = 43, m_label = "SRW-9000PL"},
			new StepData {m_value = 44, m_label = "HDFA-200"},
			new StepData {m_value = 45, m_label = "HXCU-D70"},
			new StepData {m_value = 46, m_label = "PMW-TD300"},
			new StepData {m_value = 47, m_label = "PDW-680"},
			new StepData {m_value = 48, m_label = "HDC2000"},
			new StepData {m_value = 49, m_label = "PMW-F5"},
			new StepData {m_value = 50, m_label = "PMW-F55"},
			new StepData {m_value = 51, m_label = "PMW-400/580"},
			new StepData {m_value = 52, m_label = "CA4000"},
			new StepData {m_value = 53, m_label = "HSC-300R"},
			new StepData {m_value = 54, m_label = "PDW-750/850"},
			new StepData {m_value = 55, m_label = "PXW-X500"},
			new StepData {m_value = 56, m_label = "PXW-X320/EX330R"},
			new StepData {m_value = 57, m_label = "HDC4300"},
			new StepData {m_value = 58, m_label = "HXC-FB75"},
			new StepData {m_value = 59, m_label = "PXW-X400"},
			new StepData {m_value = 60, m_label = "HDC4800"},
			new StepData {m_value = 61, m_label = "PXW-Z450"},
			new StepData {m_value = 62, m_label = "HXC-FB80"},
			new StepData {m_value = 63, m_label = "HDRC-4000"},
			new StepData {m_value = 64, m_label = "UHC-8300"},
			new StepData {m_value = 65, m_label = "HDC3000"},
			new StepData {m_value = 66, m_label = "MPC-3610"},
			new StepData {m_value = 67, m_label = "PXW-Z750"},
		};
		#endregion Internal Classes

		#region Private Members
		/// <summary>
		/// Public, so other code can refer to the fallback text returned for a valid value of
		/// unknown model.
		/// </summary>
		public const string cUnknownModelName = "Sony Camera";
		#endregion Private Members

		#region Public Members

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// A value of any other type throws an InvalidCastException here.
			CnaShortValue v = (CnaShortValue)value;
			string s = "";
			// The table is only searched for valid values; invalid ones return the empty string
			// unchanged.
			if (v.m_valid)
			{
				// On a little-endian machine the bytes come low byte first, so index 1 is the high
				// byte. A value of 0x1405 gives bytes 0x05 and 0x14, and 0x14 is 20, which matches
				// the entry keyed 20.
				byte[] nExtendedModelBytes = BitConverter.GetBytes(v.m_value);
				foreach (StepData d in m_steps)
				{
					// The low byte at index 0 is ignored, so 0x1400 and 0x14FF map to the same
					// label.
					if (d.m_value == nExtendedModelBytes[1])
					{
						s = d.m_label;
						break;
					}
				}
				// All labels are non-empty, so an empty string here means no entry matched.
				if (string.IsNullOrEmpty(s))
					s = cUnknownModelName;
			}
			return s;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}

		#endregion Public Members
	}
}
