/*
 * Turns device answers into the per-camera CnaValue fields: packed int answers are split with
 * shifts and masks, raw status bytes are decoded, and the results are stored as value wrappers
 * marked valid. Camera power combines a status byte with the CHU presence check for the camera's
 * index. System list answers write 1-based entries of the enable and assign tables through
 * SetEntry, and diagnosis answers fill a per-board table that CableStatus reduces to single cable
 * states. Version answers store the version, then call the matching Update methods for that
 * camera's index in CnaValueArray. Many setters read a value into a local, edit it and assign it
 * back through the property, or assign Valid(false) to clear it.
 */
namespace Telririx.Common.CnaClassLibrary
{
    #region using句の定義
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    #endregion
    /// <summary>
    /// Cna構造体のラッパー
    /// UIスレッドから使うことを前提とする.
    /// </summary>
    public partial class Cnalib : INotifyPropertyChanged
    {
        #region 関数

        #region CcuaPowerStatus関連

        /// <summary>
        /// The result depends only on is_chu_exist: true gives CAMPW_ON and false leaves
        /// CCU_UNKNOWN. This is the simplified state stored in CameraPower.
        /// </summary>
        private CameraPowerStatus CheckCampw(byte data, bool is_chu_exist)
        {
            CameraPowerStatus ret = CameraPowerStatus.CCU_UNKNOWN;
            if (is_chu_exist)
            {
                ret = CameraPowerStatus.CAMPW_ON;
            }
            return ret;
        }

        /// <summary>
        /// Bits are tested in a fixed order, so bit 0 wins over bit 1, and bit 1 wins over CHU
        /// presence. For example, 0x02 gives CAMPW_OFF because bit 0 is clear, and 0x03 gives
        /// HARD_STAND_BY even with a CHU. With 0x01, the result is CAMPW_ON when a CHU exists and
        /// SOFT_STAND_BY when it does not. Every branch assigns ret, so the CCU_UNKNOWN start value
        /// is never returned.
        /// </summary>
        private CameraPowerStatus CheckOriginCampw(byte data, bool is_chu_exist)
        {
            CameraPowerStatus ret = CameraPowerStatus.CCU_UNKNOWN;

            if ((data & 0x01) == 0x00)
            {
                ret = CameraPowerStatus.CAMPW_OFF;
            }
            else if ((data & 0x02) == 0x02)
            {
                ret = CameraPowerStatus.HARD_STAND_BY;
            }
            else if (is_chu_exist)
            {
                ret = CameraPowerStatus.CAMPW_ON;
            }
            else
            {
                ret = CameraPowerStatus.SOFT_STAND_BY;
            }
            return ret;
        }

        /// <summary>
        /// CMDID_CAMPWCTRL の応答: CHU の有無 (is_chu_exist_syscam) と合わせてカメラパワーの状態にする
        /// </summary>
        private void SetCameraPower(CnaValue cv, byte data)
        {
            // The camera's position in m_cnaValueArray is the index passed to the CHU check. The
            // same CHU result feeds ChuExist and both power decodings below.
            bool chu = is_chu_exist_syscam(Array.IndexOf(m_cnaValueArray, cv));
            cv.ChuExist = chu;
            // Both power values keep the raw byte in m_data. CameraPower uses the CHU-only
            // decoding and OriginCameraPower the full bit decoding.
            cv.CameraPower = new CnaCameraPowerStatusValue() { m_valid = true, m_value = CheckCampw(data, chu), m_data = data };
            cv.OriginCameraPower = new CnaCameraPowerStatusValue() { m_valid = true, m_value = CheckOriginCampw(data, chu), m_data = data };
        }

        #endregion

        #region CNA_Valid_Invalid
        /// <summary>
        /// RCPA更新に関するすべてのパラメータを無効化する
        /// </summary>
        public void InvalidateRcpaValues()
        {
            // Each value is reassigned only when it is currently valid, so values that are already
            // invalid are left as they are.
            if (this.RcpaEnableCamera.m_valid)
            {
                this.RcpaEnableCamera = this.RcpaEnableCamera.Valid(false);
            }
            if (this.RcpaEnablePanel.m_valid)
            {
                this.RcpaEnablePanel = this.RcpaEnablePanel.Valid(false);
            }
            if (this.RcpaAssign.m_valid)
            {
                this.RcpaAssign = this.RcpaAssign.Valid(false);
            }
        }

