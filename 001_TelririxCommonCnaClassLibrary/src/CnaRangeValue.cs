/*
 * Holds a minimum and a maximum Int32 with a validity flag, written to XML as Minimum and Maximum
 * elements with a Valid attribute; ToString returns an empty string in every case.
 */
using System;
using System.Xml.Serialization;

namespace Telririx.Common.CnaClassLibrary
{
    public struct CnaRangeValue
    {
        [XmlAttribute("Valid")]
        public bool m_valid;
        [XmlIgnore]
        public bool m_fource;
        [XmlElement("Minimum")]
        public Int32 m_min;
        [XmlElement("Maximum")]
        public Int32 m_max;

        public CnaRangeValue Valid(bool valid)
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
