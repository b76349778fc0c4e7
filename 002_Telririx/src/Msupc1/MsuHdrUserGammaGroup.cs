/*
 * Loads an HDR user gamma group file and the numbered gamma files it lists from disk, then sends
 * them one by one to a connected camera. ReadHgg parses the group file through
 * HdrUserGammaGroupFile, builds each member's path from its number in the same folder, and has an
 * MsuHdrUserGamma read and size-check each member; entries numbered 0 stay null. LoadHgg needs a
 * successful ReadHgg first: it checks the camera's state, caps the count at what the camera
 * reports it can hold, and transfers each non-null member while the progress bar is bound to that
 * file's FtRate. A cancel button on the progress bar sets a shared interrupt flag, and the
 * transfer loop polls it before each file.
 */
using System;
using System.Linq;

using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;

using Telririx.Common;
using Telririx.Common.CameraFile;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuDispatcher;

using Telririx.CommonControls;
using Telririx.Common.MsuConverter;

namespace Telririx.Msupc1
{
    /// <summary>
    /// マスター調整ツールで必要とする外部ファイルのHDRユーザーガンマグループファイルを表します。
    /// </summary>
    public class MsuHdrUserGammaGroup
    {
        /// <summary>
        /// HDRユーザーガンマグループファイル
        /// </summary>
        public HdrUserGammaGroupFile m_hggFile = null;

        /// <summary>
        /// HDRユーザーガンマファイル
        /// </summary>
        public MsuHdrUserGamma[] m_hgm = null;


        /// <summary>
        /// マスター調整操作受付ウィンドウオブジェクト
        /// </summary>
        private MsuWindow m_msu = null;

        /// <summary>
        /// 接続するカメラを特定するネットワークパス
        /// </summary>
        private Cnalib m_cna = null;

        /// <summary>
        /// 初期化を行います。
        /// </summary>
        /// <param name="cna">接続するカメラを特定するネットワークパス</param>
        /// <param name="msu">マスター調整操作受付ウィンドウオブジェクト</param>
        public MsuHdrUserGammaGroup(Cnalib cna, MsuWindow msu)
        {
            this.m_cna = cna;
            this.m_msu = msu;
        }

