/*
 * Holds one slice of a shared camera-state object that raises change notifications and round-trips
 * through XmlSerializer, covering filter, character display, preview, lens, iris, shutter, file
 * slots, flicker reduction and SD gamma/matrix values. Nearly every property wraps a value object
 * that carries a validity flag, a payload and an m_fource flag, and its setter copies the incoming
 * valid and value onto the stored object, inverts m_fource and then calls NotifyChanged with the
 * property's own name. A few plain bool flags and the string/bool array properties break that
 * pattern. ShutterMode is not stored at all: it is computed on each read from the ShutterOn,
 * ShutterSlsOn and ShutterEcsOn wrappers. XmlElement-marked properties go into the XML, while
 * XmlIgnore-marked ones exist only in memory.
 */
using System;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;
using System.IO;


namespace Telririx.Common.CnaClassLibrary {
    public partial class CnaValue : INotifyPropertyChanged {
        // --------- フィルター --------------------
        [XmlElement]
        public CnaBoolValue FilterCtrlOn {
            // The getter hands out the stored wrapper itself, so code that reads m_valid or
            // m_value after a set sees what the setter last copied in.
            get { return m_filter_ctrl_on; }
            // The stored field is never reassigned here. Its members are overwritten one at a
            // time, and the incoming object only supplies m_valid and m_value. Every other wrapper
            // setter in this file repeats this exact sequence, so a change to it belongs in all of
            // them.
            set {
                m_filter_ctrl_on.m_valid = value.m_valid;
                // The incoming value's m_fource is never read. The stored flag is inverted
                // instead, so two back-to-back sets with identical valid and value still leave
                // m_fource different from where it started. For example, false becomes true after
                // one set and false again after a second.
                m_filter_ctrl_on.m_fource = !m_filter_ctrl_on.m_fource;
                m_filter_ctrl_on.m_value = value.m_value;
                // NotifyChanged runs after all three fields are written, so a handler that reads
                // the property back sees the new validity and value together. It fires on every
                // set, even when nothing but m_fource changed. When XmlSerializer loads a
                // document, it assigns these XmlElement properties through the setter, so loading
                // XML also flips m_fource and raises the notification.
                NotifyChanged("FilterCtrlOn");
            }
        }
        /// <summary>
        /// Same copy, invert and notify sequence as FilterCtrlOn. Each property keeps its own
        /// m_fource, so setting one filter flag never touches the other's.
        /// </summary>
        [XmlElement]
        public CnaBoolValue Filter5600KOn {
            get { return m_filter_5600k_on; }
            set {
                m_filter_5600k_on.m_valid = value.m_valid;
                m_filter_5600k_on.m_fource = !m_filter_5600k_on.m_fource;
                m_filter_5600k_on.m_value = value.m_value;
                NotifyChanged("Filter5600KOn");
            }
        }
        /// <summary>
        /// Unlike its neighbours, this is a bare bool with no validity flag and no m_fource. Its
        /// setter raises no change notification, so a binding on it is not refreshed when the value
        /// is assigned. It is still written to and read from XML.
        /// </summary>
        [XmlElement]
        public bool FilterToggleOn {
            get { return m_filter_toggle_on; }
            set {
                // Plain assignment: assigning the same value again has no observable effect,
                // unlike the wrapper setters, which always invert m_fource.
                m_filter_toggle_on = value;
            }
        }
        [XmlElement]
        public CnaBoolValue CharacterOn {
            get { return m_character_on; }
            set {
                m_character_on.m_valid = value.m_valid;
                m_character_on.m_fource = !m_character_on.m_fource;
                m_character_on.m_value = value.m_value;
                NotifyChanged("CharacterOn");
            }
        }
        /// <summary>
        /// Byte-sized wrapper with the same setter sequence. Nothing here checks
        /// CharacterDisplayPage against MaxCharacterDisplayPage, so any relation between the two
        /// has to be kept by the callers that set them.
        /// </summary>
        [XmlElement]
        public CnaByteValue MaxCharacterDisplayPage {
            get { return m_max_character_display_page; }
            set {
                m_max_character_display_page.m_valid = value.m_valid;
                m_max_character_display_page.m_fource = !m_max_character_display_page.m_fource;
                m_max_character_display_page.m_value = value.m_value;
                NotifyChanged("MaxCharacterDisplayPage");
            }
        }
        /// <summary>
        /// The current page wrapper is updated on its own. Setting MaxCharacterDisplayPage does not
        /// clamp or notify this property.
        /// </summary>
        [XmlElement]
        public CnaByteValue CharacterDisplayPage {
            get { return m_character_display_page; }
            set {
                m_character_display_page.m_valid = value.m_valid;
                m_character_display_page.m_fource = !m_character_display_page.m_fource;
                m_character_display_page.m_value = value.m_value;
                NotifyChanged("CharacterDisplayPage");
            }
        }
        /// <summary>
        /// The preview state and the preview LED state below are separate wrappers. Setting one
        /// does not change the other.
        /// </summary>
        [XmlElement]
        public CnaBoolValue PreviewOn {
            get { return m_preview_on; }
            set {
                m_preview_on.m_valid = value.m_valid;
                m_preview_on.m_fource = !m_preview_on.m_fource;
                m_preview_on.m_value = value.m_value;
                NotifyChanged("PreviewOn");
            }
        }
        
