/*
 * Refreshes one camera's entry in CnaValueArray for eight assignment returns, RSS_RETURN1 to
 * RSS_RETURN8. For each return it updates the selectable format, OETF and Look range lists and the
 * current format status. Each Update method first requires a valid ReturnSettingVersion of
 * FCE_VER_1 or later. It then handles the returns in order 1 to 8: it queries a lookup for each
 * one, stores the result with the valid flag set, or marks the stored value invalid through
 * Valid(false). The Get...Enable helpers build a MultiFormatValue array by reading a count and
 * then one name per index, and they return null when the count is zero or less so that callers
 * take the invalidate branch. When the version check fails, the format list and current status
 * updates leave their values as they were, while the OETF and Look updates invalidate all eight.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Timers;
using System.Linq;


namespace Telririx.Common.CnaClassLibrary
{
    public partial class Cnalib : System.ComponentModel.INotifyPropertyChanged
    {
        #region Methods

        /// <summary>
        /// アサインメントリターン信号選択肢情報更新（Format）
        /// </summary>
        /// <param name="cam_no">カメラ番号</param>
        private void UpdateReutrnSettingEnableFormat(int cam_no)
        {
            // Holds the list for the return being processed. It is reassigned before each of the
            // eight null checks, so a result for one return never carries over to the next.
            MultiFormatValue[] multiFormatValue = null;
            // Only a valid version of FCE_VER_1 or later refreshes the lists. Otherwise the method
            // returns without touching any MatrixSelectSrc value, so lists from an earlier refresh
            // keep both their contents and their valid flag.
            if (this.CnaValueArray[cam_no].ReturnSettingVersion.m_valid &&
                this.CnaValueArray[cam_no].ReturnSettingVersion.m_value >= FormatControlExtVersionType.FCE_VER_1)
            {
                // RSSステータスURで使用可能なRSSステータス名を取得する
                // RSS1
                multiFormatValue = this.GetRssStatusNameByRssTypeV2(ReturnSettingStatusType.RSS_RETURN1);
                // A null result means the lookup found no selectable names for this return. That
                // case takes the else branch and clears the valid flag instead of storing an empty
                // list.
                if (multiFormatValue != null)
                {
                    // The stored value is copied into a local, changed, and then assigned back
                    // whole. Keep the final assignment: it is the step that is certain to carry
                    // the new list and flag into CnaValueArray[cam_no].
                    CnaMultiFormatArrayValue value = this.CnaValueArray[cam_no].MatrixSelectSrc1;
                    // The array from the lookup replaces the previous list for this return as a
                    // whole; old and new entries are not merged.
                    value.m_value = multiFormatValue;                     
                    // The flag is set only on this branch, after a non-null list is in hand, so a
                    // true flag always comes with the list fetched just above.
                    value.m_valid = true;
                    this.CnaValueArray[cam_no].MatrixSelectSrc1 = value;
                }
                else
                {
                    // Only the flag is asked to change here, and the result of Valid(false) is
                    // stored back. This code does not clear m_value, so what happens to the
                    // earlier list depends on Valid.
                    this.CnaValueArray[cam_no].MatrixSelectSrc1 = this.CnaValueArray[cam_no].MatrixSelectSrc1.Valid(false);
                }
                // RSS2
                multiFormatValue = this.GetRssStatusNameByRssTypeV2(ReturnSettingStatusType.RSS_RETURN2);
                // Return 2 starts a fresh lookup with RSS_RETURN2. Its outcome does not depend on
                // whether return 1 was stored or invalidated.
                if (multiFormatValue != null)
                {
                    CnaMultiFormatArrayValue value = this.CnaValueArray[cam_no].MatrixSelectSrc2;
                    value.m_value = multiFormatValue;                     
                    value.m_valid = true;
                    this.CnaValueArray[cam_no].MatrixSelectSrc2 = value;
                }
                else
                {
                    this.CnaValueArray[cam_no].MatrixSelectSrc2 = this.CnaValueArray[cam_no].MatrixSelectSrc2.Valid(false);
                }
                // RSS3
                multiFormatValue = this.GetRssStatusNameByRssTypeV2(ReturnSettingStatusType.RSS_RETURN3);
                if (multiFormatValue != null)
                {
                    CnaMultiFormatArrayValue value = this.CnaValueArray[cam_no].MatrixSelectSrc3;
                    value.m_value = multiFormatValue;                     
                    value.m_valid = true;
                    this.CnaValueArray[cam_no].MatrixSelectSrc3 = value;
                }
                else
                {
                    this.CnaValueArray[cam_no].MatrixSelectSrc3 = this.CnaValueArray[cam_no].MatrixSelectSrc3.Valid(false);
                }
                // RSS4
                multiFormatValue = this.GetRssStatusNameByRssTypeV2(ReturnSettingStatusType.RSS_RETURN4);
                // Each block pairs one ReturnSettingStatusType member with the property of the
                // same number, for example RSS_RETURN4 with MatrixSelectSrc4. When editing or
                // copying a block, both numbers must change together, or one return's list would
                // land in another's slot.
                if (multiFormatValue != null)
                {
                    CnaMultiFormatArrayValue value = this.CnaValueArray[cam_no].MatrixSelectSrc4;
                    value.m_value = multiFormatValue;                     
                    value.m_valid = true;
                    this.CnaValueArray[cam_no].MatrixSelectSrc4 = value;
                }
                else
                {
                    this.CnaValueArray[cam_no].MatrixSelectSrc4 = this.CnaValueArray[cam_no].MatrixSelectSrc4.Valid(false);
                }
                // RSS5
                multiFormatValue = this.GetRssStatusNameByRssTypeV2(ReturnSettingStatusType.RSS_RETURN5);
                if (multiFormatValue != null)
                {
                    CnaMultiFormatArrayValue value = this.CnaValueArray[cam_no].MatrixSelectSrc5;
                    value.m_value = multiFormatValue;                     
                    value.m_valid = true;
                    this.CnaValueArray[cam_no].MatrixSelectSrc5 = value;
                }
                else
                {
                    this.CnaValueArray[cam_no].MatrixSelectSrc5 = this.CnaValueArray[cam_no].MatrixSelectSrc5.Valid(false);
                }
                // RSS6
                multiFormatValue = this.GetRssStatusNameByRssTypeV2(ReturnSettingStatusType.RSS_RETURN6);
                // For return 6, a lookup that yields three names stores a three-entry array with
                // the flag set. A null result leaves MatrixSelectSrc6 holding whatever
                // Valid(false) returns.
                if (multiFormatValue != null)
                {
                    CnaMultiFormatArrayValue value = this.CnaValueArray[cam_no].MatrixSelectSrc6;
                    value.m_value = multiFormatValue;                     
                    value.m_valid = true;
                    this.CnaValueArray[cam_no].MatrixSelectSrc6 = value;
                }
                else
                {
                    this.CnaValueArray[cam_no].MatrixSelectSrc6 = this.CnaValueArray[cam_no].MatrixSelectSrc6.Valid(false);
                }
                // RSS7
                multiFormatValue = this.GetRssStatusNameByRssTypeV2(ReturnSettingStatusType.RSS_RETURN7);
                if (multiFormatValue != null)
                {
                    CnaMultiFormatArrayValue value = this.CnaValueArray[cam_no].MatrixSelectSrc7;
                    value.m_value = multiFormatValue ;                     
                    value.m_valid = true;
                    this.CnaValueArray[cam_no].MatrixSelectSrc7 = value;
                }
                else
                {
                    this.CnaValueArray[cam_no].MatrixSelectSrc7 = this.CnaValueArray[cam_no].MatrixSelectSrc7.Valid(false);
                }
                // RSS8
                multiFormatValue = this.GetRssStatusNameByRssTypeV2(ReturnSettingStatusType.RSS_RETURN8);
                // Return 8 is the last block. The returns run one at a time in fixed order, so if
                // a lookup throws, the earlier returns are already updated and the later ones are
                // left unchanged.
                if (multiFormatValue != null)
                {
                    CnaMultiFormatArrayValue value = this.CnaValueArray[cam_no].MatrixSelectSrc8;
                    value.m_value = multiFormatValue;                     
                    value.m_valid = true;
                    this.CnaValueArray[cam_no].MatrixSelectSrc8 = value;
                }
                else
                {
                    this.CnaValueArray[cam_no].MatrixSelectSrc8 = this.CnaValueArray[cam_no].MatrixSelectSrc8.Valid(false);
                }
            }

            return;
        }
        /// <summary>
        /// アサインメントリターン信号情報更新（Format）
        /// </summary>
        /// <param name="cam_no">カメラ番号</param>
        private void UpdateReutrnSettingCurrentFormat(int cam_no)
        {
            // These starting values are overwritten by the first three lookups before any use.
            // When the version check fails, nothing reads them.
            int status_num = -1;
            string status_name = string.Empty;
            MultiFormatPermissionLevel permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            // As in the list refresh, a failed version check leaves all eight MatrixSelectStat
            // values unchanged rather than marking them invalid.
            if (this.CnaValueArray[cam_no].ReturnSettingVersion.m_valid &&
                this.CnaValueArray[cam_no].ReturnSettingVersion.m_value >= FormatControlExtVersionType.FCE_VER_1)
            {
                // RSS1
                status_num = GetRsExtStatus(ReturnSettingStatusType.RSS_RETURN1);
                // The name is looked up for the exact status number just read, so name and number
                // describe the same status.
                status_name = GetRsExtStatusName(ReturnSettingStatusType.RSS_RETURN1, status_num);
                permission = GetRsExtStatusPermission(ReturnSettingStatusType.RSS_RETURN1, status_num);
                // Validity is decided by the name alone: a null or empty name clears the flag even
                // when a number and permission were obtained.
                if (!string.IsNullOrEmpty(status_name))
                {
                    // The current stored value is copied into a local so that its three fields can
                    // be updated and then written back together.
                    CnaMultiFormatValue value = this.CnaValueArray[cam_no].MatrixSelectStat1;
                    // The fields are compared one by one and replaced only when they differ. After
                    // these three steps the local holds exactly the fetched number, name and
                    // permission.
                    if (value.m_value.m_num != status_num)
                    {
                        value.m_value.m_num = status_num;
                    }
                    // C# string != compares contents, so an equal name held in a different string
                    // instance is not reassigned.
                    if (value.m_value.m_name != status_name)
                    {
                        value.m_value.m_name = status_name;
                    }
                    if (value.m_value.m_permission != permission)
                    {
                        value.m_value.m_permission = permission;
                    }
                    // The flag is set whenever the name is non-empty, even if no field differed. A
                    // value that was invalid therefore becomes valid again with its current
                    // contents.
                    value.m_valid = true;
                    // Assigning the local back stores the number, name, permission and flag in one
                    // step.
                    this.CnaValueArray[cam_no].MatrixSelectStat1 = value;
                }
                else
                {
                    // For an empty name, only validity is asked to change. The stored number, name
                    // and permission stay as Valid(false) returns them.
                    this.CnaValueArray[cam_no].MatrixSelectStat1 = this.CnaValueArray[cam_no].MatrixSelectStat1.Valid(false);
                }
                // RSS2
                status_num = GetRsExtStatus(ReturnSettingStatusType.RSS_RETURN2);
                status_name = GetRsExtStatusName(ReturnSettingStatusType.RSS_RETURN2, status_num);
                permission = GetRsExtStatusPermission(ReturnSettingStatusType.RSS_RETURN2, status_num);
                if (!string.IsNullOrEmpty(status_name))
                {
                    CnaMultiFormatValue value = this.CnaValueArray[cam_no].MatrixSelectStat2;
                    if (value.m_value.m_num != status_num)
                    {
                        value.m_value.m_num = status_num;
                    }
                    if (value.m_value.m_name != status_name)
                    {
                        value.m_value.m_name = status_name;
                    }
                    if (value.m_value.m_permission != permission)
                    {
                        value.m_value.m_permission = permission;
                    }
                    value.m_valid = true;
                    this.CnaValueArray[cam_no].MatrixSelectStat2 = value;
                }
                else
                {
                    this.CnaValueArray[cam_no].MatrixSelectStat2 = this.CnaValueArray[cam_no].MatrixSelectStat2.Valid(false);
                }
                // RSS3
                status_num = GetRsExtStatus(ReturnSettingStatusType.RSS_RETURN3);
                status_name = GetRsExtStatusName(ReturnSettingStatusType.RSS_RETURN3, status_num);
                permission = GetRsExtStatusPermission(ReturnSettingStatusType.RSS_RETURN3, status_num);
                if (!string.IsNullOrEmpty(status_name))
                {
                    CnaMultiFormatValue value = this.CnaValueArray[cam_no].MatrixSelectStat3;
                    if (value.m_value.m_num != status_num)
                    {
                        value.m_value.m_num = status_num;
                    }
                    if (value.m_value.m_name != status_name)
                    {
                        value.m_value.m_name = status_name;
                    }
                    if (value.m_value.m_permission != permission)
                    {
                        value.m_value.m_permission = permission;
                    }
                    value.m_valid = true;
                    this.CnaValueArray[cam_no].MatrixSelectStat3 = value;
                }
                else
                {
                    this.CnaValueArray[cam_no].MatrixSelectStat3 = this.CnaValueArray[cam_no].MatrixSelectStat3.Valid(false);
                }
                // RSS4
                status_num = GetRsExtStatus(ReturnSettingStatusType.RSS_RETURN4);
                // Return 4 must pass RSS_RETURN4 to all three lookups. If one call used another
                // member, the name or permission would describe a different return's status.
                status_name = GetRsExtStatusName(ReturnSettingStatusType.RSS_RETURN4, status_num);
                permission = GetRsExtStatusPermission(ReturnSettingStatusType.RSS_RETURN4, status_num);
                if (!string.IsNullOrEmpty(status_name))
                {
                    CnaMultiFormatValue value = this.CnaValueArray[cam_no].MatrixSelectStat4;
                    if (value.m_value.m_num != status_num)
                    {
                        value.m_value.m_num = status_num;
                    }
                    if (value.m_value.m_name != status_name)
                    {
                        value.m_value.m_name = status_name;
                    }
                    if (value.m_value.m_permission != permission)
                    {
                        value.m_value.m_permission = permission;
                    }
                    value.m_valid = true;
                    this.CnaValueArray[cam_no].MatrixSelectStat4 = value;
                }
                else
                {
                    this.CnaValueArray[cam_no].MatrixSelectStat4 = this.CnaValueArray[cam_no].MatrixSelectStat4.Valid(false);
                }
                // RSS5
                status_num = GetRsExtStatus(ReturnSettingStatusType.RSS_RETURN5);
                // For return 5, status_num, status_name and permission are all replaced before
                // this block uses them, so values left over from return 4 cannot leak in.
                status_name = GetRsExtStatusName(ReturnSettingStatusType.RSS_RETURN5, status_num);
                permission = GetRsExtStatusPermission(ReturnSettingStatusType.RSS_RETURN5, status_num);
                if (!string.IsNullOrEmpty(status_name))
                {
                    CnaMultiFormatValue value = this.CnaValueArray[cam_no].MatrixSelectStat5;
                    if (value.m_value.m_num != status_num)
                    {
                        value.m_value.m_num = status_num;
                    }
                    if (value.m_value.m_name != status_name)
                    {
                        value.m_value.m_name = status_name;
                    }
                    if (value.m_value.m_permission != permission)
                    {
                        value.m_value.m_permission = permission;
                    }
                    value.m_valid = true;
                    this.CnaValueArray[cam_no].MatrixSelectStat5 = value;
                }
                else
                {
                    this.CnaValueArray[cam_no].MatrixSelectStat5 = this.CnaValueArray[cam_no].MatrixSelectStat5.Valid(false);
                }
                // RSS6
                status_num = GetRsExtStatus(ReturnSettingStatusType.RSS_RETURN6);
                status_name = GetRsExtStatusName(ReturnSettingStatusType.RSS_RETURN6, status_num);
                permission = GetRsExtStatusPermission(ReturnSettingStatusType.RSS_RETURN6, status_num);
                if (!string.IsNullOrEmpty(status_name))
                {
                    CnaMultiFormatValue value = this.CnaValueArray[cam_no].MatrixSelectStat6;
                    if (value.m_value.m_num != status_num)
                    {
                        value.m_value.m_num = status_num;
                    }
                    if (value.m_value.m_name != status_name)
                    {
                        value.m_value.m_name = status_name;
                    }
                    if (value.m_value.m_permission != permission)
                    {
                        value.m_value.m_permission = permission;
                    }
                    value.m_valid = true;
                    this.CnaValueArray[cam_no].MatrixSelectStat6 = value;
                }
                else
                {
                    this.CnaValueArray[cam_no].MatrixSelectStat6 = this.CnaValueArray[cam_no].MatrixSelectStat6.Valid(false);
                }
                // RSS7
                status_num = GetRsExtStatus(ReturnSettingStatusType.RSS_RETURN7);
                status_name = GetRsExtStatusName(ReturnSettingStatusType.RSS_RETURN7, status_num);
                permission = GetRsExtStatusPermission(ReturnSettingStatusType.RSS_RETURN7, status_num);
                if (!string.IsNullOrEmpty(status_name))
                {
                    CnaMultiFormatValue value = this.CnaValueArray[cam_no].MatrixSelectStat7;
                    if (value.m_value.m_num != status_num)
                    {
                        value.m_value.m_num = status_num;
                    }
                    if (value.m_value.m_name != status_name)
                    {
                        value.m_value.m_name = status_name;
                    }
                    if (value.m_value.m_permission != permission)
                    {
                        value.m_value.m_permission = permission;
                    }
                    value.m_valid = true;
                    this.CnaValueArray[cam_no].MatrixSelectStat7 = value;
                }
                else
                {
                    this.CnaValueArray[cam_no].MatrixSelectStat7 = this.CnaValueArray[cam_no].MatrixSelectStat7.Valid(false);
                }
                // RSS8
                status_num = GetRsExtStatus(ReturnSettingStatusType.RSS_RETURN8);
                // Return 8 is the last block. Because the returns are handled in sequence, a
                // throwing lookup here leaves MatrixSelectStat1 to MatrixSelectStat7 already
                // updated.
                status_name = GetRsExtStatusName(ReturnSettingStatusType.RSS_RETURN8, status_num);
                permission = GetRsExtStatusPermission(ReturnSettingStatusType.RSS_RETURN8, status_num);
                if (!string.IsNullOrEmpty(status_name))
                {
                    CnaMultiFormatValue value = this.CnaValueArray[cam_no].MatrixSelectStat8;
                    if (value.m_value.m_num != status_num)
                    {
                        value.m_value.m_num = status_num;
                    }
                    if (value.m_value.m_name != status_name)
                    {
                        value.m_value.m_name = status_name;
                    }
                    if (value.m_value.m_permission != permission)
                    {
                        value.m_value.m_permission = permission;
                    }
                    value.m_valid = true;
                    this.CnaValueArray[cam_no].MatrixSelectStat8 = value;
                }
                else
                {
                    this.CnaValueArray[cam_no].MatrixSelectStat8 = this.CnaValueArray[cam_no].MatrixSelectStat8.Valid(false);
                }
            }

            return;
        }
        /// <summary>
        /// 使用可能なＯＥＴＦステータス取得
        /// </summary>
        /// <param name="type">リターン</param>
        /// <returns>ＯＥＴＦステータス</returns>
        private MultiFormatValue[] GetReutrnSettingEnableOetf(object type)
        {
            // Entries are gathered in a list because their count is known only after the count
            // lookup.
            List<MultiFormatValue> ret_val = new List<MultiFormatValue>();

            // type arrives as object and is unboxed to ReturnSettingStatusType here and again in
            // each name lookup. Callers pass enum members, which box to that exact type.
            int num = this.GetNumOfCcuRsExtSlotOetfStatus((ReturnSettingStatusType)(type));
            // Indexes run from 0 to num - 1, so a count of 3 yields entries 0, 1 and 2. A count of
            // zero or less skips the loop entirely.
            for (var i = 0; i < num; i++)
            {
                // Each pass creates its own MultiFormatValue, so the entries added to the list are
                // filled separately.
                MultiFormatValue oetf = new MultiFormatValue();
                // m_num is set to the loop index, so each entry's number equals its position in
                // the returned array.
                oetf.m_num = i;
                // One name lookup is made per index, so a count of 4 means four name calls for
                // this return.
                oetf.m_name = this.GetCcuRsExtSlotOetfStatusName((ReturnSettingStatusType)(type), i);
                // No permission is fetched for OETF choices; every entry carries MF_PL_UNKNOWN.
                oetf.m_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

                ret_val.Add(oetf);
            }

            // An empty list becomes null so that the caller's null check can clear the valid flag.
            // This method never returns an empty array.
            if (ret_val.Count() <= 0)
            {
                return null;
            }

            // ToArray copies the entries in loop order, so array position i holds the entry with
            // m_num i.
            return ret_val.ToArray(); ;
        }
        /// <summary>
        /// アサインメントリターン信号選択肢情報更新（OETF）
        /// </summary>
        /// <param name="cam_no">カメラ番号</param>
        private void UpdateReutrnSettingEnableOetf(int cam_no)
        {
            // Reassigned for each return before its null check, so each return is judged only on
            // its own lookup result.
            MultiFormatValue[] multiFormatValue = null;
            // Unlike the format list refresh, this method has an else branch: without a valid
            // FCE_VER_1 or later version, all eight OETF lists are marked invalid.
            if (this.CnaValueArray[cam_no].ReturnSettingVersion.m_valid &&
                this.CnaValueArray[cam_no].ReturnSettingVersion.m_value >= FormatControlExtVersionType.FCE_VER_1)
            {
                //ＲＳＳステータスＵＲで使用可能なＲＳＳステータス名を取得する
                // RSS1
                multiFormatValue = this.GetReutrnSettingEnableOetf(ReturnSettingStatusType.RSS_RETURN1);
                // Null here comes from an OETF count of zero or less for return 1. The else branch
                // then clears the flag instead of storing an empty list.
                if (multiFormatValue != null)
                {
                    // The local is copied from the stored value, changed, and assigned back. The
                    // write-back is what brings ReturnSettingEnableFormatOetf1 into line with the
                    // new list.
                    CnaMultiFormatArrayValue value = this.CnaValueArray[cam_no].ReturnSettingEnableFormatOetf1;
                    value.m_value = multiFormatValue;                     
                    // The flag goes true together with the new list, so a valid OETF list here
                    // always holds at least one entry.
                    value.m_valid = true;
                    this.CnaValueArray[cam_no].ReturnSettingEnableFormatOetf1 = value;
                }
                else
                {
                    // Only the flag is asked to change. Whether the list from an earlier refresh
                    // stays inside the value depends on Valid.
                    this.CnaValueArray[cam_no].ReturnSettingEnableFormatOetf1 = this.CnaValueArray[cam_no].ReturnSettingEnableFormatOetf1.Valid(false);
                }
                // RSS2
                multiFormatValue = this.GetReutrnSettingEnableOetf(ReturnSettingStatusType.RSS_RETURN2);
                if (multiFormatValue != null)
                {
                    CnaMultiFormatArrayValue value = this.CnaValueArray[cam_no].ReturnSettingEnableFormatOetf2;
                    value.m_value = multiFormatValue;                     
                    value.m_valid = true;
                    this.CnaValueArray[cam_no].ReturnSettingEnableFormatOetf2 = value;
                }
                else
                {
                    this.CnaValueArray[cam_no].ReturnSettingEnableFormatOetf2 = this.CnaValueArray[cam_no].ReturnSettingEnableFormatOetf2.Valid(false);
                }
                // RSS3
                multiFormatValue = this.GetReutrnSettingEnableOetf(ReturnSettingStatusType.RSS_RETURN3);
                // Return 3 repeats the same store-or-invalidate rule with RSS_RETURN3 and
                // ReturnSettingEnableFormatOetf3.
                if (multiFormatValue != null)
                {
                    CnaMultiFormatArrayValue value = this.CnaValueArray[cam_no].ReturnSettingEnableFormatOetf3;
                    value.m_value = multiFormatValue;                     
                    value.m_valid = true;
                    this.CnaValueArray[cam_no].ReturnSettingEnableFormatOetf3 = value;
                }
                else
                {
                    this.CnaValueArray[cam_no].ReturnSettingEnableFormatOetf3 = this.CnaValueArray[cam_no].ReturnSettingEnableFormatOetf3.Valid(false);
                }

                // RSS4
                multiFormatValue = this.GetReutrnSettingEnableOetf(ReturnSettingStatusType.RSS_RETURN4);
                // Return 4 pairs RSS_RETURN4 with ReturnSettingEnableFormatOetf4. The lookup type
                // and the property number must match in every block.
                if (multiFormatValue != null)
                {
                    CnaMultiFormatArrayValue value = this.CnaValueArray[cam_no].ReturnSettingEnableFormatOetf4;
                    value.m_value = multiFormatValue;                     
                    value.m_valid = true;
                    this.CnaValueArray[cam_no].ReturnSettingEnableFormatOetf4 = value;
                }
                else
                {
                    this.CnaValueArray[cam_no].ReturnSettingEnableFormatOetf4 = this.CnaValueArray[cam_no].ReturnSettingEnableFormatOetf4.Valid(false);
                }
                // RSS5
                multiFormatValue = this.GetReutrnSettingEnableOetf(ReturnSettingStatusType.RSS_RETURN5);
                if (multiFormatValue != null)
                {
                    CnaMultiFormatArrayValue value = this.CnaValueArray[cam_no].ReturnSettingEnableFormatOetf5;
                    value.m_value = multiFormatValue;                     
                    value.m_valid = true;
                    this.CnaValueArray[cam_no].ReturnSettingEnableFormatOetf5 = value;
                }
                else
                {
                    this.CnaValueArray[cam_no].ReturnSettingEnableFormatOetf5 = this.CnaValueArray[cam_no].ReturnSettingEnableFormatOetf5.Valid(false);
                }
                // RSS6
                multiFormatValue = this.GetReutrnSettingEnableOetf(ReturnSettingStatusType.RSS_RETURN6);
                // For return 6, an OETF count of 1 stores a single entry with m_num 0 and sets the
                // flag.
                if (multiFormatValue != null)
                {
                    CnaMultiFormatArrayValue value = this.CnaValueArray[cam_no].ReturnSettingEnableFormatOetf6;
                    value.m_value = multiFormatValue;                     
                    value.m_valid = true;
                    this.CnaValueArray[cam_no].ReturnSettingEnableFormatOetf6 = value;
                }
                else
                {
                    this.CnaValueArray[cam_no].ReturnSettingEnableFormatOetf6 = this.CnaValueArray[cam_no].ReturnSettingEnableFormatOetf6.Valid(false);
                }
                // RSS7
                multiFormatValue = this.GetReutrnSettingEnableOetf(ReturnSettingStatusType.RSS_RETURN7);
                if (multiFormatValue != null)
                {
                    CnaMultiFormatArrayValue value = this.CnaValueArray[cam_no].ReturnSettingEnableFormatOetf7;
                    value.m_value = multiFormatValue;                     
                    value.m_valid = true;
                    this.CnaValueArray[cam_no].ReturnSettingEnableFormatOetf7 = value;
                }
                else
                {
                    this.CnaValueArray[cam_no].ReturnSettingEnableFormatOetf7 = this.CnaValueArray[cam_no].ReturnSettingEnableFormatOetf7.Valid(false);
                }
                // RSS8
                multiFormatValue = this.GetReutrnSettingEnableOetf(ReturnSettingStatusType.RSS_RETURN8);
                // For return 8, an OETF count of 2 stores a two-entry list numbered 0 and 1 with
                // the flag set. A count of 0 takes the else branch.
                if (multiFormatValue != null)
                {
                    CnaMultiFormatArrayValue value = this.CnaValueArray[cam_no].ReturnSettingEnableFormatOetf8;
                    value.m_value = multiFormatValue;                     
                    value.m_valid = true;
                    this.CnaValueArray[cam_no].ReturnSettingEnableFormatOetf8 = value;
                }
                else
                {
                    this.CnaValueArray[cam_no].ReturnSettingEnableFormatOetf8 = this.CnaValueArray[cam_no].ReturnSettingEnableFormatOetf8.Valid(false);
                }
            }
            else
            {
                // RSS1
                this.CnaValueArray[cam_no].ReturnSettingEnableFormatOetf1 = this.CnaValueArray[cam_no].ReturnSettingEnableFormatOetf1.Valid(false);
                // RSS2
                this.CnaValueArray[cam_no].ReturnSettingEnableFormatOetf2 = this.CnaValueArray[cam_no].ReturnSettingEnableFormatOetf2.Valid(false);
                // RSS3
                this.CnaValueArray[cam_no].ReturnSettingEnableFormatOetf3 = this.CnaValueArray[cam_no].ReturnSettingEnableFormatOetf3.Valid(false);
                // RSS4
                this.CnaValueArray[cam_no].ReturnSettingEnableFormatOetf4 = this.CnaValueArray[cam_no].ReturnSettingEnableFormatOetf4.Valid(false);
                // RSS5
                this.CnaValueArray[cam_no].ReturnSettingEnableFormatOetf5 = this.CnaValueArray[cam_no].ReturnSettingEnableFormatOetf5.Valid(false);
                // RSS6
                this.CnaValueArray[cam_no].ReturnSettingEnableFormatOetf6 = this.CnaValueArray[cam_no].ReturnSettingEnableFormatOetf6.Valid(false);
                // RSS7
                this.CnaValueArray[cam_no].ReturnSettingEnableFormatOetf7 = this.CnaValueArray[cam_no].ReturnSettingEnableFormatOetf7.Valid(false);
                // RSS8
                this.CnaValueArray[cam_no].ReturnSettingEnableFormatOetf8 = this.CnaValueArray[cam_no].ReturnSettingEnableFormatOetf8.Valid(false);
            }

            return;
        }
        /// <summary>
        /// 使用可能なＬｏｏｋ範囲ステータス取得
        /// </summary>
        /// <param name="type">リターン</param>
        /// <returns>Ｌｏｏｋ範囲ステータス</returns>
        private MultiFormatValue[] GetReutrnSettingEnableLook(object type)
        {
            // Builds the Look range choices the same way the OETF list is built, but from the Look
            // count and Look name lookups.
            List<MultiFormatValue> ret_val = new List<MultiFormatValue>();

            // type is unboxed to ReturnSettingStatusType here and in each name call. A count of
            // zero or less leaves the list empty, so the method returns null.
            int num = this.GetNumOfCcuRsExtSlotLookStatus((ReturnSettingStatusType)(type));
            for (var i = 0; i < num; i++)
            {
                // A new entry is made on each pass, so the entries in the list are filled
                // separately.
                MultiFormatValue look = new MultiFormatValue();
                // The entry number is the loop index, so a count of 3 gives Look entries numbered
                // 0, 1 and 2.
                look.m_num = i;
                // Names are fetched one index at a time, which means one call per entry.
                look.m_name = this.GetCcuRsExtSlotLookStatusName((ReturnSettingStatusType)(type), i);
                // Look choices carry no fetched permission; every entry is MF_PL_UNKNOWN.
                look.m_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

                ret_val.Add(look);
            }

            // The empty case is reported as null, which callers treat as the signal to invalidate
            // rather than store.
            if (ret_val.Count() <= 0)
            {
                return null;
            }

            // The returned array keeps the index order built by the loop.
            return ret_val.ToArray(); ;
        }
        /// <summary>
        /// アサインメントリターン信号選択肢情報更新（Ｌｏｏｋ範囲）
        /// </summary>
        /// <param name="cam_no">カメラ番号</param>
        private void UpdateReutrnSettingEnableLook(int cam_no)
        {
            // Reassigned for each return before its null check, so no result carries over between
            // returns.
            MultiFormatValue[] multiFormatValue = null;
            // Without a valid FCE_VER_1 or later version, the else branch calls Valid(false) on
            // all eight Look lists instead of keeping their earlier flags.
            if (this.CnaValueArray[cam_no].ReturnSettingVersion.m_valid &&
                this.CnaValueArray[cam_no].ReturnSettingVersion.m_value >= FormatControlExtVersionType.FCE_VER_1)
            {
                //ＲＳＳステータスＵＲで使用可能なＲＳＳステータス名を取得する
                // RSS1
                multiFormatValue = this.GetReutrnSettingEnableLook(ReturnSettingStatusType.RSS_RETURN1);
                // Null means the Look count for return 1 was zero or less, which sends this return
                // to the invalidate branch.
                if (multiFormatValue != null)
                {
                    // The copy, change and write-back sequence is needed to bring
                    // ReturnSettingEnableFormatLook1 up to date with the new list and flag.
                    CnaMultiFormatArrayValue value = this.CnaValueArray[cam_no].ReturnSettingEnableFormatLook1;
                    value.m_value = multiFormatValue;                     
                    value.m_valid = true;
                    this.CnaValueArray[cam_no].ReturnSettingEnableFormatLook1 = value;
                }
                else
                {
                    this.CnaValueArray[cam_no].ReturnSettingEnableFormatLook1 = this.CnaValueArray[cam_no].ReturnSettingEnableFormatLook1.Valid(false);
                }
                // RSS2
                multiFormatValue = this.GetReutrnSettingEnableLook(ReturnSettingStatusType.RSS_RETURN2);
                if (multiFormatValue != null)
                {
                    CnaMultiFormatArrayValue value = this.CnaValueArray[cam_no].ReturnSettingEnableFormatLook2;
                    value.m_value = multiFormatValue;                     
                    value.m_valid = true;
                    this.CnaValueArray[cam_no].ReturnSettingEnableFormatLook2 = value;
                }
                else
                {
                    this.CnaValueArray[cam_no].ReturnSettingEnableFormatLook2 = this.CnaValueArray[cam_no].ReturnSettingEnableFormatLook2.Valid(false);
                }
                // RSS3
                multiFormatValue = this.GetReutrnSettingEnableLook(ReturnSettingStatusType.RSS_RETURN3);
                if (multiFormatValue != null)
                {
                    CnaMultiFormatArrayValue value = this.CnaValueArray[cam_no].ReturnSettingEnableFormatLook3;
                    value.m_value = multiFormatValue;                     
                    value.m_valid = true;
                    this.CnaValueArray[cam_no].ReturnSettingEnableFormatLook3 = value;
                }
                else
                {
                    this.CnaValueArray[cam_no].ReturnSettingEnableFormatLook3 = this.CnaValueArray[cam_no].ReturnSettingEnableFormatLook3.Valid(false);
                }

                // RSS4
                multiFormatValue = this.GetReutrnSettingEnableLook(ReturnSettingStatusType.RSS_RETURN4);
                // Return 4 pairs RSS_RETURN4 with ReturnSettingEnableFormatLook4. Mismatched
                // numbers would store one return's Look list in another's slot.
                if (multiFormatValue != null)
                {
                    CnaMultiFormatArrayValue value = this.CnaValueArray[cam_no].ReturnSettingEnableFormatLook4;
                    value.m_value = multiFormatValue;                     
                    value.m_valid = true;
                    this.CnaValueArray[cam_no].ReturnSettingEnableFormatLook4 = value;
                }
                else
                {
                    this.CnaValueArray[cam_no].ReturnSettingEnableFormatLook4 = this.CnaValueArray[cam_no].ReturnSettingEnableFormatLook4.Valid(false);
                }
                // RSS5
                multiFormatValue = this.GetReutrnSettingEnableLook(ReturnSettingStatusType.RSS_RETURN5);
                if (multiFormatValue != null)
                {
                    CnaMultiFormatArrayValue value = this.CnaValueArray[cam_no].ReturnSettingEnableFormatLook5;
                    value.m_value = multiFormatValue;                     
                    value.m_valid = true;
                    this.CnaValueArray[cam_no].ReturnSettingEnableFormatLook5 = value;
                }
                else
                {
                    this.CnaValueArray[cam_no].ReturnSettingEnableFormatLook5 = this.CnaValueArray[cam_no].ReturnSettingEnableFormatLook5.Valid(false);
                }
                // RSS6
                multiFormatValue = this.GetReutrnSettingEnableLook(ReturnSettingStatusType.RSS_RETURN6);
                // For return 6, a Look count of 2 stores entries 0 and 1 and marks the value
                // valid.
                if (multiFormatValue != null)
                {
                    CnaMultiFormatArrayValue value = this.CnaValueArray[cam_no].ReturnSettingEnableFormatLook6;
                    value.m_value = multiFormatValue;                     
                    value.m_valid = true;
                    this.CnaValueArray[cam_no].ReturnSettingEnableFormatLook6 = value;
                }
                else
                {
                    this.CnaValueArray[cam_no].ReturnSettingEnableFormatLook6 = this.CnaValueArray[cam_no].ReturnSettingEnableFormatLook6.Valid(false);
                }
                // RSS7
                multiFormatValue = this.GetReutrnSettingEnableLook(ReturnSettingStatusType.RSS_RETURN7);
                if (multiFormatValue != null)
                {
                    CnaMultiFormatArrayValue value = this.CnaValueArray[cam_no].ReturnSettingEnableFormatLook7;
                    value.m_value = multiFormatValue;                     
                    value.m_valid = true;
                    this.CnaValueArray[cam_no].ReturnSettingEnableFormatLook7 = value;
                }
                else
                {
                    this.CnaValueArray[cam_no].ReturnSettingEnableFormatLook7 = this.CnaValueArray[cam_no].ReturnSettingEnableFormatLook7.Valid(false);
                }
                // RSS8
                multiFormatValue = this.GetReutrnSettingEnableLook(ReturnSettingStatusType.RSS_RETURN8);
                // Return 8 is the last block. The returns are processed in order, so a throwing
                // lookup leaves the earlier Look lists already updated.
                if (multiFormatValue != null)
                {
                    CnaMultiFormatArrayValue value = this.CnaValueArray[cam_no].ReturnSettingEnableFormatLook8;
                    value.m_value = multiFormatValue;                     
                    value.m_valid = true;
                    this.CnaValueArray[cam_no].ReturnSettingEnableFormatLook8 = value;
                }
                else
                {
                    this.CnaValueArray[cam_no].ReturnSettingEnableFormatLook8 = this.CnaValueArray[cam_no].ReturnSettingEnableFormatLook8.Valid(false);
                }
            }
            else
            {
                // RSS1
                this.CnaValueArray[cam_no].ReturnSettingEnableFormatLook1 = this.CnaValueArray[cam_no].ReturnSettingEnableFormatLook1.Valid(false);
                // RSS2
                this.CnaValueArray[cam_no].ReturnSettingEnableFormatLook2 = this.CnaValueArray[cam_no].ReturnSettingEnableFormatLook2.Valid(false);
                // RSS3
                this.CnaValueArray[cam_no].ReturnSettingEnableFormatLook3 = this.CnaValueArray[cam_no].ReturnSettingEnableFormatLook3.Valid(false);
                // RSS4
                this.CnaValueArray[cam_no].ReturnSettingEnableFormatLook4 = this.CnaValueArray[cam_no].ReturnSettingEnableFormatLook4.Valid(false);
                // RSS5
                this.CnaValueArray[cam_no].ReturnSettingEnableFormatLook5 = this.CnaValueArray[cam_no].ReturnSettingEnableFormatLook5.Valid(false);
                // RSS6
                this.CnaValueArray[cam_no].ReturnSettingEnableFormatLook6 = this.CnaValueArray[cam_no].ReturnSettingEnableFormatLook6.Valid(false);
                // RSS7
                this.CnaValueArray[cam_no].ReturnSettingEnableFormatLook7 = this.CnaValueArray[cam_no].ReturnSettingEnableFormatLook7.Valid(false);
                // RSS8
                this.CnaValueArray[cam_no].ReturnSettingEnableFormatLook8 = this.CnaValueArray[cam_no].ReturnSettingEnableFormatLook8.Valid(false);
            }

            return;
        }

        private MultiFormatValue[] GetReutrnSettingEnableColorSpace(object type)
        {
            // Builds the colour space choices for one return with the same count-then-name steps
            // as the OETF and Look helpers.
            List<MultiFormatValue> ret_val = new List<MultiFormatValue>();

            // type is unboxed to ReturnSettingStatusType for the count and for each name call. A
            // count of zero or less skips the loop.
            int num = this.GetNumOfCcuRsExtSlotColorSpaceStatus((ReturnSettingStatusType)(type));
            for (var i = 0; i < num; i++)
            {
                // The local is named look but holds a colour space entry. Its fields follow the
                // same index, name and MF_PL_UNKNOWN pattern as the other helpers.
                MultiFormatValue look = new MultiFormatValue();
                // The entry number equals the loop index, so a count of 3 yields colour space
                // entries 0, 1 and 2.
                look.m_num = i;
                look.m_name = this.GetCcuRsExtSlotColorSpaceStatusName((ReturnSettingStatusType)(type), i);
                look.m_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

                ret_val.Add(look);
            }

            // An empty list is returned as null, so a caller can use a null check to decide
            // between storing and invalidating.
            if (ret_val.Count() <= 0)
            {
                return null;
            }

            // The array keeps the loop's index order, matching each entry's m_num to its position.
            return ret_val.ToArray(); ;
        }
        #endregion
    }
}
