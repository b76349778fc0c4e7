/*
 * Refreshes, for one camera slot in CnaValueArray, the thirty-three current-format entries
 * BpuMfOetf1CurrentFormat through BpuMfOetf33CurrentFormat. UpdateBpuMfCurrentOetf runs one
 * identical block per entry. When new_ver is true, a block reads a status number with
 * GetBpuOetfStatus for one MultiFormat2StatusType and turns that number into a name with
 * GetBpuOetfStatusName. A non-empty name is then written into the entry together with the number
 * and an unknown permission level, and the entry is marked valid. An empty name, or new_ver being
 * false, replaces the entry with its own Valid(false) result instead.
 */
using System.ComponentModel;
using System.Windows;


namespace Telririx.Common.CnaClassLibrary
{
    public partial class Cnalib : INotifyPropertyChanged
    {
        /// <summary>
        /// cam_no is used only as the index into CnaValueArray, so it must address an existing
        /// element. With new_ver false, neither status getter is called: every name stays
        /// string.Empty and all thirty-three entries take their Valid(false) branch. With new_ver
        /// true, each entry is decided on its own, so one empty name invalidates only that entry.
        /// The method returns nothing; its results reach callers only through the stored
        /// properties.
        /// </summary>
        private void UpdateBpuMfCurrentOetf(int cam_no, bool new_ver)
        {
            ///OETF1/CAMERA_TRANSMIT
            int num1 = -1;
            // The empty default is what sends the block to invalidation: unless new_ver is true
            // and the lookup returns a non-empty name, the check below fails.
            string str1 = string.Empty;
            // No call in this method fetches a permission level, so this is the only permission
            // value the block can write.
            MultiFormatPermissionLevel pl1 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            // For new_ver false, num1 keeps -1 and str1 keeps string.Empty, and neither getter
            // runs.
            if (new_ver)
            {
                // OETF1 is the only entry fed from MF2_CAMERA_TRANSMIT. From OETF2 on, entry n
                // reads MF2_OUTPUT(n-1)_STATUS; for example, OETF2 reads OUTPUT1 and OETF33 reads
                // OUTPUT32.
                num1 = GetBpuOetfStatus(MultiFormat2StatusType.MF2_CAMERA_TRANSMIT);
                // The name lookup takes the number just read, so it must come after
                // GetBpuOetfStatus; in the other order, the lookup would be passed the -1 default.
                str1 = GetBpuOetfStatusName(MultiFormat2StatusType.MF2_CAMERA_TRANSMIT, num1);
            }

            // Validity is decided by the name alone, not by num1: a number whose name comes back
            // null or empty leads to the else branch, and the number is dropped.
            if (!string.IsNullOrEmpty(str1))
            {
                // The current value is read into a local, edited, and assigned back at the end, so
                // any fields of m_value not set here keep what the entry already held.
                CnaMultiFormatValue camMfValue = CnaValueArray[cam_no].BpuMfOetf1CurrentFormat;
                camMfValue.m_value.m_num = num1;
                camMfValue.m_value.m_name = str1;
                // Any permission already stored in the entry is overwritten with pl1, which is
                // still MF_PL_UNKNOWN at this point.
                camMfValue.m_value.m_permission = pl1;
                camMfValue.m_valid = true;
                // This write-back is the step that stores the result; until it runs, the edits
                // above exist only in the local camMfValue.
                CnaValueArray[cam_no].BpuMfOetf1CurrentFormat = camMfValue;
            }
            else
            {
                // On this path num1 and pl1 are unused, and the entry is replaced by the result of
                // calling Valid(false) on its current value.
                CnaValueArray[cam_no].BpuMfOetf1CurrentFormat = CnaValueArray[cam_no].BpuMfOetf1CurrentFormat.Valid(false);
            }

            ///OETF2/OUTPUT1_STATUS
            int num2 = -1;
            // Each block declares its own num, str and pl with a numbered name, so a value left
            // over from the OETF1 block cannot carry into this one.
            string str2 = string.Empty;
            MultiFormatPermissionLevel pl2 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver)
            {
                // OETF2 is the first entry read from an output status, one index behind its own
                // number: MF2_OUTPUT1_STATUS.
                num2 = GetBpuOetfStatus(MultiFormat2StatusType.MF2_OUTPUT1_STATUS);
                str2 = GetBpuOetfStatusName(MultiFormat2StatusType.MF2_OUTPUT1_STATUS, num2);
            }

            // Trace with new_ver true: if GetBpuOetfStatus(MF2_OUTPUT1_STATUS) returns some n and
            // the lookup gives a non-empty name, BpuMfOetf2CurrentFormat ends with m_num n, that
            // name, MF_PL_UNKNOWN and m_valid true.
            if (!string.IsNullOrEmpty(str2))
            {
                CnaMultiFormatValue camMfValue = CnaValueArray[cam_no].BpuMfOetf2CurrentFormat;
                camMfValue.m_value.m_num = num2;
                camMfValue.m_value.m_name = str2;
                camMfValue.m_value.m_permission = pl2;
                camMfValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfOetf2CurrentFormat = camMfValue;
            }
            else
            {
                // Only BpuMfOetf2CurrentFormat changes here; the OETF1 result stored just above
                // stays as it is.
                CnaValueArray[cam_no].BpuMfOetf2CurrentFormat = CnaValueArray[cam_no].BpuMfOetf2CurrentFormat.Valid(false);
            }

