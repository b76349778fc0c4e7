/*
 * Holds a user palette or availability camera file as a 64-character comment, a CameraFileHeader
 * and an OtherFileData payload. It moves that file between disk and camera. The two read methods
 * differ only in which header read they call; ReadFromFileWithHeaderCheck uses the header's
 * checking variant for files whose type is not decided in advance. SaveToCamera derives the
 * transfer file number from the header, and for some types it packs extra header bytes in with the
 * file number. LoadFromCamera receives a payload of a given kind and wraps it in a header built by
 * InitHeader. Both transfers block the calling thread in a poll loop that pumps events, so
 * IsInterrupt can be set while they run.
 */
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuDispatcher;
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Threading;

namespace Telririx.Common.CameraFile
{
    /// <summary>
    /// ユーザーパレットファイル、Availabilityファイルを管理するクラスです。
    /// </summary>
    public class OtherFile : INotifyPropertyChanged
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
        /// カメラファイルのデータです。
        /// </summary>
        public OtherFileData m_data;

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
                // Raised on every set, including repeated identical rates from the poll loops.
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
            // Skipped when nobody is subscribed, as during construction.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }

        /// <summary>
        /// OtherFile クラスのデフォルトのインスタンスを初期化します。
        /// </summary>
        public OtherFile()
        {
            // Starts clean, not interrupted, at zero progress and Idle; every transfer repeats the
            // last three resets.
            IsDirty = false;
            IsInterrupt = false;
            FtRate = 0;
            FtStatus = FtStat.FTSTAT_IDLE;
        }

        /// <summary>
        /// ファイルヘッダをクリアして、カメラファイル共通ヘッダの値を初期化します。
        /// </summary>
        /// <param name="cam_no">電培看コード</param>
        /// <param name="kind">ファイルの種類</param>
        public virtual void InitHeader(byte cam_no, CameraFileHeader.KindOfFile kind) 
        {
            // ヘッダーをクリアします
            m_header.Clear();

            // 初期化
            m_header.m_fileCode = "CAM";
            m_header.m_fileVer = "1.0";
            m_header.m_headerLen = 128;

            // ファイルの種類によって初期化
            m_header.m_fileType = (byte)((byte)kind | 0xA0);
            // The type is the kind code with the 0xA0 bits set, so kind 0x11 gives 0xB1, and
            // masking with 0x1F in SaveToCamera recovers 0x11. The file number is always 1, the
            // same number LoadFromCamera requests.
            m_header.m_fileNo = 1;

            m_header.m_fileAttr = 0x00;
            m_header.m_fileCount = 1;
            m_header.m_modelName = 0x20;    //SC-10モデル固定

            // The camera number fills both camera and CCU fields, with the CHU field at zero.
            m_header.m_camNo = cam_no;
            m_header.m_chuNo = 0x00;
            m_header.m_ccuNo = cam_no;

            // The time is read from the local clock now, so a header built after a camera load
            // carries the receive time.
            m_header.SetUpdateDate(DateTime.Now);
            m_header.m_extModelCode = 0x0000;       // 拡張モデルコード未使用

            // コメントを初期化する
            String commnet = String.Format("Windows\r\n{0}\r\n{1:D4}/{2:D2}/{3:D2} {4:D2}:{5:D2}\r\n",
                m_header.GetCameraFileTypeName(),
                m_header.m_updataYear, m_header.m_updataMon, m_header.m_updataMDay,
                m_header.m_updataHour, m_header.m_updataMin);

            // The text is 29 characters plus the type name, so names over 34 characters leave
            // m_comment as it was.
            if (commnet.Length < (int)BuffSize.CommentLen)
            {
                m_comment = commnet;
            }
        }

        /// <summary>
        /// ファイルからユーザーパレットファイル、Availabilityファイルに書き込みを行います。
        /// </summary>
        /// <param name="br">ファイルリーダー</param>
        /// <returns>あればtrue、無ければfalse</returns>
        public virtual bool ReadFromFile(BinaryReader br)
        {
            // Reads 64 characters through the reader's encoding, matching the 64 characters
            // WriteToFile emits.
            m_comment = new String(br.ReadChars((int)BuffSize.CommentLen));

            // カメラファイルヘッダのインスタンスを生成
            m_header = new CameraFileHeader();
            // The previous header is discarded before reading, even if this read then fails.
            if (!m_header.ReadFromFile(br))
            {
                return false;
            }

            // カメラファイルデータのインスタンスを生成
            m_data = new OtherFileData();
            // ユーザーパレットファイル、Availabilityファイルを読み込む
            if (!m_data.ReadFromFile(br, (int)m_header.m_dataLen))
            {
                // The payload is read using the length from the header just parsed.
                return false;
            }

            // Only a complete read clears the dirty flag.
            IsDirty = false;

            return true;
        }

