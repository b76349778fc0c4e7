/*
 * Handles the snap-file side of the main window: dragging snap data between snap controls, reading
 * snap settings back from the cameras, sending a loaded snap group file to the cameras, and
 * opening, closing and saving .SNI snap group files. Camera reads and writes each run on their own
 * lazily created BackgroundWorker. Each worker hops to the UI thread through Dispatcher.Invoke
 * whenever it reads controls or updates the progress bar. Both workers share the status-bar
 * progress indicator and one cancel handler that stops them. The file commands share
 * MsuSnapGroupFile and its IsDirty flag. Open and close first ask whether to save unsaved changes.
 * Save falls back to Save As when the group has no path yet.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Xml.Serialization;
using Win32Types;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Interop;
using System.Windows.Threading;
using System.Runtime.CompilerServices;
using Telririx.Common;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CameraFile;
using Telririx.Common.MiniSnapIF;
using Telririx.Common.MsuResources;
using Telririx.Common.MsuDispatcher;
using Telririx.CommonControls;
using Telririx.Controls.MsuSnapFile;
using Cna = Telririx.Common.CnaClassLibrary.Cnalib;
using static FileDialogEx.FileDialogControlEx;
using MsuCursorInfo = Telririx.Common.MsuCursorInfo;

namespace Telririx.Msupc1
{
    /// <summary>
    /// Interaction logic for MsuWindow.xaml
    /// </summary>
    public partial class MsuWindow : Window, INotifyPropertyChanged
    {
        #region MsuSnapFiles

        /// <summary>
        /// Starts a copy drag from a snap control. A 30 ms DispatcherTimer auto-scrolls the snap
        /// panel while the drag is in progress. DoDragDrop blocks until the drop ends, so stopping
        /// the timer afterwards ends scrolling exactly when the drag finishes. If ExportSnapData
        /// returns null, nothing is dragged and the timer is never started.
        /// </summary>
        protected void OnSnapDataDraged(IMiniSnap sender)
        {
            if (sender != null)
            {
                DataObject dataObject = ExportSnapData();
                if (dataObject != null)
                {
                    // The timer is created once and reused by later drags. Its Tag carries the
                    // scroll direction that the tick handler reads.
                    if (m_snapScrollTimer == null)
                    {
                        m_snapScrollTimer = new DispatcherTimer();
                        m_snapScrollTimer.Tick += new EventHandler(SnapScrollTimer_Tick);
                        m_snapScrollTimer.Interval = TimeSpan.FromMilliseconds(30);
                    }
                    // Stopping before Start restarts a timer left running by an earlier drag, so
                    // only one timer ever drives the scrolling.
                    if (m_snapScrollTimer.IsEnabled)
                    {
                        m_snapScrollTimer.Stop();
                    }
                    m_snapScrollTimer.Tag = MsuCursorInfo.ScrollDirection.Both;
                    m_snapScrollTimer.Start();

                    DragDrop.DoDragDrop((FrameworkElement)sender, dataObject, DragDropEffects.Copy);

                    if (m_snapScrollTimer.IsEnabled)
                    {
                        m_snapScrollTimer.Stop();
                    }
                }
            }
        }

        /// <summary>
        /// Stops the timer while it scrolls and restarts it afterwards. This keeps ticks from
        /// piling up while DraggingScrollIfNeeded runs, and it restarts the 30 ms interval after
        /// each scroll.
        /// </summary>
        private void SnapScrollTimer_Tick(object sender, EventArgs e)
        {
            var dt = sender as DispatcherTimer;
            dt.Stop();
            DraggingScrollIfNeeded((MsuCursorInfo.ScrollDirection)dt.Tag, svSnapFileCenter);
            dt.Start();
        }

        /// <summary>
        /// Drop target side of a snap drag: the dropped data is imported at the receiving control's
        /// index. A null sender or null data is ignored.
        /// </summary>
        protected void OnSnapDataDroped(IMiniSnap sender, IDataObject data)
        {
            App app = (App)Application.Current;
            if (sender != null && data != null)
            {
                ImportSnapData(sender.Index, data);
            }
        }

        /// <summary>
        /// Moves the selection anchor to index. When a different anchor already exists, the control
        /// at the old anchor index is deselected in every snap panel, so only one anchor stays
        /// selected across panels. The anchor and the basis index both become the new index.
        /// </summary>
        public void SetSnapAncher(int index, MiniSnapId id)
        {
            // 他コントロールで、アンカー処理されている場合、クリアしてください。
            if (SnapAncherIndex >= 0
             && SnapAncherIndex != index)
            {
                foreach (IMiniSnapPanel panel in m_aryMiniSnapPanel)
                {
                    if (panel != null)
                    {
                        IMiniSnap snap = panel.GetControl(SnapAncherIndex);
                        if (snap != null && snap.Select)
                        {
                            snap.Select = false;
                        }
                    }
                }
            }

            // アンカーセット
            SnapAncherIndex = index;
            SnapAncherId = id;
            SnapBasisIndex = index;
        }

        /// <summary>
        /// True from the start of a camera read until its RunWorkerCompleted handler runs.
        /// </summary>
        public bool IsEnableScanSnapFilesBt { get; set; }
        /// <summary>
        /// CancelAsync only sets CancellationPending. The worker stops at its next check inside the
        /// scan loop, not at once.
        /// </summary>
        public void StopScanSnapFilesBt()
        {
            if (m_bwScanSnapFiles != null)
            {
                m_bwScanSnapFiles.CancelAsync();
            }
        }
        /// <summary>
        /// Reads snap settings from the cameras in the background. The worker is built once and
        /// then reused. RunWorkerAsync throws if the worker is still busy, so an earlier run must
        /// already have completed before this is called again. The progress bar runs from 0 to 100,
        /// and its cancel button goes through the shared transfer-cancel handler.
        /// </summary>
        public void StartScanSnapFilesBt()
        {
            // カメラ通信中はできないハズ

            if (m_bwScanSnapFiles == null)
            {
                m_bwScanSnapFiles = new BackgroundWorker();
                m_bwScanSnapFiles.DoWork += new DoWorkEventHandler(ScanSnapFilesBt_DoWork);
                m_bwScanSnapFiles.RunWorkerCompleted += new RunWorkerCompletedEventHandler(ScanSnapFilesBt_RunWorkerCompleted);
                m_bwScanSnapFiles.WorkerSupportsCancellation = true; //実行中に中止できるようにするために必要
            }
            StopScanSnapFilesBt();

            btnSnapCamToPc.Style = (Style)Application.Current.FindResource("BlueCustomButtonSelectedStyle");
            ShowProgressStatusBar(
                (string)Application.Current.FindResource("SnapFileNowLoadFromCameraMessage"),
                new RoutedEventHandler(SnapFileTransfer_btnSbCancel_Click), 0, 100, 0);

            IsEnableScanSnapFilesBt = true;
            m_bwScanSnapFiles.RunWorkerAsync();
        }

        /// <summary>
        /// Worker body of a camera read. It builds the command list on the UI thread, because that
        /// list comes from the visible panels. It sends a power-control command and waits for the
        /// reply time. Then it calls CameraScan repeatedly, advancing c_index, until CameraScan
        /// reports it is finished. After the loop it waits 3 s for late replies and copies the
        /// results into the snap data on the UI thread. With no visible panels the list is null and
        /// nothing is sent, but the completion handler still runs.
        /// </summary>
        private void ScanSnapFilesBt_DoWork(object sender, DoWorkEventArgs e)
        {
            var app = (App)Application.Current;
            var bw = (BackgroundWorker)sender;
            CommandId[] cmds = null;

            Dispatcher.Invoke(() =>
            {
                cmds = GetSnapSendCommandList();
            });
            if (cmds == null)
            {
                return;
            }
            app.Cna.SendCamPwCtrlCom(true, CommandModifier.CM_REL, 0, 0x00, null, true);
            System.Threading.Thread.Sleep(Cnalib.CAMPW_REPLY_WAIT_TIME);
            int c_index = 0;
            while (true)
            {
                if (bw.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                // CameraScan advances c_index by reference and returns true once all commands are
                // done. The last argument tells it whether the connection is in MCS mode.
                var fin = app.Cna.CameraScan(ref c_index, cmds, null,
                    (app.CnsMode == CnsConnectionSetting.CNS_MCS));
                if (fin)
                {
                    break;
                }

                // Progress is the share of commands already issued. For example, a c_index of 3
                // out of 12 commands gives 25.
                Dispatcher.Invoke(() =>
                {
                    prgProgressIndicator.Value = (double)c_index / (double)cmds.Count() * 100;
                });
                System.Threading.Thread.Sleep(30);
            }

            // Once the loop ends, the bar switches to indeterminate and cancel is disabled,
            // because the final wait and the copy cannot be cancelled.
            Dispatcher.Invoke(() =>
            {
                prgProgressIndicator.IsIndeterminate = true;
                btnProgressCancel.IsEnabled = false;
            });

            //すべてのカメラ、アイテムの応答を待つので
            System.Threading.Thread.Sleep(3000);
            Dispatcher.Invoke(() =>
            {
                CopyToSnapData();
            });
        }

        /// <summary>
        /// Runs on the UI thread whether the read finished, was cancelled or returned early. It
        /// clears the running flag, restores the button style and hides the progress bar.
        /// </summary>
        private void ScanSnapFilesBt_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            IsEnableScanSnapFilesBt = false;
            var app = (App)Application.Current;

            btnSnapCamToPc.Style = (Style)Application.Current.FindResource("BlueCustomButtonUnselectedStyle");

            HideProgressStatusBar();

            CommandManager.InvalidateRequerySuggested(); //メニューやツールバーの状態を再評価させる
        }
        /// <summary>
        /// True from the start of a send until its completion handler runs.
        /// </summary>
        public bool IsEnableSendSnapFilesBt { get; set; }
        public void StopSendSnapFilesBt()
        {
            if (m_bwSendSnapFiles != null)
            {
                m_bwSendSnapFiles.CancelAsync();
            }
        }
        /// <summary>
        /// Sends the loaded snap group file to the cameras in the background. It records the
        /// current camera number so that the completion handler can re-select that camera in MCS
        /// mode, because the send may switch cameras. As with the read worker, an earlier run must
        /// have completed before RunWorkerAsync is called again.
        /// </summary>
        public void StartSendSnapFilesBt()
        {
            // カメラ通信中はできないハズ

            if (m_bwSendSnapFiles == null)
            {
                m_bwSendSnapFiles = new BackgroundWorker();
                m_bwSendSnapFiles.DoWork += new DoWorkEventHandler(SendSnapFilesBt_DoWork);
                m_bwSendSnapFiles.RunWorkerCompleted += new RunWorkerCompletedEventHandler(SendSnapFilesBt_RunWorkerCompleted);
                m_bwSendSnapFiles.WorkerSupportsCancellation = true; //実行中に中止できるようにするために必要
            }
            StopSendSnapFilesBt();

            btnSnapTransfer.Style = (Style)Application.Current.FindResource("BlueCustomButtonSelectedStyle");
            ShowProgressStatusBar(
                (string)Application.Current.FindResource("SnapFileNowSaveToCameraMessage"),
                new RoutedEventHandler(SnapFileTransfer_btnSbCancel_Click), 0, 100, 0);

            PrevSnapCameraNumber = MsuCameraNo;
            IsEnableSendSnapFilesBt = true;
            m_bwSendSnapFiles.RunWorkerAsync();
        }

        /// <summary>
        /// Two passes over the snap files. The first decides which files to send and counts them in
        /// fn. The second sends them one after another, and cancellation is checked before each
        /// file. A file is sent only if it has a header and data, its camera number is 0 or more,
        /// that camera is flagged as connected, and the matching camera panel is checked. When
        /// MsuSnapGroupFile or its file list is null, nothing is sent.
        /// </summary>
        private void SendSnapFilesBt_DoWork(object sender, DoWorkEventArgs e)
        {
            var app = (App)Application.Current;
            var bw = (BackgroundWorker)sender;
            if (MsuSnapGroupFile != null && MsuSnapGroupFile.SnapFiles != null)
            {
                int camSended = 0; //送信対象以外のカメラを除いた通し数。使用を送信数合計にすると送信数合計が8を超える場合に正常な値とならない。
                var fn = 0; //送信対象のファイル個数
                //送信対象のカメラ
                var sendcam = new bool[MsuSnapGroupFile.SnapFiles.Count()];
                for (var ii = 0; ii < MsuSnapGroupFile.SnapFiles.Count(); ii++)
                {
                    if (bw.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                    var snf = MsuSnapGroupFile.SnapFiles[ii];
                    if (snf != null && snf.m_header != null && snf.m_data != null && 
                        snf.m_header.m_camNo >= 0 &&
                        app.Cna.CnaValueArray[snf.m_header.m_camNo].Connect)
                    {
                        // Dispatcher.Invoke is synchronous, so sendcam[ii] and fn are set, using
                        // the current ii, before the loop moves on. Camera number 0 maps to the
                        // first panel, and camera n maps to panel n-1.
                        Dispatcher.Invoke(() =>
                        {
                            var mscp = m_arySnapCameraPanel[(snf.m_header.m_camNo > 0) ? snf.m_header.m_camNo - 1 : 0];
                            if (mscp != null && mscp.Check)
                            {
                                sendcam[ii] = true;
                                fn++;
                            }
                        });
                    }
                }
                for (var ii = 0; ii < MsuSnapGroupFile.SnapFiles.Count(); ii++)
                {
                    if (bw.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                    //送信対象のカメラのみ処理する
                    if (sendcam[ii])
                    {
                        var snf = MsuSnapGroupFile.SnapFiles[ii];
                        {
                            // The camera number is only used for the status text. When it is 0,
                            // the CCU number is shown instead, or else the CHU number, whichever
                            // is greater than 0.
                            int camno = snf.m_header.m_camNo;
                            if (camno == 0)
                            {
                                if (snf.m_header.m_ccuNo > 0)
                                {
                                    camno = snf.m_header.m_ccuNo;
                                }
                                else if (snf.m_header.m_chuNo > 0)
                                {
                                    camno = snf.m_header.m_chuNo;
                                }
                            }
                            Dispatcher.Invoke(() =>
                            {
                                ShowStatusMessage(String.Format((string)Application.Current.FindResource("SnapFileNowSaveToCameraMessage2"), camno));
                            });
                        }
                        // In MCS mode, the camera-select command is sent only if no camera is
                        // currently selected or a different one is. The 100 ms pause comes before
                        // any data is sent.
                        if (app.CnsMode == CnsConnectionSetting.CNS_MCS)
                        {
                            if (!app.Cna.CameraNo.m_valid || (app.Cna.CameraNo.m_valid && app.Cna.CameraNo.m_value != snf.m_header.m_camNo))
                            {
                                app.Cna.SendCamselCom(snf.m_header.m_camNo);
                                System.Threading.Thread.Sleep(100);
                            }
                        }
                        // Batches the file's commands into buffers of 0x3D bytes. The inner loop
                        // adds converted commands until ComCat returns null. At that point jj is
                        // not incremented, the filled buffer is sent, and the same command begins
                        // the next buffer.
                        for (var jj = 0; jj < snf.m_data.Count(); )
                        {
                            byte[] command;
                            byte[] progressand = new byte[0x3D];
                            progressand[0] = 0x00;
                            for (; jj < snf.m_data.Count(); jj++)
                            {
                                // Overall progress gives each sent file an equal share. For
                                // example, with fn = 2, camSended = 1, and command 5 of 10, per0
                                // is 50 and per1 is 50/2 + 100/2*1 = 75.
                                var per0 = (int)((snf.m_data.Count() != 0) ? (double)jj / (double)snf.m_data.Count() * 100 : 0);
                                var per1 = 0d;
                                if (fn != 0)
                                {
                                    per1 = (double)per0 / (double)fn + ((double)100 / fn * camSended);
                                }
                                Dispatcher.Invoke(() =>
                                {
                                    prgProgressIndicator.Value = per1;
                                });

                                command = GetSnapCommand(snf.m_data[jj].m_command);
                                if (Cna.ComCat(progressand, command) == null)
                                {
                                    break;
                                }
                            }
                            app.Cna.SendCom(progressand);
                            System.Threading.Thread.Sleep(30);
                        }
                        // Counts only the files actually sent, so the progress share above stays
                        // in step with fn.
                        camSended++;
                    }
                }
            }
        }

        /// <summary>
        /// Re-selects the camera recorded at start, but only in MCS mode and only if that number
        /// was greater than 0. It then resets the number to -1, restores the button style and hides
        /// the progress bar. This runs on success, on cancel and on early exit.
        /// </summary>
        private void SendSnapFilesBt_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            IsEnableSendSnapFilesBt = false;
            var app = (App)Application.Current;

            if (app.CnsMode == CnsConnectionSetting.CNS_MCS)
            {
                if (PrevSnapCameraNumber > 0)
                {
                    CameraSelect(PrevSnapCameraNumber);
                    PrevSnapCameraNumber = -1;
                }
            }

            btnSnapTransfer.Style = (Style)Application.Current.FindResource("BlueCustomButtonUnselectedStyle");

            HideProgressStatusBar();

            CommandManager.InvalidateRequerySuggested(); //メニューやツールバーの状態を再評価させる
        }

        /// <summary>
        /// Converts one stored command into a zero-padded 0x3D-byte entry. It either writes 0x04
        /// followed by the first four source bytes, or writes 0x03, a fixed byte and source bytes 1
        /// and 2. For example, {0x29,0x85,a,b} becomes {0x04,0x29,0x85,a,b,0,...}, and
        /// {0x29,0x12,a,...} becomes {0x03,0x21,0x12,a,0,...}. The source must hold at least four
        /// bytes in the copy branches, or Array.Copy throws.
        /// </summary>
        private byte[] GetSnapCommand(byte[] command)
        {
            var snapCommand = new byte[0x3D];
            if (command[0] == 0x29)
            {
                if (command[1] >= 0x80)
                {
                    snapCommand[0] = 0x04;
                    Array.Copy(command, 0, snapCommand, 1, 4);
                }
                else
                {
                    snapCommand[0] = 0x03;
                    snapCommand[1] = 0x21;
                    snapCommand[2] = command[1];
                    snapCommand[3] = command[2];
                }
            }
            else if (command[0] == 0x49)
            {
                // && binds tighter than ||, so this copy branch covers a second byte from 0x10 to
                // 0x3F, or any second byte of 0x80 or more.
                if (0x10 <= command[1] && command[1] <= 0x3F || command[1] >= 0x80)
                {
                    snapCommand[0] = 0x04;
                    Array.Copy(command, 0, snapCommand, 1, 4);
                }
                else
                {
                    snapCommand[0] = 0x03;
                    snapCommand[1] = 0x41;
                    snapCommand[2] = command[1];
                    snapCommand[3] = command[2];
                }
            }
            else
            {
                snapCommand[0] = 0x04;
                Array.Copy(command, 0, snapCommand, 1, 4);
            }
            return snapCommand;
        }

        /// <summary>
        /// Collects the scan commands of every visible expander whose content is a snap panel. The
        /// power-control command is put in front once, before the first panel's commands. The list
        /// is sorted and duplicates removed; Distinct keeps the sorted order. The result is null
        /// when no visible snap panel exists, and the read worker treats that as nothing to do.
        /// </summary>
        private CommandId[] GetSnapSendCommandList()
        {
            var cmdList = new List<CommandId>();
            foreach (var element in spSnapFileCenter.Children)
            {
                var expander = element as CustomExpander;
                if (expander != null && expander.Visibility == Visibility.Visible)
                {
                    var panel = expander.Content as UserControl;
                    if (panel != null)
                    {
                        var sP = panel as IMiniSnapPanel;
                        if (sP != null)
                        {
                            if (cmdList.Count == 0)
                            {
                                cmdList.Add(CommandId.CMDID_CAMPWCTRL);	// CAM PW連動ｺﾝﾄﾛｰﾙ
                            }
                            cmdList.AddRange(sP.ScanCommands);
                        }
                    }
                }
            }
            CommandId[] cmds = null;
            if (cmdList.Count > 0)
            {
                cmdList.Sort();
                cmds = cmdList.Distinct().ToArray();
            }
            return cmds;
        }

        /// <summary>
        /// Shared cancel handler for both transfers. It only requests cancellation, so a worker
        /// already past its last cancellation check runs to the end.
        /// </summary>
        protected void OnSnapFileTransferCanceled()
        {
            StopScanSnapFilesBt();
            StopSendSnapFilesBt();
        }

        /// <summary>
        /// Opening requires snap-file mode and finished initialisation. A file may already be open,
        /// because loading asks to save it first.
        /// </summary>
        private void LoadSnapFileCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = (IsSnapFileMode && IsSnapFileInitialized);
        }
        private void LoadSnapFile()
        {
            _LoadSnapFileCommandExecuted();

            CommandManager.InvalidateRequerySuggested(); //メニューやツールバーの状態を再評価させる
        }

        /// <summary>
        /// Returns false when the user cancels the unsaved-changes prompt or the dialog, or when
        /// reading the file fails. The chosen folder is saved to the settings before parsing, so it
        /// is remembered even if the file cannot be read.
        /// </summary>
        private bool _LoadSnapFileCommandExecuted()
        {
            var app = (App)Application.Current;

            if (MsuSnapGroupFile != null)
            {
                if (!SnapFileUnsavedInquire())
                {
                    return false;
                }
            }

            var snfHandle = new WindowInteropHelper(this).Handle;
            var windowWrapper = new WindowWrapper(snfHandle);
            var sndFileDlg = new CnaCamFileDialogControl()
            {
                FileDlgType = FileDialogType.OpenFileDlg,
                FileDlgCaption = "Open File",
                //*** filter index = 1 ***
                FileDlgFilter = "Snap group file (*.SNI)|*.SNI",
                FileDlgDefaultExt = "SNI",
                FileDlgCheckFileExists = true,
                FileDlgInitialDirectory = app.SnapFileFolder,
                FileDlgRestoreDirectory = true,
            };
            var result = sndFileDlg.ShowDialog();
            var filedlgPath = sndFileDlg.MSDialog.FileName;
            sndFileDlg.Dispose();

            if (result == System.Windows.Forms.DialogResult.OK)
            {
                //アプリケーションのオプション設定に保存する
                app.SnapFileFolder = System.IO.Path.GetDirectoryName(filedlgPath);

                EnableMsuWindow(false);
                Mouse.OverrideCursor = Cursors.Wait;

                // An InvalidOperationException is shown to the user with its message. Any other
                // exception is only written to the console, and then the cursor and the window are
                // restored.
                SnapGroupFile snapFile = null;
                try
                {
                    snapFile = Deserialize(filedlgPath);
                }
                catch (System.InvalidOperationException ex)
                {
                    // ユーザ表示
                    var cp = (string)Application.Current.FindResource("ErrorCaption");
                    MessageBoxBlackWindow.Show(ex.Message, cp, MessageBoxButton.OK);

                    return false;
                }
                catch (Exception err)
                {
                    Console.WriteLine("Error Exception: {0}", err.ToString());

                    Mouse.OverrideCursor = null;

                    EnableMsuWindow(true);

                    return false;
                }
                // The previous file is closed only after the new one has parsed, so a failed open
                // leaves the current file in place.
                if (snapFile != null)
                {
                    snapFile.FilePath = filedlgPath;
                    snapFile.IsDirty = false;

                    CloseSnapFile();

                    // カメラ数が十分かチェック

                    int maxCamNo = -1;
                    for (int index = 0; index < snapFile.SnapFiles.Count(); index++)
                    {
                        if (snapFile.SnapFiles[index] != null)
                        {
                            if (snapFile.SnapFiles[index].m_header.m_camNo > maxCamNo)
                            {
                                maxCamNo = snapFile.SnapFiles[index].m_header.m_camNo;
                            }
                        }
                    }

                    // The warning is skipped only for MCS mode with 1 ≤ maxCamNo ≤ CameraCount, or
                    // for bridge mode with maxCamNo 0. For example, MCS with maxCamNo 5 and 4
                    // cameras shows it. In every case it only warns, and the file is still loaded
                    // below.
                    if ((app.CnsMode != CnsConnectionSetting.CNS_MCS ||
                        1 > maxCamNo || 
                        maxCamNo > app.CameraCount) &&
                        (app.CnsMode != CnsConnectionSetting.CNS_BRIDGE ||
                        maxCamNo != 0))
                    {
                        var cp = (string)Application.Current.FindResource("ErrorCaption");
                        MessageBoxBlackWindow.Show(
                            String.Format(
                            (string)Application.Current.FindResource("SnapFileOverDataMessage1_3") +
                            "\r\n" +
                            (string)Application.Current.FindResource("SnapFileOverDataMessage2_3") +
                            "\r\n" +
                            (string)Application.Current.FindResource("SnapFileOverDataMessage3_3"),
                            maxCamNo,
                            app.CameraCount),
                            cp,
                            MessageBoxButton.OK);
                    }

                    MsuSnapGroupFile = snapFile;

                    lblSnapFileName.Content = Path.GetFileName(MsuSnapGroupFile.FilePath);

                    tbSnapFileComment.IsEnabled = true;
                    tbSnapFileComment.Text = MsuSnapGroupFile.m_header.m_comment;
                    tbSnapFileComment.BorderBrush = (Brush)Application.Current.FindResource("brushBlack");

                    Mouse.OverrideCursor = null;

                    EnableMsuWindow(true);
                }

                return true;
            }

            return false;
        }
        /// <summary>
        /// Click and PreviewMouseLeftButtonDown both exist for each button, and app.ButtonTrigger
        /// chooses which one acts, so a press runs the action only once. DoEvents lets the disabled
        /// window and the wait cursor appear before the blocking dialog and load.
        /// </summary>
        private void btnSnapOpenFile_Click(object sender, RoutedEventArgs e)
        {
            var app = (App)Application.Current;
            if (app.ButtonTrigger == App.ButtonExecType.Click)
            {
                btnSnapOpenFile.Focus();
                if (LoadSnapFileCommand.CanExecute(null, null))
                {
                    EnableMsuWindow(false);
                    Mouse.OverrideCursor = Cursors.Wait;

                    EventDispatcher.DoEvents();

                    LoadSnapFile();

                    // マウスカーソルは砂時計じゃないとき
                    Mouse.OverrideCursor = null;

                    EnableMsuWindow(true);
                }
            }
        }
        private void btnSnapOpenFile_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var app = (App)Application.Current;
            if (app.ButtonTrigger == App.ButtonExecType.Down)
            {
                btnSnapOpenFile.Focus();
                if (LoadSnapFileCommand.CanExecute(null, null))
                {
                    EnableMsuWindow(false);
                    Mouse.OverrideCursor = Cursors.Wait;

                    EventDispatcher.DoEvents();

                    LoadSnapFile();

                    // マウスカーソルは砂時計じゃないとき
                    Mouse.OverrideCursor = null;

                    EnableMsuWindow(true);
                }
            }
        }

        private void CloseSnapFileCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = (IsSnapFileMode && IsSnapFileInitialized && MsuSnapGroupFile != null);
        }
        /// <summary>
        /// Returns false only when the user keeps the file open from the unsaved-changes prompt.
        /// With no file open it returns true.
        /// </summary>
        private bool _CloseSnapCommandExecuted()
        {
            if (MsuSnapGroupFile != null)
            {
                if (SnapFileUnsavedInquire()==false)
                {
                    return false;
                }

                CloseSnapFile();
            }

            return true;
        }
        /// <summary>
        /// Clears the group file, its name and comment, and the dirty, selection, basis and undo
        /// state. StopSnapFileBt and StartSnapFileBt are called before and after this. Nothing
        /// happens when no file is open.
        /// </summary>
        private void CloseSnapFile()
        {
            var app = (App)Application.Current;

            if (MsuSnapGroupFile != null)
            {
                StopSnapFileBt();

                MsuSnapGroupFile = null;
                lblSnapFileName.Content = string.Empty;
                tbSnapFileComment.Text = string.Empty;
                tbSnapFileComment.IsEnabled = false;

                ClearSnapDirty();
                ClearSnapSelect();
                ClearSnapBasis();
                ClearSnapUndoBuffer();

                StartSnapFileBt();
            }
        }
        /// <summary>
        /// スナップファイル未保存チェック
        /// </summary>
        /// <returns>No Dialog Command Return true</returns>
        private bool SnapFileUnsavedInquire()
        {
            // Returns true when the caller may go on. This happens if the file is clean, if the
            // user answers No (changes are dropped), or if the user answers Yes and the save
            // succeeds. Cancel, or a failed or cancelled save, returns false, which stops the
            // close or open.
            if (MsuSnapGroupFile != null && MsuSnapGroupFile.IsDirty)
            {
                var cp = (string)Application.Current.FindResource("InquireCaption");
                var mem = string.Empty;
                // A file without a path is a new group, and it has no path to show in the prompt.
                if (string.IsNullOrEmpty(MsuSnapGroupFile.FilePath) == false)
                {
                    mem = MsuSnapGroupFile.FilePath;
                    mem += "\r\n\r\n";
                }
                mem += (string)Application.Current.FindResource("SnapFileUnsavedInquireMessage");
                switch (MessageBoxBlackWindow.Show(mem, cp, MessageBoxButton.YesNoCancel))
                {
                    case MessageBoxResult.Yes:
                        var result = _SaveSnapFileCommandExecuted();
                        if (result == false)
                        {
                            return false;
                        }
                        break;

                    case MessageBoxResult.Cancel:
                        return false;
                }
            }
            return true;
        }
        private void btnSnapClose_Click(object sender, RoutedEventArgs e)
        {
            var app = (App)Application.Current;
            if (app.ButtonTrigger == App.ButtonExecType.Click)
            {
                btnSnapClose.Focus();
                if (CloseSnapFileCommand.CanExecute(null, null))
                {
                    _CloseSnapCommandExecuted();
                }
            }
        }
        private void btnSnapClose_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var app = (App)Application.Current;
            if (app.ButtonTrigger == App.ButtonExecType.Down)
            {
                btnSnapClose.Focus();
                if (CloseSnapFileCommand.CanExecute(null, null))
                {
                    _CloseSnapCommandExecuted();
                }
            }
        }

        private void SaveSnapFileCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = (IsSnapFileMode && IsSnapFileInitialized && MsuSnapGroupFile != null);
        }
        private void SaveSnapFile()
        {
            _SaveSnapFileCommandExecuted();
        }
        /// <summary>
        /// Saves to the existing path. Serialize gets null here, while Save As passes the chosen
        /// path. A group that was never saved goes through Save As, so cancelling that dialog also
        /// returns false. The dirty flags are cleared only after Serialize returns without an
        /// exception.
        /// </summary>
        private bool _SaveSnapFileCommandExecuted()
        {
            var app = (App)Application.Current;

            if (MsuSnapGroupFile != null)
            {
                if (string.IsNullOrEmpty(MsuSnapGroupFile.FilePath))
                {
                    return _SaveAsSnapFileCommandExecuted();
                }

                try
                {
                    Serialize(null);
                    MsuSnapGroupFile.IsDirty = false;

                    ClearSnapDirty();
                }
                catch (System.InvalidOperationException ex)
                {
                    // ユーザ表示
                    var cp = (string)Application.Current.FindResource("ErrorCaption");
                    MessageBoxBlackWindow.Show(ex.Message, cp, MessageBoxButton.OK);

                    return false;
                }
                catch (Exception err)
                {
                    Console.WriteLine("Error Exception: {0}", err.ToString());

                    return false;
                }
            }

            return true;
        }
        private void btnSnapSaveFile_Click(object sender, RoutedEventArgs e)
        {
            var app = (App)Application.Current;
            if (app.ButtonTrigger == App.ButtonExecType.Click)
            {
                btnSnapSaveFile.Focus();
                if (SaveSnapFileCommand.CanExecute(null, null))
                {
                    EnableMsuWindow(false);
                    Mouse.OverrideCursor = Cursors.Wait;

                    //ユーザーの体感上の実行ポイント
                    btnSnapSaveFile.LineBrush = (LinearGradientBrush)Application.Current.FindResource("brushBlueSelectedRest");

                    EventDispatcher.DoEvents();

                    SaveSnapFile();

                    btnSnapSaveFile.LineBrush = (LinearGradientBrush)Application.Current.FindResource("brushBlackButtonRest");

                    // マウスカーソルは砂時計じゃないとき
                    Mouse.OverrideCursor = null;

                    EnableMsuWindow(true);
                }
            }
        }
        private void btnSnapSaveFile_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var app = (App)Application.Current;
            if (app.ButtonTrigger == App.ButtonExecType.Down)
            {
                btnSnapSaveFile.Focus();
                if (SaveSnapFileCommand.CanExecute(null, null))
                {
                    EnableMsuWindow(false);
                    Mouse.OverrideCursor = Cursors.Wait;

                    //ユーザーの体感上の実行ポイント
                    btnSnapSaveFile.LineBrush = (LinearGradientBrush)Application.Current.FindResource("brushBlueSelectedRest");

                    EventDispatcher.DoEvents();

                    SaveSnapFile();

                    btnSnapSaveFile.LineBrush = (LinearGradientBrush)Application.Current.FindResource("brushBlackButtonRest");

                    // マウスカーソルは砂時計じゃないとき
                    Mouse.OverrideCursor = null;

                    EnableMsuWindow(true);
                }
            }
        }

        private void SaveAsSnapFileCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = (IsSnapFileMode && IsSnapFileInitialized && MsuSnapGroupFile != null);
        }
        private void SaveAsSnapFile()
        {
            _SaveAsSnapFileCommandExecuted();
        }
        /// <summary>
        /// Asks for a path, with 00000001.SNI as the suggested name. SaveSnapFileDialog_FileOk
        /// receives the dialog's closing event and can keep the dialog open. Returns false on
        /// cancel or a failed write. With no file loaded it returns true without doing anything.
        /// </summary>
        private bool _SaveAsSnapFileCommandExecuted()
        {
            var app = (App)Application.Current;

            if (MsuSnapGroupFile != null)
            {
                var snfHandle = new WindowInteropHelper(this).Handle;
                var windowWrapper = new WindowWrapper(snfHandle);
                var sndFileDlg = new CnaCamFileDialogControl()
                {
                    FileDlgType = FileDialogType.SaveFileDlg,
                    FileDlgCaption = "Save As",
                    //*** filter index = 1 ***
                    FileDlgFilter = "Snap group file (*.SNI)|*.SNI",
                    FileDlgDefaultExt = "SNI",
                    FileDlgFileName = "00000001.SNI",
                    FileDlgInitialDirectory = app.SnapFileFolder,
                    FileDlgRestoreDirectory = true,
                };
                sndFileDlg.EventClosingDialog += new CancelEventHandler(SaveSnapFileDialog_FileOk);
                var result = sndFileDlg.ShowDialog();
                var filedlgPath = sndFileDlg.MSDialog.FileName;
                sndFileDlg.Dispose();

                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    //アプリケーションのオプション設定に保存する
                    app.SnapFileFolder = System.IO.Path.GetDirectoryName(filedlgPath);

                    try
                    {
                        // The file is written to the upper-cased path, while FilePath and the
                        // shown name keep the case the dialog returned.
                        Serialize(filedlgPath.ToUpper());

                        MsuSnapGroupFile.FilePath = filedlgPath;
                        MsuSnapGroupFile.IsDirty = false;

                        lblSnapFileName.Content = Path.GetFileName(MsuSnapGroupFile.FilePath);

                        ClearSnapDirty();
                    }
                    catch (System.InvalidOperationException ex)
                    {
                        // ユーザ表示
                        var cp = (string)Application.Current.FindResource("ErrorCaption");
                        MessageBoxBlackWindow.Show(ex.Message, cp, MessageBoxButton.OK);

                        return false;
                    }
                    catch (Exception err)
                    {
                        Console.WriteLine("Error Exception: {0}", err.ToString());

                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }

            return true;
        }
        #endregion //MsuSnapFiles
    }
}
