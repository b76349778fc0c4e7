/*
 * Exposes part of the CnaValue holder of communication items as properties that raise change
 * notifications. They cover matrix-select letterbox bytes, return-setting module names,
 * enabled-format arrays and current-format values, each kept in its own backing field. Every
 * getter returns its backing field. Every setter writes into that field's members instead of
 * assigning the field: it copies m_valid and m_value from the argument, inverts m_fource, then
 * calls NotifyChanged with the property's name. MatrixSelectReternInvalid is the exception; it
 * forces false and 0. Every property is marked XmlIgnore, so XmlSerializer neither writes nor
 * reads any of them.
 */
namespace Telririx.Common.CnaClassLibrary
{
    using System.ComponentModel;
    using System.Xml.Serialization;

    /// <summary>
    /// 変数表に記載している通信項目を保持するクラスです。
    /// </summary>
    public partial class CnaValue : INotifyPropertyChanged
    {
#region Property
        /// <summary>
        /// XmlIgnore makes XmlSerializer skip this property in both directions. Serializing a
        /// CnaValue leaves this item out, and deserializing leaves the backing field as the
        /// constructor or field initializer left it.
        /// </summary>
        [XmlIgnore()]
        public CnaByteValue MatrixSelectRet7LetterBox
        {
            get
            {
                // Reading is free of side effects: it returns the backing field without touching
                // m_fource or raising a notification, so polling the property never counts as a
                // change.
                return m_matrix_select_ret7_lb;
            }
            set
            {
                // Only the argument's m_valid and m_value are read. Its m_fource is ignored,
                // because the stored flag is driven solely by the toggle on the next line.
                m_matrix_select_ret7_lb.m_valid = value.m_valid;
                // The flag is inverted rather than copied, so it records the parity of the number
                // of assignments. Starting from false, the first set makes it true, the second
                // false and the third true again. Two writes of identical data therefore still
                // leave the stored flag different from its earlier state.
                m_matrix_select_ret7_lb.m_fource = !m_matrix_select_ret7_lb.m_fource;
                m_matrix_select_ret7_lb.m_value = value.m_value;
                // The notification comes last, after m_valid, m_fource and m_value are all
                // written, so a handler that reads the property back sees a complete update. The
                // name is a string literal, so renaming the property without editing this text
                // would send listeners the old name.
                NotifyChanged("MatrixSelectRet7LetterBox");
            }
        }

        /// <summary>
        /// Slot 8 of the letterbox pair follows the slot 7 sequence exactly: copy validity, invert
        /// the flag, copy the value, notify with this property's own name.
        /// </summary>
        [XmlIgnore()]
        public CnaByteValue MatrixSelectRet8LetterBox
        {
            get
            {
                return m_matrix_select_ret8_lb;
            }
            set
            {
                m_matrix_select_ret8_lb.m_valid = value.m_valid;
                // The toggle depends only on the stored flag's previous state. Assigning back the
                // very object the getter just returned still flips m_fource and raises a
                // notification, even though m_valid and m_value stay as they were.
                m_matrix_select_ret8_lb.m_fource = !m_matrix_select_ret8_lb.m_fource;
                m_matrix_select_ret8_lb.m_value = value.m_value;
                // Each property passes its own name. A copy-paste slip that reused
                // "MatrixSelectRet7LetterBox" here would announce the wrong item while this field
                // silently changed.
                NotifyChanged("MatrixSelectRet8LetterBox");
            }
        }

        /// <summary>
        /// The Max group spans slots 1 to 8 and is backed by the _max fields, which are separate
        /// from the letterbox fields above. Setting slot 7 Max therefore leaves
        /// MatrixSelectRet7LetterBox and its flag untouched.
        /// </summary>
        [XmlIgnore()]
        public CnaByteValue MatrixSelectRet1MaxLetterBox
        {
            get
            {
                return m_matrix_select_ret1_lb_max;
            }
            set
            {
                // Validity is copied as given, including false. An argument with m_valid false and
                // some m_value still stores that value, and the two members are not cross-checked
                // here.
                m_matrix_select_ret1_lb_max.m_valid = value.m_valid;
                // Worked trace: stored flag false. Assign {m_valid true, m_value 3}: stored
                // becomes true/true/3. Assign {m_valid true, m_value 3} again: stored becomes
                // true/false/3. The flag alone distinguishes the second write.
                m_matrix_select_ret1_lb_max.m_fource = !m_matrix_select_ret1_lb_max.m_fource;
                m_matrix_select_ret1_lb_max.m_value = value.m_value;
                // Raised unconditionally. No comparison with the old m_value is made, so every
                // assignment produces a PropertyChanged-style call even when nothing but the
                // toggle moved.
                NotifyChanged("MatrixSelectRet1MaxLetterBox");
            }
        }

        [XmlIgnore()]
        public CnaByteValue MatrixSelectRet2MaxLetterBox
        {
            get
            {
                // Returns the slot 2 Max field directly; the getter never consults m_valid, so
                // callers must check validity themselves before using m_value.
                return m_matrix_select_ret2_lb_max;
            }
            set
            {
                m_matrix_select_ret2_lb_max.m_valid = value.m_valid;
                m_matrix_select_ret2_lb_max.m_fource = !m_matrix_select_ret2_lb_max.m_fource;
                // m_value is written after the toggle. If the assignment of the value throws,
                // m_valid and m_fource are already updated and no notification is sent.
                m_matrix_select_ret2_lb_max.m_value = value.m_value;
                NotifyChanged("MatrixSelectRet2MaxLetterBox");
            }
        }

