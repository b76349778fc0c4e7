namespace Telririx.Common.MsuResources
{
    /// <summary>
    /// Camera Fan モード (CnaByteValueToCameraFanModeConverter の値)
    /// </summary>
    public enum CameraFanMode
    {
        fanNormal = 1,
        fanSlow = 2,
        fanMin = 3,
        fanMax = 4,
    }

    /// <summary>
    /// V Detail Creation モード (CnaByteValueToVDetailCreationModeConverter の値)
    /// </summary>
    public enum VDetailCreationMode
    {
        VDetailRgb = 1,
        VDetailG = 2,
        VDetailRg = 3,
        VDetailY = 4,
    }

    /// <summary>
    /// Chroma フィルタ (CnaByteValueToChromaFilterConverter の値)
    /// </summary>
    public enum ChromaMode
    {
        chromaOff = 0,
        chromaSemi_Wide = 1,
        chromaMedium = 2,
        chromaSemi_Narrow = 3,
        chromaNarrow = 4,
    }
}
