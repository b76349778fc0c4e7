using System;

namespace Telririx.Common.CameraFile
{
    /// <summary>
    /// スナップデータ(SnapData)の並びを持つ基底クラス
    /// </summary>
    [Serializable]
    public class SnapCommand
    {
        public SnapData[] m_data;                           // SnapDataファイル情報
    }
}
