/*
 * Exposes part of CnaValue's state as 67 properties that raise change notifications: return
 * settings for colorspaces 2 to 8, a format version, module names for the system, the camera
 * transmit module and outputs 1 to 32, and enabled-format arrays for the system, the camera
 * transmit module and outputs 1 to 23. Every setter runs the same sequence on its backing field:
 * copy m_valid and m_value from the incoming object, flip the stored m_fource, then call
 * NotifyChanged with the property's name. The incoming m_fource is never read, so each stored flag
 * changes on every assignment and tracks how many sets happened, not what was passed. Getters
 * return the backing field with no side effects, and every property carries XmlIgnore, so none of
 * this state passes through XmlSerializer.
 */
using System.Xml.Serialization;
using System.ComponentModel;

namespace Telririx.Common.CnaClassLibrary
{
    public partial class CnaValue : INotifyPropertyChanged
    {
        /// <summary>
        /// Holds the colorspace 2 return setting; the setter only writes into its m_valid, m_fource
        /// and m_value members and never assigns the field itself, so the field is not swapped for
        /// the incoming object.
        /// </summary>
        private CnaMultiFormatValue m_return_setting_cur_format_colorspace2
        ;

        /// <summary>
        /// XmlSerializer also skips private fields, so with this attribute neither the property nor
        /// m_return_setting_cur_format_colorspace2 appears in XML output, and no XML element is
        /// read back into it.
        /// </summary>
        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaMultiFormatValue ReturnSettingCurrentFormatColorspace2
        { 
            // No check or conversion happens on read: an entry whose m_valid is false is returned
            // as is, so testing m_valid is left to the caller.
            get { return m_return_setting_cur_format_colorspace2; }
            // Only m_valid and m_value are taken from the incoming value; its m_fource is never
            // read, so a caller cannot choose the stored flag through this setter.
            set { m_return_setting_cur_format_colorspace2.m_valid = value.m_valid ;
                // Flipping rather than copying means the flag changes on every assignment even
                // when the new m_valid and m_value equal the old ones; starting from false, three
                // sets of the same value leave it true, false, true in turn.
                m_return_setting_cur_format_colorspace2.m_fource = !m_return_setting_cur_format_colorspace2.m_fource ;
                m_return_setting_cur_format_colorspace2.m_value = value.m_value ;
                // NotifyChanged runs only after all three members are written, so anything that
                // reacts to the notification and reads the property back sees the new m_valid and
                // m_value and the flipped flag.
                NotifyChanged("ReturnSettingCurrentFormatColorspace2") ;
            }
        }

        /// <summary>
        /// Each colorspace slot from 2 to 8 has its own field, so each keeps its own validity,
        /// value and toggle, and setting one never changes another.
        /// </summary>
        private CnaMultiFormatValue m_return_setting_cur_format_colorspace3
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaMultiFormatValue ReturnSettingCurrentFormatColorspace3
        { 
            get { return m_return_setting_cur_format_colorspace3; }
            // No notification is raised between the writes to m_valid and m_value, so a listener
            // on ReturnSettingCurrentFormatColorspace3 only hears about the pair once both are in
            // place.
            set { m_return_setting_cur_format_colorspace3.m_valid = value.m_valid ;
                m_return_setting_cur_format_colorspace3.m_fource = !m_return_setting_cur_format_colorspace3.m_fource ;
                m_return_setting_cur_format_colorspace3.m_value = value.m_value ;
                NotifyChanged("ReturnSettingCurrentFormatColorspace3") ;
            }
        }

        private CnaMultiFormatValue m_return_setting_cur_format_colorspace4
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaMultiFormatValue ReturnSettingCurrentFormatColorspace4
        { 
            get { return m_return_setting_cur_format_colorspace4; }
            set { m_return_setting_cur_format_colorspace4.m_valid = value.m_valid ;
                // The flag toggles relative to its own previous state, not to the incoming one: if
                // the stored m_fource is true and value.m_fource is also true, the result is
                // false.
                m_return_setting_cur_format_colorspace4.m_fource = !m_return_setting_cur_format_colorspace4.m_fource ;
                m_return_setting_cur_format_colorspace4.m_value = value.m_value ;
                NotifyChanged("ReturnSettingCurrentFormatColorspace4") ;
            }
        }

        private CnaMultiFormatValue m_return_setting_cur_format_colorspace5
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaMultiFormatValue ReturnSettingCurrentFormatColorspace5
        { 
            get { return m_return_setting_cur_format_colorspace5; }
            set { m_return_setting_cur_format_colorspace5.m_valid = value.m_valid ;
                m_return_setting_cur_format_colorspace5.m_fource = !m_return_setting_cur_format_colorspace5.m_fource ;
                m_return_setting_cur_format_colorspace5.m_value = value.m_value ;
                // The string passed to NotifyChanged is a literal copy of the property name;
                // renaming ReturnSettingCurrentFormatColorspace5 without editing it would leave
                // notifications under the old name.
                NotifyChanged("ReturnSettingCurrentFormatColorspace5") ;
            }
        }

        private CnaMultiFormatValue m_return_setting_cur_format_colorspace6
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaMultiFormatValue ReturnSettingCurrentFormatColorspace6
        { 
            get { return m_return_setting_cur_format_colorspace6; }
            // Assigning the object returned by the getter back to this property still counts as a
            // change: m_valid and m_value end up the same, m_fource flips and NotifyChanged fires.
            set { m_return_setting_cur_format_colorspace6.m_valid = value.m_valid ;
                m_return_setting_cur_format_colorspace6.m_fource = !m_return_setting_cur_format_colorspace6.m_fource ;
                m_return_setting_cur_format_colorspace6.m_value = value.m_value ;
                NotifyChanged("ReturnSettingCurrentFormatColorspace6") ;
            }
        }

