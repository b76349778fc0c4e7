/*
 * Three small holders, each pairing a numeric step value (byte, short or ushort) with the label
 * shown for it, as public fields without checks.
 */
namespace Telririx.Common.MsuConverter
{
    /// <summary>
    /// ステップ値(byte)と表示ラベルの組
    /// </summary>
    public class StepData
    {
        public byte m_value;
        public string m_label;
    }

    /// <summary>
    /// ステップ値(short)と表示ラベルの組
    /// </summary>
    public class StepDataW
    {
        public short m_value;
        public string m_label;
    }

    /// <summary>
    /// ステップ値(ushort)と表示ラベルの組
    /// </summary>
    public class StepDataUW
    {
        public ushort m_value;
        public string m_label;
    }
}
