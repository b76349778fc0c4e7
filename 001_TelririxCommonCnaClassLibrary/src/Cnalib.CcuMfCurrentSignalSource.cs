/*
 * Refreshes the 34 current-format records CcuMfSignalSource1CurrentFormat through
 * CcuMfSignalSource34CurrentFormat for the camera chosen by cam_no in CnaValueArray. Each record
 * is fed by one status type: the system status feeds slot 1, camera transmit feeds slot 2, and
 * MFN_OUTPUT1_STATUS through MFN_OUTPUT32_STATUS feed slots 3 through 34. Every slot runs the same
 * steps. When new_ver is true, GetCcuSignalSourceStatus reads a number and
 * GetCcuSignalSourceStatusName turns that number into a name. A non-empty name makes the record
 * valid with that number and name, and an empty name marks it invalid through Valid(false). When
 * new_ver is false no status is read, so all 34 records end up invalid.
 */
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.ComponentModel;
using System.Security.Cryptography;


namespace Telririx.Common.CnaClassLibrary
{
    public partial class Cnalib : INotifyPropertyChanged
    {
        // マルチフォーマット信号現在ソース情報更新
        // param : cam_no カメラ番号
        // param : new_ver 新バージョンである時、true
        private void UpdateCcuMfCurrentSignalSource(int cam_no, bool new_ver)
        {
            // Starts at -1, so when new_ver is false the number is never set. It is never stored
            // in that case either, because the name check below sees an empty string and takes the
            // invalid branch.
            int sys_num = -1;
            string sys_name = string.Empty;
            // No branch in this method changes any permission variable. Every record marked valid
            // here therefore gets MF_PL_UNKNOWN, replacing whatever permission level the record
            // held before.
            MultiFormatPermissionLevel sys_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            // The status getters are called only when new_ver is true. With false, sys_name stays
            // empty and slot 1 is invalidated without any read.
            if (true == new_ver)
            {
                // Neither getter is passed cam_no. The camera number only picks which element of
                // CnaValueArray receives the results, so the same status reads are stored under
                // whatever index the caller gives.
                sys_num = this.GetCcuSignalSourceStatus(MultiFormatNewStatusType.MFN_SYSTEM_STATUS);
                // The name lookup takes the number just read, so these two calls must stay in this
                // order. The name, not the number, decides validity below.
                sys_name = this.GetCcuSignalSourceStatusName(MultiFormatNewStatusType.MFN_SYSTEM_STATUS, sys_num);
            }
            // Validity rests only on the name. If the lookup yields null or an empty string, the
            // slot is invalidated even when a number was read. A non-empty name is accepted with
            // whatever number came back, -1 included.
            if (string.IsNullOrEmpty(sys_name) == false)
            {
                // The record is read into a local, edited, then assigned back. The write-back
                // keeps the edit effective even if the getter hands out a copy, so dropping it
                // could silently lose the update.
                CnaMultiFormatValue val = CnaValueArray[cam_no].CcuMfSignalSource1CurrentFormat;
                val.m_value.m_num = sys_num;
                val.m_value.m_name = sys_name;
                val.m_value.m_permission = sys_permission;
                // m_valid is set in the same pass as the three value fields, so a record flagged
                // valid always carries the number and name read just now.
                val.m_valid = true;
                // Assigning through the setter on the camera's element replaces the stored slot-1
                // record as a whole with the edited local.
                CnaValueArray[cam_no].CcuMfSignalSource1CurrentFormat = val;
            }
            else
            {
                // On an empty name the slot is replaced with what Valid(false) returns for its
                // current record. No number or name from this pass is written, so readers must
                // check the valid flag rather than trust the old fields.
                CnaValueArray[cam_no].CcuMfSignalSource1CurrentFormat = CnaValueArray[cam_no].CcuMfSignalSource1CurrentFormat.Valid(false);
            }

            // Slot 2 repeats the read, check and store steps of slot 1, but is fed by the camera
            // transmit status instead of the system status.
            int out1_num = -1;
            string out1_name = string.Empty;
            MultiFormatPermissionLevel out1_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (true == new_ver)
            {
                // Worked case: with new_ver true, suppose this read returns 3 and the name lookup
                // for 3 gives a non-empty string. Slot 2 is then stored valid with number 3, that
                // name and the unknown permission.
                out1_num = this.GetCcuSignalSourceStatus(MultiFormatNewStatusType.MFN_CAMERA_TRANSMIT);
                out1_name = this.GetCcuSignalSourceStatusName(MultiFormatNewStatusType.MFN_CAMERA_TRANSMIT, out1_num);
            }
            // Each block decides on its own. A failed name for slot 1 has no effect on whether
            // slot 2 is accepted here.
            if (string.IsNullOrEmpty(out1_name) == false)
            {
                CnaMultiFormatValue val = CnaValueArray[cam_no].CcuMfSignalSource2CurrentFormat;
                val.m_value.m_num = out1_num;
                val.m_value.m_name = out1_name;
                val.m_value.m_permission = out1_permission;
                val.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource2CurrentFormat = val;
            }
            else
            {
                // With new_ver false this branch is always taken, because out1_name keeps its
                // initial empty value.
                CnaValueArray[cam_no].CcuMfSignalSource2CurrentFormat = CnaValueArray[cam_no].CcuMfSignalSource2CurrentFormat.Valid(false);
            }

            // From here on the outK variables run one step ahead of the status index. out2 reads
            // MFN_OUTPUT1_STATUS and writes slot 3, so in general outK reads output K-1 and writes
            // slot K+1.
            int out2_num = -1;
            string out2_name = string.Empty;
            MultiFormatPermissionLevel out2_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (true == new_ver)
            {
                // The status is read fresh for every block rather than once up front, so each slot
                // reflects the getter's answer at the moment its own block runs.
                out2_num = this.GetCcuSignalSourceStatus(MultiFormatNewStatusType.MFN_OUTPUT1_STATUS);
                out2_name = this.GetCcuSignalSourceStatusName(MultiFormatNewStatusType.MFN_OUTPUT1_STATUS, out2_num);
            }
            if (string.IsNullOrEmpty(out2_name) == false)
            {
                // Slot 3 is edited only on the valid path. The invalid path below works on the
                // same property but through Valid(false) instead of field edits.
                CnaMultiFormatValue val = CnaValueArray[cam_no].CcuMfSignalSource3CurrentFormat;
                val.m_value.m_num = out2_num;
                val.m_value.m_name = out2_name;
                val.m_value.m_permission = out2_permission;
                val.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource3CurrentFormat = val;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfSignalSource3CurrentFormat = CnaValueArray[cam_no].CcuMfSignalSource3CurrentFormat.Valid(false);
            }

            // Slot 4 is fed by out3, which reads MFN_OUTPUT2_STATUS. An empty name for that number
            // invalidates slot 4 alone; earlier slots keep what their own blocks wrote.
            int out3_num = -1;
            string out3_name = string.Empty;
            MultiFormatPermissionLevel out3_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (true == new_ver)
            {
                out3_num = this.GetCcuSignalSourceStatus(MultiFormatNewStatusType.MFN_OUTPUT2_STATUS);
                out3_name = this.GetCcuSignalSourceStatusName(MultiFormatNewStatusType.MFN_OUTPUT2_STATUS, out3_num);
            }
            // The check uses IsNullOrEmpty, so a lookup that returns null is handled the same way
            // as one that returns an empty string.
            if (string.IsNullOrEmpty(out3_name) == false)
            {
                CnaMultiFormatValue val = CnaValueArray[cam_no].CcuMfSignalSource4CurrentFormat;
                val.m_value.m_num = out3_num;
                val.m_value.m_name = out3_name;
                val.m_value.m_permission = out3_permission;
                val.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource4CurrentFormat = val;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfSignalSource4CurrentFormat = CnaValueArray[cam_no].CcuMfSignalSource4CurrentFormat.Valid(false);
            }

            // Slot 5 takes its values from MFN_OUTPUT3_STATUS through out4. Example: a read of 0
            // with a non-empty name stores 0 as the number, because nothing here filters by number
            // range.
            int out4_num = -1;
            string out4_name = string.Empty;
            MultiFormatPermissionLevel out4_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (true == new_ver)
            {
                out4_num = this.GetCcuSignalSourceStatus(MultiFormatNewStatusType.MFN_OUTPUT3_STATUS);
                out4_name = this.GetCcuSignalSourceStatusName(MultiFormatNewStatusType.MFN_OUTPUT3_STATUS, out4_num);
            }
            if (string.IsNullOrEmpty(out4_name) == false)
            {
                CnaMultiFormatValue val = CnaValueArray[cam_no].CcuMfSignalSource5CurrentFormat;
                val.m_value.m_num = out4_num;
                val.m_value.m_name = out4_name;
                val.m_value.m_permission = out4_permission;
                val.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource5CurrentFormat = val;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfSignalSource5CurrentFormat = CnaValueArray[cam_no].CcuMfSignalSource5CurrentFormat.Valid(false);
            }

            // Every block declares fresh locals reset to -1 and empty. Nothing from the previous
            // block's read leaks into this one, even if the getters fail to assign.
            int out5_num = -1;
            string out5_name = string.Empty;
            MultiFormatPermissionLevel out5_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (true == new_ver)
            {
                // Slot 6 is fed from MFN_OUTPUT4_STATUS. When new_ver is true, reaching the end of
                // the method takes two getter calls per block, 68 calls for all 34 slots.
                out5_num = this.GetCcuSignalSourceStatus(MultiFormatNewStatusType.MFN_OUTPUT4_STATUS);
                out5_name = this.GetCcuSignalSourceStatusName(MultiFormatNewStatusType.MFN_OUTPUT4_STATUS, out5_num);
            }
            if (string.IsNullOrEmpty(out5_name) == false)
            {
                CnaMultiFormatValue val = CnaValueArray[cam_no].CcuMfSignalSource6CurrentFormat;
                val.m_value.m_num = out5_num;
                val.m_value.m_name = out5_name;
                val.m_value.m_permission = out5_permission;
                val.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource6CurrentFormat = val;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfSignalSource6CurrentFormat = CnaValueArray[cam_no].CcuMfSignalSource6CurrentFormat.Valid(false);
            }

            // Slot 7 gets out6, which reads MFN_OUTPUT5_STATUS. The offset between variable suffix
            // and output index stays at one in every block from here to the end.
            int out6_num = -1;
            string out6_name = string.Empty;
            MultiFormatPermissionLevel out6_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (true == new_ver)
            {
                out6_num = this.GetCcuSignalSourceStatus(MultiFormatNewStatusType.MFN_OUTPUT5_STATUS);
                out6_name = this.GetCcuSignalSourceStatusName(MultiFormatNewStatusType.MFN_OUTPUT5_STATUS, out6_num);
            }
            // Invalidation and acceptance write to the same property,
            // CcuMfSignalSource7CurrentFormat. Changing the slot number in one branch but not the
            // other would split a status across two slots.
            if (string.IsNullOrEmpty(out6_name) == false)
            {
                CnaMultiFormatValue val = CnaValueArray[cam_no].CcuMfSignalSource7CurrentFormat;
                val.m_value.m_num = out6_num;
                val.m_value.m_name = out6_name;
                val.m_value.m_permission = out6_permission;
                val.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource7CurrentFormat = val;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfSignalSource7CurrentFormat = CnaValueArray[cam_no].CcuMfSignalSource7CurrentFormat.Valid(false);
            }

            // Slot 8 is updated from MFN_OUTPUT6_STATUS via out7.
            int out7_num = -1;
            string out7_name = string.Empty;
            MultiFormatPermissionLevel out7_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (true == new_ver)
            {
                // The blocks run strictly in ascending slot order with no error handling. If a
                // getter throws here, slots 1 to 7 are already updated and slots 8 onward keep
                // their earlier records.
                out7_num = this.GetCcuSignalSourceStatus(MultiFormatNewStatusType.MFN_OUTPUT6_STATUS);
                out7_name = this.GetCcuSignalSourceStatusName(MultiFormatNewStatusType.MFN_OUTPUT6_STATUS, out7_num);
            }
            if (string.IsNullOrEmpty(out7_name) == false)
            {
                CnaMultiFormatValue val = CnaValueArray[cam_no].CcuMfSignalSource8CurrentFormat;
                val.m_value.m_num = out7_num;
                val.m_value.m_name = out7_name;
                val.m_value.m_permission = out7_permission;
                val.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource8CurrentFormat = val;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfSignalSource8CurrentFormat = CnaValueArray[cam_no].CcuMfSignalSource8CurrentFormat.Valid(false);
            }

            // Slot 9 reads MFN_OUTPUT7_STATUS into out8. Worked case: a number of 12 whose name
            // comes back empty leaves slot 9 invalid, and 12 is not stored anywhere.
            int out8_num = -1;
            string out8_name = string.Empty;
            MultiFormatPermissionLevel out8_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (true == new_ver)
            {
                out8_num = this.GetCcuSignalSourceStatus(MultiFormatNewStatusType.MFN_OUTPUT7_STATUS);
                out8_name = this.GetCcuSignalSourceStatusName(MultiFormatNewStatusType.MFN_OUTPUT7_STATUS, out8_num);
            }
            if (string.IsNullOrEmpty(out8_name) == false)
            {
                CnaMultiFormatValue val = CnaValueArray[cam_no].CcuMfSignalSource9CurrentFormat;
                val.m_value.m_num = out8_num;
                val.m_value.m_name = out8_name;
                val.m_value.m_permission = out8_permission;
                val.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource9CurrentFormat = val;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfSignalSource9CurrentFormat = CnaValueArray[cam_no].CcuMfSignalSource9CurrentFormat.Valid(false);
            }

            // Slot 10 pairs out9 with MFN_OUTPUT8_STATUS; the status and name come from the same
            // status type in both calls.
            int out9_num = -1;
            string out9_name = string.Empty;
            MultiFormatPermissionLevel out9_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (true == new_ver)
            {
                out9_num = this.GetCcuSignalSourceStatus(MultiFormatNewStatusType.MFN_OUTPUT8_STATUS);
                // Passing a different status type to the name lookup than to the status read would
                // translate the number against the wrong table. Both calls in a block name the
                // same type.
                out9_name = this.GetCcuSignalSourceStatusName(MultiFormatNewStatusType.MFN_OUTPUT8_STATUS, out9_num);
            }
            if (string.IsNullOrEmpty(out9_name) == false)
            {
                CnaMultiFormatValue val = CnaValueArray[cam_no].CcuMfSignalSource10CurrentFormat;
                val.m_value.m_num = out9_num;
                val.m_value.m_name = out9_name;
                val.m_value.m_permission = out9_permission;
                val.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource10CurrentFormat = val;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfSignalSource10CurrentFormat = CnaValueArray[cam_no].CcuMfSignalSource10CurrentFormat.Valid(false);
            }

            // Slot 11 pairs with out10 and MFN_OUTPUT9_STATUS. Example of the offset: suffix 10,
            // output 9, slot 11.
            int out10_num = -1;
            string out10_name = string.Empty;
            MultiFormatPermissionLevel out10_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (true == new_ver)
            {
                out10_num = this.GetCcuSignalSourceStatus(MultiFormatNewStatusType.MFN_OUTPUT9_STATUS);
                out10_name = this.GetCcuSignalSourceStatusName(MultiFormatNewStatusType.MFN_OUTPUT9_STATUS, out10_num);
            }
            if (string.IsNullOrEmpty(out10_name) == false)
            {
                CnaMultiFormatValue val = CnaValueArray[cam_no].CcuMfSignalSource11CurrentFormat;
                val.m_value.m_num = out10_num;
                val.m_value.m_name = out10_name;
                val.m_value.m_permission = out10_permission;
                val.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource11CurrentFormat = val;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfSignalSource11CurrentFormat = CnaValueArray[cam_no].CcuMfSignalSource11CurrentFormat.Valid(false);
            }

            // Slot 12 is filled from MFN_OUTPUT10_STATUS through out11.
            int out11_num = -1;
            string out11_name = string.Empty;
            MultiFormatPermissionLevel out11_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (true == new_ver)
            {
                out11_num = this.GetCcuSignalSourceStatus(MultiFormatNewStatusType.MFN_OUTPUT10_STATUS);
                // The name is looked up for out11_num exactly as just returned, including -1 if
                // the read gives that, and the result alone decides the branch below.
                out11_name = this.GetCcuSignalSourceStatusName(MultiFormatNewStatusType.MFN_OUTPUT10_STATUS, out11_num);
            }
            if (string.IsNullOrEmpty(out11_name) == false)
            {
                CnaMultiFormatValue val = CnaValueArray[cam_no].CcuMfSignalSource12CurrentFormat;
                val.m_value.m_num = out11_num;
                val.m_value.m_name = out11_name;
                val.m_value.m_permission = out11_permission;
                val.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource12CurrentFormat = val;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfSignalSource12CurrentFormat = CnaValueArray[cam_no].CcuMfSignalSource12CurrentFormat.Valid(false);
            }

            // Slot 13 depends on MFN_OUTPUT11_STATUS via out12.
            int out12_num = -1;
            string out12_name = string.Empty;
            MultiFormatPermissionLevel out12_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (true == new_ver)
            {
                out12_num = this.GetCcuSignalSourceStatus(MultiFormatNewStatusType.MFN_OUTPUT11_STATUS);
                out12_name = this.GetCcuSignalSourceStatusName(MultiFormatNewStatusType.MFN_OUTPUT11_STATUS, out12_num);
            }
            if (string.IsNullOrEmpty(out12_name) == false)
            {
                CnaMultiFormatValue val = CnaValueArray[cam_no].CcuMfSignalSource13CurrentFormat;
                val.m_value.m_num = out12_num;
                val.m_value.m_name = out12_name;
                val.m_value.m_permission = out12_permission;
                val.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource13CurrentFormat = val;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfSignalSource13CurrentFormat = CnaValueArray[cam_no].CcuMfSignalSource13CurrentFormat.Valid(false);
            }

            // Slot 14 is fed by out13, which reads MFN_OUTPUT12_STATUS.
            int out13_num = -1;
            string out13_name = string.Empty;
            MultiFormatPermissionLevel out13_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (true == new_ver)
            {
                out13_num = this.GetCcuSignalSourceStatus(MultiFormatNewStatusType.MFN_OUTPUT12_STATUS);
                out13_name = this.GetCcuSignalSourceStatusName(MultiFormatNewStatusType.MFN_OUTPUT12_STATUS, out13_num);
            }
            // On the accepted path slot 14 ends with m_valid true and permission MF_PL_UNKNOWN
            // regardless of its earlier permission.
            if (string.IsNullOrEmpty(out13_name) == false)
            {
                CnaMultiFormatValue val = CnaValueArray[cam_no].CcuMfSignalSource14CurrentFormat;
                val.m_value.m_num = out13_num;
                val.m_value.m_name = out13_name;
                val.m_value.m_permission = out13_permission;
                val.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource14CurrentFormat = val;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfSignalSource14CurrentFormat = CnaValueArray[cam_no].CcuMfSignalSource14CurrentFormat.Valid(false);
            }

            // Slot 15 draws from MFN_OUTPUT13_STATUS through out14.
            int out14_num = -1;
            string out14_name = string.Empty;
            MultiFormatPermissionLevel out14_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (true == new_ver)
            {
                out14_num = this.GetCcuSignalSourceStatus(MultiFormatNewStatusType.MFN_OUTPUT13_STATUS);
                out14_name = this.GetCcuSignalSourceStatusName(MultiFormatNewStatusType.MFN_OUTPUT13_STATUS, out14_num);
            }
            if (string.IsNullOrEmpty(out14_name) == false)
            {
                CnaMultiFormatValue val = CnaValueArray[cam_no].CcuMfSignalSource15CurrentFormat;
                val.m_value.m_num = out14_num;
                val.m_value.m_name = out14_name;
                val.m_value.m_permission = out14_permission;
                val.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource15CurrentFormat = val;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfSignalSource15CurrentFormat = CnaValueArray[cam_no].CcuMfSignalSource15CurrentFormat.Valid(false);
            }

            // Slot 16 is fed from MFN_OUTPUT14_STATUS via out15.
            int out15_num = -1;
            string out15_name = string.Empty;
            MultiFormatPermissionLevel out15_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (true == new_ver)
            {
                out15_num = this.GetCcuSignalSourceStatus(MultiFormatNewStatusType.MFN_OUTPUT14_STATUS);
                out15_name = this.GetCcuSignalSourceStatusName(MultiFormatNewStatusType.MFN_OUTPUT14_STATUS, out15_num);
            }
            if (string.IsNullOrEmpty(out15_name) == false)
            {
                // The edited local is a whole record taken from the slot, so fields of m_value
                // other than number, name and permission keep their prior contents when written
                // back.
                CnaMultiFormatValue val = CnaValueArray[cam_no].CcuMfSignalSource16CurrentFormat;
                val.m_value.m_num = out15_num;
                val.m_value.m_name = out15_name;
                val.m_value.m_permission = out15_permission;
                val.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource16CurrentFormat = val;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfSignalSource16CurrentFormat = CnaValueArray[cam_no].CcuMfSignalSource16CurrentFormat.Valid(false);
            }

            // Slot 17 takes MFN_OUTPUT15_STATUS through out16. Example: with new_ver false,
            // out16_num stays -1, out16_name stays empty and slot 17 is invalidated.
            int out16_num = -1;
            string out16_name = string.Empty;
            MultiFormatPermissionLevel out16_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (true == new_ver)
            {
                out16_num = this.GetCcuSignalSourceStatus(MultiFormatNewStatusType.MFN_OUTPUT15_STATUS);
                out16_name = this.GetCcuSignalSourceStatusName(MultiFormatNewStatusType.MFN_OUTPUT15_STATUS, out16_num);
            }
            if (string.IsNullOrEmpty(out16_name) == false)
            {
                CnaMultiFormatValue val = CnaValueArray[cam_no].CcuMfSignalSource17CurrentFormat;
                val.m_value.m_num = out16_num;
                val.m_value.m_name = out16_name;
                val.m_value.m_permission = out16_permission;
                val.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource17CurrentFormat = val;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfSignalSource17CurrentFormat = CnaValueArray[cam_no].CcuMfSignalSource17CurrentFormat.Valid(false);
            }

            // Slot 18 reads MFN_OUTPUT16_STATUS into out17.
            int out17_num = -1;
            string out17_name = string.Empty;
            MultiFormatPermissionLevel out17_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (true == new_ver)
            {
                out17_num = this.GetCcuSignalSourceStatus(MultiFormatNewStatusType.MFN_OUTPUT16_STATUS);
                out17_name = this.GetCcuSignalSourceStatusName(MultiFormatNewStatusType.MFN_OUTPUT16_STATUS, out17_num);
            }
            if (string.IsNullOrEmpty(out17_name) == false)
            {
                CnaMultiFormatValue val = CnaValueArray[cam_no].CcuMfSignalSource18CurrentFormat;
                val.m_value.m_num = out17_num;
                val.m_value.m_name = out17_name;
                val.m_value.m_permission = out17_permission;
                val.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource18CurrentFormat = val;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfSignalSource18CurrentFormat = CnaValueArray[cam_no].CcuMfSignalSource18CurrentFormat.Valid(false);
            }

            // Slot 19 gets its values from MFN_OUTPUT17_STATUS via out18.
            int out18_num = -1;
            string out18_name = string.Empty;
            MultiFormatPermissionLevel out18_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (true == new_ver)
            {
                out18_num = this.GetCcuSignalSourceStatus(MultiFormatNewStatusType.MFN_OUTPUT17_STATUS);
                out18_name = this.GetCcuSignalSourceStatusName(MultiFormatNewStatusType.MFN_OUTPUT17_STATUS, out18_num);
            }
            // A name made only of spaces is not empty, so IsNullOrEmpty lets it through and slot
            // 19 is stored valid with that name.
            if (string.IsNullOrEmpty(out18_name) == false)
            {
                CnaMultiFormatValue val = CnaValueArray[cam_no].CcuMfSignalSource19CurrentFormat;
                val.m_value.m_num = out18_num;
                val.m_value.m_name = out18_name;
                val.m_value.m_permission = out18_permission;
                val.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource19CurrentFormat = val;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfSignalSource19CurrentFormat = CnaValueArray[cam_no].CcuMfSignalSource19CurrentFormat.Valid(false);
            }

            // Slot 20 pairs out19 with MFN_OUTPUT18_STATUS.
            int out19_num = -1;
            string out19_name = string.Empty;
            MultiFormatPermissionLevel out19_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (true == new_ver)
            {
                out19_num = this.GetCcuSignalSourceStatus(MultiFormatNewStatusType.MFN_OUTPUT18_STATUS);
                out19_name = this.GetCcuSignalSourceStatusName(MultiFormatNewStatusType.MFN_OUTPUT18_STATUS, out19_num);
            }
            if (string.IsNullOrEmpty(out19_name) == false)
            {
                CnaMultiFormatValue val = CnaValueArray[cam_no].CcuMfSignalSource20CurrentFormat;
                val.m_value.m_num = out19_num;
                val.m_value.m_name = out19_name;
                val.m_value.m_permission = out19_permission;
                val.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource20CurrentFormat = val;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfSignalSource20CurrentFormat = CnaValueArray[cam_no].CcuMfSignalSource20CurrentFormat.Valid(false);
            }

            // Slot 21 is refreshed from MFN_OUTPUT19_STATUS through out20.
            int out20_num = -1;
            string out20_name = string.Empty;
            MultiFormatPermissionLevel out20_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (true == new_ver)
            {
                out20_num = this.GetCcuSignalSourceStatus(MultiFormatNewStatusType.MFN_OUTPUT19_STATUS);
                out20_name = this.GetCcuSignalSourceStatusName(MultiFormatNewStatusType.MFN_OUTPUT19_STATUS, out20_num);
            }
            if (string.IsNullOrEmpty(out20_name) == false)
            {
                CnaMultiFormatValue val = CnaValueArray[cam_no].CcuMfSignalSource21CurrentFormat;
                val.m_value.m_num = out20_num;
                val.m_value.m_name = out20_name;
                val.m_value.m_permission = out20_permission;
                val.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource21CurrentFormat = val;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfSignalSource21CurrentFormat = CnaValueArray[cam_no].CcuMfSignalSource21CurrentFormat.Valid(false);
            }

            // Slot 22 is fed by out21, which reads MFN_OUTPUT20_STATUS. Example of the offset:
            // suffix 21, output 20, slot 22.
            int out21_num = -1;
            string out21_name = string.Empty;
            MultiFormatPermissionLevel out21_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (true == new_ver) 
            {
                out21_num = this.GetCcuSignalSourceStatus(MultiFormatNewStatusType.MFN_OUTPUT20_STATUS);
                out21_name = this.GetCcuSignalSourceStatusName(MultiFormatNewStatusType.MFN_OUTPUT20_STATUS, out21_num);
            }
            if (string.IsNullOrEmpty(out21_name) == false)
            {
                CnaMultiFormatValue val = CnaValueArray[cam_no].CcuMfSignalSource22CurrentFormat;
                val.m_value.m_num = out21_num;
                val.m_value.m_name = out21_name;
                val.m_value.m_permission = out21_permission;
                val.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource22CurrentFormat = val;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfSignalSource22CurrentFormat = CnaValueArray[cam_no].CcuMfSignalSource22CurrentFormat.Valid(false);
            }

            // Slot 23 draws on MFN_OUTPUT21_STATUS through out22.
            int out22_num = -1;
            string out22_name = string.Empty;
            MultiFormatPermissionLevel out22_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (true == new_ver)
            {
                out22_num = this.GetCcuSignalSourceStatus(MultiFormatNewStatusType.MFN_OUTPUT21_STATUS);
                out22_name = this.GetCcuSignalSourceStatusName(MultiFormatNewStatusType.MFN_OUTPUT21_STATUS, out22_num);
            }
            if (string.IsNullOrEmpty(out22_name) == false)
            {
                CnaMultiFormatValue val = CnaValueArray[cam_no].CcuMfSignalSource23CurrentFormat;
                val.m_value.m_num = out22_num;
                val.m_value.m_name = out22_name;
                val.m_value.m_permission = out22_permission;
                val.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource23CurrentFormat = val;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfSignalSource23CurrentFormat = CnaValueArray[cam_no].CcuMfSignalSource23CurrentFormat.Valid(false);
            }

            // Slot 24 reads MFN_OUTPUT22_STATUS into out23.
            int out23_num = -1;
            string out23_name = string.Empty;
            MultiFormatPermissionLevel out23_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (true == new_ver)
            {
                out23_num = this.GetCcuSignalSourceStatus(MultiFormatNewStatusType.MFN_OUTPUT22_STATUS);
                out23_name = this.GetCcuSignalSourceStatusName(MultiFormatNewStatusType.MFN_OUTPUT22_STATUS, out23_num);
            }
            // Each slot's outcome depends only on its own name. A run can leave any mix of valid
            // and invalid slots, for example slot 24 valid next to an invalid slot 23.
            if (string.IsNullOrEmpty(out23_name) == false)
            {
                CnaMultiFormatValue val = CnaValueArray[cam_no].CcuMfSignalSource24CurrentFormat;
                val.m_value.m_num = out23_num;
                val.m_value.m_name = out23_name;
                val.m_value.m_permission = out23_permission;
                val.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource24CurrentFormat = val;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfSignalSource24CurrentFormat = CnaValueArray[cam_no].CcuMfSignalSource24CurrentFormat.Valid(false);
            }

            // Slot 25 is fed from MFN_OUTPUT23_STATUS via out24.
            int out24_num = -1;
            string out24_name = string.Empty;
            MultiFormatPermissionLevel out24_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (true == new_ver)
            {
                out24_num = this.GetCcuSignalSourceStatus(MultiFormatNewStatusType.MFN_OUTPUT23_STATUS);
                out24_name = this.GetCcuSignalSourceStatusName(MultiFormatNewStatusType.MFN_OUTPUT23_STATUS, out24_num);
            }
            if (string.IsNullOrEmpty(out24_name) == false)
            {
                CnaMultiFormatValue val = CnaValueArray[cam_no].CcuMfSignalSource25CurrentFormat;
                val.m_value.m_num = out24_num;
                val.m_value.m_name = out24_name;
                val.m_value.m_permission = out24_permission;
                val.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource25CurrentFormat = val;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfSignalSource25CurrentFormat = CnaValueArray[cam_no].CcuMfSignalSource25CurrentFormat.Valid(false);
            }

            // Slot 26 takes out25 from MFN_OUTPUT24_STATUS.
            int out25_num = -1;
            string out25_name = string.Empty;
            MultiFormatPermissionLevel out25_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (true == new_ver)
            {
                out25_num = this.GetCcuSignalSourceStatus(MultiFormatNewStatusType.MFN_OUTPUT24_STATUS);
                out25_name = this.GetCcuSignalSourceStatusName(MultiFormatNewStatusType.MFN_OUTPUT24_STATUS, out25_num);
            }
            if (string.IsNullOrEmpty(out25_name) == false)
            {
                CnaMultiFormatValue val = CnaValueArray[cam_no].CcuMfSignalSource26CurrentFormat;
                val.m_value.m_num = out25_num;
                val.m_value.m_name = out25_name;
                val.m_value.m_permission = out25_permission;
                val.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource26CurrentFormat = val;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfSignalSource26CurrentFormat = CnaValueArray[cam_no].CcuMfSignalSource26CurrentFormat.Valid(false);
            }

            // Slot 27 is filled through out26 from MFN_OUTPUT25_STATUS.
            int out26_num = -1;
            string out26_name = string.Empty;
            MultiFormatPermissionLevel out26_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (true == new_ver)
            {
                out26_num = this.GetCcuSignalSourceStatus(MultiFormatNewStatusType.MFN_OUTPUT25_STATUS);
                out26_name = this.GetCcuSignalSourceStatusName(MultiFormatNewStatusType.MFN_OUTPUT25_STATUS, out26_num);
            }
            if (string.IsNullOrEmpty(out26_name) == false)
            {
                CnaMultiFormatValue val = CnaValueArray[cam_no].CcuMfSignalSource27CurrentFormat;
                val.m_value.m_num = out26_num;
                val.m_value.m_name = out26_name;
                val.m_value.m_permission = out26_permission;
                val.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource27CurrentFormat = val;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfSignalSource27CurrentFormat = CnaValueArray[cam_no].CcuMfSignalSource27CurrentFormat.Valid(false);
            }

            // Slot 28 uses out27 and MFN_OUTPUT26_STATUS.
            int out27_num = -1;
            string out27_name = string.Empty;
            MultiFormatPermissionLevel out27_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (true == new_ver)
            {
                out27_num = this.GetCcuSignalSourceStatus(MultiFormatNewStatusType.MFN_OUTPUT26_STATUS);
                out27_name = this.GetCcuSignalSourceStatusName(MultiFormatNewStatusType.MFN_OUTPUT26_STATUS, out27_num);
            }
            if (string.IsNullOrEmpty(out27_name) == false)
            {
                CnaMultiFormatValue val = CnaValueArray[cam_no].CcuMfSignalSource28CurrentFormat;
                val.m_value.m_num = out27_num;
                val.m_value.m_name = out27_name;
                val.m_value.m_permission = out27_permission;
                val.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource28CurrentFormat = val;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfSignalSource28CurrentFormat = CnaValueArray[cam_no].CcuMfSignalSource28CurrentFormat.Valid(false);
            }

            // Slot 29 reads MFN_OUTPUT27_STATUS into out28.
            int out28_num = -1;
            string out28_name = string.Empty;
            MultiFormatPermissionLevel out28_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (true == new_ver)
            {
                out28_num = this.GetCcuSignalSourceStatus(MultiFormatNewStatusType.MFN_OUTPUT27_STATUS);
                out28_name = this.GetCcuSignalSourceStatusName(MultiFormatNewStatusType.MFN_OUTPUT27_STATUS, out28_num);
            }
            if (string.IsNullOrEmpty(out28_name) == false)
            {
                CnaMultiFormatValue val = CnaValueArray[cam_no].CcuMfSignalSource29CurrentFormat;
                val.m_value.m_num = out28_num;
                val.m_value.m_name = out28_name;
                val.m_value.m_permission = out28_permission;
                val.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource29CurrentFormat = val;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfSignalSource29CurrentFormat = CnaValueArray[cam_no].CcuMfSignalSource29CurrentFormat.Valid(false);
            }

            // Slot 30 depends on MFN_OUTPUT28_STATUS through out29.
            int out29_num = -1;
            string out29_name = string.Empty;
            MultiFormatPermissionLevel out29_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (true == new_ver)
            {
                out29_num = this.GetCcuSignalSourceStatus(MultiFormatNewStatusType.MFN_OUTPUT28_STATUS);
                out29_name = this.GetCcuSignalSourceStatusName(MultiFormatNewStatusType.MFN_OUTPUT28_STATUS, out29_num);
            }
            if (string.IsNullOrEmpty(out29_name) == false)
            {
                CnaMultiFormatValue val = CnaValueArray[cam_no].CcuMfSignalSource30CurrentFormat;
                val.m_value.m_num = out29_num;
                val.m_value.m_name = out29_name;
                val.m_value.m_permission = out29_permission;
                val.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource30CurrentFormat = val;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfSignalSource30CurrentFormat = CnaValueArray[cam_no].CcuMfSignalSource30CurrentFormat.Valid(false);
            }

            // Slot 31 is fed from MFN_OUTPUT29_STATUS via out30.
            int out30_num = -1;
            string out30_name = string.Empty;
            MultiFormatPermissionLevel out30_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (true == new_ver)
            {
                out30_num = this.GetCcuSignalSourceStatus(MultiFormatNewStatusType.MFN_OUTPUT29_STATUS);
                out30_name = this.GetCcuSignalSourceStatusName(MultiFormatNewStatusType.MFN_OUTPUT29_STATUS, out30_num);
            }
            if (string.IsNullOrEmpty(out30_name) == false)
            {
                CnaMultiFormatValue val = CnaValueArray[cam_no].CcuMfSignalSource31CurrentFormat;
                val.m_value.m_num = out30_num;
                val.m_value.m_name = out30_name;
                val.m_value.m_permission = out30_permission;
                val.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource31CurrentFormat = val;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfSignalSource31CurrentFormat = CnaValueArray[cam_no].CcuMfSignalSource31CurrentFormat.Valid(false);
            }

            // Slot 32 pairs out31 with MFN_OUTPUT30_STATUS.
            int out31_num = -1;
            string out31_name = string.Empty;
            MultiFormatPermissionLevel out31_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (true == new_ver)
            {
                out31_num = this.GetCcuSignalSourceStatus(MultiFormatNewStatusType.MFN_OUTPUT30_STATUS);
                out31_name = this.GetCcuSignalSourceStatusName(MultiFormatNewStatusType.MFN_OUTPUT30_STATUS, out31_num);
            }
            if (string.IsNullOrEmpty(out31_name) == false)
            {
                CnaMultiFormatValue val = CnaValueArray[cam_no].CcuMfSignalSource32CurrentFormat;
                val.m_value.m_num = out31_num;
                val.m_value.m_name = out31_name;
                val.m_value.m_permission = out31_permission;
                val.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource32CurrentFormat = val;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfSignalSource32CurrentFormat = CnaValueArray[cam_no].CcuMfSignalSource32CurrentFormat.Valid(false);
            }

            // Slot 33 takes MFN_OUTPUT31_STATUS through out32.
            int out32_num = -1;
            string out32_name = string.Empty;
            MultiFormatPermissionLevel out32_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (true == new_ver)
            {
                out32_num = this.GetCcuSignalSourceStatus(MultiFormatNewStatusType.MFN_OUTPUT31_STATUS);
                out32_name = this.GetCcuSignalSourceStatusName(MultiFormatNewStatusType.MFN_OUTPUT31_STATUS, out32_num);
            }
            if (string.IsNullOrEmpty(out32_name) == false)
            {
                CnaMultiFormatValue val = CnaValueArray[cam_no].CcuMfSignalSource33CurrentFormat;
                val.m_value.m_num = out32_num;
                val.m_value.m_name = out32_name;
                val.m_value.m_permission = out32_permission;
                val.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource33CurrentFormat = val;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfSignalSource33CurrentFormat = CnaValueArray[cam_no].CcuMfSignalSource33CurrentFormat.Valid(false);
            }

            // The final slot, 34, is fed by out33 from MFN_OUTPUT32_STATUS. That makes 32 output
            // statuses plus system status and camera transmit, 34 slots in total.
            int out33_num = -1;
            string out33_name = string.Empty;
            MultiFormatPermissionLevel out33_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (true == new_ver)
            {
                out33_num = this.GetCcuSignalSourceStatus(MultiFormatNewStatusType.MFN_OUTPUT32_STATUS);
                out33_name = this.GetCcuSignalSourceStatusName(MultiFormatNewStatusType.MFN_OUTPUT32_STATUS, out33_num);
            }
            // After this check every one of the 34 slots has been rewritten in this call, either
            // as valid or through Valid(false). No slot is left untouched unless an earlier call
            // threw.
            if (string.IsNullOrEmpty(out33_name) == false)
            {
                CnaMultiFormatValue val = CnaValueArray[cam_no].CcuMfSignalSource34CurrentFormat;
                val.m_value.m_num = out33_num;
                val.m_value.m_name = out33_name;
                val.m_value.m_permission = out33_permission;
                val.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource34CurrentFormat = val;
            }
            else
            {
                // The method returns nothing. Callers see the outcome only through the slot
                // records stored on CnaValueArray for cam_no.
                CnaValueArray[cam_no].CcuMfSignalSource34CurrentFormat = CnaValueArray[cam_no].CcuMfSignalSource34CurrentFormat.Valid(false);
            }
        }
    } // end of Cnalib
} // end of Telririx.Common.CnaClassLibrary
