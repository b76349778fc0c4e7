/*
 * Holds a long run of settings on CnaValue, each exposed as a property over its own m_ backing
 * field. The settings are short, byte, bool and auto-setup status values. Every getter returns its
 * field as is. Every setter copies m_valid and m_value from the incoming object onto that field,
 * inverts the field's own m_fource, and then calls NotifyChanged with the property's name so
 * INotifyPropertyChanged listeners can react. Properties marked XmlElement are read and written by
 * XmlSerializer under their property names, while the five marked XmlIgnore are left out. No
 * setter checks ranges or compares old with new, so every assignment is reported as a change.
 */
using System.Xml.Serialization;
using System.ComponentModel;

namespace Telririx.Common.CnaClassLibrary
{
	public partial class CnaValue : INotifyPropertyChanged
	{

        /// <summary>
        /// Written by XmlSerializer as an element named BlackShadingHParaR. This property and the
        /// next eight form three R, G and B triples of short values: H Para, V Saw and V Para.
        /// </summary>
        [XmlElement]
        public CnaShortValue BlackShadingHParaR
        {
            // Returns m_black_shading_H_Para_R with no check or conversion, so its m_valid and
            // m_value are whatever the last write to the field left there.
            get
            {
                return m_black_shading_H_Para_R;
            }
            set
            {
                // The setter updates the existing field member by member rather than storing value
                // in its place. Only m_valid and m_value come from the caller; any other member of
                // the field is left as it was.
                m_black_shading_H_Para_R.m_valid = value.m_valid;
                // m_fource is inverted from its own current state and is never copied from value.
                // Starting from false, one set makes it true, a second makes it false and a third
                // true again, so it records only whether the number of sets is odd or even.
                m_black_shading_H_Para_R.m_fource = !m_black_shading_H_Para_R.m_fource;
                m_black_shading_H_Para_R.m_value = value.m_value;
                // Notification comes after all three members are written, so whatever
                // NotifyChanged triggers already sees the new m_valid, m_value and m_fource. The
                // literal must match the property name exactly, and the compiler does not check
                // that.
                NotifyChanged("BlackShadingHParaR");
            }
        }
        /// <summary>
        /// G member of the H Para triple, stored in m_black_shading_H_Para_G and following the same
        /// copy, invert and notify steps.
        /// </summary>
        [XmlElement]
        public CnaShortValue BlackShadingHParaG
        {
            get
            {
                return m_black_shading_H_Para_G;
            }
            set
            {
                m_black_shading_H_Para_G.m_valid = value.m_valid;
                m_black_shading_H_Para_G.m_fource = !m_black_shading_H_Para_G.m_fource;
                // Each channel has its own field and notification name, so setting G raises a
                // change for BlackShadingHParaG alone and leaves the R and B listeners quiet.
                m_black_shading_H_Para_G.m_value = value.m_value;
                NotifyChanged("BlackShadingHParaG");
            }
        }
        /// <summary>
        /// B member completing the H Para triple.
        /// </summary>
        [XmlElement]
        public CnaShortValue BlackShadingHParaB
        {
            get
            {
                return m_black_shading_H_Para_B;
            }
            set
            {
                // An incoming object whose m_valid is false still overwrites m_value and still
                // inverts m_fource. The setter does not skip or hold back invalid input.
                m_black_shading_H_Para_B.m_valid = value.m_valid;
                m_black_shading_H_Para_B.m_fource = !m_black_shading_H_Para_B.m_fource;
                m_black_shading_H_Para_B.m_value = value.m_value;
                // There is no equality check before this call. A PropertyChanged handler that
                // assigns BlackShadingHParaB again will therefore produce another notification.
                NotifyChanged("BlackShadingHParaB");
            }
        }
        /// <summary>
        /// First member of the V Saw triple, serialized as a BlackShadingVSawR element and backed
        /// by m_black_shading_V_Saw_R.
        /// </summary>
        [XmlElement]
        public CnaShortValue BlackShadingVSawR
        {
            get
            {
                return m_black_shading_V_Saw_R;
            }
            set
            {
                m_black_shading_V_Saw_R.m_valid = value.m_valid;
                // Writing back the object just read from the getter copies each member onto
                // itself, so m_valid and m_value stay the same. m_fource still inverts, though,
                // and a notification is still raised.
                m_black_shading_V_Saw_R.m_fource = !m_black_shading_V_Saw_R.m_fource;
                m_black_shading_V_Saw_R.m_value = value.m_value;
                NotifyChanged("BlackShadingVSawR");
            }
        }
        /// <summary>
        /// G member of the V Saw triple. Whatever value.m_value holds is stored as given, since no
        /// range check is made.
        /// </summary>
        [XmlElement]
        public CnaShortValue BlackShadingVSawG
        {
            get
            {
                return m_black_shading_V_Saw_G;
            }
            set
            {
                m_black_shading_V_Saw_G.m_valid = value.m_valid;
                m_black_shading_V_Saw_G.m_fource = !m_black_shading_V_Saw_G.m_fource;
                m_black_shading_V_Saw_G.m_value = value.m_value;
                NotifyChanged("BlackShadingVSawG");
            }
        }
        /// <summary>
        /// B member of the V Saw triple.
        /// </summary>
        [XmlElement]
        public CnaShortValue BlackShadingVSawB
        {
            get
            {
                return m_black_shading_V_Saw_B;
            }
            set
            {
                m_black_shading_V_Saw_B.m_valid = value.m_valid;
                m_black_shading_V_Saw_B.m_fource = !m_black_shading_V_Saw_B.m_fource;
                m_black_shading_V_Saw_B.m_value = value.m_value;
                // The property name passed here is the only thing that tells listeners which of
                // the nine black shading entries changed.
                NotifyChanged("BlackShadingVSawB");
            }
        }
        /// <summary>
        /// First member of the V Para triple, serialized as BlackShadingVParaR.
        /// </summary>
        [XmlElement]
        public CnaShortValue BlackShadingVParaR
        {
            get
            {
                return m_black_shading_V_Para_R;
            }
            set
            {
                m_black_shading_V_Para_R.m_valid = value.m_valid;
                m_black_shading_V_Para_R.m_fource = !m_black_shading_V_Para_R.m_fource;
                m_black_shading_V_Para_R.m_value = value.m_value;
                // Because NotifyChanged is the last step, an exception thrown by a listener would
                // arrive after the new value is already in place. The stored value does not depend
                // on the notification succeeding.
                NotifyChanged("BlackShadingVParaR");
            }
        }
        /// <summary>
        /// G member of the V Para triple.
        /// </summary>
        [XmlElement]
        public CnaShortValue BlackShadingVParaG
        {
            get
            {
                return m_black_shading_V_Para_G;
            }
            set
            {
                m_black_shading_V_Para_G.m_valid = value.m_valid;
                m_black_shading_V_Para_G.m_fource = !m_black_shading_V_Para_G.m_fource;
                m_black_shading_V_Para_G.m_value = value.m_value;
                NotifyChanged("BlackShadingVParaG");
            }
        }
        /// <summary>
        /// B member, and the last of the nine black shading short values.
        /// </summary>
        [XmlElement]
        public CnaShortValue BlackShadingVParaB
        {
            get
            {
                return m_black_shading_V_Para_B;
            }
            set
            {
                m_black_shading_V_Para_B.m_valid = value.m_valid;
                m_black_shading_V_Para_B.m_fource = !m_black_shading_V_Para_B.m_fource;
                m_black_shading_V_Para_B.m_value = value.m_value;
                NotifyChanged("BlackShadingVParaB");
            }
        }
        /// <summary>
        /// XmlIgnore keeps this status out of both XmlSerializer output and input, so a CnaValue
        /// saved and reloaded through XML does not carry it. Assignments in code still copy, invert
        /// and notify as with the serialized properties.
        /// </summary>
        [XmlIgnore]
        public CnaAutoSetupStatusValue BlackShadingAutoBlackShading
        {
            get
            {
                // Returns a CnaAutoSetupStatusValue, the only property of that type here; its
                // m_value is whatever that type defines.
                return m_black_shading_auto_black_shading;
            }
            set
            {
                m_black_shading_auto_black_shading.m_valid = value.m_valid;
                m_black_shading_auto_black_shading.m_fource = !m_black_shading_auto_black_shading.m_fource;
                m_black_shading_auto_black_shading.m_value = value.m_value;
                // Listeners for BlackShadingAutoBlackShading are told of each set even though the
                // value is never persisted.
                NotifyChanged("BlackShadingAutoBlackShading");
            }
        }
        /// <summary>
        /// BlackSetR, BlackSetG and BlackSetB form a separate R, G and B triple of short values,
        /// independent of the black shading triples above. Setting one does not touch the others.
        /// </summary>
        [XmlElement]
        public CnaShortValue BlackSetR
        {
            get
            {
                return m_black_set_R;
            }
            set
            {
                m_black_set_R.m_valid = value.m_valid;
                // As elsewhere, m_fource inverts on every set, so two sets that store the same
                // m_value still differ in m_fource between them.
                m_black_set_R.m_fource = !m_black_set_R.m_fource;
                m_black_set_R.m_value = value.m_value;
                NotifyChanged("BlackSetR");
            }
        }
        /// <summary>
        /// G member of the BlackSet triple.
        /// </summary>
        [XmlElement]
        public CnaShortValue BlackSetG
        {
            get
            {
                return m_black_set_G;
            }
            set
            {
                m_black_set_G.m_valid = value.m_valid;
                m_black_set_G.m_fource = !m_black_set_G.m_fource;
                m_black_set_G.m_value = value.m_value;
                NotifyChanged("BlackSetG");
            }
        }
        /// <summary>
        /// B member of the BlackSet triple.
        /// </summary>
        [XmlElement]
        public CnaShortValue BlackSetB
        {
            get
            {
                return m_black_set_B;
            }
            set
            {
                m_black_set_B.m_valid = value.m_valid;
                m_black_set_B.m_fource = !m_black_set_B.m_fource;
                m_black_set_B.m_value = value.m_value;
                NotifyChanged("BlackSetB");
            }
        }
        /// <summary>
        /// The first CnaByteValue here. The steps match the short-valued properties; only the type
        /// carried in m_value differs, and it is copied across unchanged.
        /// </summary>
        [XmlElement]
        public CnaByteValue ATWSpeed
        {
            get
            {
                return m_atw_speed;
            }
            set
            {
                m_atw_speed.m_valid = value.m_valid;
                m_atw_speed.m_fource = !m_atw_speed.m_fource;
                m_atw_speed.m_value = value.m_value;
                // The name ATWSpeed, including its capitals, must be matched exactly by any
                // listener that filters on the property name.
                NotifyChanged("ATWSpeed");
            }
        }
        /// <summary>
        /// OHB_MatrixOn is a CnaBoolValue kept in its own field. Nothing in these setters ties it
        /// to the OHB_Matrix short values that follow, so setting it neither changes nor checks
        /// them.
        /// </summary>
        [XmlElement]
        public CnaBoolValue OHB_MatrixOn
        {
            get
            {
                return m_ohb_matrix_on;
            }
            set
            {
                // m_valid is taken from the caller even for a bool entry. A set can therefore mark
                // the switch invalid while still storing its m_value.
                m_ohb_matrix_on.m_valid = value.m_valid;
                m_ohb_matrix_on.m_fource = !m_ohb_matrix_on.m_fource;
                m_ohb_matrix_on.m_value = value.m_value;
                NotifyChanged("OHB_MatrixOn");
            }
        }
        /// <summary>
        /// OHB_MatrixRG through OHB_MatrixBG are six short values, one for each ordered pair of
        /// distinct letters from R, G and B: RG, GB, BR, RB, GR and BG.
        /// </summary>
        [XmlElement]
        public CnaShortValue OHB_MatrixRG
        {
            get
            {
                return m_ohb_matrix_rg;
            }
            set
            {
                m_ohb_matrix_rg.m_valid = value.m_valid;
                m_ohb_matrix_rg.m_fource = !m_ohb_matrix_rg.m_fource;
                m_ohb_matrix_rg.m_value = value.m_value;
                NotifyChanged("OHB_MatrixRG");
            }
        }
        /// <summary>
        /// GB entry of the six cross values.
        /// </summary>
        [XmlElement]
        public CnaShortValue OHB_MatrixGB
        {
            get
            {
                return m_ohb_matrix_gb;
            }
            set
            {
                m_ohb_matrix_gb.m_valid = value.m_valid;
                m_ohb_matrix_gb.m_fource = !m_ohb_matrix_gb.m_fource;
                m_ohb_matrix_gb.m_value = value.m_value;
                NotifyChanged("OHB_MatrixGB");
            }
        }
        /// <summary>
        /// BR entry of the six cross values.
        /// </summary>
        [XmlElement]
        public CnaShortValue OHB_MatrixBR
        {
            get
            {
                return m_ohb_matrix_br;
            }
            set
            {
                m_ohb_matrix_br.m_valid = value.m_valid;
                m_ohb_matrix_br.m_fource = !m_ohb_matrix_br.m_fource;
                m_ohb_matrix_br.m_value = value.m_value;
                NotifyChanged("OHB_MatrixBR");
            }
        }
        /// <summary>
        /// RB entry. It is a separate field from BR, so setting one leaves the other as it was.
        /// </summary>
        [XmlElement]
        public CnaShortValue OHB_MatrixRB
        {
            get
            {
                return m_ohb_matrix_rb;
            }
            set
            {
                m_ohb_matrix_rb.m_valid = value.m_valid;
                m_ohb_matrix_rb.m_fource = !m_ohb_matrix_rb.m_fource;
                m_ohb_matrix_rb.m_value = value.m_value;
                NotifyChanged("OHB_MatrixRB");
            }
        }
        /// <summary>
        /// GR entry, separate from RG.
        /// </summary>
        [XmlElement]
        public CnaShortValue OHB_MatrixGR
        {
            get
            {
                return m_ohb_matrix_gr;
            }
            set
            {
                m_ohb_matrix_gr.m_valid = value.m_valid;
                m_ohb_matrix_gr.m_fource = !m_ohb_matrix_gr.m_fource;
                m_ohb_matrix_gr.m_value = value.m_value;
                NotifyChanged("OHB_MatrixGR");
            }
        }
        /// <summary>
        /// BG entry, the last of the six, separate from GB.
        /// </summary>
        [XmlElement]
        public CnaShortValue OHB_MatrixBG
        {
            get
            {
                return m_ohb_matrix_bg;
            }
            set
            {
                m_ohb_matrix_bg.m_valid = value.m_valid;
                m_ohb_matrix_bg.m_fource = !m_ohb_matrix_bg.m_fource;
                m_ohb_matrix_bg.m_value = value.m_value;
                NotifyChanged("OHB_MatrixBG");
            }
        }
        /// <summary>
        /// OHB_Matrix1Hue through OHB_Matrix16Hue are sixteen numbered entries, each with its own
        /// field m_ohb_matrixN_hue and notification name OHB_MatrixNHue. Adding or renumbering one
        /// means keeping the property, field, XML element name and NotifyChanged string in step.
        /// </summary>
        [XmlElement]
        public CnaShortValue OHB_Matrix1Hue
        {
            get
            {
                return m_ohb_matrix1_hue;
            }
            set
            {
                m_ohb_matrix1_hue.m_valid = value.m_valid;
                m_ohb_matrix1_hue.m_fource = !m_ohb_matrix1_hue.m_fource;
                m_ohb_matrix1_hue.m_value = value.m_value;
                // With sixteen near-identical entries, a mismatch between the number in the field,
                // the property and this string would send the change notice under the wrong
                // entry's name.
                NotifyChanged("OHB_Matrix1Hue");
            }
        }
        /// <summary>
        /// Hue entry 2.
        /// </summary>
        [XmlElement]
        public CnaShortValue OHB_Matrix2Hue
        {
            get
            {
                return m_ohb_matrix2_hue;
            }
            set
            {
                m_ohb_matrix2_hue.m_valid = value.m_valid;
                m_ohb_matrix2_hue.m_fource = !m_ohb_matrix2_hue.m_fource;
                m_ohb_matrix2_hue.m_value = value.m_value;
                NotifyChanged("OHB_Matrix2Hue");
            }
        }
        /// <summary>
        /// Hue entry 3.
        /// </summary>
        [XmlElement]
        public CnaShortValue OHB_Matrix3Hue
        {
            get
            {
                return m_ohb_matrix3_hue;
            }
            set
            {
                m_ohb_matrix3_hue.m_valid = value.m_valid;
                m_ohb_matrix3_hue.m_fource = !m_ohb_matrix3_hue.m_fource;
                m_ohb_matrix3_hue.m_value = value.m_value;
                NotifyChanged("OHB_Matrix3Hue");
            }
        }
        /// <summary>
        /// Hue entry 4.
        /// </summary>
        [XmlElement]
        public CnaShortValue OHB_Matrix4Hue
        {
            get
            {
                return m_ohb_matrix4_hue;
            }
            set
            {
                m_ohb_matrix4_hue.m_valid = value.m_valid;
                m_ohb_matrix4_hue.m_fource = !m_ohb_matrix4_hue.m_fource;
                m_ohb_matrix4_hue.m_value = value.m_value;
                NotifyChanged("OHB_Matrix4Hue");
            }
        }
        /// <summary>
        /// Hue entry 5.
        /// </summary>
        [XmlElement]
        public CnaShortValue OHB_Matrix5Hue
        {
            get
            {
                return m_ohb_matrix5_hue;
            }
            set
            {
                m_ohb_matrix5_hue.m_valid = value.m_valid;
                m_ohb_matrix5_hue.m_fource = !m_ohb_matrix5_hue.m_fource;
                m_ohb_matrix5_hue.m_value = value.m_value;
                NotifyChanged("OHB_Matrix5Hue");
            }
        }
        /// <summary>
        /// Hue entry 6.
        /// </summary>
        [XmlElement]
        public CnaShortValue OHB_Matrix6Hue
        {
            get
            {
                return m_ohb_matrix6_hue;
            }
            set
            {
                m_ohb_matrix6_hue.m_valid = value.m_valid;
                m_ohb_matrix6_hue.m_fource = !m_ohb_matrix6_hue.m_fource;
                m_ohb_matrix6_hue.m_value = value.m_value;
                NotifyChanged("OHB_Matrix6Hue");
            }
        }
        /// <summary>
        /// Hue entry 7.
        /// </summary>
        [XmlElement]
        public CnaShortValue OHB_Matrix7Hue
        {
            get
            {
                return m_ohb_matrix7_hue;
            }
            set
            {
                m_ohb_matrix7_hue.m_valid = value.m_valid;
                m_ohb_matrix7_hue.m_fource = !m_ohb_matrix7_hue.m_fource;
                m_ohb_matrix7_hue.m_value = value.m_value;
                NotifyChanged("OHB_Matrix7Hue");
            }
        }
        /// <summary>
        /// Hue entry 8.
        /// </summary>
        [XmlElement]
        public CnaShortValue OHB_Matrix8Hue
        {
            get
            {
                return m_ohb_matrix8_hue;
            }
            set
            {
                m_ohb_matrix8_hue.m_valid = value.m_valid;
                m_ohb_matrix8_hue.m_fource = !m_ohb_matrix8_hue.m_fource;
                m_ohb_matrix8_hue.m_value = value.m_value;
                NotifyChanged("OHB_Matrix8Hue");
            }
        }
        /// <summary>
        /// Hue entry 9.
        /// </summary>
        [XmlElement]
        public CnaShortValue OHB_Matrix9Hue
        {
            get
            {
                return m_ohb_matrix9_hue;
            }
            set
            {
                m_ohb_matrix9_hue.m_valid = value.m_valid;
                m_ohb_matrix9_hue.m_fource = !m_ohb_matrix9_hue.m_fource;
                m_ohb_matrix9_hue.m_value = value.m_value;
                NotifyChanged("OHB_Matrix9Hue");
            }
        }
        /// <summary>
        /// Hue entry 10. Element names such as OHB_Matrix10Hue follow the property names, so
        /// renaming a property changes the XML it reads and writes.
        /// </summary>
        [XmlElement]
        public CnaShortValue OHB_Matrix10Hue
        {
            get
            {
                return m_ohb_matrix10_hue;
            }
            set
            {
                m_ohb_matrix10_hue.m_valid = value.m_valid;
                m_ohb_matrix10_hue.m_fource = !m_ohb_matrix10_hue.m_fource;
                m_ohb_matrix10_hue.m_value = value.m_value;
                NotifyChanged("OHB_Matrix10Hue");
            }
        }
        /// <summary>
        /// Hue entry 11.
        /// </summary>
        [XmlElement]
        public CnaShortValue OHB_Matrix11Hue
        {
            get
            {
                return m_ohb_matrix11_hue;
            }
            set
            {
                m_ohb_matrix11_hue.m_valid = value.m_valid;
                m_ohb_matrix11_hue.m_fource = !m_ohb_matrix11_hue.m_fource;
                m_ohb_matrix11_hue.m_value = value.m_value;
                NotifyChanged("OHB_Matrix11Hue");
            }
        }
        /// <summary>
        /// Hue entry 12.
        /// </summary>
        [XmlElement]
        public CnaShortValue OHB_Matrix12Hue
        {
            get
            {
                return m_ohb_matrix12_hue;
            }
            set
            {
                m_ohb_matrix12_hue.m_valid = value.m_valid;
                m_ohb_matrix12_hue.m_fource = !m_ohb_matrix12_hue.m_fource;
                m_ohb_matrix12_hue.m_value = value.m_value;
                NotifyChanged("OHB_Matrix12Hue");
            }
        }
        /// <summary>
        /// Hue entry 13.
        /// </summary>
        [XmlElement]
        public CnaShortValue OHB_Matrix13Hue
        {
            get
            {
                return m_ohb_matrix13_hue;
            }
            set
            {
                m_ohb_matrix13_hue.m_valid = value.m_valid;
                m_ohb_matrix13_hue.m_fource = !m_ohb_matrix13_hue.m_fource;
                m_ohb_matrix13_hue.m_value = value.m_value;
                NotifyChanged("OHB_Matrix13Hue");
            }
        }
        /// <summary>
        /// Hue entry 14.
        /// </summary>
        [XmlElement]
        public CnaShortValue OHB_Matrix14Hue
        {
            get
            {
                return m_ohb_matrix14_hue;
            }
            set
            {
                m_ohb_matrix14_hue.m_valid = value.m_valid;
                m_ohb_matrix14_hue.m_fource = !m_ohb_matrix14_hue.m_fource;
                m_ohb_matrix14_hue.m_value = value.m_value;
                NotifyChanged("OHB_Matrix14Hue");
            }
        }
        /// <summary>
        /// Hue entry 15.
        /// </summary>
        [XmlElement]
        public CnaShortValue OHB_Matrix15Hue
        {
            get
            {
                return m_ohb_matrix15_hue;
            }
            set
            {
                m_ohb_matrix15_hue.m_valid = value.m_valid;
                m_ohb_matrix15_hue.m_fource = !m_ohb_matrix15_hue.m_fource;
                m_ohb_matrix15_hue.m_value = value.m_value;
                NotifyChanged("OHB_Matrix15Hue");
            }
        }
        /// <summary>
        /// Hue entry 16, the last of the hue run.
        /// </summary>
        [XmlElement]
        public CnaShortValue OHB_Matrix16Hue
        {
            get
            {
                return m_ohb_matrix16_hue;
            }
            set
            {
                m_ohb_matrix16_hue.m_valid = value.m_valid;
                m_ohb_matrix16_hue.m_fource = !m_ohb_matrix16_hue.m_fource;
                m_ohb_matrix16_hue.m_value = value.m_value;
                NotifyChanged("OHB_Matrix16Hue");
            }
        }
        /// <summary>
        /// OHB_Matrix1Saturation through OHB_Matrix16Saturation are numbered 1 to 16 like the hue
        /// entries. Each has its own field, and setting a hue never touches the saturation with the
        /// same number.
        /// </summary>
        [XmlElement]
        public CnaShortValue OHB_Matrix1Saturation
        {
            get
            {
                return m_ohb_matrix1_saturation;
            }
            set
            {
                m_ohb_matrix1_saturation.m_valid = value.m_valid;
                m_ohb_matrix1_saturation.m_fource = !m_ohb_matrix1_saturation.m_fource;
                m_ohb_matrix1_saturation.m_value = value.m_value;
                // Setting several hue and saturation entries one after another raises one
                // notification per property, in the order of the assignments; nothing batches
                // them.
                NotifyChanged("OHB_Matrix1Saturation");
            }
        }
        /// <summary>
        /// Saturation entry 2.
        /// </summary>
        [XmlElement]
        public CnaShortValue OHB_Matrix2Saturation
        {
            get
            {
                return m_ohb_matrix2_saturation;
            }
            set
            {
                m_ohb_matrix2_saturation.m_valid = value.m_valid;
                m_ohb_matrix2_saturation.m_fource = !m_ohb_matrix2_saturation.m_fource;
                m_ohb_matrix2_saturation.m_value = value.m_value;
                NotifyChanged("OHB_Matrix2Saturation");
            }
        }
        /// <summary>
        /// Saturation entry 3.
        /// </summary>
        [XmlElement]
        public CnaShortValue OHB_Matrix3Saturation
        {
            get
            {
                return m_ohb_matrix3_saturation;
            }
            set
            {
                m_ohb_matrix3_saturation.m_valid = value.m_valid;
                m_ohb_matrix3_saturation.m_fource = !m_ohb_matrix3_saturation.m_fource;
                m_ohb_matrix3_saturation.m_value = value.m_value;
                NotifyChanged("OHB_Matrix3Saturation");
            }
        }
        /// <summary>
        /// Saturation entry 4.
        /// </summary>
        [XmlElement]
        public CnaShortValue OHB_Matrix4Saturation
        {
            get
            {
                return m_ohb_matrix4_saturation;
            }
            set
            {
                m_ohb_matrix4_saturation.m_valid = value.m_valid;
                m_ohb_matrix4_saturation.m_fource = !m_ohb_matrix4_saturation.m_fource;
                m_ohb_matrix4_saturation.m_value = value.m_value;
                NotifyChanged("OHB_Matrix4Saturation");
            }
        }
        /// <summary>
        /// Saturation entry 5.
        /// </summary>
        [XmlElement]
        public CnaShortValue OHB_Matrix5Saturation
        {
            get
            {
                return m_ohb_matrix5_saturation;
            }
            set
            {
                m_ohb_matrix5_saturation.m_valid = value.m_valid;
                m_ohb_matrix5_saturation.m_fource = !m_ohb_matrix5_saturation.m_fource;
                m_ohb_matrix5_saturation.m_value = value.m_value;
                NotifyChanged("OHB_Matrix5Saturation");
            }
        }
        /// <summary>
        /// Saturation entry 6.
        /// </summary>
        [XmlElement]
        public CnaShortValue OHB_Matrix6Saturation
        {
            get
            {
                return m_ohb_matrix6_saturation;
            }
            set
            {
                m_ohb_matrix6_saturation.m_valid = value.m_valid;
                m_ohb_matrix6_saturation.m_fource = !m_ohb_matrix6_saturation.m_fource;
                m_ohb_matrix6_saturation.m_value = value.m_value;
                NotifyChanged("OHB_Matrix6Saturation");
            }
        }
        /// <summary>
        /// Saturation entry 7.
        /// </summary>
        [XmlElement]
        public CnaShortValue OHB_Matrix7Saturation
        {
            get
            {
                return m_ohb_matrix7_saturation;
            }
            set
            {
                m_ohb_matrix7_saturation.m_valid = value.m_valid;
                m_ohb_matrix7_saturation.m_fource = !m_ohb_matrix7_saturation.m_fource;
                m_ohb_matrix7_saturation.m_value = value.m_value;
                NotifyChanged("OHB_Matrix7Saturation");
            }
        }
        /// <summary>
        /// Saturation entry 8.
        /// </summary>
        [XmlElement]
        public CnaShortValue OHB_Matrix8Saturation
        {
            get
            {
                return m_ohb_matrix8_saturation;
            }
            set
            {
                m_ohb_matrix8_saturation.m_valid = value.m_valid;
                m_ohb_matrix8_saturation.m_fource = !m_ohb_matrix8_saturation.m_fource;
                m_ohb_matrix8_saturation.m_value = value.m_value;
                NotifyChanged("OHB_Matrix8Saturation");
            }
        }
        /// <summary>
        /// Saturation entry 9.
        /// </summary>
        [XmlElement]
        public CnaShortValue OHB_Matrix9Saturation
        {
            get
            {
                return m_ohb_matrix9_saturation;
            }
            set
            {
                m_ohb_matrix9_saturation.m_valid = value.m_valid;
                m_ohb_matrix9_saturation.m_fource = !m_ohb_matrix9_saturation.m_fource;
                m_ohb_matrix9_saturation.m_value = value.m_value;
                NotifyChanged("OHB_Matrix9Saturation");
            }
        }
        /// <summary>
        /// Saturation entry 10.
        /// </summary>
        [XmlElement]
        public CnaShortValue OHB_Matrix10Saturation
        {
            get
            {
                return m_ohb_matrix10_saturation;
            }
            set
            {
                m_ohb_matrix10_saturation.m_valid = value.m_valid;
                m_ohb_matrix10_saturation.m_fource = !m_ohb_matrix10_saturation.m_fource;
                m_ohb_matrix10_saturation.m_value = value.m_value;
                NotifyChanged("OHB_Matrix10Saturation");
            }
        }
        /// <summary>
        /// Saturation entry 11.
        /// </summary>
        [XmlElement]
        public CnaShortValue OHB_Matrix11Saturation
        {
            get
            {
                return m_ohb_matrix11_saturation;
            }
            set
            {
                m_ohb_matrix11_saturation.m_valid = value.m_valid;
                m_ohb_matrix11_saturation.m_fource = !m_ohb_matrix11_saturation.m_fource;
                m_ohb_matrix11_saturation.m_value = value.m_value;
                NotifyChanged("OHB_Matrix11Saturation");
            }
        }
        /// <summary>
        /// Saturation entry 12.
        /// </summary>
        [XmlElement]
        public CnaShortValue OHB_Matrix12Saturation
        {
            get
            {
                return m_ohb_matrix12_saturation;
            }
            set
            {
                m_ohb_matrix12_saturation.m_valid = value.m_valid;
                m_ohb_matrix12_saturation.m_fource = !m_ohb_matrix12_saturation.m_fource;
                m_ohb_matrix12_saturation.m_value = value.m_value;
                NotifyChanged("OHB_Matrix12Saturation");
            }
        }
        /// <summary>
        /// Saturation entry 13.
        /// </summary>
        [XmlElement]
        public CnaShortValue OHB_Matrix13Saturation
        {
            get
            {
                return m_ohb_matrix13_saturation;
            }
            set
            {
                m_ohb_matrix13_saturation.m_valid = value.m_valid;
                m_ohb_matrix13_saturation.m_fource = !m_ohb_matrix13_saturation.m_fource;
                m_ohb_matrix13_saturation.m_value = value.m_value;
                NotifyChanged("OHB_Matrix13Saturation");
            }
        }
        /// <summary>
        /// Saturation entry 14.
        /// </summary>
        [XmlElement]
        public CnaShortValue OHB_Matrix14Saturation
        {
            get
            {
                return m_ohb_matrix14_saturation;
            }
            set
            {
                m_ohb_matrix14_saturation.m_valid = value.m_valid;
                m_ohb_matrix14_saturation.m_fource = !m_ohb_matrix14_saturation.m_fource;
                m_ohb_matrix14_saturation.m_value = value.m_value;
                NotifyChanged("OHB_Matrix14Saturation");
            }
        }
        /// <summary>
        /// Saturation entry 15.
        /// </summary>
        [XmlElement]
        public CnaShortValue OHB_Matrix15Saturation
        {
            get
            {
                return m_ohb_matrix15_saturation;
            }
            set
            {
                m_ohb_matrix15_saturation.m_valid = value.m_valid;
                m_ohb_matrix15_saturation.m_fource = !m_ohb_matrix15_saturation.m_fource;
                m_ohb_matrix15_saturation.m_value = value.m_value;
                NotifyChanged("OHB_Matrix15Saturation");
            }
        }
        /// <summary>
        /// Saturation entry 16, the last of the saturation run.
        /// </summary>
        [XmlElement]
        public CnaShortValue OHB_Matrix16Saturation
        {
            get
            {
                return m_ohb_matrix16_saturation;
            }
            set
            {
                m_ohb_matrix16_saturation.m_valid = value.m_valid;
                m_ohb_matrix16_saturation.m_fource = !m_ohb_matrix16_saturation.m_fource;
                m_ohb_matrix16_saturation.m_value = value.m_value;
                NotifyChanged("OHB_Matrix16Saturation");
            }
        }
        /// <summary>
        /// MicrophoneGainChannel1 and MicrophoneGainChannel2 are CnaByteValue entries, one per
        /// channel, each serialized as its own element.
        /// </summary>
        [XmlElement]
        public CnaByteValue MicrophoneGainChannel1
        {
            get
            {
                return m_microphonegain_channel1;
            }
            set
            {
                m_microphonegain_channel1.m_valid = value.m_valid;
                // Invert, not copy: even when the caller passes an object with m_fource set, this
                // field's m_fource just flips from its previous state.
                m_microphonegain_channel1.m_fource = !m_microphonegain_channel1.m_fource;
                m_microphonegain_channel1.m_value = value.m_value;
                NotifyChanged("MicrophoneGainChannel1");
            }
        }
        /// <summary>
        /// Channel 2 gain, independent of channel 1.
        /// </summary>
        [XmlElement]
        public CnaByteValue MicrophoneGainChannel2
        {
            get
            {
                return m_microphonegain_channel2;
            }
            set
            {
                m_microphonegain_channel2.m_valid = value.m_valid;
                m_microphonegain_channel2.m_fource = !m_microphonegain_channel2.m_fource;
                m_microphonegain_channel2.m_value = value.m_value;
                NotifyChanged("MicrophoneGainChannel2");
            }
        }
        /// <summary>
        /// IncomMicrophone1On, IncomMicrophone1, IncomMicrophone2On and IncomMicrophone2 are the
        /// four bool entries marked XmlIgnore. They are never written to or read from XML and keep
        /// whatever values code assigns at run time.
        /// </summary>
        [XmlIgnore]
        public CnaBoolValue IncomMicrophone1On
        {
            get
            {
                return m_incom_microphone1_on;
            }
            set
            {
                m_incom_microphone1_on.m_valid = value.m_valid;
                m_incom_microphone1_on.m_fource = !m_incom_microphone1_on.m_fource;
                m_incom_microphone1_on.m_value = value.m_value;
                // Each of the four is notified under its own name, so IncomMicrophone1On and
                // IncomMicrophone1 are reported as separate changes even when set together.
                NotifyChanged("IncomMicrophone1On");
            }
        }
        /// <summary>
        /// A separate field from IncomMicrophone1On; the setters do not keep the two in agreement.
        /// </summary>
        [XmlIgnore]
        public CnaBoolValue IncomMicrophone1
        {
            get
            {
                return m_incom_microphone1;
            }
            set
            {
                m_incom_microphone1.m_valid = value.m_valid;
                m_incom_microphone1.m_fource = !m_incom_microphone1.m_fource;
                m_incom_microphone1.m_value = value.m_value;
                NotifyChanged("IncomMicrophone1");
            }
        }
        /// <summary>
        /// Channel 2 counterpart of IncomMicrophone1On.
        /// </summary>
        [XmlIgnore]
        public CnaBoolValue IncomMicrophone2On
        {
            get
            {
                return m_incom_microphone2_on;
            }
            set
            {
                m_incom_microphone2_on.m_valid = value.m_valid;
                m_incom_microphone2_on.m_fource = !m_incom_microphone2_on.m_fource;
                m_incom_microphone2_on.m_value = value.m_value;
                NotifyChanged("IncomMicrophone2On");
            }
        }
        /// <summary>
        /// Channel 2 counterpart of IncomMicrophone1, also excluded from XML.
        /// </summary>
        [XmlIgnore]
        public CnaBoolValue IncomMicrophone2
        {
            get
            {
                return m_incom_microphone2;
            }
            set
            {
                m_incom_microphone2.m_valid = value.m_valid;
                m_incom_microphone2.m_fource = !m_incom_microphone2.m_fource;
                m_incom_microphone2.m_value = value.m_value;
                NotifyChanged("IncomMicrophone2");
            }
        }
        
