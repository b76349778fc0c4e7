/*
 * Exposes per-slot multi-format settings of CnaValue as properties: CCU signal sources 20 through
 * 34 as CnaMultiFormatValue, and OETF 1 to 33 and LOOK 1 to 8 enable formats as
 * CnaMultiFormatArrayValue. Every getter returns its m_ backing field, and every setter writes
 * into that field instead of replacing it. Each setter copies m_valid, inverts the stored
 * m_fource, copies m_value, and only then calls NotifyChanged with the property's own name.
 * Because m_fource flips on each write, every set changes stored state even when valid and value
 * repeat. XmlIgnore keeps all these properties out of XmlSerializer output.
 */
namespace Telririx.Common.CnaClassLibrary
{
    using System.ComponentModel;
    using System.Xml.Serialization;

    /// <summary>
    /// 整数値保持クラス
    /// </summary>
    public partial class CnaValue : INotifyPropertyChanged
    {
        #region - プロパティ

        /// <summary>
        /// CCU Signal Source 20 Current Format
        /// </summary>
        [XmlIgnore()]
        public CnaMultiFormatValue CcuMfSignalSource20CurrentFormat
        {
            // The getter adds no logic of its own. It returns m_ccu_mf_signal_source20_cur_format
            // as stored, and the setter below updates that field member by member instead of
            // assigning the incoming argument to it.
            get { return m_ccu_mf_signal_source20_cur_format; }
            // The argument itself is never stored. Only its m_valid and m_value are read, and its
            // own m_fource is ignored, so the flag on the caller's object has no effect on what
            // this property keeps.
            set
            {
                // m_valid is copied first. If value is null, this read throws before the backing
                // field is touched, so the stored valid flag, force flag and value all keep what
                // they held.
                m_ccu_mf_signal_source20_cur_format.m_valid = value.m_valid;
                // The force flag is inverted from its stored state, not copied. Starting from
                // false, a first set makes it true and a second makes it false, so after an even
                // number of writes it is back where it began.
                m_ccu_mf_signal_source20_cur_format.m_fource = !m_ccu_mf_signal_source20_cur_format.m_fource;
                // value.m_value replaces the stored m_value with no range or equality check, so
                // whatever the caller passes is kept exactly as given, even if it equals the
                // previous value.
                m_ccu_mf_signal_source20_cur_format.m_value = value.m_value;
                // The notification comes after all three writes, so code run by NotifyChanged
                // reads the new m_valid, m_fource and m_value together. Calling it earlier would
                // expose a half-updated field.
                NotifyChanged("CcuMfSignalSource20CurrentFormat");
            }
        }

        /// <summary>
        /// CCU Signal Source 21 Current Format
        /// </summary>
        [XmlIgnore()]
        public CnaMultiFormatValue CcuMfSignalSource21CurrentFormat
        {
            // This reads m_ccu_mf_signal_source21_cur_format, a field separate from source 20's.
            // Writing one source leaves every other source's valid flag, force flag and value
            // untouched.
            get { return m_ccu_mf_signal_source21_cur_format; }
            set
            {
                // An incoming object whose m_valid is false is not treated specially. Its m_value
                // is still stored and the notification still fires, so nothing here clears or
                // skips the value for an invalid input.
                m_ccu_mf_signal_source21_cur_format.m_valid = value.m_valid;
                // Each property toggles only its own field's flag. After writing source 20 once
                // and source 21 twice, source 20's flag is inverted and source 21's is back at its
                // starting state.
                m_ccu_mf_signal_source21_cur_format.m_fource = !m_ccu_mf_signal_source21_cur_format.m_fource;
                m_ccu_mf_signal_source21_cur_format.m_value = value.m_value;
                // The literal must stay equal to the property name
                // CcuMfSignalSource21CurrentFormat. Nothing ties the two at compile time, so a
                // rename that misses the string would notify under the old name.
                NotifyChanged("CcuMfSignalSource21CurrentFormat");
            }
        }

        /// <summary>
        /// CCU Signal Source 22 Current Format
        /// </summary>
        [XmlIgnore()]
        public CnaMultiFormatValue CcuMfSignalSource22CurrentFormat
        {
            get { return m_ccu_mf_signal_source22_cur_format; }
            // Writing the same object twice in a row is not a no-op. The flag flips twice and
            // NotifyChanged runs twice, once per assignment, because the setter has no early
            // return for unchanged input.
            set
            {
                // The setter assigns into the backing field's members rather than the field
                // itself. Any member of the stored object other than m_valid, m_fource and m_value
                // therefore keeps whatever it held before the write.
                m_ccu_mf_signal_source22_cur_format.m_valid = value.m_valid;
                m_ccu_mf_signal_source22_cur_format.m_fource = !m_ccu_mf_signal_source22_cur_format.m_fource;
                m_ccu_mf_signal_source22_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfSignalSource22CurrentFormat");
            }
        }