        /// <summary>
        /// Separate wrapper for the LED state with its own validity flag. A reader has to check
        /// m_valid here, independently of PreviewOn.
        /// </summary>
        [XmlElement]
        public CnaBoolValue PreviewLedOn {
            get { return m_preview_led_on; }
            set {
                m_preview_led_on.m_valid = value.m_valid;
                m_preview_led_on.m_fource = !m_preview_led_on.m_fource;
                m_preview_led_on.m_value = value.m_value;
                NotifyChanged("PreviewLedOn");
            }
        }
        // --------- LENS設定 --------------------
        [XmlElement]
        public CnaShortValue Iris{
            // Short-sized wrapper. The setter copies m_value without any range check, so whatever
            // short the caller supplies is stored and announced as-is.
            get { return m_iris; }
            set {
                m_iris.m_valid = value.m_valid;
                m_iris.m_fource = !m_iris.m_fource;
                m_iris.m_value = value.m_value;
                NotifyChanged("Iris");
            }
        }

       /// <summary>
       /// XmlIgnore keeps this property out of saved XML, so after loading a document it keeps
       /// whatever value the instance already held. It still raises NotifyChanged like the
       /// serialized properties do.
       /// </summary>
       [XmlIgnore]
        public CnaByteValue LensExtender {
            get { return m_lens_extender; }
            set {
                m_lens_extender.m_valid = value.m_valid;
                m_lens_extender.m_fource = !m_lens_extender.m_fource;
                m_lens_extender.m_value = value.m_value;
                NotifyChanged("LensExtender");
            }
        }

        /// <summary>
        /// Excluded from XML for the same reason as LensExtender. Only in-memory updates reach it.
        /// </summary>
        [XmlIgnore]
        public CnaByteValue DigitalExtender {
            get { return m_digital_extender; }
            set {
                m_digital_extender.m_valid = value.m_valid;
                m_digital_extender.m_fource = !m_digital_extender.m_fource;
                m_digital_extender.m_value = value.m_value;
                NotifyChanged("DigitalExtender");
            }
        }

        /// <summary>
        /// The auto-iris switch and the level, ratio, gain and window values below are stored
        /// independently. None of these setters reads AutoIrisOn, so the dependent values can be
        /// set while it is off or invalid.
        /// </summary>
        [XmlElement]
        public CnaBoolValue AutoIrisOn {
            get { return m_auto_iris_on; }
            set {
                m_auto_iris_on.m_valid = value.m_valid;
                m_auto_iris_on.m_fource = !m_auto_iris_on.m_fource;
                m_auto_iris_on.m_value = value.m_value;
                NotifyChanged("AutoIrisOn");
            }
        }

        /// <summary>
        /// Short wrapper with the usual copy, invert and notify sequence. No bounds are applied to
        /// m_value before it is stored.
        /// </summary>
        [XmlElement]
        public CnaShortValue AutoIrisLevel {
            get { return m_auto_iris_level; }
            set {
                m_auto_iris_level.m_valid = value.m_valid;
                m_auto_iris_level.m_fource = !m_auto_iris_level.m_fource;
                m_auto_iris_level.m_value = value.m_value;
                NotifyChanged("AutoIrisLevel");
            }
        }
        [XmlElement]
        public CnaShortValue AutoIrisAplRatio {
            get { return m_auto_iris_apl_ratio; }
            set {
                m_auto_iris_apl_ratio.m_valid = value.m_valid;
                m_auto_iris_apl_ratio.m_fource = !m_auto_iris_apl_ratio.m_fource;
                m_auto_iris_apl_ratio.m_value = value.m_value;
                NotifyChanged("AutoIrisAplRatio");
            }
        }
        /// <summary>
        /// The property name differs from the field only by the capitalised P suffix, and the
        /// NotifyChanged argument must match the property name "AutoIrisGainP", not the field name.
        /// </summary>
        [XmlElement]
        public CnaShortValue AutoIrisGainP {
            get { return m_auto_iris_gain_P; }
            set {
                m_auto_iris_gain_P.m_valid = value.m_valid;
                m_auto_iris_gain_P.m_fource = !m_auto_iris_gain_P.m_fource;
                m_auto_iris_gain_P.m_value = value.m_value;
                NotifyChanged("AutoIrisGainP");
            }
        }
        /// <summary>
        /// Byte wrapper. The stored byte is passed through unchanged, and its interpretation is
        /// left to the code that reads it.
        /// </summary>
        [XmlElement]
        public CnaByteValue AutoIrisWindowPattern {
            get { return m_auto_iris_window_pattern; }
            set {
                m_auto_iris_window_pattern.m_valid = value.m_valid;
                m_auto_iris_window_pattern.m_fource = !m_auto_iris_window_pattern.m_fource;
                m_auto_iris_window_pattern.m_value = value.m_value;
                NotifyChanged("AutoIrisWindowPattern");
            }
        }
        // --------- Shutter設定 --------------------
        [XmlElement]
        public CnaBoolValue ShutterSlsOn {
            get { return m_shutter_sls_on; }
            set {
                m_shutter_sls_on.m_valid = value.m_valid;
                m_shutter_sls_on.m_fource = !m_shutter_sls_on.m_fource;
                m_shutter_sls_on.m_value = value.m_value;
                NotifyChanged("ShutterSlsOn");
            }
        }

