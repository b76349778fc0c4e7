/*
 * Refreshes the return-video format data held for one camera entry in CnaValueArray, covering
 * eight return slots (RSS_RETURN1 to RSS_RETURN8). Four methods each handle one kind of data: the
 * list of enabled color spaces, and the current OETF, color space and look settings. Each method
 * first checks that the camera's stored ReturnSettingVersion is valid and at least FCE_VER_1; if
 * not, it invalidates all eight of its entries. Otherwise it queries a getter per slot and either
 * stores the result with m_valid set or invalidates that slot alone. The slot getters take only
 * the slot, never cam_no. Each method writes only its own fields, so the shown code needs no fixed
 * order among the four.
 */
using System.Net.Sockets;
using System.ComponentModel;

namespace Telririx.Common.CnaClassLibrary
{
    // カメラ状態通知ライブラリクラス
    public partial class Cnalib : INotifyPropertyChanged
    {
        // 戻し映像の色域（接続相手からRS_COLOR_FORMAT_ENABLEを受信再に使用）
        // 色域リスト更新
        private void UpdateReutrnSettingEnableColorSpace(int cam_no)
        {
            // This gate covers the whole method. The list is refreshed only when this camera's
            // ReturnSettingVersion is marked valid and its value is at least FCE_VER_1. If m_valid
            // is false, control goes to the else branch even when m_value holds a high version.
            // That branch marks all eight enable lists invalid instead of leaving stale lists in
            // place. For example, a valid version below FCE_VER_1 invalidates every slot without
            // calling any lookup.
            if (CnaValueArray[cam_no].ReturnSettingVersion.m_valid &&
               CnaValueArray[cam_no].ReturnSettingVersion.m_value >= FormatControlExtVersionType.FCE_VER_1)
            {
                // One local holds each slot's lookup result in turn. It is reassigned just before
                // every null test, so one slot's result never decides another slot's branch.
                MultiFormatValue[] return_setting_format_color_space;
                // 戻し映像1
                return_setting_format_color_space = GetReutrnSettingEnableColorSpace((int)(ReturnSettingStatusType.RSS_RETURN1));
                // A null result invalidates slot 1. Any non-null array is stored and marked valid,
                // including a zero-length one. So an empty array yields a valid but empty list,
                // and consumers must handle that case apart from m_valid being false.
                if (return_setting_format_color_space != null)
                {
                    // The entry is read into a local, changed, and assigned back whole. If the
                    // entry type is a struct, changing a field through the indexed property would
                    // not update the stored entry, so keep this read-modify-write order when
                    // adding fields.
                    CnaMultiFormatArrayValue return_setting_format_color_space_1 = CnaValueArray[cam_no].ReturnSettingEnableFormatColorspace1;
                    // The new list goes into the local only. Together with the valid flag on the
                    // next line, it reaches CnaValueArray in the single assignment that follows.
                    return_setting_format_color_space_1.m_value = return_setting_format_color_space;
                    // Setting m_valid to true is what separates a refreshed list from the
                    // invalidated state left by the else branches or by a version below FCE_VER_1.
                    return_setting_format_color_space_1.m_valid = true;
                    // Writing the local back replaces slot 1's entry for this camera. cam_no must
                    // be a valid index into CnaValueArray for this access and every other access
                    // in the method.
                    CnaValueArray[cam_no].ReturnSettingEnableFormatColorspace1 = return_setting_format_color_space_1;
                }
                else
                {
                    // The result of Valid(false) is written back into the slot. The method relies
                    // on that returned entry, not on any change to the entry the call was made on.
                    // Consumers should check m_valid before they use m_value.
                    CnaValueArray[cam_no].ReturnSettingEnableFormatColorspace1 = CnaValueArray[cam_no].ReturnSettingEnableFormatColorspace1.Valid(false);
                }

                // 戻し映像2
                return_setting_format_color_space = GetReutrnSettingEnableColorSpace((int)(ReturnSettingStatusType.RSS_RETURN2));
                // Slot 2 follows the same rule as slot 1. Each slot is decided on its own, so slot
                // 2 can be invalid while slots 1 and 3 hold valid lists from the same call.
                if (return_setting_format_color_space != null)
                {
                    // Each slot has its own local and its own target property. When copying a
                    // block to add a slot, rename both, or one slot's list lands in another slot's
                    // field.
                    CnaMultiFormatArrayValue return_setting_format_color_space_2 = CnaValueArray[cam_no].ReturnSettingEnableFormatColorspace2;
                    return_setting_format_color_space_2.m_value = return_setting_format_color_space;
                    return_setting_format_color_space_2.m_valid = true;
                    // The updated entry is stored under cam_no. The lookup that produced the list
                    // took only the slot index, not the camera number.
                    CnaValueArray[cam_no].ReturnSettingEnableFormatColorspace2 = return_setting_format_color_space_2;
                }
                else
                {
                    // With no list available for slot 2, only slot 2 is cleared. The other seven
                    // slots keep whatever this call assigns them.
                    CnaValueArray[cam_no].ReturnSettingEnableFormatColorspace2 = CnaValueArray[cam_no].ReturnSettingEnableFormatColorspace2.Valid(false);
                }

                // 戻し映像3
                return_setting_format_color_space = GetReutrnSettingEnableColorSpace((int)(ReturnSettingStatusType.RSS_RETURN3));
                // Slot 3 is looked up with the enum value cast to int. The current-value getters
                // later in this file take ReturnSettingStatusType directly.
                if (return_setting_format_color_space != null)
                {
                    CnaMultiFormatArrayValue return_setting_format_color_space_3 = CnaValueArray[cam_no].ReturnSettingEnableFormatColorspace3;
                    return_setting_format_color_space_3.m_value = return_setting_format_color_space;
                    return_setting_format_color_space_3.m_valid = true;
                    // The write-back stores the list and the valid flag for slot 3 together.
                    CnaValueArray[cam_no].ReturnSettingEnableFormatColorspace3 = return_setting_format_color_space_3;
                }
                else
                {
                    // A null for slot 3 clears only ReturnSettingEnableFormatColorspace3.
                    CnaValueArray[cam_no].ReturnSettingEnableFormatColorspace3 = CnaValueArray[cam_no].ReturnSettingEnableFormatColorspace3.Valid(false);
                }

                // 戻し映像4
                return_setting_format_color_space = GetReutrnSettingEnableColorSpace((int)(ReturnSettingStatusType.RSS_RETURN4));
                // Slot 4 uses the same null test. An array of any length becomes the valid list.
                if (return_setting_format_color_space != null)
                {
                    CnaMultiFormatArrayValue return_setting_format_color_space_4 = CnaValueArray[cam_no].ReturnSettingEnableFormatColorspace4;
                    return_setting_format_color_space_4.m_value = return_setting_format_color_space;
                    return_setting_format_color_space_4.m_valid = true;
                    // Until this assignment runs, readers of CnaValueArray still see slot 4's
                    // previous list and flag.
                    CnaValueArray[cam_no].ReturnSettingEnableFormatColorspace4 = return_setting_format_color_space_4;
                }
                else
                {
                    // Clearing slot 4 here is the per-slot case. The outer else branch clears all
                    // eight at once when the version check fails.
                    CnaValueArray[cam_no].ReturnSettingEnableFormatColorspace4 = CnaValueArray[cam_no].ReturnSettingEnableFormatColorspace4.Valid(false);
                }

                // 戻し映像5
                return_setting_format_color_space = GetReutrnSettingEnableColorSpace((int)(ReturnSettingStatusType.RSS_RETURN5));
                // Slot 5 has the same outcomes: a null invalidates it, and any array is stored as
                // the valid list.
                if (return_setting_format_color_space != null)
                {
                    CnaMultiFormatArrayValue return_setting_format_color_space_5 = CnaValueArray[cam_no].ReturnSettingEnableFormatColorspace5;
                    return_setting_format_color_space_5.m_value = return_setting_format_color_space;
                    return_setting_format_color_space_5.m_valid = true;
                    // Stores the refreshed slot 5 entry for this camera.
                    CnaValueArray[cam_no].ReturnSettingEnableFormatColorspace5 = return_setting_format_color_space_5;
                }
                else
                {
                    // The slot 5 entry is replaced by its Valid(false) result when no list comes
                    // back.
                    CnaValueArray[cam_no].ReturnSettingEnableFormatColorspace5 = CnaValueArray[cam_no].ReturnSettingEnableFormatColorspace5.Valid(false);
                }

                // 戻し映像6
                return_setting_format_color_space = GetReutrnSettingEnableColorSpace((int)(ReturnSettingStatusType.RSS_RETURN6));
                // Slot 6 is queried even when earlier slots came back null. All eight lookups run
                // whenever the version gate passes.
                if (return_setting_format_color_space != null)
                {
                    CnaMultiFormatArrayValue return_setting_format_color_space_6 = CnaValueArray[cam_no].ReturnSettingEnableFormatColorspace6;
                    return_setting_format_color_space_6.m_value = return_setting_format_color_space;
                    return_setting_format_color_space_6.m_valid = true;
                    // Writes back slot 6 with its new list and m_valid set.
                    CnaValueArray[cam_no].ReturnSettingEnableFormatColorspace6 = return_setting_format_color_space_6;
                }
                else
                {
                    // Invalidates slot 6 alone when its lookup returns null.
                    CnaValueArray[cam_no].ReturnSettingEnableFormatColorspace6 = CnaValueArray[cam_no].ReturnSettingEnableFormatColorspace6.Valid(false);
                }

                // 戻し映像7
                return_setting_format_color_space = GetReutrnSettingEnableColorSpace((int)(ReturnSettingStatusType.RSS_RETURN7));
                // Slot 7 follows the same null test and write-back pattern.
                if (return_setting_format_color_space != null)
                {
                    CnaMultiFormatArrayValue return_setting_format_color_space_7 = CnaValueArray[cam_no].ReturnSettingEnableFormatColorspace7;
                    return_setting_format_color_space_7.m_value = return_setting_format_color_space;
                    return_setting_format_color_space_7.m_valid = true;
                    // Slot 7's entry for this camera now holds the returned list as valid.
                    CnaValueArray[cam_no].ReturnSettingEnableFormatColorspace7 = return_setting_format_color_space_7;
                }
                else
                {
                    // A null list for slot 7 leaves that entry marked invalid.
                    CnaValueArray[cam_no].ReturnSettingEnableFormatColorspace7 = CnaValueArray[cam_no].ReturnSettingEnableFormatColorspace7.Valid(false);
                }

                // 戻し映像8
                return_setting_format_color_space = GetReutrnSettingEnableColorSpace((int)(ReturnSettingStatusType.RSS_RETURN8));
                // Slot 8 is the last of the eight. RSS_RETURN8 is the highest slot this method
                // touches, and any slot beyond it would need its own block and field.
                if (return_setting_format_color_space != null)
                {
                    CnaMultiFormatArrayValue return_setting_format_color_space_8 = CnaValueArray[cam_no].ReturnSettingEnableFormatColorspace8;
                    return_setting_format_color_space_8.m_value = return_setting_format_color_space;
                    return_setting_format_color_space_8.m_valid = true;
                    // After this write, all eight enable-list entries for the camera reflect this
                    // call's lookups.
                    CnaValueArray[cam_no].ReturnSettingEnableFormatColorspace8 = return_setting_format_color_space_8;
                }
                else
                {
                    // Clears slot 8 when no list is available for it. This is the last per-slot
                    // decision in this method.
                    CnaValueArray[cam_no].ReturnSettingEnableFormatColorspace8 = CnaValueArray[cam_no].ReturnSettingEnableFormatColorspace8.Valid(false);
                }
            }
            else
            {
                // 戻し映像1
                CnaValueArray[cam_no].ReturnSettingEnableFormatColorspace1 = CnaValueArray[cam_no].ReturnSettingEnableFormatColorspace1.Valid(false);
                // 戻し映像2
                CnaValueArray[cam_no].ReturnSettingEnableFormatColorspace2 = CnaValueArray[cam_no].ReturnSettingEnableFormatColorspace2.Valid(false);
                // 戻し映像3
                CnaValueArray[cam_no].ReturnSettingEnableFormatColorspace3 = CnaValueArray[cam_no].ReturnSettingEnableFormatColorspace3.Valid(false);
                // 戻し映像4
                CnaValueArray[cam_no].ReturnSettingEnableFormatColorspace4 = CnaValueArray[cam_no].ReturnSettingEnableFormatColorspace4.Valid(false);
                // 戻し映像5
                CnaValueArray[cam_no].ReturnSettingEnableFormatColorspace5 = CnaValueArray[cam_no].ReturnSettingEnableFormatColorspace5.Valid(false);
                // 戻し映像6
                CnaValueArray[cam_no].ReturnSettingEnableFormatColorspace6 = CnaValueArray[cam_no].ReturnSettingEnableFormatColorspace6.Valid(false);
                // 戻し映像7
                CnaValueArray[cam_no].ReturnSettingEnableFormatColorspace7 = CnaValueArray[cam_no].ReturnSettingEnableFormatColorspace7.Valid(false);
                // 戻し映像8
                CnaValueArray[cam_no].ReturnSettingEnableFormatColorspace8 = CnaValueArray[cam_no].ReturnSettingEnableFormatColorspace8.Valid(false);
            }
        }



