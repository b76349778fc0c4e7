/*
 * Runs the snap-file tab of the main window. It checks and normalises the names chosen in the save
 * dialog, builds a new group file from the values of checked cameras, and sends the open group
 * file back to cameras. It also copies and pastes selected snap controls through the clipboard
 * with one level of undo, exports the group as CSV, and expands or collapses every section of the
 * left pane. Each action is a CanExecute check plus an executor; button handlers call the
 * command's CanExecute and then the executor, on click or on mouse-down according to
 * App.ButtonTrigger. The actions share the open MsuSnapGroupFile, the anchor column
 * SnapAncherIndex, the MiniSnapPanel rows and the per-camera check panels m_arySnapCameraPanel.
 * After a state change, CommandManager.InvalidateRequerySuggested makes WPF re-run the CanExecute
 * checks.
 */
namespace Telririx.Msupc1
{
    using Telririx.Common.CameraFile;
    using Telririx.Common.CnaClassLibrary;
    using Telririx.Common.MiniSnapIF;
    using Telririx.Common.MsuConverter;
    using Telririx.Common.MsuDispatcher;
    using Telririx.Common.MsuResources;
    using Telririx.CommonControls;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Media;

    public partial class MsuWindow
    {
        #region Tab SnapFile

        /// <summary> 全展開/全折りたたみ処理中 </summary>
        private bool IsSnapFileExpandCollapseAllRunning { get; set; }

        /// <summary>
        /// スナップファイル保存ダイアログのファイル名確認
        /// </summary>
        public void SaveSnapFileDialog_FileOk(object sender, CancelEventArgs e)
        {
            // The chosen name must be a bare number from 1 to 9999, with or without the .SNI
            // extension in any letter case; anything else shows the error message and sets
            // e.Cancel, which keeps the dialog open.
            CnaCamFileDialogControl dialog = (CnaCamFileDialogControl)sender;
            string path = dialog.MSDialog.FileName;
            string extension = Path.GetExtension(path);

            // An empty extension passes here so the user can type just the number; "12.txt" fails
            // because the case-insensitive compare against .SNI is non-zero.
            if (!string.IsNullOrEmpty(extension) && string.Compare(extension, ".SNI", true) != 0)
            {
                string caption = (string)Application.Current.FindResource("InquireCaption");
                MessageBoxBlackWindow.Show((string)Application.Current.FindResource("SnapFileNumberErrorMessage"), caption, MessageBoxButton.OK);
                e.Cancel = true;
                return;
            }

            int number;
            // A name that is not an integer, such as "abc.SNI", becomes -1, so the range check
            // below rejects it just as it rejects 0 or 10000.
            if (!int.TryParse(Path.GetFileNameWithoutExtension(path), out number))
            {
                number = -1;
            }

            if (number < 1 || 9999 < number)
            {
                string caption = (string)Application.Current.FindResource("InquireCaption");
                MessageBoxBlackWindow.Show((string)Application.Current.FindResource("SnapFileNumberErrorMessage"), caption, MessageBoxButton.OK);
                e.Cancel = true;
                return;
            }

            // The number is zero-padded to eight digits, so typing "42" gives "00000042.SNI" in
            // the same folder; that path is written back into the dialog, so its FileName reports
            // the normalised name.
            string fileName = string.Format("{0:D8}.SNI", number);
            path = Path.GetDirectoryName(path) + "\\" + fileName;
            dialog.MSDialog.FileName = path;
            e.Cancel = false;
        }

        private void btnSnapSaveAs_Click(object sender, RoutedEventArgs e)
        {
            // Each button has both a Click and a PreviewMouseLeftButtonDown handler, and
            // App.ButtonTrigger selects which of the two acts, so one press runs the save once.
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                btnSnapSaveAs.Focus();
                // The window is disabled and the wait cursor set before saving; DoEvents lets that
                // state render before SaveAsSnapFile occupies the UI thread, and both are restored
                // after it returns.
                if (SaveAsSnapFileCommand.CanExecute(null, null))
                {
                    EnableMsuWindow(false);
                    Mouse.OverrideCursor = Cursors.Wait;
                    EventDispatcher.DoEvents();
                    SaveAsSnapFile();
                    Mouse.OverrideCursor = null;
                    EnableMsuWindow(true);
                }
            }
        }

