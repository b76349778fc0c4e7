/*
 * Keeps one slice of the main window's behaviour: saving the zoom slider value for whichever
 * screen is showing, laying out the mini camera strip, ALL on/off with an optional confirmation
 * dialog, and the Other Files tab with its expanders. Three DispatcherTimer polling loops drive
 * the camera link: an indicator scan every 4 s, a control panel configuration scan that sends a
 * prebuilt command list one entry per tick, and an optical level scan that steps through the
 * cameras. Each tick handler stops its timer first, does its work, and restarts the timer only
 * while its scanning flag is still set, so ticks never overlap and clearing the flag ends the
 * loop. The timer's Tag carries the loop position between ticks. All state is reached through the
 * App instance from Application.Current and its Cna object, which both sends the commands and
 * holds the camera values.
 */
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using Telririx.Common.MsuCursorInfo;
using Telririx.Common.MsuDispatcher;
using Telririx.Common.MsuResources;
using Telririx.CommonControls;
using Telririx.Controls.MsuControls;
using Telririx.Controls.MsuOpticalLevelCcuNoPanel;
using Telririx.Controls.MsuOpticalLevelPanel;
using Telririx.Controls.MsuStepItem;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Microsoft.Win32;

namespace Telririx.Msupc1
{
    /// <summary>
    /// MsuWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuWindow : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Always copies the new value to Cna.ZoomScale, which the Other Files camera number menu
        /// binds to. It also stores the value in the per-screen scale of the first mode check that
        /// is true. The checks form one else-if chain, so at most one per-screen value changes, and
        /// if no mode matches only ZoomScale is updated.
        /// </summary>
        private void sliderZoom_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            App app = (App)Application.Current;

            app.Cna.ZoomScale = e.NewValue;
            if (IsOperationMode)
            {
                app.OperationScale = e.NewValue;
            }
            else if (IsPaintMode)
            {
                app.PaintScale = e.NewValue;
            }
            else if (IsMaintenanceMode)
            {
                app.MaintenanceScale = e.NewValue;
            }
            else if (IsConfigMode)
            {
                app.ConfigScale = e.NewValue;
            }
            else if (IsSnapFileMode)
            {
                app.SnapFileScale = e.NewValue;
            }
            else if (IsSceneFileMode)
            {
                app.SceneFileScale = e.NewValue;
            }
            else if (IsOtherFilesMode)
            {
                app.OtherFilesScale = e.NewValue;
            }
            else if (IsOverviewMode)
            {
                app.OverviewScale = e.NewValue;
            }
            else if (IsOverviewAbsoluteMode)
            {
                app.OverviewAbsoluteScale = e.NewValue;
            }
            else if (IsOpticalLevelMode)
            {
                app.OpticalLevelScale = e.NewValue;
            }
            else if (IsRcpAssignMode)
            {
                app.RcpaScale = e.NewValue;
            }
            else if (IsCcuAssignMode)
            {
                app.CcuaScale = e.NewValue;
            }
            else if (IsDiagnosisMode)
            {
                app.DiagnosisScale = e.NewValue;
            }
            else if (IsSystemConfigMode)
            {
                app.SystemConfigScale = e.NewValue;
            }
        }

        /// <summary>
        /// Compares the width all icons would need with the strip's actual width. For example, 12
        /// cameras at an ItemWidth of 80 need 960, which exceeds 900, so the highlight area takes
        /// its MaxHeight; otherwise it takes its MinHeight. The tab control is then pushed down to
        /// sit 15 units below that area.
        /// </summary>
        private void wpMiniCamera_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            App app = (App)Application.Current;
            Thickness margin = ControlPanelTabControl.Margin;

            if (wpMiniCamera.ItemWidth * app.CameraCount > wpMiniCamera.ActualWidth)
            {
                MiniCameraInfoHightright.Height = MiniCameraInfoHightright.MaxHeight;
            }
            else
            {
                MiniCameraInfoHightright.Height = MiniCameraInfoHightright.MinHeight;
            }
            // Thickness is a struct, so changing Top only alters the local copy; the copy has to
            // be assigned back to Margin on the next line to take effect.
            margin.Top = MiniCameraInfoHightright.Height + 15;
            ControlPanelTabControl.Margin = margin;

#region Camera Icon View spacing adjust
            if (wpMiniCamera.Children != null)
            {
                if (wpMiniCamera.Children.Count > 0)
                {
                    // When the scroll viewer is taller than the wrap panel, the icons do not fill
                    // it, so the border is drawn by the left-aligned outer border element instead
                    // of the scroll viewer. At any time exactly one of the two draws a 1-unit
                    // border.
                    if (svMiniCamera.ActualHeight > wpMiniCamera.ActualHeight)
                    {
                        bdrMiniCamera.HorizontalAlignment = HorizontalAlignment.Left;
                        bdrMiniCamera.BorderThickness = new Thickness(1);
                        svMiniCamera.BorderThickness = new Thickness(0);
                    }
                    else
                    {
                        bdrMiniCamera.HorizontalAlignment = HorizontalAlignment.Stretch;
                        bdrMiniCamera.BorderThickness = new Thickness(0);
                        svMiniCamera.BorderThickness = new Thickness(1);
                    }
                }
            }