        [XmlIgnore()]
        public CnaByteValue MatrixSelectRet3MaxLetterBox
        {
            get
            {
                return m_matrix_select_ret3_lb_max;
            }
            set
            {
                m_matrix_select_ret3_lb_max.m_valid = value.m_valid;
                m_matrix_select_ret3_lb_max.m_fource = !m_matrix_select_ret3_lb_max.m_fource;
                m_matrix_select_ret3_lb_max.m_value = value.m_value;
                // The name string must stay in step with the property identifier, because any
                // name-based filtering in listeners depends on the exact text passed here.
                NotifyChanged("MatrixSelectRet3MaxLetterBox");
            }
        }

        [XmlIgnore()]
        public CnaByteValue MatrixSelectRet4MaxLetterBox
        {
            get
            {
                return m_matrix_select_ret4_lb_max;
            }
            set
            {
                m_matrix_select_ret4_lb_max.m_valid = value.m_valid;
                // The toggle happens whatever the incoming validity is, so an assignment that
                // marks slot 4 Max invalid still counts as a change and flips the flag.
                m_matrix_select_ret4_lb_max.m_fource = !m_matrix_select_ret4_lb_max.m_fource;
                m_matrix_select_ret4_lb_max.m_value = value.m_value;
                NotifyChanged("MatrixSelectRet4MaxLetterBox");
            }
        }

        [XmlIgnore()]
        public CnaByteValue MatrixSelectRet5MaxLetterBox
        {
            get
            {
                return m_matrix_select_ret5_lb_max;
            }
            set
            {
                // Same three-member write as the other Max slots. Only the stored field changes,
                // and the argument object is left as it was.
                m_matrix_select_ret5_lb_max.m_valid = value.m_valid;
                m_matrix_select_ret5_lb_max.m_fource = !m_matrix_select_ret5_lb_max.m_fource;
                m_matrix_select_ret5_lb_max.m_value = value.m_value;
                NotifyChanged("MatrixSelectRet5MaxLetterBox");
            }
        }

        [XmlIgnore()]
        public CnaByteValue MatrixSelectRet6MaxLetterBox
        {
            get
            {
                return m_matrix_select_ret6_lb_max;
            }
            set
            {
                m_matrix_select_ret6_lb_max.m_valid = value.m_valid;
                m_matrix_select_ret6_lb_max.m_fource = !m_matrix_select_ret6_lb_max.m_fource;
                // Because m_fource alternates, an even number of assignments between two reads
                // returns the flag to its earlier value. Only an odd number of writes leaves it
                // visibly changed.
                m_matrix_select_ret6_lb_max.m_value = value.m_value;
                NotifyChanged("MatrixSelectRet6MaxLetterBox");
            }
        }

        [XmlIgnore()]
        public CnaByteValue MatrixSelectRet7MaxLetterBox
        {
            get
            {
                return m_matrix_select_ret7_lb_max;
            }
            set
            {
                m_matrix_select_ret7_lb_max.m_valid = value.m_valid;
                m_matrix_select_ret7_lb_max.m_fource = !m_matrix_select_ret7_lb_max.m_fource;
                m_matrix_select_ret7_lb_max.m_value = value.m_value;
                // Slot 7 Max notifies under its own name, distinct from
                // "MatrixSelectRet7LetterBox", so listeners can tell the plain and Max items
                // apart.
                NotifyChanged("MatrixSelectRet7MaxLetterBox");
            }
        }

        [XmlIgnore()]
        public CnaByteValue MatrixSelectRet8MaxLetterBox
        {
            get
            {
                return m_matrix_select_ret8_lb_max;
            }
            set
            {
                m_matrix_select_ret8_lb_max.m_valid = value.m_valid;
                // Slot 8 Max repeats the pattern; nothing here bounds m_value, so any byte the
                // CnaByteValue can hold is stored as given.
                m_matrix_select_ret8_lb_max.m_fource = !m_matrix_select_ret8_lb_max.m_fource;
                m_matrix_select_ret8_lb_max.m_value = value.m_value;
                NotifyChanged("MatrixSelectRet8MaxLetterBox");
            }
        }

        /// <summary>
        /// Unlike every other property here, this one does not take its content from the argument:
        /// any assignment acts as a command that marks the item invalid and resets its value.
        /// </summary>
        [XmlIgnore()]
        public CnaByteValue MatrixSelectReternInvalid
        {
            get
            {
                return m_matrix_select_retern_invalid;
            }
            set
            {
                // The argument's m_valid is never read. Assigning an object with m_valid true and
                // m_value 5 still stores false and 0.
                m_matrix_select_retern_invalid.m_valid = false;
                // The flag is still inverted, so repeated invalidations keep alternating m_fource
                // and each one raises a notification, although m_valid and m_value stay false and
                // 0.
                m_matrix_select_retern_invalid.m_fource = !m_matrix_select_retern_invalid.m_fource;
                // The value is reset to 0 alongside the false flag, so a consumer that ignored
                // m_valid would read 0, not a stale earlier value.
                m_matrix_select_retern_invalid.m_value = 0;
                // Notified under "MatrixSelectReternInvalid" with that exact spelling, which must
                // match the property identifier for name-based listeners.
                NotifyChanged("MatrixSelectReternInvalid");
            }
        }

