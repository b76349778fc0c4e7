/*
 * Exposes 58 current-format entries of CnaValue as properties: 26 OETF entries numbered 9 to 34
 * and 32 look entries numbered 1 to 32, each over its own m_ccu_mf_..._cur_format field. Each
 * getter returns its field as stored. Each setter writes the incoming m_valid and m_value into
 * that field, flips the field's m_fource flag, and then calls NotifyChanged with the property's
 * own name. Every one of them carries XmlIgnore, so XmlSerializer neither writes nor reads them.
 * No property reads or writes another property's field.
 */
using System.Xml.Serialization;
using System.ComponentModel;

namespace Telririx.Common.CnaClassLibrary
{
    public partial class CnaValue : INotifyPropertyChanged
    {
        #region setters and getters for multiformat registers

        // list of setters for multiformat current formats
        #region setters and getters for oetf

        [XmlIgnore]
        public CnaMultiFormatValue CcuMfOetf9CurrentFormat
        {
            // The getter returns the stored field as is and does not check m_valid, so a caller
            // must test m_valid itself before relying on m_value.
            get { return m_ccu_mf_oetf9_cur_format; }
            set {
                // Only m_valid and m_value are taken from the incoming value. The field itself is
                // never reassigned as a whole, so its other members stay as they were, and the
                // incoming m_fource is not used.
                m_ccu_mf_oetf9_cur_format.m_valid = value.m_valid;
                // m_fource is flipped, not copied. Starting from false, a first set makes it true,
                // and a second set with the same m_valid and m_value makes it false again. Each
                // assignment therefore leaves the stored entry different from its state before the
                // assignment.
                m_ccu_mf_oetf9_cur_format.m_fource = !m_ccu_mf_oetf9_cur_format.m_fource;
                m_ccu_mf_oetf9_cur_format.m_value = value.m_value;
                // NotifyChanged is called only after all three writes. Anything it triggers that
                // reads CcuMfOetf9CurrentFormat back sees the new m_valid, the new m_value and the
                // flipped m_fource together. Calling it earlier would expose a partly written
                // entry.
                NotifyChanged("CcuMfOetf9CurrentFormat");
            }
        }
        /// <summary>
        /// XmlIgnore keeps XmlSerializer from emitting or reading this property. Its m_valid,
        /// m_value and m_fource are therefore not carried when a CnaValue is written to or read
        /// from XML.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue CcuMfOetf10CurrentFormat
        {
            get { return m_ccu_mf_oetf10_cur_format; }
            set {
                // The setter does not branch on m_valid. An incoming value marked invalid still
                // overwrites m_value, so the field ends up holding both the invalid flag and the
                // new value.
                m_ccu_mf_oetf10_cur_format.m_valid = value.m_valid;
                m_ccu_mf_oetf10_cur_format.m_fource = !m_ccu_mf_oetf10_cur_format.m_fource;
                m_ccu_mf_oetf10_cur_format.m_value = value.m_value;
                // This literal has to match the property name exactly. If CcuMfOetf10CurrentFormat
                // is renamed without updating the string, notifications will carry a name that no
                // longer matches the property.
                NotifyChanged("CcuMfOetf10CurrentFormat");
            }
        }
        /// <summary>
        /// Nothing compares the incoming value with the stored one. Assigning what the entry
        /// already holds still rewrites both fields, flips m_fource and calls NotifyChanged, so
        /// every assignment is reported as a change.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue CcuMfOetf11CurrentFormat
        {
            get { return m_ccu_mf_oetf11_cur_format; }
            set {
                m_ccu_mf_oetf11_cur_format.m_valid = value.m_valid;
                // m_fource records only whether the number of sets is odd or even. From a false
                // start, three sets leave it true and four sets leave it false, so its value says
                // nothing about how many assignments actually happened.
                m_ccu_mf_oetf11_cur_format.m_fource = !m_ccu_mf_oetf11_cur_format.m_fource;
                m_ccu_mf_oetf11_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfOetf11CurrentFormat");
            }
        }
        /// <summary>
        /// Three things must agree on the number 12 here: the property name, the backing field
        /// m_ccu_mf_oetf12_cur_format and the string passed to NotifyChanged. A new entry has to
        /// keep all three in step.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue CcuMfOetf12CurrentFormat
        {
            get { return m_ccu_mf_oetf12_cur_format; }
            set {
                m_ccu_mf_oetf12_cur_format.m_valid = value.m_valid;
                // Flipping m_fource before m_value is written does not affect the result. No line
                // between these writes reads the field, and nothing is notified until the last
                // line.
                m_ccu_mf_oetf12_cur_format.m_fource = !m_ccu_mf_oetf12_cur_format.m_fource;
                m_ccu_mf_oetf12_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfOetf12CurrentFormat");
            }
        }
        /// <summary>
        /// Like its neighbours, this property reads and writes only m_ccu_mf_oetf13_cur_format.
        /// Setting OETF 13 never alters OETF 12 or OETF 14.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue CcuMfOetf13CurrentFormat
        {
            get { return m_ccu_mf_oetf13_cur_format; }
            set {
                m_ccu_mf_oetf13_cur_format.m_valid = value.m_valid;
                m_ccu_mf_oetf13_cur_format.m_fource = !m_ccu_mf_oetf13_cur_format.m_fource;
                m_ccu_mf_oetf13_cur_format.m_value = value.m_value;
                // The name passed here is the one string that ties this setter to
                // CcuMfOetf13CurrentFormat. Passing another entry's name would announce a change
                // to that entry while this one changed.
                NotifyChanged("CcuMfOetf13CurrentFormat");
            }
        }
        /// <summary>
        /// The OETF numbering in this group runs from 9 to 34, with one property per number. OETF
        /// 14 is the sixth of the 26 entries.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue CcuMfOetf14CurrentFormat
        {
            get { return m_ccu_mf_oetf14_cur_format; }
            set {
                m_ccu_mf_oetf14_cur_format.m_valid = value.m_valid;
                m_ccu_mf_oetf14_cur_format.m_fource = !m_ccu_mf_oetf14_cur_format.m_fource;
                m_ccu_mf_oetf14_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfOetf14CurrentFormat");
            }
        }
        /// <summary>
        /// Assigning OETF 15 twice in a row with identical data runs the full setter both times.
        /// NotifyChanged is called twice, and m_fource ends where it began.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue CcuMfOetf15CurrentFormat
        {
            get { return m_ccu_mf_oetf15_cur_format; }
            set {
                m_ccu_mf_oetf15_cur_format.m_valid = value.m_valid;
                // The toggle reads the field's current m_fource, not the incoming one. With a
                // stored false and an incoming true, the result is true; with a stored true and an
                // incoming true, the result is false.
                m_ccu_mf_oetf15_cur_format.m_fource = !m_ccu_mf_oetf15_cur_format.m_fource;
                m_ccu_mf_oetf15_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfOetf15CurrentFormat");
            }
        }
        /// <summary>
        /// Reading OETF 16 right after a set returns the field that the setter just wrote. Its
        /// m_valid and m_value equal those passed in, while its m_fource is whatever the flip
        /// produced.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue CcuMfOetf16CurrentFormat
        {
            get { return m_ccu_mf_oetf16_cur_format; }
            set {
                m_ccu_mf_oetf16_cur_format.m_valid = value.m_valid;
                m_ccu_mf_oetf16_cur_format.m_fource = !m_ccu_mf_oetf16_cur_format.m_fource;
                m_ccu_mf_oetf16_cur_format.m_value = value.m_value;
                // Notification follows the last field write, as in every setter of this file.
                // Moving it above the m_value line would let a listener read the old m_value.
                NotifyChanged("CcuMfOetf16CurrentFormat");
            }
        }
        /// <summary>
        /// Because of XmlIgnore, OETF 17 is absent from XML output. An object read back from XML
        /// does not get this entry's state from the document.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue CcuMfOetf17CurrentFormat
        {
            get { return m_ccu_mf_oetf17_cur_format; }
            set {
                m_ccu_mf_oetf17_cur_format.m_valid = value.m_valid;
                m_ccu_mf_oetf17_cur_format.m_fource = !m_ccu_mf_oetf17_cur_format.m_fource;
                m_ccu_mf_oetf17_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfOetf17CurrentFormat");
            }
        }

