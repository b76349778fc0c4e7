/*
 * Builds and keeps the main window's state: the constructor lets the app's tab information set up
 * and hide tabs, then picks the starting tabs from stored indexes and from a start-page name
 * looked up in m_startPageInfo, and enables the tab switch buttons to match. It then binds window
 * dependency properties and the DiagAlarm text to entries of app.Cna.CnaValueArray through
 * multi-value converters, building a single-entry binding or one per camera depending on CnsMode.
 * EnableControl turns the operator buttons on or off from the Connect, PanelActive and Parallel
 * flags of the camera in MsuCameraNo. The constructor also copies expander header texts into the
 * app's command panel, overview and snap visibility lists before UpdateCommandPanelVisiblity runs.
 * The two expand-status properties swap the header panels and resize the scene file view, caching
 * the original sizes on first use so that repeated toggles stay consistent.
 */
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.MsuConverter;
using Telririx.Common.MsuResources;
using Telririx.Common.OverviewIF;
using Telririx.Controls.MsuCameraPanel;
using Telririx.Controls.MsuDiagnosis;
using Telririx.Controls.MsuItem;
using Telririx.Controls.MsuMiniCameraPanel;
using Telririx.Controls.MsuOpticalLevelCcuNoPanel;
using Telririx.Controls.MsuOpticalLevelPanel;
using Telririx.Controls.MsuOverview;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Threading;
using Telririx.Common.MiniSceneIF;
using Telririx.Common.MiniSnapIF;