        private void btnSnapSaveAs_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Same sequence as btnSnapSaveAs_Click, used when buttons are set to trigger on
            // mouse-down.
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                btnSnapSaveAs.Focus();
                if (SaveAsSnapFileCommand.CanExecute(null, null))
                {
                    EnableMsuWindow(false);
                    Mouse.OverrideCursor = Cursors.Wait;
                    EventDispatcher.DoEvents();
                    SaveAsSnapFile();
                    Mouse.OverrideCursor = null;
                    EnableMsuWindow(true);
                }
            }
        }

        private void SaveToCameraSnapFileCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Sending needs two things: at least one snap file that targets a connected camera
            // whose check panel is ticked, and at least one editable snap control in a category
            // marked visible.
            App _app = (App)Application.Current;
            bool hasCheckedCamera = false;
            bool hasEditableSnap = false;

            if (IsSnapFileMode && IsSnapFileInitialized && MsuSnapGroupFile != null && MsuSnapGroupFile.SnapFiles != null)
            {
                for (int i = 0; i < MsuSnapGroupFile.SnapFiles.Count(); i++)
                {
                    SnapFile file = MsuSnapGroupFile.SnapFiles[i];
                    // m_camNo indexes CnaValueArray directly and must lie in 0..CameraCount; the
                    // check panels are zero-based, so camera 3 uses panel 2, and camera 0 also
                    // maps to panel 0.
                    if (file != null && 0 <= file.m_header.m_camNo && file.m_header.m_camNo <= _app.Cna.CameraCount && _app.Cna.CnaValueArray[(int)file.m_header.m_camNo].Connect)
                    {
                        int panelIndex = file.m_header.m_camNo > 0 ? file.m_header.m_camNo - 1 : 0;
                        if (m_arySnapCameraPanel[panelIndex] != null && m_arySnapCameraPanel[panelIndex].Check)
                        {
                            hasCheckedCamera = true;
                            break;
                        }
                    }
                }

                if (hasCheckedCamera)
                {
                    // This second scan runs only once a target camera was found; it walks every
                    // panel and slot up to SL_MAX_CAMERA_COUNT, and the control's PanelId indexes
                    // SnapFileVisiblity to see whether that category is shown.
                    foreach (IMiniSnapPanel panel in MiniSnapPanel)
                    {
                        if (panel == null)
                        {
                            continue;
                        }
                        for (int t = 0; t < (int)SettingLimit.SL_MAX_CAMERA_COUNT; t++)
                        {
                            IMiniSnap snap = panel.GetControl(t);
                            if (snap != null && snap.Editable && _app.SnapFileVisiblity[(int)snap.PanelId].m_visible)
                            {
                                hasEditableSnap = true;
                                break;
                            }
                        }
                        if (hasEditableSnap)
                        {
                            break;
                        }
                    }
                }
            }

            e.CanExecute = hasCheckedCamera && hasEditableSnap;
        }

        private void _SaveToCameraSnapFileCommandExecuted()
        {
            // Model codes are requested from the cameras so they can be compared with the code
            // stored in each snap file header before anything is sent.
            App _app = (App)Application.Current;

            if (!IsSnapFileMode)
            {
                return;
            }
            if (MsuSnapGroupFile == null || MsuSnapGroupFile.SnapFiles == null)
            {
                return;
            }

            // The two requests are sent one after the other, each followed by a fixed sleep on the
            // UI thread, so the replies can update CnaValueArray before the comparison below reads
            // it.
            _app.Cna.SendCamPwCtrlCom(true, CommandModifier.CM_REL, 0, 0, null, true);
            Thread.Sleep(Cnalib.CAMPW_REPLY_WAIT_TIME);
            _app.Cna.SendExtModelCodeReqCom(true, null, true);
            Thread.Sleep(300);

            // モデルコードが一致しないカメラ
            List<int> mismatchCameras = null;
            // A camera is listed only when it is checked and connected and has a valid
            // ExtModelCode that differs from the file header; a camera whose code has not arrived
            // is never listed.
            for (int i = 0; i < MsuSnapGroupFile.SnapFiles.Count(); i++)
            {
                SnapFile file = MsuSnapGroupFile.SnapFiles[i];
                if (file != null && 0 <= file.m_header.m_camNo && file.m_header.m_camNo <= _app.Cna.CameraCount && _app.Cna.CnaValueArray[(int)file.m_header.m_camNo].Connect)
                {
                    int panelIndex = file.m_header.m_camNo > 0 ? file.m_header.m_camNo - 1 : 0;
                    if (m_arySnapCameraPanel[panelIndex] != null
                        && m_arySnapCameraPanel[panelIndex].Check
                        && _app.Cna.CnaValueArray[(int)file.m_header.m_camNo].ExtModelCode.m_valid
                        && _app.Cna.CnaValueArray[(int)file.m_header.m_camNo].ExtModelCode.m_value != file.m_header.m_extModelCode)
                    {
                        if (mismatchCameras == null)
                        {
                            mismatchCameras = new List<int>();
                        }
                        mismatchCameras.Add((int)file.m_header.m_camNo);
                    }
                }
            }

            if (mismatchCameras != null)
            {
                string caption = (string)Application.Current.FindResource("InquireCaption");
                string message = (string)Application.Current.FindResource("SnapFileModelCodeMismatchInquireMessage");
                string cameras = string.Empty;
                // Camera numbers are joined with " ,": cameras 2 and 5 give "2 ,5", which is
                // appended on a new line after the message text.
                foreach (int cameraNo in mismatchCameras)
                {
                    cameras += string.IsNullOrEmpty(cameras) ? cameraNo.ToString() : string.Format(" ,{0}", cameraNo);
                }
                message = message + "\r\nCamera: " + cameras;
                // Any answer other than OK abandons the send; with no mismatch the send starts
                // without asking.
                if (MessageBoxBlackWindow.Show(message, caption, MessageBoxButton.OKCancel) != MessageBoxResult.OK)
                {
                    return;
                }
            }

            StartSendSnapFilesBt();
        }

        private void SnapFileTransfer_btnSbCancel_Click(object sender, RoutedEventArgs e)
        {
            // Cancel stops both the scan and the send, so the one button ends whichever transfer
            // is running.
            StopScanSnapFilesBt();
            StopSendSnapFilesBt();
        }

        public void EndSnapSendTimer()
        {
            // In MCS mode the camera selected before the transfer is reselected and
            // PrevSnapCameraNumber reset to -1, so a repeated call does not reselect again; then
            // the transfer button style, progress bar and command states are restored.
            if (((App)Application.Current).CnsMode == CnsConnectionSetting.CNS_MCS && PrevSnapCameraNumber > 0)
            {
                CameraSelect(PrevSnapCameraNumber);
                PrevSnapCameraNumber = -1;
            }
            btnSnapTransfer.Style = (Style)Application.Current.FindResource("BlueCustomButtonUnselectedStyle");
            HideProgressStatusBar();
            CommandManager.InvalidateRequerySuggested();
        }

        private void btnSnapTransfer_Click(object sender, RoutedEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                btnSnapTransfer.Focus();
                // The send runs only if the command's own CanExecute check passes at the moment of
                // the press.
                if (SaveToCameraSnapFileCommand.CanExecute(null, null))
                {
                    _SaveToCameraSnapFileCommandExecuted();
                }
            }
        }

        private void btnSnapTransfer_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                btnSnapTransfer.Focus();
                if (SaveToCameraSnapFileCommand.CanExecute(null, null))
                {
                    _SaveToCameraSnapFileCommandExecuted();
                }
            }
        }

        private void LoadFromCameraSnapFileCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            App _app = (App)Application.Current;
            // In MCS mode CnaValueArray holds cameras from index 1 while their check panels start
            // at 0; in other modes only entry 0 and panel 0 are considered.
            bool canExecute = false;

            if (IsSnapFileMode && IsSnapFileInitialized)
            {
                if (_app.CnsMode == CnsConnectionSetting.CNS_MCS)
                {
                    for (int i = 0; i < _app.CameraCount; i++)
                    {
                        int index = i + 1;
                        if (_app.Cna.CnaValueArray[index].Connect && m_arySnapCameraPanel[index - 1] != null && m_arySnapCameraPanel[index - 1].Check)
                        {
                            canExecute = true;
                            break;
                        }
                    }
                }
                else
                {
                    int index = 0;
                    if (_app.Cna.CnaValueArray[index].Connect && m_arySnapCameraPanel[index] != null && m_arySnapCameraPanel[index].Check)
                    {
                        canExecute = true;
                    }
                }
            }

            e.CanExecute = canExecute;
        }

        private void _LoadFromCameraSnapFileCommandExecuted()
        {
            // When a group file is open, SnapFileUnsavedInquire decides whether it may be
            // replaced; a false result leaves it open and no scan starts.
            if (!IsSnapFileMode)
            {
                return;
            }
            if (MsuSnapGroupFile != null && !SnapFileUnsavedInquire())
            {
                return;
            }
            StartScanSnapFilesBt();
        }

        /// <summary>
        /// カメラの値からスナップデータを作成する
        /// </summary>
        private void CopyToSnapData()
        {
            // File numbers count only the cameras that are included: with cameras 1 and 3 checked
            // and connected, camera 1 gets file number 1 and camera 3 gets file number 2.
            App _app = (App)Application.Current;
            List<SnapFile> files = new List<SnapFile>();

            if (_app.CnsMode == CnsConnectionSetting.CNS_MCS)
            {
                int fileNo = 1;
                for (int i = 0; i < _app.CameraCount; i++)
                {
                    int index = i + 1;
                    if (_app.Cna.CnaValueArray[index].Connect && m_arySnapCameraPanel[index - 1] != null && m_arySnapCameraPanel[index - 1].Check)
                    {
                        SnapFile file = new SnapFile();
                        file.InitHeader((byte)index, (byte)fileNo);
                        fileNo++;
                        // The model code is stored in the header only when the camera reported a
                        // valid one, so a later send can compare it with the camera.
                        if (_app.Cna.CnaValueArray[index].ExtModelCode.m_valid)
                        {
                            file.m_header.m_extModelCode = (ushort)_app.Cna.CnaValueArray[index].ExtModelCode.m_value;
                        }
                        file.ReadFromTable(_app.Cna.CnaValueArray[index]);
                        files.Add(file);
                    }
                }
            }
            else
            {
                // Outside MCS mode only the camera at index 0 is read, and its CCU and CHU
                // numbers, when valid, go into the header, where the bridge-mode CSV export reads
                // them for its camera label.
                int fileNo = 1;
                int index = 0;
                if (_app.Cna.CnaValueArray[index].Connect && m_arySnapCameraPanel[index] != null && m_arySnapCameraPanel[index].Check)
                {
                    SnapFile file = new SnapFile();
                    file.InitHeader((byte)index, (byte)fileNo);
                    if (_app.Cna.CnaValueArray[index].CcuCameraNo.m_valid)
                    {
                        file.m_header.m_ccuNo = (byte)_app.Cna.CnaValueArray[index].CcuCameraNo.m_value;
                    }
                    if (_app.Cna.CnaValueArray[index].ChuCameraNo.m_valid)
                    {
                        file.m_header.m_chuNo = (byte)_app.Cna.CnaValueArray[index].ChuCameraNo.m_value;
                    }
                    if (_app.Cna.CnaValueArray[index].ExtModelCode.m_valid)
                    {
                        file.m_header.m_extModelCode = (ushort)_app.Cna.CnaValueArray[index].ExtModelCode.m_value;
                    }
                    file.ReadFromTable(_app.Cna.CnaValueArray[index]);
                    files.Add(file);
                }
            }

            // If no camera qualified, the open group file is kept; otherwise it is closed first
            // and replaced, and the comment box is enabled and filled from the new header.
            if (files.Count > 0)
            {
                SnapGroupFile groupFile = new SnapGroupFile();
                groupFile.InitHeader();
                groupFile.SnapFiles = files.ToArray();
                CloseSnapFile();
                MsuSnapGroupFile = groupFile;
                lblSnapFileName.Content = Path.GetFileName(MsuSnapGroupFile.FilePath);
                tbSnapFileComment.IsEnabled = true;
                tbSnapFileComment.Text = MsuSnapGroupFile.m_header.m_comment;
                tbSnapFileComment.BorderBrush = (Brush)Application.Current.FindResource("brushBlack");
            }
        }

        private void btnSnapCamToPc_Click(object sender, RoutedEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                btnSnapCamToPc.Focus();
                if (LoadFromCameraSnapFileCommand.CanExecute(null, null))
                {
                    _LoadFromCameraSnapFileCommandExecuted();
                }
            }
        }

        private void btnSnapCamToPc_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                btnSnapCamToPc.Focus();
                if (LoadFromCameraSnapFileCommand.CanExecute(null, null))
                {
                    _LoadFromCameraSnapFileCommandExecuted();
                }
            }
        }
        #endregion

        #region SnapFile Edit Command
        private void CopySnapFileCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            bool canExecute = false;

            // Copy is allowed when the anchor column has at least one visible, selected and
            // editable snap control; ExportSnapData applies the same test.
            if (IsSnapFileMode && IsSnapFileInitialized && MsuSnapGroupFile != null && SnapAncherIndex >= 0)
            {
                foreach (IMiniSnapPanel panel in MiniSnapPanel)
                {
                    if (panel == null)
                    {
                        continue;
                    }
                    IMiniSnap snap = panel.GetControl(SnapAncherIndex);
                    if (snap != null && snap.Visible && snap.Select && snap.Editable)
                    {
                        canExecute = true;
                        break;
                    }
                }
            }

            e.CanExecute = canExecute;
        }

        private void CopySnapFileCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            _CopySnapFileCommandExecuted();
        }

        private void _CopySnapFileCommandExecuted()
        {
            // When ExportSnapData returns null the clipboard is not touched, so its previous
            // contents stay.
            DataObject data = ExportSnapData();
            if (data != null)
            {
                Clipboard.Clear();
                // Passing true asks the clipboard to keep the data after the application exits.
                Clipboard.SetDataObject(data, true);
                CommandManager.InvalidateRequerySuggested();
            }
        }

        /// <summary>
        /// 選択中のスナップデータをクリップボード用に取り出す
        /// </summary>
        public DataObject ExportSnapData()
        {
            // Returns null when no group file is open, no column is anchored, or no control in
            // that column passes the test and yields export data.
            if (MsuSnapGroupFile == null)
            {
                return null;
            }
            if (SnapAncherIndex < 0)
            {
                return null;
            }

            List<SnapDataCB> snapDataList = null;
            foreach (IMiniSnapPanel panel in MiniSnapPanel)
            {
                if (panel == null)
                {
                    continue;
                }
                IMiniSnap snap = panel.GetControl(SnapAncherIndex);
                if (snap != null && snap.Visible && snap.Select && snap.Editable)
                {
                    SnapDataCB snapData = snap.Export();
                    if (snapData != null)
                    {
                        // Each export is tagged with the model code of the file it came from, so
                        // ImportSnapData can warn when pasting into a file of another model.
                        snapData.ExtModelCode = snap.SnfValue.m_header.m_extModelCode;
                        if (snapDataList == null)
                        {
                            snapDataList = new List<SnapDataCB>();
                        }
                        snapDataList.Add(snapData);
                    }
                }
            }

            DataObject data = null;
            if (snapDataList != null)
            {
                // The list travels under the custom format name "PC-MSU SnapData", which both the
                // paste check and ImportSnapData look for.
                data = new DataObject(DataFormats.GetDataFormat("PC-MSU SnapData").Name, snapDataList);
            }
            return data;
        }

        private void PasteSnapFileCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            bool canExecute = false;

            // Paste is offered only when a column is anchored and the clipboard holds data in the
            // snap format; the data itself is not read here.
            if (IsSnapFileMode && IsSnapFileInitialized && MsuSnapGroupFile != null && SnapAncherIndex >= 0)
            {
                DataFormat format = DataFormats.GetDataFormat("PC-MSU SnapData");
                IDataObject data = Clipboard.GetDataObject();
                if (data != null && data.GetDataPresent(format.Name))
                {
                    canExecute = true;
                }
            }

            e.CanExecute = canExecute;
        }

        private void PasteSnapFileCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            _PasteSnapFileCommandExecuted();
        }

        private void _PasteSnapFileCommandExecuted()
        {
            // Pastes into the anchor column; the boolean result of ImportSnapData is not used.
            IDataObject data = Clipboard.GetDataObject();
            ImportSnapData(SnapAncherIndex, data);
            CommandManager.InvalidateRequerySuggested();
        }

        /// <summary>
        /// クリップボードのスナップデータを取り込む
        /// </summary>
        public bool ImportSnapData(int snap_index, IDataObject data)
        {
            // Returns false when no file is open, the column is negative or the user declines the
            // model-code warning, and true otherwise, even when nothing was imported.
            if (MsuSnapGroupFile == null)
            {
                return false;
            }
            if (snap_index < 0)
            {
                return false;
            }

            DataFormat format = DataFormats.GetDataFormat("PC-MSU SnapData");
            if (data != null && data.GetDataPresent(format.Name))
            {
                List<SnapDataCB> snapDataList = (List<SnapDataCB>)data.GetData(format.Name);
                if (snapDataList != null && snapDataList.Count() > 0)
                {
                    // モデルコード確認
                    foreach (SnapDataCB snapData in snapDataList)
                    {
                        if (snapData == null)
                        {
                            continue;
                        }
                        // Each entry's Id picks the panel row and snap_index the column. The loop
                        // ends at the first entry that reaches a control: a matching model code
                        // goes on to import, a mismatch asks once, OK goes on and any other answer
                        // returns false.
                        IMiniSnapPanel panel = MiniSnapPanel[(int)snapData.Id];
                        if (panel == null)
                        {
                            continue;
                        }
                        IMiniSnap snap = panel.GetControl(snap_index);
                        if (snap == null)
                        {
                            continue;
                        }
                        if (snapData.ExtModelCode == snap.SnfValue.m_header.m_extModelCode)
                        {
                            break;
                        }
                        string caption = (string)Application.Current.FindResource("InquireCaption");
                        if (MessageBoxBlackWindow.Show((string)Application.Current.FindResource("SnapFileModelCodeMismatchInquireMessage"), caption, MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                        {
                            break;
                        }
                        return false;
                    }

                    bool isChanged = false;
                    List<SnapDataCB> undoList = null;
                    foreach (SnapDataCB snapData in snapDataList)
                    {
                        if (snapData == null)
                        {
                            continue;
                        }
                        // Every pasted entry is marked dirty before import, including entries
                        // whose panel or control turns out to be missing.
                        snapData.IsDirty = true;
                        IMiniSnapPanel panel = MiniSnapPanel[(int)snapData.Id];
                        if (panel == null)
                        {
                            continue;
                        }
                        IMiniSnap snap = panel.GetControl(snap_index);
                        if (snap != null && snap.Visible)
                        {
                            SnapDataCB undoData = null;
                            // Import reports whether the control changed and hands back through
                            // undoData the values it replaced; these are gathered so the whole
                            // paste can be undone as one step.
                            if (snap.Import(snapData, ref undoData))
                            {
                                isChanged = true;
                                if (undoData != null)
                                {
                                    if (undoList == null)
                                    {
                                        undoList = new List<SnapDataCB>();
                                    }
                                    undoList.Add(undoData);
                                }
                            }
                        }
                    }

                    // The new list replaces any earlier buffer, so only the latest paste or undo
                    // can be reverted; a paste that replaced nothing leaves the old buffer in
                    // place.
                    if (undoList != null && undoList.Count() > 0)
                    {
                        SetSnapUndoBuffer(snap_index, undoList);
                    }
                    if (isChanged)
                    {
                        MsuSnapGroupFile.IsDirty = true;
                    }
                }
            }
            return true;
        }

        private void UndoSnapFileCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = IsSnapFileMode && IsSnapFileInitialized && MsuSnapGroupFile != null && SnapUndoIndex >= 0 && SnapUndoBuffer != null && SnapUndoBuffer.Count() > 0;
        }

        private void UndoSnapFileCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            _UndoSnapFileCommandExecuted();
        }

        private void _UndoSnapFileCommandExecuted()
        {
            UndoSnap();
            CommandManager.InvalidateRequerySuggested();
        }

        /// <summary>
        /// 直前の編集を元に戻す
        /// </summary>
        public bool UndoSnap()
        {
            // Returns false only when no group file is open; an empty or missing buffer is not an
            // error and returns true.
            if (MsuSnapGroupFile == null)
            {
                return false;
            }

            if (SnapUndoIndex >= 0 && SnapUndoBuffer != null && SnapUndoBuffer.Count() > 0)
            {
                bool isChanged = false;
                List<SnapDataCB> redoList = null;
                bool isAddSelect = false;
                IMiniSnap firstSnap = null;

                // SkipSnapFileBt is raised while the saved values are re-imported and lowered
                // after the loop.
                SkipSnapFileBt = true;
                foreach (SnapDataCB snapData in SnapUndoBuffer)
                {
                    if (snapData == null)
                    {
                        continue;
                    }
                    IMiniSnapPanel panel = MiniSnapPanel[(int)snapData.Id];
                    if (panel == null)
                    {
                        continue;
                    }
                    IMiniSnap snap = panel.GetControl(SnapUndoIndex);
                    if (snap == null)
                    {
                        continue;
                    }
                    SnapDataCB redoData = null;
                    // Importing the saved values hands back the values they overwrite; those
                    // become the new buffer, so a second undo brings the paste back.
                    if (snap.Import(snapData, ref redoData))
                    {
                        isChanged = true;
                        if (redoData != null)
                        {
                            if (redoList == null)
                            {
                                redoList = new List<SnapDataCB>();
                            }
                            redoList.Add(redoData);
                        }
                        // The first restored control replaces the current selection and each later
                        // one is added to it, so all restored controls end up selected.
                        SelectSnap(snap, false, isAddSelect);
                        isAddSelect = true;
                        if (firstSnap == null)
                        {
                            firstSnap = snap;
                        }
                    }
                }

                if (isChanged)
                {
                    if (redoList != null && redoList.Count() > 0)
                    {
                        SetSnapUndoBuffer(SnapUndoIndex, redoList);
                    }
                    // A dirty file returns to the flag saved in SnapUndoDirty; a clean file
                    // becomes dirty, since undoing changes it.
                    if (MsuSnapGroupFile.IsDirty)
                    {
                        MsuSnapGroupFile.IsDirty = SnapUndoDirty;
                    }
                    else
                    {
                        MsuSnapGroupFile.IsDirty = true;
                    }
                    // The undone column becomes the basis column, and the first restored control
                    // is scrolled into view.
                    SnapBasisIndex = SnapUndoIndex;
                    if (firstSnap != null)
                    {
                        DoBringIntoView(firstSnap.GetControlUI());
                    }
                }
                SkipSnapFileBt = false;
            }
            return true;
        }

        public void SetSnapUndoBuffer(int snap_index, List<SnapDataCB> undo_buff)
        {
            // Storing a buffer also requeries commands, so the undo button follows at once.
            SnapUndoIndex = snap_index;
            SnapUndoBuffer = undo_buff;
            CommandManager.InvalidateRequerySuggested();
        }

        public void ClearSnapUndoBuffer()
        {
            // Drops the single undo level and its saved dirty flag; afterwards
            // UndoSnapFileCommandCanExecute reports false.
            SnapUndoBuffer = null;
            SnapUndoIndex = -1;
            SnapUndoDirty = false;
            CommandManager.InvalidateRequerySuggested();
        }

        private void SelectAllSnapFileCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = IsSnapFileMode && IsSnapFileInitialized && MsuSnapGroupFile != null && !(SnapAncherIndex < 0);
        }

        private void SelectAllSnapFileCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            if (IsSnapFileMode && IsSnapFileInitialized && MsuSnapGroupFile != null && SnapAncherIndex >= 0)
            {
                // Selects every visible control in the anchor column, editable or not; controls
                // already selected are left as they are.
                foreach (IMiniSnapPanel panel in MiniSnapPanel)
                {
                    if (panel == null)
                    {
                        continue;
                    }
                    IMiniSnap snap = panel.GetControl(SnapAncherIndex);
                    if (snap != null && snap.Visible && !snap.Select)
                    {
                        snap.Select = true;
                    }
                }
            }
            CommandManager.InvalidateRequerySuggested();
        }
        #endregion

        #region SnapFile Export
        private void ExportSnapFileCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = IsSnapFileMode && MsuSnapGroupFile != null;
        }

        private void ExportSnapFileCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // The CSV is written through a Windows Forms save dialog that asks before overwriting
            // an existing file.
            System.Windows.Forms.SaveFileDialog dialog = new System.Windows.Forms.SaveFileDialog();
            dialog.Filter = "CSV file (*.csv)|*.csv";
            dialog.RestoreDirectory = true;
            dialog.AddExtension = true;
            dialog.OverwritePrompt = true;
            dialog.FileName = "Untitled.csv";

            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string path = dialog.FileName;
                if (string.IsNullOrEmpty(path))
                {
                    dialog.Dispose();
                    return;
                }

                StreamWriter writer = null;
                try
                {
                    // The finally block disposes the dialog and closes the writer on every exit
                    // from the try, including the returns, so the dispose after the if is reached
                    // only when the dialog was not confirmed.
                    writer = new StreamWriter(path);
                    SnapFileCsvSerialize(MsuSnapGroupFile, writer);
                    return;
                }
                catch (InvalidOperationException ex)
                {
                    // An InvalidOperationException is shown with the ErrorCaption resource; for
                    // any other exception the caption is looked up with TryFindResource and the
                    // message is shown only when it is found.
                    string caption = (string)Application.Current.FindResource("ErrorCaption");
                    MessageBoxBlackWindow.Show(ex.Message, caption, MessageBoxButton.OK);
                    return;
                }
                catch (Exception ex)
                {
                    string caption = (string)Application.Current.TryFindResource("ErrorCaption");
                    if (caption != null)
                    {
                        MessageBoxBlackWindow.Show(ex.Message, caption, MessageBoxButton.OK);
                    }
                    return;
                }
                finally
                {
                    dialog.Dispose();
                    if (writer != null)
                    {
                        writer.Close();
                    }
                }
            }
            dialog.Dispose();
        }

        /// <summary>
        /// スナップファイルをCSV形式で書き出す
        /// </summary>
        private void SnapFileCsvSerialize(SnapGroupFile data, StreamWriter sw)
        {
            App _app = (App)Application.Current;

            // Nothing is written for a null group file, file list or writer. Otherwise the first
            // line holds the group comment, null treated as empty, with inner quotes doubled, so
            // a"b is written as "Group Comment","a""b".
            if (data == null || data.SnapFiles == null || sw == null)
            {
                return;
            }

            string line = string.Format("\"Group Comment\",\"{0}\"", (data.m_header.m_comment ?? string.Empty).Replace("\"", "\"\""));
            sw.WriteLine(line);

            string header = "\"Camera No\"";
            // In bridge mode the header has one camera column, labelled from the CCU and CHU
            // numbers of the first snap file only; in other modes there is one quoted column for
            // each non-null file, holding its camera number.
            if (_app.CnsMode == CnsConnectionSetting.CNS_BRIDGE)
            {
                BridgeCameraNoStringMultiValueConverter converter = new BridgeCameraNoStringMultiValueConverter();
                string cameraNo = (string)converter.Convert(new object[] { data.SnapFiles[0].m_header.m_ccuNo, data.SnapFiles[0].m_header.m_chuNo }, null, null, null);
                header += string.Format(",\"{0}\"", cameraNo);
            }
            else
            {
                foreach (SnapFile file in data.SnapFiles)
                {
                    if (file != null)
                    {
                        header += string.Format(",\"{0}\"", file.m_header.m_camNo);
                    }
                }
            }
            sw.WriteLine(header);

            // Rows come only from panels whose parent is a CustomExpander that is not collapsed;
            // panels in a collapsed section or under another parent are left out.
            List<string[]> rows = new List<string[]>();
            foreach (IMiniSnapPanel panel in m_aryMiniSnapPanel)
            {
                if (panel == null)
                {
                    continue;
                }
                CustomExpander expander = ((FrameworkElement)panel).Parent as CustomExpander;
                if (expander != null && expander.Visibility != Visibility.Collapsed)
                {
                    string[] panelRows = panel.GetExportSnapData();
                    if (panelRows != null)
                    {
                        rows.Add(panelRows);
                    }
                }
            }

            for (int i = 0; i < rows.Count; i++)
            {
                // Each string from GetExportSnapData is written as its own line exactly as
                // returned, so any quoting of the data rows comes from the panels.
                for (int j = 0; j < rows[i].Length; j++)
                {
                    sw.WriteLine(rows[i][j]);
                }
            }
        }
        #endregion

        #region SnapFile Expand/Collapse
        private void ExpandAllSnapFileCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Expanding and collapsing all sections is available in every state.
            e.CanExecute = true;
        }

        private void ExpandAllSnapFileCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            ExpandCollapseAllSnapFile(true);
        }

        private void CollapseAllSnapFileCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void CollapseAllSnapFileCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            ExpandCollapseAllSnapFile(false);
        }

        /// <summary>
        /// スナップファイル左ペインのエクスパンダーを全て展開/折りたたみする
        /// </summary>
        private void ExpandCollapseAllSnapFile(bool expand)
        {
            // The flag is set for the whole pass and cleared after the loop, including when the
            // loop stops early.
            IsSnapFileExpandCollapseAllRunning = true;
            for (int i = 0; i < spSnapFileLeft.Children.Count; i++)
            {
                // GetType compares the exact type, so only children whose type is CustomExpander
                // itself are changed, not derived types.
                if (spSnapFileLeft.Children[i].GetType() == typeof(CustomExpander))
                {
                    if (expand)
                    {
                        // When expanding, pending messages are processed before each section
                        // opens, so the window keeps handling input and layout between sections;
                        // if the application starts exiting meanwhile, the loop stops and the
                        // remaining sections are left as they were.
                        EventDispatcher.DoEvents();
                        App _app = (App)Application.Current;
                        if (_app == null || _app.AppExiting)
                        {
                            break;
                        }
                    }
                    ((CustomExpander)spSnapFileLeft.Children[i]).IsExpanded = expand;
                }
            }
            IsSnapFileExpandCollapseAllRunning = false;
        }
        #endregion
    }
}
