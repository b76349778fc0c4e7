/*
 * Exposes the camera-control library's lower-level snake_case calls as public instance methods and
 * returns their bool results unchanged. The areas are callback registration, CHU/CCU presence
 * checks, system list/assign requests, and many typed command senders. Most senders come in pairs:
 * one takes an explicit AddressModifier, the other takes bool flags that pick broadcast, selective
 * broadcast or no address. The camera-power senders first refresh the per-camera table in
 * m_cnaValueArray. SendCamPwCtrlComAndWait then polls that table, through CnaValueArray and
 * CameraNo, until the power flag flips, the camera drops out or the count runs out. ComCat is a
 * standalone helper for length-prefixed byte buffers.
 */
using System;
using System.Windows;
using System.ComponentModel;
using System.Threading;

namespace Telririx.Common.CnaClassLibrary
{
    public partial class Cnalib : INotifyPropertyChanged
    {
        /// <summary>
        /// Treats both arrays as length-prefixed buffers: element 0 holds the payload count and the
        /// payload bytes follow it. It appends src's payload to dst in place and returns the same
        /// dst instance. It returns null, leaving dst unchanged, when the combined count would
        /// exceed 50.
        /// </summary>
        public static byte[] ComCat(byte[] dst, byte[] src)
        {
            // The sum is evaluated as int, so it cannot wrap here, and the 50 limit keeps the
            // later byte addition in range. dst must still be at least dst[0] + src[0] + 1 long;
            // otherwise Array.Copy throws instead of returning null.
            if (dst[0] + src[0] > 50)
                return null;

            // Copies src[1..src[0]] to the slot just after dst's last payload byte. Example:
            // dst[0] = 3 and src[0] = 2 put src[1] and src[2] into dst[4] and dst[5]. When src[0]
            // is 0, nothing is copied.
            Array.Copy(src, 1, dst, dst[0] + 1, src[0]);
            // The count is updated only after the copy succeeds; in the example above dst[0]
            // becomes 5.
            dst[0] += src[0];

            // The caller's argument and the return value are the same array, so both show the
            // appended bytes.
            return dst;
        }

        #region - Method -
        /// <summary>
        /// Hands the instance's m_updateCallbackCnaProc to the lower-level registration call;
        /// UnsetUpdateCallback passes null to the same call.
        /// </summary>
        public void SetUpdateCallback()
        {
            set_update_callback(m_updateCallbackCnaProc);
        }

        public void UnsetUpdateCallback()
        {
            set_update_callback(null);
        }

        public void SetCaptCallback()
        {
            // Clearing comes before registration. If the order were reversed, data delivered
            // between registering and clearing would be wiped, and a new capture session could
            // otherwise start with leftovers from an earlier one.
            ClearAllCaptData();
            set_capt_callback(m_captCallbackCnaProc);
        }

        public void UnsetCaptCallback()
        {
            // Nothing is cleared on unregister, so data captured so far stays available until the
            // next SetCaptCallback.
            set_capt_callback(null);
        }
        #endregion

        #region - CTRL_UTILITY -
        /// <summary>
        /// Presence queries are straight pass-throughs. CheckCameraExist below calls the per-camera
        /// forms with numbers 1 through m_cameraCount.
        /// </summary>
        public bool IsChuExist()
        {
            return is_chu_exist();
        }

        public bool IsChuExistSyscam(int cam_no)
        {
            return is_chu_exist_syscam(cam_no);
        }

        /// <summary>
        /// CheckCameraExist treats a camera as still present if either this per-camera CCU check or
        /// the CHU check succeeds.
        /// </summary>
        public bool IsCcuExist()
        {
            return is_ccu_exist();
        }

        public bool IsCcuExistSyscam(int cam_no)
        {
            return is_ccu_exist_syscam(cam_no);
        }

        /// <summary>
        /// Sends a caller-built command array as is; no address or command modifier is applied,
        /// unlike the typed senders further down.
        /// </summary>
        public bool SendCom(byte[] com)
        {
            return send_com(com);
        }

        /// <summary>
        /// Same shape as SendCom, but forwards to set_all_ctrl_com; the buffer is not inspected or
        /// copied here.
        /// </summary>
        public bool SetAllCtrlCom( byte[] com ) {
            return set_all_ctrl_com( com );
        }
        #endregion


        #region - SENDCOM_SYSTEM -