        /// <summary>
        /// CCU Signal Source 23 Current Format
        /// </summary>
        [XmlIgnore()]
        public CnaMultiFormatValue CcuMfSignalSource23CurrentFormat
        {
            // Passing the getter's result straight back, as in CcuMfSignalSource23CurrentFormat =
            // CcuMfSignalSource23CurrentFormat, copies valid and value onto themselves. The only
            // change is the flipped m_fource, and a notification still follows.
            get { return m_ccu_mf_signal_source23_cur_format; }
            set
            {
                m_ccu_mf_signal_source23_cur_format.m_valid = value.m_valid;
                // The toggle reads the stored flag, not value.m_fource. With stored false and
                // incoming true the result is true, and with stored false and incoming false the
                // result is also true.
                m_ccu_mf_signal_source23_cur_format.m_fource = !m_ccu_mf_signal_source23_cur_format.m_fource;
                m_ccu_mf_signal_source23_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfSignalSource23CurrentFormat");
            }
        }

        /// <summary>
        /// CCU Signal Source 24 Current Format
        /// </summary>
        [XmlIgnore()]
        public CnaMultiFormatValue CcuMfSignalSource24CurrentFormat
        {
            get { return m_ccu_mf_signal_source24_cur_format; }
            set
            {
                // m_valid and m_value both come straight from the caller. The setter neither
                // derives one from the other nor compares them, so keeping them coherent is the
                // caller's responsibility.
                m_ccu_mf_signal_source24_cur_format.m_valid = value.m_valid;
                m_ccu_mf_signal_source24_cur_format.m_fource = !m_ccu_mf_signal_source24_cur_format.m_fource;
                m_ccu_mf_signal_source24_cur_format.m_value = value.m_value;
                // Each CCU source passes a distinct fixed name here, from
                // CcuMfSignalSource20CurrentFormat to CcuMfSignalSource34CurrentFormat. Code
                // reached through NotifyChanged can therefore tell which source slot was written.
                NotifyChanged("CcuMfSignalSource24CurrentFormat");
            }
        }

        /// <summary>
        /// CCU Signal Source 25 Current Format
        /// </summary>
        [XmlIgnore()]
        public CnaMultiFormatValue CcuMfSignalSource25CurrentFormat
        {
            get { return m_ccu_mf_signal_source25_cur_format; }
            // Sources 20 through 34 share one arrangement: the getter returns the field and the
            // setter copies into it. A change to how one of them stores or notifies has to be
            // repeated in all fifteen to keep them consistent.
            set
            {
                m_ccu_mf_signal_source25_cur_format.m_valid = value.m_valid;
                // After three writes to source 25 starting from false, the flag has gone true,
                // false, true, so it ends opposite its starting value. The flag's state depends
                // only on how many writes occurred, not on what they carried.
                m_ccu_mf_signal_source25_cur_format.m_fource = !m_ccu_mf_signal_source25_cur_format.m_fource;
                m_ccu_mf_signal_source25_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfSignalSource25CurrentFormat");
            }
        }

        /// <summary>
        /// CCU Signal Source 26 Current Format
        /// </summary>
        [XmlIgnore()]
        public CnaMultiFormatValue CcuMfSignalSource26CurrentFormat
        {
            get { return m_ccu_mf_signal_source26_cur_format; }
            set
            {
                // Because NotifyChanged is the last statement, a null argument that throws at this
                // line raises no notification for source 26. Listeners are never told about a
                // write that did not complete.
                m_ccu_mf_signal_source26_cur_format.m_valid = value.m_valid;
                m_ccu_mf_signal_source26_cur_format.m_fource = !m_ccu_mf_signal_source26_cur_format.m_fource;
                m_ccu_mf_signal_source26_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfSignalSource26CurrentFormat");
            }
        }

        /// <summary>
        /// CCU Signal Source 27 Current Format
        /// </summary>
        [XmlIgnore()]
        public CnaMultiFormatValue CcuMfSignalSource27CurrentFormat
        {
            get { return m_ccu_mf_signal_source27_cur_format; }
            set
            {
                m_ccu_mf_signal_source27_cur_format.m_valid = value.m_valid;
                m_ccu_mf_signal_source27_cur_format.m_fource = !m_ccu_mf_signal_source27_cur_format.m_fource;
                m_ccu_mf_signal_source27_cur_format.m_value = value.m_value;
                // The property name in the literal matches the property, source 27, exactly. The
                // same one-to-one naming holds for every property in this file, down to
                // BpuMfLook8EnableFormat.
                NotifyChanged("CcuMfSignalSource27CurrentFormat");
            }
        }

        /// <summary>
        /// CCU Signal Source 28 Current Format
        /// </summary>
        [XmlIgnore()]
        public CnaMultiFormatValue CcuMfSignalSource28CurrentFormat
        {
            get { return m_ccu_mf_signal_source28_cur_format; }
            set
            {
                // For source 28 the copy order is the same as everywhere else: valid, then flag,
                // then value. Reordering these three writes alone would not change the end state,
                // since none of them reads another.
                m_ccu_mf_signal_source28_cur_format.m_valid = value.m_valid;
                m_ccu_mf_signal_source28_cur_format.m_fource = !m_ccu_mf_signal_source28_cur_format.m_fource;
                m_ccu_mf_signal_source28_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfSignalSource28CurrentFormat");
            }
        }

        /// <summary>
        /// CCU Signal Source 29 Current Format
        /// </summary>
        [XmlIgnore()]
        public CnaMultiFormatValue CcuMfSignalSource29CurrentFormat
        {
            get { return m_ccu_mf_signal_source29_cur_format; }
            set
            {
                // The setter takes the incoming validity as given for source 29. Nothing here
                // checks whether source 29 is active, enabled, or within any expected format set
                // before storing it.
                m_ccu_mf_signal_source29_cur_format.m_valid = value.m_valid;
                m_ccu_mf_signal_source29_cur_format.m_fource = !m_ccu_mf_signal_source29_cur_format.m_fource;
                m_ccu_mf_signal_source29_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfSignalSource29CurrentFormat");
            }
        }

