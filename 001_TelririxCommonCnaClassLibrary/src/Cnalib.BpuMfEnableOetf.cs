/*
 * Builds lists of named, numbered format entries from status counts and per-index names, and
 * stores the OETF lists into the per-camera value table. GetBpuMfEnableOetf and GetBpuMfEnableLook
 * each ask a count function about one status type, fetch a name for each index, and wrap each
 * result in a MultiFormatValue whose permission is left at the unknown level; they return null
 * when no entry was produced. UpdateBpuMfEnableOetf calls the OETF builder 33 times, once for the
 * camera-transmit status and once for each of 32 output statuses. It writes each list into its own
 * slot of CnaValueArray[cam_no], or marks that slot invalid when the list is null or new_ver is
 * false. CnaValueArray is the only state these methods touch; each slot is read, changed and
 * written back on its own.
 */
namespace Telririx.Common.CnaClassLibrary
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.CompilerServices;


    public partial class Cnalib : INotifyPropertyChanged
    {

        /// <summary>
        /// Returns one entry per index reported by GetNumOfBpuOetfStatus for the given status type,
        /// with m_num set to the index and m_name taken from GetBpuOetfStatusName. For example, a
        /// count of 3 gives an array of three entries numbered 0, 1 and 2. The argument is typed
        /// object, so callers pass a boxed MultiFormat2StatusType; it must not be null, because
        /// GetType is called on it before anything else.
        /// </summary>
        private MultiFormatValue[] GetBpuMfEnableOetf(object type)
        {
            // Entries are collected in a list first because the count is only known after the type
            // check, and the list is turned into an array at the end.
            System.Collections.Generic.List<MultiFormatValue> list = new System.Collections.Generic.List<MultiFormatValue>();

            // The runtime type must be exactly MultiFormat2StatusType. Any other argument type
            // skips the loop, leaves the list empty and so makes the method return null rather
            // than throw.
            if (type.GetType() == typeof(MultiFormat2StatusType))
            {
                // A count of zero or less runs the loop no times, which also leads to the null
                // return below.
                int count = GetNumOfBpuOetfStatus((MultiFormat2StatusType)type);
                for (int index = 0; index < count; index++)
                {
                    // The struct local is used without new, so the compiler only accepts the Add
                    // below because every field is assigned first. A field added to
                    // MultiFormatValue would have to be set here as well, or this line would no
                    // longer compile.
                    MultiFormatValue permissionValue;
                    // m_num records the status index, so the position of an entry and its number
                    // stay equal here; no index is skipped in this method.
                    permissionValue.m_num = index;
                    // Entries are kept even when the name comes back null or empty, unlike
                    // GetBpuMfEnableLook, which drops such entries.
                    permissionValue.m_name = GetBpuOetfStatusName((MultiFormat2StatusType)type, index);
                    // Permission is not worked out here; every entry starts at the unknown level,
                    // whatever the status type or index.
                    permissionValue.m_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
                    list.Add(permissionValue);
                }

            }

            // An empty list is reported as null, not as an empty array. UpdateBpuMfEnableOetf
            // depends on this: null is what makes it mark a slot invalid.
            if (list.Count() <= 0)
            {
                return null;
            }

            // The array returned holds copies of the struct values, in index order.
            return list.ToArray();
        }

        /// <summary>
        /// Refreshes all 33 OETF format slots of one camera entry. cam_no must be a valid index
        /// into CnaValueArray. When new_ver is false, no builder call is made and every slot is
        /// marked invalid. When it is true, each slot gets the list for its status type, or is
        /// marked invalid if that list is null. The slots are handled one after another and
        /// independently, so a null for one status type affects only its own slot.
        /// </summary>
        private void UpdateBpuMfEnableOetf(int cam_no, bool new_ver)
        {
            // One variable is reused for every slot; each block assigns it again before testing
            // it, so a value from an earlier slot never leaks into a later one.
            MultiFormatValue[] format = null;

            // Slot 1 is filled from the camera-transmit status. From here on, the slot number is
            // one higher than the output number: OUTPUTn feeds slot n+1.
            format = new_ver ? this.GetBpuMfEnableOetf(MultiFormat2StatusType.MF2_CAMERA_TRANSMIT) : null;
            if (format != null)
            {
                // The current slot value is copied into a local, changed and then assigned back
                // through the property. Any other data the value holds is carried over unchanged;
                // only the list and the valid flag are replaced.
                CnaMultiFormatArrayValue newVal = this.CnaValueArray[cam_no].BpuMfOetf1EnableFormat;
                newVal.m_value = format;
                // The flag is set only when a non-null list was built. Because the builder never
                // returns an empty array, a valid slot always holds at least one entry.
                newVal.m_valid = true;
                // Writing back through the setter is the only way the change reaches
                // CnaValueArray; editing the local alone would leave the stored slot as it was.
                this.CnaValueArray[cam_no].BpuMfOetf1EnableFormat = newVal;
            }
            else
            {
                // On the invalid path the old slot value goes through Valid(false) and the result
                // is stored, instead of a fresh value being built. The list is not replaced here.
                this.CnaValueArray[cam_no].BpuMfOetf1EnableFormat = this.CnaValueArray[cam_no].BpuMfOetf1EnableFormat.Valid(false);
            }

            // Output 1 status feeds slot 2, the first case of the one-off shift between output
            // number and slot number.
            format = new_ver ? this.GetBpuMfEnableOetf(MultiFormat2StatusType.MF2_OUTPUT1_STATUS) : null;
            if (format != null)
            {
                CnaMultiFormatArrayValue newVal = this.CnaValueArray[cam_no].BpuMfOetf2EnableFormat;
                newVal.m_value = format;
                newVal.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfOetf2EnableFormat = newVal;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfOetf2EnableFormat = this.CnaValueArray[cam_no].BpuMfOetf2EnableFormat.Valid(false);
            }

            format = new_ver ? this.GetBpuMfEnableOetf(MultiFormat2StatusType.MF2_OUTPUT2_STATUS) : null;
            if (format != null)
            {
                CnaMultiFormatArrayValue newVal = this.CnaValueArray[cam_no].BpuMfOetf3EnableFormat;
                newVal.m_value = format;
                newVal.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfOetf3EnableFormat = newVal;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfOetf3EnableFormat = this.CnaValueArray[cam_no].BpuMfOetf3EnableFormat.Valid(false);
            }

            format = new_ver ? this.GetBpuMfEnableOetf(MultiFormat2StatusType.MF2_OUTPUT3_STATUS) : null;
            if (format != null)
            {
                CnaMultiFormatArrayValue newVal = this.CnaValueArray[cam_no].BpuMfOetf4EnableFormat;
                newVal.m_value = format;
                newVal.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfOetf4EnableFormat = newVal;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfOetf4EnableFormat = this.CnaValueArray[cam_no].BpuMfOetf4EnableFormat.Valid(false);
            }

            // Worked example of the shift: MF2_OUTPUT4_STATUS fills BpuMfOetf5EnableFormat. Adding
            // or removing a block must keep this pairing, or outputs would land in the wrong
            // slots.
            format = new_ver ? this.GetBpuMfEnableOetf(MultiFormat2StatusType.MF2_OUTPUT4_STATUS) : null;
            if (format != null)
            {
                CnaMultiFormatArrayValue newVal = this.CnaValueArray[cam_no].BpuMfOetf5EnableFormat;
                newVal.m_value = format;
                newVal.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfOetf5EnableFormat = newVal;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfOetf5EnableFormat = this.CnaValueArray[cam_no].BpuMfOetf5EnableFormat.Valid(false);
            }

            format = new_ver ? this.GetBpuMfEnableOetf(MultiFormat2StatusType.MF2_OUTPUT5_STATUS) : null;
            if (format != null)
            {
                CnaMultiFormatArrayValue newVal = this.CnaValueArray[cam_no].BpuMfOetf6EnableFormat;
                newVal.m_value = format;
                newVal.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfOetf6EnableFormat = newVal;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfOetf6EnableFormat = this.CnaValueArray[cam_no].BpuMfOetf6EnableFormat.Valid(false);
            }

            format = new_ver ? this.GetBpuMfEnableOetf(MultiFormat2StatusType.MF2_OUTPUT6_STATUS) : null;
            if (format != null)
            {
                CnaMultiFormatArrayValue newVal = this.CnaValueArray[cam_no].BpuMfOetf7EnableFormat;
                newVal.m_value = format;
                newVal.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfOetf7EnableFormat = newVal;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfOetf7EnableFormat = this.CnaValueArray[cam_no].BpuMfOetf7EnableFormat.Valid(false);
            }

            format = new_ver ? this.GetBpuMfEnableOetf(MultiFormat2StatusType.MF2_OUTPUT7_STATUS) : null;
            if (format != null)
            {
                CnaMultiFormatArrayValue newVal = this.CnaValueArray[cam_no].BpuMfOetf8EnableFormat;
                newVal.m_value = format;
                newVal.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfOetf8EnableFormat = newVal;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfOetf8EnableFormat = this.CnaValueArray[cam_no].BpuMfOetf8EnableFormat.Valid(false);
            }

            format = new_ver ? this.GetBpuMfEnableOetf(MultiFormat2StatusType.MF2_OUTPUT8_STATUS) : null;
            if (format != null)
            {
                CnaMultiFormatArrayValue newVal = this.CnaValueArray[cam_no].BpuMfOetf9EnableFormat;
                newVal.m_value = format;
                newVal.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfOetf9EnableFormat = newVal;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfOetf9EnableFormat = this.CnaValueArray[cam_no].BpuMfOetf9EnableFormat.Valid(false);
            }

            // Output 9 status goes to slot 10. This is where the two numbers first differ in digit
            // count, so the pairing is worth checking when editing blocks nearby.
            format = new_ver ? this.GetBpuMfEnableOetf(MultiFormat2StatusType.MF2_OUTPUT9_STATUS) : null;
            if (format != null)
            {
                CnaMultiFormatArrayValue newVal = this.CnaValueArray[cam_no].BpuMfOetf10EnableFormat;
                newVal.m_value = format;
                newVal.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfOetf10EnableFormat = newVal;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfOetf10EnableFormat = this.CnaValueArray[cam_no].BpuMfOetf10EnableFormat.Valid(false);
            }

            format = new_ver ? this.GetBpuMfEnableOetf(MultiFormat2StatusType.MF2_OUTPUT10_STATUS) : null;
            if (format != null)
            {
                CnaMultiFormatArrayValue newVal = this.CnaValueArray[cam_no].BpuMfOetf11EnableFormat;
                newVal.m_value = format;
                newVal.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfOetf11EnableFormat = newVal;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfOetf11EnableFormat = this.CnaValueArray[cam_no].BpuMfOetf11EnableFormat.Valid(false);
            }

            format = new_ver ? this.GetBpuMfEnableOetf(MultiFormat2StatusType.MF2_OUTPUT11_STATUS) : null;
            if (format != null)
            {
                CnaMultiFormatArrayValue newVal = this.CnaValueArray[cam_no].BpuMfOetf12EnableFormat;
                newVal.m_value = format;
                newVal.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfOetf12EnableFormat = newVal;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfOetf12EnableFormat = this.CnaValueArray[cam_no].BpuMfOetf12EnableFormat.Valid(false);
            }

            format = new_ver ? this.GetBpuMfEnableOetf(MultiFormat2StatusType.MF2_OUTPUT12_STATUS) : null;
            if (format != null)
            {
                CnaMultiFormatArrayValue newVal = this.CnaValueArray[cam_no].BpuMfOetf13EnableFormat;
                newVal.m_value = format;
                newVal.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfOetf13EnableFormat = newVal;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfOetf13EnableFormat = this.CnaValueArray[cam_no].BpuMfOetf13EnableFormat.Valid(false);
            }

            format = new_ver ? this.GetBpuMfEnableOetf(MultiFormat2StatusType.MF2_OUTPUT13_STATUS) : null;
            if (format != null)
            {
                CnaMultiFormatArrayValue newVal = this.CnaValueArray[cam_no].BpuMfOetf14EnableFormat;
                newVal.m_value = format;
                newVal.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfOetf14EnableFormat = newVal;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfOetf14EnableFormat = this.CnaValueArray[cam_no].BpuMfOetf14EnableFormat.Valid(false);
            }

            format = new_ver ? this.GetBpuMfEnableOetf(MultiFormat2StatusType.MF2_OUTPUT14_STATUS) : null;
            if (format != null)
            {
                CnaMultiFormatArrayValue newVal = this.CnaValueArray[cam_no].BpuMfOetf15EnableFormat;
                newVal.m_value = format;
                newVal.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfOetf15EnableFormat = newVal;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfOetf15EnableFormat = this.CnaValueArray[cam_no].BpuMfOetf15EnableFormat.Valid(false);
            }

            // Each block repeats the same pattern; the only things that change are the status
            // constant and the slot property.
            format = new_ver ? this.GetBpuMfEnableOetf(MultiFormat2StatusType.MF2_OUTPUT15_STATUS) : null;
            if (format != null)
            {
                CnaMultiFormatArrayValue newVal = this.CnaValueArray[cam_no].BpuMfOetf16EnableFormat;
                newVal.m_value = format;
                newVal.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfOetf16EnableFormat = newVal;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfOetf16EnableFormat = this.CnaValueArray[cam_no].BpuMfOetf16EnableFormat.Valid(false);
            }

            format = new_ver ? this.GetBpuMfEnableOetf(MultiFormat2StatusType.MF2_OUTPUT16_STATUS) : null;
            if (format != null)
            {
                CnaMultiFormatArrayValue newVal = this.CnaValueArray[cam_no].BpuMfOetf17EnableFormat;
                newVal.m_value = format;
                newVal.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfOetf17EnableFormat = newVal;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfOetf17EnableFormat = this.CnaValueArray[cam_no].BpuMfOetf17EnableFormat.Valid(false);
            }

            format = new_ver ? this.GetBpuMfEnableOetf(MultiFormat2StatusType.MF2_OUTPUT17_STATUS) : null;
            if (format != null)
            {
                CnaMultiFormatArrayValue newVal = this.CnaValueArray[cam_no].BpuMfOetf18EnableFormat;
                newVal.m_value = format;
                newVal.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfOetf18EnableFormat = newVal;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfOetf18EnableFormat = this.CnaValueArray[cam_no].BpuMfOetf18EnableFormat.Valid(false);
            }

            format = new_ver ? this.GetBpuMfEnableOetf(MultiFormat2StatusType.MF2_OUTPUT18_STATUS) : null;
            if (format != null)
            {
                CnaMultiFormatArrayValue newVal = this.CnaValueArray[cam_no].BpuMfOetf19EnableFormat;
                newVal.m_value = format;
                newVal.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfOetf19EnableFormat = newVal;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfOetf19EnableFormat = this.CnaValueArray[cam_no].BpuMfOetf19EnableFormat.Valid(false);
            }

            format = new_ver ? this.GetBpuMfEnableOetf(MultiFormat2StatusType.MF2_OUTPUT19_STATUS) : null;
            if (format != null)
            {
                CnaMultiFormatArrayValue newVal = this.CnaValueArray[cam_no].BpuMfOetf20EnableFormat;
                newVal.m_value = format;
                newVal.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfOetf20EnableFormat = newVal;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfOetf20EnableFormat = this.CnaValueArray[cam_no].BpuMfOetf20EnableFormat.Valid(false);
            }

            format = new_ver ? this.GetBpuMfEnableOetf(MultiFormat2StatusType.MF2_OUTPUT20_STATUS) : null;
            if (format != null)
            {
                CnaMultiFormatArrayValue newVal = this.CnaValueArray[cam_no].BpuMfOetf21EnableFormat;
                newVal.m_value = format;
                newVal.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfOetf21EnableFormat = newVal;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfOetf21EnableFormat = this.CnaValueArray[cam_no].BpuMfOetf21EnableFormat.Valid(false);
            }

            format = new_ver ? this.GetBpuMfEnableOetf(MultiFormat2StatusType.MF2_OUTPUT21_STATUS) : null;
            if (format != null)
            {
                CnaMultiFormatArrayValue newVal = this.CnaValueArray[cam_no].BpuMfOetf22EnableFormat;
                newVal.m_value = format;
                newVal.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfOetf22EnableFormat = newVal;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfOetf22EnableFormat = this.CnaValueArray[cam_no].BpuMfOetf22EnableFormat.Valid(false);
            }

            format = new_ver ? this.GetBpuMfEnableOetf(MultiFormat2StatusType.MF2_OUTPUT22_STATUS) : null;
            if (format != null)
            {
                CnaMultiFormatArrayValue newVal = this.CnaValueArray[cam_no].BpuMfOetf23EnableFormat;
                newVal.m_value = format;
                newVal.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfOetf23EnableFormat = newVal;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfOetf23EnableFormat = this.CnaValueArray[cam_no].BpuMfOetf23EnableFormat.Valid(false);
            }

            format = new_ver ? this.GetBpuMfEnableOetf(MultiFormat2StatusType.MF2_OUTPUT23_STATUS) : null;
            if (format != null)
            {
                CnaMultiFormatArrayValue newVal = this.CnaValueArray[cam_no].BpuMfOetf24EnableFormat;
                newVal.m_value = format;
                newVal.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfOetf24EnableFormat = newVal;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfOetf24EnableFormat = this.CnaValueArray[cam_no].BpuMfOetf24EnableFormat.Valid(false);
            }

            format = new_ver ? this.GetBpuMfEnableOetf(MultiFormat2StatusType.MF2_OUTPUT24_STATUS) : null;
            if (format != null)
            {
                CnaMultiFormatArrayValue newVal = this.CnaValueArray[cam_no].BpuMfOetf25EnableFormat;
                newVal.m_value = format;
                newVal.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfOetf25EnableFormat = newVal;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfOetf25EnableFormat = this.CnaValueArray[cam_no].BpuMfOetf25EnableFormat.Valid(false);
            }

            format = new_ver ? this.GetBpuMfEnableOetf(MultiFormat2StatusType.MF2_OUTPUT25_STATUS) : null;
            if (format != null)
            {
                CnaMultiFormatArrayValue newVal = this.CnaValueArray[cam_no].BpuMfOetf26EnableFormat;
                newVal.m_value = format;
                newVal.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfOetf26EnableFormat = newVal;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfOetf26EnableFormat = this.CnaValueArray[cam_no].BpuMfOetf26EnableFormat.Valid(false);
            }

            format = new_ver ? this.GetBpuMfEnableOetf(MultiFormat2StatusType.MF2_OUTPUT26_STATUS) : null;
            if (format != null)
            {
                CnaMultiFormatArrayValue newVal = this.CnaValueArray[cam_no].BpuMfOetf27EnableFormat;
                newVal.m_value = format;
                newVal.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfOetf27EnableFormat = newVal;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfOetf27EnableFormat = this.CnaValueArray[cam_no].BpuMfOetf27EnableFormat.Valid(false);
            }

            format = new_ver ? this.GetBpuMfEnableOetf(MultiFormat2StatusType.MF2_OUTPUT27_STATUS) : null;
            if (format != null)
            {
                CnaMultiFormatArrayValue newVal = this.CnaValueArray[cam_no].BpuMfOetf28EnableFormat;
                newVal.m_value = format;
                newVal.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfOetf28EnableFormat = newVal;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfOetf28EnableFormat = this.CnaValueArray[cam_no].BpuMfOetf28EnableFormat.Valid(false);
            }

            format = new_ver ? this.GetBpuMfEnableOetf(MultiFormat2StatusType.MF2_OUTPUT28_STATUS) : null;
            if (format != null)
            {
                CnaMultiFormatArrayValue newVal = this.CnaValueArray[cam_no].BpuMfOetf29EnableFormat;
                newVal.m_value = format;
                newVal.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfOetf29EnableFormat = newVal;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfOetf29EnableFormat = this.CnaValueArray[cam_no].BpuMfOetf29EnableFormat.Valid(false);
            }

            format = new_ver ? this.GetBpuMfEnableOetf(MultiFormat2StatusType.MF2_OUTPUT29_STATUS) : null;
            if (format != null)
            {
                CnaMultiFormatArrayValue newVal = this.CnaValueArray[cam_no].BpuMfOetf30EnableFormat;
                newVal.m_value = format;
                newVal.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfOetf30EnableFormat = newVal;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfOetf30EnableFormat = this.CnaValueArray[cam_no].BpuMfOetf30EnableFormat.Valid(false);
            }

            format = new_ver ? this.GetBpuMfEnableOetf(MultiFormat2StatusType.MF2_OUTPUT30_STATUS) : null;
            if (format != null)
            {
                CnaMultiFormatArrayValue newVal = this.CnaValueArray[cam_no].BpuMfOetf31EnableFormat;
                newVal.m_value = format;
                newVal.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfOetf31EnableFormat = newVal;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfOetf31EnableFormat = this.CnaValueArray[cam_no].BpuMfOetf31EnableFormat.Valid(false);
            }

            format = new_ver ? this.GetBpuMfEnableOetf(MultiFormat2StatusType.MF2_OUTPUT31_STATUS) : null;
            if (format != null)
            {
                CnaMultiFormatArrayValue newVal = this.CnaValueArray[cam_no].BpuMfOetf32EnableFormat;
                newVal.m_value = format;
                newVal.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfOetf32EnableFormat = newVal;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfOetf32EnableFormat = this.CnaValueArray[cam_no].BpuMfOetf32EnableFormat.Valid(false);
            }
            
            // The last block: output 32 status fills slot 33. That brings the total to 33 slots,
            // the camera-transmit slot plus 32 outputs.
            format = new_ver ? this.GetBpuMfEnableOetf(MultiFormat2StatusType.MF2_OUTPUT32_STATUS) : null;
            if (format != null)
            {
                CnaMultiFormatArrayValue newVal = this.CnaValueArray[cam_no].BpuMfOetf33EnableFormat;
                newVal.m_value = format;
                newVal.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfOetf33EnableFormat = newVal;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfOetf33EnableFormat = this.CnaValueArray[cam_no].BpuMfOetf33EnableFormat.Valid(false);
            }
        }

        /// <summary>
        /// Builds the look list the same way as GetBpuMfEnableOetf, using GetNumOfBpuLookStatus and
        /// GetBpuLookStatusName, with one difference: indexes whose name is null or empty are left
        /// out. The same preconditions apply: the argument must not be null, and it must be a boxed
        /// MultiFormat2StatusType, or the result is null.
        /// </summary>
        private MultiFormatValue[] GetBpuMfEnableLook(object type)
        {
            System.Collections.Generic.List<MultiFormatValue> list = new System.Collections.Generic.List<MultiFormatValue>();

            if (type.GetType() == typeof(MultiFormat2StatusType))
            {
                // A count of zero or less leaves the list empty, and so gives null.
                int count = GetNumOfBpuLookStatus((MultiFormat2StatusType)type);
                for (int index = 0; index < count; index++)
                {
                    MultiFormatValue permissionValue;
                    // m_num keeps the original status index even when earlier indexes are skipped.
                    // For example, with a count of 4 and an empty name at index 1, the result has
                    // three entries numbered 0, 2 and 3. Array position and m_num can therefore
                    // differ.
                    permissionValue.m_num = index;
                    permissionValue.m_name = GetBpuLookStatusName((MultiFormat2StatusType)type, index);
                    permissionValue.m_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
                    // The filter runs after all fields are assigned. The struct is therefore fully
                    // set even for the entries that are thrown away.
                    if (!string.IsNullOrEmpty(permissionValue.m_name))
                    {
                        list.Add(permissionValue);
                    }
                }

            }

            // If every name is null or empty, the list stays empty and the method returns null,
            // just as it does when the count is zero.
            if (list.Count() <= 0)
            {
                return null;
            }

            return list.ToArray();
        }
    }

}
