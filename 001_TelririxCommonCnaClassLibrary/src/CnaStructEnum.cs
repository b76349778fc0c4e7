/*
 * Holds shared enumerations for the Cna library: list kinds, aspect modes, AutoSetup states,
 * diagnostic target parts for CCU and BPU, and the hue and saturation addresses of a sixteen-entry
 * SD multi matrix. Each is an int-backed enum, and its values are either set explicitly or run in
 * sequence, so the numbers themselves are what other code stores and compares. AllList gives two
 * names to some values, and AspectMode uses single bits, so each enum has to be handled by the
 * rules noted at its declaration.
 */
namespace Telririx.Common.CnaClassLibrary
{
    /*******************************************
     * Cna共通汎用列挙型
     *******************************************/

    /// <summary>
    /// リスト種別
    /// </summary>
    public enum AllList
    {
        /// <summary>
        /// ALL_LIST_NON is 0, which is the default of the enum, so an AllList field that was never
        /// assigned reads as this member.
        /// </summary>
        ALL_LIST_NON                       = 0,
        /// <summary>
        /// Values 1–15 have no name, and the numbered lists run from 17 (ALL_LIST1) to 21
        /// (ALL_LIST5).
        /// </summary>
        SR_LIVE_SIMULCAST                  = 16,
        ALL_LIST1                          = 17,
        ALL_LIST2                          = 18,
        ALL_LIST3                          = 19,
        ALL_LIST4                          = 20,
        ALL_LIST5                          = 21,
        /// <summary>
        /// ALL_TARGET_LIST equals ALL_LIST1 (17), OVERVIEW_CAMERA_LIST equals ALL_LIST2 (18), and
        /// SDR_HDR_RELATION_ITEMS_CAMERA_LIST equals SR_LIVE_SIMULCAST (16). Comparisons cannot
        /// tell the two names of a pair apart, the two cannot both be case labels in one switch,
        /// and ToString or Enum.GetName may return either name.
        /// </summary>
        ALL_TARGET_LIST                    = 17,
        OVERVIEW_CAMERA_LIST               = 18,
        SDR_HDR_RELATION_ITEMS_CAMERA_LIST = 16
    }

    /// <summary>
    /// アスペクトモード
    /// </summary>
    public enum AspectMode
    {
        /// <summary>
        /// Each mode is a distinct bit, so modes can be OR-combined and tested with a mask. For
        /// example, AM_SQUEEZE | AM_LETTER_BOX is 0x0005, and (mode &amp; AM_CROP) != 0 tests for
        /// crop. No member is 0, so the default value of this enum has no name.
        /// </summary>
        AM_SQUEEZE    = 0x0001,     //!< Squeeze
        AM_CROP       = 0x0002,     //!< Crop
        AM_LETTER_BOX = 0x0004      //!< LetterBox
    }

    /// <summary>
    /// AutoSetup実行状態
    /// </summary>
    public enum AutoSetupStatus
    {
        /// <summary>
        /// Only the first member is numbered; the rest count up from it, giving AUTO_START = 1
        /// through AUTO_STATUS_END = 10. Inserting a member in the middle shifts every later value,
        /// which matters wherever these states are stored or exchanged as integers.
        /// </summary>
        AUTO_STATUS_REQUEST = 0, //!< AutoSetup状態確認開始
        AUTO_START,              //!< AutoSetup開始
        AUTO_BREAK,              //!< AutoSetup中断
        AUTO_OK,                 //!< AutoSetup正常終了
        AUTO_NG,                 //!< AutoSetup異常終了
        AUTO_EXECUTE,            //!< AutoSetup実行中
        AUTO_STANDBY,            //!< AutoSetup自動条件待ち中
        AUTO_CANCEL_STANDBY,     //!< AutoSetup自動条件待ち終了
        AUTO_RESET_STATUS,       //!< AutoSetup初期化中
        AUTO_BUSY,               //!< AutoSetup通信中
        AUTO_STATUS_END          //!< AutoSetup状態確認終了
    }

