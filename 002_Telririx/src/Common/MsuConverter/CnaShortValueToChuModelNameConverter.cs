/*
 * Turns a CnaShortValue into a model-name string for a WPF binding, using the same lookup as the
 * neighbouring converter but with its own table and fallback text. Convert scans m_steps for the
 * first StepDataW whose m_value equals the input number and returns that label. A valid number
 * without an entry yields cUnknownModelName, and a value marked invalid yields an empty string.
 * The table is static and public, so all instances and any outside reader share it. ConvertBack
 * throws, so bindings that use this converter have to be one-way.
 */
using System;
using System.Windows.Data;
using System.Globalization;

using Telririx.Common.CnaClassLibrary;

namespace Telririx.Common.MsuConverter
{
    /// <summary>
    /// The attribute only declares the source and target types for tools and designers. It does not
    /// check the type actually passed to Convert.
    /// </summary>
    [ValueConversion(typeof(CnaShortValue), typeof(string))]
    public class CnaShortValueToChuModelNameConverter : System.Windows.Data.IValueConverter
    {
        /// <summary>
        /// This text is returned only for a valid number that matches no table entry, never for an
        /// invalid one.
        /// </summary>
        public const string cUnknownModelName = "Sony Camera";
        /// <summary>
        /// Codes run in three ascending blocks, 8192 to 8254, 12288 to 12341 and 16376 to 16383,
        /// with 12308 absent. Code 8192 also appears in the other converter's table with the same
        /// label. The field is neither readonly nor copied per instance, so replacing or editing it
        /// changes the output of every instance.
        /// </summary>
        public static StepDataW[] m_steps = { new StepDataW { m_value=8192, m_label="BVP-700" }, new StepDataW { m_value=8193, m_label="BVP-750" }, new StepDataW { m_value= 8194, m_label= "BVP-500" }, new StepDataW { m_value= 8195, m_label= "BVP-550" },
			new StepDataW { m_value= 8196, m_label= "HDC-700" }, new StepDataW { m_value= 8197, m_label= "HDC-750" }, new StepDataW { m_value= 8198, m_label= "BVP-900" }, new StepDataW { m_value= 8199, m_label= "BVP-950" },
			new StepDataW { m_value= 8200, m_label= "BVP-570" }, new StepDataW { m_value= 8201, m_label= "BVP-500U" }, new StepDataW { m_value= 8202, m_label= "BVP-9500" }, new StepDataW { m_value= 8203, m_label= "HDC-900" },
			new StepDataW { m_value= 8204, m_label= "HDC-950" }, new StepDataW { m_value= 8205, m_label= "BVP-E10" }, new StepDataW { m_value= 8206, m_label= "HDC-930" }, new StepDataW { m_value= 8207, m_label= "HDC-910" },
			new StepDataW { m_value= 8208, m_label= "DXC-D50" }, new StepDataW { m_value= 8209, m_label= "HDC-F950" }, new StepDataW { m_value= 8210, m_label= "HDC-X300" }, new StepDataW { m_value= 8211, m_label= "GENESIS" },
			new StepDataW { m_value= 8212, m_label= "BVP-E30" }, new StepDataW { m_value= 8213, m_label= "BVP-E300" }, new StepDataW { m_value= 8214, m_label= "HDC1000" }, new StepDataW { m_value= 8215, m_label= "HDC1500" },
			new StepDataW { m_value= 8216, m_label= "HDC1100" }, new StepDataW { m_value= 8217, m_label= "HDC1550" }, new StepDataW { m_value= 8218, m_label= "HDC1600" }, new StepDataW { m_value= 8219, m_label= "HDC1650" },
			new StepDataW { m_value= 8220, m_label= "HDC-X310" }, new StepDataW { m_value= 8221, m_label= "HDC3300" }, new StepDataW { m_value= 8222, m_label= "HDC1580" }, new StepDataW { m_value= 8223, m_label= "F23" },
			new StepDataW { m_value= 8224, m_label= "DXC-D55" }, new StepDataW { m_value= 8225, m_label= "HDC1400" }, new StepDataW { m_value= 8226, m_label= "F35" }, new StepDataW { m_value= 8227, m_label= "HDC1450" },
			new StepDataW { m_value= 8228, m_label= "HSC-300" }, new StepDataW { m_value= 8229, m_label= "HXC-100" }, new StepDataW { m_value= 8230, m_label= "HDC1000R" }, new StepDataW { m_value= 8231, m_label= "HDC1400R" },
			new StepDataW { m_value= 8232, m_label= "HDC1450R" }, new StepDataW { m_value= 8233, m_label= "HDC1500R" }, new StepDataW { m_value= 8234, m_label= "HDC1550R" }, new StepDataW { m_value= 8235, m_label= "HDC1100R" },
			new StepDataW { m_value= 8236, m_label= "HDC1600R" }, new StepDataW { m_value= 8237, m_label= "HDC3300R" }, new StepDataW { m_value= 8238, m_label= "HDC1580R" }, new StepDataW { m_value= 8239, m_label= "HDC-P1" },
			new StepDataW { m_value= 8240, m_label= "HDFA-200" }, new StepDataW { m_value= 8241, m_label= "HSC-E80" }, new StepDataW { m_value= 8242, m_label= "HXC-D70" }, new StepDataW { m_value= 8243, m_label= "HDC2000" },
			new StepDataW { m_value= 8244, m_label= "HDC2100" }, new StepDataW { m_value= 8245, m_label= "HDC2400" }, new StepDataW { m_value= 8246, m_label= "HDC2450" }, new StepDataW { m_value= 8247, m_label= "HDC2500" },
			new StepDataW { m_value= 8248, m_label= "HDC2600" }, new StepDataW { m_value= 8249, m_label= "HDC2580" }, new StepDataW { m_value= 8250, m_label= "HDC1800" }, new StepDataW { m_value= 8251, m_label= "HKC2400" },
			new StepDataW { m_value= 8252, m_label= "HDC1700" }, new StepDataW { m_value= 8253, m_label= "HDC2550" }, new StepDataW { m_value= 8254, m_label= "F65" }, new StepDataW { m_value=12288, m_label="DVW-700" },
			new StepDataW { m_value=12289, m_label= "DVW-700WS" }, new StepDataW { m_value=12290, m_label= "DNW-7" }, new StepDataW { m_value=12291, m_label= "DVW-90" }, new StepDataW { m_value=12292, m_label= "DVW-90WS" },
			new StepDataW { m_value=12293, m_label= "DVW-9WS" }, new StepDataW { m_value=12294, m_label= "HDW-700" }, new StepDataW { m_value=12295, m_label= "DVW-709WS" }, new StepDataW { m_value=12296, m_label= "DVW-790WS" },
			new StepDataW { m_value=12297, m_label= "DVW-707" }, new StepDataW { m_value=12298, m_label="DVW-790" }, new StepDataW { m_value= 12299, m_label= "HDW-F900" }, new StepDataW { m_value= 12300, m_label= "HDW-750" },
			new StepDataW { m_value= 12301, m_label= "MSW-900" }, new StepDataW { m_value= 12302, m_label= "HDW-730" }, new StepDataW { m_value= 12303, m_label= "HDW-750P" }, new StepDataW { m_value= 12304, m_label= "PDW-510" },
			new StepDataW { m_value= 12305, m_label= "PDW-530" }, new StepDataW { m_value= 12306, m_label= "MSW-970" }, new StepDataW { m_value= 12307, m_label= "DVW-970" }, new StepDataW { m_value= 12309, m_label= "DSR-400" },
			new StepDataW { m_value= 12310, m_label= "PDW-F330" }, new StepDataW { m_value= 12311, m_label= "MSW-930P" }, new StepDataW { m_value= 12312, m_label= "DSR-450WS" }, new StepDataW { m_value= 12313, m_label= "DSR-600" },
			new StepDataW { m_value= 12314, m_label= "DSR-650WS" }, new StepDataW { m_value= 12315, m_label= "HDW-730S" }, new StepDataW { m_value= 12316, m_label= "PDW-F350" }, new StepDataW { m_value= 12317, m_label= "HDW-F900R" },
			new StepDataW { m_value= 12318, m_label= "HDW-790" }, new StepDataW { m_value= 12319, m_label= "OEM Camcorder" }, new StepDataW { m_value= 12320, m_label= "PDW-700" }, new StepDataW { m_value= 12321, m_label= "PDW-740" },
			new StepDataW { m_value= 12322, m_label= "PDW-F355" }, new StepDataW { m_value= 12323, m_label= "PDW-F335" }, new StepDataW { m_value= 12324, m_label= "PDW-F750" }, new StepDataW { m_value= 12325, m_label= "PMW-EX3" },
			new StepDataW { m_value= 12326, m_label= "PDW-539P" }, new StepDataW { m_value= 12327, m_label= "HDW-650" }, new StepDataW { m_value= 12328, m_label= "HDW-800P" }, new StepDataW { m_value= 12329, m_label= "SRW-9000" },
			new StepDataW { m_value= 12330, m_label="PMW-350" }, new StepDataW { m_value= 12331, m_label= "PMW-500" }, new StepDataW { m_value= 12332, m_label= "HDW-680" }, new StepDataW { m_value= 12333, m_label= "PMW-320" },
			new StepDataW { m_value= 12334, m_label="PMW-EX330" }, new StepDataW { m_value= 12335, m_label= "PMW-F3" }, new StepDataW { m_value= 12336, m_label= "SRW-9000PL" }, new StepDataW { m_value= 12337, m_label= "PMW-TD300" },
			new StepDataW { m_value=12338, m_label= "PDW-680" }, new StepDataW { m_value=12339, m_label= "PMW-EX350" }, new StepDataW { m_value=12340, m_label= "PMW-F5" }, new StepDataW { m_value=12341, m_label= "PMW-F55" },
			new StepDataW { m_value=16376, m_label="Old Camcorder" }, new StepDataW { m_value=16377, m_label="BVP-9000" }, new StepDataW { m_value=16378, m_label="BVP-270" }, new StepDataW { m_value=16379, m_label="BVP-370" },
			new StepDataW { m_value=16380, m_label= "BVP-375" }, new StepDataW { m_value=16381, m_label="BVP-7" }, new StepDataW { m_value=16382, m_label="BVP-70" }, new StepDataW { m_value=16383, m_label="BVP-90" },
        };

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Null or a boxed value of another type throws here or at the m_valid read, so the
            // binding must supply a CnaShortValue. targetType, parameter and culture are ignored.
            CnaShortValue value1 = (CnaShortValue)value;
            // The empty string serves both as the "not found" marker tested after the loop and as
            // the result for invalid input.
            string modelName = "";

            // When m_valid is false the number is ignored entirely, so even a value that has a
            // table entry produces the empty string.
            if (value1.m_valid)
            {
                // The search is a linear pass over the array. Because the values are unique, the
                // order does not change the result, though a duplicate would resolve to its
                // earliest entry.
                foreach (StepDataW step in m_steps)
                {
                    // As an example, a valid 12290 matches the third entry of the 12288 block and
                    // breaks with its label. A valid 12308 falls between 12307 and 12309, matches
                    // nothing and leaves modelName empty.
                    if (step.m_value == value1.m_value)
                    {
                        modelName = step.m_label;
                        break;
                    }
                }

                // This check relies on modelName still being the empty string after a miss. Since
                // no entry has an empty label, only a miss reaches the fallback.
                if (string.IsNullOrEmpty(modelName))
                {
                    modelName = cUnknownModelName;
                }
            }

            // The result is always a string and never null: a label, the fallback, or the empty
            // string.
            return modelName;
        }

        /// <summary>
        /// An edit to the bound target cannot flow back into a CnaShortValue. A two-way binding
        /// would raise NotImplementedException on its first write-back.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotImplementedException();
        }
    }
}