        /// <summary>
        /// CCUA更新に関するすべてのパラメータを無効化する
        /// </summary>
        public void InvalidateCcuaValues()
        {
            // RcpaEnableCamera is also cleared here, so both the RCPA and the CCUA invalidation
            // drop the camera-enable table.
            if (this.RcpaEnableCamera.m_valid)
            {
                this.RcpaEnableCamera = this.RcpaEnableCamera.Valid(false);
            }
            if (this.CcuaEnableCcu.m_valid)
            {
                this.CcuaEnableCcu = this.CcuaEnableCcu.Valid(false);
            }
            if (this.CcuaAssign.m_valid)
            {
                this.CcuaAssign = this.CcuaAssign.Valid(false);
            }
        }
        #endregion

        #region システム管理の応答
        /// <summary>
        /// アサインの表の一項目を変える (範囲外の番号は無視)
        /// </summary>
        private static bool SetEntry<T>(T[] table, int no, T value)
        {
            // no is 1-based: with an 8-entry table, no 8 writes index 7, while 0 or 9 returns
            // false and nothing is written. A null table also returns false.
            if (table == null || no < 1 || no > table.Length)
            {
                return false;
            }
            table[no - 1] = value;
            return true;
        }

        /// <summary>
        /// システムカメラ一覧・パネル・CCU のアサインの応答 (値: 番号 &lt;&lt; 16 | 有効 &lt;&lt; 8 | カメラ番号)
        /// </summary>
        private void SetSystemListAnswer(CommandId id, int lparam)
        {
            // Example: lparam 0x00030105 gives no 3, enable true (only bit 8 is read; bits 9 to 15
            // are ignored) and camera 5. A negative lparam gives a negative no, which SetEntry
            // rejects.
            int no = lparam >> 16;
            bool enable = ((lparam >> 8) & 1) != 0;
            byte camera = (byte)lparam;
            if (id == CommandId.CMDID_SYSCAMLIST)
            {
                // The camera list fills only the enable table; the camera byte is not used for it.
                CnaBoolArrayValue cam = this.RcpaEnableCamera;
                if (SetEntry(cam.m_value, no, enable))
                {
                    cam.m_valid = true;
                    // m_fource flips on every accepted entry, so the assigned value differs from
                    // the previous one even when the enable bit did not change.
                    cam.m_fource = !cam.m_fource;
                    this.RcpaEnableCamera = cam;
                }
                // The flag is set on the first camera-list answer, whether or not its entry number
                // was in range.
                if (!this.SysaCameraAllListRecved)
                {
                    this.SysaCameraAllListRecved = true;
                }
                return;
            }
            // Any id other than CMDID_PANELLIST reaches the CCU tables here. The received flag,
            // however, is only set for CMDID_CCULIST below.
            CnaBoolArrayValue enables = (id == CommandId.CMDID_PANELLIST) ? this.RcpaEnablePanel : this.CcuaEnableCcu;
            CnaByteArrayValue assign = (id == CommandId.CMDID_PANELLIST) ? this.RcpaAssign : this.CcuaAssign;
            // Because of &&, the camera number is only written after the enable write succeeded.
            // Both tables must cover the same numbers, or one table is written without the valid
            // and m_fource updates and the reassignment.
            if (SetEntry(enables.m_value, no, enable) && SetEntry(assign.m_value, no, camera))
            {
                // The enable and assign values are marked valid and flipped together, so both
                // properties are reassigned as a pair.
                enables.m_valid = assign.m_valid = true;
                enables.m_fource = !enables.m_fource;
                assign.m_fource = !assign.m_fource;
                if (id == CommandId.CMDID_PANELLIST)
                {
                    this.RcpaEnablePanel = enables;
                    this.RcpaAssign = assign;
                }
                else
                {
                    this.CcuaEnableCcu = enables;
                    this.CcuaAssign = assign;
                }
            }
            if (id == CommandId.CMDID_PANELLIST && !this.SysaPanelAllListRecved)
            {
                this.SysaPanelAllListRecved = true;
            }
            if (id == CommandId.CMDID_CCULIST && !this.SysaCcuAllListRecved)
            {
                this.SysaCcuAllListRecved = true;
            }
        }

