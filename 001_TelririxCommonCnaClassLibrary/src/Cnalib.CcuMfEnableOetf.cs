/*
 * Builds per-camera lists of format entries from the status queries and stores them in the
 * camera's enable-format slots. GetCcuMfEnableOetf turns one status type into an array of
 * MultiFormatValue entries. It asks GetNumOfCcuOetfStatus for a count and GetCcuOetfStatusName for
 * the name at each index. UpdateCcuMfEnableOetf calls it for 34 status types and writes each
 * result into the matching CcuMfOetfNEnableFormat slot of CnaValueArray[cam_no]. A slot either
 * receives the new array and is marked valid, or is replaced by its Valid(false) result when
 * new_ver is false or the query yields nothing. GetCcuMfEnableLook builds the same kind of array
 * from the look status queries but drops entries whose name is null or empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.ComponentModel;
using System.Net.Sockets;
using System.Security.Cryptography;

namespace Telririx.Common.CnaClassLibrary
{
    public partial class Cnalib : INotifyPropertyChanged
    {
        #region íÆïOí«â¡ÇÃÉÅÉ\ÉbÉh
        /// <summary>
        /// Returns null rather than an empty array when nothing is found, so callers only need to
        /// test for null. The parameter is typed object, so the list is filled only when the
        /// runtime type is exactly MultiFormatNewStatusType. Any other boxed value, such as an int
        /// with the same numeric value, leaves the list empty and so gives null. A null argument
        /// throws at type.GetType().
        /// </summary>
        private MultiFormatValue[] GetCcuMfEnableOetf(object type) {
            List<MultiFormatValue> mf_list = new List<MultiFormatValue>();
            if (type.GetType() == typeof(MultiFormatNewStatusType)) {
                MultiFormatNewStatusType status = (MultiFormatNewStatusType)type;
                // A count of zero or less skips the loop, which leads to the null return below.
                int num = GetNumOfCcuOetfStatus(status);
                for (int j = 0; j < num; j++) {
                    MultiFormatValue v = new MultiFormatValue();
                    // m_num is the same index passed to GetCcuOetfStatusName, so entry j always
                    // carries number j. Unlike GetCcuMfEnableLook, entries with empty names are
                    // still added, so the numbers here have no gaps. Example: a count of 3 gives
                    // entries numbered 0, 1 and 2 at array positions 0, 1 and 2.
                    v.m_num = j;
                    v.m_name = GetCcuOetfStatusName(status, j);
                    // Permission is left as MF_PL_UNKNOWN for every entry; nothing in this method
                    // sets a real level.
                    v.m_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
                    mf_list.Add(v);
                }
            }
            // Count() is the LINQ extension; on a List it reads the Count property, so this does
            // not walk the items a second time.
            if (mf_list.Count() <= 0) {
                return null;
            }
            else {
                // ToArray copies the list into a new array, so each call returns its own array,
                // not shared with any other slot.
                return mf_list.ToArray();
            }
        }

        /// <summary>
        /// Refreshes all 34 OETF enable-format slots of one camera, and cam_no must be a valid
        /// index into CnaValueArray. Each block queries one status type and either stores the array
        /// with m_valid set to true or replaces the slot with its Valid(false) result. The mapping
        /// is fixed by position: MFN_SYSTEM_STATUS goes to slot 1, MFN_CAMERA_TRANSMIT to slot 2,
        /// and MFN_OUTPUTn_STATUS to slot n + 2. The blocks do not depend on each other, so one
        /// empty query invalidates only its own slot.
        /// </summary>
        private void UpdateCcuMfEnableOetf(int cam_no, bool new_ver)
        {
            // The same variable is reused by every block, and each assignment fully replaces the
            // previous array, so nothing carries over from one slot to the next.
            MultiFormatValue[] mf_array = null;
            // When new_ver is false, GetCcuMfEnableOetf is never called and mf_array is null.
            // Every slot of this camera then takes the Valid(false) branch.
            mf_array = new_ver ? GetCcuMfEnableOetf(MultiFormatNewStatusType.MFN_SYSTEM_STATUS) : null;
            if (mf_array != null) {
                // The current slot value is read into a local, changed, and then assigned back. If
                // CnaMultiFormatArrayValue is a value type, changing the local alone would leave
                // the stored slot untouched, so the assignment at the end of the block is what
                // makes the update take effect.
                CnaMultiFormatArrayValue mf = CnaValueArray[cam_no].CcuMfOetf1EnableFormat;
                mf.m_value = mf_array;
                // Only m_value and m_valid are changed; any other member of the value keeps what
                // the slot held before, because mf starts from the slot's current contents.
                mf.m_valid = true;
                CnaValueArray[cam_no].CcuMfOetf1EnableFormat = mf;
            } else {
                // Valid(false) is applied to the slot's current value and its result is stored
                // back. This method does not clear the stored array itself; anything beyond the
                // validity flag is left to Valid.
                CnaValueArray[cam_no].CcuMfOetf1EnableFormat = CnaValueArray[cam_no].CcuMfOetf1EnableFormat.Valid(false);
            }

            // Slot 2 takes MFN_CAMERA_TRANSMIT instead of an output status, which is why output
            // numbers are shifted by two from slot 3 onward.
            mf_array = new_ver ? GetCcuMfEnableOetf(MultiFormatNewStatusType.MFN_CAMERA_TRANSMIT) : null;
            if (mf_array != null) {
                CnaMultiFormatArrayValue mf = CnaValueArray[cam_no].CcuMfOetf2EnableFormat;
                mf.m_value = mf_array;
                mf.m_valid = true;
                CnaValueArray[cam_no].CcuMfOetf2EnableFormat = mf;
            } else {
                CnaValueArray[cam_no].CcuMfOetf2EnableFormat = CnaValueArray[cam_no].CcuMfOetf2EnableFormat.Valid(false);
            }

            // From here the outputs run in order: output 1 fills slot 3, and each later output n
            // fills slot n + 2.
            mf_array = new_ver ? GetCcuMfEnableOetf(MultiFormatNewStatusType.MFN_OUTPUT1_STATUS) : null;
            if (mf_array != null) {
                CnaMultiFormatArrayValue mf = CnaValueArray[cam_no].CcuMfOetf3EnableFormat;
                mf.m_value = mf_array;
                mf.m_valid = true;
                CnaValueArray[cam_no].CcuMfOetf3EnableFormat = mf;
            } else {
                CnaValueArray[cam_no].CcuMfOetf3EnableFormat = CnaValueArray[cam_no].CcuMfOetf3EnableFormat.Valid(false);
            }

            mf_array = new_ver ? GetCcuMfEnableOetf(MultiFormatNewStatusType.MFN_OUTPUT2_STATUS) : null;
            if (mf_array != null) {
                CnaMultiFormatArrayValue mf = CnaValueArray[cam_no].CcuMfOetf4EnableFormat;
                mf.m_value = mf_array;
                mf.m_valid = true;
                CnaValueArray[cam_no].CcuMfOetf4EnableFormat = mf;
            } else {
                CnaValueArray[cam_no].CcuMfOetf4EnableFormat = CnaValueArray[cam_no].CcuMfOetf4EnableFormat.Valid(false);
            }

            mf_array = new_ver ? GetCcuMfEnableOetf(MultiFormatNewStatusType.MFN_OUTPUT3_STATUS) : null;
            if (mf_array != null) {
                CnaMultiFormatArrayValue mf = CnaValueArray[cam_no].CcuMfOetf5EnableFormat;
                mf.m_value = mf_array;
                mf.m_valid = true;
                CnaValueArray[cam_no].CcuMfOetf5EnableFormat = mf;
            } else {
                CnaValueArray[cam_no].CcuMfOetf5EnableFormat = CnaValueArray[cam_no].CcuMfOetf5EnableFormat.Valid(false);
            }

            mf_array = new_ver ? GetCcuMfEnableOetf(MultiFormatNewStatusType.MFN_OUTPUT4_STATUS) : null;
            if (mf_array != null) {
                CnaMultiFormatArrayValue mf = CnaValueArray[cam_no].CcuMfOetf6EnableFormat;
                mf.m_value = mf_array;
                mf.m_valid = true;
                CnaValueArray[cam_no].CcuMfOetf6EnableFormat = mf;
            } else {
                CnaValueArray[cam_no].CcuMfOetf6EnableFormat = CnaValueArray[cam_no].CcuMfOetf6EnableFormat.Valid(false);
            }

            mf_array = new_ver ? GetCcuMfEnableOetf(MultiFormatNewStatusType.MFN_OUTPUT5_STATUS) : null;
            if (mf_array != null) {
                CnaMultiFormatArrayValue mf = CnaValueArray[cam_no].CcuMfOetf7EnableFormat;
                mf.m_value = mf_array;
                mf.m_valid = true;
                CnaValueArray[cam_no].CcuMfOetf7EnableFormat = mf;
            } else {
                CnaValueArray[cam_no].CcuMfOetf7EnableFormat = CnaValueArray[cam_no].CcuMfOetf7EnableFormat.Valid(false);
            }

            mf_array = new_ver ? GetCcuMfEnableOetf(MultiFormatNewStatusType.MFN_OUTPUT6_STATUS) : null;
            if (mf_array != null) {
                CnaMultiFormatArrayValue mf = CnaValueArray[cam_no].CcuMfOetf8EnableFormat;
                mf.m_value = mf_array;
                mf.m_valid = true;
                CnaValueArray[cam_no].CcuMfOetf8EnableFormat = mf;
            } else {
                CnaValueArray[cam_no].CcuMfOetf8EnableFormat = CnaValueArray[cam_no].CcuMfOetf8EnableFormat.Valid(false);
            }

            mf_array = new_ver ? GetCcuMfEnableOetf(MultiFormatNewStatusType.MFN_OUTPUT7_STATUS) : null;
            if (mf_array != null) {
                CnaMultiFormatArrayValue mf = CnaValueArray[cam_no].CcuMfOetf9EnableFormat;
                mf.m_value = mf_array;
                mf.m_valid = true;
                CnaValueArray[cam_no].CcuMfOetf9EnableFormat = mf;
            } else {
                CnaValueArray[cam_no].CcuMfOetf9EnableFormat = CnaValueArray[cam_no].CcuMfOetf9EnableFormat.Valid(false);
            }

            // Worked example of the offset: MFN_OUTPUT8_STATUS is stored in
            // CcuMfOetf10EnableFormat, since 8 + 2 = 10.
            mf_array = new_ver ? GetCcuMfEnableOetf(MultiFormatNewStatusType.MFN_OUTPUT8_STATUS) : null;
            if (mf_array != null) {
                CnaMultiFormatArrayValue mf = CnaValueArray[cam_no].CcuMfOetf10EnableFormat;
                mf.m_value = mf_array;
                mf.m_valid = true;
                CnaValueArray[cam_no].CcuMfOetf10EnableFormat = mf;
            } else {
                CnaValueArray[cam_no].CcuMfOetf10EnableFormat = CnaValueArray[cam_no].CcuMfOetf10EnableFormat.Valid(false);
            }

            mf_array = new_ver ? GetCcuMfEnableOetf(MultiFormatNewStatusType.MFN_OUTPUT9_STATUS) : null;
            if (mf_array != null) {
                CnaMultiFormatArrayValue mf = CnaValueArray[cam_no].CcuMfOetf11EnableFormat;
                mf.m_value = mf_array;
                mf.m_valid = true;
                CnaValueArray[cam_no].CcuMfOetf11EnableFormat = mf;
            } else {
                CnaValueArray[cam_no].CcuMfOetf11EnableFormat = CnaValueArray[cam_no].CcuMfOetf11EnableFormat.Valid(false);
            }

            mf_array = new_ver ? GetCcuMfEnableOetf(MultiFormatNewStatusType.MFN_OUTPUT10_STATUS) : null;
            if (mf_array != null) {
                CnaMultiFormatArrayValue mf = CnaValueArray[cam_no].CcuMfOetf12EnableFormat;
                mf.m_value = mf_array;
                mf.m_valid = true;
                CnaValueArray[cam_no].CcuMfOetf12EnableFormat = mf;
            } else {
                CnaValueArray[cam_no].CcuMfOetf12EnableFormat = CnaValueArray[cam_no].CcuMfOetf12EnableFormat.Valid(false);
            }

            mf_array = new_ver ? GetCcuMfEnableOetf(MultiFormatNewStatusType.MFN_OUTPUT11_STATUS) : null;
            if (mf_array != null) {
                CnaMultiFormatArrayValue mf = CnaValueArray[cam_no].CcuMfOetf13EnableFormat;
                mf.m_value = mf_array;
                mf.m_valid = true;
                CnaValueArray[cam_no].CcuMfOetf13EnableFormat = mf;
            } else {
                CnaValueArray[cam_no].CcuMfOetf13EnableFormat = CnaValueArray[cam_no].CcuMfOetf13EnableFormat.Valid(false);
            }

            mf_array = new_ver ? GetCcuMfEnableOetf(MultiFormatNewStatusType.MFN_OUTPUT12_STATUS) : null;
            if (mf_array != null) {
                CnaMultiFormatArrayValue mf = CnaValueArray[cam_no].CcuMfOetf14EnableFormat;
                mf.m_value = mf_array;
                mf.m_valid = true;
                CnaValueArray[cam_no].CcuMfOetf14EnableFormat = mf;
            } else {
                CnaValueArray[cam_no].CcuMfOetf14EnableFormat = CnaValueArray[cam_no].CcuMfOetf14EnableFormat.Valid(false);
            }

            mf_array = new_ver ? GetCcuMfEnableOetf(MultiFormatNewStatusType.MFN_OUTPUT13_STATUS) : null;
            if (mf_array != null) {
                CnaMultiFormatArrayValue mf = CnaValueArray[cam_no].CcuMfOetf15EnableFormat;
                mf.m_value = mf_array;
                mf.m_valid = true;
                CnaValueArray[cam_no].CcuMfOetf15EnableFormat = mf;
            } else {
                CnaValueArray[cam_no].CcuMfOetf15EnableFormat = CnaValueArray[cam_no].CcuMfOetf15EnableFormat.Valid(false);
            }

            mf_array = new_ver ? GetCcuMfEnableOetf(MultiFormatNewStatusType.MFN_OUTPUT14_STATUS) : null;
            if (mf_array != null) {
                CnaMultiFormatArrayValue mf = CnaValueArray[cam_no].CcuMfOetf16EnableFormat;
                mf.m_value = mf_array;
                mf.m_valid = true;
                CnaValueArray[cam_no].CcuMfOetf16EnableFormat = mf;
            } else {
                CnaValueArray[cam_no].CcuMfOetf16EnableFormat = CnaValueArray[cam_no].CcuMfOetf16EnableFormat.Valid(false);
            }

            mf_array = new_ver ? GetCcuMfEnableOetf(MultiFormatNewStatusType.MFN_OUTPUT15_STATUS) : null;
            if (mf_array != null) {
                CnaMultiFormatArrayValue mf = CnaValueArray[cam_no].CcuMfOetf17EnableFormat;
                mf.m_value = mf_array;
                mf.m_valid = true;
                CnaValueArray[cam_no].CcuMfOetf17EnableFormat = mf;
            } else {
                CnaValueArray[cam_no].CcuMfOetf17EnableFormat = CnaValueArray[cam_no].CcuMfOetf17EnableFormat.Valid(false);
            }

            // Every block repeats the same read, change and write steps. A change to the stored
            // fields or to the validity rule has to be made in all 34 blocks alike, or the slots
            // will follow different rules.
            mf_array = new_ver ? GetCcuMfEnableOetf(MultiFormatNewStatusType.MFN_OUTPUT16_STATUS) : null;
            if (mf_array != null) {
                CnaMultiFormatArrayValue mf = CnaValueArray[cam_no].CcuMfOetf18EnableFormat;
                mf.m_value = mf_array;
                mf.m_valid = true;
                CnaValueArray[cam_no].CcuMfOetf18EnableFormat = mf;
            } else {
                CnaValueArray[cam_no].CcuMfOetf18EnableFormat = CnaValueArray[cam_no].CcuMfOetf18EnableFormat.Valid(false);
            }

            mf_array = new_ver ? GetCcuMfEnableOetf(MultiFormatNewStatusType.MFN_OUTPUT17_STATUS) : null;
            if (mf_array != null) {
                CnaMultiFormatArrayValue mf = CnaValueArray[cam_no].CcuMfOetf19EnableFormat;
                mf.m_value = mf_array;
                mf.m_valid = true;
                CnaValueArray[cam_no].CcuMfOetf19EnableFormat = mf;
            } else {
                CnaValueArray[cam_no].CcuMfOetf19EnableFormat = CnaValueArray[cam_no].CcuMfOetf19EnableFormat.Valid(false);
            }

            mf_array = new_ver ? GetCcuMfEnableOetf(MultiFormatNewStatusType.MFN_OUTPUT18_STATUS) : null;
            if (mf_array != null) {
                CnaMultiFormatArrayValue mf = CnaValueArray[cam_no].CcuMfOetf20EnableFormat;
                mf.m_value = mf_array;
                mf.m_valid = true;
                CnaValueArray[cam_no].CcuMfOetf20EnableFormat = mf;
            } else {
                CnaValueArray[cam_no].CcuMfOetf20EnableFormat = CnaValueArray[cam_no].CcuMfOetf20EnableFormat.Valid(false);
            }

            mf_array = new_ver ? GetCcuMfEnableOetf(MultiFormatNewStatusType.MFN_OUTPUT19_STATUS) : null;
            if (mf_array != null) {
                CnaMultiFormatArrayValue mf = CnaValueArray[cam_no].CcuMfOetf21EnableFormat;
                mf.m_value = mf_array;
                mf.m_valid = true;
                CnaValueArray[cam_no].CcuMfOetf21EnableFormat = mf;
            } else {
                CnaValueArray[cam_no].CcuMfOetf21EnableFormat = CnaValueArray[cam_no].CcuMfOetf21EnableFormat.Valid(false);
            }

            mf_array = new_ver ? GetCcuMfEnableOetf(MultiFormatNewStatusType.MFN_OUTPUT20_STATUS) : null;
            if (mf_array != null) {
                CnaMultiFormatArrayValue mf = CnaValueArray[cam_no].CcuMfOetf22EnableFormat;
                mf.m_value = mf_array;
                mf.m_valid = true;
                CnaValueArray[cam_no].CcuMfOetf22EnableFormat = mf;
            } else {
                CnaValueArray[cam_no].CcuMfOetf22EnableFormat = CnaValueArray[cam_no].CcuMfOetf22EnableFormat.Valid(false);
            }

            mf_array = new_ver ? GetCcuMfEnableOetf(MultiFormatNewStatusType.MFN_OUTPUT21_STATUS) : null;
            if (mf_array != null) {
                CnaMultiFormatArrayValue mf = CnaValueArray[cam_no].CcuMfOetf23EnableFormat;
                mf.m_value = mf_array;
                mf.m_valid = true;
                CnaValueArray[cam_no].CcuMfOetf23EnableFormat = mf;
            } else {
                CnaValueArray[cam_no].CcuMfOetf23EnableFormat = CnaValueArray[cam_no].CcuMfOetf23EnableFormat.Valid(false);
            }

            mf_array = new_ver ? GetCcuMfEnableOetf(MultiFormatNewStatusType.MFN_OUTPUT22_STATUS) : null;
            if (mf_array != null) {
                CnaMultiFormatArrayValue mf = CnaValueArray[cam_no].CcuMfOetf24EnableFormat;
                mf.m_value = mf_array;
                mf.m_valid = true;
                CnaValueArray[cam_no].CcuMfOetf24EnableFormat = mf;
            } else {
                CnaValueArray[cam_no].CcuMfOetf24EnableFormat = CnaValueArray[cam_no].CcuMfOetf24EnableFormat.Valid(false);
            }

            mf_array = new_ver ? GetCcuMfEnableOetf(MultiFormatNewStatusType.MFN_OUTPUT23_STATUS) : null;
            if (mf_array != null) {
                CnaMultiFormatArrayValue mf = CnaValueArray[cam_no].CcuMfOetf25EnableFormat;
                mf.m_value = mf_array;
                mf.m_valid = true;
                CnaValueArray[cam_no].CcuMfOetf25EnableFormat = mf;
            } else {
                CnaValueArray[cam_no].CcuMfOetf25EnableFormat = CnaValueArray[cam_no].CcuMfOetf25EnableFormat.Valid(false);
            }

            mf_array = new_ver ? GetCcuMfEnableOetf(MultiFormatNewStatusType.MFN_OUTPUT24_STATUS) : null;
            if (mf_array != null) {
                CnaMultiFormatArrayValue mf = CnaValueArray[cam_no].CcuMfOetf26EnableFormat;
                mf.m_value = mf_array;
                mf.m_valid = true;
                CnaValueArray[cam_no].CcuMfOetf26EnableFormat = mf;
            } else {
                CnaValueArray[cam_no].CcuMfOetf26EnableFormat = CnaValueArray[cam_no].CcuMfOetf26EnableFormat.Valid(false);
            }

            mf_array = new_ver ? GetCcuMfEnableOetf(MultiFormatNewStatusType.MFN_OUTPUT25_STATUS) : null;
            if (mf_array != null) {
                CnaMultiFormatArrayValue mf = CnaValueArray[cam_no].CcuMfOetf27EnableFormat;
                mf.m_value = mf_array;
                mf.m_valid = true;
                CnaValueArray[cam_no].CcuMfOetf27EnableFormat = mf;
            } else {
                CnaValueArray[cam_no].CcuMfOetf27EnableFormat = CnaValueArray[cam_no].CcuMfOetf27EnableFormat.Valid(false);
            }

            mf_array = new_ver ? GetCcuMfEnableOetf(MultiFormatNewStatusType.MFN_OUTPUT26_STATUS) : null;
            if (mf_array != null) {
                CnaMultiFormatArrayValue mf = CnaValueArray[cam_no].CcuMfOetf28EnableFormat;
                mf.m_value = mf_array;
                mf.m_valid = true;
                CnaValueArray[cam_no].CcuMfOetf28EnableFormat = mf;
            } else {
                CnaValueArray[cam_no].CcuMfOetf28EnableFormat = CnaValueArray[cam_no].CcuMfOetf28EnableFormat.Valid(false);
            }

            mf_array = new_ver ? GetCcuMfEnableOetf(MultiFormatNewStatusType.MFN_OUTPUT27_STATUS) : null;
            if (mf_array != null) {
                CnaMultiFormatArrayValue mf = CnaValueArray[cam_no].CcuMfOetf29EnableFormat;
                mf.m_value = mf_array;
                mf.m_valid = true;
                CnaValueArray[cam_no].CcuMfOetf29EnableFormat = mf;
            } else {
                CnaValueArray[cam_no].CcuMfOetf29EnableFormat = CnaValueArray[cam_no].CcuMfOetf29EnableFormat.Valid(false);
            }

            mf_array = new_ver ? GetCcuMfEnableOetf(MultiFormatNewStatusType.MFN_OUTPUT28_STATUS) : null;
            if (mf_array != null) {
                CnaMultiFormatArrayValue mf = CnaValueArray[cam_no].CcuMfOetf30EnableFormat;
                mf.m_value = mf_array;
                mf.m_valid = true;
                CnaValueArray[cam_no].CcuMfOetf30EnableFormat = mf;
            } else {
                CnaValueArray[cam_no].CcuMfOetf30EnableFormat = CnaValueArray[cam_no].CcuMfOetf30EnableFormat.Valid(false);
            }

            mf_array = new_ver ? GetCcuMfEnableOetf(MultiFormatNewStatusType.MFN_OUTPUT29_STATUS) : null;
            if (mf_array != null) {
                CnaMultiFormatArrayValue mf = CnaValueArray[cam_no].CcuMfOetf31EnableFormat;
                mf.m_value = mf_array;
                mf.m_valid = true;
                CnaValueArray[cam_no].CcuMfOetf31EnableFormat = mf;
            } else {
                CnaValueArray[cam_no].CcuMfOetf31EnableFormat = CnaValueArray[cam_no].CcuMfOetf31EnableFormat.Valid(false);
            }

            mf_array = new_ver ? GetCcuMfEnableOetf(MultiFormatNewStatusType.MFN_OUTPUT30_STATUS) : null;
            if (mf_array != null) {
                CnaMultiFormatArrayValue mf = CnaValueArray[cam_no].CcuMfOetf32EnableFormat;
                mf.m_value = mf_array;
                mf.m_valid = true;
                CnaValueArray[cam_no].CcuMfOetf32EnableFormat = mf;
            } else {
                CnaValueArray[cam_no].CcuMfOetf32EnableFormat = CnaValueArray[cam_no].CcuMfOetf32EnableFormat.Valid(false);
            }

            mf_array = new_ver ? GetCcuMfEnableOetf(MultiFormatNewStatusType.MFN_OUTPUT31_STATUS) : null;
            if (mf_array != null) {
                CnaMultiFormatArrayValue mf = CnaValueArray[cam_no].CcuMfOetf33EnableFormat;
                mf.m_value = mf_array;
                mf.m_valid = true;
                CnaValueArray[cam_no].CcuMfOetf33EnableFormat = mf;
            } else {
                CnaValueArray[cam_no].CcuMfOetf33EnableFormat = CnaValueArray[cam_no].CcuMfOetf33EnableFormat.Valid(false);
            }

            // MFN_OUTPUT32_STATUS fills slot 34, the highest slot this method sets. No output
            // status beyond 32 is read here.
            mf_array = new_ver ? GetCcuMfEnableOetf(MultiFormatNewStatusType.MFN_OUTPUT32_STATUS) : null;
            if (mf_array != null) {
                CnaMultiFormatArrayValue mf = CnaValueArray[cam_no].CcuMfOetf34EnableFormat;
                mf.m_value = mf_array;
                mf.m_valid = true;
                CnaValueArray[cam_no].CcuMfOetf34EnableFormat = mf;
            } else {
                CnaValueArray[cam_no].CcuMfOetf34EnableFormat = CnaValueArray[cam_no].CcuMfOetf34EnableFormat.Valid(false);
            }
        }

        /// <summary>
        /// Builds the look-status array for one status type the same way GetCcuMfEnableOetf does,
        /// using GetNumOfCcuLookStatus and GetCcuLookStatusName. It likewise accepts only a boxed
        /// MultiFormatNewStatusType and returns null instead of an empty array.
        /// </summary>
        private MultiFormatValue[] GetCcuMfEnableLook(object type) {
            List<MultiFormatValue> mf_list = new List<MultiFormatValue>();
            if (type.GetType() == typeof(MultiFormatNewStatusType)) {
                MultiFormatNewStatusType status = (MultiFormatNewStatusType)type;
                int num = GetNumOfCcuLookStatus(status);
                for (int j = 0; j < num; j++) {
                    MultiFormatValue v = new MultiFormatValue();
                    // m_num keeps the original index even when earlier names were skipped, so
                    // numbers can have gaps and need not match array positions. Example: with a
                    // count of 4 and an empty name at index 1, the result has three entries
                    // numbered 0, 2 and 3, at positions 0, 1 and 2.
                    v.m_num = j;
                    v.m_name = GetCcuLookStatusName(status, j);
                    v.m_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
                    // The entry is built before this check and dropped here when its name is null
                    // or empty. If every name is empty, the list stays empty and the method
                    // returns null, just as it does for a count of zero.
                    if (string.IsNullOrEmpty(v.m_name)) {
                        continue;
                    }
                    mf_list.Add(v);
                }
            }
            // A null return covers three cases: a wrong argument type, a count of zero or less, or
            // every name empty. Callers cannot tell these cases apart from the result.
            if (mf_list.Count() <= 0) {
                return null;
            }
            else {
                return mf_list.ToArray();
            }
        }
        #endregion
    }
}
