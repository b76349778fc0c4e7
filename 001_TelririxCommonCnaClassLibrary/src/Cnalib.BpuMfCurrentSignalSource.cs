/*
 * Refreshes 33 signal-source format slots for the camera at index cam_no in CnaValueArray, using
 * GetBpuSignalSourceStatus and GetBpuSignalSourceStatusName. Each slot has its own block, and the
 * blocks run in a fixed order. Slot 1 is read from MF2_CAMERA_TRANSMIT, and each slot N from 2 to
 * 33 is read from MF2_OUTPUT(N−1)_STATUS. Within a block, the numeric status is read first and
 * then passed to the name lookup. A non-empty name writes the index, the name, an unknown
 * permission and a true valid flag into the slot; an empty or null name replaces the slot with
 * what Valid(false) returns. When new_ver is false, no status is read at all and all 33 slots go
 * through Valid(false).
 */
using System.ComponentModel;

namespace Telririx.Common.CnaClassLibrary
{
    public partial class Cnalib : INotifyPropertyChanged
    {
        /// <summary>
        /// cam_no selects the element of CnaValueArray, and new_ver decides whether any status is
        /// read. The method returns nothing; its only effect is replacing the 33
        /// BpuMfSignalSourceNCurrentFormat members of that one element. The blocks share no locals
        /// and do not depend on each other's results. An empty name in one slot therefore never
        /// stops later slots from being refreshed, and editing one block leaves the others alone.
        /// </summary>
        private void UpdateBpuMfCurrentSignalSource(int cam_no, bool new_ver)
        {
            // Signal Source 1
            int source_index_1 = -1;
            // Empty is the fallback that selects the else branch. When new_ver is false, this
            // value reaches the IsNullOrEmpty test unchanged and slot 1 goes through Valid(false).
            // source_index_1 also keeps -1 on that path, but it is never stored there.
            string source_1 = string.Empty;
            // Nothing in this method changes permission_1. Every slot this method marks valid
            // therefore carries MF_PL_UNKNOWN, never a level read from the unit.
            MultiFormatPermissionLevel permission_1 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            // This flag is the only gate on the two status calls. With new_ver false, the method
            // performs no reads for this slot or any other.
            if (new_ver)
            {
                // Slot 1 is the only slot that reads MF2_CAMERA_TRANSMIT; every later slot reads
                // an MF2_OUTPUT status numbered one below the slot number. Whatever this call
                // returns replaces the -1 default.
                source_index_1 = GetBpuSignalSourceStatus(MultiFormat2StatusType.MF2_CAMERA_TRANSMIT);
                // The name lookup takes the index just returned, so this call must stay after the
                // status read. Swapping the two lines would pass the default -1 to the lookup
                // instead.
                source_1 = GetBpuSignalSourceStatusName(MultiFormat2StatusType.MF2_CAMERA_TRANSMIT, source_index_1);
            }
            // Validity rests on the name alone and the index is not checked. A non-empty name
            // stores whatever index came back, including a negative one, while an empty or null
            // name leaves that index unused.
            if (!string.IsNullOrEmpty(source_1))
            {
                // Editing starts from the slot's current stored value. Any members other than the
                // four set below keep what they already held.
                CnaMultiFormatValue vl1 = CnaValueArray[cam_no].BpuMfSignalSource1CurrentFormat;
                vl1.m_value.m_num = source_index_1;
                vl1.m_value.m_name = source_1;
                vl1.m_value.m_permission = permission_1;
                // The flag is set to true only on this branch, after the index, name and
                // permission have been filled in.
                vl1.m_valid = true;
                // This assignment back into CnaValueArray[cam_no] is the step that puts the update
                // into the element. The method relies on it rather than on edits to vl1 alone.
                CnaValueArray[cam_no].BpuMfSignalSource1CurrentFormat = vl1;
            }
            else
            {
                // The slot is replaced with what Valid(false) returns when called on its current
                // value. This method itself does not reset the slot's index or name on this path.
                CnaValueArray[cam_no].BpuMfSignalSource1CurrentFormat = CnaValueArray[cam_no].BpuMfSignalSource1CurrentFormat.Valid(false);
            }

            // Signal Source 2
            int source_index_2 = -1;
            string source_2 = string.Empty;
            MultiFormatPermissionLevel permission_2 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Slot 2 reads MF2_OUTPUT1_STATUS, the first of the 32 output statuses. From here
                // on, slot N pairs with output N−1: for example, slot 2 reads output 1 and slot 33
                // reads output 32.
                source_index_2 = GetBpuSignalSourceStatus(MultiFormat2StatusType.MF2_OUTPUT1_STATUS);
                source_2 = GetBpuSignalSourceStatusName(MultiFormat2StatusType.MF2_OUTPUT1_STATUS, source_index_2);
            }
            // Example with new_ver true: the status read returns 3 and the lookup returns a
            // non-empty string. Slot 2 then ends with m_num 3, that string as m_name,
            // MF_PL_UNKNOWN as m_permission and m_valid true.
            if (!string.IsNullOrEmpty(source_2))
            {
                CnaMultiFormatValue vl2 = CnaValueArray[cam_no].BpuMfSignalSource2CurrentFormat;
                vl2.m_value.m_num = source_index_2;
                vl2.m_value.m_name = source_2;
                vl2.m_value.m_permission = permission_2;
                vl2.m_valid = true;
                CnaValueArray[cam_no].BpuMfSignalSource2CurrentFormat = vl2;
            }
            else
            {
                // With new_ver false, source_2 is still empty here, so in that mode this branch
                // always runs for slot 2. The same holds for every block in the method.
                CnaValueArray[cam_no].BpuMfSignalSource2CurrentFormat = CnaValueArray[cam_no].BpuMfSignalSource2CurrentFormat.Valid(false);
            }

