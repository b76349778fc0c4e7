#pragma warning disable 1591

using System.ComponentModel;
using System.Xml.Serialization;

namespace Telririx.Common.CnaClassLibrary
{
    public partial class CnaValue : INotifyPropertyChanged
    {
        /// <summary>
        /// XmlElement makes XmlSerializer write this property as a child element named after the
        /// property. On reading, XmlSerializer assigns the deserialized wrapper through the setter
        /// below, so loading XML also flips m_fource and calls NotifyChanged exactly as a direct
        /// assignment would.
        /// </summary>
        [XmlElement]
        public CnaShortValue Matrix12Hue
        {
            // The getter does no checking or conversion; it returns whatever the last setter wrote
            // into m_matrix12_hue, including an entry whose m_valid is false, so readers must test
            // m_valid before trusting m_value.
            get { return m_matrix12_hue; }
            set
            {
                // The incoming wrapper's fields are copied one by one into the existing backing
                // field instead of replacing it, so only m_valid and m_value come from the caller
                // and the backing field's own m_fource is kept and then inverted.
                m_matrix12_hue.m_valid = value.m_valid;
                // m_fource is inverted, not copied, so the caller's m_fource is ignored and the
                // flag changes on every assignment even when m_valid and m_value stay the same;
                // starting from false, assigning the same value twice leaves it true and then
                // false again.
                m_matrix12_hue.m_fource = !m_matrix12_hue.m_fource;
                m_matrix12_hue.m_value = value.m_value;
                // NotifyChanged runs only after all three fields are written, so anything reacting
                // to it and reading Matrix12Hue sees the new validity, value and flipped flag
                // together. The name is a string literal, so renaming the property without
                // updating this text leaves the notification carrying the old name.
                NotifyChanged("Matrix12Hue");
            }
        }

        /// <summary>
        /// Matrix13Hue through Matrix16Hue repeat the same three-step update; any change to how a
        /// setter stores or announces a value has to be made in each sibling setter, or the
        /// properties will start behaving differently from one another.
        /// </summary>
        [XmlElement]
        public CnaShortValue Matrix13Hue
        {
            get { return m_matrix13_hue; }
            set
            {
                m_matrix13_hue.m_valid = value.m_valid;
                m_matrix13_hue.m_fource = !m_matrix13_hue.m_fource;
                m_matrix13_hue.m_value = value.m_value;
                NotifyChanged("Matrix13Hue");
            }
        }

        [XmlElement]
        public CnaShortValue Matrix14Hue
        {
            get { return m_matrix14_hue; }
            set
            {
                m_matrix14_hue.m_valid = value.m_valid;
                m_matrix14_hue.m_fource = !m_matrix14_hue.m_fource;
                m_matrix14_hue.m_value = value.m_value;
                NotifyChanged("Matrix14Hue");
            }
        }

        [XmlElement]
        public CnaShortValue Matrix15Hue
        {
            get { return m_matrix15_hue; }
            set
            {
                m_matrix15_hue.m_valid = value.m_valid;
                m_matrix15_hue.m_fource = !m_matrix15_hue.m_fource;
                m_matrix15_hue.m_value = value.m_value;
                NotifyChanged("Matrix15Hue");
            }
        }

        [XmlElement]
        public CnaShortValue Matrix16Hue
        {
            get { return m_matrix16_hue; }
            set
            {
                m_matrix16_hue.m_valid = value.m_valid;
                m_matrix16_hue.m_fource = !m_matrix16_hue.m_fource;
                m_matrix16_hue.m_value = value.m_value;
                NotifyChanged("Matrix16Hue");
            }
        }

        /// <summary>
        /// The saturation settings for matrix entries 1 to 16 follow. Each property is paired with
        /// one backing field and one literal name passed to NotifyChanged, so adding an entry means
        /// adding the field, the property and the matching string together.
        /// </summary>
        [XmlElement]
        public CnaShortValue Matrix1Saturation
        {
            get { return m_matrix1_saturation; }
            set
            {
                // Validity travels with the value: a caller can assign a wrapper with m_valid
                // false to mark the entry as unknown, and that state is stored and announced like
                // any other, with the getter then returning m_valid false next to whatever m_value
                // was sent.
                m_matrix1_saturation.m_valid = value.m_valid;
                m_matrix1_saturation.m_fource = !m_matrix1_saturation.m_fource;
                m_matrix1_saturation.m_value = value.m_value;
                NotifyChanged("Matrix1Saturation");
            }
        }

        [XmlElement]
        public CnaShortValue Matrix2Saturation
        {
            get { return m_matrix2_saturation; }
            set
            {
                m_matrix2_saturation.m_valid = value.m_valid;
                m_matrix2_saturation.m_fource = !m_matrix2_saturation.m_fource;
                m_matrix2_saturation.m_value = value.m_value;
                NotifyChanged("Matrix2Saturation");
            }
        }

