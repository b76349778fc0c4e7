/*
 * Holds one converter-unit camera file as three parts: a 64-character comment, a CameraFileHeader
 * and a ConverterFileData payload. It moves that file between disk and camera. ReadFromFile and
 * WriteToFile stream the three parts in that fixed order. LoadFromCamera receives only the payload
 * over the Cnalib link and builds a fresh header around it with InitHeader. SaveToCamera and
 * LoadFromCamera each block the calling thread in a poll loop that pumps pending events, so a
 * handler can set IsInterrupt to stop the transfer, and both publish FtRate and FtStatus through
 * PropertyChanged for progress display.
 */
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuDispatcher;
using System;
using System.ComponentModel;
using System.IO;
using System.Threading;

namespace Telririx.Common.CameraFile
{
    /// <summary>
    /// 変換ユニットパラメータを取り扱うファイルを管理するクラスです。
    /// </summary>
    public class ConverterFile : INotifyPropertyChanged
    {
        /// <summary>
        /// カメラファイルデータのサイズ定義です。
        /// </summary>
        public enum BuffSize
        {
            /// <summary>コメントのサイズ</summary>
            CommentLen = 64,
        }

        /// <summary>
		/// カメラファイルのコメントフィールドです。
		/// </summary>
        public string m_comment;

        /// <summary>
		/// カメラファイルのヘッダです。
		/// </summary>
        public CameraFileHeader m_header;

