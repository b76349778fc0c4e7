/*
 * Handles the main window's dialog commands, the config-page expanders and the camera-number
 * change callback, sharing settings through the App object. The communication and config dialogs
 * are seeded from App values, shown modally, and copied back only when closed with OK. A change to
 * connection values can lead to an optional restart. The help command picks a culture-specific
 * help file and shows it through a hidden WinForms owner. When the camera number changes, pending
 * panel states are sent to the camera one at a time, each followed by a fixed wait, and the scan
 * that suits the current mode is started.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.IO;
using System.Windows.Threading;
using System.Threading;
using Microsoft.Win32;
using CommonControls = Telririx.CommonControls;
using CncsCore = Telririx.Common.CnaClassLibrary;

namespace Telririx.Msupc1
{
    /// <summary>
    /// MsuWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuWindow : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Puts the scroll viewer back at ConfigPrevScrollPos right away, then uses a one-shot 20
        /// ms timer so DoBringIntoView runs after the expander's new layout. The timer is created
        /// on the first call and reused. Each call overwrites Tag and starts it again, so the tick
        /// acts on the expander from the latest call.
        /// </summary>
        private void ConfigExpander_IsExpandedChanged(object sender, RoutedEventArgs e)
        {
            // Skips all work while an expand-all or collapse-all is running, so one bulk change
            // does not queue a bring-into-view per expander.
            if (IsConfigExpandCollapseAllRunning) return;
            Telririx.Common.MsuResources.CustomExpander tagExpander = sender as Telririx.Common.MsuResources.CustomExpander;
            if (tagExpander == null) return;
            this.svConfig.ScrollToVerticalOffset(ConfigPrevScrollPos);
            if (m_dtConfigBringIntoView == null)
            {
                m_dtConfigBringIntoView = new DispatcherTimer();
                m_dtConfigBringIntoView.Interval = TimeSpan.FromMilliseconds(20);
                m_dtConfigBringIntoView.Tick += (obj, args) =>
                {
                    DispatcherTimer dTimer = obj as DispatcherTimer;
                    // Stopping inside the tick makes the timer fire once per Start.
                    dTimer.Stop();
                    Telririx.Common.MsuResources.CustomExpander expander = (Telririx.Common.MsuResources.CustomExpander)dTimer.Tag;
                    DoBringIntoView(expander);
                };
            }
            // Tag carries the expander to the tick handler, since the handler is attached only
            // once and cannot capture each call's sender.
            m_dtConfigBringIntoView.Tag = tagExpander;
            m_dtConfigBringIntoView.Start();
        }
        /// <summary>
        /// 通信情報コマンドCanExecute
        /// </summary>
        private void ShowPropertyCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Always enabled.
            e.CanExecute = true;
        }
        /// <summary>
        /// 通信情報コマンドExecuted
        /// </summary>
        private void ShowPropertyCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Seeds the dialog mostly from the Reserve* connection values rather than the live
            // ones, along with comments, sound, dialog-showing and scan options.
            App app = (App)App.Current;

            // 通信情報ダイアログを作成し初期化する
            PropertyWindow window = new PropertyWindow();
            window.Owner = this;
            window.ShowInTaskbar = false;
            window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            window.Mode = app.ReserveCnsMode;
            window.MasterClientMode = app.ReserveCnsMasterClientMode;
            window.TargetIp = app.ReserveCnsTargetIpAddr;
            window.TargetIpComment = app.CnsTargetIpCmt;
            window.MasterIp = app.ReserveCnsMasterIpAddr;
            window.MasterIpComment = app.CnsMasterIpCmt;
            window.MsuNo = app.ReserveCnsMsuNo;
            window.CamCnt = app.ReserveCameraCount;
            window.RcpCnt = app.ReservePanelCount;
            window.SendActiveOff = app.SendActiveOff;
            window.ButtonTrigger = app.ButtonTrigger;
            window.RcpaAutoModeOn = app.RcpaAutoModeOn;
            window.RcpaAutoModeRcpNo = app.RcpaAutoModeRcpNo;
            window.CallSoundOn = app.CallSoundOn;
            window.CallSoundSelect = app.CallSoundSelect;
            window.AllDialogShowing = app.AllDialogShowing;
            window.StandardDialogShowing = app.StandardDialogShowing;
            window.AutoSetupDialogShowing = app.AutoSetupDialogShowing;
            window.ScanInterval = app.ScanInterval;
            window.InterfaceAddressAll = app.ReserveInterfaceAddressAll;
            window.InterfaceAddressIp = app.ReserveInterfaceAddressIp;
            // Copies the registered IP lists, so entries added or removed in a cancelled dialog
            // leave the App lists unchanged.
            window.ListTargetIp = new List<IpValue>(app.RegTargetIpAddr);
            window.ListMasterIp = new List<IpValue>(app.RegMasterIpAddr);

            // ダイアログに通信情報を表示する
            Nullable<bool> result = window.ShowDialog();

            // OKボタンで閉じた場合、通信情報の状態を変更する
            if (result.GetValueOrDefault())
            {
                // Only the connection-related reserve values count as a change. Comments, sound,
                // dialog-showing flags, scan interval and the other options are stored without a
                // restart prompt. Because && binds tighter than ||, the interface IP is compared
                // only when "all interfaces" is off. For example, if both sides have
                // InterfaceAddressAll true and the IPs differ, the result is not a change.
                bool isChanged = false;
                if (app.ReserveCnsMode != window.Mode ||
                    app.ReserveCnsMasterClientMode != window.MasterClientMode ||
                    app.ReserveCnsTargetIpAddr != window.TargetIp ||
                    app.ReserveCnsMasterIpAddr != window.MasterIp ||
                    app.ReserveCnsMsuNo != window.MsuNo ||
                    app.ReserveCameraCount != window.CamCnt ||
                    app.ReservePanelCount != window.RcpCnt ||
                    app.ReserveInterfaceAddressAll != window.InterfaceAddressAll ||
                    !window.InterfaceAddressAll && app.ReserveInterfaceAddressIp != window.InterfaceAddressIp)
                {
                    isChanged = true;
                }
                // Sends the panel-assign command only while the live mode is CNS_MCS and the
                // dialog has auto mode on. It uses the dialog's panel number and this window's
                // camera number, and it runs before the values below are stored.
                if (app.CnsMode == CncsCore.CnsConnectionSetting.CNS_MCS)
                {
                    if (window.RcpaAutoModeOn)
                    {
                        app.Cna.SendPanelAssignChangeCom(window.RcpaAutoModeRcpNo, MsuCameraNo);
                    }
                }
                app.ReserveCnsMode = window.Mode;
                app.ReserveCnsMasterClientMode = window.MasterClientMode;
                app.ReserveCnsTargetIpAddr = window.TargetIp;
                app.CnsTargetIpCmt = window.TargetIpComment;
                app.ReserveCnsMasterIpAddr = window.MasterIp;
                app.CnsMasterIpCmt = window.MasterIpComment;
                app.ReserveCnsMsuNo = window.MsuNo;
                app.ReserveCameraCount = window.CamCnt;
                app.ReservePanelCount = window.RcpCnt;
                app.SendActiveOff = window.SendActiveOff;
                // Passes SendActiveOff to the Cna object straight away, so it takes effect without
                // a restart.
                app.Cna.SendActiveOff = app.SendActiveOff;
                app.ButtonTrigger = window.ButtonTrigger;
                // Stores the dialog's lists themselves, replacing the copies made earlier.
                app.RegTargetIpAddr = window.ListTargetIp;
                app.RegMasterIpAddr = window.ListMasterIp;
                app.RcpaAutoModeOn = window.RcpaAutoModeOn;
                app.RcpaAutoModeRcpNo = window.RcpaAutoModeRcpNo;
                app.CallSoundOn = window.CallSoundOn;
                app.CallSoundSelect = window.CallSoundSelect;
                app.AllDialogShowing = window.AllDialogShowing;
                app.StandardDialogShowing = window.StandardDialogShowing;
                app.AutoSetupDialogShowing = window.AutoSetupDialogShowing;
                app.ScanInterval = window.ScanInterval;
                app.ReserveInterfaceAddressAll = window.InterfaceAddressAll;
                app.ReserveInterfaceAddressIp = window.InterfaceAddressIp;

                // If the user answers No, the new reserve values stay stored but no restart is
                // triggered here.
                if (isChanged)
                {
                    string caption = (string)Application.Current.FindResource("InquireCaption");
                    if (CommonControls.MessageBoxBlackWindow.Show(
                        (string)Application.Current.FindResource("CnsChangedRestartInquireMessage"), caption,
                        MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                    {
                        // Saves the window status before setting AppRestart and calling Quit.
                        SaveWindowStatus();
                        app.AppRestart = true;
                        app.Quit();
                    }
                }
            }
        }
        /// <summary>
        /// 固定情報コマンドCanExecute
        /// </summary>
        private void ShowConfigCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Always enabled.
            e.CanExecute = true;
        }
        /// <summary>
        /// 固定情報コマンドExecuted
        /// </summary>
        private void ShowConfigCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Centers the dialog over this window using the stored dialog size and clamps it so it
            // never starts above or left of zero. For example, with Top 100, Height 600 and a
            // stored height of 800, the result is 100 + 300 − 400 = 0. With Top 50 the result is
            // −50, which is clamped to 0.
            App app = (App)App.Current;
            // 画面表示サイズを決定する
            double wTop = Top + Height / 2 - app.ConfigWindowSizeH / 2; if (wTop < 0) wTop = 0;
            double wLeft = Left + Width / 2 - app.ConfigWindowSizeW / 2; if (wLeft < 0) wLeft = 0;

            // 固定情報ダイアログを作成し初期化する
            ConfigWindow window = new ConfigWindow();
            window.Owner = this;
            window.ShowInTaskbar = false;
            window.WindowStartupLocation = WindowStartupLocation.Manual;
            window.Top = wTop;
            window.Left = wLeft;
            window.Height = app.ConfigWindowSizeH;
            window.Width = app.ConfigWindowSizeW;
            // Of these values, only EnablePermission, the two cable-condition values and
            // StartPageSelect are read back from the dialog after OK. The others are handed over
            // as they are.
            window.OverviewVisiblity = app.OverviewVisiblity;
            window.SnapFileVisiblity = app.SnapFileVisiblity;
            window.OverviewCameraVisiblity = app.OverviewCameraVisiblity;
            window.HdrSdrRelationItemsCameraVisiblity = app.HdrSdrRelationItemsCameraVisiblity;
            window.AllTargetVisiblity = app.AllTargetVisiblity;
            window.TabInfomation = app.TabInfomation;
            window.CommandPanelVisiblity = app.CommandPanelVisiblity;
            window.EnablePermission = app.EnablePermission;
            window.StartPageSelect = app.StartPageSelect;
            window.CableConditionNumberDisplay = app.CableConditionNumberDisplay;
            window.CableConditionNumberSort = app.CableConditionNumberSort;

            // ダイアログに固定情報を表示する
            Nullable<bool> result = window.ShowDialog();

            // OKボタンで閉じた場合、固定情報を設定する
            if (result.GetValueOrDefault())
            {
                // カメラ操作
                app.EnablePermission = window.EnablePermission;
                // Records each tab control's current selection, mapping −1 (no selection) to 0,
                // before SetVisibility changes which tabs exist. SelectTabs then reselects from
                // these indexes.
                if (app.TabInfomation != null)
                {
                    // 表示タブ
                    app.MainTabSelectIndex = msuTabControl.SelectedIndex >= 0 ? msuTabControl.SelectedIndex : 0;
                    app.ControlPanelTabSelectIndex = ControlPanelTabControl.SelectedIndex >= 0 ? ControlPanelTabControl.SelectedIndex : 0;
                    app.FileManageTabSelectIndex = FileManageTabControl.SelectedIndex >= 0 ? FileManageTabControl.SelectedIndex : 0;
                    app.SystemManageTabSelectIndex = SystemManageTabControl.SelectedIndex >= 0 ? SystemManageTabControl.SelectedIndex : 0;

                    app.TabInfomation.SetVisibility();
                    SelectTabs();
                    EnableSelectTabButtons();
                }
                UpdateCommandPanelVisiblity();
                UpdateSnapFilePanelVisiblity();
                UpdateOverviewPanelVisiblity();

                // Computed before the new values are stored, because it compares old with new. The
                // sort order matters only in CAM_AND_CCU display. For example, display staying
                // CAM_AND_CCU with the sort changed gives true, while display staying something
                // else with the sort changed gives false.
                bool updateOpticalLevel = (app.CableConditionNumberDisplay != window.CableConditionNumberDisplay)
                    || ((window.CableConditionNumberDisplay == App.CableConditionNumberDisplayType.CAM_AND_CCU)
                    && (app.CableConditionNumberSort != window.CableConditionNumberSort));
                app.CableConditionNumberDisplay = window.CableConditionNumberDisplay;
                app.CableConditionNumberSort = window.CableConditionNumberSort;

                app.AllTargetVisiblity = app.AllTargetVisiblity;
                app.HdrSdrRelationItemsCameraVisiblity = app.HdrSdrRelationItemsCameraVisiblity;
                // In the all or absolute overview mode, the camera controls are cleared so they
                // are rebuilt with the new settings.
                if (app.OverviewSelect) //all全体表示
                {
                    ClearCameraControl();
                }
                if (app.OverviewAbsoluteSelect) //absolute全体表示
                {
                    ClearAbsoluteCameraControl();
                }
                if (updateOpticalLevel)
                {
                    UpdateOpticalLevel();
                }

                // 起動ページ選択
                app.StartPageSelect = window.StartPageSelect;

                // 設定変更可能なアイテムの設定
                SetAllList();
			}
            // Runs whether the dialog was accepted or cancelled, so a resize is always kept. The
            // cast to int drops any fractional size.
            app.ConfigWindowSizeW = (int)window.Width;
            app.ConfigWindowSizeH = (int)window.Height;
        }
        /// <summary>
        /// Aboutコマンド CanExecuteイベント
        /// </summary>
        private void ShowAboutCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Always enabled.
            e.CanExecute = true;
        }
        /// <summary>
        /// Aboutコマンド Executedイベント
        /// </summary>
        private void ShowAboutCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            App app = (App)App.Current;
            // Aboutダイアログを作成する
            AboutWindow window = new AboutWindow();
            // Owned and centered on this window, and kept off the taskbar.
            window.Owner = this;
            window.ShowInTaskbar = false;
            window.WindowStartupLocation = WindowStartupLocation.CenterOwner;

            // Aboutダイアログを表示する
            Nullable<bool> result = window.ShowDialog();
        }
        /// <summary>
        /// Help コマンド CanExecuteイベント
        /// </summary>
        private void ShowHelpCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Always enabled.
            e.CanExecute = true;
        }
        /// <summary>
        /// Hidden WinForms control used as the owner for Help.ShowHelp, because that API takes a
        /// Forms control, not a WPF window. It is created on first use and then reused.
        /// </summary>
        private System.Windows.Forms.Control m_helpOwnerControl;
        /// <summary>
        /// Help コマンド Executedイベント
        /// </summary>
        private void ShowHelpCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            App app = (App)App.Current;
            try 
            {
                // Uses the entry assembly's folder and makes sure it ends with a backslash before
                // the file name is appended.
                string str = Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);
                if (str.Substring(str.Length - 1) != "\\")
                {
                    str = str + "\\";
                }
                string helpFilePath = string.Empty;
                // Chooses the file by LCID. 17 and 1041 (Japanese) try the Japanese file first. 12
                // and the French regional LCIDs try the French file first. Every case falls back
                // to the English file, and if that is missing too the method returns without
                // showing anything.
                switch (app.SysCulture.LCID)
                {
                    case 17:
                    case 1041:
                        {
                            helpFilePath = str + "HZC-CSM10_ja-jp.chm";
                            if (!File.Exists(helpFilePath))
                            {
                                helpFilePath = str + "HZC-CSM10_en-us.chm";
                                if (!File.Exists(helpFilePath))
                                {
                                    return;
                                }
                            }
                        }
                        break;
                    case 12:
                    case 1036:
                    case 2060:
                    case 3084:
                    case 4108:
                    case 5132:
                    case 6156:
                        {
                            helpFilePath = str + "HZC-CSM10_fr-fr.chm";
                            if (!File.Exists(helpFilePath))
                            {
                                helpFilePath = str + "HZC-CSM10_en-us.chm";
                                if (!File.Exists(helpFilePath))
                                {
                                    return;
                                }
                            }
                        }
                        break;
                    default:
                        {
                            helpFilePath = str + "HZC-CSM10_en-us.chm";
                            if (!File.Exists(helpFilePath))
                            {
                                return;
                            }
                        }
                        break;
                }
                if (m_helpOwnerControl == null)
                {
                    m_helpOwnerControl = new System.Windows.Forms.Control();
                }
                // Any exception while building the path or opening help is swallowed by the empty
                // catch, so the command then does nothing.
                System.Windows.Forms.Help.ShowHelp(m_helpOwnerControl, helpFilePath);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Property-changed callback for CameraNoProperty. It acts only when the new value is
        /// valid, equals MsuCameraNo, and lies from 0 to CameraCount inclusive. Otherwise it does
        /// nothing.
        /// </summary>
        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            App app = (App)App.Current;
            MsuWindow msuWindow = (MsuWindow)obj;
            CncsCore.CnaIntValue value = (CncsCore.CnaIntValue)obj.GetValue(CameraNoProperty);

            int camIndex = msuWindow.MsuCameraNo;
            // Int32.Equals here is the static object.Equals, so both ints are boxed and compared
            // by value.
            if (value.m_valid && Int32.Equals(value.m_value, camIndex) &&
                0 <= camIndex && camIndex <= app.Cna.CameraCount)
            {
                // PanelActive が変更された
                if (app.Cna.CnaValueArray[camIndex].ReservePanelActive !=
                    app.Cna.CnaValueArray[camIndex].PanelActive)
                {
                    // Each reserved state that differs from the live state is sent separately. The
                    // calling thread sleeps SEND_COMMAND_WAIT_TIME after each send, so at most
                    // three commands go out in order with a gap between them.
                    msuWindow.SetPanelActive(app.Cna.CnaValueArray[camIndex].ReservePanelActive);
                    Thread.Sleep(CncsCore.Cnalib.SEND_COMMAND_WAIT_TIME);
                }
                // IrisMbActive が変更された
                if (app.Cna.CnaValueArray[camIndex].ReserveIrisMbActive !=
                    app.Cna.CnaValueArray[camIndex].IrisMbActive)
                {
                    msuWindow.SetIrisMbActive(app.Cna.CnaValueArray[camIndex].ReserveIrisMbActive);
                    Thread.Sleep(CncsCore.Cnalib.SEND_COMMAND_WAIT_TIME);
                }
                // Parallel が変更された
                if (app.Cna.CnaValueArray[camIndex].ReserveParallel !=
                    app.Cna.CnaValueArray[camIndex].Parallel)
                {
                    msuWindow.SetParallel(app.Cna.CnaValueArray[camIndex].ReserveParallel);
                    Thread.Sleep(CncsCore.Cnalib.SEND_COMMAND_WAIT_TIME);
                }

                /* 各モードはinitializeで監視を行うので、ここでは変更後にすぐ監視の1回目が行われるよう、
                 * 処理を変更。*/
                if (!msuWindow.IsOpticalLevelMode && !msuWindow.IsOverviewMode && !msuWindow.IsOverviewAbsoluteMode)
                {
                    // Scanning is started here only when none of the optical-level or overview
                    // modes is active.
                    if (msuWindow.IsSnapFileMode)
                    {
                        // CAMERA MSUの場合 ＋ SCS-710E/800シリーズ カメラの場合
                        if (app.CnsMode == CncsCore.CnsConnectionSetting.CNS_BRIDGE)
			            {
                            // HybridCam(SCS-710E/800シリーズ カメラ) 有効に変更
                            app.Cna.SendCamPwCtrlCom(false, CncsCore.CommandModifier.CM_REL, 0, 0, null, true);
                            Thread.Sleep(CncsCore.Cnalib.SEND_COMMAND_WAIT_TIME);
                            // CCU カメラ番号要求
                            app.Cna.SendCcuCameraNumberReqCom(false, null, true);
                            Thread.Sleep(CncsCore.Cnalib.SEND_COMMAND_WAIT_TIME);
                            // CHU カメラ番号要求
                            app.Cna.SendChuCameraNumberReqCom(false, null, true);
			            }
                    }
                    else
                    {
                        // In the other modes, starts the other-files scan, the control-panel
                        // config scan or the camera scan, with that order of priority.
                        if (msuWindow.IsOtherFilesMode)
                        {
                            msuWindow.StartOtherFilesScanTimer();
                        }
                        else if (msuWindow.IsConfigMode)
                        {
                            msuWindow.StartControlPanelConfigScanTimer();
                        }
                        else
                        {
                            app.Cna.StartCameraScanTimer();
                        }
                    }
                }
            }
        }
    }
}
