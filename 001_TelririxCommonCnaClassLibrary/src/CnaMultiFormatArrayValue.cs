/*
 * Holds an array of MultiFormatValue with a validity flag.
 */
using System.Xml.Serialization;

namespace Telririx.Common.CnaClassLibrary
{
    public struct CnaMultiFormatArrayValue
    {
        /// <summary>
        /// With no XML attributes, XmlSerializer writes these as elements named after the fields.
        /// </summary>
        public bool m_valid;
        public bool m_fource;
        public MultiFormatValue[] m_value;

        public CnaMultiFormatArrayValue Valid(bool valid)
        {
            // Unlike the bool and byte array wrappers, marking this invalid leaves the array
            // contents untouched.
            m_valid = valid;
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