        /// <summary>
        /// The eight module-name slots hold CnaStringValue and use the same copy, toggle and notify
        /// sequence as the byte items.
        /// </summary>
        [XmlIgnore()]
        public CnaStringValue ReturnSettingModuleName1
        {
            get
            {
                return m_return_setting_module_name_1;
            }
            set
            {
                // The string m_value is copied exactly as passed, with no length, trimming or
                // content check, so an empty string is stored and announced like any other.
                m_return_setting_module_name_1.m_valid = value.m_valid;
                m_return_setting_module_name_1.m_fource = !m_return_setting_module_name_1.m_fource;
                m_return_setting_module_name_1.m_value = value.m_value;
                // Notification follows the full update, so a bound display reading the name in its
                // handler sees the new text together with its validity.
                NotifyChanged("ReturnSettingModuleName1");
            }
        }

        [XmlIgnore()]
        public CnaStringValue ReturnSettingModuleName2
        {
            get
            {
                return m_return_setting_module_name_2;
            }
            set
            {
                m_return_setting_module_name_2.m_valid = value.m_valid;
                // Setting slot 2 changes only slot 2's field. The eight name slots share no state,
                // so writing one never affects another.
                m_return_setting_module_name_2.m_fource = !m_return_setting_module_name_2.m_fource;
                m_return_setting_module_name_2.m_value = value.m_value;
                NotifyChanged("ReturnSettingModuleName2");
            }
        }

        [XmlIgnore()]
        public CnaStringValue ReturnSettingModuleName3
        {
            get
            {
                return m_return_setting_module_name_3;
            }
            set
            {
                m_return_setting_module_name_3.m_valid = value.m_valid;
                m_return_setting_module_name_3.m_fource = !m_return_setting_module_name_3.m_fource;
                // As in the other slots, the stored m_fource answers "odd or even number of sets
                // so far" and carries nothing from the argument.
                m_return_setting_module_name_3.m_value = value.m_value;
                NotifyChanged("ReturnSettingModuleName3");
            }
        }

        [XmlIgnore()]
        public CnaStringValue ReturnSettingModuleName4
        {
            get
            {
                return m_return_setting_module_name_4;
            }
            set
            {
                m_return_setting_module_name_4.m_valid = value.m_valid;
                m_return_setting_module_name_4.m_fource = !m_return_setting_module_name_4.m_fource;
                m_return_setting_module_name_4.m_value = value.m_value;
                // Slot 4 announces its own name. Code that updates several names in a row raises
                // one notification per assignment, in assignment order.
                NotifyChanged("ReturnSettingModuleName4");
            }
        }

        [XmlIgnore()]
        public CnaStringValue ReturnSettingModuleName5
        {
            get
            {
                return m_return_setting_module_name_5;
            }
            set
            {
                m_return_setting_module_name_5.m_valid = value.m_valid;
                m_return_setting_module_name_5.m_fource = !m_return_setting_module_name_5.m_fource;
                // m_valid is copied before m_value and no rule links them, so a valid flag with an
                // empty name is accepted.
                m_return_setting_module_name_5.m_value = value.m_value;
                NotifyChanged("ReturnSettingModuleName5");
            }
        }

        [XmlIgnore()]
        public CnaStringValue ReturnSettingModuleName6
        {
            get
            {
                return m_return_setting_module_name_6;
            }
            set
            {
                m_return_setting_module_name_6.m_valid = value.m_valid;
                m_return_setting_module_name_6.m_fource = !m_return_setting_module_name_6.m_fource;
                m_return_setting_module_name_6.m_value = value.m_value;
                // Slot 6 follows the same rule: no comparison against the old string, so
                // re-sending the same name still notifies.
                NotifyChanged("ReturnSettingModuleName6");
            }
        }

        [XmlIgnore()]
        public CnaStringValue ReturnSettingModuleName7
        {
            get
            {
                return m_return_setting_module_name_7;
            }
            set
            {
                m_return_setting_module_name_7.m_valid = value.m_valid;
                m_return_setting_module_name_7.m_fource = !m_return_setting_module_name_7.m_fource;
                m_return_setting_module_name_7.m_value = value.m_value;
                // Slot 7's name string is spelled out in full, since each slot needs its own
                // literal for listeners to identify it.
                NotifyChanged("ReturnSettingModuleName7");
            }
        }

        [XmlIgnore()]
        public CnaStringValue ReturnSettingModuleName8
        {
            get
            {
                return m_return_setting_module_name_8;
            }
            set
            {
                m_return_setting_module_name_8.m_valid = value.m_valid;
                m_return_setting_module_name_8.m_fource = !m_return_setting_module_name_8.m_fource;
                m_return_setting_module_name_8.m_value = value.m_value;
                // Last of the name slots; after its notification no further work follows, so
                // handlers run as the setter's final step.
                NotifyChanged("ReturnSettingModuleName8");
            }
        }

