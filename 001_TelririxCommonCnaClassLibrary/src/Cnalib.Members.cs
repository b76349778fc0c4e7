/*
 * Keeps per-camera value state for a camera control library and connects it to WPF binding. The
 * constructor builds one CnaValue per camera plus a slot 0, and sizes the assignment tables by the
 * camera and panel counts. Device replies arrive through _UpdateCallBackCnaProc. It marks the
 * camera connected, looks up the Answer registered for the command and writes each of that
 * Answer's members into the camera's CnaValue. Inquiries go the other way: CameraScan and the scan
 * timer step through CommandId values and call each Answer's Ask delegate. Property setters raise
 * PropertyChanged with the property name so bound views refresh.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Threading;

namespace Telririx.Common.CnaClassLibrary
{
    /// <summary>
    /// IPシステム接続モード (set_NetworkSystemMode)
    /// </summary>
    public enum CnsIpConnectMode
    {
        CNS_BRIDGE = 1,
        CNS_MCS = 2
    }

    /// <summary>
    /// ブリッジモード (set_BridgeMode)
    /// </summary>
    public enum CnsBridgeMode
    {
        CNS_BRIDGE_PASSIVE,
        CNS_BRIDGE_ACTIVE,
        CNS_BRIDGE_SEMI_AUTO
    }

    /// <summary>
    /// MCSモード (set_McsMode)
    /// </summary>
    public enum CnsMcsMode
    {
        CNS_MCS_MASTER,
        CNS_MCS_CLIENT
    }

    public partial class Cnalib
    {
        private CnsConnectionSetting m_cns_mode;
        private CnsConnectionSetting m_mc_mode;
        private string m_target_ip;
        private string m_master_ip;
        private int m_msu_no;
        private MultiFormatNewStatusType m_multiFormatSlotScanType;
        private MultiFormat2StatusType m_bpuMultiFormatSlotScanType;

        /// <summary>
        /// Fixed 256-entry CaptData tables, allocated with every instance regardless of camera
        /// count.
        /// </summary>
        private CaptData[] m_chu_sw_data = new CaptData[256];
        private CaptData[] m_chu_an_data = new CaptData[256];
        private CaptData[] m_chu_an_ext_data = new CaptData[256];
        private CaptData[] m_chu_an_trim_data = new CaptData[256];
        private CaptData[] m_ccu_sw_data = new CaptData[256];
        private CaptData[] m_ccu_an_data = new CaptData[256];
        private CaptData[] m_ccu_an_ext_data = new CaptData[256];
        private CaptData[] m_ccu_an_trim_data = new CaptData[256];
        private CaptData[] m_cnu_sw_data = new CaptData[256];
        private CaptData[] m_cnu_an_data = new CaptData[256];

        /// <summary>
        /// Selected camera, replaced by _UpdateCallBackCnaProc when a selection reply (negative
        /// hint) arrives.
        /// </summary>
        private CnaIntValue m_cameraNo;
        private CnaBoolArrayValue m_rcpaEnableCamera;
        private CnaBoolArrayValue m_rcpaEnablePanel;
        /// <summary>
        /// The arrays inside these assignment values are created in the constructor, so their
        /// lengths follow panel_count and camera_count.
        /// </summary>
        private CnaByteArrayValue m_rcpaAssign;
        private CnaBoolArrayValue m_ccuaEnableCcu;
        private CnaByteArrayValue m_ccuaAssign;

        /// <param name="camera_count">カメラ数 (CnaValueArray[0] はカメラ未選択用)</param>
        /// <param name="panel_count">パネル数 (RCP アサインの表の大きさ)</param>
        public Cnalib(int camera_count, int panel_count = (int)SettingLimit.SL_DEF_PANEL_COUNT)
        {
            // Callers index by camera number directly, so the count also bounds the wparam check
            // in _UpdateCallBackCnaProc.
            m_cameraCount = camera_count;
            // One extra slot: index 0 holds system replies that belong to no camera, so 4 cameras
            // give 5 CnaValue objects, indexed 0 to 4.
            m_cnaValueArray = new CnaValue[camera_count + 1];
            for (int i = 0; i <= camera_count; i++)
            {
                // Each CnaValue receives the dispatcher of the thread that runs this constructor.
                m_cnaValueArray[i] = new CnaValue(Dispatcher.CurrentDispatcher);
            }
            // アサインの表: パネル別、CCU 別 (CCU はカメラ数)、カメラ別の有効表 (RCP / CCU 共通)
            m_rcpaAssign.m_value = new byte[panel_count];
            // These tables have no slot 0, so panel or camera N sits at index N-1, as the
            // converters that read them assume.
            m_rcpaEnablePanel.m_value = new bool[panel_count];
            m_rcpaEnableCamera.m_value = new bool[camera_count];
            m_ccuaAssign.m_value = new byte[camera_count];
            m_ccuaEnableCcu.m_value = new bool[camera_count];
        }

        private void NotifyPropertyChanged(string name)
        {
            // Listeners match on the name string, so it must equal the property name exactly.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        public int CameraCount { get { return m_cameraCount; } }
        /// <summary>
        /// Validity and value are copied, but m_fource is inverted on every assignment, so the
        /// stored struct differs after each set even when the same camera number is assigned twice.
        /// </summary>
        public CnaIntValue CameraNo { get { return m_cameraNo; } set { m_cameraNo.m_valid = value.m_valid; m_cameraNo.m_fource = !m_cameraNo.m_fource; m_cameraNo.m_value = value.m_value; NotifyPropertyChanged("CameraNo"); } }
        public bool ShutterAngleOn { get { return m_shutter_angle_on; } set { m_shutter_angle_on = value; NotifyPropertyChanged("ShutterAngleOn"); } }
        public bool SendActiveOff { get { return m_send_active_off; } set { m_send_active_off = value; NotifyPropertyChanged("SendActiveOff"); } }
        public bool AllOn { get { return m_all_on; } set { m_all_on = value; NotifyPropertyChanged("AllOn"); } }
        public byte MatrixPhase { get { return m_matrix_phase; } set { m_matrix_phase = value; NotifyPropertyChanged("MatrixPhase"); } }
        public byte SD_MatrixPhase { get { return m_sd_matrix_phase; } set { m_sd_matrix_phase = value; NotifyPropertyChanged("SD_MatrixPhase"); } }
        public byte OHB_MatrixPhase { get { return m_ohb_matrix_phase; } set { m_ohb_matrix_phase = value; NotifyPropertyChanged("OHB_MatrixPhase"); } }
        public CnaBoolArrayValue RcpaEnableCamera { get { return m_rcpaEnableCamera; } set { m_rcpaEnableCamera = value; NotifyPropertyChanged("RcpaEnableCamera"); } }
        public CnaBoolArrayValue RcpaEnablePanel { get { return m_rcpaEnablePanel; } set { m_rcpaEnablePanel = value; NotifyPropertyChanged("RcpaEnablePanel"); } }
        public CnaByteArrayValue RcpaAssign { get { return m_rcpaAssign; } set { m_rcpaAssign = value; NotifyPropertyChanged("RcpaAssign"); } }
        public CnaBoolArrayValue CcuaEnableCcu { get { return m_ccuaEnableCcu; } set { m_ccuaEnableCcu = value; NotifyPropertyChanged("CcuaEnableCcu"); } }
        public CnaByteArrayValue CcuaAssign { get { return m_ccuaAssign; } set { m_ccuaAssign = value; NotifyPropertyChanged("CcuaAssign"); } }

        private double m_zoomScale = 1.0;
        private bool m_ccua_all_on;
        private bool m_sysaCameraAllListRecved;
        private bool m_sysaPanelAllListRecved;
        private bool m_sysaCcuAllListRecved;
        private CHU_BloadCastFormatType m_fileBroadcastFormatType;
        private short m_fileCode;
        private int m_cameraScanIndex;
        private CnaIntValue m_scenefileStoredCamNo;

        /// <summary>シーンファイルを保存したカメラ番号</summary>
        public CnaIntValue ScenefileStoredCamNo { get { return m_scenefileStoredCamNo; } set { m_scenefileStoredCamNo = value; NotifyPropertyChanged("ScenefileStoredCamNo"); } }

        public double ZoomScale { get { return m_zoomScale; } set { m_zoomScale = value; NotifyPropertyChanged("ZoomScale"); } }
        public bool RcpaAllOn { get { return m_rcpa_all_on; } set { m_rcpa_all_on = value; NotifyPropertyChanged("RcpaAllOn"); } }
        public bool CcuaAllOn { get { return m_ccua_all_on; } set { m_ccua_all_on = value; NotifyPropertyChanged("CcuaAllOn"); } }
        public bool SysaCameraAllListRecved { get { return m_sysaCameraAllListRecved; } set { m_sysaCameraAllListRecved = value; NotifyPropertyChanged("SysaCameraAllListRecved"); } }
        public bool SysaPanelAllListRecved { get { return m_sysaPanelAllListRecved; } set { m_sysaPanelAllListRecved = value; NotifyPropertyChanged("SysaPanelAllListRecved"); } }
        public bool SysaCcuAllListRecved { get { return m_sysaCcuAllListRecved; } set { m_sysaCcuAllListRecved = value; NotifyPropertyChanged("SysaCcuAllListRecved"); } }
        /// <summary>ファイルの放送フォーマット</summary>
        public CHU_BloadCastFormatType FileBroadcastFormatType { get { return m_fileBroadcastFormatType; } set { m_fileBroadcastFormatType = value; NotifyPropertyChanged("FileBroadcastFormatType"); } }
        /// <summary>ファイルの拡張機種コード</summary>
        public short FileCode { get { return m_fileCode; } set { m_fileCode = value; NotifyPropertyChanged("FileCode"); } }

        /// <summary>
        /// 全カメラ対象リストを設定する
        /// </summary>
        public bool SetAllList(AllList pattern, int[] list)
        {
            // The pattern and the camera count are both narrowed to byte before the call; the
            // result of set_all_list is returned unchanged.
            return set_all_list((byte)pattern, (byte)m_cameraCount, list);
        }

        /// <summary>
        /// 全カメラ対象リストを適用する
        /// </summary>
        public void ApplyAllList(AllList pattern)
        {
            apply_all_list((byte)pattern);
        }

        /// <summary>
        /// commands[index] の値をカメラに照合する (増減 0 の送信に、カメラは現在値を返す)
        /// </summary>
        /// <param name="index">次に照合するコマンドの位置 (照合ごとに進む)</param>
        /// <param name="ignoreCameraChecked">true: 全カメラ / false: 選択中のカメラ</param>
        /// <returns>全コマンドを照合し終えた場合 true</returns>
        public bool CameraScan(ref int index, CommandId[] commands, byte[] com, bool ignoreCameraChecked)
        {
            // A null list, or an index already at or past the end, sends nothing and reports the
            // scan as finished.
            if (commands == null || index >= commands.Length)
            {
                return true;
            }
            // Checked-camera filtering is bypassed by a full broadcast; otherwise only selected
            // cameras are addressed.
            SendInquiry(commands[index], ignoreCameraChecked ? AddressModifier.ADR_BROADCAST : AddressModifier.ADR_SEL_BROADCAST, com);
            // One inquiry per call: with 3 commands and index 2, commands[2] is sent, index
            // becomes 3 and true is returned.
            index++;
            return index >= commands.Length;
        }

        private void SendInquiry(CommandId id, AddressModifier amod, byte[] com)
        {
            // A command with no Answer, or one without an Ask delegate, is skipped silently, while
            // CameraScan still advances past it.
            Answer a = FindAnswer((int)id);
            if (a != null && a.Ask != null)
            {
                a.Ask(this, amod, com);
            }
        }

        /// <summary>
        /// False until StartCameraScanTimer has run at least once.
        /// </summary>
        public bool IsEnableCameraScanTimer { get { return m_cameraScanTimer != null && m_cameraScanTimer.IsEnabled; } }

        /// <summary>
        /// 選択中のカメラの値を定期的に照合する (キャッシュスキャン)
        /// </summary>
        public void StartCameraScanTimer()
        {
            // The timer is created only once; later calls restart the same timer and keep
            // m_cameraScanIndex, so a stop and start resumes where the scan paused.
            if (m_cameraScanTimer == null)
            {
                m_cameraScanTimer = new DispatcherTimer() { Interval = TimeSpan.FromMilliseconds(SCAN_INTERVAL_TIME) };
                m_cameraScanTimer.Tick += (sender, e) =>
                {
                    // Rebuilt on every tick; Enum.GetValues returns the values sorted by their
                    // underlying value, so the scan order is numeric, not declaration order.
                    CommandId[] all = (CommandId[])Enum.GetValues(typeof(CommandId));
                    // One inquiry per tick, addressed to the selected cameras with no payload;
                    // after the last command the index wraps to 0, so a full pass takes one
                    // interval per CommandId value.
                    if (CameraScan(ref m_cameraScanIndex, all, null, false) && m_cameraScanIndex >= all.Length)
                    {
                        m_cameraScanIndex = 0;
                    }
                };
            }
            m_cameraScanTimer.Start();
        }

        public void StopCameraScanTimer()
        {
            if (m_cameraScanTimer != null)
            {
                m_cameraScanTimer.Stop();
            }
        }

        public bool SendCcuMultiFormatSlotStatusReqCom(MultiFormatNewStatusType type) { return send_ccu_multi_format_slot_status_req_com((int)type); }
        public bool SendBpuMultiFormatSlotStatusReqCom(MultiFormat2StatusType type) { return send_bpu_multi_format_slot_status_req_com((int)type); }

        /// <summary>
        /// 受信コールバック
        /// </summary>
        /// <param name="hint">変化した値の CommandId (負値: カメラ選択の応答)</param>
        /// <param name="wparam">カメラ番号</param>
        /// <param name="lparam">値</param>
        private void _UpdateCallBackCnaProc(int hint, int wparam, int lparam)
        {
            // Replies for a camera number outside 0..camera count are dropped before the array is
            // indexed.
            if (wparam < 0 || wparam > m_cameraCount)
            {
                return;
            }
            CnaValue cv = m_cnaValueArray[wparam];
            // システムの応答 (カメラ番号 0) はカメラの接続ではない
            if (wparam != 0)
            {
                // Connect is only ever set true here; nothing in this path clears it.
                cv.Connect = true;
            }
            // A negative hint is a selection reply: wparam becomes the selected camera, and no
            // CnaValue members are written.
            if (hint < 0)
            {
                CameraNo = new CnaIntValue() { m_valid = true, m_value = wparam };
                return;
            }
            // An unknown hint is ignored, although the connect flag has already been set above.
            Answer a = FindAnswer(hint);
            if (a == null)
            {
                return;
            }
            // Every member of the Answer receives the same lparam, and Fill runs afterwards, so it
            // sees the members just written.
            foreach (AnswerMember m in a.Members)
            {
                SetAnswer(cv, m, lparam);
            }
            a.Fill?.Invoke(this, cv, lparam);
        }
    }
}
