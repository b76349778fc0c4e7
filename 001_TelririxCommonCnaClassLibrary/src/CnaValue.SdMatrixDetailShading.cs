/*
 * Holds one partial section of CnaValue's settings: four SD matrix coefficients, sixteen hue and
 * sixteen saturation entries, detail and 4K detail settings, cross color reduction, white and
 * black shading, and an auto white shading status. Every property wraps a stored Cna*Value object
 * and follows the same setter pattern: copy m_valid, flip m_fource, copy m_value, then call
 * NotifyChanged with the property's own name. Each setter writes into the stored field's members
 * and never reassigns the field. All properties except WhiteShadingAutoWhiteShading carry
 * XmlElement, so XmlSerializer writes and reads them as child elements named after the property.
 */
namespace Telririx.Common.CnaClassLibrary{
    // this is the interface of all the data that obtained from the Cna server
    // it includes the data of the control part and the I/O part
    public partial class CnaValue : System.ComponentModel.INotifyPropertyChanged {
        // the data of the control part
        
        // matrix coefficients part
        #region definition of matrix coefficients part
        [System.Xml.Serialization.XmlElement]
        public CnaShortValue SD_MatrixBR {
            // The getter hands back the stored m_sd_matrix_br field rather than building a value,
            // so readers see m_valid, m_fource and m_value as the most recent setter left them.
            get { return m_sd_matrix_br; }
            // The setter never assigns m_sd_matrix_br itself. It copies the incoming object's
            // m_valid and m_value into the stored one, so the field holds the same object across
            // every assignment.
            set {
                m_sd_matrix_br.m_valid = value.m_valid;
                // m_fource is inverted on every assignment and never copied from value. Starting
                // from false, the first set makes it true and a second set makes it false again,
                // whether or not the value changed, so two assignments of the same number still
                // leave a different flag state after each one.
                m_sd_matrix_br.m_fource = !m_sd_matrix_br.m_fource;
                m_sd_matrix_br.m_value = value.m_value;
                // NotifyChanged runs only after all three members are written, so a handler that
                // reads SD_MatrixBR sees the new validity and value together. The literal must
                // match the property name exactly, or listeners bound by name will not see the
                // change.
                NotifyChanged("SD_MatrixBR");
            }
        }

        /// <summary>
        /// XmlElement makes XmlSerializer write this property as an SD_MatrixRB element. Reading
        /// the XML back assigns through the setter below, so loading a document flips m_fource and
        /// raises a notification like any other set.
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public CnaShortValue SD_MatrixRB {
            get { return m_sd_matrix_rb; }
            // m_valid is copied as given. An invalid incoming value marks the stored value invalid
            // too, and its m_value is still copied.
            set {
                m_sd_matrix_rb.m_valid = value.m_valid;
                // The flag is flipped before m_value is written. No handler runs until
                // NotifyChanged, so the order of these three writes is not visible to listeners.
                m_sd_matrix_rb.m_fource = !m_sd_matrix_rb.m_fource;
                m_sd_matrix_rb.m_value = value.m_value;
                NotifyChanged("SD_MatrixRB");
            }
        }

        [System.Xml.Serialization.XmlElement]
        public CnaShortValue SD_MatrixGR {
            // Every getter in this file returns its backing field directly. Changes a caller makes
            // through the returned object bypass the m_fource flip and NotifyChanged that only the
            // setter performs.
            get { return m_sd_matrix_gr; }
            set {
                // Only m_valid and m_value are read from the incoming object. Its own m_fource is
                // ignored, so a caller cannot set the stored flag to a chosen state.
                m_sd_matrix_gr.m_valid = value.m_valid;
                m_sd_matrix_gr.m_fource = !m_sd_matrix_gr.m_fource;
                m_sd_matrix_gr.m_value = value.m_value;
                // The name given here is what PropertyChanged listeners receive, so it follows the
                // property name and not the backing field's name m_sd_matrix_gr.
                NotifyChanged("SD_MatrixGR");
            }
        }

        [System.Xml.Serialization.XmlElement]
        public CnaShortValue SD_MatrixBG {
            get { return m_sd_matrix_bg; }
            set {
                // Same copy, flip, copy, notify sequence as SD_MatrixBR. This is the last of the
                // four SD coefficient properties before the hue and saturation tables.
                m_sd_matrix_bg.m_valid = value.m_valid;
                m_sd_matrix_bg.m_fource = !m_sd_matrix_bg.m_fource;
                m_sd_matrix_bg.m_value = value.m_value;
                NotifyChanged("SD_MatrixBG");
            }
        }

        [System.Xml.Serialization.XmlElement]
        public CnaShortValue SD_Matrix1Hue {
            // The sixteen hue properties SD_Matrix1Hue to SD_Matrix16Hue each have their own
            // backing field, m_sd_matrix1_hue to m_sd_matrix16_hue. They are separate properties,
            // not an indexed array, so each one serializes and notifies on its own.
            get { return m_sd_matrix1_hue; }
            set {
                // Hue entries are CnaShortValue like the coefficients, so validity and value
                // travel together and are copied member by member.
                m_sd_matrix1_hue.m_valid = value.m_valid;
                m_sd_matrix1_hue.m_fource = !m_sd_matrix1_hue.m_fource;
                m_sd_matrix1_hue.m_value = value.m_value;
                // Setting hue entry 1 notifies only SD_Matrix1Hue. No other hue or saturation
                // entry is announced, even though they belong to the same table.
                NotifyChanged("SD_Matrix1Hue");
            }
        }
        [System.Xml.Serialization.XmlElement]
        public CnaShortValue SD_Matrix2Hue {
            // The hue number in the property name, the field name and the notification string must
            // stay in step: SD_Matrix2Hue reads m_sd_matrix2_hue and notifies "SD_Matrix2Hue".
            get { return m_sd_matrix2_hue; }
            set {
                m_sd_matrix2_hue.m_valid = value.m_valid;
                // Each hue entry has its own m_fource, so assigning entry 2 twice returns only
                // entry 2's flag to where it started and leaves entries 1 and 3 untouched.
                m_sd_matrix2_hue.m_fource = !m_sd_matrix2_hue.m_fource;
                m_sd_matrix2_hue.m_value = value.m_value;
                NotifyChanged("SD_Matrix2Hue");
            }
        }