        /// <summary>
        /// The enabled-format arrays come in three families of eight (Oetf, Look, Colorspace), each
        /// a CnaMultiFormatArrayValue written through the same sequence.
        /// </summary>
        [XmlIgnore()]
        public CnaMultiFormatArrayValue ReturnSettingEnableFormatOetf1
        {
            get
            {
                return m_return_setting_enable_format_oetf1;
            }
            set
            {
                m_return_setting_enable_format_oetf1.m_valid = value.m_valid;
                m_return_setting_enable_format_oetf1.m_fource = !m_return_setting_enable_format_oetf1.m_fource;
                // The array-valued m_value is assigned as a whole, and there is no
                // element-by-element comparison. A notification follows even when the new contents
                // equal the old ones.
                m_return_setting_enable_format_oetf1.m_value = value.m_value;
                NotifyChanged("ReturnSettingEnableFormatOetf1");
            }
        }

        [XmlIgnore()]
        public CnaMultiFormatArrayValue ReturnSettingEnableFormatOetf2
        {
            get
            {
                return m_return_setting_enable_format_oetf2;
            }
            set
            {
                m_return_setting_enable_format_oetf2.m_valid = value.m_valid;
                m_return_setting_enable_format_oetf2.m_fource = !m_return_setting_enable_format_oetf2.m_fource;
                m_return_setting_enable_format_oetf2.m_value = value.m_value;
                // Slot 2 of the Oetf family notifies under its own name; Look and Colorspace slots
                // with the same number are separate fields and are unaffected.
                NotifyChanged("ReturnSettingEnableFormatOetf2");
            }
        }

        [XmlIgnore()]
        public CnaMultiFormatArrayValue ReturnSettingEnableFormatOetf3
        {
            get
            {
                return m_return_setting_enable_format_oetf3;
            }
            set
            {
                m_return_setting_enable_format_oetf3.m_valid = value.m_valid;
                m_return_setting_enable_format_oetf3.m_fource = !m_return_setting_enable_format_oetf3.m_fource;
                m_return_setting_enable_format_oetf3.m_value = value.m_value;
                NotifyChanged("ReturnSettingEnableFormatOetf3");
            }
        }

        [XmlIgnore()]
        public CnaMultiFormatArrayValue ReturnSettingEnableFormatOetf4
        {
            get
            {
                return m_return_setting_enable_format_oetf4;
            }
            set
            {
                m_return_setting_enable_format_oetf4.m_valid = value.m_valid;
                m_return_setting_enable_format_oetf4.m_fource = !m_return_setting_enable_format_oetf4.m_fource;
                m_return_setting_enable_format_oetf4.m_value = value.m_value;
                // Validity and contents arrive together from the argument, so a caller that wants
                // to change only the contents must still supply the desired m_valid.
                NotifyChanged("ReturnSettingEnableFormatOetf4");
            }
        }

        [XmlIgnore()]
        public CnaMultiFormatArrayValue ReturnSettingEnableFormatOetf5
        {
            get
            {
                return m_return_setting_enable_format_oetf5;
            }
            set
            {
                m_return_setting_enable_format_oetf5.m_valid = value.m_valid;
                m_return_setting_enable_format_oetf5.m_fource = !m_return_setting_enable_format_oetf5.m_fource;
                m_return_setting_enable_format_oetf5.m_value = value.m_value;
                NotifyChanged("ReturnSettingEnableFormatOetf5");
            }
        }

        [XmlIgnore()]
        public CnaMultiFormatArrayValue ReturnSettingEnableFormatOetf6
        {
            get
            {
                return m_return_setting_enable_format_oetf6;
            }
            set
            {
                m_return_setting_enable_format_oetf6.m_valid = value.m_valid;
                m_return_setting_enable_format_oetf6.m_fource = !m_return_setting_enable_format_oetf6.m_fource;
                m_return_setting_enable_format_oetf6.m_value = value.m_value;
                // Each set flips the flag once. Writing slots 6 and then 6 again leaves slot 6's
                // flag where it started, while any slot not written keeps its own.
                NotifyChanged("ReturnSettingEnableFormatOetf6");
            }
        }

        [XmlIgnore()]
        public CnaMultiFormatArrayValue ReturnSettingEnableFormatOetf7
        {
            get
            {
                return m_return_setting_enable_format_oetf7;
            }
            set
            {
                m_return_setting_enable_format_oetf7.m_valid = value.m_valid;
                m_return_setting_enable_format_oetf7.m_fource = !m_return_setting_enable_format_oetf7.m_fource;
                m_return_setting_enable_format_oetf7.m_value = value.m_value;
                NotifyChanged("ReturnSettingEnableFormatOetf7");
            }
        }

        [XmlIgnore()]
        public CnaMultiFormatArrayValue ReturnSettingEnableFormatOetf8
        {
            get
            {
                return m_return_setting_enable_format_oetf8;
            }
            set
            {
                m_return_setting_enable_format_oetf8.m_valid = value.m_valid;
                m_return_setting_enable_format_oetf8.m_fource = !m_return_setting_enable_format_oetf8.m_fource;
                m_return_setting_enable_format_oetf8.m_value = value.m_value;
                // Final Oetf slot; the same three writes and one notification as slots 1 to 7.
                NotifyChanged("ReturnSettingEnableFormatOetf8");
            }
        }

