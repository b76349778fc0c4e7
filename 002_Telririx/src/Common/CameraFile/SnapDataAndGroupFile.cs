/*
 * Defines the 4-byte command record used in snap files, and the snap group file container.
 * SnapData keeps group, address and two data bytes in m_command and moves them to and from a
 * stream unchanged. SnapGroupFile lays out a 64-character comment, then a CameraFileHeader, then a
 * run of 8-byte SnapGroupData records whose count comes from the header's data length. Successful
 * reads and writes clear IsDirty. m_comment must be set before WriteToFile, since it is padded
 * unconditionally.
 */
using System;
using System.Linq;
using System.IO;
using System.Net;

namespace Telririx.Common.CameraFile
{
    [Serializable]
    public class SnapData
    {
        public enum BuffSize : int
        {
            SnapDataSize = 4,
            CommandLen = 4,
        }


        /// <summary>
        /// Starts as four bytes. ReadFromFile replaces it with whatever array the reader returns,
        /// which is shorter when the stream ends early.
        /// </summary>
        public byte[] m_command = new byte[(int)BuffSize.CommandLen];               // コマンドデータ

        // コンストラクタ
        public SnapData()
        {
        }


        // コピーコンストラクタ
        public SnapData(SnapData src)
        {
            // Copies exactly four bytes into this object's own array, so src.m_command must hold
            // at least four.
            Array.Copy(src.m_command, m_command, (int)BuffSize.CommandLen);
        }


        // コマンドを1バイト値で定義する場合
        public SnapData(byte group, byte address, byte data1, byte data2)
        {
            // この引数のバイトオーダーはCPUに準拠する
            m_command[0] = group; m_command[1] = address;          // グループ&アドレス
            m_command[2] = data1;                                  // データ(下位8ビットあるいは表示用データ）
            m_command[3] = data2;                                  // データ(上位8ビットあるいはアシスト用データ、合わせて16ビットデータとなる）
        }


        // コマンドを2バイト値で定義する場合
        public SnapData(byte group, byte address, Int16 data)
        {
            // この引数のバイトオーダーはCPUに準拠する
            Int16 tmp = IPAddress.HostToNetworkOrder(data);
            byte[] tmpByte = new byte[sizeof(Int16)];
            tmpByte[0] = (byte)tmp;
            // On a little-endian host HostToNetworkOrder swaps the bytes, so data 0x1234 becomes
            // tmp 0x3412 and the command stores 0x12 then 0x34. SceneCommand.GetAnCommandData
            // decodes that same order.
            tmpByte[1] = (byte)(tmp >> 8);

            m_command[0] = group; m_command[1] = address;          // グループ&アドレス
            m_command[2] = tmpByte[0];                             // データ(下位8ビットあるいは表示用データ）
            m_command[3] = tmpByte[1];                             // データ(上位8ビットあるいはアシスト用データ、合わせて16ビットデータとなる）
        }

        // ファイルから読み込み
        public virtual bool ReadFromFile(BinaryReader br)
        {
            // ファイルからの読み込みはバイトオーダーに注意
            m_command = br.ReadBytes((int)BuffSize.CommandLen);

            // ReadBytes returns fewer bytes at the end of the stream, so a truncated record fails
            // here. By then m_command has already been replaced by the short array.
            return m_command.Length == (int)BuffSize.CommandLen;
        }


        // ファイルへ書き出し
        public virtual bool WriteToFile(BinaryWriter bw)
        {
            // ファイルへの書き込みはバイトオーダーに注意
            bw.Write(m_command);

            return true;
        }
    }  //class SnapData


    /// <summary>
    /// CSM 保存内容
    /// </summary>
    public class SnapGroupFile
    {
        public enum BuffSize : int
        {
            CommentLen = 64,
        }

        public string FilePath { get; set; }                // スナップグループファイル・パス
        public SnapFile[] SnapFiles { get; set; }           // スナップファイルの読み込みデータ配列
        public string m_comment;                            // コメント
        public CameraFileHeader m_header;                   // ファイルヘッダ
        public SnapGroupData[] m_data;                      // スナップグループファイル情報
        public bool IsDirty { get; set; }                   // ダーティフラグ

