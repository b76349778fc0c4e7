/*
 * Flag bits for cable faults; open and short may be set together.
 */
namespace Telririx.Common.MsuConverter
{
    /// <summary>
    /// ケーブル異常の詳細ビット (DiagnosisStatusValue.m_detail)
    /// </summary>
    [System.Flags]
    public enum DiagCableError : int
    {
        DIAGCABLE_OPEN = 0x01,
        DIAGCABLE_SHORT = 0x02,
    }
}
