/*
 * Refreshes, for one camera slot, the stored current format of the processing unit's camera
 * transmit link and of its outputs 1 to 32. A single method runs 33 identical blocks in a fixed
 * order: transmit first, then outputs 1 to 32. Each block reads a status number, looks up that
 * number's name and permission level, and writes all three into the matching property of
 * CnaValueArray[cam_no]. If the name comes back null or empty, the block marks that property
 * invalid instead. When new_ver is false no lookup runs, and all 33 entries are marked invalid.
 * The lookups take no camera number, so whatever they report is filed under the cam_no the caller
 * passes.
 */
using System.ComponentModel;
using System.IO.Ports;
using System.Windows;

namespace Telririx.Common.CnaClassLibrary
{
	public partial class Cnalib : INotifyPropertyChanged
	{
		#region BPU

		/// <summary>
		/// cam_no selects the CnaValueArray entry to update and must be a valid index into it.
		/// new_ver decides whether the status getters are called at all. The method returns
		/// nothing; its whole effect is 33 property assignments. Each block sits in its own braces
		/// so that val, name and permission can be declared again. Every block starts from the same
		/// defaults, so no result carries over from one output to the next.
		/// </summary>
		void UpdateBpuMfCurrentFormat(int cam_no, bool new_ver)
		{
			// update 'BpuMfCameraTransmitCurrentFormat'
			{
				// -1 is never stored from this path. When new_ver is false the name stays empty
				// and the entry is marked invalid. When new_ver is true, val is replaced by
				// whatever GetBpuMfStatus returns.
				var val = -1;
				// Starting empty is what makes the new_ver == false path invalidate the entry,
				// because the check below treats an empty name as no usable format.
				var name = string.Empty;
				// This default survives only on the path where nothing is stored, so MF_PL_UNKNOWN
				// never reaches the entry from here.
				MultiFormatPermissionLevel permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
				// When false, none of the three getters runs for this block, so the transmit entry
				// is marked invalid without querying anything.
				if (new_ver)
				{
					// The status number must be read first, because both lookups below are keyed
					// by it. Moving them above this line would look up -1 instead of the current
					// number.
					val = GetBpuMfStatus(MultiFormat2StatusType.MF2_CAMERA_TRANSMIT);
					// The name returned here is the only thing the check below tests, so it alone
					// decides whether the transmit entry becomes valid or invalid.
					name = GetBpuMfStatusName(MultiFormat2StatusType.MF2_CAMERA_TRANSMIT, val);
					// The permission is read for the same val as the name, so the stored level
					// always belongs to the number stored with it.
					permission = GetBpuMfStatusPermission(MultiFormat2StatusType.MF2_CAMERA_TRANSMIT, val);
				}
				// Validity depends on the name alone. A status number of any value, -1 included,
				// is stored as valid as long as its name is non-empty. A null or empty name
				// discards both the number and the permission. Example: status 3 with a non-empty
				// name gives m_num 3, that name and m_valid true. Status 3 with an empty name
				// stores nothing from this call, and the entry is replaced by the result of
				// Valid(false).
				if(!string.IsNullOrEmpty(name))
				{
					// Starting from the current entry keeps any other fields it carries; only the
					// number, name, permission and valid flag are overwritten.
					var cnaValue = CnaValueArray[cam_no].BpuMfCameraTransmitCurrentFormat;
					cnaValue.m_value.m_num = val;
					cnaValue.m_value.m_name = name;
					// The permission is copied as returned, with no check of its level; the same
					// holds in every output block below.
					cnaValue.m_value.m_permission = permission;
					// m_valid is set only after all three values are in place, so a valid entry
					// always carries the number, name and permission from the same read.
					cnaValue.m_valid = true;
					// Assigning the modified value back through the property is what stores it in
					// the array entry. On the invalid path the result of Valid(false) is assigned
					// back in the same way, so it is never discarded.
					CnaValueArray[cam_no].BpuMfCameraTransmitCurrentFormat = cnaValue;
				}
				else CnaValueArray[cam_no].BpuMfCameraTransmitCurrentFormat = CnaValueArray[cam_no].BpuMfCameraTransmitCurrentFormat.Valid(false);
			}
			// update 'BpuMfOutput1CurrentFormat'
			{
				var val = -1;
				var name = string.Empty;
				MultiFormatPermissionLevel permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
				// Each output block tests new_ver again instead of once for the whole method. With
				// new_ver false, all 32 outputs end up invalid just like the transmit link.
				if (new_ver)
				{
					// The status type and the property written below must name the same output;
					// here both are output 1. A block copied with only one of them changed would
					// file one output's format under another output's property.
					val = GetBpuMfStatus(MultiFormat2StatusType.MF2_OUTPUT1_STATUS);
					name = GetBpuMfStatusName(MultiFormat2StatusType.MF2_OUTPUT1_STATUS, val);
					permission = GetBpuMfStatusPermission(MultiFormat2StatusType.MF2_OUTPUT1_STATUS, val);
				}
				if (!string.IsNullOrEmpty(name))
				{
					// Output 1's entry is read from and written back to the same property, so only
					// these four fields change on the valid path.
					var cnaValue = CnaValueArray[cam_no].BpuMfOutput1CurrentFormat;
					cnaValue.m_value.m_num = val;
					cnaValue.m_value.m_name = name;
					cnaValue.m_value.m_permission = permission;
					cnaValue.m_valid = true;
					CnaValueArray[cam_no].BpuMfOutput1CurrentFormat = cnaValue;
				}
				else CnaValueArray[cam_no].BpuMfOutput1CurrentFormat = CnaValueArray[cam_no].BpuMfOutput1CurrentFormat.Valid(false);
			}
			// update 'BpuMfOutput2CurrentFormat'
			{
				var val = -1;
				var name = string.Empty;
				MultiFormatPermissionLevel permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
				if (new_ver)
				{
					// Output 2 is queried with its own status type. An empty name for output 1 has
					// no effect on whether output 2 is stored as valid.
					val = GetBpuMfStatus(MultiFormat2StatusType.MF2_OUTPUT2_STATUS);
					name = GetBpuMfStatusName(MultiFormat2StatusType.MF2_OUTPUT2_STATUS, val);
					permission = GetBpuMfStatusPermission(MultiFormat2StatusType.MF2_OUTPUT2_STATUS, val);
				}
				// Example for output 2: if GetBpuMfStatus returns 0 and the name for 0 is
				// non-empty, the entry ends with m_num 0 and m_valid true. Zero is an ordinary
				// number here, not a failure marker.
				if (!string.IsNullOrEmpty(name))
				{
					var cnaValue = CnaValueArray[cam_no].BpuMfOutput2CurrentFormat;
					cnaValue.m_value.m_num = val;
					cnaValue.m_value.m_name = name;
					cnaValue.m_value.m_permission = permission;
					cnaValue.m_valid = true;
					CnaValueArray[cam_no].BpuMfOutput2CurrentFormat = cnaValue;
				}
				else CnaValueArray[cam_no].BpuMfOutput2CurrentFormat = CnaValueArray[cam_no].BpuMfOutput2CurrentFormat.Valid(false);
			}
			// update 'BpuMfOutput3CurrentFormat'
			{
				var val = -1;
				var name = string.Empty;
				MultiFormatPermissionLevel permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
				if (new_ver)
				{
					// If any getter throws, the method stops at that point. The transmit link and
					// outputs 1 and 2 have already been written, and output 3 onward keep whatever
					// they held before the call.
					val = GetBpuMfStatus(MultiFormat2StatusType.MF2_OUTPUT3_STATUS);
					name = GetBpuMfStatusName(MultiFormat2StatusType.MF2_OUTPUT3_STATUS, val);
					permission = GetBpuMfStatusPermission(MultiFormat2StatusType.MF2_OUTPUT3_STATUS, val);
				}
				// For output 3, as everywhere, a whitespace-only name counts as non-empty to
				// string.IsNullOrEmpty and is stored as a valid format.
				if (!string.IsNullOrEmpty(name))
				{
					var cnaValue = CnaValueArray[cam_no].BpuMfOutput3CurrentFormat;
					cnaValue.m_value.m_num = val;
					cnaValue.m_value.m_name = name;
					cnaValue.m_value.m_permission = permission;
					cnaValue.m_valid = true;
					CnaValueArray[cam_no].BpuMfOutput3CurrentFormat = cnaValue;
				}
				else CnaValueArray[cam_no].BpuMfOutput3CurrentFormat = CnaValueArray[cam_no].BpuMfOutput3CurrentFormat.Valid(false);
			}
			// update 'BpuMfOutput4CurrentFormat'
			{
				var val = -1;
				var name = string.Empty;
				MultiFormatPermissionLevel permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
				if (new_ver)
				{
					// The same val feeds both lookups in this block, so output 4's name and
					// permission always describe the number that lands in m_num.
					val = GetBpuMfStatus(MultiFormat2StatusType.MF2_OUTPUT4_STATUS);
					name = GetBpuMfStatusName(MultiFormat2StatusType.MF2_OUTPUT4_STATUS, val);
					permission = GetBpuMfStatusPermission(MultiFormat2StatusType.MF2_OUTPUT4_STATUS, val);
				}
				if (!string.IsNullOrEmpty(name))
				{
					var cnaValue = CnaValueArray[cam_no].BpuMfOutput4CurrentFormat;
					cnaValue.m_value.m_num = val;
					cnaValue.m_value.m_name = name;
					cnaValue.m_value.m_permission = permission;
					cnaValue.m_valid = true;
					CnaValueArray[cam_no].BpuMfOutput4CurrentFormat = cnaValue;
				}
				else CnaValueArray[cam_no].BpuMfOutput4CurrentFormat = CnaValueArray[cam_no].BpuMfOutput4CurrentFormat.Valid(false);
			}
			// update 'BpuMfOutput5CurrentFormat'
			{
				var val = -1;
				var name = string.Empty;
				MultiFormatPermissionLevel permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
				if (new_ver)
				{
					// Output 5's status type and property both carry the number 5. Keep the pair
					// matched when editing any of these blocks.
					val = GetBpuMfStatus(MultiFormat2StatusType.MF2_OUTPUT5_STATUS);
					name = GetBpuMfStatusName(MultiFormat2StatusType.MF2_OUTPUT5_STATUS, val);
					permission = GetBpuMfStatusPermission(MultiFormat2StatusType.MF2_OUTPUT5_STATUS, val);
				}
				if (!string.IsNullOrEmpty(name))
				{
					// When output 5 is stored, cam_no selects the same array entry as for every
					// other block in this call, so all 33 results share one camera slot.
					var cnaValue = CnaValueArray[cam_no].BpuMfOutput5CurrentFormat;
					cnaValue.m_value.m_num = val;
					cnaValue.m_value.m_name = name;
					cnaValue.m_value.m_permission = permission;
					cnaValue.m_valid = true;
					CnaValueArray[cam_no].BpuMfOutput5CurrentFormat = cnaValue;
				}
				else CnaValueArray[cam_no].BpuMfOutput5CurrentFormat = CnaValueArray[cam_no].BpuMfOutput5CurrentFormat.Valid(false);
			}
			// update 'BpuMfOutput6CurrentFormat'
			{
				var val = -1;
				var name = string.Empty;
				MultiFormatPermissionLevel permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
				if (new_ver)
				{
					// Output 6 follows the transmit block's rules unchanged: read the number, then
					// the name and permission for that number, then store or invalidate.
					val = GetBpuMfStatus(MultiFormat2StatusType.MF2_OUTPUT6_STATUS);
					name = GetBpuMfStatusName(MultiFormat2StatusType.MF2_OUTPUT6_STATUS, val);
					permission = GetBpuMfStatusPermission(MultiFormat2StatusType.MF2_OUTPUT6_STATUS, val);
				}
				if (!string.IsNullOrEmpty(name))
				{
					var cnaValue = CnaValueArray[cam_no].BpuMfOutput6CurrentFormat;
					cnaValue.m_value.m_num = val;
					cnaValue.m_value.m_name = name;
					cnaValue.m_value.m_permission = permission;
					cnaValue.m_valid = true;
					CnaValueArray[cam_no].BpuMfOutput6CurrentFormat = cnaValue;
				}
				else CnaValueArray[cam_no].BpuMfOutput6CurrentFormat = CnaValueArray[cam_no].BpuMfOutput6CurrentFormat.Valid(false);
			}
			// update 'BpuMfOutput7CurrentFormat'
			{
				var val = -1;
				var name = string.Empty;
				MultiFormatPermissionLevel permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
				if (new_ver)
				{
					// A failure of any lookup for output 7 stops the method here, leaving outputs
					// 8 to 32 as they were before the call while earlier ones are already
					// refreshed.
					val = GetBpuMfStatus(MultiFormat2StatusType.MF2_OUTPUT7_STATUS);
					name = GetBpuMfStatusName(MultiFormat2StatusType.MF2_OUTPUT7_STATUS, val);
					permission = GetBpuMfStatusPermission(MultiFormat2StatusType.MF2_OUTPUT7_STATUS, val);
				}
				if (!string.IsNullOrEmpty(name))
				{
					var cnaValue = CnaValueArray[cam_no].BpuMfOutput7CurrentFormat;
					cnaValue.m_value.m_num = val;
					cnaValue.m_value.m_name = name;
					cnaValue.m_value.m_permission = permission;
					cnaValue.m_valid = true;
					CnaValueArray[cam_no].BpuMfOutput7CurrentFormat = cnaValue;
				}
				else CnaValueArray[cam_no].BpuMfOutput7CurrentFormat = CnaValueArray[cam_no].BpuMfOutput7CurrentFormat.Valid(false);
			}
			// update 'BpuMfOutput8CurrentFormat'
			{
				var val = -1;
				var name = string.Empty;
				MultiFormatPermissionLevel permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
				if (new_ver)
				{
					// Output 8 is looked up with MF2_OUTPUT8_STATUS and stored in
					// BpuMfOutput8CurrentFormat; no other output reads or writes this pair.
					val = GetBpuMfStatus(MultiFormat2StatusType.MF2_OUTPUT8_STATUS);
					name = GetBpuMfStatusName(MultiFormat2StatusType.MF2_OUTPUT8_STATUS, val);
					permission = GetBpuMfStatusPermission(MultiFormat2StatusType.MF2_OUTPUT8_STATUS, val);
				}
				if (!string.IsNullOrEmpty(name))
				{
					// Example for output 8: a status of 12 with a non-empty name stores m_num 12
					// with that name and its permission. The same 12 with an empty name leaves 12
					// unstored and the entry invalid.
					var cnaValue = CnaValueArray[cam_no].BpuMfOutput8CurrentFormat;
					cnaValue.m_value.m_num = val;
					cnaValue.m_value.m_name = name;
					cnaValue.m_value.m_permission = permission;
					cnaValue.m_valid = true;
					CnaValueArray[cam_no].BpuMfOutput8CurrentFormat = cnaValue;
				}
				else CnaValueArray[cam_no].BpuMfOutput8CurrentFormat = CnaValueArray[cam_no].BpuMfOutput8CurrentFormat.Valid(false);
			}
			// update 'BpuMfOutput9CurrentFormat'
			{
				var val = -1;
				var name = string.Empty;
				MultiFormatPermissionLevel permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
				if (new_ver)
				{
					// Output 9 is read even when outputs before it were just marked invalid,
					// because each block decides only from its own lookups.
					val = GetBpuMfStatus(MultiFormat2StatusType.MF2_OUTPUT9_STATUS);
					name = GetBpuMfStatusName(MultiFormat2StatusType.MF2_OUTPUT9_STATUS, val);
					permission = GetBpuMfStatusPermission(MultiFormat2StatusType.MF2_OUTPUT9_STATUS, val);
				}
				if (!string.IsNullOrEmpty(name))
				{
					var cnaValue = CnaValueArray[cam_no].BpuMfOutput9CurrentFormat;
					cnaValue.m_value.m_num = val;
					cnaValue.m_value.m_name = name;
					cnaValue.m_value.m_permission = permission;
					cnaValue.m_valid = true;
					CnaValueArray[cam_no].BpuMfOutput9CurrentFormat = cnaValue;
				}
				else CnaValueArray[cam_no].BpuMfOutput9CurrentFormat = CnaValueArray[cam_no].BpuMfOutput9CurrentFormat.Valid(false);
			}
			// update 'BpuMfOutput10CurrentFormat'
			{
				var val = -1;
				var name = string.Empty;
				MultiFormatPermissionLevel permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
				if (new_ver)
				{
					// Output 10 uses the same val for the name and permission lookups; reading the
					// status again between them could pair a name with a different number.
					val = GetBpuMfStatus(MultiFormat2StatusType.MF2_OUTPUT10_STATUS);
					name = GetBpuMfStatusName(MultiFormat2StatusType.MF2_OUTPUT10_STATUS, val);
					permission = GetBpuMfStatusPermission(MultiFormat2StatusType.MF2_OUTPUT10_STATUS, val);
				}
				if (!string.IsNullOrEmpty(name))
				{
					// Only the four fields named below change for output 10; anything else in the
					// entry keeps its earlier value.
					var cnaValue = CnaValueArray[cam_no].BpuMfOutput10CurrentFormat;
					cnaValue.m_value.m_num = val;
					cnaValue.m_value.m_name = name;
					cnaValue.m_value.m_permission = permission;
					cnaValue.m_valid = true;
					CnaValueArray[cam_no].BpuMfOutput10CurrentFormat = cnaValue;
				}
				else CnaValueArray[cam_no].BpuMfOutput10CurrentFormat = CnaValueArray[cam_no].BpuMfOutput10CurrentFormat.Valid(false);
			}
			// update 'BpuMfOutput11CurrentFormat'
			{
				var val = -1;
				var name = string.Empty;
				MultiFormatPermissionLevel permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
				if (new_ver)
				{
					// Output 11's result depends only on its own status type and on new_ver, never
					// on the outcome of output 10.
					val = GetBpuMfStatus(MultiFormat2StatusType.MF2_OUTPUT11_STATUS);
					name = GetBpuMfStatusName(MultiFormat2StatusType.MF2_OUTPUT11_STATUS, val);
					permission = GetBpuMfStatusPermission(MultiFormat2StatusType.MF2_OUTPUT11_STATUS, val);
				}
				if (!string.IsNullOrEmpty(name))
				{
					var cnaValue = CnaValueArray[cam_no].BpuMfOutput11CurrentFormat;
					cnaValue.m_value.m_num = val;
					cnaValue.m_value.m_name = name;
					cnaValue.m_value.m_permission = permission;
					cnaValue.m_valid = true;
					CnaValueArray[cam_no].BpuMfOutput11CurrentFormat = cnaValue;
				}
				else CnaValueArray[cam_no].BpuMfOutput11CurrentFormat = CnaValueArray[cam_no].BpuMfOutput11CurrentFormat.Valid(false);
			}
			// update 'BpuMfOutput12CurrentFormat'
			{
				var val = -1;
				var name = string.Empty;
				MultiFormatPermissionLevel permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
				if (new_ver)
				{
					// Output 12: the number written to m_num is exactly what GetBpuMfStatus
					// returned here, with no range check applied in this method.
					val = GetBpuMfStatus(MultiFormat2StatusType.MF2_OUTPUT12_STATUS);
					name = GetBpuMfStatusName(MultiFormat2StatusType.MF2_OUTPUT12_STATUS, val);
					permission = GetBpuMfStatusPermission(MultiFormat2StatusType.MF2_OUTPUT12_STATUS, val);
				}
				if (!string.IsNullOrEmpty(name))
				{
					var cnaValue = CnaValueArray[cam_no].BpuMfOutput12CurrentFormat;
					cnaValue.m_value.m_num = val;
					cnaValue.m_value.m_name = name;
					cnaValue.m_value.m_permission = permission;
					cnaValue.m_valid = true;
					CnaValueArray[cam_no].BpuMfOutput12CurrentFormat = cnaValue;
				}
				else CnaValueArray[cam_no].BpuMfOutput12CurrentFormat = CnaValueArray[cam_no].BpuMfOutput12CurrentFormat.Valid(false);
			}
			// update 'BpuMfOutput13CurrentFormat'
			{
				var val = -1;
				var name = string.Empty;
				MultiFormatPermissionLevel permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
				if (new_ver)
				{
					// Output 13 repeats the pattern. Each block makes three getter calls, so with
					// new_ver true a full run makes 99 calls across the transmit link and 32
					// outputs.
					val = GetBpuMfStatus(MultiFormat2StatusType.MF2_OUTPUT13_STATUS);
					name = GetBpuMfStatusName(MultiFormat2StatusType.MF2_OUTPUT13_STATUS, val);
					permission = GetBpuMfStatusPermission(MultiFormat2StatusType.MF2_OUTPUT13_STATUS, val);
				}
				if (!string.IsNullOrEmpty(name))
				{
					var cnaValue = CnaValueArray[cam_no].BpuMfOutput13CurrentFormat;
					cnaValue.m_value.m_num = val;
					cnaValue.m_value.m_name = name;
					cnaValue.m_value.m_permission = permission;
					cnaValue.m_valid = true;
					CnaValueArray[cam_no].BpuMfOutput13CurrentFormat = cnaValue;
				}
				else CnaValueArray[cam_no].BpuMfOutput13CurrentFormat = CnaValueArray[cam_no].BpuMfOutput13CurrentFormat.Valid(false);
			}
			// update 'BpuMfOutput14CurrentFormat'
			{
				var val = -1;
				var name = string.Empty;
				MultiFormatPermissionLevel permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
				if (new_ver)
				{
					// Output 14 must be queried with MF2_OUTPUT14_STATUS so that its format is not
					// written over output 13's or output 15's.
					val = GetBpuMfStatus(MultiFormat2StatusType.MF2_OUTPUT14_STATUS);
					name = GetBpuMfStatusName(MultiFormat2StatusType.MF2_OUTPUT14_STATUS, val);
					permission = GetBpuMfStatusPermission(MultiFormat2StatusType.MF2_OUTPUT14_STATUS, val);
				}
				if (!string.IsNullOrEmpty(name))
				{
					var cnaValue = CnaValueArray[cam_no].BpuMfOutput14CurrentFormat;
					cnaValue.m_value.m_num = val;
					cnaValue.m_value.m_name = name;
					cnaValue.m_value.m_permission = permission;
					cnaValue.m_valid = true;
					CnaValueArray[cam_no].BpuMfOutput14CurrentFormat = cnaValue;
				}
				else CnaValueArray[cam_no].BpuMfOutput14CurrentFormat = CnaValueArray[cam_no].BpuMfOutput14CurrentFormat.Valid(false);
			}
			// update 'BpuMfOutput15CurrentFormat'
			{
				var val = -1;
				var name = string.Empty;
				MultiFormatPermissionLevel permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
				if (new_ver)
				{
					// For output 15, the permission is fetched only when new_ver is true;
					// otherwise the default level stays local and is dropped with the block.
					val = GetBpuMfStatus(MultiFormat2StatusType.MF2_OUTPUT15_STATUS);
					name = GetBpuMfStatusName(MultiFormat2StatusType.MF2_OUTPUT15_STATUS, val);
					permission = GetBpuMfStatusPermission(MultiFormat2StatusType.MF2_OUTPUT15_STATUS, val);
				}
				if (!string.IsNullOrEmpty(name))
				{
					var cnaValue = CnaValueArray[cam_no].BpuMfOutput15CurrentFormat;
					cnaValue.m_value.m_num = val;
					cnaValue.m_value.m_name = name;
					cnaValue.m_value.m_permission = permission;
					cnaValue.m_valid = true;
					CnaValueArray[cam_no].BpuMfOutput15CurrentFormat = cnaValue;
				}
				else CnaValueArray[cam_no].BpuMfOutput15CurrentFormat = CnaValueArray[cam_no].BpuMfOutput15CurrentFormat.Valid(false);
			}
			// update 'BpuMfOutput16CurrentFormat'
			{
				var val = -1;
				var name = string.Empty;
				MultiFormatPermissionLevel permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
				if (new_ver)
				{
					// Output 16 is the midpoint of the run. Its entry is updated after outputs 1
					// to 15 and before 17 to 32, in the order the blocks are written.
					val = GetBpuMfStatus(MultiFormat2StatusType.MF2_OUTPUT16_STATUS);
					name = GetBpuMfStatusName(MultiFormat2StatusType.MF2_OUTPUT16_STATUS, val);
					permission = GetBpuMfStatusPermission(MultiFormat2StatusType.MF2_OUTPUT16_STATUS, val);
				}
				if (!string.IsNullOrEmpty(name))
				{
					// Output 16's entry is marked valid only on this path; the invalid path passes
					// through Valid(false) instead.
					var cnaValue = CnaValueArray[cam_no].BpuMfOutput16CurrentFormat;
					cnaValue.m_value.m_num = val;
					cnaValue.m_value.m_name = name;
					cnaValue.m_value.m_permission = permission;
					cnaValue.m_valid = true;
					CnaValueArray[cam_no].BpuMfOutput16CurrentFormat = cnaValue;
				}
				else CnaValueArray[cam_no].BpuMfOutput16CurrentFormat = CnaValueArray[cam_no].BpuMfOutput16CurrentFormat.Valid(false);
			}
			// update 'BpuMfOutput17CurrentFormat'
			{
				var val = -1;
				var name = string.Empty;
				MultiFormatPermissionLevel permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
				if (new_ver)
				{
					// Output 17's name lookup receives the number just read for output 17. An
					// empty or null name here invalidates only output 17.
					val = GetBpuMfStatus(MultiFormat2StatusType.MF2_OUTPUT17_STATUS);
					name = GetBpuMfStatusName(MultiFormat2StatusType.MF2_OUTPUT17_STATUS, val);
					permission = GetBpuMfStatusPermission(MultiFormat2StatusType.MF2_OUTPUT17_STATUS, val);
				}
				if (!string.IsNullOrEmpty(name))
				{
					var cnaValue = CnaValueArray[cam_no].BpuMfOutput17CurrentFormat;
					cnaValue.m_value.m_num = val;
					cnaValue.m_value.m_name = name;
					cnaValue.m_value.m_permission = permission;
					cnaValue.m_valid = true;
					CnaValueArray[cam_no].BpuMfOutput17CurrentFormat = cnaValue;
				}
				else CnaValueArray[cam_no].BpuMfOutput17CurrentFormat = CnaValueArray[cam_no].BpuMfOutput17CurrentFormat.Valid(false);
			}
			// update 'BpuMfOutput18CurrentFormat'
			{
				var val = -1;
				var name = string.Empty;
				MultiFormatPermissionLevel permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
				if (new_ver)
				{
					// Output 18 uses its own status type; the values for output 17 went out of
					// scope when its block closed.
					val = GetBpuMfStatus(MultiFormat2StatusType.MF2_OUTPUT18_STATUS);
					name = GetBpuMfStatusName(MultiFormat2StatusType.MF2_OUTPUT18_STATUS, val);
					permission = GetBpuMfStatusPermission(MultiFormat2StatusType.MF2_OUTPUT18_STATUS, val);
				}
				if (!string.IsNullOrEmpty(name))
				{
					var cnaValue = CnaValueArray[cam_no].BpuMfOutput18CurrentFormat;
					cnaValue.m_value.m_num = val;
					cnaValue.m_value.m_name = name;
					cnaValue.m_value.m_permission = permission;
					cnaValue.m_valid = true;
					CnaValueArray[cam_no].BpuMfOutput18CurrentFormat = cnaValue;
				}
				else CnaValueArray[cam_no].BpuMfOutput18CurrentFormat = CnaValueArray[cam_no].BpuMfOutput18CurrentFormat.Valid(false);
			}
			// update 'BpuMfOutput19CurrentFormat'
			{
				var val = -1;
				var name = string.Empty;
				MultiFormatPermissionLevel permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
				if (new_ver)
				{
					// Example for output 19: with new_ver false the getters are skipped, name
					// stays empty, and BpuMfOutput19CurrentFormat is replaced by its Valid(false)
					// result.
					val = GetBpuMfStatus(MultiFormat2StatusType.MF2_OUTPUT19_STATUS);
					name = GetBpuMfStatusName(MultiFormat2StatusType.MF2_OUTPUT19_STATUS, val);
					permission = GetBpuMfStatusPermission(MultiFormat2StatusType.MF2_OUTPUT19_STATUS, val);
				}
				if (!string.IsNullOrEmpty(name))
				{
					var cnaValue = CnaValueArray[cam_no].BpuMfOutput19CurrentFormat;
					cnaValue.m_value.m_num = val;
					cnaValue.m_value.m_name = name;
					cnaValue.m_value.m_permission = permission;
					cnaValue.m_valid = true;
					CnaValueArray[cam_no].BpuMfOutput19CurrentFormat = cnaValue;
				}
				else CnaValueArray[cam_no].BpuMfOutput19CurrentFormat = CnaValueArray[cam_no].BpuMfOutput19CurrentFormat.Valid(false);
			}
			// update 'BpuMfOutput20CurrentFormat'
			{
				var val = -1;
				var name = string.Empty;
				MultiFormatPermissionLevel permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
				if (new_ver)
				{
					// Output 20's three reads happen back to back, so the stored triple reflects
					// one moment's status for this output.
					val = GetBpuMfStatus(MultiFormat2StatusType.MF2_OUTPUT20_STATUS);
					name = GetBpuMfStatusName(MultiFormat2StatusType.MF2_OUTPUT20_STATUS, val);
					permission = GetBpuMfStatusPermission(MultiFormat2StatusType.MF2_OUTPUT20_STATUS, val);
				}
				if (!string.IsNullOrEmpty(name))
				{
					var cnaValue = CnaValueArray[cam_no].BpuMfOutput20CurrentFormat;
					cnaValue.m_value.m_num = val;
					cnaValue.m_value.m_name = name;
					cnaValue.m_value.m_permission = permission;
					cnaValue.m_valid = true;
					CnaValueArray[cam_no].BpuMfOutput20CurrentFormat = cnaValue;
				}
				else CnaValueArray[cam_no].BpuMfOutput20CurrentFormat = CnaValueArray[cam_no].BpuMfOutput20CurrentFormat.Valid(false);
			}
			// update 'BpuMfOutput21CurrentFormat'
			{
				var val = -1;
				var name = string.Empty;
				MultiFormatPermissionLevel permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
				if (new_ver)
				{
					// Output 21 is filed under BpuMfOutput21CurrentFormat; the status type and
					// property must change together if outputs are renumbered.
					val = GetBpuMfStatus(MultiFormat2StatusType.MF2_OUTPUT21_STATUS);
					name = GetBpuMfStatusName(MultiFormat2StatusType.MF2_OUTPUT21_STATUS, val);
					permission = GetBpuMfStatusPermission(MultiFormat2StatusType.MF2_OUTPUT21_STATUS, val);
				}
				if (!string.IsNullOrEmpty(name))
				{
					var cnaValue = CnaValueArray[cam_no].BpuMfOutput21CurrentFormat;
					cnaValue.m_value.m_num = val;
					cnaValue.m_value.m_name = name;
					cnaValue.m_value.m_permission = permission;
					cnaValue.m_valid = true;
					CnaValueArray[cam_no].BpuMfOutput21CurrentFormat = cnaValue;
				}
				else CnaValueArray[cam_no].BpuMfOutput21CurrentFormat = CnaValueArray[cam_no].BpuMfOutput21CurrentFormat.Valid(false);
			}
			// update 'BpuMfOutput22CurrentFormat'
			{
				var val = -1;
				var name = string.Empty;
				MultiFormatPermissionLevel permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
				if (new_ver)
				{
					// Output 22 stores whatever permission level the lookup returns, including
					// MF_PL_UNKNOWN if that is what comes back, as long as the name is non-empty.
					val = GetBpuMfStatus(MultiFormat2StatusType.MF2_OUTPUT22_STATUS);
					name = GetBpuMfStatusName(MultiFormat2StatusType.MF2_OUTPUT22_STATUS, val);
					permission = GetBpuMfStatusPermission(MultiFormat2StatusType.MF2_OUTPUT22_STATUS, val);
				}
				if (!string.IsNullOrEmpty(name))
				{
					var cnaValue = CnaValueArray[cam_no].BpuMfOutput22CurrentFormat;
					cnaValue.m_value.m_num = val;
					cnaValue.m_value.m_name = name;
					cnaValue.m_value.m_permission = permission;
					cnaValue.m_valid = true;
					CnaValueArray[cam_no].BpuMfOutput22CurrentFormat = cnaValue;
				}
				else CnaValueArray[cam_no].BpuMfOutput22CurrentFormat = CnaValueArray[cam_no].BpuMfOutput22CurrentFormat.Valid(false);
			}
			// update 'BpuMfOutput23CurrentFormat'
			{
				var val = -1;
				var name = string.Empty;
				MultiFormatPermissionLevel permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
				if (new_ver)
				{
					// Output 23 follows the same store-or-invalidate rule, so a non-empty name is
					// the only condition for m_valid becoming true.
					val = GetBpuMfStatus(MultiFormat2StatusType.MF2_OUTPUT23_STATUS);
					name = GetBpuMfStatusName(MultiFormat2StatusType.MF2_OUTPUT23_STATUS, val);
					permission = GetBpuMfStatusPermission(MultiFormat2StatusType.MF2_OUTPUT23_STATUS, val);
				}
				if (!string.IsNullOrEmpty(name))
				{
					var cnaValue = CnaValueArray[cam_no].BpuMfOutput23CurrentFormat;
					cnaValue.m_value.m_num = val;
					cnaValue.m_value.m_name = name;
					cnaValue.m_value.m_permission = permission;
					cnaValue.m_valid = true;
					CnaValueArray[cam_no].BpuMfOutput23CurrentFormat = cnaValue;
				}
				else CnaValueArray[cam_no].BpuMfOutput23CurrentFormat = CnaValueArray[cam_no].BpuMfOutput23CurrentFormat.Valid(false);
			}
			// update 'BpuMfOutput24CurrentFormat'
			{
				var val = -1;
				var name = string.Empty;
				MultiFormatPermissionLevel permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
				if (new_ver)
				{
					// Output 24's block is independent of the rest; removing or reordering it
					// changes only which entries are refreshed before a getter failure would stop
					// the method.
					val = GetBpuMfStatus(MultiFormat2StatusType.MF2_OUTPUT24_STATUS);
					name = GetBpuMfStatusName(MultiFormat2StatusType.MF2_OUTPUT24_STATUS, val);
					permission = GetBpuMfStatusPermission(MultiFormat2StatusType.MF2_OUTPUT24_STATUS, val);
				}
				if (!string.IsNullOrEmpty(name))
				{
					var cnaValue = CnaValueArray[cam_no].BpuMfOutput24CurrentFormat;
					cnaValue.m_value.m_num = val;
					cnaValue.m_value.m_name = name;
					cnaValue.m_value.m_permission = permission;
					cnaValue.m_valid = true;
					CnaValueArray[cam_no].BpuMfOutput24CurrentFormat = cnaValue;
				}
				else CnaValueArray[cam_no].BpuMfOutput24CurrentFormat = CnaValueArray[cam_no].BpuMfOutput24CurrentFormat.Valid(false);
			}
			// update 'BpuMfOutput25CurrentFormat'
			{
				var val = -1;
				var name = string.Empty;
				MultiFormatPermissionLevel permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
				if (new_ver)
				{
					// Output 25 is queried through MF2_OUTPUT25_STATUS, and its results go only to
					// BpuMfOutput25CurrentFormat.
					val = GetBpuMfStatus(MultiFormat2StatusType.MF2_OUTPUT25_STATUS);
					name = GetBpuMfStatusName(MultiFormat2StatusType.MF2_OUTPUT25_STATUS, val);
					permission = GetBpuMfStatusPermission(MultiFormat2StatusType.MF2_OUTPUT25_STATUS, val);
				}
				if (!string.IsNullOrEmpty(name))
				{
					var cnaValue = CnaValueArray[cam_no].BpuMfOutput25CurrentFormat;
					cnaValue.m_value.m_num = val;
					cnaValue.m_value.m_name = name;
					cnaValue.m_value.m_permission = permission;
					cnaValue.m_valid = true;
					CnaValueArray[cam_no].BpuMfOutput25CurrentFormat = cnaValue;
				}
				else CnaValueArray[cam_no].BpuMfOutput25CurrentFormat = CnaValueArray[cam_no].BpuMfOutput25CurrentFormat.Valid(false);
			}
			// update 'BpuMfOutput26CurrentFormat'
			{
				var val = -1;
				var name = string.Empty;
				MultiFormatPermissionLevel permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
				if (new_ver)
				{
					// For output 26, a negative status number with a non-empty name is still
					// stored as valid, because only the name is checked.
					val = GetBpuMfStatus(MultiFormat2StatusType.MF2_OUTPUT26_STATUS);
					name = GetBpuMfStatusName(MultiFormat2StatusType.MF2_OUTPUT26_STATUS, val);
					permission = GetBpuMfStatusPermission(MultiFormat2StatusType.MF2_OUTPUT26_STATUS, val);
				}
				if (!string.IsNullOrEmpty(name))
				{
					var cnaValue = CnaValueArray[cam_no].BpuMfOutput26CurrentFormat;
					cnaValue.m_value.m_num = val;
					cnaValue.m_value.m_name = name;
					cnaValue.m_value.m_permission = permission;
					cnaValue.m_valid = true;
					CnaValueArray[cam_no].BpuMfOutput26CurrentFormat = cnaValue;
				}
				else CnaValueArray[cam_no].BpuMfOutput26CurrentFormat = CnaValueArray[cam_no].BpuMfOutput26CurrentFormat.Valid(false);
			}
			// update 'BpuMfOutput27CurrentFormat'
			{
				var val = -1;
				var name = string.Empty;
				MultiFormatPermissionLevel permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
				if (new_ver)
				{
					// Output 27 reuses cam_no unchanged, so this entry belongs to the same camera
					// slot as the transmit link written first.
					val = GetBpuMfStatus(MultiFormat2StatusType.MF2_OUTPUT27_STATUS);
					name = GetBpuMfStatusName(MultiFormat2StatusType.MF2_OUTPUT27_STATUS, val);
					permission = GetBpuMfStatusPermission(MultiFormat2StatusType.MF2_OUTPUT27_STATUS, val);
				}
				if (!string.IsNullOrEmpty(name))
				{
					var cnaValue = CnaValueArray[cam_no].BpuMfOutput27CurrentFormat;
					cnaValue.m_value.m_num = val;
					cnaValue.m_value.m_name = name;
					cnaValue.m_value.m_permission = permission;
					cnaValue.m_valid = true;
					CnaValueArray[cam_no].BpuMfOutput27CurrentFormat = cnaValue;
				}
				else CnaValueArray[cam_no].BpuMfOutput27CurrentFormat = CnaValueArray[cam_no].BpuMfOutput27CurrentFormat.Valid(false);
			}
			// update 'BpuMfOutput28CurrentFormat'
			{
				var val = -1;
				var name = string.Empty;
				MultiFormatPermissionLevel permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
				if (new_ver)
				{
					// Output 28: the lookups are keyed by val, so the name and permission stored
					// together always match the number stored in m_num.
					val = GetBpuMfStatus(MultiFormat2StatusType.MF2_OUTPUT28_STATUS);
					name = GetBpuMfStatusName(MultiFormat2StatusType.MF2_OUTPUT28_STATUS, val);
					permission = GetBpuMfStatusPermission(MultiFormat2StatusType.MF2_OUTPUT28_STATUS, val);
				}
				if (!string.IsNullOrEmpty(name))
				{
					var cnaValue = CnaValueArray[cam_no].BpuMfOutput28CurrentFormat;
					cnaValue.m_value.m_num = val;
					cnaValue.m_value.m_name = name;
					cnaValue.m_value.m_permission = permission;
					cnaValue.m_valid = true;
					CnaValueArray[cam_no].BpuMfOutput28CurrentFormat = cnaValue;
				}
				else CnaValueArray[cam_no].BpuMfOutput28CurrentFormat = CnaValueArray[cam_no].BpuMfOutput28CurrentFormat.Valid(false);
			}
			// update 'BpuMfOutput29CurrentFormat'
			{
				var val = -1;
				var name = string.Empty;
				MultiFormatPermissionLevel permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
				if (new_ver)
				{
					// Output 29 is refreshed after output 28; a getter failure here would leave
					// outputs 30 to 32 as they were before the call.
					val = GetBpuMfStatus(MultiFormat2StatusType.MF2_OUTPUT29_STATUS);
					name = GetBpuMfStatusName(MultiFormat2StatusType.MF2_OUTPUT29_STATUS, val);
					permission = GetBpuMfStatusPermission(MultiFormat2StatusType.MF2_OUTPUT29_STATUS, val);
				}
				if (!string.IsNullOrEmpty(name))
				{
					var cnaValue = CnaValueArray[cam_no].BpuMfOutput29CurrentFormat;
					cnaValue.m_value.m_num = val;
					cnaValue.m_value.m_name = name;
					cnaValue.m_value.m_permission = permission;
					cnaValue.m_valid = true;
					CnaValueArray[cam_no].BpuMfOutput29CurrentFormat = cnaValue;
				}
				else CnaValueArray[cam_no].BpuMfOutput29CurrentFormat = CnaValueArray[cam_no].BpuMfOutput29CurrentFormat.Valid(false);
			}
			// update 'BpuMfOutput30CurrentFormat'
			{
				var val = -1;
				var name = string.Empty;
				MultiFormatPermissionLevel permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
				if (new_ver)
				{
					// Output 30 repeats the read-then-look-up order; both lookups need the number,
					// so it must come first.
					val = GetBpuMfStatus(MultiFormat2StatusType.MF2_OUTPUT30_STATUS);
					name = GetBpuMfStatusName(MultiFormat2StatusType.MF2_OUTPUT30_STATUS, val);
					permission = GetBpuMfStatusPermission(MultiFormat2StatusType.MF2_OUTPUT30_STATUS, val);
				}
				if (!string.IsNullOrEmpty(name))
				{
					var cnaValue = CnaValueArray[cam_no].BpuMfOutput30CurrentFormat;
					cnaValue.m_value.m_num = val;
					cnaValue.m_value.m_name = name;
					cnaValue.m_value.m_permission = permission;
					cnaValue.m_valid = true;
					CnaValueArray[cam_no].BpuMfOutput30CurrentFormat = cnaValue;
				}
				else CnaValueArray[cam_no].BpuMfOutput30CurrentFormat = CnaValueArray[cam_no].BpuMfOutput30CurrentFormat.Valid(false);
			}
			// update 'BpuMfOutput31CurrentFormat'
			{
				var val = -1;
				var name = string.Empty;
				MultiFormatPermissionLevel permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
				if (new_ver)
				{
					// Output 31's status type and property share the number 31. Keep the pair
					// matched when the block is edited.
					val = GetBpuMfStatus(MultiFormat2StatusType.MF2_OUTPUT31_STATUS);
					name = GetBpuMfStatusName(MultiFormat2StatusType.MF2_OUTPUT31_STATUS, val);
					permission = GetBpuMfStatusPermission(MultiFormat2StatusType.MF2_OUTPUT31_STATUS, val);
				}
				if (!string.IsNullOrEmpty(name))
				{
					var cnaValue = CnaValueArray[cam_no].BpuMfOutput31CurrentFormat;
					cnaValue.m_value.m_num = val;
					cnaValue.m_value.m_name = name;
					cnaValue.m_value.m_permission = permission;
					cnaValue.m_valid = true;
					CnaValueArray[cam_no].BpuMfOutput31CurrentFormat = cnaValue;
				}
				else CnaValueArray[cam_no].BpuMfOutput31CurrentFormat = CnaValueArray[cam_no].BpuMfOutput31CurrentFormat.Valid(false);
			}
			// update 'BpuMfOutput32CurrentFormat'
			{
				var val = -1;
				var name = string.Empty;
				MultiFormatPermissionLevel permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
				if (new_ver)
				{
					// Output 32 is the last block. Once it finishes, every one of the 33 entries
					// for cam_no has been either refreshed or marked invalid by this call.
					val = GetBpuMfStatus(MultiFormat2StatusType.MF2_OUTPUT32_STATUS);
					name = GetBpuMfStatusName(MultiFormat2StatusType.MF2_OUTPUT32_STATUS, val);
					permission = GetBpuMfStatusPermission(MultiFormat2StatusType.MF2_OUTPUT32_STATUS, val);
				}
				if (!string.IsNullOrEmpty(name))
				{
					var cnaValue = CnaValueArray[cam_no].BpuMfOutput32CurrentFormat;
					cnaValue.m_value.m_num = val;
					cnaValue.m_value.m_name = name;
					cnaValue.m_value.m_permission = permission;
					cnaValue.m_valid = true;
					// The final write-back completes the update for output 32, and the method
					// returns with no further step.
					CnaValueArray[cam_no].BpuMfOutput32CurrentFormat = cnaValue;
				}
				else CnaValueArray[cam_no].BpuMfOutput32CurrentFormat = CnaValueArray[cam_no].BpuMfOutput32CurrentFormat.Valid(false);
			}
		}
		#endregion
	}
}
