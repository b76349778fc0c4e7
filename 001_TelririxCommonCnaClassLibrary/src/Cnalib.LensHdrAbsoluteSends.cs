using System;
using System.Runtime.InteropServices;

namespace Telririx.Common.CnaClassLibrary
{
    // command.com を扱うファイル

    public partial class Cnalib : System.ComponentModel.INotifyPropertyChanged
    {
        #region Dlg送受信系(キャラ)

#pragma warning disable 1591
#pragma warning disable 1584, 1658
        /// <summary>
        /// DLGキャラクタ表示ＯＮ／ＯＦＦ
        /// </summary>
        /// <param name="cmod"></param>
        /// <param name="on_off"></param>
        /// <param name="com"></param>
        /// <returns></returns>
        public bool SendCharacterOnCom(CommandModifier cmod, bool on_off, byte[] com)
        {
            return send_character_on_com(0, (byte)cmod, on_off, com);
        }
        /// <summary>
        /// Dlgキャラクタ(コード４０、４１)
        /// </summary>
        /// <param name="amod"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <returns></returns>
        public bool SendCharacterDisplayPageCom(AddressModifier amod, CommandModifier cmod, byte data, byte[] com = null)
        {
            return send_character_display_page_com((byte)amod, (byte)cmod, data, com);
        }
        /// <summary>
        /// Dlgキャラクタ(コード４０、４１)
        /// </summary>
        /// <param name="all"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <param name="gall"></param>
        /// <returns></returns>
        public bool SendCharacterDisplayPageCom(bool all, CommandModifier cmod, byte data, byte[] com, bool gall = true)
        {
            return send_character_display_page_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);

        }
        /// <summary>
        /// Dlg Remote, Focus_Zoom
        /// </summary>
        /// <param name="amod"></param>
        /// <param name="cmod"></param>
        /// <param name="on_off"></param>
        /// <param name="com"></param>
        /// <returns></returns>
        public bool SendFocusZoomRemoteCom(AddressModifier amod, CommandModifier cmod, bool on_off, byte[] com = null)
        {
            return send_focus_zoom_remote_com((byte)amod, (byte)cmod, on_off, com);
        }
        /// <summary>
        /// Dlg Remote, Focus_Zoom
        /// </summary>
        /// <param name="all"></param>
        /// <param name="cmod"></param>
        /// <param name="on_off"></param>
        /// <param name="gall"></param>
        /// <returns></returns>
        public bool SendFocusZoomRemoteCom(bool all, CommandModifier cmod, bool on_off, bool gall = true)
        {
            return send_focus_zoom_remote_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, on_off, null);
        }
        /// <summary>
        /// フォーカス系送信(FocusControl)
        /// </summary>
        /// <param name="amod"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <returns></returns>
        public bool SendFocusControlCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
        {
            return send_focus_control_com((byte)amod, (byte)cmod, data, com);
        }
        /// <summary>
        /// フォーカス系送信(FocusControl)
        /// </summary>
        /// <param name="all"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <param name="gall"></param>
        /// <returns></returns>
        public bool SendFocusControlCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
        {
            return send_focus_control_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        }
        /// <summary>
        /// フォーカス系送信(FocusValuePercent)
        /// </summary>
        /// <param name="amod"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <returns></returns>
        public bool SendFocusValuePercentCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
        {
            return send_focus_value_percent_com((byte)amod, (byte)cmod, data, com);
        }
        /// <summary>
        /// フォーカス系送信(FocusValuePercent)
        /// </summary>
        /// <param name="all"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <param name="gall"></param>
        /// <returns></returns>
        public bool SendFocusValuePercentCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
        {
            return send_focus_value_percent_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        }
        /// <summary>
        /// フォーカス系送信(FocusValueMeter)
        /// </summary>
        /// <param name="amod"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <returns></returns>
        public bool SendFocusValueMeterCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
        {
            return send_focus_value_meter_com((byte)amod, (byte)cmod, data, com);
        }
        /// <summary>
        /// フォーカス系送信(FocusValueMeter)
        /// </summary>
        /// <param name="all"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <param name="gall"></param>
        /// <returns></returns>
        public bool SendFocusValueMeterCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
        {
            return send_focus_value_meter_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        }
        /// <summary>
        /// ズーム系送信(ZoomControl)
        /// </summary>
        /// <param name="amod"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <returns></returns>
        public bool SendZoomControlCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
        {
            return send_zoom_control_com((byte)amod, (byte)cmod, data, com);
        }
        /// <summary>
        /// ズーム系送信(ZoomControl)
        /// </summary>
        /// <param name="all"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <param name="gall"></param>
        /// <returns></returns>
        public bool SendZoomControlCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
        {
            return send_zoom_control_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        }
        /// <summary>
        /// ズーム系送信(ZoomValuePercent)
        /// </summary>
        /// <param name="amod"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <returns></returns>
        public bool SendZoomValuePercentCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
        {
            return send_zoom_value_percent_com((byte)amod, (byte)cmod, data, com);
        }
        /// <summary>
        /// ズーム系送信(ZoomValuePercent)
        /// </summary>
        /// <param name="all"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <param name="gall"></param>
        /// <returns></returns>
        public bool SendZoomValuePercentCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
        {
            return send_zoom_value_percent_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        }
        /// <summary>
        /// ズーム系送信(ZoomValueMillimeter)
        /// </summary>
        /// <param name="amod"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <returns></returns>
        public bool SendZoomValueMillimeterCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
        {
            return send_zoom_value_millimeter_com((byte)amod, (byte)cmod, data, com);
        }
        /// <summary>
        /// ズーム系送信(ZoomValueMillimeter)
        /// </summary>
        /// <param name="all"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <param name="gall"></param>
        /// <returns></returns>
        public bool SendZoomValueMillimeterCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
        {
            return send_zoom_value_millimeter_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        }
        /// <summary>
        /// レンズリモート系送信(LensRemoteControl)
        /// </summary>
        /// <param name="amod"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <returns></returns>
        public bool SendLensRemoteControlCom(AddressModifier amod, CommandModifier cmod, byte data, byte[] com = null)
        {
            return send_lens_remote_control_com((byte)amod, (byte)cmod, data, com);
        }
        /// <summary>
        /// レンズリモート系送信(LensRemoteControl)
        /// </summary>
        /// <param name="all"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <param name="gall"></param>
        /// <returns></returns>
        public bool SendLensRemoteControlCom(bool all, CommandModifier cmod, byte data, byte[] com, bool gall = true)
        {
            return send_lens_remote_control_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);

        }
        /// <summary>
        /// TLCS On/OFF
        /// </summary>
        /// <param name="amod"></param>
        /// <param name="cmod"></param>
        /// <param name="on_off"></param>
        /// <param name="com"></param>
        /// <returns></returns>
        public bool SendTLCSCom(AddressModifier amod, CommandModifier cmod, bool on_off, byte[] com = null)
        {
            return send_tlcs_com((byte)amod, (byte)cmod, on_off, com);
        }
        /// <summary>
        /// TLCS On/OFF
        /// </summary>
        /// <param name="all"></param>
        /// <param name="cmod"></param>
        /// <param name="on_off"></param>
        /// <param name="gall"></param>
        /// <returns></returns>
        public bool SendTLCSCom(bool all, CommandModifier cmod, bool on_off, bool gall = true)
        {
            return send_tlcs_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, on_off, null);

        }
        /// <summary>
        /// AMトラック検出レベル
        /// </summary>
        /// <param name="amod"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <returns></returns>
        public bool SendAdaptiveMatrixLevelCom(AddressModifier amod, CommandModifier cmod, byte data, byte[] com = null)
        {
            return send_matrix_level_com((byte)amod, (byte)cmod, data, com);
        }
        /// <summary>
        /// AMトラック検出レベル
        /// </summary>
        /// <param name="all"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <param name="gall"></param>
        /// <returns></returns>
        public bool SendAdaptiveMatrixLevelCom(bool all, CommandModifier cmod, byte data, byte[] com, bool gall = true)
        {
            return send_matrix_level_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        }
        /// <summary>
        /// 黒浮き補正
        /// </summary>
        /// <param name="amod"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <returns></returns>
        public bool SendHdrBlackOffsetCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null, bool all_without_own = false)
        {
            return send_hdr_black_offset_com((byte)amod, (byte)cmod, data, com, all_without_own);
        }
        /// <summary>
        /// 黒浮き補正
        /// </summary>
        /// <param name="all"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <param name="gall"></param>
        /// <returns></returns>
        public bool SendHdrBlackOffsetCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
        {
            return send_hdr_black_offset_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com, false);
        }
        /// <summary>
        /// HDR/SDRゲイン補正
        /// </summary>
        /// <param name="amod"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <returns></returns>
        public bool SendHdrSdrGainCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null, bool all_without_own = false)
        {
            return send_hdr_sdr_gain_com((byte)amod, (byte)cmod, data, com, all_without_own);
        }
        /// <summary>
        /// HDR/SDRゲイン補正
        /// </summary>
        /// <param name="all"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <param name="gall"></param>
        /// <returns></returns>
        public bool SendHdrSdrGainCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
        {
            return send_hdr_sdr_gain_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com, false);
        }
        /// <summary>
        /// ホワイト信号調整(白飛び描写レベル)
        /// </summary>
        /// <param name="amod"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <returns></returns>
        public bool SendHdrWhiteClipLevelCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
        {
            return send_hdr_white_clip_level_com((byte)amod, (byte)cmod, data, com);
        }
        /// <summary>
        /// ホワイト信号調整(白飛び描写レベル)
        /// </summary>
        /// <param name="all"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <param name="gall"></param>
        /// <returns></returns>
        public bool SendHdrWhiteClipLevelCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
        {
            return send_hdr_white_clip_level_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        }
        /// <summary>
        /// ホワイト信号調整(要求輝度調整)
        /// </summary>
        /// <param name="amod"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <returns></returns>
        public bool SendHdrTargetWhiteCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
        {
            return send_hdr_target_white_com((byte)amod, (byte)cmod, data, com);
        }
        /// <summary>
        /// ホワイト信号調整(要求輝度調整)
        /// </summary>
        /// <param name="all"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <param name="gall"></param>
        /// <returns></returns>
        public bool SendHdrTargetWhiteCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
        {
            return send_hdr_target_white_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        }
        /// <summary>
        /// ホワイト信号調整(白飛び描写ON/OFF)
        /// </summary>
        /// <param name="amod"></param>
        /// <param name="cmod"></param>
        /// <param name="on_off"></param>
        /// <param name="com"></param>
        /// <returns></returns>
        public bool SendHdrWhiteClipCom(AddressModifier amod, CommandModifier cmod, bool on_off, byte[] com = null)
        {
            return send_hdr_white_clip_com((byte)amod, (byte)cmod, on_off, com);
        }
        /// <summary>
        /// ホワイト信号調整(白飛び描写ON/OFF)
        /// </summary>
        /// <param name="all"></param>
        /// <param name="cmod"></param>
        /// <param name="on_off"></param>
        /// <param name="gall"></param>
        /// <returns></returns>
        public bool SendHdrWhiteClipCom(bool all, CommandModifier cmod, bool on_off, bool gall = true)
        {
            return send_hdr_white_clip_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, on_off, null);
        }
        /// <summary>
        /// 全体効果(ハイライト再生系コード))
        /// </summary>
        /// <param name="amod"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="mask"></param>
        /// <param name="com"></param>
        /// <returns></returns>
        public bool SendChuPaintFunc00Com(AddressModifier amod, CommandModifier cmod, byte data, byte mask, byte[] com = null)
        {
            return send_chu_paint_func00_com((byte)amod, (byte)cmod, data, mask, com);
        }
        /// <summary>
        /// 全体効果(ハイライト再生系コード))
        /// </summary>
        /// <param name="all"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="mask"></param>
        /// <param name="com"></param>
        /// <param name="gall"></param>
        /// <returns></returns>
        public bool SendChuPaintFunc00Com(bool all, CommandModifier cmod, byte data, byte mask, byte[] com, bool gall = true)
        {
            return send_chu_paint_func00_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, mask, com);
        }
        /// <summary>
        /// ニーポイント調整
        /// </summary>
        /// <param name="amod"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <returns></returns>
        public bool SendHdrKneePointCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null, bool all_without_own = false)
        {
            return send_hdr_knee_point_com((byte)amod, (byte)cmod, data, com, all_without_own);
        }
        /// <summary>
        /// ニーポイント調整
        /// </summary>
        /// <param name="all"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <param name="gall"></param>
        /// <returns></returns>
        public bool SendHdrKneePointCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
        {
            return send_hdr_knee_point_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com, false);
        }
        /// <summary>
        /// ニースロープ調整
        /// </summary>
        /// <param name="amod"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <returns></returns>
        public bool SendHdrKneeSlopeCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null, bool all_without_own = false)
        {
            return send_hdr_knee_slope_com((byte)amod, (byte)cmod, data, com, all_without_own);
        }
        /// <summary>
        /// ニースロープ調整
        /// </summary>
        /// <param name="all"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <param name="gall"></param>
        /// <returns></returns>
        public bool SendHdrKneeSlopeCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
        {
            return send_hdr_knee_slope_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com, false);
        }
        /// <summary>
        /// ニーON／OFF
        /// </summary>
        /// <param name="amod"></param>
        /// <param name="cmod"></param>
        /// <param name="on_off"></param>
        /// <param name="com"></param>
        /// <returns></returns>
        public bool SendHdrKneeOnCom(AddressModifier amod, CommandModifier cmod, bool on_off, byte[] com = null, bool all_without_own = false)
        {
            return send_hdr_knee_on_com((byte)amod, (byte)cmod, on_off, com, all_without_own);
        }
        /// <summary>
        /// ニーON／OFF
        /// </summary>
        /// <param name="all"></param>
        /// <param name="cmod"></param>
        /// <param name="on_off"></param>
        /// <param name="gall"></param>
        /// <returns></returns>
        public bool SendHdrKneeOnCom(bool all, CommandModifier cmod, bool on_off, bool gall = true)
        {
            return send_hdr_knee_on_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, on_off, null, false);
        }
        /// <summary>
        /// 色HD 周波数高域調整 LEVEL
        /// </summary>
        /// <param name="amod"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <returns></returns>
        public bool SendHdReductionLevelCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
        {
            return send_hd_reduction_level_com((byte)amod, (byte)cmod, data, com);
        }
        /// <summary>
        /// 色HD 周波数高域調整 LEVEL
        /// </summary>
        /// <param name="all"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <param name="gall"></param>
        /// <returns></returns>
        public bool SendHdReductionLevelCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
        {
            return send_hd_reduction_level_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        }
        /// <summary>
        /// 色HD 周波数高域調整 FREQUENCY
        /// </summary>
        /// <param name="amod"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <returns></returns>
        public bool SendHdReductionFrequencyCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
        {
            return send_hd_reduction_frequency_com((byte)amod, (byte)cmod, data, com);
        }
        /// <summary>
        /// 色HD 周波数高域調整 FREQUENCY
        /// </summary>
        /// <param name="all"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <param name="gall"></param>
        /// <returns></returns>
        public bool SendHdReductionFrequencyCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
        {
            return send_hd_reduction_frequency_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        }
        /// <summary>
        /// 色HD 周波数高域調整 ON/OFF
        /// </summary>
        /// <param name="amod"></param>
        /// <param name="cmod"></param>
        /// <param name="on_off"></param>
        /// <param name="com"></param>
        /// <returns></returns>
        public bool SendHdReductionOnCom(AddressModifier amod, CommandModifier cmod, bool on_off, byte[] com = null)
        {
            return send_hd_reduction_on_com((byte)amod, (byte)cmod, on_off, com);
        }
        /// <summary>
        /// 色HD 周波数高域調整 ON/OFF
        /// </summary>
        /// <param name="all"></param>
        /// <param name="cmod"></param>
        /// <param name="on_off"></param>
        /// <param name="gall"></param>
        /// <returns></returns>
        public bool SendHdReductionOnCom(bool all, CommandModifier cmod, bool on_off, bool gall = true)
        {
            return send_hd_reduction_on_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, on_off, null);
        }
        /// <summary>
        /// ハイライト再生 POINT
        /// </summary>
        /// <param name="amod"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <returns></returns>
        public bool SendHighlightCreationPointCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
        {
            return send_highlight_creation_point_com((byte)amod, (byte)cmod, data, com);
        }
        /// <summary>
        /// ハイライト再生 POINT
        /// </summary>
        /// <param name="all"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <param name="gall"></param>
        /// <returns></returns>
        public bool SendHighlightCreationPointCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
        {
            return send_highlight_creation_point_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        }
        /// <summary>
        /// ハイライト再生 SLOPE
        /// </summary>
        /// <param name="amod"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <returns></returns>
        public bool SendHighlightCreationSlopeCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
        {
            return send_highlight_creation_slope_com((byte)amod, (byte)cmod, data, com);
        }
        /// <summary>
        /// ハイライト再生 SLOPE
        /// </summary>
        /// <param name="all"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <param name="gall"></param>
        /// <returns></returns>
        public bool SendHighlightCreationSlopeCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
        {
            return send_highlight_creation_slope_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        }
        /// <summary>
        /// INPUT BLACK LEVEL含む 製作者調整
        /// </summary>
        /// <param name="amod"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <returns></returns>
        public bool SendInputBlackLevelCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
        {
            return send_input_black_level_com((byte)amod, (byte)cmod, data, com);
        }
        /// <summary>
        /// INPUT BLACK LEVEL含む 製作者調整
        /// </summary>
        /// <param name="all"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <param name="gall"></param>
        /// <returns></returns>
        public bool SendInputBlackLevelCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
        {
            return send_input_black_level_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        }
        /// <summary>
        /// SDR　OUTPUT BLACK LEVEL OFFSET 製作者調整
        /// </summary>
        /// <param name="amod"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <returns></returns>
        public bool SendSdrOutputBlackLevelCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
        {
            return send_sdr_output_black_level_com((byte)amod, (byte)cmod, data, com);
        }
        /// <summary>
        /// SDR　OUTPUT BLACK LEVEL OFFSET 製作者調整
        /// </summary>
        /// <param name="all"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <param name="gall"></param>
        /// <returns></returns>
        public bool SendSdrOutputBlackLevelCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
        {
            return send_sdr_output_black_level_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        }
        /// <summary>
        /// HDR　OUTPUT BLACK LEVEL OFFSET 製作者調整
        /// </summary>
        /// <param name="amod"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <returns></returns>
        public bool SendHdrOutputBlackLevelCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
        {
            return send_hdr_output_black_level_com((byte)amod, (byte)cmod, data, com);
        }
        /// <summary>
        /// HDR　OUTPUT BLACK LEVEL OFFSET 製作者調整
        /// </summary>
        /// <param name="all"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <param name="gall"></param>
        /// <returns></returns>
        public bool SendHdrOutputBlackLevelCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
        {
            return send_hdr_output_black_level_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        }
        /// <summary>
        /// OUTPUT BLACK LEVEL OFFSET
        /// </summary>
        /// <param name="amod"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <returns></returns>
        public bool SendOutputBlackOffsetCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
        {
            return send_output_black_offset_com((byte)amod, (byte)cmod, data, com);
        }
        /// <summary>
        /// OUTPUT BLACK LEVEL OFFSET
        /// </summary>
        /// <param name="all"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <param name="gall"></param>
        /// <returns></returns>
        public bool SendOutputBlackOffsetCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
        {
            return send_output_black_offset_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        }
        /// <summary>
        /// ハイライト再生on／OFF
        /// </summary>
        /// <param name="amod"></param>
        /// <param name="cmod"></param>
        /// <param name="on_off"></param>
        /// <param name="com"></param>
        /// <returns></returns>
        public bool SendHighlightCreationOnCom(AddressModifier amod, CommandModifier cmod, bool on_off, byte[] com = null)
        {
            return send_highlight_creation_on_com((byte)amod, (byte)cmod, on_off, com);
        }
        /// <summary>
        /// ハイライト再生on／OFF
        /// </summary>
        /// <param name="all"></param>
        /// <param name="cmod"></param>
        /// <param name="on_off"></param>
        /// <param name="gall"></param>
        /// <returns></returns>
        public bool SendHighlightCreationOnCom(bool all, CommandModifier cmod, bool on_off, bool gall = true)
        {
            return send_highlight_creation_on_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, on_off, null);
        }
        /// <summary>
        /// 追加効果ｏｎ／ＯＦＦ
        /// </summary>
        /// <param name="amod"></param>
        /// <param name="cmod"></param>
        /// <param name="on_off"></param>
        /// <param name="com"></param>
        /// <returns></returns>
        public bool SendAdditionalPaintOnCom(AddressModifier amod, CommandModifier cmod, bool on_off, byte[] com = null)
        {
            return send_additional_paint_on_com((byte)amod, (byte)cmod, on_off, com);
        }
        /// <summary>
        /// 追加効果on／OFF
        /// </summary>
        /// <param name="all"></param>
        /// <param name="cmod"></param>
        /// <param name="on_off"></param>
        /// <param name="gall"></param>
        /// <returns></returns>
        public bool SendAdditionalPaintOnCom(bool all, CommandModifier cmod, bool on_off, bool gall = true)
        {
            return send_additional_paint_on_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, on_off, null);
        }
        /// <summary>
        /// 入力補正部ｏｎ／ＯＦＦ
        /// </summary>
        /// <param name="amod"></param>
        /// <param name="cmod"></param>
        /// <param name="on_off"></param>
        /// <param name="com"></param>
        /// <returns></returns>
        public bool SendInputLevelAdjustmentOnCom(AddressModifier amod, CommandModifier cmod, bool on_off, byte[] com = null)
        {
            return send_input_level_adjustment_on_com((byte)amod, (byte)cmod, on_off, com);
        }
        /// <summary>
        /// 入力補正部on／OFF
        /// </summary>
        /// <param name="all"></param>
        /// <param name="cmod"></param>
        /// <param name="on_off"></param>
        /// <param name="gall"></param>
        /// <returns></returns>
        public bool SendInputLevelAdjustmentOnCom(bool all, CommandModifier cmod, bool on_off, bool gall = true)
        {
            return send_input_level_adjustment_on_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, on_off, null);
        }
        /// <summary>
        /// マスターホワイトゲインｏｎ／ＯＦＦ
        /// </summary>
        /// <param name="amod"></param>
        /// <param name="cmod"></param>
        /// <param name="on_off"></param>
        /// <param name="com"></param>
        /// <returns></returns>
        public bool SendMasterWhiteGainOffCom(AddressModifier amod, CommandModifier cmod, bool on_off, byte[] com = null)
        {
            return send_master_white_gain_off_com((byte)amod, (byte)cmod, on_off, com);
        }
        /// <summary>
        /// マスターホワイトゲインon／OFF
        /// </summary>
        /// <param name="all"></param>
        /// <param name="cmod"></param>
        /// <param name="on_off"></param>
        /// <param name="gall"></param>
        /// <returns></returns>
        public bool SendMasterWhiteGainOffCom(bool all, CommandModifier cmod, bool on_off, bool gall = true)
        {
            return send_master_white_gain_off_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, on_off, null);
        }
        /// <summary>
        /// ホワイトバランスＯＦＦ
        /// </summary>
        /// <param name="amod"></param>
        /// <param name="cmod"></param>
        /// <param name="on_off"></param>
        /// <param name="com"></param>
        /// <returns></returns>
        public bool SendWhiteBalanceOffCom(AddressModifier amod, CommandModifier cmod, bool on_off, byte[] com = null)
        {
            return send_white_balance_off_com((byte)amod, (byte)cmod, on_off, com);
        }
        /// <summary>
        /// ホワイトバランスOFF
        /// </summary>
        /// <param name="all"></param>
        /// <param name="cmod"></param>
        /// <param name="on_off"></param>
        /// <param name="gall"></param>
        /// <returns></returns>
        public bool SendWhiteBalanceOffCom(bool all, CommandModifier cmod, bool on_off, bool gall = true)
        {
            return send_white_balance_off_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, on_off, null);
        }
        /// <summary>
        /// エアマッチングon／OFF
        /// </summary>
        /// <param name="amod"></param>
        /// <param name="cmod"></param>
        /// <param name="on_off"></param>
        /// <param name="com"></param>
        /// <returns></returns>
        public bool SendAirMatchingOnCom(AddressModifier amod, CommandModifier cmod, bool on_off, byte[] com = null)
        {
            return send_air_matching_on_com((byte)amod, (byte)cmod, on_off, com);
        }
        /// <summary>
        /// エアマッチングon／OFF
        /// </summary>
        /// <param name="all"></param>
        /// <param name="cmod"></param>
        /// <param name="on_off"></param>
        /// <param name="gall"></param>
        /// <returns></returns>
        public bool SendAirMatchingOnCom(bool all, CommandModifier cmod, bool on_off, bool gall = true)
        {
            return send_air_matching_on_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, on_off, null);
        }
        /// <summary>
        /// 今は何を使って撮影してるの？　ビデオなど CCU用
        /// </summary>
        /// <returns></returns>
        public int GetCcuOetfStatus(MultiFormatNewStatusType type)
        {
            return get_CCU_slot_OETF_status((int)type);
        }
        /// <summary>
        /// ビデオ、HLGなどの数はいくつ？　CCU用
        /// </summary>
        /// <returns></returns>
        public int GetNumOfCcuOetfStatus(MultiFormatNewStatusType type)
        {
            return get_num_of_CCU_slot_OETF_status((int)type);
        }
        /// <summary>
        /// 名前はText Stringで返しときます CCU用
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public string GetCcuOetfStatusName(MultiFormatNewStatusType type, int num)
        {
            string result = string.Empty;

            IntPtr r = get_CCU_slot_OETF_status_name((int)type, num);
            result = Marshal.PtrToStringAnsi(r);

            return result;
        }
        /// <summary>
        /// いま何をかけてるの？　ナチュラルなどのことですよ!　CCU用
        /// </summary>
        /// <returns></returns>
        public int GetCcuLookStatus(MultiFormatNewStatusType type)
        {
            return get_CCU_slot_Look_status((int)type);
        }
        /// <summary>
        /// ナチュラル、シネマⅠなどいくつある？ CCU用
        /// </summary>
        /// <returns></returns>
        public int GetNumOfCcuLookStatus(MultiFormatNewStatusType type)
        {
            return get_num_of_CCU_slot_Look_status((int)type);
        }
        /// <summary>
        /// 名前はText Stringで返しときます CCU用
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public string GetCcuLookStatusName(MultiFormatNewStatusType type, int num)
        {
            string result = string.Empty;

            IntPtr r = get_CCU_slot_Look_status_name((int)type, num);
            result = Marshal.PtrToStringAnsi(r);

            return result;
        }
        /// <summary>
        /// いまの色空間は？　CCU用
        /// </summary>
        /// <returns></returns>
        public int GetCcuColorSpaceStatus(MultiFormatNewStatusType type)
        {
            return get_CCU_slot_ColorSpace_status((int)type);
        }
        /// <summary>
        /// 色空間はいくつある？ CCU用
        /// </summary>
        /// <returns></returns>
        public int GetNumOfCcuColorSpaceStatus(MultiFormatNewStatusType type)
        {
            return get_num_of_CCU_slot_ColorSpace_status((int)type);
        }
        /// <summary>
        /// 名前はText Stringで返しときます CCU用
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public string GetCcuColorSpaceStatusName(MultiFormatNewStatusType type, int num)
        {
            string result = string.Empty;

            IntPtr r = get_CCU_slot_ColorSpace_status_name((int)type, num);
            result = Marshal.PtrToStringAnsi(r);

            return result;
        }
        /// <summary>
        /// いまの信号ソースは？　CCU用
        /// </summary>
        /// <returns></returns>
        public int GetCcuSignalSourceStatus(MultiFormatNewStatusType type)
        {
            return get_CCU_slot_SignalSource_status((int)type);
        }
        /// <summary>
        /// 信号ソースはいくつある？ CCU用
        /// </summary>
        /// <returns></returns>
        public int GetNumOfCcuSignalSourceStatus(MultiFormatNewStatusType type)
        {
            return get_num_of_CCU_slot_SignalSource_status((int)type);
        }
        /// <summary>
        /// 名前はText Stringで返しときます CCU用
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public string GetCcuSignalSourceStatusName(MultiFormatNewStatusType type, int num)
        {
            string result = string.Empty;

            IntPtr r = get_CCU_slot_SignalSource_status_name((int)type, num);
            result = Marshal.PtrToStringAnsi(r);

            return result;
        }

        /// <summary>
        /// 今は何を使って撮影してるの？　ビデオなど BPU用
        /// </summary>
        /// <returns></returns>
        public int GetBpuOetfStatus(MultiFormat2StatusType type)
        {
            return get_BPU_slot_OETF_status((int)type);
        }
        /// <summary>
        /// ビデオ、HLGなどの数はいくつ？　BPU用
        /// </summary>
        /// <returns></returns>
        public int GetNumOfBpuOetfStatus(MultiFormat2StatusType type)
        {
            return get_num_of_BPU_slot_OETF_status((int)type);
        }
        /// <summary>
        /// 名前はText Stringで返しときます BPU用
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public string GetBpuOetfStatusName(MultiFormat2StatusType type, int num)
        {
            string result = string.Empty;

            IntPtr r = get_BPU_slot_OETF_status_name((int)type, num);
            result = Marshal.PtrToStringAnsi(r);

            return result;
        }
        /// <summary>
        /// いま何をかけてるの？　ナチュラルなどのことですよ!　BPU用
        /// </summary>
        /// <returns></returns>
        public int GetBpuLookStatus(MultiFormat2StatusType type)
        {
            return get_BPU_slot_Look_status((int)type);
        }
        /// <summary>
        /// ナチュラル、シネマⅠなどいくつある？ BPU用
        /// </summary>
        /// <returns></returns>
        public int GetNumOfBpuLookStatus(MultiFormat2StatusType type)
        {
            return get_num_of_BPU_slot_Look_status((int)type);
        }
        /// <summary>
        /// 名前はText Stringで返しときます BPU用
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public string GetBpuLookStatusName(MultiFormat2StatusType type, int num)
        {
            string result = string.Empty;

            IntPtr r = get_BPU_slot_Look_status_name((int)type, num);
            result = Marshal.PtrToStringAnsi(r);

            return result;
        }
        /// <summary>
        /// いまの色空間は？　BPU用
        /// </summary>
        /// <returns></returns>
        public int GetBpuColorSpaceStatus(MultiFormat2StatusType type)
        {
            return get_BPU_slot_ColorSpace_status((int)type);
        }
        /// <summary>
        /// 色空間はいくつある？ BPU用
        /// </summary>
        /// <returns></returns>
        public int GetNumOfBpuColorSpaceStatus(MultiFormat2StatusType type)
        {
            return get_num_of_BPU_slot_ColorSpace_status((int)type);
        }
        /// <summary>
        /// 名前はText Stringで返しときます BPU用
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public string GetBpuColorSpaceStatusName(MultiFormat2StatusType type, int num)
        {
            string result = string.Empty;

            IntPtr r = get_BPU_slot_ColorSpace_status_name((int)type, num);
            result = Marshal.PtrToStringAnsi(r);

            return result;
        }
        /// <summary>
        /// いまの信号ソースは？　BPU用
        /// </summary>
        /// <returns></returns>
        public int GetBpuSignalSourceStatus(MultiFormat2StatusType type)
        {
            return get_BPU_slot_SignalSource_status((int)type);
        }
        /// <summary>
        /// 信号ソースはいくつある？ BPU用
        /// </summary>
        /// <returns></returns>
        public int GetNumOfBpuSignalSourceStatus(MultiFormat2StatusType type)
        {
            return get_num_of_BPU_slot_SignalSource_status((int)type);
        }
        /// <summary>
        /// 名前はText Stringで返しときます BPU用
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public string GetBpuSignalSourceStatusName(MultiFormat2StatusType type, int num)
        {
            string result = string.Empty;

            IntPtr r = get_BPU_slot_SignalSource_status_name((int)type, num);
            result = Marshal.PtrToStringAnsi(r);

            return result;
        }
        /// <summary>
        /// OETF項目選択　CCU用
        /// </summary>
        /// <param name="type"></param>
        /// <param name="num"></param>
        /// <param name="com"></param>
        /// <returns></returns>
        public bool SelectCcuOetfItemFormat(MultiFormatNewStatusType type, int num, byte[] com)
        {
            return select_CCU_slot_OETF_item((int)type, num, com);
        }
        /// <summary>
        /// Look項目選択　CCU用
        /// </summary>
        /// <param name="type"></param>
        /// <param name="num"></param>
        /// <param name="com"></param>
        /// <returns></returns>
        public bool SelectCcuLookItemFormat(MultiFormatNewStatusType type, int num, byte[] com)
        {
            return select_CCU_slot_Look_item((int)type, num, com);
        }
        /// <summary>
        /// 色空間項目選択　CCU用
        /// </summary>
        /// <param name="type"></param>
        /// <param name="num"></param>
        /// <param name="com"></param>
        /// <returns></returns>
        public bool SelectCcuColorSpaceItemFormat(MultiFormatNewStatusType type, int num, byte[] com)
        {
            return select_CCU_slot_ColorSpace_item((int)type, num, com);
        }
        /// <summary>
        /// 信号ソース項目選択　CCU用
        /// </summary>
        /// <param name="type"></param>
        /// <param name="num"></param>
        /// <param name="com"></param>
        /// <returns></returns>
        public bool SelectCcuSignalSourceItemFormat(MultiFormatNewStatusType type, int num, byte[] com)
        {
            return select_CCU_slot_SignalSource_item((int)type, num, com);
        }
        /// <summary>
        /// OETF項目選択　BPU用
        /// </summary>
        /// <param name="type"></param>
        /// <param name="num"></param>
        /// <param name="com"></param>
        /// <returns></returns>
        public bool SelectBpuOetfItemFormat(MultiFormatNewStatusType type, int num, byte[] com)
        {
            return select_BPU_slot_OETF_item((int)type, num, com);
        }
        /// <summary>
        /// Look項目選択　BPU用
        /// </summary>
        /// <param name="type"></param>
        /// <param name="num"></param>
        /// <param name="com"></param>
        /// <returns></returns>
        public bool SelectBpuLookItemFormat(MultiFormatNewStatusType type, int num, byte[] com)
        {
            return select_BPU_slot_Look_item((int)type, num, com);
        }
        /// <summary>
        /// 色空間項目選択　BPU用
        /// </summary>
        /// <param name="type"></param>
        /// <param name="num"></param>
        /// <param name="com"></param>
        /// <returns></returns>
        public bool SelectBpuColorSpaceItemFormat(MultiFormatNewStatusType type, int num, byte[] com)
        {
            return select_BPU_slot_ColorSpace_item((int)type, num, com);
        }
        /// <summary>
        /// 信号ソース項目選択　BPU用
        /// </summary>
        /// <param name="type"></param>
        /// <param name="num"></param>
        /// <param name="com"></param>
        /// <returns></returns>
        public bool SelectBpuSignalSourceItemFormat(MultiFormatNewStatusType type, int num, byte[] com)
        {
            return select_BPU_slot_SignalSource_item((int)type, num, com);
        }
        /// <summary>
        /// HDR/SDR調整用 黒浮き補正
        /// </summary>
        /// <param name="amod"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <returns></returns>
        public bool SendAbsoluteHdrBlackOffsetCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
        {
            return send_absolute_hdr_black_offset_com((byte)amod, (byte)cmod, data, com);
        }
        /// <summary>
        /// HDR/SDR調整用 黒浮き補正
        /// </summary>
        /// <param name="all"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <param name="gall"></param>
        /// <returns></returns>
        public bool SendAbsoluteHdrBlackOffsetCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
        {
            return send_absolute_hdr_black_offset_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        }
        /// <summary>
        /// HDR/SDR調整用 HDR/SDRゲイン補正
        /// </summary>
        /// <param name="amod"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <returns></returns>
        public bool SendAbsoluteHdrSdrGainCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
        {
            return send_absolute_hdr_sdr_gain_com((byte)amod, (byte)cmod, data, com);
        }
        /// <summary>
        /// HDR/SDR調整用 HDR/SDRゲイン補正
        /// </summary>
        /// <param name="all"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <param name="gall"></param>
        /// <returns></returns>
        public bool SendAbsoluteHdrSdrGainCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
        {
            return send_absolute_hdr_sdr_gain_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        }
        /// <summary>
        /// HDR/SDR調整用 要求輝度
        /// </summary>
        /// <param name="amod"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <returns></returns>
        public bool SendAbsoluteHdrTargetWhiteCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
        {
            return send_absolute_hdr_target_white_com((byte)amod, (byte)cmod, data, com);
        }
        /// <summary>
        /// HDR/SDR調整用 要求輝度
        /// </summary>
        /// <param name="all"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <param name="gall"></param>
        /// <returns></returns>
        public bool SendAbsoluteHdrTargetWhiteCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
        {
            return send_absolute_hdr_target_white_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        }
        /// <summary>
        /// HDR/SDR調整用 白飛び描写レベル
        /// </summary>
        /// <param name="amod"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <returns></returns>
        public bool SendAbsoluteHdrWhiteClipLevelCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
        {
            return send_absolute_hdr_white_clip_level_com((byte)amod, (byte)cmod, data, com);
        }
        /// <summary>
        /// HDR/SDR調整用 白飛び描写レベル
        /// </summary>
        /// <param name="all"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <param name="gall"></param>
        /// <returns></returns>
        public bool SendAbsoluteHdrWhiteClipLevelCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
        {
            return send_absolute_hdr_white_clip_level_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        }
        /// <summary>
        /// HDR/SDR調整用 ニーポイント
        /// </summary>
        /// <param name="amod"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <returns></returns>
        public bool SendAbsoluteHdrKneePointCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
        {
            return send_absolute_hdr_knee_point_com((byte)amod, (byte)cmod, data, com);
        }
        /// <summary>
        /// HDR/SDR調整用 ニーポイント
        /// </summary>
        /// <param name="all"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <param name="gall"></param>
        /// <returns></returns>
        public bool SendAbsoluteHdrKneePointCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
        {
            return send_absolute_hdr_knee_point_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        }
        /// <summary>
        /// HDR/SDR調整用 ニースロープ
        /// </summary>
        /// <param name="amod"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <returns></returns>
        public bool SendAbsoluteHdrKneeSlopeCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
        {
            return send_absolute_hdr_knee_slope_com((byte)amod, (byte)cmod, data, com);
        }
        /// <summary>
        /// HDR/SDR調整用 ニースロープ
        /// </summary>
        /// <param name="all"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <param name="gall"></param>
        /// <returns></returns>
        public bool SendAbsoluteHdrKneeSlopeCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
        {
            return send_absolute_hdr_knee_slope_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        }
        /// <summary>
        /// HDRSDR画質調整 ブラックRch
        /// </summary>
        /// <param name="amod"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <returns></returns>
        public bool SendAbsoluteBlackRCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
        {
            return send_absolute_black_R_com((byte)amod, (byte)cmod, data, com);
        }
        /// <summary>
        /// HDRSDR画質調整 ブラックRch
        /// </summary>
        /// <param name="all"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <param name="gall"></param>
        /// <returns></returns>
        public bool SendAbsoluteBlackRCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
        {
            return send_absolute_black_R_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        }
        /// <summary>
        /// HDR/SDR画質調整 ブラックGch
        /// </summary>
        /// <param name="amod"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <returns></returns>
        public bool SendAbsoluteBlackGCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
        {
            return send_absolute_black_G_com((byte)amod, (byte)cmod, data, com);
        }
        /// <summary>
        /// HDR/SDR画質調整 ブラックGch
        /// </summary>
        /// <param name="all"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <param name="gall"></param>
        /// <returns></returns>
        public bool SendAbsoluteBlackGCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
        {
            return send_absolute_black_G_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        }
        /// <summary>
        /// HDR/SDR画質調整 ブラックBch
        /// </summary>
        /// <param name="amod"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <returns></returns>
        public bool SendAbsoluteBlackBCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
        {
            return send_absolute_black_B_com((byte)amod, (byte)cmod, data, com);
        }
        /// <summary>
        /// HDR/SDR画質調整 ブラックBch
        /// </summary>
        /// <param name="all"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <param name="gall"></param>
        /// <returns></returns>
        public bool SendAbsoluteBlackBCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
        {
            return send_absolute_black_B_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        }
        /// <summary>
        /// HDR/SDR画質調整 マスターブラック
        /// </summary>
        /// <param name="amod"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <returns></returns>
        public bool SendAbsoluteBlackMasterCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
        {
            return send_absolute_black_master_com((byte)amod, (byte)cmod, data, com);
        }
        /// <summary>
        /// HDR/SDR画質調整 マスターブラック
        /// </summary>
        /// <param name="all"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <param name="gall"></param>
        /// <returns></returns>
        public bool SendAbsoluteBlackMasterCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
        {
            return send_absolute_black_master_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        }
        /// <summary>
        /// HDR/SDR画質調整 ガンマRch
        /// </summary>
        /// <param name="amod"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <returns></returns>
        public bool SendAbsoluteGammaRCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
        {
            return send_absolute_gamma_R_com((byte)amod, (byte)cmod, data, com);
        }
        /// <summary>
        /// HDR/SDR画質調整 ガンマRch
        /// </summary>
        /// <param name="all"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <param name="gall"></param>
        /// <returns></returns>
        public bool SendAbsoluteGammaRCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
        {
            return send_absolute_gamma_R_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        }
        /// <summary>
        /// HDR/SDR画質調整 ガンマGch
        /// </summary>
        /// <param name="amod"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <returns></returns>
        public bool SendAbsoluteGammaGCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
        {
            return send_absolute_gamma_G_com((byte)amod, (byte)cmod, data, com);
        }
        /// <summary>
        /// HDR/SDR画質調整 ガンマGch
        /// </summary>
        /// <param name="all"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <param name="gall"></param>
        /// <returns></returns>
        public bool SendAbsoluteGammaGCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
        {
            return send_absolute_gamma_G_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        }
        /// <summary>
        /// HDR/SDR画質調整 ガンマBch
        /// </summary>
        /// <param name="amod"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <returns></returns>
        public bool SendAbsoluteGammaBCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
        {
            return send_absolute_gamma_B_com((byte)amod, (byte)cmod, data, com);
        }
        /// <summary>
        /// HDR/SDR画質調整 ガンマBch
        /// </summary>
        /// <param name="all"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <param name="gall"></param>
        /// <returns></returns>
        public bool SendAbsoluteGammaBCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
        {
            return send_absolute_gamma_B_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        }
        /// <summary>
        /// HDR/SDR画質調整 ガンママスター
        /// </summary>
        /// <param name="amod"></param>
        /// <param name="cmod"></param>
        /// <param name="data"></param>
        /// <param name="com"></param>
        /// <returns></returns>
        public bool SendAbsoluteGammaMasterCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
        {
            return send_absolute_gamma_master_com((byte)amod, (byte)cmod, data, com);
        }
        /// <summary>
        /// HDR/SDR画質調整 ニーポイントRch
        /// </summary>
        public bool SendAbsoluteKneepointRCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
        {
            return send_absolute_kneepoint_R_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        }
        /// <summary>
        /// HDR/SDR画質調整 ニーポイントGch
        /// </summary>
        public bool SendAbsoluteKneepointGCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
        {
            return send_absolute_kneepoint_G_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        }
        /// <summary>
        /// HDR/SDR画質調整 ニーポイントBch
        /// </summary>
        public bool SendAbsoluteKneepointBCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
        {
            return send_absolute_kneepoint_B_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        }
        /// <summary>
        /// HDR/SDR画質調整 ニースロープRch
        /// </summary>
        public bool SendAbsoluteKneeslopeRCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
        {
            return send_absolute_kneeslope_R_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        }
        /// <summary>
        /// HDR/SDR画質調整 ニースロープGch
        /// </summary>
        public bool SendAbsoluteKneeslopeGCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
        {
            return send_absolute_kneeslope_G_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        }
        /// <summary>
        /// HDR/SDR画質調整 ニースロープBch
        /// </summary>
        public bool SendAbsoluteKneeslopeBCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
        {
            return send_absolute_kneeslope_B_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        }
#pragma warning restore 1584, 1658
        #endregion
#pragma warning restore 1591
    }
}