        /// <summary>
        /// 診断の応答 (値: 基板 &lt;&lt; 16 | 状態 &lt;&lt; 8 | 詳細) を基板の表に入れる。基板 0 (ALL) の応答で表を作り直す (他の基板は OK)
        /// </summary>
        private static CnaDiagnosisStatusArrayValue SetDiagnosisAnswer(CnaDiagnosisStatusArrayValue diag, int lparam)
        {
            // Example: lparam 0x00140210 gives board 20, status 2 and detail 0x10. board indexes
            // m_value directly with no range check, so the table needs at least board + 1 entries.
            int board = (lparam >> 16) & 0xFF;
            if (board == 0 || !diag.m_valid || diag.m_value == null)
            {
                // A board 0 answer starts a new table, so results from an earlier round are
                // dropped. A first answer for any other board also builds the table when none is
                // valid yet.
                diag.m_value = DiagnosisStatusValue.Repeat(DiagnosisStatus.DIAG_OK, 0, DIAGNOSIS_MAX_BOARD_NUM);
            }
            // The status byte is cast straight to DiagnosisStatus. For board 0, the ALL entry
            // itself then holds that status.
            diag.m_value[board].m_status = (DiagnosisStatus)((lparam >> 8) & 0xFF);
            diag.m_value[board].m_detail = (byte)lparam;
            diag.m_valid = true;
            return diag;
        }

        /// <summary>
        /// CHU 診断の応答: 基板の表と、ケーブルの状態 (基板 20 "Cable")、光 Rx レベル・反射量 (基板 Fiber / Reflection の詳細 0x10)
        /// </summary>
        private static void SetChuDiagnosisAnswer(CnaValue cv, int lparam)
        {
            cv.ChuDiagnosisStatus = SetDiagnosisAnswer(cv.ChuDiagnosisStatus, lparam);
            // The cable state copies the Rx board status with no detail mask, unlike the
            // CableStatus-based states below.
            cv.ChuCableDiagnosisStatus = new CnaDiagnosisStatusValue() { m_valid = true, m_value = cv.ChuDiagnosisStatus.m_value[(int)CHU_DiagBoards.CHU_RX_BOARD].m_status };
            cv.ChuCableLedStatusCamLevel = CableStatus(cv.ChuDiagnosisStatus, (int)CHU_DiagBoards.CHU_FIBER_BOARD, 0x10);
            // One computed value is stored in two properties.
            cv.ChuCableLedStatusCamReflection = cv.ChuFiberReflectionStatus = CableStatus(cv.ChuDiagnosisStatus, (int)CHU_DiagBoards.CHU_REFL_BOARD, 0x10);
        }

        /// <summary>
        /// CCU 診断の応答: 基板の表と、基板 SDI の光 Rx レベル (詳細 0x01、詳細なし) と SDI (詳細 0x28)、
        /// 基板 47 (診断画面の名前は Reflection) の反射量 (詳細 0x10)
        /// </summary>
        private static void SetCcuDiagnosisAnswer(CnaValue cv, int lparam)
        {
            cv.CcuDiagnosisStatus = SetDiagnosisAnswer(cv.CcuDiagnosisStatus, lparam);
            // With none set, Rx also takes the board status when the detail is 0. Detail 0x00
            // gives Rx the status and SDI OK; detail 0x08 gives SDI the status (0x08 & 0x28) and
            // Rx OK (0x08 & 0x01 is 0).
            cv.CcuCableLedStatusRx = CableStatus(cv.CcuDiagnosisStatus, (int)CCU_DiagBoards.CCU_SDI_BOARD, 0x01, true);
            cv.CcuCableLedStatusSdi = CableStatus(cv.CcuDiagnosisStatus, (int)CCU_DiagBoards.CCU_SDI_BOARD, 0x28);
            cv.CcuCableLedStatusCcuReflection = cv.CcuFiberReflectionStatus = CableStatus(cv.CcuDiagnosisStatus, (int)CCU_DiagBoards.CCU_FIBER_BOARD, 0x10);
        }

