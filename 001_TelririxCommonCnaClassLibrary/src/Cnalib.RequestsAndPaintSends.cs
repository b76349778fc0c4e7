/*
 * Exposes the camera-control command set of the partial Cnalib class as public Send methods,
 * grouped by panel area. Most of them hand their arguments straight to a lower-case send_* routine
 * and return its bool result. Most commands come as a pair: one overload takes an AddressModifier,
 * and the other builds one from two flags. Enum arguments are narrowed to byte, or to sbyte for
 * ReturnSettingStatusType, on the way through. The camera-selection and control start/stop methods
 * are the only ones with logic of their own. They read CameraNo, update per-camera flags in
 * CnaValueArray before sending, follow the SendActiveOff switch, and one of them polls CameraNo
 * until the switch is confirmed.
 */
using System.ComponentModel;
using System.Threading;

namespace Telririx.Common.CnaClassLibrary
{
    public partial class Cnalib : INotifyPropertyChanged
    {
        #region  ActionChain - CCU Panel

        /// <summary>
        /// Passes amod's underlying value as a byte, so any AddressModifier member, NONE included,
        /// reaches send_ccu_diagnosis_plus_req_com unchanged. com defaults to null when the caller
        /// omits it.
        /// </summary>
        public bool SendCcuDiagnosisPlusReqCom(AddressModifier amod, byte[] com = null) { return send_ccu_diagnosis_plus_req_com((byte)amod, com); }
        /// <summary>
        /// The nested conditional reads as all ? (gall ? ADR_BROADCAST : ADR_SEL_BROADCAST) : NONE.
        /// Traced: all=true with the default gall=true gives ADR_BROADCAST; all=true with
        /// gall=false gives ADR_SEL_BROADCAST; all=false gives NONE whatever gall is. Unlike the
        /// enum overload, com has no default here, so callers must pass it explicitly, even as
        /// null. Every flag-based overload in this class uses this same mapping.
        /// </summary>
        public bool SendCcuDiagnosisPlusReqCom(bool all, byte[] com, bool gall = true) { return send_ccu_diagnosis_plus_req_com((byte)(all ? gall ? AddressModifier.ADR_BROADCAST : AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), com); }

        /// <summary>
        /// The CHU diagnosis request has the same shape as the CCU one above. Only the routine
        /// called differs, so a change to argument handling must be made in both.
        /// </summary>
        public bool SendChuDiagnosisReqCom(AddressModifier amod, byte[] com = null) { return send_chu_diagnosis_req_com((byte)amod, com); }
        public bool SendChuDiagnosisReqCom(bool all, byte[] com, bool gall = true) { return send_chu_diagnosis_req_com((byte)(all ? gall ? AddressModifier.ADR_BROADCAST : AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), com); }

        /// <summary>
        /// The "plus" variant for CHU mirrors the plain CHU diagnosis pair, but calls its own
        /// send_chu_diagnosis_plus_req_com routine.
        /// </summary>
        public bool SendChuDiagnosisPlusReqCom(AddressModifier amod, byte[] com = null) { return send_chu_diagnosis_plus_req_com((byte)amod, com); }
        public bool SendChuDiagnosisPlusReqCom(bool all, byte[] com, bool gall = true) { return send_chu_diagnosis_plus_req_com((byte)(all ? gall ? AddressModifier.ADR_BROADCAST : AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), com); }

        /// <summary>
        /// Only an enum overload exists for the BPU diagnosis request. A broadcast must therefore
        /// be chosen by passing ADR_BROADCAST or ADR_SEL_BROADCAST explicitly, because there is no
        /// flag-based shortcut.
        /// </summary>
        public bool SendBpuDiagnosisReqCom(AddressModifier amod, byte[] com = null) { return send_bpu_diagnosis_req_com((byte)amod, com); }

