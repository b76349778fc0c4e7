/*
 * Holds a row and column byte with a validity flag; only the flag reaches XML, as the Valid
 * attribute, since both bytes and m_fource are ignored.
 */
using System.Xml.Serialization;

namespace Telririx.Common.CnaClassLibrary
{
    public struct CnaBarsCharacterMaxValue
    {
        [XmlAttribute("Valid")]
        public bool m_valid;
        [XmlIgnore]
        public bool m_fource;
        [XmlIgnore]
        public byte m_row;
        [XmlIgnore]
        public byte m_column;
        public CnaBarsCharacterMaxValue Valid(bool valid)
        {
            m_valid = valid;
            return this;
        }              //Public Function Valid
    }
}
