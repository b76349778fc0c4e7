/*
 * Holds part of CnaValue's camera, monitor-output, aspect-ratio and matrix-select settings as
 * wrapper properties that raise change notifications. Each getter returns the stored wrapper
 * field. Nearly every setter copies the incoming wrapper's m_valid and payload into that field,
 * inverts the field's own m_fource, and then calls NotifyChanged with the property's name.
 * BarsCharacter is the one setter that swaps in the incoming array outright, and BarsCharacterMax
 * copies a row and column pair instead of m_value. XmlSerializer reads and writes the XmlElement
 * properties and skips the XmlIgnore ones, which include all of the matrix-select, optical, fiber,
 * bars and return-setting entries.
 */
using System.Xml.Serialization;
using System.ComponentModel;

namespace Telririx.Common.CnaClassLibrary
{
    public partial class CnaValue : INotifyPropertyChanged
    {
        /// <summary>
        /// 4:3 Mod: ON
        /// </summary>
        [XmlElement]
        public CnaBoolValue MonitorOutput43ModOn
        {
            // Returns the stored wrapper field without building a new one, so m_valid, m_value and
            // m_fource read as the last set or direct write left them.
            get
            {
                return m_monitoroutput_4_3_mod_on;
            }
            // The incoming wrapper only supplies m_valid and m_value. Its m_fource is never read,
            // so a caller cannot choose the force flag through this setter.
            set
            {
                // Validity, the force flag and the payload are all written before NotifyChanged
                // runs, so anything it triggers reads the finished state rather than a
                // half-updated one.
                m_monitoroutput_4_3_mod_on.m_valid = value.m_valid;
                // m_fource is inverted, not copied, so it changes on every assignment even when
                // valid and value are identical. Starting from false, one set gives true and a
                // second set gives false again.
                m_monitoroutput_4_3_mod_on.m_fource = !m_monitoroutput_4_3_mod_on.m_fource;
                m_monitoroutput_4_3_mod_on.m_value = value.m_value;
                // The string must match the property name exactly, because INotifyPropertyChanged
                // listeners match on that name. A mismatch would leave name-filtered listeners
                // unaware of the change.
                NotifyChanged("MonitorOutput43ModOn");
            }
        }

        /// <summary>
        /// GateMarker
        /// </summary>
        [XmlElement]
        public CnaShortValue MonitorOutputGateMarker
        {
            // Marked XmlElement, so XmlSerializer calls this getter when it writes the element.
            get
            {
                return m_monitoroutput_gate_marker;
            }
            // XmlSerializer hands the parsed wrapper to this setter when it reads the element
            // back. Loading therefore flips m_fource and raises a notification, just as a manual
            // set does.
            set
            {
                m_monitoroutput_gate_marker.m_valid = value.m_valid;
                // Because each set inverts the flag, its state only tells whether an odd or even
                // number of sets has run since the field was created, not how many.
                m_monitoroutput_gate_marker.m_fource = !m_monitoroutput_gate_marker.m_fource;
                // The short payload is stored exactly as given. No clamping or range check happens
                // in this setter.
                m_monitoroutput_gate_marker.m_value = value.m_value;
                NotifyChanged("MonitorOutputGateMarker");
            }
        }

        /// <summary>
        /// Mod Level(0.0～1.0)
        /// </summary>
        [XmlElement]
        public CnaShortValue MonitorOutputModLevel
        {
            // The 0.0–1.0 range in the summary is carried in a short wrapper. Neither this getter
            // nor the setter converts between the two, so any scaling happens elsewhere.
            get
            {
                return m_monitoroutput_mod_level;
            }
            set
            {
                m_monitoroutput_mod_level.m_valid = value.m_valid;
                m_monitoroutput_mod_level.m_fource = !m_monitoroutput_mod_level.m_fource;
                // The payload is stored as received; a short outside the documented range is kept
                // unchanged.
                m_monitoroutput_mod_level.m_value = value.m_value;
                // Raised only after the field holds the new level.
                NotifyChanged("MonitorOutputModLevel");
            }
        }

        /// <summary>
        /// 水平補間
        /// 0:自動(HD) , 1:オフ(HD) , 2:２次(HD) , 3:４次(HD) , 
        /// 4:自動(SD(4:3)) , 5:オフ(SD(4:3)) , 6:２次(SD(4:3)) , 7:４次(SD(4:3))
        /// 8:自動(SD(16:9)) , 9:オフ(SD(16:9)) , :10:２次(SD(16:9)) , :11:４次(SD(16:9))
        /// </summary>
        [XmlElement]
        public CnaByteValue InterpolationH
        {
            // The horizontal codes fall into groups of four: code / 4 picks HD, SD 4:3 or SD 16:9,
            // and code % 4 picks auto, off, second order or fourth order. For example, 6 gives
            // group 1 (SD 4:3) and mode 2 (second order).
            get
            {
                return m_interpolation_H;
            }
            set
            {
                // Any byte is accepted. A value above 11 is stored unchanged, because nothing here
                // checks it against the table.
                m_interpolation_H.m_valid = value.m_valid;
                m_interpolation_H.m_fource = !m_interpolation_H.m_fource;
                m_interpolation_H.m_value = value.m_value;
                // Notifies under "InterpolationH", which is also how XmlSerializer names the
                // element, since the XmlElement attribute gives no other name.
                NotifyChanged("InterpolationH");
            }
        }

        /// <summary>
        /// 垂直補間
        ///  0:自動(HD・SD(16:9)) , 1:オフ(HD・SD(16:9)) , 2:２次(HD・SD(16:9)) , 3:オフ(SD(4:3) 97-98) , 
        ///  4:２次(SD(4:3)) , 5:オフ(SD(4:3))
        /// </summary>
        [XmlElement]
        public CnaByteValue InterpolationV
        {
            // Unlike the horizontal table, these codes do not split into equal groups: 0–2 cover
            // HD and SD 16:9, and 3–5 cover SD 4:3.
            get
            {
                return m_interpolation_V;
            }
            set
            {
                // No range check is made against the six documented codes; the byte is kept as
                // sent.
                m_interpolation_V.m_valid = value.m_valid;
                m_interpolation_V.m_fource = !m_interpolation_V.m_fource;
                m_interpolation_V.m_value = value.m_value;
                // Fires for every assignment, including ones that repeat the current code.
                NotifyChanged("InterpolationV");
            }
        }