        /// <summary>
        /// Set-style commands add a CommandModifier, cast to byte like amod, plus a data byte and a
        /// mask byte. The wrapper does no masking or range checking itself; data and mask reach
        /// send_chu_flicker_reduce_com exactly as given.
        /// </summary>
        public bool SendChuFlickerReduceCom(AddressModifier amod, CommandModifier cmod, byte data, byte mask, byte[] com = null) { return send_chu_flicker_reduce_com((byte)amod, (byte)cmod, data, mask, com); }
        /// <summary>
        /// Argument order after the address byte matches the enum overload. For example,
        /// SendChuFlickerReduceCom(true, m, d, k, c) builds the same call as
        /// SendChuFlickerReduceCom(AddressModifier.ADR_BROADCAST, m, d, k, c).
        /// </summary>
        public bool SendChuFlickerReduceCom(bool all, CommandModifier cmod, byte data, byte mask, byte[] com, bool gall = true) { return send_chu_flicker_reduce_com((byte)(all ? gall ? AddressModifier.ADR_BROADCAST : AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, mask, com); }

        /// <summary>
        /// The ALAC mode pair follows the flicker-reduce pattern exactly: address byte,
        /// command-modifier byte, data, mask, then com.
        /// </summary>
        public bool SendChuAlacModeCom(AddressModifier amod, CommandModifier cmod, byte data, byte mask, byte[] com = null) { return send_chu_alac_mode_com((byte)amod, (byte)cmod, data, mask, com); }
        public bool SendChuAlacModeCom(bool all, CommandModifier cmod, byte data, byte mask, byte[] com, bool gall = true) { return send_chu_alac_mode_com((byte)(all ? gall ? AddressModifier.ADR_BROADCAST : AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, mask, com); }

        /// <summary>
        /// The assignable command pair uses the same data/mask shape; only the target routine
        /// differs.
        /// </summary>
        public bool SendChuAssignableCom(AddressModifier amod, CommandModifier cmod, byte data, byte mask, byte[] com = null) { return send_chu_assignable_com((byte)amod, (byte)cmod, data, mask, com); }
        public bool SendChuAssignableCom(bool all, CommandModifier cmod, byte data, byte mask, byte[] com, bool gall = true) { return send_chu_assignable_com((byte)(all ? gall ? AddressModifier.ADR_BROADCAST : AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, mask, com); }

        #endregion

        #region  ActionChain - Cropping

        /// <summary>
        /// The crop display command carries data and mask like the CHU set commands, so both are
        /// forwarded without inspection.
        /// </summary>
        public bool SendCcuCropDisplayCom(AddressModifier amod, CommandModifier cmod, byte data, byte mask, byte[] com = null) { return send_ccu_crop_display_com((byte)amod, (byte)cmod, data, mask, com); }
        public bool SendCcuCropDisplayCom(bool all, CommandModifier cmod, byte data, byte mask, byte[] com, bool gall = true) { return send_ccu_crop_display_com((byte)(all ? gall ? AddressModifier.ADR_BROADCAST : AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, mask, com); }

        /// <summary>
        /// The crop control pair is identical in shape to crop display but calls
        /// send_ccu_crop_control_com.
        /// </summary>
        public bool SendCcuCropControlCom(AddressModifier amod, CommandModifier cmod, byte data, byte mask, byte[] com = null) { return send_ccu_crop_control_com((byte)amod, (byte)cmod, data, mask, com); }
        public bool SendCcuCropControlCom(bool all, CommandModifier cmod, byte data, byte mask, byte[] com, bool gall = true) { return send_ccu_crop_control_com((byte)(all ? gall ? AddressModifier.ADR_BROADCAST : AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, mask, com); }
        /// <summary>
        /// The character control pair sits in the cropping group and keeps the same five-argument
        /// layout passed to send_character_ctrl_com.
        /// </summary>
        public bool SendCharacterCtrlCom(AddressModifier amod, CommandModifier cmod, byte data, byte mask, byte[] com = null) { return send_character_ctrl_com((byte)amod, (byte)cmod, data, mask, com); }
        public bool SendCharacterCtrlCom(bool all, CommandModifier cmod, byte data, byte mask, byte[] com, bool gall = true) { return send_character_ctrl_com((byte)(all ? gall ? AddressModifier.ADR_BROADCAST : AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, mask, com); }

        #endregion

        #region ActionChain - Optical

        // CCU （ ベース分光に対してのグラフ）
        public bool SendCcuMultiAnalogStatusReqCom(AddressModifier amod, byte[] com = null) { return send_ccu_multi_analog_status_req_com((byte)amod, com); }
        /// <summary>
        /// The flag-based form of the multi-analog status request. all=false sends
        /// AddressModifier.NONE rather than skipping the request, so a request still goes out.
        /// </summary>
        public bool SendCcuMultiAnalogStatusReqCom(bool all, byte[] com, bool gall = true) { return send_ccu_multi_analog_status_req_com((byte)(all ? gall ? AddressModifier.ADR_BROADCAST : AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), com); }

        // CHU （ 全ての光学素子(ソフトウェア分光は除く)のレベルを読み込む)
        public bool SendChuOpticalLevelReqCom(AddressModifier amod, byte[] com = null) { return send_chu_optical_level_req_com((byte)amod, com); }
        /// <summary>
        /// The CHU optical level request takes no command or data arguments. Only the address and
        /// the optional com buffer travel to send_chu_optical_level_req_com.
        /// </summary>
        public bool SendChuOpticalLevelReqCom(bool all, byte[] com, bool gall = true) { return send_chu_optical_level_req_com((byte)(all ? gall ? AddressModifier.ADR_BROADCAST : AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), com); }

        // CCU （ デフォルト分光に対してのグラフ）
        public bool SendCcuOpticalLevelReqCom(AddressModifier amod, byte[] com = null) { return send_ccu_optical_level_req_com((byte)amod, com); }
        /// <summary>
        /// The CCU counterpart of the optical level request calls send_ccu_optical_level_req_com
        /// with identical argument handling.
        /// </summary>
        public bool SendCcuOpticalLevelReqCom(bool all, byte[] com, bool gall = true) { return send_ccu_optical_level_req_com((byte)(all ? gall ? AddressModifier.ADR_BROADCAST : AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), com); }

        // 外光反射率レベル（ＭＤＡ→カメラ／設定カメラ→ＣＣＵ／ＭＤＡ→ＣＣＵ／ＭＤＡ→カメラ 読み出し専用）
        public bool SendChuReflectionLevelReqCom(AddressModifier amod, byte[] com = null) { return send_chu_reflection_level_req_com((byte)amod, com); }
        /// <summary>
        /// Four reflection-level request pairs follow. They differ only in which
        /// send_*_reflection_level_req_com routine they call (CHU, CCU, BPU-CCU, BPU-CHU); address
        /// mapping and com forwarding are identical.
        /// </summary>
        public bool SendChuReflectionLevelReqCom(bool all, byte[] com, bool gall = true) { return send_chu_reflection_level_req_com((byte)(all ? gall ? AddressModifier.ADR_BROADCAST : AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), com); }
        /// <summary>
        /// The CCU reflection-level request uses the same byte-cast address passing as the CHU one.
        /// </summary>
        public bool SendCcuReflectionLevelReqCom(AddressModifier amod, byte[] com = null) { return send_ccu_reflection_level_req_com((byte)amod, com); }
        public bool SendCcuReflectionLevelReqCom(bool all, byte[] com, bool gall = true) { return send_ccu_reflection_level_req_com((byte)(all ? gall ? AddressModifier.ADR_BROADCAST : AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), com); }
        /// <summary>
        /// The BPU-CCU reflection-level request takes the enum address form.
        /// </summary>
        public bool SendBpuCcuReflectionLevelReqCom(AddressModifier amod, byte[] com = null) { return send_bpu_ccu_reflection_level_req_com((byte)amod, com); }
        public bool SendBpuCcuReflectionLevelReqCom(bool all, byte[] com, bool gall = true) { return send_bpu_ccu_reflection_level_req_com((byte)(all ? gall ? AddressModifier.ADR_BROADCAST : AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), com); }
        /// <summary>
        /// The BPU-CHU reflection-level request is the last of the four variants. Its flag overload
        /// below builds the address the same way.
        /// </summary>
        public bool SendBpuChuReflectionLevelReqCom(AddressModifier amod, byte[] com = null) { return send_bpu_chu_reflection_level_req_com((byte)amod, com); }
        public bool SendBpuChuReflectionLevelReqCom(bool all, byte[] com, bool gall = true) { return send_bpu_chu_reflection_level_req_com((byte)(all ? gall ? AddressModifier.ADR_BROADCAST : AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), com); }

        // CHU （ 自動調整結果ステータスを読み込む)
        public bool SendChuAutoSetupReqCom(AddressModifier amod, byte[] com = null) { return send_chu_auto_setup_req_com((byte)amod, com); }
        /// <summary>
        /// The auto-setup status request uses the same flag mapping. With all=true and gall=false,
        /// ADR_SEL_BROADCAST is sent.
        /// </summary>
        public bool SendChuAutoSetupReqCom(bool all, byte[] com, bool gall = true) { return send_chu_auto_setup_req_com((byte)(all ? gall ? AddressModifier.ADR_BROADCAST : AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), com); }

        #endregion

        #region ActionChain - Task

        /// <summary>
        /// The system requests add an int dst between the address and com. dst is passed through as
        /// an int with no range check or narrowing, unlike amod, which is cast to byte.
        /// </summary>
        public bool SendSystemSerNoReqCom(AddressModifier amod, int dst, byte[] com = null) { return send_system_serno_req_com((byte)amod, dst, com); }
        public bool SendSystemSerNoReqCom(bool all, int dst, byte[] com, bool gall = true) { return send_system_serno_req_com((byte)(all ? gall ? AddressModifier.ADR_BROADCAST : AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), dst, com); }

        /// <summary>
        /// The software version request mirrors the serial number request, including the int dst
        /// argument.
        /// </summary>
        public bool SendSystemSoftVerReqCom(AddressModifier amod, int dst, byte[] com = null) { return send_system_softver_req_com((byte)amod, dst, com); }
        public bool SendSystemSoftVerReqCom(bool all, int dst, byte[] com, bool gall = true) { return send_system_softver_req_com((byte)(all ? gall ? AddressModifier.ADR_BROADCAST : AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), dst, com); }

        // ランプ時間取得指令
        public bool SendOperationHoursReqCom(AddressModifier amod, int dst, byte[] com = null) { return send_op_hour_req_com((byte)amod, dst, com); }
        /// <summary>
        /// The general operation-hours request takes dst like the other system requests.
        /// </summary>
        public bool SendOperationHoursReqCom(bool all, int dst, byte[] com, bool gall = true) { return send_op_hour_req_com((byte)(all ? gall ? AddressModifier.ADR_BROADCAST : AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), dst, com); }
        /// <summary>
        /// The CHU operation-hours variant has no dst parameter, so its target is set only by the
        /// address modifier.
        /// </summary>
        public bool SendChuOperationHoursReqCom(AddressModifier amod, byte[] com = null) { return send_chu_op_hour_req_com((byte)amod, com); }
        public bool SendChuOperationHoursReqCom(bool all, byte[] com, bool gall = true) { return send_chu_op_hour_req_com((byte)(all ? gall ? AddressModifier.ADR_BROADCAST : AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), com); }

        #endregion

        #region  ActionChain - Network Camera Setup

        // CA ( 現在のカメラのカテゴリ取得 )
        public bool SendCaCategoryReqCom(AddressModifier amod, byte[] com = null) { return send_ca_category_req_com((byte)amod, com); }
        /// <summary>
        /// The category request uses the standard flag-to-address mapping; com must be supplied in
        /// this overload.
        /// </summary>
        public bool SendCaCategoryReqCom(bool all, byte[] com, bool gall = true) { return send_ca_category_req_com((byte)(all ? gall ? AddressModifier.ADR_BROADCAST : AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), com); }

        // カメラ切り替え
        public bool SendCamselCom(int cam_no)
        {
            // Zero and negative numbers are treated as "no camera selected" and never reach
            // send_camsel_com.
            if (cam_no <= 0)
            {
                // set_cam_no(0) runs before CameraNo is rewritten, so CameraNo is updated after
                // set_cam_no has run.
                set_cam_no(0);

                // Read-modify-write of CameraNo: only m_value is replaced, and the result is
                // assigned back through the CameraNo property. m_value takes cam_no itself, so 0
                // stores 0 and a negative argument is stored as given.
                var newval = CameraNo;
                newval.m_value = cam_no;
                CameraNo = newval;
                // Reports success without sending anything, so callers cannot tell a deselection
                // from a confirmed camera switch by the return value.
                return true;
            }

            // For positive camera numbers, the result comes entirely from send_camsel_com.
            // CameraNo is not touched on this path.
            return send_camsel_com(cam_no);
        }

        /// <summary>
        /// Blocks the calling thread until the selected camera is confirmed, its connection drops,
        /// or the retry count runs out. The return value is true only on confirmation.
        /// </summary>
        public bool SendCamselComAndWait(int cam_no)
        {
            // If the send itself fails, no polling happens and false is returned at once.
            if (!SendCamselCom(cam_no))
            {
                return false;
            }

            // The loop makes at most OVERVIEW_DISPCTRL_INTERVAL_TIME passes, so the longest wait
            // is about that count times SEND_COMMAND_WAIT_TIME.
            for (int ii = 0; ii < OVERVIEW_DISPCTRL_INTERVAL_TIME; ii++)
            {
                // Checked on every pass, before the CameraNo test. A disconnected target ends the
                // wait with false, even if CameraNo already matches.
                if (!CnaValueArray[cam_no].Connect)
                {
                    return false;
                }

                // Both conditions are required: an m_value equal to cam_no with m_valid false
                // keeps waiting. Nothing in the loop changes CameraNo, so the match depends on it
                // being updated while this thread sleeps.
                if (CameraNo.m_valid && CameraNo.m_value == cam_no)
                {
                    return true;
                }

                // Sleeps between checks rather than spinning; the first check happens right after
                // sending, with no delay.
                Thread.Sleep(SEND_COMMAND_WAIT_TIME);
            }

            // Reached only when every pass saw a connected camera whose number was not yet
            // confirmed.
            return false;
        }

        // OVERVIEW パネル制御開始／終了ボタン
        public bool SendPanelActiveCom(bool onoff)
        {
            // Start requests always send. Stop requests send only when SendActiveOff is set.
            if (onoff)
            {
                // The local PanelActive flag is updated only when the current camera number is 0.
                // For any other camera, this method leaves CnaValueArray untouched.
                if (CameraNo.m_value == 0)
                {
                    // The index is CameraNo.m_value, which is 0 inside this branch, so entry 0 is
                    // the one changed.
                    CnaValueArray[CameraNo.m_value].PanelActive = onoff;
                }

                // send_panelActive_com(true) is sent for both the camera-0 and other-camera cases.
                return send_panelActive_com(true);
            }

            // With SendActiveOff false, a stop request returns true below without sending or
            // changing any flag.
            if (SendActiveOff)
            {
                // Same camera-0 rule as on start: entry 0 is cleared to false before the stop
                // command is sent.
                if (CameraNo.m_value == 0)
                {
                    CnaValueArray[CameraNo.m_value].PanelActive = onoff;
                }

                // The stop command goes out regardless of which camera is current.
                return send_panelActive_com(false);
            }

            // The success result for a stop request suppressed by SendActiveOff.
            return true;
        }


        // OVERVIEW アイリス・MB制御開始／終了ボタン
        public bool SendIrisMbActiveCom(bool onoff)
        {
            // The two arguments to send_irismbActive_com vary by case. Camera 0 start sends
            // (false, false), another camera start sends (true, true), and another camera stop
            // sends (false, true).
            if (onoff)
            {
                // For camera 0, the IrisMbActive flag is set before sending, so it reads true even
                // if the send then fails.
                if (CameraNo.m_value == 0)
                {
                    // Writes entry 0, because m_value is 0 inside this branch.
                    CnaValueArray[CameraNo.m_value].IrisMbActive = onoff;

                    // マルチカメラ未対応の場合、全体の制御開始コマンドを送信し直す。
                    return send_irismbActive_com(false, false);
                }

                // マルチカメラ未対応の場合なら、カメラセレクター値を付加する
                return send_irismbActive_com(true, true);
            }

            // 終了時
            if (SendActiveOff)
            {
                // Unlike SendPanelActiveCom, the camera-0 stop path only clears the local flag and
                // sends nothing, then falls through to return true.
                if (CameraNo.m_value == 0)
                {
                    // Entry 0's IrisMbActive becomes false with no command sent on this path.
                    CnaValueArray[CameraNo.m_value].IrisMbActive = onoff;
                }
                else
                {
                    // マルチカメラ未対応の場合なら、カメラセレクター値を付加する
                    return send_irismbActive_com(false, true);
                }
            }

            // Returned for a camera-0 stop and for any stop while SendActiveOff is false. In both
            // cases, no send_irismbActive_com call was made.
            return true;
        }


        // 制御開始／終了ボタン
        public bool SendActiveCom(bool onoff)
        {
            // Combined start/stop: both PanelActive and IrisMbActive are handled together,
            // following the same branch layout as SendIrisMbActiveCom.
            if (onoff)
            {
                // For camera 0, both flags are set before sending. A failed send_active_com still
                // leaves them true.
                if (CameraNo.m_value == 0)
                {
                    // 未対応の場合は、パネルとアイリス・MB制御でどちらの開始コマンドでも合わせて送信されているので、
                    // 先に CnaValueArray に設定しておく
                    CnaValueArray[CameraNo.m_value].PanelActive = onoff;
                    // After this line, entry 0 has both PanelActive and IrisMbActive equal to
                    // onoff, which is true here.
                    CnaValueArray[CameraNo.m_value].IrisMbActive = onoff;

                    // マルチカメラ未対応の場合なら、全体の制御開始コマンドを送信し直す。
                    return send_active_com(false, false);
                }

                // マルチカメラ未対応の場合なら、カメラセレクター値を付加する
                return send_active_com(true, true);
            }

            // 終了時
            if (SendActiveOff)
            {
                // As in the iris/MB stop, camera 0 only clears its flags and sends nothing. Other
                // cameras send send_active_com(false, true).
                if (CameraNo.m_value == 0)
                {
                    // 未対応の場合は、パネルとアイリス・MB制御でどちらの終了コマンドでも合わせて送信されているので、
                    // 先に CnaValueArray に設定しておく
                    CnaValueArray[CameraNo.m_value].PanelActive = onoff;
                    // Both flags for entry 0 become false, and control then falls through to
                    // return true.
                    CnaValueArray[CameraNo.m_value].IrisMbActive = onoff;
                }
                else
                {
                    // マルチカメラ未対応の場合なら、カメラセレクター値を付加する
                    return send_active_com(false, true);
                }
            }

            // Also returned when SendActiveOff is false, so a stop request can report success
            // while every flag and the device are left unchanged.
            return true;
        }

        // Parallel制御
        public bool SendParallelCom(bool onoff) { return send_para_com(onoff); }

        // 会話
        public bool SendCallCom(bool onoff) { return send_call_com(onoff); }

        #endregion

        #region ActionChain - Matrix

        /// <summary>
        /// The matrix source and status requests use the standard address-plus-com pair shape.
        /// </summary>
        public bool SendMatrixSelectOldSrcReqCom(AddressModifier amod, byte[] com = null) { return send_matrix_select_old_src_req_com((byte)amod, com); }
        public bool SendMatrixSelectOldSrcReqCom(bool all, byte[] com, bool gall = true) { return send_matrix_select_old_src_req_com((byte)(all ? gall ? AddressModifier.ADR_BROADCAST : AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), com); }

        /// <summary>
        /// The current-source request mirrors the old-source request, calling
        /// send_matrix_select_src_req_com.
        /// </summary>
        public bool SendMatrixSelectSrcReqCom(AddressModifier amod, byte[] com = null) { return send_matrix_select_src_req_com((byte)amod, com); }
        public bool SendMatrixSelectSrcReqCom(bool all, byte[] com, bool gall = true) { return send_matrix_select_src_req_com((byte)(all ? gall ? AddressModifier.ADR_BROADCAST : AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), com); }

        /// <summary>
        /// The status request only reads; the setter below it carries the type and number.
        /// </summary>
        public bool SendMatrixSelectStatReqCom(AddressModifier amod, byte[] com = null) { return send_matrix_select_stat_req_com((byte)amod, com); }
        public bool SendMatrixSelectStatReqCom(bool all, byte[] com, bool gall = true) { return send_matrix_select_stat_req_com((byte)(all ? gall ? AddressModifier.ADR_BROADCAST : AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), com); }
        /// <summary>
        /// type is narrowed to sbyte, not byte, before the call, so ReturnSettingStatusType values
        /// must fit -128..127. num stays an int.
        /// </summary>
        public bool SendMatrixSelectStatCom(AddressModifier amod, ReturnSettingStatusType type, int num, byte[] com = null) { return send_matrix_select_stat_com((byte)amod, (sbyte)type, num, com); }
        /// <summary>
        /// The flag form keeps the same sbyte cast and argument order as the enum form.
        /// </summary>
        public bool SendMatrixSelectStatCom(bool all, ReturnSettingStatusType type, int num, byte[] com, bool gall = true) { return send_matrix_select_stat_com((byte)(all ? gall ? AddressModifier.ADR_BROADCAST : AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (sbyte)type, num, com); }

        /// <summary>
        /// Aspect commands combine a CommandModifier byte, a sbyte status type and one data byte;
        /// there is no mask, unlike the CHU set commands.
        /// </summary>
        public bool SendMatrixAspectCom(AddressModifier amod, CommandModifier cmod, ReturnSettingStatusType type, byte data, byte[] com = null) { return send_matrix_aspect_com((byte)amod, (byte)cmod, (sbyte)type, data, com); }
        public bool SendMatrixAspectCom(bool all, CommandModifier cmod, ReturnSettingStatusType type, byte data, byte[] com, bool gall = true) { return send_matrix_aspect_com((byte)(all ? gall ? AddressModifier.ADR_BROADCAST : AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, (sbyte)type, data, com); }

        /// <summary>
        /// The letterbox pair has the same argument layout as the aspect pair.
        /// </summary>
        public bool SendMatrixLetterBoxCom(AddressModifier amod, CommandModifier cmod, ReturnSettingStatusType type, byte data, byte[] com = null) { return send_matrix_letterbox_com((byte)amod, (byte)cmod, (sbyte)type, data, com); }
        public bool SendMatrixLetterBoxCom(bool all, CommandModifier cmod, ReturnSettingStatusType type, byte data, byte[] com, bool gall = true) { return send_matrix_letterbox_com((byte)(all ? gall ? AddressModifier.ADR_BROADCAST : AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, (sbyte)type, data, com); }

        #endregion

        #region ActionChain - Black

        /// <summary>
        /// Black level commands take a short value. Only this enum overload exposes
        /// all_without_own, which defaults to false.
        /// </summary>
        public bool SendBlackRCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null, bool all_without_own = false) { return send_black_R_com((byte)amod, (byte)cmod, data, com, all_without_own); }
        /// <summary>
        /// The flag overload always passes all_without_own=false, so excluding the caller's own
        /// unit is possible only through the enum overload.
        /// </summary>
        public bool SendBlackRCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true) { return send_black_R_com((byte)(all ? gall ? AddressModifier.ADR_BROADCAST : AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com, false); }

        /// <summary>
        /// The green black-level pair follows the red pair, including the all_without_own
        /// asymmetry.
        /// </summary>
        public bool SendBlackGCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null, bool all_without_own = false) { return send_black_G_com((byte)amod, (byte)cmod, data, com, all_without_own); }
        public bool SendBlackGCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true) { return send_black_G_com((byte)(all ? gall ? AddressModifier.ADR_BROADCAST : AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com, false); }

        /// <summary>
        /// The blue black-level pair is the same, with its own send_black_B_com routine.
        /// </summary>
        public bool SendBlackBCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null, bool all_without_own = false) { return send_black_B_com((byte)amod, (byte)cmod, data, com, all_without_own); }
        public bool SendBlackBCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true) { return send_black_B_com((byte)(all ? gall ? AddressModifier.ADR_BROADCAST : AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com, false); }

        /// <summary>
        /// Master black follows the per-channel pattern: enum form with all_without_own, flag form
        /// fixed to false.
        /// </summary>
        public bool SendBlackMasterCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null, bool all_without_own = false) { return send_black_master_com((byte)amod, (byte)cmod, data, com, all_without_own); }
        public bool SendBlackMasterCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true) { return send_black_master_com((byte)(all ? gall ? AddressModifier.ADR_BROADCAST : AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com, false); }

        /// <summary>
        /// The auto black balance passes an AutoSetupStatus cast to byte in place of a command
        /// modifier and data.
        /// </summary>
        public bool SendBlackABBCom(AddressModifier amod, AutoSetupStatus stat, byte[] com = null) { return send_black_abb_com((byte)amod, (byte)stat, com); }
        public bool SendBlackABBCom(bool all, AutoSetupStatus stat, byte[] com, bool gall = true) { return send_black_abb_com((byte)(all ? gall ? AddressModifier.ADR_BROADCAST : AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)stat, com); }

        /// <summary>
        /// The panel clear methods take no address or payload and simply return the routine's
        /// result.
        /// </summary>
        public bool SendBlackPanelClearCom() { return send_black_panel_clear_com(); }

        #endregion

        #region ActionChain - White

        /// <summary>
        /// White level commands take a short value like black, but have no all_without_own
        /// parameter.
        /// </summary>
        public bool SendWhiteRCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null) { return send_white_R_com((byte)amod, (byte)cmod, data, com); }
        public bool SendWhiteRCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true) { return send_white_R_com((byte)(all ? gall ? AddressModifier.ADR_BROADCAST : AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com); }

        /// <summary>
        /// The green white-level pair is identical in shape to the red pair.
        /// </summary>
        public bool SendWhiteGCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null) { return send_white_G_com((byte)amod, (byte)cmod, data, com); }
        public bool SendWhiteGCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true) { return send_white_G_com((byte)(all ? gall ? AddressModifier.ADR_BROADCAST : AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com); }

        /// <summary>
        /// The blue white-level pair is the same shape again.
        /// </summary>
        public bool SendWhiteBCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null) { return send_white_B_com((byte)amod, (byte)cmod, data, com); }
        public bool SendWhiteBCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true) { return send_white_B_com((byte)(all ? gall ? AddressModifier.ADR_BROADCAST : AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com); }

        /// <summary>
        /// Master white follows the per-channel pair pattern.
        /// </summary>
        public bool SendWhiteMasterCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null) { return send_white_master_com((byte)amod, (byte)cmod, data, com); }
        public bool SendWhiteMasterCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true) { return send_white_master_com((byte)(all ? gall ? AddressModifier.ADR_BROADCAST : AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com); }

        /// <summary>
        /// The colour-temperature balance value is forwarded as a short with the same address and
        /// modifier handling.
        /// </summary>
        public bool SendWhiteColortempBalanceCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null) { return send_white_colortemp_balance_com((byte)amod, (byte)cmod, data, com); }
        public bool SendWhiteColortempBalanceCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true) { return send_white_colortemp_balance_com((byte)(all ? gall ? AddressModifier.ADR_BROADCAST : AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com); }

        /// <summary>
        /// The colour-temperature value pair calls send_white_colortemp_ctemp_com.
        /// </summary>
        public bool SendWhiteColortempCTempCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null) { return send_white_colortemp_ctemp_com((byte)amod, (byte)cmod, data, com); }
        public bool SendWhiteColortempCTempCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true) { return send_white_colortemp_ctemp_com((byte)(all ? gall ? AddressModifier.ADR_BROADCAST : AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com); }

        /// <summary>
        /// The colour-temperature display pair calls send_white_colortemp_ctemp_disp_com; both
        /// pairs pass the same argument set.
        /// </summary>
        public bool SendWhiteColortempCTempDispCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null) { return send_white_colortemp_ctemp_disp_com((byte)amod, (byte)cmod, data, com); }
        public bool SendWhiteColortempCTempDispCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true) { return send_white_colortemp_ctemp_disp_com((byte)(all ? gall ? AddressModifier.ADR_BROADCAST : AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com); }

        /// <summary>
        /// The auto white balance sends an AutoSetupStatus byte, like auto black balance.
        /// </summary>
        public bool SendWhiteAWBCom(AddressModifier amod, AutoSetupStatus stat, byte[] com = null) { return send_white_awb_com((byte)amod, (byte)stat, com); }
        public bool SendWhiteAWBCom(bool all, AutoSetupStatus stat, byte[] com, bool gall = true) { return send_white_awb_com((byte)(all ? gall ? AddressModifier.ADR_BROADCAST : AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)stat, com); }

        /// <summary>
        /// On/off commands carry a bool instead of a numeric value.
        /// </summary>
        public bool SendWhiteATWOnCom(AddressModifier amod, CommandModifier cmod, bool on_off, byte[] com = null) { return send_white_atw_on_com((byte)amod, (byte)cmod, on_off, com); }
        /// <summary>
        /// The flag overload of the ATW switch has no com parameter and always passes null.
        /// </summary>
        public bool SendWhiteATWOnCom(bool all, CommandModifier cmod, bool on_off, bool gall = true) { return send_white_atw_on_com((byte)(all ? gall ? AddressModifier.ADR_BROADCAST : AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, on_off, null); }

        /// <summary>
        /// There are two separate white clear routines, one for the panel and one for the file tab;
        /// each is called independently.
        /// </summary>
        public bool SendWhitePanelClearCom() { return send_white_panel_clear_com(); }
        public bool SendWhiteFiletabPanelClearCom() { return send_white_filetab_panel_clear_com(); }

        #endregion

        #region ActionChain - Flare

        /// <summary>
        /// Flare commands mirror the white set: short values per channel plus master, with no
        /// all_without_own.
        /// </summary>
        public bool SendFlareRCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null) { return send_flare_R_com((byte)amod, (byte)cmod, data, com); }
        public bool SendFlareRCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true) { return send_flare_R_com((byte)(all ? gall ? AddressModifier.ADR_BROADCAST : AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com); }

        /// <summary>
        /// The green flare pair uses the same layout as red.
        /// </summary>
        public bool SendFlareGCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null) { return send_flare_G_com((byte)amod, (byte)cmod, data, com); }
        public bool SendFlareGCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true) { return send_flare_G_com((byte)(all ? gall ? AddressModifier.ADR_BROADCAST : AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com); }

        /// <summary>
        /// The blue flare pair uses the same layout again.
        /// </summary>
        public bool SendFlareBCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null) { return send_flare_B_com((byte)amod, (byte)cmod, data, com); }
        public bool SendFlareBCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true) { return send_flare_B_com((byte)(all ? gall ? AddressModifier.ADR_BROADCAST : AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com); }

        /// <summary>
        /// Master flare uses the same short-value form.
        /// </summary>
        public bool SendFlareMasterCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null) { return send_flare_master_com((byte)amod, (byte)cmod, data, com); }
        public bool SendFlareMasterCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true) { return send_flare_master_com((byte)(all ? gall ? AddressModifier.ADR_BROADCAST : AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com); }

        /// <summary>
        /// The flare on/off switch takes a bool. As with ATW, its flag overload below drops com and
        /// sends null.
        /// </summary>
        public bool SendFlareOnCom(AddressModifier amod, CommandModifier cmod, bool on_off, byte[] com = null) { return send_flare_on_com((byte)amod, (byte)cmod, on_off, com); }
        /// <summary>
        /// com is fixed to null here, so a caller needing a buffer must use the enum overload.
        /// </summary>
        public bool SendFlareOnCom(bool all, CommandModifier cmod, bool on_off, bool gall = true) { return send_flare_on_com((byte)(all ? gall ? AddressModifier.ADR_BROADCAST : AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, on_off, null); }

        /// <summary>
        /// The flare panel clear takes no arguments.
        /// </summary>
        public bool SendFlarePanelClearCom() { return send_flare_panel_clear_com(); }

        #endregion

        #region ActionChain - Detail

        /// <summary>
        /// The detail on/off switches follow the ATW pattern: the enum form accepts com, and the
        /// flag form always passes null.
        /// </summary>
        public bool SendDetailOnCom(AddressModifier amod, CommandModifier cmod, bool on_off, byte[] com = null) { return send_detail_on_com((byte)amod, (byte)cmod, on_off, com); }
        public bool SendDetailOnCom(bool all, CommandModifier cmod, bool on_off, bool gall = true) { return send_detail_on_com((byte)(all ? gall ? AddressModifier.ADR_BROADCAST : AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, on_off, null); }

        /// <summary>
        /// The level-dependent detail switch has the same bool and null-com handling.
        /// </summary>
        public bool SendDetailLevelDepOnCom(AddressModifier amod, CommandModifier cmod, bool on_off, byte[] com = null) { return send_detail_level_dep_on_com((byte)amod, (byte)cmod, on_off, com); }
        public bool SendDetailLevelDepOnCom(bool all, CommandModifier cmod, bool on_off, bool gall = true) { return send_detail_level_dep_on_com((byte)(all ? gall ? AddressModifier.ADR_BROADCAST : AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, on_off, null); }

        /// <summary>
        /// The knee aperture switch has the same layout.
        /// </summary>
        public bool SendDetailKneeApertureOnCom(AddressModifier amod, CommandModifier cmod, bool on_off, byte[] com = null) { return send_detail_knee_aperture_on_com((byte)amod, (byte)cmod, on_off, com); }
        public bool SendDetailKneeApertureOnCom(bool all, CommandModifier cmod, bool on_off, bool gall = true) { return send_detail_knee_aperture_on_com((byte)(all ? gall ? AddressModifier.ADR_BROADCAST : AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, on_off, null); }

        /// <summary>
        /// The fine detail switch is the last of the detail on/off switches.
        /// </summary>
        public bool SendDetailFineDetailOnCom(AddressModifier amod, CommandModifier cmod, bool on_off, byte[] com = null) { return send_detail_fine_detail_on_com((byte)amod, (byte)cmod, on_off, com); }
        public bool SendDetailFineDetailOnCom(bool all, CommandModifier cmod, bool on_off, bool gall = true) { return send_detail_fine_detail_on_com((byte)(all ? gall ? AddressModifier.ADR_BROADCAST : AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, on_off, null); }

        /// <summary>
        /// The numeric detail settings that follow all pass a short value with the standard address
        /// and modifier casts.
        /// </summary>
        public bool SendDetailLevelCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null) { return send_detail_level_com((byte)amod, (byte)cmod, data, com); }
        public bool SendDetailLevelCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true) { return send_detail_level_com((byte)(all ? gall ? AddressModifier.ADR_BROADCAST : AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com); }

        /// <summary>
        /// The limiter pair follows the short-value layout.
        /// </summary>
        public bool SendDetailLimiterCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null) { return send_detail_limiter_com((byte)amod, (byte)cmod, data, com); }
        public bool SendDetailLimiterCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true) { return send_detail_limiter_com((byte)(all ? gall ? AddressModifier.ADR_BROADCAST : AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com); }

        /// <summary>
        /// The crispening pair follows the same layout.
        /// </summary>
        public bool SendDetailCrispeningCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null) { return send_detail_crispening_com((byte)amod, (byte)cmod, data, com); }
        public bool SendDetailCrispeningCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true) { return send_detail_crispening_com((byte)(all ? gall ? AddressModifier.ADR_BROADCAST : AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com); }

        /// <summary>
        /// The level-dependent value pair is separate from its on/off switch above.
        /// </summary>
        public bool SendDetailLevelDepCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null) { return send_detail_level_dep_com((byte)amod, (byte)cmod, data, com); }
        public bool SendDetailLevelDepCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true) { return send_detail_level_dep_com((byte)(all ? gall ? AddressModifier.ADR_BROADCAST : AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com); }

        /// <summary>
        /// The H/V ratio pair follows the same pattern.
        /// </summary>
        public bool SendDetailHvRatioCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null) { return send_detail_hv_ratio_com((byte)amod, (byte)cmod, data, com); }
        public bool SendDetailHvRatioCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true) { return send_detail_hv_ratio_com((byte)(all ? gall ? AddressModifier.ADR_BROADCAST : AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com); }

        /// <summary>
        /// The frequency pair follows the same pattern.
        /// </summary>
        public bool SendDetailFrequencyCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null) { return send_detail_frequency_com((byte)amod, (byte)cmod, data, com); }
        public bool SendDetailFrequencyCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true) { return send_detail_frequency_com((byte)(all ? gall ? AddressModifier.ADR_BROADCAST : AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com); }

        /// <summary>
        /// The mix ratio pair follows the same pattern.
        /// </summary>
        public bool SendDetailMixRatioCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null) { return send_detail_mix_ratio_com((byte)amod, (byte)cmod, data, com); }
        public bool SendDetailMixRatioCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true) { return send_detail_mix_ratio_com((byte)(all ? gall ? AddressModifier.ADR_BROADCAST : AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com); }

        /// <summary>
        /// The detail comb pair follows the same pattern.
        /// </summary>
        public bool SendDetailDetailCombCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null) { return send_detail_detail_comb_com((byte)amod, (byte)cmod, data, com); }
        public bool SendDetailDetailCombCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true) { return send_detail_detail_comb_com((byte)(all ? gall ? AddressModifier.ADR_BROADCAST : AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com); }

        /// <summary>
        /// The white limiter pair calls send_detail_w_limiter_com.
        /// </summary>
        public bool SendDetailWLimiterCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null) { return send_detail_w_limiter_com((byte)amod, (byte)cmod, data, com); }
        public bool SendDetailWLimiterCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true) { return send_detail_w_limiter_com((byte)(all ? gall ? AddressModifier.ADR_BROADCAST : AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com); }

        /// <summary>
        /// The black limiter pair calls send_detail_b_limiter_com.
        /// </summary>
        public bool SendDetailBLimiterCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null) { return send_detail_b_limiter_com((byte)amod, (byte)cmod, data, com); }
        public bool SendDetailBLimiterCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true) { return send_detail_b_limiter_com((byte)(all ? gall ? AddressModifier.ADR_BROADCAST : AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com); }

        /// <summary>
        /// The fine detail value pair is distinct from the fine detail on/off switch.
        /// </summary>
        public bool SendDetailFineCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null) { return send_detail_fine_com((byte)amod, (byte)cmod, data, com); }
        public bool SendDetailFineCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true) { return send_detail_fine_com((byte)(all ? gall ? AddressModifier.ADR_BROADCAST : AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com); }

        /// <summary>
        /// The knee aperture value pair is distinct from the knee aperture switch.
        /// </summary>
        public bool SendDetailKneeApertureCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null) { return send_detail_knee_aperture_com((byte)amod, (byte)cmod, data, com); }
        public bool SendDetailKneeApertureCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true) { return send_detail_knee_aperture_com((byte)(all ? gall ? AddressModifier.ADR_BROADCAST : AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com); }

        /// <summary>
        /// The detail panel clear takes no arguments, like the other clear methods.
        /// </summary>
        public bool SendDetailPanelClearCom() { return send_detail_panel_clear_com(); }

        #endregion


        #region ActionChain - SkinDetail

        /// <summary>
        /// スキンディテール kneeレベル制御指令
        /// </summary>
        public bool SendSkindetail1LevelCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null) { return send_skindetail1_level_com((byte)amod, (byte)cmod, data, com); }

        #endregion

    }
}