        /// <summary>
        /// CCU Signal Source 30 Current Format
        /// </summary>
        [XmlIgnore()]
        public CnaMultiFormatValue CcuMfSignalSource30CurrentFormat
        {
            get { return m_ccu_mf_signal_source30_cur_format; }
            set
            {
                m_ccu_mf_signal_source30_cur_format.m_valid = value.m_valid;
                m_ccu_mf_signal_source30_cur_format.m_fource = !m_ccu_mf_signal_source30_cur_format.m_fource;
                // Whatever m_value source 30 receives is kept as the new current format for that
                // slot. The previous value is overwritten without being saved anywhere, so no undo
                // is possible from this member alone.
                m_ccu_mf_signal_source30_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfSignalSource30CurrentFormat");
            }
        }

        /// <summary>
        /// CCU Signal Source 31 Current Format
        /// </summary>
        [XmlIgnore()]
        public CnaMultiFormatValue CcuMfSignalSource31CurrentFormat
        {
            get { return m_ccu_mf_signal_source31_cur_format; }
            set
            {
                m_ccu_mf_signal_source31_cur_format.m_valid = value.m_valid;
                m_ccu_mf_signal_source31_cur_format.m_fource = !m_ccu_mf_signal_source31_cur_format.m_fource;
                m_ccu_mf_signal_source31_cur_format.m_value = value.m_value;
                // Notification for source 31 follows the same rule as the others: one call per
                // set, after all writes, with this property's own name as the only argument.
                NotifyChanged("CcuMfSignalSource31CurrentFormat");
            }
        }

        /// <summary>
        /// CCU Signal Source 32 Current Format
        /// </summary>
        [XmlIgnore()]
        public CnaMultiFormatValue CcuMfSignalSource32CurrentFormat
        {
            get { return m_ccu_mf_signal_source32_cur_format; }
            set
            {
                m_ccu_mf_signal_source32_cur_format.m_valid = value.m_valid;
                m_ccu_mf_signal_source32_cur_format.m_fource = !m_ccu_mf_signal_source32_cur_format.m_fource;
                m_ccu_mf_signal_source32_cur_format.m_value = value.m_value;
                // Source 32 repeats the shared pattern with its own backing field,
                // m_ccu_mf_signal_source32_cur_format. Its flag counts writes independently of
                // sources 20 to 31.
                NotifyChanged("CcuMfSignalSource32CurrentFormat");
            }
        }

        /// <summary>
        /// CCU Signal Source 33 Current Format
        /// </summary>
        [XmlIgnore()]
        public CnaMultiFormatValue CcuMfSignalSource33CurrentFormat
        {
            get { return m_ccu_mf_signal_source33_cur_format; }
            set
            {
                m_ccu_mf_signal_source33_cur_format.m_valid = value.m_valid;
                m_ccu_mf_signal_source33_cur_format.m_fource = !m_ccu_mf_signal_source33_cur_format.m_fource;
                // Source 33's stored value is assigned in a single step from value.m_value. The
                // incoming object is not inspected for any member beyond m_valid and m_value.
                m_ccu_mf_signal_source33_cur_format.m_value = value.m_value;
                NotifyChanged("CcuMfSignalSource33CurrentFormat");
            }
        }

        /// <summary>
        /// CCU Signal Source 34 Current Format
        /// </summary>
        [XmlIgnore()]
        public CnaMultiFormatValue CcuMfSignalSource34CurrentFormat
        {
            get { return m_ccu_mf_signal_source34_cur_format; }
            set
            {
                m_ccu_mf_signal_source34_cur_format.m_valid = value.m_valid;
                m_ccu_mf_signal_source34_cur_format.m_fource = !m_ccu_mf_signal_source34_cur_format.m_fource;
                m_ccu_mf_signal_source34_cur_format.m_value = value.m_value;
                // Source 34 is the last CCU source in this file. Its notification name,
                // CcuMfSignalSource34CurrentFormat, closes the run of fifteen distinct source
                // names.
                NotifyChanged("CcuMfSignalSource34CurrentFormat");
            }
        }

        /// <summary>
        /// OETF1 Enable Format
        /// </summary>
        [XmlIgnore()]
        public CnaMultiFormatArrayValue BpuMfOetf1EnableFormat
        {
            // From here on the type is CnaMultiFormatArrayValue rather than CnaMultiFormatValue.
            // The setter still copies the same three members, so both types expose m_valid,
            // m_fource and m_value and are handled identically.
            get { return m_bpu_mf_oetf1_enable_format; }
            set
            {
                // As with the CCU sources, m_bpu_mf_oetf1_enable_format itself is never
                // reassigned. Only its members change when OETF1 is set.
                m_bpu_mf_oetf1_enable_format.m_valid = value.m_valid;
                // OETF1's flag flips independently of every other OETF and LOOK slot. Setting
                // OETF1 twice and OETF2 once leaves OETF1 at its starting flag and OETF2 inverted.
                m_bpu_mf_oetf1_enable_format.m_fource = !m_bpu_mf_oetf1_enable_format.m_fource;
                // m_value is assigned in one step rather than merged element by element. After the
                // set, the stored m_value is whatever value.m_value held, with nothing carried
                // over from the previous contents.
                m_bpu_mf_oetf1_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfOetf1EnableFormat");
            }
        }

