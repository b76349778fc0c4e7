using System.Collections.Generic;

using System.Windows.Forms;

using System.Windows.Controls;
using System.Windows;

using Telririx.Common.CnaClassLibrary;

namespace Telririx.Common.OverviewIF
{
    /// <summary>
    /// 概観操作パネルＩＤ
    /// </summary>
    public enum OverviewId
    {
        PI_OVERVIEW_MODEL_NAME,					// 機種名情報
        PI_OVERVIEW_MODE_SWITCH,				// モード表示
        PI_OVERVIEW_IRIS,						// アイリス
        PI_OVERVIEW_EXTENDER,					// エクステンダー
        PI_OVERVIEW_OPTICAL_FILTER,				// オプティカルフィルター
        PI_OVERVIEW_GAIN,						// ゲイン
        PI_OVERVIEW_SHUTTER,					// シャッター
        PI_OVERVIEW_WHITE,						// ホワイト
        PI_OVERVIEW_BLACK,						// ブラック
        PI_OVERVIEW_FLARE,						// フレア
        PI_OVERVIEW_GAMMA,						// ガンマ
        PI_OVERVIEW_BLACK_GAMMA,				// ブラックガンマ
        PI_OVERVIEW_GAMMA_TABLE,				// ガンマテーブル
        PI_OVERVIEW_KNEE,						// ニー
        PI_OVERVIEW_DETAIL,						// ディテール
        PI_OVERVIEW_SKIN_DETAIL,				// スキンディテール
        PI_OVERVIEW_MATRIX,						// マトリクス
        PI_OVERVIEW_SATURATION,					// サチュレーション
        PI_OVERVIEW_KNEE_SATURATION,			// ニーサチュレーション
        PI_OVERVIEW_LOW_KEY_SATURATION,			// ローキーサチュレーション
        PI_OVERVIEW_WHITE_CLIP,					// ホワイトクリップ
        PI_OVERVIEW_AUTO_IRIS,					// オートアイリス
        PI_OVERVIEW_MONO_COLOR,					// マノカラー
        PI_OVERVIEW_NOISE_SUPPRESSION,			// ノイズサプレッション
        PI_OVERVIEW_FLICKER_REDUCTION,			// フリッカーリダクション
        PI_OVERVIEW_SD_DETAIL,					// SDディテール
        PI_OVERVIEW_SD_GAMMA,					// SDガンマ
        PI_OVERVIEW_SD_MATRIX,					// SDマトリクス
        PI_OVERVIEW_CROSS_COLOR_REDUCE,			// クロスカラーリダクション
        PI_OVERVIEW_MICROPHONE_GAIN,			// マイクゲイン
        PI_OVERVIEW_CAMERA_CONFIG,				// カメラコンフィグ
        PI_OVERVIEW_HDR_OPERATION,				// 4K対応
        PI_OVERVIEW_SR_LIVE_LOCK,				// '16.06.28
    }

    /// <summary>
    /// 概観操作パネルアイル
    /// </summary>
    public interface IOverviewCtrl
    {
        /// <summary>
        /// パネルのＩＤ (固定値）
        /// </summary>
        OverviewId PanelId { get; }
        /// <summary>
        /// パネルが対象とするカメラ番号
        /// </summary>
        int CameraNo { get; set; }
        /// <summary>
        /// カラー分け基準カメラを返す
        /// </summary>
        int BasisCameraNo { get; }
        /// <summary>
        /// 初期化済みフラグ
        /// </summary>
        bool IsInitializedControl { get; }
        /// <summary>
        /// コントロールの可視化状態
        /// </summary>
        bool Visible { get; set; }
        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="cna">>Cnalibのインスタンス</param>
        /// <param name="panel">親パネル</param>
        void Initialize(Cnalib cna, IOverviewPanel panel);
        /// <summary>
        /// 終了処理
        /// </summary>
        void Uninitialize();
        /// <summary>
        /// クリックイベント用デリゲートの登録
        /// </summary>
        /// <param name="Clicked">クリックイベント用デリゲート</param>
        void SetClickCallback(ClickDelegate Clicked);
    }

    /// <summary>
    /// 概観操作パネルアイル
    /// </summary>
    public interface IOverviewPanel
    {
        /// <summary>
        /// パネルのＩＤ (固定値）
        /// </summary>
        OverviewId PanelId { get; }
        /// <summary>
        /// 更新操作で使用するスキャンコマンド
        /// </summary>
        CommandId[] ScanCommands { get; }
        /// <summary>
        /// カラー分け基準カメラ
        /// </summary>
        int BasisCameraNo { get; set; }
        /// <summary>
        /// 選択中カメラ
        /// </summary>
        int SelectCameraNo { get; set; }
        /// <summary>
        /// 初期化済みフラグ
        /// </summary>
        bool IsInitializedPanel { get; }
        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="cna">>Cnalibのインスタンス</param>
        /// <param name="clicked">コントロールへのコールバック登録</param>
        void Initialize(Cnalib cna, ClickDelegate clicked);
        /// <summary>
        /// 終了処理
        /// </summary>
        void Uninitialize();
        /// <summary>
        /// 概観コントロール毎のスキャンコマンド選定
        /// </summary>
        void SetupControl();
        /// <summary>
        /// 指定の概観コントロールの取得
        /// </summary>
        /// <param name="cam_no"></param>
        /// <returns></returns>
        IOverviewCtrl GetControl(int cam_no);
        /// <summary>
        /// エクスポート用データの取得
        /// </summary>
        /// <returns></returns>
        string[] GetExportOverviewData();
    }

    /// <summary>
    /// クリックイベント用デリゲート
    /// </summary>
    public delegate void ClickDelegate(IOverviewCtrl sender);

    /// <summary>
    /// カメラ一斉設定を行うインタフェースの定義
    /// </summary>
    public interface IOverviewAbsoluteParameter
    {
        /// <summary>
        /// カメラ一斉設定コマンドを生成
        /// </summary>
        /// <param name="cam_no">操作カメラ番号</param>
        /// <param name="coms">生成されたコマンドデータ列</param>
        /// <param name="com">送出するTCPコマンド</param>
        void CreateDistributeCurrentSettingsCommand(int cam_no, List<byte[]> coms, ref byte[] com);
    }
}
