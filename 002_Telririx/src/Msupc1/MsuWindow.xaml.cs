namespace Telririx.Msupc1
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.IO.Compression;
    using System.Net.Sockets;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Interop;
    using System.Windows.Media.Media3D;
    using System.Windows.Threading;
    using System.Xml.Serialization;
    using Telririx.Common;
    using Telririx.Common.CameraFile;
    using Telririx.Common.CnaClassLibrary;
    using Telririx.Common.MsuResources;
    using Telririx.Controls.MsuMiniSceneAutoIrisPanel;
    using Telririx.Controls.MsuMiniSceneBlackGammaPanel;
    using Telririx.Controls.MsuMiniSceneBlackPanel;
    using Telririx.Controls.MsuMiniSceneCrossColorReducePanel;
    using Telririx.Controls.MsuMiniSceneDetailPanel;
    using Telririx.Controls.MsuMiniSceneFlarePanel;
    using Telririx.Controls.MsuMiniSceneGammaPanel;
    using Telririx.Controls.MsuMiniSceneGammaTablePanel;
    using Telririx.Controls.MsuMiniSceneKneePanel;
    using Telririx.Controls.MsuMiniSceneKneeSatPanel;
    using Telririx.Controls.MsuMiniSceneLowKeySatPanel;
    using Telririx.Controls.MsuMiniSceneMasterGainPanel;
    using Telririx.Controls.MsuMiniSceneMatrixPanel;
    using Telririx.Controls.MsuMiniSceneMonoColorPanel;
    using Telririx.Controls.MsuMiniSceneNoiseSupPanel;
    using Telririx.Controls.MsuMiniSceneOpticalFilterPanel;
    using Telririx.Controls.MsuMiniSceneSaturationPanel;
    using Telririx.Controls.MsuMiniSceneSDDetailPanel;
    using Telririx.Controls.MsuMiniSceneSDGammaPanel;
    using Telririx.Controls.MsuMiniSceneSDMatrixPanel;
    using Telririx.Controls.MsuMiniSceneShutterPanel;
    using Telririx.Controls.MsuMiniSceneSkinDetailPanel;
    using Telririx.Controls.MsuMiniSceneWhiteClipPanel;
    using Telririx.Controls.MsuMiniSceneWhitePanel;
    using Telririx.Controls.MsuOverview;
    using Telririx.Controls.MsuOverviewAbsolute;
    using Telririx.Controls.MsuSceneLabel;
    using Telririx.Controls.MsuSnapFile;
    using Telririx.Controls.MsuStepItem;

    /// <summary>
    /// MsuWindow クラスです。
    /// </summary>
    public partial class MsuWindow : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// カメラパネル展開状態
        /// </summary>
        private System.Nullable<bool> m_camPnlExpStat = null;

        /// <summary>
        /// シーンパネル展開状態
        /// </summary>
        private System.Nullable<bool> m_scnPnlExpStat = null;

        /// <summary>パネルシーンの高さを一時退避する。</summary>
        private System.Nullable<double> m_pnlScnHeight = null;
        /// <summary>シーンファイル左側（上）の高さを一時退避する</summary>
        private System.Nullable<double> m_bdFileTopLeftHeight = null;
        /// <summary>スナップショット左側の高さを一時退避する</summary>
        private System.Nullable<double> svFileLeftTop = null;
        /// <summary>スナップショットショット右側（上）の高さを一時退避する</summary>
        private System.Nullable<double> bdFileCenterRightTop = null;

        #region デスクトップタイマー関係の変数宣言

        /// <summary>  
        /// デスクトップタイマー関係の変数宣言
        /// </summary>
        /// 
        /// タイマーの定義
        private DispatcherTimer m_CallTimer = null;

        /// <summary>  
        /// カメラ側からのCall
        /// </summary>
        private DispatcherTimer m_AutoCallTimer = null;

        /// <summary>
        /// 接続状態を調べる為のタイマー
        /// </summary>
        private DispatcherTimer m_TabSelectionTimer = null;

        /// <summary>
        /// 診断監視タイマー(HealthChecker使用)
        /// </summary>
        private DispatcherTimer m_diagnosisScanTimer = null;

        /// <summary>
        /// インジケータスキャンタイマー
        /// </summary>
        private DispatcherTimer m_indicatorScanTimer = null;

        /// <summary>
        /// Cancelボタン　
        /// </summary>
        private RoutedEventHandler SbCancel;

        #endregion デスクトップタイマー関係の変数宣言

        #region タブ4 Operationタブ関係の変数宣言

        /// <summary>
        /// Operationタブ
        /// Operationタブセレクト時に処理を走らせるためのタイマー
        /// </summary>
        private DispatcherTimer m_dtOperationBringIntoView = null;

        /// <summary>
        /// Paintタブ
        /// Paintタブセレクト時に処理を走らせるためのタイマー
        /// </summary>
        private DispatcherTimer m_dtPaintBringIntoView = null;

        /// <summary>
        /// Maintenanceタブ
        /// Maintenanceタブセレクト時に処理を走らせるためのタイマー
        /// </summary>
        private DispatcherTimer m_dtMaintenanceBringIntoView = null;

        /// <summary>
        /// Configタブ
        /// Configタブセレクト時に処理を走らせるためのタイマー
        /// </summary>
        private DispatcherTimer m_dtConfigBringIntoView = null;

        /// <summary>
        /// Configタブのスキャンタイマー
        /// </summary>
        private DispatcherTimer m_controlPanelConfigScanTimer = null;

        /// <summary>
        /// OpLevelタブのスキャンタイマー
        /// </summary>
        protected DispatcherTimer m_optLevelScanTimer = null;

        #endregion タブ4 Operationタブ関係の変数宣言

        #region タブ3 ファイル管理関係の変数宣言

        /// <summary>
        /// Other Filesタブ
        /// セレクト時に処理を走らせるためのタイマー
        /// </summary>
        private DispatcherTimer m_dtOtherFilesBringIntoView = null;

        /// <summary>
        /// シーンデータのXMLファイルの拡張子
        /// </summary>
        private const string SR_LIVE_METADATA_FILE_EXT = ".SRM";

        /// <summary>
        /// シーンファイルの大本ファイル名のデフォルト    
        /// </summary>
        private const string SR_LIVE_METADATA_FILE_NAME_DEFAULT = "no_name";

        /// <summary>
        /// Other Filesタブ
        /// 接続状態の監視するためのタイマー
        /// </summary>
        private DispatcherTimer m_otherFilesScanTimer = null;

        #endregion タブ3 ファイル管理関係の変数宣言

        #region タブ1 コントロールパネル OverViewタブ関係の変数宣言

        /// <summary>
        /// OverView Tab カメラ情報格納
        /// </summary>
        private MsuOverviewCameraPanelControl[] m_cameraControls;

        /// <summary>
        /// OverView Tab

        /// 接続状態を調べる為のタイマー
        /// </summary>
        private DispatcherTimer m_overviewCsvExportScanTimer = null;

        /// <summary>
        /// OverViewタブセレクト時に処理を走らせるためのタイマー
        /// </summary>
        private DispatcherTimer m_dtOverviewBringIntoView = null;

        /// <summary>
        /// OverView Bulk Control Lockボタン制御用のバックグラウンド
        /// </summary>
        private BackgroundWorker m_bwOverviewCtrl;

        /// <summary>
        /// OverView Scanボタン制御用のバックグラウンド
        /// </summary>
        private BackgroundWorker m_bwOverviewScan;

        /// <summary>
        /// OverView OverviewコントロールOn Off 切り替えフラグ
        ///   true：有効
        ///   false：無効
        /// </summary>
        private bool m_isEnableOverviewCtrlBt;

        /// <summary>
        /// OverView ScanボタンOn Off 切り替えフラグ
        ///   true：有効
        ///   false：無効
        /// </summary>
        private bool m_isEnableOverviewScanBt;

        #endregion タブ1 コントロールパネル OverViewタブ関係の変数宣言

        #region タブ1 コントロールパネル OverViewAbsoluteタブ関係の変数宣言
        /// <summary>
        /// Overview Absolute Tab カメラ情報格納
        /// </summary>
        private MsuOverviewAbsoluteCameraPanelControl[] m_cameraControlsAbsolute;

        /// <summary>
        /// OverViewAbsolute Tab
        /// 接続状態を調べる為のタイマー
        /// </summary>
        private DispatcherTimer m_overviewAbsoluteCsvExportScanTimer = null;

        /// <summary>
        /// バックグラウンドワーカー
        /// </summary>
        private BackgroundWorker m_bwDistributeCurrentSettings;

        /// <summary>
        /// OverViewAbsoluteタブセレクト時に処理を走らせるためのタイマー
        /// </summary>
        private DispatcherTimer m_dtOverviewAbsoluteBringIntoView = null;

        /// <summary>
        /// OverViewAbsolute Absoluteボタン制御用のバックグラウンド
        /// </summary>
        private BackgroundWorker m_bwOverviewAbsoluteCtrl;

        /// <summary>
        /// OverViewAbsolute Scanボタン制御用のバックグラウンド
        /// </summary>
        private BackgroundWorker m_bwOverviewAbsoluteScan;

        /// <summary>
        /// OverViewAbsolute OverviewコントロールOn Off 切り替えフラグ
        ///  true：有効
        ///   false：無効
        /// </summary>
        private bool m_isEnableOverviewAbsoluteCtrlBt;

        /// <summary>
        /// OverViewAbsolute ScanボタンOn Off 切り替えフラグ
        ///   true：有効
        ///   false：無効
        /// </summary>
        private bool m_isEnableOverviewAbsoluteScanBt;

        #endregion タブ1 コントロールパネル OverViewタブ関係の変数宣言

        #region RCP Assignmentタブ関係の変数宣言

        /// <summary>
        /// RCP Assignment
        /// RCP/Camera Channel Assignmentポーリング用のタイマー
        /// </summary>
        private DispatcherTimer m_rcpAssingScanTimer = null;

        #endregion RCP Assignmentタブ関係の変数宣言

        #region Diagnosisタブ関係の変数宣言

        /// <summary>
        /// CcuA Assignment
        /// CCU Assignmentポーリング用のタイマー
        /// </summary>
        private DispatcherTimer m_ccuAssingScanTimer = null;

        /// <summary>
        /// Camera情報表示・Diagnosis（HealthChecker使用）タブ
        /// Diagnosisタブセレクト時に処理を走らせるためのタイマー
        /// </summary>
        private DispatcherTimer m_dtDiagnosisBringIntoView = new DispatcherTimer();

        #endregion Diagnosisタブ関係の変数宣言

        #region Scene File ポップアップ（デスクトップ）関連の変数宣言

        /// <summary>
        /// MsuSceneGroup格納変数
        /// </summary>
        private MsuSceneGroup m_msuscg;

        /// <summary>
        /// カメラからPCシーンファイル書込みの状態
        /// </summary>
        private FtStat m_statSaveToCameraSceneFile = FtStat.FTSTAT_IDLE;

        /// <summary>
        /// PCからカメラシーンファイル読出しの状態
        /// </summary>
        private FtStat m_statLoadFromCameraSceneFile = FtStat.FTSTAT_IDLE;

        /// <summary>
        /// SceneFileセレクト時に処理を走らせるためのタイマー
        /// </summary>
        private DispatcherTimer m_dtSceneFileBringIntoView = new DispatcherTimer();

        #endregion Scene File ポップアップ（デスクトップ）関連の変数宣言

        #region Snap File ポップアップ（デスクトップ）関連の変数宣言

        /// <summary>
        /// カメラ情報のスナップファイルパネル変数
        /// </summary>
        private MsuSnapCameraNoControl[] m_arySnapCameraPanel;

        /// <summary>
        /// 1s間隔でスナップファイルパネル更新
        /// </summary>
        private BackgroundWorker m_bwScanSnapFiles = null;

        /// <summary>
        /// スナップファイルを送る処理を動かすバックグラウンドワーカー
        /// </summary>
        private BackgroundWorker m_bwSendSnapFiles = null;

        /// <summary>
        /// スクロールボタン連続動作のためのタイマー
        /// </summary>
        private DispatcherTimer m_snapScrollTimer = null;

        /// <summary>
        /// カメラパネル系のポーリングタイマー
        /// </summary>
        private DispatcherTimer m_snapCameraNoScanTimer = new DispatcherTimer();

        /// <summary>
        /// m_sniに領域確保や初期化を行う。
        /// アプリケーション起動時に行う処理、ダイアログ項目の設定を行う。
        /// </summary>
        private SnapGroupFile m_sni = null;

        /// <summary>
        /// シーンファイルのスナップロード中はtrue。完了後にfalseへ戻ります。
        /// </summary>
        private bool m_snapLoading = false;

        /// <summary>
        ///  カメラへの一般ダイアログの登録のスナップファイルチェックボックスをオン・オフし完了すると、falseへ戻る
        /// </summary>
        private bool m_snapSaving = false;

        /// <summary>
        ///  SnapFileタブ
        ///  セレクト時に処理を走らせるためのタイマー
        /// </summary>
        private DispatcherTimer m_dtSnapFileBringIntoView = null;

        /// <summary>
        ///  SnapFileボタン制御用のバックグラウンド
        /// </summary>
        private BackgroundWorker m_bwSnapFileSetBasisBt;

        /// <summary>
        ///  SnapFileボタン バリアント値チェック制御用のバックグラウンド
        /// </summary>
        private BackgroundWorker m_bwSnapFileCheckVariantBt;

        /// <summary>
        /// SnapFile CameraNoコントロールOn Off 切り替えフラグ
        ///  true：有効
        ///   false：無効
        /// </summary>
        private bool m_isEnableSnapFileSetBasisBt;

        /// <summary>
        /// SnapFile ScanボタンOn Off 切り替えフラグ
        ///   true：有効
        ///   false：無効
        /// </summary>
        private bool m_isEnableSnapFileCheckVariantBt;
        #endregion Snap File ポップアップ（デスクトップ）関連の変数宣言

        #region System Configタブ関連の変数宣言

        /// <summary>
        /// システム構成タブ
        /// システム構成タブセレクト時に処理を走らせるためのタイマー
        /// </summary>
        private DispatcherTimer m_dtSystemConfigBringIntoView = null;

        #endregion System Configタブ関連の変数宣言
    }
}
