/*
 * Holds one camera scene as a 64-character comment, a CameraFileHeader and the SceneData command
 * array m_data, and moves it between a binary file and a camera. ReadFromFile and LoadFromCamera
 * both parse entries whose count is the data length divided by four, let a later entry with the
 * same first two command bytes replace an earlier one, and then reset m_header.m_dataLen to the
 * summed command lengths. SaveToCamera relies on that value when it packs the commands into one
 * buffer. Both camera transfers start a Cnalib file transfer and poll it in a loop that pumps UI
 * events, updates FtRate and FtStatus and stops when IsInterrupt is set or the status leaves
 * Working.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuDispatcher;

namespace Telririx.Common.CameraFile
{
    //---------------------------------------------------------
    // SCENE定義
    //---------------------------------------------------------
    public class SceneFile : SceneCommand, INotifyPropertyChanged
    {
        /// <summary>
        /// Field widths for the file layout; CommentLen is the fixed number of characters the
        /// comment takes at the start of the file, used by both ReadFromFile and WriteToFile.
        /// </summary>
        public enum BuffSize
        {
            CommentLen = 64,
        }

        /// <summary>
        /// Default for m_header.m_extModelCode set by InitHeader; LoadFromCamera overwrites it with
        /// the code taken from the received data.
        /// </summary>
        private const int SCENEDEF_UNDEF_EXTTARGET = 0;

        /// <summary>
        /// File comment
        /// </summary>
        public string m_comment;

        /// <summary>
        /// Header部
        /// </summary>
        public CameraFileHeader m_header;

        #region Transfer
        /// <summary>
        /// Backing fields for FtRate and FtStatus; they are written only through the properties, so
        /// every change raises PropertyChanged.
        /// </summary>
        private int m_ftRate;
        private FtStat m_ftStatus;
        #endregion

        #region Event Handler
        /// <summary>
        /// Raises PropertyChanged for the given property name when any handler is attached; with no
        /// subscribers it does nothing.
        /// </summary>
        private void NotifyChanged(string property)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Properties
        /// <summary>
        /// Cleared by a successful ReadFromFile, WriteToFile or LoadFromCamera; nothing in this
        /// class sets it to true.
        /// </summary>
        public bool IsDirty { get; set; }

        /// <summary>
        /// Polled once per loop pass in SaveToCamera and LoadFromCamera, for example after a UI
        /// handler has set it during EventDispatcher.DoEvents, and then the transfer is released
        /// and FtStatus becomes Interrupted. Both methods reset it to false before they start.
        /// </summary>
        public bool IsInterrupt { get; set; }

        /// <summary>
        /// Transfer progress in percent as reported by GetFtPercentage, set to 100 on success;
        /// negative readings are skipped, so the last value stays.
        /// </summary>
        public int FtRate
        {
            get { return this.m_ftRate; }
            set
            {
                this.m_ftRate = value;
                this.NotifyChanged("FtRate");
            }
        }

        public FtStat FtStatus
        {
            get { return this.m_ftStatus; }
            set
            {
                this.m_ftStatus = value;
                this.NotifyChanged("FtStatus");
            }
        }
        #endregion

        /// <summary>
        /// クラスコンストラクタ
        /// </summary>
        public SceneFile()
            : base()
        {
            // m_header is not created here, so InitHeader cannot be called until m_header has been
            // assigned, as ReadFromFile and LoadFromCamera do.
            this.IsDirty = false;
            this.IsInterrupt = false;
            this.FtRate = 0;
            this.FtStatus = FtStat.FTSTAT_IDLE;
        }

        /// <summary>
        /// SceneHeader情報初期化
        /// </summary>
        /// <param name="cam_no"></param>
        /// <param name="scn_no"></param>
        public virtual void InitHeader(byte cam_no, byte scn_no)
        {
            // Clear is called on the existing header, so m_header must already be non-null;
            // LoadFromCamera creates a fresh header just before calling this.
            this.m_header.Clear();
            this.m_header.m_fileCode = "CAM";
            this.m_header.m_fileVer = "1.0";
            this.m_header.m_headerLen = 128;
            this.m_header.m_fileType = (byte)((int)CameraFileHeader.KindOfFile.SCENE_FILE | (int)CameraFileHeader.KindOfTarget.EXT_UNIT_FILE);
            this.m_header.m_fileNo = scn_no;
            this.m_header.m_fileAttr = 0;
            this.m_header.m_fileCount = 1;
            /* Type毎に異なる機種名の設定 */
            this.m_header.m_modelName = (byte)Cnalib.DEFAULT_CCU;
            // The camera number fills both m_camNo and m_ccuNo, while m_chuNo is always zero.
            this.m_header.m_camNo = cam_no;
            this.m_header.m_chuNo = 0x00;
            this.m_header.m_ccuNo = cam_no;
            // The update time set here feeds the comment below, so the comment shows the same
            // minute as the header.
            this.m_header.SetUpdateDate(DateTime.Now);
            this.m_header.m_extModelCode = SceneFile.SCENEDEF_UNDEF_EXTTARGET;

            /* ファイルコメント生成 */
            string comm = string.Format(
                "Windows\r\n{0}\r\n{1:D4}/{2:D2}/{3:D2} {4:D2}:{5:D2}\r\n",
                this.m_header.GetCameraFileTypeName(),
                this.m_header.m_updataYear,
                this.m_header.m_updataMon,
                this.m_header.m_updataMDay,
                this.m_header.m_updataHour,
                this.m_header.m_updataMin
            );
            // The comment must fit the 64-character field; if the type name makes it 64 or longer,
            // m_comment keeps whatever it held before, which is null on a new object.
            if (comm.Length < 64)
            {
                this.m_comment = comm;
            }
        }

        /// <summary>
        /// SceneFile Read
        /// </summary>
        /// <param name="br"></param>
        /// <returns></returns>
        public virtual bool ReadFromFile(BinaryReader br)
        {
            // The comment is read first as exactly 64 characters, including any padding spaces
            // WriteToFile added, and only then the header.
            this.m_comment = new string(br.ReadChars((int)BuffSize.CommentLen));

            this.m_header = new CameraFileHeader();
            // If the header cannot be read, the method returns false with the comment already
            // replaced and m_data unchanged.
            if (!this.m_header.ReadFromFile(br))
            {
                return false;
            }

            var sceneFromFile = new List<SceneData>();

            // The entry count is the header's data length divided by four, rounded down; a length
            // of 40 gives 10 SceneData reads, and a length of 42 still gives 10.
            int dataCount = (int)this.m_header.m_dataLen / 4;
            for (int i = 0; i < dataCount; i++)
            {
                SceneData data = new SceneData();
                // A failing entry returns false at once; m_data keeps its previous contents
                // because it is only assigned after the loop.
                if (!data.ReadFromFile(br))
                {
                    return false;
                }

                /* 重複しているデータはツール側で最後のデータで置き換える */
                int index = sceneFromFile.FindIndex(scn => scn.m_command[0] == data.m_command[0] && scn.m_command[1] == data.m_command[1]);
                // Two entries match when the first two bytes of their commands are equal; the
                // later one takes the earlier one's slot, so order follows first appearance. For
                // entries A, B, A' the result is A', B.
                if (index >= 0)
                {
                    sceneFromFile[index] = data;
                }
                else
                {
                    sceneFromFile.Add(data);
                }
            }
            this.m_data = sceneFromFile.ToArray();

            /* データ長の再計算 */
            int total = 0;
            // m_dataLen is rebuilt from the kept entries, so it shrinks when duplicates were
            // dropped; with 10 four-byte commands of which two repeat, it goes from 40 to 32.
            foreach (var d in sceneFromFile)
            {
                total += d.m_command.Length;
            }
            this.m_header.m_dataLen = (uint)total;

            this.IsDirty = false;
            return true;
        }

        /// <summary>
        /// SceneFile Written
        /// </summary>
        /// <param name="bw"></param>
        /// <returns></returns>
        public virtual bool WriteToFile(BinaryWriter bw)
        {
            // The comment is padded with spaces and cut to exactly 64 characters, so m_comment
            // must not be null here; a null header is skipped rather than treated as a failure.
            bw.Write(this.m_comment.PadRight((int)BuffSize.CommentLen).ToCharArray(), 0, (int)BuffSize.CommentLen);
            if (this.m_header != null && !this.m_header.WriteToFile(bw))
            {
                return false;
            }
            if (this.m_data != null)
            {
                // Commands are written in array order; the first one that fails stops the write
                // and returns false, leaving IsDirty as it was.
                for (int i = 0; i < this.m_data.Count(); i++)
                {
                    if (!this.m_data[i].WriteToFile(bw))
                    {
                        return false;
                    }
                }
            }

            this.IsDirty = false;
            return true;
        }

        /// <summary>
        /// Saves the specified scene data to the specified camera.
        /// </summary>
        public virtual bool SaveToCamera(Cnalib cna, int cam_no)
        {
            /* Upload data */
            var data = new byte[this.m_header.m_dataLen];
            // Commands are packed back to back into a buffer of m_header.m_dataLen bytes, so that
            // length must equal the summed command lengths, as ReadFromFile and LoadFromCamera
            // leave it.
            int dataIndex = 0;
            for (int i = 0; i < this.m_data.Count(); i++)
            {
                this.m_data[i].m_command.CopyTo(data, dataIndex);
                dataIndex += this.m_data[i].m_command.Count();
            }

            /* FileTransの初期化 */
            this.IsInterrupt = false;
            this.FtRate = 0;
            this.FtStatus = FtStat.FTSTAT_IDLE;

            /* Specified camera file request */
            int fileTrans = cna.RequestFileSend(
                this.m_header.m_fileType,
                this.m_header.m_fileNo,
                this.m_header.m_modelName,
                (byte)cam_no,
                this.m_header.m_dataLen,
                0,
                this.m_header.m_extModelCode,
                data,
                false);
            // A negative handle means the request was not accepted; no transfer was started, so
            // there is nothing to release.
            if (fileTrans < 0)
            {
                return false;
            }

            /* File transfer start */
            while (true)
            {
                // The interrupt flag is checked before each status query, so a request made during
                // the previous DoEvents takes effect within one pass.
                if (this.IsInterrupt)
                {
                    cna.ReleaseFileTrans(fileTrans);
                    this.FtStatus = FtStat.FTSTAT_INTERRUPT;
                    break;
                }

                var status = cna.CheckFileTrans(fileTrans);
                // Only the in-progress states map to Working and keep the loop going; complete,
                // interrupted, waiting and unknown states all end it, and of those only
                // FTS_SUCCEEDED_SEND yields success.
                switch (status)
                {
                    /* Completed */
                    case Cnalib.FileTransStatus.FTS_SUCCEEDED_SEND:
                        cna.ReleaseFileTrans(fileTrans);
                        this.FtStatus = FtStat.FTSTAT_SUCCESS;
                        this.FtRate = 100;
                        break;
                    /* Error */
                    case Cnalib.FileTransStatus.FTS_FAILED_SEND:
                        cna.ReleaseFileTrans(fileTrans);
                        this.FtStatus = FtStat.FTSTAT_FAILURE;
                        break;
                    /* File transfer in progress */
                    case Cnalib.FileTransStatus.FTS_REQUEST_SEND:
                    case Cnalib.FileTransStatus.FTS_SENDING:
                    case Cnalib.FileTransStatus.FTS_SENT:
                    case Cnalib.FileTransStatus.FTS_WAIT_ANSWER:
                        this.FtStatus = FtStat.FTSTAT_EXECUTING;
                        break;
                    /* In the status of file transfer accept wait. */
                    case Cnalib.FileTransStatus.FTS_IDLE:
                        this.FtStatus = FtStat.FTSTAT_IDLE;
                        break;
                    default:
                        cna.ReleaseFileTrans(fileTrans);
                        this.FtStatus = FtStat.FTSTAT_IDLE;
                        break;
                }
                if (this.FtStatus != FtStat.FTSTAT_EXECUTING)
                {
                    break;
                }

                int rate = cna.GetFtPercentage(fileTrans);
                if (rate >= 0)
                {
                    this.FtRate = rate;
                }

                // DoEvents lets the UI repaint progress and react to input, including setting
                // IsInterrupt, and the 18 ms sleep paces the polling.
                EventDispatcher.DoEvents();
                Thread.Sleep(18);
            }

            // Interrupted, Error and OneMomentPlease all return false; callers can tell them apart
            // through FtStatus.
            if (this.FtStatus != FtStat.FTSTAT_SUCCESS)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Loads the specified scene data from the specified camera.
        /// </summary>
        public virtual bool LoadFromCamera(Cnalib cna, int cam_no, int scn_no)
        {
            /* FileTransの初期化 */
            this.IsInterrupt = false;
            this.FtRate = 0;
            this.FtStatus = FtStat.FTSTAT_IDLE;

            /* Specified camera file request */
            int fileTrans = cna.RequestFileReceive(
                (byte)CameraFileHeader.KindOfFile.SCENE_FILE,
                (uint)scn_no,
                (byte)Cnalib.DEFAULT_CCU,
                (byte)cam_no,
                0,
                0,
                0,
                null,
                false);
            // The request sends nothing, so length, data and ext code are passed as zero or null,
            // and the scene number picks which scene the camera returns; a negative handle means
            // it was refused.
            if (fileTrans < 0)
            {
                return false;
            }

            /* File transfer start */
            while (true)
            {
                if (this.IsInterrupt)
                {
                    cna.ReleaseFileTrans(fileTrans);
                    this.FtStatus = FtStat.FTSTAT_INTERRUPT;
                    break;
                }

                var status = cna.CheckFileTrans(fileTrans);
                // This mapping uses the receive states instead: FTS_RECEIVED ends the loop
                // with success but leaves the transfer open until its data has been read below, while
                // FTS_FAILED_RECEIVE is treated as an error.
                switch (status)
                {
                    /* データ取得完了 */
                    case Cnalib.FileTransStatus.FTS_RECEIVED:
                        this.FtStatus = FtStat.FTSTAT_SUCCESS;
                        this.FtRate = 100;
                        EventDispatcher.DoEvents();
                        Thread.Sleep(18);
                        break;
                    /* データ送信完了(?) */
                    case Cnalib.FileTransStatus.FTS_FAILED_RECEIVE:
                        cna.ReleaseFileTrans(fileTrans);
                        this.FtStatus = FtStat.FTSTAT_FAILURE;
                        break;
                    /* uploadが緩いので、ここのステータスでパスする */
                    case Cnalib.FileTransStatus.FTS_REQUEST_RECEIVE:
                    case Cnalib.FileTransStatus.FTS_RECEIVING:
                    case Cnalib.FileTransStatus.FTS_WAIT_RECEIVE:
                    case Cnalib.FileTransStatus.FTS_WAIT_RE_RECEIVE:
                        this.FtStatus = FtStat.FTSTAT_EXECUTING;
                        break;
                    /* Operation in selected camera is not running */
                    case Cnalib.FileTransStatus.FTS_IDLE:
                        this.FtStatus = FtStat.FTSTAT_IDLE;
                        break;
                    default:
                        cna.ReleaseFileTrans(fileTrans);
                        this.FtStatus = FtStat.FTSTAT_IDLE;
                        break;
                }
                if (this.FtStatus != FtStat.FTSTAT_EXECUTING)
                {
                    break;
                }

                int rate = cna.GetFtPercentage(fileTrans);
                if (rate >= 0)
                {
                    this.FtRate = rate;
                }

                EventDispatcher.DoEvents();
                Thread.Sleep(18);
            }

            if (this.FtStatus == FtStat.FTSTAT_SUCCESS)
            {
                // A new header is built from the camera and scene numbers, which also regenerates
                // the comment, and then its data length and ext model code are replaced by values
                // from the finished transfer.
                this.m_header = new CameraFileHeader();
                this.InitHeader((byte)cam_no, (byte)scn_no);

                this.m_header.m_dataLen = cna.GetFtDataSize(fileTrans);
                var data = new byte[this.m_header.m_dataLen];
                if (!cna.GetFtReceiveData(fileTrans, data))
                {
                    cna.ReleaseFileTrans(fileTrans);
                    this.FtStatus = FtStat.FTSTAT_FAILURE;
                    return false;
                }
                this.m_header.m_extModelCode = cna.GetExtTargetCode(fileTrans, data);
                cna.ReleaseFileTrans(fileTrans);

                // The received bytes are parsed by the same SceneData reader used for files,
                // through an ASCII reader over memory.
                var br = new BinaryReader(new MemoryStream(data), System.Text.Encoding.ASCII);

                var sceneFromFile = new List<SceneData>();

                int dataCount = (int)this.m_header.m_dataLen / 4;
                for (int i = 0; i < dataCount; i++)
                {
                    SceneData data_hdr = new SceneData();
                    // A parse failure here returns false with FtStatus still Success and m_header
                    // already replaced, while m_data keeps its old contents.
                    if (!data_hdr.ReadFromFile(br))
                    {
                        return false;
                    }

                    /* 重複しているデータはツール側で最後のデータで置き換える */
                    int index = sceneFromFile.FindIndex(scn => scn.m_command[0] == data_hdr.m_command[0] && scn.m_command[1] == data_hdr.m_command[1]);
                    if (index >= 0)
                    {
                        // Unlike ReadFromFile, a repeated command whose first two bytes are 0x23
                        // and 0xFD keeps its first occurrence; any other repeat is replaced by the
                        // later entry.
                        if (!(data_hdr.m_command[0] == (byte)CommandGroups.CHU_ANALOG_ABS && data_hdr.m_command[1] == (byte)CHU_AN_Address.CHU_AN_CHU_UNIT_ID))
                        {
                            sceneFromFile[index] = data_hdr;
                        }
                    }
                    else
                    {
                        sceneFromFile.Add(data_hdr);
                    }
                }
                this.m_data = sceneFromFile.ToArray();

                /* データ長の再計算 */
                int total = 0;
                // As in ReadFromFile, m_dataLen becomes the summed length of the kept commands,
                // which is the size SaveToCamera later allocates.
                foreach (var d in sceneFromFile)
                {
                    total += d.m_command.Length;
                }
                this.m_header.m_dataLen = (uint)total;
            }

            if (this.FtStatus != FtStat.FTSTAT_SUCCESS)
            {
                return false;
            }

            this.IsDirty = false;
            return true;
        }
    }
}
