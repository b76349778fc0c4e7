/*
 * Reads and writes a preset matrix group camera file laid out as a 64-character comment, then a
 * CameraFileHeader, then two-byte group records. The record count comes from the header's data
 * length. InitHeader fills a header for a camera number and builds a default comment. A successful
 * read or write clears IsDirty.
 */
using System.IO;
using System.Linq;
using System;

namespace Telririx.Common.CameraFile {
    /// <summary>
    /// カメラファイル本体要素 プリセットマトリクスグループデータファイル構造体
    /// </summary>
    public class PresetMatrixGroupFile {

        /// <summary>
        /// 変更されたかどうか
        /// </summary>
        public bool IsDirty { get; set; }

        /// <summary>
        /// テーブルサイズ列挙
        /// </summary>
        public enum BuffSize {
            CommentLen = 64,               // ファイルのコメント長。
        }

        public string m_comment = null;   //ファイルのコメント(64byte)
        public CameraFileHeader m_header;  // カメラファイルヘッダ(128byte)
        public PresetMatrixGroupData[] m_data;

        // コンストラクタ
        public PresetMatrixGroupFile() {
            IsDirty = false;
        }

		/// <summary>
		/// 指定したカメラID用のカメラファイルヘッダを初期化する
		/// </summary>
		/// <param name="cam_no"></param>
		public virtual void InitHeader(byte cam_no) {
			// m_header must already hold an instance here. The constructor does not create one;
			// ReadFromFile does.
			m_header.Clear();
			m_header.m_fileCode = "CAM";
			m_header.m_fileVer = "1.0";

			m_header.m_headerLen = 128;
			m_header.m_fileType = 186;
			m_header.m_fileNo = 0;
			m_header.m_fileAttr = 0x01;
			m_header.m_fileCount = 0;
			m_header.m_modelName = 32;
			m_header.m_camNo = cam_no;
			m_header.m_chuNo = 0;
			m_header.m_ccuNo = cam_no;
			m_header.SetUpdateDate(DateTime.Now);
			m_header.m_extModelCode = 0;

			string cmt = String.Format("Windows\r\n{0}\r\n{1:D4}/{2:D2}/{3:D2} {4:D2}:{5:D2}\r\n", 
				m_header.GetCameraFileTypeName(),
				m_header.m_updataYear, m_header.m_updataMon, m_header.m_updataMDay,
				m_header.m_updataHour, m_header.m_updataMin);
			// The text is 29 characters plus the type name: 9 for the first line, the name plus CR
			// LF, and 18 for the date line. Only a name of at most 34 characters keeps it under
			// 64; otherwise m_comment keeps its previous value.
			if( cmt.Length < 64 ) {
				m_comment = cmt;
			}
		}
        /// <summary>
        /// 指定したファイルストリームから、プリセットマトリクスグループのカメラファイルデータを読み取る
        /// </summary>
        /// <param name="br"></param>
        /// <returns></returns>
        public virtual bool ReadFromFile(System.IO.BinaryReader br) {
            //コメントフィールドを読み込む
            m_comment = new string(br.ReadChars((int)BuffSize.CommentLen));
            //カメラファイルヘッダを読み込む
            m_header = new CameraFileHeader();
            if (!m_header.ReadFromFile(br)) {
                return false;
            }
            // Example: a data length of 10 gives five two-byte records. An odd length such as 11
            // also gives five, leaving the last byte unread.
            int size = (int)m_header.m_dataLen / (int)PresetMatrixGroupData.BuffSize.PresetMatrixGroupDataSize;
            m_data = new PresetMatrixGroupData[size];
            for (int i = 0; i < size; i++) {
                m_data[i] = new PresetMatrixGroupData();
                if (!m_data[i].ReadFromFile(br)) {
                    return false;
                }
            }
            IsDirty = false;
            return true;
        }

		/// <summary>
		/// 指定したファイルストリームへ、カメラファイルデータを書き込む
		/// </summary>
		/// <param name="bw"></param>
		/// <returns></returns>
        public virtual bool WriteToFile(System.IO.BinaryWriter bw) {
			// Pads to 64 characters and writes exactly 64, so a longer comment is cut at 64.
			bw.Write(m_comment.PadRight((int)BuffSize.CommentLen).ToCharArray(), 0, (int)BuffSize.CommentLen);
			// A null header is skipped rather than failing, so the comment is followed directly by
			// the records.
			if ((m_header != null) && !m_header.WriteToFile(bw)) { return false; }

			if (m_data != null) {
                for (int i = 0; i < m_data.Count(); i++) {
                    if (!m_data[i].WriteToFile(bw)) {
                        return false;
                    }
                }
            }
            // Reached only after every part was written; an early false leaves IsDirty as it was.
            IsDirty = false;
			return true;
		}
    }
}
