/*
 * Scene group file commands of the main window: the file, edit and export commands are enabled
 * only in initialized scene file mode, and most also need an open MsuSceneGroup, on which their
 * Executed handlers act. Files are chosen through CnaCamFileDialogControl, and each successful
 * choice saves its folder back to app.SnapFileFolder. Opening a file and loading from the camera
 * both run _CloseSceneFileCommandExecuted first and stop if it returns false, and Save turns into
 * Save As when the group has no path yet. The two camera transfers keep their state in
 * LoadFromCameraSceneFileStatus and SaveToCameraSceneFileStatus and block each other while either
 * is executing. CSV export and expand/collapse walk the expanders in spSceneFileCenter.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Input;
using Win32Types;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MiniSceneIF;
using Telririx.Common.MsuDispatcher;
using Telririx.Common.MsuResources;
using Telririx.CommonControls;

namespace Telririx.Msupc1
{
    public partial class MsuWindow
    {
        #region SceneFile Command

        private void StoreSceneFileCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Store and Load need no open group, only initialized scene file mode.
            e.CanExecute = (IsSceneFileMode && IsSceneFileInitialized);
        }
        private void StoreSceneFileCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            //カメラのシーンメモリーへのストアモードを切り替える
            ((App)Application.Current).Cna.SetSceneStoreOn();
        }

        private void LoadSceneFileCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = (IsSceneFileMode && IsSceneFileInitialized);
        }
        private void LoadSceneFileCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // The bool result is dropped here; the requery runs whether the load succeeded, failed
            // or was cancelled.
            _LoadSceneFileCommandExecuted();

            CommandManager.InvalidateRequerySuggested(); //メニューやツールバーの状態を再評価させる
        }
        /// <summary>
        /// Returns true only when a file was chosen, the open group was closed and the new file was
        /// read; every other path returns false.
        /// </summary>
        private bool _LoadSceneFileCommandExecuted()
        {
            var app = (App)Application.Current;

            // Starts in the last folder used and accepts only existing .SCG files.
            var scnFileDlg = new CnaCamFileDialogControl()
            {
                FileDlgType = FileDialogType.OpenFileDlg,
                FileDlgCaption = "Open File",
                FileDlgFilter = "Scene group file (*.SCG)|*.SCG",
                FileDlgDefaultExt = "SCG",
                FileDlgCheckFileExists = true,
                FileDlgInitialDirectory = app.SnapFileFolder,
                FileDlgRestoreDirectory = true,
            };
            var result = scnFileDlg.ShowDialog();
            // FileName is read before Dispose, because the control is gone afterwards; on cancel
            // it is read but not used.
            var filedlgPath = scnFileDlg.MSDialog.FileName;
            scnFileDlg.Dispose();

            // Cancel returns false before the saved folder or the open group is touched.
            if (result != System.Windows.Forms.DialogResult.OK)
            {
                return false;
            }
            //アプリケーションのオプション設定に保存する
            app.SnapFileFolder = Path.GetDirectoryName(filedlgPath);

            //開いているシーンファイルを閉じる（未保存なら保存を問い合わせる）
            if (!_CloseSceneFileCommandExecuted())
            {
                // If closing is refused, the new file is not read, although the folder was already
                // saved above.
                return false;
            }

            // The window is disabled and the wait cursor forced during the read; both are reset
            // after ReadScg returns.
            EnableMsuWindow(false);
            Mouse.OverrideCursor = Cursors.Wait;

            // The new group replaces MsuSceneGroup only if ReadScg returns true; if it fails, the
            // previous group has already gone through the close step.
            var scg = new MsuSceneGroup(app.Cna, this);
            bool read = scg.ReadScg(filedlgPath);
            if (read)
            {
                MsuSceneGroup = scg;
                MsuSceneGroup.SetScgControl();
            }

            Mouse.OverrideCursor = null;
            EnableMsuWindow(true);

            return read;
        }

        private void SaveSceneFileCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Save, Save As and Close need an open group on top of initialized scene file mode.
            e.CanExecute = (IsSceneFileMode && IsSceneFileInitialized && MsuSceneGroup != null);
        }
        private void SaveSceneFileCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            _SaveSceneFileCommandExecuted();
        }
        /// <summary>
        /// Returns false when the write or the Save As fails or is cancelled, and true otherwise.
        /// </summary>
        private bool _SaveSceneFileCommandExecuted()
        {
            if (MsuSceneGroup != null)
            {
                // A group without a file path has to be named first, so Save becomes Save As.
                if (string.IsNullOrEmpty(MsuSceneGroup.m_scgPath))
                {
                    return _SaveAsSceneFileCommandExecuted();
                }
                // Writes with a null path argument, unlike Save As, which passes the chosen path.
                if (!MsuSceneGroup.WriteScg(null))
                {
                    return false;
                }
                // The dirty flag is cleared only after a successful write, so a failed write keeps
                // the unsaved state.
                MsuSceneGroup.ClearDirtyScg();
            }

            // With no group open, true is returned because nothing needs saving.
            return true;
        }

        private void SaveAsSceneFileCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = (IsSceneFileMode && IsSceneFileInitialized && MsuSceneGroup != null);
        }
        private void SaveAsSceneFileCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            _SaveAsSceneFileCommandExecuted();
        }
        /// <summary>
        /// Returns false on cancel or a failed write, and true when the file was written or no
        /// group is open.
        /// </summary>
        private bool _SaveAsSceneFileCommandExecuted()
        {
            var app = (App)Application.Current;

            if (MsuSceneGroup != null)
            {
                // Suggests 00000001.SCG in the last folder used.
                var scnFileDlg = new CnaCamFileDialogControl()
                {
                    FileDlgType = FileDialogType.SaveFileDlg,
                    FileDlgCaption = "Save As",
                    FileDlgFilter = "Scene group file (*.SCG)|*.SCG",
                    FileDlgDefaultExt = "SCG",
                    FileDlgFileName = "00000001.SCG",
                    FileDlgInitialDirectory = app.SnapFileFolder,
                    FileDlgRestoreDirectory = true,
                };
                var result = scnFileDlg.ShowDialog();
                var filedlgPath = scnFileDlg.MSDialog.FileName;
                scnFileDlg.Dispose();

                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    //アプリケーションのオプション設定に保存する
                    app.SnapFileFolder = Path.GetDirectoryName(filedlgPath);

                    // The chosen path is upper-cased before writing, e.g. c:\scenes\a.scg becomes
                    // C:\SCENES\A.SCG.
                    if (!MsuSceneGroup.WriteScg(filedlgPath.ToUpper()))
                    {
                        return false;
                    }
                    MsuSceneGroup.ClearDirtyScg();
                    // ShowFileInfo runs after a Save As write, which plain Save does not do.
                    MsuSceneGroup.ShowFileInfo();
                }
                else
                {
                    // Cancel returns false, the same as a failed write.
                    return false;
                }
            }

            return true;
        }

        private void CloseSceneFileCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = (IsSceneFileMode && IsSceneFileInitialized && MsuSceneGroup != null);
        }
        private void CloseSceneFileCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // The result is ignored; the requery rechecks the commands that need an open group.
            _CloseSceneFileCommandExecuted();
            CommandManager.InvalidateRequerySuggested();
        }

        private void LoadFromCameraSceneFileCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Needs MsuCameraNo of 0 or above, and is blocked while either camera transfer is
            // executing.
            e.CanExecute = (IsSceneFileMode && IsSceneFileInitialized && MsuCameraNo >= 0
                && LoadFromCameraSceneFileStatus != FtStat.FTSTAT_EXECUTING && SaveToCameraSceneFileStatus != FtStat.FTSTAT_EXECUTING);
        }
        private void LoadFromCameraSceneFileCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            var app = (App)Application.Current;

            //開いているシーンファイルを閉じる（未保存なら保存を問い合わせる）
            if (!_CloseSceneFileCommandExecuted())
            {
                // Nothing is loaded if the close step returns false.
                return;
            }

            // The new group is kept only on CS_OK, so any other result leaves MsuSceneGroup as the
            // close step left it.
            var scg = new MsuSceneGroup(app.Cna, this);
            // Marked executing before the call; the final state is set by the switch and picked up
            // by the requery at the end.
            LoadFromCameraSceneFileStatus = FtStat.FTSTAT_EXECUTING;
            switch (scg.LoadFromCameraScg(MsuCameraNo))
            {
                case CommandStatus.CS_OK:
                    LoadFromCameraSceneFileStatus = FtStat.FTSTAT_SUCCESS;
                    MsuSceneGroup = scg;
                    MsuSceneGroup.SetScgControl();
                    break;

                // CS_NG records failure and discards the new group.
                case CommandStatus.CS_NG:
                    LoadFromCameraSceneFileStatus = FtStat.FTSTAT_FAILURE;
                    break;

                // Any other status resets to idle, so it counts as neither success nor failure.
                default:
                    LoadFromCameraSceneFileStatus = FtStat.FTSTAT_IDLE;
                    break;
            }
            CommandManager.InvalidateRequerySuggested();
        }

        private void SaveToCameraSceneFileCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = (IsSceneFileMode && IsSceneFileInitialized && MsuCameraNo >= 0 && MsuSceneGroup != null
                && LoadFromCameraSceneFileStatus != FtStat.FTSTAT_EXECUTING && SaveToCameraSceneFileStatus != FtStat.FTSTAT_EXECUTING);
        }
        private void SaveToCameraSceneFileCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            SaveToCameraSceneFileStatus = FtStat.FTSTAT_EXECUTING;
            // Relies on the CanExecute check for a non-null MsuSceneGroup.
            switch (MsuSceneGroup.SaveToCameraScg(MsuCameraNo))
            {
                case CommandStatus.CS_OK:
                // CS_OK_RESET also counts as success for the save, while the load treats only
                // CS_OK as success.
                case CommandStatus.CS_OK_RESET:
                    SaveToCameraSceneFileStatus = FtStat.FTSTAT_SUCCESS;
                    break;

                case CommandStatus.CS_NG:
                    SaveToCameraSceneFileStatus = FtStat.FTSTAT_FAILURE;
                    break;

                default:
                    SaveToCameraSceneFileStatus = FtStat.FTSTAT_IDLE;
                    break;
            }
            CommandManager.InvalidateRequerySuggested();
        }

        #endregion

        #region SceneFile Edit Command

        private void CopySceneFileCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Copy, Paste and Select All need an open group with a selection, as reported by
            // IsSelect.
            e.CanExecute = (IsSceneFileMode && IsSceneFileInitialized && MsuSceneGroup != null && MsuSceneGroup.IsSelect());
        }
        private void CopySceneFileCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            MsuSceneGroup.CopyScg();
            // Requery so the edit commands' CanExecute is checked again after the change.
            CommandManager.InvalidateRequerySuggested();
        }

        private void PasteSceneFileCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = (IsSceneFileMode && IsSceneFileInitialized && MsuSceneGroup != null && MsuSceneGroup.IsSelect());
        }
        private void PasteSceneFileCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            MsuSceneGroup.PasteScg();
            CommandManager.InvalidateRequerySuggested();
        }

        private void UndoSceneFileCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Undo needs at least one undo step and a non-null undo buffer.
            e.CanExecute = (IsSceneFileMode && IsSceneFileInitialized && MsuSceneGroup != null
                && MsuSceneGroup.UndoNo > 0 && MsuSceneGroup.UndoBuffer != null);
        }
        private void UndoSceneFileCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            MsuSceneGroup.UndoScg();
            CommandManager.InvalidateRequerySuggested();
        }

        private void SelectAllSceneFileCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = (IsSceneFileMode && IsSceneFileInitialized && MsuSceneGroup != null && MsuSceneGroup.IsSelect());
        }
        private void SelectAllSceneFileCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // No requery after Select All, unlike Copy, Paste and Undo.
            MsuSceneGroup.SelectAllScg();
        }

        #endregion

        #region SceneFile Export

        private void ExportSceneFileCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = (IsSceneFileMode && IsSceneFileInitialized && MsuSceneGroup != null);
        }
        private void ExportSceneFileCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // A plain WinForms save dialog without the added panel; it asks before overwriting and
            // adds .csv when the extension is missing.
            System.Windows.Forms.SaveFileDialog dialog = new System.Windows.Forms.SaveFileDialog();
            dialog.Filter = "CSV file (*.csv)|*.csv";
            dialog.RestoreDirectory = true;
            dialog.AddExtension = true;
            dialog.OverwritePrompt = true;
            dialog.FileName = "Untitled.csv";

            // An empty file name is skipped even when the result is OK.
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK && !string.IsNullOrEmpty(dialog.FileName))
            {
                StreamWriter writer = null;
                try
                {
                    writer = new StreamWriter(dialog.FileName);
                    // Any exception from opening or writing is shown in a message box titled by
                    // the ErrorCaption resource; the file is closed in finally but not removed.
                    SceneFileCsvSerialize(MsuSceneGroup, writer);
                }
                catch (Exception ex)
                {
                    string caption = (string)Application.Current.FindResource("ErrorCaption");
                    MessageBoxBlackWindow.Show(ex.Message, caption, MessageBoxButton.OK);
                }
                finally
                {
                    if (writer != null)
                    {
                        writer.Close();
                    }
                }
            }
            // Disposed whether or not a file was chosen.
            dialog.Dispose();
        }

        /// <summary>
        /// シーングループをCSV形式で書き出す（コメント、シーン番号、表示中の各パネルの行）
        /// </summary>
        private void SceneFileCsvSerialize(MsuSceneGroup data, StreamWriter sw)
        {
            // If any part is missing, nothing is written, which leaves an empty file.
            if (data == null || data.m_scgFile == null || data.m_scn == null || sw == null)
            {
                return;
            }

            // Quotes in the comment are doubled as CSV requires, e.g. a"b is written as "Group
            // Comment","a""b"; a null comment gives an empty field.
            sw.WriteLine(string.Format("\"Group Comment\",\"{0}\"", (data.m_scgFile.m_header.m_comment ?? string.Empty).Replace("\"", "\"\"")));

            // Header row with one column per scene that has file data, e.g. file numbers 1 and 2
            // give "Scene No","1","2"; null scenes add no column.
            string header = "\"Scene No\"";
            foreach (MsuScene scn in data.m_scn)
            {
                if (scn != null && scn.m_scnFile != null)
                {
                    header += string.Format(",\"{0}\"", scn.m_scnFile.m_header.m_fileNo);
                }
            }
            sw.WriteLine(header);

            // Panels are written in child order; only Collapsed expanders are skipped, so Hidden
            // ones still export.
            foreach (var child in spSceneFileCenter.Children)
            {
                CustomExpander expander = child as CustomExpander;
                IMiniScenePanel panel = (expander != null) ? expander.Content as IMiniScenePanel : null;
                // panel is non-null only when expander is, which makes the Visibility read safe
                // from null.
                if (panel != null && expander.Visibility != Visibility.Collapsed)
                {
                    // Rows come from the panel already formatted; null adds nothing.
                    string[] rows = panel.GetExportSceneData();
                    if (rows != null)
                    {
                        foreach (string row in rows)
                        {
                            sw.WriteLine(row);
                        }
                    }
                }
            }
        }

        #endregion

        #region SceneFile Expand/Collapse

        private void ExpandAllSceneFileCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Always enabled, even outside scene file mode.
            e.CanExecute = true;
        }
        private void ExpandAllSceneFileCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            ExpandCollapseAllSceneFile(true);
        }

        private void CollapseAllSceneFileCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }
        private void CollapseAllSceneFileCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            ExpandCollapseAllSceneFile(false);
        }

        /// <summary>
        /// シーンファイルのエクスパンダーを全て展開/折りたたみする
        /// </summary>
        private void ExpandCollapseAllSceneFile(bool expand)
        {
            // Walks the direct children of spSceneFileCenter, skipping anything that is not a
            // CustomExpander.
            foreach (var child in spSceneFileCenter.Children)
            {
                CustomExpander expander = child as CustomExpander;
                if (expander != null)
                {
                    // Only expanding calls EventDispatcher.DoEvents before each expander;
                    // collapsing goes straight through.
                    if (expand)
                    {
                        EventDispatcher.DoEvents();
                        App _app = (App)Application.Current;
                        // Stops expanding the rest if the app is gone or exiting after the pumped
                        // events; expanders already opened stay open.
                        if (_app == null || _app.AppExiting)
                        {
                            break;
                        }
                    }
                    expander.IsExpanded = expand;
                }
            }
        }

        #endregion
    }
}
