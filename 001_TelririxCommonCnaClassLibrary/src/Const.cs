/*
 * Holds the library's shared enumerations as plain constant declarations, with no methods or
 * state. Several enums reserve -1 for "no status" or invalid data, outside the normal range.
 * Several end in a NUM_OF_ member whose value is one past the last real member. Numeric codes that
 * appear in more than one enum, such as the group codes 17 to 20, are matched only by their
 * literal values, not by a link between the enums.
 */
namespace Telririx.Common.CnaClassLibrary
{
	#region Enum定義

	/// <summary>
	/// マルチフォーマット対応 New 有無
	/// </summary>
	public enum MultiFormatVersionType
	{
		MFN_NO_VER  = 0,	// 非対応
		MFN_OLD_VER = 1,	// 対応（old）
		MFN_NEW_VER  = 2,	// 対応（new）
		/// <summary>
		/// Values rise with each support level, so numeric order follows the listed order from no
		/// support up to VER3.
		/// </summary>
		MFN_NEW_VER2  = 3,	// 対応（new:VER2以降）
		MFN_NEW_VER3  = 4,	// 対応（new:VER3以降）
	}

	public enum MultiFormatPermissionLevel
	{
		MF_PL_UNKNOWN = -1,

		MF_PL_OK = 0,
		MF_PL_CARE,
		MF_PL_WARNING,
		MF_PL_ERROR,

		/// <summary>
		/// Equals 4, one past MF_PL_ERROR, so it counts the levels from 0 up; MF_PL_UNKNOWN at -1
		/// is not counted.
		/// </summary>
		NUM_OF_MF_PL
	};

	public enum MultiFormatStatusType
	{
		MF_NO_STATUS = (-1),

		MF_SYSTEM_STATUS = 0,
		MF_OUTPUT1_STATUS,
		MF_OUTPUT2_STATUS,
		MF_OUTPUT3_STATUS,

		NUM_OF_MF_STATUS
	}

	/// <summary>
	/// マルチフォーマット対応 New 有無(SEMULATION FILE)
	/// </summary>
	public enum MultiFormatNewStatusType
	{
		/// <summary>
		/// The -1 sentinel lies outside the range; MFN_SYSTEM_STATUS is 0, MFN_CAMERA_TRANSMIT 1
		/// and MFN_OUTPUT1_STATUS 2, so output n has the value n + 1.
		/// </summary>
		MFN_NO_STATUS = (-1),

		MFN_SYSTEM_STATUS = 0,
		MFN_CAMERA_TRANSMIT,	// M/S(伝送)
		MFN_OUTPUT1_STATUS,
		MFN_OUTPUT2_STATUS,
		MFN_OUTPUT3_STATUS,
		MFN_OUTPUT4_STATUS,
		MFN_OUTPUT5_STATUS,
		MFN_OUTPUT6_STATUS,
		MFN_OUTPUT7_STATUS,
		MFN_OUTPUT8_STATUS,
		MFN_OUTPUT9_STATUS,
		MFN_OUTPUT10_STATUS,
		MFN_OUTPUT11_STATUS,
		MFN_OUTPUT12_STATUS,
		MFN_OUTPUT13_STATUS,
		MFN_OUTPUT14_STATUS,
		MFN_OUTPUT15_STATUS,
		MFN_OUTPUT16_STATUS,
		MFN_OUTPUT17_STATUS,
		MFN_OUTPUT18_STATUS,
		MFN_OUTPUT19_STATUS,
		MFN_OUTPUT20_STATUS,
		MFN_OUTPUT21_STATUS,
		MFN_OUTPUT22_STATUS,
		MFN_OUTPUT23_STATUS,
		MFN_OUTPUT24_STATUS,
		MFN_OUTPUT25_STATUS,
		MFN_OUTPUT26_STATUS,
		MFN_OUTPUT27_STATUS,
		MFN_OUTPUT28_STATUS,
		MFN_OUTPUT29_STATUS,
		MFN_OUTPUT30_STATUS,
		MFN_OUTPUT31_STATUS,
		MFN_OUTPUT32_STATUS,

		/// <summary>
		/// Equals 34: the system entry, camera transmit and 32 outputs.
		/// </summary>
		NUM_OF_MFN_STATUS
	}

	/// <summary>
	/// リターン設定 情報 種別列挙型
	/// </summary>
	public enum ReturnSettingStatusType
	{
		RSS_NO_STATUS = -1,	// 情報種別無しを示します。
		/// <summary>
		/// Values run from 0 to 7, so RSS_RETURNn has the value n - 1 and works as a zero-based
		/// index.
		/// </summary>
		RSS_RETURN1 = 0,
		RSS_RETURN2,
		RSS_RETURN3,
		RSS_RETURN4,
		RSS_RETURN5,
		RSS_RETURN6,
		RSS_RETURN7,
		RSS_RETURN8,
	}