        [System.Xml.Serialization.XmlElement]
        public CnaShortValue SD_Matrix3Hue {
            get { return m_sd_matrix3_hue; }
            set {
                // Hue 3 copies validity before flipping the flag, the same order as every other
                // property here, so all properties can be updated and read the same way.
                m_sd_matrix3_hue.m_valid = value.m_valid;
                m_sd_matrix3_hue.m_fource = !m_sd_matrix3_hue.m_fource;
                m_sd_matrix3_hue.m_value = value.m_value;
                NotifyChanged("SD_Matrix3Hue");
            }
        }

        [System.Xml.Serialization.XmlElement]
        public CnaShortValue SD_Matrix4Hue {
            // For hue 4 the getter returns m_sd_matrix4_hue. If an index is edited in only one
            // place, the property reads one entry and writes or reports another.
            get { return m_sd_matrix4_hue; }
            set {
                m_sd_matrix4_hue.m_valid = value.m_valid;
                m_sd_matrix4_hue.m_fource = !m_sd_matrix4_hue.m_fource;
                // The value is copied as a short with no range check, so any short the caller
                // supplies, negative or positive, is stored.
                m_sd_matrix4_hue.m_value = value.m_value;
                NotifyChanged("SD_Matrix4Hue");
            }
        }

        [System.Xml.Serialization.XmlElement]
        public CnaShortValue SD_Matrix5Hue {
            // Hue 5 follows the pattern: the getter exposes the field and the setter updates it
            // member by member.
            get { return m_sd_matrix5_hue; }
            set {
                m_sd_matrix5_hue.m_valid = value.m_valid;
                m_sd_matrix5_hue.m_fource = !m_sd_matrix5_hue.m_fource;
                m_sd_matrix5_hue.m_value = value.m_value;
                // The notification goes out even if the new m_value and m_valid equal the old
                // ones, because the setter does not compare before writing.
                NotifyChanged("SD_Matrix5Hue");
            }
        }

        [System.Xml.Serialization.XmlElement]
        public CnaShortValue SD_Matrix6Hue {
            get { return m_sd_matrix6_hue; }
            set {
                // Hue 6 validity is taken from the incoming value. Assigning an object with
                // m_valid false marks this entry invalid while still writing its m_value.
                m_sd_matrix6_hue.m_valid = value.m_valid;
                m_sd_matrix6_hue.m_fource = !m_sd_matrix6_hue.m_fource;
                m_sd_matrix6_hue.m_value = value.m_value;
                NotifyChanged("SD_Matrix6Hue");
            }
        }

        [System.Xml.Serialization.XmlElement]
        public CnaShortValue SD_Matrix7Hue {
            // Hue 7 getter: returns m_sd_matrix7_hue as it stands.
            get { return m_sd_matrix7_hue; }
            set {
                m_sd_matrix7_hue.m_valid = value.m_valid;
                // Hue 7's own flag is flipped, so a listener comparing it with a saved copy can
                // tell that an assignment happened since the copy was taken.
                m_sd_matrix7_hue.m_fource = !m_sd_matrix7_hue.m_fource;
                m_sd_matrix7_hue.m_value = value.m_value;
                NotifyChanged("SD_Matrix7Hue");
            }
        }

        [System.Xml.Serialization.XmlElement]
        public CnaShortValue SD_Matrix8Hue {
            // Hue 8 getter: returns m_sd_matrix8_hue.
            get { return m_sd_matrix8_hue; }
            set {
                m_sd_matrix8_hue.m_valid = value.m_valid;
                m_sd_matrix8_hue.m_fource = !m_sd_matrix8_hue.m_fource;
                m_sd_matrix8_hue.m_value = value.m_value;
                // Raised after hue 8's fields are updated, with the literal "SD_Matrix8Hue".
                NotifyChanged("SD_Matrix8Hue");
            }
        }

        [System.Xml.Serialization.XmlElement]
        public CnaShortValue SD_Matrix9Hue {
            // Hue 9 getter: returns the stored m_sd_matrix9_hue object.
            get { return m_sd_matrix9_hue; }
            set {
                m_sd_matrix9_hue.m_valid = value.m_valid;
                // For hue 9 the flag parity counts assignments. After three sets starting from
                // false, m_fource is true; after four it is false again.
                m_sd_matrix9_hue.m_fource = !m_sd_matrix9_hue.m_fource;
                m_sd_matrix9_hue.m_value = value.m_value;
                NotifyChanged("SD_Matrix9Hue");
            }
        }

        [System.Xml.Serialization.XmlElement]
        public CnaShortValue SD_Matrix10Hue {
            // From hue 10 up the field names use two digits, m_sd_matrix10_hue and so on, with no
            // padding on the single-digit entries.
            get { return m_sd_matrix10_hue; }
            set {
                m_sd_matrix10_hue.m_valid = value.m_valid;
                m_sd_matrix10_hue.m_fource = !m_sd_matrix10_hue.m_fource;
                // Hue 10's value is written last, just before notification.
                m_sd_matrix10_hue.m_value = value.m_value;
                NotifyChanged("SD_Matrix10Hue");
            }
        }
        [System.Xml.Serialization.XmlElement]
        public CnaShortValue SD_Matrix11Hue {
            // Hue 11 getter: returns m_sd_matrix11_hue.
            get { return m_sd_matrix11_hue; }
            set {
                m_sd_matrix11_hue.m_valid = value.m_valid;
                m_sd_matrix11_hue.m_fource = !m_sd_matrix11_hue.m_fource;
                m_sd_matrix11_hue.m_value = value.m_value;
                // Notifies "SD_Matrix11Hue" once per assignment.
                NotifyChanged("SD_Matrix11Hue");
            }
        }