        /// <summary>
        /// ALACModeOn and ALACStatusOn are two independent serialized bool entries; setting one
        /// leaves the other unchanged.
        /// </summary>
        [XmlElement]
        public CnaBoolValue ALACModeOn
        {
            get
            {
                return m_alac_mode_on;
            }
            set
            {
                m_alac_mode_on.m_valid = value.m_valid;
                m_alac_mode_on.m_fource = !m_alac_mode_on.m_fource;
                m_alac_mode_on.m_value = value.m_value;
                // If XmlSerializer assigns this property while reading XML, that goes through this
                // setter too, so loading inverts m_fource and raises a notification for each
                // element it sets.
                NotifyChanged("ALACModeOn");
            }
        }
        /// <summary>
        /// Stored in m_alac_status_on, separate from m_alac_mode_on.
        /// </summary>
        [XmlElement]
        public CnaBoolValue ALACStatusOn
        {
            get
            {
                return m_alac_status_on;
            }
            set
            {
                m_alac_status_on.m_valid = value.m_valid;
                m_alac_status_on.m_fource = !m_alac_status_on.m_fource;
                m_alac_status_on.m_value = value.m_value;
                NotifyChanged("ALACStatusOn");
            }
        }
        /// <summary>
        /// PhaseHStep, PhaseHStepRate, PhaseHStepOffset, PhaseHCoarse and PhaseHFine are five
        /// separate short values. No setter here derives one from another, so each must be set on
        /// its own.
        /// </summary>
        [XmlElement]
        public CnaShortValue PhaseHStep
        {
            get
            {
                return m_phase_H_step;
            }
            set
            {
                m_phase_H_step.m_valid = value.m_valid;
                m_phase_H_step.m_fource = !m_phase_H_step.m_fource;
                m_phase_H_step.m_value = value.m_value;
                NotifyChanged("PhaseHStep");
            }
        }
        /// <summary>
        /// Rate entry of the H step group.
        /// </summary>
        [XmlElement]
        public CnaShortValue PhaseHStepRate
        {
            get
            {
                return m_phase_H_step_rate;
            }
            set
            {
                m_phase_H_step_rate.m_valid = value.m_valid;
                m_phase_H_step_rate.m_fource = !m_phase_H_step_rate.m_fource;
                m_phase_H_step_rate.m_value = value.m_value;
                NotifyChanged("PhaseHStepRate");
            }
        }
        /// <summary>
        /// Offset entry of the H step group. Its value is stored exactly as passed; nothing here
        /// adds it to PhaseHStep.
        /// </summary>
        [XmlElement]
        public CnaShortValue PhaseHStepOffset
        {
            get
            {
                return m_phase_H_step_offset;
            }
            set
            {
                m_phase_H_step_offset.m_valid = value.m_valid;
                m_phase_H_step_offset.m_fource = !m_phase_H_step_offset.m_fource;
                m_phase_H_step_offset.m_value = value.m_value;
                NotifyChanged("PhaseHStepOffset");
            }
        }
        /// <summary>
        /// Coarse H phase value, held apart from PhaseHFine.
        /// </summary>
        [XmlElement]
        public CnaShortValue PhaseHCoarse
        {
            get
            {
                return m_phase_H_coarse;
            }
            set
            {
                m_phase_H_coarse.m_valid = value.m_valid;
                m_phase_H_coarse.m_fource = !m_phase_H_coarse.m_fource;
                m_phase_H_coarse.m_value = value.m_value;
                NotifyChanged("PhaseHCoarse");
            }
        }
        /// <summary>
        /// Fine H phase value; setting it leaves PhaseHCoarse unchanged.
        /// </summary>
        [XmlElement]
        public CnaShortValue PhaseHFine
        {
            get
            {
                return m_phase_H_fine;
            }
            set
            {
                m_phase_H_fine.m_valid = value.m_valid;
                m_phase_H_fine.m_fource = !m_phase_H_fine.m_fource;
                m_phase_H_fine.m_value = value.m_value;
                NotifyChanged("PhaseHFine");
            }
        }

