using System;

namespace Telririx.Common.CnaClassLibrary
{
    public partial class Cnalib
    {
        public bool SendAriaGainLimitCom(bool all, CommandModifier cmod, byte data, byte[] com = null, bool gall = true) { return send_aria_gain_limit_com((byte)(all && gall ? 98 : all ? CNU_SWITCH_ABS : 0), (byte)cmod, data, com); }
        public bool SendAriaModeCom(bool all, CommandModifier cmod, bool on_off, bool gall = true) { return send_aria_mode_com((byte)(all && gall ? 98 : all ? CNU_SWITCH_ABS : 0), (byte)cmod, on_off, null); }
        public bool SendBackFocusActiveCom(bool all, CommandModifier cmod, bool on_off, bool gall = true) { return send_back_focus_active_com((byte)(all && gall ? 98 : all ? CNU_SWITCH_ABS : 0), (byte)cmod, on_off, null); }
        public bool SendBackFocusCom(bool all, CommandModifier cmod, Int16 data, bool gall = true) { return send_back_focus_com((byte)(all && gall ? 98 : all ? CNU_SWITCH_ABS : 0), (byte)cmod, data, null); }
        public bool SendBpuDiagnosisReqCom(bool all, byte[] com = null, bool gall = true) { return send_bpu_diagnosis_req_com((byte)(all && gall ? 98 : all ? CNU_SWITCH_ABS : 0), com); }
        public bool SendChuSwitch9dCom(bool all, CommandModifier cmod, byte data, byte mask, byte[] com = null, bool gall = true) { return send_chu_switch_9d_com((byte)(all && gall ? 98 : all ? CNU_SWITCH_ABS : 0), (byte)cmod, data, mask, com); }
        public bool SendDropPointCom(bool all, CommandModifier cmod, Int16 data, bool gall = true) { return send_drop_point_com((byte)(all && gall ? 98 : all ? CNU_SWITCH_ABS : 0), (byte)cmod, data, null); }
        public bool SendExtenderCompOnCom(bool all, CommandModifier cmod, bool on_off, bool gall = true) { return send_extender_comp_on_com((byte)(all && gall ? 98 : all ? CNU_SWITCH_ABS : 0), (byte)cmod, on_off, null); }
        public bool SendFDropModeCom(bool all, CommandModifier cmod, bool on_off, bool gall = true) { return send_f_drop_mode_com((byte)(all && gall ? 98 : all ? CNU_SWITCH_ABS : 0), (byte)cmod, on_off, null); }
        public bool SendFullRangeCom(bool all, CommandModifier cmod, bool on_off, bool gall = true) { return send_high_tone_com((byte)(all && gall ? 98 : all ? CNU_SWITCH_ABS : 0), (byte)cmod, on_off, null); }
        public bool SendFullRangeCurveCom(bool all, CommandModifier cmod, Int16 data, bool gall = true) { return send_high_tone_curve_com((byte)(all && gall ? 98 : all ? CNU_SWITCH_ABS : 0), (byte)cmod, data, null); }
        public bool SendFullRangeLevelBCom(bool all, CommandModifier cmod, Int16 data, bool gall = true) { return send_high_tone_level_b_com((byte)(all && gall ? 98 : all ? CNU_SWITCH_ABS : 0), (byte)cmod, data, null); }
        public bool SendFullRangeLevelGCom(bool all, CommandModifier cmod, Int16 data, bool gall = true) { return send_high_tone_level_g_com((byte)(all && gall ? 98 : all ? CNU_SWITCH_ABS : 0), (byte)cmod, data, null); }
        public bool SendFullRangeLevelMCom(bool all, CommandModifier cmod, Int16 data, bool gall = true) { return send_high_tone_level_m_com((byte)(all && gall ? 98 : all ? CNU_SWITCH_ABS : 0), (byte)cmod, data, null); }
        public bool SendFullRangeLevelRCom(bool all, CommandModifier cmod, Int16 data, bool gall = true) { return send_high_tone_level_r_com((byte)(all && gall ? 98 : all ? CNU_SWITCH_ABS : 0), (byte)cmod, data, null); }
        public bool SendHFRDetailRatioCrispeningCom(bool all, CommandModifier cmod, Int16 data, byte[] com = null, bool gall = true) { return send_hfr_detail_ratio_frequency_com((byte)(all && gall ? 98 : all ? CNU_SWITCH_ABS : 0), (byte)cmod, data, com); }
        public bool SendHFRDetailRatioLevelCom(bool all, CommandModifier cmod, Int16 data, byte[] com = null, bool gall = true) { return send_hfr_detail_ratio_level_com((byte)(all && gall ? 98 : all ? CNU_SWITCH_ABS : 0), (byte)cmod, data, com); }
        public bool SendHdrBlackClipCom(AddressModifier amod, CommandModifier cmod, bool on_off, byte[] com = null) { return send_hdr_black_clip_com((byte)amod, (byte)cmod, on_off, com); }
        public bool SendHdrBlackClipCom(bool all, CommandModifier cmod, bool on_off, bool gall = true) { return send_hdr_black_clip_com((byte)(all && gall ? 98 : all ? CNU_SWITCH_ABS : 0), (byte)cmod, on_off, null); }
        public bool SendHdrBlackCompressionCom(AddressModifier amod, CommandModifier cmod, bool on_off, byte[] com = null, bool all_without_own = false) { return send_hdr_black_compression_com((byte)amod, (byte)cmod, on_off, com, all_without_own); }
        public bool SendHdrBlackCompressionCom(bool all, CommandModifier cmod, bool on_off, bool gall = true) { return send_hdr_black_compression_com((byte)(all && gall ? 98 : all ? CNU_SWITCH_ABS : 0), (byte)cmod, on_off, null, false); }
        public bool SendHdrUserGammaOnCom(bool all, CommandModifier cmod, bool on_off, bool gall = true) { return send_hdr_user_gamma_on_com((byte)(all && gall ? 98 : all ? CNU_SWITCH_ABS : 0), (byte)cmod, on_off, null); }
        public bool SendHdrUserGammaTableCom(bool all, CommandModifier cmod, byte data, byte[] com = null, bool gall = true) { return send_hdr_user_gamma_table_com((byte)(all && gall ? 98 : all ? CNU_SWITCH_ABS : 0), (byte)cmod, data, com); }
        public bool SendLiveToneControlCom(bool all, CommandModifier cmod, bool on_off, bool gall = true) { return send_live_tone_control_com((byte)(all && gall ? 98 : all ? CNU_SWITCH_ABS : 0), (byte)cmod, on_off, null); }
        public bool SendLowRangeCom(bool all, CommandModifier cmod, bool on_off, bool gall = true) { return send_low_tone_com((byte)(all && gall ? 98 : all ? CNU_SWITCH_ABS : 0), (byte)cmod, on_off, null); }
        public bool SendLowRangeLevelBCom(bool all, CommandModifier cmod, Int16 data, bool gall = true) { return send_low_tone_level_b_com((byte)(all && gall ? 98 : all ? CNU_SWITCH_ABS : 0), (byte)cmod, data, null); }
        public bool SendLowRangeLevelGCom(bool all, CommandModifier cmod, Int16 data, bool gall = true) { return send_low_tone_level_g_com((byte)(all && gall ? 98 : all ? CNU_SWITCH_ABS : 0), (byte)cmod, data, null); }
        public bool SendLowRangeLevelMCom(bool all, CommandModifier cmod, Int16 data, bool gall = true) { return send_low_tone_level_m_com((byte)(all && gall ? 98 : all ? CNU_SWITCH_ABS : 0), (byte)cmod, data, null); }
        public bool SendLowRangeLevelRCom(bool all, CommandModifier cmod, Int16 data, bool gall = true) { return send_low_tone_level_r_com((byte)(all && gall ? 98 : all ? CNU_SWITCH_ABS : 0), (byte)cmod, data, null); }
        public bool SendLowRangeWidthCom(bool all, CommandModifier cmod, Int16 data, bool gall = true) { return send_low_tone_width_com((byte)(all && gall ? 98 : all ? CNU_SWITCH_ABS : 0), (byte)cmod, data, null); }
        public bool SendMaxGainCom(bool all, CommandModifier cmod, Int16 data, bool gall = true) { return send_max_gain_com((byte)(all && gall ? 98 : all ? CNU_SWITCH_ABS : 0), (byte)cmod, data, null); }
        public bool SendMiddleRangeCenterCom(bool all, CommandModifier cmod, Int16 data, bool gall = true) { return send_middle_tone_center_com((byte)(all && gall ? 98 : all ? CNU_SWITCH_ABS : 0), (byte)cmod, data, null); }
        public bool SendMiddleRangeCom(bool all, CommandModifier cmod, bool on_off, bool gall = true) { return send_middle_tone_com((byte)(all && gall ? 98 : all ? CNU_SWITCH_ABS : 0), (byte)cmod, on_off, null); }
        public bool SendMiddleRangeLevelBCom(bool all, CommandModifier cmod, Int16 data, bool gall = true) { return send_middle_tone_level_b_com((byte)(all && gall ? 98 : all ? CNU_SWITCH_ABS : 0), (byte)cmod, data, null); }
        public bool SendMiddleRangeLevelGCom(bool all, CommandModifier cmod, Int16 data, bool gall = true) { return send_middle_tone_level_g_com((byte)(all && gall ? 98 : all ? CNU_SWITCH_ABS : 0), (byte)cmod, data, null); }
        public bool SendMiddleRangeLevelMCom(bool all, CommandModifier cmod, Int16 data, bool gall = true) { return send_middle_tone_level_m_com((byte)(all && gall ? 98 : all ? CNU_SWITCH_ABS : 0), (byte)cmod, data, null); }
        public bool SendMiddleRangeLevelRCom(bool all, CommandModifier cmod, Int16 data, bool gall = true) { return send_middle_tone_level_r_com((byte)(all && gall ? 98 : all ? CNU_SWITCH_ABS : 0), (byte)cmod, data, null); }
        public bool SendMiddleRangeWidthCom(bool all, CommandModifier cmod, Int16 data, bool gall = true) { return send_middle_tone_width_com((byte)(all && gall ? 98 : all ? CNU_SWITCH_ABS : 0), (byte)cmod, data, null); }
        public bool SendRoundnessCom(bool all, CommandModifier cmod, Int16 data, bool gall = true) { return send_roundness_com((byte)(all && gall ? 98 : all ? CNU_SWITCH_ABS : 0), (byte)cmod, data, null); }
        public bool SendSRLiveMetadataContinuouslyOnCom(bool all, CommandModifier cmod, bool on_off, bool gall = true) { return send_sr_live_metadata_continuously_on_com((byte)(all && gall ? 98 : all ? CNU_SWITCH_ABS : 0), (byte)cmod, on_off, null); }
        public bool SendSRLiveMetadataOnceOnCom(bool all, CommandModifier cmod, bool on_off, bool gall = true) { return send_sr_live_metadata_once_on_com((byte)(all && gall ? 98 : all ? CNU_SWITCH_ABS : 0), (byte)cmod, on_off, null); }
        public bool SendSrLiveLockOnCom(bool all, CommandModifier cmod, bool on_off, byte[] com = null, bool gall = true) { return send_sr_live_lock_on_com((byte)(all && gall ? 98 : all ? CNU_SWITCH_ABS : 0), (byte)cmod, on_off, com); }
        public bool SendThroughModeCom(bool all, CommandModifier cmod, bool on_off, bool gall = true) { return send_through_mode_com((byte)(all && gall ? 98 : all ? CNU_SWITCH_ABS : 0), (byte)cmod, on_off, null); }
        public bool SendVirtualIrisGainLimitCom(bool all, CommandModifier cmod, Int16 data, byte[] com = null, bool gall = true) { return send_virtual_iris_gain_limit_com((byte)(all && gall ? 98 : all ? CNU_SWITCH_ABS : 0), (byte)cmod, data, com); }
        public bool SendVirtualIrisOnCom(bool all, CommandModifier cmod, bool on_off, bool gall = true) { return send_virtual_iris_on_com((byte)(all && gall ? 98 : all ? CNU_SWITCH_ABS : 0), (byte)cmod, on_off, null); }
        public bool SendVirtualIrisUpperLimitCom(bool all, CommandModifier cmod, Int16 data, byte[] com = null, bool gall = true) { return send_virtual_iris_upper_limit_com((byte)(all && gall ? 98 : all ? CNU_SWITCH_ABS : 0), (byte)cmod, data, com); }
        public bool SendZoomSpeedControlCom(bool all, CommandModifier cmod, Int16 data, bool gall = true) { return send_zoom_speed_control_com((byte)(all && gall ? 98 : all ? CNU_SWITCH_ABS : 0), (byte)cmod, data, null); }
    }
}