        /// <summary>
        /// HDRユーザーガンマグループファイルファイルを指定してHDRユーザーガンマグループを読み出します。
        /// </summary>
        /// <param name="hgg_path">HDRユーザーガンマグループファイルファイルの絶対パス</param>
        /// <returns>真偽値</returns>
        public bool ReadHgg(string hgg_path)
        {
            if (string.IsNullOrEmpty(hgg_path)) return false;
            // The path is stored before reading, so the error message and the member paths built
            // below can use it even when parsing fails.
            this.FilePath = hgg_path;

            bool result;
            try
            {
                // A new group object replaces any earlier one before reading, so a failed read
                // leaves a partly filled object in m_hggFile and the old m_hgm untouched.
                this.m_hggFile = new HdrUserGammaGroupFile();
                using (System.IO.BinaryReader br = new System.IO.BinaryReader(System.IO.File.OpenRead(this.FilePath), System.Text.Encoding.ASCII))
                {
                    // A false result and any exception from opening or parsing both end in the
                    // same error dialog below.
                    result = this.m_hggFile.ReadFromFile(br);
                    br.Close();
                }
            }
            catch
            {
                result = false;
            }

            if (!result)
            {
                string caption = (string)Application.Current.FindResource("ErrorCaption");
                MessageBoxBlackWindow.Show(string.Format((string)Application.Current.FindResource("HdrUsrGmaFileReadHggErrorMessage"), this.FilePath), caption, MessageBoxButton.OK);
                return false;
            }

            string dir = System.IO.Path.GetDirectoryName(this.FilePath);
            // There is one slot per number in the group data, and a slot stays null where the
            // number is 0; LoadHgg skips null slots.
            this.m_hgm = new MsuHdrUserGamma[this.m_hggFile.m_data.Count()];

            for (int i = 0; i < this.m_hggFile.m_data.Count(); i++)
            {
                EventDispatcher.DoEvents();

                if (this.m_hggFile.m_data[i].m_hdrUserGammaFileNo != 0)
                {
                    // The number is padded to eight digits in the group file's folder, e.g. number
                    // 12 gives folder\00000012.HGM.
                    string hgm_path = dir + string.Format(@"\{0:D8}.HGM", this.m_hggFile.m_data[i].m_hdrUserGammaFileNo);
                    this.m_hgm[i] = new MsuHdrUserGamma(this.m_cna, this);

                    // The first member that fails to read stops the whole read with its own
                    // message; members read before it stay in m_hgm.
                    if (!this.m_hgm[i].ReadHgm(hgm_path))
                    {
                        string caption = (string)Application.Current.FindResource("ErrorCaption");
                        MessageBoxBlackWindow.Show(string.Format((string)Application.Current.FindResource("HdrUsrGmaFileReadHgmErrorMessage"), hgm_path), caption, MessageBoxButton.OK);
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// 指定したカメラにHDRユーザーガンマグループを読み込ませます。
        /// </summary>
        /// <param name="cam_no">カメラ番号</param>
        /// <returns>情報</returns>
        public CommandStatus LoadHgg(int cam_no)
        {
            // Any failed precondition returns CS_NG without a dialog: camera index, connection, a
            // prior ReadHgg, or a model code or file capacity the camera has not reported as
            // valid.
            if (0 > cam_no || cam_no > this.m_cna.CameraCount) return CommandStatus.CS_NG;
            if (!this.m_cna.CnaValueArray[cam_no].Connect) return CommandStatus.CS_NG;
            if (this.m_hggFile == null || this.m_hgm == null) return CommandStatus.CS_NG;
            if (!this.m_cna.CnaValueArray[cam_no].ExtModelCode.m_valid) return CommandStatus.CS_NG;
            if (!this.m_cna.CnaValueArray[cam_no].HdrUserGammaFileCount.m_valid) return CommandStatus.CS_NG;

            // If the group lists more files than the camera can hold, the user must press OK to
            // send only the first ones; any other answer returns CS_CANCEL.
            if (this.m_hggFile.m_header.m_fileCount > this.m_cna.CnaValueArray[cam_no].HdrUserGammaFileCount.m_value)
            {
                string caption = (string)Application.Current.FindResource("InquireCaption");
                if (MessageBoxBlackWindow.Show((string)Application.Current.FindResource("HdrUsrGmaFileCountMismatchInquireMessage"), caption, MessageBoxButton.OKCancel) != MessageBoxResult.OK)
                {
                    return CommandStatus.CS_CANCEL;
                }
            }

            //外部ファイルのファイル数とカメラの外部ファイルが対応できる数の小さい方に合わせます。
            int nFile = Math.Min(this.m_hggFile.m_header.m_fileCount, this.m_cna.CnaValueArray[cam_no].HdrUserGammaFileCount.m_value);

            // nFile is the smaller count, e.g. 5 listed and a capacity of 3 sends 3 files and ends
            // in CS_OK_RESET. The bar runs 0 to 100 and gets the cancel handler that sets
            // IsInterrupt.
            this.m_msu.ShowProgressStatusBar((string)Application.Current.FindResource("HdrUsrGmaFileNowSaveToCameraHggMessage"), this.HdrUserGammaFileTransfer_btnSbCancel_Click, 0, 100, 0);
        // A Yes on the retry dialog jumps here, which clears the interrupt flag and restarts from
        // the first file, so files already sent are sent again.
        retry:
            this.IsInterrupt = false;
            for (int i = 0; i < nFile; i++)
            {
                if (this.IsInterrupt)
                {
                    this.m_msu.HideProgressStatusBar();
                    return CommandStatus.CS_CANCEL;
                }

                if (this.m_hgm[i] != null)
                {
                    this.m_msu.ShowStatusMessage(string.Format("{0} [ {1} / {2} ]", (string)Application.Current.FindResource("HdrUsrGmaFileNowSaveToCameraHggMessage"), (i + 1), nFile));

                    // The binding from the previous file is removed before the bar is bound to
                    // this file's FtRate.
                    if (BindingOperations.IsDataBound(this.m_msu.prgProgressIndicator, ProgressBar.ValueProperty))
                    {
                        BindingOperations.ClearBinding(this.m_msu.prgProgressIndicator, ProgressBar.ValueProperty);
                    }
                    var binding = new Binding("FtRate");
                    binding.Source = this.m_hgm[i].m_hgmFile;
                    binding.Mode = BindingMode.OneWay;
                    binding.Converter = new TransferRateProgressConverter();
                    // The converter gets the file index and total along with FtRate, e.g. {1, 3}
                    // for the second of three files.
                    binding.ConverterParameter = new int[] { i, nFile };
                    BindingOperations.SetBinding(this.m_msu.prgProgressIndicator, ProgressBar.ValueProperty, binding);

                    // On failure the dialog shows the file number from this file's header; Yes
                    // goes back to retry, No hides the bar and returns CS_NG.
                    if (!this.m_hgm[i].LoadHgm(cam_no))
                    {
                        string caption = (string)Application.Current.FindResource("InquireCaption");
                        MessageBoxResult message_result = MessageBoxBlackWindow.Show(string.Format((string)Application.Current.FindResource("HdrUsrGmaFileSaveToCameraHgmRetryInquireMessage"), this.m_hgm[i].m_hgmFile.m_header.m_fileNo), caption, MessageBoxButton.YesNo);

                        if (message_result == MessageBoxResult.Yes)
                        {
                            goto retry;
                        }
                        else if (message_result == MessageBoxResult.No)
                        {
                            this.m_msu.HideProgressStatusBar();
                            return CommandStatus.CS_NG;
                        }
                    }
                }
            }
            this.m_msu.HideProgressStatusBar();

            // The same comparison made before the transfer gives CS_OK_RESET when only part of the
            // group was sent.
            if (this.m_hggFile.m_header.m_fileCount > this.m_cna.CnaValueArray[cam_no].HdrUserGammaFileCount.m_value)
            {
                return CommandStatus.CS_OK_RESET;
            }
            else
            {
                return CommandStatus.CS_OK;
            }
        }


        #region - 一時的な外部ファイル定義 -
        /// <summary>
        /// 転送の中断通知を保持します。
        /// </summary>
        private bool IsInterrupt { get; set; }

        /// <summary>
        /// HDRユーザーガンマグループのファイルパスを保持します。
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        /// HDRユーザーガンマファイルの転送時の処理中止処理
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント情報</param>
        private void HdrUserGammaFileTransfer_btnSbCancel_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Runs from the progress bar's cancel button; the transfer loop sees the flag only at
            // its next file, after the current transfer returns.
            this.IsInterrupt = true;
        }
        #endregion
    }

    /// <summary>
    /// マスター調整ツールで必要とする外部ファイルのHDRユーザーガンマファイルを表します。
    /// </summary>
    public class MsuHdrUserGamma
    {
        /// <summary>
        /// 送信するデータのサイズ
        /// </summary>
        private const int DataSize = 2120;

        /// <summary>
        /// HDRユーザーガンマファイル
        /// </summary>
        public OtherFile m_hgmFile = null;

        /// <summary>
        /// HDRユーザーガンマグループ
        /// </summary>
        private MsuHdrUserGammaGroup m_hgg = null;

        /// <summary>
        /// 接続するカメラを特定するネットワークパス
        /// </summary>
        private Cnalib m_cna = null;

        /// <summary>
        /// HDRユーザーガンマファイルのファイルパスを保持します。
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        /// 初期化を行います。
        /// </summary>
        /// <param name="cna">接続するカメラを特定するネットワークパス</param>
        /// <param name="hgg">接続したHDRユーザーガンマグループ</param>
        public MsuHdrUserGamma(Cnalib cna, MsuHdrUserGammaGroup hgg)
        {
            this.m_cna = cna;
            this.m_hgg = hgg;
        }

        /// <summary>
        /// HDRユーザーガンマファイルを指定してHDRユーザーガンマを読み出します。
        /// </summary>
        /// <param name="hgm_path">HDRユーザーガンマファイルの絶対パス</param>
        /// <returns>真偽値</returns>
        public bool ReadHgm(string hgm_path)
        {
            if (string.IsNullOrEmpty(hgm_path)) return false;
            this.FilePath = hgm_path;

            bool result;
            try
            {
                this.m_hgmFile = new OtherFile();
                using (System.IO.BinaryReader br = new System.IO.BinaryReader(System.IO.File.OpenRead(this.FilePath), System.Text.Encoding.ASCII))
                {
                    // The header check must pass first. After that, both the header's data length
                    // and the command payload must be exactly DataSize (2120) bytes, so a header
                    // of 2120 with a 2000-byte command is rejected.
                    result = this.m_hgmFile.ReadFromFileWithHeaderCheck(br);
                    if (result)
                    {
                        if (this.m_hgmFile.m_header.m_dataLen != DataSize || this.m_hgmFile.m_data.m_command.Length != DataSize)
                        {
                            result = false;
                        }
                    }
                    br.Close();
                }
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// 指定したカメラにHDRユーザーガンマを読み込ませます。
        /// </summary>
        /// <param name="cam_no">カメラ番号</param>
        /// <returns>真偽値</returns>
        public bool LoadHgm(int cam_no)
        {
            if (this.m_hgmFile == null) return false;

            try
            {
                // A false result from SaveToCamera is turned into an exception so that it shares
                // the catch path; either way the method returns false.
                if (!this.m_hgmFile.SaveToCamera(this.m_cna, cam_no)) throw new Exception();
            }
            catch
            {
                return false;
            }

            return true;
        }
    }


}

namespace Telririx.Common.CameraFile
{
    /// <summary>
    /// HDRユーザーガンマグループファイル(hgg)：コメント、ヘッダ、hgmファイル番号の並び
    /// </summary>
    public class HdrUserGammaGroupFile
    {
        /// <summary>
        /// Fixed field sizes of the group file layout.
        /// </summary>
        public enum BuffSize
        {
            CommentLen = 64,
        }

        public string m_comment;
        public CameraFileHeader m_header;
        public HdrUserGammaGroupData[] m_data;

        public virtual bool ReadFromFile(System.IO.BinaryReader br)
        {
            // The first 64 ASCII characters are the comment, read before the header.
            m_comment = new string(br.ReadChars((int)BuffSize.CommentLen));
            m_header = new CameraFileHeader();
            // If the header fails to read, parsing stops and m_data is left unset.
            if (!m_header.ReadFromFile(br))
            {
                return false;
            }
            // Each entry takes two bytes, so a data length of 8 gives 4 entries; an odd length
            // leaves the last byte unread.
            int size = (int)m_header.m_dataLen / sizeof(ushort);
            m_data = new HdrUserGammaGroupData[size];
            for (int i = 0; i < size; i++)
            {
                m_data[i] = new HdrUserGammaGroupData();
                // Entries are stored big-endian, and NetworkToHostOrder turns them into host
                // order, e.g. bytes 00 0C give 12.
                m_data[i].m_hdrUserGammaFileNo = (ushort)System.Net.IPAddress.NetworkToHostOrder((short)br.ReadUInt16());
            }
            return true;
        }
    }

    /// <summary>
    /// HDRユーザーガンマグループデータ：hgmファイル番号(0は無し)
    /// </summary>
    public class HdrUserGammaGroupData
    {
        /// <summary>
        /// 0 means this slot has no gamma file.
        /// </summary>
        public ushort m_hdrUserGammaFileNo;
    }
}
