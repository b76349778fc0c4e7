/*
 * Handles the Other Files tab: the camera-number stepper and the buttons that move reference, user
 * gamma, HDR user gamma, preset matrix and converter files between disk and the selected camera.
 * Most button handlers follow the same path. They ignore the press while that panel shows an
 * executing transfer, turn a shown failure back to idle, and check MsuCameraNo against the camera
 * count where they do so. They then show a file dialog, remember the chosen folder on App, run the
 * transfer and record the outcome in the panel's status properties. Load-from-camera dialogs
 * attach a closing handler that accepts only file numbers 1 to 9999 and rewrites the name to eight
 * digits.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.IO;
using Path = System.IO.Path;
using System.Windows.Media.Effects;
using Telririx.Common.CameraFile;
using Telririx.CommonControls;
using Telririx.Common.CnaClassLibrary;
using Telririx.Controls.MsuStepItem;

namespace Telririx.Msupc1
{
    public partial class MsuWindow : Window
    {
        #region Event processing / user control event processing (step items)

        #region Control A/OtherFilesTab

        #region Control D (OTHER FILES/REFERENCE FILE)

        #region STEP ITEM(CAMERA NO. Step)

        // STEP ITEM(CAMERA NO. Step)

        private void stepOtherFilesCameraNo_ChangeStep(MsuStepItemControl sender, byte value)
        {
            App app = (App)Application.Current;

            // Only numbers up to app.CameraCount are acted on; a value above it is dropped without
            // changing the camera or reporting anything.
            if ((0 <= value) && (value <= app.CameraCount))
            {
                // Stepping onto the camera that is already selected does nothing, so
                // OnCameraSelected runs only on a real change of camera.
                if (value != MsuCameraNo)
                {
                    // Change camera.
                    OnCameraSelected(value, false, false);
                }
            }
        }

        /// <summary>
        /// Returns a bit set that describes the stepper value rather than a plain yes/no, so the
        /// caller can tell apart an in-range value, the current camera and a connected camera.
        /// </summary>
        private byte stepOtherFilesCameraNo_CheckItem(MsuStepItemControl sender, byte value)
        {
            App app = (App)Application.Current;

            // Starts at zero, so a value above the camera count returns 0 with no flag set.
            byte code = (byte)0;
            if ((0 <= value) && (value <= app.CameraCount))
            {
                // Bit 0x01 marks the value as within the camera range; the other two bits are only
                // ever added on top of it.
                code |= 0x01;
                if (value == MsuCameraNo)
                {
                    // Bit 0x10 marks the value as the camera currently shown in this window.
                    code |= 0x10;
                }
                // CnaValueArray is indexed directly by the stepper value, so it needs an entry for
                // every number from 0 up to CameraCount; bit 0x02 marks that camera as connected.
                if (app.Cna.CnaValueArray[value].Connect == true)
                {
                    code |= 0x02;
                }
            }

            // Example: value 2, with camera 2 selected and connected, gives 0x01 | 0x10 | 0x02 =
            // 0x13; value 3, neither selected nor connected, gives 0x01.
            return code;
        }

        #endregion

        #region BUTTON(LOAD FROM CAMERA Button)

        // BUTTON(LOAD FROM CAMERA Button)

        private void OnLoadFromCameraReferenceFile()
        {
            App app = (App)Application.Current;

            // A press while either transfer on the reference panel is executing is ignored, so a
            // load and a save never run against this panel at the same time.
            if (pnlOtherFilesReferenceFile.SaveToCameraStatus == FtStat.FTSTAT_EXECUTING || pnlOtherFilesReferenceFile.LoadFromCameraStatus == FtStat.FTSTAT_EXECUTING)
            {
                return;
            }

            // A press while a failure is shown only clears it back to idle and returns; the user
            // must press again to start a new load. InvalidateRequerySuggested makes WPF re-query
            // command CanExecute so controls bound to the status refresh.
            if (pnlOtherFilesReferenceFile.LoadFromCameraStatus == FtStat.FTSTAT_FAILURE)
            {
                pnlOtherFilesReferenceFile.LoadFromCameraStatus = FtStat.FTSTAT_IDLE;
                CommandManager.InvalidateRequerySuggested();
                return;
            }

            // Idle or success from an earlier run is reset to idle before a new attempt, so a
            // cancelled dialog leaves the panel idle.
            pnlOtherFilesReferenceFile.LoadFromCameraStatus = FtStat.FTSTAT_IDLE;

            // The camera number must not exceed the Cna camera count; otherwise nothing is shown
            // and the status stays idle.
            if ((0 <= MsuCameraNo) && (MsuCameraNo <= app.Cna.CameraCount))
            {
                new FileDialogEx.FileDialogControlEx.WindowWrapper((new System.Windows.Interop.WindowInteropHelper(this)).Handle);
                // A save-type dialog is used because the user is choosing where to write data read
                // from the camera; the default name already has the eight-digit form that the
                // closing handler produces.
                CnaCamFileDialogControl MappingEditorResource_FileDialog = new CnaCamFileDialogControl
                {
                    FileDlgType = Win32Types.FileDialogType.SaveFileDlg,
                    FileDlgCaption = "Load from Camera",
                    FileDlgFilter = "Reference file (*.REF)|*.REF",
                    FileDlgDefaultExt = "REF",
                    FileDlgFileName = "00000001.REF",
                    FileDlgInitialDirectory = app.ReferenceFileFolder,
                    FileDlgRestoreDirectory = true
                };

                // The closing handler runs when the user confirms and can cancel the close, so the
                // name read below is already validated and normalized.
                MappingEditorResource_FileDialog.EventClosingDialog += new System.ComponentModel.CancelEventHandler(SaveReferenceFileDialog_FileOk);
                System.Windows.Forms.DialogResult dialogResult = MappingEditorResource_FileDialog.ShowDialog();
                // The chosen path is taken from the inner dialog before the control is disposed;
                // it is only used when the result is OK.
                string filePath = MappingEditorResource_FileDialog.MSDialog.FileName;
                MappingEditorResource_FileDialog.Dispose();
                if (dialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    // The folder is stored on App so the next reference file dialog opens where
                    // the user last saved.
                    app.ReferenceFileFolder = Path.GetDirectoryName(filePath);

                    // The panel shows executing for the whole camera read, which keeps the guard
                    // above closed against further presses on this panel.
                    pnlOtherFilesReferenceFile.LoadFromCameraStatus = FtStat.FTSTAT_EXECUTING;
                    CommandManager.InvalidateRequerySuggested();
                    OtherFile otherFile = new OtherFile();
                    // The camera read and the disk write are separate steps: status becomes
                    // success as soon as the camera read succeeds, so a later disk write error
                    // shows a message but leaves the status at success.
                    if (otherFile.LoadFromCamera(app.Cna, MsuCameraNo, CameraFileHeader.KindOfFile.REFERENCE_FILE) == true)
                    {
                        pnlOtherFilesReferenceFile.LoadFromCameraStatus = FtStat.FTSTAT_SUCCESS;
                        CommandManager.InvalidateRequerySuggested();
                        try
                        {
                            // File.Create replaces any existing file of that name; the using block
                            // closes the stream even when WriteToFile throws.
                            using (BinaryWriter file = new BinaryWriter(File.Create(filePath), Encoding.ASCII))
                            {
                                otherFile.WriteToFile(file);
                            }
                        }
                        catch
                        {
                            // Any exception from creating or writing the file lands here; the
                            // message resource is formatted with the target path.
                            string caption = (string)Application.Current.FindResource("ErrorCaption");
                            MessageBoxBlackWindow.Show(string.Format(((string)Application.Current.FindResource("RefFileWriteErrorMessage")),
                                filePath), caption, MessageBoxButton.OK);
                        }
                    }
                    else // OtherFile.LoadFromCamera has failed.
                    {
                        // Causes Access Camera error in download. To be on the safe side, reinitialize OtherFile object.
                        pnlOtherFilesReferenceFile.LoadFromCameraStatus = FtStat.FTSTAT_FAILURE;
                        // On a failed camera read the status becomes failure, and the next press
                        // only clears it; the partly filled object is dropped and nothing is
                        // written to disk.
                        otherFile = null;
                        CommandManager.InvalidateRequerySuggested();
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Runs as the load dialog closes; setting e.Cancel keeps the dialog open so the user can
        /// correct the name.
        /// </summary>
        void SaveReferenceFileDialog_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            CnaCamFileDialogControl dlg = (CnaCamFileDialogControl)sender;

            string filePath = dlg.MSDialog.FileName;
            // A name without an extension is allowed through, and the comparison ignores case, so
            // "12.ref" passes while "12.txt" is rejected with the message.
            if (!String.IsNullOrEmpty(Path.GetExtension(filePath)) && (String.Compare(Path.GetExtension(filePath), ".REF", true) != 0))
            {
                string caption = (string)Application.Current.FindResource("InquireCaption");
                MessageBoxBlackWindow.Show(string.Format(((string)Application.Current.FindResource("RefFileNumberErrorMessage")), ".REF"),
                    caption, MessageBoxButton.OK);
                e.Cancel = true;
                return;
            }

            // The base name must parse as a whole number; any parse exception leaves fileNo at -1,
            // which the range test below then rejects.
            string fileNoStr = Path.GetFileNameWithoutExtension(filePath);
            int fileNo = -1;
            try
            {
                fileNo = Int32.Parse(fileNoStr);
            }
            catch
            {
                // nothing todo.
            }
            // Accepted file numbers are 1 to 9999 inclusive; "0", "10000" and "abc" all reopen the
            // dialog after the message.
            if ((fileNo < 1) || (9999 < fileNo))
            {
                string caption = (string)Application.Current.FindResource("InquireCaption");
                MessageBoxBlackWindow.Show(string.Format(((string)Application.Current.FindResource("RefFileNumberErrorMessage")), ".REF"),
                    caption, MessageBoxButton.OK);
                e.Cancel = true;
                return;
            }
            // Example: "C:\Refs\42.ref" parses to 42 and becomes "00000042.REF" in the same
            // folder; writing it back to the dialog is what makes the caller read the normalized
            // path.
            fileNoStr = string.Format(@"{0:D8}.REF", fileNo);
            filePath = Path.GetDirectoryName(filePath) + @"\" + fileNoStr;
            dlg.MSDialog.FileName = filePath;
            e.Cancel = false;
        }

        #endregion

        #region BUTTON(SAVE TO CAMERA Button)

        // BUTTON(SAVE TO CAMERA Button)

        private void OnSaveToCameraReferenceFile()
        {
            App app = (App)Application.Current;

            // The same mutual guard as the load handler: while either transfer on this panel is
            // executing, the press is ignored.
            if (pnlOtherFilesReferenceFile.SaveToCameraStatus == FtStat.FTSTAT_EXECUTING || pnlOtherFilesReferenceFile.LoadFromCameraStatus == FtStat.FTSTAT_EXECUTING)
            {
                return;
            }

            // A shown save failure is acknowledged by one press that only resets it to idle.
            if (pnlOtherFilesReferenceFile.SaveToCameraStatus == FtStat.FTSTAT_FAILURE)
            {
                pnlOtherFilesReferenceFile.SaveToCameraStatus = FtStat.FTSTAT_IDLE;
                CommandManager.InvalidateRequerySuggested();
                return;
            }

            pnlOtherFilesReferenceFile.SaveToCameraStatus = FtStat.FTSTAT_IDLE;

            // Out-of-range camera numbers skip the dialog and leave the save status idle.
            if ((0 <= MsuCameraNo) && (MsuCameraNo <= app.Cna.CameraCount))
            {
                new FileDialogEx.FileDialogControlEx.WindowWrapper((new System.Windows.Interop.WindowInteropHelper(this)).Handle);
                // An open-type dialog with CheckFileExists, so only an existing .REF file can be
                // picked to send to the camera.
                CnaCamFileDialogControl MappingEditorResource_FileDialog = new CnaCamFileDialogControl
                {
                    FileDlgType = Win32Types.FileDialogType.OpenFileDlg,
                    FileDlgCaption = "Save to Camera",
                    FileDlgFilter = "Reference file (*.REF)|*.REF",
                    FileDlgDefaultExt = "REF",
                    FileDlgCheckFileExists = true,
                    FileDlgInitialDirectory = app.ReferenceFileFolder,
                    FileDlgRestoreDirectory = true
                };
                System.Windows.Forms.DialogResult dialogResult = MappingEditorResource_FileDialog.ShowDialog();
                string filePath = MappingEditorResource_FileDialog.MSDialog.FileName;
                MappingEditorResource_FileDialog.Dispose();
                if (dialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    // The folder is remembered on App even if the later read or send fails.
                    app.ReferenceFileFolder = Path.GetDirectoryName(filePath);

                    // Executing is set before the file is read, so a read error moves the status
                    // from executing to failure.
                    pnlOtherFilesReferenceFile.SaveToCameraStatus = FtStat.FTSTAT_EXECUTING;
                    CommandManager.InvalidateRequerySuggested();
                    OtherFile otherFile = new OtherFile();
                    try
                    {
                        // The whole file is parsed into otherFile before anything is sent, so a
                        // damaged file never reaches the camera.
                        using (BinaryReader file = new BinaryReader(File.OpenRead(filePath), Encoding.ASCII))
                        {
                            otherFile.ReadFromFile(file);
                            file.Close();
                        }
                    }
                    catch
                    {
                        // Any exception while opening or parsing the file shows the read error
                        // with the path and leaves the panel in failure.
                        string caption = (string)Application.Current.FindResource("ErrorCaption");
                        MessageBoxBlackWindow.Show(string.Format(((string)Application.Current.FindResource("RefFileReadErrorMessage")),
                            filePath), caption, MessageBoxButton.OK);
                        pnlOtherFilesReferenceFile.SaveToCameraStatus = FtStat.FTSTAT_FAILURE;
                        CommandManager.InvalidateRequerySuggested();
                        return;
                    }

                    // The file header's model code is compared with the camera's; if the camera
                    // has no valid model code, or the two differ, the user must confirm before
                    // sending.
                    if (app.Cna.CnaValueArray[MsuCameraNo].ExtModelCode.m_valid == false ||
                        otherFile.m_header.m_extModelCode != app.Cna.CnaValueArray[MsuCameraNo].ExtModelCode.m_value
                        )
                    {
                        string caption = (string)Application.Current.FindResource("InquireCaption");
                        if (MessageBoxBlackWindow.Show(((string)Application.Current.FindResource("RefFileModelCodeMismatchInquireMessage")),
                            caption, MessageBoxButton.OKCancel) != MessageBoxResult.OK)
                        {
                            // Choosing Cancel returns the panel to idle rather than failure, since
                            // nothing was sent.
                            pnlOtherFilesReferenceFile.SaveToCameraStatus = FtStat.FTSTAT_IDLE;
                            CommandManager.InvalidateRequerySuggested();
                            return;
                        }
                    }

                    // SaveToCamera returning false means the camera answered with an error; the
                    // panel shows failure until the next press clears it.
                    if (otherFile.SaveToCamera(app.Cna, MsuCameraNo) == false)
                    {
                        // Received error response.
                        pnlOtherFilesReferenceFile.SaveToCameraStatus = FtStat.FTSTAT_FAILURE;
                        CommandManager.InvalidateRequerySuggested();
                        return;
                    }
                    else
                    {
                        // Success is shown only after the camera accepted the whole file.
                        pnlOtherFilesReferenceFile.SaveToCameraStatus = FtStat.FTSTAT_SUCCESS;
                        CommandManager.InvalidateRequerySuggested();
                    }
                }
            }
        }

        #endregion

        #endregion

        #region Control E (OTHER FILES/USER GAMMA FILE)

        #region BUTTON(SAVE TO CAMERA Button)

        // BUTTON(SAVE TO CAMERA Button)

        private void OnSaveToCameraUserGammaFile()
        {
            App app = (App)Application.Current;

            // This panel only has a save-to-camera transfer, so only its own status is checked.
            if (pnlOtherFilesUserGamma.SaveToCameraStatus == FtStat.FTSTAT_EXECUTING)
            {
                return;
            }

            // A shown failure is cleared to idle by one press without starting a new transfer.
            if (pnlOtherFilesUserGamma.SaveToCameraStatus == FtStat.FTSTAT_FAILURE)
            {
                pnlOtherFilesUserGamma.SaveToCameraStatus = FtStat.FTSTAT_IDLE;
                return;
            }

            pnlOtherFilesUserGamma.SaveToCameraStatus = FtStat.FTSTAT_IDLE;

            new FileDialogEx.FileDialogControlEx.WindowWrapper((new System.Windows.Interop.WindowInteropHelper(this)).Handle);
            // Only existing .GG2 group files can be picked.
            CnaCamFileDialogControl MappingEditorResource_FileDialog = new CnaCamFileDialogControl
            {
                FileDlgType = Win32Types.FileDialogType.OpenFileDlg,
                FileDlgCaption = "Save to Camera",
                FileDlgFilter = "User Gamma group file (*.GG2)|*.GG2",
                FileDlgDefaultExt = "GG2",
                FileDlgCheckFileExists = true,
                FileDlgInitialDirectory = app.UserGammaFileFolder,
                FileDlgRestoreDirectory = true
            };
            System.Windows.Forms.DialogResult dialogResult = MappingEditorResource_FileDialog.ShowDialog();
            string filePath = MappingEditorResource_FileDialog.MSDialog.FileName;
            MappingEditorResource_FileDialog.Dispose();
            if (dialogResult == System.Windows.Forms.DialogResult.OK)
            {
                // The folder is stored on App so the next gamma dialog opens there.
                app.UserGammaFileFolder = Path.GetDirectoryName(filePath);

                // The window is disabled with a wait cursor while the group file is read, and both
                // are restored on every path out of the read.
                EnableMsuWindow(false);
                Mouse.OverrideCursor = Cursors.Wait;

                MsuUserGammaGroup msuUserGammaGroup = new MsuUserGammaGroup(app.Cna, this);
                // If ReadGg2 returns false the handler returns with the status still idle and
                // nothing sent to the camera.
                if (msuUserGammaGroup.ReadGg2(filePath) == false)
                {
                    msuUserGammaGroup = null;
                    Mouse.OverrideCursor = null;
                    EnableMsuWindow(true);
                    return;
                }
                Mouse.OverrideCursor = null;
                EnableMsuWindow(true);

                if (msuUserGammaGroup != null)
                {
                    // Executing is set only after the file was read successfully, then LoadGg2
                    // sends the group to the selected camera.
                    pnlOtherFilesUserGamma.SaveToCameraStatus = FtStat.FTSTAT_EXECUTING;
                    CommandStatus comStat = msuUserGammaGroup.LoadGg2(MsuCameraNo);
                    // CS_OK and CS_OK_RESET both count as success, CS_NG shows failure, and any
                    // other status returns the panel to idle.
                    switch (comStat)
                    {
                        case CommandStatus.CS_OK:
                            pnlOtherFilesUserGamma.SaveToCameraStatus = FtStat.FTSTAT_SUCCESS;
                            break;

                        case CommandStatus.CS_OK_RESET:
                            // On CS_OK_RESET the in-memory group is brought in line with what the
                            // camera reports: no file path, the camera's user gamma file count,
                            // and a data length of two bytes per file, e.g. 5 files give m_dataLen
                            // 10.
                            pnlOtherFilesUserGamma.SaveToCameraStatus = FtStat.FTSTAT_SUCCESS;
                            // Reflect the reset status of CMU receiving data in the instance of file.
                            msuUserGammaGroup.FilePath = string.Empty;
                            msuUserGammaGroup.m_gg2File.m_header.m_fileCount = app.Cna.CnaValueArray[MsuCameraNo].UserGammaFileCount.m_value;
                            msuUserGammaGroup.m_gg2File.m_header.m_dataLen = (UInt32)(msuUserGammaGroup.m_gg2File.m_header.m_fileCount * sizeof(UInt16));
                            msuUserGammaGroup.m_gg2File.m_data = null;
                            {
                                // m_gm2 is cut to the first fileCount entries by copying into a
                                // new array; Array.Copy requires m_gm2 to hold at least that many
                                // entries, or it throws.
                                MsuUserGamma[] TempMsuUserGamma = new MsuUserGamma[msuUserGammaGroup.m_gg2File.m_header.m_fileCount];
                                Array.Copy(msuUserGammaGroup.m_gm2, TempMsuUserGamma, (int)msuUserGammaGroup.m_gg2File.m_header.m_fileCount);
                                msuUserGammaGroup.m_gm2 = TempMsuUserGamma;
                            }
                            break;

                        case CommandStatus.CS_NG:
                            pnlOtherFilesUserGamma.SaveToCameraStatus = FtStat.FTSTAT_FAILURE;
                            return;

                        default:
                            pnlOtherFilesUserGamma.SaveToCameraStatus = FtStat.FTSTAT_IDLE;
                            return;
                    }
                }
                // The group object is only local to this handler, so the state set in the reset
                // case is not kept past this point.
                msuUserGammaGroup = null;
            }
        }

        #endregion

        #endregion

        #region Control F (OTHER FILES/HDR USER GAMMA FILE)

        #region BUTTON(SAVE TO CAMERA Button)

        // BUTTON(SAVE TO CAMERA Button)

        private void OnSaveToCameraHdrUserGammaFile()
        {
            App app = (App)Application.Current;

            // Same flow as the user gamma save, for .HGG group files and the HDR status; only the
            // save status of this panel is checked.
            if (pnlOtherFilesHdrUserGamma.SaveToCameraStatus == FtStat.FTSTAT_EXECUTING)
            {
                return;
            }

            // A shown failure is cleared to idle by one press, and no transfer starts on that
            // press.
            if (pnlOtherFilesHdrUserGamma.SaveToCameraStatus == FtStat.FTSTAT_FAILURE)
            {
                pnlOtherFilesHdrUserGamma.SaveToCameraStatus = FtStat.FTSTAT_IDLE;
                return;
            }

            pnlOtherFilesHdrUserGamma.SaveToCameraStatus = FtStat.FTSTAT_IDLE;

            new FileDialogEx.FileDialogControlEx.WindowWrapper((new System.Windows.Interop.WindowInteropHelper(this)).Handle);
            // Only existing .HGG group files can be picked, starting from the last HDR gamma
            // folder.
            CnaCamFileDialogControl MappingEditorResource_FileDialog = new CnaCamFileDialogControl
            {
                FileDlgType = Win32Types.FileDialogType.OpenFileDlg,
                FileDlgCaption = "Save to Camera",
                FileDlgFilter = "HDR User Gamma group file (*.HGG)|*.HGG",
                FileDlgDefaultExt = "HGG",
                FileDlgCheckFileExists = true,
                FileDlgInitialDirectory = app.HdrUserGammaFileFolder,
                FileDlgRestoreDirectory = true
            };
            System.Windows.Forms.DialogResult dialogResult = MappingEditorResource_FileDialog.ShowDialog();
            string filePath = MappingEditorResource_FileDialog.MSDialog.FileName;
            MappingEditorResource_FileDialog.Dispose();
            if (dialogResult == System.Windows.Forms.DialogResult.OK)
            {
                // The HDR gamma folder is remembered separately from the user gamma folder.
                app.HdrUserGammaFileFolder = Path.GetDirectoryName(filePath);

                // The window is disabled with a wait cursor while the HGG file is read, and both
                // are restored whether ReadHgg succeeds or not.
                EnableMsuWindow(false);
                Mouse.OverrideCursor = Cursors.Wait;

                MsuHdrUserGammaGroup msuHdrUserGammaGroup = new MsuHdrUserGammaGroup(app.Cna, this);
                // A failed read returns with the status still idle.
                if (msuHdrUserGammaGroup.ReadHgg(filePath) == false)
                {
                    msuHdrUserGammaGroup = null;
                    Mouse.OverrideCursor = null;
                    EnableMsuWindow(true);
                    return;
                }
                Mouse.OverrideCursor = null;
                EnableMsuWindow(true);

                if (msuHdrUserGammaGroup != null)
                {
                    pnlOtherFilesHdrUserGamma.SaveToCameraStatus = FtStat.FTSTAT_EXECUTING;
                    // LoadHgg sends the HDR group to the selected camera; its result chooses the
                    // panel status below.
                    CommandStatus comStat = msuHdrUserGammaGroup.LoadHgg(MsuCameraNo);
                    switch (comStat)
                    {
                        case CommandStatus.CS_OK:
                            pnlOtherFilesHdrUserGamma.SaveToCameraStatus = FtStat.FTSTAT_SUCCESS;
                            break;

                        case CommandStatus.CS_OK_RESET:
                            // On CS_OK_RESET the object takes its file count from the camera's HDR
                            // user gamma file count, with two bytes of data length per file.
                            pnlOtherFilesHdrUserGamma.SaveToCameraStatus = FtStat.FTSTAT_SUCCESS;
                            // Reflect the reset status of TMU receiving data in the instance of file.
                            msuHdrUserGammaGroup.FilePath = string.Empty;
                            msuHdrUserGammaGroup.m_hggFile.m_header.m_fileCount = app.Cna.CnaValueArray[MsuCameraNo].HdrUserGammaFileCount.m_value;
                            msuHdrUserGammaGroup.m_hggFile.m_header.m_dataLen = (UInt32)(msuHdrUserGammaGroup.m_hggFile.m_header.m_fileCount * sizeof(UInt16));
                            msuHdrUserGammaGroup.m_hggFile.m_data = null;
                            {
                                // m_hgm is cut to the first fileCount entries; it must hold at
                                // least that many entries or Array.Copy throws.
                                MsuHdrUserGamma[] TempMsuHdrUserGamma = new MsuHdrUserGamma[msuHdrUserGammaGroup.m_hggFile.m_header.m_fileCount];
                                Array.Copy(msuHdrUserGammaGroup.m_hgm, TempMsuHdrUserGamma, (int)msuHdrUserGammaGroup.m_hggFile.m_header.m_fileCount);
                                msuHdrUserGammaGroup.m_hgm = TempMsuHdrUserGamma;
                            }
                            break;

                        case CommandStatus.CS_NG:
                            pnlOtherFilesHdrUserGamma.SaveToCameraStatus = FtStat.FTSTAT_FAILURE;
                            return;

                        default:
                            pnlOtherFilesHdrUserGamma.SaveToCameraStatus = FtStat.FTSTAT_IDLE;
                            return;
                    }
                }
                msuHdrUserGammaGroup = null;
            }
        }

        #endregion

        #endregion

        #region Control G (OTHER FILES/PRESET MATRIX FILE)

        #region BUTTON(SAVE TO CAMERA Button)

        // BUTTON(SAVE TO CAMERA Button)

        private void OnSaveToCameraPresetMatrixFile()
        {
            App app = (App)Application.Current;

            // Only this panel's save status is checked here, while the load handler below checks
            // both load and save.
            if (pnlOtherFilesPresetMatrixFile.SaveToCameraStatus == FtStat.FTSTAT_EXECUTING)
            {
                return;
            }

            // A shown failure is cleared to idle by one press, and no transfer starts on that
            // press.
            if (pnlOtherFilesPresetMatrixFile.SaveToCameraStatus == FtStat.FTSTAT_FAILURE)
            {
                pnlOtherFilesPresetMatrixFile.SaveToCameraStatus = FtStat.FTSTAT_IDLE;
                return;
            }

            pnlOtherFilesPresetMatrixFile.SaveToCameraStatus = FtStat.FTSTAT_IDLE;

            // Out-of-range camera numbers skip the dialog and leave the status idle.
            if ((0 <= MsuCameraNo) && (MsuCameraNo <= app.Cna.CameraCount))
            {
                new FileDialogEx.FileDialogControlEx.WindowWrapper((new System.Windows.Interop.WindowInteropHelper(this)).Handle);
                // Only existing .PMG group files can be picked, starting from the last preset
                // matrix folder.
                CnaCamFileDialogControl MappingEditorResource_FileDialog = new CnaCamFileDialogControl
                {
                    FileDlgType = Win32Types.FileDialogType.OpenFileDlg,
                    FileDlgCaption = "Save to Camera",
                    FileDlgFilter = "Preset Matrix group file (*.PMG)|*.PMG",
                    FileDlgDefaultExt = "PMG",
                    FileDlgCheckFileExists = true,
                    FileDlgInitialDirectory = app.PresetMatrixFileFolder,
                    FileDlgRestoreDirectory = true
                };

                System.Windows.Forms.DialogResult dialogResult = MappingEditorResource_FileDialog.ShowDialog();
                string filePath = MappingEditorResource_FileDialog.MSDialog.FileName;
                MappingEditorResource_FileDialog.Dispose();
                if (dialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    app.PresetMatrixFileFolder = Path.GetDirectoryName(filePath);

                    // The window is disabled with a wait cursor while the PMG file is read, and
                    // both are restored whether ReadPmg succeeds or not.
                    EnableMsuWindow(false);
                    Mouse.OverrideCursor = Cursors.Wait;

                    MsuPresetMatrixGroup msuPresetMatrixGroup = new MsuPresetMatrixGroup(app.Cna, this);
                    // If the file cannot be read the handler returns with the status still idle.
                    if (msuPresetMatrixGroup.ReadPmg(filePath) == false)
                    {
                        msuPresetMatrixGroup = null;
                        Mouse.OverrideCursor = null;
                        EnableMsuWindow(true);
                        return;
                    }
                    Mouse.OverrideCursor = null;
                    EnableMsuWindow(true);

                    if (msuPresetMatrixGroup != null)
                    {
                        pnlOtherFilesPresetMatrixFile.SaveToCameraStatus = FtStat.FTSTAT_EXECUTING;
                        // LoadPmg sends the preset matrix group to the selected camera; its result
                        // chooses the panel status below.
                        CommandStatus comStat = msuPresetMatrixGroup.LoadPmg(MsuCameraNo);
                        switch (comStat)
                        {
                            case CommandStatus.CS_OK:
                                pnlOtherFilesPresetMatrixFile.SaveToCameraStatus = FtStat.FTSTAT_SUCCESS;
                                break;

                            case CommandStatus.CS_OK_RESET:
                                // On CS_OK_RESET the object takes the camera's preset matrix file
                                // count, two bytes of data length per file, and drops its data
                                // buffer and path.
                                pnlOtherFilesPresetMatrixFile.SaveToCameraStatus = FtStat.FTSTAT_SUCCESS;
                                // Reflect the reset status of CMU receiving data in the instance of file.
                                msuPresetMatrixGroup.FilePath = string.Empty;
                                msuPresetMatrixGroup.m_pmgFile.m_header.m_fileCount = app.Cna.CnaValueArray[MsuCameraNo].PresetMatrixfileCount.m_value;
                                msuPresetMatrixGroup.m_pmgFile.m_header.m_dataLen = (UInt32)(msuPresetMatrixGroup.m_pmgFile.m_header.m_fileCount * sizeof(UInt16));
                                msuPresetMatrixGroup.m_pmgFile.m_data = null;
                                {
                                    // m_pmf is cut to the first fileCount entries; it must hold at
                                    // least that many entries or Array.Copy throws.
                                    MsuPresetMatrix[] TempMsuPresetMatrix = new MsuPresetMatrix[msuPresetMatrixGroup.m_pmgFile.m_header.m_fileCount];
                                    Array.Copy(msuPresetMatrixGroup.m_pmf, TempMsuPresetMatrix, (int)msuPresetMatrixGroup.m_pmgFile.m_header.m_fileCount);
                                    msuPresetMatrixGroup.m_pmf = TempMsuPresetMatrix;
                                }
                                break;

                            case CommandStatus.CS_NG:
                                pnlOtherFilesPresetMatrixFile.SaveToCameraStatus = FtStat.FTSTAT_FAILURE;
                                return;

                            default:
                                pnlOtherFilesPresetMatrixFile.SaveToCameraStatus = FtStat.FTSTAT_IDLE;
                                return;
                        }
                    }
                    msuPresetMatrixGroup = null;
                }
            }
        }

        #endregion

        #region BUTTON(LOAD FROM CAMERA Button)

        // BUTTON(LOAD FROM CAMERA Button)

        private void OnLoadFromCameraPresetMatrixFile()
        {
            App app = (App)Application.Current;

            // A press while either transfer on the preset matrix panel is executing is ignored.
            if (pnlOtherFilesPresetMatrixFile.SaveToCameraStatus == FtStat.FTSTAT_EXECUTING || pnlOtherFilesPresetMatrixFile.LoadFromCameraStatus == FtStat.FTSTAT_EXECUTING)
            {
                return;
            }

            // A press while a load failure is shown only clears it back to idle.
            if (pnlOtherFilesPresetMatrixFile.LoadFromCameraStatus == FtStat.FTSTAT_FAILURE)
            {
                pnlOtherFilesPresetMatrixFile.LoadFromCameraStatus = FtStat.FTSTAT_IDLE;
                CommandManager.InvalidateRequerySuggested();
                return;
            }

            pnlOtherFilesPresetMatrixFile.LoadFromCameraStatus = FtStat.FTSTAT_IDLE;

            if ((0 <= MsuCameraNo) && (MsuCameraNo <= app.Cna.CameraCount))
            {
                new FileDialogEx.FileDialogControlEx.WindowWrapper((new System.Windows.Interop.WindowInteropHelper(this)).Handle);
                // A save-type dialog with the default name 00000001.PMG; its closing handler
                // enforces the same eight-digit numbering.
                CnaCamFileDialogControl MappingEditorResource_FileDialog = new CnaCamFileDialogControl
                {
                    FileDlgType = Win32Types.FileDialogType.SaveFileDlg,
                    FileDlgCaption = "Load from Camera",
                    FileDlgFilter = "Preset Matrix group file (*.PMG)|*.PMG",
                    FileDlgDefaultExt = "PMG",
                    FileDlgFileName = "00000001.PMG",
                    FileDlgInitialDirectory = app.PresetMatrixFileFolder,
                    FileDlgRestoreDirectory = true
                };
                MappingEditorResource_FileDialog.EventClosingDialog += new System.ComponentModel.CancelEventHandler(SavePresetMatrixFileDialog_FileOk);
                System.Windows.Forms.DialogResult dialogResult = MappingEditorResource_FileDialog.ShowDialog();
                string filePath = MappingEditorResource_FileDialog.MSDialog.FileName;
                MappingEditorResource_FileDialog.Dispose();
                if (dialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    // The preset matrix folder on App is shared with the save handler above.
                    app.PresetMatrixFileFolder = Path.GetDirectoryName(filePath);

                    // The window is disabled with a wait cursor for both the camera read and the
                    // file write, then restored.
                    EnableMsuWindow(false);
                    Mouse.OverrideCursor = Cursors.Wait;

                    MsuPresetMatrixGroup msuPresetMatrixGroup = new MsuPresetMatrixGroup(app.Cna, this);
                    // This path does not set the load status: it stays idle as set above, and the
                    // results of LoadFromCameraPmg and WritePmg do not change it.
                    msuPresetMatrixGroup.LoadFromCameraPmg(MsuCameraNo);
                    msuPresetMatrixGroup.WritePmg(filePath);

                    Mouse.OverrideCursor = null;
                    EnableMsuWindow(true);
                }
            }
        }

        void SavePresetMatrixFileDialog_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Same check as the reference dialog, but for .PMG; the message resource is shown
            // without formatting.
            CnaCamFileDialogControl dlg = (CnaCamFileDialogControl)sender;

            string filePath = dlg.MSDialog.FileName;
            // A missing extension is allowed, and ".pmg" passes because the comparison ignores
            // case.
            if (!String.IsNullOrEmpty(Path.GetExtension(filePath)) && (String.Compare(Path.GetExtension(filePath), ".PMG", true) != 0))
            {
                string caption = (string)Application.Current.FindResource("InquireCaption");
                MessageBoxBlackWindow.Show(((string)Application.Current.FindResource("PresetMatrixFileNumberErrorMessage")),
                    caption, MessageBoxButton.OK);
                e.Cancel = true;
                return;
            }

            string fileNoStr = Path.GetFileNameWithoutExtension(filePath);
            int fileNo = -1;
            try
            {
                // A name that does not parse leaves fileNo at -1, which the range test rejects.
                fileNo = Int32.Parse(fileNoStr);
            }
            catch
            {
                // nothing todo.
            }
            // Only numbers 1 to 9999 are accepted; otherwise the dialog stays open.
            if ((fileNo < 1) || (9999 < fileNo))
            {
                string caption = (string)Application.Current.FindResource("InquireCaption");
                MessageBoxBlackWindow.Show(((string)Application.Current.FindResource("PresetMatrixFileNumberErrorMessage")),
                    caption, MessageBoxButton.OK);
                e.Cancel = true;
                return;
            }

            // Example: "7.pmg" becomes "00000007.PMG" in the chosen folder, and that path is
            // handed back to the caller.
            fileNoStr = string.Format(@"{0:D8}.PMG", fileNo);
            filePath = Path.GetDirectoryName(filePath) + @"\" + fileNoStr;
            dlg.MSDialog.FileName = filePath;
            e.Cancel = false;
        }

        #endregion

        #endregion

        #region Control H (OTHER FILES/CONVERTER FILE)

        #region BUTTON(LOAD FROM CAMERA Button)

        // BUTTON(LOAD FROM CAMERA Button)

        private void OnLoadFromConverterFile()
        {
            App app = (App)Application.Current;

            // A press while either converter transfer is executing is ignored.
            if (pnlOtherFilesConverterFile.SaveToCameraStatus == FtStat.FTSTAT_EXECUTING || pnlOtherFilesConverterFile.LoadFromCameraStatus == FtStat.FTSTAT_EXECUTING)
            {
                return;
            }

            // A shown load failure is cleared to idle by one press.
            if (pnlOtherFilesConverterFile.LoadFromCameraStatus == FtStat.FTSTAT_FAILURE)
            {
                pnlOtherFilesConverterFile.LoadFromCameraStatus = FtStat.FTSTAT_IDLE;
                CommandManager.InvalidateRequerySuggested();
                return;
            }

            pnlOtherFilesConverterFile.LoadFromCameraStatus = FtStat.FTSTAT_IDLE;

            // Out-of-range camera numbers skip the dialog and leave the status idle.
            if ((0 <= MsuCameraNo) && (MsuCameraNo <= app.Cna.CameraCount))
            {
                new FileDialogEx.FileDialogControlEx.WindowWrapper((new System.Windows.Interop.WindowInteropHelper(this)).Handle);
                // A save-type dialog for .CAL files, defaulting to the eight-digit form the
                // closing handler enforces.
                CnaCamFileDialogControl MappingEditorResource_FileDialog = new CnaCamFileDialogControl
                {
                    FileDlgType = Win32Types.FileDialogType.SaveFileDlg,
                    FileDlgCaption = "Load from Camera",
                    FileDlgFilter = "Converter file (*.CAL)|*.CAL",
                    FileDlgDefaultExt = "CAL",
                    FileDlgFileName = "00000001.CAL",
                    FileDlgInitialDirectory = app.ConverterFileFolder,
                    FileDlgRestoreDirectory = true
                };

                MappingEditorResource_FileDialog.EventClosingDialog += new System.ComponentModel.CancelEventHandler(SaveConverterFileDialog_FileOk);
                System.Windows.Forms.DialogResult dialogResult = MappingEditorResource_FileDialog.ShowDialog();
                string filePath = MappingEditorResource_FileDialog.MSDialog.FileName;
                MappingEditorResource_FileDialog.Dispose();
                if (dialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    // The converter folder is remembered on App for the next dialog.
                    app.ConverterFileFolder = Path.GetDirectoryName(filePath);

                    // Executing is shown for the whole camera read, which keeps the guard above
                    // closed against further presses.
                    pnlOtherFilesConverterFile.LoadFromCameraStatus = FtStat.FTSTAT_EXECUTING;
                    CommandManager.InvalidateRequerySuggested();
                    ConverterFile converterFile = new ConverterFile();
                    // The file number chosen on the panel is 1-based: entry ci - 1 of the camera's
                    // converter file names goes with it, so ci 1 uses index 0 and ci must be at
                    // least 1.
                    int ci = pnlOtherFilesConverterFile.TransferSelectFileNo;
                    // Success is set as soon as the camera read succeeds, so a later disk error
                    // only shows a message and the status stays success.
                    if (converterFile.LoadFromCamera(app.Cna, MsuCameraNo, ci, app.Cna.CnaValueArray[MsuCameraNo].ConverterfileName[ci - 1].m_value) == true)
                    {
                        pnlOtherFilesConverterFile.LoadFromCameraStatus = FtStat.FTSTAT_SUCCESS;
                        CommandManager.InvalidateRequerySuggested();
                        try
                        {
                            // File.Create replaces any existing file, and the using block closes
                            // it even if WriteToFile throws.
                            using (BinaryWriter file = new BinaryWriter(File.Create(filePath), Encoding.ASCII))
                            {
                                converterFile.WriteToFile(file);
                            }
                        }
                        catch
                        {
                            // Any exception from creating or writing the file shows the converter
                            // write error with the path.
                            string caption = (string)Application.Current.FindResource("ErrorCaption");
                            MessageBoxBlackWindow.Show(string.Format(((string)Application.Current.FindResource("ConverterFileWriteErrorMessage")),
                                filePath), caption, MessageBoxButton.OK);
                        }
                    }
                    else // ConverterFile.LoadFromCamera has failed.
                    {
                        // Causes Access Camera error in download. To be on the safe side, reinitialize ConverterFile object.
                        pnlOtherFilesConverterFile.LoadFromCameraStatus = FtStat.FTSTAT_FAILURE;
                        // On a failed camera read the status becomes failure and nothing is
                        // written; the next press only clears it.
                        converterFile = null;
                        CommandManager.InvalidateRequerySuggested();
                        return;
                    }
                }
            }
        }

        void SaveConverterFileDialog_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Runs as the converter dialog closes; e.Cancel keeps it open for a corrected name.
            CnaCamFileDialogControl dlg = (CnaCamFileDialogControl)sender;

            string filePath = dlg.MSDialog.FileName;
            // A missing extension is allowed, and the comparison ignores case, so only a different
            // extension is rejected.
            if (!String.IsNullOrEmpty(Path.GetExtension(filePath)) && (String.Compare(Path.GetExtension(filePath), ".CAL", true) != 0))
            {
                string caption = (string)Application.Current.FindResource("InquireCaption");
                MessageBoxBlackWindow.Show(string.Format(((string)Application.Current.FindResource("ConverterFileNumberErrorMessage")), ".CAL"),
                    caption, MessageBoxButton.OK);
                e.Cancel = true;
                return;
            }

            string fileNoStr = Path.GetFileNameWithoutExtension(filePath);
            int fileNo = -1;
            try
            {
                // A name that does not parse leaves fileNo at -1, which the range test below
                // rejects.
                fileNo = Int32.Parse(fileNoStr);
            }
            catch
            {
                // nothing todo.
            }
            // Only numbers 1 to 9999 are accepted, the same range as the reference and preset
            // matrix dialogs.
            if ((fileNo < 1) || (9999 < fileNo))
            {
                string caption = (string)Application.Current.FindResource("InquireCaption");
                MessageBoxBlackWindow.Show(string.Format(((string)Application.Current.FindResource("ConverterFileNumberErrorMessage")), ".CAL"),
                    caption, MessageBoxButton.OK);
                e.Cancel = true;
                return;
            }
            // Example: "123.cal" becomes "00000123.CAL" in the chosen folder, which is the path
            // the load handler then writes.
            fileNoStr = string.Format(@"{0:D8}.CAL", fileNo);
            filePath = Path.GetDirectoryName(filePath) + @"\" + fileNoStr;
            dlg.MSDialog.FileName = filePath;
            e.Cancel = false;
        }

        #endregion
        #endregion

        #endregion

        #endregion
    }
}
