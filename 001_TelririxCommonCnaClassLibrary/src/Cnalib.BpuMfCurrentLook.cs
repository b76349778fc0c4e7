/*
 * Refreshes the current multi-format look for one camera's entry in CnaValueArray. It covers the
 * camera-transmit status and output statuses 1 through 32, and writes each to its own
 * BpuMfLookNCurrentFormat slot, 33 slots in all. For each slot it asks GetBpuLookStatus for a
 * number and passes that number to GetBpuLookStatusName. Only a non-empty name makes the slot
 * valid with that number and name; otherwise the slot is replaced by its own Valid(false) result.
 * When new_ver is false, no query is made and every slot goes through Valid(false). The blocks run
 * one after another, and no block reads another block's result.
 */
using System;
using System.ComponentModel;

namespace Telririx.Common.CnaClassLibrary
{
	public partial class Cnalib : INotifyPropertyChanged
	{
		/// <summary>
		/// cam_no only picks the CnaValueArray element that is written, and it must be a valid
		/// index into it. It is not passed to either query, so the looks stored are whatever the
		/// two Get methods report at call time. With new_ver false the method performs 33
		/// Valid(false) replacements and nothing else. With new_ver true it makes 66 calls, a
		/// number lookup and a name lookup per slot, in fixed order from Look1 to Look33.
		/// </summary>
		private void UpdateBpuMfCurrentLook(int cam_no, bool new_ver)
		{
			// ROLA & BPU_MF '14/06/15 MF2_CAMERA_TRANSMIT
			int mf_tx_num = -1;

			// The empty name is both the default and the only signal for an invalid slot. It stays
			// empty when new_ver is false. The later test also treats a null name from
			// GetBpuLookStatusName as invalid.
			string mf_tx_name = string.Empty;
			// No statement in this method assigns any of the permission locals. Every slot that
			// becomes valid is therefore written with MF_PL_UNKNOWN, the value set here.
			MultiFormatPermissionLevel mf_tx_pl = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
			
			// The new_ver test is repeated in each of the 33 blocks, but all of them read the same
			// parameter. Within one call, either every block queries or none does.
			if (new_ver) // '15/03/25
			{
				// The name lookup on the next line takes this number, so the two calls must stay
				// in this order. Swapped, the name lookup would receive the initial -1.
				mf_tx_num = GetBpuLookStatus(MultiFormat2StatusType.MF2_CAMERA_TRANSMIT); // get current number
				mf_tx_name = GetBpuLookStatusName(MultiFormat2StatusType.MF2_CAMERA_TRANSMIT, mf_tx_num); // get current look name
            }

			// Validity rests on the name alone. A slot is stored as valid with any number, even
			// -1, if a name came back. A number that yields no name is discarded.
			if (!String.IsNullOrEmpty(mf_tx_name))
			{
				// The slot is copied into u, edited, then assigned back at the end of this branch.
				// If the slot's type is a value type, the edits to u reach CnaValueArray only
				// through that final assignment.
				var u = CnaValueArray[cam_no].BpuMfLook1CurrentFormat;
				u.m_value.m_num = mf_tx_num;
				u.m_value.m_name = mf_tx_name;
				// mf_tx_pl is still MF_PL_UNKNOWN here, so this overwrites whatever permission the
				// slot held before. Fields of the slot not set in this branch keep their previous
				// contents.
				u.m_value.m_permission = mf_tx_pl;
				u.m_valid = true;
				// Without this write-back, a value-type slot would keep its old number, name and
				// validity even though a name was found.
				CnaValueArray[cam_no].BpuMfLook1CurrentFormat = u;
			}
			else
			{
				// Valid(false) is called on the slot's current value, and its result replaces the
				// slot. The number and name just read are not stored on this path.
				CnaValueArray[cam_no].BpuMfLook1CurrentFormat = CnaValueArray[cam_no].BpuMfLook1CurrentFormat.Valid(false);
			}

			// ROLA & BPU_MF '14/06/15 MF2_OUTPUT1_STATUS
			int mf_0_num = -1;

			// The output blocks follow one naming offset: MF2_OUTPUTn_STATUS uses locals mf_(n-1)
			// and copy u(n+1), and writes BpuMfLook(n+1)CurrentFormat. For example, OUTPUT1 uses
			// mf_0, u2 and Look2, while the transmit block above used Look1.
			string mf_0_name = string.Empty;
			MultiFormatPermissionLevel mf_0_pl = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
			
			if (new_ver) // '15/03/25
			{
				mf_0_num = GetBpuLookStatus(MultiFormat2StatusType.MF2_OUTPUT1_STATUS); // get current number
				// The number passed here is mf_0_num, just read for output 1, not the transmit
				// block's mf_tx_num. Each block names only the number it read itself.
				mf_0_name = GetBpuLookStatusName(MultiFormat2StatusType.MF2_OUTPUT1_STATUS, mf_0_num); // get current look name
            }

			if (!String.IsNullOrEmpty(mf_0_name))
			{
				// Only BpuMfLook2CurrentFormat is touched in this branch. Pairing the wrong status
				// type, locals or slot while editing a block would put one output's look into
				// another output's slot.
				var u2 = CnaValueArray[cam_no].BpuMfLook2CurrentFormat;
				u2.m_value.m_num = mf_0_num;
				u2.m_value.m_name = mf_0_name;
				u2.m_value.m_permission = mf_0_pl;
				u2.m_valid = true;
				CnaValueArray[cam_no].BpuMfLook2CurrentFormat = u2;
			}
			else
			{
				CnaValueArray[cam_no].BpuMfLook2CurrentFormat = CnaValueArray[cam_no].BpuMfLook2CurrentFormat.Valid(false);
			}

			// ROLA & BPU_MF '14/06/15 MF2_OUTPUT2_STATUS
			int mf_1_num = -1;

			string mf_1_name = string.Empty;
			MultiFormatPermissionLevel mf_1_pl = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
			
			if (new_ver) // '15/03/25
			{
				mf_1_num = GetBpuLookStatus(MultiFormat2StatusType.MF2_OUTPUT2_STATUS); // get current number
				// Traced mapping: MF2_OUTPUT2_STATUS fills mf_1_num and mf_1_name, which go
				// through u3 into BpuMfLook3CurrentFormat. In every block the slot number is one
				// above the output number.
				mf_1_name = GetBpuLookStatusName(MultiFormat2StatusType.MF2_OUTPUT2_STATUS, mf_1_num); // get current look name
            }

			if (!String.IsNullOrEmpty(mf_1_name))
			{
				var u3 = CnaValueArray[cam_no].BpuMfLook3CurrentFormat;
				u3.m_value.m_num = mf_1_num;
				u3.m_value.m_name = mf_1_name;
				u3.m_value.m_permission = mf_1_pl;
				u3.m_valid = true;
				CnaValueArray[cam_no].BpuMfLook3CurrentFormat = u3;
			}
			else
			{
				CnaValueArray[cam_no].BpuMfLook3CurrentFormat = CnaValueArray[cam_no].BpuMfLook3CurrentFormat.Valid(false);
			}

			// ROLA & BPU_MF '14/06/15 MF2_OUTPUT3_STATUS
			int mf_2_num = -1;
			string mf_2_name = string.Empty;
			MultiFormatPermissionLevel mf_2_pl = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
			
			if (new_ver) // '15/03/25
			{
				mf_2_num = GetBpuLookStatus(MultiFormat2StatusType.MF2_OUTPUT3_STATUS); // get current number
				mf_2_name = GetBpuLookStatusName(MultiFormat2StatusType.MF2_OUTPUT3_STATUS, mf_2_num); // get current look name
            }

			// Worked case: if GetBpuLookStatus reports 4 for output 3 and the name lookup for 4
			// returns a non-empty name, Look4 gets m_num 4, that name, MF_PL_UNKNOWN and m_valid
			// true.
			if (!String.IsNullOrEmpty(mf_2_name))
			{
				var u4 = CnaValueArray[cam_no].BpuMfLook4CurrentFormat;
				u4.m_value.m_num = mf_2_num;
				u4.m_value.m_name = mf_2_name;
				u4.m_value.m_permission = mf_2_pl;
				u4.m_valid = true;
				CnaValueArray[cam_no].BpuMfLook4CurrentFormat = u4;
			}
			else
			{
				// If the lookup for that number 4 instead returns an empty string, this branch
				// runs. The 4 is dropped, and Look4 becomes whatever Valid(false) returns.
				CnaValueArray[cam_no].BpuMfLook4CurrentFormat = CnaValueArray[cam_no].BpuMfLook4CurrentFormat.Valid(false);
			}

			// ROLA & BPU_MF '14/06/15 MF2_OUTPUT4_STATUS
			int mf_3_num = -1;

			string mf_3_name = string.Empty;
			MultiFormatPermissionLevel mf_3_pl = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
			
			if (new_ver) // '15/03/25
			{
				mf_3_num = GetBpuLookStatus(MultiFormat2StatusType.MF2_OUTPUT4_STATUS); // get current number
				mf_3_name = GetBpuLookStatusName(MultiFormat2StatusType.MF2_OUTPUT4_STATUS, mf_3_num); // get current look name
            }

			if (!String.IsNullOrEmpty(mf_3_name))
			{
				var u5 = CnaValueArray[cam_no].BpuMfLook5CurrentFormat;
				u5.m_value.m_num = mf_3_num;
				u5.m_value.m_name = mf_3_name;
				u5.m_value.m_permission = mf_3_pl;
				u5.m_valid = true;
				CnaValueArray[cam_no].BpuMfLook5CurrentFormat = u5;
			}
			else
			{
				CnaValueArray[cam_no].BpuMfLook5CurrentFormat = CnaValueArray[cam_no].BpuMfLook5CurrentFormat.Valid(false);
			}

			// ROLA & BPU_MF '14/06/15 MF2_OUTPUT5_STATUS
			int mf_4_num = -1;
			string mf_4_name = string.Empty;
			MultiFormatPermissionLevel mf_4_pl = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
			
			if (new_ver) // '15/03/25
			{
				// These calls run only after the four earlier output blocks have finished. If one
				// throws, the slots before this block keep their new values, while this slot and
				// all later ones keep what they held before the method was called.
				mf_4_num = GetBpuLookStatus(MultiFormat2StatusType.MF2_OUTPUT5_STATUS); // get current number
				mf_4_name = GetBpuLookStatusName(MultiFormat2StatusType.MF2_OUTPUT5_STATUS, mf_4_num); // get current look name
            }

			if (!String.IsNullOrEmpty(mf_4_name))
			{
				var u6 = CnaValueArray[cam_no].BpuMfLook6CurrentFormat;
				u6.m_value.m_num = mf_4_num;
				u6.m_value.m_name = mf_4_name;
				u6.m_value.m_permission = mf_4_pl;
				u6.m_valid = true;
				CnaValueArray[cam_no].BpuMfLook6CurrentFormat = u6;
			}
			else
			{
				CnaValueArray[cam_no].BpuMfLook6CurrentFormat = CnaValueArray[cam_no].BpuMfLook6CurrentFormat.Valid(false);
			}

			// ROLA & BPU_MF '14/06/15 MF2_OUTPUT6_STATUS
			int mf_5_num = -1;
			string mf_5_name = string.Empty;
			MultiFormatPermissionLevel mf_5_pl = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
			
			if (new_ver) // '15/03/25
			{
				mf_5_num = GetBpuLookStatus(MultiFormat2StatusType.MF2_OUTPUT6_STATUS); // get current number
				mf_5_name = GetBpuLookStatusName(MultiFormat2StatusType.MF2_OUTPUT6_STATUS, mf_5_num); // get current look name
            }

			// A null name takes the same path as an empty one, so a null from the name lookup for
			// output 6 sends Look7 to Valid(false).
			if (!String.IsNullOrEmpty(mf_5_name))
			{
				var u7 = CnaValueArray[cam_no].BpuMfLook7CurrentFormat;
				u7.m_value.m_num = mf_5_num;
				u7.m_value.m_name = mf_5_name;
				u7.m_value.m_permission = mf_5_pl;
				u7.m_valid = true;
				CnaValueArray[cam_no].BpuMfLook7CurrentFormat = u7;
			}
			else
			{
				CnaValueArray[cam_no].BpuMfLook7CurrentFormat = CnaValueArray[cam_no].BpuMfLook7CurrentFormat.Valid(false);
			}

			// ROLA & BPU_MF '14/06/15 MF2_OUTPUT7_STATUS
			int mf_6_num = -1;
			string mf_6_name = string.Empty;
			MultiFormatPermissionLevel mf_6_pl = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
			
			if (new_ver) // '15/03/25
			{
				// With new_ver true, these two calls are made whether or not earlier outputs
				// produced a name. An invalid Look7 does not stop Look8 from being queried.
				mf_6_num = GetBpuLookStatus(MultiFormat2StatusType.MF2_OUTPUT7_STATUS); // get current number
				mf_6_name = GetBpuLookStatusName(MultiFormat2StatusType.MF2_OUTPUT7_STATUS, mf_6_num); // get current look name
            }

			if (!String.IsNullOrEmpty(mf_6_name))
			{
				var u8 = CnaValueArray[cam_no].BpuMfLook8CurrentFormat;
				u8.m_value.m_num = mf_6_num;
				u8.m_value.m_name = mf_6_name;
				u8.m_value.m_permission = mf_6_pl;
				u8.m_valid = true;
				CnaValueArray[cam_no].BpuMfLook8CurrentFormat = u8;
			}
			else
			{
				CnaValueArray[cam_no].BpuMfLook8CurrentFormat = CnaValueArray[cam_no].BpuMfLook8CurrentFormat.Valid(false);
			}

			// ROLA & BPU_MF '14/06/15 MF2_OUTPUT8_STATUS
			int mf_7_num = -1;
			string mf_7_name = string.Empty;
			MultiFormatPermissionLevel mf_7_pl = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
			
			if (new_ver) // '15/03/25
			{
				mf_7_num = GetBpuLookStatus(MultiFormat2StatusType.MF2_OUTPUT8_STATUS); // get current number
				mf_7_name = GetBpuLookStatusName(MultiFormat2StatusType.MF2_OUTPUT8_STATUS, mf_7_num); // get current look name
            }

			if (!String.IsNullOrEmpty(mf_7_name))
			{
				var u9 = CnaValueArray[cam_no].BpuMfLook9CurrentFormat;
				u9.m_value.m_num = mf_7_num;
				u9.m_value.m_name = mf_7_name;
				u9.m_value.m_permission = mf_7_pl;
				u9.m_valid = true;
				CnaValueArray[cam_no].BpuMfLook9CurrentFormat = u9;
			}
			else
			{
				// Look9 goes invalid on the same null-or-empty name test as every other slot,
				// whatever value mf_7_num holds.
				CnaValueArray[cam_no].BpuMfLook9CurrentFormat = CnaValueArray[cam_no].BpuMfLook9CurrentFormat.Valid(false);
			}

			// ROLA & BPU_MF '14/06/15 MF2_OUTPUT9_STATUS
			int mf_8_num = -1;
			string mf_8_name = string.Empty;
			MultiFormatPermissionLevel mf_8_pl = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
			
			if (new_ver) // '15/03/25
			{
				mf_8_num = GetBpuLookStatus(MultiFormat2StatusType.MF2_OUTPUT9_STATUS); // get current number
				mf_8_name = GetBpuLookStatusName(MultiFormat2StatusType.MF2_OUTPUT9_STATUS, mf_8_num); // get current look name
            }

			if (!String.IsNullOrEmpty(mf_8_name))
			{
				var u10 = CnaValueArray[cam_no].BpuMfLook10CurrentFormat;
				u10.m_value.m_num = mf_8_num;
				u10.m_value.m_name = mf_8_name;
				u10.m_value.m_permission = mf_8_pl;
				u10.m_valid = true;
				CnaValueArray[cam_no].BpuMfLook10CurrentFormat = u10;
			}
			else
			{
				CnaValueArray[cam_no].BpuMfLook10CurrentFormat = CnaValueArray[cam_no].BpuMfLook10CurrentFormat.Valid(false);
			}

			// ROLA & BPU_MF '14/06/15 MF2_OUTPUT10_STATUS
			int mf_9_num = -1;
			string mf_9_name = string.Empty;
			MultiFormatPermissionLevel mf_9_pl = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
			
			if (new_ver) // '15/03/25
			{
				// Two-digit trace: MF2_OUTPUT10_STATUS fills mf_9_num and mf_9_name, and they land
				// in u11, which is BpuMfLook11CurrentFormat.
				mf_9_num = GetBpuLookStatus(MultiFormat2StatusType.MF2_OUTPUT10_STATUS); // get current number
				mf_9_name = GetBpuLookStatusName(MultiFormat2StatusType.MF2_OUTPUT10_STATUS, mf_9_num); // get current look name
            }

			if (!String.IsNullOrEmpty(mf_9_name))
			{
				var u11 = CnaValueArray[cam_no].BpuMfLook11CurrentFormat;
				u11.m_value.m_num = mf_9_num;
				u11.m_value.m_name = mf_9_name;
				u11.m_value.m_permission = mf_9_pl;
				u11.m_valid = true;
				CnaValueArray[cam_no].BpuMfLook11CurrentFormat = u11;
			}
			else
			{
				CnaValueArray[cam_no].BpuMfLook11CurrentFormat = CnaValueArray[cam_no].BpuMfLook11CurrentFormat.Valid(false);
			}

			// ROLA & BPU_MF '14/06/15 MF2_OUTPUT11_STATUS
			int mf_10_num = -1;
			string mf_10_name = string.Empty;
			MultiFormatPermissionLevel mf_10_pl = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
			
			if (new_ver) // '15/03/25
			{
				mf_10_num = GetBpuLookStatus(MultiFormat2StatusType.MF2_OUTPUT11_STATUS); // get current number
				mf_10_name = GetBpuLookStatusName(MultiFormat2StatusType.MF2_OUTPUT11_STATUS, mf_10_num); // get current look name
            }

			if (!String.IsNullOrEmpty(mf_10_name))
			{
				var u12 = CnaValueArray[cam_no].BpuMfLook12CurrentFormat;
				u12.m_value.m_num = mf_10_num;
				u12.m_value.m_name = mf_10_name;
				u12.m_value.m_permission = mf_10_pl;
				u12.m_valid = true;
				// The slot is picked by a fixed property name in each block, not computed from the
				// status type. Nothing here checks that Look12 and MF2_OUTPUT11_STATUS belong
				// together.
				CnaValueArray[cam_no].BpuMfLook12CurrentFormat = u12;
			}
			else
			{
				CnaValueArray[cam_no].BpuMfLook12CurrentFormat = CnaValueArray[cam_no].BpuMfLook12CurrentFormat.Valid(false);
			}

			// '14/06/15 ROLA & BPU_MF MF2_OUTPUT12_STATUS
			int mf_11_num = -1;
			string mf_11_name = string.Empty;
			MultiFormatPermissionLevel mf_11_pl = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
			
			if (new_ver) // '15/03/25
			{
				mf_11_num = GetBpuLookStatus(MultiFormat2StatusType.MF2_OUTPUT12_STATUS); // get current number
				mf_11_name = GetBpuLookStatusName(MultiFormat2StatusType.MF2_OUTPUT12_STATUS, mf_11_num); // get current look name
            }

			if (!String.IsNullOrEmpty(mf_11_name))
			{
				var u13 = CnaValueArray[cam_no].BpuMfLook13CurrentFormat;
				u13.m_value.m_num = mf_11_num;
				u13.m_value.m_name = mf_11_name;
				u13.m_value.m_permission = mf_11_pl;
				u13.m_valid = true;
				CnaValueArray[cam_no].BpuMfLook13CurrentFormat = u13;
			}
			else
			{
				CnaValueArray[cam_no].BpuMfLook13CurrentFormat = CnaValueArray[cam_no].BpuMfLook13CurrentFormat.Valid(false);
			}

			// ROLA & BPU_MF '14/06/15 MF2_OUTPUT13_STATUS
			int mf_12_num = -1;
			string mf_12_name = string.Empty;
			MultiFormatPermissionLevel mf_12_pl = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
			
			if (new_ver) // '15/03/25
			{
				// For output 13 the number read here is stored only if the next call returns a
				// non-empty name for it. Otherwise Look14 is invalidated and this number is not
				// kept anywhere.
				mf_12_num = GetBpuLookStatus(MultiFormat2StatusType.MF2_OUTPUT13_STATUS); // get current number
				mf_12_name = GetBpuLookStatusName(MultiFormat2StatusType.MF2_OUTPUT13_STATUS, mf_12_num); // get current look name
            }

			if (!String.IsNullOrEmpty(mf_12_name))
			{
				var u14 = CnaValueArray[cam_no].BpuMfLook14CurrentFormat;
				u14.m_value.m_num = mf_12_num;
				u14.m_value.m_name = mf_12_name;
				u14.m_value.m_permission = mf_12_pl;
				u14.m_valid = true;
				CnaValueArray[cam_no].BpuMfLook14CurrentFormat = u14;
			}
			else
			{
				CnaValueArray[cam_no].BpuMfLook14CurrentFormat = CnaValueArray[cam_no].BpuMfLook14CurrentFormat.Valid(false);
			}

			// ROLA & BPU_MF '14/06/15 MF2_OUTPUT14_STATUS
			int mf_13_num = -1;
			string mf_13_name = string.Empty;
			MultiFormatPermissionLevel mf_13_pl = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
			
			if (new_ver) // '15/03/25
			{
				mf_13_num = GetBpuLookStatus(MultiFormat2StatusType.MF2_OUTPUT14_STATUS); // get current number
				mf_13_name = GetBpuLookStatusName(MultiFormat2StatusType.MF2_OUTPUT14_STATUS, mf_13_num); // get current look name
            }

			if (!String.IsNullOrEmpty(mf_13_name))
			{
				var u15 = CnaValueArray[cam_no].BpuMfLook15CurrentFormat;
				u15.m_value.m_num = mf_13_num;
				u15.m_value.m_name = mf_13_name;
				u15.m_value.m_permission = mf_13_pl;
				u15.m_valid = true;
				CnaValueArray[cam_no].BpuMfLook15CurrentFormat = u15;
			}
			else
			{
				CnaValueArray[cam_no].BpuMfLook15CurrentFormat = CnaValueArray[cam_no].BpuMfLook15CurrentFormat.Valid(false);
			}

			// ROLA & BPU_MF '14/06/15 MF2_OUTPUT15_STATUS
			int mf_14_num = -1;
			string mf_14_name = string.Empty;
			MultiFormatPermissionLevel mf_14_pl = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
			
			if (new_ver) // '15/03/25
			{
				mf_14_num = GetBpuLookStatus(MultiFormat2StatusType.MF2_OUTPUT15_STATUS); // get current number
				mf_14_name = GetBpuLookStatusName(MultiFormat2StatusType.MF2_OUTPUT15_STATUS, mf_14_num); // get current look name
            }

			// Look16 takes its number, name and fixed permission from output 15 only. No earlier
			// slot's value is consulted.
			if (!String.IsNullOrEmpty(mf_14_name))
			{
				var u16 = CnaValueArray[cam_no].BpuMfLook16CurrentFormat;
				u16.m_value.m_num = mf_14_num;
				u16.m_value.m_name = mf_14_name;
				u16.m_value.m_permission = mf_14_pl;
				u16.m_valid = true;
				CnaValueArray[cam_no].BpuMfLook16CurrentFormat = u16;
			}
			else
			{
				CnaValueArray[cam_no].BpuMfLook16CurrentFormat = CnaValueArray[cam_no].BpuMfLook16CurrentFormat.Valid(false);
			}

			// ROLA & BPU_MF '14/06/15 MF2_OUTPUT16_STATUS
			int mf_15_num = -1;
			string mf_15_name = string.Empty;
			MultiFormatPermissionLevel mf_15_pl = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
			
			if (new_ver) // '15/03/25
			{
				mf_15_num = GetBpuLookStatus(MultiFormat2StatusType.MF2_OUTPUT16_STATUS); // get current number
				mf_15_name = GetBpuLookStatusName(MultiFormat2StatusType.MF2_OUTPUT16_STATUS, mf_15_num); // get current look name
            }

			if (!String.IsNullOrEmpty(mf_15_name))
			{
				var u17 = CnaValueArray[cam_no].BpuMfLook17CurrentFormat;
				u17.m_value.m_num = mf_15_num;
				u17.m_value.m_name = mf_15_name;
				u17.m_value.m_permission = mf_15_pl;
				u17.m_valid = true;
				CnaValueArray[cam_no].BpuMfLook17CurrentFormat = u17;
			}
			else
			{
				CnaValueArray[cam_no].BpuMfLook17CurrentFormat = CnaValueArray[cam_no].BpuMfLook17CurrentFormat.Valid(false);
			}

			// ROLA & BPU_MF '14/06/15 MF2_OUTPUT17_STATUS
			int mf_16_num = -1;
			string mf_16_name = string.Empty;
			MultiFormatPermissionLevel mf_16_pl = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
			
			if (new_ver) // '15/03/25
			{
				mf_16_num = GetBpuLookStatus(MultiFormat2StatusType.MF2_OUTPUT17_STATUS); // get current number
				mf_16_name = GetBpuLookStatusName(MultiFormat2StatusType.MF2_OUTPUT17_STATUS, mf_16_num); // get current look name
            }

			if (!String.IsNullOrEmpty(mf_16_name))
			{
				var u18 = CnaValueArray[cam_no].BpuMfLook18CurrentFormat;
				u18.m_value.m_num = mf_16_num;
				u18.m_value.m_name = mf_16_name;
				u18.m_value.m_permission = mf_16_pl;
				u18.m_valid = true;
				CnaValueArray[cam_no].BpuMfLook18CurrentFormat = u18;
			}
			else
			{
				CnaValueArray[cam_no].BpuMfLook18CurrentFormat = CnaValueArray[cam_no].BpuMfLook18CurrentFormat.Valid(false);
			}

			// ROLA & BPU_MF '14/06/15 MF2_OUTPUT18_STATUS
			int mf_17_num = -1;
			string mf_17_name = string.Empty;
			MultiFormatPermissionLevel mf_17_pl = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
			
			if (new_ver) // '15/03/25
			{
				mf_17_num = GetBpuLookStatus(MultiFormat2StatusType.MF2_OUTPUT18_STATUS); // get current number
				mf_17_name = GetBpuLookStatusName(MultiFormat2StatusType.MF2_OUTPUT18_STATUS, mf_17_num); // get current look name
            }

			if (!String.IsNullOrEmpty(mf_17_name))
			{
				var u19 = CnaValueArray[cam_no].BpuMfLook19CurrentFormat;
				u19.m_value.m_num = mf_17_num;
				u19.m_value.m_name = mf_17_name;
				u19.m_value.m_permission = mf_17_pl;
				u19.m_valid = true;
				CnaValueArray[cam_no].BpuMfLook19CurrentFormat = u19;
			}
			else
			{
				CnaValueArray[cam_no].BpuMfLook19CurrentFormat = CnaValueArray[cam_no].BpuMfLook19CurrentFormat.Valid(false);
			}

			// ROLA & BPU_MF '14/06/15 MF2_OUTPUT19_STATUS
			int mf_18_num = -1;
			string mf_18_name = string.Empty;
			MultiFormatPermissionLevel mf_18_pl = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
			
			if (new_ver) // '15/03/25
			{
				mf_18_num = GetBpuLookStatus(MultiFormat2StatusType.MF2_OUTPUT19_STATUS); // get current number
				mf_18_name = GetBpuLookStatusName(MultiFormat2StatusType.MF2_OUTPUT19_STATUS, mf_18_num); // get current look name
            }

			if (!String.IsNullOrEmpty(mf_18_name))
			{
				var u20 = CnaValueArray[cam_no].BpuMfLook20CurrentFormat;
				u20.m_value.m_num = mf_18_num;
				u20.m_value.m_name = mf_18_name;
				u20.m_value.m_permission = mf_18_pl;
				u20.m_valid = true;
				CnaValueArray[cam_no].BpuMfLook20CurrentFormat = u20;
			}
			else
			{
				CnaValueArray[cam_no].BpuMfLook20CurrentFormat = CnaValueArray[cam_no].BpuMfLook20CurrentFormat.Valid(false);
			}

			// ROLA & BPU_MF '14/06/15 MF2_OUTPUT20_STATUS
			int mf_19_num = -1;
			string mf_19_name = string.Empty;
			MultiFormatPermissionLevel mf_19_pl = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
			
			if (new_ver) // '15/03/25
			{
				mf_19_num = GetBpuLookStatus(MultiFormat2StatusType.MF2_OUTPUT20_STATUS); // get current number
				mf_19_name = GetBpuLookStatusName(MultiFormat2StatusType.MF2_OUTPUT20_STATUS, mf_19_num); // get current look name
            }

			if (!String.IsNullOrEmpty(mf_19_name))
			{
				var u21 = CnaValueArray[cam_no].BpuMfLook21CurrentFormat;
				u21.m_value.m_num = mf_19_num;
				u21.m_value.m_name = mf_19_name;
				u21.m_value.m_permission = mf_19_pl;
				u21.m_valid = true;
				CnaValueArray[cam_no].BpuMfLook21CurrentFormat = u21;
			}
			else
			{
				CnaValueArray[cam_no].BpuMfLook21CurrentFormat = CnaValueArray[cam_no].BpuMfLook21CurrentFormat.Valid(false);
			}

			// ROLA & BPU_MF '14/06/15 MF2_OUTPUT21_STATUS
			int mf_20_num = -1;
			string mf_20_name = string.Empty;
			MultiFormatPermissionLevel mf_20_pl = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
			
			if (new_ver) // '15/03/25
			{
				mf_20_num = GetBpuLookStatus(MultiFormat2StatusType.MF2_OUTPUT21_STATUS); // get current number
				mf_20_name = GetBpuLookStatusName(MultiFormat2StatusType.MF2_OUTPUT21_STATUS, mf_20_num); // get current look name
            }

			if (!String.IsNullOrEmpty(mf_20_name))
			{
				var u22 = CnaValueArray[cam_no].BpuMfLook22CurrentFormat;
				u22.m_value.m_num = mf_20_num;
				u22.m_value.m_name = mf_20_name;
				u22.m_value.m_permission = mf_20_pl;
				u22.m_valid = true;
				CnaValueArray[cam_no].BpuMfLook22CurrentFormat = u22;
			}
			else
			{
				CnaValueArray[cam_no].BpuMfLook22CurrentFormat = CnaValueArray[cam_no].BpuMfLook22CurrentFormat.Valid(false);
			}

			// ROLA & BPU_MF '14/06/15 MF2_OUTPUT22_STATUS
			int mf_21_num = -1;
			string mf_21_name = string.Empty;
			MultiFormatPermissionLevel mf_21_pl = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

			if (new_ver) // '15/03/25
			{
				mf_21_num = GetBpuLookStatus(MultiFormat2StatusType.MF2_OUTPUT22_STATUS); // get current number
				mf_21_name = GetBpuLookStatusName(MultiFormat2StatusType.MF2_OUTPUT22_STATUS, mf_21_num); // get current look name
            }

			if (!String.IsNullOrEmpty(mf_21_name))
			{
				var u23 = CnaValueArray[cam_no].BpuMfLook23CurrentFormat;
				u23.m_value.m_num = mf_21_num;
				u23.m_value.m_name = mf_21_name;
				u23.m_value.m_permission = mf_21_pl;
				u23.m_valid = true;
				CnaValueArray[cam_no].BpuMfLook23CurrentFormat = u23;
			}
			else
			{
				CnaValueArray[cam_no].BpuMfLook23CurrentFormat = CnaValueArray[cam_no].BpuMfLook23CurrentFormat.Valid(false);
			}

			// ROLA & BPU_MF '14/06/15 MF2_OUTPUT23_STATUS
			int mf_22_num = -1;
			string mf_22_name = string.Empty;
			MultiFormatPermissionLevel mf_22_pl = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

			if (new_ver) // '15/05/25
			{
				// MF2_OUTPUT23_STATUS feeds mf_22 and, by the same offset, u24 and
				// BpuMfLook24CurrentFormat. This block follows the same query-then-name order as
				// the rest.
				mf_22_num = GetBpuLookStatus(MultiFormat2StatusType.MF2_OUTPUT23_STATUS); // get current number
				mf_22_name = GetBpuLookStatusName(MultiFormat2StatusType.MF2_OUTPUT23_STATUS, mf_22_num); // get current look name
            }

			if (!String.IsNullOrEmpty(mf_22_name))
			{
				var u24 = CnaValueArray[cam_no].BpuMfLook24CurrentFormat;
				u24.m_value.m_num = mf_22_num;
				u24.m_value.m_name = mf_22_name;
				u24.m_value.m_permission = mf_22_pl;
				u24.m_valid = true;
				CnaValueArray[cam_no].BpuMfLook24CurrentFormat = u24;
			}
			else
			{
				CnaValueArray[cam_no].BpuMfLook24CurrentFormat = CnaValueArray[cam_no].BpuMfLook24CurrentFormat.Valid(false);
			}

			// ROLA & BPU_MF '14/06/15 MF2_OUTPUT24_STATUS
			int mf_23_num = -1;
			string mf_23_name = string.Empty;
			MultiFormatPermissionLevel mf_23_pl = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

			if (new_ver) // '15/03/25
			{
				mf_23_num = GetBpuLookStatus(MultiFormat2StatusType.MF2_OUTPUT24_STATUS); // get current number
				mf_23_name = GetBpuLookStatusName(MultiFormat2StatusType.MF2_OUTPUT24_STATUS, mf_23_num); // get current look name
            }

			if (!String.IsNullOrEmpty(mf_23_name))
			{
				var u25 = CnaValueArray[cam_no].BpuMfLook25CurrentFormat;
				u25.m_value.m_num = mf_23_num;
				u25.m_value.m_name = mf_23_name;
				u25.m_value.m_permission = mf_23_pl;
				u25.m_valid = true;
				CnaValueArray[cam_no].BpuMfLook25CurrentFormat = u25;
			}
			else
			{
				CnaValueArray[cam_no].BpuMfLook25CurrentFormat = CnaValueArray[cam_no].BpuMfLook25CurrentFormat.Valid(false);
			}

			// ROLA & BPU_MF '14/06/15 MF2_OUTPUT25_STATUS
			int mf_24_num = -1;
			string mf_24_name = string.Empty;
			MultiFormatPermissionLevel mf_24_pl = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

			if (new_ver) // '15/03/25
			{
				mf_24_num = GetBpuLookStatus(MultiFormat2StatusType.MF2_OUTPUT25_STATUS); // get current number
				mf_24_name = GetBpuLookStatusName(MultiFormat2StatusType.MF2_OUTPUT25_STATUS, mf_24_num); // get current look name
            }

			if (!String.IsNullOrEmpty(mf_24_name))
			{
				var u26 = CnaValueArray[cam_no].BpuMfLook26CurrentFormat;
				u26.m_value.m_num = mf_24_num;
				u26.m_value.m_name = mf_24_name;
				u26.m_value.m_permission = mf_24_pl;
				u26.m_valid = true;
				CnaValueArray[cam_no].BpuMfLook26CurrentFormat = u26;
			}
			else
			{
				CnaValueArray[cam_no].BpuMfLook26CurrentFormat = CnaValueArray[cam_no].BpuMfLook26CurrentFormat.Valid(false);
			}

			// ROLA & BPU_MF '14/06/15 MF2_OUTPUT26_STATUS
			int mf_25_num = -1;
			string mf_25_name = string.Empty;
			MultiFormatPermissionLevel mf_25_pl = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

			if (new_ver) // '15/03/25
			{
				mf_25_num = GetBpuLookStatus(MultiFormat2StatusType.MF2_OUTPUT26_STATUS); // get current number
				mf_25_name = GetBpuLookStatusName(MultiFormat2StatusType.MF2_OUTPUT26_STATUS, mf_25_num); // get current look name
            }

			if (!String.IsNullOrEmpty(mf_25_name))
			{
				var u27 = CnaValueArray[cam_no].BpuMfLook27CurrentFormat;
				u27.m_value.m_num = mf_25_num;
				u27.m_value.m_name = mf_25_name;
				u27.m_value.m_permission = mf_25_pl;
				u27.m_valid = true;
				CnaValueArray[cam_no].BpuMfLook27CurrentFormat = u27;
			}
			else
			{
				CnaValueArray[cam_no].BpuMfLook27CurrentFormat = CnaValueArray[cam_no].BpuMfLook27CurrentFormat.Valid(false);
			}

			// ROLA & BPU_MF '14/06/15 MF2_OUTPUT27_STATUS
			int mf_26_num = -1;
			string mf_26_name = string.Empty;
			MultiFormatPermissionLevel mf_26_pl = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

			if (new_ver) // '15/03/25
			{
				mf_26_num = GetBpuLookStatus(MultiFormat2StatusType.MF2_OUTPUT27_STATUS); // get current number
				mf_26_name = GetBpuLookStatusName(MultiFormat2StatusType.MF2_OUTPUT27_STATUS, mf_26_num); // get current look name
            }

			if (!String.IsNullOrEmpty(mf_26_name))
			{
				var u28 = CnaValueArray[cam_no].BpuMfLook28CurrentFormat;
				u28.m_value.m_num = mf_26_num;
				u28.m_value.m_name = mf_26_name;
				u28.m_value.m_permission = mf_26_pl;
				u28.m_valid = true;
				CnaValueArray[cam_no].BpuMfLook28CurrentFormat = u28;
			}
			else
			{
				CnaValueArray[cam_no].BpuMfLook28CurrentFormat = CnaValueArray[cam_no].BpuMfLook28CurrentFormat.Valid(false);
			}

			// ROLA & BPU_MF '14/06/15 MF2_OUTPUT28_STATUS
			int mf_27_num = -1;
			string mf_27_name = string.Empty;
			MultiFormatPermissionLevel mf_27_pl = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

			if (new_ver) // '15/03/25
			{
				// Output 28 maps to mf_27, u29 and Look29. As in the other blocks, the number from
				// this call is the only argument besides the status type given to the name lookup.
				mf_27_num = GetBpuLookStatus(MultiFormat2StatusType.MF2_OUTPUT28_STATUS); // get current number
				mf_27_name = GetBpuLookStatusName(MultiFormat2StatusType.MF2_OUTPUT28_STATUS, mf_27_num); // get current look name
            }

			if (!String.IsNullOrEmpty(mf_27_name))
			{
				var u29 = CnaValueArray[cam_no].BpuMfLook29CurrentFormat;
				u29.m_value.m_num = mf_27_num;
				u29.m_value.m_name = mf_27_name;
				u29.m_value.m_permission = mf_27_pl;
				u29.m_valid = true;
				CnaValueArray[cam_no].BpuMfLook29CurrentFormat = u29;
			}
			else
			{
				CnaValueArray[cam_no].BpuMfLook29CurrentFormat = CnaValueArray[cam_no].BpuMfLook29CurrentFormat.Valid(false);
			}

			// ROLA & BPU_MF '14/06/15 MF2_OUTPUT29_STATUS
			int mf_28_num = -1;
			string mf_28_name = string.Empty;
			MultiFormatPermissionLevel mf_28_pl = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

			if (new_ver) // '15/03/25
			{
				mf_28_num = GetBpuLookStatus(MultiFormat2StatusType.MF2_OUTPUT29_STATUS); // get current number
				mf_28_name = GetBpuLookStatusName(MultiFormat2StatusType.MF2_OUTPUT29_STATUS, mf_28_num); // get current look name
            }

			if (!String.IsNullOrEmpty(mf_28_name))
			{
				var u30 = CnaValueArray[cam_no].BpuMfLook30CurrentFormat;
				u30.m_value.m_num = mf_28_num;
				u30.m_value.m_name = mf_28_name;
				u30.m_value.m_permission = mf_28_pl;
				u30.m_valid = true;
				CnaValueArray[cam_no].BpuMfLook30CurrentFormat = u30;
			}
			else
			{
				CnaValueArray[cam_no].BpuMfLook30CurrentFormat = CnaValueArray[cam_no].BpuMfLook30CurrentFormat.Valid(false);
			}

			// ROLA & BPU_MF '14/06/15 MF2_OUTPUT30_STATUS
			int mf_29_num = -1;
			string mf_29_name = string.Empty;
			MultiFormatPermissionLevel mf_29_pl = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

			if (new_ver) // '15/03/25
			{
				mf_29_num = GetBpuLookStatus(MultiFormat2StatusType.MF2_OUTPUT30_STATUS); // get current number
				mf_29_name = GetBpuLookStatusName(MultiFormat2StatusType.MF2_OUTPUT30_STATUS, mf_29_num); // get current look name
            }

			if (!String.IsNullOrEmpty(mf_29_name))
			{
				var u31 = CnaValueArray[cam_no].BpuMfLook31CurrentFormat;
				u31.m_value.m_num = mf_29_num;
				u31.m_value.m_name = mf_29_name;
				u31.m_value.m_permission = mf_29_pl;
				u31.m_valid = true;
				CnaValueArray[cam_no].BpuMfLook31CurrentFormat = u31;
			}
			else
			{
				CnaValueArray[cam_no].BpuMfLook31CurrentFormat = CnaValueArray[cam_no].BpuMfLook31CurrentFormat.Valid(false);
			}

			// ROLA & BPU_MF '14/06/15 MF2_OUTPUT31_STATUS
			int mf_30_num = -1;
			string mf_30_name = string.Empty;
			MultiFormatPermissionLevel mf_30_pl = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

			if (new_ver) // '15/03/25
			{
				// Output 31 feeds mf_30 and Look32. When new_ver is false, neither call runs, and
				// mf_30_name stays empty for the test below.
				mf_30_num = GetBpuLookStatus(MultiFormat2StatusType.MF2_OUTPUT31_STATUS); // get current number
				mf_30_name = GetBpuLookStatusName(MultiFormat2StatusType.MF2_OUTPUT31_STATUS, mf_30_num); // get current look name
            }

			if (!String.IsNullOrEmpty(mf_30_name))
			{
				var u32 = CnaValueArray[cam_no].BpuMfLook32CurrentFormat;
				u32.m_value.m_num = mf_30_num;
				u32.m_value.m_name = mf_30_name;
				u32.m_value.m_permission = mf_30_pl;
				u32.m_valid = true;
				CnaValueArray[cam_no].BpuMfLook32CurrentFormat = u32;
			}
			else
			{
				CnaValueArray[cam_no].BpuMfLook32CurrentFormat = CnaValueArray[cam_no].BpuMfLook32CurrentFormat.Valid(false);
			}

			// ROLA & BPU_MF '14/06/15 MF2_OUTPUT32_STATUS
			int mf_31_num = -1;
			string mf_31_name = string.Empty;
			MultiFormatPermissionLevel mf_31_pl = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

			if (new_ver) // '15/03/25
			{
				// This last query covers MF2_OUTPUT32_STATUS and fills mf_31, whose result goes to
				// u33. That is BpuMfLook33CurrentFormat, the highest slot this method writes.
				mf_31_num = GetBpuLookStatus(MultiFormat2StatusType.MF2_OUTPUT32_STATUS); // get current number
				mf_31_name = GetBpuLookStatusName(MultiFormat2StatusType.MF2_OUTPUT32_STATUS, mf_31_num); // get current look name
            }

			if (!String.IsNullOrEmpty(mf_31_name))
			{
				var u33 = CnaValueArray[cam_no].BpuMfLook33CurrentFormat;
				u33.m_value.m_num = mf_31_num;
				u33.m_value.m_name = mf_31_name;
				u33.m_value.m_permission = mf_31_pl;
				u33.m_valid = true;
				// After this write or the Valid(false) below, the method returns without a result
				// value. Callers learn the outcome only from the 33 slots' m_valid flags and
				// contents.
				CnaValueArray[cam_no].BpuMfLook33CurrentFormat = u33;
			}
			else
			{
				// On this path Look33 becomes its Valid(false) result. That is the only change
				// this block makes, and it finishes the pass over all 33 slots.
				CnaValueArray[cam_no].BpuMfLook33CurrentFormat = CnaValueArray[cam_no].BpuMfLook33CurrentFormat.Valid(false);
			}
		}
	}
}