        private CnaMultiFormatValue m_return_setting_cur_format_colorspace7
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaMultiFormatValue ReturnSettingCurrentFormatColorspace7
        { 
            get { return m_return_setting_cur_format_colorspace7; }
            // Each assignment produces exactly one NotifyChanged call, with no comparison of old
            // and new values, so repeated sets of identical data still notify each time.
            set { m_return_setting_cur_format_colorspace7.m_valid = value.m_valid ;
                m_return_setting_cur_format_colorspace7.m_fource = !m_return_setting_cur_format_colorspace7.m_fource ;
                m_return_setting_cur_format_colorspace7.m_value = value.m_value ;
                NotifyChanged("ReturnSettingCurrentFormatColorspace7") ;
            }
        }

        /// <summary>
        /// Last of the seven colorspace return settings, numbered 2 to 8; it follows the same copy,
        /// flip and notify sequence as the others.
        /// </summary>
        private CnaMultiFormatValue m_return_setting_cur_format_colorspace8
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaMultiFormatValue ReturnSettingCurrentFormatColorspace8
        { 
            get { return m_return_setting_cur_format_colorspace8; }
            set { m_return_setting_cur_format_colorspace8.m_valid = value.m_valid ;
                m_return_setting_cur_format_colorspace8.m_fource = !m_return_setting_cur_format_colorspace8.m_fource ;
                m_return_setting_cur_format_colorspace8.m_value = value.m_value ;
                NotifyChanged("ReturnSettingCurrentFormatColorspace8") ;
            }
        }

        /// <summary>
        /// The version has its own type, CnaMFormatVersionValue, unlike the string and array
        /// properties around it, but its setter uses the same three members m_valid, m_fource and
        /// m_value.
        /// </summary>
        private CnaMFormatVersionValue m_mf_version
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaMFormatVersionValue MfVersion
        { 
            get { return m_mf_version; }
            // Because only m_valid and m_value are copied, any other state the stored version
            // object carries stays as it was; the setter does not replace the object.
            set { m_mf_version.m_valid = value.m_valid ;
                m_mf_version.m_fource = !m_mf_version.m_fource ;
                m_mf_version.m_value = value.m_value ;
                NotifyChanged("MfVersion") ;
            }
        }

        /// <summary>
        /// The system module name is held as a CnaStringValue with the same valid, flip and value
        /// members as the other property types here.
        /// </summary>
        private CnaStringValue m_mf_system_module_name
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaStringValue MfSystemModuleName
        { 
            get { return m_mf_system_module_name; }
            // value.m_value is taken as it is, with no trimming or length check, and m_valid is
            // copied independently, so a stored name can be marked invalid while still holding
            // text.
            set { m_mf_system_module_name.m_valid = value.m_valid ;
                m_mf_system_module_name.m_fource = !m_mf_system_module_name.m_fource ;
                m_mf_system_module_name.m_value = value.m_value ;
                NotifyChanged("MfSystemModuleName") ;
            }
        }

        /// <summary>
        /// The field is named m_mf_camtm_module_name while the property and the NotifyChanged
        /// string use MfCameraTransmitModuleName; code that binds by name has to use the property's
        /// name.
        /// </summary>
        private CnaStringValue m_mf_camtm_module_name
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaStringValue MfCameraTransmitModuleName
        { 
            get { return m_mf_camtm_module_name; }
            set { m_mf_camtm_module_name.m_valid = value.m_valid ;
                m_mf_camtm_module_name.m_fource = !m_mf_camtm_module_name.m_fource ;
                m_mf_camtm_module_name.m_value = value.m_value ;
                NotifyChanged("MfCameraTransmitModuleName") ;
            }
        }

        /// <summary>
        /// Output module names come as 32 separate fields, outputs 1 to 32, with no array or index;
        /// changing one output's name never touches or notifies another.
        /// </summary>
        private CnaStringValue m_mf_output1_module_name
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaStringValue MfOutput1ModuleName
        { 
            get { return m_mf_output1_module_name; }
            set { m_mf_output1_module_name.m_valid = value.m_valid ;
                m_mf_output1_module_name.m_fource = !m_mf_output1_module_name.m_fource ;
                m_mf_output1_module_name.m_value = value.m_value ;
                NotifyChanged("MfOutput1ModuleName") ;
            }
        }

        private CnaStringValue m_mf_output2_module_name
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaStringValue MfOutput2ModuleName
        { 
            get { return m_mf_output2_module_name; }
            // Calling this setter twice with the same name flips m_fource twice, returning it to
            // where it started, while NotifyChanged still fires both times.
            set { m_mf_output2_module_name.m_valid = value.m_valid ;
                m_mf_output2_module_name.m_fource = !m_mf_output2_module_name.m_fource ;
                m_mf_output2_module_name.m_value = value.m_value ;
                NotifyChanged("MfOutput2ModuleName") ;
            }
        }

        private CnaStringValue m_mf_output3_module_name
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaStringValue MfOutput3ModuleName
        { 
            get { return m_mf_output3_module_name; }
            // The incoming object itself is not kept; only its m_valid and m_value are carried
            // over into what m_mf_output3_module_name already holds.
            set { m_mf_output3_module_name.m_valid = value.m_valid ;
                m_mf_output3_module_name.m_fource = !m_mf_output3_module_name.m_fource ;
                m_mf_output3_module_name.m_value = value.m_value ;
                NotifyChanged("MfOutput3ModuleName") ;
            }
        }