        /// <summary>
        /// OETF 18 starts the second run of entries in this group. Its code is identical to OETF 9
        /// apart from the number.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue CcuMfOetf18CurrentFormat
        {
            get { return m_ccu_mf_oetf18_cur_format; }
            set {
                m_ccu_mf_oetf18_cur_format.m_valid = value.m_valid;
                m_ccu_mf_oetf18_cur_format.m_fource = !m_ccu_mf_oetf18_cur_format.m_fource;
                // Each write goes into a member of the existing field, so the object assigned to
                // the property is never kept. Later changes to that object do not reach this
                // entry.
                m_ccu_mf_oetf18_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfOetf18CurrentFormat");
            }
        }
        /// <summary>
        /// For OETF 19, a first assignment of an invalid value followed by a valid one leaves
        /// m_valid true and m_fource back at its starting value, because the flag was flipped
        /// twice.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue CcuMfOetf19CurrentFormat
        {
            get { return m_ccu_mf_oetf19_cur_format; }
            set {
                m_ccu_mf_oetf19_cur_format.m_valid = value.m_valid;
                m_ccu_mf_oetf19_cur_format.m_fource = !m_ccu_mf_oetf19_cur_format.m_fource;
                m_ccu_mf_oetf19_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfOetf19CurrentFormat");
            }
        }
        /// <summary>
        /// Every setter notifies unconditionally. OETF 20 therefore produces one NotifyChanged call
        /// per assignment, whatever the incoming data.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue CcuMfOetf20CurrentFormat
        {
            get { return m_ccu_mf_oetf20_cur_format; }
            set {
                m_ccu_mf_oetf20_cur_format.m_valid = value.m_valid;
                m_ccu_mf_oetf20_cur_format.m_fource = !m_ccu_mf_oetf20_cur_format.m_fource;
                m_ccu_mf_oetf20_cur_format.m_value = value.m_value;
                // The literal "CcuMfOetf20CurrentFormat" matches this property's name, and that
                // name reaches NotifyChanged for each set of OETF 20.
                NotifyChanged("CcuMfOetf20CurrentFormat");
            }
        }
        /// <summary>
        /// OETF 21 follows the same read-as-stored and write-two-fields rule. Members of
        /// CnaMultiFormatValue other than m_valid, m_value and m_fource are never touched by this
        /// setter.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue CcuMfOetf21CurrentFormat
        {
            get { return m_ccu_mf_oetf21_cur_format; }
            set {
                m_ccu_mf_oetf21_cur_format.m_valid = value.m_valid;
                m_ccu_mf_oetf21_cur_format.m_fource = !m_ccu_mf_oetf21_cur_format.m_fource;
                m_ccu_mf_oetf21_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfOetf21CurrentFormat");
            }
        }
        /// <summary>
        /// Callers that need to know whether OETF 22 has been set since they last looked can
        /// compare m_fource before and after. The flag differs after exactly one set and matches
        /// again after two.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue CcuMfOetf22CurrentFormat
        {
            get { return m_ccu_mf_oetf22_cur_format; }
            set {
                m_ccu_mf_oetf22_cur_format.m_valid = value.m_valid;
                m_ccu_mf_oetf22_cur_format.m_fource = !m_ccu_mf_oetf22_cur_format.m_fource;
                // The incoming m_value is copied after the flag flip, so m_value is the last field
                // written before notification.
                m_ccu_mf_oetf22_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfOetf22CurrentFormat");
            }
        }
        /// <summary>
        /// OETF 23 and OETF 24 are the last two entries before the final run of this group, which
        /// ends at 34.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue CcuMfOetf23CurrentFormat
        {
            get { return m_ccu_mf_oetf23_cur_format; }
            set {
                m_ccu_mf_oetf23_cur_format.m_valid = value.m_valid;
                m_ccu_mf_oetf23_cur_format.m_fource = !m_ccu_mf_oetf23_cur_format.m_fource;
                m_ccu_mf_oetf23_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfOetf23CurrentFormat");
            }
        }
        /// <summary>
        /// Only the field named for 24 is used here. The property name and the notification string
        /// both carry the same number.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue CcuMfOetf24CurrentFormat
        {
            get { return m_ccu_mf_oetf24_cur_format; }
            set {
                m_ccu_mf_oetf24_cur_format.m_valid = value.m_valid;
                m_ccu_mf_oetf24_cur_format.m_fource = !m_ccu_mf_oetf24_cur_format.m_fource;
                m_ccu_mf_oetf24_cur_format.m_value = value.m_value;
                // NotifyChanged receives the exact property name "CcuMfOetf24CurrentFormat".
                NotifyChanged("CcuMfOetf24CurrentFormat");
            }
        }