        /// <summary>
        /// Bare bool like FilterToggleOn, with no validity flag, no m_fource inversion and no
        /// change notification, but it is still serialized as an XML element.
        /// </summary>
        [XmlElement]
        public bool SlsModeSendFlag {
            get { return m_sls_mode_send_flag; }
            set {
                m_sls_mode_send_flag = value;
            }
        }

        /// <summary>
        /// A mode wrapper kept separate from ShutterSlsOn. ShutterMode does not consult it, so it
        /// has no effect on the derived mode.
        /// </summary>
        [XmlElement]
        public CnaBoolValue ShutterSlsMode {
            get { return m_shutter_sls_mode; }
            set {
                m_shutter_sls_mode.m_valid = value.m_valid;
                m_shutter_sls_mode.m_fource = !m_shutter_sls_mode.m_fource;
                m_shutter_sls_mode.m_value = value.m_value;
                NotifyChanged("ShutterSlsMode");
            }
        }

        /// <summary>
        /// Byte wrapper following the standard setter sequence. ShutterMode does not read it.
        /// </summary>
        [XmlElement]
        public CnaByteValue ShutterSls {
            get { return m_shutter_sls; }
            set {
                m_shutter_sls.m_valid = value.m_valid;
                m_shutter_sls.m_fource = !m_shutter_sls.m_fource;
                m_shutter_sls.m_value = value.m_value;
                NotifyChanged("ShutterSls");
            }
        }

        /// <summary>
        /// ShutterOn gates every non-NONE result of ShutterMode. If its m_valid is false,
        /// ShutterMode reports NONE no matter what the SLS and ECS wrappers hold.
        /// </summary>
        [XmlElement]
        public CnaBoolValue ShutterOn {
            get { return m_shutter_on; }
            set {
                m_shutter_on.m_valid = value.m_valid;
                m_shutter_on.m_fource = !m_shutter_on.m_fource;
                m_shutter_on.m_value = value.m_value;
                NotifyChanged("ShutterOn");
            }
        }

        /// <summary>
        /// Not read by ShutterMode. It is stored and announced on its own like the other wrappers.
        /// </summary>
        [XmlElement]
        public CnaBoolValue ShutterSSMode {
            get { return m_shutter_ss_mode; }
            set {
                m_shutter_ss_mode.m_valid = value.m_valid;
                m_shutter_ss_mode.m_fource = !m_shutter_ss_mode.m_fource;
                m_shutter_ss_mode.m_value = value.m_value;
                NotifyChanged("ShutterSSMode");
            }
        }

        /// <summary>
        /// Byte wrapper with the standard copy, invert and notify sequence. ShutterMode reports
        /// SHUTTER from ShutterOn alone and never reads this value.
        /// </summary>
        [XmlElement]
        public CnaByteValue Shutter {
            get { return m_shutter; }
            set {
                m_shutter.m_valid = value.m_valid;
                m_shutter.m_fource = !m_shutter.m_fource;
                m_shutter.m_value = value.m_value;
                NotifyChanged("Shutter");
            }
        }

        /// <summary>
        /// Second input to ShutterMode. It only matters when ShutterSlsOn is not both valid and
        /// true, because the SLS check runs first.
        /// </summary>
        [XmlElement]
        public CnaBoolValue ShutterEcsOn {
            get { return m_shutter_ecs_on; }
            set {
                m_shutter_ecs_on.m_valid = value.m_valid;
                m_shutter_ecs_on.m_fource = !m_shutter_ecs_on.m_fource;
                m_shutter_ecs_on.m_value = value.m_value;
                NotifyChanged("ShutterEcsOn");
            }
        }

        /// <summary>
        /// Stored and announced independently. ShutterMode does not consider it.
        /// </summary>
        [XmlElement]
        public CnaBoolValue ShutterEcsMode {
            get { return m_shutter_ecs_mode; }
            set {
                m_shutter_ecs_mode.m_valid = value.m_valid;
                m_shutter_ecs_mode.m_fource = !m_shutter_ecs_mode.m_fource;
                m_shutter_ecs_mode.m_value = value.m_value;
                NotifyChanged("ShutterEcsMode");
            }
        }

        /// <summary>
        /// Short wrapper. The stored value is not range-checked or tied to ShutterEcsOn by this
        /// setter.
        /// </summary>
        [XmlElement]
        public CnaShortValue ShutterEcs {
            get { return m_shutter_ecs; }
            set {
                m_shutter_ecs.m_valid = value.m_valid;
                m_shutter_ecs.m_fource = !m_shutter_ecs.m_fource;
                m_shutter_ecs.m_value = value.m_value;
                NotifyChanged("ShutterEcs");
            }
        }

        /// <summary>
        /// The SEvs switch, mode and value below follow the same wrapper pattern. ShutterMode never
        /// reads any of them, so turning this on cannot make ShutterMode report anything other than
        /// its four checked outcomes or NONE.
        /// </summary>
        [XmlElement]
        public CnaBoolValue ShutterSEvsOn {
            get { return m_shutter_sevs_on; }
            set {
                m_shutter_sevs_on.m_valid = value.m_valid;
                m_shutter_sevs_on.m_fource = !m_shutter_sevs_on.m_fource;
                m_shutter_sevs_on.m_value = value.m_value;
                NotifyChanged("ShutterSEvsOn");
            }
        }

