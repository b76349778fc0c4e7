/*
 * Refreshes, for one camera number, the stored current format of the camera transmission link and
 * of outputs 1 to 32, after first running the system-level multi-format update. Each of the 33
 * blocks resets three locals, reads a format number from the status table that mf_ver selects, and
 * then looks up that number's name and permission level. It then either writes all three into the
 * camera's CnaValueArray entry and marks it valid, or marks the entry invalid when no name came
 * back. Only outputs 1 to 3 have a branch for versions outside the two newer table kinds.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace Telririx.Common.CnaClassLibrary {
    public partial class Cnalib : INotifyPropertyChanged {
        // 専用のメソッド
        /// <summary>
        /// マルチフォーマット現行モードを更新する。
        /// </summary>
        /// <param name="cam_no">カメラ番号</param>
        /// <param name="mf_ver">マルチフォーマットバージョン</param>
        private void UpdateMfCurrentFormat(int cam_no, MultiFormatVersionType mf_ver) {
            // マルチフォーマットステータスの更新
            UpdateMfSystemCurrentFormat(cam_no, mf_ver);

            // 現行モード[カメラ伝送]
            int v_num = -1;
            // v_name starts empty so that, when mf_ver matches neither branch below, the
            // empty-name test further down sends the transmission link to the invalid path. This
            // block has no branch for versions other than MFN_NEW_VER and those at or above
            // MFG2_NEW_VER.
            string v_name = string.Empty;
            // Like v_num's -1, this starting value is never stored. The store path needs a
            // non-empty name, and a name only comes from a branch that also overwrites the number
            // and the permission.
            MultiFormatPermissionLevel v_perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            // MFN_NEW_VER is tested by equality before the range test, so that version always
            // reads the Mfn table, even if it also compares at or above MFG2_NEW_VER. Example:
            // mf_ver == MFN_NEW_VER takes this branch and never reaches the Mf2 calls.
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver) {
                // The Get* calls take no camera number. The value read is whatever status the
                // instance currently holds for this item; cam_no only decides where the result is
                // stored.
                v_num = GetMfnStatus(MultiFormatNewStatusType.MFN_CAMERA_TRANSMIT, OnOffStat.STAT_EOF);
                // The name and permission lookups are keyed by the number just read, so the status
                // read must come first. Reordering would hand the lookups the -1 placeholder
                // instead of the real format number.
                v_name = GetMfnStatusName(MultiFormatNewStatusType.MFN_CAMERA_TRANSMIT, v_num, OnOffStat.STAT_EOF);
                // The permission is stored beside the number and the name, but it plays no part in
                // deciding validity; only the name does that.
                v_perm = GetMfnStatusPermission(MultiFormatNewStatusType.MFN_CAMERA_TRANSMIT, v_num, OnOffStat.STAT_EOF);
            } else if (MultiFormatVersionType.MFN_NEW_VER2 <= mf_ver) {
                // This branch runs for any version at or above MFG2_NEW_VER other than
                // MFN_NEW_VER. It uses the same MultiFormatNewStatusType keys as the Mfn branch
                // but reads through the Mf2 accessors.
                v_num = GetMf2Status(MultiFormatNewStatusType.MFN_CAMERA_TRANSMIT, OnOffStat.STAT_EOF);
                v_name = GetMf2StatusName(MultiFormatNewStatusType.MFN_CAMERA_TRANSMIT, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMf2StatusPermission(MultiFormatNewStatusType.MFN_CAMERA_TRANSMIT, v_num, OnOffStat.STAT_EOF);
            }
            // The name alone decides validity. A null or empty name from the lookup, or no branch
            // running at all, leaves v_num and v_perm unused and marks the entry invalid instead.
            if (!string.IsNullOrEmpty(v_name)) {
                // v is taken from the entry's current value, so any other members it carries keep
                // what they had. Only the three reported fields and the valid flag are set below.
                CnaMultiFormatValue v = CnaValueArray[cam_no].MfCameraTransmitCurrentFormat;
                v.m_value.m_num = v_num;
                v.m_value.m_name = v_name;
                v.m_value.m_permission = v_perm;
                // Within this method the valid flag is set only here, after all three fields have
                // been filled from the same read. An entry is therefore not marked valid with a
                // number from an earlier refresh.
                v.m_valid = true;
                // The edited v is assigned back to the entry as a whole. This is how the new
                // number, name, permission and flag reach CnaValueArray[cam_no].
                CnaValueArray[cam_no].MfCameraTransmitCurrentFormat = v;
            } else {
                // On the invalid path, the number, name and permission read above are discarded.
                // The entry is replaced by whatever Valid(false) returns for its current value;
                // this method sets nothing else on it.
                CnaValueArray[cam_no].MfCameraTransmitCurrentFormat = CnaValueArray[cam_no].MfCameraTransmitCurrentFormat.Valid(false);
            }

            // 現行モード[出力1]
            v_num = -1;
            // Every block restarts from the same empty name, -1 number and unknown permission.
            // Each output's result then depends only on its own reads and never on the block
            // before it.
            v_name = string.Empty;
            v_perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            // Output 1 has three branches, so for every mf_ver exactly one of them fills the
            // locals. The Mfn table wins for MFN_NEW_VER, then Mf2 for versions at or above
            // MFG2_NEW_VER.
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver) {
                v_num = GetMfnStatus(MultiFormatNewStatusType.MFN_OUTPUT1_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMfnStatusName(MultiFormatNewStatusType.MFN_OUTPUT1_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMfnStatusPermission(MultiFormatNewStatusType.MFN_OUTPUT1_STATUS, v_num, OnOffStat.STAT_EOF);
            } else if (MultiFormatVersionType.MFN_NEW_VER2 <= mf_ver) {
                v_num = GetMf2Status(MultiFormatNewStatusType.MFN_OUTPUT1_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMf2StatusName(MultiFormatNewStatusType.MFN_OUTPUT1_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMf2StatusPermission(MultiFormatNewStatusType.MFN_OUTPUT1_STATUS, v_num, OnOffStat.STAT_EOF);
            } else {
                // Versions that are neither MFN_NEW_VER nor at or above MFG2_NEW_VER fall here and
                // read the older table through MultiFormatStatusType keys. This fallback exists
                // only for outputs 1, 2 and 3.
                v_num = GetMfStatus(MultiFormatStatusType.MF_OUTPUT1_STATUS, OnOffStat.STAT_EOF);
                // The older table is keyed by MultiFormatStatusType.MF_OUTPUT1_STATUS. That is a
                // different enum from the MultiFormatNewStatusType keys the two newer branches
                // share.
                v_name = GetMfStatusName(MultiFormatStatusType.MF_OUTPUT1_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMfStatusPermission(MultiFormatStatusType.MF_OUTPUT1_STATUS, v_num, OnOffStat.STAT_EOF);
            }
            // Because one branch always runs for output 1, it goes invalid only when the chosen
            // table's name lookup gives null or empty for the number that was read.
            if (!string.IsNullOrEmpty(v_name)) {
                CnaMultiFormatValue v = CnaValueArray[cam_no].MfOutput1CurrentFormat;
                v.m_value.m_num = v_num;
                v.m_value.m_name = v_name;
                v.m_value.m_permission = v_perm;
                v.m_valid = true;
                // The write-back targets MfOutput1CurrentFormat, matching the OUTPUT1 keys above.
                // The status key and the property must name the same output, or one output's
                // format lands on another.
                CnaValueArray[cam_no].MfOutput1CurrentFormat = v;
            } else {
                // Marking invalid here does not stop the method: output 2 and the rest are still
                // refreshed regardless of how output 1 turned out.
                CnaValueArray[cam_no].MfOutput1CurrentFormat = CnaValueArray[cam_no].MfOutput1CurrentFormat.Valid(false);
            }

            // 現行モード[出力2]
            v_num = -1;
            // Reset before output 2, so a lookup failure here cannot inherit output 1's name and
            // be stored as valid.
            v_name = string.Empty;
            v_perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            // Output 2 follows the same three-way choice as output 1. Example: a version at or
            // above MFG2_NEW_VER that is not MFN_NEW_VER reads MFN_OUTPUT2_STATUS through
            // GetMf2Status, GetMf2StatusName and GetMf2StatusPermission.
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver) {
                v_num = GetMfnStatus(MultiFormatNewStatusType.MFN_OUTPUT2_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMfnStatusName(MultiFormatNewStatusType.MFN_OUTPUT2_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMfnStatusPermission(MultiFormatNewStatusType.MFN_OUTPUT2_STATUS, v_num, OnOffStat.STAT_EOF);
            } else if (MultiFormatVersionType.MFN_NEW_VER2 <= mf_ver) {
                v_num = GetMf2Status(MultiFormatNewStatusType.MFN_OUTPUT2_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMf2StatusName(MultiFormatNewStatusType.MFN_OUTPUT2_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMf2StatusPermission(MultiFormatNewStatusType.MFN_OUTPUT2_STATUS, v_num, OnOffStat.STAT_EOF);
            } else {
                // For older versions, output 2 is read from MF_OUTPUT2_STATUS of the older enum,
                // keeping the status, name and permission calls on that one table.
                v_num = GetMfStatus(MultiFormatStatusType.MF_OUTPUT2_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMfStatusName(MultiFormatStatusType.MF_OUTPUT2_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMfStatusPermission(MultiFormatStatusType.MF_OUTPUT2_STATUS, v_num, OnOffStat.STAT_EOF);
            }
            // Output 2 is stored only when its name is non-empty; the number alone, even a
            // valid-looking one, never makes the entry valid.
            if (!string.IsNullOrEmpty(v_name)) {
                CnaMultiFormatValue v = CnaValueArray[cam_no].MfOutput2CurrentFormat;
                v.m_value.m_num = v_num;
                v.m_value.m_name = v_name;
                v.m_value.m_permission = v_perm;
                v.m_valid = true;
                // MfOutput2CurrentFormat gets the edited copy, carrying the number, name and
                // permission from the single table chosen above.
                CnaValueArray[cam_no].MfOutput2CurrentFormat = v;
            } else {
                // If the lookup gave no name, output 2 is marked invalid through Valid(false), and
                // its new number and permission are dropped.
                CnaValueArray[cam_no].MfOutput2CurrentFormat = CnaValueArray[cam_no].MfOutput2CurrentFormat.Valid(false);
            }

            // 現行モード[出力3]
            v_num = -1;
            // Reset before output 3, the last block that has a fallback for older versions.
            v_name = string.Empty;
            v_perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            // The branch order is the same as for outputs 1 and 2: the exact MFN_NEW_VER match
            // first, then the MFG2_NEW_VER range, then the older table.
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver) {
                v_num = GetMfnStatus(MultiFormatNewStatusType.MFN_OUTPUT3_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMfnStatusName(MultiFormatNewStatusType.MFN_OUTPUT3_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMfnStatusPermission(MultiFormatNewStatusType.MFN_OUTPUT3_STATUS, v_num, OnOffStat.STAT_EOF);
            } else if (MultiFormatVersionType.MFN_NEW_VER2 <= mf_ver) {
                v_num = GetMf2Status(MultiFormatNewStatusType.MFN_OUTPUT3_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMf2StatusName(MultiFormatNewStatusType.MFN_OUTPUT3_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMf2StatusPermission(MultiFormatNewStatusType.MFN_OUTPUT3_STATUS, v_num, OnOffStat.STAT_EOF);
            } else {
                // This is the last use of the older MultiFormatStatusType table in the method.
                // From output 4 onward, an older mf_ver runs no branch at all.
                v_num = GetMfStatus(MultiFormatStatusType.MF_OUTPUT3_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMfStatusName(MultiFormatStatusType.MF_OUTPUT3_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMfStatusPermission(MultiFormatStatusType.MF_OUTPUT3_STATUS, v_num, OnOffStat.STAT_EOF);
            }
            // Output 3 can still be valid under an older version, since its fallback branch
            // supplies a name; outputs 4 to 32 cannot.
            if (!string.IsNullOrEmpty(v_name)) {
                CnaMultiFormatValue v = CnaValueArray[cam_no].MfOutput3CurrentFormat;
                v.m_value.m_num = v_num;
                v.m_value.m_name = v_name;
                v.m_value.m_permission = v_perm;
                v.m_valid = true;
                // The edited copy goes to MfOutput3CurrentFormat.
                CnaValueArray[cam_no].MfOutput3CurrentFormat = v;
            } else {
                // The invalid path for output 3 is reached only by an empty or null name from
                // whichever table was read.
                CnaValueArray[cam_no].MfOutput3CurrentFormat = CnaValueArray[cam_no].MfOutput3CurrentFormat.Valid(false);
            }

            // 現行モード[出力4]
            v_num = -1;
            // From output 4 onward there is no fallback branch, so this reset is what leaves
            // v_name empty under an older mf_ver. Example: output 3 reads a name from the older
            // table; the reset empties it, no branch runs, and output 4 goes invalid instead of
            // copying output 3's format as valid.
            v_name = string.Empty;
            v_perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            // Output 4 has only the two newer-table branches. Any mf_ver that is neither
            // MFN_NEW_VER nor at or above MFG2_NEW_VER skips both.
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver) {
                v_num = GetMfnStatus(MultiFormatNewStatusType.MFN_OUTPUT4_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMfnStatusName(MultiFormatNewStatusType.MFN_OUTPUT4_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMfnStatusPermission(MultiFormatNewStatusType.MFN_OUTPUT4_STATUS, v_num, OnOffStat.STAT_EOF);
            } else if (MultiFormatVersionType.MFN_NEW_VER2 <= mf_ver) {
                v_num = GetMf2Status(MultiFormatNewStatusType.MFN_OUTPUT4_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMf2StatusName(MultiFormatNewStatusType.MFN_OUTPUT4_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMf2StatusPermission(MultiFormatNewStatusType.MFN_OUTPUT4_STATUS, v_num, OnOffStat.STAT_EOF);
            }
            // Under an older version this test is always false for output 4, since nothing has set
            // v_name since the reset.
            if (!string.IsNullOrEmpty(v_name)) {
                CnaMultiFormatValue v = CnaValueArray[cam_no].MfOutput4CurrentFormat;
                v.m_value.m_num = v_num;
                v.m_value.m_name = v_name;
                v.m_value.m_permission = v_perm;
                v.m_valid = true;
                // The write-back to MfOutput4CurrentFormat must pair with the MFN_OUTPUT4_STATUS
                // key used in the calls above.
                CnaValueArray[cam_no].MfOutput4CurrentFormat = v;
            } else {
                // For older versions, output 4 always ends here, marked invalid whatever its
                // previous value was.
                CnaValueArray[cam_no].MfOutput4CurrentFormat = CnaValueArray[cam_no].MfOutput4CurrentFormat.Valid(false);
            }

            // 現行モード[出力5]
            v_num = -1;
            // The reset for output 5 again guards against output 4's name leaking into this block
            // when neither branch runs.
            v_name = string.Empty;
            v_perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            // Both branches for output 5 pass the same MultiFormatNewStatusType.MFN_OUTPUT5_STATUS
            // key; only the accessor family differs.
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver) {
                v_num = GetMfnStatus(MultiFormatNewStatusType.MFN_OUTPUT5_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMfnStatusName(MultiFormatNewStatusType.MFN_OUTPUT5_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMfnStatusPermission(MultiFormatNewStatusType.MFN_OUTPUT5_STATUS, v_num, OnOffStat.STAT_EOF);
            } else if (MultiFormatVersionType.MFN_NEW_VER2 <= mf_ver) {
                v_num = GetMf2Status(MultiFormatNewStatusType.MFN_OUTPUT5_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMf2StatusName(MultiFormatNewStatusType.MFN_OUTPUT5_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMf2StatusPermission(MultiFormatNewStatusType.MFN_OUTPUT5_STATUS, v_num, OnOffStat.STAT_EOF);
            }

            // An empty name, whether from a failed lookup or from no branch running, sends output
            // 5 to the invalid path.
            if (!string.IsNullOrEmpty(v_name)) {
                CnaMultiFormatValue v = CnaValueArray[cam_no].MfOutput5CurrentFormat;
                v.m_value.m_num = v_num;
                v.m_value.m_name = v_name;
                v.m_value.m_permission = v_perm;
                v.m_valid = true;
                // This is the only place this method gives MfOutput5CurrentFormat a new number,
                // name or permission.
                CnaValueArray[cam_no].MfOutput5CurrentFormat = v;
            } else {
                CnaValueArray[cam_no].MfOutput5CurrentFormat = CnaValueArray[cam_no].MfOutput5CurrentFormat.Valid(false);
            }

            // 現行モード[出力6]
            v_num = -1;
            // Reset for output 6. Without it, an older version would store output 5's name here,
            // and output 5 is itself empty in that case, so the reset keeps every such block
            // consistently invalid.
            v_name = string.Empty;
            v_perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            // The exact match on MFN_NEW_VER is checked before the range test, as in every block.
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver) {
                v_num = GetMfnStatus(MultiFormatNewStatusType.MFN_OUTPUT6_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMfnStatusName(MultiFormatNewStatusType.MFN_OUTPUT6_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMfnStatusPermission(MultiFormatNewStatusType.MFN_OUTPUT6_STATUS, v_num, OnOffStat.STAT_EOF);
            } else if (MultiFormatVersionType.MFN_NEW_VER2 <= mf_ver) {
                v_num = GetMf2Status(MultiFormatNewStatusType.MFN_OUTPUT6_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMf2StatusName(MultiFormatNewStatusType.MFN_OUTPUT6_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMf2StatusPermission(MultiFormatNewStatusType.MFN_OUTPUT6_STATUS, v_num, OnOffStat.STAT_EOF);
            }

            // The three values stored for output 6 all come from one table, the one chosen by the
            // branch above.
            if (!string.IsNullOrEmpty(v_name)) {
                CnaMultiFormatValue v = CnaValueArray[cam_no].MfOutput6CurrentFormat;
                v.m_value.m_num = v_num;
                v.m_value.m_name = v_name;
                v.m_value.m_permission = v_perm;
                v.m_valid = true;
                CnaValueArray[cam_no].MfOutput6CurrentFormat = v;
            } else {
                // Output 6 is marked invalid without touching its number or name here.
                CnaValueArray[cam_no].MfOutput6CurrentFormat = CnaValueArray[cam_no].MfOutput6CurrentFormat.Valid(false);
            }

            // 現行モード[出力7]
            v_num = -1;
            // Output 7 starts from the shared placeholder state.
            v_name = string.Empty;
            v_perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            // The lookup for output 7 reads the status number first, then uses it to fetch the
            // name and the permission.
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver) {
                v_num = GetMfnStatus(MultiFormatNewStatusType.MFN_OUTPUT7_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMfnStatusName(MultiFormatNewStatusType.MFN_OUTPUT7_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMfnStatusPermission(MultiFormatNewStatusType.MFN_OUTPUT7_STATUS, v_num, OnOffStat.STAT_EOF);
            } else if (MultiFormatVersionType.MFN_NEW_VER2 <= mf_ver) {
                v_num = GetMf2Status(MultiFormatNewStatusType.MFN_OUTPUT7_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMf2StatusName(MultiFormatNewStatusType.MFN_OUTPUT7_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMf2StatusPermission(MultiFormatNewStatusType.MFN_OUTPUT7_STATUS, v_num, OnOffStat.STAT_EOF);
            }

            // A valid entry for output 7 needs a non-empty name from the Mfn or Mf2 table.
            if (!string.IsNullOrEmpty(v_name)) {
                CnaMultiFormatValue v = CnaValueArray[cam_no].MfOutput7CurrentFormat;
                v.m_value.m_num = v_num;
                v.m_value.m_name = v_name;
                v.m_value.m_permission = v_perm;
                v.m_valid = true;
                // The edited v for output 7 is written back to MfOutput7CurrentFormat.
                CnaValueArray[cam_no].MfOutput7CurrentFormat = v;
            } else {
                CnaValueArray[cam_no].MfOutput7CurrentFormat = CnaValueArray[cam_no].MfOutput7CurrentFormat.Valid(false);
            }

            // 現行モード[出力8]
            v_num = -1;
            // Reset for output 8, so each block stays independent of the outputs before it.
            v_name = string.Empty;
            v_perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            // Output 8 has no entry in the older enum's reads, so only the two newer accessor
            // families are consulted.
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver) {
                v_num = GetMfnStatus(MultiFormatNewStatusType.MFN_OUTPUT8_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMfnStatusName(MultiFormatNewStatusType.MFN_OUTPUT8_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMfnStatusPermission(MultiFormatNewStatusType.MFN_OUTPUT8_STATUS, v_num, OnOffStat.STAT_EOF);
            } else if (MultiFormatVersionType.MFN_NEW_VER2 <= mf_ver) {
                v_num = GetMf2Status(MultiFormatNewStatusType.MFN_OUTPUT8_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMf2StatusName(MultiFormatNewStatusType.MFN_OUTPUT8_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMf2StatusPermission(MultiFormatNewStatusType.MFN_OUTPUT8_STATUS, v_num, OnOffStat.STAT_EOF);
            }

            // The name test for output 8 treats null and empty alike through string.IsNullOrEmpty.
            if (!string.IsNullOrEmpty(v_name)) {
                CnaMultiFormatValue v = CnaValueArray[cam_no].MfOutput8CurrentFormat;
                v.m_value.m_num = v_num;
                v.m_value.m_name = v_name;
                v.m_value.m_permission = v_perm;
                v.m_valid = true;
                CnaValueArray[cam_no].MfOutput8CurrentFormat = v;
            } else {
                // Output 8 goes invalid through Valid(false) when no name came back.
                CnaValueArray[cam_no].MfOutput8CurrentFormat = CnaValueArray[cam_no].MfOutput8CurrentFormat.Valid(false);
            }

            // 現行モード[出力9]
            v_num = -1;
            // Output 9 starts from the placeholder state; -1 and MF_PL_UNKNOWN are overwritten
            // whenever a branch runs.
            v_name = string.Empty;
            v_perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            // The MFN_OUTPUT9_STATUS key appears three times in each branch, and all six uses must
            // agree with the property written below.
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver) {
                v_num = GetMfnStatus(MultiFormatNewStatusType.MFN_OUTPUT9_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMfnStatusName(MultiFormatNewStatusType.MFN_OUTPUT9_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMfnStatusPermission(MultiFormatNewStatusType.MFN_OUTPUT9_STATUS, v_num, OnOffStat.STAT_EOF);
            } else if (MultiFormatVersionType.MFN_NEW_VER2 <= mf_ver) {
                v_num = GetMf2Status(MultiFormatNewStatusType.MFN_OUTPUT9_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMf2StatusName(MultiFormatNewStatusType.MFN_OUTPUT9_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMf2StatusPermission(MultiFormatNewStatusType.MFN_OUTPUT9_STATUS, v_num, OnOffStat.STAT_EOF);
            }
            // For output 9, only the name gates the store; the permission may be anything the
            // lookup returned.
            if (!string.IsNullOrEmpty(v_name)) {
                CnaMultiFormatValue v = CnaValueArray[cam_no].MfOutput9CurrentFormat;
                v.m_value.m_num = v_num;
                v.m_value.m_name = v_name;
                v.m_value.m_permission = v_perm;
                v.m_valid = true;
                // The edited v for output 9 is assigned back to the entry.
                CnaValueArray[cam_no].MfOutput9CurrentFormat = v;
            } else {
                CnaValueArray[cam_no].MfOutput9CurrentFormat = CnaValueArray[cam_no].MfOutput9CurrentFormat.Valid(false);
            }

            // 現行モード[出力10]
            v_num = -1;
            // Reset for output 10.
            v_name = string.Empty;
            v_perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            // Output 10 reads from the Mfn table for MFN_NEW_VER, and from the Mf2 table for other
            // versions at or above MFG2_NEW_VER.
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver) {
                v_num = GetMfnStatus(MultiFormatNewStatusType.MFN_OUTPUT10_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMfnStatusName(MultiFormatNewStatusType.MFN_OUTPUT10_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMfnStatusPermission(MultiFormatNewStatusType.MFN_OUTPUT10_STATUS, v_num, OnOffStat.STAT_EOF);
            } else if (MultiFormatVersionType.MFN_NEW_VER2 <= mf_ver) {
                v_num = GetMf2Status(MultiFormatNewStatusType.MFN_OUTPUT10_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMf2StatusName(MultiFormatNewStatusType.MFN_OUTPUT10_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMf2StatusPermission(MultiFormatNewStatusType.MFN_OUTPUT10_STATUS, v_num, OnOffStat.STAT_EOF);
            }
            // Output 10 is stored only with a non-empty name.
            if (!string.IsNullOrEmpty(v_name)) {
                CnaMultiFormatValue v = CnaValueArray[cam_no].MfOutput10CurrentFormat;
                v.m_value.m_num = v_num;
                v.m_value.m_name = v_name;
                v.m_value.m_permission = v_perm;
                v.m_valid = true;
                CnaValueArray[cam_no].MfOutput10CurrentFormat = v;
            } else {
                // Otherwise output 10 is replaced by its Valid(false) form.
                CnaValueArray[cam_no].MfOutput10CurrentFormat = CnaValueArray[cam_no].MfOutput10CurrentFormat.Valid(false);
            }

            // 現行モード[出力11]
            v_num = -1;
            // Reset for output 11; an older mf_ver runs no branch, so the name stays empty.
            v_name = string.Empty;
            v_perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            // The status number for output 11 comes first, and the name and permission calls reuse
            // it.
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver) {
                v_num = GetMfnStatus(MultiFormatNewStatusType.MFN_OUTPUT11_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMfnStatusName(MultiFormatNewStatusType.MFN_OUTPUT11_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMfnStatusPermission(MultiFormatNewStatusType.MFN_OUTPUT11_STATUS, v_num, OnOffStat.STAT_EOF);
            } else if (MultiFormatVersionType.MFN_NEW_VER2 <= mf_ver) {
                v_num = GetMf2Status(MultiFormatNewStatusType.MFN_OUTPUT11_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMf2StatusName(MultiFormatNewStatusType.MFN_OUTPUT11_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMf2StatusPermission(MultiFormatNewStatusType.MFN_OUTPUT11_STATUS, v_num, OnOffStat.STAT_EOF);
            }
            // This gate decides between the valid store and the invalid mark for output 11.
            if (!string.IsNullOrEmpty(v_name)) {
                CnaMultiFormatValue v = CnaValueArray[cam_no].MfOutput11CurrentFormat;
                v.m_value.m_num = v_num;
                v.m_value.m_name = v_name;
                v.m_value.m_permission = v_perm;
                v.m_valid = true;
                CnaValueArray[cam_no].MfOutput11CurrentFormat = v;
            } else {
                // Output 11 is marked invalid while the rest of the outputs carry on being
                // refreshed.
                CnaValueArray[cam_no].MfOutput11CurrentFormat = CnaValueArray[cam_no].MfOutput11CurrentFormat.Valid(false);
            }

            // 現行モード[出力12]
            v_num = -1;
            // Reset for output 12.
            v_name = string.Empty;
            v_perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            // Output 12 follows the same two-branch pattern as outputs 4 through 32.
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver) {
                v_num = GetMfnStatus(MultiFormatNewStatusType.MFN_OUTPUT12_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMfnStatusName(MultiFormatNewStatusType.MFN_OUTPUT12_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMfnStatusPermission(MultiFormatNewStatusType.MFN_OUTPUT12_STATUS, v_num, OnOffStat.STAT_EOF);
            } else if (MultiFormatVersionType.MFN_NEW_VER2 <= mf_ver) {
                v_num = GetMf2Status(MultiFormatNewStatusType.MFN_OUTPUT12_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMf2StatusName(MultiFormatNewStatusType.MFN_OUTPUT12_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMf2StatusPermission(MultiFormatNewStatusType.MFN_OUTPUT12_STATUS, v_num, OnOffStat.STAT_EOF);
            }
            // A null or empty name for output 12 sends it to the invalid branch.
            if (!string.IsNullOrEmpty(v_name)) {
                CnaMultiFormatValue v = CnaValueArray[cam_no].MfOutput12CurrentFormat;
                v.m_value.m_num = v_num;
                v.m_value.m_name = v_name;
                v.m_value.m_permission = v_perm;
                v.m_valid = true;
                // The edited v for output 12 goes back to MfOutput12CurrentFormat.
                CnaValueArray[cam_no].MfOutput12CurrentFormat = v;
            } else {
                CnaValueArray[cam_no].MfOutput12CurrentFormat = CnaValueArray[cam_no].MfOutput12CurrentFormat.Valid(false);
            }

            // 現行モード[出力13]
            v_num = -1;
            // Reset for output 13.
            v_name = string.Empty;
            v_perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            // With MFN_NEW_VER, output 13 reads GetMfnStatus and its paired lookups; the Mf2 calls
            // are skipped.
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver) {
                v_num = GetMfnStatus(MultiFormatNewStatusType.MFN_OUTPUT13_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMfnStatusName(MultiFormatNewStatusType.MFN_OUTPUT13_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMfnStatusPermission(MultiFormatNewStatusType.MFN_OUTPUT13_STATUS, v_num, OnOffStat.STAT_EOF);
            } else if (MultiFormatVersionType.MFN_NEW_VER2 <= mf_ver) {
                v_num = GetMf2Status(MultiFormatNewStatusType.MFN_OUTPUT13_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMf2StatusName(MultiFormatNewStatusType.MFN_OUTPUT13_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMf2StatusPermission(MultiFormatNewStatusType.MFN_OUTPUT13_STATUS, v_num, OnOffStat.STAT_EOF);
            }
            // Output 13's validity depends only on the reported name.
            if (!string.IsNullOrEmpty(v_name)) {
                CnaMultiFormatValue v = CnaValueArray[cam_no].MfOutput13CurrentFormat;
                v.m_value.m_num = v_num;
                v.m_value.m_name = v_name;
                v.m_value.m_permission = v_perm;
                v.m_valid = true;
                CnaValueArray[cam_no].MfOutput13CurrentFormat = v;
            } else {
                // Valid(false) yields the replacement for output 13 when the name is missing.
                CnaValueArray[cam_no].MfOutput13CurrentFormat = CnaValueArray[cam_no].MfOutput13CurrentFormat.Valid(false);
            }

            // 現行モード[出力14]
            v_num = -1;
            // Reset for output 14.
            v_name = string.Empty;
            v_perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            // Output 14 uses the key MFN_OUTPUT14_STATUS in both branches.
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver) {
                v_num = GetMfnStatus(MultiFormatNewStatusType.MFN_OUTPUT14_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMfnStatusName(MultiFormatNewStatusType.MFN_OUTPUT14_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMfnStatusPermission(MultiFormatNewStatusType.MFN_OUTPUT14_STATUS, v_num, OnOffStat.STAT_EOF);
            } else if (MultiFormatVersionType.MFN_NEW_VER2 <= mf_ver) {
                v_num = GetMf2Status(MultiFormatNewStatusType.MFN_OUTPUT14_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMf2StatusName(MultiFormatNewStatusType.MFN_OUTPUT14_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMf2StatusPermission(MultiFormatNewStatusType.MFN_OUTPUT14_STATUS, v_num, OnOffStat.STAT_EOF);
            }
            // Output 14 is stored as valid only when a name was found.
            if (!string.IsNullOrEmpty(v_name)) {
                CnaMultiFormatValue v = CnaValueArray[cam_no].MfOutput14CurrentFormat;
                v.m_value.m_num = v_num;
                v.m_value.m_name = v_name;
                v.m_value.m_permission = v_perm;
                v.m_valid = true;
                CnaValueArray[cam_no].MfOutput14CurrentFormat = v;
            } else {
                // Otherwise output 14 is replaced by its Valid(false) result.
                CnaValueArray[cam_no].MfOutput14CurrentFormat = CnaValueArray[cam_no].MfOutput14CurrentFormat.Valid(false);
            }

            // 現行モード[出力15]
            v_num = -1;
            // Reset for output 15.
            v_name = string.Empty;
            v_perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            // The branch for output 15 is chosen by the same version rules as every other output.
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver) {
                v_num = GetMfnStatus(MultiFormatNewStatusType.MFN_OUTPUT15_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMfnStatusName(MultiFormatNewStatusType.MFN_OUTPUT15_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMfnStatusPermission(MultiFormatNewStatusType.MFN_OUTPUT15_STATUS, v_num, OnOffStat.STAT_EOF);
            } else if (MultiFormatVersionType.MFN_NEW_VER2 <= mf_ver) {
                v_num = GetMf2Status(MultiFormatNewStatusType.MFN_OUTPUT15_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMf2StatusName(MultiFormatNewStatusType.MFN_OUTPUT15_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMf2StatusPermission(MultiFormatNewStatusType.MFN_OUTPUT15_STATUS, v_num, OnOffStat.STAT_EOF);
            }
            // The name gate for output 15.
            if (!string.IsNullOrEmpty(v_name)) {
                CnaMultiFormatValue v = CnaValueArray[cam_no].MfOutput15CurrentFormat;
                v.m_value.m_num = v_num;
                v.m_value.m_name = v_name;
                v.m_value.m_permission = v_perm;
                v.m_valid = true;
                CnaValueArray[cam_no].MfOutput15CurrentFormat = v;
            } else {
                // Output 15 is marked invalid when no name came back.
                CnaValueArray[cam_no].MfOutput15CurrentFormat = CnaValueArray[cam_no].MfOutput15CurrentFormat.Valid(false);
            }

            // 現行モード[出力16]
            v_num = -1;
            // Reset for output 16.
            v_name = string.Empty;
            v_perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            // Output 16 reads its number first, then the name and permission for that number.
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver) {
                v_num = GetMfnStatus(MultiFormatNewStatusType.MFN_OUTPUT16_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMfnStatusName(MultiFormatNewStatusType.MFN_OUTPUT16_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMfnStatusPermission(MultiFormatNewStatusType.MFN_OUTPUT16_STATUS, v_num, OnOffStat.STAT_EOF);
            } else if (MultiFormatVersionType.MFN_NEW_VER2 <= mf_ver) {
                v_num = GetMf2Status(MultiFormatNewStatusType.MFN_OUTPUT16_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMf2StatusName(MultiFormatNewStatusType.MFN_OUTPUT16_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMf2StatusPermission(MultiFormatNewStatusType.MFN_OUTPUT16_STATUS, v_num, OnOffStat.STAT_EOF);
            }
            // Output 16 becomes valid only with a name.
            if (!string.IsNullOrEmpty(v_name)) {
                CnaMultiFormatValue v = CnaValueArray[cam_no].MfOutput16CurrentFormat;
                v.m_value.m_num = v_num;
                v.m_value.m_name = v_name;
                v.m_value.m_permission = v_perm;
                v.m_valid = true;
                CnaValueArray[cam_no].MfOutput16CurrentFormat = v;
            } else {
                // Output 16 is otherwise invalidated through Valid(false).
                CnaValueArray[cam_no].MfOutput16CurrentFormat = CnaValueArray[cam_no].MfOutput16CurrentFormat.Valid(false);
            }

            // 現行モード[出力17]
            v_num = -1;
            // Reset for output 17.
            v_name = string.Empty;
            v_perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            // For output 17, an older version skips both branches, leaving the name empty.
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver) {
                v_num = GetMfnStatus(MultiFormatNewStatusType.MFN_OUTPUT17_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMfnStatusName(MultiFormatNewStatusType.MFN_OUTPUT17_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMfnStatusPermission(MultiFormatNewStatusType.MFN_OUTPUT17_STATUS, v_num, OnOffStat.STAT_EOF);
            } else if (MultiFormatVersionType.MFN_NEW_VER2 <= mf_ver) {
                v_num = GetMf2Status(MultiFormatNewStatusType.MFN_OUTPUT17_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMf2StatusName(MultiFormatNewStatusType.MFN_OUTPUT17_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMf2StatusPermission(MultiFormatNewStatusType.MFN_OUTPUT17_STATUS, v_num, OnOffStat.STAT_EOF);
            }
            // The name gate for output 17.
            if (!string.IsNullOrEmpty(v_name)) {
                CnaMultiFormatValue v = CnaValueArray[cam_no].MfOutput17CurrentFormat;
                v.m_value.m_num = v_num;
                v.m_value.m_name = v_name;
                v.m_value.m_permission = v_perm;
                v.m_valid = true;
                CnaValueArray[cam_no].MfOutput17CurrentFormat = v;
            } else {
                // Output 17 is invalidated when its name is empty.
                CnaValueArray[cam_no].MfOutput17CurrentFormat = CnaValueArray[cam_no].MfOutput17CurrentFormat.Valid(false);
            }

            // 現行モード[出力18]
            v_num = -1;
            // Reset for output 18.
            v_name = string.Empty;
            v_perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            // Output 18 shares the MultiFormatNewStatusType key across both table families.
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver) {
                v_num = GetMfnStatus(MultiFormatNewStatusType.MFN_OUTPUT18_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMfnStatusName(MultiFormatNewStatusType.MFN_OUTPUT18_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMfnStatusPermission(MultiFormatNewStatusType.MFN_OUTPUT18_STATUS, v_num, OnOffStat.STAT_EOF);
            } else if (MultiFormatVersionType.MFN_NEW_VER2 <= mf_ver) {
                v_num = GetMf2Status(MultiFormatNewStatusType.MFN_OUTPUT18_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMf2StatusName(MultiFormatNewStatusType.MFN_OUTPUT18_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMf2StatusPermission(MultiFormatNewStatusType.MFN_OUTPUT18_STATUS, v_num, OnOffStat.STAT_EOF);
            }
            // The name gate for output 18.
            if (!string.IsNullOrEmpty(v_name)) {
                CnaMultiFormatValue v = CnaValueArray[cam_no].MfOutput18CurrentFormat;
                v.m_value.m_num = v_num;
                v.m_value.m_name = v_name;
                v.m_value.m_permission = v_perm;
                v.m_valid = true;
                CnaValueArray[cam_no].MfOutput18CurrentFormat = v;
            } else {
                // Output 18 is otherwise marked invalid.
                CnaValueArray[cam_no].MfOutput18CurrentFormat = CnaValueArray[cam_no].MfOutput18CurrentFormat.Valid(false);
            }

            // 現行モード[出力19]
            v_num = -1;
            // Reset for output 19.
            v_name = string.Empty;
            v_perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            // Output 19 uses MFN_OUTPUT19_STATUS in every call of both branches.
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver) {
                v_num = GetMfnStatus(MultiFormatNewStatusType.MFN_OUTPUT19_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMfnStatusName(MultiFormatNewStatusType.MFN_OUTPUT19_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMfnStatusPermission(MultiFormatNewStatusType.MFN_OUTPUT19_STATUS, v_num, OnOffStat.STAT_EOF);
            } else if (MultiFormatVersionType.MFN_NEW_VER2 <= mf_ver) {
                v_num = GetMf2Status(MultiFormatNewStatusType.MFN_OUTPUT19_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMf2StatusName(MultiFormatNewStatusType.MFN_OUTPUT19_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMf2StatusPermission(MultiFormatNewStatusType.MFN_OUTPUT19_STATUS, v_num, OnOffStat.STAT_EOF);
            }
            // The name gate for output 19.
            if (!string.IsNullOrEmpty(v_name)) {
                CnaMultiFormatValue v = CnaValueArray[cam_no].MfOutput19CurrentFormat;
                v.m_value.m_num = v_num;
                v.m_value.m_name = v_name;
                v.m_value.m_permission = v_perm;
                v.m_valid = true;
                CnaValueArray[cam_no].MfOutput19CurrentFormat = v;
            } else {
                // Output 19 is marked invalid when no name was reported.
                CnaValueArray[cam_no].MfOutput19CurrentFormat = CnaValueArray[cam_no].MfOutput19CurrentFormat.Valid(false);
            }

            // 現行モード[出力20]
            v_num = -1;
            // Reset for output 20.
            v_name = string.Empty;
            v_perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            // Output 20 takes the Mfn branch for MFN_NEW_VER and the Mf2 branch for other versions
            // at or above MFG2_NEW_VER.
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver) {
                v_num = GetMfnStatus(MultiFormatNewStatusType.MFN_OUTPUT20_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMfnStatusName(MultiFormatNewStatusType.MFN_OUTPUT20_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMfnStatusPermission(MultiFormatNewStatusType.MFN_OUTPUT20_STATUS, v_num, OnOffStat.STAT_EOF);
            } else if (MultiFormatVersionType.MFN_NEW_VER2 <= mf_ver) {
                v_num = GetMf2Status(MultiFormatNewStatusType.MFN_OUTPUT20_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMf2StatusName(MultiFormatNewStatusType.MFN_OUTPUT20_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMf2StatusPermission(MultiFormatNewStatusType.MFN_OUTPUT20_STATUS, v_num, OnOffStat.STAT_EOF);
            }
            // The name gate for output 20.
            if (!string.IsNullOrEmpty(v_name)) {
                CnaMultiFormatValue v = CnaValueArray[cam_no].MfOutput20CurrentFormat;
                v.m_value.m_num = v_num;
                v.m_value.m_name = v_name;
                v.m_value.m_permission = v_perm;
                v.m_valid = true;
                CnaValueArray[cam_no].MfOutput20CurrentFormat = v;
            } else {
                // Output 20 is marked invalid otherwise.
                CnaValueArray[cam_no].MfOutput20CurrentFormat = CnaValueArray[cam_no].MfOutput20CurrentFormat.Valid(false);
            }

            // 現行モード[出力21]
            v_num = -1;
            // Reset for output 21.
            v_name = string.Empty;
            v_perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            // Output 21 reads its number before the keyed name and permission lookups.
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver) {
                v_num = GetMfnStatus(MultiFormatNewStatusType.MFN_OUTPUT21_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMfnStatusName(MultiFormatNewStatusType.MFN_OUTPUT21_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMfnStatusPermission(MultiFormatNewStatusType.MFN_OUTPUT21_STATUS, v_num, OnOffStat.STAT_EOF);
            } else if (MultiFormatVersionType.MFN_NEW_VER2 <= mf_ver) {
                v_num = GetMf2Status(MultiFormatNewStatusType.MFN_OUTPUT21_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMf2StatusName(MultiFormatNewStatusType.MFN_OUTPUT21_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMf2StatusPermission(MultiFormatNewStatusType.MFN_OUTPUT21_STATUS, v_num, OnOffStat.STAT_EOF);
            }
            // The name gate for output 21.
            if (!string.IsNullOrEmpty(v_name)) {
                CnaMultiFormatValue v = CnaValueArray[cam_no].MfOutput21CurrentFormat;
                v.m_value.m_num = v_num;
                v.m_value.m_name = v_name;
                v.m_value.m_permission = v_perm;
                v.m_valid = true;
                CnaValueArray[cam_no].MfOutput21CurrentFormat = v;
            } else {
                // Output 21 goes through Valid(false) when its name is empty.
                CnaValueArray[cam_no].MfOutput21CurrentFormat = CnaValueArray[cam_no].MfOutput21CurrentFormat.Valid(false);
            }

            // 現行モード[出力22]
            v_num = -1;
            // Reset for output 22.
            v_name = string.Empty;
            v_perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            // Output 22 has only the two newer-table branches.
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver) {
                v_num = GetMfnStatus(MultiFormatNewStatusType.MFN_OUTPUT22_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMfnStatusName(MultiFormatNewStatusType.MFN_OUTPUT22_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMfnStatusPermission(MultiFormatNewStatusType.MFN_OUTPUT22_STATUS, v_num, OnOffStat.STAT_EOF);
            } else if (MultiFormatVersionType.MFN_NEW_VER2 <= mf_ver) {
                v_num = GetMf2Status(MultiFormatNewStatusType.MFN_OUTPUT22_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMf2StatusName(MultiFormatNewStatusType.MFN_OUTPUT22_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMf2StatusPermission(MultiFormatNewStatusType.MFN_OUTPUT22_STATUS, v_num, OnOffStat.STAT_EOF);
            }
            // The name gate for output 22.
            if (!string.IsNullOrEmpty(v_name)) {
                CnaMultiFormatValue v = CnaValueArray[cam_no].MfOutput22CurrentFormat;
                v.m_value.m_num = v_num;
                v.m_value.m_name = v_name;
                v.m_value.m_permission = v_perm;
                v.m_valid = true;
                CnaValueArray[cam_no].MfOutput22CurrentFormat = v;
            } else {
                // Output 22 is otherwise invalidated.
                CnaValueArray[cam_no].MfOutput22CurrentFormat = CnaValueArray[cam_no].MfOutput22CurrentFormat.Valid(false);
            }

            // 現行モード[出力23]
            v_num = -1;
            // Reset for output 23.
            v_name = string.Empty;
            v_perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            // Output 23 follows the same version test order.
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver) {
                v_num = GetMfnStatus(MultiFormatNewStatusType.MFN_OUTPUT23_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMfnStatusName(MultiFormatNewStatusType.MFN_OUTPUT23_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMfnStatusPermission(MultiFormatNewStatusType.MFN_OUTPUT23_STATUS, v_num, OnOffStat.STAT_EOF);
            } else if (MultiFormatVersionType.MFN_NEW_VER2 <= mf_ver) {
                v_num = GetMf2Status(MultiFormatNewStatusType.MFN_OUTPUT23_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMf2StatusName(MultiFormatNewStatusType.MFN_OUTPUT23_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMf2StatusPermission(MultiFormatNewStatusType.MFN_OUTPUT23_STATUS, v_num, OnOffStat.STAT_EOF);
            }
            // The name gate for output 23.
            if (!string.IsNullOrEmpty(v_name)) {
                CnaMultiFormatValue v = CnaValueArray[cam_no].MfOutput23CurrentFormat;
                v.m_value.m_num = v_num;
                v.m_value.m_name = v_name;
                v.m_value.m_permission = v_perm;
                v.m_valid = true;
                CnaValueArray[cam_no].MfOutput23CurrentFormat = v;
            } else {
                // Output 23 is otherwise invalidated.
                CnaValueArray[cam_no].MfOutput23CurrentFormat = CnaValueArray[cam_no].MfOutput23CurrentFormat.Valid(false);
            }

            // 現行モード[出力24]
            v_num = -1;
            // Reset for output 24.
            v_name = string.Empty;
            v_perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            // Output 24 uses MFN_OUTPUT24_STATUS throughout.
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver) {
                v_num = GetMfnStatus(MultiFormatNewStatusType.MFN_OUTPUT24_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMfnStatusName(MultiFormatNewStatusType.MFN_OUTPUT24_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMfnStatusPermission(MultiFormatNewStatusType.MFN_OUTPUT24_STATUS, v_num, OnOffStat.STAT_EOF);
            } else if (MultiFormatVersionType.MFN_NEW_VER2 <= mf_ver) {
                v_num = GetMf2Status(MultiFormatNewStatusType.MFN_OUTPUT24_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMf2StatusName(MultiFormatNewStatusType.MFN_OUTPUT24_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMf2StatusPermission(MultiFormatNewStatusType.MFN_OUTPUT24_STATUS, v_num, OnOffStat.STAT_EOF);
            }
            // The name gate for output 24.
            if (!string.IsNullOrEmpty(v_name)) {
                CnaMultiFormatValue v = CnaValueArray[cam_no].MfOutput24CurrentFormat;
                v.m_value.m_num = v_num;
                v.m_value.m_name = v_name;
                v.m_value.m_permission = v_perm;
                v.m_valid = true;
                CnaValueArray[cam_no].MfOutput24CurrentFormat = v;
            } else {
                // Output 24 is otherwise invalidated.
                CnaValueArray[cam_no].MfOutput24CurrentFormat = CnaValueArray[cam_no].MfOutput24CurrentFormat.Valid(false);
            }

            // 現行モード[出力25]
            v_num = -1;
            // Reset for output 25.
            v_name = string.Empty;
            v_perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            // Output 25 reads the number first, then the name and permission for it.
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver) {
                v_num = GetMfnStatus(MultiFormatNewStatusType.MFN_OUTPUT25_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMfnStatusName(MultiFormatNewStatusType.MFN_OUTPUT25_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMfnStatusPermission(MultiFormatNewStatusType.MFN_OUTPUT25_STATUS, v_num, OnOffStat.STAT_EOF);
            } else if (MultiFormatVersionType.MFN_NEW_VER2 <= mf_ver) {
                v_num = GetMf2Status(MultiFormatNewStatusType.MFN_OUTPUT25_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMf2StatusName(MultiFormatNewStatusType.MFN_OUTPUT25_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMf2StatusPermission(MultiFormatNewStatusType.MFN_OUTPUT25_STATUS, v_num, OnOffStat.STAT_EOF);
            }
            // The name gate for output 25.
            if (!string.IsNullOrEmpty(v_name)) {
                CnaMultiFormatValue v = CnaValueArray[cam_no].MfOutput25CurrentFormat;
                v.m_value.m_num = v_num;
                v.m_value.m_name = v_name;
                v.m_value.m_permission = v_perm;
                v.m_valid = true;
                CnaValueArray[cam_no].MfOutput25CurrentFormat = v;
            } else {
                // Output 25 is otherwise invalidated.
                CnaValueArray[cam_no].MfOutput25CurrentFormat = CnaValueArray[cam_no].MfOutput25CurrentFormat.Valid(false);
            }

            // 現行モード[出力26]
            v_num = -1;
            // Reset for output 26.
            v_name = string.Empty;
            v_perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            // Output 26 has no older-table fallback, as with every output from 4 on.
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver) {
                v_num = GetMfnStatus(MultiFormatNewStatusType.MFN_OUTPUT26_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMfnStatusName(MultiFormatNewStatusType.MFN_OUTPUT26_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMfnStatusPermission(MultiFormatNewStatusType.MFN_OUTPUT26_STATUS, v_num, OnOffStat.STAT_EOF);
            } else if (MultiFormatVersionType.MFN_NEW_VER2 <= mf_ver) {
                v_num = GetMf2Status(MultiFormatNewStatusType.MFN_OUTPUT26_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMf2StatusName(MultiFormatNewStatusType.MFN_OUTPUT26_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMf2StatusPermission(MultiFormatNewStatusType.MFN_OUTPUT26_STATUS, v_num, OnOffStat.STAT_EOF);
            }
            // The name gate for output 26.
            if (!string.IsNullOrEmpty(v_name)) {
                CnaMultiFormatValue v = CnaValueArray[cam_no].MfOutput26CurrentFormat;
                v.m_value.m_num = v_num;
                v.m_value.m_name = v_name;
                v.m_value.m_permission = v_perm;
                v.m_valid = true;
                CnaValueArray[cam_no].MfOutput26CurrentFormat = v;
            } else {
                // Output 26 is otherwise invalidated.
                CnaValueArray[cam_no].MfOutput26CurrentFormat = CnaValueArray[cam_no].MfOutput26CurrentFormat.Valid(false);
            }

            // 現行モード[出力27]
            v_num = -1;
            // Reset for output 27.
            v_name = string.Empty;
            v_perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            // Output 27 checks the exact MFN_NEW_VER match before the MFG2_NEW_VER range.
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver) {
                v_num = GetMfnStatus(MultiFormatNewStatusType.MFN_OUTPUT27_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMfnStatusName(MultiFormatNewStatusType.MFN_OUTPUT27_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMfnStatusPermission(MultiFormatNewStatusType.MFN_OUTPUT27_STATUS, v_num, OnOffStat.STAT_EOF);
            } else if (MultiFormatVersionType.MFN_NEW_VER2 <= mf_ver) {
                v_num = GetMf2Status(MultiFormatNewStatusType.MFN_OUTPUT27_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMf2StatusName(MultiFormatNewStatusType.MFN_OUTPUT27_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMf2StatusPermission(MultiFormatNewStatusType.MFN_OUTPUT27_STATUS, v_num, OnOffStat.STAT_EOF);
            }
            // The name gate for output 27.
            if (!string.IsNullOrEmpty(v_name)) {
                CnaMultiFormatValue v = CnaValueArray[cam_no].MfOutput27CurrentFormat;
                v.m_value.m_num = v_num;
                v.m_value.m_name = v_name;
                v.m_value.m_permission = v_perm;
                v.m_valid = true;
                CnaValueArray[cam_no].MfOutput27CurrentFormat = v;
            } else {
                // Output 27 is otherwise invalidated.
                CnaValueArray[cam_no].MfOutput27CurrentFormat = CnaValueArray[cam_no].MfOutput27CurrentFormat.Valid(false);
            }

            // 現行モード[出力28]
            v_num = -1;
            // Reset for output 28.
            v_name = string.Empty;
            v_perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            // Output 28 uses MFN_OUTPUT28_STATUS in both branches.
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver) {
                v_num = GetMfnStatus(MultiFormatNewStatusType.MFN_OUTPUT28_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMfnStatusName(MultiFormatNewStatusType.MFN_OUTPUT28_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMfnStatusPermission(MultiFormatNewStatusType.MFN_OUTPUT28_STATUS, v_num, OnOffStat.STAT_EOF);
            } else if (MultiFormatVersionType.MFN_NEW_VER2 <= mf_ver) {
                v_num = GetMf2Status(MultiFormatNewStatusType.MFN_OUTPUT28_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMf2StatusName(MultiFormatNewStatusType.MFN_OUTPUT28_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMf2StatusPermission(MultiFormatNewStatusType.MFN_OUTPUT28_STATUS, v_num, OnOffStat.STAT_EOF);
            }
            // The name gate for output 28.
            if (!string.IsNullOrEmpty(v_name)) {
                CnaMultiFormatValue v = CnaValueArray[cam_no].MfOutput28CurrentFormat;
                v.m_value.m_num = v_num;
                v.m_value.m_name = v_name;
                v.m_value.m_permission = v_perm;
                v.m_valid = true;
                CnaValueArray[cam_no].MfOutput28CurrentFormat = v;
            } else {
                // Output 28 is otherwise invalidated.
                CnaValueArray[cam_no].MfOutput28CurrentFormat = CnaValueArray[cam_no].MfOutput28CurrentFormat.Valid(false);
            }

            // 現行モード[出力29]
            v_num = -1;
            // Reset for output 29.
            v_name = string.Empty;
            v_perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            // Output 29 reads the status, then its name and permission.
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver) {
                v_num = GetMfnStatus(MultiFormatNewStatusType.MFN_OUTPUT29_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMfnStatusName(MultiFormatNewStatusType.MFN_OUTPUT29_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMfnStatusPermission(MultiFormatNewStatusType.MFN_OUTPUT29_STATUS, v_num, OnOffStat.STAT_EOF);
            } else if (MultiFormatVersionType.MFN_NEW_VER2 <= mf_ver) {
                v_num = GetMf2Status(MultiFormatNewStatusType.MFN_OUTPUT29_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMf2StatusName(MultiFormatNewStatusType.MFN_OUTPUT29_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMf2StatusPermission(MultiFormatNewStatusType.MFN_OUTPUT29_STATUS, v_num, OnOffStat.STAT_EOF);
            }
            // The name gate for output 29.
            if (!string.IsNullOrEmpty(v_name)) {
                CnaMultiFormatValue v = CnaValueArray[cam_no].MfOutput29CurrentFormat;
                v.m_value.m_num = v_num;
                v.m_value.m_name = v_name;
                v.m_value.m_permission = v_perm;
                v.m_valid = true;
                CnaValueArray[cam_no].MfOutput29CurrentFormat = v;
            } else {
                // Output 29 is otherwise invalidated.
                CnaValueArray[cam_no].MfOutput29CurrentFormat = CnaValueArray[cam_no].MfOutput29CurrentFormat.Valid(false);
            }

            // 現行モード[出力30]
            v_num = -1;
            // Reset for output 30.
            v_name = string.Empty;
            v_perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            // Output 30 follows the same two-branch pattern.
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver) {
                v_num = GetMfnStatus(MultiFormatNewStatusType.MFN_OUTPUT30_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMfnStatusName(MultiFormatNewStatusType.MFN_OUTPUT30_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMfnStatusPermission(MultiFormatNewStatusType.MFN_OUTPUT30_STATUS, v_num, OnOffStat.STAT_EOF);
            } else if (MultiFormatVersionType.MFN_NEW_VER2 <= mf_ver) {
                v_num = GetMf2Status(MultiFormatNewStatusType.MFN_OUTPUT30_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMf2StatusName(MultiFormatNewStatusType.MFN_OUTPUT30_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMf2StatusPermission(MultiFormatNewStatusType.MFN_OUTPUT30_STATUS, v_num, OnOffStat.STAT_EOF);
            }
            // The name gate for output 30.
            if (!string.IsNullOrEmpty(v_name)) {
                CnaMultiFormatValue v = CnaValueArray[cam_no].MfOutput30CurrentFormat;
                v.m_value.m_num = v_num;
                v.m_value.m_name = v_name;
                v.m_value.m_permission = v_perm;
                v.m_valid = true;
                CnaValueArray[cam_no].MfOutput30CurrentFormat = v;
            } else {
                // Output 30 is otherwise invalidated.
                CnaValueArray[cam_no].MfOutput30CurrentFormat = CnaValueArray[cam_no].MfOutput30CurrentFormat.Valid(false);
            }

            // 現行モード[出力31]
            v_num = -1;
            // Reset for output 31.
            v_name = string.Empty;
            v_perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            // Output 31 uses MFN_OUTPUT31_STATUS throughout.
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver) {
                v_num = GetMfnStatus(MultiFormatNewStatusType.MFN_OUTPUT31_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMfnStatusName(MultiFormatNewStatusType.MFN_OUTPUT31_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMfnStatusPermission(MultiFormatNewStatusType.MFN_OUTPUT31_STATUS, v_num, OnOffStat.STAT_EOF);
            } else if (MultiFormatVersionType.MFN_NEW_VER2 <= mf_ver) {
                v_num = GetMf2Status(MultiFormatNewStatusType.MFN_OUTPUT31_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMf2StatusName(MultiFormatNewStatusType.MFN_OUTPUT31_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMf2StatusPermission(MultiFormatNewStatusType.MFN_OUTPUT31_STATUS, v_num, OnOffStat.STAT_EOF);
            }
            // The name gate for output 31.
            if (!string.IsNullOrEmpty(v_name)) {
                CnaMultiFormatValue v = CnaValueArray[cam_no].MfOutput31CurrentFormat;
                v.m_value.m_num = v_num;
                v.m_value.m_name = v_name;
                v.m_value.m_permission = v_perm;
                v.m_valid = true;
                CnaValueArray[cam_no].MfOutput31CurrentFormat = v;
            } else {
                // Output 31 is otherwise invalidated.
                CnaValueArray[cam_no].MfOutput31CurrentFormat = CnaValueArray[cam_no].MfOutput31CurrentFormat.Valid(false);
            }

            // 現行モード[出力32]
            v_num = -1;
            // Reset for the last output. No try or catch surrounds these blocks, so an exception
            // from any Get* call ends the method, leaving earlier outputs updated and later ones
            // as they were.
            v_name = string.Empty;
            v_perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            // Output 32 is the highest output this method refreshes. Its reads follow the same
            // order and version rules as outputs 4 to 31.
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver) {
                v_num = GetMfnStatus(MultiFormatNewStatusType.MFN_OUTPUT32_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMfnStatusName(MultiFormatNewStatusType.MFN_OUTPUT32_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMfnStatusPermission(MultiFormatNewStatusType.MFN_OUTPUT32_STATUS, v_num, OnOffStat.STAT_EOF);
            } else if (MultiFormatVersionType.MFN_NEW_VER2 <= mf_ver) {
                v_num = GetMf2Status(MultiFormatNewStatusType.MFN_OUTPUT32_STATUS, OnOffStat.STAT_EOF);
                v_name = GetMf2StatusName(MultiFormatNewStatusType.MFN_OUTPUT32_STATUS, v_num, OnOffStat.STAT_EOF);
                v_perm = GetMf2StatusPermission(MultiFormatNewStatusType.MFN_OUTPUT32_STATUS, v_num, OnOffStat.STAT_EOF);
            }
            // The name gate for the final output.
            if (!string.IsNullOrEmpty(v_name)) {
                CnaMultiFormatValue v = CnaValueArray[cam_no].MfOutput32CurrentFormat;
                v.m_value.m_num = v_num;
                v.m_value.m_name = v_name;
                v.m_value.m_permission = v_perm;
                v.m_valid = true;
                // This is the last write-back; after it the method returns. The method itself
                // raises no notification.
                CnaValueArray[cam_no].MfOutput32CurrentFormat = v;
            } else {
                // Output 32 is marked invalid when no name was reported. Under an older mf_ver,
                // this is the outcome for the transmission link and for every output from 4 to 32.
                CnaValueArray[cam_no].MfOutput32CurrentFormat = CnaValueArray[cam_no].MfOutput32CurrentFormat.Valid(false);
            }
        }
    }
}
