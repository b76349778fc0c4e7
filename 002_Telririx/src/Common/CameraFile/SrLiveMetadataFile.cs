/*
 * Holds one live-metadata settings file as an OtherFileData payload and moves it between a
 * local binary stream and a camera's flash bank. ReadFromFile replaces m_data, and WriteToFile
 * writes m_data out. SaveToCamera sends m_data.m_command, and LoadFromCamera replaces m_data with
 * the received bytes. Both transfers start a request on the Cnalib object, then poll its status on
 * the calling thread, pumping events and sleeping between polls, until the transfer leaves its
 * in-progress states or IsInterrupt is set. FtRate and FtStatus raise PropertyChanged on every
 * set, and IsDirty is cleared after each successful read, write or load.
 */
using System;
using System.Xml.Serialization;
using Telririx.Common;
using Telririx.Common.CnaClassLibrary;
using System.IO;
using System.Xml.Schema;
using System.Windows;
using System.ComponentModel;

namespace Telririx.Common.CameraFile
{
    /// <summary>
    /// ライブメタデータファイル122
    /// </summary>
    public class SrLiveMetadataFile : INotifyPropertyChanged
    {
        /// <summary>
        /// データ構造体
        /// </summary>
        public OtherFileData m_data;
        /// <summary>
        /// フラッシュファイル容量
        /// </summary>
        public uint FileSize { get; set; }
        /// <summary>
        /// 更新状態/SAVEAS対応
        /// </summary>
        public bool IsDirty { get; set; }
        /// <summary>
        /// フラッシュファイル転送中断要求/FT実行時にByRefで渡すための変数
        /// </summary>
        public bool IsInterrupt { get; set; }
        /// <summary>
        /// フラッシュファイル転送進捗率
        /// </summary>
        private int m_ftRate;
        /// <summary>
        /// Reset to 0 when a transfer starts, taken from GetFtPercentage while in progress, and
        /// forced to 100 on completion; every set raises PropertyChanged, even when the value is
        /// unchanged.
        /// </summary>
        public int FtRate
        {
            get { return m_ftRate; }
            set { m_ftRate = value; NotifyChanged("FtRate"); }
        }
        /// <summary>
        /// フラッシュファイル転送状態
        /// </summary>
        private FtStat m_ftStatus;
        /// <summary>
        /// The transfer loops continue only while this is ING, and both transfer methods return
        /// true only when it ends as COMPLETE.
        /// </summary>
        public FtStat FtStatus
        {
            get { return m_ftStatus; }
            set { m_ftStatus = value; NotifyChanged("FtStatus"); }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// プロパティ変更通知が必要かを調査し必要であればイベント発火する
        /// </summary>
        /// <param name="property">変更のあったプロパティ名</param>
        private void NotifyChanged(string property)
        {
            // 変更通知が必要かを調査し必要ならイベント発火
            if (PropertyChanged != null)
            {
                // The event is raised synchronously on the thread that set the property, which for
                // transfers is the polling thread.
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }

        public SrLiveMetadataFile()
        {
            IsDirty = false;
            IsInterrupt = false;
            // These go through the property setters, but no handler can be attached yet, so
            // nothing is raised here.
            FtRate = 0;
            FtStatus = FtStat.FTSTAT_IDLE;
        }
        /// <summary>
        /// バイナリから構造体に読み込む
        /// </summary>
        /// <param name="br">読み込み対象のバイナリリーダー</param>
        /// <param name="len">読み込むバイト数</param>
        /// <returns></returns>
        public virtual bool ReadFromFile(System.IO.BinaryReader br, int len)
        {
            // m_data is replaced before parsing, so a failed read leaves a new, partly filled
            // object instead of the previous contents, and IsDirty keeps its old value.
            m_data = new OtherFileData();
            if (!m_data.ReadFromFile(br, len))
            {
                return false;
            }

            IsDirty = false;
            return true;
        }
        /// <summary>
        /// バイナリへ構造体から書き込む
        /// </summary>
        /// <param name="bw">書き込み対象のバイナリライター</param>
        /// <returns></returns>
        public virtual bool WriteToFile(System.IO.BinaryWriter bw)
        {
            // Nothing has been read or loaded yet, so there is nothing to write.
            if (m_data == null) { return false; }
            if (!m_data.WriteToFile(bw))
            {
                return false;
            }
            IsDirty = false;
            return true;
        }
        /// <summary>
        /// カメラへファイルを保存する
        /// </summary>
        /// <param name="cna">CNA</param>
        /// <param name="cam_no">CCU/RCP内の自局位置(CMNos)</param>
        /// <param name="file_no">フラッシュファイルバンク番号</param>
        /// <returns>正常に保存完了した場合はtrue</returns>
        public virtual bool SaveToCamera(Cnalib cna, int cam_no, int file_no)
        {
            // 中断フラグ
            this.IsInterrupt = false;
            // 初期化
            FtRate = 0;
            // Resetting here stops a COMPLETE or INTERRUPT left from an earlier transfer from
            // ending the new loop at once. Because IsInterrupt is also cleared, a cancel requested
            // before this call is ignored.
            FtStatus = FtStat.FTSTAT_IDLE;

            System.Console.WriteLine("SaveToCamera() IsCcuExist:{0}", cna.IsCcuExist());

            // データ転送要求発行
            int ret = cna.RequestFileSend(
                (Byte)190,
                (UInt32)file_no,
                cna.IsCcuExist() ? (Byte)64 : (Byte)32,
                (Byte)cam_no,
                (UInt32)m_data.m_command.Length,
                0u,
                (UInt16)32,
                m_data.m_command,
                false
                );
            // A negative value means the request was refused; otherwise ret is the handle every
            // later CheckFileTrans, GetFtPercentage and ReleaseFileTrans call uses. m_data must
            // already hold data, because its m_command length is read for the request.
            if (ret < 0)
            {
                return false;
            }

            Cnalib.FileTransStatus ftstatus;

            while (true)
            {
                // This is checked first on each pass. It can change during the loop because
                // DoEvents below lets event handlers run and set it. The handle is released and
                // the method then returns false.
                if (this.IsInterrupt == true)
                {
                    cna.ReleaseFileTrans(ret);
                    this.FtStatus = FtStat.FTSTAT_INTERRUPT;
                    break;
                }

                ftstatus = cna.CheckFileTrans(ret);
                switch (ftstatus)
                {
                    // The handle is released in each case that ends the loop, so it is not left
                    // open after the method returns.
                    case Cnalib.FileTransStatus.FTS_SUCCEEDED_SEND:
                        cna.ReleaseFileTrans(ret);
                        this.FtStatus = FtStat.FTSTAT_SUCCESS;
                        this.FtRate = 100;
                        break;

                    case Cnalib.FileTransStatus.FTS_FAILED_SEND:
                        cna.ReleaseFileTrans(ret);
                        this.FtStatus = FtStat.FTSTAT_FAILURE;
                        break;

                    // Each of these states means the exchange is still running and keeps the loop
                    // going.
                    case Cnalib.FileTransStatus.FTS_REQUEST_SEND:
                    case Cnalib.FileTransStatus.FTS_SENDING:
                    case Cnalib.FileTransStatus.FTS_SENT:
                    case Cnalib.FileTransStatus.FTS_WAIT_ANSWER:
                        this.FtStatus = FtStat.FTSTAT_EXECUTING;
                        break;

                    // none ends the loop as IDLE without a release, while any unlisted status
                    // releases the handle and also ends as IDLE; either way the method returns
                    // false.
                    case Cnalib.FileTransStatus.FTS_IDLE:
                        this.FtStatus = FtStat.FTSTAT_IDLE;
                        break;
                    default:
                        cna.ReleaseFileTrans(ret);
                        this.FtStatus = FtStat.FTSTAT_IDLE;
                        break;
                }

                // 通信中ならループ継続
                if (this.FtStatus != FtStat.FTSTAT_EXECUTING)
                {
                    break;
                }

                // 進捗率
                int percentage = cna.GetFtPercentage(ret);
                // A negative percentage is skipped, so FtRate keeps its last value.
                if (percentage >= 0) { this.FtRate = percentage; }

                // UIスレッドなどへ制御を渡す
                Telririx.Common.MsuDispatcher.EventDispatcher.DoEvents();
                // マルチメディア・タイマ
                System.Threading.Thread.Sleep(18);
            }

            // Only COMPLETE counts as success; ERROR, INTERRUPT and IDLE all return false, and a
            // send never changes IsDirty.
            if (this.FtStatus != FtStat.FTSTAT_SUCCESS)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// カメラからファイルを読み込む
        /// </summary>
        /// <param name="cna">CNA</param>
        /// <param name="cam_no">CCU/RCP内の自局位置(CMNos)</param>
        /// <param name="file_no">フラッシュファイルバンク番号</param>
        /// <returns>正常に読み込み完了した場合はtrue</returns>
        public virtual bool LoadFromCamera(Cnalib cna, int cam_no, int file_no)
        {
            // 中断フラグを初期化
            this.IsInterrupt = false;
            // 初期化
            FtRate = 0;
            // The same setup as SaveToCamera. The request passes no buffer and a zero size,
            // because the size is read from the transfer after completion.
            FtStatus = FtStat.FTSTAT_IDLE;

            System.Console.WriteLine("LoadFromCamera() IsCcuExist:{0}", cna.IsCcuExist());

            // データ転送要求発行
            int ret = cna.RequestFileReceive(
                (Byte)190,
                (UInt32)file_no,
                cna.IsCcuExist() ? (Byte)64 : (Byte)32,
                (Byte)cam_no,
                0u,
                0u,
                (UInt16)32,
                null,
                false
                );
            if (ret < 0)
            {
                return false;
            }

            Cnalib.FileTransStatus ftstatus;

            while (true)
            {
                if (this.IsInterrupt == true)
                {
                    cna.ReleaseFileTrans(ret);
                    this.FtStatus = FtStat.FTSTAT_INTERRUPT;
                    break;
                }

                ftstatus = cna.CheckFileTrans(ret);
                switch (ftstatus)
                {
                    // The handle is released after the loop, once the size and the received data
                    // have been read from it.
                    case Cnalib.FileTransStatus.FTS_RECEIVED:
                        this.FtRate = 100;
                        this.FtStatus = FtStat.FTSTAT_SUCCESS;
                        break;

                    case Cnalib.FileTransStatus.FTS_FAILED_RECEIVE:
                        cna.ReleaseFileTrans(ret);
                        this.FtStatus = FtStat.FTSTAT_FAILURE;
                        break;

                    case Cnalib.FileTransStatus.FTS_REQUEST_RECEIVE:
                    case Cnalib.FileTransStatus.FTS_WAIT_RECEIVE:
                    case Cnalib.FileTransStatus.FTS_RECEIVING:
                    case Cnalib.FileTransStatus.FTS_WAIT_RE_RECEIVE:
                        this.FtStatus = FtStat.FTSTAT_EXECUTING;
                        break;

                    case Cnalib.FileTransStatus.FTS_IDLE:
                        this.FtStatus = FtStat.FTSTAT_IDLE;
                        break;
                    default:
                        cna.ReleaseFileTrans(ret);
                        this.FtStatus = FtStat.FTSTAT_IDLE;
                        break;
                }

                // 通信中ならループ継続
                if (this.FtStatus != FtStat.FTSTAT_EXECUTING)
                {
                    break;
                }

                // 進捗率
                int percentage = cna.GetFtPercentage(ret);
                if (percentage >= 0) { this.FtRate = percentage; }

                // UIスレッドなどへ制御を渡す
                Telririx.Common.MsuDispatcher.EventDispatcher.DoEvents();
                // マルチメディア・タイマ
                System.Threading.Thread.Sleep(18);
            }

            // The buffer is sized from GetFtDataSize; for example, a reported size of 512 gives a
            // 512-byte m_command. m_data is replaced only at this point, so a failed or
            // interrupted load keeps the previous data.
            if (this.FtStatus == FtStat.FTSTAT_SUCCESS)
            {
                // カメラから読み出して得たパラメータ
                this.FileSize = cna.GetFtDataSize(ret);
                // ファイルデータ格納領域を準備
                m_data = new OtherFileData();
                m_data.m_command = new byte[(int)this.FileSize];
                // メモリにカメラ状態パラメータを格納
                bool ok = cna.GetFtReceiveData(ret, m_data.m_command);
                // If the copy fails, the new, unfilled m_data stays in place and the status
                // becomes ERROR.
                if (!ok)
                {
                    cna.ReleaseFileTrans(ret);
                    this.FtStatus = FtStat.FTSTAT_FAILURE;
                    return false;
                }
                cna.ReleaseFileTrans(ret);
            }

            // COMPLETE reaches this point only after a successful copy; every other status returns
            // false without touching m_data.
            if (this.FtStatus != FtStat.FTSTAT_SUCCESS)
            {
                return false;
            }

            // IsDirty is cleared only after a complete, successful load.
            IsDirty = false;
            return true;
        }
    }
}