        /// <summary>
        /// OETF 25 opens the last run of OETF entries. From here to OETF 34, the code differs only
        /// in the number used in the name, the field and the string.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue CcuMfOetf25CurrentFormat
        {
            get { return m_ccu_mf_oetf25_cur_format; }
            set {
                m_ccu_mf_oetf25_cur_format.m_valid = value.m_valid;
                m_ccu_mf_oetf25_cur_format.m_fource = !m_ccu_mf_oetf25_cur_format.m_fource;
                m_ccu_mf_oetf25_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfOetf25CurrentFormat");
            }
        }
        /// <summary>
        /// An assignment to OETF 26 with m_valid false still writes m_value and still notifies,
        /// because no branch in the setter depends on the incoming flags.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue CcuMfOetf26CurrentFormat
        {
            get { return m_ccu_mf_oetf26_cur_format; }
            set {
                m_ccu_mf_oetf26_cur_format.m_valid = value.m_valid;
                m_ccu_mf_oetf26_cur_format.m_fource = !m_ccu_mf_oetf26_cur_format.m_fource;
                // After this write, the field's m_valid and m_value equal the incoming ones, and
                // only m_fource differs from what the caller passed.
                m_ccu_mf_oetf26_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfOetf26CurrentFormat");
            }
        }
        /// <summary>
        /// The getter for OETF 27 applies no conversion or default. What it returns is the field
        /// exactly as the last setter call or the field's initialisation left it.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue CcuMfOetf27CurrentFormat
        {
            get { return m_ccu_mf_oetf27_cur_format; }
            set {
                m_ccu_mf_oetf27_cur_format.m_valid = value.m_valid;
                m_ccu_mf_oetf27_cur_format.m_fource = !m_ccu_mf_oetf27_cur_format.m_fource;
                m_ccu_mf_oetf27_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfOetf27CurrentFormat");
            }
        }
        /// <summary>
        /// OETF 28 is the twentieth of the 26 OETF entries counted from 9, since 28 minus 9 plus 1
        /// equals 20.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue CcuMfOetf28CurrentFormat
        {
            get { return m_ccu_mf_oetf28_cur_format; }
            set {
                m_ccu_mf_oetf28_cur_format.m_valid = value.m_valid;
                m_ccu_mf_oetf28_cur_format.m_fource = !m_ccu_mf_oetf28_cur_format.m_fource;
                m_ccu_mf_oetf28_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfOetf28CurrentFormat");
            }
        }
        /// <summary>
        /// Repeated writes to OETF 29 each flip m_fource. Five writes from a false start leave it
        /// true, because five is odd.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue CcuMfOetf29CurrentFormat
        {
            get { return m_ccu_mf_oetf29_cur_format; }
            set {
                m_ccu_mf_oetf29_cur_format.m_valid = value.m_valid;
                m_ccu_mf_oetf29_cur_format.m_fource = !m_ccu_mf_oetf29_cur_format.m_fource;
                // m_value is copied unchanged, and the setter applies no range check to it.
                m_ccu_mf_oetf29_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfOetf29CurrentFormat");
            }
        }
        /// <summary>
        /// OETF 30 is excluded from XML serialisation by its attribute, the same as every other
        /// property in this file.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue CcuMfOetf30CurrentFormat
        {
            get { return m_ccu_mf_oetf30_cur_format; }
            set {
                m_ccu_mf_oetf30_cur_format.m_valid = value.m_valid;
                m_ccu_mf_oetf30_cur_format.m_fource = !m_ccu_mf_oetf30_cur_format.m_fource;
                m_ccu_mf_oetf30_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfOetf30CurrentFormat");
            }
        }
        /// <summary>
        /// OETF 31 keeps the usual order of writes: m_valid, then the m_fource flip, then m_value,
        /// then notification.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue CcuMfOetf31CurrentFormat
        {
            get { return m_ccu_mf_oetf31_cur_format; }
            set {
                m_ccu_mf_oetf31_cur_format.m_valid = value.m_valid;
                m_ccu_mf_oetf31_cur_format.m_fource = !m_ccu_mf_oetf31_cur_format.m_fource;
                m_ccu_mf_oetf31_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfOetf31CurrentFormat");
            }
        }
        /// <summary>
        /// For OETF 32, the property, its field m_ccu_mf_oetf32_cur_format and its notification
        /// string must stay matched when any of them is renamed.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue CcuMfOetf32CurrentFormat
        {
            get { return m_ccu_mf_oetf32_cur_format; }
            set {
                m_ccu_mf_oetf32_cur_format.m_valid = value.m_valid;
                m_ccu_mf_oetf32_cur_format.m_fource = !m_ccu_mf_oetf32_cur_format.m_fource;
                m_ccu_mf_oetf32_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfOetf32CurrentFormat");
            }
        }
        /// <summary>
        /// Setting OETF 33 affects only its own field. Other entries and their m_fource flags are
        /// untouched.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue CcuMfOetf33CurrentFormat
        {
            get { return m_ccu_mf_oetf33_cur_format; }
            set {
                m_ccu_mf_oetf33_cur_format.m_valid = value.m_valid;
                m_ccu_mf_oetf33_cur_format.m_fource = !m_ccu_mf_oetf33_cur_format.m_fource;
                m_ccu_mf_oetf33_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfOetf33CurrentFormat");
            }
        }
        /// <summary>
        /// OETF 34 is the last OETF entry. The OETF numbering in this group therefore covers 9 to
        /// 34 inclusive, 26 properties in all.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue CcuMfOetf34CurrentFormat
        {
            get { return m_ccu_mf_oetf34_cur_format; }
            set {
                m_ccu_mf_oetf34_cur_format.m_valid = value.m_valid;
                m_ccu_mf_oetf34_cur_format.m_fource = !m_ccu_mf_oetf34_cur_format.m_fource;
                m_ccu_mf_oetf34_cur_format.m_value = value.m_value;
                // The notification for the final OETF entry again carries the exact property name.
                NotifyChanged("CcuMfOetf34CurrentFormat");
            }
        }

