/*
 * Implements the MSU window's System Management file tools. It moves converter (*.CAL) and SR-Live
 * metadata files between local disk and the selected camera, edits a local converter file's header
 * comment, polls the camera for file information on a timer, and sets up and exports the Overview
 * tab as CSV. Each camera transfer follows the same steps: refuse to run while either transfer
 * direction of the panel is executing, let a click on a failed panel only clear the failure, pick
 * a file, then set the panel status to EXECUTING and then to SUCCESS or FAILURE. Each status
 * change is followed by CommandManager.InvalidateRequerySuggested so command-bound buttons
 * re-query their state. Local converter editing shares m_edit_converter_file_path: open sets it,
 * save and save-as reread that file and replace its header comment with the camera's
 * EditConverterFileName value, and close clears it. The file scan timer sends one queued command
 * per tick, keeping its position and list in the timer's Tag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Effects;
using System.Windows.Shapes;
using System.Windows.Threading;
using System.Text;

using Win32Types;
using Telririx.CommonControls;
using Telririx.Common;
using Telririx.Common.CameraFile;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuDispatcher;
using Telririx.Common.MsuResources;
using Telririx.Controls.MsuControls;
using Telririx.Controls.MsuOverview;
using static FileDialogEx.FileDialogControlEx;
using CnaClassLibrary = Telririx.Common.CnaClassLibrary;
using OverviewIF = Telririx.Common.OverviewIF;
using Application = System.Windows.Application;
using UserControl = System.Windows.Controls.UserControl;
using Path = System.IO.Path;


namespace Telririx.Msupc1
{
  public partial class MsuWindow : Window, INotifyPropertyChanged
  {
    #region システム管理タブ

    #region Converter
    /// <summary>
    /// Sends a local converter file to the selected slot of the current camera, then sends the
    /// file's header comment to that slot as the file name.
    /// </summary>
    private void OnSaveToConverterFile()
    {
      App app = (App)Application.Current;

      // A transfer in either direction on this panel is already running, so a second one is not
      // started on top of it.
      if ((pnlOtherFilesConverterFile.SaveToCameraStatus
        == CnaClassLibrary.FtStat.FTSTAT_EXECUTING)
        || (pnlOtherFilesConverterFile.LoadFromCameraStatus
        == CnaClassLibrary.FtStat.FTSTAT_EXECUTING))
      {
        return;
      }

      // After a failed save, this click only clears the failure back to IDLE so the panel leaves
      // its error state. The user must click again to start a new transfer.
      if (pnlOtherFilesConverterFile.SaveToCameraStatus
        == CnaClassLibrary.FtStat.FTSTAT_FAILURE)
      {
        pnlOtherFilesConverterFile.SaveToCameraStatus
          = CnaClassLibrary.FtStat.FTSTAT_IDLE;
        // Makes WPF re-evaluate CanExecute so buttons bound to this panel's commands pick up the
        // status change.
        CommandManager.InvalidateRequerySuggested();
        return;
      }
      // Any earlier SUCCESS is cleared before the dialog opens, so a cancelled dialog leaves the
      // panel idle.
      pnlOtherFilesConverterFile.SaveToCameraStatus
        = CnaClassLibrary.FtStat.FTSTAT_IDLE;

      // The camera number must lie from 0 up to and including app.Cna.CameraCount. For any other
      // value the method does nothing.
      if ((0 <= MsuCameraNo) &&
        (MsuCameraNo <= app.Cna.CameraCount))
      {
        WindowWrapper winw = new WindowWrapper(
          new WindowInteropHelper(this).Handle);

        // Open-file dialog limited to existing *.CAL files, starting in the last converter folder
        // used; the folder is updated after a successful pick.
        CnaCamFileDialogControl od_control
          = new CnaCamFileDialogControl()
        {
          FileDlgType = FileDialogType.OpenFileDlg,
          FileDlgCaption = "Save to Camera",
          FileDlgFilter = "Converter file (*.CAL)|*.CAL",
          FileDlgDefaultExt = "CAL",
          FileDlgCheckFileExists = true,
          FileDlgInitialDirectory = app.ConverterFileFolder,
          FileDlgRestoreDirectory = true
        };

        // Open
        DialogResult result = od_control.ShowDialog();
        // The chosen path is read before Dispose so it is still available after the dialog object
        // is released.
        String file_name = od_control.MSDialog.FileName;
        od_control.Dispose();

        // Open?
        if (result == System.Windows.Forms.DialogResult.OK)
        {
          // Folder
          app.ConverterFileFolder = Path.GetDirectoryName(file_name);

          // 処理中:true
          pnlOtherFilesConverterFile.SaveToCameraStatus
            = CnaClassLibrary.FtStat.FTSTAT_EXECUTING;
          // EXECUTING is set only after the user confirms a file, so cancelling never leaves the
          // panel in a busy state.
          CommandManager.InvalidateRequerySuggested();

          // The whole file is parsed into memory before anything is sent, so a damaged file is
          // reported without contacting the camera.
          var file = new ConverterFile();
          try
          {
            // ファイル読み込み
            using (var reader = new BinaryReader(
              File.OpenRead(file_name), Encoding.ASCII))
            {
              file.ReadFromFile(reader);
            }
          }
          catch
          {
            // Any exception from opening or parsing shows the read-error message with the path
            // filled in, and the panel is marked FAILURE.
            string caption = (string)Application.Current.FindResource(
              "ErrorCaption");
            string format = (string)Application.Current.FindResource(
              "ConverterFileReadErrorMessage");
            MessageBoxBlackWindow.Show(
              String.Format(format, file_name),
              caption,
              MessageBoxButton.OK);

            pnlOtherFilesConverterFile.SaveToCameraStatus
              = CnaClassLibrary.FtStat.FTSTAT_FAILURE;
            CommandManager.InvalidateRequerySuggested();

            return;
          }

          // カメラへ保存
          if (!file.SaveToCamera(
            app.Cna,
            MsuCameraNo,
            pnlOtherFilesConverterFile.TransferSelectFileNo))
          {
            // SaveToCamera returned false, so the panel shows FAILURE and the file-name command
            // below is not sent.
            pnlOtherFilesConverterFile.SaveToCameraStatus
              = CnaClassLibrary.FtStat.FTSTAT_FAILURE;
            CommandManager.InvalidateRequerySuggested();
            return;
          }
          pnlOtherFilesConverterFile.SaveToCameraStatus
            = CnaClassLibrary.FtStat.FTSTAT_SUCCESS;
          CommandManager.InvalidateRequerySuggested();

          // Sends the header comment read from the file as the name of slot TransferSelectFileNo,
          // so the camera lists the new file under that name.
          app.Cna.SendConverterFileNameCom(false,
            pnlOtherFilesConverterFile.TransferSelectFileNo,
            file.m_header.m_comment, null, false);
        }
      }
    }
    #endregion

    #region Local Converter
    /// <summary>
    /// Opens a local converter file for editing its header comment. The comment is copied into the
    /// camera's EditConverterFileName value, and the path is remembered for the later save, save-as
    /// and close actions.
    /// </summary>
    private void OnOpenLocalFile()
    {
      #region フレームワーク
      App app = (App)Application.Current;
      #endregion

      WindowWrapper winw = new WindowWrapper(
        new WindowInteropHelper(this).Handle);

      CnaCamFileDialogControl od_control
        = new CnaCamFileDialogControl()
        {
          FileDlgType = FileDialogType.OpenFileDlg,
          FileDlgCaption = "Open File",
          FileDlgFilter = "Converter file (*.CAL)|*.CAL",
          FileDlgDefaultExt = "CAL",
          FileDlgCheckFileExists = true,
          FileDlgInitialDirectory = app.ConverterFileFolder,
          FileDlgRestoreDirectory = true
        };

      // Open
      DialogResult result = od_control.ShowDialog();
      // The path is read before the dialog is disposed.
      String file_name = od_control.MSDialog.FileName;
      od_control.Dispose();

      // Open?
      if (result == System.Windows.Forms.DialogResult.OK)
      {
        // Folder
        app.ConverterFileFolder = Path.GetDirectoryName(file_name);

        var file = new ConverterFile();
        try
        {
          // ファイル読み込み
          using (var reader = new BinaryReader(
            File.OpenRead(file_name), Encoding.ASCII))
          {
            // Only the header comment is used here, but the file is parsed in full so an
            // unreadable file is rejected before the path is remembered.
            file.ReadFromFile(reader);
          }
        }
        catch
        {
          string caption = (string)Application.Current.FindResource(
            "ErrorCaption");
          string format = (string)Application.Current.FindResource(
            "ConverterFileReadErrorMessage");
          MessageBoxBlackWindow.Show(
            String.Format(format, file_name),
            caption,
            MessageBoxButton.OK);
          // On a read error the previous path and comment stay unchanged.
          return;
        }

        // The value is read, changed and assigned back so the change goes through the
        // EditConverterFileName setter. m_valid marks the comment as present.
        var comment = app.Cna.CnaValueArray[MsuCameraNo].EditConverterFileName;
        comment.m_value = file.m_header.m_comment;
        comment.m_valid = true;
        app.Cna.CnaValueArray[MsuCameraNo].EditConverterFileName = comment;

        // ファイルオープン成功
        m_edit_converter_file_path = file_name;
      }
    }

    /// <summary>
    /// Overwrites the open converter file in place. It rereads the file from disk and replaces only
    /// the header comment with the current EditConverterFileName value, so every other part of the
    /// file comes from disk, not from memory.
    /// </summary>
    private void OnSaveLocalFile()
    {
      #region フレームワーク
      App app = (App)Application.Current;
      #endregion

      //ファイルパスがない上書き保存はしない
      if (String.Empty == m_edit_converter_file_path)
      {
        // With no file open there is nothing to overwrite, so the method returns silently instead
        // of asking for a path.
        return;
      }

      var file = new ConverterFile();
      try
      {
        // ファイル読み込み
        using (var reader = new BinaryReader(
              File.OpenRead(m_edit_converter_file_path), Encoding.ASCII))
        {
          // The file is reread each time, so any change made to it on disk since it was opened is
          // kept apart from the comment.
          file.ReadFromFile(reader);
        }
      }
      catch
      {
        string caption = (string)Application.Current.FindResource(
          "ErrorCaption");
        string format = (string)Application.Current.FindResource(
          "ConverterFileReadErrorMessage");
        MessageBoxBlackWindow.Show(
          String.Format(format, m_edit_converter_file_path),
          caption,
          MessageBoxButton.OK);
        return;
      }

      var comment = app.Cna.CnaValueArray[MsuCameraNo].EditConverterFileName;
      // Only m_value is copied. The m_valid flag of the edited comment is not consulted here.
      file.m_header.m_comment = comment.m_value;

      try
      {
        // The file is written to the same path it was just read from. The reader is already closed
        // when its using block ends, so the file is free to reopen for writing.
        using (var writer = new BinaryWriter(
          File.OpenWrite(m_edit_converter_file_path), Encoding.ASCII))
        {
          file.WriteToFile(writer);
        }
      }
      catch
      {
        // A write failure shows the write-error message with the path. No state is changed.
        string caption = (string)Application.Current.FindResource(
          "ErrorCaption");
        string format = (string)Application.Current.FindResource(
          "ConverterFileWriteErrorMessage");
        MessageBoxBlackWindow.Show
          (String.Format(format, m_edit_converter_file_path),
          caption,
          MessageBoxButton.OK);
      }
    }

    /// <summary>
    /// Writes the open converter file, with the edited header comment, under a new name chosen in
    /// the dialog.
    /// </summary>
    private void OnSaveAsLocalFile()
    {
      #region フレームワーク
      App app = (App)Application.Current;
      #endregion

      WindowWrapper winw = new WindowWrapper(
        new WindowInteropHelper(this).Handle);

      // The dialog suggests 00000001.CAL in the last converter folder. Its closing event runs
      // SaveConverterFileDialog_FileOk before the dialog accepts a name.
      CnaCamFileDialogControl sfd_control
        = new CnaCamFileDialogControl()
        {
          FileDlgType = FileDialogType.OpenFileDlg,
          FileDlgCaption = "Save As",
          FileDlgFilter = "Converter file (*.CAL)|*.CAL",
          FileDlgDefaultExt = "CAL",
          FileDlgFileName = "00000001.CAL",
          FileDlgInitialDirectory = app.ConverterFileFolder,
          FileDlgRestoreDirectory = true
        };

      sfd_control.EventClosingDialog +=
        new CancelEventHandler(SaveConverterFileDialog_FileOk);

      // Save
      DialogResult result = sfd_control.ShowDialog();
      String file_name = sfd_control.MSDialog.FileName;
      sfd_control.Dispose();

      // Save?
      if (result == System.Windows.Forms.DialogResult.OK)
      {
        // Folder
        app.ConverterFileFolder = Path.GetDirectoryName(file_name);

        // The source is the file opened earlier (m_edit_converter_file_path), not the chosen
        // target. If no file is open, that path is empty, opening it throws, and the read-error
        // message is shown.
        var file = new ConverterFile();
        try
        {
          // ファイル読み込み
          using (var reader = new BinaryReader(
            File.OpenRead(m_edit_converter_file_path), Encoding.ASCII))
          {
            file.ReadFromFile(reader);
          }
        }
        catch
        {
          string caption = (string)Application.Current.FindResource(
            "ErrorCaption");
          string format = (string)Application.Current.FindResource(
            "ConverterFileReadErrorMessage");
          MessageBoxBlackWindow.Show(
            String.Format(format, m_edit_converter_file_path),
            caption,
            MessageBoxButton.OK);
          // On a read error nothing is written to the target path.
          return;
        }

        var comment = app.Cna.CnaValueArray[MsuCameraNo].EditConverterFileName;
        file.m_header.m_comment = comment.m_value;

        // ファイルに保存
        try
        {
          // File.Create creates the target or truncates an existing one, so the new file holds
          // exactly what WriteToFile emits.
          using (var writer = new BinaryWriter(
            File.Create(file_name), Encoding.ASCII))
          {
            file.WriteToFile(writer);
          }
        }
        catch
        {
          string caption = (string)Application.Current.FindResource(
            "ErrorCaption");
          string format = (string)Application.Current.FindResource(
            "ConverterFileWriteErrorMessage");
          MessageBoxBlackWindow.Show(
            String.Format(format, file_name),
            caption,
            MessageBoxButton.OK);
        }
      }
    }

    /// <summary>
    /// Ends local editing. It marks the edited comment invalid and empty, and clears the path so
    /// OnSaveLocalFile returns at once until another file is opened.
    /// </summary>
    private void OnCloseLocalFile()
    {
      #region フレームワーク
      App app = (App)Application.Current;
      #endregion

      var comment = app.Cna.CnaValueArray[MsuCameraNo].EditConverterFileName;
      comment.m_valid = false;
      comment.m_value = string.Empty;
      app.Cna.CnaValueArray[MsuCameraNo].EditConverterFileName = comment;

      // ファイルクローズ成功
      m_edit_converter_file_path = string.Empty;
    }
    #endregion

    #region SR-Live metadata
    /// <summary>
    /// Loads an SR-Live metadata file from a camera slot and writes it to a local file chosen in a
    /// save dialog. The LoadFromCameraStatus of the panel tracks progress.
    /// </summary>
    private void OnLoadFromSrLiveMetadataFile()
    {
      App app = (App)Application.Current;

      if ((pnlOtherFilesSrLiveMetadataFile.SaveToCameraStatus
        == CnaClassLibrary.FtStat.FTSTAT_EXECUTING)
        || (pnlOtherFilesSrLiveMetadataFile.LoadFromCameraStatus
        == CnaClassLibrary.FtStat.FTSTAT_EXECUTING))
      {
        // The same overlap guard as the converter transfer: nothing starts while either direction
        // is executing.
        return;
      }

      // A click after a failed load only resets the status to IDLE.
      if (pnlOtherFilesSrLiveMetadataFile.LoadFromCameraStatus
        == CnaClassLibrary.FtStat.FTSTAT_FAILURE)
      {
        pnlOtherFilesSrLiveMetadataFile.LoadFromCameraStatus
          = CnaClassLibrary.FtStat.FTSTAT_IDLE;
        CommandManager.InvalidateRequerySuggested();
        return;
      }

      // SrLiveMetadata系Fileは、
      // 処理中状態にしていない
      pnlOtherFilesSrLiveMetadataFile.LoadFromCameraStatus
        = CnaClassLibrary.FtStat.FTSTAT_IDLE;

      if ((0 <= MsuCameraNo) &&
        (MsuCameraNo <= app.Cna.CameraCount))
      {
        #region DialogOpenFile
        // ファイル番号
        int file_no
          = pnlOtherFilesSrLiveMetadataFile.TransferSelectFileNo;

        // The dialog's caption comes from the panel's Load button text. The suggested name is
        // built from the camera's stored name for the selected slot.
        WindowWrapper winw = new WindowWrapper(
          new WindowInteropHelper(this).Handle);

        SrLiveMetadataFileDialogControl sv_control
          = new SrLiveMetadataFileDialogControl()
          {
            FileDlgType = FileDialogType.SaveFileDlg,
            FileDlgCaption
            = (string)pnlOtherFilesSrLiveMetadataFile.btnLoad.Content,
            FileDlgFilter
            = String.Format("{0} (*{1})|*{1}",
            pnlOtherFilesSrLiveMetadataFile.GetPanelName(),
            SR_LIVE_METADATA_FILE_EXT),
            FileDlgFileName = CreateSrLiveMetadataFileName(file_no),
            FileDlgInitialDirectory = app.SrLiveMetadataFileFolder,
            FileDlgRestoreDirectory = true
          };

        // The closing handler rejects a wrong extension and adds the extension when none was
        // typed, before the dialog returns OK.
        sv_control.EventClosingDialog +=
          new CancelEventHandler(SaveSrLiveMetadataFileDialog_FileOk);

        // Save
        DialogResult result = sv_control.ShowDialog();
        // The path is read before the dialog is disposed.
        String file_name = sv_control.MSDialog.FileName;
        sv_control.Dispose();

        // Save?
        if (result == System.Windows.Forms.DialogResult.OK)
        {
          #region SaveTypeFile
          // Folder
          app.SrLiveMetadataFileFolder
            = Path.GetDirectoryName(file_name);

          // カメラからの読み込み中:1
          pnlOtherFilesSrLiveMetadataFile.LoadFromCameraStatus
            = CnaClassLibrary.FtStat.FTSTAT_EXECUTING;
          // EXECUTING is set only after the user confirms a target, and it stays set while
          // LoadFromCamera runs.
          CommandManager.InvalidateRequerySuggested();

          // カメラからファイル取得
          var file = new SrLiveMetadataFile();
          // LoadFromCamera fills the file object from slot file_no. On false the panel shows
          // FAILURE and nothing is written to disk.
          if (!file.LoadFromCamera(app.Cna, MsuCameraNo, file_no))
          {
            pnlOtherFilesSrLiveMetadataFile.LoadFromCameraStatus
              = CnaClassLibrary.FtStat.FTSTAT_FAILURE;
            CommandManager.InvalidateRequerySuggested();

            // The local reference is dropped before returning.
            file = null;
            return;
          }
          // カメラからファイル取得成功
          pnlOtherFilesSrLiveMetadataFile.LoadFromCameraStatus
            = CnaClassLibrary.FtStat.FTSTAT_SUCCESS;
          // SUCCESS reflects the camera transfer only. A later local write error shows a message
          // but leaves the status at SUCCESS.
          CommandManager.InvalidateRequerySuggested();

          // ファイルに保存
          try
          {
            // File.Create replaces any existing file at the chosen path.
            using (var writer = new BinaryWriter(
              File.Create(file_name), Encoding.ASCII))
            {
              file.WriteToFile(writer);
            }
          }
          catch
          {
            string caption = (string)Application.Current.FindResource(
              "ErrorCaption");
            string format = (string)Application.Current.FindResource(
              "SrLiveMetadataFileWriteErrorMessage");
            MessageBoxBlackWindow.Show(
              String.Format(format, file_name),
              caption,
              MessageBoxButton.OK);
          }
          #endregion
        }
        #endregion
      }
    }

    /// <summary>
    /// Builds the suggested file name for a slot. file_no is 1-based and indexes
    /// SrLiveMetadataFileName at file_no - 1.
    /// </summary>
    private string CreateSrLiveMetadataFileName(int file_no)
    {
      #region フレームワーク
      App app = (App)Application.Current;
      #endregion

      string file_name = string.Empty;

      // The camera's stored name is used only when marked valid. Surrounding whitespace is
      // trimmed, and a blank result falls back to SR_LIVE_METADATA_FILE_NAME_DEFAULT.
      if (app.Cna.CnaValueArray[MsuCameraNo].
        SrLiveMetadataFileName[file_no - 1].m_valid)
      {
        file_name = app.Cna.CnaValueArray[MsuCameraNo].
          SrLiveMetadataFileName[file_no - 1].m_value;
        file_name = file_name.Trim();
      }
      if (file_name == string.Empty)
      {
        file_name = SR_LIVE_METADATA_FILE_NAME_DEFAULT;
      }

      // ファイルが存在する場合は、
      // ファイル名が無効な物になるので数字を付加する
      if (File.Exists(Path.Combine(app.SrLiveMetadataFileFolder,
        file_name + SR_LIVE_METADATA_FILE_EXT)))
      {
        // Tries the suffixes (1) to (500) in order and takes the first free one. For example, if
        // "abc" and "abc(1)" already exist but "abc(2)" does not, the result is "abc(2)" plus the
        // extension. If all 500 are taken, the base name is kept as is.
        for (int ii = 1; ii <= 500; ii++)
        {
          string file_tmp = String.Format("{0}({1})", file_name, ii);

          if (!File.Exists(Path.Combine(app.SrLiveMetadataFileFolder,
            file_tmp + SR_LIVE_METADATA_FILE_EXT)))
          {
            file_name = file_tmp;
            break;
          }
        }
      }

      // The extension is always appended here, so callers receive a complete file name.
      return (file_name + SR_LIVE_METADATA_FILE_EXT);
    }

    /// <summary>
    /// SAVEダイアログボックスでOKボタン
    /// </summary>
    private void SaveSrLiveMetadataFileDialog_FileOk(
      Object sender, CancelEventArgs e)
    {
      // The sender is the dialog control that raised EventClosingDialog. Its MSDialog holds the
      // name being accepted.
      SrLiveMetadataFileDialogControl ctrl
        = (SrLiveMetadataFileDialogControl)sender;

      String file_name = ctrl.MSDialog.FileName;
      // A name with a different extension (compared ignoring case) is refused with a message.
      // Setting e.Cancel keeps the dialog open so the user can correct the name.
      if (!String.IsNullOrEmpty(Path.GetExtension(file_name)))
      {
        if (String.Compare(Path.GetExtension(file_name),
          SR_LIVE_METADATA_FILE_EXT, true) != 0)
        {
          string caption = (string)Application.Current.FindResource(
            "InquireCaption");
          MessageBoxBlackWindow.Show(
            (string)Application.Current.FindResource(
            "SrLiveMetadataFileExtensionErrorMessage"),
            caption,
            MessageBoxButton.OK);
          e.Cancel = true;
          return;
        }
      }
      else
      {
        // A name typed without an extension gets SR_LIVE_METADATA_FILE_EXT appended. For example,
        // "meta" becomes "meta" followed by that extension.
        ctrl.MSDialog.FileName = file_name + SR_LIVE_METADATA_FILE_EXT;
      }
      e.Cancel = false;
    }

    /// <summary>
    /// Sends a local SR-Live metadata file to the selected camera slot, then renames that slot on
    /// the camera after the local file name.
    /// </summary>
    private void OnSaveToSrLiveMetadataFile()
    {
      #region フレームワーク
      App app = (App)Application.Current;
      #endregion

      if ((pnlOtherFilesSrLiveMetadataFile.SaveToCameraStatus
        == CnaClassLibrary.FtStat.FTSTAT_EXECUTING)
        || (pnlOtherFilesSrLiveMetadataFile.LoadFromCameraStatus
        == CnaClassLibrary.FtStat.FTSTAT_EXECUTING))
      {
        // Nothing starts while either transfer direction is executing.
        return;
      }

      // A click after a failed save only resets the status to IDLE.
      if (pnlOtherFilesSrLiveMetadataFile.SaveToCameraStatus
        == CnaClassLibrary.FtStat.FTSTAT_FAILURE)
      {
        pnlOtherFilesSrLiveMetadataFile.SaveToCameraStatus
          = CnaClassLibrary.FtStat.FTSTAT_IDLE;
        CommandManager.InvalidateRequerySuggested();
        return;
      }

      // SrLiveMetadata系Fileは、
      // 処理中状態にしていない
      pnlOtherFilesSrLiveMetadataFile.SaveToCameraStatus
        = CnaClassLibrary.FtStat.FTSTAT_IDLE;

      if (
        (0 <= MsuCameraNo) && (MsuCameraNo <= app.Cna.CameraCount))
      {
        WindowWrapper winw = new WindowWrapper(
          new WindowInteropHelper(this).Handle);

        // The dialog's caption comes from the panel's Save button text. It accepts only existing
        // files with the SR-Live metadata extension.
        SrLiveMetadataFileDialogControl od_control // od:OpenDialog
          = new SrLiveMetadataFileDialogControl()
          {
            FileDlgType = FileDialogType.OpenFileDlg,
            FileDlgCaption
            = (string)pnlOtherFilesSrLiveMetadataFile.btnSave.Content,
            FileDlgFilter
            = String.Format("{0} (*{1})|*{1}",
            pnlOtherFilesSrLiveMetadataFile.GetPanelName(),
            SR_LIVE_METADATA_FILE_EXT),
            FileDlgCheckFileExists = true,
            FileDlgInitialDirectory = app.SrLiveMetadataFileFolder,
            FileDlgRestoreDirectory = true
          };

        // Open
        DialogResult result = od_control.ShowDialog();
        // The path is read before the dialog is disposed.
        String file_name = od_control.MSDialog.FileName;
        od_control.Dispose();

        // Open?
        if (result == System.Windows.Forms.DialogResult.OK)
        {
          #region OpenTypeFile

          // Folder
          app.SrLiveMetadataFileFolder
            = Path.GetDirectoryName(file_name);

          // The format is checked through Cnalib before the status turns EXECUTING. A rejected
          // file is reported with its path and marks the panel FAILURE.
          if (!app.Cna.CheckSrLiveMetadataFileFormat(file_name))
          {
            string caption = (string)Application.Current.FindResource(
              "ErrorCaption");
            string format = (string)Application.Current.FindResource(
              "SrLiveMetadataFileFormatErrorMessage");
            MessageBoxBlackWindow.Show(
              String.Format(format, file_name),
              caption,
              MessageBoxButton.OK);

            pnlOtherFilesSrLiveMetadataFile.SaveToCameraStatus
              = CnaClassLibrary.FtStat.FTSTAT_FAILURE;
            CommandManager.InvalidateRequerySuggested();
            return;
          }

          // 処理中:true
          pnlOtherFilesSrLiveMetadataFile.SaveToCameraStatus
            = CnaClassLibrary.FtStat.FTSTAT_EXECUTING;
          CommandManager.InvalidateRequerySuggested();

          // ファイル取得
          var file = new SrLiveMetadataFile();
          try
          {
            // 本来はファイル番号が取れればよいが
            // Managaer.dllのクラス設計上エディターからしか
            // ファイル番号が取れないので
            // ここでファイルサイズ取得して
            // 無理矢理処理している
            using (var stream = File.OpenRead(file_name))
            using (var reader = new BinaryReader(
              stream, System.Text.Encoding.ASCII))
            {
              // The file's byte length is passed to ReadFromFile. The cast to int assumes the file
              // is smaller than int.MaxValue bytes.
              file.ReadFromFile(reader, (int)stream.Length);
            }
          }
          catch
          {
            string caption = (string)Application.Current.FindResource(
              "ErrorCaption");
            string format = (string)Application.Current.FindResource(
              "SrLiveMetadataFileReadErrorMessage");
            MessageBoxBlackWindow.Show(
              String.Format(format, file_name),
              caption,
              MessageBoxButton.OK);

            // A read error is reported with the path and marks the panel FAILURE, so the next
            // click only resets it.
            pnlOtherFilesSrLiveMetadataFile.SaveToCameraStatus
              = CnaClassLibrary.FtStat.FTSTAT_FAILURE;
            CommandManager.InvalidateRequerySuggested();

            return;
          }

          // カメラへの保存
          if (!file.SaveToCamera(app.Cna,
            MsuCameraNo, pnlOtherFilesSrLiveMetadataFile.TransferSelectFileNo))
          {
            // カメラへの保存失敗
            pnlOtherFilesSrLiveMetadataFile.SaveToCameraStatus
              = CnaClassLibrary.FtStat.FTSTAT_FAILURE;
            // SaveToCamera returned false. The camera's file name is left unchanged.
            CommandManager.InvalidateRequerySuggested();
            return;
          }
          // カメラへの保存成功
          pnlOtherFilesSrLiveMetadataFile.SaveToCameraStatus
            = CnaClassLibrary.FtStat.FTSTAT_SUCCESS;
          // After success, the slot is named after the local file without its extension. For
          // example, C:\x\show1 plus the extension sends the name "show1".
          CommandManager.InvalidateRequerySuggested();

          // カメラのファイル名を更新する
          app.Cna.SendSrLiveMetadataFileNameCom(false,
            pnlOtherFilesSrLiveMetadataFile.TransferSelectFileNo,
            Path.GetFileNameWithoutExtension(file_name),
            null, false);
          #endregion
        }
      }
    }
    #endregion

    #region その他のスキャン (otherFilesScanTimer)
    /// <summary>
    /// True while a scan is under way. The tick handler checks it to decide whether to send and
    /// restart, and the last command clears it.
    /// </summary>
    private bool OtherFilesScanning { get; set; }

    public bool IsEnableOtherFilesScanTimer
    {
      get
      {
        // Before the timer is first created this reports false.
        return (null == m_otherFilesScanTimer) ?
          false : m_otherFilesScanTimer.IsEnabled;
      }
    }

    /// <summary>
    /// 別ファイルチェック(タイマー)を停止する
    /// </summary>
    public void StopOtherFilesScanTimer()
    {
      if (IsEnableOtherFilesScanTimer)
      {
        // Stopping clears the scanning flag, so a tick already queued returns without sending
        // anything.
        m_otherFilesScanTimer.Stop();
        OtherFilesScanning = false;
      }
    }

    /// <summary>
    /// 別ファイルチェック(タイマー)を開始する
    /// </summary>
    public void StartOtherFilesScanTimer()
    {
      // Queries the camera's state, then builds the list of file-information requests and starts
      // sending one per tick. Calling it again first stops any scan in progress.
      App app = (App)Application.Current;

      if (null == m_otherFilesScanTimer)
      {
        // The timer is created once and reused. The 22 ms interval sets the gap between
        // consecutive scan commands.
        m_otherFilesScanTimer = new DispatcherTimer();
        m_otherFilesScanTimer.Tick
          += new EventHandler(OtherFilesScanTimer_Tick);
        m_otherFilesScanTimer.Interval
          = TimeSpan.FromMilliseconds(22);
      }
      // Stopping first means a restart always begins from the first command of a freshly built
      // list.
      StopOtherFilesScanTimer();

      // Nothing is scanned unless a valid, non-negative current camera number is known.
      if (app.Cna.CameraNo.m_valid
        && (app.Cna.CameraNo.m_value >= 0))
      {
        OtherFilesScanning = true;

        if (app.CnsMode == CnaClassLibrary.CnsConnectionSetting.CNS_BRIDGE)
        {
          // CCU/CHU Camera Number情報取得
          app.Cna.SendCcuCameraNumberReqCom(false, null, true);
          // Each request is followed by a SEND_COMMAND_WAIT_TIME sleep on the calling thread, so
          // the requests go out one after another with a gap.
          Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
          app.Cna.SendChuCameraNumberReqCom(false, null, true);
          Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
        }

        // CAMERA_POWER取得
        app.Cna.SendCamPwCtrlCom(
          AddressModifier.NONE,
          CommandModifier.CM_REL, 0, 0, null);
        // Same pause after the camera-power request.
        Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

        // FirmModel
        // (CAMERA Ex Model Code)取得
        app.Cna.SendExtModelCodeReqCom(
          AddressModifier.NONE, null);
        // Same pause after the model-code request.
        Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

        // comlist collects complete commands. file_com is a shared buffer that the panels may also
        // fill, passed by ref so a panel can replace it.
        List<byte[]> comlist = new List<byte[]>();

        byte[] file_com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
        file_com[0] = 0;
        List<string[]> num_array = new List<string[]>();

        // CAMERA_POWER 電源状態を参照し
        // ファイル情報を取得する
        if ((app.Cna.CnaValueArray[app.Cna.CameraNo.m_value]
          .CameraPower.m_valid) &&
          (app.Cna.CnaValueArray[app.Cna.CameraNo.m_value]
          .CameraPower.m_value == CameraPowerStatus.CAMPW_ON))
        {
          // LensFile情報取得
          pnlOtherFilesLensFile.CreateScanCommand(comlist, ref file_com);

          // OHBFile情報取得
          pnlOtherFilesOHBFile.CreateScanCommand(comlist, ref file_com);

          // ReferenceFile情報取得
          pnlOtherFilesReferenceFile.CreateScanCommand(comlist, ref file_com);

          // UserGammaFile情報取得
          pnlOtherFilesUserGamma.CreateScanCommand(comlist, ref file_com);

          // HDR UserGammaFile情報取得
          pnlOtherFilesHdrUserGamma.CreateScanCommand(comlist, ref file_com);

          // PresetMatrixFile情報取得
          pnlOtherFilesPresetMatrixFile.CreateScanCommand(comlist, ref file_com);

          // ConverterFile情報取得
          pnlOtherFilesConverterFile.CreateScanCommand(comlist, ref file_com);
        }

        // SRLiveMetadataFile情報取得
        pnlOtherFilesSrLiveMetadataFile.CreateScanCommand(comlist, ref file_com);

        // A nonzero first byte means the panels put content into the shared buffer, so it is
        // queued as the last command.
        if (0 < file_com[0])
        {
          comlist.Add(file_com);
        }
        // コマンドが存在しない場合
        if (0 == comlist.Count)
        {
          // 処理を中断する
          return;
        }
        // スキャンしたときのコマンド数と
        // スキャンしたときのコマンドリストを退避する
        Object[] otherFilesScanTimerTag = new Object[2]
        {
          0, comlist
        };
        // The Tag holds the next command index (starting at 0) and the command list. The tick
        // handler reads and updates it.
        m_otherFilesScanTimer.Tag = otherFilesScanTimerTag;
        m_otherFilesScanTimer.Start();
      }
    }

    /// <summary>
    /// 別ファイルチェック(タイマー)の更新完了時にスキャンを行う
    /// </summary>
    private void OtherFilesScanTimer_Tick(Object sender, EventArgs e)
    {
      // The timer is stopped on every tick, so the next tick happens only if this handler restarts
      // it. Each tick therefore sends exactly one command.
      DispatcherTimer timer
        = sender as DispatcherTimer;
      timer.Stop();

      // 別ファイルチェック(タイマー)が
      // OtherFilesScanning == trueではない場合、
      // 動作中ではないため動作を終了する
      if (!(OtherFilesScanning))
      {
        // The scan was stopped or has finished, so this tick sends nothing.
        return;
      }

      App app = (App)Application.Current;

      // スキャンしたときのコマンド数と
      // スキャンしたときのコマンドリストを取得し
      object[] otherFilesScanTimerTag
        = (object[])timer.Tag;
      int comcounter = (int)otherFilesScanTimerTag[0];
      List<byte[]> comlist
        = (List<byte[]>)otherFilesScanTimerTag[1];

      // A failed send is only written to the console as position/total. The scan goes on with the
      // next command.
      if (!app.Cna.SendCom(comlist[comcounter]))
      {
        Console.WriteLine("OtherFilesScanTimer_Tick() SendCom() error {0}/{1}",
          comcounter + 1, comlist.Count);
      }

      // 次のコマンド位置へ
      comcounter++;

      // コマンドリストの末尾に達した
      if (comcounter == comlist.Count)
      {
        // 更新動作停止する
        OtherFilesScanning = false;
      }

      // 更新動作中でない場合は動作終了
      if (!(OtherFilesScanning))
      {
        return;
      }

      // スキャンしたときのコマンド数と
      // スキャンしたときのコマンドリストを更新する
      otherFilesScanTimerTag[0] = comcounter;
      // The updated index is stored back in the Tag before the timer is restarted for the next
      // command.
      timer.Tag = otherFilesScanTimerTag;
      timer.Start();
    }
    #endregion

    #endregion

    private bool OverviewCsvExportScanning { get; set; }
    private string OverviewCsvExportPath { get; set; }

    /// <summary>
    /// 設定ウィンドウのオーバービューモード状態取得プロパティ
    /// </summary>
    private bool IsOverviewMode
    {
      get
      {
        #region フレームワーク
        App app = (App)Application.Current;
        #endregion

        // True only when the System Management tab is selected and visible, the Overview tab
        // inside it is selected and visible, and every control involved exists. The null checks
        // cover the time before the controls are created.
        if (null != msuTabControl
         && null != tabSystemManage
          && msuTabControl.SelectedItem == tabSystemManage
          && Visibility.Visible == tabSystemManage.Visibility
          && null != SystemManageTabControl
          && null != tabOverview
          && Visibility.Visible == SystemManageTabControl.Visibility
          && SystemManageTabControl.SelectedItem == tabOverview
          && Visibility.Visible == tabOverview.Visibility)
        {
          return true;
        }
        else
        {
          return false;
        }
      }
    }

    /// <summary>
    /// Set after the first InitializeOverview call, so later calls do nothing.
    /// </summary>
    private bool IsOverviewInitialized { get; set; }

    /// <summary>
    /// Overview用カメラNo保持
    /// </summary> 
    private int BasisCameraNo
    {
      // Plain wrapper around m_basisCameraNo with no checks.
      get { return this.m_basisCameraNo; }
      set { this.m_basisCameraNo = value; }
    }

    /// <summary>
    /// オーバービュー初期化
    /// </summary>
    private void InitializeOverview()
    {
      // Runs its body only once, whatever the connection mode.
      if (!this.IsOverviewInitialized)
      {
        #region フレームワーク
        App app = (App)Application.Current;
        #endregion

        // Only in MCS mode are the camera panel array (one entry per camera) and the iris handlers
        // set up. In other modes the flag is still set, so no setup happens later.
        if (app.CnsMode
          == CnaClassLibrary.CnsConnectionSetting.CNS_MCS)
        {
          this.m_cameraControls
            = new MsuOverviewCameraPanelControl[app.Cna.CameraCount];

          // The auto-iris, black and iris panels all report to the same OnIrisMbActived handler.
          ovAutoIris.IrisMbActived +=
            new MsuOverviewAutoIrisPanelControl.IrisMbActiveDelegate(
              OnIrisMbActived);

          ovBlack.IrisMbActived +=
            new MsuOverviewBlackPanelControl.IrisMbActiveDelegate(
              OnIrisMbActived);

          ovIris.IrisMbActived +=
            new MsuOverviewIrisPanelControl.IrisMbActiveDelegate(
              OnIrisMbActived);

          // カメラ項目表示制御
          this.UpdateOverviewPanelVisiblity();

          // 描画を待つ
          EventDispatcher.DoEvents();
        }
        // Set after the MCS branch, so a second call never subscribes the handlers twice.
        this.IsOverviewInitialized = true;
      }
    }

    private void ExportOverviewCommandCanExecute(
      object sender, CanExecuteRoutedEventArgs e)
    {
      // Export is offered only while the Overview tab is shown and GetConnect reports a
      // connection.
      e.CanExecute = this.IsOverviewMode && GetConnect();
    }

    /// <summary>
    /// オーバービューのエクスポート
    /// </summary>    
    private void ExportOverviewCommandExecuted(
      object sender, ExecutedRoutedEventArgs e)
    {
      #region フレームワーク
      App app = (App)Application.Current;
      #endregion

      // 通常のSaveFileDialogで実装
      SaveFileDialog sfd = new SaveFileDialog();
      sfd.Filter = "CSV file (*.csv)|*.csv";
      sfd.RestoreDirectory = true;
      sfd.AddExtension = true;
      sfd.OverwritePrompt = true;
      sfd.FileName = "Untitled.csv";

      if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
      {
        string file_name = sfd.FileName;
        if (string.IsNullOrEmpty(file_name))
        {
          sfd.Dispose();
          return;
        }

        try
        {
          // The export itself is started through StartOverviewCsvExportScanTimer with the chosen
          // path. Any exception it throws is shown as an error message.
          StartOverviewCsvExportScanTimer(file_name);
        }
        catch (Exception ex)
        {
          // The dialog is disposed on each exit path: empty name, error, and normal completion.
          sfd.Dispose();
          string caption = (string)Application.Current.FindResource(
            "ErrorCaption");
          MessageBoxBlackWindow.Show(ex.Message, caption,
            MessageBoxButton.OK);
          return;
        }
      }
      sfd.Dispose();
    }

    /// <summary>
    /// Writes the Overview as CSV. The first line lists the camera numbers, and after it come the
    /// lines each visible overview panel supplies, in panel order.
    /// </summary>
    private void OverviewCsvSerialize(
      CnaClassLibrary.Cnalib cna, StreamWriter sw)
    {
      #region フレームワーク
      App app = (App)Application.Current;
      #endregion

      if (null == cna
        || null == sw
        || GetConnect() == false)
      {
        // With no library, no writer or no connection, nothing is written.
        return;
      }

      // For example, cameras with button numbers 1 and 2 give the header "Camera No","1","2". Null
      // entries in m_cameraControls are skipped.
      string csv_line = "\"Camera No\"";

      // カメラ番号
      foreach(var ctrl in m_cameraControls)
      {
        if (null != ctrl)
        {
          csv_line += string.Format(",\"{0}\"", ctrl.CameraButtonNo);
        }
      }
      sw.WriteLine(csv_line);

      var params_array = new List<string[]>();

      foreach (
        object ctrl in 
        this.spOverviewCenter.Children)
      {
        // CustomExpander
        var parent_ctrl = (ctrl as CustomExpander);

        // Only children that are CustomExpander and not Collapsed are exported. Hidden expanders
        // are still included.
        if ((null == parent_ctrl)
          || (Visibility.Collapsed == parent_ctrl.Visibility))
        {
          continue;
        }

        var target_ctrl = (parent_ctrl.Content as UserControl);

        if (null == target_ctrl)
        {
          continue;
        }

        // The expander's content must be a UserControl that implements IOverviewPanel. Other
        // content is skipped.
        var op_ctrl = (target_ctrl as OverviewIF.IOverviewPanel);

        if (null != op_ctrl)
        {
          var arr = op_ctrl.GetExportOverviewData();
          // A panel that returns null adds no lines.
          if (null != arr)
          {
            params_array.Add(arr);
          }
        }
      }

      for (int ii = 0; ii < params_array.Count; ii++)
      {
        for (int jj = 0; jj < params_array[ii].Length; jj++)
        {
          // Each string is written as one line exactly as the panel formatted it. No quoting is
          // added here.
          sw.WriteLine(params_array[ii][jj]);
        }
      }
    }

    /// <summary>カメラ全検出可能</summary>
    private void ExpandAllOverviewCommandCanExecute(
      object sender, CanExecuteRoutedEventArgs e)
    {
      // Expanding all panels is always allowed.
      e.CanExecute = true;
    }

    /// <summary>
    /// カメラ全展開
    /// </summary>    
    private void ExpandAllOverviewCommandExecuted(
      object sender, ExecutedRoutedEventArgs e)
    {
      // Passing true expands every overview panel.
      this.ExpandCollapseAllOverview(true);
    }

    /// <summary>カメラ全検出可能</summary>
    private void CollapseAllOverviewCommandCanExecute(
      object sender, CanExecuteRoutedEventArgs e)
    {
      // Collapsing all panels is always allowed.
      e.CanExecute = true;
    }

    /// <summary>
    /// カメラ全格納
    /// </summary>    
    private void CollapseAllOverviewCommandExecuted(
      object sender, ExecutedRoutedEventArgs e)
    {
      // Passing false collapses every overview panel.
      this.ExpandCollapseAllOverview(false);
    }
  }
}
