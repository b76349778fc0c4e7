namespace Telririx.Common.MsuConverter
{
    /// <summary>
    /// 基板状態の詳細ビット置換表の要素
    /// </summary>
    public class SpecialBoardStatusData
    {
        // 基板番号
        public int m_value;
        // ラベルの後に状態文字列を付けるか
        public bool m_status;
        // 詳細ビットのマスク
        public byte m_mask;
        // 表示ラベル
        public string m_label;
    }
}
