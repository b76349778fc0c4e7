/*
 * Refreshes the 34 multi-format current-look slots of one camera's entry in CnaValueArray. Slot 1
 * takes the system status, slot 2 the camera transmit status, and slots 3 to 34 take output
 * statuses 1 to 32. Each slot follows the same fixed steps: reset the three locals, read the
 * numeric status, look up its name using that status, then either store number, name and
 * permission with the valid flag set, or mark the slot invalid. The status and name queries run
 * only when new_ver is true. The three locals are the only state the slots share, and they are
 * reset before each slot.
 */
using System.ComponentModel;

namespace Telririx.Common.CnaClassLibrary
{
    /// <summary>
    /// Cnaライブラリクラス
    /// </summary>
    public partial class Cnalib : INotifyPropertyChanged
    {
        #region Private Members

        /// <summary>
        /// マルチフォーマットCCUフォーマットステータス
        /// </summary>
        /// <param name="cam_no">カメラ番号</param>
        /// <param name="new_ver">New版</param>
        private void UpdateCcuMfCurrentLook(int cam_no, bool new_ver)
        {
            // status starts at -1 and changes only when new_ver is true. With new_ver false it
            // never reaches a slot, because the empty name sends that slot to the invalid branch.
            int status = -1;
            // The name is the only thing that decides validity. An unqueried slot and a lookup
            // that returns null or an empty string both leave this empty and both end in the
            // invalid branch.
            string str = string.Empty;
            // perm is never given another value in this method, so every slot stored as valid gets
            // MF_PL_UNKNOWN as its permission.
            MultiFormatPermissionLevel perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            // When new_ver is false, neither GetCcuLookStatus nor GetCcuLookStatusName is called
            // for any of the 34 slots, so all of them are marked invalid. When it is true, the
            // method makes 68 queries in slot order: one status and one name for each slot.
            if (new_ver)
            {
                // The status has to be read first because the name lookup takes it as its second
                // argument. If the two calls were swapped, the name would be looked up for the
                // default -1.
                status = GetCcuLookStatus(MultiFormatNewStatusType.MFN_SYSTEM_STATUS);
                // The status type is passed again, so the name is looked up for the same source
                // the number came from.
                str = GetCcuLookStatusName(MultiFormatNewStatusType.MFN_SYSTEM_STATUS, status);
            }

            // Only the name is tested here. A non-empty name stores the slot even when its number
            // is negative. An empty name marks the slot invalid and drops the number that was just
            // read.
            if (string.IsNullOrEmpty(str) == false)
            {
                // cam_no is used as an index with no range check. An out-of-range value throws
                // here, after slot 1's queries have already run, and no slot is changed.
                CnaMultiFormatValue v = CnaValueArray[cam_no].CcuMfLook1CurrentFormat;
                v.m_value.m_num = status;
                v.m_value.m_name = str;
                v.m_value.m_permission = perm;
                // Number, name and permission are replaced together with the flag, so no field
                // from an earlier refresh stays in a slot that is marked valid.
                v.m_valid = true;
                // The edits are made on the local copy v and take effect only through this
                // assignment back into CnaValueArray[cam_no]. Keep this write-back if the field
                // edits above change.
                CnaValueArray[cam_no].CcuMfLook1CurrentFormat = v;
            }
            else
            {
                // On this path the method writes no number, name or permission itself. The slot
                // becomes whatever Valid(false) returns for its current value.
                CnaValueArray[cam_no].CcuMfLook1CurrentFormat = CnaValueArray[cam_no].CcuMfLook1CurrentFormat.Valid(false);
            }

            // Resetting keeps each slot independent. With new_ver false, slot 2 starts from an
            // empty name just as slot 1 did, and nothing read for slot 1 can carry into slot 2 if
            // one block's condition is edited.
            status = -1;
            str = string.Empty;
            perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Slot 2 takes the camera transmit status. It is the only slot besides slot 1 that
                // is not fed by an output.
                status = GetCcuLookStatus(MultiFormatNewStatusType.MFN_CAMERA_TRANSMIT);
                str = GetCcuLookStatusName(MultiFormatNewStatusType.MFN_CAMERA_TRANSMIT, status);
            }

