/*
 * Turns camera settings into outgoing commands, mostly by casting enum arguments to bytes and
 * passing them to lower-level helpers whose result is returned unchanged. Most settings have two
 * overloads. One takes an explicit AddressModifier. The other derives it from the all/gall flags
 * with the same three-way choice. The shutter methods do more: they check the slot that CameraNo
 * selects in CnaValueArray, then send the SLS, ECS and shutter switches in a fixed order, either
 * through one shared buffer or one helper call each. The rest covers file-transfer calls,
 * command-length lookup and character-pattern text, where bars text is sent only for rows whose
 * cached value differs.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Threading;

namespace Telririx.Common.CnaClassLibrary
{
    /// <summary>
    /// Cnalib クラス
    /// </summary>
    public partial class Cnalib : INotifyPropertyChanged
    {
        #region Send command

        #region Filter 5600k

        /// <summary>
        /// Explicit-address form: amod and cmod are cast to their byte values, and com (null by
        /// default) is handed to the helper as is.
        /// </summary>
        public bool SendFilter5600kOnCom(AddressModifier amod, CommandModifier cmod, bool on_off, byte[] com = null)
        {
            return (send_filter_5600k_on_com((Byte)amod, (Byte)cmod, on_off, com));
        }

        /// <summary>
        /// Flag form: the address comes from all/gall, and com is always null here, so no caller
        /// buffer can be supplied.
        /// </summary>
        public bool SendFilter5600kOnCom(bool all, CommandModifier cmod, bool on_off, bool gall = true)
        {
            // Address choice used by every flag overload: all=true, gall=true gives ADR_BROADCAST;
            // all=true, gall=false gives ADR_SEL_BROADCAST; all=false gives NONE whatever gall is.
            byte am = (all && gall) ? (byte)AddressModifier.ADR_BROADCAST : all ? (byte)AddressModifier.ADR_SEL_BROADCAST : (byte)AddressModifier.NONE;
            return (send_filter_5600k_on_com(am, (Byte)cmod, on_off, null));
        }

        #endregion

        #region Iris

        /// <summary>
        /// Passes the signed 16-bit iris value through unchanged; no range check happens at this
        /// level.
        /// </summary>
        public bool SendIrisCom(AddressModifier amod, CommandModifier cmod, Int16 data, Byte[] com = null)
        {
            return (send_iris_com((Byte)amod, (Byte)cmod, data, com));
        }

        /// <summary>
        /// Unlike the on/off flag overloads, this one has no default for com, so callers must pass
        /// a buffer or an explicit null.
        /// </summary>
        public bool SendIrisCom(bool all, CommandModifier cmod, Int16 data, Byte[] com, bool gall = true)
        {
            byte am = (all && gall) ? (byte)AddressModifier.ADR_BROADCAST : all ? (byte)AddressModifier.ADR_SEL_BROADCAST : (byte)AddressModifier.NONE;
            return (send_iris_com(am, (Byte)cmod, data, com));
        }

        /// <summary>
        /// Same forwarding pattern as the filter switch; on_off is passed as a bool, not converted
        /// to a byte here.
        /// </summary>
        public bool SendIrisAutoIrisOnCom(AddressModifier amod, CommandModifier cmod, bool on_off, Byte[] com = null)
        {
            return (send_iris_auto_iris_on_com((Byte)amod, (Byte)cmod, on_off, com));
        }

        /// <summary>
        /// Flag form of the auto-iris switch; com is fixed to null.
        /// </summary>
        public bool SendIrisAutoIrisOnCom(bool all, CommandModifier cmod, bool on_off, bool gall = true)
        {
            byte am = (all && gall) ? (byte)AddressModifier.ADR_BROADCAST : all ? (byte)AddressModifier.ADR_SEL_BROADCAST : (byte)AddressModifier.NONE;
            return (send_iris_auto_iris_on_com(am, (Byte)cmod, on_off, null));
        }

        /// <summary>
        /// Takes no address or modifier; the helper decides the target alone.
        /// </summary>
        public bool SendIrisPanelClearCom()
        {
            return (send_iris_panel_clear_com());
        }

        #endregion

        #region Lens extender

        /// <summary>
        /// The lens-extender value is a single byte and is passed untouched along with the cast
        /// modifiers.
        /// </summary>
        public bool SendLensExtenderCom(AddressModifier amod, CommandModifier cmod, Byte data, Byte[] com = null)
        {
            return (send_lens_extender_com((Byte)amod, (Byte)cmod, data, com));
        }

        /// <summary>
        /// Flag form; com has no default value, matching the other data-carrying flag overloads.
        /// </summary>
        public bool SendLensExtenderCom(bool all, CommandModifier cmod, Byte data, Byte[] com, bool gall = true)
        {
            byte am = (all && gall) ? (byte)AddressModifier.ADR_BROADCAST : all ? (byte)AddressModifier.ADR_SEL_BROADCAST : (byte)AddressModifier.NONE;
            return (send_lens_extender_com(am, (Byte)cmod, data, com));
        }

        #endregion

        #region Digital Extender

        /// <summary>
        /// Digital-extender counterpart of the lens-extender pair, with the same byte payload and
        /// buffer handling.
        /// </summary>
        public bool SendDigitalExtenderCom(AddressModifier amod, CommandModifier cmod, Byte data, Byte[] com = null)
        {
            return (send_digital_extender_com((Byte)amod, (Byte)cmod, data, com));
        }

        /// <summary>
        /// Flag form of the digital extender; the address comes from all/gall as in every other
        /// flag overload.
        /// </summary>
        public bool SendDigitalExtenderCom(bool all, CommandModifier cmod, Byte data, Byte[] com, bool gall = true)
        {
            byte am = (all && gall) ? (byte)AddressModifier.ADR_BROADCAST : all ? (byte)AddressModifier.ADR_SEL_BROADCAST : (byte)AddressModifier.NONE;
            return (send_digital_extender_com(am, (Byte)cmod, data, com));
        }
        #endregion

        #region Shutter

        /// <summary>
        /// Flips ShutterAngleOn and returns the new state, so two calls in a row bring back the
        /// original value; no command is sent.
        /// </summary>
        public bool SetShutterAngleOn()
        {
            ShutterAngleOn = !ShutterAngleOn;
            return (ShutterAngleOn);
        }

        /// <summary>
        /// Low-level shutter switch with caller-chosen address and modifier, with no camera-slot
        /// check, unlike the flag overloads below.
        /// </summary>
        public bool SendShutterOnCom(AddressModifier amod, CommandModifier cmod, bool on_off, Byte[] com = null)
        {
            return (send_shutter_on_com((Byte)amod, (Byte)cmod, on_off, com));
        }

        /// <summary>
        /// Accepts only CameraNo values 0 through 96, and only when that slot's Shutter and
        /// ShutterOn entries are valid. CameraNo.m_valid itself is not checked here, unlike in
        /// SendShutterModeCom.
        /// </summary>
        public bool SendShutterOnCom(bool all, bool on_off, bool gall = true)
        {
            // Unit Number範囲外
            if ((CameraNo.m_value < 0) || (CameraNo.m_value > 96))
            {
                // Returns before any buffer is built, so nothing is sent for an out-of-range unit.
                return (false);
            }
            // 該当カメラがない
            if (CnaValueArray[CameraNo.m_value].Shutter.m_valid == false
                || CnaValueArray[CameraNo.m_value].ShutterOn.m_valid == false)
            {
                // Wrong Unit Number
                return (false);
            }

            // Same all/gall rule as the byte-typed overloads, kept as the enum and cast at each
            // call.
            AddressModifier amod = (all && gall) ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            // One buffer, one byte larger than MAX_COMMAND_LENGTH, is shared by all helper calls
            // below, and its first byte starts at 0.
            Byte[] buf = new Byte[MAX_COMMAND_LENGTH + 1];
            buf[0] = 0;

            // Turning on sends SLS off, then ECS off, then shutter on, with CM_ABS in each.
            // Turning off sends only shutter off, leaving the SLS and ECS switches as they were.
            if (on_off)
            {
                send_shutter_sls_on_com((Byte)amod, (Byte)(CommandModifier.CM_ABS), false, buf);
                send_shutter_ecs_on_com((Byte)amod, (Byte)(CommandModifier.CM_ABS), false, buf);
                send_shutter_on_com((Byte)amod, (Byte)(CommandModifier.CM_ABS), true, buf);
            }
            else
            {
                send_shutter_on_com((Byte)amod, (Byte)(CommandModifier.CM_ABS), false, buf);
            }
            // The helpers' bool results are not read. Whether anything goes out depends only on
            // buf[0] having moved away from 0 after the calls.
            if (buf[0] != 0)
            {
                // Sends the shared buffer once. Only this send can make the method return false
                // after the slot checks pass; an untouched buffer returns true without sending.
                if (SendCom(buf) == false)
                {
                    return (false);
                }
            }
            return (true);
        }

        /// <summary>
        /// Toggle form. It repeats the slot checks, then asks to switch on when the cached
        /// ShutterMode is not SHUTTER and to switch off when it is.
        /// </summary>
        public bool SendShutterOnCom(bool all, bool gall = true)
        {
            if ((CameraNo.m_value < 0) || (CameraNo.m_value > 96))
            {
                return (false);
            }
            if (CnaValueArray[CameraNo.m_value].Shutter.m_valid == false
                || CnaValueArray[CameraNo.m_value].ShutterOn.m_valid == false)
            {
                // Wrong Unit Number
                return (false);
            }

            // Example: ShutterMode is SLS, so on_off is true, and the overload above sends SLS
            // off, ECS off and shutter on through one buffer.
            return (SendShutterOnCom(all, CnaValueArray[CameraNo.m_value].ShutterMode != ShutterModeType.SHUTTER, gall));
        }

        /// <summary>
        /// Low-level SLS switch with no slot check and the caller's modifier.
        /// </summary>
        public bool SendShutterSlsOnCom(AddressModifier amod, CommandModifier cmod, bool on_off, Byte[] com = null)
        {
            return (send_shutter_sls_on_com((Byte)amod, (Byte)cmod, on_off, com));
        }

        /// <summary>
        /// Same structure as the shutter flag overload, but it validates the ShutterSls and
        /// ShutterSlsOn entries instead of Shutter and ShutterOn.
        /// </summary>
        public bool SendShutterSlsOnCom(bool all, bool on_off, bool gall = true)
        {
            if ((CameraNo.m_value < 0) || (CameraNo.m_value > 96))
            {
                return (false);
            }
            if (CnaValueArray[CameraNo.m_value].ShutterSls.m_valid == false
                || CnaValueArray[CameraNo.m_value].ShutterSlsOn.m_valid == false)
            {
                // Wrong Unit Number
                return (false);
            }

            AddressModifier amod = (all && gall) ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            Byte[] buf = new Byte[MAX_COMMAND_LENGTH + 1];
            buf[0] = 0;

            // Turning on sends SLS on, ECS off and the main shutter on, so SLS and ECS are never
            // both requested on. Turning off sends only shutter off, not SLS off.
            if (on_off)
            {
                send_shutter_sls_on_com((Byte)amod, (Byte)(CommandModifier.CM_ABS), true, buf);
                send_shutter_ecs_on_com((Byte)amod, (Byte)(CommandModifier.CM_ABS), false, buf);
                send_shutter_on_com((Byte)amod, (Byte)(CommandModifier.CM_ABS), true, buf);
            }
            else
            {
                send_shutter_on_com((Byte)amod, (Byte)(CommandModifier.CM_ABS), false, buf);
            }
            // As above, the combined buffer is sent only if its first byte was changed by the
            // helper calls.
            if (buf[0] != 0)
            {
                if (SendCom(buf) == false)
                {
                    return (false);
                }
            }
            return (true);
        }

        /// <summary>
        /// Toggle form for SLS: it switches on unless the cached mode is already SLS, in which case
        /// it sends the shutter-off path.
        /// </summary>
        public bool SendShutterSlsOnCom(bool all, bool gall = true)
        {
            if ((CameraNo.m_value < 0) || (CameraNo.m_value > 96))
            {
                return (false);
            }
            if (CnaValueArray[CameraNo.m_value].ShutterSls.m_valid == false
                || CnaValueArray[CameraNo.m_value].ShutterSlsOn.m_valid == false)
            {
                // Wrong Unit Number
                return (false);
            }

            // Example: a cached mode of OFF gives on_off=true; a cached mode of SLS gives
            // on_off=false, which sends only the shutter-off command.
            return (SendShutterSlsOnCom(all, CnaValueArray[CameraNo.m_value].ShutterMode != ShutterModeType.SLS, gall));
        }

        /// <summary>
        /// Low-level ECS switch; no slot validation and the caller's modifier.
        /// </summary>
        public bool SendShutterEcsOnCom(AddressModifier amod, CommandModifier cmod, bool on_off, Byte[] com = null)
        {
            return (send_shutter_ecs_on_com((Byte)amod, (Byte)cmod, on_off, com));
        }

        /// <summary>
        /// Checks the ShutterEcs and ShutterEcsOn slot entries before building the shared buffer.
        /// </summary>
        public bool SendShutterEcsOnCom(bool all, bool on_off, bool gall = true)
        {
            if ((CameraNo.m_value < 0) || (CameraNo.m_value > 96))
            {
                return (false);
            }
            if (CnaValueArray[CameraNo.m_value].ShutterEcs.m_valid == false
                || CnaValueArray[CameraNo.m_value].ShutterEcsOn.m_valid == false)
            {
                // Wrong Unit Number
                return (false);
            }

            AddressModifier amod = (all && gall) ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            Byte[] buf = new Byte[MAX_COMMAND_LENGTH + 1];
            buf[0] = 0;

            // Turning on sends SLS off, ECS on and the main shutter on; turning off sends only
            // shutter off.
            if (on_off)
            {
                send_shutter_sls_on_com((Byte)amod, (Byte)(CommandModifier.CM_ABS), false, buf);
                send_shutter_ecs_on_com((Byte)amod, (Byte)(CommandModifier.CM_ABS), true, buf);
                send_shutter_on_com((Byte)amod, (Byte)(CommandModifier.CM_ABS), true, buf);
            }
            else
            {
                send_shutter_on_com((Byte)amod, (Byte)(CommandModifier.CM_ABS), false, buf);
            }
            if (buf[0] != 0)
            {
                if (SendCom(buf) == false)
                {
                    return (false);
                }
            }
            return (true);
        }

        /// <summary>
        /// Toggle form for ECS, decided by whether the cached ShutterMode is ECS.
        /// </summary>
        public bool SendShutterEcsOnCom(bool all, bool gall = true)
        {
            if ((CameraNo.m_value < 0) || (CameraNo.m_value > 96))
            {
                return (false);
            }
            if (CnaValueArray[CameraNo.m_value].ShutterEcs.m_valid == false
                || CnaValueArray[CameraNo.m_value].ShutterEcsOn.m_valid == false)
            {
                // Wrong Unit Number
                return (false);
            }

            // Example: a cached mode of SHUTTER gives on_off=true, so ECS is switched on and SLS
            // off in one send.
            return (SendShutterEcsOnCom(all, CnaValueArray[CameraNo.m_value].ShutterMode != ShutterModeType.ECS, gall));
        }

        /// <summary>
        /// Sets a shutter mode with separate helper calls and no shared buffer. Each case passes a
        /// null buffer, and a mode value not listed in the switch leaves rtn false.
        /// </summary>
        public bool SendShutterModeCom(bool all, ShutterModeType mode, bool gall = true)
        {
            bool rtn = false;
            AddressModifier amod = (all && gall) ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE;
            // Sls/Ecs/Shutterオフ
            switch (mode)
            {
                // OFF needs no camera slot: it only sends shutter off, even when CameraNo is
                // invalid.
                case ShutterModeType.OFF:
                {
                    rtn = send_shutter_on_com((Byte)amod, (Byte)(CommandModifier.CM_ABS), false, null);
                }
                break;

                // Needs a valid CameraNo in 0 through 96 and valid Shutter and ShutterOn entries;
                // otherwise nothing is sent and false is returned.
                case ShutterModeType.SHUTTER:
                {
                    // Unit Number範囲内
                    if (CameraNo.m_valid == true && (CameraNo.m_value >= 0) && (CameraNo.m_value <= 96)
                        && CnaValueArray[CameraNo.m_value].Shutter.m_valid == true
                        && CnaValueArray[CameraNo.m_value].ShutterOn.m_valid == true)
                    {
                        // The && chain stops at the first helper that returns false, so a failed
                        // SLS-off means ECS-off and shutter-on are never attempted.
                        if (send_shutter_sls_on_com((Byte)amod, (Byte)(CommandModifier.CM_ABS), false, null)
                            && send_shutter_ecs_on_com((Byte)amod, (Byte)(CommandModifier.CM_ABS), false, null)
                            && send_shutter_on_com((Byte)amod, (Byte)(CommandModifier.CM_ABS), true, null))
                        {
                            rtn = true;
                        }
                    }
                }
                break;

                // SLS is refused while SlsModeSendFlag is already set for the slot, which stops a
                // second request until the flag is cleared again.
                case ShutterModeType.SLS:
                {
                    // Unit Number範囲内
                    if (CameraNo.m_valid == true && (CameraNo.m_value >= 0) && (CameraNo.m_value <= 96)
                        && CnaValueArray[CameraNo.m_value].ShutterSls.m_valid == true
                        && CnaValueArray[CameraNo.m_value].ShutterSlsOn.m_valid == true
                        && CnaValueArray[CameraNo.m_value].SlsModeSendFlag == false)
                    {
                        // カメラの応答 (ShutterSlsOn のスイッチバイト) が下ろす: 送信中に届く応答のため送る前に立てる
                        CnaValueArray[CameraNo.m_value].SlsModeSendFlag = true;
                        // Only the SLS switch is sent here, with no ECS-off or shutter-on
                        // commands, unlike the SLS flag overload above.
                        if (send_shutter_sls_on_com((Byte)amod, (Byte)(CommandModifier.CM_ABS), true, null))
                        {
                            rtn = true;
                        }
                        else
                        {
                            // A failed send clears the flag at once, so the next request for this
                            // slot is not blocked.
                            CnaValueArray[CameraNo.m_value].SlsModeSendFlag = false;
                        }
                    }
                }
                break;

                // Same checks as the SHUTTER case but on the ECS entries; a failure at any step
                // leaves rtn false.
                case ShutterModeType.ECS:
                {
                    // Unit Number範囲内
                    if (CameraNo.m_valid == true && (CameraNo.m_value >= 0) && (CameraNo.m_value <= 96)
                        && CnaValueArray[CameraNo.m_value].ShutterEcs.m_valid == true
                        && CnaValueArray[CameraNo.m_value].ShutterEcsOn.m_valid == true)
                    {

                        // Order is SLS off, ECS on, shutter on, each only after the one before it
                        // succeeded.
                        if (send_shutter_sls_on_com((Byte)amod, (Byte)(CommandModifier.CM_ABS), false, null)
                            && send_shutter_ecs_on_com((Byte)amod, (Byte)(CommandModifier.CM_ABS), true, null)
                            && send_shutter_on_com((Byte)amod, (Byte)(CommandModifier.CM_ABS), true, null))
                        {
                            rtn = true;
                        }
                    }
                }
                break;
            }
            // True only when the chosen case sent everything it attempted.
            return (rtn);
        }

        /// <summary>
        /// Forwards the S-EVS switch unchanged; there is no slot check and no mode bookkeeping.
        /// </summary>
        public bool SendShutterSEvsOnCom(AddressModifier amod, CommandModifier cmod, bool on_off, Byte[] com = null)
        {
            return (send_shutter_s_evs_on_com((Byte)amod, (Byte)cmod, on_off, com));
        }

        /// <summary>
        /// Flag form of S-EVS; unlike most on/off flag overloads it takes the caller's com rather
        /// than null.
        /// </summary>
        public bool SendShutterSEvsOnCom(bool all, CommandModifier cmod, bool on_off, Byte[] com, bool gall = true)
        {
            byte am = (all && gall) ? (byte)AddressModifier.ADR_BROADCAST : all ? (byte)AddressModifier.ADR_SEL_BROADCAST : (byte)AddressModifier.NONE;
            return (send_shutter_s_evs_on_com(am, (Byte)cmod, on_off, com));
        }

        /// <summary>
        /// The SLS selection byte is passed straight to the helper.
        /// </summary>
        public bool SendShutterSlsSelectCom(AddressModifier amod, CommandModifier cmod, Byte data, Byte[] com = null)
        {
            return (send_shutter_sls_select_com((Byte)amod, (Byte)cmod, data, com));
        }

        public bool SendShutterSlsSelectCom(bool all, CommandModifier cmod, Byte data, Byte[] com, bool gall = true)
        {
            byte am = (all && gall) ? (byte)AddressModifier.ADR_BROADCAST : all ? (byte)AddressModifier.ADR_SEL_BROADCAST : (byte)AddressModifier.NONE;
            return (send_shutter_sls_select_com(am, (Byte)cmod, data, com));
        }

        /// <summary>
        /// Shutter-speed selection byte with caller address and modifier.
        /// </summary>
        public bool SendShutterSelectCom(AddressModifier amod, CommandModifier cmod, Byte data, Byte[] com = null)
        {
            return (send_shutter_select_com((Byte)amod, (Byte)cmod, data, com));
        }

        public bool SendShutterSelectCom(bool all, CommandModifier cmod, Byte data, Byte[] com, bool gall = true)
        {
            byte am = (all && gall) ? (byte)AddressModifier.ADR_BROADCAST : all ? (byte)AddressModifier.ADR_SEL_BROADCAST : (byte)AddressModifier.NONE;
            return (send_shutter_select_com(am, (Byte)cmod, data, com));
        }

        /// <summary>
        /// Passes a signed 16-bit ECS frequency value; this layer does no scaling or clamping.
        /// </summary>
        public bool SendShutterEcsFrequencyCom(AddressModifier amod, CommandModifier cmod, Int16 data, Byte[] com = null)
        {
            return (send_shutter_ecs_frequency_com((Byte)amod, (Byte)cmod, data, com));
        }

        public bool SendShutterEcsFrequencyCom(bool all, CommandModifier cmod, Int16 data, Byte[] com, bool gall = true)
        {
            byte am = (all && gall) ? (byte)AddressModifier.ADR_BROADCAST : all ? (byte)AddressModifier.ADR_SEL_BROADCAST : (byte)AddressModifier.NONE;
            return (send_shutter_ecs_frequency_com(am, (Byte)cmod, data, com));
        }

        /// <summary>
        /// EVS data value passed as Int16, with the same handling as the ECS frequency.
        /// </summary>
        public bool SendShutterEvsDataCom(AddressModifier amod, CommandModifier cmod, Int16 data, Byte[] com = null)
        {
            return (send_shutter_evs_data_com((Byte)amod, (Byte)cmod, data, com));
        }

        public bool SendShutterEvsDataCom(bool all, CommandModifier cmod, Int16 data, Byte[] com, bool gall = true)
        {
            byte am = (all && gall) ? (byte)AddressModifier.ADR_BROADCAST : all ? (byte)AddressModifier.ADR_SEL_BROADCAST : (byte)AddressModifier.NONE;
            return (send_shutter_evs_data_com(am, (Byte)cmod, data, com));
        }

        /// <summary>
        /// Parameterless clear for the shutter panel, delegated whole.
        /// </summary>
        public bool SendShutterPanelClearCom()
        {
            return (send_shutter_panel_clear_com());
        }

        #endregion

        #region File Transmit
        /// <summary>
        /// Returns the helper's int result unchanged. kind, no, object name and number, size,
        /// checksum, ext_target, the data array p and cnu_trans are all passed through untouched.
        /// </summary>
        public int RequestFileReceive(Byte kind, UInt32 no, Byte obj_name, Byte obj_no, UInt32 size,
                                       UInt32 cksum, UInt16 ext_target, Byte[] p, bool cnu_trans)
        {
            int no_;
            no_ = request_file_receive(kind, no, obj_name, obj_no, size, cksum, ext_target, p, cnu_trans);
            return (no_);
        }
        /// <summary>
        /// Send counterpart of RequestFileReceive, with an identical parameter list and unchanged
        /// int result.
        /// </summary>
        public int RequestFileSend(Byte kind, UInt32 no, Byte obj_name, Byte obj_no, UInt32 size,
                                       UInt32 cksum, UInt16 ext_target, Byte[] p, bool cnu_trans)
        {
            int no_;
            no_ = request_file_send(kind, no, obj_name, obj_no, size, cksum, ext_target, p, cnu_trans);
            return (no_);
        }

        /// <summary>
        /// Index-based release; the bool result comes straight from the helper.
        /// </summary>
        public bool ReleaseFileTrans(int index)
        {
            return (release_file_trans(index));
        }

        /// <summary>
        /// Reports the FileTransStatus for an index without changing any state here.
        /// </summary>
        public FileTransStatus CheckFileTrans(int index)
        {
            return (check_file_trans(index));
        }

        /// <summary>
        /// Progress value for an index, returned as the helper's int.
        /// </summary>
        public int GetFtPercentage(int index)
        {
            return (get_ft_percentage(index));
        }
        public UInt32 GetFtDataSize(int index)
        {
            return (get_ft_data_size(index));
        }

        /// <summary>
        /// Copies the received data into the caller's buffer through the helper. The caller
        /// supplies and sizes buf; GetFtDataSize reports a size for the same index.
        /// </summary>
        public bool GetFtReceiveData(int index, byte[] buf)
        {
            return (get_ft_receive_data(index, buf));
        }

        /// <summary>
        /// Returns a 16-bit code for the index, with com passed to the helper alongside.
        /// </summary>
        public UInt16 GetExtTargetCode(int index, byte[] com)
        {
            return (get_ext_target_code(index, com));
        }

        #endregion

        #region Get Command

        /// <summary>
        /// Static lookup by command group byte; a negative result marks a variable-length group, as
        /// handled in GetCommandLen.
        /// </summary>
        public static int GetComLen(byte group)
        {
            return (get_com_len(group));
        }

        /// <summary>
        /// com must hold at least one byte, and at least three when the group is variable-length,
        /// because com[0] and then com[2] are read. A null com throws.
        /// </summary>
        public static int GetCommandLen(byte[] com)
        {
            int com_len = get_com_len(com[0]);
            // Example: get_com_len returns -1 and com[2] is 0x10, so the length becomes 3 + 16 =
            // 19. com[2] is read as an unsigned byte, so the result is always between 3 and 258.
            if (com_len < 0)
            {
                // データシートTableの特定のグループに13バイト目から数えて0x26と0x27が該当するので、com_lenは可変。
                // 0x26または0x27の場合は、3バイト目が全体コマンドのバイト数なので、それを用いる。
                com_len = 3 + (int)com[2];
            }
            return (com_len);
        }

        #endregion


        /// <summary>
        /// 文字情報パターン作成(通常用)
        /// </summary>
        /// <param name="kind"></param>
        /// <returns></returns>
        public KindOfCharcterPattern SetKindOfTextData(KindOfCharcterPattern kind)
        {
            // Converts the enum to int for the helper and casts the int result back, so any value
            // the helper returns becomes a KindOfCharcterPattern even if no member matches it.
            return ((KindOfCharcterPattern)set_kind_of_text_data((int)kind));
        }

        /// <summary>
        /// 文字情報パターン
        /// </summary>
        /// <param name="func"></param>
        /// <param name="kind"></param>
        /// <param name="row"></param>
        /// <param name="column"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool SendTextData(CharacterPatternFunctions func, KindOfCharcterPattern kind, byte row, byte column, string data)
        {
            // Enums are passed as ints, and row, column and text unchanged; the bool result is the
            // helper's.
            return (send_text_data((int)func, (int)kind, row, column, data));
        }

        /// <summary>
        /// CCUカラーバーの文字情報設定
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool SendBarsCharacters(string[] data)
        {
            // rtn stays false unless the camera check passes, so an invalid CameraNo yields false
            // without sending anything.
            bool rtn = false;
            // Only m_valid and a non-negative value are checked here; there is no upper bound like
            // the 96 used by the shutter methods.
            if ((CameraNo.m_valid == true) && (CameraNo.m_value >= 0))
            {
                rtn = true;
                // Stops at whichever is smaller, BARS_CHAR_MAX_ROW or the array length. An empty
                // array returns true with no sends, and a null array throws in Count.
                for (int i = 0; i < Math.Min(BARS_CHAR_MAX_ROW, data.Count<string>()); i++)
                {
                    // Null entries are skipped and count as success, so one row can be left alone
                    // while others are updated.
                    if (data[i] != null)
                    {
                        // 値が変更されている場合のみ送信
                        if (CnaValueArray[CameraNo.m_value].BarsCharacter[i].m_valid == false ||
                            CnaValueArray[CameraNo.m_value].BarsCharacter[i].m_value != data[i])
                        {
                            // Waits SEND_COMMAND_WAIT_TIME before every actual send, on the
                            // calling thread, so updating n rows blocks for at least n times that
                            // wait.
                            System.Threading.Thread.Sleep(SEND_COMMAND_WAIT_TIME);
                            // Row numbers start at 1 (index 0 goes to row 1), and the column
                            // argument is the text length cast to a byte, so a 300-character
                            // string gives 44.
                            if (SendTextData(CharacterPatternFunctions.CP_FUNC_CHANGE, KindOfCharcterPattern.CP_KIND_CCU_CBARS, (byte)(i + 1), (byte)data[i].Length, data[i]) == false)
                            {
                                // A failure marks the result false, but the loop goes on to try
                                // the rest of the rows.
                                rtn = false;
                            }
                        }
                    }
                }
            }
            // True only if the camera check passed and every attempted row was sent successfully.
            return (rtn);
        }

        public int GetTextData(KindOfCharcterPattern kind, byte row, ref string strdata)
        {
            // The buffer starts with capacity 50 and is filled by the helper.
            StringBuilder data = new StringBuilder(50);
            int rtn = get_text_data((int)kind, row, data);
            // strdata is overwritten only for a positive result; on zero or negative it keeps the
            // caller's value, and rtn is returned either way.
            if (rtn > 0)
            {
                strdata = data.ToString();
            }
            return (rtn);
        }

        #region AutoIris

        /// <summary>
        /// Auto-iris level as a signed 16-bit value, forwarded with the cast address and modifier.
        /// </summary>
        public bool SendAutoIrisLevelCom(AddressModifier amod, CommandModifier cmod, Int16 data, Byte[] com = null)
        {
            return (send_atiris_level_com((Byte)amod, (Byte)cmod, data, com));
        }

        /// <summary>
        /// Flag form; the address comes from all/gall, and com is required but may be null.
        /// </summary>
        public bool SendAutoIrisLevelCom(bool all, CommandModifier cmod, Int16 data, Byte[] com, bool gall = true)
        {
            byte am = (all && gall) ? (byte)AddressModifier.ADR_BROADCAST : all ? (byte)AddressModifier.ADR_SEL_BROADCAST : (byte)AddressModifier.NONE;
            return (send_atiris_level_com(am, (Byte)cmod, data, com));
        }

        /// <summary>
        /// APL ratio value passed through unchanged.
        /// </summary>
        public bool SendAutoIrisAplRatioCom(AddressModifier amod, CommandModifier cmod, Int16 data, Byte[] com = null)
        {
            return (send_atiris_apl_ratio_com((Byte)amod, (Byte)cmod, data, com));
        }

        public bool SendAutoIrisAplRatioCom(bool all, CommandModifier cmod, Int16 data, Byte[] com, bool gall = true)
        {
            byte am = (all && gall) ? (byte)AddressModifier.ADR_BROADCAST : all ? (byte)AddressModifier.ADR_SEL_BROADCAST : (byte)AddressModifier.NONE;
            return (send_atiris_apl_ratio_com(am, (Byte)cmod, data, com));
        }

        /// <summary>
        /// Auto-iris P gain forwarded as Int16, with the same handling as the level and ratio.
        /// </summary>
        public bool SendAutoIrisGainPCom(AddressModifier amod, CommandModifier cmod, Int16 data, Byte[] com = null)
        {
            return (send_atiris_gain_P_com((Byte)amod, (Byte)cmod, data, com));
        }

        public bool SendAutoIrisGainPCom(bool all, CommandModifier cmod, Int16 data, Byte[] com, bool gall = true)
        {
            byte am = (all && gall) ? (byte)AddressModifier.ADR_BROADCAST : all ? (byte)AddressModifier.ADR_SEL_BROADCAST : (byte)AddressModifier.NONE;
            return (send_atiris_gain_P_com(am, (Byte)cmod, data, com));
        }

        /// <summary>
        /// The window pattern is a single byte.
        /// </summary>
        public bool SendAutoIrisWindowPatternCom(AddressModifier amod, CommandModifier cmod, Byte data, Byte[] com = null)
        {
            return (send_atiris_window_pattern_com((Byte)amod, (Byte)cmod, data, com));
        }

        public bool SendAutoIrisWindowPatternCom(bool all, CommandModifier cmod, Byte data, Byte[] com, bool gall = true)
        {
            byte am = (all && gall) ? (byte)AddressModifier.ADR_BROADCAST : all ? (byte)AddressModifier.ADR_SEL_BROADCAST : (byte)AddressModifier.NONE;
            return (send_atiris_window_pattern_com(am, (Byte)cmod, data, com));
        }

        /// <summary>
        /// Clears the auto-iris panel with no parameters.
        /// </summary>
        public bool SendAutoIrisPanelClearCom()
        {
            return (send_atiris_panel_clear_com());
        }

        #endregion

        #region FlickerReduction

        /// <summary>
        /// Flicker-reduction switch; same pattern as the other on/off explicit-address methods.
        /// </summary>
        public bool SendFlickerReductionOnCom(AddressModifier amod, CommandModifier cmod, bool on_off, Byte[] com = null)
        {
            return (send_flreduct_on_com((Byte)amod, (Byte)cmod, on_off, com));
        }

        /// <summary>
        /// Flag form with com fixed to null.
        /// </summary>
        public bool SendFlickerReductionOnCom(bool all, CommandModifier cmod, bool on_off, bool gall = true)
        {
            byte am = (all && gall) ? (byte)AddressModifier.ADR_BROADCAST : all ? (byte)AddressModifier.ADR_SEL_BROADCAST : (byte)AddressModifier.NONE;
            return (send_flreduct_on_com(am, (Byte)cmod, on_off, null));
        }

        /// <summary>
        /// The power-frequency setting is carried as a bool choice, not a numeric frequency.
        /// </summary>
        public bool SendFlickerReductionPowerFrequencyCom(AddressModifier amod, CommandModifier cmod, bool on_off, Byte[] com = null)
        {
            return (send_flreduct_pw_freq_com((Byte)amod, (Byte)cmod, on_off, com));
        }

        /// <summary>
        /// Flag form of the power-frequency switch; com is null.
        /// </summary>
        public bool SendFlickerReductionPowerFrequencyCom(bool all, CommandModifier cmod, bool on_off, bool gall = true)
        {
            byte am = (all && gall) ? (byte)AddressModifier.ADR_BROADCAST : all ? (byte)AddressModifier.ADR_SEL_BROADCAST : (byte)AddressModifier.NONE;
            return (send_flreduct_pw_freq_com(am, (Byte)cmod, on_off, null));
        }

        /// <summary>
        /// Mode byte forwarded; the Area, AverageMode, ACM and Light pairs that follow use the same
        /// byte form.
        /// </summary>
        public bool SendFlickerReductionModeCom(AddressModifier amod, CommandModifier cmod, Byte data, Byte[] com = null)
        {
            return (send_flreduct_mode_com((Byte)amod, (Byte)cmod, data, com));
        }

        public bool SendFlickerReductionModeCom(bool all, CommandModifier cmod, Byte data, Byte[] com, bool gall = true)
        {
            byte am = (all && gall) ? (byte)AddressModifier.ADR_BROADCAST : all ? (byte)AddressModifier.ADR_SEL_BROADCAST : (byte)AddressModifier.NONE;
            return (send_flreduct_mode_com(am, (Byte)cmod, data, com));
        }

        public bool SendFlickerReductionAreaCom(AddressModifier amod, CommandModifier cmod, Byte data, Byte[] com = null)
        {
            return (send_flreduct_area_com((Byte)amod, (Byte)cmod, data, com));
        }

        public bool SendFlickerReductionAreaCom(bool all, CommandModifier cmod, Byte data, Byte[] com, bool gall = true)
        {
            byte am = (all && gall) ? (byte)AddressModifier.ADR_BROADCAST : all ? (byte)AddressModifier.ADR_SEL_BROADCAST : (byte)AddressModifier.NONE;
            return (send_flreduct_area_com(am, (Byte)cmod, data, com));
        }

        public bool SendFlickerReductionAverageModeCom(AddressModifier amod, CommandModifier cmod, Byte data, Byte[] com = null)
        {
            return (send_flreduct_average_mode_com((Byte)amod, (Byte)cmod, data, com));
        }

        public bool SendFlickerReductionAverageModeCom(bool all, CommandModifier cmod, Byte data, Byte[] com, bool gall = true)
        {
            byte am = (all && gall) ? (byte)AddressModifier.ADR_BROADCAST : all ? (byte)AddressModifier.ADR_SEL_BROADCAST : (byte)AddressModifier.NONE;
            return (send_flreduct_average_mode_com(am, (Byte)cmod, data, com));
        }

        /// <summary>
        /// Gain and offset master values are signed 16-bit and passed through unchanged.
        /// </summary>
        public bool SendFlickerReductionGainMasterCom(AddressModifier amod, CommandModifier cmod, Int16 data, Byte[] com = null)
        {
            return (send_flreduct_gain_master_com((Byte)amod, (Byte)cmod, data, com));
        }

        public bool SendFlickerReductionGainMasterCom(bool all, CommandModifier cmod, Int16 data, Byte[] com, bool gall = true)
        {
            byte am = (all && gall) ? (byte)AddressModifier.ADR_BROADCAST : all ? (byte)AddressModifier.ADR_SEL_BROADCAST : (byte)AddressModifier.NONE;
            return (send_flreduct_gain_master_com(am, (Byte)cmod, data, com));
        }

        public bool SendFlickerReductionOffsetMasterCom(AddressModifier amod, CommandModifier cmod, Int16 data, Byte[] com = null)
        {
            return (send_flreduct_offset_master_com((Byte)amod, (Byte)cmod, data, com));
        }

        public bool SendFlickerReductionOffsetMasterCom(bool all, CommandModifier cmod, Int16 data, Byte[] com, bool gall = true)
        {
            byte am = (all && gall) ? (byte)AddressModifier.ADR_BROADCAST : all ? (byte)AddressModifier.ADR_SEL_BROADCAST : (byte)AddressModifier.NONE;
            return (send_flreduct_offset_master_com(am, (Byte)cmod, data, com));
        }

        public bool SendFlickerReductionACMCom(AddressModifier amod, CommandModifier cmod, Byte data, Byte[] com = null)
        {
            return (send_flreduct_acm_com((Byte)amod, (Byte)cmod, data, com));
        }

        public bool SendFlickerReductionACMCom(bool all, CommandModifier cmod, Byte data, Byte[] com, bool gall = true)
        {
            byte am = (all && gall) ? (byte)AddressModifier.ADR_BROADCAST : all ? (byte)AddressModifier.ADR_SEL_BROADCAST : (byte)AddressModifier.NONE;
            return (send_flreduct_acm_com(am, (Byte)cmod, data, com));
        }

        public bool SendFlickerReductionLightCom(AddressModifier amod, CommandModifier cmod, Byte data, Byte[] com = null)
        {
            return (send_flreduct_light_com((Byte)amod, (Byte)cmod, data, com));
        }

        public bool SendFlickerReductionLightCom(bool all, CommandModifier cmod, Byte data, Byte[] com, bool gall = true)
        {
            byte am = (all && gall) ? (byte)AddressModifier.ADR_BROADCAST : all ? (byte)AddressModifier.ADR_SEL_BROADCAST : (byte)AddressModifier.NONE;
            return (send_flreduct_light_com(am, (Byte)cmod, data, com));
        }

        /// <summary>
        /// Clears the flicker-reduction panel through the helper alone.
        /// </summary>
        public bool SendFlickerReductionPanelClearCom()
        {
            return (send_flreduct_panel_clear_com());
        }
        #endregion

        #region Gamma

        /// <summary>
        /// SD gamma switch with explicit address; com defaults to null.
        /// </summary>
        public bool SendSDGammaOnCom(AddressModifier amod, CommandModifier cmod, bool on_off, Byte[] com = null)
        {
            return (send_SD_gamma_on_com((Byte)amod, (Byte)cmod, on_off, com));
        }

        /// <summary>
        /// Flag form of the SD gamma switch, with com fixed to null.
        /// </summary>
        public bool SendSDGammaOnCom(bool all, CommandModifier cmod, bool on_off, bool gall = true)
        {
            byte am = (all && gall) ? (byte)AddressModifier.ADR_BROADCAST : all ? (byte)AddressModifier.ADR_SEL_BROADCAST : (byte)AddressModifier.NONE;
            return (send_SD_gamma_on_com(am, (Byte)cmod, on_off, null));
        }

        /// <summary>
        /// The master gamma value is Int16, forwarded as is.
        /// </summary>
        public bool SendSDGammaMasterCom(AddressModifier amod, CommandModifier cmod, Int16 data, Byte[] com = null)
        {
            return (send_SD_gamma_master_gamma_com((Byte)amod, (Byte)cmod, data, com));
        }

        public bool SendSDGammaMasterCom(bool all, CommandModifier cmod, Int16 data, Byte[] com, bool gall = true)
        {
            byte am = (all && gall) ? (byte)AddressModifier.ADR_BROADCAST : all ? (byte)AddressModifier.ADR_SEL_BROADCAST : (byte)AddressModifier.NONE;
            return (send_SD_gamma_master_gamma_com(am, (Byte)cmod, data, com));
        }
        #endregion

        #region Matrix

        /// <summary>
        /// SD matrix switch; the preset, user and multi matrix switches below follow the same
        /// pattern.
        /// </summary>
        public bool SendSDMatrixOnCom(AddressModifier amod, CommandModifier cmod, bool on_off, Byte[] com = null)
        {
            return (send_SD_matrix_on_com((Byte)amod, (Byte)cmod, on_off, com));
        }

        public bool SendSDMatrixOnCom(bool all, CommandModifier cmod, bool on_off, bool gall = true)
        {
            byte am = (all && gall) ? (byte)AddressModifier.ADR_BROADCAST : all ? (byte)AddressModifier.ADR_SEL_BROADCAST : (byte)AddressModifier.NONE;
            return (send_SD_matrix_on_com(am, (Byte)cmod, on_off, null));
        }

        public bool SendSDMatrixPresetMatrixOnCom(AddressModifier amod, CommandModifier cmod, bool on_off, Byte[] com = null)
        {
            return (send_SD_matrix_preset_matrix_on_com((Byte)amod, (Byte)cmod, on_off, com));
        }

        public bool SendSDMatrixPresetMatrixOnCom(bool all, CommandModifier cmod, bool on_off, bool gall = true)
        {
            byte am = (all && gall) ? (byte)AddressModifier.ADR_BROADCAST : all ? (byte)AddressModifier.ADR_SEL_BROADCAST : (byte)AddressModifier.NONE;
            return (send_SD_matrix_preset_matrix_on_com(am, (Byte)cmod, on_off, null));
        }

        public bool SendSDMatrixUserMatrixOnCom(AddressModifier amod, CommandModifier cmod, bool on_off, Byte[] com = null)
        {
            return (send_SD_matrix_user_matrix_on_com((Byte)amod, (Byte)cmod, on_off, com));
        }

        public bool SendSDMatrixUserMatrixOnCom(bool all, CommandModifier cmod, bool on_off, bool gall = true)
        {
            byte am = (all && gall) ? (byte)AddressModifier.ADR_BROADCAST : all ? (byte)AddressModifier.ADR_SEL_BROADCAST : (byte)AddressModifier.NONE;
            return (send_SD_matrix_user_matrix_on_com(am, (Byte)cmod, on_off, null));
        }

        /// <summary>
        /// Each of the six colour-pair matrix values is an Int16 passed through unchanged; only the
        /// helper called differs between the pairs.
        /// </summary>
        public bool SendSDMatrixRGCom(AddressModifier amod, CommandModifier cmod, Int16 data, Byte[] com = null)
        {
            return (send_SD_matrix_RG_G_com((Byte)amod, (Byte)cmod, data, com));
        }

        public bool SendSDMatrixRGCom(bool all, CommandModifier cmod, Int16 data, Byte[] com, bool gall = true)
        {
            byte am = (all && gall) ? (byte)AddressModifier.ADR_BROADCAST : all ? (byte)AddressModifier.ADR_SEL_BROADCAST : (byte)AddressModifier.NONE;
            return (send_SD_matrix_RG_G_com(am, (Byte)cmod, data, com));
        }

        public bool SendSDMatrixGBCom(AddressModifier amod, CommandModifier cmod, Int16 data, Byte[] com = null)
        {
            return (send_SD_matrix_GB_B_com((Byte)amod, (Byte)cmod, data, com));
        }

        public bool SendSDMatrixGBCom(bool all, CommandModifier cmod, Int16 data, Byte[] com, bool gall = true)
        {
            byte am = (all && gall) ? (byte)AddressModifier.ADR_BROADCAST : all ? (byte)AddressModifier.ADR_SEL_BROADCAST : (byte)AddressModifier.NONE;
            return (send_SD_matrix_GB_B_com(am, (Byte)cmod, data, com));
        }

        public bool SendSDMatrixBRCom(AddressModifier amod, CommandModifier cmod, Int16 data, Byte[] com = null)
        {
            return (send_SD_matrix_BR_R_com((Byte)amod, (Byte)cmod, data, com));
        }

        public bool SendSDMatrixBRCom(bool all, CommandModifier cmod, Int16 data, Byte[] com, bool gall = true)
        {
            byte am = (all && gall) ? (byte)AddressModifier.ADR_BROADCAST : all ? (byte)AddressModifier.ADR_SEL_BROADCAST : (byte)AddressModifier.NONE;
            return (send_SD_matrix_BR_R_com(am, (Byte)cmod, data, com));
        }

        public bool SendSDMatrixRBCom(AddressModifier amod, CommandModifier cmod, Int16 data, Byte[] com = null)
        {
            return (send_SD_matrix_RB_B_com((Byte)amod, (Byte)cmod, data, com));
        }

        public bool SendSDMatrixRBCom(bool all, CommandModifier cmod, Int16 data, Byte[] com, bool gall = true)
        {
            byte am = (all && gall) ? (byte)AddressModifier.ADR_BROADCAST : all ? (byte)AddressModifier.ADR_SEL_BROADCAST : (byte)AddressModifier.NONE;
            return (send_SD_matrix_RB_B_com(am, (Byte)cmod, data, com));
        }

        public bool SendSDMatrixGRCom(AddressModifier amod, CommandModifier cmod, Int16 data, Byte[] com = null)
        {
            return (send_SD_matrix_GR_R_com((Byte)amod, (Byte)cmod, data, com));
        }

        public bool SendSDMatrixGRCom(bool all, CommandModifier cmod, Int16 data, Byte[] com, bool gall = true)
        {
            byte am = (all && gall) ? (byte)AddressModifier.ADR_BROADCAST : all ? (byte)AddressModifier.ADR_SEL_BROADCAST : (byte)AddressModifier.NONE;
            return (send_SD_matrix_GR_R_com(am, (Byte)cmod, data, com));
        }

        public bool SendSDMatrixBGCom(AddressModifier amod, CommandModifier cmod, Int16 data, Byte[] com = null)
        {
            return (send_SD_matrix_BG_G_com((Byte)amod, (Byte)cmod, data, com));
        }

        public bool SendSDMatrixBGCom(bool all, CommandModifier cmod, Int16 data, Byte[] com, bool gall = true)
        {
            byte am = (all && gall) ? (byte)AddressModifier.ADR_BROADCAST : all ? (byte)AddressModifier.ADR_SEL_BROADCAST : (byte)AddressModifier.NONE;
            return (send_SD_matrix_BG_G_com(am, (Byte)cmod, data, com));
        }

        public bool SendSDMatrixMultiMatrixOnCom(AddressModifier amod, CommandModifier cmod, bool on_off, Byte[] com = null)
        {
            return (send_SD_matrix_multi_matrix_on_com((Byte)amod, (Byte)cmod, on_off, com));
        }

        public bool SendSDMatrixMultiMatrixOnCom(bool all, CommandModifier cmod, bool on_off, bool gall = true)
        {
            byte am = (all && gall) ? (byte)AddressModifier.ADR_BROADCAST : all ? (byte)AddressModifier.ADR_SEL_BROADCAST : (byte)AddressModifier.NONE;
            return (send_SD_matrix_multi_matrix_on_com(am, (Byte)cmod, on_off, null));
        }

        /// <summary>
        /// SD_MatrixPhase is stored before sending, so it holds the requested phase even if the
        /// send fails.
        /// </summary>
        public bool SendSDMatrixPhaseCom(AddressModifier amod, CommandModifier cmod, Byte data, Byte[] com = null)
        {
            SD_MatrixPhase = data;
            return (send_SD_matrix_phase_com((Byte)amod, (Byte)cmod, data, com));
        }

        /// <summary>
        /// Flag form: it stores the phase first, then sends with com fixed to null.
        /// </summary>
        public bool SendSDMatrixPhaseCom(bool all, CommandModifier cmod, Byte data, bool gall = true)
        {
            SD_MatrixPhase = data;
            byte am = (all && gall) ? (byte)AddressModifier.ADR_BROADCAST : all ? (byte)AddressModifier.ADR_SEL_BROADCAST : (byte)AddressModifier.NONE;
            return (send_SD_matrix_phase_com(am, (Byte)cmod, data, null));
        }

        /// <summary>
        /// Hue takes the phase as a separate argument rather than reading SD_MatrixPhase, so
        /// callers must pass it themselves.
        /// </summary>
        public bool SendSDMatrixHueCom(AddressModifier amod, CommandModifier cmod, Byte phase, Int16 data, Byte[] com = null)
        {
            return (send_SD_matrix_hue_com((Byte)amod, (Byte)cmod, phase, data, com));
        }

        public bool SendSDMatrixHueCom(bool all, CommandModifier cmod, Byte phase, Int16 data, Byte[] com, bool gall = true)
        {
            byte am = (all && gall) ? (byte)AddressModifier.ADR_BROADCAST : all ? (byte)AddressModifier.ADR_SEL_BROADCAST : (byte)AddressModifier.NONE;
            return (send_SD_matrix_hue_com(am, (Byte)cmod, phase, data, com));
        }

        /// <summary>
        /// Saturation takes its phase argument the same way hue does.
        /// </summary>
        public bool SendSDMatrixSaturationCom(AddressModifier amod, CommandModifier cmod, Byte phase, Int16 data, Byte[] com = null)
        {
            return (send_SD_matrix_saturation_com((Byte)amod, (Byte)cmod, phase, data, com));
        }

        public bool SendSDMatrixSaturationCom(bool all, CommandModifier cmod, Byte phase, Int16 data, Byte[] com, bool gall = true)
        {
            byte am = (all && gall) ? (byte)AddressModifier.ADR_BROADCAST : all ? (byte)AddressModifier.ADR_SEL_BROADCAST : (byte)AddressModifier.NONE;
            return (send_SD_matrix_saturation_com(am, (Byte)cmod, phase, data, com));
        }

        /// <summary>
        /// The all-clear carries no command modifier; only the address and optional buffer are
        /// passed.
        /// </summary>
        public bool SendSDMatrixAllClearCom(AddressModifier amod, Byte[] com = null)
        {
            return (send_SD_matrix_all_clear_com((Byte)amod, com));
        }

        /// <summary>
        /// Flag form of the all-clear; com is null.
        /// </summary>
        public bool SendSDMatrixAllClearCom(bool all, bool gall = true)
        {
            byte am = (all && gall) ? (byte)AddressModifier.ADR_BROADCAST : all ? (byte)AddressModifier.ADR_SEL_BROADCAST : (byte)AddressModifier.NONE;
            return (send_SD_matrix_all_clear_com(am, null));
        }

        /// <summary>
        /// Clears the SD matrix panel with no parameters.
        /// </summary>
        public bool SendSDMatrixPanelClearCom()
        {
            return (send_SD_matrix_panel_clear_com());
        }
        #endregion

        #region Detail

        /// <summary>
        /// SD detail switch with explicit address and modifier.
        /// </summary>
        public bool SendSDDetailOnCom(AddressModifier amod, CommandModifier cmod, bool on_off, Byte[] com = null)
        {
            return (send_SD_detail_on_com((Byte)amod, (Byte)cmod, on_off, com));
        }

        /// <summary>
        /// Flag form of the detail switch; com is null.
        /// </summary>
        public bool SendSDDetailOnCom(bool all, CommandModifier cmod, bool on_off, bool gall = true)
        {
            byte am = (all && gall) ? (byte)AddressModifier.ADR_BROADCAST : all ? (byte)AddressModifier.ADR_SEL_BROADCAST : (byte)AddressModifier.NONE;
            return (send_SD_detail_on_com(am, (Byte)cmod, on_off, null));
        }

        /// <summary>
        /// The detail level has only the explicit-address form; there is no all/gall overload for
        /// it.
        /// </summary>
        public bool SendSDDetailLevelCom(AddressModifier amod, CommandModifier cmod, Int16 data, Byte[] com = null)
        {
            return (send_SD_detail_level_com((Byte)amod, (Byte)cmod, data, com));
        }
        #endregion
        #endregion
    }
}