        /// <summary>
        /// BPU 診断の応答: 基板の表と、基板ごとの光レベル・反射量 (カメラ側・CCU 側、詳細 0x10)
        /// </summary>
        private static void SetBpuDiagnosisAnswer(CnaValue cv, int lparam)
        {
            // The table is updated first, so the four cable states below are derived from the
            // table that already includes this answer.
            cv.BpuDiagnosisStatus = SetDiagnosisAnswer(cv.BpuDiagnosisStatus, lparam);
            cv.BpuCableLedStatusCamLevel = CableStatus(cv.BpuDiagnosisStatus, (int)BPU_DiagBoards.BPU_OPT_CAM_BOARD, 0x10);
            cv.BpuCableLedStatusCcuLevel = CableStatus(cv.BpuDiagnosisStatus, (int)BPU_DiagBoards.BPU_OPT_CCU_BOARD, 0x10);
            cv.BpuCableLedStatusCamReflection = cv.BpuDiagReflectionCamStatus = CableStatus(cv.BpuDiagnosisStatus, (int)BPU_DiagBoards.BPU_REFL_CAM_BOARD, 0x10);
            cv.BpuCableLedStatusCcuReflection = cv.BpuDiagReflectionCcuStatus = CableStatus(cv.BpuDiagnosisStatus, (int)BPU_DiagBoards.BPU_REFL_CCU_BOARD, 0x10);
        }

        /// <summary>
        /// ケーブルの状態: 診断画面の詳細ビット置換表 (MsuDiagnosis...Control.m_diag) の一項目。基板の詳細ビットが
        /// mask に当たる (none: 詳細ビットなしも) ときはその基板の状態、他は OK
        /// </summary>
        private static CnaDiagnosisStatusValue CableStatus(CnaDiagnosisStatusArrayValue diag, int board, int mask, bool none = false)
        {
            // board must be inside the table. Example with mask 0x10: detail 0x12 hits and returns
            // the board status, while detail 0x02 returns DIAG_OK even if the board reports an
            // error. Each call returns a new value marked valid.
            DiagnosisStatusValue b = diag.m_value[board];
            bool hit = (b.m_detail & mask) != 0 || (none && b.m_detail == 0);
            return new CnaDiagnosisStatusValue() { m_valid = true, m_value = hit ? b.m_status : DiagnosisStatus.DIAG_OK };
        }

        /// <summary>
        /// 装置別の応答 (値: 装置 &lt;&lt; 24 | 値、装置 0 CHU / 1 CCU / 2 BPU) を装置のメンバーに入れる
        /// </summary>
        private static void SetUnitAnswer(CnaValue cv, int lparam, params string[] members)
        {
            // The unit comes from bits 24 to 31 and picks one of the given member names. Units at
            // or beyond the number of names are dropped, and only the low 24 bits are passed on as
            // the value.
            int unit = (lparam >> 24) & 0xFF;
            if (unit < members.Length)
            {
                SetAnswer(cv, M(members[unit]), lparam & 0xFFFFFF);
            }
        }

        /// <summary>
        /// ソフトバージョンの応答 (値: 装置 &lt;&lt; 24 | 上位 &lt;&lt; 8 | 下位) を "上位.下位" で入れる
        /// </summary>
        private static void SetSoftVersionAnswer(CnaValue cv, int lparam)
        {
            // Example: lparam 0x01020305 gives unit 1 and "3.05"; D2 pads the minor number to two
            // digits. Bits 16 to 23 are ignored, and for units other than 0 to 2 the version is
            // built but not stored.
            CnaStringValue version = new CnaStringValue() { m_valid = true, m_value = string.Format("{0}.{1:D2}", (lparam >> 8) & 0xFF, lparam & 0xFF) };
            switch ((lparam >> 24) & 0xFF)
            {
                case 0: cv.ChuSystemSoftVersion = version; break;
                case 1: cv.CcuSystemSoftVersion = version; break;
                case 2: cv.BpuSystemSoftVersion = version; break;
            }
        }

        /// <summary>
        /// CCU 反射率レベルの応答: 反射率レベルを返す CCU は光回線
        /// </summary>
        private static void SetCcuReflectionAnswer(CnaValue cv, int lparam)
        {
            // The cast keeps the low 16 bits of lparam. CcuFiber is only ever set to true by this
            // answer.
            cv.CcuReflectionLevel = new CnaShortValue() { m_valid = true, m_value = (short)lparam };
            cv.CcuFiber = new CnaBoolValue() { m_valid = true, m_value = true };
        }

