/*
 * Holds a DiagnosisStatus and a detail byte, neither written to XML, and its ToString always
 * returns an empty string.
 */
using System;
using System.Xml.Serialization;
using System.Linq;

namespace Telririx.Common.CnaClassLibrary
{
    public struct DiagnosisStatusValue
    {
        [XmlIgnore]
        public DiagnosisStatus m_status;
        [XmlIgnore]
        public byte m_detail;
        //
        //----------------------------------------------
        // 値の文字列化
        //----------------------------------------------
        public override string ToString()
        {
            return string.Empty;
        }

        /// <summary>
        /// Builds an array of n entries, all set to the same status and detail; n of 0 gives an
        /// empty array, and a negative n throws OverflowException.
        /// </summary>
        public static DiagnosisStatusValue[] Repeat(DiagnosisStatus status, byte detail, int n)
        {
            DiagnosisStatusValue[] value = new DiagnosisStatusValue[n];
            for (int i = 0; i < value.Count(); i++)
            {
                value[i].m_status = status;
                value[i].m_detail = detail;
            }
            return value;
        }
    }
}