            ///OETF3/OUTPUT2_STATUS
            int num3 = -1;
            string str3 = string.Empty;
            MultiFormatPermissionLevel pl3 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver)
            {
                // The same status type, MF2_OUTPUT2_STATUS, is passed to both calls, so the name
                // is looked up for the type the number came from; a mismatch between the two lines
                // would pair one output's number with another's name table.
                num3 = GetBpuOetfStatus(MultiFormat2StatusType.MF2_OUTPUT2_STATUS);
                str3 = GetBpuOetfStatusName(MultiFormat2StatusType.MF2_OUTPUT2_STATUS, num3);
            }

            // Example with new_ver false: str3 is still string.Empty, the test fails, and
            // BpuMfOetf3CurrentFormat is replaced by its own Valid(false) result without any
            // status call.
            if (!string.IsNullOrEmpty(str3))
            {
                CnaMultiFormatValue camMfValue = CnaValueArray[cam_no].BpuMfOetf3CurrentFormat;
                camMfValue.m_value.m_num = num3;
                camMfValue.m_value.m_name = str3;
                camMfValue.m_value.m_permission = pl3;
                camMfValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfOetf3CurrentFormat = camMfValue;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfOetf3CurrentFormat = CnaValueArray[cam_no].BpuMfOetf3CurrentFormat.Valid(false);
            }