        [XmlElement]
        public CnaBoolValue ShutterSEvsMode {
            get { return m_shutter_sevs_mode; }
            set {
                m_shutter_sevs_mode.m_valid = value.m_valid;
                m_shutter_sevs_mode.m_fource = !m_shutter_sevs_mode.m_fource;
                m_shutter_sevs_mode.m_value = value.m_value;
                NotifyChanged("ShutterSEvsMode");
            }
        }

        /// <summary>
        /// Short wrapper with the standard setter sequence, no validation applied.
        /// </summary>
        [XmlElement]
        public CnaShortValue ShutterSEvs {
            get { return m_shutter_sevs; }
            set {
                m_shutter_sevs.m_valid = value.m_valid;
                m_shutter_sevs.m_fource = !m_shutter_sevs.m_fource;
                m_shutter_sevs.m_value = value.m_value;
                NotifyChanged("ShutterSEvs");
            }
        }

        /// <summary>
        /// Read-only and computed on each access, with no backing field. It is XmlIgnore, so it is
        /// never written to or read from XML. None of the setters in this file announce
        /// "ShutterMode", so a binding on it is not told when ShutterOn, ShutterSlsOn or
        /// ShutterEcsOn change.
        /// </summary>
        [XmlIgnore]
        public ShutterModeType ShutterMode {
            get {
                // SLS is checked first, so it wins whenever ShutterSlsOn and ShutterOn are both
                // valid and true, even if ShutterEcsOn is also valid and true. For example, sls
                // valid and true, ecs valid and true, and shutter valid and true gives SLS.
                if (ShutterSlsOn.m_valid && ShutterSlsOn.m_value && ShutterOn.m_valid && ShutterOn.m_value) {
                    return ShutterModeType.SLS;
                } else if (ShutterEcsOn.m_valid && ShutterEcsOn.m_value && ShutterOn.m_valid && ShutterOn.m_value) {
                    return ShutterModeType.ECS;
                } else if (ShutterOn.m_valid && ShutterOn.m_value) {
                    return ShutterModeType.SHUTTER;
                } else if (ShutterOn.m_valid && !ShutterOn.m_value) {
                    return ShutterModeType.OFF;
                }
                // Only reached when ShutterOn.m_valid is false. For example, shutter invalid
                // together with sls valid and true still gives NONE.
                return ShutterModeType.NONE;
            }
        }

        /// <summary>
        /// A stored selection, unrelated to the computed ShutterMode. Setting it does not change
        /// ShutterOn, ShutterSlsOn or ShutterEcsOn, and those setters do not update it. It is
        /// XmlIgnore, so it is lost across a save and load.
        /// </summary>
        [XmlIgnore]
        public ShutterModeType ShutterModeSelect {
            get { return m_shutterModeSelect; }
            set {
                m_shutterModeSelect = value;
                NotifyChanged("ShutterModeSelect");
            }
        }

        // --------- Scene File --------------------
        [XmlIgnore]
        public bool ScenefileStore {
            // Bare bool that, unlike FilterToggleOn, does raise a notification on set. Because it
            // is XmlIgnore, loading XML leaves it at its in-memory value.
            get { return m_scenefile_store; }
            set { 
                m_scenefile_store = value;
                NotifyChanged("ScenefileStore");
            }
        }

        /// <summary>
        /// The count and recalled-number wrappers are independent. The setter does not check
        /// RecalledNo against Count, so an out-of-range number is stored as given.
        /// </summary>
        [XmlElement]
        public CnaByteValue ScenefileCount {
            get { return m_scenefile_count; }
            set {
                m_scenefile_count.m_valid = value.m_valid;
                m_scenefile_count.m_fource = !m_scenefile_count.m_fource;
                m_scenefile_count.m_value = value.m_value;
                NotifyChanged("ScenefileCount");
            }
        }

        /// <summary>
        /// Byte wrapper with the standard sequence. Its relation to ScenefileCount is not enforced
        /// here.
        /// </summary>
        [XmlElement]
        public CnaByteValue ScenefileRecalledNo {
            get { return m_scenefile_recalled_no; }
            set {
                m_scenefile_recalled_no.m_valid = value.m_valid;
                m_scenefile_recalled_no.m_fource = !m_scenefile_recalled_no.m_fource;
                m_scenefile_recalled_no.m_value = value.m_value;
                NotifyChanged("ScenefileRecalledNo");
            }
        }

        // --------- Preset Matrix File --------------------
        [XmlIgnore]
        public bool PresetMatrixfileStore {
            // Same notifying-but-unserialized bool shape as ScenefileStore, used for the
            // preset-matrix group.
            get { return m_presetmatrixfile_store; }
            set { 
                m_presetmatrixfile_store = value;
                NotifyChanged("PresetMatrixfileStore");
            }
        }

        /// <summary>
        /// Byte wrapper for the preset-matrix group. There is no cross-check against
        /// PresetMatrixfileRecalledNo.
        /// </summary>
        [XmlElement]
        public CnaByteValue PresetMatrixfileCount {
            get { return m_presetmatrixfile_count; }
            set {
                m_presetmatrixfile_count.m_valid = value.m_valid;
                m_presetmatrixfile_count.m_fource = !m_presetmatrixfile_count.m_fource;
                m_presetmatrixfile_count.m_value = value.m_value;
                NotifyChanged("PresetMatrixfileCount");
            }
        }

