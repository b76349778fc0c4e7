/*
 * Turns a 16-bit model ID carried in a CnaUShortValue into display text for a WPF binding, by
 * scanning the static table m_steps for an entry whose m_value equals the ID. A valid ID found in
 * the table yields that entry's label. A valid ID not in the table yields the cUnknownModelName
 * constant, and an invalid value yields an empty string. All instances read the same static table
 * and keep no other state, so calls can come in any order. Only the forward direction is
 * supported, because ConvertBack always throws.
 */
using System;
using System.Windows.Data;

using Telririx.Common.CnaClassLibrary;

namespace Telririx.Common.MsuConverter
{
    /// <summary>
    /// Converts model IDs to Model names
    /// </summary>
    [ValueConversion(typeof(CnaUShortValue), typeof(string))]
    public class CnaUShortValueToChuModelNameConverter : IValueConverter
    {
        /// <summary>
        /// Lookup table pairing each model ID with its label, read by Convert from first to last
        /// entry. IDs sit in separate runs (0x2000 to 0x2057, 0x3000 to 0x304A, 0x3FF8 to 0x3FFF,
        /// plus 0xD103), and an ID left out of a run, such as 0x3014, gets the fallback label like
        /// any other unlisted ID. The scan stops at the first match, so a duplicate m_value would
        /// never show its later label. Ascending order is not needed for correctness. Every label
        /// here is non-empty, which the empty-string check in Convert depends on. The array is
        /// public and static, so every instance, and any code that changes an entry, shares one
        /// copy.
        /// </summary>
        public static StepDataUW[] m_steps = {
            new StepDataUW{m_value=0x2000, m_label="BVP-700"},
            new StepDataUW{m_value=0x2001, m_label="BVP-750"},
            new StepDataUW{m_value=0x2002, m_label="BVP-500"},
            new StepDataUW{m_value=0x2003, m_label="BVP-550"},
            new StepDataUW{m_value=0x2004, m_label="HDC-700"},
            new StepDataUW{m_value=0x2005, m_label="HDC-750"},
            new StepDataUW{m_value=0x2006, m_label="BVP-900"},
            new StepDataUW{m_value=0x2007, m_label="BVP-950"},
            new StepDataUW{m_value=0x2008, m_label="BVP-570"},
            new StepDataUW{m_value=0x2009, m_label="BVP-500U"},
            new StepDataUW{m_value=0x200A, m_label="BVP-9500"},
            new StepDataUW{m_value=0x200B, m_label="HDC-900"},
            new StepDataUW{m_value=0x200C, m_label="HDC-950"},
            new StepDataUW{m_value=0x200D, m_label="BVP-E10"},
            new StepDataUW{m_value=0x200E, m_label="HDC-930"},
            new StepDataUW{m_value=0x200F, m_label="HDC-910"},
            new StepDataUW{m_value=0x2010, m_label="DXC-D50"},
            new StepDataUW{m_value=0x2011, m_label="HDC-F950"},
            new StepDataUW{m_value=0x2012, m_label="HDC-X300"},
            new StepDataUW{m_value=0x2013, m_label="GENESIS"},
            new StepDataUW{m_value=0x2014, m_label="BVP-E30"},
            new StepDataUW{m_value=0x2015, m_label="BVP-E300"},
            new StepDataUW{m_value=0x2016, m_label="HDC1000"},
            new StepDataUW{m_value=0x2017, m_label="HDC1500"},
            new StepDataUW{m_value=0x2018, m_label="HDC1100"},
            new StepDataUW{m_value=0x2019, m_label="HDC1550"},
            new StepDataUW{m_value=0x201A, m_label="HDC1600"},
            new StepDataUW{m_value=0x201B, m_label="HDC1650"},
            new StepDataUW{m_value=0x201C, m_label="HDC-X310"},
            new StepDataUW{m_value=0x201D, m_label="HDC3300"},
            new StepDataUW{m_value=0x201E, m_label="HDC1580"},
            new StepDataUW{m_value=0x201F, m_label="F23"},
            new StepDataUW{m_value=0x2020, m_label="DXC-D55"},
            new StepDataUW{m_value=0x2021, m_label="HDC1400"},
            new StepDataUW{m_value=0x2022, m_label="F35"},
            new StepDataUW{m_value=0x2023, m_label="HDC1450"},
            new StepDataUW{m_value=0x2024, m_label="HSC-300"},
            new StepDataUW{m_value=0x2025, m_label="HXC-100"},
            new StepDataUW{m_value=0x2026, m_label="HDC1000R"},
            new StepDataUW{m_value=0x2027, m_label="HDC1400R"},
            new StepDataUW{m_value=0x2028, m_label="HDC1450R"},
            new StepDataUW{m_value=0x2029, m_label="HDC1500R"},
            new StepDataUW{m_value=0x202A, m_label="HDC1550R"},
            new StepDataUW{m_value=0x202B, m_label="HDC1100R"},
            new StepDataUW{m_value=0x202C, m_label="HDC1600R"},
            new StepDataUW{m_value=0x202D, m_label="HDC3300R"},
            new StepDataUW{m_value=0x202E, m_label="HDC1580R"},
            new StepDataUW{m_value=0x202F, m_label="HDC-P1"},
            new StepDataUW{m_value=0x2030, m_label="HDFA-200"},
            new StepDataUW{m_value=0x2031, m_label="HSC-E80"},
            new StepDataUW{m_value=0x2032, m_label="HXC-D70"},
            new StepDataUW{m_value=0x2033, m_label="HDC2000"},
            new StepDataUW{m_value=0x2034, m_label="HDC2100"},
            new StepDataUW{m_value=0x2035, m_label="HDC2400"},
            new StepDataUW{m_value=0x2036, m_label="HDC2450"},
            new StepDataUW{m_value=0x2037, m_label="HDC2500"},
            new StepDataUW{m_value=0x2038, m_label="HDC2600"},
            new StepDataUW{m_value=0x2039, m_label="HDC2580"},
            new StepDataUW{m_value=0x203A, m_label="HDC1800"},
            new StepDataUW{m_value=0x203B, m_label="HKC2400"},
            new StepDataUW{m_value=0x203C, m_label="HDC1700"},
            new StepDataUW{m_value=0x203D, m_label="HDC2550"},
            new StepDataUW{m_value=0x203E, m_label="F65"},
            new StepDataUW{m_value=0x203F, m_label="HDC2570"},
            new StepDataUW{m_value=0x2040, m_label="HSC300R"},
            new StepDataUW{m_value=0x2041, m_label="HSC300RF"},
            new StepDataUW{m_value=0x2042, m_label="HSC100R"},
            new StepDataUW{m_value=0x2043, m_label="HSC100RF"},
            new StepDataUW{m_value=0x2044, m_label="HSC-E80R"},
            new StepDataUW{m_value=0x2045, m_label="HSC-E85RF"},
            new StepDataUW{m_value=0x2046, m_label="HDC4300"},
            new StepDataUW{m_value=0x2047, m_label="HXC-P70"},
            new StepDataUW{m_value=0x2048, m_label="HXC-FB70"},
            new StepDataUW{m_value=0x2049, m_label="HDC4800"},
            new StepDataUW{m_value=0x204A, m_label="HXC-FB75"},
            new StepDataUW{m_value=0x204B, m_label="HXC-E75"},
            new StepDataUW{m_value=0x204C, m_label="HDC-P43"},
            new StepDataUW{m_value=0x204D, m_label="HXC-FB80"},
            new StepDataUW{m_value=0x204E, m_label="UHC-8300"},
            new StepDataUW{m_value=0x204F, m_label="HDC3100"},
            new StepDataUW{m_value=0x2050, m_label="HDC3170"},
            new StepDataUW{m_value=0x2051, m_label="HDC3500"},
            new StepDataUW{m_value=0x2052, m_label="HDC-P50"},
            new StepDataUW{m_value=0x2053, m_label="HDC5500"},
            new StepDataUW{m_value=0x2054, m_label="HDC5000"},
            new StepDataUW{m_value=0x2055, m_label="HDC-P31"},
            new StepDataUW{m_value=0x2056, m_label="HDC-F5500"},
            new StepDataUW{m_value=0x2057, m_label="HDC3200"},

            new StepDataUW{m_value=0x3000, m_label="DVW-700"},
            new StepDataUW{m_value=0x3001, m_label="DVW-700WS"},
            new StepDataUW{m_value=0x3002, m_label="DNW-7"},
            new StepDataUW{m_value=0x3003, m_label="DVW-90"},
            new StepDataUW{m_value=0x3004, m_label="DVW-90WS"},
            new StepDataUW{m_value=0x3005, m_label="DVW-9WS"},
            new StepDataUW{m_value=0x3006, m_label="HDW-700"},
            new StepDataUW{m_value=0x3007, m_label="DVW-709WS"},
            new StepDataUW{m_value=0x3008, m_label="DVW-790WS"},
            new StepDataUW{m_value=0x3009, m_label="DVW-707"},
            new StepDataUW{m_value=0x300A, m_label="DVW-790"},
            new StepDataUW{m_value=0x300B, m_label="HDW-F900"},
            new StepDataUW{m_value=0x300C, m_label="HDW-750"},
            new StepDataUW{m_value=0x300D, m_label="MSW-900"},
            new StepDataUW{m_value=0x300E, m_label="HDW-730"},
            new StepDataUW{m_value=0x300F, m_label="HDW-750P"},
            new StepDataUW{m_value=0x3010, m_label="PDW-510"},
            new StepDataUW{m_value=0x3011, m_label="PDW-530"},
            new StepDataUW{m_value=0x3012, m_label="MSW-970"},
            new StepDataUW{m_value=0x3013, m_label="DVW-970"},
            new StepDataUW{m_value=0x3015, m_label="DSR-400"},
            new StepDataUW{m_value=0x3016, m_label="PDW-F330"},
            new StepDataUW{m_value=0x3017, m_label="MSW-930P"},
            new StepDataUW{m_value=0x3018, m_label="DSR-450WS"},
            new StepDataUW{m_value=0x3019, m_label="DSR-600"},
            new StepDataUW{m_value=0x301A, m_label="DSR-650WS"},
            new StepDataUW{m_value=0x301B, m_label="HDW-730S"},
            new StepDataUW{m_value=0x301C, m_label="PDW-F350"},
            new StepDataUW{m_value=0x301D, m_label="HDW-F900R"},
            new StepDataUW{m_value=0x301E, m_label="HDW-790"},
            new StepDataUW{m_value=0x301F, m_label="OEM Camcorder"},
            new StepDataUW{m_value=0x3020, m_label="PDW-700"},
            new StepDataUW{m_value=0x3021, m_label="PDW-740"},
            new StepDataUW{m_value=0x3022, m_label="PDW-F355"},
            new StepDataUW{m_value=0x3023, m_label="PDW-F335"},
            new StepDataUW{m_value=0x3024, m_label="PDW-F750"},
            new StepDataUW{m_value=0x3025, m_label="PMW-EX3"},
            new StepDataUW{m_value=0x3026, m_label="PDW-539P"},
            new StepDataUW{m_value=0x3027, m_label="HDW-650"},
            new StepDataUW{m_value=0x3028, m_label="HDW-800P"},
            new StepDataUW{m_value=0x3029, m_label="SRW-9000"},
            new StepDataUW{m_value=0x302A, m_label="PMW-350"},
            new StepDataUW{m_value=0x302B, m_label="PMW-500"},
            new StepDataUW{m_value=0x302C, m_label="HDW-680"},
            new StepDataUW{m_value=0x302D, m_label="PMW-320"},
            new StepDataUW{m_value=0x302E, m_label="PMW-EX330"},
            new StepDataUW{m_value=0x302F, m_label="PMW-F3"},
            new StepDataUW{m_value=0x3030, m_label="SRW-9000PL"},
            new StepDataUW{m_value=0x3031, m_label="PMW-TD300"},
            new StepDataUW{m_value=0x3032, m_label="PDW-680"},
            new StepDataUW{m_value=0x3033, m_label="PMW-EX350"},
            new StepDataUW{m_value=0x3034, m_label="PMW-F5"},
            new StepDataUW{m_value=0x3035, m_label="PMW-F55"},
            new StepDataUW{m_value=0x3036, m_label="PMW-400"},
            new StepDataUW{m_value=0x3037, m_label="PMW-580"},
            new StepDataUW{m_value=0x3038, m_label="PMW-300"},
            new StepDataUW{m_value=0x3039, m_label="PDW-750"},
            new StepDataUW{m_value=0x303A, m_label="PDW-850"},
            new StepDataUW{m_value=0x303B, m_label="PXW-X500"},
            new StepDataUW{m_value=0x303C, m_label="PXW-X320"},
            new StepDataUW{m_value=0x303D, m_label="PMW-EX330R"},
            new StepDataUW{m_value=0x303E, m_label="PXW-X400"},
            new StepDataUW{m_value=0x303F, m_label="PXW-X580"},
            new StepDataUW{m_value=0x3040, m_label="PXW-Z450"},
            new StepDataUW{m_value=0x3041, m_label="PXW-Z580"},
            new StepDataUW{m_value=0x3042, m_label="MPC-3610"},
            new StepDataUW{m_value=0x3043, m_label="PXW-Z750"},
            new StepDataUW{m_value=0x3044, m_label="BRC-X400"},
            new StepDataUW{m_value=0x3045, m_label="BRC-X401"},
            new StepDataUW{m_value=0x3046, m_label="BRC-X800"},
            new StepDataUW{m_value=0x3047, m_label="BRC-X1000"},
            new StepDataUW{m_value=0x3048, m_label="PXW-FX9"},
            new StepDataUW{m_value=0x3049, m_label="MPC-3626"},
            new StepDataUW{m_value=0x304A, m_label="MPC-3628"},

            new StepDataUW{m_value=0x3FF8, m_label="Old Camcorder"},

            new StepDataUW{m_value=0x3FF9, m_label="BVP-9000"},
            new StepDataUW{m_value=0x3FFA, m_label="BVP-270"},
            new StepDataUW{m_value=0x3FFB, m_label="BVP-370"},
            new StepDataUW{m_value=0x3FFC, m_label="BVP-375"},
            new StepDataUW{m_value=0x3FFD, m_label="BVP-7"},
            new StepDataUW{m_value=0x3FFE, m_label="BVP-70"},
            new StepDataUW{m_value=0x3FFF, m_label="BVP-90"},
            new StepDataUW{m_value=0xD103, m_label="CA4000"}
        };