        #endregion setter and getters for oetf

        #region setter and getters for look1-32

        /// <summary>
        /// The look group numbers its entries from 1 to 32 and uses fields named
        /// m_ccu_mf_lookN_cur_format. Each setter makes the same three writes as the OETF setters
        /// before notifying.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue CcuMfLook1CurrentFormat
        {
            get { return m_ccu_mf_look1_cur_format; }
            set {
                m_ccu_mf_look1_cur_format.m_valid = value.m_valid;
                // Look 1 flips m_fource on every set. Its value alone cannot tell whether one set
                // or three have happened since it was false.
                m_ccu_mf_look1_cur_format.m_fource = !m_ccu_mf_look1_cur_format.m_fource;
                m_ccu_mf_look1_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfLook1CurrentFormat");
            }
        }
        /// <summary>
        /// Look 2 touches only m_ccu_mf_look2_cur_format. It shares no field with the OETF entries,
        /// even those with a similar number.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue CcuMfLook2CurrentFormat
        {
            get { return m_ccu_mf_look2_cur_format; }
            set {
                m_ccu_mf_look2_cur_format.m_valid = value.m_valid;
                m_ccu_mf_look2_cur_format.m_fource = !m_ccu_mf_look2_cur_format.m_fource;
                m_ccu_mf_look2_cur_format.m_value = value.m_value;
                // The string must read "CcuMfLook2CurrentFormat" to match this property.
                NotifyChanged("CcuMfLook2CurrentFormat");
            }
        }
        [XmlIgnore]
        public CnaMultiFormatValue CcuMfLook3CurrentFormat
        {
            get { return m_ccu_mf_look3_cur_format; }
            set {
                m_ccu_mf_look3_cur_format.m_valid = value.m_valid;
                m_ccu_mf_look3_cur_format.m_fource = !m_ccu_mf_look3_cur_format.m_fource;
                m_ccu_mf_look3_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfLook3CurrentFormat");
            }
        }
        /// <summary>
        /// An assignment of Look 4 with data identical to what is stored still notifies and flips
        /// m_fource, since no comparison guards the writes.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue CcuMfLook4CurrentFormat
        {
            get { return m_ccu_mf_look4_cur_format; }
            set {
                m_ccu_mf_look4_cur_format.m_valid = value.m_valid;
                m_ccu_mf_look4_cur_format.m_fource = !m_ccu_mf_look4_cur_format.m_fource;
                m_ccu_mf_look4_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfLook4CurrentFormat");
            }
        }
        /// <summary>
        /// Look 5 ends the first run of look entries. The group continues without gaps up to 32.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue CcuMfLook5CurrentFormat
        {
            get { return m_ccu_mf_look5_cur_format; }
            set {
                m_ccu_mf_look5_cur_format.m_valid = value.m_valid;
                m_ccu_mf_look5_cur_format.m_fource = !m_ccu_mf_look5_cur_format.m_fource;
                m_ccu_mf_look5_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfLook5CurrentFormat");
            }
        }

