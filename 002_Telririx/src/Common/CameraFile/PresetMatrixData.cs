/*
 * Holds one four-byte preset matrix table record. It is read as a unit, rejected when the stream
 * ends early, and written back as stored.
 */
using System;
using System.IO;

namespace Telririx.Common.CameraFile {
    /// <summary>
    /// カメラファイルのプリセットマトリクステーブルデータブロック構造体
    /// </summary>
    [Serializable]
    public class PresetMatrixData {

        /// <summary>
        /// テーブルサイズ列挙
        /// </summary>
        public enum BuffSize {
            PresetMatrixDataSize = 4,         //プリセットマトリクステーブル１レコードのバイトサイズ。
            CommandLen = 4,                 // 制御コマンドのサイズ。
        }

        public byte[] m_command = new byte[(int)BuffSize.CommandLen];

        public PresetMatrixData() {
        }

        public PresetMatrixData(PresetMatrixData src) {
            Array.Copy(src.m_command, m_command, (int)BuffSize.CommandLen);
        }

		/// <summary>
		/// 指定したファイルストリームから、プリセットマトリクステーブルデータを１ブロック読み取る
		/// </summary>
		/// <param name="br"></param>
		/// <returns></returns>
		public virtual bool ReadFromFile(System.IO.BinaryReader br) {
			byte[] buf = br.ReadBytes((int)BuffSize.CommandLen);
			if (buf.Length < (int)BuffSize.CommandLen) {
				return false;
			}
			// The freshly read array replaces the field instead of being copied into it, so any
			// earlier buffer held elsewhere is left untouched.
			m_command = buf;

			return true;
		}

		/// <summary>
		/// 指定したファイルストリームへ、プリセットマトリクステーブルデータを１ブロック分書き込む
		/// </summary>
		/// <param name="bw"></param>
		/// <returns></returns>
		public virtual bool WriteToFile(System.IO.BinaryWriter bw) {
			// Writes the whole array, which is four bytes after a constructor call or a successful
			// read.
			bw.Write(m_command);
			return true;
		}

    }
}
