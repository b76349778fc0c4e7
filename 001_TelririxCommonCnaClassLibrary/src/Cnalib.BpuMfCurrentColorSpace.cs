/*
 * Keeps one camera's record in CnaValueArray in step with the colour-space status reported for the
 * camera transmit path and for outputs 1 to 32. UpdateBpuMfCurrentColorSpace runs thirty-three
 * identical blocks in a fixed order. In each block, and only when new_ver is true, it reads a
 * status number with GetBpuColorSpaceStatus and passes that number to GetBpuColorSpaceStatusName.
 * It then writes the number and the name into one BpuMfColorSpaceNCurrentFormat entry, or replaces
 * that entry with what Valid(false) returns when the name is null or empty. The blocks share
 * nothing but the camera record they write, so one block's outcome never changes another's.
 */
using System.ComponentModel;

namespace Telririx.Common.CnaClassLibrary
{
	public partial class Cnalib : INotifyPropertyChanged
	{
        #region Private method
        /// <summary>
        /// cam_no only selects which record of CnaValueArray is written. Neither device call takes
        /// a camera number, so the values stored are whatever the two Get methods report at the
        /// moment of each call. With new_ver true the method makes sixty-six calls, two per entry,
        /// always in the same order. With new_ver false it makes none and sends every one of the
        /// thirty-three entries down the invalid branch. It returns nothing, so callers see the
        /// outcome only through the record's entries and their m_valid flags.
        /// </summary>
        private void UpdateBpuMfCurrentColorSpace(int cam_no, bool new_ver)
        {
            // These are the starting values for the transmit block. When new_ver is false they are
            // never replaced, so transmitName stays empty, the check below fails and the entry is
            // marked invalid. In that case the -1 is never stored anywhere.
            int transmitNum = -1;
            string transmitName = string.Empty;
            // This local is never reassigned, so an entry made valid by this method always carries
            // MF_PL_UNKNOWN as its permission, whatever permission it held before. The same holds
            // for every permission local in the later blocks.
            MultiFormatPermissionLevel transmitPermission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            // The status number must be read before the name, because GetBpuColorSpaceStatusName
            // takes that number as its second argument, together with the same status type.
            if (new_ver) {
                // The camera transmit status feeds entry 1. Every later block is shifted by one,
                // so output N feeds entry N+1.
                transmitNum = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_CAMERA_TRANSMIT);
                transmitName = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_CAMERA_TRANSMIT, transmitNum);
            }
            // Validity rests on the name alone: null or empty means invalid, and any other string
            // means valid. The number is stored exactly as returned and is not range-checked. For
            // example, a status of 7 with a non-empty name is stored as 7 and marked valid, while
            // any number paired with an empty name leaves the entry on the invalid path.
            if (!string.IsNullOrEmpty(transmitName))
            {
                // The entry is read into a local, its fields are changed on that local, and the
                // local is then assigned back. The assignment at the end of this branch is what
                // puts the changed entry into the record, so it must stay after the field writes.
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace1CurrentFormat;
                formatValue.m_value.m_num = transmitNum;
                formatValue.m_value.m_name = transmitName;
                formatValue.m_value.m_permission = transmitPermission;
                // m_valid is set in the same step as the number, name and permission. A valid
                // entry therefore always holds the values read during this call, never a mix of
                // old and new values.
                formatValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfColorSpace1CurrentFormat = formatValue;
            }
            else
            {
                // This path assigns no number, name or permission. The stored entry is simply
                // replaced with whatever Valid(false) returns for it.
                CnaValueArray[cam_no].BpuMfColorSpace1CurrentFormat = CnaValueArray[cam_no].BpuMfColorSpace1CurrentFormat.Valid(false);
            }
            // The second block repeats the same steps with its own locals. From here on, entries
            // are offset by one from the output numbers: MF2_OUTPUT1_STATUS is written to
            // BpuMfColorSpace2CurrentFormat, and the same shift holds through MF2_OUTPUT32_STATUS
            // and BpuMfColorSpace33CurrentFormat.
            int out1Num = -1;
            string out1Name = string.Empty;
            MultiFormatPermissionLevel out1Permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver) {
                out1Num = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_OUTPUT1_STATUS);
                out1Name = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_OUTPUT1_STATUS, out1Num);
            }
            // Each block judges only its own name. If the transmit name came back empty but this
            // one did not, entry 1 ends on the invalid path and entry 2 ends valid.
            if( !string.IsNullOrEmpty(out1Name) ) {
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace2CurrentFormat;
                formatValue.m_value.m_num = out1Num;
                formatValue.m_value.m_name = out1Name;
                formatValue.m_value.m_permission = out1Permission;
                formatValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfColorSpace2CurrentFormat = formatValue;
            }
            else {
                // Reaching the invalid path does not stop the method. The next block still queries
                // output 2 whatever happened here.
                CnaValueArray[cam_no].BpuMfColorSpace2CurrentFormat = CnaValueArray[cam_no].BpuMfColorSpace2CurrentFormat.Valid(false);
            }
            // Output 2 is read here and written to BpuMfColorSpace3CurrentFormat.
            int out2Num = -1;
            string out2Name = string.Empty;
            MultiFormatPermissionLevel out2Permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver) {
                out2Num = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_OUTPUT2_STATUS);
                // The name request reuses the status type from the line above and the number just
                // returned, so the two values stored together always come from the same status
                // type.
                out2Name = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_OUTPUT2_STATUS, out2Num);
            }
            if (!string.IsNullOrEmpty(out2Name))
            {
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace3CurrentFormat;
                formatValue.m_value.m_num = out2Num;
                formatValue.m_value.m_name = out2Name;
                formatValue.m_value.m_permission = out2Permission;
                formatValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfColorSpace3CurrentFormat = formatValue;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfColorSpace3CurrentFormat = CnaValueArray[cam_no].BpuMfColorSpace3CurrentFormat.Valid(false);
            }
            // Output 3 lands in BpuMfColorSpace4CurrentFormat, one above its own number.
            int out3Num = -1;
            string out3Name = string.Empty;
            MultiFormatPermissionLevel out3Permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver) {
                out3Num = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_OUTPUT3_STATUS);
                out3Name = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_OUTPUT3_STATUS, out3Num);
			}
            // Only out3Name decides this branch. out3Num is stored as returned when out3Name is
            // non-empty, and is discarded otherwise.
            if( !string.IsNullOrEmpty(out3Name)) {
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace4CurrentFormat;
                formatValue.m_value.m_num = out3Num;
                formatValue.m_value.m_name = out3Name;
                formatValue.m_value.m_permission = out3Permission;
                formatValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfColorSpace4CurrentFormat = formatValue;
            }
            else {
                CnaValueArray[cam_no].BpuMfColorSpace4CurrentFormat = CnaValueArray[cam_no].BpuMfColorSpace4CurrentFormat.Valid(false);
            }
            // Output 4 is written to BpuMfColorSpace5CurrentFormat.
            int out4Num = -1;
            string out4Name = string.Empty;
            MultiFormatPermissionLevel out4Permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver) {
                out4Num = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_OUTPUT4_STATUS);
                out4Name = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_OUTPUT4_STATUS, out4Num);
			}
            if (!string.IsNullOrEmpty(out4Name))
            {
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace5CurrentFormat;
                formatValue.m_value.m_num = out4Num;
                formatValue.m_value.m_name = out4Name;
                formatValue.m_value.m_permission = out4Permission;
                formatValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfColorSpace5CurrentFormat = formatValue;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfColorSpace5CurrentFormat = CnaValueArray[cam_no].BpuMfColorSpace5CurrentFormat.Valid(false);
            }
            // Output 5 is written to BpuMfColorSpace6CurrentFormat.
            int out5Num = -1;
            string out5Name = string.Empty;
            MultiFormatPermissionLevel out5Permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver) {
                out5Num = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_OUTPUT5_STATUS);
                out5Name = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_OUTPUT5_STATUS, out5Num);
			}
            if (!string.IsNullOrEmpty(out5Name))
            {
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace6CurrentFormat;
                formatValue.m_value.m_num = out5Num;
                formatValue.m_value.m_name = out5Name;
                formatValue.m_value.m_permission = out5Permission;
                formatValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfColorSpace6CurrentFormat = formatValue;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfColorSpace6CurrentFormat = CnaValueArray[cam_no].BpuMfColorSpace6CurrentFormat.Valid(false);
            }
            // Nothing in this method catches exceptions. If either Get call throws here, entries 1
            // to 6 keep the values just written, and entries 7 to 33 keep whatever they held
            // before this call.
            int out6Num = -1;
            string out6Name = string.Empty;
            MultiFormatPermissionLevel out6Permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver) {
                out6Num = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_OUTPUT6_STATUS);
                out6Name = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_OUTPUT6_STATUS, out6Num);
			}
            if (!string.IsNullOrEmpty(out6Name))
            {
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace7CurrentFormat;
                formatValue.m_value.m_num = out6Num;
                formatValue.m_value.m_name = out6Name;
                formatValue.m_value.m_permission = out6Permission;
                formatValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfColorSpace7CurrentFormat = formatValue;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfColorSpace7CurrentFormat = CnaValueArray[cam_no].BpuMfColorSpace7CurrentFormat.Valid(false);
            }
            // Output 7 is written to BpuMfColorSpace8CurrentFormat.
            int out7Num = -1;
            string out7Name = string.Empty;
            MultiFormatPermissionLevel out7Permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver) {
                out7Num = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_OUTPUT7_STATUS);
                out7Name = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_OUTPUT7_STATUS, out7Num);
			}
            if (!string.IsNullOrEmpty(out7Name))
            {
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace8CurrentFormat;
                formatValue.m_value.m_num = out7Num;
                formatValue.m_value.m_name = out7Name;
                formatValue.m_value.m_permission = out7Permission;
                formatValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfColorSpace8CurrentFormat = formatValue;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfColorSpace8CurrentFormat = CnaValueArray[cam_no].BpuMfColorSpace8CurrentFormat.Valid(false);
            }
            // Output 8 is written to BpuMfColorSpace9CurrentFormat.
            int out8Num = -1;
            string out8Name = string.Empty;
            MultiFormatPermissionLevel out8Permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver) {
                out8Num = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_OUTPUT8_STATUS);
                out8Name = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_OUTPUT8_STATUS, out8Num);
			}
            if (!string.IsNullOrEmpty(out8Name))
            {
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace9CurrentFormat;
                formatValue.m_value.m_num = out8Num;
                formatValue.m_value.m_name = out8Name;
                formatValue.m_value.m_permission = out8Permission;
                formatValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfColorSpace9CurrentFormat = formatValue;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfColorSpace9CurrentFormat = CnaValueArray[cam_no].BpuMfColorSpace9CurrentFormat.Valid(false);
            }
            // The entry number reaches two digits here: output 9 is written to
            // BpuMfColorSpace10CurrentFormat, and output 10 goes to BpuMfColorSpace11CurrentFormat
            // in the next block.
            int out9Num = -1;
            string out9Name = string.Empty;
            MultiFormatPermissionLevel out9Permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver) {
                out9Num = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_OUTPUT9_STATUS);
                out9Name = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_OUTPUT9_STATUS, out9Num);
            }
            if( !string.IsNullOrEmpty(out9Name)) {
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace10CurrentFormat;
                formatValue.m_value.m_num = out9Num;
                formatValue.m_value.m_name = out9Name;
                formatValue.m_value.m_permission = out9Permission;
                formatValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfColorSpace10CurrentFormat = formatValue;
            }
            else {
                CnaValueArray[cam_no].BpuMfColorSpace10CurrentFormat = CnaValueArray[cam_no].BpuMfColorSpace10CurrentFormat.Valid(false);
            }
            // Output 10 is read here and goes to entry 11 through the same copy, change and
            // assign-back steps.
            int out10Num = -1;
            string out10Name = string.Empty;
            MultiFormatPermissionLevel out10Permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver) {
                out10Num = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_OUTPUT10_STATUS);
                out10Name = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_OUTPUT10_STATUS, out10Num);
			}
            if( !string.IsNullOrEmpty(out10Name) ) {
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace11CurrentFormat;
                formatValue.m_value.m_num = out10Num;
                formatValue.m_value.m_name = out10Name;
                formatValue.m_value.m_permission = out10Permission;
                formatValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfColorSpace11CurrentFormat = formatValue;
            }
            else {
                CnaValueArray[cam_no].BpuMfColorSpace11CurrentFormat = CnaValueArray[cam_no].BpuMfColorSpace11CurrentFormat.Valid(false);
            }
            // Output 11 is written to BpuMfColorSpace12CurrentFormat.
            int out11Num = -1;
            string out11Name = string.Empty;
            MultiFormatPermissionLevel out11Permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver) {
                out11Num = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_OUTPUT11_STATUS);
                out11Name = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_OUTPUT11_STATUS, out11Num);
            }
            if( !string.IsNullOrEmpty(out11Name) ) {
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace12CurrentFormat;
                formatValue.m_value.m_num = out11Num;
                formatValue.m_value.m_name = out11Name;
                formatValue.m_value.m_permission = out11Permission;
                formatValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfColorSpace12CurrentFormat = formatValue;
            }
            else {
                CnaValueArray[cam_no].BpuMfColorSpace12CurrentFormat = CnaValueArray[cam_no].BpuMfColorSpace12CurrentFormat.Valid(false);
            }
            // Output 12 is written to BpuMfColorSpace13CurrentFormat.
            int out12Num = -1;
            string out12Name = string.Empty;
            MultiFormatPermissionLevel out12Permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver) {
                out12Num = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_OUTPUT12_STATUS);
                out12Name = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_OUTPUT12_STATUS, out12Num);
            }
            if( !string.IsNullOrEmpty(out12Name)) {
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace13CurrentFormat;
                formatValue.m_value.m_num = out12Num;
                formatValue.m_value.m_name = out12Name;
                formatValue.m_value.m_permission = out12Permission;
                formatValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfColorSpace13CurrentFormat = formatValue;
            }
            else {
                CnaValueArray[cam_no].BpuMfColorSpace13CurrentFormat = CnaValueArray[cam_no].BpuMfColorSpace13CurrentFormat.Valid(false);
            }
            // Output 13 is written to BpuMfColorSpace14CurrentFormat.
            int out13Num = -1;
            string out13Name = string.Empty;
            MultiFormatPermissionLevel out13Permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver) {
                out13Num = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_OUTPUT13_STATUS);
                out13Name = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_OUTPUT13_STATUS, out13Num);
            }
            if( !string.IsNullOrEmpty(out13Name)) {
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace14CurrentFormat;
                formatValue.m_value.m_num = out13Num;
                formatValue.m_value.m_name = out13Name;
                formatValue.m_value.m_permission = out13Permission;
                formatValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfColorSpace14CurrentFormat = formatValue;
            }
            else {
                CnaValueArray[cam_no].BpuMfColorSpace14CurrentFormat = CnaValueArray[cam_no].BpuMfColorSpace14CurrentFormat.Valid(false);
            }
            // Output 14 is written to BpuMfColorSpace15CurrentFormat.
            int out14Num = -1;
            string out14Name = string.Empty;
            MultiFormatPermissionLevel out14Permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver) {
                out14Num = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_OUTPUT14_STATUS);
                out14Name = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_OUTPUT14_STATUS, out14Num);
			}
            if( !string.IsNullOrEmpty(out14Name) ) {
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace15CurrentFormat;
                formatValue.m_value.m_num = out14Num;
                formatValue.m_value.m_name = out14Name;
                formatValue.m_value.m_permission = out14Permission;
                formatValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfColorSpace15CurrentFormat = formatValue;
            }
            else {
                CnaValueArray[cam_no].BpuMfColorSpace15CurrentFormat = CnaValueArray[cam_no].BpuMfColorSpace15CurrentFormat.Valid(false);
            }
            // Output 15 is written to BpuMfColorSpace16CurrentFormat.
            int out15Num = -1;
            string out15Name = string.Empty;
            MultiFormatPermissionLevel out15Permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver) {
                out15Num = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_OUTPUT15_STATUS);
                out15Name = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_OUTPUT15_STATUS, out15Num);
            }
            if( !string.IsNullOrEmpty(out15Name) ) {
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace16CurrentFormat;
                formatValue.m_value.m_num = out15Num;
                formatValue.m_value.m_name = out15Name;
                formatValue.m_value.m_permission = out15Permission;
                formatValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfColorSpace16CurrentFormat = formatValue;
            }
            else {
                CnaValueArray[cam_no].BpuMfColorSpace16CurrentFormat = CnaValueArray[cam_no].BpuMfColorSpace16CurrentFormat.Valid(false);
            }
            // Output 16 is written to BpuMfColorSpace17CurrentFormat, about halfway through the
            // thirty-three entries.
            int out16Num = -1;
            string out16Name = string.Empty;
            MultiFormatPermissionLevel out16Permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver) {
                out16Num = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_OUTPUT16_STATUS);
                out16Name = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_OUTPUT16_STATUS, out16Num);
            }
            if (!string.IsNullOrEmpty(out16Name))
            {
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace17CurrentFormat;
                formatValue.m_value.m_num = out16Num;
                formatValue.m_value.m_name = out16Name;
                formatValue.m_value.m_permission = out16Permission;
                formatValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfColorSpace17CurrentFormat = formatValue;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfColorSpace17CurrentFormat = CnaValueArray[cam_no].BpuMfColorSpace17CurrentFormat.Valid(false);
            }
            // Output 17 is written to BpuMfColorSpace18CurrentFormat.
            int out17Num = -1;
            string out17Name = string.Empty;
            MultiFormatPermissionLevel out17Permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver) {
                out17Num = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_OUTPUT17_STATUS);
                out17Name = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_OUTPUT17_STATUS, out17Num);
            }
            if (!string.IsNullOrEmpty(out17Name))
            {
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace18CurrentFormat;
                formatValue.m_value.m_num = out17Num;
                formatValue.m_value.m_name = out17Name;
                formatValue.m_value.m_permission = out17Permission;
                formatValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfColorSpace18CurrentFormat = formatValue;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfColorSpace18CurrentFormat = CnaValueArray[cam_no].BpuMfColorSpace18CurrentFormat.Valid(false);
            }
            // Output 18 is written to BpuMfColorSpace19CurrentFormat.
            int out18Num = -1;
            string out18Name = string.Empty;
            MultiFormatPermissionLevel out18Permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver) {
                out18Num = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_OUTPUT18_STATUS);
                out18Name = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_OUTPUT18_STATUS, out18Num);
            }
            if (!string.IsNullOrEmpty(out18Name))
            {
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace19CurrentFormat;
                formatValue.m_value.m_num = out18Num;
                formatValue.m_value.m_name = out18Name;
                formatValue.m_value.m_permission = out18Permission;
                formatValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfColorSpace19CurrentFormat = formatValue;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfColorSpace19CurrentFormat = CnaValueArray[cam_no].BpuMfColorSpace19CurrentFormat.Valid(false);
            }
            // Output 19 is written to BpuMfColorSpace20CurrentFormat.
            int out19Num = -1;
            string out19Name = string.Empty;
            MultiFormatPermissionLevel out19Permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver) {
                out19Num = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_OUTPUT19_STATUS);
                out19Name = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_OUTPUT19_STATUS, out19Num);
            }
            if (!string.IsNullOrEmpty(out19Name))
            {
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace20CurrentFormat;
                formatValue.m_value.m_num = out19Num;
                formatValue.m_value.m_name = out19Name;
                formatValue.m_value.m_permission = out19Permission;
                formatValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfColorSpace20CurrentFormat = formatValue;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfColorSpace20CurrentFormat = CnaValueArray[cam_no].BpuMfColorSpace20CurrentFormat.Valid(false);
            }
            // Output 20 is written to BpuMfColorSpace21CurrentFormat.
            int out20Num = -1;
            string out20Name = string.Empty;
            MultiFormatPermissionLevel out20Permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver) {
                out20Num = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_OUTPUT20_STATUS);
                out20Name = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_OUTPUT20_STATUS, out20Num);
            }
            if (!string.IsNullOrEmpty(out20Name))
            {
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace21CurrentFormat;
                formatValue.m_value.m_num = out20Num;
                formatValue.m_value.m_name = out20Name;
                formatValue.m_value.m_permission = out20Permission;
                formatValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfColorSpace21CurrentFormat = formatValue;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfColorSpace21CurrentFormat = CnaValueArray[cam_no].BpuMfColorSpace21CurrentFormat.Valid(false);
            }
            // Output 21 is written to BpuMfColorSpace22CurrentFormat.
            int out21Num = -1;
            string out21Name = string.Empty;
            MultiFormatPermissionLevel out21Permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver) {
                out21Num = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_OUTPUT21_STATUS);
                out21Name = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_OUTPUT21_STATUS, out21Num);
            }
            if( !string.IsNullOrEmpty(out21Name) ) {
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace22CurrentFormat;
                formatValue.m_value.m_num = out21Num;
                formatValue.m_value.m_name = out21Name;
                formatValue.m_value.m_permission = out21Permission;
                formatValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfColorSpace22CurrentFormat = formatValue;
            }
            else {
                CnaValueArray[cam_no].BpuMfColorSpace22CurrentFormat = CnaValueArray[cam_no].BpuMfColorSpace22CurrentFormat.Valid(false);
            }
            // Output 22 is written to BpuMfColorSpace23CurrentFormat.
            int out22Num = -1;
            string out22Name = string.Empty;
            MultiFormatPermissionLevel out22Permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver) {
                out22Num = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_OUTPUT22_STATUS);
                out22Name = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_OUTPUT22_STATUS, out22Num);
            }
            if (!string.IsNullOrEmpty(out22Name))
            {
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace23CurrentFormat;
                formatValue.m_value.m_num = out22Num;
                formatValue.m_value.m_name = out22Name;
                formatValue.m_value.m_permission = out22Permission;
                formatValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfColorSpace23CurrentFormat = formatValue;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfColorSpace23CurrentFormat = CnaValueArray[cam_no].BpuMfColorSpace23CurrentFormat.Valid(false);
            }
            // Output 23 is written to BpuMfColorSpace24CurrentFormat.
            int out23Num = -1;
            string out23Name = string.Empty;
            MultiFormatPermissionLevel out23Permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver) {
                out23Num = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_OUTPUT23_STATUS);
                out23Name = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_OUTPUT23_STATUS, out23Num);
            }
            if (!string.IsNullOrEmpty(out23Name))
            {
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace24CurrentFormat;
                formatValue.m_value.m_num = out23Num;
                formatValue.m_value.m_name = out23Name;
                formatValue.m_value.m_permission = out23Permission;
                formatValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfColorSpace24CurrentFormat = formatValue;
            }
            else
            {
                CnaValueArray[cam_no].BpuMfColorSpace24CurrentFormat = CnaValueArray[cam_no].BpuMfColorSpace24CurrentFormat.Valid(false);
            }
            // Output 24 is written to BpuMfColorSpace25CurrentFormat.
            int out24Num = -1;
            string out24Name = string.Empty;
            MultiFormatPermissionLevel out24Permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver) {
                out24Num = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_OUTPUT24_STATUS);
                out24Name = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_OUTPUT24_STATUS, out24Num);
            }
            if( !string.IsNullOrEmpty(out24Name) ) {
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace25CurrentFormat;
                formatValue.m_value.m_num = out24Num;
                formatValue.m_value.m_name = out24Name;
                formatValue.m_value.m_permission = out24Permission;
                formatValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfColorSpace25CurrentFormat = formatValue;
            }
            else {
                CnaValueArray[cam_no].BpuMfColorSpace25CurrentFormat = CnaValueArray[cam_no].BpuMfColorSpace25CurrentFormat.Valid(false);
            }
            // Output 25 is written to BpuMfColorSpace26CurrentFormat.
            int out25Num = -1;
            string out25Name = string.Empty;
            MultiFormatPermissionLevel out25Permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver) {
                out25Num = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_OUTPUT25_STATUS);
                out25Name = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_OUTPUT25_STATUS, out25Num);
            }
           if( !string.IsNullOrEmpty(out25Name) ) {
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace26CurrentFormat;
                formatValue.m_value.m_num = out25Num;
                formatValue.m_value.m_name = out25Name;
                formatValue.m_value.m_permission = out25Permission;
                formatValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfColorSpace26CurrentFormat = formatValue;
            }
            else {
                CnaValueArray[cam_no].BpuMfColorSpace26CurrentFormat = CnaValueArray[cam_no].BpuMfColorSpace26CurrentFormat.Valid(false);
            }
            // Output 26 is written to BpuMfColorSpace27CurrentFormat.
            int out26Num = -1;
            string out26Name = string.Empty;
            MultiFormatPermissionLevel out26Permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver) {
                out26Num = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_OUTPUT26_STATUS);
                out26Name = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_OUTPUT26_STATUS, out26Num);
            }
            if( !string.IsNullOrEmpty(out26Name) ) {
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace27CurrentFormat;
                formatValue.m_value.m_num = out26Num;
                formatValue.m_value.m_name = out26Name;
                formatValue.m_value.m_permission = out26Permission;
                formatValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfColorSpace27CurrentFormat = formatValue;
            }
            else {
                CnaValueArray[cam_no].BpuMfColorSpace27CurrentFormat = CnaValueArray[cam_no].BpuMfColorSpace27CurrentFormat.Valid(false);
            }
            // Output 27 is written to BpuMfColorSpace28CurrentFormat.
            int out27Num = -1;
            string out27Name = string.Empty;
            MultiFormatPermissionLevel out27Permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver) {
                out27Num = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_OUTPUT27_STATUS);
                out27Name = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_OUTPUT27_STATUS, out27Num);
            }
            if( !string.IsNullOrEmpty(out27Name) ) {
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace28CurrentFormat;
                formatValue.m_value.m_num = out27Num;
                formatValue.m_value.m_name = out27Name;
                formatValue.m_value.m_permission = out27Permission;
                formatValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfColorSpace28CurrentFormat = formatValue;
            }
            else {
                CnaValueArray[cam_no].BpuMfColorSpace28CurrentFormat = CnaValueArray[cam_no].BpuMfColorSpace28CurrentFormat.Valid(false);
            }
            // Output 28 is written to BpuMfColorSpace29CurrentFormat.
            int out28Num = -1;
            string out28Name = string.Empty;
            MultiFormatPermissionLevel out28Permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver) {
                out28Num = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_OUTPUT28_STATUS);
                out28Name = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_OUTPUT28_STATUS, out28Num);
            }
            if( !string.IsNullOrEmpty(out28Name)) {
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace29CurrentFormat;
                formatValue.m_value.m_num = out28Num;
                formatValue.m_value.m_name = out28Name;
                formatValue.m_value.m_permission = out28Permission;
                formatValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfColorSpace29CurrentFormat = formatValue;
            }
            else {
                CnaValueArray[cam_no].BpuMfColorSpace29CurrentFormat = CnaValueArray[cam_no].BpuMfColorSpace29CurrentFormat.Valid(false);
            }
            // Output 29 is written to BpuMfColorSpace30CurrentFormat.
            int out29Num = -1;
            string out29Name = string.Empty;
            MultiFormatPermissionLevel out29Permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver) {
                out29Num = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_OUTPUT29_STATUS);
                out29Name = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_OUTPUT29_STATUS, out29Num);
            }
            if( !string.IsNullOrEmpty(out29Name) ) {
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace30CurrentFormat;
                formatValue.m_value.m_num = out29Num;
                formatValue.m_value.m_name = out29Name;
                formatValue.m_value.m_permission = out29Permission;
                formatValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfColorSpace30CurrentFormat = formatValue;
            }
            else {
                CnaValueArray[cam_no].BpuMfColorSpace30CurrentFormat = CnaValueArray[cam_no].BpuMfColorSpace30CurrentFormat.Valid(false);
            }
            // Output 30 is written to BpuMfColorSpace31CurrentFormat.
            int out30Num = -1;
            string out30Name = string.Empty;
            MultiFormatPermissionLevel out30Permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver) {
                out30Num = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_OUTPUT30_STATUS);
                out30Name = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_OUTPUT30_STATUS, out30Num);
            }
            if( !string.IsNullOrEmpty(out30Name) ) {
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace31CurrentFormat;
                formatValue.m_value.m_num = out30Num;
                formatValue.m_value.m_name = out30Name;
                formatValue.m_value.m_permission = out30Permission;
                formatValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfColorSpace31CurrentFormat = formatValue;
            }
            else {
                CnaValueArray[cam_no].BpuMfColorSpace31CurrentFormat = CnaValueArray[cam_no].BpuMfColorSpace31CurrentFormat.Valid(false);
            }
            // Output 31 is written to BpuMfColorSpace32CurrentFormat.
            int out31Num = -1;
            string out31Name = string.Empty;
            MultiFormatPermissionLevel out31Permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver) {
                out31Num = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_OUTPUT31_STATUS);
                out31Name = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_OUTPUT31_STATUS, out31Num);
            }
            if( !string.IsNullOrEmpty(out31Name)) {
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace32CurrentFormat;
                formatValue.m_value.m_num = out31Num;
                formatValue.m_value.m_name = out31Name;
                formatValue.m_value.m_permission = out31Permission;
                formatValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfColorSpace32CurrentFormat = formatValue;
            }
            else {
                CnaValueArray[cam_no].BpuMfColorSpace32CurrentFormat = CnaValueArray[cam_no].BpuMfColorSpace32CurrentFormat.Valid(false);
            }
            // This is the last block: output 32 goes to BpuMfColorSpace33CurrentFormat, the
            // highest entry this method writes.
            int out32Num = -1;
            string out32Name = string.Empty;
            MultiFormatPermissionLevel out32Permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;
            if (new_ver) {
                out32Num = this.GetBpuColorSpaceStatus(MultiFormat2StatusType.MF2_OUTPUT32_STATUS);
                out32Name = this.GetBpuColorSpaceStatusName(MultiFormat2StatusType.MF2_OUTPUT32_STATUS, out32Num);
            }
            // As in every block, a name from the final call alone decides whether entry 33 is
            // rewritten with the new number, name and MF_PL_UNKNOWN permission.
            if (!string.IsNullOrEmpty(out32Name))
            {
                CnaMultiFormatValue formatValue = CnaValueArray[cam_no].BpuMfColorSpace33CurrentFormat;
                formatValue.m_value.m_num = out32Num;
                formatValue.m_value.m_name = out32Name;
                formatValue.m_value.m_permission = out32Permission;
                formatValue.m_valid = true;
                CnaValueArray[cam_no].BpuMfColorSpace33CurrentFormat = formatValue;
            }
            else
            {
                // Once this runs, each of the thirty-three entries has gone through one of the two
                // branches. No entry is skipped, whatever the value of new_ver.
                CnaValueArray[cam_no].BpuMfColorSpace33CurrentFormat = CnaValueArray[cam_no].BpuMfColorSpace33CurrentFormat.Valid(false);
            }
        }
        #endregion
    }
}