        /// <summary>
        /// ファイルからユーザーパレットファイル、Availabilityファイルに書き込みを行います。
		/// ファイルタイプが決まらないユーザーパレット、Availability用
        /// </summary>
        /// <param name="br">ファイルリーダー</param>
        /// <returns>あればtrue、無ければfalse</returns>
        public virtual bool ReadFromFileWithHeaderCheck(BinaryReader br)
        {
            m_comment = new String(br.ReadChars((int)BuffSize.CommentLen));

            // カメラファイルヘッダのインスタンスを生成
            m_header = new CameraFileHeader();
            // This call is the only difference from ReadFromFile; the payload is then read the
            // same way using the checked header's length.
            if (!m_header.ReadFromFileWithCheck(br))
            {
                return false;
            }

            // カメラファイルデータのインスタンスを生成
            m_data = new OtherFileData();
            // ユーザーパレットファイル、Availabilityファイルを読み込む
            if (!m_data.ReadFromFile(br, (int)m_header.m_dataLen))
            {
                return false;
            }

            IsDirty = false;

            return true;
        }

        /// <summary>
        /// ユーザーパレットファイル、Availabilityファイルの各項目をファイルに書き込みを行います。
        /// </summary>
        /// <param name="bw">ファイルに出力するストリーム</param>
        /// <returns>成功（書き込み成功）の場合はtrue</returns>
        public virtual bool WriteToFile(BinaryWriter bw)
        {
            // コメント部 64Byte
            bw.Write(m_comment.PadRight((int)BuffSize.CommentLen).ToCharArray(), 0, (int)BuffSize.CommentLen);

            // カメラファイルヘッダ部
            if (m_header == null)
            {
                // The comment is already in the stream, so this false return leaves it there
                // without a header.
                return false;
            }
            if (!m_header.WriteToFile(bw))
            {
                return false;
            }

            // ユーザーパレットまたはAvailabilityファイルデータ部
            if (m_data == null)
            {
                return false;
            }
            if (!m_data.WriteToFile(bw))
            {
                return false;
            }

            // Cleared only after comment, header and data have all been written.
            IsDirty = false;

            return true;
        }

