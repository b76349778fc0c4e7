/*
 * Refreshes, for one camera entry in CnaValueArray, the 33 BPU multi-format signal-source
 * enable-format slots. UpdateBpuMfEnableSignalSource walks the slots in a fixed order. Slot 1 is
 * filled from the camera-transmit status, and each later slot N from output status N-1, through
 * GetBpuMfEnableSignalSource. When new_ver is false or a lookup returns null, that slot's stored
 * entry is passed through Valid(false) and written back instead. Each slot is read from the entry,
 * changed and assigned back through its own property.
 */
using System.Xml.Serialization;

using System.Windows;
using System.Windows.Ink;
using System.Windows.Controls;

using System.ComponentModel;

using System.Runtime.CompilerServices;

using System.Xml.Schema;

namespace Telririx.Common.CnaClassLibrary
{
	#region CNA Class
	public partial class Cnalib : INotifyPropertyChanged
	{
		/// <summary>
		/// cam_no selects the entry in CnaValueArray and is used as an index with no range check
		/// here, so an out-of-range value makes the first slot's access throw before any slot is
		/// assigned. new_ver gates every lookup: when it is false, GetBpuMfEnableSignalSource is
		/// never called and all 33 slots take the Valid(false) path. The slots are handled one
		/// after another and independently. A null for MF2_OUTPUT3_STATUS, for example, sends only
		/// slot 4 through Valid(false), while slots 3 and 5 still take fresh arrays.
		/// </summary>
		private void UpdateBpuMfEnableSignalSource(int cam_no, bool new_ver)
		{
			// Shared by every block below and overwritten at the start of each one, so a result
			// from one status type never carries into the next slot.
			MultiFormatValue[] mf_value = null;

			// Slot 1 is the only slot fed by the camera-transmit status rather than an output
			// status. That is why the output numbering below runs one behind the slot numbering.
			mf_value = new_ver ? GetBpuMfEnableSignalSource(MultiFormat2StatusType.MF2_CAMERA_TRANSMIT)	: null;
			// Only a null check guards the result, so an empty but non-null array still counts as
			// present and is stored with the valid flag set.
			if (null != mf_value) {
				// The current entry is read, its array and flag are replaced, and it is then
				// assigned back through the property. If CnaMultiFormatArrayValue is a value type,
				// the local is a copy, so dropping the write-back would leave the stored slot
				// unchanged.
				CnaMultiFormatArrayValue value = CnaValueArray[cam_no].BpuMfSignalSource1EnableFormat;
				value.m_value = mf_value;
				// The flag is set together with the new array, so a slot that was earlier marked
				// through Valid(false) becomes valid again as soon as a non-null array arrives.
				value.m_valid = true;
				CnaValueArray[cam_no].BpuMfSignalSource1EnableFormat = value;
			}
			else {
				// Unlike the branch above, m_value is not set here; the existing entry goes
				// through Valid(false) and its result is stored, so what happens to the old array
				// is up to Valid.
				CnaValueArray[cam_no].BpuMfSignalSource1EnableFormat = CnaValueArray[cam_no].BpuMfSignalSource1EnableFormat.Valid(false);
			}

			// Slot 2 takes output status 1, and from here on slot N takes MF2_OUTPUT(N-1)_STATUS:
			// slot 2 gets OUTPUT1, slot 10 gets OUTPUT9, slot 33 gets OUTPUT32.
			mf_value = new_ver ? GetBpuMfEnableSignalSource(MultiFormat2StatusType.MF2_OUTPUT1_STATUS)		: null;
			if (null != mf_value) {
				CnaMultiFormatArrayValue value = CnaValueArray[cam_no].BpuMfSignalSource2EnableFormat;
				value.m_value = mf_value;
				value.m_valid = true;
				CnaValueArray[cam_no].BpuMfSignalSource2EnableFormat = value;
			}
			else {
				CnaValueArray[cam_no].BpuMfSignalSource2EnableFormat = CnaValueArray[cam_no].BpuMfSignalSource2EnableFormat.Valid(false);
			}

			// Slot 3 takes output status 2 with the same read, set and write-back steps as slot 1.
			mf_value = new_ver ? GetBpuMfEnableSignalSource(MultiFormat2StatusType.MF2_OUTPUT2_STATUS)		: null;
			if (null != mf_value) {
				CnaMultiFormatArrayValue value = CnaValueArray[cam_no].BpuMfSignalSource3EnableFormat;
				value.m_value = mf_value;
				value.m_valid = true;
				CnaValueArray[cam_no].BpuMfSignalSource3EnableFormat = value;
			}
			else {
				CnaValueArray[cam_no].BpuMfSignalSource3EnableFormat = CnaValueArray[cam_no].BpuMfSignalSource3EnableFormat.Valid(false);
			}

			// Slot 4 takes output status 3; a null here marks only this slot and the following
			// blocks still run.
			mf_value = new_ver ? GetBpuMfEnableSignalSource(MultiFormat2StatusType.MF2_OUTPUT3_STATUS)		: null;
			if (null != mf_value) {
				CnaMultiFormatArrayValue value = CnaValueArray[cam_no].BpuMfSignalSource4EnableFormat;
				value.m_value = mf_value;
				value.m_valid = true;
				CnaValueArray[cam_no].BpuMfSignalSource4EnableFormat = value;
			}
			else {
				CnaValueArray[cam_no].BpuMfSignalSource4EnableFormat = CnaValueArray[cam_no].BpuMfSignalSource4EnableFormat.Valid(false);
			}

			// Slot 5 takes output status 4.
			mf_value = new_ver ? GetBpuMfEnableSignalSource(MultiFormat2StatusType.MF2_OUTPUT4_STATUS)		: null;
			if (null != mf_value) {
				CnaMultiFormatArrayValue value = CnaValueArray[cam_no].BpuMfSignalSource5EnableFormat;
				value.m_value = mf_value;
				value.m_valid = true;
				CnaValueArray[cam_no].BpuMfSignalSource5EnableFormat = value;
			}
			else {
				CnaValueArray[cam_no].BpuMfSignalSource5EnableFormat = CnaValueArray[cam_no].BpuMfSignalSource5EnableFormat.Valid(false);
			}

			// Slot 6 takes output status 5.
			mf_value = new_ver ? GetBpuMfEnableSignalSource(MultiFormat2StatusType.MF2_OUTPUT5_STATUS)		: null;
			if (null != mf_value) {
				CnaMultiFormatArrayValue value = CnaValueArray[cam_no].BpuMfSignalSource6EnableFormat;
				value.m_value = mf_value;
				value.m_valid = true;
				CnaValueArray[cam_no].BpuMfSignalSource6EnableFormat = value;
			}
			else {
				CnaValueArray[cam_no].BpuMfSignalSource6EnableFormat = CnaValueArray[cam_no].BpuMfSignalSource6EnableFormat.Valid(false);
			}

			// Slot 7 takes output status 6.
			mf_value = new_ver ? GetBpuMfEnableSignalSource(MultiFormat2StatusType.MF2_OUTPUT6_STATUS)		: null;
			if (null != mf_value) {
				CnaMultiFormatArrayValue value = CnaValueArray[cam_no].BpuMfSignalSource7EnableFormat;
				value.m_value = mf_value;
				value.m_valid = true;
				CnaValueArray[cam_no].BpuMfSignalSource7EnableFormat = value;
			}
			else {
				CnaValueArray[cam_no].BpuMfSignalSource7EnableFormat = CnaValueArray[cam_no].BpuMfSignalSource7EnableFormat.Valid(false);
			}

			// Slot 8 takes output status 7. When changing the pattern, each block must keep its
			// status type paired with the slot one number higher, or arrays would land in the
			// wrong slot.
			mf_value = new_ver ? GetBpuMfEnableSignalSource(MultiFormat2StatusType.MF2_OUTPUT7_STATUS)		: null;
			if (null != mf_value) {
				CnaMultiFormatArrayValue value = CnaValueArray[cam_no].BpuMfSignalSource8EnableFormat;
				value.m_value = mf_value;
				value.m_valid = true;
				CnaValueArray[cam_no].BpuMfSignalSource8EnableFormat = value;
			}
			else {
				CnaValueArray[cam_no].BpuMfSignalSource8EnableFormat = CnaValueArray[cam_no].BpuMfSignalSource8EnableFormat.Valid(false);
			}

			// Slot 9 takes output status 8.
			mf_value = new_ver ? GetBpuMfEnableSignalSource(MultiFormat2StatusType.MF2_OUTPUT8_STATUS)		: null;
			if (null != mf_value) {
				CnaMultiFormatArrayValue value = CnaValueArray[cam_no].BpuMfSignalSource9EnableFormat;
				value.m_value = mf_value;
				value.m_valid = true;
				CnaValueArray[cam_no].BpuMfSignalSource9EnableFormat = value;
			}
			else {
				CnaValueArray[cam_no].BpuMfSignalSource9EnableFormat = CnaValueArray[cam_no].BpuMfSignalSource9EnableFormat.Valid(false);
			}

			// Slot 10 takes output status 9; here the slot number gains a digit while the status
			// number does not, an easy place to mis-pair them.
			mf_value = new_ver ? GetBpuMfEnableSignalSource(MultiFormat2StatusType.MF2_OUTPUT9_STATUS)		: null;
			if (null != mf_value) {
				CnaMultiFormatArrayValue value = CnaValueArray[cam_no].BpuMfSignalSource10EnableFormat;
				value.m_value = mf_value;
				value.m_valid = true;
				CnaValueArray[cam_no].BpuMfSignalSource10EnableFormat = value;
			}
			else {
				CnaValueArray[cam_no].BpuMfSignalSource10EnableFormat = CnaValueArray[cam_no].BpuMfSignalSource10EnableFormat.Valid(false);
			}

			// Slot 11 takes output status 10.
			mf_value = new_ver ? GetBpuMfEnableSignalSource(MultiFormat2StatusType.MF2_OUTPUT10_STATUS)		: null;
			if (null != mf_value) {
				CnaMultiFormatArrayValue value = CnaValueArray[cam_no].BpuMfSignalSource11EnableFormat;
				value.m_value = mf_value;
				value.m_valid = true;
				CnaValueArray[cam_no].BpuMfSignalSource11EnableFormat = value;
			}
			else {
				CnaValueArray[cam_no].BpuMfSignalSource11EnableFormat = CnaValueArray[cam_no].BpuMfSignalSource11EnableFormat.Valid(false);
			}

			// Slot 12 takes output status 11.
			mf_value = new_ver ? GetBpuMfEnableSignalSource(MultiFormat2StatusType.MF2_OUTPUT11_STATUS)		: null;
			if (null != mf_value) {
				CnaMultiFormatArrayValue value = CnaValueArray[cam_no].BpuMfSignalSource12EnableFormat;
				value.m_value = mf_value;
				value.m_valid = true;
				CnaValueArray[cam_no].BpuMfSignalSource12EnableFormat = value;
			}
			else {
				CnaValueArray[cam_no].BpuMfSignalSource12EnableFormat = CnaValueArray[cam_no].BpuMfSignalSource12EnableFormat.Valid(false);
			}

			// Slot 13 takes output status 12.
			mf_value = new_ver ? GetBpuMfEnableSignalSource(MultiFormat2StatusType.MF2_OUTPUT12_STATUS)		: null;
			if (null != mf_value) {
				CnaMultiFormatArrayValue value = CnaValueArray[cam_no].BpuMfSignalSource13EnableFormat;
				value.m_value = mf_value;
				value.m_valid = true;
				CnaValueArray[cam_no].BpuMfSignalSource13EnableFormat = value;
			}
			else {
				CnaValueArray[cam_no].BpuMfSignalSource13EnableFormat = CnaValueArray[cam_no].BpuMfSignalSource13EnableFormat.Valid(false);
			}

			// Slot 14 takes output status 13.
			mf_value = new_ver ? GetBpuMfEnableSignalSource(MultiFormat2StatusType.MF2_OUTPUT13_STATUS)		: null;
			if (null != mf_value) {
				CnaMultiFormatArrayValue value = CnaValueArray[cam_no].BpuMfSignalSource14EnableFormat;
				value.m_value = mf_value;
				value.m_valid = true;
				CnaValueArray[cam_no].BpuMfSignalSource14EnableFormat = value;
			}
			else {
				CnaValueArray[cam_no].BpuMfSignalSource14EnableFormat = CnaValueArray[cam_no].BpuMfSignalSource14EnableFormat.Valid(false);
			}

			// Slot 15 takes output status 14.
			mf_value = new_ver ? GetBpuMfEnableSignalSource(MultiFormat2StatusType.MF2_OUTPUT14_STATUS)		: null;
			if (null != mf_value) {
				CnaMultiFormatArrayValue value = CnaValueArray[cam_no].BpuMfSignalSource15EnableFormat;
				value.m_value = mf_value;
				value.m_valid = true;
				CnaValueArray[cam_no].BpuMfSignalSource15EnableFormat = value;
			}
			else {
				CnaValueArray[cam_no].BpuMfSignalSource15EnableFormat = CnaValueArray[cam_no].BpuMfSignalSource15EnableFormat.Valid(false);
			}

			// Slot 16 takes output status 15.
			mf_value = new_ver ? GetBpuMfEnableSignalSource(MultiFormat2StatusType.MF2_OUTPUT15_STATUS)		: null;
			if (null != mf_value) {
				CnaMultiFormatArrayValue value = CnaValueArray[cam_no].BpuMfSignalSource16EnableFormat;
				value.m_value = mf_value;
				value.m_valid = true;
				CnaValueArray[cam_no].BpuMfSignalSource16EnableFormat = value;
			}
			else {
				CnaValueArray[cam_no].BpuMfSignalSource16EnableFormat = CnaValueArray[cam_no].BpuMfSignalSource16EnableFormat.Valid(false);
			}

			// Slot 17 takes output status 16, the midpoint of the 32 output statuses.
			mf_value = new_ver ? GetBpuMfEnableSignalSource(MultiFormat2StatusType.MF2_OUTPUT16_STATUS)		: null;
			if (null != mf_value) {
				CnaMultiFormatArrayValue value = CnaValueArray[cam_no].BpuMfSignalSource17EnableFormat;
				value.m_value = mf_value;
				value.m_valid = true;
				CnaValueArray[cam_no].BpuMfSignalSource17EnableFormat = value;
			}
			else {
				CnaValueArray[cam_no].BpuMfSignalSource17EnableFormat = CnaValueArray[cam_no].BpuMfSignalSource17EnableFormat.Valid(false);
			}

			// Slot 18 takes output status 17.
			mf_value = new_ver ? GetBpuMfEnableSignalSource(MultiFormat2StatusType.MF2_OUTPUT17_STATUS)		: null;
			if (null != mf_value) {
				CnaMultiFormatArrayValue value = CnaValueArray[cam_no].BpuMfSignalSource18EnableFormat;
				value.m_value = mf_value;
				value.m_valid = true;
				CnaValueArray[cam_no].BpuMfSignalSource18EnableFormat = value;
			}
			else {
				CnaValueArray[cam_no].BpuMfSignalSource18EnableFormat = CnaValueArray[cam_no].BpuMfSignalSource18EnableFormat.Valid(false);
			}

			// Slot 19 takes output status 18.
			mf_value = new_ver ? GetBpuMfEnableSignalSource(MultiFormat2StatusType.MF2_OUTPUT18_STATUS)		: null;
			if (null != mf_value) {
				CnaMultiFormatArrayValue value = CnaValueArray[cam_no].BpuMfSignalSource19EnableFormat;
				value.m_value = mf_value;
				value.m_valid = true;
				CnaValueArray[cam_no].BpuMfSignalSource19EnableFormat = value;
			}
			else {
				CnaValueArray[cam_no].BpuMfSignalSource19EnableFormat = CnaValueArray[cam_no].BpuMfSignalSource19EnableFormat.Valid(false);
			}

			// Slot 20 takes output status 19.
			mf_value = new_ver ? GetBpuMfEnableSignalSource(MultiFormat2StatusType.MF2_OUTPUT19_STATUS)		: null;
			if (null != mf_value) {
				CnaMultiFormatArrayValue value = CnaValueArray[cam_no].BpuMfSignalSource20EnableFormat;
				value.m_value = mf_value;
				value.m_valid = true;
				CnaValueArray[cam_no].BpuMfSignalSource20EnableFormat = value;
			}
			else {
				CnaValueArray[cam_no].BpuMfSignalSource20EnableFormat = CnaValueArray[cam_no].BpuMfSignalSource20EnableFormat.Valid(false);
			}

			// Slot 21 takes output status 20.
			mf_value = new_ver ? GetBpuMfEnableSignalSource(MultiFormat2StatusType.MF2_OUTPUT20_STATUS)		: null;
			if (null != mf_value) {
				CnaMultiFormatArrayValue value = CnaValueArray[cam_no].BpuMfSignalSource21EnableFormat;
				value.m_value = mf_value;
				value.m_valid = true;
				CnaValueArray[cam_no].BpuMfSignalSource21EnableFormat = value;
			}
			else {
				CnaValueArray[cam_no].BpuMfSignalSource21EnableFormat = CnaValueArray[cam_no].BpuMfSignalSource21EnableFormat.Valid(false);
			}

			// Slot 22 takes output status 21.
			mf_value = new_ver ? GetBpuMfEnableSignalSource(MultiFormat2StatusType.MF2_OUTPUT21_STATUS)		: null;
			if (null != mf_value) {
				CnaMultiFormatArrayValue value = CnaValueArray[cam_no].BpuMfSignalSource22EnableFormat;
				value.m_value = mf_value;
				value.m_valid = true;
				CnaValueArray[cam_no].BpuMfSignalSource22EnableFormat = value;
			}
			else {
				CnaValueArray[cam_no].BpuMfSignalSource22EnableFormat = CnaValueArray[cam_no].BpuMfSignalSource22EnableFormat.Valid(false);
			}

			// Slot 23 takes output status 22.
			mf_value = new_ver ? GetBpuMfEnableSignalSource(MultiFormat2StatusType.MF2_OUTPUT22_STATUS)		: null;
			if (null != mf_value) {
				CnaMultiFormatArrayValue value = CnaValueArray[cam_no].BpuMfSignalSource23EnableFormat;
				value.m_value = mf_value;
				value.m_valid = true;
				CnaValueArray[cam_no].BpuMfSignalSource23EnableFormat = value;
			}
			else {
				CnaValueArray[cam_no].BpuMfSignalSource23EnableFormat = CnaValueArray[cam_no].BpuMfSignalSource23EnableFormat.Valid(false);
			}

			// Slot 24 takes output status 23.
			mf_value = new_ver ? GetBpuMfEnableSignalSource(MultiFormat2StatusType.MF2_OUTPUT23_STATUS)		: null;
			if (null != mf_value) {
				CnaMultiFormatArrayValue value = CnaValueArray[cam_no].BpuMfSignalSource24EnableFormat;
				value.m_value = mf_value;
				value.m_valid = true;
				CnaValueArray[cam_no].BpuMfSignalSource24EnableFormat = value;
			}
			else {
				CnaValueArray[cam_no].BpuMfSignalSource24EnableFormat = CnaValueArray[cam_no].BpuMfSignalSource24EnableFormat.Valid(false);
			}

			// Slot 25 takes output status 24.
			mf_value = new_ver ? GetBpuMfEnableSignalSource(MultiFormat2StatusType.MF2_OUTPUT24_STATUS)		: null;
			if (null != mf_value) {
				CnaMultiFormatArrayValue value = CnaValueArray[cam_no].BpuMfSignalSource25EnableFormat;
				value.m_value = mf_value;
				value.m_valid = true;
				CnaValueArray[cam_no].BpuMfSignalSource25EnableFormat = value;
			}
			else {
				CnaValueArray[cam_no].BpuMfSignalSource25EnableFormat = CnaValueArray[cam_no].BpuMfSignalSource25EnableFormat.Valid(false);
			}

			// Slot 26 takes output status 25.
			mf_value = new_ver ? GetBpuMfEnableSignalSource(MultiFormat2StatusType.MF2_OUTPUT25_STATUS)		: null;
			if (null != mf_value) {
				CnaMultiFormatArrayValue value = CnaValueArray[cam_no].BpuMfSignalSource26EnableFormat;
				value.m_value = mf_value;
				value.m_valid = true;
				CnaValueArray[cam_no].BpuMfSignalSource26EnableFormat = value;
			}
			else {
				CnaValueArray[cam_no].BpuMfSignalSource26EnableFormat = CnaValueArray[cam_no].BpuMfSignalSource26EnableFormat.Valid(false);
			}

			// Slot 27 takes output status 26.
			mf_value = new_ver ? GetBpuMfEnableSignalSource(MultiFormat2StatusType.MF2_OUTPUT26_STATUS)		: null;
			if (null != mf_value) {
				CnaMultiFormatArrayValue value = CnaValueArray[cam_no].BpuMfSignalSource27EnableFormat;
				value.m_value = mf_value;
				value.m_valid = true;
				CnaValueArray[cam_no].BpuMfSignalSource27EnableFormat = value;
			}
			else {
				CnaValueArray[cam_no].BpuMfSignalSource27EnableFormat = CnaValueArray[cam_no].BpuMfSignalSource27EnableFormat.Valid(false);
			}

			// Slot 28 takes output status 27.
			mf_value = new_ver ? GetBpuMfEnableSignalSource(MultiFormat2StatusType.MF2_OUTPUT27_STATUS)		: null;
			if (null != mf_value) {
				CnaMultiFormatArrayValue value = CnaValueArray[cam_no].BpuMfSignalSource28EnableFormat;
				value.m_value = mf_value;
				value.m_valid = true;
				CnaValueArray[cam_no].BpuMfSignalSource28EnableFormat = value;
			}
			else {
				CnaValueArray[cam_no].BpuMfSignalSource28EnableFormat = CnaValueArray[cam_no].BpuMfSignalSource28EnableFormat.Valid(false);
			}

			// Slot 29 takes output status 28.
			mf_value = new_ver ? GetBpuMfEnableSignalSource(MultiFormat2StatusType.MF2_OUTPUT28_STATUS)		: null;
			if (null != mf_value) {
				CnaMultiFormatArrayValue value = CnaValueArray[cam_no].BpuMfSignalSource29EnableFormat;
				value.m_value = mf_value;
				value.m_valid = true;
				CnaValueArray[cam_no].BpuMfSignalSource29EnableFormat = value;
			}
			else {
				CnaValueArray[cam_no].BpuMfSignalSource29EnableFormat = CnaValueArray[cam_no].BpuMfSignalSource29EnableFormat.Valid(false);
			}

			// Slot 30 takes output status 29.
			mf_value = new_ver ? GetBpuMfEnableSignalSource(MultiFormat2StatusType.MF2_OUTPUT29_STATUS)		: null;
			if (null != mf_value) {
				CnaMultiFormatArrayValue value = CnaValueArray[cam_no].BpuMfSignalSource30EnableFormat;
				value.m_value = mf_value;
				value.m_valid = true;
				CnaValueArray[cam_no].BpuMfSignalSource30EnableFormat = value;
			}
			else {
				CnaValueArray[cam_no].BpuMfSignalSource30EnableFormat = CnaValueArray[cam_no].BpuMfSignalSource30EnableFormat.Valid(false);
			}

			// Slot 31 takes output status 30.
			mf_value = new_ver ? GetBpuMfEnableSignalSource(MultiFormat2StatusType.MF2_OUTPUT30_STATUS)		: null;
			if (null != mf_value) {
				CnaMultiFormatArrayValue value = CnaValueArray[cam_no].BpuMfSignalSource31EnableFormat;
				value.m_value = mf_value;
				value.m_valid = true;
				CnaValueArray[cam_no].BpuMfSignalSource31EnableFormat = value;
			}
			else {
				CnaValueArray[cam_no].BpuMfSignalSource31EnableFormat = CnaValueArray[cam_no].BpuMfSignalSource31EnableFormat.Valid(false);
			}

			// Slot 32 takes output status 31.
			mf_value = new_ver ? GetBpuMfEnableSignalSource(MultiFormat2StatusType.MF2_OUTPUT31_STATUS)		: null;
			if (null != mf_value) {
				CnaMultiFormatArrayValue value = CnaValueArray[cam_no].BpuMfSignalSource32EnableFormat;
				value.m_value = mf_value;
				value.m_valid = true;
				CnaValueArray[cam_no].BpuMfSignalSource32EnableFormat = value;
			}
			else {
				CnaValueArray[cam_no].BpuMfSignalSource32EnableFormat = CnaValueArray[cam_no].BpuMfSignalSource32EnableFormat.Valid(false);
			}

			// Slot 33, the last, takes output status 32. With slot 1 on the camera-transmit
			// status, that gives 1 + 32 = 33 lookups per call when new_ver is true.
			mf_value = new_ver ? GetBpuMfEnableSignalSource(MultiFormat2StatusType.MF2_OUTPUT32_STATUS)		: null;
			if (null != mf_value) {
				CnaMultiFormatArrayValue value = CnaValueArray[cam_no].BpuMfSignalSource33EnableFormat;
				value.m_value = mf_value;
				value.m_valid = true;
				CnaValueArray[cam_no].BpuMfSignalSource33EnableFormat = value;
			}
			else {
				// As in every else branch, the slot's earlier array is not replaced here; only the
				// result of Valid(false) is stored back.
				CnaValueArray[cam_no].BpuMfSignalSource33EnableFormat = CnaValueArray[cam_no].BpuMfSignalSource33EnableFormat.Valid(false);
			}
		}
	}
	#endregion
}