        [System.Xml.Serialization.XmlElement]
        public CnaShortValue SD_Matrix12Hue {
            // Hue 12 getter: returns m_sd_matrix12_hue.
            get { return m_sd_matrix12_hue; }
            set {
                // Hue 12 validity is copied from the argument.
                m_sd_matrix12_hue.m_valid = value.m_valid;
                m_sd_matrix12_hue.m_fource = !m_sd_matrix12_hue.m_fource;
                m_sd_matrix12_hue.m_value = value.m_value;
                NotifyChanged("SD_Matrix12Hue");
            }
        }

        [System.Xml.Serialization.XmlElement]
        public CnaShortValue SD_Matrix13Hue {
            // Hue 13 getter: returns m_sd_matrix13_hue.
            get { return m_sd_matrix13_hue; }
            set {
                m_sd_matrix13_hue.m_valid = value.m_valid;
                // Hue 13 flag is flipped on every set.
                m_sd_matrix13_hue.m_fource = !m_sd_matrix13_hue.m_fource;
                m_sd_matrix13_hue.m_value = value.m_value;
                NotifyChanged("SD_Matrix13Hue");
            }
        }

        [System.Xml.Serialization.XmlElement]
        public CnaShortValue SD_Matrix14Hue {
            // Hue 14 getter: returns m_sd_matrix14_hue.
            get { return m_sd_matrix14_hue; }
            set {
                m_sd_matrix14_hue.m_valid = value.m_valid;
                m_sd_matrix14_hue.m_fource = !m_sd_matrix14_hue.m_fource;
                // Hue 14 value is copied from the argument.
                m_sd_matrix14_hue.m_value = value.m_value;
                NotifyChanged("SD_Matrix14Hue");
            }
        }

        [System.Xml.Serialization.XmlElement]
        public CnaShortValue SD_Matrix15Hue {
            // Hue 15 getter: returns m_sd_matrix15_hue.
            get { return m_sd_matrix15_hue; }
            set {
                m_sd_matrix15_hue.m_valid = value.m_valid;
                m_sd_matrix15_hue.m_fource = !m_sd_matrix15_hue.m_fource;
                m_sd_matrix15_hue.m_value = value.m_value;
                // Announces hue 15 by its property name.
                NotifyChanged("SD_Matrix15Hue");
            }
        }

        [System.Xml.Serialization.XmlElement]
        public CnaShortValue SD_Matrix16Hue {
            // Hue 16 is the last hue entry, matching sixteen saturation entries below, one for
            // each hue index.
            get { return m_sd_matrix16_hue; }
            set {
                m_sd_matrix16_hue.m_valid = value.m_valid;
                m_sd_matrix16_hue.m_fource = !m_sd_matrix16_hue.m_fource;
                m_sd_matrix16_hue.m_value = value.m_value;
                // Completes the hue table. Saturation entries start next and use their own fields,
                // so a hue change never notifies a saturation property.
                NotifyChanged("SD_Matrix16Hue");
            }
        }

        [System.Xml.Serialization.XmlElement]
        public CnaShortValue SD_Matrix1Saturation {
            // SD_Matrix1Saturation pairs by index with SD_Matrix1Hue, but the two are stored and
            // set separately. Updating both takes two assignments and raises two notifications.
            get { return m_sd_matrix1_saturation; }
            set {
                m_sd_matrix1_saturation.m_valid = value.m_valid;
                // Saturation entries flip their own m_fource independently of the hue entry with
                // the same index.
                m_sd_matrix1_saturation.m_fource = !m_sd_matrix1_saturation.m_fource;
                m_sd_matrix1_saturation.m_value = value.m_value;
                // Notifies "SD_Matrix1Saturation", again as a literal that must match the property
                // name.
                NotifyChanged("SD_Matrix1Saturation");
            }
        }

        [System.Xml.Serialization.XmlElement]
        public CnaShortValue SD_Matrix2Saturation {
            // Saturation 2 getter: returns m_sd_matrix2_saturation.
            get { return m_sd_matrix2_saturation; }
            set {
                m_sd_matrix2_saturation.m_valid = value.m_valid;
                // Saturation 2 flag flips on each set.
                m_sd_matrix2_saturation.m_fource = !m_sd_matrix2_saturation.m_fource;
                m_sd_matrix2_saturation.m_value = value.m_value;
                NotifyChanged("SD_Matrix2Saturation");
            }
        }

        [System.Xml.Serialization.XmlElement]
        public CnaShortValue SD_Matrix3Saturation {
            // Saturation 3 getter: returns m_sd_matrix3_saturation.
            get { return m_sd_matrix3_saturation; }
            set {
                m_sd_matrix3_saturation.m_valid = value.m_valid;
                m_sd_matrix3_saturation.m_fource = !m_sd_matrix3_saturation.m_fource;
                // Saturation 3 value is copied as a short.
                m_sd_matrix3_saturation.m_value = value.m_value;
                NotifyChanged("SD_Matrix3Saturation");
            }
        }

        [System.Xml.Serialization.XmlElement]
        public CnaShortValue SD_Matrix4Saturation {
            // Saturation 4 getter: returns m_sd_matrix4_saturation.
            get { return m_sd_matrix4_saturation; }
            set {
                m_sd_matrix4_saturation.m_valid = value.m_valid;
                m_sd_matrix4_saturation.m_fource = !m_sd_matrix4_saturation.m_fource;
                m_sd_matrix4_saturation.m_value = value.m_value;
                // Notifies saturation 4 after its fields are updated.
                NotifyChanged("SD_Matrix4Saturation");
            }
        }

