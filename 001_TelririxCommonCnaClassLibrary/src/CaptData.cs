/*
 * Groups an existence flag with two data bytes in one value type.
 */
namespace Telririx.Common.CnaClassLibrary
{
    /// <summary>Capt data </summary>
    public struct CaptData
    {
        public bool m_exist;
        public byte m_data0;
        public byte m_data1;
    }

}