        /// <summary>
        /// Stored as given with the usual copy, invert and notify sequence. Its range is not
        /// limited by PresetMatrixfileCount.
        /// </summary>
        [XmlElement]
        public CnaByteValue PresetMatrixfileRecalledNo {
            get { return m_presetmatrixfile_recalled_no; }
            set {
                m_presetmatrixfile_recalled_no.m_valid = value.m_valid;
                m_presetmatrixfile_recalled_no.m_fource = !m_presetmatrixfile_recalled_no.m_fource;
                m_presetmatrixfile_recalled_no.m_value = value.m_value;
                NotifyChanged("PresetMatrixfileRecalledNo");
            }
        }

        // --------- Lens File --------------------
        [XmlElement]
        public CnaByteValue LensfileCount {
            // Byte wrapper. The lens-file count, recalled number and name length are each set
            // independently, and nothing here ties them to the length of the LensfileName array.
            get { return m_lensfile_count; }
            set {
                m_lensfile_count.m_valid = value.m_valid;
                m_lensfile_count.m_fource = !m_lensfile_count.m_fource;
                m_lensfile_count.m_value = value.m_value;
                NotifyChanged("LensfileCount");
            }
        }

        [XmlElement]
        public CnaByteValue LensfileRecalledNo {
            // Stored with no bounds check against LensfileCount.
            get { return m_lensfile_recalled_no; }
            set {
                m_lensfile_recalled_no.m_valid = value.m_valid;
                m_lensfile_recalled_no.m_fource = !m_lensfile_recalled_no.m_fource;
                m_lensfile_recalled_no.m_value = value.m_value;
                NotifyChanged("LensfileRecalledNo");
            }
        }

        [XmlIgnore]
        public CnaStringValue[] LensfileName {
            // The getter returns the live array, so element changes made by a caller are not
            // announced. Only assigning a whole array raises NotifyChanged.
            get { return m_lens_file_name; }
            set { 
                // The array reference itself is replaced, so its length and contents come entirely
                // from the caller, and no validity or m_fource handling applies. A null array is
                // stored as-is. Because the property is XmlIgnore, these names are not saved to
                // XML.
                m_lens_file_name = value;
                NotifyChanged("LensfileName");
            }
        }

        [XmlIgnore]
        public CnaByteValue LensfileNameLen {
            // Byte wrapper that is not serialized. Its value is not compared with the strings held
            // in LensfileName.
            get { return m_lens_file_name_len; }
            set {
                m_lens_file_name_len.m_valid = value.m_valid;
                m_lens_file_name_len.m_fource = !m_lens_file_name_len.m_fource;
                m_lens_file_name_len.m_value = value.m_value;
                NotifyChanged("LensfileNameLen");
            }
        }

        [XmlIgnore]
        public CnaAutoSetupStatusValue ReferenceStore {
            // An auto-setup status wrapper that still uses the same copy, invert and notify
            // sequence as the byte and bool wrappers. It is XmlIgnore, so only in-memory updates
            // reach it.
            get { return m_reference_store; }
            set {
                m_reference_store.m_valid = value.m_valid;
                m_reference_store.m_fource = !m_reference_store.m_fource;
                m_reference_store.m_value = value.m_value;
                NotifyChanged("ReferenceStore");
            }
        }

        // --------- USER Gamma File --------------------
        [XmlElement]
        public CnaByteValue UserGammaFileCount {
            // Serialized count wrapper, separate from the HDR count below. Neither is tied to the
            // UserGammaFileName array's length.
            get { return m_user_gamma_file_count; }
            set {
                m_user_gamma_file_count.m_valid = value.m_valid;
                m_user_gamma_file_count.m_fource = !m_user_gamma_file_count.m_fource;
                m_user_gamma_file_count.m_value = value.m_value;
                NotifyChanged("UserGammaFileCount");
            }
        }

        [XmlIgnore]
        public CnaStringValue[] UserGammaFileName {
            // Same whole-array replacement as LensfileName. Element-level edits through the
            // returned array raise no notification, and the names are not persisted.
            get { return m_user_gamma_file_name; }
            set { 
                m_user_gamma_file_name = value;
                NotifyChanged("UserGammaFileName");
            }
        }

        [XmlIgnore]
        public CnaByteValue UserGammaFileNameLen {
            // Not serialized. It is stored independently of the name array it sits beside.
            get { return m_user_gamma_file_name_len; }
            set {
                m_user_gamma_file_name_len.m_valid = value.m_valid;
                m_user_gamma_file_name_len.m_fource = !m_user_gamma_file_name_len.m_fource;
                m_user_gamma_file_name_len.m_value = value.m_value;
                NotifyChanged("UserGammaFileNameLen");
            }
        }

        [XmlElement]
        public CnaByteValue HdrUserGammaFileCount {
            // HDR counterpart of UserGammaFileCount with its own wrapper and its own m_fource, so
            // setting one count leaves the other untouched.
            get { return m_hdr_user_gamma_file_count; }
            set {
                m_hdr_user_gamma_file_count.m_valid = value.m_valid;
                m_hdr_user_gamma_file_count.m_fource = !m_hdr_user_gamma_file_count.m_fource;
                m_hdr_user_gamma_file_count.m_value = value.m_value;
                NotifyChanged("HdrUserGammaFileCount");
            }
        }