        private CnaStringValue m_mf_output4_module_name
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaStringValue MfOutput4ModuleName
        { 
            get { return m_mf_output4_module_name; }
            // A value whose m_valid is false is accepted like any other: the flag and the
            // accompanying m_value are both stored and listeners are notified.
            set { m_mf_output4_module_name.m_valid = value.m_valid ;
                m_mf_output4_module_name.m_fource = !m_mf_output4_module_name.m_fource ;
                m_mf_output4_module_name.m_value = value.m_value ;
                NotifyChanged("MfOutput4ModuleName") ;
            }
        }

        private CnaStringValue m_mf_output5_module_name
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaStringValue MfOutput5ModuleName
        { 
            get { return m_mf_output5_module_name; }
            // Worked case: stored m_fource false, one set with m_valid true and some name text;
            // afterwards m_valid is true, m_value holds that text and m_fource is true.
            set { m_mf_output5_module_name.m_valid = value.m_valid ;
                m_mf_output5_module_name.m_fource = !m_mf_output5_module_name.m_fource ;
                m_mf_output5_module_name.m_value = value.m_value ;
                NotifyChanged("MfOutput5ModuleName") ;
            }
        }

        private CnaStringValue m_mf_output6_module_name
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaStringValue MfOutput6ModuleName
        { 
            get { return m_mf_output6_module_name; }
            set { m_mf_output6_module_name.m_valid = value.m_valid ;
                m_mf_output6_module_name.m_fource = !m_mf_output6_module_name.m_fource ;
                m_mf_output6_module_name.m_value = value.m_value ;
                // The literal passes the property name, not the field name
                // m_mf_output6_module_name, which is what a name-based listener compares against.
                NotifyChanged("MfOutput6ModuleName") ;
            }
        }

        private CnaStringValue m_mf_output7_module_name
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaStringValue MfOutput7ModuleName
        { 
            get { return m_mf_output7_module_name; }
            // Nothing here refers to MfOutput7EnableFormat, so an output's module name and its
            // enabled formats are updated and notified separately.
            set { m_mf_output7_module_name.m_valid = value.m_valid ;
                m_mf_output7_module_name.m_fource = !m_mf_output7_module_name.m_fource ;
                m_mf_output7_module_name.m_value = value.m_value ;
                NotifyChanged("MfOutput7ModuleName") ;
            }
        }

        private CnaStringValue m_mf_output8_module_name
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaStringValue MfOutput8ModuleName
        { 
            get { return m_mf_output8_module_name; }
            // Getter and setter are the only code in this file that reads or writes
            // m_mf_output8_module_name.
            set { m_mf_output8_module_name.m_valid = value.m_valid ;
                m_mf_output8_module_name.m_fource = !m_mf_output8_module_name.m_fource ;
                m_mf_output8_module_name.m_value = value.m_value ;
                NotifyChanged("MfOutput8ModuleName") ;
            }
        }

        private CnaStringValue m_mf_output9_module_name
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaStringValue MfOutput9ModuleName
        { 
            get { return m_mf_output9_module_name; }
            set { m_mf_output9_module_name.m_valid = value.m_valid ;
                // The flag is flipped in place rather than set to a constant, so its state after a
                // set depends on how many sets came before: after the fourth set from false it is
                // false again.
                m_mf_output9_module_name.m_fource = !m_mf_output9_module_name.m_fource ;
                m_mf_output9_module_name.m_value = value.m_value ;
                NotifyChanged("MfOutput9ModuleName") ;
            }
        }

        private CnaStringValue m_mf_output10_module_name
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaStringValue MfOutput10ModuleName
        { 
            get { return m_mf_output10_module_name; }
            // Output 10 repeats the output 9 block; only the field and the notified name differ,
            // and those two must stay paired when the block is copied.
            set { m_mf_output10_module_name.m_valid = value.m_valid ;
                m_mf_output10_module_name.m_fource = !m_mf_output10_module_name.m_fource ;
                m_mf_output10_module_name.m_value = value.m_value ;
                NotifyChanged("MfOutput10ModuleName") ;
            }
        }

        private CnaStringValue m_mf_output11_module_name
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaStringValue MfOutput11ModuleName
        { 
            get { return m_mf_output11_module_name; }
            set { m_mf_output11_module_name.m_valid = value.m_valid ;
                m_mf_output11_module_name.m_fource = !m_mf_output11_module_name.m_fource ;
                m_mf_output11_module_name.m_value = value.m_value ;
                // Notification is the last statement, so if reading value throws on an earlier
                // line, no notification for MfOutput11ModuleName is raised.
                NotifyChanged("MfOutput11ModuleName") ;
            }
        }

        private CnaStringValue m_mf_output12_module_name
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaStringValue MfOutput12ModuleName
        { 
            get { return m_mf_output12_module_name; }
            // Neither m_valid nor m_value is compared with what is stored before writing, so there
            // is no early return for an unchanged name.
            set { m_mf_output12_module_name.m_valid = value.m_valid ;
                m_mf_output12_module_name.m_fource = !m_mf_output12_module_name.m_fource ;
                m_mf_output12_module_name.m_value = value.m_value ;
                NotifyChanged("MfOutput12ModuleName") ;
            }
        }