        // コンストラクタ
        public SnapGroupFile()
        {
            // Only IsDirty is set. Header, comment and data stay null until InitHeader or
            // ReadFromFile runs.
            IsDirty = false;
        }


        /// <summary>
        /// ファイルヘッダとコメントを初期化する。
        /// </summary>
        public virtual void InitHeader()
        {
            m_header = new CameraFileHeader();
            m_header.Clear();

            m_header.m_fileCode = "CAM";
            m_header.m_fileVer = "1.0";
            m_header.m_headerLen = 128;
            m_header.m_fileType = 185;
            m_header.m_fileNo = 0x00;
            m_header.m_fileAttr = 0x01;
            m_header.m_fileCount = 0x00;
            m_header.m_modelName = 32;
            m_header.m_camNo = 0x00;
            m_header.m_chuNo = 0x00;
            m_header.m_ccuNo = 0x00;

            m_header.SetUpdateDate(DateTime.Now);
            m_header.m_extModelCode = 0x00;

            // The built text is 29 characters plus the type name, so it is stored only when that
            // name has at most 34 characters. Otherwise m_comment keeps its earlier value, which
            // may be null.
            string temp = string.Format("Windows\r\n{0}\r\n{1:D4}/{2:D2}/{3:D2} {4:D2}:{5:D2}\r\n",
                m_header.GetCameraFileTypeName(),
                m_header.m_updataYear, m_header.m_updataMon, m_header.m_updataMDay, m_header.m_updataHour, m_header.m_updataMin);
            if (temp.Length < (int)BuffSize.CommentLen)
            {
                m_comment = temp;
            }
        }


        // ファイルから読み込み
        public virtual bool ReadFromFile(BinaryReader br)
        {
            // コメント
            m_comment = new string(br.ReadChars((int)BuffSize.CommentLen));

            // ファイルヘッダ
            m_header = new CameraFileHeader();
            if (!m_header.ReadFromFile(br)) { return false; }

            // データ数
            int cnt = (int)m_header.m_dataLen / (int)(SnapGroupData.BuffSize.SnapGroupDataSize);
            // m_dataLen is unsigned, so a value above int.MaxValue turns negative in the cast and
            // is rejected here. A normal value of 24 gives 3 records.
            if (cnt < 0) { return false; }
            // On seekable streams the count is checked against the bytes left. A header claiming
            // 100 records when only 16 bytes remain fails before the array is allocated.
            if (br.BaseStream.CanSeek)
            {
                long remain = br.BaseStream.Length - br.BaseStream.Position;
                if (cnt > remain / (int)(SnapGroupData.BuffSize.SnapGroupDataSize)) { return false; }
            }

            // スナップグループファイル読み込み
            m_data = new SnapGroupData[cnt];
            for (int i = 0; i < cnt; i++)
            {
                m_data[i] = new SnapGroupData();
                // A failed record returns false with m_data already replaced by the partly filled
                // array.
                if (!m_data[i].ReadFromFile(br)) { return false; }
            }

            IsDirty = false;

            return true;
        }


        // ファイルへ書き出し
        public virtual bool WriteToFile(BinaryWriter bw)
        {
            // コメント
            bw.Write(m_comment.PadRight((int)BuffSize.CommentLen).ToCharArray(), 0, (int)BuffSize.CommentLen);

            // ファイルヘッダ
            if (m_header != null) { if (!m_header.WriteToFile(bw)) { return false; } }

            // スナップグループファイル書き出し
            if (m_data != null)
            {
                // Records go out in array order with no separate count. ReadFromFile derives the
                // count from the header's m_dataLen, which this method does not update.
                for (int i = 0; i < m_data.Count(); i++)
                {
                    if (!m_data[i].WriteToFile(bw)) { return false; }
                }
            }

            // Cleared only after comment, header and every record were written. An early false
            // return leaves it as it was.
            IsDirty = false;

            return true;
        }
    }
}