        /// <summary>
        /// Mix Mode (ASPECTRATIO_ASPECT)
        /// 
        /// NSC-1200用
        /// </summary>
        [XmlElement]
        public CnaByteValue AspectratioAspect
        {
            // Serialized like the other XmlElement entries, even though the summary ties it to one
            // model.
            get
            {
                return m_aspectratio_aspect;
            }
            set
            {
                // Same copy, invert and notify sequence as the other byte settings; the byte is
                // not interpreted here.
                m_aspectratio_aspect.m_valid = value.m_valid;
                m_aspectratio_aspect.m_fource = !m_aspectratio_aspect.m_fource;
                m_aspectratio_aspect.m_value = value.m_value;
                // The notification name follows the property, not the upper-case identifier in the
                // summary.
                NotifyChanged("AspectratioAspect");
            }
        }

        /// <summary>
        /// レターボックス(ASPECTRATIO_LETTER_BOX)
        /// 
        /// NSC-1200用
        /// </summary>
        [XmlElement]
        public CnaByteValue AspectratioLetterBox
        {
            // Returns the letter-box wrapper as stored.
            get
            {
                return m_aspectratio_letter_box;
            }
            set
            {
                // Only m_valid and m_value come from the caller; the field keeps its own
                // force-flag history.
                m_aspectratio_letter_box.m_valid = value.m_valid;
                m_aspectratio_letter_box.m_fource = !m_aspectratio_letter_box.m_fource;
                m_aspectratio_letter_box.m_value = value.m_value;
                NotifyChanged("AspectratioLetterBox");
            }
        }

        /// <summary>
        /// 16:9カメラをそのまま4:3フォーマットに表示させたときに横幅中央位置をロックさせます。
        /// 
        /// NSC-1900用
        /// </summary>
        [XmlElement]
        public CnaBoolValue AspectratioCenterLock
        {
            // Boolean wrapper, so m_value carries the on or off state of the center lock.
            get
            {
                return m_aspectratio_center_lock;
            }
            set
            {
                // Validity is copied even when false, so a set can mark the lock invalid while
                // still storing a value.
                m_aspectratio_center_lock.m_valid = value.m_valid;
                m_aspectratio_center_lock.m_fource = !m_aspectratio_center_lock.m_fource;
                m_aspectratio_center_lock.m_value = value.m_value;
                NotifyChanged("AspectratioCenterLock");
            }
        }

        /// <summary>
        /// Crop Position(0.0～1.0)
        /// 
        /// NSC-1900用
        /// </summary>
        [XmlElement]
        public CnaShortValue AspectratioCropPosition
        {
            // Another 0.0–1.0 quantity held as a short wrapper with no conversion in this class.
            get
            {
                return m_aspectratio_crop_position;
            }
            set
            {
                // The crop position is not checked against its documented range.
                m_aspectratio_crop_position.m_valid = value.m_valid;
                m_aspectratio_crop_position.m_fource = !m_aspectratio_crop_position.m_fource;
                m_aspectratio_crop_position.m_value = value.m_value;
                NotifyChanged("AspectratioCropPosition");
            }
        }

        /// <summary>
        /// XmlIgnore keeps this optical level out of XmlSerializer output and input. It is not
        /// saved with the settings, and loading never calls this setter.
        /// </summary>
        [XmlIgnore]
        public CnaShortValue CcuOpticalLevel
        {
            get
            {
                return m_ccu_optical_level;
            }
            set
            {
                // Updated only through direct sets at run time, since serialization skips it.
                m_ccu_optical_level.m_valid = value.m_valid;
                m_ccu_optical_level.m_fource = !m_ccu_optical_level.m_fource;
                m_ccu_optical_level.m_value = value.m_value;
                NotifyChanged("CcuOpticalLevel");
            }
        }

        /// <summary>
        /// Ignored by XmlSerializer, like the CCU-side level above.
        /// </summary>
        [XmlIgnore]
        public CnaShortValue ChuOpticalLevel
        {
            get
            {
                return m_chu_optical_level;
            }
            set
            {
                // The second optical level follows the same copy, invert and notify order as the
                // first.
                m_chu_optical_level.m_valid = value.m_valid;
                m_chu_optical_level.m_fource = !m_chu_optical_level.m_fource;
                m_chu_optical_level.m_value = value.m_value;
                NotifyChanged("ChuOpticalLevel");
            }
        }

        /// <summary>
        /// Excluded from XmlSerializer, so the fiber state is not stored in saved files.
        /// </summary>
        [XmlIgnore]
        public CnaBoolValue CcuFiber
        {
            get
            {
                return m_ccu_fiber;
            }
            set
            {
                // The bool payload replaces the stored one. m_fource flips even if the fiber state
                // is unchanged.
                m_ccu_fiber.m_valid = value.m_valid;
                m_ccu_fiber.m_fource = !m_ccu_fiber.m_fource;
                m_ccu_fiber.m_value = value.m_value;
                NotifyChanged("CcuFiber");
            }
        }

        /// <summary>
        /// Also excluded from XmlSerializer.
        /// </summary>
        [XmlIgnore]
        public CnaBoolValue ChuFiber
        {
            get
            {
                return m_chu_fiber;
            }
            set
            {
                // The same copy sequence as CcuFiber, but on its own field with its own
                // notification name.
                m_chu_fiber.m_valid = value.m_valid;
                m_chu_fiber.m_fource = !m_chu_fiber.m_fource;
                m_chu_fiber.m_value = value.m_value;
                NotifyChanged("ChuFiber");
            }
        }

        /// <summary>
        /// WhiteSetupMode
        /// </summary>
        [XmlElement]
        public CnaBoolValue WhiteSetupMode
        {
            // Serialized as an element, so this mode round-trips through saved settings.
            get
            {
                return m_white_setup_mode;
            }
            set
            {
                // Copies validity before the payload, the same order used by every wrapper setter
                // in this file.
                m_white_setup_mode.m_valid = value.m_valid;
                m_white_setup_mode.m_fource = !m_white_setup_mode.m_fource;
                m_white_setup_mode.m_value = value.m_value;
                NotifyChanged("WhiteSetupMode");
            }
        }

