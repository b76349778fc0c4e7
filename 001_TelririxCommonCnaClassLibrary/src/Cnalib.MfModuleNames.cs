/*
 * Refreshes, for one camera, the stored names of a multi-format unit's system, camera-transmit and
 * 32 output slots, and builds the list of selectable formats for one status type. Both methods
 * choose a lookup family by MultiFormatVersionType in the same order. Exactly MFN_NEW_VER uses the
 * Mfn lookups, MFN_NEW_VER2 and above use the Mf2 lookups, and other versions use the Mf lookups.
 * The one exception is the system name, which uses Mfn for everything at or above MFN_NEW_VER.
 * Names are written back into CnaValueArray[cam_no], marked valid when a lookup returns a
 * non-empty string and invalid otherwise. GetMfEnableFormat reads CcuBcSystemFreq1000 from the
 * same per-camera store, so its results depend on what was stored there before the call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Telririx.Common.CnaClassLibrary
{
    /// <summary>
    /// Notifyプロパティ
    /// </summary>
    /// <remarks>
    /// データ通知用のCnalibクラスで使用するプロパティ
    /// </remarks>
    public partial class Cnalib : INotifyPropertyChanged
    {
        #region "UpdateMfModuleName"
        /// <summary>
        /// MF情報更新
        /// </summary>
        /// <param name="cam_no">カメラ番号</param>
        /// <param name="mf_ver">MF Version</param>
        private void UpdateMfModuleName(int cam_no, MultiFormatVersionType mf_ver)
        {
            // Each of the 34 slots below (system, camera transmit, outputs 1 to 32) repeats the
            // same steps: choose a lookup by version, then either store the name as valid or mark
            // the slot invalid. No slot reads another slot's field.
            string tmpName = string.Empty;
            // This test differs from every later slot: there is no Mf2 branch, so every version
            // that passes it reads the system name through GetMfnModuleName.
            if (mf_ver >= MultiFormatVersionType.MFN_NEW_VER)
            {
                // The system slot uses the MultiFormatNewStatusType member here and the
                // MultiFormatStatusType member in the else branch, so each lookup family is keyed
                // by its own enum.
                tmpName = GetMfnModuleName(MultiFormatNewStatusType.MFN_SYSTEM_STATUS);
            }
            else
            {
                // Versions failing the test above read the system name through the Mf lookup keyed
                // by MF_SYSTEM_STATUS.
                tmpName = GetMfModuleName(MultiFormatStatusType.MF_SYSTEM_STATUS);
            }
            // A null or empty name counts as no module, so the slot takes the invalid path instead
            // of storing an empty string as valid.
            if (!string.IsNullOrEmpty(tmpName))
            {
                // The stored value is copied into a local, both fields are set, and the whole
                // value is assigned back so the property setter receives it. If CnaStringValue is
                // a value type, setting fields on the property expression itself would not change
                // the stored copy.
                CnaStringValue stringValue = CnaValueArray[cam_no].MfSystemModuleName;
                stringValue.m_value = tmpName;
                stringValue.m_valid = true;
                CnaValueArray[cam_no].MfSystemModuleName = stringValue;
            }
            else
            {
                // The result of Valid(false) replaces the slot. This method sets no m_value on
                // this path, so whatever name remains is decided by Valid.
                CnaValueArray[cam_no].MfSystemModuleName = CnaValueArray[cam_no].MfSystemModuleName.Valid(false);
            }

            // Without this reset, an older unit, which skips both branches below, would store the
            // system module name as the camera-transmit name.
            tmpName = string.Empty;
            // The camera-transmit slot has no Mf branch. Versions that are neither MFN_NEW_VER nor
            // at or above MFN_NEW_VER2 leave tmpName empty, and the slot is marked invalid.
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver)
            {
                // Only an exact match with MFN_NEW_VER takes the Mfn lookup. The Mf2 lookup is
                // tried only when this equality fails.
                tmpName = GetMfnModuleName(MultiFormatNewStatusType.MFN_CAMERA_TRANSMIT);
            }
            else if (mf_ver >= MultiFormatVersionType.MFN_NEW_VER2)
            {
                // MFN_NEW_VER2 and later read the name through GetMf2ModuleName, keyed by the same
                // MultiFormatNewStatusType member that the Mfn lookup uses.
                tmpName = GetMf2ModuleName(MultiFormatNewStatusType.MFN_CAMERA_TRANSMIT);
            }
            // Example: with mf_ver below both new-version tests, neither branch runs,
            // IsNullOrEmpty("") is true, and MfCameraTransmitModuleName goes through Valid(false).
            if (!string.IsNullOrEmpty(tmpName))
            {
                // The same copy, set and assign-back steps as the system slot, applied to
                // MfCameraTransmitModuleName.
                CnaStringValue stringValue = CnaValueArray[cam_no].MfCameraTransmitModuleName;
                stringValue.m_value = tmpName;
                stringValue.m_valid = true;
                CnaValueArray[cam_no].MfCameraTransmitModuleName = stringValue;
            }
            else
            {
                // This path is reached on versions with no branch above, and whenever the chosen
                // lookup returns null or empty.
                CnaValueArray[cam_no].MfCameraTransmitModuleName = CnaValueArray[cam_no].MfCameraTransmitModuleName.Valid(false);
            }

            // Outputs 1 to 3 are the only output slots with an Mf fallback, so they are the only
            // outputs that can become valid on versions below both new-version tests.
            tmpName = string.Empty;
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver)
            {
                // Each output block pairs one MFN_OUTPUTn_STATUS member with the
                // MfOutputnModuleName field. The number in the member, the lookup argument and the
                // field must all agree.
                tmpName = GetMfnModuleName(MultiFormatNewStatusType.MFN_OUTPUT1_STATUS);
            }
            else if (mf_ver >= MultiFormatVersionType.MFN_NEW_VER2)
            {
                // MFN_NEW_VER2 and later take the Mf2 lookup for output 1, using the same enum
                // member as the branch above.
                tmpName = GetMf2ModuleName(MultiFormatNewStatusType.MFN_OUTPUT1_STATUS);
            }
            else
            {
                // The Mf lookup is keyed by MultiFormatStatusType.MF_OUTPUT1_STATUS, a different
                // enum from the two branches above.
                tmpName = GetMfModuleName(MultiFormatStatusType.MF_OUTPUT1_STATUS);
            }
            // Example: with mf_ver at or above MFN_NEW_VER2, a non-empty GetMf2ModuleName result
            // is stored in MfOutput1ModuleName with m_valid set to true.
            if (!string.IsNullOrEmpty(tmpName))
            {
                CnaStringValue stringValue = CnaValueArray[cam_no].MfOutput1ModuleName;
                stringValue.m_value = tmpName;
                stringValue.m_valid = true;
                CnaValueArray[cam_no].MfOutput1ModuleName = stringValue;
            }
            else
            {
                // An empty result from any of the three lookups lands here, so output 1 can be
                // invalid even on a version that has a branch for it.
                CnaValueArray[cam_no].MfOutput1ModuleName = CnaValueArray[cam_no].MfOutput1ModuleName.Valid(false);
            }

            // Output 2 has the same three-way choice as output 1. The reset keeps the lookup
            // result of output 1 from leaking if a lookup is skipped.
            tmpName = string.Empty;
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver)
            {
                tmpName = GetMfnModuleName(MultiFormatNewStatusType.MFN_OUTPUT2_STATUS);
            }
            else if (mf_ver >= MultiFormatVersionType.MFN_NEW_VER2)
            {
                tmpName = GetMf2ModuleName(MultiFormatNewStatusType.MFN_OUTPUT2_STATUS);
            }
            else
            {
                // MF_OUTPUT2_STATUS of the older enum corresponds to MFN_OUTPUT2_STATUS in the new
                // enum, so all three lookups are asked about the same output number.
                tmpName = GetMfModuleName(MultiFormatStatusType.MF_OUTPUT2_STATUS);
            }
            // The valid path sets m_value and m_valid together before the single assignment, so
            // the setter never sees a half-updated value.
            if (!string.IsNullOrEmpty(tmpName))
            {
                CnaStringValue stringValue = CnaValueArray[cam_no].MfOutput2ModuleName;
                stringValue.m_value = tmpName;
                stringValue.m_valid = true;
                CnaValueArray[cam_no].MfOutput2ModuleName = stringValue;
            }
            else
            {
                // The invalid path for output 2 keeps the slot's existing value apart from what
                // Valid(false) changes.
                CnaValueArray[cam_no].MfOutput2ModuleName = CnaValueArray[cam_no].MfOutput2ModuleName.Valid(false);
            }

            // Output 3 is the last slot with an Mf fallback.
            tmpName = string.Empty;
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver)
            {
                tmpName = GetMfnModuleName(MultiFormatNewStatusType.MFN_OUTPUT3_STATUS);
            }
            else if (mf_ver >= MultiFormatVersionType.MFN_NEW_VER2)
            {
                tmpName = GetMf2ModuleName(MultiFormatNewStatusType.MFN_OUTPUT3_STATUS);
            }
            else
            {
                // After this branch, the else branch is absent for every remaining output.
                tmpName = GetMfModuleName(MultiFormatStatusType.MF_OUTPUT3_STATUS);
            }
            // Example: for an older unit, a non-empty GetMfModuleName(MF_OUTPUT3_STATUS) result
            // makes MfOutput3ModuleName valid. This cannot happen for outputs 4 to 32.
            if (!string.IsNullOrEmpty(tmpName))
            {
                CnaStringValue stringValue = CnaValueArray[cam_no].MfOutput3ModuleName;
                stringValue.m_value = tmpName;
                stringValue.m_valid = true;
                CnaValueArray[cam_no].MfOutput3ModuleName = stringValue;
            }
            else
            {
                CnaValueArray[cam_no].MfOutput3ModuleName = CnaValueArray[cam_no].MfOutput3ModuleName.Valid(false);
            }

            // Without this reset, an older unit would carry output 3's Mf name into output 4,
            // because no branch below assigns tmpName for it.
            tmpName = string.Empty;
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver)
            {
                tmpName = GetMfnModuleName(MultiFormatNewStatusType.MFN_OUTPUT4_STATUS);
            }
            else if (mf_ver >= MultiFormatVersionType.MFN_NEW_VER2)
            {
                tmpName = GetMf2ModuleName(MultiFormatNewStatusType.MFN_OUTPUT4_STATUS);
            }
            // From output 4 through output 32, all 29 slots end up on the invalid path on versions
            // that are neither MFN_NEW_VER nor at or above MFN_NEW_VER2.
            if (!string.IsNullOrEmpty(tmpName))
            {
                CnaStringValue stringValue = CnaValueArray[cam_no].MfOutput4ModuleName;
                stringValue.m_value = tmpName;
                stringValue.m_valid = true;
                CnaValueArray[cam_no].MfOutput4ModuleName = stringValue;
            }
            else
            {
                // Example: an older unit reaches this line with tmpName "", so MfOutput4ModuleName
                // is replaced by its Valid(false) result.
                CnaValueArray[cam_no].MfOutput4ModuleName = CnaValueArray[cam_no].MfOutput4ModuleName.Valid(false);
            }

            // Output 5 has a two-way choice, like the camera-transmit slot: Mfn for exactly
            // MFN_NEW_VER, Mf2 for MFN_NEW_VER2 and later.
            tmpName = string.Empty;
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver)
            {
                tmpName = GetMfnModuleName(MultiFormatNewStatusType.MFN_OUTPUT5_STATUS);
            }
            else if (mf_ver >= MultiFormatVersionType.MFN_NEW_VER2)
            {
                tmpName = GetMf2ModuleName(MultiFormatNewStatusType.MFN_OUTPUT5_STATUS);
            }
            // A lookup that returns null is handled the same way as one that returns an empty
            // string.
            if (!string.IsNullOrEmpty(tmpName))
            {
                CnaStringValue stringValue = CnaValueArray[cam_no].MfOutput5ModuleName;
                stringValue.m_value = tmpName;
                stringValue.m_valid = true;
                CnaValueArray[cam_no].MfOutput5ModuleName = stringValue;
            }
            else
            {
                CnaValueArray[cam_no].MfOutput5ModuleName = CnaValueArray[cam_no].MfOutput5ModuleName.Valid(false);
            }

            // Output 6 writes only MfOutput6ModuleName. When copying this block for another
            // output, change the enum member and both field references together, or a name is
            // stored under the wrong output.
            tmpName = string.Empty;
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver)
            {
                tmpName = GetMfnModuleName(MultiFormatNewStatusType.MFN_OUTPUT6_STATUS);
            }
            else if (mf_ver >= MultiFormatVersionType.MFN_NEW_VER2)
            {
                tmpName = GetMf2ModuleName(MultiFormatNewStatusType.MFN_OUTPUT6_STATUS);
            }
            // Whether this slot takes the valid path depends only on tmpName, not on the slot's
            // previous contents.
            if (!string.IsNullOrEmpty(tmpName))
            {
                CnaStringValue stringValue = CnaValueArray[cam_no].MfOutput6ModuleName;
                stringValue.m_value = tmpName;
                stringValue.m_valid = true;
                CnaValueArray[cam_no].MfOutput6ModuleName = stringValue;
            }
            else
            {
                CnaValueArray[cam_no].MfOutput6ModuleName = CnaValueArray[cam_no].MfOutput6ModuleName.Valid(false);
            }

            // mf_ver is not modified during the call, so outputs 4 to 32 all take the same branch
            // for a given version.
            tmpName = string.Empty;
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver)
            {
                tmpName = GetMfnModuleName(MultiFormatNewStatusType.MFN_OUTPUT7_STATUS);
            }
            else if (mf_ver >= MultiFormatVersionType.MFN_NEW_VER2)
            {
                tmpName = GetMf2ModuleName(MultiFormatNewStatusType.MFN_OUTPUT7_STATUS);
            }
            // Example: with mf_ver equal to MFN_NEW_VER, GetMfnModuleName(MFN_OUTPUT7_STATUS)
            // supplies the name, and a non-empty result makes MfOutput7ModuleName valid.
            if (!string.IsNullOrEmpty(tmpName))
            {
                CnaStringValue stringValue = CnaValueArray[cam_no].MfOutput7ModuleName;
                stringValue.m_value = tmpName;
                stringValue.m_valid = true;
                CnaValueArray[cam_no].MfOutput7ModuleName = stringValue;
            }
            else
            {
                CnaValueArray[cam_no].MfOutput7ModuleName = CnaValueArray[cam_no].MfOutput7ModuleName.Valid(false);
            }

            // cam_no must be a valid index into CnaValueArray. Each slot indexes it once to read
            // and once to write back.
            tmpName = string.Empty;
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver)
            {
                tmpName = GetMfnModuleName(MultiFormatNewStatusType.MFN_OUTPUT8_STATUS);
            }
            else if (mf_ver >= MultiFormatVersionType.MFN_NEW_VER2)
            {
                tmpName = GetMf2ModuleName(MultiFormatNewStatusType.MFN_OUTPUT8_STATUS);
            }
            // Output 8 stores its name through the same copy-and-assign step, so the setter runs
            // once per slot on the valid path.
            if (!string.IsNullOrEmpty(tmpName))
            {
                CnaStringValue stringValue = CnaValueArray[cam_no].MfOutput8ModuleName;
                stringValue.m_value = tmpName;
                stringValue.m_valid = true;
                CnaValueArray[cam_no].MfOutput8ModuleName = stringValue;
            }
            else
            {
                CnaValueArray[cam_no].MfOutput8ModuleName = CnaValueArray[cam_no].MfOutput8ModuleName.Valid(false);
            }

            // Output 9 follows the two-way choice. Versions with neither branch reach the
            // IsNullOrEmpty test with tmpName still empty.
            tmpName = string.Empty;
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver)
            {
                tmpName = GetMfnModuleName(MultiFormatNewStatusType.MFN_OUTPUT9_STATUS);
            }
            else if (mf_ver >= MultiFormatVersionType.MFN_NEW_VER2)
            {
                tmpName = GetMf2ModuleName(MultiFormatNewStatusType.MFN_OUTPUT9_STATUS);
            }
            // For output 9, an empty lookup result and an unsupported version end in the same
            // invalid state, and the two cannot be told apart afterwards.
            if (!string.IsNullOrEmpty(tmpName))
            {
                CnaStringValue stringValue = CnaValueArray[cam_no].MfOutput9ModuleName;
                stringValue.m_value = tmpName;
                stringValue.m_valid = true;
                CnaValueArray[cam_no].MfOutput9ModuleName = stringValue;
            }
            else
            {
                CnaValueArray[cam_no].MfOutput9ModuleName = CnaValueArray[cam_no].MfOutput9ModuleName.Valid(false);
            }

            // Output 10 onward uses two-digit enum members. Each block must still pair
            // MFN_OUTPUT10_STATUS and up with the matching MfOutput10ModuleName and up.
            tmpName = string.Empty;
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver)
            {
                tmpName = GetMfnModuleName(MultiFormatNewStatusType.MFN_OUTPUT10_STATUS);
            }
            else if (mf_ver >= MultiFormatVersionType.MFN_NEW_VER2)
            {
                tmpName = GetMf2ModuleName(MultiFormatNewStatusType.MFN_OUTPUT10_STATUS);
            }
            // Example: with mf_ver at or above MFN_NEW_VER2 and
            // GetMf2ModuleName(MFN_OUTPUT10_STATUS) returning empty, MfOutput10ModuleName goes
            // through Valid(false).
            if (!string.IsNullOrEmpty(tmpName))
            {
                CnaStringValue stringValue = CnaValueArray[cam_no].MfOutput10ModuleName;
                stringValue.m_value = tmpName;
                stringValue.m_valid = true;
                CnaValueArray[cam_no].MfOutput10ModuleName = stringValue;
            }
            else
            {
                CnaValueArray[cam_no].MfOutput10ModuleName = CnaValueArray[cam_no].MfOutput10ModuleName.Valid(false);
            }

            // Output 11 is looked up the same way. The order of the output blocks has no effect,
            // because none reads a field written by another.
            tmpName = string.Empty;
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver)
            {
                tmpName = GetMfnModuleName(MultiFormatNewStatusType.MFN_OUTPUT11_STATUS);
            }
            else if (mf_ver >= MultiFormatVersionType.MFN_NEW_VER2)
            {
                tmpName = GetMf2ModuleName(MultiFormatNewStatusType.MFN_OUTPUT11_STATUS);
            }
            // Only a non-empty name for output 11 sets m_valid to true.
            if (!string.IsNullOrEmpty(tmpName))
            {
                CnaStringValue stringValue = CnaValueArray[cam_no].MfOutput11ModuleName;
                stringValue.m_value = tmpName;
                stringValue.m_valid = true;
                CnaValueArray[cam_no].MfOutput11ModuleName = stringValue;
            }
            else
            {
                CnaValueArray[cam_no].MfOutput11ModuleName = CnaValueArray[cam_no].MfOutput11ModuleName.Valid(false);
            }

            // Output 12 uses the same two-way choice as outputs 4 to 32.
            tmpName = string.Empty;
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver)
            {
                tmpName = GetMfnModuleName(MultiFormatNewStatusType.MFN_OUTPUT12_STATUS);
            }
            else if (mf_ver >= MultiFormatVersionType.MFN_NEW_VER2)
            {
                tmpName = GetMf2ModuleName(MultiFormatNewStatusType.MFN_OUTPUT12_STATUS);
            }
            // The Mf2 lookup for output 12 is reached only when mf_ver is not exactly MFN_NEW_VER.
            if (!string.IsNullOrEmpty(tmpName))
            {
                CnaStringValue stringValue = CnaValueArray[cam_no].MfOutput12ModuleName;
                stringValue.m_value = tmpName;
                stringValue.m_valid = true;
                CnaValueArray[cam_no].MfOutput12ModuleName = stringValue;
            }
            else
            {
                CnaValueArray[cam_no].MfOutput12ModuleName = CnaValueArray[cam_no].MfOutput12ModuleName.Valid(false);
            }

            // Output 13 has no fallback for older versions, so it can only become valid with
            // MFN_NEW_VER or MFN_NEW_VER2 and later.
            tmpName = string.Empty;
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver)
            {
                tmpName = GetMfnModuleName(MultiFormatNewStatusType.MFN_OUTPUT13_STATUS);
            }
            else if (mf_ver >= MultiFormatVersionType.MFN_NEW_VER2)
            {
                tmpName = GetMf2ModuleName(MultiFormatNewStatusType.MFN_OUTPUT13_STATUS);
            }
            // The value written for output 13 is the local copy taken from MfOutput13ModuleName
            // with both fields overwritten.
            if (!string.IsNullOrEmpty(tmpName))
            {
                CnaStringValue stringValue = CnaValueArray[cam_no].MfOutput13ModuleName;
                stringValue.m_value = tmpName;
                stringValue.m_valid = true;
                CnaValueArray[cam_no].MfOutput13ModuleName = stringValue;
            }
            else
            {
                CnaValueArray[cam_no].MfOutput13ModuleName = CnaValueArray[cam_no].MfOutput13ModuleName.Valid(false);
            }

            // Output 14 repeats the pattern. Each lookup call runs once per slot per call of this
            // method.
            tmpName = string.Empty;
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver)
            {
                tmpName = GetMfnModuleName(MultiFormatNewStatusType.MFN_OUTPUT14_STATUS);
            }
            else if (mf_ver >= MultiFormatVersionType.MFN_NEW_VER2)
            {
                tmpName = GetMf2ModuleName(MultiFormatNewStatusType.MFN_OUTPUT14_STATUS);
            }
            // A name made only of whitespace is not empty, so it would be stored as a valid output
            // 14 name.
            if (!string.IsNullOrEmpty(tmpName))
            {
                CnaStringValue stringValue = CnaValueArray[cam_no].MfOutput14ModuleName;
                stringValue.m_value = tmpName;
                stringValue.m_valid = true;
                CnaValueArray[cam_no].MfOutput14ModuleName = stringValue;
            }
            else
            {
                CnaValueArray[cam_no].MfOutput14ModuleName = CnaValueArray[cam_no].MfOutput14ModuleName.Valid(false);
            }

            // Output 15 uses the Mfn and Mf2 lookups with MFN_OUTPUT15_STATUS.
            tmpName = string.Empty;
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver)
            {
                tmpName = GetMfnModuleName(MultiFormatNewStatusType.MFN_OUTPUT15_STATUS);
            }
            else if (mf_ver >= MultiFormatVersionType.MFN_NEW_VER2)
            {
                tmpName = GetMf2ModuleName(MultiFormatNewStatusType.MFN_OUTPUT15_STATUS);
            }
            // On the valid path, the whole MfOutput15ModuleName value is replaced in one
            // assignment.
            if (!string.IsNullOrEmpty(tmpName))
            {
                CnaStringValue stringValue = CnaValueArray[cam_no].MfOutput15ModuleName;
                stringValue.m_value = tmpName;
                stringValue.m_valid = true;
                CnaValueArray[cam_no].MfOutput15ModuleName = stringValue;
            }
            else
            {
                CnaValueArray[cam_no].MfOutput15ModuleName = CnaValueArray[cam_no].MfOutput15ModuleName.Valid(false);
            }

            // Output 16 sits halfway through the 32 outputs. Every output from here on is handled
            // the same way as output 4.
            tmpName = string.Empty;
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver)
            {
                tmpName = GetMfnModuleName(MultiFormatNewStatusType.MFN_OUTPUT16_STATUS);
            }
            else if (mf_ver >= MultiFormatVersionType.MFN_NEW_VER2)
            {
                tmpName = GetMf2ModuleName(MultiFormatNewStatusType.MFN_OUTPUT16_STATUS);
            }
            // Example: MFN_NEW_VER with GetMfnModuleName(MFN_OUTPUT16_STATUS) returning a name
            // stores it with m_valid true in MfOutput16ModuleName.
            if (!string.IsNullOrEmpty(tmpName))
            {
                CnaStringValue stringValue = CnaValueArray[cam_no].MfOutput16ModuleName;
                stringValue.m_value = tmpName;
                stringValue.m_valid = true;
                CnaValueArray[cam_no].MfOutput16ModuleName = stringValue;
            }
            else
            {
                CnaValueArray[cam_no].MfOutput16ModuleName = CnaValueArray[cam_no].MfOutput16ModuleName.Valid(false);
            }

            // Output 17: for MFN_NEW_VER the Mfn lookup is used, and for MFN_NEW_VER2 and later
            // the Mf2 lookup.
            tmpName = string.Empty;
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver)
            {
                tmpName = GetMfnModuleName(MultiFormatNewStatusType.MFN_OUTPUT17_STATUS);
            }
            else if (mf_ver >= MultiFormatVersionType.MFN_NEW_VER2)
            {
                tmpName = GetMf2ModuleName(MultiFormatNewStatusType.MFN_OUTPUT17_STATUS);
            }
            // Output 17's validity is recomputed on every call, so a name that later comes back
            // empty moves the slot back to invalid.
            if (!string.IsNullOrEmpty(tmpName))
            {
                CnaStringValue stringValue = CnaValueArray[cam_no].MfOutput17ModuleName;
                stringValue.m_value = tmpName;
                stringValue.m_valid = true;
                CnaValueArray[cam_no].MfOutput17ModuleName = stringValue;
            }
            else
            {
                CnaValueArray[cam_no].MfOutput17ModuleName = CnaValueArray[cam_no].MfOutput17ModuleName.Valid(false);
            }

            // Output 18 is the next two-way block, keyed by MFN_OUTPUT18_STATUS.
            tmpName = string.Empty;
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver)
            {
                tmpName = GetMfnModuleName(MultiFormatNewStatusType.MFN_OUTPUT18_STATUS);
            }
            else if (mf_ver >= MultiFormatVersionType.MFN_NEW_VER2)
            {
                tmpName = GetMf2ModuleName(MultiFormatNewStatusType.MFN_OUTPUT18_STATUS);
            }
            // The IsNullOrEmpty check guards output 18 the same way as every other slot.
            if (!string.IsNullOrEmpty(tmpName))
            {
                CnaStringValue stringValue = CnaValueArray[cam_no].MfOutput18ModuleName;
                stringValue.m_value = tmpName;
                stringValue.m_valid = true;
                CnaValueArray[cam_no].MfOutput18ModuleName = stringValue;
            }
            else
            {
                CnaValueArray[cam_no].MfOutput18ModuleName = CnaValueArray[cam_no].MfOutput18ModuleName.Valid(false);
            }

            // Output 19 has no Mf branch, so its reset value decides the result for older units.
            tmpName = string.Empty;
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver)
            {
                tmpName = GetMfnModuleName(MultiFormatNewStatusType.MFN_OUTPUT19_STATUS);
            }
            else if (mf_ver >= MultiFormatVersionType.MFN_NEW_VER2)
            {
                tmpName = GetMf2ModuleName(MultiFormatNewStatusType.MFN_OUTPUT19_STATUS);
            }
            // The copy read from MfOutput19ModuleName keeps any fields other than m_value and
            // m_valid unchanged when assigned back.
            if (!string.IsNullOrEmpty(tmpName))
            {
                CnaStringValue stringValue = CnaValueArray[cam_no].MfOutput19ModuleName;
                stringValue.m_value = tmpName;
                stringValue.m_valid = true;
                CnaValueArray[cam_no].MfOutput19ModuleName = stringValue;
            }
            else
            {
                CnaValueArray[cam_no].MfOutput19ModuleName = CnaValueArray[cam_no].MfOutput19ModuleName.Valid(false);
            }

            // Output 20 repeats the lookup keyed by MFN_OUTPUT20_STATUS.
            tmpName = string.Empty;
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver)
            {
                tmpName = GetMfnModuleName(MultiFormatNewStatusType.MFN_OUTPUT20_STATUS);
            }
            else if (mf_ver >= MultiFormatVersionType.MFN_NEW_VER2)
            {
                tmpName = GetMf2ModuleName(MultiFormatNewStatusType.MFN_OUTPUT20_STATUS);
            }
            // Example: an older unit leaves tmpName "" here, so MfOutput20ModuleName takes the
            // Valid(false) path.
            if (!string.IsNullOrEmpty(tmpName))
            {
                CnaStringValue stringValue = CnaValueArray[cam_no].MfOutput20ModuleName;
                stringValue.m_value = tmpName;
                stringValue.m_valid = true;
                CnaValueArray[cam_no].MfOutput20ModuleName = stringValue;
            }
            else
            {
                CnaValueArray[cam_no].MfOutput20ModuleName = CnaValueArray[cam_no].MfOutput20ModuleName.Valid(false);
            }

            // Output 21 uses the same pattern. The version tests are rechecked here even though
            // their outcome cannot differ from output 20.
            tmpName = string.Empty;
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver)
            {
                tmpName = GetMfnModuleName(MultiFormatNewStatusType.MFN_OUTPUT21_STATUS);
            }
            else if (mf_ver >= MultiFormatVersionType.MFN_NEW_VER2)
            {
                tmpName = GetMf2ModuleName(MultiFormatNewStatusType.MFN_OUTPUT21_STATUS);
            }
            // The write-back for output 21 goes through the same indexer position cam_no that was
            // read.
            if (!string.IsNullOrEmpty(tmpName))
            {
                CnaStringValue stringValue = CnaValueArray[cam_no].MfOutput21ModuleName;
                stringValue.m_value = tmpName;
                stringValue.m_valid = true;
                CnaValueArray[cam_no].MfOutput21ModuleName = stringValue;
            }
            else
            {
                CnaValueArray[cam_no].MfOutput21ModuleName = CnaValueArray[cam_no].MfOutput21ModuleName.Valid(false);
            }

            // Output 22 is looked up with MFN_OUTPUT22_STATUS in both branches.
            tmpName = string.Empty;
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver)
            {
                tmpName = GetMfnModuleName(MultiFormatNewStatusType.MFN_OUTPUT22_STATUS);
            }
            else if (mf_ver >= MultiFormatVersionType.MFN_NEW_VER2)
            {
                tmpName = GetMf2ModuleName(MultiFormatNewStatusType.MFN_OUTPUT22_STATUS);
            }
            // A name for output 22 is stored only when the chosen lookup returns non-empty text.
            if (!string.IsNullOrEmpty(tmpName))
            {
                CnaStringValue stringValue = CnaValueArray[cam_no].MfOutput22ModuleName;
                stringValue.m_value = tmpName;
                stringValue.m_valid = true;
                CnaValueArray[cam_no].MfOutput22ModuleName = stringValue;
            }
            else
            {
                CnaValueArray[cam_no].MfOutput22ModuleName = CnaValueArray[cam_no].MfOutput22ModuleName.Valid(false);
            }

            // Output 23 follows the same two-way choice.
            tmpName = string.Empty;
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver)
            {
                tmpName = GetMfnModuleName(MultiFormatNewStatusType.MFN_OUTPUT23_STATUS);
            }
            else if (mf_ver >= MultiFormatVersionType.MFN_NEW_VER2)
            {
                tmpName = GetMf2ModuleName(MultiFormatNewStatusType.MFN_OUTPUT23_STATUS);
            }
            // The invalid path for output 23 leaves m_value to Valid(false).
            if (!string.IsNullOrEmpty(tmpName))
            {
                CnaStringValue stringValue = CnaValueArray[cam_no].MfOutput23ModuleName;
                stringValue.m_value = tmpName;
                stringValue.m_valid = true;
                CnaValueArray[cam_no].MfOutput23ModuleName = stringValue;
            }
            else
            {
                CnaValueArray[cam_no].MfOutput23ModuleName = CnaValueArray[cam_no].MfOutput23ModuleName.Valid(false);
            }

            // Output 24 is keyed by MFN_OUTPUT24_STATUS. Pairing it with another field would store
            // the wrong output's name.
            tmpName = string.Empty;
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver)
            {
                tmpName = GetMfnModuleName(MultiFormatNewStatusType.MFN_OUTPUT24_STATUS);
            }
            else if (mf_ver >= MultiFormatVersionType.MFN_NEW_VER2)
            {
                tmpName = GetMf2ModuleName(MultiFormatNewStatusType.MFN_OUTPUT24_STATUS);
            }
            // Example: with mf_ver at or above MFN_NEW_VER2, a non-empty
            // GetMf2ModuleName(MFN_OUTPUT24_STATUS) result becomes MfOutput24ModuleName.
            if (!string.IsNullOrEmpty(tmpName))
            {
                CnaStringValue stringValue = CnaValueArray[cam_no].MfOutput24ModuleName;
                stringValue.m_value = tmpName;
                stringValue.m_valid = true;
                CnaValueArray[cam_no].MfOutput24ModuleName = stringValue;
            }
            else
            {
                CnaValueArray[cam_no].MfOutput24ModuleName = CnaValueArray[cam_no].MfOutput24ModuleName.Valid(false);
            }

            // Output 25 repeats the block. For versions with no branch, the reset above is what
            // sends the slot to the invalid path.
            tmpName = string.Empty;
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver)
            {
                tmpName = GetMfnModuleName(MultiFormatNewStatusType.MFN_OUTPUT25_STATUS);
            }
            else if (mf_ver >= MultiFormatVersionType.MFN_NEW_VER2)
            {
                tmpName = GetMf2ModuleName(MultiFormatNewStatusType.MFN_OUTPUT25_STATUS);
            }
            // Output 25 takes the valid path only for non-empty names.
            if (!string.IsNullOrEmpty(tmpName))
            {
                CnaStringValue stringValue = CnaValueArray[cam_no].MfOutput25ModuleName;
                stringValue.m_value = tmpName;
                stringValue.m_valid = true;
                CnaValueArray[cam_no].MfOutput25ModuleName = stringValue;
            }
            else
            {
                CnaValueArray[cam_no].MfOutput25ModuleName = CnaValueArray[cam_no].MfOutput25ModuleName.Valid(false);
            }

            // Output 26 uses the Mfn lookup for exactly MFN_NEW_VER and the Mf2 lookup otherwise,
            // when the version qualifies.
            tmpName = string.Empty;
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver)
            {
                tmpName = GetMfnModuleName(MultiFormatNewStatusType.MFN_OUTPUT26_STATUS);
            }
            else if (mf_ver >= MultiFormatVersionType.MFN_NEW_VER2)
            {
                tmpName = GetMf2ModuleName(MultiFormatNewStatusType.MFN_OUTPUT26_STATUS);
            }
            // The stored value for output 26 is built from the current MfOutput26ModuleName, not
            // from a new instance.
            if (!string.IsNullOrEmpty(tmpName))
            {
                CnaStringValue stringValue = CnaValueArray[cam_no].MfOutput26ModuleName;
                stringValue.m_value = tmpName;
                stringValue.m_valid = true;
                CnaValueArray[cam_no].MfOutput26ModuleName = stringValue;
            }
            else
            {
                CnaValueArray[cam_no].MfOutput26ModuleName = CnaValueArray[cam_no].MfOutput26ModuleName.Valid(false);
            }

            // Output 27 follows the same version rules as outputs 4 to 32.
            tmpName = string.Empty;
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver)
            {
                tmpName = GetMfnModuleName(MultiFormatNewStatusType.MFN_OUTPUT27_STATUS);
            }
            else if (mf_ver >= MultiFormatVersionType.MFN_NEW_VER2)
            {
                tmpName = GetMf2ModuleName(MultiFormatNewStatusType.MFN_OUTPUT27_STATUS);
            }
            // Output 27's name must be non-empty to be marked valid.
            if (!string.IsNullOrEmpty(tmpName))
            {
                CnaStringValue stringValue = CnaValueArray[cam_no].MfOutput27ModuleName;
                stringValue.m_value = tmpName;
                stringValue.m_valid = true;
                CnaValueArray[cam_no].MfOutput27ModuleName = stringValue;
            }
            else
            {
                CnaValueArray[cam_no].MfOutput27ModuleName = CnaValueArray[cam_no].MfOutput27ModuleName.Valid(false);
            }

            // Output 28 is keyed by MFN_OUTPUT28_STATUS in both branches.
            tmpName = string.Empty;
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver)
            {
                tmpName = GetMfnModuleName(MultiFormatNewStatusType.MFN_OUTPUT28_STATUS);
            }
            else if (mf_ver >= MultiFormatVersionType.MFN_NEW_VER2)
            {
                tmpName = GetMf2ModuleName(MultiFormatNewStatusType.MFN_OUTPUT28_STATUS);
            }
            // Example: MFN_NEW_VER with an empty GetMfnModuleName result for output 28 sends
            // MfOutput28ModuleName through Valid(false).
            if (!string.IsNullOrEmpty(tmpName))
            {
                CnaStringValue stringValue = CnaValueArray[cam_no].MfOutput28ModuleName;
                stringValue.m_value = tmpName;
                stringValue.m_valid = true;
                CnaValueArray[cam_no].MfOutput28ModuleName = stringValue;
            }
            else
            {
                CnaValueArray[cam_no].MfOutput28ModuleName = CnaValueArray[cam_no].MfOutput28ModuleName.Valid(false);
            }

            // Output 29 repeats the two-way choice.
            tmpName = string.Empty;
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver)
            {
                tmpName = GetMfnModuleName(MultiFormatNewStatusType.MFN_OUTPUT29_STATUS);
            }
            else if (mf_ver >= MultiFormatVersionType.MFN_NEW_VER2)
            {
                tmpName = GetMf2ModuleName(MultiFormatNewStatusType.MFN_OUTPUT29_STATUS);
            }
            // Output 29 is marked valid only when tmpName holds text.
            if (!string.IsNullOrEmpty(tmpName))
            {
                CnaStringValue stringValue = CnaValueArray[cam_no].MfOutput29ModuleName;
                stringValue.m_value = tmpName;
                stringValue.m_valid = true;
                CnaValueArray[cam_no].MfOutput29ModuleName = stringValue;
            }
            else
            {
                CnaValueArray[cam_no].MfOutput29ModuleName = CnaValueArray[cam_no].MfOutput29ModuleName.Valid(false);
            }

            // Output 30 is looked up with MFN_OUTPUT30_STATUS.
            tmpName = string.Empty;
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver)
            {
                tmpName = GetMfnModuleName(MultiFormatNewStatusType.MFN_OUTPUT30_STATUS);
            }
            else if (mf_ver >= MultiFormatVersionType.MFN_NEW_VER2)
            {
                tmpName = GetMf2ModuleName(MultiFormatNewStatusType.MFN_OUTPUT30_STATUS);
            }
            // Output 30's write-back replaces the whole stored value.
            if (!string.IsNullOrEmpty(tmpName))
            {
                CnaStringValue stringValue = CnaValueArray[cam_no].MfOutput30ModuleName;
                stringValue.m_value = tmpName;
                stringValue.m_valid = true;
                CnaValueArray[cam_no].MfOutput30ModuleName = stringValue;
            }
            else
            {
                CnaValueArray[cam_no].MfOutput30ModuleName = CnaValueArray[cam_no].MfOutput30ModuleName.Valid(false);
            }

            // Output 31 follows the same rules as the previous outputs.
            tmpName = string.Empty;
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver)
            {
                tmpName = GetMfnModuleName(MultiFormatNewStatusType.MFN_OUTPUT31_STATUS);
            }
            else if (mf_ver >= MultiFormatVersionType.MFN_NEW_VER2)
            {
                tmpName = GetMf2ModuleName(MultiFormatNewStatusType.MFN_OUTPUT31_STATUS);
            }
            // The IsNullOrEmpty check for output 31 decides between storing the name and
            // invalidating the slot.
            if (!string.IsNullOrEmpty(tmpName))
            {
                CnaStringValue stringValue = CnaValueArray[cam_no].MfOutput31ModuleName;
                stringValue.m_value = tmpName;
                stringValue.m_valid = true;
                CnaValueArray[cam_no].MfOutput31ModuleName = stringValue;
            }
            else
            {
                CnaValueArray[cam_no].MfOutput31ModuleName = CnaValueArray[cam_no].MfOutput31ModuleName.Valid(false);
            }

            // Output 32 is the last slot. After it, all 34 slot fields for this camera have been
            // rewritten or invalidated in this call.
            tmpName = string.Empty;
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver)
            {
                tmpName = GetMfnModuleName(MultiFormatNewStatusType.MFN_OUTPUT32_STATUS);
            }
            else if (mf_ver >= MultiFormatVersionType.MFN_NEW_VER2)
            {
                tmpName = GetMf2ModuleName(MultiFormatNewStatusType.MFN_OUTPUT32_STATUS);
            }
            // Example: for MFN_NEW_VER2 and later, a non-empty
            // GetMf2ModuleName(MFN_OUTPUT32_STATUS) result is stored in MfOutput32ModuleName as
            // valid.
            if (!string.IsNullOrEmpty(tmpName))
            {
                CnaStringValue stringValue = CnaValueArray[cam_no].MfOutput32ModuleName;
                stringValue.m_value = tmpName;
                stringValue.m_valid = true;
                CnaValueArray[cam_no].MfOutput32ModuleName = stringValue;
            }
            else
            {
                // This is the final invalid path. The method returns nothing, so callers see the
                // result only through CnaValueArray[cam_no].
                CnaValueArray[cam_no].MfOutput32ModuleName = CnaValueArray[cam_no].MfOutput32ModuleName.Valid(false);
            }
        }
        #endregion "UpdateMfModuleName"

        #region "GetMfEnablFormat"

        /// <summary>
        /// マルチフォーマット有効フォーマット取得
        /// </summary>
        /// <param name="type">指定読込情報種別</param>
        /// <param name="cam_no">カメラ番号</param>
        /// <param name="mf_ver">指定マルチフォーマットバージョン</param>
        private MultiFormatValue[] GetMfEnableFormat(object type, int cam_no, MultiFormatVersionType mf_ver)
        {
            // STAT_EOF is kept when CcuBcSystemFreq1000 is not valid, so every name and permission
            // lookup below receives neither STAT_ON nor STAT_OFF in that case.
            OnOffStat nowFreq = OnOffStat.STAT_EOF;

            // Only a valid flag is read. true maps to STAT_ON and false to STAT_OFF.
            if (CnaValueArray[cam_no].CcuBcSystemFreq1000.m_valid)
            {
                nowFreq = (CnaValueArray[cam_no].CcuBcSystemFreq1000.m_value) ? OnOffStat.STAT_ON : OnOffStat.STAT_OFF;
            }

            // Entries are added in index order, so entry k always has m_num equal to k.
            var enable_list = new List<MultiFormatValue>();

            // num comes from the count lookup of the chosen version family. A count of zero or
            // less skips the loop and leads to the null return below.
            int num = 0;
            if (MultiFormatVersionType.MFN_NEW_VER == mf_ver)
            {
                // type is unboxed to MultiFormatNewStatusType here. The caller must pass the enum
                // type that matches the version branch, and a null type throws at this cast.
                num = GetNumOfMfnStatus((MultiFormatNewStatusType)type);

                for (var i = 0; i < num; i++)
                {
                    // MultiFormatValue is used without initialisation, which compiles only because
                    // it is a struct whose every field is assigned before Add. A new field would
                    // have to be assigned here and in both loops below.
                    MultiFormatValue value;
                    value.m_num = i;
                    // Both the name and the permission for index i depend on nowFreq, so the same
                    // index can yield different entries when CcuBcSystemFreq1000 changes.
                    value.m_name = GetMfnStatusName((MultiFormatNewStatusType)type, i, nowFreq);
                    value.m_permission = GetMfnStatusPermission((MultiFormatNewStatusType)type, i, nowFreq);
                    enable_list.Add(value);
                }
            }
            else if (mf_ver >= MultiFormatVersionType.MFN_NEW_VER2)
            {
                // MFN_NEW_VER2 and later take the count, names and permissions from the Mf2
                // lookups, still keyed by MultiFormatNewStatusType.
                num = GetNumOfMf2Status((MultiFormatNewStatusType)type);
                for (var i = 0; i < num; i++)
                {
                    MultiFormatValue value;
                    value.m_num = i;
                    value.m_name = GetMf2StatusName((MultiFormatNewStatusType)type, i, nowFreq);
                    value.m_permission = GetMf2StatusPermission((MultiFormatNewStatusType)type, i, nowFreq);
                    enable_list.Add(value);
                }
            }
            else
            {
                // Every other version casts type to MultiFormatStatusType and uses the Mf lookups.
                num = GetNumOfMfStatus((MultiFormatStatusType)type);
                for (var i = 0; i < num; i++)
                {
                    MultiFormatValue value;
                    value.m_num = i;
                    value.m_name = GetMfStatusName((MultiFormatStatusType)type, i, nowFreq);
                    value.m_permission = GetMfStatusPermission((MultiFormatStatusType)type, i, nowFreq);
                    enable_list.Add(value);
                }
            }

            // Example: a count of 3 yields entries with m_num 0, 1 and 2 and a 3-element array. A
            // count of 0 returns null rather than an empty array, so callers must check for null.
            if (enable_list.Count() <= 0)
            {
                return null;
            }

            // The array is a copy of the list's contents at this point, so the list is not exposed
            // to the caller.
            return enable_list.ToArray();
        }
        #endregion "GetMfEnablFormat"
    }
}
