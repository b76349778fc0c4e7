/*
 * Exposes a run of look and colour-space enable-format settings as public properties, each a
 * CnaMultiFormatArrayValue with its own private backing field declared elsewhere in the class.
 * Every setter runs in the same fixed order: copy m_valid from the incoming object, invert the
 * stored m_fource, copy m_value, then call NotifyChanged with the property's own name. Because
 * m_fource flips on every write, the stored object ends up different from its previous state even
 * when the incoming m_valid and m_value are identical. The notification is sent on every call,
 * with no equality check. Getters return the backing field itself, and XmlIgnore keeps every one
 * of these properties out of XmlSerializer output and input.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace Telririx.Common.CnaClassLibrary
{
    public partial class CnaValue : INotifyPropertyChanged
    {
        /// <summary>
        /// XmlIgnore makes XmlSerializer neither write this property nor call its setter on load. A
        /// deserialized CnaValue therefore keeps whatever its backing field held after
        /// construction, and loading never flips its m_fource.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfLook9EnableFormat
        {
            // Returns the stored field as is. Changing members through the returned object skips
            // both the m_fource toggle and NotifyChanged, so any write meant to reach listeners
            // must go through the setter.
            get { return m_bpu_mf_look9_enable_format; }
            // The setter updates the stored field member by member and never reassigns the field
            // itself. A null argument fails on the first read of value.m_valid, before any stored
            // member is changed or any listener is called.
            set
            {
                // Copied straight from the incoming object. All three member writes finish before
                // NotifyChanged, so anything reacting to the notification sees m_valid, m_fource
                // and m_value together in their new state.
                m_bpu_mf_look9_enable_format.m_valid = value.m_valid;
                // The incoming object's own m_fource is ignored, and the stored flag is inverted
                // instead. Trace: with the stored m_fource false, two writes of the same mask
                // leave it true and then false. Each write is therefore distinguishable from the
                // state before it even when m_valid and m_value are unchanged.
                m_bpu_mf_look9_enable_format.m_fource = !m_bpu_mf_look9_enable_format.m_fource;
                // m_value is taken by plain assignment, with no length, null or content check
                // here.
                m_bpu_mf_look9_enable_format.m_value = value.m_value;
                // Sent on every call, with no comparison against the old value. The name is a
                // string literal matching the property name, and nothing ties the two together at
                // compile time, so renaming the property means editing this string too.
                NotifyChanged("BpuMfLook9EnableFormat");
            }
        }

        /// <summary>
        /// Same copy, toggle, copy, notify order as the Look9 setter. Only the backing field
        /// m_bpu_mf_look10_enable_format and the name string differ, and both must be changed
        /// together when this block is reused.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfLook10EnableFormat
        {
            get { return m_bpu_mf_look10_enable_format; }
            set
            {
                m_bpu_mf_look10_enable_format.m_valid = value.m_valid;
                m_bpu_mf_look10_enable_format.m_fource = !m_bpu_mf_look10_enable_format.m_fource;
                m_bpu_mf_look10_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfLook10EnableFormat");
            }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfLook11EnableFormat
        {
            get { return m_bpu_mf_look11_enable_format; }
            set
            {
                m_bpu_mf_look11_enable_format.m_valid = value.m_valid;
                m_bpu_mf_look11_enable_format.m_fource = !m_bpu_mf_look11_enable_format.m_fource;
                m_bpu_mf_look11_enable_format.m_value = value.m_value;
                // The string must stay exactly the property's name. A typo would still compile and
                // would pass a name that matches no property.
                NotifyChanged("BpuMfLook11EnableFormat");
            }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfLook12EnableFormat
        {
            get { return m_bpu_mf_look12_enable_format; }
            set
            {
                // Assigning the very object the getter returned still flips m_fource and still
                // notifies, because nothing checks whether value is the stored field.
                m_bpu_mf_look12_enable_format.m_valid = value.m_valid;
                m_bpu_mf_look12_enable_format.m_fource = !m_bpu_mf_look12_enable_format.m_fource;
                m_bpu_mf_look12_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfLook12EnableFormat");
            }
        }

        /// <summary>
        /// Like every property here, this one is excluded from XML, so saving and reloading a
        /// CnaValue does not carry the Look13 mask across.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfLook13EnableFormat
        {
            get { return m_bpu_mf_look13_enable_format; }
            set
            {
                m_bpu_mf_look13_enable_format.m_valid = value.m_valid;
                m_bpu_mf_look13_enable_format.m_fource = !m_bpu_mf_look13_enable_format.m_fource;
                m_bpu_mf_look13_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfLook13EnableFormat");
            }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfLook14EnableFormat
        {
            get { return m_bpu_mf_look14_enable_format; }
            set
            {
                m_bpu_mf_look14_enable_format.m_valid = value.m_valid;
                // Trace: starting from a stored m_fource of true, one write leaves it false,
                // whether the incoming object's m_fource was true or false.
                m_bpu_mf_look14_enable_format.m_fource = !m_bpu_mf_look14_enable_format.m_fource;
                m_bpu_mf_look14_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfLook14EnableFormat");
            }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfLook15EnableFormat
        {
            get { return m_bpu_mf_look15_enable_format; }
            set
            {
                m_bpu_mf_look15_enable_format.m_valid = value.m_valid;
                m_bpu_mf_look15_enable_format.m_fource = !m_bpu_mf_look15_enable_format.m_fource;
                m_bpu_mf_look15_enable_format.m_value = value.m_value;
                // Raised only after all three member writes, never between them, so a handler
                // never sees an old m_value alongside a new m_valid.
                NotifyChanged("BpuMfLook15EnableFormat");
            }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfLook16EnableFormat
        {
            // Reads do not touch m_fource; only the setter changes it, so reading this property
            // any number of times leaves the flag as it was.
            get { return m_bpu_mf_look16_enable_format; }
            set
            {
                m_bpu_mf_look16_enable_format.m_valid = value.m_valid;
                m_bpu_mf_look16_enable_format.m_fource = !m_bpu_mf_look16_enable_format.m_fource;
                m_bpu_mf_look16_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfLook16EnableFormat");
            }
        }

        /// <summary>
        /// Each property here has its own backing field, so writing Look17 changes neither the
        /// neighbouring look masks nor any colour-space mask.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfLook17EnableFormat
        {
            get { return m_bpu_mf_look17_enable_format; }
            set
            {
                m_bpu_mf_look17_enable_format.m_valid = value.m_valid;
                m_bpu_mf_look17_enable_format.m_fource = !m_bpu_mf_look17_enable_format.m_fource;
                m_bpu_mf_look17_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfLook17EnableFormat");
            }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfLook18EnableFormat
        {
            get { return m_bpu_mf_look18_enable_format; }
            set
            {
                m_bpu_mf_look18_enable_format.m_valid = value.m_valid;
                m_bpu_mf_look18_enable_format.m_fource = !m_bpu_mf_look18_enable_format.m_fource;
                // After an even number of writes, m_fource is back at its value before them. Its
                // absolute value says nothing about how many writes happened; only its change
                // between two reads does.
                m_bpu_mf_look18_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfLook18EnableFormat");
            }
        }

        /// <summary>
        /// Nothing checks that m_valid and m_value agree with each other; the setter takes both
        /// from the caller as a pair.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfLook19EnableFormat
        {
            get { return m_bpu_mf_look19_enable_format; }
            set
            {
                m_bpu_mf_look19_enable_format.m_valid = value.m_valid;
                m_bpu_mf_look19_enable_format.m_fource = !m_bpu_mf_look19_enable_format.m_fource;
                m_bpu_mf_look19_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfLook19EnableFormat");
            }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfLook20EnableFormat
        {
            get { return m_bpu_mf_look20_enable_format; }
            set
            {
                m_bpu_mf_look20_enable_format.m_valid = value.m_valid;
                m_bpu_mf_look20_enable_format.m_fource = !m_bpu_mf_look20_enable_format.m_fource;
                m_bpu_mf_look20_enable_format.m_value = value.m_value;
                // One call gives one notification. Setting Look20 reports only its own name and
                // announces no other look or colour-space property.
                NotifyChanged("BpuMfLook20EnableFormat");
            }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfLook21EnableFormat
        {
            // A plain field read with no lazy creation: whatever the backing field holds at that
            // moment is returned.
            get { return m_bpu_mf_look21_enable_format; }
            set
            {
                m_bpu_mf_look21_enable_format.m_valid = value.m_valid;
                m_bpu_mf_look21_enable_format.m_fource = !m_bpu_mf_look21_enable_format.m_fource;
                m_bpu_mf_look21_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfLook21EnableFormat");
            }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfLook22EnableFormat
        {
            get { return m_bpu_mf_look22_enable_format; }
            // No setter here reads another property's field, so setting Look22 before or after any
            // other mask gives the same final state for each.
            set
            {
                m_bpu_mf_look22_enable_format.m_valid = value.m_valid;
                m_bpu_mf_look22_enable_format.m_fource = !m_bpu_mf_look22_enable_format.m_fource;
                m_bpu_mf_look22_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfLook22EnableFormat");
            }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfLook23EnableFormat
        {
            get { return m_bpu_mf_look23_enable_format; }
            set
            {
                m_bpu_mf_look23_enable_format.m_valid = value.m_valid;
                m_bpu_mf_look23_enable_format.m_fource = !m_bpu_mf_look23_enable_format.m_fource;
                // Trace of two identical writes with m_valid true: the first copies m_valid and
                // m_value, flips m_fource and notifies once. The second repeats all three steps,
                // flipping m_fource back, and notifies a second time.
                m_bpu_mf_look23_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfLook23EnableFormat");
            }
        }

        /// <summary>
        /// To add another look index, copy a whole block and update every reference to the backing
        /// field, as well as the name string.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfLook24EnableFormat
        {
            get { return m_bpu_mf_look24_enable_format; }
            set
            {
                m_bpu_mf_look24_enable_format.m_valid = value.m_valid;
                m_bpu_mf_look24_enable_format.m_fource = !m_bpu_mf_look24_enable_format.m_fource;
                m_bpu_mf_look24_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfLook24EnableFormat");
            }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfLook25EnableFormat
        {
            get { return m_bpu_mf_look25_enable_format; }
            set
            {
                m_bpu_mf_look25_enable_format.m_valid = value.m_valid;
                m_bpu_mf_look25_enable_format.m_fource = !m_bpu_mf_look25_enable_format.m_fource;
                m_bpu_mf_look25_enable_format.m_value = value.m_value;
                // This literal is passed unchanged to NotifyChanged and is the only part of the
                // call that identifies which of these many properties changed.
                NotifyChanged("BpuMfLook25EnableFormat");
            }
        }

        /// <summary>
        /// Assigning Look26 from another property, for example BpuMfLook25EnableFormat, copies that
        /// property's m_valid and m_value but flips Look26's own m_fource independently.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfLook26EnableFormat
        {
            get { return m_bpu_mf_look26_enable_format; }
            set
            {
                m_bpu_mf_look26_enable_format.m_valid = value.m_valid;
                m_bpu_mf_look26_enable_format.m_fource = !m_bpu_mf_look26_enable_format.m_fource;
                m_bpu_mf_look26_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfLook26EnableFormat");
            }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfLook27EnableFormat
        {
            get { return m_bpu_mf_look27_enable_format; }
            set
            {
                m_bpu_mf_look27_enable_format.m_valid = value.m_valid;
                m_bpu_mf_look27_enable_format.m_fource = !m_bpu_mf_look27_enable_format.m_fource;
                // The statement reads the old m_fource before writing the new one, so the flag
                // always ends as the opposite of its value on entry to the setter.
                m_bpu_mf_look27_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfLook27EnableFormat");
            }
        }

        /// <summary>
        /// Excluded from XmlSerializer: this property is absent from XML output and is not set from
        /// any element on load.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfLook28EnableFormat
        {
            get { return m_bpu_mf_look28_enable_format; }
            set
            {
                m_bpu_mf_look28_enable_format.m_valid = value.m_valid;
                m_bpu_mf_look28_enable_format.m_fource = !m_bpu_mf_look28_enable_format.m_fource;
                m_bpu_mf_look28_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfLook28EnableFormat");
            }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfLook29EnableFormat
        {
            get { return m_bpu_mf_look29_enable_format; }
            set
            {
                // Only m_valid, m_fource and m_value are touched. Any other member the stored
                // object has is left as it was.
                m_bpu_mf_look29_enable_format.m_valid = value.m_valid;
                m_bpu_mf_look29_enable_format.m_fource = !m_bpu_mf_look29_enable_format.m_fource;
                m_bpu_mf_look29_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfLook29EnableFormat");
            }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfLook30EnableFormat
        {
            get { return m_bpu_mf_look30_enable_format; }
            set
            {
                // The incoming mask has no range or shape check here; value.m_valid and
                // value.m_value are stored as passed.
                m_bpu_mf_look30_enable_format.m_valid = value.m_valid;
                m_bpu_mf_look30_enable_format.m_fource = !m_bpu_mf_look30_enable_format.m_fource;
                m_bpu_mf_look30_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfLook30EnableFormat");
            }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfLook31EnableFormat
        {
            // This getter has no side effects and sends no notification.
            get { return m_bpu_mf_look31_enable_format; }
            set
            {
                m_bpu_mf_look31_enable_format.m_valid = value.m_valid;
                m_bpu_mf_look31_enable_format.m_fource = !m_bpu_mf_look31_enable_format.m_fource;
                m_bpu_mf_look31_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfLook31EnableFormat");
            }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfLook32EnableFormat
        {
            get { return m_bpu_mf_look32_enable_format; }
            set
            {
                m_bpu_mf_look32_enable_format.m_valid = value.m_valid;
                m_bpu_mf_look32_enable_format.m_fource = !m_bpu_mf_look32_enable_format.m_fource;
                m_bpu_mf_look32_enable_format.m_value = value.m_value;
                // The last look property in this run. NotifyChanged receives one name per call,
                // here "BpuMfLook32EnableFormat".
                NotifyChanged("BpuMfLook32EnableFormat");
            }
        }

        /// <summary>
        /// Look33 closes the look masks. The colour-space masks that follow use the identical
        /// setter order, so what holds for the looks holds for them.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfLook33EnableFormat
        {
            get { return m_bpu_mf_look33_enable_format; }
            set
            {
                m_bpu_mf_look33_enable_format.m_valid = value.m_valid;
                m_bpu_mf_look33_enable_format.m_fource = !m_bpu_mf_look33_enable_format.m_fource;
                m_bpu_mf_look33_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfLook33EnableFormat");
            }
        }

        /// <summary>
        /// The first of the colour-space enable-format properties, numbered 1 to 32, each with its
        /// own m_bpu_mf_color_spaceN_enable_format field. Each behaves exactly like the look
        /// properties above.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfColorSpace1EnableFormat
        {
            get { return m_bpu_mf_color_space1_enable_format; }
            set
            {
                m_bpu_mf_color_space1_enable_format.m_valid = value.m_valid;
                m_bpu_mf_color_space1_enable_format.m_fource = !m_bpu_mf_color_space1_enable_format.m_fource;
                m_bpu_mf_color_space1_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfColorSpace1EnableFormat");
            }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfColorSpace2EnableFormat
        {
            get { return m_bpu_mf_color_space2_enable_format; }
            set
            {
                m_bpu_mf_color_space2_enable_format.m_valid = value.m_valid;
                // Toggled as for the looks: a stored m_fource of false becomes true on this write,
                // whatever the caller's object carried.
                m_bpu_mf_color_space2_enable_format.m_fource = !m_bpu_mf_color_space2_enable_format.m_fource;
                m_bpu_mf_color_space2_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfColorSpace2EnableFormat");
            }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfColorSpace3EnableFormat
        {
            get { return m_bpu_mf_color_space3_enable_format; }
            set
            {
                m_bpu_mf_color_space3_enable_format.m_valid = value.m_valid;
                m_bpu_mf_color_space3_enable_format.m_fource = !m_bpu_mf_color_space3_enable_format.m_fource;
                m_bpu_mf_color_space3_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfColorSpace3EnableFormat");
            }
        }

        /// <summary>
        /// Writing a colour-space mask never changes any look mask field, and the reverse also
        /// holds, because each setter touches only its own backing field.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfColorSpace4EnableFormat
        {
            get { return m_bpu_mf_color_space4_enable_format; }
            set
            {
                m_bpu_mf_color_space4_enable_format.m_valid = value.m_valid;
                m_bpu_mf_color_space4_enable_format.m_fource = !m_bpu_mf_color_space4_enable_format.m_fource;
                m_bpu_mf_color_space4_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfColorSpace4EnableFormat");
            }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfColorSpace5EnableFormat
        {
            get { return m_bpu_mf_color_space5_enable_format; }
            set
            {
                m_bpu_mf_color_space5_enable_format.m_valid = value.m_valid;
                m_bpu_mf_color_space5_enable_format.m_fource = !m_bpu_mf_color_space5_enable_format.m_fource;
                m_bpu_mf_color_space5_enable_format.m_value = value.m_value;
                // The notification follows the three writes, so a handler that reads
                // BpuMfColorSpace5EnableFormat then sees the new m_valid and m_value.
                NotifyChanged("BpuMfColorSpace5EnableFormat");
            }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfColorSpace6EnableFormat
        {
            // With no write in between, two reads of this property see the same m_fource value.
            get { return m_bpu_mf_color_space6_enable_format; }
            set
            {
                m_bpu_mf_color_space6_enable_format.m_valid = value.m_valid;
                m_bpu_mf_color_space6_enable_format.m_fource = !m_bpu_mf_color_space6_enable_format.m_fource;
                m_bpu_mf_color_space6_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfColorSpace6EnableFormat");
            }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfColorSpace7EnableFormat
        {
            get { return m_bpu_mf_color_space7_enable_format; }
            set
            {
                // The caller's m_valid replaces the stored one outright with no merge, so writing
                // false clears it even if it was true.
                m_bpu_mf_color_space7_enable_format.m_valid = value.m_valid;
                m_bpu_mf_color_space7_enable_format.m_fource = !m_bpu_mf_color_space7_enable_format.m_fource;
                m_bpu_mf_color_space7_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfColorSpace7EnableFormat");
            }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfColorSpace8EnableFormat
        {
            get { return m_bpu_mf_color_space8_enable_format; }
            set
            {
                m_bpu_mf_color_space8_enable_format.m_valid = value.m_valid;
                m_bpu_mf_color_space8_enable_format.m_fource = !m_bpu_mf_color_space8_enable_format.m_fource;
                // m_value is replaced as a whole by assignment, not merged element by element with
                // the stored mask.
                m_bpu_mf_color_space8_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfColorSpace8EnableFormat");
            }
        }

        /// <summary>
        /// XmlIgnore keeps only XmlSerializer away. Any other code path that assigns this property
        /// runs the full setter, flipping m_fource and notifying as usual.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfColorSpace9EnableFormat
        {
            get { return m_bpu_mf_color_space9_enable_format; }
            set
            {
                m_bpu_mf_color_space9_enable_format.m_valid = value.m_valid;
                m_bpu_mf_color_space9_enable_format.m_fource = !m_bpu_mf_color_space9_enable_format.m_fource;
                m_bpu_mf_color_space9_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfColorSpace9EnableFormat");
            }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfColorSpace10EnableFormat
        {
            get { return m_bpu_mf_color_space10_enable_format; }
            set
            {
                m_bpu_mf_color_space10_enable_format.m_valid = value.m_valid;
                m_bpu_mf_color_space10_enable_format.m_fource = !m_bpu_mf_color_space10_enable_format.m_fource;
                m_bpu_mf_color_space10_enable_format.m_value = value.m_value;
                // Every write, even one that repeats the last mask, triggers exactly one
                // NotifyChanged carrying this name.
                NotifyChanged("BpuMfColorSpace10EnableFormat");
            }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfColorSpace11EnableFormat
        {
            get { return m_bpu_mf_color_space11_enable_format; }
            set
            {
                m_bpu_mf_color_space11_enable_format.m_valid = value.m_valid;
                m_bpu_mf_color_space11_enable_format.m_fource = !m_bpu_mf_color_space11_enable_format.m_fource;
                m_bpu_mf_color_space11_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfColorSpace11EnableFormat");
            }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfColorSpace12EnableFormat
        {
            get { return m_bpu_mf_color_space12_enable_format; }
            set
            {
                m_bpu_mf_color_space12_enable_format.m_valid = value.m_valid;
                // Trace: with the stored m_fource true, writes whose incoming m_fource is true,
                // false, true leave the stored flag false, true, false. Only the inversion of the
                // stored value counts.
                m_bpu_mf_color_space12_enable_format.m_fource = !m_bpu_mf_color_space12_enable_format.m_fource;
                m_bpu_mf_color_space12_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfColorSpace12EnableFormat");
            }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfColorSpace13EnableFormat
        {
            get { return m_bpu_mf_color_space13_enable_format; }
            set
            {
                m_bpu_mf_color_space13_enable_format.m_valid = value.m_valid;
                m_bpu_mf_color_space13_enable_format.m_fource = !m_bpu_mf_color_space13_enable_format.m_fource;
                m_bpu_mf_color_space13_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfColorSpace13EnableFormat");
            }
        }

        /// <summary>
        /// The fourteenth colour-space mask; the block matches its neighbours apart from the field
        /// and the name string.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfColorSpace14EnableFormat
        {
            get { return m_bpu_mf_color_space14_enable_format; }
            set
            {
                m_bpu_mf_color_space14_enable_format.m_valid = value.m_valid;
                m_bpu_mf_color_space14_enable_format.m_fource = !m_bpu_mf_color_space14_enable_format.m_fource;
                m_bpu_mf_color_space14_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfColorSpace14EnableFormat");
            }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfColorSpace15EnableFormat
        {
            get { return m_bpu_mf_color_space15_enable_format; }
            set
            {
                m_bpu_mf_color_space15_enable_format.m_valid = value.m_valid;
                m_bpu_mf_color_space15_enable_format.m_fource = !m_bpu_mf_color_space15_enable_format.m_fource;
                m_bpu_mf_color_space15_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfColorSpace15EnableFormat");
            }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfColorSpace16EnableFormat
        {
            get { return m_bpu_mf_color_space16_enable_format; }
            set
            {
                m_bpu_mf_color_space16_enable_format.m_valid = value.m_valid;
                m_bpu_mf_color_space16_enable_format.m_fource = !m_bpu_mf_color_space16_enable_format.m_fource;
                m_bpu_mf_color_space16_enable_format.m_value = value.m_value;
                // Keep this string identical to the property name. Nothing checks the match at
                // compile time.
                NotifyChanged("BpuMfColorSpace16EnableFormat");
            }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfColorSpace17EnableFormat
        {
            get { return m_bpu_mf_color_space17_enable_format; }
            set
            {
                m_bpu_mf_color_space17_enable_format.m_valid = value.m_valid;
                m_bpu_mf_color_space17_enable_format.m_fource = !m_bpu_mf_color_space17_enable_format.m_fource;
                m_bpu_mf_color_space17_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfColorSpace17EnableFormat");
            }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfColorSpace18EnableFormat
        {
            get { return m_bpu_mf_color_space18_enable_format; }
            set
            {
                m_bpu_mf_color_space18_enable_format.m_valid = value.m_valid;
                m_bpu_mf_color_space18_enable_format.m_fource = !m_bpu_mf_color_space18_enable_format.m_fource;
                m_bpu_mf_color_space18_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfColorSpace18EnableFormat");
            }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfColorSpace19EnableFormat
        {
            get { return m_bpu_mf_color_space19_enable_format; }
            set
            {
                m_bpu_mf_color_space19_enable_format.m_valid = value.m_valid;
                m_bpu_mf_color_space19_enable_format.m_fource = !m_bpu_mf_color_space19_enable_format.m_fource;
                m_bpu_mf_color_space19_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfColorSpace19EnableFormat");
            }
        }

        /// <summary>
        /// Writes to CS20 and CS21 give one notification each, and each carries its own name.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfColorSpace20EnableFormat
        {
            get { return m_bpu_mf_color_space20_enable_format; }
            set
            {
                m_bpu_mf_color_space20_enable_format.m_valid = value.m_valid;
                m_bpu_mf_color_space20_enable_format.m_fource = !m_bpu_mf_color_space20_enable_format.m_fource;
                m_bpu_mf_color_space20_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfColorSpace20EnableFormat");
            }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfColorSpace21EnableFormat
        {
            get { return m_bpu_mf_color_space21_enable_format; }
            set
            {
                m_bpu_mf_color_space21_enable_format.m_valid = value.m_valid;
                m_bpu_mf_color_space21_enable_format.m_fource = !m_bpu_mf_color_space21_enable_format.m_fource;
                m_bpu_mf_color_space21_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfColorSpace21EnableFormat");
            }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfColorSpace22EnableFormat
        {
            get { return m_bpu_mf_color_space22_enable_format; }
            set
            {
                m_bpu_mf_color_space22_enable_format.m_valid = value.m_valid;
                m_bpu_mf_color_space22_enable_format.m_fource = !m_bpu_mf_color_space22_enable_format.m_fource;
                m_bpu_mf_color_space22_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfColorSpace22EnableFormat");
            }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfColorSpace23EnableFormat
        {
            get { return m_bpu_mf_color_space23_enable_format; }
            set
            {
                m_bpu_mf_color_space23_enable_format.m_valid = value.m_valid;
                // Reading and inverting the stored flag in one statement means a run of N writes
                // leaves m_fource flipped exactly when N is odd.
                m_bpu_mf_color_space23_enable_format.m_fource = !m_bpu_mf_color_space23_enable_format.m_fource;
                m_bpu_mf_color_space23_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfColorSpace23EnableFormat");
            }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfColorSpace24EnableFormat
        {
            get { return m_bpu_mf_color_space24_enable_format; }
            set
            {
                m_bpu_mf_color_space24_enable_format.m_valid = value.m_valid;
                m_bpu_mf_color_space24_enable_format.m_fource = !m_bpu_mf_color_space24_enable_format.m_fource;
                m_bpu_mf_color_space24_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfColorSpace24EnableFormat");
            }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfColorSpace25EnableFormat
        {
            get { return m_bpu_mf_color_space25_enable_format; }
            set
            {
                m_bpu_mf_color_space25_enable_format.m_valid = value.m_valid;
                m_bpu_mf_color_space25_enable_format.m_fource = !m_bpu_mf_color_space25_enable_format.m_fource;
                m_bpu_mf_color_space25_enable_format.m_value = value.m_value;
                // m_value is assigned after the toggle but before the notification, so a listener
                // always sees it in its new state.
                NotifyChanged("BpuMfColorSpace25EnableFormat");
            }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfColorSpace26EnableFormat
        {
            get { return m_bpu_mf_color_space26_enable_format; }
            set
            {
                m_bpu_mf_color_space26_enable_format.m_valid = value.m_valid;
                m_bpu_mf_color_space26_enable_format.m_fource = !m_bpu_mf_color_space26_enable_format.m_fource;
                m_bpu_mf_color_space26_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfColorSpace26EnableFormat");
            }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfColorSpace27EnableFormat
        {
            get { return m_bpu_mf_color_space27_enable_format; }
            set
            {
                m_bpu_mf_color_space27_enable_format.m_valid = value.m_valid;
                m_bpu_mf_color_space27_enable_format.m_fource = !m_bpu_mf_color_space27_enable_format.m_fource;
                m_bpu_mf_color_space27_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfColorSpace27EnableFormat");
            }
        }

        /// <summary>
        /// Like every property in this run, CS28 is not written to XML and is not restored from it.
        /// </summary>
        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfColorSpace28EnableFormat
        {
            get { return m_bpu_mf_color_space28_enable_format; }
            set
            {
                m_bpu_mf_color_space28_enable_format.m_valid = value.m_valid;
                m_bpu_mf_color_space28_enable_format.m_fource = !m_bpu_mf_color_space28_enable_format.m_fource;
                m_bpu_mf_color_space28_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfColorSpace28EnableFormat");
            }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfColorSpace29EnableFormat
        {
            get { return m_bpu_mf_color_space29_enable_format; }
            set
            {
                m_bpu_mf_color_space29_enable_format.m_valid = value.m_valid;
                m_bpu_mf_color_space29_enable_format.m_fource = !m_bpu_mf_color_space29_enable_format.m_fource;
                m_bpu_mf_color_space29_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfColorSpace29EnableFormat");
            }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfColorSpace30EnableFormat
        {
            get { return m_bpu_mf_color_space30_enable_format; }
            set
            {
                // A null argument stops at the m_valid read above, so neither m_fource nor this
                // member is changed and no notification is sent.
                m_bpu_mf_color_space30_enable_format.m_valid = value.m_valid;
                m_bpu_mf_color_space30_enable_format.m_fource = !m_bpu_mf_color_space30_enable_format.m_fource;
                m_bpu_mf_color_space30_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfColorSpace30EnableFormat");
            }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfColorSpace31EnableFormat
        {
            get { return m_bpu_mf_color_space31_enable_format; }
            set
            {
                m_bpu_mf_color_space31_enable_format.m_valid = value.m_valid;
                m_bpu_mf_color_space31_enable_format.m_fource = !m_bpu_mf_color_space31_enable_format.m_fource;
                m_bpu_mf_color_space31_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfColorSpace31EnableFormat");
            }
        }

        [XmlIgnore]
        public CnaMultiFormatArrayValue BpuMfColorSpace32EnableFormat
        {
            get { return m_bpu_mf_color_space32_enable_format; }
            set
            {
                m_bpu_mf_color_space32_enable_format.m_valid = value.m_valid;
                m_bpu_mf_color_space32_enable_format.m_fource = !m_bpu_mf_color_space32_enable_format.m_fource;
                m_bpu_mf_color_space32_enable_format.m_value = value.m_value;
                // The final notification in the file. As with every property here, it carries the
                // exact property name and is sent after the stored members are updated.
                NotifyChanged("BpuMfColorSpace32EnableFormat");
            }
        }
    }
}