        /// <summary>
        /// GAMMA_RGB_MODE(GammaRgbMode)
        /// </summary>
        [XmlElement]
        public CnaBoolValue GammaRgbMode
        {
            // Boolean mode wrapper included in XmlSerializer output.
            get
            {
                return m_gamma_rgb_mode;
            }
            set
            {
                // Writes into the existing m_gamma_rgb_mode field instead of replacing it.
                m_gamma_rgb_mode.m_valid = value.m_valid;
                m_gamma_rgb_mode.m_fource = !m_gamma_rgb_mode.m_fource;
                m_gamma_rgb_mode.m_value = value.m_value;
                NotifyChanged("GammaRgbMode");
            }
        }

        /// <summary>
        /// WhiteRGBMode
        /// </summary>
        [XmlElement]
        public CnaBoolValue WhiteRgbMode
        {
            // Returned as stored; reading does not touch m_fource.
            get
            {
                return m_white_rgb_mode;
            }
            set
            {
                // Each assignment, including one from deserialization, inverts m_fource once.
                m_white_rgb_mode.m_valid = value.m_valid;
                m_white_rgb_mode.m_fource = !m_white_rgb_mode.m_fource;
                m_white_rgb_mode.m_value = value.m_value;
                NotifyChanged("WhiteRgbMode");
            }
        }

        /// <summary>
        /// AWS_MODE(AwsMode)
        /// </summary>
        [XmlElement]
        public CnaBoolValue AwsMode
        {
            // XmlElement entry, so the AWS mode is restored when settings are loaded.
            get
            {
                return m_aws_mode;
            }
            set
            {
                // No comparison with the current value: setting the same mode twice still notifies
                // twice and leaves m_fource back where it started.
                m_aws_mode.m_valid = value.m_valid;
                m_aws_mode.m_fource = !m_aws_mode.m_fource;
                m_aws_mode.m_value = value.m_value;
                NotifyChanged("AwsMode");
            }
        }

        /// <summary>
        /// Camera Fan Mode（CAMERA_FAN_MODE）
        /// </summary>
        [XmlElement]
        public CnaByteValue CameraFanMode
        {
            // Byte-coded fan mode. The codes' meanings are not defined in this class.
            get
            {
                return m_camera_fan_mode;
            }
            set
            {
                // Any byte value is stored; nothing limits it to a set of modes.
                m_camera_fan_mode.m_valid = value.m_valid;
                m_camera_fan_mode.m_fource = !m_camera_fan_mode.m_fource;
                m_camera_fan_mode.m_value = value.m_value;
                NotifyChanged("CameraFanMode");
            }
        }

        /// <summary>
        /// V Detail Creation Mode 
        /// (CAMERA_VDETAIL_CREATION_MODE)
        /// </summary>
        [XmlElement]
        public CnaByteValue VDetailCreationMode
        {
            // Byte-coded creation mode, serialized as an element.
            get
            {
                return m_v_detail_creation_mode;
            }
            set
            {
                // The creation-mode byte is copied as is, after validity and the force-flag flip.
                m_v_detail_creation_mode.m_valid = value.m_valid;
                m_v_detail_creation_mode.m_fource = !m_v_detail_creation_mode.m_fource;
                m_v_detail_creation_mode.m_value = value.m_value;
                NotifyChanged("VDetailCreationMode");
            }
        }

        /// <summary>
        /// V Detail Control Mode 
        /// (CAMERA_VDETAIL_CONTROL_MODE)
        /// </summary>
        [XmlElement]
        public CnaBoolValue VDetailControlMode
        {
            // Unlike the creation mode above, the control mode is a boolean wrapper.
            get
            {
                return m_v_detail_control_mode;
            }
            set
            {
                // Same three-step update, then a notification under "VDetailControlMode".
                m_v_detail_control_mode.m_valid = value.m_valid;
                m_v_detail_control_mode.m_fource = !m_v_detail_control_mode.m_fource;
                m_v_detail_control_mode.m_value = value.m_value;
                NotifyChanged("VDetailControlMode");
            }
        }

        /// <summary>
        /// 残輝度調整(TEST2)
        /// </summary>
        [XmlElement]
        public CnaBoolValue Test2Mode
        {
            // Boolean wrapper saved through XmlSerializer like the other mode switches.
            get
            {
                return m_test2_mode;
            }
            set
            {
                // The flag state from the caller is stored directly, and m_fource is flipped
                // independently of it.
                m_test2_mode.m_valid = value.m_valid;
                m_test2_mode.m_fource = !m_test2_mode.m_fource;
                m_test2_mode.m_value = value.m_value;
                NotifyChanged("Test2Mode");
            }
        }

        /// <summary>
        /// CHROMA_FILTER
        /// </summary>
        [XmlElement]
        public CnaByteValue ChromaFilter
        {
            // Byte-coded filter setting, serialized as an element.
            get
            {
                return m_chroma_filter;
            }
            set
            {
                // The filter byte is not validated here.
                m_chroma_filter.m_valid = value.m_valid;
                m_chroma_filter.m_fource = !m_chroma_filter.m_fource;
                m_chroma_filter.m_value = value.m_value;
                NotifyChanged("ChromaFilter");
            }
        }

        /// <summary>
        /// VSO_Mode(VsoModeDisplayOn)
        /// </summary>
        [XmlElement]
        public CnaBoolValue VsoModeDisplayOn
        {
            // Boolean display-mode wrapper.
            get
            {
                return m_vso_mode_display_on;
            }
            set
            {
                // Uses the same update order as its neighbour Vso720pMode; the two fields are
                // independent.
                m_vso_mode_display_on.m_valid = value.m_valid;
                m_vso_mode_display_on.m_fource = !m_vso_mode_display_on.m_fource;
                m_vso_mode_display_on.m_value = value.m_value;
                NotifyChanged("VsoModeDisplayOn");
            }
        }