        /// <summary>
        /// The system requests take no addressing arguments, so any false result comes straight
        /// from the lower layer.
        /// </summary>
        public bool SendPanelSelfSglGpRequestCom()
        {
            return panel_self_sgl_gp_request();
        }
        public bool SendSyscamRangeRequestCom()
        {
            // The argument is fixed at false; callers of this wrapper cannot choose the other
            // value.
            return syscam_range_request(false);
        }
        public bool SendPanelRangeRequestCom()
        {
            return panel_range_request();
        }
        public bool SendSyscamStatusRequestCom(int cam_no, byte[] com)
        {
            // Camera number and caller buffer are forwarded untouched; no range check on cam_no
            // happens at this level.
            return _syscam_status_request(cam_no, com);
        }
        public bool SendSyscamListRequestCom()
        {
            return syscam_all_list_request();
        }
        public bool SendPanelStatusRequestCom(int pnl_no, byte[] com)
        {
            // Panel counterpart of SendSyscamStatusRequestCom, with the same untouched forwarding
            // of number and buffer.
            return _panel_status_request(pnl_no, com);
        }
        public bool SendPanelListRequestCom()
        {
            return panel_all_list_request();
        }
        public bool SetPanelAssignBackupTable(int pnl_no, int cam_no)
        {
            // Both numbers are narrowed to UInt16. In an unchecked context only the low 16 bits
            // survive, e.g. 65537 becomes 1 and -1 becomes 65535.
            return set_panel_assign_backup_table((UInt16)pnl_no, (UInt16)cam_no);
        }
        public bool SendPanelAssignChangeCom(int pnl_no, int cam_no)
        {
            // Unlike the backup-table call, the numbers are passed as int without narrowing.
            return panel_assign_chg_request(pnl_no, cam_no);
        }
        public bool SendPanelGroupAssignResetCom(int pnl_no)
        {
            // Resets a single panel's group assignment; SendPanelGroupAssignResetAllCom below
            // takes no panel number.
            return pnl_gp_assign_reset_request(pnl_no);
        }
        public bool SendPanelGroupAssignResetAllCom() 
        {
            return pnl_gp_assign_reset_all_request();
        }

        #endregion

        #region - SENDCOM_SYSTEM_CCU -
        public bool SendCcuListRequestCom()
        {
            // CCU-side list request; like the panel and syscam list requests it takes no
            // arguments.
            return ccu_all_list_request();
        }

        public bool SendCcuAssignChangeCom(int ccu_no, int cam_no)
        {
            // CCU counterpart of SendPanelAssignChangeCom; both numbers are passed as int.
            return ccu_assign_chg_request(ccu_no, cam_no);
        }
        public bool SendCcuAssignResetAllCom() {
            return ccu_assign_reset_all_request();
        }
        #endregion


        #region - SENDCOM_CHUFUNC00 -
        /// <summary>
        /// Explicit-address form: the enum values are cast to byte and passed with data and mask as
        /// given. com defaults to null so callers can omit it.
        /// </summary>
        public bool SendChuFunc00Com(AddressModifier amod, CommandModifier cmod, byte data, byte mask, byte[] com = null)
        {
            return send_chufunc00_com((byte)amod, (byte)cmod, data, mask, com);
        }

        /// <summary>
        /// Flag form; the address comes from the two bools. Here com has no default and must be
        /// passed, null included.
        /// </summary>
        public bool SendChuFunc00Com(bool all, CommandModifier cmod, byte data, byte mask, byte[] com, bool gall = true)
        {
            // all && gall is tested first. all = true, gall = true gives ADR_BROADCAST; all =
            // true, gall = false gives ADR_SEL_BROADCAST; all = false gives NONE whatever gall is.
            // Every flag-form sender in this class uses this same mapping.
            return send_chufunc00_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, mask, com);
        }
        #endregion
        #region - SENDCOM_CHUFUNC01 -
        /// <summary>
        /// Same pair shape as the 00 group, forwarding to send_chufunc01_com; data and mask travel
        /// as separate bytes and are not combined here.
        /// </summary>
        public bool SendChuFunc01Com(AddressModifier amod, CommandModifier cmod, byte data, byte mask, byte[] com = null)
        {
            return send_chufunc01_com((byte)amod, (byte)cmod, data, mask, com);
        }

