/*
 * Names the register addresses of the CCU extended switch block, all of which fit in one byte.
 * They are grouped by function: display and diagnostics from 0x00, interpolation and genlock at
 * 0x08–0x0B, prompter, audio, function keys and return selects up to 0x1E, menu and special
 * controls at 0x2F–0x3F, letterbox and format modes at 0x40–0x46, mode switches at 0x80–0x85, SD
 * functions and paint at 0xC0–0xDF, and crop and return matrices at 0xE0–0xE6. The list is sparse,
 * so an address that is not listed has no name here. The last member is a table size, not a
 * register.
 */
namespace Telririx.Common.CnaClassLibrary
{
    // CCU拡張SWレジスタアドレスリスト
    public enum CCU_SW_Address
    {
        /// <summary>
        /// Values are set explicitly, so a member can be reordered in the source without changing
        /// its address, but renumbering one changes the register it selects.
        /// </summary>
        CCU_SW_CHARACTER_DISPLAY_PAGE   = 0x00, ///< キャラクターディスプレイ表示ページ

        CCU_SW_SC_STEP                  = 0x01, ///< ＳＣステップ

        /// <summary>
        /// The three colour bar and diagnostic selects take consecutive addresses 0x02–0x04, and
        /// nothing is named for 0x05–0x07 before the interpolation group.
        /// </summary>
        CCU_SW_DIAG_VIDEO_SELECT        = 0x02, ///< 診断Ｖｉｄｅｏセレクトスイッチ
        CCU_SW_COLOR_BARS_SELECT        = 0x03, ///< カラーバーセレクトスイッチ
        CCU_SW_COLOR_BARS_MODE          = 0x04, ///< カラーバーモード

        CCU_SW_H_INTERPOLATION_COEF     = 0x08, ///< 水平補間係数切り替え
        CCU_SW_V_INTERPOLATION_COEF     = 0x09, ///< 垂直補間係数切り替え
        CCU_SW_GEN_LOCK_MODE            = 0x0A, ///< ゲンロックモード
        CCU_SW_FRAME_INTERPOLATION_COEF = 0x0B, ///< フレーム補間係数切り替え

        CCU_SW_DUAL_CAMERA_MODE_CONTROL = 0x0C, ///< デュアルカメラモードコントロール
        CCU_SW_PROMPTER_SELECT          = 0x0D, ///< プロンプター切換スイッチ

        CCU_SW_PROGRAM_AUDIO_1_SELECT   = 0x0E, ///< プログラムオーディオ1切換スイッチ
        CCU_SW_PROGRAM_AUDIO_2_SELECT   = 0x0F, ///< プログラムオーディオ2切換スイッチ

        /// <summary>
        /// Function keys 00, 01 and 02 are interleaved with other controls at 0x10, 0x12 and 0x17,
        /// so the address of a function key cannot be computed as a base plus its index.
        /// </summary>
        CCU_SW_FUNCTION_00              = 0x10, ///< ファンクションキー00
        CCU_SW_CAMERA_POWER_CONTROL     = 0x11, ///< カメラパワーコントロール
        CCU_SW_FUNCTION_01              = 0x12, ///< ファンクションキー01
        CCU_SW_WF1_SELECT               = 0x13, ///< WF1セレクト
        CCU_SW_WF2_SELECT               = 0x14, ///< WF2セレクト
        CCU_SW_PIX1_SELECT              = 0x15, ///< PIX1セレクト
        CCU_SW_PIX2_SELECT              = 0x16, ///< PIX2セレクト
        CCU_SW_FUNCTION_02              = 0x17, ///< ファンクションキー02

        CCU_SW_RETURN_A_SELECT          = 0x18, ///< リターンＡセレクト
        CCU_SW_INCOM_CONTROL            = 0x19, ///< インカムコントロール

        CCU_SW_CHARACTER_CONTROL        = 0x1A, ///< キャラクターコントロール
        CCU_SW_FUNCTION_03              = 0x1B, ///< ファンクションキー03
        CCU_SW_FUNCTION_04              = 0x1C, ///< ファンクションキー04
        CCU_SW_FUNCTION_05              = 0x1D, ///< ファンクションキー05
        CCU_SW_RETURN_B_SELECT          = 0x1E, ///< リターンＢセレクト