        /// <summary>
        /// VSO_720p_Mode
        /// </summary>
        [XmlElement]
        public CnaBoolValue Vso720pMode
        {
            // A separate boolean from VsoModeDisplayOn, with its own field and notification name.
            get
            {
                return m_vso_720p_mode;
            }
            set
            {
                // Setting one VSO flag never touches the other's field or m_fource.
                m_vso_720p_mode.m_valid = value.m_valid;
                m_vso_720p_mode.m_fource = !m_vso_720p_mode.m_fource;
                m_vso_720p_mode.m_value = value.m_value;
                NotifyChanged("Vso720pMode");
            }
        }

        /// <summary>
        /// GenLockMode
        /// </summary>
        [XmlElement]
        public CnaByteValue GenLockMode
        {
            // Byte-coded lock mode, serialized as an element.
            get
            {
                return m_gen_lock_mode;
            }
            set
            {
                // The mode byte is stored without checks, then listeners are told under
                // "GenLockMode".
                m_gen_lock_mode.m_valid = value.m_valid;
                m_gen_lock_mode.m_fource = !m_gen_lock_mode.m_fource;
                m_gen_lock_mode.m_value = value.m_value;
                NotifyChanged("GenLockMode");
            }
        }

        /// <summary>
        /// CHROMA_ON
        /// </summary>
        [XmlElement]
        public CnaBoolValue ChromaOn
        {
            // Last XmlElement property in this file. Every property after it is marked XmlIgnore.
            get
            {
                return m_chroma_on;
            }
            set
            {
                // Inverts m_fource and copies validity and value like every single-value setter
                // here.
                m_chroma_on.m_valid = value.m_valid;
                m_chroma_on.m_fource = !m_chroma_on.m_fource;
                m_chroma_on.m_value = value.m_value;
                NotifyChanged("ChromaOn");
            }
        }

        /// <summary>
        /// BARS_CHARACTER_ON
        /// </summary>
        [XmlIgnore]
        public CnaBoolValue BarsCharacterOn
        {
            // Excluded from XmlSerializer despite being a simple on/off flag.
            get
            {
                return m_bars_character_on;
            }
            set
            {
                // Switching this flag does not change BarsCharacter or BarsCharacterMax.
                m_bars_character_on.m_valid = value.m_valid;
                m_bars_character_on.m_fource = !m_bars_character_on.m_fource;
                m_bars_character_on.m_value = value.m_value;
                NotifyChanged("BarsCharacterOn");
            }
        }

        /// <summary>
        /// BARS_CHARACTER
        /// </summary>
        [XmlIgnore]
        public CnaStringValue[] BarsCharacter
        {
            // Returns the array itself. Writing into its elements changes the stored contents
            // without calling NotifyChanged, so only whole-array sets notify.
            get
            {
                return m_bars_character;
            }
            // Unlike every other setter here, this replaces the stored reference rather than
            // copying parts into the old object. No m_fource is flipped, and a caller still
            // holding the previous array keeps the old contents.
            set
            {
                // Null is stored as given, so later readers of BarsCharacter must handle a null
                // array.
                m_bars_character = value;
                // Notifies even when the same array instance is assigned again.
                NotifyChanged("BarsCharacter");
            }
        }

        /// <summary>
        /// BARS_CHARACTER_MAX
        /// </summary>
        [XmlIgnore]
        public CnaBarsCharacterMaxValue BarsCharacterMax
        {
            // Returned as stored; m_row and m_column are read from the same wrapper.
            get
            {
                return m_bars_character_max;
            }
            // This wrapper has no m_value. The setter copies its row and column limits instead,
            // along with validity and the force-flag flip.
            set
            {
                m_bars_character_max.m_valid = value.m_valid;
                // The force flag flips once for the pair, not once for each dimension.
                m_bars_character_max.m_fource = !m_bars_character_max.m_fource;
                // Row and column are copied separately, and nothing checks them against each other
                // or against the BarsCharacter array length.
                m_bars_character_max.m_row = value.m_row;
                // Both dimensions are written before the single notification below, so listeners
                // never see a row from one set paired with a column from another.
                m_bars_character_max.m_column = value.m_column;
                NotifyChanged("BarsCharacterMax");
            }
        }

        /// <summary>
        /// リターンソース設定情報のバージョン(RETURN_SETTING_VERSION)
        /// </summary>
        [XmlIgnore]
        public CnaReturnSettingVersionValue ReturnSettingVersion
        {
            // Uses its own wrapper type but follows the same valid, force, value pattern.
            get
            {
                return m_return_setting_version;
            }
            set
            {
                // The version payload is copied unchanged; no comparison with the previous version
                // happens here.
                m_return_setting_version.m_valid = value.m_valid;
                m_return_setting_version.m_fource = !m_return_setting_version.m_fource;
                m_return_setting_version.m_value = value.m_value;
                NotifyChanged("ReturnSettingVersion");
            }
        }

        /// <summary>
        /// リターンソースの設定情報のスロット数(RETURN_SETTING_NUMBER_OF_SLOT)
        /// </summary>
        [XmlIgnore]
        public CnaIntValue ReturnSettingNumberOfSlot
        {
            // Int wrapper for the slot count, excluded from XmlSerializer.
            get
            {
                return m_return_setting_number_of_slot;
            }
            set
            {
                // A zero or negative count is stored as given, since the setter does no range
                // check.
                m_return_setting_number_of_slot.m_valid = value.m_valid;
                m_return_setting_number_of_slot.m_fource = !m_return_setting_number_of_slot.m_fource;
                m_return_setting_number_of_slot.m_value = value.m_value;
                NotifyChanged("ReturnSettingNumberOfSlot");
            }
        }

        /// <summary>
        /// ソース入力状態取得(MATRIX_SELECT_STAT1)
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue MatrixSelectStat1
        {
            // First of eight matrix-select status properties that differ only in their index.
            get
            {
                return m_matrix_select_stat1;
            }
            set
            {
                // Copies into m_matrix_select_stat1 only. Each index has its own field, force flag
                // and notification name.
                m_matrix_select_stat1.m_valid = value.m_valid;
                m_matrix_select_stat1.m_fource = !m_matrix_select_stat1.m_fource;
                m_matrix_select_stat1.m_value = value.m_value;
                // When this block is copied for another index, the field name must change in all
                // four places and the string here must match the new property name.
                NotifyChanged("MatrixSelectStat1");
            }
        }