        private CnaStringValue m_mf_output13_module_name
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaStringValue MfOutput13ModuleName
        { 
            get { return m_mf_output13_module_name; }
            // Since NotifyChanged comes last, the order of the three member writes is not visible
            // to listeners of MfOutput13ModuleName.
            set { m_mf_output13_module_name.m_valid = value.m_valid ;
                m_mf_output13_module_name.m_fource = !m_mf_output13_module_name.m_fource ;
                m_mf_output13_module_name.m_value = value.m_value ;
                NotifyChanged("MfOutput13ModuleName") ;
            }
        }

        private CnaStringValue m_mf_output14_module_name
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaStringValue MfOutput14ModuleName
        { 
            get { return m_mf_output14_module_name; }
            // Sets on MfOutput14ModuleName touch only m_mf_output14_module_name; the neighbouring
            // outputs' fields and their m_fource flags stay as they were.
            set { m_mf_output14_module_name.m_valid = value.m_valid ;
                m_mf_output14_module_name.m_fource = !m_mf_output14_module_name.m_fource ;
                m_mf_output14_module_name.m_value = value.m_value ;
                NotifyChanged("MfOutput14ModuleName") ;
            }
        }

        private CnaStringValue m_mf_output15_module_name
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaStringValue MfOutput15ModuleName
        { 
            get { return m_mf_output15_module_name; }
            set { m_mf_output15_module_name.m_valid = value.m_valid ;
                // With m_fource flipping on every set, a reader that saw it earlier can tell an
                // odd number of sets has happened since by finding it different now, even if the
                // name itself is unchanged.
                m_mf_output15_module_name.m_fource = !m_mf_output15_module_name.m_fource ;
                m_mf_output15_module_name.m_value = value.m_value ;
                NotifyChanged("MfOutput15ModuleName") ;
            }
        }

        private CnaStringValue m_mf_output16_module_name
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaStringValue MfOutput16ModuleName
        { 
            get { return m_mf_output16_module_name; }
            // The incoming m_fource plays no part: passing true or false for it gives the same
            // stored result for output 16.
            set { m_mf_output16_module_name.m_valid = value.m_valid ;
                m_mf_output16_module_name.m_fource = !m_mf_output16_module_name.m_fource ;
                m_mf_output16_module_name.m_value = value.m_value ;
                NotifyChanged("MfOutput16ModuleName") ;
            }
        }

        private CnaStringValue m_mf_output17_module_name
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaStringValue MfOutput17ModuleName
        { 
            get { return m_mf_output17_module_name; }
            // Nothing in this setter depends on the output number other than the field and the
            // literal name, so outputs 17 onward behave exactly like outputs 1 to 16.
            set { m_mf_output17_module_name.m_valid = value.m_valid ;
                m_mf_output17_module_name.m_fource = !m_mf_output17_module_name.m_fource ;
                m_mf_output17_module_name.m_value = value.m_value ;
                NotifyChanged("MfOutput17ModuleName") ;
            }
        }

        private CnaStringValue m_mf_output18_module_name
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaStringValue MfOutput18ModuleName
        { 
            get { return m_mf_output18_module_name; }
            set { m_mf_output18_module_name.m_valid = value.m_valid ;
                m_mf_output18_module_name.m_fource = !m_mf_output18_module_name.m_fource ;
                m_mf_output18_module_name.m_value = value.m_value ;
                // For a listener that matches on names, MfOutput18ModuleName here has to match the
                // property's own name character for character.
                NotifyChanged("MfOutput18ModuleName") ;
            }
        }

        private CnaStringValue m_mf_output19_module_name
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaStringValue MfOutput19ModuleName
        { 
            get { return m_mf_output19_module_name; }
            // The setter has no validity test of its own: a value with m_valid false still
            // overwrites m_value for output 19.
            set { m_mf_output19_module_name.m_valid = value.m_valid ;
                m_mf_output19_module_name.m_fource = !m_mf_output19_module_name.m_fource ;
                m_mf_output19_module_name.m_value = value.m_value ;
                NotifyChanged("MfOutput19ModuleName") ;
            }
        }

        private CnaStringValue m_mf_output20_module_name
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaStringValue MfOutput20ModuleName
        { 
            get { return m_mf_output20_module_name; }
            // Example: stored m_valid true and m_fource true; a set with m_valid false leaves
            // m_valid false, m_fource false, and m_value replaced by the incoming one.
            set { m_mf_output20_module_name.m_valid = value.m_valid ;
                m_mf_output20_module_name.m_fource = !m_mf_output20_module_name.m_fource ;
                m_mf_output20_module_name.m_value = value.m_value ;
                NotifyChanged("MfOutput20ModuleName") ;
            }
        }

        private CnaStringValue m_mf_output21_module_name
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaStringValue MfOutput21ModuleName
        { 
            get { return m_mf_output21_module_name; }
            // No bounds or format check applies to the output 21 name; whatever m_value arrives is
            // stored and announced.
            set { m_mf_output21_module_name.m_valid = value.m_valid ;
                m_mf_output21_module_name.m_fource = !m_mf_output21_module_name.m_fource ;
                m_mf_output21_module_name.m_value = value.m_value ;
                NotifyChanged("MfOutput21ModuleName") ;
            }
        }

        private CnaStringValue m_mf_output22_module_name
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaStringValue MfOutput22ModuleName
        { 
            get { return m_mf_output22_module_name; }
            // The property name is passed once per set, so one assignment to MfOutput22ModuleName
            // yields one NotifyChanged call.
            set { m_mf_output22_module_name.m_valid = value.m_valid ;
                m_mf_output22_module_name.m_fource = !m_mf_output22_module_name.m_fource ;
                m_mf_output22_module_name.m_value = value.m_value ;
                NotifyChanged("MfOutput22ModuleName") ;
            }
        }

