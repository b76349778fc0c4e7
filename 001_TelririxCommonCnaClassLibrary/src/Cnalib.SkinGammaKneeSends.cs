/*
  TITLE: CNA class library for C# ver1.5.2

  FUNCTION: provides APIs which sends CNA commands
*/

using System.Net.Sockets;
using System.ComponentModel;

namespace Telririx.Common.CnaClassLibrary
{
    public partial class Cnalib : INotifyPropertyChanged
    {
        /// <summary>
        /// SendSkinDetail1LevelCom
        /// </summary>
        /// <param name="all">all</param>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>result</returns>
        public bool SendSkindetail1LevelCom(bool all, CommandModifier cmod, short data, byte[] com,
                                                             bool gall = true)
        {
            // The target byte comes from two flags: all and gall both true give 98, all true with
            // gall false gives CNU_SWITCH_ABS, and all false gives 0 whatever gall is. For
            // example, SendSkindetail1LevelCom(true, cmod, 5, com, false) hands CNU_SWITCH_ABS to
            // the helper, while the same call without the last argument sends 98 because gall
            // defaults to true.
            bool result = send_skindetail1_level_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
            // The helper's bool is passed back untouched; this wrapper adds no retry, logging or
            // translation of its own.
            return result;
        }

        /// <summary>
        /// SendSkindetail2LevelCom
        /// </summary>
        /// <param name="amod">amod</param>
        /// <param name="cmod">cmod</param>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>result</returns>
        public bool SendSkindetail2LevelCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com=null)
        {
            // The AddressModifier and CommandModifier enums are narrowed to bytes by explicit
            // casts. In the default unchecked context, an underlying value above 255 would keep
            // only its low eight bits. The short data goes on as it is, so any range check is left
            // to the helper.
            bool result = send_skindetail2_level_com((byte)amod, (byte)cmod, data, com);
            // The caller gets the same bool the helper produced.
            return result;
        }

        /// <summary>
        /// SendSkindetail2LevelCom
        /// </summary>
        /// <param name="all">all</param>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>result</returns>
        public bool SendSkindetail2LevelCom(bool all, CommandModifier cmod, short data, byte[] com,
                                                             bool gall = true)
        {
            // Same three-way target choice as the other bool overloads. With all false, the result
            // is 0 even if gall is true, so gall only matters when all is set. Because com comes
            // before the optional gall, a caller must pass com, even as null, before overriding
            // gall.
            bool result = send_skindetail2_level_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
            return result;
        }

