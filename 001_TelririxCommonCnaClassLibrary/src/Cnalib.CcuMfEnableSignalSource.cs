/*
 * Keeps one camera's per-slot record of usable signal formats up to date, filling 34 numbered
 * properties of that camera's entry in CnaValueArray. A single private method goes through the
 * slots in order, 1 to 34. For each slot it either queries a format list and stores it marked
 * valid, or stores the current entry marked invalid. Slot 1 is queried with the system status
 * type, slot 2 with camera transmit, and slots 3 to 34 with output statuses 1 to 32. The slots
 * share only the loop-free sequence and the mfEnableSig variable, so the order decides nothing but
 * which property is written first.
 */
using System.Net.Sockets;
using System.ComponentModel;

namespace Telririx.Common.CnaClassLibrary
{
    public partial class Cnalib : INotifyPropertyChanged
    {
        #region MF enable/disable


        /// <summary>
        /// cam_no picks the CnaValueArray entry that all 34 writes go to, and no block checks it,
        /// so it must already be a valid index. new_ver decides whether any query is made. When it
        /// is false, GetCcuMfEnableSignalSource is never called and every slot takes the invalid
        /// path. When it is true, the method makes 34 queries, one per slot, and each slot's
        /// outcome depends only on whether its own query returned null. Nothing is returned; the
        /// method works only through the property assignments.
        /// </summary>
        private void UpdateCcuMfEnableSignalSource(int cam_no, bool new_ver)
        {
            // <CCU_MF_ENABLE_SIGNAL_SOURCE1>

            MultiFormatValue[] mfEnableSig = null;
            // On an older device the query is skipped. That leaves mfEnableSig null, so this slot
            // goes to the invalid branch below.
            if (new_ver)
                mfEnableSig = GetCcuMfEnableSignalSource(MultiFormatNewStatusType.MFN_SYSTEM_STATUS);

            // Only null counts as no answer. A non-null array is stored and marked valid even when
            // it has zero elements, so an empty list is kept as a valid, empty set of formats.
            if (mfEnableSig != null)
            {
                // The current entry is read into a local, changed, and then assigned back as a
                // whole. If CnaMultiFormatArrayValue is a value type, changing mfTemp alone would
                // leave the stored entry unchanged, so the assignment at the end of this block is
                // what makes the update stick.
                CnaMultiFormatArrayValue mfTemp = CnaValueArray[cam_no].CcuMfSignalSource1EnableFormat;
                // The queried list replaces whatever list the entry held before; it is not merged
                // with the earlier one.
                mfTemp.m_value = mfEnableSig;
                // Both fields are set on the local before the write-back, so the stored entry gets
                // the new list and the valid flag together in one assignment.
                mfTemp.m_valid = true;
                // Storing through the property writes the updated entry back under cam_no, so
                // whatever the property setter does runs once for this slot.
                CnaValueArray[cam_no].CcuMfSignalSource1EnableFormat = mfTemp;
            }
            else
                CnaValueArray[cam_no].CcuMfSignalSource1EnableFormat = CnaValueArray[cam_no].CcuMfSignalSource1EnableFormat.Valid(false);


            // <CCU_MF_ENABLE_SIGNAL_SOURCE2>
            mfEnableSig = null;
            // Slot 2 uses the camera transmit status type. Because mfEnableSig is reset to null
            // just above, this block does not depend on what slot 1 received, and a list fetched
            // for slot 1 can never be stored into slot 2.
            if (new_ver)
                mfEnableSig = GetCcuMfEnableSignalSource(MultiFormatNewStatusType.MFN_CAMERA_TRANSMIT);

            // On a null here, whether from an older device or from the query itself, this method
            // supplies no new list and stores only what Valid(false) returns for the current
            // entry.
            if (mfEnableSig != null)
            {
                // Each block reads, changes and assigns back the same numbered property, here
                // source 2. When a block is copied, both property names and the status type must
                // change together, or one slot's list lands in another slot.
                CnaMultiFormatArrayValue mfTemp = CnaValueArray[cam_no].CcuMfSignalSource2EnableFormat;
                mfTemp.m_value = mfEnableSig;
                mfTemp.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource2EnableFormat = mfTemp;
            }
            else
                CnaValueArray[cam_no].CcuMfSignalSource2EnableFormat = CnaValueArray[cam_no].CcuMfSignalSource2EnableFormat.Valid(false);


            // <CCU_MF_ENABLE_SIGNAL_SOURCE3>
            mfEnableSig = null;
            // From slot 3 on, the status types are outputs, and the output number is two below the
            // slot number. Slot 3 uses MFN_OUTPUT1_STATUS, slot 4 uses output 2, and so on up to
            // slot 34 with output 32.
            if (new_ver)
                mfEnableSig = GetCcuMfEnableSignalSource(MultiFormatNewStatusType.MFN_OUTPUT1_STATUS);

            if (mfEnableSig != null)
            {
                CnaMultiFormatArrayValue mfTemp = CnaValueArray[cam_no].CcuMfSignalSource3EnableFormat;
                mfTemp.m_value = mfEnableSig;
                mfTemp.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource3EnableFormat = mfTemp;
            }
            else
                CnaValueArray[cam_no].CcuMfSignalSource3EnableFormat = CnaValueArray[cam_no].CcuMfSignalSource3EnableFormat.Valid(false);


            // <CCU_MF_ENABLE_SIGNAL_SOURCE4>
            mfEnableSig = null;
            // Slot 4 maps to MFN_OUTPUT2_STATUS: taking the two non-output slots (system and
            // camera transmit) away from 4 leaves output 2.
            if (new_ver)
                mfEnableSig = GetCcuMfEnableSignalSource(MultiFormatNewStatusType.MFN_OUTPUT2_STATUS);

            if (mfEnableSig != null)
            {
                CnaMultiFormatArrayValue mfTemp = CnaValueArray[cam_no].CcuMfSignalSource4EnableFormat;
                mfTemp.m_value = mfEnableSig;
                mfTemp.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource4EnableFormat = mfTemp;
            }
            else
                CnaValueArray[cam_no].CcuMfSignalSource4EnableFormat = CnaValueArray[cam_no].CcuMfSignalSource4EnableFormat.Valid(false);


            // <CCU_MF_ENABLE_SIGNAL_SOURCE5>
            mfEnableSig = null;
            // Slot 5 queries output 3. The offset of two holds through every remaining block,
            // which is the check to make when a slot is added or moved.
            if (new_ver)
                mfEnableSig = GetCcuMfEnableSignalSource(MultiFormatNewStatusType.MFN_OUTPUT3_STATUS);

            if (mfEnableSig != null)
            {
                CnaMultiFormatArrayValue mfTemp = CnaValueArray[cam_no].CcuMfSignalSource5EnableFormat;
                mfTemp.m_value = mfEnableSig;
                mfTemp.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource5EnableFormat = mfTemp;
            }
            else
                CnaValueArray[cam_no].CcuMfSignalSource5EnableFormat = CnaValueArray[cam_no].CcuMfSignalSource5EnableFormat.Valid(false);


            // <CCU_MF_ENABLE_SIGNAL_SOURCE6>
            mfEnableSig = null;
            // Slot 6 asks for output 4. No try block surrounds any of these queries, so if one
            // throws, the method stops there. Every later slot, from the failing one up to 34,
            // then keeps whatever it held before the call.
            if (new_ver)
                mfEnableSig = GetCcuMfEnableSignalSource(MultiFormatNewStatusType.MFN_OUTPUT4_STATUS);

            if (mfEnableSig != null)
            {
                CnaMultiFormatArrayValue mfTemp = CnaValueArray[cam_no].CcuMfSignalSource6EnableFormat;
                mfTemp.m_value = mfEnableSig;
                mfTemp.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource6EnableFormat = mfTemp;
            }
            else
                CnaValueArray[cam_no].CcuMfSignalSource6EnableFormat = CnaValueArray[cam_no].CcuMfSignalSource6EnableFormat.Valid(false);


            // <CCU_MF_ENABLE_SIGNAL_SOURCE7>
            mfEnableSig = null;
            // The query gets only the status type, not cam_no, so which camera the answer
            // describes is settled outside this method. Slot 7's answer for output 5 is filed
            // under cam_no either way.
            if (new_ver)
                mfEnableSig = GetCcuMfEnableSignalSource(MultiFormatNewStatusType.MFN_OUTPUT5_STATUS);

            if (mfEnableSig != null)
            {
                CnaMultiFormatArrayValue mfTemp = CnaValueArray[cam_no].CcuMfSignalSource7EnableFormat;
                mfTemp.m_value = mfEnableSig;
                mfTemp.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource7EnableFormat = mfTemp;
            }
            else
                CnaValueArray[cam_no].CcuMfSignalSource7EnableFormat = CnaValueArray[cam_no].CcuMfSignalSource7EnableFormat.Valid(false);


            // <CCU_MF_ENABLE_SIGNAL_SOURCE8>
            mfEnableSig = null;
            // Slot 8 reads output 6. With new_ver true, this is the eighth of the sequential
            // queries in one call, and an earlier null answer does not cause any later query to be
            // skipped.
            if (new_ver)
                mfEnableSig = GetCcuMfEnableSignalSource(MultiFormatNewStatusType.MFN_OUTPUT6_STATUS);

            if (mfEnableSig != null)
            {
                // mfTemp is declared inside each if block, so every slot has its own local and
                // nothing from one slot's local reaches the next.
                CnaMultiFormatArrayValue mfTemp = CnaValueArray[cam_no].CcuMfSignalSource8EnableFormat;
                mfTemp.m_value = mfEnableSig;
                mfTemp.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource8EnableFormat = mfTemp;
            }
            else
                CnaValueArray[cam_no].CcuMfSignalSource8EnableFormat = CnaValueArray[cam_no].CcuMfSignalSource8EnableFormat.Valid(false);


            // <CCU_MF_ENABLE_SIGNAL_SOURCE9>
            mfEnableSig = null;
            if (new_ver)
                mfEnableSig = GetCcuMfEnableSignalSource(MultiFormatNewStatusType.MFN_OUTPUT7_STATUS);

            if (mfEnableSig != null)
            {
                CnaMultiFormatArrayValue mfTemp = CnaValueArray[cam_no].CcuMfSignalSource9EnableFormat;
                mfTemp.m_value = mfEnableSig;
                // Setting m_valid to true here is the only way this method makes a slot valid;
                // slot 9 becomes valid only when output 7 returned a non-null list.
                mfTemp.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource9EnableFormat = mfTemp;
            }
            else
                CnaValueArray[cam_no].CcuMfSignalSource9EnableFormat = CnaValueArray[cam_no].CcuMfSignalSource9EnableFormat.Valid(false);


            // <CCU_MF_ENABLE_SIGNAL_SOURCE10>
            mfEnableSig = null;
            // Each slot's validity is decided on its own. On a newer device, one call can leave
            // some slots valid and others invalid; slot 10 (output 8) can be invalid while slot 9
            // is valid.
            if (new_ver)
                mfEnableSig = GetCcuMfEnableSignalSource(MultiFormatNewStatusType.MFN_OUTPUT8_STATUS);

            if (mfEnableSig != null)
            {
                CnaMultiFormatArrayValue mfTemp = CnaValueArray[cam_no].CcuMfSignalSource10EnableFormat;
                mfTemp.m_value = mfEnableSig;
                mfTemp.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource10EnableFormat = mfTemp;
            }
            else
                CnaValueArray[cam_no].CcuMfSignalSource10EnableFormat = CnaValueArray[cam_no].CcuMfSignalSource10EnableFormat.Valid(false);


            // <CCU_MF_ENABLE_SIGNAL_SOURCE11>
            mfEnableSig = null;
            if (new_ver)
                mfEnableSig = GetCcuMfEnableSignalSource(MultiFormatNewStatusType.MFN_OUTPUT9_STATUS);

            if (mfEnableSig != null)
            {
                CnaMultiFormatArrayValue mfTemp = CnaValueArray[cam_no].CcuMfSignalSource11EnableFormat;
                mfTemp.m_value = mfEnableSig;
                mfTemp.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource11EnableFormat = mfTemp;
            }
            else
                CnaValueArray[cam_no].CcuMfSignalSource11EnableFormat = CnaValueArray[cam_no].CcuMfSignalSource11EnableFormat.Valid(false);


            // <CCU_MF_ENABLE_SIGNAL_SOURCE12>
            mfEnableSig = null;
            // Slot 12 uses output 10, the first two-digit output, so the offset of two still
            // applies: 12 minus 2 gives 10.
            if (new_ver)
                mfEnableSig = GetCcuMfEnableSignalSource(MultiFormatNewStatusType.MFN_OUTPUT10_STATUS);

            if (mfEnableSig != null)
            {
                CnaMultiFormatArrayValue mfTemp = CnaValueArray[cam_no].CcuMfSignalSource12EnableFormat;
                mfTemp.m_value = mfEnableSig;
                mfTemp.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource12EnableFormat = mfTemp;
            }
            else
                CnaValueArray[cam_no].CcuMfSignalSource12EnableFormat = CnaValueArray[cam_no].CcuMfSignalSource12EnableFormat.Valid(false);


            // <CCU_MF_ENABLE_SIGNAL_SOURCE13>
            mfEnableSig = null;
            if (new_ver)
                mfEnableSig = GetCcuMfEnableSignalSource(MultiFormatNewStatusType.MFN_OUTPUT11_STATUS);

            if (mfEnableSig != null)
            {
                CnaMultiFormatArrayValue mfTemp = CnaValueArray[cam_no].CcuMfSignalSource13EnableFormat;
                mfTemp.m_value = mfEnableSig;
                mfTemp.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource13EnableFormat = mfTemp;
            }
            else
                CnaValueArray[cam_no].CcuMfSignalSource13EnableFormat = CnaValueArray[cam_no].CcuMfSignalSource13EnableFormat.Valid(false);

            // <CCU_MF_ENABLE_SIGNAL_SOURCE14>
            mfEnableSig = null;
            // Slot 14 queries MFN_OUTPUT12_STATUS, following the same offset: 14 minus 2 gives 12.
            if (new_ver)
                mfEnableSig = GetCcuMfEnableSignalSource(MultiFormatNewStatusType.MFN_OUTPUT12_STATUS);

            if (mfEnableSig != null)
            {
                CnaMultiFormatArrayValue mfTemp = CnaValueArray[cam_no].CcuMfSignalSource14EnableFormat;
                mfTemp.m_value = mfEnableSig;
                mfTemp.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource14EnableFormat = mfTemp;
            }
            else
                CnaValueArray[cam_no].CcuMfSignalSource14EnableFormat = CnaValueArray[cam_no].CcuMfSignalSource14EnableFormat.Valid(false);


            // <CCU_MF_ENABLE_SIGNAL_SOURCE15>
            mfEnableSig = null;
            // If the method is called twice with new_ver true, the second call replaces each valid
            // list, such as slot 15's output 13 list, with the latest answer. With new_ver false,
            // the second call only applies Valid(false) again.
            if (new_ver)
                mfEnableSig = GetCcuMfEnableSignalSource(MultiFormatNewStatusType.MFN_OUTPUT13_STATUS);

            if (mfEnableSig != null)
            {
                CnaMultiFormatArrayValue mfTemp = CnaValueArray[cam_no].CcuMfSignalSource15EnableFormat;
                mfTemp.m_value = mfEnableSig;
                mfTemp.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource15EnableFormat = mfTemp;
            }
            else
                CnaValueArray[cam_no].CcuMfSignalSource15EnableFormat = CnaValueArray[cam_no].CcuMfSignalSource15EnableFormat.Valid(false);


            // <CCU_MF_ENABLE_SIGNAL_SOURCE16>
            mfEnableSig = null;
            // Slot 16 queries output 14.
            if (new_ver)
                mfEnableSig = GetCcuMfEnableSignalSource(MultiFormatNewStatusType.MFN_OUTPUT14_STATUS);

            if (mfEnableSig != null)
            {
                CnaMultiFormatArrayValue mfTemp = CnaValueArray[cam_no].CcuMfSignalSource16EnableFormat;
                mfTemp.m_value = mfEnableSig;
                mfTemp.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource16EnableFormat = mfTemp;
            }
            else
                CnaValueArray[cam_no].CcuMfSignalSource16EnableFormat = CnaValueArray[cam_no].CcuMfSignalSource16EnableFormat.Valid(false);


            // <CCU_MF_ENABLE_SIGNAL_SOURCE17>
            mfEnableSig = null;
            if (new_ver)
                mfEnableSig = GetCcuMfEnableSignalSource(MultiFormatNewStatusType.MFN_OUTPUT15_STATUS);

            if (mfEnableSig != null)
            {
                CnaMultiFormatArrayValue mfTemp = CnaValueArray[cam_no].CcuMfSignalSource17EnableFormat;
                mfTemp.m_value = mfEnableSig;
                mfTemp.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource17EnableFormat = mfTemp;
            }
            else
                CnaValueArray[cam_no].CcuMfSignalSource17EnableFormat = CnaValueArray[cam_no].CcuMfSignalSource17EnableFormat.Valid(false);


            // <CCU_MF_ENABLE_SIGNAL_SOURCE18>
            mfEnableSig = null;
            // Slot 18 uses output 16, which is half of the 32 outputs, so from here on sixteen
            // output slots remain.
            if (new_ver)
                mfEnableSig = GetCcuMfEnableSignalSource(MultiFormatNewStatusType.MFN_OUTPUT16_STATUS);

            if (mfEnableSig != null)
            {
                CnaMultiFormatArrayValue mfTemp = CnaValueArray[cam_no].CcuMfSignalSource18EnableFormat;
                mfTemp.m_value = mfEnableSig;
                mfTemp.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource18EnableFormat = mfTemp;
            }
            else
                CnaValueArray[cam_no].CcuMfSignalSource18EnableFormat = CnaValueArray[cam_no].CcuMfSignalSource18EnableFormat.Valid(false);


            // <CCU_MF_ENABLE_SIGNAL_SOURCE19>
            mfEnableSig = null;
            if (new_ver)
                mfEnableSig = GetCcuMfEnableSignalSource(MultiFormatNewStatusType.MFN_OUTPUT17_STATUS);

            // On an older device this test always fails, and the else branch still assigns the
            // property. All 34 entries, slot 19 included, are therefore written on every call
            // whatever new_ver is.
            if (mfEnableSig != null)
            {
                CnaMultiFormatArrayValue mfTemp = CnaValueArray[cam_no].CcuMfSignalSource19EnableFormat;
                mfTemp.m_value = mfEnableSig;
                mfTemp.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource19EnableFormat = mfTemp;
            }
            else
                CnaValueArray[cam_no].CcuMfSignalSource19EnableFormat = CnaValueArray[cam_no].CcuMfSignalSource19EnableFormat.Valid(false);


            // <CCU_MF_ENABLE_SIGNAL_SOURCE20>
            mfEnableSig = null;
            if (new_ver)
                mfEnableSig = GetCcuMfEnableSignalSource(MultiFormatNewStatusType.MFN_OUTPUT18_STATUS);

            if (mfEnableSig != null)
            {
                CnaMultiFormatArrayValue mfTemp = CnaValueArray[cam_no].CcuMfSignalSource20EnableFormat;
                mfTemp.m_value = mfEnableSig;
                mfTemp.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource20EnableFormat = mfTemp;
            }
            else
                CnaValueArray[cam_no].CcuMfSignalSource20EnableFormat = CnaValueArray[cam_no].CcuMfSignalSource20EnableFormat.Valid(false);


            // <CCU_MF_ENABLE_SIGNAL_SOURCE21>
            mfEnableSig = null;
            // Slot 21 takes output 19; the numbered property and the status type again differ by
            // exactly two.
            if (new_ver)
                mfEnableSig = GetCcuMfEnableSignalSource(MultiFormatNewStatusType.MFN_OUTPUT19_STATUS);

            if (mfEnableSig != null)
            {
                CnaMultiFormatArrayValue mfTemp = CnaValueArray[cam_no].CcuMfSignalSource21EnableFormat;
                mfTemp.m_value = mfEnableSig;
                mfTemp.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource21EnableFormat = mfTemp;
            }
            else
                CnaValueArray[cam_no].CcuMfSignalSource21EnableFormat = CnaValueArray[cam_no].CcuMfSignalSource21EnableFormat.Valid(false);

            // <CCU_MF_ENABLE_SIGNAL_SOURCE22>
            mfEnableSig = null;
            if (new_ver)
                mfEnableSig = GetCcuMfEnableSignalSource(MultiFormatNewStatusType.MFN_OUTPUT20_STATUS);

            if (mfEnableSig != null)
            {
                CnaMultiFormatArrayValue mfTemp = CnaValueArray[cam_no].CcuMfSignalSource22EnableFormat;
                mfTemp.m_value = mfEnableSig;
                mfTemp.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource22EnableFormat = mfTemp;
            }
            else
                CnaValueArray[cam_no].CcuMfSignalSource22EnableFormat = CnaValueArray[cam_no].CcuMfSignalSource22EnableFormat.Valid(false);

            // <CCU_MF_ENABLE_SIGNAL_SOURCE23>
            mfEnableSig = null;
            if (new_ver)
                mfEnableSig = GetCcuMfEnableSignalSource(MultiFormatNewStatusType.MFN_OUTPUT21_STATUS);

            if (mfEnableSig != null)
            {
                CnaMultiFormatArrayValue mfTemp = CnaValueArray[cam_no].CcuMfSignalSource23EnableFormat;
                mfTemp.m_value = mfEnableSig;
                mfTemp.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource23EnableFormat = mfTemp;
            }
            else
                CnaValueArray[cam_no].CcuMfSignalSource23EnableFormat = CnaValueArray[cam_no].CcuMfSignalSource23EnableFormat.Valid(false);

            // <CCU_MF_ENABLE_SIGNAL_SOURCE24>
            mfEnableSig = null;
            if (new_ver)
                mfEnableSig = GetCcuMfEnableSignalSource(MultiFormatNewStatusType.MFN_OUTPUT22_STATUS);

            if (mfEnableSig != null)
            {
                CnaMultiFormatArrayValue mfTemp = CnaValueArray[cam_no].CcuMfSignalSource24EnableFormat;
                mfTemp.m_value = mfEnableSig;
                mfTemp.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource24EnableFormat = mfTemp;
            }
            else
                CnaValueArray[cam_no].CcuMfSignalSource24EnableFormat = CnaValueArray[cam_no].CcuMfSignalSource24EnableFormat.Valid(false);

            // <CCU_MF_ENABLE_SIGNAL_SOURCE25>
            mfEnableSig = null;
            // Slot 25 queries MFN_OUTPUT23_STATUS.
            if (new_ver)
                mfEnableSig = GetCcuMfEnableSignalSource(MultiFormatNewStatusType.MFN_OUTPUT23_STATUS);

            if (mfEnableSig != null)
            {
                CnaMultiFormatArrayValue mfTemp = CnaValueArray[cam_no].CcuMfSignalSource25EnableFormat;
                mfTemp.m_value = mfEnableSig;
                mfTemp.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource25EnableFormat = mfTemp;
            }
            else
                CnaValueArray[cam_no].CcuMfSignalSource25EnableFormat = CnaValueArray[cam_no].CcuMfSignalSource25EnableFormat.Valid(false);

            // <CCU_MF_ENABLE_SIGNAL_SOURCE26>
            mfEnableSig = null;
            if (new_ver)
                mfEnableSig = GetCcuMfEnableSignalSource(MultiFormatNewStatusType.MFN_OUTPUT24_STATUS);

            if (mfEnableSig != null)
            {
                CnaMultiFormatArrayValue mfTemp = CnaValueArray[cam_no].CcuMfSignalSource26EnableFormat;
                mfTemp.m_value = mfEnableSig;
                mfTemp.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource26EnableFormat = mfTemp;
            }
            else
                CnaValueArray[cam_no].CcuMfSignalSource26EnableFormat = CnaValueArray[cam_no].CcuMfSignalSource26EnableFormat.Valid(false);

            // <CCU_MF_ENABLE_SIGNAL_SOURCE27>
            mfEnableSig = null;
            if (new_ver)
                mfEnableSig = GetCcuMfEnableSignalSource(MultiFormatNewStatusType.MFN_OUTPUT25_STATUS);

            if (mfEnableSig != null)
            {
                CnaMultiFormatArrayValue mfTemp = CnaValueArray[cam_no].CcuMfSignalSource27EnableFormat;
                mfTemp.m_value = mfEnableSig;
                mfTemp.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource27EnableFormat = mfTemp;
            }
            else
                CnaValueArray[cam_no].CcuMfSignalSource27EnableFormat = CnaValueArray[cam_no].CcuMfSignalSource27EnableFormat.Valid(false);

            // <CCU_MF_ENABLE_SIGNAL_SOURCE28>
            mfEnableSig = null;
            if (new_ver)
                mfEnableSig = GetCcuMfEnableSignalSource(MultiFormatNewStatusType.MFN_OUTPUT26_STATUS);

            if (mfEnableSig != null)
            {
                CnaMultiFormatArrayValue mfTemp = CnaValueArray[cam_no].CcuMfSignalSource28EnableFormat;
                mfTemp.m_value = mfEnableSig;
                mfTemp.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource28EnableFormat = mfTemp;
            }
            else
                CnaValueArray[cam_no].CcuMfSignalSource28EnableFormat = CnaValueArray[cam_no].CcuMfSignalSource28EnableFormat.Valid(false);

            // <CCU_MF_ENABLE_SIGNAL_SOURCE29>
            mfEnableSig = null;
            // Slot 29 queries output 27.
            if (new_ver)
                mfEnableSig = GetCcuMfEnableSignalSource(MultiFormatNewStatusType.MFN_OUTPUT27_STATUS);

            if (mfEnableSig != null)
            {
                CnaMultiFormatArrayValue mfTemp = CnaValueArray[cam_no].CcuMfSignalSource29EnableFormat;
                mfTemp.m_value = mfEnableSig;
                mfTemp.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource29EnableFormat = mfTemp;
            }
            else
                CnaValueArray[cam_no].CcuMfSignalSource29EnableFormat = CnaValueArray[cam_no].CcuMfSignalSource29EnableFormat.Valid(false);

            // <CCU_MF_ENABLE_SIGNAL_SOURCE30>
            mfEnableSig = null;
            if (new_ver)
                mfEnableSig = GetCcuMfEnableSignalSource(MultiFormatNewStatusType.MFN_OUTPUT28_STATUS);

            if (mfEnableSig != null)
            {
                CnaMultiFormatArrayValue mfTemp = CnaValueArray[cam_no].CcuMfSignalSource30EnableFormat;
                mfTemp.m_value = mfEnableSig;
                mfTemp.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource30EnableFormat = mfTemp;
            }
            else
                CnaValueArray[cam_no].CcuMfSignalSource30EnableFormat = CnaValueArray[cam_no].CcuMfSignalSource30EnableFormat.Valid(false);

            // <CCU_MF_ENABLE_SIGNAL_SOURCE31>
            mfEnableSig = null;
            if (new_ver)
                mfEnableSig = GetCcuMfEnableSignalSource(MultiFormatNewStatusType.MFN_OUTPUT29_STATUS);

            if (mfEnableSig != null)
            {
                CnaMultiFormatArrayValue mfTemp = CnaValueArray[cam_no].CcuMfSignalSource31EnableFormat;
                mfTemp.m_value = mfEnableSig;
                mfTemp.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource31EnableFormat = mfTemp;
            }
            else
                CnaValueArray[cam_no].CcuMfSignalSource31EnableFormat = CnaValueArray[cam_no].CcuMfSignalSource31EnableFormat.Valid(false);

            // <CCU_MF_ENABLE_SIGNAL_SOURCE32>
            mfEnableSig = null;
            // Slot 32 queries output 30, leaving two more output slots before the end.
            if (new_ver)
                mfEnableSig = GetCcuMfEnableSignalSource(MultiFormatNewStatusType.MFN_OUTPUT30_STATUS);

            if (mfEnableSig != null)
            {
                CnaMultiFormatArrayValue mfTemp = CnaValueArray[cam_no].CcuMfSignalSource32EnableFormat;
                mfTemp.m_value = mfEnableSig;
                mfTemp.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource32EnableFormat = mfTemp;
            }
            else
                CnaValueArray[cam_no].CcuMfSignalSource32EnableFormat = CnaValueArray[cam_no].CcuMfSignalSource32EnableFormat.Valid(false);

            // <CCU_MF_ENABLE_SIGNAL_SOURCE33>
            mfEnableSig = null;
            if (new_ver)
                mfEnableSig = GetCcuMfEnableSignalSource(MultiFormatNewStatusType.MFN_OUTPUT31_STATUS);

            if (mfEnableSig != null)
            {
                CnaMultiFormatArrayValue mfTemp = CnaValueArray[cam_no].CcuMfSignalSource33EnableFormat;
                mfTemp.m_value = mfEnableSig;
                mfTemp.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource33EnableFormat = mfTemp;
            }
            else
                CnaValueArray[cam_no].CcuMfSignalSource33EnableFormat = CnaValueArray[cam_no].CcuMfSignalSource33EnableFormat.Valid(false);

            // <CCU_MF_ENABLE_SIGNAL_SOURCE34>
            mfEnableSig = null;
            // Slot 34 is the last and queries MFN_OUTPUT32_STATUS. The 34 slots cover system,
            // camera transmit and outputs 1 to 32, with none left out or used twice.
            if (new_ver)
                mfEnableSig = GetCcuMfEnableSignalSource(MultiFormatNewStatusType.MFN_OUTPUT32_STATUS);

            // The last slot uses the same null test, so a null answer for output 32 makes only
            // this slot invalid; the 33 slots written before it are not touched again.
            if (mfEnableSig != null)
            {
                CnaMultiFormatArrayValue mfTemp = CnaValueArray[cam_no].CcuMfSignalSource34EnableFormat;
                mfTemp.m_value = mfEnableSig;
                mfTemp.m_valid = true;
                CnaValueArray[cam_no].CcuMfSignalSource34EnableFormat = mfTemp;
            }
            else
                CnaValueArray[cam_no].CcuMfSignalSource34EnableFormat = CnaValueArray[cam_no].CcuMfSignalSource34EnableFormat.Valid(false);

        }
        #endregion
    }
}