        private CnaStringValue m_mf_output23_module_name
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaStringValue MfOutput23ModuleName
        { 
            get { return m_mf_output23_module_name; }
            // Output 23 is the last output that also has an enabled-format property here; outputs
            // 24 to 32 carry only a module name.
            set { m_mf_output23_module_name.m_valid = value.m_valid ;
                m_mf_output23_module_name.m_fource = !m_mf_output23_module_name.m_fource ;
                m_mf_output23_module_name.m_value = value.m_value ;
                NotifyChanged("MfOutput23ModuleName") ;
            }
        }

        private CnaStringValue m_mf_output24_module_name
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaStringValue MfOutput24ModuleName
        { 
            get { return m_mf_output24_module_name; }
            // From output 24 on there is no matching enabled-format property, but the setter is
            // unchanged: copy m_valid, flip m_fource, copy m_value, notify.
            set { m_mf_output24_module_name.m_valid = value.m_valid ;
                m_mf_output24_module_name.m_fource = !m_mf_output24_module_name.m_fource ;
                m_mf_output24_module_name.m_value = value.m_value ;
                NotifyChanged("MfOutput24ModuleName") ;
            }
        }

        private CnaStringValue m_mf_output25_module_name
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaStringValue MfOutput25ModuleName
        { 
            get { return m_mf_output25_module_name; }
            set { m_mf_output25_module_name.m_valid = value.m_valid ;
                m_mf_output25_module_name.m_fource = !m_mf_output25_module_name.m_fource ;
                // m_value is taken from the incoming value as is and not compared with the
                // previous name, so an identical name still triggers a notification.
                m_mf_output25_module_name.m_value = value.m_value ;
                NotifyChanged("MfOutput25ModuleName") ;
            }
        }

        private CnaStringValue m_mf_output26_module_name
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaStringValue MfOutput26ModuleName
        { 
            get { return m_mf_output26_module_name; }
            // The stored flag for output 26 does not depend on the incoming object at all, only on
            // how often this setter has been called.
            set { m_mf_output26_module_name.m_valid = value.m_valid ;
                m_mf_output26_module_name.m_fource = !m_mf_output26_module_name.m_fource ;
                m_mf_output26_module_name.m_value = value.m_value ;
                NotifyChanged("MfOutput26ModuleName") ;
            }
        }

        private CnaStringValue m_mf_output27_module_name
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaStringValue MfOutput27ModuleName
        { 
            // Reading never touches m_fource, so the flag changes only through the setter below.
            get { return m_mf_output27_module_name; }
            set { m_mf_output27_module_name.m_valid = value.m_valid ;
                m_mf_output27_module_name.m_fource = !m_mf_output27_module_name.m_fource ;
                m_mf_output27_module_name.m_value = value.m_value ;
                NotifyChanged("MfOutput27ModuleName") ;
            }
        }

        private CnaStringValue m_mf_output28_module_name
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaStringValue MfOutput28ModuleName
        { 
            get { return m_mf_output28_module_name; }
            // If reading value.m_valid throws, nothing in m_mf_output28_module_name has changed
            // yet and no notification is sent.
            set { m_mf_output28_module_name.m_valid = value.m_valid ;
                m_mf_output28_module_name.m_fource = !m_mf_output28_module_name.m_fource ;
                m_mf_output28_module_name.m_value = value.m_value ;
                NotifyChanged("MfOutput28ModuleName") ;
            }
        }

        private CnaStringValue m_mf_output29_module_name
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaStringValue MfOutput29ModuleName
        { 
            get { return m_mf_output29_module_name; }
            set { m_mf_output29_module_name.m_valid = value.m_valid ;
                m_mf_output29_module_name.m_fource = !m_mf_output29_module_name.m_fource ;
                m_mf_output29_module_name.m_value = value.m_value ;
                // Listeners are told only the name MfOutput29ModuleName; they have to read the
                // property back to learn the new m_valid and m_value.
                NotifyChanged("MfOutput29ModuleName") ;
            }
        }

        private CnaStringValue m_mf_output30_module_name
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaStringValue MfOutput30ModuleName
        { 
            get { return m_mf_output30_module_name; }
            // Example for output 30: two sets in a row with m_valid true both notify, and m_fource
            // ends where it was before the first set.
            set { m_mf_output30_module_name.m_valid = value.m_valid ;
                m_mf_output30_module_name.m_fource = !m_mf_output30_module_name.m_fource ;
                m_mf_output30_module_name.m_value = value.m_value ;
                NotifyChanged("MfOutput30ModuleName") ;
            }
        }

        private CnaStringValue m_mf_output31_module_name
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaStringValue MfOutput31ModuleName
        { 
            get { return m_mf_output31_module_name; }
            // m_mf_output31_module_name itself is never reassigned here, so what it holds is what
            // receives the copied members.
            set { m_mf_output31_module_name.m_valid = value.m_valid ;
                m_mf_output31_module_name.m_fource = !m_mf_output31_module_name.m_fource ;
                m_mf_output31_module_name.m_value = value.m_value ;
                NotifyChanged("MfOutput31ModuleName") ;
            }
        }

        /// <summary>
        /// Output 32 is the highest output with a module name; no collection enumerates these
        /// fields, so each output exists only as its own field and property pair.
        /// </summary>
        private CnaStringValue m_mf_output32_module_name
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaStringValue MfOutput32ModuleName
        { 
            get { return m_mf_output32_module_name; }
            // Same sequence as outputs 1 to 31: copy validity, flip the flag, copy the name, then
            // notify MfOutput32ModuleName.
            set { m_mf_output32_module_name.m_valid = value.m_valid ;
                m_mf_output32_module_name.m_fource = !m_mf_output32_module_name.m_fource ;
                m_mf_output32_module_name.m_value = value.m_value ;
                NotifyChanged("MfOutput32ModuleName") ;
            }
        }