        /// <summary>
        /// The Look family mirrors the Oetf family member for member, but uses its own eight
        /// backing fields and notification names.
        /// </summary>
        [XmlIgnore()]
        public CnaMultiFormatArrayValue ReturnSettingEnableFormatLook1
        {
            get
            {
                return m_return_setting_enable_format_look1;
            }
            set
            {
                m_return_setting_enable_format_look1.m_valid = value.m_valid;
                m_return_setting_enable_format_look1.m_fource = !m_return_setting_enable_format_look1.m_fource;
                // As with Oetf, the whole array is replaced in the stored field, and the previous
                // array is no longer reached through this property.
                m_return_setting_enable_format_look1.m_value = value.m_value;
                NotifyChanged("ReturnSettingEnableFormatLook1");
            }
        }

        [XmlIgnore()]
        public CnaMultiFormatArrayValue ReturnSettingEnableFormatLook2
        {
            get
            {
                return m_return_setting_enable_format_look2;
            }
            set
            {
                m_return_setting_enable_format_look2.m_valid = value.m_valid;
                m_return_setting_enable_format_look2.m_fource = !m_return_setting_enable_format_look2.m_fource;
                m_return_setting_enable_format_look2.m_value = value.m_value;
                NotifyChanged("ReturnSettingEnableFormatLook2");
            }
        }

        [XmlIgnore()]
        public CnaMultiFormatArrayValue ReturnSettingEnableFormatLook3
        {
            get
            {
                return m_return_setting_enable_format_look3;
            }
            set
            {
                m_return_setting_enable_format_look3.m_valid = value.m_valid;
                m_return_setting_enable_format_look3.m_fource = !m_return_setting_enable_format_look3.m_fource;
                m_return_setting_enable_format_look3.m_value = value.m_value;
                // Notified as "ReturnSettingEnableFormatLook3". A listener watching for Oetf3 will
                // not react to this change.
                NotifyChanged("ReturnSettingEnableFormatLook3");
            }
        }

        [XmlIgnore()]
        public CnaMultiFormatArrayValue ReturnSettingEnableFormatLook4
        {
            get
            {
                return m_return_setting_enable_format_look4;
            }
            set
            {
                m_return_setting_enable_format_look4.m_valid = value.m_valid;
                m_return_setting_enable_format_look4.m_fource = !m_return_setting_enable_format_look4.m_fource;
                m_return_setting_enable_format_look4.m_value = value.m_value;
                NotifyChanged("ReturnSettingEnableFormatLook4");
            }
        }

        [XmlIgnore()]
        public CnaMultiFormatArrayValue ReturnSettingEnableFormatLook5
        {
            get
            {
                return m_return_setting_enable_format_look5;
            }
            set
            {
                m_return_setting_enable_format_look5.m_valid = value.m_valid;
                m_return_setting_enable_format_look5.m_fource = !m_return_setting_enable_format_look5.m_fource;
                m_return_setting_enable_format_look5.m_value = value.m_value;
                // The toggle precedes the value write here too, keeping the same member order
                // across every setter in this class.
                NotifyChanged("ReturnSettingEnableFormatLook5");
            }
        }

        [XmlIgnore()]
        public CnaMultiFormatArrayValue ReturnSettingEnableFormatLook6
        {
            get
            {
                return m_return_setting_enable_format_look6;
            }
            set
            {
                m_return_setting_enable_format_look6.m_valid = value.m_valid;
                m_return_setting_enable_format_look6.m_fource = !m_return_setting_enable_format_look6.m_fource;
                m_return_setting_enable_format_look6.m_value = value.m_value;
                NotifyChanged("ReturnSettingEnableFormatLook6");
            }
        }

        [XmlIgnore()]
        public CnaMultiFormatArrayValue ReturnSettingEnableFormatLook7
        {
            get
            {
                return m_return_setting_enable_format_look7;
            }
            set
            {
                m_return_setting_enable_format_look7.m_valid = value.m_valid;
                m_return_setting_enable_format_look7.m_fource = !m_return_setting_enable_format_look7.m_fource;
                m_return_setting_enable_format_look7.m_value = value.m_value;
                // Slot 7 Look follows the same copy, toggle and notify sequence.
                NotifyChanged("ReturnSettingEnableFormatLook7");
            }
        }

        [XmlIgnore()]
        public CnaMultiFormatArrayValue ReturnSettingEnableFormatLook8
        {
            get
            {
                return m_return_setting_enable_format_look8;
            }
            set
            {
                m_return_setting_enable_format_look8.m_valid = value.m_valid;
                m_return_setting_enable_format_look8.m_fource = !m_return_setting_enable_format_look8.m_fource;
                m_return_setting_enable_format_look8.m_value = value.m_value;
                // Last Look slot; its notification is the only signal that the enabled-format
                // array changed, since the getter itself records nothing.
                NotifyChanged("ReturnSettingEnableFormatLook8");
            }
        }

