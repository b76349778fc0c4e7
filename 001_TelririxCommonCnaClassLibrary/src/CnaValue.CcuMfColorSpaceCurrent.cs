/*
 * Holds fifty-five per-format items: two look items, thirty-four color space items and nineteen
 * signal source items, each a property over its own backing field. Every setter runs the same
 * steps. It copies validity and value from the incoming item into the stored item, flips the
 * stored m_fource instead of copying it, and only then calls NotifyChanged with the property's own
 * name. The properties share no state and need no call order, and XmlSerializer neither writes nor
 * reads any of them.
 */
using System.ComponentModel;

namespace Telririx.Common.CnaClassLibrary
{
    public partial class CnaValue : INotifyPropertyChanged
    {
        /// <summary>
        /// XmlSerializer skips this property when writing and when reading, so loading a settings
        /// file never calls the setter below and never flips the flag.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public CnaMultiFormatValue CcuMfLook33CurrentFormat { 
            get { return m_ccu_mf_look33_cur_format; }
            // Nothing is compared with the stored item, so assigning an item equal to the current
            // one still flips the flag and still raises a notification.
            set 
            {
                // Members are copied into the stored item one by one instead of replacing it, so
                // any member other than these three keeps its previous content.
                m_ccu_mf_look33_cur_format.m_valid = value.m_valid;
                // The flag is derived from its own previous state, and value.m_fource is never
                // read. Starting from false, one set gives true and a second set gives false
                // again.
                m_ccu_mf_look33_cur_format.m_fource = !m_ccu_mf_look33_cur_format.m_fource;
                m_ccu_mf_look33_cur_format.m_value = value.m_value;
                // The notification is raised last, after all three members hold their new content,
                // so a handler that reads the property back sees a consistent item.
                NotifyChanged("CcuMfLook33CurrentFormat");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public CnaMultiFormatValue CcuMfLook34CurrentFormat
        {
            // Returns the same backing field that the setter writes into; reading changes nothing
            // and raises no notification.
            get { return m_ccu_mf_look34_cur_format; }
            set
            {
                // A null value fails on this first read, before any member is written and before
                // the flag flips, so the stored item is left untouched.
                m_ccu_mf_look34_cur_format.m_valid = value.m_valid;
                m_ccu_mf_look34_cur_format.m_fource = !m_ccu_mf_look34_cur_format.m_fource;
                m_ccu_mf_look34_cur_format.m_value = value.m_value;
                // The literal must match the property name exactly, because PropertyChanged
                // subscribers match on that string; a renamed property with an old literal would
                // announce a name nobody listens for.
                NotifyChanged("CcuMfLook34CurrentFormat");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public CnaMultiFormatValue CcuMfColorSpace1CurrentFormat
        {
            get { return m_ccu_mf_color_space1_cur_format; }
            set
            {
                // Validity is taken as given and is not checked, so an item marked invalid is
                // stored and announced like a valid one.
                m_ccu_mf_color_space1_cur_format.m_valid = value.m_valid;
                // Writing the flag between validity and value is harmless, since none of the three
                // writes reads another; what matters is that all finish before the notification.
                m_ccu_mf_color_space1_cur_format.m_fource = !m_ccu_mf_color_space1_cur_format.m_fource;
                m_ccu_mf_color_space1_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfColorSpace1CurrentFormat");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public CnaMultiFormatValue CcuMfColorSpace2CurrentFormat
        {
            get { return m_ccu_mf_color_space2_cur_format; }
            set
            {
                m_ccu_mf_color_space2_cur_format.m_valid = value.m_valid;
                // Setting this property twice with the same item leaves m_valid and m_value
                // unchanged, but it takes the flag from false to true and back and raises two
                // notifications.
                m_ccu_mf_color_space2_cur_format.m_fource = !m_ccu_mf_color_space2_cur_format.m_fource;
                m_ccu_mf_color_space2_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfColorSpace2CurrentFormat");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public CnaMultiFormatValue CcuMfColorSpace3CurrentFormat
        {
            get { return m_ccu_mf_color_space3_cur_format; }
            set
            {
                m_ccu_mf_color_space3_cur_format.m_valid = value.m_valid;
                m_ccu_mf_color_space3_cur_format.m_fource = !m_ccu_mf_color_space3_cur_format.m_fource;
                m_ccu_mf_color_space3_cur_format.m_value = value.m_value;
                // Only this property's own name is announced, so a subscriber watching a different
                // color space item is not told about this change.
                NotifyChanged("CcuMfColorSpace3CurrentFormat");
            }
        }

        /// <summary>
        /// Because XmlSerializer ignores this property, deserializing a file leaves its backing
        /// field with whatever content the object had after construction.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public CnaMultiFormatValue CcuMfColorSpace4CurrentFormat
        {
            get { return m_ccu_mf_color_space4_cur_format; }
            set
            {
                m_ccu_mf_color_space4_cur_format.m_valid = value.m_valid;
                m_ccu_mf_color_space4_cur_format.m_fource = !m_ccu_mf_color_space4_cur_format.m_fource;
                m_ccu_mf_color_space4_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfColorSpace4CurrentFormat");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public CnaMultiFormatValue CcuMfColorSpace5CurrentFormat
        {
            get { return m_ccu_mf_color_space5_cur_format; }
            set
            {
                m_ccu_mf_color_space5_cur_format.m_valid = value.m_valid;
                m_ccu_mf_color_space5_cur_format.m_fource = !m_ccu_mf_color_space5_cur_format.m_fource;
                m_ccu_mf_color_space5_cur_format.m_value = value.m_value;
                // If a handler of this notification assigns this property again, that assignment
                // flips the flag once more and raises another notification, and the cycle repeats
                // each time it does so.
                NotifyChanged("CcuMfColorSpace5CurrentFormat");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public CnaMultiFormatValue CcuMfColorSpace6CurrentFormat
        {
            get { return m_ccu_mf_color_space6_cur_format; }
            set
            {
                m_ccu_mf_color_space6_cur_format.m_valid = value.m_valid;
                // Three sets from a false start leave the flag true: false to true, true to false,
                // then false to true.
                m_ccu_mf_color_space6_cur_format.m_fource = !m_ccu_mf_color_space6_cur_format.m_fource;
                m_ccu_mf_color_space6_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfColorSpace6CurrentFormat");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public CnaMultiFormatValue CcuMfColorSpace7CurrentFormat
        {
            get { return m_ccu_mf_color_space7_cur_format; }
            set
            {
                m_ccu_mf_color_space7_cur_format.m_valid = value.m_valid;
                m_ccu_mf_color_space7_cur_format.m_fource = !m_ccu_mf_color_space7_cur_format.m_fource;
                // m_value is copied whatever m_valid says, so an item whose validity is false
                // still replaces the stored value.
                m_ccu_mf_color_space7_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfColorSpace7CurrentFormat");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public CnaMultiFormatValue CcuMfColorSpace8CurrentFormat
        {
            // Reading has no side effects, so a listener can read the property as often as it
            // needs after each notification.
            get { return m_ccu_mf_color_space8_cur_format; }
            set
            {
                m_ccu_mf_color_space8_cur_format.m_valid = value.m_valid;
                m_ccu_mf_color_space8_cur_format.m_fource = !m_ccu_mf_color_space8_cur_format.m_fource;
                m_ccu_mf_color_space8_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfColorSpace8CurrentFormat");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public CnaMultiFormatValue CcuMfColorSpace9CurrentFormat
        {
            get { return m_ccu_mf_color_space9_cur_format; }
            set
            {
                m_ccu_mf_color_space9_cur_format.m_valid = value.m_valid;
                m_ccu_mf_color_space9_cur_format.m_fource = !m_ccu_mf_color_space9_cur_format.m_fource;
                m_ccu_mf_color_space9_cur_format.m_value = value.m_value;
                // The names in this family run from one to thirty-four, and each must equal the
                // name of the property it sits in; a number different from the field number would
                // announce another property than the one that changed.
                NotifyChanged("CcuMfColorSpace9CurrentFormat");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public CnaMultiFormatValue CcuMfColorSpace10CurrentFormat
        {
            get { return m_ccu_mf_color_space10_cur_format; }
            set
            {
                // A null value stops the setter at this read, so neither the flag nor the stored
                // value changes and no notification goes out.
                m_ccu_mf_color_space10_cur_format.m_valid = value.m_valid;
                m_ccu_mf_color_space10_cur_format.m_fource = !m_ccu_mf_color_space10_cur_format.m_fource;
                m_ccu_mf_color_space10_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfColorSpace10CurrentFormat");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public CnaMultiFormatValue CcuMfColorSpace11CurrentFormat
        {
            get { return m_ccu_mf_color_space11_cur_format; }
            set
            {
                m_ccu_mf_color_space11_cur_format.m_valid = value.m_valid;
                // The incoming item's own flag plays no part, so two items that differ only in
                // m_fource give the same result here.
                m_ccu_mf_color_space11_cur_format.m_fource = !m_ccu_mf_color_space11_cur_format.m_fource;
                m_ccu_mf_color_space11_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfColorSpace11CurrentFormat");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public CnaMultiFormatValue CcuMfColorSpace12CurrentFormat
        {
            get { return m_ccu_mf_color_space12_cur_format; }
            set
            {
                m_ccu_mf_color_space12_cur_format.m_valid = value.m_valid;
                m_ccu_mf_color_space12_cur_format.m_fource = !m_ccu_mf_color_space12_cur_format.m_fource;
                m_ccu_mf_color_space12_cur_format.m_value = value.m_value;
                // The setter returns nothing and checks no outcome; apart from the flipped flag,
                // this notification is the only sign of the change to other code.
                NotifyChanged("CcuMfColorSpace12CurrentFormat");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public CnaMultiFormatValue CcuMfColorSpace13CurrentFormat
        {
            get { return m_ccu_mf_color_space13_cur_format; }
            // Setting is unconditional: no guard on validity, value range or equality runs before
            // the writes start.
            set
            {
                m_ccu_mf_color_space13_cur_format.m_valid = value.m_valid;
                m_ccu_mf_color_space13_cur_format.m_fource = !m_ccu_mf_color_space13_cur_format.m_fource;
                m_ccu_mf_color_space13_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfColorSpace13CurrentFormat");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public CnaMultiFormatValue CcuMfColorSpace14CurrentFormat
        {
            get { return m_ccu_mf_color_space14_cur_format; }
            set
            {
                m_ccu_mf_color_space14_cur_format.m_valid = value.m_valid;
                m_ccu_mf_color_space14_cur_format.m_fource = !m_ccu_mf_color_space14_cur_format.m_fource;
                // The value is copied exactly as given; this setter applies no range limit to it.
                m_ccu_mf_color_space14_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfColorSpace14CurrentFormat");
            }
        }

        /// <summary>
        /// Left out of XML output, so a saved file holds none of this item's validity, flag or
        /// value.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public CnaMultiFormatValue CcuMfColorSpace15CurrentFormat
        {
            get { return m_ccu_mf_color_space15_cur_format; }
            set
            {
                m_ccu_mf_color_space15_cur_format.m_valid = value.m_valid;
                m_ccu_mf_color_space15_cur_format.m_fource = !m_ccu_mf_color_space15_cur_format.m_fource;
                m_ccu_mf_color_space15_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfColorSpace15CurrentFormat");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public CnaMultiFormatValue CcuMfColorSpace16CurrentFormat
        {
            get { return m_ccu_mf_color_space16_cur_format; }
            set
            {
                m_ccu_mf_color_space16_cur_format.m_valid = value.m_valid;
                m_ccu_mf_color_space16_cur_format.m_fource = !m_ccu_mf_color_space16_cur_format.m_fource;
                m_ccu_mf_color_space16_cur_format.m_value = value.m_value;
                // Two color space properties set one after the other give two separate
                // notifications, one per name; nothing here batches them.
                NotifyChanged("CcuMfColorSpace16CurrentFormat");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public CnaMultiFormatValue CcuMfColorSpace17CurrentFormat
        {
            get { return m_ccu_mf_color_space17_cur_format; }
            set
            {
                // Validity is written first, and because the copy is done in place, any other
                // members of the stored item stay as they were.
                m_ccu_mf_color_space17_cur_format.m_valid = value.m_valid;
                m_ccu_mf_color_space17_cur_format.m_fource = !m_ccu_mf_color_space17_cur_format.m_fource;
                m_ccu_mf_color_space17_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfColorSpace17CurrentFormat");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public CnaMultiFormatValue CcuMfColorSpace18CurrentFormat
        {
            get { return m_ccu_mf_color_space18_cur_format; }
            set
            {
                m_ccu_mf_color_space18_cur_format.m_valid = value.m_valid;
                // When validity and value come from an identical item, the stored item still
                // differs from its previous state because the flag has flipped.
                m_ccu_mf_color_space18_cur_format.m_fource = !m_ccu_mf_color_space18_cur_format.m_fource;
                m_ccu_mf_color_space18_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfColorSpace18CurrentFormat");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public CnaMultiFormatValue CcuMfColorSpace19CurrentFormat
        {
            // Returns the backing field; the setter writes into that field's members and never
            // assigns value to the field as a whole.
            get { return m_ccu_mf_color_space19_cur_format; }
            set
            {
                m_ccu_mf_color_space19_cur_format.m_valid = value.m_valid;
                m_ccu_mf_color_space19_cur_format.m_fource = !m_ccu_mf_color_space19_cur_format.m_fource;
                m_ccu_mf_color_space19_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfColorSpace19CurrentFormat");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public CnaMultiFormatValue CcuMfColorSpace20CurrentFormat
        {
            get { return m_ccu_mf_color_space20_cur_format; }
            set
            {
                m_ccu_mf_color_space20_cur_format.m_valid = value.m_valid;
                m_ccu_mf_color_space20_cur_format.m_fource = !m_ccu_mf_color_space20_cur_format.m_fource;
                m_ccu_mf_color_space20_cur_format.m_value = value.m_value;
                // This is raised after the writes, so even if a handler throws, the three members
                // already hold their new content and the item is not left half updated.
                NotifyChanged("CcuMfColorSpace20CurrentFormat");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public CnaMultiFormatValue CcuMfColorSpace21CurrentFormat
        {
            get { return m_ccu_mf_color_space21_cur_format; }
            set
            {
                m_ccu_mf_color_space21_cur_format.m_valid = value.m_valid;
                // Flip example: a stored flag of true becomes false on this set, whatever
                // value.m_fource holds.
                m_ccu_mf_color_space21_cur_format.m_fource = !m_ccu_mf_color_space21_cur_format.m_fource;
                m_ccu_mf_color_space21_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfColorSpace21CurrentFormat");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public CnaMultiFormatValue CcuMfColorSpace22CurrentFormat
        {
            get { return m_ccu_mf_color_space22_cur_format; }
            set
            {
                // Assigning an item whose m_valid is false turns the stored item invalid while
                // still copying its value.
                m_ccu_mf_color_space22_cur_format.m_valid = value.m_valid;
                m_ccu_mf_color_space22_cur_format.m_fource = !m_ccu_mf_color_space22_cur_format.m_fource;
                m_ccu_mf_color_space22_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfColorSpace22CurrentFormat");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public CnaMultiFormatValue CcuMfColorSpace23CurrentFormat
        {
            get { return m_ccu_mf_color_space23_cur_format; }
            set
            {
                m_ccu_mf_color_space23_cur_format.m_valid = value.m_valid;
                m_ccu_mf_color_space23_cur_format.m_fource = !m_ccu_mf_color_space23_cur_format.m_fource;
                m_ccu_mf_color_space23_cur_format.m_value = value.m_value;
                // A typo in this string still compiles; subscribers would simply wait for a name
                // that this setter never raises.
                NotifyChanged("CcuMfColorSpace23CurrentFormat");
            }
        }

        /// <summary>
        /// Both directions are skipped: XmlSerializer writes no element for this property and
        /// treats an element of this name in input as unknown.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public CnaMultiFormatValue CcuMfColorSpace24CurrentFormat
        {
            get { return m_ccu_mf_color_space24_cur_format; }
            set
            {
                m_ccu_mf_color_space24_cur_format.m_valid = value.m_valid;
                m_ccu_mf_color_space24_cur_format.m_fource = !m_ccu_mf_color_space24_cur_format.m_fource;
                m_ccu_mf_color_space24_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfColorSpace24CurrentFormat");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public CnaMultiFormatValue CcuMfColorSpace25CurrentFormat
        {
            get { return m_ccu_mf_color_space25_cur_format; }
            set
            {
                // value is only read, never written, so the caller's item is not changed by this
                // setter.
                m_ccu_mf_color_space25_cur_format.m_valid = value.m_valid;
                m_ccu_mf_color_space25_cur_format.m_fource = !m_ccu_mf_color_space25_cur_format.m_fource;
                m_ccu_mf_color_space25_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfColorSpace25CurrentFormat");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public CnaMultiFormatValue CcuMfColorSpace26CurrentFormat
        {
            get { return m_ccu_mf_color_space26_cur_format; }
            set
            {
                m_ccu_mf_color_space26_cur_format.m_valid = value.m_valid;
                m_ccu_mf_color_space26_cur_format.m_fource = !m_ccu_mf_color_space26_cur_format.m_fource;
                m_ccu_mf_color_space26_cur_format.m_value = value.m_value;
                // Each assignment raises exactly one notification, which carries this property's
                // name and nothing about which member changed.
                NotifyChanged("CcuMfColorSpace26CurrentFormat");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public CnaMultiFormatValue CcuMfColorSpace27CurrentFormat
        {
            get { return m_ccu_mf_color_space27_cur_format; }
            set
            {
                m_ccu_mf_color_space27_cur_format.m_valid = value.m_valid;
                // Four sets in a row return the flag to where it started: false, true, false,
                // true, false.
                m_ccu_mf_color_space27_cur_format.m_fource = !m_ccu_mf_color_space27_cur_format.m_fource;
                m_ccu_mf_color_space27_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfColorSpace27CurrentFormat");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public CnaMultiFormatValue CcuMfColorSpace28CurrentFormat
        {
            // Reading this property does not touch the flag; only assignment flips it.
            get { return m_ccu_mf_color_space28_cur_format; }
            set
            {
                m_ccu_mf_color_space28_cur_format.m_valid = value.m_valid;
                m_ccu_mf_color_space28_cur_format.m_fource = !m_ccu_mf_color_space28_cur_format.m_fource;
                m_ccu_mf_color_space28_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfColorSpace28CurrentFormat");
            }
        }

        /// <summary>
        /// The serializer never calls this setter, so loading a file raises no notification for
        /// this item and leaves its flag alone.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public CnaMultiFormatValue CcuMfColorSpace29CurrentFormat
        {
            get { return m_ccu_mf_color_space29_cur_format; }
            set
            {
                m_ccu_mf_color_space29_cur_format.m_valid = value.m_valid;
                m_ccu_mf_color_space29_cur_format.m_fource = !m_ccu_mf_color_space29_cur_format.m_fource;
                m_ccu_mf_color_space29_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfColorSpace29CurrentFormat");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public CnaMultiFormatValue CcuMfColorSpace30CurrentFormat
        {
            get { return m_ccu_mf_color_space30_cur_format; }
            set
            {
                m_ccu_mf_color_space30_cur_format.m_valid = value.m_valid;
                m_ccu_mf_color_space30_cur_format.m_fource = !m_ccu_mf_color_space30_cur_format.m_fource;
                m_ccu_mf_color_space30_cur_format.m_value = value.m_value;
                // The field and the announced name here both carry thirty; keeping them in step is
                // what lets a subscriber to this name see this item's changes.
                NotifyChanged("CcuMfColorSpace30CurrentFormat");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public CnaMultiFormatValue CcuMfColorSpace31CurrentFormat
        {
            get { return m_ccu_mf_color_space31_cur_format; }
            set
            {
                m_ccu_mf_color_space31_cur_format.m_valid = value.m_valid;
                // The flag cannot be set to a chosen state through this property; only its parity
                // changes, one flip per assignment.
                m_ccu_mf_color_space31_cur_format.m_fource = !m_ccu_mf_color_space31_cur_format.m_fource;
                m_ccu_mf_color_space31_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfColorSpace31CurrentFormat");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public CnaMultiFormatValue CcuMfColorSpace32CurrentFormat
        {
            get { return m_ccu_mf_color_space32_cur_format; }
            set
            {
                // Only three members are written, and whatever else the stored item holds stays as
                // it was before the set.
                m_ccu_mf_color_space32_cur_format.m_valid = value.m_valid;
                m_ccu_mf_color_space32_cur_format.m_fource = !m_ccu_mf_color_space32_cur_format.m_fource;
                m_ccu_mf_color_space32_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfColorSpace32CurrentFormat");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public CnaMultiFormatValue CcuMfColorSpace33CurrentFormat
        {
            get { return m_ccu_mf_color_space33_cur_format; }
            set
            {
                m_ccu_mf_color_space33_cur_format.m_valid = value.m_valid;
                m_ccu_mf_color_space33_cur_format.m_fource = !m_ccu_mf_color_space33_cur_format.m_fource;
                // value.m_value replaces the stored value completely; nothing is merged with or
                // added to the earlier value.
                m_ccu_mf_color_space33_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfColorSpace33CurrentFormat");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public CnaMultiFormatValue CcuMfColorSpace34CurrentFormat
        {
            get { return m_ccu_mf_color_space34_cur_format; }
            set
            {
                m_ccu_mf_color_space34_cur_format.m_valid = value.m_valid;
                m_ccu_mf_color_space34_cur_format.m_fource = !m_ccu_mf_color_space34_cur_format.m_fource;
                m_ccu_mf_color_space34_cur_format.m_value = value.m_value;
                // This is the last of the thirty-four color space items; each of them repeats
                // these steps with its own field and its own name string.
                NotifyChanged("CcuMfColorSpace34CurrentFormat");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public CnaMultiFormatValue CcuMfSignalSource1CurrentFormat
        {
            get { return m_ccu_mf_signal_source1_cur_format; }
            set
            {
                m_ccu_mf_signal_source1_cur_format.m_valid = value.m_valid;
                m_ccu_mf_signal_source1_cur_format.m_fource = !m_ccu_mf_signal_source1_cur_format.m_fource;
                m_ccu_mf_signal_source1_cur_format.m_value = value.m_value;
                // The notification is raised even when the incoming item is identical, so
                // subscribers to signal source names cannot take each notification to mean new
                // content.
                NotifyChanged("CcuMfSignalSource1CurrentFormat");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public CnaMultiFormatValue CcuMfSignalSource2CurrentFormat
        {
            get { return m_ccu_mf_signal_source2_cur_format; }
            set
            {
                // A null value makes this read fail first; the stored signal source item and its
                // flag stay as they were and no name is announced.
                m_ccu_mf_signal_source2_cur_format.m_valid = value.m_valid;
                m_ccu_mf_signal_source2_cur_format.m_fource = !m_ccu_mf_signal_source2_cur_format.m_fource;
                m_ccu_mf_signal_source2_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfSignalSource2CurrentFormat");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public CnaMultiFormatValue CcuMfSignalSource3CurrentFormat
        {
            get { return m_ccu_mf_signal_source3_cur_format; }
            set
            {
                // Validity is stored as given; setting it to false does not clear or reset
                // m_value, which is copied next anyway.
                m_ccu_mf_signal_source3_cur_format.m_valid = value.m_valid;
                m_ccu_mf_signal_source3_cur_format.m_fource = !m_ccu_mf_signal_source3_cur_format.m_fource;
                m_ccu_mf_signal_source3_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfSignalSource3CurrentFormat");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public CnaMultiFormatValue CcuMfSignalSource4CurrentFormat
        {
            get { return m_ccu_mf_signal_source4_cur_format; }
            set
            {
                m_ccu_mf_signal_source4_cur_format.m_valid = value.m_valid;
                m_ccu_mf_signal_source4_cur_format.m_fource = !m_ccu_mf_signal_source4_cur_format.m_fource;
                // Although the value is copied last of the three, it is still copied before the
                // notification, so handlers never see new validity paired with the old value.
                m_ccu_mf_signal_source4_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfSignalSource4CurrentFormat");
            }
        }

        /// <summary>
        /// Kept out of XML like every item here, so a saved file restores nothing for this signal
        /// source item.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public CnaMultiFormatValue CcuMfSignalSource5CurrentFormat
        {
            get { return m_ccu_mf_signal_source5_cur_format; }
            set
            {
                m_ccu_mf_signal_source5_cur_format.m_valid = value.m_valid;
                m_ccu_mf_signal_source5_cur_format.m_fource = !m_ccu_mf_signal_source5_cur_format.m_fource;
                m_ccu_mf_signal_source5_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfSignalSource5CurrentFormat");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public CnaMultiFormatValue CcuMfSignalSource6CurrentFormat
        {
            get { return m_ccu_mf_signal_source6_cur_format; }
            set
            {
                m_ccu_mf_signal_source6_cur_format.m_valid = value.m_valid;
                // From a false start, six sets end at false and seven end at true; only the parity
                // of the count is kept.
                m_ccu_mf_signal_source6_cur_format.m_fource = !m_ccu_mf_signal_source6_cur_format.m_fource;
                m_ccu_mf_signal_source6_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfSignalSource6CurrentFormat");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public CnaMultiFormatValue CcuMfSignalSource7CurrentFormat
        {
            get { return m_ccu_mf_signal_source7_cur_format; }
            set
            {
                m_ccu_mf_signal_source7_cur_format.m_valid = value.m_valid;
                m_ccu_mf_signal_source7_cur_format.m_fource = !m_ccu_mf_signal_source7_cur_format.m_fource;
                m_ccu_mf_signal_source7_cur_format.m_value = value.m_value;
                // The name string and the field both carry seven, and a change to one must be
                // matched in the other.
                NotifyChanged("CcuMfSignalSource7CurrentFormat");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public CnaMultiFormatValue CcuMfSignalSource8CurrentFormat
        {
            // Gives the item as last written by this setter, or as it was after construction; a
            // getter call never alters it.
            get { return m_ccu_mf_signal_source8_cur_format; }
            set
            {
                m_ccu_mf_signal_source8_cur_format.m_valid = value.m_valid;
                m_ccu_mf_signal_source8_cur_format.m_fource = !m_ccu_mf_signal_source8_cur_format.m_fource;
                m_ccu_mf_signal_source8_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfSignalSource8CurrentFormat");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public CnaMultiFormatValue CcuMfSignalSource9CurrentFormat
        {
            get { return m_ccu_mf_signal_source9_cur_format; }
            set
            {
                // The incoming item is only read, so its own m_fource and its other members stay
                // as the caller had them.
                m_ccu_mf_signal_source9_cur_format.m_valid = value.m_valid;
                m_ccu_mf_signal_source9_cur_format.m_fource = !m_ccu_mf_signal_source9_cur_format.m_fource;
                m_ccu_mf_signal_source9_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfSignalSource9CurrentFormat");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public CnaMultiFormatValue CcuMfSignalSource10CurrentFormat
        {
            get { return m_ccu_mf_signal_source10_cur_format; }
            // Assigning the same item to two signal source properties flips each one's flag and
            // raises two notifications, each with its own name.
            set
            {
                m_ccu_mf_signal_source10_cur_format.m_valid = value.m_valid;
                m_ccu_mf_signal_source10_cur_format.m_fource = !m_ccu_mf_signal_source10_cur_format.m_fource;
                m_ccu_mf_signal_source10_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfSignalSource10CurrentFormat");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public CnaMultiFormatValue CcuMfSignalSource11CurrentFormat
        {
            get { return m_ccu_mf_signal_source11_cur_format; }
            // Setting this item and reading it back gives the copied validity and value, with the
            // flag opposite to what it was before the set.
            set
            {
                m_ccu_mf_signal_source11_cur_format.m_valid = value.m_valid;
                m_ccu_mf_signal_source11_cur_format.m_fource = !m_ccu_mf_signal_source11_cur_format.m_fource;
                m_ccu_mf_signal_source11_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfSignalSource11CurrentFormat");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public CnaMultiFormatValue CcuMfSignalSource12CurrentFormat
        {
            get { return m_ccu_mf_signal_source12_cur_format; }
            set
            {
                m_ccu_mf_signal_source12_cur_format.m_valid = value.m_valid;
                m_ccu_mf_signal_source12_cur_format.m_fource = !m_ccu_mf_signal_source12_cur_format.m_fource;
                m_ccu_mf_signal_source12_cur_format.m_value = value.m_value;
                // If a handler of this notification throws, the exception reaches the caller of
                // the setter, but the item has already been fully updated.
                NotifyChanged("CcuMfSignalSource12CurrentFormat");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public CnaMultiFormatValue CcuMfSignalSource13CurrentFormat
        {
            get { return m_ccu_mf_signal_source13_cur_format; }
            set
            {
                // An item arriving with m_valid false is still accepted, and the stored validity
                // stays false until a later set copies a true one.
                m_ccu_mf_signal_source13_cur_format.m_valid = value.m_valid;
                m_ccu_mf_signal_source13_cur_format.m_fource = !m_ccu_mf_signal_source13_cur_format.m_fource;
                m_ccu_mf_signal_source13_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfSignalSource13CurrentFormat");
            }
        }

        /// <summary>
        /// Not serialized, so after a load this item holds whatever construction gave it until this
        /// setter runs.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public CnaMultiFormatValue CcuMfSignalSource14CurrentFormat
        {
            get { return m_ccu_mf_signal_source14_cur_format; }
            set
            {
                m_ccu_mf_signal_source14_cur_format.m_valid = value.m_valid;
                m_ccu_mf_signal_source14_cur_format.m_fource = !m_ccu_mf_signal_source14_cur_format.m_fource;
                m_ccu_mf_signal_source14_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfSignalSource14CurrentFormat");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public CnaMultiFormatValue CcuMfSignalSource15CurrentFormat
        {
            get { return m_ccu_mf_signal_source15_cur_format; }
            set
            {
                m_ccu_mf_signal_source15_cur_format.m_valid = value.m_valid;
                // Parity example: if the stored flag is false and two different items are assigned
                // in turn, it ends false even though both values were stored one after the other.
                m_ccu_mf_signal_source15_cur_format.m_fource = !m_ccu_mf_signal_source15_cur_format.m_fource;
                m_ccu_mf_signal_source15_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfSignalSource15CurrentFormat");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public CnaMultiFormatValue CcuMfSignalSource16CurrentFormat
        {
            get { return m_ccu_mf_signal_source16_cur_format; }
            set
            {
                m_ccu_mf_signal_source16_cur_format.m_valid = value.m_valid;
                m_ccu_mf_signal_source16_cur_format.m_fource = !m_ccu_mf_signal_source16_cur_format.m_fource;
                m_ccu_mf_signal_source16_cur_format.m_value = value.m_value;
                // Nothing checks this literal at compile time; keeping it equal to the property
                // name is what keeps subscribers working.
                NotifyChanged("CcuMfSignalSource16CurrentFormat");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public CnaMultiFormatValue CcuMfSignalSource17CurrentFormat
        {
            get { return m_ccu_mf_signal_source17_cur_format; }
            set
            {
                m_ccu_mf_signal_source17_cur_format.m_valid = value.m_valid;
                m_ccu_mf_signal_source17_cur_format.m_fource = !m_ccu_mf_signal_source17_cur_format.m_fource;
                // Whatever m_value held before is overwritten here, even when the incoming item is
                // marked invalid.
                m_ccu_mf_signal_source17_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfSignalSource17CurrentFormat");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public CnaMultiFormatValue CcuMfSignalSource18CurrentFormat
        {
            get { return m_ccu_mf_signal_source18_cur_format; }
            set
            {
                m_ccu_mf_signal_source18_cur_format.m_valid = value.m_valid;
                m_ccu_mf_signal_source18_cur_format.m_fource = !m_ccu_mf_signal_source18_cur_format.m_fource;
                m_ccu_mf_signal_source18_cur_format.m_value = value.m_value;
                // One assignment gives one notification and no other name is raised, so
                // subscribers to the other signal sources are not called.
                NotifyChanged("CcuMfSignalSource18CurrentFormat");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public CnaMultiFormatValue CcuMfSignalSource19CurrentFormat
        {
            get { return m_ccu_mf_signal_source19_cur_format; }
            set
            {
                m_ccu_mf_signal_source19_cur_format.m_valid = value.m_valid;
                m_ccu_mf_signal_source19_cur_format.m_fource = !m_ccu_mf_signal_source19_cur_format.m_fource;
                m_ccu_mf_signal_source19_cur_format.m_value = value.m_value;
                // This setter follows the same order as every other one here: all three writes
                // finish before this notification, and every handler can rely on that.
                NotifyChanged("CcuMfSignalSource19CurrentFormat");
            }
        }
    }
}
