/*
 * Holds one group record: a two-byte file number stored big-endian in the file.
 */
using System.IO;
using System.Net;

namespace Telririx.Common.CameraFile {
    /// <summary>
    /// カメラファイルのプリセットマトリクスグループデータブロック構造体
    /// </summary>
    public class PresetMatrixGroupData {

        /// <summary>
        /// テーブルサイズ列挙
        /// </summary>
        public enum BuffSize {
            PresetMatrixGroupDataSize = 2,         //プリセットマトリクスグループデータ１レコードのバイトサイズ。
        }

        public ushort m_PresetMatrixFileNo;

        public PresetMatrixGroupData() {

        }

		/// <summary>
		/// 指定したファイルストリームから、プリセットマトリクスグループデータを１ブロック読み取る
		/// </summary>
		/// <param name="br"></param>
		/// <returns></returns>
		public virtual bool ReadFromFile(System.IO.BinaryReader br) {
			// BinaryReader reads little-endian, so on a little-endian host the swap yields
			// big-endian order: file bytes 01 02 give 0x0102 = 258. The short casts keep the bit
			// pattern, so values above 32767 round-trip. A short stream throws here rather than
			// returning false.
			m_PresetMatrixFileNo =  (ushort)IPAddress.NetworkToHostOrder((short)br.ReadUInt16());
			return true;
		}

		/// <summary>
		/// 指定したファイルストリームへ、プリセットマトリクスグループデータを１ブロック分書き込む
		/// </summary>
		/// <param name="bw"></param>
		/// <returns></returns>
		public virtual bool WriteToFile(System.IO.BinaryWriter bw) {
            bw.Write((ushort)IPAddress.HostToNetworkOrder((short)m_PresetMatrixFileNo));
            return true;
		}
    }
}