        [XmlElement]
        public CnaShortValue Matrix3Saturation
        {
            get { return m_matrix3_saturation; }
            set
            {
                m_matrix3_saturation.m_valid = value.m_valid;
                m_matrix3_saturation.m_fource = !m_matrix3_saturation.m_fource;
                m_matrix3_saturation.m_value = value.m_value;
                NotifyChanged("Matrix3Saturation");
            }
        }

        [XmlElement]
        public CnaShortValue Matrix4Saturation
        {
            get { return m_matrix4_saturation; }
            set
            {
                m_matrix4_saturation.m_valid = value.m_valid;
                m_matrix4_saturation.m_fource = !m_matrix4_saturation.m_fource;
                m_matrix4_saturation.m_value = value.m_value;
                NotifyChanged("Matrix4Saturation");
            }
        }

        [XmlElement]
        public CnaShortValue Matrix5Saturation
        {
            get { return m_matrix5_saturation; }
            set
            {
                m_matrix5_saturation.m_valid = value.m_valid;
                m_matrix5_saturation.m_fource = !m_matrix5_saturation.m_fource;
                m_matrix5_saturation.m_value = value.m_value;
                NotifyChanged("Matrix5Saturation");
            }
        }

        [XmlElement]
        public CnaShortValue Matrix6Saturation
        {
            get { return m_matrix6_saturation; }
            set
            {
                m_matrix6_saturation.m_valid = value.m_valid;
                m_matrix6_saturation.m_fource = !m_matrix6_saturation.m_fource;
                m_matrix6_saturation.m_value = value.m_value;
                NotifyChanged("Matrix6Saturation");
            }
        }

        [XmlElement]
        public CnaShortValue Matrix7Saturation
        {
            get { return m_matrix7_saturation; }
            set
            {
                m_matrix7_saturation.m_valid = value.m_valid;
                m_matrix7_saturation.m_fource = !m_matrix7_saturation.m_fource;
                m_matrix7_saturation.m_value = value.m_value;
                // As everywhere in this file, the notification fires even when nothing but
                // m_fource changed; assigning Matrix7Saturation the same m_valid and m_value it
                // already holds still flips the flag and still calls NotifyChanged once.
                NotifyChanged("Matrix7Saturation");
            }
        }

        [XmlElement]
        public CnaShortValue Matrix8Saturation
        {
            get { return m_matrix8_saturation; }
            set
            {
                m_matrix8_saturation.m_valid = value.m_valid;
                m_matrix8_saturation.m_fource = !m_matrix8_saturation.m_fource;
                m_matrix8_saturation.m_value = value.m_value;
                NotifyChanged("Matrix8Saturation");
            }
        }

        [XmlElement]
        public CnaShortValue Matrix9Saturation
        {
            get { return m_matrix9_saturation; }
            set
            {
                m_matrix9_saturation.m_valid = value.m_valid;
                m_matrix9_saturation.m_fource = !m_matrix9_saturation.m_fource;
                m_matrix9_saturation.m_value = value.m_value;
                NotifyChanged("Matrix9Saturation");
            }
        }

        [XmlElement]
        public CnaShortValue Matrix10Saturation
        {
            get { return m_matrix10_saturation; }
            set
            {
                m_matrix10_saturation.m_valid = value.m_valid;
                m_matrix10_saturation.m_fource = !m_matrix10_saturation.m_fource;
                m_matrix10_saturation.m_value = value.m_value;
                NotifyChanged("Matrix10Saturation");
            }
        }

        [XmlElement]
        public CnaShortValue Matrix11Saturation
        {
            get { return m_matrix11_saturation; }
            set
            {
                m_matrix11_saturation.m_valid = value.m_valid;
                m_matrix11_saturation.m_fource = !m_matrix11_saturation.m_fource;
                m_matrix11_saturation.m_value = value.m_value;
                NotifyChanged("Matrix11Saturation");
            }
        }

        [XmlElement]
        public CnaShortValue Matrix12Saturation
        {
            get { return m_matrix12_saturation; }
            set
            {
                m_matrix12_saturation.m_valid = value.m_valid;
                m_matrix12_saturation.m_fource = !m_matrix12_saturation.m_fource;
                m_matrix12_saturation.m_value = value.m_value;
                NotifyChanged("Matrix12Saturation");
            }
        }

        [XmlElement]
        public CnaShortValue Matrix13Saturation
        {
            get { return m_matrix13_saturation; }
            set
            {
                m_matrix13_saturation.m_valid = value.m_valid;
                m_matrix13_saturation.m_fource = !m_matrix13_saturation.m_fource;
                m_matrix13_saturation.m_value = value.m_value;
                NotifyChanged("Matrix13Saturation");
            }
        }