        [System.Xml.Serialization.XmlElement]
        public CnaShortValue SD_Matrix5Saturation {
            // Saturation 5 getter: returns m_sd_matrix5_saturation.
            get { return m_sd_matrix5_saturation; }
            set {
                // Saturation 5 validity is copied from the argument.
                m_sd_matrix5_saturation.m_valid = value.m_valid;
                m_sd_matrix5_saturation.m_fource = !m_sd_matrix5_saturation.m_fource;
                m_sd_matrix5_saturation.m_value = value.m_value;
                NotifyChanged("SD_Matrix5Saturation");
            }
        }

        [System.Xml.Serialization.XmlElement]
        public CnaShortValue SD_Matrix6Saturation {
            // Saturation 6 getter: returns m_sd_matrix6_saturation.
            get { return m_sd_matrix6_saturation; }
            set {
                m_sd_matrix6_saturation.m_valid = value.m_valid;
                m_sd_matrix6_saturation.m_fource = !m_sd_matrix6_saturation.m_fource;
                m_sd_matrix6_saturation.m_value = value.m_value;
                // Notifies "SD_Matrix6Saturation".
                NotifyChanged("SD_Matrix6Saturation");
            }
        }

        [System.Xml.Serialization.XmlElement]
        public CnaShortValue SD_Matrix7Saturation {
            // Saturation 7 getter: returns m_sd_matrix7_saturation.
            get { return m_sd_matrix7_saturation; }
            set {
                m_sd_matrix7_saturation.m_valid = value.m_valid;
                // Saturation 7 flag flips whether or not the value changed.
                m_sd_matrix7_saturation.m_fource = !m_sd_matrix7_saturation.m_fource;
                m_sd_matrix7_saturation.m_value = value.m_value;
                NotifyChanged("SD_Matrix7Saturation");
            }
        }

        [System.Xml.Serialization.XmlElement]
        public CnaShortValue SD_Matrix8Saturation {
            // Saturation 8 getter: returns m_sd_matrix8_saturation.
            get { return m_sd_matrix8_saturation; }
            set {
                m_sd_matrix8_saturation.m_valid = value.m_valid;
                m_sd_matrix8_saturation.m_fource = !m_sd_matrix8_saturation.m_fource;
                // Saturation 8 value is copied last.
                m_sd_matrix8_saturation.m_value = value.m_value;
                NotifyChanged("SD_Matrix8Saturation");
            }
        }

        [System.Xml.Serialization.XmlElement]
        public CnaShortValue SD_Matrix9Saturation {
            // Saturation 9 getter: returns m_sd_matrix9_saturation.
            get { return m_sd_matrix9_saturation; }
            set {
                m_sd_matrix9_saturation.m_valid = value.m_valid;
                m_sd_matrix9_saturation.m_fource = !m_sd_matrix9_saturation.m_fource;
                m_sd_matrix9_saturation.m_value = value.m_value;
                // Notifies saturation 9.
                NotifyChanged("SD_Matrix9Saturation");
            }
        }

        [System.Xml.Serialization.XmlElement]
        public CnaShortValue SD_Matrix10Saturation {
            // Saturation 10 getter: returns m_sd_matrix10_saturation.
            get { return m_sd_matrix10_saturation; }
            set {
                // Saturation 10 validity is copied from the argument.
                m_sd_matrix10_saturation.m_valid = value.m_valid;
                m_sd_matrix10_saturation.m_fource = !m_sd_matrix10_saturation.m_fource;
                m_sd_matrix10_saturation.m_value = value.m_value;
                NotifyChanged("SD_Matrix10Saturation");
            }
        }

        [System.Xml.Serialization.XmlElement]
        public CnaShortValue SD_Matrix11Saturation {
            // Saturation 11 getter: returns m_sd_matrix11_saturation.
            get { return m_sd_matrix11_saturation; }
            set {
                m_sd_matrix11_saturation.m_valid = value.m_valid;
                m_sd_matrix11_saturation.m_fource = !m_sd_matrix11_saturation.m_fource;
                m_sd_matrix11_saturation.m_value = value.m_value;
                // Notifies saturation 11.
                NotifyChanged("SD_Matrix11Saturation");
            }
        }

        [System.Xml.Serialization.XmlElement]
        public CnaShortValue SD_Matrix12Saturation {
            // Saturation 12 getter: returns m_sd_matrix12_saturation.
            get { return m_sd_matrix12_saturation; }
            set {
                m_sd_matrix12_saturation.m_valid = value.m_valid;
                // Saturation 12 flag flips on each set.
                m_sd_matrix12_saturation.m_fource = !m_sd_matrix12_saturation.m_fource;
                m_sd_matrix12_saturation.m_value = value.m_value;
                NotifyChanged("SD_Matrix12Saturation");
            }
        }

        [System.Xml.Serialization.XmlElement]
        public CnaShortValue SD_Matrix13Saturation {
            // Saturation 13 getter: returns m_sd_matrix13_saturation.
            get { return m_sd_matrix13_saturation; }
            set {
                m_sd_matrix13_saturation.m_valid = value.m_valid;
                m_sd_matrix13_saturation.m_fource = !m_sd_matrix13_saturation.m_fource;
                // Saturation 13 value is copied from the argument.
                m_sd_matrix13_saturation.m_value = value.m_value;
                NotifyChanged("SD_Matrix13Saturation");
            }
        }