        /// <summary>
        /// Enabled-format lists are held as CnaMultiFormatArrayValue; the setter moves the incoming
        /// m_value over in one assignment rather than element by element.
        /// </summary>
        private CnaMultiFormatArrayValue m_mf_system_enable_format
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaMultiFormatArrayValue MfSystemEnableFormat
        { 
            get { return m_mf_system_enable_format; }
            // The system enable format follows the same rules as the names: the incoming m_fource
            // is ignored and the stored one flips on each set.
            set { m_mf_system_enable_format.m_valid = value.m_valid ;
                m_mf_system_enable_format.m_fource = !m_mf_system_enable_format.m_fource ;
                m_mf_system_enable_format.m_value = value.m_value ;
                NotifyChanged("MfSystemEnableFormat") ;
            }
        }

        /// <summary>
        /// As with the module name, the field uses camtm while the property and the notified name
        /// spell out CameraTransmit; name-based bindings use MfCameraTransmitEnableFormat.
        /// </summary>
        private CnaMultiFormatArrayValue m_mf_camtm_enable_format
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaMultiFormatArrayValue MfCameraTransmitEnableFormat
        { 
            get { return m_mf_camtm_enable_format; }
            set { m_mf_camtm_enable_format.m_valid = value.m_valid ;
                m_mf_camtm_enable_format.m_fource = !m_mf_camtm_enable_format.m_fource ;
                m_mf_camtm_enable_format.m_value = value.m_value ;
                NotifyChanged("MfCameraTransmitEnableFormat") ;
            }
        }

        /// <summary>
        /// Enabled formats exist per output for outputs 1 to 23, each in its own field with its own
        /// notification name.
        /// </summary>
        private CnaMultiFormatArrayValue m_mf_output1_enable_format
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaMultiFormatArrayValue MfOutput1EnableFormat
        { 
            get { return m_mf_output1_enable_format; }
            // Setting output 1's enabled formats does not touch MfOutput1ModuleName; the two are
            // stored and notified separately.
            set { m_mf_output1_enable_format.m_valid = value.m_valid ;
                m_mf_output1_enable_format.m_fource = !m_mf_output1_enable_format.m_fource ;
                m_mf_output1_enable_format.m_value = value.m_value ;
                NotifyChanged("MfOutput1EnableFormat") ;
            }
        }

        private CnaMultiFormatArrayValue m_mf_output2_enable_format
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaMultiFormatArrayValue MfOutput2EnableFormat
        { 
            get { return m_mf_output2_enable_format; }
            // A value with m_valid false is accepted here too: the flag and the incoming m_value
            // are both stored and listeners are told.
            set { m_mf_output2_enable_format.m_valid = value.m_valid ;
                m_mf_output2_enable_format.m_fource = !m_mf_output2_enable_format.m_fource ;
                m_mf_output2_enable_format.m_value = value.m_value ;
                NotifyChanged("MfOutput2EnableFormat") ;
            }
        }

        private CnaMultiFormatArrayValue m_mf_output3_enable_format
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaMultiFormatArrayValue MfOutput3EnableFormat
        { 
            get { return m_mf_output3_enable_format; }
            set { m_mf_output3_enable_format.m_valid = value.m_valid ;
                m_mf_output3_enable_format.m_fource = !m_mf_output3_enable_format.m_fource ;
                m_mf_output3_enable_format.m_value = value.m_value ;
                // The literal MfOutput3EnableFormat has to change together with the property name,
                // or a listener matching on the name misses this change.
                NotifyChanged("MfOutput3EnableFormat") ;
            }
        }

        private CnaMultiFormatArrayValue m_mf_output4_enable_format
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaMultiFormatArrayValue MfOutput4EnableFormat
        { 
            get { return m_mf_output4_enable_format; }
            // Two identical sets of output 4's formats still produce two notifications and leave
            // m_fource at its starting state.
            set { m_mf_output4_enable_format.m_valid = value.m_valid ;
                m_mf_output4_enable_format.m_fource = !m_mf_output4_enable_format.m_fource ;
                m_mf_output4_enable_format.m_value = value.m_value ;
                NotifyChanged("MfOutput4EnableFormat") ;
            }
        }

        private CnaMultiFormatArrayValue m_mf_output5_enable_format
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaMultiFormatArrayValue MfOutput5EnableFormat
        { 
            get { return m_mf_output5_enable_format; }
            // Example: stored m_fource true; one set leaves it false whatever value.m_fource
            // holds.
            set { m_mf_output5_enable_format.m_valid = value.m_valid ;
                m_mf_output5_enable_format.m_fource = !m_mf_output5_enable_format.m_fource ;
                m_mf_output5_enable_format.m_value = value.m_value ;
                NotifyChanged("MfOutput5EnableFormat") ;
            }
        }

        private CnaMultiFormatArrayValue m_mf_output6_enable_format
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaMultiFormatArrayValue MfOutput6EnableFormat
        { 
            get { return m_mf_output6_enable_format; }
            // No check ties the enabled formats to m_valid; a value with m_valid false still
            // replaces m_value for output 6.
            set { m_mf_output6_enable_format.m_valid = value.m_valid ;
                m_mf_output6_enable_format.m_fource = !m_mf_output6_enable_format.m_fource ;
                m_mf_output6_enable_format.m_value = value.m_value ;
                NotifyChanged("MfOutput6EnableFormat") ;
            }
        }

