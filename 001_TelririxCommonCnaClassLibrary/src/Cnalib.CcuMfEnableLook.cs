/*
 * Keeps the per-camera look enable-format lists in CnaValueArray in step with status data, and
 * builds color-space lists from status types. UpdateCcuMfEnableLook walks 34 look slots in a fixed
 * order. For each slot it asks GetCcuMfEnableLook for one status type, then either stores the
 * returned array as valid or marks the slot invalid. The mapping never changes: look 1 takes the
 * system status, look 2 the camera-transmit status, and looks 3 to 34 take output statuses 1 to
 * 32. GetCcuMfEnableColorSpace turns a status type into an array of numbered, named color-space
 * entries, or into null when there are none.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace Telririx.Common.CnaClassLibrary
{
    public partial class Cnalib : INotifyPropertyChanged
    {
        #region CcuMfEnableLook1/2

        /// <summary>
        /// Refreshes all 34 look enable-format slots of camera cam_no, and every slot is written on
        /// every call. When new_ver is false, no status is queried and each slot goes through
        /// Valid(false). When it is true, each slot gets the array from GetCcuMfEnableLook, and a
        /// null result sends that slot through Valid(false) as well. cam_no is used as an index
        /// into CnaValueArray in every block without any range check, so it must already be a valid
        /// index.
        /// </summary>
        private void UpdateCcuMfEnableLook(int cam_no, bool new_ver)
        {
            // One variable is reused for all 34 slots. Each block overwrites it before testing it,
            // so a result from one slot can never be stored into the next.
            MultiFormatValue[] look_enable_array = null;

            // Look 1 is fed by the system status. When new_ver is false, the conditional skips the
            // query entirely and the null sends the slot into the invalidation branch.
            look_enable_array = new_ver ? GetCcuMfEnableLook(MultiFormatNewStatusType.MFN_SYSTEM_STATUS) : null;

            if (look_enable_array != null)
            {
                // The current slot value is read into a local, changed, and then assigned back. If
                // the type is a value type, leaving out the final assignment would lose both the
                // new array and the flag.
                CnaMultiFormatArrayValue tmp_array = CnaValueArray[cam_no].CcuMfLook1EnableFormat;
                tmp_array.m_value = look_enable_array;
                // The valid flag is set only together with a non-null array from this call, so a
                // slot marked valid here always carries fresh data.
                tmp_array.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook1EnableFormat = tmp_array;
            }
            else
            {
                // Valid(false) is applied to the existing slot value and its result is stored
                // back. This marks the slot invalid without building a new value here.
                CnaValueArray[cam_no].CcuMfLook1EnableFormat = CnaValueArray[cam_no].CcuMfLook1EnableFormat.Valid(false);
            }

            // Look 2 is fed by the camera-transmit status and follows the same store-or-invalidate
            // pattern as look 1.
            look_enable_array = new_ver ? GetCcuMfEnableLook(MultiFormatNewStatusType.MFN_CAMERA_TRANSMIT) : null;

            if (look_enable_array != null)
            {
                // This is the same read, change, write-back sequence as look 1, aimed at the look
                // 2 slot.
                CnaMultiFormatArrayValue tmp_array = CnaValueArray[cam_no].CcuMfLook2EnableFormat;
                tmp_array.m_value = look_enable_array;
                tmp_array.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook2EnableFormat = tmp_array;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfLook2EnableFormat = CnaValueArray[cam_no].CcuMfLook2EnableFormat.Valid(false);
            }

            // From here on, look N takes output status N minus 2. Look 3 reads output 1, and the
            // final block, look 34, reads output 32.
            look_enable_array = new_ver ? GetCcuMfEnableLook(MultiFormatNewStatusType.MFN_OUTPUT1_STATUS) : null;

            if (look_enable_array != null)
            {
                CnaMultiFormatArrayValue tmp_array = CnaValueArray[cam_no].CcuMfLook3EnableFormat;
                tmp_array.m_value = look_enable_array;
                tmp_array.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook3EnableFormat = tmp_array;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfLook3EnableFormat = CnaValueArray[cam_no].CcuMfLook3EnableFormat.Valid(false);
            }

            // Look 4 takes output status 2. A null array from that query, or new_ver being false,
            // leaves this slot invalid.
            look_enable_array = new_ver ? GetCcuMfEnableLook(MultiFormatNewStatusType.MFN_OUTPUT2_STATUS) : null;

            if (look_enable_array != null)
            {
                CnaMultiFormatArrayValue tmp_array = CnaValueArray[cam_no].CcuMfLook4EnableFormat;
                tmp_array.m_value = look_enable_array;
                tmp_array.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook4EnableFormat = tmp_array;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfLook4EnableFormat = CnaValueArray[cam_no].CcuMfLook4EnableFormat.Valid(false);
            }

            // Look 5 takes output status 3. Keep the slot number and the status number two apart
            // when editing these blocks.
            look_enable_array = new_ver ? GetCcuMfEnableLook(MultiFormatNewStatusType.MFN_OUTPUT3_STATUS) : null;

            if (look_enable_array != null)
            {
                CnaMultiFormatArrayValue tmp_array = CnaValueArray[cam_no].CcuMfLook5EnableFormat;
                tmp_array.m_value = look_enable_array;
                tmp_array.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook5EnableFormat = tmp_array;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfLook5EnableFormat = CnaValueArray[cam_no].CcuMfLook5EnableFormat.Valid(false);
            }

            // Look 6 takes output status 4. Like every block, this one assigns the slot in both
            // branches.
            look_enable_array = new_ver ? GetCcuMfEnableLook(MultiFormatNewStatusType.MFN_OUTPUT4_STATUS) : null;

            if (look_enable_array != null)
            {
                CnaMultiFormatArrayValue tmp_array = CnaValueArray[cam_no].CcuMfLook6EnableFormat;
                tmp_array.m_value = look_enable_array;
                tmp_array.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook6EnableFormat = tmp_array;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfLook6EnableFormat = CnaValueArray[cam_no].CcuMfLook6EnableFormat.Valid(false);
            }

            // Look 7 takes output status 5.
            look_enable_array = new_ver ? GetCcuMfEnableLook(MultiFormatNewStatusType.MFN_OUTPUT5_STATUS) : null;

            if (look_enable_array != null)
            {
                CnaMultiFormatArrayValue tmp_array = CnaValueArray[cam_no].CcuMfLook7EnableFormat;
                tmp_array.m_value = look_enable_array;
                tmp_array.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook7EnableFormat = tmp_array;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfLook7EnableFormat = CnaValueArray[cam_no].CcuMfLook7EnableFormat.Valid(false);
            }

            // Look 8 takes output status 6.
            look_enable_array = new_ver ? GetCcuMfEnableLook(MultiFormatNewStatusType.MFN_OUTPUT6_STATUS) : null;

            if (look_enable_array != null)
            {
                CnaMultiFormatArrayValue tmp_array = CnaValueArray[cam_no].CcuMfLook8EnableFormat;
                tmp_array.m_value = look_enable_array;
                tmp_array.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook8EnableFormat = tmp_array;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfLook8EnableFormat = CnaValueArray[cam_no].CcuMfLook8EnableFormat.Valid(false);
            }

            // Look 9 takes output status 7.
            look_enable_array = new_ver ? GetCcuMfEnableLook(MultiFormatNewStatusType.MFN_OUTPUT7_STATUS) : null;

            if (look_enable_array != null)
            {
                CnaMultiFormatArrayValue tmp_array = CnaValueArray[cam_no].CcuMfLook9EnableFormat;
                tmp_array.m_value = look_enable_array;
                tmp_array.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook9EnableFormat = tmp_array;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfLook9EnableFormat = CnaValueArray[cam_no].CcuMfLook9EnableFormat.Valid(false);
            }

            // Look 10 takes output status 8. For example, 10 minus 2 gives 8, which matches the
            // offset rule.
            look_enable_array = new_ver ? GetCcuMfEnableLook(MultiFormatNewStatusType.MFN_OUTPUT8_STATUS) : null;

            if (look_enable_array != null)
            {
                CnaMultiFormatArrayValue tmp_array = CnaValueArray[cam_no].CcuMfLook10EnableFormat;
                tmp_array.m_value = look_enable_array;
                tmp_array.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook10EnableFormat = tmp_array;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfLook10EnableFormat = CnaValueArray[cam_no].CcuMfLook10EnableFormat.Valid(false);
            }

            // Look 11 takes output status 9. Slots from here on have two-digit numbers, and the
            // offset is still two.
            look_enable_array = new_ver ? GetCcuMfEnableLook(MultiFormatNewStatusType.MFN_OUTPUT9_STATUS) : null;

            if (look_enable_array != null)
            {
                CnaMultiFormatArrayValue tmp_array = CnaValueArray[cam_no].CcuMfLook11EnableFormat;
                tmp_array.m_value = look_enable_array;
                tmp_array.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook11EnableFormat = tmp_array;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfLook11EnableFormat = CnaValueArray[cam_no].CcuMfLook11EnableFormat.Valid(false);
            }

            // Look 12 takes output status 10.
            look_enable_array = new_ver ? GetCcuMfEnableLook(MultiFormatNewStatusType.MFN_OUTPUT10_STATUS) : null;

            if (look_enable_array != null)
            {
                CnaMultiFormatArrayValue tmp_array = CnaValueArray[cam_no].CcuMfLook12EnableFormat;
                tmp_array.m_value = look_enable_array;
                tmp_array.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook12EnableFormat = tmp_array;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfLook12EnableFormat = CnaValueArray[cam_no].CcuMfLook12EnableFormat.Valid(false);
            }

            // Look 13 takes output status 11.
            look_enable_array = new_ver ? GetCcuMfEnableLook(MultiFormatNewStatusType.MFN_OUTPUT11_STATUS) : null;

            if (look_enable_array != null)
            {
                CnaMultiFormatArrayValue tmp_array = CnaValueArray[cam_no].CcuMfLook13EnableFormat;
                tmp_array.m_value = look_enable_array;
                tmp_array.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook13EnableFormat = tmp_array;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfLook13EnableFormat = CnaValueArray[cam_no].CcuMfLook13EnableFormat.Valid(false);
            }

            // Look 14 takes output status 12.
            look_enable_array = new_ver ? GetCcuMfEnableLook(MultiFormatNewStatusType.MFN_OUTPUT12_STATUS) : null;

            if (look_enable_array != null)
            {
                CnaMultiFormatArrayValue tmp_array = CnaValueArray[cam_no].CcuMfLook14EnableFormat;
                tmp_array.m_value = look_enable_array;
                tmp_array.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook14EnableFormat = tmp_array;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfLook14EnableFormat = CnaValueArray[cam_no].CcuMfLook14EnableFormat.Valid(false);
            }

            // Look 15 takes output status 13.
            look_enable_array = new_ver ? GetCcuMfEnableLook(MultiFormatNewStatusType.MFN_OUTPUT13_STATUS) : null;

            if (look_enable_array != null)
            {
                CnaMultiFormatArrayValue tmp_array = CnaValueArray[cam_no].CcuMfLook15EnableFormat;
                tmp_array.m_value = look_enable_array;
                tmp_array.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook15EnableFormat = tmp_array;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfLook15EnableFormat = CnaValueArray[cam_no].CcuMfLook15EnableFormat.Valid(false);
            }

            // Look 16 takes output status 14.
            look_enable_array = new_ver ? GetCcuMfEnableLook(MultiFormatNewStatusType.MFN_OUTPUT14_STATUS) : null;

            if (look_enable_array != null)
            {
                CnaMultiFormatArrayValue tmp_array = CnaValueArray[cam_no].CcuMfLook16EnableFormat;
                tmp_array.m_value = look_enable_array;
                tmp_array.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook16EnableFormat = tmp_array;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfLook16EnableFormat = CnaValueArray[cam_no].CcuMfLook16EnableFormat.Valid(false);
            }

            // Look 17 takes output status 15.
            look_enable_array = new_ver ? GetCcuMfEnableLook(MultiFormatNewStatusType.MFN_OUTPUT15_STATUS) : null;

            if (look_enable_array != null)
            {
                CnaMultiFormatArrayValue tmp_array = CnaValueArray[cam_no].CcuMfLook17EnableFormat;
                tmp_array.m_value = look_enable_array;
                tmp_array.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook17EnableFormat = tmp_array;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfLook17EnableFormat = CnaValueArray[cam_no].CcuMfLook17EnableFormat.Valid(false);
            }

            // Look 18 takes output status 16.
            look_enable_array = new_ver ? GetCcuMfEnableLook(MultiFormatNewStatusType.MFN_OUTPUT16_STATUS) : null;

            if (look_enable_array != null)
            {
                CnaMultiFormatArrayValue tmp_array = CnaValueArray[cam_no].CcuMfLook18EnableFormat;
                tmp_array.m_value = look_enable_array;
                tmp_array.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook18EnableFormat = tmp_array;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfLook18EnableFormat = CnaValueArray[cam_no].CcuMfLook18EnableFormat.Valid(false);
            }

            // Look 19 takes output status 17.
            look_enable_array = new_ver ? GetCcuMfEnableLook(MultiFormatNewStatusType.MFN_OUTPUT17_STATUS) : null;

            if (look_enable_array != null)
            {
                CnaMultiFormatArrayValue tmp_array = CnaValueArray[cam_no].CcuMfLook19EnableFormat;
                tmp_array.m_value = look_enable_array;
                tmp_array.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook19EnableFormat = tmp_array;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfLook19EnableFormat = CnaValueArray[cam_no].CcuMfLook19EnableFormat.Valid(false);
            }

            // Look 20 takes output status 18.
            look_enable_array = new_ver ? GetCcuMfEnableLook(MultiFormatNewStatusType.MFN_OUTPUT18_STATUS) : null;

            if (look_enable_array != null)
            {
                CnaMultiFormatArrayValue tmp_array = CnaValueArray[cam_no].CcuMfLook20EnableFormat;
                tmp_array.m_value = look_enable_array;
                tmp_array.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook20EnableFormat = tmp_array;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfLook20EnableFormat = CnaValueArray[cam_no].CcuMfLook20EnableFormat.Valid(false);
            }

            // Look 21 takes output status 19.
            look_enable_array = new_ver ? GetCcuMfEnableLook(MultiFormatNewStatusType.MFN_OUTPUT19_STATUS) : null;

            if (look_enable_array != null)
            {
                CnaMultiFormatArrayValue tmp_array = CnaValueArray[cam_no].CcuMfLook21EnableFormat;
                tmp_array.m_value = look_enable_array;
                tmp_array.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook21EnableFormat = tmp_array;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfLook21EnableFormat = CnaValueArray[cam_no].CcuMfLook21EnableFormat.Valid(false);
            }

            // Look 22 takes output status 20.
            look_enable_array = new_ver ? GetCcuMfEnableLook(MultiFormatNewStatusType.MFN_OUTPUT20_STATUS) : null;

            if (look_enable_array != null)
            {
                CnaMultiFormatArrayValue tmp_array = CnaValueArray[cam_no].CcuMfLook22EnableFormat;
                tmp_array.m_value = look_enable_array;
                tmp_array.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook22EnableFormat = tmp_array;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfLook22EnableFormat = CnaValueArray[cam_no].CcuMfLook22EnableFormat.Valid(false);
            }

            // Look 23 takes output status 21.
            look_enable_array = new_ver ? GetCcuMfEnableLook(MultiFormatNewStatusType.MFN_OUTPUT21_STATUS) : null;

            if (look_enable_array != null)
            {
                CnaMultiFormatArrayValue tmp_array = CnaValueArray[cam_no].CcuMfLook23EnableFormat;
                tmp_array.m_value = look_enable_array;
                tmp_array.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook23EnableFormat = tmp_array;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfLook23EnableFormat = CnaValueArray[cam_no].CcuMfLook23EnableFormat.Valid(false);
            }

            // Look 24 takes output status 22.
            look_enable_array = new_ver ? GetCcuMfEnableLook(MultiFormatNewStatusType.MFN_OUTPUT22_STATUS) : null;

            if (look_enable_array != null)
            {
                CnaMultiFormatArrayValue tmp_array = CnaValueArray[cam_no].CcuMfLook24EnableFormat;
                tmp_array.m_value = look_enable_array;
                tmp_array.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook24EnableFormat = tmp_array;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfLook24EnableFormat = CnaValueArray[cam_no].CcuMfLook24EnableFormat.Valid(false);
            }

            // Look 25 takes output status 23.
            look_enable_array = new_ver ? GetCcuMfEnableLook(MultiFormatNewStatusType.MFN_OUTPUT23_STATUS) : null;

            if (look_enable_array != null)
            {
                CnaMultiFormatArrayValue tmp_array = CnaValueArray[cam_no].CcuMfLook25EnableFormat;
                tmp_array.m_value = look_enable_array;
                tmp_array.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook25EnableFormat = tmp_array;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfLook25EnableFormat = CnaValueArray[cam_no].CcuMfLook25EnableFormat.Valid(false);
            }

            // Look 26 takes output status 24.
            look_enable_array = new_ver ? GetCcuMfEnableLook(MultiFormatNewStatusType.MFN_OUTPUT24_STATUS) : null;

            if (look_enable_array != null)
            {
                CnaMultiFormatArrayValue tmp_array = CnaValueArray[cam_no].CcuMfLook26EnableFormat;
                tmp_array.m_value = look_enable_array;
                tmp_array.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook26EnableFormat = tmp_array;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfLook26EnableFormat = CnaValueArray[cam_no].CcuMfLook26EnableFormat.Valid(false);
            }

            // Look 27 takes output status 25.
            look_enable_array = new_ver ? GetCcuMfEnableLook(MultiFormatNewStatusType.MFN_OUTPUT25_STATUS) : null;

            if (look_enable_array != null)
            {
                CnaMultiFormatArrayValue tmp_array = CnaValueArray[cam_no].CcuMfLook27EnableFormat;
                tmp_array.m_value = look_enable_array;
                tmp_array.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook27EnableFormat = tmp_array;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfLook27EnableFormat = CnaValueArray[cam_no].CcuMfLook27EnableFormat.Valid(false);
            }

            // Look 28 takes output status 26.
            look_enable_array = new_ver ? GetCcuMfEnableLook(MultiFormatNewStatusType.MFN_OUTPUT26_STATUS) : null;

            if (look_enable_array != null)
            {
                CnaMultiFormatArrayValue tmp_array = CnaValueArray[cam_no].CcuMfLook28EnableFormat;
                tmp_array.m_value = look_enable_array;
                tmp_array.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook28EnableFormat = tmp_array;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfLook28EnableFormat = CnaValueArray[cam_no].CcuMfLook28EnableFormat.Valid(false);
            }

            // Look 29 takes output status 27.
            look_enable_array = new_ver ? GetCcuMfEnableLook(MultiFormatNewStatusType.MFN_OUTPUT27_STATUS) : null;

            if (look_enable_array != null)
            {
                CnaMultiFormatArrayValue tmp_array = CnaValueArray[cam_no].CcuMfLook29EnableFormat;
                tmp_array.m_value = look_enable_array;
                tmp_array.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook29EnableFormat = tmp_array;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfLook29EnableFormat = CnaValueArray[cam_no].CcuMfLook29EnableFormat.Valid(false);
            }

            // Look 30 takes output status 28.
            look_enable_array = new_ver ? GetCcuMfEnableLook(MultiFormatNewStatusType.MFN_OUTPUT28_STATUS) : null;

            if (look_enable_array != null)
            {
                CnaMultiFormatArrayValue tmp_array = CnaValueArray[cam_no].CcuMfLook30EnableFormat;
                tmp_array.m_value = look_enable_array;
                tmp_array.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook30EnableFormat = tmp_array;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfLook30EnableFormat = CnaValueArray[cam_no].CcuMfLook30EnableFormat.Valid(false);
            }

            // Look 31 takes output status 29.
            look_enable_array = new_ver ? GetCcuMfEnableLook(MultiFormatNewStatusType.MFN_OUTPUT29_STATUS) : null;

            if (look_enable_array != null)
            {
                CnaMultiFormatArrayValue tmp_array = CnaValueArray[cam_no].CcuMfLook31EnableFormat;
                tmp_array.m_value = look_enable_array;
                tmp_array.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook31EnableFormat = tmp_array;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfLook31EnableFormat = CnaValueArray[cam_no].CcuMfLook31EnableFormat.Valid(false);
            }

            // Look 32 takes output status 30.
            look_enable_array = new_ver ? GetCcuMfEnableLook(MultiFormatNewStatusType.MFN_OUTPUT30_STATUS) : null;

            if (look_enable_array != null)
            {
                CnaMultiFormatArrayValue tmp_array = CnaValueArray[cam_no].CcuMfLook32EnableFormat;
                tmp_array.m_value = look_enable_array;
                tmp_array.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook32EnableFormat = tmp_array;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfLook32EnableFormat = CnaValueArray[cam_no].CcuMfLook32EnableFormat.Valid(false);
            }

            // Look 33 takes output status 31.
            look_enable_array = new_ver ? GetCcuMfEnableLook(MultiFormatNewStatusType.MFN_OUTPUT31_STATUS) : null;

            if (look_enable_array != null)
            {
                CnaMultiFormatArrayValue tmp_array = CnaValueArray[cam_no].CcuMfLook33EnableFormat;
                tmp_array.m_value = look_enable_array;
                tmp_array.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook33EnableFormat = tmp_array;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfLook33EnableFormat = CnaValueArray[cam_no].CcuMfLook33EnableFormat.Valid(false);
            }

            // Look 34 takes output status 32. This is the last slot, so any slot added after it
            // would need its own status type and its own block.
            look_enable_array = new_ver ? GetCcuMfEnableLook(MultiFormatNewStatusType.MFN_OUTPUT32_STATUS) : null;

            if (look_enable_array != null)
            {
                CnaMultiFormatArrayValue tmp_array = CnaValueArray[cam_no].CcuMfLook34EnableFormat;
                tmp_array.m_value = look_enable_array;
                tmp_array.m_valid = true;
                CnaValueArray[cam_no].CcuMfLook34EnableFormat = tmp_array;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfLook34EnableFormat = CnaValueArray[cam_no].CcuMfLook34EnableFormat.Valid(false);
            }

        }

        #endregion

        /// <summary>
        /// Builds the color-space entries for a status type. The argument is typed object, so its
        /// exact runtime type is checked first. Any other type, such as an int or a different enum,
        /// yields null, and so does a count of zero or less. type must not be null, because GetType
        /// is called on it directly.
        /// </summary>
        private MultiFormatValue[] GetCcuMfEnableColorSpace(object type)
        {
            List<MultiFormatValue> colors = new List<MultiFormatValue>();

            // The comparison is an exact type match on the boxed value. Only a
            // MultiFormatNewStatusType passes, and only then are the two casts below reached.
            if (type.GetType() == typeof(MultiFormatNewStatusType))
            {
                // The count decides how many entries are built. Entry idx gets number idx and the
                // name for that index, so a count of 3 yields entries numbered 0, 1 and 2.
                int num_of_color_space = GetNumOfCcuColorSpaceStatus((MultiFormatNewStatusType)type);
                for (int idx = 0; idx < num_of_color_space; idx++)
                {
                    // The local is declared without an initializer. The compiler accepts it only
                    // because MultiFormatValue is a struct and every field is set before Add. Add
                    // stores a copy, so reusing the local on each pass is harmless.
                    MultiFormatValue color_space;
                    color_space.m_num = idx;
                    // The name is looked up with the same status type and the same index that set
                    // the count, so entry numbers and names stay paired.
                    color_space.m_name = GetCcuColorSpaceStatusName((MultiFormatNewStatusType)type, idx);
                    // Every entry gets MF_PL_UNKNOWN, because this method derives no permission
                    // from the status type.
                    color_space.m_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
                    colors.Add(color_space);
                }
            }

            // An empty list is returned as null rather than as an empty array. That is the same
            // form UpdateCcuMfEnableLook tests for when it treats a missing look array as invalid.
            if (colors.Count() > 0)
            {
                return colors.ToArray();
            }
            else
            {
                return null;
            }
        }


    }
}