        /// <summary>
        /// バーキャラクタ行の応答 (値: 行番号): CCU の保持する文字列を GetTextData で読む
        /// </summary>
        private void SetBarsCharacterAnswer(CnaValue cv, int row)
        {
            // Rows are 1-based; row numbers outside 1 to BARS_CHAR_MAX_ROW are ignored.
            if (row < 1 || row > BARS_CHAR_MAX_ROW)
            {
                return;
            }
            string text = string.Empty;
            GetTextData(KindOfCharcterPattern.CP_KIND_CCU_CBARS, (byte)row, ref text);
            // Array.Clone gives a new array, so the property is assigned a different array object
            // rather than the same one edited in place. BarsCharacter must hold at least row
            // entries.
            CnaStringValue[] rows = (CnaStringValue[])cv.BarsCharacter.Clone();
            rows[row - 1].m_value = text;
            rows[row - 1].m_valid = true;
            cv.BarsCharacter = rows;
        }

        /// <summary>
        /// CCU マルチフォーマットのバージョンの応答: バージョンを入れ、状態 (モジュール名・有効フォーマット・現行フォーマット) を読み直す
        /// </summary>
        private void UpdateCcuMultiFormat(CnaValue cv, MultiFormatVersionType mf_ver)
        {
            // The camera number is the position of cv in CnaValueArray. new_ver holds when the
            // version is at or above MFN_NEW_VER.
            int cam_no = Array.IndexOf(this.CnaValueArray, cv);
            bool new_ver = MultiFormatVersionType.MFN_NEW_VER <= mf_ver;
            cv.MfVersion = new CnaMFormatVersionValue() { m_valid = true, m_value = mf_ver };
            // The module name, enable format and current format refreshes receive the version
            // itself; the later refreshes only receive the new_ver flag.
            UpdateMfModuleName(cam_no, mf_ver);
            UpdateMfEnableFormat(cam_no, mf_ver);
            UpdateMfCurrentFormat(cam_no, mf_ver);
            UpdateCcuMfEnableOetf(cam_no, new_ver);
            UpdateCcuMfEnableLook(cam_no, new_ver);
            UpdateCcuMfEnableColorSpace(cam_no, new_ver);
            UpdateCcuMfEnableSignalSource(cam_no, new_ver);
            UpdateCcuMfCurrentOetf(cam_no, new_ver);
            UpdateCcuMfCurrentLook(cam_no, new_ver);
            UpdateCcuMfCurrentColorSpace(cam_no, new_ver);
            UpdateCcuMfCurrentSignalSource(cam_no, new_ver);
        }

        /// <summary>
        /// BPU マルチフォーマットのバージョンの応答
        /// </summary>
        private void UpdateBpuMultiFormat(CnaValue cv, MultiFormatVersionType mf_ver)
        {
            int cam_no = Array.IndexOf(this.CnaValueArray, cv);
            bool new_ver = MultiFormatVersionType.MFN_NEW_VER <= mf_ver;
            cv.BpuMfVersion = new CnaMFormatVersionValue() { m_valid = true, m_value = mf_ver };
            // Unlike the CCU refresh, every BPU refresh, including module name and formats,
            // receives only the new_ver flag.
            UpdateBpuMfModuleName(cam_no, new_ver);
            UpdateBpuMfEnableFormat(cam_no, new_ver);
            UpdateBpuMfCurrentFormat(cam_no, new_ver);
            UpdateBpuMfEnableOetf(cam_no, new_ver);
            UpdateBpuMfEnableLook(cam_no, new_ver);
            UpdateBpuMfEnableColorSpace(cam_no, new_ver);
            UpdateBpuMfEnableSignalSource(cam_no, new_ver);
            UpdateBpuMfCurrentOetf(cam_no, new_ver);
            UpdateBpuMfCurrentLook(cam_no, new_ver);
            UpdateBpuMfCurrentColorSpace(cam_no, new_ver);
            UpdateBpuMfCurrentSignalSource(cam_no, new_ver);
        }

        /// <summary>
        /// リターン設定の拡張バージョンの応答
        /// </summary>
        private void UpdateReturnSetting(CnaValue cv, FormatControlExtVersionType version)
        {
            int cam_no = Array.IndexOf(this.CnaValueArray, cv);
            // The version is stored and then the list, name, format, OETF, look and color space
            // are re-read. Unlike the multi-format refreshes, no signal source is re-read here.
            cv.ReturnSettingVersion = new CnaReturnSettingVersionValue() { m_valid = true, m_value = version };
            UpdateReturnSettingList(cam_no);
            UpdateReutrnSettingName(cam_no);
            UpdateReutrnSettingEnableFormat(cam_no);
            UpdateReutrnSettingCurrentFormat(cam_no);
            UpdateReutrnSettingEnableOetf(cam_no);
            UpdateReutrnSettingEnableLook(cam_no);
            UpdateReutrnSettingEnableColorSpace(cam_no);
            UpdateReutrnSettingCurrentOetf(cam_no);
            UpdateReutrnSettingCurrentLook(cam_no);
            UpdateReutrnSettingCurrentColorSpace(cam_no);
        }
        #endregion