        private CnaMultiFormatArrayValue m_mf_output7_enable_format
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaMultiFormatArrayValue MfOutput7EnableFormat
        { 
            get { return m_mf_output7_enable_format; }
            set { m_mf_output7_enable_format.m_valid = value.m_valid ;
                // The flip comes before NotifyChanged, so any listener reading output 7's flag
                // sees the already flipped state.
                m_mf_output7_enable_format.m_fource = !m_mf_output7_enable_format.m_fource ;
                m_mf_output7_enable_format.m_value = value.m_value ;
                NotifyChanged("MfOutput7EnableFormat") ;
            }
        }

        private CnaMultiFormatArrayValue m_mf_output8_enable_format
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaMultiFormatArrayValue MfOutput8EnableFormat
        { 
            get { return m_mf_output8_enable_format; }
            // If reading value throws at this first line, m_mf_output8_enable_format is left fully
            // unchanged and no notification is raised.
            set { m_mf_output8_enable_format.m_valid = value.m_valid ;
                m_mf_output8_enable_format.m_fource = !m_mf_output8_enable_format.m_fource ;
                m_mf_output8_enable_format.m_value = value.m_value ;
                NotifyChanged("MfOutput8EnableFormat") ;
            }
        }

        private CnaMultiFormatArrayValue m_mf_output9_enable_format
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaMultiFormatArrayValue MfOutput9EnableFormat
        { 
            // Reading MfOutput9EnableFormat has no side effects; m_fource changes only through the
            // setter.
            get { return m_mf_output9_enable_format; }
            set { m_mf_output9_enable_format.m_valid = value.m_valid ;
                m_mf_output9_enable_format.m_fource = !m_mf_output9_enable_format.m_fource ;
                m_mf_output9_enable_format.m_value = value.m_value ;
                NotifyChanged("MfOutput9EnableFormat") ;
            }
        }

        private CnaMultiFormatArrayValue m_mf_output10_enable_format
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaMultiFormatArrayValue MfOutput10EnableFormat
        { 
            get { return m_mf_output10_enable_format; }
            // Only m_mf_output10_enable_format is written; other outputs' enabled formats and
            // flags are left alone.
            set { m_mf_output10_enable_format.m_valid = value.m_valid ;
                m_mf_output10_enable_format.m_fource = !m_mf_output10_enable_format.m_fource ;
                m_mf_output10_enable_format.m_value = value.m_value ;
                NotifyChanged("MfOutput10EnableFormat") ;
            }
        }

        private CnaMultiFormatArrayValue m_mf_output11_enable_format
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaMultiFormatArrayValue MfOutput11EnableFormat
        { 
            get { return m_mf_output11_enable_format; }
            set { m_mf_output11_enable_format.m_valid = value.m_valid ;
                m_mf_output11_enable_format.m_fource = !m_mf_output11_enable_format.m_fource ;
                m_mf_output11_enable_format.m_value = value.m_value ;
                // One call per set, always after the three member writes, carrying only the
                // property name MfOutput11EnableFormat.
                NotifyChanged("MfOutput11EnableFormat") ;
            }
        }

        private CnaMultiFormatArrayValue m_mf_output12_enable_format
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaMultiFormatArrayValue MfOutput12EnableFormat
        { 
            get { return m_mf_output12_enable_format; }
            // The stored m_fource after this setter depends only on its own previous state: false
            // becomes true and true becomes false.
            set { m_mf_output12_enable_format.m_valid = value.m_valid ;
                m_mf_output12_enable_format.m_fource = !m_mf_output12_enable_format.m_fource ;
                m_mf_output12_enable_format.m_value = value.m_value ;
                NotifyChanged("MfOutput12EnableFormat") ;
            }
        }

        private CnaMultiFormatArrayValue m_mf_output13_enable_format
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaMultiFormatArrayValue MfOutput13EnableFormat
        { 
            get { return m_mf_output13_enable_format; }
            // Assigning the getter's result straight back still flips m_fource and notifies,
            // though m_valid and m_value end up as they were.
            set { m_mf_output13_enable_format.m_valid = value.m_valid ;
                m_mf_output13_enable_format.m_fource = !m_mf_output13_enable_format.m_fource ;
                m_mf_output13_enable_format.m_value = value.m_value ;
                NotifyChanged("MfOutput13EnableFormat") ;
            }
        }

        private CnaMultiFormatArrayValue m_mf_output14_enable_format
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaMultiFormatArrayValue MfOutput14EnableFormat
        { 
            get { return m_mf_output14_enable_format; }
            // Nothing compares the new m_value with the old before writing, so there is no skip
            // for unchanged format data.
            set { m_mf_output14_enable_format.m_valid = value.m_valid ;
                m_mf_output14_enable_format.m_fource = !m_mf_output14_enable_format.m_fource ;
                m_mf_output14_enable_format.m_value = value.m_value ;
                NotifyChanged("MfOutput14EnableFormat") ;
            }
        }

        private CnaMultiFormatArrayValue m_mf_output15_enable_format
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaMultiFormatArrayValue MfOutput15EnableFormat
        { 
            get { return m_mf_output15_enable_format; }
            set { m_mf_output15_enable_format.m_valid = value.m_valid ;
                // A reader that saw m_fource earlier can detect an odd number of sets of output
                // 15's formats since then by finding it different now.
                m_mf_output15_enable_format.m_fource = !m_mf_output15_enable_format.m_fource ;
                m_mf_output15_enable_format.m_value = value.m_value ;
                NotifyChanged("MfOutput15EnableFormat") ;
            }
        }