        /// <summary>
		/// 動画カメラファイルのデータです。
		/// </summary>
        public ConverterFileData m_data;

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
            get{ return m_ftRate;}
            set
            {
                m_ftRate = value;
                // The event is raised on every set, even when the value has not changed, so the
                // poll loops notify bindings on each pass that writes a rate.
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
            get{ return m_ftStatus;}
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
            // Nothing is raised when no handler is attached, which is always the case while the
            // constructor runs.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }

        /// <summary>
        /// ConverterFile クラスのデフォルトのインスタンスを初期化します。
        /// </summary>
        public ConverterFile()
            : base()
		{
            // Starts with no changes, no interrupt request, zero progress and Idle status; each
            // camera transfer repeats the last three resets before it begins.
            IsDirty = false;
            IsInterrupt = false;
            FtRate = 0;
            FtStatus = FtStat.FTSTAT_IDLE;
		}

        /// <summary>
        /// ファイルヘッダをクリアして、カメラファイル共通ヘッダの値を初期化します。
        /// </summary>
        /// <param name="cam_no">電培看コード</param>
		public virtual void InitHeader(byte cam_no, byte file_no)
        {
            // ヘッダーをクリアします
            m_header.Clear();

			// 初期化
			m_header.m_fileCode = "CAM";
			m_header.m_fileVer = "1.0";
			m_header.m_headerLen = 128;
			// m_fileType 0xBB is 0x1B with the 0xA0 bits set, and 0x1B is the type code that
			// LoadFromCamera requests from the camera.
			m_header.m_fileType = 0xBB;

			// file_no is stored unchanged, but SaveToCamera sends its own file_no argument rather
			// than this field.
			m_header.m_fileNo = file_no;
			m_header.m_fileAttr = 0x00;
			m_header.m_fileCount = 1;
			m_header.m_modelName = 0x20;    //SC-10モデル固定

			// The camera number fills both the camera and the CCU fields, while the CHU field
			// stays zero.
			m_header.m_camNo = cam_no;
			m_header.m_chuNo = 0x00;
			m_header.m_ccuNo = cam_no;

			// The update time comes from the local clock at the moment of the call, so a header
			// rebuilt after a camera load carries the receive time; the comment below is formatted
			// from these stored fields.
			m_header.SetUpdateDate(DateTime.Now);
			m_header.m_extModelCode = 0x0000;       // 拡張モデルコード未使用

            // コメントを初期化する
            String commnet = String.Format("Windows\r\n{0}\r\n{1:D4}/{2:D2}/{3:D2} {4:D2}:{5:D2}\r\n",
                m_header.GetCameraFileTypeName(),
                m_header.m_updataYear, m_header.m_updataMon, m_header.m_updataMDay,
                m_header.m_updataHour, m_header.m_updataMin);
            
            // The generated text is 29 characters plus the file type name: seven for the prefix,
            // three two-character line breaks and a 16-character timestamp. It is therefore stored
            // only when the name is at most 34 characters long; otherwise m_comment keeps its
            // previous value.
            if( commnet.Length < (int)BuffSize.CommentLen ){
                m_comment = commnet;
            }
        }

        /// <summary>
		/// ファイルからカメラファイルエディタの画面を初期化します。
		/// </summary>
		/// <param name="br">ファイルリーダー</param>
		/// <returns>あればtrue、無ければfalse</returns>
        public virtual bool ReadFromFile(System.IO.BinaryReader br)
        {
            // Reads 64 characters through the reader's encoding, mirroring WriteToFile, which
            // always writes exactly 64 characters.
            m_comment = new String(br.ReadChars((int)BuffSize.CommentLen));

            // カメラファイルヘッダのインスタンスを生成
            m_header = new CameraFileHeader();
            // A new header replaces the old one before it is read, so after a false return this
            // object has already lost its previous header.
            if(!m_header.ReadFromFile(br))
            {
				return false;
			}
            // カメラファイルデータのインスタンスを生成
            m_data = new ConverterFileData();

            // 動画カメラファイルを読み込む
			if(!m_data.ReadFromFile(br, (int)m_header.m_dataLen))
            {
                // The payload length comes from the header just read, which is why the header must
                // be parsed before the data.
                return false;
            }

            // Only a read that got through header and data marks the contents as unchanged.
            IsDirty = false;
            return true;
        }

        /// <summary>
		/// カメラファイルエディタの各項目をファイルに出力します。
		/// </summary>
		/// <param name="bw">ファイルに出力するストリーム</param>
		/// <returns>成功（書き込み成功）の場合はtrue</returns>
        public virtual bool WriteToFile(System.IO.BinaryWriter bw)
        {
            // コメント部 64Byte
            bw.Write(m_comment.PadRight((int)BuffSize.CommentLen).ToCharArray(), 0, (int)BuffSize.CommentLen);

            // カメラファイルヘッダ部
            if (m_header == null)
            {
                // The comment has already gone to the stream here, so this false return leaves 64
                // characters written with no header after them.
                return false;
            }

            if (!m_header.WriteToFile(bw))
            {
                return false;
            }

            // 動画カメラファイルデータ部
            if (m_data == null)
            {
                return false;
            }
            if (!m_data.WriteToFile(bw)) 
            {
                return false;
            }

            // IsDirty is cleared only after comment, header and data have all been written.
            IsDirty = false;
            return true;
        }

        /// <summary>
		/// カメラファイルエディタの各項目からファイル情報をカメラに送信を行います。
		/// </summary>
		/// <param name="cna">CnaCsharpのインスタンス</param>
		/// <param name="cam_no">電培看コード</param>
		/// <param name="file_no">ファイル番号</param>
		/// <returns>成功の場合はtrue</returns>
        public virtual bool SaveToCamera(Cnalib cna, int cam_no, int file_no)
        {
            // Sends the current header and payload to the camera and blocks until the transfer
            // ends, so m_header and m_data must already be filled by ReadFromFile or
            // LoadFromCamera; (byte)cam_no keeps only the low eight bits, so 257 becomes 1.
            int handle;
            Cnalib.FileTransStatus ftStatus;

            //カメラへ送信する範囲の割合を表した%
            int ftRate;

            // Resets progress so observers see every transfer start from zero and Idle.
            IsInterrupt = false;
            FtRate = 0;
            FtStatus = FtStat.FTSTAT_IDLE;

            // ファイルを送信する
            handle = cna.RequestFileSend(m_header.m_fileType, (uint)file_no,
                                                    m_header.m_modelName, (byte)cam_no, m_header.m_dataLen,
                                                    0x0000, m_header.m_extModelCode, m_data.m_command,false);
            // A negative handle means the request was not accepted; the method returns without
            // polling and FtStatus stays Idle.
            if (handle < 0)
            {
                return false;
            }
            while (true)
            {
                // The flag is checked before each status query, so a request set by a UI handler
                // during the previous DoEvents stops the loop on the next pass, releases the
                // handle and makes the call return false.
                if (IsInterrupt == true)
                {
                    cna.ReleaseFileTrans(handle);
                    FtStatus = FtStat.FTSTAT_INTERRUPT;
                    break;
                }

                // ファイルの転送ステータスを取得する
                ftStatus = cna.CheckFileTrans(handle);
                // Final results release the handle. Send phases keep the loop
                // running. FTS_IDLE ends the loop as Idle without a
                // release, and any other status releases and also ends as Idle.
                switch (ftStatus)
                {
                    case Cnalib.FileTransStatus.FTS_SUCCEEDED_SEND:
                        cna.ReleaseFileTrans(handle);
                        FtStatus = FtStat.FTSTAT_SUCCESS;
                        // The rate is forced to 100 because the loop exits before the percentage
                        // would be read again.
                        FtRate = 100;
                        break;
                    case Cnalib.FileTransStatus.FTS_FAILED_SEND:
                        cna.ReleaseFileTrans(handle);
                        FtStatus = FtStat.FTSTAT_FAILURE;
                        break;
                    case Cnalib.FileTransStatus.FTS_REQUEST_SEND:
                    case Cnalib.FileTransStatus.FTS_SENDING:
                    case Cnalib.FileTransStatus.FTS_SENT:
                    case Cnalib.FileTransStatus.FTS_WAIT_ANSWER:
                        FtStatus = FtStat.FTSTAT_EXECUTING;
                        break;
                    case Cnalib.FileTransStatus.FTS_IDLE:
                        FtStatus = FtStat.FTSTAT_IDLE;
                        break;
                    default:
                        cna.ReleaseFileTrans(handle);
                        FtStatus = FtStat.FTSTAT_IDLE;
                        break;
                }

                // Every state other than Running is an exit state: Idle, Succeeded, Failed and
                // Interrupted.
                if (FtStatus != FtStat.FTSTAT_EXECUTING)
                {
                    break;
                }
                ftRate = cna.GetFtPercentage(handle);
                // A negative percentage is ignored, leaving the last reported rate on display.
                if (ftRate >= 0)
                {
                    FtRate = ftRate;
                }


                // 他に処理がなければ待機
                EventDispatcher.DoEvents();
                // DoEvents lets the UI repaint and react to the interrupt button while this method
                // holds the calling thread, and the 18 ms sleep paces how often the link is
                // polled.
                Thread.Sleep(18);
            }
            // Only Succeeded counts as success; Interrupted, Failed and Idle all return false.
            if (FtStatus != FtStat.FTSTAT_SUCCESS)
            { 
                return false;
            }

            return true;
        }

        /// <summary>
		/// カメラから受信したファイル情報をカメラファイルエディタの各項目に表示を行います。
		/// </summary>
		/// <param name="cna">CnaCsharpのインスタンス</param>
		/// <param name="cam_no">電培看コード</param>
        /// <param name="file_no">ファイル番号</param>
        /// <param name="file_name">ファイル名</param>
		/// <returns>成功の場合はtrue</returns>
        public virtual bool LoadFromCamera(Cnalib cna, int cam_no, int file_no, String file_name)
        {
            // Receives type 0x1B with model 0x20 for the given camera and file number; m_header
            // and m_data are replaced only once the transfer has succeeded.
            int handle;
            Cnalib.FileTransStatus ftStatus;

            //カメラへ送信する範囲の割合を表した%
            int ftRate;

            IsInterrupt = false;
            FtRate = 0;
            FtStatus = FtStat.FTSTAT_IDLE;

            // ファイルを受信する
            handle = cna.RequestFileReceive(0x1B, (uint)file_no, 
                                                        0x20/*モデル固定*/, (byte)cam_no, 
                                                        0, 0, 0, null, false);
            if (handle < 0)
            {
                return false;
            }

            // ファイル処理の終了を待つ
            while (true)
            {
                if (IsInterrupt == true)
                {
                    cna.ReleaseFileTrans(handle);
                    FtStatus = FtStat.FTSTAT_INTERRUPT;
                    break;
                }
                ftStatus = cna.CheckFileTrans(handle);
                // Receiving has its own status set; a retry (FTS_WAIT_RE_RECEIVE) keeps waiting.
                switch (ftStatus)
                {
                    case Cnalib.FileTransStatus.FTS_RECEIVED:
                        // The handle is released below, once the received size and bytes have
                        // been read from it.
                        FtRate = 100;
                        FtStatus = FtStat.FTSTAT_SUCCESS;
                        break;
                    case Cnalib.FileTransStatus.FTS_FAILED_RECEIVE:
                        cna.ReleaseFileTrans(handle);
                        FtStatus = FtStat.FTSTAT_FAILURE;
                        break;
                    case Cnalib.FileTransStatus.FTS_REQUEST_RECEIVE:
                    case Cnalib.FileTransStatus.FTS_WAIT_RECEIVE:
                    case Cnalib.FileTransStatus.FTS_RECEIVING:
                    case Cnalib.FileTransStatus.FTS_WAIT_RE_RECEIVE:
                        FtStatus = FtStat.FTSTAT_EXECUTING;
                        break;
                    case Cnalib.FileTransStatus.FTS_IDLE:
                        FtStatus = FtStat.FTSTAT_IDLE;
                        break;
                    default:
                        cna.ReleaseFileTrans(handle);
                        FtStatus = FtStat.FTSTAT_IDLE;
                        break;
                }

                if (FtStatus != FtStat.FTSTAT_EXECUTING)
                {
                    break;
                }
                ftRate = cna.GetFtPercentage(handle);
                if (ftRate >= 0)
                {
                    FtRate = ftRate;
                }

                // 他に処理がなければ待機
                EventDispatcher.DoEvents();
                Thread.Sleep(18);
            }

            // The header is not received but rebuilt locally: InitHeader sets the fixed values and
            // current time, and the name, size and extended model code are then filled in from the
            // arguments and the transfer.
            if (FtStatus == FtStat.FTSTAT_SUCCESS)
            {
                // カメラファイルヘッダの生成
                m_header = new CameraFileHeader();

                // ファイルヘッダの初期化
                InitHeader((byte)cam_no, (byte)file_no);
                // file_name goes into the header's own comment field, not into m_comment.
                m_header.m_comment = file_name;
                m_header.m_dataLen = cna.GetFtDataSize(handle);

                // 動画カメラファイルデータの生成
                m_data = new ConverterFileData();
                // The buffer is sized to the transferred byte count, so a 512-byte transfer yields
                // m_dataLen 512 and a 512-byte m_command.
                m_data.m_command = new byte[m_header.m_dataLen];

                // 受信データの格納
                if (!cna.GetFtReceiveData(handle, m_data.m_command))
                {
                    // When the bytes cannot be copied out, the handle is released, FtStatus
                    // becomes Failed, and the new header and empty data object remain in place.
                    cna.ReleaseFileTrans(handle);
                    FtStatus = FtStat.FTSTAT_FAILURE;
                    return false;
                }
                // The extended model code is taken from the received bytes, replacing the zero set
                // by InitHeader.
                m_header.m_extModelCode = cna.GetExtTargetCode(handle, m_data.m_command);
                cna.ReleaseFileTrans(handle);
            }
            if (FtStatus != FtStat.FTSTAT_SUCCESS)
            {
                return false;
            }

            IsDirty = false;
            return true;
        }
    }
}
