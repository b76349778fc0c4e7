namespace Telririx.Common.CnaClassLibrary
{
	/// <summary>
	/// 装置の制御不可となる状態
	/// </summary>
	public enum FtStat : int
	{
		FTSTAT_IDLE = 0,
		FTSTAT_EXECUTING,
		FTSTAT_INTERRUPT,
		FTSTAT_SUCCESS,
		FTSTAT_FAILURE
	}

	/// <summary>
	/// ファイル種別
	/// </summary>
	public enum FileStatus : int
	{
		FILE_CTRL_CANCEL,       //! ファイル操作の強制キャンセル (VideoIF のエラー等の場合)
		FILE_INITIALIZE,        //! 初期化の実行
		FILE_RECALL,            //! データのリコールを実行
		FILE_STORE,             //! データのストアを実行
		FILE_DELETE,            //! データの消去を実行
		FILE_RECALL_CANCEL,     //! データのリコールをキャンセル
		FILE_REQUEST,           //! ＣＣＵからのリコール要求時
		FILE_NOW_RECALLED,      //! データのリコール中
		CAM_FILE_EXIST,         //! ＣＡＭデータ有り
		FILE_NOT_EXIST,         //! ［データなし］
		FILE_NO_ILLIGAL,        //! 不当なファイル番号指定
		FILE_NO,                //! ファイル番号
		FILE_BUSY,              //! 初期化、リコール、ストア、消去実行中
		FILE_UPDATED,           //! ストアによって更新された結果(（  ））
		FILE_RECALL_RELEASE,    //! リコールを解除した結果する
		FILE_NOT_RECALLED,       //! リコールされていない

		NUM_OF_FILE_STATUS      //! ファイル種別の数

	}

	/// <summary>
	/// ファイル種別
	/// </summary>
	public enum FileStoreRecallExecStatus : int
	{
		NONE,       //! 未定義

		EXEC,       //! ストア・リコール実行前
		SUCCESS,    //! ストア・リコール成功後
		FAILURE     //! ストア・リコール失敗後
	}

	/// <summary>
	/// キャラクターパターンの種別
	/// </summary>
	public enum KindOfCharcterPattern : int
	{
		CP_KIND_NONE = 0x00,	//! 現在のキャラクタパターンは無い
		CP_KIND_CCU_CBARS = 0x40,//! CCU Cバーキャラクタパターン、  0100 0000b	
		// ファイル名 (行: ファイル番号): このプロジェクトの割り当て
		CP_KIND_LENS_FILE_NAME = 0x01,				//! レンズファイル名
		CP_KIND_CONVERTER_FILE_NAME = 0x02,			//! コンバーターファイル名
		CP_KIND_SR_LIVE_METADATA_FILE_NAME = 0x03,	//! SR Live メタデータファイル名
	}

	/// <summary>
	/// マルチフォーマット２用信号料杯の状態の定義
	/// TELRIRIX 801-01 7-1-3	アクセス要求に対する返信コマンドの設定(CMDID_MF2_REQ) (1)番
	/// // UIマップ 4.4 照合の設定	RD/RSのビットを参照
	/// </summary>
	public enum MultiFormat2StatusType : int
	{
		MF2_NO_STATUS = -1,     // 未定義値
		MF2_CAMERA_TRANSMIT = 0,/*! カメラ信号送出   00 0000 0b	*/
		MF2_OUTPUT1_STATUS,		/*! 番号１出力信号     00 0000 0b	*/
		MF2_OUTPUT2_STATUS,		/*! 番号２出力信号     00 0000 0b	*/
		MF2_OUTPUT3_STATUS,		/*! 番号３出力信号     00 0000 0b	*/
		MF2_OUTPUT4_STATUS,		/*! 番号４出力信号     00 0000 0b	*/
		MF2_OUTPUT5_STATUS,		/*! 番号５出力信号     00 0000 0b	*/
		MF2_OUTPUT6_STATUS,		/*! 番号６出力信号     00 0000 0b	*/
		MF2_OUTPUT7_STATUS,		/*! 番号７出力信号     00 0000 0b	*/
		MF2_OUTPUT8_STATUS,		/*! 番号８出力信号     00 0000 0b	*/
		MF2_OUTPUT9_STATUS,		/*! 番号９出力信号     00 0000 0b	*/
		MF2_OUTPUT10_STATUS,    /*! 番号１０出力信号   00 0000 0b	*/
		MF2_OUTPUT11_STATUS,    /*! 番号１１出力信号   00 0000 0b	*/
		MF2_OUTPUT12_STATUS,    /*! 番号１２出力信号   00 0000 0b	*/
		MF2_OUTPUT13_STATUS,    /*! 番号１３出力信号   00 0000 0b	*/
		MF2_OUTPUT14_STATUS,    /*! 番号１４出力信号   00 0000 0b	*/
		MF2_OUTPUT15_STATUS,    /*! 番号１５出力信号   00 0000 0b	*/
		MF2_OUTPUT16_STATUS,    /*! 番号１６出力信号   00 0000 0b	*/
		MF2_OUTPUT17_STATUS,    /*! 番号１７出力信号   00 0000 0b	*/
		MF2_OUTPUT18_STATUS,    /*! 番号１８出力信号   00 0000 0b	*/
		MF2_OUTPUT19_STATUS,    /*! 番号１９出力信号   00 0000 0b	*/
		MF2_OUTPUT20_STATUS,    /*! 番号２０出力信号   00 0000 0b	*/
		MF2_OUTPUT21_STATUS,    /*! 番号２１出力信号   00 0000 0b	*/
		MF2_OUTPUT22_STATUS,    /*! 番号２２出力信号   00 0000 0b	*/
		MF2_OUTPUT23_STATUS,    /*! 番号２３出力信号   00 0000 0b	*/
		MF2_OUTPUT24_STATUS,    /*! 番号２４出力信号   00 0000 0b	*/
		MF2_OUTPUT25_STATUS,    /*! 番号２５出力信号   00 0000 0b	*/
		MF2_OUTPUT26_STATUS,    /*! 番号２６出力信号   00 0000 0b	*/
		MF2_OUTPUT27_STATUS,    /*! 番号２７出力信号   00 0000 0b	*/
		MF2_OUTPUT28_STATUS,    /*! 番号２８出力信号   00 0000 0b	*/
		MF2_OUTPUT29_STATUS,    /*! 番号２９出力信号   00 0000 0b	*/
		MF2_OUTPUT30_STATUS,    /*! 番号３０出力信号   00 0000 0b	*/
		MF2_OUTPUT31_STATUS,    /*! 番号３１出力信号   00 0000 0b	*/
		MF2_OUTPUT32_STATUS,    /*! 番号３２出力信号   00 0000 0b	*/

		NUM_OF_MF2_STATUS       /*! マルチフォーマットステータスの数 */
	}

	/// <summary>
	/// コマンドパケットポジション
	/// </summary>
	public enum CommandPosition : int
	{
		COM_LENGTH = 0, ///< データ長
		S700P_LEN_WIDTH = 1,
		COM_GROUP = 1,   ///< グループ
		COM_ADDRESS = 2,   ///< アドレス
		COM_DATA0 = 3,   ///< データ０
		COM_DATA1 = 4,   ///< データ１
		COM_V_FUNCTION = 2,   ///< 可変長：機能番号
		COM_V_LEN = 3,   ///< 可変長：データ長
		COM_V_DATA = 4,   ///< 可変長：データ（開始）

		COM_FILE_GROUP = 0,		///< ファイル系 グループ
		COM_FILE_ADDRESS = 1,		///< アドレス
		COM_FILE_DATA0 = 2,		///< データ０
		COM_FILE_DATA1 = 3,		///< データ１

		COM_FILE_V_FUNCTION = 1,		///< ファイル系　可変長：機能番号
		COM_FILE_V_LEN = 2,		///< ファイル系　可変長：データ長
		COM_FILE_V_DATA = 3		///< ファイル系　可変長：データ（開始） 
	}

	/// <summary>
	/// コマンド処理の修飾子
	/// </summary>
	public enum CommandModifier : int
	{
		CM_REL = 0,	///< 増減処理
		CM_ABS,			///< 絶対値処理
		CM_CLEAR		///！< クリア処理
	}

	/// <summary>
	/// アドレス修飾 (bool all 版が渡す値: 0 / CNU_SWITCH_ABS / 98)
	/// </summary>
	public enum AddressModifier : byte
	{
		NONE = 0,				///< 自カメラ
		ADR_SEL_BROADCAST = 97,	///< CNUスイッチで選択中の全カメラ (CNU_SWITCH_ABS)
		ADR_BROADCAST = 98		///< 全カメラ
	}

	/// <summary>
	/// コマンドID
	/// </summary>
	public enum CommandId : int
	{
		CMDID_CHUFUNC01 = 0,                //!< CH-A/U 機能設定01
		CMDID_CHUFUNC02,                    //!< CH-A/U 機能設定02
		CMDID_CHUFUNC03,                    //!< CH-A/U 機能設定03
		CMDID_CHUFUNC04,                    //!< CH-A/U 機能設定04
		CMDID_CHUFUNC05,                    //!< CH-A/U 機能設定05
		CMDID_CHUFUNC06,                    //!< CH-A/U 機能設定06
		CMDID_CHUFUNC07,                    //!< CH-A/U 機能設定07
		CMDID_CHUFUNC08,                    //!< CH-A/U 機能設定08
		CMDID_CCUFUNC00,                    //!< CCU機能設定00
		CMDID_CCUFUNC01,                    //!< CCU機能設定01
		CMDID_CCUSDFUNC01,                  //!< CCU SD用機能設定 01
		CMDID_CCUSDFUNC02,                  //!< CCU SD用機能設定 02
		CMDID_CCUSDFUNC03,                  //!< CCU SD用機能設定 03
		CMDID_CCUSDFUNC07,                  //!< CCU SD用機能設定 07
		CMDID_CCUMODE00,                    //!< CCU動作モード設定
		CMDID_CCUINCOMCTRL,                 //!< CCU側からのインカム制御
		CMDID_CHUMODE00,                    //!< CHU動作モード設定00
		CMDID_CHUMODE01,                    //!< CHU動作モード設定01
		CMDID_CHUMODE02,                    //!< CHU動作モード設定02
		CMDID_CHUMODE03,                    //!< CHU動作モード設定03
		CMDID_CHUMODE04,                    //!< CHU動作モード設定04
		CMDID_CHUMODE05,                    //!< CHU動作モード設定05
		CMDID_CHUSYSTEMMODE00,              //!< システム動作モード設定(を知らせるためのコマンド。変更には使えない)
		CMDID_CHUBCFORMATMODE,              //!<			ブラックキャプチャ視聴モードセット（をキー入力時）
		CMDID_SKINDETAILCH,                 //!< スキンディテール切換え制御
		CMDID_SKINDETAILGATECH,             //!< スキンディテールゲイン切換え制御
		CMDID_CHUTESTSIGNAL,                //!< テスト信号設定
		CMDID_CAMPWCTRL,                    //!< カメラＰｗ切換え制御
		CMDID_EXTMODELCODEREQ,              //!< 拡張機種コード照合
		CMDID_MODELNAMEREQ,                 //!< 機種名照合
		CMDID_CACATEGORY,                   //!< カメラ種別通知
		CMDID_CCUOPTICALLEVELREQ,           //!< CCU光学レベル照合（6.1.CCU用）
		CMDID_CHUAUTOSETUPREQ,              //!< オートセットアップ自動調整状態照合
		CMDID_CCUCAMERANUMBERREQ,           //!< CCUカメラ番号照合
		CMDID_CCUDIAGNOSISREQ,              //!< CCUダイアグ要因照合
		CMDID_CHUOPTICALLEVELREQ,           //!< CHU光学レベル照合（6.2.CHU用）
		CMDID_CHUCAMERANUMBERREQ,           //!< CHUカメラ番号照合
		CMDID_CHUDIAGNOSISREQ,              //!< CHUダイアグ要因照合
		CMDID_CHUFLICKERREDUCE,             //!< フリッカリデュース機能
		CMDID_CHUASSIGNABLE,                //!< アサイナブルスイッチ
		CMDID_CCUCROPDISPLAY,				//！< CCU側クロップエリアの指定
		CMDID_CCUCROPCONTROL,				//！< CCU側制御クロップエリア
		CMDID_CHARACTERDISPLAYPAGE,			//！< CHU側文字情報表示用ページ切替
		CMDID_MAXCHARACTERDISPLAYPAGE,		//！< CHU側情報表示の最大ページ値（ページ数）

		//! CCUからのアナログ信号状態通知
		CMDID_CCUMULTIANALOGSTATUSREQ,			//!< CCUからのアナログ信号状態通知(を知らせるためのコマンド。変更には使えない)

		// Commands for CHU ///////////////////////////////////////
		//  CHU FUNCTIONS
		CMDID_BLACKGAMMARGBRANGE,			//!< black gamma R/G/B range
		CMDID_BLACKGAMMAR,					//!< black gamma R
		CMDID_BLACKGAMMAG,					//!< black gamma G
		CMDID_BLACKGAMMAB,					//!< black gamma B
		CMDID_BLACKGAMMAMASTER,				//!< black gamma master
		CMDID_BLACKR,						//!< black R
		CMDID_BLACKG,						//!< black G
		CMDID_BLACKB,						//!< black B
		CMDID_BLACKMASTER,					//!< black master
		CMDID_CCSLEVEL,						//!< center chroma suppress level
		CMDID_DETAILLEVEL,					//!< detail level
		CMDID_DETAILLIMITER,				//!< detail limiter
		CMDID_DETAILCRISPENING,				//!< detail crispening
		CMDID_DETAILLEVELDEP,				//!< detail level dependency
		CMDID_DETAILHVRATIO,				//!< detail H/V ratio
		CMDID_DETAILFREQUENCY,				//!< detail frequency
		CMDID_DETAILMIXRATIO,				//!< detail mix ratio
		CMDID_DETAILDETAILCOMB,				//!< detail detail comb
		CMDID_DETAILWLIMITER,				//!< detail W limiter
		CMDID_DETAILBLIMITER,				//!< detail B limiter
		CMDID_DETAILFINE,				    //!< detail fine
		CMDID_DETAILKNEEAPERTURE,			//!< detail knee aperture
		CMDID_FLARER,						//!< flare R
		CMDID_FLAREG,						//!< flare G
		CMDID_FLAREB,						//!< flare B
		CMDID_FLAREMASTER,					//!< flare master
		CMDID_GAINMASTERDB,					//!< gain master dB
		CMDID_GAINMASTER,					//!< gain master
		CMDID_GAMMASTEP,					//!< gamma step
		CMDID_GAMMAR,						//!< gamma r
		CMDID_GAMMAG,						//!< gamma G
		CMDID_GAMMAB,						//!< gamma B
		CMDID_GAMMAMASTER,					//!< gamma master
		CMDID_GAMMATABLETYPE,				//!< gamma table type
		CMDID_GAMMATABLESTANDARD,			//!< gamma table standard
		CMDID_GAMMATABLESPECIAL,			//!< gamma table special
		CMDID_GAMMATABLEHYPER,				//!< gamma table hyper
		CMDID_GAMMATABLEUSER,				//!< gamma table user
		CMDID_IRIS,							//!< iris
		CMDID_LENSEXTENDER,					//!< lens extender
		CMDID_DIGITALEXTENDER,				//!< digital extender
		CMDID_AUTOIRISLEVEL,				//!< auto iris level
		CMDID_AUTOIRISAPLRATIO,				//!< auto iris APL ratio
		CMDID_AUTOIRISGAINP,				//!< auto iris gain P
		CMDID_AUTOIRISWINDOWPATTERN,		//!< auto iris window pattern
		CMDID_KNEEPOINTR,					//!< kneepoint R
		CMDID_KNEEPOINTG,					//!< kneepoint G
		CMDID_KNEEPOINTB,					//!< kneepoint B
		CMDID_KNEEPOINTMASTER,				//!< kneepoint master
		CMDID_KNEESLOPER,					//!< kneeslope R
		CMDID_KNEESLOPEG,					//!< kneeslope G
		CMDID_KNEESLOPEB,					//!< kneeslope B
		CMDID_KNEESLOPEMASTER,				//!< kneeslope master
		CMDID_AUTOKNEEPOINTLIMIT,			//!< auto kneepoint limit
		CMDID_AUTOKNEESLOPE,				//!< auto kneeslope
		CMDID_SOFTKNEERADIUS,				//!< soft knee radius
		CMDID_KNEESAT,						//!< kneesat
		CMDID_LOWKEYSATRANGE,				//!< low key sat range
		CMDID_LOWKEYSATLEVEL,				//!< low key sat level
		CMDID_MATRIXPRESETMATRIX,			//!< matrix preset matrix
		CMDID_MATRIXRG,						//!< matrix RG
		CMDID_MATRIXGB,						//!< matrix GB
		CMDID_MATRIXBR,						//!< matrix BR
		CMDID_MATRIXGR,						//!< matrix GR
		CMDID_MATRIXBG,						//!< matrix BG
		CMDID_MATRIXRB,						//!< matrix RB
		CMDID_MATRIXHUE0,					//!< matrix hue0
		CMDID_MATRIXHUE1,					//!< matrix hue1
		CMDID_MATRIXHUE2,					//!< matrix hue2
		CMDID_MATRIXHUE3,					//!< matrix hue3
		CMDID_MATRIXHUE4,					//!< matrix hue4
		CMDID_MATRIXHUE5,					//!< matrix hue5
		CMDID_MATRIXHUE6,					//!< matrix hue6
		CMDID_MATRIXHUE7,					//!< matrix hue7
		CMDID_MATRIXHUE8,					//!< matrix hue8
		CMDID_MATRIXHUE9,					//!< matrix hue9
		CMDID_MATRIXHUE10,					//!< matrix hue10
		CMDID_MATRIXHUE11,					//!< matrix hue11
		CMDID_MATRIXHUE12,					//!< matrix hue12
		CMDID_MATRIXHUE13,					//!< matrix hue13
		CMDID_MATRIXHUE14,					//!< matrix hue14
		CMDID_MATRIXHUE15,					//!< matrix hue15
		CMDID_MATRIXSATURATION0,			//!< matrix saturation0
		CMDID_MATRIXSATURATION1,			//!< matrix saturation1
		CMDID_MATRIXSATURATION2,			//!< matrix saturation2
		CMDID_MATRIXSATURATION3,			//!< matrix saturation3
		CMDID_MATRIXSATURATION4,			//!< matrix saturation4
		CMDID_MATRIXSATURATION5,			//!< matrix saturation5
		CMDID_MATRIXSATURATION6,			//!< matrix saturation6
		CMDID_MATRIXSATURATION7,			//!< matrix saturation7
		CMDID_MATRIXSATURATION8,			//!< matrix saturation8
		CMDID_MATRIXSATURATION9,			//!< matrix saturation9
		CMDID_MATRIXSATURATION10,			//!< matrix saturation10
		CMDID_MATRIXSATURATION11,			//!< matrix saturation11
		CMDID_MATRIXSATURATION12,			//!< matrix saturation12
		CMDID_MATRIXSATURATION13,			//!< matrix saturation13
		CMDID_MATRIXSATURATION14,			//!< matrix saturation14
		CMDID_MATRIXSATURATION15,			//!< matrix saturation15
		CMDID_MATRIXGATEPHASE,				//!< matrix gate phase

		CMDID_MONOCOLORSATURATION,			//!< monocolor saturation
		CMDID_MONOCOLORHUE,					//!< monocolor hue
		CMDID_NSLEVELMODE,					//!< NS Level mode
		CMDID_FILTERND,						//!< ND filter
		CMDID_FILTERCC,						//!< CC filter
		CMDID_CCU_SATURATION,				//!< CCU saturation
		CMDID_CHU_SATURATION,				//!< CHU saturation
		CMDID_SHUTTERSLSSELECT,				//!< shutter slowshutter select
		CMDID_SHUTTERSELECT,				//!< shutter select
		CMDID_SHUTTERECSFREQUENCY,			//!< shutter ecs frequency
		CMDID_SHUTTEREVSDATA,				//!< shutter fext data
		CMDID_SKINDETAIL1LEVEL,				//!< skindetail1 level
		CMDID_SKINDETAIL1PHASE,				//!< skindetail1 phase
		CMDID_SKINDETAIL1WIDTH,				//!< skindetail1 width
		CMDID_SKINDETAIL1SATURATION,		//!< skindetail1 saturation
		CMDID_SKINDETAIL2LEVEL,				//!< skindetail2 level
		CMDID_SKINDETAIL2PHASE,				//!< skindetail2 phase
		CMDID_SKINDETAIL2WIDTH,				//!< skindetail2 width
		CMDID_SKINDETAIL2SATURATION,		//!< skindetail2 saturation
		CMDID_SKINDETAIL3LEVEL,				//!< skindetail3 level
		CMDID_SKINDETAIL3PHASE,				//!< skindetail3 phase
		CMDID_SKINDETAIL3WIDTH,				//!< skindetail3 width
		CMDID_SKINDETAIL3SATURATION,		//!< skindetail3 saturation
		CMDID_SKINDETAIL_ZOOMLINK_TELE,     //!< skindetail zoomlink tele
		CMDID_SKINDETAIL_ZOOMLINK_WIDE,     //!< skindetail zoomlink wide
		CMDID_VMODSAWR,						//!< VMOD SAW R
		CMDID_VMODSAWG,						//!< VMOD SAW G
		CMDID_VMODSAWB,						//!< VMOD SAW B
		CMDID_VMODSAWMASTER,				//!< VMOD SAW master
		CMDID_WHITECLIPR,					//!< whiteclip R
		CMDID_WHITECLIPG,					//!< whiteclip G
		CMDID_WHITECLIPB,					//!< whiteclip B
		CMDID_WHITECLIPMASTER,				//!< whiteclip master
		CMDID_WHITER,						//!< white R
		CMDID_WHITEG,						//!< white G
		CMDID_WHITEB,						//!< white B
		CMDID_WHITECOLORTEMPBALANCE,		//!< white balance
		CMDID_WHITECOLORTEMPCTEMP,			//!< white colortemp
		CMDID_FLICKERREDUCTIONMODE,			//!< flicker reduction mode
		CMDID_FLICKERREDUCTIONAREA,			//!< flicker reduction area
		CMDID_FLICKERREDUCTIONAVERAGEMODE,	//!< flicker reduction average mode
		CMDID_FLICKERREDUCTIONGAINMASTER,	//!< flicker reduction gain master
		CMDID_FLICKERREDUCTIONOFFSETMASTER,	//!< flicker reduction offset master
		CMDID_FLICKERREDUCTIONACM,			//!< flicker reduction ACM
		CMDID_FLICKERREDUCTIONLIGHT,		//!< flicker reduction light

		// Commands for SDI direct ////////////////////////////////
		CMDID_SDGAMMAMASTER,				//!< sd gamma master
		CMDID_SDMATRIXRG,					//!< sd matrix rg
		CMDID_SDMATRIXGB,					//!< sd matrix gb
		CMDID_SDMATRIXBR,					//!< sd matrix br
		CMDID_SDMATRIXRB,					//!< sd matrix rb
		CMDID_SDMATRIXGR,					//!< sd matrix gr
		CMDID_SDMATRIXBG,					//!< sd matrix bg
		CMDID_SDMATRIXHUE0,					//!< sd matrix hue0
		CMDID_SDMATRIXHUE1,					//!< sd matrix hue1
		CMDID_SDMATRIXHUE2,					//!< sd matrix hue2
		CMDID_SDMATRIXHUE3,					//!< sd matrix hue3
		CMDID_SDMATRIXHUE4,					//!< sd matrix hue4
		CMDID_SDMATRIXHUE5,					//!< sd matrix hue5
		CMDID_SDMATRIXHUE6,					//!< sd matrix hue6
		CMDID_SDMATRIXHUE7,					//!< sd matrix hue7
		CMDID_SDMATRIXHUE8,					//!< sd matrix hue8
		CMDID_SDMATRIXHUE9,					//!< sd matrix hue9
		CMDID_SDMATRIXHUE10,				//!< sd matrix hue10
		CMDID_SDMATRIXHUE11,				//!< sd matrix hue11
		CMDID_SDMATRIXHUE12,				//!< sd matrix hue12
		CMDID_SDMATRIXHUE13,				//!< sd matrix hue13
		CMDID_SDMATRIXHUE14,				//!< sd matrix hue14
		CMDID_SDMATRIXHUE15,				//!< sd matrix hue15
		CMDID_SDMATRIXSATURATION0,			//!< sd matrix saturation0
		CMDID_SDMATRIXSATURATION1,			//!< sd matrix saturation1
		CMDID_SDMATRIXSATURATION2,			//!< sd matrix saturation2
		CMDID_SDMATRIXSATURATION3,			//!< sd matrix saturation3
		CMDID_SDMATRIXSATURATION4,			//!< sd matrix saturation4
		CMDID_SDMATRIXSATURATION5,			//!< sd matrix saturation5
		CMDID_SDMATRIXSATURATION6,			//!< sd matrix saturation6
		CMDID_SDMATRIXSATURATION7,			//!< sd matrix saturation7
		CMDID_SDMATRIXSATURATION8,			//!< sd matrix saturation8
		CMDID_SDMATRIXSATURATION9,			//!< sd matrix saturation9
		CMDID_SDMATRIXSATURATION10,			//!< sd matrix saturation10
		CMDID_SDMATRIXSATURATION11,			//!< sd matrix saturation11
		CMDID_SDMATRIXSATURATION12,			//!< sd matrix saturation12
		CMDID_SDMATRIXSATURATION13,			//!< sd matrix saturation13
		CMDID_SDMATRIXSATURATION14,			//!< sd matrix saturation14
		CMDID_SDMATRIXSATURATION15,			//!< sd matrix saturation15
		CMDID_SDDETAILLEVEL,				//!< sd detail level
		CMDID_SDDETAILLIMITER,				//!< sd detail limiter
		CMDID_SDDETAILWLIMITER,				//!< sd detail W limiter
		CMDID_SDDETAILBLIMITER,				//!< sd detail B limiter
		CMDID_SDDETAILCRISPENING,			//!< sd detail crispening
		CMDID_SDDETAILHFREQUENCY,			//!< sd detail hfrequency
		CMDID_SDDETAILHVRATIO,				//!< sd detail HV ratio
		CMDID_SDDETAILLEVELDEPEND,			//!< sd detail level depend
		CMDID_SDDETAILCOMB,					//!< sd detail comb
		CMDID_CROSSCOLORREDUCELEVEL,		//!< cross color reduce level
		CMDID_CROSSCOLORREDUCECORING,		//!< cross color reduce coring

		// Commands for SHD chart information /////////////////////
		CMDID_WHITESHDHSAWR,				//!< white shading horizontal saw r
		CMDID_WHITESHDHSAWG,				//!< white shading horizontal saw g
		CMDID_WHITESHDHSAWB,				//!< white shading horizontal saw b
		CMDID_WHITESHDHPARAR,				//!< white shading horizontal para r
		CMDID_WHITESHDHPARAG,				//!< white shading horizontal para g
		CMDID_WHITESHDHPARAB,				//!< white shading horizontal para b
		CMDID_WHITESHDVSAWR,				//!< white shading vertical saw r
		CMDID_WHITESHDVSAWG,				//!< white shading vertical saw g
		CMDID_WHITESHDVSAWB,				//!< white shading vertical saw b
		CMDID_WHITESHDVPARAR,				//!< white shading vertical para r
		CMDID_WHITESHDVPARAG,				//!< white shading vertical para g
		CMDID_WHITESHDVPARAB,				//!< white shading vertical para b

		CMDID_BLACKSHDHSAWR,				//!< black shading horizontal saw r
		CMDID_BLACKSHDHSAWG,				//!< black shading horizontal saw g
		CMDID_BLACKSHDHSAWB,				//!< black shading horizontal saw b
		CMDID_BLACKSHDHPARAR,				//!< black shading horizontal para r
		CMDID_BLACKSHDHPARAG,				//!< black shading horizontal para g
		CMDID_BLACKSHDHPARAB,				//!< black shading horizontal para b
		CMDID_BLACKSHDVSAWR,				//!< black shading vertical saw r
		CMDID_BLACKSHDVSAWG,				//!< black shading vertical saw g
		CMDID_BLACKSHDVSAWB,				//!< black shading vertical saw b
		CMDID_BLACKSHDVPARAR,				//!< black shading vertical para r
		CMDID_BLACKSHDVPARAG,				//!< black shading vertical para g
		CMDID_BLACKSHDVPARAB,				//!< black shading vertical para b

		CMDID_BLACKSETR,					//!< black shading set r
		CMDID_BLACKSETG,					//!< black shading set g
		CMDID_BLACKSETB,					//!< black shading set b

		// Commands for CCU multi format section ///////////////////
		CMDID_ATWSPEED,						//!< auto tracking white speed

		// Commands for CHU OHB(Optical Black) ////////////////////
		CMDID_OHBMATRIXRG,					//!< OHB matrix rg
		CMDID_OHBMATRIXGB,					//!< OHB matrix gb
		CMDID_OHBMATRIXBR,					//!< OHB matrix br
		CMDID_OHBMATRIXRB,					//!< OHB matrix rb
		CMDID_OHBMATRIXGR,					//!< OHB matrix gr
		CMDID_OHBMATRIXBG,					//!< OHB matrix bg
		CMDID_OHBMATRIXHUE0,				//!< OHB matrix hue0
		CMDID_OHBMATRIXHUE1,				//!< OHB matrix hue1
		CMDID_OHBMATRIXHUE2,				//!< OHB matrix hue2
		CMDID_OHBMATRIXHUE3,				//!< OHB matrix hue3
		CMDID_OHBMATRIXHUE4,				//!< OHB matrix hue4
		CMDID_OHBMATRIXHUE5,				//!< OHB matrix hue5
		CMDID_OHBMATRIXHUE6,				//!< OHB matrix hue6
		CMDID_OHBMATRIXHUE7,				//!< OHB matrix hue7
		CMDID_OHBMATRIXHUE8,				//!< OHB matrix hue8
		CMDID_OHBMATRIXHUE9,				//!< OHB matrix hue9
		CMDID_OHBMATRIXHUE10,				//!< OHB matrix hue10
		CMDID_OHBMATRIXHUE11,				//!< OHB matrix hue11
		CMDID_OHBMATRIXHUE12,				//!< OHB matrix hue12
		CMDID_OHBMATRIXHUE13,				//!< OHB matrix hue13
		CMDID_OHBMATRIXHUE14,				//!< OHB matrix hue14
		CMDID_OHBMATRIXHUE15,				//!< OHB matrix hue15
		CMDID_OHBMATRIXSATURATION0,			//!< OHB matrix saturation0
		CMDID_OHBMATRIXSATURATION1,			//!< OHB matrix saturation1
		CMDID_OHBMATRIXSATURATION2,			//!< OHB matrix saturation2
		CMDID_OHBMATRIXSATURATION3,			//!< OHB matrix saturation3
		CMDID_OHBMATRIXSATURATION4,			//!< OHB matrix saturation4
		CMDID_OHBMATRIXSATURATION5,			//!< OHB matrix saturation5
		CMDID_OHBMATRIXSATURATION6,			//!< OHB matrix saturation6
		CMDID_OHBMATRIXSATURATION7,			//!< OHB matrix saturation7
		CMDID_OHBMATRIXSATURATION8,			//!< OHB matrix saturation8
		CMDID_OHBMATRIXSATURATION9,			//!< OHB matrix saturation9
		CMDID_OHBMATRIXSATURATION10,		//!< OHB matrix saturation10
		CMDID_OHBMATRIXSATURATION11,		//!< OHB matrix saturation11
		CMDID_OHBMATRIXSATURATION12,		//!< OHB matrix saturation12
		CMDID_OHBMATRIXSATURATION13,		//!< OHB matrix saturation13
		CMDID_OHBMATRIXSATURATION14,		//!< OHB matrix saturation14
		CMDID_OHBMATRIXSATURATION15,		//!< OHB matrix saturation15

		// Commands for CCU macro commands            /////////////
		CMDID_MICROPHONEGAINCHANNEL1SELECT,	//!< microphone gain channel 1 select
		CMDID_MICROPHONEGAINCHANNEL2SELECT,	//!< microphone gain channel 2 select

		//	 Commands for EFP phase setup ////////////////////////////////
		CMDID_PHASEHSTEP,					//!< phase step(0-1 wave)
		CMDID_PHASEHCOARSE,					//!< phase center H coarse
		CMDID_PHASEHFINE,					//!< phase center H fine
		CMDID_PHASESC,						//!< phase sc
		CMDID_PHASEBURSTFLAG,				//!< phase burst flag

		//	 Commands for output control /////////////////////////////////
		CMDID_MONITOROUTPUTGATEMARKER,		//!< monitor output gate marker
		CMDID_MONITOROUTPUT43MODLEVEL,		//!< monitor output 43mod level
		CMDID_INTERPOLATIONH,				//!< interpolation  H
		CMDID_INTERPOLATIONV,				//!< interpolation V
		CMDID_ASPECTRATIOLETTERBOXMODE,		//!< aspectratioletterbox mode
		CMDID_ASPECTRATIOCROPPOSITION,		//!< aspectratiocrop position
		CMDID_CAMERAFANMODE,				//!< camera fan mode

		//	 Commands for virtual detail control //////////////////////////
		CMDID_VDETAILCREATIONMODE,			//!< vdetail creation mode

		//	 Commands for EFP chroma bandwidth manage /////////////////////
		CMDID_CHROMABWMNG,					//!< chroma bandwidth manage

		//	 Commands for CCU operation panel /////////////////////////////
		CMDID_OP_MESSAGE,					//!< オペパネ CHU情報	コメント表示

		// 各オペレーションパネルA～Lの通信周期に３秒以内に更新する項目
		CMDID_OP_INDNORM00,					//!< オペパネ 照合部 照合信号	番組送出中			（Ａライトのオン・オフ）	
		CMDID_OP_INDNORM01,					//!< オペパネ 照合部 照合信号	M/Eの送出			（Ｂライトのオン・オフ）	
		CMDID_OP_INDNORM02,					//!< オペパネ 照合部 照合信号	VTR記録動作			（Ｃライトのオン・オフ）	
		CMDID_OP_INDNORM03,					//!< オペパネ 照合部 照合信号	ALL W/B				（Ｄライトのオン・オフ）	
		CMDID_OP_INDNORM04,					//!< オペパネ 照合部 照合信号	テスト波表示中		（Ｅライトのオン・オフ）	
		CMDID_OP_INDNORM05,					//!< オペパネ 照合部 照合信号	二系統対象の選択	（Ｆライトのオン・オフ）	
		CMDID_OP_INDNORM06,					//!< オペパネ 照合部 照合信号	各カメラの対象		（Ｇライトのオン・オフ）	
		CMDID_OP_INDNORM07,					//!< オペパネ 照合部 照合信号	全選択点滅			（Ｈライトのオン・オフ）	
		CMDID_OP_INDNORM08,					//!< オペパネ 照合部 照合信号	共有対象表示中		（Ｍライトのオン・オフ）	

		// Ｖ．Ｆ．０１～０９の通信周期ごとに３秒以内に更新する項目
		CMDID_OP_VFDISP00,					//!< オペパネ 照合部 照合信号	Ｖ．Ｆセレクト部	点滅・消灯
		CMDID_OP_VFDISP01,					//!< オペパネ 照合部 照合信号	Ｖ．Ｆセレクト部	点滅・消灯
		CMDID_OP_VFDISP02,					//!< オペパネ 照合部 照合信号	Ｖ．Ｆセレクト部	点滅・消灯
		CMDID_OP_VFDISP03,					//!< オペパネ 照合部 照合信号	Ｖ．Ｆセレクト部	点滅・消灯
		CMDID_OP_VFDISP04,					//!< オペパネ 照合部 照合信号	Ｖ．Ｆセレクト部	点滅・消滅

		// Ｖ．Ｆ．０９の通信周期ごとに３秒以内に更新する項目
		CMDID_OP_VFDISP09,					//!< オペパネ 照合部 照合信号	Ｖ．Ｆセレクト部	点灯ー点滅

		// Ｉ．Ｎ．０００１の通信周期ごとに３秒以内に更新する項目
		CMDID_OP_IND00,						//!< オペパネ 照合部 照合信号	Ｉ．Ｎ００００系統	点滅・消灯
		CMDID_OP_IND01,						//!< オペパネ 照合部 照合信号　	Ｉ．Ｎ００００系統	点滅・消灯

		// Ｖ．Ｆ．切り換え
		CMDID_OP_VFSWITCH,					//!< オペパネ 照合部 照合信号	Ｖ．Ｆ切換制御 

		//	 Commands for Scene File /////////////////////////////////////
		CMDID_SCENEREQUEST,					//!< scene file 要求
		CMDID_SCENEFILENO,					//!< scene File No

		//	 Commands for Gamma User File /////////////////////////////////
		CMDID_USERGAMMAFILENAME1,			//!< user gamma file name 1
		CMDID_USERGAMMAFILENAME2,			//!< user gamma file name 2
		CMDID_USERGAMMAFILENAME3,			//!< user gamma file name 3
		CMDID_USERGAMMAFILENAME4,			//!< user gamma file name 4
		CMDID_USERGAMMAFILENAME5,			//!< user gamma file name 5

		//	 Commands for Matrix Preset File /////////////////////////////////
		CMDID_PRESETMATRIXFILENO,			//!< preset matrix file no

		// Commands for Separate Camera ///////////////////////////////
		CMDID_SEPARATECAMERAFORMREQ,		//!< separate camera format 要求

		// Commands for B.P.U.
		CMDID_BPUSENTOPTICALLEVELREQ,		//! 送出レベル照合(BPU用)
		CMDID_BPURCVOPTICALLEVELREQ,		//! 受信レベル照合(BPU用)

		// Commands for Virtial Iris Lense
		CMDID_FOCUSVALUEPERCENT,			//! フォーカス値照合(パーセント表記)
		CMDID_FOCUSVALUEMETER,				//! フォーカス値照合(メーター表記)
		CMDID_ZOOMVALUEPERCENT,				//! ズーム値照合(パーセント表記)
		CMDID_ZOOMVALUEMILLIMETER,			//! ズーム値照合(ミリメートル表記)
		CMDID_LENSREMOTECONTROL,			//! レンズリモートコントロール(フォーカス・ズーム操作)
		CMDID_ADAPTIVEMATRIXLEVEL,			//! アダプティブマトリックスレベル

		//! SKINDEATAIL
		CMDID_4KDETAILLEVEL,				//! 4kディテールレベル
		CMDID_4KDETAILLIMITER,				//! 4kディテールリミッター
		CMDID_4KDETAILCRISPENING,			//! 4kディテールクリスピニング
		CMDID_4KDETAILLEVELDEPEND,			//! 4kディテールプアランス
		//! HDR
		CMDID_HDRBLACKOFFSET,				//! HDRブラックオフセットレベル
		CMDID_HDRSDRGAIN,					//! HRDSDRゲインレベル
		CMDID_HDRTARGETWHITE,				//! ターゲットホワイトレベル
		CMDID_HDRWHITECLIPLEVEL,			//! ホワイトクリップレベル

		//! For B.P.U. Reserved Character Pattern
		CMDID_CHUPAINTFUNC00,				//! BPPのパターンの塗り撮り

		//! 終点操作調整用コマンド
		CMDID_HDRKNEEPOINT,					//!< ニーポイント
		CMDID_HDRKNEESLOPE,					//!< ニースロープ
		CMDID_CHUSWITCH9D,					//! システム調整１．９Ｄ

		CMDID_HDDETAILREDUCTION_LEVEL,		//！< ハイディテールリダクション　レベル
		CMDID_HDDETAILREDUCTION_FREQUENCY,	//！< ハイディテールリダクション　周波数
		CMDID_HIGHLIGHTCREATIONPOINT,		//！< ハイライト生成　ポイント
		CMDID_HIGHLIGHTCREATIONSLOPE,		//！< ハイライト生成　スロープ
		CMDID_INPUTBLACKLEVEL,				//！< インプットブラックレベル
		CMDID_SDROUTPUTBLACKLEVEL,			//！< SDRアウトプットブラックレベル
		CMDID_HDROUTPUTBLACKLEVEL,			//！< HDRアウトプットブラックレベル
		CMDID_CHUSWITCH9C,					//！< システム調整　１．９Ｃ					

		CMDID_LOWRANGEWIDTH,				//! 低輝度レンジ幅
		CMDID_LOWRANGERED,					//! 低輝度レンジＡＲＥＡＲゲインＲ					
		CMDID_LOWRANGEGREEN,				//! 低輝度レンジＡＲＥＡＲゲインＧ
		CMDID_LOWRANGEBLUE,					//! 低輝度レンジＡＲＥＡＲゲインＢ
		CMDID_LOWRANGEMASTER,				//! 低輝度レンジＡＲＥＡＲゲインマスター
		CMDID_MIDDLERANGEWIDTH,				//! 中間輝度レンジ幅
		CMDID_MIDDLERANGECENTER,			//! 中間輝度レンジ中心
		CMDID_MIDDLERANGERED,				//! 中間輝度レンジＡＲＥＡＲゲインＲ
		CMDID_MIDDLERANGEGREEN,				//! 中間輝度レンジＡＲＥＡＲゲインＧ
		CMDID_MIDDLERANGEBLUE,				//! 中間輝度レンジＡＲＥＡＲゲインＢ
		CMDID_MIDDLERANGEMASTER,			//! 中間輝度レンジＡＲＥＡＲゲインマスター
		CMDID_FULLRANGECURVE,				//! フルレンジ伸張曲線
		CMDID_FULLRANGERED,					//! フルレンジ伸張曲線Ｒ
		CMDID_FULLRANGEGREEN,				//! フルレンジ伸張曲線Ｇ	
		CMDID_FULLRANGEBLUE,				//! フルレンジ伸張曲線Ｂ
		CMDID_FULLRANGEMASTER,				//! フルレンジ伸張曲線マスター	
		CMDID_FDROPGAIN,					//! FDROPゲイン
		CMDID_MAXGAIN,						//! 最大入力ゲイン値
		CMDID_DROPPOINT,					//! DROP指定ポイント
		CMDID_ROUNDNESS,					//! 丸み係数
		CMDID_CHUSWITCH9E,					//! システム調整１．９Ｅ

		CMDID_ARIAGAINLIMIT,				//! ARAEゲインリミット

		// System Main Resolution 
		CMDID_CHUMAINRESOLUTION,			//! システム動作解像度

		CMDID_ABS_BLACKR,
		CMDID_ABS_BLACKG,
		CMDID_ABS_BLACKB,
		CMDID_ABS_BLACKMASTER,
		CMDID_ABS_GAMMAR,
		CMDID_ABS_GAMMAG,
		CMDID_ABS_GAMMAB,
		CMDID_ABS_GAMMAMASTER,
		CMDID_ABS_KNEEPOINTR,
		CMDID_ABS_KNEEPOINTG,
		CMDID_ABS_KNEEPOINTB,
		CMDID_ABS_KNEEPOINTMASTER,
		CMDID_ABS_KNEESLOPER,
		CMDID_ABS_KNEESLOPEG,
		CMDID_ABS_KNEESLOPEB,
		CMDID_ABS_KNEESLOPEMASTER,
		CMDID_ABS_AUTOKNEEPOINTLIMIT,
		CMDID_ABS_AUTOKNEESLOPE,
		CMDID_ABS_SOFTKNEERADIUS,
		CMDID_ABS_KNEESAT,
		CMDID_ABS_WHITECLIPR,
		CMDID_ABS_WHITECLIPG,
		CMDID_ABS_WHITECLIPB,
		CMDID_ABS_WHITECLIPMASTER,
		CMDID_ABS_HDRBLACKOFFSET,
		CMDID_ABS_HDRSDRGAIN,
		CMDID_ABS_HDRWHITECLIPLEVEL,
		CMDID_ABS_HDRKNEEPOINT,
		CMDID_ABS_HDRKNEESLOPE,

		CMDID_VIRTUALIRISUPPERLIMIT,		//! 仮想レンズアイリスLIMIT
		CMDID_VIRTUALIRISGAINLIMIT,			//! 仮想レンズアイリスGAINLIMIT
		CMDID_BACKFOCUS,					//! バックフォーカス
		CMDID_ZOOMSPEEDCONTROL,				//! ズームスピードコントロール

		CMDID_HFRDETAILRATIO_LEVEL,			//! HFR時ディテール調整率 レベル
		CMDID_HFRDETAILRATIO_CRISPENING,	//! HFR時ディテール調整率 クリスピニング


		// 瓜グループ -----------------
		CMDID_BPUDIAGNOSISREQ,				//! BPUダイアグ照合

		CMDID_HDRUSERGAMMATABLE,			//! ＨＤＲユーザゴムマファイル指定

		
		//! HDRユーザーガンマファイル
		//! HDR挿入された該当コマンド番号にコマンドをするため
		//! 二重登録し互換させる
		CMDID_HDRUSERGAMMAFILENAME1,		//! U-GAMMA_NAME_1
		CMDID_HDRUSERGAMMAFILENAME2,		//! U-GAMMA_NAME_2
		CMDID_HDRUSERGAMMAFILENAME3,		//! U-GAMMA_NAME_3
		CMDID_HDRUSERGAMMAFILENAME4,		//! U-GAMMA_NAME_4
		CMDID_HDRUSERGAMMAFILENAME5,		//! U-GAMMA_NAME_5
		//! HDR-2306対応
		//! SD信号に伴う過去バージョンの非対応の通信の保険として作成
		CMDID_HDRUSERGAMMAOETFNAME1,		//! U-GAMMA_NAME_1
		CMDID_HDRUSERGAMMAOETFNAME2,		//! U-GAMMA_NAME_2
		CMDID_HDRUSERGAMMAOETFNAME3,		//! U-GAMMA_NAME_3
		CMDID_HDRUSERGAMMAOETFNAME4,		//! U-GAMMA_NAME_4
		CMDID_HDRUSERGAMMAOETFNAME5,		//! U-GAMMA_NAME_5
		CMDID_HDRUSERGAMMADRANGENAME1,		//! U-GAMMA_NAME_1
		CMDID_HDRUSERGAMMADRANGENAME2,		//! U-GAMMA_NAME_2
		CMDID_HDRUSERGAMMADRANGENAME3,		//! U-GAMMA_NAME_3
		CMDID_HDRUSERGAMMADRANGENAME4,		//! U-GAMMA_NAME_4
		CMDID_HDRUSERGAMMADRANGENAME5,		//! U-GAMMA_NAME_5

		CMDID_CHUREFLECTIONLEVEL,			//! 外光反射率レベル（ＭＤＡ→カメラ）
		CMDID_CCUREFLECTIONLEVEL,			//! 外光反射率レベル（設定カメラ→ＣＣＵ）
		CMDID_BPUCCUREFLECTIONLEVEL,		//! 外光反射率レベル（ＭＤＡ→ＣＣＵ）

		CMDID_BPUCHUREFLECTIONLEVEL,		//! 外光反射率レベル（ＭＤＡ→カメラ 読み出し専用）

		//! カメラのファイルの数・現在番号・名前の長さの照合の応答 (上の一覧に応答のコマンドがないもの)
		CMDID_USERGAMMAFILENO,				//! ユーザーガンマファイル数
		CMDID_HDRUSERGAMMAFILENO,			//! HDRユーザーガンマファイル数
		CMDID_LENSFILENO,					//! レンズファイル数
		CMDID_LENSREQUEST,					//! レンズファイル現在番号
		CMDID_LENSFILENAMELEN,				//! レンズファイル名の長さ
		CMDID_CONVERTERFILENO,				//! コンバーターファイル数
		CMDID_CONVERTERFILENAMELEN,			//! コンバーターファイル名の長さ
		CMDID_SRLIVEMETADATAFILENO,			//! SR Live メタデータファイル数
		CMDID_SRLIVEMETADATAFILENAMELEN,	//! SR Live メタデータファイル名の長さ

		//! オペレーターの状態の応答 (上の一覧に応答のコマンドがないもの)
		CMDID_CALL,							//! コール (send_call_com)
		CMDID_TALLY,						//! タリー R/G/Y
		CMDID_ACTIVE,						//! 操作権: パネル, アイリス・MB (send_panelActive/irismbActive/active_com)
		CMDID_PARALLEL,						//! パラレル (send_para_com)

		//! システム管理: 専用の CommandId を持たない照合要求の応答
		CMDID_SYSCAMLIST,					//! システムカメラ一覧 (値: カメラ番号 << 16 | 接続 << 8)
		CMDID_PANELLIST,					//! パネルアサイン (値: パネル番号 << 16 | 有効 << 8 | カメラ番号)
		CMDID_CCULIST,						//! CCUアサイン (値: CCU番号 << 16 | 有効 << 8 | カメラ番号)
		CMDID_SYSTEMSERNOREQ,				//! シリアルNo.照合 (値: 装置 << 24 | シリアルNo.、装置 0 CHU / 1 CCU / 2 BPU)
		CMDID_SYSTEMSOFTVERREQ,				//! ソフトバージョン照合 (値: 装置 << 24 | 上位 << 8 | 下位)
		CMDID_OPERATIONHOURSREQ,			//! 稼働時間照合 (値: 装置 << 24 | 時間)
		CMDID_BARSCHARACTERSIZEREQ,			//! バーキャラクタ表示サイズ (値: 行数 << 8 | 文字数)
		CMDID_BARSCHARACTERREQ,				//! バーキャラクタ行 (値: 行番号、文字列は get_text_data)
		CMDID_CCUMFVERSIONREQ,				//! CCUマルチフォーマットバージョン (状態は get_MF… で読む)
		CMDID_BPUMFVERSIONREQ,				//! BPUマルチフォーマットバージョン (状態は get_BPU_… で読む)
		CMDID_CCUFCEXTVERSIONREQ,			//! リターン設定の拡張バージョン (状態は get_RS_Ext… で読む)
		CMDID_CAMHEADNUMINTERLOCK,			//! カメラ番号連動 (システムの設定、カメラ番号 0)

		//! リターン設定: マトリクス選択の照合と、リターン 1～4 のアスペクト・レターボックス (MAX は MAX_COM_DATA の照合の応答)
		CMDID_MATRIXSELECTSRCREQ,			//! マトリクス選択 SRC 照合 (状態は get_RSS_… で読む)
		CMDID_MATRIXSELECTSTATREQ,			//! マトリクス選択 STATUS 照合 (状態は get_RSS_… で読む)
		CMDID_MATRIXSELECTRET1ASPECT,		//! MATRIX_SELECT_RET1_ASPECT
		CMDID_MATRIXSELECTRET2ASPECT,		//! MATRIX_SELECT_RET2_ASPECT
		CMDID_MATRIXSELECTRET3ASPECT,		//! MATRIX_SELECT_RET3_ASPECT
		CMDID_MATRIXSELECTRET4ASPECT,		//! MATRIX_SELECT_RET4_ASPECT
		CMDID_MATRIXSELECTRET1ASPECTMAX,	//! MATRIX_SELECT_RET1_ASPECT_MAX
		CMDID_MATRIXSELECTRET2ASPECTMAX,	//! MATRIX_SELECT_RET2_ASPECT_MAX
		CMDID_MATRIXSELECTRET3ASPECTMAX,	//! MATRIX_SELECT_RET3_ASPECT_MAX
		CMDID_MATRIXSELECTRET4ASPECTMAX,	//! MATRIX_SELECT_RET4_ASPECT_MAX
		CMDID_MATRIXSELECTRET1LB,			//! MATRIX_SELECT_RET1_LB
		CMDID_MATRIXSELECTRET2LB,			//! MATRIX_SELECT_RET2_LB
		CMDID_MATRIXSELECTRET3LB,			//! MATRIX_SELECT_RET3_LB
		CMDID_MATRIXSELECTRET4LB,			//! MATRIX_SELECT_RET4_LB
		CMDID_MATRIXSELECTRET1LBMAX,		//! MATRIX_SELECT_RET1_LB_MAX
		CMDID_MATRIXSELECTRET2LBMAX,		//! MATRIX_SELECT_RET2_LB_MAX
		CMDID_MATRIXSELECTRET3LBMAX,		//! MATRIX_SELECT_RET3_LB_MAX
		CMDID_MATRIXSELECTRET4LBMAX,		//! MATRIX_SELECT_RET4_LB_MAX
		CMDID_CCUCHARACTERCTRL,				//! キャラクターコントロール (0x49/0x1A CCU_SW_CHARACTER_CONTROL)
		CMDID_OUTPUTBLACKOFFSET,			//! OUTPUT BLACK OFFSET

		//! ファイルのリコール・ストア: リコール中の番号 (リコールとキャンセルの応答)、ストア・リコールの実行状態 (値: ファイル番号 << 8 | FileStoreRecallExecStatus)
		CMDID_STANDARDREQUEST,				//! スタンダードファイル照合 (リコール中の番号)
		CMDID_CONVERTERFILERECALLEDNO,		//! コンバーターファイルのリコール中の番号
		CMDID_CONVERTERFILESTORESTATUS,		//! コンバーターファイルのストア実行状態
		CMDID_SRLIVEMETADATAFILERECALLEDNO,	//! SR Live メタデータファイルのリコール中の番号
		CMDID_SRLIVEMETADATAFILESTORESTATUS,	//! SR Live メタデータファイルのストア実行状態
		CMDID_SRLIVEMETADATAFILERECALLSTATUS,	//! SR Live メタデータファイルのリコール実行状態

		//! カメラのファイル: 有無 (要求とストアの応答、値: ファイル番号 << 8 | FileStatus の CAM_FILE_EXIST / FILE_NOT_EXIST)、名前 (値: ファイル番号、名前は get_text_data)
		CMDID_CONVERTERFILEREQUEST,			//! コンバーターファイルの有無
		CMDID_CONVERTERFILENAME,			//! コンバーターファイル名
		CMDID_SRLIVEMETADATAFILEREQUEST,	//! SR Live メタデータファイルの有無
		CMDID_SRLIVEMETADATAFILENAME,		//! SR Live メタデータファイル名
		CMDID_LENSFILENAME,					//! レンズファイル名
	}
}
