/*
 * Keeps one camera's module-name slots in CnaValueArray in step with what GetBpuMfModuleName
 * reports, and builds the list of formats a MultiFormat2StatusType offers. UpdateBpuMfModuleName
 * works through a camera-transmit slot and then output slots 1 to 32 in a fixed order. It asks
 * GetBpuMfModuleName for each status type only when new_ver is true. A non-empty answer is written
 * as a valid value, and any other outcome marks the slot invalid. GetBpuMfEnableFormat asks
 * GetNumOfBpuMfStatus how many entries a status type has, then fills one MultiFormatValue per
 * index from the name and permission lookups. It returns null rather than an empty array when
 * nothing is found.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.NetworkInformation;

namespace Telririx.Common.CnaClassLibrary
{
    /// <summary>
    /// 制御の核
    /// </summary>
    public partial class Cnalib : INotifyPropertyChanged
    {
        /// <summary>
        /// Refreshes the 33 module-name slots of camera cam_no: the camera-transmit slot, then
        /// output slots 1 through 32. Each block handles one status type: it looks up a name when
        /// new_ver is true, stores the name as a valid value if it is non-empty, and otherwise
        /// marks the slot invalid. GetBpuMfModuleName receives only the status type, so every
        /// camera refreshed with the same new_ver gets the same names. cam_no is used directly as
        /// an index and is not range-checked here.
        /// </summary>
        private void UpdateBpuMfModuleName(int cam_no, bool new_ver)
        {
            // Shared by all 33 blocks. Every block assigns it on both branches before reading it,
            // so a name looked up for one slot is never seen by the next.
            string name;
            // With new_ver false the lookup is skipped, and the empty string forces the invalid
            // branch below. An old-version unit therefore ends with all 33 slots marked invalid
            // and no lookups made.
            if (new_ver == true)
                name = GetBpuMfModuleName(MultiFormat2StatusType.MF2_CAMERA_TRANSMIT);
            else
                name = string.Empty;
            // Null and empty names are treated alike: both mark the slot invalid instead of
            // storing a blank name as valid.
            if (!string.IsNullOrEmpty(name))
            {
                // Starting from the currently stored value keeps any other fields it carries; only
                // m_value and m_valid are changed.
                CnaStringValue v = CnaValueArray[cam_no].BpuMfCameraTransmitModuleName;
                v.m_value = name;
                v.m_valid = true;
                // The edited copy has to be written back. If CnaStringValue is a value type,
                // changing v alone would leave the slot in CnaValueArray unchanged.
                CnaValueArray[cam_no].BpuMfCameraTransmitModuleName = v;
            }
            else
                CnaValueArray[cam_no].BpuMfCameraTransmitModuleName
                    = CnaValueArray[cam_no].BpuMfCameraTransmitModuleName.Valid(false);

            // Output slots 1 to 32 follow, each a copy of the camera-transmit block. Only the
            // status type and the target property change, and their numbers must match, or a name
            // lands in the wrong slot without any error.
            if (new_ver == true)
                name = GetBpuMfModuleName(MultiFormat2StatusType.MF2_OUTPUT1_STATUS);
            else
                name = string.Empty;
            if (!string.IsNullOrEmpty(name))
            {
                // Same read, edit and write-back step as for camera transmit, aimed at output 1.
                CnaStringValue v = CnaValueArray[cam_no].BpuMfOutput1ModuleName;
                v.m_value = name;
                v.m_valid = true;
                CnaValueArray[cam_no].BpuMfOutput1ModuleName = v;
            }
            else
                CnaValueArray[cam_no].BpuMfOutput1ModuleName
                    = CnaValueArray[cam_no].BpuMfOutput1ModuleName.Valid(false);

            // Output 2. Slots are independent: an empty name here marks only this slot invalid and
            // does not stop the later lookups.
            if (new_ver == true)
                name = GetBpuMfModuleName(MultiFormat2StatusType.MF2_OUTPUT2_STATUS);
            else
                name = string.Empty;
            if (!string.IsNullOrEmpty(name))
            {
                CnaStringValue v = CnaValueArray[cam_no].BpuMfOutput2ModuleName;
                v.m_value = name;
                v.m_valid = true;
                CnaValueArray[cam_no].BpuMfOutput2ModuleName = v;
            }
            else
                CnaValueArray[cam_no].BpuMfOutput2ModuleName
                    = CnaValueArray[cam_no].BpuMfOutput2ModuleName.Valid(false);

            // Output 3. If GetBpuMfModuleName throws at any slot, the slots before it are already
            // updated and the ones after it keep their old values, since nothing here catches or
            // rolls back.
            if (new_ver == true)
                name = GetBpuMfModuleName(MultiFormat2StatusType.MF2_OUTPUT3_STATUS);
            else
                name = string.Empty;
            if (!string.IsNullOrEmpty(name))
            {
                CnaStringValue v = CnaValueArray[cam_no].BpuMfOutput3ModuleName;
                v.m_value = name;
                v.m_valid = true;
                CnaValueArray[cam_no].BpuMfOutput3ModuleName = v;
            }
            else
                CnaValueArray[cam_no].BpuMfOutput3ModuleName
                    = CnaValueArray[cam_no].BpuMfOutput3ModuleName.Valid(false);

            // Output 4. new_ver is tested again in every block, but as a parameter it cannot
            // change between blocks, so all slots take the same branch on it.
            if (new_ver == true)
                name = GetBpuMfModuleName(MultiFormat2StatusType.MF2_OUTPUT4_STATUS);
            else
                name = string.Empty;
            if (!string.IsNullOrEmpty(name))
            {
                CnaStringValue v = CnaValueArray[cam_no].BpuMfOutput4ModuleName;
                v.m_value = name;
                v.m_valid = true;
                CnaValueArray[cam_no].BpuMfOutput4ModuleName = v;
            }
            else
                CnaValueArray[cam_no].BpuMfOutput4ModuleName
                    = CnaValueArray[cam_no].BpuMfOutput4ModuleName.Valid(false);

            // Output 5. For example, with new_ver true and an empty name returned for
            // MF2_OUTPUT5_STATUS, the else branch runs and only BpuMfOutput5ModuleName is marked
            // invalid.
            if (new_ver == true)
                name = GetBpuMfModuleName(MultiFormat2StatusType.MF2_OUTPUT5_STATUS);
            else
                name = string.Empty;
            if (!string.IsNullOrEmpty(name))
            {
                CnaStringValue v = CnaValueArray[cam_no].BpuMfOutput5ModuleName;
                v.m_value = name;
                v.m_valid = true;
                CnaValueArray[cam_no].BpuMfOutput5ModuleName = v;
            }
            else
                CnaValueArray[cam_no].BpuMfOutput5ModuleName
                    = CnaValueArray[cam_no].BpuMfOutput5ModuleName.Valid(false);

            // Output 6. The invalid branch passes the current value through Valid(false) and
            // stores whatever that returns.
            if (new_ver == true)
                name = GetBpuMfModuleName(MultiFormat2StatusType.MF2_OUTPUT6_STATUS);
            else
                name = string.Empty;
            if (!string.IsNullOrEmpty(name))
            {
                CnaStringValue v = CnaValueArray[cam_no].BpuMfOutput6ModuleName;
                v.m_value = name;
                v.m_valid = true;
                CnaValueArray[cam_no].BpuMfOutput6ModuleName = v;
            }
            else
                CnaValueArray[cam_no].BpuMfOutput6ModuleName
                    = CnaValueArray[cam_no].BpuMfOutput6ModuleName.Valid(false);

            // Output 7. Slot order matters only for partial updates after an exception, not for
            // the final values.
            if (new_ver == true)
                name = GetBpuMfModuleName(MultiFormat2StatusType.MF2_OUTPUT7_STATUS);
            else
                name = string.Empty;
            if (!string.IsNullOrEmpty(name))
            {
                CnaStringValue v = CnaValueArray[cam_no].BpuMfOutput7ModuleName;
                v.m_value = name;
                v.m_valid = true;
                CnaValueArray[cam_no].BpuMfOutput7ModuleName = v;
            }
            else
                CnaValueArray[cam_no].BpuMfOutput7ModuleName
                    = CnaValueArray[cam_no].BpuMfOutput7ModuleName.Valid(false);

            // Output 8. The name comes from the status type alone; cam_no only selects where it is
            // stored.
            if (new_ver == true)
                name = GetBpuMfModuleName(MultiFormat2StatusType.MF2_OUTPUT8_STATUS);
            else
                name = string.Empty;
            if (!string.IsNullOrEmpty(name))
            {
                CnaStringValue v = CnaValueArray[cam_no].BpuMfOutput8ModuleName;
                v.m_value = name;
                v.m_valid = true;
                CnaValueArray[cam_no].BpuMfOutput8ModuleName = v;
            }
            else
                CnaValueArray[cam_no].BpuMfOutput8ModuleName
                    = CnaValueArray[cam_no].BpuMfOutput8ModuleName.Valid(false);

            // Output 9. A slot that was valid after an earlier call turns invalid here when the
            // lookup now returns no name.
            if (new_ver == true)
                name = GetBpuMfModuleName(MultiFormat2StatusType.MF2_OUTPUT9_STATUS);
            else
                name = string.Empty;
            if (!string.IsNullOrEmpty(name))
            {
                CnaStringValue v = CnaValueArray[cam_no].BpuMfOutput9ModuleName;
                v.m_value = name;
                v.m_valid = true;
                CnaValueArray[cam_no].BpuMfOutput9ModuleName = v;
            }
            else
                CnaValueArray[cam_no].BpuMfOutput9ModuleName
                    = CnaValueArray[cam_no].BpuMfOutput9ModuleName.Valid(false);

            // Output 10. A slot that was invalid turns valid again as soon as a non-empty name
            // comes back.
            if (new_ver == true)
                name = GetBpuMfModuleName(MultiFormat2StatusType.MF2_OUTPUT10_STATUS);
            else
                name = string.Empty;
            if (!string.IsNullOrEmpty(name))
            {
                CnaStringValue v = CnaValueArray[cam_no].BpuMfOutput10ModuleName;
                v.m_value = name;
                v.m_valid = true;
                CnaValueArray[cam_no].BpuMfOutput10ModuleName = v;
            }
            else
                CnaValueArray[cam_no].BpuMfOutput10ModuleName
                    = CnaValueArray[cam_no].BpuMfOutput10ModuleName.Valid(false);

            // Output 11. The lookup result is stored as returned, with no trimming or length
            // check.
            if (new_ver == true)
                name = GetBpuMfModuleName(MultiFormat2StatusType.MF2_OUTPUT11_STATUS);
            else
                name = string.Empty;
            if (!string.IsNullOrEmpty(name))
            {
                CnaStringValue v = CnaValueArray[cam_no].BpuMfOutput11ModuleName;
                v.m_value = name;
                v.m_valid = true;
                CnaValueArray[cam_no].BpuMfOutput11ModuleName = v;
            }
            else
                CnaValueArray[cam_no].BpuMfOutput11ModuleName
                    = CnaValueArray[cam_no].BpuMfOutput11ModuleName.Valid(false);

            // Output 12. MF2_OUTPUT12_STATUS feeds BpuMfOutput12ModuleName, keeping the numbering
            // pairing.
            if (new_ver == true)
                name = GetBpuMfModuleName(MultiFormat2StatusType.MF2_OUTPUT12_STATUS);
            else
                name = string.Empty;
            if (!string.IsNullOrEmpty(name))
            {
                CnaStringValue v = CnaValueArray[cam_no].BpuMfOutput12ModuleName;
                v.m_value = name;
                v.m_valid = true;
                CnaValueArray[cam_no].BpuMfOutput12ModuleName = v;
            }
            else
                CnaValueArray[cam_no].BpuMfOutput12ModuleName
                    = CnaValueArray[cam_no].BpuMfOutput12ModuleName.Valid(false);

            // Output 13. Each block declares its own v inside its if block, so the copies never
            // mix between slots.
            if (new_ver == true)
                name = GetBpuMfModuleName(MultiFormat2StatusType.MF2_OUTPUT13_STATUS);
            else
                name = string.Empty;
            if (!string.IsNullOrEmpty(name))
            {
                CnaStringValue v = CnaValueArray[cam_no].BpuMfOutput13ModuleName;
                v.m_value = name;
                v.m_valid = true;
                CnaValueArray[cam_no].BpuMfOutput13ModuleName = v;
            }
            else
                CnaValueArray[cam_no].BpuMfOutput13ModuleName
                    = CnaValueArray[cam_no].BpuMfOutput13ModuleName.Valid(false);

            // Output 14. Reads and writes use the same cam_no index, so other cameras' slots are
            // untouched.
            if (new_ver == true)
                name = GetBpuMfModuleName(MultiFormat2StatusType.MF2_OUTPUT14_STATUS);
            else
                name = string.Empty;
            if (!string.IsNullOrEmpty(name))
            {
                CnaStringValue v = CnaValueArray[cam_no].BpuMfOutput14ModuleName;
                v.m_value = name;
                v.m_valid = true;
                CnaValueArray[cam_no].BpuMfOutput14ModuleName = v;
            }
            else
                CnaValueArray[cam_no].BpuMfOutput14ModuleName
                    = CnaValueArray[cam_no].BpuMfOutput14ModuleName.Valid(false);

            // Output 15. With new_ver false, no lookup is made for this slot or any other.
            if (new_ver == true)
                name = GetBpuMfModuleName(MultiFormat2StatusType.MF2_OUTPUT15_STATUS);
            else
                name = string.Empty;
            if (!string.IsNullOrEmpty(name))
            {
                CnaStringValue v = CnaValueArray[cam_no].BpuMfOutput15ModuleName;
                v.m_value = name;
                v.m_valid = true;
                CnaValueArray[cam_no].BpuMfOutput15ModuleName = v;
            }
            else
                CnaValueArray[cam_no].BpuMfOutput15ModuleName
                    = CnaValueArray[cam_no].BpuMfOutput15ModuleName.Valid(false);

            // Output 16. Its valid flag is set only together with a fresh name, never on its own.
            if (new_ver == true)
                name = GetBpuMfModuleName(MultiFormat2StatusType.MF2_OUTPUT16_STATUS);
            else
                name = string.Empty;
            if (!string.IsNullOrEmpty(name))
            {
                CnaStringValue v = CnaValueArray[cam_no].BpuMfOutput16ModuleName;
                v.m_value = name;
                v.m_valid = true;
                CnaValueArray[cam_no].BpuMfOutput16ModuleName = v;
            }
            else
                CnaValueArray[cam_no].BpuMfOutput16ModuleName
                    = CnaValueArray[cam_no].BpuMfOutput16ModuleName.Valid(false);

            // Output 17. This block has the same shape as output 1, including the write-back of
            // the edited copy.
            if (new_ver == true)
                name = GetBpuMfModuleName(MultiFormat2StatusType.MF2_OUTPUT17_STATUS);
            else
                name = string.Empty;
            if (!string.IsNullOrEmpty(name))
            {
                CnaStringValue v = CnaValueArray[cam_no].BpuMfOutput17ModuleName;
                v.m_value = name;
                v.m_valid = true;
                CnaValueArray[cam_no].BpuMfOutput17ModuleName = v;
            }
            else
                CnaValueArray[cam_no].BpuMfOutput17ModuleName
                    = CnaValueArray[cam_no].BpuMfOutput17ModuleName.Valid(false);

            // Output 18. A name here does not depend on whether earlier slots were found.
            if (new_ver == true)
                name = GetBpuMfModuleName(MultiFormat2StatusType.MF2_OUTPUT18_STATUS);
            else
                name = string.Empty;
            if (!string.IsNullOrEmpty(name))
            {
                CnaStringValue v = CnaValueArray[cam_no].BpuMfOutput18ModuleName;
                v.m_value = name;
                v.m_valid = true;
                CnaValueArray[cam_no].BpuMfOutput18ModuleName = v;
            }
            else
                CnaValueArray[cam_no].BpuMfOutput18ModuleName
                    = CnaValueArray[cam_no].BpuMfOutput18ModuleName.Valid(false);

            // Output 19. The slot is written exactly once per call, on one branch or the other.
            if (new_ver == true)
                name = GetBpuMfModuleName(MultiFormat2StatusType.MF2_OUTPUT19_STATUS);
            else
                name = string.Empty;
            if (!string.IsNullOrEmpty(name))
            {
                CnaStringValue v = CnaValueArray[cam_no].BpuMfOutput19ModuleName;
                v.m_value = name;
                v.m_valid = true;
                CnaValueArray[cam_no].BpuMfOutput19ModuleName = v;
            }
            else
                CnaValueArray[cam_no].BpuMfOutput19ModuleName
                    = CnaValueArray[cam_no].BpuMfOutput19ModuleName.Valid(false);

            // Output 20. The same status-type-to-property pairing applies.
            if (new_ver == true)
                name = GetBpuMfModuleName(MultiFormat2StatusType.MF2_OUTPUT20_STATUS);
            else
                name = string.Empty;
            if (!string.IsNullOrEmpty(name))
            {
                CnaStringValue v = CnaValueArray[cam_no].BpuMfOutput20ModuleName;
                v.m_value = name;
                v.m_valid = true;
                CnaValueArray[cam_no].BpuMfOutput20ModuleName = v;
            }
            else
                CnaValueArray[cam_no].BpuMfOutput20ModuleName
                    = CnaValueArray[cam_no].BpuMfOutput20ModuleName.Valid(false);

            // Output 21. An empty lookup result leaves the slot flagged invalid until a later call
            // finds a name.
            if (new_ver == true)
                name = GetBpuMfModuleName(MultiFormat2StatusType.MF2_OUTPUT21_STATUS);
            else
                name = string.Empty;
            if (!string.IsNullOrEmpty(name))
            {
                CnaStringValue v = CnaValueArray[cam_no].BpuMfOutput21ModuleName;
                v.m_value = name;
                v.m_valid = true;
                CnaValueArray[cam_no].BpuMfOutput21ModuleName = v;
            }
            else
                CnaValueArray[cam_no].BpuMfOutput21ModuleName
                    = CnaValueArray[cam_no].BpuMfOutput21ModuleName.Valid(false);

            // Output 22. This uses the same non-empty test as every other slot.
            if (new_ver == true)
                name = GetBpuMfModuleName(MultiFormat2StatusType.MF2_OUTPUT22_STATUS);
            else
                name = string.Empty;
            if (!string.IsNullOrEmpty(name))
            {
                CnaStringValue v = CnaValueArray[cam_no].BpuMfOutput22ModuleName;
                v.m_value = name;
                v.m_valid = true;
                CnaValueArray[cam_no].BpuMfOutput22ModuleName = v;
            }
            else
                CnaValueArray[cam_no].BpuMfOutput22ModuleName
                    = CnaValueArray[cam_no].BpuMfOutput22ModuleName.Valid(false);

            // Output 23. The slot is updated in place in the camera's entry of CnaValueArray.
            if (new_ver == true)
                name = GetBpuMfModuleName(MultiFormat2StatusType.MF2_OUTPUT23_STATUS);
            else
                name = string.Empty;
            if (!string.IsNullOrEmpty(name))
            {
                CnaStringValue v = CnaValueArray[cam_no].BpuMfOutput23ModuleName;
                v.m_value = name;
                v.m_valid = true;
                CnaValueArray[cam_no].BpuMfOutput23ModuleName = v;
            }
            else
                CnaValueArray[cam_no].BpuMfOutput23ModuleName
                    = CnaValueArray[cam_no].BpuMfOutput23ModuleName.Valid(false);

            // Output 24. The pattern is unchanged; only the number differs.
            if (new_ver == true)
                name = GetBpuMfModuleName(MultiFormat2StatusType.MF2_OUTPUT24_STATUS);
            else
                name = string.Empty;
            if (!string.IsNullOrEmpty(name))
            {
                CnaStringValue v = CnaValueArray[cam_no].BpuMfOutput24ModuleName;
                v.m_value = name;
                v.m_valid = true;
                CnaValueArray[cam_no].BpuMfOutput24ModuleName = v;
            }
            else
                CnaValueArray[cam_no].BpuMfOutput24ModuleName
                    = CnaValueArray[cam_no].BpuMfOutput24ModuleName.Valid(false);

            // Output 25. When new_ver is true, a lookup is made even if the slot already holds a
            // valid name.
            if (new_ver == true)
                name = GetBpuMfModuleName(MultiFormat2StatusType.MF2_OUTPUT25_STATUS);
            else
                name = string.Empty;
            if (!string.IsNullOrEmpty(name))
            {
                CnaStringValue v = CnaValueArray[cam_no].BpuMfOutput25ModuleName;
                v.m_value = name;
                v.m_valid = true;
                CnaValueArray[cam_no].BpuMfOutput25ModuleName = v;
            }
            else
                CnaValueArray[cam_no].BpuMfOutput25ModuleName
                    = CnaValueArray[cam_no].BpuMfOutput25ModuleName.Valid(false);

            // Output 26. The name overwrites any previous m_value for this slot.
            if (new_ver == true)
                name = GetBpuMfModuleName(MultiFormat2StatusType.MF2_OUTPUT26_STATUS);
            else
                name = string.Empty;
            if (!string.IsNullOrEmpty(name))
            {
                CnaStringValue v = CnaValueArray[cam_no].BpuMfOutput26ModuleName;
                v.m_value = name;
                v.m_valid = true;
                CnaValueArray[cam_no].BpuMfOutput26ModuleName = v;
            }
            else
                CnaValueArray[cam_no].BpuMfOutput26ModuleName
                    = CnaValueArray[cam_no].BpuMfOutput26ModuleName.Valid(false);

            // Output 27. This uses the same invalid path through Valid(false) as the other slots.
            if (new_ver == true)
                name = GetBpuMfModuleName(MultiFormat2StatusType.MF2_OUTPUT27_STATUS);
            else
                name = string.Empty;
            if (!string.IsNullOrEmpty(name))
            {
                CnaStringValue v = CnaValueArray[cam_no].BpuMfOutput27ModuleName;
                v.m_value = name;
                v.m_valid = true;
                CnaValueArray[cam_no].BpuMfOutput27ModuleName = v;
            }
            else
                CnaValueArray[cam_no].BpuMfOutput27ModuleName
                    = CnaValueArray[cam_no].BpuMfOutput27ModuleName.Valid(false);

            // Output 28. The status type and property number stay paired.
            if (new_ver == true)
                name = GetBpuMfModuleName(MultiFormat2StatusType.MF2_OUTPUT28_STATUS);
            else
                name = string.Empty;
            if (!string.IsNullOrEmpty(name))
            {
                CnaStringValue v = CnaValueArray[cam_no].BpuMfOutput28ModuleName;
                v.m_value = name;
                v.m_valid = true;
                CnaValueArray[cam_no].BpuMfOutput28ModuleName = v;
            }
            else
                CnaValueArray[cam_no].BpuMfOutput28ModuleName
                    = CnaValueArray[cam_no].BpuMfOutput28ModuleName.Valid(false);

            // Output 29. The slot is independent of the slots around it.
            if (new_ver == true)
                name = GetBpuMfModuleName(MultiFormat2StatusType.MF2_OUTPUT29_STATUS);
            else
                name = string.Empty;
            if (!string.IsNullOrEmpty(name))
            {
                CnaStringValue v = CnaValueArray[cam_no].BpuMfOutput29ModuleName;
                v.m_value = name;
                v.m_valid = true;
                CnaValueArray[cam_no].BpuMfOutput29ModuleName = v;
            }
            else
                CnaValueArray[cam_no].BpuMfOutput29ModuleName
                    = CnaValueArray[cam_no].BpuMfOutput29ModuleName.Valid(false);

            // Output 30. This follows the same read, edit and write-back sequence.
            if (new_ver == true)
                name = GetBpuMfModuleName(MultiFormat2StatusType.MF2_OUTPUT30_STATUS);
            else
                name = string.Empty;
            if (!string.IsNullOrEmpty(name))
            {
                CnaStringValue v = CnaValueArray[cam_no].BpuMfOutput30ModuleName;
                v.m_value = name;
                v.m_valid = true;
                CnaValueArray[cam_no].BpuMfOutput30ModuleName = v;
            }
            else
                CnaValueArray[cam_no].BpuMfOutput30ModuleName
                    = CnaValueArray[cam_no].BpuMfOutput30ModuleName.Valid(false);

            // Output 31. It is handled exactly like the other output slots.
            if (new_ver == true)
                name = GetBpuMfModuleName(MultiFormat2StatusType.MF2_OUTPUT31_STATUS);
            else
                name = string.Empty;
            if (!string.IsNullOrEmpty(name))
            {
                CnaStringValue v = CnaValueArray[cam_no].BpuMfOutput31ModuleName;
                v.m_value = name;
                v.m_valid = true;
                CnaValueArray[cam_no].BpuMfOutput31ModuleName = v;
            }
            else
                CnaValueArray[cam_no].BpuMfOutput31ModuleName
                    = CnaValueArray[cam_no].BpuMfOutput31ModuleName.Valid(false);

            // Output 32 is the last slot. Adding another output means a new block of this shape
            // with a matching status type and property.
            if (new_ver == true)
                name = GetBpuMfModuleName(MultiFormat2StatusType.MF2_OUTPUT32_STATUS);
            else
                name = string.Empty;
            if (!string.IsNullOrEmpty(name))
            {
                CnaStringValue v = CnaValueArray[cam_no].BpuMfOutput32ModuleName;
                v.m_value = name;
                v.m_valid = true;
                CnaValueArray[cam_no].BpuMfOutput32ModuleName = v;
            }
            else
                CnaValueArray[cam_no].BpuMfOutput32ModuleName
                    = CnaValueArray[cam_no].BpuMfOutput32ModuleName.Valid(false);
        }

        /// <summary>
        /// bpu_mfで使用可能なフォーマットを取得
        /// </summary>
        private MultiFormatValue[] GetBpuMfEnableFormat(object type, int cam_no)
        {
            // Stays empty when type is not a MultiFormat2StatusType or when the status count is
            // zero or negative. The check at the end turns an empty list into null.
            List<MultiFormatValue> list = new List<MultiFormatValue>();

            // This is an exact runtime type match: a boxed MultiFormat2StatusType passes, and any
            // other type, including another enum, is skipped. A null type throws
            // NullReferenceException here rather than returning null.
            if (type.GetType() == typeof(MultiFormat2StatusType))
            {
                // This is the number of entries for the status type; each index from 0 to num
                // minus 1 is then fetched one at a time.
                int num = GetNumOfBpuMfStatus((MultiFormat2StatusType)type);
                // For example, num = 3 gives entries with m_num 0, 1 and 2, added in that order,
                // each with its own name and permission.
                for (int i = 0; i < num; i++)
                {
                    // MultiFormatValue must be a struct, because fields of an unassigned local can
                    // be set only on a value type. list.Add needs every field assigned, so a field
                    // added to MultiFormatValue must also be set here or this will not compile.
                    MultiFormatValue bu;
                    bu.m_num = i;
                    // Name and permission are looked up with the same status type and index, so
                    // they describe the same entry as m_num.
                    bu.m_name = GetBpuMfStatusName((MultiFormat2StatusType)type, i);
                    bu.m_permission = GetBpuMfStatusPermission((MultiFormat2StatusType)type, i);
                    list.Add(bu);
                }
            }
            // Returns null, not an empty array, when nothing was added, so callers have to test
            // for null.
            if (list.Count() <= 0)
                return null;

            // Copies the list into a new array with one entry per index, in index order.
            return list.ToArray();            
        }
    }
}
