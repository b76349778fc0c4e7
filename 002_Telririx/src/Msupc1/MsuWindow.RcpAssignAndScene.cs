/*
 * Builds and drives a WPF matrix for assigning cameras to panels, with one column per panel and
 * one row per camera, whose colours, labels and checkmarks are all bound to state on app.Cna.
 * Clicks on a cell or changes on a per-panel step control send panel-assign commands through
 * app.Cna, and the displayed state changes only when the bound Cna properties change. Mouse enter
 * and leave toggle the Tag of the cell borders and of the matching column and row lines, and
 * bindings feed each Tag into the colour converters. A one-shot DispatcherTimer repeats RcpaScan
 * until the camera and panel lists have arrived. The rest of the file keeps three scroll viewers
 * in step, handles the all and reset buttons, and holds the scene-file state and close logic.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Threading;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MiniSceneIF;
using Telririx.Common.MsuConverter;
using Telririx.Common.MsuDispatcher;
using Telririx.Common.MsuResources;
using Telririx.CommonControls;
using Telririx.Controls.MsuScenePanel;
using Telririx.Controls.MsuStepItem;

namespace Telririx.Msupc1 {
    public partial class MsuWindow : Window, INotifyPropertyChanged {
        /// <summary>
        /// Runs its body once, guarded by IsRcpAssignInitialized, and sets the flag even when
        /// CnsMode is not CNS_MCS. In that case nothing is built and a later call still does
        /// nothing.
        /// </summary>
        private void InitializeRcpAssign() {
            if (IsRcpAssignInitialized == false) {
                App app = Application.Current as App;

                if (app.CnsMode == CnsConnectionSetting.CNS_MCS) {
                    // Each pass adds one panel column: its labels, its step control, its vertical
                    // line and a grid column. On the first pass only, it also adds every camera
                    // row.
                    for (int p = 0; p < app.PanelCount; p++) {
                        EventDispatcher.DoEvents();

                        // Panel numbers are 1-based. They go to the converters as
                        // ConverterParameter and into Tag, and they become the 0-based grid column
                        // through panel_no - 1.
                        int panel_no = p + 1;

                        // パネル別に準備

                        // パネル名
                        MultiBinding mb1 = new MultiBinding();
                        mb1.Bindings.Add(new Binding("RcpaAllOn") { Source = app.Cna, Mode = BindingMode.OneWay });
                        mb1.Bindings.Add(new Binding("RcpaEnablePanel") { Source = app.Cna, Mode = BindingMode.OneWay });
                        mb1.Converter = new RcpaPnlCamEnableConverter();
                        mb1.Mode = BindingMode.OneWay;
                        mb1.ConverterParameter = panel_no;

                        // A single mb2 instance is applied to both pnl_lb and rcp_lb. It is not
                        // modified after that, so the two labels share one text-colour rule for
                        // this panel.
                        MultiBinding mb2 = new MultiBinding();
                        mb2.Bindings.Add(new Binding("PanelCount") { Source = app, Mode = BindingMode.OneWay });
                        mb2.Bindings.Add(new Binding("RcpaEnablePanel") { Source = app.Cna, Mode = BindingMode.OneWay });
                        mb2.Converter = new RcpaPnlCamTextColorConverter();
                        mb2.Mode = BindingMode.OneWay;
                        mb2.ConverterParameter = panel_no;

                        MultiBinding mb3 = new MultiBinding();
                        mb3.Bindings.Add(new Binding("RcpaAllOn") { Source = app.Cna, Mode = BindingMode.OneWay });
                        mb3.Bindings.Add(new Binding("RcpaEnablePanel") { Source = app.Cna, Mode = BindingMode.OneWay });
                        mb3.Converter = new RcpaPnlCamBorderColorConverter();
                        mb3.Mode = BindingMode.OneWay;
                        mb3.ConverterParameter = panel_no;

                        // カメラ別ボタンの準備
                        MultiBinding mb4 = new MultiBinding();
                        // Depends only on CameraCount and has no ConverterParameter, so every
                        // panel's step control is given the same list of assignable cameras.
                        mb4.Bindings.Add(new Binding("CameraCount") { Source = app, Mode = BindingMode.OneWay });
                        mb4.Converter = new RcpaAssignableCameraListConverter();
                        mb4.Mode = BindingMode.OneWay;

                        MultiBinding mb5 = new MultiBinding();
                        mb5.Bindings.Add(new Binding("PanelCount") { Source = app, Mode = BindingMode.OneWay });
                        // Supplies the camera currently assigned to this panel from RcpaAssign,
                        // which becomes the button content of the step control.
                        mb5.Bindings.Add(new Binding("RcpaAssign") { Source = app.Cna, Mode = BindingMode.OneWay });
                        mb5.Converter = new RcpaAssignedCameraNoConverter();
                        mb5.Mode = BindingMode.OneWay;
                        mb5.ConverterParameter = panel_no;

                        // パネル名のラベル
                        Label pnl_lb = new Label();
                        pnl_lb.Style = (Style)Application.Current.FindResource("RcpaPanelNoLabelStyle");
                        pnl_lb.Content = panel_no;
                        BindingOperations.SetBinding(pnl_lb, Label.ForegroundProperty, mb2);
                        spRcpaTop_Panel.Children.Add(pnl_lb);

                        // RCPのラベル
                        Label rcp_lb = new Label();
                        rcp_lb.Style = (Style)Application.Current.FindResource("RcpaRcpNoLabelStyle");
                        rcp_lb.Content = string.Format("RCP {0}", panel_no);
                        BindingOperations.SetBinding(rcp_lb, Label.ForegroundProperty, mb2);
                        spRcpaTop_Rcp.Children.Add(rcp_lb);

                        // カメラ割り当てボタン
                        MsuStepItemControl msc = new MsuStepItemControl();

                        // The boxed int in Tag is read back with an (int) cast by
                        // PanelCtrl_ChangeStep and PanelCtrl_CheckItem, so it must stay an int
                        // panel number.
                        msc.Tag = panel_no;
                        msc.SpinboxWidth = 72;
                        msc.SpinboxHeight = 24;
                        msc.Margin = new Thickness(4, 0, 4, 0);
                        msc.LabelControl.Visibility = Visibility.Collapsed;

                        BindingOperations.SetBinding(msc, MsuStepItemControl.EnableProperty, mb1);
                        BindingOperations.SetBinding(msc, MsuStepItemControl.StepDataArrayProperty, mb4);
                        BindingOperations.SetBinding(msc, MsuStepItemControl.ButtonContentProperty, mb5);
                        
                        Binding bind1 = new Binding("ZoomScale") { Source = app.Cna, Mode = BindingMode.OneWay };
                        BindingOperations.SetBinding(msc, MsuStepItemControl.MenuZoomScaleProperty, bind1);

                        msc.ChangeStep += PanelCtrl_ChangeStep;
                        msc.CheckItem += PanelCtrl_CheckItem;
                        spRcpaTop_Camera.Children.Add(msc);

                        // 行用の垂直線（画面左上）
                        Border bdr1 = new Border();
                        bdr1.Width = 1;
                        bdr1.Background = (Brush)Application.Current.FindResource("brushRcpaLineDefult");
                        bdr1.Margin = new Thickness(46, 0, 33, 0);
                        // Tag starts false and is set to true while the mouse is over a cell in
                        // this column. Binding Tag as the third input to mb3 makes the line colour
                        // update when it changes.
                        bdr1.Tag = false;

                        Binding bindvlbt = new Binding("Tag") { Source = bdr1, Mode = BindingMode.OneWay };
                        // The Tag binding must be added before SetBinding is called, because a
                        // MultiBinding cannot be changed once it is in use.
                        mb3.Bindings.Add(bindvlbt);
                        BindingOperations.SetBinding(bdr1, Border.BackgroundProperty, mb3);

                        spRcpaCenter_Panel.Children.Add(bdr1);

                        // グリッド作成
                        ColumnDefinition cd = new ColumnDefinition();
                        // Each panel column is 80 units wide, and the 20-unit camera rows are
                        // added below only on the first panel pass.
                        cd.Width = new GridLength(80.0f);
                        gridRcpaCenter_Table.ColumnDefinitions.Add(cd);

                        for (int c = 0; c < app.CameraCount; c++) {
                            int camera_no = c + 1;

                            // 列用の水平線（画面左中央）
                            if (p == 0) {
                                MultiBinding mb6 = new MultiBinding();
                                mb6.Bindings.Add(new Binding("CameraCount") { Source = app, Mode = BindingMode.OneWay });
                                mb6.Bindings.Add(new Binding("RcpaEnableCamera") { Source = app.Cna, Mode = BindingMode.OneWay });
                                mb6.Converter = new RcpaPnlCamTextColorConverter();
                                mb6.Mode = BindingMode.OneWay;
                                mb6.ConverterParameter = camera_no;

                                MultiBinding mb7 = new MultiBinding();
                                mb7.Bindings.Add(new Binding("RcpaAllOn") { Source = app.Cna, Mode = BindingMode.OneWay });
                                mb7.Bindings.Add(new Binding("RcpaEnableCamera") { Source = app.Cna, Mode = BindingMode.OneWay });
                                mb7.Converter = new RcpaPnlCamBorderColorConverter();
                                mb7.Mode = BindingMode.OneWay;
                                mb7.ConverterParameter = camera_no;

                                // カメラ名のラベル
                                Label l = new Label();
                                l.Style = (Style)Application.Current.FindResource("RcpaCameraNoLabelStyle");
                                l.Content = string.Format("Camera {0}", camera_no);
                                l.Visibility = Visibility.Visible;
                                BindingOperations.SetBinding(l, Label.ForegroundProperty, mb6);
                                spRcpaLeft.Children.Add(l);

                                // 行用の水平線
                                Border bdr2 = new Border();
                                bdr2.Height = 1;
                                bdr2.Background = (Brush)Application.Current.FindResource("brushRcpaLineDefult");
                                bdr2.Margin = new Thickness(0, 19, 0, 0);
                                bdr2.Tag = false;

                                Binding bindhlbt = new Binding("Tag") { Source = bdr2, Mode = BindingMode.OneWay };
                                mb7.Bindings.Add(bindhlbt);
                                BindingOperations.SetBinding(bdr2, Border.BackgroundProperty, mb7);

                                spRcpaCenter_Camera.Children.Add(bdr2);
                            }

                            // グリッドに白帯を作成
                            if (p == 0) {
                                RowDefinition r = new RowDefinition();
                                r.Height = new GridLength(20);
                                gridRcpaCenter_Table.RowDefinitions.Add(r);
                            }

                            // A Transparent background, unlike a null one, lets the empty cell
                            // take part in WPF hit testing, so the enter, leave and click handlers
                            // fire over the whole cell.
                            Grid g = new Grid();
                            g.Background = Brushes.Transparent;
                            g.MouseEnter += RcpaTable_MouseEnter;
                            g.MouseLeave += RcpaTable_MouseLeave;
                            g.PreviewMouseLeftButtonDown += RcpaTable_PreviewMouseLeftButtonDown;
                            // Placing the cell at row camera_no - 1 and column panel_no - 1 is
                            // what lets the click and mouse handlers recover both numbers with
                            // Grid.GetRow and Grid.GetColumn plus 1.
                            Grid.SetRow(g, camera_no - 1);
                            Grid.SetColumn(g, panel_no - 1);
                            gridRcpaCenter_Table.Children.Add(g);

                            // グリッドの枠組み
                            Border shdw = new Border();
                            shdw.Height = 16;
                            shdw.Width = 56;
                            shdw.BorderThickness = new Thickness(0, 0, 1, 1);
                            shdw.Margin = new Thickness(1, 1, 0, 0);
                            shdw.Background = null;
                            shdw.Tag = false;
                            // Every cell border gets its own MultiBinding whose converter sees the
                            // camera and panel pair and the border's own Tag.
                            SetRcpaRectBinding(shdw, camera_no, panel_no, Border.BorderBrushProperty, new RcpaRectShadowConverter());
                            g.Children.Add(shdw);

                            Border rect = new Border();
                            rect.Height = 15;
                            rect.Width = 55;
                            rect.BorderThickness = new Thickness(1);
                            rect.Tag = false;
                            SetRcpaRectBinding(rect, camera_no, panel_no, Border.BackgroundProperty, new RcpaRectBackgroundConverter());
                            SetRcpaRectBinding(rect, camera_no, panel_no, Border.BorderBrushProperty, new RcpaRectBorderBrushConverter());
                            g.Children.Add(rect);
                        }
                    }

                    // ALLボタンのチェック状態
                    Binding bind9 = new Binding("RcpaAllOn") { Source = app.Cna, Mode = BindingMode.OneWay };
                    BindingOperations.SetBinding(rdoRcpaAll, CustomButton.CheckmarkIsVisibleProperty, bind9);

                    // The all button is enabled only when the matrix has been built in CNS_MCS
                    // mode.
                    rdoRcpaAll.IsEnabled = true;
                }

                IsRcpAssignInitialized = true;
            }
        }

        /// <summary>
        /// Binds one property of a cell border to five inputs: RcpaAllOn, RcpaEnableCamera,
        /// RcpaEnablePanel, RcpaAssign and the border's own Tag. The converter receives int[] {
        /// camera, panel }. For example, camera 3 on panel 2 passes { 3, 2 }.
        /// </summary>
        private void SetRcpaRectBinding(Border bdr, int cam_no, int pnl_no, DependencyProperty dp, IMultiValueConverter cvt) {
            App app = Application.Current as App;
            MultiBinding mb = new MultiBinding();
            mb.Bindings.Add(new Binding("RcpaAllOn") { Source = app.Cna, Mode = BindingMode.OneWay });
            mb.Bindings.Add(new Binding("RcpaEnableCamera") { Source = app.Cna, Mode = BindingMode.OneWay });
            mb.Bindings.Add(new Binding("RcpaEnablePanel") { Source = app.Cna, Mode = BindingMode.OneWay });
            mb.Bindings.Add(new Binding("RcpaAssign") { Source = app.Cna, Mode = BindingMode.OneWay });
            mb.Bindings.Add(new Binding("Tag") { Source = bdr, Mode = BindingMode.OneWay });
            mb.Converter = cvt;
            mb.Mode = BindingMode.OneWay;
            mb.ConverterParameter = new int[] { cam_no, pnl_no };

            BindingOperations.SetBinding(bdr, dp, mb);
        }

        /// <summary>
        /// True only while the timer exists and is running. A null timer reads as false.
        /// </summary>
        private bool IsEnableRcpAssignScanTimer {
            get {
                if (m_rcpAssingScanTimer != null &&
                    m_rcpAssingScanTimer.IsEnabled == true) {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// RCPA走査タイマーが作動している場合、停止する。
        /// </summary>
        /// <returns>true:停止した false:停止していなかった</returns>
        private bool StopRcpAssignScanTimer() {
            // Clearing RcpAssignScanning also makes a tick that is already queued return without
            // restarting the timer.
            bool fResult = false;

            if (m_rcpAssingScanTimer != null &&
                m_rcpAssingScanTimer.IsEnabled) {
                m_rcpAssingScanTimer.Stop();
                RcpAssignScanning = false;
                fResult = true;
            }

            return fResult;
        }

        /// <summary>
        /// TB到着待ちの場合、指定間隔を開けて、入力可能になるまでポーリングする。
        /// </summary>
        private void StartRcpAssignScanTimer() {
            Console.WriteLine("StartRcpAssignScanTimer()");

            // The timer is created lazily, and Tick is subscribed once, so repeated starts never
            // add a second handler.
            if (m_rcpAssingScanTimer == null) {
                m_rcpAssingScanTimer = new DispatcherTimer();
                m_rcpAssingScanTimer.Tick += RcpAssingScanTimer_Tick;
            }

            // A second call while the timer is running changes nothing. Each run polls every 100
            // ms.
            if (m_rcpAssingScanTimer.IsEnabled == false) {
                RcpAssignScanning = true;
                m_rcpAssingScanTimer.Interval = TimeSpan.FromMilliseconds(100);
                m_rcpAssingScanTimer.Start();
            }
        }

        /// <summary>
        /// 指定間隔が経過した時の処理
        /// </summary>
        void RcpAssingScanTimer_Tick(object sender, EventArgs e) {
            // The timer is stopped on every tick, so each interval works as a one-shot. It is
            // restarted below only when the scan must continue.
            var timer = sender as DispatcherTimer;
            timer.Stop();

            App app = Application.Current as App;
            // A stop request made between ticks ends the polling here.
            if (RcpAssignScanning == false) {
                return;
            }

            // Polling ends when both lists have arrived. Otherwise the timer is restarted, but
            // only if RcpAssignScanning is still set.
            if (RcpaScan()) {
                RcpAssignScanning = false;
            }
            else {
                if (RcpAssignScanning) {
                    timer.Start();
                }
            }
        }

        /// <summary>
        /// Returns true only when both the camera list and the panel list are marked received.
        /// Otherwise it sends a request for each missing list and returns false. For example, if
        /// the camera list is in and the panel list is not, it sends one panel request without
        /// sleeping and returns false, and the next tick 100 ms later checks again.
        /// </summary>
        public bool RcpaScan() {
            App app = Application.Current as App;

            bool need_wait = false;

            if (app.Cna.SysaCameraAllListRecved == false) {
                app.Cna.SendSyscamListRequestCom();
                need_wait = true;
            }

            if (app.Cna.SysaPanelAllListRecved == false) {
                if (need_wait) {
                    // The pause happens only when both requests go out in one call, and it runs on
                    // the calling thread, which is the UI thread when called from the timer tick.
                    Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                }

                app.Cna.SendPanelListRequestCom();
                need_wait = true;
            }

            // 必要情報を得るためにcom送信を行ったら終了
            if (need_wait) {
                return false;
            }

            return true;
        }


        /// <summary>
        /// The step value is sent as the camera number for the panel held in Tag.
        /// </summary>
        private void PanelCtrl_ChangeStep(MsuStepItemControl sender, byte value) {
            App app = Application.Current as App;

            int panel_no1 = (int)sender.Tag;
           
            app.Cna.SendPanelAssignChangeCom(panel_no1, value);
        }

        /// <summary>
        /// Builds the flag byte that the step control uses for each item. For example, with
        /// RcpaAllOn false, value 3, camera 3 enabled and panel 1 assigned to camera 3, the result
        /// is SET|ON|SELECTED = 0x13.
        /// </summary>
        private byte PanelCtrl_CheckItem(MsuStepItemControl sender, byte value) {
            App app = Application.Current as App;
           
            int panel_no = (int)sender.Tag;

            byte ret = 0;
            ret |= (byte)CheckItemResultValue.SET;

            // value 0 is tested before m_value[value - 1], so the short-circuit avoids indexing at
            // -1. Item 0 is always selectable.
            if (app.Cna.RcpaAllOn == true ||
                value == 0 ||
                app.Cna.RcpaEnableCamera.m_value[value - 1] == true) {
                ret |= (byte)CheckItemResultValue.ON;
            }

            if (app.Cna.RcpaAssign.m_value[panel_no - 1] == value) {
                ret |= (byte)CheckItemResultValue.SELECTED;
            }

            return ret;
        }

        /// <summary>
        /// Sets Tag to true on each Border in the cell, on the column line for its panel and on the
        /// row line for its camera. The bound converters then redraw them highlighted. The Count
        /// checks skip lines that are missing.
        /// </summary>
        private void RcpaTable_MouseEnter(object sender, MouseEventArgs e) {
            App app = Application.Current as App;

            Grid g = e.Source as Grid;

            if (g != null) {
                if (g.Children != null) {
                    for (int i = 0; i < g.Children.Count; i++) {
                        Border bdr = g.Children[i] as Border;

                        if (bdr != null) {
                            bdr.Tag = true;
                        }
                    }
                }

                int p = Grid.GetColumn(g) + 1;

                if (spRcpaCenter_Panel.Children.Count >= p) {
                    Border bdr = spRcpaCenter_Panel.Children[p - 1] as Border;

                    if (bdr != null) {
                        bdr.Tag = true;
                    }
                }

                int c = Grid.GetRow(g) + 1;

                if (spRcpaCenter_Camera.Children.Count >= c) {
                    Border bdr = spRcpaCenter_Camera.Children[c - 1] as Border;

                    if (bdr != null) {
                        bdr.Tag = true;
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors RcpaTable_MouseEnter by setting the same cell borders and lines back to a Tag of
        /// false, which restores their normal colours.
        /// </summary>
        private void RcpaTable_MouseLeave(object sender, MouseEventArgs e) {
            App app = Application.Current as App;

            Grid g = e.Source as Grid;

            if (g != null) {
                if (g.Children != null) {
                    for (int i = 0; i < g.Children.Count; i++) {
                        Border bdr = g.Children[i] as Border;
                    
                        if (bdr != null) {
                            bdr.Tag = false;
                        }
                    }
                }

                int p = Grid.GetColumn(g) + 1;

                if (spRcpaCenter_Panel.Children.Count >= p) {
                    Border bdr = spRcpaCenter_Panel.Children[p - 1] as Border;

                    if (bdr != null) {
                        bdr.Tag = false;
                    }
                }

                int c = Grid.GetRow(g) + 1;

                if (spRcpaCenter_Camera.Children.Count >= c) {
                    Border bdr = spRcpaCenter_Camera.Children[c - 1] as Border;

                    if (bdr != null) {
                        bdr.Tag = false;
                    }
                }
            }
        }

        /// <summary>
        /// Handles three cases. Clicking the cell of the camera already assigned to the panel sends
        /// 0, which clears the assignment. When RcpaAllOn is set, any cell assigns its camera.
        /// Otherwise the camera is assigned only if both that panel and that camera are enabled.
        /// For example, if panel 2 holds camera 3, clicking row 3 in column 2 sends (2, 0).
        /// </summary>
        private void RcpaTable_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
            App app = Application.Current as App;

            Grid g = sender as Grid;

            if (g != null) {
                int panel_no = Grid.GetColumn(g)+1; // 列は1スタート
                int camera_no = Grid.GetRow(g)+1;   // 行は1スタート

                if (app.Cna.RcpaAssign.m_value[panel_no - 1] == camera_no) {
                    // 設定済みを解除
                    app.Cna.SendPanelAssignChangeCom(panel_no, 0);
                }
                else if (app.Cna.RcpaAllOn) {
                    // 全設定ON
                    app.Cna.SendPanelAssignChangeCom(panel_no, camera_no);
                }
                else {
                    if (app.Cna.RcpaEnablePanel.m_value[panel_no - 1] &&
                        app.Cna.RcpaEnableCamera.m_value[camera_no - 1]) {
                        // 置けるときは置く
                        app.Cna.SendPanelAssignChangeCom(panel_no, camera_no);
                    }
                }
            }
        }

        /// <summary>
        /// The header scrolls the center horizontally, and the center scrolls the header back in
        /// the other handler, so the two stay aligned.
        /// </summary>
        private void svRcpaTopRight_ScrollChanged(object sender, ScrollChangedEventArgs e) {
            svRcpaCenter.ScrollToHorizontalOffset(svRcpaTopRight.HorizontalOffset);
        }

        private void svRcpaLeft_ScrollChanged(object sender, ScrollChangedEventArgs e) {
            svRcpaCenter.ScrollToVerticalOffset(svRcpaLeft.VerticalOffset);
        }

        /// <summary>
        /// The center drives both the top-right header and the left column, so dragging the table
        /// keeps its labels in line.
        /// </summary>
        private void svRcpaCenter_ScrollChanged(object sender, ScrollChangedEventArgs e) {
            svRcpaTopRight.ScrollToHorizontalOffset(svRcpaCenter.HorizontalOffset);
            svRcpaLeft.ScrollToVerticalOffset(svRcpaCenter.VerticalOffset);
        }

        /// <summary>
        /// リサイズ時に表を埋める
        /// </summary>
        private void pnlRcpa_SizeChanged(object sender, SizeChangedEventArgs e) {
            // Sizes the center table from the left and top headers, minus 1 unit.
            gridRcpaCenter.Height = gridRcpaLeft.ActualHeight - 1;
            gridRcpaCenter.Width = gdRcpaTopRight.ActualWidth - 1;
        }

        /// <summary>
        /// This handler and the preview handler below each act only for their own ButtonTrigger, so
        /// one press toggles RcpaAllOn exactly once.
        /// </summary>
        private void rdoRcpaAll_Click(object sender, RoutedEventArgs e) {
            App app = Application.Current as App;

            if (app.ButtonTrigger == App.ButtonExecType.Click) {
                app.Cna.RcpaAllOn = !app.Cna.RcpaAllOn;
            }
        }

        private void rdoRcpaAll_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
            App app = Application.Current as App;

            if (app.ButtonTrigger == App.ButtonExecType.Down) {
                app.Cna.RcpaAllOn = !app.Cna.RcpaAllOn;
            }
        }

        /// <summary>
        /// RcpabResetCommand(CommandBindingで登録されているもの)がexcuteされた時実行される。
        /// </summary>
        private void _RcpaResetCommandExecuted() {
            // The reset-all command is sent only when the confirmation box returns OK. Cancel
            // sends nothing.
            App app = Application.Current as App;

            string caption = (string)Application.Current.FindResource("InquireCaption");

            if (MessageBoxBlackWindow.Show((string)Application.Current.FindResource("RcpaResetInquireMessage"),
                caption, MessageBoxButton.OKCancel) == MessageBoxResult.OK) {
                app.Cna.SendPanelGroupAssignResetAllCom();
            }
        }

        /// <summary>
        /// ResetCommandによって割り当てるメソッドのひとつ…CanExecuteRouted
        /// </summary>
        private void RcpaResetCommandCanExecute(object sender, CanExecuteRoutedEventArgs e) {
            // Reset is always allowed, so the CanExecute checks in the button handlers always
            // pass.
            e.CanExecute = true;
        }

        private void btnRcpaReset_Click(object sender, RoutedEventArgs e) {
            App app = Application.Current as App;

            if (app.ButtonTrigger == App.ButtonExecType.Click) {
                // Focus moves to the reset button before the command check and the confirmation
                // dialog run.
                btnRcpaReset.Focus();

                if (RcpaResetCommand.CanExecute(null, null)) {
                    _RcpaResetCommandExecuted();
                }
            }
        }

        /// <summary>
        /// Same sequence as btnRcpaReset_Click, used when ButtonTrigger is Down instead of Click.
        /// </summary>
        private void btnRcpaReset_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
            App app = Application.Current as App;

            if (app.ButtonTrigger == App.ButtonExecType.Down) {
                btnRcpaReset.Focus();

                if (RcpaResetCommand.CanExecute(null, null)) {
                    _RcpaResetCommandExecuted();
                }
            }
        }

        public MsuSceneGroup MsuSceneGroup {
            get {
                return m_msuscg;
            }
            // Only internal code can replace the group. Every set raises a change notification,
            // including when the value is set to null.
            internal set {
                m_msuscg = value;
                NotifyChanged("MsuSceneGroup");
            }
        }

        public int MsuSceneSyncCamNo {
            get {
                return m_scene_sync_camno;
            }
            // Every value is stored and notified, but only values of 0 or more are passed to
            // app.ClearSceneSync. A negative number therefore records the value without clearing
            // any sync.
            set {
                m_scene_sync_camno = value;
                NotifyChanged("MsuSceneSyncCamNo");

                if (m_scene_sync_camno >= 0) {
                    App app = Application.Current as App;
                    app.ClearSceneSync(this, m_scene_sync_camno);
                }
            }
        }

        public FtStat SaveToCameraSceneFileStatus {
            get {
                return m_statSaveToCameraSceneFile;
            }
            // Each set raises a notification for SaveToCameraSceneFileStatus, even when the value
            // is unchanged.
            set {
                m_statSaveToCameraSceneFile = value;
                NotifyChanged("SaveToCameraSceneFileStatus");
            }
        }

        public FtStat LoadFromCameraSceneFileStatus {
            get {
                return m_statLoadFromCameraSceneFile;
            }
            set {
                m_statLoadFromCameraSceneFile = value;
                NotifyChanged("LoadFromCameraSceneFileStatus");
            }
        }

        public MsuScenePanelControl MsuScenePanel {
            get {
                return pnlScn;
            }
        }

        public IMiniScenePanel[] MiniScenePanel {
            get {
                return m_aryMiniScenePanel;
            }
        }

        /// <summary>
        /// SceneFiles選択されているか
        /// </summary>
        private bool IsSceneFileMode {
            // True only when the main tab is on tabFileManage and the nested tab is on
            // tabSceneFile, all of them visible. The null checks come first, so it returns false
            // before the tabs exist instead of throwing.
            get {
                App app = Application.Current as App;

                if (msuTabControl != null &&
                    tabFileManage != null &&
                    msuTabControl.SelectedItem == tabFileManage &&
                    tabFileManage.Visibility == Visibility.Visible &&
                    FileManageTabControl != null &&
                    tabSceneFile != null &&
                    FileManageTabControl.Visibility == Visibility.Visible &&
                    FileManageTabControl.SelectedItem == tabSceneFile &&
                    tabSceneFile.Visibility == Visibility.Visible
                   ) {
                    return true;
                }
                else {
                    return false;
                }
            }
        }

        private bool IsSceneFileInitialized { get; set; }

        /// <summary>
        /// シーンファイルパネル初期化
        /// </summary>
        private void InitializeSceneFile() {
            // Initializes the scene panels with app.Cna and this window. It then fills
            // m_aryMiniScenePanel, indexed by PanelId, from the Expander children of
            // spSceneFileCenter that hold an IMiniScenePanel. Two panels with the same PanelId
            // leave only the later one, and children of other types are skipped.
            App app = Application.Current as App;

            pnlScn.Initialize(app.Cna, this);
            scnlblShutter.Initialize(app.Cna, this);
            pnlScnShutter.Initialize(app.Cna, this);

            foreach (var child in spSceneFileCenter.Children) {
                CustomExpander expander = child as CustomExpander;
                IMiniScenePanel panel = (expander != null) ? expander.Content as IMiniScenePanel : null;
                if (panel != null) {
                    m_aryMiniScenePanel[(int)panel.PanelId] = panel;
                }
            }
            EventDispatcher.DoEvents();

            IsSceneFileInitialized = true;
        }

        /// <summary>
        /// シーンファイルを閉じる（未保存なら保存を問い合わせる）
        /// </summary>
        private bool _CloseSceneFileCommandExecuted() {
            // Returns false when the user cancels or when a requested save fails, and the group is
            // then kept. Answering Yes saves first. Answering No discards the changes and falls
            // through to unset the group. With no group open it returns true at once.
            if (MsuSceneGroup != null) {
                if (MsuSceneGroup.IsDirty()) {
                    string cp = (string)Application.Current.FindResource("InquireCaption");
                    // When the group has a path, the message starts with that path and a blank
                    // line. Otherwise it shows only the unsaved-changes text.
                    string msg = string.IsNullOrEmpty(MsuSceneGroup.m_scgPath) ? string.Empty : MsuSceneGroup.m_scgPath + "\r\n\r\n";
                    msg += (string)Application.Current.FindResource("SceneFileUnsavedInquireMessage");
                    switch (MessageBoxBlackWindow.Show(msg, cp, MessageBoxButton.YesNoCancel)) {
                        case MessageBoxResult.Yes:
                            if (!_SaveSceneFileCommandExecuted()) {
                                return false;
                            }
                            break;

                        case MessageBoxResult.Cancel:
                            return false;
                    }
                }
                // Controls are unbound from the group before the property is set to null, which
                // raises its change notification.
                MsuSceneGroup.UnsetScgControl();
                MsuSceneGroup = null;
            }
            return true;
        }
    }

    /// <summary>
    /// MsuStepItemControl.CheckItem の戻り値ビット
    /// </summary>
    public enum CheckItemResultValue : byte {
        /// <summary>
        /// Bit values ORed together by PanelCtrl_CheckItem. SELECTED is 0x10, so bits 0x04 and 0x08
        /// are not used.
        /// </summary>
        SET = 0x01,         // 表示
        ON = 0x02,          // 選択可
        SELECTED = 0x10,    // チェック
    }
}
