/*
 * Converts typed camera-control requests into calls on the class's snake_case send_ methods. The
 * AddressModifier, CommandModifier and AutoSetupStatus enums are cast to bytes, and the send
 * method's bool result is returned unchanged. Most settings come as an overload pair: one takes an
 * explicit AddressModifier, and the other derives the address from the all and gall flags using
 * the same nested conditional. The parameterless panel-clear wrappers forward with no arguments at
 * all. The only state these wrappers write is OHB_MatrixPhase, which both phase overloads set
 * before sending; hue and saturation take their phase as an argument instead of reading that
 * member.
 */
using System.Media;
using System.ComponentModel;
using System.Windows;

namespace Telririx.Common.CnaClassLibrary
{
    public partial class Cnalib : INotifyPropertyChanged
    {
        /// <summary>
        /// The address byte is chosen from the two flags. all=true with gall=true gives
        /// ADR_BROADCAST, all=true with gall=false gives ADR_SEL_BROADCAST, and all=false gives
        /// NONE whatever gall holds. Every bool overload below repeats this expression inline, so
        /// changing the mapping means editing each copy. Here com has no default because it comes
        /// before the optional gall, so callers must pass it explicitly, even as null.
        /// </summary>
        public bool SendSDDetailLevelCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
        => send_SD_detail_level_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        /// <summary>
        /// In the explicit-address form, amod goes straight through as a byte and com is null when
        /// omitted. A bool cannot convert to AddressModifier, so the compiler never confuses this
        /// overload with its bool twin.
        /// </summary>
        public bool SendSDDetailLimiterCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
            => send_SD_detail_limiter_com((byte)amod, (byte)cmod, data, com);
        /// <summary>
        /// This form picks the address from all and gall exactly as the level wrapper above does,
        /// then passes cmod and the short data through untouched to the same limiter send method.
        /// </summary>
        public bool SendSDDetailLimiterCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
            => send_SD_detail_limiter_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        /// <summary>
        /// The W limiter and B limiter wrappers mirror the plain limiter, but each reaches its own
        /// send method. Nothing in these wrappers links the three, so setting one does not change
        /// the others from here.
        /// </summary>
        public bool SendSDDetailWLimiterCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
            => send_SD_detail_W_limiter_com((byte)amod, (byte)cmod, data, com);
        public bool SendSDDetailWLimiterCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
            => send_SD_detail_W_limiter_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        /// <summary>
        /// This forwards to send_SD_detail_B_limiter_com with the same byte conversions used for
        /// the W limiter; data stays a signed short, so negative values reach the send method as
        /// given.
        /// </summary>
        public bool SendSDDetailBLimiterCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
            => send_SD_detail_B_limiter_com((byte)amod, (byte)cmod, data, com);
        public bool SendSDDetailBLimiterCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
            => send_SD_detail_B_limiter_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        /// <summary>
        /// The crispening value is forwarded as a short with no range check in this wrapper; any
        /// clamping or rejection, and the resulting false return, come from
        /// send_SD_detail_Crispening_com.
        /// </summary>
        public bool SendSDDetailCrispeningCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
            => send_SD_detail_Crispening_com((byte)amod, (byte)cmod, data, com);
        public bool SendSDDetailCrispeningCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
            => send_SD_detail_Crispening_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        /// <summary>
        /// Despite the HFrequency name, both overloads call send_SD_detail_H_detail_HL_ratio_com.
        /// Anyone searching for the send method behind this setting should look under that name.
        /// </summary>
        public bool SendSDDetailHFrequencyCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
            => send_SD_detail_H_detail_HL_ratio_com((byte)amod, (byte)cmod, data, com);
        public bool SendSDDetailHFrequencyCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
            => send_SD_detail_H_detail_HL_ratio_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        /// <summary>
        /// The HV ratio pair follows the common pattern: the explicit-address overload defaults com
        /// to null, and the flag overload requires com before gall.
        /// </summary>
        public bool SendSDDetailHvRatioCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
            => send_SD_detail_HV_ratio_com((byte)amod, (byte)cmod, data, com);
        public bool SendSDDetailHvRatioCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
            => send_SD_detail_HV_ratio_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        /// <summary>
        /// Level-dependence values pass through as a short; the two overloads differ only in how
        /// the address byte is obtained.
        /// </summary>
        public bool SendSDDetailLevelDependCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
            => send_SD_detail_level_depend_com((byte)amod, (byte)cmod, data, com);
        public bool SendSDDetailLevelDependCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
            => send_SD_detail_level_depend_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        /// <summary>
        /// The comb setting follows the same pattern, forwarding to send_SD_detail_comb_com.
        /// </summary>
        public bool SendSDDetailCombCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
            => send_SD_detail_comb_com((byte)amod, (byte)cmod, data, com);
        public bool SendSDDetailCombCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
            => send_SD_detail_comb_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        /// <summary>
        /// This takes no address, modifier or data, so the wrapper cannot target or broadcast it;
        /// any scope it has is decided inside send_SD_detail_panel_clear_com.
        /// </summary>
        public bool SendSDDetailPanelClearCom()
            => send_SD_detail_panel_clear_com();