        /// <summary>
        /// The Colorspace family completes the three enabled-format groups, with eight
        /// independently stored slots.
        /// </summary>
        [XmlIgnore()]
        public CnaMultiFormatArrayValue ReturnSettingEnableFormatColorspace1
        {
            get
            {
                return m_return_setting_enable_format_colorspace1;
            }
            set
            {
                m_return_setting_enable_format_colorspace1.m_valid = value.m_valid;
                m_return_setting_enable_format_colorspace1.m_fource = !m_return_setting_enable_format_colorspace1.m_fource;
                m_return_setting_enable_format_colorspace1.m_value = value.m_value;
                // Raised after the array and validity are both stored, so a handler comparing
                // enabled formats against the current format sees both halves of this update.
                NotifyChanged("ReturnSettingEnableFormatColorspace1");
            }
        }

        [XmlIgnore()]
        public CnaMultiFormatArrayValue ReturnSettingEnableFormatColorspace2
        {
            get
            {
                return m_return_setting_enable_format_colorspace2;
            }
            set
            {
                m_return_setting_enable_format_colorspace2.m_valid = value.m_valid;
                m_return_setting_enable_format_colorspace2.m_fource = !m_return_setting_enable_format_colorspace2.m_fource;
                m_return_setting_enable_format_colorspace2.m_value = value.m_value;
                NotifyChanged("ReturnSettingEnableFormatColorspace2");
            }
        }

        [XmlIgnore()]
        public CnaMultiFormatArrayValue ReturnSettingEnableFormatColorspace3
        {
            get
            {
                return m_return_setting_enable_format_colorspace3;
            }
            set
            {
                m_return_setting_enable_format_colorspace3.m_valid = value.m_valid;
                m_return_setting_enable_format_colorspace3.m_fource = !m_return_setting_enable_format_colorspace3.m_fource;
                m_return_setting_enable_format_colorspace3.m_value = value.m_value;
                // Slot 3 Colorspace copies m_valid even if false, leaving the array in place with
                // an invalid mark rather than clearing it.
                NotifyChanged("ReturnSettingEnableFormatColorspace3");
            }
        }

        [XmlIgnore()]
        public CnaMultiFormatArrayValue ReturnSettingEnableFormatColorspace4
        {
            get
            {
                return m_return_setting_enable_format_colorspace4;
            }
            set
            {
                m_return_setting_enable_format_colorspace4.m_valid = value.m_valid;
                m_return_setting_enable_format_colorspace4.m_fource = !m_return_setting_enable_format_colorspace4.m_fource;
                m_return_setting_enable_format_colorspace4.m_value = value.m_value;
                NotifyChanged("ReturnSettingEnableFormatColorspace4");
            }
        }

        [XmlIgnore()]
        public CnaMultiFormatArrayValue ReturnSettingEnableFormatColorspace5
        {
            get
            {
                return m_return_setting_enable_format_colorspace5;
            }
            set
            {
                m_return_setting_enable_format_colorspace5.m_valid = value.m_valid;
                m_return_setting_enable_format_colorspace5.m_fource = !m_return_setting_enable_format_colorspace5.m_fource;
                m_return_setting_enable_format_colorspace5.m_value = value.m_value;
                // Only this slot's flag is inverted; the toggle never spreads to the Oetf or Look
                // slots with the same number.
                NotifyChanged("ReturnSettingEnableFormatColorspace5");
            }
        }

        [XmlIgnore()]
        public CnaMultiFormatArrayValue ReturnSettingEnableFormatColorspace6
        {
            get
            {
                return m_return_setting_enable_format_colorspace6;
            }
            set
            {
                m_return_setting_enable_format_colorspace6.m_valid = value.m_valid;
                m_return_setting_enable_format_colorspace6.m_fource = !m_return_setting_enable_format_colorspace6.m_fource;
                m_return_setting_enable_format_colorspace6.m_value = value.m_value;
                NotifyChanged("ReturnSettingEnableFormatColorspace6");
            }
        }

        [XmlIgnore()]
        public CnaMultiFormatArrayValue ReturnSettingEnableFormatColorspace7
        {
            get
            {
                return m_return_setting_enable_format_colorspace7;
            }
            set
            {
                m_return_setting_enable_format_colorspace7.m_valid = value.m_valid;
                m_return_setting_enable_format_colorspace7.m_fource = !m_return_setting_enable_format_colorspace7.m_fource;
                m_return_setting_enable_format_colorspace7.m_value = value.m_value;
                // Slot 7 Colorspace uses the same literal-name convention, so renaming the
                // property requires editing this string too.
                NotifyChanged("ReturnSettingEnableFormatColorspace7");
            }
        }

        [XmlIgnore()]
        public CnaMultiFormatArrayValue ReturnSettingEnableFormatColorspace8
        {
            get
            {
                return m_return_setting_enable_format_colorspace8;
            }
            set
            {
                m_return_setting_enable_format_colorspace8.m_valid = value.m_valid;
                m_return_setting_enable_format_colorspace8.m_fource = !m_return_setting_enable_format_colorspace8.m_fource;
                m_return_setting_enable_format_colorspace8.m_value = value.m_value;
                // Final enabled-Colorspace slot; same sequence, one notification per assignment.
                NotifyChanged("ReturnSettingEnableFormatColorspace8");
            }
        }

