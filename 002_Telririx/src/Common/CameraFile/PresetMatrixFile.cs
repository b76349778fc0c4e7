/*
 * Holds a camera preset matrix as a text comment, a CameraFileHeader and an array of
 * PresetMatrixData entries, and moves that set between binary streams and a camera unit reached
 * through Cnalib. ReadFromFile and WriteToFile handle the local layout: a fixed 64-character
 * comment block, then the header, then the entries. SaveToCamera joins the entries' command bytes
 * into one buffer and sends it. LoadFromCamera receives a buffer, builds a fresh header and parses
 * the entries. Both transfers run a polling loop that updates FtRate and FtStatus, which notify
 * bound listeners, and stop early when IsInterrupt is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.ComponentModel;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuDispatcher;
using System.Threading;

namespace Telririx.Common.CameraFile
{
    public class PresetMatrixFile : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the event only when a handler is attached. FtRate and FtStatus call it on every
        /// set, even when the value is unchanged, so a bound display refreshes on each poll.
        /// </summary>
        private void NotifyChanged(string property)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(property));
        }

        /// <summary>
        /// Cleared after a successful read, write or load.
        /// </summary>
        public bool IsDirty { get; set; }
        /// <summary>
        /// Read by the transfer loops. Both transfer methods reset it to false when they start, so
        /// a value set before a transfer begins is discarded.
        /// </summary>
        public bool IsInterrupt { get; set; }

        public string m_comment;
        public CameraFileHeader m_header;
        public PresetMatrixData[] m_data;

        int m_ftRate;
        public int FtRate
        {
            get { return m_ftRate; }
            set {
                m_ftRate = value;
                this.NotifyChanged("FtRate");
            }
        }

        FtStat m_ftStatus;
        public FtStat FtStatus
        {
            get { return m_ftStatus; }
            set {
                m_ftStatus = value;
                this.NotifyChanged("FtStatus");
            }
        }

        /// <summary>
        /// Fixed width of the comment block stored ahead of the header; InitHeader also uses it as
        /// the limit for the generated comment.
        /// </summary>
        public enum BuffSize : int
        {
            CommentLen = 64,
        }

        public PresetMatrixFile()
        {
            IsDirty = false;
            IsInterrupt = false;

            FtRate = 0;
            FtStatus = FtStat.FTSTAT_IDLE;
        }

        /// <summary>
        /// Calls Clear on the existing m_header, so a header object must already be assigned;
        /// LoadFromCamera creates one just before calling this. The update time comes from the
        /// current clock.
        /// </summary>
        public virtual void InitHeader(byte cam_no, byte pmf_no)
        {
            m_header.Clear();
            m_header.m_fileCode = "CAM";
            m_header.m_fileVer = "1.0";
            m_header.m_headerLen = 128;
            m_header.m_fileType = 186;
            m_header.m_fileNo = pmf_no;
            m_header.m_fileAttr = 0;
            m_header.m_fileCount = 1;
            m_header.m_modelName = 32;
            m_header.m_camNo = cam_no;
            m_header.m_chuNo = 0;
            m_header.m_ccuNo = cam_no;
            m_header.SetUpdateDate(DateTime.Now);
            m_header.m_extModelCode = 0x0000;

            string comment = string.Format("Windows\r\n" +
                "{0}\r\n{1:D4}/{2:D2}/{3:D2} {4:D2}:{5:D2}\r\n",
                m_header.GetCameraFileTypeName(),
                m_header.m_updataYear, m_header.m_updataMon, m_header.m_updataMDay, m_header.m_updataHour, m_header.m_updataMin);
            // The comment is "Windows", the file type name and a zero-padded yyyy/MM/dd HH:mm
            // stamp, each followed by CRLF. If it reaches 64 characters, m_comment keeps its
            // previous value.
            if (comment.Length < (int)(BuffSize.CommentLen))
                m_comment = comment;
        }

        #region ファイル操作

        public virtual bool ReadFromFile(BinaryReader br)
        {
            // Reads exactly 64 characters through the reader's encoding; the padding written by
            // WriteToFile stays in the string.
            m_comment = new string(br.ReadChars((int)BuffSize.CommentLen));
            m_header = new CameraFileHeader();
            if (!m_header.ReadFromFile(br))
                return false;
            // Each entry covers 4 bytes of data, so an m_dataLen of 40 gives 10 entries and an
            // m_dataLen of 42 still gives 10. On an early false return, m_data is only partly
            // filled and IsDirty is left unchanged.
            int nCount = (int)m_header.m_dataLen / 4;
            m_data = new PresetMatrixData[nCount];
            for (int i = 0; i < nCount; ++i)
            {
                m_data[i] = new PresetMatrixData();
                if (!m_data[i].ReadFromFile(br))
                    return false;
            }
            IsDirty = false;
            return true;
        }

        public virtual bool WriteToFile(BinaryWriter bw)
        {
            // A shorter comment is padded with spaces and a longer one is cut to its first 64
            // characters, so the block is always 64 characters wide.
            bw.Write(m_comment.PadRight((int)BuffSize.CommentLen).ToCharArray(), 0, (int)BuffSize.CommentLen);
            // A null header or data array is skipped, so the method can write only the comment
            // block.
            if (m_header != null)
            {
                if (!m_header.WriteToFile(bw))
                    return false;
            }
            if (m_data != null)
            {
                for (int i = 0; i < m_data.Count(); ++i)
                {
                    if (!m_data[i].WriteToFile(bw))
                        return false;
                }
            }
            IsDirty = false;
            return true;
        }

        #endregion

        #region カメラへの保存と読み込み

        /// <summary>
        /// カメラにファイル転送処理をして保存
        /// </summary>
        public virtual bool SaveToCamera(Cnalib cna, int cam_no)
        {
            byte[] buff;

            // Copies each entry's m_command bytes in array order into a buffer sized from the
            // header's m_dataLen. Both m_header and m_data must be set.
            buff = new byte[m_header.m_dataLen];
            int writeSize = 0;

            for (int i = 0; i < m_data.Count(); ++i)
            {
                m_data[i].m_command.CopyTo(buff, writeSize);
                writeSize += (m_data[i].m_command.Count());
            }

            IsInterrupt = false;
            FtRate = 0;
            FtStatus = FtStat.FTSTAT_IDLE;

            // The mask keeps the low five bits, so the 186 stored by InitHeader is sent as 26, the
            // same type LoadFromCamera requests. A negative descriptor returns false with FtStatus
            // left at FTSTAT_IDLE.
            int fd = cna.RequestFileSend(
                (byte)((int)m_header.m_fileType & 0x1f),
                m_header.m_fileNo,
                m_header.m_modelName,
                (byte)cam_no,
                m_header.m_dataLen,
                0,
                m_header.m_extModelCode,
                buff,
                false);

            if (fd < 0)
                return false;

            // Each pass checks the interrupt flag and maps the library status. It leaves on
            // anything but EXECUTING; otherwise it updates FtRate, calls EventDispatcher.DoEvents
            // and sleeps 18 ms. An interrupt is therefore noticed only between polls.
            while (true)
            {
                if (IsInterrupt)
                {
                    cna.ReleaseFileTrans(fd);
                    // FTSTAT_INTERRUPT marks a local interrupt, while FTSTAT_FAILURE marks a cancel reported
                    // by the library.
                    FtStatus = FtStat.FTSTAT_INTERRUPT;
                    break;
                }

                switch (cna.CheckFileTrans(fd))
                {
                    case Cnalib.FileTransStatus.FTS_SUCCEEDED_SEND:
                        cna.ReleaseFileTrans(fd);
                        FtStatus = FtStat.FTSTAT_SUCCESS;
                        FtRate = 100;
                        break;
                    case Cnalib.FileTransStatus.FTS_FAILED_SEND:
                        cna.ReleaseFileTrans(fd);
                        FtStatus = FtStat.FTSTAT_FAILURE;
                        break;
                    case Cnalib.FileTransStatus.FTS_REQUEST_SEND:
                    case Cnalib.FileTransStatus.FTS_WAIT_ANSWER:
                    case Cnalib.FileTransStatus.FTS_SENDING:
                    case Cnalib.FileTransStatus.FTS_SENT:
                        FtStatus = FtStat.FTSTAT_EXECUTING;
                        break;
                    case Cnalib.FileTransStatus.FTS_IDLE:
                        FtStatus = FtStat.FTSTAT_IDLE;
                        break;
                    default:
                        cna.ReleaseFileTrans(fd);
                        FtStatus = FtStat.FTSTAT_IDLE;
                        break;
                }

                if (FtStatus != FtStat.FTSTAT_EXECUTING)
                    break;

                // Negative percentages are ignored, so FtRate keeps its last value.
                int rtc = cna.GetFtPercentage(fd);
                if (rtc >= 0)
                    FtRate = rtc;

                EventDispatcher.DoEvents();
                Thread.Sleep(18);
            }

            // Only a completed send returns true; an interrupt, a cancel or an idle status all
            // return false.
            if (FtStatus != FtStat.FTSTAT_SUCCESS)
                return false;

            return true;
        }

        /// <summary>
        /// カメラからファイル転送処理をして読み込む
        /// </summary>
        public virtual bool LoadFromCamera(Cnalib cna, int cam_no, int pmf_no)
        {
            IsInterrupt = false;
            FtRate = 0;
            FtStatus = FtStat.FTSTAT_IDLE;

            // Requests the given file and camera number with no outgoing data. The type 26 and
            // model 32 match the values InitHeader produces once the type is masked.
            int fd = cna.RequestFileReceive(
               (byte)26,
               (uint)pmf_no,
               (byte)32,
               (byte)cam_no,
               0,
               0,
               0,
               null,
               false);

            if (fd < 0)
                return false;

            while (true)
            {
                if (IsInterrupt)
                {
                    cna.ReleaseFileTrans(fd);
                    FtStatus = FtStat.FTSTAT_INTERRUPT;
                    break;
                }

                switch (cna.CheckFileTrans(fd))
                {
                    // The descriptor stays open here because the received data is read from it
                    // after the loop, and is released there.
                    case Cnalib.FileTransStatus.FTS_RECEIVED:
                        FtStatus = FtStat.FTSTAT_SUCCESS;
                        FtRate = 100;
                        EventDispatcher.DoEvents();
                        Thread.Sleep(18);
                        break;
                    case Cnalib.FileTransStatus.FTS_FAILED_RECEIVE:
                        cna.ReleaseFileTrans(fd);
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
                        cna.ReleaseFileTrans(fd);
                        FtStatus = FtStat.FTSTAT_IDLE;
                        break;
                }
                if (FtStatus != FtStat.FTSTAT_EXECUTING)
                    break;

                int rtc = cna.GetFtPercentage(fd);
                if (rtc >= 0)
                    FtRate = rtc;

                EventDispatcher.DoEvents();
                Thread.Sleep(18);
            }


            if (FtStatus == FtStat.FTSTAT_SUCCESS)
            {
                // The header is rebuilt locally, with the current time and a new comment. Only the
                // data length and the extended model code come from the transfer.
                m_header = new CameraFileHeader();
                InitHeader((byte)cam_no, (byte)pmf_no);
                m_header.m_dataLen = cna.GetFtDataSize(fd);

                byte[] buff = new byte[m_header.m_dataLen];
                // A failed fetch is reported as FTSTAT_FAILURE.
                if (!cna.GetFtReceiveData(fd, buff))
                {
                    cna.ReleaseFileTrans(fd);
                    FtStatus = FtStat.FTSTAT_FAILURE;
                    return false;
                }
                m_header.m_extModelCode = cna.GetExtTargetCode(fd, buff);
                cna.ReleaseFileTrans(fd);

                BinaryReader br = new BinaryReader(new MemoryStream(buff), Encoding.ASCII);

                // Uses the same 4-bytes-per-entry count and entry reader as ReadFromFile, applied
                // to the received buffer.
                int nCount = (int)m_header.m_dataLen / 4;
                m_data = new PresetMatrixData[nCount];
                for (int i = 0; i < nCount; ++i)
                {
                    m_data[i] = new PresetMatrixData();
                    // Returns false while FtStatus is still OK and m_header has already been
                    // replaced.
                    if (!m_data[i].ReadFromFile(br))
                    {
                        //不正なデータ
                        return false;
                    }
                }
            }

            if (FtStatus != FtStat.FTSTAT_SUCCESS)
                return false;

            // Cleared only when every entry has parsed.
            IsDirty = false;
            return true;
        }

        #endregion

    }
}