        /// <summary>
        /// ソース入力状態取得(MATRIX_SELECT_STAT2)
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue MatrixSelectStat2
        {
            // Same pattern as MatrixSelectStat1, on index 2.
            get
            {
                return m_matrix_select_stat2;
            }
            set
            {
                m_matrix_select_stat2.m_valid = value.m_valid;
                m_matrix_select_stat2.m_fource = !m_matrix_select_stat2.m_fource;
                m_matrix_select_stat2.m_value = value.m_value;
                // The index in the string must stay in step with the property name for
                // name-filtered listeners.
                NotifyChanged("MatrixSelectStat2");
            }
        }

        /// <summary>
        /// ソース入力状態取得(MATRIX_SELECT_STAT3)
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue MatrixSelectStat3
        {
            // Index 3 of the status set.
            get
            {
                return m_matrix_select_stat3;
            }
            set
            {
                m_matrix_select_stat3.m_valid = value.m_valid;
                m_matrix_select_stat3.m_fource = !m_matrix_select_stat3.m_fource;
                m_matrix_select_stat3.m_value = value.m_value;
                NotifyChanged("MatrixSelectStat3");
            }
        }

        /// <summary>
        /// ソース入力状態取得(MATRIX_SELECT_STAT4)
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue MatrixSelectStat4
        {
            // Index 4 of the status set.
            get
            {
                return m_matrix_select_stat4;
            }
            set
            {
                m_matrix_select_stat4.m_valid = value.m_valid;
                m_matrix_select_stat4.m_fource = !m_matrix_select_stat4.m_fource;
                m_matrix_select_stat4.m_value = value.m_value;
                NotifyChanged("MatrixSelectStat4");
            }
        }

        /// <summary>
        /// ソース入力状態取得(MATRIX_SELECT_STAT5)
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue MatrixSelectStat5
        {
            // Index 5 of the status set.
            get
            {
                return m_matrix_select_stat5;
            }
            set
            {
                m_matrix_select_stat5.m_valid = value.m_valid;
                m_matrix_select_stat5.m_fource = !m_matrix_select_stat5.m_fource;
                m_matrix_select_stat5.m_value = value.m_value;
                NotifyChanged("MatrixSelectStat5");
            }
        }

        /// <summary>
        /// ソース入力状態取得(MATRIX_SELECT_STAT6)
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue MatrixSelectStat6
        {
            // Index 6 of the status set.
            get
            {
                return m_matrix_select_stat6;
            }
            set
            {
                m_matrix_select_stat6.m_valid = value.m_valid;
                m_matrix_select_stat6.m_fource = !m_matrix_select_stat6.m_fource;
                m_matrix_select_stat6.m_value = value.m_value;
                NotifyChanged("MatrixSelectStat6");
            }
        }

        /// <summary>
        /// ソース入力状態取得(MATRIX_SELECT_STAT7)
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue MatrixSelectStat7
        {
            // Index 7 of the status set.
            get
            {
                return m_matrix_select_stat7;
            }
            set
            {
                m_matrix_select_stat7.m_valid = value.m_valid;
                m_matrix_select_stat7.m_fource = !m_matrix_select_stat7.m_fource;
                m_matrix_select_stat7.m_value = value.m_value;
                NotifyChanged("MatrixSelectStat7");
            }
        }

        /// <summary>
        /// ソース入力状態取得(MATRIX_SELECT_STAT8)
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue MatrixSelectStat8
        {
            // Last of the status properties, index 8.
            get
            {
                return m_matrix_select_stat8;
            }
            set
            {
                m_matrix_select_stat8.m_valid = value.m_valid;
                m_matrix_select_stat8.m_fource = !m_matrix_select_stat8.m_fource;
                m_matrix_select_stat8.m_value = value.m_value;
                // Raised after the index-8 status field has been updated.
                NotifyChanged("MatrixSelectStat8");
            }
        }

        /// <summary>
        /// ソース入力状態(MATRIX_SELECT_SRC1)
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatArrayValue MatrixSelectSrc1
        {
            // Source properties use the array-form multi-format wrapper, unlike the single-value
            // status properties above.
            get
            {
                return m_matrix_select_src1;
            }
            set
            {
                // Only the wrapper's m_valid and m_value are taken; the stored wrapper for slot 1
                // stays in place.
                m_matrix_select_src1.m_valid = value.m_valid;
                m_matrix_select_src1.m_fource = !m_matrix_select_src1.m_fource;
                m_matrix_select_src1.m_value = value.m_value;
                // Each source index notifies under its own name, so a change to one slot is not
                // reported for the others.
                NotifyChanged("MatrixSelectSrc1");
            }
        }

        /// <summary>
        /// ソース入力状態(MATRIX_SELECT_SRC2)
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatArrayValue MatrixSelectSrc2
        {
            // Source index 2.
            get
            {
                return m_matrix_select_src2;
            }
            set
            {
                m_matrix_select_src2.m_valid = value.m_valid;
                m_matrix_select_src2.m_fource = !m_matrix_select_src2.m_fource;
                m_matrix_select_src2.m_value = value.m_value;
                NotifyChanged("MatrixSelectSrc2");
            }
        }

        /// <summary>
        /// ソース入力状態(MATRIX_SELECT_SRC3)
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatArrayValue MatrixSelectSrc3
        {
            // Source index 3.
            get
            {
                return m_matrix_select_src3;
            }
            set
            {
                m_matrix_select_src3.m_valid = value.m_valid;
                m_matrix_select_src3.m_fource = !m_matrix_select_src3.m_fource;
                m_matrix_select_src3.m_value = value.m_value;
                NotifyChanged("MatrixSelectSrc3");
            }
        }