        [XmlIgnore]
        public CnaMultiFormatValue CcuMfLook6CurrentFormat
        {
            get { return m_ccu_mf_look6_cur_format; }
            set {
                m_ccu_mf_look6_cur_format.m_valid = value.m_valid;
                m_ccu_mf_look6_cur_format.m_fource = !m_ccu_mf_look6_cur_format.m_fource;
                // Look 6 copies m_value after flipping the flag, and notifies only after all
                // writes are done.
                m_ccu_mf_look6_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfLook6CurrentFormat");
            }
        }
        [XmlIgnore]
        public CnaMultiFormatValue CcuMfLook7CurrentFormat
        {
            get { return m_ccu_mf_look7_cur_format; }
            set {
                m_ccu_mf_look7_cur_format.m_valid = value.m_valid;
                m_ccu_mf_look7_cur_format.m_fource = !m_ccu_mf_look7_cur_format.m_fource;
                m_ccu_mf_look7_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfLook7CurrentFormat");
            }
        }
        /// <summary>
        /// The getter for Look 8 returns the stored field and makes no check on m_valid.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue CcuMfLook8CurrentFormat
        {
            get { return m_ccu_mf_look8_cur_format; }
            set {
                m_ccu_mf_look8_cur_format.m_valid = value.m_valid;
                m_ccu_mf_look8_cur_format.m_fource = !m_ccu_mf_look8_cur_format.m_fource;
                m_ccu_mf_look8_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfLook8CurrentFormat");
            }
        }
        [XmlIgnore]
        public CnaMultiFormatValue CcuMfLook9CurrentFormat
        {
            get { return m_ccu_mf_look9_cur_format; }
            set {
                m_ccu_mf_look9_cur_format.m_valid = value.m_valid;
                m_ccu_mf_look9_cur_format.m_fource = !m_ccu_mf_look9_cur_format.m_fource;
                m_ccu_mf_look9_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfLook9CurrentFormat");
            }
        }
        /// <summary>
        /// Look 10 follows the same numbering rule: the number 10 appears in the property name, the
        /// field and the notification string.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue CcuMfLook10CurrentFormat
        {
            get { return m_ccu_mf_look10_cur_format; }
            set {
                m_ccu_mf_look10_cur_format.m_valid = value.m_valid;
                m_ccu_mf_look10_cur_format.m_fource = !m_ccu_mf_look10_cur_format.m_fource;
                m_ccu_mf_look10_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfLook10CurrentFormat");
            }
        }
        [XmlIgnore]
        public CnaMultiFormatValue CcuMfLook11CurrentFormat
        {
            get { return m_ccu_mf_look11_cur_format; }
            set {
                m_ccu_mf_look11_cur_format.m_valid = value.m_valid;
                m_ccu_mf_look11_cur_format.m_fource = !m_ccu_mf_look11_cur_format.m_fource;
                m_ccu_mf_look11_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfLook11CurrentFormat");
            }
        }