#endregion Camera Icon View spacing adjust
        }

        /// <summary>
        /// Reads the cursor position relative to the given scroll viewer and lets CursorInfo decide
        /// whether to scroll in the given direction, so callers can use it repeatedly while
        /// dragging near an edge.
        /// </summary>
        public void DraggingScrollIfNeeded(ScrollDirection dir, ScrollViewer sv)
        {
            // カーソル位置を得る。
            System.Windows.Point p = CursorInfo.GetPosition(sv);
            // スクロールさせる。
            CursorInfo.ScrollIfNeeded(p, dir, sv);
        }

        #region AddIfDialog
        /// <summary>
        /// App.ButtonTrigger selects whether the Click handler or the PreviewMouseLeftButtonDown
        /// handler acts, so each press runs the action once, either on release or on press.
        /// </summary>
        private void btnControlPanelAll_Click(object sender, RoutedEventArgs e)
        {
            App app = (App)Application.Current;
            if (app.ButtonTrigger == App.ButtonExecType.Click)
            {
                ControlPanelAllOnOff();
            }
        }

        private void btnControlPanelAll_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            App app = (App)Application.Current;
            if (app.ButtonTrigger == App.ButtonExecType.Down)
            {
                ControlPanelAllOnOff();
            }
        }

        private void btnAll_Click(object sender, RoutedEventArgs e)
        {
            App app = (App)Application.Current;
            if (app.ButtonTrigger == App.ButtonExecType.Click)
            {
                AllOnOff();
            }
        }

        private void btnAll_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            App app = (App)Application.Current;
            if (app.ButtonTrigger == App.ButtonExecType.Down)
            {
                AllOnOff();
            }
        }

        /// <summary>
        /// Every path that goes ahead ends in Cna.SetAllOn. The confirmation dialog appears only
        /// when ALL is currently off and AllDialogShowing is set; in every other case the call is
        /// made directly without asking.
        /// </summary>
        private void AllOnOff()
        {
            App app = (App)Application.Current;

            //
            // ALL ON時、問い合わせ表示・ALL ON時、問い合わせ表示チェックOff、の場合はAllinq画面表示
            // ALL OFF時、問い合わせ表示OFF時は、Allinqを表示しない。
            //
            if ((app.Cna.AllOn == false) && app.AllDialogShowing) {
                CheckWindow msg = new CheckWindow();
                msg.Owner = this;
                msg.ShowInTaskbar = false;
                msg.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                msg.MessageText = (string)Application.Current.FindResource("AllInquireMessage");
                msg.CheckBoxMessage = (string)Application.Current.FindResource("AllCheckBoxMessage");
                msg.CheckBoxIsChecked = false;

                // ShowDialog returns a nullable bool, and only an explicit true goes ahead.
                // Cancelling or closing the dialog sends nothing and leaves AllDialogShowing
                // unchanged. Ticking the check box stores false, so later presses skip the dialog.
                if (msg.ShowDialog() == true)
                {
                    //
                    // 「問い合わせ表示」チェックボックス=OFFならダイアログ表示ありであることを登録
                    //
                    app.AllDialogShowing = !msg.CheckBoxIsChecked;
                    app.Cna.SetAllOn();
                }
            }
            else
            {
                //
                // 問い合わせ表示なしか、元々AllONならダイアログ表示なしでSetAllOn実行
                //
                app.Cna.SetAllOn();
            }
        }
        #endregion  // AddIfDialog
        
        /// <summary>
        /// Cna.AllOn is read only after AllOnOff returns, so the list passed to ApplyAllList
        /// follows whatever state that call leaves. The target list is applied when ALL is on, and
        /// the empty list otherwise.
        /// </summary>
        private void ControlPanelAllOnOff()
        {
            App app = (App)Application.Current;

            AllOnOff();
            app.Cna.ApplyAllList(app.Cna.AllOn ? AllList.ALL_TARGET_LIST : AllList.ALL_LIST_NON);
        }

        /// <summary>
        /// True only when the timer exists and is running, so it is safe to read before the timer
        /// has ever been created.
        /// </summary>
        public bool IsEnableIndicatorScanTimer
        {
            get
            {
                return m_indicatorScanTimer != null && m_indicatorScanTimer.IsEnabled;
            }
        }

        /// <summary>
        /// Returns true only if the timer was running and this call stopped it, so a caller can
        /// tell whether it should restart the scan afterwards.
        /// </summary>
        public bool StopIndicatorScanTimer()
        {
            bool componentsIsEnabled = false;

            if (m_indicatorScanTimer != null && (IsEnableIndicatorScanTimer == true))
            {
                m_indicatorScanTimer.Stop();
                IndicatorScanning = false;
                componentsIsEnabled = true;
            }

            return componentsIsEnabled;
        }

        /// <summary>
        /// Creates the timer once and attaches the tick handler only on creation, so repeated
        /// starts never add a second handler. A running timer is stopped before it is reconfigured.
        /// </summary>
        public void StartIndicatorScanTimer()
        {
            App app = (App)Application.Current;

            if (m_indicatorScanTimer == null)
            {
                m_indicatorScanTimer = new DispatcherTimer();
                m_indicatorScanTimer.Tick += (sender, e) =>
                {
                    // The timer is stopped while ScanIndicator runs and blocks on its sleeps. The
                    // next scan therefore begins 4 s after the previous one finishes, and ticks
                    // cannot pile up.
                    DispatcherTimer t = sender as DispatcherTimer;
                    t.Stop();

                    // トリガ要求をPING送信
                    ScanIndicator();

                    t.Start();
                };
            }
            else if (IsEnableIndicatorScanTimer == true)
            {
                m_indicatorScanTimer.Stop();
                IndicatorScanning = false;
            }

            IndicatorScanning = true;
            // The interval is set on every start, so a restart always returns to the 4-second
            // period.
            m_indicatorScanTimer.Interval = TimeSpan.FromMilliseconds(4000);
            m_indicatorScanTimer.Start();
        }

        /// <summary>
        /// Does nothing while the diagnosis screen is active. Otherwise it sends a mode request and
        /// then each diagnosis or auto-setup request only when the matching Cna judge method
        /// returns true. The LAN flag passed to each send is true only in CNS_MCS mode.
        /// </summary>
        private void ScanIndicator()
        {
            App app = (App)Application.Current;

            if (!IsDiagnosisMode)
            {
                bool bpuLanConnected = (app.CnsMode == CnsConnectionSetting.CNS_MCS);

                app.Cna.SendCcuMode00Com(bpuLanConnected, CommandModifier.CM_REL, 0, 0, null);
                // This is a DispatcherTimer callback, so this sleep, like the others in this file,
                // runs on the UI thread and holds the window for the wait time.
                Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

                if (app.Cna.CcuDiagRequestJudge() == true)
                {
                    app.Cna.SendCcuDiagnosisPlusReqCom(bpuLanConnected, null);
                }

                if (app.Cna.ChuDiagRequestJudge() == true)
                {
                    app.Cna.SendChuDiagnosisPlusReqCom(bpuLanConnected, null);
                }
                
                if (app.Cna.BpuDiagRequestJudge() == true)
                {
                    app.Cna.SendBpuDiagnosisReqCom(bpuLanConnected);
                }

                if (app.Cna.AutoSetupRequestJudge() == true)
                {
                    app.Cna.SendChuAutoSetupReqCom(bpuLanConnected, null);
                }
            }
        }

        /// <summary>
        /// Builds each array one element longer than its visibility list. Index 0 stays 0, and item
        /// i is written to index i + 1 as 1 if visible and 0 if hidden. For example, visible,
        /// hidden, visible gives {0, 1, 0, 1}. Each array is passed to Cna.SetAllList under its own
        /// list id.
        /// </summary>
        public void SetAllList()
        {
            App app = (App)Application.Current;

            int[] intList = new int[app.AllTargetVisiblity.Count() + 1];
            for (int i = 0; i < app.AllTargetVisiblity.Count(); ++i)
            {
                intList[i + 1] = app.AllTargetVisiblity[i].m_visible ? 1 : 0;
            }
            app.Cna.SetAllList(AllList.ALL_TARGET_LIST, intList);

            int[] overviewList = new int[app.OverviewCameraVisiblity.Count() + 1];
            for (int i = 0; i < app.OverviewCameraVisiblity.Count(); ++i)
            {
                overviewList[i + 1] = app.OverviewCameraVisiblity[i].m_visible ? 1 : 0;
            }
            app.Cna.SetAllList(AllList.OVERVIEW_CAMERA_LIST, overviewList);

            int[] hdrSdrList = new int[app.HdrSdrRelationItemsCameraVisiblity.Count() + 1];
            for (int i = 0; i < app.HdrSdrRelationItemsCameraVisiblity.Count(); ++i)
            {
                hdrSdrList[i + 1] = app.HdrSdrRelationItemsCameraVisiblity[i].m_visible ? 1 : 0;
            }
            app.Cna.SetAllList(AllList.SDR_HDR_RELATION_ITEMS_CAMERA_LIST, hdrSdrList);
        }

        #region Control Panel Configuration Scan の追加
        /// <summary>
        /// Checked at the start and end of every configuration scan tick; clearing it makes the
        /// next tick return without restarting the timer.
        /// </summary>
        private bool ControlPanelConfigScanning { get; set; }

        public bool IsEnableControlPanelConfigScanTimer
        {
            get
            {
                return m_controlPanelConfigScanTimer != null &&
                    m_controlPanelConfigScanTimer.IsEnabled;
            }
        }

        /// <summary>
        /// Stops the timer only if it is running and clears the flag, so a tick already queued will
        /// also exit without sending anything.
        /// </summary>
        public void StopControlPanelConfigScanTimer()
        {
            if (IsEnableControlPanelConfigScanTimer)
            {
                m_controlPanelConfigScanTimer.Stop();
                ControlPanelConfigScanning = false;
            }
        }

        /// <summary>
        /// Cancels any scan in progress, then works only when Cna.CameraNo is valid and
        /// non-negative. A few requests are sent at once with a blocking wait after each. The rest
        /// are collected from the configuration panels into a list that the timer sends one entry
        /// every 22 ms.
        /// </summary>
        public void StartControlPanelConfigScanTimer()
        {
            App app = (App)Application.Current;

            if (m_controlPanelConfigScanTimer == null)
            {
                m_controlPanelConfigScanTimer = new DispatcherTimer();
                m_controlPanelConfigScanTimer.Tick += ControlPanelConfigScanTimer_Tick;
                m_controlPanelConfigScanTimer.Interval = TimeSpan.FromMilliseconds(22);
            }

            StopControlPanelConfigScanTimer();

            // CameraNo.m_value is used below as an index into CnaValueArray, which is why a
            // negative or invalid value skips the whole scan.
            if (app.Cna.CameraNo.m_valid && app.Cna.CameraNo.m_value >= 0)
            {
                ControlPanelConfigScanning = true;

                if (app.CnsMode == CnsConnectionSetting.CNS_BRIDGE)
                {
                    #region Ccu/Chu 現在のCamera Noを取得して以降のコマンドに適切なnoを使用する
                    // In bridge mode the CCU and CHU camera numbers are requested first, so the
                    // commands that follow use the right numbers.
                    app.Cna.SendCcuCameraNumberReqCom(false, null, true);
                    Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

                    app.Cna.SendChuCameraNumberReqCom(false, null, true);
                    Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                    #endregion  // Ccu/Chu 現在のCamera Noを取得して以降のコマンドに適切なnoを使用する
                }

                #region Control Panel Configuration Scan 追加 全カメラ共通コマンドの送信
                app.Cna.SendCamPwCtrlCom(AddressModifier.NONE, CommandModifier.CM_REL, 0, 0, null);
                Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

                app.Cna.SendBarsCharacterSizeReqCom(false, null);
                Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                #endregion  // Control Panel Configuration Scan 追加 全カメラ共通コマンドの送信

#region BPULAN追加

                List<byte[]> commandList = new List<byte[]>();
                // Every panel receives both the list and this buffer by ref, so it can add whole
                // commands to the list or add to the shared buffer. Byte 0 starts at 0, and the
                // buffer is appended as one more command only if byte 0 is non-zero after the last
                // panel.
                byte[] packedCommands = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];

                packedCommands[0] = 0;

                #region 全カメラ共通コマンドリストに追加
                // Camera-side panels add commands only when the current camera's power state is
                // known and on. The CCU, bars, return and multi-format panels add theirs in every
                // case.
                if (app.Cna.CnaValueArray[app.Cna.CameraNo.m_value].CameraPower.m_valid &&
                    app.Cna.CnaValueArray[app.Cna.CameraNo.m_value].CameraPower.m_value == CameraPowerStatus.CAMPW_ON)
                {
                    pnlConfigCamera.CreateScanCommand(commandList, ref packedCommands);
                    pnlConfigConverterMode.CreateScanCommand(commandList, ref packedCommands);
                    pnlConfigConverterSRLiveMetadata.CreateScanCommand(commandList, ref packedCommands);
                }
                #endregion  // 全カメラ共通コマンドリストに追加

                pnlConfigCcuMode.CreateScanCommand(commandList, ref packedCommands);
                hdConfigCcuBarsChar.CreateScanCommand(commandList, ref packedCommands);
                pnlConfigCcuBarsChar.CreateScanCommand(commandList, ref packedCommands);
                pnlConfigCcuReturnSet.CreateScanCommand(commandList, ref packedCommands);
                pnlConfigMultiFormat.CreateScanCommand(commandList, ref packedCommands);

                if (packedCommands[0] > 0)
                {
                    commandList.Add(packedCommands);
                }
#endregion  // BPULAN追加

                if (commandList.Count == 0)
                {
                    // When no panel produced a command, the timer is not started, and the BPU
                    // multi-format slot scan is not started from here either.
                    return;             // コマンドリストが空の場合はタイマーを開始しない
                }

                // The Tag holds the index of the next command to send, starting at 0, and the
                // command list itself.
                object [] arg = new object[] { 0, commandList };

                m_controlPanelConfigScanTimer.Tag = arg;
                m_controlPanelConfigScanTimer.Start();
            }
        }

        /// <summary>
        /// Sends one command per tick. A failed send is only written to the console and is not
        /// retried, and the index still moves on. With 3 commands, the ticks send entries 0, 1 and
        /// 2; the third tick raises n to 3, starts the BPU multi-format slot scan and clears the
        /// flag, so the timer stays stopped.
        /// </summary>
        private void ControlPanelConfigScanTimer_Tick(object sender, EventArgs e)
        {
            DispatcherTimer t = sender as DispatcherTimer;
            t.Stop();

            if (!ControlPanelConfigScanning)
            {
                return;
            }

            App app = (App)Application.Current;
            object[] arg = (object[])t.Tag;
            int n = (int)arg[0];
            List<byte[]> commandList = (List<byte[]>)arg[1];

            if (!app.Cna.SendCom(commandList[n]))
            {
                System.Console.WriteLine("ControlPanelConfigScanTimer_Tick() SendCom() error {0}/{1}", n+1, commandList.Count);
            }
            ++n;

            if (n == commandList.Count)
            {
                app.Cna.StartBpuMultiFormatSlotScanTimer();
                ControlPanelConfigScanning = false;
            }

            if (ControlPanelConfigScanning)
            {
                // arg is the same array held in Tag, so this write updates the stored index in
                // place.
                arg[0] = n;
                t.Tag = arg;
                t.Start();
            }
        }
        #endregion  // Control Panel Configuration Scan の追加

        #region Optical Level Monitor
        protected bool OptLevelScanning { get; set; }

        /// <summary>
        /// True only when the System Manage tab is selected and visible and, inside it, the Optical
        /// Level tab is selected and visible. The null checks let this be read before the XAML
        /// elements exist.
        /// </summary>
        private bool IsOpticalLevelMode
        {
            get
            {
                App app = (App)Application.Current;
                return (this.msuTabControl != null && this.tabSystemManage != null &&
                    msuTabControl.SelectedItem == this.tabSystemManage && this.tabSystemManage.Visibility == Visibility.Visible) &&
                    (this.SystemManageTabControl != null && this.tabOpticalLevel != null &&
                    SystemManageTabControl.Visibility == Visibility.Visible && SystemManageTabControl.SelectedItem == tabOpticalLevel &&
                    this.tabOpticalLevel.Visibility == Visibility.Visible);
            }
        }

        private bool IsOpticalLevelInitialized { get; set; }

        /// <summary>
        /// Runs once per window. In bridge mode it adds a single panel built with camera number 0.
        /// In every other mode it builds one panel per camera through UpdateOpticalLevel.
        /// </summary>
        private void InitializeOpticalLevel()
        {
            if (IsOpticalLevelInitialized == false)
            {
                App app = (App)Application.Current;

                if (app.CnsMode == CnsConnectionSetting.CNS_BRIDGE)
                {
                    m_listOptLevelPanel.Add(new Telririx.Controls.MsuOpticalLevelPanel.MsuOpticalLevelPanelControl(app.Cna, 0));
                    foreach (var optLevelPanel in m_listOptLevelPanel)
                    {
                        wpOpt.Children.Add(optLevelPanel);
                    }
                    EventDispatcher.DoEvents();
                }
                else
                {
                    UpdateOpticalLevel();
                }

                IsOpticalLevelInitialized = true;
            }
        }

        /// <summary>
        /// Does nothing in bridge mode. Otherwise it clears both panel lists and the wrap panel,
        /// then creates one panel for each camera, numbered 1 to CameraCount.
        /// CableConditionNumberDisplay picks the panel type, so only one of the two lists is filled
        /// and shown. CCU-number panels also receive the sort setting.
        /// </summary>
        private void UpdateOpticalLevel()
        {
            App app = (App)Application.Current;

            // LANモードの場合はライブラリ内でCAMERA-NO.の応答が返っていない場合がある
            if (app.CnsMode != CnsConnectionSetting.CNS_BRIDGE)
            {
                this.wpOpt.Children.Clear();
                this.m_listOptLevelPanel.Clear();
                this.m_listOptLevelCcuNoPanel.Clear();

                for (int n = 0; n < app.Cna.CameraCount; ++n)
                {
                    // Pumping events on each pass keeps the window responsive while one panel is
                    // created per camera.
                    EventDispatcher.DoEvents();

                    if (app.CableConditionNumberDisplay == App.CableConditionNumberDisplayType.CAM)
                    {
                        m_listOptLevelPanel.Add(new
                            Telririx.Controls.MsuOpticalLevelPanel.MsuOpticalLevelPanelControl(app.Cna, n + 1));
                    }
                    else
                    {
                        m_listOptLevelCcuNoPanel.Add(new
                            Telririx.Controls.MsuOpticalLevelCcuNoPanel.MsuOpticalLevelCcuNoPanelControl(app.Cna, n + 1,
                                                                                                    app.CableConditionNumberSort));
                    }
                }

                if (app.CableConditionNumberDisplay == App.CableConditionNumberDisplayType.CAM)
                {
                    // カメラ番号順で登録
                    foreach (var optLevelPanel in m_listOptLevelPanel)
                    {
                        wpOpt.Children.Add(optLevelPanel);
                    }
                }
                else
                {
                    // Panel Number順で表示
                    foreach (var optLevelCcuNoPanel in m_listOptLevelCcuNoPanel)
                    {
                        wpOpt.Children.Add(optLevelCcuNoPanel);
                    }
                }
                EventDispatcher.DoEvents();
            }
        }

        private bool IsEnableOptLevelScanTimer
        {
            get
            {
                return m_optLevelScanTimer != null && m_optLevelScanTimer.IsEnabled;
            }
        }

        /// <summary>
        /// Returns true only if the timer was running and this call stopped it, mirroring
        /// StopIndicatorScanTimer.
        /// </summary>
        private bool StopOptLevelScanTimer()
        {
            bool optLevelScanTimerIsEnable = false;

            if (m_optLevelScanTimer != null && (m_optLevelScanTimer.IsEnabled == true))
            {
                m_optLevelScanTimer.Stop();
                OptLevelScanning = false;
                optLevelScanTimerIsEnable = true;
            }

            return optLevelScanTimerIsEnable;
        }

        /// <summary>
        /// Creates the timer once with a 10 ms first interval. A call made while the timer is
        /// already running changes nothing, so the scan does not go back to the first camera.
        /// Starting from idle resets the camera index in Tag to 0.
        /// </summary>
        private void StartOptLevelScanTimer()
        {
            if (m_optLevelScanTimer == null)
            {
                m_optLevelScanTimer = new DispatcherTimer();
                m_optLevelScanTimer.Tick += OptLevelScanTimer_Tick;
                m_optLevelScanTimer.Interval = TimeSpan.FromMilliseconds(10);
            }

            if (!m_optLevelScanTimer.IsEnabled)
            {
                OptLevelScanning = true;
                m_optLevelScanTimer.Tag = 0;
                m_optLevelScanTimer.Start();
            }
        }
        
        private void OptLevelScanTimer_Tick(object sender, EventArgs e)
        {
            DispatcherTimer t = sender as DispatcherTimer;
            t.Stop();

            if (!OptLevelScanning)
            {
                return;
            }

            App app = (App)Application.Current;
            int curIdx = (int)t.Tag;

            // Index 0 marks the start of a pass. Outside bridge mode, the CCU list is requested at
            // the start of each pass until Cna reports that it has been received.
            if (curIdx == 0)
            {
                // LANモードの場合はシリーズ情報を取得していない=AEを含めたコマンドを送信しない
                if (app.CnsMode != CnsConnectionSetting.CNS_BRIDGE)
                {
                    // Camera特性要求不具合対応
                    if (app.Cna.SysaCcuAllListRecved == false)
                    {
                        app.Cna.SendCcuListRequestCom();
                        // 単独要求後は応答待ち
                        Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                    }
                }
            }

            const int NormalInterval   = 22;
            TimeSpan interval = TimeSpan.FromMilliseconds(NormalInterval);
            // CameraScan advances curIdx by ref and returns true when a pass is complete. The
            // index then goes back to 0 and the pause becomes ScanInterval seconds; for example, a
            // ScanInterval of 2 gives 2000 ms between passes and 22 ms between steps. Camera check
            // marks are honoured only in bridge mode.
            if (app.Cna.CameraScan(ref curIdx, m_optLevelScanTargets, null, ignoreCameraChecked: (app.CnsMode == CnsConnectionSetting.CNS_BRIDGE) ? false : true))
            {
                curIdx = 0;
                interval = TimeSpan.FromMilliseconds(app.ScanInterval * 1000);
            }

            // If the scan was stopped during this tick, the timer is left stopped and the index is
            // not saved.
            if (OptLevelScanning)
            {
                t.Tag = curIdx;
                t.Interval = interval;
                t.Start();
            }
        }
        #endregion  // Optical Level Monitor

        #region Others File
        /// <summary>
        /// True only when the File Manage tab is selected and visible and, inside it, the Other
        /// Files tab is selected and visible. The null checks guard against XAML elements that do
        /// not exist yet.
        /// </summary>
        private bool IsOtherFilesMode
        {
            get
            {
                App app = (App)Application.Current;
                return (this.msuTabControl != null && this.tabFileManage != null &&
                    msuTabControl.SelectedItem == this.tabFileManage && this.tabFileManage.Visibility == Visibility.Visible) &&
                    (this.FileManageTabControl != null && this.tabOtherFiles != null &&
                    FileManageTabControl.Visibility == Visibility.Visible && FileManageTabControl.SelectedItem == tabOtherFiles &&
                    this.tabOtherFiles.Visibility == Visibility.Visible);
            }
        }

        private bool IsOtherFilesInitialized { get; set; }

        /// <summary>
        /// The IsOtherFilesInitialized guard makes this run once, so each panel is initialized, and
        /// its load and save handlers attached, only one time. Most panel setups are followed by
        /// DoEvents so the window can repaint between them.
        /// </summary>
        private void InitializeOtherFiles()
        {
            if (IsOtherFilesInitialized == false)
            {
                App app = (App)Application.Current;

                this.pnlOtherFilesLensFile.Initialize(app.Cna, this);
                EventDispatcher.DoEvents();

                this.pnlOtherFilesOHBFile.Initialize(app.Cna, this);
                EventDispatcher.DoEvents();

                this.pnlOtherFilesReferenceFile.Initialize(app.Cna, this);
                this.pnlOtherFilesReferenceFile.LoadFromCameraEvent += OnLoadFromCameraReferenceFile;
                this.pnlOtherFilesReferenceFile.SaveToCameraEvent += OnSaveToCameraReferenceFile;
                EventDispatcher.DoEvents();

                this.pnlOtherFilesUserGamma.Initialize(app.Cna, this);
                this.pnlOtherFilesUserGamma.SaveToCameraEvent += OnSaveToCameraUserGammaFile;
                EventDispatcher.DoEvents();

                this.pnlOtherFilesHdrUserGamma.Initialize(app.Cna, this);
                this.pnlOtherFilesHdrUserGamma.SaveToCameraEvent += OnSaveToCameraHdrUserGammaFile;
                EventDispatcher.DoEvents();

                this.pnlOtherFilesPresetMatrixFile.Initialize(app.Cna, this);
                this.pnlOtherFilesPresetMatrixFile.SaveToCameraEvent += OnSaveToCameraPresetMatrixFile;
                this.pnlOtherFilesPresetMatrixFile.LoadFromCameraEvent += OnLoadFromCameraPresetMatrixFile;

                this.pnlOtherFilesConverterFile.Initialize(app.Cna, this);
                this.pnlOtherFilesConverterFile.LoadFromCameraEvent += OnLoadFromConverterFile;
                this.pnlOtherFilesConverterFile.SaveToCameraEvent += OnSaveToConverterFile;
                this.pnlOtherFilesConverterFile.OpenLocalFileEvent += OnOpenLocalFile;
                this.pnlOtherFilesConverterFile.SaveLocalFileEvent += OnSaveLocalFile;
                this.pnlOtherFilesConverterFile.SaveAsLocalFileEvent += OnSaveAsLocalFile;
                this.pnlOtherFilesConverterFile.CloseLocalFileEvent += OnCloseLocalFile;

                this.pnlOtherFilesSrLiveMetadataFile.Initialize(app.Cna, this);
                this.pnlOtherFilesSrLiveMetadataFile.LoadFromCameraEvent += OnLoadFromSrLiveMetadataFile;
                this.pnlOtherFilesSrLiveMetadataFile.SaveToCameraEvent += OnSaveToSrLiveMetadataFile;

                // The camera number control's label is hidden in both modes, and only its button
                // content and step data depend on the connection mode.
                this.stepOtherFilesCameraNo.LabelControl.Visibility = System.Windows.Visibility.Hidden;

                // In bridge mode the control is disabled and its button text comes from the CCU
                // and CHU camera numbers of the first CnaValueArray entry. Any binding already on
                // the button content is cleared before the multi-binding is set.
                if (app.CnsMode == CnsConnectionSetting.CNS_BRIDGE)
                {
                    this.stepOtherFilesCameraNo.Enable = false;
                    if (BindingOperations.IsDataBound(this.stepOtherFilesCameraNo, MsuStepItemControl.ButtonContentProperty))
                    {
                        BindingOperations.ClearBinding(this.stepOtherFilesCameraNo, MsuStepItemControl.ButtonContentProperty);
                    }

                    MultiBinding multiBinding = new MultiBinding();
                    multiBinding.Bindings.Add(new Binding("CcuCameraNo") { Source = app.Cna.CnaValueArray[0], Mode = BindingMode.OneWay });
                    multiBinding.Bindings.Add(new Binding("ChuCameraNo") { Source = app.Cna.CnaValueArray[0], Mode = BindingMode.OneWay });
                    multiBinding.Converter = new Telririx.Common.MsuConverter.BridgeCameraNoStringMultiValueConverter();
                    multiBinding.ConverterParameter = "Camera";
                    multiBinding.Mode = BindingMode.OneWay;
                    BindingOperations.SetBinding(this.stepOtherFilesCameraNo, MsuStepItemControl.ButtonContentProperty, multiBinding);
                }
                else
                {
                    // Outside bridge mode the step list offers cameras 1 to CameraCount. For
                    // example, 3 cameras give values 1, 2 and 3, labelled "Camera 1" to "Camera
                    // 3".
                    List<Telririx.Common.MsuConverter.StepData> cameraStepDataList = new List<Telririx.Common.MsuConverter.StepData>();

                    for (int n = 0; n < app.CameraCount; n++)
                    {
                        Telririx.Common.MsuConverter.StepData cameraStepData = new Telririx.Common.MsuConverter.StepData();

                        cameraStepData.m_value = (byte)(n + 1);
                        cameraStepData.m_label = string.Format("Camera {0}", (n + 1));
                        cameraStepDataList.Add(cameraStepData);
                    }
                    this.stepOtherFilesCameraNo.StepDataArray = cameraStepDataList.ToArray();

                    // The button shows the window's MsuCameraNo through a converter, and the menu
                    // zoom follows Cna.ZoomScale, which the zoom slider handler writes.
                    Binding buttonContent = new Binding("MsuCameraNo");
                    buttonContent.Source = this;
                    buttonContent.Mode = BindingMode.OneWay;
                    buttonContent.Converter = new Telririx.Common.MsuConverter.IntToCameraNumberStringConverter();
                    BindingOperations.SetBinding(this.stepOtherFilesCameraNo, MsuStepItemControl.ButtonContentProperty, buttonContent);

                    Binding multiMenuZoomScale = new Binding("ZoomScale");
                    multiMenuZoomScale.Source = app.Cna;
                    multiMenuZoomScale.Mode = BindingMode.OneWay;
                    BindingOperations.SetBinding(this.stepOtherFilesCameraNo, MsuStepItemControl.MenuZoomScaleProperty, multiMenuZoomScale);

                    // Step and check handlers are attached only in this branch, so the disabled
                    // bridge-mode control has none.
                    this.stepOtherFilesCameraNo.ChangeStep += this.stepOtherFilesCameraNo_ChangeStep;
                    this.stepOtherFilesCameraNo.CheckItem += this.stepOtherFilesCameraNo_CheckItem;
                    this.stepOtherFilesCameraNo.Enable = true;
                }

                IsOtherFilesInitialized = true;
            }
        }

        /// <summary>
        /// The Expand all and Collapse all commands are always available and call the shared
        /// routine with true or false.
        /// </summary>
        private void ExpandAllOtherFileCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void ExpandAllOtherFileCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            ExpandCollapseAllOtherFile(true);
        }

        private void CollapseAllOtherFileCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void CollapseAllOtherFileCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            ExpandCollapseAllOtherFile(false);
        }

        /// <summary>
        /// Sets the running flag while it works, so each expander's change handler skips the scroll
        /// restore and bring-into-view steps. Only direct children of spOtherFiles whose exact type
        /// is CustomExpander are changed, because GetType equality does not match subclasses.
        /// </summary>
        private void ExpandCollapseAllOtherFile(bool expand)
        {
            IsOtherFilesExpandCollapseAllRunning = true;

            for (int n = 0; n < spOtherFiles.Children.Count; n++)
            {
                if (spOtherFiles.Children[n].GetType() == typeof(CustomExpander))
                {
                    ((CustomExpander)spOtherFiles.Children[n]).IsExpanded = expand;
                }
            }

            IsOtherFilesExpandCollapseAllRunning = false;
        }

        private bool IsOtherFilesExpandCollapseAllRunning { get; set; }

        /// <summary>
        /// Records the vertical offset after every scroll, so the expander handler can undo a jump
        /// caused by toggling one expander.
        /// </summary>
        private void svOtherFiles_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            ScrollViewer sv = sender as ScrollViewer;   // Get ScrollViewerControl
            OtherFilesPrevScrollPos = sv.VerticalOffset;
        }

        private double OtherFilesPrevScrollPos { get; set; }

        /// <summary>
        /// For a single toggle, it restores the last recorded offset, then calls DoBringIntoView
        /// for the expander after a 20 ms delay. The timer is created once and reused. The expander
        /// is stored in Tag just before each start, so the tick acts on the most recently toggled
        /// one.
        /// </summary>
        private void OtherFilesExpander_IsExpandedChanged(object sender, RoutedEventArgs e)
        {
            if (!IsOtherFilesExpandCollapseAllRunning)  // Expand/CollapseAll実行時は処理を抜ける
            {
                CustomExpander ex = sender as CustomExpander;
                if (ex != null)
                {
                    svOtherFiles.ScrollToVerticalOffset(OtherFilesPrevScrollPos);

                    if (m_dtOtherFilesBringIntoView == null)
                    {
                        m_dtOtherFilesBringIntoView = new DispatcherTimer();
                        m_dtOtherFilesBringIntoView.Interval = TimeSpan.FromMilliseconds(20);
                        m_dtOtherFilesBringIntoView.Tick += (obj, args) =>
                        {
                            DispatcherTimer t = obj as DispatcherTimer;
                            t.Stop();
                            var expander = (CustomExpander)t.Tag;
                            DoBringIntoView(expander);
                        };
                    }

                    m_dtOtherFilesBringIntoView.Tag = ex;
                    m_dtOtherFilesBringIntoView.Start();
                }
            }
        }
        #endregion
    }
}
