namespace Telririx.Common.MsuConverter
{
    /// <summary>
    /// ガンマテーブル種別 (CnaByteValueToGammaTableTypeConverter のステップ値)
    /// </summary>
    public enum GmmValueEnum : byte
    {
        STD_LUT = 0,    // Standard
        ADV_LUT = 1,    // Special
        AUTO_LUT = 2,   // Hyper
        USER_LUT = 3,   // User
    }
}