        #region Matrix関係
        /// <summary>
        /// One entry is built for each status number from 0 to the count minus 1, holding its
        /// number, name and permission. A count of zero or less returns null rather than an empty
        /// array, and UpdateRssSrc treats null as a reason to invalidate.
        /// </summary>
        private MultiFormatValue[] GetRssStatusNameByRssType(ReturnSettingStatusType type)
        {
            List<MultiFormatValue> list = new List<MultiFormatValue>();
            int status_num = GetNumOfRssStatus(type);
            for (int status = 0; status < status_num; status++)
            {
                string status_name = GetRssStatusName(type, status);
                list.Add(new MultiFormatValue()
                {
                    m_num = status,
                    m_name = GetRssStatusName(type, status),
                    m_permission = GetRssStatusPermission(type, status)
                });
            }
            if (list.Count <= 0)
            {
                return null;
            }
            return list.ToArray();
        }

        /// <summary>
        /// For each of the four returns, the current status number is read along with its name and
        /// permission. A non-empty name stores all three and marks the value valid; an empty or
        /// null name only clears m_valid and keeps the old content. The four blocks differ only in
        /// the return type and property, so a change must be made in all of them.
        /// </summary>
        private void UpdateRssStat(int cam_no)
        {
            // These start values are replaced inside the branch before they are used.
            int rss_stat = -1;
            string rss_name = string.Empty;
            MultiFormatPermissionLevel permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            // H3-12G:RSS3-12G以降のRSSはコールバックで設定されるのでここでは何もしない
            if (this.CnaValueArray[cam_no].ReturnSettingVersion.m_valid == false)
            {
                rss_stat = GetRssStatus(ReturnSettingStatusType.RSS_RETURN1);
                rss_name = GetRssStatusName(ReturnSettingStatusType.RSS_RETURN1, rss_stat);
                permission = GetRssStatusPermission(ReturnSettingStatusType.RSS_RETURN1, rss_stat);
                if (string.IsNullOrEmpty(rss_name) == false)
                {
                    var tmp = this.CnaValueArray[cam_no].MatrixSelectStat1;
                    tmp.m_value.m_num = rss_stat;
                    tmp.m_value.m_name = rss_name;
                    tmp.m_value.m_permission = permission;
                    tmp.m_valid = true;
                    this.CnaValueArray[cam_no].MatrixSelectStat1 = tmp;
                }
                else
                {
                    this.CnaValueArray[cam_no].MatrixSelectStat1 = this.CnaValueArray[cam_no].MatrixSelectStat1.Valid(false);
                }

                rss_stat = GetRssStatus(ReturnSettingStatusType.RSS_RETURN2);
                rss_name = GetRssStatusName(ReturnSettingStatusType.RSS_RETURN2, rss_stat);
                permission = GetRssStatusPermission(ReturnSettingStatusType.RSS_RETURN2, rss_stat);
                if (string.IsNullOrEmpty(rss_name) == false)
                {
                    var tmp = this.CnaValueArray[cam_no].MatrixSelectStat2;
                    tmp.m_value.m_num = rss_stat;
                    tmp.m_value.m_name = rss_name;
                    tmp.m_value.m_permission = permission;
                    tmp.m_valid = true;
                    this.CnaValueArray[cam_no].MatrixSelectStat2 = tmp;
                }
                else
                {
                    this.CnaValueArray[cam_no].MatrixSelectStat2 = this.CnaValueArray[cam_no].MatrixSelectStat2.Valid(false);
                }

                rss_stat = GetRssStatus(ReturnSettingStatusType.RSS_RETURN3);
                rss_name = GetRssStatusName(ReturnSettingStatusType.RSS_RETURN3, rss_stat);
                permission = GetRssStatusPermission(ReturnSettingStatusType.RSS_RETURN3, rss_stat);
                if (string.IsNullOrEmpty(rss_name) == false)
                {
                    var tmp = this.CnaValueArray[cam_no].MatrixSelectStat3;
                    tmp.m_value.m_num = rss_stat;
                    tmp.m_value.m_name = rss_name;
                    tmp.m_value.m_permission = permission;
                    tmp.m_valid = true;
                    this.CnaValueArray[cam_no].MatrixSelectStat3 = tmp;
                }
                else
                {
                    this.CnaValueArray[cam_no].MatrixSelectStat3 = this.CnaValueArray[cam_no].MatrixSelectStat3.Valid(false);
                }

                rss_stat = GetRssStatus(ReturnSettingStatusType.RSS_RETURN4);
                rss_name = GetRssStatusName(ReturnSettingStatusType.RSS_RETURN4, rss_stat);
                permission = GetRssStatusPermission(ReturnSettingStatusType.RSS_RETURN4, rss_stat);
                if (string.IsNullOrEmpty(rss_name) == false)
                {
                    var tmp = this.CnaValueArray[cam_no].MatrixSelectStat4;
                    tmp.m_value.m_num = rss_stat;
                    tmp.m_value.m_name = rss_name;
                    tmp.m_value.m_permission = permission;
                    tmp.m_valid = true;
                    this.CnaValueArray[cam_no].MatrixSelectStat4 = tmp;
                }
                else
                {
                    this.CnaValueArray[cam_no].MatrixSelectStat4 = this.CnaValueArray[cam_no].MatrixSelectStat4.Valid(false);
                }
            }
        }