        /// <summary>
        /// OETF2 Enable Format
        /// </summary>
        [XmlIgnore()]
        public CnaMultiFormatArrayValue BpuMfOetf2EnableFormat
        {
            get { return m_bpu_mf_oetf2_enable_format; }
            set
            {
                m_bpu_mf_oetf2_enable_format.m_valid = value.m_valid;
                m_bpu_mf_oetf2_enable_format.m_fource = !m_bpu_mf_oetf2_enable_format.m_fource;
                m_bpu_mf_oetf2_enable_format.m_value = value.m_value;
                // OETF2 notifies under BpuMfOetf2EnableFormat. Like every other property here, it
                // calls NotifyChanged even when the new valid flag and value equal the old ones.
                NotifyChanged("BpuMfOetf2EnableFormat");
            }
        }

        /// <summary>
        /// OETF3 Enable Format
        /// </summary>
        [XmlIgnore()]
        public CnaMultiFormatArrayValue BpuMfOetf3EnableFormat
        {
            get { return m_bpu_mf_oetf3_enable_format; }
            set
            {
                // A null argument for OETF3 throws on this first read. At that point m_valid,
                // m_fource and m_value are still unchanged and no notification has been sent.
                m_bpu_mf_oetf3_enable_format.m_valid = value.m_valid;
                m_bpu_mf_oetf3_enable_format.m_fource = !m_bpu_mf_oetf3_enable_format.m_fource;
                m_bpu_mf_oetf3_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfOetf3EnableFormat");
            }
        }

        /// <summary>
        /// OETF4 Enable Format
        /// </summary>
        [XmlIgnore()]
        public CnaMultiFormatArrayValue BpuMfOetf4EnableFormat
        {
            get { return m_bpu_mf_oetf4_enable_format; }
            set
            {
                m_bpu_mf_oetf4_enable_format.m_valid = value.m_valid;
                // Inverting rather than copying m_fource means a caller cannot set OETF4's flag to
                // a chosen state through this setter. It can only flip the flag by performing
                // another write.
                m_bpu_mf_oetf4_enable_format.m_fource = !m_bpu_mf_oetf4_enable_format.m_fource;
                m_bpu_mf_oetf4_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfOetf4EnableFormat");
            }
        }

        /// <summary>
        /// OETF5 Enable Format
        /// </summary>
        [XmlIgnore()]
        public CnaMultiFormatArrayValue BpuMfOetf5EnableFormat
        {
            get { return m_bpu_mf_oetf5_enable_format; }
            set
            {
                m_bpu_mf_oetf5_enable_format.m_valid = value.m_valid;
                m_bpu_mf_oetf5_enable_format.m_fource = !m_bpu_mf_oetf5_enable_format.m_fource;
                // OETF5 takes its validity straight from the caller, like every slot in this file.
                // The stored value is written even when the incoming m_valid is false.
                m_bpu_mf_oetf5_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfOetf5EnableFormat");
            }
        }

        /// <summary>
        /// OETF6 Enable Format
        /// </summary>
        [XmlIgnore()]
        public CnaMultiFormatArrayValue BpuMfOetf6EnableFormat
        {
            get { return m_bpu_mf_oetf6_enable_format; }
            set
            {
                m_bpu_mf_oetf6_enable_format.m_valid = value.m_valid;
                m_bpu_mf_oetf6_enable_format.m_fource = !m_bpu_mf_oetf6_enable_format.m_fource;
                m_bpu_mf_oetf6_enable_format.m_value = value.m_value;
                // Notification for OETF6 is issued after the value write. Anything reading
                // BpuMfOetf6EnableFormat during that call gets the fully updated object.
                NotifyChanged("BpuMfOetf6EnableFormat");
            }
        }

        /// <summary>
        /// OETF7 Enable Format
        /// </summary>
        [XmlIgnore()]
        public CnaMultiFormatArrayValue BpuMfOetf7EnableFormat
        {
            get { return m_bpu_mf_oetf7_enable_format; }
            set
            {
                m_bpu_mf_oetf7_enable_format.m_valid = value.m_valid;
                m_bpu_mf_oetf7_enable_format.m_fource = !m_bpu_mf_oetf7_enable_format.m_fource;
                // OETF7 follows the same three-step copy. Any member of CnaMultiFormatArrayValue
                // beyond the three copied here keeps its earlier content across the set.
                m_bpu_mf_oetf7_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfOetf7EnableFormat");
            }
        }

        /// <summary>
        /// OETF8 Enable Format
        /// </summary>
        [XmlIgnore()]
        public CnaMultiFormatArrayValue BpuMfOetf8EnableFormat
        {
            get { return m_bpu_mf_oetf8_enable_format; }
            set
            {
                m_bpu_mf_oetf8_enable_format.m_valid = value.m_valid;
                m_bpu_mf_oetf8_enable_format.m_fource = !m_bpu_mf_oetf8_enable_format.m_fource;
                m_bpu_mf_oetf8_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfOetf8EnableFormat");
            }
        }

