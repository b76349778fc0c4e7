/*
 * Holds a number, a name and a MultiFormatPermissionLevel, serialized as Num, Name and Permission
 * elements; ToString always returns an empty string, which CnaMultiFormatValue passes on.
 */
using System;
using System.Xml.Serialization;

namespace Telririx.Common.CnaClassLibrary
{
    public struct MultiFormatValue
    {
        [XmlElement("Num")]
        public Int32 m_num;
        [XmlElement("Name")]
        public string m_name;
        [XmlElement("Permission")]
        public MultiFormatPermissionLevel m_permission;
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
