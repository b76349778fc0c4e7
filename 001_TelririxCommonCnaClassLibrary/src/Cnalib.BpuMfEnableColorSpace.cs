/*
 * Refreshes, for one camera entry in CnaValueArray, which colour-space formats are enabled on the
 * camera link and on each of 32 numbered outputs, and builds signal-source entry lists from a
 * status type's count and names. UpdateBpuMfEnableColorSpace walks 33 slots in a fixed order, one
 * status type per slot. For each slot it either stores a freshly fetched format array and marks it
 * valid, or marks the slot invalid. A false new_ver skips every fetch, so all 33 slots end up
 * invalid. GetBpuMfEnableSignalSource returns null rather than an empty array when there is
 * nothing to list, which is the same null test the update method applies to each fetched array.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using System.Windows;

namespace Telririx.Common.CnaClassLibrary
{
    /// <summary>
    /// カメラ制御アプリケーションインターフェースクラス
    /// </summary>
    public partial class Cnalib: INotifyPropertyChanged
    {
        //BPU v1.5.2.25669対応
        private void UpdateBpuMfEnableColorSpace(int cam_no, bool new_ver)
        {
            // The same local is reused for all 33 slots. It is reassigned by the conditional
            // before every null test, so one slot's array never carries over into the next slot's
            // decision.
            MultiFormatValue[] tmp = null;

            // When new_ver is false the conditional yields null without calling the getter, which
            // sends control to the else branch. The camera-transmit status is the only one that is
            // not an output, and it always fills slot 1.
            tmp = (new_ver == true)? GetBpuMfEnableColorSpace(MultiFormat2StatusType.MF2_CAMERA_TRANSMIT) : null;
            if (tmp != null)
            {
                // The slot is copied into a local, changed and then assigned back as a whole. Only
                // the array and the flag are replaced, so any other data the slot holds is kept as
                // it was.
                CnaMultiFormatArrayValue temp = this.CnaValueArray[cam_no].BpuMfColorSpace1EnableFormat;
                // The fetched array replaces the stored one outright; no merge with earlier
                // formats is done, so formats absent from the new array disappear.
                temp.m_value = tmp;
                // Set only together with a non-null array, so a slot marked valid here always has
                // a fresh array behind it.
                temp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfColorSpace1EnableFormat = temp;
            }
            else
            {
                // No replacement array is supplied on this path. Only Valid(false) is applied to
                // the current value, and its result is stored back into the slot.
                this.CnaValueArray[cam_no].BpuMfColorSpace1EnableFormat = this.CnaValueArray[cam_no].BpuMfColorSpace1EnableFormat.Valid(false);
            }

            // From here on the slot number is one higher than the output number, because slot 1 is
            // taken by the camera-transmit status. For example, OUTPUT1 fills slot 2 and OUTPUT10
            // fills slot 11.
            tmp = (new_ver == true) ? GetBpuMfEnableColorSpace(MultiFormat2StatusType.MF2_OUTPUT1_STATUS) : null;
            if (tmp != null)
            {
                CnaMultiFormatArrayValue temp = this.CnaValueArray[cam_no].BpuMfColorSpace2EnableFormat;
                temp.m_value = tmp;
                temp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfColorSpace2EnableFormat = temp;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfColorSpace2EnableFormat = this.CnaValueArray[cam_no].BpuMfColorSpace2EnableFormat.Valid(false);
            }

            // OUTPUT2 fills slot 3. Each block is independent of the others: a null for one output
            // invalidates only that output's slot and never touches its neighbours.
            tmp = (new_ver == true) ? GetBpuMfEnableColorSpace(MultiFormat2StatusType.MF2_OUTPUT2_STATUS) : null;
            if (tmp != null)
            {
                CnaMultiFormatArrayValue temp = this.CnaValueArray[cam_no].BpuMfColorSpace3EnableFormat;
                temp.m_value = tmp;
                temp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfColorSpace3EnableFormat = temp;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfColorSpace3EnableFormat = this.CnaValueArray[cam_no].BpuMfColorSpace3EnableFormat.Valid(false);
            }

            // OUTPUT3 fills slot 4. The getter is called once per block, so a valid new_ver costs
            // 33 calls in this fixed order.
            tmp = (new_ver == true) ? GetBpuMfEnableColorSpace(MultiFormat2StatusType.MF2_OUTPUT3_STATUS) : null;
            if (tmp != null)
            {
                CnaMultiFormatArrayValue temp = this.CnaValueArray[cam_no].BpuMfColorSpace4EnableFormat;
                temp.m_value = tmp;
                temp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfColorSpace4EnableFormat = temp;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfColorSpace4EnableFormat = this.CnaValueArray[cam_no].BpuMfColorSpace4EnableFormat.Valid(false);
            }

            tmp = (new_ver == true) ? GetBpuMfEnableColorSpace(MultiFormat2StatusType.MF2_OUTPUT4_STATUS) : null;
            if (tmp != null)
            {
                CnaMultiFormatArrayValue temp = this.CnaValueArray[cam_no].BpuMfColorSpace5EnableFormat;
                temp.m_value = tmp;
                temp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfColorSpace5EnableFormat = temp;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfColorSpace5EnableFormat = this.CnaValueArray[cam_no].BpuMfColorSpace5EnableFormat.Valid(false);
            }

            tmp = (new_ver == true) ? GetBpuMfEnableColorSpace(MultiFormat2StatusType.MF2_OUTPUT5_STATUS) : null;
            if (tmp != null)
            {
                CnaMultiFormatArrayValue temp = this.CnaValueArray[cam_no].BpuMfColorSpace6EnableFormat;
                temp.m_value = tmp;
                temp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfColorSpace6EnableFormat = temp;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfColorSpace6EnableFormat = this.CnaValueArray[cam_no].BpuMfColorSpace6EnableFormat.Valid(false);
            }

            // OUTPUT6 fills slot 7. When adding or removing a block, keep the status type and the
            // slot number in step, using slot = output number + 1.
            tmp = (new_ver == true) ? GetBpuMfEnableColorSpace(MultiFormat2StatusType.MF2_OUTPUT6_STATUS) : null;
            if (tmp != null)
            {
                CnaMultiFormatArrayValue temp = this.CnaValueArray[cam_no].BpuMfColorSpace7EnableFormat;
                temp.m_value = tmp;
                temp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfColorSpace7EnableFormat = temp;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfColorSpace7EnableFormat = this.CnaValueArray[cam_no].BpuMfColorSpace7EnableFormat.Valid(false);
            }

            tmp = (new_ver == true) ? GetBpuMfEnableColorSpace(MultiFormat2StatusType.MF2_OUTPUT7_STATUS) : null;
            if (tmp != null)
            {
                CnaMultiFormatArrayValue temp = this.CnaValueArray[cam_no].BpuMfColorSpace8EnableFormat;
                temp.m_value = tmp;
                temp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfColorSpace8EnableFormat = temp;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfColorSpace8EnableFormat = this.CnaValueArray[cam_no].BpuMfColorSpace8EnableFormat.Valid(false);
            }

            tmp = (new_ver == true) ? GetBpuMfEnableColorSpace(MultiFormat2StatusType.MF2_OUTPUT8_STATUS) : null;
            if (tmp != null)
            {
                CnaMultiFormatArrayValue temp = this.CnaValueArray[cam_no].BpuMfColorSpace9EnableFormat;
                temp.m_value = tmp;
                temp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfColorSpace9EnableFormat = temp;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfColorSpace9EnableFormat = this.CnaValueArray[cam_no].BpuMfColorSpace9EnableFormat.Valid(false);
            }

            tmp = (new_ver == true) ? GetBpuMfEnableColorSpace(MultiFormat2StatusType.MF2_OUTPUT9_STATUS) : null;
            if (tmp != null)
            {
                CnaMultiFormatArrayValue temp = this.CnaValueArray[cam_no].BpuMfColorSpace10EnableFormat;
                temp.m_value = tmp;
                temp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfColorSpace10EnableFormat = temp;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfColorSpace10EnableFormat = this.CnaValueArray[cam_no].BpuMfColorSpace10EnableFormat.Valid(false);
            }

            // OUTPUT10 fills slot 11. The two-digit numbering keeps the same offset: the slot
            // name's digits are always the output's digits plus one.
            tmp = (new_ver == true) ? GetBpuMfEnableColorSpace(MultiFormat2StatusType.MF2_OUTPUT10_STATUS) : null;
            if (tmp != null)
            {
                CnaMultiFormatArrayValue temp = this.CnaValueArray[cam_no].BpuMfColorSpace11EnableFormat;
                temp.m_value = tmp;
                temp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfColorSpace11EnableFormat = temp;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfColorSpace11EnableFormat = this.CnaValueArray[cam_no].BpuMfColorSpace11EnableFormat.Valid(false);
            }

            tmp = (new_ver == true) ? GetBpuMfEnableColorSpace(MultiFormat2StatusType.MF2_OUTPUT11_STATUS) : null;
            if (tmp != null)
            {
                CnaMultiFormatArrayValue temp = this.CnaValueArray[cam_no].BpuMfColorSpace12EnableFormat;
                temp.m_value = tmp;
                temp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfColorSpace12EnableFormat = temp;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfColorSpace12EnableFormat = this.CnaValueArray[cam_no].BpuMfColorSpace12EnableFormat.Valid(false);
            }

            // OUTPUT12 fills slot 13. Like every block, it ends in exactly one assignment to its
            // own slot, so a later block can never overwrite an earlier one.
            tmp = (new_ver == true) ? GetBpuMfEnableColorSpace(MultiFormat2StatusType.MF2_OUTPUT12_STATUS) : null;
            if (tmp != null)
            {
                CnaMultiFormatArrayValue temp = this.CnaValueArray[cam_no].BpuMfColorSpace13EnableFormat;
                temp.m_value = tmp;
                temp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfColorSpace13EnableFormat = temp;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfColorSpace13EnableFormat = this.CnaValueArray[cam_no].BpuMfColorSpace13EnableFormat.Valid(false);
            }

            tmp = (new_ver == true) ? GetBpuMfEnableColorSpace(MultiFormat2StatusType.MF2_OUTPUT13_STATUS) : null;
            if (tmp != null)
            {
                CnaMultiFormatArrayValue temp = this.CnaValueArray[cam_no].BpuMfColorSpace14EnableFormat;
                temp.m_value = tmp;
                temp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfColorSpace14EnableFormat = temp;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfColorSpace14EnableFormat = this.CnaValueArray[cam_no].BpuMfColorSpace14EnableFormat.Valid(false);
            }

            tmp = (new_ver == true) ? GetBpuMfEnableColorSpace(MultiFormat2StatusType.MF2_OUTPUT14_STATUS) : null;
            if (tmp != null)
            {
                CnaMultiFormatArrayValue temp = this.CnaValueArray[cam_no].BpuMfColorSpace15EnableFormat;
                temp.m_value = tmp;
                temp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfColorSpace15EnableFormat = temp;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfColorSpace15EnableFormat = this.CnaValueArray[cam_no].BpuMfColorSpace15EnableFormat.Valid(false);
            }

            tmp = (new_ver == true) ? GetBpuMfEnableColorSpace(MultiFormat2StatusType.MF2_OUTPUT15_STATUS) : null;
            if (tmp != null)
            {
                CnaMultiFormatArrayValue temp = this.CnaValueArray[cam_no].BpuMfColorSpace16EnableFormat;
                temp.m_value = tmp;
                temp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfColorSpace16EnableFormat = temp;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfColorSpace16EnableFormat = this.CnaValueArray[cam_no].BpuMfColorSpace16EnableFormat.Valid(false);
            }

            tmp = (new_ver == true) ? GetBpuMfEnableColorSpace(MultiFormat2StatusType.MF2_OUTPUT16_STATUS) : null;
            if (tmp != null)
            {
                CnaMultiFormatArrayValue temp = this.CnaValueArray[cam_no].BpuMfColorSpace17EnableFormat;
                temp.m_value = tmp;
                temp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfColorSpace17EnableFormat = temp;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfColorSpace17EnableFormat = this.CnaValueArray[cam_no].BpuMfColorSpace17EnableFormat.Valid(false);
            }

            tmp = (new_ver == true) ? GetBpuMfEnableColorSpace(MultiFormat2StatusType.MF2_OUTPUT17_STATUS) : null;
            if (tmp != null)
            {
                CnaMultiFormatArrayValue temp = this.CnaValueArray[cam_no].BpuMfColorSpace18EnableFormat;
                temp.m_value = tmp;
                temp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfColorSpace18EnableFormat = temp;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfColorSpace18EnableFormat = this.CnaValueArray[cam_no].BpuMfColorSpace18EnableFormat.Valid(false);
            }

            // OUTPUT18 fills slot 19. A slot that was valid on an earlier call becomes invalid
            // here as soon as the getter returns null or new_ver is false.
            tmp = (new_ver == true) ? GetBpuMfEnableColorSpace(MultiFormat2StatusType.MF2_OUTPUT18_STATUS) : null;
            if (tmp != null)
            {
                CnaMultiFormatArrayValue temp = this.CnaValueArray[cam_no].BpuMfColorSpace19EnableFormat;
                temp.m_value = tmp;
                temp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfColorSpace19EnableFormat = temp;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfColorSpace19EnableFormat = this.CnaValueArray[cam_no].BpuMfColorSpace19EnableFormat.Valid(false);
            }

            tmp = (new_ver == true) ? GetBpuMfEnableColorSpace(MultiFormat2StatusType.MF2_OUTPUT19_STATUS) : null;
            if (tmp != null)
            {
                CnaMultiFormatArrayValue temp = this.CnaValueArray[cam_no].BpuMfColorSpace20EnableFormat;
                temp.m_value = tmp;
                temp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfColorSpace20EnableFormat = temp;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfColorSpace20EnableFormat = this.CnaValueArray[cam_no].BpuMfColorSpace20EnableFormat.Valid(false);
            }

            tmp = (new_ver == true) ? GetBpuMfEnableColorSpace(MultiFormat2StatusType.MF2_OUTPUT20_STATUS) : null;
            if (tmp != null)
            {
                CnaMultiFormatArrayValue temp = this.CnaValueArray[cam_no].BpuMfColorSpace21EnableFormat;
                temp.m_value = tmp;
                temp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfColorSpace21EnableFormat = temp;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfColorSpace21EnableFormat = this.CnaValueArray[cam_no].BpuMfColorSpace21EnableFormat.Valid(false);
            }

            tmp = (new_ver == true) ? GetBpuMfEnableColorSpace(MultiFormat2StatusType.MF2_OUTPUT21_STATUS) : null;
            if (tmp != null)
            {
                CnaMultiFormatArrayValue temp = this.CnaValueArray[cam_no].BpuMfColorSpace22EnableFormat;
                temp.m_value = tmp;
                temp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfColorSpace22EnableFormat = temp;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfColorSpace22EnableFormat = this.CnaValueArray[cam_no].BpuMfColorSpace22EnableFormat.Valid(false);
            }

            tmp = (new_ver == true) ? GetBpuMfEnableColorSpace(MultiFormat2StatusType.MF2_OUTPUT22_STATUS) : null;
            if (tmp != null)
            {
                CnaMultiFormatArrayValue temp = this.CnaValueArray[cam_no].BpuMfColorSpace23EnableFormat;
                temp.m_value = tmp;
                temp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfColorSpace23EnableFormat = temp;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfColorSpace23EnableFormat = this.CnaValueArray[cam_no].BpuMfColorSpace23EnableFormat.Valid(false);
            }

            tmp = (new_ver == true) ? GetBpuMfEnableColorSpace(MultiFormat2StatusType.MF2_OUTPUT23_STATUS) : null;
            if (tmp != null)
            {
                CnaMultiFormatArrayValue temp = this.CnaValueArray[cam_no].BpuMfColorSpace24EnableFormat;
                temp.m_value = tmp;
                temp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfColorSpace24EnableFormat = temp;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfColorSpace24EnableFormat = this.CnaValueArray[cam_no].BpuMfColorSpace24EnableFormat.Valid(false);
            }

            // OUTPUT24 fills slot 25. The array stored in the slot is the one the getter returned,
            // assigned without any copy being made here.
            tmp = (new_ver == true) ? GetBpuMfEnableColorSpace(MultiFormat2StatusType.MF2_OUTPUT24_STATUS) : null;
            if (tmp != null)
            {
                CnaMultiFormatArrayValue temp = this.CnaValueArray[cam_no].BpuMfColorSpace25EnableFormat;
                temp.m_value = tmp;
                temp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfColorSpace25EnableFormat = temp;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfColorSpace25EnableFormat = this.CnaValueArray[cam_no].BpuMfColorSpace25EnableFormat.Valid(false);
            }

            tmp = (new_ver == true) ? GetBpuMfEnableColorSpace(MultiFormat2StatusType.MF2_OUTPUT25_STATUS) : null;
            if (tmp != null)
            {
                CnaMultiFormatArrayValue temp = this.CnaValueArray[cam_no].BpuMfColorSpace26EnableFormat;
                temp.m_value = tmp;
                temp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfColorSpace26EnableFormat = temp;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfColorSpace26EnableFormat = this.CnaValueArray[cam_no].BpuMfColorSpace26EnableFormat.Valid(false);
            }

            tmp = (new_ver == true) ? GetBpuMfEnableColorSpace(MultiFormat2StatusType.MF2_OUTPUT26_STATUS) : null;
            if (tmp != null)
            {
                CnaMultiFormatArrayValue temp = this.CnaValueArray[cam_no].BpuMfColorSpace27EnableFormat;
                temp.m_value = tmp;
                temp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfColorSpace27EnableFormat = temp;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfColorSpace27EnableFormat = this.CnaValueArray[cam_no].BpuMfColorSpace27EnableFormat.Valid(false);
            }

            tmp = (new_ver == true) ? GetBpuMfEnableColorSpace(MultiFormat2StatusType.MF2_OUTPUT27_STATUS) : null;
            if (tmp != null)
            {
                CnaMultiFormatArrayValue temp = this.CnaValueArray[cam_no].BpuMfColorSpace28EnableFormat;
                temp.m_value = tmp;
                temp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfColorSpace28EnableFormat = temp;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfColorSpace28EnableFormat = this.CnaValueArray[cam_no].BpuMfColorSpace28EnableFormat.Valid(false);
            }

            tmp = (new_ver == true) ? GetBpuMfEnableColorSpace(MultiFormat2StatusType.MF2_OUTPUT28_STATUS) : null;
            if (tmp != null)
            {
                CnaMultiFormatArrayValue temp = this.CnaValueArray[cam_no].BpuMfColorSpace29EnableFormat;
                temp.m_value = tmp;
                temp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfColorSpace29EnableFormat = temp;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfColorSpace29EnableFormat = this.CnaValueArray[cam_no].BpuMfColorSpace29EnableFormat.Valid(false);
            }

            tmp = (new_ver == true) ? GetBpuMfEnableColorSpace(MultiFormat2StatusType.MF2_OUTPUT29_STATUS) : null;
            if (tmp != null)
            {
                CnaMultiFormatArrayValue temp = this.CnaValueArray[cam_no].BpuMfColorSpace30EnableFormat;
                temp.m_value = tmp;
                temp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfColorSpace30EnableFormat = temp;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfColorSpace30EnableFormat = this.CnaValueArray[cam_no].BpuMfColorSpace30EnableFormat.Valid(false);
            }

            // OUTPUT30 fills slot 31. Only the two blocks after this one remain before the method
            // ends.
            tmp = (new_ver == true) ? GetBpuMfEnableColorSpace(MultiFormat2StatusType.MF2_OUTPUT30_STATUS) : null;
            if (tmp != null)
            {
                CnaMultiFormatArrayValue temp = this.CnaValueArray[cam_no].BpuMfColorSpace31EnableFormat;
                temp.m_value = tmp;
                temp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfColorSpace31EnableFormat = temp;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfColorSpace31EnableFormat = this.CnaValueArray[cam_no].BpuMfColorSpace31EnableFormat.Valid(false);
            }

            tmp = (new_ver == true) ? GetBpuMfEnableColorSpace(MultiFormat2StatusType.MF2_OUTPUT31_STATUS) : null;
            if (tmp != null)
            {
                CnaMultiFormatArrayValue temp = this.CnaValueArray[cam_no].BpuMfColorSpace32EnableFormat;
                temp.m_value = tmp;
                temp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfColorSpace32EnableFormat = temp;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfColorSpace32EnableFormat = this.CnaValueArray[cam_no].BpuMfColorSpace32EnableFormat.Valid(false);
            }

            // This is the last pair: OUTPUT32 fills slot 33, the highest slot written. More
            // outputs would need a new block and a slot 34 that this code does not write.
            tmp = (new_ver == true) ? GetBpuMfEnableColorSpace(MultiFormat2StatusType.MF2_OUTPUT32_STATUS) : null;
            if (tmp != null)
            {
                CnaMultiFormatArrayValue temp = this.CnaValueArray[cam_no].BpuMfColorSpace33EnableFormat;
                temp.m_value = tmp;
                temp.m_valid = true;
                this.CnaValueArray[cam_no].BpuMfColorSpace33EnableFormat = temp;
            }
            else
            {
                this.CnaValueArray[cam_no].BpuMfColorSpace33EnableFormat = this.CnaValueArray[cam_no].BpuMfColorSpace33EnableFormat.Valid(false);
            }
        }

        /// <summary>
        /// Builds one entry per signal-source position of a MultiFormat2StatusType. Each entry
        /// holds the position number, the name looked up for that position and an unknown
        /// permission. A type argument of any other runtime type yields no entries, and so null.
        /// For example, with a count of 3 the result has entries numbered 0, 1 and 2, each named by
        /// the lookup for that number.
        /// </summary>
        private MultiFormatValue[] GetBpuMfEnableSignalSource(object type)
        {
            // The entries are collected in a list because they are added one at a time. The list
            // is turned into an array only when at least one entry exists.
            System.Collections.Generic.List<MultiFormatValue> mfValue = new System.Collections.Generic.List<MultiFormatValue>();

            // This is an exact runtime-type comparison on the boxed argument. An int or another
            // enum holding the same numeric value does not match, so it produces no entries. The
            // argument must not be null, because GetType is called on it directly.
            if (type.GetType() == typeof(MultiFormat2StatusType))
            {
                // The count is fetched once before the loop. A count of zero or below means the
                // loop never runs, which leads to the null return below.
                int count = GetNumOfBpuSignalSourceStatus((MultiFormat2StatusType)type);
                // The positions run from 0 to count - 1, and the name lookup below receives the
                // same zero-based index.
                for (int cnt = 0; cnt < count; cnt++)
                {
                    MultiFormatValue m = new MultiFormatValue();
                    // The stored number is the loop index itself, so each entry's number matches
                    // the position its name was looked up for.
                    m.m_num = cnt;
                    // The name is looked up per position. The cast is safe here because the type
                    // check above has already passed.
                    m.m_name = GetBpuSignalSourceStatusName((MultiFormat2StatusType)type, cnt);
                    // The permission is always left unknown; this method never queries it.
                    m.m_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
                    mfValue.Add(m);
                }
            }

            // A count of zero here covers both an unsupported argument type and a status with no
            // positions.
            if (mfValue.Count() > 0)
            {
                // A new array is built from the list, so the caller gets its own array in index
                // order.
                return mfValue.ToArray();
            }
            else
            {
                // Callers get null, not an empty array, when there is nothing to list, and must
                // test for null before using the result.
                return null;
            }
        }
    }
}