        /// <summary>
        /// SendSkindetail3LevelCom
        /// </summary>
        /// <param name="amod">amod</param>
        /// <param name="cmod">cmod</param>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>result</returns>
        public bool SendSkindetail3LevelCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com=null)
        {
            // The overload is picked by the first argument's type. A literal 0 converts implicitly
            // to any enum type but never to bool, so SendSkindetail3LevelCom(0, cmod, data) binds
            // here and sends address byte 0 through the AddressModifier path.
            bool result = send_skindetail3_level_com((byte)amod, (byte)cmod, data, com);
            return result;
        }

        /// <summary>
        /// SendSkindetail3LevelCom
        /// </summary>
        /// <param name="all">all</param>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>result</returns>
        public bool SendSkindetail3LevelCom(bool all, CommandModifier cmod, short data, byte[] com,
                                                             bool gall = true)
        {
            // Worked trace: all = true and gall = true give 98, which is then cast to byte. all =
            // true and gall = false give CNU_SWITCH_ABS. all = false gives 0. The cmod and data
            // values are forwarded exactly as the AddressModifier overload forwards them.
            bool result = send_skindetail3_level_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
            return result;
        }

        /// <summary>
        /// SendSkindetail1PhaseCom
        /// </summary>
        /// <param name="amod">amod</param>
        /// <param name="cmod">cmod</param>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>result</returns>
        public bool SendSkindetail1PhaseCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com=null)
        {
            // Phase value is a short, from -32768 to 32767. It is forwarded without scaling or
            // clamping, and com may be omitted, in which case the helper receives null.
            bool result = send_skindetail1_phase_com((byte)amod, (byte)cmod, data, com);
            return result;
        }

        /// <summary>
        /// SendSkindetail1PhaseCom
        /// </summary>
        /// <param name="all">all</param>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>result</returns>
        public bool SendSkindetail1PhaseCom(bool all, CommandModifier cmod, short data, byte[] com,
                                                             bool gall = true)
        {
            // The conditional expression is evaluated before the cast, so the whole choice between
            // 98, CNU_SWITCH_ABS and 0 is made first and then narrowed to one byte for the address
            // argument.
            bool result = send_skindetail1_phase_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
            return result;
        }

        /// <summary>
        /// SendSkindetail2PhaseCom
        /// </summary>
        /// <param name="amod">amod</param>
        /// <param name="cmod">cmod</param>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>result</returns>
        public bool SendSkindetail2PhaseCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com=null)
        {
            // This forwards straight to send_skindetail2_phase_com with the enum values cast to
            // bytes. It keeps no state of its own, so repeated calls send repeated commands.
            bool result = send_skindetail2_phase_com((byte)amod, (byte)cmod, data, com);
            return result;
        }

        /// <summary>
        /// SendSkindetail2PhaseCom
        /// </summary>
        /// <param name="all">all</param>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>result</returns>
        public bool SendSkindetail2PhaseCom(bool all, CommandModifier cmod, short data, byte[] com,
                                                             bool gall = true)
        {
            // all = false selects address 0 regardless of gall. For example, (false, cmod, 10,
            // null, false) and (false, cmod, 10, null, true) hand the helper identical arguments.
            bool result = send_skindetail2_phase_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
            return result;
        }

        /// <summary>
        /// SendSkindetail3PhaseCom
        /// </summary>
        /// <param name="amod">amod</param>
        /// <param name="cmod">cmod</param>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>result</returns>
        public bool SendSkindetail3PhaseCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com=null)
        {
            // The address form of the phase-3 command. Unlike the gamma and knee wrappers further
            // down, this group has no all_without_own parameter to pass along.
            bool result = send_skindetail3_phase_com((byte)amod, (byte)cmod, data, com);
            return result;
        }

        /// <summary>
        /// SendSkindetail3PhaseCom
        /// </summary>
        /// <param name="all">all</param>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>result</returns>
        public bool SendSkindetail3PhaseCom(bool all, CommandModifier cmod, short data, byte[] com,
                                                             bool gall = true)
        {
            // Bool form for phase 3. gall defaults to true, so a four-argument call with all =
            // true produces address byte 98 rather than CNU_SWITCH_ABS.
            bool result = send_skindetail3_phase_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
            return result;
        }

        /// <summary>
        /// SendSkindetail1WidthCom
        /// </summary>
        /// <param name="amod">amod</param>
        /// <param name="cmod">cmod</param>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>result</returns>
        public bool SendSkindetail1WidthCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com=null)
        {
            // Width data travels as a signed short, exactly as the caller supplied it. com
            // defaults to null when left out.
            bool result = send_skindetail1_width_com((byte)amod, (byte)cmod, data, com);
            return result;
        }

        /// <summary>
        /// SendSkindetail1WidthCom
        /// </summary>
        /// <param name="all">all</param>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>result</returns>
        public bool SendSkindetail1WidthCom(bool all, CommandModifier cmod, short data, byte[] com,
                                                             bool gall = true)
        {
            // Flag combinations map as follows: (true, true) to 98, (true, false) to
            // CNU_SWITCH_ABS, (false, any) to 0. The chosen value is the only thing this overload
            // computes before calling the helper.
            bool result = send_skindetail1_width_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
            return result;
        }

        /// <summary>
        /// SendSkindetail2WidthCom
        /// </summary>
        /// <param name="amod">amod</param>
        /// <param name="cmod">cmod</param>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>result</returns>
        public bool SendSkindetail2WidthCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com=null)
        {
            // This is a direct pass-through to send_skindetail2_width_com; the bool it returns is
            // the helper's.
            bool result = send_skindetail2_width_com((byte)amod, (byte)cmod, data, com);
            return result;
        }

        /// <summary>
        /// SendSkindetail2WidthCom
        /// </summary>
        /// <param name="all">all</param>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>result</returns>
        public bool SendSkindetail2WidthCom(bool all, CommandModifier cmod, short data, byte[] com,
                                                             bool gall = true)
        {
            // Both overloads of a command reach the same helper, so they differ only in how the
            // first byte is produced: from the caller's AddressModifier, or from the all and gall
            // flags.
            bool result = send_skindetail2_width_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
            return result;
        }

        /// <summary>
        /// SendSkindetail3WidthCom
        /// </summary>
        /// <param name="amod">amod</param>
        /// <param name="cmod">cmod</param>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>result</returns>
        public bool SendSkindetail3WidthCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com=null)
        {
            // For the width-3 command, the caller chooses the address directly through amod. An
            // omitted com reaches the helper as null.
            bool result = send_skindetail3_width_com((byte)amod, (byte)cmod, data, com);
            return result;
        }

        /// <summary>
        /// SendSkindetail3WidthCom
        /// </summary>
        /// <param name="all">all</param>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>result</returns>
        public bool SendSkindetail3WidthCom(bool all, CommandModifier cmod, short data, byte[] com,
                                                             bool gall = true)
        {
            // The helper receives 98 when every flag is left at its default with all = true, and 0
            // when all is false.
            bool result = send_skindetail3_width_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
            return result;
        }

        /// <summary>
        /// SendSkindetailZoomLinkTeleCom
        /// </summary>
        /// <param name="amod">amod</param>
        /// <param name="cmod">cmod</param>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>result</returns>
        public bool SendSkindetailZoomLinkTeleCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com=null)
        {
            // The zoom-link tele value is a short handed on unchanged, together with the byte
            // forms of amod and cmod.
            bool result = send_skindetail_zoomlink_tele_com((byte)amod, (byte)cmod, data, com);
            return result;
        }

        /// <summary>
        /// SendSkindetailZoomLinkTeleCom
        /// </summary>
        /// <param name="all">all</param>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>result</returns>
        public bool SendSkindetailZoomLinkTeleCom(bool all, CommandModifier cmod, short data, byte[] com,
                                                             bool gall = true)
        {
            // Example: all = true and gall = false give CNU_SWITCH_ABS as the address byte. The
            // same short data and com are still forwarded.
            bool result = send_skindetail_zoomlink_tele_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
            return result;
        }

        /// <summary>
        /// SendSkindetailZoomLinkWideCom
        /// </summary>
        /// <param name="amod">amod</param>
        /// <param name="cmod">cmod</param>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>result</returns>
        public bool SendSkindetailZoomLinkWideCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com=null)
        {
            // This forwards the wide-end zoom-link value. It has the same argument shape as the
            // tele wrapper above, and each reaches its own helper.
            bool result = send_skindetail_zoomlink_wide_com((byte)amod, (byte)cmod, data, com);
            return result;
        }

        /// <summary>
        /// SendSkindetailZoomLinkWideCom
        /// </summary>
        /// <param name="all">all</param>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>result</returns>
        public bool SendSkindetailZoomLinkWideCom(bool all, CommandModifier cmod, short data, byte[] com,
                                                             bool gall = true)
        {
            // Address selection follows the shared rule, so only all, gall and CNU_SWITCH_ABS
            // decide the first argument here.
            bool result = send_skindetail_zoomlink_wide_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
            return result;
        }

        /// <summary>
        /// SendSkindetail1SaturationCom
        /// </summary>
        /// <param name="amod">amod</param>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>result</returns>
        public bool SendSkindetail1SaturationCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com=null)
        {
            // Saturation data goes out as a short with no range check in this layer. com is
            // optional and null when omitted.
            bool result = send_skindetail1_saturation_com((byte)amod, (byte)cmod, data, com);
            return result;
        }

        /// <summary>
        /// SendSkindetail1SaturationCom
        /// </summary>
        /// <param name="all">all</param>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>result</returns>
        public bool SendSkindetail1SaturationCom(bool all, CommandModifier cmod, short data, byte[] com,
                                                             bool gall = true)
        {
            // Because all is checked first, gall never changes the outcome when all is false. Only
            // (true, true) yields 98.
            bool result = send_skindetail1_saturation_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
            return result;
        }

        /// <summary>
        /// SendSkindetail2SaturationCom
        /// </summary>
        /// <param name="amod">amod</param>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>result</returns>
        public bool SendSkindetail2SaturationCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com=null)
        {
            // Pass-through for the saturation-2 command; the helper's bool is returned as is.
            bool result = send_skindetail2_saturation_com((byte)amod, (byte)cmod, data, com);
            return result;
        }

        /// <summary>
        /// SendSkindetail2SaturationCom
        /// </summary>
        /// <param name="all">all</param>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>result</returns>
        public bool SendSkindetail2SaturationCom(bool all, CommandModifier cmod, short data, byte[] com,
                                                             bool gall = true)
        {
            // com has no default in this bool overload, so callers state it explicitly, null
            // included, before they can give gall.
            bool result = send_skindetail2_saturation_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
            return result;
        }

        /// <summary>
        /// SendSkindetail3SaturationCom
        /// </summary>
        /// <param name="amod">amod</param>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>result</returns>
        public bool SendSkindetail3SaturationCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com=null)
        {
            // The saturation-3 address form casts both enums to byte and forwards the short data.
            bool result = send_skindetail3_saturation_com((byte)amod, (byte)cmod, data, com);
            return result;
        }

        /// <summary>
        /// SendSkindetail3SaturationCom
        /// </summary>
        /// <param name="all">all</param>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>result</returns>
        public bool SendSkindetail3SaturationCom(bool all, CommandModifier cmod, short data, byte[] com,
                                                             bool gall = true)
        {
            // Trace: all = true with gall omitted gives 98, and all = true with gall = false gives
            // CNU_SWITCH_ABS. The cast to byte happens after the choice.
            bool result = send_skindetail3_saturation_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
            return result;
        }

        /// <summary>
        /// SendSkindetail1AutoHueChCom
        /// </summary>
        /// <param name="amod">amod</param>
        /// <param name="stat">stat</param>
        /// <param name="com">com</param>
        /// <returns>send_result</returns>
        public bool SendSkindetail1AutoHueChCom(AddressModifier amod, AutoSetupStatus stat, byte[] com=null)
        {
            // Here the payload is an AutoSetupStatus value cast to byte instead of numeric data.
            // No CommandModifier is passed for this command.
            bool result = send_skindetail1_auto_hue_ch_com((byte)amod, (byte)stat, com);
            return result;
        }

        /// <summary>
        /// SendSkindetail1AutoHueChCom
        /// </summary>
        /// <param name="all">all</param>
        /// <param name="stat">stat</param>
        /// <param name="com">com</param>
        /// <returns>result</returns>
        public bool SendSkindetail1AutoHueChCom(bool all, AutoSetupStatus stat, byte[] com,
                                                             bool gall = true)
        {
            // The bool form for the auto-hue command. It uses the same address rule and sends the
            // caller's AutoSetupStatus as a byte.
            bool result = send_skindetail1_auto_hue_ch_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)stat, com);
            return result;
        }

        /// <summary>
        /// SendSkindetail2AutoHueChCom
        /// </summary>
        /// <param name="amod">amod</param>
        /// <param name="stat">stat</param>
        /// <param name="com">com</param>
        /// <returns>send_result</returns>
        public bool SendSkindetail2AutoHueChCom(AddressModifier amod, AutoSetupStatus stat, byte[] com=null)
        {
            // The AutoSetupStatus enum is narrowed to a byte, so only its low eight bits reach the
            // helper if its value is wider.
            bool result = send_skindetail2_auto_hue_ch_com((byte)amod, (byte)stat, com);
            return result;
        }

        /// <summary>
        /// SendSkindetail2AutoHueChCom
        /// </summary>
        /// <param name="all">all</param>
        /// <param name="stat">stat</param>
        /// <param name="com">com</param>
        /// <returns>result</returns>
        public bool SendSkindetail2AutoHueChCom(bool all, AutoSetupStatus stat, byte[] com,
                                                             bool gall = true)
        {
            // Example: (true, stat, com, false) sends CNU_SWITCH_ABS, and (false, stat, com) sends
            // 0. stat itself is unchanged either way.
            bool result = send_skindetail2_auto_hue_ch_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)stat, com);
            return result;
        }

        /// <summary>
        /// SendSkindetail3AutoHueChCom
        /// </summary>
        /// <param name="amod">amod</param>
        /// <param name="stat">stat</param>
        /// <param name="com">com</param>
        /// <returns>send_result</returns>
        public bool SendSkindetail3AutoHueChCom(AddressModifier amod, AutoSetupStatus stat, byte[] com=null)
        {
            // Channel 3 auto-hue, address form; com defaults to null.
            bool result = send_skindetail3_auto_hue_ch_com((byte)amod, (byte)stat, com);
            return result;
        }

        /// <summary>
        /// SendSkindetail3AutoHueChCom
        /// </summary>
        /// <param name="all">all</param>
        /// <param name="stat">stat</param>
        /// <param name="com">com</param>
        /// <returns>result</returns>
        public bool SendSkindetail3AutoHueChCom(bool all, AutoSetupStatus stat, byte[] com,
                                                             bool gall = true)
        {
            // This mirrors the channel 1 and 2 bool overloads. Only the helper called differs.
            bool result = send_skindetail3_auto_hue_ch_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)stat, com);
            return result;
        }

        /// <summary>
        /// SendSkindetail1GateChOnCom
        /// </summary>
        /// <param name="amod">amod</param>
        /// <param name="on_off">on_off</param>
        /// <param name="com">com</param>
        /// <returns>send_result</returns>
        public bool SendSkindetail1GateChOnCom(AddressModifier amod, bool on_off, byte[] com=null)
        {
            // The gate switch takes a raw bool on_off and no CommandModifier. That bool goes to
            // the helper without conversion.
            bool result = send_skindetail1_gate_ch_on_com((byte)amod, on_off, com);
            return result;
        }

        /// <summary>
        /// SendSkindetail1GateChOnCom
        /// </summary>
        /// <param name="all">all</param>
        /// <param name="on_off">on_off</param>
        /// <returns>result</returns>
        public bool SendSkindetail1GateChOnCom(bool all, bool on_off,
                                                             bool gall = true)
        {
            // Unlike the data commands, this bool overload has no com parameter and always passes
            // null for it. A caller who needs a com value must use the AddressModifier overload.
            bool result = send_skindetail1_gate_ch_on_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), on_off, null);
            return result;
        }

        /// <summary>
        /// SendSkindetail2GateChOnCom
        /// </summary>
        /// <param name="amod">amod</param>
        /// <param name="on_off">on_off</param>
        /// <param name="com">com</param>
        /// <returns>send_result</returns>
        public bool SendSkindetail2GateChOnCom(AddressModifier amod, bool on_off, byte[] com=null)
        {
            // The address form of gate channel 2 passes the caller's com, or null if it is
            // omitted.
            bool result = send_skindetail2_gate_ch_on_com((byte)amod, on_off, com);
            return result;
        }

        /// <summary>
        /// SendSkindetail2GateChOnCom
        /// </summary>
        /// <param name="all">all</param>
        /// <param name="on_off">on_off</param>
        /// <returns>result</returns>
        public bool SendSkindetail2GateChOnCom(bool all, bool on_off,
                                                             bool gall = true)
        {
            // The third argument is always null here, whatever the flags. Only the address byte
            // and on_off vary.
            bool result = send_skindetail2_gate_ch_on_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), on_off, null);
            return result;
        }

        /// <summary>
        /// SendSkindetail3GateChOnCom
        /// </summary>
        /// <param name="amod">amod</param>
        /// <param name="on_off">on_off</param>
        /// <param name="com">com</param>
        /// <returns>send_result</returns>
        public bool SendSkindetail3GateChOnCom(AddressModifier amod, bool on_off, byte[] com=null)
        {
            // Gate channel 3, address form; it forwards amod as a byte with on_off and com.
            bool result = send_skindetail3_gate_ch_on_com((byte)amod, on_off, com);
            return result;
        }

        /// <summary>
        /// SendSkindetail3GateChOnCom
        /// </summary>
        /// <param name="all">all</param>
        /// <param name="on_off">on_off</param>
        /// <returns>result</returns>
        public bool SendSkindetail3GateChOnCom(bool all, bool on_off,
                                                             bool gall = true)
        {
            // Trace: all = false gives address 0 and com null. all = true with default gall gives
            // 98 and com null.
            bool result = send_skindetail3_gate_ch_on_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), on_off, null);
            return result;
        }

        /// <summary>
        /// SendSkindetail1SkinDetailChOnCom
        /// </summary>
        /// <param name="amod">amod</param>
        /// <param name="on_off">on_off</param>
        /// <param name="com">com</param>
        /// <returns>send_result</returns>
        public bool SendSkindetail1SkinDetailChOnCom(AddressModifier amod, CommandModifier cmod, bool on_off, byte[] com=null)
        {
            // This switch carries a CommandModifier as well as on_off, unlike the gate switch
            // above. All three values are forwarded in the order amod, cmod, on_off, com.
            bool result = send_skindetail1_skin_detail_ch_on_com((byte)amod, (byte)cmod ,on_off, com);
            return result;
        }

        /// <summary>
        /// SendSkindetail1SkinDetailChOnCom
        /// </summary>
        /// <param name="all">all</param>
        /// <param name="on_off">on_off</param>
        /// <returns>result</returns>
        public bool SendSkindetail1SkinDetailChOnCom(bool all, CommandModifier cmod, bool on_off,
                                                             bool gall = true)
        {
            // The bool form always sends null for com. The address byte comes from the shared all
            // and gall rule.
            bool result = send_skindetail1_skin_detail_ch_on_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, on_off, null);
            return result;
        }

        /// <summary>
        /// SendSkindetail2SkinDetailChOnCom
        /// </summary>
        /// <param name="amod">amod</param>
        /// <param name="on_off">on_off</param>
        /// <param name="com">com</param>
        /// <returns>send_result</returns>
        public bool SendSkindetail2SkinDetailChOnCom(AddressModifier amod, CommandModifier cmod, bool on_off, byte[] com=null)
        {
            // Address form for channel 2; it passes the caller's com straight through.
            bool result = send_skindetail2_skin_detail_ch_on_com((byte)amod, (byte)cmod ,on_off, com);
            return result;
        }

        /// <summary>
        /// SendSkindetail2SkinDetailChOnCom
        /// </summary>
        /// <param name="all">all</param>
        /// <param name="on_off">on_off</param>
        /// <returns>result</returns>
        public bool SendSkindetail2SkinDetailChOnCom(bool all, CommandModifier cmod, bool on_off,
                                                             bool gall = true)
        {
            // com is fixed to null and cannot be supplied through this overload.
            bool result = send_skindetail2_skin_detail_ch_on_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, on_off, null);
            return result;
        }

        /// <summary>
        /// SendSkindetail3SkinDetailChOnCom
        /// </summary>
        /// <param name="amod">amod</param>
        /// <param name="on_off">on_off</param>
        /// <param name="com">com</param>
        /// <returns>send_result</returns>
        public bool SendSkindetail3SkinDetailChOnCom(AddressModifier amod, CommandModifier cmod, bool on_off, byte[] com=null)
        {
            // Channel 3 switch, address form; the helper's result is returned unchanged.
            bool result = send_skindetail3_skin_detail_ch_on_com((byte)amod, (byte)cmod ,on_off, com);
            return result;
        }

        /// <summary>
        /// SendSkindetail3SkinDetailChOnCom
        /// </summary>
        /// <param name="all">all</param>
        /// <param name="on_off">on_off</param>
        /// <returns>result</returns>
        public bool SendSkindetail3SkinDetailChOnCom(bool all, CommandModifier cmod, bool on_off,
                                                             bool gall = true)
        {
            // gall defaults to true, so SendSkindetail3SkinDetailChOnCom(true, cmod, true)
            // addresses 98 with null com.
            bool result = send_skindetail3_skin_detail_ch_on_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, on_off, null);
            return result;
        }

        /// <summary>
        /// SendSkindetailSkinDetailOnCom
        /// </summary>
        /// <param name="amod">amod</param>
        /// <param name="on_off">on_off</param>
        /// <param name="com">com</param>
        /// <returns>send_result</returns>
        public bool SendSkindetailSkinDetailOnCom(AddressModifier amod, CommandModifier cmod, bool on_off, byte[] com=null)
        {
            // This is the overall skin-detail switch, not a numbered channel. It has the same
            // argument shape as the per-channel switches.
            bool result = send_skindetail_skin_detail_on_com((byte)amod, (byte)cmod, on_off, com);
            return result;
        }

        /// <summary>
        /// SendSkindetailSkinDetailOnCom
        /// </summary>
        /// <param name="all">all</param>
        /// <param name="on_off">on_off</param>
        /// <returns>result</returns>
        public bool SendSkindetailSkinDetailOnCom(bool all, CommandModifier cmod, bool on_off,
                                                             bool gall = true)
        {
            // Bool form: null com, with the address chosen as 98, CNU_SWITCH_ABS or 0 from all and
            // gall.
            bool result = send_skindetail_skin_detail_on_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, on_off, null);
            return result;
        }

        /// <summary>
        /// SendSkindetailNaturalSkinDetailOnCom
        /// </summary>
        /// <param name="amod">amod</param>
        /// <param name="on_off">on_off</param>
        /// <param name="com">com</param>
        /// <returns>send_result</returns>
        public bool SendSkindetailNaturalSkinDetailOnCom(AddressModifier amod, CommandModifier cmod, bool on_off, byte[] com=null)
        {
            // The natural-skin-detail switch forwards amod, cmod, on_off and com in that order.
            bool result = send_skindetail_natural_skin_detail_on_com((byte)amod, (byte)cmod, on_off, com);
            return result;
        }

        /// <summary>
        /// SendSkindetailNaturalSkinDetailOnCom
        /// </summary>
        /// <param name="all">all</param>
        /// <param name="on_off">on_off</param>
        /// <returns>result</returns>
        public bool SendSkindetailNaturalSkinDetailOnCom(bool all, CommandModifier cmod, bool on_off,
                                                             bool gall = true)
        {
            // There is no com parameter, so null always reaches the helper from this overload.
            bool result = send_skindetail_natural_skin_detail_on_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, on_off, null);
            return result;
        }

        /// <summary>
        /// SendSkindetailZoomLinkOnCom
        /// </summary>
        /// <param name="amod">amod</param>
        /// <param name="on_off">on_off</param>
        /// <param name="com">com</param>
        /// <returns>send_result</returns>
        public bool SendSkindetailZoomLinkOnCom(AddressModifier amod, CommandModifier cmod, bool on_off, byte[] com=null)
        {
            // Zoom-link switch; this enables or disables the behaviour whose tele and wide values
            // are sent by the wrappers above.
            bool result = send_skindetail_zoomlink_on_com((byte)amod, (byte)cmod, on_off, com);
            return result;
        }

        /// <summary>
        /// SendSkindetailZoomLinkOnCom
        /// </summary>
        /// <param name="all">all</param>
        /// <param name="on_off">on_off</param>
        /// <returns>result</returns>
        public bool SendSkindetailZoomLinkOnCom(bool all, CommandModifier cmod, bool on_off,
                                                             bool gall = true)
        {
            // all = true with gall = false gives CNU_SWITCH_ABS, with com null.
            bool result = send_skindetail_zoomlink_on_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, on_off, null);
            return result;
        }

        /// <summary>
        /// SendSkindetailPanelClearCom
        /// </summary>
        /// <returns>send_result</returns>
        public bool SendSkindetailPanelClearCom()
        {
            // The call takes no arguments, so nothing about target or content is chosen at this
            // level.
            bool result = send_skindetail_panel_clear_com();
            // The bool returned is exactly the helper's.
            return result;
        }

        /// <summary>
        /// SendGammaStepCom
        /// </summary>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>send_result</returns>
        public bool SendGammaStepCom(AddressModifier amod, CommandModifier cmod, byte data, byte[] com = null, bool all_without_own = false)
        {
            // The gamma step data is a byte, so values are limited to 0 to 255 at compile time,
            // unlike the short data elsewhere. This overload also forwards all_without_own, which
            // defaults to false.
            bool result = send_gamma_step_com((byte)amod, (byte)cmod, data, com, all_without_own);
            return result;
        }

        /// <summary>
        /// SendGammaStepCom
        /// </summary>
        /// <param name="all">all</param>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>result</returns>
        public bool SendGammaStepCom(bool all, CommandModifier cmod, byte data, byte[] com,
                                                             bool gall = true)
        {
            // The bool overload always passes false for all_without_own. The only way to send it
            // as true is through the AddressModifier overload.
            bool result = send_gamma_step_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com, false);
            return result;
        }

        /// <summary>
        /// SendGammaRCom
        /// </summary>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>send_result</returns>
        public bool SendGammaRCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null, bool all_without_own = false)
        {
            // The red gamma value is a short forwarded unchanged, followed by com and the caller's
            // all_without_own flag.
            bool result = send_gamma_R_com((byte)amod, (byte)cmod, data, com, all_without_own);
            return result;
        }

        /// <summary>
        /// SendGammaRCom
        /// </summary>
        /// <param name="all">all</param>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>result</returns>
        public bool SendGammaRCom(bool all, CommandModifier cmod, short data, byte[] com,
                                                             bool gall = true)
        {
            // Trace: (true, cmod, 3, com) sends address 98 with all_without_own false. (false,
            // cmod, 3, com) sends 0 with the same false flag.
            bool result = send_gamma_R_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com, false);
            return result;
        }

        /// <summary>
        /// SendGammaGCom
        /// </summary>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>send_result</returns>
        public bool SendGammaGCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null, bool all_without_own = false)
        {
            // Green gamma, address form; both optional parameters default to null and false.
            bool result = send_gamma_G_com((byte)amod, (byte)cmod, data, com, all_without_own);
            return result;
        }

        /// <summary>
        /// SendGammaGCom
        /// </summary>
        /// <param name="all">all</param>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>result</returns>
        public bool SendGammaGCom(bool all, CommandModifier cmod, short data, byte[] com,
                                                             bool gall = true)
        {
            // The fifth argument is the literal false, so this overload never lets all_without_own
            // vary.
            bool result = send_gamma_G_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com, false);
            return result;
        }

        /// <summary>
        /// SendGammaBCom
        /// </summary>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>send_result</returns>
        public bool SendGammaBCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null, bool all_without_own = false)
        {
            // Blue gamma forwards five arguments: the two enum bytes, the short data, com and
            // all_without_own.
            bool result = send_gamma_B_com((byte)amod, (byte)cmod, data, com, all_without_own);
            return result;
        }

        /// <summary>
        /// SendGammaBCom
        /// </summary>
        /// <param name="all">all</param>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>result</returns>
        public bool SendGammaBCom(bool all, CommandModifier cmod, short data, byte[] com,
                                                             bool gall = true)
        {
            // The address byte follows the shared rule, and all_without_own is hard-coded false.
            bool result = send_gamma_B_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com, false);
            return result;
        }

        /// <summary>
        /// SendGammaMasterCom
        /// </summary>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>send_result</returns>
        public bool SendGammaMasterCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null, bool all_without_own = false)
        {
            // Master gamma, address form, with the same optional com and all_without_own as the
            // per-colour gamma wrappers.
            bool result = send_gamma_master_com((byte)amod, (byte)cmod, data, com, all_without_own);
            return result;
        }

        /// <summary>
        /// SendGammaMasterCom
        /// </summary>
        /// <param name="all">all</param>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>result</returns>
        public bool SendGammaMasterCom(bool all, CommandModifier cmod, short data, byte[] com,
                                                             bool gall = true)
        {
            // With all = true and gall = false, the helper sees CNU_SWITCH_ABS as the address and
            // false for all_without_own.
            bool result = send_gamma_master_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com, false);
            return result;
        }

        /// <summary>
        /// SendGammaOnCom
        /// </summary>
        /// <param name="on_off">on_off</param>
        /// <param name="com">com</param>
        /// <returns>send_result</returns>
        public bool SendGammaOnCom(AddressModifier amod, CommandModifier cmod, bool on_off, byte[] com = null, bool all_without_own = false)
        {
            // The gamma switch accepts both optional extras, com and all_without_own, and forwards
            // them with on_off.
            bool result = send_gamma_on_com((byte)amod, (byte)cmod, on_off, com, all_without_own);
            return result;
        }

        /// <summary>
        /// SendGammaOnCom
        /// </summary>
        /// <param name="all">all</param>
        /// <param name="on_off">on_off</param>
        /// <returns>result</returns>
        public bool SendGammaOnCom(bool all, CommandModifier cmod, bool on_off,
                                                             bool gall = true)
        {
            // Both extras are fixed here: com is null and all_without_own is false. Only the
            // address byte, cmod and on_off come from the caller.
            bool result = send_gamma_on_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, on_off, null, false);
            return result;
        }

        /// <summary>
        /// SendGammaPanelClearCom
        /// </summary>
        /// <returns>send_result</returns>
        public bool SendGammaPanelClearCom()
        {
            // No parameters are taken; the call simply delegates and returns.
            bool result = send_gamma_panel_clear_com();
            return result;
        }

        /// <summary>
        /// SendBlackgammaRCom
        /// </summary>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>send_result</returns>
        public bool SendBlackgammaRCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com=null)
        {
            // Black gamma red has no all_without_own parameter, unlike the gamma wrappers above.
            // Only four arguments go to its helper.
            bool result = send_blackgamma_R_com((byte)amod, (byte)cmod, data, com);
            return result;
        }

        /// <summary>
        /// SendBlackgammaRCom
        /// </summary>
        /// <param name="all">all</param>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>result</returns>
        public bool SendBlackgammaRCom(bool all, CommandModifier cmod, short data, byte[] com,
                                                             bool gall = true)
        {
            // The bool form uses the same 98, CNU_SWITCH_ABS or 0 address selection and forwards
            // com as given.
            bool result = send_blackgamma_R_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
            return result;
        }

        /// <summary>
        /// SendBlackgammaGCom
        /// </summary>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>send_result</returns>
        public bool SendBlackgammaGCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com=null)
        {
            // Green black gamma, address form; com is optional and null when omitted.
            bool result = send_blackgamma_G_com((byte)amod, (byte)cmod, data, com);
            return result;
        }

        /// <summary>
        /// SendBlackgammaGCom
        /// </summary>
        /// <param name="all">all</param>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>result</returns>
        public bool SendBlackgammaGCom(bool all, CommandModifier cmod, short data, byte[] com,
                                                             bool gall = true)
        {
            // Example: all = false gives 0, and all = true with default gall gives 98. The short
            // data is unchanged in both cases.
            bool result = send_blackgamma_G_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
            return result;
        }

        /// <summary>
        /// SendBlackgammaBCom
        /// </summary>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>send_result</returns>
        public bool SendBlackgammaBCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com=null)
        {
            // Blue black gamma forwards four arguments, with no all_without_own.
            bool result = send_blackgamma_B_com((byte)amod, (byte)cmod, data, com);
            return result;
        }

        /// <summary>
        /// SendBlackgammaBCom
        /// </summary>
        /// <param name="all">all</param>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>result</returns>
        public bool SendBlackgammaBCom(bool all, CommandModifier cmod, short data, byte[] com,
                                                             bool gall = true)
        {
            // com must be written explicitly before gall can be overridden, because of the
            // parameter order.
            bool result = send_blackgamma_B_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
            return result;
        }

        /// <summary>
        /// SendBlackgammaMasterCom
        /// </summary>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>send_result</returns>
        public bool SendBlackgammaMasterCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com=null)
        {
            // Master black gamma, address form; it passes the helper's bool straight back.
            bool result = send_blackgamma_master_com((byte)amod, (byte)cmod, data, com);
            return result;
        }

        /// <summary>
        /// SendBlackgammaMasterCom
        /// </summary>
        /// <param name="all">all</param>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>result</returns>
        public bool SendBlackgammaMasterCom(bool all, CommandModifier cmod, short data, byte[] com,
                                                             bool gall = true)
        {
            // The address byte is computed once from all and gall, then cast, before the helper
            // call.
            bool result = send_blackgamma_master_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
            return result;
        }

        /// <summary>
        /// SendBlackgammaOnCom
        /// </summary>
        /// <param name="on_off">on_off</param>
        /// <param name="com">com</param>
        /// <returns>send_result</returns>
        public bool SendBlackgammaOnCom(AddressModifier amod, CommandModifier cmod, bool on_off, byte[] com=null)
        {
            // The black gamma switch has no all_without_own, which differs from the gamma switch
            // above.
            bool result = send_blackgamma_on_com((byte)amod, (byte)cmod, on_off, com);
            return result;
        }

        /// <summary>
        /// SendBlackgammaOnCom
        /// </summary>
        /// <param name="all">all</param>
        /// <param name="on_off">on_off</param>
        /// <returns>result</returns>
        public bool SendBlackgammaOnCom(bool all, CommandModifier cmod, bool on_off,
                                                             bool gall = true)
        {
            // com is always null from this overload, and the address byte follows the shared rule.
            bool result = send_blackgamma_on_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, on_off, null);
            return result;
        }

        /// <summary>
        /// SendBlackgammaRgbRangeCom
        /// </summary>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>send_result</returns>
        public bool SendBlackgammaRgbRangeCom(AddressModifier amod, CommandModifier cmod, byte data, byte[] com=null)
        {
            // The range value is a byte, not a short, so callers are held to 0 to 255 by the
            // parameter type.
            bool result = send_blackgamma_rgb_range_com((byte)amod, (byte)cmod, data, com);
            return result;
        }

        /// <summary>
        /// SendBlackgammaRgbRangeCom
        /// </summary>
        /// <param name="all">all</param>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>result</returns>
        public bool SendBlackgammaRgbRangeCom(bool all, CommandModifier cmod, byte data, byte[] com,
                                                             bool gall = true)
        {
            // The bool form forwards the byte data and com, with the address chosen by the flags.
            bool result = send_blackgamma_rgb_range_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
            return result;
        }

        /// <summary>
        /// SendBlackgammaPanelClearCom
        /// </summary>
        /// <returns>send_result</returns>
        public bool SendBlackgammaPanelClearCom()
        {
            // Takes no arguments and delegates directly.
            bool result = send_blackgamma_panel_clear_com();
            return result;
        }

        /// <summary>
        /// SendKneeMaxOnCom
        /// </summary>
        /// <param name="on_off">on_off</param>
        /// <param name="com">com</param>
        /// <returns>send_result</returns>
        public bool SendKneeMaxOnCom(AddressModifier amod, CommandModifier cmod, bool on_off, byte[] com = null, bool all_without_own = false)
        {
            // The knee-max switch forwards both optional extras from the caller, defaulting to
            // null and false.
            bool result = send_knee_max_on_com((byte)amod, (byte)cmod, on_off, com, all_without_own);
            return result;
        }

        /// <summary>
        /// SendKneeMaxOnCom
        /// </summary>
        /// <param name="all">all</param>
        /// <param name="on_off">on_off</param>
        /// <returns>result</returns>
        public bool SendKneeMaxOnCom(bool all, CommandModifier cmod, bool on_off,
                                                             bool gall = true)
        {
            // null com and false all_without_own are fixed here. For example, (true, cmod, true)
            // sends address 98 with those two fixed values.
            bool result = send_knee_max_on_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, on_off, null, false);
            return result;
        }

        /// <summary>
        /// SendKneeOnCom
        /// </summary>
        /// <param name="on_off">on_off</param>
        /// <param name="com">com</param>
        /// <returns>send_result</returns>
        public bool SendKneeOnCom(AddressModifier amod, CommandModifier cmod, bool on_off, byte[] com = null, bool all_without_own = false)
        {
            // Knee switch, address form, with the same five-argument shape as the knee-max switch.
            bool result = send_knee_on_com((byte)amod, (byte)cmod, on_off, com, all_without_own);
            return result;
        }

        /// <summary>
        /// SendKneeOnCom
        /// </summary>
        /// <param name="all">all</param>
        /// <param name="on_off">on_off</param>
        /// <returns>result</returns>
        public bool SendKneeOnCom(bool all, CommandModifier cmod, bool on_off,
                                                             bool gall = true)
        {
            // The bool form never passes a com or a true all_without_own.
            bool result = send_knee_on_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, on_off, null, false);
            return result;
        }

        /// <summary>
        /// SendKneePanelClearCom
        /// </summary>
        /// <returns>send_result</returns>
        public bool SendKneePanelClearCom()
        {
            // Takes no parameters; the result is the helper's.
            bool result = send_knee_panel_clear_com();
            return result;
        }

        /// <summary>
        /// SendKneepointRCom
        /// </summary>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>send_result</returns>
        public bool SendKneepointRCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null, bool all_without_own = false)
        {
            // Red knee point data is a short and goes on unchanged, together with com and
            // all_without_own.
            bool result = send_kneepoint_R_com((byte)amod, (byte)cmod, data, com, all_without_own);
            return result;
        }

        /// <summary>
        /// SendKneepointRCom
        /// </summary>
        /// <param name="all">all</param>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>result</returns>
        public bool SendKneepointRCom(bool all, CommandModifier cmod, short data, byte[] com,
                                                             bool gall = true)
        {
            // all_without_own is always false from this overload. The address byte is 98,
            // CNU_SWITCH_ABS or 0.
            bool result = send_kneepoint_R_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com, false);
            return result;
        }

        /// <summary>
        /// SendKneepointGCom
        /// </summary>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>send_result</returns>
        public bool SendKneepointGCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null, bool all_without_own = false)
        {
            // Green knee point, address form; both extras are optional.
            bool result = send_kneepoint_G_com((byte)amod, (byte)cmod, data, com, all_without_own);
            return result;
        }

        /// <summary>
        /// SendKneepointGCom
        /// </summary>
        /// <param name="all">all</param>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>result</returns>
        public bool SendKneepointGCom(bool all, CommandModifier cmod, short data, byte[] com,
                                                             bool gall = true)
        {
            // Trace: all = true, gall = false gives CNU_SWITCH_ABS, with the caller's com and a
            // fixed false.
            bool result = send_kneepoint_G_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com, false);
            return result;
        }

        /// <summary>
        /// SendKneepointBCom
        /// </summary>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>send_result</returns>
        public bool SendKneepointBCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null, bool all_without_own = false)
        {
            // Blue knee point forwards the caller's all_without_own, which is only reachable
            // through this overload.
            bool result = send_kneepoint_B_com((byte)amod, (byte)cmod, data, com, all_without_own);
            return result;
        }

        /// <summary>
        /// SendKneepointBCom
        /// </summary>
        /// <param name="all">all</param>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>result</returns>
        public bool SendKneepointBCom(bool all, CommandModifier cmod, short data, byte[] com,
                                                             bool gall = true)
        {
            // This is the same address rule as every bool overload in the class, with false for
            // the last argument.
            bool result = send_kneepoint_B_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com, false);
            return result;
        }

        /// <summary>
        /// SendKneepointMasterCom
        /// </summary>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>send_result</returns>
        public bool SendKneepointMasterCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null, bool all_without_own = false)
        {
            // Master knee point, address form; it forwards five arguments unchanged.
            bool result = send_kneepoint_master_com((byte)amod, (byte)cmod, data, com, all_without_own);
            return result;
        }

        /// <summary>
        /// SendKneepointMasterCom
        /// </summary>
        /// <param name="all">all</param>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>result</returns>
        public bool SendKneepointMasterCom(bool all, CommandModifier cmod, short data, byte[] com,
                                                             bool gall = true)
        {
            // Example: (false, cmod, 100, null) sends address 0, data 100, null com and false.
            bool result = send_kneepoint_master_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com, false);
            return result;
        }

        /// <summary>
        /// SendKneeslopeRCom
        /// </summary>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>send_result</returns>
        public bool SendKneeslopeRCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null, bool all_without_own = false)
        {
            // Red knee slope forwards its short data and both extras without change.
            bool result = send_kneeslope_R_com((byte)amod, (byte)cmod, data, com, all_without_own);
            return result;
        }

        /// <summary>
        /// SendKneeslopeRCom
        /// </summary>
        /// <param name="all">all</param>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>result</returns>
        public bool SendKneeslopeRCom(bool all, CommandModifier cmod, short data, byte[] com,
                                                             bool gall = true)
        {
            // all_without_own is hard-coded false, so this overload cannot exclude anything by
            // that flag.
            bool result = send_kneeslope_R_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com, false);
            return result;
        }

        /// <summary>
        /// SendKneeslopeGCom
        /// </summary>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>send_result</returns>
        public bool SendKneeslopeGCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com=null, bool all_without_own = false)
        {
            // Green knee slope, address form; com defaults to null and all_without_own to false.
            bool result = send_kneeslope_G_com((byte)amod, (byte)cmod, data, com, all_without_own);
            return result;
        }

        /// <summary>
        /// SendKneeslopeGCom
        /// </summary>
        /// <param name="all">all</param>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>result</returns>
        public bool SendKneeslopeGCom(bool all, CommandModifier cmod, short data, byte[] com,
                                                             bool gall = true)
        {
            // The address byte is chosen from the flags, and com is passed as the caller gave it.
            bool result = send_kneeslope_G_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com, false);
            return result;
        }

        /// <summary>
        /// SendKneeslopeBCom
        /// </summary>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>send_result</returns>
        public bool SendKneeslopeBCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null, bool all_without_own = false)
        {
            // Blue knee slope forwards five arguments, with the enum values narrowed to bytes.
            bool result = send_kneeslope_B_com((byte)amod, (byte)cmod, data, com, all_without_own);
            return result;
        }

        /// <summary>
        /// SendKneeslopeBCom
        /// </summary>
        /// <param name="all">all</param>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>result</returns>
        public bool SendKneeslopeBCom(bool all, CommandModifier cmod, short data, byte[] com,
                                                             bool gall = true)
        {
            // With default gall and all = true, the helper receives 98.
            bool result = send_kneeslope_B_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com, false);
            return result;
        }

        /// <summary>
        /// SendKneeslopeMasterCom
        /// </summary>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>send_result</returns>
        public bool SendKneeslopeMasterCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null, bool all_without_own = false)
        {
            // Master knee slope, address form; it returns the helper's bool.
            bool result = send_kneeslope_master_com((byte)amod, (byte)cmod, data, com, all_without_own);
            return result;
        }

        /// <summary>
        /// SendKneeslopeMasterCom
        /// </summary>
        /// <param name="all">all</param>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>result</returns>
        public bool SendKneeslopeMasterCom(bool all, CommandModifier cmod, short data, byte[] com,
                                                             bool gall = true)
        {
            // The fifth argument is fixed to false, as in the other knee bool overloads.
            bool result = send_kneeslope_master_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com, false);
            return result;
        }

        /// <summary>
        /// SendAutoKneeOnCom
        /// </summary>
        /// <param name="on_off">on_off</param>
        /// <param name="com">com</param>
        /// <returns>send_result</returns>
        public bool SendAutoKneeOnCom(AddressModifier amod, CommandModifier cmod, bool on_off, byte[] com = null, bool all_without_own = false)
        {
            // The auto-knee switch takes both optional extras and forwards them with on_off.
            bool result = send_autoknee_on_com((byte)amod, (byte)cmod, on_off, com, all_without_own);
            return result;
        }

        /// <summary>
        /// SendAutoKneeOnCom
        /// </summary>
        /// <param name="all">all</param>
        /// <param name="on_off">on_off</param>
        /// <returns>result</returns>
        public bool SendAutoKneeOnCom(bool all, CommandModifier cmod, bool on_off,
                                                             bool gall = true)
        {
            // com is null and all_without_own is false here. Only the address byte, cmod and
            // on_off vary.
            bool result = send_autoknee_on_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod ,on_off, null, false);
            return result;
        }

        /// <summary>
        /// SendAutokneePointLimitCom
        /// </summary>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>send_result</returns>
        public bool SendAutokneePointLimitCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null, bool all_without_own = false)
        {
            // Point-limit data is a short forwarded unchanged, along with com and all_without_own.
            bool result = send_autoknee_point_limit_com((byte)amod, (byte)cmod, data, com, all_without_own);
            return result;
        }

        /// <summary>
        /// SendAutokneePointLimitCom
        /// </summary>
        /// <param name="all">all</param>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>result</returns>
        public bool SendAutokneePointLimitCom(bool all, CommandModifier cmod, short data, byte[] com,
                                                             bool gall = true)
        {
            // Trace: all = true, gall = false gives CNU_SWITCH_ABS, and all = false gives 0. The
            // last argument is always false.
            bool result = send_autoknee_point_limit_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com, false);
            return result;
        }

        /// <summary>
        /// SendAutokneeAdaptiveOnCom
        /// </summary>
        /// <param name="on_off">on_off</param>
        /// <param name="com">com</param>
        /// <returns>send_result</returns>
        public bool SendAutokneeAdaptiveOnCom(AddressModifier amod, CommandModifier cmod, bool on_off, byte[] com=null)
        {
            // The adaptive switch has no all_without_own, unlike the other auto-knee wrappers.
            // Four arguments go to its helper.
            bool result = send_autoknee_adaptive_on_com((byte)amod, (byte)cmod, on_off, com);
            return result;
        }

        /// <summary>
        /// SendAutokneeAdaptiveOnCom
        /// </summary>
        /// <param name="all">all</param>
        /// <param name="on_off">on_off</param>
        /// <returns>result</returns>
        public bool SendAutokneeAdaptiveOnCom(bool all, CommandModifier cmod, bool on_off,
                                                             bool gall = true)
        {
            // The bool form passes null com and the address byte chosen by the shared rule.
            bool result = send_autoknee_adaptive_on_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, on_off, null);
            return result;
        }

        /// <summary>
        /// SendAutokneeSlopeCom
        /// </summary>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>send_result</returns>
        public bool SendAutokneeSlopeCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null, bool all_without_own = false)
        {
            // Auto-knee slope, address form; both extras default when omitted.
            bool result = send_autoknee_slope_com((byte)amod, (byte)cmod, data, com, all_without_own);
            return result;
        }

        /// <summary>
        /// SendAutokneeSlopeCom
        /// </summary>
        /// <param name="all">all</param>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>result</returns>
        public bool SendAutokneeSlopeCom(bool all, CommandModifier cmod, short data, byte[] com,
                                                             bool gall = true)
        {
            // all_without_own is fixed false, and com comes from the caller.
            bool result = send_autoknee_slope_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com, false);
            return result;
        }

        /// <summary>
        /// SendSoftKneeOnCom
        /// </summary>
        /// <param name="on_off">on_off</param>
        /// <param name="com">com</param>
        /// <returns>send_result</returns>
        public bool SendSoftKneeOnCom(AddressModifier amod, CommandModifier cmod, bool on_off, byte[] com = null, bool all_without_own = false)
        {
            // The soft-knee switch forwards on_off with optional com and all_without_own.
            bool result = send_soft_knee_on_com((byte)amod, (byte)cmod, on_off, com, all_without_own);
            return result;
        }

        /// <summary>
        /// SendSoftKneeOnCom
        /// </summary>
        /// <param name="all">all</param>
        /// <param name="on_off">on_off</param>
        /// <returns>result</returns>
        public bool SendSoftKneeOnCom(bool all, CommandModifier cmod, bool on_off,
                                                             bool gall = true)
        {
            // Example: (true, cmod, false) sends 98 with on_off false, null com and false for the
            // last argument.
            bool result = send_soft_knee_on_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, on_off, null, false);
            return result;
        }

        /// <summary>
        /// SendSoftKneeRadiusCom
        /// </summary>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>send_result</returns>
        public bool SendSoftKneeRadiusCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null, bool all_without_own = false)
        {
            // Radius data is a short passed on with no range check in this layer.
            bool result = send_soft_knee_radius_com((byte)amod, (byte)cmod, data, com, all_without_own);
            return result;
        }

        /// <summary>
        /// SendSoftKneeRadiusCom
        /// </summary>
        /// <param name="all">all</param>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>result</returns>
        public bool SendSoftKneeRadiusCom(bool all, CommandModifier cmod, short data, byte[] com,
                                                             bool gall = true)
        {
            // The address byte follows the shared flag rule, and all_without_own is false.
            bool result = send_soft_knee_radius_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com, false);
            return result;
        }

        /// <summary>
        /// SendKneesatOnCom
        /// </summary>
        /// <param name="on_off">on_off</param>
        /// <param name="com">com</param>
        /// <returns>send_result</returns>
        public bool SendKneesatOnCom(AddressModifier amod, CommandModifier cmod, bool on_off, byte[] com = null, bool all_without_own = false)
        {
            // The knee-saturation switch forwards five arguments, including the caller's
            // all_without_own.
            bool result = send_kneesat_on_com((byte)amod, (byte)cmod, on_off, com, all_without_own);
            return result;
        }

        /// <summary>
        /// SendKneesatOnCom
        /// </summary>
        /// <param name="all">all</param>
        /// <param name="on_off">on_off</param>
        /// <returns>result</returns>
        public bool SendKneesatOnCom(bool all, CommandModifier cmod, bool on_off,
                                                             bool gall = true)
        {
            // null com and false all_without_own are fixed, so only the address, cmod and on_off
            // vary.
            bool result = send_kneesat_on_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, on_off, null, false);
            return result;
        }

        /// <summary>
        /// SendKneesatCom
        /// </summary>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>send_result</returns>
        public bool SendKneesatCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null, bool all_without_own = false)
        {
            // The knee-saturation level is a short forwarded as is, with optional com and
            // all_without_own.
            bool result = send_kneesat_com((byte)amod, (byte)cmod, data, com, all_without_own);
            return result;
        }

        /// <summary>
        /// SendKneesatCom
        /// </summary>
        /// <param name="all">all</param>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>result</returns>
        public bool SendKneesatCom(bool all, CommandModifier cmod, short data, byte[] com,
                                                             bool gall = true)
        {
            // all = false gives address 0 regardless of gall, and the last argument is always
            // false.
            bool result = send_kneesat_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com, false);
            return result;
        }

        /// <summary>
        /// SendMatrixRGCom
        /// </summary>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>send_result</returns>
        public bool SendMatrixRGCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com=null)
        {
            // Matrix coefficients carry no all_without_own parameter, so four arguments reach the
            // helper. The short data goes unchanged.
            bool result = send_matrix_RG_com((byte)amod, (byte)cmod, data, com);
            return result;
        }

        /// <summary>
        /// SendMatrixRGCom
        /// </summary>
        /// <param name="all">all</param>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>result</returns>
        public bool SendMatrixRGCom(bool all, CommandModifier cmod, short data, byte[] com,
                                                             bool gall = true)
        {
            // Trace: (true, cmod, -20, com, false) sends CNU_SWITCH_ABS with data -20. A negative
            // short passes through untouched.
            bool result = send_matrix_RG_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
            return result;
        }

        /// <summary>
        /// SendMatrixGBCom
        /// </summary>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>send_result</returns>
        public bool SendMatrixGBCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com=null)
        {
            // Matrix GB, address form; com is optional.
            bool result = send_matrix_GB_com((byte)amod, (byte)cmod, data, com);
            return result;
        }

        /// <summary>
        /// SendMatrixGBCom
        /// </summary>
        /// <param name="all">all</param>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>result</returns>
        public bool SendMatrixGBCom(bool all, CommandModifier cmod, short data, byte[] com,
                                                             bool gall = true)
        {
            // The address byte is 98 only when both all and gall are true.
            bool result = send_matrix_GB_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
            return result;
        }

        /// <summary>
        /// SendMatrixBRCom
        /// </summary>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>send_result</returns>
        public bool SendMatrixBRCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com=null)
        {
            // Matrix BR forwards the enum bytes, the short data and com.
            bool result = send_matrix_BR_com((byte)amod, (byte)cmod, data, com);
            return result;
        }

        /// <summary>
        /// SendMatrixBRCom
        /// </summary>
        /// <param name="all">all</param>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>result</returns>
        public bool SendMatrixBRCom(bool all, CommandModifier cmod, short data, byte[] com,
                                                             bool gall = true)
        {
            // com must be given before gall can be overridden, since gall comes last.
            bool result = send_matrix_BR_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
            return result;
        }

        /// <summary>
        /// SendMatrixRBCom
        /// </summary>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>send_result</returns>
        public bool SendMatrixRBCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com=null)
        {
            // Matrix RB, address form; it returns the helper's bool.
            bool result = send_matrix_RB_com((byte)amod, (byte)cmod, data, com);
            return result;
        }

        /// <summary>
        /// SendMatrixRBCom
        /// </summary>
        /// <param name="all">all</param>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>result</returns>
        public bool SendMatrixRBCom(bool all, CommandModifier cmod, short data, byte[] com,
                                                             bool gall = true)
        {
            // With all = true and gall left at its default, the address byte is 98.
            bool result = send_matrix_RB_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
            return result;
        }

        /// <summary>
        /// SendMatrixGRCom
        /// </summary>
        /// <param name="data">data</param>
        /// <param name="com">com</param>
        /// <returns>send_result</returns>
        public bool SendMatrixGRCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com=null)
        {
            // Matrix GR, address form; the short data and com go to the helper unchanged.
            bool result = send_matrix_GR_com((byte)amod, (byte)cmod, data, com);
            // The result is passed back exactly as send_matrix_GR_com returned it.
            return result;
        }
    }
}
