/*
 * Handles the main window's lifecycle, zoom, shared menu and key commands, and switching between
 * tabs. A tab change goes to TabSelectionChanged, which applies the saved zoom, refreshes the Cna
 * target lists and starts a one-shot 10 ms DispatcherTimer. When that timer fires,
 * _TabSelectionChanged stops every scan timer, initializes the newly shown tab the first time it
 * is shown, binds the common commands for that mode and restarts only the scan timers that mode
 * needs. Zoom uses a single shared transform, m_scale, which SetZoom attaches to one grid at a
 * time, and each mode keeps its own scale in App. Closing is refused while the menu is disabled;
 * otherwise unsaved files are checked, the window state is saved, and every timer is stopped once
 * the window has closed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Telririx.Common;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuDispatcher;

namespace Telririx.Msupc1
{
    public partial class MsuWindow : Window, INotifyPropertyChanged
    {
        #region プライベートメソッド

        #region ウィンドウのイベント

        /// <summary>
        /// Turns the navigation buttons, the menu and every tab item on or off together, then turns
        /// on or off only the controls of the mode now shown, if it is scene file, snap file,
        /// overview or overview absolute; other modes get only the common part. Window_Closing
        /// treats a disabled menuMsuWindow as a reason to refuse closing, so the window cannot be
        /// closed until this is called again with true.
        /// </summary>
        private void EnableMsuWindow(bool enable)
        {
            App app = (App)(Application.Current);

            this.menuMsuWindow.IsEnabled = enable;
            this.btnControlPanel.IsEnabled = enable;
            this.btnFileManage.IsEnabled = enable;
            this.btnSystemManage.IsEnabled = enable;

            this.tabOperation.IsEnabled = enable;
            this.tabPaint.IsEnabled = enable;
            this.tabMaintenance.IsEnabled = enable;
            this.tabConfig.IsEnabled = enable;
            this.tabSceneFile.IsEnabled = enable;
            this.tabSnapFile.IsEnabled = enable;
            this.tabOtherFiles.IsEnabled = enable;
            this.tabOverview.IsEnabled = enable;
            this.tabOverviewAbsolute.IsEnabled = enable;
            this.tabOpticalLevel.IsEnabled = enable;
            this.tabRCPAssignment.IsEnabled = enable;
            this.tabCCUAssignment.IsEnabled = enable;
            this.tabDiagnosis.IsEnabled = enable;
            this.tabSystemConfig.IsEnabled = enable;

            // Only one branch runs, chosen by the mode at the time of the call, so a disable and
            // the matching enable should be made while the same mode is shown; otherwise the first
            // mode's controls keep the state the first call gave them.
            if (this.IsSceneFileMode)
            {
                this.gridSceneTop.IsEnabled = enable;
                this.tbSceneFileComment.IsEnabled = enable;
                this.pnlScn.IsEnabled = enable;
                // The shutter label's property button is switched here in addition to the panel
                // that holds it.
                this.scnlblShutter.btnProperty.IsEnabled = enable;
            }
            else if (this.IsSnapFileMode)
            {
                this.btnSnapCamToPc.IsEnabled = enable;
                this.btnSnapTransfer.IsEnabled = enable;
                this.btnSnapOpenFile.IsEnabled = enable;
                this.btnSnapSaveFile.IsEnabled = enable;
                this.btnSnapSaveAs.IsEnabled = enable;
                this.btnSnapClose.IsEnabled = enable;

                this.spSnapFile.IsEnabled = enable;
            }
            else if (this.IsOverviewMode)
            {
                this.btnOverviewPanelActive.IsEnabled = enable;
                this.btnOverviewParallel.IsEnabled = enable;
                this.btnOverviewAll.IsEnabled = enable;

                this.spOverviewTopRight.IsEnabled = enable;
            }
            else if (this.IsOverviewAbsoluteMode)
            {
                this.btnOverviewAbsolutePanelActive.IsEnabled = enable;
                this.btnOverviewAbsoluteParallel.IsEnabled = enable;
                this.btnOverviewAbsoluteBulkLock.IsEnabled = enable;
                this.btnOverviewAbsoluteBulkUnlock.IsEnabled = enable;
                this.btnOverviewAbsoluteAll.IsEnabled = enable;

                this.spOverviewAbsoluteTopRight.IsEnabled = enable;
            }
        }

        /// <summary>
        /// Refuses to close, with a beep, while the menu is disabled. Otherwise it lets CloseFile
        /// decide: if either the scene-file or the snap-file close step reports that it should not
        /// continue, e.Cancel stays true and nothing is saved. The window position and tab state
        /// are stored only when the close will actually go ahead.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            App app = (App)(Application.Current);

            if (!this.menuMsuWindow.IsEnabled)
            {
                //異常終了のときはクローズを拒否
                Console.Beep();
                e.Cancel = true;
                return;
            }

            //クローズ処理
            e.Cancel = !this.CloseFile();

            //クローズを受け入れるなら
            if (!e.Cancel)
            {
                //ウインドウの状態を保存
                this.SaveWindowStatus();
            }
        }

        //シーンファイルで未保存のものがあるかチェック
        public bool CloseFile()
        {
            //シーンファイルで未保存のものがあれば処理中断
            if (!this._CloseSceneFileCommandExecuted())
                return false;

            //静止画ファイルで未保存のものがあれば処理中断
            if (!this._CloseSnapCommandExecuted())
                return false;

            //クローズする
            return true;
        }

        /// <summary>
        /// Runs after the window has closed. It marks the application as exiting before stopping
        /// the timers. Each timer field is stopped only if it exists and is running, while the
        /// Stop...Bt helpers are called without any check. The method ends with a 1000 ms
        /// Thread.Sleep on the UI thread, so shutdown is blocked for one second after the timers
        /// stop.
        /// </summary>
        private void Window_Closed(object sender, EventArgs e)
        {
            ((App)(Application.Current)).AppExiting = true;
            //各関数で使っているタイマーのストップ
            if (m_CallTimer != null && m_CallTimer.IsEnabled)
            {
                // A null check covers a timer that was never created during this session.
                m_CallTimer.Stop();
            }
            if (m_AutoCallTimer != null && m_AutoCallTimer.IsEnabled)
            {
                m_AutoCallTimer.Stop();
            }
            if (m_diagnosisScanTimer != null && m_diagnosisScanTimer.IsEnabled)
            {
                m_diagnosisScanTimer.Stop();
            }
            if (m_optLevelScanTimer != null && m_optLevelScanTimer.IsEnabled)
            {
                m_optLevelScanTimer.Stop();
            }
            // These overview helpers are called unconditionally here, whatever state they are in.
            this.StopOverviewBt();
            this.StopOverviewAbsoluteBt();
            if (m_overviewCsvExportScanTimer != null && m_overviewCsvExportScanTimer.IsEnabled)
            {
                m_overviewCsvExportScanTimer.Stop();
            }
            if (m_rcpAssingScanTimer != null && m_rcpAssingScanTimer.IsEnabled)
            {
                m_rcpAssingScanTimer.Stop();
            }
            if (m_ccuAssingScanTimer != null && m_ccuAssingScanTimer.IsEnabled)
            {
                m_ccuAssingScanTimer.Stop();
            }
            // Snap-file scanning and sending are stopped before the snap scroll and camera-number
            // timers.
            this.StopScanSnapFilesBt();
            this.StopSendSnapFilesBt();
            if (m_snapScrollTimer != null && m_snapScrollTimer.IsEnabled)
            {
                m_snapScrollTimer.Stop();
            }
            this.StopSnapFileBt();
            if (m_snapCameraNoScanTimer != null && m_snapCameraNoScanTimer.IsEnabled)
            {
                m_snapCameraNoScanTimer.Stop();
            }
            
            //通信スレッドが同時に走っているとUSBが詰まった状態になるので少し待たせる
            System.Threading.Thread.Sleep(1000);
        }

        //ウインドウの状態を保存
        public void SaveWindowStatus()
        {
            // Copies the window geometry, the camera choice and the selected tab indexes into App.
            // It does nothing when MsuCameraNo is negative, because that number also indexes
            // CnaValueArray. RestoreBounds gives the normal-state bounds even when the window is
            // maximized or minimized, and the int casts drop fractions, so an X of 100.7 is stored
            // as 100.
            App app = (App)(Application.Current);

            if (this.MsuCameraNo >= 0)
            {
                app.WindowState = this.WindowState;
                app.WindowPosX = (int)this.RestoreBounds.X;
                app.WindowPosY = (int)this.RestoreBounds.Y;
                app.WindowSizeW = (int)this.RestoreBounds.Width;
                app.WindowSizeH = (int)this.RestoreBounds.Height;
                app.CameraNo = this.MsuCameraNo;
                // The panel and iris states come from the reserve values of the selected camera's
                // entry in CnaValueArray, not from anything in the window.
                app.PanelActive = app.Cna.CnaValueArray[this.MsuCameraNo].ReservePanelActive;
                app.IrisMbActive = app.Cna.CnaValueArray[this.MsuCameraNo].ReserveIrisMbActive;
                // The expand states are nullable. When a state has no value, App keeps whatever
                // value it had before.
                if (this.CameraPanelExpandStatus.HasValue)
                {
                    app.CameraPanelExpandStatus = this.CameraPanelExpandStatus.Value;
                }
                if (this.ScenePanelExpandStatus.HasValue)
                {
                    app.ScenePanelExpandStatus = this.ScenePanelExpandStatus.Value;
                }
                // SelectedIndex is -1 when a tab control has nothing selected, so that case is
                // stored as 0, for example.
                app.MainTabSelectIndex = (this.msuTabControl.SelectedIndex >= 0) ? this.msuTabControl.SelectedIndex : 0;
                app.ControlPanelTabSelectIndex = (this.ControlPanelTabControl.SelectedIndex >= 0) ? this.ControlPanelTabControl.SelectedIndex : 0;
                app.FileManageTabSelectIndex = (this.FileManageTabControl.SelectedIndex >= 0) ? this.FileManageTabControl.SelectedIndex : 0;
                app.SystemManageTabSelectIndex = (this.SystemManageTabControl.SelectedIndex >= 0) ? this.SystemManageTabControl.SelectedIndex : 0;
            }
        }

        private void Window_Activated(object sender, EventArgs e)
        {
            App app = (App)(Application.Current);
        }

        private void Window_Deactivated(object sender, EventArgs e)
        {
        }
        #endregion

        #region バーの設定
        /// <summary>
        /// Binds the shortcut keys and the Edit/View menu items to the commands of the current
        /// mode. Each null argument is replaced by NopCommand, so every binding always holds a
        /// command. The copy, paste and undo commands go to both a key and a menu item, select_all
        /// goes only to a key, and export, expand, collapse, property and config go only to menu
        /// items. For example, the overview passes nulls for the first four, so Copy, Paste, Undo
        /// and Select All are all bound to NopCommand.
        /// </summary>
        private void SetCommonCommand(ICommand copy, ICommand paste, ICommand undo, ICommand select_all, ICommand export, ICommand expand,
            ICommand collapse, ICommand property, ICommand config)
        {
            this.keyCopy.Command = (copy == null) ? NopCommand : copy;
            this.keyPaste.Command = (paste == null) ? NopCommand : paste;
            this.keyUndo.Command = (undo == null) ? NopCommand : undo;
            this.keySelectAll.Command = (select_all == null) ? NopCommand : select_all;
            this.menuitemExport.Command = (export == null) ? NopCommand : export;
            this.menuitemCopy.Command = (copy == null) ? NopCommand : copy;
            this.menuitemPaste.Command = (paste == null) ? NopCommand : paste;
            this.menuitemUndo.Command = (undo == null) ? NopCommand : undo;
            this.menuitemExpand.Command = (expand == null) ? NopCommand : expand;
            this.menuitemCollapse.Command = (collapse == null) ? NopCommand : collapse;
            this.menuitemProperty.Command = (property == null) ? NopCommand : property;
            this.menuitemConfig.Command = (config == null) ? NopCommand : config;
        }

        /// <summary>
        /// Makes elm the only grid in the list that carries the shared m_scale transform; every
        /// other listed grid is reset to Identity. A scale above zero with a target grid snaps and
        /// stores the scale through ZoomChenged and then attaches m_scale. Any other case, such as
        /// ZoomTab's (0.0, null) when no mode matches, resets the zoom to 1.0 and leaves the target
        /// unscaled.
        /// </summary>
        private void SetZoom(double scale, FrameworkElement elm)
        {
            FrameworkElement[] elms = new FrameworkElement[] { this.gridOperation, this.gridPaint, this.gridMaintenance,
                this.gridConfig, this.gridSnapFile, this.gridSceneFile, this.gridOtherFiles, this.gridOverview, this.gridOverviewAbsolute, this.gridOpticalLevel, 
                this.gridRcpa, this.gridCcua };
            foreach (FrameworkElement e in elms)
            {
                if (e != elm)
                {
                    e.LayoutTransform = Transform.Identity;
                }
            }

            if (0 < scale && elm != null)
            {
                // Because m_scale is one shared object, the scale set here also applies to the
                // grid that receives it on the next line.
                ZoomChenged(scale);
                elm.LayoutTransform = m_scale;
            }
            else
            {
                ZoomChenged(1.0);
                if (elm != null)
                {
                    elm.LayoutTransform = Transform.Identity;
                }
            }
        }

        /// <summary>
        /// Menu zoom entry point. The parameter must be a numeric string such as "1.25", or
        /// double.Parse throws. SetZoom is not called here: m_scale is already attached to the
        /// current grid, so changing its ScaleX and ScaleY rescales that grid directly.
        /// </summary>
        private void ZoomCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            double scale = double.Parse((string)e.Parameter);
            ZoomChenged(scale);
        }

        /// <summary>
        /// Snaps any scale to the nearest of six steps, 0.75 to 2.0 in 0.25 increments, using the
        /// midpoints as thresholds. For example, 1.3 becomes 1.25, 1.4 becomes 1.5, anything below
        /// 0.875 (including negatives) becomes 0.75, and anything at or above 1.875 becomes 2.0.
        /// NaN fails every comparison and so becomes 2.0. The method then checks the matching menu
        /// item, sets m_scale and Cna.ZoomScale, and stores the value under the current mode.
        /// </summary>
        private void ZoomChenged(double scale)
        {
            App app = (App)(Application.Current);

            MenuItem[] percentMenuItems = new MenuItem[] { this.menuitemZoom75, this.menuitemZoom100, this.menuitemZoom125,
                this.menuitemZoom150, this.menuitemZoom175, this.menuitemZoom200 };
            if (scale < 0.875)
            {
                scale = 0.75;
            }
            else if (0.875 <= scale && scale < 1.125)
            {
                scale = 1.0;
            }
            else if (1.125 <= scale && scale < 1.375)
            {
                scale = 1.25;
            }
            else if (1.375 <= scale && scale < 1.625)
            {
                scale = 1.5;
            }
            else if (1.625 <= scale && scale < 1.875)
            {
                scale = 1.75;
            }
            else
            {
                scale = 2.0;
            }
            // Exact equality works here because the snapped values and the parameters such as
            // "0.75" and "1.25" parse to the same exactly representable doubles. A
            // CommandParameter that does not parse would throw.
            foreach (MenuItem item in percentMenuItems)
            {
                if (double.Parse((string)item.CommandParameter) == scale)
                {
                    item.IsChecked = true;
                }
                else
                {
                    item.IsChecked = false;
                }
            }

            // A single chained assignment updates m_scale's X and Y and the Cna-wide zoom
            // together. The per-mode copy below is what ZoomTab reads the next time that tab is
            // shown. When no mode flag is set, only the global value changes.
            m_scale.ScaleX = m_scale.ScaleY = app.Cna.ZoomScale = scale;
            if (IsOperationMode)
            {
                app.OperationScale = app.Cna.ZoomScale;
            }
            else if (IsPaintMode)
            {
                app.PaintScale = app.Cna.ZoomScale;
            }
            else if (IsMaintenanceMode)
            {
                app.MaintenanceScale = app.Cna.ZoomScale;
            }
            else if (IsConfigMode)
            {
                app.ConfigScale = app.Cna.ZoomScale;
            }
            else if (IsSnapFileMode)
            {
                app.SnapFileScale = app.Cna.ZoomScale;
            }
            else if (IsSceneFileMode)
            {
                app.SceneFileScale = app.Cna.ZoomScale;
            }
            else if (IsOtherFilesMode)
            {
                app.OtherFilesScale = app.Cna.ZoomScale;
            }
            else if (IsOverviewMode)
            {
                app.OverviewScale = app.Cna.ZoomScale;
            }
            else if (IsOverviewAbsoluteMode)
            {
                app.OverviewAbsoluteScale = app.Cna.ZoomScale;
            }
            else if (IsOpticalLevelMode)
            {
                app.OpticalLevelScale = app.Cna.ZoomScale;
            }
            else if (IsRcpAssignMode)
            {
                app.RcpaScale = app.Cna.ZoomScale;
            }
            else if (IsCcuAssignMode)
            {
                app.CcuaScale = app.Cna.ZoomScale;
            }
            else if (IsDiagnosisMode)
            {
                app.DiagnosisScale = app.Cna.ZoomScale;
            }
            else if (IsSystemConfigMode)
            {
                app.SystemConfigScale = app.Cna.ZoomScale;
            }
        }

        /// <summary>
        /// Always reports that the command cannot run, so any key or menu item whose command is
        /// NopCommand stays unavailable.
        /// </summary>
        private void NopCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = false;
        }
        #endregion

        #region Window表示・非表示コマンド

        private void OpenWindowCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            App app = (App)(Application.Current);
        }

        private void OpenWindowCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            App app = (App)(Application.Current);
        }

        private void CloseWindowCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
        }

        private void CloseWindowCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            App app = (App)(Application.Current);
        }

        /// <summary>
        /// Saves the window state itself before calling app.Quit, because this path does not go
        /// through Window_Closing and does not call CloseFile first.
        /// </summary>
        private void ExitCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            //プロセス終了要求
            App app = (App)(Application.Current);
            this.SaveWindowStatus();
            app.Quit();
        }

        /// <summary>
        /// Exit is always allowed, even while EnableMsuWindow has disabled the menu.
        /// </summary>
        private void ExitCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }
        #endregion

        #region タブの選択
        /// <summary>
        /// SelectionChanged is a bubbling routed event, so it also arrives from selectors nested
        /// inside the tabs. Filtering on e.Source lets only the main tab control and the three
        /// sub-tab controls trigger a tab switch. A change on the main control runs both the tab
        /// switch and the update of the main-tab buttons.
        /// </summary>
        private void msuTabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            //サブタブの選択が変更されたとき
            if (e.Source == this.ControlPanelTabControl
                || e.Source == this.FileManageTabControl
                || e.Source == this.SystemManageTabControl
                || e.Source == this.msuTabControl)     //プレビューの場合
            {
                this.TabSelectionChanged();
            }
            //メインタブの選択が変更されたとき
            if (e.Source == this.msuTabControl)
            {
                //メインタブの選択状態に合わせてボタンの状態を更新
                this.SelectMainTabSelectButton((App.TabControlId)(this.msuTabControl.SelectedIndex));
            }
        }

        /// <summary>
        /// Does the immediate part of a tab switch: it applies the new tab's zoom, reapplies the
        /// all-on state if it is active, and resets the Cna target list to ALL_TARGET_LIST. It then
        /// defers the heavy part to _TabSelectionChanged through a one-shot timer, so that work
        /// runs after this selection event has returned.
        /// </summary>
        private void TabSelectionChanged()
        {
            App app = (App)(Application.Current);

            this.ZoomTab();

            if (app.Cna.AllOn)
            {
                app.Cna.SetAllOn();
            }

            app.Cna.ApplyAllList(AllList.ALL_TARGET_LIST);

            //タブ表示切り替え時は必ず初期化を行う（前回表示時の内容が表示状態に依存するかもしれないため）
            if (m_TabSelectionTimer == null)
            {
                // The timer is created on first use and reused afterward. Its Tick handler stops
                // it before doing any work, so each Start produces one call, and several tab
                // changes within 10 ms still lead to a single _TabSelectionChanged.
                m_TabSelectionTimer = new System.Windows.Threading.DispatcherTimer();
                m_TabSelectionTimer.Interval = TimeSpan.FromMilliseconds(10.0);
                m_TabSelectionTimer.Tick += (sender, e) =>
                {
                    (sender as System.Windows.Threading.DispatcherTimer).Stop();
                    this._TabSelectionChanged();
                };
            }
            m_TabSelectionTimer.Start();
        }

        /// <summary>
        /// Stops all scan timers, initializes the tab now shown if its Is...Initialized flag is
        /// false, binds that mode's common commands, and restarts the scan timers. During
        /// initialization the window is disabled and the wait cursor is shown. If an Initialize
        /// method throws, the lines that re-enable the window and restore the cursor are not
        /// reached.
        /// </summary>
        private void _TabSelectionChanged()
        {
            App app = (App)(Application.Current);

            this.EnableScanTimers(false);

            // The four control-panel modes (operation, paint, maintenance and config) share the
            // camera panel. InitializeCameraPanel runs whenever either the panel or the mode's own
            // content is not yet initialized, so it can run again for each of these modes.
            if (this.IsOperationMode)      //オペレーションの場合
            {
                //選択されたタブ内容の処理
                if (!this.IsCameraPanelInitialized || !this.IsOperationInitialized)
                {
                    //ウインドウを使用不可に
                    this.IsEnabled = false;

                    //マウスカーソルを待機中のカーソルに変更
                    Mouse.OverrideCursor = Cursors.Wait;
                    EventDispatcher.DoEvents();

                    this.InitializeCameraPanel();
                    this.InitializeOperation();

                    //ウインドウを使用可に
                    this.IsEnabled = true;

                    //マウスカーソルを戻す
                    Mouse.OverrideCursor = null;
                    EventDispatcher.DoEvents();
                }
                this.SetCommonCommand(null, null, null, null, null, ExpandAllOperationCommand, CollapseAllOperationCommand,
                    ShowPropertyCommand, ShowConfigCommand);
            }
            else if (this.IsPaintMode)    //ペイントの場合
            {
                //選択されたタブ内容の処理
                if (!this.IsCameraPanelInitialized || !this.IsPaintInitialized)
                {
                    //ウインドウを使用不可に
                    this.IsEnabled = false;

                    //マウスカーソルを待機中のカーソルに変更
                    Mouse.OverrideCursor = Cursors.Wait;
                    EventDispatcher.DoEvents();

                    this.InitializeCameraPanel();
                    this.InitializePaint();

                    //ウインドウを使用可に
                    this.IsEnabled = true;

                    //マウスカーソルを戻す
                    Mouse.OverrideCursor = null;
                    EventDispatcher.DoEvents();
                }
                this.SetCommonCommand(null, null, null, null, null, ExpandAllPaintCommand, CollapseAllPaintCommand,
                    ShowPropertyCommand, ShowConfigCommand);
            }
            else if (this.IsMaintenanceMode)    //メンテナンスの場合
            {
                //選択されたタブ内容の処理
                if (!this.IsCameraPanelInitialized || !this.IsMaintenanceInitialized)
                {
                    //ウインドウを使用不可に
                    this.IsEnabled = false;

                    //マウスカーソルを待機中のカーソルに変更
                    Mouse.OverrideCursor = Cursors.Wait;
                    EventDispatcher.DoEvents();

                    this.InitializeCameraPanel();
                    this.InitializeMaintenance();

                    //ウインドウを使用可に
                    this.IsEnabled = true;

                    //マウスカーソルを戻す
                    Mouse.OverrideCursor = null;
                    EventDispatcher.DoEvents();
                }
                this.SetCommonCommand(null, null, null, null, null, ExpandAllMaintenanceCommand, CollapseAllMaintenanceCommand,
                    ShowPropertyCommand, ShowConfigCommand);
            }
            else if (this.IsConfigMode)    //コンフィグの場合
            {
                //選択されたタブ内容の処理
                if (!this.IsCameraPanelInitialized || !this.IsConfigInitialized)
                {
                    //ウインドウを使用不可に
                    this.IsEnabled = false;

                    //マウスカーソルを待機中のカーソルに変更
                    Mouse.OverrideCursor = Cursors.Wait;
                    EventDispatcher.DoEvents();

                    this.InitializeCameraPanel();
                    this.InitializeConfig();

                    //ウインドウを使用可に
                    this.IsEnabled = true;

                    //マウスカーソルを戻す
                    Mouse.OverrideCursor = null;
                    EventDispatcher.DoEvents();
                }
                this.SetCommonCommand(null, null, null, null, null, ExpandAllConfigCommand, CollapseAllConfigCommand,
                    ShowPropertyCommand, ShowConfigCommand);
            }
            else if (this.IsSceneFileMode)      //シーンファイルの場合
            {
                //選択されたタブ内容の処理
                if (!this.IsSceneFileInitialized)
                {
                    //ウインドウを使用不可に
                    this.IsEnabled = false;

                    //マウスカーソルを待機中のカーソルに変更
                    Mouse.OverrideCursor = Cursors.Wait;
                    EventDispatcher.DoEvents();

                    this.InitializeSceneFile();

                    //ウインドウを使用可に
                    this.IsEnabled = true;

                    //マウスカーソルを戻す
                    Mouse.OverrideCursor = null;
                    EventDispatcher.DoEvents();
                }
                // The scene and snap file modes are the only ones that supply all nine commands,
                // including copy, paste, undo, select all and export.
                this.SetCommonCommand(CopySceneFileCommand, PasteSceneFileCommand, UndoSceneFileCommand,
                    SelectAllSceneFileCommand, ExportSceneFileCommand, ExpandAllSceneFileCommand,
                    CollapseAllSceneFileCommand, ShowPropertyCommand, ShowConfigCommand);
            }
            else if (this.IsSnapFileMode)    //静止画ファイルの場合
            {
                //選択されたタブ内容の処理
                if (!this.IsSnapFileInitialized)
                {
                    //ウインドウを使用不可に
                    this.IsEnabled = false;

                    //マウスカーソルを待機中のカーソルに変更
                    Mouse.OverrideCursor = Cursors.Wait;
                    EventDispatcher.DoEvents();

                    this.InitializeSnapFile();

                    //ウインドウを使用可に
                    this.IsEnabled = true;

                    //マウスカーソルを戻す
                    Mouse.OverrideCursor = null;
                    EventDispatcher.DoEvents();
                }
                this.SetCommonCommand(CopySnapFileCommand, PasteSnapFileCommand, UndoSnapFileCommand,
                    SelectAllSnapFileCommand, ExportSnapFileCommand, ExpandAllSnapFileCommand,
                    CollapseAllSnapFileCommand, ShowPropertyCommand, ShowConfigCommand);
            }
            else if (this.IsOtherFilesMode)    //その他ファイルの場合
            {
                //選択されたタブ内容の処理
                if (!this.IsOtherFilesInitialized)
                {
                    //ウインドウを使用不可に
                    this.IsEnabled = false;

                    //マウスカーソルを待機中のカーソルに変更
                    Mouse.OverrideCursor = Cursors.Wait;
                    EventDispatcher.DoEvents();

                    this.InitializeOtherFiles();

                    //ウインドウを使用可に
                    this.IsEnabled = true;

                    //マウスカーソルを戻す
                    Mouse.OverrideCursor = null;
                    EventDispatcher.DoEvents();
                }
                this.SetCommonCommand(null, null, null, null, null, ExpandAllOtherFileCommand, CollapseAllOtherFileCommand,
                    ShowPropertyCommand, ShowConfigCommand);
            }
            else if (this.IsOverviewMode)    //概略モードの場合
            {
                //選択されたタブ内容の処理
                if (!this.IsOverviewInitialized)
                {
                    //ウインドウを使用不可に
                    this.IsEnabled = false;

                    //マウスカーソルを待機中のカーソルに変更
                    Mouse.OverrideCursor = Cursors.Wait;
                    EventDispatcher.DoEvents();

                    this.InitializeOverview();

                    //ウインドウを使用可に
                    this.IsEnabled = true;

                    //マウスカーソルを戻す
                    Mouse.OverrideCursor = null;
                    EventDispatcher.DoEvents();
                }
                this.SetCommonCommand(null, null, null, null, ExportOverviewCommand, ExpandAllOverviewCommand, CollapseAllOverviewCommand,
                    ShowPropertyCommand, ShowConfigCommand);
                // This narrows the target list that TabSelectionChanged has just reset to
                // ALL_TARGET_LIST down to the overview camera list, but only when
                // App.OverviewSelect is set.
                if (app.OverviewSelect)  //Overviewが終了時選択していたらOverviewにする
                {
                    app.Cna.ApplyAllList(AllList.OVERVIEW_CAMERA_LIST);//Overview画面用
                }
            }
            else if (this.IsOverviewAbsoluteMode)    //概略絶対値モードの場合
            {
                //選択されたタブ内容の処理
                if (!this.IsOverviewAbsoluteInitialized)
                {
                    //ウインドウを使用不可に
                    this.IsEnabled = false;

                    //マウスカーソルを待機中のカーソルに変更
                    Mouse.OverrideCursor = Cursors.Wait;
                    EventDispatcher.DoEvents();

                    this.InitializeOverviewAbsolute();

                    //ウインドウを使用可に
                    this.IsEnabled = true;

                    //マウスカーソルを戻す
                    Mouse.OverrideCursor = null;
                    EventDispatcher.DoEvents();
                }
                this.SetCommonCommand(null, null, null, null, ExportOverviewAbsoluteCommand, ExpandAllOverviewAbsoluteCommand, CollapseAllOverviewAbsoluteCommand,
                    ShowPropertyCommand, ShowConfigCommand);
                // The overview absolute mode does the same, using the SDR/HDR-related camera list
                // when App.OverviewAbsoluteSelect is set.
                if (app.OverviewAbsoluteSelect)  //Overviewが終了時選択していたらOverviewにする
                {
                    app.Cna.ApplyAllList(AllList.SDR_HDR_RELATION_ITEMS_CAMERA_LIST);//Overview画面用
                }
            }
            else if (this.IsOpticalLevelMode)    //光量調整の場合
            {
                //選択されたタブ内容の処理
                if (!this.IsOpticalLevelInitialized)
                {
                    //ウインドウを使用不可に
                    this.IsEnabled = false;

                    //マウスカーソルを待機中のカーソルに変更
                    Mouse.OverrideCursor = Cursors.Wait;
                    EventDispatcher.DoEvents();

                    this.InitializeOpticalLevel();

                    //ウインドウを使用可に
                    this.IsEnabled = true;

                    //マウスカーソルを戻す
                    Mouse.OverrideCursor = null;
                    EventDispatcher.DoEvents();
                }
                // Optical level, RCP assign and CCU assign modes bind only the property and config
                // commands; all the other bindings fall back to NopCommand.
                this.SetCommonCommand(null, null, null, null, null, null, null,
                    ShowPropertyCommand, ShowConfigCommand);
            }
            else if (this.IsRcpAssignMode)    //RCP割り当ての場合
            {
                //選択されたタブ内容の処理
                if (!this.IsRcpAssignInitialized)
                {
                    //ウインドウを使用不可に
                    this.IsEnabled = false;

                    //マウスカーソルを待機中のカーソルに変更
                    Mouse.OverrideCursor = Cursors.Wait;
                    EventDispatcher.DoEvents();

                    this.InitializeRcpAssign();

                    //ウインドウを使用可に
                    this.IsEnabled = true;

                    //マウスカーソルを戻す
                    Mouse.OverrideCursor = null;
                    EventDispatcher.DoEvents();
                }
                this.SetCommonCommand(null, null, null, null, null, null, null,
                    ShowPropertyCommand, ShowConfigCommand);
            }
            else if (this.IsCcuAssignMode)    //CCU割り当ての場合
            {
                //選択されたタブ内容の処理
                if (!this.IsCcuAssignInitialized)
                {
                    //ウインドウを使用不可に
                    this.IsEnabled = false;

                    //マウスカーソルを待機中のカーソルに変更
                    Mouse.OverrideCursor = Cursors.Wait;
                    EventDispatcher.DoEvents();

                    this.InitializeCcuAssign();

                    //ウインドウを使用可に
                    this.IsEnabled = true;

                    //マウスカーソルを戻す
                    Mouse.OverrideCursor = null;
                    EventDispatcher.DoEvents();
                }
                this.SetCommonCommand(null, null, null, null, null, null, null,
                    ShowPropertyCommand, ShowConfigCommand);
            }
            else if (this.IsDiagnosisMode)    //診断の場合
            {
                //選択されたタブ内容の処理
                if (!this.IsDiagnosisInitialized)
                {
                    //ウインドウを使用不可に
                    this.IsEnabled = false;

                    //マウスカーソルを待機中のカーソルに変更
                    Mouse.OverrideCursor = Cursors.Wait;
                    EventDispatcher.DoEvents();

                    this.InitializeDiagnosis();

                    //ウインドウを使用可に
                    this.IsEnabled = true;

                    //マウスカーソルを戻す
                    Mouse.OverrideCursor = null;
                    EventDispatcher.DoEvents();
                }
                this.SetCommonCommand(null, null, null, null, ExportDiagnosisCommand, ExpandAllDiagnosisCommand,
                    CollapseAllDiagnosisCommand, ShowPropertyCommand, ShowConfigCommand);
            }
            else if (this.IsSystemConfigMode)    //システム設定の場合
            {
                //選択されたタブ内容の処理
                if (!this.IsSystemConfigInitialized)
                {
                    //ウインドウを使用不可に
                    this.IsEnabled = false;

                    //マウスカーソルを待機中のカーソルに変更
                    Mouse.OverrideCursor = Cursors.Wait;
                    EventDispatcher.DoEvents();

                    this.InitializeSystemConfig();

                    //ウインドウを使用可に
                    this.IsEnabled = true;

                    //マウスカーソルを戻す
                    Mouse.OverrideCursor = null;
                    EventDispatcher.DoEvents();
                }
                this.SetCommonCommand(null, null, null, null, null, ExpandAllSystemConfigCommand, CollapseAllSystemConfigCommand,
                    ShowPropertyCommand, ShowConfigCommand);
            }
            else      //それ以外の場合
            {
                //「オペレーション」ウインドウのみのメニューを使用不可とする
                this.SetCommonCommand(null, null, null, null, null, null, null,
                    ShowPropertyCommand, ShowConfigCommand);
            }

            this.EnableScanTimers(true);
        }

        /// <summary>
        /// Returns the selected sub-tab of the group named by the stored App.MainTabSelectIndex,
        /// not by the live main tab control. It returns null when that index is not one of the
        /// three groups or when the group's tab control is null.
        /// </summary>
        private TabItem GetCurrentTabItem()
        {
            App app = (App)(Application.Current);
            TabItem item = null;
            if (app.MainTabSelectIndex == (int)App.TabControlId.CONTROL_PANEL)
            {
                if (this.ControlPanelTabControl != null)
                {
                    item = (TabItem)(this.ControlPanelTabControl.SelectedItem);
                }
            }
            else if (app.MainTabSelectIndex == (int)App.TabControlId.FILE_MANAGE)
            {
                if (this.FileManageTabControl != null)
                {
                    item = (TabItem)(this.FileManageTabControl.SelectedItem);
                }
            }
            else if (app.MainTabSelectIndex == (int)App.TabControlId.SYSTEM_MANAGE)
            {
                if (this.SystemManageTabControl != null)
                {
                    item = (TabItem)(this.SystemManageTabControl.SelectedItem);
                }
            }
            return item;
        }

        /// <summary>
        /// Applies the zoom saved for the current mode to that mode's grid. When no mode flag is
        /// set, SetZoom(0.0, null) resets the listed grids and sets the zoom to 1.0.
        /// </summary>
        private void ZoomTab()
        {
            App app = (App)(Application.Current);

            if (this.IsOperationMode)      //オペレーションの場合
            {
                this.SetZoom(app.OperationScale, this.gridOperation);
            }
            else if (this.IsPaintMode)    //ペイントの場合
            {
                this.SetZoom(app.PaintScale, this.gridPaint);
            }
            else if (this.IsMaintenanceMode)    //メンテナンスの場合
            {
                this.SetZoom(app.MaintenanceScale, this.gridMaintenance);
            }
            else if (this.IsConfigMode)    //コンフィグの場合
            {
                this.SetZoom(app.ConfigScale, this.gridConfig);
            }
            else if (this.IsSceneFileMode)      //シーンファイルの場合
            {
                this.SetZoom(app.SceneFileScale, this.gridSceneFile);
            }
            else if (this.IsSnapFileMode)    //静止画ファイルの場合
            {
                this.SetZoom(app.SnapFileScale, this.gridSnapFile);
            }
            else if (this.IsOtherFilesMode)    //その他ファイルの場合
            {
                this.SetZoom(app.OtherFilesScale, this.gridOtherFiles);
            }
            else if (this.IsOverviewMode)    //概略モードの場合
            {
                this.SetZoom(app.OverviewScale, this.gridOverview);
            }
            else if (this.IsOverviewAbsoluteMode)    //概略絶対値モードの場合
            {
                this.SetZoom(app.OverviewAbsoluteScale, this.gridOverviewAbsolute);
            }
            else if (this.IsOpticalLevelMode)    //光量調整の場合
            {
                this.SetZoom(app.OpticalLevelScale, this.gridOpticalLevel);
            }
            else if (this.IsRcpAssignMode)    //RCP割り当ての場合
            {
                this.SetZoom(app.RcpaScale, this.gridRcpa);
            }
            else if (this.IsCcuAssignMode)    //CCU割り当ての場合
            {
                this.SetZoom(app.CcuaScale, this.gridCcua);
            }
            else if (this.IsDiagnosisMode)    //診断の場合
            {
                this.SetZoom(app.DiagnosisScale, this.gridDiagnosis);
            }
            else if (this.IsSystemConfigMode)    //システム設定の場合
            {
                this.SetZoom(app.SystemConfigScale, this.gridSystemConfig);
            }
            else
            {
                this.SetZoom(0.0, null);
            }
        }

        /// <summary>
        /// With false, it stops every scan timer and Cna scan regardless of mode, so the caller
        /// does not need to know the current mode. With true, it starts the set of timers for
        /// exactly one mode, tested in the order written.
        /// </summary>
        private void EnableScanTimers(bool enable)
        {
            App app = (App)(Application.Current);
            if (enable)
            {
                if (!IsOpticalLevelMode)          //検索は一度実施すれば（また別の画面をみていても）ずっと検索してくれる
                {                                 //だから光量調整画面以外では検索停止状態にしておいて光量調整画面に入ったときに検索して\
                    app.Cna.InvalidateAllOpticalLevels();// もしくは、ポップアップ画面を表示させたとき
                }                                 //PopUpToArc.csで更新中にのみは動かしている
                // The overview branches require initialization as well as the mode. For example,
                // with overview shown but not initialized, none of the later mode checks match
                // either, so control falls to the final else, which starts the indicator and
                // camera scans instead.
                if (this.IsOverviewMode && this.IsOverviewInitialized)      //概略モードの場合
                {
                    this.StartIndicatorScanTimer();
                    this.StartOverviewBt();
                }
                else if (this.IsOverviewAbsoluteMode && this.IsOverviewAbsoluteInitialized)      //概略絶対値モードの場合
                {
                    this.StartIndicatorScanTimer();
                    this.StartOverviewAbsoluteBt();
                }
                else if (this.IsOpticalLevelMode)    //光量調整の場合
                {
                    this.StartOptLevelScanTimer();
                }
                else if (this.IsRcpAssignMode)    //RCP割り当ての場合
                {
                    this.StartIndicatorScanTimer();
                    this.StartRcpAssignScanTimer();
                }
                else if (this.IsCcuAssignMode)    //CCU割り当ての場合
                {
                    this.StartIndicatorScanTimer();
                    this.StartCcuAssignScanTimer();
                }
                else if (this.IsDiagnosisMode)    //診断の場合
                {
                    // Diagnosis starts only its own scan timer and does not start the indicator
                    // timer.
                    this.StartDiagnosisScanTimer();
                }
                else if (this.IsSnapFileMode)    //SNAPファイル操作の場合
                {
                    this.StartIndicatorScanTimer();     //SNAPファイルでもブロッキングポイントを検索する必要がある為　追加
                    this.StartSnapFileBt();
                }
                else if (this.IsOtherFilesMode)    //その他ファイル操作の場合
                {
                    this.StartIndicatorScanTimer();     //その他ファイルでもブロッキングポイントを検索する必要がある為　追加
                    this.StartOtherFilesScanTimer();    //その他ファイルも光量調整値を使用しているので　追加
                }
                else if (IsConfigMode)
                {
                    this.StartIndicatorScanTimer();
                    this.StartControlPanelConfigScanTimer();
                }
                else      //それ以外の場合
                {
                    this.StartIndicatorScanTimer();
                    app.Cna.StartCameraScanTimer();
                }
            }
            else
            {
                // This list also stops the multi-format slot scans, which are never started by the
                // enable branch of this method.
                this.StopIndicatorScanTimer();
                this.StopSnapFileBt();
                this.StopOverviewBt();
                this.StopOverviewAbsoluteBt();
                this.StopOptLevelScanTimer();
                this.StopRcpAssignScanTimer();
                this.StopCcuAssignScanTimer();
                this.StopDiagnosisScanTimer();
                this.StopOtherFilesScanTimer();     //その他ファイル操作
                this.StopControlPanelConfigScanTimer();
                app.Cna.StopCameraScanTimer();
                app.Cna.StopMultiFormatSlotScanTimer();
                app.Cna.StopBpuMultiFormatSlotScanTimer();
            }
        }
        #endregion
        #endregion
    }
}
