/*
 * Defines PanelId, the fixed identifier of each camera operation panel, and ICommandPanel, through
 * which a panel reports its Cnalib instance, its display name, that identifier and the camera
 * number it targets. No PanelId member has an explicit value, so each one is numbered by its
 * position, starting from 0. Adjustment panels come first, then file panels, then scene file
 * sub-panels, configuration panels and overview controls. Inserting or reordering a member
 * renumbers every member after it, which matters wherever a value is stored or compared as an
 * integer.
 */
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Common.CommandPanelIF
{
    /// <summary>
    /// 操作パネルＩＤ
    /// </summary>
    public enum PanelId
    {
        /// <summary>
        /// First member, so its value is 0, and it is also default(PanelId), the value of any
        /// unassigned field of this type.
        /// </summary>
        PI_OPERATION,
        PI_PAINT,
        PI_WHITE,
        PI_BLACK,
        PI_FLARE,
        PI_DETAIL,
        PI_SKIN_DETAIL,
        PI_LOW_KEY_SATURATION,
        PI_MATRIX,
        PI_GAMMA,
        PI_BLACK_GAMMA,
        PI_KNEE,
        PI_KNEE_SATURATION,
        PI_IRIS,
        PI_GAMMA_TABLE,
        PI_GAIN,
        PI_OPTICAL_FILTER,
        PI_SATURATION,
        PI_MONO_COLOR,
        PI_NOISE_SUPPRESSION,
        PI_V_MODULATION_SAW,
        PI_WHITE_CLIP,
        PI_SHUTTER,
        PI_MODE,
        PI_SCENE_FILE,
        PI_CUSTOM_PRESET_MATRIX,
        PI_AUTO_SETUP,
        PI_WHITE_SHADING,	// 2013/07/08
        PI_BLACK_SHADING,	// 2013/07/08
        PI_BLACK_SET,	// 2013/07/10,
        PI_ATW,			// 2013/07/16
        PI_MICROPHONE_GAIN,	// 2013/07/19
        PI_OHB_MATRIX,		// 2013/08/28
        PI_AUTO_IRIS_SETTINGS,	// 2013/09/05
        PI_ALAC,	// 2013/09/10
        PI_PHASE,	// 2013/09/17
        PI_MONITOR_OUTPUT,	// 2013/09/18
        PI_SD_DETAIL,	// 2013/10/22
        PI_SD_MATRIX,	// 2013/10/22
        PI_SD_GAMMA,	// 2013/10/22
        PI_INTERPOLATION,	// 2013/10/23
        PI_CROSS_COLOR_REDUCTION,	// 2013/10/23
        PI_ASPECT_RATIO,	// 2013/12/11
        PI_FLICKER_REDUCTION,	// 2014/12/15
        PI_HDR_OPERATION,	// 2014/11/20 4K対応
        PI_HDR_CONVERSION,	// 2014/11/20 4K対応
        PI_HD_DETAIL_REDUCTION,	// 2014/11/20 4K対応
        PI_LIVE_TONE_CONTROL,	// 2014/12/15 4K対応
        PI_F_DROP_COMP,	// 2014/12/15 4K対応
        PI_ZOOM_FOCUS,	// 2015/01/21
        PI_BACK_FOCUS,	// 2015/01/21
        PI_ARIA,	// 2015/01/21
        PI_VIRTUAL_IRIS,	// '15.12.15
        PI_HDR_USER_GAMMA,	// '15.12.21
        /// <summary>
        /// File panels occupy values 54 through 60, ending at PI_SR_LIVE_METADATA_FILE.
        /// </summary>
        PI_LENS_FILE,
        PI_OHB_FILE,
        PI_REFERENCE_FILE,
        PI_USER_GAMMA,	// 2014/11/20
        PI_CONVERTER_FILE,	// '15.12.10
        PI_HDR_USER_GAMMA_FILE,   // '16.05.24
        PI_SR_LIVE_METADATA_FILE,	// '16.06.18

        // シーンファイル関連
        PI_SCENE_OPTICAL_FILTER,
        /// <summary>
        /// The scene group starts at 61 with PI_SCENE_OPTICAL_FILTER, so this member is 62 and the
        /// group ends at 85.
        /// </summary>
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
        /// <summary>
        /// From here on, the scene order differs from MiniSceneId, which puts knee and low key
        /// saturation before white clip and has no flicker member. No single offset converts
        /// between the two enums: this member is 75 here but 16 in MiniSceneId.
        /// </summary>
        PI_SCENE_WHITE_CLIP,
        PI_SCENE_AUTO_IRIS,
        PI_SCENE_MONO_COLOR,
        PI_SCENE_NOISE_SUPPRESSION,
        PI_SCENE_FLICKER_REDUCTION,
        PI_SCENE_LOW_KEY_SATURATION,
        PI_SCENE_KNEE_SATURATION,
        PI_SCENE_SD_GAMMA,
        PI_SCENE_SD_MATRIX,
        PI_SCENE_SD_DETAIL,
        PI_SCENE_SD_CROSS_COLOR_REDUCE,

        // その他コンフィグ
        PI_CONFIG_CAMERA,										// カメラ
        PI_CONFIG_VF_SETTINGS_VF_DISPLAY,						// VF設定(VFディスプレイ)
        PI_CONFIG_VF_SETTINGS_INDICATOR,						// VF設定(インジケータ)
        PI_CONFIG_CCU_MODE,										// CCUモード（VE)	'13.09.26
        PI_CONFIG_CCU_BARS_CHARACTER,							// CCU バーキャラ	'13.09.26
        PI_CONFIG_CCU_RETURN_SETTINGS,                          // CCU リターン設定 '13.09.26
        PI_CONFIG_CONVERTER_MODE,	// コンバータモード '15.12.10
        PI_CONFIG_CONVERTER_SR_LIVE_METADATA, // '16.06.18 コンバータ SR-LIVE Metadata


        // 概観画面関連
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
        /// <summary>
        /// Last member, value 126, so a member appended after it renumbers nothing else.
        /// </summary>
        PI_OVERVIEW_SR_LIVE_LOCK,				// '16.06.28
    }

    /// <summary>
    /// 操作パネルアイル
    /// </summary>
    public interface ICommandPanel
    {
        /// <summary>
        /// Cnalibのインスタンス
        /// </summary>
        Cnalib GetCna();
        /// <summary>
        /// パネルの名称
        /// </summary>
        /// <returns>パネルの名称</returns>
        string GetPanelName();
        /// <summary>
        /// パネルのＩＤ (固定値）
        /// </summary>
        /// <returns>パネルのＩＤ</returns>
        PanelId GetPanelId();
        /// <summary>
        /// パネルが対象とするカメラ番号
        /// </summary>
        /// <returns>パネルが対象とするカメラ番号</returns>
        int GetCameraNo();
    }
}