        // 戻し映像のOETF/ColorMatrix
        // 設定/現状値取得
        private void UpdateReutrnSettingCurrentOetf(int cam_no)
        {
            //　名称
            string return_setting_current_value_name = string.Empty;
            //　番号
            int return_setting_current_value_num = -1;
            //　権限
            MultiFormatPermissionLevel return_setting_permission_level_value = MultiFormatPermissionLevel.MF_PL_UNKNOWN;      // 権限（膨張対応で値は未定義とする）
            
            // This uses the same version gate as the enable-list update. With no valid version, or
            // one below FCE_VER_1, all eight current OETF entries are invalidated. Otherwise each
            // slot gets a number from GetCcuRsExtSlotOetfStatus and then the name for that number.
            // The starting values of the name and number are overwritten for each slot before they
            // are read.
            if (CnaValueArray[cam_no].ReturnSettingVersion.m_valid &&
               CnaValueArray[cam_no].ReturnSettingVersion.m_value >= FormatControlExtVersionType.FCE_VER_1)
            {
                //　戻し映像設定　（１－８）
                // 戻し映像1
                return_setting_current_value_num = GetCcuRsExtSlotOetfStatus(ReturnSettingStatusType.RSS_RETURN1);
                // The name lookup is passed the number fetched on the line above, so these two
                // calls must stay in this order. Swapped, the name for slot 1 would be looked up
                // with the initial -1, and each later slot with the previous slot's number.
                return_setting_current_value_name = GetCcuRsExtSlotOetfStatusName(ReturnSettingStatusType.RSS_RETURN1, return_setting_current_value_num);

                // Validity depends on the name alone. A null or empty name invalidates the slot. A
                // non-empty name is stored as valid whatever the number is. For example, number 3
                // with an empty name gives an invalid slot, while number -1 with a non-empty name
                // gives a valid one.
                if (!string.IsNullOrEmpty(return_setting_current_value_name))
                {
                    // The local starts from the current entry, so any fields this method does not
                    // set keep their previous values after the write-back.
                    CnaMultiFormatValue return_setting_format_oetf1 = CnaValueArray[cam_no].ReturnSettingCurrentFormatOetf1;
                    // The number and name come from the same slot and the same number, so the
                    // stored m_num and m_name always describe one setting.
                    return_setting_format_oetf1.m_value.m_num = return_setting_current_value_num;
                    return_setting_format_oetf1.m_value.m_name = return_setting_current_value_name;
                    // The permission is always MF_PL_UNKNOWN here. No lookup supplies a real
                    // level, so every valid update overwrites any earlier permission in this entry
                    // with that constant.
                    return_setting_format_oetf1.m_value.m_permission = return_setting_permission_level_value;
                    // The valid flag is set only on this branch, after all three value fields are
                    // filled.
                    return_setting_format_oetf1.m_valid = true;
                    // Assigning the whole local back is what publishes the new number, name and
                    // permission for slot 1 of this camera.
                    CnaValueArray[cam_no].ReturnSettingCurrentFormatOetf1 = return_setting_format_oetf1;
                }
                else
                {
                    // An empty name clears slot 1. The number fetched for it is discarded.
                    CnaValueArray[cam_no].ReturnSettingCurrentFormatOetf1 = CnaValueArray[cam_no].ReturnSettingCurrentFormatOetf1.Valid(false);
                }

                // 戻し映像2
                return_setting_current_value_num = GetCcuRsExtSlotOetfStatus(ReturnSettingStatusType.RSS_RETURN2);
                // Slot 2 is fetched in the same number-then-name order. The two shared locals now
                // hold slot 2's values in place of slot 1's.
                return_setting_current_value_name = GetCcuRsExtSlotOetfStatusName(ReturnSettingStatusType.RSS_RETURN2, return_setting_current_value_num);

                // The name test decides slot 2 on its own. A missing name here does not affect
                // slots already written.
                if (!string.IsNullOrEmpty(return_setting_current_value_name))
                {
                    // A separate local per slot keeps each write-back aimed at its own OetfN
                    // property.
                    CnaMultiFormatValue return_setting_format_oetf2 = CnaValueArray[cam_no].ReturnSettingCurrentFormatOetf2;
                    return_setting_format_oetf2.m_value.m_num = return_setting_current_value_num;
                    return_setting_format_oetf2.m_value.m_name = return_setting_current_value_name;
                    return_setting_format_oetf2.m_value.m_permission = return_setting_permission_level_value;
                    return_setting_format_oetf2.m_valid = true;
                    // Stores slot 2's refreshed OETF entry under cam_no.
                    CnaValueArray[cam_no].ReturnSettingCurrentFormatOetf2 = return_setting_format_oetf2;
                }
                else
                {
                    // When slot 2 has no name, its entry is marked invalid through Valid(false).
                    CnaValueArray[cam_no].ReturnSettingCurrentFormatOetf2 = CnaValueArray[cam_no].ReturnSettingCurrentFormatOetf2.Valid(false);
                }
                
                // 戻し映像3
                return_setting_current_value_num = GetCcuRsExtSlotOetfStatus(ReturnSettingStatusType.RSS_RETURN3);
                // Slot 3: the name is resolved from the number just fetched for slot 3, so the
                // getter pairing must match the slot.
                return_setting_current_value_name = GetCcuRsExtSlotOetfStatusName(ReturnSettingStatusType.RSS_RETURN3, return_setting_current_value_num);

                // A non-empty name is the only condition for storing slot 3 as valid.
                if (!string.IsNullOrEmpty(return_setting_current_value_name))
                {
                    CnaMultiFormatValue return_setting_format_oetf3 = CnaValueArray[cam_no].ReturnSettingCurrentFormatOetf3;
                    return_setting_format_oetf3.m_value.m_num = return_setting_current_value_num;
                    return_setting_format_oetf3.m_value.m_name = return_setting_current_value_name;
                    // This is the same fixed MF_PL_UNKNOWN as for every other slot.
                    return_setting_format_oetf3.m_value.m_permission = return_setting_permission_level_value;
                    return_setting_format_oetf3.m_valid = true;
                    // Publishes slot 3's number, name and permission in one assignment.
                    CnaValueArray[cam_no].ReturnSettingCurrentFormatOetf3 = return_setting_format_oetf3;
                }
                else
                {
                    // An empty or null name leaves slot 3 invalid.
                    CnaValueArray[cam_no].ReturnSettingCurrentFormatOetf3 = CnaValueArray[cam_no].ReturnSettingCurrentFormatOetf3.Valid(false);
                }

                // 戻し映像4
                return_setting_current_value_num = GetCcuRsExtSlotOetfStatus(ReturnSettingStatusType.RSS_RETURN4);
                // Slot 4 passes RSS_RETURN4 to both calls. Using a different slot in the name call
                // would pair a name with the wrong slot's number.
                return_setting_current_value_name = GetCcuRsExtSlotOetfStatusName(ReturnSettingStatusType.RSS_RETURN4, return_setting_current_value_num);

                // The usual name test for slot 4.
                if (!string.IsNullOrEmpty(return_setting_current_value_name))
                {
                    CnaMultiFormatValue return_setting_format_oetf4 = CnaValueArray[cam_no].ReturnSettingCurrentFormatOetf4;
                    return_setting_format_oetf4.m_value.m_num = return_setting_current_value_num;
                    return_setting_format_oetf4.m_value.m_name = return_setting_current_value_name;
                    return_setting_format_oetf4.m_value.m_permission = return_setting_permission_level_value;
                    return_setting_format_oetf4.m_valid = true;
                    // Writes back slot 4. Fields this method does not set carry over from the
                    // entry read on the line that created the local.
                    CnaValueArray[cam_no].ReturnSettingCurrentFormatOetf4 = return_setting_format_oetf4;
                }
                else
                {
                    // Slot 4 is cleared when its name cannot be resolved.
                    CnaValueArray[cam_no].ReturnSettingCurrentFormatOetf4 = CnaValueArray[cam_no].ReturnSettingCurrentFormatOetf4.Valid(false);
                }
                 
                // 戻し映像5
                return_setting_current_value_num = GetCcuRsExtSlotOetfStatus(ReturnSettingStatusType.RSS_RETURN5);
                // Slot 5 is fetched the same way. The getters take the slot only, so the result
                // does not depend on cam_no.
                return_setting_current_value_name = GetCcuRsExtSlotOetfStatusName(ReturnSettingStatusType.RSS_RETURN5, return_setting_current_value_num);

                // Slot 5 is valid only with a non-empty name.
                if (!string.IsNullOrEmpty(return_setting_current_value_name))
                {
                    CnaMultiFormatValue return_setting_format_oetf5 = CnaValueArray[cam_no].ReturnSettingCurrentFormatOetf5;
                    return_setting_format_oetf5.m_value.m_num = return_setting_current_value_num;
                    return_setting_format_oetf5.m_value.m_name = return_setting_current_value_name;
                    return_setting_format_oetf5.m_value.m_permission = return_setting_permission_level_value;
                    return_setting_format_oetf5.m_valid = true;
                    // Stores slot 5's entry for this camera.
                    CnaValueArray[cam_no].ReturnSettingCurrentFormatOetf5 = return_setting_format_oetf5;
                }
                else
                {
                    // Invalidates slot 5 alone and leaves the other slots as this call sets them.
                    CnaValueArray[cam_no].ReturnSettingCurrentFormatOetf5 = CnaValueArray[cam_no].ReturnSettingCurrentFormatOetf5.Valid(false);
                }

                // 戻し映像6
                return_setting_current_value_num = GetCcuRsExtSlotOetfStatus(ReturnSettingStatusType.RSS_RETURN6);
                // Slot 6: the number and then the name for that number.
                return_setting_current_value_name = GetCcuRsExtSlotOetfStatusName(ReturnSettingStatusType.RSS_RETURN6, return_setting_current_value_num);

                // Name test for slot 6.
                if (!string.IsNullOrEmpty(return_setting_current_value_name))
                {
                    CnaMultiFormatValue return_setting_format_oetf6 = CnaValueArray[cam_no].ReturnSettingCurrentFormatOetf6;
                    return_setting_format_oetf6.m_value.m_num = return_setting_current_value_num;
                    return_setting_format_oetf6.m_value.m_name = return_setting_current_value_name;
                    return_setting_format_oetf6.m_value.m_permission = return_setting_permission_level_value;
                    return_setting_format_oetf6.m_valid = true;
                    // Publishes slot 6's refreshed values.
                    CnaValueArray[cam_no].ReturnSettingCurrentFormatOetf6 = return_setting_format_oetf6;
                }
                else
                {
                    // Slot 6 is cleared on an empty or null name.
                    CnaValueArray[cam_no].ReturnSettingCurrentFormatOetf6 = CnaValueArray[cam_no].ReturnSettingCurrentFormatOetf6.Valid(false);
                }

                // 戻し映像7
                return_setting_current_value_num = GetCcuRsExtSlotOetfStatus(ReturnSettingStatusType.RSS_RETURN7);
                // Slot 7 is fetched in the same order as the other slots.
                return_setting_current_value_name = GetCcuRsExtSlotOetfStatusName(ReturnSettingStatusType.RSS_RETURN7, return_setting_current_value_num);

                // Slot 7 is stored as valid when a name comes back.
                if (!string.IsNullOrEmpty(return_setting_current_value_name))
                {
                    CnaMultiFormatValue return_setting_format_oetf7 = CnaValueArray[cam_no].ReturnSettingCurrentFormatOetf7;
                    return_setting_format_oetf7.m_value.m_num = return_setting_current_value_num;
                    return_setting_format_oetf7.m_value.m_name = return_setting_current_value_name;
                    return_setting_format_oetf7.m_value.m_permission = return_setting_permission_level_value;
                    return_setting_format_oetf7.m_valid = true;
                    // Writes slot 7's number, name and fixed permission back into CnaValueArray.
                    CnaValueArray[cam_no].ReturnSettingCurrentFormatOetf7 = return_setting_format_oetf7;
                }
                else
                {
                    // Marks slot 7 invalid when its name is empty.
                    CnaValueArray[cam_no].ReturnSettingCurrentFormatOetf7 = CnaValueArray[cam_no].ReturnSettingCurrentFormatOetf7.Valid(false);
                }

                // 戻し映像8
                return_setting_current_value_num = GetCcuRsExtSlotOetfStatus(ReturnSettingStatusType.RSS_RETURN8);
                // Slot 8 is the last slot. After it, the shared locals hold slot 8's values, and
                // nothing reads them afterwards.
                return_setting_current_value_name = GetCcuRsExtSlotOetfStatusName(ReturnSettingStatusType.RSS_RETURN8, return_setting_current_value_num);

                // Name test for the final slot.
                if (!string.IsNullOrEmpty(return_setting_current_value_name))
                {
                    CnaMultiFormatValue return_setting_format_oetf8 = CnaValueArray[cam_no].ReturnSettingCurrentFormatOetf8;
                    return_setting_format_oetf8.m_value.m_num = return_setting_current_value_num;
                    return_setting_format_oetf8.m_value.m_name = return_setting_current_value_name;
                    return_setting_format_oetf8.m_value.m_permission = return_setting_permission_level_value;
                    return_setting_format_oetf8.m_valid = true;
                    // After this write, all eight OETF entries reflect this call when the gate
                    // passed.
                    CnaValueArray[cam_no].ReturnSettingCurrentFormatOetf8 = return_setting_format_oetf8;
                }
                else
                {
                    // Clears slot 8 when its name cannot be resolved.
                    CnaValueArray[cam_no].ReturnSettingCurrentFormatOetf8 = CnaValueArray[cam_no].ReturnSettingCurrentFormatOetf8.Valid(false);
                }
            }
            else
            {
                // 戻し映像1
                CnaValueArray[cam_no].ReturnSettingCurrentFormatOetf1 = CnaValueArray[cam_no].ReturnSettingCurrentFormatOetf1.Valid(false);
                // 戻し映像2
                CnaValueArray[cam_no].ReturnSettingCurrentFormatOetf2 = CnaValueArray[cam_no].ReturnSettingCurrentFormatOetf2.Valid(false);
                // 戻し映像3
                CnaValueArray[cam_no].ReturnSettingCurrentFormatOetf3 = CnaValueArray[cam_no].ReturnSettingCurrentFormatOetf3.Valid(false);
                // 戻し映像4
                CnaValueArray[cam_no].ReturnSettingCurrentFormatOetf4 = CnaValueArray[cam_no].ReturnSettingCurrentFormatOetf4.Valid(false);
                // 戻し映像5
                CnaValueArray[cam_no].ReturnSettingCurrentFormatOetf5 = CnaValueArray[cam_no].ReturnSettingCurrentFormatOetf5.Valid(false);
                // 戻し映像6
                CnaValueArray[cam_no].ReturnSettingCurrentFormatOetf6 = CnaValueArray[cam_no].ReturnSettingCurrentFormatOetf6.Valid(false);
                // 戻し映像7
                CnaValueArray[cam_no].ReturnSettingCurrentFormatOetf7 = CnaValueArray[cam_no].ReturnSettingCurrentFormatOetf7.Valid(false);
                // 戻し映像8
                CnaValueArray[cam_no].ReturnSettingCurrentFormatOetf8 = CnaValueArray[cam_no].ReturnSettingCurrentFormatOetf8.Valid(false);
            }
        }

