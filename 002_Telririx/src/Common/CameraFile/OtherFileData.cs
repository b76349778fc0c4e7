/*
 * Holds one variable-length data block as a single byte array, read with a caller-given length and
 * written back whole. Read and write report failure as false instead of letting exceptions escape.
 */
using System;
using System.IO;

namespace Telririx.Common.CameraFile {
    /// <summary>
    /// カメラファイルの可変長データブロック構造体。ブロック分解はしないため、先頭アドレスのみ保持
    /// </summary>
    [Serializable]
    public class OtherFileData {
        public byte[] m_command = null;

       // コンストラクタ
        public OtherFileData() {
        }

        public OtherFileData(OtherFileData src) {
            m_command = null;

            // A null or empty source leaves the copy null rather than a zero-length array.
            if (src.m_command != null && src.m_command.Length != 0) {
                m_command = new byte[src.m_command.Length];
                Array.Copy(src.m_command, m_command, m_command.Length);
            }
        }

        /// <summary>
        /// 指定したファイルストリームから、可変長データを指定した長さだけ読み取る
        /// </summary>
        /// <param name="br"></param>
        /// <param name="data_len"></param>
        /// <returns></returns>
		public virtual bool ReadFromFile(System.IO.BinaryReader br, int data_len) {
            try {
                // ReadBytes may return fewer than data_len bytes at end of stream without
                // throwing, so the array can come back shorter. Only an exception, such as one for
                // a negative length, gives false.
                m_command = br.ReadBytes(data_len);
            } catch {
                return false;
            }
            return true;
        }

		/// <summary>
		/// 指定したファイルストリームへ、可変長データを書き込む
		/// </summary>
		/// <param name="bw"></param>
		/// <returns></returns>
        public virtual bool WriteToFile(System.IO.BinaryWriter bw) {
            try {
                bw.Write(m_command);
            } catch {
                return false;
            }
            return true;
        }
    }

}
