/*
 * Holds one 8-byte snap group record made of a camera number and a snap file number. Each is
 * stored in the file as a big-endian 32-bit value and converted to host order on read and back on
 * write.
 */
using System;
using System.IO;
using System.Net;

namespace Telririx.Common.CameraFile
{
    public class SnapGroupData
    {
        public enum BuffSize : int
        {
            /// <summary>
            /// Two 4-byte fields per record. SnapGroupFile divides the header data length by this
            /// size to get the record count.
            /// </summary>
            SnapGroupDataSize = 8,
        }


        public uint m_cameraNo;                                // カメラ番号
        public uint m_snapFileNo;                              // スナップファイル番号


        // コンストラクタ
        public SnapGroupData()
        {
        }


        // ファイルから読み込み
        public virtual bool ReadFromFile(BinaryReader br)
        {
            // ファイルからの読み込みはバイトオーダーに注意
            m_cameraNo = (uint)IPAddress.NetworkToHostOrder((Int32)br.ReadUInt32());
            // BinaryReader reads little-endian, and NetworkToHostOrder undoes that on a
            // little-endian host, so file bytes 00 00 00 05 give 5.
            m_snapFileNo = (uint)IPAddress.NetworkToHostOrder((Int32)br.ReadUInt32());
            // Returns true unconditionally. A short stream makes ReadUInt32 throw
            // EndOfStreamException rather than return false.
            return true;
        }


        // ファイルへ書き出し
        public virtual bool WriteToFile(BinaryWriter bw)
        {
            // ファイルへの書き込みはバイトオーダーに注意
            bw.Write((uint)IPAddress.HostToNetworkOrder((int)m_cameraNo));
            bw.Write((uint)IPAddress.HostToNetworkOrder((int)m_snapFileNo));
            return true;
        }
    }

}