            // Same rule as slot 1: a null or empty transmit name marks slot 2 invalid whatever
            // number was read.
            if (string.IsNullOrEmpty(str) == false)
            {
                // Copy, edit and write back as for slot 1, this time on CcuMfLook2CurrentFormat.
                CnaMultiFormatValue v = CnaValueArray[cam_no].CcuMfLook2CurrentFormat;
                v.m_value.m_num = status;
                v.m_value.m_name = str;
                v.m_value.m_permission = perm;
                v.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook2CurrentFormat = v;
            }
            else
            {
                // If a query throws anywhere in this method, the slots already handled keep their
                // new values and the rest keep whatever they held before.
                CnaValueArray[cam_no].CcuMfLook2CurrentFormat = CnaValueArray[cam_no].CcuMfLook2CurrentFormat.Valid(false);
            }

            // From here on every block is identical apart from its status type and target slot.
            status = -1;
            str = string.Empty;
            perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // For outputs, the slot number is the output number plus two. Output 1 goes to
                // CcuMfLook3CurrentFormat, and output 32 at the end goes to
                // CcuMfLook34CurrentFormat.
                status = GetCcuLookStatus(MultiFormatNewStatusType.MFN_OUTPUT1_STATUS);
                str = GetCcuLookStatusName(MultiFormatNewStatusType.MFN_OUTPUT1_STATUS, status);
            }

            if (string.IsNullOrEmpty(str) == false)
            {
                // A slot that matches the wrong status type still compiles, so check the plus-two
                // offset whenever a block is copied or moved.
                CnaMultiFormatValue v = CnaValueArray[cam_no].CcuMfLook3CurrentFormat;
                v.m_value.m_num = status;
                v.m_value.m_name = str;
                v.m_value.m_permission = perm;
                v.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook3CurrentFormat = v;
            }
            else
            {
                // An output with no name leaves its slot invalid. Other slots are not affected,
                // because each block tests only its own name.
                CnaValueArray[cam_no].CcuMfLook3CurrentFormat = CnaValueArray[cam_no].CcuMfLook3CurrentFormat.Valid(false);
            }