    /// <summary>
    /// CCU用ディアグ対象パート定義
    /// </summary>
    public enum CCU_DiagBoards
    {
        /// <summary>
        /// Values are contiguous from 0 to 48, so any integer in that range maps to a member.
        /// CCU_ALL_BOARD is 0, so it is also the default value.
        /// </summary>
        CCU_ALL_BOARD      = 0,      //!< ALLパートディアグ
        CCU_DM_BOARD       = 1,      //!< DMPパートディアグ
        CCU_VA_BOARD       = 2,      //!< VAPパートディアグ
        CCU_AT_BOARD       = 3,      //!< ATPパートディアグ
        CCU_YC_BOARD       = 4,      //!< YCPパートディアグ
        CCU_AD_BOARD       = 5,      //!< ADPパートディアグ
        CCU_AU_BOARD       = 6,      //!< AUPパートディアグ
        CCU_EN_BOARD       = 7,      //!< ENPパートディアグ
        CCU_SG_BOARD       = 8,      //!< SGPパートディアグ
        CCU_POWER_BOARD    = 9,      //!< POWERパートディアグ
        CCU_ADA_BOARD      = 10,     //!< ADAパートディアグ
        CCU_DPR_BOARD      = 11,     //!< DPRパートディアグ
        CCU_SDI_BOARD      = 12,     //!< SDIパートディアグ
        CCU_RC_BOARD       = 13,     //!< RCPパートディアグ
        CCU_IF_BOARD       = 14,     //!< IFPパートディアグ
        CCU_PS_BOARD       = 15,     //!< PSPパートディアグ(HDSDIパートディアグ)
        CCU_VPR_BOARD      = 16,     //!< VPRパートディアグ
        CCU_FC_BOARD       = 17,     //!< FCPパートディアグ
        CCU_DIF_BOARD      = 18,     //!< DIFパートディアグ
        CCU_LC_BOARD       = 19,     //!< LCOパートディアグ
        CCU_VDA_BOARD      = 20,     //!< VDAパートディアグ
        CCU_MB_BOARD       = 21,     //!< MBPパートディアグ
        CCU_CAM_BOARD      = 22,     //!< CAMパートディアグ
        CCU_DTX_BOARD      = 23,     //!< DTXパートディアグ
        CCU_DRX_BOARD      = 24,     //!< DRXパートディアグ
        CCU_AVP_BOARD      = 25,     //!< AVPパートディアグ
        CCU_RX_BOARD       = 26,     //!< RXPパートディアグ
        CCU_DEC_BOARD      = 27,     //!< DECパートディアグ
        CCU_IV_BOARD       = 28,     //!< IVPパートディアグ
        CCU_TR_BOARD       = 29,     //!< TRPパートディアグ
        CCU_SDP_BOARD      = 30,     //!< SDPパートディアグ
        CCU_VIF_BOARD      = 31,     //!< VIFパートディアグ
        CCU_HIF_BOARD      = 32,     //!< HIFパートディアグ
        CCU_ADO_BOARD      = 33,     //!< ADOパートディアグ
        CCU_CPU_BOARD      = 34,     //!< CPUパートディアグ(V2.17以上かつSRBBパートディアグ時)
        CCU_OTR_BOARD      = 35,     //!< OTRパートディアグ(V2.18以上かつTRBBパートディアグ時)
        CCU_SY_BOARD       = 36,     //!< SYPパートディアグ(V2.20以上かつSYBB3Gパートディアグ時)
        CCU_DY_BOARD       = 37,     //!< DYDパートディアグ(V2.20以上かつSYBB3Gパートディアグ時)
        CCU_DVP_BOARD      = 38,     //!< DVPパートディアグ(V2.20以上かつSYBB3Gパートディアグ時)
        CCU_TX_BOARD       = 39,     //!< TXPパートディアグ(V2.20以上かつSYBB3Gパートディアグ時)
        CCU_NET_BOARD      = 40,     //!< NETパートディアグ(V2.20以上かつSYBB3Gパートディアグ時)
        CCU_OPT_BOARD      = 41,     //!< OPTパートディアグ(V2.20以上かつOPBB3Gパートディアグ時)
        CCU_DCP1_BOARD     = 42,     //!< DCP1パートディアグ(V2.20以上かつDCF3Gパートディアグ時)
        CCU_DCP2_BOARD     = 43,     //!< DCP2パートディアグ(V2.20以上かつDCF3Gパートディアグ時)
        CCU_FRONT_BOARD    = 44,     //!< FRONTパートディアグ(V9999.30以降CCU-1000PCBB2パートディアグ時)
        CCU_REAR_BOARD     = 45,     //!< REARパートディアグ(V9999.30以降CCU-1000PCBB2パートディアグ時)
        CCU_ENC_BOARD      = 46,     //!< ENCパートディアグ(V11.40以降SYBB3Gパートディアグ時)
        CCU_FIBER_BOARD    = 47,     //!< FIBERパートディアグ(V11.50以降CCPSBB3Gパートディアグ時)
        CCU_SDI_INPUT_BOARD= 48      //!< (V20.92以降SYBB4P時)
    }