        /// <summary>
        /// OETF9 Enable Format
        /// </summary>
        [XmlIgnore()]
        public CnaMultiFormatArrayValue BpuMfOetf9EnableFormat
        {
            get { return m_bpu_mf_oetf9_enable_format; }
            set
            {
                m_bpu_mf_oetf9_enable_format.m_valid = value.m_valid;
                // Two writes to OETF9 with different m_value but equal m_valid still produce two
                // flag flips. That returns the flag to where it started while the stored value has
                // changed.
                m_bpu_mf_oetf9_enable_format.m_fource = !m_bpu_mf_oetf9_enable_format.m_fource;
                m_bpu_mf_oetf9_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfOetf9EnableFormat");
            }
        }

        /// <summary>
        /// OETF10 Enable Format
        /// </summary>
        [XmlIgnore()]
        public CnaMultiFormatArrayValue BpuMfOetf10EnableFormat
        {
            get { return m_bpu_mf_oetf10_enable_format; }
            set
            {
                m_bpu_mf_oetf10_enable_format.m_valid = value.m_valid;
                m_bpu_mf_oetf10_enable_format.m_fource = !m_bpu_mf_oetf10_enable_format.m_fource;
                // OETF10 stores value.m_value without any length or content check on the incoming
                // object.
                m_bpu_mf_oetf10_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfOetf10EnableFormat");
            }
        }

        /// <summary>
        /// OETF11 Enable Format
        /// </summary>
        [XmlIgnore()]
        public CnaMultiFormatArrayValue BpuMfOetf11EnableFormat
        {
            get { return m_bpu_mf_oetf11_enable_format; }
            set
            {
                m_bpu_mf_oetf11_enable_format.m_valid = value.m_valid;
                m_bpu_mf_oetf11_enable_format.m_fource = !m_bpu_mf_oetf11_enable_format.m_fource;
                m_bpu_mf_oetf11_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfOetf11EnableFormat");
            }
        }

        /// <summary>
        /// OETF12 Enable Format
        /// </summary>
        [XmlIgnore()]
        public CnaMultiFormatArrayValue BpuMfOetf12EnableFormat
        {
            get { return m_bpu_mf_oetf12_enable_format; }
            set
            {
                m_bpu_mf_oetf12_enable_format.m_valid = value.m_valid;
                // OETF12's setter runs no comparison against the current contents. Callers that
                // want to avoid redundant notifications must skip the assignment themselves.
                m_bpu_mf_oetf12_enable_format.m_fource = !m_bpu_mf_oetf12_enable_format.m_fource;
                m_bpu_mf_oetf12_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfOetf12EnableFormat");
            }
        }

        /// <summary>
        /// OETF13 Enable Format
        /// </summary>
        [XmlIgnore()]
        public CnaMultiFormatArrayValue BpuMfOetf13EnableFormat
        {
            get { return m_bpu_mf_oetf13_enable_format; }
            set
            {
                m_bpu_mf_oetf13_enable_format.m_valid = value.m_valid;
                m_bpu_mf_oetf13_enable_format.m_fource = !m_bpu_mf_oetf13_enable_format.m_fource;
                m_bpu_mf_oetf13_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfOetf13EnableFormat");
            }
        }

        /// <summary>
        /// OETF14 Enable Format
        /// </summary>
        [XmlIgnore()]
        public CnaMultiFormatArrayValue BpuMfOetf14EnableFormat
        {
            get { return m_bpu_mf_oetf14_enable_format; }
            set
            {
                m_bpu_mf_oetf14_enable_format.m_valid = value.m_valid;
                m_bpu_mf_oetf14_enable_format.m_fource = !m_bpu_mf_oetf14_enable_format.m_fource;
                m_bpu_mf_oetf14_enable_format.m_value = value.m_value;
                // The literal BpuMfOetf14EnableFormat must match the property name exactly.
                // Nothing verifies this when the code is built.
                NotifyChanged("BpuMfOetf14EnableFormat");
            }
        }

        /// <summary>
        /// OETF15 Enable Format
        /// </summary>
        [XmlIgnore()]
        public CnaMultiFormatArrayValue BpuMfOetf15EnableFormat
        {
            get { return m_bpu_mf_oetf15_enable_format; }
            set
            {
                m_bpu_mf_oetf15_enable_format.m_valid = value.m_valid;
                m_bpu_mf_oetf15_enable_format.m_fource = !m_bpu_mf_oetf15_enable_format.m_fource;
                m_bpu_mf_oetf15_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfOetf15EnableFormat");
            }
        }

        /// <summary>
        /// OETF16 Enable Format
        /// </summary>
        [XmlIgnore()]
        public CnaMultiFormatArrayValue BpuMfOetf16EnableFormat
        {
            get { return m_bpu_mf_oetf16_enable_format; }
            set
            {
                m_bpu_mf_oetf16_enable_format.m_valid = value.m_valid;
                m_bpu_mf_oetf16_enable_format.m_fource = !m_bpu_mf_oetf16_enable_format.m_fource;
                // OETF16 keeps one backing field for its whole life. Code holding the result of an
                // earlier get and code doing a new get both see the latest member values once this
                // setter has run.
                m_bpu_mf_oetf16_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfOetf16EnableFormat");
            }
        }