        // -------------- Converter File --------------------
        [XmlElement]
        public CnaByteValue ConverterfileCount {
            // Count and recalled-number wrappers for converter files, serialized to XML and not
            // cross-checked against each other or against the name and status arrays.
            get { return m_converterfile_count; }
            set {
                m_converterfile_count.m_valid = value.m_valid;
                m_converterfile_count.m_fource = !m_converterfile_count.m_fource;
                m_converterfile_count.m_value = value.m_value;
                NotifyChanged("ConverterfileCount");
            }
        }

        [XmlElement]
        public CnaByteValue ConverterfileRecalledNo {
            // Stored as given with the standard setter sequence.
            get { return m_converterfile_recalled_no; }
            set {
                m_converterfile_recalled_no.m_valid = value.m_valid;
                m_converterfile_recalled_no.m_fource = !m_converterfile_recalled_no.m_fource;
                m_converterfile_recalled_no.m_value = value.m_value;
                NotifyChanged("ConverterfileRecalledNo");
            }
        }

        [XmlIgnore]
        public CnaStringValue[] ConverterfileName {
            // Returns the live array, and only whole-array assignment is announced.
            get { return m_converter_file_name; }
            set {
                // Replaces the name array reference outright. The status array below is a separate
                // reference, so the caller is responsible for keeping the two arrays' lengths and
                // indices aligned.
                m_converter_file_name = value;
                NotifyChanged("ConverterfileName");
            }
        }

        [XmlIgnore]
        public CnaBoolValue[] ConverterFileStatus {
            // A per-file bool array that is replaced wholesale on set. Changing one element in
            // place raises no notification, and the array is excluded from XML.
            get { return m_converter_file_status; }
            set {
                m_converter_file_status = value;
                NotifyChanged("ConverterFileStatus");
            }
        }

        [XmlIgnore]
        public CnaByteValue ConverterfileNameLen {
            // Not serialized. Its value stands alone and is not derived from ConverterfileName.
            get { return m_converter_file_name_len; }
            set {
                m_converter_file_name_len.m_valid = value.m_valid;
                m_converter_file_name_len.m_fource = !m_converter_file_name_len.m_fource;
                m_converter_file_name_len.m_value = value.m_value;
                NotifyChanged("ConverterfileNameLen");
            }
        }

        [XmlIgnore]
        public CnaStringValue EditConverterFileName
        {
            // A single string wrapper rather than an array, so it follows the copy, invert and
            // notify sequence. XmlIgnore keeps it out of saved XML.
            get { return m_edit_converter_file_name; }
            set
            {
                m_edit_converter_file_name.m_valid = value.m_valid;
                m_edit_converter_file_name.m_fource = !m_edit_converter_file_name.m_fource;
                m_edit_converter_file_name.m_value = value.m_value;
                NotifyChanged("EditConverterFileName");
            }
        }

        [XmlElement]
        public CnaByteArrayValue ConverterFileStoreStatus
        {
            // A byte-array wrapper that is serialized. The setter assigns the incoming m_value to
            // the stored wrapper's m_value like the scalar wrappers do.
            get { return m_converter_file_store_status; }
            set
            {
                m_converter_file_store_status.m_valid = value.m_valid;
                m_converter_file_store_status.m_fource = !m_converter_file_store_status.m_fource;
                m_converter_file_store_status.m_value = value.m_value;
                NotifyChanged("ConverterFileStoreStatus");
            }
        }

        // -------------- SR Live metadata File --------------------

        [XmlElement]
        public CnaByteValue SrLiveMetadataFileCount {
            // Count and recalled-number wrappers for this file group, serialized and set
            // independently of each other and of the name and status arrays.
            get { return m_sr_live_metadata_file_count; }
            set {
                m_sr_live_metadata_file_count.m_valid = value.m_valid;
                m_sr_live_metadata_file_count.m_fource = !m_sr_live_metadata_file_count.m_fource;
                m_sr_live_metadata_file_count.m_value = value.m_value;
                NotifyChanged("SrLiveMetadataFileCount");
            }
        }

        [XmlElement]
        public CnaByteValue SrLiveMetadataFileRecalledNo {
            // Stored without any check against SrLiveMetadataFileCount.
            get { return m_sr_live_metadata_file_recalled_no; }
            set {
                m_sr_live_metadata_file_recalled_no.m_valid = value.m_valid;
                m_sr_live_metadata_file_recalled_no.m_fource = !m_sr_live_metadata_file_recalled_no.m_fource;
                m_sr_live_metadata_file_recalled_no.m_value = value.m_value;
                NotifyChanged("SrLiveMetadataFileRecalledNo");
            }
        }

        [XmlIgnore]
        public CnaStringValue[] SrLiveMetadataFileName {
            // Whole-array replacement, unserialized, and unannounced when elements are edited in
            // place. It is kept separately from the status array below.
            get { return m_sr_live_metadata_file_name; }
            set {
                m_sr_live_metadata_file_name = value;
                NotifyChanged("SrLiveMetadataFileName");
            }
        }

        [XmlIgnore]
        public CnaBoolValue[] SrLiveMetadataFileStatus {
            // Bool array replaced by reference. Its length is whatever the caller assigns, with no
            // link enforced to SrLiveMetadataFileName.
            get { return m_sr_live_metadata_file_status; }
            set {
                m_sr_live_metadata_file_status = value;
                NotifyChanged("SrLiveMetadataFileStatus");
            }
        }