        [XmlElement]
        public CnaShortValue Matrix14Saturation
        {
            get { return m_matrix14_saturation; }
            set
            {
                m_matrix14_saturation.m_valid = value.m_valid;
                m_matrix14_saturation.m_fource = !m_matrix14_saturation.m_fource;
                m_matrix14_saturation.m_value = value.m_value;
                NotifyChanged("Matrix14Saturation");
            }
        }

        [XmlElement]
        public CnaShortValue Matrix15Saturation
        {
            get { return m_matrix15_saturation; }
            set
            {
                m_matrix15_saturation.m_valid = value.m_valid;
                m_matrix15_saturation.m_fource = !m_matrix15_saturation.m_fource;
                m_matrix15_saturation.m_value = value.m_value;
                NotifyChanged("Matrix15Saturation");
            }
        }

        [XmlElement]
        public CnaShortValue Matrix16Saturation
        {
            get { return m_matrix16_saturation; }
            set
            {
                m_matrix16_saturation.m_valid = value.m_valid;
                m_matrix16_saturation.m_fource = !m_matrix16_saturation.m_fource;
                m_matrix16_saturation.m_value = value.m_value;
                NotifyChanged("Matrix16Saturation");
            }
        }

        /// <summary>
        /// MatrixGateOn starts a set of CnaBoolValue switches. The setter pattern is unchanged and
        /// only the wrapper type differs: m_value holds the switch state while m_valid still says
        /// whether that state is known.
        /// </summary>
        [XmlElement]
        public CnaBoolValue MatrixGateOn
        {
            get { return m_matrix_gate_on; }
            set
            {
                m_matrix_gate_on.m_valid = value.m_valid;
                m_matrix_gate_on.m_fource = !m_matrix_gate_on.m_fource;
                m_matrix_gate_on.m_value = value.m_value;
                NotifyChanged("MatrixGateOn");
            }
        }

        /// <summary>
        /// MatrixPresetMatrix is a CnaByteValue placed among the boolean switches. Nothing in the
        /// setter checks m_value against a range, so any value the wrapper can hold is stored and
        /// announced as received.
        /// </summary>
        [XmlElement]
        public CnaByteValue MatrixPresetMatrix
        {
            get { return m_matrix_preset_matrix; }
            set
            {
                m_matrix_preset_matrix.m_valid = value.m_valid;
                m_matrix_preset_matrix.m_fource = !m_matrix_preset_matrix.m_fource;
                m_matrix_preset_matrix.m_value = value.m_value;
                NotifyChanged("MatrixPresetMatrix");
            }
        }

        [XmlElement]
        public CnaBoolValue MatrixMltMatrixOn
        {
            get { return m_matrix_mlt_matrix_on; }
            set
            {
                m_matrix_mlt_matrix_on.m_valid = value.m_valid;
                m_matrix_mlt_matrix_on.m_fource = !m_matrix_mlt_matrix_on.m_fource;
                m_matrix_mlt_matrix_on.m_value = value.m_value;
                NotifyChanged("MatrixMltMatrixOn");
            }
        }

        [XmlElement]
        public CnaBoolValue MatrixPresetMatrixOn
        {
            get { return m_matrix_preset_matrix_on; }
            set
            {
                m_matrix_preset_matrix_on.m_valid = value.m_valid;
                m_matrix_preset_matrix_on.m_fource = !m_matrix_preset_matrix_on.m_fource;
                m_matrix_preset_matrix_on.m_value = value.m_value;
                NotifyChanged("MatrixPresetMatrixOn");
            }
        }

        [XmlElement]
        public CnaBoolValue MatrixUserMatrixOn
        {
            get { return m_matrix_user_matrix_on; }
            set
            {
                m_matrix_user_matrix_on.m_valid = value.m_valid;
                m_matrix_user_matrix_on.m_fource = !m_matrix_user_matrix_on.m_fource;
                m_matrix_user_matrix_on.m_value = value.m_value;
                NotifyChanged("MatrixUserMatrixOn");
            }
        }

        /// <summary>
        /// The several matrix ...On switches are independent properties; setting one true does not
        /// clear or change any of the others, so this class allows any combination of them to be on
        /// at the same time.
        /// </summary>
        [XmlElement]
        public CnaBoolValue MatrixMatrixOn
        {
            get { return m_matrix_matrix_on; }
            set
            {
                m_matrix_matrix_on.m_valid = value.m_valid;
                m_matrix_matrix_on.m_fource = !m_matrix_matrix_on.m_fource;
                m_matrix_matrix_on.m_value = value.m_value;
                NotifyChanged("MatrixMatrixOn");
            }
        }

        [XmlElement]
        public CnaBoolValue MatrixAdaptiveMatrixOn
        {
            get { return m_matrix_adaptive_matrix_on; }
            set
            {
                m_matrix_adaptive_matrix_on.m_valid = value.m_valid;
                m_matrix_adaptive_matrix_on.m_fource = !m_matrix_adaptive_matrix_on.m_fource;
                m_matrix_adaptive_matrix_on.m_value = value.m_value;
                NotifyChanged("MatrixAdaptiveMatrixOn");
            }
        }