        /// <summary>
        /// OETF17 Enable Format
        /// </summary>
        [XmlIgnore()]
        public CnaMultiFormatArrayValue BpuMfOetf17EnableFormat
        {
            get { return m_bpu_mf_oetf17_enable_format; }
            set
            {
                m_bpu_mf_oetf17_enable_format.m_valid = value.m_valid;
                m_bpu_mf_oetf17_enable_format.m_fource = !m_bpu_mf_oetf17_enable_format.m_fource;
                m_bpu_mf_oetf17_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfOetf17EnableFormat");
            }
        }

        /// <summary>
        /// OETF18 Enable Format
        /// </summary>
        [XmlIgnore()]
        public CnaMultiFormatArrayValue BpuMfOetf18EnableFormat
        {
            get { return m_bpu_mf_oetf18_enable_format; }
            set
            {
                m_bpu_mf_oetf18_enable_format.m_valid = value.m_valid;
                m_bpu_mf_oetf18_enable_format.m_fource = !m_bpu_mf_oetf18_enable_format.m_fource;
                // OETF18's flag after n writes is its start value if n is even and the inverse if
                // n is odd. For example, starting false, five writes leave it true.
                m_bpu_mf_oetf18_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfOetf18EnableFormat");
            }
        }

        /// <summary>
        /// OETF19 Enable Format
        /// </summary>
        [XmlIgnore()]
        public CnaMultiFormatArrayValue BpuMfOetf19EnableFormat
        {
            get { return m_bpu_mf_oetf19_enable_format; }
            set
            {
                m_bpu_mf_oetf19_enable_format.m_valid = value.m_valid;
                m_bpu_mf_oetf19_enable_format.m_fource = !m_bpu_mf_oetf19_enable_format.m_fource;
                m_bpu_mf_oetf19_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfOetf19EnableFormat");
            }
        }

        /// <summary>
        /// OETF20 Enable Format
        /// </summary>
        [XmlIgnore()]
        public CnaMultiFormatArrayValue BpuMfOetf20EnableFormat
        {
            get { return m_bpu_mf_oetf20_enable_format; }
            set
            {
                m_bpu_mf_oetf20_enable_format.m_valid = value.m_valid;
                m_bpu_mf_oetf20_enable_format.m_fource = !m_bpu_mf_oetf20_enable_format.m_fource;
                m_bpu_mf_oetf20_enable_format.m_value = value.m_value;
                // OETF20's notification is the last thing the setter does. An exception thrown by
                // NotifyChanged would surface after all three fields were already updated.
                NotifyChanged("BpuMfOetf20EnableFormat");
            }
        }

        /// <summary>
        /// OETF21 Enable Format
        /// </summary>
        [XmlIgnore()]
        public CnaMultiFormatArrayValue BpuMfOetf21EnableFormat
        {
            get { return m_bpu_mf_oetf21_enable_format; }
            set
            {
                m_bpu_mf_oetf21_enable_format.m_valid = value.m_valid;
                m_bpu_mf_oetf21_enable_format.m_fource = !m_bpu_mf_oetf21_enable_format.m_fource;
                m_bpu_mf_oetf21_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfOetf21EnableFormat");
            }
        }

        /// <summary>
        /// OETF22 Enable Format
        /// </summary>
        [XmlIgnore()]
        public CnaMultiFormatArrayValue BpuMfOetf22EnableFormat
        {
            get { return m_bpu_mf_oetf22_enable_format; }
            set
            {
                m_bpu_mf_oetf22_enable_format.m_valid = value.m_valid;
                m_bpu_mf_oetf22_enable_format.m_fource = !m_bpu_mf_oetf22_enable_format.m_fource;
                // OETF22 stores value.m_valid as is. A slot whose m_valid is false still holds the
                // m_value last written to it.
                m_bpu_mf_oetf22_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfOetf22EnableFormat");
            }
        }

        /// <summary>
        /// OETF23 Enable Format
        /// </summary>
        [XmlIgnore()]
        public CnaMultiFormatArrayValue BpuMfOetf23EnableFormat
        {
            get { return m_bpu_mf_oetf23_enable_format; }
            set
            {
                m_bpu_mf_oetf23_enable_format.m_valid = value.m_valid;
                m_bpu_mf_oetf23_enable_format.m_fource = !m_bpu_mf_oetf23_enable_format.m_fource;
                m_bpu_mf_oetf23_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfOetf23EnableFormat");
            }
        }

        /// <summary>
        /// OETF24 Enable Format
        /// </summary>
        [XmlIgnore()]
        public CnaMultiFormatArrayValue BpuMfOetf24EnableFormat
        {
            get { return m_bpu_mf_oetf24_enable_format; }
            set
            {
                m_bpu_mf_oetf24_enable_format.m_valid = value.m_valid;
                m_bpu_mf_oetf24_enable_format.m_fource = !m_bpu_mf_oetf24_enable_format.m_fource;
                // For OETF24, as for every slot, the setter never reads the stored m_value before
                // overwriting it. The prior value is lost on each set.
                m_bpu_mf_oetf24_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfOetf24EnableFormat");
            }
        }

        /// <summary>
        /// OETF25 Enable Format
        /// </summary>
        [XmlIgnore()]
        public CnaMultiFormatArrayValue BpuMfOetf25EnableFormat
        {
            get { return m_bpu_mf_oetf25_enable_format; }
            set
            {
                m_bpu_mf_oetf25_enable_format.m_valid = value.m_valid;
                m_bpu_mf_oetf25_enable_format.m_fource = !m_bpu_mf_oetf25_enable_format.m_fource;
                m_bpu_mf_oetf25_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfOetf25EnableFormat");
            }
        }