	/// <summary>
	/// マルチフォーマット アウトポート列挙型
	/// </summary>
	public enum MultiFormatOutPort
	{
		MF_OP_ALL = 0,	// 全ポート
		/// <summary>
		/// Because MF_OP_ALL takes 0, each slot member's value equals its slot number.
		/// </summary>
		MF_OP_SLOT1,	// スロット1
		MF_OP_SLOT2,	// スロット2
		MF_OP_SLOT3,	// スロット3

		NUM_OF_MF_OP
	}

	public enum S700PTP_ID_Type {
			SIDT_UNDEFINED 	=  0,
			SIDT_UNIVERSAL_ID	=  1,
			SIDT_INTERNAL_ID	=  2,
			SIDT_PORT_ID 	=  3,
			SIDT_CAM_GP 	= 17,
			SIDT_PNL_GP 	= 18,
			SIDT_MSU_GP 	= 19,
			SIDT_OTHER_GP 	= 20,
			SIDT_SYS_CAM 	= 24,
			SIDT_SYSTEM 	= 25,
			SIDT_SYS_CAM_GP 	= 26,
			/// <summary>
			/// 31 is binary 11111, which covers every type code from 0 to 26 above; 64 and 128 are
			/// single bits outside that mask, so either can be combined with a type code without
			/// changing the masked bits.
			/// </summary>
			SIDT_ID_MASK	= 31,
			SIDT_SHORT_ID	= 64,
			SIDT_CONTINUE	= 128
	};

	public enum S700pGroupLogicalType
	{
		S700P_GLT_UNDEFINED	= 0,
		S700P_GLT_CAM_GP	= 17,
		S700P_GLT_PNL_GP,
		S700P_GLT_MSU_GP,
		S700P_GLT_OTHER_GP,
		
		/// <summary>
		/// Equals 21, one past S700P_GLT_OTHER_GP, which is not the number of group types because
		/// the members start at 17.
		/// </summary>
		NUM_OF_S700P_GLT 	
	};

    /// <summary>
    /// 設定値制限の列挙型
    /// </summary>
    public enum SettingLimit
    {
        /// <summary>
        /// Members share values, such as several at 1, 96 or 12, so turning a number back into a
        /// name with Enum.ToString or Enum.GetName cannot tell which member was meant.
        /// </summary>
        SL_MIN_CAMERA_COUNT = 1,                        // カメラ数の最小限
        SL_MAX_CAMERA_COUNT = 96,                       // カメラ数の最大値
        SL_DEF_CAMERA_COUNT = 12,                       // カメラ数初期値

        SL_MIN_PANEL_COUNT = 1,                         // パネル台数の最小限
        SL_MAX_PANEL_COUNT = 96,                        // パネル台数の最大値
        SL_DEF_PANEL_COUNT = 12,                        // パネル台数初期値

        SL_MIN_CCU_COUNT = 1,                           // CCU台数の最小値
        SL_MAX_CCU_COUNT = 96,                          // CCU台数の最大値
        SL_DEF_CCU_COUNT = 12,                          // CCU台数初期値

        SL_MIN_MSU_NO = 1,                              // MSU台数の最小値
        SL_MAX_MSU_NO = 96,                             // MSU台数の最大値
        SL_DEF_MSU_NO = 96,                             // MSU台数初期値

        SL_MAX_SCENE_COUNT = 32,                        // １カメラ当たりのシーンファイル数の最大値

        SL_MAX_PREFIX_MATRIX_COUNT = 32,                // プレフィックスパターン　横幅限界値

        SL_MIN_SCAN_COUNT = 2,                          // 走査録総数の最小値
        SL_MAX_SCAN_COUNT = 8,                          // 走査録総数の最大値
        SL_DEF_SCAN_COUNT = 2,                          // 走査録総数初期値

        SL_MIN_RCP_CAMERA_COUNT = 1,                    // RCP表示カメラ数
        SL_MAX_RCP_CAMERA_COUNT = 5,                    // RCP表示カメラ数
    };

    /// <summary>
    /// スロット出力設定項目列挙型
    /// </summary>
    public enum SlotOutputSettingItem
    {
        SLOT_OUTPUT_OETF = 0,                       // OETF
        SLOT_OUTPUT_COLOR_SPACE = 1,                // カラースペース
        SLOT_OUTPUT_SIGNAL_SOURCE = 2,              // 出力信号
        SLOT_OUTPUT_UNDEFINED = 3,                  // 無し
        SLOT_OUTPUT_LOOK = 4,                       // LOOK
    };

    public enum ShutterModeType{
        NONE = 0,       // スライス
        OFF = 1,        // OFF
        SHUTTER = 2,    // 電子式シャッター
        SLS = 3,        // LS（ロールシャッター）
        ECS = 4,        // ECS（ECSシャッター）
    }

	public enum OnOffStat
	{
		/// <summary>
		/// Sits outside the 0 and 1 pair, so invalid data stays distinct from off.
		/// </summary>
		STAT_EOF = -1, // End Of Force:無効なデータ

		STAT_OFF = 0,
		STAT_ON = 1,
	};

	#endregion
}