        /// <summary>
        /// The current-format items hold a single CnaMultiFormatValue each, not an array. They are
        /// otherwise written exactly like the enabled-format slots.
        /// </summary>
        [XmlIgnore()]
        public CnaMultiFormatValue ReturnSettingCurrentFormatOetf1
        {
            get
            {
                return m_return_setting_cur_format_oetf1;
            }
            set
            {
                m_return_setting_cur_format_oetf1.m_valid = value.m_valid;
                m_return_setting_cur_format_oetf1.m_fource = !m_return_setting_cur_format_oetf1.m_fource;
                // The single format value replaces the stored one outright, and nothing here
                // checks that it appears in the matching enabled-format array.
                m_return_setting_cur_format_oetf1.m_value = value.m_value;
                NotifyChanged("ReturnSettingCurrentFormatOetf1");
            }
        }

        [XmlIgnore()]
        public CnaMultiFormatValue ReturnSettingCurrentFormatOetf2
        {
            get
            {
                return m_return_setting_cur_format_oetf2;
            }
            set
            {
                m_return_setting_cur_format_oetf2.m_valid = value.m_valid;
                m_return_setting_cur_format_oetf2.m_fource = !m_return_setting_cur_format_oetf2.m_fource;
                m_return_setting_cur_format_oetf2.m_value = value.m_value;
                // Slot 2 current Oetf notifies under its own name, separate from
                // ReturnSettingEnableFormatOetf2.
                NotifyChanged("ReturnSettingCurrentFormatOetf2");
            }
        }

        [XmlIgnore()]
        public CnaMultiFormatValue ReturnSettingCurrentFormatOetf3
        {
            get
            {
                return m_return_setting_cur_format_oetf3;
            }
            set
            {
                m_return_setting_cur_format_oetf3.m_valid = value.m_valid;
                m_return_setting_cur_format_oetf3.m_fource = !m_return_setting_cur_format_oetf3.m_fource;
                m_return_setting_cur_format_oetf3.m_value = value.m_value;
                NotifyChanged("ReturnSettingCurrentFormatOetf3");
            }
        }

        [XmlIgnore()]
        public CnaMultiFormatValue ReturnSettingCurrentFormatOetf4
        {
            get
            {
                return m_return_setting_cur_format_oetf4;
            }
            set
            {
                m_return_setting_cur_format_oetf4.m_valid = value.m_valid;
                m_return_setting_cur_format_oetf4.m_fource = !m_return_setting_cur_format_oetf4.m_fource;
                m_return_setting_cur_format_oetf4.m_value = value.m_value;
                // Worked trace for one slot: stored flag true, two assignments, flag back to true,
                // and two notifications raised along the way.
                NotifyChanged("ReturnSettingCurrentFormatOetf4");
            }
        }

        [XmlIgnore()]
        public CnaMultiFormatValue ReturnSettingCurrentFormatOetf5
        {
            get
            {
                return m_return_setting_cur_format_oetf5;
            }
            set
            {
                m_return_setting_cur_format_oetf5.m_valid = value.m_valid;
                m_return_setting_cur_format_oetf5.m_fource = !m_return_setting_cur_format_oetf5.m_fource;
                m_return_setting_cur_format_oetf5.m_value = value.m_value;
                NotifyChanged("ReturnSettingCurrentFormatOetf5");
            }
        }

        [XmlIgnore()]
        public CnaMultiFormatValue ReturnSettingCurrentFormatOetf6
        {
            get
            {
                return m_return_setting_cur_format_oetf6;
            }
            set
            {
                m_return_setting_cur_format_oetf6.m_valid = value.m_valid;
                m_return_setting_cur_format_oetf6.m_fource = !m_return_setting_cur_format_oetf6.m_fource;
                m_return_setting_cur_format_oetf6.m_value = value.m_value;
                // m_valid is copied first, so a handler that fires on this notification can rely
                // on the validity flag matching the new value.
                NotifyChanged("ReturnSettingCurrentFormatOetf6");
            }
        }

        [XmlIgnore()]
        public CnaMultiFormatValue ReturnSettingCurrentFormatOetf7
        {
            get
            {
                return m_return_setting_cur_format_oetf7;
            }
            set
            {
                m_return_setting_cur_format_oetf7.m_valid = value.m_valid;
                m_return_setting_cur_format_oetf7.m_fource = !m_return_setting_cur_format_oetf7.m_fource;
                m_return_setting_cur_format_oetf7.m_value = value.m_value;
                NotifyChanged("ReturnSettingCurrentFormatOetf7");
            }
        }

        [XmlIgnore()]
        public CnaMultiFormatValue ReturnSettingCurrentFormatOetf8
        {
            get
            {
                return m_return_setting_cur_format_oetf8;
            }
            set
            {
                m_return_setting_cur_format_oetf8.m_valid = value.m_valid;
                m_return_setting_cur_format_oetf8.m_fource = !m_return_setting_cur_format_oetf8.m_fource;
                m_return_setting_cur_format_oetf8.m_value = value.m_value;
                // Last current-Oetf slot; the same copy, toggle and notify sequence.
                NotifyChanged("ReturnSettingCurrentFormatOetf8");
            }
        }

        /// <summary>
        /// The current Look slots follow the current Oetf slots, each with its own backing field
        /// and its own notification name.
        /// </summary>
        [XmlIgnore()]
        public CnaMultiFormatValue ReturnSettingCurrentFormatLook1
        {
            get
            {
                return m_return_setting_cur_format_look1;
            }
            set
            {
                m_return_setting_cur_format_look1.m_valid = value.m_valid;
                m_return_setting_cur_format_look1.m_fource = !m_return_setting_cur_format_look1.m_fource;
                m_return_setting_cur_format_look1.m_value = value.m_value;
                NotifyChanged("ReturnSettingCurrentFormatLook1");
            }
        }