        public bool SendChuFunc01Com(bool all, CommandModifier cmod, byte data, byte mask, byte[] com, bool gall = true)
        {
            return send_chufunc01_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, mask, com);
        }
        #endregion
        #region - SENDCOM_CHUFUNC02 -
        /// <summary>
        /// Only the target lower-level call differs from the neighbouring groups; the argument
        /// order is amod, cmod, data, mask, com.
        /// </summary>
        public bool SendChuFunc02Com(AddressModifier amod, CommandModifier cmod, byte data, byte mask, byte[] com = null)
        {
            return send_chufunc02_com((byte)amod, (byte)cmod, data, mask, com);
        }

        public bool SendChuFunc02Com(bool all, CommandModifier cmod, byte data, byte mask, byte[] com, bool gall = true)
        {
            return send_chufunc02_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, mask, com);
        }
        #endregion
        #region - SENDCOM_CHUFUNC03 -
        /// <summary>
        /// An AddressModifier value outside byte range would be truncated by the cast, so callers
        /// should use the enum's defined members.
        /// </summary>
        public bool SendChuFunc03Com(AddressModifier amod, CommandModifier cmod, byte data, byte mask, byte[] com = null)
        {
            return send_chufunc03_com((byte)amod, (byte)cmod, data, mask, com);
        }

        public bool SendChuFunc03Com(bool all, CommandModifier cmod, byte data, byte mask, byte[] com, bool gall = true)
        {
            return send_chufunc03_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, mask, com);
        }
        #endregion
        #region - SENDCOM_CHUFUNC04 -
        /// <summary>
        /// Forwards to send_chufunc04_com; the return value is the lower-level bool with no
        /// post-processing.
        /// </summary>
        public bool SendChuFunc04Com(AddressModifier amod, CommandModifier cmod, byte data, byte mask, byte[] com = null)
        {
            return send_chufunc04_com((byte)amod, (byte)cmod, data, mask, com);
        }

        public bool SendChuFunc04Com(bool all, CommandModifier cmod, byte data, byte mask, byte[] com, bool gall = true)
        {
            return send_chufunc04_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, mask, com);
        }
        #endregion
        #region - SENDCOM_CHUFUNC05 -
        /// <summary>
        /// Explicit form lets a caller pick any AddressModifier, while the flag form can only reach
        /// the three values picked by the ternary.
        /// </summary>
        public bool SendChuFunc05Com(AddressModifier amod, CommandModifier cmod, byte data, byte mask, byte[] com = null)
        {
            return send_chufunc05_com((byte)amod, (byte)cmod, data, mask, com);
        }

        public bool SendChuFunc05Com(bool all, CommandModifier cmod, byte data, byte mask, byte[] com, bool gall = true)
        {
            return send_chufunc05_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, mask, com);
        }
        #endregion
        #region - SENDCOM_CHUFUNC06 -
        /// <summary>
        /// Forwards to send_chufunc06_com with the arguments in the same order.
        /// </summary>
        public bool SendChuFunc06Com(AddressModifier amod, CommandModifier cmod, byte data, byte mask, byte[] com = null)
        {
            return send_chufunc06_com((byte)amod, (byte)cmod, data, mask, com);
        }

        public bool SendChuFunc06Com(bool all, CommandModifier cmod, byte data, byte mask, byte[] com, bool gall = true)
        {
            return send_chufunc06_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, mask, com);
        }
        #endregion
        #region - SENDCOM_CHUFUNC07 -

        /// <summary>
        /// Forwards to send_chufunc07_com; com may be null in this overload by default.
        /// </summary>
        public bool SendChuFunc07Com(AddressModifier amod, CommandModifier cmod, byte data, byte mask, byte[] com = null)
        {
            return send_chufunc07_com((byte)amod, (byte)cmod, data, mask, com);
        }

        public bool SendChuFunc07Com(bool all, CommandModifier cmod, byte data, byte mask, byte[] com, bool gall = true)
        {
            return send_chufunc07_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, mask, com);
        }
        #endregion
        #region - SENDCOM_CHUFUNC08 -
        /// <summary>
        /// Last of the CHU function groups; same forwarding as the groups above.
        /// </summary>
        public bool SendChuFunc08Com(AddressModifier amod, CommandModifier cmod, byte data, byte mask, byte[] com = null)
        {
            return send_chufunc08_com((byte)amod, (byte)cmod, data, mask, com);
        }

        public bool SendChuFunc08Com(bool all, CommandModifier cmod, byte data, byte mask, byte[] com, bool gall = true)
        {
            return send_chufunc08_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, mask, com);
        }
        #endregion
        #region - SENDCOM_CCUFUNC00 -
        /// <summary>
        /// CCU function senders keep the CHU argument layout, so a CHU call site can switch groups
        /// by changing only the method name.
        /// </summary>
        public bool SendCcuFunc00Com(AddressModifier amod, CommandModifier cmod, byte data, byte mask, byte[] com = null)
        {
            return send_ccufunc00_com((byte)amod, (byte)cmod, data, mask, com);
        }

        public bool SendCcuFunc00Com(bool all, CommandModifier cmod, byte data, byte mask, byte[] com, bool gall = true)
        {
            return send_ccufunc00_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, mask, com);
        }
        #endregion
        #region - SENDCOM_CCUFUNC01 -
        /// <summary>
        /// Forwards to send_ccufunc01_com.
        /// </summary>
        public bool SendCcuFunc01Com(AddressModifier amod, CommandModifier cmod, byte data, byte mask, byte[] com = null)
        {
            return send_ccufunc01_com((byte)amod, (byte)cmod, data, mask, com);
        }

        public bool SendCcuFunc01Com(bool all, CommandModifier cmod, byte data, byte mask, byte[] com, bool gall = true)
        {
            return send_ccufunc01_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, mask, com);
        }
        #endregion

        #region - SENDCOM_CCUSDFUNC01 -
        /// <summary>
        /// The CCU SD groups present here are 01, 02, 03 and 07; each forwards to its own
        /// lower-level call.
        /// </summary>
        public bool SendCcuSdFunc01Com(AddressModifier amod, CommandModifier cmod, byte data, byte mask, byte[] com = null)
        {
            return send_ccusdfunc01_com((byte)amod, (byte)cmod, data, mask, com);
        }

        public bool SendCcuSdFunc01Com(bool all, CommandModifier cmod, byte data, byte mask, byte[] com, bool gall = true)
        {
            return send_ccusdfunc01_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, mask, com);
        }
        #endregion
        #region - SENDCOM_CCUSDFUNC02 -
        /// <summary>
        /// Forwards to send_ccusdfunc02_com.
        /// </summary>
        public bool SendCcuSdFunc02Com(AddressModifier amod, CommandModifier cmod, byte data, byte mask, byte[] com = null)
        {
            return send_ccusdfunc02_com((byte)amod, (byte)cmod, data, mask, com);
        }

        public bool SendCcuSdFunc02Com(bool all, CommandModifier cmod, byte data, byte mask, byte[] com, bool gall = true)
        {
            return send_ccusdfunc02_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, mask, com);
        }
        #endregion
        #region - SENDCOM_CCUSDFUNC03 -
        /// <summary>
        /// Forwards to send_ccusdfunc03_com.
        /// </summary>
        public bool SendCcuSdFunc03Com(AddressModifier amod, CommandModifier cmod, byte data, byte mask, byte[] com = null)
        {
            return send_ccusdfunc03_com((byte)amod, (byte)cmod, data, mask, com);
        }

        public bool SendCcuSdFunc03Com(bool all, CommandModifier cmod, byte data, byte mask, byte[] com, bool gall = true)
        {
            return send_ccusdfunc03_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, mask, com);
        }
        #endregion
        #region - SENDCOM_CCUSDFUNC07 -
        /// <summary>
        /// Forwards to send_ccusdfunc07_com.
        /// </summary>
        public bool SendCcuSdFunc07Com(AddressModifier amod, CommandModifier cmod, byte data, byte mask, byte[] com = null)
        {
            return send_ccusdfunc07_com((byte)amod, (byte)cmod, data, mask, com);
        }

        public bool SendCcuSdFunc07Com(bool all, CommandModifier cmod, byte data, byte mask, byte[] com, bool gall = true)
        {
            return send_ccusdfunc07_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, mask, com);
        }
        #endregion

        #region - SENDCOM_CCUMODE00 -
        /// <summary>
        /// Mode sender for the CCU side; same amod/cmod/data/mask/com layout.
        /// </summary>
        public bool SendCcuMode00Com(AddressModifier amod, CommandModifier cmod, byte data, byte mask, byte[] com = null)
        {
            return send_ccumode00_com((byte)amod, (byte)cmod, data, mask, com);
        }

        public bool SendCcuMode00Com(bool all, CommandModifier cmod, byte data, byte mask, byte[] com, bool gall = true)
        {
            return send_ccumode00_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, mask, com);
        }
        #endregion
        #region - SENDCOM_CCUINCOMUNICATION -

        /// <summary>
        /// Forwards to send_ccu_incom_ctrl_com with the standard layout.
        /// </summary>
        public bool SendCcuIncomCtrlCom(AddressModifier amod, CommandModifier cmod, byte data, byte mask, byte[] com = null)
        {
            return send_ccu_incom_ctrl_com((byte)amod, (byte)cmod, data, mask, com);
        }

        public bool SendCcuIncomCtrlCom(bool all, CommandModifier cmod, byte data, byte mask, byte[] com, bool gall = true)
        {
            return send_ccu_incom_ctrl_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, mask, com);
        }
        #endregion
        #region - SENDCOM_CHUMODE00 -
        /// <summary>
        /// CHU mode groups 00 through 04 follow, each a pair forwarding to its own call.
        /// </summary>
        public bool SendChuMode00Com(AddressModifier amod, CommandModifier cmod, byte data, byte mask, byte[] com = null)
        {
            return send_chumode00_com((byte)amod, (byte)cmod, data, mask, com);
        }

        public bool SendChuMode00Com(bool all, CommandModifier cmod, byte data, byte mask, byte[] com, bool gall = true)
        {
            return send_chumode00_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, mask, com);
        }
        #endregion
        #region - SENDCOM_CHUMODE01 -
        /// <summary>
        /// Forwards to send_chumode01_com.
        /// </summary>
        public bool SendChuMode01Com(AddressModifier amod, CommandModifier cmod, byte data, byte mask, byte[] com = null)
        {
            return send_chumode01_com((byte)amod, (byte)cmod, data, mask, com);
        }

        public bool SendChuMode01Com(bool all, CommandModifier cmod, byte data, byte mask, byte[] com, bool gall = true)
        {
            return send_chumode01_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, mask, com);
        }
        #endregion
        #region - SENDCOM_CHUMODE02 -
        /// <summary>
        /// Forwards to send_chumode02_com.
        /// </summary>
        public bool SendChuMode02Com(AddressModifier amod, CommandModifier cmod, byte data, byte mask, byte[] com = null)
        {
            return send_chumode02_com((byte)amod, (byte)cmod, data, mask, com);
        }

        public bool SendChuMode02Com(bool all, CommandModifier cmod, byte data, byte mask, byte[] com, bool gall = true)
        {
            return send_chumode02_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, mask, com);
        }
        #endregion
        #region - SENDCOM_CHUMODE03 -
        /// <summary>
        /// Forwards to send_chumode03_com.
        /// </summary>
        public bool SendChuMode03Com(AddressModifier amod, CommandModifier cmod, byte data, byte mask, byte[] com = null)
        {
            return send_chumode03_com((byte)amod, (byte)cmod, data, mask, com);
        }

        public bool SendChuMode03Com(bool all, CommandModifier cmod, byte data, byte mask, byte[] com, bool gall = true)
        {
            return send_chumode03_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, mask, com);
        }
        #endregion
        #region - SENDCOM_CHUMODE04 -
        /// <summary>
        /// Forwards to send_chumode04_com.
        /// </summary>
        public bool SendChuMode04Com(AddressModifier amod, CommandModifier cmod, byte data, byte mask, byte[] com = null)
        {
            return send_chumode04_com((byte)amod, (byte)cmod, data, mask, com);
        }

        public bool SendChuMode04Com(bool all, CommandModifier cmod, byte data, byte mask, byte[] com, bool gall = true)
        {
            return send_chumode04_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, mask, com);
        }
        #endregion

        #region - SENDCOM_CHUSYSTEMMODE00 -
        /// <summary>
        /// Forwards to send_chusystemmode00_com in the same layout.
        /// </summary>
        public bool SendChuSystemMode00Com(AddressModifier amod, CommandModifier cmod, byte data, byte mask, byte[] com = null)
        {
            return send_chusystemmode00_com((byte)amod, (byte)cmod, data, mask, com);
        }

        public bool SendChuSystemMode00Com(bool all, CommandModifier cmod, byte data, byte mask, byte[] com, bool gall = true)
        {
            return send_chusystemmode00_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, mask, com);
        }
        #endregion

        #region - SENDCOM_OPMESSAGE -
        /// <summary>
        /// This signature has no mask parameter; only data and the optional buffer follow the
        /// modifiers.
        /// </summary>
        public bool SendChuOpMessageCom(AddressModifier amod, CommandModifier cmod, byte data, byte[] com = null)
        {
            return send_chu_op_message_com((byte)amod, (byte)cmod, data, com);
        }

        public bool SendChuOpMessageCom(bool all, CommandModifier cmod, byte data, byte[] com, bool gall = true)
        {
            return send_chu_op_message_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        }
        #endregion

        #region - SENDCOM_OPINDSTATUS -
        /// <summary>
        /// The indnorm senders 00 through 08 also take no mask, matching SendChuOpMessageCom rather
        /// than the masked senders.
        /// </summary>
        public bool SendChuOpIndNorm00Com(AddressModifier amod, CommandModifier cmod, byte data, byte[] com = null)
        {
            return send_chu_op_indnorm00_com((byte)amod, (byte)cmod, data, com);
        }

        public bool SendChuOpIndNorm00Com(bool all, CommandModifier cmod, byte data, byte[] com, bool gall = true)
        {
            return send_chu_op_indnorm00_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        }

        /// <summary>
        /// Forwards to send_chu_op_indnorm01_com.
        /// </summary>
        public bool SendChuOpIndNorm01Com(AddressModifier amod, CommandModifier cmod, byte data, byte[] com = null)
        {
            return send_chu_op_indnorm01_com((byte)amod, (byte)cmod, data, com);
        }

        public bool SendChuOpIndNorm01Com(bool all, CommandModifier cmod, byte data, byte[] com, bool gall = true)
        {
            return send_chu_op_indnorm01_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        }

        public bool SendChuOpIndNorm02Com(AddressModifier amod, CommandModifier cmod, byte data, byte[] com = null)
        {
            return send_chu_op_indnorm02_com((byte)amod, (byte)cmod, data, com);
        }

        public bool SendChuOpIndNorm02Com(bool all, CommandModifier cmod, byte data, byte[] com, bool gall = true)
        {
            return send_chu_op_indnorm02_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        }

        public bool SendChuOpIndNorm03Com(AddressModifier amod, CommandModifier cmod, byte data, byte[] com = null)
        {
            return send_chu_op_indnorm03_com((byte)amod, (byte)cmod, data, com);
        }

        public bool SendChuOpIndNorm03Com(bool all, CommandModifier cmod, byte data, byte[] com, bool gall = true)
        {
            return send_chu_op_indnorm03_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        }

        public bool SendChuOpIndNorm04Com(AddressModifier amod, CommandModifier cmod, byte data, byte[] com = null)
        {
            return send_chu_op_indnorm04_com((byte)amod, (byte)cmod, data, com);
        }

        public bool SendChuOpIndNorm04Com(bool all, CommandModifier cmod, byte data, byte[] com, bool gall = true)
        {
            return send_chu_op_indnorm04_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        }

        public bool SendChuOpIndNorm05Com(AddressModifier amod, CommandModifier cmod, byte data, byte[] com = null)
        {
            return send_chu_op_indnorm05_com((byte)amod, (byte)cmod, data, com);
        }

        public bool SendChuOpIndNorm05Com(bool all, CommandModifier cmod, byte data, byte[] com, bool gall = true)
        {
            return send_chu_op_indnorm05_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        }

        /// <summary>
        /// Forwards to send_chu_op_indnorm06_com.
        /// </summary>
        public bool SendChuOpIndNorm06Com(AddressModifier amod, CommandModifier cmod, byte data, byte[] com = null)
        {
            return send_chu_op_indnorm06_com((byte)amod, (byte)cmod, data, com);
        }

        public bool SendChuOpIndNorm06Com(bool all, CommandModifier cmod, byte data, byte[] com, bool gall = true)
        {
            return send_chu_op_indnorm06_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        }

        public bool SendChuOpIndNorm07Com(AddressModifier amod, CommandModifier cmod, byte data, byte[] com = null)
        {
            return send_chu_op_indnorm07_com((byte)amod, (byte)cmod, data, com);
        }

        public bool SendChuOpIndNorm07Com(bool all, CommandModifier cmod, byte data, byte[] com, bool gall = true)
        {
            return send_chu_op_indnorm07_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        }

        /// <summary>
        /// Last maskless indnorm sender; from here the vfdisp senders take a mask again.
        /// </summary>
        public bool SendChuOpIndNorm08Com(AddressModifier amod, CommandModifier cmod, byte data, byte[] com = null)
        {
            return send_chu_op_indnorm08_com((byte)amod, (byte)cmod, data, com);
        }

        public bool SendChuOpIndNorm08Com(bool all, CommandModifier cmod, byte data, byte[] com, bool gall = true)
        {
            return send_chu_op_indnorm08_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, com);
        }

        /// <summary>
        /// vfdisp senders return to the data + mask layout; the numbers present are 00 to 04 and
        /// 09.
        /// </summary>
        public bool SendChuOpVfDisp00Com(AddressModifier amod, CommandModifier cmod, byte data, byte mask, byte[] com = null)
        {
            return send_chu_op_vfdisp00_com((byte)amod, (byte)cmod, data, mask, com);
        }

        public bool SendChuOpVfDisp00Com(bool all, CommandModifier cmod, byte data, byte mask, byte[] com, bool gall = true)
        {
            return send_chu_op_vfdisp00_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, mask, com);
        }

        public bool SendChuOpVfDisp01Com(AddressModifier amod, CommandModifier cmod, byte data, byte mask, byte[] com = null)
        {
            return send_chu_op_vfdisp01_com((byte)amod, (byte)cmod, data, mask, com);
        }

        public bool SendChuOpVfDisp01Com(bool all, CommandModifier cmod, byte data, byte mask, byte[] com, bool gall = true)
        {
            return send_chu_op_vfdisp01_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, mask, com);
        }

        public bool SendChuOpVfDisp02Com(AddressModifier amod, CommandModifier cmod, byte data, byte mask, byte[] com = null)
        {
            return send_chu_op_vfdisp02_com((byte)amod, (byte)cmod, data, mask, com);
        }

        public bool SendChuOpVfDisp02Com(bool all, CommandModifier cmod, byte data, byte mask, byte[] com, bool gall = true)
        {
            return send_chu_op_vfdisp02_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, mask, com);
        }

        public bool SendChuOpVfDisp03Com(AddressModifier amod, CommandModifier cmod, byte data, byte mask, byte[] com = null)
        {
            return send_chu_op_vfdisp03_com((byte)amod, (byte)cmod, data, mask, com);
        }

        public bool SendChuOpVfDisp03Com(bool all, CommandModifier cmod, byte data, byte mask, byte[] com, bool gall = true)
        {
            return send_chu_op_vfdisp03_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, mask, com);
        }

        public bool SendChuOpVfDisp04Com(AddressModifier amod, CommandModifier cmod, byte data, byte mask, byte[] com = null)
        {
            return send_chu_op_vfdisp04_com((byte)amod, (byte)cmod, data, mask, com);
        }

        public bool SendChuOpVfDisp04Com(bool all, CommandModifier cmod, byte data, byte mask, byte[] com, bool gall = true)
        {
            return send_chu_op_vfdisp04_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, mask, com);
        }

        /// <summary>
        /// Forwards to send_chu_op_vfdisp09_com.
        /// </summary>
        public bool SendChuOpVfDisp09Com(AddressModifier amod, CommandModifier cmod, byte data, byte mask, byte[] com = null)
        {
            return send_chu_op_vfdisp09_com((byte)amod, (byte)cmod, data, mask, com);
        }

        public bool SendChuOpVfDisp09Com(bool all, CommandModifier cmod, byte data, byte mask, byte[] com, bool gall = true)
        {
            return send_chu_op_vfdisp09_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, mask, com);
        }

        /// <summary>
        /// Forwards to send_chu_op_ind00_com; ind01 below has the same layout.
        /// </summary>
        public bool SendChuOpInd00Com(AddressModifier amod, CommandModifier cmod, byte data, byte mask, byte[] com = null)
        {
            return send_chu_op_ind00_com((byte)amod, (byte)cmod, data, mask, com);
        }

        public bool SendChuOpInd00Com(bool all, CommandModifier cmod, byte data, byte mask, byte[] com, bool gall = true)
        {
            return send_chu_op_ind00_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, mask, com);
        }

        public bool SendChuOpInd01Com(AddressModifier amod, CommandModifier cmod, byte data, byte mask, byte[] com = null)
        {
            return send_chu_op_ind01_com((byte)amod, (byte)cmod, data, mask, com);
        }

        public bool SendChuOpInd01Com(bool all, CommandModifier cmod, byte data, byte mask, byte[] com, bool gall = true)
        {
            return send_chu_op_ind01_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, mask, com);
        }

        /// <summary>
        /// Forwards to send_chu_op_vf_switch_com.
        /// </summary>
        public bool SendChuOpVfSwitchCom(AddressModifier amod, CommandModifier cmod, byte data, byte mask, byte[] com = null)
        {
            return send_chu_op_vf_switch_com((byte)amod, (byte)cmod, data, mask, com);
        }

        public bool SendChuOpVfSwitchCom(bool all, CommandModifier cmod, byte data, byte mask, byte[] com, bool gall = true)
        {
            return send_chu_op_vf_switch_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, mask, com);
        }
        #endregion

        #region - SENDCOM_BSCONV -
        /// <summary>
        /// The two senders in this region forward to separate lower-level calls but share the
        /// masked layout.
        /// </summary>
        public bool SendCcuBcSystemModeCom(AddressModifier amod, CommandModifier cmod, byte data, byte mask, byte[] com = null)
        {
            return send_ccu_bc_system_mode_com((byte)amod, (byte)cmod, data, mask, com);
        }

        public bool SendCcuBcSystemModeCom(bool all, CommandModifier cmod, byte data, byte mask, byte[] com, bool gall = true)
        {
            return send_ccu_bc_system_mode_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, mask, com);
        }
        public bool SendChuBcFormatModeCom(AddressModifier amod, CommandModifier cmod, byte data, byte mask, byte[] com = null)
        {
            return send_chu_bc_format_mode_com((byte)amod, (byte)cmod, data, mask, com);
        }

        public bool SendChuBcFormatModeCom(bool all, CommandModifier cmod, byte data, byte mask, byte[] com, bool gall = true)
        {
            return send_chu_bc_format_mode_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, mask, com);
        }
        #endregion
        #region - SENDCOM_SKINDETAIL -
        /// <summary>
        /// Two masked senders; the gate variant forwards to send_skin_detail_gate_ch_com.
        /// </summary>
        public bool SendSkindetailChCom(AddressModifier amod, CommandModifier cmod, byte data, byte mask, byte[] com = null)
        {
            return send_skin_detail_ch_com((byte)amod, (byte)cmod, data, mask, com);
        }

        public bool SendSkindetailChCom(bool all, CommandModifier cmod, byte data, byte mask, byte[] com, bool gall = true)
        {
            return send_skin_detail_ch_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, mask, com);
        }
        public bool SendSkindetailGateChCom(AddressModifier amod, CommandModifier cmod, byte data, byte mask, byte[] com = null)
        {
            return send_skin_detail_gate_ch_com((byte)amod, (byte)cmod, data, mask, com);
        }

        public bool SendSkindetailGateChCom(bool all, CommandModifier cmod, byte data, byte mask, byte[] com, bool gall = true)
        {
            return send_skin_detail_gate_ch_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, mask, com);
        }
        #endregion


        #region - SENDCOM_CHUTESTSIGNAL_SWREQ -
        /// <summary>
        /// Public name and lower-level name differ: this forwards to send_chutestsignal_swreq_com.
        /// </summary>
        public bool SendChuTestSignalCom(AddressModifier amod, CommandModifier cmod, byte data, byte mask, byte[] com = null)
        {
            return send_chutestsignal_swreq_com((byte)amod, (byte)cmod, data, mask, com);
        }

        public bool SendChuTestSignalCom(bool all, CommandModifier cmod, byte data, byte mask, byte[] com, bool gall = true)
        {
            return send_chutestsignal_swreq_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, mask, com);
        }
        #endregion
        #region - SENDCOM_CAMPW_CTRL_SWREQ -
        /// <summary>
        /// Unlike every other sender here, both power overloads refresh the camera table first.
        /// This happens on each call, for any address, before the command goes out.
        /// </summary>
        public bool SendCamPwCtrlCom(AddressModifier amod, CommandModifier cmod, byte data, byte mask, byte[] com = null)
        {
            CheckCameraExist();
            return send_campw_ctrl_swreq_com((byte)amod, (byte)cmod, data, mask, com);
        }

        public bool SendCamPwCtrlCom(bool all, CommandModifier cmod, byte data, byte mask, byte[] com, bool gall = true)
        {
            CheckCameraExist();
            return send_campw_ctrl_swreq_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), (byte)cmod, data, mask, com);
        }

        // カメラパワーの照合のたびに、システムに無くなったカメラ (CCU も CHU もない) を切断にする
        private void CheckCameraExist()
        {
            // Walks camera numbers 1 to m_cameraCount inclusive, so index 0 is not touched and the
            // array needs at least m_cameraCount + 1 entries.
            for (int i = 1; i <= m_cameraCount; i++)
            {
                // ChuExist is overwritten on each pass, so a camera whose CHU went away reads
                // false here even if it stays connected through a CCU.
                m_cnaValueArray[i].ChuExist = is_chu_exist_syscam(i);
                // Connect is cleared only when both CHU and CCU are absent; this method never sets
                // it back to true.
                if (!m_cnaValueArray[i].ChuExist && !is_ccu_exist_syscam(i))
                {
                    m_cnaValueArray[i].Connect = false;
                }
            }
        }
        /// <summary>
        /// Sends a power command to the current camera and blocks until its power flag flips.
        /// Returns true on the flip, false on disconnect, timeout, send failure or no valid
        /// CameraNo.
        /// </summary>
        public bool SendCamPwCtrlComAndWait(bool gall = true)
        {
            if (CameraNo.m_valid)
            {
                // The expected state is the opposite of the current one: if m_fource is true now,
                // the loop waits for false. It is read before the send so a quick reply cannot be
                // mistaken for the old state.
                bool cam_status = !CnaValueArray[CameraNo.m_value].CameraPower.m_fource;
                // With all = false the address is NONE, so gall does not change the address here.
                // The command is CM_REL with data 0 and mask 0.
                if (!SendCamPwCtrlCom(false, CommandModifier.CM_REL, 0x00, 0, null, gall))
                    return false;
                // Each pass checks first and then sleeps, so the first check runs right after the
                // send. The longest wait is about OVERVIEW_DISPCTRL_INTERVAL_TIME ×
                // SEND_COMMAND_WAIT_TIME milliseconds, and the calling thread is blocked the whole
                // time.
                for(int count = 0; count < OVERVIEW_DISPCTRL_INTERVAL_TIME; count++)
                {
                    // Connect may already be false from CheckCameraExist inside the send, in which
                    // case this returns false on the first pass.
                    if (!CnaValueArray[CameraNo.m_value].Connect)
                        return false;
                    // The flag must also be marked valid; a matching value with m_valid false
                    // keeps the loop waiting.
                    if (CnaValueArray[CameraNo.m_value].CameraPower.m_valid && CnaValueArray[CameraNo.m_value].CameraPower.m_fource == cam_status)
                        return true;
                    // The loop only sees a change if other code updates the entry while this
                    // thread sleeps.
                    Thread.Sleep(SEND_COMMAND_WAIT_TIME);
                }
            }
            else
            {
                // Without a valid camera number the command is still sent, but its result is
                // discarded and false is returned.
                SendCamPwCtrlCom(false, CommandModifier.CM_REL, 0x00, 0, null, gall);
                return false;
            }
            // Reached when the loop runs out without a flip or disconnect.
            return false;
        }
        #endregion
        #region - SENDCOM_EXT_MODEL_CODE_REQ -
        /// <summary>
        /// Request senders from here take only an address and an optional buffer, with no command
        /// modifier, data or mask.
        /// </summary>
        public bool SendExtModelCodeReqCom(AddressModifier amod, byte[] com = null)
        {
            return send_ext_model_code_req_com((byte)amod, com);
        }

        /// <summary>
        /// Flag form of the same request, using the shared three-way address mapping.
        /// </summary>
        public bool SendExtModelCodeReqCom(bool all, byte[] com, bool gall = true)
        {
            return send_ext_model_code_req_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), com);
        }
        #endregion
        #region - SENDCOM_MODEL_NAME_REQ -
        /// <summary>
        /// Same address-only layout as the model-code request.
        /// </summary>
        public bool SendModelNameReqCom(AddressModifier amod, byte[] com = null)
        {
            return send_model_name_req_com((byte)amod, com);
        }

        public bool SendModelNameReqCom(bool all, byte[] com, bool gall = true)
        {
            return send_model_name_req_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), com);
        }

        /// <summary>
        /// The bridge variant has no address argument at all, only the optional buffer.
        /// </summary>
        public bool SendModelNameReqComBridge(byte[] com = null)
        {
            return send_model_name_req_com_bridge(com);
        }
        #endregion
        #region - SENDCOM_CCU_CAMERA_NUMBER_SWREQ -
        /// <summary>
        /// CCU-side camera-number request, address-only.
        /// </summary>
        public bool SendCcuCameraNumberReqCom(AddressModifier amod, byte[] com = null)
        {
            return send_ccu_camera_number_swreq_com((byte)amod, com);
        }

        public bool SendCcuCameraNumberReqCom(bool all, byte[] com, bool gall = true)
        {
            return send_ccu_camera_number_swreq_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), com);
        }
        #endregion
        #region - SENDCOM_CHU_CAMERA_NUMBER_SWREQ -
        /// <summary>
        /// CHU counterpart of the CCU camera-number request.
        /// </summary>
        public bool SendChuCameraNumberReqCom(AddressModifier amod, byte[] com = null)
        {
            return send_chu_camera_number_swreq_com((byte)amod, com);
        }

        public bool SendChuCameraNumberReqCom(bool all, byte[] com, bool gall = true)
        {
            return send_chu_camera_number_swreq_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), com);
        }
        #endregion

        #region - SENDCOM_CCU_DIAGNOSIS_REQ -
        /// <summary>
        /// Address-only like the other requests; the result is returned unchanged.
        /// </summary>
        public bool SendCcuDiagnosisReqCom(AddressModifier amod, byte[] com = null)
        {
            return send_ccu_diagnosis_req_com((byte)amod, com);
        }

        /// <summary>
        /// Flag form; all = false sends with address NONE.
        /// </summary>
        public bool SendCcuDiagnosisReqCom(bool all, byte[] com, bool gall = true)
        {
            return send_ccu_diagnosis_req_com((byte)(all && gall ? AddressModifier.ADR_BROADCAST : all ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE), com);
        }
        #endregion
    }
}