        /// <summary>
        /// ソース入力状態(MATRIX_SELECT_SRC4)
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatArrayValue MatrixSelectSrc4
        {
            // Source index 4.
            get
            {
                return m_matrix_select_src4;
            }
            set
            {
                m_matrix_select_src4.m_valid = value.m_valid;
                m_matrix_select_src4.m_fource = !m_matrix_select_src4.m_fource;
                m_matrix_select_src4.m_value = value.m_value;
                NotifyChanged("MatrixSelectSrc4");
            }
        }

        /// <summary>
        /// ソース入力状態(MATRIX_SELECT_SRC5)
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatArrayValue MatrixSelectSrc5
        {
            // Source index 5.
            get
            {
                return m_matrix_select_src5;
            }
            set
            {
                m_matrix_select_src5.m_valid = value.m_valid;
                m_matrix_select_src5.m_fource = !m_matrix_select_src5.m_fource;
                m_matrix_select_src5.m_value = value.m_value;
                NotifyChanged("MatrixSelectSrc5");
            }
        }

        /// <summary>
        /// ソース入力状態(MATRIX_SELECT_SRC6)
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatArrayValue MatrixSelectSrc6
        {
            // Source index 6.
            get
            {
                return m_matrix_select_src6;
            }
            set
            {
                m_matrix_select_src6.m_valid = value.m_valid;
                m_matrix_select_src6.m_fource = !m_matrix_select_src6.m_fource;
                m_matrix_select_src6.m_value = value.m_value;
                NotifyChanged("MatrixSelectSrc6");
            }
        }

        /// <summary>
        /// ソース入力状態(MATRIX_SELECT_SRC7)
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatArrayValue MatrixSelectSrc7
        {
            // Source index 7.
            get
            {
                return m_matrix_select_src7;
            }
            set
            {
                m_matrix_select_src7.m_valid = value.m_valid;
                m_matrix_select_src7.m_fource = !m_matrix_select_src7.m_fource;
                m_matrix_select_src7.m_value = value.m_value;
                NotifyChanged("MatrixSelectSrc7");
            }
        }

        /// <summary>
        /// ソース入力状態(MATRIX_SELECT_SRC8)
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatArrayValue MatrixSelectSrc8
        {
            // Source index 8, the last of the source properties.
            get
            {
                return m_matrix_select_src8;
            }
            set
            {
                m_matrix_select_src8.m_valid = value.m_valid;
                m_matrix_select_src8.m_fource = !m_matrix_select_src8.m_fource;
                m_matrix_select_src8.m_value = value.m_value;
                // Sent once the slot-8 source field holds the new data.
                NotifyChanged("MatrixSelectSrc8");
            }
        }

        /// <summary>
        /// ソース入力状態(MATRIX_SELECT_RET1_ASPECT)
        /// </summary>
        [XmlIgnore]
        public CnaByteValue MatrixSelectRet1Aspect
        {
            // Byte wrapper for return 1's aspect, one of eight indexed return-aspect properties.
            get
            {
                return m_matrix_select_ret1_aspect;
            }
            set
            {
                m_matrix_select_ret1_aspect.m_valid = value.m_valid;
                m_matrix_select_ret1_aspect.m_fource = !m_matrix_select_ret1_aspect.m_fource;
                m_matrix_select_ret1_aspect.m_value = value.m_value;
                // Notifies under the property name, while the backing field uses a separate
                // snake-case name.
                NotifyChanged("MatrixSelectRet1Aspect");
            }
        }

        /// <summary>
        /// ソース入力状態(MATRIX_SELECT_RET2_ASPECT)
        /// </summary>
        [XmlIgnore]
        public CnaByteValue MatrixSelectRet2Aspect
        {
            // Return 2 aspect; same copy, invert and notify sequence.
            get
            {
                return m_matrix_select_ret2_aspect;
            }
            set
            {
                m_matrix_select_ret2_aspect.m_valid = value.m_valid;
                m_matrix_select_ret2_aspect.m_fource = !m_matrix_select_ret2_aspect.m_fource;
                m_matrix_select_ret2_aspect.m_value = value.m_value;
                NotifyChanged("MatrixSelectRet2Aspect");
            }
        }

        /// <summary>
        /// ソース入力状態(MATRIX_SELECT_RET3_ASPECT)
        /// </summary>
        [XmlIgnore]
        public CnaByteValue MatrixSelectRet3Aspect
        {
            // Return 3 aspect.
            get
            {
                return m_matrix_select_ret3_aspect;
            }
            set
            {
                m_matrix_select_ret3_aspect.m_valid = value.m_valid;
                m_matrix_select_ret3_aspect.m_fource = !m_matrix_select_ret3_aspect.m_fource;
                m_matrix_select_ret3_aspect.m_value = value.m_value;
                NotifyChanged("MatrixSelectRet3Aspect");
            }
        }

        /// <summary>
        /// ソース入力状態(MATRIX_SELECT_RET4_ASPECT)
        /// </summary>
        [XmlIgnore]
        public CnaByteValue MatrixSelectRet4Aspect
        {
            // Return 4 aspect.
            get
            {
                return m_matrix_select_ret4_aspect;
            }
            set
            {
                m_matrix_select_ret4_aspect.m_valid = value.m_valid;
                m_matrix_select_ret4_aspect.m_fource = !m_matrix_select_ret4_aspect.m_fource;
                m_matrix_select_ret4_aspect.m_value = value.m_value;
                NotifyChanged("MatrixSelectRet4Aspect");
            }
        }

        /// <summary>
        /// ソース入力状態(MATRIX_SELECT_RET5_ASPECT)
        /// </summary>
        [XmlIgnore]
        public CnaByteValue MatrixSelectRet5Aspect
        {
            // Return 5 aspect.
            get
            {
                return m_matrix_select_ret5_aspect;
            }
            set
            {
                m_matrix_select_ret5_aspect.m_valid = value.m_valid;
                m_matrix_select_ret5_aspect.m_fource = !m_matrix_select_ret5_aspect.m_fource;
                m_matrix_select_ret5_aspect.m_value = value.m_value;
                NotifyChanged("MatrixSelectRet5Aspect");
            }
        }

