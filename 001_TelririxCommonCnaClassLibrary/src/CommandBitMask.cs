/*
 * Turns each bit position into a one-bit mask and names combined masks for a command data byte.
 */
namespace Telririx.Common.CnaClassLibrary
{
    public enum CommandBitMask
    {
        BIT0 = (1 << (int)CommandBitPosition.COM_BIT0),
        BIT1 = (1 << (int)CommandBitPosition.COM_BIT1),
        BIT2 = (1 << (int)CommandBitPosition.COM_BIT2),
        BIT3 = (1 << (int)CommandBitPosition.COM_BIT3),
        BIT4 = (1 << (int)CommandBitPosition.COM_BIT4),
        BIT5 = (1 << (int)CommandBitPosition.COM_BIT5),
        BIT6 = (1 << (int)CommandBitPosition.COM_BIT6),
        BIT7 = (1 << (int)CommandBitPosition.COM_BIT7),

        INC_COM_DATA = BIT7,
        DEC_COM_DATA = BIT6,
        /// <summary>
        /// Sets both top bits: 0x80 | 0x40 gives 0xC0.
        /// </summary>
        MAX_COM_DATA = (INC_COM_DATA | DEC_COM_DATA),
        /// <summary>
        /// Keeps the low six bits, 0x3F, which do not overlap the two flag bits above.
        /// </summary>
        STEP_COM_DATA = 0x3F,
        TEST_MASK_DATA = 0xFF,
        DIAG_LENS_MASK_DATA = 0xFC
    }
}