        [System.Xml.Serialization.XmlElement]
        public CnaShortValue SD_Matrix14Saturation {
            // Saturation 14 getter: returns m_sd_matrix14_saturation.
            get { return m_sd_matrix14_saturation; }
            set {
                m_sd_matrix14_saturation.m_valid = value.m_valid;
                m_sd_matrix14_saturation.m_fource = !m_sd_matrix14_saturation.m_fource;
                m_sd_matrix14_saturation.m_value = value.m_value;
                // Notifies saturation 14.
                NotifyChanged("SD_Matrix14Saturation");
            }
        }

        [System.Xml.Serialization.XmlElement]
        public CnaShortValue SD_Matrix15Saturation {
            // Saturation 15 getter: returns m_sd_matrix15_saturation.
            get { return m_sd_matrix15_saturation; }
            set {
                m_sd_matrix15_saturation.m_valid = value.m_valid;
                // Saturation 15 flag flips on each set.
                m_sd_matrix15_saturation.m_fource = !m_sd_matrix15_saturation.m_fource;
                m_sd_matrix15_saturation.m_value = value.m_value;
                NotifyChanged("SD_Matrix15Saturation");
            }
        }

        [System.Xml.Serialization.XmlElement]
        public CnaShortValue SD_Matrix16Saturation {
            // Saturation 16 is the last entry in the table.
            get { return m_sd_matrix16_saturation; }
            set {
                m_sd_matrix16_saturation.m_valid = value.m_valid;
                m_sd_matrix16_saturation.m_fource = !m_sd_matrix16_saturation.m_fource;
                m_sd_matrix16_saturation.m_value = value.m_value;
                // Closes the matrix region. The detail settings that follow use the same setter
                // pattern.
                NotifyChanged("SD_Matrix16Saturation");
            }
        }
        #endregion

        // detail control part
        #region definition of detail control part
        [System.Xml.Serialization.XmlElement]
        public CnaBoolValue SD_DetailOn {
            // SD_DetailOn is a CnaBoolValue, so m_value here is the on or off state, while the
            // other detail settings below are CnaShortValue.
            get { return m_sd_detail_on; }
            set {
                m_sd_detail_on.m_valid = value.m_valid;
                // The boolean setting flips m_fource in the same way, so switching it on twice in
                // a row still changes the flag each time.
                m_sd_detail_on.m_fource = !m_sd_detail_on.m_fource;
                m_sd_detail_on.m_value = value.m_value;
                // Notifying SD_DetailOn does not notify the dependent-looking detail level or
                // limiter properties; each raises its own name only when assigned.
                NotifyChanged("SD_DetailOn");
            }
        }

        // detail level
        [System.Xml.Serialization.XmlElement]
        public CnaShortValue SD_DetailLevel {
            // Detail level getter: returns m_sd_detail_level.
            get { return m_sd_detail_level; }
            set {
                m_sd_detail_level.m_valid = value.m_valid;
                m_sd_detail_level.m_fource = !m_sd_detail_level.m_fource;
                // Level is stored as given. Nothing here ties it to SD_DetailOn or clamps it to a
                // range.
                m_sd_detail_level.m_value = value.m_value;
                NotifyChanged("SD_DetailLevel");
            }
        }

        // detail limiter
        [System.Xml.Serialization.XmlElement]
        public CnaShortValue SD_DetailLimiter {
            // Detail limiter getter: returns m_sd_detail_limiter.
            get { return m_sd_detail_limiter; }
            set {
                m_sd_detail_limiter.m_valid = value.m_valid;
                m_sd_detail_limiter.m_fource = !m_sd_detail_limiter.m_fource;
                m_sd_detail_limiter.m_value = value.m_value;
                // Notifies "SD_DetailLimiter".
                NotifyChanged("SD_DetailLimiter");
            }
        }

        // detail white limiter
        [System.Xml.Serialization.XmlElement]
        public CnaShortValue SD_DetailWhiteLimiter {
            // The white and black limiters have separate fields from the general limiter, so
            // setting SD_DetailLimiter leaves both of them unchanged.
            get { return m_sd_detail_white_limiter; }
            set {
                m_sd_detail_white_limiter.m_valid = value.m_valid;
                m_sd_detail_white_limiter.m_fource = !m_sd_detail_white_limiter.m_fource;
                m_sd_detail_white_limiter.m_value = value.m_value;
                // Notifies the white limiter only.
                NotifyChanged("SD_DetailWhiteLimiter");
            }
        }

        // detail black limiter
        [System.Xml.Serialization.XmlElement]
        public CnaShortValue SD_DetailBlackLimiter {
            // Black limiter getter: returns m_sd_detail_black_limiter.
            get { return m_sd_detail_black_limiter; }
            set {
                m_sd_detail_black_limiter.m_valid = value.m_valid;
                // Black limiter flag flips on each set.
                m_sd_detail_black_limiter.m_fource = !m_sd_detail_black_limiter.m_fource;
                m_sd_detail_black_limiter.m_value = value.m_value;
                NotifyChanged("SD_DetailBlackLimiter");
            }
        }

        // detail crispening
        [System.Xml.Serialization.XmlElement]
        public CnaShortValue SD_DetailCrispening {
            // Crispening getter: returns m_sd_detail_crispening.
            get { return m_sd_detail_crispening; }
            set {
                m_sd_detail_crispening.m_valid = value.m_valid;
                m_sd_detail_crispening.m_fource = !m_sd_detail_crispening.m_fource;
                // Crispening value is copied as a short with no adjustment.
                m_sd_detail_crispening.m_value = value.m_value;
                NotifyChanged("SD_DetailCrispening");
            }
        }

        // detail frequency
        [System.Xml.Serialization.XmlElement]
        public CnaShortValue SD_DetailFrequency {
            // Frequency getter: returns m_sd_detail_frequency.
            get { return m_sd_detail_frequency; }
            set {
                m_sd_detail_frequency.m_valid = value.m_valid;
                m_sd_detail_frequency.m_fource = !m_sd_detail_frequency.m_fource;
                m_sd_detail_frequency.m_value = value.m_value;
                // Notifies "SD_DetailFrequency".
                NotifyChanged("SD_DetailFrequency");
            }
        }