        /// <summary>
        /// AdaptiveMatrixLevel is stored apart from MatrixAdaptiveMatrixOn. No setter in this file
        /// reads or writes another property, so turning a switch off leaves its related level
        /// untouched, and each keeps its own m_valid.
        /// </summary>
        [XmlElement]
        public CnaByteValue AdaptiveMatrixLevel
        {
            get { return m_adaptive_matrix_level; }
            set
            {
                m_adaptive_matrix_level.m_valid = value.m_valid;
                m_adaptive_matrix_level.m_fource = !m_adaptive_matrix_level.m_fource;
                m_adaptive_matrix_level.m_value = value.m_value;
                NotifyChanged("AdaptiveMatrixLevel");
            }
        }

        /// <summary>
        /// VModSawR, VModSawG, VModSawB and VModSawMaster are separate properties, each with its
        /// own notification; a caller that updates all four levels causes four NotifyChanged calls
        /// and four m_fource flips, one per property, and never a single combined notification.
        /// </summary>
        [XmlElement]
        public CnaShortValue VModSawR
        {
            get { return m_vmodsaw_R; }
            set
            {
                m_vmodsaw_R.m_valid = value.m_valid;
                m_vmodsaw_R.m_fource = !m_vmodsaw_R.m_fource;
                m_vmodsaw_R.m_value = value.m_value;
                NotifyChanged("VModSawR");
            }
        }

        [XmlElement]
        public CnaShortValue VModSawG
        {
            get { return m_vmodsaw_G; }
            set
            {
                m_vmodsaw_G.m_valid = value.m_valid;
                m_vmodsaw_G.m_fource = !m_vmodsaw_G.m_fource;
                m_vmodsaw_G.m_value = value.m_value;
                NotifyChanged("VModSawG");
            }
        }

        [XmlElement]
        public CnaShortValue VModSawB
        {
            get { return m_vmodsaw_B; }
            set
            {
                m_vmodsaw_B.m_valid = value.m_valid;
                m_vmodsaw_B.m_fource = !m_vmodsaw_B.m_fource;
                m_vmodsaw_B.m_value = value.m_value;
                NotifyChanged("VModSawB");
            }
        }

        [XmlElement]
        public CnaShortValue VModSawMaster
        {
            get { return m_vmodsaw_master; }
            set
            {
                m_vmodsaw_master.m_valid = value.m_valid;
                m_vmodsaw_master.m_fource = !m_vmodsaw_master.m_fource;
                m_vmodsaw_master.m_value = value.m_value;
                NotifyChanged("VModSawMaster");
            }
        }

        /// <summary>
        /// VModSawOn is set independently of the four levels above; it keeps its own validity, so
        /// the switch can be known while a level is still marked invalid, or the other way round.
        /// </summary>
        [XmlElement]
        public CnaBoolValue VModSawOn
        {
            get { return m_vmodsaw_on; }
            set
            {
                m_vmodsaw_on.m_valid = value.m_valid;
                m_vmodsaw_on.m_fource = !m_vmodsaw_on.m_fource;
                m_vmodsaw_on.m_value = value.m_value;
                NotifyChanged("VModSawOn");
            }
        }

        /// <summary>
        /// SaturationCcuSat and SaturationChuSat each have a matching ...On switch, and
        /// ChuSaturationEnable sits beside them. The setters do not tie these together, so keeping
        /// a level and its switches consistent is left to whoever assigns them.
        /// </summary>
        [XmlElement]
        public CnaShortValue SaturationCcuSat
        {
            get { return m_saturation_ccu_sat; }
            set
            {
                m_saturation_ccu_sat.m_valid = value.m_valid;
                m_saturation_ccu_sat.m_fource = !m_saturation_ccu_sat.m_fource;
                m_saturation_ccu_sat.m_value = value.m_value;
                NotifyChanged("SaturationCcuSat");
            }
        }

        [XmlElement]
        public CnaShortValue SaturationChuSat
        {
            get { return m_saturation_chu_sat; }
            set
            {
                m_saturation_chu_sat.m_valid = value.m_valid;
                m_saturation_chu_sat.m_fource = !m_saturation_chu_sat.m_fource;
                m_saturation_chu_sat.m_value = value.m_value;
                NotifyChanged("SaturationChuSat");
            }
        }

        [XmlElement]
        public CnaBoolValue SaturationCcuSatOn
        {
            get { return m_saturation_ccu_sat_on; }
            set
            {
                m_saturation_ccu_sat_on.m_valid = value.m_valid;
                m_saturation_ccu_sat_on.m_fource = !m_saturation_ccu_sat_on.m_fource;
                m_saturation_ccu_sat_on.m_value = value.m_value;
                NotifyChanged("SaturationCcuSatOn");
            }
        }

