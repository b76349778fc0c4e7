using System;

using System.Windows;
using System.Windows.Controls;


using Telririx.Common.CameraFile;
using Telririx.Common.CnaClassLibrary;
using System.ComponentModel;

namespace Telririx.Common.MiniSnapIF
{
    /// <summary>
    /// ミニ(コンボ)スナップ情報コントロールＩＤ
    /// </summary>
    public enum MiniSnapId
    {
        PI_SNAP_IRIS = 0,
        PI_SNAP_OPTICAL_FILTER,
        PI_SNAP_GAIN,
        PI_SNAP_SHUTTER,
        PI_SNAP_WHITE,
        PI_SNAP_BLACK,
        PI_SNAP_FLARE,
        PI_SNAP_GAMMA,
        PI_SNAP_BLACK_GAMMA,
        PI_SNAP_GAMMA_TABLE,
        PI_SNAP_KNEE,
        PI_SNAP_DETAIL,
        PI_SNAP_SKIN_DETAIL,
        PI_SNAP_MATRIX,
        PI_SNAP_SATURATION,
        PI_SNAP_KNEE_SATURATION,
        PI_SNAP_LOW_KEY_SATURATION,
        PI_SNAP_WHITE_CLIP,
        PI_SNAP_AUTO_IRIS,
        PI_SNAP_MONO_COLOR,
        PI_SNAP_NOISE_SUPPRESSION,
        PI_SNAP_FLICKER_REDUCTION,
        PI_SNAP_SD_DETAIL,
        PI_SNAP_SD_GAMMA,
        PI_SNAP_SD_MATRIX,
        PI_SNAP_SD_CROSS_COLOR_REDUCE,
        PI_SNAP_MICROPHONE_GAIN,
    }

    public interface IMiniSnap
    {
        /// <summary>
        /// パネルのＩＤ (固定値）
        /// </summary>
        MiniSnapId PanelId { get; }
        /// <summary>
        /// スナップ番号
        /// </summary>
        int Index { get; set; }
        /// <summary>
        /// スナップデータインスタンスへのアクセサ
        /// </summary>
        SnapFile SnfValue { get; set; }
        /// <summary>
        /// コントロールの可視化状態
        /// </summary>
        bool Visible { get; set; }
        /// <summary>
        /// コントロールの選択状態
        /// </summary>
        bool Select { get; set; }
        /// <summary>
        /// データ不整合
        /// </summary>
        bool IsDirty { get; set; }
        /// <summary>
        /// コントロールが編集可能であればtrue
        /// </summary>
        bool Editable { get; }
        /// <summary>
        /// クリックイベント用デリゲートの登録
        /// </summary>
        /// <param name="Clicked">クリックイベント用デリゲート</param>
        void SetClickCallback(ClickDelegate Clicked);
        /// <summary>
        /// ドラッグイベント用デリゲートの登録
        /// </summary>
        /// <param name="Draged">ドラッグイベント用デリゲート</param>
        void SetDragCallback(DragDelegate Draged);
        /// <summary>
        /// ドロップイベント用デリゲートの登録
        /// </summary>
        /// <param name="Droped">ドロップイベント用デリゲート</param>
        void SetDropCallback(DropDelegate Droped);

        FrameworkElement GetControlUI();

        /// <summary>
        /// 表示内容を最新にする
        /// </summary>
        /// <returns></returns>
        bool Show();

        /// <summary>
        /// ＣＢへのエクスポート
        /// </summary>
        /// <returns></returns>
        SnapDataCB Export();

        /// <summary>
        /// ＣＢからのインポート
        /// </summary>
        /// <param name="cb_data">インポート対象ＣＢデータ</param>
        /// <param name="undo_data">戻しデータ</param>
        /// <returns></returns>
        bool Import(SnapDataCB cb_data, ref SnapDataCB undo_data);

        /// <summary>
        /// 基準色フラグの設定
        /// </summary>
        /// <param name="isBasis">基準色ならばtrue</param>
        /// <param name="index">基準色インデックス</param>
        /// <returns></returns>
        bool SetBasis(bool isBasis, int index);

        /// <summary>
        /// データ比較
        /// </summary>
        /// <param name="ctrl">比較基準コントロールオブジェクト</param>
        /// <param name="index">このコントロールのインデックス番号</param>
        bool CheckVariant(IMiniSnap ctrl, int index);
    }

    // ミニ(コンボ）スナップ複合コントロールインタフェース
    //===============================================================
    /// <summary>
    /// クリックイベント用デリゲート
    /// </summary>
    public delegate void ClickDelegate(IMiniSnap sender, bool shift, bool ctrl);
    /// <summary>
    /// ドラッグイベント用デリゲート
    /// </summary>
    public delegate void DragDelegate(IMiniSnap sender);
    /// <summary>
    /// ドロップイベント用デリゲート
    /// </summary>
    public delegate void DropDelegate(IMiniSnap sender, System.Windows.IDataObject data);

    // ミニ(コンボ）スナップ親(複合体)コントロールインタフェース
    //===============================================================

    public interface IMiniSnapPanel
    {
        /// <summary>
        /// パネルのＩＤ (固定値）
        /// </summary>
        MiniSnapId PanelId { get; }
        /// <summary>
        /// 更新操作で使用するスキャンコマンド
        /// </summary>
        CommandId[] ScanCommands { get; }

        /// <summary>
        /// 色分け用インデックス
        /// </summary>
        int BasisIndex { get; set; }

        /// <summary>
        /// 初期化済みフラグ
        /// </summary>
        bool IsInitializedPanel { get; }

        /// <summary>
        /// スナップグループデータインスタンスへのアクセサ
        /// </summary>
        SnapGroupFile SniValue { get; set; }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="cam_count">カメラ数</param>
        /// <param name="cns_mode">CNSモード</param>
        void Initialize(int cam_count, CnsConnectionSetting cns_mode);

        /// <summary>
        /// 指定個別コントロールの取得
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        IMiniSnap GetControl(int index);

        /// <summary>
        /// 指定行のコントロールを基準色にする
        /// </summary>
        /// <param name="index">対象コントロールのインデックス</param>
        /// <param name="bw">バックグラウンドワーカオブジェクト</param>
        /// <param name="interval">カメラアクセス後の休憩インターバル</param>
        void SetBasis(int index, BackgroundWorker bw = null, int interval = 0);

        /// <summary>
        /// 指定行のコントロールの色分けをセット
        /// </summary>
        /// <param name="index">指定行のコントロールのインデックス</param>
        /// <param name="bw">バックグラウンドワーカオブジェクト</param>
        /// <param name="interval">カメラアクセス後の休憩インターバル</param>
        void CheckVariant(int index, BackgroundWorker bw = null, int interval = 0);

        /// <summary>
        /// エクスポート用データの取得
        /// </summary>
        /// <returns></returns>
        string[] GetExportSnapData();
    }
}
