/*
 * Builds and manages the control-panel tabs of MsuWindow. Each tab (operation, paint, maintenance,
 * config) has a guarded once-only Initialize method that passes app.Cna and this window to every
 * panel on it, and a separate builder lays out camera panels in either a bridge layout or a
 * per-camera layout. The IsXxxMode properties report which inner tab is currently selected and
 * visible. ShowProgressStatusBar and HideProgressStatusBar work as a pair: Show disables the
 * window, sets a wait cursor and attaches a cancel handler, and Hide undoes each of those steps.
 * The per-tab expand/collapse-all commands raise a "running" flag so the single-expander handlers
 * skip their scroll restore. The scroll handlers record the last vertical offset and keep a header
 * viewer and a body viewer at the same horizontal offset.
 */
using Telririx.Common;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using Telririx.Common.MsuDispatcher;
using Telririx.Common.MsuResources;
using Telririx.Controls;
using Telririx.Controls.MsuBlackPanel;
using Telririx.Controls.MsuCameraPanel;
using Telririx.Controls.MsuGainPanel;
using Telririx.Controls.MsuGammaPanel;
using Telririx.Controls.MsuIrisPanel;
using Telririx.Controls.MsuItem;
using Telririx.Controls.MsuMiniCameraPanel;
using Telririx.Controls.MsuShutterPanel;
using System;
using CommandPanelIF = Telririx.Common.CommandPanelIF;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace Telririx.Msupc1
{
    /// <summary>
    /// MsuWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuWindow
    {
        #region TMP TEST
        /// <summary>
        /// Sends a camera power-control command and then a fixed series of request commands through
        /// app.Cna, with a blocking pause between each send. The sleeps run on the thread that
        /// raised the click, so the window does not respond until the whole sequence has been sent.
        /// </summary>
        private void btnTest_Click(object sender, RoutedEventArgs e)
        {
            App app = (App)App.Current;
            // The power command goes first. The request commands below are sent only after its own
            // wait constant has elapsed.
            app.Cna.SendCamPwCtrlCom(true, 0, 0, 0, null);

            // After this pause, each request is separated by SEND_COMMAND_WAIT_TIME, so the
            // commands go out one at a time in the order written.
            Thread.Sleep(Cnalib.CAMPW_REPLY_WAIT_TIME);

            app.Cna.SendModelNameReqCom(true, null);
            Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
            app.Cna.SendSystemSerNoReqCom(true, 0, null);
            Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
            app.Cna.SendSystemSoftVerReqCom(true, 0, null);
            Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
            app.Cna.SendOperationHoursReqCom(true, 0, null);
            Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
            app.Cna.SendChuOperationHoursReqCom(true, null);
            Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
            app.Cna.SendCcuDiagnosisReqCom(true, null);
            Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
            // This last request has no pause after it, so the handler returns as soon as it is
            // sent.
            app.Cna.SendChuDiagnosisReqCom(true, null);
        }
        #endregion
        #region IsCameraPanelInitialized プロパティの定義
        /// <summary>
        /// Starts false. Once InitializeCameraPanel sets it to true, later calls to that method do
        /// nothing.
        /// </summary>
        private bool _IsCameraPanelInitialized = false;


        /// <summary>
        /// IsCameraPanelInitializedの取得及び設定
        /// カメラ操作パネル初期化フラグ
        /// </summary>
        private bool IsCameraPanelInitialized
        {
            get { return _IsCameraPanelInitialized; }
            set { _IsCameraPanelInitialized = value; }
        }
        #endregion
        private bool IndicatorScanning { get; set;  }


        #region InitializeCameraPanel
        /// <summary>
        /// Creates the camera controls once. In bridge mode it adds a single MsuBridgeCameraControl
        /// for camera index 0 and binds the bridge camera-number display. In any other mode it
        /// creates one full panel and one mini panel per camera. If CameraCount is 0, both lists
        /// stay empty and nothing is added, but the flag is still set.
        /// </summary>
        private void InitializeCameraPanel()
        {
            if (IsCameraPanelInitialized == false)
            {
                App app = (App)App.Current;

                // The branch is chosen from app.CnsMode, which is read on every call. Only the
                // first call's mode matters, because the flag then blocks any rebuild.
                if (app.CnsMode == CnsConnectionSetting.CNS_BRIDGE)
                {
                    // BRIDGE
                    gdCamera.Children.Add(new MsuBridgeCameraControl(app.Cna, 0));
                    // カメラ番号表示部の縮小
                    itmBridgeCamNo.LayoutTransform = new ScaleTransform(0.55, 0.55); 
                    // カメラ番号の表示切替を行うためのバインドを行う
                    // カメラ番号
                    if(BindingOperations.IsDataBound(itmBridgeCamNo, MsuCameraNoItemControl.CameraNoProperty))
                    {// 既存のバインドをクリア
                        // Removes any binding already on CameraNo, so the multi-binding set below
                        // is the only source of the displayed number.
                        BindingOperations.ClearBinding(itmBridgeCamNo, MsuCameraNoItemControl.CameraNoProperty);
                    }
                    // Combines CcuCameraNo and ChuCameraNo from the first entry of CnaValueArray.
                    // BridgeCameraNoMultiValueConverter decides the number shown. The binding is
                    // OneWay, so the display never writes back to the value object.
                    MultiBinding multiBind = new MultiBinding();
                    multiBind.Bindings.Add(new Binding("CcuCameraNo") { Source = app.Cna.CnaValueArray[0], Mode = BindingMode.OneWay });
                    multiBind.Bindings.Add(new Binding("ChuCameraNo") { Source = app.Cna.CnaValueArray[0], Mode = BindingMode.OneWay });
                    multiBind.Converter = new BridgeCameraNoMultiValueConverter(); // マルチコンバータでの設定
                    multiBind.Mode = BindingMode.OneWay;
                    BindingOperations.SetBinding(itmBridgeCamNo, MsuCameraNoItemControl.CameraNoProperty, multiBind);
                }
                else
                {
                    // Camera numbers passed to the panels are 1-based (iIndex + 1), so a
                    // CameraCount of 3 creates panels 1, 2 and 3. EventDispatcher.DoEvents is
                    // called once per camera and again after each batch is added, interleaving it
                    // with the construction work.
                    for (int iIndex = 0; iIndex < app.Cna.CameraCount; iIndex++)
                    {
                        EventDispatcher.DoEvents();

                        // カメラパネルの作成
                        var cameraPanel = new MsuCameraPanelControl(app.Cna, this, iIndex + 1);
                        cameraPanel.VerticalAlignment = VerticalAlignment.Top;
                        // Full and mini panels both route CameraSelected to the same
                        // OnCameraSelected handler. Only the mini panel also raises
                        // CameraSelectWithCall.
                        cameraPanel.CameraSelected += OnCameraSelected;
                        m_listCameraPanel.Add(cameraPanel);

                        // ミニカメラパネルの作成
                        var miniCameraPanel = new MsuMiniCameraPanelControl(app.Cna, this, iIndex + 1);
                        miniCameraPanel.CameraSelected += OnCameraSelected;
                        miniCameraPanel.CameraSelectWithCall += OnCameraSelectWithCall;
                        m_listMiniCameraPanel.Add(miniCameraPanel);
                    }

                    // Panels go into spCamera only after every camera has been created. The list
                    // order, camera 1 first, becomes the stacking order.
                    foreach (var cameraPanel in m_listCameraPanel)
                    {
                        spCamera.Children.Add(cameraPanel);
                    }
                    EventDispatcher.DoEvents();

                    // ミニカメラパネル
                    foreach (var miniCameraPanel in m_listMiniCameraPanel)
                    {
                        // Mini panels are added to wpMiniCamera in the same camera order as the
                        // full panels.
                        wpMiniCamera.Children.Add(miniCameraPanel);
                    }
                    EventDispatcher.DoEvents();
                }

                // Set only after both branches finish, so repeat calls return at once and never
                // add a second set of panels or a second binding.
                IsCameraPanelInitialized = true;
            }
        }
        #endregion

        #region IsOperationMode プロパティの定義
        /// <summary>
        /// IsOperationModeの取得
        /// オペレーションタブ選択フラグ
        /// </summary>
        private bool IsOperationMode
        {
            get
            {
                App app = (App)App.Current;

                // True only when the outer msuTabControl is showing tabControlPanel and the inner
                // ControlPanelTabControl is visible with tabOperation selected and visible. The
                // null checks come first, so the property returns false, rather than throwing,
                // before the XAML elements exist.
                return
                    (msuTabControl != null && tabControlPanel != null && msuTabControl.SelectedItem == tabControlPanel && tabControlPanel.Visibility == Visibility.Visible) &&
                    (ControlPanelTabControl != null && tabOperation != null && ControlPanelTabControl.Visibility == Visibility.Visible && ControlPanelTabControl.SelectedItem == tabOperation && tabOperation.Visibility == Visibility.Visible);
            }
        }
        #endregion

        #region IsOperationInitialized プロパティの定義
        /// <summary>
        /// Starts false. InitializeOperation sets it to true after its first complete run.
        /// </summary>
        private bool _IsOperationInitialized = false;


        /// <summary>
        /// IsOperationInitializedの取得及び設定
        /// オペレーションタブ初期化フラグ
        /// </summary>
        private bool IsOperationInitialized
        {
            get { return _IsOperationInitialized; }
            set { _IsOperationInitialized = value; }
        }
        #endregion
        #region InitializeOperation
        /// <summary>
        /// Initializes every operation-tab panel and header once, passing each the same Cna and
        /// window. Because the IrisMbActived subscriptions sit inside the guard, OnIrisMbActived is
        /// attached exactly once per panel. Running this setup again would stack duplicate
        /// handlers.
        /// </summary>
        private void InitializeOperation()
        {
            if (IsOperationInitialized == false)
            {
                App app = (App)App.Current;

                // TOP
                topOpertion.Initialize(app.Cna, this, app.CnsMode);
                // OPERATION
                pnlOpMode.Initialize(app.Cna, this);
                pnlOpAutoSetup.Initialize(app.Cna, this);
                pnlOpSceneFile.Initialize(app.Cna, this);
                pnlOpCustomMatrix.Initialize(app.Cna, this);
                // SHUTTER
                hdOpShutter.Initialize(app.Cna, this);
                pnlOpShutter.Initialize(app.Cna, this);
                pnlOpWhite.Initialize(app.Cna, this);
                // BLACK
                pnlOpBlack.Initialize(app.Cna, this);
                // The black panel and the iris panel below both raise IrisMbActived into one
                // shared handler.
                pnlOpBlack.IrisMbActived += OnIrisMbActived;
                // KNEE/GAMMA
                hdOpFlare.Initialize(app.Cna, this);
                pnlOpFlare.Initialize(app.Cna, this);

                // FILTER
                pnlOpFilter.Initialize(app.Cna, this);
                // GAIN
                pnlOpGain.Initialize(app.Cna, this);
                // IRIS
                pnlOpIris.Initialize(app.Cna, this);
                pnlOpIris.IrisMbActived += OnIrisMbActived;
                // STATUS-MODE
                stOpMode.Initialize(app.Cna, this);
                stOpShutter.Initialize(app.Cna, this);
                stOpScene.Initialize(app.Cna, this);

                // Set last, so a later call skips every Initialize call and every event
                // subscription above.
                IsOperationInitialized = true;
            }
        }
        #endregion

        #region IsPaintMode プロパティの定義
        /// <summary>
        /// IsPaintModeの取得
        /// ペイントタブ選択フラグ
        /// </summary>
        private bool IsPaintMode
        {
            get
            {
                App app = (App)App.Current;

                // Same test as IsOperationMode, except the inner selection must be tabPaint and
                // tabPaint must be visible.
                return
                    msuTabControl != null && tabControlPanel != null && msuTabControl.SelectedItem == tabControlPanel && tabControlPanel.Visibility == Visibility.Visible &&
                    (ControlPanelTabControl != null && tabPaint != null && ControlPanelTabControl.Visibility == Visibility.Visible && ControlPanelTabControl.SelectedItem == tabPaint && tabPaint.Visibility == Visibility.Visible);
            }
        }
        #endregion

        #region IsPaintInitialized プロパティの定義
        /// <summary>
        /// Starts false. InitializePaint sets it to true after its first complete run.
        /// </summary>
        private bool _IsPaintInitialized = false;


        /// <summary>
        /// IsPaintInitializedの取得及び設定
        /// ペイントタブ初期化フラグ
        /// </summary>
        private bool IsPaintInitialized
        {
            get { return _IsPaintInitialized; }
            set { _IsPaintInitialized = value; }
        }
        #endregion
        #region InitializePaint
        /// <summary>
        /// Initializes the paint tab once: all panels group by group, then the hd header controls,
        /// then the status item. Only some panels have a header here. Level, filter, iris, white,
        /// gain, black, gamma table, HDR operation, HDR conversion and HFR detail ratio get no hd
        /// call.
        /// </summary>
        private void InitializePaint()
        {
            if (IsPaintInitialized == false)
            {
                App app = (App)App.Current;

                // LEVEL
                pnlPaintLevel.Initialize(app.Cna, this);
                // FILTER
                pnlPaintFilter.Initialize(app.Cna, this);
                // IRIS
                pnlPaintIris.Initialize(app.Cna, this);
                // As on the operation tab, the paint iris and paint black panels forward
                // IrisMbActived to the same handler.
                pnlPaintIris.IrisMbActived += OnIrisMbActived;
                // WHITE
                pnlPaintWhite.Initialize(app.Cna, this);
                // GAIN
                pnlPaintGain.Initialize(app.Cna, this);
                // BLACK
                pnlPaintBlack.Initialize(app.Cna, this);
                pnlPaintBlack.IrisMbActived += OnIrisMbActived;
                // KNEE/GAMMA
                pnlPaintFlare.Initialize(app.Cna, this);
                // DETAIL
                pnlPaintDetail.Initialize(app.Cna, this);
                pnlPaintSkindetail.Initialize(app.Cna, this);
                // COLOR
                pnlPaintSaturation.Initialize(app.Cna, this);
                pnlPaintKneesat.Initialize(app.Cna, this);
                pnlPaintLowkeysat.Initialize(app.Cna, this);
                pnlPaintMonocolor.Initialize(app.Cna, this);
                // NOISE
                pnlPaintNoisesup.Initialize(app.Cna, this);
                pnlPaintMatirx.Initialize(app.Cna, this);
                // CAMERA
                pnlPaintGamma.Initialize(app.Cna, this);
                pnlPaintGammatable.Initialize(app.Cna, this);
                pnlPaintBlackgamma.Initialize(app.Cna, this);
                pnlPaintKnee.Initialize(app.Cna, this);
                pnlPaintVmodsaw.Initialize(app.Cna, this);
                pnlPaintWhiteclip.Initialize(app.Cna, this);
                pnlPaintShutter.Initialize(app.Cna, this);
                pnlPaintFlickerreduction.Initialize(app.Cna, this);
                // HDR CAMERA
                pnlPaintHDROperation.Initialize(app.Cna, this);
                pnlPaintHDRConversion.Initialize(app.Cna, this);
                pnlPaintHDDetailReduction.Initialize(app.Cna, this);
                pnlPaintLiveTone.Initialize(app.Cna, this);
                pnlPaintHFRDetailRatio.Initialize(app.Cna, this);
                pnlPaintHdrUserGamma.Initialize(app.Cna, this);



                // KNEE/GAMMA
                hdPaintFlare.Initialize(app.Cna, this);
                // DETAIL
                hdPaintDetail.Initialize(app.Cna, this);
                hdPaintSkindetail.Initialize(app.Cna, this);
                // COLOR
                hdPaintSaturation.Initialize(app.Cna, this);
                hdPaintKneesat.Initialize(app.Cna, this);
                hdPaintLowkeysat.Initialize(app.Cna, this);
                hdPaintMonocolor.Initialize(app.Cna, this);
                // NOISE
                hdPaintNoisesup.Initialize(app.Cna, this);
                hdPaintMatrix.Initialize(app.Cna, this);
                // CAMERA
                hdPaintGamma.Initialize(app.Cna, this);
                hdPaintBlackgamma.Initialize(app.Cna, this);
                hdPaintKnee.Initialize(app.Cna, this);
                hdPaintVmodsaw.Initialize(app.Cna, this);
                hdPaintWhiteclip.Initialize(app.Cna, this);
                hdPaintShutter.Initialize(app.Cna, this);
                hdPaintFlickerreduction.Initialize(app.Cna, this);
                // HDR CAMERA
                hdPaintHDDetailReduction.Initialize(app.Cna, this);
                hdPaintLiveTone.Initialize(app.Cna, this);
                hdPaintHdrUserGamma.Initialize(app.Cna, this);

                // STATUS
                stPaintShutter.Initialize(app.Cna, this);

                // Set last, so the OnIrisMbActived subscriptions above are never added a second
                // time.
                IsPaintInitialized = true;
            }
        }
        #endregion

        #region IsMaintenanceMode プロパティの定義
        /// <summary>
        /// IsMaintenanceModeの取得
        /// メンテナンスタブ選択フラグ
        /// </summary>
        private bool IsMaintenanceMode
        {
            get
            {
                App app = (App)App.Current;

                // Same test as the other mode properties, with tabMaintenance as the required
                // inner selection.
                return
                    msuTabControl != null && tabControlPanel != null && msuTabControl.SelectedItem == tabControlPanel && tabControlPanel.Visibility == Visibility.Visible &&
                    (ControlPanelTabControl != null && tabMaintenance != null && ControlPanelTabControl.Visibility == Visibility.Visible && ControlPanelTabControl.SelectedItem == tabMaintenance && tabMaintenance.Visibility == Visibility.Visible);
            }
        }
        #endregion

        #region IsMaintenanceInitialized プロパティの定義
        /// <summary>
        /// Starts false. InitializeMaintenance sets it to true after its first complete run.
        /// </summary>
        private bool _IsMaintenanceInitialized = false;


        /// <summary>
        /// IsMaintenanceInitializedの取得及び設定
        /// メンテナンスタブ初期化フラグ
        /// </summary>
        private bool IsMaintenanceInitialized
        {
            get { return _IsMaintenanceInitialized; }
            set { _IsMaintenanceInitialized = value; }
        }
        #endregion
        #region InitializeMaintenance
        /// <summary>
        /// Initializes the maintenance panels once, then their headers. This tab subscribes to no
        /// events. White/black shading, black set, ATW, microphone gain, auto iris, phase, monitor,
        /// interpolation and aspect have no hd call.
        /// </summary>
        private void InitializeMaintenance()
        {
            if (IsMaintenanceInitialized == false)
            {
                App app = (App)App.Current;

                // CAMERA
                pnlMainWhiteshading.Initialize(app.Cna, this);
                pnlMainBlackshading.Initialize(app.Cna, this);
                pnlMainBlackset.Initialize(app.Cna, this);
                pnlMainAtw.Initialize(app.Cna, this);
                pnlMainMicrophonegain.Initialize(app.Cna, this);
                // CAMERA-HIDE
                pnlMainOhbmatrix.Initialize(app.Cna, this);
                pnlMainFlare.Initialize(app.Cna, this);
                pnlMainVmodsaw.Initialize(app.Cna, this);
                pnlMainAutoiris.Initialize(app.Cna, this);
                pnlMainAlac.Initialize(app.Cna, this);
                pnlMainFDrop.Initialize(app.Cna, this);
                pnlMainAria.Initialize(app.Cna, this);
                // LENS
                pnlMainZoomFocus.Initialize(app.Cna, this);
                pnlMainBackFocus.Initialize(app.Cna, this);
                pnlMainVirtualIris.Initialize(app.Cna, this);
                // CCU
                pnlMainPhase.Initialize(app.Cna, this);
                pnlMainMonitor.Initialize(app.Cna, this);
                // SD
                pnlMainSddetail.Initialize(app.Cna, this);
                pnlMainSdmatrix.Initialize(app.Cna, this);
                pnlMainSdgamma.Initialize(app.Cna, this);
                pnlMainInterpolation.Initialize(app.Cna, this);
                pnlMainCcreduction.Initialize(app.Cna, this);
                pnlMainAspect.Initialize(app.Cna, this);
                // CAMERA-HIDE
                hdMainOhbmatrix.Initialize(app.Cna, this);
                hdMainFlare.Initialize(app.Cna, this);
                hdMainVmodsaw.Initialize(app.Cna, this);
                hdMainAlac.Initialize(app.Cna, this);
                hdMainFDrop.Initialize(app.Cna, this);
                hdMainAria.Initialize(app.Cna, this);
                // LENS
                hdMainZoomFocus.Initialize(app.Cna, this);
                hdMainBackFocus.Initialize(app.Cna, this);
                hdMainVirtualIris.Initialize(app.Cna, this);
                // CAMERA
                hdMainSddetail.Initialize(app.Cna, this);
                hdMainSdmatrix.Initialize(app.Cna, this);
                hdMainSdgamma.Initialize(app.Cna, this);
                hdMainCcreduction.Initialize(app.Cna, this);

                // Set last, so the Initialize calls above run at most once per window.
                IsMaintenanceInitialized = true;
            }
        }
        #endregion

        #region IsConfigMode プロパティの定義
        /// <summary>
        /// IsConfigModeの取得
        /// コンフィグタブ選択フラグ
        /// </summary>
        private bool IsConfigMode
        {
            get
            {
                App app = (App)App.Current;

                // Same test as the other mode properties, with tabConfig as the required inner
                // selection.
                return
                    msuTabControl != null && tabControlPanel != null && msuTabControl.SelectedItem == tabControlPanel && tabControlPanel.Visibility == Visibility.Visible &&
                    (ControlPanelTabControl != null && tabConfig != null && ControlPanelTabControl.Visibility == Visibility.Visible && ControlPanelTabControl.SelectedItem == tabConfig && tabConfig.Visibility == Visibility.Visible);
            }
        }
        #endregion

        #region IsConfigInitialized プロパティの定義
        /// <summary>
        /// Starts false. InitializeConfig sets it to true after its first complete run.
        /// </summary>
        private bool _IsConfigInitialized = false;


        /// <summary>
        /// IsConfigInitializedの取得及び設定
        /// コンフィグタブ初期化フラグ
        /// </summary>
        private bool IsConfigInitialized
        {
            get { return _IsConfigInitialized; }
            set { _IsConfigInitialized = value; }
        }
        #endregion
        #region InitializeConfig
        /// <summary>
        /// Initializes the config tab once. Unlike the other tabs, its only header,
        /// hdConfigCcuBarsChar, is initialized directly before its own panel rather than in a
        /// separate block.
        /// </summary>
        private void InitializeConfig()
        {
            if (IsConfigInitialized == false)
            {
                App app = (App)App.Current;

                // CAMERA
                pnlConfigCamera.Initialize(app.Cna, this);

                // VFSETTINGS
                pnlCofigVfDisplay.Initialize(app.Cna, this);
                pnlCofigVfIndicator.Initialize(app.Cna, this);

                // CCUSETTINGS
                pnlConfigCcuMode.Initialize(app.Cna, this);
                hdConfigCcuBarsChar.Initialize(app.Cna, this);
                pnlConfigCcuBarsChar.Initialize(app.Cna, this);
                pnlConfigCcuReturnSet.Initialize(app.Cna, this);

                // CONVERTER
                pnlConfigMultiFormat.Initialize(app.Cna, this);
                pnlConfigConverterMode.Initialize(app.Cna, this);
                pnlConfigConverterSRLiveMetadata.Initialize(app.Cna, this);

                // Set last, so repeat calls return without touching the config panels.
                IsConfigInitialized = true;
            }
        }
        #endregion
        /// <summary>
        /// Walks every entry in app.CommandPanelVisiblity. Only entries whose m_panel_id is
        /// PI_BACK_FOCUS have any effect, and they drive expMainBackFocus. If several entries
        /// match, the last one wins. If none match, the expander keeps its current visibility.
        /// </summary>
        private void UpdateCommandPanelVisiblity()
        {
            App app = (App)App.Current;

            int count = app.CommandPanelVisiblity.Count();
            for (int i = 0; i < count; i++)
            {
                // A false m_visible maps to Collapsed rather than Hidden, so the expander also
                // gives up its layout space.
                Visibility visible = app.CommandPanelVisiblity[i].m_visible ? Visibility.Visible : Visibility.Collapsed;

                if(app.CommandPanelVisiblity[i].m_panel_id == CommandPanelIF.PanelId.PI_BACK_FOCUS)
                {
                    expMainBackFocus.Visibility = visible;
                }
            }
        }

        #region ShowStatusMessage
        /// <summary>
        /// Overwrites the progress label. The progress-bar methods use it both to show their
        /// message and to clear it with an empty string.
        /// </summary>
        public void ShowStatusMessage(string message)
        {
            lblProgressMessage.Content = message;
        }
        #endregion

        #region ShowProgressStatusBar
        /// <summary>
        /// Does nothing if the progress grid is already visible. A second call therefore neither
        /// stacks another Click handler nor changes the range. Example: min 0, max 10 and val 3
        /// show the bar 30% full. A null eh adds no handler, but the cancel button is still
        /// enabled.
        /// </summary>
        public void ShowProgressStatusBar(string msg, RoutedEventHandler eh, double min, double max, double val)
        {
            if (grdProgress.Visibility != Visibility.Visible)
            {
                // The window is disabled before the cursor changes. HideProgressStatusBar
                // re-enables it as its final step.
                EnableMsuWindow(false);

                // OverrideCursor applies across the whole application until HideProgressStatusBar
                // sets it back to null.
                Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                ShowStatusMessage(msg);

                // The handler is kept in SbCancel so that HideProgressStatusBar can detach this
                // exact delegate.
                SbCancel = eh;
                btnProgressCancel.Click += SbCancel;
                btnProgressCancel.IsEnabled = true;

                // The bar is forced into determinate mode so that the min, max and val below are
                // what it displays.
                prgProgressIndicator.IsIndeterminate = false;
                prgProgressIndicator.Minimum = min;
                prgProgressIndicator.Maximum = max;
                prgProgressIndicator.Value = val;

                // The progress grid takes the place of the diagnosis-status grid.
                // HideProgressStatusBar swaps the two back.
                grdProgress.Visibility = Visibility.Visible;
                grdDiagStatus.Visibility = Visibility.Collapsed;
            }
        }
        #endregion

        #region HideProgressStatusBar
        /// <summary>
        /// Acts only while the progress grid is visible, so a call without a matching Show does
        /// nothing. It reverses Show's steps: swaps the grids back, clears the message, detaches
        /// the cancel handler, resets the cursor and re-enables the window.
        /// </summary>
        public void HideProgressStatusBar()
        {
            if (grdProgress.Visibility == Visibility.Visible)
            {
                grdDiagStatus.Visibility = Visibility.Visible;
                grdProgress.Visibility = Visibility.Collapsed;
                ShowStatusMessage(string.Empty);

                if (SbCancel != null)
                {
                    // Removing the stored delegate matters. Without it, the next Show would add a
                    // second handler and one click would invoke both. If SbCancel is null, this
                    // block is skipped and the button's IsEnabled is left unchanged.
                    btnProgressCancel.Click -= SbCancel;
                    SbCancel = null;
                    btnProgressCancel.IsEnabled = false;
                }

                prgProgressIndicator.IsIndeterminate = false;

                // Setting null ends the application-wide wait cursor started by
                // ShowProgressStatusBar.
                Mouse.OverrideCursor = null;
                EnableMsuWindow(true);
            }
        }
        #endregion

        #region ExpandAllOperationCommandCanExecute
        /// <summary>
        /// Always allows the command, so expand-all on the operation tab is never disabled. The
        /// other CanExecute handlers below follow the same rule.
        /// </summary>
        private void ExpandAllOperationCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }
        #endregion

        #region ExpandAllOperationCommandExecuted
        private void ExpandAllOperationCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            ExpandCollapseAllOperation(true);
        }
        #endregion

        #region CollapseAllOperationCommandCanExecute
        private void CollapseAllOperationCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }
        #endregion

        #region CollapseAllOperationCommandExecuted
        private void CollapseAllOperationCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            ExpandCollapseAllOperation(false);
        }
        #endregion

        #region ExpandCollapseAllOperation
        /// <summary>
        /// Sets every CustomExpander in both operation columns to the same state. Children of any
        /// other type are skipped by the as-cast. The running flag is raised around the loops so
        /// that OperationExpander_IsExpandedChanged returns early for each change made here.
        /// </summary>
        private void ExpandCollapseAllOperation(bool expand)
        {
            IsOperationExpandCollapseAllRunning = true;

            foreach (var child in spOperationLeft.Children)
            {
                var expander = child as CustomExpander;
                if (expander != null)
                {
                    expander.IsExpanded = expand;
                }
            }

            foreach (var child in spOperationRight.Children)
            {
                var expander = child as CustomExpander;
                if (expander != null)
                {
                    expander.IsExpanded = expand;
                }
            }

            // Cleared after both loops, so a later single expander toggle again triggers the
            // scroll restore and bring-into-view.
            IsOperationExpandCollapseAllRunning = false;
        }
        #endregion

        #region IsOperationExpandCollapseAllRunning プロパティの定義
        /// <summary>
        /// Backing field for the flag raised by ExpandCollapseAllOperation. While true,
        /// OperationExpander_IsExpandedChanged does nothing.
        /// </summary>
        private bool _IsOperationExpandCollapseAllRunning = false;


        /// <summary>
        /// IsOperationExpandCollapseAllRunningの取得及び設定
        /// オペレーションタブ Expanderの開閉中フラグ(ExpandCollapseAll開閉処理用)
        /// </summary>
        private bool IsOperationExpandCollapseAllRunning
        {
            get { return _IsOperationExpandCollapseAllRunning; }
            set { _IsOperationExpandCollapseAllRunning = value; }
        }
        #endregion
        #region svOperationTop_ScrollChanged
        /// <summary>
        /// Moving the header viewer moves the body viewer to the same horizontal offset.
        /// svOperation_ScrollChanged mirrors back the other way. ScrollChanged is raised only when
        /// something changes, so once the two offsets match the exchange stops.
        /// </summary>
        private void svOperationTop_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            svOperation.ScrollToHorizontalOffset(svOperationTop.HorizontalOffset);
        }
        #endregion
        #region svOperation_ScrollChanged
        private void svOperation_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            ScrollViewer scroll = sender as ScrollViewer;
            // Every ScrollChanged on the body viewer, including ones caused by content size
            // changes, overwrites the stored vertical offset.
            OperationPrevScrollPos = scroll.VerticalOffset;

            svOperationTop.ScrollToHorizontalOffset(svOperation.HorizontalOffset);
        }
        #endregion
        #region OperationPrevScrollPos プロパティの定義
        /// <summary>
        /// Starts at 0, the top of the viewer. The float literal is widened to double.
        /// </summary>
        private double _OperationPrevScrollPos = 0.0f;


        /// <summary>
        /// OperationPrevScrollPosの取得及び設定
        /// オペレーションタブ ScrollViewerの前回位置
        /// </summary>
        private double OperationPrevScrollPos
        {
            get { return _OperationPrevScrollPos; }
            set { _OperationPrevScrollPos = value; }
        }
        #endregion

        #region OperationExpander_IsExpandedChanged
        /// <summary>
        /// For a single user toggle, jumps the operation viewer back to the last recorded offset,
        /// then brings the toggled expander into view through a one-shot timer. The timer is
        /// created on first use and reused afterwards. Two toggles within one interval leave only
        /// the later expander in Tag, so only that one is brought into view.
        /// </summary>
        private void OperationExpander_IsExpandedChanged(object sender, RoutedEventArgs e)
        {
            if (!IsOperationExpandCollapseAllRunning)
            {
                var expand = sender as CustomExpander;
                if (expand != null)
                {
                    // Re-applies the offset last stored by svOperation_ScrollChanged before the
                    // deferred bring-into-view runs.
                    svOperation.ScrollToVerticalOffset(OperationPrevScrollPos);

                    if (m_dtOperationBringIntoView == null)
                    {
                        m_dtOperationBringIntoView = new System.Windows.Threading.DispatcherTimer();
                        // Defers DoBringIntoView by at least 20 ms, so it runs on the dispatcher
                        // after this handler has returned rather than inside it.
                        m_dtOperationBringIntoView.Interval = TimeSpan.FromMilliseconds(20.0);
                        // The Tick handler is attached only when the timer is created. Attaching
                        // it on every toggle would run DoBringIntoView several times per tick.
                        m_dtOperationBringIntoView.Tick += new EventHandler((obj, args) =>
                        {
                            var timer = obj as System.Windows.Threading.DispatcherTimer;
                            // Stopping first makes the timer fire once per Start.
                            timer.Stop();
                            var exp = (CustomExpander)timer.Tag;
                            DoBringIntoView(exp);
                        });
                    }
                    // Tag carries the expander to the Tick handler, which casts it back to
                    // CustomExpander.
                    m_dtOperationBringIntoView.Tag = expand;
                    m_dtOperationBringIntoView.Start();
                }
            }
        }
        #endregion
        #region ExpandAllPaintCommandCanExecute
        private void ExpandAllPaintCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }
        #endregion

        #region ExpandAllPaintCommandExecuted
        private void ExpandAllPaintCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            ExpandCollapseAllPaint(true);
        }
        #endregion

        #region CollapseAllPaintCommandCanExecute
        private void CollapseAllPaintCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }
        #endregion

        #region CollapseAllPaintCommandExecuted
        private void CollapseAllPaintCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            ExpandCollapseAllPaint(false);
        }
        #endregion

        #region ExpandCollapseAllPaint
        /// <summary>
        /// Same behaviour as ExpandCollapseAllOperation, applied to the two paint columns. Its flag
        /// silences PaintExpander_IsExpandedChanged.
        /// </summary>
        private void ExpandCollapseAllPaint(bool expand)
        {
            IsPaintExpandCollapseAllRunning = true;

            foreach (var child in spPaintLeft.Children)
            {
                var expander = child as CustomExpander;
                if (expander != null)
                {
                    expander.IsExpanded = expand;
                }
            }

            foreach (var child in spPaintRight.Children)
            {
                var expander = child as CustomExpander;
                if (expander != null)
                {
                    expander.IsExpanded = expand;
                }
            }

            // Cleared after both loops, so a later single toggle on the paint tab again triggers
            // the scroll restore and bring-into-view.
            IsPaintExpandCollapseAllRunning = false;
        }
        #endregion

        #region IsPaintExpandCollapseAllRunning プロパティの定義
        private bool _IsPaintExpandCollapseAllRunning = false;


        /// <summary>
        /// IsPaintExpandCollapseAllRunningの取得及び設定
        /// ペイントタブ Expanderの開閉中フラグ(ExpandCollapseAll開閉処理用)
        /// </summary>
        private bool IsPaintExpandCollapseAllRunning
        {
            get { return _IsPaintExpandCollapseAllRunning; }
            set { _IsPaintExpandCollapseAllRunning = value; }
        }
        #endregion

        #region svPaintTop_ScrollChanged
        /// <summary>
        /// Keeps the paint body at the header's horizontal offset. svPaint_ScrollChanged mirrors
        /// the other direction.
        /// </summary>
        private void svPaintTop_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            svPaint.ScrollToHorizontalOffset(svPaintTop.HorizontalOffset);
        }
        #endregion
        #region svPaint_ScrollChanged
        private void svPaint_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            ScrollViewer scroll = sender as ScrollViewer;
            // Records the paint viewer's vertical offset on every ScrollChanged.
            // PaintExpander_IsExpandedChanged reads it back.
            PaintPrevScrollPos = scroll.VerticalOffset;

            svPaintTop.ScrollToHorizontalOffset(svPaint.HorizontalOffset);
        }
        #endregion
        #region PaintPrevScrollPos プロパティの定義
        private double _PaintPrevScrollPos = 0.0f;


        /// <summary>
        /// PaintPrevScrollPosの取得及び設定
        /// ペイントタブ ScrollViewerの前回位置
        /// </summary>
        private double PaintPrevScrollPos
        {
            get { return _PaintPrevScrollPos; }
            set { _PaintPrevScrollPos = value; }
        }
        #endregion
        #region PaintExpander_IsExpandedChanged
        /// <summary>
        /// Paint-tab copy of the operation expander logic. It uses its own timer, flag and stored
        /// offset, so toggles on different tabs do not overwrite each other's Tag.
        /// </summary>
        private void PaintExpander_IsExpandedChanged(object sender, RoutedEventArgs e)
        {
            if (!IsPaintExpandCollapseAllRunning)
            {
                var expand = sender as CustomExpander;
                if (expand != null)
                {
                    svPaint.ScrollToVerticalOffset(PaintPrevScrollPos);

                    if (m_dtPaintBringIntoView == null)
                    {
                        m_dtPaintBringIntoView = new System.Windows.Threading.DispatcherTimer();
                        m_dtPaintBringIntoView.Interval = TimeSpan.FromMilliseconds(20.0);
                        // Attached once, inside the creation check, for the same reason as on the
                        // operation tab.
                        m_dtPaintBringIntoView.Tick += new EventHandler((obj, args) =>
                        {
                            var timer = obj as System.Windows.Threading.DispatcherTimer;
                            timer.Stop();
                            var exp = (CustomExpander)timer.Tag;
                            DoBringIntoView(exp);
                        });
                    }
                    m_dtPaintBringIntoView.Tag = expand;
                    m_dtPaintBringIntoView.Start();
                }
            }
        }
        #endregion

        #region ExpandAllMaintenanceCommandCanExecute
        private void ExpandAllMaintenanceCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }
        #endregion

        #region ExpandAllMaintenanceCommandExecuted
        private void ExpandAllMaintenanceCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            ExpandCollapseAllMaintenance(true);
        }
        #endregion

        #region CollapseAllMaintenanceCommandCanExecute
        private void CollapseAllMaintenanceCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }
        #endregion

        #region CollapseAllMaintenanceCommandExecuted
        private void CollapseAllMaintenanceCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            ExpandCollapseAllMaintenance(false);
        }
        #endregion

        #region ExpandCollapseAllMaintenance
        /// <summary>
        /// Unlike the operation and paint tabs, this method uses a direct cast. Every child of
        /// these nine panels must be a CustomExpander, or an InvalidCastException is thrown partway
        /// through the loops.
        /// </summary>
        private void ExpandCollapseAllMaintenance(bool expand)
        {
            IsMaintenanceExpandCollapseAllRunning = true;

            foreach (var child in spMaintenance.Children)
            {
                ((CustomExpander)child).IsExpanded = expand;
            }

            // CAMERA
            foreach (var child in spMainCameraLeft.Children)
            {
                ((CustomExpander)child).IsExpanded = expand;
            }
            foreach (var child in spMainCameraRight.Children)
            {
                ((CustomExpander)child).IsExpanded = expand;
            }

            // LENS
            foreach (var child in spMainLensLeft.Children)
            {
                ((CustomExpander)child).IsExpanded = expand;
            }
            foreach (var child in spMainLensRight.Children)
            {
                ((CustomExpander)child).IsExpanded = expand;
            }

            // CCU
            foreach (var child in spMainCcuLeft.Children)
            {
                ((CustomExpander)child).IsExpanded = expand;
            }
            foreach (var child in spMainCcuRight.Children)
            {
                ((CustomExpander)child).IsExpanded = expand;
            }

            // SD
            foreach (var child in spMainSdLeft.Children)
            {
                ((CustomExpander)child).IsExpanded = expand;
            }
            foreach (var child in spMainSdRight.Children)
            {
                ((CustomExpander)child).IsExpanded = expand;
            }

            // Cleared after the last loop, so a later single toggle on the maintenance tab again
            // triggers the scroll restore and bring-into-view.
            IsMaintenanceExpandCollapseAllRunning = false;
        }
        #endregion

        #region IsMaintenanceExpandCollapseAllRunning プロパティの定義
        private bool _IsMaintenanceExpandCollapseAllRunning = false;


        /// <summary>
        /// IsMaintenanceExpandCollapseAllRunningの取得及び設定
        /// メンテナンスタブ Expanderの開閉中フラグ(ExpandCollapseAll開閉処理用)
        /// </summary>
        private bool IsMaintenanceExpandCollapseAllRunning
        {
            get { return _IsMaintenanceExpandCollapseAllRunning; }
            set { _IsMaintenanceExpandCollapseAllRunning = value; }
        }
        #endregion

        #region svMaintenance_ScrollChanged
        /// <summary>
        /// The maintenance viewer has no header viewer in this file, so only the vertical offset is
        /// recorded. Nothing is mirrored.
        /// </summary>
        private void svMaintenance_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            ScrollViewer scroll = sender as ScrollViewer;
            MaintenancePrevScrollPos = scroll.VerticalOffset;
        }
        #endregion
        #region MaintenancePrevScrollPos プロパティの定義
        private double _MaintenancePrevScrollPos = 0.0f;


        /// <summary>
        /// MaintenancePrevScrollPosの取得及び設定
        /// メンテナンスタブ ScrollViewerの前回位置
        /// </summary>
        private double MaintenancePrevScrollPos
        {
            get { return _MaintenancePrevScrollPos; }
            set { _MaintenancePrevScrollPos = value; }
        }
        #endregion
        #region MaintenanceExpander_IsExpandedChanged
        /// <summary>
        /// Same restore-then-deferred-bring-into-view sequence as the other tabs, driven by
        /// MaintenancePrevScrollPos and its own timer.
        /// </summary>
        private void MaintenanceExpander_IsExpandedChanged(object sender, RoutedEventArgs e)
        {
            if (!IsMaintenanceExpandCollapseAllRunning)
            {
                var expand = sender as CustomExpander;
                if (expand != null)
                {
                    svMaintenance.ScrollToVerticalOffset(MaintenancePrevScrollPos);

                    if (m_dtMaintenanceBringIntoView == null)
                    {
                        m_dtMaintenanceBringIntoView = new System.Windows.Threading.DispatcherTimer();
                        m_dtMaintenanceBringIntoView.Interval = TimeSpan.FromMilliseconds(20.0);
                        // Attached once when the timer is first created. Later toggles only
                        // replace Tag and restart the timer.
                        m_dtMaintenanceBringIntoView.Tick += new EventHandler((obj, args) =>
                        {
                            var timer = obj as System.Windows.Threading.DispatcherTimer;
                            timer.Stop();
                            var exp = (CustomExpander)timer.Tag;
                            DoBringIntoView(exp);
                        });
                    }
                    m_dtMaintenanceBringIntoView.Tag = expand;
                    m_dtMaintenanceBringIntoView.Start();
                }
            }
        }
        #endregion

        #region ExpandAllConfigCommandCanExecute
        private void ExpandAllConfigCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }
        #endregion

        #region ExpandAllConfigCommandExecuted
        private void ExpandAllConfigCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            ExpandCollapseAllConfig(true);
        }
        #endregion

        #region CollapseAllConfigCommandCanExecute
        private void CollapseAllConfigCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }
        #endregion

        #region CollapseAllConfigCommandExecuted
        private void CollapseAllConfigCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            ExpandCollapseAllConfig(false);
        }
        #endregion

        #region ExpandCollapseAllConfig
        /// <summary>
        /// As on the maintenance tab, each child of the eight config panels is cast directly and
        /// must be a CustomExpander.
        /// </summary>
        private void ExpandCollapseAllConfig(bool expand)
        {
            IsConfigExpandCollapseAllRunning = true;

            foreach (var child in spConfig.Children)
            {
                ((CustomExpander)child).IsExpanded = expand;
            }

            // VF
            foreach (var child in spVfSettingsLeft.Children)
            {
                ((CustomExpander)child).IsExpanded = expand;
            }

            foreach (var child in spVfSettingsRight.Children)
            {
                ((CustomExpander)child).IsExpanded = expand;
            }

            // CCU
            foreach (var child in spConfigCcuTopLeft.Children)
            {
                ((CustomExpander)child).IsExpanded = expand;
            }

            foreach (var child in spConfigCcuTopRight.Children)
            {
                ((CustomExpander)child).IsExpanded = expand;
            }

            foreach (var child in spConfigCcuBottom.Children)
            {
                ((CustomExpander)child).IsExpanded = expand;
            }

            // Converter
            foreach (var child in spConfigConverterLeft.Children)
            {
                ((CustomExpander)child).IsExpanded = expand;
            }

            foreach (var child in spConfigConverterRight.Children)
            {
                ((CustomExpander)child).IsExpanded = expand;
            }

            // Cleared after the last loop, so the flag is down again once every config expander
            // has been set.
            IsConfigExpandCollapseAllRunning = false;
        }
        #endregion

        #region IsConfigExpandCollapseAllRunning プロパティの定義
        private bool _IsConfigExpandCollapseAllRunning = false;


        /// <summary>
        /// IsConfigExpandCollapseAllRunningの取得及び設定
        /// コンフィグタブ Expanderの開閉中フラグ(ExpandCollapseAll開閉処理用)
        /// </summary>
        private bool IsConfigExpandCollapseAllRunning
        {
            get { return _IsConfigExpandCollapseAllRunning; }
            set { _IsConfigExpandCollapseAllRunning = value; }
        }
        #endregion

        #region svConfig_ScrollChanged
        /// <summary>
        /// Stores the config viewer's vertical offset on every ScrollChanged of that viewer. No
        /// horizontal mirroring is done for this tab.
        /// </summary>
        private void svConfig_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            ScrollViewer scroll = sender as ScrollViewer;
            ConfigPrevScrollPos = scroll.VerticalOffset;
        }
        #endregion
        #region ConfigPrevScrollPos プロパティの定義
        /// <summary>
        /// Starts at 0, the top of the config viewer.
        /// </summary>
        private double _ConfigPrevScrollPos = 0.0f;


        /// <summary>
        /// ConfigPrevScrollPosの取得及び設定
        /// コンフィグタブ ScrollViewerの前回位置 
        /// </summary>
        private double ConfigPrevScrollPos
        {
            get { return _ConfigPrevScrollPos; }
            set { _ConfigPrevScrollPos = value; }
        }
        #endregion
    }
}
