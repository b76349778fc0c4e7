
/*
 * Refreshes the per-camera multi-format current-format entries in CnaValueArray for two families,
 * OETF and color space, with 34 slots each. Slot 1 comes from the system status, slot 2 from the
 * camera-transmit status, and slots 3 to 34 from output statuses 1 to 32. When new_ver is true,
 * each slot first fetches a status number for its status type, then passes that type and number to
 * a name lookup. A non-empty name makes the slot valid with that number and name; an empty name
 * makes it invalid through Valid(false). When new_ver is false no status is read and every slot is
 * set invalid. The OETF pass writes each slot inline, the color-space pass routes every slot
 * through one helper, and permission is always stored as MF_PL_UNKNOWN.
 */
namespace Telririx.Common.CnaClassLibrary
{
    public partial class Cnalib
    {
        #region CcuMultiFormat

        /// <summary>
        /// Rewrites all 34 OETF current-format entries of camera cam_no, which must be a valid
        /// index into CnaValueArray. The status getters take only the status type, so cam_no only
        /// selects which entry receives each result. Every block below follows one pattern: start
        /// from -1 and an empty name, fill both only when new_ver is true, then set the entry valid
        /// or invalid by the name alone. The blocks run in slot order and none reads another's
        /// result.
        /// </summary>
        private void UpdateCcuMfCurrentOetf(int cam_no, bool new_ver)
        {
            // OETF video format 1
            int oetf1_num = -1;
            // An empty name is the no-format marker. It stays empty when new_ver is false, and the
            // later IsNullOrEmpty test treats a null lookup result the same way.
            string oetf1_name = string.Empty;
            // Permission is never queried, so every slot that becomes valid carries MF_PL_UNKNOWN.
            var oetf1_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            // With new_ver false the fetch is skipped, so num stays -1 and name stays empty, and
            // slot 1 ends up invalid without any status call.
            if (new_ver)
            {
                // The number must be fetched first because the name lookup on the next line is
                // keyed by both the status type and this number.
                oetf1_num = GetCcuOetfStatus(MultiFormatNewStatusType.MFN_SYSTEM_STATUS);  // system status
                oetf1_name = GetCcuOetfStatusName(MultiFormatNewStatusType.MFN_SYSTEM_STATUS, oetf1_num);
            }

            // Only the name decides validity. The number is stored as returned and is not
            // range-checked, so a name paired with any number, even -1, gives a valid entry.
            if (!string.IsNullOrEmpty(oetf1_name))
            {
                // Reads the entry into a local, sets its number, name, permission and valid flag,
                // and assigns it back at the end of the branch. Fields other than those four keep
                // what was read.
                var oetf1_format = CnaValueArray[cam_no].CcuMfOetf1CurrentFormat;
                oetf1_format.m_value.m_num = oetf1_num;
                oetf1_format.m_value.m_name = oetf1_name;
                oetf1_format.m_value.m_permission = oetf1_permission;
                oetf1_format.m_valid = true;
                // Assigns the updated local back to this camera's slot 1 entry. Each block ends
                // with an assignment to its own property, so a slip in the property name would
                // overwrite a neighbouring slot.
                CnaValueArray[cam_no].CcuMfOetf1CurrentFormat = oetf1_format;
            }
            else
            {
                // On an empty name the entry is replaced by what Valid(false) returns for its
                // current value. This branch does not set num or name, so the stale values are
                // left for Valid to handle.
                CnaValueArray[cam_no].CcuMfOetf1CurrentFormat = CnaValueArray[cam_no].CcuMfOetf1CurrentFormat.Valid(false);
            }


            // OETF video format 2
            int oetf2_num = -1;
            // Slot 2 repeats the slot 1 pattern for the camera-transmit status. The same -1 and
            // empty defaults mean that new_ver false marks it invalid.
            string oetf2_name = string.Empty;
            var oetf2_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Slot 2 is the last slot not tied to an output. From slot 3 on, the output number
                // is the slot number minus 2.
                oetf2_num = GetCcuOetfStatus(MultiFormatNewStatusType.MFN_CAMERA_TRANSMIT);    // CAMERA transmit
                oetf2_name = GetCcuOetfStatusName(MultiFormatNewStatusType.MFN_CAMERA_TRANSMIT, oetf2_num);
            }

            // As in every block, a null or empty name selects the invalid branch regardless of
            // num.
            if (!string.IsNullOrEmpty(oetf2_name))
            {
                var oetf2_format = CnaValueArray[cam_no].CcuMfOetf2CurrentFormat;
                oetf2_format.m_value.m_num = oetf2_num;
                oetf2_format.m_value.m_name = oetf2_name;
                oetf2_format.m_value.m_permission = oetf2_permission;
                oetf2_format.m_valid = true;
                // Writes only slot 2, so the result stored for slot 1 above is left as it was.
                CnaValueArray[cam_no].CcuMfOetf2CurrentFormat = oetf2_format;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfOetf2CurrentFormat = CnaValueArray[cam_no].CcuMfOetf2CurrentFormat.Valid(false);
            }


            // OETF video format 3
            int oetf3_num = -1;
            string oetf3_name = string.Empty;
            var oetf3_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Slot 3 maps to OUTPUT1, which sets the offset of 2 used by every later block;
                // for example, slot 10 reads OUTPUT8.
                oetf3_num = GetCcuOetfStatus(MultiFormatNewStatusType.MFN_OUTPUT1_STATUS);  // OUTPUT 1
                oetf3_name = GetCcuOetfStatusName(MultiFormatNewStatusType.MFN_OUTPUT1_STATUS, oetf3_num);
            }

            // Invalid is chosen when new_ver is false or the OUTPUT1 lookup gives no name.
            if (!string.IsNullOrEmpty(oetf3_name))
            {
                var oetf3_format = CnaValueArray[cam_no].CcuMfOetf3CurrentFormat;
                oetf3_format.m_value.m_num = oetf3_num;
                oetf3_format.m_value.m_name = oetf3_name;
                oetf3_format.m_value.m_permission = oetf3_permission;
                oetf3_format.m_valid = true;
                // Stores the copy with the OUTPUT1 number and name into slot 3.
                CnaValueArray[cam_no].CcuMfOetf3CurrentFormat = oetf3_format;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfOetf3CurrentFormat = CnaValueArray[cam_no].CcuMfOetf3CurrentFormat.Valid(false);
            }