            ///OETF4/OUTPUT3_STATUS
            int num4 = -1;
            string str4 = string.Empty;
            MultiFormatPermissionLevel pl4 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver)
            {
                // OETF4 reads MF2_OUTPUT3_STATUS, following the offset-by-one pattern that holds
                // from OETF2 through OETF33.
                num4 = GetBpuOetfStatus(MultiFormat2StatusType.MF2_OUTPUT3_STATUS);
                str4 = GetBpuOetfStatusName(MultiFormat2StatusType.MF2_OUTPUT3_STATUS, num4);
            }

            if (!string.IsNullOrEmpty(str4))
            {
                // camMfValue is declared inside this if-block, which is why every block can reuse
                // the same local name without a clash.
                CnaMultiFormatValue camMfValue = CnaValueArray[cam_no].BpuMfOetf4CurrentFormat;
                camMfValue.m_value.m_num = num4;
                camMfValue.m_value.m_name = str4;
                camMfValue.m_value.m_permission = pl4;
                camMfValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfOetf4CurrentFormat = camMfValue;
            }
            else
            {
                // After this line the first four entries are settled, whatever the outcome of the
                // blocks that follow.
                CnaValueArray[cam_no].BpuMfOetf4CurrentFormat = CnaValueArray[cam_no].BpuMfOetf4CurrentFormat.Valid(false);
            }

            ///OETF5/OUTPUT4_STATUS
            int num5 = -1;
            string str5 = string.Empty;
            MultiFormatPermissionLevel pl5 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver)
            {
                // Nothing checks the returned number before it is passed on; any value, including
                // a negative one, goes straight into the name lookup for MF2_OUTPUT4_STATUS.
                num5 = GetBpuOetfStatus(MultiFormat2StatusType.MF2_OUTPUT4_STATUS);
                str5 = GetBpuOetfStatusName(MultiFormat2StatusType.MF2_OUTPUT4_STATUS, num5);
            }

            // string.IsNullOrEmpty tests for both null and empty, so a null name returned for
            // OETF5 invalidates the entry in the same way an empty one does.
            if (!string.IsNullOrEmpty(str5))
            {
                CnaMultiFormatValue camMfValue = CnaValueArray[cam_no].BpuMfOetf5CurrentFormat;
                camMfValue.m_value.m_num = num5;
                camMfValue.m_value.m_name = str5;
                camMfValue.m_value.m_permission = pl5;
                camMfValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfOetf5CurrentFormat = camMfValue;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfOetf5CurrentFormat = CnaValueArray[cam_no].BpuMfOetf5CurrentFormat.Valid(false);
            }

            ///OETF6/OUTPUT5_STATUS
            int num6 = -1;
            string str6 = string.Empty;
            MultiFormatPermissionLevel pl6 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver)
            {
                // If GetBpuOetfStatus or the name lookup throws here, nothing after it runs. OETF1
                // to OETF5 are already updated, while OETF6 and every later entry keep their
                // previous values.
                num6 = GetBpuOetfStatus(MultiFormat2StatusType.MF2_OUTPUT5_STATUS);
                str6 = GetBpuOetfStatusName(MultiFormat2StatusType.MF2_OUTPUT5_STATUS, num6);
            }

            if (!string.IsNullOrEmpty(str6))
            {
                CnaMultiFormatValue camMfValue = CnaValueArray[cam_no].BpuMfOetf6CurrentFormat;
                camMfValue.m_value.m_num = num6;
                camMfValue.m_value.m_name = str6;
                // pl6 is written exactly as it was initialised, so a valid OETF6 entry carries
                // MF_PL_UNKNOWN.
                camMfValue.m_value.m_permission = pl6;
                camMfValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfOetf6CurrentFormat = camMfValue;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfOetf6CurrentFormat = CnaValueArray[cam_no].BpuMfOetf6CurrentFormat.Valid(false);
            }

            ///OETF7/OUTPUT6_STATUS
            int num7 = -1;
            string str7 = string.Empty;
            MultiFormatPermissionLevel pl7 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            // new_ver is tested again in every block, but it is a parameter that the method never
            // assigns, so all thirty-three blocks take the same side of this test.
            if (new_ver)
            {
                num7 = GetBpuOetfStatus(MultiFormat2StatusType.MF2_OUTPUT6_STATUS);
                str7 = GetBpuOetfStatusName(MultiFormat2StatusType.MF2_OUTPUT6_STATUS, num7);
            }

            // Example: if the lookup for MF2_OUTPUT6_STATUS yields a non-empty name, OETF7 is
            // marked valid even when an earlier block invalidated its own entry; the blocks do not
            // depend on each other's results.
            if (!string.IsNullOrEmpty(str7))
            {
                CnaMultiFormatValue camMfValue = CnaValueArray[cam_no].BpuMfOetf7CurrentFormat;
                camMfValue.m_value.m_num = num7;
                camMfValue.m_value.m_name = str7;
                camMfValue.m_value.m_permission = pl7;
                camMfValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfOetf7CurrentFormat = camMfValue;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfOetf7CurrentFormat = CnaValueArray[cam_no].BpuMfOetf7CurrentFormat.Valid(false);
            }

            ///OETF8/OUTPUT7_STATUS
            int num8 = -1;
            string str8 = string.Empty;
            MultiFormatPermissionLevel pl8 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver)
            {
                // OETF8 reads MF2_OUTPUT7_STATUS.
                num8 = GetBpuOetfStatus(MultiFormat2StatusType.MF2_OUTPUT7_STATUS);
                str8 = GetBpuOetfStatusName(MultiFormat2StatusType.MF2_OUTPUT7_STATUS, num8);
            }

            if (!string.IsNullOrEmpty(str8))
            {
                CnaMultiFormatValue camMfValue = CnaValueArray[cam_no].BpuMfOetf8CurrentFormat;
                camMfValue.m_value.m_num = num8;
                camMfValue.m_value.m_name = str8;
                camMfValue.m_value.m_permission = pl8;
                camMfValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfOetf8CurrentFormat = camMfValue;
            }
            else
            {
                // The Valid(false) result is assigned back, not discarded; calling Valid alone
                // without the assignment would leave BpuMfOetf8CurrentFormat unchanged in the
                // array.
                CnaValueArray[cam_no].BpuMfOetf8CurrentFormat = CnaValueArray[cam_no].BpuMfOetf8CurrentFormat.Valid(false);
            }

            ///OETF9/OUTPUT8_STATUS
            int num9 = -1;
            string str9 = string.Empty;
            MultiFormatPermissionLevel pl9 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver)
            {
                // OETF9 reads MF2_OUTPUT8_STATUS. The two calls sit next to each other, so no
                // other block's call runs between reading num9 and looking up its name.
                num9 = GetBpuOetfStatus(MultiFormat2StatusType.MF2_OUTPUT8_STATUS);
                str9 = GetBpuOetfStatusName(MultiFormat2StatusType.MF2_OUTPUT8_STATUS, num9);
            }

            if (!string.IsNullOrEmpty(str9))
            {
                // The local starts from BpuMfOetf9CurrentFormat as stored, so the four assignments
                // below are the only changes this block makes to it.
                CnaMultiFormatValue camMfValue = CnaValueArray[cam_no].BpuMfOetf9CurrentFormat;
                camMfValue.m_value.m_num = num9;
                camMfValue.m_value.m_name = str9;
                camMfValue.m_value.m_permission = pl9;
                camMfValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfOetf9CurrentFormat = camMfValue;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfOetf9CurrentFormat = CnaValueArray[cam_no].BpuMfOetf9CurrentFormat.Valid(false);
            }

            ///OETF10/OUTPUT9_STATUS
            int num10 = -1;
            string str10 = string.Empty;
            MultiFormatPermissionLevel pl10 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver)
            {
                // OETF10 reads MF2_OUTPUT9_STATUS, which keeps the number in the property name one
                // above the number in the status type.
                num10 = GetBpuOetfStatus(MultiFormat2StatusType.MF2_OUTPUT9_STATUS);
                str10 = GetBpuOetfStatusName(MultiFormat2StatusType.MF2_OUTPUT9_STATUS, num10);
            }

            if (!string.IsNullOrEmpty(str10))
            {
                CnaMultiFormatValue camMfValue = CnaValueArray[cam_no].BpuMfOetf10CurrentFormat;
                camMfValue.m_value.m_num = num10;
                camMfValue.m_value.m_name = str10;
                camMfValue.m_value.m_permission = pl10;
                camMfValue.m_valid = true;
                // m_valid becomes true only on this path. Reaching it requires new_ver to be true
                // and str10 to be non-empty.
                CnaValueArray[cam_no].BpuMfOetf10CurrentFormat = camMfValue;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfOetf10CurrentFormat = CnaValueArray[cam_no].BpuMfOetf10CurrentFormat.Valid(false);
            }

            ///OETF11/OUTPUT10_STATUS
            int num11 = -1;
            string str11 = string.Empty;
            MultiFormatPermissionLevel pl11 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver)
            {
                // From OETF11 onward the status number has two digits: this block reads
                // MF2_OUTPUT10_STATUS.
                num11 = GetBpuOetfStatus(MultiFormat2StatusType.MF2_OUTPUT10_STATUS);
                str11 = GetBpuOetfStatusName(MultiFormat2StatusType.MF2_OUTPUT10_STATUS, num11);
            }

            if (!string.IsNullOrEmpty(str11))
            {
                CnaMultiFormatValue camMfValue = CnaValueArray[cam_no].BpuMfOetf11CurrentFormat;
                camMfValue.m_value.m_num = num11;
                camMfValue.m_value.m_name = str11;
                camMfValue.m_value.m_permission = pl11;
                camMfValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfOetf11CurrentFormat = camMfValue;
            }
            else
            {
                // A failed lookup for OETF11 does not reset its stored number or name here; it
                // only applies Valid(false) to the value as it stands.
                CnaValueArray[cam_no].BpuMfOetf11CurrentFormat = CnaValueArray[cam_no].BpuMfOetf11CurrentFormat.Valid(false);
            }

            ///OETF12/OUTPUT11_STATUS
            int num12 = -1;
            string str12 = string.Empty;
            MultiFormatPermissionLevel pl12 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver)
            {
                // OETF12 reads MF2_OUTPUT11_STATUS.
                num12 = GetBpuOetfStatus(MultiFormat2StatusType.MF2_OUTPUT11_STATUS);
                str12 = GetBpuOetfStatusName(MultiFormat2StatusType.MF2_OUTPUT11_STATUS, num12);
            }

            // Trace with new_ver true: if the lookup yields an empty string, num12 is ignored and
            // BpuMfOetf12CurrentFormat goes through Valid(false), just as it would with new_ver
            // false.
            if (!string.IsNullOrEmpty(str12))
            {
                CnaMultiFormatValue camMfValue = CnaValueArray[cam_no].BpuMfOetf12CurrentFormat;
                camMfValue.m_value.m_num = num12;
                camMfValue.m_value.m_name = str12;
                camMfValue.m_value.m_permission = pl12;
                camMfValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfOetf12CurrentFormat = camMfValue;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfOetf12CurrentFormat = CnaValueArray[cam_no].BpuMfOetf12CurrentFormat.Valid(false);
            }

            ///OETF13/OUTPUT12_STATUS
            int num13 = -1;
            string str13 = string.Empty;
            MultiFormatPermissionLevel pl13 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver)
            {
                // OETF13 reads MF2_OUTPUT12_STATUS.
                num13 = GetBpuOetfStatus(MultiFormat2StatusType.MF2_OUTPUT12_STATUS);
                str13 = GetBpuOetfStatusName(MultiFormat2StatusType.MF2_OUTPUT12_STATUS, num13);
            }

            if (!string.IsNullOrEmpty(str13))
            {
                CnaMultiFormatValue camMfValue = CnaValueArray[cam_no].BpuMfOetf13CurrentFormat;
                camMfValue.m_value.m_num = num13;
                camMfValue.m_value.m_name = str13;
                camMfValue.m_value.m_permission = pl13;
                camMfValue.m_valid = true;
                // Writing each entry back as soon as it is decided means a failure in a later
                // block cannot undo OETF13.
                CnaValueArray[cam_no].BpuMfOetf13CurrentFormat = camMfValue;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfOetf13CurrentFormat = CnaValueArray[cam_no].BpuMfOetf13CurrentFormat.Valid(false);
            }

            ///OETF14/OUTPUT13_STATUS
            int num14 = -1;
            string str14 = string.Empty;
            MultiFormatPermissionLevel pl14 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver)
            {
                // OETF14 reads MF2_OUTPUT13_STATUS.
                num14 = GetBpuOetfStatus(MultiFormat2StatusType.MF2_OUTPUT13_STATUS);
                str14 = GetBpuOetfStatusName(MultiFormat2StatusType.MF2_OUTPUT13_STATUS, num14);
            }

            if (!string.IsNullOrEmpty(str14))
            {
                CnaMultiFormatValue camMfValue = CnaValueArray[cam_no].BpuMfOetf14CurrentFormat;
                camMfValue.m_value.m_num = num14;
                camMfValue.m_value.m_name = str14;
                camMfValue.m_value.m_permission = pl14;
                camMfValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfOetf14CurrentFormat = camMfValue;
            }
            else
            {
                // Like every else branch in this method, this one needs no status data; it works
                // only from the entry already in CnaValueArray[cam_no].
                CnaValueArray[cam_no].BpuMfOetf14CurrentFormat = CnaValueArray[cam_no].BpuMfOetf14CurrentFormat.Valid(false);
            }

            ///OETF15/OUTPUT14_STATUS
            int num15 = -1;
            string str15 = string.Empty;
            MultiFormatPermissionLevel pl15 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver)
            {
                // OETF15 reads MF2_OUTPUT14_STATUS. Adding an entry means adding a block in this
                // same shape, with its own numbered locals and a matching type in both calls.
                num15 = GetBpuOetfStatus(MultiFormat2StatusType.MF2_OUTPUT14_STATUS);
                str15 = GetBpuOetfStatusName(MultiFormat2StatusType.MF2_OUTPUT14_STATUS, num15);
            }

            if (!string.IsNullOrEmpty(str15))
            {
                CnaMultiFormatValue camMfValue = CnaValueArray[cam_no].BpuMfOetf15CurrentFormat;
                camMfValue.m_value.m_num = num15;
                camMfValue.m_value.m_name = str15;
                camMfValue.m_value.m_permission = pl15;
                camMfValue.m_valid = true;
                // The number, name, permission and validity all land in BpuMfOetf15CurrentFormat
                // in one assignment, after every field of the local has been set.
                CnaValueArray[cam_no].BpuMfOetf15CurrentFormat = camMfValue;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfOetf15CurrentFormat = CnaValueArray[cam_no].BpuMfOetf15CurrentFormat.Valid(false);
            }

            ///OETF16/OUTPUT15_STATUS
            int num16 = -1;
            string str16 = string.Empty;
            MultiFormatPermissionLevel pl16 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver)
            {
                // OETF16 reads MF2_OUTPUT15_STATUS.
                num16 = GetBpuOetfStatus(MultiFormat2StatusType.MF2_OUTPUT15_STATUS);
                str16 = GetBpuOetfStatusName(MultiFormat2StatusType.MF2_OUTPUT15_STATUS, num16);
            }

            // Example with new_ver false: str16 stays string.Empty, so OETF16 is invalidated even
            // if the output would have reported a status.
            if (!string.IsNullOrEmpty(str16))
            {
                CnaMultiFormatValue camMfValue = CnaValueArray[cam_no].BpuMfOetf16CurrentFormat;
                camMfValue.m_value.m_num = num16;
                camMfValue.m_value.m_name = str16;
                camMfValue.m_value.m_permission = pl16;
                camMfValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfOetf16CurrentFormat = camMfValue;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfOetf16CurrentFormat = CnaValueArray[cam_no].BpuMfOetf16CurrentFormat.Valid(false);
            }

            ///OETF17/OUTPUT16_STATUS
            int num17 = -1;
            string str17 = string.Empty;
            MultiFormatPermissionLevel pl17 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver)
            {
                // OETF17 reads MF2_OUTPUT16_STATUS.
                num17 = GetBpuOetfStatus(MultiFormat2StatusType.MF2_OUTPUT16_STATUS);
                str17 = GetBpuOetfStatusName(MultiFormat2StatusType.MF2_OUTPUT16_STATUS, num17);
            }

            if (!string.IsNullOrEmpty(str17))
            {
                CnaMultiFormatValue camMfValue = CnaValueArray[cam_no].BpuMfOetf17CurrentFormat;
                camMfValue.m_value.m_num = num17;
                camMfValue.m_value.m_name = str17;
                camMfValue.m_value.m_permission = pl17;
                camMfValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfOetf17CurrentFormat = camMfValue;
            }
            else
            {
                // Both this branch and the valid branch write to BpuMfOetf17CurrentFormat, so
                // every call replaces the stored entry one way or the other.
                CnaValueArray[cam_no].BpuMfOetf17CurrentFormat = CnaValueArray[cam_no].BpuMfOetf17CurrentFormat.Valid(false);
            }

            ///OETF18/OUTPUT17_STATUS
            int num18 = -1;
            string str18 = string.Empty;
            MultiFormatPermissionLevel pl18 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver)
            {
                // OETF18 reads MF2_OUTPUT17_STATUS.
                num18 = GetBpuOetfStatus(MultiFormat2StatusType.MF2_OUTPUT17_STATUS);
                str18 = GetBpuOetfStatusName(MultiFormat2StatusType.MF2_OUTPUT17_STATUS, num18);
            }

            if (!string.IsNullOrEmpty(str18))
            {
                CnaMultiFormatValue camMfValue = CnaValueArray[cam_no].BpuMfOetf18CurrentFormat;
                camMfValue.m_value.m_num = num18;
                camMfValue.m_value.m_name = str18;
                camMfValue.m_value.m_permission = pl18;
                camMfValue.m_valid = true;
                // The property index in this assignment must match the one read into camMfValue
                // above; writing to a different OETF would copy this entry's older fields into it.
                CnaValueArray[cam_no].BpuMfOetf18CurrentFormat = camMfValue;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfOetf18CurrentFormat = CnaValueArray[cam_no].BpuMfOetf18CurrentFormat.Valid(false);
            }

            ///OETF19/OUTPUT18_STATUS
            int num19 = -1;
            string str19 = string.Empty;
            MultiFormatPermissionLevel pl19 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver)
            {
                // OETF19 reads MF2_OUTPUT18_STATUS.
                num19 = GetBpuOetfStatus(MultiFormat2StatusType.MF2_OUTPUT18_STATUS);
                str19 = GetBpuOetfStatusName(MultiFormat2StatusType.MF2_OUTPUT18_STATUS, num19);
            }

            // A name consisting only of spaces passes this test, because string.IsNullOrEmpty does
            // not treat whitespace as empty.
            if (!string.IsNullOrEmpty(str19))
            {
                CnaMultiFormatValue camMfValue = CnaValueArray[cam_no].BpuMfOetf19CurrentFormat;
                camMfValue.m_value.m_num = num19;
                camMfValue.m_value.m_name = str19;
                camMfValue.m_value.m_permission = pl19;
                camMfValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfOetf19CurrentFormat = camMfValue;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfOetf19CurrentFormat = CnaValueArray[cam_no].BpuMfOetf19CurrentFormat.Valid(false);
            }

            ///OETF20/OUTPUT19_STATUS
            int num20 = -1;
            string str20 = string.Empty;
            MultiFormatPermissionLevel pl20 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver)
            {
                // OETF20 reads MF2_OUTPUT19_STATUS.
                num20 = GetBpuOetfStatus(MultiFormat2StatusType.MF2_OUTPUT19_STATUS);
                str20 = GetBpuOetfStatusName(MultiFormat2StatusType.MF2_OUTPUT19_STATUS, num20);
            }

            if (!string.IsNullOrEmpty(str20))
            {
                CnaMultiFormatValue camMfValue = CnaValueArray[cam_no].BpuMfOetf20CurrentFormat;
                camMfValue.m_value.m_num = num20;
                camMfValue.m_value.m_name = str20;
                camMfValue.m_value.m_permission = pl20;
                camMfValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfOetf20CurrentFormat = camMfValue;
            }
            else
            {
                // With new_ver false, the else branch is reached for OETF20 without a single
                // getter call, as it is for every entry.
                CnaValueArray[cam_no].BpuMfOetf20CurrentFormat = CnaValueArray[cam_no].BpuMfOetf20CurrentFormat.Valid(false);
            }

            ///OETF21/OUTPUT20_STATUS
            int num21 = -1;
            string str21 = string.Empty;
            MultiFormatPermissionLevel pl21 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver)
            {
                // OETF21 reads MF2_OUTPUT20_STATUS.
                num21 = GetBpuOetfStatus(MultiFormat2StatusType.MF2_OUTPUT20_STATUS);
                str21 = GetBpuOetfStatusName(MultiFormat2StatusType.MF2_OUTPUT20_STATUS, num21);
            }

            if (!string.IsNullOrEmpty(str21))
            {
                CnaMultiFormatValue camMfValue = CnaValueArray[cam_no].BpuMfOetf21CurrentFormat;
                camMfValue.m_value.m_num = num21;
                camMfValue.m_value.m_name = str21;
                camMfValue.m_value.m_permission = pl21;
                camMfValue.m_valid = true;
                // Once stored, OETF21 keeps m_valid true until a later call to this method takes
                // its else branch.
                CnaValueArray[cam_no].BpuMfOetf21CurrentFormat = camMfValue;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfOetf21CurrentFormat = CnaValueArray[cam_no].BpuMfOetf21CurrentFormat.Valid(false);
            }
            ///OETF22/OUTPUT21_STATUS
            int num22 = -1;
            string str22 = string.Empty;
            MultiFormatPermissionLevel pl22 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver)
            {
                // OETF22 reads MF2_OUTPUT21_STATUS.
                num22 = GetBpuOetfStatus(MultiFormat2StatusType.MF2_OUTPUT21_STATUS);
                str22 = GetBpuOetfStatusName(MultiFormat2StatusType.MF2_OUTPUT21_STATUS, num22);
            }

            // The test uses str22, declared for this block; using another block's string here
            // would decide OETF22 from the wrong output.
            if (!string.IsNullOrEmpty(str22))
            {
                CnaMultiFormatValue camMfValue = CnaValueArray[cam_no].BpuMfOetf22CurrentFormat;
                camMfValue.m_value.m_num = num22;
                camMfValue.m_value.m_name = str22;
                camMfValue.m_value.m_permission = pl22;
                camMfValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfOetf22CurrentFormat = camMfValue;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfOetf22CurrentFormat = CnaValueArray[cam_no].BpuMfOetf22CurrentFormat.Valid(false);
            }
            ///OETF23/OUTPUT22_STATUS
            int num23 = -1;
            string str23 = string.Empty;
            MultiFormatPermissionLevel pl23 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver)
            {
                // OETF23 reads MF2_OUTPUT22_STATUS.
                num23 = GetBpuOetfStatus(MultiFormat2StatusType.MF2_OUTPUT22_STATUS);
                str23 = GetBpuOetfStatusName(MultiFormat2StatusType.MF2_OUTPUT22_STATUS, num23);
            }

            if (!string.IsNullOrEmpty(str23))
            {
                CnaMultiFormatValue camMfValue = CnaValueArray[cam_no].BpuMfOetf23CurrentFormat;
                camMfValue.m_value.m_num = num23;
                camMfValue.m_value.m_name = str23;
                camMfValue.m_value.m_permission = pl23;
                camMfValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfOetf23CurrentFormat = camMfValue;
            }
            else
            {
                // An invalidated OETF23 entry still sits in the array; only what Valid(false)
                // returns replaces it.
                CnaValueArray[cam_no].BpuMfOetf23CurrentFormat = CnaValueArray[cam_no].BpuMfOetf23CurrentFormat.Valid(false);
            }
            ///OETF24/OUTPUT23_STATUS
            int num24 = -1;
            string str24 = string.Empty;
            MultiFormatPermissionLevel pl24 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver)
            {
                // OETF24 reads MF2_OUTPUT23_STATUS.
                num24 = GetBpuOetfStatus(MultiFormat2StatusType.MF2_OUTPUT23_STATUS);
                str24 = GetBpuOetfStatusName(MultiFormat2StatusType.MF2_OUTPUT23_STATUS, num24);
            }

            if (!string.IsNullOrEmpty(str24))
            {
                CnaMultiFormatValue camMfValue = CnaValueArray[cam_no].BpuMfOetf24CurrentFormat;
                camMfValue.m_value.m_num = num24;
                camMfValue.m_value.m_name = str24;
                camMfValue.m_value.m_permission = pl24;
                camMfValue.m_valid = true;
                // After this assignment, OETF24's m_num holds the value returned for
                // MF2_OUTPUT23_STATUS, not the -1 default, because this path runs only after the
                // getter has assigned num24.
                CnaValueArray[cam_no].BpuMfOetf24CurrentFormat = camMfValue;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfOetf24CurrentFormat = CnaValueArray[cam_no].BpuMfOetf24CurrentFormat.Valid(false);
            }
            ///OETF25/OUTPUT24_STATUS
            int num25 = -1;
            string str25 = string.Empty;
            MultiFormatPermissionLevel pl25 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver)
            {
                // OETF25 reads MF2_OUTPUT24_STATUS.
                num25 = GetBpuOetfStatus(MultiFormat2StatusType.MF2_OUTPUT24_STATUS);
                str25 = GetBpuOetfStatusName(MultiFormat2StatusType.MF2_OUTPUT24_STATUS, num25);
            }

            // Trace with new_ver true: GetBpuOetfStatus(MF2_OUTPUT24_STATUS) gives num25,
            // GetBpuOetfStatusName(MF2_OUTPUT24_STATUS, num25) gives str25, and this test picks
            // the branch from str25 only.
            if (!string.IsNullOrEmpty(str25))
            {
                CnaMultiFormatValue camMfValue = CnaValueArray[cam_no].BpuMfOetf25CurrentFormat;
                camMfValue.m_value.m_num = num25;
                camMfValue.m_value.m_name = str25;
                camMfValue.m_value.m_permission = pl25;
                camMfValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfOetf25CurrentFormat = camMfValue;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfOetf25CurrentFormat = CnaValueArray[cam_no].BpuMfOetf25CurrentFormat.Valid(false);
            }
            ///OETF26/OUTPUT25_STATUS
            int num26 = -1;
            string str26 = string.Empty;
            MultiFormatPermissionLevel pl26 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver)
            {
                // OETF26 reads MF2_OUTPUT25_STATUS.
                num26 = GetBpuOetfStatus(MultiFormat2StatusType.MF2_OUTPUT25_STATUS);
                str26 = GetBpuOetfStatusName(MultiFormat2StatusType.MF2_OUTPUT25_STATUS, num26);
            }

            if (!string.IsNullOrEmpty(str26))
            {
                CnaMultiFormatValue camMfValue = CnaValueArray[cam_no].BpuMfOetf26CurrentFormat;
                camMfValue.m_value.m_num = num26;
                camMfValue.m_value.m_name = str26;
                camMfValue.m_value.m_permission = pl26;
                camMfValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfOetf26CurrentFormat = camMfValue;
            }
            else
            {
                // Only OETF26 is affected here; the entries stored by the twenty-five blocks above
                // are already final for this call.
                CnaValueArray[cam_no].BpuMfOetf26CurrentFormat = CnaValueArray[cam_no].BpuMfOetf26CurrentFormat.Valid(false);
            }

            ///OETF27/OUTPUT26_STATUS
            int num27 = -1;
            string str27 = string.Empty;
            MultiFormatPermissionLevel pl27 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver)
            {
                // OETF27 reads MF2_OUTPUT26_STATUS.
                num27 = GetBpuOetfStatus(MultiFormat2StatusType.MF2_OUTPUT26_STATUS);
                str27 = GetBpuOetfStatusName(MultiFormat2StatusType.MF2_OUTPUT26_STATUS, num27);
            }

            if (!string.IsNullOrEmpty(str27))
            {
                CnaMultiFormatValue camMfValue = CnaValueArray[cam_no].BpuMfOetf27CurrentFormat;
                camMfValue.m_value.m_num = num27;
                camMfValue.m_value.m_name = str27;
                camMfValue.m_value.m_permission = pl27;
                camMfValue.m_valid = true;
                // The stored entry now pairs num27 with str27, both obtained from
                // MF2_OUTPUT26_STATUS in this call.
                CnaValueArray[cam_no].BpuMfOetf27CurrentFormat = camMfValue;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfOetf27CurrentFormat = CnaValueArray[cam_no].BpuMfOetf27CurrentFormat.Valid(false);
            }
            ///OETF28/OUTPUT27_STATUS
            int num28 = -1;
            string str28 = string.Empty;
            MultiFormatPermissionLevel pl28 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver)
            {
                // OETF28 reads MF2_OUTPUT27_STATUS.
                num28 = GetBpuOetfStatus(MultiFormat2StatusType.MF2_OUTPUT27_STATUS);
                str28 = GetBpuOetfStatusName(MultiFormat2StatusType.MF2_OUTPUT27_STATUS, num28);
            }

            if (!string.IsNullOrEmpty(str28))
            {
                CnaMultiFormatValue camMfValue = CnaValueArray[cam_no].BpuMfOetf28CurrentFormat;
                camMfValue.m_value.m_num = num28;
                camMfValue.m_value.m_name = str28;
                camMfValue.m_value.m_permission = pl28;
                camMfValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfOetf28CurrentFormat = camMfValue;
            }
            else
            {
                // Because this block has no return or break, control always continues to OETF29
                // after either branch.
                CnaValueArray[cam_no].BpuMfOetf28CurrentFormat = CnaValueArray[cam_no].BpuMfOetf28CurrentFormat.Valid(false);
            }
            ///OETF29/OUTPUT28_STATUS
            int num29 = -1;
            string str29 = string.Empty;
            MultiFormatPermissionLevel pl29 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver)
            {
                // OETF29 reads MF2_OUTPUT28_STATUS.
                num29 = GetBpuOetfStatus(MultiFormat2StatusType.MF2_OUTPUT28_STATUS);
                str29 = GetBpuOetfStatusName(MultiFormat2StatusType.MF2_OUTPUT28_STATUS, num29);
            }

            // Example: a non-empty name for MF2_OUTPUT28_STATUS sets BpuMfOetf29CurrentFormat
            // valid with pl29, which is MF_PL_UNKNOWN.
            if (!string.IsNullOrEmpty(str29))
            {
                CnaMultiFormatValue camMfValue = CnaValueArray[cam_no].BpuMfOetf29CurrentFormat;
                camMfValue.m_value.m_num = num29;
                camMfValue.m_value.m_name = str29;
                camMfValue.m_value.m_permission = pl29;
                camMfValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfOetf29CurrentFormat = camMfValue;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfOetf29CurrentFormat = CnaValueArray[cam_no].BpuMfOetf29CurrentFormat.Valid(false);
            }
            ///OETF30/OUTPUT29_STATUS
            int num30 = -1;
            string str30 = string.Empty;
            MultiFormatPermissionLevel pl30 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver)
            {
                // OETF30 reads MF2_OUTPUT29_STATUS.
                num30 = GetBpuOetfStatus(MultiFormat2StatusType.MF2_OUTPUT29_STATUS);
                str30 = GetBpuOetfStatusName(MultiFormat2StatusType.MF2_OUTPUT29_STATUS, num30);
            }

            if (!string.IsNullOrEmpty(str30))
            {
                CnaMultiFormatValue camMfValue = CnaValueArray[cam_no].BpuMfOetf30CurrentFormat;
                camMfValue.m_value.m_num = num30;
                camMfValue.m_value.m_name = str30;
                camMfValue.m_value.m_permission = pl30;
                camMfValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfOetf30CurrentFormat = camMfValue;
            }
            else
            {
                // Both branches index CnaValueArray with the same cam_no, so one call never
                // changes another camera slot.
                CnaValueArray[cam_no].BpuMfOetf30CurrentFormat = CnaValueArray[cam_no].BpuMfOetf30CurrentFormat.Valid(false);
            }
            ///OETF31/OUTPUT30_STATUS
            int num31 = -1;
            string str31 = string.Empty;
            MultiFormatPermissionLevel pl31 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver)
            {
                // OETF31 reads MF2_OUTPUT30_STATUS.
                num31 = GetBpuOetfStatus(MultiFormat2StatusType.MF2_OUTPUT30_STATUS);
                str31 = GetBpuOetfStatusName(MultiFormat2StatusType.MF2_OUTPUT30_STATUS, num31);
            }

            if (!string.IsNullOrEmpty(str31))
            {
                CnaMultiFormatValue camMfValue = CnaValueArray[cam_no].BpuMfOetf31CurrentFormat;
                camMfValue.m_value.m_num = num31;
                camMfValue.m_value.m_name = str31;
                camMfValue.m_value.m_permission = pl31;
                camMfValue.m_valid = true;
                // Each valid branch assigns the whole local back, so the number, name, permission
                // and validity reach the array together.
                CnaValueArray[cam_no].BpuMfOetf31CurrentFormat = camMfValue;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfOetf31CurrentFormat = CnaValueArray[cam_no].BpuMfOetf31CurrentFormat.Valid(false);
            }
            ///OETF32/OUTPUT31_STATUS
            int num32 = -1;
            string str32 = string.Empty;
            MultiFormatPermissionLevel pl32 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver)
            {
                // OETF32 reads MF2_OUTPUT31_STATUS.
                num32 = GetBpuOetfStatus(MultiFormat2StatusType.MF2_OUTPUT31_STATUS);
                str32 = GetBpuOetfStatusName(MultiFormat2StatusType.MF2_OUTPUT31_STATUS, num32);
            }

            if (!string.IsNullOrEmpty(str32))
            {
                CnaMultiFormatValue camMfValue = CnaValueArray[cam_no].BpuMfOetf32CurrentFormat;
                camMfValue.m_value.m_num = num32;
                camMfValue.m_value.m_name = str32;
                camMfValue.m_value.m_permission = pl32;
                camMfValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfOetf32CurrentFormat = camMfValue;
            }
            else
            {
                // Together with the matching branch for every other entry, this makes new_ver
                // false leave all thirty-three entries invalidated.
                CnaValueArray[cam_no].BpuMfOetf32CurrentFormat = CnaValueArray[cam_no].BpuMfOetf32CurrentFormat.Valid(false);
            }
            ///OETF33/OUTPUT32_STATUS
            int num33 = -1;
            string str33 = string.Empty;
            MultiFormatPermissionLevel pl33 = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver)
            {
                // OETF33, the last entry, reads MF2_OUTPUT32_STATUS, the highest output status
                // used in this method.
                num33 = GetBpuOetfStatus(MultiFormat2StatusType.MF2_OUTPUT32_STATUS);
                str33 = GetBpuOetfStatusName(MultiFormat2StatusType.MF2_OUTPUT32_STATUS, num33);
            }

            // With a non-empty str33, this is the final write of the method; after it, every entry
            // for cam_no has been replaced once.
            if (!string.IsNullOrEmpty(str33))
            {
                CnaMultiFormatValue camMfValue = CnaValueArray[cam_no].BpuMfOetf33CurrentFormat;
                camMfValue.m_value.m_num = num33;
                camMfValue.m_value.m_name = str33;
                camMfValue.m_value.m_permission = pl33;
                camMfValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfOetf33CurrentFormat = camMfValue;
            }
            else
            {
                // This is the last step of the method. After it, each of the thirty-three entries
                // holds either a fresh valid value or the result of its own Valid(false).
                CnaValueArray[cam_no].BpuMfOetf33CurrentFormat = CnaValueArray[cam_no].BpuMfOetf33CurrentFormat.Valid(false);
            }
        }
    }       //  end Cnalib
}