        [XmlElement]
        public CnaBoolValue SaturationChuSatOn
        {
            get { return m_saturation_chu_sat_on; }
            set
            {
                m_saturation_chu_sat_on.m_valid = value.m_valid;
                m_saturation_chu_sat_on.m_fource = !m_saturation_chu_sat_on.m_fource;
                m_saturation_chu_sat_on.m_value = value.m_value;
                NotifyChanged("SaturationChuSatOn");
            }
        }

        [XmlElement]
        public CnaBoolValue ChuSaturationEnable
        {
            get { return m_chu_saturation_enable; }
            set
            {
                m_chu_saturation_enable.m_valid = value.m_valid;
                m_chu_saturation_enable.m_fource = !m_chu_saturation_enable.m_fource;
                m_chu_saturation_enable.m_value = value.m_value;
                NotifyChanged("ChuSaturationEnable");
            }
        }

        /// <summary>
        /// The five Gammatable properties are separate CnaByteValue entries. Setting GammatableType
        /// does not clear or touch the Standard, Special, Hyper or User entries, which keep their
        /// last m_value and m_valid until each is assigned itself.
        /// </summary>
        [XmlElement]
        public CnaByteValue GammatableType
        {
            get { return m_gammatable_type; }
            set
            {
                m_gammatable_type.m_valid = value.m_valid;
                m_gammatable_type.m_fource = !m_gammatable_type.m_fource;
                m_gammatable_type.m_value = value.m_value;
                NotifyChanged("GammatableType");
            }
        }

        [XmlElement]
        public CnaByteValue GammatableStandard
        {
            get { return m_gammatable_standard; }
            set
            {
                m_gammatable_standard.m_valid = value.m_valid;
                m_gammatable_standard.m_fource = !m_gammatable_standard.m_fource;
                m_gammatable_standard.m_value = value.m_value;
                NotifyChanged("GammatableStandard");
            }
        }

        [XmlElement]
        public CnaByteValue GammatableSpecial
        {
            get { return m_gammatable_special; }
            set
            {
                m_gammatable_special.m_valid = value.m_valid;
                m_gammatable_special.m_fource = !m_gammatable_special.m_fource;
                m_gammatable_special.m_value = value.m_value;
                NotifyChanged("GammatableSpecial");
            }
        }

        [XmlElement]
        public CnaByteValue GammatableHyper
        {
            get { return m_gammatable_hyper; }
            set
            {
                m_gammatable_hyper.m_valid = value.m_valid;
                m_gammatable_hyper.m_fource = !m_gammatable_hyper.m_fource;
                m_gammatable_hyper.m_value = value.m_value;
                NotifyChanged("GammatableHyper");
            }
        }

        [XmlElement]
        public CnaByteValue GammatableUser
        {
            get { return m_gammatable_user; }
            set
            {
                m_gammatable_user.m_valid = value.m_valid;
                m_gammatable_user.m_fource = !m_gammatable_user.m_fource;
                m_gammatable_user.m_value = value.m_value;
                NotifyChanged("GammatableUser");
            }
        }

        /// <summary>
        /// Worked case for the whiteclip settings: assigning WhiteclipR a wrapper with m_valid
        /// false and m_value 0 stores exactly that, flips m_fource, and still calls NotifyChanged
        /// with "WhiteclipR", so an invalidation is announced in the same way as a new number.
        /// </summary>
        [XmlElement]
        public CnaShortValue WhiteclipR
        {
            get { return m_whiteclip_R; }
            set
            {
                m_whiteclip_R.m_valid = value.m_valid;
                m_whiteclip_R.m_fource = !m_whiteclip_R.m_fource;
                m_whiteclip_R.m_value = value.m_value;
                NotifyChanged("WhiteclipR");
            }
        }

        [XmlElement]
        public CnaShortValue WhiteclipG
        {
            get { return m_whiteclip_G; }
            set
            {
                m_whiteclip_G.m_valid = value.m_valid;
                m_whiteclip_G.m_fource = !m_whiteclip_G.m_fource;
                m_whiteclip_G.m_value = value.m_value;
                NotifyChanged("WhiteclipG");
            }
        }

        [XmlElement]
        public CnaShortValue WhiteclipB
        {
            get { return m_whiteclip_B; }
            set
            {
                m_whiteclip_B.m_valid = value.m_valid;
                m_whiteclip_B.m_fource = !m_whiteclip_B.m_fource;
                m_whiteclip_B.m_value = value.m_value;
                NotifyChanged("WhiteclipB");
            }
        }

        /// <summary>
        /// WhiteclipMaster is not derived from the R, G and B entries, and setting it does not
        /// rescale them; all four short values and WhiteclipOn are stored and announced separately.
        /// </summary>
        [XmlElement]
        public CnaShortValue WhiteclipMaster
        {
            get { return m_whiteclip_master; }
            set
            {
                m_whiteclip_master.m_valid = value.m_valid;
                m_whiteclip_master.m_fource = !m_whiteclip_master.m_fource;
                m_whiteclip_master.m_value = value.m_value;
                NotifyChanged("WhiteclipMaster");
            }
        }

