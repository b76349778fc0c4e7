namespace Telririx.Common.CnaClassLibrary
{
	/// <summary>
	/// 診断レベルの修飾子
	/// </summary>
	public enum DiagnosisStatus : int
	{
		DIAG_UNDEF = -1,	//!< 未設定
		DIAG_OK,			//!< ダイアグステータスOK
		DIAG_NG,			//!< ダイアグステータスNg
		DIAG_UNKNOWN,		//!< ダイアグステータス 未知
		DIAG_ALL_REQ,		//!< ダイアグステータス 強い警告
		DIAG_REQ,			//!< ダイアグステータス 警告
		DIAG_CARE,			//!< ダイアグステータス 注意
		DIAG_WARNING,		//!< ダイアグステータス ワーニング
		DIAG_STILL,			//!< ダイアグステータス 注意
	};

	/// <summary>
	/// フォーマットコントロールの拡張バージョンタイプ
	/// 00B5:機能制限の拡張性バージョン管理で修正したコマンド用
	/// </summary>
	public enum FormatControlExtVersionType : int
	{
		FCE_NO_VER = 0,
		FCE_VER_1,
	}

	/// <summary>
	/// システム動作解像度
	/// </summary>
	public enum MainResolutionType : int
	{
		MAIN_RESOLUTION_SD = 0,	//!< SD
		MAIN_RESOLUTION_HD,		//!< HD
		MAIN_RESOLUTION_4K,		//!< 4K
		MAIN_RESOLUTION_8K,		//!< 8K
	}
}
