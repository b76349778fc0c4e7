/*
 * Holds one 64-byte operate record. Reading fills only its first four command bytes. Writing emits
 * those four, plus a trailing run of stored bytes when the first byte is 0xFA. OperatorCommand
 * keeps such records in an array that stays null until assigned.
 */
using System;
using System.IO;

namespace Telririx.Common.CameraFile {
    /// <summary>
    /// カメラファイルのオペレートデータブロック構造体
    /// </summary>
    [Serializable]
    public class OperatorData {
        /// <summary>
        /// Each instance owns its own 64-byte buffer. Bytes past the first four stay zero unless
        /// the caller or the copy constructor sets them.
        /// </summary>
        public byte[] m_command = new byte[(int)BuffSize.OperatorDataSize];

        /// <summary>
        /// テーブルサイズ列挙
        /// </summary>
        public enum BuffSize {
            OperatorDataSize = 64,         // オペレートデータ１レコードのバイトサイズ。
            CommandLen = 4,                 // 制御コマンドのサイズ。
        }

        public OperatorData() {
        }

        public OperatorData(OperatorData src) {
            Array.Copy(src.m_command, m_command, Math.Min(src.m_command.Length, m_command.Length));
        }

		/// <summary>
		/// 指定したファイルストリームから、オペレートデータを１ブロック読み取る
		/// </summary>
		/// <param name="br"></param>
		/// <returns></returns>
		public virtual bool ReadFromFile(System.IO.BinaryReader br) {
			byte[] cmd = br.ReadBytes((int)BuffSize.CommandLen);
			// ReadBytes returns a short array at end of stream instead of throwing. Fewer than
			// four bytes therefore gives false and leaves the buffer unchanged.
			if (cmd.Length < (int)BuffSize.CommandLen) {
				return false;
			}
			Array.Copy(cmd, m_command, (int)BuffSize.CommandLen);
			return true;
		}

		/// <summary>
		/// 指定したファイルストリームへ、オペレートデータを１ブロック分書き込む
		/// </summary>
		/// <param name="bw"></param>
		/// <returns></returns>
        public virtual bool WriteToFile(System.IO.BinaryWriter bw) {
            bw.Write(m_command, 0, (int)BuffSize.CommandLen);
            // LoadJPEGパスが格納された場合は、その文字列 (m_command[2]-1 バイト) を続ける
            if (m_command[0] == 0xFA) {
                // Example: with m_command[2] = 10, nine bytes from offset 4 follow the command,
                // thirteen bytes in all.
                bw.Write(m_command, (int)BuffSize.CommandLen, m_command[2] - 1);
            }
            return true;
        }
    }

    /// <summary>
    /// コマンドセットの構造体
    /// </summary>
    [Serializable]
    public class OperatorCommand {
        public OperatorData[] m_data = null;
        public OperatorCommand() {
        }
    }
}