        [XmlIgnore]
        public CnaByteValue SrLiveMetadataFileNameLen {
            // Not serialized. Stored with the standard wrapper sequence.
            get { return m_sr_live_metadata_file_name_len; }
            set {
                m_sr_live_metadata_file_name_len.m_valid = value.m_valid;
                m_sr_live_metadata_file_name_len.m_fource = !m_sr_live_metadata_file_name_len.m_fource;
                m_sr_live_metadata_file_name_len.m_value = value.m_value;
                NotifyChanged("SrLiveMetadataFileNameLen");
            }
        }

        [XmlElement]
        public CnaByteArrayValue SrLiveMetadataFileStoreExecStatus {
            // Byte-array wrapper for store execution status, serialized. It is separate from the
            // recall status below, so setting one leaves the other's fields and m_fource
            // untouched.
            get { return m_sr_live_metadata_file_store_exec_status; }
            set {
                m_sr_live_metadata_file_store_exec_status.m_valid = value.m_valid;
                m_sr_live_metadata_file_store_exec_status.m_fource = !m_sr_live_metadata_file_store_exec_status.m_fource;
                m_sr_live_metadata_file_store_exec_status.m_value = value.m_value;
                NotifyChanged("SrLiveMetadataFileStoreExecStatus");
            }
        }

        [XmlElement]
        public CnaByteArrayValue SrLiveMetadataFileRecallExecStatus {
            // Recall execution status with its own wrapper. The setter sequence matches the
            // store-status property above.
            get { return m_sr_live_metadata_file_recall_exec_status; }
            set {
                m_sr_live_metadata_file_recall_exec_status.m_valid = value.m_valid;
                m_sr_live_metadata_file_recall_exec_status.m_fource = !m_sr_live_metadata_file_recall_exec_status.m_fource;
                m_sr_live_metadata_file_recall_exec_status.m_value = value.m_value;
                NotifyChanged("SrLiveMetadataFileRecallExecStatus");
            }
        }

        // --------- フリッカーリダクション --------------------
        [XmlElement]
        public CnaBoolValue FlickerReductionOn {
            // The flicker-reduction on switch and the settings below are independent wrappers.
            // None of these setters reads FlickerReductionOn, so its settings can be changed while
            // it is off or invalid.
            get { return m_flicker_reduction_on; }
            set {
                m_flicker_reduction_on.m_valid = value.m_valid;
                m_flicker_reduction_on.m_fource = !m_flicker_reduction_on.m_fource;
                m_flicker_reduction_on.m_value = value.m_value;
                NotifyChanged("FlickerReductionOn");
            }
        }
        [XmlElement]
        public CnaBoolValue FlickerReductionPowerFrequency {
            // Bool wrapper. How true and false map to a frequency is left to the code that reads
            // it.
            get { return m_flicker_reduction_power_frequency; }
            set {
                m_flicker_reduction_power_frequency.m_valid = value.m_valid;
                m_flicker_reduction_power_frequency.m_fource = !m_flicker_reduction_power_frequency.m_fource;
                m_flicker_reduction_power_frequency.m_value = value.m_value;
                NotifyChanged("FlickerReductionPowerFrequency");
            }
        }
        [XmlElement]
        public CnaBoolValue FlickerReductionMode {
            get { return m_flicker_reduction_mode; }
            set {
                m_flicker_reduction_mode.m_valid = value.m_valid;
                m_flicker_reduction_mode.m_fource = !m_flicker_reduction_mode.m_fource;
                m_flicker_reduction_mode.m_value = value.m_value;
                NotifyChanged("FlickerReductionMode");
            }
        }
        [XmlElement]
        public CnaByteValue FlickerReductionArea {
            // Byte wrapper stored without range checks.
            get { return m_flicker_reduction_area; }
            set {
                m_flicker_reduction_area.m_valid = value.m_valid;
                m_flicker_reduction_area.m_fource = !m_flicker_reduction_area.m_fource;
                m_flicker_reduction_area.m_value = value.m_value;
                NotifyChanged("FlickerReductionArea");
            }
        }
        [XmlElement]
        public CnaByteValue FlickerReductionAverageMode {
            // Byte wrapper following the standard sequence, serialized to XML.
            get { return m_flicker_reduction_average_mode; }
            set {
                m_flicker_reduction_average_mode.m_valid = value.m_valid;
                m_flicker_reduction_average_mode.m_fource = !m_flicker_reduction_average_mode.m_fource;
                m_flicker_reduction_average_mode.m_value = value.m_value;
                NotifyChanged("FlickerReductionAverageMode");
            }
        }
        [XmlElement]
        public CnaShortValue FlickerReductionGainMaster {
            // Short wrappers for the gain and offset masters. m_value is stored unvalidated.
            get { return m_flicker_reduction_gain_master; }
            set {
                m_flicker_reduction_gain_master.m_valid = value.m_valid;
                m_flicker_reduction_gain_master.m_fource = !m_flicker_reduction_gain_master.m_fource;
                m_flicker_reduction_gain_master.m_value = value.m_value;
                NotifyChanged("FlickerReductionGainMaster");
            }
        }
        [XmlElement]
        public CnaShortValue FlickerReductionOffsetMaster {
            get { return m_flicker_reduction_offset_master; }
            set {
                m_flicker_reduction_offset_master.m_valid = value.m_valid;
                m_flicker_reduction_offset_master.m_fource = !m_flicker_reduction_offset_master.m_fource;
                m_flicker_reduction_offset_master.m_value = value.m_value;
                NotifyChanged("FlickerReductionOffsetMaster");
            }
        }
        [XmlElement]
        public CnaByteValue FlickerReductionACM {
            // Byte wrapper, serialized, following the standard sequence.
            get { return m_flicker_reduction_acm; }
            set {
                m_flicker_reduction_acm.m_valid = value.m_valid;
                m_flicker_reduction_acm.m_fource = !m_flicker_reduction_acm.m_fource;
                m_flicker_reduction_acm.m_value = value.m_value;
                NotifyChanged("FlickerReductionACM");
            }
        }
        [XmlElement]
        public CnaByteValue FlickerReductionLight {
            // Last flicker-reduction wrapper, serialized with the same copy, invert and notify
            // sequence.
            get { return m_flicker_reduction_light; }
            set {
                m_flicker_reduction_light.m_valid = value.m_valid;
                m_flicker_reduction_light.m_fource = !m_flicker_reduction_light.m_fource;
                m_flicker_reduction_light.m_value = value.m_value;
                NotifyChanged("FlickerReductionLight");
            }
        }

