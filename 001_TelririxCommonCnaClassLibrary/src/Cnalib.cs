/*
 * Declares the constants, per-instance state and native entry points of a camera-control class
 * whose commands all go through functions exported by cnalib.dll. Most imports share one shape:
 * address bytes amod and often cmod, a value as byte, Int16 or bool, and a caller-supplied byte[]
 * com passed as a pinned pointer, with a bool result read from a 4-byte Win32 BOOL. Other imports
 * return counts, indices, enum values or raw IntPtr names, and the file-transfer group is queried
 * through an int index. Native code calls back into managed code through delegates given to
 * set_update_callback and set_capt_callback, and static fields of the same delegate types can keep
 * those delegates reachable. The timing constants are in milliseconds, and derived limits are
 * computed at compile time, so _MAX_COMMAND_LENGTH is 60 - 10 = 50.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using System.Windows.Threading;
using System.Threading;
using System.Runtime.CompilerServices;

// CNA Library
namespace Telririx.Common.CnaClassLibrary
{
    /// <summary>  
    /// CNA ライブラリクラス  
    /// </summary>  
    public partial class Cnalib : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>  
        /// 単項目データ(文字列)の最大長  
        /// </summary>  
        public const int MAX_COMMAND_LENGTH = 60;

        /// <summary>  
        /// 単項目データ(文字列)の最大長(内部定数)  
        /// </summary>  
        public const int _MAX_COMMAND_LENGTH = (MAX_COMMAND_LENGTH - 10);

        /// <summary>  
        /// コマンド送信の待ち時間(msec)  
        /// </summary>  
        public const int SEND_COMMAND_WAIT_TIME = 18;

        /// <summary>  
        /// カメラ選択コマンド送信の待ち時間(msec)  
        /// </summary>  
        public const int CAMSEL_REPLY_WAIT_TIME = 100;

        /// <summary>  
        /// カメラパワーON/OFFコマンド送信の待ち時間(msec)  
        /// </summary>  
        public const int CAMPW_REPLY_WAIT_TIME = 300;

        /// <summary>  
        /// 定期スキャンの間隔(msec)
        /// </summary>  
        public const int SCAN_INTERVAL_TIME = 22;

        /// <summary>  
        /// ビューアコントロール表示の定期スキャンの待ち時間(msec)  
        /// </summary>  
        public const int OPTLVL_SCAN_INTERVAL_TIME = 22;

        /// <summary>  
        /// ビューアコントロール表示の定期スキャンの間隔(msec)  
        /// </summary>  
        public const int OPTLVL_SCAN_INTERMISSION_TIME = 2000;

        /// <summary>  
        /// オーバービュー表示切替ごとの削除間隔(msec)  
        /// </summary>  
        public const int OVERVIEW_DISPCTRL_INTERVAL_TIME = 10;

        /// <summary>  
        /// オーバービュー表示の定期スキャン間隔(msec)  
        /// </summary>  
        public const int OVERVIEW_SCAN_INTERVAL_TIME = 100;

        /// <summary>  
        /// オーバービュー表示の定期スキャンの待ち時間(msec)  
        /// </summary>  
        public const int OVERVIEW_SCAN_INTERMISSION_TIME = 2000;

        /// <summary>  
        /// オーバービュー表示の応答待ち時間(msec)  
        /// </summary>  
        public const int OVERVIEW_REPLY_WAIT_TIME = 3000;

        /// <summary>  
        /// 最小スキャン時間(msec)  
        /// </summary>  
        public const int MIN_SCAN_TIME = 500;

        /// <summary>  
        /// リモートカメラアクティブ制御の定期スキャン間隔(msec)  
        /// </summary>  
        public const int RCPA_SCAN_TIME = 100;

        /// <summary>  
        /// スナップ制御のスキャンレート(msec)  
        /// </summary>  
        public const int SNAP_SCAN_INTERVAL_TIME = 30;

        /// <summary>  
        /// スナップ制御の送信レート(msec)  
        /// </summary>  
        public const int SNAP_SEND_INTERVAL_TIME = 30;

        /// <summary>  
        /// スナップ制御の待ち時間(msec)  
        /// </summary>  
        public const int SNAP_REPLY_WAIT_TIME = 3000;

        /// <summary>  
        /// 診断制御の自動更新レート(msec)  
        /// </summary>  
        public const int DIAGNOSIS_SCAN_INTERVAL_TIME = 10000;

        /// <summary>  
        /// コール要求リトライ間隔(msec)  
        /// </summary>  
        public const int CALL_INTERVAL_TIME = 1000;

        /// <summary>  
        /// タリー表示要求リトライ間隔(msec)  
        /// </summary>  
        public const int TALLY_INTERVAL_TIME = 1000;

        /// <summary>  
        /// リモートカメラ制御の定期スキャン間隔(msec)  
        /// </summary>  
        public const int PCRCP_SCAN_INTERVAL_TIME = 200;

        /// <summary>  
        /// リモートカメラ制御の定期スキャンの間隔(msec)  
        /// </summary>  
        public const int PCRCP_SCAN_INTERMISSION_TIME = 2000;

        /// <summary>  
        /// 文字情報最大文字数  
        /// </summary>  
        public const int TEXT_DATA_MAX_LEN = 50;

        /// <summary>  
        /// レンズファイルの最大数  
        /// </summary>  
        public const int LENS_FILE_MAX_COUNT = 17;

        /// <summary>  
        /// ユーザーガンマファイルの最大数  
        /// </summary>  
        public const int UESR_GAMMA_FILE_MAX_COUNT = 5;

        /// <summary>  
        /// HDRユーザーガンマファイルの最大数  
        /// </summary>  
        public const int HDR_UESR_GAMMA_FILE_MAX_COUNT = 5;

        /// <summary>  
        /// コンバーターファイルの最大数  
        /// </summary>  
        public const int CONVERTER_FILE_MAX_COUNT = 32;

        /// <summary>  
        /// SRライブメタデータファイルの最大数  
        /// </summary>  
        public const int SR_LIVE_METADATA_FILE_MAX_COUNT = 32;

        /// <summary>  
        /// バーキャラクタ表示可能行数  
        /// </summary>  
        public const int BARS_CHAR_MAX_ROW = 20;

        /// <summary>  
        /// バーキャラクタ表示可能文字数  
        /// </summary>  
        public const byte BARS_CHAR_MAX_COL = 50;

        /// <summary>  
        /// 診断結果表示最大保持数  
        /// </summary>  
        public const int DIAGNOSIS_MAX_BOARD_NUM = 256;

        /// <summary>  
        /// パネル番号のデフォルト値(CHUバック)  
        /// </summary>  
        public const int DEFAULT_CHU = 32;

        /// <summary>  
        /// パネル番号のデフォルト値(CCUバック)  
        /// </summary>  
        public const int DEFAULT_CCU = 64;

        /// <summary>  
        /// パネル番号のデフォルト値(MSUバック)  
        /// </summary>  
        public const int DEFAULT_MSU = 112;

        /// <summary>  
        /// パネル番号のデフォルト値(RCPバック)  
        /// </summary>  
        public const int DEFAULT_RCP = 144;

        /// <summary>  
        /// 色相マトリクスの記憶領域開始アドレス  
        /// </summary>  
        public const int MATRIX_HUE_START_ADDR = 0;

        /// <summary>  
        /// 彩度マトリクスの記憶領域開始アドレス  
        /// </summary>  
        public const int MATRIX_SATURATION_START_ADDR = 16;

        /// <summary>  
        /// SD出力 色相マトリクスの記憶領域開始アドレス  
        /// </summary>  
        public const int SD_MATRIX_HUE_START_ADDR = 0;

        /// <summary>  
        /// SD出力 彩度マトリクスの記憶領域開始アドレス  
        /// </summary>  
        public const int SD_MATRIX_SATURATION_START_ADDR = 16;

        /// <summary>  
        /// リモートカメラアクティブ制御のパネル番号設定最低値
        /// </summary>  
        public const int DEFAULT_RCPA_MIN_NO = 1;

        /// <summary>  
        /// リモートカメラアクティブ制御のパネル番号設定最大値
        /// </summary>  
        public const int DEFAULT_RCPA_MAX_NO = 12;

        /// <summary>  
        /// カメラ番号無指定値
        /// </summary>  
        public const int NO_ASSIGN_CAMERA_NO = 0;

        #region "コマンドアドレス"
        //////////////////////////////////////////////////////////////////////////
        // コマンドアドレス：CHU
        //////////////////////////////////////////////////////////////////////////
        #region "スイッチ情報"
        private const int CHU_SWITCH_ABS = 33;
        /// <summary>
        /// The CHU analog address is 2 above the CHU switch address just above it (33 + 2 = 35),
        /// and the CCU and CNU blocks below repeat the same layout, each shifted by 32: 35 + 32 =
        /// 67 and 67 + 32 = 99. As private constants these values are compiled into each use inside
        /// this class and cannot be read from outside it.
        /// </summary>
        private const int CHU_ANALOG_ABS = 35;
        /// <summary>
        /// Trimming sits 24 above the analog address (35 + 24 = 59), the same gap as in the CCU
        /// block (67 + 24 = 91).
        /// </summary>
        private const int CHU_ANALOG_TRIMMING_ABS = 59;
        /// <summary>
        /// The extended analog address is 2 above trimming here (59 + 2 = 61) and in the CCU block
        /// (91 + 2 = 93). The CNU block has no trimming or extended analog entry.
        /// </summary>
        private const int CHU_EXT_ANALOG_ABS = 61;
        #endregion

        //////////////////////////////////////////////////////////////////////////
        // コマンドアドレス：CCU
        //////////////////////////////////////////////////////////////////////////
        #region "スイッチ情報"
        private const int CCU_SWITCH_ABS = 65;
        /// <summary>
        /// Each CCU address equals its CHU counterpart plus 32. The CCU switch address 65 is one
        /// above DEFAULT_CCU (64), just as the CHU switch address 33 is one above DEFAULT_CHU (32).
        /// Moving one block without the other breaks the 32 spacing that all the blocks share.
        /// </summary>
        private const int CCU_ANALOG_ABS = 67;
        /// <summary>
        /// CCU trimming is 91 = 59 + 32, matching the CHU trimming address shifted by one 32 step.
        /// </summary>
        private const int CCU_ANALOG_TRIMMING_ABS = 91;
        /// <summary>
        /// CCU extended analog is 93 = 61 + 32, the last entry in the CCU block.
        /// </summary>
        private const int CCU_EXT_ANALOG_ABS = 93;
        #endregion

        #region "コントローラ情報"
        /// <summary>
        /// The CNU block continues the 32-step pattern from the CCU block (65 + 32 = 97, 67 + 32 =
        /// 99). It holds only a switch and an analog address.
        /// </summary>
        private const int CNU_SWITCH_ABS = 97;
        /// <summary>
        /// The CNU analog address is 2 above the CNU switch address, the same switch-to-analog gap
        /// used in the CHU and CCU blocks.
        /// </summary>
        private const int CNU_ANALOG_ABS = 99;
        #endregion
        #endregion "コマンドアドレス"

        /// <summary>
        /// Per-instance connection setting. It starts as CNS_NONE, so any code that reads it before
        /// a mode is assigned sees that value.
        /// </summary>
        CnsConnectionSetting m_con_mode = CnsConnectionSetting.CNS_NONE;

        /// <summary>
        /// The CCU diagnosis, CHU diagnosis and auto-setup retry counters are instance fields that
        /// start at 0. Two Cnalib objects therefore count separately. MAX_DIAG_RETRY holds the
        /// limit value 3 as a compile-time constant.
        /// </summary>
        private int m_ccu_diag_retry_count = 0;
        private int m_chu_diag_retry_count = 0;
        private int m_auto_setup_retry_count = 0;
        /// <summary>
        /// Being a private const, the value 3 is inlined wherever it is used in this class, and
        /// changing it takes effect only after a rebuild.
        /// </summary>
        private const int MAX_DIAG_RETRY = 3;

        /// <summary>
        /// A DispatcherTimer raises Tick on the thread of the Dispatcher it belongs to, so Tick
        /// handlers can use objects owned by that thread. A long handler holds that thread for its
        /// whole run, and Tick does not fire again until the handler returns.
        /// </summary>
        private DispatcherTimer m_cameraScanTimer;
        /// <summary>
        /// Starts false because of the initializer. It is a separate field from m_all_on further
        /// down, so the two flags can hold different values.
        /// </summary>
        private bool m_rcpa_all_on = false;

        /// <summary>
        /// Both callback delegates are static, so each field holds one delegate that all Cnalib
        /// objects share. The marshaler does not keep a delegate alive after passing it to native
        /// code, so a reference held here stops the garbage collector from freeing a delegate whose
        /// function pointer the DLL may still call.
        /// </summary>
        private static UpdateCallBackCnaProc m_updateCallbackCnaProc;
        /// <summary>
        /// Same rule for the capture callback: whatever delegate is given to set_capt_callback must
        /// stay referenced, for example through this field, for as long as the native side may
        /// invoke it.
        /// </summary>
        private static CaptCallBackCnaProc m_captCallbackCnaProc;
        /// <summary>
        /// A Thread object does nothing until Start is called, and a Thread that has finished
        /// cannot be started again. Running the same work a second time therefore needs a new
        /// Thread object in these fields.
        /// </summary>
        private Thread t_file_trans_task;
        private Thread t_sendTextData_task;
        /// <summary>
        /// None of these fields has an initializer, so m_enable and the flags below start false,
        /// and m_cameraCount starts at 0, on every new instance.
        /// </summary>
        private bool m_enable;
        /// <summary>
        /// Plain int with no range check in its declaration. A negative or oversized value is held
        /// as is until some code validates it.
        /// </summary>
        private int m_cameraCount;
        /// <summary>
        /// These three flags default to false. Being instance fields, each flag is kept per Cnalib
        /// object and is not shared across objects.
        /// </summary>
        private bool m_send_active_off;
        private bool m_all_on;
        private bool m_shutter_angle_on;
        /// <summary>
        /// The main, SD and OHB matrices each keep their own phase byte. The hue and saturation
        /// imports for each matrix (send_matrix_hue_com, send_SD_matrix_hue_com,
        /// send_OHB_matrix_hue_com and their saturation forms) take the phase as a byte of the same
        /// type, so these fields can be passed to them without a cast.
        /// </summary>
        private byte m_matrix_phase;
        private byte m_sd_matrix_phase;
        private byte m_ohb_matrix_phase;
        /// <summary>
        /// Backing array for CnaValueArray. It is null until assigned, because the field has no
        /// initializer.
        /// </summary>
        private CnaValue[] m_cnaValueArray;

        /// <summary>
        /// Implements INotifyPropertyChanged. The event is null while no handler is attached, so
        /// code that raises it must check for null first.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The getter returns the field itself, not a copy. Callers can therefore change elements
        /// of the shared array, and they see a reassigned m_cnaValueArray only by reading the
        /// property again.
        /// </summary>
        public CnaValue[] CnaValueArray { get { return m_cnaValueArray; } }
        /// <summary>
        /// A System.Timers.Timer raises Elapsed on a thread-pool thread unless SynchronizingObject
        /// is set. Unlike Tick on the DispatcherTimer above, an Elapsed handler cannot touch WPF
        /// objects directly. With AutoReset true, a handler slower than the interval can overlap
        /// the next Elapsed.
        /// </summary>
        private System.Timers.Timer m_multiFormatSlotScanTimer;
        /// <summary>
        /// This second timer follows the same thread-pool rule as the one above. Handlers of the
        /// two timers can run at the same time as each other on different threads.
        /// </summary>
        private System.Timers.Timer m_bpuMultiFormatSlotScanTimer;

        //--------------------------------------------------------------

        // ネイティブ関数宣言
        [DllImport("cnalib.dll")]
        public static extern bool check_install_key(string seed, string inskey);

        /// <summary>
        /// Every import here uses the DllImport defaults: the Winapi calling convention (stdcall on
        /// 32-bit Windows), ANSI string marshaling, and a bool result read as a 4-byte Win32 BOOL
        /// in which any nonzero value becomes true. A missing DLL or export raises
        /// DllNotFoundException or EntryPointNotFoundException at the first call, not when the
        /// class loads. check_install_key above is the only public import. Both of its strings are
        /// passed as null-terminated ANSI copies, so characters outside the system code page are
        /// replaced.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool init_winsock();

        /// <summary>
        /// A void import gives managed code no result to test, so nothing here can show whether the
        /// call succeeded.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern void term_winsock();

        /// <summary>
        /// The delegate is converted to an unmanaged function pointer for the native side. The
        /// caller must keep the delegate referenced, for example in m_updateCallbackCnaProc, for as
        /// long as the DLL may call it. Calls arrive on whatever thread the DLL uses, which need
        /// not be the UI thread.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern void set_update_callback(UpdateCallBackCnaProc proc);

        /// <summary>
        /// Follows the same lifetime and threading rules as set_update_callback; only the delegate
        /// type differs.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern void set_capt_callback(CaptCallBackCnaProc proc);

        /// <summary>
        /// The IntPtr argument is passed as a raw pointer-sized value, and nothing it points to is
        /// marshaled. The pointer-in, uint-out shape matches a Windows thread procedure's
        /// signature.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern uint t_file_trans(IntPtr arg); //ファイル転送タスク

        /// <summary>
        /// Same IntPtr-in, uint-out signature as t_file_trans. Any data behind the argument is the
        /// caller's job to pin or allocate.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern uint t_sendTextData(IntPtr arg); //文字情報送信

        /// <summary>
        /// Takes no arguments, so the bool result is the only thing the caller gets back.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool create_manage_s700p_apl_task();

        /// <summary>
        /// A void pair with no arguments. Neither call returns a status, so failure inside either
        /// one cannot be detected from these declarations.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern void initialize_thread_management();

        /// <summary>
        /// Takes no arguments and returns nothing, like initialize_thread_management just above.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern void finalize_thread_management();

        // set
        [DllImport("cnalib.dll")]
        private static extern void set_McsMode(int value);
        /// <summary>
        /// Int32 and int are the same type, so set_BridgeMode, set_DeviceType and
        /// set_NetworkSystemMode take the same 32-bit value as set_McsMode and set_HostNumber. Each
        /// setter is void and gives no sign of whether the DLL accepted the value.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern void set_BridgeMode(Int32 value);
        /// <summary>
        /// A plain int parameter, passed by value, with no range check on the managed side.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern void set_HostNumber(int value);
        /// <summary>
        /// Declared with Int32, identical to int at the call site.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern void set_DeviceType(Int32 value);

        /// <summary>
        /// The serial number crosses as an unsigned 64-bit integer, so the full range from 0 to
        /// 18446744073709551615 passes without truncation or sign change.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern void set_SerialNo(UInt64 value);
        /// <summary>
        /// Each IP setter receives a null-terminated ANSI copy of the string made just for the
        /// call. A null string becomes a null pointer, and nothing in the declaration checks the
        /// address format.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern void set_TargetIp(string value);
        /// <summary>
        /// Same string marshaling as set_TargetIp. The managed string stays unchanged whatever the
        /// native side does with its copy.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern void set_MasterIp(string value);
        /// <summary>
        /// Same ANSI copy rule. Non-ASCII characters are replaced when converted to the system code
        /// page.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern void set_ServerIpAddr(string value);
        /// <summary>
        /// Int32 setter, void, with the same shape as set_BridgeMode above.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern void set_NetworkSystemMode(Int32 value);

        /// <summary>
        /// set_cam_no returns an int rather than a bool. get_cam_no below takes no arguments, so
        /// the number it reports comes from state held in the DLL rather than from this object.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern int set_cam_no(int no);
        /// <summary>
        /// No parameters. The int result is the only value passed back.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern int get_cam_no();

        // get
        [DllImport("cnalib.dll")]
        private static extern bool is_chu_exist();
        /// <summary>
        /// The _syscam forms take an explicit camera number as an int. The plain is_chu_exist and
        /// is_ccu_exist take no argument.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool is_chu_exist_syscam(int cam_no);
        /// <summary>
        /// No-argument form returning a 4-byte BOOL, where any nonzero value reads as true.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool is_ccu_exist();
        /// <summary>
        /// CCU counterpart of is_chu_exist_syscam, taking the camera number as an int.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool is_ccu_exist_syscam(int cam_no);
        /// <summary>
        /// A byte[] is blittable, so it is pinned for the call and passed as a pointer to its first
        /// element. No length goes with it, so the array must hold at least as many bytes as the
        /// native side reads or writes. Native writes land directly in the caller's array, and a
        /// null array becomes a null pointer. The same rule holds for every byte[] com argument
        /// below.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_com(byte[] com); // 自由コマンド送信

        // BC SW
        [DllImport("cnalib.dll")]
        private static extern bool set_all_ctrl_com(byte[] com);

        //リモートカメラ制御
        [DllImport("cnalib.dll")]
        private static extern bool panel_self_sgl_gp_request(); // パネル単独グループ情報要求
        /// <summary>
        /// A bool parameter is marshaled as a 4-byte Win32 BOOL, 1 for true and 0 for false. The
        /// same holds for every onoff, on_off, req_reply, valid and all_without_own argument below.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool syscam_range_request(bool non_multi); // システムカメラ一覧範囲要求
        /// <summary>
        /// Takes no parameters and returns a BOOL. The panel range itself is not returned through
        /// this call.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool panel_range_request(); // パネル一覧範囲要求
        /// <summary>
        /// The declared name, leading underscore included, is the export looked up in the DLL. With
        /// ExactSpelling left false and ANSI marshaling, the runtime also tries the same name with
        /// an A suffix if the exact one is missing.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool _syscam_status_request(int cam_no, byte[] com); // システムカメラステータス要求
        /// <summary>
        /// Takes no arguments. Any list it requests is not passed back through this declaration.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool syscam_all_list_request(); // システムカメラアサイン状態情報一括要求
        /// <summary>
        /// Takes a panel number as an int plus a com array, the same shape as
        /// _syscam_status_request above.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool _panel_status_request(int pnl_no, byte[] com); // パネルステータス要求
        /// <summary>
        /// No-argument request, the panel counterpart of syscam_all_list_request.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool panel_all_list_request(); // パネルアサイン状態情報一括要求
        /// <summary>
        /// This setter takes UInt16 panel and camera numbers, while panel_assign_chg_request below
        /// takes int. A caller holding int values must narrow them, and values outside 0 to 65535
        /// cannot be represented; an unchecked cast wraps them, for example 65536 becomes 0 and -1
        /// becomes 65535.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool set_panel_assign_backup_table(UInt16 pnl_no, UInt16 cam_no); // システムカメラアサインバックアップテーブルの値を設定
        /// <summary>
        /// Both numbers are passed as 32-bit ints, so no narrowing happens on the managed side.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool panel_assign_chg_request(int pnl_no, int cam_no); // パネル-システムカメラアサイン変更要求
        /// <summary>
        /// Single-panel reset taking an int panel number. The all-panel form just below takes no
        /// argument.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool pnl_gp_assign_reset_request(int pnl_no); // パネル単独グループアサインリセット
        /// <summary>
        /// No parameters; the scope of the reset is fixed by the export itself.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool pnl_gp_assign_reset_all_request(); // パネル単独グループアサインリセット(全パネル)

        /// <summary>
        /// No-argument request. The CCU assignment data it asks for does not come back through this
        /// declaration.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool ccu_all_list_request(); // CCUアサイン情報一括要求
        /// <summary>
        /// Takes a CCU number and a camera number as ints, the same order as
        /// panel_assign_chg_request (target first, camera second).
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool ccu_assign_chg_request(int ccu_no, int cam_no); // CCUアサインーシステムカメラ変更要求
        /// <summary>
        /// No parameters and a BOOL result, like pnl_gp_assign_reset_all_request.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool ccu_assign_reset_all_request(); // CCUアサインリセット

        //コマンド引数チェック用
        [DllImport("cnalib.dll")]
        private static extern bool send_chufunc00_com(byte amod, byte cmod, byte data, byte mask, byte[] com);
        /// <summary>
        /// Each func import takes four bytes (amod, cmod, data, mask), each from 0 to 255, followed
        /// by the array pointer. P/Invoke does not check a declaration against the native prototype
        /// at run time, so these argument orders must match the export exactly.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_chufunc01_com(byte amod, byte cmod, byte data, byte mask, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_chufunc02_com(byte amod, byte cmod, byte data, byte mask, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_chufunc03_com(byte amod, byte cmod, byte data, byte mask, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_chufunc04_com(byte amod, byte cmod, byte data, byte mask, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_chufunc05_com(byte amod, byte cmod, byte data, byte mask, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_chufunc06_com(byte amod, byte cmod, byte data, byte mask, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_chufunc07_com(byte amod, byte cmod, byte data, byte mask, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_chufunc08_com(byte amod, byte cmod, byte data, byte mask, byte[] com);
        /// <summary>
        /// CCU form of the same five-argument shape as the chufunc imports: amod, cmod, data, mask,
        /// com.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_ccufunc00_com(byte amod, byte cmod, byte data, byte mask, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_ccufunc01_com(byte amod, byte cmod, byte data, byte mask, byte[] com);
        /// <summary>
        /// The ccusdfunc series is numbered 01, 02, 03 and 07. Each export name is looked up
        /// separately, so the name alone decides which function is called.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_ccusdfunc01_com(byte amod, byte cmod, byte data, byte mask, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_ccusdfunc02_com(byte amod, byte cmod, byte data, byte mask, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_ccusdfunc03_com(byte amod, byte cmod, byte data, byte mask, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_ccusdfunc07_com(byte amod, byte cmod, byte data, byte mask, byte[] com);
        /// <summary>
        /// Same byte-plus-mask layout as the func imports. Every byte here is unsigned, so a
        /// negative int must be converted before it is passed.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_ccumode00_com(byte amod, byte cmod, byte data, byte mask, byte[] com);
        /// <summary>
        /// Same five-argument layout as the surrounding mode and func imports.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_ccu_incom_ctrl_com(byte amod, byte cmod, byte data, byte mask, byte[] com);
        /// <summary>
        /// CHU mode imports 00 through 04 share one signature and differ only by export name.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_chumode00_com(byte amod, byte cmod, byte data, byte mask, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_chumode01_com(byte amod, byte cmod, byte data, byte mask, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_chumode02_com(byte amod, byte cmod, byte data, byte mask, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_chumode03_com(byte amod, byte cmod, byte data, byte mask, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_chumode04_com(byte amod, byte cmod, byte data, byte mask, byte[] com);
        /// <summary>
        /// Same four-byte-plus-array signature as the CHU mode imports above.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_chusystemmode00_com(byte amod, byte cmod, byte data, byte mask, byte[] com);
        /// <summary>
        /// Unlike the func and mode imports, the op message and indnorm imports take no mask byte,
        /// only amod, cmod, data and the array.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_chu_op_message_com(byte amod, byte cmod, byte data, byte[] com);
        /// <summary>
        /// indnorm00 through indnorm08 share this mask-free signature, each bound to its own
        /// export.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_chu_op_indnorm00_com(byte amod, byte cmod, byte data, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_chu_op_indnorm01_com(byte amod, byte cmod, byte data, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_chu_op_indnorm02_com(byte amod, byte cmod, byte data, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_chu_op_indnorm03_com(byte amod, byte cmod, byte data, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_chu_op_indnorm04_com(byte amod, byte cmod, byte data, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_chu_op_indnorm05_com(byte amod, byte cmod, byte data, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_chu_op_indnorm06_com(byte amod, byte cmod, byte data, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_chu_op_indnorm07_com(byte amod, byte cmod, byte data, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_chu_op_indnorm08_com(byte amod, byte cmod, byte data, byte[] com);
        /// <summary>
        /// The vfdisp imports have a mask byte again, unlike the indnorm group just above.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_chu_op_vfdisp00_com(byte amod, byte cmod, byte data, byte mask, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_chu_op_vfdisp01_com(byte amod, byte cmod, byte data, byte mask, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_chu_op_vfdisp02_com(byte amod, byte cmod, byte data, byte mask, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_chu_op_vfdisp03_com(byte amod, byte cmod, byte data, byte mask, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_chu_op_vfdisp04_com(byte amod, byte cmod, byte data, byte mask, byte[] com);
        /// <summary>
        /// The vfdisp series is numbered 00 to 04 and then 09, with the same signature as the
        /// others.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_chu_op_vfdisp09_com(byte amod, byte cmod, byte data, byte mask, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_chu_op_ind00_com(byte amod, byte cmod, byte data, byte mask, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_chu_op_ind01_com(byte amod, byte cmod, byte data, byte mask, byte[] com);
        /// <summary>
        /// Five-argument byte layout with mask, matching the vfdisp group.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_chu_op_vf_switch_com(byte amod, byte cmod, byte data, byte mask, byte[] com);
        /// <summary>
        /// Takes the same amod, cmod, data and mask bytes as the CHU func commands, though its name
        /// marks it as CCU.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_ccu_bc_system_mode_com(byte amod, byte cmod, byte data, byte mask, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_chu_bc_format_mode_com(byte amod, byte cmod, byte data, byte mask, byte[] com);
		/// <summary>
		/// Same byte-plus-mask signature. The tab indentation of these lines does not affect the
		/// declaration.
		/// </summary>
		[DllImport("cnalib.dll")]
		private static extern bool send_skin_detail_ch_com(byte amod, byte cmod, byte data, byte mask, byte[] com);
		[DllImport("cnalib.dll")]
		private static extern bool send_skin_detail_gate_ch_com(byte amod, byte cmod, byte data, byte mask, byte[] com);
		/// <summary>
		/// Five-argument layout. data and mask are independent bytes, each passed by value.
		/// </summary>
		[DllImport("cnalib.dll")]
		private static extern bool send_chutestsignal_swreq_com(byte amod, byte cmod, byte data, byte mask, byte[] com);
		/// <summary>
		/// Same signature as the test-signal import above, bound to a different export.
		/// </summary>
		[DllImport("cnalib.dll")]
		private static extern bool send_campw_ctrl_swreq_com(byte amod, byte cmod, byte data, byte mask, byte[] com);

        /// <summary>
        /// Request imports of this shape take only amod and the com array. Apart from the BOOL
        /// result, the array is the only channel through which the native side can return bytes to
        /// the caller.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_ext_model_code_req_com(byte amod, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_model_name_req_com(byte amod, byte[] com);
        /// <summary>
        /// The bridge variant takes no amod, only the array, so the address byte used by
        /// send_model_name_req_com is not part of this call.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_model_name_req_com_bridge(byte[] com);
        /// <summary>
        /// amod and array only. The CCU and CHU camera-number requests share this shape.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_ccu_camera_number_swreq_com(byte amod, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_chu_camera_number_swreq_com(byte amod, byte[] com);
        /// <summary>
        /// The CCU and CHU diagnosis requests and their plus forms all take amod and an array.
        /// Which of the four is called is decided by export name alone.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_ccu_diagnosis_req_com(byte amod, byte[] com);
        /// <summary>
        /// Same two-argument shape as send_ccu_diagnosis_req_com.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_ccu_diagnosis_plus_req_com(byte amod, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_chu_diagnosis_req_com(byte amod, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_chu_diagnosis_plus_req_com(byte amod, byte[] com);
        /// <summary>
        /// Five-argument byte layout with mask, the same as the func imports.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_chu_flicker_reduce_com(byte amod, byte cmod, byte data, byte mask, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_chu_alac_mode_com(byte amod, byte cmod, byte data, byte mask, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_chu_assignable_com(byte amod, byte cmod, byte data, byte mask, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_ccu_crop_display_com(byte amod, byte cmod, byte data, byte mask, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_ccu_crop_control_com(byte amod, byte cmod, byte data, byte mask, byte[] com);
        /// <summary>
        /// Same layout with mask. Every argument except the array is passed by value.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_character_ctrl_com(byte amod, byte cmod, byte data, byte mask, byte[] com);
        /// <summary>
        /// amod-and-array request shape, with no value byte.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_ccu_multi_analog_status_req_com(byte amod, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_chu_optical_level_req_com(byte amod, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_ccu_optical_level_req_com(byte amod, byte[] com);
        /// <summary>
        /// Two-argument request. The array must be large enough for whatever the native side writes
        /// into it.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_chu_auto_setup_req_com(byte amod, byte[] com);
        /// <summary>
        /// These three imports add an int dst between amod and the array, so the destination is
        /// passed as a full 32-bit value rather than a byte.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_system_serno_req_com(byte amod, int dst, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_system_softver_req_com(byte amod, int dst, byte[] com);
        /// <summary>
        /// Same amod, int dst and array shape as send_system_serno_req_com.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_op_hour_req_com(byte amod, int dst, byte[] com);
        /// <summary>
        /// The CHU form has no dst argument, unlike send_op_hour_req_com just above.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_chu_op_hour_req_com(byte amod, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_ca_category_req_com(byte amod, byte[] com);

        // CCU/CHU 固有のもの
        [DllImport("cnalib.dll")]
        private static extern bool send_camsel_com(int cam_no); // カメラ選択
        /// <summary>
        /// Takes only a bool, sent as a 4-byte BOOL, with no address byte or array.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_panelActive_com(bool onoff); // パネルアクティブ
        /// <summary>
        /// req_reply is a second BOOL passed after onoff. The two are independent values.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_irismbActive_com(bool onoff, bool req_reply); // IRISMBアクティブ
        /// <summary>
        /// Same onoff and req_reply pair as send_irismbActive_com, bound to a different export.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_active_com(bool onoff, bool req_reply); // 全体のアクティブ
        /// <summary>
        /// Single bool argument with no address byte, like send_panelActive_com.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_para_com(bool onoff); // BC PARA
        [DllImport("cnalib.dll")]
        private static extern bool send_call_com(bool onoff); // CALL

        // Matrix選択
        [DllImport("cnalib.dll")]
        private static extern bool send_matrix_select_old_src_req_com(byte amod, byte[] com); // Matrix選択旧ソース要求
        /// <summary>
        /// amod-and-array request. The old-source, source and status requests share this shape.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_matrix_select_src_req_com(byte amod, byte[] com); // Matrix選択ソース要求
        [DllImport("cnalib.dll")]
        private static extern bool send_matrix_select_stat_req_com(byte amod, byte[] com); // Matrix選択状態要求
        /// <summary>
        /// type is an sbyte, signed from -128 to 127. A byte value above 127 cast to sbyte becomes
        /// negative, so 200 becomes -56. num is a full 32-bit int.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_matrix_select_stat_com(byte amod, sbyte type, int num, byte[] com); // Matrix選択状態
        /// <summary>
        /// The aspect and letterbox imports place a signed type byte between cmod and the unsigned
        /// data byte.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_matrix_aspect_com(byte amod, byte cmod, sbyte type, byte data, byte[] com); // アスペクト変更
        [DllImport("cnalib.dll")]
        private static extern bool send_matrix_letterbox_com(byte amod, byte cmod, sbyte type, byte data, byte[] com); // レターボックス

        // 黒レベル
        [DllImport("cnalib.dll")]
        private static extern bool send_black_R_com(byte amod, byte cmod, Int16 data, byte[] com, bool all_without_own); // 黒レベル(R)
        /// <summary>
        /// Level values are Int16, from -32768 to 32767. An int above 32767 cast unchecked wraps,
        /// so 32768 becomes -32768. The trailing all_without_own BOOL appears on the black, gamma,
        /// knee, white clip master, HDR offset and gain, and HDR knee imports, not on white or
        /// flare.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_black_G_com(byte amod, byte cmod, Int16 data, byte[] com, bool all_without_own); // 黒レベル(G)
        [DllImport("cnalib.dll")]
        private static extern bool send_black_B_com(byte amod, byte cmod, Int16 data, byte[] com, bool all_without_own); // 黒レベル(B)
        /// <summary>
        /// Same Int16 data and trailing all_without_own BOOL as the R, G and B black imports.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_black_master_com(byte amod, byte cmod, Int16 data, byte[] com, bool all_without_own); // 黒レベル(MASTER))
        /// <summary>
        /// Takes a stat byte in place of cmod and data, with no Int16 value.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_black_abb_com(byte amod, byte stat, byte[] com); // 黒ABB
        /// <summary>
        /// The panel-clear imports take no arguments at all, so nothing in the call names a camera,
        /// an address or a value.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_black_panel_clear_com(); // 黒クリア

        // 白レベル
        [DllImport("cnalib.dll")]
        private static extern bool send_white_R_com(byte amod, byte cmod, Int16 data, byte[] com); // 白レベル(R)
        /// <summary>
        /// The white-level imports take Int16 data and, unlike the black imports, no
        /// all_without_own flag.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_white_G_com(byte amod, byte cmod, Int16 data, byte[] com); // 白レベル(G)
        [DllImport("cnalib.dll")]
        private static extern bool send_white_B_com(byte amod, byte cmod, Int16 data, byte[] com); // 白レベル(B)
        [DllImport("cnalib.dll")]
        private static extern bool send_white_master_com(byte amod, byte cmod, Int16 data, byte[] com); // 白レベル(MASTER)
        /// <summary>
        /// Same amod, cmod, Int16 and array shape as the white R, G and B imports.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_white_colortemp_balance_com(byte amod, byte cmod, Int16 data, byte[] com); // 白レベル(CHROMA BAL)
        [DllImport("cnalib.dll")]
        private static extern bool send_white_colortemp_ctemp_com(byte amod, byte cmod, Int16 data, byte[] com); // 白レベル(Color temp.)
        [DllImport("cnalib.dll")]
        private static extern bool send_white_colortemp_ctemp_disp_com(byte amod, byte cmod, Int16 data, byte[] com); // 白レベル(Color temp.表示)
        /// <summary>
        /// stat byte form like send_black_abb_com, with no cmod.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_white_awb_com(byte amod, byte stat, byte[] com); // 白AWB
        /// <summary>
        /// The on/off flag is a BOOL here, not a data byte. There is no all_without_own argument.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_white_atw_on_com(byte amod, byte cmod, bool on_off, byte[] com);
        /// <summary>
        /// No-argument clear, the same shape as the black panel clear.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_white_panel_clear_com(); // 白クリア
        /// <summary>
        /// A second white clear export with its own name and no arguments.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_white_filetab_panel_clear_com(); // 白(ファイルタブ)クリア

        // FLARE
        [DllImport("cnalib.dll")]
        private static extern bool send_flare_R_com(byte amod, byte cmod, Int16 data, byte[] com); // FLARE(R)
        /// <summary>
        /// The flare imports take Int16 data with no all_without_own flag.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_flare_G_com(byte amod, byte cmod, Int16 data, byte[] com); // FLARE(G)
        [DllImport("cnalib.dll")]
        private static extern bool send_flare_B_com(byte amod, byte cmod, Int16 data, byte[] com); // FLARE(B)
        [DllImport("cnalib.dll")]
        private static extern bool send_flare_master_com(byte amod, byte cmod, Int16 data, byte[] com); // FLARE(MASTER)
        /// <summary>
        /// BOOL on/off with amod and cmod, the same shape as the other *_on_com imports without
        /// all_without_own.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_flare_on_com(byte amod, byte cmod, bool on_off, byte[] com); // FLARE ON/OFF
        [DllImport("cnalib.dll")]
        private static extern bool send_flare_panel_clear_com(); // FLAREクリア

        // DETAIL
        [DllImport("cnalib.dll")]
        private static extern bool send_detail_on_com(byte amod, byte cmod, bool on_off, byte[] com); // DETAIL ON/OFF汎用
        /// <summary>
        /// The detail on/off imports all share the amod, cmod, BOOL and array shape and differ only
        /// by export name.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_detail_level_dep_on_com(byte amod, byte cmod, bool on_off, byte[] com); // DETAIL LEVEL DEP ON/OFF
        [DllImport("cnalib.dll")]
        private static extern bool send_detail_knee_aperture_on_com(byte amod, byte cmod, bool on_off, byte[] com); // DETAIL KNEE APERTURE ON/OFF
        [DllImport("cnalib.dll")]
        private static extern bool send_detail_fine_detail_on_com(byte amod, byte cmod, bool on_off, byte[] com); // DETAIL DIAMOND DETAIL ON/OFF

        /// <summary>
        /// Int16 detail values, from -32768 to 32767, each passed by value.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_detail_level_com(byte amod, byte cmod, Int16 data, byte[] com); // DETAIL LEVEL
        [DllImport("cnalib.dll")]
        private static extern bool send_detail_limiter_com(byte amod, byte cmod, Int16 data, byte[] com); // DETAIL LIMITER
        [DllImport("cnalib.dll")]
        private static extern bool send_detail_crispening_com(byte amod, byte cmod, Int16 data, byte[] com); // DETAIL CRISPENING
        [DllImport("cnalib.dll")]
        private static extern bool send_detail_level_dep_com(byte amod, byte cmod, Int16 data, byte[] com); // DETAIL LEVEL DEPEND
        [DllImport("cnalib.dll")]
        private static extern bool send_detail_hv_ratio_com(byte amod, byte cmod, Int16 data, byte[] com); // DETAIL H/V RATIO
        [DllImport("cnalib.dll")]
        private static extern bool send_detail_frequency_com(byte amod, byte cmod, Int16 data, byte[] com); // DETAIL FREQUENCY
        [DllImport("cnalib.dll")]
        private static extern bool send_detail_mix_ratio_com(byte amod, byte cmod, Int16 data, byte[] com); // DETAIL MIX RATIO
        [DllImport("cnalib.dll")]
        private static extern bool send_detail_detail_comb_com(byte amod, byte cmod, Int16 data, byte[] com); // DETAIL DETL COMB
        [DllImport("cnalib.dll")]
        private static extern bool send_detail_w_limiter_com(byte amod, byte cmod, Int16 data, byte[] com); // DETAIL W LIMITER
        [DllImport("cnalib.dll")]
        private static extern bool send_detail_b_limiter_com(byte amod, byte cmod, Int16 data, byte[] com); // DETAIL B LIMITER

        /// <summary>
        /// Same Int16 signature as the detail values above.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_detail_fine_com(byte amod, byte cmod, Int16 data, byte[] com); // DETAIL FINE
        [DllImport("cnalib.dll")]
        private static extern bool send_detail_knee_aperture_com(byte amod, byte cmod, Int16 data, byte[] com); // DETAIL KNEE APERTURE

        /// <summary>
        /// No-argument detail clear.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_detail_panel_clear_com(); // DETAILクリア

        //SKIN DETAIL
        [DllImport("cnalib.dll")]
        private static extern bool send_skindetail1_level_com(byte amod, byte cmod, Int16 data, byte[] com);
        /// <summary>
        /// Skin detail channels 1 to 3 each have their own level, phase, width and saturation
        /// exports with the same Int16 signature.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_skindetail2_level_com(byte amod, byte cmod, Int16 data, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_skindetail3_level_com(byte amod, byte cmod, Int16 data, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_skindetail1_phase_com(byte amod, byte cmod, Int16 data, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_skindetail2_phase_com(byte amod, byte cmod, Int16 data, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_skindetail3_phase_com(byte amod, byte cmod, Int16 data, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_skindetail1_width_com(byte amod, byte cmod, Int16 data, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_skindetail2_width_com(byte amod, byte cmod, Int16 data, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_skindetail3_width_com(byte amod, byte cmod, Int16 data, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_skindetail_zoomlink_tele_com(byte amod, byte cmod, Int16 data, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_skindetail_zoomlink_wide_com(byte amod, byte cmod, Int16 data, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_skindetail1_saturation_com(byte amod, byte cmod, Int16 data, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_skindetail2_saturation_com(byte amod, byte cmod, Int16 data, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_skindetail3_saturation_com(byte amod, byte cmod, Int16 data, byte[] com);
        /// <summary>
        /// Takes a stat byte and no cmod, like the ABB and AWB imports.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_skindetail1_auto_hue_ch_com(byte amod, byte stat, byte[] com);    // Skin Detail Autoボタン有効無効
        [DllImport("cnalib.dll")]
        private static extern bool send_skindetail2_auto_hue_ch_com(byte amod, byte stat, byte[] com);    // Skin Detail Autoボタン有効無効
        [DllImport("cnalib.dll")]
        private static extern bool send_skindetail3_auto_hue_ch_com(byte amod, byte stat, byte[] com);    // Skin Detail Autoボタン有効無効

        /// <summary>
        /// The gate channel on imports take amod and a BOOL, with no cmod.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_skindetail1_gate_ch_on_com(byte amod, bool on_off, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_skindetail2_gate_ch_on_com(byte amod, bool on_off, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_skindetail3_gate_ch_on_com(byte amod, bool on_off, byte[] com);
        /// <summary>
        /// The skin detail channel on imports do take cmod, unlike the gate channel imports just
        /// above.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_skindetail1_skin_detail_ch_on_com(byte amod, byte cmod, bool on_off, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_skindetail2_skin_detail_ch_on_com(byte amod, byte cmod, bool on_off, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_skindetail3_skin_detail_ch_on_com(byte amod, byte cmod, bool on_off, byte[] com);
        /// <summary>
        /// Same amod, cmod, BOOL and array shape as the channel on imports.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_skindetail_skin_detail_on_com(byte amod, byte cmod, bool on_off, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_skindetail_natural_skin_detail_on_com(byte amod, byte cmod, bool on_off, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_skindetail_zoomlink_on_com(byte amod, byte cmod, bool on_off, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_skindetail_panel_clear_com(); // SKIN_DETAILクリア

        // GAMMA
        [DllImport("cnalib.dll")]
        private static extern bool send_gamma_step_com(byte amod, byte cmod, byte data, byte[] com, bool all_without_own); // STEP
        /// <summary>
        /// The gamma R, G, B and master imports take Int16 data plus the trailing all_without_own
        /// BOOL.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_gamma_R_com(byte amod, byte cmod, Int16 data, byte[] com, bool all_without_own); // GAMMA(R)
        [DllImport("cnalib.dll")]
        private static extern bool send_gamma_G_com(byte amod, byte cmod, Int16 data, byte[] com, bool all_without_own); // GAMMA(G)
        [DllImport("cnalib.dll")]
        private static extern bool send_gamma_B_com(byte amod, byte cmod, Int16 data, byte[] com, bool all_without_own); // GAMMA(B)
        [DllImport("cnalib.dll")]
        private static extern bool send_gamma_master_com(byte amod, byte cmod, Int16 data, byte[] com, bool all_without_own); // GAMMA(MASTER)
        /// <summary>
        /// The on/off form also carries all_without_own, after the array.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_gamma_on_com(byte amod, byte cmod, bool on_off, byte[] com, bool all_without_own); // GAMMA ON/OFF
        [DllImport("cnalib.dll")]
        private static extern bool send_gamma_panel_clear_com(); // GAMMAクリア

        // BLACK GAMMA
        [DllImport("cnalib.dll")]
        private static extern bool send_blackgamma_R_com(byte amod, byte cmod, Int16 data, byte[] com); //  BLACK GAMMA(R)
        [DllImport("cnalib.dll")]
        private static extern bool send_blackgamma_G_com(byte amod, byte cmod, Int16 data, byte[] com); //  BLACK GAMMA(G)
        [DllImport("cnalib.dll")]
        private static extern bool send_blackgamma_B_com(byte amod, byte cmod, Int16 data, byte[] com); //  BLACK GAMMA(B)
        [DllImport("cnalib.dll")]
        private static extern bool send_blackgamma_master_com(byte amod, byte cmod, Int16 data, byte[] com); //  BLACK GAMMA(MASTER)
        /// <summary>
        /// Black gamma on/off has no all_without_own flag, unlike gamma on/off.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_blackgamma_on_com(byte amod, byte cmod, bool on_off, byte[] com); //  BLACK GAMMA ON/OFF
        /// <summary>
        /// The range is a byte, from 0 to 255, not an Int16.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_blackgamma_rgb_range_com(byte amod, byte cmod, byte data, byte[] com); //  BLACK GAMMA RGB RANGE
        [DllImport("cnalib.dll")]
        private static extern bool send_blackgamma_panel_clear_com(); // BLACK GAMMAクリア

        // KNEE
        [DllImport("cnalib.dll")]
        private static extern bool send_knee_max_on_com(byte amod, byte cmod, bool on_off, byte[] com, bool all_without_own); // KNEE MAX ON/OFF
        /// <summary>
        /// The knee on and knee max on imports both end with all_without_own after the array.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_knee_on_com(byte amod, byte cmod, bool on_off, byte[] com, bool all_without_own); // KNEE ON/OFF
        [DllImport("cnalib.dll")]
        private static extern bool send_knee_panel_clear_com(); // KNEEクリア

        /// <summary>
        /// The knee point imports take Int16 data plus all_without_own.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_kneepoint_R_com(byte amod, byte cmod, Int16 data, byte[] com, bool all_without_own); // KNEE POINT(R)
        [DllImport("cnalib.dll")]
        private static extern bool send_kneepoint_G_com(byte amod, byte cmod, Int16 data, byte[] com, bool all_without_own); // KNEE POINT(G)
        [DllImport("cnalib.dll")]
        private static extern bool send_kneepoint_B_com(byte amod, byte cmod, Int16 data, byte[] com, bool all_without_own); // KNEE POINT(B)
        [DllImport("cnalib.dll")]
        private static extern bool send_kneepoint_master_com(byte amod, byte cmod, Int16 data, byte[] com, bool all_without_own); // KNEE POINT(MASTER)

        [DllImport("cnalib.dll")]
        private static extern bool send_kneeslope_R_com(byte amod, byte cmod, Int16 data, byte[] com, bool all_without_own); // KNEE SLOPE(R)
        [DllImport("cnalib.dll")]
        private static extern bool send_kneeslope_G_com(byte amod, byte cmod, Int16 data, byte[] com, bool all_without_own); // KNEE SLOPE(G)
        [DllImport("cnalib.dll")]
        private static extern bool send_kneeslope_B_com(byte amod, byte cmod, Int16 data, byte[] com, bool all_without_own); // KNEE SLOPE(B)
        [DllImport("cnalib.dll")]
        private static extern bool send_kneeslope_master_com(byte amod, byte cmod, Int16 data, byte[] com, bool all_without_own); // KNEE SLOPE(MASTER)

        /// <summary>
        /// The auto knee on, limit and slope imports carry all_without_own. The adaptive on/off
        /// import just below does not.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_autoknee_on_com(byte amod, byte cmod, bool on_off, byte[] com, bool all_without_own); // AUTO KNEE
        [DllImport("cnalib.dll")]
        private static extern bool send_autoknee_point_limit_com(byte amod, byte cmod, Int16 data, byte[] com, bool all_without_own); // AUTO KNEE LIMIT
        /// <summary>
        /// No trailing all_without_own argument, unlike the other auto knee imports.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_autoknee_adaptive_on_com(byte amod, byte cmod, bool on_off, byte[] com); // AUTO KNEE ADAPTIVE ON/OFF
        [DllImport("cnalib.dll")]
        private static extern bool send_autoknee_slope_com(byte amod, byte cmod, Int16 data, byte[] com, bool all_without_own); // AUTO KNEE SLOPE

        /// <summary>
        /// The soft knee on/off and radius imports both take all_without_own.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_soft_knee_on_com(byte amod, byte cmod, bool on_off, byte[] com, bool all_without_own); // SOFT KNEE ON/OFF
        [DllImport("cnalib.dll")]
        private static extern bool send_soft_knee_radius_com(byte amod, byte cmod, Int16 data, byte[] com, bool all_without_own); // SOFT KNEE RADIUS

        /// <summary>
        /// Knee saturation on/off and level both end with all_without_own.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_kneesat_on_com(byte amod, byte cmod, bool on_off, byte[] com, bool all_without_own); // KNEE SATURATION ON/OFF
        [DllImport("cnalib.dll")]
        private static extern bool send_kneesat_com(byte amod, byte cmod, Int16 data, byte[] com, bool all_without_own); // KNEE SATURATION

        // MATRIX
        [DllImport("cnalib.dll")]
        private static extern bool send_matrix_RG_com(byte amod, byte cmod, Int16 data, byte[] com); // MATRIX RG
        /// <summary>
        /// The six matrix coefficient imports take Int16 data, from -32768 to 32767, with no
        /// all_without_own flag.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_matrix_GB_com(byte amod, byte cmod, Int16 data, byte[] com); // MATRIX GB
        [DllImport("cnalib.dll")]
        private static extern bool send_matrix_BR_com(byte amod, byte cmod, Int16 data, byte[] com); // MATRIX BR
        [DllImport("cnalib.dll")]
        private static extern bool send_matrix_RB_com(byte amod, byte cmod, Int16 data, byte[] com); // MATRIX RB
        [DllImport("cnalib.dll")]
        private static extern bool send_matrix_GR_com(byte amod, byte cmod, Int16 data, byte[] com); // MATRIX GR
        [DllImport("cnalib.dll")]
        private static extern bool send_matrix_BG_com(byte amod, byte cmod, Int16 data, byte[] com); // MATRIX BG
        /// <summary>
        /// The phase is passed as a byte data value. The m_matrix_phase field has the same byte
        /// type.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_matrix_phase_com(byte amod, byte cmod, byte data, byte[] com); // MATRIX PHASE
        /// <summary>
        /// Same byte-data shape as the matrix phase import.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_matrix_gate_phase_com(byte amod, byte cmod, byte data, byte[] com); // MATRIX GATE PHASE
        /// <summary>
        /// Hue and saturation take the phase as a separate byte before the Int16 value, so one call
        /// carries both the phase and the level.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_matrix_hue_com(byte amod, byte cmod, byte phase, Int16 data, byte[] com); // MATRIX HUE
        [DllImport("cnalib.dll")]
        private static extern bool send_matrix_saturation_com(byte amod, byte cmod, byte phase, Int16 data, byte[] com); // MATRIX SATURATION
        /// <summary>
        /// Takes two BOOLs and no address or array, so nothing in the call selects a camera.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_matrix_all_clear_com(bool all, bool gall); // MATRIX ALL CLEAR
        /// <summary>
        /// Takes amod, a phase byte and a BOOL, with no cmod.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_matrix_gate_on_com(byte amod, byte phase, bool on_off, byte[] com); // MATRIX GATE ON/OFF
        /// <summary>
        /// Preset matrix selection is a byte value, from 0 to 255.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_matrix_preset_matrix_com(byte amod, byte cmod, byte data, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_matrix_multi_matrix_on_com(byte amod, byte cmod, bool on_off, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_matrix_preset_matrix_on_com(byte amod, byte cmod, bool on_off, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_matrix_user_matrix_on_com(byte amod, byte cmod, bool on_off, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_matrix_adaptive_matrix_on_com(byte amod, byte cmod, bool on_off, byte[] com);
        /// <summary>
        /// Same BOOL on/off shape as the multi, preset, user and adaptive matrix on imports.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_matrix_matrix_on_com(byte amod, byte cmod, bool on_off, byte[] com); // MATRIX ON/OFF
        [DllImport("cnalib.dll")]
        private static extern bool send_matrix_panel_clear_com(); // MATRIXクリア

        // V-MOD SAW
        [DllImport("cnalib.dll")]
        private static extern bool send_vmodsaw_R_com(byte amod, byte cmod, Int16 data, byte[] com); // V-MOD SAW(R)
        /// <summary>
        /// The V-MOD SAW values are Int16 with no all_without_own flag.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_vmodsaw_G_com(byte amod, byte cmod, Int16 data, byte[] com); // V-MOD SAW(G)
        [DllImport("cnalib.dll")]
        private static extern bool send_vmodsaw_B_com(byte amod, byte cmod, Int16 data, byte[] com); // V-MOD SAW(B)
        [DllImport("cnalib.dll")]
        private static extern bool send_vmodsaw_master_com(byte amod, byte cmod, Int16 data, byte[] com); // V-MOD SAW(MASTER)
        [DllImport("cnalib.dll")]
        private static extern bool send_vmodsaw_on_com(byte amod, byte cmod, bool on_off, byte[] com); // V-MOD SAW ON/OFF
        [DllImport("cnalib.dll")]
        private static extern bool send_vmodsaw_panel_clear_com(); // V-MOD SAWクリア

        // SATURATION
        [DllImport("cnalib.dll")]
        private static extern bool send_CCU_saturation_com(byte amod, byte cmod, Int16 data, byte[] com); // CCU SATURATION
        /// <summary>
        /// The CCU and CHU saturation imports share one signature and are told apart by export name
        /// only.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_CHU_saturation_com(byte amod, byte cmod, Int16 data, byte[] com); // CHU SATURATION
        /// <summary>
        /// BOOL on/off with amod and cmod.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_CCU_saturation_on_com(byte amod, byte cmod, bool on_off, byte[] com); // CCU SATURATION ON/OFF
        [DllImport("cnalib.dll")]
        private static extern bool send_CHU_saturation_on_com(byte amod, byte cmod, bool on_off, byte[] com); // CHU SATURATION ON/OFF

        //RGB MODE GAMMA
        [DllImport("cnalib.dll")]
        private static extern bool send_gammatable_type_com(byte amod, byte cmod, byte data, byte[] com, bool all_without_own);
        /// <summary>
        /// The gamma table imports take a byte value and the trailing all_without_own BOOL.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_gammatable_standard_com(byte amod, byte cmod, byte data, byte[] com, bool all_without_own);
        [DllImport("cnalib.dll")]
        private static extern bool send_gammatable_special_com(byte amod, byte cmod, byte data, byte[] com, bool all_without_own);
        [DllImport("cnalib.dll")]
        private static extern bool send_gammatable_hyper_com(byte amod, byte cmod, byte data, byte[] com, bool all_without_own);
        [DllImport("cnalib.dll")]
        private static extern bool send_gammatable_user_com(byte amod, byte cmod, byte data, byte[] com, bool all_without_own);

        //WHITE CLIP
        [DllImport("cnalib.dll")]
        private static extern bool send_whiteclip_R_com(byte amod, byte cmod, Int16 data, byte[] com); // WHITE CLIP RED
        /// <summary>
        /// The white clip R, G and B imports have no all_without_own flag. The master import below
        /// does.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_whiteclip_G_com(byte amod, byte cmod, Int16 data, byte[] com); // WHITE CLIP GREEN
        [DllImport("cnalib.dll")]
        private static extern bool send_whiteclip_B_com(byte amod, byte cmod, Int16 data, byte[] com); // WHITE CLIP BLUE
        /// <summary>
        /// The master level and on/off add all_without_own after the array.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_whiteclip_master_com(byte amod, byte cmod, Int16 data, byte[] com, bool all_without_own); // WHITE CLIP MASTER
        [DllImport("cnalib.dll")]
        private static extern bool send_whiteclip_on_com(byte amod, byte cmod, bool on_off, byte[] com, bool all_without_own); // WHITE CLIP ON/OFF汎用
        [DllImport("cnalib.dll")]
        private static extern bool send_whiteclip_panel_clear_com(); // WHITE CLIPクリア

        // LOWKEYSAT
        [DllImport("cnalib.dll")]
        private static extern bool send_lowkeysat_on_com(byte amod, byte cmod, bool on_off, byte[] com); // LOWKEY SAT ON/OFF
        /// <summary>
        /// The range is a byte value. The level import below takes Int16.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_lowkeysat_range_com(byte amod, byte cmod, byte data, byte[] com); // LOWKEY SAT RANGE
        [DllImport("cnalib.dll")]
        private static extern bool send_lowkeysat_level_com(byte amod, byte cmod, Int16 data, byte[] com); // LOWKEY SAT LEVEL

        // LOWKEYSAT : MONOCROME SATURATION & HUE
        [DllImport("cnalib.dll")]
        private static extern bool send_monocolor_saturation_com(byte amod, byte cmod, Int16 data, byte[] com);
        /// <summary>
        /// Monocolor hue and saturation take Int16 data with no extra flag.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_monocolor_hue_com(byte amod, byte cmod, Int16 data, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_monocolor_on_com(byte amod, byte cmod, bool on_off, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_monocolor_panel_clear_com(); // MONO CRHOME SAT/HUEクリア

        //RGB MODE GAMMA : CHAR CONVERSION START GAMMA
        [DllImport("cnalib.dll")]
        private static extern bool send_ccs_on_com(byte amod, byte cmod, bool on_off, byte[] com);
        /// <summary>
        /// Int16 level, paired with the BOOL on/off import just above.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_ccs_level_com(byte amod, byte cmod, Int16 data, byte[] com);

        // NS (Natural Skin detail)
        [DllImport("cnalib.dll")]
        private static extern bool send_ns_on_com(byte amod, byte cmod, bool on_off, byte[] com);
        /// <summary>
        /// The level mode is a byte value, not an Int16.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_ns_level_mode_com(byte amod, byte cmod, byte data, byte[] com);

        // MODE_
        [DllImport("cnalib.dll")]
        private static extern bool send_mode_campw_on_com(byte amod, byte cmod, bool on_off, byte[] com); // MODE CAMPW
        /// <summary>
        /// The mode on/off imports all share the amod, cmod, BOOL and array shape.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_mode_vfpw_on_com(byte amod, byte cmod, bool on_off, byte[] com); // MODE VFPW
        [DllImport("cnalib.dll")]
        private static extern bool send_mode_test1_on_com(byte amod, byte cmod, bool on_off, byte[] com); // MODE TSET_SIGNAL
        [DllImport("cnalib.dll")]
        private static extern bool send_mode_test2_on_com(byte amod, byte cmod, bool on_off, byte[] com); // MODE TSET_SIGNAL
        [DllImport("cnalib.dll")]
        private static extern bool send_mode_test3_on_com(byte amod, byte cmod, bool on_off, byte[] com); // MODE TSET_SIGNAL
        [DllImport("cnalib.dll")]
        private static extern bool send_mode_test4_on_com(byte amod, byte cmod, bool on_off, byte[] com); // MODE TSET_SIGNAL
        [DllImport("cnalib.dll")]
        private static extern bool send_mode_test5_on_com(byte amod, byte cmod, bool on_off, byte[] com); // MODE TSET_SIGNAL
        [DllImport("cnalib.dll")]
        private static extern bool send_mode_test6_on_com(byte amod, byte cmod, bool on_off, byte[] com); // MODE TSET_SIGNAL
        [DllImport("cnalib.dll")]
        private static extern bool send_mode_bars_on_com(byte amod, byte cmod, bool on_off, byte[] com); // MODE BARS
        [DllImport("cnalib.dll")]
        private static extern bool send_mode_close_on_com(byte amod, byte cmod, bool on_off, byte[] com); // MODE CLOSE CAP
        /// <summary>
        /// stat byte with no cmod, the same shape as the ABB and AWB imports.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_mode_level_com(byte amod, byte stat, byte[] com); // テストパターン無効有効化

        // スタンダードファイルリコール
        [DllImport("cnalib.dll")]
        private static extern bool send_standard_recall_com(byte amod, byte file_no, byte[] com); // StandardFileRecall
        /// <summary>
        /// file_no is a byte, so file numbers run from 0 to 255 at this boundary.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_standard_store_com(byte amod, byte file_no, byte[] com); // StandardFileStore
        /// <summary>
        /// The cancel takes no file number, only amod and the array.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_standard_recall_cancel_com(byte amod, byte[] com); // StandardFileRecallCancel
        [DllImport("cnalib.dll")]
        private static extern bool send_standard_request_com(byte amod, byte[] com); // StandardFileStatusRequest
        /// <summary>
        /// amod-and-array request with no file number.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_standard_file_no_com(byte amod, byte[] com); // CurrentStandardFileNoRequest

        //     ゲイン
        [DllImport("cnalib.dll")]
        private static extern bool send_gain_master_db_com(byte amod, byte cmod, Int16 data, byte[] com);
        /// <summary>
        /// The master gain has two imports: one taking Int16 data (the _db form) and this one
        /// taking a byte.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_gain_master_com(byte amod, byte cmod, byte data, byte[] com);

        //     NDフィルター
        [DllImport("cnalib.dll")]
        private static extern bool send_filter_nd_com(byte amod, byte cmod, byte data, byte[] com);
        //     CCフィルター
        [DllImport("cnalib.dll")]
        private static extern bool send_filter_cc_com(byte amod, byte cmod, byte data, byte[] com);
        //     CCNDフィルター ほか
        [DllImport("cnalib.dll")]
        private static extern bool send_filter_ctrl_on_com(byte amod, byte cmod, bool on_off, byte[] com);
        /// <summary>
        /// BOOL on/off, the same shape as the filter control on import.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_filter_5600k_on_com(byte amod, byte cmod, bool on_off, byte[] com);

        //     IRIS
        [DllImport("cnalib.dll")]
        private static extern bool send_iris_com(byte amod, byte cmod, Int16 data, byte[] com);
        /// <summary>
        /// BOOL on/off alongside the Int16 iris value import above.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_iris_auto_iris_on_com(byte amod, byte cmod, bool on_off, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_iris_panel_clear_com(); // EXTEND LENS IRISクリア

        //     EXTENDER
        [DllImport("cnalib.dll")]
        private static extern bool send_lens_extender_com(byte amod, byte cmod, byte data, byte[] com);
        /// <summary>
        /// The extender setting is a byte value, matching the lens extender import.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_digital_extender_com(byte amod, byte cmod, byte data, byte[] com);

        //     SHUTTER
        [DllImport("cnalib.dll")]
        private static extern bool send_shutter_on_com(byte amod, byte cmod, bool on_off, byte[] com);
        /// <summary>
        /// The shutter on, SLS on, ECS on and S-EVS on imports all share the BOOL signature.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_shutter_sls_on_com(byte amod, byte cmod, bool on_off, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_shutter_ecs_on_com(byte amod, byte cmod, bool on_off, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_shutter_s_evs_on_com(byte amod, byte cmod, bool on_off, byte[] com);
        /// <summary>
        /// Selections are byte values. The ECS frequency and EVS data imports take Int16.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_shutter_sls_select_com(byte amod, byte cmod, byte data, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_shutter_select_com(byte amod, byte cmod, byte data, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_shutter_ecs_frequency_com(byte amod, byte cmod, Int16 data, byte[] com);
        /// <summary>
        /// Int16 data with no extra flag.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_shutter_evs_data_com(byte amod, byte cmod, Int16 data, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_shutter_panel_clear_com(); // SHUTTERクリア

        //PNLファイル転送
        [DllImport("cnalib.dll")]
        private static extern int request_file_receive(byte kind, UInt32 no, byte obj_name, byte obj_no, UInt32 size, UInt32 cksum, UInt16 ext_target, byte[] p, bool cnu_trans);
        /// <summary>
        /// The receive and send requests take their size and checksum as UInt32, ext_target as
        /// UInt16 and obj_name and obj_no as bytes, and both return an int. The byte[] p is pinned
        /// for the call only, so no pointer to it stays valid after the import returns. cnu_trans
        /// is a BOOL.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern int request_file_send(byte kind, UInt32 no, byte obj_name, byte obj_no, UInt32 size, UInt32 cksum, UInt16 ext_target, byte[] p, bool cnu_trans);
        /// <summary>
        /// Takes the same kind of int index used by the transfer query imports below, and returns a
        /// BOOL.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool release_file_trans(int index);
        /// <summary>
        /// An enum return is marshaled as the enum's underlying integer type. A number the enum
        /// does not define still converts without error into an undefined FileTransStatus value.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern FileTransStatus check_file_trans(int index);
        /// <summary>
        /// Returns a plain int for the given index, with no range applied on the managed side.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern int get_ft_percentage(int index);
        /// <summary>
        /// Returns the size as a UInt32, so sizes up to 4294967295 can be reported without a sign
        /// issue.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern UInt32 get_ft_data_size(int index);
        /// <summary>
        /// buf is pinned and passed with no length, so it must be at least as large as the data the
        /// native side copies into it. get_ft_data_size reports a UInt32 size for the same index.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool get_ft_receive_data(int index, byte[] buf);
        /// <summary>
        /// Returns a UInt16 and also takes a com array, which the native side can write into.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern UInt16 get_ext_target_code(int index, byte[] com);
        /// <summary>
        /// Takes a byte group and returns an int length. Nothing in the declaration limits the
        /// group value below 256.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern int get_com_len(byte group);

        //文字クエリ
        [DllImport("cnalib.dll")]
        private static extern int set_kind_of_text_data(int kind);
        /// <summary>
        /// row and column are bytes, from 0 to 255. BARS_CHAR_MAX_COL is declared byte and fits
        /// them directly, while BARS_CHAR_MAX_ROW and TEXT_DATA_MAX_LEN are ints and need a cast.
        /// The string becomes an ANSI copy, so under a multibyte code page its byte length can
        /// exceed its character count.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_text_data(int func, int kind, byte row, byte column, string data);
        /// <summary>
        /// A StringBuilder is marshaled as a writable buffer sized from its Capacity, and the
        /// native text is converted back from ANSI on return. If the text can reach
        /// TEXT_DATA_MAX_LEN (50) characters, a capacity of 51 leaves room for the terminator.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern int get_text_data(int kind, byte row, StringBuilder strdata);

        //OPT LEVEL(FOR 4K SLOW MOTION)
        [DllImport("cnalib.dll")]
        private static extern bool send_atiris_level_com(byte amod, byte cmod, Int16 data, byte[] com); // AUTO TRIM IRIS
        /// <summary>
        /// The auto trim iris level, APL ratio and P gain imports take Int16 data. The window
        /// pattern import takes a byte.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_atiris_apl_ratio_com(byte amod, byte cmod, Int16 data, byte[] com); // AUTO TRIM IRIS
        [DllImport("cnalib.dll")]
        private static extern bool send_atiris_gain_P_com(byte amod, byte cmod, Int16 data, byte[] com); // AUTO TRIM IRIS
        /// <summary>
        /// Byte data, from 0 to 255.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_atiris_window_pattern_com(byte amod, byte cmod, byte data, byte[] com); // AUTO TRIM IRIS
        [DllImport("cnalib.dll")]
        private static extern bool send_atiris_panel_clear_com(); // AUTO TRIM IRISクリア

        //フリッカー抑え(FOR 4K SLOW MOTION)
        [DllImport("cnalib.dll")]
        private static extern bool send_flreduct_on_com(byte amod, byte cmod, bool on_off, byte[] com); // FLICKER REDUCT ON
        /// <summary>
        /// The power frequency is sent as a BOOL, so it can carry only two states.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_flreduct_pw_freq_com(byte amod, byte cmod, bool on_off, byte[] com); // FLICKER REDUCT POWER FREQUENCY

        /// <summary>
        /// The mode, area, average mode, ACM and light imports take a byte value.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_flreduct_mode_com(byte amod, byte cmod, byte data, byte[] com); // FLICKER REDUCT MODE
        [DllImport("cnalib.dll")]
        private static extern bool send_flreduct_area_com(byte amod, byte cmod, byte data, byte[] com); // FLICKER REDUCT AREA
        [DllImport("cnalib.dll")]
        private static extern bool send_flreduct_average_mode_com(byte amod, byte cmod, byte data, byte[] com); // FLICKER REDUCT AVERAGE MODE

        /// <summary>
        /// The gain and offset masters take Int16 data.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_flreduct_gain_master_com(byte amod, byte cmod, Int16 data, byte[] com); // FLICKER REDUCT GAIN MASTER
        [DllImport("cnalib.dll")]
        private static extern bool send_flreduct_offset_master_com(byte amod, byte cmod, Int16 data, byte[] com); // FLICKER REDUCT OFFSET MASTER

        [DllImport("cnalib.dll")]
        private static extern bool send_flreduct_acm_com(byte amod, byte cmod, byte data, byte[] com); // FLICKER REDUCT ACM
        [DllImport("cnalib.dll")]
        private static extern bool send_flreduct_light_com(byte amod, byte cmod, byte data, byte[] com); // FLICKER REDUCT LIGHT
        [DllImport("cnalib.dll")]
        private static extern bool send_flreduct_panel_clear_com(); // FLICKER REDUCTクリア

        //SDIモニター出力設定(FOR 4K SLOW MOTION)

        //SD GAMMA
        [DllImport("cnalib.dll")]
        private static extern bool send_SD_gamma_on_com(byte amod, byte cmod, bool on_off, byte[] com); // SD GAMMA ON/OFF
        /// <summary>
        /// Int16 master gamma, paired with the BOOL on/off import just above.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_SD_gamma_master_gamma_com(byte amod, byte cmod, Int16 data, byte[] com); // SD GAMMA MASTER GAMMA

        //SD MATRIX
        [DllImport("cnalib.dll")]
        private static extern bool send_SD_matrix_on_com(byte amod, byte cmod, bool on_off, byte[] com); // SD MATRIX ON
        /// <summary>
        /// The preset and user SD matrix on imports share the BOOL shape.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_SD_matrix_preset_matrix_on_com(byte amod, byte cmod, bool on_off, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_SD_matrix_user_matrix_on_com(byte amod, byte cmod, bool on_off, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_SD_matrix_RG_G_com(byte amod, byte cmod, Int16 data, byte[] com); // SD MATRIX RG G
        [DllImport("cnalib.dll")]
        private static extern bool send_SD_matrix_GB_B_com(byte amod, byte cmod, Int16 data, byte[] com); // SD MATRIX GB B
        [DllImport("cnalib.dll")]
        private static extern bool send_SD_matrix_BR_R_com(byte amod, byte cmod, Int16 data, byte[] com); // SD MATRIX BR R
        [DllImport("cnalib.dll")]
        private static extern bool send_SD_matrix_RB_B_com(byte amod, byte cmod, Int16 data, byte[] com); // SD MATRIX RB B
        [DllImport("cnalib.dll")]
        private static extern bool send_SD_matrix_GR_R_com(byte amod, byte cmod, Int16 data, byte[] com); // SD MATRIX GR R
        [DllImport("cnalib.dll")]
        private static extern bool send_SD_matrix_BG_G_com(byte amod, byte cmod, Int16 data, byte[] com); // SD MATRIX BG G
        [DllImport("cnalib.dll")]
        private static extern bool send_SD_matrix_multi_matrix_on_com(byte amod, byte cmod, bool on_off, byte[] com);
        /// <summary>
        /// The SD phase is a byte, like m_sd_matrix_phase.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_SD_matrix_phase_com(byte amod, byte cmod, byte data, byte[] com); // SD MATRIX PHASE
        /// <summary>
        /// Phase byte before the Int16 value, the same order as the main matrix hue and saturation
        /// imports.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_SD_matrix_hue_com(byte amod, byte cmod, byte phase, Int16 data, byte[] com); // SD MATRIX HUE
        [DllImport("cnalib.dll")]
        private static extern bool send_SD_matrix_saturation_com(byte amod, byte cmod, byte phase, Int16 data, byte[] com); // SD MATRIX SATURATION
        /// <summary>
        /// Unlike send_matrix_all_clear_com, the SD all clear takes amod and an array rather than
        /// two BOOLs.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_SD_matrix_all_clear_com(byte amod, byte[] com); // SD MATRIX AL CLEAR

        /// <summary>
        /// No-argument clear.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_SD_matrix_panel_clear_com(); // SDIMATRIXクリア

        //SDIDETAIL
        [DllImport("cnalib.dll")]
        private static extern bool send_SD_detail_on_com(byte amod, byte cmod, bool on_off, byte[] com); // SD DETAIL ON/OFF汎用
        /// <summary>
        /// The SD detail values are Int16 with no extra flag.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_SD_detail_level_com(byte amod, byte cmod, Int16 data, byte[] com); // SD DETAIL LEVEL
        [DllImport("cnalib.dll")]
        private static extern bool send_SD_detail_limiter_com(byte amod, byte cmod, Int16 data, byte[] com); // SD DETAIL LIMITER
        [DllImport("cnalib.dll")]
        private static extern bool send_SD_detail_W_limiter_com(byte amod, byte cmod, Int16 data, byte[] com); // SD DETAIL W LIMITER
        [DllImport("cnalib.dll")]
        private static extern bool send_SD_detail_B_limiter_com(byte amod, byte cmod, Int16 data, byte[] com); // SD DETAIL B LIMITER
        [DllImport("cnalib.dll")]
        private static extern bool send_SD_detail_Crispening_com(byte amod, byte cmod, Int16 data, byte[] com); // SD DETAIL CRISPENING
        [DllImport("cnalib.dll")]
        private static extern bool send_SD_detail_H_detail_HL_ratio_com(byte amod, byte cmod, Int16 data, byte[] com); // SD DETAIL H DETAIL HL RATIO
        [DllImport("cnalib.dll")]
        private static extern bool send_SD_detail_HV_ratio_com(byte amod, byte cmod, Int16 data, byte[] com); // SD DETAIL HV RATIO
        [DllImport("cnalib.dll")]
        private static extern bool send_SD_detail_level_depend_com(byte amod, byte cmod, Int16 data, byte[] com); // SD DETAIL LEVEL DEPEND
        [DllImport("cnalib.dll")]
        private static extern bool send_SD_detail_comb_com(byte amod, byte cmod, Int16 data, byte[] com); // SD DETAIL COMB
        /// <summary>
        /// No-argument clear for the SD detail values.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_SD_detail_panel_clear_com(); // SDIDETAILクリア

        //MAIN | SUB
        [DllImport("cnalib.dll")]
        private static extern bool send_main_resolution_com(byte amod, byte cmod, byte data, byte[] com);

        //4K DETAIL
        [DllImport("cnalib.dll")]
        private static extern bool send_4K_detail_level_com(byte amod, byte cmod, Int16 data, byte[] com);
        /// <summary>
        /// The 4K detail values take Int16 data.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_4K_detail_limiter_com(byte amod, byte cmod, Int16 data, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_4K_detail_crispening_com(byte amod, byte cmod, Int16 data, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_4K_detail_level_depend_com(byte amod, byte cmod, Int16 data, byte[] com);

        //4K COLOR REDUCE
        [DllImport("cnalib.dll")]
        private static extern bool send_crs_col_reduce_on_com(byte amod, byte cmod, bool on_off, byte[] com);
        /// <summary>
        /// The cancel level and coring take Int16 data. On/off is a separate BOOL import.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_crs_col_reduce_cancel_level_com(byte amod, byte cmod, Int16 data, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_crs_col_reduce_cancel_coring_com(byte amod, byte cmod, Int16 data, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_crs_col_panel_clear_com(); // Corrective Color Reduceクリア

        //HIGH SPEED GAMMA
        //     WHITE SHADING
        [DllImport("cnalib.dll")]
        private static extern bool send_white_shd_auto_white_shading_com(byte amod, byte stat, byte[] com); // WHITE SHD AUTO ボタン有効無効化
        /// <summary>
        /// The auto white shading import above takes a stat byte. Each H and V saw or para channel
        /// takes Int16 data.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_white_shd_H_saw_R_com(byte amod, byte cmod, Int16 data, byte[] com); // WHITE SHD H SAW RED
        [DllImport("cnalib.dll")]
        private static extern bool send_white_shd_H_saw_G_com(byte amod, byte cmod, Int16 data, byte[] com); // WHITE SHD H SAW GREEN
        [DllImport("cnalib.dll")]
        private static extern bool send_white_shd_H_saw_B_com(byte amod, byte cmod, Int16 data, byte[] com); // WHITE SHD H SAW BLUE
        [DllImport("cnalib.dll")]
        private static extern bool send_white_shd_H_para_R_com(byte amod, byte cmod, Int16 data, byte[] com); // WHITE SHD H PARA RED
        [DllImport("cnalib.dll")]
        private static extern bool send_white_shd_H_para_G_com(byte amod, byte cmod, Int16 data, byte[] com); // WHITE SHD H PARA GREEN
        [DllImport("cnalib.dll")]
        private static extern bool send_white_shd_H_para_B_com(byte amod, byte cmod, Int16 data, byte[] com); // WHITE SHD H PARA BLUE
        [DllImport("cnalib.dll")]
        private static extern bool send_white_shd_V_saw_R_com(byte amod, byte cmod, Int16 data, byte[] com); // WHITE SHD V SAW RED
        [DllImport("cnalib.dll")]
        private static extern bool send_white_shd_V_saw_G_com(byte amod, byte cmod, Int16 data, byte[] com); // WHITE SHD V SAW GREEN
        [DllImport("cnalib.dll")]
        private static extern bool send_white_shd_V_saw_B_com(byte amod, byte cmod, Int16 data, byte[] com); // WHITE SHD V SAW BLUE
        [DllImport("cnalib.dll")]
        private static extern bool send_white_shd_V_para_R_com(byte amod, byte cmod, Int16 data, byte[] com); // WHITE SHD V PARA RED
        [DllImport("cnalib.dll")]
        private static extern bool send_white_shd_V_para_G_com(byte amod, byte cmod, Int16 data, byte[] com); // WHITE SHD V PARA GREEN
        [DllImport("cnalib.dll")]
        private static extern bool send_white_shd_V_para_B_com(byte amod, byte cmod, Int16 data, byte[] com); // WHITE SHD V PARA BLUE
        [DllImport("cnalib.dll")]
        private static extern bool send_white_shd_panel_clear_com(); // WHITE SHDクリア

        //     BLACK SHADING
        [DllImport("cnalib.dll")]
        private static extern bool send_black_shd_auto_black_shading_com(byte amod, byte stat, byte[] com); // BLACK SHD AUTO ボタン有効無効
        /// <summary>
        /// Same layout as white shading: a stat byte for auto, and Int16 for each channel.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_black_shd_H_saw_R_com(byte amod, byte cmod, Int16 data, byte[] com); // BLACK SHD H SAW RED
        [DllImport("cnalib.dll")]
        private static extern bool send_black_shd_H_saw_G_com(byte amod, byte cmod, Int16 data, byte[] com); // BLACK SHD H SAW GREEN
        [DllImport("cnalib.dll")]
        private static extern bool send_black_shd_H_saw_B_com(byte amod, byte cmod, Int16 data, byte[] com); // BLACK SHD H SAW BLUE
        [DllImport("cnalib.dll")]
        private static extern bool send_black_shd_H_para_R_com(byte amod, byte cmod, Int16 data, byte[] com); // BLACK SHD H PARA RED
        [DllImport("cnalib.dll")]
        private static extern bool send_black_shd_H_para_G_com(byte amod, byte cmod, Int16 data, byte[] com); // BLACK SHD H PARA GREEN
        [DllImport("cnalib.dll")]
        private static extern bool send_black_shd_H_para_B_com(byte amod, byte cmod, Int16 data, byte[] com); // BLACK SHD H PARA BLUE
        [DllImport("cnalib.dll")]
        private static extern bool send_black_shd_V_saw_R_com(byte amod, byte cmod, Int16 data, byte[] com); // BLACK SHD V SAW RED
        [DllImport("cnalib.dll")]
        private static extern bool send_black_shd_V_saw_G_com(byte amod, byte cmod, Int16 data, byte[] com); // BLACK SHD V SAW GREEN
        [DllImport("cnalib.dll")]
        private static extern bool send_black_shd_V_saw_B_com(byte amod, byte cmod, Int16 data, byte[] com); // BLACK SHD V SAW BLUE
        [DllImport("cnalib.dll")]
        private static extern bool send_black_shd_V_para_R_com(byte amod, byte cmod, Int16 data, byte[] com); // BLACK SHD V PARA RED
        [DllImport("cnalib.dll")]
        private static extern bool send_black_shd_V_para_G_com(byte amod, byte cmod, Int16 data, byte[] com); // BLACK SHD V PARA GREEN
        [DllImport("cnalib.dll")]
        private static extern bool send_black_shd_V_para_B_com(byte amod, byte cmod, Int16 data, byte[] com); // BLACK SHD V PARA BLUE
        [DllImport("cnalib.dll")]
        private static extern bool send_black_shd_panel_clear_com(); // BLACK SHDクリア

        //     BLACK SET
        [DllImport("cnalib.dll")]
        private static extern bool send_black_set_R_com(byte amod, byte cmod, Int16 data, byte[] com); // BLACK SET RED
        /// <summary>
        /// The black set R, G and B imports take Int16 data. There is no master form.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_black_set_G_com(byte amod, byte cmod, Int16 data, byte[] com); // BLACK SET GREEN
        [DllImport("cnalib.dll")]
        private static extern bool send_black_set_B_com(byte amod, byte cmod, Int16 data, byte[] com); // BLACK SET BLUE
        [DllImport("cnalib.dll")]
        private static extern bool send_black_set_panel_clear_com(); // BLACK SETクリア

        //ATW SPEED(FOR 4K SLOW MOTION)
        [DllImport("cnalib.dll")]
        private static extern bool send_atw_speed_com(byte amod, byte cmod, byte data, byte[] com); // ATW SPEED

        //OHB GATE MATRIX(FOR 4K SLOW MOTION)  
        [DllImport("cnalib.dll")]
        private static extern bool send_OHB_matrix_correct_on_com(byte amod, byte cmod, bool on_off, byte[] com); // OHB GATE MATRIX CORRECT ON
        /// <summary>
        /// The OHB matrix coefficients take Int16 data, like the main matrix.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_OHB_matrix_RG_com(byte amod, byte cmod, Int16 data, byte[] com); // OHB GATE MATRIX RG
        [DllImport("cnalib.dll")]
        private static extern bool send_OHB_matrix_GB_com(byte amod, byte cmod, Int16 data, byte[] com); // OHB GATE MATRIX GB
        [DllImport("cnalib.dll")]
        private static extern bool send_OHB_matrix_BR_com(byte amod, byte cmod, Int16 data, byte[] com); // OHB GATE MATRIX BR
        [DllImport("cnalib.dll")]
        private static extern bool send_OHB_matrix_RB_com(byte amod, byte cmod, Int16 data, byte[] com); // OHB GATE MATRIX RB
        [DllImport("cnalib.dll")]
        private static extern bool send_OHB_matrix_GR_com(byte amod, byte cmod, Int16 data, byte[] com); // OHB GATE MATRIX GR
        [DllImport("cnalib.dll")]
        private static extern bool send_OHB_matrix_BG_com(byte amod, byte cmod, Int16 data, byte[] com); // OHB GATE MATRIX BG
        /// <summary>
        /// The OHB phase is a byte, like m_ohb_matrix_phase.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_OHB_matrix_phase_com(byte amod, byte cmod, byte data, byte[] com); // OHB GATE MATRIX Phase 
        [DllImport("cnalib.dll")]
        private static extern bool send_OHB_matrix_hue_com(byte amod, byte cmod, byte phase, Int16 data, byte[] com); // OHB GATE MATRIX HUE
        [DllImport("cnalib.dll")]
        private static extern bool send_OHB_matrix_saturation_com(byte amod, byte cmod, byte phase, Int16 data, byte[] com); // OHB GATE MATRIX SATURATION
        /// <summary>
        /// amod-and-array clear, the same shape as the SD all clear.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_OHB_matrix_all_clear_com(byte amod, byte[] com); // OHB GATE MATRIX ALL CLEAR
        [DllImport("cnalib.dll")]
        private static extern bool send_OHB_matrix_panel_clear_com(); // OHB GATE MATRIXクリア

        //マイクレベル
        [DllImport("cnalib.dll")]
        private static extern bool send_mic1_gain_select_com(byte amod, byte cmod, byte data, byte[] com); // MIC1 GAIN SELECT
        /// <summary>
        /// Gain select is a byte value for each microphone.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_mic2_gain_select_com(byte amod, byte cmod, byte data, byte[] com); // MIC2 GAIN SELECT

        //   MIC1　
        [DllImport("cnalib.dll")]
        private static extern bool send_incom_mic1_on_com(byte amod, byte cmod, bool on_off, byte[] com); // INCOM MIC1 ON/OFF
        /// <summary>
        /// Both MIC1 imports take a BOOL, one named on and one not. The export name decides which
        /// is called.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_incom_mic1_com(byte amod, byte cmod, bool on_off, byte[] com); // INCOM MIC1

        //   MIC2　
        [DllImport("cnalib.dll")]
        private static extern bool send_incom_mic2_on_com(byte amod, byte cmod, bool on_off, byte[] com); // INCOM MIC2 ON/OFF
        /// <summary>
        /// Same BOOL signature as the MIC1 pair.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_incom_mic2_com(byte amod, byte cmod, bool on_off, byte[] com); // INCOM MIC2
        //ALAC

        //ALAC MODE
        [DllImport("cnalib.dll")]
        private static extern bool send_alac_mode_com(byte amod, byte cmod, bool on_off, byte[] com); // ALAC ON/OFF汎用

        //CAM HEAD NUM INTERLOCK
        [DllImport("cnalib.dll")]
        private static extern bool send_cam_head_num_interlock_com(byte amod, byte cmod, bool on_off, byte[] com); // CAM HEAD NUM INTERLOCK ON/OFF

        /// <summary>
        /// BOOL status, the same shape as the ALAC mode import.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_alac_status_com(byte amod, byte cmod, bool on_off, byte[] com); // ALAC STATUS

        //SET-UP or COLOR CORRECTION
        [DllImport("cnalib.dll")]
        private static extern bool send_phase_H_step_com(byte amod, byte cmod, Int16 data, byte[] com); // PHASE HDS STEP
        /// <summary>
        /// The phase imports take Int16 data, from -32768 to 32767.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_phase_H_coarse_com(byte amod, byte cmod, Int16 data, byte[] com); // PHASE HDS COARSE
        [DllImport("cnalib.dll")]
        private static extern bool send_phase_H_fine_com(byte amod, byte cmod, Int16 data, byte[] com); // PHASE HDS FINE
        [DllImport("cnalib.dll")]
        private static extern bool send_phase_SC_com(byte amod, byte cmod, Int16 data, byte[] com); // PHASE SC
        [DllImport("cnalib.dll")]
        private static extern bool send_phase_burst_flag_com(byte amod, byte cmod, Int16 data, byte[] com); // PHASE BURST FLAG
        [DllImport("cnalib.dll")]
        private static extern bool send_phase_panel_clear_com(); //SET-UP OR COLOR CORRECTクリア

        //MONITOR 4:3
        [DllImport("cnalib.dll")]
        private static extern bool send_monitor_4_3_marker_on_com(byte amod, byte cmod, bool on_off, byte[] com); // MONITOR 4:3 MARKER ON/OFF
        /// <summary>
        /// The 4:3 marker and mod on imports take BOOLs. The gate marker and mod level imports take
        /// Int16.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_monitor_4_3_mod_on_com(byte amod, byte cmod, bool on_off, byte[] com); // MONITOR 4:3 MOD ON/OFF
        [DllImport("cnalib.dll")]
        private static extern bool send_monitor_gate_marker_com(byte amod, byte cmod, Int16 data, byte[] com); // MONITOR GATE MARKER
        [DllImport("cnalib.dll")]
        private static extern bool send_monitor_4_3_mod_level_com(byte amod, byte cmod, Int16 data, byte[] com); // MONITOR 4:3 MOD LEVEL
        [DllImport("cnalib.dll")]
        private static extern bool send_monitor_panel_clear_com(); //MONITOR 4:3クリア

        //LINE INTERP/FIELD MIX
        [DllImport("cnalib.dll")]
        private static extern bool send_interp_coeff_H_com(byte amod, byte cmod, byte data, byte[] com); // INTERP COEFF H
        /// <summary>
        /// The interpolation coefficients are byte values, from 0 to 255.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_interp_coeff_V_com(byte amod, byte cmod, byte data, byte[] com); // INTERP COEFF V

        //1080 SYSTEM ASPECT

        //ASPECT LETTER BOX MODE
        [DllImport("cnalib.dll")]
        private static extern bool send_aspect_letter_box_mode_com(byte amod, byte cmod, byte data, byte[] com); // ASPECT LETTER BOX MODE
        /// <summary>
        /// The crop position is Int16, while the letterbox mode above is a byte.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_aspect_crop_position_com(byte amod, byte cmod, Int16 data, byte[] com); // ASPECT CROP POSITION

        //VARIABLE WHITE/GAMMA RGB
        [DllImport("cnalib.dll")]
        private static extern bool send_white_setup_mode_com(byte amod, byte cmod, bool on_off, byte[] com); // WHITE SETUP MODE
        /// <summary>
        /// The white setup, gamma RGB, white RGB and white/gamma RGB mode imports all take a BOOL.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_gamma_rgb_mode_com(byte amod, byte cmod, bool on_off, byte[] com); // GAMMA RGB MODE
        [DllImport("cnalib.dll")]
        private static extern bool send_white_rgb_mode_com(byte amod, byte cmod, bool on_off, byte[] com); // WHITE RGB MODE

        [DllImport("cnalib.dll")]
        private static extern bool send_white_gamma_rgb_mode_com(byte amod, byte cmod, bool on_off, byte[] com); // WHITE/GAMMA RGB MODE

        //AWS MODE ON
        [DllImport("cnalib.dll")]
        private static extern bool send_aws_mode_com(byte amod, byte cmod, bool on_off, byte[] com); // AWS MODE ON

        //CAMERA FAN MODE ON
        [DllImport("cnalib.dll")]
        private static extern bool send_camera_fan_mode_com(byte amod, byte cmod, byte data, byte[] com);

        //V DETAIL CREATION MODE / V DETAIL CTRL MODE ON
        [DllImport("cnalib.dll")]
        private static extern bool send_v_detail_creation_mode_com(byte amod, byte cmod, byte data, byte[] com); // V DETAIL CREATION MODE
        /// <summary>
        /// BOOL control mode, paired with a byte creation-mode import.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_v_detail_ctrl_mode_com(byte amod, byte cmod, bool on_off, byte[] com); // V DETAIL CTRL MODE ON

        //TEST2 MODE ON , CHROMA B/W change 
        [DllImport("cnalib.dll")]
        private static extern bool send_test2_mode_com(byte amod, byte cmod, bool on_off, byte[] com); // TEST2 MODE ON

        //CHROMA B/W change
        [DllImport("cnalib.dll")]
        private static extern bool send_chroma_bw_mng_com(byte amod, byte cmod, byte data, byte[] com); // CHROMA_B/W管理

        //VSO 720p MODE ON
        [DllImport("cnalib.dll")]
        private static extern bool send_vso_720p_mode_com(byte amod, byte cmod, bool on_off, byte[] com); // VSO 720p MODE ON

        //ジェネラートロック 共通基準クロック
        [DllImport("cnalib.dll")]
        private static extern bool send_gen_lock_mode_com(byte amod, byte cmod, byte data, byte[] com); // ジェネラートロック 共通基準クロック

        //試験信号
        [DllImport("cnalib.dll")]
        private static extern bool send_chroma_on_com(byte amod, byte cmod, bool on_off, byte[] com); // CHROMA ON/OFF

        //バーキャラクタ
        [DllImport("cnalib.dll")]
        private static extern bool send_bars_character_on_com(byte amod, byte cmod, bool on_off, byte[] com); // BARS CHARACTER ON/OFF汎用
        /// <summary>
        /// row is a byte, so 0 to 255 can be passed. BARS_CHAR_MAX_ROW is 20 and is declared int.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_bars_character_req_com(byte amod, byte row, byte[] com); // BARS CHARACTER コマンド列要求
        /// <summary>
        /// amod-and-array request with no row.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_bars_character_size_req_com(byte amod, byte[] com); // BARS CHARACTER 表示サイズ要求

        // CNU, CCU/CHU での個別コマンド取得処理個別のコマンドについて、DLL側で処理するため追加

        // CCU 用
        [DllImport("cnalib.dll")]
        private static extern int get_num_of_RSS_status(int type);
        /// <summary>
        /// Returns an int for a type. get_num_of_RSS_status above and the name and permission
        /// getters below share the same type argument.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern int get_RSS_status(int type);
        /// <summary>
        /// The name getters return a raw IntPtr that the marshaler neither converts nor frees.
        /// Reading it as text needs an explicit call such as Marshal.PtrToStringAnsi, and the
        /// pointer carries no length of its own.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern IntPtr get_RSS_status_name(int type, int num);
        /// <summary>
        /// Permission comes back as an int for a type and num pair.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern int get_RSS_status_permission(int type, int num);
        /// <summary>
        /// Adds a BOOL valid after type and num, passed as a 4-byte value.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern int get_RSS_aspect_permission(int type, int num, bool valid);
        /// <summary>
        /// Returns the FormatControlExtVersionType enum. The value is read as the enum's underlying
        /// integer, whatever the native function returns.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern FormatControlExtVersionType get_CCU_FC_version(int type);
        /// <summary>
        /// No arguments; the int count is the only result.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern int get_CCU_FC_Ext_num_of_enb_slot();

        /// <summary>
        /// RS Ext follows the same count, current, name and permission pattern as the RSS getters,
        /// keyed by type.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern int get_num_of_RS_Ext_status(int type);
        [DllImport("cnalib.dll")]
        private static extern int get_RS_Ext_status(int type);
        [DllImport("cnalib.dll")]
        private static extern IntPtr get_RS_Ext_status_name(int type, int num);
        [DllImport("cnalib.dll")]
        private static extern int get_RS_Ext_status_permission(int type, int num);
        /// <summary>
        /// Takes only a type and returns a raw IntPtr, with the same conversion rule as the status
        /// names.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern IntPtr get_RS_Ext_module_name(int type);

        /// <summary>
        /// The OETF, ColorSpace, SignalSource and Look getters each return an int for one type.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern int get_CCU_rs_ext_slot_OETF_status(int type);
        [DllImport("cnalib.dll")]
        private static extern int get_CCU_rs_ext_slot_ColorSpace_status(int type);
        [DllImport("cnalib.dll")]
        private static extern int get_CCU_rs_ext_slot_SignalSource_status(int type);
        [DllImport("cnalib.dll")]
        private static extern int get_CCU_rs_ext_slot_Look_status(int type);

        /// <summary>
        /// Name getters for the four slot categories, each returning a raw IntPtr for a type and
        /// num pair.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern IntPtr get_CCU_rs_ext_slot_OETF_status_name(int type, int num);
        [DllImport("cnalib.dll")]
        private static extern IntPtr get_CCU_rs_ext_slot_ColorSpace_status_name(int type, int num);
        [DllImport("cnalib.dll")]
        private static extern IntPtr get_CCU_rs_ext_slot_SignalSource_status_name(int type, int num);
        [DllImport("cnalib.dll")]
        private static extern IntPtr get_CCU_rs_ext_slot_Look_status_name(int type, int num);

        /// <summary>
        /// Count getters for the same four categories, one int per type.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern int get_num_of_CCU_rs_ext_slot_OETF_status(int type);
        [DllImport("cnalib.dll")]
        private static extern int get_num_of_CCU_rs_ext_slot_ColorSpace_status(int type);
        [DllImport("cnalib.dll")]
        private static extern int get_num_of_CCU_rs_ext_slot_SignalSource_status(int type);
        [DllImport("cnalib.dll")]
        private static extern int get_num_of_CCU_rs_ext_slot_Look_status(int type);

        /// <summary>
        /// Takes the same type and num pair as get_RS_Ext_status_permission and returns an int.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern int get_RS_Ext_status_permission_level(int type, int num);

        /// <summary>
        /// Takes the type and num pair used by the getters, plus a com array the native side can
        /// fill.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool select_CCU_rs_ext_item_format(int type, int num, byte[] com);
        /// <summary>
        /// These four select exports are declared with re_ext, while the getters above use rs_ext.
        /// The declared name is the lookup key, so each name must match its export character for
        /// character.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool select_CCU_re_ext_slot_OETF_item(int type, int num, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool select_CCU_re_ext_slot_ColorSpace_item(int type, int num, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool select_CCU_re_ext_slot_SignalSource_item(int type, int num, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool select_CCU_re_ext_slot_Look_item(int type, int num, byte[] com);

        /// <summary>
        /// amod-and-array version request.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_CCU_FC_Ext_version_req_com(byte amod, byte[] com);

        /// <summary>
        /// Same request shape as send_CCU_FC_Ext_version_req_com.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_CCU_MF_version_req_com(byte amod, byte[] com);
        /// <summary>
        /// The MF and MFN module name getters return raw IntPtr values for a type.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern IntPtr get_MF_module_name(int type);
        [DllImport("cnalib.dll")]
        private static extern IntPtr get_MFN_module_name(int type);
        /// <summary>
        /// The MF and MFN getters add an int sys_stat after type (and after num for name and
        /// permission), so one type can report different results per sys_stat.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern int get_num_of_MF_status(int type, int sys_stat);
        [DllImport("cnalib.dll")]
        private static extern int get_num_of_MFN_status(int type, int sys_stat);
        /// <summary>
        /// Returns an int for type and sys_stat.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern int get_MF_status(int type, int sys_stat);
        [DllImport("cnalib.dll")]
        private static extern int get_MFN_status(int type, int sys_stat);
        /// <summary>
        /// The name pointer depends on type, num and sys_stat together.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern IntPtr get_MF_status_name(int type, int num, int sys_stat);
        [DllImport("cnalib.dll")]
        private static extern IntPtr get_MFN_status_name(int type, int num, int sys_stat);
        /// <summary>
        /// Permission is an int here, whereas the BPU MF permission getter returns an enum.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern int get_MF_status_permission(int type, int num, int sys_stat);
        [DllImport("cnalib.dll")]
        private static extern int get_MFN_status_permission(int type, int num, int sys_stat);

        /// <summary>
        /// The MF and MFN select imports take type, num and a com array.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool select_mfm_item_format(int type, int num, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool select_mfmn_item_format(int type, int num, byte[] com);

        /// <summary>
        /// Returns the MultiFormatVersionType enum with no arguments.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern MultiFormatVersionType get_BPU_MF_version();
        /// <summary>
        /// No arguments; returns an int count.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern int get_BPU_MF_num_of_enb_slot();
        [DllImport("cnalib.dll")]
        private static extern int get_BPU_MF_status(int type);
        [DllImport("cnalib.dll")]
        private static extern int get_num_of_BPU_MF_status(int type);
        /// <summary>
        /// Returns MultiFormatPermissionLevel rather than an int, so the enum's values must line up
        /// with the numbers the native function returns.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern MultiFormatPermissionLevel get_BPU_MF_status_permission(int type, int num);
        /// <summary>
        /// Returns a raw IntPtr for type and num.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern IntPtr get_BPU_MF_status_name(int type, int num);
        [DllImport("cnalib.dll")]
        private static extern IntPtr get_BPU_MF_module_name(int type);
        /// <summary>
        /// Takes type, num and a com array, the same shape as the other select imports.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool select_BPU_MF_item_format(int type, int num, byte[] com);

        /// <summary>
        /// The MF2 getters follow the MF pattern, with type and sys_stat.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern int get_MF2_status(int type, int sys_stat);
        [DllImport("cnalib.dll")]
        private static extern int get_num_of_MF2_status(int type, int sys_stat);
        [DllImport("cnalib.dll")]
        private static extern int get_MF2_status_permission(int type, int num, int sys_stat);
        [DllImport("cnalib.dll")]
        private static extern IntPtr get_MF2_status_name(int type, int num, int sys_stat);
        /// <summary>
        /// Takes only a type and returns a raw IntPtr.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern IntPtr get_MF2_module_name(int type);
        /// <summary>
        /// Same select shape as select_mfm_item_format.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool select_MF2_item_format(int type, int num, byte[] com);

        //VFディスプレイ
        [DllImport("cnalib.dll")]
        private static extern bool send_vfdisp_extender_on_com(byte amod, bool on_off, byte[] com); // VFDISP EXTENDER ON
        /// <summary>
        /// The vfdisp on imports take amod and a BOOL, with no cmod.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_vfdisp_zoom_on_com(byte amod, bool on_off, byte[] com); // VFDISP ZOOM ON
        /// <summary>
        /// Same amod, BOOL and array shape as the other vfdisp imports.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_vfdisp_zoom_disp_LR_com(byte amod, bool on_off, byte[] com); // VFDISP ZOOM H/W
        [DllImport("cnalib.dll")]
        private static extern bool send_vfdisp_focus_on_com(byte amod, bool on_off, byte[] com); // VFDISP FOCUS ON
        [DllImport("cnalib.dll")]
        private static extern bool send_vfdisp_nd_on_com(byte amod, bool on_off, byte[] com); // VFDISP ND ON
        [DllImport("cnalib.dll")]
        private static extern bool send_vfdisp_cc_on_com(byte amod, bool on_off, byte[] com); // VFDISP CC ON
        [DllImport("cnalib.dll")]
        private static extern bool send_vfdisp_5600k_on_com(byte amod, bool on_off, byte[] com); // VFDISP 5600K ON
        [DllImport("cnalib.dll")]
        private static extern bool send_vfdisp_iris_on_com(byte amod, bool on_off, byte[] com); // VFDISP IRIS ON
        [DllImport("cnalib.dll")]
        private static extern bool send_vfdisp_white_on_com(byte amod, bool on_off, byte[] com); // VFDISP WHITE ON
        [DllImport("cnalib.dll")]
        private static extern bool send_vfdisp_digital_extender_on_com(byte amod, bool on_off, byte[] com); // VFDISP DIGITAL EXTENDER ON
        [DllImport("cnalib.dll")]
        private static extern bool send_vfdisp_gain_on_com(byte amod, bool on_off, byte[] com); // VFDISP GAIN ON
        [DllImport("cnalib.dll")]
        private static extern bool send_vfdisp_shutter_on_com(byte amod, bool on_off, byte[] com); // VFDISP SHUTTER ON
        [DllImport("cnalib.dll")]
        private static extern bool send_vfdisp_battery_on_com(byte amod, bool on_off, byte[] com); // VFDISP BATTERY ON
        [DllImport("cnalib.dll")]
        private static extern bool send_vfdisp_return_on_com(byte amod, bool on_off, byte[] com); // VFDISP RETURN ON
        [DllImport("cnalib.dll")]
        private static extern bool send_vfdisp_talk_on_com(byte amod, bool on_off, byte[] com); // VFDISP TALK ON

        // メインモニタディスプレイインジケーター
        [DllImport("cnalib.dll")]
        private static extern bool send_indicator_nd_on_com(byte amod, bool on_off, byte[] com); // INDICATOR ND ON
        /// <summary>
        /// The indicator on imports share the amod, BOOL and array shape.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_indicator_cc_on_com(byte amod, bool on_off, byte[] com); // INDICATOR CC ON
        [DllImport("cnalib.dll")]
        private static extern bool send_indicator_white_on_com(byte amod, bool on_off, byte[] com); // INDICATOR WHITE ON
        [DllImport("cnalib.dll")]
        private static extern bool send_indicator_5600k_on_com(byte amod, bool on_off, byte[] com); // INDICATOR 5600K ON
        [DllImport("cnalib.dll")]
        private static extern bool send_indicator_gain_on_com(byte amod, bool on_off, byte[] com); // INDICATOR GAIN ON
        [DllImport("cnalib.dll")]
        private static extern bool send_indicator_shutter_on_com(byte amod, bool on_off, byte[] com); // INDICATOR SHUTTER ON
        [DllImport("cnalib.dll")]
        private static extern bool send_indicator_fan_on_com(byte amod, bool on_off, byte[] com); // INDICATOR FAN ON
        [DllImport("cnalib.dll")]
        private static extern bool send_indicator_extender_on_com(byte amod, bool on_off, byte[] com); // INDICATOR EXTENDER ON
        [DllImport("cnalib.dll")]
        private static extern bool send_indicator_format_on_com(byte amod, bool on_off, byte[] com); // INDICATOR FORMAT  ON

        //VF CONVERSION
        [DllImport("cnalib.dll")]
        private static extern bool send_vfdisp_message_com(byte amod, byte data, byte[] com); // VFDISP MESSAGE
        /// <summary>
        /// The data indicator imports take amod and a byte, with no cmod and no BOOL.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_indicator_nd_com(byte amod, byte data, byte[] com); // データインジケータ ND
        [DllImport("cnalib.dll")]
        private static extern bool send_indicator_cc_com(byte amod, byte data, byte[] com); // データインジケータ CC
        [DllImport("cnalib.dll")]
        private static extern bool send_indicator_white_com(byte amod, byte data, byte[] com); // データインジケータ WHITE
        [DllImport("cnalib.dll")]
        private static extern bool send_indicator_5600k_com(byte amod, byte data, byte[] com); // データインジケータ 5600K
        [DllImport("cnalib.dll")]
        private static extern bool send_indicator_gain_com(byte amod, byte data, byte[] com); // データインジケータ GAIN
        [DllImport("cnalib.dll")]
        private static extern bool send_indicator_shutter_com(byte amod, byte data, byte[] com); // データインジケータ SHUTTER
        [DllImport("cnalib.dll")]
        private static extern bool send_indicator_fan_com(byte amod, byte data, byte[] com); // データインジケータ FAN
        [DllImport("cnalib.dll")]
        private static extern bool send_indicator_extender_com(byte amod, byte data, byte[] com); // データインジケータ EXTENDER
        [DllImport("cnalib.dll")]
        private static extern bool send_indicator_format_com(byte amod, byte data, byte[] com); // データインジケータ FORMAT

        //SCENE FILE
        [DllImport("cnalib.dll")]
        private static extern bool send_scene_request_com(byte amod, byte[] com); // SceneFileStatusRequest
        /// <summary>
        /// amod-and-array request with no file number.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_scene_file_no_com(byte amod, byte[] com); // CurrentSceneFileNoRequest
        /// <summary>
        /// The scene recall and store imports take file_no as a byte, from 0 to 255.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_scene_recall_com(byte amod, byte file_no, byte[] com); // SceneFileRecall
        [DllImport("cnalib.dll")]
        private static extern bool send_scene_recall_cancel_com(byte amod, byte[] com); // SceneFileRecallCancel
        /// <summary>
        /// Store takes the same byte file number as recall.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_scene_store_com(byte amod, byte file_no, byte[] com); // SceneFileStore

        //Preset Matrix File
        [DllImport("cnalib.dll")]
        private static extern bool send_preset_matrix_file_no_com(byte amod, byte[] com); // CurrentPresetmatrixFileNoRequest
        /// <summary>
        /// Takes a byte file_no, like the scene store import.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_preset_matrix_store_com(byte amod, byte file_no, byte[] com); // PresetmatrixFileStore

        //CommonData
        [DllImport("cnalib.dll")]
        private static extern bool send_separate_camera_form_req_com(byte amod, byte[] com); // SpearateCameraStatusRequest

        // BPU
        [DllImport("cnalib.dll")]
        private static extern bool send_bpu_sent_optical_level_req_com(byte amod, byte[] com); // BPU SENT OPTICAL LEVEL
        /// <summary>
        /// The sent and received optical level requests share the amod-and-array shape.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_bpu_rcv_optical_level_req_com(byte amod, byte[] com); // BPU RECEIVED OPTICAL LEVEL
        /// <summary>
        /// amod-and-array version request.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_BPU_MF_version_req_com(byte amod, byte[] com);

        //VARIABLE LENS FILE
        [DllImport("cnalib.dll")]
        private static extern bool send_lens_request_com(byte amod, byte[] com); // LENS FILE REQUEST
        /// <summary>
        /// amod-and-array request, with no file number.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_lens_file_no_com(byte amod, byte[] com); // CURRENT LENS FILE NO REQUEST
        [DllImport("cnalib.dll")]
        private static extern bool send_lens_recall_com(byte amod, byte file_no, byte[] com); // LENS FILE RECALL
        [DllImport("cnalib.dll")]
        private static extern bool send_lens_recall_cancel_com(byte amod, byte[] com); // LENS FILE RECALL CANCEL
        [DllImport("cnalib.dll")]
        private static extern bool send_lens_store_com(byte amod, byte file_no, byte[] com); // LENS FILE STORE
        /// <summary>
        /// Under the default ANSI character set a char[] is not blittable. It is copied into a
        /// temporary ANSI buffer for the call, and nothing the native side writes comes back into
        /// the array. The separate byte length allows at most 255.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_lens_name_com(byte amod, byte file_no, char[] file_name, byte file_name_len, byte[] com); // LENS FILE NAME
        /// <summary>
        /// Takes a byte file_no and a com array.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_lens_name_len_req_com(byte amod, byte file_no, byte[] com); // LENS FILE NAME(LENGTH) REQUEST

        //USER GAMMA FILE
        [DllImport("cnalib.dll")]
        private static extern bool send_user_gamma_file_no_com(byte amod, byte[] com); // CURRENT USER GAMMA FILE NO REQUEST
        /// <summary>
        /// The name and name-length requests each take a byte file_no.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_user_gamma_file_name_req_com(byte amod, byte file_no, byte[] com); // USER GAMMA FILE NAME REQUEST
        [DllImport("cnalib.dll")]
        private static extern bool send_user_gamma_file_name_len_req_com(byte amod, byte file_no, byte[] com); // USER GAMMA FILE NAME(LENGTH) REQUEST

        //RERERENCE
        [DllImport("cnalib.dll")]
        private static extern bool send_reference_store_com(byte amod, byte stat, byte[] com); // REFERENCE STORE

        //OHB_STORE
        [DllImport("cnalib.dll")]
        private static extern bool send_ohb_store_com(byte amod, byte file_no, byte[] com); // OHB STORE

        //ALL PRESET
        [DllImport("cnalib.dll")]
        private static extern bool send_all_preset_com(); // ALL PRESET

        //CONVERTER FILE
        [DllImport("cnalib.dll")]
        private static extern bool send_converter_file_request_com(byte amod, byte file_no, byte[] com); // CONVERTER FILE REQUEST
        /// <summary>
        /// amod-and-array request with no file number.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_converter_file_no_com(byte amod, byte[] com); // CURRENT CONVERTER FILE NO REQUEST
        [DllImport("cnalib.dll")]
        private static extern bool send_converter_file_recall_com(byte amod, byte file_no, byte[] com); // CONVERTER FILE RECALL
        [DllImport("cnalib.dll")]
        private static extern bool send_converter_file_recall_cancel_com(byte amod, byte[] com); // CONVERTER FILE RECALL CANCEL
        [DllImport("cnalib.dll")]
        private static extern bool send_converter_file_store_com(byte amod, byte file_no, byte[] com); // CONVERTER FILE STORE
        /// <summary>
        /// Follows the same char[] copy rule and byte length as send_lens_name_com.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_converter_file_name_com(byte amod, byte file_no, char[] file_name, byte file_name_len, byte[] com); // CONVERTER FILE NAME
        [DllImport("cnalib.dll")]
        private static extern bool send_converter_file_name_len_req_com(byte amod, byte file_no, byte[] com); // CONVERTER FILE NAME(LENGTH) REQUEST
        // HDR USER GAMMA FILE
        [DllImport("cnalib.dll")]
        private static extern bool send_hdr_user_gamma_file_no_com(byte amod, byte[] com); // CURRENT HDR USER GAMMA FILE NO REQUEST

        //SR LIVE METADATA FILE
        [DllImport("cnalib.dll")]
        private static extern bool send_sr_live_metadata_file_request_com(byte amod, byte file_no, byte[] com); // SR LIVE METADATA FILE REQUEST
        /// <summary>
        /// amod-and-array request.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_sr_live_metadata_file_no_com(byte amod, byte[] com); // CURRENT SR LIVE METADATA FILE NO REQUEST
        [DllImport("cnalib.dll")]
        private static extern bool send_sr_live_metadata_file_recall_com(byte amod, byte file_no, byte[] com); // SR LIVE METADATA FILE RECALL
        [DllImport("cnalib.dll")]
        private static extern bool send_sr_live_metadata_file_recall_cancel_com(byte amod, byte[] com); // SR LIVE METADATA FILE RECALL CANCEL
        [DllImport("cnalib.dll")]
        private static extern bool send_sr_live_metadata_file_store_com(byte amod, byte file_no, byte[] com); // SR LIVE METADATA FILE STORE
        /// <summary>
        /// Same char[] and byte-length marshaling as the lens and converter name imports.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_sr_live_metadata_file_name_com(byte amod, byte file_no, char[] file_name, byte file_name_len, byte[] com); // SR LIVE METADATA FILE NAME
        [DllImport("cnalib.dll")]
        private static extern bool send_sr_live_metadata_file_name_len_req_com(byte amod, byte file_no, byte[] com); // SR LIVE METADATA FILE NAME(LENGTH) REQUEST
        /// <summary>
        /// No length travels with the path, and array marshaling adds no terminator. Any end marker
        /// the native side relies on must therefore be the array's own last element.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool check_sr_live_metadata_file_format(char[] file_path);    // SR Live Metadataファイルのフォーマット確認

        //PREVIEW ON
        [DllImport("cnalib.dll")]
        private static extern bool send_preview_on_com(byte amod, byte cmod, bool on_off, byte[] com); // プレビュー出力
        /// <summary>
        /// BOOL on/off with amod and cmod, the same shape as the preview output import.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_preview_on_led_com(byte amod, byte cmod, bool on_off, byte[] com); // プレビューLED制御

        //キャラクターディスプレイ
        [DllImport("cnalib.dll")]
        private static extern bool send_character_on_com(byte amod, byte cmod, bool on_off, byte[] com); // CHARACTER表示
        /// <summary>
        /// The display page is a byte value.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_character_display_page_com(byte amod, byte cmod, byte data, byte[] com); // CHARACTER表示ページ

        //リモートカメラ制御
        [DllImport("cnalib.dll")]
        private static extern bool send_focus_zoom_remote_com(byte amod, byte cmod, bool on_off, byte[] com); // REMOTE CONTROLLER起動
        /// <summary>
        /// The focus and zoom control and value imports take Int16 data.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_focus_control_com(byte amod, byte cmod, Int16 data, byte[] com); // FOCUS制御
        /// <summary>
        /// Int16 value with no extra flag.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_focus_value_percent_com(byte amod, byte cmod, Int16 data, byte[] com); // FOCUS値表示(%)
        [DllImport("cnalib.dll")]
        private static extern bool send_focus_value_meter_com(byte amod, byte cmod, Int16 data, byte[] com); // FOCUS値表示(m)
        [DllImport("cnalib.dll")]
        private static extern bool send_zoom_control_com(byte amod, byte cmod, Int16 data, byte[] com); // ZOOM制御
        [DllImport("cnalib.dll")]
        private static extern bool send_zoom_value_percent_com(byte amod, byte cmod, Int16 data, byte[] com); // ZOOM値表示(%)
        [DllImport("cnalib.dll")]
        private static extern bool send_zoom_value_millimeter_com(byte amod, byte cmod, Int16 data, byte[] com); // ZOOM値表示(mm)

        //レンズ未接続
        [DllImport("cnalib.dll")]
        private static extern bool send_lens_remote_control_com(byte amod, byte cmod, byte data, byte[] com);// レンズリモート

        //加工マトリクス
        [DllImport("cnalib.dll")]
        private static extern bool send_tlcs_com(byte amod, byte cmod, bool on_off, byte[] com);// 加工マトリクス

        //CCU
        [DllImport("cnalib.dll")]
        private static extern bool send_matrix_level_com(byte amod, byte cmod, byte data, byte[] com);// MATRIX LEVEL
        /// <summary>
        /// The HDR black offset and SDR gain imports take Int16 data plus all_without_own.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_hdr_black_offset_com(byte amod, byte cmod, Int16 data, byte[] com, bool all_without_own);// HDR BLACK OFFSET
        [DllImport("cnalib.dll")]
        private static extern bool send_hdr_sdr_gain_com(byte amod, byte cmod, Int16 data, byte[] com, bool all_without_own);// HDR SDR RF OPTICAL GAIN
        /// <summary>
        /// No all_without_own flag, unlike the offset and gain imports above.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_hdr_white_clip_level_com(byte amod, byte cmod, Int16 data, byte[] com);// HDR WHITE CLIP LEVEL
        [DllImport("cnalib.dll")]
        private static extern bool send_hdr_target_white_com(byte amod, byte cmod, Int16 data, byte[] com);// HDR TARGET WHITE
        [DllImport("cnalib.dll")]
        private static extern bool send_hdr_white_clip_com(byte amod, byte cmod, bool on_off, byte[] com);// HDR WHITE CLIP ON
        /// <summary>
        /// Five-argument byte layout with mask, matching the CHU func imports.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_chu_paint_func00_com(byte amod, byte cmod, byte data, byte mask, byte[] com); // CHU/PAINT FUNCTION SELECT 00  AUTOIRIS
        /// <summary>
        /// The HDR knee point, slope and on imports all end with all_without_own.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_hdr_knee_point_com(byte amod, byte cmod, Int16 data, byte[] com, bool all_without_own);// HDR KNEE POINT
        [DllImport("cnalib.dll")]
        private static extern bool send_hdr_knee_slope_com(byte amod, byte cmod, Int16 data, byte[] com, bool all_without_own);// HDR KNEE SLOPE
        /// <summary>
        /// BOOL on/off followed by the array and all_without_own.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_hdr_knee_on_com(byte amod, byte cmod, bool on_off, byte[] com, bool all_without_own);// HDR KNEE ON
        [DllImport("cnalib.dll")]
        private static extern bool send_hd_reduction_level_com(byte amod, byte cmod, Int16 data, byte[] com);// HD REDUCTION LEVEL
        [DllImport("cnalib.dll")]
        private static extern bool send_hd_reduction_frequency_com(byte amod, byte cmod, Int16 data, byte[] com);// HD REDUCTION FREQUENCY
        [DllImport("cnalib.dll")]
        private static extern bool send_hd_reduction_on_com(byte amod, byte cmod, bool on_off, byte[] com);// HD REDUCTION ON
        [DllImport("cnalib.dll")]
        private static extern bool send_highlight_creation_point_com(byte amod, byte cmod, Int16 data, byte[] com);// HIGHLIGHT CREATION POINT
        [DllImport("cnalib.dll")]
        private static extern bool send_highlight_creation_slope_com(byte amod, byte cmod, Int16 data, byte[] com);// HIGHLIGHT CREATION SLOPE
        [DllImport("cnalib.dll")]
        private static extern bool send_input_black_level_com(byte amod, byte cmod, Int16 data, byte[] com);// INPUT BLACK LEVEL
        [DllImport("cnalib.dll")]
        private static extern bool send_sdr_output_black_level_com(byte amod, byte cmod, Int16 data, byte[] com);// SDR OUTPUT BLACK LEVEL
        [DllImport("cnalib.dll")]
        private static extern bool send_hdr_output_black_level_com(byte amod, byte cmod, Int16 data, byte[] com);// HDR OUTPUT BLACK LEVEL
        [DllImport("cnalib.dll")]
        private static extern bool send_output_black_offset_com(byte amod, byte cmod, Int16 data, byte[] com);// OUTPUT BLACK OFFSET
        [DllImport("cnalib.dll")]
        private static extern bool send_highlight_creation_on_com(byte amod, byte cmod, bool on_off, byte[] com);// HIGHLIGHT CREATION ON
        [DllImport("cnalib.dll")]
        private static extern bool send_additional_paint_on_com(byte amod, byte cmod, bool on_off, byte[] com);// ADDITIONAL PAINT ON
        [DllImport("cnalib.dll")]
        private static extern bool send_input_level_adjustment_on_com(byte amod, byte cmod, bool on_off, byte[] com);// INPUT LEVEL ADJUSTMENT ON
        [DllImport("cnalib.dll")]
        private static extern bool send_master_white_gain_off_com(byte amod, byte cmod, bool on_off, byte[] com);// MASTER WHITE GAIN OFF
        [DllImport("cnalib.dll")]
        private static extern bool send_white_balance_off_com(byte amod, byte cmod, bool on_off, byte[] com);// WHITE BALANCE OFF
        [DllImport("cnalib.dll")]
        private static extern bool send_air_matching_on_com(byte amod, byte cmod, bool on_off, byte[] com);// AIR MATCHING ON
        /// <summary>
        /// The CCU slot getters return ints for a type, following the same pattern as the rs_ext
        /// slot getters.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern int get_CCU_slot_OETF_status(int type);
        /// <summary>
        /// Count for one type, returned as an int.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern int get_num_of_CCU_slot_OETF_status(int type);
        /// <summary>
        /// Returns a raw IntPtr name for a type and num pair.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern IntPtr get_CCU_slot_OETF_status_name(int type, int num);
        [DllImport("cnalib.dll")]
        private static extern int get_CCU_slot_Look_status(int type);
        [DllImport("cnalib.dll")]
        private static extern int get_num_of_CCU_slot_Look_status(int type);
        [DllImport("cnalib.dll")]
        private static extern IntPtr get_CCU_slot_Look_status_name(int type, int num);
        [DllImport("cnalib.dll")]
        private static extern int get_CCU_slot_ColorSpace_status(int type);
        [DllImport("cnalib.dll")]
        private static extern int get_num_of_CCU_slot_ColorSpace_status(int type);
        [DllImport("cnalib.dll")]
        private static extern IntPtr get_CCU_slot_ColorSpace_status_name(int type, int num);
        [DllImport("cnalib.dll")]
        private static extern int get_CCU_slot_SignalSource_status(int type);
        [DllImport("cnalib.dll")]
        private static extern int get_num_of_CCU_slot_SignalSource_status(int type);
        [DllImport("cnalib.dll")]
        private static extern IntPtr get_CCU_slot_SignalSource_status_name(int type, int num);

        //BPU
        [DllImport("cnalib.dll")]
        private static extern int get_BPU_slot_OETF_status(int type);
        /// <summary>
        /// The BPU slot getters mirror the CCU slot getters one for one.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern int get_num_of_BPU_slot_OETF_status(int type);
        [DllImport("cnalib.dll")]
        private static extern IntPtr get_BPU_slot_OETF_status_name(int type, int num);
        [DllImport("cnalib.dll")]
        private static extern int get_BPU_slot_Look_status(int type);
        [DllImport("cnalib.dll")]
        private static extern int get_num_of_BPU_slot_Look_status(int type);
        [DllImport("cnalib.dll")]
        private static extern IntPtr get_BPU_slot_Look_status_name(int type, int num);
        [DllImport("cnalib.dll")]
        private static extern int get_BPU_slot_ColorSpace_status(int type);
        [DllImport("cnalib.dll")]
        private static extern int get_num_of_BPU_slot_ColorSpace_status(int type);
        [DllImport("cnalib.dll")]
        private static extern IntPtr get_BPU_slot_ColorSpace_status_name(int type, int num);
        [DllImport("cnalib.dll")]
        private static extern int get_BPU_slot_SignalSource_status(int type);
        [DllImport("cnalib.dll")]
        private static extern int get_num_of_BPU_slot_SignalSource_status(int type);
        [DllImport("cnalib.dll")]
        private static extern IntPtr get_BPU_slot_SignalSource_status_name(int type, int num);

        /// <summary>
        /// The CCU slot select imports take type, num and a com array.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool select_CCU_slot_OETF_item(int type, int num, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool select_CCU_slot_Look_item(int type, int num, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool select_CCU_slot_ColorSpace_item(int type, int num, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool select_CCU_slot_SignalSource_item(int type, int num, byte[] com);

        /// <summary>
        /// The BPU select imports have the same signature as the CCU ones.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool select_BPU_slot_OETF_item(int type, int num, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool select_BPU_slot_Look_item(int type, int num, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool select_BPU_slot_ColorSpace_item(int type, int num, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool select_BPU_slot_SignalSource_item(int type, int num, byte[] com);

        /// <summary>
        /// The absolute forms take Int16 data like their relative counterparts but never have an
        /// all_without_own flag, for example send_absolute_black_R_com compared with
        /// send_black_R_com.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_absolute_hdr_black_offset_com(byte amod, byte cmod, Int16 data, byte[] com);// ABSOLUTE HDR BLACK OFFSET
        [DllImport("cnalib.dll")]
        private static extern bool send_absolute_hdr_sdr_gain_com(byte amod, byte cmod, Int16 data, byte[] com);// ABSOLUTE HDR SDR RF OPTICAL GAIN
        [DllImport("cnalib.dll")]
        private static extern bool send_absolute_hdr_target_white_com(byte amod, byte cmod, Int16 data, byte[] com);// ABSOLUTE HDR TARGET WHITE
        [DllImport("cnalib.dll")]
        private static extern bool send_absolute_hdr_white_clip_level_com(byte amod, byte cmod, Int16 data, byte[] com);// ABSOLUTE HDR WHITE CLIP LEVEL
        [DllImport("cnalib.dll")]
        private static extern bool send_absolute_hdr_knee_point_com(byte amod, byte cmod, Int16 data, byte[] com);// ABSOLUTE HDR KNEE POINT
        [DllImport("cnalib.dll")]
        private static extern bool send_absolute_hdr_knee_slope_com(byte amod, byte cmod, Int16 data, byte[] com);// ABSOLUTE HDR KNEE SLOPE
        /// <summary>
        /// The absolute black R, G, B and master imports share one signature.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_absolute_black_R_com(byte amod, byte cmod, Int16 data, byte[] com);// ABSOLUTE BLACK RED
        [DllImport("cnalib.dll")]
        private static extern bool send_absolute_black_G_com(byte amod, byte cmod, Int16 data, byte[] com);// ABSOLUTE BLACK GREEN
        [DllImport("cnalib.dll")]
        private static extern bool send_absolute_black_B_com(byte amod, byte cmod, Int16 data, byte[] com);// ABSOLUTE BLACK BLUE
        [DllImport("cnalib.dll")]
        private static extern bool send_absolute_black_master_com(byte amod, byte cmod, Int16 data, byte[] com);// ABSOLUTE BLACK MASTER
        [DllImport("cnalib.dll")]
        private static extern bool send_absolute_gamma_R_com(byte amod, byte cmod, Int16 data, byte[] com);// ABSOLUTE GAMMA RED
        [DllImport("cnalib.dll")]
        private static extern bool send_absolute_gamma_G_com(byte amod, byte cmod, Int16 data, byte[] com);// ABSOLUTE GAMMA GREEN
        [DllImport("cnalib.dll")]
        private static extern bool send_absolute_gamma_B_com(byte amod, byte cmod, Int16 data, byte[] com);// ABSOLUTE GAMMA BLUE        
        [DllImport("cnalib.dll")]
        private static extern bool send_absolute_gamma_master_com(byte amod, byte cmod, Int16 data, byte[] com);// ABSOLUTE GAMMA MASTER
        [DllImport("cnalib.dll")]
        private static extern bool send_absolute_kneepoint_R_com(byte amod, byte cmod, Int16 data, byte[] com);// ABSOLUTE KNEE POINT RED
        [DllImport("cnalib.dll")]
        private static extern bool send_absolute_kneepoint_G_com(byte amod, byte cmod, Int16 data, byte[] com);// ABSOLUTE KNEE POINT GREEN
        [DllImport("cnalib.dll")]
        private static extern bool send_absolute_kneepoint_B_com(byte amod, byte cmod, Int16 data, byte[] com);// ABSOLUTE KNEE POINT BLUE
        [DllImport("cnalib.dll")]
        private static extern bool send_absolute_kneepoint_master_com(byte amod, byte cmod, Int16 data, byte[] com);// ABSOLUTE KNEE POINT MASTER
        [DllImport("cnalib.dll")]
        private static extern bool send_absolute_kneeslope_R_com(byte amod, byte cmod, Int16 data, byte[] com);// ABSOLUTE KNEE SLOPE RED
        [DllImport("cnalib.dll")]
        private static extern bool send_absolute_kneeslope_G_com(byte amod, byte cmod, Int16 data, byte[] com);// ABSOLUTE KNEE SLOPE GREEN
        [DllImport("cnalib.dll")]
        private static extern bool send_absolute_kneeslope_B_com(byte amod, byte cmod, Int16 data, byte[] com);// ABSOLUTE KNEE SLOPE BLUE
        [DllImport("cnalib.dll")]
        private static extern bool send_absolute_kneeslope_master_com(byte amod, byte cmod, Int16 data, byte[] com);// ABSOLUTE KNEE SLOPE MASTER
        /// <summary>
        /// The absolute auto knee, soft knee and knee saturation imports take Int16 data.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_absolute_autoknee_point_limit_com(byte amod, byte cmod, Int16 data, byte[] com);//ABSOLUTE AUTO KNEE POINT LIMIT
        [DllImport("cnalib.dll")]
        private static extern bool send_absolute_autoknee_slope_com(byte amod, byte cmod, Int16 data, byte[] com);//ABSOLUTE AUTO KNEE SLOPE
        [DllImport("cnalib.dll")]
        private static extern bool send_absolute_soft_knee_radius_com(byte amod, byte cmod, Int16 data, byte[] com);//ABSOLUTE SOFT KNEE RADIUS
        [DllImport("cnalib.dll")]
        private static extern bool send_absolute_kneesat_com(byte amod, byte cmod, Int16 data, byte[] com);//ABSOLUTE KNEE SATURATION
        [DllImport("cnalib.dll")]
        private static extern bool send_absolute_whiteclip_R_com(byte amod, byte cmod, Int16 data, byte[] com);//ABSOLUTE WHITE CLIP RED
        [DllImport("cnalib.dll")]
        private static extern bool send_absolute_whiteclip_G_com(byte amod, byte cmod, Int16 data, byte[] com);//ABSOLUTE WHITE CLIP GREEN
        [DllImport("cnalib.dll")]
        private static extern bool send_absolute_whiteclip_B_com(byte amod, byte cmod, Int16 data, byte[] com);//ABSOLUTE WHITE CLIP BLUE
        [DllImport("cnalib.dll")]
        private static extern bool send_absolute_whiteclip_master_com(byte amod, byte cmod, Int16 data, byte[] com);//ABSOLUTE WHITE CLIP MASTER
        /// <summary>
        /// The 9c, 9d and 9e switch imports share the byte-plus-mask layout.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_chu_switch_9c_com(byte amod, byte cmod, byte data, byte mask, byte[] com); // 未使用のBC SW
        [DllImport("cnalib.dll")]
        private static extern bool send_chu_switch_9d_com(byte amod, byte cmod, byte data, byte mask, byte[] com); // 未使用のBC SW
        [DllImport("cnalib.dll")]
        private static extern bool send_chu_switch_9e_com(byte amod, byte cmod, byte data, byte mask, byte[] com); // 未使用のBC SW
        /// <summary>
        /// Ends with all_without_own after the array.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_hdr_black_compression_com(byte amod, byte cmod, bool on_off, byte[] com, bool all_without_own);// ON HDR BLACK COMPRESSION
        /// <summary>
        /// No all_without_own flag, unlike black compression.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_hdr_black_clip_com(byte amod, byte cmod, bool on_off, byte[] com);// ON HDR BLACK CLIP
        [DllImport("cnalib.dll")]
        private static extern bool send_through_mode_com(byte amod, byte cmod, bool on_off, byte[] com);// THROUGH MODE
        [DllImport("cnalib.dll")]
        private static extern bool send_live_tone_control_com(byte amod, byte cmod, bool on_off, byte[] com);// LIVE TONE CONTROL
            /// <summary>
            /// The low, middle and high tone on imports take a BOOL each. The indentation of the
            /// attribute lines does not affect the declarations.
            /// </summary>
            [DllImport("cnalib.dll")]
        private static extern bool send_low_tone_com(byte amod, byte cmod, bool on_off, byte[] com);// LIVE TONE CONTROL
            [DllImport("cnalib.dll")]
        private static extern bool send_middle_tone_com(byte amod, byte cmod, bool on_off, byte[] com);// LIVE TONE CONTROL	
            [DllImport("cnalib.dll")]
        private static extern bool send_high_tone_com(byte amod, byte cmod, bool on_off, byte[] com);// LIVE TONE CONTROL
            /// <summary>
            /// Width, center, curve and the R, G, B and M levels are Int16 values.
            /// </summary>
            [DllImport("cnalib.dll")]
        private static extern bool send_low_tone_width_com(byte amod, byte cmod, Int16 data, byte[] com);// LIVE TONE CONTROL
            [DllImport("cnalib.dll")]
        private static extern bool send_low_tone_level_r_com(byte amod, byte cmod, Int16 data, byte[] com);// LIVE TONE CONTROL
            [DllImport("cnalib.dll")]
        private static extern bool send_low_tone_level_g_com(byte amod, byte cmod, Int16 data, byte[] com);// LIVE TONE CONTROL
            [DllImport("cnalib.dll")]
        private static extern bool send_low_tone_level_b_com(byte amod, byte cmod, Int16 data, byte[] com);// LIVE TONE CONTROL
            [DllImport("cnalib.dll")]
        private static extern bool send_low_tone_level_m_com(byte amod, byte cmod, Int16 data, byte[] com);// LIVE TONE CONTROL
            [DllImport("cnalib.dll")]
        private static extern bool send_middle_tone_width_com(byte amod, byte cmod, Int16 data, byte[] com);// LIVE TONE CONTROL
            /// <summary>
            /// Int16 center value for the middle tone.
            /// </summary>
            [DllImport("cnalib.dll")]
        private static extern bool send_middle_tone_center_com(byte amod, byte cmod, Int16 data, byte[] com);// LIVE TONE CONTROL
            [DllImport("cnalib.dll")]
        private static extern bool send_middle_tone_level_r_com(byte amod, byte cmod, Int16 data, byte[] com);// LIVE TONE CONTROL
            [DllImport("cnalib.dll")]
        private static extern bool send_middle_tone_level_g_com(byte amod, byte cmod, Int16 data, byte[] com);// LIVE TONE CONTROL
            [DllImport("cnalib.dll")]
        private static extern bool send_middle_tone_level_b_com(byte amod, byte cmod, Int16 data, byte[] com);// LIVE TONE CONTROL
            [DllImport("cnalib.dll")]
        private static extern bool send_middle_tone_level_m_com(byte amod, byte cmod, Int16 data, byte[] com);// LIVE TONE CONTROL
            /// <summary>
            /// The high tone curve takes Int16 data.
            /// </summary>
            [DllImport("cnalib.dll")]
        private static extern bool send_high_tone_curve_com(byte amod, byte cmod, Int16 data, byte[] com);// LIVE TONE CONTROL
            [DllImport("cnalib.dll")]
        private static extern bool send_high_tone_level_r_com(byte amod, byte cmod, Int16 data, byte[] com);// LIVE TONE CONTROL
            [DllImport("cnalib.dll")]
        private static extern bool send_high_tone_level_g_com(byte amod, byte cmod, Int16 data, byte[] com);// LIVE TONE CONTROL
            [DllImport("cnalib.dll")]
        private static extern bool send_high_tone_level_b_com(byte amod, byte cmod, Int16 data, byte[] com);// LIVE TONE CONTROL
            [DllImport("cnalib.dll")]
        private static extern bool send_high_tone_level_m_com(byte amod, byte cmod, Int16 data, byte[] com);// LIVE TONE CONTROL

            /// <summary>
            /// F drop mode is a BOOL, and the gain values below are Int16.
            /// </summary>
            [DllImport("cnalib.dll")]
        private static extern bool send_f_drop_mode_com(byte amod, byte cmod, bool on_off, byte[] com);// F DROP MODE
            [DllImport("cnalib.dll")]
        private static extern bool send_f_drop_gain_com(byte amod, byte cmod, Int16 data, byte[] com);// F DROP GAIN
            /// <summary>
            /// The max gain, drop point and roundness imports take Int16 data.
            /// </summary>
            [DllImport("cnalib.dll")]
        private static extern bool send_max_gain_com(byte amod, byte cmod, Int16 data, byte[] com);// MAX GAIN
            [DllImport("cnalib.dll")]
        private static extern bool send_drop_point_com(byte amod, byte cmod, Int16 data, byte[] com);// DROP POINT
            [DllImport("cnalib.dll")]
        private static extern bool send_roundness_com(byte amod, byte cmod, Int16 data, byte[] com);// ROUNDNESS

        [DllImport("cnalib.dll")]
        private static extern bool send_aria_mode_com(byte amod, byte cmod, bool on_off, byte[] com);// ARIA MODE 制御
        /// <summary>
        /// BOOL status, the same shape as the mode import.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_aria_status_com(byte amod, byte cmod, bool on_off, byte[] com);// ARIA STATUS 表示
        /// <summary>
        /// The gain limit is a byte value, from 0 to 255.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_aria_gain_limit_com(byte amod, byte cmod, byte data, byte[] com);// ARIA GAIN LIMIT 制限ゲイン

        [DllImport("cnalib.dll")]
        private static extern bool send_virtual_iris_on_com(byte amod, byte cmod, bool on_off, byte[] com);// 仮想IRIS ON/OFF
        /// <summary>
        /// BOOL on/off with amod and cmod.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_extender_comp_on_com(byte amod, byte cmod, bool on_off, byte[] com);// エクステンダコア優先 ON/OFF
        /// <summary>
        /// The upper limit and gain limit take Int16 data.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_virtual_iris_upper_limit_com(byte amod, byte cmod, Int16 data, byte[] com);// 上限値 レベル
        [DllImport("cnalib.dll")]
        private static extern bool send_virtual_iris_gain_limit_com(byte amod, byte cmod, Int16 data, byte[] com);// 上限値 ゲイン制限

        [DllImport("cnalib.dll")]
        private static extern bool send_sr_live_lock_on_com(byte amod, byte cmod, bool on_off, byte[] com);// SR LIVE LOCK ON
        /// <summary>
        /// The continuous and once metadata imports each take a BOOL.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_sr_live_metadata_continuously_on_com(byte amod, byte cmod, bool on_off, byte[] com);// SR LIVE メタデータ常時 ON
        [DllImport("cnalib.dll")]
        private static extern bool send_sr_live_metadata_once_on_com(byte amod, byte cmod, bool on_off, byte[] com);// SR LIVE メタデータ 1回のみ ON

        //BACK FOCUS
        [DllImport("cnalib.dll")]
        private static extern bool send_back_focus_active_com(byte amod, byte cmod, bool on_off, byte[] com);// BACK FOCUS ON
        /// <summary>
        /// Int16 data, paired with the BOOL active import.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_back_focus_com(byte amod, byte cmod, Int16 data, byte[] com);// BACK FOCUS アクティブ動作
        [DllImport("cnalib.dll")]
        private static extern bool send_zoom_speed_control_com(byte amod, byte cmod, Int16 data, byte[] com);// ZOOM スピードコントロール

        //HFR DETAIL
        [DllImport("cnalib.dll")]
        private static extern bool send_hfr_detail_ratio_level_com(byte amod, byte cmod, Int16 data, byte[] com);// HFR_DETAIL_RATIO_LEVEL
        /// <summary>
        /// Int16 data, the same shape as the ratio level import.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_hfr_detail_ratio_frequency_com(byte amod, byte cmod, Int16 data, byte[] com);// HFR_DETAIL_RATIO_FREQUENCY

        // BPU診断ステータス取得
        [DllImport("cnalib.dll")]
        private static extern bool send_bpu_diagnosis_req_com(byte amod, byte[] com);
        // CHU診断ステータス取得
        [DllImport("cnalib.dll")]
        private static extern bool send_chu_reflection_level_req_com(byte amod, byte[] com);
        // CCU診断ステータス取得
        [DllImport("cnalib.dll")]
        private static extern bool send_ccu_reflection_level_req_com(byte amod, byte[] com);
        // BPU<->CCU 診断ステータス取得
        [DllImport("cnalib.dll")]
        private static extern bool send_bpu_ccu_reflection_level_req_com(byte amod, byte[] com);
        // BPU<->CHU 診断ステータス取得
        [DllImport("cnalib.dll")]
        private static extern bool send_bpu_chu_reflection_level_req_com(byte amod, byte[] com);

        // CCU Multi Format
        [DllImport("cnalib.dll")]
        private static extern bool send_ccu_multi_format_slot_status_req_com(int type);

        // BPU Multi Format
        [DllImport("cnalib.dll")]
        private static extern bool send_bpu_multi_format_slot_status_req_com(int type);

        // HDR USER GAMMA
        [DllImport("cnalib.dll")]
        private static extern bool send_hdr_user_gamma_on_com(byte amod, byte cmod, bool on_off, byte[] com);
        /// <summary>
        /// The table value is a byte.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_hdr_user_gamma_table_com(byte amod, byte cmod, byte data, byte[] com);
        /// <summary>
        /// The file name, OETF name and D range name requests each take a byte file_no.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_hdr_user_gamma_file_name_req_com(byte amod, byte file_no, byte[] com);
        [DllImport("cnalib.dll")]
        private static extern bool send_hdr_user_gamma_oetf_name_req_com(byte amod, byte file_no, byte[] com);
        /// <summary>
        /// Same byte file_no and array shape as the file name request.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern bool send_hdr_user_gamma_d_range_name_req_com(byte amod, byte file_no, byte[] com);

        // ALL LIST
        [DllImport("cnalib.dll")]
        private static extern bool set_all_list(byte all_list_pattern, byte max_cam_no, int[] all_list);

        /// <summary>
        /// set_all_list above passes the list as an int[] pinned for the call, with max_cam_no as a
        /// byte (0 to 255) and no array length, so the array must be at least as long as the native
        /// side reads. apply_all_list takes only the pattern byte, so any list it acts on is not
        /// passed in this call.
        /// </summary>
        [DllImport("cnalib.dll")]
        private static extern void apply_all_list(byte all_list_pattern);
    }
}
