/*
 * Exposes a block of wrapped values as properties that all follow one pattern. The getter returns
 * the backing field. The setter copies the incoming m_valid and m_value into that field, flips the
 * field's m_fource flag, and then calls NotifyChanged with the property's name so
 * INotifyPropertyChanged listeners learn of the assignment. Nothing is validated, compared or
 * clamped on the way in, so every assignment produces a notification, even one that repeats an
 * identical value. Only the properties marked XmlElement, all of them CnaShortValue levels, take
 * part in XmlSerializer output; every bool, byte and multi-format array property here is marked
 * XmlIgnore. The setters are independent of one another and need no call order.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace Telririx.Common.CnaClassLibrary
{
    /// <summary>
    /// CNAで利用する値を扱います。
    /// 値は供給されるまでinvalidです。
    /// 各プロパティはCnaで一般的に扱うデータ型を包んだものから構成されます。
    /// </summary>
    public partial class CnaValue
    : INotifyPropertyChanged
    {
        /// <summary>
        /// XmlIgnore keeps this percentage zoom value out of XmlSerializer output and input, so it
        /// is carried only in memory and through the getter and change notifications.
        /// </summary>
        [XmlIgnore]
        public CnaShortValue ZoomValuePercent
        {
            get
            {
                // Returns the backing field with no conversion or validity check, so an entry
                // whose m_valid is false is still returned and callers must test the flag
                // themselves.
                return m_zoom_value_percent;
            }
            set
            {
                // The setter merges rather than replaces: it writes the incoming m_valid and
                // m_value into the existing field one member at a time, and it never reads the
                // incoming m_fource.
                m_zoom_value_percent.m_valid = value.m_valid;
                // m_fource is inverted instead of copied, so its parity tracks whether the count
                // of assignments is odd or even: starting from false, one set gives true and a
                // second gives false, whatever values were passed. The field therefore changes on
                // every assignment even when m_valid and m_value stay the same.
                m_zoom_value_percent.m_fource = !( m_zoom_value_percent.m_fource );
                m_zoom_value_percent.m_value = value.m_value;
                // NotifyChanged comes after all three writes, so a handler that reads
                // ZoomValuePercent during the notification already sees the new validity, flag and
                // value together.
                NotifyChanged("ZoomValuePercent");
            }
        }

        /// <summary>
        /// This property uses the same short wrapper type as the XmlElement levels further down but
        /// is marked XmlIgnore, so the attribute on each property, not the value type, decides what
        /// is persisted.
        /// </summary>
        [XmlIgnore]
        public CnaShortValue ZoomValueMilliMeter
        {
            get
            {
                return m_zoom_value_millimeter;
            }
            set
            {
                m_zoom_value_millimeter.m_valid = value.m_valid;
                // Each property owns its own m_fource. Flipping this one leaves the percentage
                // zoom's flag untouched, so the two zoom readings toggle independently even when
                // they are always set together.
                m_zoom_value_millimeter.m_fource = !( m_zoom_value_millimeter.m_fource );
                m_zoom_value_millimeter.m_value = value.m_value;
                // The string literal must match the property name exactly; a listener that filters
                // on PropertyName will not match if the literal and the property name drift apart
                // after a rename.
                NotifyChanged("ZoomValueMilliMeter");
            }
        }

        /// <summary>
        /// This byte-sized wrapper follows the same copy, flip, notify sequence, and XmlIgnore
        /// keeps it out of serialized data.
        /// </summary>
        [XmlIgnore]
        public CnaByteValue LensRemoteControl
        {
            get
            {
                return m_lens_remote_control;
            }
            set
            {
                m_lens_remote_control.m_valid = value.m_valid;
                // Only the target's own flag is inverted, so a value passed in with m_fource set
                // to true has no effect on the result here.
                m_lens_remote_control.m_fource = !( m_lens_remote_control.m_fource );
                m_lens_remote_control.m_value = value.m_value;
                NotifyChanged("LensRemoteControl");
            }
        }

        /// <summary>
        /// Every CnaBoolValue property in this file is XmlIgnore, so XmlSerializer never writes
        /// on/off switches such as this one.
        /// </summary>
        [XmlIgnore]
        public CnaBoolValue TLCSOn
        {
            get
            {
                return m_tlcs_on;
            }
            set
            {
                m_tlcs_on.m_valid = value.m_valid;
                m_tlcs_on.m_fource = !( m_tlcs_on.m_fource );
                m_tlcs_on.m_value = value.m_value;
                // The setter makes no comparison with the previous state, so assigning TLCSOn the
                // value it already holds still flips m_fource and still raises a change
                // notification.
                NotifyChanged("TLCSOn");
            }
        }

        /// <summary>
        /// XmlElement makes XmlSerializer write this level as a child element named HdrBlackOffset.
        /// When a document is read back, the serializer assigns the property through this setter,
        /// so loading runs the same merge, flips m_fource once and raises NotifyChanged.
        /// </summary>
        [XmlElement]
        public CnaShortValue HdrBlackOffset
        {
            get
            {
                return m_hdr_black_offset;
            }
            set
            {
                m_hdr_black_offset.m_valid = value.m_valid;
                m_hdr_black_offset.m_fource = !( m_hdr_black_offset.m_fource );
                // Any m_value is stored as given; there is no range or sign check here, so an
                // out-of-range offset passes straight through to readers.
                m_hdr_black_offset.m_value = value.m_value;
                NotifyChanged("HdrBlackOffset");
            }
        }

        /// <summary>
        /// This level is persisted as an XmlElement alongside the other HDR levels, so it is
        /// written and restored by XmlSerializer.
        /// </summary>
        [XmlElement]
        public CnaShortValue HdrSdrGain
        {
            get
            {
                return m_hdr_sdr_gain;
            }
            set
            {
                m_hdr_sdr_gain.m_valid = value.m_valid;
                m_hdr_sdr_gain.m_fource = !( m_hdr_sdr_gain.m_fource );
                m_hdr_sdr_gain.m_value = value.m_value;
                // If a handler for this notification assigns HdrSdrGain again, the setter
                // re-enters and flips m_fource a second time, so the flag ends up back at its
                // value from before the outer assignment.
                NotifyChanged("HdrSdrGain");
            }
        }

        /// <summary>
        /// This level is also persisted; like the other levels, its setter accepts any m_value
        /// without comparing it to the current one.
        /// </summary>
        [XmlElement]
        public CnaShortValue HdrTargetWhite
        {
            get
            {
                return m_hdr_target_white;
            }
            set
            {
                m_hdr_target_white.m_valid = value.m_valid;
                m_hdr_target_white.m_fource = !( m_hdr_target_white.m_fource );
                m_hdr_target_white.m_value = value.m_value;
                NotifyChanged("HdrTargetWhite");
            }
        }

        /// <summary>
        /// HdrWhiteClipLevel is persisted while HdrWhiteClipOn below is not, so after an XML round
        /// trip the level is restored but the switch keeps whatever state the receiving object held
        /// before loading.
        /// </summary>
        [XmlElement]
        public CnaShortValue HdrWhiteClipLevel
        {
            get
            {
                return m_hdr_white_clip_level;
            }
            set
            {
                m_hdr_white_clip_level.m_valid = value.m_valid;
                m_hdr_white_clip_level.m_fource = !( m_hdr_white_clip_level.m_fource );
                m_hdr_white_clip_level.m_value = value.m_value;
                NotifyChanged("HdrWhiteClipLevel");
            }
        }

        /// <summary>
        /// This is the XmlIgnore switch paired in name with HdrWhiteClipLevel. Nothing in either
        /// setter couples them, so turning it off leaves the stored clip level unchanged.
        /// </summary>
        [XmlIgnore]
        public CnaBoolValue HdrWhiteClipOn
        {
            get
            {
                return m_hdr_white_clip_on;
            }
            set
            {
                m_hdr_white_clip_on.m_valid = value.m_valid;
                m_hdr_white_clip_on.m_fource = !( m_hdr_white_clip_on.m_fource );
                m_hdr_white_clip_on.m_value = value.m_value;
                NotifyChanged("HdrWhiteClipOn");
            }
        }

        /// <summary>
        /// The knee point and the knee slope below are both serialized. Each is assigned and
        /// notified on its own, so setting both raises two separate notifications in the order the
        /// caller assigns them.
        /// </summary>
        [XmlElement]
        public CnaShortValue HdrKneePoint
        {
            get
            {
                return m_hdr_knee_point;
            }
            set
            {
                m_hdr_knee_point.m_valid = value.m_valid;
                m_hdr_knee_point.m_fource = !( m_hdr_knee_point.m_fource );
                m_hdr_knee_point.m_value = value.m_value;
                NotifyChanged("HdrKneePoint");
            }
        }

        [XmlElement]
        public CnaShortValue HdrKneeSlope
        {
            get
            {
                return m_hdr_knee_slope;
            }
            set
            {
                m_hdr_knee_slope.m_valid = value.m_valid;
                m_hdr_knee_slope.m_fource = !( m_hdr_knee_slope.m_fource );
                m_hdr_knee_slope.m_value = value.m_value;
                NotifyChanged("HdrKneeSlope");
            }
        }

        /// <summary>
        /// The knee on/off switch is not serialized, unlike the knee point and slope it sits
        /// beside.
        /// </summary>
        [XmlIgnore]
        public CnaBoolValue HdrKneeOn
        {
            get
            {
                return m_hdr_knee_on;
            }
            set
            {
                m_hdr_knee_on.m_valid = value.m_valid;
                m_hdr_knee_on.m_fource = !( m_hdr_knee_on.m_fource );
                m_hdr_knee_on.m_value = value.m_value;
                NotifyChanged("HdrKneeOn");
            }
        }

        /// <summary>
        /// This detail reduction level is persisted together with its frequency, while
        /// HdDetailReductionOn below is XmlIgnore and is left out of XML.
        /// </summary>
        [XmlElement]
        public CnaShortValue HdDetailReductionLevel
        {
            get
            {
                return m_hd_detail_reduction_level;
            }
            set
            {
                m_hd_detail_reduction_level.m_valid = value.m_valid;
                m_hd_detail_reduction_level.m_fource = !( m_hd_detail_reduction_level.m_fource );
                m_hd_detail_reduction_level.m_value = value.m_value;
                NotifyChanged("HdDetailReductionLevel");
            }
        }

        /// <summary>
        /// This frequency is stored without being checked against the level above; the two values
        /// have no cross-property rule in this code.
        /// </summary>
        [XmlElement]
        public CnaShortValue HdDetailReductionFrequency
        {
            get
            {
                return m_hd_detail_reduction_frequency;
            }
            set
            {
                m_hd_detail_reduction_frequency.m_valid = value.m_valid;
                m_hd_detail_reduction_frequency.m_fource = !( m_hd_detail_reduction_frequency.m_fource );
                m_hd_detail_reduction_frequency.m_value = value.m_value;
                NotifyChanged("HdDetailReductionFrequency");
            }
        }

        /// <summary>
        /// The on/off state for detail reduction is in-memory only. After loading from XML it keeps
        /// its prior state, while the level and frequency are overwritten by the loaded values.
        /// </summary>
        [XmlIgnore]
        public CnaBoolValue HdDetailReductionOn
        {
            get
            {
                return m_hd_detail_reduction_on;
            }
            set
            {
                m_hd_detail_reduction_on.m_valid = value.m_valid;
                m_hd_detail_reduction_on.m_fource = !( m_hd_detail_reduction_on.m_fource );
                m_hd_detail_reduction_on.m_value = value.m_value;
                NotifyChanged("HdDetailReductionOn");
            }
        }

        /// <summary>
        /// The highlight creation point and slope are serialized. Their switch,
        /// HighlightCreationOn, appears further down and is XmlIgnore; where a property sits in the
        /// file has no effect on its behaviour.
        /// </summary>
        [XmlElement]
        public CnaShortValue HighlightCreationPoint
        {
            get
            {
                return m_highlight_creation_point;
            }
            set
            {
                m_highlight_creation_point.m_valid = value.m_valid;
                m_highlight_creation_point.m_fource = !( m_highlight_creation_point.m_fource );
                m_highlight_creation_point.m_value = value.m_value;
                NotifyChanged("HighlightCreationPoint");
            }
        }

        /// <summary>
        /// Each assignment flips this property's own m_fource, independent of the point's flag
        /// above.
        /// </summary>
        [XmlElement]
        public CnaShortValue HighlightCreationSlope
        {
            get
            {
                return m_highlight_creation_slope;
            }
            set
            {
                m_highlight_creation_slope.m_valid = value.m_valid;
                m_highlight_creation_slope.m_fource = !( m_highlight_creation_slope.m_fource );
                m_highlight_creation_slope.m_value = value.m_value;
                NotifyChanged("HighlightCreationSlope");
            }
        }

        /// <summary>
        /// This input level is persisted, while InputLevelAdjustmentOn further down is not; the
        /// setter does not consult that switch before storing the level.
        /// </summary>
        [XmlElement]
        public CnaShortValue InputBlackLevel
        {
            get
            {
                return m_input_black_level;
            }
            set
            {
                m_input_black_level.m_valid = value.m_valid;
                m_input_black_level.m_fource = !( m_input_black_level.m_fource );
                m_input_black_level.m_value = value.m_value;
                NotifyChanged("InputBlackLevel");
            }
        }

        /// <summary>
        /// The SDR and HDR output black levels are separate fields. Setting one never touches the
        /// other, and each raises a notification carrying only its own name.
        /// </summary>
        [XmlElement]
        public CnaShortValue SdrOutputBlackLevel
        {
            get
            {
                return m_sdr_output_black_level;
            }
            set
            {
                m_sdr_output_black_level.m_valid = value.m_valid;
                m_sdr_output_black_level.m_fource = !( m_sdr_output_black_level.m_fource );
                m_sdr_output_black_level.m_value = value.m_value;
                NotifyChanged("SdrOutputBlackLevel");
            }
        }

        /// <summary>
        /// This HDR counterpart of the SDR output black level is persisted as its own element.
        /// </summary>
        [XmlElement]
        public CnaShortValue HdrOutputBlackLevel
        {
            get
            {
                return m_hdr_output_black_level;
            }
            set
            {
                m_hdr_output_black_level.m_valid = value.m_valid;
                m_hdr_output_black_level.m_fource = !( m_hdr_output_black_level.m_fource );
                m_hdr_output_black_level.m_value = value.m_value;
                NotifyChanged("HdrOutputBlackLevel");
            }
        }

        /// <summary>
        /// OutputBlackOffset is the last XmlElement property in this file; every property after it
        /// is XmlIgnore.
        /// </summary>
        [XmlElement]
        public CnaShortValue OutputBlackOffset
        {
            get
            {
                return m_output_black_offset;
            }
            set
            {
                m_output_black_offset.m_valid = value.m_valid;
                m_output_black_offset.m_fource = !( m_output_black_offset.m_fource );
                m_output_black_offset.m_value = value.m_value;
                NotifyChanged("OutputBlackOffset");
            }
        }

        /// <summary>
        /// This is the on/off switch for the highlight creation point and slope above. Assigning it
        /// runs no logic against those values.
        /// </summary>
        [XmlIgnore]
        public CnaBoolValue HighlightCreationOn
        {
            get
            {
                return m_highlight_creation_on;
            }
            set
            {
                m_highlight_creation_on.m_valid = value.m_valid;
                m_highlight_creation_on.m_fource = !( m_highlight_creation_on.m_fource );
                m_highlight_creation_on.m_value = value.m_value;
                NotifyChanged("HighlightCreationOn");
            }
        }

        /// <summary>
        /// This switch is XmlIgnore, so the adjustment state it holds is not restored when
        /// InputBlackLevel is loaded from XML.
        /// </summary>
        [XmlIgnore]
        public CnaBoolValue InputLevelAdjustmentOn
        {
            get
            {
                return m_input_level_adjustment_on;
            }
            set
            {
                m_input_level_adjustment_on.m_valid = value.m_valid;
                m_input_level_adjustment_on.m_fource = !( m_input_level_adjustment_on.m_fource );
                m_input_level_adjustment_on.m_value = value.m_value;
                NotifyChanged("InputLevelAdjustmentOn");
            }
        }

        /// <summary>
        /// The stored polarity follows the name as written: the caller's m_value is kept without
        /// inversion, so a true value here is whatever "Off" means to consumers.
        /// </summary>
        [XmlIgnore]
        public CnaBoolValue MasterWhiteGainOff
        {
            get
            {
                return m_master_white_gain_off;
            }
            set
            {
                m_master_white_gain_off.m_valid = value.m_valid;
                m_master_white_gain_off.m_fource = !( m_master_white_gain_off.m_fource );
                m_master_white_gain_off.m_value = value.m_value;
                NotifyChanged("MasterWhiteGainOff");
            }
        }

        /// <summary>
        /// This property follows the same merge and notify pattern; it is not serialized.
        /// </summary>
        [XmlIgnore]
        public CnaBoolValue AdditionalPaintOn
        {
            get
            {
                return m_additional_paint_on;
            }
            set
            {
                m_additional_paint_on.m_valid = value.m_valid;
                m_additional_paint_on.m_fource = !( m_additional_paint_on.m_fource );
                m_additional_paint_on.m_value = value.m_value;
                NotifyChanged("AdditionalPaintOn");
            }
        }

        /// <summary>
        /// Like MasterWhiteGainOff, this "Off"-named switch stores m_value unchanged, with no
        /// inversion on the way in.
        /// </summary>
        [XmlIgnore]
        public CnaBoolValue WhiteBalanceOff
        {
            get
            {
                return m_white_balance_off;
            }
            set
            {
                m_white_balance_off.m_valid = value.m_valid;
                m_white_balance_off.m_fource = !( m_white_balance_off.m_fource );
                m_white_balance_off.m_value = value.m_value;
                NotifyChanged("WhiteBalanceOff");
            }
        }

        /// <summary>
        /// The black compression and black clip switches are independent. Setting one does not
        /// clear or check the other, so both may be reported as on at once.
        /// </summary>
        [XmlIgnore]
        public CnaBoolValue HdrBlackCompressionOn
        {
            get
            {
                return m_hdr_black_compression_on;
            }
            set
            {
                m_hdr_black_compression_on.m_valid = value.m_valid;
                m_hdr_black_compression_on.m_fource = !( m_hdr_black_compression_on.m_fource );
                m_hdr_black_compression_on.m_value = value.m_value;
                NotifyChanged("HdrBlackCompressionOn");
            }
        }

        /// <summary>
        /// This setter has no cross-check with HdrBlackCompressionOn; whichever was assigned last
        /// simply has the newer notification.
        /// </summary>
        [XmlIgnore]
        public CnaBoolValue HdrBlackClipOn
        {
            get
            {
                return m_hdr_black_clip_on;
            }
            set
            {
                m_hdr_black_clip_on.m_valid = value.m_valid;
                m_hdr_black_clip_on.m_fource = !( m_hdr_black_clip_on.m_fource );
                m_hdr_black_clip_on.m_value = value.m_value;
                NotifyChanged("HdrBlackClipOn");
            }
        }

        /// <summary>
        /// The setter merges validity and value, flips the flag and notifies, and keeps no other
        /// state.
        /// </summary>
        [XmlIgnore]
        public CnaBoolValue AirMatchingOn
        {
            get
            {
                return m_air_matching_on;
            }
            set
            {
                m_air_matching_on.m_valid = value.m_valid;
                m_air_matching_on.m_fource = !( m_air_matching_on.m_fource );
                m_air_matching_on.m_value = value.m_value;
                NotifyChanged("AirMatchingOn");
            }
        }

        /// <summary>
        /// This switch is stored as given and does not change any other property in this class when
        /// set.
        /// </summary>
        [XmlIgnore]
        public CnaBoolValue ThroughModeOn
        {
            get
            {
                return m_through_mode_on;
            }
            set
            {
                m_through_mode_on.m_valid = value.m_valid;
                m_through_mode_on.m_fource = !( m_through_mode_on.m_fource );
                m_through_mode_on.m_value = value.m_value;
                NotifyChanged("ThroughModeOn");
            }
        }

        /// <summary>
        /// This is the first of the CcuMfOetf1EnableFormat to CcuMfOetf33EnableFormat multi-format
        /// array properties. Each has its own backing field and an identical setter, and the number
        /// in the name is the only difference between them.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatArrayValue CcuMfOetf1EnableFormat
        {
            get
            {
                return m_ccu_mf_oetf1_enable_format;
            }
            set
            {
                m_ccu_mf_oetf1_enable_format.m_valid = value.m_valid;
                m_ccu_mf_oetf1_enable_format.m_fource = !( m_ccu_mf_oetf1_enable_format.m_fource );
                // m_value is assigned directly with no length or element check, so the stored
                // array entry is whatever the incoming wrapper held.
                m_ccu_mf_oetf1_enable_format.m_value = value.m_value;
                // Each numbered entry notifies under its own name, so a listener for entry 1 is
                // not signalled when any other entry changes.
                NotifyChanged("CcuMfOetf1EnableFormat");
            }
        }

        /// <summary>
        /// Entry 2 is independent of entry 1: assigning one leaves the other's validity, flag and
        /// value untouched.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatArrayValue CcuMfOetf2EnableFormat
        {
            get
            {
                return m_ccu_mf_oetf2_enable_format;
            }
            set
            {
                m_ccu_mf_oetf2_enable_format.m_valid = value.m_valid;
                m_ccu_mf_oetf2_enable_format.m_fource = !( m_ccu_mf_oetf2_enable_format.m_fource );
                m_ccu_mf_oetf2_enable_format.m_value = value.m_value;
                NotifyChanged("CcuMfOetf2EnableFormat");
            }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue CcuMfOetf3EnableFormat
        {
            get
            {
                return m_ccu_mf_oetf3_enable_format;
            }
            set
            {
                m_ccu_mf_oetf3_enable_format.m_valid = value.m_valid;
                m_ccu_mf_oetf3_enable_format.m_fource = !( m_ccu_mf_oetf3_enable_format.m_fource );
                m_ccu_mf_oetf3_enable_format.m_value = value.m_value;
                NotifyChanged("CcuMfOetf3EnableFormat");
            }
        }

        /// <summary>
        /// Entry 4 is XmlIgnore like the other numbered entries, so none of these array values is
        /// written by XmlSerializer.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatArrayValue CcuMfOetf4EnableFormat
        {
            get
            {
                return m_ccu_mf_oetf4_enable_format;
            }
            set
            {
                m_ccu_mf_oetf4_enable_format.m_valid = value.m_valid;
                m_ccu_mf_oetf4_enable_format.m_fource = !( m_ccu_mf_oetf4_enable_format.m_fource );
                m_ccu_mf_oetf4_enable_format.m_value = value.m_value;
                NotifyChanged("CcuMfOetf4EnableFormat");
            }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue CcuMfOetf5EnableFormat
        {
            get
            {
                return m_ccu_mf_oetf5_enable_format;
            }
            set
            {
                m_ccu_mf_oetf5_enable_format.m_valid = value.m_valid;
                m_ccu_mf_oetf5_enable_format.m_fource = !( m_ccu_mf_oetf5_enable_format.m_fource );
                m_ccu_mf_oetf5_enable_format.m_value = value.m_value;
                NotifyChanged("CcuMfOetf5EnableFormat");
            }
        }

        /// <summary>
        /// Entry 6 is the same pattern again: it copies m_valid and m_value, inverts its own
        /// m_fource, then notifies.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatArrayValue CcuMfOetf6EnableFormat
        {
            get
            {
                return m_ccu_mf_oetf6_enable_format;
            }
            set
            {
                m_ccu_mf_oetf6_enable_format.m_valid = value.m_valid;
                m_ccu_mf_oetf6_enable_format.m_fource = !( m_ccu_mf_oetf6_enable_format.m_fource );
                m_ccu_mf_oetf6_enable_format.m_value = value.m_value;
                NotifyChanged("CcuMfOetf6EnableFormat");
            }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue CcuMfOetf7EnableFormat
        {
            get
            {
                return m_ccu_mf_oetf7_enable_format;
            }
            set
            {
                m_ccu_mf_oetf7_enable_format.m_valid = value.m_valid;
                m_ccu_mf_oetf7_enable_format.m_fource = !( m_ccu_mf_oetf7_enable_format.m_fource );
                m_ccu_mf_oetf7_enable_format.m_value = value.m_value;
                NotifyChanged("CcuMfOetf7EnableFormat");
            }
        }

        /// <summary>
        /// For entry 8, assigning the same wrapper twice returns m_fource to its starting state but
        /// raises two notifications.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatArrayValue CcuMfOetf8EnableFormat
        {
            get
            {
                return m_ccu_mf_oetf8_enable_format;
            }
            set
            {
                m_ccu_mf_oetf8_enable_format.m_valid = value.m_valid;
                m_ccu_mf_oetf8_enable_format.m_fource = !( m_ccu_mf_oetf8_enable_format.m_fource );
                m_ccu_mf_oetf8_enable_format.m_value = value.m_value;
                NotifyChanged("CcuMfOetf8EnableFormat");
            }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue CcuMfOetf9EnableFormat
        {
            get
            {
                return m_ccu_mf_oetf9_enable_format;
            }
            set
            {
                m_ccu_mf_oetf9_enable_format.m_valid = value.m_valid;
                m_ccu_mf_oetf9_enable_format.m_fource = !( m_ccu_mf_oetf9_enable_format.m_fource );
                m_ccu_mf_oetf9_enable_format.m_value = value.m_value;
                NotifyChanged("CcuMfOetf9EnableFormat");
            }
        }

        /// <summary>
        /// Entry 10's notification string includes the two-digit index and must match the property
        /// name exactly.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatArrayValue CcuMfOetf10EnableFormat
        {
            get
            {
                return m_ccu_mf_oetf10_enable_format;
            }
            set
            {
                m_ccu_mf_oetf10_enable_format.m_valid = value.m_valid;
                m_ccu_mf_oetf10_enable_format.m_fource = !( m_ccu_mf_oetf10_enable_format.m_fource );
                m_ccu_mf_oetf10_enable_format.m_value = value.m_value;
                NotifyChanged("CcuMfOetf10EnableFormat");
            }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue CcuMfOetf11EnableFormat
        {
            get
            {
                return m_ccu_mf_oetf11_enable_format;
            }
            set
            {
                m_ccu_mf_oetf11_enable_format.m_valid = value.m_valid;
                m_ccu_mf_oetf11_enable_format.m_fource = !( m_ccu_mf_oetf11_enable_format.m_fource );
                m_ccu_mf_oetf11_enable_format.m_value = value.m_value;
                NotifyChanged("CcuMfOetf11EnableFormat");
            }
        }

        /// <summary>
        /// Entry 12 has no ordering dependency on lower-numbered entries; any entry may be set
        /// first.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatArrayValue CcuMfOetf12EnableFormat
        {
            get
            {
                return m_ccu_mf_oetf12_enable_format;
            }
            set
            {
                m_ccu_mf_oetf12_enable_format.m_valid = value.m_valid;
                m_ccu_mf_oetf12_enable_format.m_fource = !( m_ccu_mf_oetf12_enable_format.m_fource );
                m_ccu_mf_oetf12_enable_format.m_value = value.m_value;
                NotifyChanged("CcuMfOetf12EnableFormat");
            }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue CcuMfOetf13EnableFormat
        {
            get
            {
                return m_ccu_mf_oetf13_enable_format;
            }
            set
            {
                m_ccu_mf_oetf13_enable_format.m_valid = value.m_valid;
                m_ccu_mf_oetf13_enable_format.m_fource = !( m_ccu_mf_oetf13_enable_format.m_fource );
                m_ccu_mf_oetf13_enable_format.m_value = value.m_value;
                NotifyChanged("CcuMfOetf13EnableFormat");
            }
        }

        /// <summary>
        /// For entry 14, the getter returns its backing field unchecked, so readers must test
        /// m_valid before using the array value.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatArrayValue CcuMfOetf14EnableFormat
        {
            get
            {
                return m_ccu_mf_oetf14_enable_format;
            }
            set
            {
                m_ccu_mf_oetf14_enable_format.m_valid = value.m_valid;
                m_ccu_mf_oetf14_enable_format.m_fource = !( m_ccu_mf_oetf14_enable_format.m_fource );
                m_ccu_mf_oetf14_enable_format.m_value = value.m_value;
                NotifyChanged("CcuMfOetf14EnableFormat");
            }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue CcuMfOetf15EnableFormat
        {
            get
            {
                return m_ccu_mf_oetf15_enable_format;
            }
            set
            {
                m_ccu_mf_oetf15_enable_format.m_valid = value.m_valid;
                m_ccu_mf_oetf15_enable_format.m_fource = !( m_ccu_mf_oetf15_enable_format.m_fource );
                m_ccu_mf_oetf15_enable_format.m_value = value.m_value;
                NotifyChanged("CcuMfOetf15EnableFormat");
            }
        }

        /// <summary>
        /// Entry 16 is independent like the others; nothing iterates the numbered entries in this
        /// file, and each is reached only by its own property.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatArrayValue CcuMfOetf16EnableFormat
        {
            get
            {
                return m_ccu_mf_oetf16_enable_format;
            }
            set
            {
                m_ccu_mf_oetf16_enable_format.m_valid = value.m_valid;
                m_ccu_mf_oetf16_enable_format.m_fource = !( m_ccu_mf_oetf16_enable_format.m_fource );
                m_ccu_mf_oetf16_enable_format.m_value = value.m_value;
                NotifyChanged("CcuMfOetf16EnableFormat");
            }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue CcuMfOetf17EnableFormat
        {
            get
            {
                return m_ccu_mf_oetf17_enable_format;
            }
            set
            {
                m_ccu_mf_oetf17_enable_format.m_valid = value.m_valid;
                m_ccu_mf_oetf17_enable_format.m_fource = !( m_ccu_mf_oetf17_enable_format.m_fource );
                m_ccu_mf_oetf17_enable_format.m_value = value.m_value;
                NotifyChanged("CcuMfOetf17EnableFormat");
            }
        }

        /// <summary>
        /// For entry 18, passing a wrapper whose m_valid is false still stores its m_value and
        /// still notifies.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatArrayValue CcuMfOetf18EnableFormat
        {
            get
            {
                return m_ccu_mf_oetf18_enable_format;
            }
            set
            {
                m_ccu_mf_oetf18_enable_format.m_valid = value.m_valid;
                m_ccu_mf_oetf18_enable_format.m_fource = !( m_ccu_mf_oetf18_enable_format.m_fource );
                m_ccu_mf_oetf18_enable_format.m_value = value.m_value;
                NotifyChanged("CcuMfOetf18EnableFormat");
            }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue CcuMfOetf19EnableFormat
        {
            get
            {
                return m_ccu_mf_oetf19_enable_format;
            }
            set
            {
                m_ccu_mf_oetf19_enable_format.m_valid = value.m_valid;
                m_ccu_mf_oetf19_enable_format.m_fource = !( m_ccu_mf_oetf19_enable_format.m_fource );
                m_ccu_mf_oetf19_enable_format.m_value = value.m_value;
                NotifyChanged("CcuMfOetf19EnableFormat");
            }
        }

        /// <summary>
        /// Entry 20 follows the same setter sequence, with validity written before the value and
        /// notification last.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatArrayValue CcuMfOetf20EnableFormat
        {
            get
            {
                return m_ccu_mf_oetf20_enable_format;
            }
            set
            {
                m_ccu_mf_oetf20_enable_format.m_valid = value.m_valid;
                m_ccu_mf_oetf20_enable_format.m_fource = !( m_ccu_mf_oetf20_enable_format.m_fource );
                m_ccu_mf_oetf20_enable_format.m_value = value.m_value;
                NotifyChanged("CcuMfOetf20EnableFormat");
            }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue CcuMfOetf21EnableFormat
        {
            get
            {
                return m_ccu_mf_oetf21_enable_format;
            }
            set
            {
                m_ccu_mf_oetf21_enable_format.m_valid = value.m_valid;
                m_ccu_mf_oetf21_enable_format.m_fource = !( m_ccu_mf_oetf21_enable_format.m_fource );
                m_ccu_mf_oetf21_enable_format.m_value = value.m_value;
                NotifyChanged("CcuMfOetf21EnableFormat");
            }
        }

        /// <summary>
        /// Entry 22 is the same pattern, with its own backing field and notification name.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatArrayValue CcuMfOetf22EnableFormat
        {
            get
            {
                return m_ccu_mf_oetf22_enable_format;
            }
            set
            {
                m_ccu_mf_oetf22_enable_format.m_valid = value.m_valid;
                m_ccu_mf_oetf22_enable_format.m_fource = !( m_ccu_mf_oetf22_enable_format.m_fource );
                m_ccu_mf_oetf22_enable_format.m_value = value.m_value;
                NotifyChanged("CcuMfOetf22EnableFormat");
            }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue CcuMfOetf23EnableFormat
        {
            get
            {
                return m_ccu_mf_oetf23_enable_format;
            }
            set
            {
                m_ccu_mf_oetf23_enable_format.m_valid = value.m_valid;
                m_ccu_mf_oetf23_enable_format.m_fource = !( m_ccu_mf_oetf23_enable_format.m_fource );
                m_ccu_mf_oetf23_enable_format.m_value = value.m_value;
                NotifyChanged("CcuMfOetf23EnableFormat");
            }
        }

        /// <summary>
        /// For entry 24, m_fource parity counts assignments to this entry alone, so after three
        /// sets it is the inverse of its starting value.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatArrayValue CcuMfOetf24EnableFormat
        {
            get
            {
                return m_ccu_mf_oetf24_enable_format;
            }
            set
            {
                m_ccu_mf_oetf24_enable_format.m_valid = value.m_valid;
                m_ccu_mf_oetf24_enable_format.m_fource = !( m_ccu_mf_oetf24_enable_format.m_fource );
                m_ccu_mf_oetf24_enable_format.m_value = value.m_value;
                NotifyChanged("CcuMfOetf24EnableFormat");
            }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue CcuMfOetf25EnableFormat
        {
            get
            {
                return m_ccu_mf_oetf25_enable_format;
            }
            set
            {
                m_ccu_mf_oetf25_enable_format.m_valid = value.m_valid;
                m_ccu_mf_oetf25_enable_format.m_fource = !( m_ccu_mf_oetf25_enable_format.m_fource );
                m_ccu_mf_oetf25_enable_format.m_value = value.m_value;
                NotifyChanged("CcuMfOetf25EnableFormat");
            }
        }

        /// <summary>
        /// Entry 26 is not serialized, so an XML round trip leaves its content as it was in the
        /// receiving object.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatArrayValue CcuMfOetf26EnableFormat
        {
            get
            {
                return m_ccu_mf_oetf26_enable_format;
            }
            set
            {
                m_ccu_mf_oetf26_enable_format.m_valid = value.m_valid;
                m_ccu_mf_oetf26_enable_format.m_fource = !( m_ccu_mf_oetf26_enable_format.m_fource );
                m_ccu_mf_oetf26_enable_format.m_value = value.m_value;
                NotifyChanged("CcuMfOetf26EnableFormat");
            }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue CcuMfOetf27EnableFormat
        {
            get
            {
                return m_ccu_mf_oetf27_enable_format;
            }
            set
            {
                m_ccu_mf_oetf27_enable_format.m_valid = value.m_valid;
                m_ccu_mf_oetf27_enable_format.m_fource = !( m_ccu_mf_oetf27_enable_format.m_fource );
                m_ccu_mf_oetf27_enable_format.m_value = value.m_value;
                NotifyChanged("CcuMfOetf27EnableFormat");
            }
        }

        /// <summary>
        /// Entry 28 gets no merge across entries; each assignment affects only this entry's field.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatArrayValue CcuMfOetf28EnableFormat
        {
            get
            {
                return m_ccu_mf_oetf28_enable_format;
            }
            set
            {
                m_ccu_mf_oetf28_enable_format.m_valid = value.m_valid;
                m_ccu_mf_oetf28_enable_format.m_fource = !( m_ccu_mf_oetf28_enable_format.m_fource );
                m_ccu_mf_oetf28_enable_format.m_value = value.m_value;
                NotifyChanged("CcuMfOetf28EnableFormat");
            }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue CcuMfOetf29EnableFormat
        {
            get
            {
                return m_ccu_mf_oetf29_enable_format;
            }
            set
            {
                m_ccu_mf_oetf29_enable_format.m_valid = value.m_valid;
                m_ccu_mf_oetf29_enable_format.m_fource = !( m_ccu_mf_oetf29_enable_format.m_fource );
                m_ccu_mf_oetf29_enable_format.m_value = value.m_value;
                NotifyChanged("CcuMfOetf29EnableFormat");
            }
        }

        /// <summary>
        /// The getter for entry 30 performs no conversion; it hands back the backing field as the
        /// last setter left it.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatArrayValue CcuMfOetf30EnableFormat
        {
            get
            {
                return m_ccu_mf_oetf30_enable_format;
            }
            set
            {
                m_ccu_mf_oetf30_enable_format.m_valid = value.m_valid;
                m_ccu_mf_oetf30_enable_format.m_fource = !( m_ccu_mf_oetf30_enable_format.m_fource );
                m_ccu_mf_oetf30_enable_format.m_value = value.m_value;
                NotifyChanged("CcuMfOetf30EnableFormat");
            }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue CcuMfOetf31EnableFormat
        {
            get
            {
                return m_ccu_mf_oetf31_enable_format;
            }
            set
            {
                m_ccu_mf_oetf31_enable_format.m_valid = value.m_valid;
                m_ccu_mf_oetf31_enable_format.m_fource = !( m_ccu_mf_oetf31_enable_format.m_fource );
                m_ccu_mf_oetf31_enable_format.m_value = value.m_value;
                NotifyChanged("CcuMfOetf31EnableFormat");
            }
        }

        /// <summary>
        /// Entry 32's notification name is "CcuMfOetf32EnableFormat" and is raised on every
        /// assignment, changed or not.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatArrayValue CcuMfOetf32EnableFormat
        {
            get
            {
                return m_ccu_mf_oetf32_enable_format;
            }
            set
            {
                m_ccu_mf_oetf32_enable_format.m_valid = value.m_valid;
                m_ccu_mf_oetf32_enable_format.m_fource = !( m_ccu_mf_oetf32_enable_format.m_fource );
                m_ccu_mf_oetf32_enable_format.m_value = value.m_value;
                NotifyChanged("CcuMfOetf32EnableFormat");
            }
        }

        /// <summary>
        /// Entry 33 is the last of the numbered multi-format array properties, with the same copy,
        /// flip and notify sequence as entry 1.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatArrayValue CcuMfOetf33EnableFormat
        {
            get
            {
                return m_ccu_mf_oetf33_enable_format;
            }
            set
            {
                m_ccu_mf_oetf33_enable_format.m_valid = value.m_valid;
                m_ccu_mf_oetf33_enable_format.m_fource = !( m_ccu_mf_oetf33_enable_format.m_fource );
                m_ccu_mf_oetf33_enable_format.m_value = value.m_value;
                // After this final notification the class has no aggregate change event for the
                // numbered entries; each entry's listeners rely on their own property name.
                NotifyChanged("CcuMfOetf33EnableFormat");
            }
        }
    }
}