        [XmlElement]
        public CnaBoolValue WhiteclipOn
        {
            get { return m_whiteclip_on; }
            set
            {
                m_whiteclip_on.m_valid = value.m_valid;
                m_whiteclip_on.m_fource = !m_whiteclip_on.m_fource;
                m_whiteclip_on.m_value = value.m_value;
                NotifyChanged("WhiteclipOn");
            }
        }

        /// <summary>
        /// The Lowkeysat settings mix three wrapper types: LowkeysatOn is a CnaBoolValue,
        /// LowkeysatRange a CnaByteValue and LowkeysatLevel a CnaShortValue. All three follow the
        /// same copy, flip and notify steps.
        /// </summary>
        [XmlElement]
        public CnaBoolValue LowkeysatOn
        {
            get { return m_lowkeysat_on; }
            set
            {
                m_lowkeysat_on.m_valid = value.m_valid;
                m_lowkeysat_on.m_fource = !m_lowkeysat_on.m_fource;
                m_lowkeysat_on.m_value = value.m_value;
                NotifyChanged("LowkeysatOn");
            }
        }

        [XmlElement]
        public CnaByteValue LowkeysatRange
        {
            get { return m_lowkeysat_range; }
            set
            {
                m_lowkeysat_range.m_valid = value.m_valid;
                m_lowkeysat_range.m_fource = !m_lowkeysat_range.m_fource;
                m_lowkeysat_range.m_value = value.m_value;
                NotifyChanged("LowkeysatRange");
            }
        }

        [XmlElement]
        public CnaShortValue LowkeysatLevel
        {
            get { return m_lowkeysat_level; }
            set
            {
                m_lowkeysat_level.m_valid = value.m_valid;
                m_lowkeysat_level.m_fource = !m_lowkeysat_level.m_fource;
                m_lowkeysat_level.m_value = value.m_value;
                NotifyChanged("LowkeysatLevel");
            }
        }

        /// <summary>
        /// MonocolorSat, MonocolorHue and MonocolorOn are independent: MonocolorOn false does not
        /// mark the other two invalid, so their stored values stay in place and are still returned
        /// by the getters.
        /// </summary>
        [XmlElement]
        public CnaShortValue MonocolorSat
        {
            get { return m_monocolor_sat; }
            set
            {
                m_monocolor_sat.m_valid = value.m_valid;
                m_monocolor_sat.m_fource = !m_monocolor_sat.m_fource;
                m_monocolor_sat.m_value = value.m_value;
                NotifyChanged("MonocolorSat");
            }
        }

        [XmlElement]
        public CnaShortValue MonocolorHue
        {
            get { return m_monocolor_hue; }
            set
            {
                m_monocolor_hue.m_valid = value.m_valid;
                m_monocolor_hue.m_fource = !m_monocolor_hue.m_fource;
                m_monocolor_hue.m_value = value.m_value;
                NotifyChanged("MonocolorHue");
            }
        }

        [XmlElement]
        public CnaBoolValue MonocolorOn
        {
            get { return m_monocolor_on; }
            set
            {
                m_monocolor_on.m_valid = value.m_valid;
                m_monocolor_on.m_fource = !m_monocolor_on.m_fource;
                m_monocolor_on.m_value = value.m_value;
                NotifyChanged("MonocolorOn");
            }
        }

        /// <summary>
        /// CcsLevel and CcsOn are two separate entries with separate notifications, so an update
        /// that sets both raises "CcsLevel" and "CcsOn" one after the other, in the order the
        /// caller assigns them.
        /// </summary>
        [XmlElement]
        public CnaShortValue CcsLevel
        {
            get { return m_ccs_level; }
            set
            {
                m_ccs_level.m_valid = value.m_valid;
                m_ccs_level.m_fource = !m_ccs_level.m_fource;
                m_ccs_level.m_value = value.m_value;
                NotifyChanged("CcsLevel");
            }
        }

        [XmlElement]
        public CnaBoolValue CcsOn
        {
            get { return m_ccs_on; }
            set
            {
                m_ccs_on.m_valid = value.m_valid;
                m_ccs_on.m_fource = !m_ccs_on.m_fource;
                m_ccs_on.m_value = value.m_value;
                NotifyChanged("CcsOn");
            }
        }

        /// <summary>
        /// NsLevel is a CnaByteValue and is stored without any bounds check; whatever m_value
        /// arrives is kept and announced, whether or not NsOn is set.
        /// </summary>
        [XmlElement]
        public CnaByteValue NsLevel
        {
            get { return m_ns_level; }
            set
            {
                m_ns_level.m_valid = value.m_valid;
                m_ns_level.m_fource = !m_ns_level.m_fource;
                m_ns_level.m_value = value.m_value;
                NotifyChanged("NsLevel");
            }
        }

