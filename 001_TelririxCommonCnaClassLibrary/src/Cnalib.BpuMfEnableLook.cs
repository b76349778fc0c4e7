/*
 * Keeps one camera's per-look enable-format slots in CnaValueArray in step with per-status format
 * lists, and turns a colour-space status type into a list of numbered, named entries.
 * UpdateBpuMfEnableLook walks 33 status types in a fixed order, MF2_CAMERA_TRANSMIT first and then
 * MF2_OUTPUT1 to MF2_OUTPUT32. For each it fetches a MultiFormatValue array through
 * GetBpuMfEnableLook and either stores it as a valid value in the matching BpuMfLookNEnableFormat
 * slot or passes that slot through Valid(false). GetBpuMfEnableColorSpace builds its array from a
 * count query and a per-index name query, and answers null rather than an empty array when it
 * finds nothing. The only state the code writes is the CnaValueArray entry picked by the camera
 * number.
 */
namespace Telririx.Common.CnaClassLibrary
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Collections.Generic;

    public partial class Cnalib : INotifyPropertyChanged
    {
        #region Private Methods
        /// <summary>
        /// Refreshes all 33 look enable-format slots of the CnaValueArray entry at cam_no. cam_no
        /// is used as an index in every block with no range check here, so it must already be a
        /// valid index into CnaValueArray. When new_ver is false, GetBpuMfEnableLook is never
        /// called and every slot from Look1 to Look33 goes through Valid(false). Slot numbers run
        /// one ahead of output numbers: Look1 takes MF2_CAMERA_TRANSMIT and LookN takes
        /// MF2_OUTPUT(N-1)_STATUS, so Look5 is filled from MF2_OUTPUT4_STATUS and Look33 from
        /// MF2_OUTPUT32_STATUS.
        /// </summary>
        private void UpdateBpuMfEnableLook(int cam_no, bool new_ver)
        {
            // All 33 blocks reuse this variable. Each block assigns it before testing it, so an
            // array fetched for one status type never carries over into the next slot.
            MultiFormatValue[] mfv = null;

            /* Update Looks's Enable Status */
            mfv = (new_ver == true) ? this.GetBpuMfEnableLook(MultiFormat2StatusType.MF2_CAMERA_TRANSMIT) : null;
            // A non-null array means a format list was obtained for this status type. Null selects
            // the invalidation branch, whether it comes from new_ver being false or from
            // GetBpuMfEnableLook itself.
            if (mfv != null)
            {
                // The slot is handled as a copy: its current value is read into tmp, changed, and
                // then assigned back at the end of the block. That final assignment is what makes
                // the change reach the stored slot when CnaMultiFormatArrayValue is a value type.
                CnaMultiFormatArrayValue tmp = this.CnaValueArray[cam_no].BpuMfLook1EnableFormat;
                // Array assignment copies only the reference, so the slot ends up holding the very
                // array instance GetBpuMfEnableLook returned, not a copy of it.
                tmp.m_value = mfv;
                // The flag is set together with the value, so on this path a slot is marked valid
                // only when it has just been given a non-null array.
                tmp.m_valid = true;
                // The write-back goes through the BpuMfLook1EnableFormat member of the element, so
                // whatever that member's setter does runs once per refresh of this slot.
                this.CnaValueArray[cam_no].BpuMfLook1EnableFormat = tmp;
            }
            else
            {
                // With no fetched list, the slot is not cleared field by field. It is replaced by
                // whatever Valid(false) returns for its current value, so whether any earlier
                // m_value survives depends on that method.
                this.CnaValueArray[cam_no].BpuMfLook1EnableFormat = this.CnaValueArray[cam_no].BpuMfLook1EnableFormat.Valid(false);
            }

            /* Upda Looks's Enable Status */
            mfv = (new_ver == true) ? this.GetBpuMfEnableLook(MultiFormat2StatusType.MF2_OUTPUT1_STATUS) : null;
            // Look2 is fed by the first output status. This starts the offset numbering that runs
            // through the rest of the method, with each output number one below its look number.
            if (mfv != null)
            {
                CnaMultiFormatArrayValue tmp = this.CnaValueArray[cam_no].BpuMfLook2EnableFormat;
                tmp.m_value = mfv;
                tmp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfLook2EnableFormat = tmp;
            }
            else
            {
                // Each invalidation touches only its own slot. A null for one status type leaves
                // the slots written earlier or later in this call as they were set.
                this.CnaValueArray[cam_no].BpuMfLook2EnableFormat = this.CnaValueArray[cam_no].BpuMfLook2EnableFormat.Valid(false);
            }

            /* Upda Looks's Enable Status */
            mfv = (new_ver == true) ? this.GetBpuMfEnableLook(MultiFormat2StatusType.MF2_OUTPUT2_STATUS) : null;
            if (mfv != null)
            {
                CnaMultiFormatArrayValue tmp = this.CnaValueArray[cam_no].BpuMfLook3EnableFormat;
                tmp.m_value = mfv;
                tmp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfLook3EnableFormat = tmp;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfLook3EnableFormat = this.CnaValueArray[cam_no].BpuMfLook3EnableFormat.Valid(false);
            }

            /* Upda Looks's Enable Status */
            mfv = (new_ver == true) ? this.GetBpuMfEnableLook(MultiFormat2StatusType.MF2_OUTPUT3_STATUS) : null;
            if (mfv != null)
            {
                // Look4 here comes from MF2_OUTPUT3_STATUS. Code that handles output 3 therefore
                // has to look at this block, not at the one naming Look3.
                CnaMultiFormatArrayValue tmp = this.CnaValueArray[cam_no].BpuMfLook4EnableFormat;
                tmp.m_value = mfv;
                tmp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfLook4EnableFormat = tmp;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfLook4EnableFormat = this.CnaValueArray[cam_no].BpuMfLook4EnableFormat.Valid(false);
            }

            /* Upda Looks's Enable Status */
            mfv = (new_ver == true) ? this.GetBpuMfEnableLook(MultiFormat2StatusType.MF2_OUTPUT4_STATUS) : null;
            if (mfv != null)
            {
                // A second offset example: Look5 is filled from MF2_OUTPUT4_STATUS, the status
                // type fetched just above.
                CnaMultiFormatArrayValue tmp = this.CnaValueArray[cam_no].BpuMfLook5EnableFormat;
                tmp.m_value = mfv;
                tmp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfLook5EnableFormat = tmp;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfLook5EnableFormat = this.CnaValueArray[cam_no].BpuMfLook5EnableFormat.Valid(false);
            }

            /* Upda Looks's Enable Status */
            mfv = (new_ver == true) ? this.GetBpuMfEnableLook(MultiFormat2StatusType.MF2_OUTPUT5_STATUS) : null;
            if (mfv != null)
            {
                CnaMultiFormatArrayValue tmp = this.CnaValueArray[cam_no].BpuMfLook6EnableFormat;
                tmp.m_value = mfv;
                tmp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfLook6EnableFormat = tmp;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfLook6EnableFormat = this.CnaValueArray[cam_no].BpuMfLook6EnableFormat.Valid(false);
            }

            /* Upda Looks's Enable Status */
            mfv = (new_ver == true) ? this.GetBpuMfEnableLook(MultiFormat2StatusType.MF2_OUTPUT6_STATUS) : null;
            if (mfv != null)
            {
                CnaMultiFormatArrayValue tmp = this.CnaValueArray[cam_no].BpuMfLook7EnableFormat;
                tmp.m_value = mfv;
                tmp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfLook7EnableFormat = tmp;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfLook7EnableFormat = this.CnaValueArray[cam_no].BpuMfLook7EnableFormat.Valid(false);
            }

            /* Upda Looks's Enable Status */
            mfv = (new_ver == true) ? this.GetBpuMfEnableLook(MultiFormat2StatusType.MF2_OUTPUT7_STATUS) : null;
            if (mfv != null)
            {
                CnaMultiFormatArrayValue tmp = this.CnaValueArray[cam_no].BpuMfLook8EnableFormat;
                tmp.m_value = mfv;
                tmp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfLook8EnableFormat = tmp;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfLook8EnableFormat = this.CnaValueArray[cam_no].BpuMfLook8EnableFormat.Valid(false);
            }

            /* Upda Looks's Enable Status */
            mfv = (new_ver == true) ? this.GetBpuMfEnableLook(MultiFormat2StatusType.MF2_OUTPUT8_STATUS) : null;
            // The blocks are independent of one another. Their order fixes only the sequence of
            // GetBpuMfEnableLook calls and slot writes, and each slot is written exactly once per
            // call.
            if (mfv != null)
            {
                CnaMultiFormatArrayValue tmp = this.CnaValueArray[cam_no].BpuMfLook9EnableFormat;
                tmp.m_value = mfv;
                tmp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfLook9EnableFormat = tmp;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfLook9EnableFormat = this.CnaValueArray[cam_no].BpuMfLook9EnableFormat.Valid(false);
            }

            /* Upda Looks's Enable Status */
            mfv = (new_ver == true) ? this.GetBpuMfEnableLook(MultiFormat2StatusType.MF2_OUTPUT9_STATUS) : null;
            if (mfv != null)
            {
                CnaMultiFormatArrayValue tmp = this.CnaValueArray[cam_no].BpuMfLook10EnableFormat;
                tmp.m_value = mfv;
                tmp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfLook10EnableFormat = tmp;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfLook10EnableFormat = this.CnaValueArray[cam_no].BpuMfLook10EnableFormat.Valid(false);
            }

            /* Upda Looks's Enable Status */
            mfv = (new_ver == true) ? this.GetBpuMfEnableLook(MultiFormat2StatusType.MF2_OUTPUT10_STATUS) : null;
            // Look11 pairs with MF2_OUTPUT10_STATUS. The status type and the slot are both written
            // out by hand in every block, so the two numbers must be changed together if either
            // one moves.
            if (mfv != null)
            {
                CnaMultiFormatArrayValue tmp = this.CnaValueArray[cam_no].BpuMfLook11EnableFormat;
                tmp.m_value = mfv;
                tmp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfLook11EnableFormat = tmp;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfLook11EnableFormat = this.CnaValueArray[cam_no].BpuMfLook11EnableFormat.Valid(false);
            }

            /* Upda Looks's Enable Status */
            mfv = (new_ver == true) ? this.GetBpuMfEnableLook(MultiFormat2StatusType.MF2_OUTPUT11_STATUS) : null;
            if (mfv != null)
            {
                CnaMultiFormatArrayValue tmp = this.CnaValueArray[cam_no].BpuMfLook12EnableFormat;
                tmp.m_value = mfv;
                tmp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfLook12EnableFormat = tmp;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfLook12EnableFormat = this.CnaValueArray[cam_no].BpuMfLook12EnableFormat.Valid(false);
            }

            /* Upda Looks's Enable Status */
            mfv = (new_ver == true) ? this.GetBpuMfEnableLook(MultiFormat2StatusType.MF2_OUTPUT12_STATUS) : null;
            if (mfv != null)
            {
                CnaMultiFormatArrayValue tmp = this.CnaValueArray[cam_no].BpuMfLook13EnableFormat;
                tmp.m_value = mfv;
                tmp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfLook13EnableFormat = tmp;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfLook13EnableFormat = this.CnaValueArray[cam_no].BpuMfLook13EnableFormat.Valid(false);
            }

            /* Upda Looks's Enable Status */
            mfv = (new_ver == true) ? this.GetBpuMfEnableLook(MultiFormat2StatusType.MF2_OUTPUT13_STATUS) : null;
            // No loop runs over the status types, so each output has its own hand-written block
            // and its own slot property. A status type that has no block here never updates any
            // slot.
            if (mfv != null)
            {
                CnaMultiFormatArrayValue tmp = this.CnaValueArray[cam_no].BpuMfLook14EnableFormat;
                tmp.m_value = mfv;
                tmp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfLook14EnableFormat = tmp;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfLook14EnableFormat = this.CnaValueArray[cam_no].BpuMfLook14EnableFormat.Valid(false);
            }

            /* Upda Looks's Enable Status */
            mfv = (new_ver == true) ? this.GetBpuMfEnableLook(MultiFormat2StatusType.MF2_OUTPUT14_STATUS) : null;
            if (mfv != null)
            {
                CnaMultiFormatArrayValue tmp = this.CnaValueArray[cam_no].BpuMfLook15EnableFormat;
                tmp.m_value = mfv;
                tmp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfLook15EnableFormat = tmp;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfLook15EnableFormat = this.CnaValueArray[cam_no].BpuMfLook15EnableFormat.Valid(false);
            }

            /* Upda Looks's Enable Status */
            mfv = (new_ver == true) ? this.GetBpuMfEnableLook(MultiFormat2StatusType.MF2_OUTPUT15_STATUS) : null;
            if (mfv != null)
            {
                CnaMultiFormatArrayValue tmp = this.CnaValueArray[cam_no].BpuMfLook16EnableFormat;
                tmp.m_value = mfv;
                tmp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfLook16EnableFormat = tmp;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfLook16EnableFormat = this.CnaValueArray[cam_no].BpuMfLook16EnableFormat.Valid(false);
            }

            /* Upda Looks's Enable Status */
            mfv = (new_ver == true) ? this.GetBpuMfEnableLook(MultiFormat2StatusType.MF2_OUTPUT16_STATUS) : null;
            // Look17 pairs with MF2_OUTPUT16_STATUS. Like every block, it treats a null result and
            // a false new_ver in exactly the same way.
            if (mfv != null)
            {
                CnaMultiFormatArrayValue tmp = this.CnaValueArray[cam_no].BpuMfLook17EnableFormat;
                tmp.m_value = mfv;
                tmp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfLook17EnableFormat = tmp;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfLook17EnableFormat = this.CnaValueArray[cam_no].BpuMfLook17EnableFormat.Valid(false);
            }

            /* Upda Looks's Enable Status */
            mfv = (new_ver == true) ? this.GetBpuMfEnableLook(MultiFormat2StatusType.MF2_OUTPUT17_STATUS) : null;
            if (mfv != null)
            {
                CnaMultiFormatArrayValue tmp = this.CnaValueArray[cam_no].BpuMfLook18EnableFormat;
                tmp.m_value = mfv;
                tmp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfLook18EnableFormat = tmp;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfLook18EnableFormat = this.CnaValueArray[cam_no].BpuMfLook18EnableFormat.Valid(false);
            }

            /* Upda Looks's Enable Status */
            mfv = (new_ver == true) ? this.GetBpuMfEnableLook(MultiFormat2StatusType.MF2_OUTPUT18_STATUS) : null;
            if (mfv != null)
            {
                CnaMultiFormatArrayValue tmp = this.CnaValueArray[cam_no].BpuMfLook19EnableFormat;
                tmp.m_value = mfv;
                tmp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfLook19EnableFormat = tmp;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfLook19EnableFormat = this.CnaValueArray[cam_no].BpuMfLook19EnableFormat.Valid(false);
            }

            /* Upda Looks's Enable Status */
            mfv = (new_ver == true) ? this.GetBpuMfEnableLook(MultiFormat2StatusType.MF2_OUTPUT19_STATUS) : null;
            if (mfv != null)
            {
                CnaMultiFormatArrayValue tmp = this.CnaValueArray[cam_no].BpuMfLook20EnableFormat;
                tmp.m_value = mfv;
                tmp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfLook20EnableFormat = tmp;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfLook20EnableFormat = this.CnaValueArray[cam_no].BpuMfLook20EnableFormat.Valid(false);
            }

            /* Upda Looks's Enable Status */
            mfv = (new_ver == true) ? this.GetBpuMfEnableLook(MultiFormat2StatusType.MF2_OUTPUT20_STATUS) : null;
            // Look21 is filled from MF2_OUTPUT20_STATUS. A valid result here does not depend on
            // whether earlier blocks found lists.
            if (mfv != null)
            {
                CnaMultiFormatArrayValue tmp = this.CnaValueArray[cam_no].BpuMfLook21EnableFormat;
                tmp.m_value = mfv;
                tmp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfLook21EnableFormat = tmp;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfLook21EnableFormat = this.CnaValueArray[cam_no].BpuMfLook21EnableFormat.Valid(false);
            }

            /* Upda Looks's Enable Status */
            mfv = (new_ver == true) ? this.GetBpuMfEnableLook(MultiFormat2StatusType.MF2_OUTPUT21_STATUS) : null;
            if (mfv != null)
            {
                CnaMultiFormatArrayValue tmp = this.CnaValueArray[cam_no].BpuMfLook22EnableFormat;
                tmp.m_value = mfv;
                tmp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfLook22EnableFormat = tmp;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfLook22EnableFormat = this.CnaValueArray[cam_no].BpuMfLook22EnableFormat.Valid(false);
            }

            /* Upda Looks's Enable Status */
            mfv = (new_ver == true) ? this.GetBpuMfEnableLook(MultiFormat2StatusType.MF2_OUTPUT22_STATUS) : null;
            if (mfv != null)
            {
                CnaMultiFormatArrayValue tmp = this.CnaValueArray[cam_no].BpuMfLook23EnableFormat;
                tmp.m_value = mfv;
                tmp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfLook23EnableFormat = tmp;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfLook23EnableFormat = this.CnaValueArray[cam_no].BpuMfLook23EnableFormat.Valid(false);
            }

            /* Upda Looks's Enable Status */
            mfv = (new_ver == true) ? this.GetBpuMfEnableLook(MultiFormat2StatusType.MF2_OUTPUT23_STATUS) : null;
            if (mfv != null)
            {
                CnaMultiFormatArrayValue tmp = this.CnaValueArray[cam_no].BpuMfLook24EnableFormat;
                tmp.m_value = mfv;
                tmp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfLook24EnableFormat = tmp;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfLook24EnableFormat = this.CnaValueArray[cam_no].BpuMfLook24EnableFormat.Valid(false);
            }

            /* Upda Looks's Enable Status */
            mfv = (new_ver == true) ? this.GetBpuMfEnableLook(MultiFormat2StatusType.MF2_OUTPUT24_STATUS) : null;
            // Look25 takes MF2_OUTPUT24_STATUS. The fetched array is stored unchanged, with no
            // filtering or reordering of its entries.
            if (mfv != null)
            {
                CnaMultiFormatArrayValue tmp = this.CnaValueArray[cam_no].BpuMfLook25EnableFormat;
                tmp.m_value = mfv;
                tmp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfLook25EnableFormat = tmp;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfLook25EnableFormat = this.CnaValueArray[cam_no].BpuMfLook25EnableFormat.Valid(false);
            }

            /* Upda Looks's Enable Status */
            mfv = (new_ver == true) ? this.GetBpuMfEnableLook(MultiFormat2StatusType.MF2_OUTPUT25_STATUS) : null;
            if (mfv != null)
            {
                CnaMultiFormatArrayValue tmp = this.CnaValueArray[cam_no].BpuMfLook26EnableFormat;
                tmp.m_value = mfv;
                tmp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfLook26EnableFormat = tmp;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfLook26EnableFormat = this.CnaValueArray[cam_no].BpuMfLook26EnableFormat.Valid(false);
            }

            /* Upda Looks's Enable Status */
            mfv = (new_ver == true) ? this.GetBpuMfEnableLook(MultiFormat2StatusType.MF2_OUTPUT26_STATUS) : null;
            if (mfv != null)
            {
                CnaMultiFormatArrayValue tmp = this.CnaValueArray[cam_no].BpuMfLook27EnableFormat;
                tmp.m_value = mfv;
                tmp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfLook27EnableFormat = tmp;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfLook27EnableFormat = this.CnaValueArray[cam_no].BpuMfLook27EnableFormat.Valid(false);
            }

            /* Upda Looks's Enable Status */
            mfv = (new_ver == true) ? this.GetBpuMfEnableLook(MultiFormat2StatusType.MF2_OUTPUT27_STATUS) : null;
            if (mfv != null)
            {
                CnaMultiFormatArrayValue tmp = this.CnaValueArray[cam_no].BpuMfLook28EnableFormat;
                tmp.m_value = mfv;
                tmp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfLook28EnableFormat = tmp;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfLook28EnableFormat = this.CnaValueArray[cam_no].BpuMfLook28EnableFormat.Valid(false);
            }

            /* Upda Looks's Enable Status */
            mfv = (new_ver == true) ? this.GetBpuMfEnableLook(MultiFormat2StatusType.MF2_OUTPUT28_STATUS) : null;
            // Look29 takes MF2_OUTPUT28_STATUS, keeping the same one-ahead offset between slot and
            // output numbers.
            if (mfv != null)
            {
                CnaMultiFormatArrayValue tmp = this.CnaValueArray[cam_no].BpuMfLook29EnableFormat;
                tmp.m_value = mfv;
                tmp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfLook29EnableFormat = tmp;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfLook29EnableFormat = this.CnaValueArray[cam_no].BpuMfLook29EnableFormat.Valid(false);
            }

            /* Upda Looks's Enable Status */
            mfv = (new_ver == true) ? this.GetBpuMfEnableLook(MultiFormat2StatusType.MF2_OUTPUT29_STATUS) : null;
            if (mfv != null)
            {
                CnaMultiFormatArrayValue tmp = this.CnaValueArray[cam_no].BpuMfLook30EnableFormat;
                tmp.m_value = mfv;
                tmp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfLook30EnableFormat = tmp;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfLook30EnableFormat = this.CnaValueArray[cam_no].BpuMfLook30EnableFormat.Valid(false);
            }

            /* Upda Looks's Enable Status */
            mfv = (new_ver == true) ? this.GetBpuMfEnableLook(MultiFormat2StatusType.MF2_OUTPUT30_STATUS) : null;
            if (mfv != null)
            {
                CnaMultiFormatArrayValue tmp = this.CnaValueArray[cam_no].BpuMfLook31EnableFormat;
                tmp.m_value = mfv;
                tmp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfLook31EnableFormat = tmp;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfLook31EnableFormat = this.CnaValueArray[cam_no].BpuMfLook31EnableFormat.Valid(false);
            }

            /* Upda Looks's Enable Status */
            mfv = (new_ver == true) ? this.GetBpuMfEnableLook(MultiFormat2StatusType.MF2_OUTPUT31_STATUS) : null;
            if (mfv != null)
            {
                CnaMultiFormatArrayValue tmp = this.CnaValueArray[cam_no].BpuMfLook32EnableFormat;
                tmp.m_value = mfv;
                tmp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfLook32EnableFormat = tmp;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfLook32EnableFormat = this.CnaValueArray[cam_no].BpuMfLook32EnableFormat.Valid(false);
            }

            /* Upda Looks's Enable Status */
            mfv = (new_ver == true) ? this.GetBpuMfEnableLook(MultiFormat2StatusType.MF2_OUTPUT32_STATUS) : null;
            if (mfv != null)
            {
                // Last block: MF2_OUTPUT32_STATUS fills Look33, the highest-numbered slot this
                // method writes.
                CnaMultiFormatArrayValue tmp = this.CnaValueArray[cam_no].BpuMfLook33EnableFormat;
                tmp.m_value = mfv;
                tmp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfLook33EnableFormat = tmp;
            }
            else
            {
                // After this block, every one of the 33 slots has either been set valid with a
                // fresh array or passed through Valid(false). Nothing is returned, so the result
                // exists only in CnaValueArray[cam_no].
                this.CnaValueArray[cam_no].BpuMfLook33EnableFormat = this.CnaValueArray[cam_no].BpuMfLook33EnableFormat.Valid(false);
            }
        }

        /// <summary>
        /// Builds the list of colour-space status entries for one status type. type is taken as
        /// object and matched by exact runtime type, so a boxed MultiFormat2StatusType passes. The
        /// same value boxed as its underlying integer type fails the check and yields null. A null
        /// argument makes the GetType call throw NullReferenceException before anything is built.
        /// </summary>
        private MultiFormatValue[] GetBpuMfEnableColorSpace(object type)
        {
            // Entries are collected in a list first so the count test at the end can choose
            // between returning an array and returning null.
            List<MultiFormatValue> mfvList = new List<MultiFormatValue>();

            // This is an exact type comparison. Any other runtime type skips the loop, leaves the
            // list empty, and so leads to a null result.
            if (type.GetType() == typeof(MultiFormat2StatusType))
            {
                // The entry count comes from GetNumOfBpuColorSpaceStatus for this status type. A
                // zero or negative count runs the loop no times.
                int num = this.GetNumOfBpuColorSpaceStatus((MultiFormat2StatusType)type);
                // Indexes run from 0 to num-1. With num equal to 3, the entries get m_num 0, 1 and
                // 2, each named by GetBpuColorSpaceStatusName for the same index.
                for (int i = 0; i < num; i++)
                {
                    // A struct local declared without new. C# accepts it only because every field
                    // is assigned before the value is used, and Add stores a copy, so later
                    // iterations cannot alter entries already in the list.
                    MultiFormatValue mfv;
                    mfv.m_num = i;
                    mfv.m_name = this.GetBpuColorSpaceStatusName((MultiFormat2StatusType)type, i);
                    // No permission is looked up, so every entry gets MF_PL_UNKNOWN whatever the
                    // status type or index.
                    mfv.m_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

                    mfvList.Add(mfv);
                }
            }

            // The count is cast to uint before the comparison. A list count is never negative, so
            // this is the same as checking that the list is non-empty.
            if ((uint)mfvList.Count() > 0)
            {
                // ToArray creates a new array, so the caller receives an array that is independent
                // of the local list.
                return mfvList.ToArray();
            }
            else
            {
                // An empty result comes back as null rather than as an empty array, which fits the
                // null test UpdateBpuMfEnableLook applies to its fetched arrays. Callers must
                // check for null before indexing.
                return null;
            }
        }
        #endregion
    }
}
