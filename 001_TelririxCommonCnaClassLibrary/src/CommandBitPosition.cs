/*
 * Numbers bit positions 0 to 7, which CommandBitMask shifts into one-bit masks.
 */
namespace Telririx.Common.CnaClassLibrary
{
    public enum CommandBitPosition
    {
        COM_BIT0,
        COM_BIT1,
        COM_BIT2,
        COM_BIT3,
        COM_BIT4,
        COM_BIT5,
        COM_BIT6,
        COM_BIT7
    }
}