        /// <summary>
        /// ユーザーパレットファイル、Availabilityファイルの各項目からファイル情報をカメラに送信を行います。
        /// </summary>
        /// <param name="cna">CnaCsharpのインスタンス</param>
        /// <param name="cam_no">電培看コード</param>
        /// <returns>成功の場合はtrue</returns>
        public virtual bool SaveToCamera(Cnalib cna, int cam_no)
        {
            // Sends the current header and payload, so m_header and m_data must be filled first.
            // The file number is not passed in but derived from the header below.
            int handle;
            Cnalib.FileTransStatus ftStatus;

            //カメラへ送信する範囲の割合を表した%
            int ftRate;

            // Resets progress so each transfer starts from zero and Idle.
            IsInterrupt = false;
            FtRate = 0;
            FtStatus = FtStat.FTSTAT_IDLE;
            // ファイル番号を取得する
            uint fileno = 0;
            // Types whose low five bits are 0x11 or 0x1C, such as 0xB1 or 0xBC, build a 32-bit
            // number. On a little-endian host, ToUInt32 reads the four bytes lowest first and
            // HostToNetworkOrder reverses them. So flag bytes 0x01, 0x02, 0x03 with file number
            // 0x04 give fileno 0x01020304: the three flag bytes fill the top 24 bits and the file
            // number the low byte.
            if( (m_header.m_fileType & 0x1F) == 0x11 ||
                (m_header.m_fileType & 0x1F) == 0x1C )
            {
				// 先頭3バイトをネットワークバイトオーダーに変換したものの上位3バイト
				// フェーダータイプナンバも、ファイル名もこの中に含まれている。
				fileno = (uint)IPAddress.HostToNetworkOrder((int)BitConverter.ToUInt32(new byte[] 
					{
						m_header.m_encryptFlag[0],
						m_header.m_encryptFlag[1],
						m_header.m_encryptFlag[2],
						m_header.m_fileNo	    // 下位８ビットには、ファイル名
					}, 0));
            }
            else
            {
                // All other types send the header's file number unchanged.
                fileno = m_header.m_fileNo;
            }

            // ファイルを送信する
            handle = cna.RequestFileSend(
                m_header.m_fileType, fileno, m_header.m_modelName,
                (byte)cam_no, m_header.m_dataLen, 0, m_header.m_extModelCode,
                m_data.m_command, false);

            // A negative handle means the send was not accepted; nothing is polled and FtStatus
            // stays Idle.
            if (handle < 0)
            {
                return false;
            }

            // ファイル処理の終了を待つ
            while (true)
            {
                // Checked first on every pass, so an interrupt set during the previous DoEvents
                // releases the handle and ends the call with false.
                if (IsInterrupt == true)
                {
                    cna.ReleaseFileTrans(handle);
                    FtStatus = FtStat.FTSTAT_INTERRUPT;
                    break;
                }
                ftStatus = cna.CheckFileTrans(handle);
                // Final results release the handle; send phases keep
                // polling. FTS_IDLE ends as Idle without a release, and unknown states
                // release and end as Idle.
                switch (ftStatus)
                {
                    case Cnalib.FileTransStatus.FTS_SUCCEEDED_SEND:
                        cna.ReleaseFileTrans(handle);
                        FtStatus = FtStat.FTSTAT_SUCCESS;
                        // Set to 100 here because no further percentage is read once the loop
                        // exits.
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

                // Idle, Succeeded, Failed and Interrupted all end the wait.
                if (FtStatus != FtStat.FTSTAT_EXECUTING)
                {
                    break;
                }
                ftRate = cna.GetFtPercentage(handle);
                // Negative percentages are ignored, keeping the previous rate.
                if(ftRate >= 0)
                {
                    FtRate = ftRate;
                }

                // 他に処理がなければ待機
                EventDispatcher.DoEvents();
                // DoEvents keeps the UI responsive, including the interrupt button, while the 18
                // ms sleep paces the polling.
                Thread.Sleep(18);
            }
            // Anything but Succeeded, including an interrupt, returns false.
            if (FtStatus != FtStat.FTSTAT_SUCCESS)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// カメラから受信したファイル情報をユーザーパレットファイル、Availabilityファイルの各項目に表示を行います。
        /// </summary>
        /// <param name="cna">CnaCsharpのインスタンス</param>
        /// <param name="cam_no">電培看コード</param>
        /// <param name="kind">ファイルの種類</param>
        /// <returns>成功の場合はtrue</returns>
        public virtual bool LoadFromCamera(Cnalib cna, int cam_no, CameraFileHeader.KindOfFile kind)
        {
            // Requests file number 1 of the given kind with model 0x20; the current header and
            // data are replaced only after the transfer succeeds.
            int handle;
            Cnalib.FileTransStatus ftStatus;

            //カメラへ送信する範囲の割合を表した%
            int ftRate;

            IsInterrupt = false;
            FtRate = 0;
            FtStatus = FtStat.FTSTAT_IDLE;

            // ファイルを受信する
            handle = cna.RequestFileReceive((byte)kind, 1,
                                                        0x20/*モデル固定*/, (byte)cam_no, 
                                                        0, 0, 0, null, false);
            // A negative handle returns false at once, with FtStatus still Idle.
            if (handle < 0)
            {
                return false;
            }

            // ファイル処理の終了を待つ
            while (true)
            {
                // An interrupt releases the handle and ends the wait as Interrupted.
                if (IsInterrupt == true)
                {
                    cna.ReleaseFileTrans(handle);
                    FtStatus = FtStat.FTSTAT_INTERRUPT;
                    break;
                }
                ftStatus = cna.CheckFileTrans(handle);
                // A retry (FTS_WAIT_RE_RECEIVE) keeps waiting, as the other receiving states do.
                switch (ftStatus)
                {
                    case Cnalib.FileTransStatus.FTS_RECEIVED:
                        // The handle is released below, once the size and bytes have been read
                        // from it.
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

            // The header is rebuilt locally from the kind and camera number, not received from the
            // camera.
            if (FtStatus == FtStat.FTSTAT_SUCCESS)
            {
                // カメラファイルヘッダの生成
                m_header = new CameraFileHeader();

                // ファイルヘッダの初期化
                InitHeader((byte)cam_no,kind);
                // The data length is the byte count the transfer reports.
                m_header.m_dataLen = cna.GetFtDataSize(handle);

                // カメラファイルデータの生成
                m_data = new OtherFileData();
                // m_command is sized exactly to that count; a 256-byte transfer gives a 256-byte
                // buffer and m_dataLen 256.
                m_data.m_command = new byte[m_header.m_dataLen];

                // 受信データの格納
                if (!cna.GetFtReceiveData(handle, m_data.m_command))
                {
                    // If the bytes cannot be copied out, the handle is released, and the new
                    // header and empty data object remain with FtStatus Failed.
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

            // Only a completed load with its data copied out clears the dirty flag.
            IsDirty = false;
            return true;
        }

    }
}
