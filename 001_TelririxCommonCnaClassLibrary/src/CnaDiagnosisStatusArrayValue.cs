/*
 * Holds an array of DiagnosisStatusValue entries with a validity flag; none of its fields are
 * written to XML.
 */
using System;
using System.Linq;
using System.Xml.Serialization;

namespace Telririx.Common.CnaClassLibrary
{
    public struct CnaDiagnosisStatusArrayValue
    {
        [XmlIgnore]
        public bool m_valid;
        [XmlIgnore]
        public bool m_fource;
        [XmlIgnore]
        public DiagnosisStatusValue[] m_value;
        public CnaDiagnosisStatusArrayValue Valid(bool valid)
        {
            // Marking it invalid resets each entry in place to DIAG_UNDEF with detail 0, the same
            // state that DiagnosisStatusValue.Repeat(DIAG_UNDEF, 0, n) builds; indexing writes
            // into the array's own elements, and copies of the struct share that array.
            m_valid = valid;
            // クリア
            if (!m_valid) {
                if (m_value != null)
                {
                    for (int i = 0; i < m_value.Count(); i++)
                    {
                        m_value[i].m_status = DiagnosisStatus.DIAG_UNDEF;
                        m_value[i].m_detail = 0;
                    }
                }
            }
            return this;
        }              //Public Function Valid

        //
        //----------------------------------------------
        // 値の文字列化
        //----------------------------------------------
        public override string ToString()
        {
            return string.Empty;
        }
    }
}