namespace Telririx.Msupc1
{
    #region MainView
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuWindow : Window, INotifyPropertyChanged
    {

        #region Event

        // INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged with the given property name so that bindings on this window
        /// re-read it; when no handler is attached the field is null and nothing happens.
        /// </summary>
        private void NotifyChanged(String property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
        #endregion

        #region public
        /// <summary>
        /// Get MSU対象のカメラ番号
        /// </summary>
        public int MsuCameraNo
        {
            get
            { return m_cameraNo; }

            // Only code in this assembly can change the camera number, and every set raises the
            // notification even when the value is unchanged. A value below 0 means no camera is
            // being edited, which EnableControl reads as having no target.
            internal set
            {
                m_cameraNo = value;

                NotifyChanged("MsuCameraNo");
            }
        }

        /// <summary>
        /// Set Window位置x
        /// </summary>
        public int WindowPosX
        {
            // Write-only size and position setters forward the int to the window's double Left,
            // Top, Width and Height, so a value of 100 places or sizes the window at 100
            // device-independent units.
            set
            {
                Left = value;
            }
        }

        /// <summary>
        /// Set Window位置y
        /// </summary>
        public int WindowPosY
        {
            set
            {
                Top = value;
            }
        }

        /// <summary>
        /// Set Window幅
        /// </summary>
        public int WindowSizeW
        {
            set
            {
                Width = value;
            }
        }

        /// <summary>
        /// Set Window高さ
        /// </summary>
        public int WindowSizeH
        {
            set
            {
                Height = value;
            }
        }

        /// <summary>
        /// Show/Hide
        /// </summary>
        public Boolean IsControlPanelTabVisible
        {
            // Plain stored flags; setting them changes no tab visibility or layout by itself.
            set;
            get;
        }

        /// <summary>
        /// Show/Hide
        /// </summary>
        public Boolean IsFileManageTabVisible
        {
            set;
            get;
        }

        /// <summary>
        /// Show/Hide
        /// </summary>
        public Boolean IsSystemManageTabVisible
        {
            set;
            get;
        }

        /// <summary>
        /// Show/Hide
        /// </summary>
        public Boolean? CameraPanelExpandStatus
        {
            // Returns null until the setter has run once, which is also how the setter recognises
            // its first call.
            get
            {
                return m_camPnlExpStat;
            }
            set
            {
                // Thickness is a struct, so this is a copy; the adjusted copy has to be assigned
                // back to ControlPanelTabControl.Margin, or the tab control would not move.
                Thickness viewCenterRightMargin = ControlPanelTabControl.Margin;

                App app = (App)Application.Current;
                // In MCSLiteMini mode the bridge header is always shown whatever the value is, but
                // the value is still stored so that the getter reports what the caller set.
                if (app.CnsMode == CnsConnectionSetting.CNS_BRIDGE)
                {   // 折りたたみ状態を変更
                    // Unlike the other branch, an unchanged value does not return early here, so
                    // the bridge layout is applied again on every set.
                    if (m_camPnlExpStat == null || m_camPnlExpStat != value)
                    {
                        m_camPnlExpStat = value;
                    }

                    CameraInfoHightright.Visibility = Visibility.Collapsed;
                    MiniCameraInfoHightright.Visibility = Visibility.Collapsed;
                    BridgeInfoHightright.Visibility = Visibility.Visible;
                    // The tab control starts 7.0 below the bottom of the visible header; for
                    // example, a header 120 high gives a top margin of 127.
                    viewCenterRightMargin.Top = BridgeInfoHightright.Height + 7.0;
                    ControlPanelTabControl.Margin = viewCenterRightMargin;
                }
                else
                {
                    // 折りたたみ状態を変更
                    if (m_camPnlExpStat == null || m_camPnlExpStat != value)
                    {
                        // The first call always gets through because the stored value is still
                        // null; later calls with the same value return at once without touching
                        // the layout.
                        m_camPnlExpStat = value;
                    }
                    else
                    {   // 折りたたみ状態が変更されていない場合、何もしない
                        return;
                    }

                    // Callers must pass true or false, because casting a null stored value to bool
                    // throws InvalidOperationException.
                    if ((bool)m_camPnlExpStat == true)
                    {
                        // When expanded, the full camera information header is shown, the other
                        // two are hidden, and the tab control is pushed below the full header.
                        CameraInfoHightright.Visibility = Visibility.Visible;
                        MiniCameraInfoHightright.Visibility = Visibility.Collapsed;
                        BridgeInfoHightright.Visibility = Visibility.Collapsed;
                        viewCenterRightMargin.Top = CameraInfoHightright.Height + 7.0;
                        ControlPanelTabControl.Margin = viewCenterRightMargin;
                    }
                    else
                    {
                        // When collapsed, the mini header replaces the full one, and the tab
                        // control moves up to sit 7.0 below the mini header's height.
                        CameraInfoHightright.Visibility = Visibility.Collapsed;
                        MiniCameraInfoHightright.Visibility = Visibility.Visible;
                        BridgeInfoHightright.Visibility = Visibility.Collapsed;
                        viewCenterRightMargin.Top = MiniCameraInfoHightright.Height + 7.0;
                        ControlPanelTabControl.Margin = viewCenterRightMargin;
                    }
                }
            }
        }
        /// <summary>
        /// Show/Hide
        /// </summary>
        public Boolean? ScenePanelExpandStatus
        {
            get
            {
                return m_scnPnlExpStat;
            }
            set
            {   // 折りたたみ状態を変更
                // As with the camera panel, the first call always applies because the stored value
                // is null, and repeated identical values return without relayout.
                if (m_scnPnlExpStat == null || m_scnPnlExpStat != value)
                {
                    m_scnPnlExpStat = value;
                }
                else
                {   // 折りたたみ状態が変更されていない場合、何もしない
                    return;
                }

                // The fixed amount removed from every height and top margin when the scene
                // comments are collapsed and given back when they are expanded.
                int tmpHeightRowForChecking = 60;

                #region 初回起動チェック

                // The four original sizes are cached only on the first call. Later collapses
                // therefore subtract from the original sizes and not from values that are already
                // reduced; without the cache, each collapse would shrink the panel by another 60.
                if (m_pnlScnHeight == null) { m_pnlScnHeight = pnlScn.Height; }
                if (m_bdFileTopLeftHeight == null) { m_bdFileTopLeftHeight = bdSceneFileTopLeft.Height; }
                if (svFileLeftTop == null) { svFileLeftTop = svSceneFileLeft.Margin.Top; }
                if (bdFileCenterRightTop == null) { bdFileCenterRightTop = bdSceneFileCenterRight.Margin.Top; }

                #endregion 初回起動チェック

                // The same null rule applies here: a null value reaching this cast throws.
                if ((bool)m_scnPnlExpStat == true)
                {
                    #region Expand

                    // Keeps the comment toggle checked while the panel is expanded; it is assigned
                    // only when it differs from that state.
                    if (tglSceneFileComment.IsChecked == null || (bool)tglSceneFileComment.IsChecked == false)
                    {
                        tglSceneFileComment.IsChecked = true;
                    }
                    // Scene numbers run from 1 to 32 inclusive, so GetControl is called with
                    // 1-based numbers.
                    for (int sceneNo = 1; sceneNo <= 32; ++sceneNo)
                    {
                        pnlScn.GetControl(sceneNo).TextBoxComment.Visibility = Visibility.Visible; // Expanded
                    }
                    // 表示／非表示によってシーンパネルの高さを合わせているため、記録しておいた高さにする
                    pnlScn.Height = (double)m_pnlScnHeight;
                    // Restores the cached heights and top margins exactly, so expanding after a
                    // collapse undoes the 60 that was subtracted.
                    bdSceneFileTopLeft.Height = (double)m_bdFileTopLeftHeight;
                    // The right border always takes the left border's height, so the two columns
                    // stay level.
                    bdSceneFileTopRight.Height = bdSceneFileTopLeft.Height;
                    // Margins are struct copies, so each one is read, changed and assigned back.
                    Thickness margin;
                    margin = svSceneFileLeft.Margin;
                    margin.Top = (double)svFileLeftTop;
                    svSceneFileLeft.Margin = margin;
                    margin = bdSceneFileCenterRight.Margin;
                    margin.Top = (double)bdFileCenterRightTop;
                    bdSceneFileCenterRight.Margin = margin;

                    // The comment boxes take the height of scene control 1, and top-aligned
                    // wrapping with 6 units of vertical padding lets longer text run over several
                    // lines.
                    tbSceneFileComment.Height = pnlScn.GetControl(1).Height;
                    tbSceneCommentInput.Height = pnlScn.GetControl(1).Height;
                    tbSceneFileComment.TextWrapping = TextWrapping.Wrap;
                    tbSceneCommentInput.TextWrapping = TextWrapping.Wrap;
                    tbSceneFileComment.VerticalContentAlignment = VerticalAlignment.Top;
                    tbSceneCommentInput.VerticalContentAlignment = VerticalAlignment.Top; ;
                    tbSceneFileComment.Padding = new Thickness(5, 6, 5, 6);
                    tbSceneCommentInput.Padding = new Thickness(5, 6, 5, 6);

                    #endregion Expanded
                }
                else
                {
                    #region Collapsed

                    // Unchecks the comment toggle to match the collapsed state, again assigning
                    // only when it differs.
                    if (tglSceneFileComment.IsChecked == null || (bool)tglSceneFileComment.IsChecked == true)
                    {
                        tglSceneFileComment.IsChecked = false;
                    }
                    // Hides the comment box of every scene from 1 to 32; the heights below are
                    // reduced to make up for the space they no longer take.
                    for (int sceneNo = 1; sceneNo <= 32; ++sceneNo)
                    {
                        pnlScn.GetControl(sceneNo).TextBoxComment.Visibility = Visibility.Collapsed; // Collapsed
                    }
                    // 表示／非表示によってシーンパネルの高さを合わせているため、高さを調整する
                    pnlScn.Height = (double)m_pnlScnHeight - tmpHeightRowForChecking;
                    // Example: if the cached top-left border height was 400, a collapse sets it to
                    // 340, and a later expand restores 400 from the cache.
                    bdSceneFileTopLeft.Height = (double)m_bdFileTopLeftHeight - tmpHeightRowForChecking;
                    bdSceneFileTopRight.Height = bdSceneFileTopLeft.Height;
                    Thickness margin;
                    margin = svSceneFileLeft.Margin;
                    margin.Top = (double)svFileLeftTop - tmpHeightRowForChecking;
                    svSceneFileLeft.Margin = margin;
                    margin = bdSceneFileCenterRight.Margin;
                    margin.Top = (double)bdFileCenterRightTop - tmpHeightRowForChecking;
                    bdSceneFileCenterRight.Margin = margin;

                    // Subtracts 60 from scene control 1's current height and makes the comment
                    // boxes single-line, centred and without vertical padding.
                    tbSceneFileComment.Height = pnlScn.GetControl(1).Height - tmpHeightRowForChecking;
                    tbSceneCommentInput.Height = pnlScn.GetControl(1).Height - tmpHeightRowForChecking;
                    tbSceneFileComment.TextWrapping = TextWrapping.NoWrap;
                    tbSceneCommentInput.TextWrapping = TextWrapping.NoWrap;
                    tbSceneFileComment.VerticalContentAlignment = VerticalAlignment.Center;
                    tbSceneCommentInput.VerticalContentAlignment = VerticalAlignment.Center; ;
                    tbSceneFileComment.Padding = new Thickness(5, 0, 5, 0);
                    tbSceneCommentInput.Padding = new Thickness(5, 0, 5, 0);

                    #endregion Collapsed
                }
                return;
            }
        }
        #endregion

        #region private

        /// <summary>
        /// 編集対象のカメラ番号
        /// </summary>
        private int m_cameraNo = -1;

        /// <summary>
        /// MSU パネルのリスト
        /// </summary>
        private List<MsuCameraPanelControl> m_listCameraPanel = new List<MsuCameraPanelControl>();

        /// <summary>
        /// MSU パネルのリスト
        /// </summary>
        private List<MsuMiniCameraPanelControl> m_listMiniCameraPanel = new List<MsuMiniCameraPanelControl>();

        /// <summary>
        /// スケール
        /// </summary>
        private ScaleTransform m_scale = new ScaleTransform();

        /// <summary>
        /// 開始ページに応じたタブ選択情報
        /// </summary>
        private TabIndexInfo[] m_startPageInfo =
        {
            new TabIndexInfo( "tabDefault",           -1, -1, -1, -1 ),// tabDefault（タブなし）
            new TabIndexInfo( "tabOperation",         0, 0, -1, -1 ),// tabOperation（操作パネルタブ）
            new TabIndexInfo( "tabPaint",             0, 1, -1, -1 ),// tabPaint（操作パネルタブ＞ペイント）
            new TabIndexInfo( "tabMaintenance",       0, 2, -1, -1 ),// tabMaintenance（操作パネルタブ＞メンテナンス）
            new TabIndexInfo( "tabConfig",            0, 3, -1, -1 ),// tabConfig（操作パネルタブ＞コンフィグ）
            new TabIndexInfo( "tabSceneFile",         1, -1, 0, -1 ),// tabSceneFile（ファイル管理＞シーンファイル）
            new TabIndexInfo( "tabSnapFile",          1, -1, 1, -1 ),// tabSnapFile（ファイル管理＞スナップファイル）
            new TabIndexInfo( "tabOtherFiles",        1, -1, 2, -1 ),// tabOtherFiles（ファイル管理＞その他ファイル）
            new TabIndexInfo( "tabOverview",          2, -1, -1, 0 ),// tabOverview（システム管理＞オーバービュー）
            new TabIndexInfo( "tabOverviewAbsolute",  2, -1, -1, 1 ),// tabOverviewAbsolute（システム管理＞オーバービュー[絶対値タイプ]）
            new TabIndexInfo( "tabOpticalLevel",      2, -1, -1, 2 ),// tabOpticalLevel（システム管理＞光量調整）
            new TabIndexInfo( "tabRCPAssignment",     2, -1, -1, 3 ),// tabRCPAssignment（システム管理＞RCP割り当て）
            new TabIndexInfo( "tabCCUAssignment",     2, -1, -1, 4 ),// tabCCUAssignment（システム管理＞CCU割り当て）
            new TabIndexInfo( "tabDiagnosis",         2, -1, -1, 5 ),// tabDiagnosis（システム管理＞診断）
            new TabIndexInfo( "tabSystemConfig",      2, -1, -1, 6 ),// tabSystemConfig（システム管理＞システムコンフィグ）
        };

        /// <summary>
        /// 診断画面　カメラ番号コントロールリスト
        /// </summary>
        protected List<MsuDiagnosisCameraNoControl> m_listDiagnosisCameraNoControl = new List<MsuDiagnosisCameraNoControl>();

        /// <summary>
        /// 診断画面　カメラヘッドヘッダコントロールリスト
        /// </summary>
        protected List<MsuDiagnosisCameraHeadHeaderControl> m_listDiagnosisCameraHeadHeaderControl = new List<MsuDiagnosisCameraHeadHeaderControl>();

        /// <summary>
        /// 診断画面　カメラヘッドコントロールリスト
        /// </summary>
        protected List<MsuDiagnosisCameraHeadControl> m_listDiagnosisCameraHeadControl = new List<MsuDiagnosisCameraHeadControl>();

        /// <summary>
        /// 診断画面　BPUヘッダコントロールリスト
        /// </summary>
        protected List<MsuDiagnosisBPUHeaderControl> m_listDiagnosisBpuHeaderControl = new List<MsuDiagnosisBPUHeaderControl>();

        /// <summary>
        /// 診断画面　BPUコントロールリスト
        /// </summary>
        protected List<MsuDiagnosisBPUControl> m_listDiagnosisBpuControl = new List<MsuDiagnosisBPUControl>();

        /// <summary>
        /// 診断画面　CCUヘッダコントロールリスト（RMSシリーズのみ）
        /// </summary>
        protected List<MsuDiagnosisCCUHeaderControl> m_listDiagnosisCcuHeaderControl = new List<MsuDiagnosisCCUHeaderControl>();

        /// <summary>
        /// 診断画面　CCUコントロールリスト（RMSシリーズのみ）
        /// </summary>
        protected List<MsuDiagnosisCCUControl> m_listDiagnosisCcuControl = new List<MsuDiagnosisCCUControl>();

        /// <summary>
        /// 光量調整画面　スキャン対象項目
        /// </summary>
        CommandId[] m_optLevelScanTargets =
        {
            CommandId.CMDID_CAMPWCTRL,
            CommandId.CMDID_CHUOPTICALLEVELREQ,
            CommandId.CMDID_CCUOPTICALLEVELREQ,
            CommandId.CMDID_BPUSENTOPTICALLEVELREQ,
            CommandId.CMDID_BPURCVOPTICALLEVELREQ,
            CommandId.CMDID_CHUREFLECTIONLEVEL,
            CommandId.CMDID_CCUREFLECTIONLEVEL,
            CommandId.CMDID_BPUCHUREFLECTIONLEVEL,
            CommandId.CMDID_BPUCCUREFLECTIONLEVEL,
            CommandId.CMDID_SEPARATECAMERAFORMREQ
        };

        /// <summary>
        /// 光量調整画面　操作に連動して動くパネルのリスト
        /// </summary>
        protected List<MsuOpticalLevelPanelControl> m_listOptLevelPanel = new List<MsuOpticalLevelPanelControl>();

        /// <summary>
        /// 光量調整画面　CCUNo操作に連動して動くパネルのリスト
        /// </summary>
        protected List<MsuOpticalLevelCcuNoPanelControl> m_listOptLevelCcuNoPanel = new List<MsuOpticalLevelCcuNoPanelControl>();

#pragma warning disable 0067
        /// <summary>
        /// エディットコンバータファイルパス
        /// </summary>
        private string m_edit_converter_file_path = string.Empty;
        /// <summary>
        /// 基準カメラNo
        /// </summary>
        private int m_basisCameraNo = -1;
        /// <summary>
        /// 汎用ビュー[絶対値タイプ]用の基準カメラNo
        /// </summary>
        private int m_absoluteBasisCameraNo = -1;
        /// <summary>
        /// シーンファイル連動保持カメラNo
        /// </summary>
        private int m_scene_sync_camno = -1;
#pragma warning restore 0067

        /// <summary>
        /// Mini Scene Panel
        /// </summary>
        private IMiniScenePanel[] m_aryMiniScenePanel = new IMiniScenePanel[Enum.GetValues(typeof(MiniSceneId)).Length];

        /// <summary>
        /// Mini Snap Panel
        /// </summary>
        private IMiniSnapPanel[] m_aryMiniSnapPanel = new IMiniSnapPanel[Enum.GetValues(typeof(MiniSnapId)).Length];



        #endregion

        /// <summary>
        /// メインビュー　コンストラクタ
        /// </summary>
        public MsuWindow()
        {
            // Must run first, because every named control used below is created here.
            InitializeComponent();

            App app = (App)Application.Current;

            // TabInfomation may be null; in that case the tabs keep their markup state and no
            // starting tab is selected.
            if (app.TabInfomation != null)
            {
                app.TabInfomation.SetupControl(grdMainView);
            }

            if (app.TabInfomation != null)
            {
                // Visibility is applied before SelectTabs and EnableSelectTabButtons because both
                // read the Visibility of tabs and tab controls; in the other order, a tab about to
                // be hidden could be selected.
                app.TabInfomation.SetVisibility();

                SelectTabs();
                EnableSelectTabButtons();
            }

            // このウィンドウの CameraNo プロパティと CNA の CameraNo プロパティとをバインドする
            BindingOperations.SetBinding(this, CameraNoProperty, new Binding("CameraNo") { Source = app.Cna, Mode = BindingMode.OneWay });


            // 起動中カメラの確認
            // 接続しているカメラのConnectプロパティからContameterのAnyoneConnectプロパティを決定するマルチコンバータを使い Binding を行う
            // Binding元はCNAの各カメラのConnectとし
            // Binding先は、MsuWindow.AnyoneConnect　とする
            MultiBinding bindingExample = new MultiBinding();

            ////  CNAの各カメラのConnectと、MsuWindowのAnyoneConnectをバインドする
            foreach (CnaValue val in app.Cna.CnaValueArray)
            {
                // Adds one binding for every entry in CnaValueArray, index 0 included, so the
                // converter receives the Connect values in array order.
                Binding binding = new Binding("Connect");
                binding.Source = val;
                binding.Mode = BindingMode.OneWay;
                bindingExample.Bindings.Add(binding);
            }

            bindingExample.Converter = new AnyoneConnectMultiValueConverter();
            bindingExample.Mode = BindingMode.OneWay;

            BindingOperations.SetBinding(this, AnyoneConnectProperty, bindingExample);

            // シーンファイル保持カメラ番号をバインドする
            BindingOperations.SetBinding(this, ScenefileStoredCamNoProperty, new Binding("ScenefileStoredCamNo") { Source = app.Cna, Mode = BindingMode.OneWay });

            // シーンパネルのコメント欄を白枠で囲うかどうか
            BindingOperations.SetBinding(tbSceneFileComment, IsEnabledProperty, new Binding("MsuSceneGroup") { Source = this, Mode = BindingMode.OneWay, Converter = new MsuSceneGroupIsEnabledConverter() });


            // Built the same way as the Connect binding, over the Call value of every array entry,
            // and feeds AnyoneCallProperty through CallSoundMultiValueConverter.
            MultiBinding bindingExample2 = new MultiBinding();

            ////  CNAの各Call（Listenモード）と、MsuWindowのAnyoneCallをバインドする
            foreach (CnaValue val in app.Cna.CnaValueArray)
            {
                // AnyoneCallはCallとListenが全カメラに渡ってONになっているカメラがあるか調べてくれる
                Binding binding2 = new Binding("Call");
                binding2.Source = val;
                binding2.Mode = BindingMode.OneWay;
                bindingExample2.Bindings.Add(binding2);
            }

            bindingExample2.Converter = new CallSoundMultiValueConverter();
            bindingExample2.Mode = BindingMode.OneWay;

            BindingOperations.SetBinding(this, AnyoneCallProperty, bindingExample2);

            // In MCSLiteMini mode only array entry 0 feeds the alarm, with six values in this
            // order: Connect, Ccu, Chu and Bpu diagnosis status, CcuCameraNo, ChuCameraNo. The
            // converter takes them by position.
            if (app.CnsMode == CnsConnectionSetting.CNS_BRIDGE)
            {
                MultiBinding bindingExample3Mini = new MultiBinding();
                Collection<BindingBase> bindingCollectionMini = bindingExample3Mini.Bindings;
                bindingCollectionMini.Add(new Binding("Connect") { Source = app.Cna.CnaValueArray[0], Mode = BindingMode.OneWay });
                bindingCollectionMini.Add(new Binding("CcuDiagnosisStatus") { Source = app.Cna.CnaValueArray[0], Mode = BindingMode.OneWay });
                bindingCollectionMini.Add(new Binding("ChuDiagnosisStatus") { Source = app.Cna.CnaValueArray[0], Mode = BindingMode.OneWay });
                bindingCollectionMini.Add(new Binding("BpuDiagnosisStatus") { Source = app.Cna.CnaValueArray[0], Mode = BindingMode.OneWay });
                bindingCollectionMini.Add(new Binding("CcuCameraNo") { Source = app.Cna.CnaValueArray[0], Mode = BindingMode.OneWay });
                bindingCollectionMini.Add(new Binding("ChuCameraNo") { Source = app.Cna.CnaValueArray[0], Mode = BindingMode.OneWay });
                bindingExample3Mini.Converter = new DiagnosisStatusAlarmBridgeMultiValueConverter();
                bindingExample3Mini.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(DiagAlarm, MsuStringAnimationItemControl.TextDataProperty, bindingExample3Mini);
            }
            else
            {
                // In the other modes the alarm reads entries 1 to app.CameraCount, which skips
                // entry 0. The array therefore needs more than CameraCount entries.
                MultiBinding bindingExample3 = new MultiBinding();
                Collection<BindingBase> bindingCollection = bindingExample3.Bindings;

                //  CNAの各カメラのConnect・ChuDiagnosisStatus・CcuDiagnosisStatus・BpuDiagnosisStatusと、MsuWindowのDiagnosisStatusAlarmをバインドする
                for (int camNo = 0; camNo < app.CameraCount; camNo++)
                {
                    // Four values per camera in a fixed order of Connect, Chu, Ccu, Bpu; note that
                    // Chu comes before Ccu here, unlike the mini branch. For example, CameraCount
                    // 3 gives 12 values taken from entries 1, 2 and 3.
                    bindingCollection.Add(new Binding("Connect") { Source = app.Cna.CnaValueArray[camNo + 1], Mode = BindingMode.OneWay });
                    bindingCollection.Add(new Binding("ChuDiagnosisStatus") { Source = app.Cna.CnaValueArray[camNo + 1], Mode = BindingMode.OneWay });
                    bindingCollection.Add(new Binding("CcuDiagnosisStatus") { Source = app.Cna.CnaValueArray[camNo + 1], Mode = BindingMode.OneWay });
                    bindingCollection.Add(new Binding("BpuDiagnosisStatus") { Source = app.Cna.CnaValueArray[camNo + 1], Mode = BindingMode.OneWay });
                }

                bindingExample3.Converter = new DiagnosisStatusAlarmMCSMultiValueConverter();
                bindingExample3.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(DiagAlarm, MsuStringAnimationItemControl.TextDataProperty, bindingExample3);
            }
            // Sets the starting enabled state of the operator buttons from the current
            // MsuCameraNo.
            EnableControl();

            // Every command panel entry gets a label: the back-focus panel gets pnlMainBackFocus's
            // name, and all other entries are overwritten with an empty string.
            for (int i = 0; i < app.CommandPanelVisiblity.Count(); ++i)
            {
                string label = string.Empty;
                if (app.CommandPanelVisiblity[i].m_panel_id == PanelId.PI_BACK_FOCUS)
                {
                    label = pnlMainBackFocus.GetPanelName();
                }
                app.CommandPanelVisiblity[i].m_label = label;
            }
            // Only in MCSLite mode (not MCSLiteMini) are the overview labels copied. Left child i
            // is paired with centre child i + 1, and the left expander's header becomes the label
            // of the overview entry whose id equals the centre panel's PanelId.
            if (app.CnsMode == CnsConnectionSetting.CNS_MCS)
            {
                for (int i = 0; i < spOverviewLeft.Children.Count; ++i)
                {
                    // The exact type comparison means a child whose type derives from
                    // CustomExpander is skipped.
                    if (spOverviewLeft.Children[i] != null && spOverviewLeft.Children[i].GetType() == typeof(Telririx.Common.MsuResources.CustomExpander))
                    {
                        CustomExpander ovLeft = spOverviewLeft.Children[i] as CustomExpander;
                        CustomExpander ovCenter = spOverviewCenter.Children[i + 1] as CustomExpander;
                        if (ovLeft != null && ovCenter != null)
                        {
                            IOverviewPanel leftpanel = ovCenter.Content as IOverviewPanel;
                            if (leftpanel != null)
                            {
                                for (int j = 0; j < app.OverviewVisiblity.Count(); ++j)
                                {
                                    // Only the first matching overview entry gets the label,
                                    // because the loop breaks after it.
                                    if (app.OverviewVisiblity[j].m_overview_id == leftpanel.PanelId)
                                    {
                                        app.OverviewVisiblity[j].m_label = (string)ovLeft.Header;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            for (int i = 0; i < spSnapFileCenter.Children.Count; ++i)
            {
                // The left column holds three children for each snap panel, starting at index 1: i
                // = 0 maps to 1, i = 1 to 4, and i = 2 to 7. For i = 0 both arms give 1.
                int index = (i == 0 ? 1 : (i * 3) + 1);
                if (spSnapFileLeft.Children[index] != null && spSnapFileLeft.Children[index].GetType() == typeof(Telririx.Common.MsuResources.CustomExpander))
                {
                    CustomExpander left = spSnapFileLeft.Children[index] as CustomExpander;
                    CustomExpander center = spSnapFileCenter.Children[i] as CustomExpander;
                    if (left != null && center != null)
                    {
                        IMiniSnapPanel miniSnapPanel = center.Content as IMiniSnapPanel;
                        if (miniSnapPanel != null)
                        {
                            MiniSnapId miniSnapId = miniSnapPanel.PanelId;
                            // SnapFileVisiblity is indexed by the integer value of the panel's
                            // MiniSnapId, so its order must follow that enum.
                            app.SnapFileVisiblity[(int)miniSnapId].m_label = (string)left.Header;
                        }
                    }
                }
            }

            //パネルvisibility判定内容更新
            UpdateCommandPanelVisiblity();
        }

        /// <summary>
        /// 開始ページ情報取得
        /// </summary>
        /// <param name="tabname">タブ名</param>
        /// <returns>開始ページ情報</returns>
        private TabIndexInfo GetTabIndexInfo(string tabname)
        {
            // A linear, case-sensitive match on the tab name.
            foreach (TabIndexInfo tinfo in m_startPageInfo)
            {
                if (tinfo.m_tabName == tabname)
                {
                    return tinfo;
                }
            }

            // An unknown or empty name falls back to entry 0, whose main tab index is -1, so
            // SelectTabs makes no start-page override.
            return m_startPageInfo[0];
        }

        /// <summary>
        /// タブ初期化
        /// </summary>
        private void SelectTabs()
        {
            // 初回はCNS全てが非選択になるためアプリ開始前に選択タブを保持する
            App app = (App)Application.Current;

            // The stored indexes are applied first, and a configured start page then overrides
            // only the tab controls whose entry index is 0 or more.
            SelectTab(msuTabControl, app.MainTabSelectIndex);
            SelectTab(ControlPanelTabControl, app.ControlPanelTabSelectIndex);
            SelectTab(FileManageTabControl, app.FileManageTabSelectIndex);
            SelectTab(SystemManageTabControl, app.SystemManageTabSelectIndex);

            // システムコンフィグに「開始ページ」が設定されていたら
            TabIndexInfo tinfo = GetTabIndexInfo(app.StartPageSelect);
            // Example: "tabSnapFile" gives main tab 1 and file management tab 1, while the control
            // panel and system management tab controls keep their stored selections.
            if (tinfo.m_mainTab >= 0)
            {
                SelectTab(msuTabControl, tinfo.m_mainTab);
                if (tinfo.m_controlPanelTab >= 0)
                {
                    SelectTab(ControlPanelTabControl, tinfo.m_controlPanelTab);
                }
                if (tinfo.m_fileManageTab >= 0)
                {
                    SelectTab(FileManageTabControl, tinfo.m_fileManageTab);
                }
                if (tinfo.m_systemManageTab >= 0)
                {
                    SelectTab(SystemManageTabControl, tinfo.m_systemManageTab);
                }
            }
        }

        /// <summary>
        /// タブ選択
        /// </summary>
        /// <param name="ctrl">対象タブコントロール</param>
        /// <param name="index">選択するタブインデックス</param>
        private bool SelectTab(TabControl ctrl, int index)
        {
            // A hidden tab control is left unchanged and the method returns false.
            if (ctrl.Visibility == Visibility.Visible)
            {
                // 指定タブが可視である場合は選択できる
                if (0 <= index && index < ctrl.Items.Count)
                {
                    TabItem item = ctrl.Items[index] as TabItem;

                    if (item != null && item.Visibility == Visibility.Visible)
                    {
                        ctrl.SelectedIndex = index;
                        return true;
                    }
                    else
                    {
                        // 指定タブが不可視ならば
                        // index以降を順に選択
                        for (int i = index; i < ctrl.Items.Count; ++i)
                        {
                            TabItem aItem = ctrl.Items[i] as TabItem;

                            if (aItem != null && aItem.Visibility == Visibility.Visible)
                            {
                                ctrl.SelectedIndex = i;
                                return true;
                            }
                        }

                        // 指定タブが不可視ならば
                        // indexより前を順に選択
                        for (int i = 0; i < index; ++i)
                        {
                            TabItem aItem = ctrl.Items[i] as TabItem;

                            if (aItem != null && aItem.Visibility == Visibility.Visible)
                            {
                                ctrl.SelectedIndex = i;
                                return true;
                            }
                        }
                    }
                }

                // 可視タブがなければ非選択
                ctrl.SelectedIndex = -1;
            }

            // True only when a tab was actually selected.
            return false;
        }

        /// <summary>
        /// タブ選択用のスイッチボタン活性状態を設定
        /// </summary>
        private void EnableSelectTabButtons()
        {
            // Each switch button is enabled only when both the main tab control and its matching
            // tab item are visible.
            btnControlPanel.IsEnabled = (msuTabControl.Visibility == Visibility.Visible)
                                             && (tabControlPanel.Visibility == Visibility.Visible);
            btnFileManage.IsEnabled = (msuTabControl.Visibility == Visibility.Visible)
                                           && (tabFileManage.Visibility == Visibility.Visible);
            btnSystemManage.IsEnabled = (msuTabControl.Visibility == Visibility.Visible)
                                             && (tabSystemManage.Visibility == Visibility.Visible);
        }
        /// <summary>
        /// RequestBringIntoViewイベントハンドラ
        /// </summary>
        /// <param name="sender">senderオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void OnRequestBringIntoView(object sender, System.Windows.RequestBringIntoViewEventArgs e)
        {
            // Marks every bring-into-view request as handled, so no scroll viewer scrolls, unless
            // the request comes from DoBringIntoView.
            if (IsDoBringIntoViewRunning == false)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// BringIntoViewメソッド実行フラグ
        /// </summary>
        private bool IsDoBringIntoViewRunning { get; set; } = false;

        /// <summary>
        /// ビューポートがスクロールしたら指定した要素をビューポート内に移動させる
        /// </summary>
        /// <param name="ctrl">移動させる要素</param>
        private void DoBringIntoView(FrameworkElement ctrl)
        {
            if (ctrl != null)
            {
                // BringIntoView raises RequestBringIntoView while it runs, so the flag is true
                // while OnRequestBringIntoView checks it, and it is cleared straight afterwards so
                // that other requests are suppressed again.
                IsDoBringIntoViewRunning = true;
                ctrl.BringIntoView();
                IsDoBringIntoViewRunning = false;
            }
        }

        #region Control Event

        /// <summary>
        /// Enable/Disableの制御
        /// </summary>
        private void EnableControl()
        {
            App app = (App)Application.Current;

            // 編集対象カメラがあるか確認
            bool tmpTargetFlag = (MsuCameraNo >= 0);

            // All three flags stay false unless MsuCameraNo is a valid array index.
            bool tmpConnectFlag = false;    // 編集対象カメラの接続状態
            bool tmpPanelActive = false;    // 編集対象カメラパネルが能動状態
            bool tmpParallel = false;       // 編集対象カメラと並列状態

            // The accepted range is 0 to CameraCount inclusive, so CnaValueArray must hold
            // CameraCount + 1 entries, and index 0 counts as a valid camera.
            if (MsuCameraNo >= 0 && MsuCameraNo <= app.Cna.CameraCount)
            {
                tmpConnectFlag = app.Cna.CnaValueArray[MsuCameraNo].Connect;
                tmpPanelActive = app.Cna.CnaValueArray[MsuCameraNo].PanelActive;
                tmpParallel = app.Cna.CnaValueArray[MsuCameraNo].Parallel;
            }

            // The panel-active buttons need only a target camera, whether it is connected or not.
            btnPanelActive.IsEnabled = tmpTargetFlag;
            btnMiniPanelActive.IsEnabled = tmpTargetFlag;
            btnBridgePanelActive.IsEnabled = tmpTargetFlag;
            btnScenePanelActive.IsEnabled = tmpTargetFlag;
            btnOtherFilesPanelActive.IsEnabled = tmpTargetFlag;
            btnOverviewPanelActive.IsEnabled = tmpTargetFlag;
            btnOverviewAbsolutePanelActive.IsEnabled = tmpTargetFlag;

            // Parallel needs a connected target, and either a panel that is not active or one
            // already in parallel. Example: connected, active and not parallel gives disabled;
            // connected, active and parallel gives enabled.
            btnParallel.IsEnabled = (tmpConnectFlag) && (tmpTargetFlag) && (!tmpPanelActive || tmpParallel);
            btnMiniParallel.IsEnabled = (tmpConnectFlag) && (tmpTargetFlag) && (!tmpPanelActive || tmpParallel);
            btnBridgeParallel.IsEnabled = (tmpConnectFlag) && (tmpTargetFlag) && (!tmpPanelActive || tmpParallel);
            btnSceneParallel.IsEnabled = (tmpConnectFlag) && (tmpTargetFlag) && (!tmpPanelActive || tmpParallel);
            btnOtherFilesParallel.IsEnabled = (tmpConnectFlag) && (tmpTargetFlag) && (!tmpPanelActive || tmpParallel);
            btnOverviewParallel.IsEnabled = (tmpConnectFlag) && (tmpTargetFlag) && (!tmpPanelActive || tmpParallel);
            btnOverviewAbsoluteParallel.IsEnabled = (tmpConnectFlag) && (tmpTargetFlag) && (!tmpPanelActive || tmpParallel);
            // The call buttons need a connected target, whatever its active or parallel state.
            btnCall.IsEnabled = (tmpConnectFlag) && (tmpTargetFlag);
            btnBridgeCall.IsEnabled = (tmpConnectFlag) && (tmpTargetFlag);
        }
        #endregion
    }
    #endregion
}
