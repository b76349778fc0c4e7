namespace Telririx.Common.CameraUtil
{
	/// <summary>
	/// シーンファイルのコマンドグループ（ニー）：_ID はマスク付きスイッチ(41)・アナログ(35)、_BASE_ID はスイッチ(33)
	/// </summary>
	public enum ParamId
	{
		KNEE_FUNC_1_ID = 41,
		KNEE_FUNC_1_BASE_ID = 33,
		KNEE_FUNC_4_ID = 41,
		KNEE_FUNC_4_BASE_ID = 33,
		KNEE_POINT_ID = 35,
		KNEE_POINT_RED_ID = 35,
		KNEE_POINT_GREEN_ID = 35,
		KNEE_POINT_BLUE_ID = 35,
		KNEE_SLOPE_ID = 35,
		KNEE_SLOPE_RED_ID = 35,
		KNEE_SLOPE_GREEN_ID = 35,
		KNEE_SLOPE_BLUE_ID = 35,
		KNEE_POINT_LIMIT_ID = 35,
		KNEE_SLOPE_AUTO_ID = 35,
		KNEE_FUNC_8_ID = 35,
	}

	/// <summary>
	/// シーンファイルのコマンドアドレス（ニー）
	/// </summary>
	public static class ParamItem
	{
		public enum BitItem
		{
			KNEE_FUNC_1_ID = 0x81,
			KNEE_FUNC_1_BASE_ID = 0x81,
			KNEE_FUNC_4_ID = 0x90,
			KNEE_FUNC_4_BASE_ID = 0x90,
		}

		public enum AnItem
		{
			KNEE_POINT_ID = 0x14,
			KNEE_POINT_RED_ID = 0x15,
			KNEE_POINT_GREEN_ID = 0x16,
			KNEE_POINT_BLUE_ID = 0x17,
			KNEE_SLOPE_ID = 0x18,
			KNEE_SLOPE_RED_ID = 0x19,
			KNEE_SLOPE_GREEN_ID = 0x1A,
			KNEE_SLOPE_BLUE_ID = 0x1B,
			KNEE_POINT_LIMIT_ID = 0xC4,
			KNEE_SLOPE_AUTO_ID = 0xC5,
			KNEE_FUNC_8_ID = 0xFB,
		}
	}
}