        /// <summary>
        /// OETF26 Enable Format
        /// </summary>
        [XmlIgnore()]
        public CnaMultiFormatArrayValue BpuMfOetf26EnableFormat
        {
            get { return m_bpu_mf_oetf26_enable_format; }
            set
            {
                m_bpu_mf_oetf26_enable_format.m_valid = value.m_valid;
                m_bpu_mf_oetf26_enable_format.m_fource = !m_bpu_mf_oetf26_enable_format.m_fource;
                // OETF26 notifies once per assignment regardless of content. A loop that sets it k
                // times produces k notifications and k flag flips.
                m_bpu_mf_oetf26_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfOetf26EnableFormat");
            }
        }

        /// <summary>
        /// OETF27 Enable Format
        /// </summary>
        [XmlIgnore()]
        public CnaMultiFormatArrayValue BpuMfOetf27EnableFormat
        {
            get { return m_bpu_mf_oetf27_enable_format; }
            set
            {
                m_bpu_mf_oetf27_enable_format.m_valid = value.m_valid;
                m_bpu_mf_oetf27_enable_format.m_fource = !m_bpu_mf_oetf27_enable_format.m_fource;
                m_bpu_mf_oetf27_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfOetf27EnableFormat");
            }
        }

        /// <summary>
        /// OETF28 Enable Format
        /// </summary>
        [XmlIgnore()]
        public CnaMultiFormatArrayValue BpuMfOetf28EnableFormat
        {
            get { return m_bpu_mf_oetf28_enable_format; }
            set
            {
                m_bpu_mf_oetf28_enable_format.m_valid = value.m_valid;
                m_bpu_mf_oetf28_enable_format.m_fource = !m_bpu_mf_oetf28_enable_format.m_fource;
                // OETF28 copies m_value in full from the caller. Partial updates to the value are
                // not possible through this setter; a caller must build the whole value first.
                m_bpu_mf_oetf28_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfOetf28EnableFormat");
            }
        }

        /// <summary>
        /// OETF29 Enable Format
        /// </summary>
        [XmlIgnore()]
        public CnaMultiFormatArrayValue BpuMfOetf29EnableFormat
        {
            get { return m_bpu_mf_oetf29_enable_format; }
            set
            {
                m_bpu_mf_oetf29_enable_format.m_valid = value.m_valid;
                m_bpu_mf_oetf29_enable_format.m_fource = !m_bpu_mf_oetf29_enable_format.m_fource;
                m_bpu_mf_oetf29_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfOetf29EnableFormat");
            }
        }

        /// <summary>
        /// OETF30 Enable Format
        /// </summary>
        [XmlIgnore()]
        public CnaMultiFormatArrayValue BpuMfOetf30EnableFormat
        {
            get { return m_bpu_mf_oetf30_enable_format; }
            set
            {
                m_bpu_mf_oetf30_enable_format.m_valid = value.m_valid;
                m_bpu_mf_oetf30_enable_format.m_fource = !m_bpu_mf_oetf30_enable_format.m_fource;
                // OETF30 follows the shared ordering of valid, flag, value, then notify. Moving
                // the notification above any of the writes would let listeners read stale members.
                m_bpu_mf_oetf30_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfOetf30EnableFormat");
            }
        }

        /// <summary>
        /// OETF31 Enable Format
        /// </summary>
        [XmlIgnore()]
        public CnaMultiFormatArrayValue BpuMfOetf31EnableFormat
        {
            get { return m_bpu_mf_oetf31_enable_format; }
            set
            {
                m_bpu_mf_oetf31_enable_format.m_valid = value.m_valid;
                m_bpu_mf_oetf31_enable_format.m_fource = !m_bpu_mf_oetf31_enable_format.m_fource;
                m_bpu_mf_oetf31_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfOetf31EnableFormat");
            }
        }

        /// <summary>
        /// OETF32 Enable Format
        /// </summary>
        [XmlIgnore()]
        public CnaMultiFormatArrayValue BpuMfOetf32EnableFormat
        {
            get { return m_bpu_mf_oetf32_enable_format; }
            set
            {
                m_bpu_mf_oetf32_enable_format.m_valid = value.m_valid;
                m_bpu_mf_oetf32_enable_format.m_fource = !m_bpu_mf_oetf32_enable_format.m_fource;
                // OETF32's setter touches no other slot, so writes to OETF32 cannot alter OETF31
                // or OETF33.
                m_bpu_mf_oetf32_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfOetf32EnableFormat");
            }
        }

        /// <summary>
        /// OETF33 Enable Format
        /// </summary>
        [XmlIgnore()]
        public CnaMultiFormatArrayValue BpuMfOetf33EnableFormat
        {
            get { return m_bpu_mf_oetf33_enable_format; }
            set
            {
                m_bpu_mf_oetf33_enable_format.m_valid = value.m_valid;
                m_bpu_mf_oetf33_enable_format.m_fource = !m_bpu_mf_oetf33_enable_format.m_fource;
                m_bpu_mf_oetf33_enable_format.m_value = value.m_value;
                // OETF33 is the last OETF slot. Its notification name, BpuMfOetf33EnableFormat,
                // ends the run of thirty-three OETF names.
                NotifyChanged("BpuMfOetf33EnableFormat");
            }
        }

