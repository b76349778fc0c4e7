/*
 * Brings one camera's cached multi-format enable entries in line with what the unit reports,
 * running one fixed step per status type: camera transmit first, then outputs 1 to 32 in order.
 * Each step asks GetBpuMfEnableFormat for a format array only when new_ver is true. A non-null
 * answer is copied into the matching entry of CnaValueArray[cam_no] with its flag set, and
 * anything else replaces that entry with the result of Valid(false). Steps share only the local
 * format and the same cam_no index, and each slot is written back before the next query starts.
 */
using System.Xml.Serialization;
using System.ComponentModel;
using System.Security.Permissions;

namespace Telririx.Common.CnaClassLibrary
{
  public partial class Cnalib : INotifyPropertyChanged
  {
    #region Multiple Format

    /// <summary>
    /// Update BPU multiple format enable status
    /// </summary>
    private void UpdateBpuMfEnableFormat(int cam_no, bool new_ver)
    {
      // Reused by every step; each step assigns it before testing it, so a value left by the
      // previous slot is never read.
      MultiFormatValue[] format;

      //
      // MF2_CAMERA_TRANSMIT
      //
      format = new_ver ? GetBpuMfEnableFormat(MultiFormat2StatusType.MF2_CAMERA_TRANSMIT, cam_no) : null;
      // The else branch takes two cases. When new_ver is false, the conditional operator skips the
      // query, so no request is made. When new_ver is true, it takes a null reply. A non-null but
      // empty array still counts as a reply and is stored as valid.
      if (format != null)
      {
        // Copy the current entry, change the copy, then assign it back; if
        // CnaMultiFormatArrayValue is a value type, editing the local alone would leave the cached
        // slot unchanged.
        CnaMultiFormatArrayValue val = CnaValueArray[cam_no].BpuMfCameraTransmitEnableFormat;
        // The returned array replaces whatever the slot held; its length is not checked against
        // anything here.
        val.m_value = format;
        // The flag is set only on this path, so a true flag always comes with an array that was
        // non-null when stored.
        val.m_valid = true;
        // Example: new_ver true and a three-element reply leave the transmit slot holding those
        // three elements with its flag true.
        CnaValueArray[cam_no].BpuMfCameraTransmitEnableFormat = val;
      }
      else
      {
        // The slot becomes whatever Valid(false) returns for the current entry, so the cleared
        // flag takes effect through this assignment; with new_ver false every one of the
        // thirty-three slots ends up here.
        CnaValueArray[cam_no].BpuMfCameraTransmitEnableFormat =
          CnaValueArray[cam_no].BpuMfCameraTransmitEnableFormat.Valid(false);
      }

      //
      // MF2_OUTPUT1_STATUS
      //
      format = new_ver ? GetBpuMfEnableFormat(MultiFormat2StatusType.MF2_OUTPUT1_STATUS, cam_no) : null;
      // Output 1 repeats the transmit step; MF2_OUTPUT1_STATUS must pair with
      // BpuMfOutput1EnableFormat, and nothing in the code checks that pairing.
      if (format != null)
      {
        CnaMultiFormatArrayValue val = CnaValueArray[cam_no].BpuMfOutput1EnableFormat;
        val.m_value = format;
        val.m_valid = true;
        // If any later query throws, this slot keeps the value just stored and the slots after it
        // keep their old ones, since each is written back at once.
        CnaValueArray[cam_no].BpuMfOutput1EnableFormat = val;
      }
      else
      {
        // A null reply on new firmware and an old unit both land here, and the cleared slot cannot
        // tell the two apart afterwards.
        CnaValueArray[cam_no].BpuMfOutput1EnableFormat =
          CnaValueArray[cam_no].BpuMfOutput1EnableFormat.Valid(false);
      }

      //
      // MF2_OUTPUT2_STATUS
      //
      format = new_ver ? GetBpuMfEnableFormat(MultiFormat2StatusType.MF2_OUTPUT2_STATUS, cam_no) : null;
      if (format != null)
      {
        CnaMultiFormatArrayValue val = CnaValueArray[cam_no].BpuMfOutput2EnableFormat;
        val.m_value = format;
        val.m_valid = true;
        // Only this write-back changes the output 2 slot; the local val goes out of scope at the
        // end of the branch.
        CnaValueArray[cam_no].BpuMfOutput2EnableFormat = val;
      }
      else
      {
        CnaValueArray[cam_no].BpuMfOutput2EnableFormat =
          CnaValueArray[cam_no].BpuMfOutput2EnableFormat.Valid(false);
      }

      //
      // MF2_OUTPUT3_STATUS
      //
      format = new_ver ? GetBpuMfEnableFormat(MultiFormat2StatusType.MF2_OUTPUT3_STATUS, cam_no) : null;
      // When copying or editing a block, the query type and property number must change together,
      // or two outputs would swap their cached formats.
      if (format != null)
      {
        CnaMultiFormatArrayValue val = CnaValueArray[cam_no].BpuMfOutput3EnableFormat;
        val.m_value = format;
        val.m_valid = true;
        CnaValueArray[cam_no].BpuMfOutput3EnableFormat = val;
      }
      else
      {
        // For output 3 on an old unit no request is made; only Valid(false) runs.
        CnaValueArray[cam_no].BpuMfOutput3EnableFormat =
          CnaValueArray[cam_no].BpuMfOutput3EnableFormat.Valid(false);
      }

      //
      // MF2_OUTPUT4_STATUS
      //
      format = new_ver ? GetBpuMfEnableFormat(MultiFormat2StatusType.MF2_OUTPUT4_STATUS, cam_no) : null;
      // Trace with new_ver false: by this test, transmit and outputs 1 to 3 are already cleared,
      // and no query has been sent.
      if (format != null)
      {
        CnaMultiFormatArrayValue val = CnaValueArray[cam_no].BpuMfOutput4EnableFormat;
        val.m_value = format;
        val.m_valid = true;
        // Output 4 is stored as valid; the next block starts over with a fresh reply in format.
        CnaValueArray[cam_no].BpuMfOutput4EnableFormat = val;
      }
      else
      {
        CnaValueArray[cam_no].BpuMfOutput4EnableFormat =
          CnaValueArray[cam_no].BpuMfOutput4EnableFormat.Valid(false);
      }

      //
      // MF2_OUTPUT5_STATUS
      //
      format = new_ver ? GetBpuMfEnableFormat(MultiFormat2StatusType.MF2_OUTPUT5_STATUS, cam_no) : null;
      // Output 5 follows the same rule: null means cleared, and any non-null array, even an empty
      // one, means stored and valid.
      if (format != null)
      {
        CnaMultiFormatArrayValue val = CnaValueArray[cam_no].BpuMfOutput5EnableFormat;
        val.m_value = format;
        val.m_valid = true;
        CnaValueArray[cam_no].BpuMfOutput5EnableFormat = val;
      }
      else
      {
        // Cleared entries for output 5 go through Valid(false) rather than a field write, unlike
        // the valid path above.
        CnaValueArray[cam_no].BpuMfOutput5EnableFormat =
          CnaValueArray[cam_no].BpuMfOutput5EnableFormat.Valid(false);
      }

      //
      // MF2_OUTPUT6_STATUS
      //
      format = new_ver ? GetBpuMfEnableFormat(MultiFormat2StatusType.MF2_OUTPUT6_STATUS, cam_no) : null;
      // Output 6 uses MF2_OUTPUT6_STATUS; the status type names run in step with the property
      // numbers throughout.
      if (format != null)
      {
        CnaMultiFormatArrayValue val = CnaValueArray[cam_no].BpuMfOutput6EnableFormat;
        val.m_value = format;
        val.m_valid = true;
        CnaValueArray[cam_no].BpuMfOutput6EnableFormat = val;
      }
      else
      {
        // Output 6 is cleared when the unit is older or gives no reply.
        CnaValueArray[cam_no].BpuMfOutput6EnableFormat =
          CnaValueArray[cam_no].BpuMfOutput6EnableFormat.Valid(false);
      }

      //
      // MF2_OUTPUT7_STATUS
      //
      format = new_ver ? GetBpuMfEnableFormat(MultiFormat2StatusType.MF2_OUTPUT7_STATUS, cam_no) : null;
      // Output 7: each slot is independent, so a null here does not affect outputs already stored.
      if (format != null)
      {
        CnaMultiFormatArrayValue val = CnaValueArray[cam_no].BpuMfOutput7EnableFormat;
        val.m_value = format;
        val.m_valid = true;
        CnaValueArray[cam_no].BpuMfOutput7EnableFormat = val;
      }
      else
      {
        CnaValueArray[cam_no].BpuMfOutput7EnableFormat =
          CnaValueArray[cam_no].BpuMfOutput7EnableFormat.Valid(false);
      }

      //
      // MF2_OUTPUT8_STATUS
      //
      format = new_ver ? GetBpuMfEnableFormat(MultiFormat2StatusType.MF2_OUTPUT8_STATUS, cam_no) : null;
      // Output 8 is the ninth query; with new_ver true, eight requests have already been made for
      // this camera.
      if (format != null)
      {
        CnaMultiFormatArrayValue val = CnaValueArray[cam_no].BpuMfOutput8EnableFormat;
        val.m_value = format;
        val.m_valid = true;
        CnaValueArray[cam_no].BpuMfOutput8EnableFormat = val;
      }
      else
      {
        // Output 8 is cleared; earlier slots are left as they were set above.
        CnaValueArray[cam_no].BpuMfOutput8EnableFormat =
          CnaValueArray[cam_no].BpuMfOutput8EnableFormat.Valid(false);
      }

      //
      // MF2_OUTPUT9_STATUS
      //
      format = new_ver ? GetBpuMfEnableFormat(MultiFormat2StatusType.MF2_OUTPUT9_STATUS, cam_no) : null;
      if (format != null)
      {
        // Output 9 is read from the same cam_no entry as all the others; the index is not
        // range-checked here.
        CnaMultiFormatArrayValue val = CnaValueArray[cam_no].BpuMfOutput9EnableFormat;
        val.m_value = format;
        val.m_valid = true;
        CnaValueArray[cam_no].BpuMfOutput9EnableFormat = val;
      }
      else
      {
        CnaValueArray[cam_no].BpuMfOutput9EnableFormat =
          CnaValueArray[cam_no].BpuMfOutput9EnableFormat.Valid(false);
      }

      //
      // MF2_OUTPUT10_STATUS
      //
      format = new_ver ? GetBpuMfEnableFormat(MultiFormat2StatusType.MF2_OUTPUT10_STATUS, cam_no) : null;
      // Output 10: the reply is tested for null only and never compared with the slot's previous
      // array, so an unchanged reply is still written back.
      if (format != null)
      {
        CnaMultiFormatArrayValue val = CnaValueArray[cam_no].BpuMfOutput10EnableFormat;
        val.m_value = format;
        val.m_valid = true;
        CnaValueArray[cam_no].BpuMfOutput10EnableFormat = val;
      }
      else
      {
        // Output 10 falls back to Valid(false) on null.
        CnaValueArray[cam_no].BpuMfOutput10EnableFormat =
          CnaValueArray[cam_no].BpuMfOutput10EnableFormat.Valid(false);
      }

      //
      // MF2_OUTPUT11_STATUS
      //
      format = new_ver ? GetBpuMfEnableFormat(MultiFormat2StatusType.MF2_OUTPUT11_STATUS, cam_no) : null;
      if (format != null)
      {
        // The output 11 entry is copied before editing, as on every other valid path.
        CnaMultiFormatArrayValue val = CnaValueArray[cam_no].BpuMfOutput11EnableFormat;
        val.m_value = format;
        val.m_valid = true;
        CnaValueArray[cam_no].BpuMfOutput11EnableFormat = val;
      }
      else
      {
        CnaValueArray[cam_no].BpuMfOutput11EnableFormat =
          CnaValueArray[cam_no].BpuMfOutput11EnableFormat.Valid(false);
      }

      //
      // MF2_OUTPUT12_STATUS
      //
      format = new_ver ? GetBpuMfEnableFormat(MultiFormat2StatusType.MF2_OUTPUT12_STATUS, cam_no) : null;
      // Output 12 pairs MF2_OUTPUT12_STATUS with BpuMfOutput12EnableFormat.
      if (format != null)
      {
        CnaMultiFormatArrayValue val = CnaValueArray[cam_no].BpuMfOutput12EnableFormat;
        val.m_value = format;
        val.m_valid = true;
        CnaValueArray[cam_no].BpuMfOutput12EnableFormat = val;
      }
      else
      {
        CnaValueArray[cam_no].BpuMfOutput12EnableFormat =
          CnaValueArray[cam_no].BpuMfOutput12EnableFormat.Valid(false);
      }

      //
      // MF2_OUTPUT13_STATUS
      //
      format = new_ver ? GetBpuMfEnableFormat(MultiFormat2StatusType.MF2_OUTPUT13_STATUS, cam_no) : null;
      // Output 13 uses the same null test; an empty reply is still valid.
      if (format != null)
      {
        CnaMultiFormatArrayValue val = CnaValueArray[cam_no].BpuMfOutput13EnableFormat;
        val.m_value = format;
        val.m_valid = true;
        CnaValueArray[cam_no].BpuMfOutput13EnableFormat = val;
      }
      else
      {
        CnaValueArray[cam_no].BpuMfOutput13EnableFormat =
          CnaValueArray[cam_no].BpuMfOutput13EnableFormat.Valid(false);
      }

      //
      // MF2_OUTPUT14_STATUS
      //
      format = new_ver ? GetBpuMfEnableFormat(MultiFormat2StatusType.MF2_OUTPUT14_STATUS, cam_no) : null;
      // Output 14 keeps the fixed order; slots are never updated out of sequence.
      if (format != null)
      {
        CnaMultiFormatArrayValue val = CnaValueArray[cam_no].BpuMfOutput14EnableFormat;
        val.m_value = format;
        val.m_valid = true;
        CnaValueArray[cam_no].BpuMfOutput14EnableFormat = val;
      }
      else
      {
        CnaValueArray[cam_no].BpuMfOutput14EnableFormat =
          CnaValueArray[cam_no].BpuMfOutput14EnableFormat.Valid(false);
      }

      //
      // MF2_OUTPUT15_STATUS
      //
      format = new_ver ? GetBpuMfEnableFormat(MultiFormat2StatusType.MF2_OUTPUT15_STATUS, cam_no) : null;
      // Output 15 uses the same cam_no as every other step, so one call never mixes cameras.
      if (format != null)
      {
        CnaMultiFormatArrayValue val = CnaValueArray[cam_no].BpuMfOutput15EnableFormat;
        val.m_value = format;
        val.m_valid = true;
        CnaValueArray[cam_no].BpuMfOutput15EnableFormat = val;
      }
      else
      {
        CnaValueArray[cam_no].BpuMfOutput15EnableFormat =
          CnaValueArray[cam_no].BpuMfOutput15EnableFormat.Valid(false);
      }

      //
      // MF2_OUTPUT16_STATUS
      //
      format = new_ver ? GetBpuMfEnableFormat(MultiFormat2StatusType.MF2_OUTPUT16_STATUS, cam_no) : null;
      // Trace with new_ver true: transmit and outputs 1 to 15 took sixteen requests, so this is
      // the seventeenth.
      if (format != null)
      {
        CnaMultiFormatArrayValue val = CnaValueArray[cam_no].BpuMfOutput16EnableFormat;
        val.m_value = format;
        val.m_valid = true;
        CnaValueArray[cam_no].BpuMfOutput16EnableFormat = val;
      }
      else
      {
        CnaValueArray[cam_no].BpuMfOutput16EnableFormat =
          CnaValueArray[cam_no].BpuMfOutput16EnableFormat.Valid(false);
      }

      //
      // MF2_OUTPUT17_STATUS
      //
      format = new_ver ? GetBpuMfEnableFormat(MultiFormat2StatusType.MF2_OUTPUT17_STATUS, cam_no) : null;
      // Output 17 begins the second half of the outputs; handling is identical to the first half.
      if (format != null)
      {
        CnaMultiFormatArrayValue val = CnaValueArray[cam_no].BpuMfOutput17EnableFormat;
        val.m_value = format;
        val.m_valid = true;
        CnaValueArray[cam_no].BpuMfOutput17EnableFormat = val;
      }
      else
      {
        CnaValueArray[cam_no].BpuMfOutput17EnableFormat =
          CnaValueArray[cam_no].BpuMfOutput17EnableFormat.Valid(false);
      }

      //
      // MF2_OUTPUT18_STATUS
      //
      format = new_ver ? GetBpuMfEnableFormat(MultiFormat2StatusType.MF2_OUTPUT18_STATUS, cam_no) : null;
      // Output 18 pairs MF2_OUTPUT18_STATUS with BpuMfOutput18EnableFormat.
      if (format != null)
      {
        CnaMultiFormatArrayValue val = CnaValueArray[cam_no].BpuMfOutput18EnableFormat;
        val.m_value = format;
        val.m_valid = true;
        CnaValueArray[cam_no].BpuMfOutput18EnableFormat = val;
      }
      else
      {
        CnaValueArray[cam_no].BpuMfOutput18EnableFormat =
          CnaValueArray[cam_no].BpuMfOutput18EnableFormat.Valid(false);
      }

      //
      // MF2_OUTPUT19_STATUS
      //
      format = new_ver ? GetBpuMfEnableFormat(MultiFormat2StatusType.MF2_OUTPUT19_STATUS, cam_no) : null;
      // Output 19 is set valid only on a non-null reply.
      if (format != null)
      {
        CnaMultiFormatArrayValue val = CnaValueArray[cam_no].BpuMfOutput19EnableFormat;
        val.m_value = format;
        val.m_valid = true;
        CnaValueArray[cam_no].BpuMfOutput19EnableFormat = val;
      }
      else
      {
        CnaValueArray[cam_no].BpuMfOutput19EnableFormat =
          CnaValueArray[cam_no].BpuMfOutput19EnableFormat.Valid(false);
      }

      //
      // MF2_OUTPUT20_STATUS
      //
      format = new_ver ? GetBpuMfEnableFormat(MultiFormat2StatusType.MF2_OUTPUT20_STATUS, cam_no) : null;
      // If the query for output 20 throws, transmit and outputs 1 to 19 stay refreshed and outputs
      // 20 to 32 keep their old entries.
      if (format != null)
      {
        CnaMultiFormatArrayValue val = CnaValueArray[cam_no].BpuMfOutput20EnableFormat;
        val.m_value = format;
        val.m_valid = true;
        CnaValueArray[cam_no].BpuMfOutput20EnableFormat = val;
      }
      else
      {
        CnaValueArray[cam_no].BpuMfOutput20EnableFormat =
          CnaValueArray[cam_no].BpuMfOutput20EnableFormat.Valid(false);
      }

      //
      // MF2_OUTPUT21_STATUS
      //
      format = new_ver ? GetBpuMfEnableFormat(MultiFormat2StatusType.MF2_OUTPUT21_STATUS, cam_no) : null;
      // Output 21 follows the same null test.
      if (format != null)
      {
        CnaMultiFormatArrayValue val = CnaValueArray[cam_no].BpuMfOutput21EnableFormat;
        val.m_value = format;
        val.m_valid = true;
        CnaValueArray[cam_no].BpuMfOutput21EnableFormat = val;
      }
      else
      {
        CnaValueArray[cam_no].BpuMfOutput21EnableFormat =
          CnaValueArray[cam_no].BpuMfOutput21EnableFormat.Valid(false);
      }

      //
      // MF2_OUTPUT22_STATUS
      //
      format = new_ver ? GetBpuMfEnableFormat(MultiFormat2StatusType.MF2_OUTPUT22_STATUS, cam_no) : null;
      // Output 22 pairs MF2_OUTPUT22_STATUS with BpuMfOutput22EnableFormat.
      if (format != null)
      {
        CnaMultiFormatArrayValue val = CnaValueArray[cam_no].BpuMfOutput22EnableFormat;
        val.m_value = format;
        val.m_valid = true;
        CnaValueArray[cam_no].BpuMfOutput22EnableFormat = val;
      }
      else
      {
        CnaValueArray[cam_no].BpuMfOutput22EnableFormat =
          CnaValueArray[cam_no].BpuMfOutput22EnableFormat.Valid(false);
      }

      //
      // MF2_OUTPUT23_STATUS
      //
      format = new_ver ? GetBpuMfEnableFormat(MultiFormat2StatusType.MF2_OUTPUT23_STATUS, cam_no) : null;
      // Output 23: copy, fill and write back on a reply.
      if (format != null)
      {
        CnaMultiFormatArrayValue val = CnaValueArray[cam_no].BpuMfOutput23EnableFormat;
        val.m_value = format;
        val.m_valid = true;
        CnaValueArray[cam_no].BpuMfOutput23EnableFormat = val;
      }
      else
      {
        CnaValueArray[cam_no].BpuMfOutput23EnableFormat =
          CnaValueArray[cam_no].BpuMfOutput23EnableFormat.Valid(false);
      }

      //
      // MF2_OUTPUT24_STATUS
      //
      format = new_ver ? GetBpuMfEnableFormat(MultiFormat2StatusType.MF2_OUTPUT24_STATUS, cam_no) : null;
      // Output 24 is stored only when new_ver is true and the reply is non-null.
      if (format != null)
      {
        CnaMultiFormatArrayValue val = CnaValueArray[cam_no].BpuMfOutput24EnableFormat;
        val.m_value = format;
        val.m_valid = true;
        CnaValueArray[cam_no].BpuMfOutput24EnableFormat = val;
      }
      else
      {
        CnaValueArray[cam_no].BpuMfOutput24EnableFormat =
          CnaValueArray[cam_no].BpuMfOutput24EnableFormat.Valid(false);
      }

      //
      // MF2_OUTPUT25_STATUS
      //
      format = new_ver ? GetBpuMfEnableFormat(MultiFormat2StatusType.MF2_OUTPUT25_STATUS, cam_no) : null;
      // Output 25 pairs MF2_OUTPUT25_STATUS with BpuMfOutput25EnableFormat.
      if (format != null)
      {
        CnaMultiFormatArrayValue val = CnaValueArray[cam_no].BpuMfOutput25EnableFormat;
        val.m_value = format;
        val.m_valid = true;
        CnaValueArray[cam_no].BpuMfOutput25EnableFormat = val;
      }
      else
      {
        CnaValueArray[cam_no].BpuMfOutput25EnableFormat =
          CnaValueArray[cam_no].BpuMfOutput25EnableFormat.Valid(false);
      }

      //
      // MF2_OUTPUT26_STATUS
      //
      format = new_ver ? GetBpuMfEnableFormat(MultiFormat2StatusType.MF2_OUTPUT26_STATUS, cam_no) : null;
      // Output 26: a null reply or old firmware clears the flag below.
      if (format != null)
      {
        CnaMultiFormatArrayValue val = CnaValueArray[cam_no].BpuMfOutput26EnableFormat;
        val.m_value = format;
        val.m_valid = true;
        CnaValueArray[cam_no].BpuMfOutput26EnableFormat = val;
      }
      else
      {
        CnaValueArray[cam_no].BpuMfOutput26EnableFormat =
          CnaValueArray[cam_no].BpuMfOutput26EnableFormat.Valid(false);
      }

      //
      // MF2_OUTPUT27_STATUS
      //
      format = new_ver ? GetBpuMfEnableFormat(MultiFormat2StatusType.MF2_OUTPUT27_STATUS, cam_no) : null;
      // Output 27 follows the same rule.
      if (format != null)
      {
        CnaMultiFormatArrayValue val = CnaValueArray[cam_no].BpuMfOutput27EnableFormat;
        val.m_value = format;
        val.m_valid = true;
        CnaValueArray[cam_no].BpuMfOutput27EnableFormat = val;
      }
      else
      {
        CnaValueArray[cam_no].BpuMfOutput27EnableFormat =
          CnaValueArray[cam_no].BpuMfOutput27EnableFormat.Valid(false);
      }

      //
      // MF2_OUTPUT28_STATUS
      //
      format = new_ver ? GetBpuMfEnableFormat(MultiFormat2StatusType.MF2_OUTPUT28_STATUS, cam_no) : null;
      // Output 28 pairs MF2_OUTPUT28_STATUS with BpuMfOutput28EnableFormat.
      if (format != null)
      {
        CnaMultiFormatArrayValue val = CnaValueArray[cam_no].BpuMfOutput28EnableFormat;
        val.m_value = format;
        val.m_valid = true;
        CnaValueArray[cam_no].BpuMfOutput28EnableFormat = val;
      }
      else
      {
        CnaValueArray[cam_no].BpuMfOutput28EnableFormat =
          CnaValueArray[cam_no].BpuMfOutput28EnableFormat.Valid(false);
      }

      //
      // MF2_OUTPUT29_STATUS
      //
      format = new_ver ? GetBpuMfEnableFormat(MultiFormat2StatusType.MF2_OUTPUT29_STATUS, cam_no) : null;
      // Output 29: an empty reply is still stored as valid.
      if (format != null)
      {
        CnaMultiFormatArrayValue val = CnaValueArray[cam_no].BpuMfOutput29EnableFormat;
        val.m_value = format;
        val.m_valid = true;
        CnaValueArray[cam_no].BpuMfOutput29EnableFormat = val;
      }
      else
      {
        CnaValueArray[cam_no].BpuMfOutput29EnableFormat =
          CnaValueArray[cam_no].BpuMfOutput29EnableFormat.Valid(false);
      }

      //
      // MF2_OUTPUT30_STATUS
      //
      format = new_ver ? GetBpuMfEnableFormat(MultiFormat2StatusType.MF2_OUTPUT30_STATUS, cam_no) : null;
      // Output 30 pairs MF2_OUTPUT30_STATUS with BpuMfOutput30EnableFormat.
      if (format != null)
      {
        CnaMultiFormatArrayValue val = CnaValueArray[cam_no].BpuMfOutput30EnableFormat;
        val.m_value = format;
        val.m_valid = true;
        CnaValueArray[cam_no].BpuMfOutput30EnableFormat = val;
      }
      else
      {
        CnaValueArray[cam_no].BpuMfOutput30EnableFormat =
          CnaValueArray[cam_no].BpuMfOutput30EnableFormat.Valid(false);
      }

      //
      // MF2_OUTPUT31_STATUS
      //
      format = new_ver ? GetBpuMfEnableFormat(MultiFormat2StatusType.MF2_OUTPUT31_STATUS, cam_no) : null;
      // Output 31 is the second-to-last step.
      if (format != null)
      {
        CnaMultiFormatArrayValue val = CnaValueArray[cam_no].BpuMfOutput31EnableFormat;
        val.m_value = format;
        val.m_valid = true;
        CnaValueArray[cam_no].BpuMfOutput31EnableFormat = val;
      }
      else
      {
        CnaValueArray[cam_no].BpuMfOutput31EnableFormat =
          CnaValueArray[cam_no].BpuMfOutput31EnableFormat.Valid(false);
      }

      //
      // MF2_OUTPUT32_STATUS
      //
      format = new_ver ? GetBpuMfEnableFormat(MultiFormat2StatusType.MF2_OUTPUT32_STATUS, cam_no) : null;
      // Last step: with new_ver true the method makes exactly thirty-three GetBpuMfEnableFormat
      // calls, one per slot; with new_ver false it makes none.
      if (format != null)
      {
        CnaMultiFormatArrayValue val = CnaValueArray[cam_no].BpuMfOutput32EnableFormat;
        val.m_value = format;
        val.m_valid = true;
        CnaValueArray[cam_no].BpuMfOutput32EnableFormat = val;
      }
      else
      {
        // Unless a call threw, every slot for cam_no has now been either stored valid or cleared;
        // none is left untouched.
        CnaValueArray[cam_no].BpuMfOutput32EnableFormat =
          CnaValueArray[cam_no].BpuMfOutput32EnableFormat.Valid(false);
      }
    }

    #endregion
  }
}
