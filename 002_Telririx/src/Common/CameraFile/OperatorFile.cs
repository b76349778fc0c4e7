/*
 * Holds an operator command file and reads or writes it on disk in a fixed order. The file
 * consists of a 64-character comment, a CameraFileHeader, and the m_data array of OperatorData
 * records inherited from the base class. InitHeader builds a header of type 0xA3 for a camera and
 * scene number. ReadFromFile walks the data section record by record until the header's data
 * length is consumed, and WriteToFile writes comment, header and records back. FtRate and FtStatus
 * report through PropertyChanged on every set.
 */
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuDispatcher;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;

namespace Telririx.Common.CameraFile
{
    /// <summary>
    /// オペレータコマンドファイルを管理するクラスです。
    /// </summary>
    public class OperatorFile : OperatorCommand,INotifyPropertyChanged
    {
        /// <summary>
        /// ファイルデータのサイズ定義です。
        /// </summary>
        public enum BuffSize
        {
            /// <summary>コメントのサイズ</summary>
            CommentLen = 64,
        }

        /// <summary>拡張先未定義</summary>
        private const int SCENEDEF_UNDEF_EXTTARGET = 0x0000;

        /// <summary>
        /// カメラファイルのコメントフィールドです。
        /// </summary>
        public string m_comment;

        /// <summary>
        /// カメラファイルのヘッダです。
        /// </summary>
        public CameraFileHeader m_header;

        /// <summary>
        /// データが変更されているかどうかを返します。
        /// </summary>
        public bool IsDirty { get; set; }

        /// <summary>
        /// 中断ボタンが押されているかどうかを返します。
        /// </summary>
        public bool IsInterrupt { get; set; }

        /// <summary>
        /// CNAのファイル転送率を保持するための変数です。
        /// </summary>
        private int m_ftRate;

        /// <summary>
        /// ファイル転送の転送率を取得または設定します。
        /// </summary>
        public int FtRate
        {
            get { return m_ftRate; }
            set
            {
                m_ftRate = value;
                // Raised on each set, even if the rate is unchanged.
                NotifyChanged("FtRate");
            }
        }

        /// <summary>
        /// CNAのファイルステータスを保持するための変数です。
        /// </summary>
        private FtStat m_ftStatus;

        /// <summary>
        /// ファイル転送の転送状態を取得または設定します。
        /// </summary>
        public FtStat FtStatus
        {
            get { return m_ftStatus; }
            set
            {
                m_ftStatus = value;
                NotifyChanged("FtStatus");
            }
        }

        /// <summary>
        /// プロパティ値が変更されたときのイベントです。
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// プロパティ値が変更されたときのイベントです。
        /// </summary>
        /// <param name="property">発生したプロパティ名</param>
        private void NotifyChanged(string property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }

        /// <summary>
        /// OperatorFile クラスのデフォルトのインスタンスを初期化します。
        /// </summary>
        public OperatorFile()
            : base()
        {
            // Starts clean, not interrupted, at zero progress and Idle.
            IsDirty = false;
            IsInterrupt = false;
            FtRate = 0;
            FtStatus = FtStat.FTSTAT_IDLE;
        }

        /// <summary>
        /// ファイルヘッダをクリアして、カメラファイル共通ヘッダの値を初期化します。
        /// </summary>
        /// <param name="cam_no">カメラNo</param>
        /// <param name="scn_no">scn番号-1(データはそのまま)</param>
        public virtual void InitHeader(byte cam_no, byte scn_no)
        {
            // ヘッダーをクリアします
            m_header.Clear();

            // 初期化
            m_header.m_fileCode = "CAM";
            m_header.m_fileVer = "1.0";
            m_header.m_headerLen = 128;
            m_header.m_fileType = 0xA3;        //Operatorファイル

            m_header.m_fileNo = scn_no;// ファイルNoは let-data で指定する
            m_header.m_fileAttr = 0x00;
            m_header.m_fileCount = 1;
            m_header.m_modelName = 0x20;   //SC10モデル固定

            //モデル毎に、以下は異なる値を設定する
            m_header.m_camNo = cam_no;
            // The camera number fills both camera and CCU fields, while the CHU field is fixed at
            // zero.
            m_header.m_chuNo = 0x00;
            m_header.m_ccuNo = cam_no;

            m_header.SetUpdateDate(DateTime.Now);
            m_header.m_extModelCode = SCENEDEF_UNDEF_EXTTARGET; // 拡張モデルコード未使用

            // コメントを初期化する
            String commnet = String.Format("Windows\r\n{0}\r\n{1:D4}/{2:D2}/{3:D2} {4:D2}:{5:D2}\r\n",
                m_header.GetCameraFileTypeName(),
                m_header.m_updataYear,m_header.m_updataMon,m_header.m_updataMDay,
                m_header.m_updataHour,m_header.m_updataMin);

            // The text is 29 characters plus the type name, so a name longer than 34 characters
            // leaves m_comment at its previous value.
            if (commnet.Length < (int)BuffSize.CommentLen) 
            {
                m_comment = commnet;
            }
        }