        /// <summary>
        /// PhaseSC is a single short value with its own field and notification name.
        /// </summary>
        [XmlElement]
        public CnaShortValue PhaseSC
        {
            get
            {
                return m_phase_sc;
            }
            set
            {
                m_phase_sc.m_valid = value.m_valid;
                m_phase_sc.m_fource = !m_phase_sc.m_fource;
                m_phase_sc.m_value = value.m_value;
                NotifyChanged("PhaseSC");
            }
        }
        /// <summary>
        /// Although named as a flag, PhaseBurstFlag holds a CnaShortValue rather than a
        /// CnaBoolValue, so its m_value is set and serialized as that type.
        /// </summary>
        [XmlElement]
        public CnaShortValue PhaseBurstFlag
        {
            get
            {
                return m_phase_burst_flag;
            }
            set
            {
                m_phase_burst_flag.m_valid = value.m_valid;
                m_phase_burst_flag.m_fource = !m_phase_burst_flag.m_fource;
                m_phase_burst_flag.m_value = value.m_value;
                NotifyChanged("PhaseBurstFlag");
            }
        }
        /// <summary>
        /// The last property here: a serialized bool entry whose setter follows the same copy,
        /// invert and notify steps, announced as MonitorOutput43MarkerOn.
        /// </summary>
        [XmlElement]
        public CnaBoolValue MonitorOutput43MarkerOn
        {
            get
            {
                return m_monitoroutput_4_3_marker_on;
            }
            set
            {
                m_monitoroutput_4_3_marker_on.m_valid = value.m_valid;
                // The field name m_monitoroutput_4_3_marker_on differs in form from the property
                // name, so the NotifyChanged string must follow the property, not the field.
                m_monitoroutput_4_3_marker_on.m_fource = !m_monitoroutput_4_3_marker_on.m_fource;
                m_monitoroutput_4_3_marker_on.m_value = value.m_value;
                NotifyChanged("MonitorOutput43MarkerOn");
            }
        }

    }
}