    /// <summary>
    /// BPU用ディアグ対象パート定義
    /// </summary>
    public enum BPU_DiagBoards
    {
        /// <summary>
        /// In the notes, board n (1–4) pairs with l_pBpu_dp[n - 1]; for example, BPU_REFL_CAM_BOARD
        /// = 3 goes with index 2. No index is noted for BPU_ALL_BOARD. The trailing comma after the
        /// last member is legal C#.
        /// </summary>
        BPU_ALL_BOARD      = 0,            //!< ALLパートディアグ
        BPU_OPT_CAM_BOARD  = 1,            //!< OPT BPU CMパートディアグ(l_pBpu_dp[0])
        BPU_OPT_CCU_BOARD  = 2,            //!< OPT BPU C/U(CMU)パートディアグ(l_pBpu_dp[1])
        BPU_REFL_CAM_BOARD = 3,            //!< REFL BPU CMパートディアグ(l_pBpu_dp[2])
        BPU_REFL_CCU_BOARD = 4,            //!< REFL BPU C/U(CMU)パートディアグ(l_pBpu_dp[3])
    }

    /// <summary>
    /// SW動作OPT_EXT_AN_VAL定義値から有効変更Bitを定義
    /// </summary>
    public enum CCU_EXT_AN_Address
    {
        /// <summary>
        /// Hue addresses for matrices 1–16 run from 0x00 to 0x0F, so the hue address of matrix m is
        /// m - 1; matrix 11, for example, is 0x0A.
        /// </summary>
        CCU_EXT_AN_SD_MULTI_MATRIX_1_HUE  = 0x00,  //!< SDマルチマトリックス１−色相
        CCU_EXT_AN_SD_MULTI_MATRIX_2_HUE  = 0x01,  //!< SDマルチマトリックス２−色相
        CCU_EXT_AN_SD_MULTI_MATRIX_3_HUE  = 0x02,  //!< SDマルチマトリックス３−色相
        CCU_EXT_AN_SD_MULTI_MATRIX_4_HUE  = 0x03,  //!< SDマルチマトリックス４−色相
        CCU_EXT_AN_SD_MULTI_MATRIX_5_HUE  = 0x04,  //!< SDマルチマトリックス５−色相
        CCU_EXT_AN_SD_MULTI_MATRIX_6_HUE  = 0x05,  //!< SDマルチマトリックス６−色相
        CCU_EXT_AN_SD_MULTI_MATRIX_7_HUE  = 0x06,  //!< SDマルチマトリックス７−色相
        CCU_EXT_AN_SD_MULTI_MATRIX_8_HUE  = 0x07,  //!< SDマルチマトリックス８−色相
        CCU_EXT_AN_SD_MULTI_MATRIX_9_HUE  = 0x08,  //!< SDマルチマトリックス９−色相
        CCU_EXT_AN_SD_MULTI_MATRIX_10_HUE = 0x09,  //!< SDマルチマトリックス１０−色相
        CCU_EXT_AN_SD_MULTI_MATRIX_11_HUE = 0x0A,  //!< SDマルチマトリックス１１−色相
        CCU_EXT_AN_SD_MULTI_MATRIX_12_HUE = 0x0B,  //!< SDマルチマトリックス１２−色相
        CCU_EXT_AN_SD_MULTI_MATRIX_13_HUE = 0x0C,  //!< SDマルチマトリックス１３−色相
        CCU_EXT_AN_SD_MULTI_MATRIX_14_HUE = 0x0D,  //!< SDマルチマトリックス１４−色相
        CCU_EXT_AN_SD_MULTI_MATRIX_15_HUE = 0x0E,  //!< SDマルチマトリックス１５−色相
        CCU_EXT_AN_SD_MULTI_MATRIX_16_HUE = 0x0F,  //!< SDマルチマトリックス１６−色相
        /// <summary>
        /// Saturation addresses start at 0x10, so for the same matrix they are always the hue
        /// address plus 0x10. For example, matrix 5 has hue 0x04 and saturation 0x14, and matrix 16
        /// has 0x0F and 0x1F.
        /// </summary>
        CCU_EXT_AN_SD_MULTI_MATRIX_1_SAT  = 0x10,  //!< SDマルチマトリックス１−色の濃さ
        CCU_EXT_AN_SD_MULTI_MATRIX_2_SAT  = 0x11,  //!< SDマルチマトリックス２−色の濃さ
        CCU_EXT_AN_SD_MULTI_MATRIX_3_SAT  = 0x12,  //!< SDマルチマトリックス３−色の濃さ
        CCU_EXT_AN_SD_MULTI_MATRIX_4_SAT  = 0x13,  //!< SDマルチマトリックス４−色の濃さ
        CCU_EXT_AN_SD_MULTI_MATRIX_5_SAT  = 0x14,  //!< SDマルチマトリックス５−色の濃さ
        CCU_EXT_AN_SD_MULTI_MATRIX_6_SAT  = 0x15,  //!< SDマルチマトリックス６−色の濃さ
        CCU_EXT_AN_SD_MULTI_MATRIX_7_SAT  = 0x16,  //!< SDマルチマトリックス７−色の濃さ
        CCU_EXT_AN_SD_MULTI_MATRIX_8_SAT  = 0x17,  //!< SDマルチマトリックス８−色の濃さ
        CCU_EXT_AN_SD_MULTI_MATRIX_9_SAT  = 0x18,  //!< SDマルチマトリックス９−色の濃さ
        CCU_EXT_AN_SD_MULTI_MATRIX_10_SAT = 0x19,  //!< SDマルチマトリックス１０−色の濃さ
        CCU_EXT_AN_SD_MULTI_MATRIX_11_SAT = 0x1A,  //!< SDマルチマトリックス１１−色の濃さ
        CCU_EXT_AN_SD_MULTI_MATRIX_12_SAT = 0x1B,  //!< SDマルチマトリックス１２−色の濃さ
        CCU_EXT_AN_SD_MULTI_MATRIX_13_SAT = 0x1C,  //!< SDマルチマトリックス１３−色の濃さ
        CCU_EXT_AN_SD_MULTI_MATRIX_14_SAT = 0x1D,  //!< SDマルチマトリックス１４−色の濃さ
        CCU_EXT_AN_SD_MULTI_MATRIX_15_SAT = 0x1E,  //!< SDマルチマトリックス１５−色の濃さ
        CCU_EXT_AN_SD_MULTI_MATRIX_16_SAT = 0x1F   //!< SDマルチマトリックス１６−色の濃さ
    }
}