        /// <summary>
        /// Label returned for an ID that is valid but has no table entry. Because it is a const,
        /// callers compiled against it embed its value, so changing it means rebuilding those
        /// callers.
        /// </summary>
        public const string cUnknownModelName = "Sony Camera";

        /// <summary>
        /// Called by the binding engine when the source changes. targetType, parameter and culture
        /// are ignored, so the result never depends on the binding's StringFormat culture or
        /// ConverterParameter, and the result is always a string.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // The value must be a boxed CnaUShortValue. Binding this converter to a source of any
            // other type makes this cast throw InvalidCastException, which the binding reports
            // instead of showing text.
            CnaUShortValue csuv = (CnaUShortValue)value;
            // Starting from an empty string gives two things: the result for an invalid value, and
            // the "not found" marker that the IsNullOrEmpty test reads after the scan.
            string returnValue = "";
            // When m_valid is false, the lookup and the fallback are both skipped. The control
            // therefore shows blank text rather than the unknown-model label, which keeps "no
            // reading" apart from "unrecognised model".
            if (csuv.m_valid)
            {
                // Linear scan over the whole table, at most about 180 comparisons for an ID that
                // is not listed. This is cheap enough for a converter that runs on each value
                // change, and it works whatever the order of the entries.
                foreach (StepDataUW sd in m_steps)
                {
                    // Exact numeric match on the 16-bit value. No masking or range test is done,
                    // so an ID one step past the end of a run, for example 0x2058 or 0x304B,
                    // simply misses.
                    if (sd.m_value == csuv.m_value)
                    {
                        // Worked example: a valid value of 0x2011 passes the first seventeen
                        // entries (0x2000 to 0x2010) without a match, matches the eighteenth, and
                        // that entry's label becomes the result.
                        returnValue = sd.m_label;
                        // The break keeps the first match and skips the rest of the table. Without
                        // it the loop would still return the same result as long as no ID appears
                        // twice, but it would always walk the full table.
                        break;
                    }
                }
                // An empty result here means no entry matched, since every table label is
                // non-empty. If an entry with an empty or null label were ever added, that entry
                // would also fall through to the unknown-model text.
                if (string.IsNullOrEmpty(returnValue))
                {
                    // Worked example: a valid value of 0x3014 has no table entry, the scan
                    // finishes with the result still empty, and the result becomes
                    // cUnknownModelName.
                    returnValue = cUnknownModelName;
                }
            }
            // The result is never null. It is always an empty string, a table label, or
            // cUnknownModelName.
            return returnValue;
        }

        /// <summary>
        /// Would be called only for bindings that push values back to the source, such as TwoWay or
        /// OneWayToSource bindings.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // Because this always throws, the converter fits only OneWay or OneTime bindings. Any
            // binding that tries to write the displayed name back to the source hits this
            // exception.
            throw new NotImplementedException();
        }
    }
}
