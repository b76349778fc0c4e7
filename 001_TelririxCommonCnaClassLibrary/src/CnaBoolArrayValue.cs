/*
 * Holds a bool array with a validity flag; no field is written to XML, and ToString always returns
 * an empty string.
 */
using System;
using System.Xml.Serialization;

namespace Telririx.Common.CnaClassLibrary
{
    public struct CnaBoolArrayValue
    {
        [XmlIgnore]
        public bool m_valid;
        [XmlIgnore]
        public bool m_fource;
        [XmlIgnore]
        public bool[] m_value;
        public CnaBoolArrayValue Valid(bool valid)
        {
            // Marking it invalid sets every element to false in place; copies of the struct share
            // the array, so all of them see the clearing. A null array is skipped.
            m_valid = valid;
            // クリア
            if (!m_valid) {
                if (m_value != null)
                {
                    Array.Clear(m_value, 0, m_value.Length);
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