        // 戻し映像の色域
        // 設定/現状値取得
        private void UpdateReutrnSettingCurrentColorSpace(int cam_no)
        {
            //　名称
            string return_setting_current_value_name = string.Empty;
            //　番号
            int return_setting_current_value_num = -1;
            //　権限
            MultiFormatPermissionLevel return_setting_permission_level_value = MultiFormatPermissionLevel.MF_PL_UNKNOWN;      // 権限（膨張対応で値は未定義とする）
            
            // This method has the same structure as the OETF update but uses the color-space
            // getters and the ColorspaceN fields. Failing the version gate invalidates all eight
            // current color-space entries. These are separate fields from the
            // ReturnSettingEnableFormatColorspaceN lists set earlier in this file, so updating one
            // leaves the other untouched.
            if (CnaValueArray[cam_no].ReturnSettingVersion.m_valid &&
               CnaValueArray[cam_no].ReturnSettingVersion.m_value >= FormatControlExtVersionType.FCE_VER_1)
            {
                //　戻し映像設定　（１－８）
                // 戻し映像1
                return_setting_current_value_num = GetCcuRsExtSlotColorSpaceStatus(ReturnSettingStatusType.RSS_RETURN1);
                // The number must be fetched before the name, because
                // GetCcuRsExtSlotColorSpaceStatusName resolves the name from that number for the
                // same slot.
                return_setting_current_value_name = GetCcuRsExtSlotColorSpaceStatusName(ReturnSettingStatusType.RSS_RETURN1, return_setting_current_value_num);

                // Only the name decides validity. A non-empty name with number -1 is still stored
                // as valid.
                if (!string.IsNullOrEmpty(return_setting_current_value_name))
                {
                    // The local starts as the existing entry, so unset fields survive the
                    // write-back.
                    CnaMultiFormatValue return_setting_format_colorspace1 = CnaValueArray[cam_no].ReturnSettingCurrentFormatColorspace1;
                    return_setting_format_colorspace1.m_value.m_num = return_setting_current_value_num;
                    return_setting_format_colorspace1.m_value.m_name = return_setting_current_value_name;
                    // The permission is fixed at MF_PL_UNKNOWN for every valid color-space update.
                    return_setting_format_colorspace1.m_value.m_permission = return_setting_permission_level_value;
                    return_setting_format_colorspace1.m_valid = true;
                    // Publishes slot 1's current color space for this camera.
                    CnaValueArray[cam_no].ReturnSettingCurrentFormatColorspace1 = return_setting_format_colorspace1;
                }
                else
                {
                    // Slot 1 is invalidated when no name is returned for its number.
                    CnaValueArray[cam_no].ReturnSettingCurrentFormatColorspace1 = CnaValueArray[cam_no].ReturnSettingCurrentFormatColorspace1.Valid(false);
                }

                // 戻し映像2
                return_setting_current_value_num = GetCcuRsExtSlotColorSpaceStatus(ReturnSettingStatusType.RSS_RETURN2);
                // For slot 2, the shared number and name locals are overwritten with this slot's
                // values.
                return_setting_current_value_name = GetCcuRsExtSlotColorSpaceStatusName(ReturnSettingStatusType.RSS_RETURN2, return_setting_current_value_num);

                // Slot 2 is decided on its own name, whatever happened to slot 1.
                if (!string.IsNullOrEmpty(return_setting_current_value_name))
                {
                    CnaMultiFormatValue return_setting_format_colorspace2 = CnaValueArray[cam_no].ReturnSettingCurrentFormatColorspace2;
                    return_setting_format_colorspace2.m_value.m_num = return_setting_current_value_num;
                    return_setting_format_colorspace2.m_value.m_name = return_setting_current_value_name;
                    return_setting_format_colorspace2.m_value.m_permission = return_setting_permission_level_value;
                    return_setting_format_colorspace2.m_valid = true;
                    // Writes back slot 2's current color space.
                    CnaValueArray[cam_no].ReturnSettingCurrentFormatColorspace2 = return_setting_format_colorspace2;
                }
                else
                {
                    // Clears slot 2 on an empty or null name.
                    CnaValueArray[cam_no].ReturnSettingCurrentFormatColorspace2 = CnaValueArray[cam_no].ReturnSettingCurrentFormatColorspace2.Valid(false);
                }
                
                // 戻し映像3
                return_setting_current_value_num = GetCcuRsExtSlotColorSpaceStatus(ReturnSettingStatusType.RSS_RETURN3);
                // Slot 3 uses the same getter pair and the same order.
                return_setting_current_value_name = GetCcuRsExtSlotColorSpaceStatusName(ReturnSettingStatusType.RSS_RETURN3, return_setting_current_value_num);

                // Name test for slot 3.
                if (!string.IsNullOrEmpty(return_setting_current_value_name))
                {
                    CnaMultiFormatValue return_setting_format_colorspace3 = CnaValueArray[cam_no].ReturnSettingCurrentFormatColorspace3;
                    return_setting_format_colorspace3.m_value.m_num = return_setting_current_value_num;
                    return_setting_format_colorspace3.m_value.m_name = return_setting_current_value_name;
                    return_setting_format_colorspace3.m_value.m_permission = return_setting_permission_level_value;
                    return_setting_format_colorspace3.m_valid = true;
                    // Stores slot 3's entry.
                    CnaValueArray[cam_no].ReturnSettingCurrentFormatColorspace3 = return_setting_format_colorspace3;
                }
                else
                {
                    // Invalidates slot 3 alone.
                    CnaValueArray[cam_no].ReturnSettingCurrentFormatColorspace3 = CnaValueArray[cam_no].ReturnSettingCurrentFormatColorspace3.Valid(false);
                }

                // 戻し映像4
                return_setting_current_value_num = GetCcuRsExtSlotColorSpaceStatus(ReturnSettingStatusType.RSS_RETURN4);
                // Slot 4: the number first, then the name for that number.
                return_setting_current_value_name = GetCcuRsExtSlotColorSpaceStatusName(ReturnSettingStatusType.RSS_RETURN4, return_setting_current_value_num);

                // Slot 4 is valid only when a name comes back.
                if (!string.IsNullOrEmpty(return_setting_current_value_name))
                {
                    CnaMultiFormatValue return_setting_format_colorspace4 = CnaValueArray[cam_no].ReturnSettingCurrentFormatColorspace4;
                    return_setting_format_colorspace4.m_value.m_num = return_setting_current_value_num;
                    return_setting_format_colorspace4.m_value.m_name = return_setting_current_value_name;
                    return_setting_format_colorspace4.m_value.m_permission = return_setting_permission_level_value;
                    return_setting_format_colorspace4.m_valid = true;
                    // Publishes slot 4's values in one assignment.
                    CnaValueArray[cam_no].ReturnSettingCurrentFormatColorspace4 = return_setting_format_colorspace4;
                }
                else
                {
                    // Marks slot 4 invalid when no name is available.
                    CnaValueArray[cam_no].ReturnSettingCurrentFormatColorspace4 = CnaValueArray[cam_no].ReturnSettingCurrentFormatColorspace4.Valid(false);
                }

                // 戻し映像5
                return_setting_current_value_num = GetCcuRsExtSlotColorSpaceStatus(ReturnSettingStatusType.RSS_RETURN5);
                // Slot 5 is queried by slot only. The camera index is used just for the
                // write-back.
                return_setting_current_value_name = GetCcuRsExtSlotColorSpaceStatusName(ReturnSettingStatusType.RSS_RETURN5, return_setting_current_value_num);

                // Name test for slot 5.
                if (!string.IsNullOrEmpty(return_setting_current_value_name))
                {
                    CnaMultiFormatValue return_setting_format_colorspace5 = CnaValueArray[cam_no].ReturnSettingCurrentFormatColorspace5;
                    return_setting_format_colorspace5.m_value.m_num = return_setting_current_value_num;
                    return_setting_format_colorspace5.m_value.m_name = return_setting_current_value_name;
                    return_setting_format_colorspace5.m_value.m_permission = return_setting_permission_level_value;
                    return_setting_format_colorspace5.m_valid = true;
                    // Stores slot 5's refreshed color space.
                    CnaValueArray[cam_no].ReturnSettingCurrentFormatColorspace5 = return_setting_format_colorspace5;
                }
                else
                {
                    // Clears slot 5.
                    CnaValueArray[cam_no].ReturnSettingCurrentFormatColorspace5 = CnaValueArray[cam_no].ReturnSettingCurrentFormatColorspace5.Valid(false);
                }

                // 戻し映像6
                return_setting_current_value_num = GetCcuRsExtSlotColorSpaceStatus(ReturnSettingStatusType.RSS_RETURN6);
                // Slot 6 uses the same number-then-name order.
                return_setting_current_value_name = GetCcuRsExtSlotColorSpaceStatusName(ReturnSettingStatusType.RSS_RETURN6, return_setting_current_value_num);

                // Slot 6 needs a non-empty name to be valid.
                if (!string.IsNullOrEmpty(return_setting_current_value_name))
                {
                    CnaMultiFormatValue return_setting_format_colorspace6 = CnaValueArray[cam_no].ReturnSettingCurrentFormatColorspace6;
                    return_setting_format_colorspace6.m_value.m_num = return_setting_current_value_num;
                    return_setting_format_colorspace6.m_value.m_name = return_setting_current_value_name;
                    return_setting_format_colorspace6.m_value.m_permission = return_setting_permission_level_value;
                    return_setting_format_colorspace6.m_valid = true;
                    // Writes back slot 6.
                    CnaValueArray[cam_no].ReturnSettingCurrentFormatColorspace6 = return_setting_format_colorspace6;
                }
                else
                {
                    // Invalidates slot 6 on an empty or null name.
                    CnaValueArray[cam_no].ReturnSettingCurrentFormatColorspace6 = CnaValueArray[cam_no].ReturnSettingCurrentFormatColorspace6.Valid(false);
                }

                // 戻し映像7
                return_setting_current_value_num = GetCcuRsExtSlotColorSpaceStatus(ReturnSettingStatusType.RSS_RETURN7);
                // Slot 7 is queried next.
                return_setting_current_value_name = GetCcuRsExtSlotColorSpaceStatusName(ReturnSettingStatusType.RSS_RETURN7, return_setting_current_value_num);

                // Name test for slot 7.
                if (!string.IsNullOrEmpty(return_setting_current_value_name))
                {
                    CnaMultiFormatValue return_setting_format_colorspace7 = CnaValueArray[cam_no].ReturnSettingCurrentFormatColorspace7;
                    return_setting_format_colorspace7.m_value.m_num = return_setting_current_value_num;
                    return_setting_format_colorspace7.m_value.m_name = return_setting_current_value_name;
                    return_setting_format_colorspace7.m_value.m_permission = return_setting_permission_level_value;
                    return_setting_format_colorspace7.m_valid = true;
                    // Stores slot 7's entry for this camera.
                    CnaValueArray[cam_no].ReturnSettingCurrentFormatColorspace7 = return_setting_format_colorspace7;
                }
                else
                {
                    // Clears slot 7.
                    CnaValueArray[cam_no].ReturnSettingCurrentFormatColorspace7 = CnaValueArray[cam_no].ReturnSettingCurrentFormatColorspace7.Valid(false);
                }

                // 戻し映像8
                return_setting_current_value_num = GetCcuRsExtSlotColorSpaceStatus(ReturnSettingStatusType.RSS_RETURN8);
                // Slot 8 is the final color-space lookup.
                return_setting_current_value_name = GetCcuRsExtSlotColorSpaceStatusName(ReturnSettingStatusType.RSS_RETURN8, return_setting_current_value_num);

                // Name test for slot 8.
                if (!string.IsNullOrEmpty(return_setting_current_value_name))
                {
                    CnaMultiFormatValue return_setting_format_colorspace8 = CnaValueArray[cam_no].ReturnSettingCurrentFormatColorspace8;
                    return_setting_format_colorspace8.m_value.m_num = return_setting_current_value_num;
                    return_setting_format_colorspace8.m_value.m_name = return_setting_current_value_name;
                    return_setting_format_colorspace8.m_value.m_permission = return_setting_permission_level_value;
                    return_setting_format_colorspace8.m_valid = true;
                    // After this write, every current color-space entry has been refreshed when
                    // the gate passed.
                    CnaValueArray[cam_no].ReturnSettingCurrentFormatColorspace8 = return_setting_format_colorspace8;
                }
                else
                {
                    // Invalidates slot 8 when it has no name.
                    CnaValueArray[cam_no].ReturnSettingCurrentFormatColorspace8 = CnaValueArray[cam_no].ReturnSettingCurrentFormatColorspace8.Valid(false);
                }
            }
            else
            {
                // 戻し映像1
                CnaValueArray[cam_no].ReturnSettingCurrentFormatColorspace1 = CnaValueArray[cam_no].ReturnSettingCurrentFormatColorspace1.Valid(false);
                // 戻し映像2
                CnaValueArray[cam_no].ReturnSettingCurrentFormatColorspace2 = CnaValueArray[cam_no].ReturnSettingCurrentFormatColorspace2.Valid(false);
                // 戻し映像3
                CnaValueArray[cam_no].ReturnSettingCurrentFormatColorspace3 = CnaValueArray[cam_no].ReturnSettingCurrentFormatColorspace3.Valid(false);
                // 戻し映像4
                CnaValueArray[cam_no].ReturnSettingCurrentFormatColorspace4 = CnaValueArray[cam_no].ReturnSettingCurrentFormatColorspace4.Valid(false);
                // 戻し映像5
                CnaValueArray[cam_no].ReturnSettingCurrentFormatColorspace5 = CnaValueArray[cam_no].ReturnSettingCurrentFormatColorspace5.Valid(false);
                // 戻し映像6
                CnaValueArray[cam_no].ReturnSettingCurrentFormatColorspace6 = CnaValueArray[cam_no].ReturnSettingCurrentFormatColorspace6.Valid(false);
                // 戻し映像7
                CnaValueArray[cam_no].ReturnSettingCurrentFormatColorspace7 = CnaValueArray[cam_no].ReturnSettingCurrentFormatColorspace7.Valid(false);
                // 戻し映像8
                CnaValueArray[cam_no].ReturnSettingCurrentFormatColorspace8 = CnaValueArray[cam_no].ReturnSettingCurrentFormatColorspace8.Valid(false);
            }
        }