            status = -1;
            str = string.Empty;
            perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Output 2 feeds slot 4 (2 + 2).
                status = GetCcuLookStatus(MultiFormatNewStatusType.MFN_OUTPUT2_STATUS);
                str = GetCcuLookStatusName(MultiFormatNewStatusType.MFN_OUTPUT2_STATUS, status);
            }

            if (string.IsNullOrEmpty(str) == false)
            {
                CnaMultiFormatValue v = CnaValueArray[cam_no].CcuMfLook4CurrentFormat;
                v.m_value.m_num = status;
                v.m_value.m_name = str;
                v.m_value.m_permission = perm;
                v.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook4CurrentFormat = v;
            }
            else
            {
                // Each else branch reads and writes the same slot property; mixing two slot
                // numbers here would move one slot's contents into another.
                CnaValueArray[cam_no].CcuMfLook4CurrentFormat = CnaValueArray[cam_no].CcuMfLook4CurrentFormat.Valid(false);
            }

            status = -1;
            str = string.Empty;
            perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Output 3 feeds slot 5, which is stored through CcuMfLook5CurrentFormat.
                status = GetCcuLookStatus(MultiFormatNewStatusType.MFN_OUTPUT3_STATUS);
                str = GetCcuLookStatusName(MultiFormatNewStatusType.MFN_OUTPUT3_STATUS, status);
            }

            if (string.IsNullOrEmpty(str) == false)
            {
                CnaMultiFormatValue v = CnaValueArray[cam_no].CcuMfLook5CurrentFormat;
                v.m_value.m_num = status;
                v.m_value.m_name = str;
                v.m_value.m_permission = perm;
                v.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook5CurrentFormat = v;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfLook5CurrentFormat = CnaValueArray[cam_no].CcuMfLook5CurrentFormat.Valid(false);
            }

            status = -1;
            str = string.Empty;
            perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Output 4 feeds slot 6. Its name lookup takes the status just read on this line.
                status = GetCcuLookStatus(MultiFormatNewStatusType.MFN_OUTPUT4_STATUS);
                str = GetCcuLookStatusName(MultiFormatNewStatusType.MFN_OUTPUT4_STATUS, status);
            }

            if (string.IsNullOrEmpty(str) == false)
            {
                CnaMultiFormatValue v = CnaValueArray[cam_no].CcuMfLook6CurrentFormat;
                v.m_value.m_num = status;
                v.m_value.m_name = str;
                v.m_value.m_permission = perm;
                v.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook6CurrentFormat = v;
            }
            else
            {
                // Slot 6 becomes invalid when output 4 gives an empty name.
                CnaValueArray[cam_no].CcuMfLook6CurrentFormat = CnaValueArray[cam_no].CcuMfLook6CurrentFormat.Valid(false);
            }

            status = -1;
            str = string.Empty;
            perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Output 5 feeds slot 7 (5 + 2).
                status = GetCcuLookStatus(MultiFormatNewStatusType.MFN_OUTPUT5_STATUS);
                str = GetCcuLookStatusName(MultiFormatNewStatusType.MFN_OUTPUT5_STATUS, status);
            }

            if (string.IsNullOrEmpty(str) == false)
            {
                CnaMultiFormatValue v = CnaValueArray[cam_no].CcuMfLook7CurrentFormat;
                v.m_value.m_num = status;
                v.m_value.m_name = str;
                v.m_value.m_permission = perm;
                v.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook7CurrentFormat = v;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfLook7CurrentFormat = CnaValueArray[cam_no].CcuMfLook7CurrentFormat.Valid(false);
            }

            status = -1;
            str = string.Empty;
            perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Output 6 feeds slot 8. As with every output, the status is -1 only until the
                // query runs.
                status = GetCcuLookStatus(MultiFormatNewStatusType.MFN_OUTPUT6_STATUS);
                str = GetCcuLookStatusName(MultiFormatNewStatusType.MFN_OUTPUT6_STATUS, status);
            }

            if (string.IsNullOrEmpty(str) == false)
            {
                CnaMultiFormatValue v = CnaValueArray[cam_no].CcuMfLook8CurrentFormat;
                v.m_value.m_num = status;
                v.m_value.m_name = str;
                v.m_value.m_permission = perm;
                v.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook8CurrentFormat = v;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfLook8CurrentFormat = CnaValueArray[cam_no].CcuMfLook8CurrentFormat.Valid(false);
            }

            status = -1;
            str = string.Empty;
            perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Output 7 feeds slot 9.
                status = GetCcuLookStatus(MultiFormatNewStatusType.MFN_OUTPUT7_STATUS);
                str = GetCcuLookStatusName(MultiFormatNewStatusType.MFN_OUTPUT7_STATUS, status);
            }

            if (string.IsNullOrEmpty(str) == false)
            {
                CnaMultiFormatValue v = CnaValueArray[cam_no].CcuMfLook9CurrentFormat;
                v.m_value.m_num = status;
                v.m_value.m_name = str;
                v.m_value.m_permission = perm;
                v.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook9CurrentFormat = v;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfLook9CurrentFormat = CnaValueArray[cam_no].CcuMfLook9CurrentFormat.Valid(false);
            }

            status = -1;
            str = string.Empty;
            perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;


            if (new_ver)
            {
                // Output 8 feeds slot 10 (8 + 2). The status type and the slot property must
                // change together in this block.
                status = GetCcuLookStatus(MultiFormatNewStatusType.MFN_OUTPUT8_STATUS);
                str = GetCcuLookStatusName(MultiFormatNewStatusType.MFN_OUTPUT8_STATUS, status);
            }

            if (string.IsNullOrEmpty(str) == false)
            {
                CnaMultiFormatValue v = CnaValueArray[cam_no].CcuMfLook10CurrentFormat;
                v.m_value.m_num = status;
                v.m_value.m_name = str;
                v.m_value.m_permission = perm;
                v.m_valid = true;
                // Slot 10 takes the output 8 number and name, with permission MF_PL_UNKNOWN.
                CnaValueArray[cam_no].CcuMfLook10CurrentFormat = v;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfLook10CurrentFormat = CnaValueArray[cam_no].CcuMfLook10CurrentFormat.Valid(false);
            }

            status = -1;
            str = string.Empty;
            perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Output 9 feeds slot 11.
                status = GetCcuLookStatus(MultiFormatNewStatusType.MFN_OUTPUT9_STATUS);
                str = GetCcuLookStatusName(MultiFormatNewStatusType.MFN_OUTPUT9_STATUS, status);
            }

            if (string.IsNullOrEmpty(str) == false)
            {
                CnaMultiFormatValue v = CnaValueArray[cam_no].CcuMfLook11CurrentFormat;
                v.m_value.m_num = status;
                v.m_value.m_name = str;
                v.m_value.m_permission = perm;
                v.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook11CurrentFormat = v;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfLook11CurrentFormat = CnaValueArray[cam_no].CcuMfLook11CurrentFormat.Valid(false);
            }

            status = -1;
            str = string.Empty;
            perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Output 10 feeds slot 12 (10 + 2).
                status = GetCcuLookStatus(MultiFormatNewStatusType.MFN_OUTPUT10_STATUS);
                str = GetCcuLookStatusName(MultiFormatNewStatusType.MFN_OUTPUT10_STATUS, status);
            }

            if (string.IsNullOrEmpty(str) == false)
            {
                CnaMultiFormatValue v = CnaValueArray[cam_no].CcuMfLook12CurrentFormat;
                v.m_value.m_num = status;
                v.m_value.m_name = str;
                v.m_value.m_permission = perm;
                v.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook12CurrentFormat = v;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfLook12CurrentFormat = CnaValueArray[cam_no].CcuMfLook12CurrentFormat.Valid(false);
            }

            status = -1;
            str = string.Empty;
            perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Output 11 feeds slot 13. The call order stays status first, name second.
                status = GetCcuLookStatus(MultiFormatNewStatusType.MFN_OUTPUT11_STATUS);
                str = GetCcuLookStatusName(MultiFormatNewStatusType.MFN_OUTPUT11_STATUS, status);
            }

            if (string.IsNullOrEmpty(str) == false)
            {
                CnaMultiFormatValue v = CnaValueArray[cam_no].CcuMfLook13CurrentFormat;
                v.m_value.m_num = status;
                v.m_value.m_name = str;
                v.m_value.m_permission = perm;
                v.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook13CurrentFormat = v;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfLook13CurrentFormat = CnaValueArray[cam_no].CcuMfLook13CurrentFormat.Valid(false);
            }

            status = -1;
            str = string.Empty;
            perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Output 12 feeds slot 14.
                status = GetCcuLookStatus(MultiFormatNewStatusType.MFN_OUTPUT12_STATUS);
                str = GetCcuLookStatusName(MultiFormatNewStatusType.MFN_OUTPUT12_STATUS, status);
            }

            if (string.IsNullOrEmpty(str) == false)
            {
                CnaMultiFormatValue v = CnaValueArray[cam_no].CcuMfLook14CurrentFormat;
                v.m_value.m_num = status;
                v.m_value.m_name = str;
                v.m_value.m_permission = perm;
                v.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook14CurrentFormat = v;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfLook14CurrentFormat = CnaValueArray[cam_no].CcuMfLook14CurrentFormat.Valid(false);
            }

            status = -1;
            str = string.Empty;
            perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Output 13 feeds slot 15 (13 + 2).
                status = GetCcuLookStatus(MultiFormatNewStatusType.MFN_OUTPUT13_STATUS);
                str = GetCcuLookStatusName(MultiFormatNewStatusType.MFN_OUTPUT13_STATUS, status);
            }

            if (string.IsNullOrEmpty(str) == false)
            {
                CnaMultiFormatValue v = CnaValueArray[cam_no].CcuMfLook15CurrentFormat;
                v.m_value.m_num = status;
                v.m_value.m_name = str;
                v.m_value.m_permission = perm;
                v.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook15CurrentFormat = v;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfLook15CurrentFormat = CnaValueArray[cam_no].CcuMfLook15CurrentFormat.Valid(false);
            }

            status = -1;
            str = string.Empty;
            perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Output 14 feeds slot 16.
                status = GetCcuLookStatus(MultiFormatNewStatusType.MFN_OUTPUT14_STATUS);
                str = GetCcuLookStatusName(MultiFormatNewStatusType.MFN_OUTPUT14_STATUS, status);
            }

            if (string.IsNullOrEmpty(str) == false)
            {
                CnaMultiFormatValue v = CnaValueArray[cam_no].CcuMfLook16CurrentFormat;
                v.m_value.m_num = status;
                v.m_value.m_name = str;
                v.m_value.m_permission = perm;
                v.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook16CurrentFormat = v;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfLook16CurrentFormat = CnaValueArray[cam_no].CcuMfLook16CurrentFormat.Valid(false);
            }

            status = -1;
            str = string.Empty;
            perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;


            if (new_ver)
            {
                // Output 15 feeds slot 17. The queries for this slot run only after slots 1 to 16
                // have been written.
                status = GetCcuLookStatus(MultiFormatNewStatusType.MFN_OUTPUT15_STATUS);
                str = GetCcuLookStatusName(MultiFormatNewStatusType.MFN_OUTPUT15_STATUS, status);
            }

            if (string.IsNullOrEmpty(str) == false)
            {
                CnaMultiFormatValue v = CnaValueArray[cam_no].CcuMfLook17CurrentFormat;
                v.m_value.m_num = status;
                v.m_value.m_name = str;
                v.m_value.m_permission = perm;
                v.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook17CurrentFormat = v;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfLook17CurrentFormat = CnaValueArray[cam_no].CcuMfLook17CurrentFormat.Valid(false);
            }

            status = -1;
            str = string.Empty;
            perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Output 16 feeds slot 18 (16 + 2). This is the halfway point of the 32 outputs.
                status = GetCcuLookStatus(MultiFormatNewStatusType.MFN_OUTPUT16_STATUS);
                str = GetCcuLookStatusName(MultiFormatNewStatusType.MFN_OUTPUT16_STATUS, status);
            }

            if (string.IsNullOrEmpty(str) == false)
            {
                CnaMultiFormatValue v = CnaValueArray[cam_no].CcuMfLook18CurrentFormat;
                v.m_value.m_num = status;
                v.m_value.m_name = str;
                v.m_value.m_permission = perm;
                v.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook18CurrentFormat = v;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfLook18CurrentFormat = CnaValueArray[cam_no].CcuMfLook18CurrentFormat.Valid(false);
            }

            status = -1;
            str = string.Empty;
            perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Output 17 feeds slot 19.
                status = GetCcuLookStatus(MultiFormatNewStatusType.MFN_OUTPUT17_STATUS);
                str = GetCcuLookStatusName(MultiFormatNewStatusType.MFN_OUTPUT17_STATUS, status);
            }

            if (string.IsNullOrEmpty(str) == false)
            {
                CnaMultiFormatValue v = CnaValueArray[cam_no].CcuMfLook19CurrentFormat;
                v.m_value.m_num = status;
                v.m_value.m_name = str;
                v.m_value.m_permission = perm;
                v.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook19CurrentFormat = v;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfLook19CurrentFormat = CnaValueArray[cam_no].CcuMfLook19CurrentFormat.Valid(false);
            }

            status = -1;
            str = string.Empty;
            perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Output 18 feeds slot 20 (18 + 2).
                status = GetCcuLookStatus(MultiFormatNewStatusType.MFN_OUTPUT18_STATUS);
                str = GetCcuLookStatusName(MultiFormatNewStatusType.MFN_OUTPUT18_STATUS, status);
            }

            if (string.IsNullOrEmpty(str) == false)
            {
                CnaMultiFormatValue v = CnaValueArray[cam_no].CcuMfLook20CurrentFormat;
                v.m_value.m_num = status;
                v.m_value.m_name = str;
                v.m_value.m_permission = perm;
                v.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook20CurrentFormat = v;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfLook20CurrentFormat = CnaValueArray[cam_no].CcuMfLook20CurrentFormat.Valid(false);
            }


            status = -1;
            str = string.Empty;
            perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;


            if (new_ver)
            {
                // Output 19 feeds slot 21.
                status = GetCcuLookStatus(MultiFormatNewStatusType.MFN_OUTPUT19_STATUS);
                str = GetCcuLookStatusName(MultiFormatNewStatusType.MFN_OUTPUT19_STATUS, status);
            }

            if (string.IsNullOrEmpty(str) == false)
            {
                CnaMultiFormatValue v = CnaValueArray[cam_no].CcuMfLook21CurrentFormat;
                v.m_value.m_num = status;
                v.m_value.m_name = str;
                v.m_value.m_permission = perm;
                v.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook21CurrentFormat = v;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfLook21CurrentFormat = CnaValueArray[cam_no].CcuMfLook21CurrentFormat.Valid(false);
            }

            status = -1;
            str = string.Empty;
            perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;


            if (new_ver)
            {
                // Output 20 feeds slot 22 (20 + 2).
                status = GetCcuLookStatus(MultiFormatNewStatusType.MFN_OUTPUT20_STATUS);
                str = GetCcuLookStatusName(MultiFormatNewStatusType.MFN_OUTPUT20_STATUS, status);
            }

            if (string.IsNullOrEmpty(str) == false)
            {
                CnaMultiFormatValue v = CnaValueArray[cam_no].CcuMfLook22CurrentFormat;
                v.m_value.m_num = status;
                v.m_value.m_name = str;
                v.m_value.m_permission = perm;
                v.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook22CurrentFormat = v;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfLook22CurrentFormat = CnaValueArray[cam_no].CcuMfLook22CurrentFormat.Valid(false);
            }

            status = -1;
            str = string.Empty;
            perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Output 21 feeds slot 23.
                status = GetCcuLookStatus(MultiFormatNewStatusType.MFN_OUTPUT21_STATUS);
                str = GetCcuLookStatusName(MultiFormatNewStatusType.MFN_OUTPUT21_STATUS, status);
            }

            if (string.IsNullOrEmpty(str) == false)
            {
                CnaMultiFormatValue v = CnaValueArray[cam_no].CcuMfLook23CurrentFormat;
                v.m_value.m_num = status;
                v.m_value.m_name = str;
                v.m_value.m_permission = perm;
                v.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook23CurrentFormat = v;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfLook23CurrentFormat = CnaValueArray[cam_no].CcuMfLook23CurrentFormat.Valid(false);
            }

            status = -1;
            str = string.Empty;
            perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Output 22 feeds slot 24 (22 + 2).
                status = GetCcuLookStatus(MultiFormatNewStatusType.MFN_OUTPUT22_STATUS);
                str = GetCcuLookStatusName(MultiFormatNewStatusType.MFN_OUTPUT22_STATUS, status);
            }

            if (string.IsNullOrEmpty(str) == false)
            {
                CnaMultiFormatValue v = CnaValueArray[cam_no].CcuMfLook24CurrentFormat;
                v.m_value.m_num = status;
                v.m_value.m_name = str;
                v.m_value.m_permission = perm;
                v.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook24CurrentFormat = v;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfLook24CurrentFormat = CnaValueArray[cam_no].CcuMfLook24CurrentFormat.Valid(false);
            }

            status = -1;
            str = string.Empty;
            perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Output 23 feeds slot 25.
                status = GetCcuLookStatus(MultiFormatNewStatusType.MFN_OUTPUT23_STATUS);
                str = GetCcuLookStatusName(MultiFormatNewStatusType.MFN_OUTPUT23_STATUS, status);
            }

            if (string.IsNullOrEmpty(str) == false)
            {
                CnaMultiFormatValue v = CnaValueArray[cam_no].CcuMfLook25CurrentFormat;
                v.m_value.m_num = status;
                v.m_value.m_name = str;
                v.m_value.m_permission = perm;
                v.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook25CurrentFormat = v;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfLook25CurrentFormat = CnaValueArray[cam_no].CcuMfLook25CurrentFormat.Valid(false);
            }

            status = -1;
            str = string.Empty;
            perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;


            if (new_ver)
            {
                // Output 24 feeds slot 26 (24 + 2).
                status = GetCcuLookStatus(MultiFormatNewStatusType.MFN_OUTPUT24_STATUS);
                str = GetCcuLookStatusName(MultiFormatNewStatusType.MFN_OUTPUT24_STATUS, status);
            }

            if (string.IsNullOrEmpty(str) == false)
            {
                CnaMultiFormatValue v = CnaValueArray[cam_no].CcuMfLook26CurrentFormat;
                v.m_value.m_num = status;
                v.m_value.m_name = str;
                v.m_value.m_permission = perm;
                v.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook26CurrentFormat = v;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfLook26CurrentFormat = CnaValueArray[cam_no].CcuMfLook26CurrentFormat.Valid(false);
            }

            status = -1;
            str = string.Empty;
            perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Output 25 feeds slot 27.
                status = GetCcuLookStatus(MultiFormatNewStatusType.MFN_OUTPUT25_STATUS);
                str = GetCcuLookStatusName(MultiFormatNewStatusType.MFN_OUTPUT25_STATUS, status);
            }

            if (string.IsNullOrEmpty(str) == false)
            {
                CnaMultiFormatValue v = CnaValueArray[cam_no].CcuMfLook27CurrentFormat;
                v.m_value.m_num = status;
                v.m_value.m_name = str;
                v.m_value.m_permission = perm;
                v.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook27CurrentFormat = v;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfLook27CurrentFormat = CnaValueArray[cam_no].CcuMfLook27CurrentFormat.Valid(false);
            }


            status = -1;
            str = string.Empty;
            perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Output 26 feeds slot 28 (26 + 2).
                status = GetCcuLookStatus(MultiFormatNewStatusType.MFN_OUTPUT26_STATUS);
                str = GetCcuLookStatusName(MultiFormatNewStatusType.MFN_OUTPUT26_STATUS, status);
            }

            if (string.IsNullOrEmpty(str) == false)
            {
                CnaMultiFormatValue v = CnaValueArray[cam_no].CcuMfLook28CurrentFormat;
                v.m_value.m_num = status;
                v.m_value.m_name = str;
                v.m_value.m_permission = perm;
                v.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook28CurrentFormat = v;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfLook28CurrentFormat = CnaValueArray[cam_no].CcuMfLook28CurrentFormat.Valid(false);
            }

            status = -1;
            str = string.Empty;
            perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Output 27 feeds slot 29.
                status = GetCcuLookStatus(MultiFormatNewStatusType.MFN_OUTPUT27_STATUS);
                str = GetCcuLookStatusName(MultiFormatNewStatusType.MFN_OUTPUT27_STATUS, status);
            }

            if (string.IsNullOrEmpty(str) == false)
            {
                CnaMultiFormatValue v = CnaValueArray[cam_no].CcuMfLook29CurrentFormat;
                v.m_value.m_num = status;
                v.m_value.m_name = str;
                v.m_value.m_permission = perm;
                v.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook29CurrentFormat = v;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfLook29CurrentFormat = CnaValueArray[cam_no].CcuMfLook29CurrentFormat.Valid(false);
            }

            status = -1;
            str = string.Empty;
            perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Output 28 feeds slot 30 (28 + 2).
                status = GetCcuLookStatus(MultiFormatNewStatusType.MFN_OUTPUT28_STATUS);
                str = GetCcuLookStatusName(MultiFormatNewStatusType.MFN_OUTPUT28_STATUS, status);
            }

            if (string.IsNullOrEmpty(str) == false)
            {
                CnaMultiFormatValue v = CnaValueArray[cam_no].CcuMfLook30CurrentFormat;
                v.m_value.m_num = status;
                v.m_value.m_name = str;
                v.m_value.m_permission = perm;
                v.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook30CurrentFormat = v;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfLook30CurrentFormat = CnaValueArray[cam_no].CcuMfLook30CurrentFormat.Valid(false);
            }

            status = -1;
            str = string.Empty;
            perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Output 29 feeds slot 31.
                status = GetCcuLookStatus(MultiFormatNewStatusType.MFN_OUTPUT29_STATUS);
                str = GetCcuLookStatusName(MultiFormatNewStatusType.MFN_OUTPUT29_STATUS, status);
            }

            if (string.IsNullOrEmpty(str) == false)
            {
                CnaMultiFormatValue v = CnaValueArray[cam_no].CcuMfLook31CurrentFormat;
                v.m_value.m_num = status;
                v.m_value.m_name = str;
                v.m_value.m_permission = perm;
                v.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook31CurrentFormat = v;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfLook31CurrentFormat = CnaValueArray[cam_no].CcuMfLook31CurrentFormat.Valid(false);
            }


            status = -1;
            str = string.Empty;
            perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Output 30 feeds slot 32 (30 + 2).
                status = GetCcuLookStatus(MultiFormatNewStatusType.MFN_OUTPUT30_STATUS);
                str = GetCcuLookStatusName(MultiFormatNewStatusType.MFN_OUTPUT30_STATUS, status);
            }

            if (string.IsNullOrEmpty(str) == false)
            {
                CnaMultiFormatValue v = CnaValueArray[cam_no].CcuMfLook32CurrentFormat;
                v.m_value.m_num = status;
                v.m_value.m_name = str;
                v.m_value.m_permission = perm;
                v.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook32CurrentFormat = v;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfLook32CurrentFormat = CnaValueArray[cam_no].CcuMfLook32CurrentFormat.Valid(false);
            }

            status = -1;
            str = string.Empty;
            perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Output 31 feeds slot 33.
                status = GetCcuLookStatus(MultiFormatNewStatusType.MFN_OUTPUT31_STATUS);
                str = GetCcuLookStatusName(MultiFormatNewStatusType.MFN_OUTPUT31_STATUS, status);
            }

            if (string.IsNullOrEmpty(str) == false)
            {
                CnaMultiFormatValue v = CnaValueArray[cam_no].CcuMfLook33CurrentFormat;
                v.m_value.m_num = status;
                v.m_value.m_name = str;
                v.m_value.m_permission = perm;
                v.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook33CurrentFormat = v;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfLook33CurrentFormat = CnaValueArray[cam_no].CcuMfLook33CurrentFormat.Valid(false);
            }

            status = -1;
            str = string.Empty;
            perm = MultiFormatPermissionLevel.MF_PL_UNKNOWN;


            if (new_ver)
            {
                // Output 32 feeds slot 34, the last slot. Nothing is read or written after this
                // block, so the method returns once slot 34 is set.
                status = GetCcuLookStatus(MultiFormatNewStatusType.MFN_OUTPUT32_STATUS);
                str = GetCcuLookStatusName(MultiFormatNewStatusType.MFN_OUTPUT32_STATUS, status);
            }

            if (string.IsNullOrEmpty(str) == false)
            {
                // Slot 34 is stored in the same way as every other slot: number, name, an unknown
                // permission and the valid flag, written back in one assignment.
                CnaMultiFormatValue v = CnaValueArray[cam_no].CcuMfLook34CurrentFormat;
                v.m_value.m_num = status;
                v.m_value.m_name = str;
                v.m_value.m_permission = perm;
                v.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook34CurrentFormat = v;
            }
            else
            {
                // The last invalid path. With new_ver false the method ends here with all 34 slots
                // passed through Valid(false).
                CnaValueArray[cam_no].CcuMfLook34CurrentFormat = CnaValueArray[cam_no].CcuMfLook34CurrentFormat.Valid(false);
            }
        }
        #endregion
    }
}