        /// <summary>
        /// Each return gets the full list of its selectable statuses. A null list, meaning zero
        /// statuses, invalidates that return's source and keeps the old list content.
        /// </summary>
        private void UpdateRssSrc(int cam_no)
        {
            MultiFormatValue[] ym_list = null;
            // H3-12G:RSS3-12G以降のRSSはコールバックで設定されるのでここでは何もしない
            if (this.CnaValueArray[cam_no].ReturnSettingVersion.m_valid == false)
            {
                // As in UpdateRssStat, the four blocks are identical apart from the return type
                // and the MatrixSelectSrc property they write.
                ym_list = this.GetRssStatusNameByRssType(ReturnSettingStatusType.RSS_RETURN1);
                if (ym_list != null)
                {
                    var tmp1 = this.CnaValueArray[cam_no].MatrixSelectSrc1;
                    tmp1.m_value = ym_list;
                    tmp1.m_valid = true;
                    this.CnaValueArray[cam_no].MatrixSelectSrc1 = tmp1;
                }
                else
                {
                    this.CnaValueArray[cam_no].MatrixSelectSrc1 = this.CnaValueArray[cam_no].MatrixSelectSrc1.Valid(false);
                }

                ym_list = this.GetRssStatusNameByRssType(ReturnSettingStatusType.RSS_RETURN2);
                if (ym_list != null)
                {
                    var tmp2 = this.CnaValueArray[cam_no].MatrixSelectSrc2;
                    tmp2.m_value = ym_list;
                    tmp2.m_valid = true;
                    this.CnaValueArray[cam_no].MatrixSelectSrc2 = tmp2;
                }
                else
                {
                    this.CnaValueArray[cam_no].MatrixSelectSrc2 = this.CnaValueArray[cam_no].MatrixSelectSrc2.Valid(false);
                }

                ym_list = this.GetRssStatusNameByRssType(ReturnSettingStatusType.RSS_RETURN3);
                if (ym_list != null)
                {
                    var tmp3 = this.CnaValueArray[cam_no].MatrixSelectSrc3;
                    tmp3.m_value = ym_list;
                    tmp3.m_valid = true;
                    this.CnaValueArray[cam_no].MatrixSelectSrc3 = tmp3;
                }
                else
                {
                    this.CnaValueArray[cam_no].MatrixSelectSrc3 = this.CnaValueArray[cam_no].MatrixSelectSrc3.Valid(false);
                }

                ym_list = this.GetRssStatusNameByRssType(ReturnSettingStatusType.RSS_RETURN4);
                if (ym_list != null)
                {
                    var tmp4 = this.CnaValueArray[cam_no].MatrixSelectSrc4;
                    tmp4.m_value = ym_list;
                    tmp4.m_valid = true;
                    this.CnaValueArray[cam_no].MatrixSelectSrc4 = tmp4;
                }
                else
                {
                    this.CnaValueArray[cam_no].MatrixSelectSrc4 = this.CnaValueArray[cam_no].MatrixSelectSrc4.Valid(false);
                }
            }
        }
        #endregion
        #endregion
    }
}
