using System.Linq;

using System.Windows;
using System.Windows.Controls;

using Telririx.Common.CameraFile;

namespace Telririx.Common.MiniSceneIF
{
    /// <summary>
    /// ミニシーン情報コントロールＩＤ
    /// ※コンボボックスのインデックス値と符合させること
    /// </summary>
    public enum MiniSceneId
    {
        PI_SCENE_OPTICAL_FILTER,
        PI_SCENE_MASTER_GAIN,
        PI_SCENE_SHUTTER,
        PI_SCENE_WHITE,
        PI_SCENE_BLACK,
        PI_SCENE_FLARE,
        PI_SCENE_GAMMA,
        PI_SCENE_BLACK_GAMMA,
        PI_SCENE_GAMMA_TABLE,
        PI_SCENE_KNEE,
        PI_SCENE_DETAIL,
        PI_SCENE_SKIN_DETAIL,
        PI_SCENE_MATRIX,
        PI_SCENE_SATURATION,
        PI_SCENE_KNEE_SATURATION,
        PI_SCENE_LOW_KEY_SATURATION,
        PI_SCENE_WHITE_CLIP,
        PI_SCENE_AUTO_IRIS,
        PI_SCENE_MONO_COLOR,
        PI_SCENE_NOISE_SUPPRESSION,
        PI_SCENE_SD_DETAIL,
        PI_SCENE_SD_GAMMA,
        PI_SCENE_SD_MATRIX,
        PI_SCENE_SD_CROSS_COLOR_REDUCE,
    }

    /// <summary>
    /// 操作パネルアイル
    /// </summary>
    public interface IMiniScene
    {
        /// <summary>
        /// パネルのＩＤ (固定値）
        /// </summary>
        MiniSceneId PanelId { get; }
        /// <summary>
        /// シーン番号
        /// </summary>
        int SceneNo { get; set; }
        /// <summary>
        /// シーンデータインスタンスへのアクセサ
        /// </summary>
        SceneFile Scene { get; set; }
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

        /// <summary>
        /// 表示内容を最新にする
        /// </summary>
        /// <returns></returns>
        bool Show();

        /// <summary>
        /// ＣＢへのエクスポート
        /// </summary>
        /// <returns></returns>
        SceneDataCB Export();

        /// <summary>
        /// ＣＢからのインポート
        /// </summary>
        /// <param name="cb_data">インポート対象ＣＢデータ</param>
        /// <param name="undo_data">戻しデータ</param>
        /// <returns></returns>
        bool Import(SceneDataCB cb_data, ref SceneDataCB undo_data);

        /// <summary>
        /// データ比較
        /// </summary>
        /// <param name="ctrl">比較基準コントロールオブジェクト</param>
        void CheckVariant(IMiniScene ctrl);
    }

    // ミニ(コンボ）シーン複合コントロールインタフェース
    //===============================================================
    /// <summary>
    /// クリックイベント用デリゲート
    /// </summary>
    public delegate void ClickDelegate(IMiniScene sender, bool shift, bool ctrl);
    /// <summary>
    /// ドラッグイベント用デリゲート
    /// </summary>
    public delegate void DragDelegate(IMiniScene sender);
    /// <summary>
    /// ドロップイベント用デリゲート
    /// </summary>
    public delegate void DropDelegate(IMiniScene sender, IDataObject data);

    // ミニ(コンボ）シーン親(複合体)コントロールインタフェース
    //===============================================================

    public interface IMiniScenePanel
    {
        /// <summary>
        /// パネルのＩＤ (固定値）
        /// </summary>
        MiniSceneId PanelId { get; }
        /// <summary>
        /// シーンの数
        /// </summary>
        int SceneCount { get; set; }
        /// <summary>
        /// 指定シーンコントロールの取得
        /// </summary>
        /// <param name="scn_no"></param>
        /// <returns></returns>
        IMiniScene GetControl(int scn_no);
        /// <summary>
        /// コントロールの並べ替え
        /// </summary>
        /// <param name="from">移動対象元インデックス</param>
        /// <param name="to">移動先インデックス</param>
        /// <returns>成否</returns>
        bool MoveControl(int from, int to);

        /// <summary>
        /// データ比較
        /// </summary>
        /// <param name="scn_no">比較基準シーン番号</param>
        void CheckVariant(int scn_no);

        /// <summary>
        /// エクスポート用データの取得
        /// </summary>
        /// <returns></returns>
        string[] GetExportSceneData();
    }
}