        [XmlIgnore()]
        public CnaMultiFormatValue ReturnSettingCurrentFormatLook2
        {
            get
            {
                return m_return_setting_cur_format_look2;
            }
            set
            {
                m_return_setting_cur_format_look2.m_valid = value.m_valid;
                m_return_setting_cur_format_look2.m_fource = !m_return_setting_cur_format_look2.m_fource;
                m_return_setting_cur_format_look2.m_value = value.m_value;
                // No validation against an allowed set of formats happens in the setter; whatever
                // value the argument holds is stored.
                NotifyChanged("ReturnSettingCurrentFormatLook2");
            }
        }

        [XmlIgnore()]
        public CnaMultiFormatValue ReturnSettingCurrentFormatLook3
        {
            get
            {
                return m_return_setting_cur_format_look3;
            }
            set
            {
                m_return_setting_cur_format_look3.m_valid = value.m_valid;
                m_return_setting_cur_format_look3.m_fource = !m_return_setting_cur_format_look3.m_fource;
                m_return_setting_cur_format_look3.m_value = value.m_value;
                NotifyChanged("ReturnSettingCurrentFormatLook3");
            }
        }

        [XmlIgnore()]
        public CnaMultiFormatValue ReturnSettingCurrentFormatLook4
        {
            get
            {
                return m_return_setting_cur_format_look4;
            }
            set
            {
                m_return_setting_cur_format_look4.m_valid = value.m_valid;
                m_return_setting_cur_format_look4.m_fource = !m_return_setting_cur_format_look4.m_fource;
                m_return_setting_cur_format_look4.m_value = value.m_value;
                // Slot 4 current Look raises exactly one notification per assignment, after all
                // three members are written.
                NotifyChanged("ReturnSettingCurrentFormatLook4");
            }
        }

        [XmlIgnore()]
        public CnaMultiFormatValue ReturnSettingCurrentFormatLook5
        {
            get
            {
                return m_return_setting_cur_format_look5;
            }
            set
            {
                m_return_setting_cur_format_look5.m_valid = value.m_valid;
                m_return_setting_cur_format_look5.m_fource = !m_return_setting_cur_format_look5.m_fource;
                m_return_setting_cur_format_look5.m_value = value.m_value;
                NotifyChanged("ReturnSettingCurrentFormatLook5");
            }
        }

        [XmlIgnore()]
        public CnaMultiFormatValue ReturnSettingCurrentFormatLook6
        {
            get
            {
                return m_return_setting_cur_format_look6;
            }
            set
            {
                m_return_setting_cur_format_look6.m_valid = value.m_valid;
                m_return_setting_cur_format_look6.m_fource = !m_return_setting_cur_format_look6.m_fource;
                m_return_setting_cur_format_look6.m_value = value.m_value;
                // Setting the same format twice still flips m_fource and notifies, as in every
                // other setter here.
                NotifyChanged("ReturnSettingCurrentFormatLook6");
            }
        }

        [XmlIgnore()]
        public CnaMultiFormatValue ReturnSettingCurrentFormatLook7
        {
            get
            {
                return m_return_setting_cur_format_look7;
            }
            set
            {
                m_return_setting_cur_format_look7.m_valid = value.m_valid;
                m_return_setting_cur_format_look7.m_fource = !m_return_setting_cur_format_look7.m_fource;
                m_return_setting_cur_format_look7.m_value = value.m_value;
                NotifyChanged("ReturnSettingCurrentFormatLook7");
            }
        }

        [XmlIgnore()]
        public CnaMultiFormatValue ReturnSettingCurrentFormatLook8
        {
            get
            {
                return m_return_setting_cur_format_look8;
            }
            set
            {
                m_return_setting_cur_format_look8.m_valid = value.m_valid;
                m_return_setting_cur_format_look8.m_fource = !m_return_setting_cur_format_look8.m_fource;
                m_return_setting_cur_format_look8.m_value = value.m_value;
                // Last current-Look slot; its notification name must stay identical to the
                // property name.
                NotifyChanged("ReturnSettingCurrentFormatLook8");
            }
        }

        /// <summary>
        /// Current Colorspace slot 1 uses the single-value type like the other current-format
        /// items, backed by m_return_setting_cur_format_colorspace1.
        /// </summary>
        [XmlIgnore()]
        public CnaMultiFormatValue ReturnSettingCurrentFormatColorspace1
        {
            get
            {
                return m_return_setting_cur_format_colorspace1;
            }
            set
            {
                m_return_setting_cur_format_colorspace1.m_valid = value.m_valid;
                m_return_setting_cur_format_colorspace1.m_fource = !m_return_setting_cur_format_colorspace1.m_fource;
                m_return_setting_cur_format_colorspace1.m_value = value.m_value;
                // Final step of the setter: the notification under
                // "ReturnSettingCurrentFormatColorspace1" comes after validity, flag and value are
                // all in place.
                NotifyChanged("ReturnSettingCurrentFormatColorspace1");
            }
        }

 		#endregion Property

    }
}
