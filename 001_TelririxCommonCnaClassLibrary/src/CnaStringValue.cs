/*
 * Pairs a string with a validity flag, written by XmlSerializer as a Valid attribute and a Value
 * element.
 */
using System;
using System.Xml.Serialization;

namespace Telririx.Common.CnaClassLibrary
{
    public struct CnaStringValue
    {
        [XmlAttribute("Valid")]
        public bool m_valid;
        [XmlIgnore]
        public bool m_fource;
        [XmlElement("Value")]
        public String m_value;
        public CnaStringValue Valid(bool valid)
        {
            m_valid = valid;
            return this;
        }              //Public Function Valid

        public override string ToString()
        {
            if (!m_valid)
            {
                return string.Empty;
            }
            // A valid but null string still prints as an empty string rather than null.
            return m_value ?? string.Empty;
        }
    }
}