        /// <summary>
        /// Unlike the detail settings, resolution data is a byte, so callers holding a short must
        /// narrow it before calling.
        /// </summary>
        public bool SendMainResolutionCom(AddressModifier amod, CommandModifier cmod, byte data, byte[] com = null)
            => send_main_resolution_com((byte)amod, (byte)cmod, data, com);
        public bool SendMainResolutionCom(bool all, CommandModifier cmod, byte data, byte[] com, bool gall = true)
            => send_main_resolution_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);

        /// <summary>
        /// The 4K detail wrappers cover level, limiter, crispening and level-dependence, forwarding
        /// to the send_4K_ methods with the same short data and address rules as the SD versions.
        /// </summary>
        public bool Send4KDetailLevelCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
            => send_4K_detail_level_com((byte)amod, (byte)cmod, data, com);
        public bool Send4KDetailLevelCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
            => send_4K_detail_level_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        /// <summary>
        /// This calls send_4K_detail_limiter_com, which is separate from the SD limiter, so the two
        /// are set independently.
        /// </summary>
        public bool Send4KDetailLimiterCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
            => send_4K_detail_limiter_com((byte)amod, (byte)cmod, data, com);
        public bool Send4KDetailLimiterCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
            => send_4K_detail_limiter_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        /// <summary>
        /// The 4K crispening value passes through unchecked, just as the SD crispening value does.
        /// </summary>
        public bool Send4KDetailCrispeningCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
            => send_4K_detail_crispening_com((byte)amod, (byte)cmod, data, com);
        public bool Send4KDetailCrispeningCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
            => send_4K_detail_crispening_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        /// <summary>
        /// The 4K level-dependence pair forwards to send_4K_detail_level_depend_com with the same
        /// address handling as the other 4K wrappers.
        /// </summary>
        public bool Send4KDetailLevelDependCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
            => send_4K_detail_level_depend_com((byte)amod, (byte)cmod, data, com);
        public bool Send4KDetailLevelDependCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
            => send_4K_detail_level_depend_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);

        /// <summary>
        /// on_off is forwarded as a bool, not a short, and this overload alone of the pair accepts
        /// a com buffer.
        /// </summary>
        public bool SendCrossColorReduceOnCom(AddressModifier amod, CommandModifier cmod, bool on_off, byte[] com = null)
            => send_crs_col_reduce_on_com((byte)amod, (byte)cmod, on_off, com);
        /// <summary>
        /// The flag overload has no com parameter and passes null every time. A caller that needs a
        /// com buffer for this command must use the explicit-address overload.
        /// </summary>
        public bool SendCrossColorReduceOnCom(bool all, CommandModifier cmod, bool on_off, bool gall = true)
            => send_crs_col_reduce_on_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, on_off, null);
        /// <summary>
        /// The public Level name maps to send_crs_col_reduce_cancel_level_com, so the wrapper and
        /// the send method are named differently.
        /// </summary>
        public bool SendCrossColorReduceLevelCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
            => send_crs_col_reduce_cancel_level_com((byte)amod, (byte)cmod, data, com);
        public bool SendCrossColorReduceLevelCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
            => send_crs_col_reduce_cancel_level_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        /// <summary>
        /// Coring maps to send_crs_col_reduce_cancel_coring_com, again under a shorter public name.
        /// </summary>
        public bool SendCrossColorReduceCoringCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
            => send_crs_col_reduce_cancel_coring_com((byte)amod, (byte)cmod, data, com);
        public bool SendCrossColorReduceCoringCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
            => send_crs_col_reduce_cancel_coring_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        /// <summary>
        /// This clears through send_crs_col_panel_clear_com with no arguments; the on/off, level
        /// and coring commands are not touched by this wrapper.
        /// </summary>
        public bool SendCrossColorReducePanelClearCom()
            => send_crs_col_panel_clear_com();

        /// <summary>
        /// Auto white shading takes an AutoSetupStatus instead of a CommandModifier and carries no
        /// data value. stat is cast to byte and passed as the second argument.
        /// </summary>
        public bool SendWhiteShdAutoWhiteShadingCom(AddressModifier amod, AutoSetupStatus stat, byte[] com = null)
            => send_white_shd_auto_white_shading_com((byte)amod, (byte)stat, com);
        /// <summary>
        /// The address comes from all and gall as elsewhere; com is required here and is forwarded
        /// even when null.
        /// </summary>
        public bool SendWhiteShdAutoWhiteShadingCom(bool all, AutoSetupStatus stat, byte[] com, bool gall = true)
            => send_white_shd_auto_white_shading_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)stat, com);
        /// <summary>
        /// White shading has twelve adjustments: H and V, each with saw and para, each for R, G and
        /// B. That gives twenty-four wrappers, each pair calling its own send method with short
        /// data.
        /// </summary>
        public bool SendWhiteShdHSawRCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
            => send_white_shd_H_saw_R_com((byte)amod, (byte)cmod, data, com);
        public bool SendWhiteShdHSawRCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
            => send_white_shd_H_saw_R_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        /// <summary>
        /// The G and B saw wrappers differ from R only in the send method called; the channel lives
        /// in the method name, not in an argument.
        /// </summary>
        public bool SendWhiteShdHSawGCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
            => send_white_shd_H_saw_G_com((byte)amod, (byte)cmod, data, com);
        public bool SendWhiteShdHSawGCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
            => send_white_shd_H_saw_G_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        public bool SendWhiteShdHSawBCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
            => send_white_shd_H_saw_B_com((byte)amod, (byte)cmod, data, com);
        public bool SendWhiteShdHSawBCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
            => send_white_shd_H_saw_B_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        /// <summary>
        /// The H para trio mirrors the H saw trio with parabolic send methods; saw and para values
        /// are sent separately and are not combined here.
        /// </summary>
        public bool SendWhiteShdHParaRCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
            => send_white_shd_H_para_R_com((byte)amod, (byte)cmod, data, com);
        public bool SendWhiteShdHParaRCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
            => send_white_shd_H_para_R_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        public bool SendWhiteShdHParaGCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
            => send_white_shd_H_para_G_com((byte)amod, (byte)cmod, data, com);
        public bool SendWhiteShdHParaGCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
            => send_white_shd_H_para_G_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        public bool SendWhiteShdHParaBCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
            => send_white_shd_H_para_B_com((byte)amod, (byte)cmod, data, com);
        public bool SendWhiteShdHParaBCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
            => send_white_shd_H_para_B_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        /// <summary>
        /// The vertical saw wrappers use the same argument order and address rules as the
        /// horizontal ones.
        /// </summary>
        public bool SendWhiteShdVSawRCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
            => send_white_shd_V_saw_R_com((byte)amod, (byte)cmod, data, com);
        public bool SendWhiteShdVSawRCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
            => send_white_shd_V_saw_R_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        public bool SendWhiteShdVSawGCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
            => send_white_shd_V_saw_G_com((byte)amod, (byte)cmod, data, com);
        public bool SendWhiteShdVSawGCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
            => send_white_shd_V_saw_G_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        public bool SendWhiteShdVSawBCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
            => send_white_shd_V_saw_B_com((byte)amod, (byte)cmod, data, com);
        public bool SendWhiteShdVSawBCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
            => send_white_shd_V_saw_B_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        /// <summary>
        /// The vertical para trio completes the twelve white-shading settings; the last pair, B,
        /// ends just before the panel clear.
        /// </summary>
        public bool SendWhiteShdVParaRCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
            => send_white_shd_V_para_R_com((byte)amod, (byte)cmod, data, com);
        public bool SendWhiteShdVParaRCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
            => send_white_shd_V_para_R_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        public bool SendWhiteShdVParaGCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
            => send_white_shd_V_para_G_com((byte)amod, (byte)cmod, data, com);
        public bool SendWhiteShdVParaGCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
            => send_white_shd_V_para_G_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        public bool SendWhiteShdVParaBCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
            => send_white_shd_V_para_B_com((byte)amod, (byte)cmod, data, com);
        public bool SendWhiteShdVParaBCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
            => send_white_shd_V_para_B_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        /// <summary>
        /// This clears through send_white_shd_panel_clear_com with no address, unlike the
        /// per-channel wrappers.
        /// </summary>
        public bool SendWhiteShdPanelClearCom()
            => send_white_shd_panel_clear_com();

        /// <summary>
        /// Black shading repeats the white-shading layout exactly: an auto command taking
        /// AutoSetupStatus, twelve H/V saw/para R/G/B adjustments, and a panel clear, each calling
        /// the send_black_shd_ counterpart.
        /// </summary>
        public bool SendBlackShdAutoBlackShadingCom(AddressModifier amod, AutoSetupStatus stat, byte[] com = null)
            => send_black_shd_auto_black_shading_com((byte)amod, (byte)stat, com);
        public bool SendBlackShdAutoBlackShadingCom(bool all, AutoSetupStatus stat, byte[] com, bool gall = true)
            => send_black_shd_auto_black_shading_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)stat, com);
        /// <summary>
        /// The argument order is the same as the white-shading saw wrappers, so swapping a white
        /// call for a black one needs only the method name changed.
        /// </summary>
        public bool SendBlackShdHSawRCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
            => send_black_shd_H_saw_R_com((byte)amod, (byte)cmod, data, com);
        public bool SendBlackShdHSawRCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
            => send_black_shd_H_saw_R_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        public bool SendBlackShdHSawGCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
            => send_black_shd_H_saw_G_com((byte)amod, (byte)cmod, data, com);
        public bool SendBlackShdHSawGCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
            => send_black_shd_H_saw_G_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        public bool SendBlackShdHSawBCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
            => send_black_shd_H_saw_B_com((byte)amod, (byte)cmod, data, com);
        public bool SendBlackShdHSawBCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
            => send_black_shd_H_saw_B_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        public bool SendBlackShdHParaRCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
            => send_black_shd_H_para_R_com((byte)amod, (byte)cmod, data, com);
        public bool SendBlackShdHParaRCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
            => send_black_shd_H_para_R_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        public bool SendBlackShdHParaGCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
            => send_black_shd_H_para_G_com((byte)amod, (byte)cmod, data, com);
        public bool SendBlackShdHParaGCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
            => send_black_shd_H_para_G_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        public bool SendBlackShdHParaBCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
            => send_black_shd_H_para_B_com((byte)amod, (byte)cmod, data, com);
        public bool SendBlackShdHParaBCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
            => send_black_shd_H_para_B_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        /// <summary>
        /// The vertical black-shading wrappers forward short data unchanged to their V send
        /// methods.
        /// </summary>
        public bool SendBlackShdVSawRCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
            => send_black_shd_V_saw_R_com((byte)amod, (byte)cmod, data, com);
        public bool SendBlackShdVSawRCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
            => send_black_shd_V_saw_R_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        public bool SendBlackShdVSawGCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
            => send_black_shd_V_saw_G_com((byte)amod, (byte)cmod, data, com);
        public bool SendBlackShdVSawGCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
            => send_black_shd_V_saw_G_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        public bool SendBlackShdVSawBCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
            => send_black_shd_V_saw_B_com((byte)amod, (byte)cmod, data, com);
        public bool SendBlackShdVSawBCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
            => send_black_shd_V_saw_B_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        public bool SendBlackShdVParaRCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
            => send_black_shd_V_para_R_com((byte)amod, (byte)cmod, data, com);
        public bool SendBlackShdVParaRCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
            => send_black_shd_V_para_R_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        public bool SendBlackShdVParaGCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
            => send_black_shd_V_para_G_com((byte)amod, (byte)cmod, data, com);
        public bool SendBlackShdVParaGCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
            => send_black_shd_V_para_G_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        public bool SendBlackShdVParaBCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
            => send_black_shd_V_para_B_com((byte)amod, (byte)cmod, data, com);
        public bool SendBlackShdVParaBCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
            => send_black_shd_V_para_B_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        /// <summary>
        /// Black-shading panel clear takes no arguments and is separate from the black-set panel
        /// clear below.
        /// </summary>
        public bool SendBlackShdPanelClearCom()
            => send_black_shd_panel_clear_com();

        /// <summary>
        /// Black set has one adjustment per channel, R, G and B, each sending a short through its
        /// own send method.
        /// </summary>
        public bool SendBlackSetRCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
            => send_black_set_R_com((byte)amod, (byte)cmod, data, com);
        public bool SendBlackSetRCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
            => send_black_set_R_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        public bool SendBlackSetGCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
            => send_black_set_G_com((byte)amod, (byte)cmod, data, com);
        public bool SendBlackSetGCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
            => send_black_set_G_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        public bool SendBlackSetBCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
            => send_black_set_B_com((byte)amod, (byte)cmod, data, com);
        public bool SendBlackSetBCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
            => send_black_set_B_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        /// <summary>
        /// This clears through send_black_set_panel_clear_com; it is a different call from the
        /// black-shading clear.
        /// </summary>
        public bool SendBlackSetPanelClearCom()
            => send_black_set_panel_clear_com();

        /// <summary>
        /// ATW speed data is a byte, like resolution, so callers must narrow wider values
        /// themselves.
        /// </summary>
        public bool SendAtwSpeedCom(AddressModifier amod, CommandModifier cmod, byte data, byte[] com = null)
            => send_atw_speed_com((byte)amod, (byte)cmod, data, com);
        public bool SendAtwSpeedCom(bool all, CommandModifier cmod, byte data, byte[] com, bool gall = true)
            => send_atw_speed_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);

        /// <summary>
        /// The OHB matrix on/off pair takes a bool value. Its explicit-address overload accepts a
        /// com buffer, and the flag overload below does not.
        /// </summary>
        public bool SendOHBMatrixOnCom(AddressModifier amod, CommandModifier cmod, bool on_off, byte[] com = null)
            => send_OHB_matrix_correct_on_com((byte)amod, (byte)cmod, on_off, com);
        /// <summary>
        /// com is fixed to null, as in the other flag overloads that omit the parameter.
        /// </summary>
        public bool SendOHBMatrixOnCom(bool all, CommandModifier cmod, bool on_off, bool gall = true)
            => send_OHB_matrix_correct_on_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, on_off, null);
        /// <summary>
        /// There are six cross terms: RG, GB, BR, RB, GR and BG. The order of letters in each name
        /// picks a distinct send method, so RG and GR are different settings.
        /// </summary>
        public bool SendOHBMatrixRGCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
            => send_OHB_matrix_RG_com((byte)amod, (byte)cmod, data, com);
        public bool SendOHBMatrixRGCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
            => send_OHB_matrix_RG_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        public bool SendOHBMatrixGBCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
            => send_OHB_matrix_GB_com((byte)amod, (byte)cmod, data, com);
        public bool SendOHBMatrixGBCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
            => send_OHB_matrix_GB_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        public bool SendOHBMatrixBRCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
            => send_OHB_matrix_BR_com((byte)amod, (byte)cmod, data, com);
        public bool SendOHBMatrixBRCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
            => send_OHB_matrix_BR_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        public bool SendOHBMatrixRBCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
            => send_OHB_matrix_RB_com((byte)amod, (byte)cmod, data, com);
        public bool SendOHBMatrixRBCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
            => send_OHB_matrix_RB_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        public bool SendOHBMatrixGRCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
            => send_OHB_matrix_GR_com((byte)amod, (byte)cmod, data, com);
        public bool SendOHBMatrixGRCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
            => send_OHB_matrix_GR_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        public bool SendOHBMatrixBGCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null)
            => send_OHB_matrix_BG_com((byte)amod, (byte)cmod, data, com);
        public bool SendOHBMatrixBGCom(bool all, CommandModifier cmod, short data, byte[] com, bool gall = true)
            => send_OHB_matrix_BG_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        /// <summary>
        /// Only this pair of wrappers changes object state. OHB_MatrixPhase takes the new value
        /// before sending.
        /// </summary>
        public bool SendOHBMatrixPhaseCom(AddressModifier amod, CommandModifier cmod, byte data, byte[] com = null)
        {
            // The assignment runs before the send and is not undone if the send returns false. A
            // failed send therefore still leaves OHB_MatrixPhase at the requested phase.
            OHB_MatrixPhase = data;
            return send_OHB_matrix_phase_com((byte)amod, (byte)cmod, data, com);
        }
        /// <summary>
        /// The flag form also stores the phase first, and it has no com parameter, so null is sent.
        /// </summary>
        public bool SendOHBMatrixPhaseCom(bool all, CommandModifier cmod, byte data, bool gall = true)
        {
            OHB_MatrixPhase = data;
            return send_OHB_matrix_phase_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, null);
        }
        /// <summary>
        /// Hue takes its own phase byte and does not read OHB_MatrixPhase. Nothing here keeps the
        /// two in step, so a caller wanting the stored phase must pass it in.
        /// </summary>
        public bool SendOHBMatrixHueCom(AddressModifier amod, CommandModifier cmod, byte phase, short data, byte[] com = null)
            => send_OHB_matrix_hue_com((byte)amod, (byte)cmod, phase, data, com);
        public bool SendOHBMatrixHueCom(bool all, CommandModifier cmod, byte phase, short data, byte[] com, bool gall = true)
            => send_OHB_matrix_hue_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, phase, data, com);
        /// <summary>
        /// Saturation takes phase and data just as hue does, and forwards both to
        /// send_OHB_matrix_saturation_com.
        /// </summary>
        public bool SendOHBMatrixSaturationCom(AddressModifier amod, CommandModifier cmod, byte phase, short data, byte[] com = null)
            => send_OHB_matrix_saturation_com((byte)amod, (byte)cmod, phase, data, com);
        public bool SendOHBMatrixSaturationCom(bool all, CommandModifier cmod, byte phase, short data, byte[] com, bool gall = true)
            => send_OHB_matrix_saturation_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, phase, data, com);
        /// <summary>
        /// All-clear carries only an address and com, with no CommandModifier or data.
        /// </summary>
        public bool SendOHBMatrixAllClearCom(AddressModifier amod, byte[] com = null)
            => send_OHB_matrix_all_clear_com((byte)amod, com);
        /// <summary>
        /// The flag form has no com and passes null. It reaches the same send method as the
        /// explicit form.
        /// </summary>
        public bool SendOHBMatrixAllClearCom(bool all, bool gall = true)
            => send_OHB_matrix_all_clear_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), null);
        /// <summary>
        /// Panel clear takes no address at all, which sets it apart from the all-clear pair above
        /// it.
        /// </summary>
        public bool SendOHBMatrixPanelClearCom()
            => send_OHB_matrix_panel_clear_com();

        /// <summary>
        /// Microphone channel 1 gain is a byte selection forwarded to send_mic1_gain_select_com.
        /// </summary>
        public bool SendMicrophoneGainChannel1SelectCom(AddressModifier amod, CommandModifier cmod, byte data, byte[] com = null)
            => send_mic1_gain_select_com((byte)amod, (byte)cmod, data, com);
        public bool SendMicrophoneGainChannel1SelectCom(bool all, CommandModifier cmod, byte data, byte[] com, bool gall = true)
            => send_mic1_gain_select_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        /// <summary>
        /// Channel 2 follows the same byte-data form but calls send_mic2_gain_select_com, so the
        /// two channels are set separately.
        /// </summary>
        public bool SendMicrophoneGainChannel2SelectCom(AddressModifier amod, CommandModifier cmod, byte data, byte[] com = null)
            => send_mic2_gain_select_com((byte)amod, (byte)cmod, data, com);
        /// <summary>
        /// The flag form requires com before gall, as in the other data-carrying pairs.
        /// </summary>
        public bool SendMicrophoneGainChannel2SelectCom(bool all, CommandModifier cmod, byte data, byte[] com, bool gall = true)
            => send_mic2_gain_select_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
    }
}
