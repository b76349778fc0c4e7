/*
 * Handles camera selection, calling and per-camera request toggles for the MSU window, and reacts
 * to changes of its camera-state dependency properties. Multi-value binding sets are built from
 * the selected camera's entry in app.Cna.CnaValueArray and from the window itself, and the order
 * of the Add calls fixes each value's position in the collection. CameraSelect stores the camera
 * number through SetCameraNo and sends a Camsel command only when that camera is connected. The
 * Active, PanelActive, IrisMbActive and Parallel setters record a reserve value and transmit it at
 * once only for the currently selected camera. Calls are driven by two DispatcherTimers: a 500 ms
 * CallTimer that repeats the call-on command and a 2000 ms AutoCallTimer that ends an automatic
 * call.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.ComponentModel;
using System.Windows.Threading;
using Telririx.Common;
using Telririx.Common.CnaClassLibrary;
using System.Windows.Media.Animation;
using Telririx.Common.MsuResources;
using System.Collections.ObjectModel;

namespace Telririx.Msupc1
{
    /// <summary>
    /// MsuWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuWindow : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Appends Connect, CameraPower, ReservePanelActive and Parallel from the selected camera's
        /// value object, then MsuSceneSyncCamNo from this window, in that order, so they sit at
        /// positions 0 to 4. If app.Cna is null or MsuCameraNo is negative, nothing is added and
        /// the collection keeps whatever it already held.
        /// </summary>
        private void AddSceneSyncBindingCollection(Collection<BindingBase> bindings)
        {
            App app = (App)Application.Current;

            if (app.Cna != null && this.MsuCameraNo >= 0)
            {
                Binding bindingConnect = new Binding("Connect");
                bindingConnect.Source = app.Cna.CnaValueArray[this.MsuCameraNo];
                bindingConnect.Mode = BindingMode.OneWay;
                bindings.Add(bindingConnect);

                Binding bindingCameraPower = new Binding("CameraPower");
                bindingCameraPower.Source = app.Cna.CnaValueArray[this.MsuCameraNo];
                bindingCameraPower.Mode = BindingMode.OneWay;
                bindings.Add(bindingCameraPower);

                Binding bindingPanelActive = new Binding("ReservePanelActive");
                bindingPanelActive.Source = app.Cna.CnaValueArray[this.MsuCameraNo];
                bindingPanelActive.Mode = BindingMode.OneWay;
                bindings.Add(bindingPanelActive);

                Binding bindingParallel = new Binding("Parallel");
                bindingParallel.Source = app.Cna.CnaValueArray[this.MsuCameraNo];
                bindingParallel.Mode = BindingMode.OneWay;
                bindings.Add(bindingParallel);

                Binding bindingSceneSyncCamNo = new Binding("MsuSceneSyncCamNo");
                // The scene-sync camera number is a property of this window, which implements
                // INotifyPropertyChanged, so this binding's source is the window and not the
                // camera entry used by the four bindings above.
                bindingSceneSyncCamNo.Source = this;
                bindingSceneSyncCamNo.Mode = BindingMode.OneWay;
                bindings.Add(bindingSceneSyncCamNo);
            }
        }
        /// <summary>
        /// Builds the binding set for the file-transfer displays: Connect and CameraPower always
        /// come first, then each of the four optional property paths that is neither null nor
        /// empty, in the order status, count, model, scg. For example, status "X", count null,
        /// model "" and scg "Y" give four bindings: Connect, CameraPower, X on the window and Y on
        /// the window.
        /// </summary>
        private void AddFileTransBindingCollection(Collection<BindingBase> bindings, 
                                            string status, string count, string model, string scg)
        {
            App app = (App)Application.Current;

            if (app.Cna != null && this.MsuCameraNo >= 0)
            {
                Binding bindingConnect = new Binding("Connect");
                bindingConnect.Source = app.Cna.CnaValueArray[this.MsuCameraNo];
                bindingConnect.Mode = BindingMode.OneWay;
                bindings.Add(bindingConnect);

                Binding bindingCameraPower = new Binding("CameraPower");
                bindingCameraPower.Source = app.Cna.CnaValueArray[this.MsuCameraNo];
                bindingCameraPower.Mode = BindingMode.OneWay;
                bindings.Add(bindingCameraPower);

                // The status and scg paths resolve against this window, while count and model
                // resolve against the camera entry, so a caller must pass each name in the slot
                // whose source object owns that property.
                if (String.IsNullOrEmpty(status) == false)
                {
                    Binding bindingFileTransStatus = new Binding(status);
                    bindingFileTransStatus.Source = this;
                    bindingFileTransStatus.Mode = BindingMode.OneWay;
                    bindings.Add(bindingFileTransStatus);
                }

                if (String.IsNullOrEmpty(count) == false)
                {
                    Binding bindingRxFileCount = new Binding(count);
                    bindingRxFileCount.Source = app.Cna.CnaValueArray[this.MsuCameraNo];
                    bindingRxFileCount.Mode = BindingMode.OneWay;
                    bindings.Add(bindingRxFileCount);
                }

                if (String.IsNullOrEmpty(model) == false)
                {
                    Binding bindingModelName = new Binding(model);
                    bindingModelName.Source = app.Cna.CnaValueArray[this.MsuCameraNo];
                    bindingModelName.Mode = BindingMode.OneWay;
                    bindings.Add(bindingModelName);
                }

                if (String.IsNullOrEmpty(scg) == false)
                {
                    Binding bindingSceneSyncCamNo = new Binding(scg);
                    bindingSceneSyncCamNo.Source = this;
                    bindingSceneSyncCamNo.Mode = BindingMode.OneWay;
                    bindings.Add(bindingSceneSyncCamNo);
                }
            }
        }

        /// <summary>
        /// Adds the five camera-state bindings that the control panels share (Connect, CameraPower,
        /// ReservePanelActive, Parallel and ReserveIrisMbActive), all taken from the selected
        /// camera's entry. When propertyName is non-empty, one extra binding on that path goes
        /// last, at position 5. With a negative MsuCameraNo nothing is added.
        /// </summary>
        private void AddBindingCollection(Collection<BindingBase> bindings, string propertyName)
        {
            App app = (App)Application.Current;

            if (this.MsuCameraNo >= 0)
            {
                Binding bindingConnect = new Binding("Connect");
                bindingConnect.Source = app.Cna.CnaValueArray[this.MsuCameraNo];
                bindingConnect.Mode = BindingMode.OneWay;
                bindings.Add(bindingConnect);

                Binding bindingCameraPower = new Binding("CameraPower");
                bindingCameraPower.Source = app.Cna.CnaValueArray[this.MsuCameraNo];
                bindingCameraPower.Mode = BindingMode.OneWay;
                bindings.Add(bindingCameraPower);

                Binding bindingPanelActive = new Binding("ReservePanelActive");
                bindingPanelActive.Source = app.Cna.CnaValueArray[this.MsuCameraNo];
                bindingPanelActive.Mode = BindingMode.OneWay;
                bindings.Add(bindingPanelActive);

                Binding bindingParallel = new Binding("Parallel");
                bindingParallel.Source = app.Cna.CnaValueArray[this.MsuCameraNo];
                bindingParallel.Mode = BindingMode.OneWay;
                bindings.Add(bindingParallel);

                Binding bindingIrisMbActive = new Binding("ReserveIrisMbActive");
                bindingIrisMbActive.Source = app.Cna.CnaValueArray[this.MsuCameraNo];
                bindingIrisMbActive.Mode = BindingMode.OneWay;
                bindings.Add(bindingIrisMbActive);

                if (String.IsNullOrEmpty(propertyName) == false)
                {
                    Binding binding = new Binding(propertyName);
                    binding.Source = app.Cna.CnaValueArray[this.MsuCameraNo];
                    binding.Mode = BindingMode.OneWay;
                    bindings.Add(binding);
                }
            }
        }

        /// <summary>
        /// Change callback for ConnectProperty. It first re-runs EnableControl. On connect it calls
        /// CameraSelect with the number that is already selected; SetCameraNo is skipped because
        /// the number is unchanged, and the Camsel command is simply sent again. On disconnect it
        /// clears the scene-sync display if that display pointed at this window's camera.
        /// </summary>
        private static void OnConnectChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuWindow msu = (MsuWindow)obj;

            bool connect = (bool)obj.GetValue(ConnectProperty);
            App app = (App)Application.Current;

            // コントロール群を有効化する
            msu.EnableControl();

            if (connect)
            {
                // A negative MsuCameraNo such as -1 fails this range test, so neither branch
                // selects or clears anything.
                if (0 <= msu.MsuCameraNo && msu.MsuCameraNo <= app.Cna.CameraCount)
                {
                    msu.CameraSelect(msu.MsuCameraNo);
                }
            }
            else
            {
                if (0 <= msu.MsuCameraNo && msu.MsuCameraNo <= app.Cna.CameraCount)
                {
                    // The marker is cleared only when it names this window's own camera. For
                    // example, with sync 2 and own camera 2 it becomes -1, while with sync 5 and
                    // own camera 2 it is kept.
                    if (msu.MsuSceneSyncCamNo == msu.MsuCameraNo)
                    {
                        // シーン同調表示を解除する
                        msu.MsuSceneSyncCamNo = -1;
                    }
                }
            }
        }

        /// <summary>
        /// Clears MsuSceneSyncCamNo when the stored camera number is valid, non-negative and equal
        /// to it. For example, a valid 4 with sync 4 clears it to -1. The &gt;= 0 test keeps a
        /// stored -1 from matching a sync value that is already cleared to -1, and an invalid value
        /// never clears anything.
        /// </summary>
        private static void OnScenefileStoredCamNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuWindow msu = (MsuWindow)obj;
            CnaIntValue value = (CnaIntValue)obj.GetValue(ScenefileStoredCamNoProperty);

            // シーン同調中のカメラでシーンファイルが保存されたら同調表示を解除する
            if (value.m_valid && value.m_value >= 0 && value.m_value == msu.MsuSceneSyncCamNo)
            {
                msu.MsuSceneSyncCamNo = -1;
            }
        }

        /// <summary>
        /// Makes WPF's CommandManager re-query CanExecute for all commands, so that command-bound
        /// buttons whose availability depends on any camera's connection refresh right away.
        /// </summary>
        private static void OnAnyoneConnectChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            CommandManager.InvalidateRequerySuggested();
        }

        /// <summary>
        /// Acts only when the power value is valid and equals CAMPW_ON; off or invalid states do
        /// nothing. The checks form a priority chain: other-files mode starts its scan timer,
        /// otherwise config mode starts its own, and otherwise the camera scan timer is started
        /// only when none of the listed modes or scans is active and app.Cna's camera scan timer is
        /// not already running.
        /// </summary>
        private static void OnCameraPowerChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuWindow msu = (MsuWindow)obj;
            CnaCameraPowerStatusValue value = (CnaCameraPowerStatusValue)obj.GetValue(CameraPowerProperty);

            App app = (App)Application.Current;
            if (value.m_valid && value.m_value == CameraPowerStatus.CAMPW_ON)
            {
                // Each mode branch tests its IsEnable flag first, so a scan timer that is already
                // running is not started a second time.
                if (msu.IsOtherFilesMode)
                {
                    // その他ファイル転送モードスキャンが有効でない
                    if (msu.IsEnableOtherFilesScanTimer == false)
                    {
                        // その他ファイル転送モードスキャンタイマーを開始する
                        msu.StartOtherFilesScanTimer();

                    }
                }
                else if (msu.IsConfigMode)
                {
                    // 制御盤設定モードスキャンが有効でない 
                    if (msu.IsEnableControlPanelConfigScanTimer == false)
                    {
                        // 制御盤設定モードスキャンタイマーを開始する
                        msu.StartControlPanelConfigScanTimer();
                    }
                }
                else if (msu.IsSnapFileMode == false && msu.IsEnableScanSnapFilesBt == false
                    && msu.IsEnableOverviewBt == false && msu.IsOverviewMode == false
                    && msu.IsEnableOverviewBt == false && msu.IsOverviewAbsoluteMode == false
                    && msu.IsEnableOverviewAbsoluteBt == false && msu.IsOpticalLevelMode == false
                    && msu.IsEnableOptLevelScanTimer == false && msu.IsRcpAssignMode == false
                    && msu.IsEnableRcpAssignScanTimer == false && msu.IsCcuAssignMode == false
                    && msu.IsEnableCcuAssignScanTimer == false
                    && msu.IsDiagnosisMode == false
                    && msu.IsEnableDiagnosisScanTimer == false
                    && app.Cna.IsEnableCameraScanTimer == false)
                {
                    // ネットワーク観覧モードでない、カメラスキャンモードでない、光量調整モードでない、マイク割り当てモードでない、カメラ割り当てモードでない、キャッシュスキャンモードでない
                    // キャッシュスキャンタイマーを開始する
                    app.Cna.StartCameraScanTimer();
                }
            }
        }

        /// <summary>
        /// Any change of the panel-active state re-evaluates control enablement through
        /// EnableControl.
        /// </summary>
        private static void OnPanelActiveChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            App app = (App)Application.Current;
            MsuWindow msu = (MsuWindow)obj;
            bool active = (bool)obj.GetValue(PanelActiveProperty);

            // コントロール群を有効化する
            msu.EnableControl();
        }

        /// <summary>
        /// Any change of the iris/matrix-active state likewise re-evaluates control enablement
        /// through EnableControl.
        /// </summary>
        private static void OnIrisMbActiveChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            App app = (App)Application.Current;
            MsuWindow msu = (MsuWindow)obj;
            bool active = (bool)obj.GetValue(IrisMbActiveProperty);

            // コントロール群を有効化する
            msu.EnableControl();
        }

        /// <summary>
        /// Mirrors the Parallel state onto the seven parallel buttons of the different panel
        /// layouts by swapping between the selected and unselected orange styles, then re-runs
        /// EnableControl. A new parallel button must be added to both branches, or its style will
        /// drift from the real state.
        /// </summary>
        private static void OnParallelChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            App app = (App)Application.Current;
            MsuWindow msu = (MsuWindow)obj;
            bool parallel = (bool)obj.GetValue(ParallelProperty);

            if (parallel)
            {
                msu.btnParallel.Style = (Style)Application.Current.FindResource("OrangeCustomButtonSelectedStyle");
                msu.btnMiniParallel.Style = (Style)Application.Current.FindResource("OrangeCustomButtonSelectedStyle");
                msu.btnBridgeParallel.Style = (Style)Application.Current.FindResource("OrangeCustomButtonSelectedStyle");
                msu.btnSceneParallel.Style = (Style)Application.Current.FindResource("OrangeCustomButtonSelectedStyle");
                msu.btnOtherFilesParallel.Style = (Style)Application.Current.FindResource("OrangeCustomButtonSelectedStyle");
                msu.btnOverviewParallel.Style = (Style)Application.Current.FindResource("OrangeCustomButtonSelectedStyle");
                msu.btnOverviewAbsoluteParallel.Style = (Style)Application.Current.FindResource("OrangeCustomButtonSelectedStyle");
            }
            else
            {
                msu.btnParallel.Style = (Style)Application.Current.FindResource("OrangeCustomButtonUnselectedStyle");
                msu.btnMiniParallel.Style = (Style)Application.Current.FindResource("OrangeCustomButtonUnselectedStyle");
                msu.btnBridgeParallel.Style = (Style)Application.Current.FindResource("OrangeCustomButtonUnselectedStyle");
                msu.btnSceneParallel.Style = (Style)Application.Current.FindResource("OrangeCustomButtonUnselectedStyle");
                msu.btnOtherFilesParallel.Style = (Style)Application.Current.FindResource("OrangeCustomButtonUnselectedStyle");
                msu.btnOverviewParallel.Style = (Style)Application.Current.FindResource("OrangeCustomButtonUnselectedStyle");
                msu.btnOverviewAbsoluteParallel.Style = (Style)Application.Current.FindResource("OrangeCustomButtonUnselectedStyle");
            }

            // コントロール群を有効化する
            msu.EnableControl();
        }

        /// <summary>
        /// Maps the tally byte onto the Left, Center and Right camera-number labels of both the
        /// main and the bridge layout. Value 1 colours all labels red, 2 green and 4 yellow.
        /// Combinations split the colours: 3 gives red-red-green, 5 red-yellow-red, 6
        /// green-yellow-green and 7 red-yellow-green. Values 0 and anything above 7 use the fixed
        /// RGB brush.
        /// </summary>
        private static void OnTallyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuWindow msu = (MsuWindow)obj;

            byte tally = (byte)obj.GetValue(TallyProperty);

            switch (tally)
            {
                // A new SolidColorBrush is created for each label on every change, while the other
                // cases reuse the shared application brush resources.
                case 0: // 0000
                    msu.lblCamNoLeft.Background = new SolidColorBrush(Color.FromRgb(0x0d, 0x0d, 0x0d));
                    msu.lblCamNoCenter.Background = new SolidColorBrush(Color.FromRgb(0x0d, 0x0d, 0x0d));
                    msu.lblCamNoRight.Background = new SolidColorBrush(Color.FromRgb(0x0d, 0x0d, 0x0d));
                    msu.lblBridgeCamNoLeft.Background = new SolidColorBrush(Color.FromRgb(0x0d, 0x0d, 0x0d));
                    msu.lblBridgeCamNoCenter.Background = new SolidColorBrush(Color.FromRgb(0x0d, 0x0d, 0x0d));
                    msu.lblBridgeCamNoRight.Background = new SolidColorBrush(Color.FromRgb(0x0d, 0x0d, 0x0d));
                    break;
                case 1: // 0001
                    msu.lblCamNoLeft.Background = (SolidColorBrush)Application.Current.FindResource("brushIndicatorRed");
                    msu.lblCamNoCenter.Background = (SolidColorBrush)Application.Current.FindResource("brushIndicatorRed");
                    msu.lblCamNoRight.Background = (SolidColorBrush)Application.Current.FindResource("brushIndicatorRed");
                    msu.lblBridgeCamNoLeft.Background = (SolidColorBrush)Application.Current.FindResource("brushIndicatorRed");
                    msu.lblBridgeCamNoCenter.Background = (SolidColorBrush)Application.Current.FindResource("brushIndicatorRed");
                    msu.lblBridgeCamNoRight.Background = (SolidColorBrush)Application.Current.FindResource("brushIndicatorRed");
                    break;
                case 2: // 0010
                    msu.lblCamNoLeft.Background = (SolidColorBrush)Application.Current.FindResource("brushIndicatorGreen");
                    msu.lblCamNoCenter.Background = (SolidColorBrush)Application.Current.FindResource("brushIndicatorGreen");
                    msu.lblCamNoRight.Background = (SolidColorBrush)Application.Current.FindResource("brushIndicatorGreen");
                    msu.lblBridgeCamNoLeft.Background = (SolidColorBrush)Application.Current.FindResource("brushIndicatorGreen");
                    msu.lblBridgeCamNoCenter.Background = (SolidColorBrush)Application.Current.FindResource("brushIndicatorGreen");
                    msu.lblBridgeCamNoRight.Background = (SolidColorBrush)Application.Current.FindResource("brushIndicatorGreen");
                    break;
                case 3: // 0011
                    msu.lblCamNoLeft.Background = (SolidColorBrush)Application.Current.FindResource("brushIndicatorRed");
                    msu.lblCamNoCenter.Background = (SolidColorBrush)Application.Current.FindResource("brushIndicatorRed");
                    msu.lblCamNoRight.Background = (SolidColorBrush)Application.Current.FindResource("brushIndicatorGreen");
                    msu.lblBridgeCamNoLeft.Background = (SolidColorBrush)Application.Current.FindResource("brushIndicatorRed");
                    msu.lblBridgeCamNoCenter.Background = (SolidColorBrush)Application.Current.FindResource("brushIndicatorRed");
                    msu.lblBridgeCamNoRight.Background = (SolidColorBrush)Application.Current.FindResource("brushIndicatorGreen");
                    break;
                case 4: // 0100
                    msu.lblCamNoLeft.Background = (SolidColorBrush)Application.Current.FindResource("brushIndicatorYellow");
                    msu.lblCamNoCenter.Background = (SolidColorBrush)Application.Current.FindResource("brushIndicatorYellow");
                    msu.lblCamNoRight.Background = (SolidColorBrush)Application.Current.FindResource("brushIndicatorYellow");
                    msu.lblBridgeCamNoLeft.Background = (SolidColorBrush)Application.Current.FindResource("brushIndicatorYellow");
                    msu.lblBridgeCamNoCenter.Background = (SolidColorBrush)Application.Current.FindResource("brushIndicatorYellow");
                    msu.lblBridgeCamNoRight.Background = (SolidColorBrush)Application.Current.FindResource("brushIndicatorYellow");
                    break;
                case 5: // 0101
                    msu.lblCamNoLeft.Background = (SolidColorBrush)Application.Current.FindResource("brushIndicatorRed");
                    msu.lblCamNoCenter.Background = (SolidColorBrush)Application.Current.FindResource("brushIndicatorYellow");
                    msu.lblCamNoRight.Background = (SolidColorBrush)Application.Current.FindResource("brushIndicatorRed");
                    msu.lblBridgeCamNoLeft.Background = (SolidColorBrush)Application.Current.FindResource("brushIndicatorRed");
                    msu.lblBridgeCamNoCenter.Background = (SolidColorBrush)Application.Current.FindResource("brushIndicatorYellow");
                    msu.lblBridgeCamNoRight.Background = (SolidColorBrush)Application.Current.FindResource("brushIndicatorRed");
                    break;
                case 6: // 0110
                    msu.lblCamNoLeft.Background = (SolidColorBrush)Application.Current.FindResource("brushIndicatorGreen");
                    msu.lblCamNoCenter.Background = (SolidColorBrush)Application.Current.FindResource("brushIndicatorYellow");
                    msu.lblCamNoRight.Background = (SolidColorBrush)Application.Current.FindResource("brushIndicatorGreen");
                    msu.lblBridgeCamNoLeft.Background = (SolidColorBrush)Application.Current.FindResource("brushIndicatorGreen");
                    msu.lblBridgeCamNoCenter.Background = (SolidColorBrush)Application.Current.FindResource("brushIndicatorYellow");
                    msu.lblBridgeCamNoRight.Background = (SolidColorBrush)Application.Current.FindResource("brushIndicatorGreen");
                    break;
                case 7: // 0111
                    msu.lblCamNoLeft.Background = (SolidColorBrush)Application.Current.FindResource("brushIndicatorRed");
                    msu.lblCamNoCenter.Background = (SolidColorBrush)Application.Current.FindResource("brushIndicatorYellow");
                    msu.lblCamNoRight.Background = (SolidColorBrush)Application.Current.FindResource("brushIndicatorGreen");
                    msu.lblBridgeCamNoLeft.Background = (SolidColorBrush)Application.Current.FindResource("brushIndicatorRed");
                    msu.lblBridgeCamNoCenter.Background = (SolidColorBrush)Application.Current.FindResource("brushIndicatorYellow");
                    msu.lblBridgeCamNoRight.Background = (SolidColorBrush)Application.Current.FindResource("brushIndicatorGreen");

                    break;
                default:
                    msu.lblCamNoLeft.Background = new SolidColorBrush(Color.FromRgb(0x0d, 0x0d, 0x0d));
                    msu.lblCamNoCenter.Background = new SolidColorBrush(Color.FromRgb(0x0d, 0x0d, 0x0d));
                    msu.lblCamNoRight.Background = new SolidColorBrush(Color.FromRgb(0x0d, 0x0d, 0x0d));
                    msu.lblBridgeCamNoLeft.Background = new SolidColorBrush(Color.FromRgb(0x0d, 0x0d, 0x0d));
                    msu.lblBridgeCamNoCenter.Background = new SolidColorBrush(Color.FromRgb(0x0d, 0x0d, 0x0d));
                    msu.lblBridgeCamNoRight.Background = new SolidColorBrush(Color.FromRgb(0x0d, 0x0d, 0x0d));
                    break;
            }
        }

        // カメラ番号「cam_no」のカメラがカメラパネルにおいて選択されたときに呼び出される
        protected void OnCameraSelected(int cam_no, bool with_active, bool with_parallel)
        {
            // In MCS mode with automatic assignment on, the panel numbered RcpaAutoModeRcpNo is
            // reassigned to cam_no before anything else happens. with_active takes priority over
            // with_parallel: if both are true, only Active is toggled.
            App app = (App)Application.Current;
            if (app.CnsMode == CnsConnectionSetting.CNS_MCS
             && app.RcpaAutoModeOn == true
             ) // 割り当てモードがECSで、自動割り当てモードON、
            {
                app.Cna.SendPanelAssignChangeCom(app.RcpaAutoModeRcpNo, cam_no); // 自動割り当てモード時は、カメラ切り替わり時CCUの割り当ても変えてしまう
            }

            // The toggle runs before CameraSelect. So when cam_no is not yet the selected camera,
            // SetActive or SetParallel only records the inverted reserve value with its Sent flag
            // cleared, and no command is sent from here.
            if (with_active)
            {
                SetActive(cam_no, !app.Cna.CnaValueArray[cam_no].ReservePanelActive);
            }
            else if (with_parallel)
            {
                SetParallel(cam_no, !app.Cna.CnaValueArray[cam_no].ReserveParallel);
            }
            CameraSelect(cam_no);
        }

        /// <summary>
        /// Selects cam_no, waits up to about 180 ms (10 polls of 18 ms) for the reported camera
        /// number to match, then sends call-on and arranges a timed automatic call. The
        /// automatic-assignment step matches the one in OnCameraSelected.
        /// </summary>
        private void OnCameraSelectWithCall(int cam_no)
        {
            App app = (App)Application.Current;
            if (app.CnsMode == CnsConnectionSetting.CNS_MCS
             && app.RcpaAutoModeOn == true
             ) // 割り当てモードがECSで、自動割り当てモードON、
            {
                app.Cna.SendPanelAssignChangeCom(app.RcpaAutoModeRcpNo, cam_no); // 自動割り当てモード時は、カメラ切り替わり時CCUの割り当ても変えてしまう
            }
            // カメラ選択
            CameraSelect(cam_no);
            // カメラ選択完了の確認
            CamselWait(cam_no);
            // 呼び出し要求
            app.Cna.SendCallCom(true);

            // The AutoCallTimer is created on first use and reused afterwards; its Tick handler is
            // attached only at creation, so repeated calls do not stack handlers.
            if (m_AutoCallTimer == null)
            {
                m_AutoCallTimer = new DispatcherTimer();
                m_AutoCallTimer.Tick += AutoCallTimer_Tick;
                m_AutoCallTimer.Interval = TimeSpan.FromMilliseconds(2000);
            }

            // ２秒間呼び出しを送り続ける
            if (!m_AutoCallTimer.IsEnabled)
            {
                // Runs only when no automatic call is in progress. Call-on is sent again and
                // CallTimer repeats it at about 500, 1000 and 1500 ms while AutoCallTimer is
                // enabled, and at 2000 ms AutoCallTimer_Tick ends the call. A second selection
                // within those 2 s sends a single call-on and does not extend the window.
                app.Cna.SendCallCom(true);
                StartCallTimer();
                m_AutoCallTimer.Start();
            }
        }

        /// <summary>
        /// Ends an automatic call: the timer stops itself so it fires once, CallTimer is stopped,
        /// and call-off is sent. With AutoCallTimer disabled, CallTimer_Tick loses one of its two
        /// reasons to restart.
        /// </summary>
        void AutoCallTimer_Tick(object sender, EventArgs e)
        {
            App app = (App)Application.Current;
            DispatcherTimer timer = sender as DispatcherTimer;
            timer.Stop();

            StopCallTimer();
            app.Cna.SendCallCom(false);
        }

        // カメラ番号「cam_no」のカメラがカメラ状態表示器において選択されたときに呼び出される。
        // ※ cam_noが CAMERA_NONE(-1)のときはいずれのカメラも選択されていない状態にする。

        public void CameraSelect(int cam_no)
        {
            App app = (App)Application.Current;

            // SetCameraNo runs only when the number actually changes. Re-selecting the current
            // camera skips it and only re-sends Camsel, which is how OnConnectChanged refreshes
            // the selection after a reconnect.
            if (cam_no != MsuCameraNo)
            {
                SetCameraNo(cam_no);
            }

            // The range test uses MsuCameraNo as updated by SetCameraNo, so selecting -1 sends
            // nothing. A camera that is not connected is still selected locally, but no Camsel
            // command goes out.
            if (0 <= MsuCameraNo && MsuCameraNo <= app.Cna.CameraCount)
            {
                if (app.Cna.CnaValueArray[MsuCameraNo].Connect)
                {
                    // Camsel要求
                    app.Cna.SendCamselCom(MsuCameraNo);
                }
            }
        }

        /// <summary>
        /// Polls app.Cna.CameraNo ten times, sleeping 18 ms before each check. It returns true as
        /// soon as the number is valid and equal to cam_no, and false after about 180 ms.
        /// Thread.Sleep blocks the calling thread for the whole wait.
        /// </summary>
        private bool CamselWait(int cam_no)
        {
            App app = (App)Application.Current;
            for (int i = 0; i < 10; i++)
            {
                Thread.Sleep(18);
                if (app.Cna.CameraNo.m_valid && app.Cna.CameraNo.m_value == cam_no)
                    return true;
            }
            return false;
        }


        /// <summary>
        /// Plays or stops the unit call sound as the anyone-call state changes, but only while
        /// CallSoundOn is set; with it off nothing happens. CallSoundSelect is one-based: a value
        /// of 1 picks CallSoundList[0].
        /// </summary>
        private static void OnAnyoneCallChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuWindow msu = (MsuWindow)obj;

            bool call = (bool)obj.GetValue(AnyoneCallProperty);
            App app = (App)Application.Current;

            if (app.CallSoundOn)
            {
                if (!call)
                {
                    app.StopSound((int)App.PlaySoundTarget.unit);
                }
                if (call)
                {
                    app.PlaySound((int)App.PlaySoundTarget.unit, app.CallSoundList[app.CallSoundSelect - 1]);
                }
            }
        }

        // カメラパネル行「PCR#1」列「Active」のボタン押下時に呼び出される
        private  void btnPanelActive_Click(object sender, RoutedEventArgs e)
        {
            // ButtonTrigger decides whether this Click handler or the PreviewMouseLeftButtonDown
            // handler below acts, so one press toggles Active exactly once. The new state is the
            // inverse of the selected camera's reserved PanelActive.
            App app = (App)Application.Current;
            if (app.ButtonTrigger == App.ButtonExecType.Click)
            {
                SetActive(MsuCameraNo, !app.Cna.CnaValueArray[MsuCameraNo].ReservePanelActive);
            }
        }

        // カメラパネル行「PCR#1」列「Active」のボタン押下時に呼び出される( Interaction.Trigger にて検出 )
        private void btnPanelActive_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // This is the mouse-down half of the same pair; it acts only when ButtonTrigger is
            // Down.
            App app = (App)Application.Current;
            if (app.ButtonTrigger == App.ButtonExecType.Down)
            {
                SetActive(MsuCameraNo, !app.Cna.CnaValueArray[MsuCameraNo].ReservePanelActive);
            }
        }
        // 選択されているカメラの動作状態の要求状態を、ON/OFFにする
        public void SetActive(bool onoff)
        {
            SetActive(MsuCameraNo, onoff);
        }

        // カメラ番号「cam_no」のカメラの動作状態の要求状態を、ON/OFFにする
        public void SetActive(int cam_no, bool onoff)
        {
            // Sets both the panel-active and the iris/matrix-active reserves to onoff and clears
            // their Sent flags. For the selected camera both flags are set again and a single
            // Active command carries the panel-active value. Numbers outside 0..CameraCount are
            // ignored, and unlike SetParallel there is no Connect test.
            App app = (App)Application.Current;

            if (0 <= cam_no && cam_no <= app.Cna.CameraCount)
            {
                app.Cna.CnaValueArray[cam_no].SentReservePanelActive = false;
                app.Cna.CnaValueArray[cam_no].ReservePanelActive = onoff;
                app.Cna.CnaValueArray[cam_no].SentReserveIrisMbActive = false;
                app.Cna.CnaValueArray[cam_no].ReserveIrisMbActive = onoff;
                // Only the selected camera is transmitted. Toggles aimed at another camera, such
                // as those from OnCameraSelected before CameraSelect runs, are kept as reserves
                // only.
                if (cam_no == MsuCameraNo)
                {
                    app.Cna.CnaValueArray[cam_no].SentReservePanelActive = true;
                    app.Cna.CnaValueArray[cam_no].SentReserveIrisMbActive = true;
                    app.Cna.SendActiveCom(app.Cna.CnaValueArray[cam_no].ReservePanelActive);
                }
            }
        }

        // カメラ番号「cam_no」のカメラのカメラ要求状態を、ON/OFFにする
        public void SetPanelActive(bool onoff)
        {
            SetPanelActive(MsuCameraNo, onoff);
        }
        /// <summary>
        /// Same pattern as SetActive, but it touches only the panel-active reserve and sends
        /// SendPanelActiveCom; the iris/matrix-active reserve and its Sent flag are left unchanged.
        /// </summary>
        public void SetPanelActive(int cam_no, bool onoff)
        {
            App app = (App)Application.Current;

            if (0 <= cam_no && cam_no <= app.Cna.CameraCount)
            {
                app.Cna.CnaValueArray[cam_no].SentReservePanelActive = false;
                app.Cna.CnaValueArray[cam_no].ReservePanelActive = onoff;

                if (cam_no == MsuCameraNo)
                {
                    app.Cna.CnaValueArray[cam_no].SentReservePanelActive = true;
                    app.Cna.SendPanelActiveCom(app.Cna.CnaValueArray[cam_no].ReservePanelActive);
                }
            }
        }

        // シーンアイリス、マトリックス表1のモード設定ボタンがアクティブになると呼び出される
        protected void OnIrisMbActived()
        {
            App app = (App)Application.Current;

            // Toggles the selected camera's iris/matrix-active reserve; nothing happens when
            // MsuCameraNo is out of range, for example -1.
            if (0 <= MsuCameraNo && MsuCameraNo <= app.Cna.CameraCount)
            {
                SetIrisMbActive(!app.Cna.CnaValueArray[MsuCameraNo].ReserveIrisMbActive);
            }
        }

        // シーンアイリス、マトリックス表1のアクティブ/非アクティブを、ON/OFF
        public void SetIrisMbActive(bool onoff)
        {
            SetIrisMbActive(MsuCameraNo, onoff);
        }

        // カメラ番号「cam_no」のカメラのシーンアイリス、マトリックス表1のアクティブ/非アクティブを、ON/OFF
        public void SetIrisMbActive(int cam_no, bool onoff)
        {
            // Records the iris/matrix-active reserve with its Sent flag cleared. Only for the
            // selected camera is the flag set again and the value sent through
            // SendIrisMbActiveCom.
            App app = (App)Application.Current;

            if (0 <= cam_no && cam_no <= app.Cna.CameraCount)
            {
                app.Cna.CnaValueArray[cam_no].SentReserveIrisMbActive = false;
                app.Cna.CnaValueArray[cam_no].ReserveIrisMbActive = onoff;
                if (cam_no == MsuCameraNo)
                {
                    app.Cna.CnaValueArray[cam_no].SentReserveIrisMbActive = true;
                    app.Cna.SendIrisMbActiveCom(app.Cna.CnaValueArray[cam_no].ReserveIrisMbActive);
                }
            }
        }


        // カメラパネル行「PCR#1」列「Parallel」のボタン押下時に呼び出される
        private void btnParallel_Click(object sender, RoutedEventArgs e)
        {
            App app = (App)Application.Current;
            // As with the Active buttons, ButtonTrigger picks either Click or mouse-down, so one
            // press toggles Parallel once.
            if (app.ButtonTrigger == App.ButtonExecType.Click)
            {
                SetParallel(!app.Cna.CnaValueArray[MsuCameraNo].ReserveParallel);
            }
        }

        // カメラパネル行「PCR#1」列「Parallel」のボタン押下時に呼び出される( Interaction.Trigger にて検出 )
        private void btnParallel_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            App app = (App)Application.Current;
            if (app.ButtonTrigger == App.ButtonExecType.Down)
            {
                SetParallel(!app.Cna.CnaValueArray[MsuCameraNo].ReserveParallel);
            }
        }

        // 選択されているカメラの並列の要求状態を、ON/OFFにする
        public void SetParallel(bool onoff)
        {
            SetParallel(MsuCameraNo, onoff);
        }

        // カメラ番号「cam_no」のカメラの並列の要求状態を、ON/OFFにする
        public void SetParallel(int cam_no, bool onoff)
        {
            // Parallel is sent only when cam_no is the selected camera and that camera is
            // connected; otherwise the reserve stays stored with SentReserveParallel false. For
            // example, if selected camera 3 is disconnected, SetParallel(3, true) stores true and
            // sends nothing.
            App app = (App)Application.Current;

            if (0 <= cam_no && cam_no <= app.Cna.CameraCount)
            {
                app.Cna.CnaValueArray[cam_no].SentReserveParallel = false;
                app.Cna.CnaValueArray[cam_no].ReserveParallel = onoff;
                if (cam_no == MsuCameraNo && app.Cna.CnaValueArray[cam_no].Connect)
                {
                    app.Cna.CnaValueArray[cam_no].SentReserveParallel = true;
                    app.Cna.SendParallelCom(app.Cna.CnaValueArray[cam_no].ReserveParallel);
                }
            }
        }


        // 「呼び出し」ボタン(PreviewMouseLeftButtonDown)が押下されたとき呼び出される
        // なお、呼び出しボタンは連打できるようにするので、タイマを用いて、連続送信する
        // 「CallTimer」を開始する
        private void btnCall_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Sends call-on at once and starts CallTimer, which keeps re-sending it every 500 ms
            // while the left mouse button stays down.
            App app = (App)Application.Current;
            app.Cna.SendCallCom(true);
            StartCallTimer();
        }

        // 「呼び出し」ボタン(PreviewMouseLeftButtonUp)が離されたとき呼び出される
        // 「CallTimer」を停止し、呼び出しを解除する
        private void btnCall_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            App app = (App)Application.Current;

            // Releasing the button stops CallTimer and sends call-off without touching
            // AutoCallTimer, so an automatic call that is still running is also ended by this
            // call-off.
            StopCallTimer();
            app.Cna.SendCallCom(false);
        }


        // 「CallTimer」がオブジェクトが存在しなかったら作成し(500msec周期)、
        // 有効でなかったら「CallTimer」を開始する
        private void StartCallTimer()
        {
            // Created on first use and reused; the Tick handler is attached once, at creation.
            if (m_CallTimer == null)
            {
                m_CallTimer = new DispatcherTimer();
                m_CallTimer.Tick += CallTimer_Tick;
                m_CallTimer.Interval = TimeSpan.FromMilliseconds(500);
            }

            if (!m_CallTimer.IsEnabled)
            {
                m_CallTimer.Start();
            }
        }

        // 「CallTimer」が有効であれば停止する
        private void StopCallTimer()
        {
            // Does nothing when the timer was never created or is already stopped.
            if (m_CallTimer != null)
            {
                if (m_CallTimer.IsEnabled)
                {
                    m_CallTimer.Stop();
                }
            }
        }


        // 500msec周期の「CallTimer」のタイマー処理
        // eで送られたオブジェクトがDispatcherTimerだったら
        // 500msec経過後に一度送ったパケットを再度送る
        void CallTimer_Tick(object sender, EventArgs e)
        {
            // Each tick stops the timer, re-sends call-on, and restarts only while the left mouse
            // button is still down or AutoCallTimer is running; once both have ended, the timer
            // stays stopped. Mouse.LeftButton is the global button state, not tied to the call
            // button.
            DispatcherTimer oTimer = sender as DispatcherTimer;
            if (oTimer != null)
            {
                oTimer.Stop();
                ((App)Application.Current).Cna.SendCallCom(true);
                if (Mouse.LeftButton == MouseButtonState.Pressed
                    || (m_AutoCallTimer != null && m_AutoCallTimer.IsEnabled))
                {
                    oTimer.Start();
                }
            }
        }

        /// <summary>
        /// The full and mini info buttons share this handler, and e.Source tells them apart: the
        /// full button collapses the camera panel (false) and the mini button expands it (true).
        /// Any other source leaves CameraPanelExpandStatus unchanged.
        /// </summary>
        private void btnCameInfo_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // 展開/縮小ボタン押下時の動作
            if ((e.Source as Button) == btnCameInfo)
            {
                this.CameraPanelExpandStatus = false;
            }
            else if ((e.Source as Button) == btnMiniCameInfo)
            {
                this.CameraPanelExpandStatus = true;
            }
        }

    }
}
