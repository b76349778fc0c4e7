/*
 * Holds one scene group: a group file (m_scgFile) and a parallel array of scene objects (m_scn),
 * where m_scn[i] pairs with m_scgFile.m_data[i]. Data comes in through ReadScg from disk or
 * LoadFromCameraScg from a camera, and leaves through WriteScg or SaveToCameraScg. SetScgControl
 * and UnsetScgControl attach the group's counts and scenes to the window's panels. Selection state
 * is a 1-based anchor number (0 means none), shared by copy, paste and select-all; undo keeps its
 * own 1-based scene number. MoveScn reorders both arrays together and renumbers the scenes. The
 * camera transfer loops poll an interrupt flag that the progress bar's cancel button sets.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows;
using System.Windows.Data;
using System.IO;
using Telririx.CommonControls;
using Telririx.Common.CameraFile;
using Telririx.Common.MiniSceneIF;
using Telririx.Common.MsuConverter;
using Telririx.Common.MsuDispatcher;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Msupc1
{
    public class MsuSceneGroup
    {
        private Cnalib m_cna;
        private MsuWindow m_msu;
		/// <summary>
		/// Path of the group file last read or written. WriteScg with an empty argument reuses it,
		/// and ShowFileInfo shows its file name.
		/// </summary>
		public string m_scgPath = string.Empty;
        /// <summary>
        /// Camera last used for a load or save, or -1. ShowFileInfo falls back to it only when no
        /// path is stored.
        /// </summary>
        public int m_scgCam = -1;
        public SceneGroupFile m_scgFile;
        /// <summary>
        /// Scene objects in group order. Elements may be null, and the loops below skip null
        /// entries.
        /// </summary>
        public MsuScene[] m_scn;
        /// <summary>
        /// Set by the cancel button through OnSceneFileTransferCanceled. The transfer loops read it
        /// only between scenes and clear it at the start of each pass.
        /// </summary>
        private bool IsInterrupt { get; set; }

        /// <summary>
        /// 1-based scene number of the selected anchor scene, used as index AncherNo - 1 into
        /// m_scn. IsSelect treats 0 as no selection.
        /// </summary>
        public int AncherNo { get; internal set; }
        public Telririx.Common.MiniSceneIF.MiniSceneId AncherId { get; internal set; }
        /// <summary>
        /// Scene number that every mini panel compares against in CheckVariant. SetSelectAncher and
        /// ClearSelectScg set it together with AncherNo.
        /// </summary>
        public int BasisNo { get; internal set; }
        public List<SceneDataCB> UndoBuffer { get; internal set; }
        /// <summary>
        /// 1-based scene number the undo buffer belongs to, stored by SetUndoBuffer and remapped by
        /// MoveScn when scenes move.
        /// </summary>
        public int UndoNo { get; internal set; }
        public int UndoSceneSyncCamNo { get; internal set; }
        public bool UndoDirty { get; set; }

        /// <summary>
        /// Created on first use in StartCheckVariantTimer. Its Tag holds the index of the next mini
        /// panel to check.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer m_checkVariantTimer = null;
        public bool IsCheckVariantEnabled { get { return m_checkVariantTimer.IsEnabled; } }

        /// <summary>
        /// Selection starts cleared. The group file and the scene array stay null until a read or a
        /// camera load fills them.
        /// </summary>
        public MsuSceneGroup(Cnalib cna, MsuWindow msu)
        {
            m_cna = cna;
            m_msu = msu;
            AncherNo = 0;
            BasisNo = 0;
        }

        /// <summary>
        /// Only the group-level flag counts here, and a missing group file counts as clean.
        /// </summary>
        public bool IsScgDirty()
        {
            if((m_scgFile != null) && m_scgFile.IsDirty)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True if the group file or any non-null scene reports changes. The first hit returns at
        /// once.
        /// </summary>
        public bool IsDirty()
        {
            //シーングループ中の全シーンがDirtyか調べる
            if (IsScgDirty()) return true;
            if (m_scn != null)
            {
                foreach (MsuScene scn in m_scn)
                {
                    if (scn != null && scn.IsScnDirty())
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        public bool IsSelect()
        {
            return (AncherNo > 0);
        }
        /// <summary>
        /// ファイルからデータをインポートする
        /// </summary>
        /// <param name="scg_path">ファイル名</param>
        /// <returns>結果</returns>
        public bool ReadScg(string scg_path)
        {
            //引数チェック
            if (string.IsNullOrEmpty(scg_path))
            {
                return false;
            }
            //インポートするシーングループファイル名を記憶する
            m_scgPath = scg_path;
            //ファイルからインポートする
            try
            {
                // m_scgFile is replaced before reading. After a failed read it holds the new
                // object and m_scgPath holds the new path, while m_scn keeps the previous scenes.
                m_scgFile = new SceneGroupFile();
                using (BinaryReader reader = new BinaryReader(File.OpenRead(m_scgPath), System.Text.Encoding.ASCII))
                {
                    m_scgFile.ReadFromFile(reader);
                }
            }
            catch
            {
                    string caption = (string)Application.Current.FindResource("ErrorCaption");
                    MessageBoxBlackWindow.Show(
                        string.Format((string)Application.Current.FindResource("ReadScgErrorMessage"), m_scgPath),
                        caption,
                        MessageBoxButton.OK
                    );
                    return false;
            }
            // Scene files sit in the group file's folder, named by an eight-digit zero-padded
            // number. For example, scene file number 12 in folder C:\d gives C:\d\00000012.SCN.
            string folder = Path.GetDirectoryName(m_scgPath);
            m_scn = new MsuScene[m_scgFile.m_data.Count()];
            for (int i = 0; i < m_scgFile.m_data.Count(); i++)
            {
                EventDispatcher.DoEvents();
                string scnFile = folder + string.Format(@"\{0:D8}.SCN", m_scgFile.m_data[i].m_sceneFileNo);
                //引数として指定しているシーンファイル
                m_scn[i] = new MsuScene(m_cna, m_msu, this);
                // On a failed scene read the method returns false with m_scn only filled up to
                // this index. Later entries stay null.
                if (m_scn[i].ReadScn(scnFile) == false)
                {
                    string caption = (string)Application.Current.FindResource("ErrorCaption");
                    MessageBoxBlackWindow.Show(
                        string.Format((string)Application.Current.FindResource("ReadScnErrorMessage"), scnFile),
                        caption,
                        MessageBoxButton.OK
                    );
                    return false;
                }
                // The header file number is overwritten with the 1-based position, so index 0
                // becomes 1. MoveScn and the anchor and undo lookups rely on this numbering. The
                // value is cast to byte.
                if (m_scn[i] != null)
                {
                    //読込んだシーングループファイルの参照値に更新
                    m_scn[i].m_scnFile.m_header.m_fileNo = (byte)(i + 1);
                }
            }
            // Recolors the mini panels for the new data, using the current BasisNo.
            CheckVariant();
            return true;

        }
        /// <summary>
        /// ファイルにデータをエクスポートする
        /// </summary>
        /// <param name="scg_path">ファイル名</param>
        /// <returns>結果</returns>
        public bool WriteScg(string scg_path)
        {
            if (m_scgFile == null || m_scn == null) return false;
            // bNew is true only when a new path is given; then every scene gets new file numbers
            // in the target folder. With an empty argument and a stored path, the existing numbers
            // are kept and files are rewritten in place.
            bool bNew = false;
            //引数チェック
            if (string.IsNullOrEmpty(scg_path))
            {
                if (string.IsNullOrEmpty(m_scgPath))
                {
                    return false;
                }
            }
            else
            {
                bNew = true;
                m_scgPath = scg_path;
            }
            //エクスポートするシーン格納フォルダを取得する
            string folder = Path.GetDirectoryName(m_scgPath);
            //新規時は参照ファイル情報を更新する
            if (bNew)
            {
                // Asks for m_fileCount free scene file numbers matching the name pattern in the
                // target folder. A null result is reported as the folder being full.
                int[] newNo = CameraFileHeader.GetNewCamFileNo(folder, @"\{0:D8}.SCN", m_scgFile.m_header.m_fileCount);
                if (newNo == null)
                {
                    string caption = (string)Application.Current.FindResource("ErrorCaption");
                    MessageBoxBlackWindow.Show(
                        (string)Application.Current.FindResource("ScnFileFullErrorMessage"),
                        caption,
                        MessageBoxButton.OK
                    );
                    return false;
                }
                // m_data is created at m_fileCount entries if missing. The loop then fills any
                // null entry and stores newNo[l] as a ushort.
                if (m_scgFile.m_data == null)
                {
                    m_scgFile.m_data = new SceneGroupData[m_scgFile.m_header.m_fileCount];
                }
                for (int l = 0; l < m_scgFile.m_header.m_fileCount; l++)
                {
                    //シーングループファイル要素作成
                    if (m_scgFile.m_data[l] == null) { m_scgFile.m_data[l] = new SceneGroupData(); }
                    //参照番号を更新
                    m_scgFile.m_data[l].m_sceneFileNo = (ushort)newNo[l];
                }
            }
            //シーングループファイルの保存先にすでにファイルが存在していたら削除
            DeleteScg(m_scgPath);
            //ファイルにエクスポートする
            try
            {
                // BinaryWriterにファイル名をストリーム型で渡す
                using (BinaryWriter writer = new BinaryWriter(File.Create(m_scgPath), System.Text.Encoding.ASCII)) { m_scgFile.WriteToFile(writer); }
            }
            catch
            {
                    string caption = (string)Application.Current.FindResource("ErrorCaption");
                    MessageBoxBlackWindow.Show(
                        string.Format((string)Application.Current.FindResource("WriteScgErrorMessage"), m_scgPath),
                        caption,
                        MessageBoxButton.OK
                    );
                    return false;
            }
            //個別シーンファイルをエクスポートする
            for (int i = 0; i < m_scgFile.m_data.Count(); i++)
            {
                EventDispatcher.DoEvents();
                string scnFile = folder + string.Format(@"\{0:D8}.SCN", m_scgFile.m_data[i].m_sceneFileNo);
                //引数として指定しているシーンファイル
                if (m_scn[i] == null) { continue; }
                // A failing scene write stops the loop. The group file and the earlier scene files
                // are already on disk at that point.
                if (m_scn[i].WriteScn(scnFile) == false)
                {
                    string caption = (string)Application.Current.FindResource("ErrorCaption");
                    MessageBoxBlackWindow.Show(
                        string.Format((string)Application.Current.FindResource("WriteScnErrorMessage"), scnFile),
                        caption,
                        MessageBoxButton.OK
                    );
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// シーングループファイルを削除する
        /// </summary>
        /// <param name="scg_path">ファイル名</param>
        /// <returns>結果</returns>
        protected bool DeleteScg(string scg_path)
        {
            if (string.IsNullOrEmpty(scg_path))
            {
                return false;
            }
            try
            {
                SceneGroupFile scgFiles = new SceneGroupFile();
                using (BinaryReader reader = new BinaryReader(File.OpenRead(scg_path), System.Text.Encoding.ASCII))
                {
                    scgFiles.ReadFromFile(reader);
                }
                string folder = Path.GetDirectoryName(scg_path);
                for (int i = 0; i < scgFiles.m_data.Count(); i++)
                {
                    File.Delete(folder + string.Format(@"\{0:D8}.SCN", scgFiles.m_data[i].m_sceneFileNo));
                }
                File.Delete(scg_path);
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// カメラからシーングループファイルをインポートする
        /// </summary>
        /// <returns>結果</returns>
        public CommandStatus LoadFromCameraScg(int cam_no)
        {
            // Checks run in order: camera number, connection, then scene count validity. Each one
            // returns CS_NG without showing a message.
            if (cam_no < 0 || m_cna.CameraCount < cam_no)
            {
                return CommandStatus.CS_NG;
            }
            if (m_cna.CnaValueArray[cam_no].Connect == false)
            {
                return CommandStatus.CS_NG;
            }
            //読込んだカメラの情報を記憶する
            m_scgCam = cam_no;
            //シーンファイル数が取得できているか確認
            if (m_cna.CnaValueArray[cam_no].ScenefileCount.m_valid == false)
            {
                return CommandStatus.CS_NG;
            }
            // The progress bar runs from 0 to 100, and its cancel button sets IsInterrupt through
            // SceneFileTransfer_btnSbCancel_Click.
            m_msu.ShowProgressStatusBar((string)Application.Current.FindResource("NowLoadFromCameraScgMessage"), SceneFileTransfer_btnSbCancel_Click, 0, 100, 0);
            int scn_count = m_cna.CnaValueArray[cam_no].ScenefileCount.m_value;
            // m_scn is replaced before any transfer. A cancel or a "No" leaves this new array
            // partly filled while m_scgFile keeps its earlier value.
            m_scn = new MsuScene[scn_count];
            ushort code;
            bool retry;
            // Answering "Yes" to the retry prompt breaks out of the loop and restarts from the
            // first scene, creating fresh scene objects for all of them. "No" returns CS_NG.
            do
            {
                retry = false;
                IsInterrupt = false;
                code = 0;
                for (int j = 0; j < scn_count; j++)
                {
                    if (IsInterrupt)
                    {
                        m_msu.HideProgressStatusBar();
                        return CommandStatus.CS_CANCEL;
                    }
                    m_scn[j] = new MsuScene(m_cna, m_msu, this);
                    SceneFile scn_file = new SceneFile();
                    m_msu.ShowStatusMessage(string.Format("{0} [ {1} / {2} ]", (string)Application.Current.FindResource("NowLoadFromCameraScgMessage"), (j + 1), scn_count));
                    // The progress value is rebound for each scene to the new SceneFile's FtRate
                    // property. The converter receives the scene index and the total count, for
                    // example {2, 5} for the third of five scenes.
                    if (BindingOperations.IsDataBound(m_msu.prgProgressIndicator, RangeBase.ValueProperty))
                    {
                        BindingOperations.ClearBinding(m_msu.prgProgressIndicator, RangeBase.ValueProperty);
                    }
                    Binding bind = new Binding("FtRate");
                    bind.Source = scn_file;
                    bind.Mode = BindingMode.OneWay;
                    bind.Converter = new TransferRateProgressConverter();
                    bind.ConverterParameter = new int[] { j, scn_count };
                    BindingOperations.SetBinding(m_msu.prgProgressIndicator, RangeBase.ValueProperty, bind);
                    // Scene numbers sent to the camera are 1-based, j + 1.
                    if (m_scn[j].LoadFromCameraScn(cam_no, (j + 1), scn_file) == false)
                    {
                        string caption = (string)Application.Current.FindResource("InquireCaption");
                        MessageBoxResult answer = MessageBoxBlackWindow.Show(
                            string.Format((string)Application.Current.FindResource("LoadFromCameraScnRetryInquireMessage"), j + 1),
                            caption,
                            MessageBoxButton.YesNo
                        );
                        if (MessageBoxResult.Yes == answer)
                        {
                            retry = true;
                            break;
                        }
                        else if (MessageBoxResult.No == answer)
                        {
                            m_msu.HideProgressStatusBar();
                            return CommandStatus.CS_NG;
                        }
                    }
                    // Overwritten for each scene, so after the loop it holds the last scene's
                    // model code. It stays 0 when the camera reports zero scenes.
                    code = m_scn[j].m_scnFile.m_header.m_extModelCode;
                }
            } while (retry);
            m_msu.HideProgressStatusBar();
            // The group header is built from scratch for the camera. The file count is the scene
            // count as a byte, and the data length is two per scene: 10 scenes give 20.
            m_scgFile = new SceneGroupFile();
            m_scgFile.m_header = new CameraFileHeader();
            m_scgFile.InitHeader((byte)cam_no);
            m_scgFile.m_header.m_extModelCode = code;
            m_scgFile.m_header.m_fileCount = (byte)m_scn.Count();
            m_scgFile.m_header.m_dataLen = m_scgFile.m_header.m_fileCount * 2u;
            CheckVariant();
            return CommandStatus.CS_OK;
        }
        /// <summary>
        /// Routes the progress bar's cancel button to the interrupt flag.
        /// </summary>
        private void SceneFileTransfer_btnSbCancel_Click(object sender, RoutedEventArgs e)
        {
            OnSceneFileTransferCanceled();
        }
        /// <summary>
        /// カメラへシーングループファイルをエクスポートする
        /// </summary>
        /// <returns>結果</returns>
        public CommandStatus SaveToCameraScg(int cam_no)
        {
			//現在のインポート状態をチェック
            if (cam_no < 0 || m_cna.CameraCount < cam_no)
            {
                return CommandStatus.CS_NG;
            }
            if (m_cna.CnaValueArray[cam_no].Connect == false)
            {
                return CommandStatus.CS_NG;
            }
            //書込んだカメラの情報を記憶する
            m_scgCam = cam_no;
            if (m_scgFile == null || m_scn == null)
            {
                return CommandStatus.CS_NG;
            }
            if (m_cna.CnaValueArray[cam_no].ExtModelCode.m_valid == false)
            {
                return CommandStatus.CS_NG;
            }
            if (m_cna.CnaValueArray[cam_no].ScenefileCount.m_valid == false)
            {
                return CommandStatus.CS_NG;
            }
            // A model code mismatch or a scene count mismatch asks the user for OK or Cancel.
            // Anything but OK returns CS_CANCEL and sends nothing.
            if (m_scgFile.m_header.m_extModelCode != m_cna.CnaValueArray[cam_no].ExtModelCode.m_value)
            {
                string caption = (string)Application.Current.FindResource("InquireCaption");
                if (MessageBoxBlackWindow.Show((string)Application.Current.FindResource("ModelCodeMismatchInquireMessage"), caption, MessageBoxButton.OKCancel) != MessageBoxResult.OK)
                {
                    return CommandStatus.CS_CANCEL;
                }
            }
            if (m_scgFile.m_header.m_fileCount != m_cna.CnaValueArray[cam_no].ScenefileCount.m_value)
            {
                string caption = (string)Application.Current.FindResource("InquireCaption");
                if (MessageBoxBlackWindow.Show((string)Application.Current.FindResource("SceneFileCountMismatchInquireMessage"), caption, MessageBoxButton.OKCancel) != MessageBoxResult.OK)
                {
                    return CommandStatus.CS_CANCEL;
                }
            }
            // Only scenes both sides have are sent. A 12-scene group to a 10-scene camera sends 10
            // and returns CS_OK_RESET below. An 8-scene group to that camera sends 8 and returns
            // CS_OK.
            int scnCount = Math.Min(m_scgFile.m_header.m_fileCount, m_cna.CnaValueArray[cam_no].ScenefileCount.m_value);
            m_msu.ShowProgressStatusBar((string)Application.Current.FindResource("NowSaveToCameraScgMessage"), SceneFileTransfer_btnSbCancel_Click, 0, 100, 0);
            bool retry;
            do
            {
                retry = false;
                IsInterrupt = false;
                for (int j = 0; j < scnCount; j++)
                {
                    if (IsInterrupt)
                    {
                        m_msu.HideProgressStatusBar();
                        return CommandStatus.CS_CANCEL;
                    }
                    // Null scenes are skipped without a status message or progress binding.
                    if (m_scn[j] == null) { continue; }
                    m_msu.ShowStatusMessage(string.Format("{0} [ {1} / {2} ]", (string)Application.Current.FindResource("NowSaveToCameraScgMessage"), (j + 1), scnCount));
                    if (BindingOperations.IsDataBound(m_msu.prgProgressIndicator, RangeBase.ValueProperty))
                    {
                        BindingOperations.ClearBinding(m_msu.prgProgressIndicator, RangeBase.ValueProperty);
                    }
                    Binding bind = new Binding("FtRate");
                    // Progress follows the FtRate of the scene's own file object during its
                    // upload.
                    bind.Source = m_scn[j].m_scnFile;
                    bind.Mode = BindingMode.OneWay;
                    bind.Converter = new TransferRateProgressConverter();
                    bind.ConverterParameter = new int[] { j, scnCount };
                    BindingOperations.SetBinding(m_msu.prgProgressIndicator, RangeBase.ValueProperty, bind);
                    if (m_scn[j].SaveToCameraScn(cam_no) == false)
                    {
                        string caption = (string)Application.Current.FindResource("InquireCaption");
                        MessageBoxResult answer = MessageBoxBlackWindow.Show(
                            string.Format((string)Application.Current.FindResource("SaveToCameraScnRetryInquireMessage"), m_scn[j].m_scnFile.m_header.m_fileNo),
                            caption,
                            MessageBoxButton.YesNo
                        );
                        if (MessageBoxResult.Yes == answer)
                        {
                            // "Yes" restarts the whole pass from the first scene, so scenes
                            // already sent are sent again.
                            retry = true;
                            break;
                        }
                        else if (MessageBoxResult.No == answer)
                        {
                            m_msu.HideProgressStatusBar();
                            return CommandStatus.CS_NG;
                        }
                    }
                }
            } while (retry);
            m_msu.HideProgressStatusBar();
            // CS_OK_RESET is returned only when the group had more scenes than the camera
            // accepted.
            if (m_scgFile.m_header.m_fileCount > m_cna.CnaValueArray[cam_no].ScenefileCount.m_value)
            {
                return CommandStatus.CS_OK_RESET;
            }
            return CommandStatus.CS_OK;
        }
        /// <summary>
        /// Only sets the flag. The scene transfer in progress is not cut short by it; the loop
        /// stops at the next scene boundary.
        /// </summary>
        protected void OnSceneFileTransferCanceled()
        {
            IsInterrupt = true;
        }
        /// <summary>
        /// シーングループファイルのコントロールをセットアップする
        /// </summary>
        public void SetScgControl()
        {
			// Does nothing without a group file. Otherwise it shows the file info and gives the
			// group's scene count to the main panel and to each mini panel slot indexed by a
			// MiniSceneId value, skipping empty slots. It then lets each scene attach its
			// controls.
			if (m_scgFile != null)
			{
				ShowFileInfo();
				//シーン総数を設定
				m_msu.MsuScenePanel.SceneCount = m_scgFile.m_header.m_fileCount;
				foreach (MiniSceneId id in (MiniSceneId[])Enum.GetValues(typeof(MiniSceneId)))
				{
					IMiniScenePanel miniScene = m_msu.MiniScenePanel[(int)id];
					if (null == miniScene) { continue; }
					miniScene.SceneCount = m_scgFile.m_header.m_fileCount;
				}
				foreach (MsuScene scn in m_scn)
				{
					if (scn != null)
					{
						scn.SetScnControl();
					}
				}
			}
		}
		/// <summary>
		/// Picks the display name in order: the file name of the stored path, then "Camera n" from
		/// m_scgCam, then "---". For example, camera 2 gives "Camera 2". It also stores the group's
		/// model code in m_cna.FileCode. Without a group file, all three texts are empty.
		/// </summary>
		public void ShowFileInfo()
		{
			string filename = string.Empty;
			string modelname = string.Empty;
			string comment = string.Empty;
			if (m_scgFile != null)
			{
				if (!string.IsNullOrEmpty(m_scgPath))
				{
					filename = Path.GetFileName(m_scgPath);
				}
				else if (m_scgCam >= 0)
				{
					filename = string.Format("Camera {0}", m_scgCam);
				}
				else
				{
					filename = "---";
				}

				//モデルコードTbSceneFileModel
				CnaShortValueToExtModelNameConverter shortValueCodeConv = new CnaShortValueToExtModelNameConverter();
				// Wraps the model code as a valid short value so the converter turns it into a
				// model name. The converter's other arguments are passed as null.
				modelname = (string)shortValueCodeConv.Convert(new CnaShortValue { m_valid = true, m_value = (short)m_scgFile.m_header.m_extModelCode }, null, null, null);

				m_cna.FileCode = (short)m_scgFile.m_header.m_extModelCode;
			
				//コメントTbSceneFileComment
				comment = m_scgFile.m_header.m_comment;

			}
			SetFileInfo(filename, modelname, comment);
		}

		/// <summary>
		/// シーングループファイルのコントロールをシステムから切り離す
		/// </summary>
		public void UnsetScgControl()
		{
			// Reverses SetScgControl: clears the three info fields, sets every scene count to 0
			// and lets each scene detach its controls. Nothing happens without a group file.
			if (m_scgFile != null)
			{
				//ファイル名
				m_msu.lblSceneFileName.Content = string.Empty;
				//モデル名
				m_msu.lblSceneFileCode.Content = string.Empty;
				//コメント
				m_msu.tbSceneFileComment.Text = string.Empty;
				//シーン総数
				m_msu.MsuScenePanel.SceneCount = 0;
				foreach (MiniSceneId id in (MiniSceneId[])Enum.GetValues(typeof(MiniSceneId)))
				{
					IMiniScenePanel miniScene = m_msu.MiniScenePanel[(int)id];
					if (null == miniScene) { continue; }
					miniScene.SceneCount = 0;
				}
				foreach (MsuScene scn in m_scn)
				{
					if (scn != null)
					{
						scn.UnsetScnControl();
					}
				}
			}
		}

		/// <summary>
		/// シーングループファイルの選択状態を解除
		/// </summary>
		public void ClearSelectScg()
		{
			//すべてのシーンファイルのを未選択状態に
			foreach (MsuScene scn in m_scn)
			{
				// Every scene is deselected, then anchor and basis go back to 0, so IsSelect
				// becomes false.
				if (scn != null)
				{
					scn.SetSelectScn(false);
				}
			}
			AncherNo = 0;
			BasisNo = 0;
		}

		/// <summary>
		/// シーングループファイルを選択状態に
		/// </summary>
		/// <param name="no">シーン番号</param>
		public void SetSelectAncher(int no, Telririx.Common.MiniSceneIF.MiniSceneId id)
		{
			//前回選択していたシーンファイルがあれば非選択状態に
			if (AncherNo > 0 && AncherNo != no && m_scn != null && m_scn.Count() > (AncherNo - 1) && m_scn[AncherNo - 1] != null)
			{
				m_scn[AncherNo - 1].SetSelectScn(false);
			}
			AncherNo = no;
			AncherId = id;
			BasisNo = no;
		}
		/// <summary>
		/// コントロールの差異を確認して描画色を更新
		/// </summary>
		public void CheckVariant()
		{
            // Runs the check on every mini panel at once, unlike the timer path, which checks one
            // panel per tick.
            foreach (MiniSceneId id in (MiniSceneId[])Enum.GetValues(typeof(MiniSceneId)))
            {
                IMiniScenePanel miniScene = m_msu.MiniScenePanel[(int)id];
                if (null == miniScene) { continue; }
                miniScene.CheckVariant(BasisNo);
            }
        }
        /// <summary>
        /// Stopping keeps the Tag position, but StartCheckVariantTimer resets it to 0.
        /// </summary>
        public void StopCheckVariantTimer()
        {
            if (m_checkVariantTimer != null && m_checkVariantTimer.IsEnabled)
            {
                m_checkVariantTimer.Stop();
            }
        }
        public void StartCheckVariantTimer()
        {
            // Stops any running pass first, so a restart always begins again at panel 0.
            StopCheckVariantTimer();
            if (m_checkVariantTimer == null)
            {
                m_checkVariantTimer = new System.Windows.Threading.DispatcherTimer();
                m_checkVariantTimer.Tick += CheckVariantTimer_Tick;
                // The interval is 10 ms between panels, so the UI can run between checks.
                m_checkVariantTimer.Interval = TimeSpan.FromMilliseconds(10);
            }
            m_checkVariantTimer.Tag = 0;
            m_checkVariantTimer.Start();

        }
        /// <summary>
        /// Each tick stops the timer, checks the next non-null panel from index Tag, stores the
        /// following index and restarts the timer. For panels [A, null, B]: tick 1 checks A and
        /// sets Tag to 1. Tick 2 skips the null slot, checks B and sets Tag to 3. Tick 3 finds
        /// nothing, so the timer stays stopped and IsCheckVariantEnabled turns false.
        /// </summary>
        private void CheckVariantTimer_Tick(object sender, EventArgs e)
        {
            System.Windows.Threading.DispatcherTimer timer = sender as System.Windows.Threading.DispatcherTimer;
            timer.Stop();
            for (int i = (int)timer.Tag; i < m_msu.MiniScenePanel.Length; i++)
            {
                IMiniScenePanel panel = m_msu.MiniScenePanel[i];
                if (null == panel) { continue; }
                panel.CheckVariant(BasisNo);
                timer.Tag = i + 1;
                timer.Start();
                break;
            }
        }

		/// <summary>
		/// ファイル名、モデル名、コメント文字列を設定
		/// </summary>
		/// <param name="name">ファイル名</param>
		/// <param name="code">モデル名</param>
		/// <param name="comment">コメント文字列</param>
		public void SetFileInfo(string name, string code, string comment)
		{
			//ファイル名ラベルに表示
			m_msu.lblSceneFileName.Content = name;
			//モデルコードをラベルに表示
			m_msu.lblSceneFileCode.Content = code;
			//シーングループコメントをテキストボックスに表示
			m_msu.tbSceneFileComment.Text = comment;
		}

        /// <summary>
        /// コメントに反映
        /// </summary>
        /// <param name="comment">コメント文字列</param>
        public void SetScgComment(string comment)
        {
            // Acts only when the text really changes, so calling it again with the same comment
            // neither highlights the box nor marks the group dirty. A change updates the text box
            // and the header comment, sets the highlight border and sets the group dirty flag.
            if (m_msu.tbSceneFileComment.Text != comment)
            {
                m_msu.tbSceneFileComment.Text = comment;
                m_scgFile.m_header.m_comment = comment;
                m_msu.tbSceneFileComment.BorderBrush = Application.Current.FindResource("brushSceneComp") as SolidColorBrush;
                //編集フラグセット
                m_scgFile.IsDirty = true;
            }
        }

        /// <summary>
        /// 編集フラグ解除
        /// </summary>
        public void ClearDirtyScg()
        {
            // Resets the comment border and asks every non-null scene to clear its own dirty
            // state.
            m_msu.tbSceneFileComment.BorderBrush = Application.Current.FindResource("brushBlack") as Brush;
            foreach (MsuScene scn in m_scn)
            {
                if (scn != null)
                {
                    scn.ClearDirtyScn();
                }
            }
        }

        /// <summary>
        /// Undoバッファ設定
        /// </summary>
        /// <param name="scn_no">シーン番号</param>
        /// <param name="undo_buff">Undoバッファ</param>
        public void SetUndoBuffer(int scn_no, int sync_no, List<SceneDataCB> undo_buff)
        {
            // Stores which scene the buffer belongs to, together with the sync camera number.
            UndoNo = scn_no;
            UndoSceneSyncCamNo = sync_no;
            UndoBuffer = undo_buff;
            // Makes WPF query the commands' CanExecute again, so undo availability updates after
            // the new buffer is stored.
            System.Windows.Input.CommandManager.InvalidateRequerySuggested();
        }

        /// <summary>
        /// 全シーンのコピー機能
        /// </summary>
        /// <returns>コピー結果</returns>
        public bool CopyScg()
        {
            bool result = false;
            // Copies only when an anchor is selected and its index is inside m_scn. It returns
            // false if the anchor scene exports nothing.
            if (IsSelect() && m_scn != null && m_scn.Count() > (AncherNo - 1) && m_scn[AncherNo - 1] != null)
            {
                System.Windows.DataObject dataObject = m_scn[AncherNo - 1].ExportScnData();
                if (dataObject == null) { return false; }

                System.Windows.Clipboard.Clear();
                // Passing true keeps the data on the clipboard after the application exits.
                System.Windows.Clipboard.SetDataObject(dataObject, true);
                result = true;
            }
            return result;
        }

        /// <summary>
        /// 全シーンのペースト機能
        /// </summary>
        /// <returns>ペースト結果</returns>
		public bool PasteScg()
		{
			bool result = false;
			if (IsSelect() && m_scn != null && m_scn.Count() > (AncherNo - 1) && m_scn[AncherNo - 1] != null)
			{
                System.Windows.IDataObject ido = System.Windows.Clipboard.GetDataObject();
                // The clipboard content goes to the anchor scene's import. The panels are
                // rechecked only when the import succeeds.
                result = m_scn[AncherNo - 1].ImportScnData(ido, true);
			}
            if (result)
            {
                CheckVariant();
            }
            return result;
		}

        /// <summary>
        /// 指定シーンのUndo
        /// </summary>
        /// <returns>結果</returns>
		public bool UndoScg()
		{
            bool result = false;
            // Undo targets UndoNo rather than the anchor, so it reaches the scene the buffer was
            // recorded for even after the selection has moved.
            if (UndoNo > 0 && m_scn != null && m_scn.Count() > (UndoNo - 1) && m_scn[UndoNo - 1] != null)
            {
                result = m_scn[UndoNo - 1].UndoScn();
            }
            if (result)
            {
                CheckVariant();
            }
            return result;
        }

        /// <summary>
        /// シーングループ中の全シーンファイルを選択
        /// </summary>
        /// <returns>結果</returns>
        public bool SelectAllScg()
        {
            // The effect rests entirely on the anchor scene's SetSelectScn(true). It returns false
            // when no valid anchor is selected.
            if (IsSelect() && m_scn != null && m_scn.Count() > (AncherNo - 1) && m_scn[AncherNo - 1] != null)
            {
                m_scn[AncherNo - 1].SetSelectScn(true);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Moves the scene at 0-based index from to index to and shifts the scenes between them by
        /// one. For example, from = 1 and to = 3 turns [A,B,C,D,E] into [A,C,D,B,E]. It returns
        /// false for out-of-range or equal indexes, and nothing changes then.
        /// </summary>
        public bool MoveScn(int from,int to)
        {
            if (0<=from && from<m_scn.Length && 0<=to && to<m_scn.Length && from!=to)
            {
                if (from<to)
                {
                    MsuScene tmpScn = m_scn[from];
                    // Array.Copy handles the overlapping ranges as if it copied through a
                    // temporary buffer. m_scn and m_data are shifted the same way, so m_scn[i]
                    // still pairs with m_data[i].
                    Array.Copy(m_scn, from + 1, m_scn, from, to - from );
                    m_scn[to] = tmpScn;
                    if (this.m_scgFile != null)
                    {
                        this.m_scgFile.IsDirty = true;
                        if (this.m_scgFile.m_data != null)
                        {
                            SceneGroupData d = this.m_scgFile.m_data[ from ];
                            Array.Copy(this.m_scgFile.m_data, from + 1, this.m_scgFile.m_data, from, to - from );
                            this.m_scgFile.m_data[ to ] = d;
                        }
                    }
                    bool ancher_check = (  false);
                    bool undo_check = (  false);
                    // Each header is checked before it is renumbered, so the comparisons see the
                    // old numbers. Continuing the example with anchor 2 (B): C still carries 3 and
                    // D carries 4, B carries 2 and is now at index 3, so AncherNo becomes 4. The
                    // flags stop a later renumbered scene from matching again.
                    for (int i = from; i <= to; i++)
                    {
                        int fileNo = i + 1;
                        if (false == ancher_check && m_scn[i].m_scnFile.m_header.m_fileNo == this.AncherNo)
                        {
                            this.AncherNo = fileNo;
                            ancher_check = true;
                        }
                        if (false == undo_check && m_scn[i].m_scnFile.m_header.m_fileNo == this.UndoNo)
                        {
                            this.UndoNo = fileNo;
                            undo_check = true;
                        }
                        m_scn[i].m_scnFile.m_header.m_fileNo = (byte)fileNo;
                        m_scn[i].m_scnFile.IsDirty = true;
                    }
                }
                else
                {
                    MsuScene tmpScn = m_scn[from];
                    // This is the mirror case, shifting right. For example, from = 3 and to = 1
                    // turns [A,B,C,D,E] into [A,D,B,C,E]. Anchors outside the range keep their
                    // numbers, because those positions do not change.
                    Array.Copy(m_scn, to , m_scn, to+1, from-to );
                    m_scn[to] = tmpScn;
                    if (this.m_scgFile != null)
                    {
                        this.m_scgFile.IsDirty = true;
                        if (this.m_scgFile.m_data != null)
                        {
                            SceneGroupData d = this.m_scgFile.m_data[ from ];
                            Array.Copy(this.m_scgFile.m_data, to , this.m_scgFile.m_data, to + 1, from - to);
                            this.m_scgFile.m_data[ to ] = d;
                        }
                    }
                    bool ancher_check = (  false);
                    bool undo_check = (  false);
                    for (int i = to; i <= from; i++)
                    {
                        int fileNo = i + 1;
                        if (false == ancher_check && m_scn[i].m_scnFile.m_header.m_fileNo == this.AncherNo)
                        {
                            this.AncherNo = i + 1;
                            ancher_check = true;
                        }
                        if (false == undo_check && m_scn[i].m_scnFile.m_header.m_fileNo == this.UndoNo)
                        {
                            this.UndoNo = i + 1;
                            undo_check = true;
                        }
                        m_scn[i].m_scnFile.m_header.m_fileNo = (byte)fileNo;
                        m_scn[i].m_scnFile.IsDirty = true;
                    }
                }
                // The main panel and every mini panel repeat the same move so their controls stay
                // in order with m_scn. Both sync camera numbers are then reset to -1.
                m_msu.MsuScenePanel.MoveControl(from, to);
                foreach (MiniSceneId id in (MiniSceneId[])Enum.GetValues(typeof(MiniSceneId)))
                {
                    IMiniScenePanel miniScene = m_msu.MiniScenePanel[(int)id];
                    if (null == miniScene) { continue; }
                    miniScene.MoveControl( from, to );
                } 
                m_msu.MsuSceneSyncCamNo = -1;
                UndoSceneSyncCamNo = -1;
                return true;
            }
            return false;
        }

    }
}