        // --------- SDガンマ --------------------
        [XmlElement]
        public CnaBoolValue SD_GammaOn {
            // The SD gamma switch and master value are independent. Setting SD_GammaMaster does
            // not require SD_GammaOn to be valid or true.
            get { return m_sd_gamma_on; }
            set {
                m_sd_gamma_on.m_valid = value.m_valid;
                m_sd_gamma_on.m_fource = !m_sd_gamma_on.m_fource;
                m_sd_gamma_on.m_value = value.m_value;
                NotifyChanged("SD_GammaOn");
            }
        }
        [XmlElement]
        public CnaShortValue SD_GammaMaster {
            // Short wrapper for the SD gamma master value with no bounds applied.
            get { return m_sd_gamma_master; }
            set {
                m_sd_gamma_master.m_valid = value.m_valid;
                m_sd_gamma_master.m_fource = !m_sd_gamma_master.m_fource;
                m_sd_gamma_master.m_value = value.m_value;
                NotifyChanged("SD_GammaMaster");
            }
        }
        [XmlElement]
        public CnaBoolValue SD_MatrixOn {
            // The matrix switches here, the general, preset, user and multi ones, are separate
            // wrappers. None of their setters clears or changes another, so any exclusivity
            // between them must be enforced by whoever sets them.
            get { return m_sd_matrix_on; }
            set {
                m_sd_matrix_on.m_valid = value.m_valid;
                m_sd_matrix_on.m_fource = !m_sd_matrix_on.m_fource;
                m_sd_matrix_on.m_value = value.m_value;
                NotifyChanged("SD_MatrixOn");
            }
        }
        [XmlElement]
        public CnaBoolValue SD_PresetMatrixOn {
            // Setting this does not turn SD_MatrixOn on or the user and multi switches off.
            get { return m_sd_preset_matrix_on; }
            set {
                m_sd_preset_matrix_on.m_valid = value.m_valid;
                m_sd_preset_matrix_on.m_fource = !m_sd_preset_matrix_on.m_fource;
                m_sd_preset_matrix_on.m_value = value.m_value;
                NotifyChanged("SD_PresetMatrixOn");
            }
        }
        [XmlElement]
        public CnaBoolValue SD_UserMatrixOn {
            // Independent bool wrapper with the standard sequence.
            get { return m_sd_user_matrix_on; }
            set {
                m_sd_user_matrix_on.m_valid = value.m_valid;
                m_sd_user_matrix_on.m_fource = !m_sd_user_matrix_on.m_fource;
                m_sd_user_matrix_on.m_value = value.m_value;
                NotifyChanged("SD_UserMatrixOn");
            }
        }
        [XmlElement]
        public CnaBoolValue SD_MultiMatrixOn {
            // Independent of the other SD matrix switches, like SD_UserMatrixOn.
            get { return m_sd_multi_matrix_on; }
            set {
                m_sd_multi_matrix_on.m_valid = value.m_valid;
                m_sd_multi_matrix_on.m_fource = !m_sd_multi_matrix_on.m_fource;
                m_sd_multi_matrix_on.m_value = value.m_value;
                NotifyChanged("SD_MultiMatrixOn");
            }
        }
        [XmlElement]
        public CnaShortValue SD_MatrixRG {
            // The matrix coefficient shorts are stored as given, with no dependency on the SD
            // matrix switches being on.
            get { return m_sd_matrix_rg; }
            set {
                m_sd_matrix_rg.m_valid = value.m_valid;
                m_sd_matrix_rg.m_fource = !m_sd_matrix_rg.m_fource;
                m_sd_matrix_rg.m_value = value.m_value;
                NotifyChanged("SD_MatrixRG");
            }
        }
        [XmlElement]
        public CnaShortValue SD_MatrixGB {
            // Last serialized SD matrix coefficient wrapper, following the same copy, invert and
            // notify sequence.
            get { return m_sd_matrix_gb; }
            set {
                m_sd_matrix_gb.m_valid = value.m_valid;
                m_sd_matrix_gb.m_fource = !m_sd_matrix_gb.m_fource;
                m_sd_matrix_gb.m_value = value.m_value;
                NotifyChanged("SD_MatrixGB");
            }
        }
    }
}