        /// <summary>
        /// Look 12 begins the third run of look entries. Its code is the same pattern with 12
        /// throughout.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue CcuMfLook12CurrentFormat
        {
            get { return m_ccu_mf_look12_cur_format; }
            set {
                m_ccu_mf_look12_cur_format.m_valid = value.m_valid;
                m_ccu_mf_look12_cur_format.m_fource = !m_ccu_mf_look12_cur_format.m_fource;
                m_ccu_mf_look12_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfLook12CurrentFormat");
            }
        }
        [XmlIgnore]
        public CnaMultiFormatValue CcuMfLook13CurrentFormat
        {
            get { return m_ccu_mf_look13_cur_format; }
            set {
                m_ccu_mf_look13_cur_format.m_valid = value.m_valid;
                m_ccu_mf_look13_cur_format.m_fource = !m_ccu_mf_look13_cur_format.m_fource;
                m_ccu_mf_look13_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfLook13CurrentFormat");
            }
        }
        [XmlIgnore]
        public CnaMultiFormatValue CcuMfLook14CurrentFormat
        {
            get { return m_ccu_mf_look14_cur_format; }
            set {
                m_ccu_mf_look14_cur_format.m_valid = value.m_valid;
                m_ccu_mf_look14_cur_format.m_fource = !m_ccu_mf_look14_cur_format.m_fource;
                // For Look 14, the incoming m_fource is discarded. If a caller passes true and the
                // stored flag is true, the stored flag becomes false.
                m_ccu_mf_look14_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfLook14CurrentFormat");
            }
        }
        [XmlIgnore]
        public CnaMultiFormatValue CcuMfLook15CurrentFormat
        {
            get { return m_ccu_mf_look15_cur_format; }
            set {
                m_ccu_mf_look15_cur_format.m_valid = value.m_valid;
                m_ccu_mf_look15_cur_format.m_fource = !m_ccu_mf_look15_cur_format.m_fource;
                m_ccu_mf_look15_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfLook15CurrentFormat");
            }
        }
        /// <summary>
        /// Look 16 marks the halfway point of the look group, 16 of its 32 entries.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue CcuMfLook16CurrentFormat
        {
            get { return m_ccu_mf_look16_cur_format; }
            set {
                m_ccu_mf_look16_cur_format.m_valid = value.m_valid;
                m_ccu_mf_look16_cur_format.m_fource = !m_ccu_mf_look16_cur_format.m_fource;
                m_ccu_mf_look16_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfLook16CurrentFormat");
            }
        }
        [XmlIgnore]
        public CnaMultiFormatValue CcuMfLook17CurrentFormat
        {
            get { return m_ccu_mf_look17_cur_format; }
            set {
                m_ccu_mf_look17_cur_format.m_valid = value.m_valid;
                m_ccu_mf_look17_cur_format.m_fource = !m_ccu_mf_look17_cur_format.m_fource;
                m_ccu_mf_look17_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfLook17CurrentFormat");
            }
        }