        // detail h/v ratio
        [System.Xml.Serialization.XmlElement]
        public CnaShortValue SD_DetailHvRatio {
            // The h/v ratio is a single CnaShortValue. Any ratio meaning lives in the stored short
            // and is not split or computed here.
            get { return m_sd_detail_hv_ratio; }
            set {
                m_sd_detail_hv_ratio.m_valid = value.m_valid;
                m_sd_detail_hv_ratio.m_fource = !m_sd_detail_hv_ratio.m_fource;
                // The ratio value is written unchanged.
                m_sd_detail_hv_ratio.m_value = value.m_value;
                NotifyChanged("SD_DetailHvRatio");
            }
        }

        // detail level depend
        [System.Xml.Serialization.XmlElement]
        public CnaShortValue SD_DetailLevelDepend {
            // Level depend getter: returns m_sd_detail_level_depend.
            get { return m_sd_detail_level_depend; }
            set {
                m_sd_detail_level_depend.m_valid = value.m_valid;
                m_sd_detail_level_depend.m_fource = !m_sd_detail_level_depend.m_fource;
                m_sd_detail_level_depend.m_value = value.m_value;
                // Notifies "SD_DetailLevelDepend".
                NotifyChanged("SD_DetailLevelDepend");
            }
        }

        // detail comb
        [System.Xml.Serialization.XmlElement]
        public CnaShortValue SD_DetailComb {
            // Comb getter: returns m_sd_detail_comb.
            get { return m_sd_detail_comb; }
            set {
                m_sd_detail_comb.m_valid = value.m_valid;
                m_sd_detail_comb.m_fource = !m_sd_detail_comb.m_fource;
                m_sd_detail_comb.m_value = value.m_value;
                // Last SD detail property. Its notification ends the SD detail group.
                NotifyChanged("SD_DetailComb");
            }
        }
        #endregion

        // 4k detail control part (only for AD825)
        #region 4k detail control part (only for AD825)
        // 4k detail level
        [System.Xml.Serialization.XmlElement]
        public CnaShortValue Detail4K_Level {
            // The 4K detail properties use m_4k_* fields separate from the SD detail fields, so
            // Detail4K_Level and SD_DetailLevel never affect each other.
            get { return m_4k_detail_level; }
            set {
                m_4k_detail_level.m_valid = value.m_valid;
                // The 4K level flag flips independently of the SD level flag.
                m_4k_detail_level.m_fource = !m_4k_detail_level.m_fource;
                m_4k_detail_level.m_value = value.m_value;
                // The notification name uses the Detail4K_ prefix, which differs from the m_4k_
                // field prefix. Listeners must use the property name.
                NotifyChanged("Detail4K_Level");
            }
        }

        // 4k detail limiter
        [System.Xml.Serialization.XmlElement]
        public CnaShortValue Detail4K_Limiter {
            // 4K limiter getter: returns m_4k_detail_limiter.
            get { return m_4k_detail_limiter; }
            set {
                m_4k_detail_limiter.m_valid = value.m_valid;
                m_4k_detail_limiter.m_fource = !m_4k_detail_limiter.m_fource;
                m_4k_detail_limiter.m_value = value.m_value;
                // Notifies "Detail4K_Limiter".
                NotifyChanged("Detail4K_Limiter");
            }
        }

        // 4k detail crispening
        [System.Xml.Serialization.XmlElement]
        public CnaShortValue Detail4K_Crispening {
            // 4K crispening getter: returns m_4k_detail_crispening.
            get { return m_4k_detail_crispening; }
            set {
                m_4k_detail_crispening.m_valid = value.m_valid;
                m_4k_detail_crispening.m_fource = !m_4k_detail_crispening.m_fource;
                // The value is copied as given. Nothing in this setter checks which device is
                // connected before storing it.
                m_4k_detail_crispening.m_value = value.m_value;
                NotifyChanged("Detail4K_Crispening");
            }
        }

        // 4k detail level depend
        [System.Xml.Serialization.XmlElement]
        public CnaShortValue Detail4K_LevelDepend {
            // 4K level depend getter: returns m_4k_detail_level_depend.
            get { return m_4k_detail_level_depend; }
            set {
                m_4k_detail_level_depend.m_valid = value.m_valid;
                m_4k_detail_level_depend.m_fource = !m_4k_detail_level_depend.m_fource;
                m_4k_detail_level_depend.m_value = value.m_value;
                // Final 4K detail notification.
                NotifyChanged("Detail4K_LevelDepend");
            }
        }
        #endregion

        // cross color reduce part
        #region definition of cross color reduce part
        // color reduce cross color reduce on
        [System.Xml.Serialization.XmlElement]
        public CnaBoolValue CrossColorReduceOn {
            // CrossColorReduceOn is a CnaBoolValue, while its level and coring are
            // SD_DetailCrsCol* CnaShortValue properties backed by m_sd_detail_cc_* fields. The
            // group's names do not share one prefix.
            get { return m_cross_color_reduce_on; }
            set {
                m_cross_color_reduce_on.m_valid = value.m_valid;
                m_cross_color_reduce_on.m_fource = !m_cross_color_reduce_on.m_fource;
                // The on or off state is copied, and the level and coring values below are not
                // touched.
                m_cross_color_reduce_on.m_value = value.m_value;
                NotifyChanged("CrossColorReduceOn");
            }
        }

