/*
 * Loads a user gamma group file and the gamma files it lists from the same directory, then writes
 * those gamma files to a camera one by one. ReadGg2 must succeed first, since LoadGg2 needs both
 * the group file and the m_gm2 array it fills. Writing shows a progress bar bound to each file's
 * transfer rate, lets the user cancel through the status bar button, and offers a retry of the
 * whole pass when a file fails. The group file itself is parsed by UserGammaGroupFile as a
 * comment, a header and big-endian file numbers.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Telririx.CommonControls;

using Cna = Telririx.Common.CnaClassLibrary;
using CsmCnv = Telririx.Common.MsuConverter;
using CsmCfg = Telririx.Common.CameraFile;
using CsmDsp = Telririx.Common.MsuDispatcher;

namespace Telririx.Msupc1
{
    /// <summary>
    /// ユーザーガンマグループデータ
    /// </summary>
    public class MsuUserGammaGroup
    {
        /// <summary>ユーザーガンマグループファイル</summary>
        public CsmCfg.UserGammaGroupFile m_gg2File;
        /// <summary>ユーザーガンマファイル</summary>
        public MsuUserGamma[] m_gm2;

        /// <summary>カメラコネクション</summary>
        Cna.Cnalib m_cna;
        /// <summary>調整機コンソール</summary>
        MsuWindow m_msu;

        /// <summary>gg2のパスを示す値</summary>
        public string FilePath { get; set; }

        /// <summary>転送中断を示す値</summary>
        private bool IsInterrupt { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="cna"></param>
        /// <param name="msu"></param>
        public MsuUserGammaGroup(Cna.Cnalib cna,
                                 MsuWindow msu)
        {
            m_cna = cna;
            m_msu = msu;
        }

        /// <summary>
        /// ファイルから読み込む
        /// </summary>
        public bool ReadGg2(string gg2_path)
        {
            if (String.IsNullOrEmpty(gg2_path))
            {
                return false;
            }
            this.FilePath = gg2_path;

            try
            {
                // ファイルから読み込み
                m_gg2File = new CsmCfg.UserGammaGroupFile();
                using (BinaryReader reader = new BinaryReader(File.OpenRead(this.FilePath), System.Text.Encoding.ASCII))
                {
                    m_gg2File.ReadFromFile(reader);
                }
            }
            catch (Exception)
            {
                string caption = (string)System.Windows.Application.Current.FindResource("ErrorCaption");
                MessageBoxBlackWindow.Show(String.Format((string)System.Windows.Application.Current.FindResource("UsrGmaFileReadGg2ErrorMessage"), this.FilePath), caption, MessageBoxButton.OK);
                // The error dialog is shown here, so callers only see false.
                return false;
            }

            // ファイルディレクトリを取得
            string dir = Path.GetDirectoryName(this.FilePath);

            // gm2一覧分読み込む
            m_gm2 = new MsuUserGamma[m_gg2File.m_data.Count()];
            // m_gm2 has one slot per group entry; entries numbered 0 leave their slot null, and
            // LoadGg2 skips null slots.
            for (int i = 0; i < m_gg2File.m_data.Count(); i++)
            {
                CsmDsp.EventDispatcher.DoEvents();

                // ファイルNo無いなら読まない
                if (m_gg2File.m_data[i].m_userGammaFileNo == 0)
                {
                    continue;
                }

                // gm2ファイルのパスを合成
                string path = dir + string.Format("\\{0:D8}.GM2", m_gg2File.m_data[i].m_userGammaFileNo);

                // Each file name is the entry's number as eight zero-padded digits plus .GM2 in
                // the group file's directory, so number 12 becomes 00000012.GM2.
                m_gm2[i] = new MsuUserGamma(m_cna, this);
                if (!m_gm2[i].ReadGm2(path))
                {
                    string caption = (string)System.Windows.Application.Current.FindResource("ErrorCaption");
                    MessageBoxBlackWindow.Show(String.Format((string)System.Windows.Application.Current.FindResource("UsrGmaFileReadGm2ErrorMessage"), path), caption, MessageBoxButton.OK);
                    // The first unreadable gm2 file ends the load after its dialog, leaving the
                    // later slots empty.
                    return false;
                }

            }

            return true;
        }

        /// <summary>
        /// カメラへ書き込む
        /// </summary>
        public CommandStatus LoadGg2(int cam_no)
        {
            // ターゲットチェック
            if (cam_no < 0 || cam_no > m_cna.CameraCount)
            {
                return CommandStatus.CS_NG;
            }

            // コネクションチェック
            if (!m_cna.CnaValueArray[cam_no].Connect)
            {
                return CommandStatus.CS_NG;
            }

            // ユーザーガンマファイルが用意されていない
            if (m_gg2File == null || m_gm2 == null)
            {
                return CommandStatus.CS_NG;
            }

            // extModelCode読めない
            if (!m_cna.CnaValueArray[cam_no].ExtModelCode.m_valid)
            {
                return CommandStatus.CS_NG;
            }

            // ユーザーガンマファイル数読めない
            if (!m_cna.CnaValueArray[cam_no].UserGammaFileCount.m_valid)
            {
                return CommandStatus.CS_NG;
            }

            // 本数確認
            if (m_gg2File.m_header.m_fileCount > m_cna.CnaValueArray[cam_no].UserGammaFileCount.m_value)
            {
                // When the group lists more files than the camera reports it can hold, the user
                // may continue with a truncated transfer or cancel; with 10 listed files and room
                // for 8, only the first 8 are sent.
                string caption = (string)System.Windows.Application.Current.FindResource("InquireCaption");
                if (MessageBoxBlackWindow.Show((string)System.Windows.Application.Current.FindResource("UsrGmaFileCountMismatchInquireMessage"), caption, MessageBoxButton.OKCancel) != MessageBoxResult.OK)
                {
                    return CommandStatus.CS_CANCEL;
                }
            }

            // GMファイルを書き込み
            int fileCnt = Math.Min(m_gg2File.m_header.m_fileCount, m_cna.CnaValueArray[cam_no].UserGammaFileCount.m_value);

            // プログレスバー表示
            m_msu.ShowProgressStatusBar((string)System.Windows.Application.Current.FindResource("UsrGmaFileNowSaveToCameraGg2Message"),
                                        new RoutedEventHandler(this.UserGammaFileTransfer_btnSbCancel_Click),
                                        (double)0, (double)100, (double)0);

            // fileCnt caps the transfer at the smaller count; each pass of this loop sends files
            // from index 0, so a retry answer starts again from the first file.
            while (true)
            {
                bool retry = false;

                // The cancel flag is reset at the start of every pass and checked before each
                // file, so a click takes effect before the next file is sent.
                IsInterrupt = false;
                for (int i = 0; i < fileCnt; i++)
                {
                    if (this.IsInterrupt)
                    {
                        m_msu.HideProgressStatusBar();
                        return CommandStatus.CS_CANCEL;
                    }

                    if (m_gm2[i] != null)
                    {
                        // ステータスバーに表示
                        m_msu.ShowStatusMessage(string.Format("{0} [ {1} / {2} ]",
                                                        (string)System.Windows.Application.Current.FindResource("UsrGmaFileNowSaveToCameraGg2Message"), i + 1, fileCnt));

                        // プログレスバーに表示
                        if (BindingOperations.IsDataBound(m_msu.prgProgressIndicator, RangeBase.ValueProperty))
                        {
                            // Any binding left from the previous file is removed before the
                            // progress bar is bound to the current file's FtRate.
                            BindingOperations.ClearBinding(m_msu.prgProgressIndicator, RangeBase.ValueProperty);
                        }
                        Binding cvbind = new Binding("FtRate");
                        cvbind.Source = m_gm2[i].m_gm2File;
                        cvbind.Mode = BindingMode.OneWay;
                        cvbind.Converter = new CsmCnv.TransferRateProgressConverter();
                        // The converter receives the file index and the total count, for example
                        // {2, 8} for the third of eight files.
                        cvbind.ConverterParameter = new int[] { i, fileCnt };
                        BindingOperations.SetBinding(m_msu.prgProgressIndicator, RangeBase.ValueProperty, cvbind);

                        if (!m_gm2[i].LoadGm2(cam_no))
                        {
                            string caption = (string)System.Windows.Application.Current.FindResource("InquireCaption");
                            MessageBoxResult ret = MessageBoxBlackWindow.Show(String.Format((string)System.Windows.Application.Current.FindResource("UsrGmaFileSaveToCameraGm2RetryInquireMessage"),
                                                                                m_gm2[i].m_gm2File.m_header.m_fileNo), caption, MessageBoxButton.YesNo);
                            // Yes restarts the whole pass from the first file; No hides the
                            // progress bar and returns CS_NG.
                            if (ret == MessageBoxResult.Yes)
                            {
                                retry = true;
                                break;
                            }
                            else if (ret == MessageBoxResult.No)
                            {
                                m_msu.HideProgressStatusBar();
                                return CommandStatus.CS_NG;
                            }
                        }
                    }
                }

                if (!retry)
                {
                    break;
                }
            }

            m_msu.HideProgressStatusBar();

            // CS_OK_RESET reports a transfer the user allowed to be truncated at the camera's
            // limit; otherwise CS_OK.
            if (m_gg2File.m_header.m_fileCount > m_cna.CnaValueArray[cam_no].UserGammaFileCount.m_value)
            {
                return CommandStatus.CS_OK_RESET;
            }
            else
            {
                return CommandStatus.CS_OK;
            }
        }

        /// <summary>
        /// UserGammaFileTransfer_ボタン押下時
        /// </summary>
        private void UserGammaFileTransfer_btnSbCancel_Click(object sender, RoutedEventArgs e)
        {
            // Only sets a flag; LoadGg2 acts on it at the next file boundary.
            this.IsInterrupt = true;
        }

    }

}

namespace Telririx.Common.CameraFile
{
    /// <summary>
    /// ユーザーガンマグループファイル(gg2)：コメント、ヘッダ、gm2ファイル番号の並び
    /// </summary>
    public class UserGammaGroupFile
    {
        public enum BuffSize
        {
            CommentLen = 64,
        }

        public string m_comment;
        public CameraFileHeader m_header;
        public UserGammaGroupData[] m_data;

        public virtual bool ReadFromFile(System.IO.BinaryReader br)
        {
            // With the ASCII reader that ReadGg2 creates, the 64-character comment field takes 64
            // bytes.
            m_comment = new string(br.ReadChars((int)BuffSize.CommentLen));
            m_header = new CameraFileHeader();
            // A failed header read returns false with m_data left unchanged.
            if (!m_header.ReadFromFile(br))
            {
                return false;
            }
            // dataLen is a byte count and each entry is a 16-bit number, so a dataLen of 20 gives
            // 10 entries.
            int size = (int)m_header.m_dataLen / sizeof(ushort);
            m_data = new UserGammaGroupData[size];
            for (int i = 0; i < size; i++)
            {
                m_data[i] = new UserGammaGroupData();
                // Numbers are stored big-endian; NetworkToHostOrder reverses them on little-endian
                // machines, so the bytes 00 0C read as 12.
                m_data[i].m_userGammaFileNo = (ushort)System.Net.IPAddress.NetworkToHostOrder((short)br.ReadUInt16());
            }
            return true;
        }
    }

    /// <summary>
    /// ユーザーガンマグループデータ：gm2ファイル番号(0は無し)
    /// </summary>
    public class UserGammaGroupData
    {
        public ushort m_userGammaFileNo;
    }
}