        /// <summary>
        /// Look 18 starts the fourth run of look entries. The setter writes m_valid even when it
        /// matches what is already stored.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue CcuMfLook18CurrentFormat
        {
            get { return m_ccu_mf_look18_cur_format; }
            set {
                m_ccu_mf_look18_cur_format.m_valid = value.m_valid;
                m_ccu_mf_look18_cur_format.m_fource = !m_ccu_mf_look18_cur_format.m_fource;
                m_ccu_mf_look18_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfLook18CurrentFormat");
            }
        }
        [XmlIgnore]
        public CnaMultiFormatValue CcuMfLook19CurrentFormat
        {
            get { return m_ccu_mf_look19_cur_format; }
            set {
                m_ccu_mf_look19_cur_format.m_valid = value.m_valid;
                m_ccu_mf_look19_cur_format.m_fource = !m_ccu_mf_look19_cur_format.m_fource;
                // As everywhere in this file, the notification follows the m_value write.
                m_ccu_mf_look19_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfLook19CurrentFormat");
            }
        }
        [XmlIgnore]
        public CnaMultiFormatValue CcuMfLook20CurrentFormat
        {
            get { return m_ccu_mf_look20_cur_format; }
            set {
                m_ccu_mf_look20_cur_format.m_valid = value.m_valid;
                m_ccu_mf_look20_cur_format.m_fource = !m_ccu_mf_look20_cur_format.m_fource;
                m_ccu_mf_look20_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfLook20CurrentFormat");
            }
        }
        /// <summary>
        /// Look 21 carries XmlIgnore, so it is left out of any XML produced from a CnaValue.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue CcuMfLook21CurrentFormat
        {
            get { return m_ccu_mf_look21_cur_format; }
            set {
                m_ccu_mf_look21_cur_format.m_valid = value.m_valid;
                m_ccu_mf_look21_cur_format.m_fource = !m_ccu_mf_look21_cur_format.m_fource;
                m_ccu_mf_look21_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfLook21CurrentFormat");
            }
        }
        [XmlIgnore]
        public CnaMultiFormatValue CcuMfLook22CurrentFormat
        {
            get { return m_ccu_mf_look22_cur_format; }
            set {
                m_ccu_mf_look22_cur_format.m_valid = value.m_valid;
                m_ccu_mf_look22_cur_format.m_fource = !m_ccu_mf_look22_cur_format.m_fource;
                // Nothing else is changed when Look 22 is assigned: the writes end with m_value
                // and the call to NotifyChanged.
                m_ccu_mf_look22_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfLook22CurrentFormat");
            }
        }
        [XmlIgnore]
        public CnaMultiFormatValue CcuMfLook23CurrentFormat
        {
            get { return m_ccu_mf_look23_cur_format; }
            set {
                m_ccu_mf_look23_cur_format.m_valid = value.m_valid;
                m_ccu_mf_look23_cur_format.m_fource = !m_ccu_mf_look23_cur_format.m_fource;
                m_ccu_mf_look23_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfLook23CurrentFormat");
            }
        }
        /// <summary>
        /// Look 24 is the last entry before the final run, which covers looks 25 to 32.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue CcuMfLook24CurrentFormat
        {
            get { return m_ccu_mf_look24_cur_format; }
            set {
                m_ccu_mf_look24_cur_format.m_valid = value.m_valid;
                m_ccu_mf_look24_cur_format.m_fource = !m_ccu_mf_look24_cur_format.m_fource;
                m_ccu_mf_look24_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfLook24CurrentFormat");
            }
        }