        // color reduce cross color reduce level
        [System.Xml.Serialization.XmlElement]
        public CnaShortValue SD_DetailCrsColLevel {
            // Cross color level getter: returns m_sd_detail_cc_level.
            get { return m_sd_detail_cc_level; }
            set {
                m_sd_detail_cc_level.m_valid = value.m_valid;
                m_sd_detail_cc_level.m_fource = !m_sd_detail_cc_level.m_fource;
                m_sd_detail_cc_level.m_value = value.m_value;
                // Notifies "SD_DetailCrsColLevel", the property name, not the cc field name.
                NotifyChanged("SD_DetailCrsColLevel");
            }
        }

        // color reduce cross color reduce coring
        [System.Xml.Serialization.XmlElement]
        public CnaShortValue SD_DetailCrsColCoring {
            // Coring getter: returns m_sd_detail_cc_coring.
            get { return m_sd_detail_cc_coring; }
            set {
                m_sd_detail_cc_coring.m_valid = value.m_valid;
                m_sd_detail_cc_coring.m_fource = !m_sd_detail_cc_coring.m_fource;
                m_sd_detail_cc_coring.m_value = value.m_value;
                // Ends the cross color group.
                NotifyChanged("SD_DetailCrsColCoring");
            }
        }
        #endregion

        //white shading part
        #region definition of white shading part
        // white shading h saw r
        [System.Xml.Serialization.XmlElement]
        public CnaShortValue WhiteShadingHSawR {
            // The white shading properties form a grid of direction (H, V) × shape (Saw, Para) ×
            // channel (R, G, B), twelve properties each backed by its own field.
            get { return m_white_shading_H_Saw_R; }
            set {
                m_white_shading_H_Saw_R.m_valid = value.m_valid;
                // Each channel flips its own flag, so setting R, G and B for one shape takes three
                // assignments and raises three notifications.
                m_white_shading_H_Saw_R.m_fource = !m_white_shading_H_Saw_R.m_fource;
                m_white_shading_H_Saw_R.m_value = value.m_value;
                // Notifies "WhiteShadingHSawR".
                NotifyChanged("WhiteShadingHSawR");
            }
        }

        // white shading h saw g
        [System.Xml.Serialization.XmlElement]
        public CnaShortValue WhiteShadingHSawG {
            // H saw G getter: returns m_white_shading_H_Saw_G.
            get { return m_white_shading_H_Saw_G; }
            set {
                m_white_shading_H_Saw_G.m_valid = value.m_valid;
                m_white_shading_H_Saw_G.m_fource = !m_white_shading_H_Saw_G.m_fource;
                m_white_shading_H_Saw_G.m_value = value.m_value;
                // Notifies the G channel only.
                NotifyChanged("WhiteShadingHSawG");
            }
        }

        // white shading h saw b
        [System.Xml.Serialization.XmlElement]
        public CnaShortValue WhiteShadingHSawB {
            // H saw B getter: returns m_white_shading_H_Saw_B.
            get { return m_white_shading_H_Saw_B; }
            set {
                m_white_shading_H_Saw_B.m_valid = value.m_valid;
                m_white_shading_H_Saw_B.m_fource = !m_white_shading_H_Saw_B.m_fource;
                // B channel value is copied last.
                m_white_shading_H_Saw_B.m_value = value.m_value;
                NotifyChanged("WhiteShadingHSawB");
            }
        }

        // white shading h para r
        [System.Xml.Serialization.XmlElement]
        public CnaShortValue WhiteShadingHParaR {
            // H para R getter: returns m_white_shading_H_Para_R, which is separate from the saw
            // field for the same channel.
            get { return m_white_shading_H_Para_R; }
            set {
                m_white_shading_H_Para_R.m_valid = value.m_valid;
                m_white_shading_H_Para_R.m_fource = !m_white_shading_H_Para_R.m_fource;
                m_white_shading_H_Para_R.m_value = value.m_value;
                // Notifies "WhiteShadingHParaR".
                NotifyChanged("WhiteShadingHParaR");
            }
        }

        // white shading h para g
        [System.Xml.Serialization.XmlElement]
        public CnaShortValue WhiteShadingHParaG {
            // H para G getter: returns m_white_shading_H_Para_G.
            get { return m_white_shading_H_Para_G; }
            set {
                m_white_shading_H_Para_G.m_valid = value.m_valid;
                // H para G flag flips on each set.
                m_white_shading_H_Para_G.m_fource = !m_white_shading_H_Para_G.m_fource;
                m_white_shading_H_Para_G.m_value = value.m_value;
                NotifyChanged("WhiteShadingHParaG");
            }
        }

        // white shading h para b
        [System.Xml.Serialization.XmlElement]
        public CnaShortValue WhiteShadingHParaB {
            // H para B getter: returns m_white_shading_H_Para_B.
            get { return m_white_shading_H_Para_B; }
            set {
                m_white_shading_H_Para_B.m_valid = value.m_valid;
                m_white_shading_H_Para_B.m_fource = !m_white_shading_H_Para_B.m_fource;
                m_white_shading_H_Para_B.m_value = value.m_value;
                // Notifies H para B.
                NotifyChanged("WhiteShadingHParaB");
            }
        }

        // white shading v saw r
        [System.Xml.Serialization.XmlElement]
        public CnaShortValue WhiteShadingVSawR {
            // The vertical entries mirror the horizontal ones with V in both the property and
            // field names.
            get { return m_white_shading_V_Saw_R; }
            set {
                m_white_shading_V_Saw_R.m_valid = value.m_valid;
                m_white_shading_V_Saw_R.m_fource = !m_white_shading_V_Saw_R.m_fource;
                m_white_shading_V_Saw_R.m_value = value.m_value;
                // Notifies "WhiteShadingVSawR".
                NotifyChanged("WhiteShadingVSawR");
            }
        }

