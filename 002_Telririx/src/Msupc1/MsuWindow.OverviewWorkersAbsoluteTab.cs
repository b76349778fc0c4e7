/*
 * Drives the window's overview panels and the Overview Absolute tab. Two BackgroundWorker loops
 * run off the UI thread and reach the UI through synchronous Dispatcher.Invoke calls: one keeps
 * the visible overview panels set up and synced to the selected camera, the other sends the
 * panels' scan commands at the app's scan interval. The Absolute tab part lays out the expanders,
 * adds and removes the per-camera buttons, and handles expand/collapse and clicks. CSV export runs
 * in order: the Executed handler calls StartOverviewAbsoluteCsvExportScanTimer, which stops the
 * Absolute workers and gathers the scan commands. A DispatcherTimer then scans one step per tick
 * and writes the file last. EndOverviewAbsoluteCsvExportScanTimer restarts the workers. The
 * timer's Tag and the OverviewAbsoluteCsvExportScanning flag carry the export state from tick to
 * tick.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using Microsoft.Win32;
using System.Windows.Media;
using System.Windows.Media.TextFormatting;
using System.Windows.Resources;
using System.Xml.Serialization;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices.ComTypes;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuResources;
using Telririx.Common.OverviewIF;
using Telririx.CommonControls;
using Telririx.Controls.MsuOverviewAbsolute;

namespace Telririx.Msupc1
{
    public partial class MsuWindow : System.Windows.Window, System.ComponentModel.INotifyPropertyChanged
    {
        /* Overviewコントロール操作用BackgroundWorker */
        private void OverviewCtrlBt_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            App                     app = (App)System.Windows.Application.Current;
            System.ComponentModel.BackgroundWorker worker = (System.ComponentModel.BackgroundWorker)sender;
            // These hold the camera number and compare setting seen on the previous pass. They
            // start as null, so the first pass with visible panels always counts as a view change.
            int?                    selectCameraNo = null;
            bool?                   overviewCompare = null;

            VisiblePanel[]          vps = null;

            // Each pass refreshes camera controls, lists the panels, sets up each one, then
            // updates their basis camera. The loop ends only when cancellation is requested.
            while (true)
            {
                // 処理中止命令を受けた場合は、処理を中止する。
                if (worker.CancellationPending)
                {
                    break;
                }

                // 表示パネル選出
                this.Dispatcher.Invoke(new Action(() =>
                {
                    // SetupCameraControl touches UI elements, so it runs on the UI thread. Invoke
                    // blocks the worker until it finishes.
                    this.SetupCameraControl();
                }));

                // 処理中止命令を受けた場合は、処理を中止する。
                if (worker.CancellationPending)
                {
                    break;
                }

                this.Dispatcher.Invoke(new Action(() =>
                {
                    // Because Invoke is synchronous, vps is assigned before the null and count
                    // check below reads it.
                    vps = this.GetVisibleOverviewPanel(PanelType.PT_AUTO, true);
                }));
                if (vps != null && vps.Count() > 0)
                {
                    // まとめて表示 <-> 個別表示の切替え、表示カメラ目視切替え検出
                    bool changeView = false;
                    // A change of the selected camera or of app.OverviewCompare marks the view as
                    // changed. Only a changed view shows the wait cursor further down.
                    if (selectCameraNo == null || selectCameraNo != this.MsuCameraNo ||
                        overviewCompare == null || overviewCompare != app.OverviewCompare)
                    {
                        changeView = true;
                    }
                    selectCameraNo = this.MsuCameraNo;
                    overviewCompare = app.OverviewCompare;
                    // 各パネル寸法取得
                    foreach (var vp in vps)
                    {
                        // 処理中止命令を受けた場合は、処理を中止する。
                        if (worker.CancellationPending)
                        {
                            // This break leaves only the foreach. The cancellation check after the
                            // loop then leaves the outer while.
                            break;
                        }

                        if (vp != null && vp.m_panel != null)
                        {
                            if (vp.m_visible)
                            {
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    // Panels are initialized lazily, once, the first time they are
                                    // visible. The click handler passed here routes panel clicks
                                    // back to OnOverviewControlClicked.
                                    if (vp.m_panel.IsInitializedPanel == false)
                                    {
                                        vp.m_panel.Initialize(app.Cna, OnOverviewControlClicked);
                                    }
                                    // The panel gets the selected camera before SetupControl, so
                                    // setup works against the current camera.
                                    vp.m_panel.SelectCameraNo = selectCameraNo.Value;
                                    vp.m_panel.SetupControl();
                                }));
                            }
                            else
                            {
                                // 可視でないが、SetupControl()は必要
                                if (vp.m_panel.IsInitializedPanel)
                                {
                                    // Hidden panels are refreshed only if they were initialized on
                                    // an earlier visible pass. A panel that has never been visible
                                    // stays uninitialized here.
                                    this.Dispatcher.Invoke(new Action(() =>
                                    {
                                        vp.m_panel.SetupControl();
                                    }));
                                }
                            }
                        }
                    }

                    // 処理中止命令を受けた場合は、処理を中止する。
                    if (worker.CancellationPending)
                    {
                        break;
                    }

                    // 撮像静止時間調整
                    System.Threading.Thread.Sleep(0);

                    if (changeView)
                    {
                        // wait cursor
                        this.Dispatcher.Invoke(new Action(() =>
                        {
                            app.ShowWaitCursor();
                        }));
                    }

                    // カメラ配置チェック
                    int srcCamNo = -1;
                    // srcCamNo stays -1 unless the selected camera is in range 1..CameraCount and
                    // connected. For example, with CameraCount 4, camera 5 gives -1, and camera 2
                    // when disconnected also gives -1.
                    if (selectCameraNo >= 1 && selectCameraNo <= app.Cna.CameraCount)
                    {
                        if (app.Cna.CnaValueArray[selectCameraNo.Value].Connect == true)
                        {
                            srcCamNo = (int)selectCameraNo;
                        }
                    }
                    // 各パネルのカメラ配置情報を更新
                    foreach (var vp in vps)
                    {
                        if (vp != null && vp.m_panel != null && vp.m_visible)
                        {
                            // 処理中止命令を受けた場合は、処理を中止する。
                            if (worker.CancellationPending)
                            {
                                break;
                            }
                            // In compare mode every visible panel uses the selected camera as its
                            // basis. Otherwise the basis is cleared to -1. The value is assigned
                            // only when it differs from the current one.
                            if (overviewCompare == true)
                            {
                                if (vp.m_panel.BasisCameraNo != srcCamNo)
                                {
                                    vp.m_panel.BasisCameraNo = srcCamNo;
                                }
                            }
                            else
                            {
                                if (vp.m_panel.BasisCameraNo != -1)
                                {
                                    vp.m_panel.BasisCameraNo = -1;
                                }
                            }
                        }
                        // 撮像静止時間調整
                        System.Threading.Thread.Sleep(0);
                    }

                    // 処理中止命令を受けた場合は、処理を中止する。
                    if (worker.CancellationPending)
                    {
                        break;
                    }
                }

                // The 10 ms pause runs on every pass, including passes with no visible panels.
                System.Threading.Thread.Sleep(10);
            }
            // Setting e.Cancel tells RunWorkerCompleted that the loop ended by cancellation.
            if (worker.CancellationPending)
            {
                e.Cancel = true;
            }
        }

        private void OverviewCtrlBt_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // This runs after the loop ends for any reason, and clears the flag that marks the
            // worker as active.
            m_isEnableOverviewCtrlBt = false;
        }

        /* Overview走査命令用BackgroundWorker */
        private void OverviewScanBt_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            App                     app = (App)System.Windows.Application.Current;
            System.ComponentModel.BackgroundWorker worker = (System.ComponentModel.BackgroundWorker)sender;

            VisiblePanel[]          vps = null;
            CommandId[]             scanCommands = null;

            // A new DateTime is DateTime.MinValue, so the first pass with visible panels passes
            // the interval test at once.
            DateTime                dtNow = new DateTime();

            while (true)
            {
                // 処理中止命令を受けた場合は、処理を中止する。
                if (worker.CancellationPending)
                {
                    break;
                }

                this.Dispatcher.Invoke(new Action(() =>
                {
                    vps = this.GetVisibleOverviewPanel(PanelType.PT_AUTO, true);
                }));
                if (vps != null && vps.Count() > 0)
                {
                    DateTime dtTmp = DateTime.Now;
                    // ScanInterval is multiplied by 1000 for milliseconds. With ScanInterval 5, a
                    // scan starts only when more than 5000 ms have passed since the last scan
                    // started.
                    if (dtTmp > dtNow.AddMilliseconds(app.ScanInterval * 1000))
                    {
                        dtNow = dtTmp;
                        // 処理中止命令を受けた場合は、処理を中止する。
                        if (worker.CancellationPending)
                        {
                            break;
                        }

                        scanCommands = GetOverviewScanCommand(vps, true);
                        if (scanCommands != null)
                        {
                            // 処理中止命令を受けた場合は、処理を中止する。
                            if (worker.CancellationPending)
                            {
                                break;
                            }

                            // 前処理
                            app.Cna.SendCamPwCtrlCom(true, CommandModifier.CM_REL, 0, 0, null, true);
                            // The camera power control command is sent before scanning, and the
                            // worker waits the reply time before the first CameraScan.
                            System.Threading.Thread.Sleep(Cnalib.CAMPW_REPLY_WAIT_TIME);

                            // 走査
                            int index = 0;
                            // CameraScan advances index through ref. A true result ends this scan
                            // round early. Otherwise the worker pauses 100 ms and calls it again
                            // from the returned index.
                            while (index < scanCommands.Count())
                            {
                                if (worker.CancellationPending)
                                {
                                    break;
                                }
                                if (app.Cna.CameraScan(ref index, scanCommands, null, true))
                                {
                                    break;
                                }
                                System.Threading.Thread.Sleep(100);
                            }

                            // 処理中止命令を受けた場合は、処理を中止する。
                            if (worker.CancellationPending)
                            {
                                break;
                            }
                        }
                    }
                }

                // The 100 ms pause per pass bounds how often the interval test and panel listing
                // run.
                System.Threading.Thread.Sleep(100);
            }

            if (worker.CancellationPending)
            {
                e.Cancel = true;
            }
        }

        private void OverviewScanBt_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // This clears the scan worker's active flag once its loop has ended.
            m_isEnableOverviewScanBt = false;
        }

        /// <summary>
        /// The flag is set while an export scan is in progress.
        /// StartOverviewAbsoluteCsvExportScanTimer, StopOverviewAbsoluteCsvExportScanTimer and each
        /// timer tick read and clear it. The path holds the chosen file until the CSV is written.
        /// </summary>
        private bool OverviewAbsoluteCsvExportScanning { get; set; }
        private string OverviewAbsoluteCsvExportPath { get; set; }

        /* Overview Absolute 用 */
        private bool IsOverviewAbsoluteMode   
        {
            get
            {
                App                     app = (App)System.Windows.Application.Current;
                // This is true only when the outer tab control shows the system manage tab and its
                // inner tab control shows the Overview Absolute tab, with all of them present and
                // Visible. Collapsed or Hidden on any of them gives false.
                if (this.msuTabControl     != null &&
                    this.tabSystemManage   != null &&
                    this.msuTabControl.SelectedItem           == this.tabSystemManage           &&
                    this.tabSystemManage.Visibility           == System.Windows.Visibility.Visible &&
                    this.SystemManageTabControl               != null &&
                    this.tabOverviewAbsolute                  != null &&
                    this.SystemManageTabControl.Visibility    == System.Windows.Visibility.Visible &&
                    this.SystemManageTabControl.SelectedItem  == this.tabOverviewAbsolute      &&
                    this.tabOverviewAbsolute.Visibility       == System.Windows.Visibility.Visible )
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// This marks that InitializeOverviewAbsolute has run, so its work happens at most once.
        /// </summary>
        private bool IsOverviewAbsoluteInitialized { get; set; }

        private int AbsoluteBasisCameraNo
        {
            get
            {
                return m_absoluteBasisCameraNo;
            }
            set
            {
                m_absoluteBasisCameraNo = value;
            }
        }


        /* 各種ボタン */
        private void InitializeOverviewAbsolute()
        {
            // The flag is set even when the mode is not CNS_MCS, so a later call in MCS mode does
            // no initialization.
            if (this.IsOverviewAbsoluteInitialized == false)
            {
                App app = (App)System.Windows.Application.Current;
                if (app.CnsMode == CnsConnectionSetting.CNS_MCS)
                {
                    // There is one slot per camera, indexed camera number minus one. Slots start
                    // null and are filled by SetupAbsoluteCameraControl.
                    m_cameraControlsAbsolute = new MsuOverviewAbsoluteCameraPanelControl[app.Cna.CameraCount];

                    this.ovAbsBlack.IrisMbActived += new MsuOverviewAbsoluteBlackPanelControl.IrisMbActiveDelegate(OnIrisMbActived);

                    bool lineColorFlag = false;
                    bool firstHighlight = false;

                    for (int index = 0; index < this.spOverviewAbsoluteLeft.Children.Count; index++)
                    {
                        CustomExpander headerExpander = this.spOverviewAbsoluteLeft.Children[index] as CustomExpander;
                        // The left stack's child at index pairs with the center stack's child at
                        // index + 1. Pairs where either side is not a CustomExpander, or the
                        // content is not an IOverviewPanel, are skipped.
                        CustomExpander contentExpander = this.spOverviewAbsoluteCenter.Children[index + 1] as CustomExpander;

                        if (headerExpander != null && contentExpander != null && contentExpander.Content is IOverviewPanel)
                        {
                            // Matching rows alternate between two dark grays, flipping
                            // lineColorFlag after each row.
                            SolidColorBrush overviewPanelColor = new SolidColorBrush(lineColorFlag ? System.Windows.Media.Color.FromArgb(255, 59, 59, 59) : System.Windows.Media.Color.FromArgb(255, 52, 52, 52));
                            contentExpander.Background = overviewPanelColor;
                            contentExpander.BorderBrush = overviewPanelColor;
                            lineColorFlag = lineColorFlag ? false : true;

                            //hightlight color change and bottom border modification
                            if (firstHighlight == false)
                            {
                                // Only the first matching row gets this header highlight brush and
                                // a border with no top edge (left, top, right, bottom = 1,0,1,1).
                                // Every later row gets a uniform 1-pixel border.
                                headerExpander.HighLightBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 31, 31, 31));
                                contentExpander.BorderThickness = new Thickness(1,0,1,1);
                                firstHighlight = true;
                            }
                            else
                            {
                                contentExpander.BorderThickness = new Thickness(1);
                            }
                        }
                    }

                    // DoEvents lets the UI process pending work after the layout changes.
                    Telririx.Common.MsuDispatcher.EventDispatcher.DoEvents();
                }
                this.IsOverviewAbsoluteInitialized = true;
            }
        }

        // exportコマンド
        private void ExportOverviewAbsoluteCommandCanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            // Export is offered only while the Overview Absolute tab is showing and GetConnect
            // returns true.
            e.CanExecute = IsOverviewAbsoluteMode && this.GetConnect();
        }

        private void ExportOverviewAbsoluteCommandExecuted(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            App app = (App)System.Windows.Application.Current;
            // SaveFileDialogクラスのインスタンスを作成
            var sfd = new System.Windows.Forms.SaveFileDialog();

            // [ファイルの種類]ボックスの文字列を設定
            sfd.Filter = "CSV file (*.csv)|*.csv";
            sfd.RestoreDirectory = true;

            // ユーザーが [ファイルの種類] ボックスで選択している内容に基づいて、拡張子が使用されているかどうかを示す値を取得するか、拡張子が使用されているかどうかを示す値を設定します。
            // true:自動的に拡張子を付ける
            // false:自動的に拡張子を付けない
            sfd.AddExtension = true;

            // [ファイル名]で入力した名前が既に存在する場合に警告するかどうかを示す値を取得するか、警告するかどうかを示す値を設定します。
            // true:警告する
            // false:警告しない
            sfd.OverwritePrompt = true;

            // デフォルト
            sfd.FileName = "Untitled.csv";


            // ダイアログを表示する
            if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // An empty name ends the command after disposing the dialog, without starting an
                // export.
                string path = sfd.FileName;
                if (String.IsNullOrEmpty(path))
                {
                    sfd.Dispose();
                    return;
                }

                try
                {
                    // Starting the export only prepares and starts the scan timer. The file is
                    // written later by the timer tick, and any exception thrown while starting is
                    // shown in an error box.
                    this.StartOverviewAbsoluteCsvExportScanTimer(path);
                }
                catch (Exception exp)
                {
                    sfd.Dispose();
                    string caption = (string)System.Windows.Application.Current.FindResource("ErrorCaption");
                    MessageBoxBlackWindow.Show(exp.Message, caption, MessageBoxButton.OK);
                    return;
                }
            }

            // ダイアログを破棄する
            sfd.Dispose();
        }

        // CSVファイルへの書き込み
        private void OverviewAbsoluteCsvSerialize(Cnalib cna, StreamWriter sw)
        {
            App app = (App)System.Windows.Application.Current;
            // Nothing is written when the Cnalib or writer is null, or when GetConnect is false.
            // The file then stays empty.
            if (cna == null || sw == null || this.GetConnect() == false)
            {
                return;
            }

            // 表示カメラ
            string header = "\"Camera No\"";
            // The header lists the button number of each camera control that exists, in slot
            // order. For example, with button numbers 1 and 3: "Camera No","1","3".
            foreach (var cam in m_cameraControlsAbsolute)
            {
                if (cam != null)
                {
                    header += string.Format(",\"{0}\"", cam.CameraButtonNo);
                }
            }
            sw.WriteLine(header);

            // CSVファイル出力の前に各パネルの寸法値等のデータを収集しておくための入れ物
            List<string[]> csvFileList = new List<string[]>();

            // Only expanders that are not Collapsed are exported, and Hidden ones still count.
            // Each content panel that returns non-null data adds one block of lines.
            foreach (UIElement element in this.spOverviewAbsoluteCenter.Children)
            {
                CustomExpander expander = element as CustomExpander;
                if (expander != null && expander.Visibility != Visibility.Collapsed)
                {
                    var uc = expander.Content as UserControl;
                    if (uc != null)
                    {
                        IOverviewPanel panel = uc as IOverviewPanel;
                        if (panel != null)
                        {
                            string[] csvData = panel.GetExportOverviewData();
                            if (csvData != null)
                            {
                                csvFileList.Add(csvData);
                            }
                        }
                    }
                }
            }

            // Blocks are written in center stack order. Each string in a block becomes its own
            // line, written as is.
            for(int i = 0; i < csvFileList.Count; i++)
            {
                for(int j = 0; j < csvFileList[i].Length; j++)
                {
                    sw.WriteLine(csvFileList[i][j]);
                }
            }
        }

        // 全て展開 / 全て折りたたみコマンド
        private void ExpandAllOverviewAbsoluteCommandCanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            // Expand-all and collapse-all are always enabled.
            e.CanExecute = true;
        }

        private void ExpandAllOverviewAbsoluteCommandExecuted(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            this.ExpandCollapseAllOverviewAbsolute(true);
        }

        private void CollapseAllOverviewAbsoluteCommandCanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void CollapseAllOverviewAbsoluteCommandExecuted(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            this.ExpandCollapseAllOverviewAbsolute(false);
        }

        private void ExpandCollapseAllOverviewAbsolute(bool expand)
        {
            // While this flag is set, the center expander handler skips its scroll restore and
            // bring-into-view for the expanders changed here.
            this.IsOverviewAbsoluteExpandCollapseAllRunning = true;
            for (int index = 0; index < this.spOverviewAbsoluteLeft.Children.Count; index++)
            {
                // The test requires the exact CustomExpander type, so subclasses are not changed.
                if (this.spOverviewAbsoluteLeft.Children[index].GetType() == typeof(CustomExpander))
                {
                    if (expand)
                    {
                        App app = (App)System.Windows.Application.Current;
                        // Expanding stops early once the app is exiting. Collapsing runs through
                        // all expanders regardless.
                        if (app == null || app.AppExiting)
                        {
                            break;
                        }
                    }
                    CustomExpander expander = (CustomExpander)(this.spOverviewAbsoluteLeft.Children[index]);
                    expander.IsExpanded = expand;
                }
            }
            this.IsOverviewAbsoluteExpandCollapseAllRunning = false;
        }

        private bool IsOverviewAbsoluteExpandCollapseAllRunning { get; set; }

        private void OverviewAbsoluteCenterExpander_IsExpandedChanged(object sender, System.Windows.RoutedEventArgs e)
        {
            // Changes made by expand-all or collapse-all are ignored, so only a single user toggle
            // scrolls.
            if (this.IsOverviewAbsoluteExpandCollapseAllRunning == false)
            {
                {
                    CustomExpander expander = sender as CustomExpander;
                    if (expander != null)
                    {
                        // The view first jumps back to the saved scroll offset. The changed
                        // expander is then brought into view 20 ms later, after layout has had
                        // time to run.
                        this.svOverviewAbsoluteCenter.ScrollToVerticalOffset(OverviewAbsolutePrevScrollPos);
                        if (m_dtOverviewAbsoluteBringIntoView == null)
                        {
                            // The timer is created once and reused. Its tick stops it, so each
                            // Start gives one bring-into-view.
                            m_dtOverviewAbsoluteBringIntoView = new System.Windows.Threading.DispatcherTimer();
                            m_dtOverviewAbsoluteBringIntoView.Interval = TimeSpan.FromMilliseconds(20.0);
                            m_dtOverviewAbsoluteBringIntoView.Tick += (obj, args) => {
                                System.Windows.Threading.DispatcherTimer timer = obj as System.Windows.Threading.DispatcherTimer;
                                timer.Stop();
                                CustomExpander bundleExpander = (CustomExpander)(timer.Tag);
                                this.DoBringIntoView(bundleExpander);
                            };
                        }
                        // Tag is overwritten on every toggle, so the expander brought into view is
                        // the last one tagged before the tick fires.
                        m_dtOverviewAbsoluteBringIntoView.Tag = expander;

                        m_dtOverviewAbsoluteBringIntoView.Start();
                    }
                }
            }
        }

        protected void OnOverviewAbsoluteCameraSelected(int cam_no, bool with_active, bool with_parallel)
        {
            this.OnCameraSelected(cam_no, with_active, with_parallel);
        }

        protected void OnOverviewAbsoluteControlClicked(IOverviewCtrl sender)
        {
            App app = (App)System.Windows.Application.Current;

            // Clicks are handled only when the sender's camera is connected. Selecting a camera is
            // skipped when it is already the window's camera.
            if (sender != null && app.Cna.CnaValueArray[sender.CameraNo].Connect == true)
            {
                if (sender.CameraNo != this.MsuCameraNo)
                {
                    this.OnOverviewAbsoluteCameraSelected(sender.CameraNo, false, false);
                }

                // The search finds the first expander whose header panel has the sender's PanelId,
                // expands it, and stops. If none matches, nothing is expanded.
                for (int index = 0; index < this.spOverviewAbsoluteCenter.Children.Count; index++)
                {
                    if (this.spOverviewAbsoluteCenter.Children[index].GetType() == typeof(CustomExpander))
                    {
                        CustomExpander expander = (CustomExpander)spOverviewAbsoluteCenter.Children[index];
                        IOverviewPanel headerPanel = expander.Header as IOverviewPanel;
                        if (headerPanel != null && headerPanel.PanelId == sender.PanelId)
                        {
                            expander.IsExpanded = true;
                            this.ChangeIsExpandedOverviewAbsolute(expander);
                            return;
                        }
                    }
                }
            }
        }

        public void SetAbsoluteBasisCameraNo(int cam_no)
        {
            // The number is stored, then pushed to every content panel in the center stack,
            // whether or not the panel is visible or expanded.
            this.AbsoluteBasisCameraNo = cam_no;

            foreach (UIElement element in this.spOverviewAbsoluteCenter.Children)
            {
                CustomExpander expander = element as CustomExpander;
                if (expander != null)
                {
                    var uc = expander.Content as UserControl;
                    if (uc != null)
                    {
                        IOverviewPanel panel = uc as IOverviewPanel;
                        if (panel != null)
                        {
                            panel.BasisCameraNo = cam_no;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Camera numbers are 1-based and slots are 0-based, so slot index holds camera index + 1.
        /// A connected camera gets a button when missing, and a disconnected camera's button is
        /// removed and its slot cleared.
        /// </summary>
        private void SetupAbsoluteCameraControl()
        {
            App app = (App)System.Windows.Application.Current;
            /* カメラ */
            for (int index = 0; index < app.Cna.CameraCount; index++)
            {
                if (app.Cna.CnaValueArray[index + 1].Connect == true)
                {
                    // When OverviewAbsoluteSelect is false, every connected camera gets a button.
                    // Otherwise a button is added only if that camera's entry in
                    // HdrSdrRelationItemsCameraVisiblity is visible. A button that already exists
                    // is kept either way.
                    if (app.OverviewAbsoluteSelect == false)
                    {
                        if (m_cameraControlsAbsolute[index] == null)
                        {
                            MsuOverviewAbsoluteCameraPanelControl cv = new MsuOverviewAbsoluteCameraPanelControl(app.Cna, this, index + 1);
                            m_cameraControlsAbsolute[index] = cv;
                            m_cameraControlsAbsolute[index].CameraSelected += this.OnOverviewAbsoluteCameraSelected;
                            this.InsertCameraControl(cv);
                        }
                    }
                    else
                    {
                        // V-by-Oneを使用しない設定での
                        // カメラの接続状態が途中で変わる場合に備え
                        if (m_cameraControlsAbsolute[index] == null &&
                            app.HdrSdrRelationItemsCameraVisiblity[index].m_visible)
                        {
                            MsuOverviewAbsoluteCameraPanelControl cv = new MsuOverviewAbsoluteCameraPanelControl(app.Cna, this, index + 1);
                            m_cameraControlsAbsolute[index] = cv;
                            m_cameraControlsAbsolute[index].CameraSelected += this.OnOverviewAbsoluteCameraSelected;
                            this.InsertCameraControl(cv);
                        }
                    }
                }
                else
                {
                    // Removal uses the top right panel, the same panel InsertCameraControl adds
                    // to.
                    if (m_cameraControlsAbsolute[index] != null)
                    {
                        this.spOverviewAbsoluteTopRight.Children.Remove(m_cameraControlsAbsolute[index]);
                        m_cameraControlsAbsolute[index] = null;
                    }
                }
            }

        }

        /// <summary>
        /// This keeps camera buttons in ascending CameraButtonNo order by inserting before the
        /// first larger one. For example, existing 1,4 plus 3 gives 1,3,4. A button equal to an
        /// existing one goes after it, and a button larger than all is appended.
        /// </summary>
        private void InsertCameraControl(MsuOverviewAbsoluteCameraPanelControl ctrl)
        {
            bool inserted = false;
            for (int i = 0; i < this.spOverviewAbsoluteTopRight.Children.Count; i++)
            {
                MsuOverviewAbsoluteCameraPanelControl cv = this.spOverviewAbsoluteTopRight.Children[i] as MsuOverviewAbsoluteCameraPanelControl;
                if (cv != null)
                {
                    if (cv.CameraButtonNo > ctrl.CameraButtonNo)
                    {
                        this.spOverviewAbsoluteTopRight.Children.Insert(i, ctrl);
                        inserted = true;
                        break;
                    }
                }
            }
            if (inserted == false)
            {
                this.spOverviewAbsoluteTopRight.Children.Add(ctrl);
            }
        }



        /* Absolute CSV Export*/
        public bool IsEnableOverviewAbsoluteCsvExportScanTimer
        {
            get
            {
                // This is true only when the export timer exists and is running. Between ticks the
                // timer is running, and during a tick it has been stopped.
                return m_overviewAbsoluteCsvExportScanTimer != null && m_overviewAbsoluteCsvExportScanTimer.IsEnabled == true ? true : false;
            }
        }

        public bool StopOverviewAbsoluteCsvExportScanTimer()
        {
            // Stop works only while the timer is running. It clears the scanning flag, runs the
            // end steps, and returns true. Otherwise it returns false and changes nothing.
            if (m_overviewAbsoluteCsvExportScanTimer != null &&
                this.IsEnableOverviewAbsoluteCsvExportScanTimer == true)
            {
                m_overviewAbsoluteCsvExportScanTimer.Stop();
                this.OverviewAbsoluteCsvExportScanning = false;
                this.EndOverviewAbsoluteCsvExportScanTimer();
                return true;
            }
            return false;
        }

        public void StartOverviewAbsoluteCsvExportScanTimer(string path)
        {
            // The path is stored for the final tick. StopOverviewAbsoluteBt is called here and
            // StartOverviewAbsoluteBt at the end, so they pair up around the export.
            this.OverviewAbsoluteCsvExportPath = path;
            this.StopOverviewAbsoluteBt();

            App app = (App)System.Windows.Application.Current;
            EnableMsuWindow(false);
            Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

            // PT_CONTENT with isInView false selects every visible expander's content panel,
            // expanded or collapsed and on screen or off. So the export covers every visible
            // expander's content, not just what is shown.
            VisiblePanelAbsolute[] vps = GetVisibleOverviewAbsolutePanel(PanelType.PT_CONTENT, false);
            if (vps != null && vps.Count() > 0)
            {
                foreach (var vp in vps)
                {
                    if (vp != null && vp.m_visible && vp.m_panel != null)
                    {
                        if (vp.m_panel.IsInitializedPanel == false)
                        {
                            vp.m_panel.Initialize(app.Cna, this.OnOverviewAbsoluteControlClicked);
                        }

                        // Each panel's basis is set to the window's current camera before setup.
                        // DoEvents after each panel keeps the UI responding during a long setup.
                        vp.m_panel.BasisCameraNo = this.MsuCameraNo;
                        vp.m_panel.SetupControl();
                        Telririx.Common.MsuDispatcher.EventDispatcher.DoEvents();
                    }
                }
            }

            // A null result means no panel had scan commands. The window, cursor and workers are
            // then restored at once, and no file is written.
            CommandId[] scanCommands = this.GetOverviewAbsoluteScanCommand(vps, false);
            if (scanCommands == null)
            {
                this.OverviewAbsoluteCsvExportPath = null;
                Mouse.OverrideCursor = null;
                EnableMsuWindow(true);
                StartOverviewAbsoluteBt();
                return;
            }
            // The progress bar runs from 0 to the number of distinct scan commands. Its cancel
            // button stops the export timer.
            this.ShowProgressStatusBar((string)System.Windows.Application.Current.FindResource("OverviewExportNowSavingMessage"),
                new RoutedEventHandler(this.ExportOverviewAbsolute_btnSbCancel_Click),
                0, scanCommands.Length, 0);

            // 前処理
            app.Cna.SendCamPwCtrlCom(true, CommandModifier.CM_REL, 0, 0, null, true);
            // As in the scan worker, the camera power control command and its reply wait come
            // before the first scan.
            System.Threading.Thread.Sleep(Cnalib.CAMPW_REPLY_WAIT_TIME);

            /* タイマーイベント初期化 */
            if (m_overviewAbsoluteCsvExportScanTimer == null)
            {
                // The timer and its tick handler are created once. On reuse, a running export is
                // stopped first, so the handler is never attached twice.
                m_overviewAbsoluteCsvExportScanTimer = new System.Windows.Threading.DispatcherTimer();
                m_overviewAbsoluteCsvExportScanTimer.Tick += new EventHandler(this.OverviewAbsoluteCsvExportScanTimer_Tick);
            }
            else
            {
                if (this.IsEnableOverviewAbsoluteCsvExportScanTimer)
                {
                    m_overviewAbsoluteCsvExportScanTimer.Stop();
                    OverviewAbsoluteCsvExportScanning = false;
                }
            }

            OverviewAbsoluteCsvExportScanning = true;

            // The timer's Tag carries the next command index and the command array from tick to
            // tick. An index of -1 means scanning is done and the next tick writes the file.
            Object[] vParam = new Object[] 
            {
                0, // 開始Index
                scanCommands
            };

            m_overviewAbsoluteCsvExportScanTimer.Tag = vParam;
            m_overviewAbsoluteCsvExportScanTimer.Interval = TimeSpan.FromMilliseconds(100.0);
            m_overviewAbsoluteCsvExportScanTimer.Start();
        }

        private void ExportOverviewAbsolute_btnSbCancel_Click(object sender, RoutedEventArgs e)
        {
            this.StopOverviewAbsoluteCsvExportScanTimer();
        }

        protected void OnOverviewAbsoluteCsvScanCanceled()
        {
            this.StopOverviewAbsoluteCsvExportScanTimer();
        }

        private void OverviewAbsoluteCsvExportScanTimer_Tick(object sender, System.EventArgs e)
        {
            App app = (App)System.Windows.Application.Current;

            System.Windows.Threading.DispatcherTimer timer = sender as System.Windows.Threading.DispatcherTimer;

            // The timer is stopped at the start of each tick and restarted only at the end. A
            // cancel or a write error therefore leaves it stopped.
            timer.Stop();
            if (this.OverviewAbsoluteCsvExportScanning == false)
            {
                return;
            }

            Object[] vParam = ((Object[])timer.Tag);
            int index = (int)vParam[0];
            CommandId[] scanCommands = (CommandId[])vParam[1];
            // While index is 0 or more, each tick runs one CameraScan from the stored index. The
            // index returned through ref is shown as progress against the command count.
            if (index >= 0)
            {
                bool anyFound = app.Cna.CameraScan(ref index, scanCommands, null, true);

                this.prgProgressIndicator.Value = index;

                // 走査コールバック
                if (anyFound == true)
                {
                    // When CameraScan returns true, scanning ends. The bar becomes indeterminate,
                    // cancel is disabled, and index is set to -1 so the next tick, 3000 ms later,
                    // writes the file.
                    this.prgProgressIndicator.IsIndeterminate = true;
                    this.btnProgressCancel.IsEnabled = false;
                    timer.Interval = TimeSpan.FromMilliseconds(3000.0);
                    index = -1;
                }
            }
            else
            {
                StreamWriter sw = null;
                try
                {
                    // StreamWriter creates or overwrites the file at the saved path. The overwrite
                    // prompt was already shown by the save dialog.
                    sw = new StreamWriter(this.OverviewAbsoluteCsvExportPath);
                    this.OverviewAbsoluteCsvSerialize(app.Cna, sw);
                }
                catch (InvalidOperationException exp)
                {
                    string caption = (string)System.Windows.Application.Current.FindResource("ErrorCaption");
                    MessageBoxBlackWindow.Show(exp.Message, caption, MessageBoxButton.OK);
                    // A return inside a catch still runs the finally below, so cleanup happens on
                    // success and on error.
                    return;
                }
                catch (Exception exp)
                {
                    string caption = (string)System.Windows.Application.Current.FindResource("ErrorCaption");
                    MessageBoxBlackWindow.Show(exp.Message, caption, MessageBoxButton.OK);
                    return;
                }
                finally
                {
                    if (sw != null)
                    {
                        sw.Close();
                        sw = null;
                    }

                    // After writing or failing, the path is cleared, the progress bar and workers
                    // are restored, and the scanning flag is cleared. The check below then returns
                    // without restarting the timer.
                    this.OverviewAbsoluteCsvExportPath = null;
                    this.EndOverviewAbsoluteCsvExportScanTimer();
                    OverviewAbsoluteCsvExportScanning = false;
                }
            }

            // A cancel or a finished write clears the flag, and this return leaves the timer
            // stopped.
            if (this.OverviewAbsoluteCsvExportScanning == false)
            {
                return;
            }

            // The advanced index is stored back in the Tag before the timer restarts for the next
            // tick.
            vParam[0] = index;
            timer.Tag = vParam;
            timer.Start();
        }

        public void EndOverviewAbsoluteCsvExportScanTimer()
        {
            this.HideProgressStatusBar();
            // Requery makes WPF check CanExecute again, including the export command's, now that
            // the export has ended.
            System.Windows.Input.CommandManager.InvalidateRequerySuggested();

            // This restarts the workers stopped when the export began.
            StartOverviewAbsoluteBt();
        }

        private CommandId[] GetOverviewAbsoluteScanCommand(VisiblePanelAbsolute[] vps, bool isInView)
        {
            App app = (App)System.Windows.Application.Current;
            // CN表示分走査用コマンド群を一度結合する
            List<CommandId> combineCommands = null;
            // Every panel's commands are appended into one list. With isInView true, panels not
            // marked visible are skipped. Any exception while collecting is swallowed, and
            // whatever was gathered so far is kept.
            try
            {
                if (vps != null && vps.Count() > 0)
                {
                    foreach (var vp in vps)
                    {
                        if (vp != null)
                        {
                            if (isInView == true && vp.m_visible == false)
                            {
                                continue;
                            }

                            if (vp.m_panel != null && vp.m_panel.ScanCommands != null)
                            {
                                if (combineCommands == null)
                                {
                                    combineCommands = new List<CommandId>();
                                }
                                combineCommands.AddRange(vp.m_panel.ScanCommands);
                            }
                        }
                    }
                }
            }
            catch
            {
            }

            if (combineCommands != null)
            {
                // The list is sorted, then duplicates are dropped. For example, panel commands
                // {3,1} and {1,5} give [1,3,5]. A panel with an empty, non-null list produces an
                // empty array rather than null.
                combineCommands.Sort();
                return combineCommands.Distinct().ToArray();
            }
            return null;
        }

        private VisiblePanelAbsolute[] GetVisibleOverviewAbsolutePanel(PanelType pt, bool isInView)
        {
            // Every IOverviewPanel found in a center expander's content or header is added.
            // m_visible marks which ones count as shown, and for each expander the content entry
            // comes before the header entry.
            List<VisiblePanelAbsolute> vps = null;
            foreach (UIElement element in this.spOverviewAbsoluteCenter.Children)
            {
                CustomExpander expander = element as CustomExpander;
                if (expander != null)
                {
                    var contentsUc = expander.Content as UserControl;

                    if (contentsUc != null)
                    {
                        IOverviewPanel contentsPanel = contentsUc as IOverviewPanel;

                        if (contentsPanel != null)
                        {
                            VisiblePanelAbsolute contentsVp = new VisiblePanelAbsolute();
                            contentsVp.m_panel = contentsPanel;
                            if (expander.Visibility == Visibility.Visible)
                            {
                                // Content counts as shown for PT_CONTENT or PT_BOTH, or for
                                // PT_AUTO when the expander is expanded. With isInView true, it
                                // must also be on screen in the center scroll viewer.
                                if (pt == PanelType.PT_CONTENT ||
                                    pt == PanelType.PT_BOTH ||
                                    (pt == PanelType.PT_AUTO && expander.IsExpanded == true))
                                {
                                    if (isInView == false ||
                                        this.IsInView(contentsUc, this.svOverviewAbsoluteCenter))
                                    {
                                        contentsVp.m_visible = true;
                                    }
                                }
                            }

                            if (vps == null)
                            {
                                vps = new List<VisiblePanelAbsolute>();
                            }
                            vps.Add(contentsVp);
                        }
                    }

                    // The header is the mirror case: PT_HEADER or PT_BOTH, or PT_AUTO when the
                    // expander is collapsed. This gives PT_AUTO exactly one shown panel per
                    // visible expander, before the on-screen test.
                    var headerUc = expander.Header as UserControl;

                    if (headerUc != null)
                    {
                        IOverviewPanel headerPanel = headerUc as IOverviewPanel;

                        if (headerPanel != null)
                        {
                            VisiblePanelAbsolute headerVp = new VisiblePanelAbsolute();
                            headerVp.m_panel = headerPanel;
                            if (expander.Visibility == Visibility.Visible)
                            {
                                if (pt == PanelType.PT_HEADER ||
                                    pt == PanelType.PT_BOTH ||
                                    (pt == PanelType.PT_AUTO && expander.IsExpanded == false))
                                {
                                    if (isInView == false || this.IsInView(headerUc, this.svOverviewAbsoluteCenter))
                                    {
                                        headerVp.m_visible = true;
                                    }
                                }
                            }

                            if (vps == null)
                            {
                                vps = new List<VisiblePanelAbsolute>();
                            }
                            vps.Add(headerVp);
                        }
                    }
                }
            }
            // The result is null when no panel was found, never an empty array. Callers test for
            // null before use.
            if (vps != null && vps.Count() > 0)
            {
                return vps.ToArray();
            }
            return null;
        }

        private void OverviewAbsoluteExpander_IsExpandedChanged(object sender, System.Windows.RoutedEventArgs e)
        {
            CustomExpander expander = sender as CustomExpander;
            // The sender is passed on as is. It is null when the sender is not a CustomExpander.
            this.ChangeIsExpandedOverviewAbsolute(expander);
        }
    }
}
