/*
 * Pairs a FormatControlExtVersionType with a validity flag, written to XML as a Valid attribute
 * and a Value element; its ToString returns an empty string whether valid or not.
 */
using System.Xml.Serialization;

namespace Telririx.Common.CnaClassLibrary
{
    public struct CnaReturnSettingVersionValue
    {
        [XmlAttribute("Valid")]
        public bool m_valid;
        [XmlIgnore]
        public bool m_fource;
        [XmlElement("Value")]
        public FormatControlExtVersionType m_value;
        public CnaReturnSettingVersionValue Valid(bool valid)
        {
            m_valid = valid;
            return this;
        }              //Public Function Valid

        public override string ToString()
        {
            return string.Empty;
        }
    }
}