            // OETF video format 4
            int oetf4_num = -1;
            string oetf4_name = string.Empty;
            var oetf4_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Slot 4 takes OUTPUT2 (4 − 2). Both calls in a block must name the same status
                // type, or a number read for one output would be looked up under another.
                oetf4_num = GetCcuOetfStatus(MultiFormatNewStatusType.MFN_OUTPUT2_STATUS);  // OUTPUT 2
                oetf4_name = GetCcuOetfStatusName(MultiFormatNewStatusType.MFN_OUTPUT2_STATUS, oetf4_num);
            }

            if (!string.IsNullOrEmpty(oetf4_name))
            {
                var oetf4_format = CnaValueArray[cam_no].CcuMfOetf4CurrentFormat;
                oetf4_format.m_value.m_num = oetf4_num;
                oetf4_format.m_value.m_name = oetf4_name;
                oetf4_format.m_value.m_permission = oetf4_permission;
                oetf4_format.m_valid = true;
                // Stores into slot 4, the same property the local was read from at the start of
                // this branch.
                CnaValueArray[cam_no].CcuMfOetf4CurrentFormat = oetf4_format;
            }
            else
            {
                // Slot 4 goes invalid without its number or name being cleared by this method.
                CnaValueArray[cam_no].CcuMfOetf4CurrentFormat = CnaValueArray[cam_no].CcuMfOetf4CurrentFormat.Valid(false);
            }


            // OETF video format 5
            int oetf5_num = -1;
            string oetf5_name = string.Empty;
            var oetf5_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Slot 5 reads OUTPUT3 (5 − 2); its number is passed to the name lookup unchanged.
                oetf5_num = GetCcuOetfStatus(MultiFormatNewStatusType.MFN_OUTPUT3_STATUS);  // OUTPUT 3
                oetf5_name = GetCcuOetfStatusName(MultiFormatNewStatusType.MFN_OUTPUT3_STATUS, oetf5_num);
            }

            if (!string.IsNullOrEmpty(oetf5_name))
            {
                var oetf5_format = CnaValueArray[cam_no].CcuMfOetf5CurrentFormat;
                oetf5_format.m_value.m_num = oetf5_num;
                oetf5_format.m_value.m_name = oetf5_name;
                oetf5_format.m_value.m_permission = oetf5_permission;
                oetf5_format.m_valid = true;
                CnaValueArray[cam_no].CcuMfOetf5CurrentFormat = oetf5_format;
            }
            else
            {
                // Invalid path for slot 5, reached when new_ver is false or the OUTPUT3 lookup
                // gives no name.
                CnaValueArray[cam_no].CcuMfOetf5CurrentFormat = CnaValueArray[cam_no].CcuMfOetf5CurrentFormat.Valid(false);
            }


            // OETF video format 6
            int oetf6_num = -1;
            string oetf6_name = string.Empty;
            var oetf6_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // OUTPUT4 feeds slot 6. Whatever number comes back, only the resulting name is
                // tested below.
                oetf6_num = GetCcuOetfStatus(MultiFormatNewStatusType.MFN_OUTPUT4_STATUS);  // OUTPUT 4
                oetf6_name = GetCcuOetfStatusName(MultiFormatNewStatusType.MFN_OUTPUT4_STATUS, oetf6_num);
            }

            if (!string.IsNullOrEmpty(oetf6_name))
            {
                var oetf6_format = CnaValueArray[cam_no].CcuMfOetf6CurrentFormat;
                oetf6_format.m_value.m_num = oetf6_num;
                oetf6_format.m_value.m_name = oetf6_name;
                oetf6_format.m_value.m_permission = oetf6_permission;
                oetf6_format.m_valid = true;
                // Slot 6 becomes valid with the OUTPUT4 number and name and the fixed unknown
                // permission.
                CnaValueArray[cam_no].CcuMfOetf6CurrentFormat = oetf6_format;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfOetf6CurrentFormat = CnaValueArray[cam_no].CcuMfOetf6CurrentFormat.Valid(false);
            }


            // OETF video format 7
            int oetf7_num = -1;
            string oetf7_name = string.Empty;
            var oetf7_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Slot 7 ↔ OUTPUT5. Keeping the status type in step with the slot number matters
                // because nothing checks the pairing at run time.
                oetf7_num = GetCcuOetfStatus(MultiFormatNewStatusType.MFN_OUTPUT5_STATUS);  // OUTPUT 5
                oetf7_name = GetCcuOetfStatusName(MultiFormatNewStatusType.MFN_OUTPUT5_STATUS, oetf7_num);
            }

            if (!string.IsNullOrEmpty(oetf7_name))
            {
                var oetf7_format = CnaValueArray[cam_no].CcuMfOetf7CurrentFormat;
                oetf7_format.m_value.m_num = oetf7_num;
                oetf7_format.m_value.m_name = oetf7_name;
                oetf7_format.m_value.m_permission = oetf7_permission;
                oetf7_format.m_valid = true;
                // Writes back to slot 7 only after all four fields are set, so the entry is
                // replaced in one assignment.
                CnaValueArray[cam_no].CcuMfOetf7CurrentFormat = oetf7_format;
            }
            else
            {
                // Slot 7 is set invalid here on every call made with new_ver false.
                CnaValueArray[cam_no].CcuMfOetf7CurrentFormat = CnaValueArray[cam_no].CcuMfOetf7CurrentFormat.Valid(false);
            }


            // OETF video format 8
            int oetf8_num = -1;
            string oetf8_name = string.Empty;
            var oetf8_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Slot 8 reads OUTPUT6 (8 − 2).
                oetf8_num = GetCcuOetfStatus(MultiFormatNewStatusType.MFN_OUTPUT6_STATUS);  // OUTPUT 6
                oetf8_name = GetCcuOetfStatusName(MultiFormatNewStatusType.MFN_OUTPUT6_STATUS, oetf8_num);
            }

            if (!string.IsNullOrEmpty(oetf8_name))
            {
                var oetf8_format = CnaValueArray[cam_no].CcuMfOetf8CurrentFormat;
                oetf8_format.m_value.m_num = oetf8_num;
                oetf8_format.m_value.m_name = oetf8_name;
                oetf8_format.m_value.m_permission = oetf8_permission;
                oetf8_format.m_valid = true;
                // Publishes the OUTPUT6 result into slot 8.
                CnaValueArray[cam_no].CcuMfOetf8CurrentFormat = oetf8_format;
            }
            else
            {
                // An empty OUTPUT6 name marks slot 8 invalid and leaves its earlier number and
                // name to Valid(false).
                CnaValueArray[cam_no].CcuMfOetf8CurrentFormat = CnaValueArray[cam_no].CcuMfOetf8CurrentFormat.Valid(false);
            }


            // OETF video format 9
            int oetf9_num = -1;
            string oetf9_name = string.Empty;
            var oetf9_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Slot 9 pairs with OUTPUT7; the number fetched here is the key for the next call.
                oetf9_num = GetCcuOetfStatus(MultiFormatNewStatusType.MFN_OUTPUT7_STATUS);  // OUTPUT 7
                oetf9_name = GetCcuOetfStatusName(MultiFormatNewStatusType.MFN_OUTPUT7_STATUS, oetf9_num);
            }

            if (!string.IsNullOrEmpty(oetf9_name))
            {
                var oetf9_format = CnaValueArray[cam_no].CcuMfOetf9CurrentFormat;
                oetf9_format.m_value.m_num = oetf9_num;
                oetf9_format.m_value.m_name = oetf9_name;
                oetf9_format.m_value.m_permission = oetf9_permission;
                oetf9_format.m_valid = true;
                // Slot 9 keeps whatever other fields it had, with only the value fields and the
                // valid flag replaced.
                CnaValueArray[cam_no].CcuMfOetf9CurrentFormat = oetf9_format;
            }
            else
            {
                // Invalid branch for slot 9.
                CnaValueArray[cam_no].CcuMfOetf9CurrentFormat = CnaValueArray[cam_no].CcuMfOetf9CurrentFormat.Valid(false);
            }


            // OETF video format 10
            int oetf10_num = -1;
            string oetf10_name = string.Empty;
            var oetf10_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Slot 10 pairs with OUTPUT8, the worked example of the slot-minus-2 rule: 10 − 2
                // = 8.
                oetf10_num = GetCcuOetfStatus(MultiFormatNewStatusType.MFN_OUTPUT8_STATUS);  // OUTPUT 8
                oetf10_name = GetCcuOetfStatusName(MultiFormatNewStatusType.MFN_OUTPUT8_STATUS, oetf10_num);
            }

            if (!string.IsNullOrEmpty(oetf10_name))
            {
                var oetf10_format = CnaValueArray[cam_no].CcuMfOetf10CurrentFormat;
                oetf10_format.m_value.m_num = oetf10_num;
                oetf10_format.m_value.m_name = oetf10_name;
                oetf10_format.m_value.m_permission = oetf10_permission;
                oetf10_format.m_valid = true;
                // Stores the OUTPUT8 result into slot 10.
                CnaValueArray[cam_no].CcuMfOetf10CurrentFormat = oetf10_format;
            }
            else
            {
                // Slot 10 goes invalid when OUTPUT8 yields no name or new_ver is false.
                CnaValueArray[cam_no].CcuMfOetf10CurrentFormat = CnaValueArray[cam_no].CcuMfOetf10CurrentFormat.Valid(false);
            }


            // OETF video format 11
            int oetf11_num = -1;
            string oetf11_name = string.Empty;
            var oetf11_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Slot 11 → OUTPUT9. The getters receive no camera number, so every camera entry
                // updated through this method reads the same status for a given type.
                oetf11_num = GetCcuOetfStatus(MultiFormatNewStatusType.MFN_OUTPUT9_STATUS);  // OUTPUT 9
                oetf11_name = GetCcuOetfStatusName(MultiFormatNewStatusType.MFN_OUTPUT9_STATUS, oetf11_num);
            }

            if (!string.IsNullOrEmpty(oetf11_name))
            {
                var oetf11_format = CnaValueArray[cam_no].CcuMfOetf11CurrentFormat;
                oetf11_format.m_value.m_num = oetf11_num;
                oetf11_format.m_value.m_name = oetf11_name;
                oetf11_format.m_value.m_permission = oetf11_permission;
                oetf11_format.m_valid = true;
                // Writes the slot 11 copy back to this camera's entry.
                CnaValueArray[cam_no].CcuMfOetf11CurrentFormat = oetf11_format;
            }
            else
            {
                // Slot 11 is marked invalid through Valid(false).
                CnaValueArray[cam_no].CcuMfOetf11CurrentFormat = CnaValueArray[cam_no].CcuMfOetf11CurrentFormat.Valid(false);
            }


            // OETF video format 12
            int oetf12_num = -1;
            string oetf12_name = string.Empty;
            var oetf12_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Slot 12 → OUTPUT10 (12 − 2).
                oetf12_num = GetCcuOetfStatus(MultiFormatNewStatusType.MFN_OUTPUT10_STATUS);  // OUTPUT 10
                oetf12_name = GetCcuOetfStatusName(MultiFormatNewStatusType.MFN_OUTPUT10_STATUS, oetf12_num);
            }

            // An empty OUTPUT10 name skips the update and falls through to the invalid branch.
            if (!string.IsNullOrEmpty(oetf12_name))
            {
                var oetf12_format = CnaValueArray[cam_no].CcuMfOetf12CurrentFormat;
                oetf12_format.m_value.m_num = oetf12_num;
                oetf12_format.m_value.m_name = oetf12_name;
                oetf12_format.m_value.m_permission = oetf12_permission;
                oetf12_format.m_valid = true;
                // Stores slot 12 with the OUTPUT10 number and name.
                CnaValueArray[cam_no].CcuMfOetf12CurrentFormat = oetf12_format;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfOetf12CurrentFormat = CnaValueArray[cam_no].CcuMfOetf12CurrentFormat.Valid(false);
            }


            // OETF video format 13
            int oetf13_num = -1;
            string oetf13_name = string.Empty;
            var oetf13_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Slot 13 → OUTPUT11. The name lookup gets the same type as the number fetch;
                // passing a different type would mix two outputs.
                oetf13_num = GetCcuOetfStatus(MultiFormatNewStatusType.MFN_OUTPUT11_STATUS);  // OUTPUT 11
                oetf13_name = GetCcuOetfStatusName(MultiFormatNewStatusType.MFN_OUTPUT11_STATUS, oetf13_num);
            }

            if (!string.IsNullOrEmpty(oetf13_name))
            {
                var oetf13_format = CnaValueArray[cam_no].CcuMfOetf13CurrentFormat;
                oetf13_format.m_value.m_num = oetf13_num;
                oetf13_format.m_value.m_name = oetf13_name;
                oetf13_format.m_value.m_permission = oetf13_permission;
                oetf13_format.m_valid = true;
                // Writes the OUTPUT11 result to slot 13.
                CnaValueArray[cam_no].CcuMfOetf13CurrentFormat = oetf13_format;
            }
            else
            {
                // Slot 13 invalid path.
                CnaValueArray[cam_no].CcuMfOetf13CurrentFormat = CnaValueArray[cam_no].CcuMfOetf13CurrentFormat.Valid(false);
            }


            // OETF video format 14
            int oetf14_num = -1;
            string oetf14_name = string.Empty;
            var oetf14_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Slot 14 → OUTPUT12.
                oetf14_num = GetCcuOetfStatus(MultiFormatNewStatusType.MFN_OUTPUT12_STATUS);  // OUTPUT 12
                oetf14_name = GetCcuOetfStatusName(MultiFormatNewStatusType.MFN_OUTPUT12_STATUS, oetf14_num);
            }

            if (!string.IsNullOrEmpty(oetf14_name))
            {
                // Slot 14 is read, changed in the local, and assigned back below.
                var oetf14_format = CnaValueArray[cam_no].CcuMfOetf14CurrentFormat;
                oetf14_format.m_value.m_num = oetf14_num;
                oetf14_format.m_value.m_name = oetf14_name;
                oetf14_format.m_value.m_permission = oetf14_permission;
                oetf14_format.m_valid = true;
                CnaValueArray[cam_no].CcuMfOetf14CurrentFormat = oetf14_format;
            }
            else
            {
                // Slot 14 is marked invalid when the OUTPUT12 name is null or empty.
                CnaValueArray[cam_no].CcuMfOetf14CurrentFormat = CnaValueArray[cam_no].CcuMfOetf14CurrentFormat.Valid(false);
            }


            // OETF video format 15
            int oetf15_num = -1;
            string oetf15_name = string.Empty;
            var oetf15_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Slot 15 → OUTPUT13; the number is fetched before the name for the same keying
                // reason as in slot 1.
                oetf15_num = GetCcuOetfStatus(MultiFormatNewStatusType.MFN_OUTPUT13_STATUS);  // OUTPUT 13
                oetf15_name = GetCcuOetfStatusName(MultiFormatNewStatusType.MFN_OUTPUT13_STATUS, oetf15_num);
            }

            if (!string.IsNullOrEmpty(oetf15_name))
            {
                var oetf15_format = CnaValueArray[cam_no].CcuMfOetf15CurrentFormat;
                oetf15_format.m_value.m_num = oetf15_num;
                oetf15_format.m_value.m_name = oetf15_name;
                oetf15_format.m_value.m_permission = oetf15_permission;
                oetf15_format.m_valid = true;
                // Stores the OUTPUT13 result in slot 15.
                CnaValueArray[cam_no].CcuMfOetf15CurrentFormat = oetf15_format;
            }
            else
            {
                // Slot 15 invalid path.
                CnaValueArray[cam_no].CcuMfOetf15CurrentFormat = CnaValueArray[cam_no].CcuMfOetf15CurrentFormat.Valid(false);
            }


            // OETF video format 16
            int oetf16_num = -1;
            string oetf16_name = string.Empty;
            var oetf16_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Slot 16 → OUTPUT14 (16 − 2).
                oetf16_num = GetCcuOetfStatus(MultiFormatNewStatusType.MFN_OUTPUT14_STATUS);  // OUTPUT 14
                oetf16_name = GetCcuOetfStatusName(MultiFormatNewStatusType.MFN_OUTPUT14_STATUS, oetf16_num);
            }

            if (!string.IsNullOrEmpty(oetf16_name))
            {
                var oetf16_format = CnaValueArray[cam_no].CcuMfOetf16CurrentFormat;
                oetf16_format.m_value.m_num = oetf16_num;
                oetf16_format.m_value.m_name = oetf16_name;
                oetf16_format.m_value.m_permission = oetf16_permission;
                oetf16_format.m_valid = true;
                // Writes slot 16 back with valid set to true.
                CnaValueArray[cam_no].CcuMfOetf16CurrentFormat = oetf16_format;
            }
            else
            {
                // Slot 16 goes invalid, for example on every call with new_ver false.
                CnaValueArray[cam_no].CcuMfOetf16CurrentFormat = CnaValueArray[cam_no].CcuMfOetf16CurrentFormat.Valid(false);
            }


            // OETF video format 17
            int oetf17_num = -1;
            string oetf17_name = string.Empty;
            var oetf17_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Slot 17 → OUTPUT15.
                oetf17_num = GetCcuOetfStatus(MultiFormatNewStatusType.MFN_OUTPUT15_STATUS);  // OUTPUT 15
                oetf17_name = GetCcuOetfStatusName(MultiFormatNewStatusType.MFN_OUTPUT15_STATUS, oetf17_num);
            }

            if (!string.IsNullOrEmpty(oetf17_name))
            {
                var oetf17_format = CnaValueArray[cam_no].CcuMfOetf17CurrentFormat;
                oetf17_format.m_value.m_num = oetf17_num;
                oetf17_format.m_value.m_name = oetf17_name;
                oetf17_format.m_value.m_permission = oetf17_permission;
                oetf17_format.m_valid = true;
                // Stores the OUTPUT15 number and name in slot 17.
                CnaValueArray[cam_no].CcuMfOetf17CurrentFormat = oetf17_format;
            }
            else
            {
                // Slot 17 invalid path through Valid(false).
                CnaValueArray[cam_no].CcuMfOetf17CurrentFormat = CnaValueArray[cam_no].CcuMfOetf17CurrentFormat.Valid(false);
            }


            // OETF video format 18
            int oetf18_num = -1;
            string oetf18_name = string.Empty;
            var oetf18_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Slot 18 → OUTPUT16, the midpoint of the 32 outputs.
                oetf18_num = GetCcuOetfStatus(MultiFormatNewStatusType.MFN_OUTPUT16_STATUS);  // OUTPUT 16
                oetf18_name = GetCcuOetfStatusName(MultiFormatNewStatusType.MFN_OUTPUT16_STATUS, oetf18_num);
            }

            if (!string.IsNullOrEmpty(oetf18_name))
            {
                var oetf18_format = CnaValueArray[cam_no].CcuMfOetf18CurrentFormat;
                oetf18_format.m_value.m_num = oetf18_num;
                oetf18_format.m_value.m_name = oetf18_name;
                oetf18_format.m_value.m_permission = oetf18_permission;
                oetf18_format.m_valid = true;
                // Writes the OUTPUT16 result into slot 18.
                CnaValueArray[cam_no].CcuMfOetf18CurrentFormat = oetf18_format;
            }
            else
            {
                // Slot 18 is set invalid when no OUTPUT16 name is found.
                CnaValueArray[cam_no].CcuMfOetf18CurrentFormat = CnaValueArray[cam_no].CcuMfOetf18CurrentFormat.Valid(false);
            }


            // OETF video format 19
            int oetf19_num = -1;
            string oetf19_name = string.Empty;
            var oetf19_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Slot 19 → OUTPUT17.
                oetf19_num = GetCcuOetfStatus(MultiFormatNewStatusType.MFN_OUTPUT17_STATUS);  // OUTPUT 17
                oetf19_name = GetCcuOetfStatusName(MultiFormatNewStatusType.MFN_OUTPUT17_STATUS, oetf19_num);
            }

            if (!string.IsNullOrEmpty(oetf19_name))
            {
                var oetf19_format = CnaValueArray[cam_no].CcuMfOetf19CurrentFormat;
                oetf19_format.m_value.m_num = oetf19_num;
                oetf19_format.m_value.m_name = oetf19_name;
                oetf19_format.m_value.m_permission = oetf19_permission;
                oetf19_format.m_valid = true;
                // Stores the updated slot 19 entry.
                CnaValueArray[cam_no].CcuMfOetf19CurrentFormat = oetf19_format;
            }
            else
            {
                // Slot 19 invalid path.
                CnaValueArray[cam_no].CcuMfOetf19CurrentFormat = CnaValueArray[cam_no].CcuMfOetf19CurrentFormat.Valid(false);
            }


            // OETF video format 20
            int oetf20_num = -1;
            string oetf20_name = string.Empty;
            var oetf20_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Slot 20 → OUTPUT18 (20 − 2).
                oetf20_num = GetCcuOetfStatus(MultiFormatNewStatusType.MFN_OUTPUT18_STATUS);  // OUTPUT 18
                oetf20_name = GetCcuOetfStatusName(MultiFormatNewStatusType.MFN_OUTPUT18_STATUS, oetf20_num);
            }

            if (!string.IsNullOrEmpty(oetf20_name))
            {
                var oetf20_format = CnaValueArray[cam_no].CcuMfOetf20CurrentFormat;
                oetf20_format.m_value.m_num = oetf20_num;
                oetf20_format.m_value.m_name = oetf20_name;
                oetf20_format.m_value.m_permission = oetf20_permission;
                oetf20_format.m_valid = true;
                // Writes the OUTPUT18 result to slot 20.
                CnaValueArray[cam_no].CcuMfOetf20CurrentFormat = oetf20_format;
            }
            else
            {
                // Slot 20 goes invalid on an empty OUTPUT18 name.
                CnaValueArray[cam_no].CcuMfOetf20CurrentFormat = CnaValueArray[cam_no].CcuMfOetf20CurrentFormat.Valid(false);
            }


            // OETF video format 21
            int oetf21_num = -1;
            string oetf21_name = string.Empty;
            var oetf21_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Slot 21 → OUTPUT19.
                oetf21_num = GetCcuOetfStatus(MultiFormatNewStatusType.MFN_OUTPUT19_STATUS);  // OUTPUT 19
                oetf21_name = GetCcuOetfStatusName(MultiFormatNewStatusType.MFN_OUTPUT19_STATUS, oetf21_num);
            }

            if (!string.IsNullOrEmpty(oetf21_name))
            {
                var oetf21_format = CnaValueArray[cam_no].CcuMfOetf21CurrentFormat;
                oetf21_format.m_value.m_num = oetf21_num;
                oetf21_format.m_value.m_name = oetf21_name;
                oetf21_format.m_value.m_permission = oetf21_permission;
                oetf21_format.m_valid = true;
                // Stores slot 21 with the OUTPUT19 number and name.
                CnaValueArray[cam_no].CcuMfOetf21CurrentFormat = oetf21_format;
            }
            else
            {
                // Slot 21 invalid path.
                CnaValueArray[cam_no].CcuMfOetf21CurrentFormat = CnaValueArray[cam_no].CcuMfOetf21CurrentFormat.Valid(false);
            }


            // OETF video format 22
            int oetf22_num = -1;
            string oetf22_name = string.Empty;
            var oetf22_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Slot 22 → OUTPUT20.
                oetf22_num = GetCcuOetfStatus(MultiFormatNewStatusType.MFN_OUTPUT20_STATUS);  // OUTPUT 20
                oetf22_name = GetCcuOetfStatusName(MultiFormatNewStatusType.MFN_OUTPUT20_STATUS, oetf22_num);
            }

            if (!string.IsNullOrEmpty(oetf22_name))
            {
                var oetf22_format = CnaValueArray[cam_no].CcuMfOetf22CurrentFormat;
                oetf22_format.m_value.m_num = oetf22_num;
                oetf22_format.m_value.m_name = oetf22_name;
                oetf22_format.m_value.m_permission = oetf22_permission;
                oetf22_format.m_valid = true;
                // Writes the OUTPUT20 result into slot 22.
                CnaValueArray[cam_no].CcuMfOetf22CurrentFormat = oetf22_format;
            }
            else
            {
                // Slot 22 is marked invalid through Valid(false).
                CnaValueArray[cam_no].CcuMfOetf22CurrentFormat = CnaValueArray[cam_no].CcuMfOetf22CurrentFormat.Valid(false);
            }


            // OETF video format 23
            int oetf23_num = -1;
            string oetf23_name = string.Empty;
            var oetf23_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Slot 23 → OUTPUT21 (23 − 2).
                oetf23_num = GetCcuOetfStatus(MultiFormatNewStatusType.MFN_OUTPUT21_STATUS);  // OUTPUT 21
                oetf23_name = GetCcuOetfStatusName(MultiFormatNewStatusType.MFN_OUTPUT21_STATUS, oetf23_num);
            }

            if (!string.IsNullOrEmpty(oetf23_name))
            {
                var oetf23_format = CnaValueArray[cam_no].CcuMfOetf23CurrentFormat;
                oetf23_format.m_value.m_num = oetf23_num;
                oetf23_format.m_value.m_name = oetf23_name;
                oetf23_format.m_value.m_permission = oetf23_permission;
                oetf23_format.m_valid = true;
                // Stores the OUTPUT21 result in slot 23.
                CnaValueArray[cam_no].CcuMfOetf23CurrentFormat = oetf23_format;
            }
            else
            {
                // Slot 23 invalid path.
                CnaValueArray[cam_no].CcuMfOetf23CurrentFormat = CnaValueArray[cam_no].CcuMfOetf23CurrentFormat.Valid(false);
            }


            // OETF video format 24
            int oetf24_num = -1;
            string oetf24_name = string.Empty;
            var oetf24_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Slot 24 → OUTPUT22.
                oetf24_num = GetCcuOetfStatus(MultiFormatNewStatusType.MFN_OUTPUT22_STATUS);  // OUTPUT 22
                oetf24_name = GetCcuOetfStatusName(MultiFormatNewStatusType.MFN_OUTPUT22_STATUS, oetf24_num);
            }

            if (!string.IsNullOrEmpty(oetf24_name))
            {
                var oetf24_format = CnaValueArray[cam_no].CcuMfOetf24CurrentFormat;
                oetf24_format.m_value.m_num = oetf24_num;
                oetf24_format.m_value.m_name = oetf24_name;
                oetf24_format.m_value.m_permission = oetf24_permission;
                oetf24_format.m_valid = true;
                // Writes slot 24 back with the OUTPUT22 values.
                CnaValueArray[cam_no].CcuMfOetf24CurrentFormat = oetf24_format;
            }
            else
            {
                // Slot 24 goes invalid when the OUTPUT22 name is empty.
                CnaValueArray[cam_no].CcuMfOetf24CurrentFormat = CnaValueArray[cam_no].CcuMfOetf24CurrentFormat.Valid(false);
            }


            // OETF video format 25
            int oetf25_num = -1;
            string oetf25_name = string.Empty;
            var oetf25_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Slot 25 → OUTPUT23.
                oetf25_num = GetCcuOetfStatus(MultiFormatNewStatusType.MFN_OUTPUT23_STATUS);  // OUTPUT 23
                oetf25_name = GetCcuOetfStatusName(MultiFormatNewStatusType.MFN_OUTPUT23_STATUS, oetf25_num);
            }

            if (!string.IsNullOrEmpty(oetf25_name))
            {
                var oetf25_format = CnaValueArray[cam_no].CcuMfOetf25CurrentFormat;
                oetf25_format.m_value.m_num = oetf25_num;
                oetf25_format.m_value.m_name = oetf25_name;
                oetf25_format.m_value.m_permission = oetf25_permission;
                oetf25_format.m_valid = true;
                // Stores the OUTPUT23 result in slot 25.
                CnaValueArray[cam_no].CcuMfOetf25CurrentFormat = oetf25_format;
            }
            else
            {
                // Slot 25 invalid path.
                CnaValueArray[cam_no].CcuMfOetf25CurrentFormat = CnaValueArray[cam_no].CcuMfOetf25CurrentFormat.Valid(false);
            }


            // OETF video format 26
            int oetf26_num = -1;
            string oetf26_name = string.Empty;
            var oetf26_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Slot 26 → OUTPUT24 (26 − 2).
                oetf26_num = GetCcuOetfStatus(MultiFormatNewStatusType.MFN_OUTPUT24_STATUS);  // OUTPUT 24
                oetf26_name = GetCcuOetfStatusName(MultiFormatNewStatusType.MFN_OUTPUT24_STATUS, oetf26_num);
            }

            if (!string.IsNullOrEmpty(oetf26_name))
            {
                var oetf26_format = CnaValueArray[cam_no].CcuMfOetf26CurrentFormat;
                oetf26_format.m_value.m_num = oetf26_num;
                oetf26_format.m_value.m_name = oetf26_name;
                oetf26_format.m_value.m_permission = oetf26_permission;
                oetf26_format.m_valid = true;
                // Writes the OUTPUT24 result to slot 26.
                CnaValueArray[cam_no].CcuMfOetf26CurrentFormat = oetf26_format;
            }
            else
            {
                // Slot 26 is marked invalid when no OUTPUT24 name is found.
                CnaValueArray[cam_no].CcuMfOetf26CurrentFormat = CnaValueArray[cam_no].CcuMfOetf26CurrentFormat.Valid(false);
            }


            // OETF video format 27
            int oetf27_num = -1;
            string oetf27_name = string.Empty;
            var oetf27_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Slot 27 → OUTPUT25.
                oetf27_num = GetCcuOetfStatus(MultiFormatNewStatusType.MFN_OUTPUT25_STATUS);  // OUTPUT 25
                oetf27_name = GetCcuOetfStatusName(MultiFormatNewStatusType.MFN_OUTPUT25_STATUS, oetf27_num);
            }

            if (!string.IsNullOrEmpty(oetf27_name))
            {
                var oetf27_format = CnaValueArray[cam_no].CcuMfOetf27CurrentFormat;
                oetf27_format.m_value.m_num = oetf27_num;
                oetf27_format.m_value.m_name = oetf27_name;
                oetf27_format.m_value.m_permission = oetf27_permission;
                oetf27_format.m_valid = true;
                // Stores slot 27 with the OUTPUT25 values.
                CnaValueArray[cam_no].CcuMfOetf27CurrentFormat = oetf27_format;
            }
            else
            {
                // Slot 27 invalid path.
                CnaValueArray[cam_no].CcuMfOetf27CurrentFormat = CnaValueArray[cam_no].CcuMfOetf27CurrentFormat.Valid(false);
            }


            // OETF video format 28
            int oetf28_num = -1;
            string oetf28_name = string.Empty;
            var oetf28_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Slot 28 → OUTPUT26.
                oetf28_num = GetCcuOetfStatus(MultiFormatNewStatusType.MFN_OUTPUT26_STATUS);  // OUTPUT 26
                oetf28_name = GetCcuOetfStatusName(MultiFormatNewStatusType.MFN_OUTPUT26_STATUS, oetf28_num);
            }

            if (!string.IsNullOrEmpty(oetf28_name))
            {
                var oetf28_format = CnaValueArray[cam_no].CcuMfOetf28CurrentFormat;
                oetf28_format.m_value.m_num = oetf28_num;
                oetf28_format.m_value.m_name = oetf28_name;
                oetf28_format.m_value.m_permission = oetf28_permission;
                oetf28_format.m_valid = true;
                // Writes the OUTPUT26 result into slot 28.
                CnaValueArray[cam_no].CcuMfOetf28CurrentFormat = oetf28_format;
            }
            else
            {
                // Slot 28 goes invalid through Valid(false).
                CnaValueArray[cam_no].CcuMfOetf28CurrentFormat = CnaValueArray[cam_no].CcuMfOetf28CurrentFormat.Valid(false);
            }


            // OETF video format 29
            int oetf29_num = -1;
            string oetf29_name = string.Empty;
            var oetf29_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Slot 29 → OUTPUT27 (29 − 2).
                oetf29_num = GetCcuOetfStatus(MultiFormatNewStatusType.MFN_OUTPUT27_STATUS);  // OUTPUT 27
                oetf29_name = GetCcuOetfStatusName(MultiFormatNewStatusType.MFN_OUTPUT27_STATUS, oetf29_num);
            }

            if (!string.IsNullOrEmpty(oetf29_name))
            {
                var oetf29_format = CnaValueArray[cam_no].CcuMfOetf29CurrentFormat;
                oetf29_format.m_value.m_num = oetf29_num;
                oetf29_format.m_value.m_name = oetf29_name;
                oetf29_format.m_value.m_permission = oetf29_permission;
                oetf29_format.m_valid = true;
                // Stores the OUTPUT27 result in slot 29.
                CnaValueArray[cam_no].CcuMfOetf29CurrentFormat = oetf29_format;
            }
            else
            {
                // Slot 29 invalid path.
                CnaValueArray[cam_no].CcuMfOetf29CurrentFormat = CnaValueArray[cam_no].CcuMfOetf29CurrentFormat.Valid(false);
            }


            // OETF video format 30
            int oetf30_num = -1;
            string oetf30_name = string.Empty;
            var oetf30_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Slot 30 → OUTPUT28.
                oetf30_num = GetCcuOetfStatus(MultiFormatNewStatusType.MFN_OUTPUT28_STATUS);  // OUTPUT 28
                oetf30_name = GetCcuOetfStatusName(MultiFormatNewStatusType.MFN_OUTPUT28_STATUS, oetf30_num);
            }

            if (!string.IsNullOrEmpty(oetf30_name))
            {
                var oetf30_format = CnaValueArray[cam_no].CcuMfOetf30CurrentFormat;
                oetf30_format.m_value.m_num = oetf30_num;
                oetf30_format.m_value.m_name = oetf30_name;
                oetf30_format.m_value.m_permission = oetf30_permission;
                oetf30_format.m_valid = true;
                // Writes slot 30 back with valid true.
                CnaValueArray[cam_no].CcuMfOetf30CurrentFormat = oetf30_format;
            }
            else
            {
                // Slot 30 is marked invalid when the OUTPUT28 name is null or empty.
                CnaValueArray[cam_no].CcuMfOetf30CurrentFormat = CnaValueArray[cam_no].CcuMfOetf30CurrentFormat.Valid(false);
            }


            // OETF video format 31
            int oetf31_num = -1;
            string oetf31_name = string.Empty;
            var oetf31_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Slot 31 → OUTPUT29.
                oetf31_num = GetCcuOetfStatus(MultiFormatNewStatusType.MFN_OUTPUT29_STATUS);  // OUTPUT 29
                oetf31_name = GetCcuOetfStatusName(MultiFormatNewStatusType.MFN_OUTPUT29_STATUS, oetf31_num);
            }

            if (!string.IsNullOrEmpty(oetf31_name))
            {
                var oetf31_format = CnaValueArray[cam_no].CcuMfOetf31CurrentFormat;
                oetf31_format.m_value.m_num = oetf31_num;
                oetf31_format.m_value.m_name = oetf31_name;
                oetf31_format.m_value.m_permission = oetf31_permission;
                oetf31_format.m_valid = true;
                // Stores the OUTPUT29 result in slot 31.
                CnaValueArray[cam_no].CcuMfOetf31CurrentFormat = oetf31_format;
            }
            else
            {
                // Slot 31 invalid path.
                CnaValueArray[cam_no].CcuMfOetf31CurrentFormat = CnaValueArray[cam_no].CcuMfOetf31CurrentFormat.Valid(false);
            }


            // OETF video format 32
            int oetf32_num = -1;
            string oetf32_name = string.Empty;
            var oetf32_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Slot 32 → OUTPUT30 (32 − 2).
                oetf32_num = GetCcuOetfStatus(MultiFormatNewStatusType.MFN_OUTPUT30_STATUS);  // OUTPUT 30
                oetf32_name = GetCcuOetfStatusName(MultiFormatNewStatusType.MFN_OUTPUT30_STATUS, oetf32_num);
            }

            if (!string.IsNullOrEmpty(oetf32_name))
            {
                var oetf32_format = CnaValueArray[cam_no].CcuMfOetf32CurrentFormat;
                oetf32_format.m_value.m_num = oetf32_num;
                oetf32_format.m_value.m_name = oetf32_name;
                oetf32_format.m_value.m_permission = oetf32_permission;
                oetf32_format.m_valid = true;
                // Writes the OUTPUT30 result into slot 32.
                CnaValueArray[cam_no].CcuMfOetf32CurrentFormat = oetf32_format;
            }
            else
            {
                // Slot 32 goes invalid on an empty OUTPUT30 name.
                CnaValueArray[cam_no].CcuMfOetf32CurrentFormat = CnaValueArray[cam_no].CcuMfOetf32CurrentFormat.Valid(false);
            }


            // OETF video format 33
            int oetf33_num = -1;
            string oetf33_name = string.Empty;
            var oetf33_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Slot 33 → OUTPUT31.
                oetf33_num = GetCcuOetfStatus(MultiFormatNewStatusType.MFN_OUTPUT31_STATUS);  // OUTPUT 31
                oetf33_name = GetCcuOetfStatusName(MultiFormatNewStatusType.MFN_OUTPUT31_STATUS, oetf33_num);
            }

            if (!string.IsNullOrEmpty(oetf33_name))
            {
                var oetf33_format = CnaValueArray[cam_no].CcuMfOetf33CurrentFormat;
                oetf33_format.m_value.m_num = oetf33_num;
                oetf33_format.m_value.m_name = oetf33_name;
                oetf33_format.m_value.m_permission = oetf33_permission;
                oetf33_format.m_valid = true;
                // Stores slot 33 with the OUTPUT31 values.
                CnaValueArray[cam_no].CcuMfOetf33CurrentFormat = oetf33_format;
            }
            else
            {
                // Slot 33 invalid path.
                CnaValueArray[cam_no].CcuMfOetf33CurrentFormat = CnaValueArray[cam_no].CcuMfOetf33CurrentFormat.Valid(false);
            }

            // OETF video format 34
            int oetf34_num = -1;
            string oetf34_name = string.Empty;
            var oetf34_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

            if (new_ver)
            {
                // Slot 34 → OUTPUT32 closes the range: 34 slots cover the system status, camera
                // transmit and 32 outputs. A new output would need a new property and a new block
                // with the same offset.
                oetf34_num = GetCcuOetfStatus(MultiFormatNewStatusType.MFN_OUTPUT32_STATUS);  // OUTPUT 32
                oetf34_name = GetCcuOetfStatusName(MultiFormatNewStatusType.MFN_OUTPUT32_STATUS, oetf34_num);
            }

            if (!string.IsNullOrEmpty(oetf34_name))
            {
                var oetf34_format = CnaValueArray[cam_no].CcuMfOetf34CurrentFormat;
                oetf34_format.m_value.m_num = oetf34_num;
                oetf34_format.m_value.m_name = oetf34_name;
                oetf34_format.m_value.m_permission = oetf34_permission;
                oetf34_format.m_valid = true;
                // Writes the OUTPUT32 result to slot 34, the last entry this method updates.
                CnaValueArray[cam_no].CcuMfOetf34CurrentFormat = oetf34_format;
            }
            else
            {
                // Slot 34 invalid path. After this, all 34 OETF entries have been rewritten on
                // this call, valid or not.
                CnaValueArray[cam_no].CcuMfOetf34CurrentFormat = CnaValueArray[cam_no].CcuMfOetf34CurrentFormat.Valid(false);
            }


        }

        /// <summary>
        /// 色空間の現在フォーマット: 1 システム、2 カメラ伝送、3..34 OUTPUT 1..32 (OETF と同じ並び)
        /// </summary>
        private void UpdateCcuMfCurrentColorSpace(int cam_no, bool new_ver)
        {
            // Reads the camera's CnaValue into cv once. Each line below passes one slot of cv to
            // CcuMfCurrentColorSpace and stores the returned value into the same slot of cv.
            CnaValue cv = CnaValueArray[cam_no];
            // Slots 1 and 2 use the system and camera-transmit statuses. The argument and the
            // target must be the same property, or one slot's old value would be copied into
            // another.
            cv.CcuMfColorSpace1CurrentFormat = CcuMfCurrentColorSpace(cv.CcuMfColorSpace1CurrentFormat, MultiFormatNewStatusType.MFN_SYSTEM_STATUS, new_ver);
            cv.CcuMfColorSpace2CurrentFormat = CcuMfCurrentColorSpace(cv.CcuMfColorSpace2CurrentFormat, MultiFormatNewStatusType.MFN_CAMERA_TRANSMIT, new_ver);
            // Outputs start here with the same offset as the OETF pass: slot 3 pairs with OUTPUT1
            // and slot 20 with OUTPUT18.
            cv.CcuMfColorSpace3CurrentFormat = CcuMfCurrentColorSpace(cv.CcuMfColorSpace3CurrentFormat, MultiFormatNewStatusType.MFN_OUTPUT1_STATUS, new_ver);
            cv.CcuMfColorSpace4CurrentFormat = CcuMfCurrentColorSpace(cv.CcuMfColorSpace4CurrentFormat, MultiFormatNewStatusType.MFN_OUTPUT2_STATUS, new_ver);
            cv.CcuMfColorSpace5CurrentFormat = CcuMfCurrentColorSpace(cv.CcuMfColorSpace5CurrentFormat, MultiFormatNewStatusType.MFN_OUTPUT3_STATUS, new_ver);
            cv.CcuMfColorSpace6CurrentFormat = CcuMfCurrentColorSpace(cv.CcuMfColorSpace6CurrentFormat, MultiFormatNewStatusType.MFN_OUTPUT4_STATUS, new_ver);
            cv.CcuMfColorSpace7CurrentFormat = CcuMfCurrentColorSpace(cv.CcuMfColorSpace7CurrentFormat, MultiFormatNewStatusType.MFN_OUTPUT5_STATUS, new_ver);
            cv.CcuMfColorSpace8CurrentFormat = CcuMfCurrentColorSpace(cv.CcuMfColorSpace8CurrentFormat, MultiFormatNewStatusType.MFN_OUTPUT6_STATUS, new_ver);
            cv.CcuMfColorSpace9CurrentFormat = CcuMfCurrentColorSpace(cv.CcuMfColorSpace9CurrentFormat, MultiFormatNewStatusType.MFN_OUTPUT7_STATUS, new_ver);
            cv.CcuMfColorSpace10CurrentFormat = CcuMfCurrentColorSpace(cv.CcuMfColorSpace10CurrentFormat, MultiFormatNewStatusType.MFN_OUTPUT8_STATUS, new_ver);
            // The helper is called once per slot with the same new_ver, so with new_ver false all
            // 34 color-space slots come back invalid.
            cv.CcuMfColorSpace11CurrentFormat = CcuMfCurrentColorSpace(cv.CcuMfColorSpace11CurrentFormat, MultiFormatNewStatusType.MFN_OUTPUT9_STATUS, new_ver);
            cv.CcuMfColorSpace12CurrentFormat = CcuMfCurrentColorSpace(cv.CcuMfColorSpace12CurrentFormat, MultiFormatNewStatusType.MFN_OUTPUT10_STATUS, new_ver);
            cv.CcuMfColorSpace13CurrentFormat = CcuMfCurrentColorSpace(cv.CcuMfColorSpace13CurrentFormat, MultiFormatNewStatusType.MFN_OUTPUT11_STATUS, new_ver);
            cv.CcuMfColorSpace14CurrentFormat = CcuMfCurrentColorSpace(cv.CcuMfColorSpace14CurrentFormat, MultiFormatNewStatusType.MFN_OUTPUT12_STATUS, new_ver);
            cv.CcuMfColorSpace15CurrentFormat = CcuMfCurrentColorSpace(cv.CcuMfColorSpace15CurrentFormat, MultiFormatNewStatusType.MFN_OUTPUT13_STATUS, new_ver);
            cv.CcuMfColorSpace16CurrentFormat = CcuMfCurrentColorSpace(cv.CcuMfColorSpace16CurrentFormat, MultiFormatNewStatusType.MFN_OUTPUT14_STATUS, new_ver);
            cv.CcuMfColorSpace17CurrentFormat = CcuMfCurrentColorSpace(cv.CcuMfColorSpace17CurrentFormat, MultiFormatNewStatusType.MFN_OUTPUT15_STATUS, new_ver);
            cv.CcuMfColorSpace18CurrentFormat = CcuMfCurrentColorSpace(cv.CcuMfColorSpace18CurrentFormat, MultiFormatNewStatusType.MFN_OUTPUT16_STATUS, new_ver);
            // Slots are processed in order, but each call depends only on its own slot and status
            // type.
            cv.CcuMfColorSpace19CurrentFormat = CcuMfCurrentColorSpace(cv.CcuMfColorSpace19CurrentFormat, MultiFormatNewStatusType.MFN_OUTPUT17_STATUS, new_ver);
            cv.CcuMfColorSpace20CurrentFormat = CcuMfCurrentColorSpace(cv.CcuMfColorSpace20CurrentFormat, MultiFormatNewStatusType.MFN_OUTPUT18_STATUS, new_ver);
            cv.CcuMfColorSpace21CurrentFormat = CcuMfCurrentColorSpace(cv.CcuMfColorSpace21CurrentFormat, MultiFormatNewStatusType.MFN_OUTPUT19_STATUS, new_ver);
            cv.CcuMfColorSpace22CurrentFormat = CcuMfCurrentColorSpace(cv.CcuMfColorSpace22CurrentFormat, MultiFormatNewStatusType.MFN_OUTPUT20_STATUS, new_ver);
            cv.CcuMfColorSpace23CurrentFormat = CcuMfCurrentColorSpace(cv.CcuMfColorSpace23CurrentFormat, MultiFormatNewStatusType.MFN_OUTPUT21_STATUS, new_ver);
            cv.CcuMfColorSpace24CurrentFormat = CcuMfCurrentColorSpace(cv.CcuMfColorSpace24CurrentFormat, MultiFormatNewStatusType.MFN_OUTPUT22_STATUS, new_ver);
            cv.CcuMfColorSpace25CurrentFormat = CcuMfCurrentColorSpace(cv.CcuMfColorSpace25CurrentFormat, MultiFormatNewStatusType.MFN_OUTPUT23_STATUS, new_ver);
            cv.CcuMfColorSpace26CurrentFormat = CcuMfCurrentColorSpace(cv.CcuMfColorSpace26CurrentFormat, MultiFormatNewStatusType.MFN_OUTPUT24_STATUS, new_ver);
            // Slot 28 pairs with OUTPUT26; the slot-minus-2 rule holds on every line.
            cv.CcuMfColorSpace27CurrentFormat = CcuMfCurrentColorSpace(cv.CcuMfColorSpace27CurrentFormat, MultiFormatNewStatusType.MFN_OUTPUT25_STATUS, new_ver);
            cv.CcuMfColorSpace28CurrentFormat = CcuMfCurrentColorSpace(cv.CcuMfColorSpace28CurrentFormat, MultiFormatNewStatusType.MFN_OUTPUT26_STATUS, new_ver);
            cv.CcuMfColorSpace29CurrentFormat = CcuMfCurrentColorSpace(cv.CcuMfColorSpace29CurrentFormat, MultiFormatNewStatusType.MFN_OUTPUT27_STATUS, new_ver);
            cv.CcuMfColorSpace30CurrentFormat = CcuMfCurrentColorSpace(cv.CcuMfColorSpace30CurrentFormat, MultiFormatNewStatusType.MFN_OUTPUT28_STATUS, new_ver);
            cv.CcuMfColorSpace31CurrentFormat = CcuMfCurrentColorSpace(cv.CcuMfColorSpace31CurrentFormat, MultiFormatNewStatusType.MFN_OUTPUT29_STATUS, new_ver);
            cv.CcuMfColorSpace32CurrentFormat = CcuMfCurrentColorSpace(cv.CcuMfColorSpace32CurrentFormat, MultiFormatNewStatusType.MFN_OUTPUT30_STATUS, new_ver);
            cv.CcuMfColorSpace33CurrentFormat = CcuMfCurrentColorSpace(cv.CcuMfColorSpace33CurrentFormat, MultiFormatNewStatusType.MFN_OUTPUT31_STATUS, new_ver);
            // Slot 34 with OUTPUT32 is the last pairing. Adding an output means adding both a
            // property and a line here.
            cv.CcuMfColorSpace34CurrentFormat = CcuMfCurrentColorSpace(cv.CcuMfColorSpace34CurrentFormat, MultiFormatNewStatusType.MFN_OUTPUT32_STATUS, new_ver);
        }

        /// <summary>
        /// 色空間の現在フォーマット一つ: 名前があれば番号と名前を入れて有効、なければ無効 (旧バージョンは照合しない)
        /// </summary>
        private CnaMultiFormatValue CcuMfCurrentColorSpace(CnaMultiFormatValue value, MultiFormatNewStatusType type, bool new_ver)
        {
            // With the -1 and empty defaults, calling with new_ver false returns Valid(false) of
            // the given value without reading any status.
            int num = -1;
            string name = string.Empty;

            if (new_ver)
            {
                // The number is fetched before the name, which is keyed by type and number, in the
                // same order the OETF blocks use but with the color-space getters.
                num = GetCcuColorSpaceStatus(type);
                name = GetCcuColorSpaceStatusName(type, num);
            }

            // Null and empty both count as no name. The result is then whatever Valid(false)
            // yields, and this method does not set num or name.
            if (string.IsNullOrEmpty(name))
            {
                return value.Valid(false);
            }
            // Fields are set on value and the same value is returned. Callers assign the result
            // back to the slot, as UpdateCcuMfCurrentColorSpace does.
            value.m_value.m_num = num;
            value.m_value.m_name = name;
            // Permission is fixed at MF_PL_UNKNOWN; no permission status is read.
            value.m_value.m_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            value.m_valid = true;
            return value;
        }
        #endregion
    }
}