            // Signal Source 3
            int source_index_3 = -1;
            string source_3 = string.Empty;
            MultiFormatPermissionLevel permission_3 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                source_index_3 = GetBpuSignalSourceStatus(MultiFormat2StatusType.MF2_OUTPUT2_STATUS);
                source_3 = GetBpuSignalSourceStatusName(MultiFormat2StatusType.MF2_OUTPUT2_STATUS, source_index_3);
            }
            // Slot 3 becomes valid only when the lookup for MF2_OUTPUT2_STATUS gives back text. An
            // index read for that output is not stored if its name is empty.
            if (!string.IsNullOrEmpty(source_3))
            {
                CnaMultiFormatValue vl3 = CnaValueArray[cam_no].BpuMfSignalSource3CurrentFormat;
                vl3.m_value.m_num = source_index_3;
                vl3.m_value.m_name = source_3;
                vl3.m_value.m_permission = permission_3;
                vl3.m_valid = true;
                // Each of the 33 blocks writes exactly one member of the element, so this
                // assignment changes only BpuMfSignalSource3CurrentFormat.
                CnaValueArray[cam_no].BpuMfSignalSource3CurrentFormat = vl3;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfSignalSource3CurrentFormat = CnaValueArray[cam_no].BpuMfSignalSource3CurrentFormat.Valid(false);
            }

