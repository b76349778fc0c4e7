/*
 * Refreshes the cached per-camera multi-format and return-setting values in CnaValueArray[cam_no]
 * using getters of this partial class. Each Update method asks a getter for a value. When the
 * answer is usable (a non-null array or a non-empty name) it copies the entry out, fills m_value,
 * sets m_valid and assigns the entry back; otherwise it stores the entry's Valid(false) result.
 * The multi-format methods choose between the MultiFormatNewStatusType and MultiFormatStatusType
 * getters by comparing mf_ver with MFN_NEW_VER, and on the older path camera transmit and outputs
 * 4 to 32 get null without any query. The two return-setting methods write nothing unless
 * ReturnSettingVersion is valid and at least FCE_VER_1. UpdateMfSystemCurrentFormat reads
 * CcuBcSystemFreq1000 from the same camera entry, so its result depends on that flag having been
 * filled first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.Ports;
using System.Timers;

namespace Telririx.Common.CnaClassLibrary
{
	public partial class Cnalib : INotifyPropertyChanged
	{
		#region private method
		/// <summary>
		/// Rewrites 34 enable-format entries for one camera, in this order: system, camera
		/// transmit, then outputs 1 to 32. mfas is reassigned before every null check, so a result
		/// from one block never carries into the next. cam_no indexes CnaValueArray directly
		/// without a range check here, so the caller must pass an index that is valid for that
		/// array.
		/// </summary>
		private void UpdateMfEnableFormat(int cam_no, MultiFormatVersionType mf_ver)
		{
			// MF SYSTEM EnableFormat
			MultiFormatValue[] mfas = null;
			// The test relies on the enum's declared order: any version value at or above
			// MFN_NEW_VER takes the new status-type path. For example, mf_ver equal to MFN_NEW_VER
			// goes here, while any lower value uses MF_SYSTEM_STATUS in the else branch.
			if ( MultiFormatVersionType.MFN_NEW_VER <= mf_ver ) {
				// Unlike the later blocks, this call passes the constant MFN_NEW_VER as the
				// version instead of mf_ver; when mf_ver equals MFN_NEW_VER the two arguments are
				// the same.
				mfas = this.GetMfEnableFormat(MultiFormatNewStatusType.MFN_SYSTEM_STATUS, cam_no, MultiFormatVersionType.MFN_NEW_VER);
			} else {
				// The system entry is queried on both paths, here through the
				// MultiFormatStatusType overload with the caller's mf_ver.
				mfas = this.GetMfEnableFormat(MultiFormatStatusType.MF_SYSTEM_STATUS, cam_no, mf_ver);
			}

			// Only null counts as no data: a non-null array with zero elements would still be
			// stored and marked valid.
			if ( mfas != null ) {
				// The entry is read into a local, its fields are set, and the whole entry is
				// assigned back. That write-back is what makes the change reach CnaValueArray when
				// the entry is handed out as a copy, so keep it when editing any of these blocks.
				CnaMultiFormatArrayValue enable_format = this.CnaValueArray[cam_no].MfSystemEnableFormat;
				enable_format.m_value = mfas;
				enable_format.m_valid = true;
				this.CnaValueArray[cam_no].MfSystemEnableFormat = enable_format;
			} else {
				// In the failure branch this method never touches m_value itself; the entry is
				// replaced by whatever Valid(false) returns for it. Readers should therefore check
				// m_valid before trusting m_value.
				this.CnaValueArray[cam_no].MfSystemEnableFormat = this.CnaValueArray[cam_no].MfSystemEnableFormat.Valid(false);
			}

			// MF CAMERATRANSMIT EnableFormat
			if ( MultiFormatVersionType.MFN_NEW_VER <= mf_ver ) {
				// Camera transmit is queried only on the new path. mf_ver is passed through, and
				// on this branch it is at least MFN_NEW_VER.
				mfas = this.GetMfEnableFormat(MultiFormatNewStatusType.MFN_CAMERA_TRANSMIT, cam_no, mf_ver);
			} else {
				// Older versions have no camera-transmit query here. The null forces the else
				// branch below, so on those versions this entry goes through Valid(false) on every
				// call.
				mfas = null;
			}

			if ( mfas != null ) {
				// Same copy, fill and write-back pattern as the system block, applied to the
				// camera-transmit property.
				CnaMultiFormatArrayValue enable_format = this.CnaValueArray[cam_no].MfCameraTransmitEnableFormat;
				enable_format.m_value = mfas;
				enable_format.m_valid = true;
				this.CnaValueArray[cam_no].MfCameraTransmitEnableFormat = enable_format;
			} else {
				this.CnaValueArray[cam_no].MfCameraTransmitEnableFormat = this.CnaValueArray[cam_no].MfCameraTransmitEnableFormat.Valid(false);
			}

			// MF OUTPUT1 EnableFormat
			if ( MultiFormatVersionType.MFN_NEW_VER <= mf_ver ) {
				// Outputs 1 to 3 are the only outputs queried on both paths. From output 4 onward
				// the older path sets mfas to null instead.
				mfas = this.GetMfEnableFormat(MultiFormatNewStatusType.MFN_OUTPUT1_STATUS, cam_no, mf_ver);
			} else {
				// Old-path query for output 1. The MultiFormatStatusType form recurs only for
				// outputs 2 and 3.
				mfas = this.GetMfEnableFormat(MultiFormatStatusType.MF_OUTPUT1_STATUS, cam_no, mf_ver);
			}

			if ( mfas != null ) {
				CnaMultiFormatArrayValue enable_format = this.CnaValueArray[cam_no].MfOutput1EnableFormat;
				enable_format.m_value = mfas;
				enable_format.m_valid = true;
				this.CnaValueArray[cam_no].MfOutput1EnableFormat = enable_format;
			} else {
				this.CnaValueArray[cam_no].MfOutput1EnableFormat = this.CnaValueArray[cam_no].MfOutput1EnableFormat.Valid(false);
			}

			// MF OUTPUT2 EnableFormat
			if ( MultiFormatVersionType.MFN_NEW_VER <= mf_ver ) {
				// Output 2 follows the same two-path rule as output 1, using the OUTPUT2 constant
				// from whichever status enum applies.
				mfas = this.GetMfEnableFormat(MultiFormatNewStatusType.MFN_OUTPUT2_STATUS, cam_no, mf_ver);
			} else {
				mfas = this.GetMfEnableFormat(MultiFormatStatusType.MF_OUTPUT2_STATUS, cam_no, mf_ver);
			}

			if ( mfas != null ) {
				CnaMultiFormatArrayValue enable_format = this.CnaValueArray[cam_no].MfOutput2EnableFormat;
				enable_format.m_value = mfas;
				enable_format.m_valid = true;
				this.CnaValueArray[cam_no].MfOutput2EnableFormat = enable_format;
			} else {
				this.CnaValueArray[cam_no].MfOutput2EnableFormat = this.CnaValueArray[cam_no].MfOutput2EnableFormat.Valid(false);
			}

			// MF OUTPUT3 EnableFormat
			if ( MultiFormatVersionType.MFN_NEW_VER <= mf_ver ) {
				// Output 3 is the last output that still has an old-path MultiFormatStatusType
				// constant in this method.
				mfas = this.GetMfEnableFormat(MultiFormatNewStatusType.MFN_OUTPUT3_STATUS, cam_no, mf_ver);
			} else {
				mfas = this.GetMfEnableFormat(MultiFormatStatusType.MF_OUTPUT3_STATUS, cam_no, mf_ver);
			}

			if ( mfas != null ) {
				CnaMultiFormatArrayValue enable_format = this.CnaValueArray[cam_no].MfOutput3EnableFormat;
				enable_format.m_value = mfas;
				enable_format.m_valid = true;
				this.CnaValueArray[cam_no].MfOutput3EnableFormat = enable_format;
			} else {
				this.CnaValueArray[cam_no].MfOutput3EnableFormat = this.CnaValueArray[cam_no].MfOutput3EnableFormat.Valid(false);
			}

			// MF OUTPUT4 EnableFormat
			if ( MultiFormatVersionType.MFN_NEW_VER <= mf_ver ) {
				// From here to output 32, each block calls the new-path getter with its own
				// MFN_OUTPUTn_STATUS value and otherwise falls back to null. On an older mf_ver,
				// all 29 of these entries are therefore written through Valid(false).
				mfas = this.GetMfEnableFormat(MultiFormatNewStatusType.MFN_OUTPUT4_STATUS, cam_no, mf_ver);
			} else {
				mfas = null;	// V1 : NONE
			}

			if ( mfas != null ) {
				CnaMultiFormatArrayValue enable_format = this.CnaValueArray[cam_no].MfOutput4EnableFormat;
				enable_format.m_value = mfas;
				enable_format.m_valid = true;
				this.CnaValueArray[cam_no].MfOutput4EnableFormat = enable_format;
			} else {
				this.CnaValueArray[cam_no].MfOutput4EnableFormat = this.CnaValueArray[cam_no].MfOutput4EnableFormat.Valid(false);
			}

			// MF OUTPUT5 EnableFormat
			if ( MultiFormatVersionType.MFN_NEW_VER <= mf_ver ) {
				// The null fallback only applies below MFN_NEW_VER; on the new path a null from
				// the getter has the same effect for this one output.
				mfas = this.GetMfEnableFormat(MultiFormatNewStatusType.MFN_OUTPUT5_STATUS, cam_no, mf_ver);
			} else {
				mfas = null;	// V1 : NONE
			}

			if ( mfas != null ) {
				CnaMultiFormatArrayValue enable_format = this.CnaValueArray[cam_no].MfOutput5EnableFormat;
				enable_format.m_value = mfas;
				enable_format.m_valid = true;
				this.CnaValueArray[cam_no].MfOutput5EnableFormat = enable_format;
			} else {
				this.CnaValueArray[cam_no].MfOutput5EnableFormat = this.CnaValueArray[cam_no].MfOutput5EnableFormat.Valid(false);
			}

			// MF OUTPUT6 EnableFormat
			if ( MultiFormatVersionType.MFN_NEW_VER <= mf_ver ) {
				// No block exits early. A null for one output does not stop later outputs from
				// being queried and refreshed in the same call.
				mfas = this.GetMfEnableFormat(MultiFormatNewStatusType.MFN_OUTPUT6_STATUS, cam_no, mf_ver);
			} else {
				mfas = null;	// V1 : NONE
			}

			if ( mfas != null ) {
				CnaMultiFormatArrayValue enable_format = this.CnaValueArray[cam_no].MfOutput6EnableFormat;
				enable_format.m_value = mfas;
				enable_format.m_valid = true;
				this.CnaValueArray[cam_no].MfOutput6EnableFormat = enable_format;
			} else {
				this.CnaValueArray[cam_no].MfOutput6EnableFormat = this.CnaValueArray[cam_no].MfOutput6EnableFormat.Valid(false);
			}

			// MF OUTPUT7 EnableFormat
			if ( MultiFormatVersionType.MFN_NEW_VER <= mf_ver ) {
				mfas = this.GetMfEnableFormat(MultiFormatNewStatusType.MFN_OUTPUT7_STATUS, cam_no, mf_ver);
			} else {
				mfas = null;	// V1 : NONE
			}

			if ( mfas != null ) {
				CnaMultiFormatArrayValue enable_format = this.CnaValueArray[cam_no].MfOutput7EnableFormat;
				enable_format.m_value = mfas;
				enable_format.m_valid = true;
				this.CnaValueArray[cam_no].MfOutput7EnableFormat = enable_format;
			} else {
				this.CnaValueArray[cam_no].MfOutput7EnableFormat = this.CnaValueArray[cam_no].MfOutput7EnableFormat.Valid(false);
			}

			// MF OUTPUT8 EnableFormat
			if ( MultiFormatVersionType.MFN_NEW_VER <= mf_ver ) {
				mfas = this.GetMfEnableFormat(MultiFormatNewStatusType.MFN_OUTPUT8_STATUS, cam_no, mf_ver);
			} else {
				mfas = null;	// V1 : NONE
			}

			if ( mfas != null ) {
				CnaMultiFormatArrayValue enable_format = this.CnaValueArray[cam_no].MfOutput8EnableFormat;
				enable_format.m_value = mfas;
				enable_format.m_valid = true;
				this.CnaValueArray[cam_no].MfOutput8EnableFormat = enable_format;
			} else {
				this.CnaValueArray[cam_no].MfOutput8EnableFormat = this.CnaValueArray[cam_no].MfOutput8EnableFormat.Valid(false);
			}

			// MF OUTPUT9 EnableFormat
			if ( MultiFormatVersionType.MFN_NEW_VER <= mf_ver ) {
				mfas = this.GetMfEnableFormat(MultiFormatNewStatusType.MFN_OUTPUT9_STATUS, cam_no, mf_ver);
			} else {
				mfas = null;	// V1 : NONE
			}

			if ( mfas != null ) {
				CnaMultiFormatArrayValue enable_format = this.CnaValueArray[cam_no].MfOutput9EnableFormat;
				enable_format.m_value = mfas;
				enable_format.m_valid = true;
				this.CnaValueArray[cam_no].MfOutput9EnableFormat = enable_format;
			} else {
				this.CnaValueArray[cam_no].MfOutput9EnableFormat = this.CnaValueArray[cam_no].MfOutput9EnableFormat.Valid(false);
			}

			// MF OUTPUT10 EnableFormat
			if ( MultiFormatVersionType.MFN_NEW_VER <= mf_ver ) {
				// When copying a block, the status constant, the three property uses and the
				// Valid(false) target must all carry the same output number. A mismatch would
				// write one output's formats into another output's entry.
				mfas = this.GetMfEnableFormat(MultiFormatNewStatusType.MFN_OUTPUT10_STATUS, cam_no, mf_ver);
			} else {
				mfas = null;	// V1 : NONE
			}

			if ( mfas != null ) {
				CnaMultiFormatArrayValue enable_format = this.CnaValueArray[cam_no].MfOutput10EnableFormat;
				enable_format.m_value = mfas;
				enable_format.m_valid = true;
				this.CnaValueArray[cam_no].MfOutput10EnableFormat = enable_format;
			} else {
				this.CnaValueArray[cam_no].MfOutput10EnableFormat = this.CnaValueArray[cam_no].MfOutput10EnableFormat.Valid(false);
			}

			// MF OUTPUT11 EnableFormat
			if ( MultiFormatVersionType.MFN_NEW_VER <= mf_ver ) {
				mfas = this.GetMfEnableFormat(MultiFormatNewStatusType.MFN_OUTPUT11_STATUS, cam_no, mf_ver);
			} else {
				mfas = null;	// V1 : NONE
			}

			if ( mfas != null ) {
				CnaMultiFormatArrayValue enable_format = this.CnaValueArray[cam_no].MfOutput11EnableFormat;
				enable_format.m_value = mfas;
				enable_format.m_valid = true;
				this.CnaValueArray[cam_no].MfOutput11EnableFormat = enable_format;
			} else {
				this.CnaValueArray[cam_no].MfOutput11EnableFormat = this.CnaValueArray[cam_no].MfOutput11EnableFormat.Valid(false);
			}

			// MF OUTPUT12 EnableFormat
			if ( MultiFormatVersionType.MFN_NEW_VER <= mf_ver ) {
				// mf_ver does not change during the call, so within one call every block takes the
				// same branch of its version test.
				mfas = this.GetMfEnableFormat(MultiFormatNewStatusType.MFN_OUTPUT12_STATUS, cam_no, mf_ver);
			} else {
				mfas = null;	// V1 : NONE
			}

			if ( mfas != null ) {
				CnaMultiFormatArrayValue enable_format = this.CnaValueArray[cam_no].MfOutput12EnableFormat;
				enable_format.m_value = mfas;
				enable_format.m_valid = true;
				this.CnaValueArray[cam_no].MfOutput12EnableFormat = enable_format;
			} else {
				this.CnaValueArray[cam_no].MfOutput12EnableFormat = this.CnaValueArray[cam_no].MfOutput12EnableFormat.Valid(false);
			}

			// MF OUTPUT13 EnableFormat
			if ( MultiFormatVersionType.MFN_NEW_VER <= mf_ver ) {
				mfas = this.GetMfEnableFormat(MultiFormatNewStatusType.MFN_OUTPUT13_STATUS, cam_no, mf_ver);
			} else {
				mfas = null;	// V1 : NONE
			}

			if ( mfas != null ) {
				CnaMultiFormatArrayValue enable_format = this.CnaValueArray[cam_no].MfOutput13EnableFormat;
				enable_format.m_value = mfas;
				enable_format.m_valid = true;
				this.CnaValueArray[cam_no].MfOutput13EnableFormat = enable_format;
			} else {
				this.CnaValueArray[cam_no].MfOutput13EnableFormat = this.CnaValueArray[cam_no].MfOutput13EnableFormat.Valid(false);
			}

			// MF OUTPUT14 EnableFormat
			if ( MultiFormatVersionType.MFN_NEW_VER <= mf_ver ) {
				mfas = this.GetMfEnableFormat(MultiFormatNewStatusType.MFN_OUTPUT14_STATUS, cam_no, mf_ver);
			} else {
				mfas = null;	// V1 : NONE
			}

			if ( mfas != null ) {
				CnaMultiFormatArrayValue enable_format = this.CnaValueArray[cam_no].MfOutput14EnableFormat;
				enable_format.m_value = mfas;
				enable_format.m_valid = true;
				this.CnaValueArray[cam_no].MfOutput14EnableFormat = enable_format;
			} else {
				this.CnaValueArray[cam_no].MfOutput14EnableFormat = this.CnaValueArray[cam_no].MfOutput14EnableFormat.Valid(false);
			}

			// MF OUTPUT15 EnableFormat
			if ( MultiFormatVersionType.MFN_NEW_VER <= mf_ver ) {
				mfas = this.GetMfEnableFormat(MultiFormatNewStatusType.MFN_OUTPUT15_STATUS, cam_no, mf_ver);
			} else {
				mfas = null;	// V1 : NONE
			}

			if ( mfas != null ) {
				CnaMultiFormatArrayValue enable_format = this.CnaValueArray[cam_no].MfOutput15EnableFormat;
				enable_format.m_value = mfas;
				enable_format.m_valid = true;
				this.CnaValueArray[cam_no].MfOutput15EnableFormat = enable_format;
			} else {
				this.CnaValueArray[cam_no].MfOutput15EnableFormat = this.CnaValueArray[cam_no].MfOutput15EnableFormat.Valid(false);
			}

			// MF OUTPUT16 EnableFormat
			if ( MultiFormatVersionType.MFN_NEW_VER <= mf_ver ) {
				// Each block makes its own getter call, so the work done by one update grows with
				// the number of output blocks listed here.
				mfas = this.GetMfEnableFormat(MultiFormatNewStatusType.MFN_OUTPUT16_STATUS, cam_no, mf_ver);
			} else {
				mfas = null;	// V1 : NONE
			}

			if ( mfas != null ) {
				CnaMultiFormatArrayValue enable_format = this.CnaValueArray[cam_no].MfOutput16EnableFormat;
				enable_format.m_value = mfas;
				enable_format.m_valid = true;
				this.CnaValueArray[cam_no].MfOutput16EnableFormat = enable_format;
			} else {
				this.CnaValueArray[cam_no].MfOutput16EnableFormat = this.CnaValueArray[cam_no].MfOutput16EnableFormat.Valid(false);
			}

			// MF OUTPUT17 EnableFormat
			if ( MultiFormatVersionType.MFN_NEW_VER <= mf_ver ) {
				mfas = this.GetMfEnableFormat(MultiFormatNewStatusType.MFN_OUTPUT17_STATUS, cam_no, mf_ver);
			} else {
				mfas = null;	// V1 : NONE
			}

			if ( mfas != null ) {
				CnaMultiFormatArrayValue enable_format = this.CnaValueArray[cam_no].MfOutput17EnableFormat;
				enable_format.m_value = mfas;
				enable_format.m_valid = true;
				this.CnaValueArray[cam_no].MfOutput17EnableFormat = enable_format;
			} else {
				this.CnaValueArray[cam_no].MfOutput17EnableFormat = this.CnaValueArray[cam_no].MfOutput17EnableFormat.Valid(false);
			}

			// MF OUTPUT18 EnableFormat
			if ( MultiFormatVersionType.MFN_NEW_VER <= mf_ver ) {
				mfas = this.GetMfEnableFormat(MultiFormatNewStatusType.MFN_OUTPUT18_STATUS, cam_no, mf_ver);
			} else {
				mfas = null;	// V1 : NONE
			}

			if ( mfas != null ) {
				CnaMultiFormatArrayValue enable_format = this.CnaValueArray[cam_no].MfOutput18EnableFormat;
				enable_format.m_value = mfas;
				enable_format.m_valid = true;
				this.CnaValueArray[cam_no].MfOutput18EnableFormat = enable_format;
			} else {
				this.CnaValueArray[cam_no].MfOutput18EnableFormat = this.CnaValueArray[cam_no].MfOutput18EnableFormat.Valid(false);
			}

			// MF OUTPUT19 EnableFormat
			if ( MultiFormatVersionType.MFN_NEW_VER <= mf_ver ) {
				mfas = this.GetMfEnableFormat(MultiFormatNewStatusType.MFN_OUTPUT19_STATUS, cam_no, mf_ver);
			} else {
				mfas = null;	// V1 : NONE
			}

			if ( mfas != null ) {
				CnaMultiFormatArrayValue enable_format = this.CnaValueArray[cam_no].MfOutput19EnableFormat;
				enable_format.m_value = mfas;
				enable_format.m_valid = true;
				this.CnaValueArray[cam_no].MfOutput19EnableFormat = enable_format;
			} else {
				this.CnaValueArray[cam_no].MfOutput19EnableFormat = this.CnaValueArray[cam_no].MfOutput19EnableFormat.Valid(false);
			}

			// MF OUTPUT20 EnableFormat
			if ( MultiFormatVersionType.MFN_NEW_VER <= mf_ver ) {
				mfas = this.GetMfEnableFormat(MultiFormatNewStatusType.MFN_OUTPUT20_STATUS, cam_no, mf_ver);
			} else {
				mfas = null;	// V1 : NONE
			}

			if ( mfas != null ) {
				CnaMultiFormatArrayValue enable_format = this.CnaValueArray[cam_no].MfOutput20EnableFormat;
				enable_format.m_value = mfas;
				enable_format.m_valid = true;
				this.CnaValueArray[cam_no].MfOutput20EnableFormat = enable_format;
			} else {
				this.CnaValueArray[cam_no].MfOutput20EnableFormat = this.CnaValueArray[cam_no].MfOutput20EnableFormat.Valid(false);
			}

			// MF OUTPUT21 EnableFormat
			if ( MultiFormatVersionType.MFN_NEW_VER <= mf_ver ) {
				mfas = this.GetMfEnableFormat(MultiFormatNewStatusType.MFN_OUTPUT21_STATUS, cam_no, mf_ver);
			} else {
				mfas = null;	// V1 : NONE
			}

			if ( mfas != null ) {
				CnaMultiFormatArrayValue enable_format = this.CnaValueArray[cam_no].MfOutput21EnableFormat;
				enable_format.m_value = mfas;
				enable_format.m_valid = true;
				this.CnaValueArray[cam_no].MfOutput21EnableFormat = enable_format;
			} else {
				this.CnaValueArray[cam_no].MfOutput21EnableFormat = this.CnaValueArray[cam_no].MfOutput21EnableFormat.Valid(false);
			}

			// MF OUTPUT22 EnableFormat
			if ( MultiFormatVersionType.MFN_NEW_VER <= mf_ver ) {
				// This follows the same pattern as the surrounding outputs. Only the status
				// constant and the MfOutput22EnableFormat property differ.
				mfas = this.GetMfEnableFormat(MultiFormatNewStatusType.MFN_OUTPUT22_STATUS, cam_no, mf_ver);
			} else {
				mfas = null;	// V1 : NONE
			}

			if ( mfas != null ) {
				CnaMultiFormatArrayValue enable_format = this.CnaValueArray[cam_no].MfOutput22EnableFormat;
				enable_format.m_value = mfas;
				enable_format.m_valid = true;
				this.CnaValueArray[cam_no].MfOutput22EnableFormat = enable_format;
			} else {
				this.CnaValueArray[cam_no].MfOutput22EnableFormat = this.CnaValueArray[cam_no].MfOutput22EnableFormat.Valid(false);
			}

			// MF OUTPUT23 EnableFormat
			if ( MultiFormatVersionType.MFN_NEW_VER <= mf_ver ) {
				mfas = this.GetMfEnableFormat(MultiFormatNewStatusType.MFN_OUTPUT23_STATUS, cam_no, mf_ver);
			} else {
				mfas = null;	// V1 : NONE
			}

			if ( mfas != null ) {
				CnaMultiFormatArrayValue enable_format = this.CnaValueArray[cam_no].MfOutput23EnableFormat;
				enable_format.m_value = mfas;
				enable_format.m_valid = true;
				this.CnaValueArray[cam_no].MfOutput23EnableFormat = enable_format;
			} else {
				this.CnaValueArray[cam_no].MfOutput23EnableFormat = this.CnaValueArray[cam_no].MfOutput23EnableFormat.Valid(false);
			}

			// MF OUTPUT24 EnableFormat
			if ( MultiFormatVersionType.MFN_NEW_VER <= mf_ver ) {
				mfas = this.GetMfEnableFormat(MultiFormatNewStatusType.MFN_OUTPUT24_STATUS, cam_no, mf_ver);
			} else {
				mfas = null;	// V1 : NONE
			}

			if ( mfas != null ) {
				CnaMultiFormatArrayValue enable_format = this.CnaValueArray[cam_no].MfOutput24EnableFormat;
				enable_format.m_value = mfas;
				enable_format.m_valid = true;
				this.CnaValueArray[cam_no].MfOutput24EnableFormat = enable_format;
			} else {
				this.CnaValueArray[cam_no].MfOutput24EnableFormat = this.CnaValueArray[cam_no].MfOutput24EnableFormat.Valid(false);
			}

			// MF OUTPUT25 EnableFormat
			if ( MultiFormatVersionType.MFN_NEW_VER <= mf_ver ) {
				mfas = this.GetMfEnableFormat(MultiFormatNewStatusType.MFN_OUTPUT25_STATUS, cam_no, mf_ver);
			} else {
				mfas = null;	// V1 : NONE
			}

			if ( mfas != null ) {
				CnaMultiFormatArrayValue enable_format = this.CnaValueArray[cam_no].MfOutput25EnableFormat;
				enable_format.m_value = mfas;
				enable_format.m_valid = true;
				this.CnaValueArray[cam_no].MfOutput25EnableFormat = enable_format;
			} else {
				this.CnaValueArray[cam_no].MfOutput25EnableFormat = this.CnaValueArray[cam_no].MfOutput25EnableFormat.Valid(false);
			}

			// MF OUTPUT26 EnableFormat
			if ( MultiFormatVersionType.MFN_NEW_VER <= mf_ver ) {
				mfas = this.GetMfEnableFormat(MultiFormatNewStatusType.MFN_OUTPUT26_STATUS, cam_no, mf_ver);
			} else {
				mfas = null;	// V1 : NONE
			}

			if ( mfas != null ) {
				CnaMultiFormatArrayValue enable_format = this.CnaValueArray[cam_no].MfOutput26EnableFormat;
				enable_format.m_value = mfas;
				enable_format.m_valid = true;
				this.CnaValueArray[cam_no].MfOutput26EnableFormat = enable_format;
			} else {
				this.CnaValueArray[cam_no].MfOutput26EnableFormat = this.CnaValueArray[cam_no].MfOutput26EnableFormat.Valid(false);
			}

			// MF OUTPUT27 EnableFormat
			if ( MultiFormatVersionType.MFN_NEW_VER <= mf_ver ) {
				mfas = this.GetMfEnableFormat(MultiFormatNewStatusType.MFN_OUTPUT27_STATUS, cam_no, mf_ver);
			} else {
				mfas = null;	// V1 : NONE
			}

			if ( mfas != null ) {
				CnaMultiFormatArrayValue enable_format = this.CnaValueArray[cam_no].MfOutput27EnableFormat;
				enable_format.m_value = mfas;
				enable_format.m_valid = true;
				this.CnaValueArray[cam_no].MfOutput27EnableFormat = enable_format;
			} else {
				this.CnaValueArray[cam_no].MfOutput27EnableFormat = this.CnaValueArray[cam_no].MfOutput27EnableFormat.Valid(false);
			}

			// MF OUTPUT28 EnableFormat
			if ( MultiFormatVersionType.MFN_NEW_VER <= mf_ver ) {
				// On the new path this entry's validity depends only on whether GetMfEnableFormat
				// returns null for MFN_OUTPUT28_STATUS.
				mfas = this.GetMfEnableFormat(MultiFormatNewStatusType.MFN_OUTPUT28_STATUS, cam_no, mf_ver);
			} else {
				mfas = null;	// V1 : NONE
			}

			if ( mfas != null ) {
				CnaMultiFormatArrayValue enable_format = this.CnaValueArray[cam_no].MfOutput28EnableFormat;
				enable_format.m_value = mfas;
				enable_format.m_valid = true;
				this.CnaValueArray[cam_no].MfOutput28EnableFormat = enable_format;
			} else {
				this.CnaValueArray[cam_no].MfOutput28EnableFormat = this.CnaValueArray[cam_no].MfOutput28EnableFormat.Valid(false);
			}

			// MF OUTPUT29 EnableFormat
			if ( MultiFormatVersionType.MFN_NEW_VER <= mf_ver ) {
				mfas = this.GetMfEnableFormat(MultiFormatNewStatusType.MFN_OUTPUT29_STATUS, cam_no, mf_ver);
			} else {
				mfas = null;	// V1 : NONE
			}

			if ( mfas != null ) {
				CnaMultiFormatArrayValue enable_format = this.CnaValueArray[cam_no].MfOutput29EnableFormat;
				enable_format.m_value = mfas;
				enable_format.m_valid = true;
				this.CnaValueArray[cam_no].MfOutput29EnableFormat = enable_format;
			} else {
				this.CnaValueArray[cam_no].MfOutput29EnableFormat = this.CnaValueArray[cam_no].MfOutput29EnableFormat.Valid(false);
			}

			// MF OUTPUT30 EnableFormat
			if ( MultiFormatVersionType.MFN_NEW_VER <= mf_ver ) {
				mfas = this.GetMfEnableFormat(MultiFormatNewStatusType.MFN_OUTPUT30_STATUS, cam_no, mf_ver);
			} else {
				mfas = null;	// V1 : NONE
			}

			if ( mfas != null ) {
				CnaMultiFormatArrayValue enable_format = this.CnaValueArray[cam_no].MfOutput30EnableFormat;
				enable_format.m_value = mfas;
				enable_format.m_valid = true;
				this.CnaValueArray[cam_no].MfOutput30EnableFormat = enable_format;
			} else {
				this.CnaValueArray[cam_no].MfOutput30EnableFormat = this.CnaValueArray[cam_no].MfOutput30EnableFormat.Valid(false);
			}

			// MF OUTPUT31 EnableFormat
			if ( MultiFormatVersionType.MFN_NEW_VER <= mf_ver ) {
				mfas = this.GetMfEnableFormat(MultiFormatNewStatusType.MFN_OUTPUT31_STATUS, cam_no, mf_ver);
			} else {
				mfas = null;	// V1 : NONE
			}

			if ( mfas != null ) {
				CnaMultiFormatArrayValue enable_format = this.CnaValueArray[cam_no].MfOutput31EnableFormat;
				enable_format.m_value = mfas;
				enable_format.m_valid = true;
				this.CnaValueArray[cam_no].MfOutput31EnableFormat = enable_format;
			} else {
				this.CnaValueArray[cam_no].MfOutput31EnableFormat = this.CnaValueArray[cam_no].MfOutput31EnableFormat.Valid(false);
			}

			// MF OUTPUT32 EnableFormat
			if ( MultiFormatVersionType.MFN_NEW_VER <= mf_ver ) {
				// This is the last block. After it, each of the 34 entries has been written once
				// in this call, either with fresh data and m_valid set, or with its Valid(false)
				// form.
				mfas = this.GetMfEnableFormat(MultiFormatNewStatusType.MFN_OUTPUT32_STATUS, cam_no, mf_ver);
			} else {
				mfas = null;	// V1 : NONE
			}

			if ( mfas != null ) {
				CnaMultiFormatArrayValue enable_format = this.CnaValueArray[cam_no].MfOutput32EnableFormat;
				enable_format.m_value = mfas;
				enable_format.m_valid = true;
				this.CnaValueArray[cam_no].MfOutput32EnableFormat = enable_format;
			} else {
				this.CnaValueArray[cam_no].MfOutput32EnableFormat = this.CnaValueArray[cam_no].MfOutput32EnableFormat.Valid(false);
			}
		}
		/// <summary>
		/// Works out the current system format for one camera and stores its number, name and
		/// permission together in MfSystemCurrentFormat. The frequency flag is read from the same
		/// CnaValueArray entry, so whatever last wrote CcuBcSystemFreq1000 decides which variant
		/// the status getters are given.
		/// </summary>
		private void UpdateMfSystemCurrentFormat(int cam_no, MultiFormatVersionType mf_ver)
		{
			// SystemFreq1000を取得
			OnOffStat system_freq1000 = OnOffStat.STAT_EOF;
			// When the flag is not valid, STAT_EOF is passed on, giving the getters a third state
			// rather than a guessed on or off. Example: m_valid true with m_value false gives
			// STAT_OFF; m_valid false gives STAT_EOF whatever m_value holds.
			if ( this.CnaValueArray[cam_no].CcuBcSystemFreq1000.m_valid ) {
				system_freq1000 = (this.CnaValueArray[cam_no].CcuBcSystemFreq1000.m_value ? OnOffStat.STAT_ON : OnOffStat.STAT_OFF);
			}

			// MF SYSTEM CURRENT
			Int32 mf_status = -1;
			String mf_name = String.Empty;
			MultiFormatPermissionLevel mf_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

			// Same ordering rule as in UpdateMfEnableFormat: any mf_ver at or above MFN_NEW_VER
			// selects the new status-type getters.
			if ( MultiFormatVersionType.MFN_NEW_VER <= mf_ver ) {
				// Status, name and permission come from three calls. The name and permission calls
				// are given the status number returned by the first, so all three describe the
				// same format.
				mf_status = this.GetMfnStatus(MultiFormatNewStatusType.MFN_SYSTEM_STATUS, system_freq1000);
				mf_name = this.GetMfnStatusName(MultiFormatNewStatusType.MFN_SYSTEM_STATUS, mf_status, system_freq1000);
				mf_permission = this.GetMfnStatusPermission(MultiFormatNewStatusType.MFN_SYSTEM_STATUS, mf_status, system_freq1000);
			} else {
				mf_status = this.GetMfStatus(MultiFormatStatusType.MF_SYSTEM_STATUS, system_freq1000);
				mf_name = this.GetMfStatusName(MultiFormatStatusType.MF_SYSTEM_STATUS, mf_status, system_freq1000);
				mf_permission = this.GetMfStatusPermission(MultiFormatStatusType.MF_SYSTEM_STATUS, mf_status, system_freq1000);
			}

			// The name alone decides validity: if the name lookup returns null or empty, the
			// status number is not stored either.
			if ( !String.IsNullOrEmpty(mf_name) ) {
				CnaMultiFormatValue current_format = this.CnaValueArray[cam_no].MfSystemCurrentFormat;
				// Only these three inner fields and m_valid are set on the copied entry; any other
				// fields keep their previous values.
				current_format.m_value.m_num = mf_status;
				current_format.m_value.m_name = mf_name;
				current_format.m_value.m_permission = mf_permission;
				current_format.m_valid = true;
				this.CnaValueArray[cam_no].MfSystemCurrentFormat = current_format;
			} else {
				this.CnaValueArray[cam_no].MfSystemCurrentFormat = this.CnaValueArray[cam_no].MfSystemCurrentFormat.Valid(false);
			}
		}

		/// <summary>
		/// Stores the enabled-slot count for one camera's return settings. The count comes from
		/// GetCcuFcExtNumOfEnbSlot, which is called without a camera number.
		/// </summary>
		private void UpdateReturnSettingList(int cam_no)
		{
			// RETURNSETTING NumberofSlot
			if ( this.CnaValueArray[cam_no].ReturnSettingVersion.m_valid ) {
				// The comparison relies on FormatControlExtVersionType ordering; any version at or
				// above FCE_VER_1 passes.
				if ( FormatControlExtVersionType.FCE_VER_1 <= this.CnaValueArray[cam_no].ReturnSettingVersion.m_value ) {
					Int32 rs_extnumofenableslot = this.GetCcuFcExtNumOfEnbSlot();
					CnaIntValue slot_count = this.CnaValueArray[cam_no].ReturnSettingNumberOfSlot;
					// Any returned count, including zero or a negative value, is stored and marked
					// valid; there is no range check on it.
					slot_count.m_value = rs_extnumofenableslot;
					slot_count.m_valid = true;
					this.CnaValueArray[cam_no].ReturnSettingNumberOfSlot = slot_count;
				}
			}
		}

		/// <summary>
		/// Refreshes module names for eight return-setting slots. The slots are mapped in order to
		/// RSS_RETURN1 through RSS_RETURN8 and ReturnSettingModuleName1 through
		/// ReturnSettingModuleName8.
		/// </summary>
		private void UpdateReutrnSettingName(int cam_no)
		{
			// The empty initial value is never read, because each slot assigns work_name before
			// testing it.
			String work_name = String.Empty;
			// This is the same version gate as in UpdateReturnSettingList. If it fails, none of
			// the eight names is touched.
			if ( this.CnaValueArray[cam_no].ReturnSettingVersion.m_valid ) {
				if ( FormatControlExtVersionType.FCE_VER_1 <= this.CnaValueArray[cam_no].ReturnSettingVersion.m_value ) {
					// Slot A
					work_name = this.GetRsExtModuleName(ReturnSettingStatusType.RSS_RETURN1);
					// Null and empty names are treated alike, so a module reported with an empty
					// name is stored the same way as no name at all.
					if ( !String.IsNullOrEmpty(work_name) ) {
						CnaStringValue module_name = this.CnaValueArray[cam_no].ReturnSettingModuleName1;
						module_name.m_value = work_name;
						module_name.m_valid = true;
						this.CnaValueArray[cam_no].ReturnSettingModuleName1 = module_name;
					} else {
						this.CnaValueArray[cam_no].ReturnSettingModuleName1 = this.CnaValueArray[cam_no].ReturnSettingModuleName1.Valid(false);
					}

					// Slot B
					work_name = this.GetRsExtModuleName(ReturnSettingStatusType.RSS_RETURN2);
					if ( !String.IsNullOrEmpty(work_name) ) {
						CnaStringValue module_name = this.CnaValueArray[cam_no].ReturnSettingModuleName2;
						module_name.m_value = work_name;
						module_name.m_valid = true;
						this.CnaValueArray[cam_no].ReturnSettingModuleName2 = module_name;
					} else {
						this.CnaValueArray[cam_no].ReturnSettingModuleName2 = this.CnaValueArray[cam_no].ReturnSettingModuleName2.Valid(false);
					}

					// Slot C
					work_name = this.GetRsExtModuleName(ReturnSettingStatusType.RSS_RETURN3);
					if ( !String.IsNullOrEmpty(work_name) ) {
						CnaStringValue module_name = this.CnaValueArray[cam_no].ReturnSettingModuleName3;
						module_name.m_value = work_name;
						module_name.m_valid = true;
						this.CnaValueArray[cam_no].ReturnSettingModuleName3 = module_name;
					} else {
						this.CnaValueArray[cam_no].ReturnSettingModuleName3 = this.CnaValueArray[cam_no].ReturnSettingModuleName3.Valid(false);
					}

					// Slot D
					work_name = this.GetRsExtModuleName(ReturnSettingStatusType.RSS_RETURN4);
					// Slot D repeats the pattern; the slot letter, the RSS_RETURN constant and the
					// ModuleName property number must stay in step when editing.
					if ( !String.IsNullOrEmpty(work_name) ) {
						CnaStringValue module_name = this.CnaValueArray[cam_no].ReturnSettingModuleName4;
						module_name.m_value = work_name;
						module_name.m_valid = true;
						this.CnaValueArray[cam_no].ReturnSettingModuleName4 = module_name;
					} else {
						this.CnaValueArray[cam_no].ReturnSettingModuleName4 = this.CnaValueArray[cam_no].ReturnSettingModuleName4.Valid(false);
					}

					// Slot E
					work_name = this.GetRsExtModuleName(ReturnSettingStatusType.RSS_RETURN5);
					if ( !String.IsNullOrEmpty(work_name) ) {
						CnaStringValue module_name = this.CnaValueArray[cam_no].ReturnSettingModuleName5;
						module_name.m_value = work_name;
						module_name.m_valid = true;
						this.CnaValueArray[cam_no].ReturnSettingModuleName5 = module_name;
					} else {
						this.CnaValueArray[cam_no].ReturnSettingModuleName5 = this.CnaValueArray[cam_no].ReturnSettingModuleName5.Valid(false);
					}

					// Slot F
					work_name = this.GetRsExtModuleName(ReturnSettingStatusType.RSS_RETURN6);
					if ( !String.IsNullOrEmpty(work_name) ) {
						CnaStringValue module_name = this.CnaValueArray[cam_no].ReturnSettingModuleName6;
						module_name.m_value = work_name;
						module_name.m_valid = true;
						this.CnaValueArray[cam_no].ReturnSettingModuleName6 = module_name;
					} else {
						this.CnaValueArray[cam_no].ReturnSettingModuleName6 = this.CnaValueArray[cam_no].ReturnSettingModuleName6.Valid(false);
					}

					// Slot G
					work_name = this.GetRsExtModuleName(ReturnSettingStatusType.RSS_RETURN7);
					if ( !String.IsNullOrEmpty(work_name) ) {
						CnaStringValue module_name = this.CnaValueArray[cam_no].ReturnSettingModuleName7;
						module_name.m_value = work_name;
						module_name.m_valid = true;
						this.CnaValueArray[cam_no].ReturnSettingModuleName7 = module_name;
					} else {
						this.CnaValueArray[cam_no].ReturnSettingModuleName7 = this.CnaValueArray[cam_no].ReturnSettingModuleName7.Valid(false);
					}

					// Slot H
					work_name = this.GetRsExtModuleName(ReturnSettingStatusType.RSS_RETURN8);
					// Slot H is the last. Once the gate passes, all eight ModuleName entries have
					// been written in this call.
					if ( !String.IsNullOrEmpty(work_name) ) {
						CnaStringValue module_name = this.CnaValueArray[cam_no].ReturnSettingModuleName8;
						module_name.m_value = work_name;
						module_name.m_valid = true;
						this.CnaValueArray[cam_no].ReturnSettingModuleName8 = module_name;
					} else {
						this.CnaValueArray[cam_no].ReturnSettingModuleName8 = this.CnaValueArray[cam_no].ReturnSettingModuleName8.Valid(false);
					}
				}
			}
		}

		/// <summary>
		/// Builds the status list for one return-setting type. Loop index i becomes m_num, and name
		/// and permission are looked up for that same index, so array position always equals m_num.
		/// Example: a count of 3 yields entries with m_num 0, 1 and 2.
		/// </summary>
		private MultiFormatValue[] GetRssStatusNameByRssTypeV2(ReturnSettingStatusType type)
		{
			List<MultiFormatValue> lists = new List<MultiFormatValue>();

			// The count is read once before the loop. A zero or negative count skips the loop
			// entirely.
			Int32 num_of_status = this.GetNumOfRsExtStatus(type);
			for ( Int32 i = 0; i < num_of_status; i++ ) {

				// s is filled field by field without a constructor call, which C# allows only for
				// a struct. Each Add therefore stores a copy, and reusing s on the next pass
				// cannot change entries already in the list.
				MultiFormatValue s;
				s.m_num = i;
				// Names are kept exactly as returned, including null or empty ones; unlike the
				// Update methods, nothing here filters by name.
				s.m_name = this.GetRsExtStatusName(type, i);
				s.m_permission = this.GetRsExtStatusPermission(type, i);
				lists.Add(s);
			}

			// An empty result becomes null rather than a zero-length array, matching the null test
			// the Update methods in this class use to decide validity.
			return (lists.Count > 0) ? lists.ToArray() : null;
		}
		#endregion private method
	}
}