        /// <summary>
        /// ファイルからオペレータコマンドファイルを読み込みます。
        /// </summary>
        /// <param name="br">ファイルリーダー</param>
        /// <returns>あればtrue、無ければfalse</returns>
        public virtual bool ReadFromFile(BinaryReader br)
        {
            // コメントを読み込む
            m_comment = new String(br.ReadChars((int)BuffSize.CommentLen));

            // カメラファイルヘッダのインスタンスを生成
            m_header = new CameraFileHeader();
            // The old header is replaced before reading, so a false return leaves this object with
            // the new, partly read header.
            if (!m_header.ReadFromFile(br))
            {
                return false;
            }

            // ファイルデータの数を格納
            int dat = (int)m_header.m_dataLen / 4;

            // ファイルデータのインスタンスを生成
            m_data = new OperatorData[dat];
            // dat counts slots as if every record took 4 bytes, but 0xFA records carry extra
            // string bytes, so the loop usually ends before all slots are used and the trailing
            // slots stay null. For example, m_dataLen 16 gives dat 4: a plain record brings the
            // count to 4, a 0xFA record with byte 2 = 5 brings it to 8 and then 12, and a plain
            // record reaches 16, leaving slot 3 null.
            int check_count = 0;    // 1コマンドのバイト数をカウントする変数
            // The bound dat + 1 gives one extra pass so a length that does not end on a record
            // boundary reaches the slot check. With m_dataLen 6, dat is 1, the first record brings
            // check_count to 4, and the second pass finds 6 > 4 with i == 1 and returns false.
            for (int i = 0; i < dat + 1; i++)
            {
                // OPソースファイルであればファイルデータを読み込む
                if ((int)m_header.m_dataLen <= check_count)
                {
                    break;
                }
                if (i >= m_data.Length)
                {
                    return false;
                }
				// ファイルデータのデータを読み込む
                m_data[i] = new OperatorData();
                // Each OperatorData reads one 4-byte record, which the counter below assumes.
                if(!m_data[i].ReadFromFile(br))
                {
                    return false;
                }

                // 4byte読み込むので、加算する
                check_count += 4;

                // LoadJPEGパストが格納された場合の処理
                if (m_data[i].m_command[0] == 0xFA)
                {
                    // 読み込むデータはm_data[i].m_line[2]-1
                    int strLen = m_data[i].m_command[2] - 1;
                    // Byte 2 holds the string length plus one, and the string is copied in after
                    // the 4-byte record, so it must fit between index 4 and the end of m_command;
                    // byte 2 = 9 reads 8 bytes into indexes 4 to 11.
                    if (strLen < 0 || strLen > m_data[i].m_command.Length - 4)
                    {
                        return false;
                    }
                    // The copy and the count use temp.Length, so a stream that ends early copies
                    // and counts fewer bytes than strLen.
                    byte[] temp = br.ReadBytes(strLen);
                    // バイト配列をコピー
                    Array.Copy(temp, 0, m_data[i].m_command, 4, temp.Length);

                    // 文字列のバイト数をカウントするので、加算する
                    check_count += temp.Length;
                }
            }
            // Marked unchanged only after the whole data length has been consumed.
            IsDirty = false;
            return true;
        }

        /// <summary>
        /// カメラファイルのデータをファイルに出力します。
        /// </summary>
        /// <param name="bw">ファイルに出力するストリーム</param>
        /// <returns>成功（書き込み成功）の場合はtrue</returns>
        public virtual bool WriteToFile(System.IO.BinaryWriter bw)
        {
            // コメント部 64Byte
            bw.Write(m_comment.PadRight((int)BuffSize.CommentLen).ToCharArray(), 0, (int)BuffSize.CommentLen);

            // カメラファイルヘッダ部
            if (!(m_header == null) && !m_header.WriteToFile(bw))
            {
                // A null header is not an error here: it is skipped, and the records follow the
                // comment directly.
                return false;
            }

            // オペレータコマンドファイルデータ部
            if (m_data != null)
            {
                // Records are written in array order; a null m_data writes no data section and
                // still returns true.
                for (int i = 0; i < m_data.Count(); i++)
                {
                    if (m_data[i] != null && !m_data[i].WriteToFile(bw))
                    {
                        return false;
                    }
                }
            }

            IsDirty = false;
            return true;
        }

    }
}