        /// <summary>
        /// The jump from 0x1E to 0x2F leaves 0x1F–0x2E unnamed.
        /// </summary>
        CCU_SW_MENU_CONTROL             = 0x2F, ///< メニューコントロール
        /// <summary>
        /// Only the first special function (0x30) and the first special control (0x3F) are named,
        /// and no members fill the addresses between them.
        /// </summary>
        CCU_SW_SPECIAL_FUNCTION_00      = 0x30, ///< スペシャルファンクションキー00
        CCU_SW_SPECIAL_CONTROL_00       = 0x3F, ///< スペシャルコントロール00
        CCU_SW_SD_OUT_LETTER_BOX_MODE   = 0x40, ///< ＳＤ出力レターボックスモード
        CCU_SW_RET1_LETTER_BOX_MODE     = 0x41, ///< リターン１レターボックスモード
        CCU_SW_RET2_LETTER_BOX_MODE     = 0x42, ///< リターン２レターボックスモード
        CCU_SW_RET3_LETTER_BOX_MODE     = 0x43, ///< リターン３レターボックスモード
        CCU_SW_RET4_LETTER_BOX_MODE     = 0x44, ///< リターン４レターボックスモード
        CCU_SW_SIGNAL_FORMAT_MODE       = 0x45, ///< 信号フォーマットモード
        CCU_SW_3D_MONITOR_MIX_MODE      = 0x46, ///< ３Ｄモニタミックスモード

        CCU_SW_MODE_SW_00               = 0x80, ///< モードスイッチ00
        CCU_SW_CAMERA_NUMBER            = 0x81, ///< カメラ番号
        CCU_SW_MODE_SW_01               = 0x82, ///< モードスイッチ01
        CCU_SW_BC_SYSTEM_MODE           = 0x83, ///< ＢＣレシーブシステムモード
        CCU_SW_BC_FORMAT_MODE           = 0x84, ///< ＢＣ出力フォーマットモード
        CCU_SW_AVAILABLE_COM            = 0x85, ///< 有効コン付

        /// <summary>
        /// SD function switch 07 sits at 0xCB rather than 0xC3 + 4, so these names do not follow a
        /// base-plus-number rule either.
        /// </summary>
        CCU_SW_SD_FUNCTION_00           = 0xC0, ///< ＳＤファンクションスイッチ０
        CCU_SW_SD_FUNCTION_01           = 0xC1, ///< ＳＤファンクションスイッチ１
        CCU_SW_SD_FUNCTION_02           = 0xC2, ///< ＳＤファンクションスイッチ２
        CCU_SW_SD_FUNCTION_03           = 0xC3, ///< ＳＤファンクションスイッチ３
        CCU_SW_SD_FUNCTION_07           = 0xCB, ///< ＳＤファンクションスイッチ７

        CCU_SW_SD_PAINT_SW_00           = 0xDF, ///< ＳＤペイント制御00
        CCU_SW_CROP_CONTROL             = 0xE0, ///< クロップコントロール
        CCU_SW_SDI_FUNCTION_00          = 0xE1, ///< ＳＤＩ機能切換
        CCU_SW_RETURN_MTX_1             = 0xE2, ///< リターンＭＴＸ１
        CCU_SW_RETURN_MTX_2             = 0xE3, ///< リターンＭＴＸ２
        CCU_SW_RETURN_MTX_3             = 0xE4, ///< リターンＭＴＸ３
        CCU_SW_RETURN_MTX_4             = 0xE5, ///< リターンＭＴＸ４
        CCU_SW_CROP_DISPLAY             = 0xE6, ///< クロップディスプレイ切り換え

        /// <summary>
        /// At 0x100 (256), this is one past the largest byte address 0xFF, which makes it usable as
        /// the length of a table indexed by any of the addresses above.
        /// </summary>
        SIZE_OF_CCU_SW_ADDRESS          = 0x100 ///< CCU拡張SWレジスタアドレスリストサイズ
    }
}