        [XmlElement]
        public CnaBoolValue NsOn
        {
            get { return m_ns_on; }
            set
            {
                m_ns_on.m_valid = value.m_valid;
                m_ns_on.m_fource = !m_ns_on.m_fource;
                m_ns_on.m_value = value.m_value;
                NotifyChanged("NsOn");
            }
        }

        /// <summary>
        /// The Mode...On switches are independent CnaBoolValue entries. Setting one true does not
        /// clear the others, so several of them can be true at once as far as this class is
        /// concerned.
        /// </summary>
        [XmlElement]
        public CnaBoolValue ModeVfpwOn
        {
            get { return m_mode_vfpw_on; }
            set
            {
                m_mode_vfpw_on.m_valid = value.m_valid;
                m_mode_vfpw_on.m_fource = !m_mode_vfpw_on.m_fource;
                m_mode_vfpw_on.m_value = value.m_value;
                NotifyChanged("ModeVfpwOn");
            }
        }

        [XmlElement]
        public CnaBoolValue ModeTest1On
        {
            get { return m_mode_test1_on; }
            set
            {
                m_mode_test1_on.m_valid = value.m_valid;
                m_mode_test1_on.m_fource = !m_mode_test1_on.m_fource;
                m_mode_test1_on.m_value = value.m_value;
                NotifyChanged("ModeTest1On");
            }
        }

        [XmlElement]
        public CnaBoolValue ModeTest2On
        {
            get { return m_mode_test2_on; }
            set
            {
                m_mode_test2_on.m_valid = value.m_valid;
                m_mode_test2_on.m_fource = !m_mode_test2_on.m_fource;
                m_mode_test2_on.m_value = value.m_value;
                NotifyChanged("ModeTest2On");
            }
        }

        [XmlElement]
        public CnaBoolValue ModeTest3On
        {
            get { return m_mode_test3_on; }
            set
            {
                m_mode_test3_on.m_valid = value.m_valid;
                m_mode_test3_on.m_fource = !m_mode_test3_on.m_fource;
                m_mode_test3_on.m_value = value.m_value;
                NotifyChanged("ModeTest3On");
            }
        }

        [XmlElement]
        public CnaBoolValue ModeTest4On
        {
            get { return m_mode_test4_on; }
            set
            {
                m_mode_test4_on.m_valid = value.m_valid;
                m_mode_test4_on.m_fource = !m_mode_test4_on.m_fource;
                m_mode_test4_on.m_value = value.m_value;
                NotifyChanged("ModeTest4On");
            }
        }

        [XmlElement]
        public CnaBoolValue ModeTest5On
        {
            get { return m_mode_test5_on; }
            set
            {
                m_mode_test5_on.m_valid = value.m_valid;
                m_mode_test5_on.m_fource = !m_mode_test5_on.m_fource;
                m_mode_test5_on.m_value = value.m_value;
                NotifyChanged("ModeTest5On");
            }
        }

        [XmlElement]
        public CnaBoolValue ModeTest6On
        {
            get { return m_mode_test6_on; }
            set
            {
                m_mode_test6_on.m_valid = value.m_valid;
                m_mode_test6_on.m_fource = !m_mode_test6_on.m_fource;
                m_mode_test6_on.m_value = value.m_value;
                NotifyChanged("ModeTest6On");
            }
        }

        /// <summary>
        /// ModeBarsOn and ModeCloseOn follow the same pattern and are the last properties
        /// serialized before the XmlIgnore group that starts at ModeLevel.
        /// </summary>
        [XmlElement]
        public CnaBoolValue ModeBarsOn
        {
            get { return m_mode_bars_on; }
            set
            {
                m_mode_bars_on.m_valid = value.m_valid;
                m_mode_bars_on.m_fource = !m_mode_bars_on.m_fource;
                m_mode_bars_on.m_value = value.m_value;
                NotifyChanged("ModeBarsOn");
            }
        }

        [XmlElement]
        public CnaBoolValue ModeCloseOn
        {
            get { return m_mode_close_on; }
            set
            {
                m_mode_close_on.m_valid = value.m_valid;
                m_mode_close_on.m_fource = !m_mode_close_on.m_fource;
                m_mode_close_on.m_value = value.m_value;
                NotifyChanged("ModeCloseOn");
            }
        }

        /// <summary>
        /// ModeLevel is XmlIgnore, so XmlSerializer neither writes it nor assigns it while reading;
        /// it changes only through direct assignment, and loading XML never triggers its
        /// notification.
        /// </summary>
        [XmlIgnore]
        public CnaAutoSetupStatusValue ModeLevel
        {
            get { return m_mode_level; }
            set
            {
                m_mode_level.m_valid = value.m_valid;
                m_mode_level.m_fource = !m_mode_level.m_fource;
                m_mode_level.m_value = value.m_value;
                NotifyChanged("ModeLevel");
            }
        }