        /// <summary>
        /// ソース入力状態(MATRIX_SELECT_RET6_ASPECT)
        /// </summary>
        [XmlIgnore]
        public CnaByteValue MatrixSelectRet6Aspect
        {
            // Return 6 aspect.
            get
            {
                return m_matrix_select_ret6_aspect;
            }
            set
            {
                m_matrix_select_ret6_aspect.m_valid = value.m_valid;
                m_matrix_select_ret6_aspect.m_fource = !m_matrix_select_ret6_aspect.m_fource;
                m_matrix_select_ret6_aspect.m_value = value.m_value;
                NotifyChanged("MatrixSelectRet6Aspect");
            }
        }

        /// <summary>
        /// ソース入力状態(MATRIX_SELECT_RET7_ASPECT)
        /// </summary>
        [XmlIgnore]
        public CnaByteValue MatrixSelectRet7Aspect
        {
            // Return 7 aspect.
            get
            {
                return m_matrix_select_ret7_aspect;
            }
            set
            {
                m_matrix_select_ret7_aspect.m_valid = value.m_valid;
                m_matrix_select_ret7_aspect.m_fource = !m_matrix_select_ret7_aspect.m_fource;
                m_matrix_select_ret7_aspect.m_value = value.m_value;
                NotifyChanged("MatrixSelectRet7Aspect");
            }
        }

        /// <summary>
        /// ソース入力状態(MATRIX_SELECT_RET8_ASPECT)
        /// </summary>
        [XmlIgnore]
        public CnaByteValue MatrixSelectRet8Aspect
        {
            // Return 8 aspect.
            get
            {
                return m_matrix_select_ret8_aspect;
            }
            set
            {
                m_matrix_select_ret8_aspect.m_valid = value.m_valid;
                m_matrix_select_ret8_aspect.m_fource = !m_matrix_select_ret8_aspect.m_fource;
                m_matrix_select_ret8_aspect.m_value = value.m_value;
                // Last notification among the return-aspect properties.
                NotifyChanged("MatrixSelectRet8Aspect");
           }
        }
  
        /// <summary>
        /// ソース入力状態(MATRIX_SELECT_RET1_ASPECT_MAX)
        /// </summary>
        [XmlIgnore]
        public CnaByteValue MatrixSelectRet1MaxAspect
        {
            // The property name puts Max before Aspect while the field name ends in aspect_max.
            // The notification string follows the property name.
            get
            {
                return m_matrix_select_ret1_aspect_max;
            }
            set
            {
                m_matrix_select_ret1_aspect_max.m_valid = value.m_valid;
                m_matrix_select_ret1_aspect_max.m_fource = !m_matrix_select_ret1_aspect_max.m_fource;
                m_matrix_select_ret1_aspect_max.m_value = value.m_value;
                // A listener must subscribe to "MatrixSelectRet1MaxAspect", not a name built from
                // the field.
                NotifyChanged("MatrixSelectRet1MaxAspect");
            }
        }

        /// <summary>
        /// ソース入力状態(MATRIX_SELECT_RET2_ASPECT_MAX)
        /// </summary>
        [XmlIgnore]
        public CnaByteValue MatrixSelectRet2MaxAspect
        {
            // Return 2 aspect limit, with its own field separate from MatrixSelectRet2Aspect.
            get
            {
                return m_matrix_select_ret2_aspect_max;
            }
            set
            {
                m_matrix_select_ret2_aspect_max.m_valid = value.m_valid;
                m_matrix_select_ret2_aspect_max.m_fource = !m_matrix_select_ret2_aspect_max.m_fource;
                m_matrix_select_ret2_aspect_max.m_value = value.m_value;
                NotifyChanged("MatrixSelectRet2MaxAspect");
            }
        }

        /// <summary>
        /// ソース入力状態(MATRIX_SELECT_RET3_ASPECT_MAX)
        /// </summary>
        [XmlIgnore]
        public CnaByteValue MatrixSelectRet3MaxAspect
        {
            // Return 3 aspect limit. Setting it does not change the matching aspect value.
            get
            {
                return m_matrix_select_ret3_aspect_max;
            }
            set
            {
                m_matrix_select_ret3_aspect_max.m_valid = value.m_valid;
                m_matrix_select_ret3_aspect_max.m_fource = !m_matrix_select_ret3_aspect_max.m_fource;
                m_matrix_select_ret3_aspect_max.m_value = value.m_value;
                NotifyChanged("MatrixSelectRet3MaxAspect");
            }
        }

        /// <summary>
        /// ソース入力状態(MATRIX_SELECT_RET4_ASPECT_MAX)
        /// </summary>
        [XmlIgnore]
        public CnaByteValue MatrixSelectRet4MaxAspect
        {
            // Return 4 aspect limit.
            get
            {
                return m_matrix_select_ret4_aspect_max;
            }
            set
            {
                m_matrix_select_ret4_aspect_max.m_valid = value.m_valid;
                m_matrix_select_ret4_aspect_max.m_fource = !m_matrix_select_ret4_aspect_max.m_fource;
                m_matrix_select_ret4_aspect_max.m_value = value.m_value;
                NotifyChanged("MatrixSelectRet4MaxAspect");
            }
        }

        /// <summary>
        /// ソース入力状態(MATRIX_SELECT_RET5_ASPECT_MAX)
        /// </summary>
        [XmlIgnore]
        public CnaByteValue MatrixSelectRet5MaxAspect
        {
            // Return 5 aspect limit.
            get
            {
                return m_matrix_select_ret5_aspect_max;
            }
            set
            {
                m_matrix_select_ret5_aspect_max.m_valid = value.m_valid;
                m_matrix_select_ret5_aspect_max.m_fource = !m_matrix_select_ret5_aspect_max.m_fource;
                m_matrix_select_ret5_aspect_max.m_value = value.m_value;
                NotifyChanged("MatrixSelectRet5MaxAspect");
            }
        }