        private CnaMultiFormatArrayValue m_mf_output16_enable_format
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaMultiFormatArrayValue MfOutput16EnableFormat
        { 
            get { return m_mf_output16_enable_format; }
            // Outputs 16 to 23 keep the pattern of outputs 1 to 15; only the field and the
            // notified name change from block to block.
            set { m_mf_output16_enable_format.m_valid = value.m_valid ;
                m_mf_output16_enable_format.m_fource = !m_mf_output16_enable_format.m_fource ;
                m_mf_output16_enable_format.m_value = value.m_value ;
                NotifyChanged("MfOutput16EnableFormat") ;
            }
        }

        private CnaMultiFormatArrayValue m_mf_output17_enable_format
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaMultiFormatArrayValue MfOutput17EnableFormat
        { 
            get { return m_mf_output17_enable_format; }
            // Of the incoming value only m_valid and m_value are read; its m_fource has no effect
            // on output 17's stored flag.
            set { m_mf_output17_enable_format.m_valid = value.m_valid ;
                m_mf_output17_enable_format.m_fource = !m_mf_output17_enable_format.m_fource ;
                m_mf_output17_enable_format.m_value = value.m_value ;
                NotifyChanged("MfOutput17EnableFormat") ;
            }
        }

        private CnaMultiFormatArrayValue m_mf_output18_enable_format
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaMultiFormatArrayValue MfOutput18EnableFormat
        { 
            get { return m_mf_output18_enable_format; }
            set { m_mf_output18_enable_format.m_valid = value.m_valid ;
                m_mf_output18_enable_format.m_fource = !m_mf_output18_enable_format.m_fource ;
                m_mf_output18_enable_format.m_value = value.m_value ;
                // The notification names the property, not m_mf_output18_enable_format, so
                // listeners key on MfOutput18EnableFormat.
                NotifyChanged("MfOutput18EnableFormat") ;
            }
        }

        private CnaMultiFormatArrayValue m_mf_output19_enable_format
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaMultiFormatArrayValue MfOutput19EnableFormat
        { 
            get { return m_mf_output19_enable_format; }
            // Example: stored m_valid true and m_fource false; a set with m_valid true gives
            // m_valid true, m_fource true and the new m_value, followed by one notification.
            set { m_mf_output19_enable_format.m_valid = value.m_valid ;
                m_mf_output19_enable_format.m_fource = !m_mf_output19_enable_format.m_fource ;
                m_mf_output19_enable_format.m_value = value.m_value ;
                NotifyChanged("MfOutput19EnableFormat") ;
            }
        }

        private CnaMultiFormatArrayValue m_mf_output20_enable_format
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaMultiFormatArrayValue MfOutput20EnableFormat
        { 
            get { return m_mf_output20_enable_format; }
            // The setter writes into the members of m_mf_output20_enable_format instead of
            // assigning the field, so the field is never swapped for the incoming object.
            set { m_mf_output20_enable_format.m_valid = value.m_valid ;
                m_mf_output20_enable_format.m_fource = !m_mf_output20_enable_format.m_fource ;
                m_mf_output20_enable_format.m_value = value.m_value ;
                NotifyChanged("MfOutput20EnableFormat") ;
            }
        }

        private CnaMultiFormatArrayValue m_mf_output21_enable_format
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaMultiFormatArrayValue MfOutput21EnableFormat
        { 
            get { return m_mf_output21_enable_format; }
            // Every set of output 21's formats ends in NotifyChanged, whether or not m_valid or
            // m_value differed from before.
            set { m_mf_output21_enable_format.m_valid = value.m_valid ;
                m_mf_output21_enable_format.m_fource = !m_mf_output21_enable_format.m_fource ;
                m_mf_output21_enable_format.m_value = value.m_value ;
                NotifyChanged("MfOutput21EnableFormat") ;
            }
        }

        private CnaMultiFormatArrayValue m_mf_output22_enable_format
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaMultiFormatArrayValue MfOutput22EnableFormat
        { 
            get { return m_mf_output22_enable_format; }
            // The incoming m_fource is ignored here as in every setter in this file, so callers
            // cannot reset the flag through MfOutput22EnableFormat.
            set { m_mf_output22_enable_format.m_valid = value.m_valid ;
                m_mf_output22_enable_format.m_fource = !m_mf_output22_enable_format.m_fource ;
                m_mf_output22_enable_format.m_value = value.m_value ;
                NotifyChanged("MfOutput22EnableFormat") ;
            }
        }

        /// <summary>
        /// Output 23 is the last enabled-format entry; outputs 24 to 32 have module names but no
        /// enabled-format property here.
        /// </summary>
        private CnaMultiFormatArrayValue m_mf_output23_enable_format
        ;

        [XmlIgnore]  // Xmlシリアライズ対象からはずします
        public CnaMultiFormatArrayValue MfOutput23EnableFormat
        { 
            get { return m_mf_output23_enable_format; }
            // Final use of the copy, flip and notify sequence: m_valid and m_value come from the
            // incoming value, m_fource flips, then MfOutput23EnableFormat is announced.
            set { m_mf_output23_enable_format.m_valid = value.m_valid ;
                m_mf_output23_enable_format.m_fource = !m_mf_output23_enable_format.m_fource ;
                m_mf_output23_enable_format.m_value = value.m_value ;
                NotifyChanged("MfOutput23EnableFormat") ;
            }
        }
    }
}