        /// <summary>
        /// Look 25 opens the last run of look entries. Each of the eight entries that remain uses
        /// its own number consistently in the name, the field and the string.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue CcuMfLook25CurrentFormat
        {
            get { return m_ccu_mf_look25_cur_format; }
            set {
                m_ccu_mf_look25_cur_format.m_valid = value.m_valid;
                m_ccu_mf_look25_cur_format.m_fource = !m_ccu_mf_look25_cur_format.m_fource;
                m_ccu_mf_look25_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfLook25CurrentFormat");
            }
        }
        [XmlIgnore]
        public CnaMultiFormatValue CcuMfLook26CurrentFormat
        {
            get { return m_ccu_mf_look26_cur_format; }
            set {
                m_ccu_mf_look26_cur_format.m_valid = value.m_valid;
                m_ccu_mf_look26_cur_format.m_fource = !m_ccu_mf_look26_cur_format.m_fource;
                // After this line, Look 26 holds the incoming m_valid and m_value together with
                // its own flipped m_fource.
                m_ccu_mf_look26_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfLook26CurrentFormat");
            }
        }
        [XmlIgnore]
        public CnaMultiFormatValue CcuMfLook27CurrentFormat
        {
            get { return m_ccu_mf_look27_cur_format; }
            set {
                m_ccu_mf_look27_cur_format.m_valid = value.m_valid;
                m_ccu_mf_look27_cur_format.m_fource = !m_ccu_mf_look27_cur_format.m_fource;
                m_ccu_mf_look27_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfLook27CurrentFormat");
            }
        }
        /// <summary>
        /// Two sets of Look 28 within one sequence leave m_fource where it started, yet each set
        /// still calls NotifyChanged once.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue CcuMfLook28CurrentFormat
        {
            get { return m_ccu_mf_look28_cur_format; }
            set {
                m_ccu_mf_look28_cur_format.m_valid = value.m_valid;
                m_ccu_mf_look28_cur_format.m_fource = !m_ccu_mf_look28_cur_format.m_fource;
                m_ccu_mf_look28_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfLook28CurrentFormat");
            }
        }
        [XmlIgnore]
        public CnaMultiFormatValue CcuMfLook29CurrentFormat
        {
            get { return m_ccu_mf_look29_cur_format; }
            set {
                m_ccu_mf_look29_cur_format.m_valid = value.m_valid;
                m_ccu_mf_look29_cur_format.m_fource = !m_ccu_mf_look29_cur_format.m_fource;
                m_ccu_mf_look29_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfLook29CurrentFormat");
            }
        }
        /// <summary>
        /// Look 30 applies no validation to the incoming data. Whatever m_valid and m_value arrive
        /// are stored as given.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue CcuMfLook30CurrentFormat
        {
            get { return m_ccu_mf_look30_cur_format; }
            set {
                m_ccu_mf_look30_cur_format.m_valid = value.m_valid;
                m_ccu_mf_look30_cur_format.m_fource = !m_ccu_mf_look30_cur_format.m_fource;
                m_ccu_mf_look30_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfLook30CurrentFormat");
            }
        }
        /// <summary>
        /// Look 31 reads and writes only m_ccu_mf_look31_cur_format.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue CcuMfLook31CurrentFormat
        {
            get { return m_ccu_mf_look31_cur_format; }
            set {
                m_ccu_mf_look31_cur_format.m_valid = value.m_valid;
                m_ccu_mf_look31_cur_format.m_fource = !m_ccu_mf_look31_cur_format.m_fource;
                m_ccu_mf_look31_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfLook31CurrentFormat");
            }
        }
        /// <summary>
        /// Look 32 is the last look entry, bringing the look group to 32 properties and the file to
        /// 58.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatValue CcuMfLook32CurrentFormat
        {
            get { return m_ccu_mf_look32_cur_format; }
            set {
                m_ccu_mf_look32_cur_format.m_valid = value.m_valid;
                m_ccu_mf_look32_cur_format.m_fource = !m_ccu_mf_look32_cur_format.m_fource;
                m_ccu_mf_look32_cur_format.m_value = value.m_value;
                // The final notification names "CcuMfLook32CurrentFormat", matching this property,
                // as each string in the file matches its own property.
                NotifyChanged("CcuMfLook32CurrentFormat");
            }
        }

        #endregion setter and getters for look1-32

        #endregion setters and getters for multiformat registers

    }
}