        /// <summary>
        /// ソース入力状態(MATRIX_SELECT_RET6_ASPECT_MAX)
        /// </summary>
        [XmlIgnore]
        public CnaByteValue MatrixSelectRet6MaxAspect
        {
            // Return 6 aspect limit.
            get
            {
                return m_matrix_select_ret6_aspect_max;
            }
            set
            {
                m_matrix_select_ret6_aspect_max.m_valid = value.m_valid;
                m_matrix_select_ret6_aspect_max.m_fource = !m_matrix_select_ret6_aspect_max.m_fource;
                m_matrix_select_ret6_aspect_max.m_value = value.m_value;
                NotifyChanged("MatrixSelectRet6MaxAspect");
            }
        }

        /// <summary>
        /// ソース入力状態(MATRIX_SELECT_RET7_ASPECT_MAX)
        /// </summary>
        [XmlIgnore]
        public CnaByteValue MatrixSelectRet7MaxAspect
        {
            // Return 7 aspect limit.
            get
            {
                return m_matrix_select_ret7_aspect_max;
            }
            set
            {
                m_matrix_select_ret7_aspect_max.m_valid = value.m_valid;
                m_matrix_select_ret7_aspect_max.m_fource = !m_matrix_select_ret7_aspect_max.m_fource;
                m_matrix_select_ret7_aspect_max.m_value = value.m_value;
                NotifyChanged("MatrixSelectRet7MaxAspect");
            }
        }

        /// <summary>
        /// ソース入力状態(MATRIX_SELECT_RET8_ASPECT_MAX)
        /// </summary>
        [XmlIgnore]
        public CnaByteValue MatrixSelectRet8MaxAspect
        {
            // Return 8 aspect limit.
            get
            {
                return m_matrix_select_ret8_aspect_max;
            }
            set
            {
                m_matrix_select_ret8_aspect_max.m_valid = value.m_valid;
                m_matrix_select_ret8_aspect_max.m_fource = !m_matrix_select_ret8_aspect_max.m_fource;
                m_matrix_select_ret8_aspect_max.m_value = value.m_value;
                // The stored aspect is not compared with this limit when either one changes.
                NotifyChanged("MatrixSelectRet8MaxAspect");
            }
        }
  
        /// <summary>
        /// ソース入力状態(MATRIX_SELECT_RET1_LB)
        /// </summary>
        [XmlIgnore]
        public CnaByteValue MatrixSelectRet1LetterBox
        {
            // The backing field is abbreviated lb while the property and notification spell out
            // LetterBox.
            get
            {
                return m_matrix_select_ret1_lb;
            }
            set
            {
                m_matrix_select_ret1_lb.m_valid = value.m_valid;
                m_matrix_select_ret1_lb.m_fource = !m_matrix_select_ret1_lb.m_fource;
                m_matrix_select_ret1_lb.m_value = value.m_value;
                // Listeners must use the spelled-out property name, not the field's short form.
                NotifyChanged("MatrixSelectRet1LetterBox");
            }
        }

        /// <summary>
        /// ソース入力状態(MATRIX_SELECT_RET2_LB)
        /// </summary>
        [XmlIgnore]
        public CnaByteValue MatrixSelectRet2LetterBox
        {
            // Return 2 letter-box setting, following the same pattern.
            get
            {
                return m_matrix_select_ret2_lb;
            }
            set
            {
                m_matrix_select_ret2_lb.m_valid = value.m_valid;
                m_matrix_select_ret2_lb.m_fource = !m_matrix_select_ret2_lb.m_fource;
                m_matrix_select_ret2_lb.m_value = value.m_value;
                NotifyChanged("MatrixSelectRet2LetterBox");
            }
        }

        /// <summary>
        /// ソース入力状態(MATRIX_SELECT_RET3_LB)
        /// </summary>
        [XmlIgnore]
        public CnaByteValue MatrixSelectRet3LetterBox
        {
            // Return 3 letter-box setting.
            get
            {
                return m_matrix_select_ret3_lb;
            }
            set
            {
                m_matrix_select_ret3_lb.m_valid = value.m_valid;
                m_matrix_select_ret3_lb.m_fource = !m_matrix_select_ret3_lb.m_fource;
                m_matrix_select_ret3_lb.m_value = value.m_value;
                NotifyChanged("MatrixSelectRet3LetterBox");
            }
        }

        /// <summary>
        /// ソース入力状態(MATRIX_SELECT_RET4_LB)
        /// </summary>
        [XmlIgnore]
        public CnaByteValue MatrixSelectRet4LetterBox
        {
            // Return 4 letter-box setting.
            get
            {
                return m_matrix_select_ret4_lb;
            }
            set
            {
                m_matrix_select_ret4_lb.m_valid = value.m_valid;
                m_matrix_select_ret4_lb.m_fource = !m_matrix_select_ret4_lb.m_fource;
                m_matrix_select_ret4_lb.m_value = value.m_value;
                NotifyChanged("MatrixSelectRet4LetterBox");
            }
        }

        /// <summary>
        /// ソース入力状態(MATRIX_SELECT_RET5_LB)
        /// </summary>
        [XmlIgnore]
        public CnaByteValue MatrixSelectRet5LetterBox
        {
            // Return 5 letter-box setting.
            get
            {
                return m_matrix_select_ret5_lb;
            }
            set
            {
                m_matrix_select_ret5_lb.m_valid = value.m_valid;
                m_matrix_select_ret5_lb.m_fource = !m_matrix_select_ret5_lb.m_fource;
                m_matrix_select_ret5_lb.m_value = value.m_value;
                NotifyChanged("MatrixSelectRet5LetterBox");
            }
        }

        /// <summary>
        /// ソース入力状態(MATRIX_SELECT_RET6_LB)
        /// </summary>
        [XmlIgnore]
        public CnaByteValue MatrixSelectRet6LetterBox
        {
            // Return 6 letter-box setting.
            get
            {
                return m_matrix_select_ret6_lb;
            }
            set
            {
                m_matrix_select_ret6_lb.m_valid = value.m_valid;
                m_matrix_select_ret6_lb.m_fource = !m_matrix_select_ret6_lb.m_fource;
                m_matrix_select_ret6_lb.m_value = value.m_value;
                // Final notification in this block, raised after the return 6 letter-box field is
                // updated.
                NotifyChanged("MatrixSelectRet6LetterBox");
            }
        }
    }
}