        // white shading v saw g
        [System.Xml.Serialization.XmlElement]
        public CnaShortValue WhiteShadingVSawG {
            // V saw G getter: returns m_white_shading_V_Saw_G.
            get { return m_white_shading_V_Saw_G; }
            set {
                m_white_shading_V_Saw_G.m_valid = value.m_valid;
                m_white_shading_V_Saw_G.m_fource = !m_white_shading_V_Saw_G.m_fource;
                // V saw G value is copied from the argument.
                m_white_shading_V_Saw_G.m_value = value.m_value;
                NotifyChanged("WhiteShadingVSawG");
            }
        }

        // white shading v saw b
        [System.Xml.Serialization.XmlElement]
        public CnaShortValue WhiteShadingVSawB {
            // V saw B getter: returns m_white_shading_V_Saw_B.
            get { return m_white_shading_V_Saw_B; }
            set {
                m_white_shading_V_Saw_B.m_valid = value.m_valid;
                m_white_shading_V_Saw_B.m_fource = !m_white_shading_V_Saw_B.m_fource;
                m_white_shading_V_Saw_B.m_value = value.m_value;
                // Notifies V saw B.
                NotifyChanged("WhiteShadingVSawB");
            }
        }

        // white shading v para r
        [System.Xml.Serialization.XmlElement]
        public CnaShortValue WhiteShadingVParaR {
            // V para R getter: returns m_white_shading_V_Para_R.
            get { return m_white_shading_V_Para_R; }
            set {
                m_white_shading_V_Para_R.m_valid = value.m_valid;
                m_white_shading_V_Para_R.m_fource = !m_white_shading_V_Para_R.m_fource;
                // V para R value is copied from the argument.
                m_white_shading_V_Para_R.m_value = value.m_value;
                NotifyChanged("WhiteShadingVParaR");
            }
        }

        // white shading v para g
        [System.Xml.Serialization.XmlElement]
        public CnaShortValue WhiteShadingVParaG {
            // V para G getter: returns m_white_shading_V_Para_G.
            get { return m_white_shading_V_Para_G; }
            set {
                m_white_shading_V_Para_G.m_valid = value.m_valid;
                m_white_shading_V_Para_G.m_fource = !m_white_shading_V_Para_G.m_fource;
                m_white_shading_V_Para_G.m_value = value.m_value;
                // Notifies V para G.
                NotifyChanged("WhiteShadingVParaG");
            }
        }

        // white shading v para b
        [System.Xml.Serialization.XmlElement]
        public CnaShortValue WhiteShadingVParaB {
            // V para B is the last of the twelve white shading adjustments.
            get { return m_white_shading_V_Para_B; }
            set {
                m_white_shading_V_Para_B.m_valid = value.m_valid;
                m_white_shading_V_Para_B.m_fource = !m_white_shading_V_Para_B.m_fource;
                m_white_shading_V_Para_B.m_value = value.m_value;
                // Notifies "WhiteShadingVParaB".
                NotifyChanged("WhiteShadingVParaB");
            }
        }

        // white shading auto white shading
        [System.Xml.Serialization.XmlIgnore]
        public CnaAutoSetupStatusValue WhiteShadingAutoWhiteShading {
            // This is the only property in this section marked XmlIgnore, so XmlSerializer neither
            // writes nor reads it. Its CnaAutoSetupStatusValue is held only in memory and changes
            // only through this setter.
            get { return m_white_shading_auto_white_shading; }
            set {
                m_white_shading_auto_white_shading.m_valid = value.m_valid;
                // It uses the same flag flip as the serialized properties, so listeners can detect
                // every status assignment in the same way.
                m_white_shading_auto_white_shading.m_fource = !m_white_shading_auto_white_shading.m_fource;
                m_white_shading_auto_white_shading.m_value = value.m_value;
                // Notifies "WhiteShadingAutoWhiteShading" even though the value is never saved to
                // XML.
                NotifyChanged("WhiteShadingAutoWhiteShading");
            }
        }
        #endregion

        //black shading part
        #region definition of black shading part
        [System.Xml.Serialization.XmlElement]
        public CnaShortValue BlackShadingHSawR {
            // Black shading provides only horizontal saw entries for R, G and B, backed by
            // m_black_shading_H_Saw_* fields.
            get { return m_black_shading_H_Saw_R; }
            set {
                m_black_shading_H_Saw_R.m_valid = value.m_valid;
                m_black_shading_H_Saw_R.m_fource = !m_black_shading_H_Saw_R.m_fource;
                m_black_shading_H_Saw_R.m_value = value.m_value;
                // Notifies "BlackShadingHSawR".
                NotifyChanged("BlackShadingHSawR");
            }
        }

        // black shading h saw g
        [System.Xml.Serialization.XmlElement]
        public CnaShortValue BlackShadingHSawG {
            // Black H saw G getter: returns m_black_shading_H_Saw_G.
            get { return m_black_shading_H_Saw_G; }
            set {
                m_black_shading_H_Saw_G.m_valid = value.m_valid;
                m_black_shading_H_Saw_G.m_fource = !m_black_shading_H_Saw_G.m_fource;
                m_black_shading_H_Saw_G.m_value = value.m_value;
                // Notifies the black G channel.
                NotifyChanged("BlackShadingHSawG");
            }
        }

        // black shading h saw b
        [System.Xml.Serialization.XmlElement]
        public CnaShortValue BlackShadingHSawB {
            // Black H saw B getter: returns m_black_shading_H_Saw_B.
            get { return m_black_shading_H_Saw_B; }
            set {
                m_black_shading_H_Saw_B.m_valid = value.m_valid;
                m_black_shading_H_Saw_B.m_fource = !m_black_shading_H_Saw_B.m_fource;
                m_black_shading_H_Saw_B.m_value = value.m_value;
                // Notifies after the final property's fields are updated, which ends this section
                // of CnaValue.
                NotifyChanged("BlackShadingHSawB");
            }
        }
        #endregion
    }
}
