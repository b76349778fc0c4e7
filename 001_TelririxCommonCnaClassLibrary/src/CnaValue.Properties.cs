/*
 * Declares the camera settings and status readings as property and private-field pairs. Each
 * setter stores the new value and then calls NotifyChanged with the property's own name. Setters
 * for the Cna...Value wrapper types also flip an m_fource flag: the stored flag becomes the
 * inverse of the one held before the assignment. As a result, every assignment, even of an equal
 * value, leaves a stored value that differs in that flag from its predecessor. Plain bool, byte
 * and enum properties skip the flag and only store and notify. Every property here is XmlIgnore,
 * and no setter compares old and new values before notifying.
 */
using System.Xml.Serialization;

namespace Telririx.Common.CnaClassLibrary
{
    public partial class CnaValue
    {
        /// <summary>
        /// Each wrapper setter takes three steps, and their order matters. First, f is read from
        /// the value currently stored; then the incoming value replaces it; then f is written onto
        /// the stored field. Reading f after the assignment would invert the caller's flag instead
        /// of the previous one. Trace: the stored m_fource is false and the caller passes a value
        /// whose m_fource is also false. f becomes true, and the field ends with m_fource true even
        /// though neither input had it set.
        /// </summary>
        private CnaShortValue m_absolute_hdr_black_offset;
        [XmlIgnore]
        public CnaShortValue AbsoluteHdrBlackOffset { get { return m_absolute_hdr_black_offset; } set { bool f = !m_absolute_hdr_black_offset.m_fource; m_absolute_hdr_black_offset = value; m_absolute_hdr_black_offset.m_fource = f; NotifyChanged("AbsoluteHdrBlackOffset"); } }
        /// <summary>
        /// Whatever m_fource the incoming value carried is discarded, and only the alternation
        /// survives. Starting from a stored flag of false, the first set stores true, the second
        /// false and the third true. The flag's state therefore records whether an odd or even
        /// number of assignments has passed since that starting point, not anything about the value
        /// itself.
        /// </summary>
        private CnaShortValue m_absolute_hdr_sdr_gain;
        [XmlIgnore]
        public CnaShortValue AbsoluteHdrSdrGain { get { return m_absolute_hdr_sdr_gain; } set { bool f = !m_absolute_hdr_sdr_gain.m_fource; m_absolute_hdr_sdr_gain = value; m_absolute_hdr_sdr_gain.m_fource = f; NotifyChanged("AbsoluteHdrSdrGain"); } }
        /// <summary>
        /// CnaBoolValue goes through the same flag toggle as the numeric wrappers. The setter looks
        /// at nothing inside the value except m_fource, so setting on and then off again produces
        /// two notifications and two flips.
        /// </summary>
        private CnaBoolValue m_auto_knee_adaptive_on;
        [XmlIgnore]
        public CnaBoolValue AutoKneeAdaptiveOn { get { return m_auto_knee_adaptive_on; } set { bool f = !m_auto_knee_adaptive_on.m_fource; m_auto_knee_adaptive_on = value; m_auto_knee_adaptive_on.m_fource = f; NotifyChanged("AutoKneeAdaptiveOn"); } }
        /// <summary>
        /// AutoKneeOn and AutoKneeAdaptiveOn are independent fields. Setting one never touches the
        /// other, and nothing in these setters enforces any dependency between them.
        /// </summary>
        private CnaBoolValue m_auto_knee_on;
        [XmlIgnore]
        public CnaBoolValue AutoKneeOn { get { return m_auto_knee_on; } set { bool f = !m_auto_knee_on.m_fource; m_auto_knee_on = value; m_auto_knee_on.m_fource = f; NotifyChanged("AutoKneeOn"); } }
        /// <summary>
        /// The literal passed to NotifyChanged must equal the property's own name. If
        /// AutoKneePointLimit were renamed without updating the string, the notification would
        /// still go out under the old name while the property had the new one.
        /// </summary>
        private CnaShortValue m_auto_knee_point_limit;
        [XmlIgnore]
        public CnaShortValue AutoKneePointLimit { get { return m_auto_knee_point_limit; } set { bool f = !m_auto_knee_point_limit.m_fource; m_auto_knee_point_limit = value; m_auto_knee_point_limit.m_fource = f; NotifyChanged("AutoKneePointLimit"); } }
        /// <summary>
        /// No range check happens here: the value is stored exactly as received, and limits must be
        /// applied before the setter is called. Because there is no equality test either, rewriting
        /// the same slope still toggles the flag and notifies.
        /// </summary>
        private CnaShortValue m_auto_knee_slope;
        [XmlIgnore]
        public CnaShortValue AutoKneeSlope { get { return m_auto_knee_slope; } set { bool f = !m_auto_knee_slope.m_fource; m_auto_knee_slope = value; m_auto_knee_slope.m_fource = f; NotifyChanged("AutoKneeSlope"); } }
        /// <summary>
        /// From here to BcfProgressive the properties are plain fields without a wrapper. The
        /// setter neither toggles a flag nor compares with the old value; it only stores and
        /// notifies.
        /// </summary>
        private bool m_bcf_ecs_sevs_new;
        [XmlIgnore]
        public bool BcfEcsSEvsNew { get { return m_bcf_ecs_sevs_new; } set { m_bcf_ecs_sevs_new = value; NotifyChanged("BcfEcsSEvsNew"); } }
        /// <summary>
        /// A raw byte has no flag or validity state, so any value from 0 to 255 is accepted.
        /// NotifyChanged runs even when the same number is written twice in a row.
        /// </summary>
        private byte m_bcf_frame_freq;
        [XmlIgnore]
        public byte BcfFrameFreq { get { return m_bcf_frame_freq; } set { m_bcf_frame_freq = value; NotifyChanged("BcfFrameFreq"); } }
        private bool m_bcf_freq1000;
        [XmlIgnore]
        public bool BcfFreq1000 { get { return m_bcf_freq1000; } set { m_bcf_freq1000 = value; NotifyChanged("BcfFreq1000"); } }
        /// <summary>
        /// BcfH540, BcfHd, BcfPal and BcfProgressive are separate bools with no mutual exclusion in
        /// this code. Setting BcfHd true leaves BcfPal as it was, so any combination the caller
        /// writes is stored.
        /// </summary>
        private bool m_bcf_h540;
        [XmlIgnore]
        public bool BcfH540 { get { return m_bcf_h540; } set { m_bcf_h540 = value; NotifyChanged("BcfH540"); } }
        private bool m_bcf_hd;
        [XmlIgnore]
        public bool BcfHd { get { return m_bcf_hd; } set { m_bcf_hd = value; NotifyChanged("BcfHd"); } }
        /// <summary>
        /// Because these Bcf values are plain bools, a listener cannot use a flag to tell a
        /// repeated write from a new one. Two writes of false look identical apart from the two
        /// notifications they raise.
        /// </summary>
        private bool m_bcf_pal;
        [XmlIgnore]
        public bool BcfPal { get { return m_bcf_pal; } set { m_bcf_pal = value; NotifyChanged("BcfPal"); } }
        private bool m_bcf_progressive;
        [XmlIgnore]
        public bool BcfProgressive { get { return m_bcf_progressive; } set { m_bcf_progressive = value; NotifyChanged("BcfProgressive"); } }
        /// <summary>
        /// CnaAutoSetupStatusValue also carries m_fource, so this status alternates its flag like
        /// the numeric values do. Three identical status reports in a row leave the flag flipped
        /// three times, ending opposite to where it began.
        /// </summary>
        private CnaAutoSetupStatusValue m_black_abb;
        [XmlIgnore]
        public CnaAutoSetupStatusValue BlackABB { get { return m_black_abb; } set { bool f = !m_black_abb.m_fource; m_black_abb = value; m_black_abb.m_fource = f; NotifyChanged("BlackABB"); } }
        /// <summary>
        /// The four Black properties R, G, B and Master are stored separately. Writing BlackMaster
        /// does not alter BlackR, BlackG or BlackB, and each of the four raises only its own
        /// notification.
        /// </summary>
        private CnaShortValue m_black_b;
        [XmlIgnore]
        public CnaShortValue BlackB { get { return m_black_b; } set { bool f = !m_black_b.m_fource; m_black_b = value; m_black_b.m_fource = f; NotifyChanged("BlackB"); } }
        /// <summary>
        /// Each of the four Black fields keeps its own flag. After BlackR is set twice and BlackG
        /// once, BlackR's flag is back where it started while BlackG's is inverted.
        /// </summary>
        private CnaShortValue m_black_g;
        [XmlIgnore]
        public CnaShortValue BlackG { get { return m_black_g; } set { bool f = !m_black_g.m_fource; m_black_g = value; m_black_g.m_fource = f; NotifyChanged("BlackG"); } }
        /// <summary>
        /// The Master value is not added to or subtracted from the channel values anywhere in these
        /// setters. Any combined level is worked out by whatever reads both properties.
        /// </summary>
        private CnaShortValue m_black_master;
        [XmlIgnore]
        public CnaShortValue BlackMaster { get { return m_black_master; } set { bool f = !m_black_master.m_fource; m_black_master = value; m_black_master.m_fource = f; NotifyChanged("BlackMaster"); } }
        private CnaShortValue m_black_r;
        [XmlIgnore]
        public CnaShortValue BlackR { get { return m_black_r; } set { bool f = !m_black_r.m_fource; m_black_r = value; m_black_r.m_fource = f; NotifyChanged("BlackR"); } }
        /// <summary>
        /// Blackgamma uses the same R, G, B and Master layout, plus BlackgammaOn and the byte-based
        /// BlackgammaRgbRange. All six go through the flag toggle independently.
        /// </summary>
        private CnaShortValue m_blackgamma_b;
        [XmlIgnore]
        public CnaShortValue BlackgammaB { get { return m_blackgamma_b; } set { bool f = !m_blackgamma_b.m_fource; m_blackgamma_b = value; m_blackgamma_b.m_fource = f; NotifyChanged("BlackgammaB"); } }
        private CnaShortValue m_blackgamma_g;
        [XmlIgnore]
        public CnaShortValue BlackgammaG { get { return m_blackgamma_g; } set { bool f = !m_blackgamma_g.m_fource; m_blackgamma_g = value; m_blackgamma_g.m_fource = f; NotifyChanged("BlackgammaG"); } }
        /// <summary>
        /// Writing BlackgammaMaster while BlackgammaOn holds an off value is still stored and
        /// notified in full. The on switch does not gate any other setter.
        /// </summary>
        private CnaShortValue m_blackgamma_master;
        [XmlIgnore]
        public CnaShortValue BlackgammaMaster { get { return m_blackgamma_master; } set { bool f = !m_blackgamma_master.m_fource; m_blackgamma_master = value; m_blackgamma_master.m_fource = f; NotifyChanged("BlackgammaMaster"); } }
        private CnaBoolValue m_blackgamma_on;
        [XmlIgnore]
        public CnaBoolValue BlackgammaOn { get { return m_blackgamma_on; } set { bool f = !m_blackgamma_on.m_fource; m_blackgamma_on = value; m_blackgamma_on.m_fource = f; NotifyChanged("BlackgammaOn"); } }
        private CnaShortValue m_blackgamma_r;
        [XmlIgnore]
        public CnaShortValue BlackgammaR { get { return m_blackgamma_r; } set { bool f = !m_blackgamma_r.m_fource; m_blackgamma_r = value; m_blackgamma_r.m_fource = f; NotifyChanged("BlackgammaR"); } }
        /// <summary>
        /// CnaByteValue is handled exactly like the short wrappers. The flag is taken from the
        /// previously stored value, not from the incoming one, so the caller cannot force the
        /// stored flag to a chosen state through this property.
        /// </summary>
        private CnaByteValue m_blackgamma_rgb_range;
        [XmlIgnore]
        public CnaByteValue BlackgammaRgbRange { get { return m_blackgamma_rgb_range; } set { bool f = !m_blackgamma_rgb_range.m_fource; m_blackgamma_rgb_range = value; m_blackgamma_rgb_range.m_fource = f; NotifyChanged("BlackgammaRgbRange"); } }
        /// <summary>
        /// The multi-format values below hold one CnaMultiFormatValue per numbered slot:
        /// ColorSpace, Look and SignalSource each run from 1 to 33, and Oetf runs from 22 to 33.
        /// Declarations are ordered by field name as text, so slots 10 to 19 come before slot 1,
        /// and slot 2 sits between 29 and 30. A new slot belongs where its name sorts, not where
        /// its number would.
        /// </summary>
        private CnaMultiFormatValue m_bpu_mf_color_space10_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfColorSpace10CurrentFormat { get { return m_bpu_mf_color_space10_current_format; } set { bool f = !m_bpu_mf_color_space10_current_format.m_fource; m_bpu_mf_color_space10_current_format = value; m_bpu_mf_color_space10_current_format.m_fource = f; NotifyChanged("BpuMfColorSpace10CurrentFormat"); } }
        /// <summary>
        /// There is no indexer or array behind these slots. Each number is its own field, so code
        /// that handles a slot number has to pick the matching property itself; slot 11, for
        /// example, can only be reached through BpuMfColorSpace11CurrentFormat.
        /// </summary>
        private CnaMultiFormatValue m_bpu_mf_color_space11_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfColorSpace11CurrentFormat { get { return m_bpu_mf_color_space11_current_format; } set { bool f = !m_bpu_mf_color_space11_current_format.m_fource; m_bpu_mf_color_space11_current_format = value; m_bpu_mf_color_space11_current_format.m_fource = f; NotifyChanged("BpuMfColorSpace11CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_color_space12_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfColorSpace12CurrentFormat { get { return m_bpu_mf_color_space12_current_format; } set { bool f = !m_bpu_mf_color_space12_current_format.m_fource; m_bpu_mf_color_space12_current_format = value; m_bpu_mf_color_space12_current_format.m_fource = f; NotifyChanged("BpuMfColorSpace12CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_color_space13_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfColorSpace13CurrentFormat { get { return m_bpu_mf_color_space13_current_format; } set { bool f = !m_bpu_mf_color_space13_current_format.m_fource; m_bpu_mf_color_space13_current_format = value; m_bpu_mf_color_space13_current_format.m_fource = f; NotifyChanged("BpuMfColorSpace13CurrentFormat"); } }
        /// <summary>
        /// Each slot keeps its own flag. Setting ColorSpace14 leaves the flags of ColorSpace13 and
        /// ColorSpace15 untouched, and there is no counter shared across the series.
        /// </summary>
        private CnaMultiFormatValue m_bpu_mf_color_space14_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfColorSpace14CurrentFormat { get { return m_bpu_mf_color_space14_current_format; } set { bool f = !m_bpu_mf_color_space14_current_format.m_fource; m_bpu_mf_color_space14_current_format = value; m_bpu_mf_color_space14_current_format.m_fource = f; NotifyChanged("BpuMfColorSpace14CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_color_space15_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfColorSpace15CurrentFormat { get { return m_bpu_mf_color_space15_current_format; } set { bool f = !m_bpu_mf_color_space15_current_format.m_fource; m_bpu_mf_color_space15_current_format = value; m_bpu_mf_color_space15_current_format.m_fource = f; NotifyChanged("BpuMfColorSpace15CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_color_space16_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfColorSpace16CurrentFormat { get { return m_bpu_mf_color_space16_current_format; } set { bool f = !m_bpu_mf_color_space16_current_format.m_fource; m_bpu_mf_color_space16_current_format = value; m_bpu_mf_color_space16_current_format.m_fource = f; NotifyChanged("BpuMfColorSpace16CurrentFormat"); } }
        /// <summary>
        /// Every setter in the series raises one notification per assignment. Updating all 33
        /// ColorSpace slots in turn therefore produces 33 separate notifications, one per property
        /// name.
        /// </summary>
        private CnaMultiFormatValue m_bpu_mf_color_space17_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfColorSpace17CurrentFormat { get { return m_bpu_mf_color_space17_current_format; } set { bool f = !m_bpu_mf_color_space17_current_format.m_fource; m_bpu_mf_color_space17_current_format = value; m_bpu_mf_color_space17_current_format.m_fource = f; NotifyChanged("BpuMfColorSpace17CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_color_space18_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfColorSpace18CurrentFormat { get { return m_bpu_mf_color_space18_current_format; } set { bool f = !m_bpu_mf_color_space18_current_format.m_fource; m_bpu_mf_color_space18_current_format = value; m_bpu_mf_color_space18_current_format.m_fource = f; NotifyChanged("BpuMfColorSpace18CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_color_space19_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfColorSpace19CurrentFormat { get { return m_bpu_mf_color_space19_current_format; } set { bool f = !m_bpu_mf_color_space19_current_format.m_fource; m_bpu_mf_color_space19_current_format = value; m_bpu_mf_color_space19_current_format.m_fource = f; NotifyChanged("BpuMfColorSpace19CurrentFormat"); } }
        /// <summary>
        /// Slot 1 sits here, after 19, because of the textual ordering. Its setter is identical to
        /// the others apart from its field and the name BpuMfColorSpace1CurrentFormat.
        /// </summary>
        private CnaMultiFormatValue m_bpu_mf_color_space1_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfColorSpace1CurrentFormat { get { return m_bpu_mf_color_space1_current_format; } set { bool f = !m_bpu_mf_color_space1_current_format.m_fource; m_bpu_mf_color_space1_current_format = value; m_bpu_mf_color_space1_current_format.m_fource = f; NotifyChanged("BpuMfColorSpace1CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_color_space20_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfColorSpace20CurrentFormat { get { return m_bpu_mf_color_space20_current_format; } set { bool f = !m_bpu_mf_color_space20_current_format.m_fource; m_bpu_mf_color_space20_current_format = value; m_bpu_mf_color_space20_current_format.m_fource = f; NotifyChanged("BpuMfColorSpace20CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_color_space21_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfColorSpace21CurrentFormat { get { return m_bpu_mf_color_space21_current_format; } set { bool f = !m_bpu_mf_color_space21_current_format.m_fource; m_bpu_mf_color_space21_current_format = value; m_bpu_mf_color_space21_current_format.m_fource = f; NotifyChanged("BpuMfColorSpace21CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_color_space22_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfColorSpace22CurrentFormat { get { return m_bpu_mf_color_space22_current_format; } set { bool f = !m_bpu_mf_color_space22_current_format.m_fource; m_bpu_mf_color_space22_current_format = value; m_bpu_mf_color_space22_current_format.m_fource = f; NotifyChanged("BpuMfColorSpace22CurrentFormat"); } }
        /// <summary>
        /// By the time NotifyChanged runs, the field already holds the new value with its flipped
        /// flag. A handler that reads BpuMfColorSpace23CurrentFormat during the notification sees
        /// the updated state, not the old one.
        /// </summary>
        private CnaMultiFormatValue m_bpu_mf_color_space23_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfColorSpace23CurrentFormat { get { return m_bpu_mf_color_space23_current_format; } set { bool f = !m_bpu_mf_color_space23_current_format.m_fource; m_bpu_mf_color_space23_current_format = value; m_bpu_mf_color_space23_current_format.m_fource = f; NotifyChanged("BpuMfColorSpace23CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_color_space24_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfColorSpace24CurrentFormat { get { return m_bpu_mf_color_space24_current_format; } set { bool f = !m_bpu_mf_color_space24_current_format.m_fource; m_bpu_mf_color_space24_current_format = value; m_bpu_mf_color_space24_current_format.m_fource = f; NotifyChanged("BpuMfColorSpace24CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_color_space25_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfColorSpace25CurrentFormat { get { return m_bpu_mf_color_space25_current_format; } set { bool f = !m_bpu_mf_color_space25_current_format.m_fource; m_bpu_mf_color_space25_current_format = value; m_bpu_mf_color_space25_current_format.m_fource = f; NotifyChanged("BpuMfColorSpace25CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_color_space26_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfColorSpace26CurrentFormat { get { return m_bpu_mf_color_space26_current_format; } set { bool f = !m_bpu_mf_color_space26_current_format.m_fource; m_bpu_mf_color_space26_current_format = value; m_bpu_mf_color_space26_current_format.m_fource = f; NotifyChanged("BpuMfColorSpace26CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_color_space27_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfColorSpace27CurrentFormat { get { return m_bpu_mf_color_space27_current_format; } set { bool f = !m_bpu_mf_color_space27_current_format.m_fource; m_bpu_mf_color_space27_current_format = value; m_bpu_mf_color_space27_current_format.m_fource = f; NotifyChanged("BpuMfColorSpace27CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_color_space28_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfColorSpace28CurrentFormat { get { return m_bpu_mf_color_space28_current_format; } set { bool f = !m_bpu_mf_color_space28_current_format.m_fource; m_bpu_mf_color_space28_current_format = value; m_bpu_mf_color_space28_current_format.m_fource = f; NotifyChanged("BpuMfColorSpace28CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_color_space29_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfColorSpace29CurrentFormat { get { return m_bpu_mf_color_space29_current_format; } set { bool f = !m_bpu_mf_color_space29_current_format.m_fource; m_bpu_mf_color_space29_current_format = value; m_bpu_mf_color_space29_current_format.m_fource = f; NotifyChanged("BpuMfColorSpace29CurrentFormat"); } }
        /// <summary>
        /// Slot 2 follows slot 29 because "2_" sorts after "29". Each setter must refer to one
        /// field in three places: the flag read, the assignment and the flag write. Using the slot
        /// 20 field in one of those places would mix two slots' state.
        /// </summary>
        private CnaMultiFormatValue m_bpu_mf_color_space2_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfColorSpace2CurrentFormat { get { return m_bpu_mf_color_space2_current_format; } set { bool f = !m_bpu_mf_color_space2_current_format.m_fource; m_bpu_mf_color_space2_current_format = value; m_bpu_mf_color_space2_current_format.m_fource = f; NotifyChanged("BpuMfColorSpace2CurrentFormat"); } }
        /// <summary>
        /// Slots 30 to 33 are the last four numbers of this series. Slots 3 to 9 follow them only
        /// because of the textual ordering.
        /// </summary>
        private CnaMultiFormatValue m_bpu_mf_color_space30_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfColorSpace30CurrentFormat { get { return m_bpu_mf_color_space30_current_format; } set { bool f = !m_bpu_mf_color_space30_current_format.m_fource; m_bpu_mf_color_space30_current_format = value; m_bpu_mf_color_space30_current_format.m_fource = f; NotifyChanged("BpuMfColorSpace30CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_color_space31_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfColorSpace31CurrentFormat { get { return m_bpu_mf_color_space31_current_format; } set { bool f = !m_bpu_mf_color_space31_current_format.m_fource; m_bpu_mf_color_space31_current_format = value; m_bpu_mf_color_space31_current_format.m_fource = f; NotifyChanged("BpuMfColorSpace31CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_color_space32_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfColorSpace32CurrentFormat { get { return m_bpu_mf_color_space32_current_format; } set { bool f = !m_bpu_mf_color_space32_current_format.m_fource; m_bpu_mf_color_space32_current_format = value; m_bpu_mf_color_space32_current_format.m_fource = f; NotifyChanged("BpuMfColorSpace32CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_color_space33_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfColorSpace33CurrentFormat { get { return m_bpu_mf_color_space33_current_format; } set { bool f = !m_bpu_mf_color_space33_current_format.m_fource; m_bpu_mf_color_space33_current_format = value; m_bpu_mf_color_space33_current_format.m_fource = f; NotifyChanged("BpuMfColorSpace33CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_color_space3_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfColorSpace3CurrentFormat { get { return m_bpu_mf_color_space3_current_format; } set { bool f = !m_bpu_mf_color_space3_current_format.m_fource; m_bpu_mf_color_space3_current_format = value; m_bpu_mf_color_space3_current_format.m_fource = f; NotifyChanged("BpuMfColorSpace3CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_color_space4_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfColorSpace4CurrentFormat { get { return m_bpu_mf_color_space4_current_format; } set { bool f = !m_bpu_mf_color_space4_current_format.m_fource; m_bpu_mf_color_space4_current_format = value; m_bpu_mf_color_space4_current_format.m_fource = f; NotifyChanged("BpuMfColorSpace4CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_color_space5_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfColorSpace5CurrentFormat { get { return m_bpu_mf_color_space5_current_format; } set { bool f = !m_bpu_mf_color_space5_current_format.m_fource; m_bpu_mf_color_space5_current_format = value; m_bpu_mf_color_space5_current_format.m_fource = f; NotifyChanged("BpuMfColorSpace5CurrentFormat"); } }
        /// <summary>
        /// The field and the literal name must both carry the same slot number. If slot 6 stored
        /// into slot 6's field but notified as slot 7, listeners of slot 7 would react while slot
        /// 7's value stayed unchanged.
        /// </summary>
        private CnaMultiFormatValue m_bpu_mf_color_space6_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfColorSpace6CurrentFormat { get { return m_bpu_mf_color_space6_current_format; } set { bool f = !m_bpu_mf_color_space6_current_format.m_fource; m_bpu_mf_color_space6_current_format = value; m_bpu_mf_color_space6_current_format.m_fource = f; NotifyChanged("BpuMfColorSpace6CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_color_space7_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfColorSpace7CurrentFormat { get { return m_bpu_mf_color_space7_current_format; } set { bool f = !m_bpu_mf_color_space7_current_format.m_fource; m_bpu_mf_color_space7_current_format = value; m_bpu_mf_color_space7_current_format.m_fource = f; NotifyChanged("BpuMfColorSpace7CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_color_space8_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfColorSpace8CurrentFormat { get { return m_bpu_mf_color_space8_current_format; } set { bool f = !m_bpu_mf_color_space8_current_format.m_fource; m_bpu_mf_color_space8_current_format = value; m_bpu_mf_color_space8_current_format.m_fource = f; NotifyChanged("BpuMfColorSpace8CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_color_space9_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfColorSpace9CurrentFormat { get { return m_bpu_mf_color_space9_current_format; } set { bool f = !m_bpu_mf_color_space9_current_format.m_fource; m_bpu_mf_color_space9_current_format = value; m_bpu_mf_color_space9_current_format.m_fource = f; NotifyChanged("BpuMfColorSpace9CurrentFormat"); } }
        /// <summary>
        /// The Look series mirrors ColorSpace slot for slot: 33 properties numbered 1 to 33, each
        /// with its own field, its own flag alternation and a notification under its exact property
        /// name.
        /// </summary>
        private CnaMultiFormatValue m_bpu_mf_look10_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfLook10CurrentFormat { get { return m_bpu_mf_look10_current_format; } set { bool f = !m_bpu_mf_look10_current_format.m_fource; m_bpu_mf_look10_current_format = value; m_bpu_mf_look10_current_format.m_fource = f; NotifyChanged("BpuMfLook10CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_look11_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfLook11CurrentFormat { get { return m_bpu_mf_look11_current_format; } set { bool f = !m_bpu_mf_look11_current_format.m_fource; m_bpu_mf_look11_current_format = value; m_bpu_mf_look11_current_format.m_fource = f; NotifyChanged("BpuMfLook11CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_look12_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfLook12CurrentFormat { get { return m_bpu_mf_look12_current_format; } set { bool f = !m_bpu_mf_look12_current_format.m_fource; m_bpu_mf_look12_current_format = value; m_bpu_mf_look12_current_format.m_fource = f; NotifyChanged("BpuMfLook12CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_look13_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfLook13CurrentFormat { get { return m_bpu_mf_look13_current_format; } set { bool f = !m_bpu_mf_look13_current_format.m_fource; m_bpu_mf_look13_current_format = value; m_bpu_mf_look13_current_format.m_fource = f; NotifyChanged("BpuMfLook13CurrentFormat"); } }
        /// <summary>
        /// A Look slot and the ColorSpace slot with the same number share nothing. Setting
        /// BpuMfLook14CurrentFormat leaves BpuMfColorSpace14CurrentFormat and its flag as they
        /// were.
        /// </summary>
        private CnaMultiFormatValue m_bpu_mf_look14_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfLook14CurrentFormat { get { return m_bpu_mf_look14_current_format; } set { bool f = !m_bpu_mf_look14_current_format.m_fource; m_bpu_mf_look14_current_format = value; m_bpu_mf_look14_current_format.m_fource = f; NotifyChanged("BpuMfLook14CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_look15_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfLook15CurrentFormat { get { return m_bpu_mf_look15_current_format; } set { bool f = !m_bpu_mf_look15_current_format.m_fource; m_bpu_mf_look15_current_format = value; m_bpu_mf_look15_current_format.m_fource = f; NotifyChanged("BpuMfLook15CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_look16_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfLook16CurrentFormat { get { return m_bpu_mf_look16_current_format; } set { bool f = !m_bpu_mf_look16_current_format.m_fource; m_bpu_mf_look16_current_format = value; m_bpu_mf_look16_current_format.m_fource = f; NotifyChanged("BpuMfLook16CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_look17_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfLook17CurrentFormat { get { return m_bpu_mf_look17_current_format; } set { bool f = !m_bpu_mf_look17_current_format.m_fource; m_bpu_mf_look17_current_format = value; m_bpu_mf_look17_current_format.m_fource = f; NotifyChanged("BpuMfLook17CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_look18_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfLook18CurrentFormat { get { return m_bpu_mf_look18_current_format; } set { bool f = !m_bpu_mf_look18_current_format.m_fource; m_bpu_mf_look18_current_format = value; m_bpu_mf_look18_current_format.m_fource = f; NotifyChanged("BpuMfLook18CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_look19_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfLook19CurrentFormat { get { return m_bpu_mf_look19_current_format; } set { bool f = !m_bpu_mf_look19_current_format.m_fource; m_bpu_mf_look19_current_format = value; m_bpu_mf_look19_current_format.m_fource = f; NotifyChanged("BpuMfLook19CurrentFormat"); } }
        /// <summary>
        /// Slot 1 of Look appears after 19, as in the ColorSpace series. Its setter reads and
        /// writes only m_bpu_mf_look1_current_format.
        /// </summary>
        private CnaMultiFormatValue m_bpu_mf_look1_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfLook1CurrentFormat { get { return m_bpu_mf_look1_current_format; } set { bool f = !m_bpu_mf_look1_current_format.m_fource; m_bpu_mf_look1_current_format = value; m_bpu_mf_look1_current_format.m_fource = f; NotifyChanged("BpuMfLook1CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_look20_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfLook20CurrentFormat { get { return m_bpu_mf_look20_current_format; } set { bool f = !m_bpu_mf_look20_current_format.m_fource; m_bpu_mf_look20_current_format = value; m_bpu_mf_look20_current_format.m_fource = f; NotifyChanged("BpuMfLook20CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_look21_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfLook21CurrentFormat { get { return m_bpu_mf_look21_current_format; } set { bool f = !m_bpu_mf_look21_current_format.m_fource; m_bpu_mf_look21_current_format = value; m_bpu_mf_look21_current_format.m_fource = f; NotifyChanged("BpuMfLook21CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_look22_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfLook22CurrentFormat { get { return m_bpu_mf_look22_current_format; } set { bool f = !m_bpu_mf_look22_current_format.m_fource; m_bpu_mf_look22_current_format = value; m_bpu_mf_look22_current_format.m_fource = f; NotifyChanged("BpuMfLook22CurrentFormat"); } }
        /// <summary>
        /// Setting the same value twice here still flips the flag twice, so the stored flag returns
        /// to its original state. Only an odd number of writes leaves it inverted.
        /// </summary>
        private CnaMultiFormatValue m_bpu_mf_look23_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfLook23CurrentFormat { get { return m_bpu_mf_look23_current_format; } set { bool f = !m_bpu_mf_look23_current_format.m_fource; m_bpu_mf_look23_current_format = value; m_bpu_mf_look23_current_format.m_fource = f; NotifyChanged("BpuMfLook23CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_look24_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfLook24CurrentFormat { get { return m_bpu_mf_look24_current_format; } set { bool f = !m_bpu_mf_look24_current_format.m_fource; m_bpu_mf_look24_current_format = value; m_bpu_mf_look24_current_format.m_fource = f; NotifyChanged("BpuMfLook24CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_look25_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfLook25CurrentFormat { get { return m_bpu_mf_look25_current_format; } set { bool f = !m_bpu_mf_look25_current_format.m_fource; m_bpu_mf_look25_current_format = value; m_bpu_mf_look25_current_format.m_fource = f; NotifyChanged("BpuMfLook25CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_look26_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfLook26CurrentFormat { get { return m_bpu_mf_look26_current_format; } set { bool f = !m_bpu_mf_look26_current_format.m_fource; m_bpu_mf_look26_current_format = value; m_bpu_mf_look26_current_format.m_fource = f; NotifyChanged("BpuMfLook26CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_look27_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfLook27CurrentFormat { get { return m_bpu_mf_look27_current_format; } set { bool f = !m_bpu_mf_look27_current_format.m_fource; m_bpu_mf_look27_current_format = value; m_bpu_mf_look27_current_format.m_fource = f; NotifyChanged("BpuMfLook27CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_look28_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfLook28CurrentFormat { get { return m_bpu_mf_look28_current_format; } set { bool f = !m_bpu_mf_look28_current_format.m_fource; m_bpu_mf_look28_current_format = value; m_bpu_mf_look28_current_format.m_fource = f; NotifyChanged("BpuMfLook28CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_look29_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfLook29CurrentFormat { get { return m_bpu_mf_look29_current_format; } set { bool f = !m_bpu_mf_look29_current_format.m_fource; m_bpu_mf_look29_current_format = value; m_bpu_mf_look29_current_format.m_fource = f; NotifyChanged("BpuMfLook29CurrentFormat"); } }
        /// <summary>
        /// Slot 2 of Look follows 29 for the same sorting reason as in ColorSpace. Keeping the four
        /// series in the same order makes it easier to check each slot against its counterparts.
        /// </summary>
        private CnaMultiFormatValue m_bpu_mf_look2_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfLook2CurrentFormat { get { return m_bpu_mf_look2_current_format; } set { bool f = !m_bpu_mf_look2_current_format.m_fource; m_bpu_mf_look2_current_format = value; m_bpu_mf_look2_current_format.m_fource = f; NotifyChanged("BpuMfLook2CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_look30_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfLook30CurrentFormat { get { return m_bpu_mf_look30_current_format; } set { bool f = !m_bpu_mf_look30_current_format.m_fource; m_bpu_mf_look30_current_format = value; m_bpu_mf_look30_current_format.m_fource = f; NotifyChanged("BpuMfLook30CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_look31_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfLook31CurrentFormat { get { return m_bpu_mf_look31_current_format; } set { bool f = !m_bpu_mf_look31_current_format.m_fource; m_bpu_mf_look31_current_format = value; m_bpu_mf_look31_current_format.m_fource = f; NotifyChanged("BpuMfLook31CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_look32_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfLook32CurrentFormat { get { return m_bpu_mf_look32_current_format; } set { bool f = !m_bpu_mf_look32_current_format.m_fource; m_bpu_mf_look32_current_format = value; m_bpu_mf_look32_current_format.m_fource = f; NotifyChanged("BpuMfLook32CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_look33_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfLook33CurrentFormat { get { return m_bpu_mf_look33_current_format; } set { bool f = !m_bpu_mf_look33_current_format.m_fource; m_bpu_mf_look33_current_format = value; m_bpu_mf_look33_current_format.m_fource = f; NotifyChanged("BpuMfLook33CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_look3_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfLook3CurrentFormat { get { return m_bpu_mf_look3_current_format; } set { bool f = !m_bpu_mf_look3_current_format.m_fource; m_bpu_mf_look3_current_format = value; m_bpu_mf_look3_current_format.m_fource = f; NotifyChanged("BpuMfLook3CurrentFormat"); } }
        /// <summary>
        /// No setter in the Look series validates the format value it receives. Whatever the caller
        /// builds is stored whole.
        /// </summary>
        private CnaMultiFormatValue m_bpu_mf_look4_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfLook4CurrentFormat { get { return m_bpu_mf_look4_current_format; } set { bool f = !m_bpu_mf_look4_current_format.m_fource; m_bpu_mf_look4_current_format = value; m_bpu_mf_look4_current_format.m_fource = f; NotifyChanged("BpuMfLook4CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_look5_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfLook5CurrentFormat { get { return m_bpu_mf_look5_current_format; } set { bool f = !m_bpu_mf_look5_current_format.m_fource; m_bpu_mf_look5_current_format = value; m_bpu_mf_look5_current_format.m_fource = f; NotifyChanged("BpuMfLook5CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_look6_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfLook6CurrentFormat { get { return m_bpu_mf_look6_current_format; } set { bool f = !m_bpu_mf_look6_current_format.m_fource; m_bpu_mf_look6_current_format = value; m_bpu_mf_look6_current_format.m_fource = f; NotifyChanged("BpuMfLook6CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_look7_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfLook7CurrentFormat { get { return m_bpu_mf_look7_current_format; } set { bool f = !m_bpu_mf_look7_current_format.m_fource; m_bpu_mf_look7_current_format = value; m_bpu_mf_look7_current_format.m_fource = f; NotifyChanged("BpuMfLook7CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_look8_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfLook8CurrentFormat { get { return m_bpu_mf_look8_current_format; } set { bool f = !m_bpu_mf_look8_current_format.m_fource; m_bpu_mf_look8_current_format = value; m_bpu_mf_look8_current_format.m_fource = f; NotifyChanged("BpuMfLook8CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_look9_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfLook9CurrentFormat { get { return m_bpu_mf_look9_current_format; } set { bool f = !m_bpu_mf_look9_current_format.m_fource; m_bpu_mf_look9_current_format = value; m_bpu_mf_look9_current_format.m_fource = f; NotifyChanged("BpuMfLook9CurrentFormat"); } }
        /// <summary>
        /// Oetf starts at 22, not 1. Only slots 22 to 33 exist, twelve properties in all, so there
        /// is no Oetf property for a slot below 22.
        /// </summary>
        private CnaMultiFormatValue m_bpu_mf_oetf22_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfOetf22CurrentFormat { get { return m_bpu_mf_oetf22_current_format; } set { bool f = !m_bpu_mf_oetf22_current_format.m_fource; m_bpu_mf_oetf22_current_format = value; m_bpu_mf_oetf22_current_format.m_fource = f; NotifyChanged("BpuMfOetf22CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_oetf23_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfOetf23CurrentFormat { get { return m_bpu_mf_oetf23_current_format; } set { bool f = !m_bpu_mf_oetf23_current_format.m_fource; m_bpu_mf_oetf23_current_format = value; m_bpu_mf_oetf23_current_format.m_fource = f; NotifyChanged("BpuMfOetf23CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_oetf24_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfOetf24CurrentFormat { get { return m_bpu_mf_oetf24_current_format; } set { bool f = !m_bpu_mf_oetf24_current_format.m_fource; m_bpu_mf_oetf24_current_format = value; m_bpu_mf_oetf24_current_format.m_fource = f; NotifyChanged("BpuMfOetf24CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_oetf25_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfOetf25CurrentFormat { get { return m_bpu_mf_oetf25_current_format; } set { bool f = !m_bpu_mf_oetf25_current_format.m_fource; m_bpu_mf_oetf25_current_format = value; m_bpu_mf_oetf25_current_format.m_fource = f; NotifyChanged("BpuMfOetf25CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_oetf26_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfOetf26CurrentFormat { get { return m_bpu_mf_oetf26_current_format; } set { bool f = !m_bpu_mf_oetf26_current_format.m_fource; m_bpu_mf_oetf26_current_format = value; m_bpu_mf_oetf26_current_format.m_fource = f; NotifyChanged("BpuMfOetf26CurrentFormat"); } }
        /// <summary>
        /// The Oetf slots sort as plain increasing numbers because all of them have two digits.
        /// From 22 to 33 the textual order and the numeric order agree.
        /// </summary>
        private CnaMultiFormatValue m_bpu_mf_oetf27_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfOetf27CurrentFormat { get { return m_bpu_mf_oetf27_current_format; } set { bool f = !m_bpu_mf_oetf27_current_format.m_fource; m_bpu_mf_oetf27_current_format = value; m_bpu_mf_oetf27_current_format.m_fource = f; NotifyChanged("BpuMfOetf27CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_oetf28_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfOetf28CurrentFormat { get { return m_bpu_mf_oetf28_current_format; } set { bool f = !m_bpu_mf_oetf28_current_format.m_fource; m_bpu_mf_oetf28_current_format = value; m_bpu_mf_oetf28_current_format.m_fource = f; NotifyChanged("BpuMfOetf28CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_oetf29_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfOetf29CurrentFormat { get { return m_bpu_mf_oetf29_current_format; } set { bool f = !m_bpu_mf_oetf29_current_format.m_fource; m_bpu_mf_oetf29_current_format = value; m_bpu_mf_oetf29_current_format.m_fource = f; NotifyChanged("BpuMfOetf29CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_oetf30_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfOetf30CurrentFormat { get { return m_bpu_mf_oetf30_current_format; } set { bool f = !m_bpu_mf_oetf30_current_format.m_fource; m_bpu_mf_oetf30_current_format = value; m_bpu_mf_oetf30_current_format.m_fource = f; NotifyChanged("BpuMfOetf30CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_oetf31_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfOetf31CurrentFormat { get { return m_bpu_mf_oetf31_current_format; } set { bool f = !m_bpu_mf_oetf31_current_format.m_fource; m_bpu_mf_oetf31_current_format = value; m_bpu_mf_oetf31_current_format.m_fource = f; NotifyChanged("BpuMfOetf31CurrentFormat"); } }
        /// <summary>
        /// Like every wrapper setter, this one ends in NotifyChanged with the string
        /// BpuMfOetf32CurrentFormat. That string is the only link between the stored field and the
        /// name a listener receives.
        /// </summary>
        private CnaMultiFormatValue m_bpu_mf_oetf32_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfOetf32CurrentFormat { get { return m_bpu_mf_oetf32_current_format; } set { bool f = !m_bpu_mf_oetf32_current_format.m_fource; m_bpu_mf_oetf32_current_format = value; m_bpu_mf_oetf32_current_format.m_fource = f; NotifyChanged("BpuMfOetf32CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_oetf33_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfOetf33CurrentFormat { get { return m_bpu_mf_oetf33_current_format; } set { bool f = !m_bpu_mf_oetf33_current_format.m_fource; m_bpu_mf_oetf33_current_format = value; m_bpu_mf_oetf33_current_format.m_fource = f; NotifyChanged("BpuMfOetf33CurrentFormat"); } }
        /// <summary>
        /// SignalSource is the fourth numbered series, again 33 slots from 1 to 33 in textual
        /// order. Together the four series account for 111 CnaMultiFormatValue properties: 33 + 33
        /// + 12 + 33.
        /// </summary>
        private CnaMultiFormatValue m_bpu_mf_signal_source10_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfSignalSource10CurrentFormat { get { return m_bpu_mf_signal_source10_current_format; } set { bool f = !m_bpu_mf_signal_source10_current_format.m_fource; m_bpu_mf_signal_source10_current_format = value; m_bpu_mf_signal_source10_current_format.m_fource = f; NotifyChanged("BpuMfSignalSource10CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_signal_source11_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfSignalSource11CurrentFormat { get { return m_bpu_mf_signal_source11_current_format; } set { bool f = !m_bpu_mf_signal_source11_current_format.m_fource; m_bpu_mf_signal_source11_current_format = value; m_bpu_mf_signal_source11_current_format.m_fource = f; NotifyChanged("BpuMfSignalSource11CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_signal_source12_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfSignalSource12CurrentFormat { get { return m_bpu_mf_signal_source12_current_format; } set { bool f = !m_bpu_mf_signal_source12_current_format.m_fource; m_bpu_mf_signal_source12_current_format = value; m_bpu_mf_signal_source12_current_format.m_fource = f; NotifyChanged("BpuMfSignalSource12CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_signal_source13_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfSignalSource13CurrentFormat { get { return m_bpu_mf_signal_source13_current_format; } set { bool f = !m_bpu_mf_signal_source13_current_format.m_fource; m_bpu_mf_signal_source13_current_format = value; m_bpu_mf_signal_source13_current_format.m_fource = f; NotifyChanged("BpuMfSignalSource13CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_signal_source14_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfSignalSource14CurrentFormat { get { return m_bpu_mf_signal_source14_current_format; } set { bool f = !m_bpu_mf_signal_source14_current_format.m_fource; m_bpu_mf_signal_source14_current_format = value; m_bpu_mf_signal_source14_current_format.m_fource = f; NotifyChanged("BpuMfSignalSource14CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_signal_source15_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfSignalSource15CurrentFormat { get { return m_bpu_mf_signal_source15_current_format; } set { bool f = !m_bpu_mf_signal_source15_current_format.m_fource; m_bpu_mf_signal_source15_current_format = value; m_bpu_mf_signal_source15_current_format.m_fource = f; NotifyChanged("BpuMfSignalSource15CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_signal_source16_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfSignalSource16CurrentFormat { get { return m_bpu_mf_signal_source16_current_format; } set { bool f = !m_bpu_mf_signal_source16_current_format.m_fource; m_bpu_mf_signal_source16_current_format = value; m_bpu_mf_signal_source16_current_format.m_fource = f; NotifyChanged("BpuMfSignalSource16CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_signal_source17_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfSignalSource17CurrentFormat { get { return m_bpu_mf_signal_source17_current_format; } set { bool f = !m_bpu_mf_signal_source17_current_format.m_fource; m_bpu_mf_signal_source17_current_format = value; m_bpu_mf_signal_source17_current_format.m_fource = f; NotifyChanged("BpuMfSignalSource17CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_signal_source18_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfSignalSource18CurrentFormat { get { return m_bpu_mf_signal_source18_current_format; } set { bool f = !m_bpu_mf_signal_source18_current_format.m_fource; m_bpu_mf_signal_source18_current_format = value; m_bpu_mf_signal_source18_current_format.m_fource = f; NotifyChanged("BpuMfSignalSource18CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_signal_source19_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfSignalSource19CurrentFormat { get { return m_bpu_mf_signal_source19_current_format; } set { bool f = !m_bpu_mf_signal_source19_current_format.m_fource; m_bpu_mf_signal_source19_current_format = value; m_bpu_mf_signal_source19_current_format.m_fource = f; NotifyChanged("BpuMfSignalSource19CurrentFormat"); } }
        /// <summary>
        /// Slot 1 of SignalSource sits after 19 because of the name ordering, as slot 1 does in the
        /// other series.
        /// </summary>
        private CnaMultiFormatValue m_bpu_mf_signal_source1_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfSignalSource1CurrentFormat { get { return m_bpu_mf_signal_source1_current_format; } set { bool f = !m_bpu_mf_signal_source1_current_format.m_fource; m_bpu_mf_signal_source1_current_format = value; m_bpu_mf_signal_source1_current_format.m_fource = f; NotifyChanged("BpuMfSignalSource1CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_signal_source20_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfSignalSource20CurrentFormat { get { return m_bpu_mf_signal_source20_current_format; } set { bool f = !m_bpu_mf_signal_source20_current_format.m_fource; m_bpu_mf_signal_source20_current_format = value; m_bpu_mf_signal_source20_current_format.m_fource = f; NotifyChanged("BpuMfSignalSource20CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_signal_source21_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfSignalSource21CurrentFormat { get { return m_bpu_mf_signal_source21_current_format; } set { bool f = !m_bpu_mf_signal_source21_current_format.m_fource; m_bpu_mf_signal_source21_current_format = value; m_bpu_mf_signal_source21_current_format.m_fource = f; NotifyChanged("BpuMfSignalSource21CurrentFormat"); } }
        /// <summary>
        /// Each SignalSource setter stores into its own field only. Writing slot 22 has no effect
        /// on the Oetf, Look or ColorSpace slots that carry the same number.
        /// </summary>
        private CnaMultiFormatValue m_bpu_mf_signal_source22_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfSignalSource22CurrentFormat { get { return m_bpu_mf_signal_source22_current_format; } set { bool f = !m_bpu_mf_signal_source22_current_format.m_fource; m_bpu_mf_signal_source22_current_format = value; m_bpu_mf_signal_source22_current_format.m_fource = f; NotifyChanged("BpuMfSignalSource22CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_signal_source23_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfSignalSource23CurrentFormat { get { return m_bpu_mf_signal_source23_current_format; } set { bool f = !m_bpu_mf_signal_source23_current_format.m_fource; m_bpu_mf_signal_source23_current_format = value; m_bpu_mf_signal_source23_current_format.m_fource = f; NotifyChanged("BpuMfSignalSource23CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_signal_source24_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfSignalSource24CurrentFormat { get { return m_bpu_mf_signal_source24_current_format; } set { bool f = !m_bpu_mf_signal_source24_current_format.m_fource; m_bpu_mf_signal_source24_current_format = value; m_bpu_mf_signal_source24_current_format.m_fource = f; NotifyChanged("BpuMfSignalSource24CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_signal_source25_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfSignalSource25CurrentFormat { get { return m_bpu_mf_signal_source25_current_format; } set { bool f = !m_bpu_mf_signal_source25_current_format.m_fource; m_bpu_mf_signal_source25_current_format = value; m_bpu_mf_signal_source25_current_format.m_fource = f; NotifyChanged("BpuMfSignalSource25CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_signal_source26_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfSignalSource26CurrentFormat { get { return m_bpu_mf_signal_source26_current_format; } set { bool f = !m_bpu_mf_signal_source26_current_format.m_fource; m_bpu_mf_signal_source26_current_format = value; m_bpu_mf_signal_source26_current_format.m_fource = f; NotifyChanged("BpuMfSignalSource26CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_signal_source27_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfSignalSource27CurrentFormat { get { return m_bpu_mf_signal_source27_current_format; } set { bool f = !m_bpu_mf_signal_source27_current_format.m_fource; m_bpu_mf_signal_source27_current_format = value; m_bpu_mf_signal_source27_current_format.m_fource = f; NotifyChanged("BpuMfSignalSource27CurrentFormat"); } }
        /// <summary>
        /// Starting from a stored flag of true, one assignment here leaves it false and a second
        /// leaves it true again. The toggle never depends on the slot number or on the content of
        /// the format value.
        /// </summary>
        private CnaMultiFormatValue m_bpu_mf_signal_source28_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfSignalSource28CurrentFormat { get { return m_bpu_mf_signal_source28_current_format; } set { bool f = !m_bpu_mf_signal_source28_current_format.m_fource; m_bpu_mf_signal_source28_current_format = value; m_bpu_mf_signal_source28_current_format.m_fource = f; NotifyChanged("BpuMfSignalSource28CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_signal_source29_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfSignalSource29CurrentFormat { get { return m_bpu_mf_signal_source29_current_format; } set { bool f = !m_bpu_mf_signal_source29_current_format.m_fource; m_bpu_mf_signal_source29_current_format = value; m_bpu_mf_signal_source29_current_format.m_fource = f; NotifyChanged("BpuMfSignalSource29CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_signal_source2_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfSignalSource2CurrentFormat { get { return m_bpu_mf_signal_source2_current_format; } set { bool f = !m_bpu_mf_signal_source2_current_format.m_fource; m_bpu_mf_signal_source2_current_format = value; m_bpu_mf_signal_source2_current_format.m_fource = f; NotifyChanged("BpuMfSignalSource2CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_signal_source30_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfSignalSource30CurrentFormat { get { return m_bpu_mf_signal_source30_current_format; } set { bool f = !m_bpu_mf_signal_source30_current_format.m_fource; m_bpu_mf_signal_source30_current_format = value; m_bpu_mf_signal_source30_current_format.m_fource = f; NotifyChanged("BpuMfSignalSource30CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_signal_source31_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfSignalSource31CurrentFormat { get { return m_bpu_mf_signal_source31_current_format; } set { bool f = !m_bpu_mf_signal_source31_current_format.m_fource; m_bpu_mf_signal_source31_current_format = value; m_bpu_mf_signal_source31_current_format.m_fource = f; NotifyChanged("BpuMfSignalSource31CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_signal_source32_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfSignalSource32CurrentFormat { get { return m_bpu_mf_signal_source32_current_format; } set { bool f = !m_bpu_mf_signal_source32_current_format.m_fource; m_bpu_mf_signal_source32_current_format = value; m_bpu_mf_signal_source32_current_format.m_fource = f; NotifyChanged("BpuMfSignalSource32CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_signal_source33_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfSignalSource33CurrentFormat { get { return m_bpu_mf_signal_source33_current_format; } set { bool f = !m_bpu_mf_signal_source33_current_format.m_fource; m_bpu_mf_signal_source33_current_format = value; m_bpu_mf_signal_source33_current_format.m_fource = f; NotifyChanged("BpuMfSignalSource33CurrentFormat"); } }
        /// <summary>
        /// Slot 3 follows slot 33 because "3_" sorts after "33". Slots 3 to 9 then run in numeric
        /// order to the end of the series.
        /// </summary>
        private CnaMultiFormatValue m_bpu_mf_signal_source3_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfSignalSource3CurrentFormat { get { return m_bpu_mf_signal_source3_current_format; } set { bool f = !m_bpu_mf_signal_source3_current_format.m_fource; m_bpu_mf_signal_source3_current_format = value; m_bpu_mf_signal_source3_current_format.m_fource = f; NotifyChanged("BpuMfSignalSource3CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_signal_source4_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfSignalSource4CurrentFormat { get { return m_bpu_mf_signal_source4_current_format; } set { bool f = !m_bpu_mf_signal_source4_current_format.m_fource; m_bpu_mf_signal_source4_current_format = value; m_bpu_mf_signal_source4_current_format.m_fource = f; NotifyChanged("BpuMfSignalSource4CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_signal_source5_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfSignalSource5CurrentFormat { get { return m_bpu_mf_signal_source5_current_format; } set { bool f = !m_bpu_mf_signal_source5_current_format.m_fource; m_bpu_mf_signal_source5_current_format = value; m_bpu_mf_signal_source5_current_format.m_fource = f; NotifyChanged("BpuMfSignalSource5CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_signal_source6_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfSignalSource6CurrentFormat { get { return m_bpu_mf_signal_source6_current_format; } set { bool f = !m_bpu_mf_signal_source6_current_format.m_fource; m_bpu_mf_signal_source6_current_format = value; m_bpu_mf_signal_source6_current_format.m_fource = f; NotifyChanged("BpuMfSignalSource6CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_signal_source7_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfSignalSource7CurrentFormat { get { return m_bpu_mf_signal_source7_current_format; } set { bool f = !m_bpu_mf_signal_source7_current_format.m_fource; m_bpu_mf_signal_source7_current_format = value; m_bpu_mf_signal_source7_current_format.m_fource = f; NotifyChanged("BpuMfSignalSource7CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_signal_source8_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfSignalSource8CurrentFormat { get { return m_bpu_mf_signal_source8_current_format; } set { bool f = !m_bpu_mf_signal_source8_current_format.m_fource; m_bpu_mf_signal_source8_current_format = value; m_bpu_mf_signal_source8_current_format.m_fource = f; NotifyChanged("BpuMfSignalSource8CurrentFormat"); } }
        private CnaMultiFormatValue m_bpu_mf_signal_source9_current_format;
        [XmlIgnore]
        public CnaMultiFormatValue BpuMfSignalSource9CurrentFormat { get { return m_bpu_mf_signal_source9_current_format; } set { bool f = !m_bpu_mf_signal_source9_current_format.m_fource; m_bpu_mf_signal_source9_current_format = value; m_bpu_mf_signal_source9_current_format.m_fource = f; NotifyChanged("BpuMfSignalSource9CurrentFormat"); } }
        /// <summary>
        /// The CCU values follow, each wrapped and toggled the same way. Their types vary (bool,
        /// int, diagnosis status array, ushort, uint, string), but apart from field and name the
        /// setter body is the same for each.
        /// </summary>
        private CnaBoolValue m_ccu_bc_system_freq1000;
        [XmlIgnore]
        public CnaBoolValue CcuBcSystemFreq1000 { get { return m_ccu_bc_system_freq1000; } set { bool f = !m_ccu_bc_system_freq1000.m_fource; m_ccu_bc_system_freq1000 = value; m_ccu_bc_system_freq1000.m_fource = f; NotifyChanged("CcuBcSystemFreq1000"); } }
        /// <summary>
        /// CcuCameraNo is stored separately from the public m_cameraNumber field used for XML. This
        /// property is excluded from XML and its setter does not write m_cameraNumber, so a saved
        /// camera number comes from that field, not from here.
        /// </summary>
        private CnaIntValue m_ccu_camera_no;
        [XmlIgnore]
        public CnaIntValue CcuCameraNo { get { return m_ccu_camera_no; } set { bool f = !m_ccu_camera_no.m_fource; m_ccu_camera_no = value; m_ccu_camera_no.m_fource = f; NotifyChanged("CcuCameraNo"); } }
        /// <summary>
        /// A whole diagnosis status array value is replaced in one assignment. Changing something
        /// inside the stored value without calling this setter raises no notification and flips no
        /// flag.
        /// </summary>
        private CnaDiagnosisStatusArrayValue m_ccu_diagnosis_status;
        [XmlIgnore]
        public CnaDiagnosisStatusArrayValue CcuDiagnosisStatus { get { return m_ccu_diagnosis_status; } set { bool f = !m_ccu_diagnosis_status.m_fource; m_ccu_diagnosis_status = value; m_ccu_diagnosis_status.m_fource = f; NotifyChanged("CcuDiagnosisStatus"); } }
        /// <summary>
        /// CcuName holds a ushort wrapper rather than a string wrapper. The setter does no lookup
        /// or conversion and stores the value as given.
        /// </summary>
        private CnaUShortValue m_ccu_name;
        [XmlIgnore]
        public CnaUShortValue CcuName { get { return m_ccu_name; } set { bool f = !m_ccu_name.m_fource; m_ccu_name = value; m_ccu_name.m_fource = f; NotifyChanged("CcuName"); } }
        /// <summary>
        /// CcuOperaitonHours, ChuOperaitonHours and ChuAnOperaitonHours are three separate
        /// CnaIntValue fields. Updating one leaves the others, and their flags, untouched.
        /// </summary>
        private CnaIntValue m_ccu_operaiton_hours;
        [XmlIgnore]
        public CnaIntValue CcuOperaitonHours { get { return m_ccu_operaiton_hours; } set { bool f = !m_ccu_operaiton_hours.m_fource; m_ccu_operaiton_hours = value; m_ccu_operaiton_hours.m_fource = f; NotifyChanged("CcuOperaitonHours"); } }
        /// <summary>
        /// CcuSkinGateOn is stored apart from the per-channel Skindetail gate switches further
        /// down. Setting it does not change any of those three.
        /// </summary>
        private CnaBoolValue m_ccu_skin_gate_on;
        [XmlIgnore]
        public CnaBoolValue CcuSkinGateOn { get { return m_ccu_skin_gate_on; } set { bool f = !m_ccu_skin_gate_on.m_fource; m_ccu_skin_gate_on = value; m_ccu_skin_gate_on.m_fource = f; NotifyChanged("CcuSkinGateOn"); } }
        /// <summary>
        /// The serial number is a uint wrapper and the software version is a string wrapper. Both
        /// are replaced whole, and neither is parsed or compared here.
        /// </summary>
        private CnaUIntValue m_ccu_system_serial_no;
        [XmlIgnore]
        public CnaUIntValue CcuSystemSerialNo { get { return m_ccu_system_serial_no; } set { bool f = !m_ccu_system_serial_no.m_fource; m_ccu_system_serial_no = value; m_ccu_system_serial_no.m_fource = f; NotifyChanged("CcuSystemSerialNo"); } }
        /// <summary>
        /// Because the string wrapper is treated the same way as the numeric ones, receiving an
        /// identical version text again still flips its flag and notifies CcuSystemSoftVersion.
        /// </summary>
        private CnaStringValue m_ccu_system_soft_version;
        [XmlIgnore]
        public CnaStringValue CcuSystemSoftVersion { get { return m_ccu_system_soft_version; } set { bool f = !m_ccu_system_soft_version.m_fource; m_ccu_system_soft_version = value; m_ccu_system_soft_version.m_fource = f; NotifyChanged("CcuSystemSoftVersion"); } }
        private CnaIntValue m_chu_an_operaiton_hours;
        [XmlIgnore]
        public CnaIntValue ChuAnOperaitonHours { get { return m_chu_an_operaiton_hours; } set { bool f = !m_chu_an_operaiton_hours.m_fource; m_chu_an_operaiton_hours = value; m_chu_an_operaiton_hours.m_fource = f; NotifyChanged("ChuAnOperaitonHours"); } }
        /// <summary>
        /// ChuCableDiagnosisStatus is a single CnaDiagnosisStatusValue, unlike ChuDiagnosisStatus
        /// below, which uses the array type. Assigning one has no effect on the other.
        /// </summary>
        private CnaDiagnosisStatusValue m_chu_cable_diagnosis_status;
        [XmlIgnore]
        public CnaDiagnosisStatusValue ChuCableDiagnosisStatus { get { return m_chu_cable_diagnosis_status; } set { bool f = !m_chu_cable_diagnosis_status.m_fource; m_chu_cable_diagnosis_status = value; m_chu_cable_diagnosis_status.m_fource = f; NotifyChanged("ChuCableDiagnosisStatus"); } }
        /// <summary>
        /// ChuCameraNo and CcuCameraNo have separate fields and separate flags, and nothing here
        /// compares them. Two different numbers are both stored as they arrive.
        /// </summary>
        private CnaIntValue m_chu_camera_no;
        [XmlIgnore]
        public CnaIntValue ChuCameraNo { get { return m_chu_camera_no; } set { bool f = !m_chu_camera_no.m_fource; m_chu_camera_no = value; m_chu_camera_no.m_fource = f; NotifyChanged("ChuCameraNo"); } }
        private CnaDiagnosisStatusArrayValue m_chu_diagnosis_status;
        [XmlIgnore]
        public CnaDiagnosisStatusArrayValue ChuDiagnosisStatus { get { return m_chu_diagnosis_status; } set { bool f = !m_chu_diagnosis_status.m_fource; m_chu_diagnosis_status = value; m_chu_diagnosis_status.m_fource = f; NotifyChanged("ChuDiagnosisStatus"); } }
        private CnaUShortValue m_chu_name;
        [XmlIgnore]
        public CnaUShortValue ChuName { get { return m_chu_name; } set { bool f = !m_chu_name.m_fource; m_chu_name = value; m_chu_name.m_fource = f; NotifyChanged("ChuName"); } }
        private CnaIntValue m_chu_operaiton_hours;
        [XmlIgnore]
        public CnaIntValue ChuOperaitonHours { get { return m_chu_operaiton_hours; } set { bool f = !m_chu_operaiton_hours.m_fource; m_chu_operaiton_hours = value; m_chu_operaiton_hours.m_fource = f; NotifyChanged("ChuOperaitonHours"); } }
        /// <summary>
        /// The CHU identity fields mirror the CCU ones field for field: name, hours, serial number
        /// and software version. Each is stored and notified independently of its CCU counterpart.
        /// </summary>
        private CnaUIntValue m_chu_system_serial_no;
        [XmlIgnore]
        public CnaUIntValue ChuSystemSerialNo { get { return m_chu_system_serial_no; } set { bool f = !m_chu_system_serial_no.m_fource; m_chu_system_serial_no = value; m_chu_system_serial_no.m_fource = f; NotifyChanged("ChuSystemSerialNo"); } }
        private CnaStringValue m_chu_system_soft_version;
        [XmlIgnore]
        public CnaStringValue ChuSystemSoftVersion { get { return m_chu_system_soft_version; } set { bool f = !m_chu_system_soft_version.m_fource; m_chu_system_soft_version = value; m_chu_system_soft_version.m_fource = f; NotifyChanged("ChuSystemSoftVersion"); } }
        /// <summary>
        /// The Detail values run to DetailWLimiter. Their switches (DetailOn, DetailFineDetailOn,
        /// DetailKneeApertureOn, DetailLevelDepOn) are separate CnaBoolValue fields, and writing
        /// DetailOn does not clear or alter the levels stored alongside it.
        /// </summary>
        private CnaShortValue m_detail_blimiter;
        [XmlIgnore]
        public CnaShortValue DetailBLimiter { get { return m_detail_blimiter; } set { bool f = !m_detail_blimiter.m_fource; m_detail_blimiter = value; m_detail_blimiter.m_fource = f; NotifyChanged("DetailBLimiter"); } }
        private CnaShortValue m_detail_crispening;
        [XmlIgnore]
        public CnaShortValue DetailCrispening { get { return m_detail_crispening; } set { bool f = !m_detail_crispening.m_fource; m_detail_crispening = value; m_detail_crispening.m_fource = f; NotifyChanged("DetailCrispening"); } }
        /// <summary>
        /// DetailDetailComb is stored like any other short wrapper. The repeated word in its name
        /// is part of the property name and of the notified string, and both must match.
        /// </summary>
        private CnaShortValue m_detail_detail_comb;
        [XmlIgnore]
        public CnaShortValue DetailDetailComb { get { return m_detail_detail_comb; } set { bool f = !m_detail_detail_comb.m_fource; m_detail_detail_comb = value; m_detail_detail_comb.m_fource = f; NotifyChanged("DetailDetailComb"); } }
        private CnaShortValue m_detail_fine;
        [XmlIgnore]
        public CnaShortValue DetailFine { get { return m_detail_fine; } set { bool f = !m_detail_fine.m_fource; m_detail_fine = value; m_detail_fine.m_fource = f; NotifyChanged("DetailFine"); } }
        private CnaBoolValue m_detail_fine_detail_on;
        [XmlIgnore]
        public CnaBoolValue DetailFineDetailOn { get { return m_detail_fine_detail_on; } set { bool f = !m_detail_fine_detail_on.m_fource; m_detail_fine_detail_on = value; m_detail_fine_detail_on.m_fource = f; NotifyChanged("DetailFineDetailOn"); } }
        /// <summary>
        /// No setter here ties DetailFrequency to DetailMainResolution or DetailHvRatio. Each can
        /// be written in any order, and each write produces its own notification.
        /// </summary>
        private CnaShortValue m_detail_frequency;
        [XmlIgnore]
        public CnaShortValue DetailFrequency { get { return m_detail_frequency; } set { bool f = !m_detail_frequency.m_fource; m_detail_frequency = value; m_detail_frequency.m_fource = f; NotifyChanged("DetailFrequency"); } }
        private CnaShortValue m_detail_hv_ratio;
        [XmlIgnore]
        public CnaShortValue DetailHvRatio { get { return m_detail_hv_ratio; } set { bool f = !m_detail_hv_ratio.m_fource; m_detail_hv_ratio = value; m_detail_hv_ratio.m_fource = f; NotifyChanged("DetailHvRatio"); } }
        private CnaShortValue m_detail_knee_aperture;
        [XmlIgnore]
        public CnaShortValue DetailKneeAperture { get { return m_detail_knee_aperture; } set { bool f = !m_detail_knee_aperture.m_fource; m_detail_knee_aperture = value; m_detail_knee_aperture.m_fource = f; NotifyChanged("DetailKneeAperture"); } }
        private CnaBoolValue m_detail_knee_aperture_on;
        [XmlIgnore]
        public CnaBoolValue DetailKneeApertureOn { get { return m_detail_knee_aperture_on; } set { bool f = !m_detail_knee_aperture_on.m_fource; m_detail_knee_aperture_on = value; m_detail_knee_aperture_on.m_fource = f; NotifyChanged("DetailKneeApertureOn"); } }
        /// <summary>
        /// DetailLevel and DetailLevelDep share a prefix but not storage. Each assignment flips
        /// only its own flag.
        /// </summary>
        private CnaShortValue m_detail_level;
        [XmlIgnore]
        public CnaShortValue DetailLevel { get { return m_detail_level; } set { bool f = !m_detail_level.m_fource; m_detail_level = value; m_detail_level.m_fource = f; NotifyChanged("DetailLevel"); } }
        private CnaShortValue m_detail_level_dep;
        [XmlIgnore]
        public CnaShortValue DetailLevelDep { get { return m_detail_level_dep; } set { bool f = !m_detail_level_dep.m_fource; m_detail_level_dep = value; m_detail_level_dep.m_fource = f; NotifyChanged("DetailLevelDep"); } }
        /// <summary>
        /// DetailLevelDepOn gates nothing in this code. DetailLevelDep is stored and notified
        /// whatever this switch holds.
        /// </summary>
        private CnaBoolValue m_detail_level_dep_on;
        [XmlIgnore]
        public CnaBoolValue DetailLevelDepOn { get { return m_detail_level_dep_on; } set { bool f = !m_detail_level_dep_on.m_fource; m_detail_level_dep_on = value; m_detail_level_dep_on.m_fource = f; NotifyChanged("DetailLevelDepOn"); } }
        private CnaShortValue m_detail_limiter;
        [XmlIgnore]
        public CnaShortValue DetailLimiter { get { return m_detail_limiter; } set { bool f = !m_detail_limiter.m_fource; m_detail_limiter = value; m_detail_limiter.m_fource = f; NotifyChanged("DetailLimiter"); } }
        /// <summary>
        /// DetailMainResolution uses a byte wrapper, while most Detail values use short wrappers.
        /// The setter logic is the same for both.
        /// </summary>
        private CnaByteValue m_detail_main_resolution;
        [XmlIgnore]
        public CnaByteValue DetailMainResolution { get { return m_detail_main_resolution; } set { bool f = !m_detail_main_resolution.m_fource; m_detail_main_resolution = value; m_detail_main_resolution.m_fource = f; NotifyChanged("DetailMainResolution"); } }
        private CnaShortValue m_detail_mix_ratio;
        [XmlIgnore]
        public CnaShortValue DetailMixRatio { get { return m_detail_mix_ratio; } set { bool f = !m_detail_mix_ratio.m_fource; m_detail_mix_ratio = value; m_detail_mix_ratio.m_fource = f; NotifyChanged("DetailMixRatio"); } }
        /// <summary>
        /// Writing DetailOn sends one notification for DetailOn only. Listeners of DetailLevel or
        /// the limiter values hear nothing unless those properties are set too.
        /// </summary>
        private CnaBoolValue m_detail_on;
        [XmlIgnore]
        public CnaBoolValue DetailOn { get { return m_detail_on; } set { bool f = !m_detail_on.m_fource; m_detail_on = value; m_detail_on.m_fource = f; NotifyChanged("DetailOn"); } }
        private CnaShortValue m_detail_wlimiter;
        [XmlIgnore]
        public CnaShortValue DetailWLimiter { get { return m_detail_wlimiter; } set { bool f = !m_detail_wlimiter.m_fource; m_detail_wlimiter = value; m_detail_wlimiter.m_fource = f; NotifyChanged("DetailWLimiter"); } }
        /// <summary>
        /// ExtModelCode is a CnaShortValue kept apart from the public short m_extModelCode used for
        /// XML. This property is excluded from XML and does not write that field, so a saved file
        /// holds whatever m_extModelCode contains.
        /// </summary>
        private CnaShortValue m_ext_model_code;
        [XmlIgnore]
        public CnaShortValue ExtModelCode { get { return m_ext_model_code; } set { bool f = !m_ext_model_code.m_fource; m_ext_model_code = value; m_ext_model_code.m_fource = f; NotifyChanged("ExtModelCode"); } }
        /// <summary>
        /// Flare has the R, G, B and Master set plus FlareOn, laid out like Black and Blackgamma,
        /// with each member flipping only its own flag.
        /// </summary>
        private CnaShortValue m_flare_b;
        [XmlIgnore]
        public CnaShortValue FlareB { get { return m_flare_b; } set { bool f = !m_flare_b.m_fource; m_flare_b = value; m_flare_b.m_fource = f; NotifyChanged("FlareB"); } }
        private CnaShortValue m_flare_g;
        [XmlIgnore]
        public CnaShortValue FlareG { get { return m_flare_g; } set { bool f = !m_flare_g.m_fource; m_flare_g = value; m_flare_g.m_fource = f; NotifyChanged("FlareG"); } }
        private CnaShortValue m_flare_master;
        [XmlIgnore]
        public CnaShortValue FlareMaster { get { return m_flare_master; } set { bool f = !m_flare_master.m_fource; m_flare_master = value; m_flare_master.m_fource = f; NotifyChanged("FlareMaster"); } }
        /// <summary>
        /// FlareOn holding an off value does not stop FlareR, FlareG, FlareB or FlareMaster from
        /// being stored and notified.
        /// </summary>
        private CnaBoolValue m_flare_on;
        [XmlIgnore]
        public CnaBoolValue FlareOn { get { return m_flare_on; } set { bool f = !m_flare_on.m_fource; m_flare_on = value; m_flare_on.m_fource = f; NotifyChanged("FlareOn"); } }
        private CnaShortValue m_flare_r;
        [XmlIgnore]
        public CnaShortValue FlareR { get { return m_flare_r; } set { bool f = !m_flare_r.m_fource; m_flare_r = value; m_flare_r.m_fource = f; NotifyChanged("FlareR"); } }
        /// <summary>
        /// The Gamma values are the R, G, B and Master shorts, an on switch, and GammaStep as a
        /// byte wrapper. GammaStep is only stored; none of the other four are derived from it here.
        /// </summary>
        private CnaShortValue m_gamma_b;
        [XmlIgnore]
        public CnaShortValue GammaB { get { return m_gamma_b; } set { bool f = !m_gamma_b.m_fource; m_gamma_b = value; m_gamma_b.m_fource = f; NotifyChanged("GammaB"); } }
        private CnaShortValue m_gamma_g;
        [XmlIgnore]
        public CnaShortValue GammaG { get { return m_gamma_g; } set { bool f = !m_gamma_g.m_fource; m_gamma_g = value; m_gamma_g.m_fource = f; NotifyChanged("GammaG"); } }
        private CnaShortValue m_gamma_master;
        [XmlIgnore]
        public CnaShortValue GammaMaster { get { return m_gamma_master; } set { bool f = !m_gamma_master.m_fource; m_gamma_master = value; m_gamma_master.m_fource = f; NotifyChanged("GammaMaster"); } }
        /// <summary>
        /// If GammaOn is assigned twice in a row with the same content, its stored flag ends where
        /// it began, yet two GammaOn notifications have gone out.
        /// </summary>
        private CnaBoolValue m_gamma_on;
        [XmlIgnore]
        public CnaBoolValue GammaOn { get { return m_gamma_on; } set { bool f = !m_gamma_on.m_fource; m_gamma_on = value; m_gamma_on.m_fource = f; NotifyChanged("GammaOn"); } }
        private CnaShortValue m_gamma_r;
        [XmlIgnore]
        public CnaShortValue GammaR { get { return m_gamma_r; } set { bool f = !m_gamma_r.m_fource; m_gamma_r = value; m_gamma_r.m_fource = f; NotifyChanged("GammaR"); } }
        private CnaByteValue m_gamma_step;
        [XmlIgnore]
        public CnaByteValue GammaStep { get { return m_gamma_step; } set { bool f = !m_gamma_step.m_fource; m_gamma_step = value; m_gamma_step.m_fource = f; NotifyChanged("GammaStep"); } }
        /// <summary>
        /// KneeMaxOn, KneeOn, KneeSatOn and SoftKneeOn are four separate switches, and no interlock
        /// between them exists in this code.
        /// </summary>
        private CnaBoolValue m_knee_max_on;
        [XmlIgnore]
        public CnaBoolValue KneeMaxOn { get { return m_knee_max_on; } set { bool f = !m_knee_max_on.m_fource; m_knee_max_on = value; m_knee_max_on.m_fource = f; NotifyChanged("KneeMaxOn"); } }
        private CnaBoolValue m_knee_on;
        [XmlIgnore]
        public CnaBoolValue KneeOn { get { return m_knee_on; } set { bool f = !m_knee_on.m_fource; m_knee_on = value; m_knee_on.m_fource = f; NotifyChanged("KneeOn"); } }
        private CnaShortValue m_knee_sat;
        [XmlIgnore]
        public CnaShortValue KneeSat { get { return m_knee_sat; } set { bool f = !m_knee_sat.m_fource; m_knee_sat = value; m_knee_sat.m_fource = f; NotifyChanged("KneeSat"); } }
        private CnaBoolValue m_knee_sat_on;
        [XmlIgnore]
        public CnaBoolValue KneeSatOn { get { return m_knee_sat_on; } set { bool f = !m_knee_sat_on.m_fource; m_knee_sat_on = value; m_knee_sat_on.m_fource = f; NotifyChanged("KneeSatOn"); } }
        /// <summary>
        /// Kneepoint and Kneeslope each use the R, G, B and Master layout. These setters do not
        /// pass a Master change on to the colour channels.
        /// </summary>
        private CnaShortValue m_kneepoint_b;
        [XmlIgnore]
        public CnaShortValue KneepointB { get { return m_kneepoint_b; } set { bool f = !m_kneepoint_b.m_fource; m_kneepoint_b = value; m_kneepoint_b.m_fource = f; NotifyChanged("KneepointB"); } }
        private CnaShortValue m_kneepoint_g;
        [XmlIgnore]
        public CnaShortValue KneepointG { get { return m_kneepoint_g; } set { bool f = !m_kneepoint_g.m_fource; m_kneepoint_g = value; m_kneepoint_g.m_fource = f; NotifyChanged("KneepointG"); } }
        private CnaShortValue m_kneepoint_master;
        [XmlIgnore]
        public CnaShortValue KneepointMaster { get { return m_kneepoint_master; } set { bool f = !m_kneepoint_master.m_fource; m_kneepoint_master = value; m_kneepoint_master.m_fource = f; NotifyChanged("KneepointMaster"); } }
        private CnaShortValue m_kneepoint_r;
        [XmlIgnore]
        public CnaShortValue KneepointR { get { return m_kneepoint_r; } set { bool f = !m_kneepoint_r.m_fource; m_kneepoint_r = value; m_kneepoint_r.m_fource = f; NotifyChanged("KneepointR"); } }
        /// <summary>
        /// A Kneeslope channel and the Kneepoint channel of the same colour are unrelated fields.
        /// Setting KneeslopeB leaves KneepointB and its flag unchanged.
        /// </summary>
        private CnaShortValue m_kneeslope_b;
        [XmlIgnore]
        public CnaShortValue KneeslopeB { get { return m_kneeslope_b; } set { bool f = !m_kneeslope_b.m_fource; m_kneeslope_b = value; m_kneeslope_b.m_fource = f; NotifyChanged("KneeslopeB"); } }
        private CnaShortValue m_kneeslope_g;
        [XmlIgnore]
        public CnaShortValue KneeslopeG { get { return m_kneeslope_g; } set { bool f = !m_kneeslope_g.m_fource; m_kneeslope_g = value; m_kneeslope_g.m_fource = f; NotifyChanged("KneeslopeG"); } }
        private CnaShortValue m_kneeslope_master;
        [XmlIgnore]
        public CnaShortValue KneeslopeMaster { get { return m_kneeslope_master; } set { bool f = !m_kneeslope_master.m_fource; m_kneeslope_master = value; m_kneeslope_master.m_fource = f; NotifyChanged("KneeslopeMaster"); } }
        private CnaShortValue m_kneeslope_r;
        [XmlIgnore]
        public CnaShortValue KneeslopeR { get { return m_kneeslope_r; } set { bool f = !m_kneeslope_r.m_fource; m_kneeslope_r = value; m_kneeslope_r.m_fource = f; NotifyChanged("KneeslopeR"); } }
        /// <summary>
        /// There are eleven hue properties, Matrix1Hue to Matrix11Hue, in textual order (10, 11,
        /// then 1 to 9). Each hue is independent of the others.
        /// </summary>
        private CnaShortValue m_matrix10_hue;
        [XmlIgnore]
        public CnaShortValue Matrix10Hue { get { return m_matrix10_hue; } set { bool f = !m_matrix10_hue.m_fource; m_matrix10_hue = value; m_matrix10_hue.m_fource = f; NotifyChanged("Matrix10Hue"); } }
        private CnaShortValue m_matrix11_hue;
        [XmlIgnore]
        public CnaShortValue Matrix11Hue { get { return m_matrix11_hue; } set { bool f = !m_matrix11_hue.m_fource; m_matrix11_hue = value; m_matrix11_hue.m_fource = f; NotifyChanged("Matrix11Hue"); } }
        private CnaShortValue m_matrix1_hue;
        [XmlIgnore]
        public CnaShortValue Matrix1Hue { get { return m_matrix1_hue; } set { bool f = !m_matrix1_hue.m_fource; m_matrix1_hue = value; m_matrix1_hue.m_fource = f; NotifyChanged("Matrix1Hue"); } }
        private CnaShortValue m_matrix2_hue;
        [XmlIgnore]
        public CnaShortValue Matrix2Hue { get { return m_matrix2_hue; } set { bool f = !m_matrix2_hue.m_fource; m_matrix2_hue = value; m_matrix2_hue.m_fource = f; NotifyChanged("Matrix2Hue"); } }
        private CnaShortValue m_matrix3_hue;
        [XmlIgnore]
        public CnaShortValue Matrix3Hue { get { return m_matrix3_hue; } set { bool f = !m_matrix3_hue.m_fource; m_matrix3_hue = value; m_matrix3_hue.m_fource = f; NotifyChanged("Matrix3Hue"); } }
        private CnaShortValue m_matrix4_hue;
        [XmlIgnore]
        public CnaShortValue Matrix4Hue { get { return m_matrix4_hue; } set { bool f = !m_matrix4_hue.m_fource; m_matrix4_hue = value; m_matrix4_hue.m_fource = f; NotifyChanged("Matrix4Hue"); } }
        /// <summary>
        /// No hue value wraps or clamps here. Whatever short the wrapper carries for Matrix5Hue is
        /// stored and announced as it is.
        /// </summary>
        private CnaShortValue m_matrix5_hue;
        [XmlIgnore]
        public CnaShortValue Matrix5Hue { get { return m_matrix5_hue; } set { bool f = !m_matrix5_hue.m_fource; m_matrix5_hue = value; m_matrix5_hue.m_fource = f; NotifyChanged("Matrix5Hue"); } }
        private CnaShortValue m_matrix6_hue;
        [XmlIgnore]
        public CnaShortValue Matrix6Hue { get { return m_matrix6_hue; } set { bool f = !m_matrix6_hue.m_fource; m_matrix6_hue = value; m_matrix6_hue.m_fource = f; NotifyChanged("Matrix6Hue"); } }
        private CnaShortValue m_matrix7_hue;
        [XmlIgnore]
        public CnaShortValue Matrix7Hue { get { return m_matrix7_hue; } set { bool f = !m_matrix7_hue.m_fource; m_matrix7_hue = value; m_matrix7_hue.m_fource = f; NotifyChanged("Matrix7Hue"); } }
        private CnaShortValue m_matrix8_hue;
        [XmlIgnore]
        public CnaShortValue Matrix8Hue { get { return m_matrix8_hue; } set { bool f = !m_matrix8_hue.m_fource; m_matrix8_hue = value; m_matrix8_hue.m_fource = f; NotifyChanged("Matrix8Hue"); } }
        private CnaShortValue m_matrix9_hue;
        [XmlIgnore]
        public CnaShortValue Matrix9Hue { get { return m_matrix9_hue; } set { bool f = !m_matrix9_hue.m_fource; m_matrix9_hue = value; m_matrix9_hue.m_fource = f; NotifyChanged("Matrix9Hue"); } }
        /// <summary>
        /// The six cross terms MatrixBG, MatrixBR, MatrixGB, MatrixGR, MatrixRB and MatrixRG are
        /// separate shorts. No setter keeps any pair of them in step.
        /// </summary>
        private CnaShortValue m_matrix_bg;
        [XmlIgnore]
        public CnaShortValue MatrixBG { get { return m_matrix_bg; } set { bool f = !m_matrix_bg.m_fource; m_matrix_bg = value; m_matrix_bg.m_fource = f; NotifyChanged("MatrixBG"); } }
        private CnaShortValue m_matrix_br;
        [XmlIgnore]
        public CnaShortValue MatrixBR { get { return m_matrix_br; } set { bool f = !m_matrix_br.m_fource; m_matrix_br = value; m_matrix_br.m_fource = f; NotifyChanged("MatrixBR"); } }
        private CnaShortValue m_matrix_gb;
        [XmlIgnore]
        public CnaShortValue MatrixGB { get { return m_matrix_gb; } set { bool f = !m_matrix_gb.m_fource; m_matrix_gb = value; m_matrix_gb.m_fource = f; NotifyChanged("MatrixGB"); } }
        private CnaShortValue m_matrix_gr;
        [XmlIgnore]
        public CnaShortValue MatrixGR { get { return m_matrix_gr; } set { bool f = !m_matrix_gr.m_fource; m_matrix_gr = value; m_matrix_gr.m_fource = f; NotifyChanged("MatrixGR"); } }
        /// <summary>
        /// MatrixGatePhase is a byte wrapper sorted among the short cross terms. Only its declared
        /// type differs; the setter body is the same.
        /// </summary>
        private CnaByteValue m_matrix_gate_phase;
        [XmlIgnore]
        public CnaByteValue MatrixGatePhase { get { return m_matrix_gate_phase; } set { bool f = !m_matrix_gate_phase.m_fource; m_matrix_gate_phase = value; m_matrix_gate_phase.m_fource = f; NotifyChanged("MatrixGatePhase"); } }
        private CnaShortValue m_matrix_rb;
        [XmlIgnore]
        public CnaShortValue MatrixRB { get { return m_matrix_rb; } set { bool f = !m_matrix_rb.m_fource; m_matrix_rb = value; m_matrix_rb.m_fource = f; NotifyChanged("MatrixRB"); } }
        private CnaShortValue m_matrix_rg;
        [XmlIgnore]
        public CnaShortValue MatrixRG { get { return m_matrix_rg; } set { bool f = !m_matrix_rg.m_fource; m_matrix_rg = value; m_matrix_rg.m_fource = f; NotifyChanged("MatrixRG"); } }
        /// <summary>
        /// Parallel is a plain bool, so unlike the wrapper properties it has no flag. It notifies
        /// on every write, including a rewrite of the same value.
        /// </summary>
        private bool m_parallel;
        [XmlIgnore]
        public bool Parallel { get { return m_parallel; } set { m_parallel = value; NotifyChanged("Parallel"); } }
        /// <summary>
        /// Each of the three Skindetail channels has the same seven properties: an auto hue status,
        /// gate and skin detail on switches, and level, phase, saturation and width shorts. Fields
        /// of channels 1, 2 and 3 never share storage.
        /// </summary>
        private CnaAutoSetupStatusValue m_skindetail1_auto_hue_ch;
        [XmlIgnore]
        public CnaAutoSetupStatusValue Skindetail1AutoHueCh { get { return m_skindetail1_auto_hue_ch; } set { bool f = !m_skindetail1_auto_hue_ch.m_fource; m_skindetail1_auto_hue_ch = value; m_skindetail1_auto_hue_ch.m_fource = f; NotifyChanged("Skindetail1AutoHueCh"); } }
        private CnaBoolValue m_skindetail1_gate_ch_on;
        [XmlIgnore]
        public CnaBoolValue Skindetail1GateChOn { get { return m_skindetail1_gate_ch_on; } set { bool f = !m_skindetail1_gate_ch_on.m_fource; m_skindetail1_gate_ch_on = value; m_skindetail1_gate_ch_on.m_fource = f; NotifyChanged("Skindetail1GateChOn"); } }
        /// <summary>
        /// A channel's level is stored whether or not its gate or skin detail switch is on. No
        /// setter in a channel reads another property of that channel.
        /// </summary>
        private CnaShortValue m_skindetail1_level;
        [XmlIgnore]
        public CnaShortValue Skindetail1Level { get { return m_skindetail1_level; } set { bool f = !m_skindetail1_level.m_fource; m_skindetail1_level = value; m_skindetail1_level.m_fource = f; NotifyChanged("Skindetail1Level"); } }
        private CnaShortValue m_skindetail1_phase;
        [XmlIgnore]
        public CnaShortValue Skindetail1Phase { get { return m_skindetail1_phase; } set { bool f = !m_skindetail1_phase.m_fource; m_skindetail1_phase = value; m_skindetail1_phase.m_fource = f; NotifyChanged("Skindetail1Phase"); } }
        private CnaShortValue m_skindetail1_saturation;
        [XmlIgnore]
        public CnaShortValue Skindetail1Saturation { get { return m_skindetail1_saturation; } set { bool f = !m_skindetail1_saturation.m_fource; m_skindetail1_saturation = value; m_skindetail1_saturation.m_fource = f; NotifyChanged("Skindetail1Saturation"); } }
        private CnaBoolValue m_skindetail1_skin_detail_ch_on;
        [XmlIgnore]
        public CnaBoolValue Skindetail1SkinDetailChOn { get { return m_skindetail1_skin_detail_ch_on; } set { bool f = !m_skindetail1_skin_detail_ch_on.m_fource; m_skindetail1_skin_detail_ch_on = value; m_skindetail1_skin_detail_ch_on.m_fource = f; NotifyChanged("Skindetail1SkinDetailChOn"); } }
        private CnaShortValue m_skindetail1_width;
        [XmlIgnore]
        public CnaShortValue Skindetail1Width { get { return m_skindetail1_width; } set { bool f = !m_skindetail1_width.m_fource; m_skindetail1_width = value; m_skindetail1_width.m_fource = f; NotifyChanged("Skindetail1Width"); } }
        /// <summary>
        /// Channel 2 begins here with its own CnaAutoSetupStatusValue, whose flag alternates
        /// independently of channel 1's.
        /// </summary>
        private CnaAutoSetupStatusValue m_skindetail2_auto_hue_ch;
        [XmlIgnore]
        public CnaAutoSetupStatusValue Skindetail2AutoHueCh { get { return m_skindetail2_auto_hue_ch; } set { bool f = !m_skindetail2_auto_hue_ch.m_fource; m_skindetail2_auto_hue_ch = value; m_skindetail2_auto_hue_ch.m_fource = f; NotifyChanged("Skindetail2AutoHueCh"); } }
        private CnaBoolValue m_skindetail2_gate_ch_on;
        [XmlIgnore]
        public CnaBoolValue Skindetail2GateChOn { get { return m_skindetail2_gate_ch_on; } set { bool f = !m_skindetail2_gate_ch_on.m_fource; m_skindetail2_gate_ch_on = value; m_skindetail2_gate_ch_on.m_fource = f; NotifyChanged("Skindetail2GateChOn"); } }
        /// <summary>
        /// Setting the same level on all three channels means three assignments and three
        /// notifications, each under its own channel's name.
        /// </summary>
        private CnaShortValue m_skindetail2_level;
        [XmlIgnore]
        public CnaShortValue Skindetail2Level { get { return m_skindetail2_level; } set { bool f = !m_skindetail2_level.m_fource; m_skindetail2_level = value; m_skindetail2_level.m_fource = f; NotifyChanged("Skindetail2Level"); } }
        private CnaShortValue m_skindetail2_phase;
        [XmlIgnore]
        public CnaShortValue Skindetail2Phase { get { return m_skindetail2_phase; } set { bool f = !m_skindetail2_phase.m_fource; m_skindetail2_phase = value; m_skindetail2_phase.m_fource = f; NotifyChanged("Skindetail2Phase"); } }
        private CnaShortValue m_skindetail2_saturation;
        [XmlIgnore]
        public CnaShortValue Skindetail2Saturation { get { return m_skindetail2_saturation; } set { bool f = !m_skindetail2_saturation.m_fource; m_skindetail2_saturation = value; m_skindetail2_saturation.m_fource = f; NotifyChanged("Skindetail2Saturation"); } }
        private CnaBoolValue m_skindetail2_skin_detail_ch_on;
        [XmlIgnore]
        public CnaBoolValue Skindetail2SkinDetailChOn { get { return m_skindetail2_skin_detail_ch_on; } set { bool f = !m_skindetail2_skin_detail_ch_on.m_fource; m_skindetail2_skin_detail_ch_on = value; m_skindetail2_skin_detail_ch_on.m_fource = f; NotifyChanged("Skindetail2SkinDetailChOn"); } }
        private CnaShortValue m_skindetail2_width;
        [XmlIgnore]
        public CnaShortValue Skindetail2Width { get { return m_skindetail2_width; } set { bool f = !m_skindetail2_width.m_fource; m_skindetail2_width = value; m_skindetail2_width.m_fource = f; NotifyChanged("Skindetail2Width"); } }
        /// <summary>
        /// Channel 3 completes the set. Because each channel is written out by hand, adding a
        /// fourth would mean seven more field and property pairs with matching names.
        /// </summary>
        private CnaAutoSetupStatusValue m_skindetail3_auto_hue_ch;
        [XmlIgnore]
        public CnaAutoSetupStatusValue Skindetail3AutoHueCh { get { return m_skindetail3_auto_hue_ch; } set { bool f = !m_skindetail3_auto_hue_ch.m_fource; m_skindetail3_auto_hue_ch = value; m_skindetail3_auto_hue_ch.m_fource = f; NotifyChanged("Skindetail3AutoHueCh"); } }
        private CnaBoolValue m_skindetail3_gate_ch_on;
        [XmlIgnore]
        public CnaBoolValue Skindetail3GateChOn { get { return m_skindetail3_gate_ch_on; } set { bool f = !m_skindetail3_gate_ch_on.m_fource; m_skindetail3_gate_ch_on = value; m_skindetail3_gate_ch_on.m_fource = f; NotifyChanged("Skindetail3GateChOn"); } }
        /// <summary>
        /// Channel 3's level has the same setter body as channels 1 and 2. Only the field and the
        /// notified string Skindetail3Level differ.
        /// </summary>
        private CnaShortValue m_skindetail3_level;
        [XmlIgnore]
        public CnaShortValue Skindetail3Level { get { return m_skindetail3_level; } set { bool f = !m_skindetail3_level.m_fource; m_skindetail3_level = value; m_skindetail3_level.m_fource = f; NotifyChanged("Skindetail3Level"); } }
        private CnaShortValue m_skindetail3_phase;
        [XmlIgnore]
        public CnaShortValue Skindetail3Phase { get { return m_skindetail3_phase; } set { bool f = !m_skindetail3_phase.m_fource; m_skindetail3_phase = value; m_skindetail3_phase.m_fource = f; NotifyChanged("Skindetail3Phase"); } }
        private CnaShortValue m_skindetail3_saturation;
        [XmlIgnore]
        public CnaShortValue Skindetail3Saturation { get { return m_skindetail3_saturation; } set { bool f = !m_skindetail3_saturation.m_fource; m_skindetail3_saturation = value; m_skindetail3_saturation.m_fource = f; NotifyChanged("Skindetail3Saturation"); } }
        private CnaBoolValue m_skindetail3_skin_detail_ch_on;
        [XmlIgnore]
        public CnaBoolValue Skindetail3SkinDetailChOn { get { return m_skindetail3_skin_detail_ch_on; } set { bool f = !m_skindetail3_skin_detail_ch_on.m_fource; m_skindetail3_skin_detail_ch_on = value; m_skindetail3_skin_detail_ch_on.m_fource = f; NotifyChanged("Skindetail3SkinDetailChOn"); } }
        private CnaShortValue m_skindetail3_width;
        [XmlIgnore]
        public CnaShortValue Skindetail3Width { get { return m_skindetail3_width; } set { bool f = !m_skindetail3_width.m_fource; m_skindetail3_width = value; m_skindetail3_width.m_fource = f; NotifyChanged("Skindetail3Width"); } }
        /// <summary>
        /// These overall switches are stored apart from the per-channel fields. Setting
        /// SkindetailSkinDetailOn does not change any channel's own skin detail switch.
        /// </summary>
        private CnaBoolValue m_skindetail_natural_skin_detail_on;
        [XmlIgnore]
        public CnaBoolValue SkindetailNaturalSkinDetailOn { get { return m_skindetail_natural_skin_detail_on; } set { bool f = !m_skindetail_natural_skin_detail_on.m_fource; m_skindetail_natural_skin_detail_on = value; m_skindetail_natural_skin_detail_on.m_fource = f; NotifyChanged("SkindetailNaturalSkinDetailOn"); } }
        private CnaBoolValue m_skindetail_skin_detail_on;
        [XmlIgnore]
        public CnaBoolValue SkindetailSkinDetailOn { get { return m_skindetail_skin_detail_on; } set { bool f = !m_skindetail_skin_detail_on.m_fource; m_skindetail_skin_detail_on = value; m_skindetail_skin_detail_on.m_fource = f; NotifyChanged("SkindetailSkinDetailOn"); } }
        private CnaBoolValue m_skindetail_zoom_link_on;
        [XmlIgnore]
        public CnaBoolValue SkindetailZoomLinkOn { get { return m_skindetail_zoom_link_on; } set { bool f = !m_skindetail_zoom_link_on.m_fource; m_skindetail_zoom_link_on = value; m_skindetail_zoom_link_on.m_fource = f; NotifyChanged("SkindetailZoomLinkOn"); } }
        /// <summary>
        /// Tele and Wide are stored as two independent shorts. Nothing here orders them or checks
        /// one against the other.
        /// </summary>
        private CnaShortValue m_skindetail_zoom_link_tele;
        [XmlIgnore]
        public CnaShortValue SkindetailZoomLinkTele { get { return m_skindetail_zoom_link_tele; } set { bool f = !m_skindetail_zoom_link_tele.m_fource; m_skindetail_zoom_link_tele = value; m_skindetail_zoom_link_tele.m_fource = f; NotifyChanged("SkindetailZoomLinkTele"); } }
        private CnaShortValue m_skindetail_zoom_link_wide;
        [XmlIgnore]
        public CnaShortValue SkindetailZoomLinkWide { get { return m_skindetail_zoom_link_wide; } set { bool f = !m_skindetail_zoom_link_wide.m_fource; m_skindetail_zoom_link_wide = value; m_skindetail_zoom_link_wide.m_fource = f; NotifyChanged("SkindetailZoomLinkWide"); } }
        /// <summary>
        /// SoftKneeRadius is kept and notified whatever SoftKneeOn holds, and switching SoftKneeOn
        /// does not reset it.
        /// </summary>
        private CnaBoolValue m_soft_knee_on;
        [XmlIgnore]
        public CnaBoolValue SoftKneeOn { get { return m_soft_knee_on; } set { bool f = !m_soft_knee_on.m_fource; m_soft_knee_on = value; m_soft_knee_on.m_fource = f; NotifyChanged("SoftKneeOn"); } }
        private CnaShortValue m_soft_knee_radius;
        [XmlIgnore]
        public CnaShortValue SoftKneeRadius { get { return m_soft_knee_radius; } set { bool f = !m_soft_knee_radius.m_fource; m_soft_knee_radius = value; m_soft_knee_radius.m_fource = f; NotifyChanged("SoftKneeRadius"); } }
        /// <summary>
        /// The White values are the ATW switch, the AWB status, R, G, B and Master shorts, and two
        /// Colortemp values, all going through the flag toggle.
        /// </summary>
        private CnaBoolValue m_white_atwon;
        [XmlIgnore]
        public CnaBoolValue WhiteATWOn { get { return m_white_atwon; } set { bool f = !m_white_atwon.m_fource; m_white_atwon = value; m_white_atwon.m_fource = f; NotifyChanged("WhiteATWOn"); } }
        /// <summary>
        /// WhiteAWB uses the same status wrapper as BlackABB and the Skindetail auto hue entries,
        /// so its flag alternates in the same way on each report.
        /// </summary>
        private CnaAutoSetupStatusValue m_white_awb;
        [XmlIgnore]
        public CnaAutoSetupStatusValue WhiteAWB { get { return m_white_awb; } set { bool f = !m_white_awb.m_fource; m_white_awb = value; m_white_awb.m_fource = f; NotifyChanged("WhiteAWB"); } }
        private CnaShortValue m_white_b;
        [XmlIgnore]
        public CnaShortValue WhiteB { get { return m_white_b; } set { bool f = !m_white_b.m_fource; m_white_b = value; m_white_b.m_fource = f; NotifyChanged("WhiteB"); } }
        /// <summary>
        /// WhiteColortempBalance and WhiteColortempCTemp are separate values. Setting one does not
        /// recompute or notify the other.
        /// </summary>
        private CnaShortValue m_white_colortemp_balance;
        [XmlIgnore]
        public CnaShortValue WhiteColortempBalance { get { return m_white_colortemp_balance; } set { bool f = !m_white_colortemp_balance.m_fource; m_white_colortemp_balance = value; m_white_colortemp_balance.m_fource = f; NotifyChanged("WhiteColortempBalance"); } }
        private CnaShortValue m_white_colortemp_ctemp;
        [XmlIgnore]
        public CnaShortValue WhiteColortempCTemp { get { return m_white_colortemp_ctemp; } set { bool f = !m_white_colortemp_ctemp.m_fource; m_white_colortemp_ctemp = value; m_white_colortemp_ctemp.m_fource = f; NotifyChanged("WhiteColortempCTemp"); } }
        private CnaShortValue m_white_g;
        [XmlIgnore]
        public CnaShortValue WhiteG { get { return m_white_g; } set { bool f = !m_white_g.m_fource; m_white_g = value; m_white_g.m_fource = f; NotifyChanged("WhiteG"); } }
        private CnaShortValue m_white_master;
        [XmlIgnore]
        public CnaShortValue WhiteMaster { get { return m_white_master; } set { bool f = !m_white_master.m_fource; m_white_master = value; m_white_master.m_fource = f; NotifyChanged("WhiteMaster"); } }
        /// <summary>
        /// WhiteR is the last wrapper property in name order. The flag-free properties after it
        /// break the alphabetical order of the fields.
        /// </summary>
        private CnaShortValue m_white_r;
        [XmlIgnore]
        public CnaShortValue WhiteR { get { return m_white_r; } set { bool f = !m_white_r.m_fource; m_white_r = value; m_white_r.m_fource = f; NotifyChanged("WhiteR"); } }
        /// <summary>
        /// The active, reserve and sent-reserve flags from here on are plain bools without the flag
        /// toggle. The three groups of Panel, IrisMb and Parallel values are stored separately, and
        /// no setter copies a value from one group into another.
        /// </summary>
        private bool m_iris_mb_active;
        [XmlIgnore]
        public bool IrisMbActive { get { return m_iris_mb_active; } set { m_iris_mb_active = value; NotifyChanged("IrisMbActive"); } }
        /// <summary>
        /// PanelActive and IrisMbActive can both be true at once. The setters impose no exclusion
        /// and notify each change on its own.
        /// </summary>
        private bool m_panel_active;
        [XmlIgnore]
        public bool PanelActive { get { return m_panel_active; } set { m_panel_active = value; NotifyChanged("PanelActive"); } }
        private bool m_reserve_panel_active;
        [XmlIgnore]
        public bool ReservePanelActive { get { return m_reserve_panel_active; } set { m_reserve_panel_active = value; NotifyChanged("ReservePanelActive"); } }
        private bool m_reserve_iris_mb_active;
        [XmlIgnore]
        public bool ReserveIrisMbActive { get { return m_reserve_iris_mb_active; } set { m_reserve_iris_mb_active = value; NotifyChanged("ReserveIrisMbActive"); } }
        /// <summary>
        /// ReserveParallel and SentReserveParallel are distinct fields, so writing one leaves the
        /// other as it was. No setter here compares them.
        /// </summary>
        private bool m_reserve_parallel;
        [XmlIgnore]
        public bool ReserveParallel { get { return m_reserve_parallel; } set { m_reserve_parallel = value; NotifyChanged("ReserveParallel"); } }
        private bool m_sent_reserve_panel_active;
        [XmlIgnore]
        public bool SentReservePanelActive { get { return m_sent_reserve_panel_active; } set { m_sent_reserve_panel_active = value; NotifyChanged("SentReservePanelActive"); } }
        /// <summary>
        /// Writing the same bool to SentReserveIrisMbActive twice still raises two notifications,
        /// because no setter compares old and new values.
        /// </summary>
        private bool m_sent_reserve_iris_mb_active;
        [XmlIgnore]
        public bool SentReserveIrisMbActive { get { return m_sent_reserve_iris_mb_active; } set { m_sent_reserve_iris_mb_active = value; NotifyChanged("SentReserveIrisMbActive"); } }
        private bool m_sent_reserve_parallel;
        [XmlIgnore]
        public bool SentReserveParallel { get { return m_sent_reserve_parallel; } set { m_sent_reserve_parallel = value; NotifyChanged("SentReserveParallel"); } }
        /// <summary>
        /// BroadcastFormat stores an enum value directly, with no validity check. Any value of the
        /// enum's underlying type cast to CHU_BloadCastFormatType is accepted and notified.
        /// </summary>
        private CHU_BloadCastFormatType m_broadcast_format;
        [XmlIgnore]
        public CHU_BloadCastFormatType BroadcastFormat { get { return m_broadcast_format; } set { m_broadcast_format = value; NotifyChanged("BroadcastFormat"); } }
    }
}