        /// <summary>
        /// LOOK1 Enable Format
        /// </summary>
        [XmlIgnore()]
        public CnaMultiFormatArrayValue BpuMfLook1EnableFormat
        {
            // LOOK slots use the same CnaMultiFormatArrayValue type as the OETF slots, with their
            // own m_bpu_mf_lookN_enable_format backing fields, numbered 1 through 8.
            get { return m_bpu_mf_look1_enable_format; }
            set
            {
                m_bpu_mf_look1_enable_format.m_valid = value.m_valid;
                // LOOK1's flag toggles on its own. Writing every OETF slot leaves it unchanged,
                // and writing LOOK1 once inverts it regardless of the incoming m_fource.
                m_bpu_mf_look1_enable_format.m_fource = !m_bpu_mf_look1_enable_format.m_fource;
                m_bpu_mf_look1_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfLook1EnableFormat");
            }
        }

        /// <summary>
        /// LOOK2 Enable Format
        /// </summary>
        [XmlIgnore()]
        public CnaMultiFormatArrayValue BpuMfLook2EnableFormat
        {
            get { return m_bpu_mf_look2_enable_format; }
            set
            {
                m_bpu_mf_look2_enable_format.m_valid = value.m_valid;
                m_bpu_mf_look2_enable_format.m_fource = !m_bpu_mf_look2_enable_format.m_fource;
                m_bpu_mf_look2_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfLook2EnableFormat");
            }
        }

        /// <summary>
        /// LOOK3 Enable Format
        /// </summary>
        [XmlIgnore()]
        public CnaMultiFormatArrayValue BpuMfLook3EnableFormat
        {
            get { return m_bpu_mf_look3_enable_format; }
            set
            {
                m_bpu_mf_look3_enable_format.m_valid = value.m_valid;
                m_bpu_mf_look3_enable_format.m_fource = !m_bpu_mf_look3_enable_format.m_fource;
                m_bpu_mf_look3_enable_format.m_value = value.m_value;
                // LOOK3 notifies only after its m_value is stored, matching the OETF and CCU
                // properties.
                NotifyChanged("BpuMfLook3EnableFormat");
            }
        }

        /// <summary>
        /// LOOK4 Enable Format
        /// </summary>
        [XmlIgnore()]
        public CnaMultiFormatArrayValue BpuMfLook4EnableFormat
        {
            get { return m_bpu_mf_look4_enable_format; }
            set
            {
                m_bpu_mf_look4_enable_format.m_valid = value.m_valid;
                m_bpu_mf_look4_enable_format.m_fource = !m_bpu_mf_look4_enable_format.m_fource;
                m_bpu_mf_look4_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfLook4EnableFormat");
            }
        }

        /// <summary>
        /// LOOK5 Enable Format
        /// </summary>
        [XmlIgnore()]
        public CnaMultiFormatArrayValue BpuMfLook5EnableFormat
        {
            get { return m_bpu_mf_look5_enable_format; }
            set
            {
                m_bpu_mf_look5_enable_format.m_valid = value.m_valid;
                m_bpu_mf_look5_enable_format.m_fource = !m_bpu_mf_look5_enable_format.m_fource;
                // LOOK5 takes value.m_value unchecked. Whatever enable content the caller supplies
                // becomes the stored content.
                m_bpu_mf_look5_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfLook5EnableFormat");
            }
        }

        /// <summary>
        /// LOOK6 Enable Format
        /// </summary>
        [XmlIgnore()]
        public CnaMultiFormatArrayValue BpuMfLook6EnableFormat
        {
            get { return m_bpu_mf_look6_enable_format; }
            set
            {
                m_bpu_mf_look6_enable_format.m_valid = value.m_valid;
                m_bpu_mf_look6_enable_format.m_fource = !m_bpu_mf_look6_enable_format.m_fource;
                m_bpu_mf_look6_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfLook6EnableFormat");
            }
        }

        /// <summary>
        /// LOOK7 Enable Format
        /// </summary>
        [XmlIgnore()]
        public CnaMultiFormatArrayValue BpuMfLook7EnableFormat
        {
            get { return m_bpu_mf_look7_enable_format; }
            set
            {
                m_bpu_mf_look7_enable_format.m_valid = value.m_valid;
                // LOOK7's stored validity is the caller's m_valid. The setter does not derive it
                // from the enable content or from any other slot.
                m_bpu_mf_look7_enable_format.m_fource = !m_bpu_mf_look7_enable_format.m_fource;
                m_bpu_mf_look7_enable_format.m_value = value.m_value;
                NotifyChanged("BpuMfLook7EnableFormat");
            }
        }

        /// <summary>
        /// LOOK8 Enable Format
        /// </summary>
        [XmlIgnore()]
        public CnaMultiFormatArrayValue BpuMfLook8EnableFormat
        {
            get { return m_bpu_mf_look8_enable_format; }
            set
            {
                m_bpu_mf_look8_enable_format.m_valid = value.m_valid;
                m_bpu_mf_look8_enable_format.m_fource = !m_bpu_mf_look8_enable_format.m_fource;
                m_bpu_mf_look8_enable_format.m_value = value.m_value;
                // LOOK8 is the last property here and keeps the same contract as the other
                // fifty-five: copy valid, flip flag, copy value, then notify with its own name.
                NotifyChanged("BpuMfLook8EnableFormat");
            }
        }

#endregion - プロパティ

    }
}