        // 戻し映像のLook
        // 設定/現状値取得
        private void UpdateReutrnSettingCurrentLook(int cam_no)
        {
            //　名称
            string return_setting_current_value_name = string.Empty;
            //　番号
            int return_setting_current_value_num = -1;
            //　権限
            MultiFormatPermissionLevel return_setting_permission_level_value = MultiFormatPermissionLevel.MF_PL_UNKNOWN;      // 権限（膨張対応で値は未定義とする）
            
            // This method repeats the OETF and color-space pattern for the look setting, using the
            // Look getters and the ReturnSettingCurrentFormatLookN fields. Without a valid version
            // of at least FCE_VER_1, all eight look entries are invalidated and no getter is
            // called.
            if (CnaValueArray[cam_no].ReturnSettingVersion.m_valid &&
               CnaValueArray[cam_no].ReturnSettingVersion.m_value >= FormatControlExtVersionType.FCE_VER_1)
            {
                //　戻し映像設定　（１－８）
                // 戻し映像1
                return_setting_current_value_num = GetCcuRsExtSlotLookStatus(ReturnSettingStatusType.RSS_RETURN1);
                // The look name is resolved from the number fetched just above, so the two calls
                // are order-dependent, as in the other current-value methods.
                return_setting_current_value_name = GetCcuRsExtSlotLookStatusName(ReturnSettingStatusType.RSS_RETURN1, return_setting_current_value_num);

                // A non-empty name makes slot 1 valid whatever the number is. A null or empty name
                // clears it.
                if (!string.IsNullOrEmpty(return_setting_current_value_name))
                {
                    // The local starts from the current look entry, so fields this method does not
                    // touch are kept.
                    CnaMultiFormatValue return_setting_format_look1 = CnaValueArray[cam_no].ReturnSettingCurrentFormatLook1;
                    return_setting_format_look1.m_value.m_num = return_setting_current_value_num;
                    return_setting_format_look1.m_value.m_name = return_setting_current_value_name;
                    // The look permission is likewise always MF_PL_UNKNOWN.
                    return_setting_format_look1.m_value.m_permission = return_setting_permission_level_value;
                    return_setting_format_look1.m_valid = true;
                    // Publishes slot 1's look for this camera.
                    CnaValueArray[cam_no].ReturnSettingCurrentFormatLook1 = return_setting_format_look1;
                }
                else
                {
                    // Slot 1's look is invalidated when no name is returned.
                    CnaValueArray[cam_no].ReturnSettingCurrentFormatLook1 = CnaValueArray[cam_no].ReturnSettingCurrentFormatLook1.Valid(false);
                }

                // 戻し映像2
                return_setting_current_value_num = GetCcuRsExtSlotLookStatus(ReturnSettingStatusType.RSS_RETURN2);
                // Slot 2's number and name replace slot 1's values in the shared locals.
                return_setting_current_value_name = GetCcuRsExtSlotLookStatusName(ReturnSettingStatusType.RSS_RETURN2, return_setting_current_value_num);

                // Name test for slot 2.
                if (!string.IsNullOrEmpty(return_setting_current_value_name))
                {
                    CnaMultiFormatValue return_setting_format_look2 = CnaValueArray[cam_no].ReturnSettingCurrentFormatLook2;
                    return_setting_format_look2.m_value.m_num = return_setting_current_value_num;
                    return_setting_format_look2.m_value.m_name = return_setting_current_value_name;
                    return_setting_format_look2.m_value.m_permission = return_setting_permission_level_value;
                    return_setting_format_look2.m_valid = true;
                    // Stores slot 2's look.
                    CnaValueArray[cam_no].ReturnSettingCurrentFormatLook2 = return_setting_format_look2;
                }
                else
                {
                    // Clears slot 2.
                    CnaValueArray[cam_no].ReturnSettingCurrentFormatLook2 = CnaValueArray[cam_no].ReturnSettingCurrentFormatLook2.Valid(false);
                }
                
                // 戻し映像3
                return_setting_current_value_num = GetCcuRsExtSlotLookStatus(ReturnSettingStatusType.RSS_RETURN3);
                // Slot 3 uses the same getter pair.
                return_setting_current_value_name = GetCcuRsExtSlotLookStatusName(ReturnSettingStatusType.RSS_RETURN3, return_setting_current_value_num);

                // Slot 3 is valid only with a name.
                if (!string.IsNullOrEmpty(return_setting_current_value_name))
                {
                    CnaMultiFormatValue return_setting_format_look3 = CnaValueArray[cam_no].ReturnSettingCurrentFormatLook3;
                    return_setting_format_look3.m_value.m_num = return_setting_current_value_num;
                    return_setting_format_look3.m_value.m_name = return_setting_current_value_name;
                    return_setting_format_look3.m_value.m_permission = return_setting_permission_level_value;
                    return_setting_format_look3.m_valid = true;
                    // Writes back slot 3.
                    CnaValueArray[cam_no].ReturnSettingCurrentFormatLook3 = return_setting_format_look3;
                }
                else
                {
                    // Invalidates slot 3.
                    CnaValueArray[cam_no].ReturnSettingCurrentFormatLook3 = CnaValueArray[cam_no].ReturnSettingCurrentFormatLook3.Valid(false);
                }

                // 戻し映像4
                return_setting_current_value_num = GetCcuRsExtSlotLookStatus(ReturnSettingStatusType.RSS_RETURN4);
                // Slot 4: the number, then the name for it.
                return_setting_current_value_name = GetCcuRsExtSlotLookStatusName(ReturnSettingStatusType.RSS_RETURN4, return_setting_current_value_num);

                // Name test for slot 4.
                if (!string.IsNullOrEmpty(return_setting_current_value_name))
                {
                    CnaMultiFormatValue return_setting_format_look4 = CnaValueArray[cam_no].ReturnSettingCurrentFormatLook4;
                    return_setting_format_look4.m_value.m_num = return_setting_current_value_num;
                    return_setting_format_look4.m_value.m_name = return_setting_current_value_name;
                    return_setting_format_look4.m_value.m_permission = return_setting_permission_level_value;
                    return_setting_format_look4.m_valid = true;
                    // Stores slot 4's look entry.
                    CnaValueArray[cam_no].ReturnSettingCurrentFormatLook4 = return_setting_format_look4;
                }
                else
                {
                    // Clears slot 4 on an empty or null name.
                    CnaValueArray[cam_no].ReturnSettingCurrentFormatLook4 = CnaValueArray[cam_no].ReturnSettingCurrentFormatLook4.Valid(false);
                }

                // 戻し映像5
                return_setting_current_value_num = GetCcuRsExtSlotLookStatus(ReturnSettingStatusType.RSS_RETURN5);
                // Slot 5 is queried by slot only.
                return_setting_current_value_name = GetCcuRsExtSlotLookStatusName(ReturnSettingStatusType.RSS_RETURN5, return_setting_current_value_num);

                // Name test for slot 5.
                if (!string.IsNullOrEmpty(return_setting_current_value_name))
                {
                    CnaMultiFormatValue return_setting_format_look5 = CnaValueArray[cam_no].ReturnSettingCurrentFormatLook5;
                    return_setting_format_look5.m_value.m_num = return_setting_current_value_num;
                    return_setting_format_look5.m_value.m_name = return_setting_current_value_name;
                    return_setting_format_look5.m_value.m_permission = return_setting_permission_level_value;
                    return_setting_format_look5.m_valid = true;
                    // Publishes slot 5's look.
                    CnaValueArray[cam_no].ReturnSettingCurrentFormatLook5 = return_setting_format_look5;
                }
                else
                {
                    // Invalidates slot 5.
                    CnaValueArray[cam_no].ReturnSettingCurrentFormatLook5 = CnaValueArray[cam_no].ReturnSettingCurrentFormatLook5.Valid(false);
                }

                // 戻し映像6
                return_setting_current_value_num = GetCcuRsExtSlotLookStatus(ReturnSettingStatusType.RSS_RETURN6);
                // Slot 6 follows the same order.
                return_setting_current_value_name = GetCcuRsExtSlotLookStatusName(ReturnSettingStatusType.RSS_RETURN6, return_setting_current_value_num);

                // Slot 6 needs a non-empty name.
                if (!string.IsNullOrEmpty(return_setting_current_value_name))
                {
                    CnaMultiFormatValue return_setting_format_look6 = CnaValueArray[cam_no].ReturnSettingCurrentFormatLook6;
                    return_setting_format_look6.m_value.m_num = return_setting_current_value_num;
                    return_setting_format_look6.m_value.m_name = return_setting_current_value_name;
                    return_setting_format_look6.m_value.m_permission = return_setting_permission_level_value;
                    return_setting_format_look6.m_valid = true;
                    // Stores slot 6.
                    CnaValueArray[cam_no].ReturnSettingCurrentFormatLook6 = return_setting_format_look6;
                }
                else
                {
                    // Clears slot 6.
                    CnaValueArray[cam_no].ReturnSettingCurrentFormatLook6 = CnaValueArray[cam_no].ReturnSettingCurrentFormatLook6.Valid(false);
                }

                // 戻し映像7
                return_setting_current_value_num = GetCcuRsExtSlotLookStatus(ReturnSettingStatusType.RSS_RETURN7);
                // Slot 7's number and name.
                return_setting_current_value_name = GetCcuRsExtSlotLookStatusName(ReturnSettingStatusType.RSS_RETURN7, return_setting_current_value_num);

                // Name test for slot 7.
                if (!string.IsNullOrEmpty(return_setting_current_value_name))
                {
                    CnaMultiFormatValue return_setting_format_look7 = CnaValueArray[cam_no].ReturnSettingCurrentFormatLook7;
                    return_setting_format_look7.m_value.m_num = return_setting_current_value_num;
                    return_setting_format_look7.m_value.m_name = return_setting_current_value_name;
                    return_setting_format_look7.m_value.m_permission = return_setting_permission_level_value;
                    return_setting_format_look7.m_valid = true;
                    // Writes back slot 7's look.
                    CnaValueArray[cam_no].ReturnSettingCurrentFormatLook7 = return_setting_format_look7;
                }
                else
                {
                    // Invalidates slot 7.
                    CnaValueArray[cam_no].ReturnSettingCurrentFormatLook7 = CnaValueArray[cam_no].ReturnSettingCurrentFormatLook7.Valid(false);
                }

                // 戻し映像8
                return_setting_current_value_num = GetCcuRsExtSlotLookStatus(ReturnSettingStatusType.RSS_RETURN8);
                // Slot 8 is the last look lookup in the file.
                return_setting_current_value_name = GetCcuRsExtSlotLookStatusName(ReturnSettingStatusType.RSS_RETURN8, return_setting_current_value_num);

                // Name test for slot 8.
                if (!string.IsNullOrEmpty(return_setting_current_value_name))
                {
                    CnaMultiFormatValue return_setting_format_look8 = CnaValueArray[cam_no].ReturnSettingCurrentFormatLook8;
                    return_setting_format_look8.m_value.m_num = return_setting_current_value_num;
                    return_setting_format_look8.m_value.m_name = return_setting_current_value_name;
                    return_setting_format_look8.m_value.m_permission = return_setting_permission_level_value;
                    return_setting_format_look8.m_valid = true;
                    // Completes the look refresh for all eight slots of this camera.
                    CnaValueArray[cam_no].ReturnSettingCurrentFormatLook8 = return_setting_format_look8;
                }
                else
                {
                    // Clears slot 8 when its look name is empty or null.
                    CnaValueArray[cam_no].ReturnSettingCurrentFormatLook8 = CnaValueArray[cam_no].ReturnSettingCurrentFormatLook8.Valid(false);
                }
            }
            else
            {
                // 戻し映像1
                CnaValueArray[cam_no].ReturnSettingCurrentFormatLook1 = CnaValueArray[cam_no].ReturnSettingCurrentFormatLook1.Valid(false);
                // 戻し映像2
                CnaValueArray[cam_no].ReturnSettingCurrentFormatLook2 = CnaValueArray[cam_no].ReturnSettingCurrentFormatLook2.Valid(false);
                // 戻し映像3
                CnaValueArray[cam_no].ReturnSettingCurrentFormatLook3 = CnaValueArray[cam_no].ReturnSettingCurrentFormatLook3.Valid(false);
                // 戻し映像4
                CnaValueArray[cam_no].ReturnSettingCurrentFormatLook4 = CnaValueArray[cam_no].ReturnSettingCurrentFormatLook4.Valid(false);
                // 戻し映像5
                CnaValueArray[cam_no].ReturnSettingCurrentFormatLook5 = CnaValueArray[cam_no].ReturnSettingCurrentFormatLook5.Valid(false);
                // 戻し映像6
                CnaValueArray[cam_no].ReturnSettingCurrentFormatLook6 = CnaValueArray[cam_no].ReturnSettingCurrentFormatLook6.Valid(false);
                // 戻し映像7
                CnaValueArray[cam_no].ReturnSettingCurrentFormatLook7 = CnaValueArray[cam_no].ReturnSettingCurrentFormatLook7.Valid(false);
                // 戻し映像8
                CnaValueArray[cam_no].ReturnSettingCurrentFormatLook8 = CnaValueArray[cam_no].ReturnSettingCurrentFormatLook8.Valid(false);
            }
        }
    }
}