            // Signal Source 4
            int source_index_4 = -1;
            string source_4 = string.Empty;
            MultiFormatPermissionLevel permission_4 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Slot 4 pairs with MF2_OUTPUT3_STATUS. When copying a block, change the status
                // type in both this call and the name call below; otherwise the index and the name
                // would describe different outputs.
                source_index_4 = GetBpuSignalSourceStatus(MultiFormat2StatusType.MF2_OUTPUT3_STATUS);
                source_4 = GetBpuSignalSourceStatusName(MultiFormat2StatusType.MF2_OUTPUT3_STATUS, source_index_4);
            }
            if (!string.IsNullOrEmpty(source_4))
            {
                CnaMultiFormatValue vl4 = CnaValueArray[cam_no].BpuMfSignalSource4CurrentFormat;
                vl4.m_value.m_num = source_index_4;
                vl4.m_value.m_name = source_4;
                vl4.m_value.m_permission = permission_4;
                vl4.m_valid = true;
                CnaValueArray[cam_no].BpuMfSignalSource4CurrentFormat = vl4;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfSignalSource4CurrentFormat = CnaValueArray[cam_no].BpuMfSignalSource4CurrentFormat.Valid(false);
            }

            // Signal Source 5
            int source_index_5 = -1;
            string source_5 = string.Empty;
            MultiFormatPermissionLevel permission_5 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Slot 5 reads MF2_OUTPUT4_STATUS. With new_ver true, each block makes two calls,
                // so 10 status calls have been made by the end of this block and 66 by the end of
                // the method.
                source_index_5 = GetBpuSignalSourceStatus(MultiFormat2StatusType.MF2_OUTPUT4_STATUS);
                source_5 = GetBpuSignalSourceStatusName(MultiFormat2StatusType.MF2_OUTPUT4_STATUS, source_index_5);
            }
            if (!string.IsNullOrEmpty(source_5))
            {
                CnaMultiFormatValue vl5 = CnaValueArray[cam_no].BpuMfSignalSource5CurrentFormat;
                vl5.m_value.m_num = source_index_5;
                vl5.m_value.m_name = source_5;
                vl5.m_value.m_permission = permission_5;
                vl5.m_valid = true;
                CnaValueArray[cam_no].BpuMfSignalSource5CurrentFormat = vl5;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfSignalSource5CurrentFormat = CnaValueArray[cam_no].BpuMfSignalSource5CurrentFormat.Valid(false);
            }

            // Signal Source 6
            int source_index_6 = -1;
            string source_6 = string.Empty;
            MultiFormatPermissionLevel permission_6 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                source_index_6 = GetBpuSignalSourceStatus(MultiFormat2StatusType.MF2_OUTPUT5_STATUS);
                source_6 = GetBpuSignalSourceStatusName(MultiFormat2StatusType.MF2_OUTPUT5_STATUS, source_index_6);
            }
            if (!string.IsNullOrEmpty(source_6))
            {
                // Every numbered name in a block must match its slot. For example, pairing vl6
                // with another slot's member would copy slot 6's data over that slot and leave
                // slot 6 untouched.
                CnaMultiFormatValue vl6 = CnaValueArray[cam_no].BpuMfSignalSource6CurrentFormat;
                vl6.m_value.m_num = source_index_6;
                vl6.m_value.m_name = source_6;
                vl6.m_value.m_permission = permission_6;
                vl6.m_valid = true;
                CnaValueArray[cam_no].BpuMfSignalSource6CurrentFormat = vl6;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfSignalSource6CurrentFormat = CnaValueArray[cam_no].BpuMfSignalSource6CurrentFormat.Valid(false);
            }

            // Signal Source 7
            int source_index_7 = -1;
            string source_7 = string.Empty;
            MultiFormatPermissionLevel permission_7 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Slot 7 reads MF2_OUTPUT6_STATUS, keeping the one-below offset that began at slot
                // 2.
                source_index_7 = GetBpuSignalSourceStatus(MultiFormat2StatusType.MF2_OUTPUT6_STATUS);
                source_7 = GetBpuSignalSourceStatusName(MultiFormat2StatusType.MF2_OUTPUT6_STATUS, source_index_7);
            }
            if (!string.IsNullOrEmpty(source_7))
            {
                CnaMultiFormatValue vl7 = CnaValueArray[cam_no].BpuMfSignalSource7CurrentFormat;
                vl7.m_value.m_num = source_index_7;
                vl7.m_value.m_name = source_7;
                vl7.m_value.m_permission = permission_7;
                vl7.m_valid = true;
                CnaValueArray[cam_no].BpuMfSignalSource7CurrentFormat = vl7;
            }
            else
            {
                // Slot 7 goes through Valid(false) whenever output 6's name comes back empty,
                // whatever the slot held from an earlier call.
                CnaValueArray[cam_no].BpuMfSignalSource7CurrentFormat = CnaValueArray[cam_no].BpuMfSignalSource7CurrentFormat.Valid(false);
            }

            // Signal Source 8
            int source_index_8 = -1;
            string source_8 = string.Empty;
            MultiFormatPermissionLevel permission_8 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Slot 8 reads MF2_OUTPUT7_STATUS. Each block declares its own index local
                // starting at -1, so when the read is skipped no value from slot 7 can reach slot
                // 8.
                source_index_8 = GetBpuSignalSourceStatus(MultiFormat2StatusType.MF2_OUTPUT7_STATUS);
                source_8 = GetBpuSignalSourceStatusName(MultiFormat2StatusType.MF2_OUTPUT7_STATUS, source_index_8);
            }
            if (!string.IsNullOrEmpty(source_8))
            {
                CnaMultiFormatValue vl8 = CnaValueArray[cam_no].BpuMfSignalSource8CurrentFormat;
                vl8.m_value.m_num = source_index_8;
                vl8.m_value.m_name = source_8;
                vl8.m_value.m_permission = permission_8;
                vl8.m_valid = true;
                CnaValueArray[cam_no].BpuMfSignalSource8CurrentFormat = vl8;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfSignalSource8CurrentFormat = CnaValueArray[cam_no].BpuMfSignalSource8CurrentFormat.Valid(false);
            }

            // Signal Source 9
            int source_index_9 = -1;
            string source_9 = string.Empty;
            MultiFormatPermissionLevel permission_9 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                source_index_9 = GetBpuSignalSourceStatus(MultiFormat2StatusType.MF2_OUTPUT8_STATUS);
                // The name call receives source_index_9 from the line above, so both the index and
                // the name come from the same MF2_OUTPUT8_STATUS read.
                source_9 = GetBpuSignalSourceStatusName(MultiFormat2StatusType.MF2_OUTPUT8_STATUS, source_index_9);
            }
            if (!string.IsNullOrEmpty(source_9))
            {
                CnaMultiFormatValue vl9 = CnaValueArray[cam_no].BpuMfSignalSource9CurrentFormat;
                vl9.m_value.m_num = source_index_9;
                vl9.m_value.m_name = source_9;
                vl9.m_value.m_permission = permission_9;
                vl9.m_valid = true;
                CnaValueArray[cam_no].BpuMfSignalSource9CurrentFormat = vl9;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfSignalSource9CurrentFormat = CnaValueArray[cam_no].BpuMfSignalSource9CurrentFormat.Valid(false);
            }

            // Signal Source 10
            int source_index_10 = -1;
            string source_10 = string.Empty;
            MultiFormatPermissionLevel permission_10 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Slot 10 reads MF2_OUTPUT9_STATUS. Slot numbers are one-based and slot 1 is taken
                // by the camera transmit status, so output numbers lag one behind.
                source_index_10 = GetBpuSignalSourceStatus(MultiFormat2StatusType.MF2_OUTPUT9_STATUS);
                source_10 = GetBpuSignalSourceStatusName(MultiFormat2StatusType.MF2_OUTPUT9_STATUS, source_index_10);
            }
            if (!string.IsNullOrEmpty(source_10))
            {
                CnaMultiFormatValue vl10 = CnaValueArray[cam_no].BpuMfSignalSource10CurrentFormat;
                vl10.m_value.m_num = source_index_10;
                vl10.m_value.m_name = source_10;
                vl10.m_value.m_permission = permission_10;
                vl10.m_valid = true;
                CnaValueArray[cam_no].BpuMfSignalSource10CurrentFormat = vl10;
            }
            else
            {
                // With new_ver false, slot 10 is the tenth slot in a row to go through
                // Valid(false), because the empty source_10 always fails the name test in that
                // mode.
                CnaValueArray[cam_no].BpuMfSignalSource10CurrentFormat = CnaValueArray[cam_no].BpuMfSignalSource10CurrentFormat.Valid(false);
            }

            // Signal Source 11
            int source_index_11 = -1;
            string source_11 = string.Empty;
            MultiFormatPermissionLevel permission_11 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Slot 11 reads MF2_OUTPUT10_STATUS. Slots are separate named members, not an
                // indexed list, so adding an output would need both a new status value and a new
                // BpuMfSignalSourceNCurrentFormat member.
                source_index_11 = GetBpuSignalSourceStatus(MultiFormat2StatusType.MF2_OUTPUT10_STATUS);
                source_11 = GetBpuSignalSourceStatusName(MultiFormat2StatusType.MF2_OUTPUT10_STATUS, source_index_11);
            }
            if (!string.IsNullOrEmpty(source_11))
            {
                CnaMultiFormatValue vl11 = CnaValueArray[cam_no].BpuMfSignalSource11CurrentFormat;
                vl11.m_value.m_num = source_index_11;
                vl11.m_value.m_name = source_11;
                vl11.m_value.m_permission = permission_11;
                vl11.m_valid = true;
                CnaValueArray[cam_no].BpuMfSignalSource11CurrentFormat = vl11;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfSignalSource11CurrentFormat = CnaValueArray[cam_no].BpuMfSignalSource11CurrentFormat.Valid(false);
            }

            // Signal Source 12
            int source_index_12 = -1;
            string source_12 = string.Empty;
            MultiFormatPermissionLevel permission_12 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                source_index_12 = GetBpuSignalSourceStatus(MultiFormat2StatusType.MF2_OUTPUT11_STATUS);
                source_12 = GetBpuSignalSourceStatusName(MultiFormat2StatusType.MF2_OUTPUT11_STATUS, source_index_12);
            }
            // Example for slot 12 with new_ver true: MF2_OUTPUT11_STATUS yields index 0, but the
            // lookup yields an empty string. The else branch then runs and the 0 is never stored.
            if (!string.IsNullOrEmpty(source_12))
            {
                CnaMultiFormatValue vl12 = CnaValueArray[cam_no].BpuMfSignalSource12CurrentFormat;
                vl12.m_value.m_num = source_index_12;
                vl12.m_value.m_name = source_12;
                vl12.m_value.m_permission = permission_12;
                vl12.m_valid = true;
                CnaValueArray[cam_no].BpuMfSignalSource12CurrentFormat = vl12;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfSignalSource12CurrentFormat = CnaValueArray[cam_no].BpuMfSignalSource12CurrentFormat.Valid(false);
            }

            // Signal Source 13
            int source_index_13 = -1;
            string source_13 = string.Empty;
            MultiFormatPermissionLevel permission_13 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                source_index_13 = GetBpuSignalSourceStatus(MultiFormat2StatusType.MF2_OUTPUT12_STATUS);
                source_13 = GetBpuSignalSourceStatusName(MultiFormat2StatusType.MF2_OUTPUT12_STATUS, source_index_13);
            }
            if (!string.IsNullOrEmpty(source_13))
            {
                CnaMultiFormatValue vl13 = CnaValueArray[cam_no].BpuMfSignalSource13CurrentFormat;
                vl13.m_value.m_num = source_index_13;
                vl13.m_value.m_name = source_13;
                // permission_13 still holds MF_PL_UNKNOWN here, as in every block. A slot stored
                // as valid by this method never carries any other permission level.
                vl13.m_value.m_permission = permission_13;
                vl13.m_valid = true;
                CnaValueArray[cam_no].BpuMfSignalSource13CurrentFormat = vl13;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfSignalSource13CurrentFormat = CnaValueArray[cam_no].BpuMfSignalSource13CurrentFormat.Valid(false);
            }

            // Signal Source 14
            int source_index_14 = -1;
            string source_14 = string.Empty;
            MultiFormatPermissionLevel permission_14 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Slot 14 reads MF2_OUTPUT13_STATUS, the thirteenth of the 32 output reads.
                source_index_14 = GetBpuSignalSourceStatus(MultiFormat2StatusType.MF2_OUTPUT13_STATUS);
                source_14 = GetBpuSignalSourceStatusName(MultiFormat2StatusType.MF2_OUTPUT13_STATUS, source_index_14);
            }
            if (!string.IsNullOrEmpty(source_14))
            {
                CnaMultiFormatValue vl14 = CnaValueArray[cam_no].BpuMfSignalSource14CurrentFormat;
                vl14.m_value.m_num = source_index_14;
                vl14.m_value.m_name = source_14;
                vl14.m_value.m_permission = permission_14;
                vl14.m_valid = true;
                // After this assignment, 14 of the 33 slots have been replaced; the other 19 still
                // hold the values they had when the method was entered.
                CnaValueArray[cam_no].BpuMfSignalSource14CurrentFormat = vl14;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfSignalSource14CurrentFormat = CnaValueArray[cam_no].BpuMfSignalSource14CurrentFormat.Valid(false);
            }

            // Signal Source 15
            int source_index_15 = -1;
            string source_15 = string.Empty;
            MultiFormatPermissionLevel permission_15 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Slot 15 pairs with MF2_OUTPUT14_STATUS. The reads follow output order, 1 through
                // 32, after the single camera transmit read.
                source_index_15 = GetBpuSignalSourceStatus(MultiFormat2StatusType.MF2_OUTPUT14_STATUS);
                source_15 = GetBpuSignalSourceStatusName(MultiFormat2StatusType.MF2_OUTPUT14_STATUS, source_index_15);
            }
            if (!string.IsNullOrEmpty(source_15))
            {
                CnaMultiFormatValue vl15 = CnaValueArray[cam_no].BpuMfSignalSource15CurrentFormat;
                vl15.m_value.m_num = source_index_15;
                vl15.m_value.m_name = source_15;
                vl15.m_value.m_permission = permission_15;
                vl15.m_valid = true;
                CnaValueArray[cam_no].BpuMfSignalSource15CurrentFormat = vl15;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfSignalSource15CurrentFormat = CnaValueArray[cam_no].BpuMfSignalSource15CurrentFormat.Valid(false);
            }

            // Signal Source 16
            int source_index_16 = -1;
            string source_16 = string.Empty;
            MultiFormatPermissionLevel permission_16 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                source_index_16 = GetBpuSignalSourceStatus(MultiFormat2StatusType.MF2_OUTPUT15_STATUS);
                source_16 = GetBpuSignalSourceStatusName(MultiFormat2StatusType.MF2_OUTPUT15_STATUS, source_index_16);
            }
            // This test treats a null name the same as an empty one, so either result from the
            // MF2_OUTPUT15_STATUS lookup sends slot 16 to the else branch.
            if (!string.IsNullOrEmpty(source_16))
            {
                CnaMultiFormatValue vl16 = CnaValueArray[cam_no].BpuMfSignalSource16CurrentFormat;
                vl16.m_value.m_num = source_index_16;
                vl16.m_value.m_name = source_16;
                vl16.m_value.m_permission = permission_16;
                vl16.m_valid = true;
                CnaValueArray[cam_no].BpuMfSignalSource16CurrentFormat = vl16;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfSignalSource16CurrentFormat = CnaValueArray[cam_no].BpuMfSignalSource16CurrentFormat.Valid(false);
            }

            // Signal Source 17
            int source_index_17 = -1;
            string source_17 = string.Empty;
            MultiFormatPermissionLevel permission_17 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Slot 17 reads MF2_OUTPUT16_STATUS, which is 17 − 1, as the offset requires.
                source_index_17 = GetBpuSignalSourceStatus(MultiFormat2StatusType.MF2_OUTPUT16_STATUS);
                source_17 = GetBpuSignalSourceStatusName(MultiFormat2StatusType.MF2_OUTPUT16_STATUS, source_index_17);
            }
            if (!string.IsNullOrEmpty(source_17))
            {
                CnaMultiFormatValue vl17 = CnaValueArray[cam_no].BpuMfSignalSource17CurrentFormat;
                vl17.m_value.m_num = source_index_17;
                vl17.m_value.m_name = source_17;
                vl17.m_value.m_permission = permission_17;
                vl17.m_valid = true;
                CnaValueArray[cam_no].BpuMfSignalSource17CurrentFormat = vl17;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfSignalSource17CurrentFormat = CnaValueArray[cam_no].BpuMfSignalSource17CurrentFormat.Valid(false);
            }

            // Signal Source 18
            int source_index_18 = -1;
            string source_18 = string.Empty;
            MultiFormatPermissionLevel permission_18 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Slot 18 reads MF2_OUTPUT17_STATUS.
                source_index_18 = GetBpuSignalSourceStatus(MultiFormat2StatusType.MF2_OUTPUT17_STATUS);
                source_18 = GetBpuSignalSourceStatusName(MultiFormat2StatusType.MF2_OUTPUT17_STATUS, source_index_18);
            }
            if (!string.IsNullOrEmpty(source_18))
            {
                CnaMultiFormatValue vl18 = CnaValueArray[cam_no].BpuMfSignalSource18CurrentFormat;
                vl18.m_value.m_num = source_index_18;
                vl18.m_value.m_name = source_18;
                vl18.m_value.m_permission = permission_18;
                vl18.m_valid = true;
                CnaValueArray[cam_no].BpuMfSignalSource18CurrentFormat = vl18;
            }
            else
            {
                // cam_no indexes CnaValueArray twice in this line, once to read the slot and once
                // to write it back. Both refer to the same element because cam_no does not change
                // inside the method.
                CnaValueArray[cam_no].BpuMfSignalSource18CurrentFormat = CnaValueArray[cam_no].BpuMfSignalSource18CurrentFormat.Valid(false);
            }

            // Signal Source 19
            int source_index_19 = -1;
            string source_19 = string.Empty;
            MultiFormatPermissionLevel permission_19 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                source_index_19 = GetBpuSignalSourceStatus(MultiFormat2StatusType.MF2_OUTPUT18_STATUS);
                // If new_ver were false, this line would not run and source_19 would stay empty,
                // sending slot 19 to Valid(false).
                source_19 = GetBpuSignalSourceStatusName(MultiFormat2StatusType.MF2_OUTPUT18_STATUS, source_index_19);
            }
            if (!string.IsNullOrEmpty(source_19))
            {
                CnaMultiFormatValue vl19 = CnaValueArray[cam_no].BpuMfSignalSource19CurrentFormat;
                vl19.m_value.m_num = source_index_19;
                vl19.m_value.m_name = source_19;
                vl19.m_value.m_permission = permission_19;
                vl19.m_valid = true;
                CnaValueArray[cam_no].BpuMfSignalSource19CurrentFormat = vl19;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfSignalSource19CurrentFormat = CnaValueArray[cam_no].BpuMfSignalSource19CurrentFormat.Valid(false);
            }

            // Signal Source 20
            int source_index_20 = -1;
            string source_20 = string.Empty;
            MultiFormatPermissionLevel permission_20 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Slot 20 reads MF2_OUTPUT19_STATUS. For any slot N from 2 to 33 the output is N −
                // 1, here 20 − 1 = 19.
                source_index_20 = GetBpuSignalSourceStatus(MultiFormat2StatusType.MF2_OUTPUT19_STATUS);
                source_20 = GetBpuSignalSourceStatusName(MultiFormat2StatusType.MF2_OUTPUT19_STATUS, source_index_20);
            }
            if (!string.IsNullOrEmpty(source_20))
            {
                CnaMultiFormatValue vl20 = CnaValueArray[cam_no].BpuMfSignalSource20CurrentFormat;
                vl20.m_value.m_num = source_index_20;
                vl20.m_value.m_name = source_20;
                vl20.m_value.m_permission = permission_20;
                vl20.m_valid = true;
                CnaValueArray[cam_no].BpuMfSignalSource20CurrentFormat = vl20;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfSignalSource20CurrentFormat = CnaValueArray[cam_no].BpuMfSignalSource20CurrentFormat.Valid(false);
            }

            // Signal Source 21
            int source_index_21 = -1;
            string source_21 = string.Empty;
            MultiFormatPermissionLevel permission_21 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Slot 21 reads MF2_OUTPUT20_STATUS.
                source_index_21 = GetBpuSignalSourceStatus(MultiFormat2StatusType.MF2_OUTPUT20_STATUS);
                source_21 = GetBpuSignalSourceStatusName(MultiFormat2StatusType.MF2_OUTPUT20_STATUS, source_index_21);
            }
            if (!string.IsNullOrEmpty(source_21))
            {
                CnaMultiFormatValue vl21 = CnaValueArray[cam_no].BpuMfSignalSource21CurrentFormat;
                vl21.m_value.m_num = source_index_21;
                vl21.m_value.m_name = source_21;
                vl21.m_value.m_permission = permission_21;
                vl21.m_valid = true;
                // With new_ver true, 42 status-related calls have been made by this write: two for
                // each of the first 21 slots.
                CnaValueArray[cam_no].BpuMfSignalSource21CurrentFormat = vl21;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfSignalSource21CurrentFormat = CnaValueArray[cam_no].BpuMfSignalSource21CurrentFormat.Valid(false);
            }

            // Signal Source 22
            int source_index_22 = -1;
            string source_22 = string.Empty;
            MultiFormatPermissionLevel permission_22 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                source_index_22 = GetBpuSignalSourceStatus(MultiFormat2StatusType.MF2_OUTPUT21_STATUS);
                source_22 = GetBpuSignalSourceStatusName(MultiFormat2StatusType.MF2_OUTPUT21_STATUS, source_index_22);
            }
            if (!string.IsNullOrEmpty(source_22))
            {
                // vl22 is taken from slot 22 itself, never from a neighbouring slot, so no data
                // moves between slots even though every block works on the same element.
                CnaMultiFormatValue vl22 = CnaValueArray[cam_no].BpuMfSignalSource22CurrentFormat;
                vl22.m_value.m_num = source_index_22;
                vl22.m_value.m_name = source_22;
                vl22.m_value.m_permission = permission_22;
                vl22.m_valid = true;
                CnaValueArray[cam_no].BpuMfSignalSource22CurrentFormat = vl22;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfSignalSource22CurrentFormat = CnaValueArray[cam_no].BpuMfSignalSource22CurrentFormat.Valid(false);
            }

            // Signal Source 23
            int source_index_23 = -1;
            string source_23 = string.Empty;
            MultiFormatPermissionLevel permission_23 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Slot 23 reads MF2_OUTPUT22_STATUS.
                source_index_23 = GetBpuSignalSourceStatus(MultiFormat2StatusType.MF2_OUTPUT22_STATUS);
                source_23 = GetBpuSignalSourceStatusName(MultiFormat2StatusType.MF2_OUTPUT22_STATUS, source_index_23);
            }
            if (!string.IsNullOrEmpty(source_23))
            {
                CnaMultiFormatValue vl23 = CnaValueArray[cam_no].BpuMfSignalSource23CurrentFormat;
                vl23.m_value.m_num = source_index_23;
                vl23.m_value.m_name = source_23;
                vl23.m_value.m_permission = permission_23;
                vl23.m_valid = true;
                CnaValueArray[cam_no].BpuMfSignalSource23CurrentFormat = vl23;
            }
            else
            {
                // This branch makes no status call of its own; the value Valid(false) returns is
                // the only change to slot 23 here.
                CnaValueArray[cam_no].BpuMfSignalSource23CurrentFormat = CnaValueArray[cam_no].BpuMfSignalSource23CurrentFormat.Valid(false);
            }

            // Signal Source 24
            int source_index_24 = -1;
            string source_24 = string.Empty;
            MultiFormatPermissionLevel permission_24 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Slot 24 reads MF2_OUTPUT23_STATUS, leaving nine output reads after this one
                // (outputs 24 through 32).
                source_index_24 = GetBpuSignalSourceStatus(MultiFormat2StatusType.MF2_OUTPUT23_STATUS);
                source_24 = GetBpuSignalSourceStatusName(MultiFormat2StatusType.MF2_OUTPUT23_STATUS, source_index_24);
            }
            if (!string.IsNullOrEmpty(source_24))
            {
                CnaMultiFormatValue vl24 = CnaValueArray[cam_no].BpuMfSignalSource24CurrentFormat;
                vl24.m_value.m_num = source_index_24;
                vl24.m_value.m_name = source_24;
                vl24.m_value.m_permission = permission_24;
                vl24.m_valid = true;
                CnaValueArray[cam_no].BpuMfSignalSource24CurrentFormat = vl24;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfSignalSource24CurrentFormat = CnaValueArray[cam_no].BpuMfSignalSource24CurrentFormat.Valid(false);
            }

            // Signal Source 25
            int source_index_25 = -1;
            string source_25 = string.Empty;
            MultiFormatPermissionLevel permission_25 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                source_index_25 = GetBpuSignalSourceStatus(MultiFormat2StatusType.MF2_OUTPUT24_STATUS);
                source_25 = GetBpuSignalSourceStatusName(MultiFormat2StatusType.MF2_OUTPUT24_STATUS, source_index_25);
            }
            if (!string.IsNullOrEmpty(source_25))
            {
                // Slot 25 is refreshed from output 24. When the lookup returns text, the slot's
                // previous name is overwritten outright, with no comparison to the old one.
                CnaMultiFormatValue vl25 = CnaValueArray[cam_no].BpuMfSignalSource25CurrentFormat;
                vl25.m_value.m_num = source_index_25;
                vl25.m_value.m_name = source_25;
                vl25.m_value.m_permission = permission_25;
                vl25.m_valid = true;
                CnaValueArray[cam_no].BpuMfSignalSource25CurrentFormat = vl25;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfSignalSource25CurrentFormat = CnaValueArray[cam_no].BpuMfSignalSource25CurrentFormat.Valid(false);
            }

            // Signal Source 26
            int source_index_26 = -1;
            string source_26 = string.Empty;
            MultiFormatPermissionLevel permission_26 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Slot 26 reads MF2_OUTPUT25_STATUS.
                source_index_26 = GetBpuSignalSourceStatus(MultiFormat2StatusType.MF2_OUTPUT25_STATUS);
                source_26 = GetBpuSignalSourceStatusName(MultiFormat2StatusType.MF2_OUTPUT25_STATUS, source_index_26);
            }
            if (!string.IsNullOrEmpty(source_26))
            {
                CnaMultiFormatValue vl26 = CnaValueArray[cam_no].BpuMfSignalSource26CurrentFormat;
                vl26.m_value.m_num = source_index_26;
                vl26.m_value.m_name = source_26;
                vl26.m_value.m_permission = permission_26;
                vl26.m_valid = true;
                CnaValueArray[cam_no].BpuMfSignalSource26CurrentFormat = vl26;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfSignalSource26CurrentFormat = CnaValueArray[cam_no].BpuMfSignalSource26CurrentFormat.Valid(false);
            }

            // Signal Source 27
            int source_index_27 = -1;
            string source_27 = string.Empty;
            MultiFormatPermissionLevel permission_27 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Slot 27 reads MF2_OUTPUT26_STATUS, which is 27 − 1, as the offset requires.
                source_index_27 = GetBpuSignalSourceStatus(MultiFormat2StatusType.MF2_OUTPUT26_STATUS);
                source_27 = GetBpuSignalSourceStatusName(MultiFormat2StatusType.MF2_OUTPUT26_STATUS, source_index_27);
            }
            if (!string.IsNullOrEmpty(source_27))
            {
                CnaMultiFormatValue vl27 = CnaValueArray[cam_no].BpuMfSignalSource27CurrentFormat;
                vl27.m_value.m_num = source_index_27;
                vl27.m_value.m_name = source_27;
                vl27.m_value.m_permission = permission_27;
                vl27.m_valid = true;
                CnaValueArray[cam_no].BpuMfSignalSource27CurrentFormat = vl27;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfSignalSource27CurrentFormat = CnaValueArray[cam_no].BpuMfSignalSource27CurrentFormat.Valid(false);
            }

            // Signal Source 28
            int source_index_28 = -1;
            string source_28 = string.Empty;
            MultiFormatPermissionLevel permission_28 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Slot 28 reads MF2_OUTPUT27_STATUS.
                source_index_28 = GetBpuSignalSourceStatus(MultiFormat2StatusType.MF2_OUTPUT27_STATUS);
                source_28 = GetBpuSignalSourceStatusName(MultiFormat2StatusType.MF2_OUTPUT27_STATUS, source_index_28);
            }
            if (!string.IsNullOrEmpty(source_28))
            {
                CnaMultiFormatValue vl28 = CnaValueArray[cam_no].BpuMfSignalSource28CurrentFormat;
                vl28.m_value.m_num = source_index_28;
                vl28.m_value.m_name = source_28;
                vl28.m_value.m_permission = permission_28;
                vl28.m_valid = true;
                // Each block writes its slot once on either branch, so slot 28 is replaced exactly
                // one time per call to this method.
                CnaValueArray[cam_no].BpuMfSignalSource28CurrentFormat = vl28;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfSignalSource28CurrentFormat = CnaValueArray[cam_no].BpuMfSignalSource28CurrentFormat.Valid(false);
            }

            // Signal Source 29
            int source_index_29 = -1;
            string source_29 = string.Empty;
            MultiFormatPermissionLevel permission_29 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Slot 29 reads MF2_OUTPUT28_STATUS, and the name lookup below must use the same
                // status type.
                source_index_29 = GetBpuSignalSourceStatus(MultiFormat2StatusType.MF2_OUTPUT28_STATUS);
                source_29 = GetBpuSignalSourceStatusName(MultiFormat2StatusType.MF2_OUTPUT28_STATUS, source_index_29);
            }
            if (!string.IsNullOrEmpty(source_29))
            {
                CnaMultiFormatValue vl29 = CnaValueArray[cam_no].BpuMfSignalSource29CurrentFormat;
                vl29.m_value.m_num = source_index_29;
                vl29.m_value.m_name = source_29;
                vl29.m_value.m_permission = permission_29;
                vl29.m_valid = true;
                CnaValueArray[cam_no].BpuMfSignalSource29CurrentFormat = vl29;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfSignalSource29CurrentFormat = CnaValueArray[cam_no].BpuMfSignalSource29CurrentFormat.Valid(false);
            }

            // Signal Source 30
            int source_index_30 = -1;
            string source_30 = string.Empty;
            MultiFormatPermissionLevel permission_30 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Slot 30 reads MF2_OUTPUT29_STATUS. When new_ver is true, this is the 30th call
                // to GetBpuSignalSourceStatus in the method.
                source_index_30 = GetBpuSignalSourceStatus(MultiFormat2StatusType.MF2_OUTPUT29_STATUS);
                source_30 = GetBpuSignalSourceStatusName(MultiFormat2StatusType.MF2_OUTPUT29_STATUS, source_index_30);
            }
            if (!string.IsNullOrEmpty(source_30))
            {
                CnaMultiFormatValue vl30 = CnaValueArray[cam_no].BpuMfSignalSource30CurrentFormat;
                vl30.m_value.m_num = source_index_30;
                vl30.m_value.m_name = source_30;
                vl30.m_value.m_permission = permission_30;
                vl30.m_valid = true;
                CnaValueArray[cam_no].BpuMfSignalSource30CurrentFormat = vl30;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfSignalSource30CurrentFormat = CnaValueArray[cam_no].BpuMfSignalSource30CurrentFormat.Valid(false);
            }

            // Signal Source 31
            int source_index_31 = -1;
            string source_31 = string.Empty;
            MultiFormatPermissionLevel permission_31 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Slot 31 reads MF2_OUTPUT30_STATUS.
                source_index_31 = GetBpuSignalSourceStatus(MultiFormat2StatusType.MF2_OUTPUT30_STATUS);
                source_31 = GetBpuSignalSourceStatusName(MultiFormat2StatusType.MF2_OUTPUT30_STATUS, source_index_31);
            }
            if (!string.IsNullOrEmpty(source_31))
            {
                CnaMultiFormatValue vl31 = CnaValueArray[cam_no].BpuMfSignalSource31CurrentFormat;
                vl31.m_value.m_num = source_index_31;
                vl31.m_value.m_name = source_31;
                vl31.m_value.m_permission = permission_31;
                vl31.m_valid = true;
                CnaValueArray[cam_no].BpuMfSignalSource31CurrentFormat = vl31;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfSignalSource31CurrentFormat = CnaValueArray[cam_no].BpuMfSignalSource31CurrentFormat.Valid(false);
            }

            // Signal Source 32
            int source_index_32 = -1;
            string source_32 = string.Empty;
            MultiFormatPermissionLevel permission_32 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Slot 32 reads MF2_OUTPUT31_STATUS, the next-to-last output.
                source_index_32 = GetBpuSignalSourceStatus(MultiFormat2StatusType.MF2_OUTPUT31_STATUS);
                source_32 = GetBpuSignalSourceStatusName(MultiFormat2StatusType.MF2_OUTPUT31_STATUS, source_index_32);
            }
            if (!string.IsNullOrEmpty(source_32))
            {
                CnaMultiFormatValue vl32 = CnaValueArray[cam_no].BpuMfSignalSource32CurrentFormat;
                vl32.m_value.m_num = source_index_32;
                vl32.m_value.m_name = source_32;
                vl32.m_value.m_permission = permission_32;
                vl32.m_valid = true;
                CnaValueArray[cam_no].BpuMfSignalSource32CurrentFormat = vl32;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfSignalSource32CurrentFormat = CnaValueArray[cam_no].BpuMfSignalSource32CurrentFormat.Valid(false);
            }

            // Signal Source 33
            int source_index_33 = -1;
            string source_33 = string.Empty;
            MultiFormatPermissionLevel permission_33 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Slot 33 reads MF2_OUTPUT32_STATUS, the highest output used; no block reads an
                // output numbered above 32.
                source_index_33 = GetBpuSignalSourceStatus(MultiFormat2StatusType.MF2_OUTPUT32_STATUS);
                source_33 = GetBpuSignalSourceStatusName(MultiFormat2StatusType.MF2_OUTPUT32_STATUS, source_index_33);
            }
            if (!string.IsNullOrEmpty(source_33))
            {
                CnaMultiFormatValue vl33 = CnaValueArray[cam_no].BpuMfSignalSource33CurrentFormat;
                vl33.m_value.m_num = source_index_33;
                vl33.m_value.m_name = source_33;
                vl33.m_value.m_permission = permission_33;
                vl33.m_valid = true;
                CnaValueArray[cam_no].BpuMfSignalSource33CurrentFormat = vl33;
            }
            else
            {
                // This is the last slot write. Once this block finishes, all 33 slots have been
                // replaced, each with either a fresh value or the result of Valid(false), and the
                // method returns.
                CnaValueArray[cam_no].BpuMfSignalSource33CurrentFormat = CnaValueArray[cam_no].BpuMfSignalSource33CurrentFormat.Valid(false);
            }
        }
    }
}
