/*
 * Moves a preset matrix group between disk and a camera in both directions. ReadPmg parses a group
 * file and has an MsuPresetMatrix read each numbered PMF in the same folder; LoadPmg then sends
 * those to a camera, capping the count at the camera's capacity. LoadFromCameraPmg works the other
 * way: it pulls every matrix the camera reports and builds a new group header. WritePmg saves the
 * group and its members after deleting the files listed by any group already at the target path.
 * Each transfer loop binds the window's progress bar to the current file's FtRate and polls an
 * interrupt flag set by the bar's cancel button; a failed file offers a retry that restarts the
 * loop from the first file.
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
    /// マスター調整ツールで必要とする外部ファイルのプリセットマトリックスグループファイルを表します。
    /// </summary>
    public class MsuPresetMatrixGroup
    {
        /// <summary>
        /// プリセットマトリックスグループファイル
        /// </summary>
        public PresetMatrixGroupFile m_pmgFile = null;

        /// <summary>
        /// プリセットマトリックス
        /// </summary>
        public MsuPresetMatrix[] m_pmf = null;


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
        public MsuPresetMatrixGroup(Cnalib cna, MsuWindow msu)
        {
            this.m_cna = cna;
            this.m_msu = msu;
        }

        /// <summary>
        /// プリセットマトリックスグループファイルファイルを指定してプリセットマトリックスグループを読み出します。
        /// </summary>
        /// <param name="pmg_path">プリセットマトリックスグループファイルファイルの絶対パス</param>
        /// <returns>真偽値</returns>
        public bool ReadPmg(string pmg_path)
        {
            if (string.IsNullOrEmpty(pmg_path)) return false;
            // FilePath is used for the error text, for the member paths, and as WritePmg's default
            // target.
            this.FilePath = pmg_path;
            try
            {
                this.m_pmgFile = new PresetMatrixGroupFile();
                using (System.IO.BinaryReader br = new System.IO.BinaryReader(System.IO.File.OpenRead(this.FilePath), System.Text.Encoding.ASCII))
                {
                    // The return value of ReadFromFile is not used; only an exception leads to the
                    // error dialog below.
                    this.m_pmgFile.ReadFromFile(br);
                }
            }
            catch
            {
                string caption = (string)Application.Current.FindResource("ErrorCaption");
                MessageBoxBlackWindow.Show(string.Format((string)Application.Current.FindResource("PresetMatrixFileReadPmgErrorMessage"), this.FilePath), caption, MessageBoxButton.OK);
                return false;
            }

            string dir = System.IO.Path.GetDirectoryName(this.FilePath);
            // There is one slot per listed number, and a number of 0 leaves its slot null; LoadPmg
            // and WritePmg skip null slots.
            this.m_pmf = new MsuPresetMatrix[this.m_pmgFile.m_data.Count()];

            for (int i = 0; i < this.m_pmgFile.m_data.Count(); i++)
            {
                EventDispatcher.DoEvents();

                if (this.m_pmgFile.m_data[i].m_PresetMatrixFileNo != 0)
                {
                    // The number is padded to eight digits next to the group file, e.g. number 7
                    // gives folder\00000007.PMF.
                    string pmf_path = dir + string.Format(@"\{0:D8}.PMF", this.m_pmgFile.m_data[i].m_PresetMatrixFileNo);
                    this.m_pmf[i] = new MsuPresetMatrix(this.m_cna, this);

                    // The first member that fails to read stops the whole read with its own
                    // message.
                    if (!this.m_pmf[i].ReadPmf(pmf_path))
                    {
                        string caption = (string)Application.Current.FindResource("ErrorCaption");
                        MessageBoxBlackWindow.Show(string.Format((string)Application.Current.FindResource("PresetMatrixFileReadPmfErrorMessage"), pmf_path), caption, MessageBoxButton.OK);
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// 指定したカメラにプリセットマトリックスグループを読み込ませます。
        /// </summary>
        /// <param name="cam_no">カメラ番号</param>
        /// <returns>情報</returns>
        public CommandStatus LoadPmg(int cam_no)
        {
            // Any failed precondition returns CS_NG without a dialog: camera index, connection,
            // loaded group data, or a model code or capacity the camera has not reported as valid.
            if (0 > cam_no || cam_no > this.m_cna.CameraCount) return CommandStatus.CS_NG;
            if (!this.m_cna.CnaValueArray[cam_no].Connect) return CommandStatus.CS_NG;
            if (this.m_pmgFile == null || this.m_pmf == null) return CommandStatus.CS_NG;
            if (!this.m_cna.CnaValueArray[cam_no].ExtModelCode.m_valid) return CommandStatus.CS_NG;
            if (!this.m_cna.CnaValueArray[cam_no].PresetMatrixfileCount.m_valid) return CommandStatus.CS_NG;

            // If more files are listed than the camera can hold, the user must press OK to send
            // only the first ones; any other answer returns CS_CANCEL.
            if (this.m_pmgFile.m_header.m_fileCount > this.m_cna.CnaValueArray[cam_no].PresetMatrixfileCount.m_value)
            {
                string caption = (string)Application.Current.FindResource("InquireCaption");
                if (MessageBoxBlackWindow.Show((string)Application.Current.FindResource("PresetMatrixFileCountMismatchInquireMessage"), caption, MessageBoxButton.OKCancel) != MessageBoxResult.OK)
                {
                    return CommandStatus.CS_CANCEL;
                }
            }

            //外部ファイルのファイル数とカメラの外部ファイルが対応できる数の小さい方に合わせます。
            int nFile = Math.Min(this.m_pmgFile.m_header.m_fileCount, (int)this.m_cna.CnaValueArray[cam_no].PresetMatrixfileCount.m_value);

            // nFile is the smaller count, e.g. 6 listed and a capacity of 4 sends 4 files and ends
            // in CS_OK_RESET. The bar runs 0 to 100 with the cancel handler attached.
            this.m_msu.ShowProgressStatusBar((string)Application.Current.FindResource("PresetMatrixFileNowSaveToCameraPmgMessage"), this.PresetMatrixFileTransfer_btnSbCancel_Click, 0, 100, 0);
        // A Yes on a retry dialog jumps here and restarts from file 0, so files already done are
        // sent again.
        retry:
            this.IsInterrupt = false;
            for (int i = 0; i < nFile; i++)
            {
                // Polled once per file, so a cancel takes effect only after the current transfer
                // returns.
                if (this.IsInterrupt)
                {
                    this.m_msu.HideProgressStatusBar();
                    return CommandStatus.CS_CANCEL;
                }

                if (this.m_pmf[i] != null)
                {
                    this.m_msu.ShowStatusMessage(string.Format("{0} [ {1} / {2} ]", (string)Application.Current.FindResource("PresetMatrixFileNowSaveToCameraPmgMessage"), (i + 1), nFile));

                    // The previous file's binding is removed before the bar is bound to this
                    // file's FtRate.
                    if (BindingOperations.IsDataBound(this.m_msu.prgProgressIndicator, ProgressBar.ValueProperty))
                    {
                        BindingOperations.ClearBinding(this.m_msu.prgProgressIndicator, ProgressBar.ValueProperty);
                    }
                    var binding = new Binding("FtRate");
                    binding.Source = this.m_pmf[i].m_pmfFile;
                    binding.Mode = BindingMode.OneWay;
                    binding.Converter = new TransferRateProgressConverter();
                    // The converter gets the file index and total, e.g. {3, 4} for the last of
                    // four files.
                    binding.ConverterParameter = new int[] { i, nFile };
                    BindingOperations.SetBinding(this.m_msu.prgProgressIndicator, ProgressBar.ValueProperty, binding);

                    // On failure the dialog shows the file number from this file's header; Yes
                    // goes back to retry, No hides the bar and returns CS_NG.
                    if (!this.m_pmf[i].Loadpmf(cam_no))
                    {
                        string caption = (string)Application.Current.FindResource("InquireCaption");
                        MessageBoxResult message_result = MessageBoxBlackWindow.Show(string.Format((string)Application.Current.FindResource("PresetMatrixFileSaveToCameraPmfRetryInquireMessage"), this.m_pmf[i].m_pmfFile.m_header.m_fileNo), caption, MessageBoxButton.YesNo);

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
            if (this.m_pmgFile.m_header.m_fileCount > this.m_cna.CnaValueArray[cam_no].PresetMatrixfileCount.m_value)
            {
                return CommandStatus.CS_OK_RESET;
            }
            else
            {
                return CommandStatus.CS_OK;
            }
        }


        #region - Load, Read, Write, Delete 共通化メソッド -
        /// <summary>
        /// 転送の中断通知を保持します。
        /// </summary>
        private bool IsInterrupt { get; set; }

        /// <summary>
        /// プリセットマトリックスグループのファイルパスを保持します。
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        /// プリセットマトリックスファイルの転送時の処理中止処理
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント情報</param>
        private void PresetMatrixFileTransfer_btnSbCancel_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.IsInterrupt = true;
        }
        #endregion

        /// <summary>
        /// With an empty path this overwrites FilePath and keeps the member numbers; with a path,
        /// that path becomes FilePath and the members get new numbers. It returns false when
        /// nothing is loaded or no path is known.
        /// </summary>
        public bool WritePmg(string pmg_path)
        {
            if (this.m_pmgFile == null || this.m_pmf == null) return false;

            bool isNewSave = false;
            if (string.IsNullOrEmpty(pmg_path))
            {
                if (string.IsNullOrEmpty(this.FilePath))
                {
                    return false;
                }
            }
            else
            {
                isNewSave = true;
                this.FilePath = pmg_path;
            }

            string dir = System.IO.Path.GetDirectoryName(this.FilePath);
            if (isNewSave)
            {
                // GetNewCamFileNo is asked for one number per header file count in the target
                // folder, using the same eight-digit PMF pattern; a null result is shown as the
                // folder-full error.
                int[] arr = CameraFileHeader.GetNewCamFileNo(dir, @"\{0:D8}.PMF", (int)this.m_pmgFile.m_header.m_fileCount);
                if (arr == null)
                {
                    string caption = (string)Application.Current.FindResource("ErrorCaption");
                    MessageBoxBlackWindow.Show((string)Application.Current.FindResource("PresetMatrixFileFullErrorMessage"), caption, MessageBoxButton.OK);
                    return false;
                }

                // m_data is still null after LoadFromCameraPmg, so it is created here with one
                // slot per header file count.
                if (this.m_pmgFile.m_data == null)
                {
                    this.m_pmgFile.m_data = new PresetMatrixGroupData[this.m_pmgFile.m_header.m_fileCount];
                }

                for (int i = 0; i < this.m_pmgFile.m_header.m_fileCount; i++)
                {
                    if (this.m_pmgFile.m_data[i] == null)
                    {
                        this.m_pmgFile.m_data[i] = new PresetMatrixGroupData();
                    }

                    // Each slot takes the number at the same index, e.g. arr {3, 4} names the
                    // slots 00000003.PMF and 00000004.PMF.
                    this.m_pmgFile.m_data[i].m_PresetMatrixFileNo = (ushort)arr[i];
                }
            }

            // Any group already at the target path is removed, along with the PMF files it lists,
            // before writing. Its result is not checked, so a path with no file yet simply deletes
            // nothing.
            DeletePmg(this.FilePath);
            try
            {
                // The group file is written first and the members afterwards.
                using (System.IO.BinaryWriter bw = new System.IO.BinaryWriter(System.IO.File.Create(this.FilePath), System.Text.Encoding.ASCII))
                {
                    this.m_pmgFile.WriteToFile(bw);
                }
            }
            catch
            {
                string caption = (string)Application.Current.FindResource("ErrorCaption");
                MessageBoxBlackWindow.Show(string.Format((string)Application.Current.FindResource("PresetMatrixGroupFileWriteErrorMessage"), this.FilePath), caption, MessageBoxButton.OK);
                return false;
            }

            // Members are written in slot order under the numbers now held in m_data, and null
            // slots get no file.
            for (int i = 0; i < this.m_pmgFile.m_data.Count(); i++)
            {
                EventDispatcher.DoEvents();

                string pmf_path = dir + string.Format(@"\{0:D8}.PMF", this.m_pmgFile.m_data[i].m_PresetMatrixFileNo);
                if (this.m_pmf[i] != null)
                {
                    // A member that fails stops the loop with its own message; by then the group
                    // file and the earlier members are already on disk.
                    if (!this.m_pmf[i].WritePmf(pmf_path))
                    {
                        string caption = (string)Application.Current.FindResource("ErrorCaption");
                        MessageBoxBlackWindow.Show(string.Format((string)Application.Current.FindResource("PresetMatrixFileWriteErrorMessage"), pmf_path), caption, MessageBoxButton.OK);
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Reads the group file at pmg_path to learn its member numbers, deletes each listed PMF in
        /// the same folder, and then deletes the group file itself. Any exception, such as a
        /// missing or unreadable group file, returns false.
        /// </summary>
        protected bool DeletePmg(string pmg_path)
        {
            if (string.IsNullOrEmpty(pmg_path)) return false;

            try
            {
                PresetMatrixGroupFile pmgFile = new PresetMatrixGroupFile();
                using (System.IO.BinaryReader br = new System.IO.BinaryReader(System.IO.File.OpenRead(pmg_path), System.Text.Encoding.ASCII))
                {
                    pmgFile.ReadFromFile(br);
                }

                string dir = System.IO.Path.GetDirectoryName(pmg_path);
                for (int i = 0; i < pmgFile.m_data.Count(); i++)
                {
                    // File.Delete does nothing when a listed PMF is already gone, so missing
                    // members do not stop the loop.
                    System.IO.File.Delete(dir + string.Format(@"\{0:D8}.PMF", pmgFile.m_data[i].m_PresetMatrixFileNo));
                }
                System.IO.File.Delete(pmg_path);
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 指定したカメラから、プリセットマトリックスグループを読み込み展開します。
        /// </summary>
        /// <param name="cam_no">カメラ番号</param>
        /// <returns>情報</returns>
        public CommandStatus LoadFromCameraPmg(int cam_no)
        {
            if (0 > cam_no || cam_no > this.m_cna.CameraCount) return CommandStatus.CS_NG;
            if (!this.m_cna.CnaValueArray[cam_no].Connect) return CommandStatus.CS_NG;
            if (!this.m_cna.CnaValueArray[cam_no].PresetMatrixfileCount.m_valid) return CommandStatus.CS_NG;

            this.m_msu.ShowProgressStatusBar((string)Application.Current.FindResource("PresetMatrixFileNowLoadingFileFromCamera"), this.PresetMatrixFileTransfer_btnSbCancel_Click, 0, 100, 0);
            // The camera's reported capacity becomes the file count, and m_pmf is replaced,
            // dropping any members read from disk.
            int nFile = (int)this.m_cna.CnaValueArray[cam_no].PresetMatrixfileCount.m_value;
            this.m_pmf = new MsuPresetMatrix[nFile];

        // A Yes on a retry dialog jumps here, which resets extModelCode and rebuilds every slot
        // starting from file 0.
        retry:
            this.IsInterrupt = false;
            ushort extModelCode = 0;
            for (int i = 0; i < nFile; i++)
            {
                if (this.IsInterrupt)
                {
                    this.m_msu.HideProgressStatusBar();
                    return CommandStatus.CS_CANCEL;
                }

                this.m_pmf[i] = new MsuPresetMatrix(this.m_cna, this);

                // The file object is created here so the progress bar can bind to it before the
                // transfer fills it in.
                PresetMatrixFile pmf = new PresetMatrixFile();
                this.m_msu.ShowStatusMessage(string.Format("{0} [ {1} / {2} ]", (string)Application.Current.FindResource("PresetMatrixFileNowLoadingFileFromCamera"), (i + 1), nFile));

                if (BindingOperations.IsDataBound(this.m_msu.prgProgressIndicator, ProgressBar.ValueProperty))
                {
                    BindingOperations.ClearBinding(this.m_msu.prgProgressIndicator, ProgressBar.ValueProperty);
                }
                var binding = new Binding("FtRate");
                binding.Source = pmf;
                binding.Mode = BindingMode.OneWay;
                binding.Converter = new TransferRateProgressConverter();
                binding.ConverterParameter = new int[] { i, nFile };
                BindingOperations.SetBinding(this.m_msu.prgProgressIndicator, ProgressBar.ValueProperty, binding);

                // Camera file numbers start at 1, so slot 0 asks for file 1.
                if (!this.m_pmf[i].LoadFromCameraPmf(cam_no, i + 1, pmf))
                {
                    string caption = (string)Application.Current.FindResource("InquireCaption");
                    MessageBoxResult message_result = MessageBoxBlackWindow.Show(string.Format((string)Application.Current.FindResource("LoadFromCameraPmfRetryInquireMessage"), (i + 1)), caption, MessageBoxButton.YesNo);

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
                // Each successful load overwrites this value, so the group header takes the model
                // code of the last file.
                extModelCode = this.m_pmf[i].m_pmfFile.m_header.m_extModelCode;
            }
            this.m_msu.HideProgressStatusBar();

            this.m_pmgFile = new PresetMatrixGroupFile();
            this.m_pmgFile.m_header = new CameraFileHeader();
            // cam_no is passed to InitHeader as a byte.
            this.m_pmgFile.InitHeader((byte)cam_no);

            this.m_pmgFile.m_header.m_extModelCode = extModelCode;
            // For example, 4 files give fileCount 4 and dataLen 8, at two bytes per member number.
            // m_data stays null until WritePmg is called with a path.
            this.m_pmgFile.m_header.m_fileCount = (byte)this.m_pmf.Count();
            this.m_pmgFile.m_header.m_dataLen = (uint)(this.m_pmgFile.m_header.m_fileCount * sizeof(ushort));

            return CommandStatus.CS_OK;
        }
    }

    /// <summary>
    /// マスター調整ツールで必要とする外部ファイルのプリセットマトリックスファイルを表します。
    /// </summary>
    public class MsuPresetMatrix
    {
        /// <summary>
        /// プリセットマトリックスファイル
        /// </summary>
        public PresetMatrixFile m_pmfFile = null;

        /// <summary>
        /// プリセットマトリックスグループ
        /// </summary>
        private MsuPresetMatrixGroup m_pmg = null;

        /// <summary>
        /// 接続するカメラを特定するネットワークパス
        /// </summary>
        private Cnalib m_cna = null;

        /// <summary>
        /// プリセットマトリックスFILEのファイルパスを保持します。
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        /// 初期化を行います。
        /// </summary>
        /// <param name="cna">接続するカメラを特定するネットワークパス</param>
        /// <param name="pmg">接続したプリセットマトリックスグループ</param>
        public MsuPresetMatrix(Cnalib cna, MsuPresetMatrixGroup pmg)
        {
            this.m_cna = cna;
            this.m_pmg = pmg;
        }

        /// <summary>
        /// プリセットマトリックスファイルを指定してプリセットマトリックスを読み出します。
        /// </summary>
        /// <param name="pmf_path">プリセットマトリックスファイルファイルの絶対パス</param>
        /// <returns>真偽値</returns>
        public bool ReadPmf(string pmf_path)
        {
            if (string.IsNullOrEmpty(pmf_path)) return false;
            this.FilePath = pmf_path;
            try
            {
                this.m_pmfFile = new PresetMatrixFile();
                using (System.IO.BinaryReader br = new System.IO.BinaryReader(System.IO.File.OpenRead(this.FilePath), System.Text.Encoding.ASCII))
                {
                    // The return value of ReadFromFile is not used; only an exception makes this
                    // return false.
                    this.m_pmfFile.ReadFromFile(br);
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 指定したカメラにプリセットマトリックスを読み込ませます。
        /// </summary>
        /// <param name="cam_no">カメラ番号</param>
        /// <returns>真偽値</returns>
        public bool Loadpmf(int cam_no)
        {
            if (this.m_pmfFile == null) return false;

            try
            {
                // A false result from SaveToCamera is turned into an exception so that it shares
                // the catch path; either way the method returns false.
                if (!this.m_pmfFile.SaveToCamera(this.m_cna, cam_no)) throw new Exception();
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes m_pmfFile to pmf_path, replacing any file there, and records that path as
        /// FilePath. It returns false when nothing is loaded, when the path is empty, or on any
        /// write exception.
        /// </summary>
        public bool WritePmf(string pmf_path)
        {
            if (this.m_pmfFile == null) return false;
            if (string.IsNullOrEmpty(pmf_path)) return false;
            this.FilePath = pmf_path;
            try
            {
                using (System.IO.BinaryWriter bw = new System.IO.BinaryWriter(System.IO.File.Create(this.FilePath), System.Text.Encoding.ASCII))
                {
                    this.m_pmfFile.WriteToFile(bw);
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 指定したカメラから、プリセットマトリックスを読み込み展開します。
        /// </summary>
        /// <param name="cam_no">カメラ番号</param>
        /// <param name="pmf_no">プリセットマトリックスファイル番号</param>
        /// <param name="pmf">読み込み先のプリセットマトリックスファイル</param>
        /// <returns>真偽値</returns>
        public bool LoadFromCameraPmf(int cam_no, int pmf_no, PresetMatrixFile pmf)
        {
            try
            {
                // Filling the caller's object keeps the progress binding that LoadFromCameraPmg
                // set on it working during the load; a null argument gets a new object.
                if (pmf != null)
                {
                    this.m_pmfFile = pmf;
                }
                else
                {
                    this.m_pmfFile = new PresetMatrixFile();
                }

                // A false result from LoadFromCamera is turned into an exception, and either way
                // the method returns false; m_pmfFile still refers to the object that was being
                // filled.
                if (!this.m_pmfFile.LoadFromCamera(this.m_cna, cam_no, pmf_no)) throw new Exception();
            }
            catch
            {
                return false;
            }

            return true;
        }
    }
}