        /// <summary>
        /// StandardfileCount is also XmlIgnore, so it is never saved to or restored from XML; only
        /// code that assigns it directly changes its value or validity.
        /// </summary>
        [XmlIgnore]
        public CnaByteValue StandardfileCount
        {
            get { return m_standardfile_count; }
            set
            {
                m_standardfile_count.m_valid = value.m_valid;
                m_standardfile_count.m_fource = !m_standardfile_count.m_fource;
                m_standardfile_count.m_value = value.m_value;
                NotifyChanged("StandardfileCount");
            }
        }

        /// <summary>
        /// StandardfileRecalledNo is the only setter here that does more than store and notify:
        /// after the usual three steps it also controls m_standardTimer, and it is XmlIgnore, so
        /// loading XML never touches the timer through this property.
        /// </summary>
        [XmlIgnore]
        public CnaByteValue StandardfileRecalledNo
        {
            get { return m_standardfile_recalled_no; }
            set
            {
                m_standardfile_recalled_no.m_valid = value.m_valid;
                m_standardfile_recalled_no.m_fource = !m_standardfile_recalled_no.m_fource;
                m_standardfile_recalled_no.m_value = value.m_value;
                // Notification comes before the timer handling, so code reacting to
                // "StandardfileRecalledNo" runs while the timer is still in the state it had
                // before this assignment.
                NotifyChanged("StandardfileRecalledNo");
                // Stopping first means the start check below always begins from a stopped timer.
                // If the value 3 is assigned as valid twice in a row, the second assignment stops
                // the running timer and starts it again instead of leaving the first run going.
                if (m_standardTimer.IsEnabled)
                {
                    m_standardTimer.Stop();
                }
                // The condition reads the backing field just written, so it reflects the new
                // assignment. The timer starts only when the number is both valid and non-zero:
                // m_valid true with m_value 0, or m_valid false with m_value 5, leaves it stopped
                // after this setter returns.
                if (m_standardfile_recalled_no.m_valid && m_standardfile_recalled_no.m_value != 0)
                {
                    m_standardTimer.Start();
                }
            }
        }

        /// <summary>
        /// StandardfileNowRecall has no link to m_standardTimer; assigning it only stores, flips
        /// and notifies, and being XmlIgnore it is never restored from XML.
        /// </summary>
        [XmlIgnore]
        public CnaBoolValue StandardfileNowRecall
        {
            get { return m_standardfile_now_recall; }
            set
            {
                m_standardfile_now_recall.m_valid = value.m_valid;
                m_standardfile_now_recall.m_fource = !m_standardfile_now_recall.m_fource;
                m_standardfile_now_recall.m_value = value.m_value;
                NotifyChanged("StandardfileNowRecall");
            }
        }

        /// <summary>
        /// GainMasterDb is a CnaShortValue and GainMaster a CnaByteValue, and neither setter
        /// updates the other. They can disagree unless the caller assigns both, and each raises its
        /// own notification.
        /// </summary>
        [XmlElement]
        public CnaShortValue GainMasterDb
        {
            get { return m_gain_MasterDb; }
            set
            {
                m_gain_MasterDb.m_valid = value.m_valid;
                m_gain_MasterDb.m_fource = !m_gain_MasterDb.m_fource;
                m_gain_MasterDb.m_value = value.m_value;
                NotifyChanged("GainMasterDb");
            }
        }

        [XmlElement]
        public CnaByteValue GainMaster
        {
            get { return m_gain_master; }
            set
            {
                m_gain_master.m_valid = value.m_valid;
                m_gain_master.m_fource = !m_gain_master.m_fource;
                m_gain_master.m_value = value.m_value;
                NotifyChanged("GainMaster");
            }
        }

        /// <summary>
        /// FilterND and FilterCC are independent byte settings that are serialized like the rest.
        /// Because m_fource flips on every assignment, setting the same filter position again still
        /// counts as a change in that flag.
        /// </summary>
        [XmlElement]
        public CnaByteValue FilterND
        {
            get { return m_filter_nd; }
            set
            {
                m_filter_nd.m_valid = value.m_valid;
                m_filter_nd.m_fource = !m_filter_nd.m_fource;
                m_filter_nd.m_value = value.m_value;
                NotifyChanged("FilterND");
            }
        }

        [XmlElement]
        public CnaByteValue FilterCC
        {
            get { return m_filter_cc; }
            set
            {
                m_filter_cc.m_valid = value.m_valid;
                m_filter_cc.m_fource = !m_filter_cc.m_fource;
                m_filter_cc.m_value = value.m_value;
                // FilterCC closes the file and follows the same order as every other setter, with
                // the notification last so that listeners see the new position together with its
                // validity.
                NotifyChanged("FilterCC");
            }
        }
    }
}
