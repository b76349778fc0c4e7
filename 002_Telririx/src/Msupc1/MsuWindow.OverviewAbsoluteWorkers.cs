/*
 * Runs the absolute-angle monitor part of the main window. It keeps its scroll viewers and paired
 * expanders in step, toggles the compare and select modes from buttons, and drives two background
 * workers. StartOverviewAbsoluteBt creates the workers once and starts them. The control worker
 * keeps rebuilding camera controls, sets up the visible panels on the UI thread and pushes a basis
 * camera number to them. The scan worker sends scan commands for the visible panels every
 * app.ScanInterval seconds. The m_isEnable flags are set before each RunWorkerAsync and cleared
 * only in the completed handlers, so a worker counts as running until its completion has been
 * handled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Threading;
using System.Security.Authentication;
//
using Telririx.Common;
using Telririx.Common.MsuResources;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.OverviewIF;
using Telririx.Common.MsuDispatcher;
using Telririx.Controls.MsuOverviewAbsolute;
using Telririx.CommonControls;

namespace Telririx.Msupc1
{
    /// <summary>
    /// MsuMenu.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuWindow : Window, INotifyPropertyChanged
    {
        #region 絶対角度モニタ

        /// <summary>
        /// Copies one expander's open state to its counterpart. For a name containing "Left", the
        /// name with "Left" replaced by "Right" is looked up in spOverviewAbsoluteCenter; for
        /// "Right", the name with "Left" is looked up in spOverviewAbsoluteLeft. For example,
        /// "expFooLeft" opens or closes "expFooRight" in the center panel.
        /// </summary>
        private void ChangeIsExpandedOverviewAbsolute(CustomExpander exp_base)
        {
            if (exp_base != null)
            {
                string rname = string.Empty;
                StackPanel rpanel = null;
                // IndexOf > 0 ignores a match at the first character, so a name starting with
                // "Left" or "Right", or containing neither word, leaves rname empty and changes
                // nothing.
                if (exp_base.Name.IndexOf("Left") > 0)
                {
                    rname = exp_base.Name.Replace("Left", "Right");
                    rpanel = spOverviewAbsoluteCenter;
                }
                else if (exp_base.Name.IndexOf("Right") > 0)
                {
                    rname = exp_base.Name.Replace("Right", "Left");
                    rpanel = spOverviewAbsoluteLeft;
                }
                if (!String.IsNullOrEmpty(rname) && rpanel != null)
                {
                    // 左右のExpanderの開閉状態を合わせる
                    for (int ii = 0; ii < rpanel.Children.Count; ii++)
                    {
                        // The exact type is compared, so children of a type derived from
                        // CustomExpander are skipped.
                        if (rpanel.Children[ii].GetType() == typeof(CustomExpander))
                        {
                            CustomExpander target = (CustomExpander)rpanel.Children[ii];
                            if (target.Name == rname)
                            {
                                target.IsExpanded = exp_base.IsExpanded;
                                // Only the first child with the matching name is updated.
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Setting the center offset raises the center handler, which writes the same horizontal
        /// offset back here; because the value is unchanged, the exchange stops there.
        /// </summary>
        void svOverviewAbsoluteTopRight_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // 右上と中央（横スクロールのみ）を同期
            svOverviewAbsoluteCenter.ScrollToHorizontalOffset(svOverviewAbsoluteTopRight.HorizontalOffset);
        }

        void svOverviewAbsoluteLeft_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // 左と中央（縦スクロールのみ）を同期
            svOverviewAbsoluteCenter.ScrollToVerticalOffset(svOverviewAbsoluteLeft.VerticalOffset);
        }

        /// <summary>
        /// The center viewer leads on both axes: the top-right viewer follows it horizontally and
        /// the left viewer follows it vertically.
        /// </summary>
        void svOverviewAbsoluteCenter_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            ScrollViewer sv = (ScrollViewer)sender;
            OverviewAbsolutePrevScrollPos = sv.VerticalOffset;
            // 右上、中央（横）、左（縦）を同期
            svOverviewAbsoluteTopRight.ScrollToHorizontalOffset(svOverviewAbsoluteCenter.HorizontalOffset);
            svOverviewAbsoluteLeft.ScrollToVerticalOffset(svOverviewAbsoluteCenter.VerticalOffset);
        }

        /// <summary>
        /// Holds the center viewer's last vertical offset and is updated on each center scroll
        /// event.
        /// </summary>
        private double OverviewAbsolutePrevScrollPos { get; set; }

        void spOverviewAbsoluteTopRight_SizeChanged(object sender, SizeChangedEventArgs e)
        {
        }

        private void spOverviewAbsoluteCenter_MouseDown(object sender, MouseButtonEventArgs e)
        {
        }

        private void btnOverviewAbsoluteCompare_Click(object sender, RoutedEventArgs e)
        {
            App app = (App)App.Current;
            // Each button has a Click and a PreviewMouseLeftButtonDown handler, and
            // app.ButtonTrigger decides which one acts, so one press toggles the mode only once.
            if (app.ButtonTrigger == App.ButtonExecType.Click)
            {
                app.OverviewAbsoluteCompare = !app.OverviewAbsoluteCompare;
            }
        }

        private void btnOverviewAbsoluteCompare_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            App app = (App)App.Current;
            if (app.ButtonTrigger == App.ButtonExecType.Down)
            {
                app.OverviewAbsoluteCompare = !app.OverviewAbsoluteCompare;
            }
        }

        private void btnOverviewAbsoluteSelect_Click(object sender, RoutedEventArgs e)
        {
            App app = (App)App.Current;
            if (app.ButtonTrigger == App.ButtonExecType.Click)
            {
                SelectEnforceAbsolute();
            }
        }

        private void btnOverviewAbsoluteSelect_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            App app = (App)App.Current;
            if (app.ButtonTrigger == App.ButtonExecType.Down)
            {
                SelectEnforceAbsolute();
            }
        }

        /// <summary>
        /// Releases the monitor's camera controls before flipping the select mode. The new mode
        /// then chooses the list given to app.Cna.ApplyAllList: SDR_HDR_RELATION_ITEMS_CAMERA_LIST
        /// when select is on, ALL_TARGET_LIST when it is off.
        /// </summary>
        private void SelectEnforceAbsolute()
        {
            App app = (App)App.Current;
            // 絶対角度モニタのカメラコントロールを解放
            ClearAbsoluteCameraControl();
            app.OverviewAbsoluteSelect = !app.OverviewAbsoluteSelect;
            app.Cna.ApplyAllList(app.OverviewAbsoluteSelect ? AllList.SDR_HDR_RELATION_ITEMS_CAMERA_LIST : AllList.ALL_TARGET_LIST);
        }

        private void ClearAbsoluteCameraControl()
        {
            App app = (App)App.Current;
            // 絶対角度モニタのカメラコントロールを解放
            for (int ii = 0; ii < app.Cna.CameraCount; ii++)
            {
                // m_cameraControlsAbsolute is indexed from 0 to CameraCount - 1. Each filled slot
                // is removed from the top-right panel and set to null.
                if (m_cameraControlsAbsolute[ii] != null)
                {
                    spOverviewAbsoluteTopRight.Children.Remove(m_cameraControlsAbsolute[ii]);
                    m_cameraControlsAbsolute[ii] = null;
                }
            }
            // 絶対角度モニタの他機能パネルを解放
            for (int ii = 0; ii < spOverviewAbsoluteLeft.Children.Count; ii++)
            {
                CustomExpander expL = spOverviewAbsoluteLeft.Children[ii] as CustomExpander;
                // Left child ii is paired with center child ii + 1, so the center panel's first
                // child is never paired.
                CustomExpander expR = spOverviewAbsoluteCenter.Children[ii + 1] as CustomExpander;
                if (expL != null && expR != null)
                {
                    IOverviewPanel panelR = expR.Content as IOverviewPanel;
                    if (panelR != null)
                    {
                        panelR.Uninitialize();
                        // The header is uninitialized only when the content was an IOverviewPanel.
                        IOverviewPanel panelL = expR.Header as IOverviewPanel;
                        if (panelL != null)
                        {
                            panelL.Uninitialize();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// True from just before the control worker starts until its RunWorkerCompleted handler
        /// runs, including the time spent cancelling.
        /// </summary>
        public bool IsEnableOverviewAbsoluteCtrlBt
        {
            get { return m_isEnableOverviewAbsoluteCtrlBt; }
        }

        public bool IsEnableOverviewAbsoluteScanBt
        {
            get { return m_isEnableOverviewAbsoluteScanBt; }
        }

        /// <summary>
        /// True while either worker is running or still winding down.
        /// </summary>
        public bool IsEnableOverviewAbsoluteBt
        {
            get { return (m_isEnableOverviewAbsoluteCtrlBt || m_isEnableOverviewAbsoluteScanBt); }
        }

        /// <summary>
        /// 絶対角度モニタのシービ制御と自動検出を停止
        /// </summary>
        public void StopOverviewAbsoluteBt()
        {
            // Only requests cancellation and returns at once. The flags stay true until each
            // completed handler runs. The null checks are needed because the workers are created
            // lazily in StartOverviewAbsoluteBt.
            if (m_bwOverviewAbsoluteCtrl != null && this.IsEnableOverviewAbsoluteCtrlBt == true)
            {
                m_bwOverviewAbsoluteCtrl.CancelAsync();
            }
            if (m_bwOverviewAbsoluteScan != null && this.IsEnableOverviewAbsoluteScanBt == true)
            {
                m_bwOverviewAbsoluteScan.CancelAsync();
            }
        }

        /// <summary>
        /// 絶対角度モニタのシービ制御と自動検出を開始
        /// </summary>
        public void StartOverviewAbsoluteBt()
        {
            #region create worker
            
            // The workers are created once and then reused. Handlers are attached only at
            // creation, so repeated calls never subscribe them twice.
            if (m_bwOverviewAbsoluteCtrl == null)
            {
                m_bwOverviewAbsoluteCtrl = new BackgroundWorker();
                m_bwOverviewAbsoluteCtrl.DoWork += new DoWorkEventHandler(OverviewAbsoluteCtrlBt_DoWork);
                m_bwOverviewAbsoluteCtrl.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OverviewAbsoluteCtrlBt_RunWorkerCompleted);
                m_bwOverviewAbsoluteCtrl.WorkerSupportsCancellation = true;
            }

            if (m_bwOverviewAbsoluteScan == null)
            {
                m_bwOverviewAbsoluteScan = new BackgroundWorker();
                m_bwOverviewAbsoluteScan.DoWork += new DoWorkEventHandler(OverviewAbsoluteScanBt_DoWork);
                m_bwOverviewAbsoluteScan.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OverviewAbsoluteScanBt_RunWorkerCompleted);
                m_bwOverviewAbsoluteScan.WorkerSupportsCancellation = true;
            }

            #endregion

            #region シービ制御のバックグラウンド処理

            // If the control worker is still cancelling, this calls EventDispatcher.DoEvents and
            // sleeps 30 ms, up to 10 times (300 ms of sleep), while the flag is still set. This
            // gives the completed handler a chance to clear the flag.
            if (this.IsEnableOverviewAbsoluteCtrlBt == true && m_bwOverviewAbsoluteCtrl.CancellationPending == true)
            {
                for (int ii = 0; ii < 10 && this.IsEnableOverviewAbsoluteCtrlBt == true; ii++)
                {
                    EventDispatcher.DoEvents();
                    Thread.Sleep(30);
                }
                if (this.IsEnableOverviewAbsoluteCtrlBt == true)
                {
                    // If the worker still has not finished, the method returns before the scan
                    // section, so neither worker is started by this call.
                    return;
                }
            }

            // When the flag is true and no cancel is pending, the worker is already running and is
            // left alone. The flag is set before RunWorkerAsync so that a second call made at once
            // sees the worker as running.
            if (this.IsEnableOverviewAbsoluteCtrlBt == false)
            {
                m_isEnableOverviewAbsoluteCtrlBt = true;
                m_bwOverviewAbsoluteCtrl.RunWorkerAsync();
            }

            #endregion

            #region スキャンのバックグラウンド処理

            if (this.IsEnableOverviewAbsoluteScanBt == true && m_bwOverviewAbsoluteScan.CancellationPending == true)
            {
                for (int ii = 0; ii < 10 && this.IsEnableOverviewAbsoluteScanBt == true; ii++)
                {
                    EventDispatcher.DoEvents();
                    Thread.Sleep(30);
                }
                if (this.IsEnableOverviewAbsoluteScanBt == true)
                {
                    // Returning here leaves a control worker that was just started still running;
                    // only the scan worker waits for a later call.
                    return;
                }
            }

            if (this.IsEnableOverviewAbsoluteScanBt == false)
            {
                m_isEnableOverviewAbsoluteScanBt = true;
                m_bwOverviewAbsoluteScan.RunWorkerAsync();
            }

            #endregion
        }

        /// <summary>
        /// 絶対角度モニタの処理
        /// </summary>
        private void OverviewAbsoluteCtrlBt_DoWork(object sender, DoWorkEventArgs e)
        {
            #region データ初期化
            
            // Runs on the worker thread. All UI work goes through Dispatcher.Invoke, which blocks
            // until the UI thread has run the delegate, so values set inside it (such as vps) are
            // current afterwards. Cancellation is checked several times in each pass.
            App app = (App)App.Current;

            BackgroundWorker bw = (BackgroundWorker)sender;

            VisiblePanelAbsolute[] vps = null;

            // Both start as null, so the first pass with visible panels always counts as a change.
            int? selectCameraNo = null;
            bool? compare = null;

            #endregion

            #region ループ

            while (true)
            {
                #region ブレーク処理

                if (bw.CancellationPending == true)
                {
                    break;
                }

                #endregion

                #region カメラコントロールの作成

                this.Dispatcher.Invoke(new Action(delegate
                {
                    this.SetupAbsoluteCameraControl();
                }));

                #endregion

                #region ブレーク処理

                if (bw.CancellationPending == true)
                {
                    break;
                }

                #endregion

                #region 対象パネル一覧の取得

                this.Dispatcher.Invoke(new Action(delegate
                {
                    vps = GetVisibleOverviewAbsolutePanel(MsuWindow.PanelType.PT_AUTO, true);
                }));

                #endregion

                #region 表示パネルのイベント処理

                if (vps != null && vps.Count() > 0)
                {
                    #region カメラ切換え・比較切換を判定
                    //カメラ切換え・比較切換を判定

                    bool isTranceComp = false;
                    // A change is seen on the first pass, when MsuCameraNo differs from the last
                    // pass (for example 2 then 3), or when compare mode was toggled. In those
                    // cases the wait cursor is shown below.
                    if (selectCameraNo.HasValue == false || selectCameraNo != MsuCameraNo || compare.HasValue == false || compare != app.OverviewAbsoluteCompare)
                    {
                        isTranceComp = true;
                    }
                    selectCameraNo = MsuCameraNo;
                    compare = app.OverviewAbsoluteCompare;

                    #endregion

                    #region initialize

                    foreach (VisiblePanelAbsolute vp in vps)
                    {
                        #region ブレーク処理

                        if (bw.CancellationPending == true)
                        {
                            // This break only leaves the foreach; the check after the loop leaves
                            // the outer while.
                            break;
                        }

                        #endregion

                        if (vp != null && vp.m_panel != null)
                        {
                            if (vp.m_visible == true)
                            {
                                #region 機能パネルの設定処理

                                this.Dispatcher.Invoke(new Action(delegate
                                {
                                    // A visible panel is initialized once, with app.Cna and the
                                    // click callback. After that it gets the selected camera and
                                    // SetupControl on every pass.
                                    if (vp.m_panel.IsInitializedPanel == false)
                                    {
                                        vp.m_panel.Initialize(app.Cna, new ClickDelegate(this.OnOverviewAbsoluteControlClicked));
                                    }
                                    // selectCameraNo always has a value here, because it was
                                    // assigned from MsuCameraNo above.
                                    vp.m_panel.SelectCameraNo = (int)selectCameraNo;
                                    vp.m_panel.SetupControl();
                                }));

                                #endregion
                            }
                            else
                            {
                                #region 機能パネルの設定初期化処理

                                // A hidden panel still gets SetupControl, but only if it was
                                // initialized earlier.
                                if (vp.m_panel.IsInitializedPanel == true)
                                {
                                    this.Dispatcher.Invoke(new Action(delegate
                                    {
                                        vp.m_panel.SetupControl();
                                    }));
                                }

                                #endregion
                            }
                        }
                    }

                    #endregion

                    #region ブレーク処理

                    if (bw.CancellationPending == true)
                    {
                        break;
                    }

                    #endregion

                    // Thread.Sleep(0) gives up the rest of the time slice to other threads.
                    Thread.Sleep(0);

                    // basis selected
                    if (isTranceComp)
                    {
                        this.Dispatcher.Invoke(new Action(delegate
                        {
                            app.ShowWaitCursor();
                        }));
                    }
                    // The basis stays -1 unless the selected number is between 1 and CameraCount
                    // and that camera is connected. For example, with 4 cameras, selecting 3 while
                    // it is connected gives 3, while 0 or 5 gives -1.
                    int BasisCameraNo = -1;
                    if (1 <= selectCameraNo && selectCameraNo <= app.Cna.CameraCount && app.Cna.CnaValueArray[(int)selectCameraNo].Connect)
                    {
                        BasisCameraNo = (int)selectCameraNo;
                    }

                    foreach (VisiblePanelAbsolute vp in vps)
                    {
                        if (vp != null && vp.m_panel != null && vp.m_visible == true)
                        {
                            #region ブレーク処理

                            if (bw.CancellationPending == true)
                            {
                                break;
                            }

                            #endregion

                            // In compare mode each visible panel gets the basis camera; otherwise
                            // it gets -1. The property is written only when the value differs.
                            if ((bool)compare == true)
                            {
                                // 比較表示
                                if (vp.m_panel.BasisCameraNo != BasisCameraNo)
                                {
                                    vp.m_panel.BasisCameraNo = BasisCameraNo;
                                }
                            }
                            else
                            {
                                // 単カメラ表示
                                if (vp.m_panel.BasisCameraNo != -1)
                                {
                                    vp.m_panel.BasisCameraNo = -1;
                                }
                            }
                        }
                        Thread.Sleep(0);
                    }

                    #region ブレーク処理

                    if (bw.CancellationPending == true)
                    {
                        break;
                    }

                    #endregion
                }
                #endregion

                #region 0.01秒スリープ

                // 10 ms pause between passes, so the loop does not spin.
                System.Threading.Thread.Sleep(10);

                #endregion
            }

            #endregion

            #region ブレーク処理

            if (bw.CancellationPending == true)
            {
                // Marks the result as cancelled. The completed handler clears the flag whether or
                // not the worker was cancelled.
                e.Cancel = true;
            }

            #endregion

        }

        /// <summary>
        /// バックグラウンド処理の後片付け(ControlBt)
        /// </summary>
        private void OverviewAbsoluteCtrlBt_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            #region クリアー

            // This is the only place in this file where the control flag becomes false, which lets
            // StartOverviewAbsoluteBt launch the worker again.
            m_isEnableOverviewAbsoluteCtrlBt = false;

            #endregion
        }


        /// <summary>
        /// 絶対角度モニタの処理
        /// </summary>
        private void OverviewAbsoluteScanBt_DoWork(object sender, DoWorkEventArgs e)
        {
            #region データ初期化

            // Runs on the worker thread. It checks the visible panels every 100 ms but scans at
            // most once per app.ScanInterval seconds.
            App app = (App)App.Current;

            BackgroundWorker bw = (BackgroundWorker)sender;

            VisiblePanelAbsolute[] vps = null;

            CommandId[] scanCommandArray = null;

            // The default DateTime is far in the past, so the first pass with visible panels scans
            // at once.
            DateTime prevScanDateTime = new DateTime();

            #endregion

            #region ループ
            
            while (true)
            {
                #region ブレーク処理

                if (bw.CancellationPending == true)
                {
                    break;
                }

                #endregion

                #region 対象パネル一覧の取得

                this.Dispatcher.Invoke(new Action(delegate
                {
                    vps = GetVisibleOverviewAbsolutePanel(MsuWindow.PanelType.PT_AUTO, true);
                }));

                #endregion

                #region 表示パネルのイベント処理

                if (vps != null && vps.Count() > 0)
                {
                    DateTime now = DateTime.Now;
                    // スキャン時間
                    if (now > prevScanDateTime.AddMilliseconds(app.ScanInterval * 1000))
                    {
                        // The time is stored before scanning, so the interval is measured from the
                        // start of a scan, not its end.
                        prevScanDateTime = now;

                        #region ブレーク処理

                        if (bw.CancellationPending == true)
                        {
                            break;
                        }

                        #endregion

                        //コマンド情報を集約する
                        scanCommandArray = GetOverviewAbsoluteScanCommand(vps, true);

                        // A null array means the visible panels gave nothing to scan, and this
                        // pass is skipped.
                        if (scanCommandArray != null)
                        {
                            #region ブレーク処理

                            if (bw.CancellationPending == true)
                            {
                                break;
                            }

                            #endregion

                            #region 基板読み込み

                            // A camera power control command is sent with CM_REL first, and the
                            // worker waits CAMPW_REPLY_WAIT_TIME before the scan loop starts.
                            app.Cna.SendCamPwCtrlCom(true, CommandModifier.CM_REL, 0, 0, null);
                            System.Threading.Thread.Sleep(Cnalib.CAMPW_REPLY_WAIT_TIME);
                            // CameraScan advances ii through ref, since the loop header does not.
                            // The loop ends when CameraScan returns true, when cancellation is
                            // requested, or when ii reaches the end of the array. There is a 100
                            // ms pause between calls.
                            for (int ii = 0; ii < scanCommandArray.Count(); )
                            {
                                if (bw.CancellationPending == true || app.Cna.CameraScan(ref ii, scanCommandArray, null, true) == true)
                                {
                                    break;
                                }
                                System.Threading.Thread.Sleep(100);
                            }

                            #region ブレーク処理

                            if (bw.CancellationPending == true)
                            {
                                break;
                            }

                            #endregion

                            #endregion
                        }
                    }
                }

                #endregion

                #region 0.1秒スリープ

                // 100 ms pause between passes.
                System.Threading.Thread.Sleep(100);

                #endregion
            }

            #endregion

            #region ブレーク処理

            if (bw.CancellationPending == true)
            {
                e.Cancel = true;
            }

            #endregion
        }

        /// <summary>
        /// バックグラウンド処理の後片付け(Scan)
        /// </summary>
        private void OverviewAbsoluteScanBt_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            #region クリアー

            // Clears the scan flag so StartOverviewAbsoluteBt can start the scan worker again.
            m_isEnableOverviewAbsoluteScanBt = false;

            #endregion
        }

        private void btnBulkLock_Click(object sender, RoutedEventArgs e)
        {
            App app = (App)App.Current;
            if (app.ButtonTrigger == App.ButtonExecType.Click)
            {
                // Bulk lock and unlock both call SendSrLiveLockOnCom with CM_ABS; the last
                // argument is true for lock and false for unlock. The same Click or mouse-down
                // trigger rule applies.
                app.Cna.SendSrLiveLockOnCom(true, CommandModifier.CM_ABS, true);
            }
        }

        private void btnBulkLock_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            App app = (App)App.Current;
            if (app.ButtonTrigger == App.ButtonExecType.Down)
            {
                app.Cna.SendSrLiveLockOnCom(true, CommandModifier.CM_ABS, true);
            }
        }

        private void btnBulkUnlock_Click(object sender, RoutedEventArgs e)
        {
            App app = (App)App.Current;
            if (app.ButtonTrigger == App.ButtonExecType.Click)
            {
                app.Cna.SendSrLiveLockOnCom(true, CommandModifier.CM_ABS, false);
            }
        }

        private void btneBulkUnlock_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            App app = (App)App.Current;
            if (app.ButtonTrigger == App.ButtonExecType.Down)
            {
                app.Cna.SendSrLiveLockOnCom(true, CommandModifier.CM_ABS, false);
            }
        }

        private void btnDistributeCurrentSettings_Click(object sender, RoutedEventArgs e)
        {
            App app = (App)App.Current;
            // Acts only when the command's CanExecute allows it;
            // DistributeCurrentSettingsCommandCanExecute always sets true.
            if (app.ButtonTrigger == App.ButtonExecType.Click && DistributeCurrentSettingsCommand.CanExecute(null, null))
            {
                _DistributeCurrentSettingsCommandExecuted();
            }
        }

        private void btnDistributeCurrentSettings_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            App app = (App)App.Current;
            if (app.ButtonTrigger == App.ButtonExecType.Down && DistributeCurrentSettingsCommand.CanExecute(null, null))
            {
                _DistributeCurrentSettingsCommandExecuted();
            }
        }

        private void DistributeCurrentSettingsCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void DistributeCurrentSettings_Cancel_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Asks for OK or Cancel first, and any answer but OK aborts. Then each visible expander in
        /// the center panel whose content implements IOverviewAbsoluteParameter adds commands for
        /// MsuCameraNo. Each one either adds to comBufs or writes into the shared data buffer. The
        /// buffers are then sent on a worker while the progress bar is shown.
        /// </summary>
        private void _DistributeCurrentSettingsCommandExecuted()
        {
            string caption = (string)Application.Current.FindResource("InquireCaption");
            MessageBoxResult res = MessageBoxBlackWindow.Show(
                (string)Application.Current.FindResource("DistributeCurrentSettingsInquireMessage"),
                caption,
                MessageBoxButton.OKCancel
            );
            if (res != MessageBoxResult.OK)
            {
                return;
            }
            App app = (App)App.Current;
            if (MsuCameraNo >= 0)
            {
                List<byte[]> comBufs = new List<byte[]>();
                // If the camera is not connected, comBufs stays empty. The worker still runs, so
                // the progress bar is shown and then hidden.
                if (app.Cna.CnaValueArray[MsuCameraNo].Connect)
                {
                    byte[] data = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
                    {
                        data[0] = 0;
                        foreach (UIElement ui in spOverviewAbsoluteCenter.Children)
                        {
                            CustomExpander item = ui as CustomExpander;
                            if (item != null && item.Visibility != Visibility.Collapsed)
                            {
                                UserControl content = item.Content as UserControl;
                                if (content != null)
                                {
                                    IOverviewAbsoluteParameter par = content as IOverviewAbsoluteParameter;
                                    if (par != null)
                                    {
                                        par.CreateDistributeCurrentSettingsCommand(MsuCameraNo, comBufs, ref data);
                                    }
                                }
                            }
                        }
                        // The shared buffer is sent, as the last item, only if a panel left its
                        // first byte above zero.
                        if (data[0] > 0)
                        {
                            comBufs.Add(data);
                        }
                    }
                }
                // Created once with no cancellation support, which is why the progress cancel
                // button is hidden while it runs.
                if (m_bwDistributeCurrentSettings == null)
                {
                    m_bwDistributeCurrentSettings = new BackgroundWorker();
                    m_bwDistributeCurrentSettings.DoWork += new DoWorkEventHandler(DistributeCurrentSettings_DoWork);
                    m_bwDistributeCurrentSettings.RunWorkerCompleted += new RunWorkerCompletedEventHandler(DistributeCurrentSettings_RunWorkerCompleted);
                }
                this.btnProgressCancel.Visibility = Visibility.Hidden;
                this.ShowProgressStatusBar(
                    (string)Application.Current.FindResource("ProgressMessage"),
                    new RoutedEventHandler(DistributeCurrentSettings_Cancel_Click),
                    0.0,
                    100.0,
                    0.0
                );
                m_bwDistributeCurrentSettings.RunWorkerAsync(comBufs);
            }
        }

        /// <summary>
        /// Sends the buffers in order. A failed send is written to the console and the loop goes on
        /// to the next one. Progress is (ii + 1) / count × 100, cut to a whole number; for 3
        /// buffers it shows 33, 66 and 100. Invoke is synchronous, so the delegate reads the
        /// current ii. An empty list sends nothing.
        /// </summary>
        private void DistributeCurrentSettings_DoWork(object sender, DoWorkEventArgs e)
        {
            App app = (App)App.Current;
            List<byte[]> coms = (List<byte[]>)e.Argument;
            for (int ii = 0; ii < coms.Count; ii++)
            {
                if (!app.Cna.SendCom(coms[ii]))
                {
                    Console.WriteLine("SendCom() error {0}/{1}", ii + 1, coms.Count);
                }
                this.Dispatcher.Invoke(new Action(delegate
                {
                    this.prgProgressIndicator.Value = (int)((double)(ii + 1) / coms.Count * 100);
                }));
                // Waits 50 ms after each buffer.
                Thread.Sleep(50);
            }
        }

        private void DistributeCurrentSettings_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Hides the progress bar and shows the cancel button again, which was hidden before
            // the worker started.
            this.HideProgressStatusBar();
            this.btnProgressCancel.Visibility = Visibility.Visible;
        }

        #endregion

        #region CCUアサイン

        bool CcuAssignScanning { get; set; }

        bool IsCcuAssignMode
        {
            get
            {
                // True only when the system-manage tab is selected and visible, the inner tab
                // control is visible, and the CCU assignment tab is selected and visible in it.
                // The null checks come first, so any missing control gives false.
                return (this.msuTabControl != null && this.tabSystemManage != null
                    && this.msuTabControl.SelectedItem == this.tabSystemManage && this.tabSystemManage.Visibility == Visibility.Visible
                    && this.SystemManageTabControl != null && this.tabCCUAssignment != null
                    && this.SystemManageTabControl.Visibility == Visibility.Visible
                    && this.SystemManageTabControl.SelectedItem == this.tabCCUAssignment
                    && this.tabCCUAssignment.Visibility == Visibility.Visible);
            }
        }

        bool IsCcuAssignInitialized { get; set; }

        #endregion

    }
}
